/*
 * Shows indoor units as a one-column, icon-decorated list inside a user control, fills it from a
 * DataTable, takes tree nodes dropped in from a TreeView and lets list items be dragged back out.
 * Each item is a ListViewItemEx whose Tag string starts with a check-flag character, followed by
 * an image index into the sixty-icon list built in init_ImageList. A drop stores the new item in
 * g_dropItem, raises AfterItemDrop and then calls NotConectIndoor_ColorChange. That method greys
 * out items that cannot connect and sets the CnctNode values that listView_ItemDrag reads to
 * decide which dragged-out items leave the list. ParentOutdrForm must be 1 for any of this
 * colouring to happen, and ExceptIndoor must be set before DataSourse is assigned.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using NewVRF;
using NewVRF.Modure;
using STC_GLB = NewVRF.ClsSTC_GLB.STC_GLB;

namespace NewVRF.CustomTool
{
    public partial class Evviren_ListView : UserControl
    {
        /// <summary>
        /// Sixty icons in six blocks of ten, one block per unit kind, where the offset inside a
        /// block is the status (0 Normal up to 4 Discon, 5 and above reserved); every image index
        /// stored in an item Tag points into this list.
        /// </summary>
        private ImageList g_ImgList      = new ImageList();                 // Item Image
        /// <summary>
        /// Checked by listView_DragOver; set only through DropAvailable, which also switches
        /// listView.AllowDrop so both stay in step.
        /// </summary>
        private bool      g_dropabl      = true;                            // DnD Enable Flag
        /// <summary>
        /// INDR_Index of the single row that disp_IndoorDataTable leaves out of the list; the
        /// setter only stores it, so it must be set before DataSourse is assigned.
        /// </summary>
        private int       g_exceptIndoor = 0;

        private bool      g_MultiSelect  = false;
        /// <summary>
        /// Replaced by each accepted drop before AfterItemDrop is raised, so that event's handlers
        /// can read the dropped* properties for the new item.
        /// </summary>
        private ListViewItemEx g_dropItem = new ListViewItemEx();
        /// <summary>
        /// When false, selection changes raise no AfterItemeSelectd at all.
        /// </summary>
        private bool      g_ItemSelectEvent = false;
        /// <summary>
        /// Only the value 1 is tested; it turns on connectability colouring in disp_IndoorDataTable
        /// and NotConectIndoor_ColorChange.
        /// </summary>
        private int       g_parentForm   = 0;

        /// <summary>
        /// Each of these three events is invoked directly by its handler, so a subscriber must be
        /// attached before drops, item selection events or checkboxes are turned on.
        /// </summary>
        public event AfterItemDropEventHandler AfterItemDrop;
        public event AfterItemSelectHandler AfterItemeSelectd;
        public event ItemCheckedEventHandler ListViewItemChecked;

        /// <summary>
        /// class constructor
        /// </summary>
        public Evviren_ListView()
        {
            // InitializeComponent has to run first because init_ImageList reads listView's width
            // and adds its column.
            InitializeComponent();
            init_ImageList();
            //
            listView.AllowDrop    = false;
            // The list starts with drops refused and single selection; DropAvailable and
            // MultiSelect are the switches that change this.
            listView.MultiSelect  = false;
        }

        /// <summary>
        /// initialize ListView Object
        /// </summary>
        private void init_ImageList()
        {
            // Supplies the icon for each unit kind and status; icons are added in a fixed order
            // because the Add position becomes the image index.
            NewVRF.Modure.ImageClass imageClass = new NewVRF.Modure.ImageClass();

            /////////////////////////////////////////////////
            // Outdoor ICON
            // 0     +     0:Normal
            // 0     +     1:Manual
            // 0     +     2:Error
            // 0     +     3:Alarm
            // 0     +     4:Discon
            // 0     +     5:Multi Discharge
            g_ImgList.Images.Add(imageClass.get_OutdrIcon(enm_ImageIcon.Normal));      // idx  0
            g_ImgList.Images.Add(imageClass.get_OutdrIcon(enm_ImageIcon.Manual));      // idx  1
            g_ImgList.Images.Add(imageClass.get_OutdrIcon(enm_ImageIcon.Error));       // idx  2
            g_ImgList.Images.Add(imageClass.get_OutdrIcon(enm_ImageIcon.Alarm));       // idx  3
            g_ImgList.Images.Add(imageClass.get_OutdrIcon(enm_ImageIcon.Discon));      // idx  4
            g_ImgList.Images.Add(imageClass.get_OutdrIcon(enm_ImageIcon.Parcial));     // idx  5
            g_ImgList.Images.Add(imageClass.get_OutdrIcon(enm_ImageIcon.Normal)); ;    // idx  6     Reserved
            g_ImgList.Images.Add(imageClass.get_OutdrIcon(enm_ImageIcon.Normal));      // idx  7     Reserved
            g_ImgList.Images.Add(imageClass.get_OutdrIcon(enm_ImageIcon.Normal));      // idx  8     Reserved
            g_ImgList.Images.Add(imageClass.get_OutdrIcon(enm_ImageIcon.Normal));      // idx  9     Reserved

            // INDOOR ICON
            // 10    +     0:Normal
            // 10    +     1:Manual
            // 10    +     2:Error
            // 10    +     3:Alarm
            // 10    +     4:Discon
            g_ImgList.Images.Add(imageClass.get_IndrIcon(enm_ImageIcon.Normal));       // idx 10
            g_ImgList.Images.Add(imageClass.get_IndrIcon(enm_ImageIcon.Manual));       // idx 11
            g_ImgList.Images.Add(imageClass.get_IndrIcon(enm_ImageIcon.Error));        // idx 12
            g_ImgList.Images.Add(imageClass.get_IndrIcon(enm_ImageIcon.Alarm));        // idx 13
            g_ImgList.Images.Add(imageClass.get_IndrIcon(enm_ImageIcon.Discon));       // idx 14
            g_ImgList.Images.Add(imageClass.get_IndrIcon(enm_ImageIcon.Normal));       // idx 15     Reserved
            g_ImgList.Images.Add(imageClass.get_IndrIcon(enm_ImageIcon.Normal));       // idx 16     Reserved
            g_ImgList.Images.Add(imageClass.get_IndrIcon(enm_ImageIcon.Normal));       // idx 17     Reserved
            g_ImgList.Images.Add(imageClass.get_IndrIcon(enm_ImageIcon.Normal));       // idx 18     Reserved
            g_ImgList.Images.Add(imageClass.get_IndrIcon(enm_ImageIcon.Normal));       // idx 19     Reserved

            // OAU ICON
            // 20    +     0:Normal
            // 20    +     1:Manual
            // 20    +     2:Error
            // 20    +     3:Alarm
            // 20    +     4:Discon
            g_ImgList.Images.Add(imageClass.get_OAUIcon(enm_ImageIcon.Normal));        // idx 20
            g_ImgList.Images.Add(imageClass.get_OAUIcon(enm_ImageIcon.Manual));        // idx 21
            g_ImgList.Images.Add(imageClass.get_OAUIcon(enm_ImageIcon.Error));         // idx 22
            g_ImgList.Images.Add(imageClass.get_OAUIcon(enm_ImageIcon.Alarm));         // idx 23
            g_ImgList.Images.Add(imageClass.get_OAUIcon(enm_ImageIcon.Discon));        // idx 24
            g_ImgList.Images.Add(imageClass.get_OAUIcon(enm_ImageIcon.Normal));        // idx 25     Reserved
            g_ImgList.Images.Add(imageClass.get_OAUIcon(enm_ImageIcon.Normal));        // idx 26     Reserved
            g_ImgList.Images.Add(imageClass.get_OAUIcon(enm_ImageIcon.Normal));        // idx 27     Reserved
            g_ImgList.Images.Add(imageClass.get_OAUIcon(enm_ImageIcon.Normal));        // idx 28     Reserved
            g_ImgList.Images.Add(imageClass.get_OAUIcon(enm_ImageIcon.Normal));        // idx 29     Reserved

            // DX KIT ICON
            // 30    +     0:Normal
            // 30    +     1:Manual
            // 30    +     2:Error
            // 30    +     3:Alarm
            // 30    +     4:Discon
            g_ImgList.Images.Add(imageClass.get_DXKIcon(enm_ImageIcon.Normal));        // idx 30
            g_ImgList.Images.Add(imageClass.get_DXKIcon(enm_ImageIcon.Manual));        // idx 31
            g_ImgList.Images.Add(imageClass.get_DXKIcon(enm_ImageIcon.Error));         // idx 32
            g_ImgList.Images.Add(imageClass.get_DXKIcon(enm_ImageIcon.Alarm));         // idx 33
            g_ImgList.Images.Add(imageClass.get_DXKIcon(enm_ImageIcon.Discon));        // idx 34
            g_ImgList.Images.Add(imageClass.get_DXKIcon(enm_ImageIcon.Normal));        // idx 35     Reserved
            g_ImgList.Images.Add(imageClass.get_DXKIcon(enm_ImageIcon.Normal));        // idx 36     Reserved
            g_ImgList.Images.Add(imageClass.get_DXKIcon(enm_ImageIcon.Normal));        // idx 37     Reserved
            g_ImgList.Images.Add(imageClass.get_DXKIcon(enm_ImageIcon.Normal));        // idx 38     Reserved
            g_ImgList.Images.Add(imageClass.get_DXKIcon(enm_ImageIcon.Normal));        // idx 39     Reserved

            // DX KIT OAU ICON
            // 40    +     0:Normal
            // 40    +     1:Manual
            // 40    +     2:Error
            // 40    +     3:Alarm
            // 40    +     4:Discon
            g_ImgList.Images.Add(imageClass.get_DXKOAUIcon(enm_ImageIcon.Normal));     // idx 40
            g_ImgList.Images.Add(imageClass.get_DXKOAUIcon(enm_ImageIcon.Manual));     // idx 41
            g_ImgList.Images.Add(imageClass.get_DXKOAUIcon(enm_ImageIcon.Error));      // idx 42
            g_ImgList.Images.Add(imageClass.get_DXKOAUIcon(enm_ImageIcon.Alarm));      // idx 43
            g_ImgList.Images.Add(imageClass.get_DXKOAUIcon(enm_ImageIcon.Discon));     // idx 44
            g_ImgList.Images.Add(imageClass.get_DXKOAUIcon(enm_ImageIcon.Normal));     // idx 45     Reserved
            g_ImgList.Images.Add(imageClass.get_DXKOAUIcon(enm_ImageIcon.Normal));     // idx 46     Reserved
            g_ImgList.Images.Add(imageClass.get_DXKOAUIcon(enm_ImageIcon.Normal));     // idx 47     Reserved
            g_ImgList.Images.Add(imageClass.get_DXKOAUIcon(enm_ImageIcon.Normal));     // idx 48     Reserved
            g_ImgList.Images.Add(imageClass.get_DXKOAUIcon(enm_ImageIcon.Normal));     // idx 49     Reserved

            // Future INDOOR ICON
            // 50    +     0:Normal
            // 50    +     1:Manual
            // 50    +     2:Error
            // 50    +     3:Alarm
            // 50    +     4:Discon
            g_ImgList.Images.Add(imageClass.get_FtrIndrIcon(enm_ImageIcon.Normal));    // idx 50
            g_ImgList.Images.Add(imageClass.get_FtrIndrIcon(enm_ImageIcon.Manual));    // idx 51
            g_ImgList.Images.Add(imageClass.get_FtrIndrIcon(enm_ImageIcon.Error));     // idx 52
            g_ImgList.Images.Add(imageClass.get_FtrIndrIcon(enm_ImageIcon.Alarm));     // idx 53
            g_ImgList.Images.Add(imageClass.get_FtrIndrIcon(enm_ImageIcon.Discon));    // idx 54
            g_ImgList.Images.Add(imageClass.get_FtrIndrIcon(enm_ImageIcon.Normal));    // idx 55     Reserved
            g_ImgList.Images.Add(imageClass.get_FtrIndrIcon(enm_ImageIcon.Normal));    // idx 56     Reserved
            g_ImgList.Images.Add(imageClass.get_FtrIndrIcon(enm_ImageIcon.Normal));    // idx 57     Reserved
            g_ImgList.Images.Add(imageClass.get_FtrIndrIcon(enm_ImageIcon.Normal));    // idx 58     Reserved
            g_ImgList.Images.Add(imageClass.get_FtrIndrIcon(enm_ImageIcon.Normal));    // idx 59     Reserved

            //
            listView.SmallImageList    = g_ImgList;
            // Details view with one column and a hidden header (set below) makes the list a single
            // text column with small icons.
            listView.View              = View.Details;
            listView.Items.Clear();
            // Clearing first leaves the new column at index 0, which Evviren_ListView_Resize
            // relies on when it resizes Columns[0].
            listView.Columns.Clear();
            //
            ColumnHeader columnHead    = new ColumnHeader();
            columnHead.Text            = "室内機";
            // This is a first width only. Evviren_ListView_Resize later matches the column to the
            // list width.
            columnHead.Width           = listView.Width - 2;
            columnHead.TextAlign       = HorizontalAlignment.Left;
            listView.Columns.Add(columnHead);
            listView.HeaderStyle       = ColumnHeaderStyle.None;

            // DragOver and DragDrop fire only while listView.AllowDrop is true, so these handlers
            // stay idle until DropAvailable is set.
            listView.ItemDrag         += new ItemDragEventHandler(listView_ItemDrag);
            listView.DragOver         += new DragEventHandler(listView_DragOver);
            listView.DragDrop         += new DragEventHandler(listView_DragDrop);
            listView.ItemChecked      += new ItemCheckedEventHandler(listView_ItemChecked);

        }

        /// <summary>
        /// Write-only; setting false also makes listView_DragOver refuse any drag that still
        /// reaches the list.
        /// </summary>
        public bool DropAvailable
        {
            set {
                    g_dropabl             = value;
                    listView.AllowDrop    = g_dropabl;
                }
        }

        public bool MultiSelect
        {
            get { return g_MultiSelect;  }
            set { 
                  g_MultiSelect = value; 
                  listView.MultiSelect = g_MultiSelect;
                }
        }

        /// <summary>
        /// Live count of the items in the inner list.
        /// </summary>
        public int Item_Count { get { return listView.Items.Count; } }

        /// <summary>
        /// For a dropped item this is the tree node's Tag copied in listView_DragDrop.
        /// </summary>
        public string droppedItemTag
        {
            get {
                if (g_dropItem == null)
                {
                    return "";
                }
                else {
                    return g_dropItem.Tag.ToString();
                }
            }
        }

        /// <summary>
        /// The NodeKey of the dropped tree node, which listView_DragDrop also uses as the first
        /// part of its indoor-row lookup.
        /// </summary>
        public string droppedItemKey
        {
            get {
                if (g_dropItem == null) {
                    return "";
                }
                else
                {
                    return g_dropItem.ItemKey;
                }
            }
        }

        public object droppedItemValue
        {
            get {
                if (g_dropItem == null)
                {
                    return null;
                }
                else
                {
                    return g_dropItem.ItemValue;
                }
            }
        }

        /// <summary>
        /// The dropped item's position in the list as a string; right after a drop it is the last
        /// index, since the drop appends the item.
        /// </summary>
        public string droppedItemIndex
        {
            get {
                if (g_dropItem == null) {
                    return "-1";
                }
                else
                {
                    return g_dropItem.Index.ToString();
                }
            }
        }

        /// <summary>
        /// Rewrites the first character of the first selected item's Tag to the item's current
        /// check state before returning it; e.g. Tag "013" on a checked item becomes "113". The Tag
        /// must be non-null and at least one character long. Returns null when nothing is selected,
        /// and only the first selection even under MultiSelect.
        /// </summary>
        public ListViewItemEx selectedItemData
        {
            get {
                if (listView.SelectedItems.Count > 0)
                {
                    string sTag = "0";
                    if (listView.SelectedItems[0].Checked)
                    {
                        sTag = "1";
                    }
                    listView.SelectedItems[0].Tag = sTag + listView.SelectedItems[0].Tag.ToString().Substring(1, listView.SelectedItems[0].Tag.ToString().Length - 1);
                    return (ListViewItemEx)listView.SelectedItems[0];
                }
                else {
                    return null;
                }
            }
        }

        /// <summary>
        /// Builds a new list on each call; the cast assumes every item is a ListViewItemEx, which
        /// holds for items added by AddItem, disp_IndoorDataTable and drops.
        /// </summary>
        public List<ListViewItemEx> CheckedListViewItems
        {
            get
            {
                List<ListViewItemEx> items = new List<ListViewItemEx>();
                foreach (ListViewItem item in listView.CheckedItems)
                {
                    items.Add((ListViewItemEx)item);
                }
                return items;
            }
        }

        /// <summary>
        /// A snapshot: later adds or removals are not reflected in the returned list, though its
        /// elements are the same item objects the control shows.
        /// </summary>
        public List<ListViewItemEx> Items
        {
            get
            {
                List<ListViewItemEx> items = new List<ListViewItemEx>();
                foreach (ListViewItem item in listView.Items)
                {
                    items.Add((ListViewItemEx)item);
                }
                return items;
            }
        }

        /// <summary>
        /// Write-only; negative or out-of-range indices are ignored. It selects, focuses and
        /// scrolls to the item and gives the list focus, which can raise SelectedIndexChanged and
        /// so AfterItemeSelectd. Failures are only written to the console.
        /// </summary>
        public int selectItem
        {
            set {
                  if (value < 0)
                  {
                    return;
                  }
                  if (listView.Items.Count > 0 && listView.Items.Count > value)
                  {
                      try {
                           if (!listView.Items[value].Selected)
                           {
                               listView.Items[value].Selected = true;
                           }
                           listView.Items[value].Focused = true;
                           listView.Items[value].EnsureVisible();
                           listView.Focus();
                      }
                      catch (Exception ex){
                           Console.WriteLine("selectItem Error:{0}", ex.Message);
                      }
                  }
                }
        }

        /// <summary>
        /// Turning checkboxes on also lets listView_ItemChecked forward check changes to
        /// ListViewItemChecked.
        /// </summary>
        public bool AddcheckBox
        {
            get { return listView.CheckBoxes; }
            set { listView.CheckBoxes = value; }
        }

        /// <summary>
        /// Assigning a table rebuilds the whole list through disp_IndoorDataTable; reading always
        /// gives null.
        /// </summary>
        public System.Data.DataTable DataSourse
        {
            get { return null; }
            set { disp_IndoorDataTable(value); }
        }

        public int ExceptIndoor
        {
            get { return g_exceptIndoor; }
            set 
            { 
              g_exceptIndoor = value;
            }
        }

        /// <summary>
        /// Assigning true empties the list; assigning false does nothing.
        /// </summary>
        public bool ItemClear
        {
            set 
            {
              if (value)
              {
                listView.Items.Clear();
              }
            }
        }

        public bool ItemSelectEvent
        {
            get { return g_ItemSelectEvent; }
            set { g_ItemSelectEvent = value; }
        }

        /// <summary>
        /// Write-only; 1 turns on connectability colouring.
        /// </summary>
        public int ParentOutdrForm
        {
            set { g_parentForm = value; }
        }

        /// <summary>
        /// listview item change
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="lvItem"></param>
        public void ModifyListviewItem(int idx, ListViewItemEx lvItem)
        {
          // Copies text and Tag from lvItem onto the existing item at idx, and derives both image
          // indexes from the Tag.
          if (listView.Items.Count > idx)
          {
            int imgIdx     = 0;

            // Tag layout is a flag character followed by the image index; only the one or two
            // characters after the flag are read. E.g. "013" gives image 13, "05" gives 5, and
            // "0123" gives 12.
            if (lvItem.Tag.ToString().Length > 0)
            {
                if (lvItem.Tag.ToString().Length < 3)
                {
                    imgIdx = STC_GLB.Cnvrt_int(0, lvItem.Tag.ToString().Substring(1, 1));
                }
                else {
                    imgIdx = STC_GLB.Cnvrt_int(0, lvItem.Tag.ToString().Substring(1, 2));
                }
            }
            listView.Items[idx].Text            = lvItem.Text;
            listView.Items[idx].Tag             = lvItem.Tag;
            listView.Items[idx].ImageIndex      = imgIdx;
            // imgIdx is reused here for the leading flag character, which becomes the state image
            // index.
            imgIdx                              = STC_GLB.Cnvrt_int(0, lvItem.Tag.ToString().Substring(0, 1));
            listView.Items[idx].StateImageIndex = imgIdx;

            // Forces a redraw so the new text and icons show at once.
            listView.Refresh();
          }
        }

        /// <summary>
        /// indoor DataTable Display
        /// </summary>
        /// <param name="pdt"></param>
        private void disp_IndoorDataTable(System.Data.DataTable pdt)
        {
            // A null table leaves the current items untouched; any other table replaces them all.
            if (pdt == null)
            {
                return;
            }
            NewVRF.Modure.CommonModule cmdModule = new NewVRF.Modure.CommonModule();

            listView.Items.Clear();
            // Only indoor rows with no outdoor link are listed; a row whose Outdr_Index is any
            // other value never appears.
            DataRow[] dr = pdt.Select("Outdr_Index = 0 or Outdr_Index Is Null"); // 連携なしのINDOORを取得する
            foreach (DataRow dr1 in dr)
            {
                // Convert.ToInt32 throws if INDR_Index does not hold an integer, which aborts the
                // rest of the load.
                if (g_exceptIndoor != Convert.ToInt32(dr1["INDR_Index"].ToString()))
                {
                    ListViewItemEx lvItem = new ListViewItemEx();
                    string sIModelDsc = "";
                    int iMdl          = STC_GLB.Cnvrt_int(0, dr1["INDR_Model"].ToString());
                    int iTyp          = STC_GLB.Cnvrt_int(0, dr1["INDR_Type"].ToString());

                    // The raw model and type are stored before iMdl is overwritten below, so
                    // NotConectIndoor_ColorChange later tests the original values.
                    lvItem.INDR_Model  = iMdl;
                    lvItem.INDR_Type   = iTyp;

                    // Picks the description source: model 0 uses the type description for the
                    // row's series, a DX kit type uses the controller model name, and any other
                    // model uses its model description for the brand in the first preferences row.
                    if (iMdl == 0)
                    {
                        iMdl = iTyp;
                        sIModelDsc = STC_GLB.mgo_Dba.Get_IndoorTypeDescription(0, dr1["Series"].ToString(), iMdl);
                    }
                    else if (cmdModule.Is_DxKit_Type(iTyp.ToString()))    // DXキットタイプの場合
                    {
                        sIModelDsc = dr1["CUnt_Model"].ToString();                  // コントローラーモデル名
                    }
                    else {
                        sIModelDsc = STC_GLB.mgo_Dba.Get_IndoorModelDescription(iMdl, STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));
                    }
                    // Display text is the unit name, two spaces, then the description.
                    lvItem.Text = dr1["INDR_UName"].ToString() + "  " + sIModelDsc;

                    // A nonzero stored status is kept as it is; a zero status becomes 4 when
                    // Is_Sales_discontinuance returns -1, otherwise it becomes MA_Flag. Status is
                    // the offset inside an icon block, and offset 4 in every block holds the
                    // Discon icon.
                    int iStatus = STC_GLB.Cnvrt_int(0, dr1["Indr_Status"].ToString());
                    if (iStatus == 0)
                    {
                        if (cmdModule.Is_Sales_discontinuance(dr1["Series"].ToString(), dr1["INDR_Type"].ToString(), dr1["INDR_Model"].ToString()) == -1)
                        {
                            iStatus = 4;                                               // 製造中止
                        }
                        else
                        {
                            iStatus = STC_GLB.Cnvrt_int(0, dr1["MA_Flag"].ToString()); //  Manual Control
                        }
                    }

                    // Future indoor check
                    if (STC_GLB.Cnvrt_int(0, dr1["FutureFlag"].ToString()) == 1)
                    {
                        // Tag is "0" (unchecked) plus the image index as text; e.g. index 52 gives
                        // "052", which ModifyListviewItem and AddItem both read back as 52. The
                        // +40 moves the index four blocks of ten along the image list.
                        lvItem.Tag = "0" + (iStatus + Utils._IndrImgStrtIdx + 40).ToString();   // Future Indoor用の室内機Icon位置
                        lvItem.ImageIndex = iStatus + Utils._IndrImgStrtIdx + 40;               // Future Indoor用の室内機Icon位置
                    }
                    else {
                        lvItem.Tag = "0" + (iStatus + Utils._IndrImgStrtIdx).ToString();
                        lvItem.ImageIndex = iStatus + Utils._IndrImgStrtIdx;

                        // DXKit OAU Check
                        if (STC_GLB.Cnvrt_int(0, dr1["INDR_Type"].ToString()) == 30000)             // idx 0 Standard TYPE ?
                        {
                            lvItem.Tag        = "0" + (iStatus + Utils._IndrImgStrtIdx + 10).ToString();   // DXKIT用の室内機Icon位置
                            lvItem.ImageIndex = iStatus + Utils._IndrImgStrtIdx + 10;                      // DXKIT用の室内機Icon位置
                        }
                        else if (STC_GLB.Cnvrt_int(0, dr1["INDR_Type"].ToString()) == 30001)        // idx 1 H/P TYPE ?
                        {
                            lvItem.Tag        = "0" + (iStatus + Utils._IndrImgStrtIdx + 20).ToString();   // DXKIT OAU用の室内機Icon位置
                            lvItem.ImageIndex = iStatus + Utils._IndrImgStrtIdx + 20;                      // DXKIT OAU用の室内機Icon位置
                        }
                        else if (STC_GLB.Cnvrt_int(0, dr1["INDR_Type"].ToString()) == 30002)        // idx 2 Heat Recovery TYPE ?
                        {
                            lvItem.Tag        = "0" + (iStatus + Utils._IndrImgStrtIdx + 30).ToString();   // DXKIT OAU用の室内機Icon位置
                            lvItem.ImageIndex = iStatus + Utils._IndrImgStrtIdx + 30;                      // DXKIT OAU用の室内機Icon位置
                        }
                        else if (STC_GLB.Cnvrt_int(0, dr1["INDR_Type"].ToString()) == 30005)        // idx 5 2ConProceTyp TYPE ?
                        {
                            lvItem.Tag        = "0" + (iStatus + Utils._IndrImgStrtIdx + 10).ToString();   // 室内機と同じIconを使用
                            lvItem.ImageIndex = iStatus + Utils._IndrImgStrtIdx + 10;                      // 室内機と同じIconを使用
                        }
                    }
                    // Every loaded item starts with state image 0, matching the "0" flag at the
                    // front of its Tag.
                    lvItem.StateImageIndex = 0;
                    // The INDR_Index text becomes the item key that callers read back through
                    // ItemKey.
                    lvItem.ItemKey         = dr1["INDR_Index"].ToString();
                    // NotConectIndoor_ColorChange compares this with 2 to grey out items that
                    // cannot connect to a single-controller outdoor type.
                    lvItem.CHFlag          = STC_GLB.Cnvrt_int(0, dr1["CHFlag"].ToString());

                    // 室内機連携不可能 
                    lvItem.BackColor = Color.White;
                    // Colours are reset first, then greyed only when the parent form is 1 and the
                    // model cannot connect; unlike NotConectIndoor_ColorChange, this pass leaves
                    // CnctNode and CHFlag untouched.
                    lvItem.ForeColor = Color.Black;

                    if (g_parentForm == 1)
                    {
                        if (!STC_GLB.mgo_Dba.Is_Conectable_IndrModel(Utils._Series, Utils._ArgOutdrType, iTyp, STC_GLB.Cnvrt_int(0, dr1["INDR_Model"].ToString())))
                        {
                            lvItem.BackColor = Color.LightCyan;
                            lvItem.ForeColor = Color.LightGray;
                        }
                    }

                    listView.Items.Add(lvItem);
                }
            }
        }

        /// <summary>
        /// listview ItemDrop
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView_DragDrop(object sender, DragEventArgs e)
        {
            // Only TreeNodeEx payloads are taken; anything else, including a ListView selection
            // dragged within this list, is refused.
            if (e.Data.GetDataPresent(typeof(TreeNodeEx)))
            {
                ListView      dList = (ListView)sender;
                TreeNodeEx    nDrag = (TreeNodeEx)e.Data.GetData(typeof(TreeNodeEx));

                // Outdoor Item 防止
                if (nDrag.Parent == null) {
                    // A root node has no parent and is refused, repeating the DragOver checks for
                    // the drop itself.
                    e.Effect = DragDropEffects.None;
                    return;
                }

                // Nodes whose parent Tag starts with the opcd_OUTDR digit are refused;
                // Convert.ToInt32 requires that first character to be a digit.
                if (Convert.ToInt32(nDrag.Parent.Tag.ToString().Substring(0, 1)) == (int)enm_ControlItem.opcd_OUTDR) {
                    e.Effect = DragDropEffects.None;
                    return;
                }

                // Create an instance of ListViewInstance
                ListViewItemEx lvItem = new ListViewItemEx();
                // The new item copies text, Tag, icon, key and value straight from the tree node,
                // so its Tag follows whatever layout the tree uses.
                lvItem.Text           = nDrag.Text;
                lvItem.Tag            = nDrag.Tag;
                lvItem.ImageIndex     = nDrag.ImageIndex;
                lvItem.ItemKey        = nDrag.NodeKey;
                lvItem.ItemValue      = nDrag.Value;
                ///////
                DataRow dr   = Utils._dstIndoor.Tables[0].Rows.Find(new Object[] { lvItem.ItemKey, Utils._Series});
                // Rows.Find needs the indoor table's primary key to be (key, series) in that
                // order; when no row matches, Type and Model are left as the new item had them.
                if (dr != null)
                {
                    lvItem.INDR_Type  = STC_GLB.Cnvrt_int(0, dr["INDR_Type"].ToString());
                    lvItem.INDR_Model = STC_GLB.Cnvrt_int(0, dr["INDR_Model"].ToString());
                }
                // Stored before the event so that AfterItemDrop handlers see this item through the
                // dropped* properties.
                g_dropItem        = lvItem;
                dList.Items.Add(lvItem);
                AfterItemDrop(sender, e);
                // Recolours every item, not just the new one, and sets each item's CnctNode, which
                // listView_ItemDrag later reads.
                NotConectIndoor_ColorChange();
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// listview DragOver
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView_DragOver(object sender, DragEventArgs e)
        {
            // With drops disabled every drag shows the no-drop cursor, even if AllowDrop was set
            // some other way.
            if (!g_dropabl)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            if (e.Data.GetDataPresent(typeof(TreeNodeEx)))
            {
                TreeNodeEx nDrag1 = (TreeNodeEx)e.Data.GetData(typeof(TreeNodeEx));

                // Outdoor Item 防止
                if (nDrag1.Parent == null)
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }

                if (Convert.ToInt32(nDrag1.Parent.Tag.ToString().Substring(0, 1)) ==(int)enm_ControlItem.opcd_OUTDR)
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }
                // Move is the effect the source TreeView's DoDragDrop receives back when the node
                // is dropped here.
                e.Effect = DragDropEffects.Move;
                
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// listView ItemChecked Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
        {
            //listView3:Multi Mode变更Flag Change in Multi Mode
            if (listView.CheckBoxes)
            {
                // Forwarding happens only while checkboxes are on, so setting Checked in AddItem
                // with checkboxes off raises nothing outside.
                ListViewItemChecked(sender, e);
            }
        }

        /// <summary>
        /// listView ItemDrag
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // The whole selected collection is dragged, not just e.Item, so a multi-selection
            // moves together.
            ListView lView = (ListView)sender;
            ListView.SelectedListViewItemCollection data = lView.SelectedItems;

            // The left button is pressed and processed in the TreeView
            if ((lView.DoDragDrop(data, DragDropEffects.All) & DragDropEffects.Move) == DragDropEffects.Move)
            {   // 移動した場合は,ListViewから削除する
                // Only after the target reports Move are items removed, and only those with
                // CnctNode 0; items marked 1 by NotConectIndoor_ColorChange stay in the list.
                foreach (ListViewItemEx lvItem in lView.SelectedItems)
                {
                    if (lvItem.CnctNode == 0)       // 連携対象外のNodeは削除できない 
                    {
                        // Clears the state image on the item before it leaves the list.
                        lvItem.StateImageIndex = -1;
                        lView.Items.Remove(lvItem);
                    }
                }
            }
        }

        /// <summary>
        /// Add  ListViewItemEx
        /// </summary>
        /// <param name="lvItem"></param>
        public void AddItem(ListViewItemEx lvItem)
        {
            // Tag must be non-empty and numeric after its first character, or Convert.ToInt32
            // below throws.
            string imgIdx   = "";

            if (lvItem.Tag.ToString().Length > 0)
            {
                // The characters after the check flag are used as the image index. "112" gives
                // image 12, as in ModifyListviewItem.
                imgIdx = lvItem.Tag.ToString().Length > 1 ? lvItem.Tag.ToString().Substring(1) : lvItem.Tag.ToString();
            }
            // A one-character Tag is used whole; e.g. "1" gives image 1 and also marks the item
            // checked below.
            lvItem.ImageIndex = Convert.ToInt32(imgIdx);
            lvItem.Checked    = false;

            // The leading "1" flag is the same one selectedItemData writes back from the check
            // state.
            if (lvItem.Tag.ToString().Substring(0, 1) == "1")
            {
                lvItem.Checked = true;
            }
            listView.Items.Add(lvItem);
        }

        /// <summary>
        /// Evviren_Listview resize event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Evviren_ListView_Resize(object sender, EventArgs e)
        {
            // Keeps a 2-pixel margin around the list, matching its designer location (2, 2), and
            // stretches the single column to the list width; any error is swallowed.
            try
            {
                // Skips the work until the column exists, since Resize can fire before
                // init_ImageList has added it.
                if (listView.Columns.Count > 0)
                {
                    UserControl dt    = (UserControl)sender;
                    listView.Width    = dt.Width - 4;
                    listView.Height   = dt.Height - 4;
                    listView.Columns[0].Width = listView.Width;
                } 
            }
            catch
            {
            }
        }
        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Raises AfterItemeSelectd only when enabled and at least one item is selected, so
            // clearing the selection raises nothing.
            if (g_ItemSelectEvent)
            {
               if (listView.SelectedItems.Count > 0)
               {
                  ListViewItemEx lvItem = (ListViewItemEx)listView.SelectedItems[0];
                  string sTag           = "";
                  if (lvItem.Tag.ToString().Length > 0)
                  {
                      sTag = lvItem.Tag.ToString().Substring(lvItem.Tag.ToString().Length - 1, 1);
                  }
                  if (STC_GLB.Cnvrt_int(0, sTag) == (int)enm_ControlItem.opcd_OAU)
                  {
                      AfterItemeSelectd(sender, e);
                  }
                  else
                  {
                      AfterItemeSelectd(sender, e);
                  }
               }
            }
        }

        /// <summary>
        /// Only acts when the parent form is 1; it then re-evaluates every item, resets its colours
        /// and sets CnctNode to 1 (greyed) or 0.
        /// </summary>
        public void NotConectIndoor_ColorChange()
        {
            // 室内機連携不可能 
            if (g_parentForm == 1)
            {
              NewVRF.Modure.DataAccess_Class cls_DA = new NewVRF.Modure.DataAccess_Class();
              foreach (ListViewItemEx lvItem in listView.Items)
              {
                  lvItem.BackColor = Color.White;
                  lvItem.ForeColor = Color.Black;
                  // Connectability is checked against the current series and outdoor type held in
                  // Utils, using the model and type stored on each item.
                  if (!STC_GLB.mgo_Dba.Is_Conectable_IndrModel(Utils._Series, Utils._ArgOutdrType, lvItem.INDR_Type, lvItem.INDR_Model))
                  {
                      lvItem.BackColor = Color.LightCyan;
                      lvItem.ForeColor = Color.LightGray;
                      lvItem.CnctNode  = 1;
                  }
                  else if (cls_DA.Get_OutdoorType_CHFlag(Utils._ArgOutdrType.ToString()) == 1 && lvItem.CHFlag == 2)  //単コン室外機に複数コン室内機は連携できない
                  {
                      lvItem.BackColor = Color.LightCyan;
                      lvItem.ForeColor = Color.LightGray;
                      lvItem.CnctNode  = 1;
                  }
                  else {
                      // Connectable items get CnctNode 0, which lets listView_ItemDrag remove them
                      // when they are moved out.
                      lvItem.CnctNode  = 0;
                  }
              }
              // Redraws so the colour changes on all items show at once.
              listView.Refresh();
            }
        }

    }
}
