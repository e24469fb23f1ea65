using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Inst_Draw.Module;
using STC_GLB = Inst_Draw.Module.ClsSTC_GLB.STC_GLB;

namespace Inst_Draw
{
    /// <summary>
    /// FormMain's start (the Load sequence) and the methods of the form its other files call:
    /// the editing state, the zoom and undo controls, the tool panels of the category pages, the
    /// floors and their base picture.
    /// </summary>
    public partial class FormMain
    {
        /// <summary>The project's units on the layout page.</summary>
        private DrawUnit _DrawU;

        /// <summary>Paper size in mm by [A3 0 / A4 1, portrait 0 / landscape 1, width 0 / height 1].</summary>
        internal static readonly double[,,] PictSizeDirect = new double[2, 2, 2]
        {
            { { 297, 420 }, { 420, 297 } },
            { { 210, 297 }, { 297, 210 } },
        };

        /// <summary>Output resolutions (dpi) of Fine, Normal and Basic.</summary>
        internal static readonly double[] PictResolution = new double[] { 300, 200, 100 };

        /// <summary>
        /// The start of the drawing screen: the panel buttons' handlers, the units of the project,
        /// the texts, the paper and resolution of the preference, the floors, the drawing pictures
        /// and the layout page; then the first floor is shown.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            setPanelButtonMethod();
            foreach (KeyValuePair<string, ButtonMethodDelegate> pair in buttonMethodDictionary)
            {
                Control[] found = this.Controls.Find(pair.Key, true);
                if (found.Length > 0) found[0].Click += new EventHandler(pair.Value);
            }

            _DrawU = new DrawUnit();
            initializePanels();
            setLanguage2Control();

            dictResolution.Clear();
            dictResolution.Add("Fine", PictResolution[0]);
            dictResolution.Add("Normal", PictResolution[1]);
            dictResolution.Add("Basic", PictResolution[2]);
            radioButton_A3.Checked = Common.gi_Pict_Size == 0;
            radioButton_A4.Checked = Common.gi_Pict_Size != 0;
            radioButton_Port.Checked = Common.gi_Pict_Direction == 0;
            radioButton_Land.Checked = Common.gi_Pict_Direction != 0;
            radioButton_Fine.Checked = Common.gi_Pict_Resolution == 0;
            radioButton_Normal.Checked = Common.gi_Pict_Resolution == 1;
            radioButton_Basic.Checked = Common.gi_Pict_Resolution == 2;
            checkBox_Model.Checked = Common.gi_Model_Info == (int)Common.Model_Info.Draw;
            checkBox_Actual.Checked = Common.gi_Actual_Size == (int)Common.Actual_Size.Draw;
            make_CurrentFont();

            initializeFloorTabs();
            Common.Floor_SelectedIndex = getFloorIndex();
            Common.gd_Zoom = _DrawD.getFloorZoom(FloorIndex2Row());
            comboBoxZoom.Text = string.Format("{0:0.0}", Common.gd_Zoom * 100);
            initializePicturebox(true);

            tabControl_Category.SelectedIndexChanged += new EventHandler(tabControl_Category_SelectedIndexChanged);
            initializeLayout();
            initializeStatusStrip();
            tabControl_Category_SelectedIndexChanged(tabControl_Category, EventArgs.Empty);
        }

        /// <summary>
        /// One tab per floor of the drawing (D_FloorDraw), its Tag the FloorIndex; the change of
        /// floor is not handled while the tabs are made (the screen is not set up yet).
        /// </summary>
        private void initializeFloorTabs()
        {
            tabControl_Floor.Selecting -= new TabControlCancelEventHandler(tabControl_Floor_SelectedIndexChanged);
            tabControl_Floor.TabPages.Clear();
            foreach (DataRow row in Utils._dt_D_FloorDraw.Rows)
            {
                TabPage page = new TabPage(row["FloorName"].ToString());
                page.Tag = Convert.ToInt32(row["FloorIndex"]);
                tabControl_Floor.TabPages.Add(page);
            }
            tabControl_Floor.Selecting += new TabControlCancelEventHandler(tabControl_Floor_SelectedIndexChanged);
        }

        /// <summary>A category page chosen: its drawing layer, its tools and its room list.</summary>
        private void tabControl_Category_SelectedIndexChanged(object sender, EventArgs e)
        {
            cancel_tabControl_Category_Button();
            Common.gi_LayerIdx = tabControl_Category.SelectedIndex;
            setLeftPanel(tabControl_Category.SelectedIndex);
            refresh_ToolStrip_ToolBox(tabControl_Category.SelectedIndex);
            reset_dataGridView_Room();
            initializeDrawInfo();
            RedrawAll(false);
        }

        #region editing state
        /// <summary>Clears the editing state: no item picked, no outline, handles or rotation, no line started.</summary>
        private void initializeDrawInfo()
        {
            _iStat = 0;
            _iMove = 0;
            _resizeP = 8;
            for (int i = 0; i < _rectPoints.Count; i++) _rectPoints[i] = Point.Empty;
            for (int i = 0; i < _rectOffset.Count; i++) _rectOffset[i] = Point.Empty;
            for (int i = 0; i < _rectResize.Count; i++) _rectResize[i] = Point.Empty;
            for (int i = 0; i < _lockPt.Length; i++) _lockPt[i] = 0;
            // A new figure is drawn from the press point: its start corner stays, the opposite one follows the mouse (setResize2XY).
            _lockPt[(int)ENUM_REC_POINT.StPosi] = (int)ENUM_LOCK_POINT.Lock;
            _rotateCent = Point.Empty;
            _rotateMove = Point.Empty;
            _angle = 0;
            _radian = 0;
            _radius = 0;
            dRow_DrawItem = null;
            Common.gi_X_St[Common.gi_LayerIdx] = -1;
            Common.gi_Y_St[Common.gi_LayerIdx] = -1;
            this.Cursor = Cursors.Default;
        }

        /// <summary>Ends an item move that is under way (the moved item keeps its place; nothing stays picked).</summary>
        private void ResetMove_Object()
        {
            if (_iMove == 0 && _iStat == 0) return;
            Common.gi_TargetIdx[Common.gi_LayerIdx] = -1;
            initializeDrawInfo();
        }

        /// <summary>Back to the plain editing mode: no tool, no draw kind, no frame.</summary>
        private void Reset_DrawMode()
        {
            Common.gi_DrawMode = 1;
            Common.gi_DrawKind = 0;
            Common.gi_ToolBoxDrawKind = 0;
            Common.gi_FrameMode = 0;
        }

        /// <summary>The status line back to its plain state (mode, info and position cleared, the floor's scale shown).</summary>
        private void initializeStatusStrip()
        {
            ss_Mode.Text = "";
            ss_Info.Text = "";
            ss_Info.ForeColor = SystemColors.ControlText;
            ss_Posi.Text = "";
        }

        /// <summary>Zoom, full screen and redraw may be used (true) or not while a figure is drawn.</summary>
        private void ZoomControlChange(bool pb_Enabled)
        {
            comboBoxZoom.Enabled = pb_Enabled;
            btn_Fullscreen.Enabled = pb_Enabled;
            btn_Redraw.Enabled = pb_Enabled;
        }

        /// <summary>
        /// The undo and redo buttons of the page: after a new item (pb_New) the undo position is
        /// the newest item of the layer and floor; undo is possible while it stands on an item,
        /// redo while items after it exist.
        /// </summary>
        private void onoff_UndoRedo_rap(int pi_LayerIdx, bool pb_New)
        {
            int floor = Common.Floor_SelectedIndex;
            int newest = -1;
            DataRow[] rows = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1}", pi_LayerIdx, floor), "ItemIndex DESC");
            if (rows.Length > 0) newest = Convert.ToInt32(rows[0]["ItemIndex"]);
            if (pb_New) Common.gi_UndoItemIndex[pi_LayerIdx, floor] = newest;
            int undo = Common.gi_UndoItemIndex[pi_LayerIdx, floor];
            foreach (string key in buttonMethodDictionary.Keys)
            {
                Control[] found = this.Controls.Find(key, true);
                if (found.Length == 0) continue;
                if (key.EndsWith("_Undo")) found[0].Enabled = undo >= 0;
                if (key.EndsWith("_Redo")) found[0].Enabled = undo < newest;
            }
        }

        /// <summary>The drawing font from the font type, size and bold controls.</summary>
        private void make_CurrentFont()
        {
            string family = comboBox_Draw_FontType.Text != "" ? comboBox_Draw_FontType.Text : FontFamily.GenericSansSerif.Name;
            float size;
            if (!float.TryParse(comboBox_Draw_FontSize.Text, out size) || size <= 0) size = 10f;
            FontStyle style = radioButton_Draw_Bold.Checked ? FontStyle.Bold : FontStyle.Regular;
            Common.g_Font = new Font(family, size, style);
        }

        /// <summary>Asks whether the picked items are to be deleted.</summary>
        private bool QuestDeleteItem()
        {
            return MessageBox.Show("Delete the selected item?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>Opens the property dialog of the item (pi_ItemIndex, -1 = the common setting) and draws again.</summary>
        private void SetDrawProperty(int pi_PropertyType, int pi_ItemIndex)
        {
            using (FormProperty fp = new FormProperty())
            {
                fp.intPropertyType = pi_PropertyType;
                fp.intDrawItemIdx = pi_ItemIndex;
                fp.intCommonSet = pi_ItemIndex == -1 ? 1 : 0;
                fp.ShowDialog(this);
            }
            initializeDrawInfo();
            RedrawAll(false);
        }
        #endregion

        #region category panels
        /// <summary>Lets go of the pressed tool button of the category pages (their colour back to normal) and of its mode.</summary>
        private void cancel_tabControl_Category_Button()
        {
            foreach (string key in buttonMethodDictionary.Keys)
            {
                Control[] found = this.Controls.Find(key, true);
                if (found.Length > 0) found[0].BackColor = SystemColors.Control;
            }
            Common.gi_DrawMode = 1;
        }

        /// <summary>
        /// The left panel of the page: on the layout page (3) the unit lists of the chosen process
        /// (units and controllers while placing and piping, the wiring trees for transmission
        /// wiring, the power boards and breakers for power wiring).
        /// </summary>
        private void setLeftPanel(int pi_Page)
        {
            panel_Left3.Visible = true;
            if (pi_Page != 3) return;
            bool power = radioButton_W_Power.Checked;
            bool trans = radioButton_W_Trans.Checked;
            treeView_Unit.Visible = !power && !trans;
            listView_Controller.Visible = !power && !trans;
            tabControl_Wiring.Visible = trans;
            listView_Powerboard.Visible = power;
            listView_Breaker.Visible = power;
            Common.RBtn_SelectedIndex = radioButton_Disposition.Checked ? 0 : radioButton_Piping.Checked ? 1 : trans ? 2 : 3;
        }

        /// <summary>The tools of the page: its drawing layer is the page's, and the tool buttons start released.</summary>
        private void refresh_ToolStrip_ToolBox(int pi_Page)
        {
            if (pi_Page < 0) return;
            Common.gi_LayerIdx = pi_Page;
            ss_Mode.Text = tabControl_Category.TabPages[pi_Page].Text;
            onoff_UndoRedo_rap(Common.gi_LayerIdx, false);
        }

        /// <summary>The layout page after units were placed or removed: its lists, the power board buttons and the tool state.</summary>
        private void reset_Layout_Process()
        {
            setLeftPanel(tabControl_Category.SelectedIndex);
            reset_WirePower_Button();
            Common.gi_TargetIdx[Common.gi_LayerIdx] = -1;
        }

        /// <summary>The power wiring list of boards and breakers read again, the board chosen before kept.</summary>
        private void reset_WirePower_Button()
        {
            int board = _DrawU.get_SelectedIndexFromListView(listView_Powerboard);
            _DrawU.initialize_listView_Powerboard(listView_Powerboard, listView_Breaker, imageListView, dictUnitImage["PowerBoard"], board);
        }

        /// <summary>Closes the power line window and gives the lists it locked back.</summary>
        private void hide_f_Powerline(bool pb_Reset)
        {
            f_Powerline.Hide();
            tabControl_Category.Enabled = true;
            tabControl_Layout.Enabled = true;
            listView_Powerboard.Enabled = true;
            listView_Breaker.Enabled = true;
            if (pb_Reset)
            {
                Utils._dt_D_DrawItem_Work.Clear();
                Common.gi_DrawMode = 1;
            }
            pictureBox1.Invalidate();
        }
        #endregion

        #region mouse
        /// <summary>The mouse moves over a drawing picture: the position is shown and a figure under way follows it.</summary>
        private void pictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            toolbox_MouseMove(sender, e);
        }

        /// <summary>A double click ends the polygon, continuous line, pipe or wire being drawn.</summary>
        private void pictureBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (Common.gi_X_St[Common.gi_LayerIdx] == -1) return;
            DoubleClick_Polygon_ContinuousLine(true, out int count);
        }

        /// <summary>
        /// Ends the line being drawn (the item at the layer's current item number): with fewer than
        /// two points it is dropped, else its ends are set and it is finished; pcount gives its
        /// point count. pb_Redraw draws the drawing again.
        /// </summary>
        private void DoubleClick_Polygon_ContinuousLine(bool pb_Redraw, out int pcount)
        {
            int layer = Common.gi_LayerIdx;
            int floor = Common.Floor_SelectedIndex;
            DrawClass.get_DrawItemRec(layer, floor, Common.Room_SelectedIndex, Common.gi_ItemIndex[layer, floor], out Common._DrawItem item);
            pcount = item._ZahyoList == null ? 0 : item._ZahyoList.Count;
            if (item.Kind != 0)
            {
                if (pcount < 2)
                {
                    remove_DrawItem(item);
                }
                else
                {
                    item.PointCount = pcount;
                    item.X_St = item._ZahyoList[0].x;
                    item.Y_St = item._ZahyoList[0].y;
                    item.X_Ed = item._ZahyoList[pcount - 1].x;
                    item.Y_Ed = item._ZahyoList[pcount - 1].y;
                    item.DrawStatus = 1;
                    DrawClass.Set_D_DrawItem(item, true);
                    Common.gi_ItemIndex[layer, floor]++;
                    onoff_UndoRedo_rap(layer, true);
                }
            }
            Common.gi_X_St[layer] = -1;
            Common.gi_Y_St[layer] = -1;
            initializeDrawInfo();
            ZoomControlChange(true);
            if (pb_Redraw) RedrawAll(false);
        }

        /// <summary>
        /// The first point of a polygon, continuous line, pipe or wire: a new item of the current
        /// draw kind at the layer's item number, with the point (screen pixels) as its only point.
        /// </summary>
        private void set_PolygonZahyo(int pi_Layer, List<Common._Zahyo> zahyoList, int pi_ItemIndex, int x, int y, out Common._DrawItem lineItem)
        {
            zahyoList.Clear();
            zahyoList.Add(new Common._Zahyo { x = Convert.ToInt32(x / Common.gd_Zoom), y = Convert.ToInt32(y / Common.gd_Zoom) });
            lineItem = new Common._DrawItem();
            lineItem.Layer = pi_Layer;
            lineItem.FloorIndex = Common.Floor_SelectedIndex;
            lineItem.RoomIndex = Common.Room_SelectedIndex;
            lineItem.ItemIndex = pi_ItemIndex;
            lineItem.Kind = Common.gi_DrawKind;
            lineItem.X_St = lineItem.X_Ed = zahyoList[0].x;
            lineItem.Y_St = lineItem.Y_Ed = zahyoList[0].y;
            lineItem.Series = "";
            lineItem.sValue1 = lineItem.sValue2 = lineItem.sValue3 = "";
            lineItem.From_ItemIndex = -1;
            lineItem.To_ItemIndex = -1;
            lineItem._ZahyoList = zahyoList;
            lineItem.PointCount = 1;
            DrawClass.Set_D_DrawItem(lineItem, true);
        }

        /// <summary>Takes the item's row out of the drawing (an unfinished line).</summary>
        private void remove_DrawItem(Common._DrawItem DrawItem)
        {
            _DrawD.DeleteSelectRows(Utils._dt_D_DrawItem, string.Format("Layer={0} AND FloorIndex={1} AND RoomIndex={2} AND ItemIndex={3}",
                DrawItem.Layer, DrawItem.FloorIndex, DrawItem.RoomIndex, DrawItem.ItemIndex));
        }

        /// <summary>
        /// The picked item is put where the mouse let it go (its outline's first corner). True when
        /// an item was picked and moved.
        /// </summary>
        private bool SetObjectPos(object sender, MouseEventArgs e)
        {
            int layer = Common.gi_LayerIdx;
            if (Common.gi_TargetIdx[layer] == -1 || _iStat == 0) return false;
            DrawClass.get_DrawItemRec(layer, Common.Floor_SelectedIndex, Common.Room_SelectedIndex, Common.gi_TargetIdx[layer], out Common._DrawItem item);
            if (item.Kind == 0) return false;
            int x = Convert.ToInt32(Math.Min(_rectPoints[0].X, _rectPoints[3].X) / Common.gd_Zoom);
            int y = Convert.ToInt32(Math.Min(_rectPoints[0].Y, _rectPoints[3].Y) / Common.gd_Zoom);
            int dx = x - Math.Min(item.X_St, item.X_Ed);
            int dy = y - Math.Min(item.Y_St, item.Y_Ed);
            item.X_St += dx; item.X_Ed += dx;
            item.Y_St += dy; item.Y_Ed += dy;
            if (item._ZahyoList != null)
            {
                for (int i = 0; i < item._ZahyoList.Count; i++)
                    item._ZahyoList[i] = new Common._Zahyo { x = item._ZahyoList[i].x + dx, y = item._ZahyoList[i].y + dy };
            }
            DrawClass.Set_D_DrawItem(item, true);
            initializeDrawInfo();
            Common.gi_TargetIdx[layer] = -1;
            RedrawAll(false);
            return true;
        }

        /// <summary>
        /// A polygon resized: each point is placed at the same share of the new outline as it held
        /// of the old one (outlines as corner 0 and corner 3, screen pixels).
        /// </summary>
        private void Resize_Polygon(List<Point> pOrg, List<Point> pNow, Common._DrawItem DrawItem_D, Common._DrawItem DrawItem)
        {
            if (DrawItem._ZahyoList == null || DrawItem._ZahyoList.Count == 0) return;
            double ox = Math.Min(pOrg[0].X, pOrg[3].X) / Common.gd_Zoom, oy = Math.Min(pOrg[0].Y, pOrg[3].Y) / Common.gd_Zoom;
            double ow = Math.Abs(pOrg[3].X - pOrg[0].X) / Common.gd_Zoom, oh = Math.Abs(pOrg[3].Y - pOrg[0].Y) / Common.gd_Zoom;
            double nx = Math.Min(pNow[0].X, pNow[3].X) / Common.gd_Zoom, ny = Math.Min(pNow[0].Y, pNow[3].Y) / Common.gd_Zoom;
            double nw = Math.Abs(pNow[3].X - pNow[0].X) / Common.gd_Zoom, nh = Math.Abs(pNow[3].Y - pNow[0].Y) / Common.gd_Zoom;
            for (int i = 0; i < DrawItem._ZahyoList.Count; i++)
            {
                Common._Zahyo z = DrawItem._ZahyoList[i];
                double rx = ow == 0 ? 0 : (z.x - ox) / ow;
                double ry = oh == 0 ? 0 : (z.y - oy) / oh;
                DrawItem._ZahyoList[i] = new Common._Zahyo { x = Convert.ToInt32(nx + rx * nw), y = Convert.ToInt32(ny + ry * nh) };
            }
            DrawItem.X_St = DrawItem._ZahyoList[0].x;
            DrawItem.Y_St = DrawItem._ZahyoList[0].y;
            DrawItem.X_Ed = DrawItem._ZahyoList[DrawItem._ZahyoList.Count - 1].x;
            DrawItem.Y_Ed = DrawItem._ZahyoList[DrawItem._ZahyoList.Count - 1].y;
            DrawClass.Set_D_DrawItem(DrawItem, true);
        }
        #endregion

        #region piping and wiring links
        /// <summary>
        /// The items a pipe or wire joins: the unit (or other item of a kind it may join) under its
        /// first point is its From, the one under its last point its To. False when its first point
        /// joins nothing. pi_PipeKind and pb_Back leave the search as it is.
        /// </summary>
        private bool SetPipingConnectFromTo(Common._DrawItem DrawItem, int pi_Kind, out Common._DrawItem NewDrawItem, int pi_PipeKind = 0, bool pb_Back = false)
        {
            NewDrawItem = DrawItem;
            if (DrawItem._ZahyoList == null || DrawItem._ZahyoList.Count == 0) return false;
            DrawClass.set_Connection_Object_List(pi_Kind, out List<int> kinds);
            Common._Zahyo first = DrawItem._ZahyoList[0];
            Common._Zahyo last = DrawItem._ZahyoList[DrawItem._ZahyoList.Count - 1];
            float zoom = (float)Common.gd_Zoom;
            int from = getDrawItem(DrawItem.Layer, DrawItem.FloorIndex, DrawItem.RoomIndex, (int)(first.x * zoom), (int)(first.y * zoom), zoom, false, 5, 5, pi_Kind, 0, kinds, DrawItem.ItemIndex);
            int to = DrawItem._ZahyoList.Count > 1
                ? getDrawItem(DrawItem.Layer, DrawItem.FloorIndex, DrawItem.RoomIndex, (int)(last.x * zoom), (int)(last.y * zoom), zoom, false, 5, 5, pi_Kind, 0, kinds, DrawItem.ItemIndex)
                : -1;
            NewDrawItem.From_FloorIndex = DrawItem.FloorIndex;
            NewDrawItem.From_ItemIndex = from;
            NewDrawItem.To_FloorIndex = DrawItem.FloorIndex;
            NewDrawItem.To_ItemIndex = to;
            DrawClass.Set_D_DrawItem(NewDrawItem, true);
            return from != -1;
        }

        /// <summary>
        /// Pipes run square: each point is lined up with the one before it along the axis where they
        /// differ less, when that difference is within pi_CorrectValue (-1: always).
        /// </summary>
        private void CorrectPipingPoint(Common._DrawItem DrawItem, int pi_CorrectValue = -1)
        {
            if (DrawItem._ZahyoList == null) return;
            for (int i = 1; i < DrawItem._ZahyoList.Count; i++)
            {
                Common._Zahyo prev = DrawItem._ZahyoList[i - 1];
                Common._Zahyo z = DrawItem._ZahyoList[i];
                int dx = Math.Abs(z.x - prev.x), dy = Math.Abs(z.y - prev.y);
                if (dx <= dy && (pi_CorrectValue == -1 || dx <= pi_CorrectValue)) z.x = prev.x;
                else if (dy < dx && (pi_CorrectValue == -1 || dy <= pi_CorrectValue)) z.y = prev.y;
                DrawItem._ZahyoList[i] = z;
            }
        }

        /// <summary>True when the pipe joins a unit planned for the future (an indoor unit with FutureFlag set).</summary>
        private bool checkConnectFuture(Common._DrawItem DrawItem)
        {
            foreach (int idx in new int[] { DrawItem.From_ItemIndex, DrawItem.To_ItemIndex })
            {
                if (idx < 0) continue;
                DrawClass.get_DrawItemRec(DrawItem.Layer, DrawItem.FloorIndex, DrawItem.RoomIndex, idx, out Common._DrawItem unit);
                if (unit.Kind != (int)enum_Draw_Kind.Indoor) continue;
                DataRow[] rows = _DrawU.dView_D_Indoor.Table.Select(string.Format("Series={0} AND Outdr_Index={1} AND INDR_Index={2}",
                    Utils.StringAdd(unit.Series), unit.Outdoor_Index, unit.ObjectID));
                if (rows.Length > 0 && rows[0]["FutureFlag"] != DBNull.Value && Convert.ToInt32(rows[0]["FutureFlag"]) != 0) return true;
            }
            return false;
        }

        /// <summary>A wire takes the wiring pen and the wiring kind chosen for it.</summary>
        private void setWiringInfo(Common._DrawItem DrawItem, out Common._DrawItem NewDrawItem)
        {
            NewDrawItem = DrawItem;
            NewDrawItem.LineColorIdx = Common.gi_Wiring_Color;
            NewDrawItem.LineWidthIdx = Common.gi_Wiring_Width;
            NewDrawItem.LineStyleIdx = Common.gi_Wiring_Style;
            NewDrawItem.UnitInfo1 = Common.gi_WiringKind;
            DrawClass.Set_D_DrawItem(NewDrawItem, true);
        }

        private DataRow[] ConnectedLines(Common._DrawItem DrawItem)
        {
            return Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND Delete=0 AND (From_ItemIndex={2} OR To_ItemIndex={2}) AND ItemIndex<>{2}",
                DrawItem.Layer, DrawItem.FloorIndex, DrawItem.ItemIndex));
        }

        /// <summary>The pipes and wires that join the item let go of it (their end there joins nothing).</summary>
        private void Discon_PipingObject(Common._DrawItem DrawItem)
        {
            foreach (DataRow row in ConnectedLines(DrawItem))
            {
                if (Convert.ToInt32(row["From_ItemIndex"]) == DrawItem.ItemIndex) row["From_ItemIndex"] = -1;
                if (Convert.ToInt32(row["To_ItemIndex"]) == DrawItem.ItemIndex) row["To_ItemIndex"] = -1;
            }
        }

        /// <summary>The pipes and wires that join the deleted item are deleted with it.</summary>
        private void remove_PipingConnectObject(Common._DrawItem DrawItem)
        {
            foreach (DataRow row in ConnectedLines(DrawItem))
            {
                row["Delete"] = 3;
            }
        }

        /// <summary>The piping and wiring made for an ML unit (its iValue3 names them) are deleted with it.</summary>
        private void Remove_ML_PipingWiring(Common._DrawItem DrawItem)
        {
            if (DrawItem.iValue3 <= 0) return;
            _DrawD.UpdateValSelectRows(Utils._dt_D_DrawItem, "Delete", 3, string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2}",
                DrawItem.Layer, DrawItem.FloorIndex, DrawItem.iValue3));
        }
        #endregion

        #region floors and the base picture
        private DataRow CurrentFloorRow()
        {
            int row = FloorIndex2Row();
            return row < 0 ? null : Utils._dt_D_FloorDraw.Rows[row];
        }

        /// <summary>A new floor after the last one, with the preference's heights and paper.</summary>
        private void Click_Button_Add_Floor(object sender, EventArgs e)
        {
            int next = 1;
            foreach (DataRow r in Utils._dt_D_FloorDraw.Rows) next = Math.Max(next, Convert.ToInt32(r["FloorIndex"]) + 1);
            DataRow row = Utils._dt_D_FloorDraw.NewRow();
            row["FloorIndex"] = next;
            row["FloorName"] = "Floor" + next;
            row["FloorImageFile"] = string.Empty;
            row["LabelFileName"] = string.Empty;
            row["Ceiling_Height"] = _DrawD.convertInputLength(Common.gs_Ceiling_Height);
            row["Floor_Height"] = _DrawD.convertInputLength(Common.gs_Floor_Height);
            row["Picture_Size"] = Common.gi_Pict_Size;
            row["Picture_Direction"] = Common.gi_Pict_Direction;
            row["Picture_Resolution"] = Common.gi_Pict_Resolution;
            row["Rotate_Angle"] = 0;
            row["Floor_Scale"] = 0;
            row["Floor_Zoom"] = 1;
            Utils._dt_D_FloorDraw.Rows.Add(row);
            TabPage page = new TabPage(row["FloorName"].ToString());
            page.Tag = next;
            tabControl_Floor.TabPages.Add(page);
            tabControl_Floor.SelectedTab = page;
        }

        /// <summary>The rooms of the selected floor in the room dialog; the floor's tab shows its name after.</summary>
        private void Click_Button_Edit_Floor(object sender, EventArgs e)
        {
            TabPage page = tabControl_Floor.SelectedTab;
            if (page == null) return;
            using (FormRoom boxForm = new FormRoom())
            {
                boxForm.prop_FloorIndex = Convert.ToInt32(page.Tag);
                boxForm.prop_FloorName = page.Text;
                if (boxForm.ShowDialog(this) != DialogResult.OK) return;
            }
            DataRow row = CurrentFloorRow();
            if (row != null) page.Text = row["FloorName"].ToString();
            reset_dataGridView_Room();
        }

        /// <summary>The selected floor and everything drawn on it go; the last floor stays.</summary>
        private void Click_Button_Remove_Floor(object sender, EventArgs e)
        {
            if (tabControl_Floor.TabCount <= 1) return;
            if (!QuestDeleteItem()) return;
            string filter = string.Format("FloorIndex={0}", getFloorIndex());
            _DrawD.DeleteSelectRows(Utils._dt_D_FloorDraw, filter);
            _DrawD.DeleteSelectRows(Utils._dt_D_RoomDraw, filter);
            _DrawD.DeleteSelectRows(Utils._dt_D_DrawItem, filter);
            _DrawD.DeleteSelectRows(Utils._dt_D_DrawText, filter);
            _DrawD.DeleteSelectRows(Utils._dt_D_DrawImage, filter);
            _DrawD.DeleteSelectRows(Utils._dt_D_DrawPolygon, filter);
            tabControl_Floor.TabPages.Remove(tabControl_Floor.SelectedTab);
            Common.Floor_SelectedIndex = getFloorIndex();
            RedrawAll(false);
        }

        /// <summary>Chooses a picture or PDF for the floor's base.</summary>
        private void Click_Button_Base_Import(object sender, EventArgs e)
        {
            string path = SelectBaseFile(1);
            if (path != "") readLayerImageFile(0, path);
        }

        /// <summary>
        /// A picture or PDF chosen in the file dialog (pi_Mode 1 the floor's base, 2 an image item);
        /// "" when cancelled. The folder is kept as the next start.
        /// </summary>
        private string SelectBaseFile(int pi_Mode)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = pi_Mode == 1
                    ? "Image/PDF (*.png;*.jpg;*.jpeg;*.bmp;*.gif;*.pdf)|*.png;*.jpg;*.jpeg;*.bmp;*.gif;*.pdf|All files (*.*)|*.*"
                    : "Image (*.png;*.jpg;*.jpeg;*.bmp;*.gif)|*.png;*.jpg;*.jpeg;*.bmp;*.gif|All files (*.*)|*.*";
                dlg.RestoreDirectory = true;
                if (dlg.ShowDialog(this) != DialogResult.OK) return "";
                return dlg.FileName;
            }
        }

        /// <summary>True when the chosen base file exists and reads as a picture.</summary>
        private bool checkSelectFile(string ps_FilePath)
        {
            if (string.IsNullOrEmpty(ps_FilePath) || !File.Exists(ps_FilePath)) return false;
            Image img = DrawClass.CreateImage(ps_FilePath);
            if (img == null) return false;
            img.Dispose();
            return true;
        }

        /// <summary>
        /// The chosen base file (the page picture of a PDF) is copied into the project's image
        /// folder and becomes the selected floor's base picture.
        /// </summary>
        private void copyBaseFile(string ps_FilePath)
        {
            string source = Common.gs_ImageFilePath[0] != "" ? Common.gs_ImageFilePath[0] : ps_FilePath;
            string folder = Utils.getProjectInstImagePath();
            if (!Directory.Exists(folder)) Directory.CreateDirectory(folder);
            string target = Path.Combine(folder, string.Format("Floor{0}_{1}", getFloorIndex(), Path.GetFileName(source)));
            if (!string.Equals(Path.GetFullPath(source), Path.GetFullPath(target), StringComparison.OrdinalIgnoreCase))
                File.Copy(source, target, true);
            gs_BaseFile = target;
            gb_DefaultImage = true;
            DataRow row = CurrentFloorRow();
            if (row != null)
            {
                row["FloorImageFile"] = Path.GetFileName(target);
                row["Rotate_Angle"] = 0;
            }
        }

        /// <summary>The path the base picture is copied to before the drawing is burned into it.</summary>
        private string make_ImageCopyFilePath(string ps_FilePath)
        {
            return Path.Combine(Path.GetDirectoryName(ps_FilePath), Path.GetFileNameWithoutExtension(ps_FilePath) + "_org" + Path.GetExtension(ps_FilePath));
        }

        /// <summary>The selected floor's base picture file ("" when it has none).</summary>
        private string FloorBaseFile()
        {
            DataRow row = CurrentFloorRow();
            if (row == null || row["FloorImageFile"].ToString() == "") return "";
            return Path.Combine(Utils.getProjectInstImagePath(), row["FloorImageFile"].ToString());
        }

        /// <summary>Draws the floor's base picture (fitted to the paper the first time) and everything on it.</summary>
        private void Click_Button_Base_Draw(object sender, EventArgs e)
        {
            gs_BaseFile = FloorBaseFile();
            if (gs_BaseFile == "") return;
            drawImageFile(gs_BaseFile, 0);
            gb_DefaultImage = false;
            _DrawD.setFloorZoom(FloorIndex2Row(), Common.gd_Zoom);
            RedrawAll(false);
        }

        /// <summary>The base picture of the selected floor as the drawing picture's image, at the zoom.</summary>
        private void drawBaseFile()
        {
            gs_BaseFile = FloorBaseFile();
            if (gs_BaseFile == "" || !File.Exists(gs_BaseFile)) return;
            Image img = DrawClass.CreateImage(gs_BaseFile);
            if (img == null) return;
            int w = Math.Max(pictureBox1.Width, Convert.ToInt32(img.Width * Common.gd_Zoom));
            int h = Math.Max(pictureBox1.Height, Convert.ToInt32(img.Height * Common.gd_Zoom));
            Bitmap bmp = new Bitmap(w, h);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                g.DrawImage(img, 0, 0, (float)(img.Width * Common.gd_Zoom), (float)(img.Height * Common.gd_Zoom));
            }
            img.Dispose();
            pictureBox1.Size = new Size(w, h);
            pictureBox1.Image = bmp;
        }

        /// <summary>The base picture turned a quarter to the right; the floor keeps its angle.</summary>
        private void Click_Button_Base_Rotation(object sender, EventArgs e)
        {
            gs_BaseFile = FloorBaseFile();
            if (gs_BaseFile == "" || !File.Exists(gs_BaseFile)) return;
            Image img = DrawClass.CreateImage(gs_BaseFile);
            if (img == null) return;
            Bitmap bmp = new Bitmap(img);
            img.Dispose();
            bmp.RotateFlip(RotateFlipType.Rotate90FlipNone);
            bmp.Save(gs_BaseFile);
            bmp.Dispose();
            DataRow row = CurrentFloorRow();
            if (row != null) row["Rotate_Angle"] = (Convert.ToInt32(row["Rotate_Angle"]) + 90) % 360;
            RedrawAll(false);
        }

        /// <summary>The selected floor has no base picture any more.</summary>
        private void ClearDrawingBase(object sender, EventArgs e)
        {
            DataRow row = CurrentFloorRow();
            if (row != null) row["FloorImageFile"] = string.Empty;
            gs_BaseFile = string.Empty;
            Common.gs_ImageFilePath[0] = string.Empty;
            RedrawAll(false);
        }

        /// <summary>
        /// Scale mode of the page on and off: on, the next two presses measure a line whose length
        /// the scale dialog asks (draw mode 18).
        /// </summary>
        private void Click_Button_Scale(object sender, EventArgs e)
        {
            Button button = sender as Button;
            if (Common.gi_DrawMode == 18)
            {
                if (button != null) button.BackColor = SystemColors.Control;
                Common.gi_DrawMode = 1;
                initializeDrawInfo();
                initializeStatusStrip();
                return;
            }
            cancel_tabControl_Category_Button();
            if (button != null) button.BackColor = Color.LightSkyBlue;
            Common.gi_DrawMode = 18;
            initializeDrawInfo();
            ss_Info.ForeColor = Color.Blue;
            ss_Info.Text = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 3, 2, 1);
        }

        /// <summary>
        /// The rooms of the selected floor get their measured size from their outlines on the room
        /// layer at the new floor scale (length and width in m).
        /// </summary>
        private void update_D_RoomDraw_by_Scale()
        {
            double scale = _DrawD.getFloorScale(FloorIndex2Row());
            if (scale == 0) return;
            DataView rooms = new DataView(Utils._dt_D_RoomDraw);
            rooms.RowFilter = "FloorIndex=" + getFloorIndex();
            for (int i = 0; i < rooms.Count; i++)
            {
                DataRow[] items = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND RoomIndex={2} AND Delete=0",
                    1, rooms[i]["FloorIndex"], rooms[i]["RoomIndex"]));
                if (items.Length == 0) continue;
                double w = Math.Abs(Convert.ToDouble(items[0]["X_Ed"]) - Convert.ToDouble(items[0]["X_St"]));
                double h = Math.Abs(Convert.ToDouble(items[0]["Y_Ed"]) - Convert.ToDouble(items[0]["Y_St"]));
                rooms[i]["Length"] = Math.Round(w / 100.0 * scale, 1);
                rooms[i]["Width"] = Math.Round(h / 100.0 * scale, 1);
            }
        }

        /// <summary>The zoom that shows the whole paper in the drawing panel.</summary>
        private void calcZoomRatio()
        {
            getPreferencePicture(out int w, out int h);
            if (w == 0 || h == 0) return;
            double zoom = Math.Min((double)(PanelPicture.Width - 20) / w, (double)(PanelPicture.Height - 20) / h);
            zoom = Math.Round(zoom, 3, MidpointRounding.AwayFromZero);
            if (zoom <= 0) return;
            Common.gd_Zoom = zoom;
            comboBoxZoom.Text = (zoom * 100).ToString();
            initializePicturebox(false);
            RedrawAll(false);
        }

        /// <summary>The drawing pictures at the paper size of the preference and the zoom.</summary>
        private void initializePicturebox()
        {
            initializePicturebox(false);
        }
        #endregion
    }
}
