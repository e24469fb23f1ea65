/*
 * Builds the shared image lists and the name-to-index map used by the unit tree and list views,
 * wires the layout-panel controls to their handlers, and runs the mouse state machine that places,
 * moves, resizes and rotates drawn objects. initializeLayout must run first: it fills
 * imageListView, imageListDraw and dictUnitImage in step, so that one dictionary index picks the
 * same picture in either list. It then hooks the events and checks the disposition radio button,
 * which runs the process handler if that changes the button's state. Selection handlers for the
 * layout tabs, outdoor lists and tree write the current series and outdoor index into Common and
 * call RedrawAll. toolbox_MouseDown and toolbox_MouseMove share _iStat, _iMove, _resizeP,
 * _rectPoints and _rotateCent with the DrawClass helpers, and drawFinish writes the finished
 * rectangle back to Common in unzoomed coordinates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Inst_Draw.Module;
using Inst_Draw.Properties;
using ClsSTC_GLB = Inst_Draw.Module.ClsSTC_GLB;
using MultiSelectTreeview = Inst_Const.CustomTool.MultiSelectTreeview;

namespace Inst_Draw
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Rebuilds every image source from scratch, so calling it again starts from empty lists
        /// and dictionaries instead of appending duplicates. The index stored for a name in
        /// dictUnitImage is the position of its picture in imageListView and imageListDraw. That
        /// holds only because each add below goes to both lists and to the dictionary together,
        /// except for the last five, which go to imageListDraw alone.
        /// </summary>
        private void initializeLayout()
        {
            // Each row holds a query key, a second query parameter and the image subfolder under
            // the district folder. Rows 0 to 3 have a non-empty second column and are the only
            // ones that also load actual-size images below.
            string[,] strObj = new string[6, 3] {
                    {"M_Outdoor","OutDR_Model","outdoor"},
                    {"M_Outdoor_Mlt","OutDR_Model","outdoor"},
                    {"M_Indoor","INDR_Model","indoor_big"},
                    {"M_Indoor_Mlt","INDR_Model","indoor_big"},
                    {"M_RbUnit","","indoor_big"},
                    {"M_Controller","","Controller"},
            };
            // Fixed pictures loaded after the database-driven ones; the first column is the
            // subfolder and the second is both the file name and the dictionary key.
            string[,] strFileName = new string[4, 2] {
                    {"indoor_big","DX_Indoor1.png"},
                    {"indoor_big","DX_Indoor2.png"},
                    {"indoor_big","DX_OAU1.png"},
                    {"indoor_big","DX_OAU2.png"},
            };

            imageListView.Images.Clear();
            imageListDraw.Images.Clear();
            dictUnitImage.Clear();
            dictActualImage.Clear();

            int iMaxImage = 0;
            // The first four entries take the literal indices 0 to 3, which match their positions
            // because the lists were just cleared. treeView_Unit_BeforeSelect depends on "RadioNO"
            // staying at index 3.
            imageListView.Images.Add(Resources.toolbox_Select);
            imageListDraw.Images.Add(Resources.toolbox_Select);
            dictUnitImage.Add("NoImage", 0);

            imageListView.Images.Add(Resources.RadioButtonOFF);
            imageListDraw.Images.Add(Resources.RadioButtonOFF);
            dictUnitImage.Add("RadioOFF", 1);

            imageListView.Images.Add(Resources.RadioButtonON);
            imageListDraw.Images.Add(Resources.RadioButtonON);
            dictUnitImage.Add("RadioON", 2);

            imageListView.Images.Add(Resources.RadioButtonNO);
            imageListDraw.Images.Add(Resources.RadioButtonNO);
            dictUnitImage.Add("RadioNO", 3);

            // From here on, indices come from the running count. Traced: the count is 4 here, so
            // Indr_Err gets 4, Outdr_Err 5, No_Ctrl 6, EEV_ico 7, EEV_sep 8, Future 9 and
            // PowerBoard 10.
            iMaxImage = dictUnitImage.Count;
            imageListView.Images.Add(Resources.Indr_Err);
            imageListDraw.Images.Add(Resources.Indr_Err);
            dictUnitImage.Add("Indr_Err", iMaxImage++);

            imageListView.Images.Add(Resources.Outdr_Err);
            imageListDraw.Images.Add(Resources.Outdr_Err);
            dictUnitImage.Add("Outdr_Err", iMaxImage++);

            // No_Ctrl reuses the same resource as the "NoImage" entry, but it gets its own slot
            // and index.
            imageListView.Images.Add(Resources.toolbox_Select);
            imageListDraw.Images.Add(Resources.toolbox_Select);
            dictUnitImage.Add("No_Ctrl", iMaxImage++);

            imageListView.Images.Add(Resources.EEV_ico);
            imageListDraw.Images.Add(Resources.EEV_ico);
            dictUnitImage.Add("EEV_ico", iMaxImage++);

            imageListView.Images.Add(Resources.toolbox_SeparationTube2);
            imageListDraw.Images.Add(Resources.toolbox_SeparationTube2);
            dictUnitImage.Add("EEV_sep", iMaxImage++);

            imageListView.Images.Add(Resources.Ftu_Mark);
            imageListDraw.Images.Add(Resources.Ftu_Mark);
            dictUnitImage.Add("Future", iMaxImage++);

            imageListView.Images.Add(Resources.toolbox_Breaker);
            imageListDraw.Images.Add(Resources.toolbox_Breaker);
            dictUnitImage.Add("PowerBoard", iMaxImage++);

            // Brings iMaxImage back in line with the dictionary before the database images are
            // numbered; with the entries above it is 11.
            iMaxImage = dictUnitImage.Count;
            // The district code becomes a path segment, so each district reads its pictures from
            // its own folder under the image root.
            string sDistrict = new CommonModule().get_currentDistrictCD();

            for (int i = 0; i < strObj.GetLength(0); i++)
            {
                // Each pass queries the install table with the row's first two columns. The
                // returned rows supply Pict_FileName for the icon and Dimention for the
                // actual-size file name.
                DataView dView = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam(strObj[i, 0], strObj[i, 1]));

                string strImagePath_Unit = Path.Combine(Utils.getImageFolderPath(), sDistrict, strObj[i, 2]);
                for (int I = 0; I < dView.Count; I++)
                {
                    string strResImage = dView[I]["Pict_FileName"].ToString();
                    // Rows without a picture name add nothing, neither an icon nor an actual-size
                    // image.
                    if (strResImage == string.Empty) continue;

                    string strImgPath = string.Empty;
                    // Several models can share one picture file, so a name already in the
                    // dictionary is not loaded again and keeps its first index.
                    if (!dictUnitImage.ContainsKey(strResImage))
                    {
                        strImgPath = Path.Combine(strImagePath_Unit, strResImage);
                        // A missing file adds neither an image nor a key, so later lookups of that
                        // name in dictUnitImage will not find it.
                        if (File.Exists(strImgPath))
                        {
                            // Image.FromFile is called once per list, so each list holds its own
                            // Image object loaded from the same file.
                            imageListView.Images.Add(Image.FromFile(strImgPath));
                            imageListDraw.Images.Add(Image.FromFile(strImgPath));
                            dictUnitImage.Add(strResImage, iMaxImage++);
                        }
                    }

                    // Only the first four strObj rows (the ones with a model column) also get an
                    // actual-size image. The RbUnit and Controller rows are skipped here.
                    if (i <= 3)
                    {
                        string strSize = dView[I]["Dimention"].ToString();
                        // _DrawU builds the actual-size file name from the picture name and the
                        // row's dimension text. An empty result means there is no actual-size
                        // image for this row.
                        string strFileNameActual = _DrawU.EditActualFileName(strResImage, strSize);
                        if (strFileNameActual != string.Empty)
                        {
                            // Actual-size images are keyed by their built file name, not by the
                            // icon name, so models that share an icon but differ in dimension can
                            // each get their own entry.
                            if (!dictActualImage.ContainsKey(strFileNameActual))
                            {
                                strImgPath = Path.Combine(strImagePath_Unit, strFileNameActual);
                                if (File.Exists(strImgPath))
                                {
                                    Image img = DrawClass.CreateImage(strImgPath);
                                    dictActualImage.Add(strFileNameActual, img);
                                }
                            }
                        }
                    }
                }
            }
            // Recounted because files that were missing or duplicated did not advance iMaxImage in
            // step with every row.
            iMaxImage = dictUnitImage.Count;

            for (int i = 0; i < strFileName.GetLength(0); i++)
            {
                string strImagePath_UnitType = Path.Combine(Utils.getImageFolderPath(), sDistrict, strFileName[i, 0]);
                string strUnitType = strFileName[i, 1];
                // The second column serves as the file name here and, below, as the dictionary
                // key.
                string strImgPath = Path.Combine(strImagePath_UnitType, strUnitType);
                if (File.Exists(strImgPath))
                {
                    imageListView.Images.Add(Image.FromFile(strImgPath));
                    imageListDraw.Images.Add(Image.FromFile(strImgPath));
                    dictUnitImage.Add(strUnitType, iMaxImage++);
                }
            }

            // These five images go into imageListDraw only. Their index is the dictionary count
            // before the add, which equals imageListDraw's count because every earlier entry was
            // added to both lists. They are out of range for imageListView and must not be used as
            // tree or list icons.
            imageListDraw.Images.Add(Resources.img_RB_Unit_S);
            dictUnitImage.Add("RB_Unit1", dictUnitImage.Count);

            imageListDraw.Images.Add(Resources.img_RB_Unit_M);
            dictUnitImage.Add("RB_Unit4", dictUnitImage.Count);

            imageListDraw.Images.Add(Resources.img_DXK_EEV);
            dictUnitImage.Add("DXK_EEV", dictUnitImage.Count);

            imageListDraw.Images.Add(Resources.img_DXK_Separation);
            dictUnitImage.Add("DXK_Separation", dictUnitImage.Count);

            imageListDraw.Images.Add(Resources.img_DXK_Control);
            dictUnitImage.Add("DXK_Control", dictUnitImage.Count);

            // Called after dictUnitImage is complete, because the tab control setup receives the
            // dictionary to assign icons.
            initialize_tabControl_VRF();

            // The tree is bound to imageListView, so a node's ImageIndex refers to the indices in
            // dictUnitImage; this is what BeforeSelect checks against index 3.
            treeView_Unit.ImageList = imageListView;

            // The power board list is given the "PowerBoard" icon index (10 in the trace above)
            // together with the breaker list.
            _DrawU.initialize_listView_Powerboard(listView_Powerboard, listView_Breaker, imageListView, dictUnitImage["PowerBoard"], 0);
            listView_Powerboard.ItemDrag += new ItemDragEventHandler((object sender, ItemDragEventArgs e) =>
            {
                listView_Powerboard_ItemDrag(sender, e);
            });

            listView_Powerboard.SelectedIndexChanged += new EventHandler((object sender, EventArgs e) =>
            {
                listView_Powerboard_SelectedIndexChanged(sender, e);
            });

            listView_Breaker.SelectedIndexChanged += new EventHandler((object sender, EventArgs e) =>
            {
                listView_Breaker_SelectedIndexChanged(sender, e);
            });

            // Copy followed by Clear leaves a work table with the same columns as _dt_D_DrawItem
            // but no rows. listView_Breaker_SelectedIndexChanged fills it later.
            Utils._dt_D_DrawItem_Work = Utils._dt_D_DrawItem.Copy();
            Utils._dt_D_DrawItem_Work.Clear();

            //???????????? 배관설계 이벤트
            radioButton_Disposition.CheckedChanged += new EventHandler((object sender, EventArgs e) =>
            {
                radioButton_Process_CheckedChanged(sender, e);
            });
            radioButton_Piping.CheckedChanged += new EventHandler((object sender, EventArgs e) =>
            {
                radioButton_Process_CheckedChanged(sender, e);
            });
            radioButton_W_Trans.CheckedChanged += new EventHandler((object sender, EventArgs e) =>
            {
                radioButton_Process_CheckedChanged(sender, e);
            });
            radioButton_W_Power.CheckedChanged += new EventHandler((object sender, EventArgs e) =>
            {
                radioButton_Process_CheckedChanged(sender, e);
            });

            //treeview
            treeView_Unit.Layout += new LayoutEventHandler((object sender, LayoutEventArgs e) =>
            {
                treeView_Unit_Layout(sender, e);
            });
            treeView_Unit.ItemDrag += new ItemDragEventHandler((object sender, ItemDragEventArgs e) =>
            {
                treeView_UnitDrag(sender, e);
            });
            treeView_Unit.AfterSelect += new TreeViewEventHandler((object sender, TreeViewEventArgs e) =>
            {
                treeView_Unit_AfterSelect(sender, e);
            });
            // BeforeSelect can cancel a selection. See treeView_Unit_BeforeSelect for the
            // image-index rule it applies.
            treeView_Unit.BeforeSelect += new TreeViewCancelEventHandler((object sender, TreeViewCancelEventArgs e) =>
            {
                treeView_Unit_BeforeSelect(sender, e);
            });

            //listview
            listView_Controller.Layout += new LayoutEventHandler((object sender, LayoutEventArgs e) =>
            {
                listView_Outdoor_Layout(sender, e);
            });
            listView_Controller.ItemDrag += new ItemDragEventHandler((object sender, ItemDragEventArgs e) =>
            {
                listView_Controller_ItemDrag(sender, e);
            });

            // Set last, after every handler is attached. If this changes the button's state,
            // radioButton_Process_CheckedChanged runs and fills the left panel, the tree and the
            // toolbar for the first time.
            radioButton_Disposition.Checked = true;
            panel_Left3.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// _DrawU first builds the layout tabs with icons from dictUnitImage. Then each ListView
        /// placed directly on a tab page is wired to the shared outdoor handlers. A ListView nested
        /// deeper inside a page is not found by this loop.
        /// </summary>
        void initialize_tabControl_VRF()
        {
            //-------------------------------------------- Common VRF
            _DrawU.initialize_tabControl_Layout(tabControl_Layout, imageListView, dictUnitImage);

            //-------------------------------------------- Event
            for (int I = 0; I < tabControl_Layout.TabCount; I++)
            {
                foreach (Control control in tabControl_Layout.TabPages[I].Controls)
                {
                    if (control is ListView)
                    {
                        ListView lView = (ListView)control;
                        lView.Layout += new LayoutEventHandler((object sender, LayoutEventArgs e) =>
                        {
                            listView_Outdoor_Layout(sender, e);
                        });
                        //리스트뷰 선택 이벤트
                        lView.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler((object sender, ListViewItemSelectionChangedEventArgs e) =>
                        {
                            listView_Outdoor_ItemSelectionChanged(sender, e);
                        });
                        lView.SelectedIndexChanged += new EventHandler((object sender, EventArgs e) =>
                        {
                            listView_Outdoor_SelectedIndexChanged(sender, e);
                        });

                    }
                }
            }
            // Selecting tab 0 makes the first tab the starting state after the pages are rebuilt.
            tabControl_Layout.SelectedIndex = 0;
        }

        #region "이벤트 처리"
        /// <summary>
        /// Switching radio buttons raises CheckedChanged on both the button being cleared and the
        /// one being checked. The cleared one only pumps messages and returns, so the reset and
        /// redraw below run once per switch.
        /// </summary>
        private void radioButton_Process_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = (RadioButton)sender;
            if (radioButton.Checked == false)
            {
                Application.DoEvents();
                return;
            }

            // Cancels any pending category button and resets the drawing and move state before the
            // panel changes. This way no half-finished operation carries over into the new mode.
            cancel_tabControl_Category_Button();

            Reset_DrawMode();
            ResetMove_Object(); //배관설계 모드에서 설계작업 게시야되는 문제 방지

            setLeftPanel(3);   //?????????????????? 배관설계 2 - 왼쪽 패널

            //Data
            ListView lvw = _DrawU.get_Active_ListView(tabControl_Layout);
            // Fills treeView_Unit from whichever outdoor list is on the active layout tab, using
            // dictUnitImage for node icons.
            _DrawU.change_listView_Outdoor(lvw, treeView_Unit, dictUnitImage);

            //Toolbar 배관설계
            refresh_ToolStrip_ToolBox(3);

            RedrawAll(false);
        }

        private void listView_Outdoor_Layout(object sender, LayoutEventArgs e)
        {
            // With the Win32 meaning of these arguments (SB_HORZ, FALSE), this hides the list's
            // horizontal scroll bar on every layout pass, which a layout can otherwise make
            // visible again.
            ShowScrollBar(((ListView)sender).Handle, 0, 0);
        }

        private void treeView_Unit_Layout(object sender, LayoutEventArgs e)
        {
        }

        private void tabControl_Layout_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A SelectedIndex of -1 means no tab is selected, so there is no list to read.
            if (tabControl_Layout.SelectedIndex < 0) return;

            //Data
            ListView lvw = _DrawU.get_Active_ListView(tabControl_Layout);
            _DrawU.change_listView_Outdoor(lvw, treeView_Unit, dictUnitImage);

            // Stores the selected series and outdoor index straight into Common's global fields,
            // which RedrawAll and other drawing code then use.
            GetSelectOutdoor(out Common.gs_Series, out Common.gi_OutdoorIndex);
            RedrawAll(false);

            //?????????? 배관설계 2 - 1
            if (f_Piping.Visible || f_Wiring.Visible) //설비배치 화면이 아닌 배관이나 배선설계 화면
                button_Layout_DS.PerformClick();

            int idxTarget = tabControl_Layout.SelectedIndex;
            // Mirrors the index onto the wiring tabs, and tabControl_Wiring_SelectedIndexChanged
            // mirrors it back. The range check keeps an index that is too large from being
            // assigned to the other control.
            if (idxTarget < tabControl_Wiring.TabCount)     //tabControl_Layout과 tabControl_Wiring의 갯수는 같음
                tabControl_Wiring.SelectedIndex = idxTarget;
        }

        private void tabControl_Wiring_SelectedIndexChanged(object sender, EventArgs e)
        {
            int idxTarget = tabControl_Wiring.SelectedIndex;
            if (idxTarget < tabControl_Layout.TabCount)     //tabControl_Layout과 tabControl_Wiring의 갯수는 같음
                tabControl_Layout.SelectedIndex = idxTarget;
        }

        private void listView_Outdoor_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Works like the tab-change handler but reads the list that raised the event, not the
        /// active tab's list.
        /// </summary>
        private void listView_Outdoor_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView lvw = (ListView)sender;

            //Data
            _DrawU.change_listView_Outdoor(lvw, treeView_Unit, dictUnitImage);

            GetSelectOutdoor(out Common.gs_Series, out Common.gi_OutdoorIndex);
            RedrawAll(false);

            //?????????? 배관설계 2 - 2
            if (f_Piping.Visible || f_Wiring.Visible) //본체배치 화면이 아닌 배관이나 배선설계 화면
                button_Layout_DS.PerformClick();
        }

        /// <summary>
        /// Drag starts only when tree nodes are selected and Common.RBtn_SelectedIndex is 0. The
        /// drag data is a List&lt;TreeNode&gt; of every selected node, copied so that later
        /// selection changes do not alter it.
        /// </summary>
        private void treeView_UnitDrag(object sender, ItemDragEventArgs e)
        {
            MultiSelectTreeview mstView = (MultiSelectTreeview)sender;
            if (mstView.SelectedNodes.Count == 0) return;

            if (Common.RBtn_SelectedIndex != 0) return;
            List<TreeNode> dragItems = new List<TreeNode>(mstView.SelectedNodes.Count);
            foreach (TreeNode node in mstView.SelectedNodes)
            {
                dragItems.Add(node);
            }
            DoDragDrop(dragItems, DragDropEffects.Copy);
        }

        /// <summary>
        /// Only top-level nodes (Level 0) go into the drag data. If none are selected at that
        /// level, a drag still starts with an empty list and the None effect instead of Copy.
        /// </summary>
        private void treeView_CtrlDrag(object sender, ItemDragEventArgs e)
        {
            MultiSelectTreeview mstView = (MultiSelectTreeview)sender;
            if (mstView.SelectedNodes.Count == 0) return;

            List<TreeNode> dragItems = new List<TreeNode>(mstView.SelectedNodes.Count);
            int iCnt = 0;
            foreach (TreeNode node in mstView.SelectedNodes)
            {
                if (node.Level > 0) continue;
                dragItems.Add(node);
                iCnt++;
            }
            if (iCnt == 0)
            {
                DoDragDrop(dragItems, DragDropEffects.None);
            }
            else
            {
                DoDragDrop(dragItems, DragDropEffects.Copy);
            }
        }

        private void treeView_Unit_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // When Common.RBtn_SelectedIndex is 1, selecting a node does not trigger a redraw.
            if (Common.RBtn_SelectedIndex == 1) return;
            RedrawAll(false);
        }

        public void treeView_Unit_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Index 3 is the "RadioNO" image assigned in initializeLayout, so nodes shown with
            // that icon cannot be selected.
            if (e.Node.ImageIndex == 3)
                e.Cancel = true;
        }

        /// <summary>
        /// The drag data is a List&lt;ListViewItem&gt; of all selected controller items, with no
        /// mode check, unlike the power board drag below.
        /// </summary>
        private void listView_Controller_ItemDrag(object sender, ItemDragEventArgs e)
        {
            ListView listView = (ListView)sender;
            if (listView.SelectedItems.Count == 0) return;

            List<ListViewItem> dragItems = new List<ListViewItem>(listView.SelectedItems.Count);
            foreach (ListViewItem node in listView.SelectedItems)
            {
                dragItems.Add(node);
            }
            DoDragDrop(dragItems, DragDropEffects.Copy);
        }

        private void listView_Powerboard_ItemDrag(object sender, ItemDragEventArgs e)
        {
            ListView listView = (ListView)sender;
            if (listView.SelectedItems.Count == 0) return;

            // Power boards can be dragged only while Common.gi_DrawMode is 20; in other modes the
            // drag is ignored.
            if (Common.gi_DrawMode != 20) return;

            List<ListViewItem> dragItems = new List<ListViewItem>(listView.SelectedItems.Count);
            foreach (ListViewItem node in listView.SelectedItems)
            {
                dragItems.Add(node);
            }
            DoDragDrop(dragItems, DragDropEffects.Copy);
        }

        private void listView_Powerboard_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting a board makes _DrawU refresh the breaker list for that board.
            _DrawU.refresh_listView_BoardBreaker(listView_Powerboard, listView_Breaker);
        }

        /// <summary>
        /// Active only when Common.gi_DrawMode is 21. The flow: check the board has been placed,
        /// collect the drawn items on the chosen breaker's power lines plus the board's own row on
        /// the current floor into the work table, open the power line form, then lock the layout
        /// controls until that work is done.
        /// </summary>
        private void listView_Breaker_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Common.gi_DrawMode != 21) return;

            int iBoardIdx = _DrawU.get_SelectedIndexFromListView(listView_Powerboard);
            int iBreakerIdx = _DrawU.get_SelectedIndexFromListView(listView_Breaker);

            // A value of 0 from either list index stops the method before any table is touched.
            if (iBoardIdx == 0 || iBreakerIdx == 0) return;

            //D_DrawItem
            DataView dView_D_DrawItem = new DataView(Utils._dt_D_DrawItem);
            // The first check looks across all floors for any undeleted layer 3, kind 66 row whose
            // ObjectID is this board. If there is none, the user is warned and nothing is changed.
            dView_D_DrawItem.RowFilter = string.Format("Layer={0} AND Kind={1} AND ObjectID={2} AND Delete=0",
                3, 66, iBoardIdx);
            if (dView_D_DrawItem.Count == 0)
            {
                MessageBox.Show("Please dispose power board.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The work table is emptied first so it holds only the items for this board and
            // breaker selection.
            Utils._dt_D_DrawItem_Work.Clear();
            //D_Powerline
            DataView dView_D_Powerline = new DataView(Utils._dt_D_Powerline);
            dView_D_Powerline.RowFilter = string.Format("BoardIndex={0} AND BreakerIndex={1}", iBoardIdx, iBreakerIdx);
            for (int I = 0; I < dView_D_Powerline.Count; I++)
            {
                // The same view is filtered again for each power line row to find the drawn item
                // with that line's Layer, FloorIndex, ItemIndex and Kind. Lines without an
                // undeleted match are skipped.
                dView_D_DrawItem.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Kind={3} AND Delete=0"
                    , Convert.ToInt32(dView_D_Powerline[I]["Layer"]), Convert.ToInt32(dView_D_Powerline[I]["FloorIndex"])
                    , Convert.ToInt32(dView_D_Powerline[I]["ItemIndex"]), Convert.ToInt32(dView_D_Powerline[I]["Kind"]));
                if (dView_D_DrawItem.Count == 0) continue;

                DataRow addRow = Utils._dt_D_DrawItem_Work.NewRow();
                // Copying ItemArray into a new row adds a copy of the values to the work table;
                // the source row stays in _dt_D_DrawItem.
                addRow.ItemArray = dView_D_DrawItem[0].Row.ItemArray;
                Utils._dt_D_DrawItem_Work.Rows.Add(addRow);
            }
            // This time the board row is restricted to Common.Floor_SelectedIndex, so it is added
            // only if the board is placed on the floor currently shown.
            dView_D_DrawItem.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND ObjectID={3} AND Delete=0"
                , 3, Common.Floor_SelectedIndex, 66, iBoardIdx);
            if (dView_D_DrawItem.Count > 0)
            {
                DataRow addRow = Utils._dt_D_DrawItem_Work.NewRow();
                addRow.ItemArray = dView_D_DrawItem[0].Row.ItemArray;
                Utils._dt_D_DrawItem_Work.Rows.Add(addRow);
            }

            f_Powerline.StartPosition = FormStartPosition.CenterScreen;
            f_Powerline.Set_View = 0;
            f_Powerline.RefreshDataGrid(iBoardIdx, iBreakerIdx);
            f_Powerline.Show();

            // At this point dView_D_DrawItem still carries the board filter; set_Breaker_ML_SN
            // changes that filter before using the view.
            set_Breaker_ML_SN(Utils._dt_D_DrawItem_Work, dView_D_DrawItem);

            // Disables the category and layout tabs and both lists, so another board, breaker or
            // tab cannot be chosen while the power line form is open.
            tabControl_Category.Enabled = false;
            tabControl_Layout.Enabled = false;
            listView_Powerboard.Enabled = false;
            listView_Breaker.Enabled = false;
            pictureBox1.Invalidate();
        }

        /// <summary>
        /// Continues only when the work table has no layer 3 rows other than kind 66, meaning the
        /// breaker has no connected items besides the board. It then checks
        /// _DrawU.IsOutdoorIndoorPack for the current series and outdoor index. Finally it finds a
        /// layer 3 item of kind 20 or 30 for that series and outdoor index and passes the first
        /// match to Ins_Del_Powerline.
        /// </summary>
        private void set_Breaker_ML_SN(DataTable dTbl_D_DrawItem_Work, DataView dView_D_DrawItem)
        {
            DataView dView_D_DrawItem_Work = new DataView(dTbl_D_DrawItem_Work);
            dView_D_DrawItem_Work.RowFilter = string.Format("Layer={0} AND Kind<>{1} AND Delete=0", 3, 66);
            if (dView_D_DrawItem_Work.Count > 0) return;

            if (_DrawU.IsOutdoorIndoorPack(Common.gs_Series, Common.gi_OutdoorIndex) == false) return;

            // Series is wrapped with Utils.StringAdd before it goes into the filter, while the
            // numeric columns are inserted as they are.
            dView_D_DrawItem.RowFilter = string.Format("Layer={0} AND (Kind={1} OR Kind={2}) AND Series={3} AND Outdoor_Index={4} AND Delete=0"
                , 3, 20, 30, Utils.StringAdd(Common.gs_Series), Common.gi_OutdoorIndex);

            if (dView_D_DrawItem.Count == 0) return;

            Ins_Del_Powerline(dView_D_DrawItem[0]);
        }
        #endregion

        //####################################################################################### Mouse Event
        private void toolbox_MouseDown(object sender, MouseEventArgs e)
        {
            // _iStat is the drag state shared with toolbox_MouseMove. A press in state 0 starts a
            // new shape at the click point, state 2 starts an edit of the current one, and state 3
            // completes the drawing.
            switch (_iStat)
            {
                case 0:
                    // All four corners are set to the click point, giving a zero-size rectangle
                    // that the resize path in toolbox_MouseMove then stretches. setXY2RectPoints
                    // still uses the _iMove value that was in effect before the assignment below.
                    setXY2RectPoints(e.X, e.Y, 0);
                    setXY2RectPoints(e.X, e.Y, 1);
                    setXY2RectPoints(e.X, e.Y, 2);
                    setXY2RectPoints(e.X, e.Y, 3);
                    _iStat = 1;
                    _iMove = 2;
                    break;
                case 2:
                    // _iMove 1, 2 and 3 (move, resize, rotate in toolbox_MouseMove) return to
                    // dragging state 1. _iMove 4 moves to state 3 and re-enters this method, so
                    // the same click runs the state 3 branch and finishes the drawing at once.
                    if (_iMove == 1 || _iMove == 2 || _iMove == 3)
                        _iStat = 1;
                    if (_iMove == 4)
                    {
                        _iStat = 3;
                        toolbox_MouseDown(sender, e);
                    }
                    break;
                case 3:
                    drawFinish(sender, e);
                    // Kind 100 is a temporary draw kind. After it finishes, the mode and kind that
                    // were active before it are restored.
                    if (Common.gi_DrawKind == 100)
                    {
                        Common.gi_DrawMode = Common.gi_Pre_DrawMode;
                        Common.gi_DrawKind = Common.gi_Pre_DrawKind;
                    }
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// _iMove 2 and 4 update the corner through the resize helper; every other value uses the
        /// sub helper. Both receive the same arguments and the shared rectangle arrays.
        /// </summary>
        private void setXY2RectPoints(int iX, int iY, int iIndex)
        {
            if (_iMove == 2 || _iMove == 4)
                DrawClass.setXY2RectPointsResize(iX, iY, iIndex, 0, _rectPoints, _rectResize, _rotateCent);
            else
                DrawClass.setXY2RectPointsSub(iX, iY, iIndex, 0, _rectPoints, _rectResize, _rotateCent);
        }

        /// <summary>
        /// Converts the rectangle from screen pixels to unzoomed drawing coordinates by dividing by
        /// Common.gd_Zoom. For example, a corner at (300, 150) with zoom 1.5 is stored as (200,
        /// 100). When _resizeP is neither 2 nor 8, the existing start and end values in Common are
        /// left as they were.
        /// </summary>
        private void drawFinish(object sender, MouseEventArgs e)
        {
            //###### Edit Location Value ######
            int iLayerIdx = Common.gi_LayerIdx;
            if (_resizeP == 2)
            {
                //0 1
                //2 3
                Common.gi_X_St[iLayerIdx] = Convert.ToInt32(_rectPoints[0].X / Common.gd_Zoom);
                Common.gi_Y_St[iLayerIdx] = Convert.ToInt32(_rectPoints[0].Y / Common.gd_Zoom);
                Common.gi_X_Ed[iLayerIdx] = Convert.ToInt32(_rectPoints[3].X / Common.gd_Zoom);
                Common.gi_Y_Ed[iLayerIdx] = Convert.ToInt32(_rectPoints[3].Y / Common.gd_Zoom);
            }
            // Min and Max put the start at the top-left and the end at the bottom-right whichever
            // way the user dragged. Dragging from (400, 300) back to (100, 50) at zoom 1 stores
            // start (100, 50) and end (400, 300).
            if (_resizeP == 8)
            {
                Common.gi_X_St[iLayerIdx] = Convert.ToInt32(Math.Min(_rectPoints[0].X, _rectPoints[3].X) / Common.gd_Zoom);
                Common.gi_Y_St[iLayerIdx] = Convert.ToInt32(Math.Min(_rectPoints[0].Y, _rectPoints[3].Y) / Common.gd_Zoom);
                Common.gi_X_Ed[iLayerIdx] = Convert.ToInt32(Math.Max(_rectPoints[0].X, _rectPoints[3].X) / Common.gd_Zoom);
                Common.gi_Y_Ed[iLayerIdx] = Convert.ToInt32(Math.Max(_rectPoints[0].Y, _rectPoints[3].Y) / Common.gd_Zoom);
            }
            Common.gi_X[iLayerIdx] = Common.gi_X_Ed[iLayerIdx];
            Common.gi_Y[iLayerIdx] = Common.gi_Y_Ed[iLayerIdx];

            //Text
            if (_iStat == 1 && _iMove == 1)
                Common.gb_TextBox_Status = 2;   //1 -> 2 시작 지점에서 끝지점으로 자리 바뀜. 텍스트가 거꾸로 쓰이는 문제 방지

            //Set_D_DrawItem()
            Common._DrawItem item;
            // DrawClass turns the layer's current state into the item that was drawn. Clearing the
            // target index afterwards means the next drag does not edit that item.
            DrawClass.pictureBox_MouseDown_End(iLayerIdx, Common._g_GraphicLayer, e.X, e.Y, out item);
            Common.gi_TargetIdx[Common.gi_LayerIdx] = -1;

            Common.gb_TextBox_Status = 0;

            //배관류 그리기시 팩스 그리기방지 : Delete=3. 한번 그리기하면 계속 그리는 문제 해결
            if (item.Kind == 100)
            {
                // Kind 100 items are stored with Delete set to 3 and are passed to Set_D_DrawItem
                // with index -1.
                item.Delete = 3;
                DrawClass.Set_D_DrawItem(item, true, -1); //DB저장 아님
            }

            ZoomControlChange(true);

            RedrawAll(false);

            //Clear
            Common.gi_X_St[iLayerIdx] = -1;
            initializeDrawInfo();

            onoff_UndoRedo_rap(iLayerIdx, true);
        }

        private void toolbox_MouseMove(object sender, MouseEventArgs e)
        {
            // Drawing mode 1 uses the full state machine. Modes 18 and 17 below handle only
            // resize, or only move and cursor, respectively.
            if (Common.gi_DrawMode == 1)
            {
                // Kinds 71 to 73 go from state 3 back to 0 on any move, so they keep following the
                // pointer, unlike other kinds that wait for the finishing click.
                if (Common.gi_DrawKind >= 71 &&
                    Common.gi_DrawKind <= 73 &&
                    _iStat == 3)
                    _iStat = 0; //Erase 만 따로 작업(가변상태)

                // In idle state 0 the status bar shows the raw pixel position. For kind 50,
                // connection points are also drawn under the pointer.
                if (_iStat == 0)
                {
                    ss_Posi.Visible = true;
                    ss_Posi.Text = string.Format("X:{0} / Y:{1}", e.X, e.Y);

                    if (Common.gi_DrawKind == 50)
                    {
                        ObjectDrawConnectPoints(e);
                    }
                }
                else
                    ss_Posi.Visible = false;

                if (_iStat == 1)
                {
                    if (_iMove == 1)
                    {
                        // Frame mode 0 moves by raw screen pixels. Any other frame mode divides by
                        // the zoom first, so at zoom 2 a pointer at (400, 200) moves to (200,
                        // 100). Either way the move is applied only while no alignment is active
                        // (gi_Alignment is -1).
                        if (Common.gi_FrameMode == 0)
                        {
                            if (Common.gi_Alignment == -1)
                            {
                                setMove2XY(e.X, e.Y);
                            }
                        }
                        else
                        {
                            if (Common.gi_Alignment == -1)
                            {
                                setMove2XY((int)(e.X / Common.gd_Zoom), (int)(e.Y / Common.gd_Zoom));
                            }
                        }
                        this.Cursor = Cursors.SizeAll;
                    }

                    if (_iMove == 2)
                    {
                        // Kinds 5 and 6 resize in unzoomed coordinates. All other kinds resize in
                        // raw screen pixels after the rectangle is rebuilt from the stored item.
                        if (Common.gi_DrawKind == 6 || Common.gi_DrawKind == 5)
                        {
                            setResize2XY((int)(e.X / Common.gd_Zoom), (int)(e.Y / Common.gd_Zoom));
                        }
                        else
                        {
                            Common._DrawItem item = new Common._DrawItem();
                            // With no target (index -1) the freshly constructed item is used as
                            // is, and a Kind of 0 skips the rebuild below.
                            if (Common.gi_TargetIdx[Common.gi_LayerIdx] != -1)
                                DrawClass.get_DrawItemRec(Common.gi_LayerIdx, Common.Floor_SelectedIndex, Common.Room_SelectedIndex, Common.gi_TargetIdx[Common.gi_LayerIdx], out item, 0);
                            if (item.Kind != 0)
                            {
                                double dbZoom = Common.gd_Zoom;
                                // Kind 9 leaves _rectPoints as they are. Other kinds rebuild all
                                // four corners from the stored item scaled by the zoom: X_St 100,
                                // Y_St 50, X_Ed 300, Y_Ed 150 at zoom 2 give (200,100), (600,100),
                                // (200,300) and (600,300).
                                if (item.Kind == 9)
                                    dbZoom = 1;
                                else
                                {
                                    Point rtTmp = new Point();
                                    rtTmp.X = (int)(item.X_St * dbZoom);
                                    rtTmp.Y = (int)(item.Y_St * dbZoom);
                                    _rectPoints[0] = rtTmp;
                                    rtTmp.X = (int)(item.X_Ed * dbZoom);
                                    // Corner 1 keeps the Y set for corner 0, because only X is
                                    // reassigned before it is stored.
                                    _rectPoints[1] = rtTmp;
                                    rtTmp.X = (int)(item.X_St * dbZoom);
                                    rtTmp.Y = (int)(item.Y_Ed * dbZoom);
                                    _rectPoints[2] = rtTmp;
                                    rtTmp.X = (int)(item.X_Ed * dbZoom);
                                    rtTmp.Y = (int)(item.Y_Ed * dbZoom);
                                    _rectPoints[3] = rtTmp;
                                }
                            }
                            setResize2XY(e.X, e.Y);
                        }
                        this.Cursor = Cursors.Cross;

                        // The rotation center is the midpoint of opposite corners 0 and 3; for the
                        // example above that is (400, 200).
                        _rotateCent.X = (_rectPoints[0].X + _rectPoints[3].X) / 2;
                        _rotateCent.Y = (_rectPoints[0].Y + _rectPoints[3].Y) / 2;

                        if (Common.gi_DrawKind == 95 || Common.gi_DrawKind == 20)
                        {
                            if (Common.gi_TargetIdx[Common.gi_LayerIdx] != -1)
                            {
                                int iSelectedIdx = Common.gi_TargetIdx[Common.gi_LayerIdx];
                                Common._DrawItem itemUI;
                                DrawClass.get_DrawItemRec(Common.gi_LayerIdx, Common.Floor_SelectedIndex, Common.Room_SelectedIndex,
                                    iSelectedIdx, out itemUI, 0);

                                // For kind 20 items, and kind 95 items with image type 2, the
                                // image scale is the smaller of the width and height ratios, so
                                // the picture fits inside the rectangle. A 400 by 200 pixel
                                // rectangle at zoom 2 over a 100 by 50 item gives min(2, 2) = 2.
                                if (itemUI.Kind == 20 || (itemUI.Kind == 95 && itemUI._ImageInfo.ImageType == 2))
                                {
                                    float fWidth = Math.Abs(_rectPoints[3].X - _rectPoints[0].X);
                                    float fHeight = Math.Abs(_rectPoints[3].Y - _rectPoints[0].Y);
                                    Common.gf_ImageZoom = Math.Min(fWidth / (float)Common.gd_Zoom / itemUI.Width, fHeight / (float)Common.gd_Zoom / itemUI.Height);
                                }
                            }
                        }
                    }

                    if (_iMove == 3)
                    {
                        setRotate2Angle(e.X, e.Y);
                        this.Cursor = Cursors.Cross;
                    }

                    // Every corner is passed through setXY2RectPoints again after the move, resize
                    // or rotate, so the shared corner arrays are brought up to date before
                    // painting.
                    for (int I = 0; I < 4; I++)
                        setXY2RectPoints(_rectPoints[I].X, _rectPoints[I].Y, I);

                    // Holding Shift during a drag applies the fixed-form shape constraint before
                    // the repaint.
                    if ((ModifierKeys & Keys.Shift) == Keys.Shift)
                        draw_FixedFormObject();

                    ((Control)sender).Invalidate();
                }

                // State 2 means the pointer is over a selected object. The cursor is chosen from
                // the grip under the pointer, and _resizeP 0 (no grip) clears the drag info.
                if (_iStat == 2)
                {
                    setModeCursor(e, e.X, e.Y);
                    if (_resizeP == 0)
                        initializeDrawInfo();

                    // A pending multi-select flag is consumed on this move and reset to -1.
                    if (Common.gi_MultSelect != -1)
                    {
                        Common.gi_MultSelect = -1;
                        return;
                    }
                }
            }
            else if (Common.gi_DrawMode == 18)
            {
                // In mode 18 only the resize drag is handled, in raw screen pixels; move and
                // rotate have no effect here.
                if (_iStat == 1)
                {
                    if (_iMove == 2)
                    {
                        setResize2XY(e.X, e.Y);
                        this.Cursor = Cursors.Cross;
                    }
                    ((Control)sender).Invalidate();
                }
            }
            else if (Common.gi_DrawMode == 17)
            {
                // Mode 17 uses the unit-specific cursor check while hovering and moves in raw
                // pixels while dragging, with no zoom division.
                if (_iStat == 2)
                {
                    setModeCursorUnit(e, e.X, e.Y);
                }

                if (_iStat == 1)
                {
                    setMove2XY(e.X, e.Y);
                    ((Control)sender).Invalidate();
                }
            }

        }

    }
}
