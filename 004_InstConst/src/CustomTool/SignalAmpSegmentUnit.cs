/*
 * A WinForms user control that shows one segment of a signal amp: an icon, a name, outdoor, indoor
 * and other counts measured against a limit of 64, and a list view bound to node data. The owner
 * sets the index, count and data properties, then calls SetContent to push them into the child
 * controls. Load adjusts the height and applies translated captions. Drag-drop, item selection and
 * Divide/Order clicks are passed on as this control's own events, while the up/down buttons move
 * list items through SignalAmpUtils directly.
 */
using static Inst_Const.ClsSTC_GLB;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Inst_Const.CustomTool
{
	public class SignalAmpSegmentUnit : UserControl
	{
		private bool isDivideVisible;

		private bool isOrderVisible;

		private IContainer components;

		private GroupBox SegGroup;

		private Evviren_ListView evviren_ListViewSeg;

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
		/// SetContent reads this at SegmentIndex - 1, so SegmentIndex 1 maps to element 0; the read
		/// happens only when the status is 2.
		/// </summary>
		private SignalAmpUtils.SignalAmpMsgID[] segmentMsgID = new SignalAmpUtils.SignalAmpMsgID[32];

		/// <summary>
		/// Read once in Load, so it must be set before the control is first shown.
		/// </summary>
		public bool IsResize
		{
			get;
			set;
		}

		public int VrfIndex
		{
			get;
			set;
		}

		public int SegmentIndex
		{
			get;
			set;
		}

		public int DivideIndex
		{
			get;
			set;
		}

		/// <summary>
		/// The constructor calls initControl before any caller can set this, so both buttons start
		/// hidden; this flag takes effect only through SetContent.
		/// </summary>
		public bool IsDivideVisible
		{
			get
			{
				return isDivideVisible;
			}
			set
			{
				isDivideVisible = value;
			}
		}

		public bool IsOrderVisible
		{
			get
			{
				return isOrderVisible;
			}
			set
			{
				isOrderVisible = value;
			}
		}

		public string SignalAmpName
		{
			get;
			set;
		}

		public int OutdoorCount
		{
			get;
			set;
		}

		public int IndoorCount
		{
			get;
			set;
		}

		public int EtcCount
		{
			get;
			set;
		}

		public int SumCount
		{
			get;
			set;
		}

		public DataView DvSaNode
		{
			get;
			set;
		}

		public Evviren_ListView ListView => evviren_ListViewSeg;

		public SignalAmpUtils.SignalAmpMsgID[] SegmentMsgID
		{
			get
			{
				return segmentMsgID;
			}
			set
			{
				segmentMsgID = value;
			}
		}

		public event DragEventHandler Evviren_ListViewSeg_DragDrop;

		public event EventHandler Evviren_ListViewSeg_AfterItemeSelectd;

		public event EventHandler DivideButtonClicked;

		public event EventHandler OrderButtonClicked;

		[DllImport("user32", EntryPoint = "ShowScrollBar")]
		public static extern int ShowScrollBar(IntPtr handle, int wBar, int bShow);

		public SignalAmpSegmentUnit()
		{
			InitializeComponent();
			initControl();
		}

		private void SignalAmpSegmentUnit_Load(object sender, EventArgs e)
		{
			if (IsResize)
			{
				// The list and group box grow by the control's height minus 190; for example, a
				// Height of 290 adds 100, making the list 280 tall.
				int heightChange = base.Height - 190;
				SegGroup.Height += heightChange;
				evviren_ListViewSeg.Height += heightChange;
			}
			setControlLanguage();
		}

		private void evviren_ListViewSeg_AfterItemeSelectd(object sender, EventArgs e)
		{
			if (this.Evviren_ListViewSeg_AfterItemeSelectd != null)
			{
				this.Evviren_ListViewSeg_AfterItemeSelectd(sender, e);
			}
		}

		private void evviren_ListViewSeg_DragEnter(object sender, DragEventArgs e)
		{
			// Any dragged data is accepted as a copy; what the drop actually does is left to
			// subscribers of Evviren_ListViewSeg_DragDrop.
			e.Effect = DragDropEffects.Copy;
		}

		private void evviren_ListViewSeg_DragDrop(object sender, DragEventArgs e)
		{
			if (this.Evviren_ListViewSeg_DragDrop != null)
			{
				this.Evviren_ListViewSeg_DragDrop(sender, e);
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
			// Passes 0 for the up button and 1 for the down button, together with the VRF index,
			// to the shared mover.
			SignalAmpUtils.MoveUnitUpDown(0, evviren_ListViewSeg, VrfIndex);
		}

		private void btnSegDown_Click(object sender, EventArgs e)
		{
			SignalAmpUtils.MoveUnitUpDown(1, evviren_ListViewSeg, VrfIndex);
		}

		private void initControl()
		{
			btnDivide.Visible = isDivideVisible;
			btnOrder.Visible = isOrderVisible;
			evviren_ListViewSeg.ItemSelectEvent = true;
			evviren_ListViewSeg.MultiSelect = true;
			evviren_ListViewSeg.AllowDrop = true;
			evviren_ListViewSeg.DropAvailable = false;
		}

		public void SetContent()
		{
			int saType = SignalAmpUtils.GetSaType(VrfIndex);
			int saStatus = SignalAmpUtils.GetSaStatus(VrfIndex, SegmentIndex, DivideIndex);
			lblSegImage.Image = (Image)SignalAmpUtils.GetSignalAmpIconSmall(saStatus);
			lblSegImage.Visible = !string.IsNullOrEmpty(SignalAmpName);
			lblSegName.Text = SignalAmpName;
			if (IsDivideVisible)
			{
				// Divide is offered only for the first division of a segment whose amp type is not
				// 1.
				bool visible = saType != 1 && DivideIndex == 0;
				btnDivide.Visible = visible;
				// Status 2 disables Divide, unless the segment's message is SegmentIndoorOver; the
				// array is read only in that case because of the short-circuit.
				bool enabled = saStatus != 2 || segmentMsgID[SegmentIndex - 1] == SignalAmpUtils.SignalAmpMsgID.SegmentIndoorOver;
				btnDivide.Enabled = enabled;
			}
			// The tag is "segment-divide"; for example, SegmentIndex 3 and DivideIndex 1 give
			// "3-1", so handlers that receive the button as sender can tell which segment it
			// belongs to.
			btnDivide.Tag = makeTagString();
			if (IsOrderVisible)
			{
				btnOrder.Visible = true;
				bool enabled2 = saStatus != 2;
				btnOrder.Enabled = enabled2;
			}
			btnOrder.Tag = makeTagString();
			lblSegOutCnt.Text = OutdoorCount.ToString();
			lblSegInCnt.Text = IndoorCount.ToString();
			lblSegEtcCnt.Text = EtcCount.ToString();
			// For example, SumCount 70 shows "70/64" in red with white text, while exactly 64
			// keeps the normal colours.
			lblSegSumCnt.Text = string.Format("{0}/{1}", SumCount, 64);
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
			evviren_ListViewSeg.Tag = makeTagString();
			evviren_ListViewSeg.DataSourseSA = DvSaNode;
			// The control becomes visible only after SetContent has filled it.
			base.Visible = true;
		}

		private string makeTagString()
		{
			return $"{SegmentIndex}-{DivideIndex}";
		}

		public int GetSelectedIndex()
		{
			// With MultiSelect on, only the first selected index is returned, and -1 is returned
			// when nothing is selected.
			System.Windows.Forms.ListView.SelectedIndexCollection selectedIndices = evviren_ListViewSeg.BaseControl.SelectedIndices;
			if (selectedIndices.Count <= 0)
			{
				return -1;
			}
			return selectedIndices[0];
		}

		private void setControlLanguage()
		{
			// Each caption comes from the language table using fixed keys that differ only in the
			// last number.
			lblSegOut.Text = STC_GLB.mgo_Dba.Get_Language(132, 1, 5, 1);
			lblSegIn.Text = STC_GLB.mgo_Dba.Get_Language(132, 1, 5, 2);
			lblSegEtc.Text = STC_GLB.mgo_Dba.Get_Language(132, 1, 5, 3);
			lblSegSum.Text = STC_GLB.mgo_Dba.Get_Language(132, 1, 5, 4);
			btnDivide.Text = STC_GLB.mgo_Dba.Get_Language(132, 1, 5, 5);
			btnOrder.Text = STC_GLB.mgo_Dba.Get_Language(132, 1, 5, 6);
		}

		private void evviren_ListViewSeg_Layout(object sender, LayoutEventArgs e)
		{
			// In the Win32 ShowScrollBar call, wBar 0 selects the horizontal bar and bShow 0 hides
			// it; this is reapplied on every layout pass of the list.
			ShowScrollBar(evviren_ListViewSeg.Handle, 0, 0);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Inst_Const.CustomTool.SignalAmpSegmentUnit));
			this.SegGroup = new System.Windows.Forms.GroupBox();
			this.btnDivide = new System.Windows.Forms.Button();
			this.evviren_ListViewSeg = new Evviren_ListView();
			this.btnOrder = new System.Windows.Forms.Button();
			this.lblSegSumCnt = new System.Windows.Forms.Label();
			this.lblSegSum = new System.Windows.Forms.Label();
			this.lblSegEtcCnt = new System.Windows.Forms.Label();
			this.lblSegEtc = new System.Windows.Forms.Label();
			this.lblSegInCnt = new System.Windows.Forms.Label();
			this.lblSegIn = new System.Windows.Forms.Label();
			this.lblSegOutCnt = new System.Windows.Forms.Label();
			this.lblSegOut = new System.Windows.Forms.Label();
			this.btnSegDown = new System.Windows.Forms.Button();
			this.btnSegUp = new System.Windows.Forms.Button();
			this.lblSegImage = new System.Windows.Forms.Label();
			this.lblSegName = new System.Windows.Forms.Label();
			this.lblSegBack = new System.Windows.Forms.Label();
			this.SegGroup.SuspendLayout();
			this.SuspendLayout();
			this.SegGroup.BackColor = System.Drawing.SystemColors.Control;
			this.SegGroup.Controls.Add(this.btnDivide);
			this.SegGroup.Controls.Add(this.evviren_ListViewSeg);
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
			this.SegGroup.Location = new System.Drawing.Point(0, 0);
			this.SegGroup.Margin = new System.Windows.Forms.Padding(4);
			this.SegGroup.Name = "SegGroup";
			this.SegGroup.Padding = new System.Windows.Forms.Padding(4);
			this.SegGroup.Size = new System.Drawing.Size(425, 232);
			this.SegGroup.TabIndex = 80;
			this.SegGroup.TabStop = false;
			this.btnDivide.Font = new System.Drawing.Font("Arial", 7f);
			this.btnDivide.Location = new System.Drawing.Point(172, 1);
			this.btnDivide.Margin = new System.Windows.Forms.Padding(4);
			this.btnDivide.Name = "btnDivide";
			this.btnDivide.Size = new System.Drawing.Size(69, 24);
			this.btnDivide.TabIndex = 92;
			this.btnDivide.Text = "Divide";
			this.btnDivide.UseVisualStyleBackColor = true;
			this.btnDivide.Click += new System.EventHandler(btnDivide_Click);
			this.evviren_ListViewSeg.AddcheckBox = false;
			this.evviren_ListViewSeg.DataSourse = null;
			this.evviren_ListViewSeg.DataSourseOutdoor = null;
			this.evviren_ListViewSeg.DataSourseSA = null;
			this.evviren_ListViewSeg.ExceptIndoor = 0;
			this.evviren_ListViewSeg.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.evviren_ListViewSeg.ItemSelectEvent = false;
			this.evviren_ListViewSeg.Location = new System.Drawing.Point(0, 50);
			this.evviren_ListViewSeg.Margin = new System.Windows.Forms.Padding(0);
			this.evviren_ListViewSeg.MultiSelect = true;
			this.evviren_ListViewSeg.Name = "evviren_ListViewSeg";
			this.evviren_ListViewSeg.SA_Status = 0;
			this.evviren_ListViewSeg.Size = new System.Drawing.Size(424, 180);
			this.evviren_ListViewSeg.TabIndex = 91;
			this.evviren_ListViewSeg.AfterItemeSelectd += new Evviren_ListView.AfterItemSelectHandler(evviren_ListViewSeg_AfterItemeSelectd);
			this.evviren_ListViewSeg.DragDrop += new System.Windows.Forms.DragEventHandler(evviren_ListViewSeg_DragDrop);
			this.evviren_ListViewSeg.DragEnter += new System.Windows.Forms.DragEventHandler(evviren_ListViewSeg_DragEnter);
			this.evviren_ListViewSeg.Layout += new System.Windows.Forms.LayoutEventHandler(evviren_ListViewSeg_Layout);
			this.btnOrder.Font = new System.Drawing.Font("Arial", 7f);
			this.btnOrder.Location = new System.Drawing.Point(249, 1);
			this.btnOrder.Margin = new System.Windows.Forms.Padding(4);
			this.btnOrder.Name = "btnOrder";
			this.btnOrder.Size = new System.Drawing.Size(69, 24);
			this.btnOrder.TabIndex = 90;
			this.btnOrder.Text = "Order";
			this.btnOrder.UseVisualStyleBackColor = true;
			this.btnOrder.Click += new System.EventHandler(btnOrder_Click);
			this.lblSegSumCnt.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.lblSegSumCnt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblSegSumCnt.Font = new System.Drawing.Font("Arial", 9f);
			this.lblSegSumCnt.Location = new System.Drawing.Point(367, 25);
			this.lblSegSumCnt.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblSegSumCnt.Name = "lblSegSumCnt";
			this.lblSegSumCnt.Size = new System.Drawing.Size(58, 24);
			this.lblSegSumCnt.TabIndex = 83;
			this.lblSegSumCnt.Text = "56/64";
			this.lblSegSumCnt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblSegSum.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.lblSegSum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblSegSum.Font = new System.Drawing.Font("Arial", 9f);
			this.lblSegSum.Location = new System.Drawing.Point(321, 25);
			this.lblSegSum.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblSegSum.Name = "lblSegSum";
			this.lblSegSum.Size = new System.Drawing.Size(47, 24);
			this.lblSegSum.TabIndex = 82;
			this.lblSegSum.Text = "sum";
			this.lblSegSum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblSegEtcCnt.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.lblSegEtcCnt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblSegEtcCnt.Font = new System.Drawing.Font("Arial", 9f);
			this.lblSegEtcCnt.Location = new System.Drawing.Point(283, 25);
			this.lblSegEtcCnt.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblSegEtcCnt.Name = "lblSegEtcCnt";
			this.lblSegEtcCnt.Size = new System.Drawing.Size(39, 24);
			this.lblSegEtcCnt.TabIndex = 81;
			this.lblSegEtcCnt.Text = "2";
			this.lblSegEtcCnt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblSegEtc.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.lblSegEtc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblSegEtc.Font = new System.Drawing.Font("Arial", 9f);
			this.lblSegEtc.Location = new System.Drawing.Point(223, 25);
			this.lblSegEtc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblSegEtc.Name = "lblSegEtc";
			this.lblSegEtc.Size = new System.Drawing.Size(61, 24);
			this.lblSegEtc.TabIndex = 80;
			this.lblSegEtc.Text = "etc";
			this.lblSegEtc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblSegInCnt.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.lblSegInCnt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblSegInCnt.Font = new System.Drawing.Font("Arial", 9f);
			this.lblSegInCnt.Location = new System.Drawing.Point(184, 25);
			this.lblSegInCnt.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblSegInCnt.Name = "lblSegInCnt";
			this.lblSegInCnt.Size = new System.Drawing.Size(39, 24);
			this.lblSegInCnt.TabIndex = 79;
			this.lblSegInCnt.Text = "52";
			this.lblSegInCnt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblSegIn.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.lblSegIn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblSegIn.Font = new System.Drawing.Font("Arial", 9f);
			this.lblSegIn.Location = new System.Drawing.Point(112, 25);
			this.lblSegIn.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblSegIn.Name = "lblSegIn";
			this.lblSegIn.Size = new System.Drawing.Size(74, 24);
			this.lblSegIn.TabIndex = 78;
			this.lblSegIn.Text = "Indoor";
			this.lblSegIn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblSegOutCnt.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.lblSegOutCnt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblSegOutCnt.Font = new System.Drawing.Font("Arial", 9f);
			this.lblSegOutCnt.Location = new System.Drawing.Point(73, 25);
			this.lblSegOutCnt.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblSegOutCnt.Name = "lblSegOutCnt";
			this.lblSegOutCnt.Size = new System.Drawing.Size(39, 24);
			this.lblSegOutCnt.TabIndex = 77;
			this.lblSegOutCnt.Text = "2";
			this.lblSegOutCnt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblSegOut.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.lblSegOut.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblSegOut.Font = new System.Drawing.Font("Arial", 9f);
			this.lblSegOut.Location = new System.Drawing.Point(0, 25);
			this.lblSegOut.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblSegOut.Name = "lblSegOut";
			this.lblSegOut.Size = new System.Drawing.Size(74, 24);
			this.lblSegOut.TabIndex = 76;
			this.lblSegOut.Text = "Outdoor";
			this.lblSegOut.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSegDown.BackgroundImage = (System.Drawing.Image)resources.GetObject("btnSegDown.BackgroundImage");
			this.btnSegDown.Font = new System.Drawing.Font("MS UI Gothic", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
			this.btnSegDown.Location = new System.Drawing.Point(372, 1);
			this.btnSegDown.Margin = new System.Windows.Forms.Padding(4);
			this.btnSegDown.Name = "btnSegDown";
			this.btnSegDown.Size = new System.Drawing.Size(37, 25);
			this.btnSegDown.TabIndex = 85;
			this.btnSegDown.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnSegDown.UseVisualStyleBackColor = true;
			this.btnSegDown.Click += new System.EventHandler(btnSegDown_Click);
			this.btnSegUp.BackgroundImage = (System.Drawing.Image)resources.GetObject("btnSegUp.BackgroundImage");
			this.btnSegUp.Font = new System.Drawing.Font("MS UI Gothic", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
			this.btnSegUp.Location = new System.Drawing.Point(327, 1);
			this.btnSegUp.Margin = new System.Windows.Forms.Padding(4);
			this.btnSegUp.Name = "btnSegUp";
			this.btnSegUp.Size = new System.Drawing.Size(37, 25);
			this.btnSegUp.TabIndex = 84;
			this.btnSegUp.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnSegUp.UseVisualStyleBackColor = true;
			this.btnSegUp.Click += new System.EventHandler(btnSegUp_Click);
			this.lblSegImage.BackColor = System.Drawing.Color.White;
			this.lblSegImage.Font = new System.Drawing.Font("MS UI Gothic", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			this.lblSegImage.Image = (System.Drawing.Image)resources.GetObject("lblSegImage.Image");
			this.lblSegImage.Location = new System.Drawing.Point(1, 1);
			this.lblSegImage.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblSegImage.Name = "lblSegImage";
			this.lblSegImage.Size = new System.Drawing.Size(43, 25);
			this.lblSegImage.TabIndex = 87;
			this.lblSegImage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblSegName.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.lblSegName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblSegName.Font = new System.Drawing.Font("Arial", 9f);
			this.lblSegName.Location = new System.Drawing.Point(51, 0);
			this.lblSegName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblSegName.Name = "lblSegName";
			this.lblSegName.Size = new System.Drawing.Size(374, 26);
			this.lblSegName.TabIndex = 86;
			this.lblSegName.Text = "Sgamp1";
			this.lblSegName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblSegBack.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.lblSegBack.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblSegBack.Font = new System.Drawing.Font("MS UI Gothic", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			this.lblSegBack.Location = new System.Drawing.Point(0, 0);
			this.lblSegBack.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblSegBack.Name = "lblSegBack";
			this.lblSegBack.Size = new System.Drawing.Size(425, 26);
			this.lblSegBack.TabIndex = 88;
			this.lblSegBack.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			base.AutoScaleDimensions = new System.Drawing.SizeF(8f, 15f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.SegGroup);
			base.Margin = new System.Windows.Forms.Padding(4);
			base.Name = "SignalAmpSegmentUnit";
			base.Size = new System.Drawing.Size(427, 238);
			base.Load += new System.EventHandler(SignalAmpSegmentUnit_Load);
			this.SegGroup.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
