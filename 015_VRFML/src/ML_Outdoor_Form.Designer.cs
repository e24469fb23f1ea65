using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using NewVRF;
using NewVRF.CustomTool;
using NewVRF.Modure;
using Utils = NewVRF.Utils;
using STC_GLB = NewVRF.ClsSTC_GLB.STC_GLB;

namespace VRF_ML
{
    // The outdoor screen's constructor, start-up, tree and controls, which no file of this form
    // held: written from the form's code (disp_OutdoorInfo, disp_IndoorInfo, disp_special_Label,
    // WatchDisplayStatus) and from its callers (ML_Base_Form, ML_Outdoor_New_Form's Owner).
    public partial class ML_Outdoor_Form : ML_Base_Form
    {
        private NewVRF.CustomTool.Evviren_TreeView evviren_TreeView1;

        public ML_Outdoor_Form()
        {
            _ModifyFlg = false;
            InitializeComponent();
            DisplayNo = 2;
            evviren_TreeView1.NodeSelectEvent = true;
            evviren_TreeView1.NodeRemoveEvent = false;
            evviren_TreeView1.AfterNodeSelect += evviren_TreeView1_AfterNodeSelect;
            button1.Click += new EventHandler(this.button1_Click);
            base.Load += ML_Outdoor_Form_Load;
        }

        private void ML_Outdoor_Form_Load(object sender, EventArgs e)
        {
            disp_Controls_Caption();
            disp_special_Label();
            initOutdoorData();
            setOutdoor2Treeview();
            WatchDisplayStatus();
        }

        /// <summary>
        /// 室外機と接続室内機をツリーに表示
        /// </summary>
        private void setOutdoor2Treeview()
        {
            evviren_TreeView1.NodeClear = true;
            int Ctr = 0;
            DataView dv = new DataView(Utils._dstOutdoor.Tables[0]);
            dv.Sort = "DispOrder";
            foreach (DataRowView drv in dv)
            {
                DataRow dtRow = drv.Row;
                TreeNodeEx tnNode1 = new TreeNodeEx();
                tnNode1.Text = (dtRow["Outdr_UName"].ToString() + "  " + dtRow["xModelName"]).PadRight(30, ' ') + dtRow["ActConnect"] + "%";
                tnNode1.Tag = "0" + dtRow["Outdr_Status"].ToString();
                tnNode1.NodeKey = dtRow["Outdr_Index"].ToString();
                evviren_TreeView1.AddOutdoor(tnNode1);
                DataView indrDV = commonModule.MakeDtView_Indoor(dtRow["Outdr_Index"].ToString());
                for (int j = 0; j < indrDV.Count; ++j)
                {
                    TreeNodeEx childNode = new TreeNodeEx();
                    childNode.Text = indrDV[j]["INDR_UName"] + "  " + indrDV[j]["xModel"];
                    childNode.Tag = "0" + (STC_GLB.Cnvrt_int(0, indrDV[j]["Indr_Status"].ToString()) + Utils._IndrImgStrtIdx);
                    childNode.NodeKey = indrDV[j]["INDR_Index"].ToString();
                    evviren_TreeView1.AddIndoor(Ctr, childNode);
                }
                Ctr++;
            }
            lbl_IndrNos.Text = evviren_TreeView1.selectedChildNos.ToString();
        }

        /// <summary>
        /// 選択した室外機 (室内機ならその親) を表示
        /// </summary>
        private void evviren_TreeView1_AfterNodeSelect(object sender, EventArgs e)
        {
            string node_Kind = evviren_TreeView1.SelectedNodeKind;
            string outdr_Key = node_Kind == "I" ? evviren_TreeView1.selectedParentNodeKey : evviren_TreeView1.selectedNodeKey;
            DataRow dr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { outdr_Key, Utils._Series });
            if (dr != null)
            {
                Utils._dtRowOutdoor.ItemArray = dr.ItemArray;
                disp_OutdoorInfo();
            }
            if (node_Kind == "I")
            {
                disp_IndoorInfo(evviren_TreeView1.selectedNodeKey);
            }
        }

        /// <summary>
        /// 室外機の追加 (選択中の室外機があれば変更)
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            List<string> idxList = new List<string>();
            int wi_Mode = 0;
            if (evviren_TreeView1.SelectedNodeKind == "O")
            {
                idxList.Add(evviren_TreeView1.selectedNodeKey);
                wi_Mode = 1;
            }
            ML_Outdoor_New_Form outNewFrm = new ML_Outdoor_New_Form(wi_Mode, idxList) { Owner = this };
            if (outNewFrm.ShowDialog(this) == DialogResult.OK)
            {
                _ModifyFlg = true;
                Utils._Status = 1;
                setOutdoor2Treeview();
                WatchDisplayStatus();
            }
        }

        /// <summary>
        /// 室外機・室内機情報表示の初期化
        /// </summary>
        private void initOutdoorData()
        {
            foreach (Label lbl in new Label[] { lbl_Name, lbl_Comment, lbl_Refrigerant, lbl_Type, lbl_Model, SpecLabel, lbl_outrName_model,
                lbl_Comb_act, lbl_Comb_Max, lbl_Capa_C, lbl_Capa_H, lbl_ActCapa_C, lbl_ActCapa_H, lbl_IndrNos, TotalCapacityLabel, HeatingCapacityLabel,
                lbl_OutTmp_C, lbl_OutTmp_H, lbl_InTmp_C, lbl_InTmp_H, lbl_pLength, lbl_pHeight, lbl_IndrName, lbl_IndrComment, lbl_IndrType,
                lbl_IndrModel, lbl_ReqTC, lbl_ActTC, lbl_ReqSC, lbl_ReqHC })
            {
                lbl.Text = "";
            }
            pcbx_Unit.Image = null;
            pcbx_Unit.BackgroundImage = null;
        }

        /// <summary>
        /// 暖房の項目は暖房能力のある室外機だけ表示
        /// </summary>
        private void Control_Visible_Cooling()
        {
            bool wb_Heating = STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["xRer_HC"].ToString()) > 0;
            lbl_Capa_H.Visible = wb_Heating;
            lbl_ActCapa_H.Visible = wb_Heating;
            HeatingCapacityLabel.Visible = wb_Heating;
            lbl_OutTmp_H.Visible = wb_Heating;
            lbl_InTmp_H.Visible = wb_Heating;
        }

        /// <summary>
        /// "label{index}" を探す
        /// </summary>
        private Label LalObj(int index)
        {
            return (Label)this.Controls.Find(string.Format("label{0}", index), true)[0];
        }

        private DataAccess_Class dataAccess = new DataAccess_Class();
        private CommonModule commonModule = new CommonModule();
        private int gi_MxIndooNos = 6;
        private int gi_Outdoor_KindCapa;
        private int gi_SmMLFlag;
        private int gi_V3Flag;

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label lbl_Name;
        private System.Windows.Forms.Label lbl_Comment;
        private System.Windows.Forms.Label lbl_Refrigerant;
        private System.Windows.Forms.Label lbl_Type;
        private System.Windows.Forms.Label lbl_Model;
        private System.Windows.Forms.Label SpecLabel;
        private System.Windows.Forms.Label lbl_outrName_model;
        private System.Windows.Forms.Label lbl_Comb_act;
        private System.Windows.Forms.Label lbl_Comb_Max;
        private System.Windows.Forms.Label lbl_Capa_C;
        private System.Windows.Forms.Label lbl_Capa_H;
        private System.Windows.Forms.Label lbl_ActCapa_C;
        private System.Windows.Forms.Label lbl_ActCapa_H;
        private System.Windows.Forms.Label lbl_IndrNos;
        private System.Windows.Forms.Label TotalCapacityLabel;
        private System.Windows.Forms.Label HeatingCapacityLabel;
        private System.Windows.Forms.Label lbl_OutTmp_C;
        private System.Windows.Forms.Label lbl_OutTmp_H;
        private System.Windows.Forms.Label lbl_InTmp_C;
        private System.Windows.Forms.Label lbl_InTmp_H;
        private System.Windows.Forms.Label lbl_pLength;
        private System.Windows.Forms.Label lbl_pHeight;
        private System.Windows.Forms.Label lbl_IndrName;
        private System.Windows.Forms.Label lbl_IndrComment;
        private System.Windows.Forms.Label lbl_IndrType;
        private System.Windows.Forms.Label lbl_IndrModel;
        private System.Windows.Forms.Label lbl_ReqTC;
        private System.Windows.Forms.Label lbl_ActTC;
        private System.Windows.Forms.Label lbl_ReqSC;
        private System.Windows.Forms.Label lbl_ReqHC;
        private System.Windows.Forms.PictureBox pcbx_Unit;
        private System.Windows.Forms.PictureBox pcbx_Indoor;

        // Place of the next control made by InitializeComponent
        private int gi_dsgnPos;

        private void dsgn_AddControl(System.Windows.Forms.Control pc_Ctrl, string ps_Name)
        {
            pc_Ctrl.Name = ps_Name;
            if (pc_Ctrl is System.Windows.Forms.Label || pc_Ctrl is System.Windows.Forms.ButtonBase)
            {
                pc_Ctrl.Text = ps_Name;
            }
            pc_Ctrl.Location = new System.Drawing.Point(330 + (gi_dsgnPos % 5) * 132, 8 + (gi_dsgnPos / 5) * 26);
            pc_Ctrl.Size = new System.Drawing.Size(128, 22);
            this.panel2.Controls.Add(pc_Ctrl);
            gi_dsgnPos++;
        }

        private void InitializeComponent()
        {
            this.button1 = new System.Windows.Forms.Button();
            this.lbl_Name = new System.Windows.Forms.Label();
            this.lbl_Comment = new System.Windows.Forms.Label();
            this.lbl_Refrigerant = new System.Windows.Forms.Label();
            this.lbl_Type = new System.Windows.Forms.Label();
            this.lbl_Model = new System.Windows.Forms.Label();
            this.SpecLabel = new System.Windows.Forms.Label();
            this.lbl_outrName_model = new System.Windows.Forms.Label();
            this.lbl_Comb_act = new System.Windows.Forms.Label();
            this.lbl_Comb_Max = new System.Windows.Forms.Label();
            this.lbl_Capa_C = new System.Windows.Forms.Label();
            this.lbl_Capa_H = new System.Windows.Forms.Label();
            this.lbl_ActCapa_C = new System.Windows.Forms.Label();
            this.lbl_ActCapa_H = new System.Windows.Forms.Label();
            this.lbl_IndrNos = new System.Windows.Forms.Label();
            this.TotalCapacityLabel = new System.Windows.Forms.Label();
            this.HeatingCapacityLabel = new System.Windows.Forms.Label();
            this.lbl_OutTmp_C = new System.Windows.Forms.Label();
            this.lbl_OutTmp_H = new System.Windows.Forms.Label();
            this.lbl_InTmp_C = new System.Windows.Forms.Label();
            this.lbl_InTmp_H = new System.Windows.Forms.Label();
            this.lbl_pLength = new System.Windows.Forms.Label();
            this.lbl_pHeight = new System.Windows.Forms.Label();
            this.lbl_IndrName = new System.Windows.Forms.Label();
            this.lbl_IndrComment = new System.Windows.Forms.Label();
            this.lbl_IndrType = new System.Windows.Forms.Label();
            this.lbl_IndrModel = new System.Windows.Forms.Label();
            this.lbl_ReqTC = new System.Windows.Forms.Label();
            this.lbl_ActTC = new System.Windows.Forms.Label();
            this.lbl_ReqSC = new System.Windows.Forms.Label();
            this.lbl_ReqHC = new System.Windows.Forms.Label();
            this.pcbx_Unit = new System.Windows.Forms.PictureBox();
            this.pcbx_Indoor = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            dsgn_AddControl(this.button1, "button1");
            dsgn_AddControl(this.lbl_Name, "lbl_Name");
            dsgn_AddControl(this.lbl_Comment, "lbl_Comment");
            dsgn_AddControl(this.lbl_Refrigerant, "lbl_Refrigerant");
            dsgn_AddControl(this.lbl_Type, "lbl_Type");
            dsgn_AddControl(this.lbl_Model, "lbl_Model");
            dsgn_AddControl(this.SpecLabel, "SpecLabel");
            dsgn_AddControl(this.lbl_outrName_model, "lbl_outrName_model");
            dsgn_AddControl(this.lbl_Comb_act, "lbl_Comb_act");
            dsgn_AddControl(this.lbl_Comb_Max, "lbl_Comb_Max");
            dsgn_AddControl(this.lbl_Capa_C, "lbl_Capa_C");
            dsgn_AddControl(this.lbl_Capa_H, "lbl_Capa_H");
            dsgn_AddControl(this.lbl_ActCapa_C, "lbl_ActCapa_C");
            dsgn_AddControl(this.lbl_ActCapa_H, "lbl_ActCapa_H");
            dsgn_AddControl(this.lbl_IndrNos, "lbl_IndrNos");
            dsgn_AddControl(this.TotalCapacityLabel, "TotalCapacityLabel");
            dsgn_AddControl(this.HeatingCapacityLabel, "HeatingCapacityLabel");
            dsgn_AddControl(this.lbl_OutTmp_C, "lbl_OutTmp_C");
            dsgn_AddControl(this.lbl_OutTmp_H, "lbl_OutTmp_H");
            dsgn_AddControl(this.lbl_InTmp_C, "lbl_InTmp_C");
            dsgn_AddControl(this.lbl_InTmp_H, "lbl_InTmp_H");
            dsgn_AddControl(this.lbl_pLength, "lbl_pLength");
            dsgn_AddControl(this.lbl_pHeight, "lbl_pHeight");
            dsgn_AddControl(this.lbl_IndrName, "lbl_IndrName");
            dsgn_AddControl(this.lbl_IndrComment, "lbl_IndrComment");
            dsgn_AddControl(this.lbl_IndrType, "lbl_IndrType");
            dsgn_AddControl(this.lbl_IndrModel, "lbl_IndrModel");
            dsgn_AddControl(this.lbl_ReqTC, "lbl_ReqTC");
            dsgn_AddControl(this.lbl_ActTC, "lbl_ActTC");
            dsgn_AddControl(this.lbl_ReqSC, "lbl_ReqSC");
            dsgn_AddControl(this.lbl_ReqHC, "lbl_ReqHC");
            dsgn_AddControl(this.pcbx_Unit, "pcbx_Unit");
            dsgn_AddControl(this.pcbx_Indoor, "pcbx_Indoor");
            for (int i = 27; i <= 54; i++)
            {
                if (this.Controls.Find("label" + i.ToString(), true).Length == 0)
                {
                    dsgn_AddControl(new System.Windows.Forms.Label(), "label" + i.ToString());
                }
            }
            this.evviren_TreeView1 = new NewVRF.CustomTool.Evviren_TreeView();
            this.evviren_TreeView1.Name = "evviren_TreeView1";
            this.evviren_TreeView1.Location = new System.Drawing.Point(8, 8);
            this.evviren_TreeView1.Size = new System.Drawing.Size(310, 570);
            this.panel2.Controls.Add(this.evviren_TreeView1);
            this.panel2.AutoScroll = true;
            this.Name = "ML_Outdoor_Form";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
