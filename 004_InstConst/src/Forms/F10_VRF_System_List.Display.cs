/*
 * Fills the VRF system list screen: up to 16 summary panels, one per VRF system, and a grid of
 * outdoor units whose network converters belong to no system. dispVRFGroup gets its label arrays
 * from setControllAray, walks VRF_Index values upward, and for each system found takes counts from
 * getOutdoorCount, the RB and SA tables and getVRFReferenceValue, colouring labels against fixed
 * limits. DispUnregistedList builds the grid columns in Format_DGV_List, then dtg_VRFList_Disp
 * follows outdoor, indoor, network detail, network and node rows, and hands each unregistered
 * outdoor unit to dgv_SystemList_UnregistList. dtg_VRFList_Disp sets the dView_D_Network and
 * dView_D_NwDetail fields, which dgv_SystemList_UnregistList later re-filters. dispVRFGroup turns
 * every system name orange when the grid already holds rows, so its colours depend on whether the
 * grid was filled first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using static Inst_Const.ClsSTC_GLB;
using Inst_Const.CustomTool;
using Inst_Const.Modure;
using System.ComponentModel;

namespace Inst_Const.Forms
{
    public partial class F10_VRF_System_List : Base_Form
    {
        #region パブリック関数
        /// <summary>
        /// アプリケーション⇒VRF_Function
        /// システムリストビュー表示
        /// 　VRF_Funcitonに移行
        /// </summary>
        private void dispVRFGroup()
        {
            //アプリケーション⇒VRF_Function　移行
            setControllAray(out VRFGroup, out lblVRF_Name, out lblOutdoor_cnt, out lblIndoor_cnt
                            , out lblDtlOutdoor_cnt, out lblDtlIndoor_cnt, out lblDtlRB_cnt, out lblDtlLon_cnt, out lblDtlNWConv_cnt, out lblDtlSA_cnt);

            // The panel and label arrays built by setControllAray hold exactly 16 entries, so the
            // global count is capped in place before it is used as a loop bound.
            if (g_VRF_Count > 16)
            {
                g_VRF_Count = 16;
            }
            bool bVRF00Error = false;
            // iFind is the VRF_Index being searched for, while i is the panel slot. They only
            // advance together when a system is found. Example: with systems 1 and 3, panel 0
            // shows index 1, index 2 is skipped, and panel 1 shows index 3.
            int iFind = 1;
            // i is advanced only at the bottom of the body, so a missing VRF_Index consumes no
            // panel.
            for (int i = 0; i < g_VRF_Count;)
            {
                // The panel is made visible before the lookup, so a slot stays shown even while
                // its index is still being searched for.
                VRFGroup[i].Visible = true;

                // The system table is queried again on each pass and narrowed to a single
                // VRF_Index by the row filter below.
                System.Data.DataView wVRFName = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.get_VRF_SystemData(Utils._Series));
                wVRFName.RowFilter = "VRF_Index = " + iFind.ToString();
                if (wVRFName.Count == 0)
                {
                    // An index with no system row is skipped. Only iFind moves here, so the same
                    // panel slot is reused for the next index.
                    iFind++;
                    continue;
                }
                // The node view starts unfiltered. The RB loop below checks VRF_Index itself, and
                // later row filters narrow the same view.
                DataView wdtViewVRFNode = new DataView(Utils._dstVRFNode.Tables[0]);
                int OutdoorCount;
                int iIndoorCount;
                // Outdoor and indoor totals come from one pass over the node table; see
                // getOutdoorCount for how each node kind adds to them.
                getOutdoorCount(iFind, out OutdoorCount, out iIndoorCount);
                //UTYP-VRF10_システムタブ横表示(135座標)_20130719.xlsx（以下Excel）修正仕様内 
                //     ２．システム名 Ｘ座標118→142へ移動
                lblVRF_Name[i].Text = wVRFName[0]["VRF_Name"].ToString();
                //全体システムリストの系統VRF名表示について
                lblVRF_Name[i].ForeColor = (OutdoorCount == 0) ? Color.Orange : Color.Black;
                if (!bVRF00Error)
                {
                    // Only the first system with no outdoor units sets this message. Later limit
                    // errors in this loop overwrite g_ErrorMessage, so the last error found is
                    // what remains.
                    if (OutdoorCount == 0)
                    {
                        bVRF00Error = true;
                        g_ErrorMessage = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language((int)scrLanguage.MESSAGE, 1, 1, 2);    //機器が登録されていない系統がある
                    }
                }
                // int.Parse throws if the Lon column is empty or not numeric. Any non-zero value
                // lowers the indoor limit below.
                int LonNen = int.Parse(wVRFName[0]["Lon"].ToString());   //1=長尺配管

                // Limits are 100 outdoor units, and 400 indoor units or 128 when Lon is non-zero.
                int Maxsu = 100;
                int Indoor = 400;
                if (LonNen != 0)
                {
                    Indoor = 128;
                }
                // The label reads count/limit, for example "3/100".
                lblOutdoor_cnt[i].Text = OutdoorCount.ToString() + "/" + Maxsu.ToString();
                lblOutdoor_cnt[i].BackColor = Color.White;
                // Within the limit the count is orange only when it is zero; above the limit it
                // turns red and the system name turns red too.
                if (OutdoorCount <= Maxsu)
                {
                    lblOutdoor_cnt[i].ForeColor = (OutdoorCount == 0) ? Color.Orange : Color.Black;
                }
                else
                {
                    lblOutdoor_cnt[i].ForeColor = Color.Red;
                    // The limit is inserted into the localized message template through
                    // string.Format.
                    g_ErrorMessage = string.Format(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language((int)scrLanguage.MESSAGE, 1, 1, 9), Maxsu.ToString());
                    lblVRF_Name[i].ForeColor = Color.Red;
                }
                DataView wViewRB = new DataView(Utils._dstD_ConnectRBInfo.Tables[0]);
                int iRBCount = 0;
                // The RB count looks only at this system's nodes that hang directly under it
                // (NetConv_Index 0). It counts RB rows whose RBInfo is 0, 2, 3 or 4. Example:
                // RBInfo values 0, 1 and 2 give a count of 2.
                for (int i2 = 0; i2 < wdtViewVRFNode.Count; i2++)
                {
                    if (Convert.ToInt32(wdtViewVRFNode[i2]["VRF_Index"]) == iFind && Convert.ToInt32(wdtViewVRFNode[i2]["NetConv_Index"]) == 0)
                    {
                        DataView wRBDataView = CM.MakeDtView_RB_Unit(wdtViewVRFNode[i2]["Outdr_Index"].ToString());
                        if (wRBDataView.Count > 0)
                        {
                            for (int i3 = 0; i3 < wRBDataView.Count; i3++)
                            {
                                // int.Parse throws on an empty RBInfo value.
                                int wkRBInfo = int.Parse(wRBDataView[i3]["RBInfo"].ToString());
                                if (wkRBInfo == 0)
                                {
                                    iRBCount++;   //RB本体
                                }
                                else if (wkRBInfo == 2 || wkRBInfo == 3 || wkRBInfo == 4)
                                {
                                    iRBCount++;   //RB点数
                                }
                            }
                        }
                    }
                }

                // The indoor label follows the same count/limit pattern, with a limit of 400 or
                // 128. Example: 130 indoor units on a long-piping system shows "130/128" in red.
                lblIndoor_cnt[i].Text = iIndoorCount.ToString() + "/" + Indoor.ToString();
                lblIndoor_cnt[i].BackColor = Color.White;
                if (iIndoorCount <= Indoor)
                {
                    // A zero outdoor count still makes the indoor count orange, matching the
                    // system name.
                    lblIndoor_cnt[i].ForeColor = (OutdoorCount == 0) ? Color.Orange : Color.Black;
                }
                else
                {
                    lblIndoor_cnt[i].ForeColor = Color.Red;
                    g_ErrorMessage = string.Format(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language((int)scrLanguage.MESSAGE, 1, 1, 10), Indoor.ToString());
                    lblVRF_Name[i].ForeColor = Color.Red;
                }
                // The detail labels show bare counts, red above the same limits. The name also
                // turns red on an indoor overflow; this repeats what the overflow branch above
                // already does.
                lblDtlOutdoor_cnt[i].Text = OutdoorCount.ToString();
                lblDtlOutdoor_cnt[i].BackColor = Color.White;
                if (OutdoorCount <= Maxsu)
                {
                    lblDtlOutdoor_cnt[i].ForeColor = Color.Black;
                }
                else
                {
                    lblDtlOutdoor_cnt[i].ForeColor = Color.Red;
                }
                lblDtlIndoor_cnt[i].Text = iIndoorCount.ToString();
                lblDtlIndoor_cnt[i].BackColor = Color.White;
                if (iIndoorCount <= Indoor)
                {
                    lblDtlIndoor_cnt[i].ForeColor = Color.Black;
                }
                else
                {
                    lblDtlIndoor_cnt[i].ForeColor = Color.Red;
                    lblVRF_Name[i].ForeColor = Color.Red;
                }
                lblDtlRB_cnt[i].Text = iRBCount.ToString();

                lblDtlLon_cnt[i].Text = LonNen.ToString();
                // Network converter count: Network nodes of this system that sit under a converter
                // (NetConv_Index not 0). The sort does not change the count.
                wdtViewVRFNode.RowFilter = "VRF_Index = " + iFind.ToString() + " AND Node_Kind='Network' AND NetConv_Index <> 0";
                wdtViewVRFNode.Sort = "NetConv_Index, Level_H";
                lblDtlNWConv_cnt[i].Text = wdtViewVRFNode.Count.ToString();
                lblDtlNWConv_cnt[i].ForeColor = Color.Black;

                // The filter is widened to all converter-level nodes of the system, sorted so that
                // each converter's rows come together in Level_H order for the scan below.
                wdtViewVRFNode.RowFilter = "VRF_Index = " + iFind.ToString() + " AND NetConv_Index <> 0";
                wdtViewVRFNode.Sort = "NetConv_Index, Level_H";
                // wBefore tracks the current NetConv_Index and wAfter the last Level_H seen. A
                // final wAfter below 2 marks the converter tree as incomplete.
                int wBefore = 0; int wAfter = 0;
                for (int i2 = 0; i2 < wdtViewVRFNode.Count; i2++)
                {
                    // Example: one converter with rows at Level_H 1 then 2 leaves wAfter at 1 and
                    // then 2, so there is no warning. A single row at Level_H 1 leaves wAfter at
                    // 1, which gives orange.
                    if (wBefore != Convert.ToInt32(wdtViewVRFNode[i2]["NetConv_Index"]) || wAfter != 2)
                    {
                        wBefore = Convert.ToInt32(wdtViewVRFNode[i2]["NetConv_Index"]);
                        // A row whose Level_H equals the current wAfter while wAfter is below 2
                        // forces wAfter to 1 and stops the scan. For example, a first row at
                        // Level_H 0 matches the starting 0.
                        if (wAfter < 2 && wAfter == Convert.ToInt32(wdtViewVRFNode[i2]["Level_H"]))
                        {
                            wAfter = 1;
                            break;
                        }
                        else
                        {
                            wAfter = Convert.ToInt32(wdtViewVRFNode[i2]["Level_H"]);
                        }
                    }
                }
                // The orange warning applies only when the system has converter rows at all.
                if (wdtViewVRFNode.Count > 0 && wAfter < 2)
                {
                    lblVRF_Name[i].ForeColor = Color.Orange;
                    lblDtlNWConv_cnt[i].ForeColor = Color.Orange;
                }

                // Any row in the unregistered grid turns every listed system name orange.
                if (dgv_SystemList.Rows.Count > 0)
                {
                    lblVRF_Name[i].ForeColor = Color.Orange;
                }

                // SA rows for all systems are loaded on each pass, then narrowed by the address
                // mode stored in D_VRF_Reference.
                DataView wdtViewSA_Info = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_D_SA_Info(""));
                int iSAAddressSetType = getVRFReferenceValue(enum_VRF_RefKey.SignalAmpAutoAddress);
                int iSANoSetting = getVRFReferenceValue(enum_VRF_RefKey.SignalAmpNotAdd);
                int SACount = 0;
                // Mode 0 counts rows with a non-empty SA_Uname. Mode 1 counts rows with SA_Status
                // 0, and also requires SA_Divide > 0 when the not-add setting is 0. Any other mode
                // leaves SACount at 0.
                switch (iSAAddressSetType)
                {
                    case 0:
                        // 自動アドレス
                        wdtViewSA_Info.RowFilter = string.Format("VRF_Index={0} AND SA_Uname<>''", iFind);
                        SACount = wdtViewSA_Info.Count;
                        break;
                    case 1:
                        // SAグループ番号
                        wdtViewSA_Info.RowFilter = (iSANoSetting == 0) ? string.Format("VRF_Index={0} AND SA_Divide>0 AND SA_Status=0", iFind) : string.Format("VRF_Index={0} AND SA_Status=0", iFind); //SA機器集計対象(連動無し)
                        SACount = wdtViewSA_Info.Count;
                        break;
                }
                lblDtlSA_cnt[i].Text = SACount.ToString();

                // Both counters advance only after a system has been shown.
                iFind++;
                i++;
            }
        }

        /// <summary>
        /// アプリケーション⇒VRF_Function
        /// VRFリストのReference指定レコード取得
        /// 　VRF_Funcitonに移行
        /// </summary>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        private int getVRFReferenceValue(enum_VRF_RefKey key, int defaultValue = 0)
        {
            System.Data.DataView wkTbl = null;

            // The whole D_VRF_Reference table is read on every call and filtered by the numeric
            // key. Only the first matching row is used, and defaultValue is returned when no row
            // has that RefNo.
            wkTbl = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_VRF_Reference", "RefNo", ""));
            int refValue = defaultValue;

            wkTbl.RowFilter = string.Format("RefNo = {0}", (int)key);

            if (wkTbl.Count > 0)
            {
                refValue = Convert.ToInt32(wkTbl[0]["RefValue"]);
            }

            return refValue;
        }

        /// <summary>
        /// VRFシステムリストの室外機台数取得
        /// 　VRF_Funcitonに移行
        /// </summary>
        /// <param name="piVRF_Index"></param>
        /// <param name="iOutdoorCount"></param>
        /// <param name="iIndoorCount"></param>
        private void getOutdoorCount(int piVRF_Index, out int iOutdoorCount, out int iIndoorCount)
        {
            // Both totals start at zero, so a system with no matching nodes reports 0 and 0.
            iOutdoorCount = 0;
            iIndoorCount = 0;
            DataView wtViewModelOutdoor = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_VRF_OutdoorMS(""));
            // Every node row is scanned, and rows of other VRF_Index values are ignored. Example:
            // one outdoor node whose model's highest Conpo_No is 3, with 10 indoor units, plus one
            // Network node gives 4 outdoor and 10 indoor.
            foreach (DataRow wrow1 in Utils._dstVRFNode.Tables[0].Rows)
            {
                if (Convert.ToInt32(wrow1["VRF_Index"]) == piVRF_Index)
                {
                    // Only outdoor nodes directly under the system add indoor units. An outdoor
                    // node under a converter adds nothing here.
                    if (wrow1["Node_Kind"].ToString() == "Outdoor" && Convert.ToInt32(wrow1["NetConv_Index"]) == 0)
                    {
                        if (wrow1["OutDR_Model"].ToString() != string.Empty)
                        {
                            // With the model rows sorted by Conpo_No descending, the loop takes
                            // only the first row, which is the largest Conpo_No. If no master row
                            // matches the model, nothing is added.
                            wtViewModelOutdoor.RowFilter = "OutDR_Model = " + wrow1["OutDR_Model"].ToString();
                            wtViewModelOutdoor.Sort = "Conpo_No DESC";
                            foreach (DataRowView wrow in wtViewModelOutdoor)       //モデルで絞込み、合計系列データの一番Conpo_Noの多いものを使用
                            {
                                iOutdoorCount = iOutdoorCount + Convert.ToInt32(wrow["Conpo_No"]);
                                break;
                            }
                        }
                        else
                        {
                            // An outdoor node with no model counts as one unit.
                            iOutdoorCount = iOutdoorCount + 1;
                        }
                        // The indoor count is the number of indoor rows returned for this outdoor
                        // index.
                        DataView wView = CM.MakeDtView_Indoor(wrow1["Outdr_Index"].ToString());
                        iIndoorCount = iIndoorCount + wView.Count;
                    }
                    if (wrow1["Node_Kind"].ToString() == "Network")
                    {
                        // Each Network node adds one to the outdoor total, whatever its
                        // NetConv_Index.
                        iOutdoorCount = iOutdoorCount + 1;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Control配置処理
        /// </summary>
        /// <param name="VRFGroup"></param>
        /// <param name="lblVRF_Name"></param>
        /// <param name="lblOutdoor_cnt"></param>
        /// <param name="lblIndoor_cnt"></param>
        /// <param name="lblDtlOutdoor_cnt"></param>
        /// <param name="lblDtlIndoor_cnt"></param>
        /// <param name="lblDtlRB_cnt"></param>
        /// <param name="lblDtlLon_cnt"></param>
        /// <param name="lblDtlNWConv_cnt"></param>
        /// <param name="lblDtlSA_cnt"></param>
        private void setControllAray(out GroupBox[] VRFGroup, out Label[] lblVRF_Name, out Label[] lblOutdoor_cnt, out Label[] lblIndoor_cnt
                                     , out Label[] lblDtlOutdoor_cnt, out Label[] lblDtlIndoor_cnt, out  Label[] lblDtlRB_cnt, out  Label[] lblDtlLon_cnt, out  Label[] lblDtlNWConv_cnt, out  Label[] lblDtlSA_cnt)
        {
            // All ten arrays are sized 16, the same cap that dispVRFGroup applies to g_VRF_Count.
            // They are passed on to SetControllArraySub after allocation.
            VRFGroup = new GroupBox[16];
            lblVRF_Name = new Label[16];
            lblOutdoor_cnt = new Label[16];
            lblIndoor_cnt = new Label[16];
            lblDtlOutdoor_cnt = new Label[16];
            lblDtlIndoor_cnt = new Label[16];
            lblDtlRB_cnt = new Label[16];
            lblDtlLon_cnt = new Label[16];
            lblDtlNWConv_cnt = new Label[16];
            lblDtlSA_cnt = new Label[16];

            SetControllArraySub(VRFGroup, lblVRF_Name, lblOutdoor_cnt, lblIndoor_cnt
                                    , lblDtlOutdoor_cnt, lblDtlIndoor_cnt, lblDtlRB_cnt, lblDtlLon_cnt, lblDtlNWConv_cnt, lblDtlSA_cnt);
        }

        #region 未登録一覧
        /// <summary>
        /// The columns must exist before rows are added, because rows are added by position into
        /// the five columns.
        /// </summary>
        private void DispUnregistedList()
        {
            //一覧の初期化
            Format_DGV_List();
            //一覧にデータ表示
            dtg_VRFList_Disp();
        }

        //2015/11/06 一覧関連処理 Start
        /// <summary>
        /// 一覧フォーマット
        /// </summary>
        private void Format_DGV_List()
        {
            DataGridViewEx DGV = dgv_SystemList;
            // The grid is rebuilt from nothing on each call, so repeated displays don't stack up
            // columns.
            DGV.Columns.Clear();    //カラムクリア
            
            DGV.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            DGV.ColumnHeadersHeight = 40;
            DGV.RowTemplate.Height = 20;    //標準の行の高さ
            DGV.AllowUserToResizeColumns = false;   //ユーザーによるカラム幅設定変更を無効
            DGV.AllowUserToResizeRows = false;      //ユーザーによるカラム高設定変更を無効
                        
            // Rows are added unbound as five-element arrays, so column order is what places each
            // value. The DataPropertyName values don't decide placement here.
            DataGridViewTextBoxColumn dgvTxtColumn;     //テキストボックス列
            //"No."カラム
            dgvTxtColumn = new DataGridViewTextBoxColumn();
            dgvTxtColumn.DataPropertyName = "xNo";
            dgvTxtColumn.Name = "No";
            dgvTxtColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvTxtColumn.ReadOnly = true;   //編集不可
            dgvTxtColumn.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dgvTxtColumn.Width = 40;
            dgvTxtColumn.HeaderText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language((int)scrLanguage.SCR_F10_VRF_SYSTEM_LIST, 1, 5, 1);    //"No."
            DGV.Columns.Add(dgvTxtColumn);

            //"系列"カラム
            dgvTxtColumn = new DataGridViewTextBoxColumn();
            dgvTxtColumn.DataPropertyName = "xSeries";
            dgvTxtColumn.Name = "Series";
            dgvTxtColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvTxtColumn.ReadOnly = true;   //編集不可
            dgvTxtColumn.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dgvTxtColumn.Width = 60;
            dgvTxtColumn.HeaderText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language((int)scrLanguage.SCR_F10_VRF_SYSTEM_LIST, 1, 5, 2);    //"系列"
            DGV.Columns.Add(dgvTxtColumn);

            //"室外機名称"カラム
            dgvTxtColumn = new DataGridViewTextBoxColumn();
            dgvTxtColumn.DataPropertyName = "xOutdoor";
            dgvTxtColumn.Name = "Name";
            dgvTxtColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvTxtColumn.ReadOnly = true;   //編集不可
            dgvTxtColumn.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dgvTxtColumn.Width = 120;
            dgvTxtColumn.HeaderText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language((int)scrLanguage.SCR_F10_VRF_SYSTEM_LIST, 1, 5, 3);    //"室外機名称"
            DGV.Columns.Add(dgvTxtColumn);

            //"機種"カラム
            dgvTxtColumn = new DataGridViewTextBoxColumn();
            dgvTxtColumn.DataPropertyName = "xmodel";
            dgvTxtColumn.Name = "Model";
            dgvTxtColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvTxtColumn.ReadOnly = true;   //編集不可
            dgvTxtColumn.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dgvTxtColumn.Width = 100;
            dgvTxtColumn.HeaderText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language((int)scrLanguage.SCR_F10_VRF_SYSTEM_LIST, 1, 5, 4);    //"機種"
            DGV.Columns.Add(dgvTxtColumn);

            //"室内機系内台数"カラム
            dgvTxtColumn = new DataGridViewTextBoxColumn();
            dgvTxtColumn.DataPropertyName = "xIndoor";
            dgvTxtColumn.Name = "Number of indoor Count";
            dgvTxtColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvTxtColumn.ReadOnly = true;   //編集不可
            dgvTxtColumn.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dgvTxtColumn.Width = 90;
            dgvTxtColumn.HeaderText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language((int)scrLanguage.SCR_F10_VRF_SYSTEM_LIST, 1, 5, 5);    //"室内機合数"
            DGV.Columns.Add(dgvTxtColumn);

            //一覧ヘッダフォーマット
            DataGridViewCellStyle style = DGV.DefaultCellStyle.Clone();
            style.Font = new Font(style.Font.FontFamily, style.Font.Size, FontStyle.Bold);
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style.WrapMode = DataGridViewTriState.True;
            DGV.ColumnHeadersDefaultCellStyle = style;
            DGV.MultiSelect = false;
            DGV.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            DGV.ReadOnly = true;
        }

        /// <summary>
        /// 一覧にテーブルデータ表示
        /// </summary>
        private void dtg_VRFList_Disp()
        {
            DataGridView DGV = dgv_SystemList;
            // Outdoor rows are sorted by Series and Outdr_Index. The node view keeps all rows and
            // is re-filtered for each converter below.
            DataView dView1 = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_Outdoor());
            dView1.Sort = "Series, Outdr_Index";
            DataView dView3 = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_VRF_Node", "", ""));
            DataView dView4 = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_Indoor());

            //ネットワークコンバータ
            dTbl_D_Network = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_Network", "", "");
            dView_D_Network = new DataView(dTbl_D_Network);
            //ネットワークコンバータ下刈り分岐
            dTbl_D_NwDetail = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_NetworkDetail", "", "");
            dView_D_NwDetail = new DataView(dTbl_D_NwDetail);
            //OPTN
            DataView dView2 = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_OutdrOption", "Series,Outdr_Index,Kind,SeqNo,Optn_ID", ""));
            //Excluded
            DataView dView5 = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_VRF_Excluded", "", ""));
            DataView dView6 = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.get_OutdoorVRFData(""));
            dView6.RowFilter = "VRF_Index = 0";
            dView6.Sort = "Series, Outdr_Index";
            List<SeriesOtdrPart> wMulti = new List<SeriesOtdrPart>(); //20200612 SGFext

            dView1.Sort = "Series, Outdr_Index";
            if (dView1.Count > 0)
            {
                //MainOutdoor
                for (int j = 0; j < dView1.Count; j++)
                {
                    // Chain per outdoor unit: its indoor rows, network detail rows whose
                    // InOutDR_Index equals the indoor index, the network rows of that NetW_Index,
                    // then the node row for the converter's extension number.
                    int iOutdrIndex = Convert.ToInt32(dView1[j]["Outdr_Index"].ToString());
                    string strSeries = dView1[j]["Series"].ToString();
                    dView4.RowFilter = string.Format("Series={0} AND Outdr_Index={1}"
                                                   , Utils.StringAdd(strSeries)
                                                   , dView1[j]["Outdr_Index"].ToString());
                    dView4.Sort = "Series, Outdr_Index, INDR_Index";
                    if (dView4.Count > 0)
                    {
                        for (int k = 0; k < dView4.Count; k++)
                        {
                            int iInOutIndex = Convert.ToInt32(dView4[k]["Indr_Index"].ToString());
                            //室外機に連なるコンバータ
                            //F10_ネットワーク下刈り分岐テーブル
                            dView_D_NwDetail.RowFilter = string.Format("Series={0} AND InOutDR_Index={1}"
                                                         , Utils.StringAdd(strSeries)
                                                         , iInOutIndex);
                            dView_D_NwDetail.Sort = "Series, NetW_Index, InOutDR_Index";
                            if (dView_D_NwDetail.Count > 0)
                            {
                                for (int l = 0; l < dView_D_NwDetail.Count; l++)
                                {
                                    int iNetW_Index = Convert.ToInt32(dView_D_NwDetail[l]["NetW_Index"].ToString());
                                    //F10_ネットワーク区分テーブル
                                    dView_D_Network.RowFilter = string.Format("Series={0} AND NetW_Index={1}"
                                                                , Utils.StringAdd(strSeries)
                                                                , iNetW_Index.ToString());
                                    dView_D_Network.Sort = "Series, NetW_Index";
                                    if (dView_D_Network.Count > 0)
                                    {
                                        for (int i2 = 0; i2 < dView_D_Network.Count; i2++)
                                        {
                                            dView3.RowFilter = string.Format("Series={0} AND Outdr_Index={1} AND NetConv_Index={2}"
                                                             , Utils.StringAdd(strSeries)
                                                             , iOutdrIndex.ToString()
                                                             , dView_D_Network[i2]["NetW_ExtnNo"]);
                                            dView3.Sort = "Series, Outdr_Index, NetConv_Index";
                                            // A converter counts as unregistered when it has no
                                            // node row, or its first node row has VRF_Index 0.
                                            if (dView3.Count == 0 || Convert.ToInt32(dView3[0]["VRF_Index"].ToString()) == 0)
                                            {
                                                //20200612 SGFext/SiGMA-Fextから展開された伝送コンバータ未登録を未登録一覧に表示
                                                SeriesOtdrPart wSeriesOtdrPart = new SeriesOtdrPart(strSeries, iOutdrIndex);
                                                // wMulti records each Series and outdoor pair
                                                // already listed so that several converters leading
                                                // to one outdoor unit add it once. List.IndexOf
                                                // compares with Equals, so this check depends on how
                                                // SeriesOtdrPart defines equality.
                                                if (wMulti.IndexOf(new SeriesOtdrPart(strSeries, iOutdrIndex)) == -1)
                                                {
                                                    DataView dView3w = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.get_OutdoorVRFData(""));
                                                    dView3w.RowFilter = string.Format("Series={0} AND Outdr_Index={1}"
                                                                    , Utils.StringAdd(strSeries)
                                                                    , iOutdrIndex.ToString());
                                                    dView3w.Sort = "Series, Outdr_Index, NetConv_Index";
                                                    // No indoor table is passed and the sum is 0, so the
                                                    // indoor column reads "0" for the current series and
                                                    // "-" for any other. Every VRF data row of this
                                                    // outdoor unit is added.
                                                    dgv_SystemList_UnregistList(DGV, dView3w, null, dView2, dView5, 0);
                                                    wMulti.Add(wSeriesOtdrPart);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // After the sort, column 0 is renumbered 1..n, so "No." follows the display order and
            // replaces the numbers set when the rows were added.
            DGV.Sort(new DataGridViewComparer(SortOrder.Ascending));
            for (int i = 0; i < DGV.Rows.Count; i++)
            {
                DGV.Rows[i].Cells[0].Value = (i + 1);
            }
            DGV.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // The first row is selected only when the grid has rows, since Rows[0] would throw on
            // an empty grid.
            if (DGV.RowCount > 0)
            {
                DGV.Rows[0].Selected = true;
            }
        }

        /// <summary>
        /// 未使用一覧一覧にデータ表示
        /// </summary>
        /// <param name="dgv">表示一覧DataGridView</param>
        /// <param name="wdtVewVRF">室外機情報DataView</param>
        /// <param name="dViewIndoorTable">室内機情報</param>
        /// <param name="dViewOutdoorOpt">室外機OPTION情報</param>
        /// <param name="dViewVRF_Excluded">追加分配管2分岐禁止情報</param>
        /// <param name="iIndoorSum">室内機台数</param>
        private void dgv_SystemList_UnregistList(DataGridView dgv, DataView wdtVewVRF, DataView dViewIndoorTable, DataView dViewOutdoorOpt, DataView dViewVRF_Excluded, int iIndoorSum)
        {
            // iRowCount counts only the rows actually added, so skipped rows don't use up a
            // number.
            int iRowCount = 0;
            for (int i = 0; i < wdtVewVRF.Count; i++)
            {
                DataRow wDR = wdtVewVRF[i].Row;
                string St0 = (iRowCount + 1).ToString();
                string St1 = wDR["Series"].ToString();
                string St2 = wDR["Outdr_UName"].ToString();
                string St2A = wDR["OutDR_Name_G"].ToString();   //室外機名称
                string St3;
                // With an indoor table, a row from another series is kept only if it has an indoor
                // unit, that unit has a network detail row, and that row's network record exists.
                // Otherwise the row is skipped before it is added.
                if (dViewIndoorTable != null)
                {
                    dViewIndoorTable.RowFilter = string.Format("Series = {0} AND Outdr_Index = {1}"
                                         , Utils.StringAdd(St1), wDR["Outdr_Index"].ToString());
                    // Example: for the current series with 5 matching indoor rows the column shows
                    // "5"; for another series it shows "-".
                    St3 = (St1 == Utils._Series) ? dViewIndoorTable.Count.ToString() : "-";
                    if (St1 == Utils._Series)
                    {
                    }
                    else
                    {
                        if (dViewIndoorTable.Count == 0)
                        {
                            continue;
                        }
                        // Only the first indoor row is used to look up the network link.
                        dView_D_NwDetail.RowFilter = string.Format("Series={0} AND InOutDr_Index={1}"
                                                   , Utils.StringAdd(St1)
                                                   , dViewIndoorTable[0]["INDR_Index"].ToString());
                        if (dView_D_NwDetail.Count == 0)
                        {
                            continue;
                        }
                        dView_D_Network.RowFilter = string.Format("Series={0} AND NetW_Index={1}"
                                                  , Utils.StringAdd(St1)
                                                  , dView_D_NwDetail[0]["NetW_Index"].ToString());
                        if (dView_D_Network.Count == 0)
                        {
                            continue;
                        }
                    }
                }
                else
                {
                    St3 = (St1 == Utils._Series) ? iIndoorSum.ToString() : "-";
                }
                // The row is added before the option check, because the grey colouring below
                // indexes the grid by the added row's index.
                int iAddedRow = dgv.Rows.Add(new object[] { St0, St1, St2, St2A, St3 });
                //OPTNにJAPATAN同梱登録機器が含まれる場合は一覧の色をｸﾞﾚｰで表示する
                bool bCheckOpt = false;
                // The outdoor unit is greyed when any of its option IDs has a row in
                // D_VRF_Excluded for the same series.
                dViewOutdoorOpt.RowFilter = string.Format("Series = {0} AND Outdr_Index = {1}"
                                      , Utils.StringAdd(wDR["Series"].ToString()), wDR["Outdr_Index"].ToString());
                for (int j = 0; j < dViewOutdoorOpt.Count; j++)
                {
                    dViewVRF_Excluded.RowFilter = string.Format("Series = {0} AND Optn_ID = {1}"
                                              , Utils.StringAdd(wDR["Series"].ToString()), dViewOutdoorOpt[j]["Optn_ID"].ToString());
                    if (dViewVRF_Excluded.Count > 0)
                    {
                        bCheckOpt = true;
                        break;
                    }
                }

                // A row from another series is also greyed when it has exactly one indoor row and
                // that row's noNetWGr is 1. The empty-string test stops Convert.ToInt32 from being
                // applied to a blank value.
                if (!bCheckOpt && St1 != Utils._Series && dViewIndoorTable != null)
                {
                    if (dViewIndoorTable.Count == 1)
                    {
                        if (dViewIndoorTable[0]["noNetWGr"].ToString() != string.Empty
                            && Convert.ToInt32(dViewIndoorTable[0]["noNetWGr"]) == 1)
                        {
                            bCheckOpt = true;
                        }
                    }
                }


                if (bCheckOpt)
                {
                    for (int j = 0; j < dgv.ColumnCount; j++)
                    {
                        // The colour is set cell by cell on the added row, because the row index
                        // was taken from Rows.Add.
                        dgv[j, iAddedRow].Style.ForeColor = Color.LightGray;
                    }
                }
                iRowCount++;
            }
        }

        /// <summary>
        /// ネットワークコンバータ列のヘッダを描画する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtg_SystemList_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Body cells return without setting Handled, so the grid paints them normally.
            if (e.RowIndex > -1)
                return;

            // The header of column 6 is painted by hand. Its rectangle is widened by a column
            // width, filled with the background colour, outlined, split by a line across the
            // middle and a line down the lower half, and given a two-line caption.
            if (e.ColumnIndex == 6)
            {
                Rectangle r = e.CellBounds;
                DataGridView dgv = (DataGridView)sender;
                r.Width += dgv.Columns[6].Width;
                r.X -= 1;
                r.Y -= 2;
                using (SolidBrush b = new SolidBrush(dgv_SystemList.BackgroundColor))
                {
                    e.Graphics.FillRectangle(b, r);

                    //セルの枠を書く
                    using (Pen p = new Pen(dgv.GridColor))
                    {
                        e.Graphics.DrawRectangle(p, r);
                    }
                }

                //ここから機種とネットワークの枠を書く
                r.Y += 2;
                //上下分離線
                e.Graphics.DrawLine(new Pen(SystemColors.ControlDark),
                    r.Left, r.Top + (r.Height / 2), r.Right, r.Top + (r.Height / 2));
                //左右分離線
                e.Graphics.DrawLine(new Pen(SystemColors.ControlDark),
                    r.Left + (r.Width / 2), r.Top + (r.Height / 2), r.Left + (r.Width / 2), r.Top + (r.Height));

                //テキスト描画
                TextRenderer.DrawText(e.Graphics, "Network Convertor\n   UTY-VTGX                UTY-VTGXV   ",
                    e.CellStyle.Font, r, e.CellStyle.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }

            // The default painting is skipped for headers 6 and 7 so it doesn't draw over the
            // custom header. Other headers are painted normally, then every header is marked
            // handled.
            if (e.ColumnIndex != 6 && e.ColumnIndex != 7)
            {
                e.Paint(e.ClipBounds, e.PaintParts);
            }
            e.Handled = true;
        }
        #endregion
    }
}
