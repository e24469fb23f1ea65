using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Inst_Draw.Module
{
    /// <summary>
    /// The project's units on the layout page of the drawing (FormMain's _DrawU): the outdoor
    /// systems of each series as list pages, the units of the chosen system as a tree, the power
    /// boards and breakers, and the units placed on a floor as D_DrawItem rows of the layout layer
    /// (Kind 20 outdoor, 30 indoor, 63 controller, 66 power board; ObjectID the unit's number,
    /// sValue1 its picture, sValue2 its model, sValue3 its name, iValue1/iValue2 its measured
    /// width and depth in mm).
    /// A list item's and a tree node's Tag is "category|series|outdoor index[|kind|unit index]";
    /// the active system of a list shows the RadioON picture (index 2), a placed unit the RadioNO
    /// picture (index 3), which cannot be selected again.
    /// </summary>
    public class DrawUnit
    {
        private const int LayoutLayer = (int)LayerNo.WiringLayer;
        private const int KindPowerBoard = 66;
        private const int ImgRadioOFF = 1;
        private const int ImgRadioON = 2;
        private const int ImgRadioNO = 3;

        public DataView dView_D_Outdoor;
        public DataView dView_D_Indoor;
        public DataView dView_M_Controller;
        public DataView dView_M_VRF_Controller;
        public DataView dView_M_RB_Unit;

        private readonly DataView dView_M_Outdoor;
        private readonly DataView dView_M_Indoor;

        public DrawUnit()
        {
            MDB_Access dba = ClsSTC_GLB.STC_GLB.mgo_Dba;
            dView_D_Outdoor = new DataView(dba.Get_D_Outdoor());
            dView_D_Indoor = new DataView(dba.Get_D_Indoor());
            dView_M_Controller = new DataView(dba.SEL_InstTable_ByParam("M_Controller", "CntrllrID"));
            dView_M_VRF_Controller = new DataView(dba.Get_D_VRF_Controller(0, 0) ?? new DataTable("D_VRF_Controller"));
            dView_M_RB_Unit = new DataView(dba.SEL_InstTable_ByParam("M_RbUnit", ""));
            dView_M_Outdoor = new DataView(dba.SEL_InstTable_ByParam("M_Outdoor", "OutDR_Model"));
            dView_M_Indoor = new DataView(dba.SEL_InstTable_ByParam("M_Indoor", "INDR_Model"));
        }

        #region layout lists
        /// <summary>One page per series of the project's outdoor units, each with the list of its systems (one empty page without units).</summary>
        public void initialize_tabControl_Layout(TabControl tabControl_Layout, ImageList imageListView, Dictionary<string, int> dictUnitImage)
        {
            tabControl_Layout.TabPages.Clear();
            dView_D_Outdoor.RowFilter = "";
            dView_D_Outdoor.Sort = "Series, Outdr_Index";
            List<string> series = new List<string>();
            for (int i = 0; i < dView_D_Outdoor.Count; i++)
            {
                string s = dView_D_Outdoor[i]["Series"].ToString();
                if (!series.Contains(s)) series.Add(s);
            }
            // A project without outdoor units still has its (empty) page, the page the drawing reads its layer from.
            if (series.Count == 0) series.Add("VRF");
            foreach (string s in series)
            {
                TabPage page = new TabPage(s);
                page.Tag = LayoutLayer;
                ListView lView = new ListView();
                lView.Dock = DockStyle.Fill;
                lView.View = View.Details;
                lView.HeaderStyle = ColumnHeaderStyle.None;
                // Column 0 is the key "series|outdoor index" the layout check reads (only its picture
                // shows), then the name, the model, the indoor units and "placed/total" (sub-item 4).
                foreach (int width in new int[] { 20, 90, 70, 25, 40 }) lView.Columns.Add("", width);
                lView.MultiSelect = false;
                lView.HideSelection = false;
                lView.SmallImageList = imageListView;
                dView_D_Outdoor.RowFilter = "Series=" + Utils.StringAdd(s);
                for (int i = 0; i < dView_D_Outdoor.Count; i++)
                {
                    object index = dView_D_Outdoor[i]["Outdr_Index"];
                    DataRowView model = ModelRow(dView_M_Outdoor, "OutDR_Model", dView_D_Outdoor[i]["Outdr_Model"]);
                    dView_D_Indoor.RowFilter = string.Format("Series={0} AND Outdr_Index={1}", Utils.StringAdd(s), index);
                    ListViewItem item = new ListViewItem(new string[] { s + "|" + index, dView_D_Outdoor[i]["Outdr_UName"].ToString(),
                        model == null ? "" : model["OutDR_Name_F"].ToString(), dView_D_Indoor.Count.ToString(), "" }, ImgRadioOFF);
                    item.Tag = string.Format("0|{0}|{1}", s, index);
                    SetPlacedCount(item);
                    lView.Items.Add(item);
                }
                dView_D_Indoor.RowFilter = "";
                page.Controls.Add(lView);
                tabControl_Layout.TabPages.Add(page);
            }
            dView_D_Outdoor.RowFilter = "";
        }

        /// <summary>The list view of the selected page of the layout tabs (null when there is none).</summary>
        public ListView get_Active_ListView(TabControl tabControl_Layout)
        {
            if (tabControl_Layout.SelectedIndex < 0 || tabControl_Layout.SelectedIndex >= tabControl_Layout.TabCount) return null;
            TabPage page = tabControl_Layout.SelectedTab;
            foreach (Control control in page.Controls)
            {
                if (control is ListView) return (ListView)control;
            }
            return null;
        }

        /// <summary>The selected node of the tree on the selected page of the wiring tabs (null when there is none).</summary>
        public TreeNode get_Active_TreeNode(TabControl tabControl_Wiring)
        {
            if (tabControl_Wiring.SelectedIndex < 0 || tabControl_Wiring.SelectedIndex >= tabControl_Wiring.TabCount) return null;
            TabPage page = tabControl_Wiring.SelectedTab;
            foreach (Control control in page.Controls)
            {
                if (control is TreeView) return ((TreeView)control).SelectedNode;
            }
            return null;
        }

        /// <summary>
        /// Marks the selected system of the list as the active one (RadioON) and fills the unit tree
        /// with its outdoor and indoor units; a unit already placed on a floor shows RadioNO.
        /// </summary>
        public void change_listView_Outdoor(ListView lvw, TreeView treeView_Unit, Dictionary<string, int> dictUnitImage)
        {
            treeView_Unit.BeginUpdate();
            treeView_Unit.Nodes.Clear();
            if (lvw == null)
            {
                treeView_Unit.EndUpdate();
                return;
            }
            ListViewItem selected = lvw.SelectedItems.Count > 0 ? lvw.SelectedItems[0] : null;
            if (selected == null)
            {
                foreach (ListViewItem item in lvw.Items)
                {
                    if (item.ImageIndex == ImgRadioON) selected = item;
                }
            }
            if (selected == null && lvw.Items.Count > 0) selected = lvw.Items[0];
            foreach (ListViewItem item in lvw.Items)
            {
                item.ImageIndex = item == selected ? ImgRadioON : ImgRadioOFF;
            }
            if (selected != null)
            {
                string[] tag = selected.Tag.ToString().Split('|');
                string series = tag[1];
                int outdoorIndex = Convert.ToInt32(tag[2]);

                dView_D_Outdoor.RowFilter = string.Format("Series={0} AND Outdr_Index={1}", Utils.StringAdd(series), outdoorIndex);
                if (dView_D_Outdoor.Count > 0)
                {
                    TreeNode outNode = new TreeNode(dView_D_Outdoor[0]["Outdr_UName"].ToString());
                    outNode.Tag = string.Format("0|{0}|{1}|{2}|{3}", series, outdoorIndex, (int)enum_Draw_Kind.Outdoor, outdoorIndex);
                    SetNodeImage(outNode, (int)enum_Draw_Kind.Outdoor, series, outdoorIndex, outdoorIndex,
                        ModelRow(dView_M_Outdoor, "OutDR_Model", dView_D_Outdoor[0]["Outdr_Model"]), dictUnitImage);

                    dView_D_Indoor.RowFilter = string.Format("Series={0} AND Outdr_Index={1}", Utils.StringAdd(series), outdoorIndex);
                    dView_D_Indoor.Sort = "INDR_Index";
                    for (int i = 0; i < dView_D_Indoor.Count; i++)
                    {
                        int indoorIndex = Convert.ToInt32(dView_D_Indoor[i]["INDR_Index"]);
                        TreeNode inNode = new TreeNode(dView_D_Indoor[i]["INDR_UName"].ToString());
                        inNode.Tag = string.Format("0|{0}|{1}|{2}|{3}", series, outdoorIndex, (int)enum_Draw_Kind.Indoor, indoorIndex);
                        SetNodeImage(inNode, (int)enum_Draw_Kind.Indoor, series, outdoorIndex, indoorIndex,
                            ModelRow(dView_M_Indoor, "INDR_Model", dView_D_Indoor[i]["INDR_Model"]), dictUnitImage);
                        outNode.Nodes.Add(inNode);
                    }
                    dView_D_Indoor.RowFilter = "";
                    treeView_Unit.Nodes.Add(outNode);
                    outNode.ExpandAll();
                }
                dView_D_Outdoor.RowFilter = "";
            }
            treeView_Unit.EndUpdate();
        }

        private void SetNodeImage(TreeNode node, int kind, string series, int outdoorIndex, int unitIndex, DataRowView model, Dictionary<string, int> dictUnitImage)
        {
            int image = ImgRadioOFF;
            string pict = model == null ? "" : model["Pict_FileName"].ToString();
            if (pict != "" && dictUnitImage.ContainsKey(pict)) image = dictUnitImage[pict];
            if (IsPlaced(kind, series, outdoorIndex, unitIndex)) image = ImgRadioNO;
            node.ImageIndex = image;
            node.SelectedImageIndex = image;
        }

        /// <summary>
        /// After the drawing changed: the unit tree of the active system again, and the wiring tabs
        /// (one page per layout page, a tree of its systems and their placed units).
        /// </summary>
        public void refreah_tabControl_Layout(TabControl tabControl_Layout, TreeView treeView_Unit, TabControl tabControl_Wiring, Dictionary<string, int> dictUnitImage)
        {
            change_listView_Outdoor(get_Active_ListView(tabControl_Layout), treeView_Unit, dictUnitImage);

            // The two tab controls show the same page; Mono deselects both while the wiring pages are made anew.
            int selectedWiring = tabControl_Layout.SelectedIndex;
            tabControl_Wiring.TabPages.Clear();
            foreach (TabPage layoutPage in tabControl_Layout.TabPages)
            {
                TabPage page = new TabPage(layoutPage.Text);
                page.Tag = layoutPage.Tag;
                TreeView tree = new TreeView();
                tree.Dock = DockStyle.Fill;
                tree.HideSelection = false;
                tree.ImageList = treeView_Unit.ImageList;
                foreach (Control control in layoutPage.Controls)
                {
                    if (!(control is ListView)) continue;
                    foreach (ListViewItem item in ((ListView)control).Items)
                    {
                        string[] tag = item.Tag.ToString().Split('|');
                        SetPlacedCount(item);
                        TreeNode sysNode = new TreeNode(item.SubItems[1].Text, ImgRadioOFF, ImgRadioON);
                        sysNode.Tag = item.Tag;
                        DataView placed = new DataView(Utils._dt_D_DrawItem);
                        placed.RowFilter = string.Format("Layer={0} AND Series={1} AND Outdoor_Index={2} AND Delete=0 AND (Kind={3} OR Kind={4})",
                            LayoutLayer, Utils.StringAdd(tag[1]), tag[2], (int)enum_Draw_Kind.Outdoor, (int)enum_Draw_Kind.Indoor);
                        placed.Sort = "Kind, ObjectID";
                        for (int i = 0; i < placed.Count; i++)
                        {
                            TreeNode unitNode = new TreeNode(placed[i]["sValue3"].ToString(), ImgRadioNO, ImgRadioNO);
                            unitNode.Tag = item.Tag;
                            sysNode.Nodes.Add(unitNode);
                        }
                        tree.Nodes.Add(sysNode);
                    }
                }
                page.Controls.Add(tree);
                tabControl_Wiring.TabPages.Add(page);
            }
            if (selectedWiring >= 0 && selectedWiring < tabControl_Wiring.TabCount) tabControl_Wiring.SelectedIndex = tabControl_Layout.SelectedIndex = selectedWiring;
        }
        #endregion

        #region power boards
        /// <summary>The power boards of the project (D_Powerboard), the one given (0 = none) selected, and its breakers.</summary>
        public void initialize_listView_Powerboard(ListView listView_Powerboard, ListView listView_Breaker, ImageList imageListView, int pi_ImageIndex, int pi_BoardIndex)
        {
            Utils._dt_D_Powerboard = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_Powerboard", "BoardIndex");
            Utils._dt_D_Powerbreaker = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_Powerbreaker", "BoardIndex, BreakerIndex");
            listView_Powerboard.SmallImageList = imageListView;
            listView_Breaker.SmallImageList = imageListView;
            listView_Powerboard.Items.Clear();
            if (Utils._dt_D_Powerboard != null)
            {
                foreach (DataRow row in Utils._dt_D_Powerboard.Rows)
                {
                    int board = Convert.ToInt32(row["BoardIndex"]);
                    ListViewItem item = new ListViewItem(RowName(row, "BoardName", "Board", board), pi_ImageIndex);
                    item.Tag = board;
                    listView_Powerboard.Items.Add(item);
                    if (board == pi_BoardIndex) item.Selected = true;
                }
            }
            refresh_listView_BoardBreaker(listView_Powerboard, listView_Breaker);
        }

        /// <summary>The breakers of the selected power board.</summary>
        public void refresh_listView_BoardBreaker(ListView listView_Powerboard, ListView listView_Breaker)
        {
            listView_Breaker.Items.Clear();
            int board = get_SelectedIndexFromListView(listView_Powerboard);
            if (board == 0 || Utils._dt_D_Powerbreaker == null) return;
            foreach (DataRow row in Utils._dt_D_Powerbreaker.Select("BoardIndex=" + board, "BreakerIndex"))
            {
                int breaker = Convert.ToInt32(row["BreakerIndex"]);
                ListViewItem item = new ListViewItem(RowName(row, "BreakerName", "Breaker", breaker), ImgRadioOFF);
                item.Tag = breaker;
                listView_Breaker.Items.Add(item);
            }
        }

        /// <summary>The number (Tag) of the selected item of a board or breaker list; 0 when none is selected.</summary>
        public int get_SelectedIndexFromListView(ListView listView)
        {
            if (listView.SelectedItems.Count == 0) return 0;
            return Convert.ToInt32(listView.SelectedItems[0].Tag);
        }

        private static string RowName(DataRow row, string column, string prefix, int index)
        {
            if (row.Table.Columns.Contains(column) && row[column].ToString() != "") return row[column].ToString();
            return prefix + " " + index;
        }

        /// <summary>
        /// True when the system's outdoor and indoor units are one package powered together (the
        /// ML and SN series), so a power line takes them all at once.
        /// </summary>
        public bool IsOutdoorIndoorPack(string ps_Series, int pi_OutdoorIndex)
        {
            return ps_Series == enm_Series.ML.ToString() || ps_Series == enm_Series.SN.ToString();
        }

        /// <summary>A unit may join the power line's units only when it is of the same series and system as they are.</summary>
        public bool CheckAddIndoor(DataRowView pdr_DrawItem)
        {
            foreach (DataRow row in Utils._dt_D_DrawItem_Work.Rows)
            {
                if (Convert.ToInt32(row["Kind"]) == KindPowerBoard) continue;
                if (row["Series"].ToString() != pdr_DrawItem["Series"].ToString()
                    || Convert.ToInt32(row["Outdoor_Index"]) != Convert.ToInt32(pdr_DrawItem["Outdoor_Index"])) return false;
            }
            return true;
        }
        #endregion

        #region controllers
        /// <summary>A column of the controller row whose ID is pi_ControllerIndex ("" when there is none).</summary>
        public string getControllerInfo(DataView dView, int pi_ControllerIndex, string ps_Column)
        {
            string key = dView.Table.Columns.Contains("CntrllrID") ? "CntrllrID" : "ControllerID";
            if (!dView.Table.Columns.Contains(key)) return "";
            DataRow[] rows = dView.Table.Select(key + "=" + pi_ControllerIndex);
            if (rows.Length == 0) return "";
            if (ps_Column == "ControllerName" && !dView.Table.Columns.Contains(ps_Column))
            {
                DataRow[] model = dView_M_Controller.Table.Select("CntrllrID=" + pi_ControllerIndex);
                return model.Length == 0 ? "" : model[0]["CtrName_F"].ToString();
            }
            return dView.Table.Columns.Contains(ps_Column) ? rows[0][ps_Column].ToString() : "";
        }
        #endregion

        #region placed units
        /// <summary>
        /// Places the unit of a tree node dropped at c (screen pixels) on the selected floor as a
        /// D_DrawItem row; a node that is no unit, or a unit already placed, is left out.
        /// </summary>
        public void TreeViewItem2DrawItem(Point c, TreeNode node, int pi_Width, Dictionary<string, Image> dictActualImage)
        {
            if (node.Tag == null) return;
            string[] tag = node.Tag.ToString().Split('|');
            if (tag.Length < 5) return;
            string series = tag[1];
            int outdoorIndex = Convert.ToInt32(tag[2]);
            int kind = Convert.ToInt32(tag[3]);
            int unitIndex = Convert.ToInt32(tag[4]);
            if (IsPlaced(kind, series, outdoorIndex, unitIndex)) return;

            DataRowView unit = null, model = null;
            string size = "";
            if (kind == (int)enum_Draw_Kind.Outdoor)
            {
                dView_D_Outdoor.RowFilter = string.Format("Series={0} AND Outdr_Index={1}", Utils.StringAdd(series), outdoorIndex);
                if (dView_D_Outdoor.Count > 0) unit = dView_D_Outdoor[0];
                if (unit != null) model = ModelRow(dView_M_Outdoor, "OutDR_Model", unit["Outdr_Model"]);
            }
            else
            {
                dView_D_Indoor.RowFilter = string.Format("Series={0} AND Outdr_Index={1} AND INDR_Index={2}", Utils.StringAdd(series), outdoorIndex, unitIndex);
                if (dView_D_Indoor.Count > 0) unit = dView_D_Indoor[0];
                if (unit != null) model = ModelRow(dView_M_Indoor, "INDR_Model", unit["INDR_Model"]);
            }
            if (unit == null) return;

            Common._DrawItem item = NewUnitItem(c, kind, unitIndex, pi_Width);
            item.Series = series;
            item.Outdoor_Index = outdoorIndex;
            // The layout check finds a placed indoor unit's D_Indoor row by its UnitInfo1.
            if (kind == (int)enum_Draw_Kind.Indoor) item.UnitInfo1 = unitIndex;
            item.sValue3 = node.Text;
            if (model != null)
            {
                item.sValue1 = model["Pict_FileName"].ToString();
                item.sValue2 = model[kind == (int)enum_Draw_Kind.Outdoor ? "OutDR_Name_F" : "INDR_Name_F"].ToString();
                if (model.DataView.Table.Columns.Contains("Dimention")) size = model["Dimention"].ToString();
            }
            int[] mm = ParseSize(size);
            item.iValue1 = mm[0];
            item.iValue2 = mm[1];
            DrawClass.Set_D_DrawItem(item, true);
            dView_D_Outdoor.RowFilter = "";
            dView_D_Indoor.RowFilter = "";
        }

        /// <summary>Places the controller or power board of a list item dropped at c on the selected floor.</summary>
        public void ListViewItem2DrawItem(Point c, ListViewItem listItem, int pi_Width)
        {
            bool isBoard = listItem.ListView != null && listItem.ListView.Name == "listView_Powerboard";
            string[] tag = listItem.Tag.ToString().Split('|');
            int objectID = Convert.ToInt32(isBoard ? tag[0] : tag.Length > 1 ? tag[1] : tag[0]);
            Common._DrawItem item = NewUnitItem(c, isBoard ? KindPowerBoard : (int)enum_Draw_Kind.Controller, objectID, pi_Width);
            item.Series = "";
            item.sValue1 = isBoard ? "PowerBoard" : "";
            item.sValue2 = "";
            item.sValue3 = listItem.Text;
            DrawClass.Set_D_DrawItem(item, true);
        }

        private Common._DrawItem NewUnitItem(Point c, int kind, int objectID, int pi_Width)
        {
            int floor = Common.Floor_SelectedIndex;
            Common._DrawItem item = new Common._DrawItem();
            item.Layer = LayoutLayer;
            item.FloorIndex = floor;
            item.RoomIndex = Common.Room_SelectedIndex;
            item.ItemIndex = Common.gi_ItemIndex[LayoutLayer, floor]++;
            item.Kind = kind;
            item.ObjectID = objectID;
            item.X_St = Convert.ToInt32(c.X / Common.gd_Zoom);
            item.Y_St = Convert.ToInt32(c.Y / Common.gd_Zoom);
            item.Width = pi_Width;
            item.Height = pi_Width;
            item.X_Ed = item.X_St + pi_Width;
            item.Y_Ed = item.Y_St + pi_Width;
            item.sValue1 = item.sValue2 = item.sValue3 = "";
            return item;
        }

        /// <summary>The placed unit under the mouse on the selected floor (null when there is none).</summary>
        public DataRowView ClickDrawUnit(object sender, MouseEventArgs e)
        {
            DataView dv = PlacedUnits();
            dv.Sort = "ItemIndex DESC";
            for (int i = 0; i < dv.Count; i++)
            {
                Rectangle rect = new Rectangle(
                    Convert.ToInt32(Convert.ToDouble(dv[i]["X_St"]) * Common.gd_Zoom),
                    Convert.ToInt32(Convert.ToDouble(dv[i]["Y_St"]) * Common.gd_Zoom),
                    Convert.ToInt32(Convert.ToDouble(dv[i]["Width"]) * Common.gd_Zoom),
                    Convert.ToInt32(Convert.ToDouble(dv[i]["Height"]) * Common.gd_Zoom));
                if (rect.Contains(e.X, e.Y)) return dv[i];
            }
            return null;
        }

        /// <summary>Moves the placed unit so that its top left corner is at p (screen pixels).</summary>
        public void UpdateDrawUnit(DataRowView pdr_DrawItem, Point p)
        {
            if (pdr_DrawItem == null) return;
            int x = Convert.ToInt32(p.X / Common.gd_Zoom);
            int y = Convert.ToInt32(p.Y / Common.gd_Zoom);
            pdr_DrawItem["X_Ed"] = x + Convert.ToDouble(pdr_DrawItem["Width"]);
            pdr_DrawItem["Y_Ed"] = y + Convert.ToDouble(pdr_DrawItem["Height"]);
            pdr_DrawItem["X_St"] = x;
            pdr_DrawItem["Y_St"] = y;
        }

        /// <summary>
        /// Keeps the placed units' end points (where pipes and wires join them) at the size they are
        /// shown in: measured size at the floor scale when actual is set and the floor has a scale,
        /// else their picture size.
        /// </summary>
        public void Update_OutdoorPipeWire(bool pb_Actual, Dictionary<string, Image> dictActualImage)
        {
            double scale = FloorScale();
            DataView dv = PlacedUnits();
            for (int i = 0; i < dv.Count; i++)
            {
                int x = Convert.ToInt32(dv[i]["X_St"]);
                int y = Convert.ToInt32(dv[i]["Y_St"]);
                int xEd = x + Convert.ToInt32(get_OutdoorWidthHeight(0, dv[i], scale, pb_Actual));
                int yEd = y + Convert.ToInt32(get_OutdoorWidthHeight(1, dv[i], scale, pb_Actual));
                if (Convert.ToInt32(dv[i]["X_Ed"]) != xEd) dv[i]["X_Ed"] = xEd;
                if (Convert.ToInt32(dv[i]["Y_Ed"]) != yEd) dv[i]["Y_Ed"] = yEd;
            }
        }

        /// <summary>
        /// Width (pi_WH 0) or height (1) of a placed unit in drawing units: its measured size at the
        /// floor scale (as reset_RectPoints_Actual sizes it) when pb_Actual and both are known, else
        /// its picture size.
        /// </summary>
        public double get_OutdoorWidthHeight(int pi_WH, DataRowView pdr_DrawItem, double pd_Scale, bool pb_Actual)
        {
            string mmColumn = pi_WH == 0 ? "iValue1" : "iValue2";
            double mm = pdr_DrawItem.DataView.Table.Columns.Contains(mmColumn) && pdr_DrawItem[mmColumn] != DBNull.Value ? Convert.ToDouble(pdr_DrawItem[mmColumn]) : 0;
            if (pb_Actual && pd_Scale != 0 && mm != 0) return mm * 0.5 / pd_Scale;
            return Convert.ToDouble(pdr_DrawItem[pi_WH == 0 ? "Width" : "Height"]);
        }

        /// <summary>
        /// Draws the placed units of the selected floor (pi_Mode 0 all, 1 only those of the active
        /// system): their picture (the actual-size picture when pb_Actual), a frame around the units
        /// of the active system, and the model name when pb_Model.
        /// </summary>
        public void drawDrawUnit(Graphics g, Dictionary<string, int> dictUnitImage, ImageList imageListDraw, double pd_Zoom, TabControl tabControl_Layout,
            int pi_Mode, bool pb_Model, bool pb_Actual, Dictionary<string, Image> dictActualImage)
        {
            string activeSeries = "";
            int activeOutdoor = -1;
            ListView lvw = get_Active_ListView(tabControl_Layout);
            if (lvw != null)
            {
                foreach (ListViewItem item in lvw.Items)
                {
                    if (item.ImageIndex != ImgRadioON) continue;
                    string[] tag = item.Tag.ToString().Split('|');
                    activeSeries = tag[1];
                    activeOutdoor = Convert.ToInt32(tag[2]);
                }
            }
            double scale = FloorScale();
            DataView dv = PlacedUnits();
            dv.Sort = "ItemIndex";
            using (Font font = new Font(FontFamily.GenericSansSerif, Math.Max(6f, (float)(8 * pd_Zoom))))
            using (Pen framePen = new Pen(Color.Red, 2))
            {
                for (int i = 0; i < dv.Count; i++)
                {
                    DataRowView row = dv[i];
                    bool active = row["Series"].ToString() == activeSeries && Convert.ToInt32(row["Outdoor_Index"]) == activeOutdoor;
                    if (pi_Mode == 1 && activeOutdoor != -1 && !active) continue;
                    Rectangle rect = new Rectangle(
                        Convert.ToInt32(Convert.ToDouble(row["X_St"]) * pd_Zoom),
                        Convert.ToInt32(Convert.ToDouble(row["Y_St"]) * pd_Zoom),
                        Math.Max(1, Convert.ToInt32(get_OutdoorWidthHeight(0, row, scale, pb_Actual) * pd_Zoom)),
                        Math.Max(1, Convert.ToInt32(get_OutdoorWidthHeight(1, row, scale, pb_Actual) * pd_Zoom)));
                    string pict = row["sValue1"].ToString();
                    Image actual = null;
                    if (pb_Actual)
                    {
                        string actualName = EditActualFileName(pict, SizeText(row));
                        if (actualName != "" && dictActualImage.ContainsKey(actualName)) actual = dictActualImage[actualName];
                    }
                    if (actual != null)
                        g.DrawImage(actual, rect);
                    else if (pict != "" && dictUnitImage.ContainsKey(pict) && dictUnitImage[pict] < imageListDraw.Images.Count)
                        g.DrawImage(imageListDraw.Images[dictUnitImage[pict]], rect);
                    else
                    {
                        g.FillRectangle(Brushes.White, rect);
                        g.DrawRectangle(Pens.Black, rect);
                    }
                    if (active) g.DrawRectangle(framePen, rect);
                    string text = pb_Model && row["sValue2"].ToString() != "" ? row["sValue2"].ToString() : row["sValue3"].ToString();
                    g.DrawString(text, font, Brushes.Black, rect.Left, rect.Bottom + 1);
                }
            }
        }

        /// <summary>
        /// The file name of a unit's actual-size picture: the picture's name with its measured size
        /// ("ODU.png", "950x1380x370" gives "ODU_950x1380x370.png"); "" when either is missing.
        /// </summary>
        public string EditActualFileName(string ps_Image, string ps_Size)
        {
            if (string.IsNullOrEmpty(ps_Image) || string.IsNullOrEmpty(ps_Size)) return string.Empty;
            MatchCollection numbers = Regex.Matches(ps_Size, @"\d+");
            if (numbers.Count == 0) return string.Empty;
            List<string> parts = new List<string>();
            foreach (Match m in numbers) parts.Add(m.Value);
            return Path.GetFileNameWithoutExtension(ps_Image) + "_" + string.Join("x", parts.ToArray()) + Path.GetExtension(ps_Image);
        }

        private static string SizeText(DataRowView row)
        {
            int w = Convert.ToInt32(row["iValue1"]);
            int d = Convert.ToInt32(row["iValue2"]);
            return w == 0 || d == 0 ? "" : w + "x" + d;
        }

        /// <summary>Width and depth (mm) of a dimension text "W x H x D" (its first and last numbers).</summary>
        private static int[] ParseSize(string ps_Size)
        {
            MatchCollection numbers = Regex.Matches(ps_Size ?? "", @"\d+");
            if (numbers.Count < 2) return new int[] { 0, 0 };
            return new int[] { Convert.ToInt32(numbers[0].Value), Convert.ToInt32(numbers[numbers.Count - 1].Value) };
        }

        private DataView PlacedUnits()
        {
            DataView dv = new DataView(Utils._dt_D_DrawItem);
            dv.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND Delete=0 AND (Kind={2} OR Kind={3} OR Kind={4} OR Kind={5})",
                LayoutLayer, Common.Floor_SelectedIndex, (int)enum_Draw_Kind.Outdoor, (int)enum_Draw_Kind.Indoor, (int)enum_Draw_Kind.Controller, KindPowerBoard);
            return dv;
        }

        private bool IsPlaced(int kind, string series, int outdoorIndex, int unitIndex)
        {
            if (Utils._dt_D_DrawItem == null) return false;
            return Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND Kind={1} AND Series={2} AND Outdoor_Index={3} AND ObjectID={4} AND Delete=0",
                LayoutLayer, kind, Utils.StringAdd(series), outdoorIndex, unitIndex)).Length > 0;
        }

        /// <summary>Sub-item 4 of a system's list item: its outdoor and indoor units placed on the floors / all of them.</summary>
        private static void SetPlacedCount(ListViewItem item)
        {
            string[] tag = item.Tag.ToString().Split('|');
            int placed = Utils._dt_D_DrawItem == null ? 0 : Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND Series={1} AND Outdoor_Index={2} AND Delete=0 AND (Kind={3} OR Kind={4})",
                LayoutLayer, Utils.StringAdd(tag[1]), tag[2], (int)enum_Draw_Kind.Outdoor, (int)enum_Draw_Kind.Indoor)).Length;
            item.SubItems[4].Text = placed + "/" + (1 + Convert.ToInt32(item.SubItems[3].Text));
        }

        private static DataRowView ModelRow(DataView dView_Model, string column, object model)
        {
            dView_Model.RowFilter = column + "=" + Convert.ToInt64(model == DBNull.Value ? 0 : model);
            return dView_Model.Count > 0 ? dView_Model[0] : null;
        }

        private static double FloorScale()
        {
            if (Utils._dt_D_FloorDraw == null) return 0;
            DataRow[] rows = Utils._dt_D_FloorDraw.Select("FloorIndex=" + Common.Floor_SelectedIndex);
            if (rows.Length == 0 || rows[0]["Floor_Scale"] == DBNull.Value) return 0;
            return Convert.ToDouble(rows[0]["Floor_Scale"]);
        }
        #endregion
    }
}
