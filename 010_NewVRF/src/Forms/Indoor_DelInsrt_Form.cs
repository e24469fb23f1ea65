/*
 * Shows the indoor units of one outdoor unit as a vertical list, and lets the user delete the
 * selected unit, insert it at a position picked with a triangle marker, or undo the last such
 * edit. Load builds the unit and triangle controls from the indoor and connect views and lays them
 * out. It then reads the pipe-length and remote-controller data, enables only the toolbar buttons
 * whose checks pass, and cancels the dialog if none pass. Delete and insert run an
 * Indoor_Delete_Class engine on copies of the form's tables and write its results to the shared
 * Utils stores through CM. After that, the form's own unchanged tables are saved into the Utils
 * undo fields, and undo writes those fields back for this outdoor unit. The caller reads Mode
 * after the dialog closes to learn which action ran.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;
using NewVRF;
using NewVRF.CustomTool;
using NewVRF.Modure;
using NewVRF.Resources;

namespace NewVRF.Forms
{
    public class Indoor_DelInsrt_Form : Form
    {
        /// <summary>
        /// pi_Index is the zero-based position of the selected unit in the CnectOrder-sorted list,
        /// so its connection order is pi_Index + 1. OutdoorIndex has to be set before the form
        /// loads, because every query in Load filters on it.
        /// </summary>
        public Indoor_DelInsrt_Form(int pi_Index)
        {
            this.InitializeComponent();
            this.gi_IndrIndex = pi_Index;
            base.Load += this.Indoor_DelInsrt_Form_Load;
            this.pictureBox1.Paint += this.pictureBox1_Paint;
        }

        /// <summary>
        /// The picture box's Image is only a blank canvas that sizes the AutoSize box. The piping
        /// drawing lives in _bmp, which _drawP draws into, and it is painted over that canvas at
        /// the top-left corner on every repaint.
        /// </summary>
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            if (this._bmp != null)
            {
                e.Graphics.DrawImage(this._bmp, 0, 0, this._bmp.Width, this._bmp.Height);
            }
        }

        /// <summary>
        /// Write-only. It sets the outdoor index that every Select and CM query in the form filters
        /// on, so it must be assigned before Load runs.
        /// </summary>
        public int OutdoorIndex
        {
            set
            {
                this.g_Outdr_Index = value;
            }
        }

        /// <summary>
        /// The caller reads this after the dialog closes. It is 1 after a delete, 2 after an insert
        /// and 3 after an undo, and Load also sets 3 when there are no indoor rows to edit.
        /// </summary>
        public int Mode
        {
            get
            {
                return this.gi_Mode;
            }
            set
            {
                this.gi_Mode = value;
            }
        }

        /// <summary>
        /// The steps here depend on their order. make_IndoorPipeUnit has to run before
        /// DrawPipingForm, Click_SelectedIndoor and Control_Triangle, because it creates the unit
        /// and triangle arrays and gdt_Indoor. Get_MamoryData has to run before Control_StBtn so
        /// that the tables used by the delete, insert and undo handlers exist.
        /// </summary>
        private void Indoor_DelInsrt_Form_Load(object sender, EventArgs e)
        {
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this._drawP.Series = Utils._Series;
            this.g_DrawMode = 2;
            this.tsBtn.Renderer = new CustomRenderer();
            this.init_Control();
            this.disp_Controls_Caption();
            this.make_IndoorPipeUnit();
            // make_IndoorPipeUnit leaves gdt_Indoor null when it returns early for outdoor status
            // "2". Mode 3 then keeps Get_MamoryData and Control_StBtn from reading indoor data, so
            // only undo can be enabled.
            if (this.gdt_Indoor == null)
            {
                this.gi_Mode = 3;
            }
            this.DrawPipingForm();
            this.Init_FormSize();
            this.Click_SelectedIndoor(this.gi_IndrIndex);
            this.Get_MamoryData();
            // When no toolbar button is usable, the dialog closes straight away with Cancel and
            // the caller sees no change.
            if (!this.Control_StBtn())
            {
                base.DialogResult = DialogResult.Cancel;
                base.Close();
            }
            this.Control_Triangle();
            // The OK and Cancel buttons are used only by the insert step, so they stay hidden
            // until the insert toolbar button reveals them.
            this.Button_Visible(false);
        }

        /// <summary>
        /// Loads the outdoor-level data that the edit and undo paths need. It does nothing when
        /// there are no indoor rows or when Mode is 3, so in those cases these tables stay null.
        /// </summary>
        private void Get_MamoryData()
        {
            if (this.gdt_Indoor == null)
            {
                return;
            }
            if (this.gi_Mode != 3)
            {
                DataTable outdoorTable = this.CM.MakeDtView_Outdoor(this.g_Outdr_Index.ToString()).ToTable();
                if (outdoorTable.Rows.Count > 0)
                {
                    // The row comes from NewRow and gets copied values, so it is a detached copy.
                    // Later edits to the shared store therefore don't change the copy that
                    // Save_UndoBackUpFile snapshots.
                    this.g_OutDoor = outdoorTable.NewRow();
                    this.g_OutDoor.ItemArray = outdoorTable.Rows[0].ItemArray;
                    this.gi_PipeInFlg = STC_GLB.Cnvrt_int(0, this.g_OutDoor["PipeInFlg"].ToString());
                }
                this.g_dtViwOutdrPP = this.CM.MakeDtView_PPLengthOntr(this.g_Outdr_Index.ToString());
                this.gdt_OutdoorPP = this.g_dtViwOutdrPP.ToTable();
                this.g_dtViwIndrPP = this.CM.MakeDtView_PPLengthInner(this.g_Outdr_Index.ToString());
                this.gdt_IndoorPP = this.g_dtViwIndrPP.ToTable();
                DataView dataView = this.CM.MakeDtView_PPLength_Dx(this.g_Outdr_Index.ToString());
                this.gdt_IndoorPPDx = dataView.ToTable();
                // gdt_IndoorPPDx stays as loaded so it can serve as the undo snapshot. Only the
                // copy gdt_PPDxLength gets indoor indexes added and is passed to
                // Update_DxPPLength.
                this.gdt_PPDxLength = this.gdt_IndoorPPDx.Copy();
                this.CM.Add_IndoorIndex2DxPP(ref this.gdt_PPDxLength, this.gdt_Indoor);
                dataView = this.CM.MakeDtView_RemoConGr(this.g_Outdr_Index.ToString());
                this.gdt_RcGroup = dataView.ToTable();
                // The same split as above applies here: gdt_RcGroup is kept unchanged for undo,
                // and gdt_RcGr gets indoor indexes added for Update_RmConGr.
                this.gdt_RcGr = this.gdt_RcGroup.Copy();
                this.CM.Add_IndoorIndex2RcGr(ref this.gdt_RcGr, this.gdt_Indoor);
            }
        }

        private void init_Control()
        {
            this.MenuStrip_Image();
            this.button1.Image = ResourceGif.btn_ok;
            // Each button is sized to its image, so the designer size of 99x24 is overridden.
            this.button1.Size = ResourceGif.btn_ok.Size;
            this.button2.Image = ResourceGif.btn_cancel;
            this.button2.Size = ResourceGif.btn_cancel.Size;
            this.gCF_Piping.Panel4 = this.panel4;
            this.button1.Click += this.button_Click;
            this.button2.Click += this.button_Click;
            this.tsBtn_PpInsert.Click += this.tsBtn_Click;
            this.tsBtn_PpDel.Click += this.tsBtn_Click;
            this.tsBtn_PpUndo.Click += this.tsBtn_Click;
            base.FormClosed += this.Indoor_DelInsrt_FormClosed;
        }

        /// <summary>
        /// Disposes the indoor unit controls built by make_IndoorPipeUnit and drops the canvas and
        /// the drawing helper, then forces a full garbage collection so the bitmaps and controls
        /// are released when the dialog closes.
        /// </summary>
        private void Indoor_DelInsrt_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.g_IndrUnit != null)
            {
                for (int i = 0; i < this.g_IndrUnit.Length; i++)
                {
                    this.g_IndrUnit[i].Dispose();
                }
            }
            this.pictureBox1.Image = null;
            this._drawP = null;
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        private void disp_Controls_Caption()
        {
            this.button1.Text = STC_GLB.mgo_Dba.Get_Language(72);
            this.button2.Text = STC_GLB.mgo_Dba.Get_Language(36);
            base.Text = "";
        }

        /// <summary>
        /// Dispatches on the toolbar button's Name. Delete and undo act at once and close the
        /// dialog with OK. Insert only switches the form to its larger layout, where the user picks
        /// a triangle and confirms with button1.
        /// </summary>
        private void tsBtn_Click(object sender, EventArgs e)
        {
            string name;
            if ((name = ((ToolStripButton)sender).Name) != null)
            {
                if (!(name == "tsBtn_PpDel"))
                {
                    if (!(name == "tsBtn_PpInsert"))
                    {
                        if (!(name == "tsBtn_PpUndo"))
                        {
                            return;
                        }
                        this.gi_Mode = 3;
                        this.Replace_UndoFile();
                        base.DialogResult = DialogResult.OK;
                        base.Close();
                        return;
                    }
                }
                else
                {
                    // The delete runs before the snapshot. That order still saves the state from
                    // before the edit, because Delete_Indoor passes only copies of the form's
                    // tables to the engine and leaves the originals untouched.
                    this.gi_Mode = 1;
                    this.Delete_Indoor();
                    this.Save_UndoBackUpFile();
                    base.DialogResult = DialogResult.OK;
                    base.Close();
                    return;
                }
                // This is reached only for the insert button. It shows OK and Cancel and enlarges
                // the form so the triangle markers can be clicked.
                this.Button_Visible(true);
                this.Control_Form_Size();
            }
        }

        /// <summary>
        /// Switches from the compact toolbar strip to the tall insert layout and lines up the
        /// dialog's left edge with its owner. Owner must therefore be set, which means the form has
        /// to be shown with an owner.
        /// </summary>
        private void Control_Form_Size()
        {
            base.Left = base.Owner.Left;
            this.Size = new Size(240, 580);
            this.panel1.Location = new Point(5, 5);
            this.panel1.Width = base.Width - 15;
            this.panel4.Width = this.panel1.Width - 15;
            this.tsBtn.Visible = false;
        }

        /// <summary>
        /// Starts as a 240x80 strip that holds the toolbar. Control_Form_Size later enlarges the
        /// form to 240x580 for the insert step.
        /// </summary>
        private void Init_FormSize()
        {
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Size = new Size(240, 80);
            this.panel1.Width = this.Size.Width - 10;
        }

        /// <summary>
        /// button1 confirms an insert. If Insert_Indoor returns false (no triangle chosen yet), the
        /// dialog stays open so the user can pick one. button2 closes the dialog with Cancel.
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            string name;
            if ((name = ((Button)sender).Name) != null)
            {
                if (!(name == "button1"))
                {
                    if (!(name == "button2"))
                    {
                        return;
                    }
                    base.DialogResult = DialogResult.Cancel;
                    base.Close();
                    return;
                }
                else
                {
                    this.gi_Mode = 2;
                    if (!this.Insert_Indoor())
                    {
                        return;
                    }
                    // As with delete, the snapshot is taken after the edit but holds the state
                    // from before it, because the engine only worked on copies.
                    this.Save_UndoBackUpFile();
                    base.DialogResult = DialogResult.OK;
                    base.Close();
                }
            }
        }

        private void MenuStrip_Image()
        {
            this.tsBtn.BackgroundImage = ResourceGif.base_toolbar;
            this.tsBtn.BackgroundImageLayout = ImageLayout.Tile;
            this.tsBtn_PpDel.Image = ResourceGif.PpDelete;
            this.tsBtn_PpDel.ImageScaling = ToolStripItemImageScaling.None;
            this.tsBtn_PpDel.ToolTipText = STC_GLB.mgo_Dba.Get_Language(1256);
            this.tsBtn_PpInsert.Image = ResourceGif.PpInsert;
            this.tsBtn_PpInsert.ImageScaling = ToolStripItemImageScaling.None;
            this.tsBtn_PpInsert.ToolTipText = STC_GLB.mgo_Dba.Get_Language(1257);
            this.tsBtn_PpUndo.Image = ResourceGif.PpUndo;
            this.tsBtn_PpUndo.ImageScaling = ToolStripItemImageScaling.None;
            this.tsBtn_PpUndo.ToolTipText = STC_GLB.mgo_Dba.Get_Language(1258);
        }

        /// <summary>
        /// Writes one edit result into the shared stores, in this order: indoor order and CHFlag,
        /// connection info, RB connections (using this form's HR flag), pipe lengths (using the
        /// detached outdoor row), and then the Dx pipe and remote-controller group tables. The last
        /// two are rewritten from this form's indexed copies together with the new indoor table.
        /// </summary>
        private void Set_OrderData2Momory(DataTable pdt_Indoor, DataTable pdt_RemoveIndoor, DataTable pdt_ConnectInfo, DataTable pdt_ConnectRBInfo, DataTable pdt_IndrPipe)
        {
            this.Update_Indoor_Order(pdt_Indoor, pdt_RemoveIndoor);
            this.CM.Update_ConnectInf(this.g_Outdr_Index, pdt_ConnectInfo);
            this.CM.Update_RbConnect(this.g_Outdr_Index, pdt_ConnectRBInfo, this.gi_HrFlag);
            this.CM.Update_PPLength(this.g_Outdr_Index, pdt_IndrPipe, this.g_OutDoor);
            this.CM.Update_DxPPLength(this.g_Outdr_Index, this.gdt_PPDxLength, pdt_Indoor);
            this.CM.Update_RmConGr(this.g_Outdr_Index, this.gdt_RcGr, pdt_Indoor);
        }

        /// <summary>
        /// Restores this outdoor unit from the Utils undo fields. Clear_UndoBackUpFile comes last
        /// because every earlier step still reads those fields.
        /// </summary>
        private void Replace_UndoFile()
        {
            this.Replace_OutdoorBackUpFile();
            this.Replace_IndoorBackUpFile();
            this.CM.Update_ConnectInf(this.g_Outdr_Index, Utils._undodt_Connect);
            // The HR flag is taken from the saved outdoor row's type and not from this form's
            // gi_HrFlag, so the RB connections are rebuilt under the outdoor settings that were in
            // force when the snapshot was taken.
            int hrFlag = this.get_HrFlag_(Utils._undodtr_OutDoor);
            this.CM.Update_RbConnect(this.g_Outdr_Index, Utils._undodt_RbConnect, hrFlag);
            this.Replace_OutdoorPPLengthBackUpFile();
            this.CM.Update_PPLength(this.g_Outdr_Index, Utils._undodt_IndoorPP, Utils._undodtr_OutDoor);
            this.Replace_DxPPLengthBackUpFile();
            this.Replace_RmConGBackUpFile();
            this.CM.Clear_UndoBackUpFile();
        }

        /// <summary>
        /// Copies the form's tables, as loaded on open, into the shared Utils undo fields. Each
        /// field is reset to an empty table first, so a null source leaves an empty table instead
        /// of an older snapshot. The outdoor row is created from the outdoor table's schema and
        /// filled only when g_OutDoor exists.
        /// </summary>
        private void Save_UndoBackUpFile()
        {
            Utils._undodtr_OutDoor = Utils._dstOutdoor.Tables[0].NewRow();
            if (this.g_OutDoor != null)
            {
                Utils._undodtr_OutDoor.ItemArray = this.g_OutDoor.ItemArray;
            }
            Utils._undodt_Indoor = new DataTable();
            if (this.gdt_Indoor != null)
            {
                Utils._undodt_Indoor = this.gdt_Indoor.Copy();
            }
            Utils._undodt_Connect = new DataTable();
            if (this.gdt_Connect != null)
            {
                Utils._undodt_Connect = this.gdt_Connect.Copy();
            }
            Utils._undodt_RbConnect = new DataTable();
            if (this.gdt_RbConnect != null)
            {
                Utils._undodt_RbConnect = this.gdt_RbConnect.Copy();
            }
            Utils._undodt_OutdoorPP = new DataTable();
            if (this.gdt_OutdoorPP != null)
            {
                Utils._undodt_OutdoorPP = this.gdt_OutdoorPP.Copy();
            }
            Utils._undodt_IndoorPP = new DataTable();
            if (this.gdt_IndoorPP != null)
            {
                Utils._undodt_IndoorPP = this.gdt_IndoorPP.Copy();
            }
            Utils._undodt_IndoorPPDx = new DataTable();
            if (this.gdt_IndoorPPDx != null)
            {
                Utils._undodt_IndoorPPDx = this.gdt_IndoorPPDx.Copy();
            }
            Utils._undodt_RcGroup = new DataTable();
            if (this.gdt_RcGroup != null)
            {
                Utils._undodt_RcGroup = this.gdt_RcGroup.Copy();
            }
        }

        /// <summary>
        /// Looks up the HR flag for the outdoor type stored in the given row's OutDR_Type column.
        /// </summary>
        private int get_HrFlag_(DataRow pdtRow)
        {
            return STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutdrType(pdtRow["OutDR_Type"].ToString());
        }

        /// <summary>
        /// For each row of the new indoor table, finds the global indoor row with the same
        /// INDR_Index and outdoor index and copies its CnectOrder and CHFlag into it. Rows with no
        /// match are skipped.
        /// </summary>
        private void Update_Indoor_Order(DataTable pdt_Indoor, DataTable pdt_RemoveIndoor)
        {
            for (int i = 0; i < pdt_Indoor.Rows.Count; i++)
            {
                string filterExpression = string.Format("INDR_Index = {0} And Outdr_Index = {1}", pdt_Indoor.Rows[i]["INDR_Index"].ToString(), this.g_Outdr_Index);
                DataRow[] indoorRows = Utils._dstIndoor.Tables[0].Select(filterExpression);
                if (indoorRows.Length != 0)
                {
                    indoorRows[0]["CnectOrder"] = STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[i]["CnectOrder"].ToString());
                    indoorRows[0]["CHFlag"] = STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[i]["CHFlag"].ToString());
                }
            }
            // Only a delete (Mode 1) passes removed indoors. Each removed row is found in the
            // global indoor table by its two-part key (INDR_Index as a string, then the current
            // series) and released through Utils.releaseConnectIndoor.
            if (pdt_RemoveIndoor != null && this.gi_Mode == 1)
            {
                for (int j = 0; j < pdt_RemoveIndoor.Rows.Count; j++)
                {
                    Utils.releaseConnectIndoor(Utils._dstIndoor.Tables[0].Rows.Find(new object[]
                    {
                        pdt_RemoveIndoor.Rows[j]["INDR_Index"].ToString(),
                        Utils._Series
                    }), false);
                }
            }
        }

        /// <summary>
        /// Overwrites every column of the first outdoor row for this index with the saved row. If
        /// no row matches, nothing is restored.
        /// </summary>
        private void Replace_OutdoorBackUpFile()
        {
            string filterExpression = string.Format("Outdr_Index = {0}", this.g_Outdr_Index);
            DataRow[] outdoorRows = Utils._dstOutdoor.Tables[0].Select(filterExpression);
            if (outdoorRows.Length != 0)
            {
                outdoorRows[0].ItemArray = Utils._undodtr_OutDoor.ItemArray;
            }
        }

        /// <summary>
        /// The match is by INDR_Index alone, and only rows still in the store are overwritten. No
        /// indoor rows are added back.
        /// </summary>
        private void Replace_IndoorBackUpFile()
        {
            for (int i = 0; i < Utils._undodt_Indoor.Rows.Count; i++)
            {
                string filterExpression = string.Format("INDR_Index = {0}", Utils._undodt_Indoor.Rows[i]["INDR_Index"].ToString());
                DataRow[] indoorRows = Utils._dstIndoor.Tables[0].Select(filterExpression);
                if (indoorRows.Length != 0)
                {
                    indoorRows[0].ItemArray = Utils._undodt_Indoor.Rows[i].ItemArray;
                }
            }
        }

        /// <summary>
        /// Table 2 of the outdoor dataset holds the outdoor pipe lengths. All rows for this outdoor
        /// are removed outright and the saved rows are appended, so the restored set is exactly the
        /// snapshot. The step is skipped when the dataset has no table 2.
        /// </summary>
        private void Replace_OutdoorPPLengthBackUpFile()
        {
            if (Utils._dstOutdoor.Tables.Count > 2)
            {
                string filterExpression = string.Format("Outdr_Index = {0}", this.g_Outdr_Index);
                DataRow[] oldRows = Utils._dstOutdoor.Tables[2].Select(filterExpression);
                for (int i = 0; i < oldRows.Length; i++)
                {
                    Utils._dstOutdoor.Tables[2].Rows.Remove(oldRows[i]);
                }
                foreach (DataRow savedRow in Utils._undodt_OutdoorPP.Rows)
                {
                    DataRow restoredRow = Utils._dstOutdoor.Tables[2].NewRow();
                    restoredRow.ItemArray = savedRow.ItemArray;
                    Utils._dstOutdoor.Tables[2].Rows.Add(restoredRow);
                }
            }
        }

        /// <summary>
        /// Swaps this outdoor unit's rows in the global Dx pipe table for the saved rows, using the
        /// same remove-then-append pattern as the outdoor pipe table.
        /// </summary>
        private void Replace_DxPPLengthBackUpFile()
        {
            string filterExpression = string.Format("Outdr_Index = {0}", this.g_Outdr_Index);
            DataRow[] oldRows = Utils._dtIndrPipeDX.Select(filterExpression);
            for (int i = 0; i < oldRows.Length; i++)
            {
                Utils._dtIndrPipeDX.Rows.Remove(oldRows[i]);
            }
            foreach (DataRow savedRow in Utils._undodt_IndoorPPDx.Rows)
            {
                DataRow restoredRow = Utils._dtIndrPipeDX.NewRow();
                restoredRow.ItemArray = savedRow.ItemArray;
                Utils._dtIndrPipeDX.Rows.Add(restoredRow);
            }
        }

        /// <summary>
        /// Table 4 holds the remote-controller groups. Unlike the pipe tables, the old rows are
        /// removed with DataRow.Delete. An Added row disappears at once, but other rows stay in the
        /// table in the Deleted state until AcceptChanges, and the saved rows are appended next to
        /// them.
        /// </summary>
        private void Replace_RmConGBackUpFile()
        {
            if (Utils._dstOutdoor.Tables.Count > 4)
            {
                DataRow[] oldRows = Utils._dstOutdoor.Tables[4].Select(string.Format("Outdr_Index = {0}", this.g_Outdr_Index));
                for (int i = 0; i < oldRows.Length; i++)
                {
                    oldRows[i].Delete();
                }
                foreach (DataRow savedRow in Utils._undodt_RcGroup.Rows)
                {
                    DataRow restoredRow = Utils._dstOutdoor.Tables[4].NewRow();
                    restoredRow.ItemArray = savedRow.ItemArray;
                    Utils._dstOutdoor.Tables[4].Rows.Add(restoredRow);
                }
            }
        }

        /// <summary>
        /// Rebuilds the unit and triangle controls and the form's working tables for this outdoor
        /// unit. Old controls are disposed first so that repeated calls don't leave orphan children
        /// on the picture box.
        /// </summary>
        private void make_IndoorPipeUnit()
        {
            this.gi_HrFlag = this.CM.get_HrFlag_dstOutdoor(this.g_Outdr_Index.ToString());
            this._drawP.HeatRecovery = this.gi_HrFlag;
            this.gCF_Piping.Outdr_Index = this.g_Outdr_Index;
            DataView indoorView;
            DataView connectView;
            if (this.g_IndrUnit != null)
            {
                for (int i = 0; i < this.g_IndrUnit.Length; i++)
                {
                    this.g_IndrUnit[i].Dispose();
                }
            }
            if (this.g_Triangle != null)
            {
                for (int j = 0; j < this.g_Triangle.Length; j++)
                {
                    this.g_Triangle[j].Dispose();
                }
            }
            // Outdoor status "2" stops the build before any view is made. The arrays and
            // gdt_Indoor then keep their earlier values, and on first load those are null.
            if (Utils._dtRowOutdoor["Outdr_Status"].ToString() == "2")
            {
                return;
            }
            indoorView = this.CM.MakeDtView_Indoor(this.g_Outdr_Index.ToString());
            // The views are copied into new tables, so sorting and later reads don't touch the CM
            // views. Sorting by CnectOrder makes array position k stand for connection order k +
            // 1, which getDanInfo and getHeaderInfo below depend on.
            this.g_dtViwIndr = new DataView(indoorView.ToTable());
            this.g_dtViwIndr.Sort = "CnectOrder";
            connectView = this.CM.MakeDtView_Connect(this.g_Outdr_Index.ToString());
            this.g_dtViwConnect = new DataView(connectView.ToTable());
            this.g_IndrUnit = new IndoorPipeUnit[this.g_dtViwIndr.Count];
            for (int k = 0; k < this.g_dtViwIndr.Count; k++)
            {
                this.g_IndrUnit[k] = new IndoorPipeUnit(this.g_DrawMode, true);
                this.g_IndrUnit[k].Parent = this.pictureBox1;
                this.g_IndrUnit[k].ForeColor = Color.Blue;
                this.g_IndrUnit[k].Text = this.g_dtViwIndr[k]["xModel"].ToString();
                this.g_IndrUnit[k].index = k;
                this.g_IndrUnit[k].Font = new Font(this.g_IndrUnit[k].Font.Name, 9f);
                this.g_IndrUnit[k].IndoorName = this.g_dtViwIndr[k]["INDR_UName"].ToString();
                this.g_IndrUnit[k].Address = this.g_dtViwIndr[k]["INDR_Comment"].ToString();
                this.g_IndrUnit[k].INDR_Index = this.g_dtViwIndr[k]["INDR_Index"].ToString();
                this.g_IndrUnit[k].INDR_Type = this.g_dtViwIndr[k]["INDR_Type"].ToString();
                this.g_IndrUnit[k].CUnt_PictNo = this.g_dtViwIndr[k]["CUnt_PictNo"].ToString();
                this.g_IndrUnit[k].DXkit_RatedTC = STC_GLB.Cnvrt_Double(this.g_dtViwIndr[k]["Req_TC"].ToString());
                this.g_IndrUnit[k].INDR_Model = this.g_dtViwIndr[k]["INDR_Model"].ToString();
                this.g_IndrUnit[k].CoolingHeating = STC_GLB.Cnvrt_int(0, this.g_dtViwIndr[k]["CHFlag"].ToString());
                this.g_IndrUnit[k].FutureFlag = STC_GLB.Cnvrt_int(0, this.g_dtViwIndr[k]["FutureFlag"].ToString());
                this.g_IndrUnit[k].MouseUpIgnore = true;
                // The stored status is used as it is unless it is 0. In that case a model that
                // Is_Sales_discontinuance reports as -1 gets image state 4, and otherwise a row
                // with MA_Flag "1" gets state 1.
                int indrStatus = STC_GLB.Cnvrt_int(0, this.g_dtViwIndr[k]["Indr_Status"].ToString());
                if (indrStatus == 0)
                {
                    if (this.CM.Is_Sales_discontinuance(Utils._Series, this.g_dtViwIndr[k]["INDR_Type"].ToString(), this.g_dtViwIndr[k]["INDR_Model"].ToString()) == -1)
                    {
                        indrStatus = 4;
                    }
                    else if (this.g_dtViwIndr[k]["MA_Flag"].ToString() == "1")
                    {
                        indrStatus = 1;
                    }
                }
                this.g_IndrUnit[k].ImageControl = indrStatus;
                this.g_IndrUnit[k].DanGrNo = this.CM.getDanInfo(this.g_Outdr_Index.ToString(), k + 1, this.g_dtViwConnect, this.gi_HrFlag, this.g_dtViwIndr[k]["Rer_TC"].ToString(), this.g_dtViwIndr[k]["INDR_Type"].ToString(), this.g_dtViwIndr[k]["CHFlag"].ToString(), this.g_dtViwIndr[k]["INDR_Model"].ToString());
                // CurrentDan starts at the last entry in the unit's DanGrNo list. For example, a
                // list of three entries gives 2.
                this.g_IndrUnit[k].CurrentDan = this.g_IndrUnit[k].DanGrNo.Count - 1;
                int headerDan;
                this.g_IndrUnit[k].HdrInfo = this.CM.getHeaderInfo(k + 1, this.g_dtViwConnect, out headerDan);
                this.g_IndrUnit[k].HeaderDan = headerDan;
                // The RB connection view is filled only for heat-recovery outdoor units (flag 1).
                // For other outdoor units it is an empty view, and gdt_RbConnect is never set from
                // it.
                if (this.gi_HrFlag == 1)
                {
                    DataView rbConnectView = this.CM.MakeDtView_RbConnect(this.g_Outdr_Index.ToString());
                    this.g_dtViwRbConnect = new DataView(rbConnectView.ToTable());
                }
                else
                {
                    this.g_dtViwRbConnect = new DataView();
                }
                this.g_IndrUnit[k].SlimPipe_C = false;
                this.g_IndrUnit[k].SlimPipe_Liquid = false;
                this.g_IndrUnit[k].SlimPipe_D = false;
            }
            // There is one marker more than there are units. Marker 0 sits above the first unit
            // and marker i sits below unit i - 1, so with four units the markers are numbered 0 to
            // 4.
            this.g_Triangle = new TriangleControl[this.g_dtViwIndr.Count + 1];
            for (int l = 0; l < this.g_Triangle.Length; l++)
            {
                this.g_Triangle[l] = new TriangleControl();
                this.g_Triangle[l].Parent = this.pictureBox1;
                this.g_Triangle[l].Index = l;
                this.g_Triangle[l].Click += this.g_Triangle_Click;
                // Double-click goes to the same handler, so a quick second click also just selects
                // the marker.
                this.g_Triangle[l].DoubleClick += this.g_Triangle_Click;
            }
            // DrawPiping shares these views and control arrays by reference, so it draws the same
            // objects the form positions and queries.
            this._drawP.dtRowOutdoor = Utils._dtRowOutdoor;
            this._drawP.dtViwIndoor = this.g_dtViwIndr;
            this._drawP.dtViwConnect = this.g_dtViwConnect;
            this._drawP.IndoorUnits = this.g_IndrUnit;
            this._drawP.TriangleObj = this.g_Triangle;
            // These tables are detached copies of the sorted views. The edit engines receive
            // copies of them, so they keep the state from when the form opened and serve as the
            // undo snapshot.
            this.gdt_Indoor = this.g_dtViwIndr.ToTable();
            this.gdt_Connect = this.g_dtViwConnect.ToTable();
            if (this.gi_HrFlag == 1)
            {
                this.gdt_RbConnect = this.g_dtViwRbConnect.ToTable();
            }
        }

        /// <summary>
        /// Clears IsClicked on every marker, then records the sender's Index as the insert position
        /// that Insert_Indoor passes to the engine.
        /// </summary>
        private void g_Triangle_Click(object sender, EventArgs e)
        {
            this.ResetClick_All_Triangle();
            TriangleControl triangleControl = (TriangleControl)sender;
            this.gi_TrglIndex = triangleControl.Index;
        }

        /// <summary>
        /// Sizes the drawing for the narrow 180-pixel panel and places the controls. With no units
        /// it only creates blank 180x450 and 180x500 bitmaps and returns false.
        /// </summary>
        private bool DrawPipingForm()
        {
            int panelWidth = 180;
            int danLevel = 0;
            this.panel4.Width = panelWidth;
            bool result;
            if (this.g_IndrUnit == null)
            {
                this._bmp = new Bitmap(panelWidth, 450);
                this.pictureBox1.Image = new Bitmap(panelWidth, 500);
                this._drawP.bitMap = this._bmp;
                result = false;
            }
            else if (this.g_IndrUnit.Length == 0)
            {
                this._bmp = new Bitmap(panelWidth, 450);
                this.pictureBox1.Image = new Bitmap(panelWidth, 500);
                this._drawP.bitMap = this._bmp;
                result = false;
            }
            else
            {
                this._drawP.DrawMode = this.g_DrawMode;
                this._drawP.initialize_GraphicBias_DeletForm();
                // One row of PHeight per unit plus 80, but never shorter than panel4. For example,
                // PHeight 40 and 5 units give 280, which is raised to a panel height of 449.
                int bitmapHeight = this._drawP.PHeight * this.g_dtViwIndr.Count + 80;
                if (bitmapHeight < this.panel4.Height)
                {
                    bitmapHeight = this.panel4.Height;
                }
                int bitmapWidth = panelWidth;
                this._bmp = new Bitmap(bitmapWidth, bitmapHeight);
                // The canvas is 50 pixels taller than the drawing, so the AutoSize picture box
                // scrolls slightly past the last row.
                this.pictureBox1.Image = new Bitmap(bitmapWidth, bitmapHeight + 50);
                this._drawP.bitMap = this._bmp;
                this._drawP.Pipe_Slim_Liquid = false;
                this._drawP.Pipe_Slim_AB = false;
                this._drawP.Pipe_Slim_C = false;
                danLevel = 0;
                // In this layout every unit sits in the first column (dan 0).
                this.Disp_IndoorUnit(danLevel);
                this.Disp_Triangle();
                result = true;
            }
            return result;
        }

        private bool DrawPipingForm_Old()
        {
            int minWidth = 820;
            int danLevel = 0;
            int[] maxDans = new int[2];
            bool result;
            if (this.g_IndrUnit == null)
            {
                this._bmp = new Bitmap(800, 450);
                this.pictureBox1.Image = new Bitmap(800, 500);
                this._drawP.bitMap = this._bmp;
                result = false;
            }
            else if (this.g_IndrUnit.Length == 0)
            {
                this._bmp = new Bitmap(800, 450);
                this.pictureBox1.Image = new Bitmap(800, 500);
                this._drawP.bitMap = this._bmp;
                result = false;
            }
            else
            {
                if (this.gi_HrFlag == 1)
                {
                    maxDans = this._drawP.Hr_getMaxDan(this.g_IndrUnit[0], this.g_dtViwIndr.Count);
                    bool[] hasHeaders = new bool[2];
                    if (this._drawP.Hr_HasHeader(this.g_IndrUnit[0], this.g_dtViwIndr.Count, out hasHeaders))
                    {
                        if (hasHeaders[0])
                        {
                            maxDans[0]++;
                        }
                        if (hasHeaders[1])
                        {
                            maxDans[1]++;
                        }
                    }
                    danLevel = maxDans[0] + maxDans[1];
                }
                else
                {
                    danLevel = this._drawP.getMaxMinDan(0, this.g_IndrUnit[0], this.g_dtViwIndr.Count);
                }
                if (this._drawP.HasHeader(this.g_IndrUnit[0], this.g_dtViwIndr.Count))
                {
                    danLevel++;
                }
                this._drawP.DrawMode = this.g_DrawMode;
                this._drawP.initialize_GraphicBias();
                int bitmapHeight = this._drawP.PHeight * this.g_dtViwIndr.Count + 80;
                if (bitmapHeight < this.panel4.Height)
                {
                    bitmapHeight = this.panel4.Height;
                }
                // Width grows with the deepest branch level, with 820 as the minimum. Example:
                // BiasX 20, Pwidth 40 and danLevel 3 give 20 + 160 + 100 = 280, raised to 820.
                int bitmapWidth = this._drawP.BiasX + this._drawP.Pwidth * (danLevel + 1) + 100;
                if (bitmapWidth < minWidth)
                {
                    bitmapWidth = minWidth;
                }
                this._bmp = new Bitmap(bitmapWidth, bitmapHeight);
                this.pictureBox1.Image = new Bitmap(bitmapWidth, bitmapHeight + 50);
                this._drawP.bitMap = this._bmp;
                this._drawP.Pipe_Slim_Liquid = false;
                this._drawP.Pipe_Slim_AB = false;
                this._drawP.Pipe_Slim_C = false;
                danLevel = 0;
                this.Disp_IndoorUnit(danLevel);
                this.Disp_Triangle();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Centers each marker on the gap between rows. rowGap is half of the space PHeight leaves
        /// around a unit. For example, PHeight 60 and a unit height of 40 give a rowGap of 10.
        /// Marker 0 goes just above the first unit, 5 pixels to the right of its edge.
        /// </summary>
        private void Disp_Triangle()
        {
            int rowGap = (this._drawP.PHeight - this.g_IndrUnit[0].Height) / 2;
            Point location = this.g_IndrUnit[0].Location;
            this.g_Triangle[0].Location = new Point(location.X + this.g_IndrUnit[0].Width + 5, location.Y - this.g_Triangle[0].Height / 2 - rowGap);
            for (int i = 0; i < this.g_IndrUnit.Length; i++)
            {
                // For a unit with top 100 and height 40, with rowGap 10 and a marker height of 10,
                // the marker top is 100 + 40 - 5 + 10 = 145. That puts the marker's middle at 150,
                // halfway between this unit's bottom at 140 and the next unit's top at 160.
                location = this.g_IndrUnit[i].Location;
                this.g_Triangle[i + 1].Location = new Point(location.X + this.g_IndrUnit[i].Width + 5, location.Y + this.g_IndrUnit[i].Height - this.g_Triangle[i].Height / 2 + rowGap);
            }
        }

        /// <summary>
        /// Places all units in column pi_Dan with their centers PHeight apart from BiasY. For
        /// example, BiasX 20, Pwidth 40 and pi_Dan 0 give x = 60. With BiasY 50, PHeight 60 and a
        /// unit height of 40, the unit at index 2 gets y = 50 + 120 - 20 = 150.
        /// </summary>
        private void Disp_IndoorUnit(int pi_Dan)
        {
            int biasX = this._drawP.BiasX;
            int biasY = this._drawP.BiasY;
            int pHeight = this._drawP.PHeight;
            int pwidth = this._drawP.Pwidth;
            int x = biasX + pwidth * (pi_Dan + 1);
            for (int i = 0; i < this.g_IndrUnit.Length; i++)
            {
                int y = biasY + pHeight * i - this.g_IndrUnit[i].Height / 2;
                this.g_IndrUnit[i].Location = new Point(x, y);
            }
        }

        /// <summary>
        /// Runs the insert engine for the selected unit (connection order gi_IndrIndex + 1) at the
        /// chosen marker position. It returns false, with nothing changed, until a marker has been
        /// clicked, because gi_TrglIndex starts at -1.
        /// </summary>
        private bool Insert_Indoor()
        {
            bool result = false;
            if (this.gi_IndrIndex >= 0 && this.gi_TrglIndex >= 0)
            {
                int selectedOrder = this.gi_IndrIndex + 1;
                int trglIndex = this.gi_TrglIndex;
                if (trglIndex >= 0)
                {
                    result = true;
                    Indoor_Delete_Class indoor_Delete_Class = new Indoor_Delete_Class();
                    indoor_Delete_Class.OutdoorIndex = this.g_Outdr_Index;
                    indoor_Delete_Class.HeatReconery = this.gi_HrFlag;
                    indoor_Delete_Class.Dtbl_Indoor = this.gdt_Indoor.Copy();
                    indoor_Delete_Class.Dtbl_Connect = this.gdt_Connect.Copy();
                    // The pipe length table goes to the engine only when the outdoor row's
                    // PipeInFlg is 1, and the RB table only for heat-recovery outdoor units.
                    // Otherwise the engine gets null or its default for them.
                    if (this.gi_PipeInFlg == 1)
                    {
                        indoor_Delete_Class.Dtbl_PpLength = this.gdt_IndoorPP.Copy();
                    }
                    else
                    {
                        indoor_Delete_Class.Dtbl_PpLength = null;
                    }
                    if (this.gi_HrFlag == 1)
                    {
                        indoor_Delete_Class.Dtbl_RbConnect = this.gdt_RbConnect.Copy();
                    }
                    indoor_Delete_Class.Engine_Insert_Indoor(selectedOrder, trglIndex);
                    DataTable dtbl_Indoor = indoor_Delete_Class.Dtbl_Indoor;
                    DataTable dtbl_Connect = indoor_Delete_Class.Dtbl_Connect;
                    DataTable dtbl_RbConnect = indoor_Delete_Class.Dtbl_RbConnect;
                    DataTable dtbl_PpLength = indoor_Delete_Class.Dtbl_PpLength;
                    // No removed-indoor table is passed, so Update_Indoor_Order releases nothing
                    // for an insert.
                    this.Set_OrderData2Momory(dtbl_Indoor, null, dtbl_Connect, dtbl_RbConnect, dtbl_PpLength);
                }
            }
            return result;
        }

        private void ResetClick_All_Triangle()
        {
            foreach (TriangleControl triangleControl in this.g_Triangle)
            {
                triangleControl.IsClicked = false;
            }
        }

        /// <summary>
        /// Runs the delete engine for connection order gi_IndrIndex + 1 on copies of the form's
        /// tables. The engine's result tables, including Removed_Indoors, are then written to the
        /// shared stores.
        /// </summary>
        private void Delete_Indoor()
        {
            if (this.gi_IndrIndex >= 0)
            {
                int delIndrOrder = this.gi_IndrIndex + 1;
                Indoor_Delete_Class indoor_Delete_Class = new Indoor_Delete_Class();
                indoor_Delete_Class.OutdoorIndex = this.g_Outdr_Index;
                indoor_Delete_Class.HeatReconery = this.gi_HrFlag;
                indoor_Delete_Class.Dtbl_Indoor = this.gdt_Indoor.Copy();
                indoor_Delete_Class.Dtbl_Connect = this.gdt_Connect.Copy();
                if (this.gi_PipeInFlg == 1)
                {
                    indoor_Delete_Class.Dtbl_PpLength = this.gdt_IndoorPP.Copy();
                }
                else
                {
                    indoor_Delete_Class.Dtbl_PpLength = null;
                }
                if (this.gi_HrFlag == 1)
                {
                    indoor_Delete_Class.Dtbl_RbConnect = this.gdt_RbConnect.Copy();
                }
                indoor_Delete_Class.Engine_Delete_Indoor(delIndrOrder);
                DataTable dtbl_Indoor = indoor_Delete_Class.Dtbl_Indoor;
                DataTable dtbl_Connect = indoor_Delete_Class.Dtbl_Connect;
                DataTable dtbl_RbConnect = indoor_Delete_Class.Dtbl_RbConnect;
                DataTable removed_Indoors = indoor_Delete_Class.Removed_Indoors;
                DataTable dtbl_PpLength = indoor_Delete_Class.Dtbl_PpLength;
                this.Set_OrderData2Momory(dtbl_Indoor, removed_Indoors, dtbl_Connect, dtbl_RbConnect, dtbl_PpLength);
            }
        }

        /// <summary>
        /// Marks only the unit at the given position as clicked and clears the rest. An index
        /// outside the array leaves every unit cleared.
        /// </summary>
        private void Click_SelectedIndoor(int pi_IndrIndex)
        {
            if (this.g_IndrUnit == null)
            {
                return;
            }
            for (int i = 0; i < this.g_IndrUnit.Length; i++)
            {
                this.g_IndrUnit[i].IsClicked = false;
                if (i == pi_IndrIndex)
                {
                    this.g_IndrUnit[i].IsClicked = true;
                }
            }
        }

        private void Button_Visible(bool pb_vsbl)
        {
            this.button1.Visible = pb_vsbl;
            this.button2.Visible = pb_vsbl;
        }

        /// <summary>
        /// Sets each toolbar button's Enabled state and returns false when all three are disabled,
        /// which Load treats as a reason to cancel the dialog.
        /// </summary>
        private bool Control_StBtn()
        {
            bool result = true;
            this.tsBtn_PpUndo.Enabled = this.Is_Available_tsBtn_PpUndo(this.g_Outdr_Index);
            if (this.gi_Mode == 3)
            {
                this.tsBtn_PpDel.Enabled = false;
                this.tsBtn_PpInsert.Enabled = false;
            }
            else
            {
                this.tsBtn_PpDel.Enabled = this.Is_Available_tsBtn_PpDel(this.gi_IndrIndex);
                this.tsBtn_PpInsert.Enabled = this.Is_Availablete_tsBtn_PpInsertl(this.gi_IndrIndex);
                // An insert also needs more than two indoor rows. With two or fewer, the button
                // stays disabled even when the connection checks pass.
                if (this.gdt_Indoor.Rows.Count <= 2)
                {
                    this.tsBtn_PpInsert.Enabled = false;
                }
            }
            if (!this.tsBtn_PpDel.Enabled && !this.tsBtn_PpInsert.Enabled && !this.tsBtn_PpUndo.Enabled)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Hides the two markers next to the selected unit, at indexes gi_IndrIndex and
        /// gi_IndrIndex + 1. For example, when the third unit (index 2) is selected, markers 2 and
        /// 3 are hidden and all others are shown.
        /// </summary>
        private void Control_Triangle()
        {
            if (this.gdt_Indoor == null)
            {
                return;
            }
            for (int i = 0; i < this.g_Triangle.Length; i++)
            {
                if (i - this.gi_IndrIndex == 1 || i - this.gi_IndrIndex == 0)
                {
                    this.g_Triangle[i].Visible = false;
                }
                else
                {
                    this.g_Triangle[i].Visible = true;
                }
            }
            // For a heat-recovery outdoor unit whose selected unit has CHFlag 1, each inner marker
            // j sits below the unit with connection order j. That marker is hidden when
            // Is_Rb4RbSingleLink reports a match for order j, and when the match also returns a
            // positive slave order, the marker above (j - 1) is shown again.
            if (this.gi_HrFlag == 1 && this.is_InsertCoolinOnly())
            {
                for (int j = 1; j < this.g_Triangle.Length - 1; j++)
                {
                    int slvOrder = 0;
                    if (this.Is_Rb4RbSingleLink(j, out slvOrder))
                    {
                        this.g_Triangle[j].Visible = false;
                        if (slvOrder > 0 && j > 0)
                        {
                            this.g_Triangle[j - 1].Visible = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Delete needs at least two units and a selection inside the unit array.
        /// </summary>
        private bool Is_Available_tsBtn_PpDel(int pi_IndrIndex)
        {
            bool result = false;
            if (this.g_IndrUnit != null && this.g_IndrUnit.Length > 1 && pi_IndrIndex >= 0 && pi_IndrIndex < this.g_IndrUnit.Length)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Applies the same range rule as delete, then checks the connect rows for the selected
        /// connection order. Their count must be exactly lastDan + 1, where lastDan counts 1 for
        /// heat recovery and 1 for a kit unit. For example, a heat-recovery kit unit gives lastDan
        /// 2 and needs three rows.
        /// </summary>
        private bool Is_Availablete_tsBtn_PpInsertl(int pi_IndrIndex)
        {
            bool result = false;
            if (this.g_IndrUnit != null && this.g_IndrUnit.Length > 1 && pi_IndrIndex >= 0 && pi_IndrIndex < this.g_IndrUnit.Length)
            {
                bool hasKit = false;
                DataRow[] array = this.gdt_Indoor.Select(string.Format("CnectOrder = {0}", pi_IndrIndex + 1));
                if (array.Length != 0)
                {
                    int indrType = STC_GLB.Cnvrt_int(0, array[0]["INDR_Type"].ToString());
                    // Types 30001 and 30002, or a model that DataAccess reports as connected to an
                    // EV kit, count as a kit unit.
                    if (indrType == 30001 || indrType == 30002 || this.DA.Is_Connect_EVKit(array[0]["INDR_Model"].ToString()))
                    {
                        hasKit = true;
                    }
                }
                int lastDan = 0;
                if (this.gi_HrFlag == 1)
                {
                    lastDan = 1;
                }
                if (hasKit)
                {
                    lastDan++;
                }
                array = this.gdt_Connect.Select(string.Format("CnectOrder = {0}", pi_IndrIndex + 1));
                if (array.Length == lastDan + 1)
                {
                    if (this.gi_HrFlag == 1)
                    {
                        // The first decisive row ends the loop, so the result depends on the row
                        // order. A Dan 1 row with SPInfo 10 whose RB row has RBInfo 0 or 1 allows
                        // the insert. A Dan 0 row with HdrInfo 1 refuses it. If neither is found,
                        // the insert stays refused.
                        for (int i = 0; i < array.Length; i++)
                        {
                            if (STC_GLB.Cnvrt_int(0, array[i]["Dan"].ToString()) == 1)
                            {
                                if (STC_GLB.Cnvrt_int(0, array[i]["SPInfo"].ToString()) == 10)
                                {
                                    DataRow[] rbRows = this.gdt_RbConnect.Select(string.Format("CnectOrder = {0}", pi_IndrIndex + 1));
                                    if (rbRows.Length != 0)
                                    {
                                        int rbInfo = STC_GLB.Cnvrt_int(0, rbRows[0]["RBInfo"].ToString());
                                        if (rbInfo == 0 || rbInfo == 1)
                                        {
                                            result = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (STC_GLB.Cnvrt_int(0, array[i]["Dan"].ToString()) == 0 && STC_GLB.Cnvrt_int(0, array[i]["HdrInfo"].ToString()) == 1)
                            {
                                result = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        result = true;
                    }
                    if (result)
                    {
                        result = false;
                        // For flagged units the row at Dan equal to lastDan must also carry SPInfo
                        // 100 or 200.
                        if (hasKit)
                        {
                            for (int j = 0; j < array.Length; j++)
                            {
                                if (STC_GLB.Cnvrt_int(0, array[j]["Dan"].ToString()) == lastDan)
                                {
                                    if (STC_GLB.Cnvrt_int(0, array[j]["SPInfo"].ToString()) == 100 || STC_GLB.Cnvrt_int(0, array[j]["SPInfo"].ToString()) == 200)
                                    {
                                        result = true;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            result = true;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Undo is offered only when a saved snapshot exists and its outdoor row has this form's
        /// outdoor index.
        /// </summary>
        private bool Is_Available_tsBtn_PpUndo(int pi_Outdr_Index)
        {
            bool result = false;
            if (Utils._undodtr_OutDoor != null && STC_GLB.Cnvrt_int(0, Utils._undodtr_OutDoor["Outdr_Index"].ToString()) == pi_Outdr_Index)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// True when the selected unit's indoor row for this outdoor has CHFlag 1. A missing row
        /// gives false.
        /// </summary>
        private bool is_InsertCoolinOnly()
        {
            bool result = false;
            DataRow[] indoorRows = this.gdt_Indoor.Select(string.Format("Outdr_Index = {0} And CnectOrder = {1}", this.g_Outdr_Index, this.gi_IndrIndex + 1));
            if (indoorRows.Length != 0 && STC_GLB.Cnvrt_int(0, indoorRows[0]["CHFlag"].ToString()) == 1)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Reports whether connection order pi_CnectOrder has an SPInfo 10 connect row and an RB
        /// row that fits one of the single-link patterns below. pi_SlvOrder stays -1 except in the
        /// RB_Mconnect case.
        /// </summary>
        private bool Is_Rb4RbSingleLink(int pi_CnectOrder, out int pi_SlvOrder)
        {
            pi_SlvOrder = -1;
            bool result = false;
            DataRow[] array = this.gdt_Connect.Select(string.Format("CnectOrder = {0} And SPInfo = 10", pi_CnectOrder));
            if (array.Length != 0)
            {
                array = this.gdt_RbConnect.Select(string.Format("CnectOrder = {0}", pi_CnectOrder));
                if (array.Length != 0)
                {
                    int rbInfo = STC_GLB.Cnvrt_int(0, array[0]["RBInfo"].ToString());
                    // RBInfo 2 matches when RB_Mconnect is 0 or equals this order. When it names
                    // another order, that order's SPInfo 10 row must have DanInfo equal to
                    // RB_Mconnect. For example, order 3 with RB_Mconnect 5 matches if order 5's
                    // row has DanInfo 5, and then pi_SlvOrder becomes 3.
                    if (rbInfo == 2)
                    {
                        int rbMconnect = STC_GLB.Cnvrt_int(0, array[0]["RB_Mconnect"].ToString());
                        if (rbMconnect == 0)
                        {
                            result = true;
                        }
                        else if (rbMconnect > 0 && rbMconnect == pi_CnectOrder)
                        {
                            result = true;
                        }
                        else
                        {
                            array = this.gdt_Connect.Select(string.Format("CnectOrder = {0} And SPInfo = 10", rbMconnect));
                            if (array.Length != 0 && rbMconnect > 0 && rbMconnect == STC_GLB.Cnvrt_int(0, array[0]["DanInfo"].ToString()))
                            {
                                pi_SlvOrder = pi_CnectOrder;
                                result = true;
                            }
                        }
                    }
                    else if (rbInfo == -1)
                    {
                        array = this.gdt_RbConnect.Select(string.Format("CnectOrder = {0}", pi_CnectOrder + 1));
                        if (array.Length != 0)
                        {
                            rbInfo = STC_GLB.Cnvrt_int(0, array[0]["RBInfo"].ToString());
                            if (rbInfo == -1)
                            {
                                result = true;
                            }
                            else if (rbInfo == 2)
                            {
                                int nextRbMconnect = STC_GLB.Cnvrt_int(0, array[0]["RB_Mconnect"].ToString());
                                array = this.gdt_Connect.Select(string.Format("CnectOrder = {0} And SPInfo = 10", pi_CnectOrder));
                                if (array.Length != 0 && nextRbMconnect != 0 && nextRbMconnect == STC_GLB.Cnvrt_int(0, array[0]["DanInfo"].ToString()))
                                {
                                    result = true;
                                }
                            }
                        }
                    }
                    else if (rbInfo == 0)
                    {
                        array = this.gdt_RbConnect.Select(string.Format("CnectOrder = {0}", pi_CnectOrder + 1));
                        if (array.Length != 0)
                        {
                            rbInfo = STC_GLB.Cnvrt_int(0, array[0]["RBInfo"].ToString());
                            if (rbInfo == -1)
                            {
                                result = true;
                            }
                        }
                    }
                }
            }
            return result;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.panel4 = new Panel();
            this.pictureBox1 = new PictureBox();
            this.tsBtn = new ToolStrip();
            this.tsBtn_PpDel = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.tsBtn_PpInsert = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsBtn_PpUndo = new ToolStripButton();
            this.button2 = new Button();
            this.button1 = new Button();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.tsBtn.SuspendLayout();
            base.SuspendLayout();
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.panel1.BackColor = Color.FromArgb(168, 188, 205);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Location = new Point(7, 44);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(200, 461);
            this.panel1.TabIndex = 0;
            this.panel4.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel4.AutoScroll = true;
            this.panel4.BackColor = Color.FromArgb(168, 188, 205);
            this.panel4.Controls.Add(this.pictureBox1);
            this.panel4.Location = new Point(6, 4);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(187, 449);
            this.panel4.TabIndex = 3;
            this.pictureBox1.BackColor = Color.White;
            this.pictureBox1.BorderStyle = BorderStyle.Fixed3D;
            this.pictureBox1.Location = new Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(200, 467);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.tsBtn.Dock = DockStyle.None;
            this.tsBtn.Items.AddRange(new ToolStripItem[]
            {
                this.tsBtn_PpDel,
                this.toolStripSeparator4,
                this.tsBtn_PpInsert,
                this.toolStripSeparator1,
                this.tsBtn_PpUndo
            });
            this.tsBtn.Location = new Point(10, 9);
            this.tsBtn.Name = "tsBtn";
            this.tsBtn.Size = new Size(93, 25);
            this.tsBtn.TabIndex = 9;
            this.tsBtn_PpDel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsBtn_PpDel.ImageScaling = ToolStripItemImageScaling.None;
            this.tsBtn_PpDel.ImageTransparentColor = Color.Magenta;
            this.tsBtn_PpDel.Name = "tsBtn_PpDel";
            this.tsBtn_PpDel.Size = new Size(23, 22);
            this.tsBtn_PpDel.Text = "Up indoor order";
            this.tsBtn_PpDel.ToolTipText = "Delete indoor";
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(6, 25);
            this.tsBtn_PpInsert.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsBtn_PpInsert.ImageScaling = ToolStripItemImageScaling.None;
            this.tsBtn_PpInsert.ImageTransparentColor = Color.Magenta;
            this.tsBtn_PpInsert.Name = "tsBtn_PpInsert";
            this.tsBtn_PpInsert.Size = new Size(23, 22);
            this.tsBtn_PpInsert.Text = "Down indoor order";
            this.tsBtn_PpInsert.ToolTipText = "Question";
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            this.tsBtn_PpUndo.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsBtn_PpUndo.ImageTransparentColor = Color.Magenta;
            this.tsBtn_PpUndo.Name = "tsBtn_PpUndo";
            this.tsBtn_PpUndo.Size = new Size(23, 22);
            this.tsBtn_PpUndo.Text = "toolStripButton1";
            this.button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.button2.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.button2.ForeColor = Color.White;
            this.button2.Location = new Point(132, 510);
            this.button2.Name = "button2";
            this.button2.Size = new Size(99, 24);
            this.button2.TabIndex = 21;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            this.button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.button1.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.button1.ForeColor = Color.White;
            this.button1.Location = new Point(10, 510);
            this.button1.Name = "button1";
            this.button1.Size = new Size(99, 24);
            this.button1.TabIndex = 22;
            this.button1.Text = "Check";
            this.button1.UseVisualStyleBackColor = true;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(26, 83, 146);
            base.ClientSize = new Size(224, 542);
            base.Controls.Add(this.button2);
            base.Controls.Add(this.button1);
            base.Controls.Add(this.tsBtn);
            base.Controls.Add(this.panel1);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "Indoor_DelInsrt_Form";
            this.Text = "IndoorMove_Form";
            this.panel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.tsBtn.ResumeLayout(false);
            this.tsBtn.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// The outdoor unit being edited. It is set through OutdoorIndex and used as the filter in
        /// every query and store update.
        /// </summary>
        private int g_Outdr_Index;

        /// <summary>
        /// One control per indoor row in CnectOrder order, so position k stands for connection
        /// order k + 1. These controls are disposed when the list is rebuilt and when the form
        /// closes.
        /// </summary>
        private IndoorPipeUnit[] g_IndrUnit;

        /// <summary>
        /// 1 selects the heat-recovery paths, which build and pass the RB connection tables and
        /// apply the extra insert and marker checks.
        /// </summary>
        private int gi_HrFlag;

        /// <summary>
        /// The drawing surface shared with _drawP. It is painted over pictureBox1 in the Paint
        /// handler.
        /// </summary>
        private Bitmap _bmp;

        /// <summary>
        /// Read from the outdoor row's PipeInFlg. When it is 1, the indoor pipe lengths go to the
        /// edit engines.
        /// </summary>
        private int gi_PipeInFlg;

        private DataView g_dtViwIndr;

        private DataView g_dtViwConnect;

        private DataView g_dtViwIndrPP;

        private DataView g_dtViwOutdrPP;

        private DataView g_dtViwRbConnect;

        /// <summary>
        /// A detached copy of this outdoor unit's row, used for pipe-length updates and saved as
        /// the undo outdoor row.
        /// </summary>
        private DataRow g_OutDoor;

        /// <summary>
        /// The indoor rows as loaded and sorted by CnectOrder. Only copies of this table reach the
        /// engines, so it keeps the state from before the edit.
        /// </summary>
        private DataTable gdt_Indoor;

        private DataTable gdt_Connect;

        private DataTable gdt_RbConnect;

        private DataTable gdt_OutdoorPP;

        private DataTable gdt_IndoorPP;

        /// <summary>
        /// Left unchanged after loading so it can be saved for undo. The indexed working copy is
        /// gdt_PPDxLength.
        /// </summary>
        private DataTable gdt_IndoorPPDx;

        /// <summary>
        /// Left unchanged after loading so it can be saved for undo. The indexed working copy is
        /// gdt_RcGr.
        /// </summary>
        private DataTable gdt_RcGroup;

        private CommonModule CM = new CommonModule();

        private DataAccess_Class DA = new DataAccess_Class();

        /// <summary>
        /// A copy of gdt_IndoorPPDx with indoor indexes added by CM. It is passed to
        /// Update_DxPPLength after an edit.
        /// </summary>
        private DataTable gdt_PPDxLength;

        /// <summary>
        /// A copy of gdt_RcGroup with indoor indexes added by CM. It is passed to Update_RmConGr
        /// after an edit.
        /// </summary>
        private DataTable gdt_RcGr;

        private CF_Piping gCF_Piping = new CF_Piping();

        /// <summary>
        /// Lays out and draws the piping picture from the views and controls given to it. It is set
        /// to null when the form closes.
        /// </summary>
        private DrawPiping _drawP = new DrawPiping();

        private int g_DrawMode;

        /// <summary>
        /// 1 means delete, 2 insert and 3 undo or nothing editable. It is exposed to the caller
        /// through Mode.
        /// </summary>
        private int gi_Mode;

        /// <summary>
        /// Insert markers, one more than the units. Marker 0 sits above the first unit and marker i
        /// below unit i - 1.
        /// </summary>
        private TriangleControl[] g_Triangle;

        private List<_DxKitInfo> g_LstDkInfo = new List<_DxKitInfo>();

        /// <summary>
        /// Zero-based position of the selected unit, given to the constructor. Adding 1 gives its
        /// CnectOrder.
        /// </summary>
        private int gi_IndrIndex;

        /// <summary>
        /// Stays -1 until a marker is clicked. Insert_Indoor refuses to run while it is negative.
        /// </summary>
        private int gi_TrglIndex = -1;

        private IContainer components;

        private Panel panel1;

        private Panel panel4;

        private PictureBox pictureBox1;

        private ToolStrip tsBtn;

        private ToolStripButton tsBtn_PpDel;

        private ToolStripSeparator toolStripSeparator4;

        private ToolStripButton tsBtn_PpInsert;

        private ToolStripSeparator toolStripSeparator1;

        private ToolStripButton tsBtn_PpUndo;

        private Button button2;

        private Button button1;
    }
}
