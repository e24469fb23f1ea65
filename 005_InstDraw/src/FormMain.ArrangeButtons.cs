/*
 * Handles the toolbar and menu actions that edit draw items already placed on the drawing:
 * property dialogs for fill, frame and text color; multi-select and alignment toggles; draw-order
 * swapping; aligning a selection to a frame; 90-degree image rotation; drag-and-drop onto the
 * drawing picture boxes; and live text edits. Most actions read the selected item through
 * gi_TargetIdx for the current layer, load its record with get_DrawItemRec, and write changes back
 * with Set_D_DrawItem. They then set the target to -1, call initializeDrawInfo and call RedrawAll.
 * The toggles save gi_DrawMode and gi_DrawKind into the gi_Pre_ fields and switch to mode 1 and
 * kind 100, so switching off can restore them. AlignmentSub works on _SelectDrawItemList, which
 * both toggles replace with an empty list.
 */
using System;
using System.Collections.Generic;

using System.Data;


using System.Drawing;





using System.Windows.Forms;

using System.Linq;//element[] Excel等を配列でなくリストで扱えるように

using ClosedXML.Excel;

using Inst_Draw.Module;
using System.Security.Cryptography;
using System.Windows.Input;
using System.Drawing.Drawing2D;

namespace Inst_Draw
{
    public partial class FormMain : Form
    {
        #region イベント処理

        /// <summary>
        /// ボタン
        /// フォント塗りの選択V。2012/10/12
        /// マウスが押下されました。
        /// </summary>
        private void Fill_Button_MouseEnter(object sender, EventArgs e)
        {
            // Property type 1 and intCommonSet 1 are set here. intDrawItemIdx starts at -1 and is
            // replaced with the selected item's ItemIndex only when a selected record is found
            // below.
            FormProperty fp = new FormProperty();
            fp.intPropertyType = 1;
            fp.intDrawItemIdx = -1;
            fp.intCommonSet = 1;

            // The lookup runs only when gi_TargetIdx for the current layer is not -1. A record
            // that comes back with Kind 0 counts as no item, so the dialog keeps -1.
            Module.Common._DrawItem wDrawItem = new Module.Common._DrawItem();
            if (Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] != -1)
            {
                Module.DrawClass.get_DrawItemRec(Module.Common.gi_LayerIdx, Module.Common.Floor_SelectedIndex, Common.Room_SelectedIndex, Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx], out wDrawItem);
                if (wDrawItem.Kind != 0)
                {
                    fp.intDrawItemIdx = wDrawItem.ItemIndex;
                }
            }

            // ShowDialog blocks until the dialog closes. A form shown modally is not disposed when
            // it closes, so Dispose is called explicitly.
            fp.ShowDialog(this);
            fp.Dispose();

            // The reset, selection clear and repaint run whatever the dialog returned. The
            // text-color handler differs because it checks ret_Value first.
            initializeDrawInfo();
            Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] = -1;
            RedrawAll();
        }

        /// <summary>
        /// ボタン
        /// フレーム色選択V。2012/10/12
        /// マウスが押下されました。
        /// </summary>
        private void Frame_Button_MouseEnter(object sender, EventArgs e)
        {
            // Follows the same flow as the fill handler, except that it uses property type 2.
            FormProperty fp = new FormProperty();
            fp.intPropertyType = 2;
            fp.intDrawItemIdx = -1;
            fp.intCommonSet = 1;

            Module.Common._DrawItem wDrawItem = new Module.Common._DrawItem();
            if (Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] != -1)
            {
                Module.DrawClass.get_DrawItemRec(Module.Common.gi_LayerIdx, Module.Common.Floor_SelectedIndex, Common.Room_SelectedIndex, Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx], out wDrawItem);
                if (wDrawItem.Kind != 0)
                {
                    fp.intDrawItemIdx = wDrawItem.ItemIndex;
                }
            }

            fp.ShowDialog(this);
            fp.Dispose();

            initializeDrawInfo();
            Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] = -1;
            RedrawAll();
        }

        /// <summary>
        /// ボタン
        /// 文字色選択V。2012/10/12
        /// マウスが押下されました。
        /// </summary>
        private void Font_Color_Button_MouseEnter(object sender, EventArgs e)
        {
            // This handler uses FormTextProperty with type 2. Only an item with Kind 9 passes its
            // ItemIndex, and that is the same kind whose _TextInfo is read later.
            FormTextProperty fp = new FormTextProperty();
            fp.intPropertyType = 2;
            fp.intDrawItemIdx = -1;
            fp.intCommonSet = 1;

            Module.Common._DrawItem wDrawItem = new Module.Common._DrawItem();
            if (Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] != -1)
            {
                Module.DrawClass.get_DrawItemRec(Module.Common.gi_LayerIdx, Module.Common.Floor_SelectedIndex, Module.Common.Room_SelectedIndex, Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx], out wDrawItem);
                if (wDrawItem.Kind == 9)
                {
                    fp.intDrawItemIdx = wDrawItem.ItemIndex;
                }
            }

            fp.ShowDialog(this);
            fp.Dispose();

            // 戻り値
            if (fp.ret_Value == true)
            {
                // g_Font and gi_TextColor are read after the dialog has closed. The inline text
                // box takes that font and the color that get_Color resolves from the index.
                textBoxString.Font = Module.Common.g_Font;
                textBoxString.ForeColor = Module.DrawClass.get_Color(Module.Common.gi_TextColor);
                // fp.intDrawItemIdx is read again after the dialog. When it is not -1, the text
                // box is shown with the text of the record that was loaded before the dialog
                // opened.
                if (fp.intDrawItemIdx != -1)
                {
                    textBoxString.Visible = true;
                    textBoxString.Text = wDrawItem._TextInfo.Text;
                }

                // フォントボタンの表示更新
                Font setFonts = Module.Common.g_Font;
                // Selects the font-name combo entry whose string equals the font's Name exactly.
                // If no entry matches, SelectedIndex keeps its previous value.
                for (int i = 0; i < this.comboBox_Draw_FontType.Items.Count; i++)
                {
                    if ((string)this.comboBox_Draw_FontType.Items[i] == setFonts.Name)
                    {
                        this.comboBox_Draw_FontType.SelectedIndex = i;
                        break;
                    }
                }

                for (int i = 0; i < this.comboBox_Draw_FontSize.Items.Count; i++)
                {
                    // Each size entry is trimmed, parsed as an int and turned back into a string,
                    // then compared with Font.Size as a string. For example, entry " 12" becomes
                    // "12", which matches a size of 12f because 12f prints as "12". An entry that
                    // is not an integer makes int.Parse throw.
                    if (int.Parse(((string)this.comboBox_Draw_FontSize.Items[i]).Trim()).ToString() == setFonts.Size.ToString())
                    {
                        this.comboBox_Draw_FontSize.SelectedIndex = i;
                        break;
                    }
                }

                // g_Font is written back with the font captured before the combo boxes were
                // changed, so the record updated below receives that font.
                Module.Common.g_Font = setFonts;

                if (Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] != -1)
                {
                    // The record is loaded again here instead of reusing the earlier one. Only a
                    // Kind 9 item gets the font and the color index stored through Set_D_DrawItem.
                    Module.DrawClass.get_DrawItemRec(Module.Common.gi_LayerIdx, Module.Common.Floor_SelectedIndex, Module.Common.Room_SelectedIndex, Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx], out wDrawItem);
                    if (wDrawItem.Kind == 9)
                    {
                        wDrawItem._TextInfo.Text_Font = Module.Common.g_Font;
                        wDrawItem._TextInfo.Text_ColorIndex = Module.Common.gi_TextColor;
                        Module.DrawClass.Set_D_DrawItem(wDrawItem, true);
                    }
                }

                // Clears the selection and hides the inline text box before the full redraw. All
                // of this happens only when the dialog returned true.
                initializeDrawInfo();
                Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] = -1;
                textBoxString.Visible = false;

                RedrawAll();
            }
        }

        /// <summary>
        /// ボタン
        /// 複数オブジェクト選択V。2012/10/29
        /// マウスが押下されました。
        /// </summary>
        private void Multi_Button_MouseEnter(object sender, EventArgs e)
        {
            // 複数オブジェクト選択状態
            if (Module.Common.gi_MultSelect == -1)
            {
                // The mode turns on only when _iStat and _iMove are both 0. Otherwise the click
                // only replaces the selection list at the end.
                if (_iStat == 0 && _iMove == 0)
                {
                    // gi_MultSelect takes the ItemIndex counter for this layer and floor, which
                    // moves it off -1. That value is what the next click tests to choose the off
                    // branch.
                    Module.Common.gi_MultSelect = Module.Common.gi_ItemIndex[Module.Common.gi_LayerIdx, Module.Common.Floor_SelectedIndex];

                    ((Button)sender).BackColor = System.Drawing.Color.Gold;

                    // The current mode and kind are saved into the gi_Pre_ fields before switching
                    // to mode 1 and kind 100. The off branch copies them back.
                    Module.Common.gi_Pre_DrawMode = Module.Common.gi_DrawMode;
                    Module.Common.gi_Pre_DrawKind = Module.Common.gi_DrawKind;
                    Module.Common.gi_DrawMode = 1;
                    Module.Common.gi_DrawKind = 100;

                    // Cut, copy, paste and the image menu item are disabled while selecting.
                    // Set_MultSelect_Off(true) re-enables only the three draw buttons.
                    Cut_ToolStripMenuItem.Enabled = false;
                    Copy_ToolStripMenuItem1.Enabled = false;
                    Paste_ToolStripMenuItem.Enabled = false;

                    Image_toolStripMenuItem.Enabled = false;
                    button_Draw_Cut.Enabled = false;
                    button_Draw_Copy.Enabled = false;
                    button_Draw_Paste.Enabled = false;
                }
            }
            // 複数オブジェクトクリア
            else
            {
                // Like the alignment toggle, this branch resets gi_MultSelect to -1.
                this.Set_MultSelect_Off(true);
                // Restores the mode and kind that were saved when the toggle was turned on.
                Module.Common.gi_DrawMode = Module.Common.gi_Pre_DrawMode;
                Module.Common.gi_DrawKind = Module.Common.gi_Pre_DrawKind;
                Module.Common.gi_MultSelect = -1;
            }

            // The list is replaced on both branches, so entering or leaving the mode always starts
            // AlignmentSub with an empty selection.
            Module.Common._SelectDrawItemList = new List<Module.Common._DrawItem>();
        }

        /// <summary>
        /// Resets both multi-select buttons to the default back color. When pb_Button is true, it
        /// also re-enables the draw cut, copy and paste buttons. It does not change gi_MultSelect;
        /// callers reset that themselves.
        /// </summary>
        private void Set_MultSelect_Off(bool pb_Button = false)
        {
            this.button_Draw_Multi.BackColor = Control.DefaultBackColor;
            this.button_Room_Multi.BackColor = Control.DefaultBackColor;

            if (pb_Button == true)
            {
                button_Draw_Cut.Enabled = true;
                button_Draw_Copy.Enabled = true;
                button_Draw_Paste.Enabled = true;
            }
        }

        /// <summary>
        /// Acts only when the layer index is 2. On any other layer, neither the alignment button
        /// color nor the three draw buttons change.
        /// </summary>
        private void Set_Alignment_Off(bool pb_Button = false)
        {
            if (Common.gi_LayerIdx == 2)
            {
                this.button_Draw_Alignment.BackColor = Control.DefaultBackColor;
            }

            if (pb_Button == true && Common.gi_LayerIdx == 2)
            {
                button_Draw_Cut.Enabled = true;
                button_Draw_Copy.Enabled = true;
                button_Draw_Paste.Enabled = true;
            }
        }

        /// <summary>
        /// ボタン
        /// 前へV。2012/10/19
        /// マウスが押下されました。
        /// </summary>
        private void Front_Button_MouseEnter(object sender, EventArgs e)
        {
            // Direction 1 raises the selected item in draw order and 2 lowers it. The two menu
            // handlers below call the same routine.
            MoveToProc(1);
        }

        /// <summary>
        /// ボタン
        /// 後へV。2012/10/19
        /// マウスが押下されました。
        /// </summary>
        private void Backt_Button_MouseEnter(object sender, EventArgs e)
        {
            MoveToProc(2);
        }

        /// <summary>
        /// メニュー
        /// 間取り図面編集→前へV。2012/10/19
        /// マウスが押下されました。
        /// </summary>
        private void moveToFront_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MoveToProc(1);
        }

        /// <summary>
        /// メニュー
        /// 間取り図面編集→後へV。2012/10/19
        /// マウスが押下されました。
        /// </summary>
        private void moveToBack_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MoveToProc(2);
        }

        /// <summary>
        /// 前へ/後へV。2012/10/15, 2012/10/19
        /// </summary>
        private void MoveToProc(int pi_Direct)
        {
            // 選択している図形が存在すれば
            if (Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] != -1)
            {
                Module.Common._DrawItem wDrawItem;
                // Loads the selected record. Kind 0 means nothing was found, and the method then
                // returns without clearing the selection or redrawing.
                Module.DrawClass.get_DrawItemRec(Module.Common.gi_LayerIdx, Module.Common.Floor_SelectedIndex, Common.Room_SelectedIndex, Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx], out wDrawItem);
                if (wDrawItem.Kind != 0)
                {

                    //選択中の図形情報
                    System.Data.DataView wDataView = new System.Data.DataView(Module.Utils._dt_D_DrawItem);
                    // The view holds only undeleted items of the current layer and floor. The room
                    // index is not part of the filter.
                    wDataView.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND Delete=0", Module.Common.gi_LayerIdx, Module.Common.Floor_SelectedIndex);
                    // For forward moves the view is walked in ascending ItemIndex order, and for
                    // backward moves in descending order. The draw priority follows ItemIndex.
                    if (pi_Direct == 1)
                    {
                        wDataView.Sort = "ItemIndex ASC"; // 描画優先度順
                    }
                    else
                    {
                        wDataView.Sort = "ItemIndex DESC"; // 描画優先度順
                    }


                    Module.Common._DrawItem wDrawItemUp;
                    for (int i = 0; i < wDataView.Count; i++)
                    {
                        Module.DrawClass.get_ViewDrawItem(wDataView, i, out wDrawItemUp);
                        bool lb_MoveFlg = false;
                        if (pi_Direct == 1)
                        {
                            // Later comparisons use the updated wDrawItem.ItemIndex, so the item
                            // moves step by step. For example, with indexes 1, 2, 3 and 4 and item
                            // 2 selected, moving forward swaps it with 3 and then with 4, so it
                            // ends at 4.
                            if (wDrawItemUp.ItemIndex > wDrawItem.ItemIndex)
                            {
                                lb_MoveFlg = true;
                            }
                        }
                        else
                        {
                            if (wDrawItemUp.ItemIndex < wDrawItem.ItemIndex)
                            {
                                lb_MoveFlg = true;
                            }
                        }

                        if (lb_MoveFlg == true)
                        {
                            if (wDrawItemUp.X_St >= wDrawItem.X_Ed || wDrawItemUp.Y_St >= wDrawItem.Y_Ed ||
                                wDrawItemUp.X_St <= wDrawItem.X_Ed || wDrawItemUp.Y_St <= wDrawItem.Y_Ed)
                            {
                                if (wDrawItem.X_St >= wDrawItemUp.X_Ed || wDrawItem.Y_St >= wDrawItemUp.Y_Ed ||
                                    wDrawItem.X_St <= wDrawItemUp.X_Ed || wDrawItem.Y_St <= wDrawItemUp.Y_Ed)
                                {
                                    // The two records exchange ItemIndex values and both are
                                    // saved. The rows stay in the table; only their draw order
                                    // changes.
                                    int wItemIndex = wDrawItem.ItemIndex;
                                    wDrawItem.ItemIndex = wDrawItemUp.ItemIndex;
                                    wDrawItemUp.ItemIndex = wItemIndex;

                                    Module.DrawClass.Set_D_DrawItem(wDrawItem, true);
                                    Module.DrawClass.Set_D_DrawItem(wDrawItemUp, true);
                                }
                            }
                        }
                    }
                    // The selection is cleared after the loop even when no swap took place.
                    Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] = -1;
                    initializeDrawInfo();

                    RedrawAll();
                }
            }
        }

        /// <summary>
        /// ボタン
        /// 整列V。2012/10/19
        /// マウスが押下されました。
        /// </summary>
        private void Alignment_Button_MouseEnter(object sender, EventArgs e)
        {
            // 線分整列選択状態
            if (Module.Common.gi_Alignment == -1)
            {
                if (_iStat == 0 && _iMove == 0)
                {
                    // gi_Alignment and gi_MultSelect both take the ItemIndex counter, so alignment
                    // mode also counts as multi-select. The off branch resets both flags to -1.
                    Module.Common.gi_Alignment = Module.Common.gi_ItemIndex[Module.Common.gi_LayerIdx, Module.Common.Floor_SelectedIndex];
                    Module.Common.gi_MultSelect = Module.Common.gi_Alignment;

                    ((Button)sender).BackColor = System.Drawing.Color.Gold;

                    Module.Common.gi_Pre_DrawMode = Module.Common.gi_DrawMode;
                    Module.Common.gi_Pre_DrawKind = Module.Common.gi_DrawKind;
                    Module.Common.gi_DrawMode = 1;
                    Module.Common.gi_DrawKind = 100;

                    Cut_ToolStripMenuItem.Enabled = false;
                    Copy_ToolStripMenuItem1.Enabled = false;
                    Paste_ToolStripMenuItem.Enabled = false;

                    Image_toolStripMenuItem.Enabled = false;
                    button_Draw_Cut.Enabled = false;
                    button_Draw_Copy.Enabled = false;
                    button_Draw_Paste.Enabled = false;
                }
            }
            // 線分整列状態
            else
            {
                // Set_Alignment_Off restores the button only on layer 2. The mode, the kind and
                // both flags are restored on every layer.
                this.Set_Alignment_Off(true);
                Module.Common.gi_DrawMode = Module.Common.gi_Pre_DrawMode;
                Module.Common.gi_DrawKind = Module.Common.gi_Pre_DrawKind;
                Module.Common.gi_Alignment = -1;
                Module.Common.gi_MultSelect = -1;
            }

            Module.Common._SelectDrawItemList = new List<Module.Common._DrawItem>();
        }


        /// <summary>
        /// ボタン
        /// 線分左端整列。2012/10/19
        /// 線分左右中央整列。2012/10/22
        /// 線分右端整列。2012/10/19
        /// 線分上端整列。2012/10/19
        /// 線分上下中央整列。2012/10/22
        /// 線分下端整列。2012/10/19
        /// 線分整列。2013/09/22
        /// マウスが押下されました。
        /// </summary>
        private void Alignment_Left_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The six menu items pass 1 to 6 for left, horizontal center, right, top, vertical
            // center and bottom. These match the case labels in AlignmentSub.
            AlignmentSub(1);
        }

        private void Alignment_LR_Center_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AlignmentSub(2);
        }

        private void Alignment_Right_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AlignmentSub(3);
        }

        private void Alignment_Top_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AlignmentSub(4);
        }

        private void Alignment_TD_Center_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AlignmentSub(5);
        }

        private void Alignment_Down_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AlignmentSub(6);
        }

        /// <summary>
        /// Aligns each item in _SelectDrawItemList to the bounds X_St..X_Ed and Y_St..Y_Ed of the
        /// selected target item.
        /// </summary>
        private void AlignmentSub(int pi_Alignment)
        {
            // With no target selected, nothing happens, including no redraw.
            if (Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] != -1)
            {
                Module.Common._DrawItem wDrawItem;
                Module.DrawClass.get_DrawItemRec(Module.Common.gi_LayerIdx, Module.Common.Floor_SelectedIndex, Common.Room_SelectedIndex, Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx], out wDrawItem);
                // Only a target whose Kind is 100 is used as the frame. This is the same kind
                // value the toggles put into gi_DrawKind. For any other kind the list is left
                // alone, but the selection is still cleared and the drawing redrawn.
                if (wDrawItem.Kind == 100)
                {
                    int wX_St = wDrawItem.X_St;
                    int wY_St = wDrawItem.Y_St;
                    int wX_Ed = wDrawItem.X_Ed;
                    int wY_Ed = wDrawItem.Y_Ed;

                    // wWidth and wHeight are reused as scratch values. In the point-list cases
                    // they hold maximum coordinates or offsets, not sizes.
                    int wWidth = 0;
                    int wHeight = 0;

                    if (Module.Common._SelectDrawItemList.Count > 0)
                    {
                        //現レイヤを削除にセットして、一個ずつあたらしい座標で編集
                        for (int j = 0; j < Module.Common._SelectDrawItemList.Count; j++)
                        {

                            Module.Common._DrawItem wNowSelItem = Module.Common._SelectDrawItemList[j];
                            Module.Common._DrawItem wNowSelItem2; wNowSelItem2 = new Module.Common._DrawItem();
                            wNowSelItem2 = wNowSelItem;

                            // The list entry is saved with Delete set to 1 first. The edited
                            // wNowSelItem2 is saved afterwards with a new ItemIndex.
                            wNowSelItem.Delete = 1;
                            Module.DrawClass.Set_D_DrawItem(wNowSelItem, true);

                            //線分接続点も>>移動しないから意味ないようにみえるけど線分が移動するとこの接続点もあたらしい位置から出発になる。
                            if (wNowSelItem2.Kind == 6 || wNowSelItem2.Kind == 5)
                            {
                                // Kinds 6 and 5 are moved through their _ZahyoList points instead
                                // of their start and end fields. A null or empty list leaves the
                                // points unchanged, but the item is still saved again below.
                                if (wNowSelItem2._ZahyoList != null && wNowSelItem2._ZahyoList.Count > 0)
                                {
                                    int wX;
                                    int wY;
                                    Module.Common._Zahyo wZ;

                                    switch (pi_Alignment)
                                    {
                                        case 1: //左
                                            // Finds the smallest x, then shifts every point left
                                            // by the distance from it to X_St. For example, with
                                            // frame X_St 100 and points at x 130 and 160, the
                                            // shift is 30, so the points land at 100 and 130.
                                            wX = wNowSelItem2._ZahyoList[0].x;
                                            for (int i = 0; i < wNowSelItem2._ZahyoList.Count; i++)
                                            {
                                                wX = Math.Min(wX, wNowSelItem2._ZahyoList[i].x);
                                            }
                                            wY = Math.Abs(wX - wX_St);
                                            wZ = new Module.Common._Zahyo();
                                            for (int i = 0; i < wNowSelItem2._ZahyoList.Count; i++)
                                            {
                                                // The point is read, changed and assigned back to
                                                // the list, so the list entry itself holds the
                                                // shifted value.
                                                wZ = wNowSelItem2._ZahyoList[i];
                                                wZ.x -= wY;
                                                wNowSelItem2._ZahyoList[i] = wZ;
                                            }
                                            break;
                                        case 2: //左右中央
                                            // Centers the points' x span on the frame. With a
                                            // frame from 100 to 300 (center 200) and points from
                                            // 130 to 170 (center 150), the offset 50 is added to
                                            // every x, giving 180 to 220. Integer division drops
                                            // odd halves.
                                            wX = wNowSelItem2._ZahyoList[0].x;
                                            wWidth = wNowSelItem2._ZahyoList[0].x;
                                            for (int i = 0; i < wNowSelItem2._ZahyoList.Count; i++)
                                            {
                                                wX = Math.Min(wX, wNowSelItem2._ZahyoList[i].x);
                                                wWidth = Math.Max(wWidth, wNowSelItem2._ZahyoList[i].x);
                                            }
                                            int wX_Center = wX_St + (wX_Ed - wX_St) / 2;
                                            int wX_Center2 = wX + (wWidth - wX) / 2;
                                            wY = wX_Center - wX_Center2;
                                            wZ = new Module.Common._Zahyo();
                                            for (int i = 0; i < wNowSelItem2._ZahyoList.Count; i++)
                                            {
                                                wZ = wNowSelItem2._ZahyoList[i];
                                                wZ.x += wY;
                                                wNowSelItem2._ZahyoList[i] = wZ;
                                            }
                                            break;
                                        case 3: //右
                                            // Moves the largest x onto X_Ed. For example, X_Ed 300
                                            // and a largest x of 260 give a shift of 40 to the
                                            // right.
                                            wWidth = wNowSelItem2._ZahyoList[0].x;
                                            for (int i = 0; i < wNowSelItem2._ZahyoList.Count; i++)
                                            {
                                                wWidth = Math.Max(wWidth, wNowSelItem2._ZahyoList[i].x);
                                            }
                                            wY = Math.Abs(wX_Ed - wWidth);
                                            wZ = new Module.Common._Zahyo();
                                            for (int i = 0; i < wNowSelItem2._ZahyoList.Count; i++)
                                            {
                                                wZ = wNowSelItem2._ZahyoList[i];
                                                wZ.x += wY;
                                                wNowSelItem2._ZahyoList[i] = wZ;
                                            }
                                            break;
                                        case 4: // 上
                                            // Moves the smallest y up to Y_St. For example, Y_St
                                            // 50 and a smallest y of 80 move every point up by 30.
                                            wY = wNowSelItem2._ZahyoList[0].y;
                                            for (int i = 0; i < wNowSelItem2._ZahyoList.Count; i++)
                                            {
                                                wY = Math.Min(wY, wNowSelItem2._ZahyoList[i].y);
                                            }
                                            wHeight = Math.Abs(wY - wY_St);
                                            wZ = new Module.Common._Zahyo();
                                            for (int i = 0; i < wNowSelItem2._ZahyoList.Count; i++)
                                            {
                                                wZ = wNowSelItem2._ZahyoList[i];
                                                wZ.y -= wHeight;
                                                wNowSelItem2._ZahyoList[i] = wZ;
                                            }
                                            break;
                                        case 5: //上下中央
                                            // Uses the same centering as the horizontal case,
                                            // applied to y against Y_St..Y_Ed.
                                            wY = wNowSelItem2._ZahyoList[0].y;
                                            wHeight = wNowSelItem2._ZahyoList[0].y;
                                            for (int i = 0; i < wNowSelItem2._ZahyoList.Count; i++)
                                            {
                                                wY = Math.Min(wY, wNowSelItem2._ZahyoList[i].y);
                                                wHeight = Math.Max(wHeight, wNowSelItem2._ZahyoList[i].y);
                                            }
                                            int wY_Center = wY_St + (wY_Ed - wY_St) / 2;
                                            int wY_Center2 = wY + (wHeight - wY) / 2;
                                            wHeight = wY_Center - wY_Center2;
                                            wZ = new Module.Common._Zahyo();
                                            for (int i = 0; i < wNowSelItem2._ZahyoList.Count; i++)
                                            {
                                                wZ = wNowSelItem2._ZahyoList[i];
                                                wZ.y += wHeight;
                                                wNowSelItem2._ZahyoList[i] = wZ;
                                            }
                                            break;
                                        case 6: //下
                                            // Moves the largest y down onto Y_Ed. For example,
                                            // Y_Ed 400 and a largest y of 370 add 30 to every y.
                                            wHeight = wNowSelItem2._ZahyoList[0].y;
                                            for (int i = 0; i < wNowSelItem2._ZahyoList.Count; i++)
                                            {
                                                wHeight = Math.Max(wHeight, wNowSelItem2._ZahyoList[i].y);
                                            }
                                            wHeight = Math.Abs(wHeight - wY_Ed);
                                            wZ = new Module.Common._Zahyo();
                                            for (int i = 0; i < wNowSelItem2._ZahyoList.Count; i++)
                                            {
                                                wZ = wNowSelItem2._ZahyoList[i];
                                                wZ.y += wHeight;
                                                wNowSelItem2._ZahyoList[i] = wZ;
                                            }
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                //幅を計算して、かつ、編集
                                wWidth = Math.Abs(wNowSelItem2.X_Ed - wNowSelItem2.X_St);
                                wHeight = Math.Abs(wNowSelItem2.Y_Ed - wNowSelItem2.Y_St);

                                // Other kinds keep their width and height, and only their position
                                // changes. Because Math.Abs is used, an item stored with X_Ed less
                                // than X_St comes out with X_St less than X_Ed. Pre_X_St or
                                // Pre_Y_St is also written, using a value derived from the new
                                // position.
                                switch (pi_Alignment)
                                {
                                    case 1:
                                        // For example, X_St 100 and an item from 130 to 170 (width
                                        // 40) give 100 to 140, with Pre_X_St set to 140.
                                        wNowSelItem2.X_St = wX_St;
                                        wNowSelItem2.X_Ed = wX_St + wWidth;
                                        wNowSelItem2.Pre_X_St = wX_St + wWidth;
                                        break;

                                    case 2:
                                        // For example, a frame from 100 to 300 and width 40 give
                                        // 180 to 220, because the half width of 20 is taken off
                                        // the center of 200.
                                        int wX_Center3 = wX_St + (wX_Ed - wX_St) / 2;
                                        wNowSelItem2.X_St = wX_Center3 - wWidth / 2;
                                        wNowSelItem2.X_Ed = wNowSelItem2.X_St + wWidth;
                                        wNowSelItem2.Pre_X_St = wNowSelItem2.X_St + wWidth;
                                        break;

                                    case 3:
                                        // For example, X_Ed 300 and width 40 give 260 to 300, with
                                        // Pre_X_St set to 260.
                                        wNowSelItem2.X_St = wX_Ed - wWidth;
                                        wNowSelItem2.X_Ed = wNowSelItem2.X_St + wWidth;
                                        wNowSelItem2.Pre_X_St = wNowSelItem2.X_Ed - wWidth;
                                        break;

                                    case 4:
                                        wNowSelItem2.Y_St = wY_St;
                                        wNowSelItem2.Y_Ed = wY_St + wHeight;
                                        wNowSelItem2.Pre_Y_St = wY_St + wHeight;
                                        break;

                                    case 5:
                                        int wY_Center3 = wY_St + (wY_Ed - wY_St) / 2;
                                        wNowSelItem2.Y_St = wY_Center3 - wHeight / 2;
                                        wNowSelItem2.Y_Ed = wNowSelItem2.Y_St + wHeight;
                                        wNowSelItem2.Pre_Y_St = wNowSelItem2.Y_St + wHeight;
                                        break;

                                    case 6:
                                        // Y_Ed is set straight to the frame's bottom, and the
                                        // start is that bottom minus the height.
                                        wNowSelItem2.Y_St = wY_Ed - wHeight;
                                        wNowSelItem2.Y_Ed = wY_Ed;
                                        wNowSelItem2.Pre_Y_St = wY_Ed - wHeight;
                                        break;
                                }
                            }

                            // Each aligned item gets the layer and floor ItemIndex counter value
                            // before it is saved and recorded with set_UndoInfo.
                            wNowSelItem2.ItemIndex = Module.Common.gi_ItemIndex[Module.Common.gi_LayerIdx, Module.Common.Floor_SelectedIndex];
                            Module.DrawClass.Set_D_DrawItem(wNowSelItem2, true);
                            Module.DrawClass.set_UndoInfo(wNowSelItem2);

                        }
                    }

                }

                // Runs whenever a target existed, even when it was not Kind 100 or the list was
                // empty.
                initializeDrawInfo();
                Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] = -1;

                RedrawAll();
            }
        }

        /// <summary>
        /// 図形に画像を追加する時に
        /// 左90°回転、右90°回転ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Image_Left_Button_MouseEnter(object sender, EventArgs e)
        {
            // The left button passes -90 and the right button passes 90. e is cast to
            // MouseEventArgs, so the handler must be raised with mouse event arguments or the cast
            // throws.
            float wf_RotateAngle = -90;
            Image_Rotate90(wf_RotateAngle, (MouseEventArgs)e);

            //ボタンのTooltipsが消えないようにするため
            ((Control)sender).Invalidate();
        }

        private void Image_Right_Button_MouseEnter(object sender, EventArgs e)
        {
            float wf_RotateAngle = 90;
            Image_Rotate90(wf_RotateAngle, (MouseEventArgs)e);

            //ボタンのTooltipsが消えないようにするため
            ((Control)sender).Invalidate();
        }

        private void Image_Rotate90(float pf_RotateAngle, MouseEventArgs e)
        {
            // When nothing is selected, getDrawItem looks up the item under the current cursor
            // position, converted to the layer's picture box coordinates and using gd_Zoom.
            int wi_Index = Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx];
            if (wi_Index == -1)
            {
                Point wPt = pictureBoxDraw[Module.Common.gi_LayerIdx].PointToClient(Control.MousePosition);
                wi_Index = getDrawItem(Module.Common.gi_LayerIdx, Module.Common.Floor_SelectedIndex, Common.Room_SelectedIndex, wPt.X, wPt.Y, (float)Module.Common.gd_Zoom, false, 5, 5);
            }

            if (wi_Index == -1)
            {
                return;
            }

            Module.Common._DrawItem wDrawItem;
            DrawClass.get_DrawItemRec(Common.gi_LayerIdx, Common.Floor_SelectedIndex, Common.Room_SelectedIndex, wi_Index, out wDrawItem);
            // Only Kind 95 items whose ImageType is 2 are rotated. Any other item makes the method
            // do nothing.
            if (wDrawItem.Kind == 95 && wDrawItem._ImageInfo.ImageType == 2)
            {
                // The remainder keeps Angle strictly between -360 and 360. For example, 270 + 90 =
                // 360 becomes 0. Because C# % keeps the sign, -90 stays -90.
                wDrawItem.Angle += pf_RotateAngle;
                if (wDrawItem.Angle >= 360)
                {
                    wDrawItem.Angle = wDrawItem.Angle % 360;
                }
                else if (wDrawItem.Angle <= (-360))
                {
                    wDrawItem.Angle = wDrawItem.Angle % 360;
                }

                // RotateNo counts quarter turns from 0 to 3 and wraps around, so 3 + 1 becomes 0
                // and 0 - 1 becomes 3. The string names a RotateFlipType member and is passed to
                // drawItemImageRotate.
                int wi_Rotate = wDrawItem._ImageInfo.RotateNo;
                string ls_Rotate = "";
                if (pf_RotateAngle > 0)
                {
                    wi_Rotate += 1;
                    ls_Rotate = "Rotate90FlipNone";
                }
                else
                {
                    wi_Rotate -= 1;
                    ls_Rotate = "Rotate270FlipNone";
                }

                if (wi_Rotate > 3)
                {
                    wi_Rotate = 0;
                }
                if (wi_Rotate < 0)
                {
                    wi_Rotate = 3;
                }

                wDrawItem._ImageInfo.RotateNo = wi_Rotate;
                wDrawItem.DrawStatus = 0;

                // The old record is saved as deleted before the rotation is drawn. The record that
                // drawItemImageRotate returns is then saved with Delete 0 and DrawStatus 1.
                wDrawItem.Delete = 1;
                Module.DrawClass.Set_D_DrawItem(wDrawItem, true);

                // The shared layer bitmap and its Graphics are passed in, so the rotated image is
                // drawn onto that common layer.
                Bitmap wBmp = Module.Common._bmp_Layer;
                Graphics wGrf = Module.Common._g_GraphicLayer;
                Common._DrawItem wDrawItem2;
                wDrawItem2 = new Module.Common._DrawItem();

                DrawClass.drawItemImageRotate(pictureBoxDraw[Module.Common.gi_LayerIdx], wGrf, wBmp, Common.gd_Zoom, wDrawItem.ItemIndex, wDrawItem._ImageInfo.Image_File, wDrawItem._ImageInfo.RotateImage_File, ls_Rotate, out wDrawItem2);

                wDrawItem2.Delete = 0;
                wDrawItem2.DrawStatus = 1;
                Module.DrawClass.Set_D_DrawItem(wDrawItem2, true);

                Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] = -1;
                initializeDrawInfo();

                RedrawAll();

                // initializeDrawInfo runs a second time after the redraw.
                initializeDrawInfo();
            }
        }

        #endregion

        #region ドラック＆ドロップ

        /// <summary>
        /// 複数テンプレート（画像ファイルの複数選択）対応
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox_DragEnter(object sender, DragEventArgs e)
        {
            //コピーの場合
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // File drops, TreeNode lists, ToolStripItems and ListViewItem lists are accepted
                // as Copy. For other data no effect is set here.
                e.Effect = DragDropEffects.Copy;
            }
            else if (e.Data.GetDataPresent(typeof(List<TreeNode>)) == true)
            {
                e.Effect = DragDropEffects.Copy;
            }
            else if (e.Data.GetDataPresent(typeof(ToolStripItem)) == true)
            {
                e.Effect = DragDropEffects.Copy;
            }
            else if (e.Data.GetDataPresent(typeof(List<System.Windows.Forms.ListViewItem>)) == true)
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void pictureBox_DragDrop(object sender, DragEventArgs e)
        {
            // The layer is captured once at the start, and the file branch uses it.
            int li_LayerIdx = Module.Common.gi_LayerIdx;

            //ドロップされたものがファイルであるか調べる
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                //ドロップされたファイル用TABの時に画像取込み可能とする
                if (this.tabControl_Category.SelectedIndex != 0)
                {
                    // Files are taken only when the first category tab is selected. Only the first
                    // dropped file is read, and execution then falls through to the type checks
                    // below.
                    return;
                }

                //m ドロップされたファイル名を配列で取得
                string[] srcFiles = (string[])e.Data.GetData(DataFormats.FileDrop);
                readLayerImageFile(li_LayerIdx, srcFiles[0]);
            }

            if (e.Data.GetDataPresent(typeof(List<TreeNode>)) == true)
            {
                // TreeNode lists are placed only when the category tab with index 3 is selected.
                if (this.tabControl_Category.SelectedIndex != 3)
                {
                    return;
                }

                PictureBox _p = (PictureBox)sender;
                Point c = _p.PointToClient(Cursor.Position);
                List<TreeNode> p = (List<TreeNode>)e.Data.GetData(typeof(List<TreeNode>));//配線図uの配線描画として利用

                int wX_St = c.X;
                int wY_St = c.Y;

                double wd_Width = (double)imageListDraw.ImageSize.Width;
                double wd_Height = (double)imageListDraw.ImageSize.Height;

                for (int i = 0; i < p.Count; i++)
                {
                    TreeNode wTreeNode = p[i];
                    // The nodes are stacked downward from the drop point, spaced by twice the
                    // zoomed image height. For example, height 32 and zoom 1.0 give steps of 64
                    // pixels.
                    c.Y = wY_St + i * Convert.ToInt32(wd_Height * Common.gd_Zoom * 2);
                    // A node whose image would pass the right or bottom edge of the picture box is
                    // skipped rather than moved inside.
                    if (c.X >= _p.Width - Convert.ToInt32(wd_Width * Common.gd_Zoom) || c.Y >= _p.Height - Convert.ToInt32(wd_Height * Common.gd_Zoom))
                    {
                        continue;
                    }

                    // The width is passed without zoom, together with dictActualImage, for the
                    // conversion into a draw item.
                    _DrawU.TreeViewItem2DrawItem(c, wTreeNode, Convert.ToInt32(wd_Width), this.dictActualImage);
                }

                // After all nodes are converted, the whole draw item table is written out in one
                // call, then the layout tabs are refreshed and the layout is reset.
                Module.ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_DRW_Table(Module.Utils._dt_D_DrawItem, 1);
                RedrawAll();
                this._DrawU.refreah_tabControl_Layout(this.tabControl_Layout, this.treeView_Unit, this.tabControl_Wiring, this.dictUnitImage);
                this.reset_Layout_Process();
                return;
            }

            if (e.Data.GetDataPresent(typeof(List<System.Windows.Forms.ListViewItem>)) == true)
            {
                Point c = ((PictureBox)sender).PointToClient(Cursor.Position);
                List<System.Windows.Forms.ListViewItem> p = (List<System.Windows.Forms.ListViewItem>)e.Data.GetData(typeof(List<System.Windows.Forms.ListViewItem>));//配線図uの配線描画として利用

                int wX_St = c.X;
                int wY_St = c.Y;

                double wd_Width = (double)imageListDraw.ImageSize.Width;

                for (int i = 0; i < p.Count; i++)
                {
                    System.Windows.Forms.ListViewItem wListViewItem = p[i];
                    // ListViewItems are stacked downward from the drop point, spaced by twice the
                    // zoomed image width.
                    c.Y = wY_St + i * Convert.ToInt32(wd_Width * Common.gd_Zoom * 2);

                    _DrawU.ListViewItem2DrawItem(c, wListViewItem, Convert.ToInt32(wd_Width));
                }

                Module.ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_DRW_Table(Module.Utils._dt_D_DrawItem, 1);
                RedrawAll();
                this.reset_Layout_Process();
                this.initializeDrawInfo();
                return;
            }

            if (e.Data.GetDataPresent(typeof(ToolStripItem)) == true)
            {
                PictureBox pb = (PictureBox)sender;
                Point c = pb.PointToClient(Cursor.Position);
                ToolStripItem p = (ToolStripItem)e.Data.GetData(typeof(ToolStripItem));

                // A dropped ToolStripItem has its image painted at the drop point onto a new
                // bitmap the size of the box. That bitmap replaces the box's Image, and no draw
                // item record is created.
                Bitmap bmp = new Bitmap(pb.Width, pb.Height);
                Graphics g = Graphics.FromImage(bmp);
                g.DrawImage(p.Image, new Point(c.X, c.Y));
                g.Dispose();
                //描かれる場所のピクチャーボックスの属性を変更する
                pb.Image = bmp;
            }
        }

        #endregion

        private void textBoxString_TextChanged(object sender, EventArgs e)
        {
            // Acts only while gi_TextItemIndex for the layer is not -1. The record it looks up is
            // the one at the gi_ItemIndex counter for the layer and floor.
            if (Module.Common.gi_TextItemIndex[Module.Common.gi_LayerIdx] != -1)
            {
                Module.Common._DrawItem wDrawItem;
                Module.DrawClass.get_DrawItemRec(Module.Common.gi_LayerIdx, Module.Common.Floor_SelectedIndex, Common.Room_SelectedIndex, Module.Common.gi_ItemIndex[Module.Common.gi_LayerIdx, Module.Common.Floor_SelectedIndex], out wDrawItem);
                if (wDrawItem.Kind == 0)
                {
                    return;
                }

                // TextChanged fires on each edit, so the whole text is written back through
                // Set_D_DrawItem after every change.
                wDrawItem._TextInfo.Text = textBoxString.Text;
                Module.DrawClass.Set_D_DrawItem(wDrawItem, true);
            }
        }

        private void textBoxString_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key press sets g_TextInput to true, and this handler never clears it.
            Module.Common.g_TextInput = true;
        }

    }
}
