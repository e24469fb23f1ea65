/*
 * Builds the option dialog for one outdoor system. On Load it reads option masters, network data
 * and room data, then fills three tables for the indoor, outdoor and other-unit grids and binds
 * each one to a read-only grid. Picking a unit fills lvOption with that unit's available options
 * and ticks the ones already held. On Assign, the choices are written back into the shared Utils
 * tables. gi_Material_Kind is shared state that the methods set before each step: 2 for indoor, 1
 * for outdoor, and 14 or 13 for other units (13 when g_RbUnit is null).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;
using NewVRF.Modure;
using NewVRF.CustomTool;

namespace NewVRF.Forms
{
    public partial class Options_Form : Form
    {
        /// <summary>
        /// 실내기 Gride Header
        /// </summary>
        private void init_IndrGrid()
        {
            // The same four view settings are applied to all three grids, so they look and select
            // alike: a single full row with the shared highlight colour.
            dtGV_Indoor.RowTemplate.Height = 28;                                                            // 행 높이
            dtGV_Indoor.SelectionMode = DataGridViewSelectionMode.FullRowSelect;                            // 행 선택모드            
            dtGV_Indoor.MultiSelect = false;                                                                // 다중행 선택
            dtGV_Indoor.DefaultCellStyle.SelectionBackColor = g_SelectedBackColor;                          // 선택한 행 색상 지정 

            // Bound to the table's Index field. The "00" format pads a numeric value to two
            // digits, so 3 shows as "03"; it has no effect on a string value.
            DataGridViewTextBoxColumn colIndex = new DataGridViewTextBoxColumn();
            colIndex.DataPropertyName = "Index";
            colIndex.Name = "Index";
            colIndex.HeaderText = STC_GLB.mgo_Dba.Get_Language(3151); // 일련번호
            colIndex.ReadOnly = true;
            colIndex.Width = 50;
            colIndex.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            colIndex.DefaultCellStyle.Format = "00";
            dtGV_Indoor.Columns.Add(colIndex);

            // This column has no DataPropertyName, so it is unbound. Because
            // UseColumnTextForButtonValue is true, every button cell shows the column's Text,
            // which starts empty. AllCells sizes the column to fit that text.
            DataGridViewButtonColumn btnIndrRCNo = new DataGridViewButtonColumn();
            btnIndrRCNo.Name = "Button";
            btnIndrRCNo.HeaderText = STC_GLB.mgo_Dba.Get_Language(215); // Button
            btnIndrRCNo.UseColumnTextForButtonValue = true;
            btnIndrRCNo.Text = "";
            btnIndrRCNo.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dtGV_Indoor.Columns.Add(btnIndrRCNo);

            // Visible column that shows the table's xRCGrNo value, centred.
            DataGridViewTextBoxColumn colIndrMdlName = new DataGridViewTextBoxColumn();
            colIndrMdlName.DataPropertyName = "xRCGrNo";
            colIndrMdlName.Name = "xRCGrNo";
            colIndrMdlName.HeaderText = STC_GLB.mgo_Dba.Get_Language(1392); //  구역별수량
            colIndrMdlName.ReadOnly = true;
            colIndrMdlName.Width = 50;
            colIndrMdlName.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dtGV_Indoor.Columns.Add(colIndrMdlName);

            // Visible column that shows xRCGr_LineNos next to the xRCGrNo count.
            DataGridViewTextBoxColumn colIndrTotCnt = new DataGridViewTextBoxColumn();
            colIndrTotCnt.DataPropertyName = "xRCGr_LineNos";
            colIndrTotCnt.Name = "xRCGr_LineNos";
            colIndrTotCnt.HeaderText = STC_GLB.mgo_Dba.Get_Language(1393); // 구역별배관도
            colIndrTotCnt.ReadOnly = true;
            colIndrTotCnt.Width = 60;
            colIndrTotCnt.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dtGV_Indoor.Columns.Add(colIndrTotCnt);

            // From here to RCGr_LineNos_Err, each column is bound but hidden. Each row's cells
            // still carry these values and can be read by column name without being shown.
            DataGridViewTextBoxColumn colIndrIndex = new DataGridViewTextBoxColumn();
            colIndrIndex.DataPropertyName = "INDR_Index";
            colIndrIndex.Name = "INDR_Index";
            colIndrIndex.HeaderText = "Index";
            colIndrIndex.ReadOnly = true;
            colIndrIndex.Width = 80;
            colIndrIndex.Visible = false;
            dtGV_Indoor.Columns.Add(colIndrIndex);

            DataGridViewTextBoxColumn colIndrMdlNo = new DataGridViewTextBoxColumn();
            colIndrMdlNo.DataPropertyName = "INDR_Model";
            colIndrMdlNo.Name = "INDR_Model";
            colIndrMdlNo.HeaderText = "Model";
            colIndrMdlNo.ReadOnly = true;
            colIndrMdlNo.Width = 80;
            colIndrMdlNo.Visible = false;
            dtGV_Indoor.Columns.Add(colIndrMdlNo);

            DataGridViewTextBoxColumn colIndrUName = new DataGridViewTextBoxColumn();
            colIndrUName.DataPropertyName = "INDR_UName";
            colIndrUName.Name = "INDR_UName";
            colIndrUName.HeaderText = "Name";
            colIndrUName.ReadOnly = true;
            colIndrUName.Width = 80;
            colIndrUName.Visible = false;
            dtGV_Indoor.Columns.Add(colIndrUName);

            DataGridViewTextBoxColumn colxModel = new DataGridViewTextBoxColumn();
            colxModel.DataPropertyName = "xModel";
            colxModel.Name = "xModel";
            colxModel.HeaderText = "xModel";
            colxModel.ReadOnly = true;
            colxModel.Width = 80;
            colxModel.Visible = false;
            dtGV_Indoor.Columns.Add(colxModel);

            DataGridViewTextBoxColumn colRCGrNo = new DataGridViewTextBoxColumn();
            colRCGrNo.DataPropertyName = "RCGrNo";
            colRCGrNo.Name = "RCGrNo";
            colRCGrNo.HeaderText = "RCGrNo";
            colRCGrNo.ReadOnly = true;
            colRCGrNo.Width = 80;
            colRCGrNo.Visible = false;
            dtGV_Indoor.Columns.Add(colRCGrNo);

            DataGridViewTextBoxColumn colRCGr_LineNos = new DataGridViewTextBoxColumn();
            colRCGr_LineNos.DataPropertyName = "RCGr_LineNos";
            colRCGr_LineNos.Name = "RCGr_LineNos";
            colRCGr_LineNos.HeaderText = "RCGr_LineNos";
            colRCGr_LineNos.ReadOnly = true;
            colRCGr_LineNos.Width = 80;
            colRCGr_LineNos.Visible = false;
            dtGV_Indoor.Columns.Add(colRCGr_LineNos);

            DataGridViewTextBoxColumn colRCGr_LineNos_Err = new DataGridViewTextBoxColumn();
            colRCGr_LineNos_Err.DataPropertyName = "RCGr_LineNos_Err";
            colRCGr_LineNos_Err.Name = "RCGr_LineNos_Err";
            colRCGr_LineNos_Err.HeaderText = "RCGr_LineNos_Err";
            colRCGr_LineNos_Err.ReadOnly = true;
            colRCGr_LineNos_Err.Width = 80;
            colRCGr_LineNos_Err.Visible = false;            
            dtGV_Indoor.Columns.Add(colRCGr_LineNos_Err);

            // Binding comes after every column exists, so each table field named by a
            // DataPropertyName fills its predefined column. g_IndoorDttbl must already be built,
            // which Load does just before calling this method.
            this.dtGV_Indoor.DataSource = g_IndoorDttbl;

            // Sorting is turned off on every column, including any added by binding. Header clicks
            // therefore never reorder rows, and the grid keeps the table's row order.
            foreach (DataGridViewColumn c in dtGV_Indoor.Columns)
            {
                c.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// 옥외기 Gride Header
        /// </summary>
        private void init_OutdrGrid()
        {
            dtGV_Outdoor.RowTemplate.Height = 28;                                                            // 행 높이
            dtGV_Outdoor.SelectionMode = DataGridViewSelectionMode.FullRowSelect;                            // 행 선택모드
            dtGV_Outdoor.MultiSelect = false;                                                                // 다중행 선택
            dtGV_Outdoor.DefaultCellStyle.SelectionBackColor = g_SelectedBackColor;                          // 선택한 행 색상 지정 

            // Same two-digit Index column as the indoor grid, bound to g_OutdoorDttbl's Index
            // field.
            DataGridViewTextBoxColumn colIndex = new DataGridViewTextBoxColumn();
            colIndex.DataPropertyName = "Index";
            colIndex.Name = "Index";
            colIndex.HeaderText = STC_GLB.mgo_Dba.Get_Language(3151); // 일련번호
            colIndex.ReadOnly = true;
            colIndex.Width = 50;
            colIndex.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            colIndex.DefaultCellStyle.Format = "00";
            dtGV_Outdoor.Columns.Add(colIndex);

            // Unbound button column whose cells show the column Text, which starts empty. Its
            // header uses caption 28 rather than the indoor 215.
            DataGridViewButtonColumn btnOutrSubModel = new DataGridViewButtonColumn();
            btnOutrSubModel.Name = "Button";
            btnOutrSubModel.HeaderText = STC_GLB.mgo_Dba.Get_Language(28); // Button
            btnOutrSubModel.UseColumnTextForButtonValue = true;
            btnOutrSubModel.Text = "";
            btnOutrSubModel.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dtGV_Outdoor.Columns.Add(btnOutrSubModel);

            // OutDR_SubModel and xModel stay in each row but are hidden.
            DataGridViewTextBoxColumn colOutrSubmodel = new DataGridViewTextBoxColumn();
            colOutrSubmodel.DataPropertyName = "OutDR_SubModel";
            colOutrSubmodel.Name = "OutDR_SubModel";
            colOutrSubmodel.HeaderText = "SubModel";
            colOutrSubmodel.ReadOnly = true;
            colOutrSubmodel.Width = 80;
            colOutrSubmodel.Visible = false;
            dtGV_Outdoor.Columns.Add(colOutrSubmodel);

            DataGridViewTextBoxColumn colxModel = new DataGridViewTextBoxColumn();
            colxModel.DataPropertyName = "xModel";
            colxModel.Name = "xModel";
            colxModel.HeaderText = "xModel";
            colxModel.ReadOnly = true;
            colxModel.Width = 80;
            colxModel.Visible = false;
            dtGV_Outdoor.Columns.Add(colxModel);

            // Must run after MakeOutdoorDataTable, because it binds whatever g_OutdoorDttbl holds
            // at that moment.
            this.dtGV_Outdoor.DataSource = g_OutdoorDttbl;

            foreach (DataGridViewColumn c in dtGV_Outdoor.Columns)
            {
                c.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// 단위기기 Gride Header
        /// </summary>
        private void init_OtherUnitGrid()
        {
            dtGV_Others.RowTemplate.Height = 28;                                                            // 행 높이
            dtGV_Others.SelectionMode = DataGridViewSelectionMode.FullRowSelect;                            // 행 선택모드
            dtGV_Others.MultiSelect = false;                                                                // 다중행 선택
            dtGV_Others.DefaultCellStyle.SelectionBackColor = g_SelectedBackColor;                          // 선택한 행 색상 지정 

            // Same Index column as the other two grids, bound to g_OtherUnitDttbl.
            DataGridViewTextBoxColumn colIndex = new DataGridViewTextBoxColumn();
            colIndex.DataPropertyName = "Index";
            colIndex.Name = "Index";
            colIndex.HeaderText = STC_GLB.mgo_Dba.Get_Language(3151); // 일련번호
            colIndex.ReadOnly = true;
            colIndex.Width = 50;
            colIndex.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            colIndex.DefaultCellStyle.Format = "00";
            dtGV_Others.Columns.Add(colIndex);

            DataGridViewButtonColumn btnUnit = new DataGridViewButtonColumn();
            btnUnit.Name = "Button";
            // Header caption 602 is the default. The next line replaces it with 477 when g_RbUnit
            // is null, which is the same test that chooses material kind 13 instead of 14.
            btnUnit.HeaderText = STC_GLB.mgo_Dba.Get_Language(602); // 단유기 (602), 채널수(477)
            if (g_RbUnit == null) btnUnit.HeaderText = STC_GLB.mgo_Dba.Get_Language(477); 
            btnUnit.UseColumnTextForButtonValue = true;
            btnUnit.Text = "";
            btnUnit.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dtGV_Others.Columns.Add(btnUnit);

            // xModel, Model and SubID are carried hidden in each row.
            DataGridViewTextBoxColumn colModel = new DataGridViewTextBoxColumn();
            colModel.DataPropertyName = "xModel";
            colModel.Name = "xModel";
            colModel.HeaderText = "xModel";
            colModel.ReadOnly = true;
            colModel.Width = 80;
            colModel.Visible = false;
            dtGV_Others.Columns.Add(colModel);

            DataGridViewTextBoxColumn colMdl = new DataGridViewTextBoxColumn();
            colMdl.DataPropertyName = "Model";
            colMdl.Name = "Model";
            colMdl.HeaderText = "Model";
            colMdl.ReadOnly = true;
            colMdl.Width = 20;
            colMdl.Visible = false;
            dtGV_Others.Columns.Add(colMdl);

            DataGridViewTextBoxColumn colSub = new DataGridViewTextBoxColumn();
            colSub.DataPropertyName = "SubID";
            colSub.Name = "SubID";
            colSub.HeaderText = "SubID";
            colSub.ReadOnly = true;
            colSub.Width = 20;
            colSub.Visible = false;
            dtGV_Others.Columns.Add(colSub);

            // Binds the other-unit table, which Load builds just before this call.
            this.dtGV_Others.DataSource = g_OtherUnitDttbl;

            foreach (DataGridViewColumn c in dtGV_Others.Columns)
            {
                c.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }
        
        /// <summary>
        /// Label 객체
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private Label LalObj(int index)
        {
            // Searches all nested controls for the name "label1" followed by the index, so 5 finds
            // "label15" and 0 finds "label10". With no match, indexing [0] throws
            // IndexOutOfRangeException. A match that is not a Label throws InvalidCastException.
            return (Label)Controls.Find(String.Format("label1{0}", index), true)[0];
        }

        #region 1.Controls Caption
        /// <summary>
        /// 메뉴, 공통 - Change Language 
        /// </summary>
        protected void disp_Controls_Caption()
        {
            // Each control's type name must be a member of enm_Control, or Enum.Parse throws
            // ArgumentException. The enum position plus one gives the component number.
            foreach (Control ctl_Item in Utils.GetAllControls(this))
            {
                int li_CmptNo = (int)Enum.Parse(typeof(enm_Control), ctl_Item.GetType().Name) + 1;
                // Captions are set only for component numbers below 50, and number 2 is skipped.
                if (li_CmptNo < 50 && li_CmptNo != 2)
                {
                                    
                    // The caption index is the number Utils.getNumeric takes from the control's
                    // name, converted by STC_GLB.Cnvrt_int. It is looked up in caption group 4
                    // together with the component number.
                    int li_CptnIdx = STC_GLB.Cnvrt_int(0, Utils.getNumeric(ctl_Item.Name));
                    ctl_Item.Text = STC_GLB.mgo_Dba.Get_Language(4, li_CmptNo, 4, li_CptnIdx);
                }
            }

            // The form title uses component 0, caption index 1, in the same group 4. It is set
            // after the loop.
            Text = STC_GLB.mgo_Dba.Get_Language(4, 0, 4, 1);
        }

        #endregion 1.Controls Caption

        #region 2.Option Formm Load/ close

        /// <summary>
        /// Option 폼의 Load 이벤트
        /// </summary>
        private void Option_Form_Load(object sender, EventArgs e)
        {
            // Load order matters. Master tables and room data come first, then the indoor, outdoor
            // and other-unit tables and grids are built in turn, each under its own material kind.
            // The R32 check runs last.
            NewVRF.Modure.DataAccessIF_Class dts = new NewVRF.Modure.DataAccessIF_Class();
            gb_SNLoad = false;

            // Both previous-row indexes start at -1 before any grid row has been handled.
            gi_PrvOdrIdx = -1;
            gi_PrvOtdrOdrIdx = -1;
            gd_OptionKinds = STC_GLB.mgo_Dba.Get_M_OptionKind();
            gd_Options = STC_GLB.mgo_Dba.Get_M_Option();

            // The refrigerant for gs_OtdrIdx is fetched before captions and headers are drawn.
            gs_Ref = CM.get_RefOfOutdoor(gs_OtdrIdx);
            gd_RoomInOut = RoomMate(); // 실별 방별 
            disp_Controls_Caption();                                            // Load Caption
            set_dtg_Indr_Header();
            // Network Network_Detail Data
            gdt_NetworkDetail = dts.Get_NetworkDetailData(Utils._Series);       // get Data : M_Network_Detail
            gdt_Network = dts.Get_NetworkData(Utils._Series, 0);                 // get Data : M_Network            

            // 실내기
            gi_Material_Kind = 2;
            g_IndoorDttbl = MakeIndoorDataTable(); // IndoorDataGrid변수 생성
            // Options not attached to this outdoor unit are removed before the indoor options are
            // loaded and checked.
            CM.Delete_notAttachedOption_SN(gs_OtdrIdx);
            set_IndrOption_Load();
            Check_RCNosAtLoad();// 조회된 실내기 목록에서 RC의 개수가 원본 테이타와 상대가 맞지 않은 경우 Option Parameter 재설정
            // The grid is built only after g_IndoorDttbl exists and its RC counts have been
            // rechecked, so the bound table is the corrected one.
            init_IndrGrid(); //  Grid Header 설정
            Change_BtnText();

            // 옥외기
            tabControl1.SelectedIndex = 1;
            gi_Material_Kind = 1;
            g_OutdoorDttbl = MakeOutdoorDataTable(); // OutdoorDataGrid변수 생성
            init_OutdrGrid(); //  Grid Header 설정
            Change_BtnText_Outdoor();

            // 단유닛 (RBM4, RBM6, PipeDistributor4) & 멀티채널 (RBM8, RBM10, RBM12)
            tabControl1.SelectedIndex = 2;
            // Other units use kind 14, or 13 when g_RbUnit is null. This matches the header choice
            // in init_OtherUnitGrid.
            gi_Material_Kind = 14;
            if (g_RbUnit == null) gi_Material_Kind = 13;
            g_OtherUnitDttbl = MakeOtherUnitDataTable(); // OtherUnitDataGrid변수 생성
            init_OtherUnitGrid(); // Grid Header 설정
            Change_BtnText_OtherUnits();

            // The kind is set back to indoor because tab 0, the indoor tab, is the one left
            // showing. Its button text is then refreshed under that kind.
            gi_Material_Kind = 2;

            tabControl1.SelectedIndex = 0;
            Change_BtnText();

            // Both RC combos accept only list values, not typed text.
            combRC1.DropDownStyle = ComboBoxStyle.DropDownList;
            combRC2.DropDownStyle = ComboBoxStyle.DropDownList;

            if (gi_Material_Kind == 2)
            {
                // The RC line setup runs only for the SN series. gb_SNLoad is raised just for the
                // option call and then lowered, so that call can tell it is running during Load.
                if (Utils._Series == enm_Series.SN.ToString())
                {
                    Set_RC_IndoorRcLine();

                    gb_SNLoad = true;
                    Set_Option_IndoorRcLine();
                    gb_SNLoad = false;
                }
            }

            // Runs after gd_RoomInOut was filled by RoomMate earlier in Load.
            Check_R32AtLoad();
        }

        private void Check_R32AtLoad()
        {
            // Clear R32 Message
            disp_R32Messeges(false);

            // Messages are already cleared, so a missing room table or a missing Refrigerant
            // column returns with none shown.
            if (gd_RoomInOut == null || !gd_RoomInOut.Columns.Contains("Refrigerant")) return;

            // gs_OtdrIdx is converted to an integer for the filter. Only the first matching row's
            // refrigerant is checked.
            DataRow[] dr = gd_RoomInOut.Select(String.Format("Outdr_Index = {0}", STC_GLB.Cnvrt_int(0, gs_OtdrIdx)));
            if (dr.Length == 0)
                return;
            else
            {
                if (dr[0]["Refrigerant"].ToString() == "R32") Check_R32OptionsA(true);
            }
        }
        #endregion 2.Option Load/ close

        /// <summary>
        /// OptionItem List를 보여지게 한다.
        /// </summary>
        private void disp_OptionItem()
        {
            // Rebuilds lvOption for the indoor row in g_wdtRow under kind 2.
            NewVRF.Modure.DataAccessIF_Class dts = new NewVRF.Modure.DataAccessIF_Class();
            gi_Material_Kind = 2;
            lvOption.Items.Clear();

            // For SN, refrigerant and outdoor type come from the first row of the outdoor view.
            // When that view is empty, the call is skipped and g_wdtOptItem keeps what it held
            // before.
            if (Utils._Series == enm_Series.SN.ToString()) // 수냉식일때
            {
                DataView dvView = CM.MakeDtView_Outdoor(gs_OtdrIdx);
                if (dvView.Count > 0)
                    g_wdtOptItem = STC_GLB.mgo_Dba.Get_OptionDataTable_SN(Utils._Series, dvView[0]["Refrigerant"].ToString(), dvView[0]["Outdr_Type"].ToString(),
                                                                              g_wdtRow["INDR_Type"].ToString(), STC_GLB.Cnvrt_int(0, g_wdtRow["INDR_Model"].ToString()));
            }
            else
                g_wdtOptItem = STC_GLB.mgo_Dba.Get_OptionDataTable(Utils._Series, g_wdtRow["INDR_Type"].ToString(), STC_GLB.Cnvrt_int(0, g_wdtRow["INDR_Model"].ToString()));

            if (g_wdtOptItem != null)
            {
                // The option table is adjusted in place through ref before it is listed.
                dts.OptionKindData_DidtZone(Utils._Series, g_wdtRow["INDR_Model"].ToString(), ref g_wdtOptItem);
                // Each item shows the Message text and keeps Optn_Kind in Tag. HasItem uses that
                // tag to tick options already stored in gd_IndrOption.
                for (int i = 0; i < g_wdtOptItem.Rows.Count; i++)
                {
                    ListViewItem lvi = new ListViewItem();
                    lvi.Text = g_wdtOptItem.Rows[i]["Message"].ToString();
                    lvi.Tag = g_wdtOptItem.Rows[i]["Optn_Kind"].ToString();
                    lvi.Checked = HasItem(lvi.Tag.ToString());
                    this.lvOption.Items.Add(lvi);
                    // Mono raises no ItemChecked for an item added checked, as Windows does; the
                    // chosen options' grid is filled there.
                    if (lvi.Checked) lvOption_ItemChecked(lvOption, new ItemCheckedEventArgs(lvi));
                }
            }

            // gd_IndrOptionMod is bound to the option grid here only when it has no rows.
            if (gd_IndrOptionMod.Rows.Count == 0)
            {
                dtGV_Option.DataSource = gd_IndrOptionMod;
            }

            // The flag is raised while both combos are set and lowered afterwards. Get_RCInfo must
            // return at least two values, for RC1 and RC2.
            gb_MkRcCmbFlg = true;
            int[] li_RCs = Get_RCInfo(gi_INDR_Index);
            combRC1.SelectedValue = li_RCs[0];
            combRC2.SelectedValue = li_RCs[1];            
            gb_MkRcCmbFlg = false;
        }

        /// <summary>
        /// OptionItem List를 보여지게 한다.
        /// </summary>
        private void disp_OutdoorOptionItem(int pi_Model_No, bool primary)
        {
            // Rebuilds lvOption for an outdoor model under kind 1. A port count of 0 is passed to
            // the option query.
            NewVRF.Modure.DataAccessIF_Class dts = new NewVRF.Modure.DataAccessIF_Class();
            gi_Material_Kind = 1; // 옥외기용 옵션
            lvOption.Items.Clear();

            g_wdtOutrOptItem = STC_GLB.mgo_Dba.Get_ExcptIndoor_OptionDataTable(Utils._Series, gi_Material_Kind, pi_Model_No, 0);                
            // The option table is adjusted in place through ref before the loop reads it.
            dts.OptionIDData_DidtZone(Utils._Series, ref g_wdtOutrOptItem);

            for (int i = 0; i < g_wdtOutrOptItem.Rows.Count; i++)
            {
                //# 중앙제어기반 계산시 중앙제어기 리스트 제외
                if (!primary)
                {
                    // When primary is false, rows whose R32Safe equals the integer value of
                    // enmR32Opion.Central are left out. The comparison is done on strings, so a
                    // DBNull R32Safe becomes "" and is never skipped.
                    int RSafe = (Int32)enmR32Opion.Central;
                    if (RSafe.ToString().Equals($"{g_wdtOutrOptItem.Rows[i]["R32Safe"]}"))
                        continue;
                }

                ListViewItem lvi = new ListViewItem();                
                lvi.Text = g_wdtOutrOptItem.Rows[i]["Message"].ToString();
                // Outdoor items keep Optn_ID in Tag, not Optn_Kind as indoor items do.
                lvi.Tag = g_wdtOutrOptItem.Rows[i]["Optn_ID"].ToString();
                lvi.Checked = HasItem_Outdoor(lvi.Tag.ToString());

                this.lvOption.Items.Add(lvi);
                if (lvi.Checked) lvOption_ItemChecked(lvOption, new ItemCheckedEventArgs(lvi));
            }

            // gd_OutdrOptionMod is bound only when it is empty.
            if (gd_OutdrOptionMod.Rows.Count == 0)
            {
                dtGV_Option.DataSource = gd_OutdrOptionMod;
            }
        }

        /// <summary>
        /// OptionItem List를 보여지게 한다.
        /// </summary>
        private void disp_UnitOptionItem(int pi_Model_No, int pi_SubID)
        {
            NewVRF.Modure.DataAccessIF_Class dts = new NewVRF.Modure.DataAccessIF_Class();

            // Port count rules: kind 14 with SubID 0 gives 1, and SubID 2 to 4 asks
            // CM.Get_RbMulti_PortNos. Any other SubID, and every kind-13 case, leaves 0.
            int li_PortNos = 0;
            gi_Material_Kind = 14;
            if (g_RbUnit == null) gi_Material_Kind = 13;

            if (gi_Material_Kind == 14)
            {
                if (pi_SubID == 0)
                {
                    li_PortNos = 1;
                }
                else if (pi_SubID >= 2 && pi_SubID <= 4)
                {
                    li_PortNos = CM.Get_RbMulti_PortNos(pi_SubID);
                }
            }

            lvOption.Items.Clear();

            DataTable ldt_Optn = STC_GLB.mgo_Dba.Get_ExcptIndoor_OptionDataTable(Utils._Series, gi_Material_Kind, pi_Model_No, li_PortNos);
            // The queried option table is adjusted in place before listing.
            dts.OptionIDData_DidtZone(Utils._Series, ref ldt_Optn);

            // Tags hold Optn_ID; HasItem_OtherUnit ticks those already stored in gd_OthrOption.
            for (int i = 0; i < ldt_Optn.Rows.Count; i++)
            {
                ListViewItem lvi = new ListViewItem();
                lvi.Text = ldt_Optn.Rows[i]["Message"].ToString();
                lvi.Tag = ldt_Optn.Rows[i]["Optn_ID"].ToString();
                lvi.Checked = HasItem_OtherUnit(lvi.Tag.ToString());

                this.lvOption.Items.Add(lvi);
                if (lvi.Checked) lvOption_ItemChecked(lvOption, new ItemCheckedEventArgs(lvi));
            }

            // Rebinding happens when the table is null or empty.
            if (gd_OthrOptionMod == null || gd_OthrOptionMod.Rows.Count == 0)
            {
                dtGV_Option.DataSource = gd_OthrOptionMod;
            }
        }

        /// <summary>
        /// 실내기 Option이 기존에 선택되어 있는지 확인(수량은 확인하지 않음)
        /// (CM.HasItem)
        /// Utils.HasItemIndrOption_INDR_Index
        /// </summary>
        /// <param name="ps_Optn_Kind"></param>
        private bool HasItem(string ps_Optn_Kind)
        {
            bool bResult = false;

            // The tag is placed unquoted into the filter, so it must be a numeric string. Any
            // matching row, whatever its quantity, counts as selected.
            if (gd_IndrOption.Select("Optn_Kind = " + ps_Optn_Kind).Length > 0)
                bResult = true;

            return bResult;
        }

        /// <summary>
        /// 옥외기 Option이 기존에 선택되어 있는지 확인(수량은 확인하지 않음)
        /// (CM.HasItem)
        /// Utils.HasItemIndrOption_INDR_Index
        /// </summary>
        /// <param name="ps_Optn_ID"></param>
        private bool HasItem_Outdoor(string ps_Optn_ID)
        {
            bool bResult = false;

            // A match needs all three: the current material kind, gi_OutDR_Index as SeqNo, and the
            // option ID.
            if (gd_OutdrOption.Select(String.Format("Kind = {0} And SeqNo = {1} And Optn_ID = {2}", gi_Material_Kind, gi_OutDR_Index, ps_Optn_ID)).Length > 0)
                bResult = true;

            return bResult;
        }

        /// <summary>
        /// 단위기기 Option이 기존에 선택되어 있는지 확인(수량은 확인하지 않음)
        /// (CM.HasItem)
        /// Utils.HasItemIndrOption_INDR_Index
        /// </summary>
        /// <param name="ps_Optn_ID"></param>
        private bool HasItem_OtherUnit(string ps_Optn_ID)
        {
            bool bResult = false;

            // Same test as the outdoor one, but gi_Unit_SeqNo supplies SeqNo.
            if (gd_OthrOption.Select(String.Format("Kind = {0} And SeqNo = {1} And Optn_ID = {2}", gi_Material_Kind, gi_Unit_SeqNo, ps_Optn_ID)).Length > 0)
                bResult = true;

            return bResult;
        }

        private void button_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            // The number in the button's name selects the action. A number that matches no
            // Button_State case does nothing.
            int li_Id = STC_GLB.Cnvrt_int(0, Utils.getNumeric(btn.Name));

            switch (li_Id)
            {
                case (int)Button_State.Cancel:
                    DialogResult = DialogResult.Cancel;
                    Close();
                    break;
                // Assign saves the indoor, outdoor and other-unit selections, each under its own
                // kind. It then checks the fresh-air kit in gdt_Option and writes everything into
                // Utils before returning OK.
                case (int)Button_State.Assign:
                    gi_Material_Kind = 2;
                    Set_OptionNos(gi_INDR_Index);

                    gi_Material_Kind = 1;
                    Set_UnitOptionNos(gi_OutDR_Index);

                    gi_Material_Kind = 14;
                    if (g_RbUnit == null) gi_Material_Kind = 13;
                    Set_UnitOptionNos(gi_Unit_SeqNo);

                    Optn.Exsist_FreshAir_Kit(gdt_Option, true);
                    Set_OptionInfo_RCInfo();
                    DialogResult = DialogResult.OK;
                    Close();
                    break;

                // Reset clears the options but leaves the dialog open.
                case (int)Button_State.Reset:
                    All_Reset_Option();
                    break;
            }
        }

        #region 5. Option_Form 함수

        /// <summary>
        /// Options 설정된 값으로 Utils의 DataSet DataRow의 Row, Column의 값을 변경시킨다.
        /// </summary>
        private void Set_OptionInfo_RCInfo()
        {
            // The pressure-sensor option row is saved up front, so it can be put back if rewriting
            // the indoor options drops it.
            int li_PrsSensorOptn = DA.Get_PressSensor_Optn_Kind();
            bool b_PrsNecessary = DA.IsNecessary_PressSensorKit(Utils._dtRowOutdoor);

            DataRow dr_Tmp = null;
            bool b_PrsFound = false;

            if(Utils._dstIndoor.Tables[1] != null)
            {
                // NewRow gives a detached row with the table's schema, so a found row's ItemArray
                // can be copied into it.
                dr_Tmp = Utils._dstIndoor.Tables[1].NewRow();

                if (b_PrsNecessary)
                {
                    DataView dv_View = CM.MakeDtView_Indoor(gs_OtdrIdx);
                    // break leaves only the inner loop. A later indoor unit that also has the
                    // sensor overwrites dr_Tmp, so the last match wins.
                    for (int i = 0; i < dv_View.Count; i++)
                    {
                        DataRow[] rows = Utils._dstIndoor.Tables[1].Select("INDR_Index = " + dv_View[i]["INDR_Index"].ToString());
                        for(int x = 0; x < rows.Length; x++)
                        {
                            if(STC_GLB.Cnvrt_int(0, (rows[x]["Optn_Kind"]).ToString()) == li_PrsSensorOptn)
                            {
                                dr_Tmp.ItemArray = rows[x].ItemArray;
                                b_PrsFound = true;
                                break;
                            }
                        }
                    }
                }
            }

            //실내기					
            int li_OptNors = 0;
            // Option rows of indoor units deleted in this dialog are removed first.
            for (int j = 0; j < glst_DeletedIndr.Count; j++)
            {
                DataRow[] drows = Utils._dstIndoor.Tables[1].Select("INDR_Index = " + glst_DeletedIndr[j]);
                for (int k = 0; k < drows.Length; k++)
                {
                    Utils._dstIndoor.Tables[1].Rows.Remove(drows[k]);
                }
            }
            if (gdt_Option != null)
            {
                // All rows for every INDR_Index in gdt_Option are removed before any are added.
                // Doing both in one pass would let a second row for the same index remove the row
                // just added for it.
                for (int j = 0; j < gdt_Option.Rows.Count; j++)
                {
                    string ls_Indr_Index = gdt_Option.Rows[j]["INDR_Index"].ToString();

                    DataRow[] drows = Utils._dstIndoor.Tables[1].Select("INDR_Index = " + ls_Indr_Index);
                    for (int k = 0; k < drows.Length; k++)
                    {
                        Utils._dstIndoor.Tables[1].Rows.Remove(drows[k]);
                    }
                }

                for (int j = 0; j < gdt_Option.Rows.Count; j++)
                {
                    // Each stored row takes its index, kind, quantity, name and model from
                    // gdt_Option, plus the current series.
                    DataRow dr_Option = Utils._dstIndoor.Tables[1].NewRow();
                    dr_Option["INDR_Index"] = gdt_Option.Rows[j]["INDR_Index"];
                    dr_Option["Series"] = Utils._Series;
                    dr_Option["Optn_Kind"] = gdt_Option.Rows[j]["Optn_Kind"];
                    dr_Option["Nos"] = gdt_Option.Rows[j]["Nos"];
                    dr_Option["Name"] = gdt_Option.Rows[j]["Name"];
                    dr_Option["Model"] = gdt_Option.Rows[j]["Model"];
                    Utils._dstIndoor.Tables[1].Rows.Add(dr_Option);
                }
                Utils._dstIndoor.Tables[1].AcceptChanges();
            }

            // The saved sensor row is added back only when the kit is needed, a row was found, and
            // that indoor index has no sensor row after the rewrite.
            if ((b_PrsNecessary && b_PrsFound && dr_Tmp != null) && Utils._dstIndoor.Tables[1].Select(String.Format("INDR_Index = {0} And Optn_Kind = {1}", dr_Tmp["INDR_Index"].ToString(), li_PrsSensorOptn)).Length == 0)
            {
                Utils._dstIndoor.Tables[1].Rows.Add(dr_Tmp);
                Utils._dstIndoor.Tables[1].AcceptChanges();
            }


            //옥외기
            li_OptNors = 1;
            for (int j = 0; j < glst_DeletedOutdr.Count; j++)
            {
                DataRow[] drows = Utils._dtOutdrOption.Select(String.Format("Outdr_Index = {0} And Kind = {1} And SeqNo = {2}", glst_DeletedOutdr[j].Argument, li_OptNors, glst_DeletedOutdr[j].ArgNo));
                for (int k = 0; k < drows.Length; k++)
                {
                    Utils._dtOutdrOption.Rows.Remove(drows[k]);
                }
            }
            if (gdt_OutrOption != null)
            {

                // Same two-pass replace, keyed on outdoor index, kind and sequence number.
                for (int j = 0; j < gdt_OutrOption.Rows.Count; j++)
                {
                    DataRow[] drows = Utils._dtOutdrOption.Select(String.Format("Outdr_Index = {0} And Kind = {1} And SeqNo = {2}", gdt_OutrOption.Rows[j]["Outdr_Index"].ToString(), gdt_OutrOption.Rows[j]["Kind"].ToString(), gdt_OutrOption.Rows[j]["SeqNo"].ToString()));
                    for (int k = 0; k < drows.Length; k++)
                    {
                        Utils._dtOutdrOption.Rows.Remove(drows[k]);
                    }
                }
                for (int j = 0; j < gdt_OutrOption.Rows.Count; j++)
                {
                    DataRow dr_Option = Utils._dtOutdrOption.NewRow();
                    dr_Option["Outdr_Index"] = gdt_OutrOption.Rows[j]["Outdr_Index"];
                    dr_Option["Series"] = Utils._Series;
                    dr_Option["Kind"] = gdt_OutrOption.Rows[j]["Kind"];
                    dr_Option["SeqNo"] = gdt_OutrOption.Rows[j]["SeqNo"];
                    dr_Option["Optn_ID"] = gdt_OutrOption.Rows[j]["Optn_ID"];
                    dr_Option["Nos"] = gdt_OutrOption.Rows[j]["Nos"];
                    Utils._dtOutdrOption.Rows.Add(dr_Option);

                    // Choosing a central remote controller deletes the connected network detail
                    // for that outdoor index.
                    if (DA.Is_CentralRemoteController(gdt_OutrOption.Rows[j]["Optn_ID"].ToString()))
                    {
                        DA.Delete_ConectedNetworkDetail(gdt_OutrOption.Rows[j]["Outdr_Index"].ToString());
                    }
                }
                Utils._dtOutdrOption.AcceptChanges();
            }

            //단유닛
            li_OptNors = 14;
            if (g_RbUnit == null) li_OptNors = 13;
            for (int j = 0; j < glst_DeletedOthr.Count; j++)
            {
                DataRow[] drows = Utils._dtOutdrOption.Select(String.Format("Outdr_Index = {0} And Kind = {1} And SeqNo = {2}", glst_DeletedOthr[j].Argument, li_OptNors, glst_DeletedOthr[j].ArgNo));
                for (int k = 0; k < drows.Length; k++)
                {
                    Utils._dtOutdrOption.Rows.Remove(drows[k]);
                }
            }
            if (gdt_OtherOption != null)
            {

                // Same two-pass replace as the outdoor block, for other-unit rows.
                for (int j = 0; j < gdt_OtherOption.Rows.Count; j++)
                {
                    DataRow[] drows = Utils._dtOutdrOption.Select(String.Format("Outdr_Index = {0} And Kind = {1} And SeqNo = {2}", gdt_OtherOption.Rows[j]["Outdr_Index"].ToString(), gdt_OtherOption.Rows[j]["Kind"].ToString(), gdt_OtherOption.Rows[j]["SeqNo"].ToString()));
                    for (int k = 0; k < drows.Length; k++)
                    {
                        Utils._dtOutdrOption.Rows.Remove(drows[k]);
                    }
                }
                for (int j = 0; j < gdt_OtherOption.Rows.Count; j++)
                {
                    DataRow dr_Option = Utils._dtOutdrOption.NewRow();
                    dr_Option["Outdr_Index"] = gdt_OtherOption.Rows[j]["Outdr_Index"];
                    dr_Option["Series"] = Utils._Series;
                    dr_Option["Kind"] = gdt_OtherOption.Rows[j]["Kind"];
                    dr_Option["SeqNo"] = gdt_OtherOption.Rows[j]["SeqNo"];
                    dr_Option["Optn_ID"] = gdt_OtherOption.Rows[j]["Optn_ID"];
                    dr_Option["Nos"] = gdt_OtherOption.Rows[j]["Nos"];
                    Utils._dtOutdrOption.Rows.Add(dr_Option);
                }
                Utils._dtOutdrOption.AcceptChanges();
            }


            //RC1_Type&RC2_Type
            if (gdt_RCInfo != null)
            {
                int[] lnt_Rc = new int[2];
                for (int i = 0; i < gdt_RCInfo.Rows.Count; i++)
                {
                    // li_OptNors now holds the indoor index. Find needs a primary key on index and
                    // series, in that order, and returns null when no row matches.
                    li_OptNors = STC_GLB.Cnvrt_int(0, gdt_RCInfo.Rows[i]["INDR_Index"].ToString());
                    DataRow dr_INDoor = Utils._dstIndoor.Tables[0].Rows.Find(new object[] { li_OptNors, Utils._Series });
                    if (dr_INDoor != null)
                    {
                        // RC types are copied from gdt_RCInfo. Unless the outdoor type's HR flag
                        // is HrOnly or HpCool, RC1_Type is then replaced by
                        // CM.Add_Indispensable_Remocn.
                        dr_INDoor["RC1_Type"] = STC_GLB.Cnvrt_int(0, gdt_RCInfo.Rows[i]["RC1_Type"].ToString());
                        dr_INDoor["RC2_Type"] = STC_GLB.Cnvrt_int(0, gdt_RCInfo.Rows[i]["RC2_Type"].ToString());

                        //기본제어기 추가 - 표준사양
                        int li_HR = DA.get_HrFlag_M_OutdrType(Utils._dtRowOutdoor["OutDR_Type"].ToString());
                        if (li_HR != (int)enm_HRFlag.HrOnly && li_HR != (int)enm_HRFlag.HpCool)
                        {
                            dr_INDoor["RC1_Type"] = CM.Add_Indispensable_Remocn(dr_INDoor);
                        }

                        // lnt_Rc ends up holding the RC types of the last indoor row found. If
                        // none was found, both values stay 0.
                        lnt_Rc[0] = STC_GLB.Cnvrt_int(0, dr_INDoor["RC1_Type"].ToString());
                        lnt_Rc[1] = STC_GLB.Cnvrt_int(0, dr_INDoor["RC2_Type"].ToString());
                    }
                }
                Utils._dstIndoor.Tables[0].AcceptChanges();

                // 실내기 RC
                if (Utils._Series == enm_Series.SN.ToString())
                {
                    if (Utils._dtRowIndoor != null)
                    {
                        Utils._dtRowIndoor["RC1_Type"] = lnt_Rc[0];
                        Utils._dtRowIndoor["RC2_Type"] = lnt_Rc[1];
                    }
                }

            }
        }
        #endregion
    }
}
