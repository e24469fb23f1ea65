/*
 * Lets the user place the indoor units of one outdoor system into three branch boxes by drag and
 * drop, and draws the matching piping pattern. On load, each row of the indoor view is put into
 * its branch box or into the not-assigned area on the right, using the box numbers that
 * FM_BranchInfo reports. A piping pattern number is then chosen and drawn into an off-screen
 * bitmap. Every move reads or writes the shared three-slot buffer g_IndrInfo before it hands units
 * to a box or to the area, and the hidden radio group inside groupBox2 records which box is the
 * master. OK checks the layout, rewrites CnectOrder to match the final order and builds
 * DtbConnect, so the caller must set dtViwIndoor and dtViwConnect before the form loads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NewVRF;
using NewVRF.ClsSTC_GLB;
using NewVRF.CustomTool;
using NewVRF.Modure;
using Utils = NewVRF.Utils;
using VRF_FM.Resources;

namespace VRF_FM
{
    public partial class FM_PipingSetting_Form : Form
    {
        /// <summary>
        /// Shared working buffer of indoor entries that most methods read and write in turn. It is
        /// often pointed at an array returned by a branch box, and Set_BunryukiData briefly swaps
        /// in a one-slot array. _IndrInfo is a value type, because its elements are written
        /// straight after new[], so CopyTo gives independent copies.
        /// </summary>
        private _IndrInfo[] g_IndrInfo = new _IndrInfo[3];
        /// <summary>
        /// Branch type per box, box 1 at element 0: 0 for an empty box, 2 or 3 for the two type
        /// buttons, plus 100 when the box is the master, for example 102.
        /// </summary>
        private int[] gi_BranchType = new int[3];
        /// <summary>
        /// The eight not-assigned unit controls. Each slot's index, from 1 to 8, stays fixed and is
        /// matched against a unit's CnectOrder.
        /// </summary>
        private IndoorPipeUnit[] g_IndrUnit;

        /// <summary>
        /// Piping pattern number: the count of used boxes, 1 to 3, or 4 when three boxes use the
        /// second drawing. BrnchButton only acts when it is 3 or more.
        /// </summary>
        private int gi_SelectBtnNo;
        /// <summary>
        /// Drag threshold around the last left-button press; Rectangle.Empty means no drag is
        /// pending.
        /// </summary>
        private Rectangle dragRangeRectangle = Rectangle.Empty;
        /// <summary>
        /// Name of the control a drag started from, read from the drop's text data.
        /// </summary>
        private string gs_DDfrom = "";
        /// <summary>
        /// Number of branch boxes, which are looked up by name as branchEquipment1 to
        /// branchEquipment3.
        /// </summary>
        private int gi_BrnchBoxNos = 3;
        private Pen g_Bluepen = new Pen(Color.Blue, 3);
        /// <summary>
        /// Off-screen picture of the piping pattern; DrowPipingPattern draws into it through _g,
        /// and PP_pictureBox_Paint copies it onto the screen.
        /// </summary>
        private Bitmap _bmp;
        private Graphics _g;

        private DataView g_dtViwIndr;
        private DataView g_dtViwConnect;
        private DataTable g_dt_Connect;
        private DataRow gdtr_Option = null;
        /// <summary>
        /// INDR_Index values collected by Check_InputData, box by box and slot by slot; OrderChange
        /// turns each position into a CnectOrder.
        /// </summary>
        private String[] gs_IndrIndex = new string[8];

        public FM_PipingSetting_Form()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the units are parented to pictureBox1, and
            // must come before WireUpEvents, which loops over g_IndrUnit.
            this.Init_NotAssignIndoor();
            this.btn_Pref5.Image = ResourceGifFM.btn_cancel;
            // Each button is resized to its image so the whole picture shows.
            this.btn_Pref5.Size = ResourceGifFM.btn_cancel.Size;
            this.btn_Pref6.Image = ResourceGifFM.btn_ok;
            this.btn_Pref6.Size = ResourceGifFM.btn_ok.Size;
            this.ArrwBtnRight.BackgroundImage = ResourceGifFM.img_arrow_r;
            this.ArrwBtnRight.BackgroundImageLayout = ImageLayout.Zoom;

            this.BrnchButton.BackgroundImage = ResourceGifFM.branch1To2;
            this.BrnchButton.BackgroundImageLayout = ImageLayout.Zoom;
            WireUpEvents();
        }
        #region EVENTS
        private void WireUpEvents()
        {
            this.Load += FM_PipingSetting_Form_Load;
            this.ArrwBtnRight.Click += ArrwBtnRight_Click;
            // Boxes are found by name, so adding a box means raising gi_BrnchBoxNos and adding a
            // control named branchEquipmentN.
            for (int i = 0; i < gi_BrnchBoxNos; i++)
            {
                BranchEquipment itmBranc;
                itmBranc = BranchObj(i + 1);
                itmBranc.MstrRDBtnClick += branchEquipment_MstrRDBtnClick;
                itmBranc.IndoorDropEvent += branchEquipment_IndoorDropEvent;
            }
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                g_IndrUnit[i].MouseDown += noAssignArea_MouseDown;
                g_IndrUnit[i].MouseMove += noAssignArea_MouseMove;
                g_IndrUnit[i].MouseUp += noAssignArea_MouseUp;
            }
            // Letting pictureBox1 accept drops is what allows units to be dragged out of a box and
            // back into the not-assigned area.
            this.pictureBox1.AllowDrop = true;
            this.pictureBox1.DragOver += pictureBox1_DragOver;
            this.pictureBox1.DragDrop += pictureBox1_DragDrop;
            // OK and Cancel share one handler, which tells them apart by control name; the three
            // hidden radio buttons also share one handler.
            btn_Pref5.Click += btn_Pref_Click;
            btn_Pref6.Click += btn_Pref_Click;
            radioButton1.CheckedChanged += radioButton_CheckedChanged;
            radioButton2.CheckedChanged += radioButton_CheckedChanged;
            radioButton3.CheckedChanged += radioButton_CheckedChanged;
            checkBox1.CheckedChanged += PPcheckBox_CheckedChanged;
            this.BrnchButton.Click += BrnchButton_Click;
            this.PP_pictureBox.Paint += PP_pictureBox_Paint;
        }

        private void PPcheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Pattern 1 is drawn when the hidden check box is ticked and pattern 0 when it is not.
            // Refresh makes the picture box repaint from _bmp.
            int i = 0;
            if (this.checkBox1.Checked)
            {
                i = 1;
            }
            DrowPipingPattern(i);
            this.PP_pictureBox.Refresh();
        }

        private void BrnchButton_Click(object sender, EventArgs e)
        {
            // The alternate drawing exists only for three boxes, so patterns 1 and 2 ignore the
            // button.
            if (gi_SelectBtnNo < 3)
            { return; }

            // Toggling the hidden check box raises PPcheckBox_CheckedChanged, which redraws. The
            // button is the visible switch for it, and CheckPipingPattern reads the check box
            // again on OK.
            if (this.checkBox1.Checked)
                this.checkBox1.Checked = false;
            else
                this.checkBox1.Checked = true;
        }
        private void PP_pictureBox_Paint(object sender, PaintEventArgs e)
        {
            // Before Load builds the bitmap there is nothing to draw.
            if (_bmp != null)
                e.Graphics.DrawImage(_bmp, 0, 0, _bmp.Width, _bmp.Height);
        }

        private void ArrwBtnRight_Click(object sender, EventArgs e)
        {
            MoveAllBranchBox2NonassignArea();
        }

        //			2015-06-17	dropped Event
        private void pictureBox1_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text))
            {
                this.gs_DDfrom = (string)e.Data.GetData(DataFormats.Text);
                // The text is the name of the drag source. A drag that starts and ends in the
                // not-assigned area only clears the selection; any other name is treated as a
                // branch box whose selected units come back to the area.
                switch (gs_DDfrom)
                {
                    case "pictureBox1":
                        ResetIOndoorClicked();
                        break;

                    default:
                        MoveBranchBox2NonassignArea(this.gs_DDfrom);
                        break;
                }
            }
        }

        //			2015-06-17	Drag Over event
        private void pictureBox1_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text))
            {
                // Without this the effect stays None and the drop is refused.
                e.Effect = DragDropEffects.Move;
            }
        }

        //			2015-06-17	NotAssignArea Indoor Mouse Up Event
        private void noAssignArea_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the button cancels a pending drag, so a later move without a new press
            // cannot start one.
            dragRangeRectangle = Rectangle.Empty;
        }

        //			2015-06-17	NotAssignArea Indoor Mouse Move Event
        private void noAssignArea_MouseMove(object sender, MouseEventArgs e)
        {
            // A drag starts only with the left button held after a press, with at least one unit
            // selected, and once the pointer has left the threshold rectangle. Coordinates are
            // relative to the unit control that raised the event.
            if (e.Button != MouseButtons.Left) return;
            if (dragRangeRectangle == Rectangle.Empty) return;
            if (get_NotAssignClickedIndrNos() == 0) return;
            if (dragRangeRectangle.Contains(e.X, e.Y)) return;
            // The data is pictureBox1's name, which the drop handlers read as coming from the
            // not-assigned area. DoDragDrop returns only when the drag ends, and the rectangle is
            // then cleared so that one press starts one drag.
            pictureBox1.DoDragDrop(pictureBox1.Name, DragDropEffects.All);
            dragRangeRectangle = Rectangle.Empty;
        }

        //			2015-06-17	NotAssignArea Indoor Mouse Down Event
        private void noAssignArea_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Size dragSize = SystemInformation.DragSize;
                // The rectangle is centred on the press. For example, a 4x4 drag size and a press
                // at (20,10) give a rectangle from (18,8) to (22,12).
                dragRangeRectangle = new Rectangle(new Point(e.X - dragSize.Width / 2, e.Y - dragSize.Height / 2),
                    dragSize);
            }
        }

        //			2017-09-20	Indoor Drp Event
        private void branchEquipment_IndoorDropEvent(object sender, EventArgs e)
        {
            // The sender is the target box, and DragObjName names the source control.
            var itmBranc = (BranchEquipment)sender;
            var ws = itmBranc.DragObjName;
            switch (ws)
            {
                case "pictureBox1":
                    MoveNonassignArea2BranchBox(itmBranc);
                    break;

                default:
                    // Dropping a box's units onto the same box does nothing.
                    if (ws != itmBranc.Name)
                        MoveBrnchBox2BrnchBox(ws, itmBranc);
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Indoor rows; Load and OK read CnectOrder, INDR_Index, xModel, INDR_UName, INDR_Comment,
        /// INDR_Model and Outdr_Index from them.
        /// </summary>
        public DataView dtViwIndoor
        {
            get { return g_dtViwIndr; }
            set { g_dtViwIndr = value; }
        }

        public DataView dtViwConnect
        {
            get { return g_dtViwConnect; }
            set { g_dtViwConnect = value; }
        }

        /// <summary>
        /// Null until OK succeeds, when Make_ConnectInfo builds it.
        /// </summary>
        public DataTable DtbConnect
        {
            get { return g_dt_Connect; }
        }

        #region BUTTON_CLICK
        private void btn_Pref_Click(object sender, EventArgs e)
        {
            errorProvider1.Clear();
            var wbut = (Button)sender;
            if (wbut.Name == "btn_Pref5") // Cancel
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            else if (wbut.Name == "btn_Pref6") // OK
            {
                List<_IndrInfo[]> list_IndrInfo;
                // Returns 0 when the layout is valid. Otherwise the last digit gives the error
                // kind, and for a box error the tens give the box.
                var idx = Check_InputData(out list_IndrInfo);
                if (idx == 0)
                {
                    // On success the status strip is reset, the CnectOrder values in the indoor
                    // view are rewritten, and then the connection table is built.
                    STC_GLB.initStsStrp(stsStrip);
                    OrderChange();
                    Make_ConnectInfo(list_IndrInfo);
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    string ws = "";
                    // The C# remainder keeps the sign of the dividend. A box error -(i*10+1) for i
                    // = 2 is -21: -21 % 10 = -1, and 21 / 10 = 2 selects branchEquipment3.
                    var ivalu = idx % 10;
                    switch (ivalu)
                    {
                        case -1:
                            ws = STC_GLB.mgo_Dba.Get_Language(499);
                            var br_idx = -idx / 10;
                            BranchEquipment br = BranchObj(br_idx + 1);
                            errorProvider1.SetError(br.BranchTypeRDB4, ws);
                            break;

                        case -2: 
                            ws = STC_GLB.mgo_Dba.Get_Language(500);// Check the Not assigned indoor units. 
                            errorProvider1.SetError(label5, ws);
                            break;

                        case -3:
                            ws = STC_GLB.mgo_Dba.Get_Language(501); //You must select a master branch box
                            BranchEquipment b1 = BranchObj(1);
                            errorProvider1.SetError(b1.MasterRDButn, ws);
                            break;
                    }
                    // The status strip shows the same message as the error mark.
                    STC_GLB.StsStrp_NG(stsStrip, ws);
                }
            }
        }

        #endregion

        //			Master RdoBtn Checked Changed  Event
        private void branchEquipment_MstrRDBtnClick(object sender, EventArgs e)
        {
            var rd = (RadioButton)sender;
            // The number in the parent's name, 2 for branchEquipment2, picks the matching hidden
            // radio button. Checking it unchecks the others in groupBox2, so the master is set in
            // one place, and the handler below then runs for both buttons.
            var index = STC_GLB.Cnvrt_int(0, Utils.getNumeric(rd.Parent.Name));
            if (index > 0)
            {
                RadioButton r_rd = RDButtonObj(index);
                r_rd.Checked = true;
            }
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            var comMod = new CommonModule();
            DataTable tbl;
            var rd = (RadioButton)sender;
            var ng = STC_GLB.Cnvrt_int(0, Utils.getNumeric(rd.Name));
            // The radio buttons' names hold 1 to 3, which is inside the range where Mstrlbl1Obj
            // returns a label.
            var mstlbl1 = Mstrlbl1Obj(ng);
            var br = BranchObj(ng);
            // This runs both for the button that lost the check and for the one that gained it.
            // The losing box has its master button and label cleared and gets the plain type
            // captions, while the new master gets the master label and the line-pipe captions.
            if (!rd.Checked)
            {
                br.MasterRDButn.Checked = rd.Checked;
                mstlbl1.Text = "";
                br.BranchTypeRDB4.Text = comMod.Get_HeaderSpec(2, 5, out tbl); // D1=022(ABGR)
                br.BranchTypeRDB5.Text = comMod.Get_HeaderSpec(3, 5, out tbl); // D2=023(ABGR)
            }
            else
            {
                mstlbl1.Text = STC_GLB.mgo_Dba.Get_Language(475); // *Master
                br.BranchTypeRDB4.Text = comMod.Get_HeaderSpec(102, 5, out tbl); // D1=122(ABGR) Line Pipe Caption
                br.BranchTypeRDB5.Text = comMod.Get_HeaderSpec(103, 5, out tbl); // D2=123(ABGR) Line Pipe Caption
            }
        }

        // 		2015-06-08 	Load evnet
        private void FM_PipingSetting_Form_Load(object sender, EventArgs e)
        {
            // The bitmap must exist before DrowPipingPattern uses _g.
            init_PipeDrow();
            for (var ix = 0; ix < gi_BrnchBoxNos; ix++)
            {
                Mstrlbl1Obj(ix + 1).Text = "";
            }
            // Runs before the units are placed, so the master captions that set_BunryukiMasterRDB
            // produces through the radio events are not overwritten by the plain captions set
            // here.
            disp_Controls_Caption();
            var pi_Ptrn = 0; // Branch Pattern (0=Master by select , 1=Master by indoor)

            var pi_MaxDan = Set_BunryukiData();

            AnalysisPipingPattern(pi_MaxDan);

            // Ticking the box raises PPcheckBox_CheckedChanged, which draws pattern 1 already; the
            // explicit call then draws it again.
            if (gi_SelectBtnNo == 4)
            {
                checkBox1.Checked = true;
                pi_Ptrn = 1;
            }
            DrowPipingPattern(pi_Ptrn);
            STC_GLB.initStsStrp(stsStrip);
            errorProvider1.Clear();
        }

        // 2017-09-15 	Make BranchEquipment (「sample_000.xls」 <- stcmix) 「SetTestBunryukiPeple()」
        private int Set_BunryukiData()
        {
            // FM_BranchInfo reads both views. FirstIndoor reports the box of a row, whether that
            // box is the master and its branch type, and MaxDan reports the depth the branch
            // layout reached.
            var bm = new FM_BranchInfo();
            bm.dtViwIndoor = g_dtViwIndr;
            bm.dtViwConnect = g_dtViwConnect;
            var iCnt = 0;

            var iDan = 0; // 0=1,1=2,2=3
            var iIndoIndex = 0;
            var ii = false;
            var ii2 = 0;
            // Rows must come grouped by box. A group ends when the reported box changes, and boxes
            // fill in order of appearance, because the box value is only compared. With at most
            // three groups of at most three rows, the buffer and gi_BranchType stay in range.
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                var ws = g_dtViwIndr[i]["CnectOrder"].ToString();
                ii = false;
                var ib = bm.FirstIndoor(ws, out ii, out ii2);
                // A unit in no branch box yet (its system has no box rows before the first setting)
                // waits in the not-assigned area.
                if (ib == 0)
                {
                    // The row is placed through a one-slot buffer, and the three-slot buffer is
                    // kept in wk so the box being collected is not lost.
                    var wk = g_IndrInfo;
                    g_IndrInfo = new _IndrInfo[1];
                    Set_IndrInfo(0, g_dtViwIndr[i]);
                    Set_Indoor4NotAssign();
                    g_IndrInfo = wk;
                    continue;
                }
                if (iIndoIndex != ib)
                {
                    // The new group's type goes into its own element. The previous group's buffer
                    // is then flushed to box iDan, which is that group's number before the
                    // increment.
                    gi_BranchType[iDan] = ii2;
                    if (iDan > 0)
                        Set_BranchEquipment_Indoor(iDan);
                    set_BunryukiMasterRDB(iDan + 1, ii);
                    iDan++;
                    Clear_AllIndrInfo();
                    iCnt = 0;
                }
                Set_IndrInfo(iCnt, g_dtViwIndr[i]);
                iCnt++;
                iIndoIndex = ib;
            }
            // The last box has no following change, so it is flushed here (when there is one).
            if (iDan > 0)
                Set_BranchEquipment_Indoor(iDan);
            return bm.MaxDan;
        }

        // 2017-09-20	MasterのRadioButton
        private void set_BunryukiMasterRDB(int pi_BrnchNo, bool pb_Mstr)
        {
            var br = BranchObj(pi_BrnchNo);
            if (pb_Mstr)
            {
                br.MasterRDButn.Checked = true;
                RadioButton rd = RDButtonObj(pi_BrnchNo);
                rd.Checked = true;
            }
            // A type of 2 selects the first type button, and any other value selects the second.
            if (gi_BranchType[pi_BrnchNo - 1] == 2)
            {
                br.BranchTypeRDB4.Checked = true;
            }
            else
            {
                br.BranchTypeRDB5.Checked = true;
            }
        }

        private void Clear_AllIndrInfo()
        {
            // Always clears three slots, so the buffer must hold at least three entries.
            for (var i = 0; i < 3; i++)
            {
                Clear_IndoInfo(i);
            }
        }

        private void Clear_IndoInfo(int pi_Idx)
        {
            // Index 0 and empty strings mark a free slot; other code tests index > 0 or INDR_Index
            // != "".
            g_IndrInfo[pi_Idx].index = 0;
            g_IndrInfo[pi_Idx].INDR_Index = "";
            g_IndrInfo[pi_Idx].text = "";
            g_IndrInfo[pi_Idx].IndoorName = "";
            g_IndrInfo[pi_Idx].Commen = "";
            g_IndrInfo[pi_Idx].INDR_Model = "";
        }

        private void Set_IndrInfo(int pi_Idx, DataRowView wdtRV)
        {
            // The slot's index is the unit's CnectOrder, which later picks its not-assigned slot.
            g_IndrInfo[pi_Idx].index = STC_GLB.Cnvrt_int(0, wdtRV["CnectOrder"].ToString());
            g_IndrInfo[pi_Idx].INDR_Index = wdtRV["INDR_Index"].ToString();
            g_IndrInfo[pi_Idx].text = wdtRV["xModel"].ToString();
            g_IndrInfo[pi_Idx].IndoorName = wdtRV["INDR_UName"].ToString();
            g_IndrInfo[pi_Idx].Commen = wdtRV["INDR_Comment"].ToString();
            g_IndrInfo[pi_Idx].INDR_Model = wdtRV["INDR_Model"].ToString();
        }

        // 		2015-06-08 	NotAssignArea Indoor init
        private void Init_NotAssignIndoor()
        {
            // Eight hidden units are stacked down pictureBox1, 45 px apart and centred at y = 20 +
            // 45*i. For a unit 30 px high, slot i = 2 sits at y = 20 + 90 - 15 = 95.
            g_IndrUnit = new IndoorPipeUnit[8];
            for (var i = 0; i < g_IndrUnit.Length; i++)
            {
                g_IndrUnit[i] = new IndoorPipeUnit(0, true);
                g_IndrUnit[i].Parent = pictureBox1;
                g_IndrUnit[i].ForeColor = Color.Blue;
                g_IndrUnit[i].Font = new Font(g_IndrUnit[i].Font.Name, 9);
                g_IndrUnit[i].index = i + 1;
                var x = 10;
                var wp = 20;
                var w45 = 45;
                var iy = wp + w45 * i - g_IndrUnit[i].Height / 2;
                g_IndrUnit[i].Location = new Point(x, iy);
                g_IndrUnit[i].Visible = false;
            }
        }

        //			2015-06-08	Indoor
        private void Set_Indoor4NotAssign()
        {
            // Each filled entry returns to the slot whose fixed index equals its CnectOrder, so a
            // unit comes back to the same place. An entry whose index matches no slot is not
            // shown.
            for (var wint = 0; wint < g_IndrInfo.Length; wint++)
            {
                if (g_IndrInfo[wint].index != 0)
                {
                    for (var ix = 0; ix < g_IndrUnit.Length; ix++)
                    {
                        if (g_IndrUnit[ix].index == g_IndrInfo[wint].index)
                        {
                            g_IndrUnit[ix].Text = g_IndrInfo[wint].text;
                            g_IndrUnit[ix].IndoorName = g_IndrInfo[wint].IndoorName;
                            g_IndrUnit[ix].INDR_Index = g_IndrInfo[wint].INDR_Index;
                            g_IndrUnit[ix].Address = g_IndrInfo[wint].Commen;
                            g_IndrUnit[ix].INDR_Model = g_IndrInfo[wint].INDR_Model;
                            g_IndrUnit[ix].Visible = true;
                            break;
                        }
                    }
                }
            }
        }

        // 2015-06-08	Drop Event Nonassign Area -> BoanchBinardAmount
        private void MoveNonassignArea2BranchBox(BranchEquipment p_BrnchBox)
        {
            // Free room in the target box. A box holding one unit takes at most the first two
            // selected units, and the others stay behind in the area.
            var ws = 3 - p_BrnchBox.AblableIndoorNos;
            get_ClickedIndoor_Info(ws);
            p_BrnchBox.IndrInfo = g_IndrInfo;
        }

        private void MoveBranchBox2NonassignArea(string p_BrnchBoxName)
        {
            // The box's selected units are hidden and deselected, shown again in the area, and
            // then the units left in the box are moved up to the front slots.
            Get_BranchEquipment_Indoor(p_BrnchBoxName, true);
            Set_Indoor4NotAssign();
            //  2015-11-20
            PackingOrderofBranch(p_BrnchBoxName);
        }

        //  2015-10-20	Select All Indoor Unit
        private void MoveAllBranchBox2NonassignArea()
        {
            for (int i = 0; i < this.gi_BrnchBoxNos; i++)
            {
                BranchEquipment p_BrnchBox = BranchObj(i + 1);
                // Copies each box's units into the area, then pushes an empty buffer back to the
                // box. The order matters, because clearing first would leave nothing to show.
                g_IndrInfo = p_BrnchBox.IndrInfo;
                Set_Indoor4NotAssign();
                Clear_AllIndrInfo();
                p_BrnchBox.ForcedSet_IndoorInfo(g_IndrInfo);
            }
        }

        //  2015-06-17	Drage to Branch Box
        private void MoveBrnchBox2BrnchBox(string ps_DragBrName, BranchEquipment p_DropBrBox)
        {
            // The source box's selected units are handed to the target box without being hidden in
            // the source first. The target's resulting list is then copied, the source is set
            // again and deselected, and the master may move.
            Get_BranchEquipment_Indoor(ps_DragBrName, false);
            Set_BranchEquipment_Indoor(p_DropBrBox.Name);
            var info1 = new _IndrInfo[3];
            g_IndrInfo = p_DropBrBox.IndrInfo;
            g_IndrInfo.CopyTo(info1, 0);
            var ws1 = BranchObj(ps_DragBrName);
            var wc = ws1.IndrInfo;
            CompareIndoInfo(info1, wc);
            ws1.ForcedSet_IndoorInfo(wc);
            ws1.AllIndoor_Clicked(false);
            MasterBrCheck();
        }

        private void CompareIndoInfo(_IndrInfo[] p_DropIndrInfo, _IndrInfo[] p_DragIndrInfo)
        {
            // Each buffer slot whose INDR_Index equals a non-empty INDR_Index in the first array
            // is cleared, and the buffer is then compacted.
            for (var ix = 0; ix < p_DropIndrInfo.Length; ix++)
            {
                for (var jx = 0; jx < g_IndrInfo.Length; jx++)
                {
                    if (p_DropIndrInfo[ix].INDR_Index != ""
                        && p_DropIndrInfo[ix].INDR_Index == g_IndrInfo[jx].INDR_Index)
                    {
                        Clear_IndoInfo(jx);
                    }
                }
            }
            PackingOrderofBranch();
        }

        private void MasterBrCheck()
        {
            // A master box that has lost all its units gives up the role to the first box that has
            // units; if no box has units, nothing changes.
            var isMaster = false;
            for (var i = 0; i < gi_BrnchBoxNos; i++)
            {
                var abi = BranchObj(i + 1);
                if (abi.MasterRDButn.Checked && abi.AblableIndoorNos == 0)
                {
                    isMaster = true;
                    break;
                }
            }
            if (isMaster)
            {
                for (int j = 0; j < gi_BrnchBoxNos; j++)
                {
                    var abi = BranchObj(j + 1);
                    if (abi.AblableIndoorNos > 0)
                    {
                        abi.MasterRDButn.Checked = true;
                        RDButtonObj(j + 1).Checked = true;
                        break;
                    }
                }
            }
        }

        // 2015-06-08	
        private void get_ClickedIndoor_Info(int pi_NeedIndrNos)
        {
            // The buffer is emptied first, so a room of 0 hands over nothing. Selected units are
            // taken in slot order up to the room and blanked and hidden, but each keeps its fixed
            // index. All selections are cleared afterwards, including units that did not fit.
            Clear_AllIndrInfo();
            if (pi_NeedIndrNos > 0)
            {
                var wcnt = 0;
                for (var ix = 0; ix < g_IndrUnit.Length; ix++)
                {
                    if (g_IndrUnit[ix].IsClicked)
                    {
                        g_IndrInfo[wcnt].text = g_IndrUnit[ix].Text;
                        g_IndrInfo[wcnt].index = g_IndrUnit[ix].index;
                        g_IndrInfo[wcnt].IndoorName = g_IndrUnit[ix].IndoorName;
                        g_IndrInfo[wcnt].INDR_Index = g_IndrUnit[ix].INDR_Index;
                        g_IndrInfo[wcnt].Commen = g_IndrUnit[ix].Address;
                        g_IndrInfo[wcnt].INDR_Model = g_IndrUnit[ix].INDR_Model;
                        g_IndrUnit[ix].Visible = false;
                        g_IndrUnit[ix].INDR_Index = "";
                        g_IndrUnit[ix].IndoorName = "";
                        g_IndrUnit[ix].Text = "";
                        g_IndrUnit[ix].INDR_Model = "";
                        wcnt++;
                        if (wcnt >= pi_NeedIndrNos)
                        {
                            break;
                        }
                    }
                }
            }
            ResetIOndoorClicked();
        }

        //			2015-06-08	Not Assign IndoorClear
        private void ResetIOndoorClicked()
        {
            for (var i = 0; i < g_IndrUnit.Length; i++)
            {
                g_IndrUnit[i].IsClicked = false;
            }
        }

        /// <summary>
        /// Counts units still waiting in the area, that is, with a non-empty INDR_Index; OK refuses
        /// to close while any remain.
        /// </summary>
        private int get_NotAssignIndoorNos()
        {
            var ir = 0;
            for (var ix = 0; ix < g_IndrUnit.Length; ix++)
            {
                if (g_IndrUnit[ix].INDR_Index != "")
                {
                    ir++;
                }
            }
            return ir;
        }

        private int get_NotAssignClickedIndrNos()
        {
            var ir = 0;
            for (var ix = 0; ix < g_IndrUnit.Length; ix++)
            {
                if (g_IndrUnit[ix].IsClicked)
                {
                    ir++;
                }
            }
            return ir;
        }

        //		2015-06-08  Drage to Branch(Array) 

        private void Set_BranchEquipment_Indoor(string ps_BranchEqupmntName)
        {
            var bqu = BranchObj(ps_BranchEqupmntName);
            bqu.IndrInfo = g_IndrInfo;
        }

        /// <summary>
        /// Hands the current buffer to the box numbered 1 to 3.
        /// </summary>
        private void Set_BranchEquipment_Indoor(int BrnchNo)
        {
            var bqu = BranchObj(BrnchNo);
            bqu.IndrInfo = g_IndrInfo;
        }

        /// <summary>
        /// Reads the box's selected units into the buffer. With pb_Flg they are also hidden and
        /// deselected in the box, which the move to the area needs and the box-to-box move skips.
        /// </summary>
        private void Get_BranchEquipment_Indoor(string ps_BranchEqupmntName, bool pb_Flg)
        {
            var wd = BranchObj(ps_BranchEqupmntName);
            g_IndrInfo = wd.ClickedIndoorInfo;
            if (pb_Flg)
            {
                wd.ClikedIndoorVisible(false);
                wd.AllIndoor_Clicked(false);
            }
        }

        // 2015-10-20 Not assign Area
        private void PackingOrderofBranch()
        {
            // Moves filled entries, those with index > 0, to the front in their order, for example
            // [empty, A, B] becomes [A, B, empty]. Blanking wt[ix] before writing wt[iCnt] is
            // safe, because iCnt never exceeds ix, so later blanking only touches slots not yet
            // written.
            var iCnt = 0;
            var wt = new _IndrInfo[g_IndrInfo.Length];
            for (var ix = 0; ix < g_IndrInfo.Length; ix++)
            {
                wt[ix].index = 0;
                wt[ix].INDR_Index = "";
                wt[ix].text = "";
                wt[ix].IndoorName = "";
                wt[ix].Commen = "";
                wt[ix].INDR_Model = "";
                if (g_IndrInfo[ix].index > 0)
                {
                    wt[iCnt].index = g_IndrInfo[ix].index;
                    wt[iCnt].INDR_Index = g_IndrInfo[ix].INDR_Index;
                    wt[iCnt].text = g_IndrInfo[ix].text;
                    wt[iCnt].IndoorName = g_IndrInfo[ix].IndoorName;
                    wt[iCnt].Commen = g_IndrInfo[ix].Commen;
                    wt[iCnt].INDR_Model = g_IndrInfo[ix].INDR_Model;
                    iCnt++;
                }
            }
            // Copies the result back into the same array, so any holder of that array sees the
            // packed order.
            wt.CopyTo(g_IndrInfo, 0);
        }

        // 2015-10-20 drag Branch
        private void PackingOrderofBranch(string ps_BranchEqupmntName)
        {
            var br = BranchObj(ps_BranchEqupmntName);
            g_IndrInfo = br.IndrInfo;
            var iCnt = 0;
            var wt = new _IndrInfo[g_IndrInfo.Length];
            for (var ix = 0; ix < g_IndrInfo.Length; ix++)
            {
                wt[ix].index = 0;
                wt[ix].INDR_Index = "";
                wt[ix].text = "";
                wt[ix].IndoorName = "";
                wt[ix].Commen = "";
                wt[ix].INDR_Model = "";
                if (g_IndrInfo[ix].index > 0)
                {
                    wt[iCnt].index = g_IndrInfo[ix].index;
                    wt[iCnt].INDR_Index = g_IndrInfo[ix].INDR_Index;
                    wt[iCnt].text = g_IndrInfo[ix].text;
                    wt[iCnt].IndoorName = g_IndrInfo[ix].IndoorName;
                    wt[iCnt].Commen = g_IndrInfo[ix].Commen;
                    wt[iCnt].INDR_Model = g_IndrInfo[ix].INDR_Model;
                    iCnt++;
                }
            }
            // Same packing as above, but the result goes back through ForcedSet_IndoorInfo on the
            // box, and the buffer is left pointing at the box's array.
            br.ForcedSet_IndoorInfo(wt);
        }

        //			2018-09-20
        private void AnalysisPipingPattern(int pi_MaxDan)
        {
            // A depth of 2 selects pattern 4. With fewer than three indoor rows the pattern is the
            // row count and the toggle button is disabled, so two rows give 2 even when the depth
            // is 2.
            gi_SelectBtnNo = 3;
            if (pi_MaxDan == 2)
            {
                gi_SelectBtnNo = 4;
            }
            if (g_dtViwIndr.Count < 3)
            {
                gi_SelectBtnNo = g_dtViwIndr.Count;
                BrnchButton.Enabled = false;
            }
        }

        private int Check_InputData(out List<_IndrInfo[]> pl_IndrInfo)
        {
            pl_IndrInfo = new List<_IndrInfo[]>();
            var iResult = 0;
            var isMaster = false;
            // A waiting unit only sets -2; a box error found later overwrites it, and -3 is
            // reported only when no other error was found.
            if (get_NotAssignIndoorNos() != 0)
            {
                iResult = -2;
            }

            var imCnt = 0;
            for (var i = 0; i < gi_BrnchBoxNos; i++)
            {
                var icnt = 0;
                var abi = BranchObj(i + 1);
                g_IndrInfo = abi.IndrInfo;
                var wd = new _IndrInfo[3];
                // The copy is independent of the box, so the list stays as it was at OK time.
                g_IndrInfo.CopyTo(wd, 0);
                for (var j = 0; j < 3; j++)
                {
                    if (wd[j].INDR_Index != "")
                    {
                        gs_IndrIndex[imCnt] = wd[j].INDR_Index;
                        imCnt++;
                        icnt++;
                    }
                }
                if (icnt > 0)
                {
                    if (abi.BranchTypeRDB4.Checked)
                    {
                        gi_BranchType[i] = 2; //Master
                    }
                    else if (abi.BranchTypeRDB5.Checked)
                    {
                        gi_BranchType[i] = 3; //Line
                    }
                    else
                    {
                        // A used box with neither type button checked stops the scan. Boxes after
                        // it are not added to the list.
                        iResult = -((i * 10) + 1);
                        break;
                    }
                    if (abi.MasterRDButn.Checked)
                    {
                        // For example, type 3 in the master box becomes 103.
                        gi_BranchType[i] = gi_BranchType[i] + 100;
                        isMaster = true;
                    }
                }
                else
                {
                    gi_BranchType[i] = 0;
                }
                pl_IndrInfo.Add(wd);
            }
            if (!isMaster && iResult == 0)
            {
                iResult = -3; //You must select a Master branch box
            }

            return iResult;
        }

        private void OrderChange()
        {
            // Position ii becomes CnectOrder ii+1. If B was collected before A, B gets 1 and A
            // gets 2. The loop stops at the first empty entry.
            for (var ii = 0; ii < gs_IndrIndex.Length; ii++)
            {
                if (gs_IndrIndex[ii] == "")
                {
                    break;
                }
                for (var ix = 0; ix < g_dtViwIndr.Count; ix++)
                {
                    if (g_dtViwIndr[ix]["INDR_Index"].ToString() == gs_IndrIndex[ii])
                    {
                        g_dtViwIndr[ix]["CnectOrder"] = ii + 1;
                        break;
                    }
                }
            }
        }

        //20-09-20
        // this dtViwIndr[(0,INDR_UName),(1,Power_Indx),(2,CnectOrder),(3,Server)]
        // dtViwConnect[(0,CnectOrder),(1,bm_Mfst),(2,b_Mst),(3,BranchType]
        private void Make_ConnectInfo(List<_IndrInfo[]> pl_IndrInfo)
        {
            // The pattern is recounted from the final box types, because units may have been moved
            // since Load.
            CheckPipingPattern();
            // Every row is taken to belong to one outdoor unit, so the first row's Outdr_Index is
            // used; the view must hold at least one row.
            var wso = g_dtViwIndr[0]["Outdr_Index"].ToString();
            var com = new CommonModule();

            g_dt_Connect = com.make_FMConnectInfo(gi_SelectBtnNo, wso, gi_BranchType, pl_IndrInfo);
            com.Delete_MaterialOption(wso, 13);
        }
        //            2021-09-02
        private void save_BranchBoxOption()
        {
            var wso = g_dtViwIndr[0]["Outdr_Index"].ToString();
            // Stored options for this outdoor unit are removed first, then written again for each
            // box that has units and a ticked option; nothing is written while gdtr_Option is
            // null.
            STC_GLB.mgo_Dba.Delete_D_OutdrOption(Utils._Series, wso, 1);
            for (var i = 0; i < 3; i++)
            {
                BranchEquipment br = BranchObj(i + 1);
                if (br.AblableIndoorNos > 0 && br.Is_Checked_BBOption && gdtr_Option != null)
                {

                    int key = STC_GLB.Cnvrt_int(0, gdtr_Option["Optn_ID"].ToString());
                        STC_GLB.mgo_Dba.UpInsert_OutdoorOption(Utils._Series, wso, 1
                                , i + 1, key, 1);
                    }
            }
        }

        private void CheckPipingPattern()
        {
            var icnt = 0;
            for (var i = 0; i < gi_BranchType.Length; i++)
            {
                if (gi_BranchType[i] > 0)
                {
                    icnt++;
                }
            }
            // For example, types [102, 3, 0] give 2, and three used boxes with the check box
            // ticked give 4.
            gi_SelectBtnNo = icnt;
            if (icnt == 3 && checkBox1.Checked)
            {
                gi_SelectBtnNo = 4;
            }
        }

        private void init_PipeDrow()
        {
            int iw = PP_pictureBox.Width;
            int ih = PP_pictureBox.Height;
            // The bitmap matches the picture box size at load time, and the Paint handler draws it
            // over the blank Image.
            _bmp = new Bitmap(iw, ih);
            PP_pictureBox.Image = new Bitmap(iw, ih);
            _g = Graphics.FromImage(_bmp);
            _g.FillRectangle(Brushes.White, 0, 0, _bmp.Width, _bmp.Height);
        }

        //       2017-09-21	Drow piping pattern (0=Master by select,1=Master by indoor)
        private void DrowPipingPattern(int pi_Ptrn)
        {

            if (pi_Ptrn == 0)
            {
                BrnchButton.BackgroundImage = ResourceGifFM.branch1To2;
            }
            else
            {
                BrnchButton.BackgroundImage = ResourceGifFM.branch2To1;
            }
            // Clears the whole picture, then draws the main line at y = 55 from x = 10 to the
            // right edge.
            _g.FillRectangle(Brushes.White, 0, 0, _bmp.Width, _bmp.Height);
            var ix = 10;  // LPoit.x
            var iy = 55;  // LPoit.y
            var h1 = iy;
            var h2 = iy;
            var i1 = ix;
            var x1 = PP_pictureBox.Width;
            _g.DrawLine(g_Bluepen, ix, iy, x1, iy);
            if (gi_SelectBtnNo == 1)
            {
                return;
            }
            // The second line is drawn level with box 2. With the layout's Top values of 217 and
            // 429, h1 = 55 + 217 - 8 = 264 and h2 = 55 + 429 - 8 = 476.
            h1 = iy + branchEquipment2.Top - 8; //60(8)
            i1 = ix + 100; //110
            _g.DrawLine(g_Bluepen, i1, h1, x1, h1);
            h2 = iy + branchEquipment3.Top - 8; //60(8)
            if (gi_SelectBtnNo == 2)
            {
                i1 = ix + 100; //110
                _g.DrawLine(g_Bluepen, i1, iy, i1, h1);
            }
            else
            {
                // Pattern 0 draws one riser at x = 110 down to box 3, which feeds boxes 2 and 3;
                // pattern 1 draws a riser to box 2 at x = 110 and a separate riser to box 3 at x =
                // 60.
                if (pi_Ptrn == 0)
                {
                    i1 = ix + 100; //110
                    _g.DrawLine(g_Bluepen, i1, iy, i1, h2);
                }
                else
                {
                    i1 = ix + 100;//110
                    _g.DrawLine(g_Bluepen, i1, iy, i1, h1);
                    i1 = ix + 50; //60
                    _g.DrawLine(g_Bluepen, i1, iy, i1, h2);
                }
                // The box 3 line starts at whichever riser was drawn last.
                _g.DrawLine(g_Bluepen, i1, h2, x1, h2);
            }
        }

        // 2015-06-09	STCMIX 
        // STC_GLB.mgo_Dba.Get_Language(idx, 1, 3, ids = 1及び2);
        private void disp_Controls_Caption()
        {
            var pgName = 3; //Piping
            var pars_size = 3; // Font size
            foreach (Control ct in Utils.GetAllControls(this))
            {
                // The type code comes from the control's class name in enm_Control, plus 1, so a
                // control type not listed there makes Enum.Parse throw.
                var type_value = (int)Enum.Parse(typeof(enm_Control), ct.GetType().Name) + 1;
                if (type_value < 50 && type_value != 2)
                {
                    // The number in the name picks the caption, for example label5 gets caption 5.
                    // Mstrlbl labels are skipped so the text cleared in Load stays.
                    var index = STC_GLB.Cnvrt_int(0, Utils.getNumeric(ct.Name));
                    if (index > 0 && ct != Mstrlbl1Obj(index))
                    {
                        ct.Text = STC_GLB.mgo_Dba.Get_Language
                            (pgName, type_value, pars_size, index);
                        if (type_value == 4)
                        {
                            var comMod = new CommonModule();
                            DataTable tbl;
                            if (ct.Name == "rdBrnch4")
                            {
                                ct.Text = comMod.Get_HeaderSpec(2, 5, out tbl);
                                // A type button with no header text is disabled.
                                ct.Enabled = ct.Text == "" ? false : true;
                            }
                            else if (ct.Name == "rdBrnch5")
                            {
                                ct.Text = comMod.Get_HeaderSpec(3, 5, out tbl);
                                ct.Enabled = ct.Text == "" ? false : true;
                            }
                        }
                    }
                }
            }
            Text = STC_GLB.mgo_Dba.Get_Language(pgName, 0, pars_size, 1);
        }

        private BranchEquipment BranchObj(string ps_obj)
        {
            // Searches nested controls and takes the first match; a name that matches nothing
            // throws an IndexOutOfRangeException.
            return (BranchEquipment)Controls.Find(ps_obj, true)[0];
        }

        // 2018-09-20	Branch Equipment Array obj
        private BranchEquipment BranchObj(int index)
        {
            var ws = string.Format("branchEquipment{0}", index);
            return (BranchEquipment)Controls.Find(ws, true)[0];
        }

        private RadioButton RDButtonObj(int index)
        {
            var ws = string.Format("radioButton{0}", index);
            return (RadioButton)Controls.Find(ws, true)[0];
        }

        private Label Mstrlbl1Obj(int index)
        {
            // 2017-09-20 is set label
            if (index > 0 && index < 4)
            {
                var ws = string.Format("Mstrlbl{0}", index);
                return (Label)Controls.Find(ws, true)[0];
            }
            return null;
        }

        private DataRow get_BranchBox_Option()
        {
            DataRow dr = null;
            var dtr = STC_GLB.mgo_Dba.Get_FM_Option4BranchBox(Utils._Series);

            // Returns the first option row, or null when there is none.
            if (dtr.Rows.Count > 0)
            {
                dr = dtr.Rows[0];
            }

            return dr;
        }

        private void Set_BranchBoxData()
        {
            for (var i = 0; i < 3; i++)
            {
                BranchEquipment br = BranchObj(i + 1);
                var opnState = "";
                if (gdtr_Option != null)
                {
                    // The option caption column is chosen by the Brand value in the first
                    // preference row: 0, 1 or any other value.
                    if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 0)
                    {
                        opnState = gdtr_Option["OPnName_F"].ToString();
                    }
                    else if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                    {
                        opnState = gdtr_Option["OPnName_G"].ToString();
                    }
                    else
                    {
                        opnState = gdtr_Option["OPnName_X"].ToString();
                    }
                    
                    br.BB_OptionName = opnState;
                    var wso = g_dtViwIndr[0]["Outdr_Index"].ToString();
                    int key = STC_GLB.Cnvrt_int(0, gdtr_Option["Optn_ID"].ToString());
                    // Reads the stored count under the same keys that save_BranchBoxOption writes.
                    // A count above 0 ticks the box's option, and when no row is found the tick is
                    // left as it is.
                    DataTable dtbx = STC_GLB.mgo_Dba.Get_D_OutdrOption(Utils._Series, wso, 1, i + 1, key);
                    if (dtbx.Rows.Count > 0)
                    {
                        if (STC_GLB.Cnvrt_int(0, dtbx.Rows[0]["Nos"].ToString()) > 0)
                        {
                            br.Is_Checked_BBOption = true;
                        }
                        else
                        {
                            br.Is_Checked_BBOption = false;
                        }
                    }
                }
            }

        }
    }
}
