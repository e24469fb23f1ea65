/*
 * Shows a tree of TreeNodeEx items inside a user control, with each node's icon and colours read
 * from fixed character positions of its Tag string and drawn from a 60-image list built at
 * construction. Callers fill the tree through index-based add and modify methods and read the
 * current selection, its parent and sibling keys through properties. Drag and drop runs through
 * three handlers: ItemDrag starts a drag and removes the node from this tree after a move,
 * DragOver decides the allowed effect, and DragDrop inserts cloned nodes or new nodes built from
 * dragged ListView items. The outcome is kept in shared fields (AddItems, tergetParent,
 * removeNode) and reported through the AfterDrop, AfterRemove and AfterNodeSelect events, each
 * gated by a boolean switch. Setting the control's Tag to "Network" changes which drops are
 * accepted and where they land.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


using NewVRF;
using NewVRF.Modure;
using ClosedXML.Excel;
using ClosedXML;
using ClosedXML.Attributes;

using System.Drawing.Printing;


namespace NewVRF.CustomTool
{
	/// <summary>
	/// Utils에 사용되는 모듈들
	/// </summary>
    public class NeW_TreeView : System.Windows.Forms.UserControl
    {
        #region "============== Class Variables Area ==============="

        /// <summary>
        /// AfterNodeSelect is raised only while this is true; it starts false, so callers must
        /// switch it on to receive selection events.
        /// </summary>
        bool g_NodeSelectEvent = false;
        /// <summary>
        /// Gates both the raising of AfterRemove and the update of g_removeNode in
        /// treeView_ItemDrag.
        /// </summary>
        bool g_NodeRemoveEvent = false;
        /// <summary>
        /// When false, ItemDrag, DragOver and DragDrop all return at once, so the tree neither
        /// starts nor handles any drag.
        /// </summary>
        bool g_NodeDragDropEvent = true;
        /// <summary>
        /// Read only by DragOver for dragged tree nodes; false rejects every node drag onto this
        /// tree while ListView drags stay unaffected.
        /// </summary>
        bool g_NodeDragEvent = true;
        /// <summary>
        /// Whether root nodes may be dragged at all; DragOver and ItemDrag both check it before a
        /// root can move.
        /// </summary>
        bool gb_ParentNodeMove = false;

        /// <summary>
        /// Cleared and refilled on every ListView drop with just the items that were turned into
        /// nodes; it is filled before AfterDrop is raised, so that handler can read it through
        /// AddItems.
        /// </summary>
        List<ListViewItemEx> g_AddItems = new List<ListViewItemEx>();
        /// <summary>
        /// Replaced only when a child node is moved out and NodeRemoveEvent is on; moving a root
        /// leaves the previous value in place.
        /// </summary>
        TreeNodeEx g_removeNode = new TreeNodeEx();
        /// <summary>
        /// Set to the node receiving a ListView drop, set to null by a Network-mode node drop, and
        /// left unchanged by a node drop in other modes.
        /// </summary>
        TreeNodeEx g_tergetParent = new TreeNodeEx();

        /// <summary>
        /// The order of images here is significant because the first two Tag characters of each
        /// node are used directly as an index into this list.
        /// </summary>
        ImageList g_ImgList = new ImageList();
        
        #endregion

        #region "==============  Event Handler Area ==============="

        /// <summary>
        /// Raised by treeView_DragDrop after the nodes have been inserted, with the TreeView as
        /// sender and the original DragEventArgs.
        /// </summary>
        public event NetW_AfterDropEventHandler AfterDrop;           // use_dp

        public event NetW_AfterDropEventHandler AfterMove;           // use_dp

        /// <summary>
        /// Forwarded from the inner TreeView's AfterSelect, which also fires when the code itself
        /// selects nodes during drags and drops.
        /// </summary>
        public event NetW_AfterNodeSelectHandler AfterNodeSelect;

        /// <summary>
        /// Raised by treeView_ItemDrag after a moved node has been removed from this tree; for a
        /// root node removeNode is not updated first.
        /// </summary>
        public event NetW_AfterNodeRemoveHandler AfterRemove;        // use_dp

        #endregion

        public NeW_TreeView()
        {
            // Must run first: it creates treeView, which init_ImageList and the next line both
            // use.
            InitializeComponent();
            init_ImageList();
            // Without AllowDrop the DragOver and DragDrop handlers wired in init_ImageList would
            // never fire.
            treeView.AllowDrop = true;
        }

        #region "=============== 트리뷰 이미지 ============"
        /// <summary>
        /// Fills g_ImgList in blocks of ten per device group, so an index from a Tag lands as
        /// group*10 + state: Outdr 0-9, Indr 10-19, OAU 20-29, DXK 30-39, DXKOAU 40-49, then five
        /// FtrIndr images at 50-54 and five NetWorkcon images at 55-59. Example: a Tag starting
        /// "12" selects index 12, the Error icon of the get_IndrIcon block.
        /// </summary>
        private void init_ImageList()
        {
            ImageClass clsImg = new ImageClass();
            // Offsets 0 to 4 of each ten-block are Normal, Manual, Error, Alarm and Discon; offset
            // 5 is Parcial only in this first block.
            g_ImgList.Images.Add(clsImg.get_OutdrIcon(enm_ImageIcon.Normal));       // 외기기
            g_ImgList.Images.Add(clsImg.get_OutdrIcon(enm_ImageIcon.Manual));       // 외기기
            g_ImgList.Images.Add(clsImg.get_OutdrIcon(enm_ImageIcon.Error));       // 외기기
            g_ImgList.Images.Add(clsImg.get_OutdrIcon(enm_ImageIcon.Alarm));       // 외기기
            g_ImgList.Images.Add(clsImg.get_OutdrIcon(enm_ImageIcon.Discon));       // 외기기
            g_ImgList.Images.Add(clsImg.get_OutdrIcon(enm_ImageIcon.Parcial));       // 외기기

            // Offsets 6 to 9 repeat the Normal icon, which keeps the next block starting at a
            // multiple of ten.
            g_ImgList.Images.Add(clsImg.get_OutdrIcon(enm_ImageIcon.Normal));       // 외기기
            g_ImgList.Images.Add(clsImg.get_OutdrIcon(enm_ImageIcon.Normal));       // 외기기
            g_ImgList.Images.Add(clsImg.get_OutdrIcon(enm_ImageIcon.Normal));       // 외기기
            g_ImgList.Images.Add(clsImg.get_OutdrIcon(enm_ImageIcon.Normal));       // 외기기

            // Indices 10-19; offset 5 here is Normal rather than Parcial.
            g_ImgList.Images.Add(clsImg.get_IndrIcon(enm_ImageIcon.Normal));        // 내기기
            g_ImgList.Images.Add(clsImg.get_IndrIcon(enm_ImageIcon.Manual));        // 내기기
            g_ImgList.Images.Add(clsImg.get_IndrIcon(enm_ImageIcon.Error));        // 내기기
            g_ImgList.Images.Add(clsImg.get_IndrIcon(enm_ImageIcon.Alarm));        // 내기기
            g_ImgList.Images.Add(clsImg.get_IndrIcon(enm_ImageIcon.Discon));        // 내기기
            g_ImgList.Images.Add(clsImg.get_IndrIcon(enm_ImageIcon.Normal));        // 내기기

            g_ImgList.Images.Add(clsImg.get_IndrIcon(enm_ImageIcon.Normal));        // 내기기
            g_ImgList.Images.Add(clsImg.get_IndrIcon(enm_ImageIcon.Normal));        // 내기기
            g_ImgList.Images.Add(clsImg.get_IndrIcon(enm_ImageIcon.Normal));        // 내기기
            g_ImgList.Images.Add(clsImg.get_IndrIcon(enm_ImageIcon.Normal));        // 내기기

            // Indices 20-29.
            g_ImgList.Images.Add(clsImg.get_OAUIcon(enm_ImageIcon.Normal));         // 외기기
            g_ImgList.Images.Add(clsImg.get_OAUIcon(enm_ImageIcon.Manual));         // 외기기
            g_ImgList.Images.Add(clsImg.get_OAUIcon(enm_ImageIcon.Error));         // 외기기
            g_ImgList.Images.Add(clsImg.get_OAUIcon(enm_ImageIcon.Alarm));         // 외기기
            g_ImgList.Images.Add(clsImg.get_OAUIcon(enm_ImageIcon.Discon));         // 외기기
            g_ImgList.Images.Add(clsImg.get_OAUIcon(enm_ImageIcon.Normal));         // 외기기

            g_ImgList.Images.Add(clsImg.get_OAUIcon(enm_ImageIcon.Normal));         // 외기기
            g_ImgList.Images.Add(clsImg.get_OAUIcon(enm_ImageIcon.Normal));         // 외기기
            g_ImgList.Images.Add(clsImg.get_OAUIcon(enm_ImageIcon.Normal));         // 외기기
            g_ImgList.Images.Add(clsImg.get_OAUIcon(enm_ImageIcon.Normal));         // 외기기

            //DX-K : 10 Image
            g_ImgList.Images.Add(clsImg.get_DXKIcon(enm_ImageIcon.Normal));         // 외기기
            // Continues the DX-K block at indices 31 to 39.
            g_ImgList.Images.Add(clsImg.get_DXKIcon(enm_ImageIcon.Manual));         // 외기기
            g_ImgList.Images.Add(clsImg.get_DXKIcon(enm_ImageIcon.Error));         // 외기기
            g_ImgList.Images.Add(clsImg.get_DXKIcon(enm_ImageIcon.Alarm));         // 외기기
            g_ImgList.Images.Add(clsImg.get_DXKIcon(enm_ImageIcon.Discon));        // 외기기
            g_ImgList.Images.Add(clsImg.get_DXKIcon(enm_ImageIcon.Normal));         // 외기기

            g_ImgList.Images.Add(clsImg.get_DXKIcon(enm_ImageIcon.Normal));        // 외기기
            g_ImgList.Images.Add(clsImg.get_DXKIcon(enm_ImageIcon.Normal));        // 외기기
            g_ImgList.Images.Add(clsImg.get_DXKIcon(enm_ImageIcon.Normal));        // 외기기
            g_ImgList.Images.Add(clsImg.get_DXKIcon(enm_ImageIcon.Normal));        // 외기기

            //DX-K OAU
            g_ImgList.Images.Add(clsImg.get_DXKOAUIcon(enm_ImageIcon.Normal));      // 외기기
            // Continues the DX-K OAU block at indices 41 to 49.
            g_ImgList.Images.Add(clsImg.get_DXKOAUIcon(enm_ImageIcon.Manual));      // 외기기
            g_ImgList.Images.Add(clsImg.get_DXKOAUIcon(enm_ImageIcon.Error));       // 외기기
            g_ImgList.Images.Add(clsImg.get_DXKOAUIcon(enm_ImageIcon.Alarm));       // 외기기
            g_ImgList.Images.Add(clsImg.get_DXKOAUIcon(enm_ImageIcon.Discon));       // 외기기
            g_ImgList.Images.Add(clsImg.get_DXKOAUIcon(enm_ImageIcon.Normal));         // 외기기

            g_ImgList.Images.Add(clsImg.get_DXKOAUIcon(enm_ImageIcon.Normal));         // 외기기
            g_ImgList.Images.Add(clsImg.get_DXKOAUIcon(enm_ImageIcon.Normal));         // 외기기
            g_ImgList.Images.Add(clsImg.get_DXKOAUIcon(enm_ImageIcon.Normal));         // 외기기
            g_ImgList.Images.Add(clsImg.get_DXKOAUIcon(enm_ImageIcon.Normal));         // 외기기

            // Indices 50-54 with no padding, so the next group starts at 55 rather than 60.
            g_ImgList.Images.Add(clsImg.get_FtrIndrIcon(enm_ImageIcon.Normal));        // FreeMatch 외기
            g_ImgList.Images.Add(clsImg.get_FtrIndrIcon(enm_ImageIcon.Manual));        // FreeMatch 외기
            g_ImgList.Images.Add(clsImg.get_FtrIndrIcon(enm_ImageIcon.Error));        // FreeMatch 외기
            g_ImgList.Images.Add(clsImg.get_FtrIndrIcon(enm_ImageIcon.Alarm));        // FreeMatch 외기
            g_ImgList.Images.Add(clsImg.get_FtrIndrIcon(enm_ImageIcon.Discon));        // FreeMatch 외기

            // Network Control
            g_ImgList.Images.Add(clsImg.get_NetWorkcon(enm_ImageIcon.Normal));        // Network Control
            // Indices 56 to 59; only index 57 uses the Error state, the rest show Normal.
            g_ImgList.Images.Add(clsImg.get_NetWorkcon(enm_ImageIcon.Normal));        // Network Control
            g_ImgList.Images.Add(clsImg.get_NetWorkcon(enm_ImageIcon.Error));        // Network Control
            g_ImgList.Images.Add(clsImg.get_NetWorkcon(enm_ImageIcon.Normal));        // Network Control
            g_ImgList.Images.Add(clsImg.get_NetWorkcon(enm_ImageIcon.Normal));        // Network Control

            // Assigned after all images are added, so every index from 0 to 59 is available to
            // nodes.
            treeView.ImageList = g_ImgList;

            // Drag handlers are wired here, while AfterSelect and Resize are wired in
            // InitializeComponent.
            treeView.ItemDrag += treeView_ItemDrag;
            treeView.DragOver += treeView_DragOver;
            treeView.DragDrop += treeView_DragDrop;
        }

        #endregion

        /// <summary>
        /// nodes cnt
        /// </summary>
        public int Nodes_Count
        {
            // Counts root nodes only, not their descendants.
            get { return treeView.Nodes.Count; }
        }
        /// <summary>
        /// selectede node
        /// </summary>
        public TreeNodeEx selectedTreeNode
        {
            // The cast gives null when nothing is selected; every node in the tree is expected to
            // be a TreeNodeEx.
            get { return (TreeNodeEx)treeView.SelectedNode; }
        }

        public string selectedNodeTag
        {
            get
            {
                TreeNodeEx t = (TreeNodeEx)treeView.SelectedNode;
                // Returns an empty string instead of null when there is no selection.
                if (t == null) return "";
                return t.Tag.ToString();
            }
        }

        public string selectedNodeKey
        {
            get
            {
                TreeNodeEx t = (TreeNodeEx)treeView.SelectedNode;
                // Same empty-string fallback as selectedNodeTag.
                if (t == null) return "";
                return t.NodeKey;
            }
        }

        public object selectedNodeValue
        {
            get
            {
                TreeNodeEx t = (TreeNodeEx)treeView.SelectedNode;
                // Unlike the string properties, this returns null when nothing is selected.
                if (t == null) return null;
                return t.NodeValue;
            }
        }

        public TreeNodeEx selectedNode
        {
            get { return (TreeNodeEx)treeView.SelectedNode; }
            set { treeView.SelectedNode = value; }
        }

        /// <summary>
        /// Returns the key of the selected node's direct parent (or of the node itself when it is a
        /// root) followed by that node's direct children's keys. Example: selecting child B under
        /// root A with children B and C gives A, B, C; selecting A gives the same list.
        /// </summary>
        public List<string> selectedNodes
        {
            get
            {
                List<string> retStr = new List<string>();
                TreeNodeEx t = (TreeNodeEx)treeView.SelectedNode;

                if (t != null)
                {
                    TreeNodeEx p = (TreeNodeEx)t.Parent;
                    // A root has no parent, so the root is treated as its own group head.
                    if (p == null) p = t;

                    retStr.Add(p.NodeKey);
                    foreach (TreeNodeEx tx in p.Nodes)
                    {
                        retStr.Add(tx.NodeKey);
                    }
                }
                else if (treeView.Nodes.Count == 1)
                {
                    t = (TreeNodeEx)treeView.Nodes[0];
                    if (t != null)
                    {
                        TreeNodeEx p = (TreeNodeEx)t.Parent;
                        // Roots have no parent, so p is always the root itself here.
                        if (p == null) p = t;

                        retStr.Add(p.NodeKey);
                        foreach (TreeNodeEx tx in p.Nodes)
                        {
                            retStr.Add(tx.NodeKey);
                        }
                    }
                }
                // retStr array is Outdoor Key & Indoor Key 
                return retStr;
            }
        }

        /// <summary>
        /// Number of direct children of the selected node's parent, or of the selected node when it
        /// is a root; 0 with no selection.
        /// </summary>
        public int selectedChildNos
        {
            get
            {
                int n = 0;
                TreeNodeEx t = (TreeNodeEx)treeView.SelectedNode;

                if (t != null)
                {
                    TreeNodeEx p = (TreeNodeEx)t.Parent;
                    if (p == null) p = t;

                    n = p.Nodes.Count;
                }
                return n;
            }
        }

        // retStr array is Outdoor Key 
        public string selectedParentNodeKey
        {
            get
            {
                TreeNodeEx t = (TreeNodeEx)treeView.SelectedNode;
                if (t == null) return "";

                TreeNodeEx p = (TreeNodeEx)t.Parent;
                // A selected root reports its own key.
                if (p == null) return t.NodeKey;

                return p.NodeKey;
            }
        }

        public TreeNodeEx selectedNodeParent
        {
            get
            {
                TreeNodeEx t = (TreeNodeEx)treeView.SelectedNode;
                if (t == null) return null;

                TreeNodeEx p = (TreeNodeEx)t.Parent;
                // Returns the selected root itself rather than null, matching
                // selectedParentNodeKey.
                if (p == null) return t;
                return p;
            }
        }

        public TreeNodeEx tergetParent
        {
            // Read this after a drop; see g_tergetParent for when it is set or cleared.
            get { return g_tergetParent; }
        }

        /// <summary>
        /// TreeView에 Node 확장 확인 
        /// </summary>
        public int NodeExpand
        {
            // Expands the root at the given index and its first child only; an index beyond the
            // root count throws ArgumentOutOfRangeException from the node collection.
            set
            {
                int idx = value;
                treeView.Nodes[idx].Expand();
                if (treeView.Nodes[idx].Nodes.Count > 0)
                {
                    treeView.Nodes[idx].Nodes[0].Expand();
                }
            }
        }

        public bool NodeClear
        {
            set
            {
                // Only true clears all nodes; assigning false does nothing.
                if (value == true) treeView.Nodes.Clear();
            }
        }

        public int OutdoorSelect
        {
            set
            {
                int idx = value;
                // An index past the last root is ignored; a valid one changes the selection and so
                // can raise AfterNodeSelect.
                if (treeView.Nodes.Count > idx)
                {
                    treeView.SelectedNode = treeView.Nodes[idx];
                }
            }
        }

        public int Set_ItemHeight
        {
            set
            {
                // Passes straight through to the inner TreeView's row height.
                treeView.ItemHeight = value;
            }
        }

        /// <summary>
        /// Entry i matches root i in tree order; child nodes are not checked.
        /// </summary>
        public List<bool> NodeExpndStatus()
        {
            List<bool> NdSt = new List<bool>();
            foreach (TreeNodeEx t in treeView.Nodes)
            {
                if (t.IsExpanded == true) NdSt.Add(true);
                else NdSt.Add(false);
            }
            return NdSt;
        }

        public List<ListViewItemEx> AddItems
        {
            // Returns the live list, which the next ListView drop clears and refills.
            get { return g_AddItems; }
        }

        public TreeNodeEx removeNode
        {
            get { return g_removeNode; }
        }

        /// <summary>
        /// Builds a new list of the root nodes, so adding to or removing from it leaves the tree
        /// unchanged.
        /// </summary>
        public List<TreeNodeEx> get_AllNodes
        {
            get
            {
                List<TreeNodeEx> retStr = new List<TreeNodeEx>();
                foreach (TreeNodeEx tx in treeView.Nodes)
                {
                    retStr.Add(tx);
                }
                return retStr;
            }
        }

        /// <summary>
        /// Same shape as selectedNodes, but for the root at a given index: its key then its
        /// children's keys; an index past the end yields an empty list.
        /// </summary>
        public List<string> Get_taegetParentNodes(int pi_Idex)
        {
            List<string> retStr = new List<string>();

            if (treeView.Nodes.Count > pi_Idex)
            {
                TreeNodeEx t = (TreeNodeEx)treeView.Nodes[pi_Idex];

                if (t != null)
                {
                    retStr.Add(t.NodeKey);
                    foreach (TreeNodeEx tx in t.Nodes)
                    {
                        retStr.Add(tx.NodeKey);
                    }
                }
            }
            return retStr;
        }

        public void AddNetWorkNode(TreeNodeEx tn)
        {
            // The Tag must have at least three characters with the first two numeric; they pick
            // the icon from g_ImgList, e.g. "33..." gives index 33.
            int i = Convert.ToInt32(tn.Tag.ToString().Substring(0, 2));
            tn.ImageIndex = i;
            tn.SelectedImageIndex = i;
            // The third Tag character then chooses the colours.
            i = Convert.ToInt32(tn.Tag.ToString().Substring(2, 1));

            // Example: Tag "122" gives image 12 with LightCyan background and LightGray text;
            // third character 9 gives red text; anything else gives black on white.
            if (i == 2)
            {
                tn.BackColor = Color.LightCyan;
                tn.ForeColor = Color.LightGray;
            }
            else if (i == 9)
            {
                tn.BackColor = Color.White;
                tn.ForeColor = Color.Red;
            }
            else
            {
                tn.BackColor = Color.White;
                tn.ForeColor = Color.Black;
            }
            // Added as a new root at the end of the tree.
            treeView.Nodes.Add(tn);
        }

        /// <summary>
        /// Same Tag decoding as AddNetWorkNode but without the red case for third character 9; idx
        /// must be a valid root index.
        /// </summary>
        public void AddNetworkChild(int idx, TreeNodeEx tn)
        {
            int i = Convert.ToInt32(tn.Tag.ToString().Substring(0, 2));
            tn.ImageIndex = i;
            tn.SelectedImageIndex = i;
            i = Convert.ToInt32(tn.Tag.ToString().Substring(2, 1));

            if (i == 2)
            {
                tn.BackColor = Color.LightCyan;
                tn.ForeColor = Color.LightGray;
            }
            else
            {
                tn.BackColor = Color.White;
                tn.ForeColor = Color.Black;
            }
            // Appended as the last child of root idx.
            treeView.Nodes[idx].Nodes.Add(tn);
        }

        /// <summary>
        /// Adds under child cidx of root idx, the third level of the tree; both indices must exist.
        /// </summary>
        public void AddNetworkGrandson(int idx, int cidx, TreeNodeEx tn)
        {
            int i = Convert.ToInt32(tn.Tag.ToString().Substring(0, 2));
            tn.ImageIndex = i;
            tn.SelectedImageIndex = i;
            i = Convert.ToInt32(tn.Tag.ToString().Substring(2, 1));

            if (i == 2)
            {
                tn.BackColor = Color.LightCyan;
                tn.ForeColor = Color.LightGray;
            }
            else
            {
                tn.BackColor = Color.White;
                tn.ForeColor = Color.Black;
            }
            treeView.Nodes[idx].Nodes[cidx].Nodes.Add(tn);
        }

        /// <summary>
        /// Copies Text, Tag and icon from tn onto the existing root; tn itself is not inserted and
        /// the colours are not recomputed from the new Tag.
        /// </summary>
        public void Modify_NetworkNode(int idx, TreeNodeEx tn)
        {
            if (treeView.Nodes.Count > idx)
            {
                // Unlike the add methods, the index is read through Cnvrt_int instead of
                // Convert.ToInt32.
                int i = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, tn.Tag.ToString().Substring(0, 2));
                treeView.Nodes[idx].Text = tn.Text;
                treeView.Nodes[idx].Tag = tn.Tag;
                treeView.Nodes[idx].ImageIndex = i;
                treeView.Nodes[idx].SelectedImageIndex = i;
                // Forces a repaint so the new text and icon show at once.
                treeView.Refresh();
            }
        }

        /// <summary>
        /// Same copy as Modify_NetworkNode for child chld_Idx of root idx; either index out of
        /// range makes it do nothing.
        /// </summary>
        public void ModifyIndoorTag(int idx, int chld_Idx, TreeNodeEx tn)
        {
            if (treeView.Nodes.Count > idx && treeView.Nodes[idx].Nodes.Count > chld_Idx)
            {
                int i = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, tn.Tag.ToString().Substring(0, 2));
                treeView.Nodes[idx].Nodes[chld_Idx].Text = tn.Text;
                treeView.Nodes[idx].Nodes[chld_Idx].Tag = tn.Tag;
                treeView.Nodes[idx].Nodes[chld_Idx].ImageIndex = i;
                treeView.Nodes[idx].Nodes[chld_Idx].SelectedImageIndex = i;
                treeView.Refresh();
            }
        }
        #region "=============== PROPERTY AREA ==============="
        /// <summary>
        /// Turns AfterNodeSelect forwarding on or off.
        /// </summary>
        public bool NodeSelectEvent
        {
            get { return g_NodeSelectEvent; }
            set { g_NodeSelectEvent = value; }
        }
        /// <summary>
        /// Turns AfterRemove and the removeNode update on or off.
        /// </summary>
        public bool NodeRemoveEvent
        {
            get { return g_NodeRemoveEvent; }
            set { g_NodeRemoveEvent = value; }
        }

        /// <summary>
        /// Master switch for all three drag handlers.
        /// </summary>
        public bool NodeDragDropEvent
        {
            get { return g_NodeDragDropEvent; }
            set { g_NodeDragDropEvent = value; }
        }

        /// <summary>
        /// Affects only tree-node drags over this tree, not ListView drags.
        /// </summary>
        public bool NodeDragEvent
        {
            get { return g_NodeDragEvent; }
            set { g_NodeDragEvent = value; }
        }

        /// <summary>
        /// Write-only; lets root nodes be dragged out of this tree.
        /// </summary>
        public bool ParentNodeMove
        {
            set { gb_ParentNodeMove = value; }
        }
        #endregion

        /// <summary>
        /// Writes the parent node's key and a one-based connection order into the matching indoor
        /// row. tn must be a child node and both keys must be numeric; idx 0 is stored as
        /// CnectOrder 1.
        /// </summary>
        public void setOutdoorIdx2Indoor(int idx, TreeNodeEx tn)
        {
            int outdoor = Convert.ToInt32(((TreeNodeEx)tn.Parent).NodeKey);
            int indoor = Convert.ToInt32(tn.NodeKey);

            // Rows.Find with two values needs a two-column primary key on the table: the indoor
            // key and Utils._Series; when no row matches, nothing is written.
            DataRow dr = Utils._dstIndoor.Tables[0].Rows.Find(new object[] { indoor, Utils._Series });
            if (dr != null)
            {
                dr["Outdr_Index"] = outdoor;
                dr["CnectOrder"] = idx + 1;
            }
        }

        #region "=============== TREEVIEW DRAG AREA ==============="

        /// <summary>
        /// Handles two kinds of drop: a tree node, which is cloned into this tree, or selected
        /// ListView items, which become new nodes; any other data is refused.
        /// </summary>
        private void treeView_DragDrop(object sender, DragEventArgs e)
        {
            if (!g_NodeDragDropEvent) return;
            TreeNodeEx parentNode = null;

            if (e.Data.GetDataPresent(typeof(TreeNodeEx)))
            {
                // Evviren-tree Event Control
                TreeView treeView = (TreeView)sender;
                TreeNodeEx sourceNode = (TreeNodeEx)e.Data.GetData(typeof(TreeNodeEx));
                // The drop point comes in screen coordinates and must be converted before looking
                // up the node under it.
                TreeNodeEx targetNode = (TreeNodeEx)treeView.GetNodeAt(treeView.PointToClient(new Point(e.X, e.Y)));
                int tn_index;
                // Network mode accepts a node only when it is dropped on a different root node; an
                // empty spot or a child node refuses the drop.
                if ((string)this.Tag == "Network")
                {
                    if (targetNode == null)
                    {
                        e.Effect = DragDropEffects.None;
                        return;
                    }
                    tn_index = targetNode.Index;
                    parentNode = (TreeNodeEx)targetNode.Parent;

                    if (parentNode == null) parentNode = targetNode;

                    // Because the target must be a root here, parentNode equals targetNode and the
                    // clone is inserted as that root's first child.
                    if (targetNode != null && targetNode != sourceNode && targetNode.Parent == null)
                    {
                        // Only a copy is inserted; the original is removed by ItemDrag in the
                        // source tree once DoDragDrop there returns a Move effect.
                        TreeNodeEx tn = Make_CloneNode(sourceNode);
                        if (parentNode == targetNode)
                        {
                            parentNode.Nodes.Insert(0, tn);
                        }
                        else
                        {
                            parentNode.Nodes.Insert(tn_index + 1, tn);
                        }
                        parentNode.Expand();
                        treeView.SelectedNode = tn;

                        // Cleared so that readers of tergetParent after a Network node drop find
                        // no ListView target.
                        g_tergetParent = null;
                        AfterDrop(sender, e);
                    }
                    else
                    {
                        e.Effect = DragDropEffects.None;
                        return;
                    }
                }
                else
                {
                    // Outside Network mode the clone is appended as a new root wherever it is
                    // dropped.
                    TreeNodeEx tn = Make_CloneNode(sourceNode);
                    treeView.Nodes.Add(tn);
                    treeView.SelectedNode = tn;
                    AfterDrop(sender, e);
                }
                return;
            }
            else if (e.Data.GetDataPresent(typeof(ListView.SelectedListViewItemCollection)))
            {
                // ListView Event Control
                TreeView treeView = (TreeView)sender;
                // Dropping on an empty area falls back to the currently selected node, which
                // DragOver sets while hovering.
                TreeNodeEx targetNode = (TreeNodeEx)treeView.GetNodeAt(treeView.PointToClient(new Point(e.X, e.Y)));
                if (targetNode == null) targetNode = (TreeNodeEx)treeView.SelectedNode;

                int tn_index = targetNode.Index;
                parentNode = (TreeNodeEx)targetNode.Parent;

                // A drop on a root inserts the new nodes at the top of its children; a drop on a
                // child inserts them right after it.
                if (parentNode == null)
                {
                    parentNode = targetNode;
                    tn_index = 0;
                }

                // Recorded before the checks below, so it is set even if the drop is then refused.
                g_tergetParent = parentNode;

                // A target whose first Tag character is 1 refuses the drop: nothing is inserted
                // and AfterDrop is not raised.
                if (Convert.ToInt32(targetNode.Tag.ToString().Substring(0, 1)) == 1)
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }

                string chkType = targetNode.Tag.ToString();

                // Cleared each time so AddItems reflects only this drop.
                g_AddItems.Clear();
                foreach (ListViewItemEx itemTmp in (ListView.SelectedListViewItemCollection)e.Data.GetData(typeof(ListView.SelectedListViewItemCollection)))
                {
                    // Items with CnctNode other than 0 are skipped and not recorded.
                    if (itemTmp.CnctNode == 0)
                    {
                        TreeNodeEx item = new TreeNodeEx();
                        item.Text = itemTmp.Text;
                        item.Tag = itemTmp.Tag;
                        item.ImageIndex = itemTmp.ImageIndex;
                        item.NodeKey = itemTmp.ItemKey;
                        item.NodeValue = itemTmp.Value;
                        item.SelectedImageIndex = itemTmp.ImageIndex;

                        if (chkType.Substring(0, 1) == "1")
                        {
                            item.BackColor = Color.LightCyan;
                            item.ForeColor = Color.LightGray;
                        }
                        else
                        {
                            item.BackColor = Color.White;
                            item.ForeColor = Color.Black;
                        }

                        // tn_index grows after each insert to keep the dragged order. Example:
                        // dropping three items on the child at index 2 inserts them at 3, 4 and 5;
                        // on a root they go to 0, 1 and 2.
                        if (parentNode == targetNode)
                        {
                            parentNode.Nodes.Insert(tn_index, item);
                        }
                        else
                        {
                            parentNode.Nodes.Insert(tn_index + 1, item);
                        }
                        tn_index += 1;
                        // Each insert moves the selection, so the last new node ends up selected
                        // and AfterNodeSelect may fire once per item.
                        treeView.SelectedNode = item;
                        g_AddItems.Add(itemTmp);
                    }
                }

                // AfterDrop is raised even when every item was skipped and AddItems is empty.
                parentNode.Expand();
                AfterDrop(sender, e);

                return;
            }
            else
            {
                // Unknown data formats are refused.
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Sets the drag effect shown while hovering. Node data passes if the source's third Tag
        /// character is below 1, roots may move, and the target's first Tag character is 5 in
        /// another group; ListView data passes unless the target or its parent has first Tag
        /// character 1.
        /// </summary>
        private void treeView_DragOver(object sender, DragEventArgs e)
        {
            if (!g_NodeDragDropEvent) return;

            // Outdoor Unit Move.
            if (e.Data.GetDataPresent(typeof(TreeNodeEx)))
            {
                TreeNodeEx sourceNode = (TreeNodeEx)e.Data.GetData(typeof(TreeNodeEx));

                // Roots may move only when ParentNodeMove is on, and then only with the same Tag
                // check that children get.
                if (sourceNode.Parent == null)       // EvvirenOutdoor Unit Move
                {
                    if (!gb_ParentNodeMove)
                    {
                        e.Effect = DragDropEffects.None;
                        return;
                    }
                    else
                    {
                        // A third Tag character of 1 or more blocks the drag, e.g. "052" is
                        // refused and "050" passes.
                        if (Convert.ToInt32(sourceNode.Tag.ToString().Substring(2, 1)) >= 1)
                        {
                            e.Effect = DragDropEffects.None;
                            return;
                        }
                    }
                }
                else
                {
                    if (Convert.ToInt32(sourceNode.Tag.ToString().Substring(2, 1)) >= 1)
                    {
                        e.Effect = DragDropEffects.None;
                        return;
                    }
                }
                // Move is the starting point; the checks below may still downgrade it to None.
                e.Effect = DragDropEffects.Move;

                // sender 는 drag over되는 tree view
                if (e.Effect != DragDropEffects.None)
                {
                    TreeView treeView = (TreeView)sender;
                    TreeNodeEx targetNode = (TreeNodeEx)treeView.GetNodeAt(treeView.PointToClient(new Point(e.X, e.Y)));

                    if (g_NodeDragEvent)
                    {
                        if (targetNode != null && targetNode != sourceNode)
                        {
                            // Only nodes whose first Tag character is 5 accept a dragged node.
                            if (Convert.ToInt32(targetNode.Tag.ToString().Substring(0, 1)) == 5)
                            {
                                // Hovering selects the target and focuses the tree, which can
                                // raise AfterNodeSelect during the drag.
                                if (targetNode.IsSelected != true) treeView.SelectedNode = targetNode;
                                treeView.Focus();

                                // Dropping into the group the source already belongs to is
                                // refused; outside Network mode a drop within the same tree is
                                // refused as well, but without returning.
                                if (Is_SameTreeview(sourceNode, targetNode))
                                {
                                    e.Effect = DragDropEffects.None;
                                    return;
                                }
                                else if (treeView == sourceNode.TreeView && (string)this.Tag != "Network") e.Effect = DragDropEffects.None;
                            }
                            else
                            {
                                e.Effect = DragDropEffects.None;
                                return;
                            }
                        }
                        else
                        {
                            // Over empty space or over the source itself, a move is allowed only
                            // into another tree outside Network mode, matching DragDrop's
                            // append-as-root path.
                            e.Effect = DragDropEffects.None;
                            if (treeView != sourceNode.TreeView && (string)this.Tag != "Network")
                            {
                                e.Effect = DragDropEffects.Move;
                            }
                        }
                    }
                    else
                    {
                        e.Effect = DragDropEffects.None;
                        return;
                    }
                }
            }
            else if (e.Data.GetDataPresent(typeof(ListView.SelectedListViewItemCollection)))
            {
                e.Effect = DragDropEffects.Move;
                if (e.Effect != DragDropEffects.None)
                {
                    TreeView treeView = (TreeView)sender;
                    // An empty tree refuses ListView drops, since DragDrop needs a target or
                    // selected node to insert under.
                    if (treeView.Nodes.Count == 0)
                    {
                        e.Effect = DragDropEffects.None;
                        return;
                    }

                    TreeNodeEx targetNode = (TreeNodeEx)treeView.GetNodeAt(treeView.PointToClient(new Point(e.X, e.Y)));

                    if (targetNode != null)
                    {
                        TreeNodeEx parentNode = (TreeNodeEx)targetNode.Parent;
                        if (parentNode == null)
                        {
                            // A root with first Tag character 1 refuses the items.
                            if (Convert.ToInt32(targetNode.Tag.ToString().Substring(0, 1)) == 1)
                            {
                                e.Effect = DragDropEffects.None;
                                return;
                            }
                        }
                        else
                        {
                            // Under a parent whose first Tag character is 1, the drop is refused
                            // whatever the child's own Tag.
                            if (Convert.ToInt32(parentNode.Tag.ToString().Substring(0, 1)) == 1)
                            {
                                e.Effect = DragDropEffects.None;
                                return;
                            }
                            else if (Convert.ToInt32(targetNode.Tag.ToString().Substring(0, 1)) == 1)
                            {
                                e.Effect = DragDropEffects.None;
                                return;
                            }
                        }

                        // ========== Select Only 
                        if (targetNode.IsSelected != true)
                        {
                            // The first hover over a node only selects it and returns, keeping
                            // Move; DragDrop uses this selection when the drop lands off any node.
                            treeView.Focus();
                            treeView.SelectedNode = targetNode;
                            return;
                        }

                        // ========== Top Scroll.
                        TreeNodeEx CurrentNode = (TreeNodeEx)treeView.SelectedNode;
                        // When the selected node is the top visible row and has siblings on both
                        // sides, the view scrolls up one sibling so the row above can be reached
                        // while dragging.
                        TreeNodeEx topNode = (TreeNodeEx)treeView.TopNode;
                        TreeNodeEx preNode = (TreeNodeEx)CurrentNode.PrevNode;
                        TreeNodeEx nextNode = (TreeNodeEx)CurrentNode.NextNode;

                        if (CurrentNode != null && topNode != null && preNode != null && nextNode != null)
                        {
                            if (treeView.TopNode == CurrentNode && preNode.Index < nextNode.Index)
                            {
                                treeView.TopNode = preNode;
                            }
                        }
                    }
                    else
                    {
                        e.Effect = DragDropEffects.None;
                        return;
                    }
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Starts a drag from this tree and, after the drop finishes, removes the node here if the
        /// target reported a Move.
        /// </summary>
        private void treeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (!g_NodeDragDropEvent) return;
            TreeView treeView = (TreeView)sender;
            TreeNodeEx item = (TreeNodeEx)e.Item;

            treeView.SelectedNode = item;
            treeView.Focus();

            // DoDragDrop blocks until the drop completes or is cancelled, so everything below runs
            // afterwards with the final effect.
            DragDropEffects dropEffect = treeView.DoDragDrop(e.Item, DragDropEffects.All);

            // A third Tag character of 1 leaves the node in this tree whatever the drop returned.
            if (Convert.ToInt32(item.Tag.ToString().Substring(2, 1)) == 1)
            {
                dropEffect = DragDropEffects.None;
                return;
            }
            // drag drop 허가 설비만 이동이 가능함.
            if ((TreeNodeEx)item.Parent == null)
            {
                // Without ParentNodeMove, a dragged root is never removed here.
                if (!gb_ParentNodeMove)             //evviren type  이동 불가
                {
                    dropEffect = DragDropEffects.None;
                    return;
                }
                if ((dropEffect & DragDropEffects.Move) == DragDropEffects.Move)
                {
                    // Root removal raises AfterRemove without updating g_removeNode.
                    treeView.Nodes.Remove((TreeNodeEx)e.Item);

                    if (g_NodeRemoveEvent)
                    {
                        AfterRemove(sender, e);
                    }
                }
            }
            else
            {
                if ((dropEffect & DragDropEffects.Move) == DragDropEffects.Move)
                {
                    treeView.Nodes.Remove((TreeNodeEx)e.Item);

                    if (g_NodeRemoveEvent)
                    {
                        // For a child, removeNode is set before AfterRemove so the handler can
                        // read which node left.
                        g_removeNode = (TreeNodeEx)e.Item;
                        AfterRemove(sender, e);
                    }
                }
            }
        }
        #endregion




        #region "==================== Event Handler Area ==================="

        /// <summary>
        /// Keeps the inner tree 4 pixels narrower and shorter than the control as it resizes.
        /// </summary>
        private void Evviren_TreeView_Resize(object sender, EventArgs e)
        {
            UserControl us = (UserControl)sender;
            treeView.Width = us.Width - 4;
            treeView.Height = us.Height - 4;
        }
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Forwards selection changes only while NodeSelectEvent is on.
            if (g_NodeSelectEvent)
            {
                AfterNodeSelect(sender, e);
            }

        }
        #endregion





        #region "==================== Method Area ===================="
        /// <summary>
        /// Returns true when p_sorce is one of this tree's root nodes, scanning as many roots as
        /// p_target's tree holds.
        /// </summary>
        private bool Is_ExistSameParentNode(TreeNodeEx p_sorce, TreeNodeEx p_target)
        {
            bool retYn = false;

            for (int n = 0; n < p_target.TreeView.Nodes.Count; n++)
            {
                TreeNodeEx t = (TreeNodeEx)treeView.Nodes[n];
                if (p_sorce == t)
                {
                    retYn = true;
                    break;
                }
            }
            return retYn;
        }
        /// <summary>
        /// Compares groups, not trees: true when both nodes share the same direct parent, with a
        /// root counting as its own parent. Example: root A and its child B give true; children of
        /// two different roots give false.
        /// </summary>
        private bool Is_SameTreeview(TreeNodeEx p_sorce, TreeNodeEx p_target)
        {
            bool retYn = false;

            TreeNodeEx parentNodeSource = (TreeNodeEx)p_sorce.Parent;
            if (parentNodeSource == null) parentNodeSource = p_sorce;

            TreeNodeEx parentNodeTarget = (TreeNodeEx)p_target.Parent;
            if (parentNodeTarget == null) parentNodeTarget = p_target;

            if (parentNodeSource == parentNodeTarget)
            {
                retYn = true;
            }
            return retYn;
        }
        /// <summary>
        /// Copies a node with its children for dropping elsewhere; the cast expects Clone to
        /// produce a TreeNodeEx.
        /// </summary>
        private TreeNodeEx Make_CloneNode(TreeNodeEx p_source)
        {
            TreeNodeEx retTreeNode = (TreeNodeEx)p_source.Clone();
            // NodeKey and NodeValue are set explicitly on the copy and its direct children only;
            // deeper descendants keep whatever Clone produced.
            retTreeNode.NodeKey = p_source.NodeKey;
            retTreeNode.NodeValue = p_source.NodeValue;
            if (p_source.Nodes.Count > 0)
            {
                for (int n = 0; n < p_source.Nodes.Count; n++)
                {
                    ((TreeNodeEx)retTreeNode.Nodes[n]).NodeKey = ((TreeNodeEx)p_source.Nodes[n]).NodeKey;
                    ((TreeNodeEx)retTreeNode.Nodes[n]).NodeValue = ((TreeNodeEx)p_source.Nodes[n]).NodeValue;
                }
            }
            return retTreeNode;
        }
        #endregion


        /// <summary>
        /// Releases designer components, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "================== Private Declartion Area ===================="


        /// <summary>
        /// Designer component container; null unless the designer adds components, which Dispose
        /// checks for.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The single inner tree all members of this control operate on.
        /// </summary>
        private System.Windows.Forms.TreeView treeView;


        #endregion



        #region "================== Component Designer generated code ==================" 

        /// <summary>
        /// Lays out the inner tree at (5,4) and wires AfterSelect and Resize; it must run before
        /// init_ImageList uses treeView.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeView = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // treeView
            // 
            this.treeView.Location = new System.Drawing.Point(5, 4);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(166, 191);
            this.treeView.TabIndex = 0;
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            // 
            // Evviren_TreeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeView);
            this.Name = "Evviren_TreeView";
            this.Size = new System.Drawing.Size(178, 198);
            this.Resize += new System.EventHandler(this.Evviren_TreeView_Resize);
            this.ResumeLayout(false);

        }

        #endregion
    }

}
