namespace Inst_Output.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using ClsSTC_GLB;
    using Inst_Output.Lib.Modure;
    using Inst_Output.Modure;

    /// <summary>
    /// The output screen that Menu_Form shows once it has read the project. The user picks the
    /// series, the media, the output items (enum_Output_Node) and the output folder; Output sets
    /// the output settings of Utils that the output code reads (_Dtb_Series, _Output_Series,
    /// _Output_Media, _Output_Folder_Path, _suffix) and runs the chosen items: the address list
    /// (OfficeClass.OutputAddressList, Excel) and the wiring diagrams of each VRF system
    /// (PipingRecalc_Form, merged into one Word document, and its PDF, by OutputWordDoc).
    /// Closing it closes the hidden Menu_Form: Menu returns to the menu program (_Exit 1), the
    /// window's own close ends the program (_Exit 0).
    /// </summary>
    public partial class F50_Output_Form : Form
    {
        /// <summary>Screen number of the texts in the language table (Get_Language(50, ...)).</summary>
        private const int DispNo = 50;

        private CommonModule CM = new CommonModule();
        private bool gb_MenuFlg = false;

        public F50_Output_Form()
        {
            InitializeComponent();
        }

        #region イベント
        private void F50_Output_Form_Load(object sender, EventArgs e)
        {
            Inst_XML2MDB(Path.Combine(Application.StartupPath, Utils._InstFldr));
            // The menu read the project's tables into memory before these files came in, and the
            // output's recalculation writes them back: they are read again (the groups of D_Wired).
            new XMLFileAccess().initStaticValue(true);
            disp_Controls_Caption();
            make_SeriesTable();
            make_SeriesCheckBox();
            make_ItemTree();
            set_ImageList();

            textBox1.Text = Directory.Exists(Utils._argFolder) ? Utils._argFolder : Application.StartupPath;
            if (Utils._dtProject != null && Utils._dtProject.Rows.Count > 0)
            {
                textBox2.Text = CM.RemoveFileNoUseChar(Utils._dtProject.Rows[0]["PRJ_Name"].ToString());
            }
        }

        private void F50_Output_Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only the menu button returns to the menu program; any other close ends the program.
            if (!gb_MenuFlg)
            {
                Utils._Exit = 0;
            }
            STC_GLB.mgf_mForm.Close();
        }

        private void button_Click(object sender, EventArgs e)
        {
            switch (((Button)sender).Name)
            {
                case "button1":         /* 出力フォルダの選択 */
                    folderBrowserDialog1.SelectedPath = textBox1.Text;
                    if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
                    {
                        textBox1.Text = folderBrowserDialog1.SelectedPath;
                    }
                    break;

                case "button2":         /* 出力 */
                    if (!set_OutputSetting())
                    {
                        break;
                    }
                    Cursor.Current = Utils.WaitCursol(true);
                    this.Enabled = false;
                    try
                    {
                        Output_Run();
                    }
                    finally
                    {
                        progressBar1.Value = 0;
                        this.Enabled = true;
                        Cursor.Current = Utils.WaitCursol(false);
                    }
                    Utils.ShowOKDialog(STC_GLB.mgo_Dba.Get_Language(DispNo, 0, 3, 1));
                    break;

                case "button3":         /* メニューへ戻る */
                    Utils._Exit = 1;
                    gb_MenuFlg = true;
                    Close();
                    break;
            }
        }

        /// <summary>
        /// A parent node checks or clears its items with it.
        /// </summary>
        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Action == TreeViewAction.Unknown)
            {
                return;
            }
            foreach (TreeNode lNode in e.Node.Nodes)
            {
                lNode.Checked = e.Node.Checked;
            }
        }
        #endregion

        #region 画面設定
        /// <summary>
        /// Texts of the screen: the title is message 1 of the screen, each control the message of
        /// its kind and the number in its name, as the other screens read them.
        /// </summary>
        private void disp_Controls_Caption()
        {
            foreach (Control lCon in Utils.GetAllControls(this))
            {
                enm_Control lenm_Ctrl;
                if (!Enum.TryParse(lCon.GetType().Name, out lenm_Ctrl))
                {
                    continue;
                }
                int li_CtrlNo = (int)lenm_Ctrl + 1;
                int li_MsgNo = STC_GLB.Cnvrt_int(0, Utils.getNumeric(lCon.Name));
                if (li_CtrlNo < 50 && li_CtrlNo != 2 && li_MsgNo > 0)
                {
                    string ls_Msg = STC_GLB.mgo_Dba.Get_Language(DispNo, li_CtrlNo, 1, li_MsgNo);
                    if (ls_Msg != "") lCon.Text = ls_Msg;
                }
            }
            this.Text = STC_GLB.mgo_Dba.Get_Language(DispNo, 0, 1, 1);
        }

        /// <summary>
        /// Utils._Dtb_Series: each series of the output and whether the project holds outdoor units
        /// of it (Avlflg 1), read from the series' own database.
        /// </summary>
        private void make_SeriesTable()
        {
            Utils._Dtb_Series = new DataTable("Series");
            Utils._Dtb_Series.Columns.Add("Series", typeof(string));
            Utils._Dtb_Series.Columns.Add("Avlflg", typeof(string));

            int li_Conn = CM.Get_ConnectMDBKind();
            foreach (string ls_Series in Enum.GetNames(typeof(enum_Output_Series)))
            {
                CM.ChangeConnectMDB(CM.Get_MDBKindFromSeries(ls_Series));
                DataTable ldt_Outdr = STC_GLB.mgo_Dba.get_OutdoorData(ls_Series);
                Utils._Dtb_Series.Rows.Add(ls_Series, (ldt_Outdr != null && ldt_Outdr.Rows.Count > 0) ? "1" : "0");
            }
            CM.ChangeConnectMDB(li_Conn);
        }

        /// <summary>
        /// One check box a series (its bit of enum_Output_Series as Tag); a series without units
        /// can't be chosen.
        /// </summary>
        private void make_SeriesCheckBox()
        {
            flowLayoutPanel1.Controls.Clear();
            foreach (DataRow lRow in Utils._Dtb_Series.Rows)
            {
                string ls_Series = lRow["Series"].ToString();
                CheckBox lChk = new CheckBox();
                lChk.AutoSize = true;
                lChk.Text = ls_Series;
                lChk.Tag = Enum.Parse(typeof(enum_Output_Series), ls_Series);
                lChk.Enabled = lRow["Avlflg"].ToString() == "1";
                lChk.Checked = lChk.Enabled;
                flowLayoutPanel1.Controls.Add(lChk);
            }
        }

        /// <summary>
        /// The output items that the part's output code makes: the address list and the wiring
        /// diagrams (each kind of drawing an item of its own). The unit list, the RC list and the
        /// network pages go with the wiring document.
        /// </summary>
        private void make_ItemTree()
        {
            treeView1.Nodes.Clear();
            treeView1.Nodes.Add(make_ItemNode(enum_Output_Node.Address_list));
            TreeNode lWiring = make_ItemNode(enum_Output_Node.Wiring);
            lWiring.Nodes.Add(make_ItemNode(enum_Output_Node.RefriTrans));
            lWiring.Nodes.Add(make_ItemNode(enum_Output_Node.RefriPower));
            lWiring.Nodes.Add(make_ItemNode(enum_Output_Node.RefriTransPower));
            lWiring.Nodes.Add(make_ItemNode(enum_Output_Node.WiringVRF));
            treeView1.Nodes.Add(lWiring);
            treeView1.ExpandAll();
        }

        private TreeNode make_ItemNode(enum_Output_Node pe_Node)
        {
            string ls_Text = STC_GLB.mgo_Dba.Get_Language(DispNo, 0, 2, (int)pe_Node);
            TreeNode lNode = new TreeNode(ls_Text != "" ? ls_Text : pe_Node.ToString());
            lNode.Tag = pe_Node;
            return lNode;
        }

        /// <summary>
        /// The controller pictures of the wiring drawing, in the order CtrlId2ImageIndex numbers
        /// them (each kind a normal and an error picture, 26 in all, as the construction program's
        /// transmission screen lists them). The resource file that held them is not here: blank
        /// pictures stand in, as for the part's other missing images.
        /// </summary>
        private void set_ImageList()
        {
            imageList1.Images.Clear();
            for (int i = 0; i < 26; i++)
            {
                imageList1.Images.Add(new Bitmap(imageList1.ImageSize.Width, imageList1.ImageSize.Height));
            }
        }
        #endregion

        #region 出力
        /// <summary>
        /// Checked state of an output item of the tree.
        /// </summary>
        public bool IsItemChecked(enum_Output_Node pe_Node)
        {
            foreach (TreeNode lNode in treeView1.Nodes)
            {
                if ((enum_Output_Node)lNode.Tag == pe_Node) return lNode.Checked;
                foreach (TreeNode lChild in lNode.Nodes)
                {
                    if ((enum_Output_Node)lChild.Tag == pe_Node) return lChild.Checked;
                }
            }
            return false;
        }

        private bool IsWiringChecked()
        {
            return IsItemChecked(enum_Output_Node.RefriTrans) || IsItemChecked(enum_Output_Node.RefriPower)
                || IsItemChecked(enum_Output_Node.RefriTransPower) || IsItemChecked(enum_Output_Node.WiringVRF);
        }

        /// <summary>
        /// Checks the items of the tree (the user's choice, or a caller's).
        /// </summary>
        public void SetItemChecked(enum_Output_Node pe_Node, bool pb_Checked)
        {
            foreach (TreeNode lNode in treeView1.Nodes)
            {
                if ((enum_Output_Node)lNode.Tag == pe_Node) lNode.Checked = pb_Checked;
                foreach (TreeNode lChild in lNode.Nodes)
                {
                    if ((enum_Output_Node)lChild.Tag == pe_Node) lChild.Checked = pb_Checked;
                }
            }
        }

        /// <summary>
        /// Takes the screen's choice into the output settings of Utils. False (after a message)
        /// when no folder, no medium or no item is chosen, no series for a wiring item, or the
        /// folder is not made.
        /// </summary>
        public bool set_OutputSetting()
        {
            string ls_Folder = textBox1.Text.Trim();
            if (ls_Folder == "")
            {
                Utils.ShowErrorMessage(ErrorMessageType.NoPathName);
                return false;
            }
            if (!Directory.Exists(ls_Folder))
            {
                if (Utils.ShowYesDialog(MessageType.MakePath) != DialogResult.Yes)
                {
                    return false;
                }
                Directory.CreateDirectory(ls_Folder);
            }

            int li_Series = 0;
            foreach (Control lCon in flowLayoutPanel1.Controls)
            {
                CheckBox lChk = lCon as CheckBox;
                if (lChk != null && lChk.Checked) li_Series |= (int)(enum_Output_Series)lChk.Tag;
            }
            int li_Media = 0;
            foreach (CheckBox lChk in new CheckBox[] { checkBox1, checkBox2, checkBox3 })
            {
                if (lChk.Checked) li_Media |= (int)(enum_Output_Media)lChk.Tag;
            }
            bool lb_Item = false;
            foreach (enum_Output_Node le_Node in Enum.GetValues(typeof(enum_Output_Node)))
            {
                lb_Item |= IsItemChecked(le_Node);
            }
            if (li_Series == 0 && IsWiringChecked())
            {
                Utils.ShowErrorMessage(ErrorMessageType.noSelectError, groupBox1.Text);
                return false;
            }
            if (li_Media == 0)
            {
                Utils.ShowErrorMessage(ErrorMessageType.noSelectError, groupBox2.Text);
                return false;
            }
            if (!lb_Item)
            {
                Utils.ShowErrorMessage(ErrorMessageType.noSelectError, label3.Text);
                return false;
            }

            Utils._Output_Folder_Path = ls_Folder;
            Utils._suffix = CM.RemoveFileNoUseChar(textBox2.Text.Trim());
            Utils._Output_Series = li_Series;
            Utils._Output_Media = li_Media;
            return true;
        }

        /// <summary>
        /// Makes the chosen items into the output folder: the address list where Excel is chosen,
        /// the wiring document where Word or PDF is.
        /// </summary>
        public void Output_Run()
        {
            if (IsItemChecked(enum_Output_Node.Address_list) && (Utils._Output_Media & (int)enum_Output_Media.Excel) != 0)
            {
                int li_Conn = CM.Get_ConnectMDBKind();
                CM.ChangeConnectMDB(0);
                new OfficeClass().OutputAddressList(Path.Combine(Utils._Output_Folder_Path, "AddressList_" + Utils._suffix + ".xlsx"));
                CM.ChangeConnectMDB(li_Conn);
            }

            if (IsWiringChecked() && (Utils._Output_Media & ((int)enum_Output_Media.Word | (int)enum_Output_Media.PDF)) != 0)
            {
                Output_Wiring();
            }
        }

        /// <summary>
        /// The wiring diagrams: PipingRecalc_Form first recalculates the report tables of the
        /// project (its own start, shown), then draws, for each VRF system, the pages of each
        /// chosen series' outdoor units (by outdoor for V2, by network converter for the others,
        /// as its reCalcWiring picks them), and OutputWordDoc merges them with the system's network
        /// pages into VRFNetworkSystem{VRF}_{suffix}.doc (and its PDF).
        /// </summary>
        private void Output_Wiring()
        {
            string ls_Series = Utils._Series;
            Inst_MDB2DataSet();
            using (PipingRecalc_Form lfrm = new PipingRecalc_Form())
            {
                lfrm.UnitImageList = imageList1;
                lfrm.OutputPath = Utils._Output_Folder_Path;
                lfrm.Use_Report = true;
                lfrm.IsRefriTrans = IsItemChecked(enum_Output_Node.RefriTrans);
                lfrm.IsRefriPower = IsItemChecked(enum_Output_Node.RefriPower);
                lfrm.IsRefriTransPower = IsItemChecked(enum_Output_Node.RefriTransPower);
                lfrm.IsWiringVRF = IsItemChecked(enum_Output_Node.WiringVRF);
                lfrm.ShowDialog(this);

                lfrm.PrgrssBar = progressBar1;
                lfrm.DBSetFlg = false;
                lfrm.BitmapEnable = true;

                CM.ChangeConnectMDB(0);
                DataView ldv_Node = new DataView(STC_GLB.mgo_Dba.get_VRF_NodeData(""));
                ldv_Node.RowFilter = "Node_Kind = 'Outdoor'";
                ldv_Node.Sort = "VRF_Index, Node_Index";

                List<int> ll_VRF = new List<int>();
                foreach (DataRowView lRow in ldv_Node)
                {
                    int li_VRF = STC_GLB.Cnvrt_int(0, lRow["VRF_Index"].ToString());
                    if (li_VRF > 0 && !ll_VRF.Contains(li_VRF)) ll_VRF.Add(li_VRF);
                }

                foreach (int li_VRF in ll_VRF)
                {
                    lfrm.VRF_Index = li_VRF;
                    lfrm.ClearWordFileList();
                    List<string> ll_Done = new List<string>();
                    foreach (DataRowView lRow in ldv_Node)
                    {
                        string ls_NodeSeries = lRow["Series"].ToString();
                        if (STC_GLB.Cnvrt_int(0, lRow["VRF_Index"].ToString()) != li_VRF
                            || Utils._Dtb_Series.Select(string.Format("Series = {0} AND Avlflg = '1'", Utils.StringAdd(ls_NodeSeries))).Length == 0
                            || (Utils._Output_Series & (int)(enum_Output_Series)Enum.Parse(typeof(enum_Output_Series), ls_NodeSeries)) == 0)
                        {
                            continue;
                        }
                        // V2 draws by outdoor unit, the other series by the converter they hang on.
                        string ls_Key = ls_NodeSeries + ":" + (ls_NodeSeries == enm_Series.V2.ToString() ? lRow["Outdr_Index"] : lRow["NetConv_Index"]);
                        if (ll_Done.Contains(ls_Key)) continue;
                        ll_Done.Add(ls_Key);

                        Utils._Series = ls_NodeSeries;
                        CM.ChangeConnectMDB(CM.Get_MDBKindFromSeries(ls_NodeSeries));
                        lfrm.Outdr_Index = STC_GLB.Cnvrt_int(0, lRow["Outdr_Index"].ToString());
                        lfrm.NetConv_Index = STC_GLB.Cnvrt_int(0, lRow["NetConv_Index"].ToString());
                        lfrm.reCalc4Report();
                    }
                    lfrm.OutputWordDoc();
                }
            }
            Utils._Series = ls_Series;
            CM.ChangeConnectMDB(CM.Get_MDBKindFromSeries(ls_Series));
        }

        /// <summary>
        /// The construction settings that Inst_Const leaves in the project's installation folder
        /// (the files of M_VRF_ProjectInst_List that its update mode imports), read into the
        /// project database, where the address list and the wiring read them. A file that holds
        /// no table empties its table; a missing file leaves it as it is.
        /// </summary>
        public void Inst_XML2MDB(string ps_Folder)
        {
            CM.ChangeConnectMDB(0);
            foreach (DataRow lRow in STC_GLB.mgo_Dba.SEL_InstTable_ByParam("M_VRF_ProjectInst_List", "").Rows)
            {
                string ls_Path = Path.Combine(ps_Folder, lRow["FileName"] + ".XML");
                if (STC_GLB.Cnvrt_int(0, lRow["ImportFlag"].ToString()) == 0 || !File.Exists(ls_Path))
                {
                    continue;
                }
                DataSet lds = new DataSet();
                lds.ReadXml(ls_Path);
                DataTable ldt = lds.Tables.Count > 0 ? lds.Tables[0] : new DataTable();
                ldt.TableName = lRow["TableName"].ToString();
                STC_GLB.mgo_Dba.DEL_INS_D_VRF_Table(ldt);
            }
        }

        /// <summary>
        /// The project's construction settings that the wiring drawing reads from Utils (its
        /// segments and nodes, the outdoor units' and converters' systems, the signal amplifiers,
        /// the RB connections, the RB models, the indoor units and the address list), read from
        /// the project database as the construction program keeps them, and the model names of
        /// the indoor units. PipingRecalc_Form's drawing takes its views of them when it is made.
        /// </summary>
        private void Inst_MDB2DataSet()
        {
            CM.ChangeConnectMDB(0);
            Utils._dstSA_Node = new DataSet("D_SA_Node");
            Utils._dstSA_Node.Tables.Add(STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_SA_Node", "VRF_Index, SA_Seqno"));
            Utils._dstOutdoorVRF = new DataSet("D_Outdoor_VRF");
            Utils._dstOutdoorVRF.Tables.Add(STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_Outdoor_VRF", ""));
            Utils._dstNetConvVRF = new DataSet("D_NetConv_VRF");
            Utils._dstNetConvVRF.Tables.Add(STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_NetConv_VRF", ""));
            Utils._dstD_SA_Info = new DataSet("D_SA_Info");
            Utils._dstD_SA_Info.Tables.Add(STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_SA_Info", ""));
            Utils._dstD_ConnectRBInfo = new DataSet("D_ConnectRBInfo");
            Utils._dstD_ConnectRBInfo.Tables.Add(STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_ConnectRBInfo", ""));
            Utils._dstM_RbUnit = new DataSet("M_RbUnit");
            Utils._dstM_RbUnit.Tables.Add(STC_GLB.mgo_Dba.SEL_InstTable_ByParam("M_RbUnit", ""));
            // The indoor units with their model's MCA, which the power line drawing prints.
            Utils.dTbl_D_Indoor = STC_GLB.mgo_Dba.Get_D_Indoor();
            Utils.dTbl_D_Indoor.Columns.Add("MCA", typeof(double));
            foreach (DataRow lRow in Utils.dTbl_D_Indoor.Rows)
            {
                lRow["MCA"] = STC_GLB.mgo_Dba.get_MCA(lRow["INDR_Model"].ToString());
            }
            Utils.dTbl_D_Output_Address = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_Output_Address", "[No]");
            // The catalogue names (F, G) of the loaded indoor units, which the unit lists print.
            DataTable ldt_Indr = Utils._dstIndoor.Tables[0];
            if (!ldt_Indr.Columns.Contains("xINDR_Name_F"))
            {
                ldt_Indr.Columns.Add("xINDR_Name_F", typeof(string));
                ldt_Indr.Columns.Add("xINDR_Name_G", typeof(string));
            }
            foreach (DataRow lRow in ldt_Indr.Rows)
            {
                DataTable ldt_Spec = STC_GLB.mgo_Dba.Get_IndoorSpec(STC_GLB.Cnvrt_int(0, lRow["INDR_Model"].ToString()));
                if (ldt_Spec.Rows.Count == 0) continue;
                lRow["xINDR_Name_F"] = ldt_Spec.Rows[0]["INDR_Name_F"];
                lRow["xINDR_Name_G"] = ldt_Spec.Rows[0]["INDR_Name_G"];
            }
        }
        #endregion
    }
}
