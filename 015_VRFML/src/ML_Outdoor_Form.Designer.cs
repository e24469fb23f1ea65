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
    // The outdoor screen's constructor, start-up, tree and controls.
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
            // The menu's Preferences: the units shown again in the new units.
            Prefarence_Changed += delegate { setOutdoor2Treeview(); };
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
            // The selected outdoor unit is selected again after the rebuild, which shows it (as
            // NewVRF's outdoor screen does with g_selectedNodeIndex).
            TreeNodeEx selectedOutdoor = evviren_TreeView1.selectedNodeParent;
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
            new CF_Outdoor() { macstreeview = evviren_TreeView1 }.notSelectedNode(selectedOutdoor == null ? 0 : selectedOutdoor.Index);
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
            else
            {
                foreach (Label lbl in new Label[] { lbl_IndrName, lbl_IndrComment, lbl_IndrType, lbl_IndrModel, lbl_ReqTC, lbl_ActTC, lbl_ReqSC, lbl_ReqHC })
                {
                    lbl.Text = "";
                }
                pcbx_Indoor.Image = null;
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

        /// <summary>
        /// A caption label "label{no}" (its text comes from the language rows, display 2, in
        /// disp_Controls_Caption and disp_special_Label); a header is bold.
        /// </summary>
        private System.Windows.Forms.Label dsgn_Caption(int pi_No, int x, int y, int w, bool pb_Header)
        {
            System.Windows.Forms.Label lbl = new System.Windows.Forms.Label();
            lbl.Name = "label" + pi_No.ToString();
            lbl.Location = new System.Drawing.Point(x, y);
            lbl.Size = new System.Drawing.Size(w, 17);
            lbl.Font = new System.Drawing.Font("Arial", pb_Header ? 9.75F : 8.25F, System.Drawing.FontStyle.Bold);
            this.panel2.Controls.Add(lbl);
            return lbl;
        }

        /// <summary>A value label: blue text beside its caption.</summary>
        private void dsgn_Value(System.Windows.Forms.Label pc_Lbl, string ps_Name, int x, int y, int w)
        {
            pc_Lbl.Name = ps_Name;
            pc_Lbl.Location = new System.Drawing.Point(x, y);
            pc_Lbl.Size = new System.Drawing.Size(w, 17);
            pc_Lbl.ForeColor = System.Drawing.Color.Blue;
            this.panel2.Controls.Add(pc_Lbl);
        }

        /// <summary>A row of a cooling and a heating value under one caption (a value has room for "16.5 kBTU/h").</summary>
        private void dsgn_Pair(int pi_No, int pi_CoolNo, System.Windows.Forms.Label pc_Cool, string ps_Cool, System.Windows.Forms.Label pc_Heat, string ps_Heat, int y)
        {
            dsgn_Caption(pi_No, 330, y, 130, false);
            dsgn_Caption(pi_CoolNo, 462, y, 56, false).Font = new System.Drawing.Font("Arial", 8.25F);
            dsgn_Value(pc_Cool, ps_Cool, 518, y, 70);
            dsgn_Caption(pi_CoolNo + 1, 588, y, 54, false).Font = new System.Drawing.Font("Arial", 8.25F);
            dsgn_Value(pc_Heat, ps_Heat, 642, y, 76);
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
            this.evviren_TreeView1 = new NewVRF.CustomTool.Evviren_TreeView();
            this.SuspendLayout();

            // The tree of outdoor units and their indoor units, and the button that opens the
            // selected (or a new) outdoor unit's simulation.
            this.evviren_TreeView1.Name = "evviren_TreeView1";
            this.evviren_TreeView1.Location = new System.Drawing.Point(8, 8);
            this.evviren_TreeView1.Size = new System.Drawing.Size(310, 620);
            this.panel2.Controls.Add(this.evviren_TreeView1);
            this.button1.Name = "button1";
            this.button1.Location = new System.Drawing.Point(330, 8);
            this.button1.Size = new System.Drawing.Size(150, 26);
            this.panel2.Controls.Add(this.button1);

            // The outdoor unit (header 30 with its name and model) and its values.
            dsgn_Caption(30, 330, 44, 120, true);
            dsgn_Value(this.lbl_outrName_model, "lbl_outrName_model", 462, 45, 236);
            dsgn_Caption(2, 330, 66, 130, false);
            dsgn_Value(this.lbl_Name, "lbl_Name", 462, 66, 236);
            dsgn_Caption(3, 330, 86, 130, false);
            dsgn_Value(this.lbl_Comment, "lbl_Comment", 462, 86, 236);
            dsgn_Caption(4, 330, 106, 130, false);
            dsgn_Value(this.lbl_Refrigerant, "lbl_Refrigerant", 462, 106, 236);
            dsgn_Caption(5, 330, 126, 130, false);
            dsgn_Value(this.lbl_Type, "lbl_Type", 462, 126, 236);
            dsgn_Caption(6, 330, 146, 130, false);
            dsgn_Value(this.lbl_Model, "lbl_Model", 462, 146, 236);
            dsgn_Caption(7, 330, 166, 130, false);
            dsgn_Value(this.SpecLabel, "SpecLabel", 462, 166, 236);
            // Connection ratio (33) actual (9) and maximum (10).
            dsgn_Caption(33, 330, 186, 130, false);
            dsgn_Caption(9, 462, 186, 56, false).Font = new System.Drawing.Font("Arial", 8.25F);
            dsgn_Value(this.lbl_Comb_act, "lbl_Comb_act", 518, 186, 66);
            dsgn_Caption(10, 586, 186, 56, false).Font = new System.Drawing.Font("Arial", 8.25F);
            dsgn_Value(this.lbl_Comb_Max, "lbl_Comb_Max", 642, 186, 56);
            dsgn_Pair(11, 12, this.lbl_Capa_C, "lbl_Capa_C", this.lbl_Capa_H, "lbl_Capa_H", 206);
            dsgn_Pair(14, 15, this.lbl_ActCapa_C, "lbl_ActCapa_C", this.lbl_ActCapa_H, "lbl_ActCapa_H", 226);
            dsgn_Caption(50, 330, 246, 130, false);
            dsgn_Value(this.lbl_IndrNos, "lbl_IndrNos", 462, 246, 66);
            dsgn_Pair(51, 19, this.TotalCapacityLabel, "TotalCapacityLabel", this.HeatingCapacityLabel, "HeatingCapacityLabel", 266);
            dsgn_Pair(21, 22, this.lbl_OutTmp_C, "lbl_OutTmp_C", this.lbl_OutTmp_H, "lbl_OutTmp_H", 286);
            dsgn_Pair(24, 25, this.lbl_InTmp_C, "lbl_InTmp_C", this.lbl_InTmp_H, "lbl_InTmp_H", 306);
            // Piping (header 32): actual pipe length (27) and height difference (28).
            dsgn_Caption(32, 330, 336, 120, true);
            dsgn_Caption(27, 330, 358, 290, false);
            dsgn_Value(this.lbl_pLength, "lbl_pLength", 622, 358, 76);
            dsgn_Caption(28, 330, 378, 290, false);
            dsgn_Value(this.lbl_pHeight, "lbl_pHeight", 622, 378, 76);

            // The picture of the unit selected, and the indoor unit (header 31) when an indoor
            // unit is selected.
            this.pcbx_Unit.Name = "pcbx_Unit";
            this.pcbx_Unit.Location = new System.Drawing.Point(720, 44);
            this.pcbx_Unit.Size = new System.Drawing.Size(160, 110);
            this.panel2.Controls.Add(this.pcbx_Unit);
            dsgn_Caption(31, 720, 170, 120, true);
            this.pcbx_Indoor.Name = "pcbx_Indoor";
            this.pcbx_Indoor.Location = new System.Drawing.Point(846, 168);
            this.pcbx_Indoor.Size = new System.Drawing.Size(20, 20);
            this.panel2.Controls.Add(this.pcbx_Indoor);
            System.Windows.Forms.Label[] indoor = { this.lbl_IndrName, this.lbl_IndrComment, this.lbl_IndrType, this.lbl_IndrModel, this.lbl_ReqTC, this.lbl_ActTC, this.lbl_ReqSC, this.lbl_ReqHC };
            string[] indoorNames = { "lbl_IndrName", "lbl_IndrComment", "lbl_IndrType", "lbl_IndrModel", "lbl_ReqTC", "lbl_ActTC", "lbl_ReqSC", "lbl_ReqHC" };
            for (int i = 0; i < indoor.Length; i++)
            {
                dsgn_Caption(56 + i, 720, 194 + i * 20, 100, false);
                dsgn_Value(indoor[i], indoorNames[i], 822, 194 + i * 20, 176);
            }

            // The captions of each port's cooling, sensible and heating (35..49, 52..54) that
            // disp_special_Label writes; this screen shows no port values, so they are not shown.
            for (int i = 35; i <= 54; i++)
            {
                if (i != 50 && i != 51)
                {
                    dsgn_Caption(i, 0, 0, 0, false).Visible = false;
                }
            }
            this.panel2.AutoScroll = true;
            this.Name = "ML_Outdoor_Form";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
