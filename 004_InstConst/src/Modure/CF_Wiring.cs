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
    /// Builds the wiring-diagram controls (indoor units, remote controllers, option units, branch
    /// boxes, network converters) on one PictureBox and writes the wiring choices back to the
    /// outdoor data set. The arrays are supplied by the caller and must be sized before the Make_
    /// methods fill them.
    /// </summary>
    public class CF_Wiring
    {
        #region#### 定数宣言、プロパティ ####
        private string gs_Y1Y2Y3 = "";      //Y1,Y2,Y3の取得値
        private string gs_x1x2 = "";            //X1,X2の取得値
        private string gs_x1x2_BDS = "";        //X1,X2の取得値（BDS配線）

        private CheckBox g_checkBox3 = new CheckBox();
        private CheckBox g_checkBox1 = new CheckBox();

        private DataView g_dtViwIndr;
        private DataView g_dtViwRcGr;
        private IndoorWiredUnit[] g_IndrUnit;
        private RemoconUnit[,] g_RCUnit;
        private BranchBox[] g_BranchBox;
        private int[] gi_BranchType;
        private PictureBox g_pictureBox1;
        /// <summary>
        /// Network units sit in g_NWUnit/g_NWRCUnit, which are indexed in the same order as
        /// gLst_Network.
        /// </summary>
        private List<_IndrInfo[]> gl_IndrInfo;
        /// <summary>
        /// One-based number of the master branch box. It is compared with i + 1 against
        /// gi_BranchType, so 0 means no box is master.
        /// </summary>
        private int gi_MstrBrnch;
        /// <summary>
        /// When this is 2, MakeWiringInfo stores the remote types as drawn and skips the
        /// required-remote adjustment.
        /// </summary>
        private int gi_SmlMLFlag;

        private Evviren_ListView g_evviren_ListView1 = new Evviren_ListView();
        public Evviren_ListView evviren_ListView { set { g_evviren_ListView1 = value; } get { return g_evviren_ListView1; } }


        public DataView DtViewIndr { set { g_dtViwIndr = value; } get { return g_dtViwIndr; } }
        public DataView DtViewRcGr { set { g_dtViwRcGr = value; } get { return g_dtViwRcGr; } }

        public IndoorWiredUnit[] IndoorUnits { set { g_IndrUnit = value; } get { return g_IndrUnit; } }
        public RemoconUnit[,] RCUnits { set { g_RCUnit = value; } get { return g_RCUnit; } }



        public BranchBox[] BranchBoxs { set { g_BranchBox = value; } get { return g_BranchBox; } }
        public int[] BranchType { set { gi_BranchType = value; } }

        public PictureBox pictureBox1 { set { g_pictureBox1 = value; } }


        public CheckBox checkBox3 { set { g_checkBox3 = value; } get { return g_checkBox3; } }
        public CheckBox checkBox1 { set { g_checkBox1 = value; } get { return g_checkBox1; } }


        public List<_IndrInfo[]> IndoorInfo { set { gl_IndrInfo = value; } }
        public int MasterBrnchBox { set { gi_MstrBrnch = value; } }

        public string Y1Y2Y3 { set { gs_Y1Y2Y3 = value; } }    //2019.09.02 Add
        public string x1x2 { set { gs_x1x2 = value; } }
        public string BDS_x1x2 { set { gs_x1x2_BDS = value; } }

        public int SimulMult { set { gi_SmlMLFlag = value; } }

        private CommonModule CM = new CommonModule();

        #endregion

        #region #### ネットワーク用のプロパティ ####
        
        DataAccess_Class DA = new DataAccess_Class();

        //2024.05.10
        private DataTable gdt_Network = new DataTable();
        private DataTable gdt_NetworkDetail = new DataTable();  
        /// <summary>
        /// Holds each network that at least one indoor unit is assigned to, once per row.
        /// Make_NewIndoorUnit refills it, and Make_NewNetworkUnit builds one converter per entry.
        /// </summary>
        private List<DataRow> gLst_Network = new List<DataRow>();

        private IndoorWiredUnit[] g_NWUnit;
        private RemoconUnit[,] g_NWRCUnit;
        
        public List<DataRow> NetworkList
        {
            get { return gLst_Network; }
        }

        public IndoorWiredUnit[] NetwrkUnit { set { g_NWUnit = value; } }
        public RemoconUnit[,] NWRCUnits { set { g_NWRCUnit = value; } get { return g_NWRCUnit; } }

        #endregion

        #region#### MenuStrip_Image ####
        //==================================================
        //  Designer用
        //　配線図PictureBoxのコントロールセットアップ
        //　　MenuStrip_Image
        //==================================================
        public void MenuStrip_Image(ToolStrip tsBtn,
                                    ToolStripButton tsBtn_Combine,
                                    ToolStripButton tsBtn_Release,
                                    ToolStripButton tsBtn_Delete,
                                    ToolStrip tsBtn2,
                                    ToolStripButton tsBtn_Undo,
                                    ToolStripButton tsBtn_Do,
                                    ToolStripButton tsBtn_Reset)
        {
            // Combine starts enabled on every call, so an earlier series cannot leave it disabled.
            // Release is only ever switched off here.
            tsBtn_Combine.Enabled = true;

            //リモコン自動割付コントローラの場合の処理
            DataTable dtSries = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Series(Utils._Series, "0");
            if (dtSries.Rows.Count > 0)
            {
                // A series with remote auto-assignment (RCGrdsFlg = 1) groups remotes itself, so
                // manual combine and release are turned off.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtSries.Rows[0]["RCGrdsFlg"].ToString()) == 1)
                {
                    tsBtn_Combine.Enabled = false;
                    tsBtn_Release.Enabled = false;
                }
            }
        }
        #endregion

        //============================================================
        // About Indoor UNIT
        // Information of Network
        // 
        public void Make_NewNetworkUnit(Size p_NWSize)
        {
            for (int i = 0; i < gLst_Network.Count; i++)
            {
                g_NWUnit[i] = new IndoorWiredUnit(p_NWSize);
                g_NWUnit[i].Series = Utils._Series;
                g_NWUnit[i].Parent = g_pictureBox1;
                g_NWUnit[i].ForeColor = System.Drawing.Color.Blue;

                string ls_INDRModel = DA.Get_NetworkConvertor_Model(Properties.Resources.Series, gLst_Network[i]["CntrllrID"].ToString());
                string ls_Name = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(201);

                g_NWUnit[i].Text = ls_INDRModel;
                // The display name is the language text plus the network's extension number.
                g_NWUnit[i].IndoorName = ls_Name + gLst_Network[i]["NetW_ExtnNo"].ToString();

                g_NWUnit[i].index = i;                                                                                          //ネットワーク番号

                g_NWUnit[i].NetW_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gLst_Network[i]["NetW_Index"].ToString());
                g_NWUnit[i].INDR_Index = gLst_Network[i]["CntrllrID"].ToString();
                // "-1" keeps a converter from being taken for a real indoor model.
                g_NWUnit[i].INDR_Model = "-1";

                g_NWUnit[i].Y1Y2Y3 = "K1,K2,K3";
                g_NWUnit[i].x1x2 = "X1,X2";
                g_NWUnit[i].str_LN = "Y1,Y2,Y3";
                g_NWUnit[i].str_TopLeft = "";
                // Only controller ID 22 gets a top-left L,N power terminal label.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gLst_Network[i]["CntrllrID"].ToString()) == 22)
                {
                    g_NWUnit[i].str_TopLeft = "L,N";
                }

                int[] li_Type = new int[2];
                li_Type[0] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gLst_Network[i]["RC1_Type"].ToString());
                li_Type[1] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gLst_Network[i]["RC2_Type"].ToString());
                g_NWUnit[i].RcType = li_Type;

                for (int R = 0; R < 2; R++)
                {
                    g_NWRCUnit[R, i] = new RemoconUnit();
                    g_NWRCUnit[R, i].Parent = g_pictureBox1;
                    g_NWRCUnit[R, i].ForeColor = System.Drawing.Color.Blue;
                    g_NWRCUnit[R, i].index = i;                                                                                 //ネットワーク番号
                    g_NWRCUnit[R, i].subindex = R;
                    g_NWRCUnit[R, i].INDR_Index = gLst_Network[i]["CntrllrID"].ToString();
                    g_NWRCUnit[R, i].RCType = li_Type[R];

                    // Remote type 0 means no remote in that slot, so the label is left blank and
                    // no master lookup is made.
                    if (li_Type[R] == 0)
                    {
                        g_NWRCUnit[R, i].Text = "";
                        g_NWRCUnit[R, i].RCTypeName = "";
                    }
                    else
                    {
                        ModifyRCTypeOfRemoconUnit(g_NWRCUnit[R, i], li_Type[R]);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the network tables before anything else, because every indoor unit below looks up
        /// its network in gdt_NetworkDetail. The list is cleared so that repeated calls do not
        /// carry converters over from the previous outdoor unit.
        /// </summary>
        public void Make_NewIndoorUnit(bool pb_ClickEnable, Size p_IndrSize, Size p_BrnchSize)
        {
            Get_NetworkData();              //2024.05.10

            gLst_Network.Clear();

            #region#### 分岐管BOXの初期化 ####
            // gi_BranchType is indexed like g_BranchBox. A type of 0 means the slot is unused and
            // its entry is left unbuilt.
            if (gi_BranchType != null)
            {
                for (int i = 0; i < gi_BranchType.Length; i++)
                {
                    if (gi_BranchType[i] != 0)
                    {
                        g_BranchBox[i] = new BranchBox(gi_BranchType[i], p_BrnchSize);
                        g_BranchBox[i].Parent = g_pictureBox1;
                        g_BranchBox[i].ForeColor = System.Drawing.Color.Blue;

                        // gi_MstrBrnch is one-based, so box 3 matches i == 2.
                        if (i == gi_MstrBrnch - 1)
                        {
                            g_BranchBox[i].PrimarySecondary = 1;         //1次分岐
                            int li_BBxNos = GetBranchBoxNos();
                            // The primary box gets one labelled output per additional box. With 2
                            // boxes it gets Out1 only, and with 3 boxes it gets Out1 and Out2,
                            // numbered 1 and 2.
                            if (li_BBxNos >= 2)
                            {
                                string[] strArray = new string[] { "", "", "" };
                                strArray[0] = "1.2.3"; //単相3線 
                                strArray[1] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(477) + "1";
                                strArray[2] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(257);
                                g_BranchBox[i].BrnchBxOut1 = strArray;

                                if (li_BBxNos == 3)
                                {
                                    string[] strArray2 = new string[] { "", "", "" };
                                    strArray2[0] = "1.2.3"; //単相3線 
                                    strArray2[1] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(477) + "2";
                                    strArray2[2] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(257);
                                    g_BranchBox[i].BrnchBxOut2 = strArray2;
                                }
                            }
                        }
                        else
                        {
                            g_BranchBox[i].PrimarySecondary = 0;        //2次分岐
                        }
                        // Material kind 13 is the branch-box row, keyed by box type as the model
                        // number with type number "0". With no matching row, the electrical fields
                        // keep their defaults.
                        DataRow ldr_power = get_Wiring_Project_Power(13, Utils._Series, "0", gi_BranchType[i].ToString());
                        if (ldr_power != null)
                        {
                            g_BranchBox[i].CableSize = ldr_power["Cable_Size"].ToString();
                            g_BranchBox[i].Breaker = ldr_power["MFA"].ToString();
                            g_BranchBox[i].MCA = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldr_power["MCA"].ToString());

                            g_BranchBox[i].PuwerSupply = ldr_power["PS"].ToString();
                        }
                    }
                }
            }
            #endregion
            #region#### 室内機の初期化 ####
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                g_IndrUnit[i] = new IndoorWiredUnit(p_IndrSize);
                g_IndrUnit[i].Series = Utils._Series;
                g_IndrUnit[i].Parent = g_pictureBox1;
                g_IndrUnit[i].ForeColor = System.Drawing.Color.Blue;
                // AH-type units show the combined unit model. DX-kit units then overwrite that
                // with the second element of the controller info, so the DX-kit check wins when
                // both apply.
                if (CM.Is_AH_Unit_Type(g_dtViwIndr[i]["INDR_Type"].ToString()) == true)
                {
                    g_IndrUnit[i].Text = g_dtViwIndr[i]["CUnt_Model"].ToString();
                }
                else
                {
                    g_IndrUnit[i].Text = g_dtViwIndr[i]["xModel"].ToString();
                }
                if (CM.Is_DxKit_Type(g_dtViwIndr[i]["INDR_Type"].ToString()) == true)
                {
                    List<string> lst = DA.Get_ControllerInfo(Utils._Series, g_dtViwIndr[i]["INDR_Model"].ToString());
                    g_IndrUnit[i].Text = lst[1];
                }

                g_IndrUnit[i].index = i;
                g_IndrUnit[i].IndoorName = g_dtViwIndr[i]["INDR_UName"].ToString();
                g_IndrUnit[i].Address = g_dtViwIndr[i]["INDR_Comment"].ToString();
                g_IndrUnit[i].INDR_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_dtViwIndr[i]["INDR_Type"].ToString());
                g_IndrUnit[i].INDR_Index = g_dtViwIndr[i]["INDR_Index"].ToString();
                g_IndrUnit[i].INDR_Model = g_dtViwIndr[i]["INDR_Model"].ToString();

                g_IndrUnit[i].MCA = Convert.ToDouble(g_dtViwIndr[i]["MCA"].ToString());
                g_IndrUnit[i].FutureFlag = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_dtViwIndr[i]["FutureFlag"].ToString());

                // Types 30001 and 30002 look up power by their controller ID, used as both type
                // and model number under material kind 3. All other types use kind 2 keyed by
                // indoor type and model.
                if (g_IndrUnit[i].INDR_Type == 30001
                    || g_IndrUnit[i].INDR_Type == 30002
                    )
                {
                    int li_CntrllrID = DA.Get_Indoor_CntrllrID(g_IndrUnit[i].INDR_Model);
                    DataRow ldr_power = get_Wiring_Project_Power(3, Utils._Series, li_CntrllrID.ToString(), li_CntrllrID.ToString());
                    if (ldr_power != null)
                    {
                        g_IndrUnit[i].Breaker = ldr_power["MFA"].ToString();
                        g_IndrUnit[i].CableSize = ldr_power["Cable_Size"].ToString();
                        g_IndrUnit[i].PS = ldr_power["PS"].ToString();
                    }
                    else
                    {
                        g_IndrUnit[i].Breaker = ClsSTC_GLB.STC_GLB.mgo_Dba.get_IndoorBreaker(g_dtViwIndr[i]["INDR_Model"].ToString());
                        g_IndrUnit[i].CableSize = "";
                        g_IndrUnit[i].PS = "";
                    }
                }
                else
                {
                    DataRow ldr_power = get_Wiring_Project_Power(2, Utils._Series, g_dtViwIndr[i]["INDR_Type"].ToString(), g_dtViwIndr[i]["INDR_Model"].ToString());
                    if (ldr_power != null)
                    {
                        g_IndrUnit[i].Breaker = ldr_power["MFA"].ToString();
                        g_IndrUnit[i].CableSize = ldr_power["Cable_Size"].ToString();
                        g_IndrUnit[i].PS = ldr_power["PS"].ToString();
                    }
                    else
                    {
                        g_IndrUnit[i].Breaker = ClsSTC_GLB.STC_GLB.mgo_Dba.get_IndoorBreaker(g_dtViwIndr[i]["INDR_Model"].ToString());
                        g_IndrUnit[i].CableSize = "";
                        g_IndrUnit[i].PS = "";
                    }
                }

                // The terminal labels passed in through the Y1Y2Y3, x1x2 and BDS_x1x2 setters are
                // applied only for the SN series. Other series keep the unit's own defaults.
                if (Utils._Series == enm_Series.SN.ToString())
                {
                    g_IndrUnit[i].Y1Y2Y3 = gs_Y1Y2Y3;
                    g_IndrUnit[i].x1x2 = gs_x1x2;           //2019.09.02 Mod

                    g_IndrUnit[i].BDS_x1x2 = gs_x1x2_BDS;
                }

                int[] li_Type = new int[2];
                li_Type[0] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_dtViwIndr[i]["RC1_Type"].ToString());
                li_Type[1] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_dtViwIndr[i]["RC2_Type"].ToString());
                g_IndrUnit[i].RcType = li_Type;

                for (int R = 0; R < 2; R++)
                {
                    g_RCUnit[R, i] = new RemoconUnit();
                    g_RCUnit[R, i].Parent = g_pictureBox1;
                    g_RCUnit[R, i].ForeColor = System.Drawing.Color.Blue;
                    g_RCUnit[R, i].index = i;
                    g_RCUnit[R, i].subindex = R;
                    g_RCUnit[R, i].INDR_Index = g_dtViwIndr[i]["INDR_Index"].ToString();
                    g_RCUnit[R, i].RCType = li_Type[R];

                    if (li_Type[R] == 0)
                    {
                        g_RCUnit[R, i].Text = "";
                        g_RCUnit[R, i].RCTypeName = "";
                    }
                    else
                    {
                        ModifyRCTypeOfRemoconUnit(g_RCUnit[R, i], li_Type[R]);
                    }
                    g_RCUnit[R, i].Clicked_Enable = true;
                }

                // Image status: 0 normal, 4 discontinued model, 1 MA_Flag set. A non-zero stored
                // status is kept as it is.
                int li_Status = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_dtViwIndr[i]["Indr_Status"].ToString());
                if(li_Status == 0)
                {
                    //販売終了チェック
                    if(CM.Is_Sales_discontinuance(Utils._Series, 
                                                    g_dtViwIndr[i]["INDR_Type"].ToString(), 
                                                    g_dtViwIndr[i]["INDR_Model"].ToString())
                        == -1)
                    {
                        li_Status = 4;
                    }
                    else if (g_dtViwIndr[i]["MA_Flag"].ToString() == "1")
                    {
                        li_Status = 1;
                    }
                }
                g_IndrUnit[i].ImageControl = li_Status;    //2014/05/19


                g_IndrUnit[i].Clicked_Enable = pb_ClickEnable;
                // Connection order is one-based, so indoor row i looks up remote group CnectOrder
                // i + 1.
                g_IndrUnit[i].RCGr = getRCGr(i + 1);

                // A unit that belongs to a network is controlled through the converter. Both
                // remote slots are drawn as none, but RcType on the indoor unit keeps the stored
                // values.
                g_IndrUnit[i].NetW_Index = CM.Get_Assigned_Network(g_IndrUnit[i].INDR_Index, gdt_NetworkDetail);
                make_NetworkList(g_IndrUnit[i].NetW_Index);
                if (g_IndrUnit[i].NetW_Index > 0)
                {
                    g_RCUnit[0, i].RCType = 0;
                    g_RCUnit[1, i].RCType = 0;
                }

                g_IndrUnit[i].IndrKind = DA.Get_IndoorKind(g_dtViwIndr[i]["INDR_Model"].ToString()); //室内機種を取得  2024.05.08

                g_IndrUnit[i].CUnt_Model = g_dtViwIndr[i]["CUnt_Model"].ToString();                 //室内機種を取得  2024.05.08
                // Convert.ToInt32 throws on DBNull, so CUnt_PictNo must be present for every
                // indoor row.
                g_IndrUnit[i].CUnt_PictNo = Convert.ToInt32(g_dtViwIndr[i]["CUnt_PictNo"]);         //室内機種を取得  2024.05.08
            }
            #endregion
        }

        //====================================================================
        // Make_New_RbUnits
        // 
        public RBPipeUnit[] Make_New_RbUnits(DataView p_dtViwConnect, DataView p_dtViwRbConnect)
        {
            RBPipeUnit[] rg_RBPipeUnit;

            rg_RBPipeUnit = new RBPipeUnit[g_dtViwIndr.Count];

            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                rg_RBPipeUnit[i] = new RBPipeUnit(i, 0);
                CM.getRBDanInfo(i + 1, p_dtViwRbConnect, p_dtViwConnect, rg_RBPipeUnit[i]);
            }

            return rg_RBPipeUnit;

        }



        /// <summary>
        /// Sums indoor capacity per RB unit, counting only rows at the deepest stage (Dan) of their
        /// own connection order. For example, if connection 1 has rows at Dan 1 and Dan 2, only its
        /// Dan 2 row adds to the RB named in that row's DanInfo.
        /// </summary>
        public double[] get_RbCapa(int pi_RbNos, DataView p_dtViwConnect)
        {
            double[] dblCapa = new double[pi_RbNos];
            int[] li_Type = new int[pi_RbNos];

            DataTable dtConect = p_dtViwConnect.ToTable();
            if (dtConect != null)
            {
                for (int i = 0; i < pi_RbNos; i++)
                {
                    li_Type[i] = 0;
                    // A fresh view per RB keeps one filter from leaking into the next. Sorting Dan
                    // DESC puts the highest stage first.
                    DataView viw = new DataView(dtConect);
                    viw.RowFilter = string.Format("CnectOrder = {0}", i + 1);
                    viw.Sort = "Dan DESC";
                    if (viw.Count > 0)
                    {
                        li_Type[i] = STC_GLB.Cnvrt_int(0, viw[0]["Dan"].ToString());
                    }
                }

                for (int i = 0; i < pi_RbNos; i++)
                {
                    dblCapa[i] = 0d;
                    // DanInfo is the one-based RB number that a row feeds, so RB i collects rows
                    // where DanInfo = i + 1.
                    DataRow[] ldr_Connect = dtConect.Select(string.Format(" DanInfo = {0}", i + 1));
                    for (int j = 0; j < ldr_Connect.Length; j++)
                    {
                        // CnectOrder is one-based and is turned into an index into li_Type. Rows
                        // with Dan 0 are never counted.
                        int li_CurIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldr_Connect[j]["CnectOrder"].ToString()) - 1;
                        int li_CurRR = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldr_Connect[j]["Dan"].ToString());
                        if (li_CurRR > 0)
                        {
                            if(li_Type[li_CurIdx] == li_CurRR)      //2022.11.26 Add
                            {
                                dblCapa[i] += ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldr_Connect[j]["Sum_INDR_ModelCD_Hor"].ToString());
                            }
                        }
                    }
                }
            }

            return dblCapa;
        }

        /// <summary>
        /// Counts every row with SPInfo 10 for an RB, whatever its stage depth.
        /// </summary>
        public double[] get_RbCapa_Old(int pi_RbNos, DataView p_dtViwConnect)
        {
            double[] dblCapa = new double[pi_RbNos];

            DataTable dtConect = p_dtViwConnect.ToTable();
            if (dtConect != null)
            {
                for (int i = 0; i < pi_RbNos; i++)
                {
                    dblCapa[i] = 0d;
                    DataRow[] ldr_Connect = dtConect.Select(string.Format(" DanInfo = {0} And SPInfo = 10", i + 1));
                    for (int j = 0; j < ldr_Connect.Length; j++)
                    {
                        dblCapa[i] += ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldr_Connect[j]["Sum_INDR_ModelCD_Hor"].ToString());
                    }
                }
            }

            return dblCapa;
        }

        /// <summary>
        /// For each connection order with an SPInfo 10 row, returns the zero-based RB index taken
        /// from the first match. Orders with no such row stay at 0, the same value as the first RB.
        /// </summary>
        public int[] get_ConnectRbIdx(int pi_RbNos, DataView p_dtViwConnect)
        {
            int[] li_Idx = new int[pi_RbNos];

            DataTable dtConect = p_dtViwConnect.ToTable();
            if (dtConect != null)
            {
                for (int i = 0; i < pi_RbNos; i++)
                {
                    DataRow[] ldr_Connect = dtConect.Select(string.Format(" CnectOrder = {0} And SPInfo = 10", i + 1));
                    if (ldr_Connect.Length > 0)
                    {
                        li_Idx[i] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldr_Connect[0]["DanInfo"].ToString()) - 1;
                    }
                }
            }
            return li_Idx;
        }

        #region#### private ６つ ####
        /// <summary>
        /// Counts branch slots whose type is non-zero. It is only used to decide how many outputs
        /// the primary box shows.
        /// </summary>
        private int GetBranchBoxNos()
        {
            int li_Count = 0;
            for (int i = 0; i < gi_BranchType.Length; i++)
            {
                if (gi_BranchType[i] != 0)
                {
                    li_Count++;
                }
            }
            return li_Count;
        }

        /// <summary>
        /// Returns the remote group of a one-based connection order, or 0 if the order is not in
        /// the remote-group view.
        /// </summary>
        private int getRCGr(int pi_Order)
        {
            int li_RCGrNo = 0;
            DataTable dtRcT = g_dtViwRcGr.ToTable();
            if (dtRcT != null)
            {
                DataRow[] ldr_Rc = dtRcT.Select(string.Format("CnectOrder = {0}", pi_Order));
                if (ldr_Rc.Length > 0)
                {
                    li_RCGrNo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldr_Rc[0]["RCGrNo"].ToString());
                }
            }

            return li_RCGrNo;
        }

        /// <summary>
        /// REMOCONUNITの種類を切り替える
        /// </summary>
        /// <param name="WUnit"></param>
        /// <param name="RcType"></param>
        public void ModifyRCTypeOfRemoconUnit(RemoconUnit WUnit, int RcType)
        {
            // Sets the type, the brand-specific display name, the short type name and the line
            // count. An unknown type blanks both names but still asks for the line count.
            WUnit.RCType = RcType;

            DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_RCTypeName_S(RcType, Utils._Series);
            if (dt.Rows.Count > 0)
            {
                // Brand 0 uses RCName_F, brand 1 uses RCName_G, and any other value uses RCName_X.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 0)   //2014/07/03    //2019.03.04
                {
                    WUnit.Text = dt.Rows[0]["RCName_F"].ToString();     //2014/02/12
                }
                else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)       //2014/05/22
                {
                    WUnit.Text = dt.Rows[0]["RCName_G"].ToString();     //2014/02/12
                }
                else
                {
                    WUnit.Text = dt.Rows[0]["RCName_X"].ToString();     //2014/02/12
                }

                WUnit.RCTypeName = dt.Rows[0]["RCTypeStName"].ToString();       //2014/02/12
            }
            else
            {
                WUnit.Text = "";        //2014/02/12
                WUnit.RCTypeName = "";  //2014/02/12
            }

            WUnit.LineNos = DA.Get_RC_LineNos(RcType.ToString()); //2015.10.05 Add
        }

        /// <summary>
        /// Copies the outdoor unit's row into the shared current-outdoor row and sets the
        /// auto-wiring and no-central-controller checkboxes from it. An unknown index leaves
        /// everything unchanged.
        /// </summary>
        public void SetOutdoorInfo2_dtRowOutdoor(string ps_OtdrIdx)
        {
            DataRow drFind = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { ps_OtdrIdx, Utils._Series });
            if (drFind != null)
            {
                // ItemArray copies values into the existing row, so other holders of
                // Utils._dtRowOutdoor see the new unit.
                Utils._dtRowOutdoor.ItemArray = drFind.ItemArray;

                if (Utils._dtRowOutdoor["WiredAuto"].ToString() == "1")
                {
                    checkBox3.Checked = true;
                }
                else
                {
                    checkBox3.Checked = false;
                }

                if (Utils._dtRowOutdoor["DelFlag"].ToString() == "1")
                {
                    checkBox1.Checked = true;
                }
                else
                {
                    checkBox1.Checked = false;
                }
            }
        }

        #endregion

        #region#### setOutdoor2Combo ####
        //==================================================
        //　RSB 5HP & RSB 8HP else  2014/02/07
        //  ListView
        //　リモコン配線
        //  SetOutdoor2ListView
        //　　配線図左画面の分岐コンボをセットアップ
        //==================================================

        public int setOutdoor2ListView()
        {
            int li_Index = 0;
            int idx = 0;
            foreach(DataRow dr in Utils._dstOutdoor.Tables[0].Rows)
            {
                ListViewItemEx lvi = new ListViewItemEx();

                string ls_Model = STC_GLB.mgo_Dba.Get_OutdoorModelName(dr["OutDR_Model"].ToString(),
                    STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));      //2019.03.04

                lvi.Text = dr["Outdr_UName"].ToString() + " " + ls_Model;

                int li_Status = STC_GLB.Cnvrt_int(0, dr["Outdr_Status"].ToString());
                // Status: 4 discontinued. Otherwise MA_Flag is used, overridden to 5 when the
                // calculation is partial or has a permission rate. A non-zero stored status is
                // kept.
                if(li_Status == 0)
                {
                    //販売終了チェック
                    if (CM.Is_Outdoor_Sales_discontinuance(Utils._Series,
                                                    dr["Outdr_Index"].ToString())
                        == -1)
                    {
                        li_Status = 4;
                    }
                    //計算状態チェック
                    else
                    {
                        li_Status = STC_GLB.Cnvrt_int(0, dr["MA_Flag"].ToString());
                        if((STC_GLB.Cnvrt_int(0, dr["PercialFlg"].ToString()) != 0)
                            ||
                            (STC_GLB.Cnvrt_Double(dr["PermissionRate"].ToString()) > 0)     //2020.06.12
                            )
                        {
                            li_Status = 5;
                        }
                    }
                }

                //保護フラグ
                lvi.Tag = dr["PrtectFlag"].ToString() + li_Status.ToString();
                lvi.ImageIndex = li_Status;
                lvi.StateImageIndex = li_Status;

                lvi.ItemKey = dr["Outdr_Index"].ToString();

                g_evviren_ListView1.AddItem(lvi);

                if (Utils._dtRowOutdoor["Outdr_Index"].ToString() == dr["Outdr_Index"].ToString())
                {
                    li_Index = idx;
                }

                idx++;
            }
            
            g_evviren_ListView1.AddcheckBox = true;

            return li_Index;
        }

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
            dvNode.RowFilter = "VRF_Index = " + piVRF_Index.ToString() + " AND Level_H = 1 AND Outdr_Index > 0";
            dvNode.Sort = "Outdr_Index";

            if (dvNode.Count == 0)
            {
                return li_Index; 
            }

            DataView dv_D_Outdoor = new DataView(STC_GLB.mgo_Dba.Get_D_Outdoor());
            int li_Brand = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());

            for (int i = 0; i < dvNode.Count; i++)
            {
                dv_D_Outdoor.RowFilter = "Series = '" + dvNode[i]["Series"].ToString() + "' AND Outdr_Index = " + dvNode[i]["Outdr_Index"].ToString();
                // Nodes with no matching D_Outdoor row are skipped and do not advance idx, so the
                // returned position matches the list.
                if(dv_D_Outdoor.Count == 0)
                {
                    continue;
                }
                ListViewItemEx lvi = new ListViewItemEx();

                lvi.Text = dvNode[i]["Outdr_UName"].ToString() + " " + dv_D_Outdoor[0]["OutDR_Name"].ToString();

                //保護フラグ
                lvi.Tag = "00";
                // VRF entries carry no status or protection and always show as unprotected with
                // status 0.
                lvi.ImageIndex = lvi.StateImageIndex = 0;

                lvi.ItemKey = dvNode[i]["Outdr_Index"].ToString();

                g_evviren_ListView1.AddItem(lvi);

                if (Utils._dtRowOutdoor["Outdr_Index"].ToString() == dvNode[i]["Outdr_Index"].ToString())
                {
                    li_Index = idx;
                }

                idx++;
            }

            g_evviren_ListView1.AddcheckBox = true;

            return li_Index;
        }

        #endregion
        #region#### MakeMakeWiringInfo ####
        //==================================================
        //　設計書出力用
        //  配線図フォーム -> 配線情報ファイル
        //  配線情報ファイル　⇒配線情報ビュー
        //　　配線情報ビューを作成する
        //==================================================
        public void MakeWiringInfo(string ps_Outdr_Index)    //2013/12/02
        {
            // 当該室外機を削除
            DataRow[] ldr_Wiring = Utils._dstOutdoor.Tables[4].Select("Outdr_Index = " + ps_Outdr_Index);
            // Existing rows are deleted first so that repeated saves do not duplicate them. This
            // runs even when no indoor view is set, which leaves the unit with no wiring rows.
            foreach (DataRow ldr in ldr_Wiring)
            {
                ldr.Delete();
            }

            if (g_dtViwIndr == null)
            {
                return;
            }

            // g_IndrUnit must line up with g_dtViwIndr row for row, and CnectOrder is stored
            // one-based.
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                DataRow ldr = Utils._dstOutdoor.Tables[4].NewRow();
                ldr["Outdr_Index"] = ps_Outdr_Index;                    //室外機Index
                ldr["Series"] = Utils._Series;
                ldr["CnectOrder"] = i + 1;
                ldr["RCGrNo"] = g_IndrUnit[i].RCGr;
                Utils._dstOutdoor.Tables[4].Rows.Add(ldr);

                g_dtViwIndr[i]["RC1_Type"] = g_IndrUnit[i].RcType[0];
                g_dtViwIndr[i]["RC2_Type"] = g_IndrUnit[i].RcType[1];
                if (gi_SmlMLFlag != 2)
                {
                    // Unless the flag is 2, RC1_Type is replaced by whatever
                    // Add_Indispensable_Remocn returns for the row, so a type set by the user may
                    // change on save.
                    g_dtViwIndr[i]["RC1_Type"]
                        = CM.Add_Indispensable_Remocn(g_dtViwIndr[i].Row);
                }
            }
        }
        #endregion

        #region#### public ####
        //==================================================
        //　Designer用
        //  Convertが切り替わったときに、インドアユニットの名称を切り替える
        //　　ChangeIndoorUnitModelName
        //==================================================
        public void Change_IndoorUnit_ModelName()
        {
            int li_Brnd = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());    //2019.03.04

            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                g_IndrUnit[i].Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorModelName(g_IndrUnit[i].INDR_Model, li_Brnd);     //2014/02/12
                g_IndrUnit[i].Redisplay();
                for (int R = 0; R < 2; R++)
                {
                    if (g_RCUnit[R, i].RCType == 0)
                    {
                        g_RCUnit[R, i].Text = "";       //2014/02/12
                        g_RCUnit[R, i].RCTypeName = ""; //2014/02/12
                    }
                    else
                    {
                        ModifyRCTypeOfRemoconUnit(g_RCUnit[R, i], g_RCUnit[R, i].RCType);
                    }
                }
            }
        }
        
        public void Disp_UserOptionInput(string ps_OtdrIdx)   //User Input RC Option
        {
        }
        #endregion
        #region #### get_WiringConditionData ####
        //
        // 形式　：　public Sub get_WiringConditionData()
        // 　内容：　設定ファイルから、室外機情報をすべて取得する。
        //           メモリー上に保存しておくことが目的。
        //           モデルによらず一度に情報を取得する。
        // 　引数：　’’
        //
        public void get_WiringConditionData()
        {
            // MDB固定
            int li_MDBKind = CM.Get_ConnectMDBKind();
            CM.ChangeConnectMDB(0);

            //【設定室外機 / プロジェクト室外機 DB格納】
            Utils._dtProject_Power = STC_GLB.mgo_Dba.Get_PowerLineInfo(1);

            // The key order must match the Find calls in get_Wiring_Project_Power.
            Utils._dtProject_Power.PrimaryKey = new DataColumn[] {
                Utils._dtProject_Power.Columns["Material_Kind"],
                Utils._dtProject_Power.Columns["Series"],
                Utils._dtProject_Power.Columns["MDB_Kind"],
                Utils._dtProject_Power.Columns["Type_No"],
                Utils._dtProject_Power.Columns["Model_No"] };

            //【設定室外機 / プロジェクト室外機 DB格納】
            Utils._dtProject_TtlPower = STC_GLB.mgo_Dba.Get_TotalPowerLineInfo(1);  //2013/06/28

            Utils._dtProject_TtlPower.PrimaryKey = new DataColumn[] {
                Utils._dtProject_TtlPower.Columns["Series"],
                Utils._dtProject_TtlPower.Columns["Outdr_Type"] };
            CM.ChangeConnectMDB(li_MDBKind);
        }
        #endregion
        #region#### get_Wiring_Project_Power ####
        //==================================================
        //　Designer用
        //  配線施工条件ファイルを読み込む
        //　　Get_Wiring_Project_Power
        //==================================================

        //
        // 形式　：　public dtRow　Get_Wiring_Project_Power()
        // 　内容：　データベースを検索してキーに一致する行を返す
        // 　引数：
        //【入力】
        //  pi_Material_Kind：材料種類
        //  ps_Series: 室外機のシリーズ     Utils._Serie
        //  ps_Type_No: 室外機の形式NO      0
        //  ps_Model_No： 室外機のモデルNO
        //【出力】
        // 　返り値：　DataRow
        public DataRow get_Wiring_Project_Power(int pi_Material_Kind, string ps_Series, string ps_Type_No, string ps_Model_No)
        {
            int li_MDBKind = Utils.Get_MDBKindOfSeries(ps_Series);

            DataColumn[] dc = Utils._dtProject_Power.PrimaryKey;
            // The key is rebuilt whenever it is missing or has a different shape, because Find
            // needs the five values in exactly this column order.
            if (dc == null)
            {
                Utils._dtProject_Power.PrimaryKey = new DataColumn[] {
                    Utils._dtProject_Power.Columns["Material_Kind"],
                    Utils._dtProject_Power.Columns["Series"],
                    Utils._dtProject_Power.Columns["MDB_Kind"],
                    Utils._dtProject_Power.Columns["Type_No"],
                    Utils._dtProject_Power.Columns["Model_No"] };
            }
            else if (dc.Length != 5)
            {
                Utils._dtProject_Power.PrimaryKey = new DataColumn[] {
                    Utils._dtProject_Power.Columns["Material_Kind"],
                    Utils._dtProject_Power.Columns["Series"],
                    Utils._dtProject_Power.Columns["MDB_Kind"],
                    Utils._dtProject_Power.Columns["Type_No"],
                    Utils._dtProject_Power.Columns["Model_No"] };
            }

            //PrimaryKeyを使ってRowを検索する
            return Utils._dtProject_Power.Rows.Find(new object[] { pi_Material_Kind, ps_Series, li_MDBKind, ps_Type_No, ps_Model_No });
        }

        //
        // 形式　：　public dtRow　Get_Wiring_Project_TtlPower()
        // 　内容：　データベースを検索してキーに一致する行を返す
        // 　引数：
        //【入力】
        //  ps_Series: 室外機のシリーズ     Utils._Serie
        //  ps_OutrType: 室外機の種類 
        //【出力】　返り値：　DataRow
        public DataRow get_Wiring_Project_TtlPower(string ps_Series, string ps_OutrType)
        {
            DataRow dr = null;
            DataColumn[] dc = Utils._dtProject_TtlPower.PrimaryKey;
            if (dc == null)
            {
                Utils._dtProject_TtlPower.PrimaryKey = new DataColumn[] {
                    Utils._dtProject_TtlPower.Columns["Series"],
                    Utils._dtProject_TtlPower.Columns["Outdr_Type"] };
            }
            else if (dc.Length != 2)
            {
                Utils._dtProject_TtlPower.PrimaryKey = new DataColumn[] {
                    Utils._dtProject_TtlPower.Columns["Series"],
                    Utils._dtProject_TtlPower.Columns["Outdr_Type"] };
            }

            //PrimaryKeyを使ってRowを検索する
            dr = Utils._dtProject_TtlPower.Rows.Find(new object[] { ps_Series, ps_OutrType });

            if (dr == null)
            {
                //なければMultiの合計値で返す
                dr = Utils._dtProject_TtlPower.Rows.Find(new object[] { ps_Series, 0 });
            }
            return dr;
        }

        //
        // 形式　：　public List<DataRow>　Get_Wiring_Outdoors()
        // 　内容：　データベースを検索してキーに一致する行を返す
        // 　引数：
        //【入力】
        //  ps_Series: 室外機のシリーズ     Utils._Serie
        //  ps_Type_No: 室外機の形式
        //  ps_OutDR_Model：　モデル名
        //【出力】
        // 　返り値：　DataRow
        public List<DataRow> get_Wiring_Outdoors(string ps_Series, string ps_Type_No, string ps_OutDR_Model)
        {
            List<DataRow> dr_Outdoor = new List<DataRow>();

            foreach (DataRow dr in STC_GLB.mgo_Dba.Get_OutdoorCombineName_S(ps_OutDR_Model, ps_Series).Rows)
            {
                dr_Outdoor.Add(get_Wiring_Project_Power(1, ps_Series, ps_Type_No, dr["OutDR_SubModel"].ToString()));
            }

            return dr_Outdoor;
        }

        //
        // 形式　：　public List<DataRow>　Get_Wiring_Outdoors_SN()
        // 　内容：　データベースを検索してキーに一致する行を返す SN
        // 　引数：
        //【入力】
        //  ps_Series: 室外機のシリーズ     Utils._Serie
        //  ps_Type_No: 室外機の形式
        //  ps_OutDR_Model：　モデル名
        //【出力】
        // 　返り値：　DataRow
        public List<DataRow> get_Wiring_Outdoors_SN(string ps_Series, string ps_Type_No, string ps_OutDR_Model)
        {
            List<DataRow> dr_Outdoor = new List<DataRow>();

            foreach (DataRow dr in STC_GLB.mgo_Dba.Get_OutdoorSpec_S(STC_GLB.Cnvrt_int(0, ps_OutDR_Model), ps_Series).Rows)
            {
                dr_Outdoor.Add(get_Wiring_Project_Power(1, ps_Series, ps_Type_No, dr["OutDR_Model"].ToString()));
            }
            return dr_Outdoor;
        }

        #endregion
        #region#### 集中制御器フラグ更新 ####
        //==================================================
        //　集中制御器フラグ更新ボタン
        //==================================================

        public void Change_CentralControler(CheckBox p_checkBox, string ps_Outdr_Index)    //2013/12/02
        {
            // Checked means no central controller is used (DelFlag 1). Only the data row is
            // changed, and nothing happens when the outdoor unit is not found.
            DataRow drFind = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { ps_Outdr_Index, Utils._Series });

            if (drFind != null)
            {
                if (p_checkBox.Checked)
                {
                    drFind["DelFlag"] = 1;          //使用なし
                }
                else
                {
                    drFind["DelFlag"] = 0;          //使用あり
                }
            }
        }
        #endregion

        //==================================================================
        private void Get_NetworkData()
        {
            DataAccessIF_Class ldba_IF = new DataAccessIF_Class();

            // Loads the network header and detail tables for the current series, replacing any
            // earlier ones.
            gdt_Network = ldba_IF.Get_NetworkData(Utils._Series, 0);
            gdt_NetworkDetail = ldba_IF.Get_NetworkDetailData(Utils._Series);
        }
        //==================================================================
        //
        private void make_NetworkList(int pi_NetW_Index)
        {
            // Index 0 means the unit is not on a network. Rows are compared by reference, so each
            // network row is added once no matter how many indoors use it.
            if (pi_NetW_Index > 0)
            {
                DataRow ldr_Netw = CM.Get_Assigned_Network(pi_NetW_Index, gdt_Network);

                bool lb_Find = false;
                for (int i = 0; i < gLst_Network.Count; i++)
                {
                    if (gLst_Network[i] == ldr_Netw)
                    {
                        lb_Find = true;
                        break;
                    }
                }

                if (lb_Find == false)
                {
                    gLst_Network.Add(ldr_Netw);
                }
            }
        }


        //==================================================================
        // 0か１ => 0
        //  Add 2024.05.15
        // リモコンが無いインドアがあるかどうか...CSVを読む前のチェック...コントローラーの場合には、Zero可
        public bool Just_Have_RC_Considering_Network()
        {
            bool lb_Result = false;

            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                // ネットワークの場合には、ゼロでよい
                if (g_IndrUnit[i].NetW_Index == 0 && g_IndrUnit[i].RcType[0] > 0)
                {
                    lb_Result = true;
                    break;
                }
            }
            return lb_Result;
        }
    }
}
