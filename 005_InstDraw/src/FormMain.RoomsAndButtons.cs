/*
 * Handles the main drawing form's room list, layout and power-wiring buttons, report output, the
 * move and resize context-menu commands, and keyboard shortcuts. Most handlers read or change rows
 * in the shared draw tables (_dt_D_RoomDraw, _dt_D_DrawItem, _dt_D_DrawPolygon and the others)
 * through DataView filters on layer, floor, room and the Delete flag, then call RedrawAll so the
 * canvas matches the data. Drawing state is shared across handlers in fields such as gi_DrawMode,
 * gi_DrawKind, and the per-layer gi_TargetIdx and right-click coordinates. Mode buttons toggle
 * gi_DrawMode through Panel_Button_OnOff, and floating piping and wiring forms are shown or hidden
 * based on the selected outdoor unit from GetSelectOutdoor.
 */
using Inst_Draw.Forms;
using Inst_Draw.Module;
using Inst_Draw.Module.ClsSTC_GLB;
using Ionic.Zip;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Pdf2Image;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using static Inst_Draw.Module.Common;
using static Inst_Draw.Module.DrawClass;
using static Inst_Draw.Module.Utils;

namespace Inst_Draw
{
    public partial class FormMain : Form
    {
        #region << Room >>
        /// <summary>ViewDatasetから取得して、dataGridView_Roomを出力</summary>
        private void update_dataGridView_Room()
        {
            // Marks room rows only while the Room category tab is active; on other tabs the grid
            // is left unchanged.
            if (tabControl_Category.SelectedIndex != (int)ENUM_MP.Room) return;

            // Both views are reused for every grid row; only their RowFilter changes on each pass.
            DataView viewD_DrawItem = new DataView(_dt_D_DrawItem);
            DataView viewD_DrawPolygon = new DataView(_dt_D_DrawPolygon);

            // Columns 0 and 1 hold FloorIndex and RoomIndex, in the order rows are added in
            // Click_Button_Add_Room; column 3 receives the door mark.
            for (int i = 0; i < dataGridView_Room.RowCount; ++i)
            {
                viewD_DrawItem.RowFilter = string.Format(
                    "Layer={0} AND FloorIndex={1} AND RoomIndex={2} AND Kind={3} AND Delete=0",
                    (int)ENUM_LAYER.Room, dataGridView_Room[0, i].Value, dataGridView_Room[1, i].Value, (int)ENUM_DRAW_MODE.door);

                // A live door item on the Room layer is enough; the polygon table is checked only
                // when no door item matches.
                bool IsDoor = viewD_DrawItem.Count > 0;
                if (!IsDoor)
                {
                    viewD_DrawPolygon.RowFilter = string.Format(
                        "Layer={0} AND FloorIndex={1} AND RoomIndex={2} AND Kind={3} AND Delete=0",
                        (int)ENUM_LAYER.Room, dataGridView_Room[0, i].Value, dataGridView_Room[1, i].Value, (int)ENUM_DRAW_MODE.hollow); //中抜き

                    // A non-deleted hollow (cut-out) polygon in the same room counts the same as a
                    // door.
                    IsDoor = viewD_DrawPolygon.Count > 0;
                }

                // For example, a room with one deleted door item and no hollow polygon shows an
                // empty cell, because both filters require Delete=0.
                dataGridView_Room[3, i].Value = IsDoor ? "O" : "";
            }
        }

        /// <summary>新規ボタンをクリック</summary>
        private void Click_Button_Add_Room(Object sender, EventArgs e)
        {
            // Adds a room row to the current floor with default dimensions and conditions, and
            // appends a matching row to the room grid.
            DataTable dt = _dt_D_RoomDraw;
            DataRow dr;

            //New Record
            DataView viewD_tempRoomDraw = new DataView(dt);
            // The next RoomIndex is one past the highest on the current floor, not a count of
            // rooms: with rooms 1 and 3 present the new room becomes 4, and an empty floor starts
            // at 1.
            viewD_tempRoomDraw.RowFilter = string.Format("FloorIndex={0}", getFloorIndex());
            viewD_tempRoomDraw.Sort = "RoomIndex DESC";
            int pi_Room = 0;
            if (viewD_tempRoomDraw.Count == 0)
                pi_Room = 1;
            else
                pi_Room = Convert.ToInt32(viewD_tempRoomDraw[0]["RoomIndex"]) + 1;

            dr = dt.NewRow();

            dr["FloorIndex"] = getFloorIndex();
            dr["RoomIndex"] = pi_Room;
            // The default name follows the index, so the room above would be named Room4.
            dr["RoomName"] = string.Format("Room{0}", pi_Room);
            dr["Length"] = 0;
            dr["Width"] = 0;
            dr["Height"] = 0;
            dr["Rq_TC"] = 0;
            dr["Rq_SC"] = 0;
            dr["Rq_HC"] = 0;
            // Cooling and heating temperatures depend on gi_District: the cold value gives 80.6
            // and 68.0, any other value gives 27.0 and 20.0.
            dr["Temp_C"] = gi_District == (int)ENUM_Season_FH.cold ? 80.6 : 27.0;
            dr["RHumidity"] = 43.4;
            dr["Temp_H"] = gi_District == (int)ENUM_Season_FH.cold ? 68.0 : 20.0;
            dr["ASPP"] = 0;
            dr["Dimension"] = 0;

            dt.Rows.Add(dr);
            // Only floor index, room index and name go into the grid; the door column is filled
            // later by update_dataGridView_Room.
            dataGridView_Room.Rows.Add(dr["FloorIndex"], dr["RoomIndex"], dr["RoomName"]);
            dataGridView_Room.Rows[viewD_tempRoomDraw.Count - 1].Selected = true;
        }

        /// <summary>編集</summary>
        private void Click_Button_Edit_Room(Object sender, EventArgs e)
        {
            // With no rooms a localized warning is shown and the dialog is not opened.
            if (dataGridView_Room.Rows.Count == 0)
            {
                MessageBox.Show(STC_GLB.mgo_Dba.Get_Language(_Lang_DispNo, 3, 1, 9), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            FormRoom boxForm = new FormRoom();
            TabPage tPage = tabControl_Floor.SelectedTab;
            // The floor tab's Tag holds the floor index passed to the room dialog.
            boxForm.prop_FloorIndex = Convert.ToInt32(tPage.Tag);
            boxForm.prop_FloorName = tPage.Text;
            DialogResult dret = boxForm.ShowDialog(this);

            // The dialog result is read before disposal, and the grid is rebuilt only when the
            // user confirmed with OK.
            boxForm.Dispose();

            if (dret == DialogResult.OK)
            {
                reset_dataGridView_Room();
            }
        }

        /// <summary>削除</summary>
        private void Click_Button_Remove_Room(Object sender, EventArgs e)
        {
            // Deletes the selected room and every draw record that belongs to it, then chooses
            // which row to select next.
            if (dataGridView_Room.Rows.Count == 0) return;

            DataGridViewRow dr = dataGridView_Room.SelectedRows[0];
            // Keeps the same index when a following row will slide into its place, otherwise steps
            // back one. With 5 rows, removing index 2 selects the new row 2; removing the last
            // (index 4) selects row 3.
            int row = dataGridView_Room.Rows.Count - 1 > dr.Index ? dr.Index : dataGridView_Room.Rows.Count - 2;

            int fIdx = Convert.ToInt32(dr.Cells["FloorIndex"].Value);
            int rIdx = Convert.ToInt32(dr.Cells["RoomIndex"].Value);

            // One filter on floor and room is applied to all five tables, so the room record,
            // items, texts, images and polygons are removed together.
            string filter = string.Format("FloorIndex={0} AND RoomIndex={1}", fIdx, rIdx);

            _DrawD.DeleteSelectRows(_dt_D_RoomDraw, filter);
            _DrawD.DeleteSelectRows(_dt_D_DrawItem, filter);
            _DrawD.DeleteSelectRows(_dt_D_DrawText, filter);
            _DrawD.DeleteSelectRows(_dt_D_DrawImage, filter);
            _DrawD.DeleteSelectRows(_dt_D_DrawPolygon, filter);

            dataGridView_Room.Rows.Remove(dr);

            // When the last room is removed the draw state is reset instead of selecting a row,
            // since the computed index would be -1.
            if (dataGridView_Room.Rows.Count == 0)
            {
                initializeDrawInfo();
            }
            else
            {
                dataGridView_Room.Rows[row].Selected = true;
            }

            // Redraws after the tables are changed so the canvas no longer shows the removed room.
            RedrawAll(false);
        }

        /// <summary>dataGridView_Roomの＋－ボタン</summary>
        private void change_dataGridView_Room(int pi_Room)
        {
            // Selects the first grid row whose RoomIndex matches; if none matches the selection
            // stays as it was.
            for (int rowIdx = 0; rowIdx < dataGridView_Room.RowCount; rowIdx++)
            {
                if (pi_Room == Convert.ToInt32(dataGridView_Room["RoomIndex", rowIdx].Value))
                {
                    dataGridView_Room.Rows[rowIdx].Selected = true;
                    break;
                }
            }
        }

        /// <summary>dataGridView_Room 行選択</summary>
        private void dataGridView_Room_SelectionChanged(Object sender, EventArgs e)
        {
            DataGridView dw = (DataGridView) sender;

            // Reset to 0 so that an empty selection leaves no stale room index; only the first
            // selected row is read.
            Room_SelectedIndex = 0;
            foreach (DataGridViewRow drv in dw.SelectedRows)
            {
                Room_SelectedIndex = Convert.ToInt32(dw["RoomIndex", drv.Index].Value);
                break;
            }

            // Room indexes start at 1, so 0 here means nothing is selected and the canvas is not
            // touched.
            if (Room_SelectedIndex <= 0) return;

            showRoomDrawItem();
        }

        private void showRoomDrawItem()
        {
            // Selects the first drawable item in the chosen room on the active layer, or clears
            // the draw state when the room has none.
            DataView viewD_DrawItem = new DataView(_dt_D_DrawItem);

            // Room outline records (Kind room) are excluded, so only contents of the room are
            // candidates.
            viewD_DrawItem.RowFilter = string.Format(
                "Layer={0} AND FloorIndex={1} AND RoomIndex={2}  AND Kind<>{3} AND Delete=0",
                gi_LayerIdx, Floor_SelectedIndex, Room_SelectedIndex, (int)ENUM_DRAW_MODE.room);
            // Sorting by ItemIndex makes the chosen item the earliest-created one.
            viewD_DrawItem.Sort = "ItemIndex ASC";

            if (viewD_DrawItem.Count == 0)
            {
                // With no items the toolbox is refreshed for the current category and any earlier
                // selection is cleared.
                refresh_ToolStrip_ToolBox(tabControl_Category.SelectedIndex);

                initializeDrawInfo();
            }
            else
            {
                for (int i = 0; i < viewD_DrawItem.Count; i++)
                {
                    _DrawItem drawItemView;

                    get_ViewDrawItem(viewD_DrawItem, i, out drawItemView);

                    // Records with Kind 0 are skipped; the first nonzero kind is selected at its
                    // start point and the loop stops.
                    if (drawItemView.Kind == 0) continue;

                    get_SelectObjectSub(drawItemView.X_St, drawItemView.Y_St, drawItemView.ItemIndex, true, null);
                    break;
                }
            }

            // Redraw happens in both branches so the canvas reflects either the new selection or
            // the cleared state.
            RedrawAll(false);
        }
        #endregion

        #region << Layout Button >>
        /// <summary>機器配置・機器n選択結線クリアクリック</summary>
        private void Click_Button_Layout_Clear(Object sender, EventArgs e)
        {
            // Handles both the clear-all and the per-selection wiring clear buttons; they are told
            // apart by the button name.
            Button button = (Button)sender;

            // Draw state is reset and the picture invalidated before any data changes.
            initializeDrawInfo();
            pictureBox1.Invalidate();
            #region 結線クリアをクリックしたら処理を実行する。
            // The all-clear branch needs "ALL" to appear after the first character of the button
            // name, case-insensitively; a match at position 0 takes the other branch.
            if (button.Name.ToUpper().IndexOf("ALL") > 0)
            {
                //全削除
                string filter = string.Format("Layer={0} AND Series={1} AND Outdoor_Index={2}",
                    (int)ENUM_LAYER.WirePower, StringAdd(gs_Series), gi_OutdoorIndex);

                // Flags, rather than removes, every WirePower item for the current series and
                // outdoor unit; it uses the gs_Series and gi_OutdoorIndex already held, without
                // re-reading the selection.
                _DrawD.UpdateValSelectRows(_dt_D_DrawItem, "Delete", (int)ENUM_DELETE.all, filter);
            }
            else
            {//結線クリア
                // Refreshes the series and outdoor unit from the current list or tree selection
                // before the dialog uses them.
                GetSelectOutdoor(out gs_Series, out gi_OutdoorIndex);

                using (FormClear boxForm = new FormClear())
                {
                    boxForm.Series = gs_Series;
                    boxForm.OutdoorIndex = gi_OutdoorIndex;
                    // Cancel returns before the redraw and layout refresh below, so nothing
                    // further changes.
                    if (boxForm.ShowDialog(this) == DialogResult.Cancel) return;
                }
            }
            #endregion

            RedrawAll(false);

            // Refreshes the layout tabs and then the layout process state so their lists follow
            // the changed wiring.
            _DrawU.refreah_tabControl_Layout(tabControl_Layout, treeView_Unit, tabControl_Wiring, dictUnitImage);
            reset_Layout_Process();
        }
        #endregion

        #region  << Check >>
        /// <summary>
        /// Reads the series and outdoor index of the current selection from a pipe-separated Tag,
        /// returning false when no usable selection exists.
        /// </summary>
        internal bool GetSelectOutdoor(out string Series, out int OutdoorIndex)
        {
            // The out values are set first, so every false return leaves an empty series and index
            // 0.
            Series = string.Empty;
            OutdoorIndex = 0;
            // Only the Layout and WirePower categories have an outdoor selection; any other tab
            // returns false.
            if (tabControl_Category.SelectedIndex == (int)ENUM_MP.Layout | tabControl_Category.SelectedIndex == (int)ENUM_MP.WirePower)
            {//機器配置
                // In the disposition, piping, transmission-wiring and power-wiring modes the
                // selection comes from the active layout ListView.
                if (radioButton_Disposition.Checked | radioButton_Piping.Checked | radioButton_W_Trans.Checked | radioButton_W_Power.Checked)
                {
                    ListView listView_Layout = _DrawU.get_Active_ListView(tabControl_Layout);
                    if (listView_Layout.SelectedItems.Count <= 0) return false;
                    // The Tag is split on '|'; field 1 is the series and field 2 the outdoor
                    // index, and field 0 is not used here.
                    string[] Arr = listView_Layout.SelectedItems[0].Tag.ToString().Split('|');
                    Series = Arr[1];
                    OutdoorIndex = Convert.ToInt32(Arr[2]);
                }
                else
                {//n選択結線
                    // In the other mode the selection comes from the active node of the wiring
                    // tree.
                    TreeNode tn_act = _DrawU.get_Active_TreeNode(tabControl_Wiring);
                    if (tn_act == null) return false;
                    if (tn_act.Tag == null) return false;
                    if (tn_act.Tag.ToString() == string.Empty) return false;
                    string[] arrTag = tn_act.Tag.ToString().Split('|');
                    // Field 0 of the node Tag is a category; a Piping node is rejected, so only
                    // non-piping nodes yield a series and outdoor index.
                    if (Convert.ToInt32(arrTag[0]) == (int)ENUM_CATEGORY.Piping) return false;
                    Series = arrTag[1];
                    OutdoorIndex = Convert.ToInt32(arrTag[2]);
                }
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region << 集計 >>
        /// <summary>
        /// Runs the piping and wiring check over the layout tabs and then shows the check list
        /// form.
        /// </summary>
        private void Click_Button_Layout_Check(Object sender, EventArgs e)
        {
            Button button = (Button)sender;

            Module.CheckPipingWiring cpw = new Module.CheckPipingWiring();

            // The selected index used by the check list is reset before a new check.
            RBtn_SA_SelectedIndex = 0;

            cpw.CheckMain(tabControl_Layout);

            FormCheckList f = FormCheckList.CheckList_Instance;
            // An already visible check list is disposed and CheckList_Instance is read again, so
            // the form shown is the one the property returns after disposal.
            if (f.Visible) { f.Dispose(); f = FormCheckList.CheckList_Instance; }

            f.Show();

            // Redraw after the check so the canvas matches any state the check changed.
            RedrawAll(false);
        }
        #endregion

        #region << Disposition & Piping & Wiring >>
        /// <summary>
        /// Shows the floating piping or wiring form matching the checked radio button for the
        /// selected outdoor unit, hiding the other.
        /// </summary>
        private void Click_Button_Layout_DS_Piping(Object sender, EventArgs e)
        {
            Button button = (Button)sender;

            // Acts only on the Layout category tab.
            if (tabControl_Category.SelectedIndex != (int)ENUM_MP.Layout) return;

            // Disposition mode needs neither floating form, so both are hidden.
            if (radioButton_Disposition.Checked)
            {
                f_Piping.Hide();
                f_Wiring.Hide();
            }
            else
            {
                // Without a usable outdoor selection both forms are hidden and nothing is shown.
                if (!GetSelectOutdoor(out gs_Series, out gi_OutdoorIndex))
                {
                    f_Piping.Hide();
                    f_Wiring.Hide();
                    return;
                }

                if (radioButton_Piping.Checked)
                {
                    f_Wiring.Hide();
                    // The series and outdoor index are passed to the form before
                    // Display_Ontdoor_Piping loads its content.
                    f_Piping.p_Series = gs_Series;
                    f_Piping.p_OutdoorIndex = gi_OutdoorIndex;
                    f_Piping.Show();
                    f_Piping.BringToFront();
                    f_Piping.Display_Ontdoor_Piping();
                }
                else
                {
                    f_Piping.Hide();
                    f_Wiring.Hide();
                    f_Wiring.p_Series = gs_Series;
                    f_Wiring.p_OutdoorIndex = gi_OutdoorIndex;
                    // Transmission wiring uses Wiring_Mode; any other non-piping choice, power
                    // wiring, uses Power_Mode.
                    f_Wiring.p_LineMode = radioButton_W_Trans.Checked ? (int)ENUM_WIRING_MODE.Wiring_Mode : (int)ENUM_WIRING_MODE.Power_Mode;
                    f_Wiring.Show();
                    f_Wiring.BringToFront();
                    f_Wiring.Display_Ontdoor_Wiring();
                }
            }
        }
        #endregion

        #region << controller >>
        /// <summary>
        /// Opens the controller setting mini form for the selected controller, hiding the option
        /// form while it is open.
        /// </summary>
        private void Click_Button_Layout_Controller(Object sender, EventArgs e)
        {
            Button button = (Button)sender;

            if (tabControl_Category.SelectedIndex != (int)ENUM_MP.Layout) return;

            // Nothing happens without a selected controller item.
            ListViewItem SelectedItem = listView_Controller.SelectedItems.Count > 0 ? listView_Controller.SelectedItems[0] : null;

            if (SelectedItem == null) return;

            // The option form's visibility is saved and restored after the mini form closes, so it
            // is hidden only while the mini form is shown.
            bool tmpVisibled = f_Option.Visible;

            if (tmpVisibled) f_Option.Visible = false;

            // The item Tag holds three pipe-separated integers: a controller slot index, the
            // controller index and a form index.
            string[] Arr = SelectedItem.Tag.ToString().Split('|');

            int CtrIdx = Convert.ToInt32(Arr[0]);
            int ControllerIndex = Convert.ToInt32(Arr[1]);
            int FormIndex = Convert.ToInt32(Arr[2]);

            // The mini form receives the FormIndex value from the controller master and the form
            // index from the Tag as separate arguments.
            string FormIndex_Str = _DrawU.getControllerInfo(_DrawU.dView_M_VRF_Controller, ControllerIndex, "FormIndex");
            string ControllerIndex_Str = ControllerIndex.ToString();
            string FormIndex_int = FormIndex.ToString();
            string CtrModel = _DrawU.getControllerInfo(_DrawU.dView_M_VRF_Controller, ControllerIndex, "ControllerName");
            // The Brand preference chooses the name column: the Conventional brand reads
            // CtrName_F, any other brand reads CtrName_G.
            string CtrName_Str = STC_GLB.Cnvrt_int(0, _dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enmSystemBrand.Conventional ? "CtrName_F" : "CtrName_G";
            string CtrName = _DrawU.getControllerInfo(_DrawU.dView_M_Controller, ControllerIndex, CtrName_Str);

            string dret = Inst_Const.Forms.F21_Controller_Set.ShowMiniForm(
                FormIndex_Str, ControllerIndex_Str, FormIndex_int, CtrModel, CtrName);

            f_Option.Visible = tmpVisibled;
            listView_Controller.Focus();
        }
        #endregion

        #region << powerboard, PowerRefridge >>

        /// <summary>
        /// Opens the power board or breaker dialog, chosen by the button name, and reloads the
        /// power lists when the user confirms.
        /// </summary>
        private void Click_Button_Layout_Powerboard(Object sender, EventArgs e)
        {
            Button button = (Button)sender;


            // gi_DrawMode is set to Board only while the dialog is open and is set back to None
            // afterwards whatever the result.
            gi_DrawMode = (int)ENUM_WIRING_POWER_BOARD.Board;

            using (FormPowerboard boxForm = new FormPowerboard())
            {
                // A name with "Power" after its first character opens the dialog in PowerBoard
                // mode; any other name opens it in PowerBreak mode.
                boxForm.Board_Breaker = button.Name.IndexOf("Power") > 0 ?  (int)enmBoard_Breaker.PowerBoard  :  (int)enmBoard_Breaker.PowerBreak;
                DialogResult dret = boxForm.ShowDialog(this);
                if (dret == DialogResult.OK)
                {
                    // On OK the power board and breaker lists are rebuilt before the buttons are
                    // reset and the canvas redrawn.
                    _DrawU.initialize_listView_Powerboard(listView_Powerboard, listView_Breaker, imageListView, dictUnitImage["PowerBoard"], 0);

                    reset_WirePower_Button();
                    RedrawAll(false);
                }                
            }

            gi_DrawMode = (int)ENUM_DRAW_MODE.None;
        }

        /// <summary>
        /// 電源ボードを配置するボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Click_Button_Layout_DispositionBoard(Object sender, EventArgs e)
        {
            Button button = (Button)sender;
            // Toggles power board placement mode; entering it needs at least one breaker row,
            // while leaving it does not.
            if (gi_DrawMode != (int)ENUM_DRAW_MODE.powerboard)
            {
                string iStr = string.Empty;

                // The view has no filter, so any breaker row in _dt_D_Powerbreaker allows
                // placement.
                DataView viewD_Powerbreaker = new DataView(_dt_D_Powerbreaker);
                if (viewD_Powerbreaker.Count == 0)
                {
                    iStr = "Please set breaker.";
                    MessageBox.Show(iStr, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The doubled ampersand keeps a literal "&" where WinForms text treats a single
                // one as a mnemonic prefix.
                iStr = "Please Drag && Drop power board symbol.";
                Panel_Button_OnOff(button, (int)ENUM_DRAW_MODE.powerboard, iStr);
            }
            else
            {
                string iStr = string.Empty;
                // Calling with powerboard while that mode is active turns the button off and
                // clears the message.
                Panel_Button_OnOff(button, (int)ENUM_DRAW_MODE.powerboard, iStr);
            }
        }

        /// <summary>
        /// 配線を引くボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Click_Button_Layout_PowerLine(Object sender, EventArgs e)
        {
            Button button = (Button)sender;
            // Toggles power line drawing; entering it needs a placed power board that is not
            // deleted on the WirePower layer.
            if (gi_DrawMode != (int)ENUM_DRAW_MODE.powerLINE)
            {
                string iStr = string.Empty;
                DataView viewD_DrawItem = new DataView(_dt_D_DrawItem);
                viewD_DrawItem.RowFilter = string.Format("Layer={0} AND Kind={1} AND Delete=0", (int)ENUM_LAYER.WirePower, (int)ENUM_DRAW_MODE.DispositionBoard);
                if (viewD_DrawItem.Count == 0)
                {
                    iStr = "Please dispose power board.";
                    MessageBox.Show(iStr, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                iStr = "Please select refrigerant and breaker.";
                Panel_Button_OnOff(button, (int)ENUM_DRAW_MODE.powerLINE, iStr);

                // On entry the first power board entry is selected and focused and any breaker
                // selection is cleared, so a line starts from a known source.
                if (listView_Powerboard.Items.Count > 0)
                {
                    listView_Powerboard.Items[0].Selected = true;
                    listView_Powerboard.Items[0].Focused = true;
                    listView_Breaker.SelectedItems.Clear();
                }
            }
            else
            {
                // Leaving this mode goes through hide_f_Powerline instead of Panel_Button_OnOff.
                hide_f_Powerline(true);
            }
        }

        /// <summary>
        /// Ｌ型曲げパターンを設定するボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Click_Button_Layout_SettingView(Object sender, EventArgs e)
        {
            Button button = (Button)sender;

            // Opens the power line form in Set_View mode for the L-bend pattern settings; the
            // dialog result is not used.
            FormPowerline boxForm = new FormPowerline();
            boxForm.Set_View = (int)ENUM_POWERLINE_SETTING.Set_View;
            boxForm.ShowDialog(this);
            boxForm.Close();
            boxForm.Dispose();
        }

        /// <summary>
        /// ボタンをOn/Offの状態にする
        /// </summary>
        /// <param name="btn"></param>
        /// <param name="Mode"></param>
        /// <param name="Message"></param>
        private void Panel_Button_OnOff(Button btn, int Mode, string Message)
        {
            // Turning on happens when the current mode differs from Mode: the button is
            // highlighted and the hint shown. Pressing the button of the active mode restores
            // default colors, clears the hint and switches to None.
            if (gi_DrawMode != Mode)
            {
                btn.ForeColor = Color.White;
                btn.BackColor = Color.MediumBlue;
                ss_Info.ForeColor = Color.Blue;
                ss_Info.Text = Message;
            }
            else
            {
                btn.ForeColor = SystemColors.ControlText;
                btn.BackColor = SystemColors.Control;
                ss_Info.ForeColor = Color.Black;
                ss_Info.Text = string.Empty;
                Mode = (int)ENUM_DRAW_MODE.None;
            }
            // Draw state is reset before the new mode is stored. For example, from None a
            // powerboard click sets powerboard, and a second click sets None.
            initializeDrawInfo();
            gi_DrawMode = Mode;
        }
        #endregion

        #region << Output >>
        /// <summary>出力図面(選択)</summary>
        private void Click_Button_Output_Frame(Object sender, EventArgs e)
        {
            // Shows the output frame dialog modally; its result is not used.
            FormOutputFrame boxForm = new FormOutputFrame();
            DialogResult dret = boxForm.ShowDialog(this);
            boxForm.Dispose();
        }

        /// <summary>出力ボタン</summary>
        private void Click_Button_Output(Object sender, EventArgs e)
        {
            /*データ取得*/
            DataView viewData = new DataView(_dt_D_DrawItem);
            // Output needs at least one non-deleted WirePower item; otherwise a localized warning
            // is shown and no folder is asked for.
            viewData.RowFilter = string.Format("Layer={0} AND Delete=0",
                (int)ENUM_LAYER.WirePower);
            if (viewData.Count == 0)
            {
                MessageBox.Show(STC_GLB.mgo_Dba.Get_Language(446), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            FolderBrowserDialog fbdDialog = new FolderBrowserDialog();

            #region << Excel >>
            fbdDialog.Description = "Please select the output folder.";
            fbdDialog.RootFolder = Environment.SpecialFolder.Desktop;
            //ダイアログを表示し、戻り値が[OK]の場合は、選択したディレクトリを表示する
            if (fbdDialog.ShowDialog() != DialogResult.OK) return;

            // The report object takes the form and target folder, then its flags from the output
            // check boxes and radio buttons plus the shared image resources, and Do runs the
            // export with them.
            new Module.OutputReport(this, fbdDialog.SelectedPath)
            {
                isOutputExcel = checkBox_Excel.Checked,
                isOutputPDF = checkBox_PDF.Checked,
                isCheckAllFloor = radioButton_All.Checked,
                isCheckAllRefrigerant = radioButton_AllRefri.Checked,
                isWriteFrame = radioButton_Frame.Checked,
                isWriteModelInfo = checkBox_Model.Checked,
                isActualSize = checkBox_Actual.Checked,

                dictUnitImage = dictUnitImage,
                tabControl_Layout = tabControl_Layout,
                imageListDraw = imageListDraw,
                dictActualImage = dictActualImage,
            }.Do();
            #endregion
        }
        #endregion

        #region << Menu Strip >>
        /// <summary>選択部材の移動をクリック</summary>
        private void Move_toolStripMenuItem_Click(Object sender, EventArgs e)
        {
            // Starts moving the right-clicked item: it is read from the table, flagged as moving,
            // its labels are hidden and the move state is set.
            contextMenuStrip1.Visible = false;

            // Uses the target index of the active layer; -1 means no item is targeted.
            int ObjIndex = gi_TargetIdx[gi_LayerIdx];
            if (ObjIndex == -1) return;

            _DrawItem DrawItemRow;

            // The record is looked up by the layer, floor and room of g_TargetDrawItem rather than
            // by the currently selected floor and room.
            get_DrawItemRec(g_TargetDrawItem.Layer, g_TargetDrawItem.FloorIndex, g_TargetDrawItem.RoomIndex, ObjIndex, out DrawItemRow, 0);
            // A None kind means no matching record was found, so nothing is moved.
            if (DrawItemRow.Kind == (int)ENUM_DRAW_MODE.None) return;

            MouseMove_DrawItem = DrawItemRow;
            if (DrawItemRow.Kind == (int)ENUM_DRAW_MODE.room)
            {
                // Room records carry a text box; its info and status are set so the label moves
                // with the room.
                g_TextBoxInfo = DrawItemRow._TextInfo;
                gb_TextBox_Status = (int)enmTextBox_Status.Object_Move;
            }
            // Selection is disabled on the saved record before it is written back, while the move
            // is in progress.
            DrawItemRow.Select = (int)ENUM_DRAW_SELECT.disable;

            Set_D_DrawItem(DrawItemRow, true);
            // Hides attached labels with the Selected_Objects delete value.
            SetMoveObjectLabel(DrawItemRow, (int)ENUM_DELETE.Selected_Objects);

            // Wire lines clear the multi-select index to -1.
            if (DrawItemRow.Kind == (int)ENUM_DRAW_MODE.WireLINE)
                gi_MultSelect = -1;

            // These three fields together put the canvas into the moving state driven by the menu.
            _iStat = (int)ENUM_DRAW_STAT.moving;
            _iMove = (int)ENUM_ENABLE.Enabled;
            gi_ContextMenu = (int)ENUM_FRM_MAINMENU.Move;
        }

        /// <summary>
        /// 移動する部材に付随するラベルを非表示にする
        /// </summary>
        /// <param name="DrawItem"></param>
        /// <param name="pi_Delete"></param>
        private void SetMoveObjectLabel(_DrawItem DrawItem, int pi_Delete)
        {
            // Only unit, meter, board, breaker, equipment and the listed power-branch kinds have
            // attached labels; any other kind returns without a change.
            if (DrawItem.Kind == (int)ENUM_DRAW_MODE.Unit ||
                DrawItem.Kind == (int)ENUM_DRAW_MODE.electricMeter ||
                DrawItem.Kind == (int)ENUM_DRAW_MODE.Powerboard ||
                DrawItem.Kind == (int)ENUM_DRAW_MODE.SECEquipment ||
                DrawItem.Kind == (int)ENUM_DRAW_MODE.PowerRefridge ||
                DrawItem.Kind == (int)ENUM_DRAW_MODE.DispositionBreaker ||
                DrawItem.Kind == (int)(ENUM_WIRING_POWER_BRANCH.PowerRefridge) ||
                DrawItem.Kind == (int)(ENUM_WIRING_POWER_BRANCH.ControllerPower) ||
                DrawItem.Kind == (int)(ENUM_WIRING_POWER_BRANCH.WiredController) ||
                DrawItem.Kind == (int)(ENUM_WIRING_POWER_BRANCH.Power) ||
                DrawItem.Kind == (int)(ENUM_WIRING_POWER_BRANCH.PowerProcess) ||
                DrawItem.Kind == (int)(ENUM_WIRING_POWER_BRANCH.WiringLINE) ||
                DrawItem.Kind == (int)(ENUM_WIRING_POWER_BRANCH.WaterPipe)
            )
            {
                DataView viewW_Item = new DataView(_dt_D_DrawItem);

                // Refrigerant labels are matched by default; ML-series units that are not heat
                // recovery also match OAC labels.
                string filter = string.Format("Kind={0}", (int)ENUM_DRAW_MODE.RefriLabel);

                if (DrawItem.Kind == (int)ENUM_DRAW_MODE.Unit)
                {
                    if (DrawItem.Series == enm_Series.ML.ToString() && DrawItem.HrFlag != (int)ENUM_REFRIGERANT_TYPE.Hr)
                    {
                        filter = string.Format("(Kind={0} OR Kind={1})", (int)ENUM_DRAW_MODE.RefriLabel,
                            (int)ENUM_DRAW_MODE.OACLabel);
                    }
                }

                // Labels belong to an item when they share its layer and floor and their Detail
                // equals its ItemIndex; only live rows (Delete=0) match.
                string filterStr = string.Format("Layer={0} AND FloorIndex={1} AND " + filter + " AND Detail={2} AND Delete=0",
                    DrawItem.Layer, DrawItem.FloorIndex, DrawItem.ItemIndex);

                viewW_Item.RowFilter = filterStr;
                viewW_Item.Sort = "ItemIndex ASC";

                if (viewW_Item.Count > 0)
                {
                    // The count is taken before the loop, and position 0 of the view is read on
                    // each pass while each label's Delete value is set to pi_Delete and saved.
                    int count = viewW_Item.Count;
                    for (int row = 0; row < count; ++row)
                    {
                        _DrawItem DrawItemRowW = new _DrawItem();

                        get_ViewDrawItem(viewW_Item, 0, out DrawItemRowW);
                        DrawItemRowW.Delete = pi_Delete;

                        Set_D_DrawItem(DrawItemRowW, true);
                    }
                }
            }
        }
        /// <summary>選択部材の大きさを変えるをクリック</summary>
        private void Resize_toolStripMenuItem_Click(Object sender, EventArgs e)
        {
            // Both the move flag and the context menu state are set to Resize before the target is
            // prepared.
            _iMove = (int)ENUM_FRM_MAINMENU.Resize;
            gi_ContextMenu = (int)ENUM_FRM_MAINMENU.Resize;

            contextMenuStrip1.Visible = false;

            // The target index of the active layer is looked up in the currently selected floor
            // and room.
            int iCopy = gi_TargetIdx[gi_LayerIdx];

            _DrawItem DrawItemRow;

            get_DrawItemRec(gi_LayerIdx, Floor_SelectedIndex, Room_SelectedIndex, iCopy, out DrawItemRow, 0);

            // A room takes its new corners from the start and end resize points, with width and
            // height as absolute differences: start (10,20) and end (50,80) give 40 by 60.
            if (DrawItemRow.Kind == (int)ENUM_DRAW_MODE.room)
            {
                DrawItemRow.X_St = _rectPoints[0].X;
                DrawItemRow.Y_St = _rectPoints[0].Y;
                DrawItemRow.X_Ed = _rectPoints[(int)ENUM_REC_POINT.EndPosi].X;
                DrawItemRow.Y_Ed = _rectPoints[(int)ENUM_REC_POINT.EndPosi].Y;
                DrawItemRow.Width = Math.Abs(DrawItemRow.X_Ed - DrawItemRow.X_St);
                DrawItemRow.Height = Math.Abs(DrawItemRow.Y_Ed - DrawItemRow.Y_St);

                Set_D_DrawItem(DrawItemRow, true);
            }
            else if (DrawItemRow.Kind == (int)ENUM_DRAW_MODE.hollow || DrawItemRow.Kind == (int)ENUM_DRAW_MODE.general)
            {
                //多角形,一般図形
                Point zahyoPt = new Point();

                g_editZahyoIndex = -1;

                // The right-click position of the active layer is the point to resize from.
                int x = gi_Right_Button_X[gi_LayerIdx];
                int y = gi_Right_Button_Y[gi_LayerIdx];

                // Hit-tests at that point at the current zoom; No_Section means nothing was hit
                // and no vertex handles are drawn.
                iCopy = getDrawItem(gi_LayerIdx, Floor_SelectedIndex, Room_SelectedIndex,
                    x, y, (float)gd_Zoom, false, 5, 5);
                if (iCopy != (int)ENUM_NoData.No_Section)
                {
                    gi_TargetIdx[gi_LayerIdx] = iCopy;
                    get_DrawItemRec(gi_LayerIdx, Floor_SelectedIndex, Room_SelectedIndex, gi_TargetIdx[gi_LayerIdx], out DrawItemRow, 0);

                    if (DrawItemRow._ZahyoList != null && DrawItemRow._ZahyoList.Count > 0)
                    {
                        for (int i = 0; i < DrawItemRow._ZahyoList.Count; ++i)
                        {
                            // A vertex is hit when its zoomed position lies within gi_CorrectValue
                            // of the click on both axes. A vertex at x 100 with zoom 1.5 sits at
                            // 150, so a click at 152 with a correction of 3 hits it.
                            if ((int)(DrawItemRow._ZahyoList[i].x * gd_Zoom) >= x - gi_CorrectValue
                            && (int)(DrawItemRow._ZahyoList[i].x * gd_Zoom) <= x + gi_CorrectValue
                            && (int)(DrawItemRow._ZahyoList[i].y * gd_Zoom) >= y - gi_CorrectValue
                            && (int)(DrawItemRow._ZahyoList[i].y * gd_Zoom) <= y + gi_CorrectValue
                                )
                            {
                                // Records which vertex is being edited; -1 from earlier means no
                                // vertex was hit.
                                g_editZahyoIndex = i;

                                int insertIndex;

                                // Every vertex is copied into _rectResize at the zoomed scale so
                                // the handles are drawn where the polygon appears on screen.
                                for (int j = 0; j < DrawItemRow._ZahyoList.Count; ++j)
                                {
                                    zahyoPt.X = (int)(DrawItemRow._ZahyoList[j].x * gd_Zoom);
                                    zahyoPt.Y = (int)(DrawItemRow._ZahyoList[j].y * gd_Zoom);
                                    _rectResize[j] = zahyoPt;
                                }

                                drawResizePointsPolygon(_g_GraphicLayer, DrawItemRow._ZahyoList.Count, _rectResize, out insertIndex);

                                drawDrawItems(1, pictureBox1, _g_GraphicLayer, _bmp_Layer, gd_Zoom, true, false, tabControl_Layout);
                                break;
                            }
                        }
                    }
                }
            }
            else if (DrawItemRow.Kind == (int)ENUM_DRAW_MODE.Unit
                || DrawItemRow.Kind == (int)ENUM_DRAW_MODE.electricMeter
                || DrawItemRow.Kind == (int)ENUM_DRAW_MODE.Powerboard
                || DrawItemRow.Kind == (int)ENUM_DRAW_MODE.PowerRefridge
                || DrawItemRow.Kind == (int)ENUM_DRAW_RESIZE.Image
            )
            {
                //Unit,SECEquipment,Powerboard,PowerRefridge,PowerLabel
                for (int i = 0; i < 4; ++i)
                {
                    // All four corner locks are released first so only the lock chosen by the
                    // angle remains.
                    _lockPt[i] = (int)ENUM_LOCK_POINT.None;  //ポイントのロック解除
                }

                // The stored angle picks which corner stays fixed while resizing: 0 locks point 0,
                // 90 point 1, 180 the end point, 270 point 2; any other angle locks none.
                switch ((int)DrawItemRow.Angle)     //DBから角度取得(0以外だった場合のみ現在情報にセットする)
                {
                    case 0: _lockPt[0] = (int)ENUM_LOCK_POINT.Lock; break;
                    case 90: _lockPt[1] = (int)ENUM_LOCK_POINT.Lock; break;
                    case 180: _lockPt[(int)ENUM_REC_POINT.EndPosi] = (int)ENUM_LOCK_POINT.Lock; break;
                    case 270: _lockPt[2] = (int)ENUM_LOCK_POINT.Lock; break;
                    default: break;
                }
            }

            // The four corner points are saved before get_SelectObjectSub and written back after
            // it, so that call does not change them.
            List<Point> Pts = new List<Point>();
            Point pt;
            for (int i = 0; i < 4; ++i)
            {
                pt = _rectPoints[i];
                Pts.Add(pt);
            }
            int x0 = DrawItemRow.X_St;
            int y0 = DrawItemRow.Y_St;
            // Selects the target at its start point to refresh the selection display for the
            // resize.
            get_SelectObjectSub(x0, y0, iCopy, true, null);

            for (int i = 0; i < 4; ++i)
            {
                _rectPoints[i] = Pts[i];
            }
        }
        #endregion

        #region << Room,floor Center class, font >>
        private void comboBox_Draw_FontType_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // Each font control rebuilds the current font from all font settings through
            // make_CurrentFont.
            make_CurrentFont();
        }
        private void comboBox_Draw_FontSize_SelectedIndexChanged(Object sender, EventArgs e)
        {
            make_CurrentFont();
        }
        private void comboBox_Draw_FontSize_TextChanged(Object sender, EventArgs e)
        {
            make_CurrentFont();
        }
        private void comboBox_Room_FontType_SelectedIndexChanged(Object sender, EventArgs e)
        {
            make_CurrentFont();
        }
        private void comboBox_Room_FontSize_SelectedIndexChanged(Object sender, EventArgs e)
        {
            make_CurrentFont();
        }
        private void radioButton_Draw_Bold_CheckedChanged(Object sender, EventArgs e)
        {
            make_CurrentFont();
        }
        #endregion

        #region << Form MainMenu >>
        /// <summary>Ctrl＋○のキー制御</summary>
        private void FormMain_KeyDown(Object sender, KeyEventArgs e)
        {
            // Escape while drawing a room keeps an unfinished text entry: with the text box
            // visible and holding text, only Shift+Escape ends room drawing.
            if (e.KeyCode == Keys.Escape)
            {
                if (gi_DrawKind == (int) ENUM_DRAW_MODE.room)
                {
                    if (textBoxString.Visible)
                    {
                        if ((e.Modifiers & Keys.Shift) != Keys.Shift)
                        {
                            if (textBoxString.Text != "")
                            {
                                return;
                            }
                        }
                    }

                    Esc_Key_Final(true);
                }
                else
                {
                    // Other drawing kinds use the general Escape handling.
                    Esc_Key_Down();
                }
            }
            else if (e.KeyCode == Keys.Return)
            {
                switch (gi_DrawKind)
                {
                    case (int)ENUM_DRAW_MODE.hollow:	// 00 ENT 確定 	任意 (直線、連続、図形) 								ok 03/13
                    case (int)ENUM_DRAW_MODE.general://
                    case (int)ENUM_DRAW_MODE.simpleLine:	// 02 ENT 確定 	傾斜 								ok 03/13
                    case (int)ENUM_DRAW_MODE.SpecialLine:
                        // Enter confirms a polygon, general figure or line being drawn; the target
                        // is cleared first so the finished shape is not treated as a selection.
                        gi_TargetIdx[gi_LayerIdx] = (int)ENUM_NoData.No_Section;
                        int insertIndex;
                        DoubleClick_Polygon_ContinuousLine(false, out insertIndex);

                        // Fullscreen, redraw and zoom controls are enabled again once the shape is
                        // confirmed.
                        btn_Fullscreen.Enabled = true;
                        btn_Redraw.Enabled = true;

                        ZoomControlChange(true);
                        break;
                    default:
                        break;
                }
            }
            else if (e.KeyCode == Keys.Delete)
            {
                // Delete acts only when an item is targeted on the active layer, and only for the
                // simpleLine kind.
                int iCopy = gi_TargetIdx[gi_LayerIdx];
                if (iCopy == (int) ENUM_NoData.No_Section) return;

                if (gi_DrawKind == (int)ENUM_DRAW_MODE.simpleLine)
                {
                    // 傾斜削除

                    _DrawItem DrawItemRow;

                    // The draw mode is set to NONE while the line is removed and set to SEARCH at
                    // the end.
                    gi_DrawMode = (int)ENUM_DRAW_MODE.NONE;

                    get_DrawItemRec(gi_LayerIdx, Floor_SelectedIndex, Room_SelectedIndex, iCopy, out DrawItemRow, 0);

                    // The record must be of the kind currently being drawn; otherwise nothing is
                    // deleted.
                    if (DrawItemRow.Kind != gi_DrawKind) return;

                    // The line is flagged with the single-object delete value and written back
                    // rather than removed from the table.
                    DrawItemRow.Delete = (int) ENUM_DELETE.SingleObjects;

                    Set_D_DrawItem(DrawItemRow, true);

                    // All four resize points of the deleted line are cleared so no handles remain
                    // on screen.
                    setXY2RectPoints((int)ENUM_SET_RECT.Clear, 0, (int)ENUM_REC_POINT.StPosi);
                    setXY2RectPoints((int)ENUM_SET_RECT.Clear, 0, (int)ENUM_REC_POINT.NotPosi);
                    setXY2RectPoints((int)ENUM_SET_RECT.Clear, 0, (int)ENUM_REC_POINT.Slop);
                    setXY2RectPoints((int)ENUM_SET_RECT.Clear, 0, (int)ENUM_REC_POINT.EndPosi);

                    pictureBox1.Invalidate();

                    initializeDrawInfo();

                    gi_FrameMode = 0;

                    Set_MultSelect_Off(true);

                    RedrawAll(false);

                    // Target and right-click position for the active layer are reset to their
                    // no-data values so later commands see no selection.
                    gi_TargetIdx[gi_LayerIdx] = (int) ENUM_NoData.No_Section;
                    gi_Right_Button_X[gi_LayerIdx] = (int) ENUM_NoData.No_Zahyo;
                    gi_Right_Button_Y[gi_LayerIdx] = (int)ENUM_NoData.No_Zahyo;
                    gi_DrawMode = (int)ENUM_DRAW_MODE.SEARCH;
                }
            }
            else if ((e.Modifiers & Keys.Control) == Keys.Control && e.KeyCode == Keys.S)
            {
                // Ctrl+S runs the same save as the Save button.
                button_Save_Click(sender, e);
            }
        }

        #endregion
    }
}
