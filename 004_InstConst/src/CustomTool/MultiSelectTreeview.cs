/*
 * Extends TreeView with its own multi-selection list, kept apart from the single native
 * SelectedNode. Selection events update SelectedNodes according to the Ctrl or Shift modifier, and
 * owner-drawn text paints every node in that list with highlight colours. OnBeforeSelect records
 * the previous node so that OnAfterSelect can build a Shift range among siblings, while a plain
 * click resets the list to the clicked node. Callers read SelectedNodes and can drop the whole
 * selection through NodesClear.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Inst_Const.CustomTool
{
    public class MultiSelectTreeview : TreeView
    {
        // Create a new MultiTreeNodeCollections object to hold selected tree nodes
        private MultiTreeNodeCollection _SelectedNodes = new MultiTreeNodeCollection();
        // Create a node that stores the last selected node
        private TreeNode lastSelctNode = null;

        public MultiSelectTreeview()
        {
            // Set DrawMode to "OwnerDrawText". Otherwise, you cannot change the color of the text
            this.DrawMode = TreeViewDrawMode.OwnerDrawText;
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            // This runs before the native selection moves, so SelectedNode still holds the
            // previous node. OnAfterSelect uses it as the anchor of a Shift range.
            lastSelctNode = this.SelectedNode;
            base.OnBeforeSelect(e);
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            // Selections raised by expanding a node leave the multi-selection as it is.
            if (e.Action != TreeViewAction.Expand)
            {
                // Determine the keys that are pressed;
                if (Control.ModifierKeys == Keys.Control)
                {
                    // Ctrl toggles the clicked node, but the last remaining node is never removed.
                    // A Ctrl-click on the only selected node therefore keeps it selected.
                    if (!(this.SelectedNodes.Contains(e.Node)))
                    {
                        this.SelectedNodes.Add(e.Node);
                    }
                    else if ((this.SelectedNodes.Count > 1))
                    {
                        this.SelectedNodes.Remove(e.Node);
                    }
                }
                else if (Control.ModifierKeys == Keys.Shift)
                {
                    // Shift needs an anchor; with none, the list is left unchanged.
                    if (!(lastSelctNode == null))
                    {
                        int x = 0;
                        int y = 0;

                        // x and y become the lower and upper sibling index. For example, anchor
                        // index 5 and clicked index 2 give x = 2 and y = 5.
                        if (lastSelctNode.Index < e.Node.Index)
                        {
                            x = lastSelctNode.Index;
                            y = e.Node.Index;
                        }
                        else
                        {
                            x = e.Node.Index;
                            y = lastSelctNode.Index;
                        }

                        // The range is walked over the clicked node's siblings, or over the root
                        // nodes when it has no parent. Only the anchor's Index is compared, so an
                        // anchor under another parent contributes just its index number.
                        TreeNode parseNode = e.Node.Parent;
                        TreeNodeCollection siblings = (parseNode == null) ? this.Nodes : parseNode.Nodes;
                        foreach (TreeNode subNode in siblings)
                        {
                            if ((subNode.Index >= x) && (subNode.Index <= y))
                            {
                                this.SelectedNodes.Add(subNode);
                            }
                        }
                    }
                }
                else
                {
                    // A plain click replaces the list with the clicked node. A full Refresh is
                    // done only when more than one node was in the list, because the other nodes
                    // must then be repainted without highlight.
                    bool re = false;
                    if (this.SelectedNodes.Count > 1)
                    {
                        re = true;
                    }
                    this.SelectedNodes.Clear();
                    this.SelectedNodes.Add(e.Node);
                    if (re)
                    {
                        Refresh();
                    }
                }
            }
            base.OnAfterSelect(e);
        }

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            // This records whether the native control itself has this node selected, before e is
            // rebuilt below. It decides only whether the focus rectangle is drawn.
            bool regress = ((e.State & TreeNodeStates.Selected) == TreeNodeStates.Selected);
            Color backroundColor;
            Color foregroundColor;

            // Draw background for selected nodes
            if (SelectedNodes.Contains(e.Node))
            {
                // Nodes in the list are drawn as selected even when the native control has another
                // node selected. The event args are rebuilt so that base.OnDrawNode also sees the
                // Selected state.
                TreeNodeStates state = e.State | TreeNodeStates.Selected;
                e = new DrawTreeNodeEventArgs(e.Graphics, e.Node, e.Bounds, state);

                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);

                backroundColor = SystemColors.Highlight;
                foregroundColor = SystemColors.HighlightText;
                // When the tree shows no check boxes, Checked is set to mirror membership in the
                // multi-selection.
                if (e.Node.TreeView.CheckBoxes == false)
                    e.Node.Checked = true;
            }
            else
            {
                backroundColor = e.Node.BackColor;
                // An empty node colour falls back to the tree's own ForeColor.
                if (e.Node.ForeColor.IsEmpty)
                {
                    foregroundColor = this.ForeColor;
                }
                else
                {
                    foregroundColor = e.Node.ForeColor;
                }
                if (e.Node.TreeView.CheckBoxes == false)
                    e.Node.Checked = false;
            }
            TextRenderer.DrawText(e.Graphics, e.Node.Text, this.Font, e.Bounds, foregroundColor, backroundColor);

            // If the node has focus, draw the focus rectangle large, making it cover the node text.
            if (regress)
            {
                ControlPaint.DrawFocusRectangle(e.Graphics, e.Bounds);
            }
            base.OnDrawNode(e);
        }

        /// <summary>
        /// Setting true drops the whole multi-selection; the caller repaints with Refresh.
        /// </summary>
        public bool NodesClear
        {
            // Setting false has no effect.
            set
            {
                if (value)
                {
                    this.SelectedNodes.Clear();
                    // Clearing SelectedNode as well means OnBeforeSelect records a null anchor on
                    // the next click. A Shift-click straight after clearing then adds nothing.
                    this.SelectedNode = null;
                }
            }
        }

        /// <summary>
        /// The same list instance is returned for the life of the control, so changes a caller
        /// makes to it show up in the next paint.
        /// </summary>
        public MultiTreeNodeCollection SelectedNodes
        {
            get { return _SelectedNodes; }
        }

        // This class stores the multiple selected tree nodes
        public class MultiTreeNodeCollection : List<TreeNode>
        {
            public MultiTreeNodeCollection() : base()
            {
            }

            public MultiTreeNodeCollection(IEnumerable<TreeNode> nodes) : base(nodes)
            {
            }
        }
    }
}
