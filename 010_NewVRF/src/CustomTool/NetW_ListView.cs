using System;
using System.Drawing;
using System.Windows.Forms;
using NewVRF.Modure;

namespace NewVRF.CustomTool
{
    /// <summary>
    /// ネットワーク未割当ユニット一覧
    /// The list beside the network tree: indoor items are dragged from it into NeW_TreeView, and
    /// indoor nodes dropped on it are taken back out of their network (AfterItemDrop, droppedItem).
    /// </summary>
    public class NetW_ListView : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private ListView listView;
        private ImageList g_ImgList = new ImageList();
        private ListViewItemEx g_dropItem = null;
        private bool g_dropabl = false;
        private bool g_ItemSelectEvent = false;
        private int g_exceptIndoor = 0;

        public event NetW_AfterItemDropEventHandler AfterItemDrop;

        public NetW_ListView()
        {
            InitializeComponent();
            init_ImageList();
            listView.AllowDrop = false;
            listView.MultiSelect = false;
        }

        /// <summary>
        /// Image index = the last Tag character (CentralRC state) over the indoor icons.
        /// </summary>
        private void init_ImageList()
        {
            ImageClass clsImg = new ImageClass();
            g_ImgList.Images.Add(clsImg.get_IndrIcon(enm_ImageIcon.Normal));
            g_ImgList.Images.Add(clsImg.get_IndrIcon(enm_ImageIcon.Manual));
            g_ImgList.Images.Add(clsImg.get_IndrIcon(enm_ImageIcon.Error));
            g_ImgList.Images.Add(clsImg.get_IndrIcon(enm_ImageIcon.Alarm));
            g_ImgList.Images.Add(clsImg.get_IndrIcon(enm_ImageIcon.Discon));
            listView.SmallImageList = g_ImgList;
        }

        public bool DropAvailable
        {
            set
            {
                g_dropabl = value;
                listView.AllowDrop = g_dropabl;
            }
        }

        public bool MultiSelect
        {
            get { return listView.MultiSelect; }
            set { listView.MultiSelect = value; }
        }

        public int ExceptIndoor
        {
            get { return g_exceptIndoor; }
            set { g_exceptIndoor = value; }
        }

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
        /// The item made from the last node dropped on the list; null before any drop.
        /// </summary>
        public ListViewItemEx droppedItem
        {
            get { return g_dropItem; }
        }

        /// <summary>
        /// 一覧に追加
        /// </summary>
        public void Add_ItemNode(ListViewItemEx lvItem)
        {
            string ws_Tag = lvItem.Tag == null ? "" : lvItem.Tag.ToString();
            if (ws_Tag.Length > 0)
            {
                lvItem.ImageIndex = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ws_Tag.Substring(ws_Tag.Length - 1, 1));
            }
            listView.Items.Add(lvItem);
        }

        private void listView_DragOver(object sender, DragEventArgs e)
        {
            if (!g_dropabl)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            if (e.Data.GetDataPresent(typeof(TreeNodeEx)))
            {
                TreeNodeEx nDrag = (TreeNodeEx)e.Data.GetData(typeof(TreeNodeEx));
                // Only indoor nodes (with a parent) come back to the list.
                e.Effect = (nDrag.Parent == null) ? DragDropEffects.None : DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void listView_DragDrop(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(typeof(TreeNodeEx)))
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            TreeNodeEx nDrag = (TreeNodeEx)e.Data.GetData(typeof(TreeNodeEx));
            if (nDrag.Parent == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            ListViewItemEx lvItem = new ListViewItemEx();
            lvItem.Text = nDrag.Text;
            lvItem.Tag = nDrag.Tag;
            lvItem.ItemKey = nDrag.NodeKey;
            lvItem.ItemValue = nDrag.NodeValue;
            // droppedItem is set before AfterItemDrop so that handlers can read it.
            g_dropItem = lvItem;
            if (AfterItemDrop != null)
            {
                AfterItemDrop(sender, e);
            }
        }

        private void listView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            ListView lView = (ListView)sender;
            lView.DoDragDrop(lView.SelectedItems, DragDropEffects.All);
        }

        private void NetW_ListView_Resize(object sender, EventArgs e)
        {
            listView.Size = new Size(this.Width - 4, this.Height - 4);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.listView = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // listView
            // 
            this.listView.Location = new System.Drawing.Point(2, 2);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(121, 143);
            this.listView.TabIndex = 0;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.List;
            this.listView.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView_DragDrop);
            this.listView.DragOver += new System.Windows.Forms.DragEventHandler(this.listView_DragOver);
            this.listView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.listView_ItemDrag);
            // 
            // NetW_ListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listView);
            this.Name = "NetW_ListView";
            this.Size = new System.Drawing.Size(126, 150);
            this.Resize += new System.EventHandler(this.NetW_ListView_Resize);
            this.ResumeLayout(false);
        }
    }
}
