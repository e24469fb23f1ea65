/*
 * Builds and maintains the wiring-diagram model for one outdoor unit. The caller first fills the
 * properties: the indoor and RC-group DataViews, the pre-sized control arrays, the PictureBox, the
 * branch types and the master index. Make_NewIndoorUnit then turns each indoor row into an
 * IndoorWiredUnit with two RemoconUnit slots, and each nonzero branch type into a BranchBox, all
 * parented to that PictureBox. Power data (breaker, cable size, supply) comes from primary-key
 * lookups in the shared Utils._dtProject_Power table, which get_WiringConditionData loads and
 * which must be filled before those lookups run. MakeWiringInfo writes the edited RC groups and
 * types back into Utils._dstOutdoor table 4 and the indoor view. The remaining methods fill the
 * shared list view with outdoor units, or derive per-branch capacity and indexes from a connection
 * view.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Inst_Const.CustomTool;
using static Inst_Const.ClsSTC_GLB;

namespace Inst_Const.Modure
{
    /// <summary>
    /// Holds state that the property setters fill and the builder methods read. The control arrays
    /// are never allocated here; the caller must supply them already sized.
    /// </summary>
    public class CF_Wiring
    {
        /// <summary>
        /// One row per indoor unit. Row position i maps to g_IndrUnit[i], to column i of g_RCUnit
        /// and to connection order i + 1 in the other views and tables.
        /// </summary>
        private DataView g_dtViwIndr = null;
        /// <summary>
        /// Read only by getRCGr, which looks up RCGrNo by CnectOrder, so it must be set before
        /// Make_NewIndoorUnit runs.
        /// </summary>
        private DataView g_dtViwRcGr = null;
        /// <summary>
        /// Sized by the caller. Make_NewIndoorUnit stops at its length, but MakeWiringInfo and
        /// Change_IndoorUnit_ModelName index it for every indoor row.
        /// </summary>
        private IndoorWiredUnit[] g_IndrUnit;
        /// <summary>
        /// The first index is the RC slot (0 or 1) and the second is the indoor row position, so
        /// the array needs 2 rows and at least as many columns as the indoor view has rows.
        /// </summary>
        private RemoconUnit[,] g_RCUnit;
        /// <summary>
        /// Copied onto each indoor unit, together with gs_x1x2, only when the current series is SN.
        /// </summary>
        private string gs_Y1Y2Y3 = "";
        private string gs_x1x2 = "";
        /// <summary>
        /// Parallel to gi_BranchType. A slot whose type is 0 is left as it was and gets no new
        /// control.
        /// </summary>
        private BranchBox[] g_BranchBox;
        /// <summary>
        /// A value of 0 means no branch box in that slot. When the array is null,
        /// Make_NewIndoorUnit skips branch boxes entirely.
        /// </summary>
        private int[] gi_BranchType = null;
        /// <summary>
        /// Parent for every BranchBox, IndoorWiredUnit and RemoconUnit that Make_NewIndoorUnit
        /// creates.
        /// </summary>
        private PictureBox g_pictureBox1;
        /// <summary>
        /// Default instances keep the getters from returning null before a form supplies its own
        /// check boxes. SetOutdoorInfo2_dtRowOutdoor sets Checked through these fields.
        /// </summary>
        private CheckBox g_checkBox3 = new CheckBox();
        private CheckBox g_checkBox1 = new CheckBox();
        /// <summary>
        /// Filled by setOutdoor2ListView and setOutdoorInVRF2ListView.
        /// </summary>
        private Evviren_ListView g_evviren_ListView1 = new Evviren_ListView();
        private List<_IndrInfo[]> gl_IndrInfo;                              // 野代銾育戈

        /// <summary>
        /// One-based: slot brcnt is the master when brcnt == gi_MstrBrnch - 1. A value of 0
        /// therefore marks no slot as master.
        /// </summary>
        private int gi_MstrBrnch;    // MstrBrBox は育＇の野代銾

        CommonModule CM = new CommonModule();
        DataAccess_Class DA = new DataAccess_Class();

        /// <summary>
        /// 腔⺓⾪兜払
        /// </summary>
        public Evviren_ListView evviren_ListView
        {
            get { return g_evviren_ListView1; }
            set { g_evviren_ListView1 = value; }
        }

        /// <summary>
        /// 腔⺓峺協蒸ビュー押パラメーター
        /// </summary>
        public DataView DtViewIndr
        {
            get { return g_dtViwIndr; }
            set { g_dtViwIndr = value; }
        }

        /// <summary>
        /// RC 峺協蒸ビュー押パラメーター
        /// </summary>
        public DataView DtViewRcGr
        {
            get { return g_dtViwRcGr; }
            set { g_dtViwRcGr = value; }
        }

        /// <summary>
        /// 腔⺓峺協パラメーター
        /// </summary>
        public IndoorWiredUnit[] IndoorUnits
        {
            get { return g_IndrUnit; }
            set { g_IndrUnit = value; }
        }

        /// <summary>
        /// RC 峺協パラメーター
        /// </summary>
        public RemoconUnit[,] RCUnits
        {
            get { return g_RCUnit; }
            set { g_RCUnit = value; }
        }

        /// <summary>
        /// 野代銾⺓⾪兆出力パラメーター
        /// </summary>
        public BranchBox[] BranchBoxs
        {
            get { return g_BranchBox; }
            set { g_BranchBox = value; }
        }

        /// <summary>
        /// 野代銾⺓宎崔出力パラメーター
        /// </summary>
        public int[] BranchType
        {
            // Write-only. The array must have no more entries than g_BranchBox has slots, because
            // each nonzero entry is written to the same index there.
            set { gi_BranchType = value; }
        }

        /// <summary>
        /// PictureBox
        /// </summary>
        public PictureBox pictureBox1
        {
            set { g_pictureBox1 = value; }
        }

        /// <summary>
        /// CheckBox(蒸宎⻌嶄⻌嶌)
        /// </summary>
        public CheckBox checkBox3
        {
            get { return g_checkBox3; }
            set { g_checkBox3 = value; }
        }

        /// <summary>
        /// CheckBox(尖貨)
        /// </summary>
        public CheckBox checkBox1
        {
            get { return g_checkBox1; }
            set { g_checkBox1 = value; }
        }

        /// <summary>
        /// 野代銾⺓方兆出力パラメーター
        /// </summary>
        public List<_IndrInfo[]> IndoorInfo
        {
            set { gl_IndrInfo = value; }
        }

        /// <summary>
        /// Master野代銾⺓兜蔡嬬
        /// </summary>
        public int MasterBrnchBox
        {
            // One-based slot number of the master branch box (see gi_MstrBrnch).
            set { gi_MstrBrnch = value; }
        }

        /// <summary>
        /// Y1Y2Y3
        /// </summary>
        public string Y1Y2Y3
        {
            set { gs_Y1Y2Y3 = value; }
        }

        /// <summary>
        /// x1x2
        /// </summary>
        public string x1x2
        {
            set { gs_x1x2 = value; }
        }

        /// <summary>
        /// 蒸嬬卿駄紐玖
        /// </summary>
        public void MenuStrip_Image(ToolStrip tsBtn, ToolStripButton tsBtn_Combine, ToolStripButton tsBtn_Release, ToolStripButton tsBtn_Delete,
                                    ToolStrip tsBtn2, ToolStripButton tsBtn_Undo, ToolStripButton tsBtn_Do, ToolStripButton tsBtn_Reset)
        {
            //  Panel1 - ToolStrip 1
            tsBtn.BackgroundImage = Resources.ResourceGif.base_toolbar;
            // Tiling repeats the toolbar background image across the full strip width.
            tsBtn.BackgroundImageLayout = ImageLayout.Tile;

            tsBtn_Combine.Image = Resources.ResourceGif.w_combine;
            tsBtn_Combine.ImageScaling = ToolStripItemImageScaling.None;
            // Tooltip texts come from the language table by number, so they follow the current UI
            // language.
            tsBtn_Combine.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(187);  // 姥謹宎議

            tsBtn_Release.Image = Resources.ResourceGif.w_release;
            tsBtn_Release.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Release.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(188);  // 姥謹融茄

            tsBtn_Delete.Image = Resources.ResourceGif.trash;
            tsBtn_Delete.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Delete.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(189);   // 姥謹圻茄

            // Panel1 - ToolStrip 2
            tsBtn2.BackgroundImage = Resources.ResourceGif.base_toolbar;
            tsBtn2.BackgroundImageLayout = ImageLayout.Tile;

            tsBtn_Undo.Image = Resources.ResourceGif.Undo;
            tsBtn_Undo.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Undo.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(160);     // 撹嚥定

            tsBtn_Do.Image = Resources.ResourceGif._do;
            tsBtn_Do.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Do.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(161);       // 曳嚥定

            tsBtn_Reset.Image = Resources.ResourceGif.Reset;
            tsBtn_Reset.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Reset.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(162);    // 尖塗定

            // Combine is re-enabled on every call, so a disabled state left by an earlier series
            // does not carry over. Release, in contrast, is only ever disabled in this method.
            tsBtn_Combine.Enabled = true;

            // Only the first row of the series table is checked. An empty table leaves the buttons
            // as set above.
            DataTable dtSeries = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Series(Utils._Series, "0");
            if (dtSeries.Rows.Count > 0)
            {
                // When RCGrdsFlg is 1, combining and releasing RC groups are unavailable for this
                // series.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtSeries.Rows[0]["RCGrdsFlg"].ToString()) == 1)    // NRCF定
                {
                    tsBtn_Combine.Enabled = false;
                    tsBtn_Release.Enabled = false;
                }
            }
        }

        /// <summary>
        /// 新腔<
        /// </summary>
        public void Make_NewIndoorUnit(bool pb_ClickEnable, Size p_IndrSize, Size p_BrnchSize)
        {
            // 野代銾<
            if (gi_BranchType != null)
            {
                // Creates a new BranchBox for each nonzero branch type and fills in its master/sub
                // role, its outputs and its power data.
                for (int brcnt = 0; brcnt < gi_BranchType.Length; brcnt++)
                {
                    if (gi_BranchType[brcnt] != 0)
                    {
                        g_BranchBox[brcnt] = new BranchBox(gi_BranchType[brcnt], p_BrnchSize);
                        g_BranchBox[brcnt].Parent = g_pictureBox1;
                        g_BranchBox[brcnt].ForeColor = Color.Blue;

                        // 野代銾Type輝咎
                        DataRow dr;
                        if (brcnt == (gi_MstrBrnch - 1))    //  Master野代銾
                        {
                            g_BranchBox[brcnt].PrimarySecondary = 1;     // 輝咎

                            // The count includes the master box itself. With 2 boxes only output 1
                            // is labelled; with 3, both are. Example: types {1,0,2,3} give li = 3,
                            // so BrnchBxOut1 and BrnchBxOut2 are both set.
                            int li = GetBranchBoxNos();  // ヱ腎議野代銾方⬤
                            if (li >= 2)
                            {
                                String[] btn;

                                // Each output entry holds three strings: the fixed "1.2.3", a
                                // language text followed by the output number, and a second
                                // language text.
                                btn = new String[] { "", "", "" };
                                btn[0] = "1.2.3";
                                btn[1] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(477) + "1";  //  返
                                btn[2] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(257);    //  峺協
                                g_BranchBox[brcnt].BrnchBxOut1 = btn;
                                if (li == 3)
                                {
                                    btn = new String[] { "", "", "" };
                                    btn[0] = "1.2.3";
                                    btn[1] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(477) + "2";  //  返
                                    btn[2] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(257);    //  峺協
                                    g_BranchBox[brcnt].BrnchBxOut2 = btn;
                                }
                            }
                        }
                        else                                    //  Sub野代銾
                        {
                            g_BranchBox[brcnt].PrimarySecondary = 0;     //  蒸
                        }

                        // The branch-box power row is keyed by type "0", with the branch type as
                        // the model number. When no row exists, the box keeps its constructor
                        // defaults.
                        dr = get_Wiring_Project_Power((int)enm_Material.BranchBox, Utils._Series, "0", gi_BranchType[brcnt].ToString());
                        if (dr != null)
                        {
                            g_BranchBox[brcnt].CableSize = dr["Cable_Size"].ToString();
                            g_BranchBox[brcnt].Breaker = dr["MFA"].ToString();
                            g_BranchBox[brcnt].MCA = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["MCA"].ToString());
                            g_BranchBox[brcnt].PuwerSupply = dr["PS"].ToString();
                        }
                    }
                }
            }

            // 峺協腔
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                // Indoor rows past the end of g_IndrUnit get no control. Array slots past the view
                // count keep whatever they held.
                if (i >= g_IndrUnit.Length)
                {
                    break;
                }

                g_IndrUnit[i] = new IndoorWiredUnit(p_IndrSize);        // IndoorWiredUnit惚旺廬仟埋撹
                g_IndrUnit[i].Series = Utils._Series;                   // Series譜
                g_IndrUnit[i].Parent = g_pictureBox1;
                g_IndrUnit[i].ForeColor = Color.Blue;
                g_IndrUnit[i].Text = g_dtViwIndr[i]["xModel"].ToString();
                // For DX kit types, the model text is replaced by the second entry of the
                // controller info list, so that list must have at least two entries.
                if (CM.Is_DxKit_Type(g_dtViwIndr[i]["INDR_Type"].ToString()) == true)
                {   // 1:DXKIT
                    // 腔卞填陣Controller峙<
                    List<string> lis_Controller = DA.Get_ControllerInfo(Utils._Series, g_dtViwIndr[i]["INDR_Model"].ToString());
                    g_IndrUnit[i].Text = lis_Controller[1];
                }
                g_IndrUnit[i].index = i;                                           // 腔⺓
                g_IndrUnit[i].IndoorName = g_dtViwIndr[i]["INDR_UName"].ToString();  // 腔宎紗
                g_IndrUnit[i].Address = g_dtViwIndr[i]["INDR_Comment"].ToString();  // 嚥岻
                g_IndrUnit[i].INDR_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_dtViwIndr[i]["INDR_Type"].ToString());    // 腔宎崔
                g_IndrUnit[i].INDR_Index = g_dtViwIndr[i]["INDR_Index"].ToString();  // 腔宎〃才
                g_IndrUnit[i].INDR_Model = g_dtViwIndr[i]["INDR_Model"].ToString();  // 腔宖弌
                g_IndrUnit[i].MCA = ClsSTC_GLB.STC_GLB.mgo_Dba.get_MCA(g_dtViwIndr[i]["INDR_Model"].ToString());  // MCAゼ朕
                g_IndrUnit[i].FutureFlag = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_dtViwIndr[i]["FutureFlag"].ToString());  // 帶尖坿忖悶
                // Types 30001 and 30002 take their power row through the unit's controller ID,
                // which is used as both the type and the model key. Every other type is looked up
                // by its INDR_Type and INDR_Model.
                if((g_IndrUnit[i].INDR_Type == 30001) || (g_IndrUnit[i].INDR_Type == 30002))    // 尖貨影隆苧議CHA、CHJ襖聞
                {
                    int ConID = DA.Get_Indoor_CntrllrID(g_IndrUnit[i].INDR_Model);
                    DataRow dr = get_Wiring_Project_Power((int)enm_Material.Controller, Utils._Series, ConID.ToString(), ConID.ToString());
                    if (dr != null)
                    {
                        g_IndrUnit[i].Breaker = dr["MFA"].ToString();                           // 秒婢兆
                        g_IndrUnit[i].CableSize = dr["Cable_Size"].ToString();                  // 秒婢肇
                        g_IndrUnit[i].PS = dr["PS"].ToString();                                 // 秒婢賜憲
                    }
                    else
                    {
                        // When no power row exists, the breaker falls back to the per-model value
                        // and cable size and supply are left empty. The other branch below uses
                        // the same fallback.
                        g_IndrUnit[i].Breaker = ClsSTC_GLB.STC_GLB.mgo_Dba.get_IndoorBreaker(g_dtViwIndr[i]["INDR_Model"].ToString());  //  秒婢兆
                        g_IndrUnit[i].CableSize = "";                                           // 秒婢芸邦
                        g_IndrUnit[i].PS = "";                                                  // 秒婢賜憲
                    }
                }
                else
                {
                    DataRow dr = get_Wiring_Project_Power((int)enm_Material.Indoor, Utils._Series, g_dtViwIndr[i]["INDR_Type"].ToString(), g_dtViwIndr[i]["INDR_Model"].ToString());
                    if (dr != null)
                    {
                        g_IndrUnit[i].Breaker = dr["MFA"].ToString();                           // 秒婢兆
                        g_IndrUnit[i].CableSize = dr["Cable_Size"].ToString();                  // 秒婢肇
                        g_IndrUnit[i].PS = dr["PS"].ToString();                                 // 秒婢賜憲
                    }
                    else
                    {
                        g_IndrUnit[i].Breaker = ClsSTC_GLB.STC_GLB.mgo_Dba.get_IndoorBreaker(g_dtViwIndr[i]["INDR_Model"].ToString());  //  秒婢兆
                        g_IndrUnit[i].CableSize = "";                                           // 秒婢芸邦
                        g_IndrUnit[i].PS = "";                                                  // 秒婢賜憲
                    }
                }
                // Compares against the enum member's name, so Utils._Series must hold that exact
                // text.
                if (Utils._Series ==enm_Series.SN.ToString())
                {
                    g_IndrUnit[i].Y1Y2Y3 = gs_Y1Y2Y3;    // Y1Y2Y3
                    g_IndrUnit[i].x1x2 = gs_x1x2;        // x1x2
                }

                int[] RcType = new int[2];
                RcType[0] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_dtViwIndr[i]["RC1_Type"].ToString());   // RC仟埋⻌RC1_Type
                RcType[1] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_dtViwIndr[i]["RC2_Type"].ToString());   // RC巻埋⻌RC2_Type
                g_IndrUnit[i].RcType = RcType;                                                      // RC宖弌忖悶

                // RC腔<(2倖菜秘)
                for (int rccnt = 0; rccnt < 2; rccnt++)
                {
                    g_RCUnit[rccnt, i] = new RemoconUnit();
                    g_RCUnit[rccnt, i].Parent = g_pictureBox1;
                    g_RCUnit[rccnt, i].ForeColor = Color.Blue;
                    g_RCUnit[rccnt, i].index = i;                   // 腔⺓
                    g_RCUnit[rccnt, i].subindex = rccnt;            // 菜秘⺓(0,1)
                    g_RCUnit[rccnt, i].INDR_Index = g_dtViwIndr[i]["INDR_Index"].ToString(); // 腔<
                    g_RCUnit[rccnt, i].RCType = RcType[rccnt];      // RC宖弌忖悶
                    // Type 0 means no remote controller is assigned, so the slot shows blank text.
                    // Any other type takes its name from ModifyRCTypeOfRemoconUnit.
                    if (RcType[rccnt] == 0)                         // RC議峺協彜蓑
                    {
                        g_RCUnit[rccnt, i].Text = "";
                        g_RCUnit[rccnt, i].RCTypeName = "";
                    }
                    else
                    {
                        ModifyRCTypeOfRemoconUnit(g_RCUnit[rccnt, i], RcType[rccnt]);
                    }

                    g_RCUnit[rccnt, i].Clicked_Enable = true;
                }

                // 腔峺協彜蓑
                int ind_status = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_dtViwIndr[i]["Indr_Status"].ToString());
                if (ind_status == 0)
                {
                    if (CM.Is_Sales_discontinuance(Utils._Series, g_dtViwIndr[i]["INDR_Type"].ToString(), g_dtViwIndr[i]["INDR_Model"].ToString()) == -1)
                    {
                        ind_status = 4;
                    }
                    else if (g_dtViwIndr[i]["MA_Flag"].ToString() == "1")
                    {
                        ind_status = 1;
                    }
                }
                g_IndrUnit[i].ImageControl = ind_status;
                g_IndrUnit[i].Clicked_Enable = pb_ClickEnable;

                // The RC group is looked up by one-based connection order i + 1 and is 0 when the
                // group view has no matching row.
                g_IndrUnit[i].RCGr = getRCGr(i + 1);     // RC峺協蒸飖偬
            }
        }

        /// <summary>
        /// 方兆出力パラメーター<
        /// </summary>
        public RBPipeUnit[] Make_New_RbUnits(DataView p_dtViwConnect, DataView p_dtViwRbConnect)
        {
            // RBPipeUnit惚旺廬仟埋撹
            RBPipeUnit[] lrb_Units = new RBPipeUnit[g_dtViwIndr.Count];
            // One RBPipeUnit is made per indoor row, whatever the length of g_IndrUnit.
            // CM.getRBDanInfo fills it from the two connection views using order in1 + 1.
            for (int in1 = 0; in1 < g_dtViwIndr.Count; in1++)
            {
                lrb_Units[in1] = new RBPipeUnit(in1, 0);
                CM.getRBDanInfo(in1 + 1, p_dtViwRbConnect, p_dtViwConnect, lrb_Units[in1]);
            }
            return lrb_Units;
        }


        /// <summary>
        /// 方兆芸邦⺓⾪苧<
        /// </summary>
        public double[] get_RbCapa(int pi_RbNos, DataView p_dtViwConnect)
        {
            // Returns, for each DanInfo value 1..pi_RbNos, the summed Sum_INDR_ModelCD_Hor of the
            // rows that sit at the highest Dan of their own CnectOrder. Entries with no such row
            // stay 0.
            double[] rbCapacityArray;
            int[] MaxDanArray;
            DataTable dtTemp;
            DataView objDataView;

            // 嬬堋
            rbCapacityArray = new double[pi_RbNos];
            MaxDanArray = new int[pi_RbNos];

            dtTemp = p_dtViwConnect.ToTable();
            if (dtTemp != null)
            {
                // 嚥斤議DanInfo方兆出學弼泌編宥
                for (int sort = 0; sort < pi_RbNos; sort++)
                {
                    MaxDanArray[sort] = 0;
                    objDataView = new DataView(dtTemp);
                    objDataView.RowFilter = string.Format("CnectOrder = {0}", sort + 1);
                    objDataView.Sort = "Dan DESC";
                    if (objDataView.Count > 0)
                    {
                        MaxDanArray[sort] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, objDataView[0]["Dan"].ToString());
                    }
                }
                // 嚥⾪
                for (int in1 = 0; in1 < pi_RbNos; in1++)
                {
                    rbCapacityArray[in1] = 0;
                    // Second pass: a row counts only when its Dan is positive and equals the
                    // maximum for its CnectOrder, so that CnectOrder must lie in 1..pi_RbNos.
                    // Example: rows (order 1, Dan 2, DanInfo 1, 3.6), (order 1, Dan 1, DanInfo 1,
                    // 2.8) and (order 2, Dan 1, DanInfo 2, 4.5) give {3.6, 4.5}.
                    DataRow[] objRws = dtTemp.Select(string.Format(" DanInfo = {0}", in1 + 1));
                    for (int con1 = 0; con1 < objRws.Length; con1++)
                    {
                        int connnectOrder = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, objRws[con1]["CnectOrder"].ToString());
                        int ld = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, objRws[con1]["Dan"].ToString());
                        if (ld > 0 && MaxDanArray[connnectOrder - 1] == ld)
                        {
                            // CnectOrder寄⺓議Dan臥岷議時弘農峺協場催坪弼峺協芸邦輝咎
                            rbCapacityArray[in1] = rbCapacityArray[in1] + ClsSTC_GLB.STC_GLB.Cnvrt_Double(objRws[con1]["Sum_INDR_ModelCD_Hor"].ToString());
                        }
                    }
                }
            }
            return rbCapacityArray;
        }


        /// <summary>
        /// 壓泣方兆方兆秀紘⺓泣侭葎壓
        /// </summary>
        public int[] get_ConnectRbIdx(int pi_RbNos, DataView p_dtViwConnect)
        {
            // Returns, for each connection order 1..pi_RbNos, the zero-based DanInfo of the first
            // row with SPInfo 10. Example: order 2 with DanInfo 3 gives result[1] = 2. An order
            // with no such row stays 0, which cannot be told apart from DanInfo 1.
            int[] g_iRBcIndxry;
            DataTable dtTemp;

            // 嬬堋
            g_iRBcIndxry = new int[pi_RbNos];

            dtTemp = p_dtViwConnect.ToTable();
            if (dtTemp != null)
            {
                // 寄 CnectOrder 滲嬉議編巒⺁窃侭葎壓
                for (int in1 = 0; in1 < pi_RbNos; in1++)
                {
                    DataRow[] objRws = dtTemp.Select(string.Format(" CnectOrder = {0} And SPInfo = 10", in1 + 1));
                    if (objRws.Length > 0)
                    {
                        g_iRBcIndxry[in1] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, objRws[0]["DanInfo"].ToString()) - 1;
                    }
                }
            }
            return g_iRBcIndxry;
        }

        /// <summary>
        /// 野代銾協方
        /// </summary>
        int GetBranchBoxNos()
        {
            // Called only inside Make_NewIndoorUnit's null check on gi_BranchType. The result is
            // the same for every loop pass there.
            int li_BrnchCnt = 0;

            for (int brcnt = 0; brcnt < gi_BranchType.Length; brcnt++)
            {
                if (gi_BranchType[brcnt] != 0)
                {
                    li_BrnchCnt = li_BrnchCnt + 1;  // 野代銾
                }
            }
            return li_BrnchCnt;
        }


        /// <summary>
        /// RC峺協蒸ビュー押
        /// </summary>
        int getRCGr(int pi_Order)
        {
            // Returns RCGrNo from the first row with the given connection order, or 0 when none
            // matches.
            int li_RetValue = 0;

            DataTable dtTemp = g_dtViwRcGr.ToTable();
            if (dtTemp != null)
            {
                DataRow[] objRws = dtTemp.Select(string.Format("CnectOrder = {0}", pi_Order));
                if (objRws.Length > 0)
                {
                    li_RetValue = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, objRws[0]["RCGrNo"].ToString());
                }
            }
            return li_RetValue;
        }

        /// <summary>
        /// RC峺協⺓⾪兆出力パラメーター云埀
        /// </summary>
        public void ModifyRCTypeOfRemoconUnit(RemoconUnit WUnit, int RcType)
        {
            // RCType is stored even when the type has no name row, in which case both texts are
            // cleared.
            WUnit.RCType = RcType;

            DataTable dtTemp = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_RCTypeName(RcType);
            if (dtTemp.Rows.Count > 0)
            {
                // The brand in the first preference row picks the name column: RCName_F for
                // PELVITIA, RCName_G for GENERAL and RCName_X otherwise. An RC type with no row
                // clears both names.
                if(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)BRAND.PELVITIA)    // PELVITIA  ⓾?
                {
                    WUnit.Text = dtTemp.Rows[0]["RCName_F"].ToString();
                }
                else if(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)BRAND.GENERAL)     // General
                {
                    WUnit.Text = dtTemp.Rows[0]["RCName_G"].ToString();
                }
                else
                {
                    WUnit.Text = dtTemp.Rows[0]["RCName_X"].ToString();
                }
                // Unlike Text, the type name does not depend on the brand.
                WUnit.RCTypeName = dtTemp.Rows[0]["RCTypeStName"].ToString();   // RC峺協宎紗
            }
            else
            {
                WUnit.Text = "";
                WUnit.RCTypeName = "";
            }
        }



        /// <summary>
        /// _dtRowOutdoor云埀
        /// </summary>
        public void SetOutdoorInfo2_dtRowOutdoor(string ps_OtdrIdx)
        {
            // Find needs table 0 to have a two-column primary key ordered as outdoor index, then
            // series. When nothing is found, the current row and both check boxes stay unchanged.
            DataRow dr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { ps_OtdrIdx, Utils._Series });
            if (dr != null)
            {
                // Copies the values into the existing row object rather than replacing it, so code
                // holding Utils._dtRowOutdoor sees the new values. Both rows must have the same
                // column count.
                Utils._dtRowOutdoor.ItemArray = dr.ItemArray;

                // Only the exact text "1" checks the box; any other value, including empty, clears
                // it.
                if (Utils._dtRowOutdoor["WiredAuto"].ToString() == "1")     // 蒸宎⻌嶄⻌嶌
                {
                    checkBox3.Checked = true;
                }
                else
                {
                    checkBox3.Checked = false;
                }

                if (Utils._dtRowOutdoor["DelFlag"].ToString() == "1")       // 蒸峪

                {
                    checkBox1.Checked = true;
                }
                else
                {
                    checkBox1.Checked = false;
                }
            }
        }

        /// <summary>
        /// 蒸⺓paraデータ蒸峪噴⺓ListView-1押⽴購辛
        /// </summary>
        public int setOutdoor2ListView()
        {
            // The return value is the list position of the outdoor unit currently held in
            // Utils._dtRowOutdoor, or 0 when it is absent, which matches the first item's
            // position.
            int li_RetValue = 0;
            int li_Cnt = 0;

            foreach (DataRow dr in Utils._dstOutdoor.Tables[0].Rows)
            {
                // 蒸峪
                ListViewItemEx lv_item = new ListViewItemEx();
                string str = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorModelName(dr["OutDR_Model"].ToString(),
                                                                          ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));
                lv_item.Text = dr["Outdr_UName"].ToString() + " " + str;

                // A nonzero stored status is kept. A status of 0 becomes 4 if the unit is
                // discontinued, otherwise MA_Flag's value, overridden by 5 when PercialFlg is
                // nonzero. Example: MA_Flag 1 with PercialFlg 0 gives 1; with PercialFlg 2 it
                // gives 5.
                int li_ImageControl = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["Outdr_Status"].ToString());
                if (li_ImageControl == 0)
                {
                    if (CM.Is_Outdoor_Sales_discontinuance(Utils._Series, dr["Outdr_Index"].ToString()) == -1)
                    {
                        li_ImageControl = 4;
                    }
                    else
                    {
                        li_ImageControl = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["MA_Flag"].ToString());       // Mark-AII?

                        // F-GENERAL,X-GENERAL,CI⇒  什燕狛童
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["PercialFlg"].ToString()) != 0)             // 陋孀薩弼
                        {
                            li_ImageControl = 5;
                        }
                    }
                }

                // The tag joins the protect flag text and the image index as strings. Example: "0"
                // and 4 give "04".
                lv_item.Tag = dr["PrtectFlag"].ToString() + li_ImageControl.ToString();     // 苧贋拑爺殻尖  ?
                lv_item.ImageIndex = li_ImageControl;                                       // 31 : 蒸、4:峺協飲宣
                lv_item.StateImageIndex = li_ImageControl;                                  // 31 : 蒸、4:峺協飲宣
                // The outdoor index is kept as the item key so a selected item can be matched back
                // to its data row.
                lv_item.ItemKey = dr["Outdr_Index"].ToString();

                g_evviren_ListView1.AddItem(lv_item);

                // 劔02侭套議証峽指洩撹
                if (Utils._dtRowOutdoor["Outdr_Index"].ToString() == dr["Outdr_Index"].ToString())
                {
                    li_RetValue = li_Cnt;
                }

                li_Cnt = li_Cnt + 1;
            }

            // Set only after all items are added.
            g_evviren_ListView1.AddcheckBox = true;    // 蒸⺓⾪巡向贋刈

            return li_RetValue;
        }

        /// <summary>
        /// MakeWiringInfo
        /// </summary>
        public void MakeWiringInfo(string ps_Outdr_Index)
        {
            // 業塀恬方訳秘
            foreach (DataRow dr in Utils._dstOutdoor.Tables[4].Select("Outdr_Index = " + ps_Outdr_Index))
            {
                dr.Delete();    // _Tables[4] - 蒸噴⺓圻茄輝咎
            }

            // The early return comes after the delete, so a null indoor view leaves this outdoor
            // unit with no rows in table 4.
            if (g_dtViwIndr == null)
            {
                return;
            }

            // 蒸噴⺓宖弌匯蛤壓變
            for (int in1 = 0; in1 < g_dtViwIndr.Count; in1++)
            {
                DataRow dr = Utils._dstOutdoor.Tables[4].NewRow();

                dr["Outdr_Index"] = ps_Outdr_Index;
                dr["Series"] = Utils._Series;
                dr["CnectOrder"] = in1 + 1;     // 蒸峺協匯
                dr["RCGrNo"] = g_IndrUnit[in1].RCGr;     // RC峺協蒸⺓⾪

                Utils._dstOutdoor.Tables[4].Rows.Add(dr);

                // 変峺協⺓RC忖悶云埀
                g_dtViwIndr[in1]["RC1_Type"] = g_IndrUnit[in1].RcType[0];
                g_dtViwIndr[in1]["RC2_Type"] = g_IndrUnit[in1].RcType[1];

                // RC購峺狛峪薩畠景魁
                g_dtViwIndr[in1]["RC1_Type"] = CM.Add_Indispensable_Remocn(g_dtViwIndr[in1].Row);  // 忖悶貨值
            }
        }

        /// <summary>
        /// 腔宖弌才云埀
        /// </summary>
        public void Change_IndoorUnit_ModelName()
        {
            // The brand is read once from the first preference row and used for every unit.
            int li_Brand = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());

            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                // Replaces the text set at creation, including the controller text used for DX kit
                // units.
                g_IndrUnit[i].Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorModelName(g_IndrUnit[i].INDR_Model, li_Brand);
                g_IndrUnit[i].Redisplay();

                //RC購嶄⺓
                for (int RcNo = 0; RcNo < 2; RcNo++)
                {
                    // Applies the same blank-or-named rule as at creation, so RC names follow the
                    // current brand too.
                    if (g_RCUnit[RcNo, i].RCType == 0)  // RC議峺協彜蓑
                    {
                        g_RCUnit[RcNo, i].Text = "";
                        g_RCUnit[RcNo, i].RCTypeName = "";
                    }
                    else
                    {
                        ModifyRCTypeOfRemoconUnit(g_RCUnit[RcNo, i], g_RCUnit[RcNo, i].RCType);
                    }
                }
            }
        }



        /// <summary>
        /// 協方吭象杰
        /// </summary>
        public void get_WiringConditionData()
        {
            // The current database kind is saved here and restored at the end, so the caller's
            // connection is unchanged after the tables are loaded from the country database.
            int li_KindBefore = CM.Get_ConnectMDBKind();    //  恫刈DB暦
            CM.ChangeConnectMDB((int)stcLibrary.MDB_KIND.CNTRYDB);   //  匯娼⻌

            // Project_Power
            Utils._dtProject_Power = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_PowerLineInfo((int)DBKIND.FORESIG);    //  FORESIG聞阻譜

            // Power⻌Project_Power囚表腎遊甫天
            Utils._dtProject_Power.PrimaryKey = new DataColumn[] { Utils._dtProject_Power.Columns["Material_Kind"],     // enmViring
                                                                   Utils._dtProject_Power.Columns["Series"],            // "CITY MULTI"
                                                                   Utils._dtProject_Power.Columns["MDB_Kind"],          // MDB_KIND
                                                                   Utils._dtProject_Power.Columns["Type_No"],           // Type_No
                                                                   Utils._dtProject_Power.Columns["Model_No"] };        // 0

            // Total_Power
            Utils._dtProject_TtlPower = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_TotalPowerLineInfo((int)DBKIND.FORESIG);    //  FORESIG聞阻譜

            // ProjectTotal囚表腎遊甫天
            Utils._dtProject_TtlPower.PrimaryKey = new DataColumn[] { Utils._dtProject_TtlPower.Columns["Series"],  // "CITY MULTI"
                                                                      Utils._dtProject_TtlPower.Columns["Outdr_Type"] };    // 蒸嶄吶

            // VRF_Node (DBKIND.FORESIG阻宥尖貨)
            DataTable dtNode = ClsSTC_GLB.STC_GLB.mgo_Dba.get_VRF_NodeData("");
            // A new DataSet replaces any earlier node set, with the node table as its only table.
            Utils._dstVRFNode = new DataSet("VRF_Node");
            Utils._dstVRFNode.Tables.Add(dtNode);

            // VRF_Node囚表腎遊甫天
            Utils._dstVRFNode.Tables[0].PrimaryKey = new DataColumn[] { Utils._dstVRFNode.Tables[0].Columns["VRF_Index"],
                                                                        Utils._dstVRFNode.Tables[0].Columns["Series"],
                                                                        Utils._dstVRFNode.Tables[0].Columns["Node_Index"],
                                                                        Utils._dstVRFNode.Tables[0].Columns["Outdr_Index"] };

            // 囚表腎遊呟玖方秀
            foreach (DataColumn dcl in Utils._dstVRFNode.Tables[0].Columns)
            {
                dcl.AllowDBNull = true;
            }

            CM.ChangeConnectMDB(li_KindBefore); //  恫刈DB涅弼
        }


        /// <summary>
        /// Project_DB喘Power俐旧強艶凪麿
        /// </summary>
        public DataRow get_Wiring_Project_Power(int pi_Material_Kind, string ps_Series, string ps_Type_No, string ps_Model_No)
        {
            int li_MDB_Kind;

            // The database kind is derived from the series and forms the third key value.
            li_MDB_Kind = Utils.Get_MDBKindOfSeries(ps_Series);

            DataColumn[] dcTemp = Utils._dtProject_Power.PrimaryKey;
            // Re-creates the five-column key when the key is missing or has another column count,
            // so Find works even if other code cleared or changed it.
            if (dcTemp == null)
            {
                Utils._dtProject_Power.PrimaryKey = new DataColumn[] { Utils._dtProject_Power.Columns["Material_Kind"],     // enmViring
                                                                      Utils._dtProject_Power.Columns["Series"],            // "CITY MULTI"
                                                                      Utils._dtProject_Power.Columns["MDB_Kind"],          // MDB_KIND
                                                                      Utils._dtProject_Power.Columns["Type_No"],           // Type_No
                                                                      Utils._dtProject_Power.Columns["Model_No"] };        // 0
            }
            else if (dcTemp.Length != 5)
            {
                Utils._dtProject_Power.PrimaryKey = new DataColumn[] { Utils._dtProject_Power.Columns["Material_Kind"],     // enmViring
                                                                      Utils._dtProject_Power.Columns["Series"],            // "CITY MULTI"
                                                                      Utils._dtProject_Power.Columns["MDB_Kind"],          // MDB_KIND
                                                                      Utils._dtProject_Power.Columns["Type_No"],           // Type_No
                                                                      Utils._dtProject_Power.Columns["Model_No"] };        // 0
            }

            // Returns null when no row matches the exact combination of material kind, series,
            // database kind, type and model.
            return Utils._dtProject_Power.Rows.Find(new object[] { pi_Material_Kind, ps_Series, li_MDB_Kind, ps_Type_No, ps_Model_No });
        }

        /// <summary>
        /// Project_DB喘Total_Power俐旧強艶凪麿
        /// </summary>
        public DataRow get_Wiring_Project_TtlPower(string ps_Series, string ps_OutrType)
        {
            DataRow dr = null;

            DataColumn[] dc = Utils._dtProject_TtlPower.PrimaryKey;
            // Restores the two-column key when it is missing or has another length, as in
            // get_Wiring_Project_Power.
            if (dc == null)
            {
                Utils._dtProject_TtlPower.PrimaryKey = new DataColumn[] { Utils._dtProject_TtlPower.Columns["Series"],      // "CITY MULTI"
                                                                         Utils._dtProject_TtlPower.Columns["Outdr_Type"] }; // 蒸嶄吶
            }
            else if (dc.Length != 2)
            {
                Utils._dtProject_TtlPower.PrimaryKey = new DataColumn[] { Utils._dtProject_TtlPower.Columns["Series"],      // "CITY MULTI"
                                                                         Utils._dtProject_TtlPower.Columns["Outdr_Type"] }; // 蒸嶄吶
            }

            dr = Utils._dtProject_TtlPower.Rows.Find(new object[] { ps_Series, ps_OutrType });
            if (dr == null)
            {
                // Falls back to the series row with outdoor type 0 when the exact type has no row.
                // The method returns null if that row is missing too.
                dr = Utils._dtProject_TtlPower.Rows.Find(new object[] { ps_Series, 0 });     // 峺協仟圻えみしか貧秘序んだん
            }
            return dr;
        }

        /// <summary>
        /// 蒸OutDR_Model畠宖弌嶡方妬譜隈旧傍烏⺓
        /// </summary>
        public List<DataRow> get_Wiring_Outdoors(string ps_Series, string ps_Type_No, string ps_OutDR_Model)
        {
            List<DataRow> lst = new List<DataRow>();
            // Returns one entry per sub-model in the combination, in table order. An entry is null
            // when that sub-model has no power row, so callers must check each one.
            foreach (DataRow dr in ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombineName(ps_OutDR_Model).Rows)
            {
                lst.Add(get_Wiring_Project_Power((int)enm_Material.Outdoor, ps_Series, ps_Type_No, dr["OutDR_SubModel"].ToString()));
            }
            return lst;
        }


    
        // From the installation drawing program (005 CF_Wiring), which this program's RC-group screen also calls.
        /// <summary>
        /// Lists the outdoor units of one VRF system, taken from level-1 nodes with an outdoor
        /// index, sorted by index. Returns the position of the current outdoor unit in the list, or
        /// 0.
        /// </summary>
        public int setOutdoorInVRF2ListView(int piVRF_Index)      //2021.11.25 Add
        {
            int li_Index = 0;
            int idx = 0;

            DataView dvNode = new DataView(STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_VRF_Node", "VRF_Index, Series, Outdr_Index"));
            // The filter keeps level-1 nodes of this VRF that carry an outdoor index. Sorting by
            // that index fixes the list order.
            dvNode.RowFilter = "VRF_Index = " + piVRF_Index.ToString() + " AND Level_H = 1 AND Outdr_Index > 0";
            dvNode.Sort = "Outdr_Index";

            // With no matching nodes, the list view is left untouched and AddcheckBox is not set.
            if (dvNode.Count == 0)
            {
                return li_Index; 
            }

            DataView dv_D_Outdoor = new DataView(STC_GLB.mgo_Dba.Get_D_Outdoor());
            int li_Brand = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());

            for (int i = 0; i < dvNode.Count; i++)
            {
                // Series is compared as quoted text and Outdr_Index as a number.
                dv_D_Outdoor.RowFilter = "Series = '" + dvNode[i]["Series"].ToString() + "' AND Outdr_Index = " + dvNode[i]["Outdr_Index"].ToString();
                if(dv_D_Outdoor.Count == 0)
                {
                    // Skipped nodes do not advance idx, so the returned index counts only items
                    // actually added.
                    continue;
                }
                ListViewItemEx lvi = new ListViewItemEx();

                lvi.Text = dvNode[i]["Outdr_UName"].ToString() + " " + dv_D_Outdoor[0]["OutDR_Name"].ToString();

                //保護フラグ
                lvi.Tag = "00";
                lvi.ImageIndex = lvi.StateImageIndex = 0;

                lvi.ItemKey = dvNode[i]["Outdr_Index"].ToString();

                g_evviren_ListView1.AddItem(lvi);

                // Position of the outdoor unit currently held in Utils._dtRowOutdoor. It stays 0
                // when that unit is not among the added items.
                if (Utils._dtRowOutdoor["Outdr_Index"].ToString() == dvNode[i]["Outdr_Index"].ToString())
                {
                    li_Index = idx;
                }

                idx++;
            }

            g_evviren_ListView1.AddcheckBox = true;

            return li_Index;
        }

}
}
