/*
 * Shows outdoor-unit systems as a tree of outdoor parent nodes, each with its connected indoor
 * child nodes, built from the shared Utils._dstOutdoor and Utils._dstIndoor tables, and fills the
 * left panel with the selected unit's specs. Selecting a node copies the matching outdoor row into
 * the shared Utils._dtRowOutdoor, and every display method reads from that row, so
 * set_dtRowOutdoorInfo must run before disp_OutdoorInfo. Toolbar buttons and the Delete key add,
 * modify, copy or delete a system through dialogs and table edits. Dragging an indoor node to
 * another outdoor node reassigns it, and reordering under one parent renumbers it. Every change
 * path saves NodeExpndStatus, rebuilds the tree with setOutdoor2Treeview, then restores expansion
 * with OutdoorReExpand.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NewVRF.Modure;

namespace NewVRF.Forms;

/// <summary>
/// Members such as _ModifyFlg, DisplayNo, Prefarence_Changed, ChangeMenuBtnBackColor, stsStrip,
/// panel2, disp_Controls_Caption and Forced_Show_PipingScreen are not declared here and are used as
/// inherited from Base_Form.
/// </summary>
public class Outdoor_Form : Base_Form
{
    private CommonModule CM = new CommonModule();

    private DataAccess_Class DA = new DataAccess_Class();

    /// <summary>
    /// Cleared in the constructor and again before each Modify click; when true, ModifyButton
    /// refreshes the display even if the edit dialog does not return OK.
    /// </summary>
    private bool gb_DropModifyFlg;

    /// <summary>
    /// Position of the outdoor node last selected: the node's own index for an outdoor node, or its
    /// parent's index for an indoor node. It starts at 0 and is handed to
    /// CF_Outdoor.notSelectedNode after every tree rebuild.
    /// </summary>
    private int g_selectedNodeIndex;

    /// <summary>
    /// Disposed in Dispose(bool) only when it is not null.
    /// </summary>
    private IContainer components;

    /// <summary>
    /// Holds the add, modify, copy and delete buttons; all four Click events go to tsBtn_Click,
    /// which tells them apart by Name.
    /// </summary>
    private ToolStrip tsBtn;

    private ToolStripButton tsBtn_Add;

    private ToolStripSeparator toolStripSeparator1;

    private ToolStripButton tsBtn_Mod;

    private ToolStripSeparator toolStripSeparator2;

    private ToolStripButton tsBtn_Copy;

    private ToolStripSeparator toolStripSeparator3;

    private ToolStripButton tsBtn_Del;

    private Panel panel3;

    private GroupBox groupBox1;

    private Label lbl_Comb_Max;

    private Label lbl_Comb_act;

    private Label lbl_PS;

    private Label lbl_Model;

    private Label lbl_Type;

    private Label label9;

    private Label label8;

    private Label label7;

    private Label label6;

    private Label label3;

    private Label label2;

    private Label label1;

    /// <summary>
    /// Bound to the indoor table after load and after each refresh; init_Control makes it
    /// single-select with drops and item events turned off.
    /// </summary>
    private CustomTool.Evviren_ListView evviren_ListView1;

    /// <summary>
    /// Outdoor systems are the root nodes and indoor units are their children; node Tag strings
    /// pick the icon and NodeKey holds the row index used with Rows.Find.
    /// </summary>
    private CustomTool.Evviren_TreeView evviren_TreeView1;

    private Label label4;

    /// <summary>
    /// Shared by both views: disp_OutdoorInfo puts the outdoor picture here and disp_IndoorInfo
    /// replaces it with the indoor picture.
    /// </summary>
    private PictureBox pcbx_Unit;

    private Label label5;

    private Label lbl_Refrigerant;

    private Label lbl_Comment;

    private Label lbl_Name;

    private Label label10;

    private Label label16;

    private Label lbl_ActCapa_H;

    private Label lbl_ActCapa_C;

    private Label label15;

    private Label label14;

    private Label label13;

    private Label lbl_Capa_H;

    private Label lbl_Capa_C;

    private Label label12;

    private Label label11;

    private Label label20;

    private Label lbl_HC;

    private Label lbl_TC;

    private Label label19;

    private Label label18;

    private Label lbl_IndrNos;

    private Label label17;

    private Label label26;

    private Label lbl_InTmp_H;

    private Label lbl_InTmp_C;

    private Label label25;

    private Label label24;

    private Label label23;

    private Label lbl_OutTmp_H;

    private Label lbl_OutTmp_C;

    private Label label22;

    private Label label21;

    private GroupBox groupBox2;

    private Label lbl_Position;

    private Label lbl_pHeight;

    private Label lbl_pLength;

    private Label label29;

    private Label label28;

    private Label label27;

    /// <summary>
    /// Indoor details group; hidden at start and shown only by disp_OutdoorSpec when an indoor node
    /// is selected.
    /// </summary>
    private GroupBox groupBox4;

    private Label lbl_IndrModel;

    private PictureBox pcbx_Indoor;

    private Label lbl_IndrType;

    private Label lbl_IndrComment;

    private Label lbl_IndrName;

    private GroupBox groupBox3;

    private Label label32;

    private Label label31;

    private Label label30;

    private Label lbl_ActHC;

    private Label lbl_ActSC;

    private Label lbl_ActTC;

    private Label lbl_ReqHC;

    private Label lbl_ReqSC;

    private Label lbl_ReqTC;

    private Label label34;

    private Label label33;

    private Label label35;

    private PictureBox pcbx_ArrwRight;

    private PictureBox pcbx_ArrwLeft;

    private Label lbl_Slim;

    private Label label36;

    private Label lbl_permission;

    /// <summary>
    /// Holds the partial-load row; disp_OutdoorInfo shows it only when PercialFlg is above 0.
    /// </summary>
    private Panel panel4;

    private Label lbl_Partial_H;

    private Label label40;

    private Label lbl_Partial_C;

    private Label label39;

    private Label label38;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public Outdoor_Form()
    {
        // Both modify flags are reset before the controls are built, so the form starts with no
        // pending change.
        _ModifyFlg = false;
        gb_DropModifyFlg = false;
        InitializeComponent();
        // The renderer can only be set once InitializeComponent has created tsBtn.
        tsBtn.Renderer = new CustomRenderer();
        // DisplayNo is later passed to Information_Form to identify this screen.
        DisplayNo = 2;
        // init_Control sets properties on designer controls and wires their events, so it must
        // come after InitializeComponent.
        init_Control();
    }

    /// <summary>
    /// 画面制御の初期化
    /// </summary>
    private void init_Control()
    {
        // Loads toolbar images and tooltips first, then applies behaviour flags that override some
        // designer values, for example NodeSelectEvent, which the designer sets false.
        MenuStrip_Image();
        evviren_ListView1.DropAvailable = false;
        evviren_ListView1.MultiSelect = false;
        evviren_ListView1.ItemSelectEvent = false;
        // The tree accepts drag and drop but not node removal, and moves from outside the tree are
        // turned off.
        evviren_TreeView1.NodeSelectEvent = true;
        evviren_TreeView1.NodeRemoveEvent = false;
        evviren_TreeView1.NodeDragDropEvent = true;
        evviren_TreeView1.ParentNodeMove = true;
        evviren_TreeView1.ChildNodeMove = false;
        evviren_TreeView1.FromOutsideMove = false;
        // AfterNodeSelect drives the spec panel, AfterMove handles indoor drags, and
        // Prefarence_Changed redraws everything after a settings change.
        evviren_TreeView1.AfterNodeSelect += evviren_TreeView1_AfterNodeSelect;
        evviren_TreeView1.AfterDrop += evviren_TreeView1_AfterDrop;
        evviren_TreeView1.AfterMove += evviren_TreeView1_AfterMove;
        Prefarence_Changed += Outdoor_Form_Prefarence_Changed;
    }

    /// <summary>
    /// ツールバーにイメージを展開する。
    /// </summary>
    private void MenuStrip_Image()
    {
            //Logo表示
            tsBtn.BackgroundImage = (Image)Resources.ResourceGif.base_toolbar;
            // Tiling repeats the background image across the whole strip width.
            tsBtn.BackgroundImageLayout = ImageLayout.Tile;

            //画面ツールバー
        this.tsBtn_Add.Image = (Image)Resources.ResourceGif.outdoor_add;
            this.tsBtn_Add.ImageScaling = ToolStripItemImageScaling.None;
            // Tooltip texts come from the language table by ID and replace the English texts set
            // in InitializeComponent.
            this.tsBtn_Add.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(150);
            this.tsBtn_Mod.Image = (Image)Resources.ResourceGif.outdoor_update;
            this.tsBtn_Mod.ImageScaling = ToolStripItemImageScaling.None;
            this.tsBtn_Mod.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(152);
            this.tsBtn_Copy.Image = (Image)Resources.ResourceGif.outdoor_copy;
            this.tsBtn_Copy.ImageScaling = ToolStripItemImageScaling.None;
            this.tsBtn_Copy.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(153);
            this.tsBtn_Del.Image = (Image)Resources.ResourceGif.trash;
            this.tsBtn_Del.ImageScaling = ToolStripItemImageScaling.None;
            this.tsBtn_Del.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(154);


            //label image
            label1.Image = (Image)Resources.ResourceGif.label_Outdr;

            //Indoor infoはvisible falseで
            groupBox4.Visible = false;
            // The indoor group and both arrow pictures start hidden; disp_OutdoorSpec shows
            // groupBox4 when an indoor node is chosen.
            pcbx_ArrwLeft.Visible = false;
            pcbx_ArrwRight.Visible = false;
    }

    /// <summary>
    /// Outdoor_Form_Load
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Outdoor_Form_Load(object sender, EventArgs e)
    {
        // initOutdoorData must run before setOutdoor2Treeview, because the tree build ends by
        // writing lbl_IndrNos, which the blanking would otherwise erase.
        disp_Controls_Caption();
        OutDoorSpecialLabel();
        ChangeMenuBtnBackColor(2);
        initOutdoorData();
        setOutdoor2Treeview();
        // ExceptIndoor is set before DataSourse, the same order used at every refresh in this
        // form.
        evviren_ListView1.ExceptIndoor = 0;
        evviren_ListView1.DataSourse = Utils._dstIndoor.Tables[0];
    }

    /// <summary>外機特殊ラベル制御</summary>
    public void OutDoorSpecialLabel()
    {
        // Header text comes from the language table.
        string chngDisp3 = ClsSTC_GLB
            .STC_GLB.mgo_Dba.Get_Language(2, 1, 1, 1);
        // label1 draws its image at the middle left and its text is also left-aligned, so the
        // leading spaces push the text to the right of the image.
        label1.Text = "          " + chngDisp3;
    }

    /// <summary>
    /// OutdoorsetOutdoor
    /// </summary>
    private void setOutdoor2Treeview()
    {
        // Rebuilds the whole tree from the tables, starting with NodeClear, so callers must save
        // expansion state first and restore it after.
        evviren_TreeView1.NodeClear = true;

        // Counts outdoor nodes added so far. AddIndoor uses it as the parent position, which works
        // because each outdoor node is added just before its own children.
        int Ctr = 0;

        DataView dv = new DataView(Utils._dstOutdoor.Tables[0]);
        // Tree order follows the DispOrder column, not the physical row order.
        dv.Sort = "DispOrder";

        //子機から追加
        foreach (DataRowView drv in dv)
        {
            DataRow dtRow = drv.Row;

            CustomTool.TreeNodeEx tnNode1 = new CustomTool.TreeNodeEx();
            // Caption suffix: ActConnect 95 gives "95%"; with OAU_CntPct 20 it becomes "95%
            // (<label>:20%)", where the label comes from the language table.
            var tempstr = dtRow["ActConnect"] + "%";

            //OAU表記対応
            if (dtRow["OAU_CntPct"].ToString() != "")
            {
                var name_OAU = "OAU:";
                name_OAU = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(462) + ":";
                tempstr = dtRow["ActConnect"] + "% (" + name_OAU + dtRow["OAU_CntPct"] + "%)";
            }

            var lbl_RootName = dtRow["Outdr_UName"].ToString();
            lbl_RootName += "  " + dtRow["xModelName"];
            // The name and model are padded to 30 characters so the percentages line up. For
            // example, "U1  M100" (8 characters) gets 22 spaces, while a text longer than 30 is
            // left as it is.
            tnNode1.Text = lbl_RootName.PadRight(30, ' ') + tempstr;

            ////プロテクトフラグブランクなら==>(0)設定
            if (dtRow["PrtectFlag"].ToString() == "")
                dtRow["PrtectFlag"] = 0;

            ////PrtectFlagあり && Outdoor生産終了==>(+4)設定
            tnNode1.Tag = dtRow["PrtectFlag"] + dtRow["Outdr_Status"].ToString();
            // The Tag is PrtectFlag followed by one status digit; for example, flag 1 with status
            // 2 gives "12". A blank PrtectFlag has just been written back into the shared row as
            // 0. When the status is "0", the digit becomes 4 for a discontinued unit, or MA_Flag
            // otherwise.
            if (dtRow["Outdr_Status"].ToString() == "0")
            {
                // A return of -1 from Is_Outdoor_Sales_discontinuance marks the unit as
                // discontinued.
                if (CM.Is_Outdoor_Sales_discontinuance(Utils._Series, dtRow["Outdr_Index"].ToString()) == -1) {
                    tnNode1.Tag = dtRow["PrtectFlag"] + (4).ToString();
                }
                else
                {
                    tnNode1.Tag = dtRow["PrtectFlag"] + dtRow["MA_Flag"].ToString();
                    
                }
            }
            //PrtectFlagあり && Outdoor特別商談==>(+5)設定 || PermissionRate>0==>(+5)設定
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtRow["PercialFlg"].ToString()) != 0 || ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtRow["PermissionRate"].ToString()) > 0)
            {
                // This check runs after the one above, so for status "0" a nonzero PercialFlg or a
                // positive PermissionRate replaces the 4 or MA_Flag digit with 5.
                if (dtRow["Outdr_Status"].ToString() == "0")
                {
                    tnNode1.Tag = dtRow["PrtectFlag"] + (5).ToString();
                }
            }
            // The key is Outdr_Index; later lookups pair it with Utils._Series, because the
            // outdoor table is found by that two-part key.
            tnNode1.NodeKey = dtRow["Outdr_Index"].ToString();
            evviren_TreeView1.AddOutdoor(tnNode1);

            //接続している子機の台数分ループ
            DataView indrDV = CM.MakeDtView_Indoor(dtRow["Outdr_Index"].ToString());
            // Each indoor row connected to this outdoor index becomes a child node of the outdoor
            // node just added.
            for (var j = 0; j < indrDV.Count; ++j) {
                CustomTool.TreeNodeEx childNode = new CustomTool.TreeNodeEx();
                childNode.Text = indrDV[j]["INDR_UName"] + "  " + indrDV[j]["xModel"];
                ClsSTC_GLB.STC_GLB.Cnvrt_int(0, indrDV[j]["CnectOrder"].ToString());
                // The icon starts from Indr_Status. A status of 0 is replaced by 4 for a
                // discontinued model, or by MA_Flag otherwise, the same scheme the outdoor node
                // uses.
                int iconIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, indrDV[j]["Indr_Status"].ToString());
                if (iconIdx == 0) {
                    if (CM.Is_Sales_discontinuance(Utils._Series, indrDV[j]["INDR_Type"].ToString(), indrDV[j]["INDR_Model"].ToString()) == -1) {
                        iconIdx = 4;
                    }
                    else
                    {
                        iconIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, indrDV[j]["MA_Flag"].ToString());
                    }
                }
                // Indoor tags are "0" plus an offset icon number. FutureFlag 1 is checked first
                // and wins; otherwise certain INDR_Type codes add fixed offsets. For example, with
                // _IndrImgStrtIdx 10, iconIdx 2 and type 30001, the tag is "0" + 32, which is
                // "032".
                childNode.Tag = "0" + (iconIdx + Utils._IndrImgStrtIdx);
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, indrDV[j]["FutureFlag"].ToString()) == 1)
                    childNode.Tag = "0" + (iconIdx + Utils._IndrImgStrtIdx + 40);
                else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, indrDV[j]["INDR_Type"].ToString()) == 30000)
                    childNode.Tag = "0" + (iconIdx + Utils._IndrImgStrtIdx + 10);
                else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, indrDV[j]["INDR_Type"].ToString()) == 30001)
                    childNode.Tag = "0" + (iconIdx + Utils._IndrImgStrtIdx + 20);
                else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, indrDV[j]["INDR_Type"].ToString()) == 30002)
                    childNode.Tag = "0" + (iconIdx + Utils._IndrImgStrtIdx + 30);
                else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, indrDV[j]["INDR_Type"].ToString()) == 30005)
                    childNode.Tag = "0" + (iconIdx + Utils._IndrImgStrtIdx + 10);

                childNode.NodeKey = indrDV[j]["INDR_Index"].ToString();
                // The child is attached to the Ctr-th outdoor node, which is the one added in this
                // same pass.
                evviren_TreeView1.AddIndoor(Ctr, childNode);
            }
            Ctr++;
        }
        // After the rebuild, the remembered outdoor index is passed to CF_Outdoor.notSelectedNode
        // together with this tree.
        CF_Outdoor cf = new CF_Outdoor(){macstreeview = evviren_TreeView1};
        cf.notSelectedNode(g_selectedNodeIndex);
        // The indoor count label is refreshed from the tree's current selection after every
        // rebuild.
        lbl_IndrNos.Text = evviren_TreeView1.selectedChildNos.ToString();
    }

    /// <summary>
    /// 室外機・室内機情報表示の初期化
    /// </summary>
    private void initOutdoorData()
    {
        // Blanks every spec label. It is used at load, and by disp_OutdoorInfo when the shared row
        // has no Outdr_Index.
        lbl_Name.Text = "";
        lbl_Comment.Text = "";
        lbl_Refrigerant.Text = "";
        lbl_Type.Text = "";
        lbl_Model.Text = "";
        lbl_PS.Text = "";
        lbl_Comb_act.Text = "";
        lbl_Comb_Max.Text = "";
        lbl_Capa_C.Text = "";
        lbl_Capa_H.Text = "";
        lbl_ActCapa_C.Text = "";
        lbl_ActCapa_H.Text = "";
        lbl_IndrNos.Text = "";
        lbl_TC.Text = "";
        lbl_HC.Text = "";
        lbl_OutTmp_C.Text = "";
        lbl_OutTmp_H.Text = "";
        lbl_InTmp_C.Text = "";
        lbl_InTmp_H.Text = "";
        lbl_pLength.Text = "";
        lbl_pHeight.Text = "";
        lbl_Position.Text = "";
        lbl_IndrName.Text = "";
        lbl_IndrComment.Text = "";
        lbl_IndrType.Text = "";
        lbl_IndrModel.Text = "";
        lbl_ReqTC.Text = "";
        lbl_ReqSC.Text = "";
        lbl_ReqHC.Text = "";
        lbl_ActTC.Text = "";
        lbl_ActSC.Text = "";
        lbl_ActHC.Text = "";
        lbl_Slim.Text = "";
        lbl_Partial_C.Text = "";
        lbl_Partial_H.Text = "";
    }

    /// <summary>
    /// ツールバーの各ボタンをクリックした時の処理です。①追加②変更③削除④コピー
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void tsBtn_Click(object sender, EventArgs e)
    {
        // Expansion is saved before anything changes. FormClosingProsess also runs before every
        // button action, including Copy and Delete.
        List<bool> ExpandStatus = evviren_TreeView1.NodeExpndStatus();

        FormClosingProsess();

        // Buttons are told apart by control Name, so renaming a button in the designer would break
        // this dispatch.
        ToolStripButton Tsb = (ToolStripButton)sender;

        if (Tsb.Name == "tsBtn_Add") {
            // Mode 0 with id 0 opens the dialog for a new system; ModifyButton opens the same form
            // with mode 1.
            Outdoor_New_Form fm_Outdoor_New = new Outdoor_New_Form(0, 0);
            fm_Outdoor_New.StartPosition = FormStartPosition.CenterParent;
            fm_Outdoor_New.Owner = this;

            DialogResult diarst = fm_Outdoor_New.ShowDialog(this);
            // Only OK triggers the refresh: shared row labels, tree rebuild, list rebind,
            // re-expansion, then the status flags. On cancel the screen is left as it was.
            if (diarst == DialogResult.OK) {
                disp_OutdoorInfo();
                setOutdoor2Treeview();
                evviren_ListView1.ExceptIndoor = 0;
                evviren_ListView1.DataSourse = Utils._dstIndoor.Tables[0];
                OutdoorReExpand(ExpandStatus);
                WatchDisplayStatus();
            }
            // The dialog is disposed whether or not it was confirmed.
            fm_Outdoor_New.Dispose();
        }
        else if (Tsb.Name == "tsBtn_Mod") {
            // Resets the flag so a value left from an earlier action cannot force ModifyButton to
            // refresh.
            gb_DropModifyFlg = false;
            ModifyButton();
        }
        else if (Tsb.Name == "tsBtn_Copy") {
            CopySelectedSystem();
        }
        else if (Tsb.Name == "tsBtn_Del") {
            // The Delete key in Outdoor_Form_KeyDown runs the same two steps, but without
            // FormClosingProsess first.
            deleteSelectedSystem();
            WatchDisplayStatus();
        }
        else if (Tsb.Name == "tsBtn_Qstn") {
            Information_Form frm_Information = new Information_Form(DisplayNo);
            frm_Information.Owner = this;
            frm_Information.ShowDialog(this);
            frm_Information.Dispose();
        }
    }


    /// <summary>
    /// 選択されたシステムを削除する
    /// </summary>
    private void deleteSelectedSystem()
    {
        // Position of the deleted outdoor node, used to drop its entry from the saved expansion
        // list; it stays 0 if nothing is deleted.
        int Index = 0;

        // Only an outdoor node can be deleted; indoor or empty selections return at once.
        if (evviren_TreeView1.SelectedNodeKind != "O") return;

        //#335 親機のアイコンが、退避状態ではないこと
        if (evviren_TreeView1.selectedNodeParent.Tag.ToString().Substring(0, 1) == "1")
        {
            // A parent tag beginning with "1" means PrtectFlag was 1 when the tree was built, so
            // protected systems are never deleted, copied or modified.
            return;
        }

        List<bool> ExpandStatus = evviren_TreeView1.NodeExpndStatus();

        // Element 0 of selectedNodes is the outdoor key and the remaining elements are its indoor
        // keys, the layout also assumed by ModifyButton and GetIndrNodeIndex.
        List<string> idxList = evviren_TreeView1.selectedNodes;
        if (idxList.Count > 0) {
            Index = evviren_TreeView1.selectedNode.Index;

            //室外データのDB削除&メモリ上削除
            DataRow outRow = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { idxList[0], Utils._Series });
            // The outdoor row is found by its two-part key (index, Series) and removed from memory
            // before its option rows are deleted.
            Utils._dstOutdoor.Tables[0].Rows.Remove(outRow);
            ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_D_OutdrOption(Utils._Series, idxList[0]);

            //連結子機のDB削除&メモリ上削除
            int idx = 0;
            // Element 0 is skipped because it is the outdoor key; each indoor row is passed to
            // Utils.releaseConnectIndoor instead of being deleted.
            foreach (var tmp in idxList) {
                if (idx != 0) {
                    DataRow indrRow = Utils._dstIndoor.Tables[0].Rows.Find(new object[] { tmp, Utils._Series });
                    Utils.releaseConnectIndoor(indrRow);
                }
                idx++;
            }

            //送風機コントロールボックス情報削除
            CM.Delete_HeatRecoveryInfo(idxList[0]);

            //配線情報削除
            DeleteWiringInfo(idxList[0]);

            //60db運転情報削除
            ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_D_UserOption(Utils._Series, idxList[0]);
        }
        // Dropping the deleted node's flag keeps the remaining flags aligned with the shifted
        // nodes. For example, flags [T,F,T] with node 1 deleted become [T,T] for the two nodes
        // left.
        ExpandStatus.RemoveAt(Index);
        setOutdoor2Treeview();
        evviren_ListView1.ExceptIndoor = 0;
        evviren_ListView1.DataSourse = Utils._dstIndoor.Tables[0];
        OutdoorReExpand(ExpandStatus);

        // Changes are accepted only after the tree and list have been rebuilt from the edited
        // tables.
        Utils.TableAcceptChanges();

        //室外機が無い場合は、表示を初期化
        if (evviren_TreeView1.Nodes_Count == 0) {
            // Setting Outdr_Index to DBNull makes disp_OutdoorInfo take its blanking path through
            // initOutdoorData.
            Utils._dtRowOutdoor["Outdr_Index"] = DBNull.Value;
            disp_OutdoorInfo();
        }
    }

    /// <summary>
    /// 選択されたシステムをコピーする
    /// </summary>
    private void CopySelectedSystem()
    {
        // One CF_Outdoor instance performs every per-copy step below.
        CF_Outdoor cf = new CF_Outdoor();
        if (evviren_TreeView1.SelectedNodeKind != "O") return;

        //#335 親機のアイコンが、退避状態ではないこと
        if (evviren_TreeView1.selectedNodeParent.Tag.ToString().Substring(0, 1) == "1")
        {
            return;
        }

        List<bool> ExpandStatus = evviren_TreeView1.NodeExpndStatus();

        List<string> idxList = evviren_TreeView1.selectedNodes;
        
        if (idxList.Count > 0)
        {
            // Copying is refused if any unit in the selected system is discontinued; this overload
            // checks the whole key list.
            if (CM.Is_Outdoor_Sales_discontinuance(Utils._Series, idxList) == -1) {
                Utils.ShowErrorMessage(ErrorMessageType.NoCopyIncDiscon);
                    return;
            }

            int Cnt = 0;
            // The copy count is read from CopyTimes only when the dialog returns OK; otherwise Cnt
            // stays 0 and no copy is made.
            Input_Numeric_Form _form = new Input_Numeric_Form { StartPosition = FormStartPosition.CenterParent };
            _form.ShowDialog();
            if (_form.DialogResult == DialogResult.OK) {
                Cnt = _form.CopyTimes;
                // Each pass reads the current maximum outdoor index again and adds 1, rather than
                // counting locally; if get_MaxOutdrIndex returns 7, this copy is given 8.
                for (int ctr = 0; ctr < Cnt; ctr++) {
                    //室外データをコピー
                    int maxOutdrIdx = Utils.get_MaxOutdrIndex() + 1;
                    // The string returned for the new outdoor copy is passed on to
                    // Copy_IndoorInfo, together with the current maximum indoor index and the full
                    // source key list.
                    string maxOutHpLth = cf.Copy_OutdoorInfo(maxOutdrIdx, idxList[0]);
                    //室内データをコピー
                    int maxIndrIdx = Utils.get_MaxIndrIndex();
                    cf.Copy_IndoorInfo(maxOutdrIdx, maxOutHpLth, maxIndrIdx, idxList);
                    //DANコード情報をコピー
                    cf.Copy_DanInfo(idxList[0], maxOutdrIdx);
                    //室外冷媒長をコピー
                    cf.Copy_OutdoorPipeLength(idxList[0], maxOutdrIdx);
                    // Every following Copy_ call takes the source index idxList[0] and the same
                    // new index, so all copied details belong to the new system made in this pass.
                    cf.Copy_IndoorPipeLength(idxList[0], maxOutdrIdx);

                    //配線情報をコピー
                    cf.Copy_WiringInfo(idxList[0], maxOutdrIdx);
                    cf.Copy_DXPipeLength(idxList[0], maxOutdrIdx);
                    cf.Copy_RbInfo(idxList[0], maxOutdrIdx);
                    cf.Copy_UserOption(idxList[0], maxOutdrIdx);
                    cf.Copy_OutdoorOption(idxList[0], maxOutdrIdx);
                }

            }
        }

        // The tree is rebuilt and re-expanded even when the copy was cancelled or refused.
        setOutdoor2Treeview();
        OutdoorReExpand(ExpandStatus);
    }


    /// <summary>
    /// 変更ボタンクリック時に呼ばれるイベント
    /// </summary>
    private void ModifyButton()
    {
        List<bool> ExpandStatus = evviren_TreeView1.NodeExpndStatus();

        List<string> idxList = evviren_TreeView1.selectedNodes;

        if (idxList.Count > 0)
        {
            // Modify needs a parent node; a null parent returns before any dialog opens.
            if (evviren_TreeView1.selectedNodeParent == null) return;

            //#335 親機のアイコンが、退避状態ではないこと
            if (evviren_TreeView1.selectedNodeParent.Tag.ToString().Substring(0, 1) == "1")
            {
                return;
            }

            //別の室外機に接続されていた室内機を取得する
            int chKId = 0;
            // After the loop, chKId holds the last indoor key whose stored Outdr_Index differs
            // from the selected outdoor key, or 0 if there is none; it is passed to the dialog.
            int chIdx = 0;
            foreach (var idx in idxList) {
                if (chIdx != 0) {
                    DataRow indrRow = Utils._dstIndoor.Tables[0].Rows.Find(new object[] { ClsSTC_GLB.STC_GLB.Cnvrt_int(0, idx), Utils._Series });
                    if (indrRow != null) {
                        if (indrRow["Outdr_Index"].ToString() != idxList[0])
                            chKId = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, idx);
                    }
                }
                chIdx++;
            }
            // Mode 1 opens the dialog for editing, with the selected key list and the indoor id
            // found above.
            Outdoor_New_Form outNewFrm = new Outdoor_New_Form(1, chKId) { StartPosition = FormStartPosition.CenterParent, treeViewNodesList = idxList, Owner = this };
            DialogResult diarst = outNewFrm.ShowDialog(this);
            // gb_DropModifyFlg lets the refresh run without OK; after the refresh,
            // Check_PipingError reads the updated shared row.
            if (diarst == DialogResult.OK || gb_DropModifyFlg) {
                disp_OutdoorInfo();
                setOutdoor2Treeview();
                evviren_ListView1.ExceptIndoor = 0;
                evviren_ListView1.DataSourse = Utils._dstIndoor.Tables[0];
                OutdoorReExpand(ExpandStatus);
                WatchDisplayStatus();
                // #210 データ更新後、画面表示にてNGがあるか？
                Check_PipingError();
            }
            outNewFrm.Dispose();
        }
    }

    /// <summary>
    /// 子機ドラッグ後の再描画
    /// </summary>
    /// <param name="ExpndList"></param>
    private void OutdoorReExpand(List<bool> ExpndList)
    {
        // Position i in the list maps to the i-th outdoor node; only true entries are expanded.
        // For example, [T,F,T] expands nodes 0 and 2 and leaves node 1 as rebuilt.
        for (int Ctr = 0; Ctr < ExpndList.Count; Ctr++) {
            if (ExpndList[Ctr]) {
                evviren_TreeView1.NodeExpand = Ctr;
            }
        }
    }

    /// <summary>
    /// evviren_TreeView1_AfterMove
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void evviren_TreeView1_AfterMove(object sender, EventArgs e)
    {
            // Read after the drop, so these keys describe the dragged node's new position and its
            // new parent.
            string indrkey = evviren_TreeView1.selectedNodeKey; // 子機のINDR_Index取得
            string outkey = evviren_TreeView1.selectedParentNodeKey; // 子機の親機のOutdr_Index取得
            CustomTool.TreeNodeEx ogNode = evviren_TreeView1.MoveOriginParent;

            // Only a node that has a parent, which is an indoor node, is handled; a dropped root
            // node changes nothing here.
            if (evviren_TreeView1.DragNode.Parent != null)
            {
                //ドラッグ+ドロップが親元から同じ親元
                if (ogNode.NodeKey == outkey)
                {
                    // When the original parent key equals the new parent key, only the order
                    // changed; otherwise the indoor unit is moved to another system.
                    CustomTool.TreeNodeEx selObj = evviren_TreeView1.selectedTreeNode;
                    MoveIndoorNode_SameParent(selObj);
                }
                else
                    MoveIndoorNode(indrkey, outkey, ogNode);
            }
    }

    /// <summary>
    /// evviren_TreeView1_AfterDrop
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void evviren_TreeView1_AfterDrop(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// evviren_TreeView1_AfterNodeSelect
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void evviren_TreeView1_AfterNodeSelect(object sender, EventArgs e)
    {
        // Every selection change redraws the spec panel from the selected node.
        disp_OutdoorSpec();
    }

    /// <summary>
    /// Outdoor_Form_Prefarence_Changed
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Outdoor_Form_Prefarence_Changed(object sender, EventArgs e)
    {
        // Labels are redrawn so values that depend on unit settings pick up the new preference,
        // then the tree and list are rebuilt.
        disp_OutdoorInfo();
        setOutdoor2Treeview();
        evviren_ListView1.ExceptIndoor = 0;
        evviren_ListView1.DataSourse = Utils._dstIndoor.Tables[0];
    }

    /// <summary>
    /// 右側の仕様表示(コントロールを代入する)
    /// </summary>
    private void disp_OutdoorSpec()
    {
        // Only kinds "O" and "I" update the panel; any other kind leaves it unchanged.
        string node_Kind = evviren_TreeView1.SelectedNodeKind;
        string node_Key = evviren_TreeView1.selectedNodeKey;

        if (node_Kind == "O") {
            //室外機情報表示
            groupBox4.Visible = false;
            // The shared row must be filled before disp_OutdoorInfo, which reads only from it.
            set_dtRowOutdoorInfo(node_Key);
            disp_OutdoorInfo();

            g_selectedNodeIndex = evviren_TreeView1.selectedNode.Index;
        }
        else if (node_Kind == "I") {
            //室内機情報表示
            // 室外機情報表示(親)
            string outdr_Key = evviren_TreeView1.selectedParentNodeKey;
            // For an indoor node, the parent system's outdoor data is loaded and shown first.
            set_dtRowOutdoorInfo(outdr_Key);
            disp_OutdoorInfo();
            // 室内機情報表示

            DataRow indrrow = disp_IndoorInfo(node_Key);
            // The group is shown after it is filled; Hide_Indoor_Heating_Info then uses the
            // outdoor row loaded just above.
            groupBox4.Visible = true;
            Hide_Indoor_Heating_Info(indrrow);

            // The parent's index is remembered, so a rebuild passes the outdoor position to
            // notSelectedNode.
            g_selectedNodeIndex = evviren_TreeView1.selectedNodeParent.Index;
        }
    }

    /// <summary>
    /// 渡した情報が室内機か
    /// </summary>
    /// <param name="w_ConnectList">Outdr_Indexが格納されている配列</param>
    /// <param name="ws_indrIdx">チェックしたいINDR_Indexを格納した文字列</param>
    /// <returns>同じ値があった配列のインデック(無いときは-1)</returns>
    private int GetIndrNodeIndex(List<string> w_ConnectList, string ws_indrIdx)
    {
        // idx is incremented before the compare, so position 0 (the outdoor key) is never matched.
        // For example, in ["5","12","14"] searching "14" returns 2, while searching "5" returns
        // -1.
        int idx = -1;
        bool findFlg = false;
        foreach (var item in w_ConnectList) {
            idx++;
            if (idx != 0 && item == ws_indrIdx) {
                findFlg = true;
                break;
            }
        }
        // A list with no match leaves idx at its last position, so it is reset to -1 here.
        if (!findFlg) idx = -1;
        return idx;
    }

    /// <summary>
    /// 子機を移動した際、指定した親機にくっつける
    /// </summary>
    /// <param name="ws_IndrIdx">指定した室内機の接続順位</param>
    /// <param name="ws_OutdrIdx">室外機のOutdr_Index</param>
    /// <param name="orgPrntNode">元の親ノード</param>
    /// <remarks>treeviewを並び変えて上書き</remarks>
    private void MoveIndoorNode(string ws_IndrIdx, string ws_OutdrIdx, CustomTool.TreeNodeEx orgPrntNode)
    {
        // The wait cursor is set here and restored at the end.
        Cursor.Current = Utils.WaitCursol(true);

        Outdoor_Capa_Class CpCls = new Outdoor_Capa_Class();

        //Indoor配列をクローン
        DataTable dtb = Utils._dstIndoor.Tables[0].Clone();

        List<string> w_ConnectList = new List<string>();
        // Two passes. Pass 0 handles the new parent's key list; pass 1 handles the original
        // parent's list, with the moved indoor key removed if it still appears there.
        for (int i = 0; i < 2; i++) {
            if (i == 0) {
                w_ConnectList = evviren_TreeView1.selectedNodes;
            } else {
                w_ConnectList = evviren_TreeView1.Get_taegetParentNodes(orgPrntNode.Index);

                //次の親における接続にそのドラッグ対象がいないかをチェック。
                int arryIdx = GetIndrNodeIndex(w_ConnectList, ws_IndrIdx);
                //いる場合は削除。
                if (arryIdx >= 0) w_ConnectList.RemoveAt(arryIdx);

            }

            // An empty list skips all recalculation for that pass.
            if (w_ConnectList.Count > 0) {
                CpCls.Set_Indoor2gdt_Indoor(w_ConnectList, dtb, Utils._dstIndoor.Tables[0]);

                //drOutdoorで使われていた室外機の接続率計算
                DataRow dtRow = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { w_ConnectList[0], Utils._Series });
                // The model is read before OutdoorSystemizedCalc and again after it, and both
                // values are passed to Delete_partOutdoorOption, so their order matters.
                string targetModel = dtRow["Outdr_Model"].ToString();
                // dtb is passed by ref and filled from the key list just above.
                CpCls.OutdoorSystemizedCalc(dtRow, ref dtb);

                //冷媒長設定に関するデータをすべて削除する
                ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_D_UserOption_Discon(Utils._Series, dtRow["Outdr_Index"].ToString());
                //部分負荷率データを削除する
                String newOtrModel = dtRow["Outdr_Model"].ToString();
                CM.Delete_partOutdoorOption(dtRow["Outdr_Index"].ToString(), targetModel, newOtrModel);


                CF_Indoor CI = new CF_Indoor();
                CI.DelPipeLengthInfo(dtRow["Outdr_Index"].ToString());
                Utils._dtRowOutdoor["realActPLength"] = 0;
                // Actual pipe length is set to 0 both in the shared row and in the outdoor table,
                // after the pipe length details are deleted.
                CM.set_realActPLength2dstOutdoor(dtRow["Outdr_Index"].ToString(), 0);

                // chOrder numbers rows from 1 in dtb order; three rows receive CnectOrder 1, 2 and
                // 3.
                int chOrder = 0;
                foreach (DataRow oldRow in dtb.Rows) {
                    chOrder++;
                    int idx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, oldRow["INDR_Index"].ToString());
                    DataRow newRow = Utils._dstIndoor.Tables[0].Rows.Find(new object[] { idx, Utils._Series });
                    if (newRow != null) {
                        // ItemArray overwrites every column, so Outdr_Index and CnectOrder must be
                        // written after it, or the copied values would win.
                        newRow.ItemArray = oldRow.ItemArray;

                        newRow["Outdr_Index"] = w_ConnectList[0];
                        newRow["CnectOrder"] = chOrder;
                        //室外機を移動した場合、リモコン情報が元々のままなので、再度確認。変更あれば新情報。
                        string rc1_ = ClsSTC_GLB.STC_GLB.mgo_Dba.IsAttachableRC(Utils._Series, newRow["INDR_Type"].ToString(), newRow["INDR_Model"].ToString(), newRow["RC1_Type"].ToString());
                        string rc2_ = ClsSTC_GLB.STC_GLB.mgo_Dba.IsAttachableRC(Utils._Series, newRow["INDR_Type"].ToString(), newRow["INDR_Model"].ToString(), newRow["RC2_Type"].ToString());
                        // Both remote-controller types are checked for the new system, adjusted by
                        // reference, then written back.
                        CM.ReplaceRC(ref rc1_, ref rc2_);
                        
                        newRow["RC1_Type"] = rc1_;
                        newRow["RC2_Type"] = rc2_;
                        // RC1_Type is set again from Add_Indispensable_Remocn, which reads the row
                        // after the new RC values are in place.
                        newRow["RC1_Type"] = CM.Add_Indispensable_Remocn(newRow);
                    }
                }

                //送風機コントロールボックス情報削除
                CM.Delete_HeatRecoveryInfo(w_ConnectList[0]);

                // Delete_RcGr runs only when IsInclude_FutureUnit reports true; then the system is
                // switched to the orange state so its results must be recalculated.
                if (CM.IsInclude_FutureUnit(w_ConnectList, dtb))
                {
                    CM.Delete_RcGr(w_ConnectList[0]);
                }

                //とりあえず結果表示をやりなおさせるためOrange状態へ遷移させる
                CM.Change_Outdoor2Orange_Directly(w_ConnectList[0]);
            }
        }

        //一旦ツリーを再描画する
        List<bool> ExpandStatus = evviren_TreeView1.NodeExpndStatus();
        // Expansion is captured after the data edits but before the rebuild that clears the tree.
        setOutdoor2Treeview();
        OutdoorReExpand(ExpandStatus);

        Cursor.Current = Utils.WaitCursol(false);
    }

    /// <summary>
    /// 移動せずに子機の順番だけ変えた時
    /// </summary>
    /// <param name="orgNode">元のノード</param>
    /// <remarks>treeviewを並び変えて上書き</remarks>
    private void MoveIndoorNode_SameParent(CustomTool.TreeNodeEx orgNode)
    {
        // A null node returns before any data is touched.
        if (orgNode == null) return;

        Outdoor_Capa_Class CpCls = new Outdoor_Capa_Class();

        //Indoor配列をクローン
        DataTable dtb = Utils._dstIndoor.Tables[0].Clone();

        List<string> w_ConnectList = new List<string>();

        // Starts at 1 to skip the outdoor key. The first copy of the moved key found away from its
        // expected position (child Index + 1) is removed. For example, ["5","12","14","12"] with
        // node "12" at Index 2 loses position 1 and becomes ["5","14","12"].
        w_ConnectList = evviren_TreeView1.selectedNodes;
        for (int i = 1; i < w_ConnectList.Count; i++) {
            //無いはずの情報を消す
            if (w_ConnectList[i] == orgNode.NodeKey && orgNode.Index + 1 != i) {
                w_ConnectList.RemoveAt(i);
                break;
            }
        }
        
        // Indoor rows are gathered into dtb in the new order.
        if (w_ConnectList.Count > 0) {
            CpCls.Set_Indoor2gdt_Indoor(w_ConnectList, dtb, Utils._dstIndoor.Tables[0]);
        }

        //送風機コントロールボックス情報削除
        CM.Delete_HeatRecoveryInfo(w_ConnectList[0]);

        // IsInclude_FutureUnit is given the live indoor table here, while MoveIndoorNode passes
        // dtb.
        if (CM.IsInclude_FutureUnit(w_ConnectList, Utils._dstIndoor.Tables[0]))
        {
            CM.Delete_RcGr(w_ConnectList[0]);
        }

        //とりあえず結果表示をやりなおさせるためOrange状態へ遷移させる
        CM.Change_Outdoor2Orange_Directly(w_ConnectList[0]);

        //一旦ツリーを再描画する
        List<bool> ExpandStatus = evviren_TreeView1.NodeExpndStatus();
        setOutdoor2Treeview();
        OutdoorReExpand(ExpandStatus);
    }

    /// <summary>
    /// 指定した室外機が多段されているか
    /// </summary>
    /// <param name="ps_Outdr_Index"></param>
    /// <returns></returns>
    private bool IsIncludeMultiRb(string ps_Outdr_Index)
    {
        // Returns true only when the outdoor row exists, its type's HrFlag is 1, and any RB
        // connection row has RBInfo "2" or "-1".
        bool rst = false;

        DataRow otRow = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { ps_Outdr_Index, Utils._Series });
        if (otRow != null && ClsSTC_GLB.STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutdrType(otRow["OutDR_Type"].ToString()) == 1) {
            DataView indoorDV = CM.MakeDtView_RbConnect(ps_Outdr_Index);
            foreach (DataRowView drv in indoorDV) {
                if (drv["RBInfo"].ToString() == "2" || drv["RBInfo"].ToString() == "-1") {
                    rst = true;
                    break;
                }
            }
        }
        return rst;
    }

    /// <summary>
    /// 室外機情報を設定
    /// </summary>
    /// <param name="Outdr_Index"></param>
    private void set_dtRowOutdoorInfo(string Outdr_Index)
    {
        // Values are copied into the shared row through ItemArray; if no row is found, the shared
        // row keeps its previous contents.
        DataRow dr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { Outdr_Index, Utils._Series });
        if (dr != null) {
            Utils._dtRowOutdoor.ItemArray = dr.ItemArray;
        }
    }

    /// <summary>
    /// 室外機仕様を表示
    /// </summary>
    private void disp_OutdoorInfo()
    {
        // Name and comment are written before the DBNull check and then blanked by initOutdoorData
        // when there is no outdoor index.
        UnitConversion UC = new UnitConversion();

        //機種・担当者等
        lbl_Name.Text = Utils._dtRowOutdoor["Outdr_UName"].ToString();
        lbl_Comment.Text = Utils._dtRowOutdoor["Outdr_Comment"].ToString();
        if (Utils._dtRowOutdoor["Outdr_Index"] == DBNull.Value) {
            initOutdoorData();
        } else {
            lbl_Refrigerant.Text = Utils._dtRowOutdoor["Refrigerant"].ToString();
            //Model名・型式
            lbl_Type.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorTypeName(Utils._Series, Utils._dtRowOutdoor["Outdr_Type"].ToString());
            // The model number indexes the spec table; an empty result clears the model, PS and
            // picture.
            int Models = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Model"].ToString());
            DataTable spcTbl = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(Models);
            if (spcTbl.Rows.Count > 0) {
                // Brand preference 0 uses the _F name column, 1 uses _G, and any other value uses
                // _X.
                int iBrand = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
                if (iBrand == 0)
                    lbl_Model.Text = spcTbl.Rows[0]["OutDR_Name_F"].ToString();
                else if (iBrand == 1)
                    lbl_Model.Text = spcTbl.Rows[0]["OutDR_Name_G"].ToString();
                else
                    lbl_Model.Text = spcTbl.Rows[0]["OutDR_Name_X"].ToString();

                //PS
                lbl_PS.Text = spcTbl.Rows[0]["PS"].ToString();

                //Unitの写真
                pcbx_Unit.Image = CM.get_OutdoorPictureImage(spcTbl.Rows[0]["Pict_FileName"].ToString());
                // The picture box is hidden when no image is found for the file name.
                if (pcbx_Unit.Image != null) {
                    pcbx_Unit.Visible = true;
                } else {
                    pcbx_Unit.Visible = false;
                }
            } else {
                lbl_Model.Text = "";
                lbl_PS.Text = "";
                pcbx_Unit.Image = null;
            }

            //単位系設定
            DataRow pd = Utils._dtPrefernce.Rows[0];
            // strWork holds the unit suffix for each group and is replaced before every new group.
            string strWork = "";
            //接続率
            lbl_Comb_act.Text = Utils._dtRowOutdoor["ActConnect"] + "%";
            // Both connection rates are shown as stored, followed by "%".
            lbl_Comb_Max.Text = Utils._dtRowOutdoor["Connect"] + "%";

            //定格ではなく、ダウンサイジング後の要求負荷を表示する
            strWork = Utils.getUnitDescription(4, int.Parse(pd["Capacity"].ToString()));
            //定格冷房/暖房負荷
            lbl_Capa_C.Text = Utils._dtRowOutdoor["xRer_TC"] + " " + strWork;
            // int.Parse throws if the Capacity preference is not an integer; the other unit
            // preferences below are parsed the same way.
            lbl_Capa_H.Text = Utils._dtRowOutdoor["xRer_HC"] + " " + strWork;
            //最低冷房負荷/暖房負荷
            lbl_ActCapa_C.Text = Utils._dtRowOutdoor["xActCapa_C"] + " " + strWork;
            lbl_ActCapa_H.Text = Utils._dtRowOutdoor["xActCapa_H"] + " " + strWork;
            //接続室内機台数
            lbl_IndrNos.Text = evviren_TreeView1.selectedChildNos.ToString();
            //能力不足の表記
            lbl_TC.Text = Utils._dtRowOutdoor["xAct_IndrTC"] + " " + strWork;
            // The indoor capacity totals use the same capacity unit suffix.
            lbl_HC.Text = Utils._dtRowOutdoor["xAct_IndrHC"] + " " + strWork;

            //運転条件
            strWork = Utils.getUnitDescription(1, int.Parse(pd["Temperature"].ToString()));
            // Temperature suffixes are appended with no space.
            lbl_OutTmp_C.Text = Utils._dtRowOutdoor["xTemp_C"] + strWork;
            lbl_OutTmp_H.Text = Utils._dtRowOutdoor["xTemp_H"] + strWork;
            lbl_InTmp_C.Text = Utils._dtRowOutdoor["xIndrTemp_C"] + strWork;
            lbl_InTmp_H.Text = Utils._dtRowOutdoor["xIndrTemp_H"] + strWork;

            //配管長
            strWork = Utils.getUnitDescription(3, int.Parse(pd["Length"].ToString()));
            // A Length preference of "0" converts and rounds ActPLength and HeightDiff; any other
            // value shows the stored _ft columns as they are.
            if (Utils._dtPrefernce.Rows[0]["Length"].ToString() == 0.ToString()) {
                lbl_pLength.Text = UC.CnvertActLemgth(UC.round_Baselength(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActPLength"].ToString())), false) + strWork;
                lbl_pHeight.Text = UC.CnvertActLemgth(UC.round_Baselength(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["HeightDiff"].ToString())), false) + strWork;

            } else {
                lbl_pLength.Text = Utils._dtRowOutdoor["ActPLength_ft"] + strWork;
                lbl_pHeight.Text = Utils._dtRowOutdoor["HeightDiff_ft"] + strWork;
            }
            // Position "1" and "2" each pick their own language string; any other value, including
            // blank, uses the third.
            if (Utils._dtRowOutdoor["Position"].ToString() == "1") {
                lbl_Position.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(138);
            } else if (Utils._dtRowOutdoor["Position"].ToString() == "2") {
                lbl_Position.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(139);
            } else {
                lbl_Position.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(137);
            }
            //部分負荷
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["PercialFlg"].ToString()) > 0) {
                // Values are converted with Cnvrt_int before display, and the unit text comes from
                // Get_stringUnit.
                lbl_Partial_C.Text = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Parcial_C"].ToString()).ToString() + Utils.Get_stringUnit(15, 0, 0);
                lbl_Partial_H.Text = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Parcial_H"].ToString()).ToString() + Utils.Get_stringUnit(15, 0, 0);

                panel4.Visible = true;
            } else {
                panel4.Visible = false;
            }

            //ステータスバー表示
            strWork = "";
            // Status "2" shows one of two messages, chosen by whether Temp_C is below -5.0 °C
            // converted to the standard unit; status "3" shows the piping message; any other
            // status resets the strip.
            if (Utils._dtRowOutdoor["Outdr_Status"].ToString() == "2") {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["Temp_C"].ToString()) < UC.CnvertTempDegC2Std(-5.0)) {
                    strWork = Utils.get_ErrorMessage(ErrorMessageType.OuterHeatingTempLower);
                } else {
                    strWork = Utils.get_ErrorMessage(ErrorMessageType.OutdrCapaInsufficient);
                }
                ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, strWork);
            } else if (Utils._dtRowOutdoor["Outdr_Status"].ToString() == "3") {
                strWork = Utils.get_ErrorMessage(ErrorMessageType.PipingError);
                ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, strWork);
            } else {
                ClsSTC_GLB.STC_GLB.initStsStrp(stsStrip);
            }

            //スリム化成功の表記
            bool b = CM.SlimPipeGrBox_Visible(Utils._dtRowOutdoor["Outdr_Type"].ToString());
            // Slim state and permission text are refreshed only when an outdoor index exists.
            Disp_SlimSuccess(b);

            Disp_Permission_Msg(Utils._dtRowOutdoor["PermissionRate"].ToString());
        }
        // Runs in both branches, so heating labels follow the shared row's type even after
        // blanking.
        Hide_Outdoor_Heating_Info();
    }

    /// <summary>
    /// スリム化出来たかを表示する
    /// </summary>
    /// <param name="pb_Slm"></param>
    private void Disp_SlimSuccess(bool pb_Slm)
    {
        // The heading follows pb_Slm, while the result label is hidden first and shown only when
        // every condition below holds.
        label36.Visible = pb_Slm;
        lbl_Slim.Visible = false;

        // 室外機状態が正常、配管引込、スリム管板、スリムアプリケーションが選択され、
        // スリム化成功フラグがある場合に表示する
        if (pb_Slm && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Status"].ToString()) == 0
            && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["PipeInFlg"].ToString()) == 1
            && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["SlmPPFlg"].ToString()) == 1
            && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["SlmAppFlg"].ToString()) == 1
            && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["SlmSuccess"].ToString()) == 1)
        {
            // Shown only when all five flags meet their values: status 0 and PipeInFlg, SlmPPFlg,
            // SlmAppFlg and SlmSuccess all 1.
            lbl_Slim.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(988);
            lbl_Slim.Visible = true;
        }
    }

    /// <summary>
    /// 室内機情報を表示
    /// </summary>
    /// <param name="ps_IndrIdx">INDR_Index</param>
    /// <returns></returns>
    private DataRow disp_IndoorInfo(string ps_IndrIdx)
    {
        // If no row is found, nothing is updated and null is returned; Hide_Indoor_Heating_Info
        // accepts that null.
        UnitConversion UC = new UnitConversion();

        DataRow dr = Utils._dstIndoor.Tables[0].Rows.Find(new object[] { ps_IndrIdx, Utils._Series });
        if (dr != null) {
            //室内機画像
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["FutureFlag"].ToString()) == 1)
                pcbx_Indoor.Image = Resources.ResourceGif.img_Ftu_mark;
            else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["INDR_Type"].ToString()) == 30000)
                pcbx_Indoor.Image = Resources.ResourceGif.OAU_Mark;
            else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["INDR_Type"].ToString()) == 30001)
                pcbx_Indoor.Image = Resources.ResourceGif.img_DXK_mark;
            else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["INDR_Type"].ToString()) == 30002)
                pcbx_Indoor.Image = Resources.ResourceGif.img_DXKOAU_mark;
            else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["INDR_Type"].ToString()) == 30005)
                pcbx_Indoor.Image = Resources.ResourceGif.OAU_Mark;
            else
                pcbx_Indoor.Image = Resources.ResourceGif.img_indoor_mark;

            //表示名称
            lbl_IndrName.Text = dr["INDR_UName"].ToString();
            lbl_IndrComment.Text = dr["INDR_Comment"].ToString();

            //形式
            lbl_IndrType.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorTypeName(dr["Series"].ToString(), dr["INDR_Type"].ToString());
            // DX kit types show the CUnt_Model column; other types look up the model name by
            // brand, FutureFlag and MA_Flag.
            if (CM.Is_DxKit_Type(dr["INDR_Type"].ToString())) {
                lbl_IndrModel.Text = dr["CUnt_Model"].ToString();
            } else {
                int Kind = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["MA_Flag"].ToString());
                lbl_IndrModel.Text = DA.Get_Indoor_Model_Name(dr["INDR_Model"].ToString(), int.Parse(Utils._dtPrefernce.Rows[0]["Brand"].ToString()), dr["FutureFlag"].ToString(), Kind);
            }

            //負荷
            lbl_ReqTC.Text = dr["xRqTC"].ToString();
            lbl_ReqSC.Text = dr["xRqSC"].ToString();
            lbl_ReqHC.Text = dr["xRqHC"].ToString();
            lbl_ActTC.Text = dr["xTC"].ToString();
            lbl_ActSC.Text = dr["xSC"].ToString();
            lbl_ActHC.Text = dr["xHC"].ToString();
            // Must come after the six labels are filled, since it compares their displayed text.
            ActLabel_ForeColr();

            //室内機の写真
            Image img = null;
            // Picture sources are checked in order: future-unit image, DX kit picture by
            // CUnt_PictNo, then the model picture. The result replaces the outdoor picture in
            // pcbx_Unit.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["FutureFlag"].ToString()) == 1) {
                img = CM.Get_FutureUnit_Image(1)[0];
            } else if (CM.Is_DxKit_Type(dr["INDR_Type"].ToString())) {
                img = DA.Get_DXKit_Picture(Utils._Series, 1, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["INDR_Type"].ToString()), ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["CUnt_PictNo"].ToString()));
            } else {
                img = CM.get_IndoorPictureImage(dr["INDR_Model"].ToString());
            }
            pcbx_Unit.Image = img;
            if (img == null)
                pcbx_Unit.Visible = false;
            else
                pcbx_Unit.Visible = true;

            string strWork = "";
            // This replaces whatever status text disp_OutdoorInfo just set for the parent system.
            if (dr["Indr_Status"].ToString() == "2") {
                //ステータスバー表示
                strWork = Utils.get_ErrorMessage(ErrorMessageType.IndrCapaInsufficient);
                ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, strWork);
            } else {
                ClsSTC_GLB.STC_GLB.initStsStrp(stsStrip);
            }
        }
        return dr;
    }

    /// <summary>
    /// 結果状態ラベルを表示を切替える
    /// </summary>
    private void WatchDisplayStatus()
    {
        // With a piping system present, entries 3 to 6 change only from 0 to 1, so any other value
        // is kept; without one, all four are reset to 0.
        if (Utils.IsExistPipingSystem() > 0) {
            if (Utils._displayStatus[3] == 0) Utils._displayStatus[3] = 1;
            if (Utils._displayStatus[4] == 0) Utils._displayStatus[4] = 1;
            if (Utils._displayStatus[5] == 0) Utils._displayStatus[5] = 1;
            if (Utils._displayStatus[6] == 0) Utils._displayStatus[6] = 1;
            ChangeMenuBtnBackColor(2);
        } else {
            Utils._displayStatus[3] = 0;
            Utils._displayStatus[4] = 0;
            Utils._displayStatus[5] = 0;
            Utils._displayStatus[6] = 0;
            ChangeMenuBtnBackColor(2);
        }

    }

    /// <summary>
    /// Outdoor_Form_KeyDown
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Outdoor_Form_KeyDown(object sender, KeyEventArgs e)
    {
        // KeyPreview is true, so Delete reaches the form even while the tree has focus.
        if (e.KeyCode == Keys.Delete) {
            deleteSelectedSystem();
            WatchDisplayStatus();
        }
    }

    /// <summary>
    /// 配管不正チェック
    /// </summary>
    private void Check_PipingError()
    {
        // Reads the shared row after the refresh; status 3 asks the user and opens the piping
        // screen only on Yes.
        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Status"].ToString()) == 3) {
            if (Utils.ShowYesDialog(MessageType.ShiftPiping) == DialogResult.Yes) {
                Forced_Show_PipingScreen();
            }
        }
    }

    /// <summary>
    /// 運転感緩和情報表記
    /// </summary>
    /// <param name="ps_PermissionRate"></param>
    private void Disp_Permission_Msg(string ps_PermissionRate)
    {
        UnitConversion UC = new UnitConversion();

        string dispVal = "";
        // Only a positive rate is shown, formatted into the language format string; zero or below
        // hides the label.
        if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_PermissionRate) > 0) {
            dispVal = UC.Cnvrt_Permission2Disp(ps_PermissionRate);
            string strFmt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1902);
            lbl_permission.Text = string.Format(strFmt, dispVal);
            lbl_permission.Visible = true;
        } else {
            lbl_permission.Visible = false;
        }
    }

    /// <summary>
    /// 要求負荷を下回る能力を赤表示にする
    /// </summary>
    private void ActLabel_ForeColr()
    {
        // Compares each required and actual label pair as doubles: actual below required turns
        // red, equal or above turns blue. For example, 5.6 required and 5.0 actual gives red.
        Label wkTxt = new Label();
        Label wkTxt2 = new Label();
        for (int i = 0; i < 3; i++) {
            switch (i) {
                case 0:
                    wkTxt = lbl_ReqTC;
                    wkTxt2 = lbl_ActTC;
                    break;
                case 1:
                    wkTxt = lbl_ReqSC;
                    wkTxt2 = lbl_ActSC;
                    break;
                case 2:
                    wkTxt = lbl_ReqHC;
                    wkTxt2 = lbl_ActHC;
                    break;
                default:
                    break;
            }

            double d = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wkTxt.Text);
            if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(wkTxt2.Text) < d) {
                wkTxt2.ForeColor = Color.Red;
            } else {
                wkTxt2.ForeColor = Color.Blue;
            }
        }
    }

    /// <summary>
    /// ツリーの並び順を室外機データに反映する
    /// </summary>
    public void FormClosingProsess()
    {
        // Called at the start of every toolbar click, before any dialog opens or the tree is
        // rebuilt.
        CM.set_Outdoor_NewOrder(evviren_TreeView1);
    }

    /// <summary>
    /// 暖房時情報非表示
    /// </summary>
    private void Hide_Outdoor_Heating_Info()
    {
        //室外機
        int iCH = DA.Get_OutdoorType_CHFlag(Utils._dtRowOutdoor["Outdr_Type"].ToString());
        // A CHFlag of 1 for the shared row's outdoor type hides every heating label and value in
        // the outdoor panel; any other value shows them.
        if (iCH == 1) {
            label13.Visible = false;
            lbl_Capa_H.Visible = false;
            label16.Visible = false;
            lbl_ActCapa_H.Visible = false;
            label20.Visible = false;
            lbl_HC.Visible = false;
            label23.Visible = false;
            lbl_OutTmp_H.Visible = false;
            label40.Visible = false;
            lbl_Partial_H.Visible = false;
        } else {
            label13.Visible = true;
            lbl_Capa_H.Visible = true;
            label16.Visible = true;
            lbl_ActCapa_H.Visible = true;
            label20.Visible = true;
            lbl_HC.Visible = true;
            label23.Visible = true;
            lbl_OutTmp_H.Visible = true;
            label40.Visible = true;
            lbl_Partial_H.Visible = true;
        }
    }

    /// <summary>
    /// 暖房時情報非表示
    /// </summary>
    /// <param name="pdtRow"></param>
    private void Hide_Indoor_Heating_Info(DataRow pdtRow)
    {
        //室内機
        int iCH = DA.Get_OutdoorType_CHFlag(Utils._dtRowOutdoor["Outdr_Type"].ToString());
        // The outdoor-level flag is checked first; when it is not 1, a row whose own CHFlag is 1
        // hides only the heating values and keeps the label32 header visible.
        if (iCH == 1) {
            label32.Visible = false;
            lbl_ReqHC.Visible = false;
            lbl_ActHC.Visible = false;
        } else {
            label32.Visible = true;
            lbl_ReqHC.Visible = true;
            lbl_ActHC.Visible = true;
            if (pdtRow != null) {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["CHFlag"].ToString()) == 1) {
                    lbl_ReqHC.Visible = false;
                    lbl_ActHC.Visible = false;
                }
            }
        }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">
    /// <c>true</c> to release both managed and unmanaged resources;
    /// <c>false</c> to release only unmanaged resources.
    /// </param>
    protected override void Dispose(bool disposing)
    {
        // Designer components are released only during an explicit dispose, before the base class
        // cleans up.
        if (disposing && components != null) components.Dispose();

        base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(Outdoor_Form));
        this.tsBtn = new ToolStrip();
        this.tsBtn_Add = new ToolStripButton();
        this.toolStripSeparator1 = new ToolStripSeparator();
        this.tsBtn_Mod = new ToolStripButton();
        this.toolStripSeparator2 = new ToolStripSeparator();
        this.tsBtn_Copy = new ToolStripButton();
        this.toolStripSeparator3 = new ToolStripSeparator();
        this.tsBtn_Del = new ToolStripButton();
        this.panel3 = new Panel();
        this.groupBox4 = new GroupBox();
        this.lbl_IndrModel = new Label();
        this.pcbx_Indoor = new PictureBox();
        this.lbl_IndrType = new Label();
        this.lbl_IndrComment = new Label();
        this.lbl_IndrName = new Label();
        this.groupBox3 = new GroupBox();
        this.lbl_permission = new Label();
        this.lbl_ActHC = new Label();
        this.lbl_ActSC = new Label();
        this.lbl_ActTC = new Label();
        this.lbl_ReqHC = new Label();
        this.lbl_ReqSC = new Label();
        this.lbl_ReqTC = new Label();
        this.label34 = new Label();
        this.label33 = new Label();
        this.label32 = new Label();
        this.label31 = new Label();
        this.label30 = new Label();
        this.groupBox2 = new GroupBox();
        this.lbl_Slim = new Label();
        this.label36 = new Label();
        this.lbl_Position = new Label();
        this.lbl_pHeight = new Label();
        this.lbl_pLength = new Label();
        this.label29 = new Label();
        this.label28 = new Label();
        this.label27 = new Label();
        this.lbl_Refrigerant = new Label();
        this.lbl_Comment = new Label();
        this.lbl_Name = new Label();
        this.label4 = new Label();
        this.groupBox1 = new GroupBox();
        this.panel4 = new Panel();
        this.lbl_Partial_H = new Label();
        this.label40 = new Label();
        this.lbl_Partial_C = new Label();
        this.label39 = new Label();
        this.label38 = new Label();
        this.lbl_OutTmp_H = new Label();
        this.lbl_InTmp_H = new Label();
        this.label26 = new Label();
        this.lbl_InTmp_C = new Label();
        this.label25 = new Label();
        this.label24 = new Label();
        this.label23 = new Label();
        this.lbl_OutTmp_C = new Label();
        this.label22 = new Label();
        this.label21 = new Label();
        this.label20 = new Label();
        this.lbl_HC = new Label();
        this.lbl_TC = new Label();
        this.label19 = new Label();
        this.label18 = new Label();
        this.lbl_IndrNos = new Label();
        this.label17 = new Label();
        this.label16 = new Label();
        this.lbl_ActCapa_H = new Label();
        this.lbl_ActCapa_C = new Label();
        this.label15 = new Label();
        this.label14 = new Label();
        this.label13 = new Label();
        this.lbl_Capa_H = new Label();
        this.lbl_Capa_C = new Label();
        this.label12 = new Label();
        this.label11 = new Label();
        this.label10 = new Label();
        this.label5 = new Label();
        this.lbl_Comb_Max = new Label();
        this.lbl_Comb_act = new Label();
        this.lbl_PS = new Label();
        this.lbl_Model = new Label();
        this.lbl_Type = new Label();
        this.label9 = new Label();
        this.label8 = new Label();
        this.label7 = new Label();
        this.label6 = new Label();
        this.label3 = new Label();
        this.label2 = new Label();
        this.label1 = new Label();
        this.evviren_ListView1 = new CustomTool.Evviren_ListView();
        this.evviren_TreeView1 = new CustomTool.Evviren_TreeView();
        this.pcbx_Unit = new PictureBox();
        this.label35 = new Label();
        this.pcbx_ArrwLeft = new PictureBox();
        this.pcbx_ArrwRight = new PictureBox();
        this.panel2.SuspendLayout();
        this.tsBtn.SuspendLayout();
        this.panel3.SuspendLayout();
        this.groupBox4.SuspendLayout();
        ((ISupportInitialize)this.pcbx_Indoor).BeginInit();
        this.groupBox3.SuspendLayout();
        this.groupBox2.SuspendLayout();
        this.groupBox1.SuspendLayout();
        this.panel4.SuspendLayout();
        ((ISupportInitialize)this.pcbx_Unit).BeginInit();
        ((ISupportInitialize)this.pcbx_ArrwLeft).BeginInit();
        ((ISupportInitialize)this.pcbx_ArrwRight).BeginInit();
        this.SuspendLayout();
        this.panel2.Controls.Add(this.pcbx_ArrwRight);
        this.panel2.Controls.Add(this.pcbx_ArrwLeft);
        this.panel2.Controls.Add(this.label35);
        this.panel2.Controls.Add(this.pcbx_Unit);
        this.panel2.Controls.Add(this.evviren_TreeView1);
        this.panel2.Controls.Add(this.evviren_ListView1);
        this.panel2.Controls.Add(this.panel3);
        this.panel2.Size = new Size(1005, 591);
        this.tsBtn.Dock = DockStyle.None;
        this.tsBtn.Items.AddRange(new ToolStripItem[7] { this.tsBtn_Add, this.toolStripSeparator1, this.tsBtn_Mod, this.toolStripSeparator2, this.tsBtn_Copy, this.toolStripSeparator3, this.tsBtn_Del });
        this.tsBtn.Location = new Point(9, 62);
        this.tsBtn.Name = "tsBtn";
        this.tsBtn.Size = new Size(122, 25);
        this.tsBtn.TabIndex = 7;
        this.tsBtn_Add.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.tsBtn_Add.ImageScaling = ToolStripItemImageScaling.None;
        this.tsBtn_Add.ImageTransparentColor = Color.Magenta;
        this.tsBtn_Add.Name = "tsBtn_Add";
        this.tsBtn_Add.Size = new Size(23, 22);
        this.tsBtn_Add.Text = "Add Indoor";
        this.tsBtn_Add.ToolTipText = "Add indoor";
        this.tsBtn_Add.Click += tsBtn_Click;
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        this.toolStripSeparator1.Size = new Size(6, 25);
        this.tsBtn_Mod.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.tsBtn_Mod.ImageScaling = ToolStripItemImageScaling.None;
        this.tsBtn_Mod.ImageTransparentColor = Color.Magenta;
        this.tsBtn_Mod.Name = "tsBtn_Mod";
        this.tsBtn_Mod.Size = new Size(23, 22);
        this.tsBtn_Mod.Text = "Modify indoor";
        this.tsBtn_Mod.ToolTipText = "Modify Indoor";
        this.tsBtn_Mod.Click += tsBtn_Click;
        this.toolStripSeparator2.Name = "toolStripSeparator2";
        this.toolStripSeparator2.Size = new Size(6, 25);
        this.tsBtn_Copy.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.tsBtn_Copy.ImageScaling = ToolStripItemImageScaling.None;
        this.tsBtn_Copy.ImageTransparentColor = Color.Magenta;
        this.tsBtn_Copy.Name = "tsBtn_Copy";
        this.tsBtn_Copy.Size = new Size(23, 22);
        this.tsBtn_Copy.Text = "Copy Indoor";
        this.tsBtn_Copy.ToolTipText = "Copy Indoor";
        this.tsBtn_Copy.Click += tsBtn_Click;
        this.toolStripSeparator3.Name = "toolStripSeparator3";
        this.toolStripSeparator3.Size = new Size(6, 25);
        this.tsBtn_Del.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.tsBtn_Del.ImageScaling = ToolStripItemImageScaling.None;
        this.tsBtn_Del.ImageTransparentColor = Color.Magenta;
        this.tsBtn_Del.Name = "tsBtn_Del";
        this.tsBtn_Del.Size = new Size(23, 22);
        this.tsBtn_Del.Text = "Delete indoor";
        this.tsBtn_Del.ToolTipText = "Delete indoor";
        this.tsBtn_Del.Click += tsBtn_Click;
        this.panel3.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Bottom;
        this.panel3.BackColor = Color.FromArgb(197, 211, 231);
        this.panel3.Controls.Add(this.groupBox4);
        this.panel3.Controls.Add(this.groupBox2);
        this.panel3.Controls.Add(this.lbl_Refrigerant);
        this.panel3.Controls.Add(this.lbl_Comment);
        this.panel3.Controls.Add(this.lbl_Name);
        this.panel3.Controls.Add(this.label4);
        this.panel3.Controls.Add(this.groupBox1);
        this.panel3.Controls.Add(this.label3);
        this.panel3.Controls.Add(this.label2);
        this.panel3.Controls.Add(this.label1);
        this.panel3.Location = new Point(5, 5);
        this.panel3.Name = "panel3";
        this.panel3.Size = new Size(420, 582);
        this.panel3.TabIndex = 5;
        this.groupBox4.Controls.Add(this.lbl_IndrModel);
        this.groupBox4.Controls.Add(this.pcbx_Indoor);
        this.groupBox4.Controls.Add(this.lbl_IndrType);
        this.groupBox4.Controls.Add(this.lbl_IndrComment);
        this.groupBox4.Controls.Add(this.lbl_IndrName);
        this.groupBox4.Controls.Add(this.groupBox3);
        this.groupBox4.Location = new Point(1, 425);
        this.groupBox4.Name = "groupBox4";
        this.groupBox4.Size = new Size(417, 147);
        this.groupBox4.TabIndex = 28;
        this.groupBox4.TabStop = false;
        this.lbl_IndrModel.AutoSize = true;
        this.lbl_IndrModel.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lbl_IndrModel.ForeColor = Color.Blue;
        this.lbl_IndrModel.Location = new Point(245, 32);
        this.lbl_IndrModel.Name = "lbl_IndrModel";
        this.lbl_IndrModel.Size = new Size(33, 14);
        this.lbl_IndrModel.TabIndex = 33;
        this.lbl_IndrModel.Text = "home";
        this.pcbx_Indoor.Location = new Point(9, 14);
        this.pcbx_Indoor.Name = "pcbx_Indoor";
        this.pcbx_Indoor.Size = new Size(32, 21);
        this.pcbx_Indoor.TabIndex = 32;
        this.pcbx_Indoor.TabStop = false;
        this.lbl_IndrType.AutoSize = true;
        this.lbl_IndrType.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lbl_IndrType.ForeColor = Color.Blue;
        this.lbl_IndrType.Location = new Point(57, 32);
        this.lbl_IndrType.Name = "lbl_IndrType";
        this.lbl_IndrType.Size = new Size(33, 14);
        this.lbl_IndrType.TabIndex = 31;
        this.lbl_IndrType.Text = "home";
        this.lbl_IndrComment.AutoSize = true;
        this.lbl_IndrComment.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lbl_IndrComment.ForeColor = Color.Blue;
        this.lbl_IndrComment.Location = new Point(245, 12);
        this.lbl_IndrComment.Name = "lbl_IndrComment";
        this.lbl_IndrComment.Size = new Size(33, 14);
        this.lbl_IndrComment.TabIndex = 30;
        this.lbl_IndrComment.Text = "home";
        this.lbl_IndrName.AutoSize = true;
        this.lbl_IndrName.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lbl_IndrName.ForeColor = Color.Blue;
        this.lbl_IndrName.Location = new Point(57, 12);
        this.lbl_IndrName.Name = "lbl_IndrName";
        this.lbl_IndrName.Size = new Size(33, 14);
        this.lbl_IndrName.TabIndex = 29;
        this.lbl_IndrName.Text = "home";
        this.groupBox3.BackColor = Color.FromArgb(237, 241, 244);
        this.groupBox3.Controls.Add(this.lbl_permission);
        this.groupBox3.Controls.Add(this.lbl_ActHC);
        this.groupBox3.Controls.Add(this.lbl_ActSC);
        this.groupBox3.Controls.Add(this.lbl_ActTC);
        this.groupBox3.Controls.Add(this.lbl_ReqHC);
        this.groupBox3.Controls.Add(this.lbl_ReqSC);
        this.groupBox3.Controls.Add(this.lbl_ReqTC);
        this.groupBox3.Controls.Add(this.label34);
        this.groupBox3.Controls.Add(this.label33);
        this.groupBox3.Controls.Add(this.label32);
        this.groupBox3.Controls.Add(this.label31);
        this.groupBox3.Controls.Add(this.label30);
        this.groupBox3.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.groupBox3.Location = new Point(5, 53);
        this.groupBox3.Name = "groupBox3";
        this.groupBox3.Size = new Size(405, 93);
        this.groupBox3.TabIndex = 28;
        this.groupBox3.TabStop = false;
        this.groupBox3.Tag = "";
        this.groupBox3.Text = "Capacity";
        this.lbl_permission.AutoSize = true;
        this.lbl_permission.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.lbl_permission.ForeColor = Color.Red;
        this.lbl_permission.Location = new Point(2, 74);
        this.lbl_permission.Name = "lbl_permission";
        this.lbl_permission.Size = new Size(39, 14);
        this.lbl_permission.TabIndex = 38;
        this.lbl_permission.Text = "home";
        this.lbl_ActHC.AutoSize = true;
        this.lbl_ActHC.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lbl_ActHC.ForeColor = Color.Blue;
        this.lbl_ActHC.Location = new Point(301, 57);
        this.lbl_ActHC.Name = "lbl_ActHC";
        this.lbl_ActHC.Size = new Size(33, 14);
        this.lbl_ActHC.TabIndex = 37;
        this.lbl_ActHC.Text = "home";
        this.lbl_ActSC.AutoSize = true;
        this.lbl_ActSC.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lbl_ActSC.ForeColor = Color.Blue;
        this.lbl_ActSC.Location = new Point(205, 57);
        this.lbl_ActSC.Name = "lbl_ActSC";
        this.lbl_ActSC.Size = new Size(33, 14);
        this.lbl_ActSC.TabIndex = 36;
        this.lbl_ActSC.Text = "home";
        this.lbl_ActTC.AutoSize = true;
        this.lbl_ActTC.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lbl_ActTC.ForeColor = Color.Blue;
        this.lbl_ActTC.Location = new Point(108, 57);
        this.lbl_ActTC.Name = "lbl_ActTC";
        this.lbl_ActTC.Size = new Size(33, 14);
        this.lbl_ActTC.TabIndex = 35;
        this.lbl_ActTC.Text = "home";
        this.lbl_ReqHC.AutoSize = true;
        this.lbl_ReqHC.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lbl_ReqHC.ForeColor = Color.Blue;
        this.lbl_ReqHC.Location = new Point(301, 39);
        this.lbl_ReqHC.Name = "lbl_ReqHC";
        this.lbl_ReqHC.Size = new Size(33, 14);
        this.lbl_ReqHC.TabIndex = 34;
        this.lbl_ReqHC.Text = "home";
        this.lbl_ReqSC.AutoSize = true;
        this.lbl_ReqSC.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lbl_ReqSC.ForeColor = Color.Blue;
        this.lbl_ReqSC.Location = new Point(205, 39);
        this.lbl_ReqSC.Name = "lbl_ReqSC";
        this.lbl_ReqSC.Size = new Size(33, 14);
        this.lbl_ReqSC.TabIndex = 33;
        this.lbl_ReqSC.Text = "home";
        this.lbl_ReqTC.AutoSize = true;
        this.lbl_ReqTC.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lbl_ReqTC.ForeColor = Color.Blue;
        this.lbl_ReqTC.Location = new Point(108, 39);
        this.lbl_ReqTC.Name = "lbl_ReqTC";
        this.lbl_ReqTC.Size = new Size(33, 14);
        this.lbl_ReqTC.TabIndex = 32;
        this.lbl_ReqTC.Text = "home";
        this.label34.AutoSize = true;
        this.label34.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label34.Location = new Point(6, 57);
        this.label34.Name = "label34";
        this.label34.Size = new Size(39, 14);
        this.label34.TabIndex = 10;
        this.label34.Text = "home";
        this.label33.AutoSize = true;
        this.label33.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label33.Location = new Point(6, 39);
        this.label33.Name = "label33";
        this.label33.Size = new Size(39, 14);
        this.label33.TabIndex = 9;
        this.label33.Text = "home";
        this.label32.AutoSize = true;
        this.label32.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label32.Location = new Point(300, 19);
        this.label32.Name = "label32";
        this.label32.Size = new Size(39, 14);
        this.label32.TabIndex = 8;
        this.label32.Text = "home";
        this.label31.AutoSize = true;
        this.label31.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label31.Location = new Point(203, 19);
        this.label31.Name = "label31";
        this.label31.Size = new Size(39, 14);
        this.label31.TabIndex = 7;
        this.label31.Text = "home";
        this.label30.AutoSize = true;
        this.label30.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label30.Location = new Point(105, 19);
        this.label30.Name = "label30";
        this.label30.Size = new Size(39, 14);
        this.label30.TabIndex = 6;
        this.label30.Text = "home";
        this.groupBox2.BackColor = Color.FromArgb(237, 241, 244);
        this.groupBox2.Controls.Add(this.lbl_Slim);
        this.groupBox2.Controls.Add(this.label36);
        this.groupBox2.Controls.Add(this.lbl_Position);
        this.groupBox2.Controls.Add(this.lbl_pHeight);
        this.groupBox2.Controls.Add(this.lbl_pLength);
        this.groupBox2.Controls.Add(this.label29);
        this.groupBox2.Controls.Add(this.label28);
        this.groupBox2.Controls.Add(this.label27);
        this.groupBox2.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.groupBox2.Location = new Point(4, 302);
        this.groupBox2.Name = "groupBox2";
        this.groupBox2.Size = new Size(414, 127);
        this.groupBox2.TabIndex = 25;
        this.groupBox2.TabStop = false;
        this.groupBox2.Tag = "";
        this.groupBox2.Text = "piping";
        this.lbl_Slim.AutoSize = true;
        this.lbl_Slim.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lbl_Slim.ForeColor = Color.Blue;
        this.lbl_Slim.Location = new Point(297, 105);
        this.lbl_Slim.Name = "lbl_Slim";
        this.lbl_Slim.Size = new Size(33, 14);
        this.lbl_Slim.TabIndex = 15;
        this.lbl_Slim.Text = "home";
        this.label36.AutoSize = true;
        this.label36.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label36.Location = new Point(4, 96);
        this.label36.Name = "label36";
        this.label36.Size = new Size(39, 14);
        this.label36.TabIndex = 14;
        this.label36.Text = "home";
        this.lbl_Position.AutoSize = true;
        this.lbl_Position.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lbl_Position.ForeColor = Color.Blue;
        this.lbl_Position.Location = new Point(297, 80);
        this.lbl_Position.Name = "lbl_Position";
        this.lbl_Position.Size = new Size(33, 14);
        this.lbl_Position.TabIndex = 13;
        this.lbl_Position.Text = "home";
        this.lbl_pHeight.AutoSize = true;
        this.lbl_pHeight.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lbl_pHeight.ForeColor = Color.Blue;
        this.lbl_pHeight.Location = new Point(297, 55);
        this.lbl_pHeight.Name = "lbl_pHeight";
        this.lbl_pHeight.Size = new Size(33, 14);
        this.lbl_pHeight.TabIndex = 12;
        this.lbl_pHeight.Text = "home";
        this.lbl_pLength.AutoSize = true;
        this.lbl_pLength.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lbl_pLength.ForeColor = Color.Blue;
        this.lbl_pLength.Location = new Point(297, 31);
        this.lbl_pLength.Name = "lbl_pLength";
        this.lbl_pLength.Size = new Size(33, 14);
        this.lbl_pLength.TabIndex = 11;
        this.lbl_pLength.Text = "home";
        this.label29.AutoSize = true;
        this.label29.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label29.Location = new Point(4, 71);
        this.label29.Name = "label29";
        this.label29.Size = new Size(39, 14);
        this.label29.TabIndex = 8;
        this.label29.Text = "home";
        this.label28.AutoSize = true;
        this.label28.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label28.Location = new Point(4, 43);
        this.label28.Name = "label28";
        this.label28.Size = new Size(280, 14);
        this.label28.TabIndex = 7;
        this.label28.Text = "hight difference between outdoor and indoor unit";
        this.label27.AutoSize = true;
        this.label27.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label27.Location = new Point(4, 20);
        this.label27.Name = "label27";
        this.label27.Size = new Size(39, 14);
        this.label27.TabIndex = 6;
        this.label27.Text = "home";
        this.lbl_Refrigerant.AutoSize = true;
        this.lbl_Refrigerant.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lbl_Refrigerant.ForeColor = Color.Blue;
        this.lbl_Refrigerant.Location = new Point(99, 59);
        this.lbl_Refrigerant.Name = "lbl_Refrigerant";
        this.lbl_Refrigerant.Size = new Size(33, 14);
        this.lbl_Refrigerant.TabIndex = 24;
        this.lbl_Refrigerant.Text = "home";
        this.lbl_Comment.AutoSize = true;
        this.lbl_Comment.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lbl_Comment.ForeColor = Color.Blue;
        this.lbl_Comment.Location = new Point(99, 41);
        this.lbl_Comment.Name = "lbl_Comment";
        this.lbl_Comment.Size = new Size(33, 14);
        this.lbl_Comment.TabIndex = 23;
        this.lbl_Comment.Text = "home";
        this.lbl_Name.AutoSize = true;
        this.lbl_Name.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lbl_Name.ForeColor = Color.Blue;
        this.lbl_Name.Location = new Point(99, 24);
        this.lbl_Name.Name = "lbl_Name";
        this.lbl_Name.Size = new Size(33, 14);
        this.lbl_Name.TabIndex = 22;
        this.lbl_Name.Text = "home";
        this.label4.AutoSize = true;
        this.label4.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label4.Location = new Point(8, 59);
        this.label4.Name = "label4";
        this.label4.Size = new Size(39, 14);
        this.label4.TabIndex = 21;
        this.label4.Text = "home";
        this.groupBox1.BackColor = Color.FromArgb(237, 241, 244);
        this.groupBox1.Controls.Add(this.panel4);
        this.groupBox1.Controls.Add(this.lbl_OutTmp_H);
        this.groupBox1.Controls.Add(this.lbl_InTmp_H);
        this.groupBox1.Controls.Add(this.label26);
        this.groupBox1.Controls.Add(this.lbl_InTmp_C);
        this.groupBox1.Controls.Add(this.label25);
        this.groupBox1.Controls.Add(this.label24);
        this.groupBox1.Controls.Add(this.label23);
        this.groupBox1.Controls.Add(this.lbl_OutTmp_C);
        this.groupBox1.Controls.Add(this.label22);
        this.groupBox1.Controls.Add(this.label21);
        this.groupBox1.Controls.Add(this.label20);
        this.groupBox1.Controls.Add(this.lbl_HC);
        this.groupBox1.Controls.Add(this.lbl_TC);
        this.groupBox1.Controls.Add(this.label19);
        this.groupBox1.Controls.Add(this.label18);
        this.groupBox1.Controls.Add(this.lbl_IndrNos);
        this.groupBox1.Controls.Add(this.label17);
        this.groupBox1.Controls.Add(this.label16);
        this.groupBox1.Controls.Add(this.lbl_ActCapa_H);
        this.groupBox1.Controls.Add(this.lbl_ActCapa_C);
        this.groupBox1.Controls.Add(this.label15);
        this.groupBox1.Controls.Add(this.label14);
        this.groupBox1.Controls.Add(this.label13);
        this.groupBox1.Controls.Add(this.lbl_Capa_H);
        this.groupBox1.Controls.Add(this.lbl_Capa_C);
        this.groupBox1.Controls.Add(this.label12);
        this.groupBox1.Controls.Add(this.label11);
        this.groupBox1.Controls.Add(this.label10);
        this.groupBox1.Controls.Add(this.label5);
        this.groupBox1.Controls.Add(this.lbl_Comb_Max);
        this.groupBox1.Controls.Add(this.lbl_Comb_act);
        this.groupBox1.Controls.Add(this.lbl_PS);
        this.groupBox1.Controls.Add(this.lbl_Model);
        this.groupBox1.Controls.Add(this.lbl_Type);
        this.groupBox1.Controls.Add(this.label9);
        this.groupBox1.Controls.Add(this.label8);
        this.groupBox1.Controls.Add(this.label7);
        this.groupBox1.Controls.Add(this.label6);
        this.groupBox1.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.groupBox1.Location = new Point(4, 76);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Size = new Size(414, 224);
        this.groupBox1.TabIndex = 20;
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = "model";
        this.panel4.Controls.Add(this.lbl_Partial_H);
        this.panel4.Controls.Add(this.label40);
        this.panel4.Controls.Add(this.lbl_Partial_C);
        this.panel4.Controls.Add(this.label39);
        this.panel4.Controls.Add(this.label38);
        this.panel4.Location = new Point(1, 190);
        this.panel4.Name = "panel4";
        this.panel4.Size = new Size(409, 25);
        this.panel4.TabIndex = 52;
        this.lbl_Partial_H.AutoSize = true;
        this.lbl_Partial_H.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lbl_Partial_H.ForeColor = Color.Blue;
        this.lbl_Partial_H.Location = new Point(360, 6);
        this.lbl_Partial_H.Name = "lbl_Partial_H";
        this.lbl_Partial_H.Size = new Size(33, 14);
        this.lbl_Partial_H.TabIndex = 55;
        this.lbl_Partial_H.Text = "home";
        this.label40.AutoSize = true;
        this.label40.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label40.Location = new Point(266, 6);
        this.label40.Name = "label40";
        this.label40.Size = new Size(48, 14);
        this.label40.TabIndex = 56;
        this.label40.Text = "heating";
        this.lbl_Partial_C.AutoSize = true;
        this.lbl_Partial_C.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lbl_Partial_C.ForeColor = Color.Blue;
        this.lbl_Partial_C.Location = new Point(220, 6);
        this.lbl_Partial_C.Name = "lbl_Partial_C";
        this.lbl_Partial_C.Size = new Size(33, 14);
        this.lbl_Partial_C.TabIndex = 54;
        this.lbl_Partial_C.Text = "home";
        this.label39.AutoSize = true;
        this.label39.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label39.Location = new Point(132, 6);
        this.label39.Name = "label39";
        this.label39.Size = new Size(47, 14);
        this.label39.TabIndex = 53;
        this.label39.Text = "cooling";
        this.label38.AutoSize = true;
        this.label38.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label38.Location = new Point(3, 6);
        this.label38.Name = "label38";
        this.label38.Size = new Size(72, 14);
        this.label38.TabIndex = 52;
        this.label38.Text = "combnation";
        this.lbl_OutTmp_H.AutoSize = true;
        this.lbl_OutTmp_H.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lbl_OutTmp_H.ForeColor = Color.Blue;
        this.lbl_OutTmp_H.Location = new Point(361, 173);
        this.lbl_OutTmp_H.Name = "lbl_OutTmp_H";
        this.lbl_OutTmp_H.Size = new Size(35, 14);
        this.lbl_OutTmp_H.TabIndex = 45;
        this.lbl_OutTmp_H.Text = "35.0C";
        this.lbl_InTmp_H.AutoSize = true;
        this.lbl_InTmp_H.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lbl_InTmp_H.ForeColor = Color.Blue;
        this.lbl_InTmp_H.Location = new Point(359, 191);
        this.lbl_InTmp_H.Name = "lbl_InTmp_H";
        this.lbl_InTmp_H.Size = new Size(33, 14);
        this.lbl_InTmp_H.TabIndex = 50;
        this.lbl_InTmp_H.Text = "home";
        this.lbl_InTmp_H.Visible = false;
        this.label26.AutoSize = true;
        this.label26.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label26.Location = new Point(267, 191);
        this.label26.Name = "label26";
        this.label26.Size = new Size(48, 14);
        this.label26.TabIndex = 51;
        this.label26.Text = "heating";
        this.label26.Visible = false;
        this.lbl_InTmp_C.AutoSize = true;
        this.lbl_InTmp_C.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lbl_InTmp_C.ForeColor = Color.Blue;
        this.lbl_InTmp_C.Location = new Point(219, 191);
        this.lbl_InTmp_C.Name = "lbl_InTmp_C";
        this.lbl_InTmp_C.Size = new Size(33, 14);
        this.lbl_InTmp_C.TabIndex = 49;
        this.lbl_InTmp_C.Text = "home";
        this.lbl_InTmp_C.Visible = false;
        this.label25.AutoSize = true;
        this.label25.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label25.Location = new Point(147, 191);
        this.label25.Name = "label25";
        this.label25.Size = new Size(47, 14);
        this.label25.TabIndex = 48;
        this.label25.Text = "cooling";
        this.label25.Visible = false;
        this.label24.AutoSize = true;
        this.label24.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label24.Location = new Point(3, 191);
        this.label24.Name = "label24";
        this.label24.Size = new Size(72, 14);
        this.label24.TabIndex = 47;
        this.label24.Text = "combnation";
        this.label24.Visible = false;
        this.label23.AutoSize = true;
        this.label23.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label23.Location = new Point(267, 173);
        this.label23.Name = "label23";
        this.label23.Size = new Size(48, 14);
        this.label23.TabIndex = 46;
        this.label23.Text = "heating";
        this.lbl_OutTmp_C.AutoSize = true;
        this.lbl_OutTmp_C.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lbl_OutTmp_C.ForeColor = Color.Blue;
        this.lbl_OutTmp_C.Location = new Point(221, 173);
        this.lbl_OutTmp_C.Name = "lbl_OutTmp_C";
        this.lbl_OutTmp_C.Size = new Size(35, 14);
        this.lbl_OutTmp_C.TabIndex = 44;
        this.lbl_OutTmp_C.Text = "35.0C";
        this.label22.AutoSize = true;
        this.label22.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label22.Location = new Point(99, 173);
        this.label22.Name = "label22";
        this.label22.Size = new Size(47, 14);
        this.label22.TabIndex = 43;
        this.label22.Text = "cooling";
        this.label21.AutoSize = true;
        this.label21.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label21.Location = new Point(3, 173);
        this.label21.Name = "label21";
        this.label21.Size = new Size(72, 14);
        this.label21.TabIndex = 42;
        this.label21.Text = "combnation";
        this.label20.AutoSize = true;
        this.label20.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label20.Location = new Point(266, 155);
        this.label20.Name = "label20";
        this.label20.Size = new Size(48, 14);
        this.label20.TabIndex = 41;
        this.label20.Text = "heating";
        this.lbl_HC.AutoSize = true;
        this.lbl_HC.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lbl_HC.ForeColor = Color.Blue;
        this.lbl_HC.Location = new Point(335, 155);
        this.lbl_HC.Name = "lbl_HC";
        this.lbl_HC.Size = new Size(73, 14);
        this.lbl_HC.TabIndex = 40;
        this.lbl_HC.Text = "999999Kcal/h";
        this.lbl_TC.AutoSize = true;
        this.lbl_TC.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lbl_TC.ForeColor = Color.Blue;
        this.lbl_TC.Location = new Point(190, 155);
        this.lbl_TC.Name = "lbl_TC";
        this.lbl_TC.Size = new Size(73, 14);
        this.lbl_TC.TabIndex = 39;
        this.lbl_TC.Text = "999999Kcal/h";
        this.label19.AutoSize = true;
        this.label19.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label19.Location = new Point(99, 155);
        this.label19.Name = "label19";
        this.label19.Size = new Size(47, 14);
        this.label19.TabIndex = 38;
        this.label19.Text = "cooling";
        this.label18.AutoSize = true;
        this.label18.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label18.Location = new Point(3, 155);
        this.label18.Name = "label18";
        this.label18.Size = new Size(72, 14);
        this.label18.TabIndex = 37;
        this.label18.Text = "combnation";
        this.lbl_IndrNos.AutoSize = true;
        this.lbl_IndrNos.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lbl_IndrNos.ForeColor = Color.Blue;
        this.lbl_IndrNos.Location = new Point(192, 137);
        this.lbl_IndrNos.Name = "lbl_IndrNos";
        this.lbl_IndrNos.Size = new Size(33, 14);
        this.lbl_IndrNos.TabIndex = 36;
        this.lbl_IndrNos.Text = "home";
        this.label17.AutoSize = true;
        this.label17.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label17.Location = new Point(3, 137);
        this.label17.Name = "label17";
        this.label17.Size = new Size(124, 14);
        this.label17.TabIndex = 35;
        this.label17.Text = "indoor connect count";
        this.label16.AutoSize = true;
        this.label16.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label16.Location = new Point(266, 116);
        this.label16.Name = "label16";
        this.label16.Size = new Size(48, 14);
        this.label16.TabIndex = 34;
        this.label16.Text = "heating";
        this.lbl_ActCapa_H.AutoSize = true;
        this.lbl_ActCapa_H.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lbl_ActCapa_H.ForeColor = Color.Blue;
        this.lbl_ActCapa_H.Location = new Point(335, 116);
        this.lbl_ActCapa_H.Name = "lbl_ActCapa_H";
        this.lbl_ActCapa_H.Size = new Size(33, 14);
        this.lbl_ActCapa_H.TabIndex = 33;
        this.lbl_ActCapa_H.Text = "home";
        this.lbl_ActCapa_C.AutoSize = true;
        this.lbl_ActCapa_C.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lbl_ActCapa_C.ForeColor = Color.Blue;
        this.lbl_ActCapa_C.Location = new Point(190, 116);
        this.lbl_ActCapa_C.Name = "lbl_ActCapa_C";
        this.lbl_ActCapa_C.Size = new Size(33, 14);
        this.lbl_ActCapa_C.TabIndex = 32;
        this.lbl_ActCapa_C.Text = "home";
        this.label15.AutoSize = true;
        this.label15.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label15.Location = new Point(99, 116);
        this.label15.Name = "label15";
        this.label15.Size = new Size(47, 14);
        this.label15.TabIndex = 31;
        this.label15.Text = "cooling";
        this.label14.AutoSize = true;
        this.label14.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label14.Location = new Point(3, 116);
        this.label14.Name = "label14";
        this.label14.Size = new Size(72, 14);
        this.label14.TabIndex = 30;
        this.label14.Text = "combnation";
        this.label13.AutoSize = true;
        this.label13.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label13.Location = new Point(266, 96);
        this.label13.Name = "label13";
        this.label13.Size = new Size(48, 14);
        this.label13.TabIndex = 29;
        this.label13.Text = "heating";
        this.lbl_Capa_H.AutoSize = true;
        this.lbl_Capa_H.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lbl_Capa_H.ForeColor = Color.Blue;
        this.lbl_Capa_H.Location = new Point(335, 96);
        this.lbl_Capa_H.Name = "lbl_Capa_H";
        this.lbl_Capa_H.Size = new Size(33, 14);
        this.lbl_Capa_H.TabIndex = 28;
        this.lbl_Capa_H.Text = "home";
        this.lbl_Capa_C.AutoSize = true;
        this.lbl_Capa_C.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lbl_Capa_C.ForeColor = Color.Blue;
        this.lbl_Capa_C.Location = new Point(190, 96);
        this.lbl_Capa_C.Name = "lbl_Capa_C";
        this.lbl_Capa_C.Size = new Size(33, 14);
        this.lbl_Capa_C.TabIndex = 27;
        this.lbl_Capa_C.Text = "home";
        this.label12.AutoSize = true;
        this.label12.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label12.Location = new Point(99, 96);
        this.label12.Name = "label12";
        this.label12.Size = new Size(47, 14);
        this.label12.TabIndex = 26;
        this.label12.Text = "cooling";
        this.label11.AutoSize = true;
        this.label11.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label11.Location = new Point(3, 96);
        this.label11.Name = "label11";
        this.label11.Size = new Size(72, 14);
        this.label11.TabIndex = 25;
        this.label11.Text = "combnation";
        this.label10.AutoSize = true;
        this.label10.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label10.Location = new Point(266, 77);
        this.label10.Name = "label10";
        this.label10.Size = new Size(39, 14);
        this.label10.TabIndex = 24;
        this.label10.Text = "actual";
        this.label5.AutoSize = true;
        this.label5.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label5.Location = new Point(4, 18);
        this.label5.Name = "label5";
        this.label5.Size = new Size(31, 14);
        this.label5.TabIndex = 23;
        this.label5.Text = "type";
        this.lbl_Comb_Max.AutoSize = true;
        this.lbl_Comb_Max.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lbl_Comb_Max.ForeColor = Color.Blue;
        this.lbl_Comb_Max.Location = new Point(335, 77);
        this.lbl_Comb_Max.Name = "lbl_Comb_Max";
        this.lbl_Comb_Max.Size = new Size(33, 14);
        this.lbl_Comb_Max.TabIndex = 15;
        this.lbl_Comb_Max.Text = "home";
        this.lbl_Comb_act.AutoSize = true;
        this.lbl_Comb_act.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lbl_Comb_act.ForeColor = Color.Blue;
        this.lbl_Comb_act.Location = new Point(190, 77);
        this.lbl_Comb_act.Name = "lbl_Comb_act";
        this.lbl_Comb_act.Size = new Size(33, 14);
        this.lbl_Comb_act.TabIndex = 14;
        this.lbl_Comb_act.Text = "home";
        this.lbl_PS.AutoSize = true;
        this.lbl_PS.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lbl_PS.ForeColor = Color.Blue;
        this.lbl_PS.Location = new Point(95, 56);
        this.lbl_PS.Name = "lbl_PS";
        this.lbl_PS.Size = new Size(33, 14);
        this.lbl_PS.TabIndex = 13;
        this.lbl_PS.Text = "home";
        this.lbl_Model.AutoSize = true;
        this.lbl_Model.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lbl_Model.ForeColor = Color.Blue;
        this.lbl_Model.Location = new Point(95, 37);
        this.lbl_Model.Name = "lbl_Model";
        this.lbl_Model.Size = new Size(33, 14);
        this.lbl_Model.TabIndex = 12;
        this.lbl_Model.Text = "home";
        this.lbl_Type.AutoSize = true;
        this.lbl_Type.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lbl_Type.ForeColor = Color.Blue;
        this.lbl_Type.Location = new Point(95, 18);
        this.lbl_Type.Name = "lbl_Type";
        this.lbl_Type.Size = new Size(33, 14);
        this.lbl_Type.TabIndex = 11;
        this.lbl_Type.Text = "home";
        this.label9.AutoSize = true;
        this.label9.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label9.Location = new Point(99, 77);
        this.label9.Name = "label9";
        this.label9.Size = new Size(39, 14);
        this.label9.TabIndex = 10;
        this.label9.Text = "actual";
        this.label8.AutoSize = true;
        this.label8.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label8.Location = new Point(3, 77);
        this.label8.Name = "label8";
        this.label8.Size = new Size(72, 14);
        this.label8.TabIndex = 9;
        this.label8.Text = "combnation";
        this.label7.AutoSize = true;
        this.label7.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label7.Location = new Point(3, 56);
        this.label7.Name = "label7";
        this.label7.Size = new Size(21, 14);
        this.label7.TabIndex = 8;
        this.label7.Text = "ps";
        this.label6.AutoSize = true;
        this.label6.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label6.Location = new Point(3, 37);
        this.label6.Name = "label6";
        this.label6.Size = new Size(42, 14);
        this.label6.TabIndex = 7;
        this.label6.Text = "model";
        this.label3.AutoSize = true;
        this.label3.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label3.Location = new Point(8, 41);
        this.label3.Name = "label3";
        this.label3.Size = new Size(39, 14);
        this.label3.TabIndex = 5;
        this.label3.Text = "home";
        this.label2.AutoSize = true;
        this.label2.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label2.Location = new Point(8, 24);
        this.label2.Name = "label2";
        this.label2.Size = new Size(39, 14);
        this.label2.TabIndex = 4;
        this.label2.Text = "home";
        this.label1.Dock = DockStyle.Top;
        this.label1.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label1.ForeColor = Color.White;
        this.label1.ImageAlign = ContentAlignment.MiddleLeft;
        this.label1.Location = new Point(0, 0);
        this.label1.Name = "label1";
        this.label1.Size = new Size(420, 23);
        this.label1.TabIndex = 2;
        this.label1.TextAlign = ContentAlignment.MiddleLeft;
        this.evviren_ListView1.AddcheckBox = false;
        this.evviren_ListView1.Anchor = AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
        this.evviren_ListView1.DataSourse = null;
        this.evviren_ListView1.ExceptIndoor = 0;
        this.evviren_ListView1.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.evviren_ListView1.ItemSelectEvent = false;
        this.evviren_ListView1.Location = new Point(761, 28);
        this.evviren_ListView1.MultiSelect = false;
        this.evviren_ListView1.Name = "evviren_ListView1";
        this.evviren_ListView1.Size = new Size(239, 390);
        this.evviren_ListView1.TabIndex = 6;
        this.evviren_TreeView1.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
        this.evviren_TreeView1.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.evviren_TreeView1.Location = new Point(423, 2);
        this.evviren_TreeView1.Name = "evviren_TreeView1";
        this.evviren_TreeView1.NodeDragDropEvent = true;
        this.evviren_TreeView1.NodeDragEvent = true;
        this.evviren_TreeView1.NodeRemoveEvent = false;
        this.evviren_TreeView1.NodeSelectEvent = false;
        this.evviren_TreeView1.selectedNode = null;
        this.evviren_TreeView1.Size = new Size(310, 585);
        this.evviren_TreeView1.TabIndex = 7;
        this.pcbx_Unit.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
        this.pcbx_Unit.BackColor = Color.FromArgb(237, 241, 244);
        this.pcbx_Unit.Location = new Point(764, 416);
        this.pcbx_Unit.Name = "pcbx_Unit";
        this.pcbx_Unit.Size = new Size(235, 170);
        this.pcbx_Unit.TabIndex = 20;
        this.pcbx_Unit.TabStop = false;
        this.label35.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.label35.AutoSize = true;
        this.label35.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.label35.Location = new Point(760, 9);
        this.label35.Name = "label35";
        this.label35.Size = new Size(39, 14);
        this.label35.TabIndex = 21;
        this.label35.Text = "home";
        this.pcbx_ArrwLeft.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.pcbx_ArrwLeft.Location = new Point(737, 165);
        this.pcbx_ArrwLeft.Name = "pcbx_ArrwLeft";
        this.pcbx_ArrwLeft.Size = new Size(17, 22);
        this.pcbx_ArrwLeft.TabIndex = 33;
        this.pcbx_ArrwLeft.TabStop = false;
        this.pcbx_ArrwRight.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.pcbx_ArrwRight.Location = new Point(737, 204);
        this.pcbx_ArrwRight.Name = "pcbx_ArrwRight";
        this.pcbx_ArrwRight.Size = new Size(17, 22);
        this.pcbx_ArrwRight.TabIndex = 34;
        this.pcbx_ArrwRight.TabStop = false;
        this.AutoScaleDimensions = new SizeF(96f, 96f);
        this.AutoScaleMode = AutoScaleMode.Dpi;
        base.ClientSize = new Size(1016, 713);
        base.Controls.Add(this.tsBtn);
        base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
        base.KeyPreview = true;
        base.Name = "Outdoor_Form";
        base.Load += Outdoor_Form_Load;
        base.KeyDown += Outdoor_Form_KeyDown;
        base.Controls.SetChildIndex(this.panel2, 0);
        base.Controls.SetChildIndex(this.tsBtn, 0);
        this.panel2.ResumeLayout(false);
        this.panel2.PerformLayout();
        this.tsBtn.ResumeLayout(false);
        this.tsBtn.PerformLayout();
        this.panel3.ResumeLayout(false);
        this.panel3.PerformLayout();
        this.groupBox4.ResumeLayout(false);
        this.groupBox4.PerformLayout();
        ((ISupportInitialize)this.pcbx_Indoor).EndInit();
        this.groupBox3.ResumeLayout(false);
        this.groupBox3.PerformLayout();
        this.groupBox2.ResumeLayout(false);
        this.groupBox2.PerformLayout();
        this.groupBox1.ResumeLayout(false);
        this.groupBox1.PerformLayout();
        this.panel4.ResumeLayout(false);
        this.panel4.PerformLayout();
        ((ISupportInitialize)this.pcbx_Unit).EndInit();
        ((ISupportInitialize)this.pcbx_ArrwLeft).EndInit();
        ((ISupportInitialize)this.pcbx_ArrwRight).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
