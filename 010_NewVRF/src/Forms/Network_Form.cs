/*
 * Edits two things in DataTables loaded when the form opens: which connected indoor units belong
 * to which network converter entry, and each entry's two remote controller types. The Load handler
 * fills gdt_Network with one row per entry, topped up to the stored count for controller IDs 21
 * and 22. It also fills gdt_NetworkDetail with unit-to-network rows, and two non-assigned tables
 * whose Assgnd flags decide what the unassigned tree, or the list in the SN series, shows. Drops,
 * removals, deletes and combo changes modify these tables and re-run validators that set
 * NetW_Status to 2 and post messages on stsStrip, then rebuild neW_TreeView1 and restore its
 * expansion by position, so parent node index must keep matching gdt_Network row index. OK
 * validates everything, rewrites the stored tables and recounts controllers, while Close writes
 * only controller counts.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using NewVRF.Modure;
using NewVRF.CustomTool;
using NewVRF.ClsSTC_GLB;
using NewVRF.Resources;


namespace NewVRF.Forms
{
    public partial class Network_Form : Form
    {
        private CommonModule CM = new CommonModule();
        private DataAccessIF_Class DIF = new DataAccessIF_Class();
        private DataAccess_Class    DA = new DataAccess_Class();

        /// <summary>
        /// Outdoor rows copied from Get_OKStatusOutdrData with two added int columns: CentralRC,
        /// filled in Load_NetworkControllers, and Assgnd, which Treat_NonAssn_Outdoor sets to 0
        /// while any of the unit's indoor rows is still unassigned.
        /// </summary>
        private DataTable gdt_NonAssn_Outdoor = new DataTable();
        /// <summary>
        /// Indoor rows from get_ConnectedIndoorData with the same two added columns; Assgnd becomes
        /// 1 once a gdt_NetworkDetail row names the unit. Lookups here by INDR_Index also supply
        /// CnectOrder, noNetWGr, LineNos and the link to the outdoor row.
        /// </summary>
        private DataTable gdt_NonAssn_Indoor  = new DataTable();
        /// <summary>
        /// One row per network converter entry, rows for controller ID 21 first and then 22,
        /// re-sorted by NetW_ExtnNo; its row order is the parent node order of neW_TreeView1, which
        /// every index-based tree call relies on.
        /// </summary>
        private DataTable gdt_Network         = new DataTable();
        /// <summary>
        /// Assignment rows: a row with Cnct_Kind 1 ties the indoor unit in InOutDr_Index to the
        /// network in NetW_Index. Edits stay in memory until Save_NetworkData rewrites the stored
        /// rows.
        /// </summary>
        private DataTable gdt_NetworkDetail   = new DataTable();

        /// <summary>
        /// Indoor option rows read in the Load handler; Get_Option_LineNos and the adapter and
        /// wired-option checks query it by INDR_Index, so it has to be filled before any of them
        /// run.
        /// </summary>
        private DataTable gd_IndrOptions = new DataTable();

        /// <summary>
        /// Highest NetW_ExtnNo seen; each network row created in Load_NetworkData takes the next
        /// value.
        /// </summary>
        private int gi_Max_NetWExtnNo  = 0;
        /// <summary>
        /// Network index that received the latest drop, used to re-check and then reselect that
        /// network.
        /// </summary>
        private int gi_DropedNetW_Index = 0;

        /// <summary>
        /// Number of networks wanted for controller ID 21 (the next field for 22): read from the
        /// database on load, decremented by deletes and recounted from gdt_Network on OK.
        /// </summary>
        private int gi_NetWUt21_Nos    = 0;
        private int gi_NetWUt22_Nos    = 0;

        /// <summary>
        /// Row counts found in the database per controller ID at load, taken before missing rows
        /// are added; the Close path writes these back, or a larger stored count.
        /// </summary>
        private int gi_NetWUt21_NosOrg = 0;
        private int gi_NetWUt22_NosOrg = 0;

        /// <summary>
        /// Display and group numbers handed to the caption routine in the Load handler.
        /// </summary>
        private int gi_DispNo      = 5;
        private int gi_GrNo        = 3;
        /// <summary>
        /// Highest number of detail rows a single network may hold: 16 rows pass
        /// Check_NetworkDetailNos, 17 fail.
        /// </summary>
        private int gi_MaxIndrNos  = 16;
        /// <summary>
        /// Port counts indexed by controller ID minus 21, so ID 21 reads 1 and ID 22 reads 2.
        /// </summary>
        private int[] gi_NwkRCPortNos = new int[] { 1, 2 };

        /// <summary>
        /// True while Make_RC_CombBox_AccdingLineNos refills the combo boxes, so the
        /// SelectedIndexChanged events raised by the refill do not write RC types back into
        /// gdt_Network.
        /// </summary>
        private bool gb_MkRcCmbFlg = false;
        /// <summary>
        /// Detail rows created by the latest add; remove_NetworkDetail keeps these when one indoor
        /// has more than one row, and then clears the list.
        /// </summary>
        private List<DataRow> gdtR_AddNWDetail = new List<DataRow>();

        /// <summary>
        /// Network parent node selected in neW_TreeView1, or null when another node kind is
        /// selected; combo changes and single deletes act on this node's NetW_Index.
        /// </summary>
        private TreeNodeEx g_SelectedNWNode = null;

        /// <summary>
        /// 1 when neW_TreeView1 was the last control left, 0 after leaving any other tracked
        /// control; Delete_NetworkData deletes the selected network only while it is 1.
        /// </summary>
        private int gi_PrvForcus = 0;


        /// <summary>
        /// Configures the assigned tree, then either the unassigned list (SN series) or the
        /// unassigned tree, then the shared button, combo and focus handlers.
        /// </summary>
        public Network_Form()
		{
            InitializeComponent();
            // netW_ListView2 and neW_TreeView2 sit at the same spot and only one of them is made
            // visible, so the list takes the tree's size.
            netW_ListView2.Size = new Size(neW_TreeView2.Size.Width, neW_TreeView2.Size.Height);

			neW_TreeView1.AllowDrop      = true;
			neW_TreeView1.NodeSelectEvent  = true;
			neW_TreeView1.NodeRemoveEvent  = true;
			neW_TreeView1.NodeDragDropEvent = true;
			neW_TreeView1.NodeDragEvent    = true;
			neW_TreeView1.ParentNodeMove   = true;
			neW_TreeView1.Tag              = (object)"Network";
			// Drops add detail rows, removals delete them, and node selection loads the RC combo
			// boxes for a network.
			neW_TreeView1.AfterDrop       += new NetW_AfterDropEventHandler(neW_TreeView1_AfterDrop);
			neW_TreeView1.AfterMove       += new NetW_AfterDropEventHandler(neW_TreeView1_AfterMove);
			neW_TreeView1.AfterNodeSelect += new NetW_AfterNodeSelectHandler(neW_TreeView1_AfterNodeSelect);
			neW_TreeView1.AfterRemove     += new NetW_AfterNodeRemoveHandler(neW_TreeView1_AfterRemove);

            // In the SN series unassigned units form a flat multi-select list; dropping an item
            // back onto it marks that unit unassigned and redraws the list.
            if (Utils._Series == enm_Series.SN.ToString())
            {
                this.neW_TreeView2.Visible = false;
                this.netW_ListView2.Visible = true;
                this.netW_ListView2.MultiSelect = true;
                this.netW_ListView2.DropAvailable = true;
                this.netW_ListView2.ItemSelectEvent = false;

                this.netW_ListView2.AfterItemDrop += new NetW_AfterItemDropEventHandler(NetW_ListView2_AfterItemDrop);
            }
            else
            {
                // Other series show unassigned units as outdoor parents with their indoor units as
                // children.
                this.neW_TreeView2.Visible = true;
                this.netW_ListView2.Visible = false;

                this.neW_TreeView2.AllowDrop = true;
                neW_TreeView2.NodeSelectEvent = true;
                neW_TreeView2.NodeRemoveEvent = true;
                neW_TreeView2.NodeDragDropEvent = true;
                neW_TreeView2.NodeDragEvent = true;
                neW_TreeView2.ParentNodeMove = true;
                neW_TreeView2.Tag = (object)"nonNet";
                neW_TreeView2.AfterDrop += new NetW_AfterDropEventHandler(neW_TreeView2_AfterDrop);
                neW_TreeView2.AfterMove += new NetW_AfterDropEventHandler(neW_TreeView2_AfterMove);
                neW_TreeView2.AfterNodeSelect += new NetW_AfterNodeSelectHandler(neW_TreeView2_AfterNodeSelect);
                neW_TreeView2.AfterRemove       += new NetW_AfterNodeRemoveHandler(neW_TreeView2_AfterRemove);
            }


			// Both combo boxes share one handler that tells them apart by Name, and the three
			// buttons share Button_Click the same way.
			this.Load           += new EventHandler(Network_Form_Load);
			combRC1.SelectedIndexChanged += new EventHandler(CombRC_SelectedIndexChanged);
			combRC2.SelectedIndexChanged += new EventHandler(CombRC_SelectedIndexChanged);
			button1.Click += new EventHandler(Button_Click);
			button2.Click += new EventHandler(Button_Click);
            button3.Click += new EventHandler(Button_Click);

            // Leave handlers record which control had focus before a click, since clicking button3
            // itself takes the focus away from the tree.
            this.neW_TreeView1.Leave += new EventHandler(this.NeW_TreeView_Leave);
            this.neW_TreeView2.Leave += new EventHandler(this.NeW_TreeView_Leave);

            this.netW_ListView2.Leave += new EventHandler(this.NetW_Objct_Leave);
            this.combRC1.Leave        += new EventHandler(this.NetW_Objct_Leave);
            this.combRC2.Leave        += new EventHandler(this.NetW_Objct_Leave);
            this.checkBox1.Leave      += new EventHandler(this.NetW_Objct_Leave);
            this.button1.Leave        += new EventHandler(this.NetW_Objct_Leave);
            this.button2.Leave        += new EventHandler(this.NetW_Objct_Leave);
            this.button3.Leave        += new EventHandler(this.NetW_Objct_Leave);

            // Without a control box the form closes only through button1 or button2, both of which
            // store the controller counts. checkBox1 cannot be toggled by the user;
            // Checked_CentralController sets it from the two combo selections.
            ControlBox           = false;
			checkBox1.AutoCheck  = false;
            checkBox2.Checked    = false;
        }


        private void NetW_Objct_Leave(object sender, EventArgs e)
        {
            // Leaving any tracked control other than neW_TreeView1, button3 included, resets the
            // flag, so a delete only acts right after the network tree had focus.
            this.gi_PrvForcus = 0;
        }


        private void NeW_TreeView_Leave(object sender, EventArgs e)
        {
            // The tree is identified by Name; only neW_TreeView1 sets the flag to 1.
            string s_Name = ((NeW_TreeView)sender).Name;

            if (s_Name == "neW_TreeView1")
            {
                this.gi_PrvForcus = 1;
            }
            else
            {
                this.gi_PrvForcus = 0;
            }
        }


        #region -----< Network Setting Form Initialize Function >-------------

        /// <summary>
        /// Network Setting Form Load Event
        /// </summary>
        private void Network_Form_Load(object sender, EventArgs e)
        {
            // Order matters below: the network and detail tables must be loaded before the
            // non-assigned tables are marked, indoor options must be loaded before line counts are
            // derived, and add_Column_Network must add the line-count columns before
            // Set_LineNosInfo_NetworkDetail writes them.
            CM.disp_Controls_Caption_Common(this, gi_DispNo, gi_GrNo, true);

            this.Button_Image();

            this.DA.Treat_NetworkDetail();

            this.Load_NetworkData();
            this.Load_NetworkControllers();
            // Null recomputes Assgnd for every indoor from the loaded detail rows, and then for
            // every outdoor.
            this.Treat_NetWorkController(null);
            this.gd_IndrOptions = ClsSTC_GLB.
                                  STC_GLB.mgo_Dba.get_IndoorOption(0, Utils._Series);

            // Unassigned units are drawn first, then the assigned tree in the form matching the
            // series.
            this.Disp_noAssignedNetwork_Unit();

            if (Utils._Series == enm_Series.SN.ToString())
            {
                this.Disp_AssignedNetwork_Unit_SN();
            }
            else
            {
                this.Disp_AssignedNetwork_Unit();
            }

			// Index 0 shows the limit and the count of detail rows with NetW_Index 0, and clears
			// both RC images.
			this.Disp_IndoorNos(0);
            this.add_Column_Network();
            // True runs the line-count check over every network, since none is selected yet, and
            // redraws the assigned tree with the resulting status.
            this.Set_LineNosInfo_NetworkDetail(true);

            this.gi_PrvForcus = 0;
        }


        private void Button_Click(object sender, EventArgs e)
        {
            // Buttons are told apart by Name.
            string s_Name = ((Button)sender).Name;

            switch (s_Name)
            {
                case "button1":// ok

                    // OK first resets, validates and rebuilds the parent node of every network;
                    // the || skips the line-count check once that fails. Either failure keeps the
                    // form open with the error on the status strip.
                    if (this.Check_Network_Assigned(true) == false
                        || this.Check_AllNetwork_LineNos() == false ) return;

                    // Network rows are written before the controller counts are recounted from
                    // them.
                    this.Save_NetworkData();
                    this.Save_NWControllerNos(1);
                    
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                    break;

                case "button2":// close
                    
                    // Cancel writes back the counts found at load, or larger stored ones, and
                    // closes without saving the table edits.
                    this.Save_NWControllerNos(0);
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                    break;

                case "button3":// Delete
                    // Deletes either in checkBox2's bulk mode or the selected network; see
                    // Delete_NetworkData.
                    this.Delete_NetworkData();
                    break;

                default:
                    break;
            }
        }


        private void CombRC_SelectedIndexChanged(object sender, EventArgs e)
        {
            // During a programmatic refill the event only clears both images and checks checkBox1;
            // Make_RC_CombBox_AccdingLineNos then sets the box from the real selections.
            if (this.gb_MkRcCmbFlg == true)
            {
                this.pictureBox1.Image = null;
                this.pictureBox2.Image = null;
                this.checkBox1.Checked = true;
                return;
            }

            ComboBox cmb_Comb = (ComboBox)sender;

            if (cmb_Comb.SelectedItem != null)
            {
                // Combo items are DataRowView rows whose ValueMember column holds the RC type.
                string s_RC_Type
                    = ((DataRowView)cmb_Comb.SelectedItem)["ValueMember"].ToString();

                // Nothing is stored unless a network node is selected; that node's key is its
                // NetW_Index.
                if (this.g_SelectedNWNode != null)
                {
                    int i_NetW_Index
                        = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.g_SelectedNWNode.NodeKey.ToString());
                    // combRC1 maps to RC1_Type and any other sender to RC2_Type.
                    string s_RcClun = "RC1_Type";

                    if (cmb_Comb.Name != "combRC1")
                    {
                        s_RcClun = "RC2_Type";
                    }

                    // With a node selected, Set_Remocon_Network re-checks only this network and
                    // rebuilds both combo boxes; gb_MkRcCmbFlg keeps that nested refill from
                    // re-entering this path.
                    this.Set_Remocon_Network(i_NetW_Index, s_RcClun, s_RC_Type);
                    
                    Image Rc_Img = this.DA.Get_RCImage(s_RC_Type);
                    if (cmb_Comb.Name != "combRC1")
                    {
                        this.pictureBox2.Image = Rc_Img;
                    }
                    else
                    {
                        this.pictureBox1.Image = Rc_Img;
                    }

                    // checkBox1 ends checked only when both combos hold type 0.
                    this.Checked_CentralController();

                    // Every network is re-validated without rebuilding nodes; on success this
                    // network's line counts are checked too, and only when they agree is the
                    // status strip cleared and the tree redrawn with its expansion restored.
                    if (this.Check_Network_Assigned(false) == true)
                    {
                        if (this.Check_Network_LineNos(i_NetW_Index, false) == 0)
                        {
                            ClsSTC_GLB.STC_GLB.initStsStrp(this.stsStrip);

                            List<bool> EptLis = this.neW_TreeView1.NodeExpndStatus();

                            if (Utils._Series == enm_Series.SN.ToString())
                            {
                                this.Disp_AssignedNetwork_Unit_SN();
                            }
                            else
                            {
                                this.Disp_AssignedNetwork_Unit();
                            }

                            this.TreeviewReExpand(EptLis);
                        }
                    }
                    else
                    {
                        // On failure the tree is redrawn so node tags reflect the new NetW_Status
                        // values, but the expansion is not restored.
                        if (Utils._Series == enm_Series.SN.ToString())
                        {
                            this.Disp_AssignedNetwork_Unit_SN();
                        }
                        else
                        {
                            this.Disp_AssignedNetwork_Unit();
                        }
                        return;
                    }
                }
            }
            else
            {
                // With no selected item checkBox1 is simply checked.
                this.checkBox1.Checked = true;
            }
        }


        /// <summary>
        /// Stores one RC type in a network row and derives RC_LineNos, NetW_Status and
        /// CentralController from the pair. Example: RC1_Type 0 with RC2_Type 0 gives
        /// CentralController 1, while any nonzero type gives 0. An index with no row changes
        /// nothing.
        /// </summary>
        private void Set_Remocon_Network(int pi_NetW_Index, string ps_RcClun, string ps_RC_Type)
        {

            string s_Err = "";

            DataRow[] dtR_Networks
                = this.gdt_Network.Select(string.Format("NetW_Index = {0}", pi_NetW_Index));
            
            if (dtR_Networks.Length != 0)
            {
                dtR_Networks[0][ps_RcClun] = ps_RC_Type;


                // The line count depends on both types together, so it is recomputed after every
                // change to either one.
                int RC_LinNos = this.DA.Get_RC_LineNos(dtR_Networks[0]["RC1_Type"].ToString(),
                                                       dtR_Networks[0]["RC2_Type"].ToString());
                
                // A negative count marks the network as failed (status 2) and posts message 1915;
                // RC_LineNos keeps its previous value.
                if (RC_LinNos < 0)
                {
                    dtR_Networks[0]["NetW_Status"] = 2;

                    s_Err = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1915);
                    ClsSTC_GLB.STC_GLB.StsStrp_NG(this.stsStrip, s_Err);
                }
                else
                {
                    dtR_Networks[0]["RC_LineNos"] = RC_LinNos;
                    dtR_Networks[0]["NetW_Status"] = 0;
                }

                
                int RC1_type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtR_Networks[0]["RC1_Type"].ToString());
                int RC2_type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtR_Networks[0]["RC2_Type"].ToString());

                if (RC1_type == 0 && RC2_type == 0)
                {
                    dtR_Networks[0]["CentralController"] = 1;
                }
                else
                {
                    dtR_Networks[0]["CentralController"] = 0;
                }

                // Line counts are re-checked only for a valid RC pair; with a network selected
                // this checks that one network and refills the combo boxes.
                if (RC_LinNos >= 0)
                {
                    this.Check_Network_LineNos();
                }
            }

        }


        /// <summary>
        /// Check Network assigned Indoor Unit
        /// </summary>
        private bool Check_Network_Assigned(bool pb_CngFlg)
        {
            // Validates every network: each row's NetW_Status is reset to 0 and any failing check
            // sets it to 2. All five checks run for each row instead of stopping at the first
            // failure, so every message reaches the status strip; Check_HasWifiAdapter returns
            // true on an error, unlike the others.
            bool b_Flg = true;

            // The strip is cleared once up front, so afterwards it holds only messages from this
            // pass.
            ClsSTC_GLB.STC_GLB.initStsStrp(this.stsStrip);

            int i_NwNodIdx = 0;
            foreach (DataRow dtR_nwk in this.gdt_Network.Rows)
            {
                dtR_nwk["NetW_Status"] = 0;
                int i_NetW_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtR_nwk["NetW_Index"].ToString());
                
                if (this.Check_RCLIneNos(dtR_nwk) == false)
                {
                    b_Flg = false;
                }

                if (this.Check_Network_Integrity(i_NetW_Index, dtR_nwk) == false)
                {
                    b_Flg = false;
                }

                if (this.Check_NetworkDetailNos(i_NetW_Index, dtR_nwk) == false)
                {
                    b_Flg = false;
                }

                if (this.Check_HasWifiAdapter(i_NetW_Index, dtR_nwk) == true)
                {
                    b_Flg = false;
                }

                if (check_NwkWiredOption_Nos(i_NetW_Index, dtR_nwk) == false)
                {
                    b_Flg = false;
                }


                // With pb_CngFlg the parent node at the same position is rebuilt so its tag shows
                // the new status and child count; this relies on one parent per gdt_Network row,
                // in row order.
                if (pb_CngFlg == true)
                {
                    DataRow[] dtR_Nwdt = this.gdt_NetworkDetail.Select(string.Format(
                                                                   "NetW_Index = {0}", 
                                                                   i_NetW_Index)
                                                                   );

                    TreeNodeEx Nod_Net = this.Make_ParentNode_Network(dtR_nwk, dtR_Nwdt.Length);
                    this.neW_TreeView1.Modify_NetworkNode(i_NwNodIdx, Nod_Net);
                }

                i_NwNodIdx++;
            }
            
            return b_Flg;
        }


        private bool Check_Network_Assigned(int pi_NetW_Index)
        {
            // The same five checks for a single network, used after a drop; other networks keep
            // their status. Returns true when no row has this index.
            bool b_Flg = true;
            
            DataRow[] dtR_Networks
                        = this.gdt_Network.Select(string.Format("NetW_Index = {0}",
                                                  pi_NetW_Index)
                                                  ); 
            if (dtR_Networks.Length != 0)
            {
                dtR_Networks[0]["NetW_Status"] = 0;

                if (this.Check_RCLIneNos(dtR_Networks[0]) == false)
                {
                    b_Flg = false;
                }

                if (this.Check_Network_Integrity(pi_NetW_Index, dtR_Networks[0]) == false)
                {
                    b_Flg = false;
                }

                if (this.Check_NetworkDetailNos(pi_NetW_Index, dtR_Networks[0]) == false)
                {
                    b_Flg = false;
                }

                if (this.Check_HasWifiAdapter(pi_NetW_Index, dtR_Networks[0]) == true)
                {
                    b_Flg = false;
                }

                if (this.check_NwkWiredOption_Nos(pi_NetW_Index, dtR_Networks[0]) == false)
                {
                    b_Flg = false;
                }
            }

            return b_Flg;
        }


        /// <summary>
        /// Returns true when a connected indoor's adapter total is above 1, or is exactly 1 while
        /// Get_SameNetwork_Assigned_IndoorNos returns more than 1 for the network. The first
        /// offending unit stops the scan, its adapter name goes into message 1278, and the network
        /// gets status 2.
        /// </summary>
        private bool Check_HasWifiAdapter(int pi_NetW_Index, DataRow pdtR_netW)
        {
            bool b_err = false;
            string s_Err = "";

            DataRow[] dtR_NetWDetail = this.gdt_NetworkDetail.Select(string.Format(
                                                                     "NetW_Index = {0}",
                                                                     pi_NetW_Index)
                                                                     );

            foreach (DataRow dtRconn in dtR_NetWDetail)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtRconn["Cnct_Kind"].ToString()) == 1)
                {
                    int iWifiNum   = 0;
                    int iIndrIndex = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtRconn["InOutDr_Index"].ToString());

                    int iTotalWiAdpter
                        = this.CM.Get_Option_WiFiADP_Nos(iIndrIndex,
                                                         1,
                                                         this.gd_IndrOptions,
                                                         out iWifiNum);
                    if (iTotalWiAdpter > 1)
                    {
                        s_Err = this.CM.Get_WiadapterName(
                                                    this.gd_IndrOptions,
                                                    dtRconn["InOutDr_Index"].ToString(),
                                                    iWifiNum
                                                    );
                        b_err = true;
                        break;
                    }
                    else
                    {
                        if (iTotalWiAdpter == 1)
                        {
                            //if Total_unit in grp > 1 - - - both NG
                            if (this.CM.Get_SameNetwork_Assigned_IndoorNos(pi_NetW_Index, this.gdt_NetworkDetail) > 1)
                            {
                                s_Err = this.CM.Get_WiadapterName(
                                                        this.gd_IndrOptions,
                                                        dtRconn["InOutDr_Index"].ToString(),
                                                        iWifiNum
                                                        );
                                b_err = true;
                                break;
                            }
                        }
                    }
                }
            }


            if (b_err == true)
            {
                pdtR_netW["NetW_Status"] = 2;

                string s_Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1278);
                s_Msg = string.Format(s_Msg, s_Err); 
                ClsSTC_GLB.STC_GLB.StsStrp_NG(this.stsStrip, s_Msg);
            }


            return b_err;
        }


        /// <summary>
        /// For each connected row, the network's wired-option count is subtracted from what
        /// Get_WiredRC_EmptyPortNos returns for the RC pair; a negative result fails with status 2
        /// and message 1577. Example: ID 22 passes 2 ports; a return of 1 with a wired count of 2
        /// gives -1 and fails. Controller IDs other than 21 and 22 always pass.
        /// </summary>
        private bool check_NwkWiredOption_Nos(int pi_NetW_Index, DataRow pdtR_netW)
        {
            bool b_Flg = true;

            DataRow[] dtR_NetWDetail = this.gdt_NetworkDetail.Select(string.Format(
                                                                    "NetW_Index = {0}",
                                                                    pi_NetW_Index)
                                                                    );

            foreach (DataRow dtRconn in dtR_NetWDetail)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtRconn["Cnct_Kind"].ToString()) == 1)
                {
                    int i_WiredNo = 
                        this.CM.Get_SameNetwork_WiredOption(pi_NetW_Index,
                                                            this.gdt_NetworkDetail,
                                                            this.gd_IndrOptions);

                    int i_CrtnrID = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtR_netW["CntrllrID"].ToString());

                    if (i_CrtnrID == 21 || i_CrtnrID == 22)
                    {
                        // ID 21 reads index 0 (1 port), ID 22 index 1 (2 ports).
                        int iEptPortNos = this.gi_NwkRCPortNos[i_CrtnrID - 21];
                        if (this.DA.Get_WiredRC_EmptyPortNos(iEptPortNos,
                                                       pdtR_netW["RC1_Type"].ToString(),
                                                       pdtR_netW["RC2_Type"].ToString()
                                                       ) - i_WiredNo < 0)
                        {
                            b_Flg = false;

                            string s_CntrlName = this.CM.Get_ControllerName(Utils._Series, i_CrtnrID);

                            pdtR_netW["NetW_Status"] = 2;

                            string s_Err = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1577);
                            s_Err = string.Format(s_Err, this.gi_NwkRCPortNos[i_CrtnrID - 21], s_CntrlName);
                            ClsSTC_GLB.STC_GLB.StsStrp_NG(this.stsStrip, s_Err);
                        }
                    }
                }
            }

            return b_Flg;
        }


        #region create function

        /// <summary>
        /// outdoor table and indoor table data loading
        /// </summary>
        private void Load_NetworkData()
        {
            // Builds gdt_Network so each controller ID has as many rows as its stored count:
            // stored rows come from the database, and missing ones get both RC types 0,
            // CentralController 1 and fresh index and extension numbers. Example: a count of 3 for
            // ID 21 with 1 stored row adds rows with NetW_Index max+1 and max+2.
            this.gi_Max_NetWExtnNo = this.DIF.Get_MaxNetW_ExtnNo();
            this.gi_NetWUt21_Nos = ClsSTC_GLB.STC_GLB.mgo_Dba.get_ControlerNos(21, Utils._Series);
            this.gi_NetWUt22_Nos = ClsSTC_GLB.STC_GLB.mgo_Dba.get_ControlerNos(22, Utils._Series);

            int i_CtlID;
            int i_RownNos = 0;
            int i_MaxIndex = 0;
            DataTable dt_RCState;
            DataTable dt_NewNetW = new DataTable();
            DataRow[] dtr_netw;

            // The result of this call with ID 0 serves here only to find the current highest
            // NetW_Index.
            dt_NewNetW = this.DIF.Get_NetworkData(Utils._Series, 0);

            // The MAX aggregate in the filter returns the row or rows holding the highest index;
            // the loop copies that value into i_MaxIndex, which stays 0 when the table is empty.
            dtr_netw = dt_NewNetW.Select("NetW_Index = MAX(NetW_Index)");

            if (dtr_netw.Length > 0)
            {
                for (int i = 0; i < dtr_netw.Length; i++)
                {
                    int iNwIndex = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtr_netw[i]["NetW_Index"].ToString());
                    if (iNwIndex > i_MaxIndex)
                    {
                        i_MaxIndex = iNwIndex;
                    }
                }
            }

            // Pass 0 handles controller ID 21 and pass 1 handles ID 22.
            for (int i = 0; i < 2; i++)
            {
                switch (i)
                {
                    case 0:
                        i_CtlID = 21;
                        i_RownNos = this.gi_NetWUt21_Nos;
                        break;

                    case 1:
                        i_CtlID = 22;
                        i_RownNos = this.gi_NetWUt22_Nos;
                        break;

                    default:
                        continue;
                }

                dt_RCState = this.DIF.Get_NetworkData(Utils._Series, i_CtlID);

                switch (i)
                {
                    case 0:
                        // The stored row count is captured before any rows are added, for use by
                        // the Cancel path.
                        this.gi_NetWUt21_NosOrg = dt_RCState.Rows.Count;
                        break;

                    case 1:
                        this.gi_NetWUt22_NosOrg = dt_RCState.Rows.Count;
                        break;
                }


                // Rows are only ever added: when more rows are stored than the count asks for, all
                // of them are kept.
                if (dt_RCState.Rows.Count < i_RownNos)
                {
                    int i_rNos = i_RownNos - dt_RCState.Rows.Count;

                    for (int j = 0; j < i_rNos; j++)
                    {
                        i_MaxIndex++;
                        this.gi_Max_NetWExtnNo++;
                        DataRow dtR_CtlNew = dt_RCState.NewRow();
                        dtR_CtlNew["Series"]       = Utils._Series;
                        dtR_CtlNew["NetW_Index"]   = i_MaxIndex;
                        dtR_CtlNew["NetW_ExtnNo"]  = this.gi_Max_NetWExtnNo;
                        dtR_CtlNew["NetW_Status"]  = 0;
                        dtR_CtlNew["CntrllrID"]    = i_CtlID;
                        dtR_CtlNew["RC1_Type"]     = 0;
                        dtR_CtlNew["RC2_Type"]     = 0;
                        dtR_CtlNew["CentralController"] = 1;
                        dt_RCState.Rows.Add(dtR_CtlNew);
                    }
                }

                // The first pass copies its table, so gdt_Network takes that schema; the second
                // appends through ItemArray, which needs both results to share the same column
                // order.
                if (i == 0)
                {
                    this.gdt_Network = dt_RCState.Copy();
                }
                else
                {
                    foreach (DataRow dtR_state in dt_RCState.Rows)
                    {
                        DataRow dtR = this.gdt_Network.NewRow();
                        dtR.ItemArray = dtR_state.ItemArray;
                        this.gdt_Network.Rows.Add(dtR);
                    }
                }
            }

            // Sorting by extension number fixes the row order that the tree and every index-based
            // node call depend on.
            DataView dtv = new DataView(this.gdt_Network);
            dtv.Sort = "NetW_ExtnNo";
            this.gdt_Network = dtv.ToTable();

            this.gdt_NetworkDetail = this.DIF.Get_NetworkDetailData(Utils._Series);
        }


        private void Load_NetworkControllers()
        {
            // Builds the two non-assigned tables and fills CentralRC: 2 for outdoor units with
            // central-controller option rows and for all their indoors. In the ML series, indoors
            // of outdoors whose HR flag is 2 or 3 get 1, and outdoors linked to an RC group get 2
            // along with their indoors. Assgnd is left to Treat_NetWorkController.
            List<string> lst_CenOut = new List<string>();

            DataTable dt_Indor = this.DIF.get_ConnectedIndoorData(Utils._Series );
            DataTable dt_Outdr = this.DIF.Get_OKStatusOutdrData(Utils._Series);

            for (int i = 0; i < dt_Outdr.Rows.Count; i++)
            {
                if (this.DIF.get_CentralCntrlr_Option(Utils._Series,
                                             dt_Outdr.Rows[i]["Outdr_Index"].ToString()).Rows.Count > 0)
                {
                    lst_CenOut.Add(dt_Outdr.Rows[i]["Outdr_Index"].ToString());
                }
            }

            this.gdt_NonAssn_Outdoor = dt_Outdr.Copy();
            this.gdt_NonAssn_Outdoor.Columns.Add("CentralRC", typeof(int));
            this.gdt_NonAssn_Outdoor.Columns.Add("Assgnd", typeof(int));

            this.gdt_NonAssn_Indoor = dt_Indor.Copy();
            this.gdt_NonAssn_Indoor.Columns.Add("CentralRC", typeof(int));
            this.gdt_NonAssn_Indoor.Columns.Add("Assgnd", typeof(int));

            

            for (int i = 0; i < lst_CenOut.Count; i++)
            {
                foreach (DataRow dtR in this.gdt_NonAssn_Outdoor.Select(string.Format("Outdr_Index = {0}", lst_CenOut[i])))
                {
                    dtR["CentralRC"] = 2;
                }

                foreach (DataRow dtR in this.gdt_NonAssn_Indoor.Select(string.Format("Outdr_Index = {0}", lst_CenOut[i])))
                {
                    dtR["CentralRC"] = 2;
                }
            }

            if (Utils._Series == enm_Series.ML.ToString())
            {
                for (int i = 0; i < this.gdt_NonAssn_Outdoor.Rows.Count; i++)
                {
                    int i_HrFlg = this.DA.get_HrFlag_M_OutdrType(this.gdt_NonAssn_Outdoor.Rows[i]["Outdr_Type"].ToString());

                    if (i_HrFlg == 2 || i_HrFlg == 3)
                    {
                        // This overwrites an earlier 2 on these indoor rows with 1 and leaves the
                        // outdoor row's own CentralRC unchanged.
                        foreach (DataRow dtR_T_PrGrp in this.gdt_NonAssn_Indoor.Select(string.Format("Outdr_Index = {0}", this.gdt_NonAssn_Outdoor.Rows[i]["Outdr_Index"].ToString())))
                        {
                            dtR_T_PrGrp["CentralRC"] = 1;
                        }
                    }
                    else if(this.Is_Connect_RCGr(this.gdt_NonAssn_Outdoor.Rows[i]["Outdr_Index"].ToString()) == true)
                    {
                        this.gdt_NonAssn_Outdoor.Rows[i]["CentralRC"] = 2;

                        foreach (DataRow dtR in this.gdt_NonAssn_Indoor.Select(string.Format("Outdr_Index = {0}", this.gdt_NonAssn_Outdoor.Rows[i]["Outdr_Index"].ToString())))
                        {
                            dtR["CentralRC"] = 2;
                        }
                    }
                }
            }

            // AcceptChanges commits the added column values as the rows' original state.
            this.gdt_NonAssn_Outdoor.AcceptChanges();
            this.gdt_NonAssn_Indoor.AcceptChanges();
        }



        /// <summary>
        /// search indoor unit in non assigned table
        /// </summary>
        /// <param name="p_IndoorItem"></param>
        private void Treat_NetWorkController(ListViewItemEx p_Itm)
        {
            // Null recomputes Assgnd for every indoor: 1 when any detail row names it, else 0. An
            // item instead marks only that indoor unassigned. Either way the outdoor flags are
            // recomputed afterwards.
            if (p_Itm == null)
            {
                for (int i = 0; i < this.gdt_NonAssn_Indoor.Rows.Count; i++)
                {
                    this.gdt_NonAssn_Indoor.Rows[i]["Assgnd"] = 0;
                        if (this.gdt_NetworkDetail.Select(string.Format("InOutDr_Index = {0}",
                            this.gdt_NonAssn_Indoor.Rows[i]["INDR_Index"].ToString())).Length != 0)
                        {
                            this.gdt_NonAssn_Indoor.Rows[i]["Assgnd"] = 1;
                        }
                }
            }
            else
            {
                DataRow[] drs = this.gdt_NonAssn_Indoor.Select(string.Format("INDR_Index = {0}", p_Itm.ItemKey));
                if (drs.Length != 0)
                {
                    drs[0]["Assgnd"] = 0;
                }
            }

            this.Treat_NonAssn_Outdoor();
        }


        /// <summary>
        /// search outdoor unit in non assigned table
        /// </summary>
        private void Treat_NonAssn_Outdoor()
        {
            for (int i = 0; i < this.gdt_NonAssn_Outdoor.Rows.Count; i++)
            {
                // An outdoor starts as assigned and flips to 0 when any of its indoors has Assgnd
                // 0; an outdoor with no indoor rows stays 1 and so never appears in the unassigned
                // tree.
                this.gdt_NonAssn_Outdoor.Rows[i]["Assgnd"] = 1;
                if (this.gdt_NonAssn_Indoor.Select(string.Format("Outdr_Index = {0} And Assgnd = 0",
                    this.gdt_NonAssn_Outdoor.Rows[i]["Outdr_Index"].ToString())).Length != 0)
                {
                    this.gdt_NonAssn_Outdoor.Rows[i]["Assgnd"] = 0;
                }
            }
        }


        /// <summary>
        /// change button style
        /// </summary>
        private void Button_Image()
        {
            this.button3.BackgroundImage = ResourceGif.trash ;
        }

        /// <summary>
        /// display non assiged network unit list
        /// </summary>
        private void Disp_noAssignedNetwork_Unit()
        {
            // Rebuilds the unassigned view from scratch. The SN series lists every indoor with
            // Assgnd 0 in CnectOrder order; otherwise each outdoor with Assgnd 0 becomes a parent,
            // with its unassigned indoors as children in CnectOrder order.
            int i_Cnt = 0;

            if (Utils._Series == enm_Series.SN.ToString())
            {
                this.netW_ListView2.ItemClear = true;

                

                DataView dv_Indoor = new DataView(this.gdt_NonAssn_Indoor);
                dv_Indoor.RowFilter = " Assgnd = 0";
                dv_Indoor.Sort = "CnectOrder";
                
                foreach (DataRowView dtrv in dv_Indoor)
                {
                    ListViewItemEx i_Item = this.Make_IndoorItem(dtrv);
                    this.netW_ListView2.Add_ItemNode(i_Item);
                }
            }
            else
            {
                this.neW_TreeView2.NodeClear = true;
                for (int i = 0; i < this.gdt_NonAssn_Outdoor.Rows.Count; i++)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.gdt_NonAssn_Outdoor.Rows[i]["Assgnd"].ToString()) == 0)
                    {
                        TreeNodeEx Nod_Par = this.Make_ParentNode_Outdoor(this.gdt_NonAssn_Outdoor.Rows[i]);
                        this.neW_TreeView2.AddNetWorkNode(Nod_Par);

                        DataView dv_Indoor = new DataView(this.gdt_NonAssn_Indoor);
                        dv_Indoor.RowFilter = string.Format("Outdr_Index = {0} And Assgnd = 0",
                            this.gdt_NonAssn_Outdoor.Rows[i]["Outdr_Index"].ToString());
                        dv_Indoor.Sort = "CnectOrder";
                        foreach (DataRowView dtrv in dv_Indoor)
                        {
                            TreeNodeEx Nod_Ind = this.Make_ChildNode_Indoor(dtrv);
                            // i_Cnt counts only the parents actually added, so it matches the new
                            // parent's index even when assigned outdoors are skipped.
                            this.neW_TreeView2.AddNetworkChild(i_Cnt, Nod_Ind);
                        }
                        i_Cnt++;
                    }
                }
            }
        }


        /// <summary>
        /// ParentNode = OutDoor
        /// </summary>
        /// <param name="pdt_Outdoor"></param>
        /// <returns></returns>
        private TreeNodeEx Make_ParentNode_Outdoor(DataRow pdtR_Outdoor)
        {
            TreeNodeEx Nod_Par = new TreeNodeEx();
            string s_Nam = pdtR_Outdoor["Outdr_UName"].ToString();
            string s_Name_F = pdtR_Outdoor["OutDR_Name_F"].ToString();
            // For one brand value read from the preference table, the G-name column replaces the
            // F-name column in the label.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_Brand.Zentaria)
            {
                s_Name_F = pdtR_Outdoor["OutDR_Name_G"].ToString();
            }


            Nod_Par.Text = s_Nam + " " + s_Name_F;
            // Tag is 00 followed by CentralRC, for example 002 for CentralRC 2; the leading 0 is
            // what later code reads to recognise an outdoor node.
            Nod_Par.Tag = "00" + ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtR_Outdoor["CentralRC"].ToString()).ToString();
            Nod_Par.NodeKey = pdtR_Outdoor["Outdr_Index"].ToString();
            Nod_Par.NodeValue =
                (object)ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtR_Outdoor["Outdr_Index"].ToString());
            return Nod_Par;
        }


        /// <summary>
        /// ChildNode = Indoor
        /// </summary>
        /// <param name="pdt_Indoor"></param>
        /// <returns></returns>
        private TreeNodeEx Make_ChildNode_Indoor(DataRowView pdtrv_Indoor)
        {
            TreeNodeEx Nod_Chd = new TreeNodeEx();
            string s_Nam = pdtrv_Indoor["INDR_UName"].ToString();
            string s_Name_F = pdtrv_Indoor["INDR_Name_F"].ToString();
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_Brand.Zentaria)
            {
                s_Name_F = pdtrv_Indoor["INDR_Name_G"].ToString();
            }

            Nod_Chd.Text = s_Nam + "  " + s_Name_F;

            // Tag is 10 followed by CentralRC, or 102 whenever noNetWGr is 1; for example
            // CentralRC 1 with noNetWGr 0 gives 101. The leading 1 marks an indoor node.
            string s_CentRc = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtrv_Indoor["CentralRC"].ToString()).ToString();
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtrv_Indoor["noNetWGr"].ToString()) == 1)
            {
                s_CentRc = "2";
            }

            Nod_Chd.Tag = "10" + s_CentRc;
            Nod_Chd.NodeKey = pdtrv_Indoor["INDR_Index"].ToString();
            Nod_Chd.NodeValue = (object)ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtrv_Indoor["INDR_Index"].ToString());
            return Nod_Chd;
        }


        /// <summary>
        /// Same text and tag rules as Make_ChildNode_Indoor, built as a list item keyed by the
        /// indoor index for the SN list.
        /// </summary>
        private ListViewItemEx Make_IndoorItem(DataRowView pdtrv_Indoor)
        {
            ListViewItemEx Nod_Chd = new ListViewItemEx();
            string s_Nam = pdtrv_Indoor["INDR_UName"].ToString();
            string s_Name_F = pdtrv_Indoor["INDR_Name_F"].ToString();
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_Brand.Zentaria)
            {
                s_Name_F = pdtrv_Indoor["INDR_Name_G"].ToString();
            }

            Nod_Chd.Text = s_Nam + "  " + s_Name_F;

            string s_CentRc = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtrv_Indoor["CentralRC"].ToString()).ToString();
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtrv_Indoor["noNetWGr"].ToString()) == 1)
            {
                s_CentRc = "2";
            }

            Nod_Chd.Tag = "10" + s_CentRc;
            Nod_Chd.ItemKey = pdtrv_Indoor["INDR_Index"].ToString();
            Nod_Chd.ItemValue = (object)ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtrv_Indoor["INDR_Index"].ToString());
            return Nod_Chd;
        }


        /// <summary>
        /// display assigned network unit list
        /// </summary>
        private void Disp_AssignedNetwork_Unit()
        {
            // Rebuilds neW_TreeView1 with one parent per gdt_Network row, so parent index equals
            // row index nRow. For a network with units, one outdoor child is made from the first
            // detail row in Cnct_Index order, and every indoor becomes a grandson under child 0.
            this.neW_TreeView1.NodeClear = true;
            for (int nRow = 0; nRow < this.gdt_Network.Rows.Count; nRow++)
            {
                int i_NetW_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0,
                                   this.gdt_Network.Rows[nRow]["NetW_Index"].ToString());

                DataRow[] dtR_DtRow
                    = this.gdt_NetworkDetail.Select(string.Format("NetW_Index = {0}", i_NetW_Index));

                TreeNodeEx Nod_Par = this.Make_ParentNode_Network(this.gdt_Network.Rows[nRow],
                                                                  dtR_DtRow.Length);
                this.neW_TreeView1.AddNetWorkNode(Nod_Par);

                int i_GrpCnt = 0;
                DataView dv_Detail = new DataView(this.gdt_NetworkDetail);
                dv_Detail.RowFilter = string.Format("Series = {0} And NetW_Index = {1}",
                    Utils.StringAdd(Utils._Series), this.gdt_Network.Rows[nRow]["NetW_Index"].ToString());
                dv_Detail.Sort = "Cnct_Index";
                foreach (DataRowView dtrv in dv_Detail)
                {
                    if (i_GrpCnt == 0)
                    {
                        // Only the first row supplies the outdoor; Check_Network_Integrity is what
                        // flags networks whose units belong to different outdoors.
                        DataRow dtR_Outdr = this.Get_ConnectOutdoor_Info(dtrv["InOutDr_Index"].ToString());
                        if (dtR_Outdr != null)
                        {
                            TreeNodeEx Nod_Chd = this.Make_ChildNode_NetWork(i_NetW_Index, dtR_Outdr);
                            this.neW_TreeView1.AddNetworkChild(nRow, Nod_Chd);
                        }
                    }

                    TreeNodeEx Nod_GrChd = this.Make_Grandson_NetWork(dtrv);
                    this.neW_TreeView1.AddNetworkGrandson(nRow, 0, Nod_GrChd);
                    i_GrpCnt++;
                }
            }
        }


        /// <summary>
        /// display assigned network unit list
        /// </summary>
        private void Disp_AssignedNetwork_Unit_SN()
        {
            // Same rebuild as Disp_AssignedNetwork_Unit without the outdoor level: indoors are
            // direct children of each network parent.
            this.neW_TreeView1.NodeClear = true;
            for (int nRow = 0; nRow < this.gdt_Network.Rows.Count; nRow++)
            {
                int i_NetW_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0,
                                   this.gdt_Network.Rows[nRow]["NetW_Index"].ToString());
                DataRow[] dtR_DtRow
                   = this.gdt_NetworkDetail.Select(string.Format("NetW_Index = {0}", i_NetW_Index));
                TreeNodeEx Nod_Par = this.Make_ParentNode_Network(this.gdt_Network.Rows[nRow],
                                                                  dtR_DtRow.Length);
                this.neW_TreeView1.AddNetWorkNode(Nod_Par);

                DataView dv_Detail = new DataView(this.gdt_NetworkDetail);
                dv_Detail.RowFilter = string.Format("Series = {0} And NetW_Index = {1}",
                    Utils.StringAdd(Utils._Series), this.gdt_Network.Rows[nRow]["NetW_Index"].ToString());
                dv_Detail.Sort = "Cnct_Index";

                foreach (DataRowView dtrv in dv_Detail)
                {
                    TreeNodeEx Nod_GrChd = this.Make_Grandson_NetWork(dtrv);
                    this.neW_TreeView1.AddNetworkChild(nRow, Nod_GrChd);
                }
            }
        }


        /// <summary>
        /// Paretn Node Network
        /// </summary>
        /// <param name="pdt_Outdoor"></param>
        /// <returns></returns>
        private TreeNodeEx Make_ParentNode_Network(DataRow pdtR_Network, int pi_ChildNos)
        {
            TreeNodeEx Nod_Par = new TreeNodeEx();
            // Label is language text 201 plus NetW_ExtnNo, then the converter model in
            // parentheses.
            string s_NamBase = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(201);
            s_NamBase += pdtR_Network["NetW_ExtnNo"].ToString();

            string title = DA.Get_NetworkConvertor_Model(Utils._Series, pdtR_Network["CntrllrID"].ToString());
       
            Nod_Par.Text = s_NamBase + " ( " + title + " )";


            // Tag is 55 plus NetW_Status, followed by 1, or by 9 when the network has no units.
            // Example: status 2 with no units gives 579, status 0 with units gives 551. The
            // leading 5 is what node selection and bulk delete test for.
            int i_Flg = 55 + ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtR_Network["NetW_Status"].ToString());

            string s_Srtcd = "1";
            if (pi_ChildNos == 0)
            {
                s_Srtcd = "9";
            }

            Nod_Par.Tag =  i_Flg.ToString() + s_Srtcd;
            Nod_Par.NodeKey = pdtR_Network["NetW_Index"].ToString();

            return Nod_Par;
        }


        /// <summary>
        /// Child Node Network
        /// </summary>
        /// <param name="pdt_Outdoor"></param>
        /// <returns></returns>
        private TreeNodeEx Make_Grandson_NetWork(DataRowView pdtrv_NetworkDetail)
        {
            // Text comes from the indoor name and model; the tag follows Make_ChildNode_Indoor's
            // rule and falls back to 100 when the indoor is not in the non-assigned table.
            TreeNodeEx Nod_GrChd = new TreeNodeEx();

            string[] s_Mdl  = this.DA.Get_IndoorName_Model(Utils._Series, pdtrv_NetworkDetail["InOutDr_Index"].ToString());
            Nod_GrChd.Text = s_Mdl[0] + " " + s_Mdl[1];

            string s_CentRc = "0";

            DataRow[] dtrIndr = this.gdt_NonAssn_Indoor.Select(string.Format("INDR_Index = {0}",
                                pdtrv_NetworkDetail["InOutDr_Index"].ToString()));
            if (dtrIndr.Length != 0)
            {
                s_CentRc = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtrIndr[0]["CentralRC"].ToString()).ToString();
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtrIndr[0]["noNetWGr"].ToString()) == 1)
                {
                    s_CentRc = "2";
                }
            }

            Nod_GrChd.Tag = "10" + s_CentRc;
            Nod_GrChd.NodeKey = pdtrv_NetworkDetail["InOutDr_Index"].ToString();

            return Nod_GrChd;
        }


        private TreeNodeEx Make_ChildNode_NetWork(int pi_NetW_Index, DataRow pdtR_Outdoor)
        {
            // Outdoor child of a network: model text followed by the network's detail-row count,
            // so 3 units give a label ending in ( 3 ); tag 00 plus CentralRC; key Outdr_Index.
            TreeNodeEx Nod_GrChd = new TreeNodeEx();

            string[] s_Mdl = this.DA.Get_OutdoorName_Model(Utils._Series, pdtR_Outdoor["Outdr_Index"].ToString());

            DataRow[] dtRNd = this.gdt_NetworkDetail.Select(string.Format("NetW_Index = {0}", pi_NetW_Index));
            
            Nod_GrChd.Text = s_Mdl[0] + " " + s_Mdl[1] + " ( " + dtRNd.Length.ToString() + " )";

            Nod_GrChd.Tag = "00" 
                + ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtR_Outdoor["CentralRC"].ToString()).ToString();
            Nod_GrChd.NodeKey = pdtR_Outdoor["Outdr_Index"].ToString();

            return Nod_GrChd;
        }
        #endregion

        
        /// <summary>
        /// ListView Item drop event
        /// ListView Group item selected event
        /// </summary>
        private void NetW_ListView2_AfterItemDrop(object sender, EventArgs e)
        {
            // An item dropped onto the SN list is marked unassigned and the list is redrawn.
            ListViewItemEx Itm = this.netW_ListView2.droppedItem;
            if (Itm != null)
            {
                this.Treat_NetWorkController(Itm);
                this.Disp_noAssignedNetwork_Unit();
            }
        }


        #region -----< Tree View Event >-------------

        /// <summary>
        /// In Non Assigned List
        /// </summary>
        private void neW_TreeView2_AfterRemove(object sender, EventArgs e)
        {
            // After a node leaves the unassigned tree, Assgnd is recomputed from the detail rows
            // and the tree is redrawn.
            this.Treat_NetWorkController(null);
            this.Disp_noAssignedNetwork_Unit();
        }


        /// <summary>
        /// In Non Assigned List
        /// </summary>
        private void neW_TreeView2_AfterNodeSelect(object sender, EventArgs e)
        { 
        }


        /// <summary>
        /// In Non Assigned List
        /// </summary>
        private void neW_TreeView2_AfterMove(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// In Non Assigned List
        /// </summary>
        private void neW_TreeView2_AfterDrop(object sender, EventArgs e)
        {
            TreeNodeEx Nod_Sel = this.neW_TreeView2.selectedTreeNode;
            ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Nod_Sel.Tag.ToString().Substring(0, 1));

            // A node dropped onto the unassigned tree has its indoor rows marked unassigned, and
            // the outdoor flags are recomputed before the redraw.
            this.Reset_Node2NonAssn_IndoorTable(Nod_Sel);

            this.Treat_NonAssn_Outdoor();
            this.Disp_noAssignedNetwork_Unit();
        }
        #endregion

        #region -----< NetWork Tree View Event >-------------

        /// <summary>
        /// In Network List 
        /// </summary>
        private void neW_TreeView1_AfterRemove(object sender, EventArgs e)
        {
            // Detail rows for the removed node's indoors are deleted, keeping rows from the latest
            // add; then every network is re-validated, line counts are refreshed and checked, and
            // the tree is redrawn.
            TreeNodeEx removeNode = this.neW_TreeView1.removeNode;
            this.remove_NetworkDetail(removeNode);

            // Expansion state is captured by node index before anything redraws the tree.
            List<bool> EptLis = this.neW_TreeView1.NodeExpndStatus();

            this.Check_Network_Assigned(false);
            this.Set_LineNosInfo_NetworkDetail(false);
            this.Check_AllNetwork_LineNos();

            if (Utils._Series == enm_Series.SN.ToString())
            {
                this.Disp_AssignedNetwork_Unit_SN();
            }
            else
            {
                this.Disp_AssignedNetwork_Unit();
            }

            this.TreeviewReExpand(EptLis);
        }


        /// <summary>
        /// In Network List
        /// </summary>
        private void neW_TreeView1_AfterNodeSelect(object sender, EventArgs e)
        {
            TreeNodeEx Nod_Sel = this.neW_TreeView1.selectedTreeNode;
            // A leading 5 in the tag marks a network parent; only such a node becomes
            // g_SelectedNWNode and loads the combo boxes, and any other node clears the selection
            // so combo changes and deletes do nothing.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Nod_Sel.Tag.ToString().Substring(0, 1)) == 5)
            {
                this.g_SelectedNWNode = Nod_Sel;
                this.Selected_Network(Nod_Sel);
            }
            else
            {
                this.g_SelectedNWNode = null;
            }
        }
        

        /// <summary>
        /// In Network List
        /// </summary>
        private void neW_TreeView1_AfterMove(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// In Network List
        /// </summary>
        private void neW_TreeView1_AfterDrop(object sender, EventArgs e)
        {
            // Records the dropped units in gdt_NetworkDetail, re-validates only the receiving
            // network, redraws the tree with its expansion restored and reselects that network;
            // the validation result decides whether line counts are re-checked afterwards.
            bool b_Chck = true;

             if (Utils._Series == enm_Series.SN.ToString())
            {
                int i_NetW_Index = 0;
                TreeNodeEx Nod_Trg = this.neW_TreeView1.tergetParent;

                // With no target parent, the selected node itself was dropped and its parent gives
                // the network; otherwise each item in AddItems goes to the target network.
                if (Nod_Trg == null)
                {
                    TreeNodeEx Nod_Sel = this.neW_TreeView1.selectedTreeNode;
                    int i_Cktk = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Nod_Sel.Tag.ToString().Substring(0, 1));
                    i_NetW_Index = this.Add_Node2NetWorkDetailTable(Nod_Sel);
                }
                else
                {
                    i_NetW_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Nod_Trg.NodeKey.ToString());
                    foreach (ListViewItemEx Itm in this.neW_TreeView1.AddItems)
                    {
                        this.Add_Node2NetWorkDetailTable(i_NetW_Index, Itm);
                    }
                }

                this.gi_DropedNetW_Index = i_NetW_Index;

                List<bool> EptLis = this.neW_TreeView1.NodeExpndStatus();

                b_Chck = this.Check_Network_Assigned(this.gi_DropedNetW_Index);

                this.Disp_AssignedNetwork_Unit_SN();

                this.TreeviewReExpand(EptLis);

                this.Set_selectedNode(this.gi_DropedNetW_Index);
            }
             else
             {
                TreeNodeEx Nod_Sel = this.neW_TreeView1.selectedTreeNode;
                int i_Cktk = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Nod_Sel.Tag.ToString().Substring(0, 1));
                int i_NetW_Index = this.Add_Node2NetWorkDetailTable(Nod_Sel);

                this.gi_DropedNetW_Index = i_NetW_Index;

                List<bool> EptLis = this.neW_TreeView1.NodeExpndStatus();

                b_Chck = this.Check_Network_Assigned(this.gi_DropedNetW_Index);

                this.Disp_AssignedNetwork_Unit();

                this.TreeviewReExpand(EptLis);

                // Outside SN the receiving network is also expanded, located by its row position.
                this.neW_TreeView1.NodeExpand = this.Get_Network_Order(i_NetW_Index);

                this.Set_selectedNode(this.gi_DropedNetW_Index);
            }

            // Line info is always refreshed; when validation passed, the line counts are also
            // re-checked and the tree redrawn again.
            this.Set_LineNosInfo_NetworkDetail(b_Chck);
        }


        private void TreeviewReExpand(List<bool> ExpndList)
        {
            // Expands by position, so it relies on the redrawn tree having the same parent order
            // as when the list was taken, which holds while gdt_Network's row order is unchanged.
            for (int i = 0; i < ExpndList.Count; i++)
            {
                if (ExpndList[i] == true)
                {
                    this.neW_TreeView1.NodeExpand = i;
                }
            }
        }


        /// <summary>
        /// Non Assigned List
        /// </summary>
        private void Reset_Node2NonAssn_IndoorTable(TreeNodeEx p_node)
        {
            // An outdoor node (tag starting with 0) marks each child indoor unassigned; any other
            // node is taken as a single indoor. Keys missing from the table are ignored.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, p_node.Tag.ToString().Substring(0, 1)) == 0)
            {
                for (int i = 0; i < p_node.Nodes.Count; i++)
                {
                    int i_NonAssnIndex
                        = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ((TreeNodeEx)p_node.Nodes[i]).NodeKey.ToString());
                    DataRow[] dtr
                        = this.gdt_NonAssn_Indoor.Select(string.Format("INDR_Index = {0}", i_NonAssnIndex));
                    if (dtr.Length != 0)
                    {
                        dtr[0]["Assgnd"] = 0;
                    }
                }
            }
            else
            {
                int i_NonAssnIndex = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, p_node.NodeKey.ToString());
                DataRow[] dtr
                    = this.gdt_NonAssn_Indoor.Select(string.Format("INDR_Index = {0}", i_NonAssnIndex));
                if (dtr.Length != 0)
                {
                    dtr[0]["Assgnd"] = 0;
                }
            }

        }


        /// <summary>
        /// In NetWork list
        /// </summary>
        private void remove_NetworkDetail(TreeNodeEx p_node)
        {
            // For each indoor under the node, its Cnct_Kind 1 rows are removed. When one indoor
            // has several such rows, only those not created by the latest add are removed, so the
            // unit keeps the row just made for it.
            List<TreeNodeEx> EmpList = this.Get_IndoorNodes(p_node);

            for (int j = 0; j < EmpList.Count; j++)
            {
                int i_Index
                    = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, EmpList[j].NodeKey.ToString());
                DataRow[] dtr
                        = this.gdt_NetworkDetail.Select(
                        string.Format("Cnct_Kind = 1 And InOutDr_Index = {0}", i_Index));
                if (dtr.Length > 1)
                {
                    for (int i = 0; i < dtr.Length; i++)
                    {
                        if (this.Is_Exist_AddedNodes(dtr[i]) == false)
                        {
                            this.gdt_NetworkDetail.Rows.Remove(dtr[i]);
                        }
                    }
                }
                else if (dtr.Length == 1)
                {
                    this.gdt_NetworkDetail.Rows.Remove(dtr[0]);
                }
            }

            // Line info is refreshed and the tree redrawn before the add list is cleared.
            this.Set_LineNosInfo_NetworkDetail(true);
            this.gdtR_AddNWDetail.Clear();
        }


        /// <summary>
        /// restrict same indoor unit
        /// </summary>
        /// <param name="p_dtR"></param>
        /// <returns></returns>
        private bool Is_Exist_AddedNodes(DataRow p_dtR)
        {
            // Compares by reference, so only the exact DataRow objects from the latest add match,
            // not rows with equal values.
            bool b_Chk = false;
            foreach (DataRow dtr in this.gdtR_AddNWDetail)
            {
                if (dtr == p_dtR)
                {
                    b_Chk = true;
                    break;
                }
            }
            return b_Chk;
        }


        /// <summary>
        /// In NetWork list
        /// </summary>
        /// <param name="p_node"></param>
        private int Add_Node2NetWorkDetailTable(TreeNodeEx p_node)
        {
            // Starts a new add list, then adds one Cnct_Kind 1 row per indoor under the node,
            // skipping indoors whose noNetWGr is set. The network comes from the node's parent
            // key, so the node must already sit under a network parent; that index is returned.
            this.gdtR_AddNWDetail.Clear();
            List<TreeNodeEx> EmpList = this.Get_IndoorNodes(p_node);
            int i_ParntKey = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ((TreeNodeEx)p_node.Parent).NodeKey.ToString());
            for (int j = 0; j < EmpList.Count; j++)
            {
                int i_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, EmpList[j].NodeKey.ToString());
                if (this.Get_Indoor_noNetWGr(i_Index) == 0)
                {
                    DataRow dtR = this.gdt_NetworkDetail.NewRow();
                    dtR["Series"] = Utils._Series;
                    dtR["NetW_Index"] = i_ParntKey;
                    dtR["Cnct_Kind"] = 1;
                    // SN uses the indoor index as Cnct_Index; other series use the unit's
                    // CnectOrder, or 0 when it is not in the non-assigned table.
                    if (Utils._Series == enm_Series.SN.ToString())
                    {
                        dtR["Cnct_Index"] = i_Index;
                    }
                    else
                    {
                        dtR["Cnct_Index"] = this.Get_CnectOrder(i_Index);
                    }
                    dtR["InOutDr_Index"] = i_Index;
                    this.gdt_NetworkDetail.Rows.Add(dtR);
                    this.gdtR_AddNWDetail.Add(dtR);
                }
            }

            return i_ParntKey;
        }


        /// <summary>
        /// List-item version used for SN drops: it adds one row when noNetWGr is 0 and also marks
        /// the indoor Assgnd 1. Rows are appended to gdtR_AddNWDetail without clearing it first.
        /// </summary>
        private void Add_Node2NetWorkDetailTable(int pi_NetW_Index, ListViewItemEx p_Item)
        {
            int i_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, p_Item.ItemKey.ToString());

            if (this.Get_Indoor_noNetWGr(i_Index) == 0)
            {
                DataRow dtR = this.gdt_NetworkDetail.NewRow();
                dtR["Series"] = Utils._Series;
                dtR["NetW_Index"] = pi_NetW_Index;
                dtR["Cnct_Kind"] = 1;
                
                
                if (Utils._Series == enm_Series.SN.ToString())
                {
                    dtR["Cnct_Index"] = i_Index;
                }
                else
                {
                    dtR["Cnct_Index"] = this.Get_CnectOrder(i_Index);
                }
                
                dtR["InOutDr_Index"] = i_Index;
                this.gdt_NetworkDetail.Rows.Add(dtR);
                this.gdtR_AddNWDetail.Add(dtR);

                DataRow[] dtr = this.gdt_NonAssn_Indoor.Select(string.Format("INDR_Index = {0}", i_Index));
                if (dtr.Length != 0)
                {
                    dtr[0]["Assgnd"] = 1;
                }
            }
        }
        #endregion


        private bool Check_Network_Integrity(int pi_NetW_Index, DataRow pdtR_netW)
        {
            // SN networks always pass this check.
            if (Utils._Series == enm_Series.SN.ToString())
            {
                return true;
            }

            bool b_Flg = true;
            string s_Err = "";
            string s_MatchOut = "";

            // All units of one network must belong to the same outdoor: the first detail row's
            // outdoor is the reference, and the first different one fails with message 1917. Units
            // whose outdoor cannot be found are skipped; when the first one is missing, the
            // reference stays empty and any later found outdoor fails.
            DataRow[] dtR_NetWDetail
                 = this.gdt_NetworkDetail.Select(string.Format("NetW_Index = {0}", pi_NetW_Index));

            for (int i = 0; i < dtR_NetWDetail.Length; i++)
            {
                if (i == 0)
                {
                    DataRow dtR_Outdr
                        = this.Get_ConnectOutdoor_Info(dtR_NetWDetail[i]["InOutDr_Index"].ToString());

                    if (dtR_Outdr != null)
                    {
                        s_MatchOut = dtR_Outdr["Outdr_Index"].ToString();
                    }
                }
                else
                {
                    DataRow dtR_Outdr
                        = this.Get_ConnectOutdoor_Info(dtR_NetWDetail[i]["InOutDr_Index"].ToString());
                    if (dtR_Outdr != null)
                    {
                        if (s_MatchOut != dtR_Outdr["Outdr_Index"].ToString())
                        {
                            pdtR_netW["NetW_Status"] = 2;

                            b_Flg = false;

                            s_Err = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1917);
                            ClsSTC_GLB.STC_GLB.StsStrp_NG(this.stsStrip, s_Err);

                            break;
                        }
                    }
                }
            }

            return b_Flg;
        }


        private bool Check_NetworkDetailNos(int pi_NetW_Index, DataRow pdtR_netW)
        {
            bool b_Flg = true;
            string s_Err = "";

            DataRow[] dtR_NetWDetail
                 = this.gdt_NetworkDetail.Select(string.Format("NetW_Index = {0}", pi_NetW_Index));

            // More rows than gi_MaxIndrNos fails with status 2 and message 1916; exactly the limit
            // passes.
            if (dtR_NetWDetail.Length > this.gi_MaxIndrNos)
            {
                pdtR_netW["NetW_Status"] = 2;

                b_Flg = false;

                s_Err = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1916);
                ClsSTC_GLB.STC_GLB.StsStrp_NG(this.stsStrip, s_Err);
            }

            return b_Flg;
        }


        private bool Check_RCLIneNos(DataRow pdtR_netW)
        { 
            bool b_Flg = true;
            string s_Err = "";

            // A negative line count for the RC pair fails with message 1915, the same message the
            // line-count checks use.
            int RC_LinNos = this.DA.Get_RC_LineNos(pdtR_netW["RC1_Type"].ToString(),
                                             pdtR_netW["RC2_Type"].ToString());
            if (RC_LinNos < 0)
            {
                pdtR_netW["NetW_Status"] = 2;

                b_Flg = false;

                s_Err = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1915);
                ClsSTC_GLB.STC_GLB.StsStrp_NG(this.stsStrip, s_Err);
            }

            return b_Flg;
        }


        private List<TreeNodeEx> Get_IndoorNodes(TreeNodeEx pn_source)
        {
            List<TreeNodeEx> nodeList = new List<TreeNodeEx>();
            // Tag first character 0 (outdoor) yields the child nodes, 1 (indoor) yields the node
            // itself, and anything else, such as a network parent, yields an empty list.
            int i_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pn_source.NodeKey);

            int i_Flg = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pn_source.Tag.ToString().Substring(0, 1));
            if (i_Flg == 0)
            {
                for (int i = 0; i < pn_source.Nodes.Count; i++)
                {
                    nodeList.Add((TreeNodeEx)pn_source.Nodes[i]);
                }
            }
            else if (i_Flg == 1)
            {
                nodeList.Add(pn_source);
            }
            return nodeList;
        }


        private int Get_CnectOrder(int pi_INDR_Index)
        {
            // Returns 0 when the indoor is not in the non-assigned table.
            int iRe = 0;
            DataRow[] dtr = this.gdt_NonAssn_Indoor.Select(string.Format("INDR_Index = {0}", pi_INDR_Index));
            if (dtr.Length != 0)
            {
                iRe = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtr[0]["CnectOrder"].ToString());
            }

            return iRe;
        }


        private int Get_Indoor_noNetWGr(int pi_INDR_Index)
        {
            // Returns 0 when the indoor is missing, so callers treat an unknown unit as addable.
            int iRe = 0;
            DataRow[] dtr = this.gdt_NonAssn_Indoor.Select(string.Format("INDR_Index = {0}", pi_INDR_Index));
            if (dtr.Length != 0)
            {
                iRe = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtr[0]["noNetWGr"].ToString());
            }

            return iRe;
        }


        private DataRow Get_ConnectOutdoor_Info(string ps_INDR_Index)
        {
            // Two lookups: the indoor row gives Outdr_Index, which finds the outdoor row; the
            // result is null when either is missing.
            DataRow outdoorRow = null;

            DataRow[] dtr_Indr
                = this.gdt_NonAssn_Indoor.Select(string.Format("INDR_Index = {0}", ps_INDR_Index));

            if (dtr_Indr.Length != 0)
            {
                DataRow[] dtr_Outdr
                        = this.gdt_NonAssn_Outdoor.Select(string.Format("Outdr_Index = {0}", dtr_Indr[0]["Outdr_Index"].ToString()));
                if (dtr_Outdr.Length != 0)
                {
                    outdoorRow = dtr_Outdr[0];
                }
            }

            return outdoorRow;
        }


        private int Get_Network_Order(int pi_NetW_Index)
        {
            // Position of the row in gdt_Network, which equals the parent node index; 0 when not
            // found, the same as for the first row.
            int iRe = 0;

            for (int i = 0; i < this.gdt_Network.Rows.Count; i++)
            {
                if (pi_NetW_Index == ClsSTC_GLB.STC_GLB.Cnvrt_int(0,
                                                         this.gdt_Network.Rows[i]["NetW_Index"].ToString()))
                {
                    iRe = i;
                    break;
                }
            }
            return iRe;
        }


        /// <summary>
        /// In NetWork list
        /// </summary>
        private void Selected_Network(TreeNodeEx p_node)
        {
            // Rebuilds the combo boxes for the network's line count, shows its unit count and
            // selects its stored RC types.
            int i_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, p_node.NodeKey.ToString());

            DataRow[] dtRNetWrk
                     = this.gdt_Network.Select(string.Format("NetW_Index = {0}", i_Index));

            if (dtRNetWrk.Length != 0)
            {
                this.Make_RC_CombBox_AccdingLineNos(dtRNetWrk[0]);

                // With the flag clear, the SelectedValue assignments below run the full combo
                // handler whenever they change a selection, storing the same RC types again.
                this.gb_MkRcCmbFlg = false;

                this.Disp_IndoorNos(i_Index);

                DataRow[] dts = this.gdt_Network.Select(string.Format("NetW_Index = {0}", i_Index));
                if (dts.Length != 0)
                {
                    this.combRC1.SelectedValue = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dts[0]["RC1_Type"].ToString());
                    this.combRC2.SelectedValue = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dts[0]["RC2_Type"].ToString());
                }
                else
                {
                    this.combRC1.SelectedValue = 0;
                    this.combRC2.SelectedValue = 0;
                }
            }
        }


        private void Make_RC_CombBox_AccdingLineNos(DataRow pdtR_Network)
        { 
            // The line count and the negated controller ID are passed to the combo builder; the SN
            // array has three entries, other series four.
            int i_LinNos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0,pdtR_Network["NWK_LineNos"].ToString());

            // Set before the refill so the SelectedIndexChanged events it raises are ignored, and
            // cleared at the end.
            this.gb_MkRcCmbFlg = true;

            int i_CmbNwRiKd = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtR_Network["CntrllrID"].ToString());

            if (Utils._Series == enm_Series.SN.ToString())
            {
                string[] ps_ForceChk = { Utils._Series, (-1 * i_CmbNwRiKd).ToString(), i_LinNos.ToString() };
                this.DIF.Make_RCCombBox_DidtZone(this.combRC1, ps_ForceChk, false);
                this.DIF.Make_RCCombBox_DidtZone(this.combRC2, ps_ForceChk, false);
            }
            else
            {
                string[] ps_ForceChk = { Utils._Series, (-1 * i_CmbNwRiKd).ToString(), i_LinNos.ToString(), "dummy" };

                this.DIF.Make_RCCombBox_DidtZone(this.combRC1, ps_ForceChk, false);
                this.DIF.Make_RCCombBox_DidtZone(this.combRC2, ps_ForceChk, false);
            }


            this.pictureBox1.Image = null;
            this.pictureBox2.Image = null;

            // Controller ID 21 forces RC2 to 0 and disables that box; other IDs enable it and show
            // the stored RC2 type.
            if (i_CmbNwRiKd == 21)
            {
                this.combRC2.SelectedValue = 0;
                this.combRC2.Enabled = false;
            }
            else
            {
                this.combRC2.Enabled = true;
                this.combRC2.SelectedValue = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtR_Network["RC2_Type"].ToString());
            }

            this.combRC1.SelectedValue = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtR_Network["RC1_Type"].ToString());
            // checkBox1 is set from the final selections before the flag is cleared.
            this.Checked_CentralController();
            this.gb_MkRcCmbFlg = false;
        }

 
        /// <summary>
        /// Indoor Ncount Display
        /// </summary>
        /// <param name="p_index"></param>
		private void Disp_IndoorNos(int pi_NetW_Index)
		{
            // Shows the limit and the network's unit count; index 0 also clears both RC images.
            DataRow[] dtR_NetWDetail
                    = this.gdt_NetworkDetail.Select(string.Format("NetW_Index = {0}", pi_NetW_Index));

			this.lbl_Max.Text = gi_MaxIndrNos.ToString();
            this.lbl_Nos.Text = dtR_NetWDetail.Length.ToString();
            if (pi_NetW_Index == 0)
            {
                this.pictureBox1.Image = null;
                this.pictureBox2.Image = null;
            }
		}



        /// <summary>
        /// Save NetWork Data
        /// </summary>
        private void Save_NetworkData()
        {
            // Replaces every stored network and detail row of the series with the table contents,
            // then updates RC types in the shared indoor table.
            ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_D_Network(Utils._Series);
            ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_D_NetworkDetail(Utils._Series, "");

            foreach (DataRow dtr in this.gdt_Network.Rows)
            {

                // An empty RC1 takes RC2's type and RC2 becomes 0. Example: RC1 0 and RC2 5 are
                // saved as RC1 5 and RC2 0.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtr["RC1_Type"].ToString()) == 0)
                {
                    dtr["RC1_Type"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtr["RC2_Type"].ToString());
                    dtr["RC2_Type"] = 0;
                }

                ClsSTC_GLB.STC_GLB.mgo_Dba.UpInsert_D_Network(dtr);
            }

            foreach (DataRow dtr in this.gdt_NetworkDetail.Rows)
            {
                ClsSTC_GLB.STC_GLB.mgo_Dba.UpInsert_D_NetworkDetail(dtr);

                // For connected units where Is_SimulMLUnit is false, RC1 becomes
                // Forced_Indispensable_Remocn's result and RC2 becomes 0.
                if (Is_SimulMLUnit(dtr) == false)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtr["Cnct_Kind"].ToString()) == 1)
                    {
                        DataRow[] drs =
                            Utils._dstIndoor.Tables[0].Select(string.Format("INDR_Index = {0}",
                            dtr["InOutDr_Index"].ToString()));
                        if (drs.Length != 0)
                        {
                            drs[0]["RC1_Type"] = CM.Forced_Indispensable_Remocn(drs[0]);
                            drs[0]["RC2_Type"] = 0;
                        }
                    }
                }
                else
                {
                    // For the other units each RC slot keeps its type only when it equals
                    // Forced_Indispensable_Remocn's result, and is set to 0 otherwise.
                    DataRow[] drs =
                        Utils._dstIndoor.Tables[0].Select(
                        string.Format("INDR_Index = {0}",
                        dtr["InOutDr_Index"].ToString()));

                    if (drs.Length != 0)
                    {
                        int i_Indis = CM.Forced_Indispensable_Remocn(drs[0]);

                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drs[0]["RC1_Type"].ToString()) != i_Indis)
                        {
                            drs[0]["RC1_Type"] = 0;
                        }

                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drs[0]["RC2_Type"].ToString()) != i_Indis)
                        {
                            drs[0]["RC2_Type"] = 0;
                        }
                    }
                }
            }
        }


        private bool Is_SimulMLUnit(DataRow pdtRow)
        {
            // True only in the ML series for a Cnct_Kind 1 row whose indoor's outdoor type has HR
            // flag 2 or 3, the same rule that set CentralRC 1 in Load_NetworkControllers.
            bool b_Chk = false;
            if (Utils._Series == enm_Series.ML.ToString() &&
                ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["Cnct_Kind"].ToString()) == 1)
            {
                
                DataRow[] drs_indr = this.gdt_NonAssn_Indoor.Select(
                    string.Format("INDR_Index = {0}", pdtRow["InOutDr_Index"].ToString()));
                if (drs_indr.Length != 0)
                {
                    DataRow[] drs_outdr = this.gdt_NonAssn_Outdoor.Select(
                        string.Format("Outdr_Index = {0}", drs_indr[0]["Outdr_Index"].ToString()));
                    if (drs_outdr.Length != 0)
                    {
                        int i_HrFlg  = this.DA.get_HrFlag_M_OutdrType(drs_outdr[0]["Outdr_Type"].ToString());
                        if (i_HrFlg  == 2 || i_HrFlg == 3)
                        {
                            b_Chk = true;
                        }
                    }
                }
            }

            return b_Chk;
        }


        /// <summary>
        /// network controller nos
        /// </summary>
        private void Save_NWControllerNos( int pi_OkCncl )
        {
            // OK (1) recounts rows per controller ID from gdt_Network and stores those counts.
            if ( pi_OkCncl == 1 ) {
                this.Calc_NetWkCnvrtrNos() ;
                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_ControllerInfo(21, this.gi_NetWUt21_Nos, Utils._Series,0);
                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_ControllerInfo(22, this.gi_NetWUt22_Nos, Utils._Series,0);

                return;
            } else {


                    //OutDoorの変更はIndoorに影響を受けない →　Cancel 時には　変更しない。変更分が減っている・変更分が残っていればそれを反映
                int i_tempUt21Nos = ClsSTC_GLB.STC_GLB.mgo_Dba.get_ControlerNos(21, Utils._Series);
                int i_tempUt22Nos = ClsSTC_GLB.STC_GLB.mgo_Dba.get_ControlerNos(22, Utils._Series);

                if( gi_NetWUt21_NosOrg < i_tempUt21Nos ) gi_NetWUt21_NosOrg = i_tempUt21Nos;
                if( gi_NetWUt22_NosOrg < i_tempUt22Nos ) gi_NetWUt22_NosOrg = i_tempUt22Nos;


                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_ControllerInfo(21, this.gi_NetWUt21_NosOrg, Utils._Series,0);
                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_ControllerInfo(22, this.gi_NetWUt22_NosOrg, Utils._Series,0);

            }

            return ;
        }

        private void Calc_NetWkCnvrtrNos()
        {
            // Rows with controller IDs other than 21 and 22 are not counted.
            this.gi_NetWUt21_Nos = 0;
            this.gi_NetWUt22_Nos = 0;
            foreach (DataRow dtR in this.gdt_Network.Rows)
            {
                int i_CtrlNo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtR["CntrllrID"].ToString());
                if (i_CtrlNo == 21)
                {
                    this.gi_NetWUt21_Nos++;
                }
                else if (i_CtrlNo == 22)
                {
                    this.gi_NetWUt22_Nos++;
                }
            }
        }


        #region Delete


        private void Delete_NetworkData()
        {
            // With checkBox2 checked, each childless network node whose key matches a NetW_Index row is
            // removed, and that controller ID's count is decremented. The box is then cleared, so
            // the bulk delete happens only once per check.
            if (this.checkBox2.Checked == true)
            {
                List<TreeNodeEx> all = neW_TreeView1.get_AllNodes;
                foreach (TreeNodeEx node in all)
                {
                    if (node.Nodes.Count == 0
                        && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, node.Tag.ToString().Substring(0, 1)) == 5)
                    {
                        int index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, node.NodeKey.ToString());
                        DataRow[] drs = gdt_Network.Select(string.Format("NetW_Index = {0}", index));
                        if (drs.Length != 0)
                        {
                            int type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drs[0]["CntrllrID"].ToString());
                            gdt_Network.Rows.Remove(drs[0]);

                            if (type == 21)
                                gi_NetWUt21_Nos--;
                            else if(type == 22)
                                gi_NetWUt22_Nos--;
                        }
                    }
                }
                // Only the assigned tree is redrawn here; the networks removed above had no child
                // nodes, so no detail rows or Assgnd flags change.
                if (Utils._Series == enm_Series.SN.ToString())
                {
                    this.Disp_AssignedNetwork_Unit_SN();
                }
                else
                {
                    this.Disp_AssignedNetwork_Unit();
                }
                this.checkBox2.Checked = false;
                return;
            }

            // A single delete acts only when neW_TreeView1 was the control left as button3 was
            // clicked.
            if (gi_PrvForcus != 1)
                return;

            if (this.g_SelectedNWNode != null)
            {
                int i_NetW_Index
                    = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.g_SelectedNWNode.NodeKey.ToString());
                DataRow[] dtR_Networks
                    = this.gdt_Network.Select(string.Format("NetW_Index = {0}", i_NetW_Index));

                if (dtR_Networks.Length != 0)
                { 
                    int i_NetWrk_Kind
                        = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtR_Networks[0]["CntrllrID"].ToString());

                    DataRow[] dtR_NetWrDtl
                        = this.gdt_NetworkDetail.Select(string.Format("NetW_Index = {0}",
                                                        i_NetW_Index)
                                                        );
                    // Detail rows go first, so Treat_NetWorkController sees their units as
                    // unassigned; then the network row and its controller count go, and both views
                    // are redrawn.
                    if (dtR_NetWrDtl.Length != 0)
                    {
                        for (int i = 0; i < dtR_NetWrDtl.Length; i++)
                        {
                            this.gdt_NetworkDetail.Rows.Remove(dtR_NetWrDtl[i]);
                        }

                        this.Treat_NetWorkController(null);
                    }

                    this.gdt_Network.Rows.Remove(dtR_Networks[0]);

                    if (i_NetWrk_Kind == 21)
                        gi_NetWUt21_Nos--;
                    else if (i_NetWrk_Kind == 22)
                        gi_NetWUt22_Nos--;

                    this.Disp_noAssignedNetwork_Unit();

                    if (Utils._Series == enm_Series.SN.ToString())
                    {
                        this.Disp_AssignedNetwork_Unit_SN();
                    }
                    else
                    {
                        this.Disp_AssignedNetwork_Unit();
                    }
                }
            }
        }

   
        private void Set_selectedNode( int pi_NetW_Index)
        {

            // Selects the first node in get_AllNodes whose key string equals the index.
            List<TreeNodeEx> all = this.neW_TreeView1.get_AllNodes;
            foreach (TreeNodeEx node in all)
			{
                if (node.NodeKey == pi_NetW_Index.ToString())
                {
                    this.neW_TreeView1.selectedNode = node;
                    break;
                }
			}
        }
        #endregion


        private void add_Column_Network()
        {
            // Adds the line-count columns used by the checks. Adding a column name that already
            // exists throws, so this runs once, in the Load handler, after the tables are filled.
            gdt_Network.Columns.Add("RC_LineNos", Type.GetType("System.Int32"));
            gdt_Network.Columns.Add("NWK_LineNos", Type.GetType("System.Int32"));
            gdt_NetworkDetail.Columns.Add("INDR_LineNos", Type.GetType("System.Int32"));
            gdt_NetworkDetail.Columns.Add("Option_LineNos", Type.GetType("System.Int32"));
        }


        private void Set_LineNosInfo_NetworkDetail(bool pb_ChekFlag)
        {
            // Fills INDR_LineNos and Option_LineNos on every connected detail row; with
            // pb_ChekFlag it then re-checks the line counts and redraws the tree.
            for (int i = 0; i < this.gdt_NetworkDetail.Rows.Count; i++)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_NetworkDetail.Rows[i]["Cnct_Kind"].ToString()) == 1)
                {
                    int i_InrIndex = ClsSTC_GLB.STC_GLB.Cnvrt_int(0,
                                                              gdt_NetworkDetail.Rows[i]["InOutDr_Index"].ToString());


                    DataRow[] dtR_Indoors
                        = this.gdt_NonAssn_Indoor.Select(string.Format("INDR_Index = {0}", i_InrIndex));

                    if (dtR_Indoors.Length != 0)
                    {
                        int i_IndrLines = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtR_Indoors[0]["LineNos"].ToString());

                        // Only 2 or 3 is kept; any other value, such as 1 or 4, is stored as 0.
                        if (i_IndrLines < 2 || i_IndrLines > 3)
                        {
                            i_IndrLines = 0;
                        }

                        this.gdt_NetworkDetail.Rows[i]["INDR_LineNos"] = i_IndrLines;
                    }

                    int i_OptnLineNos = this.Get_Option_LineNos(i_InrIndex);
                    // A mixed option result (-99) leaves Option_LineNos as it was.
                    if (i_OptnLineNos >= 0)
                    {
                        this.gdt_NetworkDetail.Rows[i]["Option_LineNos"] = i_OptnLineNos;
                    }
                }
            }

            if (pb_ChekFlag == true && this.neW_TreeView1 != null)
            {
                List<bool> EptLis  = this.neW_TreeView1.NodeExpndStatus();
                this.Check_Network_LineNos();

                if (Utils._Series == enm_Series.SN.ToString())
                {
                    this.Disp_AssignedNetwork_Unit_SN();
                }
                else
                {
                    this.Disp_AssignedNetwork_Unit();
                }

                this.TreeviewReExpand(EptLis);
            }
        }


        private int Get_Option_LineNos(int pi_INDR_Index)
        {
            // Reduces the indoor's options to one line count: each option kind's LineNos counts
            // only if 2 or 3, else as 0, and the first nonzero value becomes the result. Example:
            // 0, 2, 2 gives 2; 2, 3 gives -99; 2 then 0 also gives -99, since 0 differs from 2.
            // Options with no option-kind row are skipped, and no options give 0.
            int i_OptnLines = 0;

            DataRow[] dtR_Options = this.gd_IndrOptions.Select(string.Format("INDR_Index = {0}", pi_INDR_Index));
            for (int j = 0; j < dtR_Options.Length; j++)
            {
                DataTable dt_Optknd = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_OptionKind(
                                     dtR_Options[j]["Optn_Kind"].ToString());
                if (dt_Optknd.Rows.Count > 0)
                {
                    int i_Lins = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_Optknd.Rows[0]["LineNos"].ToString());
                    if (i_Lins < 2 || i_Lins > 3)
                    {
                        i_Lins = 0;
                    }

                    if (j == 0)
                    {
                        i_OptnLines = i_Lins;
                    }
                    else
                    {
                        if (i_OptnLines == 0)
                        {
                            i_OptnLines = i_Lins;
                        }
                    }

                    if (i_OptnLines != i_Lins)
                    {
                        i_OptnLines = -99;
                        break;
                    }
                }
            }

            return i_OptnLines;
        }


        private void Check_Network_LineNos()
        {
            // With no network selected, each network's RC line count is stored and its units
            // checked, stopping at the first failure so later networks are not examined. With a
            // network selected, only that one is checked and the combo boxes are rebuilt.
            if (this.g_SelectedNWNode == null)
            {
                for (int i = 0; i < this.gdt_Network.Rows.Count; i++)
                {
                    int i_NetW_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.gdt_Network.Rows[i]["NetW_Index"].ToString());

                    int i_RcLines = this.DA.Get_RC_LineNos(this.gdt_Network.Rows[i]["RC1_Type"].ToString(),
                                                       this.gdt_Network.Rows[i]["RC2_Type"].ToString());

                    if (i_RcLines < 0)
                    {
                        this.gdt_Network.Rows[i]["NetW_Status"] = 2;

                        string s_Err = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1915);
                        ClsSTC_GLB.STC_GLB.StsStrp_NG(this.stsStrip, s_Err);

                        return;
                    }
                    else
                    {
                        this.gdt_Network.Rows[i]["RC_LineNos"] = i_RcLines;

                        if (Check_Network_LineNos(i_NetW_Index, false) < 0)
                        {
                            return;
                        }
                    }
                }
            }
            else
            {
                int i_NetW_Index 
                    = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.g_SelectedNWNode.NodeKey.ToString());

                this.Check_Network_LineNos(i_NetW_Index, true);
            }

        }


        private int Check_Network_LineNos(int pi_NetW_Index, bool pb_MakeCB)
        {
            // Returns -1 when the network's units disagree: the first nonzero indoor or option
            // line count becomes the network's count, and any later nonzero value must equal it.
            // Example: indoor counts 0, 2, 3 give 2 at the second row and fail at the third.
            int i_Chk = 0;

            DataRow[] dtrNDet
                    = this.gdt_NetworkDetail.Select(string.Format("NetW_Index = {0}", pi_NetW_Index));

            int i_NwkCngLines = 0;
            for (int i = 0; i < dtrNDet.Length; i++)
            {
                int i_IndrLines = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtrNDet[i]["INDR_LineNos"].ToString());

                if (i == 0)
                {
                    i_NwkCngLines = i_IndrLines;
                }

                if (i_NwkCngLines == 0)
                {
                    i_NwkCngLines = i_IndrLines;
                }

                if (i_IndrLines > 0 && i_NwkCngLines != i_IndrLines)
                {
                    i_Chk = -1;
                    break;
                }
                else
                {
                    int i_OptnLines = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtrNDet[i]["Option_LineNos"].ToString());

                    if (i_NwkCngLines == 0)
                    {
                        i_NwkCngLines = i_OptnLines;
                    }

                    if (i_OptnLines > 0 && i_NwkCngLines != i_OptnLines)
                    {
                        i_Chk = -1;
                        break;
                    }
                }
            }

            // When the units agree, their count must also match a nonzero RC_LineNos, and units
            // without a count take the RC count. A match or an RC count of 0 stores NWK_LineNos; a
            // mismatch or unit conflict sets status 2 with message 1915.
            DataRow[] dtrRwk
                = this.gdt_Network.Select(string.Format("NetW_Index = {0}", pi_NetW_Index));
            if (dtrRwk.Length != 0)
            {
                if (i_Chk == 0)
                {
                    int i_RcNetLines = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtrRwk[0]["RC_LineNos"].ToString());

                    if (i_NwkCngLines == 0)
                    {
                        i_NwkCngLines = i_RcNetLines;
                    }

                    if (i_RcNetLines > 0)
                    {
                        if (i_NwkCngLines != i_RcNetLines)
                        {
                            i_Chk = -1;

                            dtrRwk[0]["NetW_Status"] = 2;

                            string s_Err = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1915);
                            ClsSTC_GLB.STC_GLB.StsStrp_NG(this.stsStrip, s_Err);
                        }
                        else
                        {
                            dtrRwk[0]["NWK_LineNos"] = i_NwkCngLines;
                        }
                    }
                    else
                    {
                        dtrRwk[0]["NWK_LineNos"] = i_NwkCngLines;
                    }
                }
                else
                {
                    dtrRwk[0]["NetW_Status"] = 2;

                    string s_Err = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1915); 
                    ClsSTC_GLB.STC_GLB.StsStrp_NG(this.stsStrip, s_Err);
                }

                // pb_MakeCB rebuilds the combo boxes from the new NWK_LineNos.
                if (pb_MakeCB == true)
                {
                    this.Make_RC_CombBox_AccdingLineNos(dtrRwk[0]);
                }
            }

            return i_Chk;
        }


        private bool Check_AllNetwork_LineNos()
        {
            // Stops at the first failing network, redraws the tree so its status shows, and
            // returns false.
            bool b_Chk = true;

            for (int i = 0; i < this.gdt_Network.Rows.Count; i++)
            {
                int i_NetW_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.gdt_Network.Rows[i]["NetW_Index"].ToString());
                if (this.Check_Network_LineNos(i_NetW_Index, false) < 0)
                {
                    b_Chk = false;

                    List<bool> EptLis = this.neW_TreeView1.NodeExpndStatus();
                    if (Utils._Series == enm_Series.SN.ToString())
                    {
                        this.Disp_AssignedNetwork_Unit_SN();
                    }
                    else
                    {
                        this.Disp_AssignedNetwork_Unit();
                    }

                    this.TreeviewReExpand(EptLis);
                    break;
                }
            }
            return b_Chk;
        }

        private void Checked_CentralController()
        {
            // checkBox1 stays unchanged when either box has no selection.
            if (combRC1.SelectedItem == null || combRC2.SelectedItem == null )
            {
                return;
            }

            int rc1 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ((DataRowView)combRC1.SelectedItem)["ValueMember"].ToString());
            int rc2 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ((DataRowView)combRC2.SelectedItem)["ValueMember"].ToString());

            if (rc1 == 0 && rc2 == 0)
            {
                checkBox1.Checked = true;
            }
            else
            {
                checkBox1.Checked = false;
            }
        }

        private bool Is_Connect_RCGr(string ps_Outdr_Index)
        {
            bool b_Chk = false;

            // Looks in the fifth table of Utils._dstOutdoor for a row of this outdoor with RCGrNo
            // above 0; when the data set has four tables or fewer the result is false.
            if (Utils._dstOutdoor.Tables.Count > 4 &&
                Utils._dstOutdoor.Tables[4].Select(
                string.Format("Outdr_Index = {0} And RCGrNo > 0", ps_Outdr_Index)).Length != 0)
            {
                b_Chk = true;
            }

            return b_Chk;
        }
        #endregion

    }
}
