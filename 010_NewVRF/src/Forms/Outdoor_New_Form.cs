/*
 * Dialog for adding (mode 0) or updating (mode 1) one outdoor unit and the ordered list of indoor
 * units connected to it. The working outdoor record lives in Utils._dtRowOutdoor and the connected
 * indoor rows in gdt_Indoor. Nearly every input handler does the same two things: SetOurdoorInfo
 * copies the controls into the working row, then OutdoorSystemizedCalc rebuilds gdt_Indoor from
 * the tree order, runs the system calculation and redraws the labels and tree. Dragging indoor
 * units between the list and the tree adds or removes them; in update mode this also patches
 * snapshots of the connection, RB connection and pipe length tables taken at Load. The add/update
 * button runs a fixed chain of checks and prompts, then writes the outdoor row, the indoor rows
 * and, in update mode, the snapshots back into the shared datasets. g_initFlg, gb_ForcedSet and
 * gb_Calculating gate the handlers so that control changes made by code do not start extra
 * calculations.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NewVRF.CustomTool;
using NewVRF.ClsSTC_GLB;
using NewVRF.Modure;

namespace NewVRF.Forms
{
    public partial class Outdoor_New_Form : System.Windows.Forms.Form
    {
        /// <summary>
        /// Created together with the form. button8 shows it modeless through
        /// OutdrSelectList_FormControl, and its SettingUnitReq event sends the chosen manual flag,
        /// type and model back into this form. FormClosing closes it if it is still marked open.
        /// </summary>
        private Indoor_Select_Form gfrm_InOutDrSelct = new Indoor_Select_Form(1);
        private DataAccess_Class DA = new DataAccess_Class();
        private CommonModule CM = new CommonModule();
        /// <summary>
        /// Helper that keeps references to the tree, the list, the combos, the radios and the text
        /// boxes wired in the constructor, and works on gdt_Indoor through Dtbl_Indoor. Dtbl_Indoor
        /// must be assigned again whenever gdt_Indoor is replaced, as OutdoorSystemizedCalc and
        /// Calc_SlimPipe do.
        /// </summary>
        private CF_Outdoor_New gCF_Outdoor_New = new CF_Outdoor_New();
        private int gi_Mode; // 0:Add 1:Update
        /// <summary>
        /// Index of the outdoor unit on this form. For a new unit it is one more than the highest
        /// existing index; otherwise it is the stored Outdr_Index. disp_NewOutdoor sets it, and it
        /// is the key for every connection table this form reads or writes.
        /// </summary>
        private int gi_OutdrIdx;
        /// <summary>
        /// Passed in by the caller. When it is non-zero, Load recalculates with
        /// OutdoorSystemizedCalc(1, ...) instead of restoring the stored pipe length, and
        /// Done_ChangeOrder always reports a changed order.
        /// </summary>
        private int g_ExceptIndoor;
        /// <summary>
        /// Set through treeViewNodesList before the form loads in update mode. Entry 0 is the
        /// outdoor index and later entries are indoor indices in connection order. Load builds the
        /// tree from it, and Done_ChangeOrder compares the tree against it.
        /// </summary>
        private List<string> g_SysList; // 系統TreeViewのNodeを保存しておく
        /// <summary>
        /// Clone copies only the column schema, so this table starts empty. Set_Indoor2gdt_Indoor
        /// fills it with the connected indoor rows during each calculation.
        /// </summary>
        private DataTable gdt_Indoor = Utils._dstIndoor.Tables[0].Clone();
        /// <summary>
        /// Copy takes the schema and every row, so this is a working copy of all indoor units. The
        /// list view is bound to it, and partial flags are changed on it; Utils._dstIndoor is not
        /// touched until the add/update button.
        /// </summary>
        private DataTable gdt_IndoorCopy = Utils._dstIndoor.Tables[0].Copy();
        /// <summary>
        /// Keys of indoor units dragged out of the tree. On add/update each one is passed to
        /// Utils.releaseConnectIndoor with false.
        /// </summary>
        private List<string> g_DelList = new List<string>();
        /// <summary>
        /// OutdoorSystemizedCalc sets this after a removal, and Calc_SlimPipe sets it too, so that
        /// the next AfterRemove from the tree redraws the indoor nodes. That handler clears it at
        /// its end.
        /// </summary>
        private bool g_RedispFlg;
        /// <summary>
        /// The RB checks in OutdoorSystemizedCalc also set -2 when the units cannot be allocated to
        /// the multi unit, and -3 when a single unit exceeds limit [1]. Any negative value makes
        /// button2 ask a yes/no question, and No cancels the form. A positive value asks a
        /// different question and, in update mode with heat recovery, moves an Outdr_Status of 0 to
        /// 3.
        /// </summary>
        private int gi_RbCapaCheck = 0; // "0":正常 "1":Rb-1がオーバー "-1:Rb-1.Rb-2両方オーバー。
        private UnitConversion uc = new UnitConversion();
        private List<bool> ExpndFlgList = new List<bool>();
        /// <summary>
        /// True while the form fills its controls, so change handlers skip SetOurdoorInfo and the
        /// recalculation. Reset_SlimFlag_CheckBox, Set_SlimFlag and IncludeFutureUnit_FullLoad set
        /// it true around their own control changes and set it false on exit, whatever it was
        /// before. So after the first calculation inside Load, the handlers are no longer blocked
        /// until Load ends.
        /// </summary>
        private bool g_initFlg = true;
        /// <summary>
        /// Heat-recovery flag of the selected outdoor type, read in combType_SelectedIndexChanged.
        /// A value of 1 turns on the RB capacity checks, the cooling-only share check, the RB
        /// connection rows and the vacant-port check.
        /// </summary>
        private int gi_HrFlag;
        /// <summary>
        /// Shut-off valve kind for the current type, chosen in combType_SelectedIndexChanged and
        /// written to the row by SetOurdoorInfo. It stays 0 when the type is not heat recovery.
        /// </summary>
        private int gi_Shut_Off_Valve_Kind;
        /// <summary>
        /// Stored kind of the unit being updated. It stays -1 until disp_NewOutdoor reads it, so in
        /// add mode it never matches a flag list. button2 takes the fast piping path only when the
        /// current kind equals this one.
        /// </summary>
        private int gi_Shut_Off_Valve_Kind_prev = -1;
        /// <summary>
        /// Set by button2 when the user accepts a capacity or vacant-port warning, or when the type
        /// leaves its same-type group. When set, the heat-recovery info is deleted instead of
        /// writing the order snapshots back.
        /// </summary>
        private bool gb_TypeChange;
        /// <summary>
        /// Becomes true at the first add or remove by drag and is cleared only in Load. While it is
        /// true, OutdoorSystemizedCalc skips its RB capacity block and height check, Calc_SlimPipe
        /// returns at once, and the slim checks give false.
        /// </summary>
        private bool gb_adddelete = false;
        /// <summary>
        /// Raised while Disp_OutdoorList_Form and Open_ParcialForm set combo values.
        /// combPct_SelectedIndexChanged then does nothing, and combModel_SelectedIndexChanged takes
        /// its forced branch.
        /// </summary>
        private bool gb_ForcedSet = false;
        /// <summary>
        /// True for the whole of OutdoorSystemizedCalc. The forced branch of
        /// combModel_SelectedIndexChanged checks it, so a model change made during a calculation
        /// does not start another calculation.
        /// </summary>
        private bool gb_Calculating = false;
        /// <summary>
        /// Outdoor type as it stands at the end of Load. IsChange_SameTypeGroup and
        /// Is_Change_VacantPortLimitNos compare the current type with it.
        /// </summary>
        private string gs_RmOutdr_Type = "";
        /// <summary>
        /// Key of the indoor unit just dropped back on the list, set during a removal so that
        /// GroupBox6_Visible leaves it out. Every OutdoorSystemizedCalc clears it at its start.
        /// </summary>
        private string gs_RemvIndoor = "";
        /// <summary>
        /// In update mode these tables hold snapshots of this outdoor's connection, RB connection,
        /// pipe length, Dx pipe length and remote-control group data, taken by
        /// Get_ConnectInfFromMamory. Drags patch them, and Set_OrderData2Momory writes them back on
        /// OK.
        /// </summary>
        private DataTable gdt_Connect;
        private DataTable gdt_RbConnect;
        private DataTable gdt_OutdoorPP;
        private DataTable gdt_IndoorPP;
        private DataTable gdt_PPDxLength;
        private DataTable gdt_RcGr;

        /// <summary>
        /// InitializeComponent must run first, because NumericTextBox finds the text boxes by name
        /// with Controls.Find, which works only once they exist. The loop then attaches AfterInput
        /// and Leave to every numeric box from nmTextBox1 up to the count Utils.GetControlsNos
        /// returns.
        /// </summary>
        public Outdoor_New_Form(int mode, int ExceptIndoor)
        {
            g_initFlg = true;
            InitializeComponent();
            this.gi_Mode = mode;
            gCF_Outdoor_New.Mode = gi_Mode;
            this.g_ExceptIndoor = ExceptIndoor;
            for (int i = 1; i <= Utils.GetControlsNos(this, nmTextBox1); i++)
            {
                NumericTextBox(i).AfterInput += new EventHandler(this.txt_AfterInput);
                NumericTextBox(i).Leave += new EventHandler(this.Outdoor_New_Form_Leave);
            }
            // Drops on the list count as removals and drops on the tree as additions. The
            // AfterItemDrop and AfterDrop handlers call OutdoorSystemizedCalc with -1 and 1.
            evviren_ListView1.MultiSelect = true;
            evviren_ListView1.DropAvailable = true;
            evviren_ListView1.ItemSelectEvent = false;
            evviren_ListView1.ParentOutdrForm = 1;
            evviren_TreeView1.NodeSelectEvent = false;
            evviren_TreeView1.NodeRemoveEvent = true;
            // In update mode nodes cannot be dragged within the tree, so the connection order
            // changes only by adding or removing units.
            if (gi_Mode == 1)
            {
                evviren_TreeView1.NodeDragEvent = false;
            }
            evviren_TreeView1.AfterDrop += this.evviren_TreeView1_AfterDrop;
            evviren_ListView1.AfterItemDrop += this.evviren_ListView1_AfterItemDrop;
            evviren_TreeView1.AfterRemove += evviren_TreeView1_AfterRemove;
            evviren_TreeView1.AfterMove += evviren_TreeView1_AfterMove;
            txt_Name.Validated += new EventHandler(this.txt_Name_Validated);
            checkBox2.CheckedChanged += new EventHandler(this.checkBox2_CheckedChanged);
            checkBox3.CheckedChanged += new EventHandler(this.CheckBox3_CheckedChanged);
            checkBox4.CheckedChanged += new EventHandler(this.CheckBox4_CheckedChanged);
            button4.Click += this.button_Click;
            button6.Click += this.button_Click;
            button7.Click += this.button_Click;
            button8.Click += this.button_Click;
            gfrm_InOutDrSelct.SettingUnitReq += Gfrm_IndrSelct_SettingUnitReq;

            // The helper works directly on these controls and on gdt_Indoor, so they are all in
            // place before Load first calls into it.
            gCF_Outdoor_New.evviren_TreeView = evviren_TreeView1;
            gCF_Outdoor_New.evviren_ListView = evviren_ListView1;
            gCF_Outdoor_New.Dtbl_Indoor = gdt_Indoor;
            gCF_Outdoor_New.CombPct = this.combPct;
            gCF_Outdoor_New.CombType = this.combType;
            gCF_Outdoor_New.NmTextBox3 = this.nmTextBox3;
            gCF_Outdoor_New.NmTextBox4 = this.nmTextBox4;
            gCF_Outdoor_New.RadioButton1 = this.radioButton1;
            gCF_Outdoor_New.RadioButton2 = this.radioButton2;
            gCF_Outdoor_New.RadioButton3 = this.radioButton3;
            gCF_Outdoor_New.CheckBox1 = this.checkBox1;
            gCF_Outdoor_New.CombModel = this.combModel;
            // Both radios share one handler, and it is raised for the radio that becomes unchecked
            // as well as for the one that becomes checked.
            radioButton4.CheckedChanged += this.radioButton45_CheckedChanged;
            radioButton5.CheckedChanged += this.radioButton45_CheckedChanged;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Outdoor_New_Form_FormClosing);
        }

        /// <summary>
        /// Applies the manual flag, type and model chosen in the selector form. The percentage is
        /// read before and after, because changing the type or model can refill or re-select
        /// combPct. If it moved, the earlier value is restored; if that value is no longer in the
        /// list, the later one is used. Both reads cast SelectedItem, so combPct must have a
        /// selection when the event fires. Example: 100 before and 90 after gives 100 again, as
        /// long as 100 is still offered.
        /// </summary>
        private void Gfrm_IndrSelct_SettingUnitReq()
        {
            int wi_CombPct = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ((System.Data.DataRowView)combPct.SelectedItem)["ValueMember"].ToString());
            this.checkBox1.Checked = gfrm_InOutDrSelct.ManualChckBox;
            this.combType.SelectedValue = gfrm_InOutDrSelct.UnitType;
            this.combModel.SelectedValue = gfrm_InOutDrSelct.UnitModel;
            int bi_CombPct = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ((System.Data.DataRowView)combPct.SelectedItem)["ValueMember"].ToString());
            if (bi_CombPct != wi_CombPct)
            {
                combPct.SelectedValue = wi_CombPct;
            }
            if (combPct.SelectedItem == null)
            {
                combPct.SelectedValue = bi_CombPct;
            }
        }
        
        /// <summary>
        /// The selector form is owned by this form and shown modeless, so it is closed here when
        /// its FormStatus says it is open.
        /// </summary>
        private void Outdoor_New_Form_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (gfrm_InOutDrSelct.FormStatus == true)
            {
                gfrm_InOutDrSelct.Hide();
                gfrm_InOutDrSelct.Close();
            }
        }

        private void evviren_TreeView1_AfterMove(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Attached only to the numeric text boxes, so the cast holds. Leaving the pipe length box
        /// moves focus straight to the height difference box.
        /// </summary>
        private void Outdoor_New_Form_Leave(object sender, EventArgs e)
        {
            if ((NmTextBox)sender == nmTextBox3)
            {
                NumericTextBox(4).Focus();
            }
        }

        /// <summary>
        /// Entry 0 is the outdoor index, as described at g_SysList. It must be set before Load in
        /// update mode, because Load iterates it.
        /// </summary>
        public List<string> treeViewNodesList
        {
            get
            {
                return this.g_SysList;
            }

            set
            {
                this.g_SysList = value;
            }
        }

        /// <summary>
        /// Runs after validation has succeeded and replaces the name with the string
        /// CM.RemoveFileNoUseChar returns.
        /// </summary>
        private void txt_Name_Validated(object sender, EventArgs e)
        {
            this.txt_Name.Text = CM.RemoveFileNoUseChar(txt_Name.Text);
        }

        /// <summary>
        /// Runs after the tree loses a node. After a removal drag, OutdoorSystemizedCalc leaves
        /// g_RedispFlg set, so the indoor redraw happens here. In update mode, if the node order
        /// now differs from the order at load, the outdoor row goes through
        /// Change_Outdr_Status_Orange and is redrawn.
        /// </summary>
        private void evviren_TreeView1_AfterRemove(object sender, EventArgs e)
        {
            if (g_RedispFlg)
            {
                gCF_Outdoor_New.reDispIndoor();
            }
            if (gi_Mode != 0)
            {
                List<string> nodeKeys = evviren_TreeView1.selectedNodes;
                if (Done_ChangeOrder(nodeKeys))
                {
                    CM.Change_Outdr_Status_Orange(Utils._dtRowOutdoor);
                    gCF_Outdoor_New.reDispOutdoor();
                }
            }
            g_RedispFlg = false;
        }

        /// <summary>
        /// A drop on the list is a removal, handled as kind -1.
        /// </summary>
        private void evviren_ListView1_AfterItemDrop(object sender, EventArgs e)
        {
            OutdoorSystemizedCalc(-1, false);
        }

        /// <summary>
        /// A drop on the tree is an addition, handled as kind 1.
        /// </summary>
        private void evviren_TreeView1_AfterDrop(object sender, EventArgs e)
        {
            OutdoorSystemizedCalc(1, false);
        }
        
        /// <summary>
        /// pi_kind -1 removes the indoor unit just dropped on the list, 1 handles units just
        /// dropped on the tree, and 0 only recalculates. pb_Slim runs Calc_SlimPipe instead of the
        /// normal capacity calculation. Returns false when the type or model is empty or the height
        /// difference check fails, and true otherwise. Both returns that come after the wait cursor
        /// is shown restore the cursor and re-enable drops.
        /// </summary>
        private bool OutdoorSystemizedCalc(int pi_kind,bool pb_Slim)
        {
            // Cleared so that GroupBox6_Visible excludes only a unit removed in this same call.
            gs_RemvIndoor = "";
            if (!gCF_Outdoor_New.check_Type_Model_empty())
            {
                return false;
            }

            gb_Calculating = true;
            // Any add or remove marks the session, which also turns off the RB and height checks
            // below for every later call.
            if (pi_kind != 0)
            {
                gb_adddelete = true;
            }
            Cursor.Current = Utils.WaitCursol(true);
            Outdoor_Capa_Class MC = new Outdoor_Capa_Class();
            
            // Drops are refused while the calculation runs, so the tree order cannot change in the
            // middle of it.
            evviren_ListView1.DropAvailable = false;
            // Tree keys in display order: the outdoor first, then the indoor units.
            List<string> treelist = evviren_TreeView1.selectedNodes;
            if (pi_kind == -1)
            {
                // The removed unit's key is taken out of the tree list, its partial-load flag is
                // reset on the working copy, and its list entry is rebuilt from that row. In
                // update mode the connection snapshots lose the entry at the same tree position.
                string wi_Index = evviren_ListView1.droppedItemKey;
                gs_RemvIndoor = wi_Index;
                int ntIdx = gCF_Outdoor_New.GetIndrNodeIndex(treelist, wi_Index);
                treelist.RemoveAt(ntIdx);
                DataRow dr = gdt_IndoorCopy.Rows.Find(new object[] {wi_Index,Utils._Series});
                if (dr != null)
                {
                    dr["PercialFlg"] = 0;
                }
                ListViewItemEx lviwItem = gCF_Outdoor_New.make_ListViewItemContents(dr);
                string wi_DragIndex = evviren_ListView1.droppedItemIndex;
                evviren_ListView1.ModifyListviewItem(Convert.ToInt32(wi_DragIndex),lviwItem);
                g_DelList.Add(wi_Index);
                if (gi_Mode == 1)
                {
                    Delete_DanRbConnectInfo(ntIdx);
                }
            }
            else if (pi_kind == 1 && gi_Mode == 1)
            {
                // Added keys are moved to the end of the list, connection rows for them are
                // created after the existing ones, and the tree is rebuilt in that order.
                List<ListViewItemEx> wlst_Add = evviren_TreeView1.AddItems;
                AddLastPos_ConnectList(ref treelist, wlst_Add);
                Add_DanRbConnectInfo(treelist, wlst_Add);
                Redisp_TreeView(treelist);
            }
            // gdt_Indoor is refilled from the tree order and the working copy. If it then contains
            // a full-load unit, partial load is switched off before the calculation.
            MC.Set_Indoor2gdt_Indoor(treelist, gdt_Indoor, gdt_IndoorCopy);
            IncludeFutureUnit_FullLoad(gdt_Indoor);

            // The slim checkbox and SlmPPFlg are cleared before every calculation. Callers that
            // must keep the slim setting call Set_SlimFlag afterwards.
            Reset_SlimFlag_CheckBox();
            // The calculation reports errors through these globals, so they are cleared first and
            // read once it has run.
            Utils._errorIndex = 0;
            Utils._errorMessage = "";
            ClsSTC_GLB.STC_GLB.initStsStrp(stsStrip);
            if (pb_Slim)
            {
                Calc_SlimPipe();
            }
            else
            {

                // Works on the shared outdoor row and may replace gdt_Indoor through the ref
                // argument. The connection restriction text is then shown in textBox1.
                MC.OutdoorSystemizedCalc(Utils._dtRowOutdoor, ref gdt_Indoor);
                textBox1.Text = MC.ConnectRestrict;
                NmTextBox3_Enable();
            }

            // A negative index means Utils._errorMessage already holds the text to show. A
            // positive index is a language id, whose text may take _errorMessage as a format
            // argument.
            if (Utils._errorIndex != 0)
            {
                if (Utils._errorIndex < 0)
                {
                    ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, Utils._errorMessage);
                }
                else
                {
                    string ws_msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(Utils._errorIndex);
                    if (Utils._errorMessage != "")
                    {
                        ws_msg = string.Format(ws_msg, Utils._errorMessage);
                    }
                    ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, ws_msg);
                }
            }
            else
            {
                // SlmAppFlg is reset only after a normal calculation that reported no error.
                if (!pb_Slim)
                {
                    Utils._dtRowOutdoor["SlmAppFlg"] = 0;
                }
            }
            // Assigned again because gdt_Indoor may be a new table after the ref call.
            gCF_Outdoor_New.Dtbl_Indoor = gdt_Indoor;
            gCF_Outdoor_New.reDispOutdoor();
            if (pi_kind != -1)
            {
                gCF_Outdoor_New.reDispIndoor();
                g_RedispFlg = false;
            }
            else
            {
                // For a removal the indoor redraw is left to evviren_TreeView1_AfterRemove, which
                // runs reDispIndoor while this flag is set.
                g_RedispFlg = true;
            }

            DispActualOutdoorData();
            // Recomputed on every call. A negative value stays for the rest of the loop, because
            // every later check runs only while the value is zero or more; a later check can still
            // turn 1 into a negative value.
            gi_RbCapaCheck = 0;
            // This block is skipped once any add or remove has happened in the session.
            if (!gb_adddelete)
            {
                string ws_DSel = ((System.Data.DataRowView)combType.SelectedItem)["ValueMember"].ToString();
                // The checks run only when updating a heat-recovery unit. The RB view and the
                // indoor view, filtered to this outdoor and sorted by CnectOrder, are read by
                // position. Row n of one must therefore describe the same connection as row n of
                // the other.
                if (gi_Mode == 1 && gi_HrFlag == 1)
                {
                    // Position of the current RB row. It is passed as the start of
                    // calc_EachNozzleCapa, so each row begins its own scan.
                    int wi = 0;
                    System.Data.DataView wdtv_Rb = CM.MakeDtView_RbConnect(gi_OutdrIdx.ToString());
                    System.Data.DataView wd_vwIndoor = new System.Data.DataView(gdt_Indoor);
                    wd_vwIndoor.RowFilter = "Outdr_Index = " + gi_OutdrIdx.ToString();
                    wd_vwIndoor.Sort = "CnectOrder ASC";
                    int wi_Shut_Off_Valve = Utils.GetRbUnitShutOffValveFlag(gi_Shut_Off_Valve_Kind);
                    foreach (System.Data.DataRowView drv_itm in wdtv_Rb)
                    {
                        bool wb_IsMergeRbUnit = false;
                        // For multi-port rows, the port limits decide whether ports can merge.
                        // That result sends RBInfo 2 to the second branch below.
                        int wi_PortNos = CM.Get_RbMulti_PortNos(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drv_itm["RBInfo"].ToString()));
                        if (wi_PortNos > 1)
                        {
                            double[] wd_RBMLimit = DA.Get_RBMulti_Limit(Utils._Series, ws_DSel, wi_PortNos, wi_Shut_Off_Valve);
                            wb_IsMergeRbUnit = CM.IsSupportedPortMerge(wd_RBMLimit);
                        }
                        // "2":直結、RbPortNos==1 or 容量オーバー
                        if (drv_itm["RBInfo"].ToString() == "0" || drv_itm["RBInfo"].ToString() == "2" && !wb_IsMergeRbUnit)
                        {
                            // && binds tighter than ||, so this branch takes RBInfo "0", and
                            // RBInfo "2" only without merge support. RBInfo "0" is treated as one
                            // port. The total and every port value pass through
                            // uc.formatstdDegitDouble before they are compared, and the limits
                            // below pass through it too.
                            double wd_TtlCapa = 0;
                            List<double> wlst_Indrs;
                            System.Data.DataTable wdt_Rb4Indoors = new DataTable();
                            int wi_Ports = CM.Get_RbMulti_PortNos(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drv_itm["RBInfo"].ToString()));
                            if (drv_itm["RBInfo"].ToString() == "0")
                            {
                                wi_Ports = 1;
                            }
                            bool[] wb_Bigs;
                            double[] wd_EachCapa = calc_EachNozzleCapa(wi_Ports, wi, 0, wdtv_Rb, wd_vwIndoor, out wd_TtlCapa, out wlst_Indrs, out wdt_Rb4Indoors,out wb_Bigs);
                            int wi_Indrs = wlst_Indrs.Count;
                            wd_TtlCapa = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, wd_TtlCapa);
                            for (int i = 0; i < wi_Ports; i++)
                            {
                                wd_EachCapa[i] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, wd_EachCapa[i]);
                            }
                            // Only groups with more than one indoor unit are checked, and a total
                            // above limit [0] sets -1. For RBInfo "2" three more checks follow,
                            // each only while no earlier one failed: allocating the units to the
                            // multi unit (-2), any single unit above limit [1] (-3), then any port
                            // above limit [1] (1). Example: with limits 28 and 14, units of 8 and
                            // 16 total 24 and pass the first check, but 16 > 14 gives -3.
                            if (wi_Indrs > 1)
                            {
                                double[] wd_MaxCapa = ClsSTC_GLB.STC_GLB.mgo_Dba.get_RbMaxCapa(Utils._Series, ws_DSel, wi_Ports, wi_Shut_Off_Valve);
                                wd_MaxCapa[0] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, wd_MaxCapa[0]);
                                wd_MaxCapa[1] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, wd_MaxCapa[1]);
                                if (wd_TtlCapa > wd_MaxCapa[0])
                                {
                                    gi_RbCapaCheck = -1;
                                }
                                if (gi_RbCapaCheck >= 0 && drv_itm["RBInfo"].ToString() == "2")
                                {
                                    // The count from the call with 1 is set to zero when the call
                                    // with 0 finds none. A non-zero count leads to the future-unit
                                    // allocation with at most three supplies; otherwise the units
                                    // are allocated by their list of values.
                                    int wi_Rb1_Indrs = CM.Count_MultiRb_RealIndoorNos(gi_HrFlag, 1, wdt_Rb4Indoors);
                                    if (CM.Count_MultiRb_RealIndoorNos(gi_HrFlag, 0, wdt_Rb4Indoors) == 0)
                                    {
                                        wi_Rb1_Indrs = 0;
                                    }
                                    if (gi_RbCapaCheck >= 0)
                                    {
                                        bool wb_RbAssign = false;
                                        if (wi_Rb1_Indrs > 0)
                                        {
                                            DrawPiping MCi = new DrawPiping();
                                            int ci_MaxSupply = 3;
                                            System.Data.DataTable wdt_tmpSpy = MCi.Make_SupplyRealIndoor(ref wdt_Rb4Indoors, ci_MaxSupply);
                                            wb_RbAssign = CM.Can_Allocate_FutureUnit2MultiRb(Utils._Series, ws_DSel, wdt_tmpSpy, wdt_Rb4Indoors, ci_MaxSupply, wi_Shut_Off_Valve);
                                        }
                                        else
                                        {
                                            wb_RbAssign = CM.Can_Allocate_Indoors2MultiRb(Utils._Series, ws_DSel, wlst_Indrs, wdt_Rb4Indoors, wi_Shut_Off_Valve);
                                        }
                                        if (!wb_RbAssign)
                                        {
                                            gi_RbCapaCheck = -2;
                                        }
                                    }
                                    if (gi_RbCapaCheck >= 0)
                                    {
                                        for (int ci = 0; ci < wlst_Indrs.Count; ci++)
                                        {
                                            if (wlst_Indrs[ci] > wd_MaxCapa[1])
                                            {
                                                gi_RbCapaCheck = -3;
                                                break;
                                            }
                                        }
                                    }
                                    if (gi_RbCapaCheck >= 0)
                                    {
                                        for (int ci = 0; ci < wi_Ports; ci++)
                                        {
                                            if (wd_EachCapa[ci] > wd_MaxCapa[1])
                                            {
                                                gi_RbCapaCheck = 1;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // "2":RbPortNos == 2 and  容量オーバーの場合
                        else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drv_itm["RBInfo"].ToString()) == 3 || ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drv_itm["RBInfo"].ToString()) == 4 || 
                                (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drv_itm["RBInfo"].ToString()) == 2 & wb_IsMergeRbUnit))
                        {
                            // Taken for RBInfo 3 and 4, and for 2 when its ports can merge. The
                            // limits give the total limit [0], the per-port limit [1], and limit
                            // [2], which is the threshold that marks a port big. Ports marked big
                            // skip the per-port test. Example: with limits 28, 14 and 11 and port
                            // values 10 and 16, where port 2's value comes from a starting RBInfo
                            // 3 unit of 12, that port is marked big. The total of 26 stays under
                            // 28, so the result stays 0.
                            double wd_TtlCapa = 0;
                            List<double> wlst_Indrs;
                            System.Data.DataTable wdt_Rb4Indoors = new DataTable();
                            int wi_Ports = CM.Get_RbMulti_PortNos(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drv_itm["RBInfo"].ToString()));
                            double[] wd_RBMLimit = DA.Get_RBMulti_Limit(Utils._Series, ws_DSel, wi_Ports, wi_Shut_Off_Valve);
                            bool[] wb_Bigs;
                            double[] wd_EachCapa = calc_EachNozzleCapa(wi_Ports, wi, wd_RBMLimit[2], wdtv_Rb, wd_vwIndoor, out wd_TtlCapa, out wlst_Indrs, out wdt_Rb4Indoors, out wb_Bigs);
                            int wi_Indrs = wlst_Indrs.Count;
                            if (wd_TtlCapa > wd_RBMLimit[0])
                            {
                                gi_RbCapaCheck = -1;
                            }
                            if (gi_RbCapaCheck >= 0)
                            {
                                for (int k = 0; k < wi_Ports; k++)
                                {
                                    if (!wb_Bigs[k] && wd_EachCapa[k] > wd_RBMLimit[1])
                                    {
                                        gi_RbCapaCheck = 1;
                                    }
                                }
                            }
                        }
                        // Moves forward with every RB row, which keeps it in step with the indoor
                        // view.
                        wi++;
                    }
                }
                // The height difference is checked against the limit for the selected type. On
                // failure the method returns false with focus on the height box.
                if (Check_HiLow_DiffHigh(ws_DSel) == false)
                {
                    this.label19.Text = "";
                    this.NumericTextBox(4).Focus();
                    evviren_ListView1.DropAvailable = true;
                    Cursor.Current = Utils.WaitCursol(false);
                    gb_Calculating = false;
                    return false;
                }
            }

            // The slim group's visibility depends on which indoor units are now connected, so it
            // is worked out last.
            GroupBox6_Visible();
            evviren_ListView1.DropAvailable = true;
            Cursor.Current = Utils.WaitCursol(false);
            gb_Calculating = false;
            return true;

        }

        /// <summary>
        /// Mikikomi recovery unitにおける各ポートの容量、他、
        /// 只、RBInfo1.2.3.4
        /// ただし、load calculationではないので、
        ///         ポートに割り当てた室内機がFrom_Toの範囲を超えた場合への対応できていない。。
        /// </summary>
        /// <param name="pi_PortNos">ポートの数</param>
        /// <param name="pi_Idx">スタート位置</param>
        /// <param name="pd_Port2_Capa">Port2 の制限容量（下方分岐器容量）</param>
        /// <param name="pdtViewRb">ポートへの接続順を記述</param>
        /// <param name="pv_dtViwConnect">接続される室内機を保持</param>
        /// <param name="pd_TtlCapa">全容量を返す</param>
        /// <param name="pd_IndrCapa">各室内機の容量をリストで返す</param>
        /// <returns></returns>
        private double[] calc_EachNozzleCapa(int pi_PortNos, int pi_Idx, double pd_Port2_Capa, System.Data.DataView pdtViewRb, System.Data.DataView pv_dtViwConnect, out double pd_TtlCapa, out List<double> pd_IndrCapa, out System.Data.DataTable pdt_Indoors, out bool[] pb_Bigs)
        {
            // Scans the RB view from pi_Idx. The first row with RBInfo 0, 2, 3 or 4 starts a
            // group, later rows with RBInfo -1 join it, and the next start row ends the scan;
            // earlier rows and rows with other values are ignored. Each member adds its model
            // value to its port (NozzleNo minus one, skipped when out of range), to the total, to
            // the list and to the table. Example: RBInfo 2, -1, -1, 0, nozzles 1, 2, 2, 1, values
            // 2.2, 2.8, 3.6, 4.5 and two ports give ports 2.2 and 6.4, a total of 8.6 and three
            // list entries.
            pdt_Indoors = CM.Make_SupplyRb4Indoors();
            pd_IndrCapa = new List<double>();
            pd_IndrCapa.Clear();
            bool wb_Start = false;
            pd_TtlCapa = 0;
            double[] wd_EachCapa = new double[pi_PortNos];
            pb_Bigs = new bool[pi_PortNos]; // Port2:Rb2_2.4 Port4:　ポート単体での Pd_Port2_Capa超え
            int wi_Nzle = 0;
            for (int loph = pi_Idx; loph < pdtViewRb.Count; loph++)
            {
                // 別OutdoorのIndoorは関係無いのでNGO
                int wi_RBInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(-2, pdtViewRb[loph]["RBInfo"].ToString());
                if (wi_RBInfo == 0 || (wi_RBInfo >= 2 && wi_RBInfo <= 4))
                {
                    if (wb_Start)
                    {
                        break;
                    }
                    wb_Start = true;
                    
                    wi_Nzle = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtViewRb[loph]["NozzleNo"].ToString()) - 1;
                    // pv_dtViwConnect is read at the same position as the RB view, so both views
                    // must be in the same connection order.
                    double wd_ModelCapa = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorModelCD(pv_dtViwConnect[loph]["INDR_Model"].ToString());
                    if (wi_Nzle >= 0 && wi_Nzle < pi_PortNos)
                    {
                        wd_EachCapa[wi_Nzle] += wd_ModelCapa;
                        // A starting unit is marked big when its value exceeds pd_Port2_Capa, but
                        // only for RBInfo 3 or 4, or for 2 with a positive threshold. Joining
                        // units are tested further down, and only when there are four or more
                        // ports.
                        if (wi_RBInfo == 3 || wi_RBInfo == 4 || (wi_RBInfo == 2 && pd_Port2_Capa > 0))
                        {
                            if (wd_ModelCapa > pd_Port2_Capa)
                            {
                                pb_Bigs[wi_Nzle] = true;
                            }
                        }
                    }

                    pd_TtlCapa += wd_ModelCapa;
                    pd_IndrCapa.Add(wd_ModelCapa);
                    // Supply starts at 0 for every unit. The caller passes this table on to its
                    // allocation checks.
                    DataRow ndr = pdt_Indoors.NewRow();
                    ndr["INDR_Index"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0,pv_dtViwConnect[loph]["INDR_Index"].ToString());
                    ndr["INDR_ModelCD"] = wd_ModelCapa;
                    ndr["CHFlag"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pv_dtViwConnect[loph]["CHFlag"].ToString());
                    ndr["FutureFlag"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pv_dtViwConnect[loph]["FutureFlag"].ToString());
                    ndr["Supply"] = 0;
                    pdt_Indoors.Rows.Add(ndr);
                }
                else if (wi_RBInfo == -1 & wb_Start)
                {
                    wi_Nzle = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtViewRb[loph]["NozzleNo"].ToString()) - 1;
                    double wd_ModelCapa = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorModelCD(pv_dtViwConnect[loph]["INDR_Model"].ToString());
                    if (wi_Nzle >= 0 && wi_Nzle < pi_PortNos)
                    {
                        wd_EachCapa[wi_Nzle] += wd_ModelCapa;
                        if (pi_PortNos >= 4)
                        {
                            if (pd_Port2_Capa > 0)
                            {
                                if (wd_ModelCapa > pd_Port2_Capa)
                                {
                                    pb_Bigs[wi_Nzle] = true;
                                }
                            }
                        }
                    }
                    pd_TtlCapa += wd_ModelCapa;
                    pd_IndrCapa.Add(wd_ModelCapa);
                    DataRow ndr = pdt_Indoors.NewRow();
                    ndr["INDR_Index"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0,pv_dtViwConnect[loph]["INDR_Index"].ToString());
                    ndr["INDR_ModelCD"] = wd_ModelCapa;
                    ndr["CHFlag"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pv_dtViwConnect[loph]["CHFlag"].ToString());
                    ndr["FutureFlag"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pv_dtViwConnect[loph]["FutureFlag"].ToString());
                    ndr["Supply"] = 0;
                    pdt_Indoors.Rows.Add(ndr);
                }
            }
            return wd_EachCapa;
        }

        private int Get_RbIndoorNos(int pi_Idx,System.Data.DataView pdtViewRb)
        {
            // Counts the units in the group that starts at pi_Idx, grouped as in
            // calc_EachNozzleCapa except that only RBInfo 0 and 2 start a group. Example: RBInfo
            // 0, -1, -1, 2 scanned from 0 counts 3.
            bool wb_Start = false;
            int wi_Indrs = 0;
            for (int loph = pi_Idx; loph < pdtViewRb.Count; loph++)
            {
                int wi_RBInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(-2, pdtViewRb[loph]["RBInfo"].ToString());
                if (wi_RBInfo == 0 || wi_RBInfo == 2)
                {
                    if (wb_Start)
                    {
                        break;
                    }
                    wb_Start = true;
                    wi_Indrs++;
                }
                else if (wi_RBInfo == -1 & wb_Start)
                {
                    wi_Indrs++;
                }
            }
            return wi_Indrs;
        }

        /// <summary>
        /// Searches all child controls by name and takes the first match. The format puts a "1"
        /// before the index, so index 5 finds label15. Controls.Find returns an empty array when
        /// nothing matches, and [0] then throws.
        /// </summary>
        private Label LalObj(int index)
        {
            return (Label)this.Controls.Find(string.Format("label1{0}", index), true)[0];
        }

        /// <summary>
        /// Finds unitLabel1 to unitLabel7 by name; an index with no such control throws
        /// IndexOutOfRangeException.
        /// </summary>
        private UnitLabel UnitLabel(int index)
        {
            return (UnitLabel)this.Controls.Find(string.Format("unitLabel{0}", index), true)[0];
        }

        /// <summary>
        /// Every numeric box lookup, nmTextBox1 to nmTextBox5, goes through here by name. An index
        /// with no such control throws IndexOutOfRangeException.
        /// </summary>
        private NmTextBox NumericTextBox(int index)
        {
            return (NmTextBox)this.Controls.Find(string.Format("nmTextBox{0}", index), true)[0];
        }

        /// <summary>
        /// Index 1, 2 or 3 gives the high, same-level or low position radio, and 4 or 5 gives the
        /// full or partial load radio.
        /// </summary>
        private RadioButton RadioButton(int index)
        {
            return (RadioButton)this.Controls.Find(string.Format("radioButton{0}", index), true)[0];
        }

        
        /// <summary>
        /// Runs after a numeric box finishes its input check, with any message left in
        /// Utils._errorMessage. If there is no message and the value changed, it checks the
        /// vertical interval, then the temperature-dependent height limit.
        /// Check_HiLowLimit_Temp(false) skips the plain maximum check and returns below -10 when
        /// nothing is wrong. Only after both checks pass are the values saved and recalculated.
        /// </summary>
        private void txt_AfterInput(object sender, EventArgs e)
        {
            disp_Owner_errMsg(Utils._errorMessage);
            ClsSTC_GLB.STC_GLB.StsStrp_NG(this.stsStrip, Utils._errorMessage);
            if (Utils._errorMessage == "")
            {
                ClsSTC_GLB.STC_GLB.initStsStrp(this.stsStrip);
                if (((NmTextBox)sender).isModified == true)
                {

                    // actual pipe length の len_v interval チェック

                    string ws_Msg = gCF_Outdoor_New.Check_ActualPipe_VerticalInterval();
                    if (ws_Msg == "")
                    {
                        if (Check_HiLowLimit_Temp(false) < -10)
                        {
                            ClsSTC_GLB.STC_GLB.initStsStrp(this.stsStrip);
                            SetOurdoorInfo();
                            IsNecessary_PressSensorKit();
                            OutdoorSystemizedCalc(0, false);
                            double wd_realActPLength = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["realActPLength"].ToString());
                            // The slim recalculation follows only when the stored real pipe
                            // length, shown in display units, matches the text in the pipe length
                            // box.
                            if (uc.CnvertActLemgth(wd_realActPLength, false) == nmTextBox3.Text)
                            {
                                if (Need_CalcSlimPipe())
                                {
                                    Calc_SlimPipe();
                                }
                            }
                        }
                        else
                        {
                            NumericTextBox(4).Focus();
                        }

                    }
                    else
                    {
                        ClsSTC_GLB.STC_GLB.StsStrp_NG(this.stsStrip, ws_Msg);
                        NumericTextBox(4).set_errorProvider = ws_Msg;
                        NumericTextBox(4).Focus();
                    }
                    // Sent even when empty, which clears the owner's message.
                    disp_Owner_errMsg(ws_Msg);
                }
            }
        }
         
        /// <summary>
        /// Resets all flags and globals, then sets captions, unit labels and number formats before
        /// filling the type combo, whose change handler reformats boxes 3 and 4 and shows or hides
        /// groups. Add mode creates a fresh row and an outdoor node. Update mode loads the stored
        /// row from g_SysList[0], adds the indoor nodes in order, restores or recalculates the pipe
        /// state, and replaces a discontinued type or model. g_initFlg is cleared only at the very
        /// end.
        /// </summary>
        private void Outdoor_New_Form_Load(object sender, EventArgs e)
        {
            Cursor.Current = Utils.WaitCursol(true);
            DataAccessIF_Class DBif = new DataAccessIF_Class();
            gb_ForcedSet = false;
            gb_Calculating = false;
            // ActPLength as stored, read before any recalculation. Init_OutdoorSystemizedCalc
            // compares it later to report a changed length.
            double wd_prev_realActPLength = 0;
            Utils._errorIndex = 0;
            Utils._errorMessage = "";
            g_initFlg = true;
            gb_adddelete = false;
            gb_TypeChange = false;
            gi_RbCapaCheck = 0;
            init_Controles();
            disp_Controls_Caption();
            this.UnitLabel();
            this.NumericTextBoxFormat();
            Control_DisplayItem();
            DispControl_PermissionRate();
            // Working-copy units not tied to any outdoor lose their partial flag before the list
            // shows them.
            Reset_NotConnectedIndoor_PartialFlag();
            string[] wstrs_Para = new string[] { Utils._Series };
            // Filling combType raises combType_SelectedIndexChanged. With g_initFlg true, the
            // handler sets flags and formats but does not recalculate.
            DBif.Make_CombBox_DidtZone(combType, 4, wstrs_Para);
            gCF_Outdoor_New.change_outrType();
            evviren_ListView1.ExceptIndoor = this.g_ExceptIndoor;
            evviren_ListView1.DataSourse = gdt_IndoorCopy;
            if (gi_Mode == 0)
            {
                disp_NewOutdoor(gi_Mode);
                SetOurdoorInfo();
                this.AddOutdoorNode();
            }
            else
            {
                // g_SysList[0] is the outdoor; the remaining entries are indoor keys, added in
                // order.
                for (int i = 0; i < g_SysList.Count; i++)
                {
                    if (i == 0)
                    {
                        SetOutdoorInfo2_dtRowOutdoor(g_SysList[0]);
                        wd_prev_realActPLength = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActPLength"].ToString());
                        disp_NewOutdoor(gi_Mode);
                        this.AddOutdoorNode();
                        button3.Visible = false;
                        // button3 is shown only when the stored outdoor is reported as
                        // discontinued (-1).
                        if (CM.Is_Outdoor_Sales_discontinuance(Utils._Series,g_SysList[0]) == -1)
                        {
                            button3.Visible = true;
                        }
                    }
                    else
                    {
                        this.addIndoorNode(g_SysList[i]);
                    }
                }
                this.evviren_TreeView1.NodeExpand = 0;
                // When units are excluded, the whole system is recalculated as an add.
                if (this.g_ExceptIndoor != 0)
                {
                    evviren_TreeView1.OutdoorSelect = 0;
                    OutdoorSystemizedCalc(1, false);
                }
                else
                {
                    NmTextBox3_Enable();
                    double wd_realActPLength = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["realActPLength"].ToString());
                    // The stored real pipe length is restored only if it is zero or lies within
                    // box 3's limits after conversion with uc.CnvertStdLemgth. Otherwise label8 is
                    // hidden and nothing is recalculated here. Example: with limits of 3 and 100,
                    // a real length of 120 fails, while 45 passes and is written into box 3.
                    bool wb_Flg = false;
                    if (wd_realActPLength == 0)
                    {
                        wb_Flg = true;
                    }
                    else if (wd_realActPLength <= uc.CnvertStdLemgth(nmTextBox3.MaxValue.ToString()))
                    {
                        if (wd_realActPLength >= uc.CnvertStdLemgth(nmTextBox3.MinValue.ToString()))
                        {
                            wb_Flg = true;
                        }
                    }

                    if (wb_Flg)
                    {
                        string ws_NmTextBox3 = nmTextBox3.Text;
                        if (wd_realActPLength != 0)
                        {
                            this.nmTextBox3.Text = uc.CnvertActLemgth(wd_realActPLength, false);
                        }
                        evviren_TreeView1.OutdoorSelect = 0;
                        // Kept because SetOurdoorInfo writes 0 to Outdr_Model when the manual box
                        // is unchecked; the branch for an already-applied slim result puts the
                        // stored model back.
                        int wi_prev_Outdr_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Model"].ToString());
                        SetOurdoorInfo();
                        if (Need_CalcSlimPipe())
                        {
                            // A changed pipe length makes an applied slim result invalid, so
                            // SlmAppFlg is cleared and the slim calculation runs again.
                            if (ws_NmTextBox3 != nmTextBox3.Text)
                            {
                                Utils._dtRowOutdoor["SlmAppFlg"] = 0;
                            }
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["SlmAppFlg"].ToString()) != 1)
                            {
                                Init_OutdoorSystemizedCalc(wd_realActPLength, wd_prev_realActPLength);
                                Calc_SlimPipe();
                            }
                            else
                            {
                                Utils._dtRowOutdoor["Outdr_Model"] = wi_prev_Outdr_Model;
                                Set_IndoorInfo();
                            }
                        }
                        else
                        {
                            // OutdoorSystemizedCalc clears SlmPPFlg through
                            // Reset_SlimFlag_CheckBox, so the stored flag is kept here and
                            // restored afterwards.
                            int wi_prev_SlmFlg = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["SlmPPFlg"].ToString());

                            Init_OutdoorSystemizedCalc(wd_realActPLength, wd_prev_realActPLength);
                            Set_SlimFlag(wi_prev_SlmFlg);
                        }
                        // The vertical interval is checked once the pipe state is settled. On
                        // error, focus goes to the height box and g_initFlg is released early.
                        string ws_ErrMsg = gCF_Outdoor_New.Check_ActualPipe_VerticalInterval();
                        if (ws_ErrMsg != "")
                        {
                            disp_Owner_errMsg(ws_ErrMsg);
                            ClsSTC_GLB.STC_GLB.StsStrp_NG(this.stsStrip, ws_ErrMsg);
                            NumericTextBox(4).set_errorProvider = ws_ErrMsg;
                            NumericTextBox(4).Focus();
                            g_initFlg = false;
                            Cursor.Current = Utils.WaitCursol(false);
                        }
                        else
                        {
                            disp_Owner_errMsg("");
                        }
                    }
                    else
                    {
                        label8.Visible = false;
                    }
                }

                #region " Outdoor discon 関連"
                // 販売停止  1.Outdr_Typeを別の物へ変換
                int wi_Alt_Outdr_Type = CM.get_Alt_OutDR_Type_M_OutdrType(Utils._dtRowOutdoor["Outdr_Type"].ToString());
                // A non-zero alternative type means the stored type is discontinued. Unchecking
                // the manual box runs its handler, which saves and recalculates; if the box was
                // already unchecked, the recalculation is called directly. Either way it runs once
                // before the dialog, and the row then gets MA_Flag 0 and the alternative type.
                if (wi_Alt_Outdr_Type != 0) // 販売停止
                {
                    combType.SelectedValue = wi_Alt_Outdr_Type;

                    if (checkBox1.Checked)
                    {
                        checkBox1.Checked = false;
                    }
                    else
                    {
                        OutdoorSystemizedCalc(0, false);
                    }
                    // メッセージ表示
                    Utils.ShowOKDialog(MessageType.OntdrDiscon);
                    Utils._dtRowOutdoor["MA_Flag"] = 0;
                    Utils._dtRowOutdoor["Outdr_Type"] = wi_Alt_Outdr_Type;
                }
                // 2.MAをはずす
                else if (CM.Is_M_OutdoorModel_Sales_discon(Utils._dtRowOutdoor["Outdr_Model"].ToString()) < 0)
                {
                    // A discontinued model keeps its type but loses its manual model selection in
                    // the same way.
                    if (checkBox1.Checked)
                    {
                        checkBox1.Checked = false;
                    }
                    else
                    {
                        OutdoorSystemizedCalc(0, false);
                    }
                    // メッセージ表示
                    Utils.ShowOKDialog(MessageType.OntdrDiscon);
                    Utils._dtRowOutdoor["MA_Flag"] = 0;
                }

                #endregion
            }
            // The type after any discontinuation swap becomes the reference for later same-group
            // and vacant-port comparisons.
            gs_RmOutdr_Type = Utils._dtRowOutdoor["Outdr_Type"].ToString();
            // Snapshots are taken last, once gdt_Indoor holds the loaded connections.
            Get_ConnectInfFromMamory();
            Cursor.Current = Utils.WaitCursol(false);
            g_initFlg = false;
        }

        /// <summary>
        ///  Load時にOutdoorSystemizedCalc(0,ture)では不十分のため
        ///  追加の特別な処理
        /// </summary>
        /// <param name="pd_realActPLength"></param>
        /// <param name="pd_PrvActPLength"></param>
        private void Init_OutdoorSystemizedCalc(double pd_realActPLength, double pd_PrvActPLength)
        {
            // Used at load instead of a plain recalculation. After a successful run, a positive
            // real length that differs from the stored ActPLength is reported in the status strip
            // with language entry 484.
            if (OutdoorSystemizedCalc(0, false))
            {
                if (pd_realActPLength > 0)
                {
                    if (pd_realActPLength != pd_PrvActPLength)
                    {
                        string ws_msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(484);
                        ClsSTC_GLB.STC_GLB.StsStrp_OK(this.stsStrip, ws_msg);
                    }
                }
            }
        }

        /// <summary>
        /// Refills gdt_Indoor from the tree order without any calculation. Load uses it when an
        /// applied slim result must be kept.
        /// </summary>
        private void Set_IndoorInfo()
        {
            List<string> treelist = evviren_TreeView1.selectedNodes;
            Outdoor_Capa_Class MC = new Outdoor_Capa_Class();
            MC.Set_Indoor2gdt_Indoor(treelist, gdt_Indoor, gdt_IndoorCopy);
        }

        /// <summary>
        /// 選択されたOutdoorをreal指定
        /// </summary>
        /// <param name="ps_OtdrIdx"></param>
        private void SetOutdoorInfo2_dtRowOutdoor(string ps_OtdrIdx)
        {
            // int.Parse throws on a non-numeric key. The found row's values are copied into the
            // working row, so edits do not reach Utils._dstOutdoor until button2 writes them back.
            // If no row is found, the working row is left as it was.
            int i = int.Parse(ps_OtdrIdx);
            DataRow dr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] {i,Utils._Series});
            if (dr != null)
            {
                Utils._dtRowOutdoor.ItemArray = dr.ItemArray;
            }
        }

        /// <summary>
        /// Takes the capacities and the model name that the calculation wrote into the working row,
        /// and the PS text from the spec of the current model. A model with no spec rows leaves the
        /// PS label empty.
        /// </summary>
        private void DispActualOutdoorData()
        {
            this.lbl_ACapa_C.Text = Utils._dtRowOutdoor["xActCapa_C"].ToString();
            this.lbl_ACapa_H.Text = Utils._dtRowOutdoor["xActCapa_H"].ToString();
            this.lbl_Model.Text = Utils._dtRowOutdoor["xModelName"].ToString();
            int i = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Model"].ToString());
            System.Data.DataTable wdt_PS = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(i);
            if (wdt_PS.Rows.Count > 0)
            {
                this.lbl_PS.Text = wdt_PS.Rows[0]["PS"].ToString();
            }
            else
            {
                this.lbl_PS.Text = "";
            }
        }

        /// <summary>
        /// Fills the controls for a new or a stored unit. Add mode numbers the unit one past the
        /// highest index and names it with the preference prefix: a highest index of 3 and a prefix
        /// "OU" give index 4 and name "OU4". Update mode restores the name, comment, slim and
        /// partial settings. A row without Outdr_Index gets defaults; otherwise type, model,
        /// percentage, position, temperatures, lengths and permission rate come from the row.
        /// </summary>
        private void disp_NewOutdoor(int pi_Mode)
        {

            if (pi_Mode == 0)
            {
                gi_OutdrIdx = Utils.get_MaxOutdrIndex() + 1;
                this.txt_Name.Text = Utils._dtPrefernce.Rows[0]["OutdoorName"].ToString() + gi_OutdrIdx.ToString();
                this.txt_Address.Text = "";
                Utils._dtRowOutdoor["PrtectFlag"] = "0";
                Utils._dtRowOutdoor["Outdr_Status"] = 2;
                Utils._dtRowOutdoor["realActPLength"] = 0;
                Utils._dtRowOutdoor["SlmSuccess"] = 0;
                Utils._dtRowOutdoor["Parcial_C"] = 0;
                Utils._dtRowOutdoor["Parcial_H"] = 0;
                Utils._dtRowOutdoor["DispOrder"] = gi_OutdrIdx;
                this.radioButton4.Checked = true;
            }
            else
            {
                gi_OutdrIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Index"].ToString());
                gi_Shut_Off_Valve_Kind_prev = Utils.GetInt(Utils._dtRowOutdoor, "Shut_Off_Valve_Kind",0);
                this.txt_Name.Text = Utils._dtRowOutdoor["Outdr_UName"].ToString();
                this.txt_Address.Text = Utils._dtRowOutdoor["Outdr_Comment"].ToString();
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["SlmPPFlg"].ToString()) == 1)
                {
                    checkBox2.Checked = true;
                }
                else
                {
                    checkBox2.Checked = false;
                }
                // A non-zero partial flag shows the unit's own percentages. Otherwise the
                // preference defaults are shown and full load is selected.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["PercialFlg"].ToString()) != 0)
                {
                    this.lbl_prtlC.Text = Utils._dtRowOutdoor["Parcial_C"].ToString() + Utils.Get_stringUnit(15, 0, 0);
                    this.lbl_prtlH.Text = Utils._dtRowOutdoor["Parcial_H"].ToString() + Utils.Get_stringUnit(15, 0, 0);
                    this.radioButton5.Checked = true;
                }
                else
                {
                    this.lbl_prtlC.Text = Utils._dtPrefernce.Rows[0]["Parcial_C"].ToString() + Utils.Get_stringUnit(15, 0, 0);
                    this.lbl_prtlH.Text = Utils._dtPrefernce.Rows[0]["Parcial_H"].ToString() + Utils.Get_stringUnit(15, 0, 0);
                    this.radioButton4.Checked = true;
                }
            }



            // DBNull here means the working row has never been given an index.
            if (Utils._dtRowOutdoor["Outdr_Index"] == DBNull.Value)
            {
                this.checkBox1.Checked = false;
                // Temperature "1" selects the _CF/_HF default columns; any other value selects the
                // _C/_H ones.
                if (Utils._dtPrefernce.Rows[0]["Temperature"].ToString() == "1")
                {
                    this.nmTextBox1.Text = Utils._dtUserDefault.Rows[0]["Outdr_Temp_CF"].ToString();
                    this.nmTextBox2.Text = Utils._dtUserDefault.Rows[0]["Outdr_Temp_HF"].ToString();
                }
                else
                {
                    this.nmTextBox1.Text = Utils._dtUserDefault.Rows[0]["Outdr_Temp_C"].ToString();
                    this.nmTextBox2.Text = Utils._dtUserDefault.Rows[0]["Outdr_Temp_H"].ToString();
                }
                gCF_Outdoor_New.set_default_percent();
                this.lbl_PS.Text = "---";
                this.lbl_Model.Text = "---";
            }
            else
            {
                int wi_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Model"].ToString());
                // MA_Flag "1" marks a manual model. Checking checkBox1 builds combModel, so the
                // model value can then be selected.
                if (Utils._dtRowOutdoor["MA_Flag"].ToString() == "1")
                {
                    this.checkBox1.Checked = true;
                    int wi_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Type"].ToString());
                    if (wi_Type != 0)
                    {
                        this.combType.SelectedValue = wi_Type;
                    }
                    this.combModel.SelectedValue = wi_Model;
                }
                else
                {
                    this.checkBox1.Checked = false;
                    lbl_Model.Visible = true;
                    int wi_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Type"].ToString());
                    if (wi_Type != 0)
                    {
                        this.combType.SelectedValue = wi_Type;
                    }
                }
                // comboPct
                int wi_Connect = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Connect"].ToString());
                // Values under 50 are not offered in the combo, so they fall back to 100. For
                // example, 30 becomes 100 while 70 stays 70.
                if (wi_Connect < 50)
                {
                    wi_Connect = 100;
                }
                this.combPct.SelectedValue = wi_Connect;
                // 上下左右
                int wi_Position = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Position"].ToString());
                // Position 0, 1 or 2 checks radioButton1, 2 or 3, which matches what
                // SetOurdoorInfo writes. Any other value is taken as 0.
                if (wi_Position < 0 || wi_Position > 2)
                {
                    wi_Position = 0;
                }
                RadioButton(wi_Position + 1).Checked = true;
                this.nmTextBox1.Text = Utils._dtRowOutdoor["xTemp_C"].ToString();
                this.nmTextBox2.Text = Utils._dtRowOutdoor["xTemp_H"].ToString();
                // Length "1" shows the stored foot strings as they are. Otherwise the metric
                // values are rounded and converted for display.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1)
                {
                    this.nmTextBox3.Text = Utils._dtRowOutdoor["ActPLength_ft"].ToString();
                    this.nmTextBox4.Text = Utils._dtRowOutdoor["HeightDiff_ft"].ToString();
                }
                else
                {
                    this.nmTextBox3.Text = uc.CnvertActLemgth(uc.round_Baselength(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActPLength"].ToString())),false);
                    this.nmTextBox4.Text = uc.CnvertActLemgth(uc.round_Baselength(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["HeightDiff"].ToString())),false);
                }
                // PressSensorKitを必要とする室内機の存在を調べてSlimFlgをOFF
                if (pi_Mode == 0)
                {
                    IsNecessary_PressSensorKit();
                }
                if (wi_Model == 0 || pi_Mode == 0)
                {
                    this.lbl_PS.Text = "---";
                    this.lbl_ACapa_C.Text = "---";
                    this.lbl_ACapa_H.Text = "---";
                }
                else
                {
                    System.Data.DataTable wdt_PS = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(wi_Model);
                    if (wdt_PS.Rows.Count > 0)
                    {
                        this.lbl_PS.Text = wdt_PS.Rows[0]["PS"].ToString();
                        // Brand "0" uses the OutDR_Name_F column; any other value uses the _G
                        // column.
                        if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == 0.ToString())
                        {
                            this.lbl_Model.Text = wdt_PS.Rows[0]["OutDR_Name_F"].ToString();
                        }
                        else
                        {
                            this.lbl_Model.Text = wdt_PS.Rows[0]["OutDR_Name_G"].ToString();
                        }
                    }
                    else
                    {
                        this.lbl_PS.Text = "---";
                        this.lbl_ACapa_C.Text = "---";
                        this.lbl_ACapa_H.Text = "---";
                    }
                }
                // These overwrite the "---" set above, so the capacity labels always end up
                // showing the row's stored values.
                this.lbl_ACapa_C.Text = Utils._dtRowOutdoor["xActCapa_C"].ToString();
                this.lbl_ACapa_H.Text = Utils._dtRowOutdoor["xActCapa_H"].ToString();
                // A rate of 0 means no permission rate: the box is cleared and both checkboxes are
                // unchecked.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["PermissionRate"].ToString()) == 0)
                {
                    nmTextBox5.Text = "";
                    checkBox3.Checked = false;
                    checkBox4.Checked = false;
                }
                else
                {
                    nmTextBox5.Text = uc.Cnvrt_Permission2Disp(Utils._dtRowOutdoor["PermissionRate"].ToString());
                    checkBox3.Checked = true;
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["PermissionKind"].ToString()) == 1)
                    {
                        checkBox4.Checked = true;
                    }
                    else
                    {
                        checkBox4.Checked = false;
                    }
                }
            }
            // Keeps the rate box and the kind checkbox visible only when checkBox3 is checked.
            CheckBox3_CheckedChanged(checkBox3, null);
        }

        /// <summary>
        /// Copies the form into Utils._dtRowOutdoor, the row every calculation reads. combPct must
        /// have a selection, because its SelectedItem is cast without a check. combType and
        /// combModel are written only when something is selected, and with the manual box
        /// unchecked, Outdr_Model is set to 0.
        /// </summary>
        private void SetOurdoorInfo()
        {
            Utils._dtRowOutdoor["Outdr_Index"] = gi_OutdrIdx;
            Utils._dtRowOutdoor["Series"] = Utils._Series;
            Utils._dtRowOutdoor["Outdr_UName"] = this.txt_Name.Text;
            Utils._dtRowOutdoor["Outdr_Comment"] = this.txt_Address.Text;
            Utils._dtRowOutdoor["Refrigerant"] = this.lbl_Refrigerant.Text;
            string ws_Sel = "";
            // combType
            if (this.combType.SelectedIndex >= 0)
            {
                ws_Sel = ((System.Data.DataRowView)(this.combType.SelectedItem))["ValueMember"].ToString();
                Utils._dtRowOutdoor["Outdr_Type"] = ws_Sel;
            }
            // An empty status becomes 2, the value add mode gives a new unit.
            if (Utils._dtRowOutdoor["Outdr_Status"].ToString() == "")
            {
                Utils._dtRowOutdoor["Outdr_Status"] = 2;
            }
            if (this.checkBox1.Checked)
            {
                Utils._dtRowOutdoor["MA_Flag"] = 1;
                // combModel
                if (this.combModel.SelectedIndex >= 0)
                {
                    ws_Sel = ((System.Data.DataRowView)(this.combModel.SelectedItem))["ValueMember"].ToString();
                    Utils._dtRowOutdoor["Outdr_Model"] = ws_Sel;
                }
            }
            else
            {
                Utils._dtRowOutdoor["MA_Flag"] = 0;
                Utils._dtRowOutdoor["Outdr_Model"] = 0;
            }
            // combPct
            Utils._dtRowOutdoor["Connect"] = ((System.Data.DataRowView)(this.combPct.SelectedItem))["ValueMember"].ToString();

            Utils._dtRowOutdoor["xTemp_C"] = this.nmTextBox1.Text;
            Utils._dtRowOutdoor["Temp_C"] = uc.CnvertStdTemperature(nmTextBox1.Text);
            Utils._dtRowOutdoor["xTemp_H"] = this.nmTextBox2.Text;
            Utils._dtRowOutdoor["Temp_H"] = uc.CnvertStdTemperature(nmTextBox2.Text);
            // In foot mode the entered text goes into the _ft columns unchanged; otherwise the
            // metre values are converted with uc.m2ft. ActPLength and HeightDiff are always
            // written in the standard unit.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1)
            {
                Utils._dtRowOutdoor["ActPLength_ft"] = this.nmTextBox3.Text;
                Utils._dtRowOutdoor["HeightDiff_ft"] = this.nmTextBox4.Text;
            }
            else
            {
                Utils._dtRowOutdoor["ActPLength_ft"] = uc.m2ft(ClsSTC_GLB.STC_GLB.Cnvrt_Double(this.nmTextBox3.Text));
                Utils._dtRowOutdoor["HeightDiff_ft"] = uc.m2ft(ClsSTC_GLB.STC_GLB.Cnvrt_Double(this.nmTextBox4.Text));
            }
            Utils._dtRowOutdoor["ActPLength"] = uc.CnvertStdLemgth(nmTextBox3.Text);
            Utils._dtRowOutdoor["HeightDiff"] = uc.CnvertStdLemgth(nmTextBox4.Text);
            // 上下左右
            Utils._dtRowOutdoor["Position"] = 0;
            if (this.RadioButton(2).Checked)
            {
                Utils._dtRowOutdoor["Position"] = 1;
            }
            else if (this.RadioButton(3).Checked)
            {
                Utils._dtRowOutdoor["Position"] = 2;
            }
            // A new unit's calculated display fields start empty, so nothing old shows before its
            // first calculation.
            if (gi_Mode == 0)
            {
                Utils._dtRowOutdoor["xActCapa_C"] = "";
                Utils._dtRowOutdoor["xActCapa_H"] = "";
                Utils._dtRowOutdoor["xActCapa_SC"] = "";
                Utils._dtRowOutdoor["xIndrTemp_C"] = "";
                Utils._dtRowOutdoor["xIndrTemp_H"] = "";
                Utils._dtRowOutdoor["xAct_IndrTC"] = "";
                Utils._dtRowOutdoor["xAct_IndrSC"] = "";
                Utils._dtRowOutdoor["xAct_IndrHC"] = "";
                Utils._dtRowOutdoor["xModelName"] = "";
                Utils._dtRowOutdoor["ActConnect"] = 0; // 接続容量
                Utils._dtRowOutdoor["OAU_CntPct"] = ""; // OAU
            }
            // Partial flag 2 is kept as it is. Otherwise zero percentages are filled from the
            // preferences and the flag becomes 1. Choosing full load sets the flag to 0.
            if (radioButton5.Checked)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["PercialFlg"].ToString()) == 2)
                {
                    Utils._dtRowOutdoor["PercialFlg"] = 2;
                }
                else
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Parcial_C"].ToString()) == 0 )
                    {
                        Utils._dtRowOutdoor["Parcial_C"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Parcial_C"].ToString());
                    }
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Parcial_H"].ToString()) == 0)
                    {
                        Utils._dtRowOutdoor["Parcial_H"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Parcial_H"].ToString());
                    }
                    Utils._dtRowOutdoor["PercialFlg"] = 1;
                }
            }
            else
            {
                Utils._dtRowOutdoor["PercialFlg"] = 0;
            }
            // Unchecking clears both rate and kind, so a saved rate of 0 means none, as
            // disp_NewOutdoor reads it.
            if (checkBox3.Checked)
            {
                Utils._dtRowOutdoor["PermissionRate"] = uc.Cnvrt_Permission2Data(NumericTextBox(5).Text);
                if (checkBox4.Checked)
                {
                    Utils._dtRowOutdoor["PermissionKind"] = 1;
                }
                else
                {
                    Utils._dtRowOutdoor["PermissionKind"] = 0;
                }
            }
            else
            {
                Utils._dtRowOutdoor["PermissionRate"] = 0;
                Utils._dtRowOutdoor["PermissionKind"] = 0;
            }

            Utils._dtRowOutdoor["Shut_Off_Valve_Kind"] = gi_Shut_Off_Valve_Kind;
        }
        
        /// <summary>
        /// Builds the tree node from the working row: the name and model, padded to 30 characters,
        /// followed by the connect percentage, with an OAU part when OAU_CntPct is set. Example:
        /// "OU1  M10" padded to 30, then "95%", or "95% (text:20%)" with the OAU part. The tag is
        /// PrtectFlag followed by a status digit; for status 0 that digit is 4 when the unit is
        /// discontinued and MA_Flag otherwise. So PrtectFlag 0 with MA_Flag 1 gives "01".
        /// </summary>
        private void AddOutdoorNode()
        {
            TreeNodeEx npNode = new TreeNodeEx();
            string ws_Connect = Utils._dtRowOutdoor["ActConnect"].ToString() + "%";
            if (Utils._dtRowOutdoor["OAU_CntPct"].ToString() != "")
            {
                string ws_OAU = "OAU:";
                ws_OAU = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(462) + ":";
                ws_Connect = Utils._dtRowOutdoor["ActConnect"].ToString() + "% (" + ws_OAU + Utils._dtRowOutdoor["OAU_CntPct"].ToString() + "%)";
            }
            string wstr_Txt = Utils._dtRowOutdoor["Outdr_UName"].ToString();
            wstr_Txt = wstr_Txt + "  " + Utils._dtRowOutdoor["xModelName"].ToString();
            npNode.Text = wstr_Txt.PadRight(30, ' ') + ws_Connect;
            // Empty flags are stored as 0 before they are joined into the tag.
            if (Utils._dtRowOutdoor["PrtectFlag"].ToString() == "")
            {
                Utils._dtRowOutdoor["PrtectFlag"] = 0;
            }
            if (Utils._dtRowOutdoor["Outdr_Status"].ToString() == "")
            {
                Utils._dtRowOutdoor["Outdr_Status"] = 0;
            }
            npNode.Tag = Utils._dtRowOutdoor["PrtectFlag"].ToString() + Utils._dtRowOutdoor["Outdr_Status"].ToString();
            if (Utils._dtRowOutdoor["Outdr_Status"].ToString() == "0")
            {
                if (CM.Is_Outdoor_Sales_discontinuance(Utils._Series, Utils._dtRowOutdoor["Outdr_Index"].ToString()) == -1)
                {
                    npNode.Tag = Utils._dtRowOutdoor["PrtectFlag"].ToString() + 4.ToString(); // discon
                }
                else
                {
                    npNode.Tag = Utils._dtRowOutdoor["PrtectFlag"].ToString() + Utils._dtRowOutdoor["MA_Flag"].ToString();
                }
            }
            npNode.NodeKey = Utils._dtRowOutdoor["Outdr_Index"].ToString();
            evviren_TreeView1.AddOutdoor(npNode);
        }

        /// <summary>
        /// Adds one indoor node from the working copy; a key with no row adds nothing. A model of 0
        /// shows the type description instead. A status of 0 becomes 4 if the unit is discontinued,
        /// else MA_Flag. The tag is "0" followed by that value plus Utils._IndrImgStrtIdx, so
        /// status 0, MA_Flag 1 and an offset of 10 give "011".
        /// </summary>
        private void addIndoorNode(string ps_IndrIdx)
        {
            int i = int.Parse(ps_IndrIdx);
            DataRow dr = gdt_IndoorCopy.Rows.Find(new object[] {i,Utils._Series});
            if (dr != null)
            {
                TreeNodeEx npNode = new TreeNodeEx();
                string ws_model = "";
                int wi_INDR_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["INDR_Model"].ToString());
                if (wi_INDR_Model == 0)
                {
                    wi_INDR_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["INDR_Type"].ToString());
                    ws_model = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorTypeDescription(0,dr["Series"].ToString(), wi_INDR_Model);
                }
                else
                {
                    ws_model = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorModelDescription(wi_INDR_Model, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));
                }
                npNode.Text = dr["INDR_UName"].ToString() + "  " + ws_model;
                int wi_Idr_Status = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["Indr_Status"].ToString());
                if (wi_Idr_Status == 0)
                {
                    if (CM.Is_Sales_discontinuance(dr["Series"].ToString(),dr["INDR_Type"].ToString(),dr["INDR_Model"].ToString()) == -1)
                    {
                        wi_Idr_Status = 4;
                    }
                    else
                    {
                        wi_Idr_Status = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["MA_Flag"].ToString());
                    }
                }
                npNode.Tag = "0" + (wi_Idr_Status + Utils._IndrImgStrtIdx).ToString();

                npNode.NodeKey = dr["INDR_Index"].ToString();
                this.evviren_TreeView1.AddIndoor(0, npNode);
            }
        }

        /// <summary>
        /// Offers 50% to 150% in steps of 10, eleven entries, each with the number as its value and
        /// "n%" as its text.
        /// </summary>
        private void set_combPct()
        {
            this.combPct.Items.Clear();
            System.Data.DataTable wdt_DspItem = new System.Data.DataTable();
            wdt_DspItem.Columns.Add("ValueMember", typeof(int));
            wdt_DspItem.Columns.Add("DisplayMember", typeof(string));
            for (int i = 50; i < 160; i += 10)
            {
                DataRow ndr = wdt_DspItem.NewRow();
                ndr["ValueMember"] = i;
                ndr["DisplayMember"] = i.ToString() + "%";
                wdt_DspItem.Rows.Add(ndr);
            }
            ClsSTC_GLB.STC_GLB.mgo_Dba.ConbBoxData(this.combPct, wdt_DspItem);
            combPct.DropDownHeight = 200;
        }

        /// <summary>
        /// Chooses the add or update icon by mode and sizes each button to its image.
        /// </summary>
        private void init_Controles()
        {
            switch (gi_Mode)
            {
                case 0:
                    this.Icon = NewVRF.Resources.ResourceGif.outdoor_add_Icon;
                    break;
                default:
                    this.Icon = NewVRF.Resources.ResourceGif.outdoor_update_Icon;
                    break;
            }
            this.ShowIcon = true;
            this.button1.Image = NewVRF.Resources.ResourceGif.btn_cancel;
            this.button1.Size = NewVRF.Resources.ResourceGif.btn_cancel.Size;
            this.button2.Image = NewVRF.Resources.ResourceGif.btn_add;
            this.button2.Size = NewVRF.Resources.ResourceGif.btn_add.Size;
            this.button3.Image = NewVRF.Resources.ResourceGif.btn_cancel;
            this.button3.Size = NewVRF.Resources.ResourceGif.btn_cancel.Size;
            this.button4.Image = NewVRF.Resources.ResourceGif.btn_ok;
            this.button4.Size = NewVRF.Resources.ResourceGif.btn_ok.Size;
            this.radioButton1.Image = NewVRF.Resources.ResourceGif.img_position_high;
            this.radioButton2.Image = NewVRF.Resources.ResourceGif.img_position_same;
            this.radioButton3.Image = NewVRF.Resources.ResourceGif.img_position_low;
            this.pcbx_ArrwLeft.Visible = false;
            this.pcbx_ArrwRight.Visible = false;
        }

        /// <summary>
        /// Every control type name must be a member of enm_Control, or Enum.Parse throws. Indices
        /// of 50 or more, and index 2, are left alone. For the others, the caption is looked up by
        /// the index and the number Utils.getNumeric returns for the control name. The title uses
        /// gi_Mode + 2, so add and update get different text.
        /// </summary>
        protected void disp_Controls_Caption()
        {
            var allControls = Utils.GetAllControls(this);
            foreach (Control c in allControls)
            {
                int wiIdx = (int)System.Enum.Parse(typeof(enm_Control), c.GetType().Name);
                wiIdx++; // 0番目は表示用ではない為、スキップする為＋１する
                if (wiIdx < 50 && wiIdx != 2)
                {
                    int wiFace = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils.getNumeric(c.Name));
                    string s_label = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(2, wiIdx, 2, wiFace);
                    if (wiIdx == 4) // GorupBox="***     "
                    {
                        c.Text = s_label + "     ";
                    }
                    else
                    {
                        c.Text = s_label;
                    }
                }
            }
            this.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(2, 0, gi_Mode + 2, 1);
        }

        /// <summary>
        /// Gives each unit label its kind by index: 1–2 temperature, 3–4 length, 5–6 capacity, 7
        /// percent. An index above 7 would keep the kind of the index before it.
        /// </summary>
        private void UnitLabel()
        {
            enm_Preference wen_Pref = enm_Preference.enm_Temperature;
            int wi = 0;
            int lim = Utils.GetControlsNos(this, unitLabel1);
            for (int index = 1; index <= lim; index++)
            {
                switch (index)
                {
                    case 1:
                    case 2:
                        {
                            wen_Pref = enm_Preference.enm_Temperature;
                            wi = 0;
                            break;
                        }
                    case 3:
                    case 4:
                        {
                            wen_Pref = enm_Preference.enm_Length;
                            wi = 0;
                            break;
                        }
                    case 5:
                    case 6:
                        {
                            wen_Pref = enm_Preference.enm_Capacity;
                            wi = 0;
                            break;
                        }
                    case 7:
                        {
                            wen_Pref = enm_Preference.eum_Pct;
                            wi = 0;
                            break;
                        }
                }
                UnitLabel(index).Preference = wen_Pref;
                UnitLabel(index).messageSubIndex = wi;
                UnitLabel(index).reflesh = 1;
            }
        }

        /// <summary>
        /// Sets limits and input kind for each numeric box from one NmTxtDigit, formatted again for
        /// each index: 1–2 temperature, 3–4 length, 5 percent. In foot mode, boxes 3 and 4 take
        /// fraction input and skip the integer/decimal choice. Elsewhere, no decimal places gives
        /// integer input, and decimal places also allow a minus sign.
        /// </summary>
        private void NumericTextBoxFormat()
        {
            NmTxtDigit NDc = new NmTxtDigit(2, 2); //2桁2小数で生成
            int lim = Utils.GetControlsNos(this, nmTextBox1);
            for (int index = 1; index <= lim; index++)
            {
                switch (index)
                {
                    case 1:
                    case 2:
                        {
                            NDc.Do_DigitFormat(enm_Preference.enm_Temperature, 0, index);
                            break;
                        }
                    case 3:
                    case 4:
                        {
                            NDc.Do_DigitFormat(enm_Preference.enm_Length, 0, index);
                            break;
                        }
                    case 5:
                        {
                            NDc.Do_DigitFormat(enm_Preference.eum_Pct, 2, index);
                            break;
                        }
                }

                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1)
                {
                    if (index == 3 || index == 4)
                    {
                        NumericTextBox(index).CheckedKind = NmTextBox.InputCheckedKind.ftfraction;
                        NumericTextBox(index).MaxLength = NDc.MaxLength;
                        NumericTextBox(index).DecimalPlace = NDc.decimalDigit;
                        NumericTextBox(index).MaxValue = NDc.maxVal;
                        NumericTextBox(index).MinValue = NDc.minVal;
                        NumericTextBox(index).UsedLimit = true;
                        NumericTextBox(index).CheckedTiming = NmTextBox.InputCheckedTiming.Validating;
                        continue;
                    }
                }

                NumericTextBox(index).MaxLength = NDc.MaxLength;
                NumericTextBox(index).DecimalPlace = NDc.decimalDigit;
                NumericTextBox(index).MaxValue = NDc.maxVal;
                NumericTextBox(index).MinValue = NDc.minVal;
                NumericTextBox(index).UsedLimit = true;
                if (NDc.decimalDigit == 0)
                {
                    NumericTextBox(index).CheckedKind = NmTextBox.InputCheckedKind.Integer;
                }
                else
                {
                    NumericTextBox(index).CheckedKind = NmTextBox.InputCheckedKind.Decimal;
                    NumericTextBox(index).AllowMinus = true;
                }
                NumericTextBox(index).CheckedTiming = NmTextBox.InputCheckedTiming.Validating;
            }
        }

        /// <summary>
        /// TypeがCだけ=>Length変換して判定
        /// </summary>
        /// <returns></returns>
        private bool NumericTextBoxFormatatTypeChange()
        {
            // Formats only the pipe length box again for the selected type, then resets the height
            // and temperature limits. The focus walk 1, 3, 4, 3 makes the boxes, which check at
            // Validating, run their checks against the new limits. Returns false when the height
            // check against the plain maximum fails, which stops combType_SelectedIndexChanged
            // from recalculating.
            bool wb_flg = true;
            int wi_index = 3;
            string ws_Sel = ((System.Data.DataRowView)(this.combType.SelectedItem))["ValueMember"].ToString();
            int wi_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ws_Sel);
            int wi_Pref = 3;
            NmTxtDigit NDc = new NmTxtDigit(2, wi_Pref);
            NDc.Do_DigitFormat(enm_Preference.enm_Length, wi_Type, wi_index);
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1)
            {
                NumericTextBox(wi_index).CheckedKind = NmTextBox.InputCheckedKind.ftfraction;
                NumericTextBox(wi_index).MaxLength = NDc.MaxLength;
                NumericTextBox(wi_index).DecimalPlace = NDc.decimalDigit;
                NumericTextBox(wi_index).MaxValue = NDc.maxVal;
                NumericTextBox(wi_index).MinValue = NDc.minVal;
                NumericTextBox(wi_index).UsedLimit = true;
            }
            else
            {
                NumericTextBox(wi_index).MaxLength = NDc.MaxLength;
                NumericTextBox(wi_index).DecimalPlace = NDc.decimalDigit;
                NumericTextBox(wi_index).MaxValue = NDc.maxVal;
                NumericTextBox(wi_index).MinValue = NDc.minVal;
                NumericTextBox(wi_index).UsedLimit = true;
                if (NDc.decimalDigit == 0)
                {
                    NumericTextBox(wi_index).CheckedKind = NmTextBox.InputCheckedKind.Integer;
                }
                else
                {
                    NumericTextBox(wi_index).CheckedKind = NmTextBox.InputCheckedKind.Decimal;
                    NumericTextBox(wi_index).AllowMinus = true;
                }
            }

            changeHiLowDiff(false);
            changeCoolingTemp();
            NumericTextBox(1).Focus();
            NumericTextBox(3).Focus();
            NumericTextBox(4).Focus();
            NumericTextBox(3).Focus();
            if (Check_HiLowLimit_Temp(true) > 0)
            {
                NumericTextBox(4).Focus();
                wb_flg = false;
            }
            return wb_flg;
        }

        /// <summary>
        /// Dispatches by button name. button1 cancels; button2 validates and saves; button4 opens
        /// the slim dialog for status 0; button6 opens the outdoor list after rechecking; button7
        /// opens partial load; button8 shows the selector. Any other button, button3 in the
        /// designer, saves and recalculates.
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            if (btn.Name == "button1")
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
            }
            else if (btn.Name == "button2")
            {
                // The checks run in a fixed order, and each stops at its first failure with focus
                // on the box to fix: vertical interval, height limit, cooling temperature against
                // the connected units, temperature against the position, then an empty type or
                // model.
                string ws_Msg = gCF_Outdoor_New.Check_ActualPipe_VerticalInterval();
                if (ws_Msg != "")
                {
                    disp_Owner_errMsg(ws_Msg);
                    ClsSTC_GLB.STC_GLB.StsStrp_NG(this.stsStrip, ws_Msg);
                    NumericTextBox(4).set_errorProvider = ws_Msg;
                    NumericTextBox(4).Focus();
                    return;
                }

                if (Check_HiLowLimit_Temp(true) > 0)
                {
                    NumericTextBox(4).Focus();
                    return;
                }
                disp_Owner_errMsg("");

                string ws_Type_Over;
                string ws_Indoor;
                if (DA.Check_Temp_ConnectIndoor(Utils._dtRowOutdoor, gdt_Indoor, this.NumericTextBox(1).Text, out ws_Type_Over, out ws_Indoor) == false) // Temperature 冷房不連続
                {
                    ws_Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1904);
                    ws_Msg = String.Format(ws_Msg, ws_Indoor, ws_Type_Over, uc.get_dspUnitTemp());
                    disp_Owner_errMsg(ws_Msg);
                    ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip,ws_Msg);
                    NumericTextBox(1).Focus();
                    return;
                }
                disp_Owner_errMsg("");
                // The note gives the mapping; radioButton2, or no choice at all, gives 1.
                int wi_Heatpos = 1; // 1:same 0:high 2:low       
                if (radioButton1.Checked)
                {
                    wi_Heatpos = 0;
                }
                else if (radioButton3.Checked)
                {
                    wi_Heatpos = 2;
                }
                if (DA.Check_Temp_LowPos(Utils._dtRowOutdoor, wi_Heatpos, this.NumericTextBox(1).Text, out ws_Type_Over, out ws_Indoor) == false) // Temperature 低Position
                {
                    ws_Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1904);
                    ws_Msg = String.Format(ws_Msg, ws_Indoor, ws_Type_Over, uc.get_dspUnitTemp());
                    disp_Owner_errMsg(ws_Msg);
                    ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip,ws_Msg);
                    NumericTextBox(1).Focus();
                    return;
                }
                disp_Owner_errMsg("");

                if (!gCF_Outdoor_New.check_Type_Model_empty())
                {
                    return;
                }

                // 能力オーバーの場合
                if (gi_RbCapaCheck < 0)
                {
                    // For a negative result (total, allocation or single-unit limit), Yes clears
                    // the result and the save goes on as a type change. For a positive result (a
                    // port limit), Yes goes on without a type change. In both cases No cancels the
                    // whole form.
                    string ws_Msg3 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(599) + "\n" + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(600) + "\n" + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(601);
                    string ws_Msg4 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(522);
                    if (MessageBox.Show(ws_Msg3, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        gi_RbCapaCheck = 0;
                        gb_TypeChange = true;
                    }
                    else
                    {
                        this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                        this.Close();
                        return;
                    }
                }
                else if (gi_RbCapaCheck > 0)
                {
                    string ws_Msg3 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(605) + "\n" + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(606) + "\n" + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(601);
                    string ws_Msg4 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(522);
                    if (MessageBox.Show(ws_Msg3, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    {
                        this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                        this.Close();
                        return;
                    }
                }
                // LimitCheck and checkInputData then check the box values. Check_50Pct_CoolingOnly
                // applies only to heat-recovery types.
                if (LimitCheck() == false)
                {
                    return;
                }
                if (checkInputData() == false)
                {
                    return;
                }

                if (Check_50Pct_CoolingOnly() == false)
                {
                    return;
                }

                if (Check_HiLow_DiffHigh(Utils._dtRowOutdoor["Outdr_Type"].ToString()) == false)
                {
                    this.label19.Text = "";
                    this.NumericTextBox(4).Focus();
                    return;
                }

                // -1 cancels the form, 1 goes on as a type change, and 0 goes on normally.
                int wi_Vacant = Check_VacantPortLimitNos();
                if (wi_Vacant < 0)
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    this.Close();
                    return;
                }
                else if (wi_Vacant == 1)
                {
                    gb_TypeChange = true;
                }
                Utils._dtRowOutdoor["Outdr_UName"] = this.txt_Name.Text;
                Utils._dtRowOutdoor["Outdr_Comment"] = this.txt_Address.Text;
                // When the slim group is hidden, the flag is forced to 0; otherwise it follows
                // checkBox2.
                if (groupBox6.Visible == false)
                {
                    Utils._dtRowOutdoor["SlmPPFlg"] = 0; // チェックボックス消す為0指定
                }
                else
                {
                    Utils._dtRowOutdoor["SlmPPFlg"] = 0;
                    if (checkBox2.Checked)
                    {
                        Utils._dtRowOutdoor["SlmPPFlg"] = 1;
                    }
                }
                // The previous heat-recovery flag and model are read from the stored data before
                // the row is overwritten; the type-change and option cleanup at the end use them.
                int wi_prv_HrFlag = CM.get_HrFlag_dstOutdoor(gi_OutdrIdx.ToString());
                bool wb_Fast = false;
                string ws_prvOutdrModel = CM.get_OutdrModel(Utils._Series, gi_OutdrIdx.ToString());
                int wi_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Index"].ToString());

                // A new unit is appended as a new row with WiredAuto 1 and PipeInFlg 0; the note
                // lists the WiredAuto values.
                if (gi_Mode == 0)
                {
                    try
                    {
                        Utils._dtRowOutdoor["WiredAuto"] = (object)1;
                        //    1:有線_自動,2:有線_手動,3:Apple用自動
                        DataRow newrow = Utils._dstOutdoor.Tables[0].NewRow();
                        newrow.ItemArray = Utils._dtRowOutdoor.ItemArray;
                        newrow["PipeInFlg"] = 0;
                        Utils._dstOutdoor.Tables[0].Rows.Add(newrow);
                    }
                    catch
                    {
                    }
                }
                else
                {
                    // 能力オーバー(Rbのみ)
                    if (gi_RbCapaCheck > 0 && gi_HrFlag == 1)
                    {
                        // In update mode, a port over capacity with heat recovery, or a failed RB
                        // port check, moves a status of 0 to 3. The row is then copied over the
                        // stored one.
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Status"].ToString()) == 0)
                        {
                            Utils._dtRowOutdoor["Outdr_Status"] = 3;
                        }
                    }
                    // ポート数
                    if (Check_RbPortNos() == false)
                    {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Status"].ToString()) == 0)
                        {
                            Utils._dtRowOutdoor["Outdr_Status"] = 3;
                        }
                    }
                    ActualPipelengthDifferent();
                    DataRow dr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] {wi_Index,Utils._Series});
                    if (dr != null)
                    {
                        dr.ItemArray = Utils._dtRowOutdoor.ItemArray;
                    }
                }
                // Final tree order: the outdoor key first, then the indoor keys.
                List<string> IndrList = evviren_TreeView1.selectedNodes;

                if (gi_Mode == 1)
                {
                    // The fast path needs the same type group, the same valve kind, and a unit
                    // that is not new (status 2). It recalculates the piping for the new capacity
                    // and updates the stored status. Any other change is handled as a type change.
                    if (IsChange_SameTypeGroup() == false && gi_Shut_Off_Valve_Kind == gi_Shut_Off_Valve_Kind_prev)
                    {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Status"].ToString()) != 2) // 新設Outdoorは除く
                        {
                            if (gdt_Indoor.Rows.Count == 0)
                            {
                                Outdoor_Capa_Class MC = new Outdoor_Capa_Class();
                                MC.Set_Indoor2gdt_Indoor(IndrList, gdt_Indoor, gdt_IndoorCopy);
                            }
                            wb_Fast = true;
                            UnitCapaChange_Piping UCC = new UnitCapaChange_Piping();
                            UCC.dtRowOutoor = Utils._dtRowOutdoor;
                            UCC.dtIndoor = gdt_Indoor;
                            UCC.Get_ConnectionIndoor();
                            UCC.Do_UnitCapaChange_Piping();
                            this.set_OutdoorStatus();
                        }
                    }
                    else
                    {
                        gb_TypeChange = true;
                    }
                    // Every indoor unit stored as connected to this outdoor is released with true,
                    // then every unit dropped during the session is released with false. The
                    // connected units are written back from gdt_Indoor further down.
                    foreach (System.Data.DataRow dr in Utils._dstIndoor.Tables[0].Select(
                            "Outdr_Index = " + wi_Index.ToString()))
                    {
                        Utils.releaseConnectIndoor(dr, true);
                    }
                    foreach (string ws_Indoor_Index in g_DelList)
                    {
                        DataRow dr = Utils._dstIndoor.Tables[0].Rows.Find(new object[] {ws_Indoor_Index,Utils._Series});
                        Utils.releaseConnectIndoor(dr, false);
                    }
                    // Without the fast path, the heat-recovery info is deleted, the remote-control
                    // groups too when a future unit is included, and the status goes through
                    // Change_Outdr_Status_Orange.
                    if (wb_Fast == false)
                    {
                        // Order変更の時、HR情報を消す
                        CM.Delete_HeatRecoveryInfo(gi_OutdrIdx.ToString());
                        if (CM.IsInclude_FutureUnit(IndrList,gdt_IndoorCopy))
                        {
                            CM.Delete_RcGr(gi_OutdrIdx.ToString());
                        }
                        CM.Change_Outdr_Status_Orange(Utils._dtRowOutdoor);
                        // 新外系統図着色
                        set_OutdoorStatus();
                    }
                }
                // treenode順に外から
                IndoorReOrder(IndrList);

                // addを連続でするとdtb_indoorはNULL
                if (gi_Mode == 1 && gdt_Indoor.Rows.Count == 0)
                {
                    // gdt_Indoor can be empty here in update mode, as the note says, so it is
                    // refilled from the final order before being copied back.
                    Outdoor_Capa_Class MC = new Outdoor_Capa_Class();
                    MC.Set_Indoor2gdt_Indoor(IndrList, gdt_Indoor, gdt_IndoorCopy);
                }
                // Each connected unit's row replaces the stored one, then gets the outdoor name,
                // the pipe size and its remote controls checked again. Types 30001 and 30002 lose
                // xHC/xCapaH when CHFlag is 1, and xTC/xCapaC/xSC when CHFlag is 2. A cooling-only
                // outdoor clears xTempH, xRqHC and xHC on every unit; otherwise empty xTempH and
                // xRqHC are filled from the stored values.
                int wi_CHFlag = DA.Get_OutdoorType_CHFlag(Utils._dtRowOutdoor["Outdr_Type"].ToString());
                foreach (System.Data.DataRow dr in gdt_Indoor.Rows)
                {
                    int wi_Indr_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["INDR_Index"].ToString());
                    DataRow ndr2 = Utils._dstIndoor.Tables[0].Rows.Find(new object[] {wi_Indr_Index,Utils._Series});
                    if (ndr2 != null)
                    {
                        ndr2.ItemArray = dr.ItemArray;
                        ndr2["xOutdoor"] = txt_Name.Text;
                        ndr2["PipeDia"] = Get_IndoorPipeDia(dr["INDR_Model"].ToString());

                        string ws_RC1 = ClsSTC_GLB.STC_GLB.mgo_Dba.IsAttachableRC(Utils._Series,ndr2["INDR_Type"].ToString(), ndr2["INDR_Model"].ToString(), ndr2["RC1_Type"].ToString());
                        string ws_RC2 = ClsSTC_GLB.STC_GLB.mgo_Dba.IsAttachableRC(Utils._Series,ndr2["INDR_Type"].ToString(), ndr2["INDR_Model"].ToString(), ndr2["RC2_Type"].ToString());
                        CM.ReplaceRC(ref ws_RC1, ref ws_RC2);
                        ndr2["RC1_Type"] = ws_RC1;
                        ndr2["RC2_Type"] = ws_RC2;
                        ndr2["RC1_Type"] = CM.Add_Indispensable_Remocn(ndr2);

                        // VCは冷房単独・暖房単独に変換
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ndr2["INDR_Type"].ToString()) == 30001 || ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ndr2["INDR_Type"].ToString()) == 30002)
                        {
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ndr2["CHFlag"].ToString()) == 1)
                            {
                                ndr2["xHC"] = null;
                                ndr2["xCapaH"] = null;
                            }
                            else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ndr2["CHFlag"].ToString()) == 2)
                            {
                                ndr2["xTC"] = null;
                                ndr2["xCapaC"] = null;
                                ndr2["xSC"] = null;
                            }
                        }

                        // 暖房運転なしの場合は、暖房希望室温、暖房希望負荷をNULLに
                        if (wi_CHFlag == 1) // 冷房専用
                        {
                            ndr2["xTempH"] = null;
                            ndr2["xRqHC"] = null;
                            ndr2["xHC"] = null;
                        }
                        else
                        {
                            if (ndr2["xTempH"].ToString() == "")
                            {
                                ndr2["xTempH"] = uc.CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(ndr2["Temp_H"].ToString()));
                            }
                            if (ndr2["xRqHC"].ToString() == "")
                            {
                                ndr2["xRqHC"] = uc.CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(ndr2["Req_HC"].ToString()));
                            }
                        }
                    }
                }

                // 上下配管絡みでのMemoryにLengthカラムを反映させる為
                if (gi_Mode == 1)
                {
                    // In update mode, the connection lengths are refreshed through ConnectionClass
                    // and discontinued user options are removed. Outside the fast path, outdoor
                    // options are pruned against the old and new model. A new unit gets its
                    // mandatory options.
                    ConnectionClass WC = new ConnectionClass();
                    WC.EachConnectionControl(wi_Index.ToString());
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_D_UserOption_Discon(Utils._Series, gi_OutdrIdx.ToString());
                    string ws_OutdrModel = Utils._dtRowOutdoor["Outdr_Model"].ToString();
                    if (wb_Fast == false)
                    {
                        CM.Delete_partOutdoorOption(gi_OutdrIdx.ToString(), ws_prvOutdrModel, ws_OutdrModel);
                    }
                }
                else if (gi_Mode == 0)
                {
                    CM.Mandatry_UserOption(Utils._Series, wi_Index.ToString());
                }

                // Add PressSensorKit
                Add_PressSensorKit(Utils._dtRowOutdoor, gdt_Indoor);

                // A type change deletes the heat-recovery info when either the old or the new type
                // uses it. A plain update writes the connection snapshots back instead.
                if (gb_TypeChange)
                {
                    string ws_OutdrIdx = wi_Index.ToString();
                    if (CM.get_HrFlag_dstOutdoor(ws_OutdrIdx) == 1 || wi_prv_HrFlag == 1)
                    {
                        CM.Delete_HeatRecoveryInfo(ws_OutdrIdx);
                    }
                }
                else if (gi_Mode == 1)
                {
                    Set_OrderData2Momory(gdt_Indoor);
                }
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            else if (btn.Name == "button4")
            {
                // The slim dialog opens only for a unit with status 0.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Status"].ToString()) == 0)
                {
                    Disp_SlimPipe_Form();
                }
            }
            else if (btn.Name == "button6")
            {
                if (reErrorCheck())
                {
                    Disp_OutdoorList_Form();
                }
            }
            else if (btn.Name == "button7")
            {
                Open_ParcialForm();
            }

            else if (btn.Name == "button8")
            {
                // Shows the selector form modeless; its choices come back through
                // Gfrm_IndrSelct_SettingUnitReq.
                OutdrSelectList_FormControl(true);
            }
            else
            {
                // 再計算だから、上下配管系フラグはconstructionから持ってこない
                SetOurdoorInfo();
                OutdoorSystemizedCalc(0, false);
            }
        }

        /// <summary>
        /// For a piped unit with a real length, a real length that differs from the rounded box
        /// value moves status 0 to 3. Example: a real 42.0 against a box value of 45 gives status
        /// 3, and a real length of 0 is never compared.
        /// </summary>
        private void ActualPipelengthDifferent()
        {
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["PipeInFlg"].ToString()) == 1)
            {
                double wd_realActPLength = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["realActPLength"].ToString());
                if (wd_realActPLength > 0)
                {
                    double wd_ActPLength = uc.CnvertStdLemgth(nmTextBox3.Text);
                    wd_ActPLength = uc.round_Baselength(wd_ActPLength);
                    if (wd_realActPLength != wd_ActPLength)
                    {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Status"].ToString()) == 0)
                        {
                            Utils._dtRowOutdoor["Outdr_Status"] = 3;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Numbers the indoor rows by tree position, skipping entry 0, which is the outdoor.
        /// Example: ["5","12","7"] sets CnectOrder 1 on unit 12 and 2 on unit 7. A key not found in
        /// gdt_Indoor is not changed but still uses up its position.
        /// </summary>
        private void IndoorReOrder(List<string> IndrList)
        {
            if (IndrList.Count > 0)
            {
                int lim2 = 0;
                foreach (string ls_Indoor in IndrList)
                {
                    if (lim2 != 0)
                    {
                        DataRow dr = gdt_Indoor.Rows.Find(new object[] {ls_Indoor,Utils._Series});
                        if (dr != null)
                        {
                            dr["CnectOrder"] = lim2;
                        }
                    }
                    lim2++;
                }
            }
        }
        
        /// <summary>
        /// Moves focus through every numeric box from the last to the first so that each runs its
        /// Validating check, waits 100 ms, and fails if any check left a message in
        /// Utils._errorMessage.
        /// </summary>
        private bool LimitCheck()
        {
            bool wb_flg = true;
            for (int i = Utils.GetControlsNos(this, nmTextBox1); i >= 1; i--)
            {
                NumericTextBox(i).Focus();
            }
            System.Threading.Thread.Sleep(100);
            if (Utils._errorMessage != "")
            {
                wb_flg = false;
            }
            return wb_flg;
        }

        /// <summary>
        /// Only heat-recovery types are checked. A non-zero result is the language id of the
        /// message to show.
        /// </summary>
        private bool Check_50Pct_CoolingOnly()
        {
            bool wb_flg = true;
            if (gi_HrFlag == 1)
            {
                int wi_Chk50 = CM.Check_CoolingOnly_Percent(gdt_Indoor);
                if (wi_Chk50 > 0)
                {
                    string ws_Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(wi_Chk50);
                    disp_Owner_errMsg(ws_Msg);
                    wb_flg = false;
                }
            }
            return wb_flg;
        }

        /// <summary>
        /// Checks in order: the name is not blank, both temperatures are numeric, then pipe length
        /// and height. In foot mode, the pipe length must convert to more than 0, and the height
        /// must be present and not negative; otherwise both must be numeric. The first failure
        /// shows a compulsory-field message and returns false, and a pending Utils._errorMessage
        /// also fails.
        /// </summary>
        private bool checkInputData()
        {
            string ws_Msg = "";
            bool bError = true;
            // Name
            if (this.txt_Name.Text.Trim() == "")
            {
                ws_Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(9);
                disp_Owner_errMsg(Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { ws_Msg }));
                return false;
            }
            // cooling temperature
            bError = ClsSTC_GLB.STC_GLB.Isnumeric(this.nmTextBox1.Text);
            if (bError == false)
            {
                ws_Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(45);
                disp_Owner_errMsg(Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { ws_Msg }));
                return false;
            }
            // heating temperature
            bError = ClsSTC_GLB.STC_GLB.Isnumeric(this.nmTextBox2.Text);
            if (bError == false)
            {
                ws_Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(45);
                disp_Owner_errMsg(Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { ws_Msg }));
                return false;
            }
            // actual pipe length,      height difference
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1)
            {
                if (uc.ft2m(this.nmTextBox3.Text) <= 0)
                {
                    ws_Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(129);
                    disp_Owner_errMsg(Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { ws_Msg }));
                    return false;
                }
                if (this.nmTextBox4.Text == "")
                {
                    ws_Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(130);
                    disp_Owner_errMsg(Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { ws_Msg }));
                    return false;
                }
                if (uc.ft2m(this.nmTextBox4.Text) < 0)
                {
                    ws_Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(130);
                    disp_Owner_errMsg(Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { ws_Msg }));
                    return false;
                }
            }
            else
            {
                // actual pipe length
                bError = ClsSTC_GLB.STC_GLB.Isnumeric(this.nmTextBox3.Text);
                if (bError == false)
                {
                    ws_Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(129);
                    disp_Owner_errMsg(Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { ws_Msg }));
                    return false;
                }
                // height difference
                bError = ClsSTC_GLB.STC_GLB.Isnumeric(this.nmTextBox4.Text);
                if (bError == false)
                {
                    ws_Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(130);
                    disp_Owner_errMsg(Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { ws_Msg }));
                    return false;
                }
            }
            if (Utils._errorMessage != "")
            {
                bError = false;
            }
            return bError;
        }

        /// <summary>
        /// Checking builds the model list; the recalculation then comes from combModel's own
        /// handler when a model is picked. Unchecking shows the label again and recalculates with
        /// model 0.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox1.Checked)
            {
                make_ModelComb();
            }
            else
            {
                this.combModel.Visible = false;
                this.lbl_Model.Visible = true;
                SetOurdoorInfo();
                OutdoorSystemizedCalc(0, false);
            }
        }

        /// <summary>
        /// Runs on every type change, including the first fill. Sets the heat-recovery flag, the
        /// refrigerant label and the model list, then picks the valve kind. Example with allowed
        /// kinds [0, 1]: a new unit takes 1, and an updated unit keeps a stored 0; with allowed
        /// [0], a stored 1 falls back to 0. The recalculation runs only when indoor units are
        /// present, the manual box is unchecked, g_initFlg is false and the limit check passes.
        /// </summary>
        private void combType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (combType.SelectedIndex < 0)
            {
                return;
            }
            string ws_Sel = ((System.Data.DataRowView)(this.combType.SelectedItem))["ValueMember"].ToString();
            gi_HrFlag = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutdrType(ws_Sel);
            change_Ref(ClsSTC_GLB.STC_GLB.mgo_Dba.Refg_Kind_OutdrType(ws_Sel));
            make_ModelComb();
            gCF_Outdoor_New.change_outrType();

            // Types that are not heat recovery always use kind 0.
            gi_Shut_Off_Valve_Kind = 0;
            List<int> wli_Shut_Off_Valve_Flags;
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ws_Sel) > 0 && gi_HrFlag == 1)
            {
                wli_Shut_Off_Valve_Flags = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Shut_Off_Valve_Flags(Utils._Series, ws_Sel, 1);
                if (gi_Mode == 0)
                {
                    // 新設Outdr採用
                    gi_Shut_Off_Valve_Kind = wli_Shut_Off_Valve_Flags.Contains(1) ? 1 : 0;
                }
                else 
                {
                        
                    // 既設Outdr 採用
                    if (wli_Shut_Off_Valve_Flags.Contains(gi_Shut_Off_Valve_Kind_prev))
                    {
                        gi_Shut_Off_Valve_Kind = gi_Shut_Off_Valve_Kind_prev;
                    }
                    else
                    {
                        gi_Shut_Off_Valve_Kind = wli_Shut_Off_Valve_Flags.Contains(1) ? 1 : 0;
                    }
                }
            }

            // TypeがChengeされるとNumeric_TexBoxの上限値が変わる
            bool wb_flg  = NumericTextBoxFormatatTypeChange();

            Control_HeatingValue_Able();
            GroupBox6_Visible();
            // The slim box is cleared when the group is hidden, and for every new unit.
            if (groupBox6.Visible == false)
            {
                checkBox2.Checked = false;
            }
            else if (gi_Mode == 0)
            {
                checkBox2.Checked = false;
            }
            if (gdt_Indoor.Rows.Count == 0)
            {
                return;
            }
            if (this.checkBox1.Checked == false && g_initFlg == false)
            {
                SetOurdoorInfo();
                IsNecessary_PressSensorKit();
                if (wb_flg)
                {
                    OutdoorSystemizedCalc(0, false);
                }
            }
        }

        /// <summary>
        /// Only "R32" shows R32; R410A, empty and unknown values all show R410A.
        /// </summary>
        private void change_Ref(string ws_Ref)
        {
            switch (ws_Ref)
            {
                case "R32":
                    this.lbl_Refrigerant.Text = "R32";
                    break;
                case "R410A":
                case "":
                default:
                    this.lbl_Refrigerant.Text = "R410A";
                    break;
            }
        }

        /// <summary>
        /// Rebuilds combModel for the selected type only when manual selection is on and the type
        /// value parses above 0. The combo then takes the place of lbl_Model.
        /// </summary>
        private void make_ModelComb()
        {
            if (this.checkBox1.Checked)
            {
                DataAccessIF_Class DBif = new DataAccessIF_Class();
                string ws_Sel = ((System.Data.DataRowView)(this.combType.SelectedItem))["ValueMember"].ToString();
                int wi_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(-1, ws_Sel);
                if (wi_Index > 0)
                {
                    // combModelを作り直す
                    string[] wstrs_Para = new string[] { Utils._Series, wi_Index.ToString() };
                    DBif.Make_CombBox_DidtZone(combModel, 5, wstrs_Para);
                    combModel.Visible = true;
                    lbl_Model.Visible = false;
                }
            }
        }

        /// <summary>
        /// Ignored during forced sets and during load. Also skipped when gdt_Indoor has no rows,
        /// and while the helper is refilling the combo (Making_combPct).
        /// </summary>
        private void combPct_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (gb_ForcedSet == false)
            {
                if (combPct.SelectedIndex >= 0)
                {
                    if (g_initFlg == false)
                    {
                        SetOurdoorInfo();
                        // 系統外に接続Index指定した室内機がnodeに未登録の時は計算スキップ
                        if (gdt_Indoor.Rows.Count == 0)
                        {
                            return;
                        }
                        if (gCF_Outdoor_New.Making_combPct == false)
                        {
                            OutdoorSystemizedCalc(0, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The normal branch recalculates when a manual model is picked after load. During a forced
        /// set, the recalculation includes the slim calculation when needed and is skipped if a
        /// calculation is already running.
        /// </summary>
        private void combModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (gb_ForcedSet == false)
            {
                if (combModel.SelectedIndex >= 0)
                {
                    if (checkBox1.Checked && (g_initFlg == false))
                    {
                        SetOurdoorInfo();
                        OutdoorSystemizedCalc(0, false);
                    }
                }
            }
            else
            {
                if (combModel.SelectedIndex >= 0)
                {
                    if (checkBox1.Checked && !g_initFlg && !gb_Calculating)
                    {
                        OutdoorSystemizedCalc(0, Need_CalcSlimPipe());
                    }
                }
            }
        }

        /// <summary>
        /// Shared by radioButton4 (full load) and radioButton5 (partial). It runs for both the
        /// unchecked and the checked radio, but only the checked sender recalculates, so one switch
        /// gives one calculation. The slim flag is worked out before the calculation, which clears
        /// it, and put back with Set_SlimFlag afterwards.
        /// </summary>
        private void radioButton45_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton4.Checked)
            {
                // Full load clears every indoor partial flag and hides the percentage labels.
                Reset_Indoor_Parcial();
                Partial_Lbl_Visible(false);
            }
            else
            {
                if (!g_initFlg)
                {
                    Partial_Default();
                }
                Partial_Lbl_Visible(true);
            }
            if (!g_initFlg)
            {
                if (((RadioButton)sender).Checked)
                {
                    SetOurdoorInfo();
                    int wi_slimFlag = 0;
                    if (Need_CalcSlimPipe())
                    {
                        wi_slimFlag = 1;
                    }
                    OutdoorSystemizedCalc(0, Need_CalcSlimPipe());
                    Set_SlimFlag(wi_slimFlag);
                }
            }
            ParcialBtnCntrol();
        }

        /// <summary>
        /// Handles the three position radios. The same-level radio fixes the height at 0 and
        /// disables the box; the others enable it and clear a 0. changeHiLowDiff(true) then clears
        /// the box again and applies the limits for the position.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioBtn = (RadioButton)sender;
            if (radioBtn.Checked == true)
            {
                nmTextBox4.Enabled = true;
                if (radioBtn.Name == "radioButton2")
                {
                    this.nmTextBox4.Text = "0";
                    nmTextBox4.Enabled = false;
                }
                else if (radioBtn.Name != "radioButton2" && this.nmTextBox4.Text.Trim() == "0")
                {
                    this.nmTextBox4.Text = "";
                }
                changeHiLowDiff(true);
                if (g_initFlg == false)
                {
                    SetOurdoorInfo();
                    OutdoorSystemizedCalc(0, false);
                }
            }
        }

        /// <summary>
        /// Picks the height limits by position: 1 for high, 2 for same, 3 for low. For the V2
        /// series the type is folded in as index × 1000 + type, so low with type 12 gives 3012. For
        /// same level the box is set to 0 and, after load, passed to txt_AfterInput as a modified
        /// value, so the normal recalculation runs.
        /// </summary>
        private void changeHiLowDiff(bool pb_flg)
        {
            string ws_Sel = ((System.Data.DataRowView)(this.combType.SelectedItem))["ValueMember"].ToString();
            int wi_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ws_Sel);
            int wi_index = 1;
            // Validggingの為、KeyPressでのLimit制限判定はしない
            if (radioButton3.Checked)
            {
                wi_index = 3; // TypeエリアによってMaxLengthが違う
            }
            else if (radioButton2.Checked)
            {
                wi_index = 2;
            }
            // EU 対策
            if (Utils._Series == enm_Series.V2.ToString())
            {
                wi_index = wi_index * 1000 + wi_Type;
            }
            NmTxtDigit NDc = new NmTxtDigit(2, 2); //2桁で生成
            NDc.Do_DigitFormat(enm_Preference.enm_Length, wi_index, 4);
            NumericTextBox(4).MaxValue = NDc.maxVal;
            NumericTextBox(4).MinValue = NDc.minVal;
            if (pb_flg)
            {
                this.nmTextBox4.Text = "";
            }
            if (radioButton2.Checked)
            {
                nmTextBox4.Text = "0";
                if (g_initFlg == false)
                {
                    nmTextBox4.isModified = true;
                    txt_AfterInput(nmTextBox4, System.EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Sets the limits of temperature boxes 1 and 2 for the selected type.
        /// </summary>
        private void changeCoolingTemp()
        {
            string ws_Sel = ((System.Data.DataRowView)(this.combType.SelectedItem))["ValueMember"].ToString();
            int wi_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ws_Sel);
            NmTxtDigit NDc = new NmTxtDigit(2, 2); //2桁で生成
            for (int wi_index = 1; wi_index <= 2; wi_index++)
            {
                NDc.Do_DigitFormat(enm_Preference.enm_Temperature, wi_Type, wi_index);
                NumericTextBox(wi_index).MaxValue = NDc.maxVal;
                NumericTextBox(wi_index).MinValue = NDc.minVal;
            }
        }

        /// <summary>
        /// Returns true when there is no load-time order, when units were excluded, or when the
        /// tree order differs in length or at any position. Example: ["3","5","9"] at load against
        /// ["3","9","5"] now gives true, and an identical list gives false.
        /// </summary>
        private bool Done_ChangeOrder(List<string> p_ConnectList)
        {
            bool wb_Flg = false;
            if (this.g_SysList == null)
            {
                return true;
            }
            if (this.g_ExceptIndoor != 0)
            {
                wb_Flg = true;
            }
            else if (this.g_SysList.Count != p_ConnectList.Count)
            {
                wb_Flg = true;
            }
            else
            {
                for (int i = 0; i < g_SysList.Count; i++)
                {
                    if (this.g_SysList[i] != p_ConnectList[i])
                    {
                        wb_Flg = true;
                        break;
                    }
                }
            }
            return wb_Flg;
        }

        /// <summary>
        /// Returns false only when both the load-time type and the current type are found and share
        /// the same positive SameGroup. Example: groups 4 and 4 give false; 0 and 0, or 4 and 5,
        /// give true; a type with no row gives true.
        /// </summary>
        private bool IsChange_SameTypeGroup()
        {
            bool wb_Flg = true;
            DataTable wdt_New = ClsSTC_GLB.STC_GLB.mgo_Dba.get_M_OutdrType(gs_RmOutdr_Type);
            DataTable wdt_New2 = ClsSTC_GLB.STC_GLB.mgo_Dba.get_M_OutdrType(Utils._dtRowOutdoor["Outdr_Type"].ToString());
            if (wdt_New.Rows.Count > 0 && wdt_New2.Rows.Count > 0)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt_New.Rows[0]["SameGroup"].ToString()) > 0 && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt_New.Rows[0]["SameGroup"].ToString()) == ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt_New2.Rows[0]["SameGroup"].ToString()))
                {
                    wb_Flg = false;
                }
            }
            return wb_Flg;
        }
        
        /// <summary>
        /// Copies the working status into the stored row only while the stored status is 0; any
        /// other stored status is kept.
        /// </summary>
        private void set_OutdoorStatus()
        {
            int i = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Index"].ToString());
            DataRow dr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { i, Utils._Series });
            if (dr != null)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["Outdr_Status"].ToString()) == 0)
                {
                    dr["Outdr_Status"] = Utils._dtRowOutdoor["Outdr_Status"];
                }
            }
        }

        /// <summary>
        /// Also called directly at the end of disp_NewOutdoor to set visibility. Checking fills an
        /// empty rate from the preferences, shows the rate controls and, after load, shows a
        /// warning with label20's text.
        /// </summary>
        private void CheckBox3_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox3.Checked)
            {
                if (NumericTextBox(5).Text.Trim() == "")
                {
                    NumericTextBox(5).Text = uc.Cnvrt_Permission2Disp(Utils._dtPrefernce.Rows[0]["PermissionRate"].ToString());
                    checkBox4.Checked = false;
                }
                unitLabel7.Visible = true;
                NumericTextBox(5).Visible = true;
                checkBox4.Visible = true;
                if (g_initFlg == false)
                {
                    MessageBox.Show(label20.Text, Properties.Resources.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                unitLabel7.Visible = false;
                NumericTextBox(5).Visible = false;
                checkBox4.Visible = false;
            }

            if (g_initFlg == false)
            {
                SetOurdoorInfo();
                OutdoorSystemizedCalc(0, false);
            }
        }

        private void CheckBox4_CheckedChanged(object sender, EventArgs e)
        {
            if (g_initFlg == false)
            {
                SetOurdoorInfo();
                OutdoorSystemizedCalc(0, false);
            }
        }

        /// <summary>
        /// Ignored during load. Application.DoEvents processes pending window messages before the
        /// calculation. Checking runs the slim calculation only for a piped unit with status 0,
        /// whose type stays in its group, with no add or remove this session. Unchecking
        /// recalculates normally.
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            if (g_initFlg)
            {
                return;
            }
            Application.DoEvents();
            if (checkBox2.Checked)
            {
                if (!gb_adddelete)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["PipeInFlg"].ToString()) == 1 && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Status"].ToString()) == 0 && !IsChange_SameTypeGroup())
                    {
                        Calc_SlimPipe();
                    }
                }
            }
            else
            {
                OutdoorSystemizedCalc(0, false);
            }
        }

        /// <summary>
        /// Does nothing after an add or remove, and disables the form and drops while it runs. Pipe
        /// sizes and actual lengths are computed with Slim_Pipe false, then Slim_Piping runs with
        /// the checkbox value. On success, the working row and gdt_Indoor are replaced with the
        /// results, and SlmSuccess takes Utils._SlmSuccess as Slim_Pipe_Length leaves it after it
        /// is cleared. On failure, a normal calculation runs instead and SlmSuccess is 0.
        /// </summary>
        private void Calc_SlimPipe()
        {
            if (gb_adddelete)
            {
                return;
            }
            Cursor.Current = Utils.WaitCursol(true);
            evviren_ListView1.DropAvailable = false;
            this.Enabled = false;
            UnitCapaChange_Piping UCP = new UnitCapaChange_Piping();
            UCP.Slim_Pipe = false;
            UCP.dtRowOutoor = Utils._dtRowOutdoor;
            UCP.dtIndoor = gdt_Indoor;
            UCP.Calc_Pipe_Dia();
            UCP.Calc_ActualPPLength();
            UCP.Slim_Pipe = checkBox2.Checked;
            if (UCP.Slim_Piping())
            {
                Utils._dtRowOutdoor = UCP.dtRowOutoor;
                gdt_Indoor = UCP.dtIndoor;
                Utils._SlmSuccess = false;
                UCP.Slim_Pipe_Length();
                Utils._dtRowOutdoor["SlmSuccess"] = Utils._SlmSuccess ? 1 : 0;
            }
            else
            {
                this.OutdoorSystemizedCalc(0, false);
                this.label8.Visible = false;
                Utils._dtRowOutdoor["SlmSuccess"] = 0;
            }
            textBox1.Text = UCP.ConnectRestrict;
            gCF_Outdoor_New.Dtbl_Indoor = gdt_Indoor;
            gCF_Outdoor_New.reDispOutdoor();
            g_RedispFlg = true;
            DispActualOutdoorData();
            evviren_ListView1.DropAvailable = true;
            Cursor.Current = Utils.WaitCursol(false);
            this.Enabled = true;
        }

        /// <summary>
        /// The dialog gets a new row with the working row's values and a copy of gdt_Indoor.
        /// </summary>
        private void Disp_SlimPipe_Form()
        {
            SlimPipe_Form wfrm_Slim = new SlimPipe_Form();
            DataRow wdr_Param = Utils._dtRowOutdoor.Table.NewRow();
            wdr_Param.ItemArray = Utils._dtRowOutdoor.ItemArray;
            wfrm_Slim.dtRowOutoor = wdr_Param;
            wfrm_Slim.dtIndoor = gdt_Indoor.Copy();
            wfrm_Slim.StartPosition = FormStartPosition.CenterParent;
            wfrm_Slim.ShowDialog();
        }

        /// <summary>
        /// True only when there has been no add or remove, the type shows the slim group, the
        /// length passes Check_SlimLmitLength, the unit is piped, its status is 0, SlmPPFlg is 1
        /// and SlmActPLength is positive. IsNecessary_PressSensorKit runs first and clears SlmPPFlg
        /// when the kit is needed, so such a unit always gets false.
        /// </summary>
        private bool Need_CalcSlimPipe()
        {
            bool wb_Flg = false;
            IsNecessary_PressSensorKit();
            if (gb_adddelete == false)
            {
                if (CM.SlimPipeGrBox_Visible(Utils._dtRowOutdoor["Outdr_Type"].ToString()) == true)
                {
                    if (CM.Check_SlimLmitLength(Utils._dtRowOutdoor["ActPLength"].ToString()))
                    {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["PipeInFlg"].ToString()) == 1)
                        {
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Status"].ToString()) == 0)
                            {
                                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["SlmPPFlg"].ToString()) == 1)
                                {
                                    if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["SlmActPLength"].ToString()) > 0)
                                    {
                                        wb_Flg = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return wb_Flg;
        }

        /// <summary>
        /// Enables the pipe length box for any status other than 0. With status 0, no excluded
        /// units, piping in place and a real length string equal to ActPLength, the box is locked
        /// unless an add or remove has happened. The values are compared as text, so "12" and
        /// "12.0" count as different. In every other case the box keeps its current state.
        /// </summary>
        private void NmTextBox3_Enable()
        {
            // 複合器が配管条件と違って「上」になっている時にappleチェックがOFFになると配管の計算結果reConstructionをしていくと
            // 最後にして間違えた配管条件に計算し直してしまう事があった為、この対策
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Status"].ToString()) != 0)
            {
                nmTextBox3.Enabled = true;
                return;
            }
            if (g_ExceptIndoor == 0)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["PipeInFlg"].ToString()) == 1)
                {
                    if (Utils._dtRowOutdoor["realActPLength"].ToString() == Utils._dtRowOutdoor["ActPLength"].ToString())
                    {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Status"].ToString()) == 0)
                        {
                            if (gb_adddelete == false)
                            {
                                nmTextBox3.Enabled = false;
                                return;
                            }
                            else
                            {
                                nmTextBox3.Enabled = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Raises g_initFlg so that checkBox2's handler returns at once, then clears the box and
        /// the flag.
        /// </summary>
        private void Reset_SlimFlag_CheckBox()
        {
            g_initFlg = true;
            checkBox2.Checked = false;
            Utils._dtRowOutdoor["SlmPPFlg"] = 0;
            g_initFlg = false;
        }

        /// <summary>
        /// Sets the box and SlmPPFlg to the given value with g_initFlg raised, so the checkbox
        /// handler does not calculate.
        /// </summary>
        private void Set_SlimFlag(int pi_SlmFlg)
        {
            g_initFlg = true;
            if (pi_SlmFlg == 1)
            {
                checkBox2.Checked = true;
            }
            else
            {
                checkBox2.Checked = false;
            }
            Utils._dtRowOutdoor["SlmPPFlg"] = pi_SlmFlg;
            g_initFlg = false;
        }

        /// <summary>
        /// The dialog gets a new row with the working values, a copy of gdt_Indoor, and checkBox2
        /// itself. On OK, the returned row becomes the working row. The percentage, manual box and
        /// model are set under gb_ForcedSet, so the model change starts one recalculation through
        /// combModel's forced branch, and the slim flag read before it is put back afterwards.
        /// </summary>
        private void Disp_OutdoorList_Form()
        {
            Outdoor_List_Form wfrm_OutdrList = new Outdoor_List_Form();
            DataRow wdr_Param = Utils._dtRowOutdoor.Table.NewRow();
            wdr_Param.ItemArray = Utils._dtRowOutdoor.ItemArray;
            wfrm_OutdrList.dtRowOutoor = wdr_Param;
            wfrm_OutdrList.dtIndoor = gdt_Indoor.Copy();
            wfrm_OutdrList.DownSizing = checkBox2;
            wfrm_OutdrList.AddDelete = gb_adddelete;
            wfrm_OutdrList.StartPosition = FormStartPosition.CenterParent;
            if (wfrm_OutdrList.ShowDialog() == DialogResult.OK)
            {
                Utils._dtRowOutdoor = wfrm_OutdrList.dtRowOutoor;
                int wi_SlmAppFlg = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["SlmPPFlg"].ToString());
                gb_ForcedSet = true;
                combPct.SelectedValue = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Connect"].ToString());
                checkBox1.Checked = true;
                combModel.SelectedValue = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Model"].ToString());
                gb_ForcedSet = false;
                Set_SlimFlag(wi_SlmAppFlg);
            }
        }

        /// <summary>
        /// Returns -9999 when nothing is wrong and a positive limit when the height exceeds one;
        /// same level skips every check. With wb_NmlChk the box maximum is tested first, and the
        /// table limit applies only if that passed and the converted temperatures are within
        /// thresholds. A threshold above 9990 drops out; otherwise both must be exceeded to skip.
        /// Example: thresholds 40 and 9999 with limit 30: box 1 at 35 and height 32 return 30; box
        /// 1 at 43 returns -9999.
        /// </summary>
        private double Check_HiLowLimit_Temp(bool wb_NmlChk)
        {
            string wstr_msg = "";
            double wd_Limit = -9999;
            if (this.RadioButton(2).Checked == false)
            {
                if (wb_NmlChk)
                {
                    wd_Limit = Check_HiLow_Normal_Check();
                    if (wd_Limit > 0)
                    {
                        wstr_msg = Utils.get_ErrorMessage(ErrorMessageType.HiLowLimitError, new String[] { "0", wd_Limit.ToString() });
                        ClsSTC_GLB.STC_GLB.StsStrp_NG(this.stsStrip, wstr_msg);
                        NumericTextBox(4).set_errorProvider = wstr_msg;
                        disp_Owner_errMsg(wstr_msg);
                    }
                }
                if (wd_Limit < -10)
                {
                    string ws_Val = ((System.Data.DataRowView)(this.combType.SelectedItem))["ValueMember"].ToString();
                    int wi_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ws_Val);
                    // The table key folds the position into the type: 3 for low, otherwise 1,
                    // times 1000, plus the type.
                    int wi_leng = 1;
                    if (radioButton3.Checked)
                    {
                        wi_leng = 3;
                    }
                    wi_leng = wi_leng * 1000 + wi_Type;

                    int wi_xColumn = 2;
                    int wi_KbnMei = 4;
                    int wi_Maker = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString());
                    int wi_Utg = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[3]].ToString());
                    System.Data.DataTable wdt_MaxMin = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DigitSevereTable(2, wi_xColumn, wi_KbnMei, wi_Maker, wi_leng, wi_Utg, 0);
                    if (wdt_MaxMin.Rows.Count > 0)
                    {
                        double wd_Hight = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt_MaxMin.Rows[0]["snglPara1"].ToString());
                        double wd_Cool = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt_MaxMin.Rows[0]["snglPara2"].ToString());
                        double wd_Limit2 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt_MaxMin.Rows[0]["MaxValue"].ToString());
                        double wd_Height = uc.CnvertStdTemperature(nmTextBox1.Text);
                        double wd_Cooling = uc.CnvertStdTemperature(nmTextBox2.Text);
                        double wd_height = uc.CnvertStdLemgth(nmTextBox4.Text);
                        bool wb_Flg = true;
                        if (wd_Cool > 9990)
                        {
                            if (wd_Height > wd_Hight)
                            {
                                wb_Flg = false;
                            }
                        }
                        else if (wd_Hight > 9990)
                        {
                            if (wd_Cooling > wd_Cool)
                            {
                                wb_Flg = false;
                            }
                        }
                        else if (wd_Height > wd_Hight && wd_Cooling > wd_Cool)
                        {
                            wb_Flg = false;
                        }
                        if (wb_Flg && wd_height > wd_Limit2)
                        {
                            wd_Limit = wd_Limit2;
                            string ws_Limit = uc.CnvertActLemgth(wd_Limit2, false);
                            wstr_msg = Utils.get_ErrorMessage(ErrorMessageType.HiLowLimitErrorTemp, new String[] { "0", ws_Limit });
                            ClsSTC_GLB.STC_GLB.StsStrp_NG(this.stsStrip, wstr_msg);
                            NumericTextBox(4).set_errorProvider = wstr_msg;
                            ClsSTC_GLB.STC_GLB.StsStrp_NG(this.stsStrip, wstr_msg);
                            disp_Owner_errMsg(wstr_msg);
                        }
                    }
                }
            }
            return wd_Limit;
        }

        /// <summary>
        /// Returns the box 4 maximum when the entered value is above it, and -9999 otherwise. In
        /// foot mode the text is read as a fraction. Example: a maximum of 50 with 55 entered
        /// returns 50.
        /// </summary>
        private double Check_HiLow_Normal_Check()
        {
            double wd_Limit = (double)this.NumericTextBox(4).MaxValue;
            double wd_Min = (double)this.NumericTextBox(4).MinValue;
            double wd_Text = 0;
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1)
            {
                wd_Text = uc.fraction2decimal(this.NumericTextBox(4).Text);
            }
            else
            {
                wd_Text = ClsSTC_GLB.STC_GLB.Cnvrt_Double(this.NumericTextBox(4).Text);
            }
            if (wd_Text <= wd_Limit)
            {
                wd_Limit = -9999;
            }
            return wd_Limit;
        }

        /// <summary>
        /// Looks up the height limit for the type, the current model and its number of combined
        /// parts. Fails with a message when box 4, in the standard unit, exceeds that limit. Same
        /// level and a missing table row both pass.
        /// </summary>
        private bool
        Check_HiLow_DiffHigh(string ps_OutDR_Type)
        {
            bool wb_Flg = true;
            if (this.RadioButton(2).Checked == false)
            {
                int wi_OutDR_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_OutDR_Type);
                int wi_xColumn = 2;
                int wi_KbnMei = 4;
                int wi_Maker = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString());
                int wi_wikiOrder = wi_OutDR_Type;
                int wi_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Model"].ToString());
                DataTable wdt_wk = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombineName(Utils._dtRowOutdoor["Outdr_Model"].ToString());
                int wi_Kosu = wdt_wk.Rows.Count;
                wdt_wk = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DigitSevereTable(2, wi_xColumn, wi_KbnMei, wi_Maker, wi_wikiOrder, wi_Model, wi_Kosu);
                if (wdt_wk.Rows.Count > 0)
                {
                    double wd_Limit = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt_wk.Rows[0]["MaxValue"].ToString());
                    if (uc.CnvertStdLemgth(this.NumericTextBox(4).Text) > wd_Limit)
                    {
                        wb_Flg = false;
                        string ws_Limit = uc.CnvertActLemgth(wd_Limit,false);
                        string wstr_msg = Utils.get_ErrorMessage(ErrorMessageType.HiLowLimitError, new String[] { "0", ws_Limit });
                        ClsSTC_GLB.STC_GLB.StsStrp_NG(this.stsStrip, wstr_msg);
                        NumericTextBox(4).set_errorProvider = wstr_msg;
                        ClsSTC_GLB.STC_GLB.StsStrp_NG(this.stsStrip, wstr_msg);
                        disp_Owner_errMsg(wstr_msg);
                    }
                }
            }
            return wb_Flg;
        }

        /// <summary>
        /// Repeats the first two save checks before the outdoor list opens. A vertical interval
        /// message blocks without being shown here, while a height failure shows its own message.
        /// </summary>
        private bool reErrorCheck()
        {
            bool wb_Flg = true;
            // actual pipe length の len_v interval チェック
            string ws_Msg = gCF_Outdoor_New.Check_ActualPipe_VerticalInterval();
            if (ws_Msg != "")
            {
                wb_Flg = false;
            }
            else
            {
                // AlertCheck -> 35:Low temperature To 36:High temperature To
                if (Check_HiLowLimit_Temp(true) > 0)
                {
                    wb_Flg = false;
                }
            }
            return wb_Flg;
        }

        /// <summary>
        /// Only an Outdoor_Form or Piping_Form owner receives the message, and any other owner is
        /// ignored. An empty string clears the message.
        /// </summary>
        private void disp_Owner_errMsg(string ps_Msg)
        {
            // A screen shown inside another program's window (F/M) is not the owner, that window
            // is: the message goes to the screen shown.
            Form owner = Owner is Base_Form ? Owner : Base_Form._DispForm;
            if (owner.Name == "Outdoor_Form")
            {
                ((Outdoor_Form)owner).set_stsMessage = ps_Msg;
            }
            else if (owner.Name == "Piping_Form")
            {
                ((Piping_Form)owner).set_stsMessage = ps_Msg;
            }
        }

        /// <summary>
        /// Simple mode always hides the slim group. Otherwise the type decides, and the group is
        /// hidden again when any connected indoor unit, other than one just removed, is a future
        /// unit. Entry 0 of the tree list, the outdoor, is skipped.
        /// </summary>
        private void GroupBox6_Visible()
        {
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 1)
            {
                // Simpleモード(ver.3: 簡易計算)
                groupBox6.Visible = false;
            }
            else
            {
                string ws_Sel = ((System.Data.DataRowView)(this.combType.SelectedItem))["ValueMember"].ToString();
                groupBox6.Visible = CM.SlimPipeGrBox_Visible(ws_Sel);

                // 複数台接続で未来予測対応機がある時は、slim・下方分岐器はチェックしない
                int wi = 0;
                System.Data.DataTable wdt_IndoorNew = gdt_IndoorCopy.Clone();
                wdt_IndoorNew.Clear();
                List<string> IndrList = evviren_TreeView1.selectedNodes;
                IndrList.Remove(gs_RemvIndoor);
                foreach (string ls_IndrIndx in IndrList)
                {
                    if (wi != 0)
                    {
                        DataRow dr = gdt_IndoorCopy.Rows.Find(new object[] { Convert.ToInt32(ls_IndrIndx), Utils._Series });
                        if (dr != null)
                        {
                            DataRow ndr = wdt_IndoorNew.NewRow();
                            ndr.ItemArray = dr.ItemArray;
                            wdt_IndoorNew.Rows.Add(ndr);
                        }
                    }
                    wi++;
                }
                if (CM.IsInclude_FutureUnit(wdt_IndoorNew))
                {
                    groupBox6.Visible = false;
                }
            }
        }

        /// <summary>
        /// On OK, indoor partial flags, percentages and the connect value come from the dialog's
        /// results. combPct is set under gb_ForcedSet so its handler stays quiet, and one
        /// recalculation runs, with the slim flag put back after it. Example: if the dialog returns
        /// Parcial_C 70, the label shows 70 followed by the unit text.
        /// </summary>
        private void Open_ParcialForm()
        {
            Parcial_Form wfrm_Parcial = new Parcial_Form();
            wfrm_Parcial.OutdoordtRow = Utils._dtRowOutdoor;
            wfrm_Parcial.Indoors = gdt_Indoor;
            wfrm_Parcial.StartPosition = FormStartPosition.CenterParent;
            if (wfrm_Parcial.ShowDialog() == DialogResult.OK)
            {
                DataTable wdt_Indoor = wfrm_Parcial.Indoors;
                DataRow wdtr_Outoor = wfrm_Parcial.OutdoordtRow;
                Set_ParcialGlag2Indoor(wdt_Indoor);
                gb_ForcedSet = true;
                Utils._dtRowOutdoor["PercialFlg"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtr_Outoor["PercialFlg"].ToString());
                Utils._dtRowOutdoor["Parcial_C"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtr_Outoor["Parcial_C"].ToString());
                Utils._dtRowOutdoor["Parcial_H"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtr_Outoor["Parcial_H"].ToString());
                Utils._dtRowOutdoor["IndoorParcial_C"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtr_Outoor["IndoorParcial_C"].ToString());
                Utils._dtRowOutdoor["IndoorParcial_H"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtr_Outoor["IndoorParcial_H"].ToString());
                Utils._dtRowOutdoor["Connect"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtr_Outoor["Connect"].ToString());

                combPct.SelectedValue = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtr_Outoor["Connect"].ToString());
                gb_ForcedSet = false;
                int wi_slimFlag = 0;
                if (Need_CalcSlimPipe())
                {
                    wi_slimFlag = 1;
                }
                OutdoorSystemizedCalc(0, Need_CalcSlimPipe());
                Set_SlimFlag(wi_slimFlag);
                this.lbl_prtlC.Text = Utils._dtRowOutdoor["Parcial_C"].ToString() + Utils.Get_stringUnit(15, 0, 0);
                this.lbl_prtlH.Text = Utils._dtRowOutdoor["Parcial_H"].ToString() + Utils.Get_stringUnit(15, 0, 0);
            }
        }

        /// <summary>
        /// Matches rows by index and series and copies only PercialFlg; rows not found in
        /// gdt_Indoor are skipped.
        /// </summary>
        private void Set_ParcialGlag2Indoor(DataTable pdt_Indoor)
        {
            foreach (DataRow dr in pdt_Indoor.Rows)
            {
                DataRow ndr = gdt_Indoor.Rows.Find(new object[] {dr["INDR_Index"].ToString(),Utils._Series});
                if (ndr != null)
                {
                    ndr["PercialFlg"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["PercialFlg"].ToString());
                }
            }
        }

        private void Reset_Indoor_Parcial()
        {
            for (int loph = 0; loph < this.gdt_Indoor.Rows.Count; loph++)
            {
                this.gdt_Indoor.Rows[loph]["PercialFlg"] = 0;
            }
        }

        /// <summary>
        /// The partial load button is usable only while partial load is selected.
        /// </summary>
        private void ParcialBtnCntrol()
        {
            if (radioButton4.Checked)
            {
                this.button7.Enabled = false;
            }
            else
            {
                this.button7.Enabled = true;
            }
        }

        /// <summary>
        /// A full-load unit rules out partial load. Full load is forced with g_initFlg raised, so
        /// the radio handler does not recalculate, and the row's flag is cleared.
        /// </summary>
        private void IncludeFutureUnit_FullLoad(DataTable pdt_Indoors)
        {
            if (CM.IsInclude_FutureUnit(pdt_Indoors))
            {
                // フルロード空調室内機が含まれていた場合は操作パネバンはだせないので流用
                g_initFlg = true;
                this.radioButton4.Checked = true;
                Utils._dtRowOutdoor["PercialFlg"] = 0;
                g_initFlg = false;
            }
        }

        // 部分負荷フラグ系
        private void Partial_Lbl_Visible(bool pb_abl)
        {
            // Refreshes the percentage texts from the row and shows or hides the partial labels. A
            // cooling-only type (CHFlag 1) always hides the heating pair.
            this.lbl_prtlC.Text = Utils._dtRowOutdoor["Parcial_C"].ToString() + Utils.Get_stringUnit(15, 0, 0);
            this.lbl_prtlH.Text = Utils._dtRowOutdoor["Parcial_H"].ToString() + Utils.Get_stringUnit(15, 0, 0);
            this.label16.Visible = pb_abl;
            this.label17.Visible = pb_abl;
            this.lbl_prtlC.Visible = pb_abl;
            this.lbl_prtlH.Visible = pb_abl;
            string ws_Sel = ((System.Data.DataRowView)(this.combType.SelectedItem))["ValueMember"].ToString();
            int wi_CHFlag = DA.Get_OutdoorType_CHFlag(ws_Sel);
            if (wi_CHFlag == 1)
            {
                this.label17.Visible = false;
                this.lbl_prtlH.Visible = false;
            }

        }

        /// <summary>
        /// Resets the unit's percentages to the preference defaults; used when switching to partial
        /// load after load.
        /// </summary>
        private void Partial_Default()
        {
            Utils._dtRowOutdoor["Parcial_C"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Parcial_C"].ToString());
            Utils._dtRowOutdoor["Parcial_H"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Parcial_H"].ToString());
        }
        
        /// <summary>
        /// Only rows whose Outdr_Index is 0 are touched.
        /// </summary>
        private void Reset_NotConnectedIndoor_PartialFlag()
        {
            for (int i = 0; i < gdt_IndoorCopy.Rows.Count; i++)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_IndoorCopy.Rows[i]["Outdr_Index"].ToString()) == 0)
                {
                    gdt_IndoorCopy.Rows[i]["PercialFlg"] = 0;
                }
            }
        }

        /// <summary>
        /// Update mode copies this outdoor's data into local tables, so drags can change them and
        /// only the OK path writes them back. The Dx pipe and remote-group tables also get indoor
        /// indices from gdt_Indoor. Add mode starts with empty connection, RB and pipe tables and
        /// leaves the Dx and remote-group tables null, which Clear_ConnectInfo_etc allows for.
        /// </summary>
        private void Get_ConnectInfFromMamory()
        {
            if (gi_Mode == 1)
            {
                DataView wdt_View = CM.MakeDtView_PPLengthOntr(gi_OutdrIdx.ToString());
                this.gdt_OutdoorPP = wdt_View.ToTable();

                wdt_View = CM.MakeDtView_Connect(gi_OutdrIdx.ToString());
                this.gdt_Connect = wdt_View.ToTable();
                // Series without the RB connection table (F/M) get no view: no RB rows, as
                // Delete_DanRbConnectInfo leaves them without heat recovery.
                wdt_View = CM.MakeDtView_RbConnect(gi_OutdrIdx.ToString());
                this.gdt_RbConnect = wdt_View == null ? null : wdt_View.ToTable();
                wdt_View = CM.MakeDtView_PPLengthInner(gi_OutdrIdx.ToString());
                this.gdt_IndoorPP = wdt_View.ToTable();
                wdt_View = CM.MakeDtView_PPLength_Dx(gi_OutdrIdx.ToString());
                this.gdt_PPDxLength = wdt_View.ToTable().Copy();
                CM.Add_IndoorIndex2DxPP(ref this.gdt_PPDxLength,this.gdt_Indoor);
                wdt_View = CM.MakeDtView_RemoConGr(gi_OutdrIdx.ToString());
                this.gdt_RcGr = wdt_View.ToTable().Copy();
                CM.Add_IndoorIndex2RcGr(ref this.gdt_RcGr, this.gdt_Indoor);
            }
            else
            {
                this.gdt_Connect = new DataTable();
                this.gdt_RbConnect = new DataTable();
                this.gdt_IndoorPP = new DataTable();
            }
        }

        /// <summary>
        /// Writes all six snapshots back for this outdoor. Called only after a successful save
        /// without a type change.
        /// </summary>
        private void Set_OrderData2Momory(DataTable pdt_Indoor)
        {
            CM.Update_ConnectInf(gi_OutdrIdx, gdt_Connect);
            CM.Update_RbConnect(this.gi_OutdrIdx, this.gdt_RbConnect, this.gi_HrFlag);
            CM.Update_PPLength(gi_OutdrIdx, gdt_IndoorPP, Utils._dtRowOutdoor);
            CM.Update_DxPPLength(gi_OutdrIdx, gdt_PPDxLength, pdt_Indoor);
            CM.Update_RmConGr(gi_OutdrIdx, gdt_RcGr,pdt_Indoor);
            CM.Update_OutdoorPPLength(gi_OutdrIdx, gdt_OutdoorPP, Utils._dtRowOutdoor);
        }

        /// <summary>
        /// Removes one connection position from the snapshots in update mode. Copies go to
        /// Indoor_Delete_Class: pipe lengths only for a piped unit, RB rows only for heat recovery.
        /// The class's tables then replace gdt_Connect, gdt_RbConnect and gdt_IndoorPP.
        /// </summary>
        private void Delete_DanRbConnectInfo(int pi_CnectOrder)
        {
            if (gi_Mode == 0)
            {
                return;
            }
            Indoor_Delete_Class IDmem = new Indoor_Delete_Class();
            IDmem.OutdoorIndex = this.gi_OutdrIdx;
            IDmem.HeatReconery = this.gi_HrFlag;
            IDmem.Dtbl_Indoor = this.gdt_Indoor.Copy();
            IDmem.Dtbl_Connect = this.gdt_Connect.Copy();

            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["PipeInFlg"].ToString()) == 1)
            {
                IDmem.Dtbl_PpLength = this.gdt_IndoorPP.Copy();
            }
            else
            {
                IDmem.Dtbl_PpLength = null;
            }
            if (this.gi_HrFlag == 1)
            {
                IDmem.Dtbl_RbConnect = this.gdt_RbConnect.Copy();
            }
            IDmem.Engine_Delete_Indoor(pi_CnectOrder);
            this.gdt_Connect = IDmem.Dtbl_Connect;
            this.gdt_RbConnect = IDmem.Dtbl_RbConnect;
            this.gdt_IndoorPP = IDmem.Dtbl_PpLength;
        }

        /// <summary>
        /// Moves dropped keys to the end. Each one is removed from positions 1 onward, so the
        /// outdoor at 0 is never removed, then all are appended in drop order. Example:
        /// ["9","3","5","7"] with "5" dropped gives ["9","3","7","5"]; a key not yet in the list is
        /// just appended.
        /// </summary>
        private void AddLastPos_ConnectList(ref List<string> p_ConnectList, List<ListViewItemEx> p_AddItems)
        {
            // 最初に特定indoorを削除
            foreach (ListViewItemEx wlvItem in p_AddItems)
            {
                for (int i = 1; i < p_ConnectList.Count; i++)
                {
                    if (p_ConnectList[i] == wlvItem.ItemKey)
                    {
                        p_ConnectList.RemoveAt(i);
                        break;
                    }
                }
            }
            // その後に追加
            foreach (ListViewItemEx wlvItem in p_AddItems)
            {
                p_ConnectList.Add(wlvItem.ItemKey);
            }
        }

        /// <summary>
        /// wi_CnectOrder is the number of indoor units before the drop: list length minus added
        /// units minus the outdoor. Example: 1 outdoor, 2 old and 2 new units give 5 − 2 − 1 = 2.
        /// With no earlier units, or when the snapshot has a different number of Dan 0 rows, all
        /// snapshots are cleared instead. Otherwise a header level may be added, and the new units
        /// get orders 3 then 4, with pipe rows for a piped unit.
        /// </summary>
        private void Add_DanRbConnectInfo(List<string> p_ConnectList, List<ListViewItemEx> p_AddItems)
        {
            int wi_CnectOrder = p_ConnectList.Count - p_AddItems.Count - 1;
            if (wi_CnectOrder <= 0)
            {
                Clear_ConnectInfo_etc();
                return;
            }
            DataRow[] wdr_Zero = this.gdt_Connect.Select("Dan = 0");
            if (wi_CnectOrder != wdr_Zero.Length)
            {
                // 台数が不一致(表示されているのが一台の場合)など、表示と要DBFと不一致・・・今回は想定外で。
                Clear_ConnectInfo_etc();
                return;
            }
            Add_ZeroDan();
            foreach (ListViewItemEx wlvItem in p_AddItems)
            {
                wi_CnectOrder++;
                int i = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wlvItem.ItemKey);
                DataRow[] drwIndr = gdt_IndoorCopy.Select(string.Format("INDR_Index = {0}", i));
                if (drwIndr.Length != 0)
                {
                    int wi_CnectDan = Add_ConnectInfo(wi_CnectOrder, drwIndr[0]);
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["PipeInFlg"].ToString()) == 1)
                    {
                        Add_PPlength(wi_CnectOrder, wi_CnectDan);
                    }
                }
            }
        }

        /// <summary>
        /// True when the first connection's Dan 0 row has HdrInfo 1, or when there is no Dan 0 row
        /// for it with HdrInfo 0 and SPInfo 0 or 1.
        /// </summary>
        private bool Need_ZeroDan_Header()
        {
            bool wb_Flg = false;
            // header分岐が有るかどうか
            if (gdt_Connect.Select("CnectOrder = 1 And Dan = 0 And HdrInfo = 1").Length == 1)
            {
                wb_Flg = true;
            }

            // 先頭室内機が8Pr以外の下方分岐器を接続していない場合
            // もしくはDanNo 1の接続工事タイプが10以上
            else if (gdt_Connect.Select("CnectOrder = 1 And Dan = 0 And HdrInfo = 0 And ( SPInfo = 0 or SPInfo = 1)").Length == 0)
            {
                wb_Flg = true;
            }
            return wb_Flg;
        }

        /// <summary>
        /// When a header is needed, every Dan moves one level down, and a new Dan 0 row is added
        /// for each old one, with orders 1, 2 and so on and SPInfo 1 on the first. Example: two Dan
        /// 0 rows become Dan 1, and two new Dan 0 rows with orders 1 and 2 are added. The outdoor
        /// index comes from the first existing row.
        /// </summary>
        private void Add_ZeroDan()
        {
            bool wb_Flg = false;
            if (Need_ZeroDan_Header())
            {
                wb_Flg = true;
            }
            else if (CM.Is_AllIndoor_Rb4Multi_Linking(gdt_RbConnect))
            {
                wb_Flg = true;
            }
            if (wb_Flg)
            {
                // danを+1する=dan 0 の前に作る
                DataRow[] wdr_DanZero = this.gdt_Connect.Select("Dan = 0");
                string ws_OutdrIndex = "";
                for (int i = 0; i < gdt_Connect.Rows.Count; i++)
                {
                    gdt_Connect.Rows[i]["Dan"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_Connect.Rows[i]["Dan"].ToString()) + 1;
                    if (ws_OutdrIndex == "")
                    {
                        ws_OutdrIndex = gdt_Connect.Rows[i]["Outdr_Index"].ToString();
                    }
                }
                for (int i = 0; i < wdr_DanZero.Length; i++)
                {
                    DataRow ndr = gdt_Connect.NewRow();
                    ndr["Outdr_Index"] = ws_OutdrIndex;
                    ndr["Series"] = Utils._Series;
                    ndr["CnectOrder"] = i + 1;
                    ndr["Dan"] = 0;
                    ndr["DanInfo"] = 1;
                    ndr["HdrInfo"] = 0;
                    ndr["SPInfo"] = 0;
                    if (i == 0)
                    {
                        ndr["SPInfo"] = 1;
                    }
                    ndr["Sum_INDR_ModelCD_Hor"] = 0;
                    ndr["Sum_INDR_ModelCD_Ver"] = 0;
                    this.gdt_Connect.Rows.Add(ndr);
                }
            }
        }

        /// <summary>
        /// Adds the rows for one new unit at pi_Order: Dan 0 always; Dan 1 with SPInfo 10 and an RB
        /// row for heat recovery; and one more Dan with SPInfo 100 for types 30001 and 30002.
        /// Returns the last Dan used: 2 for a heat-recovery outdoor with such a unit, 0 for
        /// neither.
        /// </summary>
        private int Add_ConnectInfo(int pi_Order, DataRow pdtR_Indoor)
        {
            int wi_Dan = 0;
            DataRow ndr = gdt_Connect.NewRow();
            ndr["Outdr_Index"] = gi_OutdrIdx;
            ndr["Series"] = Utils._Series;
            ndr["CnectOrder"] = pi_Order;
            ndr["Dan"] = wi_Dan;
            ndr["DanInfo"] = 1;
            ndr["HdrInfo"] = 0;
            ndr["SPInfo"] = 0;
            ndr["Sum_INDR_ModelCD_Hor"] = 0;
            ndr["Sum_INDR_ModelCD_Ver"] = 0;
            gdt_Connect.Rows.Add(ndr);
            int INDR_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtR_Indoor["INDR_Type"].ToString());
            string ws_Indr_TC = pdtR_Indoor["Rer_TC"].ToString();
            // VCの場合Req_HC / Req_TC
            if (INDR_Type == 30001 || INDR_Type == 30002)
            {
                ws_Indr_TC = pdtR_Indoor["Req_TC"].ToString();
            }

            if (this.gi_HrFlag == 1)
            {
                wi_Dan++;
                ndr = gdt_Connect.NewRow();
                ndr["Outdr_Index"] = gi_OutdrIdx;
                ndr["Series"] = Utils._Series;
                ndr["CnectOrder"] = pi_Order;
                ndr["Dan"] = wi_Dan;
                ndr["DanInfo"] = pi_Order;
                ndr["HdrInfo"] = 0;
                ndr["SPInfo"] = 10;
                ndr["Sum_INDR_ModelCD_Hor"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ws_Indr_TC);
                ndr["Sum_INDR_ModelCD_Ver"] = 0;
                gdt_Connect.Rows.Add(ndr);
                this.Add_RbConnectInfo(pi_Order, pdtR_Indoor["CHFlag"].ToString());
            }
            // VC
            if (INDR_Type == 30001 || INDR_Type == 30002)
            {
                wi_Dan++;
                ndr = gdt_Connect.NewRow();
                ndr["Outdr_Index"] = gi_OutdrIdx;
                ndr["Series"] = Utils._Series;
                ndr["CnectOrder"] = pi_Order;
                ndr["Dan"] = wi_Dan;
                ndr["DanInfo"] = pi_Order;
                ndr["HdrInfo"] = 0;
                ndr["SPInfo"] = 100;
                ndr["Sum_INDR_ModelCD_Hor"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ws_Indr_TC);
                ndr["Sum_INDR_ModelCD_Ver"] = 0;
                gdt_Connect.Rows.Add(ndr);
            }
            return wi_Dan;
        }

        /// <summary>
        /// Only for heat recovery. NozzleNo and RB_Mconnect start at 0, and RBInfo follows CHFlag
        /// as the notes say.
        /// </summary>
        private void Add_RbConnectInfo(int pi_Order, string ps_CHFlag)
        {
            if (this.gi_HrFlag == 1)
            {
                DataRow ndr2 = gdt_RbConnect.NewRow();
                ndr2["Outdr_Index"] = gi_OutdrIdx;
                ndr2["Series"] = Utils._Series;
                ndr2["CnectOrder"] = pi_Order;
                int wi_RB = 0; // MIX
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_CHFlag) == 1)
                {
                    wi_RB = 1; // 冷房
                }
                ndr2["RBInfo"] = wi_RB;
                ndr2["NozzleNo"] = 0;
                ndr2["RB_Mconnect"] = 0;
                this.gdt_RbConnect.Rows.Add(ndr2);
            }
        }

        /// <summary>
        /// Adds one zero-length pipe row for each Dan from 0 through pi_Dan inclusive, so a return
        /// of 2 from Add_ConnectInfo gives three rows.
        /// </summary>
        private void Add_PPlength(int pi_Order, int pi_Dan)
        {
            for (int loph = 0; loph <= pi_Dan; loph++)
            {
                DataRow ndr = gdt_IndoorPP.NewRow();
                ndr["Outdr_Index"] = gi_OutdrIdx;
                ndr["Series"] = Utils._Series;
                ndr["CnectOrder"] = pi_Order;
                ndr["Dan"] = loph;
                ndr["Plength"] = 0;
                ndr["Plength_ft"] = "0";
                gdt_IndoorPP.Rows.Add(ndr);
            }
        }

        /// <summary>
        /// Empties each snapshot that exists; null tables are skipped.
        /// </summary>
        private void Clear_ConnectInfo_etc()
        {
            if (this.gdt_Connect != null)
            {
                gdt_Connect.Clear();
            }
            if (this.gdt_RbConnect != null)
            {
                gdt_RbConnect.Clear();
            }
            if (this.gdt_IndoorPP != null)
            {
                gdt_IndoorPP.Clear();
            }
            if (this.gdt_PPDxLength != null)
            {
                gdt_PPDxLength.Clear();
            }
            if (this.gdt_RcGr != null)
            {
                gdt_RcGr.Clear();
            }
        }

        /// <summary>
        /// TreeViewのItemHeightを大きくとって,28台表示でも見れるようにする
        /// </summary>
        private void Set_Treeview_ItemHeight()
        {
            // Uses the larger of the load list count and gdt_Indoor's row count. A value of 28 or
            // more sets an item height of 20; fewer leaves the height unchanged.
            int li_Max = 0;
            if (g_SysList != null)
            {
                li_Max = g_SysList.Count;
            }
            if (this.gdt_Indoor != null)
            {
                if (this.gdt_Indoor.Rows.Count > li_Max)
                {
                    li_Max = this.gdt_Indoor.Rows.Count;
                }
            }
            if (li_Max >= 28)
            {
                this.evviren_TreeView1.Set_ItemHeight = 20;// 24以下はテスト済み
            }
        }
        /// <summary>
        /// SlimPipe_Form追加の時は無し
        /// </summary>
        /// <param name="p_ConnectList"></param>
        private void Redisp_TreeView(List<string> p_ConnectList)
        {
            // 接続順に追加。ここ分かりずらい。。。
            evviren_TreeView1.NodeClear = true;
            // Rebuilds the cleared tree in the given order: the outdoor node, then the indoor keys
            // from position 1.
            AddOutdoorNode();
            for (int i = 1; i < p_ConnectList.Count; i++)
            {
                addIndoorNode(p_ConnectList[i]);
            }
            evviren_TreeView1.NodeExpand = 0;
        }

        private void Control_DisplayItem()
        {
            // Simple mode passes the cooling, heating and airflow groups to SimpleSetting_Class,
            // with a new empty group for the room, and hides the slim group.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 1)
            {
                SimpleSetting_Class wCls_Simple = new SimpleSetting_Class();
                wCls_Simple.GropBox_Cooling = groupBox2;
                wCls_Simple.GropBox_Heating = groupBox3;
                wCls_Simple.GropBox_Airflow = groupBox4;
                wCls_Simple.GropBox_Room = new System.Windows.Forms.GroupBox();
                wCls_Simple.Control_OutdoorDisplayItem(1);

                groupBox6.Visible = false; // Downsizingはnot support
            }
        }
        // dtbIndoor
        private string Get_IndoorPipeDia(string pw_INDR_Model)
        {
            // Joins the two sizes with " x ", and an empty first size gives an empty string.
            // Example: "6.35" and "12.7" give "6.35 x 12.7".
            string ws_PipeDia = "";
            string[] wstr_Pipe = DA.Get_Indoor_PipeDis(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pw_INDR_Model));
            if (wstr_Pipe[0] != "")
            {
                ws_PipeDia = wstr_Pipe[0] + " x " + wstr_Pipe[1];
            }
            return ws_PipeDia;
        }

        /// <summary>
        /// Opens an Indoor_List_Form in mode 2 beside groupBox1, with the current type as its
        /// INDR_Model. On OK, the returned value is selected in combType.
        /// </summary>
        private void Disp_OutdoorList()
        {
            Indoor_List_Form wfrm_IndrList = new Indoor_List_Form(2); // mode=2
            wfrm_IndrList.INDR_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ((System.Data.DataRowView)(this.combType.SelectedItem))["ValueMember"].ToString());
            wfrm_IndrList.StartPosition = FormStartPosition.Manual;
            wfrm_IndrList.Left = this.Left + groupBox1.Width;
            wfrm_IndrList.Top = this.Top;
            if (wfrm_IndrList.ShowDialog() == DialogResult.OK)
            {
                combType.SelectedValue = wfrm_IndrList.INDR_Model;
            }
        }

        /// <summary>
        /// true shows the selector modeless, owned by this form and placed from its location; false
        /// only hides it. FormStatus records which, for FormClosing.
        /// </summary>
        private void OutdrSelectList_FormControl(bool pb_Flg)
        {
            this.gfrm_InOutDrSelct.FormStatus = pb_Flg;
            if (pb_Flg == true)
            {
                gfrm_InOutDrSelct.Hide();
                gfrm_InOutDrSelct.Owner = this;
                gfrm_InOutDrSelct.PararentLocation = this.Location;
                gfrm_InOutDrSelct.Show(this);
                gfrm_InOutDrSelct.Focus();
            }
            else
            {
                gfrm_InOutDrSelct.Hide();
            }
        }

        /// <summary>
        /// At save, puts the default sensor kit on the indoor rows when the outdoor needs it, and
        /// removes it otherwise.
        /// </summary>
        private void Add_PressSensorKit(DataRow pdr_Outdoor, DataTable pdt_Indoor)
        {
            if (DA.IsNecessary_PressSensorKit(pdr_Outdoor) == true)
            {
                DA.Put_PressSensorKit_DefaultIndoor(pdt_Indoor);
            }
            else
            {
                DA.Remove_PressSensorKit(pdt_Indoor);
            }
        }

        /// <summary>
        /// When the kit is needed, SlmPPFlg is cleared, the slim group is disabled, and label19
        /// shows the message followed by the kit name. Otherwise label19 is cleared and the slim
        /// group is enabled, with its visibility decided by type except in simple mode.
        /// </summary>
        private void IsNecessary_PressSensorKit()
        {
            DataAccessIF_Class DBM = new DataAccessIF_Class();
            if (DA.IsNecessary_PressSensorKit(Utils._dtRowOutdoor) == true)
            {
                //　部分負荷はoutdoorで設定できるのみで、修正されたら削除しメムリーに上げるので.
                //　Slimflagのみで良い
                Utils._dtRowOutdoor["SlmPPFlg"] = 0;
                this.groupBox6.Enabled = false;
                string ws_Msg;
                string ws_PsKit = DBM.Get_PressSensorKit_Name(out ws_Msg);
                this.label19.Text = ws_Msg + " : " + ws_PsKit;
            }
            else
            {
                this.label19.Text = "";
                this.groupBox6.Enabled = true;
                // Simpleモード(ver.3: 簡易計算)
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 1)
                {
                    groupBox6.Visible = false;
                }
                else
                {
                    this.groupBox6.Visible = CM.SlimPipeGrBox_Visible(Utils._dtRowOutdoor["Outdr_Type"].ToString());
                }
            }
        }

        /// <summary>
        /// A default permission rate of 0 hides the permission rate controls for as long as the
        /// form is open.
        /// </summary>
        private void DispControl_PermissionRate()
        {
            DataTable wdtb_hwk = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Default_Preference();
            if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtb_hwk.Rows[0]["PermissionRate"].ToString()) == 0)
            {
                this.checkBox3.Visible = false;
                this.unitLabel7.Visible = false;
                this.nmTextBox5.Visible = false;
            }
        }

        /// <summary>
        /// -1だったら、中止.
        /// 0だったらそのまま進んでOK.
        /// 1だったらRcUnit以外でTypeをChangeする
        /// </summary>
        /// <returns></returns>
        private int Check_VacantPortLimitNos()
        {
            // Only for updating a heat-recovery unit. Each multi RB group (RBInfo 2, 3 or 4) is
            // measured once: Search_Rb_Multi gives its last row, and the loop jumps there. The
            // larger of the two vacant-port sums is compared with the type's limit, and going over
            // it asks a question: Yes gives 1 and No gives -1. Example: sums of 2 and 1 against a
            // limit of 1 bring up the prompt.
            int wi_Flg = 0;
            if (gi_Mode == 1 && gi_HrFlag == 1)
            {
                List<string> p_ConnectList = evviren_TreeView1.selectedNodes;
                string ws_OutDR_Type = ((System.Data.DataRowView)(this.combType.SelectedItem))["ValueMember"].ToString();
                int[] wi_VacantPorts = new int[2];
                int wi_Shut_Off_Valve = Utils.GetRbUnitShutOffValveFlag(gi_Shut_Off_Valve_Kind);
                for (int i = 0; i < gdt_RbConnect.Rows.Count; i++)
                {
                    int wi_RbInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.gdt_RbConnect.Rows[i]["RBInfo"].ToString());
                    if (wi_RbInfo == 2 || wi_RbInfo == 3 || wi_RbInfo == 4) // not Cool/Heat/MIX/HR
                    {
                        int wi_portNos = CM.Get_RbMulti_PortNos(wi_RbInfo);
                        int[] wi_FromTo = new int[] { i, i };
                        // 該当Rbへの接続室内機のIndoor Indexの最大値
                        wi_FromTo[1] = Search_Rb_Multi(i);
                        int[] wi_VacantPrtNos = Calc_vacantPortNos(p_ConnectList, ws_OutDR_Type, wi_portNos, wi_FromTo,wi_Shut_Off_Valve);
                        wi_VacantPorts[0] += wi_VacantPrtNos[0];
                        wi_VacantPorts[1] += wi_VacantPrtNos[1];
                        // ひたすら接続しているだけだから2番目以降は見なくて良し。
                        i = wi_FromTo[1];
                    }
                }
                int wi_Maxout = wi_VacantPorts[0];
                if (wi_Maxout < wi_VacantPorts[1])
                {
                    wi_Maxout = wi_VacantPorts[1];
                }
                if (this.DA.get_Rb_VcntPort_Nos_MaxLimit(ws_OutDR_Type) < wi_Maxout)
                {
                    wi_Flg = -1;
                    string ws_msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1280) + "\n" + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1281) + "\n" + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1282);
                    string ws_title = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(522);
                    if (MessageBox.Show(ws_msg, ws_title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        wi_Flg = 1;
                    }
                }
            }
            return (wi_Flg);
        }

        /// <summary>
        ///   指定範囲内で空いているPort数を返す
        /// </summary>
        /// <param name="p_ConnectList"></param>
        /// <param name="ps_OutDR_Type"></param>
        /// <param name="pi_PortNos"></param>
        /// <param name="pi_FrmTo"></param>
        /// <param name="pi_Shut_Off_Valve_Flag"></param>
        /// <returns>index:空き数</returns>
        private int[] Calc_vacantPortNos(List<string> p_ConnectList, string ps_OutDR_Type, int pi_PortNos, int[] pi_FrmTo, int pi_Shut_Off_Valve_Flag)
        {
            // Each port starts at -1, meaning unused. A unit found in gdt_Indoor sets its port to
            // its FutureFlag, but a port already at 0 stays 0. A port holding exactly one unit may
            // spread its value over the range Get_Occupacy_Ports returns. Returns the two counts
            // from HowMany_VacantPortNos. Tree positions are offset by one because entry 0 is the
            // outdoor.
            int[] wiRtn = new int[pi_PortNos];
            int[] wi_Occ1 = new int[pi_PortNos]; // ポート毎の接続台数
            double[] wd_Occ1 = new double[pi_PortNos];
            int wi_Port; //---Port番号
            double wd_Temp;
            int wi_idx2;

            for (int i = 0; i < pi_PortNos; i++)
            {
                wiRtn[i] = -1;
                wi_Occ1[i] = 0;
            }
            // 未接続も読みに来るから重複は起こらない。
            DataTable wdt_Rb4Indr = Make_Rb4Indoors_Data(p_ConnectList, pi_FrmTo);
            // 対象Rb配管の接続台数 :load by メムリー
            int wi_Nos = 0;
            for (int i = pi_FrmTo[0]; i <= pi_FrmTo[1]; i++)
            {
                // dtbIndoorに未登録の台（最後尾追加台）で下方分岐器が無くてdtbIndoorに未登録の台は除く
                if (gdt_Indoor.Select(string.Format("INDR_Index = {0} And Series = {1}", p_ConnectList[i + 1], Utils.StringAdd(Utils._Series))).Length != 0)
                {
                    // RBnozzle truble avoid
                    wi_Port = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.gdt_RbConnect.Rows[i]["NozzleNo"].ToString());
                    if (wi_Port > 0)
                    {
                        if (wi_Port <= pi_PortNos)
                        {
                            if (wi_Nos < wdt_Rb4Indr.Rows.Count)
                            {
                                int wiFutureFlag = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt_Rb4Indr.Rows[wi_Nos]["FutureFlag"].ToString());
                                wd_Temp = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt_Rb4Indr.Rows[wi_Nos]["INDR_ModelCD"].ToString());
                                // 上方分岐器がPort1に入った場合はPort2を塞ぐ為。
                                if (wiRtn[wi_Port - 1] != 0)
                                {
                                    wiRtn[wi_Port - 1] = wiFutureFlag;
                                }
                                wi_Occ1[wi_Port - 1] += 1;
                                wd_Occ1[wi_Port - 1] += wd_Temp;
                            }
                        }
                    }
                }
                wi_Nos++;
            }
            if (pi_PortNos > 1)
            {
                for (wi_Port = 0; wi_Port < wi_Occ1.Length; wi_Port++)
                {
                    if (wi_Occ1[wi_Port] == 1)
                    {
                        int wi_Enpi = wiRtn[wi_Port];
                        // 水平分配器の範囲を調べる
                        int[] wi_FrTo = CM.Get_Occupacy_Ports(pi_PortNos,wi_Port, wd_Occ1[wi_Port], ps_OutDR_Type, pi_Shut_Off_Valve_Flag);
                        if (wi_FrTo[1] > wi_FrTo[0])
                        {
                            for (wi_idx2 = wi_FrTo[0]; wi_idx2 <= wi_FrTo[1]; wi_idx2++)
                            {
                                wiRtn[wi_idx2] = wi_Enpi;
                            }
                        }
                    }
                }
            }
            int[] wi_Rtns = new int[2];
            // 下方分岐器で固まるから.
            for (int i = 0; i < 2; i++)
            {
                wi_Rtns[i] = HowMany_VacantPortNos(i, wiRtn);
            }
            return wi_Rtns;
        }

        /// <summary>
        /// Kind 0 counts the ports that are not 0, but returns 0 if no port is 0; kind 1 counts the
        /// ports still at -1. Example: [0, -1, 1, -1] gives 3 and 2, and [-1, -1] gives 0 and 2.
        /// </summary>
        private int HowMany_VacantPortNos(int pi_Kind,int[] pi_FuturePort)
        {
            int wi_Rtn = 0;
            // 全未使用の場合は0を返す。パイプに表示をしない処理
            bool wb_Flg = true;
            for (int j = 0; j < pi_FuturePort.Length; j++)
            {
                if (pi_FuturePort[j] == 0)
                {
                    wb_Flg = false;
                }
                if (pi_Kind == 0)
                {
                    if (pi_FuturePort[j] != 0)
                    {
                        wi_Rtn++;
                    }
                }
                else if (pi_Kind == 1 && pi_FuturePort[j] == -1)
                {
                    wi_Rtn++;
                }
            }
            if (pi_Kind == 0)
            {
                if (wb_Flg)
                {
                    wi_Rtn = 0;
                }
            }
            return wi_Rtn;
        }

        private DataTable Make_Rb4Indoors_Data(List<string> p_ConnectList, int[] pi_FrmTo)
        {
            // Builds supply rows for positions pi_FrmTo[0] to pi_FrmTo[1], reading tree entry i +
            // 1. Units not found in gdt_Indoor are left out, so the table can have fewer rows than
            // the range.
            DataTable wdtRtn = CM.Make_SupplyRb4Indoors();
            for (int i = pi_FrmTo[0]; i <= pi_FrmTo[1]; i++)
            {
                DataRow[] wdrRds = gdt_Indoor.Select(string.Format("INDR_Index = {0} And Series = {1}", p_ConnectList[i + 1], Utils.StringAdd(Utils._Series)));
                if (wdrRds.Length != 0)
                {
                    DataRow ndr = wdtRtn.NewRow();
                    ndr["INDR_Index"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdrRds[0]["INDR_Index"].ToString());
                    ndr["INDR_ModelCD"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorModelCD(wdrRds[0]["INDR_Model"].ToString());
                    ndr["CHFlag"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdrRds[0]["CHFlag"].ToString());
                    ndr["FutureFlag"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdrRds[0]["FutureFlag"].ToString());
                    ndr["Supply"] = 0;
                    wdtRtn.Rows.Add(ndr);
                }
            }
            return wdtRtn;
        }

        /// <summary>
        ///       Nozzle毎に分割されている場合があるから、
        ///       Port有る個数分に分割されているところを見つけ、
        ///       Indexの値を一つに取りまとめる処理
        ///       制約は対象Rbに始まり次のRb0までを調べる
        /// </summary>
        /// <param name="pi_Oder"></param>
        /// <returns></returns>
        private int Search_Rb_Multi(int pi_Oder)
        {
            // 最終oderposを返す
            int li_Rtn = pi_Oder;
            // find next Rb multi
            bool wb_Flg = false;
            // Finds the last row of the group that starts at pi_Oder: the row before the next row
            // whose RBInfo is not -1, or else the final row. Example: RBInfo 2, -1, -1, 0 from 0
            // returns 2, and 3, -1 returns 1.
            for (int loph = pi_Oder + 1; loph < gdt_RbConnect.Rows.Count; loph++)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_RbConnect.Rows[loph]["RBInfo"].ToString()) != -1)
                {
                    li_Rtn = loph - 1;
                    wb_Flg = true;
                    break;
                }
            }
            if (wb_Flg == false)
            {
                li_Rtn = this.gdt_RbConnect.Rows.Count - 1;
            }
            return li_Rtn;
        }

        /// <summary>
        /// True when the new type allows fewer vacant ports than the type at load, and its limit is
        /// above 0. Example: 4 to 2 gives true; 4 to 0 and 2 to 4 give false.
        /// </summary>
        private bool Is_Change_VacantPortLimitNos(string ps_Outdr_Type)
        {
            // old New
            int wi_Old = DA.get_Rb_VcntPort_Nos_MaxLimit(gs_RmOutdr_Type);
            int wi_New = DA.get_Rb_VcntPort_Nos_MaxLimit(ps_Outdr_Type);
            // 空きポートが許容限界値以上に変わる時　（例.RCでない機種になる時）
            return wi_Old > wi_New && wi_New > 0;
        }
        
        /// <summary>
        /// 初期化時は何も見ないで接続する為、
        /// Rb-2,-4にRb-1が混在して.接続される事は無いのだが
        /// RC対応で追加の制御が入ったので
        /// こうしているが、Multi制御だからこそ要るチェック事項か。。
        /// 室内機追加後の台数やポートのチェックではない。。
        /// </summary>
        /// <returns>Falseは混在NG.Trueは混在OK</returns>
        private bool Check_RbPortNos()
        {
            // Returns the result of CM.Check_RbPortNos as it is; the needed and available counts
            // are not used.
            int wi_Need = 0;
            int wi_Have = 0;
            return CM.Check_RbPortNos(Utils._dtRowOutdoor,this.gdt_RbConnect,out wi_Need, out wi_Have);
        }
        
        /// <summary>
        /// Control regards the heating value.
        /// </summary>
        private void Control_HeatingValue_Able()
        {
            // 室内系 : 冷房専用機の場合は、500:non_able
            bool wb_flg = true;
            // A cooling-only type (CHFlag 1) hides the heating temperature and capacity controls.
            // The partial load handler then runs again for the checked radio to refresh its
            // labels, and after load that also recalculates.
            string ws_Sel = ((System.Data.DataRowView)(this.combType.SelectedItem))["ValueMember"].ToString();
            // 冷房専用:1
            int wi_CHFlag = DA.Get_OutdoorType_CHFlag(ws_Sel);
            if (wi_CHFlag == 1)
            {
                wb_flg = false;
            }
            label10.Visible = wb_flg;
            unitLabel2.Visible = wb_flg;
            nmTextBox2.Visible = wb_flg;
            label12.Visible = wb_flg;
            lbl_ACapa_H.Visible = wb_flg;
            unitLabel6.Visible = wb_flg;
            // ガンマ、under50%で冷房専業では
            if (radioButton5.Checked)
            {
                radioButton45_CheckedChanged(radioButton5, null);
            }
            else
            {
                radioButton45_CheckedChanged(radioButton4, null);
            }

        }
    }
}
