/*
 * Wraps a WinForms TreeView in a user control that shows a two-level tree of TreeNodeEx nodes:
 * group roots with child nodes beneath them, each node's icon picked from an image list by digits
 * in its Tag. Callers fill and update the tree through the Add and Modify methods, and read the
 * selection, the keys of its group and the root order through properties. A drag runs in three
 * steps: ItemDrag starts the drag, DragOver accepts or refuses it while moving the selection onto
 * the target and recording the source, and DragDrop inserts a clone before ItemDrag removes the
 * original once the drag returns Move. ListView items dropped from outside become new child nodes.
 * Boolean flags switch event raising and which moves are allowed, and a leading "1" in a group
 * root's Tag shades its nodes and refuses child moves and list drops into that group.
 */
namespace NewVRF.CustomTool
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using NewVRF.Modure;

    /// <summary>
    /// The control keeps no model of its own; every query reads the live tree and casts nodes to
    /// TreeNodeEx, so every node added, children included, must be a TreeNodeEx or the casts and
    /// foreach loops throw InvalidCastException.
    /// </summary>
    public class Evviren_TreeView : UserControl
    {
        /// <summary>
        /// Drag-and-drop master switch: when false, ItemDrag, DragOver and DragDrop all do nothing,
        /// so no drag starts and nothing is accepted.
        /// </summary>
        private bool g_NodeDragDropEvent = true;
        /// <summary>
        /// Checked only in DragOver for tree-node drags; when false every hovered target is refused
        /// with None.
        /// </summary>
        private bool g_NodeDragEvent = true;
        /// <summary>
        /// When true, ItemDrag raises AfterRemove after removing the original of a moved node;
        /// false by default.
        /// </summary>
        private bool g_NodeRemoveEvent;
        /// <summary>
        /// When true, treeView_AfterSelect forwards selection changes as AfterNodeSelect; false by
        /// default. DragOver changes the selection while hovering, so enabling this also reports
        /// those changes.
        /// </summary>
        private bool g_NodeSelectEvent;
        /// <summary>
        /// Allows dragging child nodes; checked in both DragOver and ItemDrag.
        /// </summary>
        private bool gb_ChildNodeMove = true;
        /// <summary>
        /// Allows dropping ListView items onto the tree; checked in DragDrop only.
        /// </summary>
        private bool gb_frmOutMove = true;
        /// <summary>
        /// Allows dragging root nodes; false by default, so roots cannot be moved until
        /// ParentNodeMove is set to true.
        /// </summary>
        private bool gb_ParentNodeMove;
        private IContainer components;
        /// <summary>
        /// Cleared and refilled by each ListView drop with the items that became nodes, then read
        /// by AfterDrop handlers through AddItems.
        /// </summary>
        private List<ListViewItemEx> g_AddItems = new List<ListViewItemEx>();
        /// <summary>
        /// g_OriginParent and g_OriginSource are set by DragOver to the dragged node's group root
        /// and the dragged node itself; until a drag happens they hold freshly constructed
        /// TreeNodeEx instances, not null.
        /// </summary>
        private TreeNodeEx g_OriginParent = new TreeNodeEx();
        private TreeNodeEx g_OriginSource = new TreeNodeEx();
        /// <summary>
        /// ImageIndex N on a node shows entry N of this list; init_ImageList fills it in a fixed
        /// order.
        /// </summary>
        private ImageList g_ImgList = new ImageList();
        private TreeView treeView;

        /// <summary>
        /// Raised by DragDrop after ListView items have been inserted; handlers read the inserted
        /// items from AddItems.
        /// </summary>
        public event AfterDropEventHandler AfterDrop;

        /// <summary>
        /// Raised by DragDrop after the clone of a dragged node is inserted and before ItemDrag
        /// removes the original, so at that moment both copies are in the tree.
        /// </summary>
        public event AfterDropEventHandler AfterMove;

        public event AfterNodeSelectHandler AfterNodeSelect;

        /// <summary>
        /// Raised from ItemDrag after the original node is removed, and only when NodeRemoveEvent
        /// is true; the ItemDrag arguments are passed on, carrying the removed node as Item.
        /// </summary>
        public event AfterNodeRemoveHandler AfterRemove;

        public Evviren_TreeView()
        {
            InitializeComponent();

            // Must run after InitializeComponent, which creates treeView; in the other order
            // treeView would still be null here.
            init_ImageList();

            // Without AllowDrop the tree receives no DragOver or DragDrop at all, neither for its
            // own nodes nor for ListView items.
            treeView.AllowDrop = true;
        }

        /// <summary>
        /// Fills the image list in blocks that the Add methods index into through Tag digits: ten
        /// outdoor icons at 0–9, ten indoor at 10–19, ten OAU at 20–29, ten DXK at 30–39, ten
        /// DXKOAU at 40–49, five FtrIndr at 50–54 and five NetWorkcon at 55–59. Within each of the
        /// first six blocks the first five slots are Normal, Manual, Error, Alarm, Discon; in the
        /// outdoor block slot 5 is Parcial. Adding or removing one entry shifts every later index.
        /// </summary>
        private void init_ImageList()
        {
            ImageClass acs = new ImageClass();
            g_ImgList.Images.Add(acs.get_OutdrIcon(enm_ImageIcon.Normal));
            g_ImgList.Images.Add(acs.get_OutdrIcon(enm_ImageIcon.Manual));
            g_ImgList.Images.Add(acs.get_OutdrIcon(enm_ImageIcon.Error));
            g_ImgList.Images.Add(acs.get_OutdrIcon(enm_ImageIcon.Alarm));
            g_ImgList.Images.Add(acs.get_OutdrIcon(enm_ImageIcon.Discon));
            g_ImgList.Images.Add(acs.get_OutdrIcon(enm_ImageIcon.Parcial));
            g_ImgList.Images.Add(acs.get_OutdrIcon(enm_ImageIcon.Normal));
            g_ImgList.Images.Add(acs.get_OutdrIcon(enm_ImageIcon.Normal));
            g_ImgList.Images.Add(acs.get_OutdrIcon(enm_ImageIcon.Normal));
            g_ImgList.Images.Add(acs.get_OutdrIcon(enm_ImageIcon.Normal));
            g_ImgList.Images.Add(acs.get_IndrIcon(enm_ImageIcon.Normal));
            g_ImgList.Images.Add(acs.get_IndrIcon(enm_ImageIcon.Manual));
            g_ImgList.Images.Add(acs.get_IndrIcon(enm_ImageIcon.Error));
            g_ImgList.Images.Add(acs.get_IndrIcon(enm_ImageIcon.Alarm));
            g_ImgList.Images.Add(acs.get_IndrIcon(enm_ImageIcon.Discon));
            g_ImgList.Images.Add(acs.get_IndrIcon(enm_ImageIcon.Normal));
            g_ImgList.Images.Add(acs.get_IndrIcon(enm_ImageIcon.Normal));
            g_ImgList.Images.Add(acs.get_IndrIcon(enm_ImageIcon.Normal));
            g_ImgList.Images.Add(acs.get_IndrIcon(enm_ImageIcon.Normal));
            g_ImgList.Images.Add(acs.get_IndrIcon(enm_ImageIcon.Normal));
            g_ImgList.Images.Add(acs.get_OAUIcon(enm_ImageIcon.Normal));
            g_ImgList.Images.Add(acs.get_OAUIcon(enm_ImageIcon.Manual));
            g_ImgList.Images.Add(acs.get_OAUIcon(enm_ImageIcon.Error));
            g_ImgList.Images.Add(acs.get_OAUIcon(enm_ImageIcon.Alarm));
            g_ImgList.Images.Add(acs.get_OAUIcon(enm_ImageIcon.Discon));
            g_ImgList.Images.Add(acs.get_OAUIcon(enm_ImageIcon.Normal));
            g_ImgList.Images.Add(acs.get_OAUIcon(enm_ImageIcon.Normal));
            g_ImgList.Images.Add(acs.get_OAUIcon(enm_ImageIcon.Normal));
            g_ImgList.Images.Add(acs.get_OAUIcon(enm_ImageIcon.Normal));
            g_ImgList.Images.Add(acs.get_OAUIcon(enm_ImageIcon.Normal));
            g_ImgList.Images.Add(acs.get_DXKIcon(enm_ImageIcon.Normal));
            g_ImgList.Images.Add(acs.get_DXKIcon(enm_ImageIcon.Manual));
            g_ImgList.Images.Add(acs.get_DXKIcon(enm_ImageIcon.Error));
            g_ImgList.Images.Add(acs.get_DXKIcon(enm_ImageIcon.Alarm));
            g_ImgList.Images.Add(acs.get_DXKIcon(enm_ImageIcon.Discon));
            g_ImgList.Images.Add(acs.get_DXKIcon(enm_ImageIcon.Normal));
            g_ImgList.Images.Add(acs.get_DXKIcon(enm_ImageIcon.Normal));
            g_ImgList.Images.Add(acs.get_DXKIcon(enm_ImageIcon.Normal));
            g_ImgList.Images.Add(acs.get_DXKIcon(enm_ImageIcon.Normal));
            g_ImgList.Images.Add(acs.get_DXKIcon(enm_ImageIcon.Normal));
            g_ImgList.Images.Add(acs.get_DXKOAUIcon(enm_ImageIcon.Normal));
            g_ImgList.Images.Add(acs.get_DXKOAUIcon(enm_ImageIcon.Manual));
            g_ImgList.Images.Add(acs.get_DXKOAUIcon(enm_ImageIcon.Error));
            g_ImgList.Images.Add(acs.get_DXKOAUIcon(enm_ImageIcon.Alarm));
            g_ImgList.Images.Add(acs.get_DXKOAUIcon(enm_ImageIcon.Discon));
            g_ImgList.Images.Add(acs.get_DXKOAUIcon(enm_ImageIcon.Normal));
            g_ImgList.Images.Add(acs.get_DXKOAUIcon(enm_ImageIcon.Normal));
            g_ImgList.Images.Add(acs.get_DXKOAUIcon(enm_ImageIcon.Normal));
            g_ImgList.Images.Add(acs.get_DXKOAUIcon(enm_ImageIcon.Normal));
            g_ImgList.Images.Add(acs.get_DXKOAUIcon(enm_ImageIcon.Normal));
            g_ImgList.Images.Add(acs.get_FtrIndrIcon(enm_ImageIcon.Normal));
            g_ImgList.Images.Add(acs.get_FtrIndrIcon(enm_ImageIcon.Manual));
            g_ImgList.Images.Add(acs.get_FtrIndrIcon(enm_ImageIcon.Error));
            g_ImgList.Images.Add(acs.get_FtrIndrIcon(enm_ImageIcon.Alarm));
            g_ImgList.Images.Add(acs.get_FtrIndrIcon(enm_ImageIcon.Discon));

            // NetWorkcon block: Normal at 55 and 56, Error at 57, Normal at 58 and 59;
            // AddNetWorkNode and AddNetworkDetail reach these through two-digit Tags such as "57".
            g_ImgList.Images.Add(acs.get_NetWorkcon(enm_ImageIcon.Normal));
            g_ImgList.Images.Add(acs.get_NetWorkcon(enm_ImageIcon.Normal));
            g_ImgList.Images.Add(acs.get_NetWorkcon(enm_ImageIcon.Error));
            g_ImgList.Images.Add(acs.get_NetWorkcon(enm_ImageIcon.Normal));
            g_ImgList.Images.Add(acs.get_NetWorkcon(enm_ImageIcon.Normal));

            // The drag handlers are hooked here, while AfterSelect is hooked by
            // InitializeComponent.
            treeView.ImageList = g_ImgList;


            treeView.ItemDrag += new ItemDragEventHandler(this.treeView_ItemDrag);
            treeView.DragOver += new DragEventHandler(this.treeView_DragOver);
            treeView.DragDrop += new DragEventHandler(this.treeView_DragDrop);
        }

        /// <summary>
        /// Counts root nodes only, not their children.
        /// </summary>
        public int Nodes_Count
        {
            get
            {
                return this.treeView.Nodes.Count;
            }
        }

        /// <summary>
        /// Counts the children of the first root only; 0 when the tree is empty.
        /// </summary>
        public int Get_childNos
        {
            get
            {
                if (this.treeView.Nodes.Count > 0)
                {
                    return this.treeView.Nodes[0].Nodes.Count;
                }
                return 0;
            }
        }

        /// <summary>
        /// Returns "O" for a root, "I" for any node with a parent, "" when nothing is selected.
        /// </summary>
        public string SelectedNodeKind
        {
            get
            {
                TreeNodeEx selectedNode = (TreeNodeEx)this.treeView.SelectedNode;
                if (selectedNode == null)
                {
                    return "";
                }
                if (selectedNode.Parent == null)
                {
                    return "O";
                }
                return "I";
            }
        }

        public TreeNodeEx selectedTreeNode
        {
            get
            {
                return (TreeNodeEx)this.treeView.SelectedNode;
            }
        }

        /// <summary>
        /// ToString is called on the Tag directly, so the selected node must have a Tag set.
        /// </summary>
        public string selectedNodeTag
        {
            get
            {
                TreeNodeEx selectedNode = (TreeNodeEx)this.treeView.SelectedNode;
                if (selectedNode == null)
                {
                    return "";
                }
                return selectedNode.Tag.ToString();
            }
        }

        public string selectedNodeKey
        {
            get
            {
                TreeNodeEx selectedNode = (TreeNodeEx)this.treeView.SelectedNode;
                if (selectedNode == null)
                {
                    return "";
                }
                return selectedNode.NodeKey;
            }
        }

        public object selectedNodeValue
        {
            get
            {
                TreeNodeEx selectedNode = (TreeNodeEx)this.treeView.SelectedNode;
                if (selectedNode == null)
                {
                    return null;
                }
                return selectedNode.NodeValue;
            }
        }

        /// <summary>
        /// With nothing selected the default entry comes back, with null Key and Value. Value is
        /// read from the node's Value member, while selectedNodeValue reads NodeValue.
        /// </summary>
        public DictionaryEntry Entry
        {
            get
            {
                DictionaryEntry entry = new DictionaryEntry();
                TreeNodeEx selectedNode = (TreeNodeEx)this.treeView.SelectedNode;
                if (selectedNode == null)
                {
                    return entry;
                }
                entry.Key = selectedNode.NodeKey;
                entry.Value = selectedNode.Value;
                return entry;
            }
        }

        /// <summary>
        /// The setter takes any TreeNode, but the getter casts to TreeNodeEx, so only TreeNodeEx
        /// values read back.
        /// </summary>
        public TreeNodeEx selectedNode
        {
            get
            {
                return (TreeNodeEx)this.treeView.SelectedNode;
            }
            set
            {
                this.treeView.SelectedNode = value;
            }
        }

        /// <summary>
        /// Returns the keys of the selected node's group: the group root's key first, then its
        /// children's keys in display order. Example: root "10" with children "3" and "7";
        /// selecting "7" or "10" both yield ["10", "3", "7"]. With nothing selected it falls back
        /// to the only root when exactly one root exists; otherwise the list is empty.
        /// </summary>
        public List<string> selectedNodes
        {
            get
            {
                List<string> nodeKeys = new List<string>();
                TreeNodeEx selectedNode = (TreeNodeEx)this.treeView.SelectedNode;
                if (selectedNode != null)
                {
                    TreeNodeEx parent = (TreeNodeEx)selectedNode.Parent;
                    if (parent == null)
                    {
                        parent = selectedNode;
                    }
                    nodeKeys.Add(parent.NodeKey);
                    foreach (TreeNodeEx childNode in parent.Nodes)
                    {
                        nodeKeys.Add(childNode.NodeKey);
                    }
                }
                else if (this.treeView.Nodes.Count == 1)
                {
                    selectedNode = (TreeNodeEx)this.treeView.Nodes[0];
                    if (selectedNode != null)
                    {
                        TreeNodeEx rootNode = (TreeNodeEx)selectedNode.Parent;
                        if (rootNode == null)
                        {
                            rootNode = selectedNode;
                        }
                        nodeKeys.Add(rootNode.NodeKey);
                        foreach (TreeNodeEx childNode in rootNode.Nodes)
                        {
                            nodeKeys.Add(childNode.NodeKey);
                        }
                    }
                }
                return nodeKeys;
            }
        }

        /// <summary>
        /// Counts the children of the selected node's group, whether the root or a child is
        /// selected; 0 when nothing is selected.
        /// </summary>
        public int selectedChildNos
        {
            get
            {
                int childCount = 0;
                TreeNodeEx selectedNode = (TreeNodeEx)this.treeView.SelectedNode;
                if (selectedNode != null)
                {
                    TreeNodeEx parent = (TreeNodeEx)selectedNode.Parent;
                    if (parent == null)
                    {
                        parent = selectedNode;
                    }
                    childCount = parent.Nodes.Count;
                }
                return childCount;
            }
        }

        /// <summary>
        /// Key of the selected node's group root: the node's own key when it is a root, its
        /// parent's key when it is a child, "" when nothing is selected.
        /// </summary>
        public string selectedParentNodeKey
        {
            get
            {
                TreeNodeEx selectedNode = (TreeNodeEx)this.treeView.SelectedNode;
                if (selectedNode == null)
                {
                    return "";
                }
                TreeNodeEx parent = (TreeNodeEx)selectedNode.Parent;
                if (parent == null)
                {
                    return selectedNode.NodeKey;
                }
                return parent.NodeKey;
            }
        }

        /// <summary>
        /// Group root of the selection, the node itself when it is a root; null when nothing is
        /// selected.
        /// </summary>
        public TreeNodeEx selectedNodeParent
        {
            get
            {
                TreeNodeEx selectedNode = (TreeNodeEx)this.treeView.SelectedNode;
                if (selectedNode == null)
                {
                    return null;
                }
                TreeNodeEx parent = (TreeNodeEx)selectedNode.Parent;
                if (parent == null)
                {
                    return selectedNode;
                }
                return parent;
            }
        }

        /// <summary>
        /// Set on every accepted DragOver, so it reflects the latest drag even when the drop itself
        /// was later refused.
        /// </summary>
        public TreeNodeEx MoveOriginParent
        {
            get
            {
                return this.g_OriginParent;
            }
        }

        /// <summary>
        /// Refers to the original dragged node, not the clone DragDrop inserts; once ItemDrag
        /// completes a move, this node is no longer in the tree.
        /// </summary>
        public TreeNodeEx DragNode
        {
            get
            {
                return this.g_OriginSource;
            }
        }

        /// <summary>
        /// Expands the root at the given index; an index outside the roots throws from the
        /// collection indexer.
        /// </summary>
        public int NodeExpand
        {
            set
            {
                this.treeView.Nodes[value].Expand();
            }
        }

        /// <summary>
        /// Setting true removes every node; setting false does nothing.
        /// </summary>
        public bool NodeClear
        {
            set
            {
                if (value)
                {
                    this.treeView.Nodes.Clear();
                }
            }
        }

        /// <summary>
        /// Selects the root at the given index; an index at or beyond the root count is ignored.
        /// </summary>
        public int OutdoorSelect
        {
            set
            {
                int index = value;
                if (this.treeView.Nodes.Count > index)
                {
                    this.treeView.SelectedNode = this.treeView.Nodes[index];
                }
            }
        }

        public int Set_ItemHeight
        {
            set
            {
                this.treeView.ItemHeight = value;
            }
        }

        /// <summary>
        /// One flag per root in root order, true when expanded; each index can be passed back to
        /// NodeExpand.
        /// </summary>
        public List<bool> NodeExpndStatus()
        {
            List<bool> expandStates = new List<bool>();
            foreach (TreeNodeEx rootNode in this.treeView.Nodes)
            {
                if (rootNode.IsExpanded)
                {
                    expandStates.Add(true);
                }
                else
                {
                    expandStates.Add(false);
                }
            }
            return expandStates;
        }

        /// <summary>
        /// Returns the live list, which the next ListView drop clears, so a caller that needs a
        /// drop's items later must copy them.
        /// </summary>
        public List<ListViewItemEx> AddItems
        {
            get
            {
                return this.g_AddItems;
            }
        }

        /// <summary>
        /// Root keys in display order, which reflects any root moves made by dragging.
        /// </summary>
        public List<string> Outdoor_Order()
        {
            List<string> nodeKeys = new List<string>();
            foreach (TreeNodeEx rootNode in this.treeView.Nodes)
            {
                nodeKeys.Add(rootNode.NodeKey);
            }
            return nodeKeys;
        }

        /// <summary>
        /// Returns the key of the root at pi_Idex followed by its children's keys; an index at or
        /// beyond the root count gives an empty list.
        /// </summary>
        public List<string> Get_taegetParentNodes(int pi_Idex)
        {
            List<string> nodeKeys = new List<string>();
            if (this.treeView.Nodes.Count > pi_Idex)
            {
                TreeNodeEx rootNode = (TreeNodeEx)this.treeView.Nodes[pi_Idex];
                if (rootNode != null)
                {
                    nodeKeys.Add(rootNode.NodeKey);
                    foreach (TreeNodeEx childNode in rootNode.Nodes)
                    {
                        nodeKeys.Add(childNode.NodeKey);
                    }
                }
            }
            return nodeKeys;
        }

        /// <summary>
        /// The Tag needs at least two characters. A first character "1" gives a light cyan
        /// background with light gray text; anything else gives white with black. The second
        /// character is a single digit, so roots reach only the outdoor icons 0–9. Example: Tag
        /// "03" gives white, icon 3 (Alarm). A non-digit makes Convert.ToInt32 throw
        /// FormatException.
        /// </summary>
        public void AddOutdoor(TreeNodeEx tn)
        {
            if (tn.Tag.ToString().Substring(0, 1) == "1")
            {
                tn.BackColor = Color.LightCyan;
                tn.ForeColor = Color.LightGray;
            }
            else
            {
                tn.BackColor = Color.White;
                tn.ForeColor = Color.Black;
            }
            int iconIndex = Convert.ToInt32(tn.Tag.ToString().Substring(1, 1));
            tn.ImageIndex = iconIndex;
            tn.SelectedImageIndex = iconIndex;
            this.treeView.Nodes.Add(tn);
        }

        /// <summary>
        /// The first two Tag characters are the icon index, so Tag "57" shows icon 57 (NetWorkcon
        /// Error). Colors are left as they are.
        /// </summary>
        public void AddNetWorkNode(TreeNodeEx tn)
        {
            int iconIndex = Convert.ToInt32(tn.Tag.ToString().Substring(0, 2));
            tn.ImageIndex = iconIndex;
            tn.SelectedImageIndex = iconIndex;
            this.treeView.Nodes.Add(tn);
        }

        /// <summary>
        /// Colors follow the Tag of the parent root at idx, not the child's own Tag. Characters 1
        /// and 2 of the child's Tag give a two-digit icon index, so the Tag needs at least three
        /// characters: "012" gives icon 12 (indoor Error). An idx outside the roots throws.
        /// </summary>
        public void AddIndoor(int idx, TreeNodeEx tn)
        {
            if (this.treeView.Nodes[idx].Tag.ToString().Substring(0, 1) == "1")
            {
                tn.BackColor = Color.LightCyan;
                tn.ForeColor = Color.LightGray;
            }
            else
            {
                tn.BackColor = Color.White;
                tn.ForeColor = Color.Black;
            }

            int iconIndex = Convert.ToInt32(tn.Tag.ToString().Substring(1, 2));
            tn.ImageIndex = iconIndex;
            tn.SelectedImageIndex = iconIndex;
            this.treeView.Nodes[idx].Nodes.Add(tn);
        }

        /// <summary>
        /// Like AddNetWorkNode but adds under the root at idx; no colors are set.
        /// </summary>
        public void AddNetworkDetail(int idx, TreeNodeEx tn)
        {
            int iconIndex = Convert.ToInt32(tn.Tag.ToString().Substring(0, 2));
            tn.ImageIndex = iconIndex;
            tn.SelectedImageIndex = iconIndex;
            this.treeView.Nodes[idx].Nodes.Add(tn);
        }

        /// <summary>
        /// Updates text, Tag and icon of the root at idx; colors are not recomputed from the new
        /// Tag. An idx at or beyond the root count is ignored. The icon digit is converted with
        /// Cnvrt_int instead of Convert.ToInt32, and Refresh repaints the tree at once.
        /// </summary>
        public void ModifyOutdoor(int idx, TreeNodeEx tn)
        {
            if (this.treeView.Nodes.Count > idx)
            {
                int iconIndex = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, tn.Tag.ToString().Substring(1, 1));
                this.treeView.Nodes[idx].Text = tn.Text;
                this.treeView.Nodes[idx].Tag = tn.Tag;
                this.treeView.Nodes[idx].ImageIndex = iconIndex;
                this.treeView.Nodes[idx].SelectedImageIndex = iconIndex;
                this.treeView.Refresh();
            }
        }

        /// <summary>
        /// Same update for one child; both indices must be in range or nothing changes. The child's
        /// icon uses characters 1 and 2 of the new Tag, as in AddIndoor.
        /// </summary>
        public void ModifyIndoorTag(int idx, int chld_Idx, TreeNodeEx tn)
        {
            if ((this.treeView.Nodes.Count > idx) && (this.treeView.Nodes[idx].Nodes.Count > chld_Idx))
            {
                int iconIndex = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, tn.Tag.ToString().Substring(1, 2));
                this.treeView.Nodes[idx].Nodes[chld_Idx].Text = tn.Text;
                this.treeView.Nodes[idx].Nodes[chld_Idx].Tag = tn.Tag;
                this.treeView.Nodes[idx].Nodes[chld_Idx].ImageIndex = iconIndex;
                this.treeView.Nodes[idx].Nodes[chld_Idx].SelectedImageIndex = iconIndex;
                this.treeView.Refresh();
            }
        }

        /// <summary>
        /// Gates the AfterNodeSelect event; see g_NodeSelectEvent.
        /// </summary>
        public bool NodeSelectEvent
        {
            get
            {
                return this.g_NodeSelectEvent;
            }
            set
            {
                this.g_NodeSelectEvent = value;
            }
        }

        /// <summary>
        /// Gates the AfterRemove event after a move.
        /// </summary>
        public bool NodeRemoveEvent
        {
            get
            {
                return this.g_NodeRemoveEvent;
            }
            set
            {
                this.g_NodeRemoveEvent = value;
            }
        }

        /// <summary>
        /// Master switch for all drag-and-drop handling.
        /// </summary>
        public bool NodeDragDropEvent
        {
            get
            {
                return this.g_NodeDragDropEvent;
            }
            set
            {
                this.g_NodeDragDropEvent = value;
            }
        }

        /// <summary>
        /// When false, DragOver refuses every tree-node target.
        /// </summary>
        public bool NodeDragEvent
        {
            get
            {
                return this.g_NodeDragEvent;
            }
            set
            {
                this.g_NodeDragEvent = value;
            }
        }

        /// <summary>
        /// ParentNodeMove, ChildNodeMove and FromOutsideMove are write-only; their values are read
        /// only inside the drag handlers.
        /// </summary>
        public bool ParentNodeMove
        {
            set
            {
                this.gb_ParentNodeMove = value;
            }
        }

        public bool ChildNodeMove
        {
            set
            {
                this.gb_ChildNodeMove = value;
            }
        }

        public bool FromOutsideMove
        {
            set
            {
                this.gb_frmOutMove = value;
            }
        }

        /// <summary>
        /// Writes an indoor node's position into the first table of Utils._dstIndoor. The row is
        /// found by (node key, Utils._Series), so the table's primary key must be those two columns
        /// in that order. The parent's key goes into Outdr_Index and idx + 1 into CnectOrder,
        /// making the order 1-based: idx 0 stores 1. tn must be a child, and both keys must be
        /// integer strings; when no row matches, nothing changes.
        /// </summary>
        public void setOutdoorIdx2Indoor(int idx, TreeNodeEx tn)
        {
            int outdrIndex = Convert.ToInt32(((TreeNodeEx)tn.Parent).NodeKey);
            int indrIndex = Convert.ToInt32(tn.NodeKey);
            DataRow row = Utils._dstIndoor.Tables[0].Rows.Find(new object[] { indrIndex, Utils._Series });
            if (row != null)
            {
                row["Outdr_Index"] = outdrIndex;
                row["CnectOrder"] = idx + 1;
            }
        }

        /// <summary>
        /// Completes a drop. For a tree node it inserts a clone at the target and leaves removing
        /// the original to ItemDrag, which removes it only when this handler leaves e.Effect as
        /// Move; setting None here is what keeps the original in place. For ListView items it
        /// creates new child nodes.
        /// </summary>
        private void treeView_DragDrop(object sender, DragEventArgs e)
        {
            if (this.g_NodeDragDropEvent)
            {
                TreeNodeEx targetNodeEx = null;
                if (e.Data.GetDataPresent(typeof(TreeNodeEx)))
                {
                    TreeView view = (TreeView)sender;
                    TreeNodeEx data = (TreeNodeEx)e.Data.GetData(typeof(TreeNodeEx));
                    // The drop point arrives in screen coordinates, so it is converted to client
                    // coordinates before hit-testing.
                    TreeNodeEx UpTrgNode = (TreeNodeEx)view.GetNodeAt(view.PointToClient(new Point(e.X, e.Y)));
                    if (UpTrgNode == null)
                    {
                        e.Effect = DragDropEffects.None;
                        return;
                    }
                    int targetIndex = UpTrgNode.Index;
                    // targetNodeEx becomes the group root of the target: the target's parent when
                    // it is a child, the target itself when it is a root.
                    targetNodeEx = (TreeNodeEx)UpTrgNode.Parent;
                    if (targetNodeEx == null)
                    {
                        targetNodeEx = UpTrgNode;
                    }
                    // Child moves into a group whose root Tag starts with "1" are refused; root
                    // moves are not checked here.
                    if ((Convert.ToInt32(targetNodeEx.Tag.ToString().Substring(0, 1)) == 1) && (data.Parent != null))
                    {
                        e.Effect = DragDropEffects.None;
                        return;
                    }
                    if ((UpTrgNode != null) && (UpTrgNode != data))
                    {
                        // NodeKey and NodeValue are copied onto the clone by hand. For a root,
                        // each child of the clone takes them from the source child at the same
                        // position, which relies on the clone holding its children in the original
                        // order.
                        TreeNodeEx nodeClone = (TreeNodeEx)data.Clone();
                        nodeClone.NodeKey = data.NodeKey;
                        nodeClone.NodeValue = data.NodeValue;
                        // Root case, traced: with roots [A, B, C], dragging A onto C inserts the
                        // clone at 2, giving [A, B, A', C], and ItemDrag then removes A, giving
                        // [B, A', C]. A root dropped on a later root ends up just before it;
                        // dropped on an earlier root it takes that root's position.
                        if (data.Parent == null)
                        {
                            int childPos = 0;
                            foreach (TreeNodeEx srcChild in data.Nodes)
                            {
                                TreeNodeEx cloneChild = (TreeNodeEx)nodeClone.Nodes[childPos];
                                cloneChild.NodeKey = srcChild.NodeKey;
                                cloneChild.NodeValue = srcChild.NodeValue;
                                childPos++;
                            }

                            // DragOver refuses a root dropped on a child, so targetIndex here is a root
                            // index.
                            view.Nodes.Insert(targetIndex, nodeClone);
                        }
                        else if (targetNodeEx == UpTrgNode)
                        {
                            // A child dropped on a group root becomes that group's first child.
                            targetNodeEx.Nodes.Insert(0, nodeClone);
                        }
                        else
                        {
                            // A child dropped on another child goes right after it. With children
                            // [x, y, z], dragging x onto z inserts at 3, giving [x, y, z, x'], and
                            // removing x leaves [y, z, x'].
                            targetNodeEx.Nodes.Insert(targetIndex + 1, nodeClone);
                        }
                        if (data.Parent != null)
                        {
                            targetNodeEx.Expand();
                        }
                        // Selecting the clone lets AfterMove handlers read it through
                        // selectedNode, while DragNode still points to the original.
                        view.SelectedNode = nodeClone;
                        this.AfterMove(sender, e);
                    }
                    else
                    {
                        // Dropping a node onto itself is refused, so the original stays.
                        e.Effect = DragDropEffects.None;
                    }
                }
                else if (e.Data.GetDataPresent(typeof(ListView.SelectedListViewItemCollection)))
                {
                    // FromOutsideMove set to false refuses every ListView drop.
                    if (!this.gb_frmOutMove)
                    {
                        e.Effect = DragDropEffects.None;
                        return;
                    }
                    TreeView senderView = (TreeView)sender;
                    TreeNodeEx dstNodeEx = (TreeNodeEx)senderView.GetNodeAt(senderView.PointToClient(new Point(e.X, e.Y)));
                    if (dstNodeEx == null)
                    {
                        // On empty space no node is hit, so the selected node is used; DragOver
                        // set it to the last child of the last root, or to that root, while the
                        // pointer hovered there.
                        dstNodeEx = (TreeNodeEx)senderView.SelectedNode;
                    }
                    int index = dstNodeEx.Index;
                    targetNodeEx = (TreeNodeEx)dstNodeEx.Parent;
                    if (targetNodeEx == null)
                    {
                        targetNodeEx = dstNodeEx;
                        // Dropping on a root inserts at the start of its children; dropping on a
                        // child inserts after it. The index++ below keeps items in selection
                        // order: items p and q dropped on the child at index 1 land at 2 and 3,
                        // and dropped on a root they land at 0 and 1.
                        index = 0;
                    }
                    // A group whose root Tag starts with "1" refuses ListView items.
                    if (Convert.ToInt32(targetNodeEx.Tag.ToString().Substring(0, 1)) == 1)
                    {
                        e.Effect = DragDropEffects.None;
                        return;
                    }
                    string s = targetNodeEx.Tag.ToString();
                    this.g_AddItems.Clear();
                    foreach (ListViewItemEx necollection in (ListView.SelectedListViewItemCollection)e.Data.GetData(typeof(ListView.SelectedListViewItemCollection)))
                    {
                        // Only items whose CnctNode is 0 become nodes; others are skipped and are
                        // left out of AddItems. The new node's icon comes from the item's
                        // ImageIndex, not from its Tag.
                        if (necollection.CnctNode == 0)
                        {
                            TreeNodeEx newNode = new TreeNodeEx();
                            newNode.Text = necollection.Text;
                            newNode.Tag = necollection.Tag;
                            newNode.ImageIndex = necollection.ImageIndex;
                            newNode.NodeKey = necollection.ItemKey;
                            newNode.NodeValue = necollection.Value;
                            newNode.SelectedImageIndex = necollection.ImageIndex;
                            if (s.Substring(0, 1) == "1")
                            {
                                newNode.BackColor = Color.LightCyan;
                                newNode.ForeColor = Color.LightGray;
                            }
                            else
                            {
                                newNode.BackColor = Color.White;
                                newNode.ForeColor = Color.Black;
                            }

                            if (targetNodeEx == dstNodeEx)
                            {
                                targetNodeEx.Nodes.Insert(index, newNode);
                            }
                            else
                            {
                                targetNodeEx.Nodes.Insert(index + 1, newNode);
                            }
                            index++;
                            senderView.SelectedNode = newNode;
                            this.g_AddItems.Add(necollection);
                        }
                    }
                    // AfterDrop is raised even when no item qualified, with AddItems then empty.
                    targetNodeEx.Expand();
                    this.AfterDrop(sender, e);
                }
                else
                {
                    // Any other data format is refused.
                    e.Effect = DragDropEffects.None;
                }
            }
        }

        /// <summary>
        /// Runs repeatedly while the pointer moves. It sets e.Effect to allow or refuse the drop
        /// and moves the selection onto the hovered node as a visible target marker. For tree nodes
        /// it also records the drag source for DragNode and MoveOriginParent.
        /// </summary>
        private void treeView_DragOver(object sender, DragEventArgs e)
        {
            if (this.g_NodeDragDropEvent)
            {
                if (e.Data.GetDataPresent(typeof(TreeNodeEx)))
                {
                    TreeNodeEx data = (TreeNodeEx)e.Data.GetData(typeof(TreeNodeEx));
                    // Roots can be dragged only when ParentNodeMove is true; children only when
                    // ChildNodeMove is true.
                    if (data.Parent == null)
                    {
                        if (!this.gb_ParentNodeMove)
                        {
                            e.Effect = DragDropEffects.None;
                            return;
                        }
                    }
                    else
                    {
                        if (!this.gb_ChildNodeMove)
                        {
                            e.Effect = DragDropEffects.None;
                            return;
                        }
                        // A child cannot be dragged out of a group whose root Tag starts with "1";
                        // ItemDrag repeats this check before removing anything.
                        if (Convert.ToInt32(data.Parent.Tag.ToString().Substring(0, 1)) == 1)
                        {
                            e.Effect = DragDropEffects.None;
                            return;
                        }
                    }
                    e.Effect = DragDropEffects.Move;
                    if (e.Effect != DragDropEffects.None)
                    {
                        TreeView view = (TreeView)sender;
                        TreeNodeEx uPTrgNode = (TreeNodeEx)view.GetNodeAt(view.PointToClient(new Point(e.X, e.Y)));
                        if (this.g_NodeDragEvent)
                        {
                            if ((uPTrgNode != null) && (uPTrgNode != data))
                            {
                                // A dragged root reaches this point only when gb_ParentNodeMove is
                                // true, so this refuses a root over any child; DragDrop's root
                                // insert relies on that.
                                if (this.gb_ParentNodeMove && ((data.Parent == null) && (uPTrgNode.Parent != null)))
                                {
                                    e.Effect = DragDropEffects.None;
                                    return;
                                }
                                if (!uPTrgNode.IsSelected)
                                {
                                    view.SelectedNode = uPTrgNode;
                                }
                                // A dragged root is recorded as its own group root.
                                this.g_OriginParent = (TreeNodeEx)data.Parent;
                                if (this.g_OriginParent == null)
                                {
                                    this.g_OriginParent = data;
                                }
                                this.g_OriginSource = data;
                            }
                            else
                            {
                                e.Effect = DragDropEffects.None;
                                return;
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
                    // The tree needs at least one root before it accepts ListView items.
                    e.Effect = DragDropEffects.Move;
                    if (e.Effect != DragDropEffects.None)
                    {
                        TreeView senderView = (TreeView)sender;
                        if (senderView.Nodes.Count == 0)
                        {
                            e.Effect = DragDropEffects.None;
                            return;
                        }
                        TreeNodeEx hoverNode = (TreeNodeEx)senderView.GetNodeAt(senderView.PointToClient(new Point(e.X, e.Y)));
                        // A hovered node is refused when its group root's Tag starts with "1",
                        // whether it is the root itself or one of its children.
                        if (hoverNode != null)
                        {
                            TreeNodeEx parent = (TreeNodeEx)hoverNode.Parent;
                            if (parent == null)
                            {
                                if (Convert.ToInt32(hoverNode.Tag.ToString().Substring(0, 1)) == 1)
                                {
                                    e.Effect = DragDropEffects.None;
                                    return;
                                }
                            }
                            else if (Convert.ToInt32(parent.Tag.ToString().Substring(0, 1)) == 1)
                            {
                                e.Effect = DragDropEffects.None;
                                return;
                            }
                            if (!hoverNode.IsSelected)
                            {
                                // Focus makes the tree draw the new selection as selected while
                                // the pointer is over it.
                                senderView.Focus();
                                senderView.SelectedNode = hoverNode;
                            }
                        }
                        else
                        {
                            // Over empty space the target becomes the end of the last group: its
                            // last child, or the root itself when it has no children.
                            int rootCount = senderView.Nodes.Count;
                            if (rootCount > 0)
                            {
                                // 마지막 자식
                                TreeNodeEx lastRoot = (TreeNodeEx)senderView.Nodes[rootCount - 1];
                                if (Convert.ToInt32(lastRoot.Tag.ToString().Substring(0, 1)) == 1)
                                {
                                    e.Effect = DragDropEffects.None;
                                    return;
                                }
                                else
                                {
                                    int childCount = lastRoot.Nodes.Count;
                                    if (childCount > 0)
                                    {
                                        hoverNode = (TreeNodeEx)lastRoot.Nodes[childCount - 1];
                                    }
                                    else
                                    {
                                        hoverNode = lastRoot;
                                    }
                                    senderView.Focus();
                                    senderView.SelectedNode = hoverNode;
                                }
                            }
                            else
                            {
                                e.Effect = DragDropEffects.None;
                            }
                        }
                    }
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
        }

        /// <summary>
        /// Starts a drag of the pressed node. Because DoDragDrop returns only after the drop ends,
        /// the code after it is the removal half of a move.
        /// </summary>
        private void treeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (this.g_NodeDragDropEvent)
            {
                TreeView view = (TreeView)sender;
                TreeNodeEx item = (TreeNodeEx)e.Item;
                view.SelectedNode = item;
                view.Focus();
                // DoDragDrop returns the effect that DragDrop left in e.Effect; Move means a clone
                // was inserted, so the original is removed below.
                DragDropEffects effect = view.DoDragDrop(e.Item, DragDropEffects.All);
                TreeNodeEx parent = (TreeNodeEx)item.Parent;
                if (parent == null)
                {
                    if (!this.gb_ParentNodeMove)
                    {
                        parent = item;
                        effect = DragDropEffects.None;
                        return;
                    }
                    if ((effect & DragDropEffects.Move) == DragDropEffects.Move)
                    {
                        // The clone was inserted before this removal, so indices of later roots
                        // shift by one, as traced in DragDrop.
                        view.Nodes.Remove((TreeNodeEx)e.Item);
                        if (this.g_NodeRemoveEvent)
                        {
                            this.AfterRemove(sender, e);
                        }
                    }
                }
                else if (!this.gb_ChildNodeMove)
                {
                    effect = DragDropEffects.None;
                    return;
                }
                else
                {
                    // Children of a group whose root Tag starts with "1" are never removed,
                    // matching the refusal in DragOver.
                    if (Convert.ToInt32(parent.Tag.ToString().Substring(0, 1)) == 1)
                    {
                        effect = DragDropEffects.None;
                        return;
                    }
                    if ((effect & DragDropEffects.Move) == DragDropEffects.Move)
                    {
                        // Nodes.Remove detaches the item from its own parent, so calling it on the
                        // root collection also removes a child node.
                        view.Nodes.Remove((TreeNodeEx)e.Item);
                        if (this.g_NodeRemoveEvent)
                        {
                            this.AfterRemove(sender, e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the tree 4 pixels narrower and shorter than the control whenever the control is
        /// resized.
        /// </summary>
        private void Evviren_TreeView_Resize(object sender, EventArgs e)
        {
            UserControl control = (UserControl)sender;
            this.treeView.Width = control.Width - 4;
            this.treeView.Height = control.Height - 4;
        }

        /// <summary>
        /// Selection changes reach the parent only when NodeSelectEvent is true.
        /// </summary>
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (this.g_NodeSelectEvent)
            {
                this.AfterNodeSelect(sender, e);
            }
        }





        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer's components container when disposing, then lets the base class
        /// release the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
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
