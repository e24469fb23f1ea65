/*
 * A WinForms user control that shows up to three indoor-unit labels (IndoorPipeUnit) on a picture
 * box and lets the user pick one of two branch types with radio buttons. Callers push unit data in
 * through IndrInfo or ForcedSet_IndoorInfo. Each path fills the labels, recounts the occupied
 * slots, then runs Check_BranchType, which forces rdBrnch5 when all three slots are used. Reads go
 * the other way: they copy label state back into the shared g_IndrInfo array, either every slot or
 * only the clicked ones. Dragging clicked labels starts a text drag that carries the control's
 * Name; a drop from another control raises IndoorDropEvent, while a drop onto itself only clears
 * the clicks.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
// The design program's own images, which this control names as Inst_Const.Resources.ResourceGif.
using Inst_Const = NewVRF;

namespace NewVRF.CustomTool
{
    public class BranchEquipment : UserControl
    {
        public event MstrRDBtnClickEventHandler MstrRDBtnClick;
        /// <summary>
        /// Fixed three-slot buffer that the getters refill and then return as the same array, so a
        /// later read changes the contents a caller already holds; the IndrInfo setter replaces it
        /// with the caller's array.
        /// </summary>
        private _IndrInfo[] g_IndrInfo = new _IndrInfo[3];
        /// <summary>
        /// The three labels created by Make_IndoorUnit; a slot counts as free for Set_IndoorInfo
        /// when its index is 0.
        /// </summary>
        private IndoorPipeUnit[] g_IndrUnit;
        /// <summary>
        /// Drag-threshold box centred on the mouse-down point; Rectangle.Empty means no press is
        /// pending.
        /// </summary>
        private Rectangle dragRangeRectangle = Rectangle.Empty;
        /// <summary>
        /// Count of labels with a non-empty INDR_Index; it changes only when get_AblIndoorNos runs.
        /// </summary>
        private int gi_AblIndoorNos;
        /// <summary>
        /// Text payload of the last drop, which is the Name of the control that started the drag.
        /// </summary>
        private string gs_DDfrom = "";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox BrbpictureBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdBrnch5;
        private System.Windows.Forms.RadioButton rdBrnch4;
        private System.Windows.Forms.RadioButton MstrradioButton;
        private System.Windows.Forms.PictureBox BB2Pbox;
        private System.Windows.Forms.PictureBox BrbModelpicture;
        private System.Windows.Forms.PictureBox BB3Pbox;
        private System.Windows.Forms.CheckBox checkBox1;

        public event IndrDropedEventHandlet IndoorDropEvent;

        /// <summary>
        /// The setter order matters: the labels are filled first, then recounted, and
        /// Check_BranchType reads that fresh count.
        /// </summary>
        public _IndrInfo[] IndrInfo
        {
            get
            {
                Get_IndoorInfo();
                return g_IndrInfo;
            }

            set
            {
                g_IndrInfo = value;
                Set_IndoorInfo();
                get_AblIndoorNos();
                Check_BranchType();
            }
        }

        /// <summary>
        /// Returns the shared array by position; slots whose label is not clicked come back
        /// blanked, with index 0 and empty strings.
        /// </summary>
        public _IndrInfo[] ClickedIndoorInfo
        {
            get
            {
                Get_ClickedIndoor();
                return g_IndrInfo;
            }
        }

        /// <summary>
        /// Recounted on every read, so the value reflects any direct label changes.
        /// </summary>
        public int AblableIndoorNos
        {
            get
            {
                get_AblIndoorNos();
                return gi_AblIndoorNos;
            }
        }

        public RadioButton MasterRDButn
        {
            get
            {
                return MstrradioButton;
            }

            set
            {
                MstrradioButton = value;
            }
        }

        public RadioButton BranchTypeRDB4
        {
            get
            {
                return rdBrnch4;
            }
        }

        public RadioButton BranchTypeRDB5
        {
            get
            {
                return rdBrnch5;
            }
        }

        public string DragObjName
        {
            get
            {
                return gs_DDfrom;
            }
        }

        /// <summary>
        /// Setting the text also reveals the checkbox, which the constructor hides.
        /// </summary>
        public string BB_OptionName
        {
            set
            {
                checkBox1.Text = value;
                checkBox1.Visible = true;
            }
        }

        public bool Is_Checked_BBOption
        {
            get
            {
                return checkBox1.Checked;
            }

            set
            {
                checkBox1.Checked = value;
            }
        }

        public BranchEquipment()
        {
            InitializeComponent();
            BrbModelpicture.BackgroundImage = Inst_Const.Resources.ResourceGif.img_BranchBox3_L;
            BrbModelpicture.BackgroundImageLayout = ImageLayout.Stretch;
            BB2Pbox.BackgroundImage = Inst_Const.Resources.ResourceGif.img_BranchBox2;
            BB3Pbox.BackgroundImage = Inst_Const.Resources.ResourceGif.img_BranchBox3;
            BB2Pbox.BackgroundImageLayout = ImageLayout.Stretch;
            BB3Pbox.BackgroundImageLayout = ImageLayout.Stretch;
            MstrradioButton.Click += new EventHandler(radioButton_Click);
            BB2Pbox.Click += new EventHandler(BBPbox_Click);
            BB3Pbox.Click += new EventHandler(BBPbox_Click);
            rdBrnch4.CheckedChanged += new EventHandler(rdBrnch_CheckedChanged);
            // Must run before the loop below, which indexes the g_IndrUnit array this call
            // creates.
            Make_IndoorUnit();
            checkBox1.Visible = false;
            // All labels share the same mouse handlers, so a drag can start from any of them; e.X
            // and e.Y are relative to the label pressed.
            for (int i = 0; i < 3; i++)
            {
                g_IndrUnit[i].MouseDown += BranchEquipment_MouseDown;
                g_IndrUnit[i].MouseMove += BranchEquipment_MouseMove;
                g_IndrUnit[i].MouseUp += BranchEquipment_MouseUp;
            }
            // DragOver must set an effect, or the drop is refused and DragDrop never fires.
            BrbpictureBox.AllowDrop = true;
            BrbpictureBox.DragOver += new DragEventHandler(BrbpictureBox_DragOver);
            BrbpictureBox.DragDrop += new DragEventHandler(BrbpictureBox_DragDrop);
        }

        /// <summary>
        /// Comparing the payload with this.Name tells a drop from another control apart from a drop
        /// back onto this one; the self-drop only unclicks every label and changes no data.
        /// </summary>
        private void BrbpictureBox_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text))
            {
                gs_DDfrom = (string)e.Data.GetData(DataFormats.Text);
                if (gs_DDfrom != this.Name)
                {
                    IndoorDropEvent(this, e);
                }
                else
                {
                    AllIndoor_Clicked(false);
                }
            }
        }
        /// <summary>
        /// Only text data gets the Move effect; other data keeps the default None and cannot be
        /// dropped here.
        /// </summary>
        private void BrbpictureBox_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text))
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        private void BranchEquipment_MouseUp(object sender, MouseEventArgs e)
        {
            dragRangeRectangle = Rectangle.Empty;
            return;
        }

        /// <summary>
        /// The drag starts only when all four checks pass, in order: left button held, a press
        /// recorded, at least one label clicked, and the pointer outside the threshold box. The
        /// Get_ClickedIndoor check also refills g_IndrInfo as a side effect. Example: a box
        /// (8,8,4,4) contains x 8 to 11, so moving to (12,10) starts the drag.
        /// </summary>
        private void BranchEquipment_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) { return; }
            if (dragRangeRectangle == Rectangle.Empty) { return; }

            if (Get_ClickedIndoor() == 0) { return; }

            if (dragRangeRectangle.Contains(e.X, e.Y)) { return; }

            // DoDragDrop does not return until the drag ends; the box is then reset so the next
            // move needs a fresh press.
            this.BrbpictureBox.DoDragDrop(this.Name, DragDropEffects.All);
            dragRangeRectangle = Rectangle.Empty;
        }

        private void BranchEquipment_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Size dragSize = SystemInformation.DragSize;
                // Example: DragSize 4x4 and a press at (10,10) give the box (8,8,4,4).
                dragRangeRectangle = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);
            }
        }

        /// <summary>
        /// Entries with a non-zero index go into the first label whose index is 0, so they fill
        /// gaps and do not keep their positions. Labels already in use are kept, and an entry with
        /// no free label left is dropped. An entry with a negative index is stored but its label
        /// stays hidden.
        /// </summary>
        private void Set_IndoorInfo()
        {
            for (int i = 0; i < g_IndrInfo.Length; i++)
            {
                if (g_IndrInfo[i].index != 0)
                {
                    for (int j = 0; j < g_IndrUnit.Length; j++)
                    {
                        if (g_IndrUnit[j].index == 0)
                        {
                            g_IndrUnit[j].Text = g_IndrInfo[i].text;
                            g_IndrUnit[j].index = g_IndrInfo[i].index;
                            g_IndrUnit[j].INDR_Index = g_IndrInfo[i].INDR_Index;
                            g_IndrUnit[j].IndoorName = g_IndrInfo[i].IndoorName;
                            g_IndrUnit[j].Address = g_IndrInfo[i].Commen;
                            g_IndrUnit[j].INDR_Model = g_IndrInfo[i].INDR_Model;
                            if (g_IndrUnit[j].index > 0)
                            {
                                g_IndrUnit[j].Visible = true;
                            }
                            else
                            {
                                g_IndrUnit[j].Visible = false;
                            }
                            break;
                        }
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Overwrites every label by position, empty slots included. The loop bound comes from
        /// g_IndrInfo, so p_IndrInfo needs at least that many entries.
        /// </summary>
        public void ForcedSet_IndoorInfo(_IndrInfo[] p_IndrInfo)
        {
            for (int i = 0; i < g_IndrInfo.Length; i++)
            {
                g_IndrUnit[i].Text = p_IndrInfo[i].text;
                g_IndrUnit[i].index = p_IndrInfo[i].index;
                g_IndrUnit[i].INDR_Index = p_IndrInfo[i].INDR_Index;
                g_IndrUnit[i].IndoorName = p_IndrInfo[i].IndoorName;
                g_IndrUnit[i].Address = p_IndrInfo[i].Commen;
                g_IndrUnit[i].INDR_Model = p_IndrInfo[i].INDR_Model;
                if (g_IndrUnit[i].index > 0)
                {
                    g_IndrUnit[i].Visible = true;
                }
                else
                {
                    g_IndrUnit[i].Visible = false;
                }
            }
            get_AblIndoorNos();
            Check_BranchType();
        }

        /// <summary>
        /// Copies all labels back by position after a blanking pass, so no stale values remain.
        /// </summary>
        private void Get_IndoorInfo()
        {
            Clear_IndrInfo();
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                g_IndrInfo[i].text = g_IndrUnit[i].Text;
                g_IndrInfo[i].index = g_IndrUnit[i].index;
                g_IndrInfo[i].INDR_Index = g_IndrUnit[i].INDR_Index;
                g_IndrInfo[i].IndoorName = g_IndrUnit[i].IndoorName;
                g_IndrInfo[i].Commen = g_IndrUnit[i].Address;
                g_IndrInfo[i].INDR_Model = g_IndrUnit[i].INDR_Model;
            }
        }

        /// <summary>
        /// Clicked labels take the given visibility and are emptied; their IsClicked flags stay
        /// set. The recount then lets Check_BranchType re-enable rdBrnch4.
        /// </summary>
        public void ClikedIndoorVisible(Boolean pb_Flg)
        {
            for (int i = 0; i < 3; i++)
            {
                if (g_IndrUnit[i].IsClicked)
                {
                    g_IndrUnit[i].Visible = pb_Flg;
                    Clear_IndoorIndex(i);
                }
            }
            get_AblIndoorNos();
            Check_BranchType();
        }

        public void AllIndoor_Clicked(Boolean pb_Flg)
        {
            for (int i = 0; i < 3; i++)
            {
                g_IndrUnit[i].IsClicked = pb_Flg;
            }
            return;
        }

        /// <summary>
        /// An index of 0 frees the slot for Set_IndoorInfo, and an empty INDR_Index drops it from
        /// the count. INDR_Model and Visible are left as they were.
        /// </summary>
        public void Clear_IndoorIndex(int pi_Idx)
        {
            g_IndrUnit[pi_Idx].index = 0;
            g_IndrUnit[pi_Idx].INDR_Index = "";
            g_IndrUnit[pi_Idx].Text = "";
            g_IndrUnit[pi_Idx].IndoorName = "";
            g_IndrUnit[pi_Idx].Address = "";
        }

        /// <summary>
        /// Raised only when the click leaves the button checked.
        /// </summary>
        private void radioButton_Click(object sender, EventArgs e)
        {
            if (MstrradioButton.Checked)
            {
                MstrRDBtnClick(sender, e);
            }
            return;
        }
        /// <summary>
        /// The two images act as click targets for their radio buttons; a disabled radio is not
        /// changed.
        /// </summary>
        private void BBPbox_Click(object sender, EventArgs e)
        {
           if (((PictureBox)sender).Name == "BB2Pbox")
           {
               if (rdBrnch4.Enabled) rdBrnch4.Checked = true;
           }
           else
           {
               if (rdBrnch5.Enabled) rdBrnch5.Checked = true;
           }
        }

        /// <summary>
        /// Wired only to rdBrnch4, so the large image follows that button: BranchBox2_L while it is
        /// checked, BranchBox3_L otherwise.
        /// </summary>
        private void rdBrnch_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
            {
                BrbModelpicture.BackgroundImage = Inst_Const.Resources.ResourceGif.img_BranchBox2_L;
            }
            else
            {
                BrbModelpicture.BackgroundImage = Inst_Const.Resources.ResourceGif.img_BranchBox3_L;
            }
        }

        /// <summary>
        /// Each label is vertically centred on y = 20 + 40*i inside the picture box. Example: slot
        /// 1 with height 20 sits at 20 + 40 - 10 = 50. Labels start hidden until data arrives.
        /// </summary>
        private void Make_IndoorUnit()
        {
            g_IndrUnit = new IndoorPipeUnit[3];
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                g_IndrUnit[i] = new IndoorPipeUnit(0, true);
                

                g_IndrUnit[i].Parent = BrbpictureBox;
                g_IndrUnit[i].ForeColor = Color.Blue;
                g_IndrUnit[i].Font = new System.Drawing.Font(g_IndrUnit[i].Font.Name, 9F);

                Int32 i_X = 10;
                Int32 i_YPad = 20;
                Int32 i_YOffSet = 40;
                Int32 iY = i_YPad + (i_YOffSet * i) - (g_IndrUnit[i].Height / 2);

                g_IndrUnit[i].Location = new Point(i_X, iY);
                g_IndrUnit[i].Visible = false;
            }

        }
        /// <summary>
        /// Returns how many labels are clicked and, as a side effect, leaves only their data in
        /// g_IndrInfo at matching positions.
        /// </summary>
        private int Get_ClickedIndoor()
        {
            int i_Cnt = 0;
            Clear_IndrInfo();
            for (int i = 0; i < 3; i++)
            {
                if (g_IndrUnit[i].IsClicked)
                {
                    g_IndrInfo[i].text = g_IndrUnit[i].Text;
                    g_IndrInfo[i].index = g_IndrUnit[i].index;
                    g_IndrInfo[i].INDR_Index = g_IndrUnit[i].INDR_Index;
                    g_IndrInfo[i].IndoorName = g_IndrUnit[i].IndoorName;
                    g_IndrInfo[i].Commen = g_IndrUnit[i].Address;
                    g_IndrInfo[i].INDR_Model = g_IndrUnit[i].INDR_Model;
                    i_Cnt++;
                }
            }
            return i_Cnt;
        }

        /// <summary>
        /// Resets all three slots of the shared buffer before each refill.
        /// </summary>
        private void Clear_IndrInfo()
        {
            for (int i = 0; i < 3; i++)
            {
                g_IndrInfo[i].index = 0;
                g_IndrInfo[i].INDR_Index = "";
                g_IndrInfo[i].text = "";
                g_IndrInfo[i].IndoorName = "";
                g_IndrInfo[i].Commen = "";
                g_IndrInfo[i].INDR_Model = "";
            }
        }

        /// <summary>
        /// Counts occupancy by INDR_Index, not by index or visibility.
        /// </summary>
        private void get_AblIndoorNos()
        {
            gi_AblIndoorNos = 0;
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].INDR_Index != "") { gi_AblIndoorNos++; }
            }
        }

        /// <summary>
        /// With three occupied slots only rdBrnch5 can be chosen. Otherwise both are re-enabled,
        /// rdBrnch4 becomes the default unless rdBrnch5 is already checked, and any radio with
        /// empty Text is disabled. Example: two slots used, rdBrnch5 unchecked and rdBrnch4 with
        /// non-empty Text gives rdBrnch4 checked.
        /// </summary>
        private void Check_BranchType()
        {
            if (gi_AblIndoorNos == 3)
            {
                rdBrnch4.Enabled = false;
                rdBrnch5.Checked = true;
                rdBrnch4.Enabled = false;
                rdBrnch5.Enabled = true;
            }
            else
            {
                rdBrnch4.Enabled = true;
                rdBrnch5.Enabled = true;
                if (!rdBrnch5.Checked)
                {
                    if (rdBrnch4.Text != "") { rdBrnch4.Checked = true; }
                    else { rdBrnch5.Checked = true; }
                }
                if (rdBrnch4.Text == "")
                {
                    rdBrnch4.Enabled = false;
                }
                if (rdBrnch5.Text == "")
                {
                    rdBrnch5.Enabled = false;
                }
            }
            return;
        }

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

        /// <summary>
        /// Layout: the label area sits in panel1, and the type selector sits in the top-docked
        /// groupBox1.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.BrbpictureBox = new System.Windows.Forms.PictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.BB3Pbox = new System.Windows.Forms.PictureBox();
            this.BB2Pbox = new System.Windows.Forms.PictureBox();
            this.rdBrnch5 = new System.Windows.Forms.RadioButton();
            this.rdBrnch4 = new System.Windows.Forms.RadioButton();
            this.MstrradioButton = new System.Windows.Forms.RadioButton();
            this.BrbModelpicture = new System.Windows.Forms.PictureBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BrbpictureBox)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BB3Pbox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BB2Pbox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BrbModelpicture)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.BrbpictureBox);
            this.panel1.Location = new System.Drawing.Point(28, 53);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(225, 170);
            this.panel1.TabIndex = 0;
            // 
            // BrbpictureBox
            // 
            this.BrbpictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BrbpictureBox.BackColor = System.Drawing.Color.White;
            this.BrbpictureBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.BrbpictureBox.Location = new System.Drawing.Point(3, 0);
            this.BrbpictureBox.Name = "BrbpictureBox";
            this.BrbpictureBox.Size = new System.Drawing.Size(218, 168);
            this.BrbpictureBox.TabIndex = 0;
            this.BrbpictureBox.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.BB3Pbox);
            this.groupBox1.Controls.Add(this.BB2Pbox);
            this.groupBox1.Controls.Add(this.rdBrnch5);
            this.groupBox1.Controls.Add(this.rdBrnch4);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(263, 31);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // BB3Pbox
            // 
            this.BB3Pbox.Location = new System.Drawing.Point(122, 7);
            this.BB3Pbox.Name = "BB3Pbox";
            this.BB3Pbox.Size = new System.Drawing.Size(20, 22);
            this.BB3Pbox.TabIndex = 13;
            this.BB3Pbox.TabStop = false;
            // 
            // BB2Pbox
            // 
            this.BB2Pbox.Location = new System.Drawing.Point(9, 7);
            this.BB2Pbox.Name = "BB2Pbox";
            this.BB2Pbox.Size = new System.Drawing.Size(20, 22);
            this.BB2Pbox.TabIndex = 12;
            this.BB2Pbox.TabStop = false;
            // 
            // rdBrnch5
            // 
            this.rdBrnch5.AutoSize = true;
            this.rdBrnch5.Location = new System.Drawing.Point(145, 12);
            this.rdBrnch5.Name = "rdBrnch5";
            this.rdBrnch5.Size = new System.Drawing.Size(14, 13);
            this.rdBrnch5.TabIndex = 1;
            this.rdBrnch5.TabStop = true;
            this.rdBrnch5.UseVisualStyleBackColor = true;
            // 
            // rdBrnch4
            // 
            this.rdBrnch4.AutoSize = true;
            this.rdBrnch4.Location = new System.Drawing.Point(32, 12);
            this.rdBrnch4.Name = "rdBrnch4";
            this.rdBrnch4.Size = new System.Drawing.Size(14, 13);
            this.rdBrnch4.TabIndex = 0;
            this.rdBrnch4.TabStop = true;
            this.rdBrnch4.UseVisualStyleBackColor = true;
            // 
            // MstrradioButton
            // 
            this.MstrradioButton.AutoSize = true;
            this.MstrradioButton.Location = new System.Drawing.Point(6, 149);
            this.MstrradioButton.Name = "MstrradioButton";
            this.MstrradioButton.Size = new System.Drawing.Size(14, 13);
            this.MstrradioButton.TabIndex = 10;
            this.MstrradioButton.TabStop = true;
            this.MstrradioButton.UseVisualStyleBackColor = true;
            // 
            // BrbModelpicture
            // 
            this.BrbModelpicture.Location = new System.Drawing.Point(0, 48);
            this.BrbModelpicture.Name = "BrbModelpicture";
            this.BrbModelpicture.Size = new System.Drawing.Size(26, 96);
            this.BrbModelpicture.TabIndex = 11;
            this.BrbModelpicture.TabStop = false;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(126, 35);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(80, 16);
            this.checkBox1.TabIndex = 12;
            this.checkBox1.Text = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // BranchEquipment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.BrbModelpicture);
            this.Controls.Add(this.MstrradioButton);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.Name = "BranchEquipment";
            this.Size = new System.Drawing.Size(263, 231);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BrbpictureBox)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BB3Pbox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BB2Pbox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BrbModelpicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
