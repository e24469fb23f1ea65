/*
 * Builds the transmission-line settings form. The constructor loads the outdoor, indoor, RB,
 * reference and signal-amplifier tables from the database, and the Load handler copies the
 * VRF-status systems into a work table, selects the first one and rebuilds the shared
 * signal-amplifier node table. merge_SA_Node_VRF_Node builds that node table from the database SA
 * node rows and recalculated segment data. It then appends indoor units and controllers that those
 * rows do not cover, numbering each appended row with a running SA_Seqno. The form reads and
 * writes shared static state in Utils (the VRF system data set and the SA info and node tables)
 * and in XMLFileAccess (the sort mode), so the sort mode must be stored before the merge runs.
 * When no node has a segment or division yet, Load runs the auto-connect handler for each VRF
 * system that still has no segment, while g_InitFlag is still true.
 */
using Inst_Const.CustomTool;
using Inst_Const.Modure;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace Inst_Const.Forms
{
    public partial class F51_TransmissionLine_Set : Form
    {
        /// <summary>
        /// Overall status returned by SignalAmpUtilsEx.UpdateStatus during Load; it starts as
        /// Normal.
        /// </summary>
        private SignalAmpUtilsEx.SignalAmpMsgID errorMsgID = SignalAmpUtilsEx.SignalAmpMsgID.Normal;

        /// <summary>
        /// Schema-only copy of the first table of Utils._dstVRFsystem, taken when the form object
        /// is created, so that data set must already hold its table before construction; Load fills
        /// it with the rows whose VRF_Status is VRF.
        /// </summary>
        DataTable gdt_VRFsystem_Work = Utils._dstVRFsystem.Tables[0].Clone();
        public bool g_AutoFlag = false;          // M54オートアドレス
        /// <summary>
        /// Set true at the start of Load and false on its last line, so it is true during the
        /// automatic connection calls made while loading.
        /// </summary>
        private bool g_InitFlag = true;
        /// <summary>
        /// Message text that Load hands to the status strip through StsStrp_NG after
        /// setErrorMessage has run.
        /// </summary>
        private string g_ErrorMessage = "";

        // セグメントユニットエラー設定
        SignalAmpUtilsEx.SignalAmpMsgID[] segmentErrorMsgID = new SignalAmpUtilsEx.SignalAmpMsgID[32];
        SignalAmpSegmentUnitEx[] segmentUnits;

        // セグメント、分岐ソート要素一致
        private bool sortItemSelectFlag = false;

        private List<TreeNode> tnSelectedNodes;
        private bool bSegmentAdd;

        #region M54
        // DB取得テーブル
        DataTable dTbl_D_Outdoor = new DataTable();
        /// <summary>
        /// Each table and view pair starts as an empty instance and is replaced in init_Control, so
        /// these fields are not null before loading.
        /// </summary>
        DataView dView_D_Outdoor = new DataView();
        DataTable dTbl_D_Indoor = new DataTable();
        DataView dView_D_Indoor = new DataView();
        DataTable dTbl_D_ConnectRBInfo = new DataTable();
        DataView dView_D_ConnectRBInfo = new DataView();
        DataTable dTbl_M_RbUnit = new DataTable();
        DataView dView_M_RbUnit = new DataView();
        DataTable dTbl_D_VRF_Ref = new DataTable();
        DataView dView_D_VRF_Ref = new DataView();
        DataTable dTbl_M_SA_Info = new DataTable();
        DataView dView_M_SA_Info = new DataView();
        #endregion

        #region コントロール
        private IContainer components;
        private DataGridViewEx dtg_VRF_List;
        private DataGridViewTextBoxColumn No;
        private DataGridViewTextBoxColumn System_Name;
        private DataGridViewTextBoxColumn Comment;
        private DataGridViewTextBoxColumn Lon;
        private Panel panelVRF;
        private Button OKbtn;
        private Button Cancelbtn;
        private StatusStrip stsStrip;
        private Label label4;
        private TableLayoutPanel tableLayoutPanelSA;
        private GroupBox groupBox_Wiring;
        private RadioButton RadioBtn_Parallel;
        private RadioButton RadioBtn_Serial;
        private ComboBox sortComboBox;
        private Button AutoConnectBtn;
        private CheckBox checkBoxConfirm;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn VRF_Name;
        private DataGridViewTextBoxColumn min;
        private DataGridViewTextBoxColumn count;
        private DataGridViewTextBoxColumn maxSA;
        private DataGridViewTextBoxColumn maxSF;
        private GroupBox groupBox_Signal;
        private RadioButton radioButton_Add;
        private RadioButton radioButton_Not;
        private Panel panelSA;
        private DataGridViewEx dtg_SAList;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn SystemName;
        private DataGridViewTextBoxColumn SA_Comment;
        private Label lbl_SA_Name;
        private Label label9;
        private ToolStrip tsBtn;
        private ToolStripButton tsBtn_Add;
        private ToolStripButton tsBtn_Del;
        private Button SA_ListDown;
        private Button SA_ListUp;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx1;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx2;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx3;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx4;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx5;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx6;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx7;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx8;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx9;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx10;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx11;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx12;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx13;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx14;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx15;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx16;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx17;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx18;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx19;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx20;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx21;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx22;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx23;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx24;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx25;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx26;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx27;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx28;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx29;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx30;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx31;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx32;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx33;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx34;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx35;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx36;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx37;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx38;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx39;
        private SignalAmpSegmentUnitEx signalAmpSegmentUnitEx40;
        private ImageList imageList1;
        private MultiSelectTreeviewSeg multiSelectTreeview1;
        #endregion

        /// <summary>
        /// Win32 ShowScrollBar: wBar selects the horizontal bar, the vertical bar or both, and a
        /// nonzero bShow shows them while zero hides them.
        /// </summary>
        [DllImport("user32", EntryPoint = "ShowScrollBar")]
        public static extern int ShowScrollBar(IntPtr handle, int wBar, int bShow);

        public F51_TransmissionLine_Set()
        {
            InitializeComponent();
            // Pads the right side of the SA layout panel by the system's vertical scroll bar
            // width.
            Padding padding = tableLayoutPanelSA.Padding;
            padding.Right = SystemInformation.VerticalScrollBarWidth;
            tableLayoutPanelSA.Padding = padding;
            //TSボタンバックカラー修正用
            tsBtn.Renderer = new Modure.CustomRenderer();            //ツールストリップ色設定
            // Runs inside the constructor, so the database tables and the shared Utils SA tables
            // are loaded before the Load event fires.
            init_Control();						// 画面初期化

            // 位置調整
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// コントロール初期なデータを読込
        /// </summary>
        private void init_Control()
        {
            // メニューアイコン設定
            MenuStrip_Image();

            #region M54
            // 室外機
            dTbl_D_Outdoor = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_Outdoor();
            // A new view is built for each newly loaded table, because a DataView stays bound to
            // the table it was created over and would otherwise keep showing the old empty table.
            dView_D_Outdoor = new DataView(dTbl_D_Outdoor);

            // 室内機
            dTbl_D_Indoor = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_Indoor();
            dView_D_Indoor = new DataView(dTbl_D_Indoor);

            // 室外機ユニット
            dTbl_D_ConnectRBInfo = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_ConnectRBInfo", "Series, Outdr_Index, CnectOrder", "");
            dView_D_ConnectRBInfo = new DataView(dTbl_D_ConnectRBInfo);

            // RBユニットマスタ
            dTbl_M_RbUnit = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("M_RbUnit", "Series, OutDR_Type, NozzleNos, Rb_model", "");
            dView_M_RbUnit = new DataView(dTbl_M_RbUnit);

            // サブリストデータ(GroupNo=0)
            dTbl_D_VRF_Ref = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_VRF_Reference", "RefNo", "");
            dView_D_VRF_Ref = new DataView(dTbl_D_VRF_Ref);

            dTbl_M_SA_Info = ClsSTC_GLB.STC_GLB.mgo_Dba.get_M_SA_Info(Utils._Series);
            dView_M_SA_Info = new DataView(dTbl_M_SA_Info);

            // The shared SA info and node tables are loaded here; during Load,
            // merge_SA_Node_VRF_Node reloads the info table and replaces the node table.
            Utils._dtbl_D_SA_Info = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_SA_Info", "", "");
            Utils._dtbl_D_SA_Node = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_SA_Node", "", "");
            #endregion
        }

        /// <summary>
        /// 初期ロード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void F51_TransmissionLine_Set_Load(object sender, EventArgs e)
        {
            g_InitFlag = true;
            this.dtg_VRF_List.RowCount = 4;
            this.dtg_VRF_List.IsSetColor = false;
            this.dtg_VRF_List.SelectionMode = DataGridViewSelectionMode.FullRowSelect;//
            g_selectedSegment = 1;		// 選択セグメント初期化
            setControlLanguage();		// 多外国語適用

            this.setImageList();        //リストビュー用イメージリスト登録

            // セグメントユニットの初期化
            initSignalAmpSegmentUnitSetting();
            initAutoAddressButton();
            // セグメント設定
            if (getVRFReferenceValue(enum_VRF_RefKey.SignalAmpNotAdd, 0) == 0)
            {
                // A stored SignalAmpNotAdd value of 0 checks radioButton_Not whichever wiring
                // button is checked; any other value checks radioButton_Add.
                if (RadioBtn_Serial.Checked)
                {
                    radioButton_Not.Checked = true;
                }
                else
                {
                    radioButton_Not.Checked = true;
                }
            }
            else
            {
                radioButton_Add.Checked = true;
            }


            // セグメントユニットの取得
            resetSignalAmpSegmentUnitSetting();
            // 必要情報取得
            foreach (DataRow r in Utils._dstVRFsystem.Tables[0].Select(string.Format("VRF_Status = {0}", (int)EnumCollection.VRFSystem.VRF)))
            {
                // ImportRow copies each row's values into the work table and leaves the shared
                // data set unchanged.
                gdt_VRFsystem_Work.ImportRow(r);		// コピー
            }
            // 一つ以上あれば先頭を選択状態とする
            if (gdt_VRFsystem_Work.Rows.Count > 0)
            {
                // When there are no VRF-status rows, g_selectedVRFIndex keeps whatever value it
                // already had.
                g_selectedVRFIndex = int.Parse(gdt_VRFsystem_Work.Rows[0]["VRF_Index"].ToString());
            }

            // A nonzero _CD_WiredAuto checks checkBoxConfirm and zero leaves it unchecked.
            int i_CD_WiredAuto = Utils._CD_WiredAuto;

            // オートアドレス情報
            checkBoxConfirm.Checked = (i_CD_WiredAuto == 0 ? false : true);  //Ext_CD509アドレス自動確認    OFF:0 ON:1

            // The sort mode must be stored before the merge below, because the merge passes
            // XMLFileAccess.g_SA_Sort_Mode to CalcSASegment.
            Inst_Const.Modure.XMLFileAccess.g_SA_Sort_Mode = getSortMode(g_selectedVRFIndex);
            setSortComboBox();
            // Replaces the shared node table with the merged table built for the selected system.
            Utils._dtbl_D_SA_Node = merge_SA_Node_VRF_Node(g_selectedVRFIndex);
            // コントローラ位置
            Modure.XMLFileAccess.SetSASegment(0, true);		// ｺﾝﾄﾛｰﾗのセグメント設定

            // ステータス定義
            ClsSTC_GLB.STC_GLB.initStsStrp(stsStrip);

            setAutoAddressButtonEnable();

            // エラー表示
            errorMsgID = SignalAmpUtilsEx.UpdateStatus(g_selectedVRFIndex, ref segmentErrorMsgID);
            // UpdateStatus fills one message ID per segment into segmentErrorMsgID and returns the
            // overall one; the status strip then receives the text that setErrorMessage builds for
            // Normal.
            setErrorMessage(SignalAmpUtilsEx.SignalAmpMsgID.Normal);
            ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, g_ErrorMessage);

            // ＶＲＦグリッドビュー
            DispVRFSystemListGrid();

            // シグナルアンプリスト情報
            SignalAmpUtilsEx.InitSignalAmpDataGridSetting(dtg_SAList);
            SignalAmpUtilsEx.DispSignalAmpModelName(lbl_SA_Name, g_selectedVRFIndex, g_selectedSegment);
            dispSignalAmpList();        // ユニットリスト


            multiSelectTreeview1.Tag = "0-0";
            // イメージリスト設定
            multiSelectTreeview1.ImageList = imageList1;
            // イベントハンドラ設定
            multiSelectTreeview1.MouseClick += this.SegmentUnit_MouseClick;     // ユニット選択
            multiSelectTreeview1.ItemDrag += this.treeView_ItemDrag;                      //
            multiSelectTreeview1.DragEnter += this.treeView_DragEnter;						// ツリー配置イベント
            multiSelectTreeview1.DragDrop += this.SegmentUnit_TreeViewSegment_DragDrop;   //
            multiSelectTreeview1.Layout += this.treeView_Layout;           // ツリーレイアウト


            // 未設置ユニット表示
            this.dispUnsetUnit(0);
            // ツリー表示
            this.dispSegmentList();
            // セグメント表示上部位置設定
            setSegmentTopPosition();
            // Auto ConnectBtn押下処理
            var isAutoAddress = false;

            // If any node has a positive segment or division, segments are treated as already
            // assigned and the automatic connection below is skipped.
            var segmentView = new DataView(Utils._dtbl_D_SA_Node);
            segmentView.RowFilter = "SA_Segment>0 OR SA_Divide>0";
            if (segmentView.Count == 0)
            {
                isAutoAddress = true;
            }

            if (isAutoAddress)
            {
                // Systems are visited from the highest VRF_Index down, and g_selectedVRFIndex is
                // set on every pass, so it ends on the lowest index; for example, indexes 1, 2 and
                // 3 are handled as 3, 2, 1 and leave 1 selected.
                var vrfView = new DataView(Utils._dstVRFsystem.Tables[0]);
                vrfView.Sort = "VRF_Index";
                for (int vi = vrfView.Count - 1; vi >= 0; vi--)
                {
                    g_selectedVRFIndex = Convert.ToInt32(vrfView[vi]["VRF_Index"]);
                    // Reuses segmentView with a per-system filter; the view still watches the node
                    // table object it was created over above.
                    segmentView.RowFilter = string.Format("VRF_Index={0} AND SA_Segment>0", g_selectedVRFIndex);
                    if (segmentView.Count == 0)
                    {
                        // g_AutoFlag is set true before each call and is not reset in this loop.
                        g_AutoFlag = true;
                        AutoConnectBtn_Click(sender, e);
                    }
                }
            }
            g_InitFlag = false;
        }


        /// <summary>
        /// 必要なもの（ＳＡ　＋　ルート上のＣＴＲＬ）だけを抜き出してデータ統合
        /// </summary>
        /// <param name="pi_VRF_Index"></param>
        private DataTable merge_SA_Node_VRF_Node(int pi_VRF_Index)
        {
            // ワイヤード方式
            var segmentType = Inst_Const.Modure.XMLFileAccess.GetWireType(pi_VRF_Index, RadioBtn_Parallel.Checked);

            //DBから取り出し(0-0の室外機（本来室外機がないとあり得ない）を除いた分)
            var tbl_db = ClsSTC_GLB.STC_GLB.mgo_Dba.get_SA_NodeData(Utils._Series);
            // View over the raw database rows. Its RowFilter is reassigned several times below,
            // and in the controller branch it can also serve as the row source.
            var tbl_check = new DataView(tbl_db);
            if (tbl_check.Count == 0)
            {
                // With no database rows the empty result is returned as is, which skips segment
                // calculation and the indoor and controller additions.
                return tbl_db;
            }

            // セグメント計算して入れなおし
            Inst_Const.Modure.XMLFileAccess.CalcSASegment(Inst_Const.Modure.XMLFileAccess.g_SA_Sort_Mode, segmentType, pi_VRF_Index, false);

            // Created after CalcSASegment over the shared Utils._dtbl_D_SA_Node, so it shows that
            // table's contents as they are at this point.
            DataView view2 = new DataView(Utils._dtbl_D_SA_Node);
            DataTable work = new DataTable();
            // 定義
            for (int j = 0; j < tbl_db.Columns.Count; j++)
            {
                // Only column names and types are copied, not keys or constraints, so work takes
                // values in the same column order as tbl_db.
                DataColumn cm = new DataColumn();
                cm.ColumnName = tbl_db.Columns[j].ColumnName;
                cm.DataType = tbl_db.Columns[j].DataType;
                work.Columns.Add(cm);
            }
            DataView view = new DataView(tbl_db);
            // Next SA_Seqno to hand out; each row added to work takes this value and then
            // increments it.
            int sano = 1;
            // Keyed by CTRL-{VRF_Index}-{Node_Uname}. The value is the tbl_check row when no
            // matching row was found in tbl_db, otherwise null; later a null value reads the
            // controller from tbl_check and a non-null value reads it from view2.
            var l_CTRL_NodeMap = new Dictionary<string, DataRowView>();
            bool bUseCntrlFlag = false;
            // 使用するコントローラを抽出
            for (int i = 0; i < tbl_check.Count; i++)
            {
                // Reset for each row, so one row's result cannot carry into the next.
                bUseCntrlFlag = false;
                //検索条件方法によって検索条件を変更
                int l_VRF_Index = Convert.ToInt32(tbl_check[i]["VRF_Index"]);
                int l_CntrllrID = Convert.ToInt32(tbl_check[i]["CntrllrID"]);
                int l_Outdr_Index = Convert.ToInt32(tbl_check[i]["Outdr_Index"]);
                int l_Outdr_Type = Convert.ToInt32(tbl_check[i]["Outdr_Type"]);
                int l_CnectOrder = Convert.ToInt32(tbl_check[i]["CnectOrder"]);
                string l_Node_Uname = tbl_check[i]["Node_Uname"].ToString();
                string l_Node_Name_F = tbl_check[i]["Node_Name_F"].ToString();
                if (l_Outdr_Type == 0)					// コントローラ
                {
                    // Looks in tbl_db for a row with the same system, controller ID, type and node
                    // name; a count of zero marks this controller's map value as the row itself.
                    view.RowFilter = string.Format("VRF_Index={0} AND CntrllrID={1} AND Outdr_Type={2} AND Node_Uname={3}", l_VRF_Index, l_CntrllrID, l_Outdr_Type, Utils.StringAdd(l_Node_Uname));
                    if (view.Count == 0)
                    {
                        bUseCntrlFlag = true;
                    }

                    string l_Node_Info = string.Format("CTRL-{0}-{1}", l_VRF_Index, l_Node_Uname);
                    // Only the first row for a key is stored, so later rows with the same key do
                    // not change its value.
                    if (!l_CTRL_NodeMap.ContainsKey(l_Node_Info))
                    {
                        l_CTRL_NodeMap.Add(l_Node_Info, bUseCntrlFlag ? tbl_check[i] : null);
                    }
                }
            }
            // CTRLをセット
            bUseCntrlFlag = false;
            // Any non-null map value switches to rebuilding work row by row; otherwise the
            // database rows are copied unchanged.
            foreach (var dicData in l_CTRL_NodeMap)
            {
                string l_Node_Info = dicData.Key;
                DataRowView dr = dicData.Value;
                if (dr != null)
                {
                    bUseCntrlFlag = true;
                    break;
                }
            }
            if (!bUseCntrlFlag)
            {
                // Copy replaces the column-only table built above with a full copy of tbl_db,
                // schema and rows.
                work = tbl_db.Copy();
                // Clears the filter left by the controller loop and sorts by SA_Seqno descending,
                // so the largest sequence number comes first; if it is 7, appended rows start at
                // 8.
                view.RowFilter = string.Empty;
                view.Sort = "SA_Seqno DESC";
                sano = Convert.ToInt32(view[0]["SA_Seqno"]) + 1;
                // SAセグメントは0のまま
            }
            else
            {
                // Sequence numbers restart at 1 because work is rebuilt from nothing in this
                // branch.
                sano = 1;
                // Largest segment seen so far among copied outdoor-unit rows, carried across all
                // map entries.
                int l_Room_Length = 0;
                DataView l_View = new DataView();
                foreach (var dicData in l_CTRL_NodeMap)
                {
                    string l_Node_Info = dicData.Key;
                    DataRowView dr = dicData.Value;
                    // The key splits into the tag at [0], the VRF_Index at [1] and the node name
                    // at [2].
                    var nodeInfo = l_Node_Info.Split('-');
                    if (nodeInfo[0] == "CTRL")
                    {
                        // A null map value reads from tbl_check, and a non-null value reads from
                        // the shared node table through view2.
                        l_View = dr == null ? tbl_check : view2;
                        l_View.RowFilter = string.Format("VRF_Index={0} AND Node_Uname={1}", nodeInfo[1], Utils.StringAdd(nodeInfo[2]));
                        if (l_View.Count != 0)
                        {
                            // Only the first match is copied, column by column by position, so the
                            // source table's columns must line up with tbl_db's.
                            DataRow row2 = work.NewRow();
                            for (int i = 0; i < tbl_db.Columns.Count; i++)
                            {
                                row2[i] = l_View[0][i];
                            }
                            // The sequence is renumbered in map order; segment and division are
                            // taken from the source row as integers.
                            row2["SA_Seqno"] = sano++;
                            row2["SA_Segment"] = Convert.ToInt32(l_View[0]["SA_Segment"]);
                            row2["SA_Divide"] = Convert.ToInt32(l_View[0]["SA_Divide"]);
                            work.Rows.Add(row2);

                        }
                    }
                    else
                    {
                        l_View = dr == null ? tbl_check : view2;
                        // Selects the system's outdoor-unit rows (Outdr_Type above 0) for the
                        // outdoor index in the key, copied in SA_Seqno order.
                        l_View.RowFilter = string.Format("VRF_Index={0} AND Outdr_Index={1} AND Outdr_Type>0", nodeInfo[1], nodeInfo[2]);
                        l_View.Sort = "SA_Seqno";
                        for (int i = 0; i < l_View.Count; i++)
                        {
                            DataRow row2 = work.NewRow();
                            for (int j = 0; j < tbl_db.Columns.Count; j++)
                            {
                                row2[j] = l_View[i][j];
                            }
                            row2["SA_Seqno"] = sano++;
                            // Segments never decrease along the sequence: source segments 2, 1 and
                            // 3 are written as 2, 2 and 3.
                            row2["SA_Segment"] = Math.Max(l_Room_Length, Convert.ToInt32(l_View[i]["SA_Segment"]));
                            row2["SA_Divide"] = Convert.ToInt32(l_View[i]["SA_Divide"]);
                            work.Rows.Add(row2);
                            // Tracks the largest raw segment so far, which sets the floor for the
                            // rows that follow.
                            if (l_Room_Length < Convert.ToInt32(l_View[i]["SA_Segment"]))
                            {
                                l_Room_Length = Convert.ToInt32(l_View[i]["SA_Segment"]);
                            }
                        }
                    }
                }
            }
            // D_SA_INFO取得
            Utils._dtbl_D_SA_Info = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_SA_Info", "", "");

            ///////////////////////////////////////////
            //室内機の追加
            ///////////////////////////////////////////
            var v_Indoor_Node = new DataView(Utils._dstVRFNode.Tables[0]);
            // Only shared VRF node rows whose Level_H equals 1 are considered for indoor
            // additions.
            v_Indoor_Node.RowFilter = string.Format("Level_H=1");
            for (int inode = 0; inode < v_Indoor_Node.Count; inode++)
            {
                // tbl_dbに含まれない室内機データのみ追加する。
                tbl_check.RowFilter = string.Format("Series={0} AND Outdr_Index={1} AND Node_Uname={2}",
                                       Utils.StringAdd(v_Indoor_Node[inode]["Series"].ToString()),
                                       Convert.ToInt32(v_Indoor_Node[inode]["Outdr_Index"]),
                                        Utils.StringAdd(v_Indoor_Node[inode]["Outdr_UName"].ToString()));

                // A node is added only when no database row has the same series and outdoor index
                // and a Node_Uname equal to the node's Outdr_UName.
                if (tbl_check.Count <= 0)
                {
                    // add_D_SA_Node appends rows to work starting at sano and returns how many it
                    // added, and sano moves past them.
                    int lcount = add_D_SA_Node(work, v_Indoor_Node[inode], sano);
                    sano = sano + lcount;
                }
            }

            ///////////////////////////////////////////
            //ＣＴＲＬノードの追加
            ///////////////////////////////////////////
            DataView v_controller = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_VRF_Controller(""));
            // Sorting brings rows with equal ControllerNo, ControllerID and ControllerX together,
            // so the change check below can see repeated entries in a row.
            v_controller.Sort = "ControllerNo, ControllerID, ControllerX";
            // Values of the last controller row added. Because the trackers start at 0, a first
            // row whose four values are all zero counts as already added.
            int work_VRF_Index = 0;
            int work_ControllerNo = 0;
            int work_ControllerID = 0;
            int work_ControllerX = 0;
            for (int i = 0; i < v_controller.Count; i++)
            {
                // The name is ControllerName, a space, then ControllerX, the same form written to
                // Node_Uname below; a name ABC with X of 2 gives "ABC 2".
                string l_Node_UName = string.Format("{0} {1}", v_controller[i]["ControllerName"].ToString(), v_controller[i]["ControllerX"]);
                // tbl_dbに含まれるCTRLとして扱うものは個別追加しない
                tbl_check.RowFilter = string.Format("VRF_Index={0} AND CntrllrID={1} AND Node_Uname={2}",
                                            Convert.ToInt32(v_controller[i]["VRF_Index"]),
                                            Convert.ToInt32(v_controller[i]["ControllerID"]),
                                            Utils.StringAdd(l_Node_UName));
                // Controllers that already match a database row are not added again.
                if (tbl_check.Count <= 0)
                {
                    // A row is added only when one of the four key values differs from the
                    // previously added controller, so repeated entries that follow one another
                    // produce one row.
                    if (work_VRF_Index != Convert.ToInt32(v_controller[i]["VRF_Index"]) ||
                        work_ControllerNo != Convert.ToInt32(v_controller[i]["ControllerNo"]) ||
                        work_ControllerID != Convert.ToInt32(v_controller[i]["ControllerID"]) ||
                        work_ControllerX != Convert.ToInt32(v_controller[i]["ControllerX"]))
                    {
                        work_VRF_Index = Convert.ToInt32(v_controller[i]["VRF_Index"]);
                        work_ControllerNo = Convert.ToInt32(v_controller[i]["ControllerNo"]);
                        work_ControllerID = Convert.ToInt32(v_controller[i]["ControllerID"]);
                        work_ControllerX = Convert.ToInt32(v_controller[i]["ControllerX"]);
                        DataRow row2 = work.NewRow();
                        row2["VRF_Index"] = v_controller[i]["VRF_Index"];
                        row2["SA_Seqno"] = sano++;
                        // New controller rows get no segment or division and zero outdoor fields;
                        // their Outdr_Type of 0 is the value the first loop treats as a
                        // controller.
                        row2["SA_Segment"] = 0;
                        row2["SA_Divide"] = 0;
                        row2["Series"] = v_controller[i]["Series"];
                        row2["CntrllrID"] = v_controller[i]["ControllerID"];
                        row2["Outdr_Index"] = 0;
                        row2["Outdr_Type"] = 0;
                        row2["CnectOrder"] = 0;
                        row2["Node_Index"] = 0;
                        row2["Node_Kind"] = v_controller[i]["Prefix"];
                        row2["Node_Uname"] = v_controller[i]["ControllerName"] + " " + work_ControllerX.ToString();
                        row2["Parent_Node_Uname"] = string.Empty;
                        row2["Node_Name_F"] = v_controller[i]["CtrlName"];
                        row2["Node_Name_G"] = v_controller[i]["CtrlName"];
                        row2["Node_Name_X"] = v_controller[i]["CtrlName"];
                        row2["Unit_Count"] = 1;
                        row2["Node_Status"] = 0;
                        work.Rows.Add(row2);
                    }
                }
            }
            // The returned table carries the same TableName as the database result.
            work.TableName = tbl_db.TableName;
            return work;
        }
    }
}
