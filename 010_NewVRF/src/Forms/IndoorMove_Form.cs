/*
 * Shows the piping of one outdoor unit and lets the user change the order of its indoor units,
 * then writes that order back to the shared in-memory outdoor and indoor datasets. On load it
 * builds one IndoorPipeUnit control per indoor row, plus a parallel RBPipeUnit when the outdoor's
 * heat-recovery flag is 1. It hands them to a DrawPiping instance, which renders the pipes into a
 * bitmap painted on pictureBox1, and places the controls over that drawing. Moving a unit disables
 * OK until Check re-runs the header and RB validation and lists errors from get_UnitError in a
 * grid. OK resets units with errors, restores DX kit data and saves the new order. OutdoorIndex
 * must be set before the form loads.
 */
using ClosedXML.Excel;
using NewVRF.Modure;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static NewVRF.Modure.CommonModule;

namespace NewVRF.Forms
{
    public class IndoorMove_Form : Form
    {
        private CommonModule CM = new CommonModule();
        private DataAccess_Class DA = new DataAccess_Class();
        /// <summary>
        /// Set only through OutdoorIndex; it is used in every DataTable filter and data-view call,
        /// so it must hold the target outdoor before Load runs.
        /// </summary>
        private int g_Outdr_Index;
        private CF_Piping gCF_Piping = new CF_Piping();
        /// <summary>
        /// One control per indoor row, in the row order of g_dtViwIndr; the array position doubles
        /// as the unit's connection position (position + 1 is the 1-based order passed to helpers).
        /// </summary>
        private CustomTool.IndoorPipeUnit[] g_IndrUnit;
        /// <summary>
        /// 1 means heat recovery, read from the outdoor data in make_IndoorPipeUnit; RB arrays, RB
        /// tables and HR drawing paths are used only when it is 1.
        /// </summary>
        private int gi_HrFlag = 0;
        /// <summary>
        /// Allocated only in heat-recovery mode, with the same length as g_IndrUnit, so g_RbUnit[i]
        /// belongs to g_IndrUnit[i].
        /// </summary>
        private CustomTool.RBPipeUnit[] g_RbUnit;
        /// <summary>
        /// Target bitmap that DrawPiping draws into; the Paint handler copies it onto the picture
        /// box, so nothing appears until DrawPipingForm has created it.
        /// </summary>
        private Bitmap _bmp;
        private DrawPiping _drawP = new DrawPiping();
        private DataView g_dtViwIndr, g_dtViwConnect, g_dtViwRbConnect;
        /// <summary>
        /// gdt_Indoor is a snapshot of the indoor rows as loaded; Compare_Order rebuilds the
        /// reference order from it to detect whether the user moved anything.
        /// </summary>
        private DataTable gdt_Indoor, gdt_Connect, gdt_RbConnect;
        private DataTable gdt_UnitError;
        private int g_DrawMode; // 1:add, 2:modify, 3:duc >> draw_Ooutdoor
        /// <summary>
        /// Becomes true after any up/down move; Set_OrderData2Momory writes data only when it is
        /// true.
        /// </summary>
        private bool g_IndrMove;
        /// <summary>
        /// Set whenever a unit is forcibly reset during validation and cleared on load.
        /// </summary>
        private bool g_UnitReset;
        /// <summary>
        /// DX kit data captured once on load by BackUp_DxKitInfo, keyed by numeric INDR_Index so it
        /// can be restored after units change position.
        /// </summary>
        private List<_DxKitInfo> g_LstDkInfo = new List<_DxKitInfo>();

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel5;
        private CustomTool.DataGridViewEx dg_Error;
        private System.Windows.Forms.ToolStrip tsBtn;
        private System.Windows.Forms.ToolStripButton tsBtn_Up;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tsBtn_Dpwn;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;

        /// <summary>
        /// Handlers are attached after InitializeComponent because pictureBox1 does not exist
        /// before it.
        /// </summary>
        public IndoorMove_Form() { InitializeComponent(); Load += IndoorMove_Form_Load; pictureBox1.Paint += pictureBox1_Paint; }

        /// <summary>
        /// Draws the bitmap at its own size from the top-left corner; before DrawPipingForm runs,
        /// _bmp is null and nothing is painted.
        /// </summary>
        private void pictureBox1_Paint(object sender, PaintEventArgs e) { if (this._bmp != null) e.Graphics.DrawImage(this._bmp, 0, 0, _bmp.Width, _bmp.Height); }
        public int OutdoorIndex { set { g_Outdr_Index = value; } }

        /// <summary>
        /// Order matters here: g_DrawMode must be set before make_IndoorPipeUnit constructs the
        /// unit controls with it, the units must exist before DrawPipingForm lays them out, and
        /// BackUp_DxKitInfo reads g_IndrUnit, so it runs last.
        /// </summary>
        private void IndoorMove_Form_Load(object sender, EventArgs e)
        {
            // Replaces the Font scaling mode set by the designer.
            this.AutoScaleMode = AutoScaleMode.Dpi;

            _drawP.Indoor_MoveMode = true;
            _drawP.Series = Utils._Series;
            g_DrawMode = 2;
            tsBtn.Renderer = new CustomRenderer();
            init_Control();
            this.disp_Controls_Caption();

            // OK stays disabled until Check has run; every move disables it again.
            Visible_OKButton(false);

            g_IndrMove = false;
            g_UnitReset = false;

            make_IndoorPipeUnit();
            DrawPipingForm();

            BackUp_DxKitInfo();
        }

        /// <summary>
        /// Buttons are sized to their images. The error grid and both panels are handed to
        /// gCF_Piping, which shows or hides the error area, so these references must be set before
        /// its first ErrorPanelCntrol call.
        /// </summary>
        private void init_Control()
        {
            MenuStrip_Image();

            button1.Image = Resources.ResourceGif.btn_ok;
            button1.Size = Resources.ResourceGif.btn_ok.Size;
            button2.Image = Resources.ResourceGif.btn_cancel;
            button2.Size = Resources.ResourceGif.btn_cancel.Size;
            button3.Image = Resources.ResourceGif.btn_add;
            button3.Size = Resources.ResourceGif.btn_add.Size;

            gCF_Piping.Dg_Error = this.dg_Error;
            gCF_Piping.Panel4 = this.panel4;
            gCF_Piping.Panel5 = this.panel5;
            init_DGidView();
            gCF_Piping.ErrorPanelCntrol(false);

            // All three buttons share one handler that dispatches on the control Name, so renaming
            // a button in the designer breaks its action.
            button1.Click += button_Click;
            button2.Click += button_Click;
            button3.Click += button_Click;

            tsBtn_Dpwn.Click += tsBtn_Click;
            tsBtn_Up.Click += tsBtn_Click;

            this.FormClosed += IndoorMove_Form_FormClosed;

            dg_Error.Click += dg_Error_Click;
            dg_Error.CellFormatting += dg_Error_CellFormatting;
        }

        /// <summary>
        /// Colours every cell of an error row by the hidden UnitKind column: kinds 5 and 6 (the RB
        /// rows that can be opened by clicking) are yellow, all others light gray.
        /// </summary>
        private void dg_Error_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            int li_UnitKindR = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dg_Error.Rows[e.RowIndex].Cells["UnitKind"].Value.ToString());
            if (li_UnitKindR == 5 || li_UnitKindR == 6)  // Normal Rb (TC Base), RTU Rb
            {
                e.CellStyle.BackColor = Color.Yellow;
            }
            else
            {
                e.CellStyle.BackColor = Color.LightGray;
            }
        }

        /// <summary>
        /// Only rows of UnitKind 5 or 6 react to a click. Their hidden UnitIndex is used directly
        /// as an index into g_RbUnit, and the RB piping dialog opens for it. With no selected row
        /// nothing happens.
        /// </summary>
        private void dg_Error_Click(object sender, EventArgs e)
        {
            if (dg_Error.SelectedRows.Count <= 0) return;

            int li_UnitKindR = ClsSTC_GLB.STC_GLB.Cnvrt_int(0,dg_Error.SelectedRows[0].Cells["UnitKind"].Value.ToString());
            if (li_UnitKindR != 5 && li_UnitKindR != 6)
            {
                return;
            }
            int li_UnitIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0,dg_Error.SelectedRows[0].Cells["UnitIndex"].Value.ToString());
            Rb4_PipingSetting(li_UnitIdx, li_UnitKindR);
        }

        /// <summary>
        /// Disposes the unit controls and drops the drawing helper when the form closes, then
        /// forces a garbage collection and waits for finalizers.
        /// </summary>
        private void IndoorMove_Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (g_IndrUnit != null)
            {
                for (int i = 0; i < g_IndrUnit.Length; i++)
                {
                    g_IndrUnit[i].Dispose();
                }
            }
            if (g_RbUnit != null)
            {
                for (int i = 0; i < g_RbUnit.Length; i++)
                {
                    g_RbUnit[i].Dispose();
                }
            }
            this.pictureBox1.Image = null;
            this._drawP = null;

            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        #region ControlProperty & Caption & Dispose
        /// <summary>
        /// Localises captions. Each control's type name must be a member name of enm_Control,
        /// because Enum.Parse throws for unknown names. The enum value + 1 is the kind code; codes
        /// of 50 and above and Labels (code 2) are skipped. The numeric part of the control's Name
        /// is the level-1 key, and a non-empty text from Get_Language(3, kind, 5, level) replaces
        /// the caption. The window title comes from Get_Language(3, 0, 5, 1).
        /// </summary>
        private void disp_Controls_Caption()
        {
            foreach (Control cntrl in Utils.GetAllControls(this))
            {
                int li_Cntrl = (int)Enum.Parse(typeof(enm_Control), cntrl.GetType().Name) + 1; // enm_Control 가 0 부터 시작하여 1증가

                if (li_Cntrl < 50) // 컨트롤은 보통 수십개도 안되므로 50 설정
                {
                    if (li_Cntrl == 2) continue; // Label은 레벨 1이므로 패스

                    string sLevel1 = cntrl.Name;
                    int li_level1 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils.getNumeric(sLevel1));
                    if (li_level1 > 0)
                    {
                        string ls_str1 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3, li_Cntrl, 5, li_level1);
                        if (ls_str1 != "")
                        {
                            cntrl.Text = ls_str1;
                        }
                    }
                }
            }
            Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3, 0, 5, 1);
        }
        /// <summary>
        /// Asks DrawPiping to shift the order by -1 (up) or +1 (down). It then marks the order as
        /// moved and disables OK, so the new arrangement must pass Check before it can be saved.
        /// </summary>
        private void tsBtn_Click(object sender, System.EventArgs e)
        {
            switch (((ToolStripButton)sender).Name)
            {
                case "tsBtn_Up":
                    _drawP.changeOrder(-1);
                    Visible_OKButton(false);
                    g_IndrMove = true;
                    break;
                case "tsBtn_Dpwn":
                    _drawP.changeOrder(1);
                    Visible_OKButton(false);
                    g_IndrMove = true;
                    break;
            }
        }
        /// <summary>
        /// Check (button1) clears click and alarm marks, runs Check_Header_RB, refreshes the error
        /// grid and enables OK whatever the error count is. Cancel (button2) closes with
        /// DialogResult.Cancel. OK (button3) repairs and saves, then closes with DialogResult.OK.
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            switch (((Button)sender).Name)
            {
                case "button1":
                    Reset_UnitImage(true);
                    _drawP.Check_Header_RB();

                    disp_UnitErrorGrid();

                    Visible_OKButton(true);
                    break;
                case "button2":
                    this.DialogResult = DialogResult.Cancel;
                    Close();
                    break;
                case "button3":
                    if (!Compare_Order())    // MakeDtView에서 DB기준으로 정렬했으므로 DB와 UnitControl의 index 순서가 같으면 변경이 없는거
                    {
                        // First repair pass: every unit listed in get_UnitError is forcibly reset,
                        // and the check repeats until Check_Header_RB returns a non-negative
                        // value. There is no iteration limit.
                        int li_ret = -1;
                        while (li_ret < 0)
                        {
                            ForcedReset_Unit();
                            li_ret = _drawP.Check_Header_RB();
                        }
                        // Second pass: any nonzero result resets one RB with vacant ports through
                        // ForcedReset_Rb4_VcntNozzle and checks again, until the result is exactly
                        // 0.
                        li_ret = -1;
                        while (li_ret != 0)
                        {
                            li_ret = _drawP.Check_Header_RB();
                            if (li_ret != 0)
                            {
                                ForcedReset_Rb4_VcntNozzle();
                            }
                        }

                        // Once the checks pass, the RBs are adjusted and the DX kit dan data saved
                        // on load is reapplied to the units in their new positions.
                        _drawP.Adjustment_Rb();
                        Restore_DxKitInfo();
                    }
                    // Called even when the order is unchanged; it writes only if a move happened.
                    Set_OrderData2Momory();
                    this.DialogResult = DialogResult.OK;
                    Close();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Tooltips come from Get_Language(158) and (159), replacing the designer's placeholder
        /// texts.
        /// </summary>
        private void MenuStrip_Image()
        {
            this.tsBtn.BackgroundImage = Resources.ResourceGif.base_toolbar;
            this.tsBtn.BackgroundImageLayout = ImageLayout.Tile;

            tsBtn_Up.Image = Resources.ResourceGif.up;
            tsBtn_Up.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Up.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(158);

            tsBtn_Dpwn.Image = Resources.ResourceGif.down;
            tsBtn_Dpwn.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Dpwn.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(159);
        }

        /// <summary>
        /// Opens the RB piping dialog in mode 0 for the RB at pi_ordrIdx, passing the number of
        /// indoors sharing that RB and its vacant ports. For UnitKind 6 the vacant-port count is
        /// forced to 0. Only on OK are the unit arrays replaced by the dialog's arrays. Either way,
        /// DX kit data is restored, the piping is redrawn, the DX kit dan is stripped again as on
        /// load, and Check is triggered.
        /// </summary>
        private void Rb4_PipingSetting(int pi_ordrIdx, int pi_UnitKind)
        {
            CustomTool.RBPipeUnit aRbUnit = this.g_RbUnit[pi_ordrIdx];
            int li_ConnectedIndrNumber = _drawP.Count_SameRbConnect_IndoorNos(pi_ordrIdx);
            int[] li_VctPorts;
            int li_VacantPort = _drawP.HowMany_VacantPort_New(pi_ordrIdx, out li_VctPorts);

            if (pi_UnitKind == 6)
            {
                li_VacantPort = 0;
            }

            RB_PipingSetting_Form dlg = new RB_PipingSetting_Form(0, aRbUnit, li_ConnectedIndrNumber);
            dlg.IndoorUnits = this.g_IndrUnit;
            dlg.RbUnits = this.g_RbUnit;
            dlg.VcntPort = li_VacantPort;
            dlg.VctPorts = li_VctPorts;

            if (System.Windows.Forms.DialogResult.OK == dlg.ShowDialog())
            {
                this.g_IndrUnit = dlg.IndoorUnits;
                this.g_RbUnit = dlg.RbUnits;
            }

            Restore_DxKitInfo();
            
            DrawPipingForm();
            this.pictureBox1.Refresh();
            Delete_DXKitUnit();
            button_Click(this.button1, null);  // 자동으로 검토
        }

        #endregion


        /// <summary>
        /// Writes each unit's 1-based array position into CnectOrder of the matching g_dtViwIndr
        /// row, matching by INDR_Index; for example, the unit at position 0 gets CnectOrder 1.
        /// Units with no matching row are skipped.
        /// </summary>
        private void changeViewOrder_Hr()
        {
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                for (int j = 0; j < g_dtViwIndr.Count; j++)
                {
                    if (g_IndrUnit[i].INDR_Index == g_dtViwIndr[j]["INDR_Index"].ToString())
                    {
                        g_dtViwIndr[j]["CnectOrder"] = i + 1;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Loops while Check_Header_RB returns 1. Each pass takes the first error row and opens the
        /// RB dialog in mode 1 for its UnitIndex, with the DX kit dan removed during the dialog and
        /// put back afterwards. If the user cancels, that RB is reset, together with its
        /// multi-connection group first when it has one. The loop also ends when the error table is
        /// empty.
        /// </summary>
        private void Rb_Nozzle_Form()
        {
            int li_ret = _drawP.Check_Header_RB();
            while (li_ret == 1)
            {
                DataTable dt_UnitError = ClsSTC_GLB.STC_GLB.mgo_Dba.get_UnitError();

                if (dt_UnitError.Rows.Count > 0)
                {
                    DataRow dr = dt_UnitError.Rows[0];

                    int li_UnitIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["UnitIndex"].ToString());

                    int li_ConnectedIndrNumber = _drawP.Count_SameRbConnect_IndoorNos(li_UnitIdx);
                    int[] li_VctPorts;
                    int li_VacantPort = _drawP.HowMany_VacantPort_New(li_UnitIdx, out li_VctPorts);

                    Delete_DXKitUnit();
                    CustomTool.RBPipeUnit aRbUnit = this.g_RbUnit[li_UnitIdx];
                    RB_PipingSetting_Form dlg = new RB_PipingSetting_Form(1, aRbUnit, li_ConnectedIndrNumber);
                    dlg.IndoorUnits = this.g_IndrUnit;
                    dlg.RbUnits = this.g_RbUnit;
                    dlg.VcntPort = li_VacantPort;
                    dlg.VctPorts = li_VctPorts;
                    dlg.CallerForm = 1;
                    if (System.Windows.Forms.DialogResult.Cancel == dlg.ShowDialog())
                    {
                        if (this.g_RbUnit[li_UnitIdx].RB_Mconnect > 0) // 다중에서 에러 scan이되었다면 다중 설정 제거
                        {
                            // serch_FstIndexOfRbMulchJoin finds the first RB of the group, so the
                            // whole joined group is reset from its start before the single RB is
                            // reset.
                            int li_RB_Mconnect = _drawP.serch_FstIndexOfRbMulchJoin(li_UnitIdx);
                            _drawP.ForcedReset_RbConnect(li_RB_Mconnect);
                        }
                        _drawP.ForcedReset_Rb(li_UnitIdx);
                        g_UnitReset = true;
                    }
                    Add_DXKitUnit();
                    li_ret = _drawP.Check_Header_RB();
                }
                else
                    li_ret = 0;
            }
        }

        /// <summary>
        /// Replaces all dan rows (Tables[1]) and RB rows (Tables[5]) of this outdoor with rows
        /// rebuilt from the unit controls. It also updates CnectOrder in the indoor table
        /// (Tables[0]) and removes remote-controller groups of future units. CnectOrder is each
        /// unit's index field + 1, not the loop position; for example, a unit whose index is 2 is
        /// stored as order 3.
        /// </summary>
        private void Set_OrderData2Momory()
        {
            #region
            if (this.g_IndrMove)
            {
                // 해당 Outdoor의 기존 Data 삭제
                DataRow[] dr_mm = Utils._dstOutdoor.Tables[1].Select("Outdr_Index = " + g_Outdr_Index.ToString());
                foreach (DataRow dr in dr_mm)
                {
                    dr.Delete();
                }
                // Only the deletion checks that a sixth table exists; the insert below assumes
                // Tables[5] exists whenever gi_HrFlag is 1.
                if (Utils._dstOutdoor.Tables.Count > 5)
                {
                    DataRow[] dr_tm = Utils._dstOutdoor.Tables[5].Select("Outdr_Index = " + g_Outdr_Index.ToString());
                    foreach (DataRow dr in dr_tm)
                    {
                        dr.Delete();
                    }
                }
                // 변경된 내용을 Memory로
                for (int i = 0; i < g_dtViwIndr.Count; i++)
                {
                    string ls_filter = string.Format("INDR_Index = {0} And Outdr_Index = {1}", g_IndrUnit[i].INDR_Index,g_Outdr_Index);
                    DataRow[] drs = Utils._dstIndoor.Tables[0].Select(ls_filter);
                    if (drs.Length > 0)
                    {
                        drs[0]["CnectOrder"] = g_IndrUnit[i].index + 1;
                    }

                    // One dan row per entry of DanGrNo, with the dan number j starting at 0.
                    for (int j = 0; j < g_IndrUnit[i].DanGrNo.Count; j++)
                    {
                        // Dan 정보
                        DataRow aDr = Utils._dstOutdoor.Tables[1].NewRow();

                        aDr["Outdr_Index"] = g_Outdr_Index;
                        aDr["Series"] = Utils._Series;
                        aDr["CnectOrder"] = g_IndrUnit[i].index + 1;
                        aDr["Dan"] = j;
                        aDr["DanInfo"] = g_IndrUnit[i].DanGrNo[j];
                        // HdrInfo is written only on the unit's header dan; every other dan gets
                        // 0.
                        if (g_IndrUnit[i].HeaderDan == j)
                        {
                            aDr["HdrInfo"] = g_IndrUnit[i].HdrInfo;
                        }
                        else
                        {
                            aDr["HdrInfo"] = 0;
                        }
                        // SPInfo is left unset when the unit's SPInfo list is shorter than the dan
                        // number.
                        if (g_IndrUnit[i].SPInfo.Count > j)
                        {
                            aDr["SPInfo"] = g_IndrUnit[i].SPInfo[j];
                        }

                        // DX Kit
                        bool lb_DxKitDan = false;
                        // Indoor types 30001 and 30002 are DX kits: their current dan is marked
                        // with SPInfo 100, and that marking wins over the RB marking below.
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == 30001 ||
                            ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == 30002)
                        {
                            if (j == g_IndrUnit[i].CurrentDan)
                            {
                                aDr["SPInfo"] = 100;
                                lb_DxKitDan = true;
                            }
                        }

                        // In heat-recovery mode the dan equal to the paired RB's CurrentDan gets
                        // SPInfo 10; the length test keeps i within g_RbUnit.
                        if (!lb_DxKitDan && this.gi_HrFlag == 1)
                        {
                            if (this.g_RbUnit.Length > i && this.g_RbUnit[i].CurrentDan == j)
                            {
                                aDr["SPInfo"] = 10;
                            }
                        }

                        // Model-code sums are written only when the list has an entry for this
                        // dan.
                        if (g_IndrUnit[i].TtlModelCD.Count > j)
                        {
                            aDr["Sum_INDR_ModelCD_Hor"] = g_IndrUnit[i].TtlModelCD[j].Hol;
                            aDr["Sum_INDR_ModelCD_Ver"] = g_IndrUnit[i].TtlModelCD[j].Ver;
                        }

                        Utils._dstOutdoor.Tables[1].Rows.Add(aDr);
                    }

                    // One RB row per indoor, carrying its RB kind, nozzle number and
                    // multi-connection link.
                    if (this.gi_HrFlag == 1)
                    {
                        DataRow rbDr = Utils._dstOutdoor.Tables[5].NewRow();
                        rbDr["Outdr_Index"] = g_Outdr_Index;
                        rbDr["Series"] = Utils._Series;
                        rbDr["CnectOrder"] = g_RbUnit[i].index + 1;
                        rbDr["RBInfo"] = g_RbUnit[i].RBinfo;
                        rbDr["NozzleNo"] = g_RbUnit[i].NozzleNo;
                        rbDr["RB_Mconnect"] = g_RbUnit[i].RB_Mconnect;

                        Utils._dstOutdoor.Tables[5].Rows.Add(rbDr);
                    }

                    // Units with FutureFlag 1 have their remote-controller group removed for the
                    // new connection order.
                    if (g_IndrUnit[i].FutureFlag == 1)
                    {
                        CM.Delete_RemoconGr(Utils._Series, g_Outdr_Index, g_IndrUnit[i].index + 1);
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Dispatches each row of get_UnitError by UnitKind, with UnitIndex as the unit position.
        /// Kind 1 resets a header, kinds 2 and 3 reset an RB, kind 4 resets an RB connection, and
        /// kind 5 uses the nozzle-based rules. Kind 6 only sets the reset flag; other kinds are
        /// ignored.
        /// </summary>
        private void ForcedReset_Unit()
        {
            foreach (DataRow aDr in ClsSTC_GLB.STC_GLB.mgo_Dba.get_UnitError().Rows)
            {
                int li_UnitKindR = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, aDr["UnitKind"].ToString());
                int li_UnitIndexR = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, aDr["UnitIndex"].ToString());

                switch (li_UnitKindR)
                {
                    case 1:
                        _drawP.ForcedReset_Header(li_UnitIndexR);
                        g_UnitReset = true;
                        break;
                    case 2:
                    case 3:
                        _drawP.ForcedReset_Rb(li_UnitIndexR);
                        g_UnitReset = true;
                        break;
                    case 4:
                        _drawP.ForcedReset_RbConnect(li_UnitIndexR);
                        g_UnitReset = true;
                        break;
                    case 5:
                        ForcedReset_Rb4Nozzle(li_UnitIndexR);
                        g_UnitReset = true;
                        break;
                    case 6:
                        g_UnitReset = true;
                        break;
                }
            }
        }
        /// <summary>
        /// RB_Mconnect holds the 1-based position of the first RB in a multi-connection group, or 0
        /// when the RB stands alone. For RBinfo 2 a lone RB is reset on its own and a group is
        /// reset from its first member; for example, an RB at position 4 with RB_Mconnect 3 resets
        /// the group starting at position 2. RBinfo 3 and 4 reset the RB itself, and other kinds do
        /// nothing.
        /// </summary>
        private void ForcedReset_Rb4Nozzle(int pi_ordrIdx)
        {
            if (g_RbUnit[pi_ordrIdx].RBinfo == 2)
            {
                if (g_RbUnit[pi_ordrIdx].RB_Mconnect == 0)  // 다중연결이 아님
                {
                    _drawP.ForcedReset_Rb(pi_ordrIdx);
                    return;
                }
                if (g_RbUnit[pi_ordrIdx].RB_Mconnect == pi_ordrIdx + 1)  // 다중연결의 첫번째 놈 (1부터 시작해서 인덱스+1)
                {
                    _drawP.ForcedReset_RbConnect(pi_ordrIdx);
                    return;
                }
                int li_FstIdx = g_RbUnit[pi_ordrIdx].RB_Mconnect - 1;
                _drawP.ForcedReset_RbConnect(li_FstIdx);
                return;
            }
            if (g_RbUnit[pi_ordrIdx].RBinfo == 3 || g_RbUnit[pi_ordrIdx].RBinfo == 4)   //4 way , 8 way
            {
                _drawP.ForcedReset_Rb(pi_ordrIdx);
            }
        }
        /// <summary>
        /// Picks the first RB in array order that still has a vacant port. Non-merging 4-way RBs
        /// are counted with HowMany_VacantPort_OneRb4, and merge-capable 4-way, 8-way and 16-way
        /// RBs with HowMany_VacantPort_OneRb8. The chosen RB goes through the nozzle-based reset
        /// rules.
        /// </summary>
        private void ForcedReset_Rb4_VcntNozzle()   // 원쪽 위부터, 좌->우, 위->아래 순서
        {
            int li_Rb = -1;
            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                if (g_RbUnit[i].RBinfo == 2 && g_RbUnit[i].SupportedPortMerge == false)    // 4 way
                {
                    if (_drawP.HowMany_VacantPort_OneRb4(i) > 0)
                    {
                        li_Rb = i;
                        break;
                    }
                    continue;
                }
                if ((g_RbUnit[i].RBinfo == 3 || g_RbUnit[i].RBinfo == 4)
                    || (g_RbUnit[i].RBinfo == 2 && g_RbUnit[i].SupportedPortMerge == true))    //4 way (HR-V4, TC Base, IP), 8 way , 16 way
                {
                    if (_drawP.HowMany_VacantPort_OneRb8(i) > 0)
                    {
                        li_Rb = i;
                        break;
                    }
                }
            }

            if (li_Rb >= 0)
            {
                ForcedReset_Rb4Nozzle(li_Rb);
            }

            // When the first scan finds nothing, the merge-capable kinds are scanned again and the
            // first with vacant ports is reset directly with ForcedReset_Rb.
            if (li_Rb == -1)
            {
                for (int i = 0; i < g_RbUnit.Length; i++)
                {
                    if ((g_RbUnit[i].RBinfo == 3 || g_RbUnit[i].RBinfo == 4)
                        || (g_RbUnit[i].RBinfo == 2 && g_RbUnit[i].SupportedPortMerge == true))    //4 way (HR-V4, TC Base, IP), 8 way , 16 way
                    {
                        if (_drawP.HowMany_VacantPort_OneRb8(i) > 0)
                        {
                            li_Rb = i;
                            break;
                        }
                    }
                }

                if (li_Rb >= 0)
                {
                    _drawP.ForcedReset_Rb(li_Rb);
                }
            }
        }
        /// <summary>
        /// Reloads the error table. When it has rows, the unit names and alarm marks are filled in,
        /// the table is bound to the grid and the error panel is shown; otherwise the panel is
        /// hidden. Clearing the selection keeps the first row from looking picked, so a click
        /// handler only acts on a row the user chose. Returns the error count.
        /// </summary>
        private int disp_UnitErrorGrid()
        {
            gdt_UnitError = ClsSTC_GLB.STC_GLB.mgo_Dba.get_UnitError();
            int li_count = gdt_UnitError.Rows.Count;

            if (li_count > 0)
            {
                set_UnitName();
                dg_Error.DataSource = gdt_UnitError;

                gCF_Piping.ErrorPanelCntrol(false);
                gCF_Piping.ErrorPanelCntrol(true);
            }
            else
            {
                gCF_Piping.ErrorPanelCntrol(false);
            }
            this.dg_Error.ClearSelection();
            return li_count;
        }
        /// <summary>
        /// Every UnitIndex in the error table must be a valid position in g_IndrUnit. The name
        /// shown is always the indoor's name, even for RB errors. Kind 1 switches that unit's small
        /// header image to the error state (1); every other kind sets the RB alarm.
        /// </summary>
        private void set_UnitName()
        {
            Reset_UnitImage(true);

            for (int i = 0; i < gdt_UnitError.Rows.Count; i++)
            {
                int li_UnitIndex = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_UnitError.Rows[i]["UnitIndex"].ToString());

                gdt_UnitError.Rows[i]["UnitName"] = g_IndrUnit[li_UnitIndex].IndoorName;

                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_UnitError.Rows[i]["UnitKind"].ToString()) == 1)
                {
                    _drawP.Chnge_SmallHeader_Image(li_UnitIndex, 1);
                }
                else
                {
                    SetReset_RbAlarm(li_UnitIndex, true);
                }
            }
            this.pictureBox1.Refresh();
        }
        /// <summary>
        /// Puts every unit's header image back to state 0 and clears RB alarms. When wb_flg is true
        /// it also clears the clicked state, so no unit stays highlighted.
        /// </summary>
        private void Reset_UnitImage(bool wb_flg)
        {
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                if (wb_flg) g_IndrUnit[i].IsClicked = false;
                _drawP.Chnge_SmallHeader_Image(i, 0);

                SetReset_RbAlarm(i, false);
            }
            this.pictureBox1.Refresh();
        }

        /// <summary>
        /// The visible column headers come from the language table. UnitKind and UnitIndex are
        /// hidden but given fixed names, because the CellFormatting and Click handlers read them by
        /// name. Single full-row selection makes SelectedRows[0] the row the user clicked.
        /// </summary>
        private void init_DGidView()
        {
            dg_Error.MultiSelect = false;
            dg_Error.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            DataGridViewTextBoxColumn tbColumn = new DataGridViewTextBoxColumn();

            tbColumn.DataPropertyName = "Unit_Msg";
            tbColumn.Name = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(228);
            tbColumn.ReadOnly = true;
            tbColumn.Width = 120;
            dg_Error.Columns.Add(tbColumn);

            tbColumn = new DataGridViewTextBoxColumn();

            tbColumn.DataPropertyName = "UnitName";
            tbColumn.Name = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(215);
            tbColumn.ReadOnly = true;
            tbColumn.Width = 120;
            dg_Error.Columns.Add(tbColumn);

            tbColumn = new DataGridViewTextBoxColumn();

            tbColumn.DataPropertyName = "Message";
            tbColumn.Name = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(184);
            tbColumn.ReadOnly = true;
            tbColumn.Width = 700;
            dg_Error.Columns.Add(tbColumn);

            tbColumn = new DataGridViewTextBoxColumn();
            tbColumn.DataPropertyName = "UnitKind";
            tbColumn.Name = "UnitKind";
            tbColumn.ReadOnly = true;
            tbColumn.Width = 50;
            tbColumn.Visible = false;
            dg_Error.Columns.Add(tbColumn);

            tbColumn = new DataGridViewTextBoxColumn();
            tbColumn.DataPropertyName = "UnitIndex";
            tbColumn.Name = "UnitIndex";
            tbColumn.ReadOnly = true;
            tbColumn.Width = 50;
            tbColumn.Visible = false;
            dg_Error.Columns.Add(tbColumn);

            dg_Error.ColumnHeadersDefaultCellStyle.BackColor = Color.Magenta;

        }

        /// <summary>
        /// On a unit that is not yet clicked, it records in the shared Utils._whichClicked that an
        /// indoor was chosen and clears the clicked state of every other indoor, so at most one
        /// stays selected. Both paths repaint.
        /// </summary>
        private void IndoorUnit_Click(object sender, System.EventArgs e)
        {
            CustomTool.IndoorPipeUnit sendUnit = (CustomTool.IndoorPipeUnit)sender;
            if (sendUnit.IsClicked == false)
            {
                Utils._whichClicked = (int)CU.CNCT_CLICKED.INDOOR;
                Reset_Click_OthrIndoor(sendUnit.index);
                this.pictureBox1.Refresh();
            }
            else
            {
                this.pictureBox1.Refresh();
            }
        }
        private void Reset_Click_OthrIndoor(int pi_Idx)
        {
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                if (i != pi_Idx)
                {
                    g_IndrUnit[i].IsClicked = false;
                }
            }
        }

        /// <summary>
        /// Reads the heat-recovery flag and disposes any existing unit controls. It then returns
        /// without building anything when the outdoor status is "2". Otherwise it copies the indoor
        /// and connection views into tables owned by the form and creates the unit controls from
        /// them row by row. Last, it gives DrawPiping the views and arrays it draws from.
        /// </summary>
        private void make_IndoorPipeUnit()
        {
            //1. set IndoorUnit
            gi_HrFlag = CM.get_HrFlag_dstOutdoor(g_Outdr_Index.ToString());
            _drawP.HeatRecovery = gi_HrFlag;
            gCF_Piping.Outdr_Index = g_Outdr_Index;

            if (g_IndrUnit != null)
            {
                for (int i = 0; i < g_IndrUnit.Length; i++)
                {
                    g_IndrUnit[i].Dispose();
                }
            }
            if (g_RbUnit != null)
            {
                for (int i = 0; i < g_RbUnit.Length; i++)
                {
                    g_RbUnit[i].Dispose();
                }
            }

            DataView dtViwIndr, dtViwConnect;

            if (Utils._dtRowOutdoor["Outdr_Status"].ToString() == "2")
            {
                return;
            }
            // Indoor Info
            dtViwIndr = CM.MakeDtView_Indoor(g_Outdr_Index.ToString());
            // ToTable copies the rows, so later edits to the shared views do not shift the order
            // the form works with.
            g_dtViwIndr = new DataView(dtViwIndr.ToTable());

            // Indoor Connect
            dtViwConnect = CM.MakeDtView_Connect(g_Outdr_Index.ToString());
            g_dtViwConnect = new DataView(dtViwConnect.ToTable());

            g_IndrUnit = new CustomTool.IndoorPipeUnit[g_dtViwIndr.Count];
            if (gi_HrFlag == 1)
            {
                g_RbUnit = new CustomTool.RBPipeUnit[g_dtViwIndr.Count];
            }
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                //set indoorunit
                g_IndrUnit[i] = new CustomTool.IndoorPipeUnit(g_DrawMode, true);
                g_IndrUnit[i].Parent = pictureBox1;
                g_IndrUnit[i].ForeColor = System.Drawing.Color.Blue;
                // txt_Indoor.Model
                g_IndrUnit[i].Text = g_dtViwIndr[i]["xModel"].ToString();
                g_IndrUnit[i].index = i;
                g_IndrUnit[i].Font = new Font(g_IndrUnit[i].Font.Name, 9);
                g_IndrUnit[i].IndoorName = g_dtViwIndr[i]["INDR_UName"].ToString();
                g_IndrUnit[i].Address = g_dtViwIndr[i]["INDR_Comment"].ToString();
                g_IndrUnit[i].INDR_Index = g_dtViwIndr[i]["INDR_Index"].ToString();
                g_IndrUnit[i].INDR_Type = g_dtViwIndr[i]["INDR_Type"].ToString();
                g_IndrUnit[i].CUnt_PictNo = g_dtViwIndr[i]["CUnt_PictNo"].ToString();
                g_IndrUnit[i].DXkit_RatedTC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(g_dtViwIndr[i]["Req_TC"].ToString());
                g_IndrUnit[i].INDR_Model = g_dtViwIndr[i]["INDR_Model"].ToString();
                g_IndrUnit[i].CoolingHeating = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_dtViwIndr[i]["CHFlag"].ToString());
                g_IndrUnit[i].FutureFlag = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_dtViwIndr[i]["FutureFlag"].ToString());
                int li_indrStatus = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_dtViwIndr[i]["Indr_Status"].ToString());

                // Only AVAILABLE units are re-rated: DISCONTINUED when Is_Sales_discontinuance
                // returns -1, otherwise PROTOTYPE when MA_Flag is "1". Other statuses pass through
                // unchanged.
                if (li_indrStatus == (int)CU.enm_Stat.AVAILABLE)
                {
                    if (CM.Is_Sales_discontinuance(Utils._Series, g_dtViwIndr[i]["INDR_Type"].ToString(), g_dtViwIndr[i]["INDR_Model"].ToString()) == -1)
                    {
                        li_indrStatus = (int)CU.enm_Stat.DISCONTINUED;
                    }
                    else if (g_dtViwIndr[i]["MA_Flag"].ToString() == "1")
                    {
                        li_indrStatus = (int)CU.enm_Stat.PROTOTYPE;
                    }
                }
                g_IndrUnit[i].ImageControl = li_indrStatus;
                // Connection order is passed 1-based, so row 0 asks for order 1.
                g_IndrUnit[i].DanGrNo = CM.getDanInfo(g_Outdr_Index.ToString(), i + 1, g_dtViwConnect, gi_HrFlag, g_dtViwIndr[i]["Rer_TC"].ToString(), g_dtViwIndr[i]["INDR_Type"].ToString(), g_dtViwIndr[i]["CHFlag"].ToString(), g_dtViwIndr[i]["INDR_Model"].ToString());

                // The last dan group becomes current; an empty list gives -1.
                g_IndrUnit[i].CurrentDan = g_IndrUnit[i].DanGrNo.Count - 1;

                int li_HeaderDan = -1;
                // 식별 번호
                g_IndrUnit[i].HdrInfo = CM.getHeaderInfo(i + 1, g_dtViwConnect, out li_HeaderDan);
                // header 있는 dan
                g_IndrUnit[i].HeaderDan = li_HeaderDan;

                // Rb Connection Info
                if (this.gi_HrFlag == 1)
                {
                    // The RB connection view is rebuilt on every pass for the same outdoor; each
                    // RBPipeUnit gets its dan data for order i + 1.
                    DataView dtViwRbConnect = CM.MakeDtView_RbConnect(g_Outdr_Index.ToString());
                    g_dtViwRbConnect = new DataView(dtViwRbConnect.ToTable());
                    g_RbUnit[i] = new CustomTool.RBPipeUnit(i, g_DrawMode);
                    g_RbUnit[i].MouseUpIgnore = true;
                    g_RbUnit[i].Parent = pictureBox1;
                    CM.getRBDanInfo(i + 1, g_dtViwRbConnect, g_dtViwConnect, g_RbUnit[i]);
                }
                else
                {
                    g_dtViwRbConnect = new DataView();
                }
                g_IndrUnit[i].Click += new System.EventHandler(IndoorUnit_Click);
                g_IndrUnit[i].SlimPipe_C = false;
                g_IndrUnit[i].SlimPipe_Liquid = false;
                g_IndrUnit[i].SlimPipe_D = false;
            }

            //2. draw piping
            _drawP.dtRowOutdoor = Utils._dtRowOutdoor;
            _drawP.dtViwIndoor = g_dtViwIndr;
            _drawP.dtViwConnect = g_dtViwConnect;
            _drawP.IndoorUnits = g_IndrUnit;
            if (gi_HrFlag == 1)
            {
                _drawP.dtViwRbConnect = g_dtViwRbConnect;
                _drawP.RbUnits = g_RbUnit;
            }
            // Snapshots of the loaded state; gdt_Indoor is the reference that Compare_Order checks
            // the moved order against.
            gdt_Indoor = g_dtViwIndr.ToTable();
            gdt_Connect = g_dtViwConnect.ToTable();
            if (gi_HrFlag == 1) gdt_RbConnect = g_dtViwRbConnect.ToTable();
        }
        /// <summary>
        /// Needs at least one indoor, since g_IndrUnit[0] is passed to every DrawPiping query. The
        /// column count li_Dan is the deepest dan, or in heat-recovery mode the sum of both sides'
        /// maximum dan, each raised by 1 when that side has a header. One more column is added for
        /// a header and one for a DX dual kit.
        /// </summary>
        private bool DrawPipingForm()
        {
            int li_WidthSo = 820;
            int li_Dan = 0;
            int[] li_MaxDan = new int[2];

            if (this.gi_HrFlag == 1)
            {
                li_MaxDan = _drawP.Hr_getMaxDan(g_IndrUnit[0], g_dtViwIndr.Count);

                bool[] wb_Header;
                if (_drawP.Hr_HasHeader(g_IndrUnit[0], g_dtViwIndr.Count, out wb_Header))
                {
                    if (wb_Header[0]) li_MaxDan[0]++;
                    if (wb_Header[1]) li_MaxDan[1]++;
                }
                li_Dan = li_MaxDan[0] + li_MaxDan[1];
            }
            else
            {
                li_Dan = _drawP.getMaxMinDan((int)CU.IndoorDanType.MAX, g_IndrUnit[0], g_dtViwIndr.Count);
            }

            if (_drawP.HasHeader(g_IndrUnit[0], g_dtViwIndr.Count))
            {
                li_Dan += 1;
            }

            bool bo_DxDual = false;

            if (_drawP.HasDXDouble(g_IndrUnit[0], g_dtViwIndr.Count))
            {
                bo_DxDual = true;
                li_Dan += 1;
            }

            _drawP.DrawMode = g_DrawMode;
            _drawP.initialize_GraphicBias();

            //imageUp 충돌 방지
            if (gCF_Piping.Get_OutdoorNos(Utils._dtRowOutdoor["Outdr_Model"].ToString()) > 3)
            {
                _drawP.Outdoor_BiasX();
            }

            // DX Kit DUAL X축 라인 조율
            if (bo_DxDual == true)
            {
                _drawP.modify_GraphicBias_DxDual();
            }

            if (g_DrawMode == (int)CU.VrfPipingMode.AddOutdr ||
                g_DrawMode == (int)CU.VrfPipingMode.CopyOutdr)
            {
                string ls_OModel = Utils._dtRowOutdoor["Outdr_Model"].ToString();
                if(gCF_Piping.Get_OutdoorNos(ls_OModel) > 2 && li_WidthSo < 900)
                {
                    li_WidthSo = 900;
                }
            }

            // Height is one PHeight per indoor plus 80, at least the panel height. Width is BiasX
            // + Pwidth * (li_Dan + 1) + 100, at least li_WidthSo. For instance, BiasX 50, Pwidth
            // 60 and li_Dan 5 give 50 + 360 + 100 = 510, raised to 820.
            int li_Hpanel = _drawP.PHeight * g_dtViwIndr.Count + 80;
            if (li_Hpanel < this.panel4.Height ) li_Hpanel = this.panel4.Height;
            int wi_width = _drawP.BiasX + _drawP.Pwidth * (li_Dan + 1) + 100;
            if (wi_width < li_WidthSo) wi_width = li_WidthSo;

            // The drawing goes into _bmp. pictureBox1.Image is a separate blank bitmap 50 pixels
            // taller; with AutoSize it sets the picture box size, and so the scroll range of
            // panel4, while the Paint handler shows _bmp on top.
            _bmp = new Bitmap(wi_width, li_Hpanel);
            pictureBox1.Image = new Bitmap(wi_width, li_Hpanel + 50);
            _drawP.bitMap = _bmp;
            _drawP.Pipe_Slim_Liquid = false;
            _drawP.Pipe_Slim_AB = false;
            _drawP.Pipe_Slim_C = false;
            _drawP.draw_Outdoor();

            if (this.gi_HrFlag == 1)
            {
                // The drawing calls return the dan counts actually used, which then position the
                // unit controls.
                li_MaxDan = _drawP.Draw_Piping_Hr();
                Disp_HrIndoorUnit(li_MaxDan);
            }
            else
            {
                li_Dan = _drawP.Draw_Piping(null);
                Disp_IndoorUnit(li_Dan);
            }
            return true;
        }

        /// <summary>
        /// Usual Indoor
        /// </summary>
        private void Disp_IndoorUnit(int pi_Dan)
        {
            // All indoors share one column just right of the last dan, at BiasX + Pwidth * (pi_Dan
            // + 1). Each is centred vertically on its row line: for instance, BiasY 40, PHeight
            // 50, row 2 and height 30 give 40 + 100 - 15 = 125.
            int wi_Startx = _drawP.BiasX, wi_Starty = _drawP.BiasY, wi_ph = _drawP.PHeight, wi_pw = _drawP.Pwidth;

            int wi_curIndrX = 0, wi_curIndrY = 0;

            wi_curIndrX = wi_Startx + wi_pw * (pi_Dan + 1);
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                wi_curIndrY = wi_Starty + wi_ph * i - g_IndrUnit[i].Height / 2;

                g_IndrUnit[i].Location = new Point(wi_curIndrX, wi_curIndrY);
            }
        }

        /// <summary>
        /// Heat-recovery layout, used only when g_RbUnit is allocated. RBs sit after the first
        /// side's dans at BiasX + Pwidth * pi_Dan[0], and indoors sit after both sides plus one
        /// column and the RB width.
        /// </summary>
        private void Disp_HrIndoorUnit(int[] pi_Dan)
        {
            int wi_Startx = _drawP.BiasX, wi_Starty = _drawP.BiasY, wi_ph = _drawP.PHeight, wi_pw = _drawP.Pwidth;

            int wi_curRBX = 0, wi_curRBY = 0;
            int wi_curIndrX = 0, wi_curIndrY = 0;

            wi_curRBX = wi_Startx + wi_pw * pi_Dan[0];
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                // Integer division: for a non-merging 4-way RB of height 60, the offset is 60 / 4
                // / 2 = 7, so the control starts 7 pixels above the row line.
                if (g_RbUnit[i].RBinfo == 2 && g_RbUnit[i].SupportedPortMerge == false)    //피스톤
                    wi_curRBY = wi_Starty + wi_ph * i - g_RbUnit[i].Height / 4 / 2;
                else if (g_RbUnit[i].RBinfo >= 2 && g_RbUnit[i].RBinfo <= 4)    // TC Base RTU 내장형 Y축 위치
                {
                    // Other RB kinds 2 to 4 use a fixed offset of 10 pixels, or 6 in ModOutdr
                    // mode; any other kind is centred, with one extra pixel down.
                    wi_curRBY = wi_Starty + wi_ph * i - 10;

                    if (g_DrawMode == (int)CU.VrfPipingMode.ModOutdr) wi_curRBY = wi_Starty + wi_ph * i - 6;
                }
                else
                    wi_curRBY = wi_Starty + wi_ph * i - g_RbUnit[i].Height / 2 + 1;   //+1 for blue line
                g_RbUnit[i].Location = new Point(wi_curRBX, wi_curRBY);
            }

            int wi_RbWidth = _drawP.Rbwidth;
            wi_curIndrX = wi_Startx + wi_pw * (pi_Dan[0] + pi_Dan[1] + 1) + wi_RbWidth;
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                wi_curIndrY = wi_Starty + wi_ph * i - g_IndrUnit[i].Height / 2;

                g_IndrUnit[i].Location = new Point(wi_curIndrX, wi_curIndrY);
            }
        }

        /// <summary>
        /// Has no effect outside heat-recovery mode, or for an RB whose RBinfo is -1.
        /// </summary>
        private void SetReset_RbAlarm(int pi_idx, bool pb_flg)
        {
            if (this.gi_HrFlag == 1 && g_RbUnit[pi_idx].RBinfo != -1)
                g_RbUnit[pi_idx].Alarming = pb_flg;
        }
        /// <summary>
        /// Rebuilds the indoor view from the gdt_Indoor snapshot and, for each row, finds the
        /// control with the same INDR_Index. It returns false as soon as one sits at a different
        /// array position. Rows with no matching control are ignored, and an empty view returns
        /// true.
        /// </summary>
        private bool Compare_Order()
        {
            bool bResult = true;
            DataView dtViwIndr = CM.MakeDtView_Indoor(this.g_Outdr_Index.ToString(), gdt_Indoor);
            for (int i = 0; i < dtViwIndr.Count; i++)
            {
                string ls_INDR_Index = dtViwIndr[i]["INDR_Index"].ToString();
                for (int j = 0; j < g_IndrUnit.Length; j++)
                {
                    if (ls_INDR_Index == g_IndrUnit[j].INDR_Index)
                    {
                        if (i != j)
                        {
                            bResult = false;
                        }
                        break;
                    }
                }
                if (!bResult) break;
            }

            return bResult;
        }
        /// <summary>
        /// Returns true only when the given INDR_Index appears in the snapshot view and its control
        /// sits at the same position. An index missing from the view returns false.
        /// </summary>
        private bool Compare_Order(string ps_INDR_Index)
        {
            bool bResult = false;
            DataView dtViwIndr = CM.MakeDtView_Indoor(this.g_Outdr_Index.ToString(), gdt_Indoor);
            for (int i = 0; i < dtViwIndr.Count; i++)
            {
                string ls_INDR_Index = dtViwIndr[i]["INDR_Index"].ToString();
                if (ls_INDR_Index != ps_INDR_Index) continue;

                for (int j = 0; j < g_IndrUnit.Length; j++)
                {
                    if (ps_INDR_Index == g_IndrUnit[j].INDR_Index)
                    {
                        if (i == j)
                        {
                            bResult = true;
                        }
                        break;
                    }
                }
                break;
            }
            return bResult;
        }

        /// <summary>
        /// For DX kit types 30001 and 30002, BackUpDeleteLastDanGr runs first, because it is what
        /// fills the *_Bup properties read next. Those values are stored under the numeric
        /// INDR_Index.
        /// </summary>
        private void BackUp_DxKitInfo()
        {
            g_LstDkInfo = new List<_DxKitInfo>();
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == 30001 ||
                    ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == 30002)
                {
                    g_IndrUnit[i].BackUpDeleteLastDanGr();

                    _DxKitInfo aDkInfo = new _DxKitInfo();
                    aDkInfo.IndrIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Index);
                    aDkInfo.SPInfo = g_IndrUnit[i].SPInfo_Bup;
                    aDkInfo.PipeDia = g_IndrUnit[i].PipeDia_Bup;
                    aDkInfo.TtlModelCD = g_IndrUnit[i].TtlModelCD_Bup;
                    aDkInfo.PCLength = g_IndrUnit[i].PCLength_Bup;
                    g_LstDkInfo.Add(aDkInfo);
                }
            }
        }
        /// <summary>
        /// Looks each DX kit up by INDR_Index rather than by position, so data saved before a move
        /// reaches the same unit. The unit's new 1-based position is passed along.
        /// </summary>
        private void Restore_DxKitInfo()
        {
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == 30001 ||
                    ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == 30002)
                {
                    int li_Result = Get_IndexAtList(g_IndrUnit[i].INDR_Index);
                    if (li_Result >= 0)
                    {
                        g_IndrUnit[i].ReturnBupDanGrAtMove(i + 1, g_LstDkInfo[li_Result]);
                    }
                }
            }
        }
        /// <summary>
        /// Linear search through the DX kit backups; the first match wins, and -1 means the indoor
        /// had no backup.
        /// </summary>
        private int Get_IndexAtList(string ps_INDR_Index)
        {
            int li_INDR_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_INDR_Index);
            int li_Result = -1;

            for (int i = 0; i < g_LstDkInfo.Count; i++)
            {
                if (g_LstDkInfo[i].IndrIdx == li_INDR_Index)
                {
                    li_Result = i;
                    break;
                }
            }

            return li_Result;
        }

        /// <summary>
        /// Changes only Enabled on the OK button; it never hides it.
        /// </summary>
        private void Visible_OKButton(bool pb_Flg)
        {
            button3.Enabled = pb_Flg;
        }

        /// <summary>
        /// Runs the same per-DX-kit call as BackUp_DxKitInfo without touching the saved list;
        /// Add_DXKitUnit undoes it.
        /// </summary>
        private void Delete_DXKitUnit()
        {
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == 30001 ||
                    ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == 30002)
                {
                    g_IndrUnit[i].BackUpDeleteLastDanGr();
                }
            }
        }
        /// <summary>
        /// Returns each DX kit's backed-up dan group, using its current 1-based position.
        /// </summary>
        private void Add_DXKitUnit()
        {
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == 30001 ||
                    ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == 30002)
                {
                    g_IndrUnit[i].ReturnBupDanGr(i + 1);
                }
            }
        }

        /// <summary>
        /// Each unit control is checked for null before disposal, because an array can be allocated
        /// before all its elements are filled. base.Dispose always runs through finally.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }

                if (g_IndrUnit != null)
                {
                    for (int i = 0; i < g_IndrUnit.Length; i++)
                    {
                        if (g_IndrUnit[i] != null) g_IndrUnit[i].Dispose();
                    }
                }

                if (g_RbUnit != null)
                {
                    for (int i = 0; i < g_RbUnit.Length; i++)
                    {
                        if (g_RbUnit[i] != null) g_RbUnit[i].Dispose();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Designer layout. The button images, sizes and tooltips and all captions set here are
        /// overwritten at load by init_Control, MenuStrip_Image and disp_Controls_Caption.
        /// pictureBox1 auto-sizes inside the scrolling panel4, and the error grid fills panel5.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.dg_Error = new CustomTool.DataGridViewEx();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tsBtn = new System.Windows.Forms.ToolStrip();
            this.tsBtn_Up = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn_Dpwn = new System.Windows.Forms.ToolStripButton();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_Error)).BeginInit();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tsBtn.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(168, 188, 205);
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Location = new System.Drawing.Point(6, 42);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(832, 587);
            this.panel1.TabIndex = 0;
            // 
            // panel5
            // 
            this.panel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel5.BackColor = System.Drawing.Color.FromArgb(168, 188, 205);
            this.panel5.Controls.Add(this.dg_Error);
            this.panel5.Location = new System.Drawing.Point(6, 457);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(821, 127);
            this.panel5.TabIndex = 4;
            // 
            // dg_Error
            // 
            this.dg_Error.AllowUserToAddRows = false;
            this.dg_Error.AllowUserToDeleteRows = false;
            this.dg_Error.AllowUserToResizeColumns = false;
            this.dg_Error.AllowUserToResizeRows = false;
            this.dg_Error.AutoFocusOut = true;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dg_Error.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dg_Error.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dg_Error.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dg_Error.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dg_Error.IsSetColor = true;
            this.dg_Error.Location = new System.Drawing.Point(0, 0);
            this.dg_Error.Name = "dg_Error";
            this.dg_Error.RowHeadersVisible = false;
            this.dg_Error.RowTemplate.Height = 21;
            this.dg_Error.Size = new System.Drawing.Size(821, 127);
            this.dg_Error.TabIndex = 0;
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.AutoScroll = true;
            this.panel4.BackColor = System.Drawing.Color.FromArgb(168, 188, 205);
            this.panel4.Controls.Add(this.pictureBox1);
            this.panel4.Location = new System.Drawing.Point(6, 4);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(819, 451);
            this.panel4.TabIndex = 3;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(820, 467);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // tsBtn
            // 
            this.tsBtn.Dock = System.Windows.Forms.DockStyle.None;
            this.tsBtn.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtn_Up,
            this.toolStripSeparator4,
            this.tsBtn_Dpwn});
            this.tsBtn.Location = new System.Drawing.Point(23, 7);
            this.tsBtn.Name = "tsBtn";
            this.tsBtn.Size = new System.Drawing.Size(64, 25);
            this.tsBtn.TabIndex = 9;
            // 
            // tsBtn_Up
            // 
            this.tsBtn_Up.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Up.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_Up.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_Up.Name = "tsBtn_Up";
            this.tsBtn_Up.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Up.Text = "Up indoor order";
            this.tsBtn_Up.ToolTipText = "Delete indoor";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // tsBtn_Dpwn
            // 
            this.tsBtn_Dpwn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Dpwn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_Dpwn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_Dpwn.Name = "tsBtn_Dpwn";
            this.tsBtn_Dpwn.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Dpwn.Text = "Down indoor order";
            this.tsBtn_Dpwn.ToolTipText = "Question";
            // 
            // button3
            // 
            this.button3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3.ForeColor = System.Drawing.Color.White;
            this.button3.Location = new System.Drawing.Point(710, 10);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(99, 24);
            this.button3.TabIndex = 17;
            this.button3.Text = "OK";
            this.button3.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button2.ForeColor = System.Drawing.Color.White;
            this.button2.Location = new System.Drawing.Point(563, 10);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(99, 24);
            this.button2.TabIndex = 18;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(416, 10);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(99, 24);
            this.button1.TabIndex = 19;
            this.button1.Text = "Check";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // IndoorMove_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(26, 83, 146);
            this.ClientSize = new System.Drawing.Size(843, 632);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.tsBtn);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IndoorMove_Form";
            this.Text = "IndoorMove_Form";
            this.panel1.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg_Error)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tsBtn.ResumeLayout(false);
            this.tsBtn.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
