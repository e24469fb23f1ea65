/*
 * Shows one signal-amplifier segment: a header with its icon and name, counts for outdoor, indoor,
 * other and sum, divide and order buttons, up/down move buttons, and a tree of the segment's
 * nodes. The owner sets the index, count and data properties and then calls SetContent. SetContent
 * refreshes the header and sets the button state from the amplifier type and status. It also tags
 * the buttons and the tree with a "segment-divide" string and rebuilds the tree from DvSaNode.
 * Drops on the tree and clicks on divide and order are only forwarded as events to the owner,
 * while up and down are handled here through SignalAmpUtilsEx.
 */
using static Inst_Const.ClsSTC_GLB;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Inst_Const.CustomTool
{
	/// <summary>
	/// One signal-amplifier segment shown as a tree (SignalAmpSegmentUnit shows it as a list):
	/// the segment name and counts, the divide and order buttons, up/down moves and the units of
	/// the segment in treeViewSegment, whose nodes carry their D_SA_Node row (DataRowView) as Tag.
	/// </summary>
	public class SignalAmpSegmentUnitEx : UserControl
	{
		/// <summary>
		/// initControl reads this field only in the constructor, before any setter can run, so the
		/// divide button starts hidden; SetContent reads the property again later.
		/// </summary>
		private bool isDivideVisible;

		private bool isOrderVisible;

		private IContainer components;

		private GroupBox SegGroup;

		private MultiSelectTreeviewSeg treeViewSeg;

		private Button btnOrder;

		private Label lblSegSumCnt;

		private Label lblSegSum;

		private Label lblSegEtcCnt;

		private Label lblSegEtc;

		private Label lblSegInCnt;

		private Label lblSegIn;

		private Label lblSegOutCnt;

		private Label lblSegOut;

		private Button btnSegDown;

		private Button btnSegUp;

		private Label lblSegImage;

		private Label lblSegName;

		private Label lblSegBack;

		private Button btnDivide;

		/// <summary>
		/// Holds one entry per segment, read as SegmentIndex - 1.
		/// </summary>
		private SignalAmpUtils.SignalAmpMsgID[] segmentMsgID = new SignalAmpUtils.SignalAmpMsgID[32];

		/// <summary>
		/// Checked once on Load: when set, the group and the tree both grow by the control's height
		/// minus 190.
		/// </summary>
		public bool IsResize { get; set; }

		public int VrfIndex { get; set; }

		/// <summary>
		/// One-based: SetContent reads segmentMsgID at SegmentIndex - 1, so segment 1 uses entry 0
		/// and the value must lie from 1 to 32.
		/// </summary>
		public int SegmentIndex { get; set; }

		public int DivideIndex { get; set; }

		public bool IsDivideVisible
		{
			get { return isDivideVisible; }
			set { isDivideVisible = value; }
		}

		public bool IsOrderVisible
		{
			get { return isOrderVisible; }
			set { isOrderVisible = value; }
		}

		public string SignalAmpName { get; set; }

		public int OutdoorCount { get; set; }

		public int IndoorCount { get; set; }

		public int EtcCount { get; set; }

		public int SumCount { get; set; }

		/// <summary>
		/// Rows must carry Node_Name_G, Node_Uname, Parent_Node_Uname, Node_Status and Node_Kind; a
		/// null view leaves the tree empty.
		/// </summary>
		public DataView DvSaNode { get; set; }

		/// <summary>
		/// Serial wiring: every node of the segment stands at the top level of the tree.
		/// </summary>
		public bool bSerial { get; set; }

		/// <summary>
		/// The segment amplifier itself is not counted as an extra node (non-serial wiring).
		/// </summary>
		public bool bNotAdd { get; set; }

		public bool bTransDivide { get; set; }

		/// <summary>
		/// The node being moved between segments (kept by the screen in its panel's Tag).
		/// </summary>
		public TreeNode tnMove { get; set; }

		public MultiSelectTreeviewSeg treeViewSegment => treeViewSeg;

		public SignalAmpUtils.SignalAmpMsgID[] SegmentMsgID
		{
			get { return segmentMsgID; }
			set { segmentMsgID = value; }
		}

		/// <summary>
		/// The control moves nothing on a drop; the owner's handler receives the tree as sender and
		/// does the move.
		/// </summary>
		public event DragEventHandler TreeViewSegment_DragDrop;

		public event EventHandler DivideButtonClicked;

		public event EventHandler OrderButtonClicked;

		public SignalAmpSegmentUnitEx()
		{
			InitializeComponent();
			initControl();
		}

		private void SignalAmpSegmentUnitEx_Load(object sender, EventArgs e)
		{
			if (IsResize)
			{
				// For example, a control 290 high gives 100, so the group and the tree each grow
				// by 100; a shorter control gives a negative value and shrinks them.
				int heightChange = base.Height - 190;
				SegGroup.Height += heightChange;
				treeViewSeg.Height += heightChange;
			}
			// Captions come from the language table on Load and replace design-time texts such as
			// "Outdoor" and "Divide".
			setControlLanguage();
		}

		private void treeViewSeg_ItemDrag(object sender, ItemDragEventArgs e)
		{
			// All selected nodes are dragged together.
			treeViewSeg.DoDragDrop(treeViewSeg.SelectedNodes, DragDropEffects.Move);
		}

		private void treeViewSeg_DragEnter(object sender, DragEventArgs e)
		{
			// Every drag entering the tree is accepted as a move, whatever data it carries; the
			// owner's drop handler receives the data unchecked.
			e.Effect = DragDropEffects.Move;
		}

		private void treeViewSeg_DragDrop(object sender, DragEventArgs e)
		{
			if (this.TreeViewSegment_DragDrop != null)
			{
				this.TreeViewSegment_DragDrop(sender, e);
			}
		}

		private void btnDivide_Click(object sender, EventArgs e)
		{
			if (this.DivideButtonClicked != null)
			{
				this.DivideButtonClicked(sender, e);
			}
		}

		private void btnOrder_Click(object sender, EventArgs e)
		{
			if (this.OrderButtonClicked != null)
			{
				this.OrderButtonClicked(sender, e);
			}
		}

		private void btnSegUp_Click(object sender, EventArgs e)
		{
			// Direction 0 moves up and 1 moves down.
			SignalAmpUtilsEx.MoveUnitUpDownEx(bSerial, 0, treeViewSeg, VrfIndex);
		}

		private void btnSegDown_Click(object sender, EventArgs e)
		{
			SignalAmpUtilsEx.MoveUnitUpDownEx(bSerial, 1, treeViewSeg, VrfIndex);
		}

		private void initControl()
		{
			btnDivide.Visible = isDivideVisible;
			btnOrder.Visible = isOrderVisible;
			// Drops must be enabled on the tree for DragEnter and DragDrop to fire at all.
			treeViewSeg.AllowDrop = true;
		}

		public void SetContent()
		{
			int saType = SignalAmpUtilsEx.GetSaType(VrfIndex);
			int saStatus = SignalAmpUtilsEx.GetSaStatus(VrfIndex, SegmentIndex, DivideIndex);
			lblSegImage.Image = (Image)SignalAmpUtilsEx.GetSignalAmpIconSmall(saStatus);
			// The icon is hidden when SignalAmpName is null or empty, while the name label is
			// still set.
			lblSegImage.Visible = !string.IsNullOrEmpty(SignalAmpName);
			lblSegName.Text = SignalAmpName;
			if (IsDivideVisible)
			{
				// Shown only when DivideIndex is 0 and saType is not 1; saType 1 or DivideIndex 1
				// hides it.
				bool visible = saType != 1 && DivideIndex == 0;
				btnDivide.Visible = visible;
				// Status 2 disables the button unless this segment's message is SegmentIndoorOver;
				// for SegmentIndex 3, entry 2 is read.
				bool enabled = saStatus != 2 || segmentMsgID[SegmentIndex - 1] == SignalAmpUtils.SignalAmpMsgID.SegmentIndoorOver;
				btnDivide.Enabled = enabled;
			}
			else
			{
				btnDivide.Visible = false;
			}
			// The tag is set even when the button is hidden, so the owner's click handler can read
			// it from sender.
			btnDivide.Tag = makeTagString();
			// When IsOrderVisible is false, the order button keeps the visibility that initControl
			// gave it.
			if (IsOrderVisible)
			{
				btnOrder.Visible = true;
				btnOrder.Enabled = saStatus != 2;
			}
			btnOrder.Tag = makeTagString();
			lblSegOutCnt.Text = OutdoorCount.ToString();
			lblSegInCnt.Text = IndoorCount.ToString();
			lblSegEtcCnt.Text = EtcCount.ToString();
			// Only a sum above 64 turns red.
			lblSegSumCnt.Text = string.Format("{0}/{1}", SumCount, 64);
			// With SumCount 65 the label reads "65/64" in white on red; at 64 it returns to black
			// on white, so a later call clears the warning.
			if (SumCount > 64)
			{
				lblSegSumCnt.BackColor = Color.Red;
				lblSegSumCnt.ForeColor = Color.White;
			}
			else
			{
				lblSegSumCnt.BackColor = Color.White;
				lblSegSumCnt.ForeColor = Color.Black;
			}
			treeViewSeg.Tag = makeTagString();
			treeViewSeg.bSerial = bSerial;
			treeViewSeg.bTransDivide = bTransDivide;
			// The tree is cleared and rebuilt on every call, so any earlier selection is lost.
			setDataView2TreeView(DvSaNode, treeViewSeg);
			treeViewSeg.ExpandAll();
			base.Visible = true;
		}

		/// <summary>
		/// Fills the tree with the rows of the view, in view order. Each node holds its row as Tag;
		/// a row whose Parent_Node_Uname names a node already in the tree goes under that node,
		/// every other row stands at the top level.
		/// </summary>
		public void setDataView2TreeView(DataView dv, MultiSelectTreeviewSeg treeView)
		{
			treeView.BeginUpdate();
			// Selection is cleared together with the nodes, so SelectedNodes never holds nodes
			// that were removed.
			treeView.Nodes.Clear();
			treeView.SelectedNodes.Clear();
			if (dv != null)
			{
				Dictionary<string, TreeNode> nodes = new Dictionary<string, TreeNode>();
				for (int i = 0; i < dv.Count; i++)
				{
					DataRowView drv = dv[i];
					TreeNode node = new TreeNode(drv["Node_Name_G"].ToString());
					node.Tag = drv;
					node.ImageIndex = getImageIndex(drv.Row);
					node.SelectedImageIndex = node.ImageIndex;

					TreeNode parent;
					// A parent is found only when its row came earlier in the view; a row listed
					// before its parent stays at the top level.
					if (nodes.TryGetValue(drv["Parent_Node_Uname"].ToString(), out parent))
					{
						parent.Nodes.Add(node);
					}
					else
					{
						treeView.Nodes.Add(node);
					}
					// A repeated Node_Uname replaces the earlier entry, so later children attach
					// to the newest node with that name.
					nodes[drv["Node_Uname"].ToString()] = node;
				}
			}
			treeView.EndUpdate();
		}

		/// <summary>
		/// Icon of a node: the node status added to the start of its kind's icon block, the same
		/// blocks as the list view of a segment uses.
		/// </summary>
		private int getImageIndex(DataRow drc)
		{
			int status = STC_GLB.Cnvrt_int(0, drc["Node_Status"].ToString());
			string kind = drc["Node_Kind"].ToString();
			// The kind is cut or padded to four characters before matching, so "AB" becomes "AB"
			// plus two spaces, and a longer kind is matched on its first four characters.
			kind = kind.Length > 4 ? kind.Substring(0, 4) : kind.PadRight(4);
			switch (kind)
			{
				case enm_Ctrl_Knd.enm_Outd:
					return status;
				case enm_Ctrl_Knd.enm_Indo:
					// Indoor icons start at 10: status 2 gives icon 12, whereas outdoor icons use
					// the status itself.
					return status + 10;
				case enm_Ctrl_Knd.enm_Netw:
				case enm_Ctrl_Knd.enm_Lon:
					return status + Utils._NetConvImgStrtIdx;
				case enm_Ctrl_Knd.enm_SC:
				case enm_Ctrl_Knd.enm_scn:
				case enm_Ctrl_Knd.enm_scnz:
					return status + Utils._SysConImgStrtIdx;
				case enm_Ctrl_Knd.enm_SL:
				case enm_Ctrl_Knd.enm_scnl:
					return status + Utils._SysConLiteImgStrtIdx;
				case enm_Ctrl_Knd.enm_GR:
				case enm_Ctrl_Knd.enm_grp:
				case enm_Ctrl_Knd.enm_GRU:
				case enm_Ctrl_Knd.enm_grpu:
					return status + Utils._GroupRemoteImgStrtIdx;
				case enm_Ctrl_Knd.enm_TP:
				case enm_Ctrl_Knd.enm_tch:
				case enm_Ctrl_Knd.enm_tchz:
					return status + Utils._TouchpanelImgStrtIdx;
				case enm_Ctrl_Knd.enm_CR:
				case enm_Ctrl_Knd.enm_ctrl:
					return status + Utils._CentalConImgStrtIdx;
				case enm_Ctrl_Knd.enm_R1:
					return status + Utils._RBunit_1_ImgStrtIdx;
				case enm_Ctrl_Knd.enm_R4:
				case enm_Ctrl_Knd.enm_R8:
				case enm_Ctrl_Knd.enm_R12:
					return status + Utils._RBunit_4_ImgStrtIdx;
				case enm_Ctrl_Knd.enm_bac:
				case enm_Ctrl_Knd.enm_bacz:
					return status + Utils._Bacnet_Image_Index;
				case enm_Ctrl_Knd.enm_mdbs:
				case enm_Ctrl_Knd.enm_bach:
				case enm_Ctrl_Knd.enm_knx:
					return status + Utils._Modbus_Image_Index;
				default:
					return -1;
			}
		}

		private string makeTagString()
		{
			// "segment-divide", for example "2-0".
			return $"{SegmentIndex}-{DivideIndex}";
		}

		public int GetSelectedIndex()
		{
			// node.Index is the position among the node's siblings, not in the whole tree, so a
			// child counts from 0 under its parent; the method gives -1 when nothing is selected.
			TreeNode node = treeViewSeg.SelectedNode;
			if (node == null)
			{
				return -1;
			}
			return node.Index;
		}

		private void setControlLanguage()
		{
			lblSegOut.Text = STC_GLB.mgo_Dba.Get_Language(132, 1, 5, 1);
			lblSegIn.Text = STC_GLB.mgo_Dba.Get_Language(132, 1, 5, 2);
			lblSegEtc.Text = STC_GLB.mgo_Dba.Get_Language(132, 1, 5, 3);
			lblSegSum.Text = STC_GLB.mgo_Dba.Get_Language(132, 1, 5, 4);
			btnDivide.Text = STC_GLB.mgo_Dba.Get_Language(132, 1, 5, 5);
			btnOrder.Text = STC_GLB.mgo_Dba.Get_Language(132, 1, 5, 6);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds one of the eight count and caption labels: all sit at y 25 and are 24 high, and
		/// only the position, width, text and alignment differ.
		/// </summary>
		private Label newCountLabel(string name, string text, int x, int width, ContentAlignment align)
		{
			Label lbl = new Label();
			lbl.BackColor = SystemColors.ButtonHighlight;
			lbl.BorderStyle = BorderStyle.FixedSingle;
			lbl.Font = new Font("Arial", 9f);
			lbl.Location = new Point(x, 25);
			lbl.Name = name;
			lbl.Size = new Size(width, 24);
			lbl.Text = text;
			lbl.TextAlign = align;
			return lbl;
		}

		private void InitializeComponent()
		{
			this.SegGroup = new GroupBox();
			this.btnDivide = new Button();
			this.treeViewSeg = new MultiSelectTreeviewSeg();
			this.btnOrder = new Button();
			this.lblSegOut = newCountLabel("lblSegOut", "Outdoor", 0, 74, ContentAlignment.MiddleLeft);
			this.lblSegOutCnt = newCountLabel("lblSegOutCnt", "0", 73, 39, ContentAlignment.MiddleRight);
			this.lblSegIn = newCountLabel("lblSegIn", "Indoor", 112, 74, ContentAlignment.MiddleLeft);
			this.lblSegInCnt = newCountLabel("lblSegInCnt", "0", 184, 39, ContentAlignment.MiddleRight);
			this.lblSegEtc = newCountLabel("lblSegEtc", "etc", 223, 61, ContentAlignment.MiddleLeft);
			this.lblSegEtcCnt = newCountLabel("lblSegEtcCnt", "0", 283, 39, ContentAlignment.MiddleRight);
			this.lblSegSum = newCountLabel("lblSegSum", "sum", 321, 47, ContentAlignment.MiddleLeft);
			this.lblSegSumCnt = newCountLabel("lblSegSumCnt", "0/64", 367, 58, ContentAlignment.MiddleRight);
			this.btnSegDown = new Button();
			this.btnSegUp = new Button();
			this.lblSegImage = new Label();
			this.lblSegName = new Label();
			this.lblSegBack = new Label();
			this.SegGroup.SuspendLayout();
			this.SuspendLayout();
			this.SegGroup.BackColor = SystemColors.Control;
			this.SegGroup.Controls.Add(this.btnDivide);
			this.SegGroup.Controls.Add(this.treeViewSeg);
			this.SegGroup.Controls.Add(this.btnOrder);
			this.SegGroup.Controls.Add(this.lblSegSumCnt);
			this.SegGroup.Controls.Add(this.lblSegSum);
			this.SegGroup.Controls.Add(this.lblSegEtcCnt);
			this.SegGroup.Controls.Add(this.lblSegEtc);
			this.SegGroup.Controls.Add(this.lblSegInCnt);
			this.SegGroup.Controls.Add(this.lblSegIn);
			this.SegGroup.Controls.Add(this.lblSegOutCnt);
			this.SegGroup.Controls.Add(this.lblSegOut);
			this.SegGroup.Controls.Add(this.btnSegDown);
			this.SegGroup.Controls.Add(this.btnSegUp);
			this.SegGroup.Controls.Add(this.lblSegImage);
			this.SegGroup.Controls.Add(this.lblSegName);
			this.SegGroup.Controls.Add(this.lblSegBack);
			this.SegGroup.Location = new Point(0, 0);
			this.SegGroup.Name = "SegGroup";
			this.SegGroup.Size = new Size(425, 232);
			this.SegGroup.TabStop = false;
			this.btnDivide.Font = new Font("Arial", 7f);
			this.btnDivide.Location = new Point(172, 1);
			this.btnDivide.Name = "btnDivide";
			this.btnDivide.Size = new Size(69, 24);
			this.btnDivide.Text = "Divide";
			this.btnDivide.UseVisualStyleBackColor = true;
			this.btnDivide.Click += new EventHandler(btnDivide_Click);
			this.treeViewSeg.Font = new Font("Arial", 9f);
			this.treeViewSeg.Location = new Point(0, 50);
			this.treeViewSeg.Name = "treeViewSeg";
			this.treeViewSeg.Size = new Size(424, 180);
			this.treeViewSeg.ItemDrag += new ItemDragEventHandler(treeViewSeg_ItemDrag);
			this.treeViewSeg.DragEnter += new DragEventHandler(treeViewSeg_DragEnter);
			this.treeViewSeg.DragDrop += new DragEventHandler(treeViewSeg_DragDrop);
			this.btnOrder.Font = new Font("Arial", 7f);
			this.btnOrder.Location = new Point(249, 1);
			this.btnOrder.Name = "btnOrder";
			this.btnOrder.Size = new Size(69, 24);
			this.btnOrder.Text = "Order";
			this.btnOrder.UseVisualStyleBackColor = true;
			this.btnOrder.Click += new EventHandler(btnOrder_Click);
			this.btnSegDown.Location = new Point(372, 1);
			this.btnSegDown.Name = "btnSegDown";
			this.btnSegDown.Size = new Size(37, 25);
			this.btnSegDown.Text = "\u25BC";
			this.btnSegDown.UseVisualStyleBackColor = true;
			this.btnSegDown.Click += new EventHandler(btnSegDown_Click);
			this.btnSegUp.Location = new Point(327, 1);
			this.btnSegUp.Name = "btnSegUp";
			this.btnSegUp.Size = new Size(37, 25);
			this.btnSegUp.Text = "\u25B2";
			this.btnSegUp.UseVisualStyleBackColor = true;
			this.btnSegUp.Click += new EventHandler(btnSegUp_Click);
			this.lblSegImage.BackColor = Color.White;
			this.lblSegImage.Location = new Point(1, 1);
			this.lblSegImage.Name = "lblSegImage";
			this.lblSegImage.Size = new Size(43, 25);
			this.lblSegName.BackColor = SystemColors.ButtonHighlight;
			this.lblSegName.BorderStyle = BorderStyle.FixedSingle;
			this.lblSegName.Font = new Font("Arial", 9f);
			this.lblSegName.Location = new Point(51, 0);
			this.lblSegName.Name = "lblSegName";
			this.lblSegName.Size = new Size(374, 26);
			this.lblSegName.TextAlign = ContentAlignment.MiddleLeft;
			this.lblSegBack.BackColor = SystemColors.ButtonHighlight;
			this.lblSegBack.BorderStyle = BorderStyle.FixedSingle;
			this.lblSegBack.Location = new Point(0, 0);
			this.lblSegBack.Name = "lblSegBack";
			this.lblSegBack.Size = new Size(425, 26);
			base.AutoScaleDimensions = new SizeF(8f, 15f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.SegGroup);
			base.Margin = new Padding(4);
			base.Name = "SignalAmpSegmentUnitEx";
			base.Size = new Size(427, 238);
			base.Load += new EventHandler(SignalAmpSegmentUnitEx_Load);
			this.SegGroup.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
