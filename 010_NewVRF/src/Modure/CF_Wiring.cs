/*
 * Builds the controls for one outdoor system's wiring diagram and places them on a picture box:
 * indoor units, their two remote-controller slots, branch boxes and network converters. It fills
 * each control's breaker, cable size and power-supply data from the power tables that
 * get_WiringConditionData loads into Utils. The arrays, data views and picture box are handed in
 * through the setters, and the make methods write new controls into those same arrays, so the
 * setters must run first. Make_NewIndoorUnit rebuilds the distinct network list that
 * Make_NewNetworkUnit then walks, so the network units are built after the indoor units. Other
 * methods build option and refrigerant-branch data, fill the outdoor list view, and write remote
 * types, remote-group rows and flags back into the outdoor dataset.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using TKFP;

namespace NewVRF.Modure
{
    /// <summary>
    /// Keeps references to the arrays passed in through the setters and assigns new controls into
    /// those arrays, so every control it creates can be read back through the getters or through
    /// the caller's own array variables.
    /// </summary>
    public class CF_Wiring
    {
        /// <summary>
        /// Terminal strings read in Make_NewIndoorUnit for series SN and copied onto every indoor
        /// unit; they keep their earlier value when the lookup returns no row.
        /// </summary>
        private string gs_Y1Y2Y3 = "";
        private string gs_x1x2 = "";
        /// <summary>
        /// Set only through BDS_x1x2 and copied onto each indoor unit for series SN.
        /// </summary>
        private string gs_x1x2_BDS = "";

        /// <summary>
        /// Default instances stand in until the form's real check boxes are set;
        /// SetOutdoorInfo2_dtRowOutdoor writes their Checked state.
        /// </summary>
        private CheckBox g_checkBox3 = new CheckBox();
        private CheckBox g_checkBox1 = new CheckBox();
        private CustomTool.Evviren_ListView g_evviren_ListView1 = new CustomTool.Evviren_ListView();

        private CommonModule CM = new CommonModule();
        private DataAccess_Class DA = new DataAccess_Class();

        /// <summary>
        /// One row per indoor unit in connection order: row Lp matches g_IndrUnit[Lp] and column Lp
        /// of g_RCUnit, and its one-based order Lp + 1 is the CnectOrder used for lookups.
        /// </summary>
        private DataView g_dtViwIndr;
        /// <summary>
        /// Remote-group rows keyed by CnectOrder with an RCGrNo column, read only by getRCGr.
        /// </summary>
        private DataView g_dtViwRcGr;
        /// <summary>
        /// Not allocated here; it must have at least g_dtViwIndr.Count slots before
        /// Make_NewIndoorUnit runs.
        /// </summary>
        private CustomTool.IndoorWiredUnit[] g_IndrUnit;
        /// <summary>
        /// Dimensions are [remote slot 0 or 1, indoor position], so it needs a first dimension of 2
        /// and a second of at least the indoor count.
        /// </summary>
        private CustomTool.RemoconUnit[,] g_RCUnit;

        /// <summary>
        /// Parallel to gi_BranchType; slots whose type is 0 are left untouched.
        /// </summary>
        private CustomTool.BranchBox[] g_BranchBox;
        /// <summary>
        /// One entry per branch-box slot; 0 means no box, and any other value is both the BranchBox
        /// constructor type and the Model_No of the power lookup.
        /// </summary>
        private int[] gi_BranchType;
        private PictureBox g_pictureBox1;
        private List<_IndrInfo[]> gl_IndrInfo;
        /// <summary>
        /// One-based position of the primary branch box; Make_NewIndoorUnit compares it with Lp +
        /// 1, so 0 marks no box as primary.
        /// </summary>
        private int gi_MstrBrnch;

        /// <summary>
        /// Both network tables are reloaded by Get_NetworkData at the start of each
        /// Make_NewIndoorUnit call.
        /// </summary>
        private DataTable gdt_Network = new DataTable();                                // Network 데이터(주소체계 등록에 필요)
        private DataTable gdt_NetworkDetail = new DataTable();                          // Network Detail 데이터(할당된 실외기에 대해)
        /// <summary>
        /// Distinct network rows in the order the indoor units first reference them; index Lp here
        /// matches g_NWUnit[Lp] and column Lp of g_NWRCUnit.
        /// </summary>
        private List<DataRow> gLst_Network = new List<DataRow>();

        /// <summary>
        /// Compared in MakeWiringInfo against the two combine modes that skip the mandatory remote
        /// step.
        /// </summary>
        private int gi_SmlMLFlag = 0;
        private CustomTool.IndoorWiredUnit[] g_NWUnit;
        /// <summary>
        /// Same [slot, position] layout as g_RCUnit, sized to NetworkList.Count.
        /// </summary>
        private CustomTool.RemoconUnit[,] g_NWRCUnit;

        /// <summary>
        /// One inner list per indoor position; Make_NewIndoorUnit reads entry Lp whenever the outer
        /// list is not empty.
        /// </summary>
        private List<List<CustomTool.RcOptionUnit>> g_OptionUnits = new List<List<CustomTool.RcOptionUnit>>();

        /****************** Public Variables *******************/
        public CustomTool.Evviren_ListView evviren_ListView
        {
            set { g_evviren_ListView1 = value; }
            get { return g_evviren_ListView1; }
        }
        public DataView DtViewIndr
        {
            set { g_dtViwIndr = value; }
            get { return g_dtViwIndr; }
        }
        public DataView DtViewRcGr
        {
            set { g_dtViwRcGr = value; }
            get { return g_dtViwRcGr; }
        }
        public CustomTool.IndoorWiredUnit[] IndoorUnits
        {
            set { g_IndrUnit = value; }
            get { return g_IndrUnit; }
        }
        public CustomTool.RemoconUnit[,] RCUnits
        {
            set { g_RCUnit = value; }
            get { return g_RCUnit; }
        }
        public CustomTool.BranchBox[] BranchBoxs
        {
            set { g_BranchBox = value; }
            get { return g_BranchBox; }
        }
        public int[] BranchType
        {
            set { gi_BranchType = value; }
        }
        public PictureBox pictureBox1
        {
            set { g_pictureBox1 = value; }
        }
        public CheckBox checkBox3
        {
            set { g_checkBox3 = value; }
            get { return g_checkBox3; }
        }
        public CheckBox checkBox1
        {
            set { g_checkBox1 = value; }
            get { return g_checkBox1; }
        }
        public List<_IndrInfo[]> IndoorInfo
        {
            set { gl_IndrInfo = value; }
        }
        public int MasterBrnchBox
        {
            set { gi_MstrBrnch = value; }
        }
        public string Y1Y2Y3
        {
            set { gs_Y1Y2Y3 = value; }
        }
        public string x1x2
        {
            set { gs_x1x2 = value; }
        }
        public string BDS_x1x2
        {
            set { gs_x1x2_BDS = value; }
        }
        public int SimulMult
        {
            set { gi_SmlMLFlag = value; }
        }
        /// <summary>
        /// Returns the live list, so its contents change whenever Make_NewIndoorUnit clears and
        /// refills it.
        /// </summary>
        public List<DataRow> NetworkList
        {
            get { return gLst_Network; }
        }
        public CustomTool.IndoorWiredUnit[] NetwrkUnit
        {
            set { g_NWUnit = value; }
        }
        public CustomTool.RemoconUnit[,] NWRCUnits
        {
            set { g_NWRCUnit = value; }
            get { return g_NWRCUnit; }
        }
        /// <summary>
        /// The only place this field is replaced; Make_New_OptionUnits returns its own new list
        /// without touching it.
        /// </summary>
        public List<List<CustomTool.RcOptionUnit>> OptionUnits
        {
            set { g_OptionUnits = value; }
        }


        /// <summary>
        /// Styles both tool strips and sets each tooltip from a language-table id; it then turns
        /// Combine on and turns Combine and Release off when the series does not allow remote-group
        /// control.
        /// </summary>
        public void MenuStrip_Image(ToolStrip tsBtn, ToolStripButton tsBtn_Combine, ToolStripButton tsBtn_Release, ToolStripButton tsBtn_Delete,
                                    ToolStrip tsBtn2, ToolStripButton tsBtn_Undo, ToolStripButton tsBtn_Do, ToolStripButton tsBtn_Reset)
        {
            //---------- 사전정보 ToolStrip ------------
            tsBtn.BackgroundImage = Resources.ResourceGif.base_toolbar;
            tsBtn.BackgroundImageLayout = ImageLayout.Tile;

            tsBtn_Combine.Image = Resources.ResourceGif.w_combine;
            tsBtn_Combine.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Combine.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(187);

            tsBtn_Release.Image = Resources.ResourceGif.w_release;
            tsBtn_Release.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Release.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(188); 

            tsBtn_Delete.Image = Resources.ResourceGif.trash;
            tsBtn_Delete.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Delete.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(189);            

            tsBtn2.BackgroundImage = Resources.ResourceGif.base_toolbar;
            tsBtn2.BackgroundImageLayout = ImageLayout.Tile;

            tsBtn_Undo.Image = Resources.ResourceGif.Undo;
            tsBtn_Undo.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Undo.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(160);

            tsBtn_Do.Image = Resources.ResourceGif._do;
            tsBtn_Do.ImageScaling = ToolStripItemImageScaling.None;            
            tsBtn_Do.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(161);

            tsBtn_Reset.Image = Resources.ResourceGif.Reset;
            tsBtn_Reset.ImageScaling = ToolStripItemImageScaling.None;            
            tsBtn_Reset.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(162);

            tsBtn_Combine.Enabled = true;
            // Reads the series master row with "0" as its second argument; if that returns no
            // rows, Combine stays enabled and Release keeps whatever state it had.
            DataTable _dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Series(Utils._Series, "0");
            if (_dt.Rows.Count > 0 && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _dt.Rows[0]["RCGrdsFlg"].ToString()) == 1)
            {
                tsBtn_Combine.Enabled = false;                          // 리모콘 그룹 제어 불가능
                tsBtn_Release.Enabled = false;                          // 리모콘 그룹 제어 불가능
            }
        }

        /// <summary>
        /// Creates one network-converter control, plus two remote slots, for each row that
        /// Make_NewIndoorUnit gathered in gLst_Network. It therefore has to run after that method,
        /// with g_NWUnit and g_NWRCUnit already sized to NetworkList.Count.
        /// </summary>
        public void Make_NewNetworkUnit(Size p_NWSize)
        {
            for (int Lp = 0; Lp < gLst_Network.Count; Lp++)
            {
                g_NWUnit[Lp] = new CustomTool.IndoorWiredUnit(p_NWSize);
                g_NWUnit[Lp].Series = Utils._Series;
                g_NWUnit[Lp].Parent = g_pictureBox1;
                g_NWUnit[Lp].ForeColor = Color.Blue;

                // The displayed text is the converter model looked up by controller ID, and the
                // nickname is the language-table name followed by the row's extension number.
                string szModel = DA.Get_NetworkConvertor_Model(Utils._Series, gLst_Network[Lp]["CntrllrID"].ToString());                     // 실내기명
                string szName = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(201);                   // 네트워크 컨버터 이름
                g_NWUnit[Lp].Text = szModel;                                        // 실내기명
                g_NWUnit[Lp].IndoorName = szName + gLst_Network[Lp]["NetW_ExtnNo"].ToString();              // 닉네임
                g_NWUnit[Lp].index = Lp;
                // Cnvrt_int falls back to 0 when the stored value is not numeric.
                g_NWUnit[Lp].NetW_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gLst_Network[Lp]["NetW_Index"].ToString());
                g_NWUnit[Lp].INDR_Index = gLst_Network[Lp]["CntrllrID"].ToString();
                g_NWUnit[Lp].INDR_Model = "-1";
                // Converters get fixed terminal labels instead of the per-series strings that
                // indoor units receive.
                g_NWUnit[Lp].Y1Y2Y3 = "K1,K2,K3";
                g_NWUnit[Lp].x1x2 = "X1,X2";
                g_NWUnit[Lp].str_LN = "Y1,Y2,Y3";
                g_NWUnit[Lp].str_TopLeft = "";
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gLst_Network[Lp]["CntrllrID"].ToString()) == 22)                  // MNET Controller Plus
                {
                    g_NWUnit[Lp].str_TopLeft = "L,N";
                }
                // Slot 0 and slot 1 hold the first and second remote types from the network row,
                // and 0 means that slot has no remote.
                int[] _RcType = new int[2];
                _RcType[0] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gLst_Network[Lp]["RC1_Type"].ToString());     // 1th 리모콘
                _RcType[1] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gLst_Network[Lp]["RC2_Type"].ToString());     // 2th 리모콘
                g_NWUnit[Lp].RcType = _RcType;

                for (int intLp = 0; intLp < 2; intLp++)
                {
                    g_NWRCUnit[intLp, Lp] = new CustomTool.RemoconUnit();
                    g_NWRCUnit[intLp, Lp].Parent = g_pictureBox1;
                    g_NWRCUnit[intLp, Lp].ForeColor = Color.Blue;
                    g_NWRCUnit[intLp, Lp].index = Lp;
                    g_NWRCUnit[intLp, Lp].subindex = intLp;
                    g_NWRCUnit[intLp, Lp].INDR_Index = gLst_Network[Lp]["CntrllrID"].ToString();
                    g_NWRCUnit[intLp, Lp].RCType = _RcType[intLp];
                    // An empty slot only gets blank labels; ModifyRCTypeOfRemoconUnit fills in the
                    // text, type name and line count for a real type.
                    if (_RcType[intLp] == 0)
                    {
                        g_NWRCUnit[intLp, Lp].Text = "";
                        g_NWRCUnit[intLp, Lp].RCTypeName = "";
                    }
                    else
                    {
                        ModifyRCTypeOfRemoconUnit(g_NWRCUnit[intLp, Lp], _RcType[intLp]);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds every indoor-unit and remote control in connection order and sets their power
        /// data, terminal strings, status image, remote group and network index, collecting the
        /// networks they use into gLst_Network. The work runs in this order: reload the network
        /// tables, build the branch boxes, read the SN terminal strings, then loop over the indoor
        /// rows.
        /// </summary>
        public void Make_NewIndoorUnit(bool pb_ClickEnable, Size p_IndrSize, Size p_BrnchSize)
        {
            // The loop below resolves network indexes against gdt_NetworkDetail and gdt_Network,
            // so both tables are loaded before it, and the list is cleared so repeated calls do
            // not keep rows from an earlier build.
            Get_NetworkData();
            gLst_Network.Clear();
            // Branch Box만들기
            if (gi_BranchType != null)
            {
                for (int Lp = 0; Lp < gi_BranchType.Length; Lp++)
                {
                    // Empty slots are skipped, so g_BranchBox keeps whatever was already stored at
                    // that index.
                    if (gi_BranchType[Lp] == 0) continue;

                    g_BranchBox[Lp] = new CustomTool.BranchBox(gi_BranchType[Lp], p_BrnchSize);
                    g_BranchBox[Lp].Parent = g_pictureBox1;
                    g_BranchBox[Lp].ForeColor = Color.Blue;
                    // gi_MstrBrnch is one-based: a value of 2 makes index 1 the primary box.
                    if (Lp == (gi_MstrBrnch - 1))
                    {
                        g_BranchBox[Lp].PrimarySecondary = 1;                               // Primary
                        // With two boxes only the first output is labelled, and with three both
                        // are; for example, types {5, 0, 7} count as 2 boxes, so only BrnchBxOut1
                        // is set.
                        int From = GetBranchBoxNos();
                        if (From >= 2)
                        {
                            string[] ss = new string[3] { "", "", "" };

                            ss[0] = "1.2.3";                                                // 통신선 종별(배선 제원-종별>실외기)
                            ss[1] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(477) + "1";        // Branch Box 1
                            ss[2] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(257);              // 통신선            
                            g_BranchBox[Lp].BrnchBxOut1 = ss;

                            if (From == 3)                                                  // Branch Box 가 세개
                            {
                                string[] ss2 = new string[3] { "", "", "" };

                                ss2[0] = "1.2.3";                                                   // 통신선 종별(배선 제원-종별>실외기)
                                ss2[1] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(477) + "2";           // Branch Box 2
                                ss2[2] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(257);                 // 통신선            
                                g_BranchBox[Lp].BrnchBxOut2 = ss2;
                            }
                        }
                    }
                    else
                    {
                        g_BranchBox[Lp].PrimarySecondary = 0;                               // Secondary
                    }

                    DataRow _wiRow;

                    // Material kind 13 with Type_No "0" and the box type as Model_No; if no row is
                    // found, the box keeps its default power properties.
                    _wiRow = get_Wiring_Project_Power(13, Utils._Series, "0", gi_BranchType[Lp].ToString());
                    if (_wiRow != null)
                    {
                        g_BranchBox[Lp].CableSize = _wiRow["Cable_Size"].ToString();
                        g_BranchBox[Lp].Breaker = _wiRow["MFA"].ToString();
                        g_BranchBox[Lp].MCA = ClsSTC_GLB.STC_GLB.Cnvrt_Double(_wiRow["MCA"].ToString());
                        g_BranchBox[Lp].PuwerSupply = _wiRow["PS"].ToString();
                    }
                }
            }

            // For SN the terminal strings come from the first indoor row's model and the current
            // outdoor model, so at least one indoor row is needed here.
            if (Utils._Series == enm_Series.SN.ToString())                   // Simul X1X2
            {
                DataTable _dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Connect_OutDRInfo_SN(Utils._Series, g_dtViwIndr[0]["INDR_Model"].ToString(), Utils._dtRowOutdoor["OutDR_Model"].ToString());
                if (_dt.Rows.Count > 0)
                {
                    gs_Y1Y2Y3 = _dt.Rows[0]["y1y2y3"].ToString();                // 결선정보 X1, X2
                    gs_x1x2 = _dt.Rows[0]["x1x2"].ToString();
                }
            }
            for (int Lp = 0; Lp < g_dtViwIndr.Count; Lp++)
            {
                if (Utils._Series == enm_Series.ML.ToString())
                {
                    // For ML a zero size reuses the control already stored at g_IndrUnit[Lp],
                    // which then has to exist; either way the image size is forced to 85 by 60.
                    if (p_IndrSize != new Size(0, 0))
                    {
                        g_IndrUnit[Lp] = new CustomTool.IndoorWiredUnit(p_IndrSize);
                    }
                    g_IndrUnit[Lp].ImageSize = new Size(85, 60);
                }
                else
                {
                    g_IndrUnit[Lp] = new CustomTool.IndoorWiredUnit(p_IndrSize);
                }
                g_IndrUnit[Lp].Series = Utils._Series;
                g_IndrUnit[Lp].Parent = g_pictureBox1;
                g_IndrUnit[Lp].ForeColor = Color.Blue;
                g_IndrUnit[Lp].Text = g_dtViwIndr[Lp]["xModel"].ToString();                                          // 실내기명

                // For an external DX-kit type, the second element of the controller info replaces
                // the model text set above.
                if (CM.Is_External_DxKit_Type(g_dtViwIndr[Lp]["INDR_Type"].ToString()))
                {
                    List<string> _strArr = DA.Get_ControllerInfo(Utils._Series, g_dtViwIndr[Lp]["INDR_Model"].ToString());
                    g_IndrUnit[Lp].Text = _strArr[1];
                }

                g_IndrUnit[Lp].index = Lp;
                g_IndrUnit[Lp].IndoorName = g_dtViwIndr[Lp]["INDR_UName"].ToString();                               // 사용자가 지정한 닉네임
                g_IndrUnit[Lp].Address = g_dtViwIndr[Lp]["INDR_Comment"].ToString();                                // 실내기 정보(DX-Kit의 용량)
                g_IndrUnit[Lp].INDR_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_dtViwIndr[Lp]["INDR_Type"].ToString());   // 실내기 Type
                g_IndrUnit[Lp].INDR_Index = g_dtViwIndr[Lp]["INDR_Index"].ToString();                               // 실내기 Index
                g_IndrUnit[Lp].CUnt_PictNo = g_dtViwIndr[Lp]["CUnt_PictNo"].ToString();                             // 중앙제어기 이미지
                g_IndrUnit[Lp].INDR_Model = g_dtViwIndr[Lp]["INDR_Model"].ToString();                               // 실내기 모델명
                g_IndrUnit[Lp].MCA = ClsSTC_GLB.STC_GLB.mgo_Dba.get_MCA(g_dtViwIndr[Lp]["INDR_Model"].ToString());     // MCA Current
                g_IndrUnit[Lp].FutureFlag = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_dtViwIndr[Lp]["FutureFlag"].ToString());     // Future Plan

                // Changed outdoor types look up kind 3 using their controller ID as both Type_No
                // and Model_No, while all other types look up kind 2 by indoor type and model.
                if (g_IndrUnit[Lp].INDR_Type == (int)enmIndoor.ChangedOutdoor
                    || g_IndrUnit[Lp].INDR_Type == (int)enmIndoor.ChangedHPOutdoor)
                {
                    int _inCntrlID = DA.Get_Indoor_CntrllrID(g_IndrUnit[Lp].INDR_Model);
                    DataRow _Row = get_Wiring_Project_Power(3, Utils._Series, _inCntrlID.ToString(), _inCntrlID.ToString());
                    if (_Row != null)
                    {
                        g_IndrUnit[Lp].Breaker = _Row["MFA"].ToString();
                        g_IndrUnit[Lp].CableSize = _Row["Cable_Size"].ToString();
                        g_IndrUnit[Lp].PS = _Row["PS"].ToString();
                    }
                    else
                    {
                        // With no power row found, only the breaker is filled from the model, and
                        // cable size and power supply are left blank.
                        g_IndrUnit[Lp].Breaker = ClsSTC_GLB.STC_GLB.mgo_Dba.get_IndoorBreaker(g_dtViwIndr[Lp]["INDR_Model"].ToString());
                        g_IndrUnit[Lp].CableSize = "";
                        g_IndrUnit[Lp].PS = "";
                    }
                }
                else
                {
                    DataRow _Row = get_Wiring_Project_Power(2, Utils._Series, g_dtViwIndr[Lp]["INDR_Type"].ToString(), g_dtViwIndr[Lp]["INDR_Model"].ToString());
                    if (_Row != null)
                    {
                        g_IndrUnit[Lp].Breaker = _Row["MFA"].ToString();
                        g_IndrUnit[Lp].CableSize = _Row["Cable_Size"].ToString();
                        g_IndrUnit[Lp].PS = _Row["PS"].ToString();
                    }
                    else
                    {
                        g_IndrUnit[Lp].Breaker = ClsSTC_GLB.STC_GLB.mgo_Dba.get_IndoorBreaker(g_dtViwIndr[Lp]["INDR_Model"].ToString());
                        g_IndrUnit[Lp].CableSize = "";
                        g_IndrUnit[Lp].PS = "";
                    }
                }

                if (Utils._Series == enm_Series.SN.ToString())
                {
                    g_IndrUnit[Lp].Y1Y2Y3 = gs_Y1Y2Y3;                 // 결선정보 X1, X2                  
                    g_IndrUnit[Lp].x1x2 = gs_x1x2;
                    g_IndrUnit[Lp].BDS_x1x2 = gs_x1x2_BDS;
                }

                int[] _RcType = new int[2];
                _RcType[0] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_dtViwIndr[Lp]["RC1_Type"].ToString());     // 1th 리모콘
                _RcType[1] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_dtViwIndr[Lp]["RC2_Type"].ToString());     // 2th 리모콘
                g_IndrUnit[Lp].RcType = _RcType;

                // Unlike the indoor unit itself, every remote slot is made clickable regardless of
                // pb_ClickEnable.
                for (int intLp = 0; intLp < 2; intLp++)
                {
                    g_RCUnit[intLp, Lp] = new CustomTool.RemoconUnit();
                    g_RCUnit[intLp, Lp].Parent = g_pictureBox1;
                    g_RCUnit[intLp, Lp].ForeColor = Color.Blue;
                    g_RCUnit[intLp, Lp].index = Lp;
                    g_RCUnit[intLp, Lp].subindex = intLp;
                    g_RCUnit[intLp, Lp].INDR_Index = g_dtViwIndr[Lp]["INDR_Index"].ToString();
                    g_RCUnit[intLp, Lp].RCType = _RcType[intLp];
                    if (_RcType[intLp] == 0)
                    {
                        g_RCUnit[intLp, Lp].Text = "";
                        g_RCUnit[intLp, Lp].RCTypeName = "";
                    }
                    else
                    {
                        ModifyRCTypeOfRemoconUnit(g_RCUnit[intLp, Lp], _RcType[intLp]);
                    }
                    g_RCUnit[intLp, Lp].Clicked_Enable = true;
                }

            // Attaches the option controls for this indoor position to the picture box; this needs
            // one inner list per indoor row.
            if (g_OptionUnits.Count > 0)
            {
                for (int from = 0; from < g_OptionUnits[Lp].Count; from++)
                {
                    g_OptionUnits[Lp][from].Parent = g_pictureBox1;
                    g_OptionUnits[Lp][from].ForeColor = Color.Blue;
                }
            }

            // A Not_Defined status is refined: a sales-discontinuance result of -1 gives
            // Sales_Discontinue, otherwise an MA flag of Yes gives MA_Flag; every other stored
            // status is used as it is.
            int pi_Status = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_dtViwIndr[Lp]["Indr_Status"].ToString());
                if (pi_Status == (int)enm_Product_State.Not_Defined)
                {
                    // Sales Discontinue
                    if (CM.Is_Sales_discontinuance(Utils._Series, g_dtViwIndr[Lp]["INDR_Type"].ToString(), g_dtViwIndr[Lp]["INDR_Model"].ToString()) == -1)
                    {                        
                        pi_Status = (int)enm_Product_State.Sales_Discontinue;                       
                    }
                    // MA Flag
                    else if (g_dtViwIndr[Lp]["MA_Flag"].ToString() == ((int)(enmYesNo.Yes)).ToString())
                    {
                        pi_Status = (int)enm_Product_State.MA_Flag;
                    }
                }
                g_IndrUnit[Lp].ImageControl = pi_Status;
                g_IndrUnit[Lp].Clicked_Enable = pb_ClickEnable;

                //---------------------Project From MDB---------------------
                g_IndrUnit[Lp].RCGr = getRCGr(Lp + 1);                                                                      // bug#0011013: 리모컨 제어그룹이 잘못보여짐

                // Network address 정보에 의한 Network CNT_CD 등록
                // 프로젝트 실내기의 NetwWork 어드레스 인덱스
                g_IndrUnit[Lp].NetW_Index = CM.Get_Assigned_Network(g_IndrUnit[Lp].INDR_Index, gdt_NetworkDetail);
                // Adds this unit's network row to gLst_Network only when the index is positive and
                // the row is not already listed.
                make_NetworkList(g_IndrUnit[Lp].NetW_Index);

                // On a networked unit only the RCType of both remote controls is cleared; their
                // text and type name from above, and the unit's own RcType array, stay as they
                // were.
                if (g_IndrUnit[Lp].NetW_Index > 0)
                {
                    g_RCUnit[0, Lp].RCType = 0;
                    g_RCUnit[1, Lp].RCType = 0;
                }
                g_IndrUnit[Lp].IndrKind = DA.Get_IndoorKind(g_dtViwIndr[Lp]["INDR_Model"].ToString());           // 배선도에서 표시 변경
            }
        }

        /// <summary>
        /// Returns one cooling-type branch pipe unit per indoor row, each filled by getRBDanInfo
        /// with its one-based connection order.
        /// </summary>
        public CustomTool.RBPipeUnit[] Make_New_RbUnits(DataView p_dtViwConnect, DataView p_dtViwRbConnect)
        {
            CustomTool.RBPipeUnit[] _RbUnits = new CustomTool.RBPipeUnit[g_dtViwIndr.Count];
            for (int Lp = 0; Lp < g_dtViwIndr.Count; Lp++)
            {
                _RbUnits[Lp] = new CustomTool.RBPipeUnit(Lp, (int)CustomTool.enmRBType.Cool);
                CM.getRBDanInfo(Lp + 1, p_dtViwRbConnect, p_dtViwConnect, _RbUnits[Lp]);
            }
            return _RbUnits;
        }

        /// <summary>
        /// Builds one inner list of option controls for each connection row, in the same order as
        /// the rows. It returns an empty outer list when preference Mode is 1. pi_from 1 reads the
        /// options through the MDB path, and each path works on a copy of the view's table.
        /// </summary>
        public List<List<CustomTool.RcOptionUnit>> Make_New_OptionUnits(DataView p_dtViwConnect, int pi_from)
        {
            DataAccessIF_Class DAif = new DataAccessIF_Class();
            List<List<CustomTool.RcOptionUnit>> g_OptionUnits = new List<List<CustomTool.RcOptionUnit>>();

            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 1)
                return g_OptionUnits;

            DataTable _dt = DA.Make_IndoorOptionTable();

            if (pi_from == 1)
                DA.Make_IndoorOptions_FromMDB(p_dtViwConnect.ToTable().Copy(), _dt);
            else
                DA.Make_IndoorOptions(p_dtViwConnect.ToTable().Copy(), _dt);



            for (int Lp = 0; Lp < p_dtViwConnect.Count; Lp++)
            {
                List<CustomTool.RcOptionUnit> _Optns = new List<CustomTool.RcOptionUnit>();
                
                // The index is inserted into the filter without quotes, so it is compared as a
                // number; an indoor unit with no option rows gets an empty inner list.
                DataRow[] RDR = _dt.Select(string.Format("INDR_Index = {0}", p_dtViwConnect[Lp]["INDR_Index"].ToString()));
                // ii numbers this indoor unit's options from 1 across both passes below and
                // restarts for the next indoor unit.
                int ii = 0;
                // First pass: options whose kind lists a line count of 1 to 3 become one
                // wired-option control each, with that count as LineNo.
                for (int Lp1 = 0; Lp1 < RDR.Length; Lp1++)              //LineOption
                {
                    DataTable _optDt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_OptionKind(RDR[Lp1]["Optn_Kind"].ToString());
                    if (_optDt.Rows.Count > 0)
                    {
                        int LineNos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _optDt.Rows[0]["LineNos"].ToString());
                        if (1 <= LineNos && LineNos < 4)
                        {
                            CustomTool.RcOptionUnit _optn = new CustomTool.RcOptionUnit();

                            ii++;
                            _optn.index = ii;                   // 리모콘 옵션 구분번호
                            _optn.INDR_Index = RDR[Lp1]["INDR_Index"].ToString();
                            _optn.Optn_Kind = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, RDR[Lp1]["Optn_Kind"].ToString());
                            _optn.LineNo = LineNos;
                            // The returned array is read at positions 0 to 7 as name, model, MCA,
                            // MCA at 230, breaker, breaker at 230, supply and supply at 230;
                            // non-numeric values become 0.
                            string[] _sArray = DAif.Get_Option_ShortName(Utils._Series, p_dtViwConnect[Lp]["INDR_Model"].ToString(), RDR[Lp1]["Optn_Kind"].ToString());
                            _optn.OptnName = _sArray[0];        // 옵션 이름
                            _optn.OptnModel = _sArray[1];       // 옵션 모델
                            _optn.MCA = ClsSTC_GLB.STC_GLB.Cnvrt_Double(0, _sArray[2]);
                            _optn.MCA230 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(0, _sArray[3]);
                            _optn.Breaker = ClsSTC_GLB.STC_GLB.Cnvrt_Double(0, _sArray[4]);
                            _optn.Breaker230 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(0, _sArray[5]);
                            _optn.PS = _sArray[6];
                            _optn.PS230 = _sArray[7];
                            _Optns.Add(_optn);
                        }
                    }
                }

                // Second pass: options counted by Nos, where the kind's Only_One value picks the
                // branch, and each copy gets LineNo -1.
                for (int Lp1 = 0; Lp1 < RDR.Length; Lp1++)            //Indoor LeakSensor
                {
                    DataTable _optDt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_OptionKind(RDR[Lp1]["Optn_Kind"].ToString());
                    if (_optDt.Rows.Count > 0)
                    {
                        int Only_One = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _optDt.Rows[0]["Only_One"].ToString());
                        // Expansion kits and leak sensors are treated as R32 safety options; a
                        // leak sensor is also dropped when any option row of the same indoor unit
                        // is an expansion kit.
                        if (Only_One == 1)
                        {
                            bool bR32Safe = false;                          //R32Safe Option Filetering
                            bool bLeakSens = false;
                            enm_R32Safe _optKind = DA.get_R32OptionKind(ClsSTC_GLB.STC_GLB.Cnvrt_int(0,RDR[Lp1]["Optn_Kind"].ToString()));
                            switch (_optKind)
                            {
                                case enm_R32Safe.ExpKit:
                                    bR32Safe = true;
                                    break;
                                case enm_R32Safe.LeakSensor:
                                    bR32Safe = true;
                                    if (RDR.Length != 0)
                                    {
                                        foreach (DataRow _ro in RDR)                    //If that model has Exp Kit, LeakSensor is not necessary. 
                                        {
                                            if (DA.get_R32OptionKind(
                                                ClsSTC_GLB.STC_GLB.Cnvrt_int(0,_ro["Optn_Kind"].ToString())) ==
                                                enm_R32Safe.ExpKit)
                                            {
                                                bLeakSens = true;
                                            }
                                        }
                                    }
                                    break;
                                default:
                                    break;
                            }

                            // Any R32 safety option is skipped unless the system of the row's
                            // outdoor unit is R32; this continue also skips the V2 shut-valve
                            // check for the row.
                            if ((bR32Safe && !CM.SystemRef(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, p_dtViwConnect[Lp].Row["Outdr_Index"].ToString())).Equals("R32"))
                                || bLeakSens)
                                continue;

                            // Nos gives the number of copies to add, so 0 or a value that does not
                            // parse adds nothing.
                            int ctnt = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, RDR[Lp1]["Nos"].ToString());

                            for (int i = 0; i < ctnt; i++)
                            {
                                CustomTool.RcOptionUnit _optn = new CustomTool.RcOptionUnit();
                                ii++;
                                _optn.index = ii;                   // 리모콘 옵션 구분번호
                                _optn.INDR_Index = RDR[Lp1]["INDR_Index"].ToString();
                                _optn.Optn_Kind = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, RDR[Lp1]["Optn_Kind"].ToString());
                                _optn.LineNo = -1;
                                string[] _sArray = DAif.Get_Option_ShortName(Utils._Series, p_dtViwConnect[Lp]["INDR_Model"].ToString(), RDR[Lp1]["Optn_Kind"].ToString());
                                _optn.OptnName = _sArray[0];        // 옵션 이름
                                _optn.OptnModel = _sArray[1];       // 옵션 모델
                                _optn.MCA = ClsSTC_GLB.STC_GLB.Cnvrt_Double(0, _sArray[2]);
                                _optn.MCA230 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(0, _sArray[3]);
                                _optn.Breaker = ClsSTC_GLB.STC_GLB.Cnvrt_Double(0, _sArray[4]);
                                _optn.Breaker230 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(0, _sArray[5]);
                                _optn.PS = _sArray[6];
                                _optn.PS230 = _sArray[7];
                                _optn.R32SafeType = _optKind;
                                _Optns.Add(_optn);
                            }
                        }
                        else if (Utils._Series == enm_Series.SN.ToString()                              //Simul -> AHU
                                && Only_One == 2 
                                && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, p_dtViwConnect[Lp]["INDR_Type"].ToString()) == (int)enmIndoor.AHU)                             
                        {
                            int ctnt = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, RDR[Lp1]["Nos"].ToString());

                            for (int i = 0; i < ctnt; i++)
                            {
                                CustomTool.RcOptionUnit _optn = new CustomTool.RcOptionUnit();
                                ii++;
                                _optn.index = ii;                   
                                _optn.INDR_Index = RDR[Lp1]["INDR_Index"].ToString();
                                _optn.Optn_Kind = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, RDR[Lp1]["Optn_Kind"].ToString());
                                _optn.LineNo = -1;
                                string[] _sArray = DAif.Get_Option_ShortName(Utils._Series, p_dtViwConnect[Lp]["INDR_Model"].ToString(), RDR[Lp1]["Optn_Kind"].ToString());
                                _optn.OptnName = _sArray[0];        // 옵션 이름
                                _optn.OptnModel = _sArray[1];       // 옵션 모델
                                _optn.MCA = ClsSTC_GLB.STC_GLB.Cnvrt_Double(0, _sArray[2]);
                                _optn.MCA230 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(0, _sArray[3]);
                                _optn.Breaker = ClsSTC_GLB.STC_GLB.Cnvrt_Double(0, _sArray[4]);
                                _optn.Breaker230 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(0, _sArray[5]);
                                _optn.PS = _sArray[6];
                                _optn.PS230 = _sArray[7];
                                _Optns.Add(_optn);
                            }
                        }
                        
                        // This check runs for every option row whose kind is found, whatever its
                        // Only_One value, and adds Nos shut-valve controls only for a ShutValve
                        // kind on an R32 system.
                        if (enm_Series.V2.ToString().Equals(Utils._Series))                   //V2 : Shut Valve Option Add
                        {
                            bool bShutVal = false;
                            enm_R32Safe _optKind = DA.get_R32OptionKind(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, RDR[Lp1]["Optn_Kind"].ToString()));
                            switch (_optKind)
                            {
                                case enm_R32Safe.ShutValve:
                                    bShutVal = true;
                                    break;
                                default:
                                    break;
                            }

                            if (bShutVal == false || !CM.SystemRef(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, p_dtViwConnect[Lp].Row["Outdr_Index"].ToString())).Equals("R32"))
                                continue;

                            int ctnt = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, RDR[Lp1]["Nos"].ToString());

                            for (int i = 0; i < ctnt; i++)
                            {
                                CustomTool.RcOptionUnit _optn = new CustomTool.RcOptionUnit();
                                _optn.R32SafeType = enm_R32Safe.ShutValve;
                                ii++;
                                _optn.index = ii;                   // 리모콘 옵션 구분번호
                                _optn.INDR_Index = RDR[Lp1]["INDR_Index"].ToString();
                                _optn.Optn_Kind = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, RDR[Lp1]["Optn_Kind"].ToString());
                                _optn.LineNo = -1;
                                string[] _sArray = DAif.Get_Option_ShortName(Utils._Series, p_dtViwConnect[Lp]["INDR_Model"].ToString(), RDR[Lp1]["Optn_Kind"].ToString());
                                _optn.OptnName = _sArray[0];        // 옵션 이름
                                _optn.OptnModel = _sArray[1];       // 옵션 모델
                                _optn.MCA = ClsSTC_GLB.STC_GLB.Cnvrt_Double(0, _sArray[2]);
                                _optn.MCA230 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(0, _sArray[3]);
                                _optn.Breaker = ClsSTC_GLB.STC_GLB.Cnvrt_Double(0, _sArray[4]);
                                _optn.Breaker230 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(0, _sArray[5]);
                                _optn.PS = _sArray[6];
                                _optn.PS230 = _sArray[7];
                                _Optns.Add(_optn);
                            }
                        }

                    }
                }                
                g_OptionUnits.Add(_Optns);
            }          
            return g_OptionUnits;
        }

        /// <summary>
        /// For each branch index 1 to pi_RbNos, sums Sum_INDR_ModelCD_Hor over rows whose DanInfo
        /// equals that index, counting only rows whose Dan is the highest Dan among rows with the
        /// same CnectOrder.
        /// </summary>
        public double[] get_RbCapa(int pi_RbNos, DataView p_dtViwConnect)
        {
            double[] _RbCapa = new double[pi_RbNos];
            int[] _Dan = new int[pi_RbNos];
            DataTable _dt = p_dtViwConnect.ToTable();
            if (_dt != null)
            {
                // First pass: _Dan[k] holds the highest Dan of rows with CnectOrder k + 1, read
                // from the first row of a view sorted Dan descending, and stays 0 when no row
                // matches.
                for (int Lp = 0; Lp < pi_RbNos; Lp++)
                {
                    _Dan[Lp] = 0;
                    DataView _dataView = new DataView(_dt);
                    _dataView.RowFilter = string.Format("CnectOrder = {0}", Lp + 1);
                    _dataView.Sort = "Dan DESC";
                    if (_dataView.Count > 0)
                    {
                        _Dan[Lp] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _dataView[0]["Dan"].ToString());
                    }
                }
                for (int Lp = 0; Lp < pi_RbNos; Lp++)
                {
                    _RbCapa[Lp] = 0.0;
                    DataRow[] _Rows = _dt.Select(string.Format(" DanInfo = {0}", Lp + 1));
                    for (int Lp1 = 0; Lp1 < _Rows.Length; Lp1++)
                    {
                        int _Order = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _Rows[Lp1]["CnectOrder"].ToString());
                        int _RowDan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _Rows[Lp1]["Dan"].ToString());
                        // 최대 단수인 실외기만 계산에 포함
                        if (_RowDan > 0 && _Dan[_Order - 1] == _RowDan)
                        {
                            _RbCapa[Lp] += ClsSTC_GLB.STC_GLB.Cnvrt_Double(_Rows[Lp1]["Sum_INDR_ModelCD_Hor"].ToString());
                        }
                    }
                }
            }
            return _RbCapa;
        }

        /// <summary>
        /// Sums capacity per branch index like get_RbCapa, but counts only rows with SPInfo 10 and
        /// applies no Dan rule.
        /// </summary>
        public double[] get_RbCapa_Old(int pi_RbNos, DataView p_dtViwConnect)
        {
            double[] _RbCapa = new double[pi_RbNos];
            DataTable _dt = p_dtViwConnect.ToTable();
            if (_dt != null)
            {
                for (int Lp = 0; Lp < pi_RbNos; Lp++)
                {
                    _RbCapa[Lp] = 0.0;
                    DataRow[] _Rows = _dt.Select(string.Format(" DanInfo = {0} And SPInfo = 10", Lp + 1));
                    for (int Lp1 = 0; Lp1 < _Rows.Length; Lp1++)
                    {
                        _RbCapa[Lp] += ClsSTC_GLB.STC_GLB.Cnvrt_Double(_Rows[Lp1]["Sum_INDR_ModelCD_Hor"].ToString());
                    }
                }
            }
            return _RbCapa;
        }

        /// <summary>
        /// For each connection order 1 to pi_RbNos, returns the zero-based DanInfo of the first row
        /// with SPInfo 10; an order with no such row keeps 0, the same result as DanInfo 1.
        /// </summary>
        public int[] get_ConnectRbIdx(int pi_RbNos, DataView p_dtViwConnect)
        {
            int[] _RbIdx = new int[pi_RbNos];
            DataTable _dt = p_dtViwConnect.ToTable();
            if (_dt != null)
            {
                for (int Lp = 0; Lp < pi_RbNos; Lp++)
                {
                    DataRow[] _Rows = _dt.Select(string.Format(" CnectOrder = {0} And SPInfo = 10", Lp + 1));
                    if (_Rows.Length > 0)
                    {
                        _RbIdx[Lp] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _Rows[0]["DanInfo"].ToString()) - 1;
                    }
                }
            }
            return _RbIdx;
        }

        /// <summary>
        /// Counts the slots whose branch type is nonzero, which is the number of branch boxes.
        /// </summary>
        private int GetBranchBoxNos()
        {
            int From = 0;
            for (int Lp = 0; Lp < gi_BranchType.Length; Lp++)
            {
                if (gi_BranchType[Lp] != 0)
                {
                    From++;
                }
            }
            return From;
        }

        /// <summary>
        /// Returns the RCGrNo of the first remote-group row with the given CnectOrder, or 0 when
        /// there is none.
        /// </summary>
        private int getRCGr(int pi_Order)
        {
            int result = 0;
            DataTable _dt = g_dtViwRcGr.ToTable();
            if (_dt != null)
            {
                DataRow[] _Rows = _dt.Select(string.Format("CnectOrder = {0}", pi_Order));
                if (_Rows.Length > 0)
                {
                    result = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _Rows[0]["RCGrNo"].ToString());
                }
            }
            return result;
        }

        /// <summary>
        /// Sets the remote type, then picks the display name column from the Brand preference,
        /// falling back to the RCName_X column for any other brand. An unknown type blanks the text
        /// and type name, but the line count is still looked up.
        /// </summary>
        public void ModifyRCTypeOfRemoconUnit(CustomTool.RemoconUnit WUnit, int RcType)
        {
            WUnit.RCType = RcType;
            DataTable _dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_RCTypeName(RcType);
            if (_dt.Rows.Count > 0)
            {
                // 언어세트 설정 리모콘명
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_Brand.Pelvitia)
                {
                    WUnit.Text = _dt.Rows[0]["RCName_F"].ToString();
                }
                else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_Brand.GRAND)
                {
                    WUnit.Text = _dt.Rows[0]["RCName_G"].ToString();
                }
                else
                {
                    WUnit.Text = _dt.Rows[0]["RCName_X"].ToString();
                }
                WUnit.RCTypeName = _dt.Rows[0]["RCTypeStName"].ToString();
            }
            else
            {
                WUnit.Text = "";
                WUnit.RCTypeName = "";
            }
            WUnit.LineNos = DA.Get_RC_LineNos(RcType.ToString());
        }

        public void SetOutdoorInfo2_dtRowOutdoor(string ps_OtdrIdx)
        {
            // Rows.Find needs table 0 to carry a two-column key of outdoor index and series; when
            // no row matches, nothing changes.
            DataRow _Row = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { ps_OtdrIdx, Utils._Series });
            if (_Row != null)
            {
                // dtRowOutdoor 에 저장된 Outdoor정보 갱신
                // MDB에서 읽어 오는 항목은 갱신해야 되는게 있고 저장해야 되는 항목이 있다.
                // L1,L2,L3 여부(3상), Outdr_UName는 갱신해야 된다. (MDB에서 읽어 오는 것 임)
                // DispOrder, Area_Index는 최초 값을 저장해야 한다.(MDB를 거치지 않는 항목임)
                Utils._dtRowOutdoor.ItemArray = _Row.ItemArray;

                // The stored value is compared as text, so only "1" checks the box.
                if (Utils._dtRowOutdoor["WiredAuto"].ToString() == "1")
                {
                    checkBox3.Checked = true;
                }
                else
                {
                    checkBox3.Checked = false;
                }

                if (Utils._dtRowOutdoor["DelFlag"].ToString() == ((int)(enmYesNo.Yes)).ToString())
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
        /// Adds one list item per outdoor row in DispOrder and returns the zero-based position of
        /// the current outdoor row, or 0 when it is not in the list.
        /// </summary>
        public int setOutdoor2ListView()
        {
            int result = 0;
            int ii = 0;
            DataView _dtViw = new DataView(Utils._dstOutdoor.Tables[0]);
            _dtViw.Sort = "DispOrder";
            foreach (DataRowView _View in _dtViw)
            {
                DataRow _Row = _View.Row;
                CustomTool.ListViewItemEx item = new CustomTool.ListViewItemEx();

                string ModelName = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorModelName(_Row["OutDR_Model"].ToString(),
                                                 ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));
                item.Text = _Row["Outdr_UName"].ToString() + " " + ModelName;               // 옥외기종별

                int _status = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _Row["Outdr_Status"].ToString());      // 상태
                // A Not_Defined status becomes Sales_Discontinue on -1; otherwise it takes the
                // MA_Flag value, which a nonzero PercialFlg or a PermissionRate above 0 overrides
                // with Percial_Flag.
                if (_status == (int)enm_Product_State.Not_Defined)
                {
                    // Sales Discontinue
                    if (CM.Is_Outdoor_Sales_discontinuance(Utils._Series, _Row["Outdr_Index"].ToString()) == -1)
                    {
                        _status = (int)enm_Product_State.Sales_Discontinue;
                    }
                    else
                    {
                            _status = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _Row["MA_Flag"].ToString());
                            
                            if ( ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _Row["PercialFlg"].ToString()) != 0
                                || ClsSTC_GLB.STC_GLB.Cnvrt_Double(_Row["PermissionRate"].ToString()) > 0)
                            {
                                _status = (int)enm_Product_State.Percial_Flag;
                            }                           
                    }
                }                
                // The tag is the protect flag followed by the status digits: flag "1" with status
                // 3 gives "13".
                item.Tag = _Row["PrtectFlag"].ToString() + _status.ToString();               // 보호정보
                item.ImageIndex = _status;
                item.StateImageIndex = _status;
                item.ItemKey = _Row["Outdr_Index"].ToString();
                g_evviren_ListView1.AddItem(item);
                if (Utils._dtRowOutdoor["Outdr_Index"].ToString() == _Row["Outdr_Index"].ToString())
                {
                    result = ii;
                }
                ii++;
            }
            g_evviren_ListView1.AddcheckBox = true;
            return result;
        }

        /// <summary>
        /// Rewrites the remote-group rows of table 4 for one outdoor unit and copies each indoor
        /// unit's remote types back into the indoor view.
        /// </summary>
        public void MakeWiringInfo(string ps_Outdr_Index)
        {
            // The old rows are deleted even when there is no indoor view, so a null view leaves
            // this outdoor unit with no group rows.
            foreach (DataRow _Row in Utils._dstOutdoor.Tables[4].Select("Outdr_Index = " + ps_Outdr_Index))
            {
                _Row.Delete();
            }

            if (g_dtViwIndr == null == true)
            {
                return;
            }

            for (int Lp = 0; Lp < g_dtViwIndr.Count; Lp++)
            {
                // One row per indoor unit, keyed by outdoor index, series and one-based connection
                // order, carrying the group number the unit holds now.
                DataRow _row = Utils._dstOutdoor.Tables[4].NewRow();
                _row["Outdr_Index"] = ps_Outdr_Index;
                _row["Series"] = Utils._Series;
                _row["CnectOrder"] = Lp + 1;
                _row["RCGrNo"] = g_IndrUnit[Lp].RCGr;
                Utils._dstOutdoor.Tables[4].Rows.Add(_row);

                g_dtViwIndr[Lp]["RC1_Type"] = g_IndrUnit[Lp].RcType[0];
                g_dtViwIndr[Lp]["RC2_Type"] = g_IndrUnit[Lp].RcType[1];
                // The remote types are written first so that Add_Indispensable_Remocn sees the
                // current values; in the two combine modes RC1_Type keeps the unit's own value.
                if (gi_SmlMLFlag != (int)enm_Automatic_Type.Combine_Use_New && gi_SmlMLFlag != (int)enm_Automatic_Type.Combine_Upgrade)
                {
                    g_dtViwIndr[Lp]["RC1_Type"] = CM.Add_Indispensable_Remocn(g_dtViwIndr[Lp].Row);
                }
            }
        }

        /// <summary>
        /// Relabels each indoor unit by its model under the current Brand preference and redraws
        /// it, which also replaces a DX-kit controller name set by Make_NewIndoorUnit; each remote
        /// slot is relabelled the same way as in Make_NewIndoorUnit.
        /// </summary>
        public void Change_IndoorUnit_ModelName()
        {
            int _Brand = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
            for (int Lp = 0; Lp < g_dtViwIndr.Count; Lp++)
            {
                g_IndrUnit[Lp].Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorModelName(g_IndrUnit[Lp].INDR_Model, _Brand);
                g_IndrUnit[Lp].Redisplay();

                for (int intLp = 0; intLp < 2; intLp++)
                {
                    if (g_RCUnit[intLp, Lp].RCType == 0)         // 리모콘 없음                        
                    {
                        g_RCUnit[intLp, Lp].Text = "";
                        g_RCUnit[intLp, Lp].RCTypeName = "";
                    }
                    else
                    {
                        ModifyRCTypeOfRemoconUnit(g_RCUnit[intLp, Lp], g_RCUnit[intLp, Lp].RCType);
                    }
                }
            }
        }

        public void Disp_UserOptionInput(string ps_OtdrIdx)
        {
            // 제품별 사용자 옵션 적용
            NewVRF.Forms.UserOption_InputForm _Form = new Forms.UserOption_InputForm(2, ps_OtdrIdx);
            _Form.IndrDataView = g_dtViwIndr;
            _Form.StartPosition = FormStartPosition.CenterParent;
            _Form.ShowDialog();
            _Form.Dispose();
            return;
        }


        public void get_WiringConditionData()
        {
            // Switches the connection to the standard MDB to load both power tables, then restores
            // the previous kind.
            int iMDB = CM.Get_ConnectMDBKind();
            CM.ChangeConnectMDB((int)enmMDB.Std);

            Utils._dtProject_Power = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_PowerLineInfo(1);
            // get_Wiring_Project_Power looks rows up by these five columns in this order.
            Utils._dtProject_Power.PrimaryKey = new DataColumn[]
            { 
                Utils._dtProject_Power.Columns["Material_Kind"], 
                Utils._dtProject_Power.Columns["Series"], 
                Utils._dtProject_Power.Columns["MDB_Kind"], 
                Utils._dtProject_Power.Columns["Type_No"], 
                Utils._dtProject_Power.Columns["Model_No"]
            };

            Utils._dtProject_TtlPower = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_TotalPowerLineInfo(1);
            Utils._dtProject_TtlPower.PrimaryKey = new DataColumn[]
            { 
                Utils._dtProject_TtlPower.Columns["Series"], 
                Utils._dtProject_TtlPower.Columns["Outdr_Type"]
            };

            CM.ChangeConnectMDB(iMDB);                  // ~기존 MDB Kind
        }

        // s1 : 1. 실외기, Model_No : Outdoor_Spec
        // s2 : 2. 실내기(DX_KIT) DX_Power, Model_No : Indr_Type
        // s3 : 3. 실외기 DX_Power, Type_No : Outdr_Type, Model_No : Indr_Type
        // 13. 분기기, Model_No : BranchBox
        public DataRow get_Wiring_Project_Power(int pi_Material_Kind, string ps_Series, string ps_Type_No, string ps_Model_No)
        {
            // Ensures the five-column key before Rows.Find, which needs one, resetting it when it
            // is missing or has a different column count. It returns the matching row or null.
            // Example: a branch box of type 5 looks up (13, series, MDB kind, "0", "5").
            int iMDB = Utils.Get_MDBKindOfSeries(ps_Series);

            bool bFind = false;
            DataColumn[] _Key = Utils._dtProject_Power.PrimaryKey;
            if(_Key == null)
            {
                bFind = true;
            }
            else
            {
                if(_Key.Length != 5)
                {
                    bFind = true;
                }
            }

            if(bFind)
            {
                Utils._dtProject_Power.PrimaryKey = new DataColumn[]
                { 
                    Utils._dtProject_Power.Columns["Material_Kind"], 
                    Utils._dtProject_Power.Columns["Series"], 
                    Utils._dtProject_Power.Columns["MDB_Kind"], 
                    Utils._dtProject_Power.Columns["Type_No"], 
                    Utils._dtProject_Power.Columns["Model_No"]
                };
            }

            return Utils._dtProject_Power.Rows.Find(new object[] { pi_Material_Kind, ps_Series, iMDB, ps_Type_No, ps_Model_No });
        }

        public DataRow get_Wiring_Project_TtlPower(string ps_Series, string ps_OutrType)
        {
            // Ensures the two-column key, then looks up the series and outdoor type.
            DataRow _row = null;

            bool bFind = false;
            DataColumn[] _Key = Utils._dtProject_TtlPower.PrimaryKey;
            if (_Key == null)
            {
                bFind = true;
            }
            else
            {
                if (_Key.Length != 2)
                {
                    bFind = true;
                }
            }

            if (bFind)
            {
                Utils._dtProject_TtlPower.PrimaryKey = new DataColumn[]
            { 
                Utils._dtProject_TtlPower.Columns["Series"], 
                Utils._dtProject_TtlPower.Columns["Outdr_Type"]
            };
            }

            _row = Utils._dtProject_TtlPower.Rows.Find(new object[] { ps_Series, ps_OutrType });
            if(_row == null)
            {
                // With no exact match, the row with outdoor type 0 for the series is used; the
                // result is null if that row is missing too.
                _row = Utils._dtProject_TtlPower.Rows.Find(new object[] { ps_Series, 0 });
            }

            return _row;
        }

        /// <summary>
        /// Returns one outdoor power row per sub-model of the combined outdoor model, keeping the
        /// order of the query; an entry is null when its power row is missing.
        /// </summary>
        public List<DataRow> get_Wiring_Outdoors(string ps_Series, string ps_Type_No, string ps_OutDR_Model)
        {
            List<DataRow> _listRow = new List<DataRow>();
            DataTable _dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombineName(ps_OutDR_Model);
            foreach (DataRow _Row in _dt.Rows)
            {
                _listRow.Add(get_Wiring_Project_Power((int)enmMaterial.Outdoor, ps_Series, ps_Type_No, _Row["OutDR_SubModel"].ToString()));
            }

            return _listRow;
        }

        /// <summary>
        /// Looks up the outdoor specs by the model parsed as an integer, 0 if it does not parse,
        /// and returns one outdoor power row, or null, per spec row.
        /// </summary>
        public List<DataRow> get_Wiring_Outdoors_SN(string ps_Series, string ps_Type_No, string ps_OutDR_Model)
        {
            List<DataRow> _listRow = new List<DataRow>();

            DataTable _dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_OutDR_Model));        // 용량
            foreach (DataRow _Row in _dt.Rows)
            {
                _listRow.Add(get_Wiring_Project_Power((int)enmMaterial.Outdoor, ps_Series, ps_Type_No, _Row["OutDR_Model"].ToString()));        // 380V
            }
            return _listRow;
        }

        /// <summary>
        /// Writes the check box state into DelFlag of the matching outdoor row as Yes or No;
        /// SetOutdoorInfo2_dtRowOutdoor reads the same column back into checkBox1.
        /// </summary>
        public void Change_CentralControler(CheckBox p_checkBox, string ps_Outdr_Index)
        {
            DataRow _Row = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { ps_Outdr_Index, Utils._Series });
            if (_Row != null)
            {
                if (p_checkBox.Checked == true)
                {
                    _Row["DelFlag"] = (int)enmYesNo.Yes;
                }
                else
                {
                    _Row["DelFlag"] = (int)enmYesNo.No;
                }
            }
        }
        /***************** Private methods *******************/
        /// <summary>
        /// Network 데이터 읽어오기
        /// </summary>
        private void Get_NetworkData()
        {
            // Network table rows for the current series, followed by the detail rows that map
            // indoor units to networks.
            DataAccessIF_Class DAif = new DataAccessIF_Class();
            gdt_Network = DAif.Get_NetworkData(Utils._Series, 0);
            gdt_NetworkDetail = DAif.Get_NetworkDetailData(Utils._Series);
        }
        /// <summary>
        /// Looks up the network row for a positive index and adds it only if that same row object
        /// is not already in gLst_Network.
        /// </summary>
        private void make_NetworkList(int pi_NetW_Index)
        {
            if (pi_NetW_Index > 0)
            {
                DataRow _Row = CM.Get_Assigned_Network(pi_NetW_Index, gdt_Network);
                bool b_Find = false;
                for (int intLp = 0; intLp < gLst_Network.Count; intLp++)
                {
                    if (gLst_Network[intLp] == _Row)
                    {
                        b_Find = true;
                        break;
                    }
                }
                if (b_Find == false)
                {
                    gLst_Network.Add(_Row);
                }
            }
        }

        /// <summary>
        /// Returns true when some indoor unit outside any network has a first remote type above 0;
        /// the second slot is not checked, and every slot of g_IndrUnit has to hold a control.
        /// </summary>
        public bool Just_Have_RC_Considering_Network()
        {
            bool exist = false;

            for (int ii = 0; ii < g_IndrUnit.Length; ii++)
            {                
                if (g_IndrUnit[ii].NetW_Index == 0 && g_IndrUnit[ii].RcType[0] > 0)
                {
                    exist = true;
                    break;
                }
            }
            return exist;
        }
    }
}
