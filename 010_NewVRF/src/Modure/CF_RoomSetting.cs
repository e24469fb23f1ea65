/*
 * Drives the room grid on a host form. It builds the grid's columns and headers, loads room rows
 * from the data layer into gdt_Room, keeps the x-prefixed display columns and their unprefixed
 * stored partners in step, and saves them back. After an edit it reruns the per-room refrigerant
 * safety check (detSM). That check gathers area, volume, heights and the room's indoor and outdoor
 * links, sums charge and limit per outdoor index, asks the shared ClsIEC for a zone, and writes
 * measure, density, status-flag and note cells. Disp_FloorSetting shows the call order the data
 * needs: make_FloorComb, Load_RoomInfo, FloorCombBox_SelectIndexChange, UpdateFloor, then
 * UpdateRoomUnit, which loads the tables detSM reads.
 */
using System.Collections.Generic;
using System.Linq;
using NewVRF.CustomTool;
using NewVRF.Forms;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System;

namespace NewVRF.Modure
{
    /// <summary>
    /// Holds one grid, its backing table, and the combo box and buttons handed in by the host.
    /// Every public event handler casts its sender, so it must be attached to the DataGridViewEx
    /// itself, or to that grid's text editing control for KeyPress. Results are kept in grid cells,
    /// not in the table, so recomputing needs the rows to be bound.
    /// </summary>
    public class CF_RoomSetting
    {
        #region 機能

        //機能：各画面に共通するRoomSettingの処理

        #endregion 機能

        #region プロパティ


        public DataGridViewEx DataGridViewEX { get { return dtgv_Room; } set { dtgv_Room = value; } }
        /// <summary>
        /// Write-only. make_RoomDataview, Add_Room and FloorCombBox_SelectIndexChange read
        /// SelectedItem as a DataRowView with a ValueMember column. This combo must therefore be
        /// set and filled by make_FloorComb before any of them runs, and make_RoomDataview reads it
        /// without a null check.
        /// </summary>
        public ComboBox Comb_Floor { set { g_CombBox = value; } }
        /// <summary>
        /// FloorCombBox_SelectIndexChange enables this button only for a positive floor value, and
        /// it touches the button whenever a floor item is selected, so the button must be supplied
        /// before that happens.
        /// </summary>
        public Button Btn_AddRoom { set { gbtn_AddRoom = value; } }
        /// <summary>
        /// Only make_RoomDataview_Old reads this button. It shows the button while any non-deleted
        /// row remains and hides it otherwise.
        /// </summary>
        public Button Btn_Remove { set { gbtn_Remove = value; } }
        /// <summary>
        /// Applied to the slct column only at the end of disp_DgvHeader. A value set later takes
        /// effect the next time the headers are rebuilt.
        /// </summary>
        public bool SelColmVisbl { set { gb_SelColmVisbl = value; } }
        /// <summary>
        /// Returns the live table, not a copy. Load_RoomInfo replaces the reference, so a caller
        /// that kept an earlier result still holds the old table.
        /// </summary>
        public DataTable RoomData { get { return gdt_Room; } }
        /// <summary>
        /// get_RoomAssignInfo reads this while Cnvert_ViewData fills slct, so it must be set before
        /// Load_RoomInfo. UpdateRoomUnit later overwrites it with a fresh query.
        /// </summary>
        public DataTable RoomIndoor { set { gdt_RoomIndoor = value; } }
        /// <summary>
        /// The setter stores gb_r32 first and then calls DispR32Col. The flag therefore holds the
        /// new value even when DispR32Col stops early on an ArgumentException.
        /// </summary>
        public bool R32 { get { return (gb_r32); } set { gb_r32 = value; DispR32Col(value); } }

        #endregion プロパティ

        #region メンバ変数
        private UnitConversion UC = new UnitConversion();
        private DataAccess_Class DA = new DataAccess_Class();
        private CommonModule CM = new CommonModule();
        /// <summary>
        /// Backing table for the rooms on every floor, including rows soft-deleted with Delflg = 1.
        /// The grid sees it only through gdtV_Room's filter, and Save_RoomData writes the whole
        /// table.
        /// </summary>
        private DataTable gdt_Room = new DataTable();
        /// <summary>
        /// View bound to the grid. make_RoomDataview rebuilds it on floor change, add and remove,
        /// and SetDataGridView rebuilds it unfiltered. get_CurDataRow and get_Selected_Temp
        /// dereference it, so a view must be bound before they run.
        /// </summary>
        private DataView gdtV_Room;
        private DataGridViewEx dtgv_Room = new DataGridViewEx();
        private ComboBox g_CombBox;
        private bool gb_SelColmVisbl;
        /// <summary>
        /// Links between rooms and indoor units, with FloorIndex, RoomIndex, INDR_Index and Series.
        /// It drives slct, the M-mix room search, and the gas-sensor, ExpKit and external-power
        /// checks.
        /// </summary>
        private DataTable gdt_RoomIndoor = new DataTable();
        /// <summary>
        /// Rows tying rooms to outdoor systems, with Series, Refrigerant, Outdr_Index, Outdr_Status
        /// and PipeInFlg. Only UpdateRoomUnit fills it, so getRoomSystem and detSM need that call
        /// first.
        /// </summary>
        private DataTable gdt_RoomOutdoor;
        /// <summary>
        /// Indoor model rows per room, with INDR_Posion, the three brand name columns,
        /// HasGasSensor, FutureFlag and Outdr_Index. The existIndr*, coexistIndr* and IndrTypeMList
        /// helpers all read it.
        /// </summary>
        private DataTable gdt_RoomIndoorModel;
        /// <summary>
        /// First character of the culture's decimal separator. The KeyPress filter allows it once
        /// per cell text.
        /// </summary>
        private char gc_dseparator;
        /// <summary>
        /// gdt_OutRefA holds per-outdoor sums (RefgValOfSum and Refrg_FuctOfSum) and gdt_RefA holds
        /// material quantities, both by Outdr_Index. While either is still null, CalcRefAmount and
        /// CalcRefLimit return 0.
        /// </summary>
        private DataTable gdt_OutRefA;
        private DataTable gdt_RefA;
        /// <summary>
        /// Floor rows with a LowestUnder value, loaded by UpdateFloor. Until then isLowUnderFloor
        /// reports false for every room.
        /// </summary>
        private DataTable gdt_Floor;
        /// <summary>
        /// Indoor option rows, loaded once in the constructor and not refreshed by UpdateRoomUnit.
        /// The leak-sensor, ExpKit and external power supply checks read them.
        /// </summary>
        private DataTable gdt_IndrOptn;
        /// <summary>
        /// Indoor indexes that AutoSelect decided need a leak sensor. Each AutoSelect call clears
        /// it first, and Save_Options inserts one option row per entry.
        /// </summary>
        private List<int> gl_IndrAuto = new List<int>();
        private Button gbtn_AddRoom;
        private Button gbtn_Remove;
        /// <summary>
        /// Maps each outdoor index to whether it has a future indoor unit. UpdateRoomUnit fills it,
        /// and detSM stops with a note when any outdoor linked to the room maps to true.
        /// </summary>
        private Dictionary<int, bool> hasFutureIndoor_ = new Dictionary<int, bool>();
        /// <summary>
        /// First display position for the block of computed columns that format_RoomDataGridView
        /// reorders. With eleven names they take display positions 7 through 17.
        /// </summary>
        private const int gci_StPosSM = 7;
        /// <summary>
        /// Item index that disp_DgvHeader hides whatever its Item_Visible says. Get_RoomListHeader
        /// does not apply this exclusion.
        /// </summary>
        private const int gci_idxaspp = 12;
        /// <summary>
        /// Pixel inset on the left of the group caption that CF_RoomSetting_Paint draws over the SM
        /// columns.
        /// </summary>
        private const int gci_hdRendAdj = 5;
        private const int gci_hdLines = 2;

        /// <summary>
        /// Result column names written by detSM and its helpers. They must match the Name values
        /// that format_RoomDataGridView gives the grid columns, because the cells are looked up by
        /// these strings.
        /// </summary>
        private const string colmSM1 = "xSM1";
        private const string colmSM2 = "xSM2";
        private const string colmSM3 = "xSM3";
        private const string colmNote = "xNote";
        private const string colmDens = "xDens";
        private const string colmStatus = "Status";
        private const string colmOutdr_Index = "Outdr_Index";

        /// <summary>
        /// Passed as the last argument to get_D_RoomOutdoor and get_D_RoomIndoorModel in
        /// UpdateRoomUnit.
        /// </summary>
        private string gs_subRef = "R32";
        /// <summary>
        /// One instance is shared by every row's check. setIECp overwrites its gd_* fields for each
        /// room, so those fields describe only the room most recently passed to setIECp.
        /// </summary>
        private ClsIEC g_IEC;
        /// <summary>
        /// Header cell style cloned the first time the xSM1 header paints. CF_RoomSetting_Paint
        /// draws the group caption only once this exists, using its font and colour.
        /// </summary>
        private DataGridViewCellStyle g_dgvCSs;
        private bool gb_r32;
        /// <summary>
        /// AutoSelect mode from the last call. When it is true, safeRecalc and UpdateRoomUnit rerun
        /// AutoSelect after recomputing rows.
        /// </summary>
        private bool gb_AutoSel;
        /// <summary>
        /// The five measure texts built by initSM, indexed by enm_SM_Note values in dispSM.
        /// </summary>
        private string[] gs_SM;
        /// <summary>
        /// Result of DA.ExistRefIndrTypeF("R32") at construction. When it is set, CellValidated
        /// keeps a typed zero in xH0 instead of clearing it.
        /// </summary>
        private bool gb_IndrF;
        /// <summary>
        /// Return value of ClsIEC.Hr that detSM treats as having no effective height. That case
        /// writes a note and skips zoning.
        /// </summary>
        private const double gd_H0Z = -1.0;
        /// <summary>
        /// gd_Hmax (2.2), gd_Hmin (0.6) and RLow8 (1.8) are the default H0 values chosen in
        /// get_RowRoomData. gd_Hmin is also the floor that Hrst clamps to, and RLow8 is the H0
        /// below which dispSM and detSM raise the H0 condition.
        /// </summary>
        private const double gd_Hmax = 2.2;
        private const double gd_Hmin = 0.6;
        private const double RLow8 = 1.8;
        public ClsIEC IEC { get { return g_IEC; } }

        #endregion メンバ変数

        #region 共通関数
        /// <summary>
        /// The constructor calls data-layer methods, so the global database access object must
        /// already exist. g_IEC must be created before initSM, because initSM reads g_IEC.US to
        /// pick two of its texts.
        /// </summary>
        public CF_RoomSetting()
        {
            gc_dseparator = Utils.DecimalSeparator().ToCharArray()[0];
            // Loaded once here, so options added after construction are not seen until a new
            // instance is made.
            gdt_IndrOptn = ClsSTC_GLB.STC_GLB.mgo_Dba.get_IndoorOption(0, enm_Series.V2.ToString());
            // US mode is on only when the destination code is exactly "US".
            g_IEC = new ClsIEC(CM.Get_DestinationCD() == "US" ? true : false);
            gb_IndrF = DA.ExistRefIndrTypeF("R32");
            initSM();
        }
        #endregion

        #region DataGridViuew 関数
        /// <summary>
        /// Enterイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void CF_RoomSetting_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            // Runs after a cell is validated. It finds the gdt_Room row behind the current grid
            // row by FloorIndex and RoomIndex, updates values derived from the edited column,
            // clears zero-valued display cells, and then reruns the safety check for the affected
            // rooms.
            DataGridViewEx dgv = (DataGridViewEx)sender;
            // get_CurDataRow searches every row of the view's table, deleted rows included, and
            // returns null when the grid has no current row.
            DataRow dr = get_CurDataRow(dgv.CurrentRow);
            double area = 0;
            double volume = 0;
            // Only length, width, height, H0 and shutoff-height edits change data here. The four
            // pass-through columns still reach the zero-clearing and the recalculation, and any
            // other column returns without either.
            switch (dgv.Columns[e.ColumnIndex].Name)
            {
                case "xLength":
                case "xWidth":
                case "xHeight":
                    // All three dimensions are re-read, so editing any one of them recomputes area
                    // and volume from the current set.
                    double ld_length = UC.CnvertStdLemgth(dr["xLength"].ToString());
                    double ld_width = UC.CnvertStdLemgth(dr["xWidth"].ToString());
                    double ld_height = UC.CnvertStdLemgth(dr["xHeight"].ToString());
                    //床面積計算
                    area = ld_length * ld_width;
                    // Example: length 4 and width 2.5 give area 10, stored through
                    // UC.CnvertActAreaR. A non-positive product clears xArea only when both length
                    // and width hold text, so a blank dimension keeps an area typed in directly.
                    if (0 < area)
                    {
                        dr["xArea"] = UC.CnvertActAreaR(area.ToString());
                    }
                    else
                    {
                        if (dr["xLength"].ToString() != string.Empty && dr["xWidth"].ToString() != string.Empty)
                        {
                            dr["xArea"] = DBNull.Value;
                        }
                    }
                    //体積計算
                    volume = area * ld_height;
                    // Continuing the example, height 2.4 gives volume 24. The volume is cleared
                    // only when all three dimensions hold text, so a volume typed directly
                    // survives while any dimension is blank.
                    if (0 < volume)
                    {
                        dr["xVolume"] = UC.CnvertActVolumeR(volume.ToString());
                    }
                    else
                    {
                        if (dr["xLength"].ToString() != string.Empty && dr["xWidth"].ToString() != string.Empty && dr["xHeight"].ToString() != string.Empty)
                        {
                            dr["xVolume"] = DBNull.Value;
                        }
                    }
                    break;
                case "xH0":
                    // The entry passes through the standard, display and standard conversions
                    // before it is tested. Only a positive result is written back, in display
                    // form; anything else becomes an empty text.
                    double lb_H0 = UC.CnvertStdLemgth(UC.CnvertActLemgth(UC.CnvertStdLemgth(dr["xH0"].ToString()), false));
                    string ls_H0;
                    if (0 < lb_H0)
                    {
                        ls_H0 = UC.CnvertActLemgth(lb_H0, false);
                    }
                    else
                    {
                        ls_H0 = string.Empty;
                    }

                    // Applies only when gb_IndrF is set and the first pass produced an empty text.
                    // A typed 0, or an entry whose standard value is positive, is then written in
                    // display form. TryParse replaces lb_H0 with the raw parsed number first, and
                    // that number is what gets formatted.
                    if (gb_IndrF)
                    {
                        ls_H0 = ((ls_H0 == string.Empty) && ((double.TryParse(dr["xH0"].ToString(),out lb_H0) && lb_H0 == 0) || 0 < UC.CnvertStdLemgth(dr["xH0"].ToString())) ? UC.CnvertActLemgth(lb_H0, false) : ls_H0);
                    }
                    dr["xH0"] = ls_H0;
                    // Rebuilds the stored H0 from the new xH0. An explicit zero is stored as -1.0,
                    // which Cnvert_ViewDataH0 later shows as 0 again.
                    Convert_StdValB(dr,false);
                    break;

                case "xShutoffDeviceHeight":
                    // A blank shutoff height skips the normalising step, but the stored
                    // ShutoffDeviceHeight is still rebuilt from it below.
                    if (!string.IsNullOrEmpty(dr["xShutoffDeviceHeight"].ToString()))
                    {
                        double lb_hed = UC.CnvertStdLemgth(UC.CnvertActLemgth(UC.CnvertStdLemgth(dr["xShutoffDeviceHeight"].ToString()), false));
                        string ls_sch;

                        if (0 < lb_hed)
                        {
                            ls_sch = UC.CnvertActLemgth(lb_hed, false);
                        }
                        else
                        {
                            ls_sch = string.Empty;
                        }
                        dr["xShutoffDeviceHeight"] = ls_sch;
                    }               
                    Convert_StdValB(dr,true);
                    break;

                case "Outdr_Index":
                case "Update":
                case "xArea":
                case "xVolume":
                    break;

                default:
                    return;
            }
            // Clears display cells whose value is zero, for example an area computed as 0, so that
            // detSM sees them as empty.
            Cnvert_ViewDataB(dr);
            safeRecalc(dgv);           
        }

        private void safeRecalc(DataGridViewEx dgv)
        {
            // Recomputes the current row, then every grid row that shares one of its M-position
            // indoor units. Those rooms' mixed results depend on each other's area and H0 through
            // get_RoomsArea. The current row may appear again in the list and is simply
            // recomputed.
            detSM(dgv.CurrentRow, g_IEC);
            // IndrTypeMList returns the current room's M-position indoor indexes, and get_MRooms
            // maps them back to grid rows through gdt_RoomIndoor.
            List<DataGridViewRow> lRooms = get_MRooms(IndrTypeMList(gdt_RoomIndoorModel, 0, 0, dgv.CurrentRow));
            foreach (DataGridViewRow r in lRooms)
            {
                detSM(r, g_IEC);
            }
            // The automatic sensor choice is reapplied because the recomputation above resets each
            // row's Status flags.
            if (gb_AutoSel)
            {
                AutoSelect();
            }
            dgv.Refresh();
        }

        /// <summary>
        /// 文字種チェック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void CF_RoomSetting_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Swallows any key other than a digit, backspace (char 8) or the decimal separator. A
            // second separator is also swallowed when the text already holds one. Example with "."
            // as separator: typing 1.2. leaves 1.2.
            DataGridViewTextBoxEditingControl tb = (DataGridViewTextBoxEditingControl)sender;

            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != gc_dseparator && e.KeyChar != 8)
            {
                e.Handled = true;
            }
            if (e.KeyChar == gc_dseparator && tb.Text.Contains(gc_dseparator.ToString()))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// 入力文字殖タイプ設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void CF_RoomSetting_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The handler is always detached before the column is checked. It is re-attached only
            // for xArea and xVolume, so the filter neither follows the editing control into other
            // columns nor gets added twice.
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                DataGridView dgv = (DataGridView)sender;
                DataGridViewTextBoxEditingControl tb = (DataGridViewTextBoxEditingControl)e.Control;
                tb.KeyPress -= new KeyPressEventHandler(CF_RoomSetting_KeyPress);
                string col = dgv.CurrentCell.OwningColumn.Name;
                if (col == "xArea" || col == "xVolume")
                {
                    tb.KeyPress += new KeyPressEventHandler(CF_RoomSetting_KeyPress);
                }
            }
        }

        /// <summary>
        /// 新床面積、新床体積の計算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void CF_RoomSetting_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A null event argument is a request to recompute the current row directly, without
            // checking any column.
            if (e == null)
            {
                DataGridViewEx tbView = (DataGridViewEx)sender;
                safeRecalc(tbView);
                return;
            }
            //既設、新設ボタンの状態制御
            if (e.ColumnIndex == 39 && e.RowIndex != -1)
            {
                // The column is matched by its position in the collection, fixed by the order of
                // Columns.Add in format_RoomDataGridView. Changing that order changes which edit
                // reaches this branch.
                DataGridViewEx tbView = (DataGridViewEx)sender;
                bool lb_NoOutdoor = false;
                // String.Format turns a null value into "", so an empty or null Outdr_Indexes
                // means no outdoor link. The shutoff height is then cleared and locked; otherwise
                // the cell is unlocked.
                if ("".Equals(String.Format("{0}", tbView.Rows[e.RowIndex].Cells["Outdr_Indexes"].Value)))
                {
                    lb_NoOutdoor = true;
                    tbView.Rows[e.RowIndex].Cells["xShutoffDeviceHeight"].Value = DBNull.Value;
                }
                
                tbView.Rows[e.RowIndex].Cells["xShutoffDeviceHeight"].ReadOnly = lb_NoOutdoor;
                safeRecalc(tbView);
            }
        }

        /// <summary>
        /// Headerセット
        /// </summary>
        public void disp_DgvHeader()
        {
            // Labels, shows and hides grid columns from the visible-item master table. Each
            // Item_Index maps to grid column Item_Index + 1, because seqNo occupies column 0.
            DataTable ldt_FloorRoom = ClsSTC_GLB.STC_GLB.mgo_Dba.get_M_FloorItem_Visible(0);
            for (int i = 0; i < ldt_FloorRoom.Rows.Count; i++)
            {
                int li_itemIndex = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldt_FloorRoom.Rows[i]["Item_Index"].ToString());
                int li_msg_No = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldt_FloorRoom.Rows[i]["Msg_No"].ToString());
                string ls_itemName = ldt_FloorRoom.Rows[i]["Item_Name"].ToString();
                // A positive Msg_No replaces the stored Item_Name with the language text for that
                // number.
                if (li_msg_No > 0) { ls_itemName = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(li_msg_No); }
                int li_prefCD = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldt_FloorRoom.Rows[i]["PreferenceNo"].ToString());
                string ls_unit = ldt_FloorRoom.Rows[i]["Item_Unit"].ToString();
                // A positive PreferenceNo takes the unit from the user's preference value. For
                // PreferenceCnfgPressLiquid the unit text is split on '/' and Sub_CD picks a
                // 1-based part, so Sub_CD must be at least 1. Example: Sub_CD 2 of "a/b" gives
                // "b".
                if (li_prefCD > 0)
                {
                    DataRow dr = Utils._dtPrefernce.Rows[0];
                    string ls_pref = Utils._strPref[li_prefCD];
                    int li_p = 0;
                    if (Utils._dtPrefernce.Columns.Contains(ls_pref)) { li_p = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[ls_pref].ToString()); }
                    ls_unit = Utils.Get_stringUnit(li_prefCD, li_p,0);
                    int li_SubCD = ClsSTC_GLB.STC_GLB.Cnvrt_int(0,ldt_FloorRoom.Rows[i]["Sub_CD"].ToString());
                    if (li_prefCD == (int)enm_pref.PreferenceCnfgPressLiquid)
                    {
                        ls_unit = ls_unit.Split('/')[li_SubCD - 1];
                    }
                }
                // The unit goes on a second header line in parentheses, for example
                // "Name\r\n(unit)".
                if (ls_unit != "") { ls_itemName = ls_itemName + "\r\n(" + ls_unit + ")"; }
                //ラベルセット


                if (li_itemIndex + 1 < dtgv_Room.ColumnCount)
                    dtgv_Room.Columns[li_itemIndex + 1].HeaderText = ls_itemName;
                // Only the header text assignment above is guarded by the column count. Both
                // visibility branches index the column directly, so every Item_Index in the table
                // must map to an existing column.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldt_FloorRoom.Rows[i]["Item_Visible"].ToString()) == 1 && li_itemIndex != gci_idxaspp)
                {
                    dtgv_Room.Columns[li_itemIndex + 1].Visible = true;
                }
                else
                {
                    dtgv_Room.Columns[li_itemIndex + 1].Visible = false;
                }
            }
            dtgv_Room.Columns["slct"].Visible = gb_SelColmVisbl;

            // Runs last because it overrides the header text and number format of the computed
            // columns set in the loop above.
            disp_DgvHeaderP();
        }

        public void disp_DgvHeaderP()
        {
            if (dtgv_Room.Columns == null)
            {
                return;
            }

            // Two preference values drive every unit here: the CapTotal setting feeds the density
            // numerator, and the Area setting feeds length, area and volume. Each description is
            // looked up under the enum code passed with it.
            DataRow dr = Utils._dtPrefernce.Rows[0];
            int lb_u = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[Utils._strPref[(int)enm_pref.CapTotal]].ToString());
            string ls_unDens = Utils.getUnitDescription((int)enm_pref.PreferenceCnfgPressLiquid, lb_u);
            int lb_v = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[Utils._strPref[(int)enm_pref.Area]].ToString());
            string ls_unLeg = Utils.getUnitDescription((int)enm_pref.DimLength, lb_v);
            string ls_unArea = Utils.getUnitDescription((int)enm_pref.HighDensityCapLimit, lb_v);
            string ls_unVol = Utils.getUnitDescription((int)enm_pref.AltitudeUnderSeaLevel, lb_v);

            // Columns not listed below keep whatever header disp_DgvHeader gave them.
            foreach (DataGridViewColumn dColumn in dtgv_Room.Columns)
            {
                switch (dColumn.Name.ToString())
                {
                    case "xArea":
                        dColumn.HeaderText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3102) + Utils.HeaderUnitF(ls_unArea);
                        dColumn.DefaultCellStyle.Format = UC.formatDegit(enm_Preference.enm_Length, UC.UnitCD_Area(lb_v));
                        break;
                    case "xVolume":
                        dColumn.HeaderText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3103) + Utils.HeaderUnitF(ls_unVol);
                        dColumn.DefaultCellStyle.Format = UC.formatDegit(enm_Preference.enm_Length, UC.UnitCD_Volume(lb_v));
                        break;
                    case "xH0":
                        dColumn.HeaderText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3142) + Utils.HeaderUnitF(ls_unLeg);
                        dColumn.DefaultCellStyle.Format = UC.formatDegit(enm_Preference.enm_Length, lb_v);
                        dColumn.HeaderCell.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3170);
                        break;
                    case "xDens":
                        // The density header joins the two unit texts as numerator/denominator,
                        // for example "kg/m3" when those are the looked-up units.
                        dColumn.HeaderText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3105) + Utils.HeaderUnitF(ls_unDens + "/" + ls_unVol);
                        dColumn.DefaultCellStyle.Format = UC.formatDegit(enm_Preference.enm_Length, UC.UnitCD_Density(lb_v));
                        dColumn.HeaderCell.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3100);
                        break;
                    case "xSM1":
                        dColumn.HeaderText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3106);
                        // The SM and note headers do not wrap and sit at the bottom, leaving the
                        // upper half free for the group caption drawn in CF_RoomSetting_Paint.
                        dColumn.HeaderCell.Style.WrapMode = DataGridViewTriState.False;
                        dColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.BottomCenter;
                        break;
                    case "xSM2":
                        dColumn.HeaderText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3107);
                        dColumn.HeaderCell.Style.WrapMode = DataGridViewTriState.False;
                        dColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.BottomCenter;
                        break;
                    case "xSM3":
                        dColumn.HeaderText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3108);
                        dColumn.HeaderCell.Style.WrapMode = DataGridViewTriState.False;
                        dColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.BottomCenter;
                        break;
                    case "xNote":
                        dColumn.HeaderText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3109);
                        dColumn.HeaderCell.Style.WrapMode = DataGridViewTriState.False;
                        dColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.BottomCenter;
                        break;
                    case "xShutoffDeviceHeight":
                        dColumn.HeaderText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3590) + Utils.HeaderUnitF(ls_unLeg);
                        dColumn.DefaultCellStyle.Format = UC.formatDegit(enm_Preference.enm_Length, lb_v);
                        break;
                    case "xOutdr_Indexes":
                        dColumn.HeaderText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3586);
                        break;
                    case "xEffective_Height":
                        // This header is a fixed literal plus the length unit, not a language
                        // text.
                        dColumn.HeaderText = "Effective_Height" + Utils.HeaderUnitF(ls_unLeg);
                        dColumn.DefaultCellStyle.Format = UC.formatDegit(enm_Preference.enm_Length, lb_v);
                        break;
                }
            }
        }

        /// <summary>
        /// 可燃エリア考慮カラムの表示切替
        /// </summary>
        /// <param name="pb_visible">R1.8誘導合流配管の可燃域を表示する場合はTrueを指定</param>
        public void DispR32Col(bool pb_visible = true)
        {
            // Toggles the set of columns shown only in R32 mode. Any ArgumentException raised
            // while setting them is only written to the console.
            try
            {
                dtgv_Room.Columns["xH0"].Visible = pb_visible;
                dtgv_Room.Columns["xDens"].Visible = pb_visible;
                dtgv_Room.Columns["xSM1"].Visible = pb_visible;
                dtgv_Room.Columns["xSM2"].Visible = pb_visible;
                dtgv_Room.Columns["xSM3"].Visible = pb_visible;
                dtgv_Room.Columns["xNote"].Visible = pb_visible;
                // xEffective_Height stays hidden whatever pb_visible is, although detSM still
                // fills it.
                dtgv_Room.Columns["xEffective_Height"].Visible = false;
                dtgv_Room.Columns["xOutdr_Indexes"].Visible = pb_visible;
                dtgv_Room.Columns["xShutoffDeviceHeight"].Visible = pb_visible;
                gb_r32 = pb_visible;
            }
            catch(System.ArgumentException ae)
            {
                Console.WriteLine(String.Format("DispR32Col failed: {0}", ae.Message));
            }
        }

        /// <summary>
        /// 安全対策欄の見出し作成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void CF_RoomSetting_Paint(object sender, PaintEventArgs e)
        {
            // Draws a two-tier header over the xSM1 to xNote group. A light line crosses each
            // header cell at half height, white strokes cover the right edge of the upper half,
            // and one caption spans the group's upper half.
            string[] lstrCls = new string[] { "xSM1", "xSM2", "xSM3", "xNote" };
            int II;
            bool lDrawFlg = false;
            foreach (string myStrings in lstrCls)
            {
                if (dtgv_Room.Columns.Contains(myStrings))
                {
                    II = dtgv_Room.Columns[myStrings].Index;
                    // With cutOverflow true the rectangle covers only the displayed part of the
                    // header cell, and it is empty when the column is scrolled out of view.
                    Rectangle r1 = dtgv_Room.GetCellDisplayRectangle(II, -1, true);
                    Point P1 = new Point(r1.X, r1.Y);
                    Point P2 = new Point(r1.X, r1.Y + r1.Height / 2);
                    Point P3 = new Point(r1.X + r1.Width - 1, r1.Y + r1.Height / 2);
                    Point P4 = new Point(r1.X + r1.Width - 1, r1.Y + 1);
                    Point P5 = new Point(r1.X + r1.Width - 1, r1.Y + r1.Height / 2 - 1);

                    //水平線
                    e.Graphics.DrawLine(new Pen(Color.LightGray), P2, P3);
                    // Widens the rectangle so that a caption starting at this column runs across
                    // the rest of the group. Example: from xSM1 the widths are 150 + 150 + 150 +
                    // 400 = 850 pixels.
                    switch (myStrings)
                    {
                        case "xSM1":
                            r1.Width += dtgv_Room.Columns["xSM2"].Width + dtgv_Room.Columns["xSM3"].Width + dtgv_Room.Columns["xNote"].Width;
                            break;
                        case "xSM2":
                            r1.Width += dtgv_Room.Columns["xSM3"].Width + dtgv_Room.Columns["xNote"].Width;
                            break;
                        case "xSM3":
                            r1.Width += dtgv_Room.Columns["xNote"].Width;
                            break;
                        case "xNote":
                        default:
                            break;
                    }

                    //垂直線
                    if (myStrings != "xNote")
                    {
                        // Covers the upper half of each cell's right border in white, except
                        // xNote's, so the four upper halves read as one band.
                        e.Graphics.DrawLine(new Pen(Color.White), P4, P5);
                    }

                    // The caption is drawn once, from the first group column whose rectangle does
                    // not start at X 0 (an undisplayed column gives an empty rectangle). lDrawFlg
                    // stops the later columns.
                    if (!(r1.X == 0 || lDrawFlg))
                    {
                        r1.X += gci_hdRendAdj;
                        r1.Width -= gci_hdRendAdj;
                        r1.Height = r1.Height / 2;

                        // Until CellPainting has cloned the header style, only the lines are
                        // drawn.
                        if (g_dgvCSs != null)
                        {
                            TextRenderer.DrawText(e.Graphics,
                                                  ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3150),
                                                  g_dgvCSs.Font,
                                                  r1,
                                                  g_dgvCSs.ForeColor,
                                                  TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter);
                        }
                        lDrawFlg = true;
                    }
                }
            }
            ReqItemMark(sender, e);
        }

        private void ReqItemMark(object sender, PaintEventArgs e)
        {
            // Right-aligns required-item marks in three headers while gb_r32 is set. lstr is
            // doubled at xVolume and never reset, so xArea gets "*", and xVolume and xH0 both get
            // "**". All three columns must exist, because the indexer is used without a check.
            string[] lstrCls = new string[] { "xArea", "xVolume", "xH0" };
            string lstr = "*";
            int II;
            foreach (string myStrings in lstrCls)
            {
                II = dtgv_Room.Columns[myStrings].Index;
                Rectangle rec = dtgv_Room.GetCellDisplayRectangle(II, -1, true);
                if (myStrings == "xVolume") lstr = lstr + lstr;
                if (gb_r32)
                {
                    TextRenderer.DrawText(e.Graphics,
                       lstr,
                       SystemFonts.DefaultFont,
                       rec,
                       SystemColors.ControlText,
                       TextFormatFlags.Right);
                }
            }
        }

        /// <summary>
        /// 可変画面見出しの作成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void CF_RoomSetting_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header cells have RowIndex -1. On the first paint of the xSM1 header the style is
            // cloned into g_dgvCSs, which supplies font and colour to the caption drawn in
            // CF_RoomSetting_Paint.
            int l_col = dtgv_Room.Columns["xSM1"].Index;

            if (e.RowIndex == -1 && e.ColumnIndex == l_col)
            {
                if (g_dgvCSs == null) { g_dgvCSs = e.CellStyle.Clone(); }
                if (g_dgvCSs != null) return;
                Rectangle f1 = dtgv_Room.GetCellDisplayRectangle(l_col, -1, true);
                f1.Height = f1.Height / 2;
                TextRenderer.DrawText(e.Graphics,
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3150),
                    e.CellStyle.Font,
                    f1,
                    e.CellStyle.ForeColor,
                    TextFormatFlags.VerticalCenter);
            }
        }

        public void CF_RoomSetting_Scroll(object sender, ScrollEventArgs e)
        {
            // Invalidating the whole grid makes CF_RoomSetting_Paint redraw the group header at
            // the columns' new positions.
            dtgv_Room.Invalidate();
        }
        #endregion DataGridViuew 関数

        #region 追加分

        /// <summary>
        /// 部屋タブヘッダ一覧を返送します
        /// </summary>
        /// <returns>部屋タブヘッダ項目引数リスト</returns>
        public List<_ArgumentInfo> Get_RoomListHeader()
        {
            // Builds the same labels as disp_DgvHeader, but only for items with Item_Visible = 1,
            // sorted by Item_Index. ArgNo holds the raw Item_Index, without the +1 column offset
            // and without the gci_idxaspp exclusion.
            List<_ArgumentInfo> arrayArgument = new List<_ArgumentInfo>();
            DataView ldv = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.get_M_FloorItem_Visible(0));
            ldv.Sort = "Item_Index";

            for (int i = 0; i < ldv.Count; i++)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldv[i]["Item_Visible"].ToString()) == 1)
                {
                    int li_itemIndex = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldv[i]["Item_Index"].ToString());
                    int li_msg_No = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldv[i]["Msg_No"].ToString());
                    string ls_itemName = ldv[i]["Item_Name"].ToString();
                    if (li_msg_No > 0) { ls_itemName = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(li_msg_No); }
                    int li_prefCD = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldv[i]["PreferenceNo"].ToString());
                    string ls_unit = ldv[i]["Item_Unit"].ToString();
                    if (li_prefCD > 0)
                    {
                        DataRow dr = Utils._dtPrefernce.Rows[0];
                        string ls_pref = Utils._strPref[li_prefCD];
                        int li_p = 0;
                        if (Utils._dtPrefernce.Columns.Contains(ls_pref)) { li_p = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[ls_pref].ToString()); }
                        ls_unit = Utils.Get_stringUnit(li_prefCD, li_p,0);
                        int li_SubCD = ClsSTC_GLB.STC_GLB.Cnvrt_int(0,ldv[i]["Sub_CD"].ToString());
                        if (li_prefCD == (int)enm_pref.PreferenceCnfgPressLiquid)
                        {
                            ls_unit = ls_unit.Split('/')[li_SubCD - 1];
                        }
                    }
                    if (ls_unit != "") { ls_itemName = ls_itemName + "\r\n(" + ls_unit + ")"; }
                    var argument = new _ArgumentInfo
                    {
                        ArgNo = li_itemIndex,
                        Argument = ls_itemName
                    };
                    arrayArgument.Add(argument);
                }
            }

            return arrayArgument;
        }

        /// <summary>
        ///   ［部屋情報］DataGridViewの編集権限を設定します
        /// </summary>
        public void format_RoomDataGridView()
        {
            // Each call appends a full set of columns to the existing collection, so it belongs
            // before the first binding. Every DataPropertyName matches a table column that
            // Cnvert_ViewData creates when missing.
            dtgv_Room.AllowUserToResizeColumns = true;
            dtgv_Room.MultiSelect = false;
            dtgv_Room.SelectionMode = DataGridViewSelectionMode.CellSelect;
            // Starting display position for the computed-column block reordered at the end.
            int col_idx = gci_StPosSM;
            DataGridViewTextBoxColumn textColumn = new DataGridViewTextBoxColumn();
            // Row number shown in the first column. make_RoomDataview refills it in view order.
            textColumn.DataPropertyName = "seqNo";
            textColumn.Name = "seqNo";
            textColumn.HeaderText = "";
            textColumn.ReadOnly = true;
            textColumn.Width = 20;
            textColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dtgv_Room.Columns.Add(textColumn);

            DataGridViewCheckBoxColumn checkColumn = new DataGridViewCheckBoxColumn();
            // Bound to an Int32 column that Cnvert_ViewData sets to 1 when the room has any indoor
            // link.
            checkColumn.DataPropertyName = "slct";
            checkColumn.Name = "slct";
            checkColumn.HeaderText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(211);
            checkColumn.ReadOnly = false;
            checkColumn.Width = 60;
            dtgv_Room.Columns.Add(checkColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "FloorName";
            textColumn.Name = "FloorName";
            textColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            textColumn.ReadOnly = true;
            textColumn.Width = 150;
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "RoomName";
            textColumn.Name = "RoomName";
            textColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            textColumn.ReadOnly = false;
            textColumn.Width = 150;
            textColumn.MaxInputLength = 50;
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "xLength";
            textColumn.Name = "xLength";
            textColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            textColumn.ReadOnly = false;
            textColumn.Width = 50;
            textColumn.MaxInputLength = 10; //limit control
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "xWidth";
            textColumn.Name = "xWidth";
            textColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            textColumn.ReadOnly = false;
            textColumn.Width = 50;
            textColumn.MaxInputLength = 10; //limit control
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "xHeight";
            textColumn.Name = "xHeight";
            textColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            textColumn.ReadOnly = false;
            textColumn.Width = 50;
            textColumn.MaxInputLength = 10; //limit control
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "xRq_TC";
            textColumn.Name = "xRq_TC";
            textColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            textColumn.ReadOnly = false;
            textColumn.Width = 55;
            textColumn.MaxInputLength = 6; //limit control
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "xRq_SC";
            textColumn.Name = "xRq_SC";
            textColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            textColumn.ReadOnly = false;
            textColumn.Width = 55;
            textColumn.MaxInputLength = 6; //limit control
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "xRq_HC";
            textColumn.Name = "xRq_HC";
            textColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            textColumn.ReadOnly = false;
            textColumn.Width = 55;
            textColumn.MaxInputLength = 6; //limit control
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "xTemp_C";
            textColumn.Name = "xTemp_C";
            textColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            textColumn.ReadOnly = false;
            textColumn.Width = 55;
            textColumn.MaxInputLength = 6; //limit control
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "xRHumidity";
            textColumn.Name = "xRHumidity";
            textColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            textColumn.ReadOnly = false;
            textColumn.Width = 70;
            textColumn.MaxInputLength = 6; //limit control
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "xTemp_H";
            textColumn.Name = "xTemp_H";
            textColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            textColumn.ReadOnly = false;
            textColumn.Width = 55;
            textColumn.MaxInputLength = 6; //limit control
            dtgv_Room.Columns.Add(textColumn);
            //開口効果有効面積
            textColumn = new DataGridViewTextBoxColumn();
            // The "#0.#" format shows at most one decimal, so 12.34 displays as 12.3 and 5 as 5.
            textColumn.DataPropertyName = "ASPP";
            textColumn.Name = "ASPP";
            textColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            textColumn.ReadOnly = false;
            textColumn.Width = 70;
            textColumn.MaxInputLength = 7; //limit control
            textColumn.DefaultCellStyle.Format = "#0.#";
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "Remarks1";
            textColumn.Name = "Remarks1";
            textColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            textColumn.ReadOnly = false;
            textColumn.Width = 70;
            textColumn.MaxInputLength = 50; //limit control
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "Remarks2";
            textColumn.Name = "Remarks2";
            textColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            textColumn.ReadOnly = false;
            textColumn.Width = 70;
            textColumn.MaxInputLength = 50; //limit control
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "Remarks3";
            textColumn.Name = "Remarks3";
            textColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            textColumn.ReadOnly = false;
            textColumn.Width = 70;
            textColumn.MaxInputLength = 50; //limit control
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "Remarks4";
            textColumn.Name = "Remarks4";
            textColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            textColumn.ReadOnly = false;
            textColumn.Width = 70;
            textColumn.MaxInputLength = 50; //limit control
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "Remarks5";
            textColumn.Name = "Remarks5";
            textColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            textColumn.ReadOnly = false;
            textColumn.Width = 70;
            textColumn.MaxInputLength = 50; //limit control
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "Remarks6";
            textColumn.Name = "Remarks6";
            textColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            textColumn.ReadOnly = false;
            textColumn.Width = 70;
            textColumn.MaxInputLength = 50; //limit control
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "Remarks7";
            textColumn.Name = "Remarks7";
            textColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            textColumn.ReadOnly = false;
            textColumn.Width = 70;
            textColumn.MaxInputLength = 50; //limit control
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "Remarks8";
            textColumn.Name = "Remarks8";
            textColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            textColumn.ReadOnly = false;
            textColumn.Width = 70;
            textColumn.MaxInputLength = 50; //limit control
            dtgv_Room.Columns.Add(textColumn);

            // Hidden key and stored-value columns. detSM and the other helpers read FloorIndex and
            // RoomIndex from grid cells, so these columns must stay in the grid even though they
            // are never shown.
            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "FloorIndex";
            textColumn.Name = "FloorIndex";
            textColumn.ReadOnly = true;
            textColumn.Width = 10;
            textColumn.Visible = false;
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "RoomIndex";
            textColumn.Name = "RoomIndex";
            textColumn.ReadOnly = true;
            textColumn.Width = 10;
            textColumn.Visible = false;
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "Length";
            textColumn.Name = "Length";
            textColumn.ReadOnly = true;
            textColumn.Width = 10;
            textColumn.Visible = false;
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "Width";
            textColumn.Name = "Width";
            textColumn.ReadOnly = true;
            textColumn.Width = 10;
            textColumn.Visible = false;
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "Height";
            textColumn.Name = "Height";
            textColumn.ReadOnly = true;
            textColumn.Width = 10;
            textColumn.Visible = false;
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "Rq_TC";
            textColumn.Name = "Rq_TC";
            textColumn.ReadOnly = true;
            textColumn.Width = 10;
            textColumn.Visible = false;
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "Rq_SC";
            textColumn.Name = "Rq_SC";
            textColumn.ReadOnly = true;
            textColumn.Width = 10;
            textColumn.Visible = false;
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "Rq_HC";
            textColumn.Name = "Rq_HC";
            textColumn.ReadOnly = true;
            textColumn.Width = 10;
            textColumn.Visible = false;
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "Temp_C";
            textColumn.Name = "Temp_C";
            textColumn.ReadOnly = true;
            textColumn.Width = 10;
            textColumn.Visible = false;
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "RHumidity";
            textColumn.Name = "RHumidity";
            textColumn.ReadOnly = true;
            textColumn.Width = 10;
            textColumn.Visible = false;
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "Temp_H";
            textColumn.Name = "Temp_H";
            textColumn.ReadOnly = true;
            textColumn.Width = 10;
            textColumn.Visible = false;
            dtgv_Room.Columns.Add(textColumn);

            // Hidden soft-delete flag. Remove_Room sets it to 1, and the view filter in
            // make_RoomDataview drops such rows.
            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "Delflg";
            textColumn.Name = "Delflg";
            textColumn.ReadOnly = true;
            textColumn.Width = 10;
            textColumn.Visible = false;
            dtgv_Room.Columns.Add(textColumn);

            // Editable directly, and also overwritten in CF_RoomSetting_CellValidated whenever
            // length and width give a positive area.
            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "xArea";
            textColumn.Name = "xArea";
            textColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            textColumn.ReadOnly = false;
            textColumn.Width = 100;
            textColumn.MaxInputLength = 10; //limit control
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "xVolume";
            textColumn.Name = "xVolume";
            textColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            textColumn.ReadOnly = false;
            textColumn.Width = 100;
            textColumn.MaxInputLength = 10; //limit control
            dtgv_Room.Columns.Add(textColumn);

            // Hidden until DispR32Col(true) shows it.
            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "xH0";
            textColumn.Name = "xH0";
            textColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            textColumn.ReadOnly = false;
            textColumn.Width = 100;
            textColumn.MaxInputLength = 10; //limit control
            textColumn.Visible = false;
            dtgv_Room.Columns.Add(textColumn);

            // Starts read-only. CF_RoomSetting_CellValueChanged unlocks it per row once
            // Outdr_Indexes is non-empty.
            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "xShutoffDeviceHeight";
            textColumn.Name = "xShutoffDeviceHeight";
            textColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            textColumn.Width = 100;
            textColumn.MaxInputLength = 10; //limit control
            textColumn.Visible = false;
            textColumn.ReadOnly = true;
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "ShutoffDeviceHeight";
            textColumn.Name = "ShutoffDeviceHeight";
            textColumn.ReadOnly = true;
            textColumn.Visible = false;
            dtgv_Room.Columns.Add(textColumn);

            // The link column shows outdoor unit names, while the hidden Outdr_Indexes column
            // below holds the comma-separated indexes that the code actually parses.
            DataGridViewLinkColumn linkColumn = new DataGridViewLinkColumn();
            linkColumn.Name = "xOutdr_Indexes";
            linkColumn.DataPropertyName = "xOutdr_Indexes";
            linkColumn.Width = 120;
            linkColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // Added before its link behaviour is set: Mono's setter reaches the column's grid.
            dtgv_Room.Columns.Add(linkColumn);
            linkColumn.LinkBehavior = LinkBehavior.HoverUnderline;
            linkColumn.ReadOnly = true;
            linkColumn.Visible = false;

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "Outdr_Indexes";
            textColumn.Name = "Outdr_Indexes";
            textColumn.ReadOnly = true;
            textColumn.Visible = false;
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "xEffective_Height";
            textColumn.Name = "xEffective_Height";
            textColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            textColumn.ReadOnly = true;
            textColumn.Visible = false;
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "Area";
            textColumn.Name = "Area";
            textColumn.ReadOnly = true;
            textColumn.Width = 10;
            textColumn.Visible = false;
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "Volume";
            textColumn.Name = "Volume";
            textColumn.ReadOnly = true;
            textColumn.Width = 10;
            textColumn.Visible = false;
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "H0";
            textColumn.Name = "H0";
            textColumn.ReadOnly = true;
            textColumn.Width = 10;
            textColumn.Visible = false;
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "xDens";
            textColumn.Name = "xDens";
            textColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            textColumn.ReadOnly = true;
            textColumn.Width = 100;
            textColumn.MaxInputLength = 10; //limit control
            textColumn.Visible = false;
            dtgv_Room.Columns.Add(textColumn);

            // The SM and note columns are read-only outputs written by dispSM, SafeNote and detSM.
            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "xSM1";
            textColumn.Name = "xSM1";
            textColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            textColumn.ReadOnly = true;
            textColumn.Width = 150;
            textColumn.MaxInputLength = 10; //limit control
            textColumn.Visible = false;
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "xSM2";
            textColumn.Name = "xSM2";
            textColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            textColumn.ReadOnly = true;
            textColumn.Width = 150;
            textColumn.MaxInputLength = 10; //limit control
            textColumn.Visible = false;
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "xSM3";
            textColumn.Name = "xSM3";
            textColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            textColumn.ReadOnly = true;
            textColumn.Width = 150;
            textColumn.MaxInputLength = 10; //limit control
            textColumn.Visible = false;
            dtgv_Room.Columns.Add(textColumn);

            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "xNote";
            textColumn.Name = "xNote";
            textColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            textColumn.ReadOnly = true;
            textColumn.Width = 400;
            textColumn.MaxInputLength = 10; //limit control
            textColumn.Visible = false;
            dtgv_Room.Columns.Add(textColumn);

            // Hidden sum of safety flags maintained through SafeStatus.
            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "Status";
            textColumn.Name = "Status";
            textColumn.ReadOnly = true;
            textColumn.Width = 10;
            textColumn.Visible = false;
            dtgv_Room.Columns.Add(textColumn);

            // Hidden name of the zone returned by determineZone for the room, before any
            // mixed-room adjustment.
            textColumn = new DataGridViewTextBoxColumn();
            textColumn.DataPropertyName = "SafetyZone";
            textColumn.Name = "SafetyZone";
            textColumn.ReadOnly = true;
            textColumn.Visible = false;
            dtgv_Room.Columns.Add(textColumn);

            // Freezing column 3, which is RoomName by add order, keeps the first four columns in
            // place during horizontal scrolling.
            dtgv_Room.Columns[3].Frozen = true;

            // Display positions become contiguous from 7: xArea at 7, xVolume at 8, through xDens
            // at 17. Each column's Index, which CF_RoomSetting_CellValueChanged tests, does not
            // change. The Paint code relies on xSM1, xSM2, xSM3 and xNote being adjacent, as they
            // are here at 13 to 16.
            string[] lstrCls = new string[] { "xArea", "xVolume", "xH0", "xShutoffDeviceHeight", "xOutdr_Indexes", "xEffective_Height" , "xSM1", "xSM2", "xSM3", "xNote", "xDens" };
            foreach (string myStrings in lstrCls)
            {
                dtgv_Room.Columns[myStrings].DisplayIndex = col_idx++;
            }

            // Sorting by header click is turned off, so rows keep the view's own Sort order and
            // seqNo stays consistent with what is shown.
            foreach (DataGridViewColumn lcol in dtgv_Room.Columns)
            {
                lcol.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// フロア／部屋Param表示ｽﾀｲﾙ調整フォームを表示する
        /// </summary>
        public void Disp_FloorItem_Form()
        {
            // The header text is rebuilt only when the dialog returns OK.
            Floor_ItemSetting_Form lFloorItm = new Floor_ItemSetting_Form {StartPosition = FormStartPosition.CenterParent};
            DialogResult dr = lFloorItm.ShowDialog();
            if (dr == DialogResult.OK)
            {
                disp_DgvHeader();
            }
        }

        /// <summary>
        /// フロア／部屋登録画面を表示する
        /// </summary>
        public void Disp_FloorSetting(bool pb_ChngRoom)
        {
            // The copy is taken first so that the slct ticks can be restored after Load_RoomInfo
            // replaces gdt_Room with fresh data.
            DataTable ldt_Room = gdt_Room.Copy();

            // When pb_ChngRoom is true, current grid values are written to the data layer before
            // the dialog opens.
            if (pb_ChngRoom)
            {
                Save_RoomData();
            }
            Floor_Setting_Form lFloorInfo = new Floor_Setting_Form {StartPosition = FormStartPosition.CenterParent,gb_r32 = gb_r32,gb_US = g_IEC.US};
            DialogResult dr = lFloorInfo.ShowDialog();
            // After OK the order matters: refill the floor combo, reload rooms, restore the slct
            // ticks, rebind the filtered view, reload floors, then recompute every row against
            // freshly loaded link tables.
            if (dr == DialogResult.OK)
            {
                make_FloorComb();
                Load_RoomInfo();
                Set_CopyDtbl2Room(ldt_Room);
                FloorCombBox_SelectIndexChange();
                UpdateFloor();
                UpdateRoomUnit(enm_Series.V2.ToString());
            }
        }

        /// <summary>
        /// 設定済情報をgdt_Roomに移動する
        /// </summary>
        /// <param name="pdt_Cpytbl"></param>
        private void Set_CopyDtbl2Room(DataTable pdt_Cpytbl)
        {
            // Matches rows by FloorIndex and RoomIndex and copies slct to the first match only.
            // Rooms missing from the reloaded table are skipped.
            foreach (DataRow dr in pdt_Cpytbl.Rows)
            {
                DataRow[] drs = gdt_Room.Select(string.Format("FloorIndex = {0} And RoomIndex = {1}", dr["FloorIndex"].ToString(), dr["RoomIndex"].ToString()));
                if (drs.Length > 0)
                {
                    drs[0]["slct"] = dr["slct"];
                }
            }
        }
        /// <summary>
        /// フロアのコンボボックス選択にフロアを登録する
        /// </summary>
        public void make_FloorComb()
        {
            // Fills g_CombBox from the floor table, returning ValueMember values that the other
            // methods read as floor indexes.
            string[] ls_retCol = new string[] { Utils.CodeNmInformation.ValueMember.ToString() };
            int[] li_No = new int[] { (int)Utils.MsgNo.ROOM_SETTINGS_NAME };
            ClsSTC_GLB.STC_GLB.mgo_Dba.Make_CombBox(g_CombBox, (int)enm_Table.DATA_FLOOR, ls_retCol, li_No);
        }

        /// <summary>
        /// 部屋情報の読込
        /// </summary>
        public void Load_RoomInfo()
        {
            // Replaces the gdt_Room reference. The grid stays bound to the old view until
            // FloorCombBox_SelectIndexChange or SetDataGridView rebinds it.
            gdt_Room = ClsSTC_GLB.STC_GLB.mgo_Dba.get_D_Room(0, 0);
            Cnvert_ViewData(ref gdt_Room);
        }

        /// <summary>
        /// フロア選択イベント
        /// </summary>
        public void FloorCombBox_SelectIndexChange()
        {
            // Rebinds the grid to a view for the selected floor. A value of 0 or less lists every
            // floor's non-deleted rooms and disables adding, because Add_Room needs one specific
            // floor.
            if (g_CombBox != null)
            {
                if (g_CombBox.SelectedItem != null)
                {
                    int li_val = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ((DataRowView)g_CombBox.SelectedItem)["ValueMember"].ToString());
                    gdtV_Room = make_RoomDataview(gdt_Room);
                    dtgv_Room.DataSource = gdtV_Room;
                    if (li_val > 0)
                    {
                        gbtn_AddRoom.Enabled = true;
                    }
                    else
                    {
                        gbtn_AddRoom.Enabled = false;
                    }
                }
                // Recomputes every row even when no item is selected, so the link tables are also
                // reloaded here.
                UpdateRoomUnit(enm_Series.V2.ToString());
            }
        }


        /// <summary>
        /// 部屋情報の削除
        /// </summary>
        public void Remove_Room()
        {
            // Soft-deletes through the bound cell (Delflg = 1), then rebuilds the view to hide the
            // row. Focus tries the same position and then the one before. Example: removing row 2
            // of rows 0 to 2 leaves rows 0 and 1, so index 2 fails and row 1 gets focus.
            if (dtgv_Room.CurrentRow != null)
            {
                int i = dtgv_Room.CurrentRow.Index;
                dtgv_Room.CurrentRow.Cells["Delflg"].Value = 1;

                gdtV_Room = make_RoomDataview(gdt_Room);
                dtgv_Room.DataSource = gdtV_Room;
                if (!DataGridViuew_Forcus(i))
                {
                    i--;
                    DataGridViuew_Forcus(i);
                }
            }
        }

        /// <summary>
        /// Acts only when no rows are selected. It returns true when the index is in range and the
        /// row's first cell is visible, moving CurrentCell to RoomName; the row is selected in any
        /// in-range case.
        /// </summary>
        private bool DataGridViuew_Forcus(int pi_idx)
        {
            bool lb_Focused = false;
            if (dtgv_Room.SelectedRows.Count == 0)
            {
                if (pi_idx > -1 && pi_idx < dtgv_Room.Rows.Count)
                {
                    if (dtgv_Room[0, pi_idx].Visible)
                    {
                        dtgv_Room.CurrentCell = dtgv_Room["RoomName", pi_idx];
                        lb_Focused = true;
                    }
                    dtgv_Room.Rows[pi_idx].Selected = true;
                }
            }
            return lb_Focused;
        }

        /// <summary>
        /// 部屋情報の追加
        /// </summary>
        public void Add_Room()
        {
            // SelectedItem must be a DataRowView; only a positive floor value adds a room.
            int li_val = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ((DataRowView)g_CombBox.SelectedItem)["ValueMember"].ToString());
            if (li_val > 0)
            {
                // The new RoomIndex is one above the floor's highest, counting soft-deleted rows
                // too, so indexes are not reused. Example: rooms 1, 2 and a deleted 5 give 6.
                int li_MaxRoomIndex = get_MaxRoomIndex(li_val) + 1;
                DataRow dr = gdt_Room.NewRow();
                dr["FloorIndex"] = li_val;
                dr["RoomIndex"] = li_MaxRoomIndex;
                dr["FloorName"] = get_FloorName(li_val);
                // The default name is a language text followed by the index, for example
                // "<text>6".
                dr["RoomName"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1057) + li_MaxRoomIndex.ToString();
                // Provisional only; make_RoomDataview renumbers seqNo when the view is rebuilt
                // just below.
                dr["seqNo"] = dtgv_Room.RowCount + 1;
                dr["Delflg"] = 0;
                dr["slct"] = 0;

                string ls_Tc = "";
                string ls_Rh = "";

                // A standard DimLength setting of 1 picks the Indr_Temp_CF and Indr_Temp_HF
                // defaults instead of the plain ones.
                int std_unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int)enm_pref.DimLength]].ToString());
                string li_Tc = Utils._dtUserDefault.Rows[0]["Indr_Temp_C"].ToString();
                if (std_unit == 1)
                {
                    li_Tc = Utils._dtUserDefault.Rows[0]["Indr_Temp_CF"].ToString();
                }
                // Sets the global series to V2 when it is empty, which other code reading
                // Utils._Series also sees.
                if (Utils._Series == "")
                {
                    Utils._Series = enm_Series.V2.ToString();
                }
                // Default humidity for the cooling temperature. When it comes back empty, the
                // cooling temperature and humidity columns are left unset.
                string ls_r = UC.CalcDafaultRelativeHumidity_DBT("C", 0, ClsSTC_GLB.STC_GLB.Cnvrt_Double(li_Tc));
                if (ls_r != "")
                {
                    UC.CnvertActIndrCondition(li_Tc, ls_r, out ls_Tc, out ls_Rh);

                    dr["Temp_C"] = li_Tc;
                    dr["RHumidity"] = ls_r;
                    dr["xTemp_C"] = ls_Tc;
                    dr["xRHumidity"] = ls_Rh;
                }

                dr["Temp_H"] = Utils._dtUserDefault.Rows[0]["Indr_Temp_H"].ToString();
                if (std_unit == 1)
                {
                    dr["Temp_H"] = Utils._dtUserDefault.Rows[0]["Indr_Temp_HF"].ToString();
                }
                dr["xTemp_H"] = UC.CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["Temp_H"].ToString()));
                // A new room starts without an outdoor link: the link column shows language text
                // 3583 and Outdr_Indexes is empty, as Cnvert_ViewData writes when no index is
                // known.
                dr["xOutdr_Indexes"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3583);
                dr["Outdr_Indexes"] = "";

                gdt_Room.Rows.Add(dr);
                gdtV_Room = make_RoomDataview(gdt_Room);
                dtgv_Room.DataSource = gdtV_Room;
                // The last row of the RoomIndex-sorted floor view is the new room, because it has
                // the floor's highest index.
                int ln_RowCount = dtgv_Room.RowCount - 1;

                DataGridViuew_Forcus(ln_RowCount);
            }
        }
        /// <summary>
        /// 最大の部屋番号を返します
        /// </summary>
        /// <param name="pi_FloorIndex"></param>
        /// <returns></returns>
        private int get_MaxRoomIndex(int pi_FloorIndex)
        {
            // Returns 0 for an empty table or a floor with no rooms, so that floor's first room
            // gets index 1.
            int li_MaxRoomIndex = 0;

            if (gdt_Room.Rows.Count > 0)
            {
                DataView ldt_view = new DataView(gdt_Room);
                ldt_view.RowFilter = string.Format("FloorIndex = {0}", pi_FloorIndex);
                ldt_view.Sort = "RoomIndex Desc";
                if (ldt_view.Count > 0)
                {
                    li_MaxRoomIndex = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldt_view[0]["RoomIndex"].ToString());
                }
            }
            return li_MaxRoomIndex;
        }
        private DataView make_RoomDataview(DataTable pdtb)
        {
            // Returns an unfiltered view when the table is empty or nothing is selected. Otherwise
            // it drops deleted rows, and other floors when a floor is chosen, and renumbers seqNo
            // 1..n in view order. Writing through the view changes gdt_Room itself.
            DataView ldt_view = new DataView(pdtb);
            if (pdtb.Rows.Count > 0 && g_CombBox.SelectedItem != null)
            {
                int li_val = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ((DataRowView)g_CombBox.SelectedItem)["ValueMember"].ToString());
                if (li_val > 0)
                {
                    ldt_view.RowFilter = string.Format("FloorIndex = {0} And Delflg = 0", li_val);
                    ldt_view.Sort = "RoomIndex";
                }
                else
                {
                    ldt_view.RowFilter = "Delflg = 0";
                    ldt_view.Sort = "FloorIndex, RoomIndex";
                }
                int ln_cnt = 0;
                for (int i = 0; i < ldt_view.Count; i++)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldt_view[i]["Delflg"].ToString()) == 0)
                    {
                        ln_cnt++;
                        ldt_view[i]["seqNo"] = ln_cnt;
                    }
                }
            }
            return ldt_view;
        }

        private DataView make_RoomDataview_Old(DataTable pdtb)
        {
            // Numbers rows in table order, not view order, sorts by that number, and shows the
            // remove button only while non-deleted rows remain.
            int ln_cnt = 0;
            for (int i = 0; i < pdtb.Rows.Count; i++)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtb.Rows[i]["Delflg"].ToString()) == 0)
                {
                    ln_cnt++;
                    pdtb.Rows[i]["seqNo"] = ln_cnt;
                }
            }
            DataView ldt_view = new DataView(pdtb);
            ldt_view.RowFilter = "Delflg = 0";
            ldt_view.Sort = "seqNo";
            if (ldt_view.Count > 0)
            {
                gbtn_Remove.Visible = true;
                return ldt_view;
            }
            else
            {
                gbtn_Remove.Visible = false;
                return ldt_view;
            }
        }
        /// <summary>
        /// フロア名の取得
        /// </summary>
        /// <param name="pi_FloorIndex"></param>
        /// <returns></returns>
        private string get_FloorName(int pi_FloorIndex)
        {
            // Returns an empty name when the floor has no row.
            string ls_retW = "";
            DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.get_D_Floor(pi_FloorIndex);
            if (dt.Rows.Count > 0)
            {
                ls_retW = dt.Rows[0]["FloorName"].ToString();
            }
            return ls_retW;
        }
        /// <summary>
        /// 部屋情報の保存
        /// </summary>
        public void Save_RoomData()
        {
            // Order matters: stored columns are rebuilt from display columns before the upsert,
            // and the room-indoor deletion receives the same table. Leak-sensor options chosen by
            // AutoSelect are inserted last.
            Convert_StdVal();
            ClsSTC_GLB.STC_GLB.mgo_Dba.UpInsert_D_Room(gdt_Room);
            ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_D_RoomIndoor_Room(gdt_Room);

            Save_Options();
        }

        private void Save_Options()
        {
            // The options table is fetched only to create rows with its schema. Each index in
            // gl_IndrAuto gets one LeakSensor option with Nos 1, and Get_M_IndoorByIndrIndex must
            // return a row for it.
            string series = enm_Series.V2.ToString();
            DataTable options = ClsSTC_GLB.STC_GLB.mgo_Dba.get_IndoorOption(0, series);

            foreach (int indoor in gl_IndrAuto)
            {
                DataTable tb = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_IndoorByIndrIndex(series, indoor.ToString());
                DataRow dr = options.NewRow();
                dr["INDR_Index"] = indoor;
                dr["Optn_Kind"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OptnKind_R32Safe(series, tb.Rows[0]["INDR_Model"].ToString(), enm_R32Safe.LeakSensor);
                dr["Series"] = series;
                dr["Nos"] = 1;
                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_IndoorOption(dr, true);
            }
        }

        private bool Have_Exp(int pi_INDR_Index, DataTable p_dtOptn)
        {
            // True when the option table has an ExpKit-kind option for the given indoor index.
            foreach (DataRow dr in p_dtOptn.Rows)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["INDR_Index"].ToString()) == pi_INDR_Index && DA.get_R32OptionKind(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["Optn_Kind"].ToString())) == enm_R32Safe.ExpKit)
                    return true;
            }
            return false;
        }


        /// <summary>
        /// 数値の標準単位変換
        /// </summary>
        private void Convert_StdVal()
        {
            // Rebuilds every row's stored columns from its display columns. With Area preference
            // 0, each length is converted only when it parses and left DBNull otherwise; with any
            // other setting the texts go straight to UC.CnvertStdLemgth. H0 is not handled here,
            // because Convert_StdValB keeps it current on each xH0 edit.
            for (int i = 0; i < gdt_Room.Rows.Count; i++)
            {
                double ld = 0;
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_pref.Area]].ToString())==0)
                {
                    gdt_Room.Rows[i]["Length"] = DBNull.Value;
                    if (double.TryParse(gdt_Room.Rows[i]["xLength"].ToString(),out ld))
                    {
                        gdt_Room.Rows[i]["Length"] = UC.CnvertStdLemgth(gdt_Room.Rows[i]["xLength"].ToString());
                    }
                    gdt_Room.Rows[i]["Width"] = DBNull.Value;
                    if (double.TryParse(gdt_Room.Rows[i]["xWidth"].ToString(), out ld))
                    {
                        gdt_Room.Rows[i]["Width"] = UC.CnvertStdLemgth(gdt_Room.Rows[i]["xWidth"].ToString());
                    }
                    gdt_Room.Rows[i]["Height"] = DBNull.Value;
                    if (double.TryParse(gdt_Room.Rows[i]["xHeight"].ToString(), out ld))
                    {
                        gdt_Room.Rows[i]["Height"] = UC.CnvertStdLemgth(gdt_Room.Rows[i]["xHeight"].ToString());
                    }
                    gdt_Room.Rows[i]["ShutoffDeviceHeight"] = DBNull.Value;
                    if (double.TryParse(gdt_Room.Rows[i]["xShutoffDeviceHeight"].ToString(), out ld))
                    {
                        gdt_Room.Rows[i]["ShutoffDeviceHeight"] = UC.CnvertStdLemgth(gdt_Room.Rows[i]["xShutoffDeviceHeight"].ToString());
                    }
                }
                else
                {
                    gdt_Room.Rows[i]["Length"] = UC.CnvertStdLemgth(gdt_Room.Rows[i]["xLength"].ToString());
                    gdt_Room.Rows[i]["Width"] = UC.CnvertStdLemgth(gdt_Room.Rows[i]["xWidth"].ToString());
                    gdt_Room.Rows[i]["Height"] = UC.CnvertStdLemgth(gdt_Room.Rows[i]["xHeight"].ToString());
                    gdt_Room.Rows[i]["ShutoffDeviceHeight"] = UC.CnvertStdLemgth(gdt_Room.Rows[i]["xShutoffDeviceHeight"].ToString());
                }
                

                // Area and volume are converted from the parsed number, so a blank or non-numeric
                // display value leaves DBNull.
                gdt_Room.Rows[i]["Area"] = DBNull.Value;
                if (double.TryParse(gdt_Room.Rows[i]["xArea"].ToString(), out ld))
                {
                    gdt_Room.Rows[i]["Area"] = UC.CnvertStdAreaR(ld, false);
                }
                gdt_Room.Rows[i]["Volume"] = DBNull.Value;
                if (double.TryParse(gdt_Room.Rows[i]["xVolume"].ToString(), out ld))
                {
                    gdt_Room.Rows[i]["Volume"] = UC.CnvertStdVolumeR(ld, false);
                }

                gdt_Room.Rows[i]["Temp_H"] = DBNull.Value;
                if (double.TryParse(gdt_Room.Rows[i]["xTemp_H"].ToString(), out ld))
                {
                    gdt_Room.Rows[i]["Temp_H"] = UC.CnvertStdTemperature(gdt_Room.Rows[i]["xTemp_H"].ToString());
                }
                // Temp_C and RHumidity are written only as a pair. Both display values must parse,
                // or both stay DBNull. Example: xTemp_C 27 with a blank xRHumidity clears both.
                gdt_Room.Rows[i]["Temp_C"] = DBNull.Value;
                gdt_Room.Rows[i]["RHumidity"] = DBNull.Value;
                if (double.TryParse(gdt_Room.Rows[i]["xTemp_C"].ToString(), out ld))
                {
                    if (double.TryParse(gdt_Room.Rows[i]["xRHumidity"].ToString(), out ld))
                    {
                        double ld_T = 0;
                        double ld_H = 0;
                        UC.CnvertStdIndrCondition(gdt_Room.Rows[i]["xTemp_C"].ToString(), gdt_Room.Rows[i]["xRHumidity"].ToString(), out ld_T, out ld_H);
                        gdt_Room.Rows[i]["Temp_C"] = ld_T;
                        gdt_Room.Rows[i]["RHumidity"] = ld_H;
                    }
                }

                gdt_Room.Rows[i]["Rq_TC"] = DBNull.Value;
                if (double.TryParse(gdt_Room.Rows[i]["xRq_TC"].ToString(), out ld))
                {
                    gdt_Room.Rows[i]["Rq_TC"] = UC.CnvertStdCapacity(gdt_Room.Rows[i]["xRq_TC"].ToString());
                }
                gdt_Room.Rows[i]["Rq_SC"] = DBNull.Value;
                if (double.TryParse(gdt_Room.Rows[i]["xRq_SC"].ToString(), out ld))
                {
                    gdt_Room.Rows[i]["Rq_SC"] = UC.CnvertStdCapacity(gdt_Room.Rows[i]["xRq_SC"].ToString());
                }
                gdt_Room.Rows[i]["Rq_HC"] = DBNull.Value;
                if (double.TryParse(gdt_Room.Rows[i]["xRq_HC"].ToString(), out ld))
                {
                    gdt_Room.Rows[i]["Rq_HC"] = UC.CnvertStdCapacity(gdt_Room.Rows[i]["xRq_HC"].ToString());
                }
                // ASPP has no display twin; a non-numeric value is simply cleared.
                if (!double.TryParse(gdt_Room.Rows[i]["ASPP"].ToString(), out ld))
                {
                    gdt_Room.Rows[i]["ASPP"] = DBNull.Value;
                }
            }
        }

        private void Convert_StdValB(DataRow _dr ,bool shutoff)
        {
            // Rebuilds one stored height from its display twin: the flag picks
            // ShutoffDeviceHeight, otherwise H0.
            double buff = 0.0;
            string ls_param = shutoff ? "ShutoffDeviceHeight":"H0";
            if (_dr == null)
            {
                return;
            }

            try
            {
                // With Area preference 0, the text must parse. A parsed 0 is stored as -1.0, any
                // other number is converted, and an unparsable text leaves DBNull. Example: "0"
                // stores -1.0, while "2.5" stores UC.CnvertStdLemgth("2.5").
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_pref.Area]].ToString()) == 0)
                {
                    _dr[string.Format("{0}", ls_param)] = DBNull.Value;
                    if (double.TryParse(_dr[string.Format("x{0}", ls_param)].ToString(), out buff))
                    {
                        _dr[string.Format("{0}", ls_param)] = buff != 0 ? UC.CnvertStdLemgth(buff.ToString()) : -1.0;
                    }
                }
                else
                {
                    // With any other Area setting, a non-empty text whose UC.Cnvertft2StdLemgth
                    // value is 0 stores -1.0; everything else goes through UC.CnvertStdLemgth.
                    _dr[string.Format("{0}", ls_param)] =
                        (_dr[string.Format("x{0}", ls_param)].ToString() != string.Empty) &&
                        UC.Cnvertft2StdLemgth(_dr[string.Format("x{0}", ls_param)].ToString()) == 0
                            ? _dr[string.Format("{0}", ls_param)] = -1.0
                            : UC.CnvertStdLemgth(_dr[string.Format("x{0}", ls_param)].ToString());
                }
            }
            catch (System.ArgumentException ae)
            {
                Console.WriteLine(String.Format("Convert_StdValB failed: {0}", ae.Message));
            }
        }
        
        /// <summary>
        /// 数値の画面単位変換
        /// </summary>
        /// <param name="pdt_Room"></param>
        public void Cnvert_ViewData(ref DataTable pdt_Room)
        {
            #region 列がない場合は作成する
            // Adds any missing working column. Length, height, H0, shutoff and outdoor-list
            // display columns are strings, while capacity, temperature, humidity, area and volume
            // display columns are Single.
            if (!pdt_Room.Columns.Contains("seqNo"))
            {
                pdt_Room.Columns.Add("seqNo", typeof(Int32));
            }
            if (!pdt_Room.Columns.Contains("slct"))
            {
                pdt_Room.Columns.Add("slct", typeof(Int32));
            }
            if (!pdt_Room.Columns.Contains("Delflg"))
            {
                pdt_Room.Columns.Add("Delflg", typeof(Int32));
            }
            if (!pdt_Room.Columns.Contains("xLength"))
            {
                pdt_Room.Columns.Add("xLength", typeof(string));
            }
            if (!pdt_Room.Columns.Contains("xWidth"))
            {
                pdt_Room.Columns.Add("xWidth", typeof(string));
            }
            if (!pdt_Room.Columns.Contains("xHeight"))
            {
                pdt_Room.Columns.Add("xHeight", typeof(string));
            }
            if (!pdt_Room.Columns.Contains("xRq_TC"))
            {
                pdt_Room.Columns.Add("xRq_TC", typeof(Single));
            }
            if (!pdt_Room.Columns.Contains("xRq_SC"))
            {
                pdt_Room.Columns.Add("xRq_SC", typeof(Single));
            }
            if (!pdt_Room.Columns.Contains("xRq_HC"))
            {
                pdt_Room.Columns.Add("xRq_HC", typeof(Single));
            }
            if (!pdt_Room.Columns.Contains("xTemp_C"))
            {
                pdt_Room.Columns.Add("xTemp_C", typeof(Single));
            }
            if (!pdt_Room.Columns.Contains("xRHumidity"))
            {
                pdt_Room.Columns.Add("xRHumidity", typeof(Single));
            }
            if (!pdt_Room.Columns.Contains("xTemp_H"))
            {
                pdt_Room.Columns.Add("xTemp_H", typeof(Single));
            }
            if (!pdt_Room.Columns.Contains("xArea"))
            {
                pdt_Room.Columns.Add("xArea", typeof(Single));
            }
            if (!pdt_Room.Columns.Contains("xVolume"))
            {
                pdt_Room.Columns.Add("xVolume", typeof(Single));
            }
            if (!pdt_Room.Columns.Contains("xH0"))
            {
                pdt_Room.Columns.Add("xH0", typeof(string));
            }
            if (!pdt_Room.Columns.Contains("Status"))
            {
                pdt_Room.Columns.Add("Status", typeof(Int32));
            }
            if (!pdt_Room.Columns.Contains("ShutoffDeviceHeight"))
            {
                pdt_Room.Columns.Add("ShutoffDeviceHeight", typeof(Single));
            }
            if (!pdt_Room.Columns.Contains("xShutoffDeviceHeight"))
            {
                pdt_Room.Columns.Add("xShutoffDeviceHeight", typeof(string));
            }
            if (!pdt_Room.Columns.Contains("Outdr_Indexes"))
            {
                pdt_Room.Columns.Add("Outdr_Indexes", typeof(string));
            }
            if (!pdt_Room.Columns.Contains("xOutdr_Indexes"))
            {
                pdt_Room.Columns.Add("xOutdr_Indexes", typeof(string));
            }
            if (!pdt_Room.Columns.Contains("xEffective_Height"))
            {
                pdt_Room.Columns.Add("xEffective_Height", typeof(string));
            }
            #endregion

            // Maps each outdoor index text to its unit name, with "-1" mapped to language text
            // 3582. Dictionary.Add throws on a repeated key, so Outdr_Index values from
            // get_D_OutdoorIndex must be unique.
            DataTable ldtb = ClsSTC_GLB.STC_GLB.mgo_Dba.get_D_OutdoorIndex(enm_Series.V2.ToString());
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("-1", ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3582));

            foreach (DataRow dr in ldtb.Rows)
            {
                dict.Add(String.Format("{0}", dr["Outdr_Index"]), String.Format("{0}", dr["Outdr_UName"]));
            }
            int ln_cnt = 0;

            // Each row gets seqNo in table order, Delflg reset to 0 and slct from gdt_RoomIndoor.
            // Display columns are filled only where the stored value is not DBNull.
            for (int i = 0; i < pdt_Room.Rows.Count; i++)
            {
                ln_cnt++;
                pdt_Room.Rows[i]["seqNo"] = ln_cnt;
                pdt_Room.Rows[i]["Delflg"] = 0;
                pdt_Room.Rows[i]["slct"] = get_RoomAssignInfo(pdt_Room.Rows[i]["FloorIndex"].ToString(), pdt_Room.Rows[i]["RoomIndex"].ToString());

                if (pdt_Room.Rows[i]["Length"] != DBNull.Value)
                {
                    pdt_Room.Rows[i]["xLength"] = UC.CnvertActLemgth(ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdt_Room.Rows[i]["Length"].ToString()), false);
                }
                if (pdt_Room.Rows[i]["Width"] != DBNull.Value)
                {
                    pdt_Room.Rows[i]["xWidth"] = UC.CnvertActLemgth(ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdt_Room.Rows[i]["Width"].ToString()), false);
                }
                if (pdt_Room.Rows[i]["Height"] != DBNull.Value)
                {
                    pdt_Room.Rows[i]["xHeight"] = UC.CnvertActLemgth(ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdt_Room.Rows[i]["Height"].ToString()), false);
                }
                if (pdt_Room.Rows[i]["Area"] != DBNull.Value)
                {
                    pdt_Room.Rows[i]["xArea"] = UC.CnvertActAreaR(pdt_Room.Rows[i]["Area"].ToString());
                }
                if (pdt_Room.Rows[i]["Volume"] != DBNull.Value)
                {
                    pdt_Room.Rows[i]["xVolume"] = UC.CnvertActVolumeR(pdt_Room.Rows[i]["Volume"].ToString());
                }

                //H0不明フラグの有無対応
                    if (pdt_Room.Rows[i]["H0"] != DBNull.Value)
                    {
                        // Uses Cnvert_ViewDataH0, so a stored -1 shows as 0 and a stored 0 shows
                        // as blank.
                        pdt_Room.Rows[i]["xH0"] = Cnvert_ViewDataH0(ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdt_Room.Rows[i]["H0"].ToString()));
                    }

                if (pdt_Room.Rows[i]["Temp_H"] != DBNull.Value)
                {
                    pdt_Room.Rows[i]["xTemp_H"] = UC.CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdt_Room.Rows[i]["Temp_H"].ToString()));
                }
                // Cooling temperature and humidity are converted even when null; DBNull.ToString()
                // passes an empty text.
                string[] ls_cndtn = new string[] { "", "" };
                UC.CnvertActIndrCondition(pdt_Room.Rows[i]["Temp_C"].ToString(),pdt_Room.Rows[i]["RHumidity"].ToString(), out ls_cndtn[0], out ls_cndtn[1]);
                pdt_Room.Rows[i]["xTemp_C"] = ls_cndtn[0];
                pdt_Room.Rows[i]["xRHumidity"] = ls_cndtn[1];
                if (pdt_Room.Rows[i]["Rq_TC"] != DBNull.Value)
                {
                    pdt_Room.Rows[i]["xRq_TC"] = UC.CnvertActCapacity(ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdt_Room.Rows[i]["Rq_TC"].ToString()));
                }
                if (pdt_Room.Rows[i]["Rq_SC"] != DBNull.Value)
                {
                    pdt_Room.Rows[i]["xRq_SC"] = UC.CnvertActCapacity(ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdt_Room.Rows[i]["Rq_SC"].ToString()));
                }
                if (pdt_Room.Rows[i]["Rq_HC"] != DBNull.Value)
                {
                    pdt_Room.Rows[i]["xRq_HC"] = UC.CnvertActCapacity(ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdt_Room.Rows[i]["Rq_HC"].ToString()));
                }
                if (pdt_Room.Rows[i]["ShutoffDeviceHeight"] != DBNull.Value)
                {
                    pdt_Room.Rows[i]["xShutoffDeviceHeight"] = UC.CnvertActLemgth(ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdt_Room.Rows[i]["ShutoffDeviceHeight"].ToString()), false);
                }

                // Keeps only indexes found in the dictionary. Example: "3,-1,9" with 9 unknown
                // shows the names for 3 and -1 and stores "3,-1". When nothing is known, the link
                // shows text 3583 and the shutoff height is cleared.
                if (pdt_Room.Rows[i]["Outdr_Indexes"] != DBNull.Value)
                {
                    string outdoors = "";
                    string[] outs = String.Format("{0}", pdt_Room.Rows[i]["Outdr_Indexes"]).Split(new char[] { ',' });
                    string tmpouts ="";
                    for (int j = 0; j < outs.Length; j++)
                    {
                        if (dict.ContainsKey(outs[j]))
                        {
                            outdoors = outdoors + (outdoors.Length == 0 ? "" : ",") + dict[outs[j]];
                            tmpouts = tmpouts + (tmpouts.Length == 0 ? "" : ",") + outs[j];
                        }
                    }
                    if (outdoors.Length == 0)
                    {
                        outdoors = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3583);
                        pdt_Room.Rows[i]["xShutoffDeviceHeight"] = "";
                        pdt_Room.Rows[i]["ShutoffDeviceHeight"] = DBNull.Value;
                    }
                    pdt_Room.Rows[i]["xOutdr_Indexes"] = outdoors;
                    pdt_Room.Rows[i]["Outdr_Indexes"] = tmpouts;
                }
                // Clears zero-valued display cells in this row after all conversions.
                Cnvert_ViewDataB(ref pdt_Room, i);
            }
        }

        /// <summary>
        /// Maps a stored H0 to display text: negative (the -1 written for an explicit zero) shows
        /// as the display form of 0, positive is converted, and exactly 0 gives an empty text.
        /// </summary>
        public string Cnvert_ViewDataH0(double pd_H0)
        {
            string ls_H0 = String.Empty;
            if (pd_H0 < 0)
            {
                ls_H0 = UC.CnvertActLemgth(0, false);
            }
            if (0 < pd_H0)
            {
                ls_H0 = UC.CnvertActLemgth(pd_H0, false);
            }
            return ls_H0;
        }


        /// <summary>
        /// Index-based wrapper so table loops can reuse the single-row form.
        /// </summary>
        public void Cnvert_ViewDataB(ref DataTable pdt_Room, int pi_i)
        {
            DataRow dr = pdt_Room.Rows[pi_i];
            Cnvert_ViewDataB(dr);
        }

        /// <summary>
        /// Walks the table's columns, not the grid's. Length-type columns are cleared when UC.ft2m
        /// of the text is 0 under a non-zero Area preference, or when the numeric value is 0
        /// otherwise. The area, volume and capacity columns are cleared on a numeric 0.
        /// </summary>
        public void Cnvert_ViewDataB(DataRow _dr)
        {
            foreach (DataColumn dc in _dr.Table.Columns)
            {
                switch (dc.ColumnName)
                {
                    case "xLength":
                    case "xWidth":
                    case "xHeight":
                    case "xShutoffDeviceHeight":
                    case "xH0":
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_pref.Area]].ToString()) != 0)
                        {
                            if (_dr[dc] != DBNull.Value && UC.ft2m(_dr[dc].ToString()) == 0)
                            {
                                _dr[dc] = DBNull.Value;
                            }
                            break;
                        }
                        if (_dr[dc] != DBNull.Value && ClsSTC_GLB.STC_GLB.Cnvrt_Double(_dr[dc].ToString()) == 0)
                        {
                            _dr[dc] = DBNull.Value;
                        }
                        break;
                    case "Length_m":
                    case "xArea":
                    case "xVolume":
                    case "xRq_TC":
                    case "xRq_SC":
                    case "xRq_HC":
                        if (_dr[dc] != DBNull.Value && ClsSTC_GLB.STC_GLB.Cnvrt_Double(_dr[dc].ToString()) == 0)
                        {
                            _dr[dc] = DBNull.Value;
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// 選択部屋状態の取得
        /// </summary>
        /// <param name="ps_FloorIndex"></param>
        /// <param name="ps_RoomIndex"></param>
        private int get_RoomAssignInfo(string ps_FloorIndex, string ps_RoomIndex)
        {
            // Returns 1 when gdt_RoomIndoor has any link row for the room, else 0.
            int li_slct = 0;
            if (gdt_RoomIndoor.Rows.Count > 0)
            {
                if (gdt_RoomIndoor.Select(string.Format("FloorIndex = {0} And RoomIndex = {1}", ps_FloorIndex, ps_RoomIndex)).Length > 0)
                {
                    li_slct = 1;
                }
            }
            return li_slct;
        }

        public string[] get_Selected_Temp()
        {
            // Returns cooling temperature, humidity and heating temperature in display form for
            // the first ticked room in view order, or three empty texts when none is ticked.
            // gdtV_Room must already be bound.
            string[] ls_cndtn = new string[3] { "", "", "" };
            if (gdtV_Room.Count > 0)
            {
                foreach (DataRowView dr in gdtV_Room)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["slct"].ToString()) == 1)
                    {
                        UC.CnvertActIndrCondition(dr["Temp_C"].ToString(), dr["RHumidity"].ToString(), out ls_cndtn[0], out ls_cndtn[1]);
                        ls_cndtn[2] = UC.CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["Temp_H"].ToString()));
                        break;
                    }
                }
            }
            return ls_cndtn;
        }
        #endregion 追加分

        #region IEC
        public void dispGraph()
        {
            // Opens the chart dialog for the current room. It returns silently when the area is
            // blank, when the room data reports an error, or when the room has no V2 R32 system
            // and its outdoor list is empty or contains -1.
            if (dtgv_Room == null || dtgv_Room.CurrentRow == null)
            {
                return;
            }

            DataGridViewRow _r = dtgv_Room.CurrentRow;
            if (_r.Cells["xArea"].Value.ToString() == string.Empty)
            {
                return;
            }

            DataRow[] _dra = getRoomSystem(_r);
            bool b_Sys = RoomSystem(_dra);

            object val = dtgv_Room.CurrentRow.Cells["Outdr_Indexes"].Value;
            // A substring test on the raw list text; lz then drops exact "-1" entries so the rest
            // can be parsed.
            bool lContain = string.Format("{0}", val).IndexOf(string.Format("{0}", -1)) != -1;
            string[] lz = val.ToString().Split(
                new char[] { ',' },
                System.StringSplitOptions.RemoveEmptyEntries);
            lz = lz.Where(n => !string.Format("{0}", -1).Equals(n)).ToArray();
            if (!b_Sys)
            {
                if (lContain || lz.Length == 0)
                {
                    return;
                }
            }

            int li_Idx;
            string td;
            NewVRF.Forms.IECpara _IECp =
                new NewVRF.Forms.IECpara
                {
                    RoomName = string.Format("{0} - {1}", _r.Cells["FloorName"].Value.ToString(), _r.Cells["RoomName"].Value.ToString())
                };
            if (isLowUnderFloor(0, _r))
            {
                _IECp.RoomName += string.Format("[{0}]", ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3104));
            }
            if (_IECp.RoomIndrModels == null)
            {
                _IECp.RoomIndrModels = new List<RoomIndrModel>();
            }

            // A non-empty text is an error message from get_RowRoomData, and no chart is shown.
            td = get_RowRoomData(_r, out _IECp.Area, out _IECp.Volume, out _IECp.H0, out _IECp.Circ, out _IECp.NoneAT,
                ref _IECp.RoomIndrModels, out _IECp.ShutoffDeviceHeight, out _IECp.Room_H);
            if (td != string.Empty)
            {
                return;
            }
            // Rooms with an M-position indoor unit also get the summed area times H0 of the linked
            // rooms from get_RoomsArea.
            if (_IECp.NoneAT)
            {
                _IECp.Space = get_RoomsArea(_r);
            }

            // Sums charge and limit whenever a system row's Outdr_Index differs from the previous
            // row's. hashOutdr records the indexes so the second loop adds only outdoor units not
            // already seen.
            li_Idx = 0;
            HashSet<int> hashOutdr = new HashSet<int>();
            foreach (DataRow dr in _dra)
            {
                if (li_Idx != ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["Outdr_Index"].ToString()))
                {
                    li_Idx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["Outdr_Index"].ToString());
                    if (!hashOutdr.Contains(li_Idx))
                    {
                        hashOutdr.Add(li_Idx);
                    }
                    _IECp.RefCharge = _IECp.RefCharge + CalcRefAmount(li_Idx, gdt_OutRefA, gdt_RefA);
                    _IECp.RefLimitSystem = _IECp.RefLimitSystem + CalcRefLimit(li_Idx, gdt_OutRefA);
                }
            }
            li_Idx = 0;
            // Each remaining entry must parse as an integer.
            foreach (string s in lz)
            {
                li_Idx = int.Parse(s);
                if (!hashOutdr.Contains(li_Idx))
                {
                    hashOutdr.Add(li_Idx);
                    _IECp.RefCharge = _IECp.RefCharge + CalcRefAmount(li_Idx, gdt_OutRefA, gdt_RefA);
                    _IECp.RefLimitSystem = _IECp.RefLimitSystem + CalcRefLimit(li_Idx, gdt_OutRefA);
                }
            }

            _IECp.LowUnder = isLowUnderFloor(0, _r);
            NewVRF.Forms.IECGraph _Form =
                new NewVRF.Forms.IECGraph(g_IEC, _IECp) {Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3110)};
            _Form.ShowDialog();
            // Clears the flag that cnv_IEC and the dialog may use, so the next calculation starts
            // without it.
            g_IEC.gb_NonAT = false;
        }

        /// <summary>
        /// カレントの行情報を取得
        /// </summary>
        /// <param name="_r"></param>
        /// <returns></returns>
        private DataRow get_CurDataRow(DataGridViewRow _r)
        {
            // Finds the table row by matching both indexes against every row in the view's
            // underlying table; returns null when no row matches or no grid row is given.
            if (_r == null)
            {
                return null;
            }
            int li_FloorIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _r.Cells["FloorIndex"].Value.ToString());
            int li_RoomIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _r.Cells["RoomIndex"].Value.ToString());

            foreach (DataRow dr in gdtV_Room.Table.Rows)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["FloorIndex"].ToString()) == li_FloorIdx && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["RoomIndex"].ToString()) == li_RoomIdx)
                {
                    return dr;
                }
            }
            return null;
        }

        /// <summary>
        /// カレント行のセル情報を返却
        /// </summary>
        /// <param name="_Room"></param>
        /// <returns></returns>
        private DataGridViewCell selectedRoom(DataGridViewEx _Room)
        {
            // Returns the grid's current cell, or null when no grid is passed.
            if (_Room != null)
            {
                return (_Room.CurrentCell);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// カレント行のフロアIndexを返却
        /// </summary>
        /// <param name="_Room"></param>
        /// <returns></returns>
        private int selectedFloorIdx(DataGridViewEx _Room)
        {
            // Returns 0 when there is no grid or current row, otherwise the current row's
            // FloorIndex.
            int li_FloorIndex = 0;
            if (_Room == null || _Room.CurrentRow == null)
            {
                return li_FloorIndex;
            }
            li_FloorIndex = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _Room.CurrentRow.Cells["FloorIndex"].Value.ToString());
            return li_FloorIndex;
        }

        /// <summary>
        /// カレント行の部屋Indexを返却
        /// </summary>
        /// <param name="_Room"></param>
        /// <returns></returns>
        private int selectedRoomIdx(DataGridViewEx _Room)
        {
            // Returns 0 when there is no grid or current row, otherwise the current row's
            // RoomIndex.
            int li_RoomIndex = 0;
            if (_Room == null || _Room.CurrentRow == null)
            {
                return li_RoomIndex;
            }
            li_RoomIndex = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _Room.CurrentRow.Cells["RoomIndex"].Value.ToString());
            return li_RoomIndex;
        }

        /// <summary>
        /// 指定フロア内の系統ルート一括検索
        /// </summary>
        /// <param name="pdt_RoomOutdoor"></param>
        /// <param name="pi_FloorIdx">指定フロアのインデクス</param>
        /// <returns></returns>
        private bool coexistOutdr(DataTable pdt_RoomOutdoor,
                                  int pi_FloorIdx = 0, 
                                  int pi_RoomIdx = 0, 
                                  DataGridViewRow _r = null)
        {
            // True when the room's outdoor rows differ from the first row in Series or
            // Outdr_Index. Example: (V2, 3) twice gives false, while (V2, 3) and (V2, 4) give
            // true. A grid row, when given, overrides both index arguments, and a room with no
            // rows gives false.
            bool lb_Coexist = false;
            try
            {
                if (_r != null)
                {
                    pi_FloorIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _r.Cells["FloorIndex"].Value.ToString());
                    pi_RoomIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _r.Cells["RoomIndex"].Value.ToString());
                }
                string strfilter = String.Format("FloorIndex = {0} and RoomIndex = {1}", pi_FloorIdx, pi_RoomIdx);
                DataRow[] dr = pdt_RoomOutdoor.Select(strfilter);

                if (dr.Length == 0)
                {
                    return lb_Coexist;
                }

                String ls_Ser = dr[0]["Series"].ToString();
                String ls_cd = dr[0]["Outdr_Index"].ToString();
                foreach (DataRow r1 in dr)
                {
                    if (r1["Series"].ToString() != ls_Ser || r1["Outdr_Index"].ToString() != ls_cd)
                    {
                        lb_Coexist = true;
                    }
                }
            }
            catch (System.ArgumentException ae)
            {
                Console.WriteLine(String.Format("coexistOutdr failed: {0}", ae.Message));
            }
            return lb_Coexist;
        }

        /// <summary>
        /// 混成フラグの取得
        /// </summary>
        /// <param name="pdt_RoomIndoorModel"></param>
        /// <param name="pi_FloorIdx">指定フロアのインデクス</param>
        /// <param name="pi_RoomIdx">指定部屋のインデクス</param>
        /// <returns></returns>
        private bool coexistIndrTypeD(DataTable pdt_RoomIndoorModel,
                                      int pi_FloorIdx = 0, 
                                      int pi_RoomIdx = 0, 
                                      DataGridViewRow _r = null)
        {
            // True only when the room has both a model whose two-letter prefix is "AR" and one
            // whose prefix is anything else. An empty prefix from get_ModelPre counts as anything
            // else.
            bool lb_Coexist = false;
            bool _find_R = false;
            bool _find_N = false;
            try
            {
                if (_r != null)
                {
                    pi_FloorIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _r.Cells["FloorIndex"].Value.ToString());
                    pi_RoomIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _r.Cells["RoomIndex"].Value.ToString());
                }
                DataRow[] ldr = pdt_RoomIndoorModel.Select(String.Format("FloorIndex = {0} And RoomIndex = {1}", pi_FloorIdx, pi_RoomIdx));
                foreach (DataRow pdr in ldr)
                {
                    string R = get_ModelPre(pdr);
                    if (R == "AR")
                    {
                        _find_R = true;
                    }
                    else
                    {
                        _find_N = true;
                    }
                }
                lb_Coexist = (_find_N && _find_R);
            }
            catch (System.ArgumentException ae)
            {
                Console.WriteLine(String.Format("coexistIndrTypeD failed: {0}", ae.Message));
            }
            return lb_Coexist;
        }

        private bool existIndrTypeR(DataTable pdt_RoomIndoorModel,
                                    int pi_FloorIdx = 0,
                                    int pi_RoomIdx = 0,
                                    DataGridViewRow _r = null)
        {
            // True as soon as any of the room's model prefixes equals an entry of Utils._IndrR18.
            try
            {
                if (_r != null)
                {
                    pi_FloorIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _r.Cells["FloorIndex"].Value.ToString());
                    pi_RoomIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _r.Cells["RoomIndex"].Value.ToString());
                }
                DataRow[] ldr = pdt_RoomIndoorModel.Select(String.Format("FloorIndex = {0} And RoomIndex = {1}", pi_FloorIdx, pi_RoomIdx));
                foreach (DataRow pdr in ldr)
                {
                    String _M = get_ModelPre(pdr);
                    foreach (string Ind in Utils._IndrR18)
                    {
                        if (_M == Ind)
                        {
                            return true;
                        }
                    }
                }
            }
            catch (System.ArgumentException ae)
            {
                Console.WriteLine(String.Format("existIndrTypeR18 failed: {0}", ae.Message));
            }
            return false;
        }

        /// <summary>
        /// 混成フラグの取得
        /// </summary>
        /// <param name="pdt_RoomIndoorModel"></param>
        /// <param name="pi_FloorIdx">指定フロアのインデクス</param>
        /// <param name="pi_RoomIdx">指定部屋のインデクス</param>
        /// <returns></returns>
        private bool coexistIndrTypeM(DataTable pdt_RoomIndoorModel,
                                      int pi_FloorIdx = 0, 
                                      int pi_RoomIdx = 0,
                                      DataGridViewRow _r = null)
        {
            // True only when the room mixes M-position indoor units with units in any other
            // position.
            bool lb_Coexist = false;
            bool _find_M = false;
            bool _find_N = false;
            try
            {
                if (_r != null)
                {
                    pi_FloorIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _r.Cells["FloorIndex"].Value.ToString());
                    pi_RoomIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _r.Cells["RoomIndex"].Value.ToString());
                }
                DataRow[] ldr = pdt_RoomIndoorModel.Select(String.Format("FloorIndex = {0} And RoomIndex = {1}", pi_FloorIdx, pi_RoomIdx));
                foreach (DataRow pdr in ldr)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr["INDR_Posion"].ToString()) == (int)enm_Indr_Posion.Indr_ModelM)
                    {
                        _find_M = true;
                    }
                    else
                    {
                        _find_N = true;
                    }
                }
                lb_Coexist = (_find_N && _find_M);
            }
            catch (System.ArgumentException ae)
            {
                Console.WriteLine(String.Format("coexistIndrTypeF failed: {0}", ae.Message));
            }
            return lb_Coexist;
        }

        private bool existIndrTypeM(DataTable pdt_RoomIndoorModel,
                                    int pi_FloorIdx = 0,
                                    int pi_RoomIdx = 0,
                                    DataGridViewRow _r = null)
        {
            // True as soon as the room has any M-position indoor unit.
            try
            {
                if (_r != null)
                {
                    pi_FloorIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _r.Cells["FloorIndex"].Value.ToString());
                    pi_RoomIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _r.Cells["RoomIndex"].Value.ToString());
                }
                DataRow[] ldr = pdt_RoomIndoorModel.Select(String.Format("FloorIndex = {0} And RoomIndex = {1}", pi_FloorIdx, pi_RoomIdx));
                foreach (DataRow pdr in ldr)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr["INDR_Posion"].ToString()) == (int)enm_Indr_Posion.Indr_ModelM)
                    {
                        return true;
                    }
                }
            }
            catch (System.ArgumentException ae)
            {
                Console.WriteLine(String.Format("existIndrTypeM failed: {0}", ae.Message));
            }
            return false;
        }

        /// <summary>
        /// 混成フラグの取得(フロアインデックスと部屋インデックスの指定あり。どちらもデフォルトは0)
        /// </summary>
        /// <param name="pdt_RoomIndoorModel"></param>
        /// <param name="indr_models"></param>
        /// <param name="pi_FloorIdx">指定フロアのインデクス</param>
        /// <param name="pi_RoomIdx">指定部屋のインデクス</param>
        /// <returns></returns>
        private bool existIndrTypeF(DataTable pdt_RoomIndoorModel,
                                    ref List<RoomIndrModel> indr_models,
                                    int pi_FloorIdx = 0,
                                    int pi_RoomIdx = 0,
                                    DataGridViewRow _r = null)
        {
            // Appends a RoomIndrModel for every model row of the room to the caller's list,
            // whatever its position, so repeated calls keep adding. Returns true when any row is
            // in position F or M.
            bool lb_Exist = false;
            try
            {
                if (_r != null)
                {
                    pi_FloorIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _r.Cells["FloorIndex"].Value.ToString());
                    pi_RoomIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _r.Cells["RoomIndex"].Value.ToString());
                }
                DataRow[] ldr = pdt_RoomIndoorModel.Select(String.Format("FloorIndex = {0} And RoomIndex = {1}", pi_FloorIdx, pi_RoomIdx));
                foreach (DataRow pdr in ldr)
                {
                    int pos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, String.Format("{0}", pdr["INDR_Posion"]));
                    int indr_index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, String.Format("{0}", pdr["INDR_Index"]));
                    double area = ClsSTC_GLB.STC_GLB.Cnvrt_Double(String.Format("{0}", pdr["Area"]));
                    int gas_sensor = ClsSTC_GLB.STC_GLB.Cnvrt_int(0,String.Format("{0}", pdr["HasGasSensor"]));
                    bool future = "1".Equals(String.Format("{0}", pdr["FutureFlag"]));
                    int outdr = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, String.Format("{0}", pdr["Outdr_Index"]));
                    indr_models.Add(new RoomIndrModel(indr_index, 
                                                      String.Format("{0}", pdr["INDR_Name_F"]), 
                                                      String.Format("{0}", pdr["INDR_Name_G"]), 
                                                      String.Format("{0}", pdr["INDR_Name_X"]),
                                                      pos,
                                                      area,
                                                      gas_sensor,
                                                      future,
                                                      outdr));

                    int li_posi = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr["INDR_Posion"].ToString());
                    if (li_posi == (int)enm_Indr_Posion.Indr_ModelF ||
                        li_posi == (int)enm_Indr_Posion.Indr_ModelM)
                    {
                        lb_Exist = true;
                    }
                }
            }
            catch (System.ArgumentException ae)
            {
                Console.WriteLine(String.Format("existIndrTypeF failed: {0}", ae.Message));
            }
            return lb_Exist;
        }

        private string get_ModelPre(DataRow pdr)
        {
            // The brand setting picks which name column supplies the prefix. Names shorter than
            // two characters make Substring throw ArgumentOutOfRangeException, an
            // ArgumentException, which is caught and gives an empty prefix.
            string ls_retw = string.Empty;
            try
            {
                switch ((enm_Brand)ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()))
                {
                    case enm_Brand.Pelvitia:
                        ls_retw = pdr["INDR_Name_F"].ToString();
                        break;
                    case enm_Brand.General:
                        ls_retw = pdr["INDR_Name_G"].ToString();
                        break;
                    default:
                        ls_retw = pdr["INDR_Name_X"].ToString();
                        break;
                }
                ls_retw = ls_retw.Substring(0, 2);
            }
            catch (System.ArgumentException ae)
            {
                Console.WriteLine(String.Format("get_ModelPre failed: {0}", ae.Message));
                ls_retw = string.Empty;
            }
            return ls_retw;
        }

        //システム冷媒リミット値の計算

        /// <summary>
        /// システム冷媒リミット値計算
        /// </summary>
        /// <param name="pi_OutdrIdx"></param>
        /// <param name="pdt_OutRefA"></param>
        /// <returns></returns>
        private double CalcRefLimit(int pi_OutdrIdx,DataTable pdt_OutRefA)
        {
            // Sums RefgValOfSum over the rows for this outdoor index. When the standard CapTotal
            // setting is 1 the sum goes through UC.lbs2kgDec. A null table returns 0 without that
            // step.
            double ld_retVal = 0;
            if (pdt_OutRefA == null)
            {
                return ld_retVal;
            }

            try
            {
                foreach (DataRow dr in pdt_OutRefA.Rows)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["Outdr_Index"].ToString()) == pi_OutdrIdx)
                    {
                        ld_retVal += ClsSTC_GLB.STC_GLB.Cnvrt_DoubleReal(dr["RefgValOfSum"].ToString());
                    }
                }
            }
            catch (System.ArgumentException ae)
            {
                Console.WriteLine(String.Format("CalcRefAmount failed: {0}", ae.Message));
                ld_retVal = 0;
            }

            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int)enm_pref.CapTotal]].ToString()) == 1)
            {
                ld_retVal = UC.lbs2kgDec(ld_retVal);
            }
            return ld_retVal;
        }
        /// <summary>
        /// 標準冷媒封入量計算
        /// </summary>
        /// <param name="pi_OutdrIdx"></param>
        /// <param name="pdt_OutRefA"></param>
        /// <param name="pdt_RefA"></param>
        /// <returns>標準冷媒封入量（システム配管+別売品）(DoutDecMem)</returns>
        private double CalcRefAmount(int pi_OutdrIdx,
                                     DataTable pdt_OutRefA,
                                     DataTable pdt_RefA)
        {
            // Adds Refrg_FuctOfSum from the per-outdoor table and every Quantity from the material
            // table for the index. Example: 4.2 plus materials 0.5 and 0.3 gives 5.0, before the
            // unit step.
            double ld_retVal = 0;
            if (pdt_OutRefA == null || pdt_RefA == null)
            {
                return ld_retVal;
            }
            try
            {
                foreach (DataRow dr in pdt_OutRefA.Rows)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["Outdr_Index"].ToString()) == pi_OutdrIdx)
                    {
                        ld_retVal += ClsSTC_GLB.STC_GLB.Cnvrt_DoubleReal(dr["Refrg_FuctOfSum"].ToString());
                    }
                }

                foreach (DataRow dr in pdt_RefA.Rows)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["Outdr_Index"].ToString()) == pi_OutdrIdx)
                    {
                        ld_retVal += ClsSTC_GLB.STC_GLB.Cnvrt_DoubleReal(dr["Quantity"].ToString());
                    }
                }
            }
            catch (System.ArgumentException ae)
            {
                Console.WriteLine(String.Format("CalcRefAmount failed: {0}", ae.Message));
                ld_retVal = 0;
            }

            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int)enm_pref.CapTotal]].ToString()) == 1)
            {
                ld_retVal = UC.lbs2kgDec(ld_retVal);
            }
            return ld_retVal;
        }

        //=======================No Use=========================

        /// <summary>
        /// 標準冷媒封入量計算
        /// </summary>
        /// <param name="pi_OutdrIdx"></param>
        /// <param name="pdt_TOutdr"></param>
        /// <param name="pdt_RefA"></param>
        /// <returns></returns>
        private double CalcRefAmountT(int pi_OutdrIdx,
                                     DataTable pdt_TOutdr,
                                     DataTable pdt_RefA)
        {
            // Like CalcRefAmount, but the first part takes Refrg_Fuct from rows filtered by the
            // quoted current series and outdoor index, counting only rows whose Conpo_No is
            // non-zero.
            double ld_retVal = 0;
            if (pdt_TOutdr == null || pdt_RefA == null)
            {
                return ld_retVal;
            }
            try
            {

                DataView ldv_TOutdr = new DataView(pdt_TOutdr);
                ldv_TOutdr.RowFilter = String.Format("Series = {0} And Outdr_Index = {1}", Utils.StringAdd(Utils._Series), pi_OutdrIdx);
                foreach (DataRow dr in ldv_TOutdr)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["Conpo_No"].ToString()) != 0)
                    {
                        ld_retVal += ClsSTC_GLB.STC_GLB.Cnvrt_DoubleReal(dr["Refrg_Fuct"].ToString());
                    }
                }


                foreach (DataRow dr in pdt_RefA.Rows)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["Outdr_Index"].ToString()) == pi_OutdrIdx)
                    {
                        ld_retVal += ClsSTC_GLB.STC_GLB.Cnvrt_DoubleReal(dr["Quantity"].ToString());
                    }
                }
            }
            catch (System.ArgumentException ae)
            {
                Console.WriteLine(String.Format("CalcRefAmount failed: {0}", ae.Message));
                ld_retVal = 0;
            }

            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int)enm_pref.CapTotal]].ToString()) == 1)
            {
                ld_retVal = UC.lbs2kgDec(ld_retVal);
            }
            return ld_retVal;
        }

        /// <summary>
        /// True when any floor row with the room's FloorIndex has a positive LowestUnder; false
        /// while gdt_Floor has not been loaded by UpdateFloor.
        /// </summary>
        private bool isLowUnderFloor(int pi_FloorIdx, DataGridViewRow _r = null)
        {
            bool lb_LowUnder = false;
            if (gdt_Floor == null)
            {
                return lb_LowUnder;
            }
            if (_r != null)
            {
                pi_FloorIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _r.Cells["FloorIndex"].Value.ToString());
            }
            foreach (DataRow dr in gdt_Floor.Rows)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["FloorIndex"].ToString()) == pi_FloorIdx)
                {
                    if (0 < ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["LowestUnder"].ToString()))
                    {
                        lb_LowUnder = true;
                    }
                }
            }
            return lb_LowUnder;
        }

        /// <summary>
        /// 部屋情報をDataGridViewに設定する
        /// </summary>
        public void SetDataGridView()
        {
            // Binds an unfiltered view, so deleted rooms and every floor are shown.
            if (dtgv_Room == null || gdt_Room == null)
            {
                return;
            }
            gdtV_Room = new DataView(gdt_Room);
            dtgv_Room.DataSource = gdtV_Room;
        }

        /// <summary>
        /// 再計算
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="_dt"></param>
        public void UpdateRoomUnit(string ps_Series, DataTable _dt = null)
        {
            // Reloads the future-unit map and the five link and charge tables before recomputing
            // every grid row, so every recalculation path depends on this having run.
            ClsSTC_GLB.STC_GLB.mgo_Dba.Check_Has_D_IndoorFuture(ps_Series, ref hasFutureIndoor_);
            gdt_RoomOutdoor = ClsSTC_GLB.STC_GLB.mgo_Dba.get_D_RoomOutdoor(ps_Series, 0, 0, gs_subRef);
            gdt_RoomIndoorModel = ClsSTC_GLB.STC_GLB.mgo_Dba.get_D_RoomIndoorModel(ps_Series, gs_subRef);
            gdt_RoomIndoor = ClsSTC_GLB.STC_GLB.mgo_Dba.get_D_RoomIndoor(0, 0, ps_Series);
            gdt_OutRefA = ClsSTC_GLB.STC_GLB.mgo_Dba.get_T_Outdoor_RefA(ps_Series);
            gdt_RefA = ClsSTC_GLB.STC_GLB.mgo_Dba.get_RefA_MaterialList(ps_Series);
            foreach (DataGridViewRow _r in dtgv_Room.Rows)
            {
                detSM(_r, g_IEC);
            }
            if (gb_AutoSel)
            {
                AutoSelect();
            }
            #region 可変GridView
            // With a table passed, the computed SM and note texts are copied into its rows that
            // match a grid row by the concatenated FloorIndex and RoomIndex text.
            if (_dt == null)
            {
                return;
            }
            try
            {
                foreach (DataRow _c in _dt.Rows)
                {
                    foreach (DataGridViewRow _r in dtgv_Room.Rows)
                    {
                        if ((_c["FloorIndex"].ToString() + _c["RoomIndex"].ToString() ==
                            _r.Cells["FloorIndex"].Value.ToString() + _r.Cells["RoomIndex"].Value.ToString()))
                        {
                            _c["xSM1"] = _r.Cells["xSM1"].Value.ToString();
                            _c["xSM2"] = _r.Cells["xSM2"].Value.ToString();
                            _c["xSM3"] = _r.Cells["xSM3"].Value.ToString();
                            _c["xNote"] = _r.Cells["xNote"].Value.ToString();
                        }
                    }
                }
            }
            catch (System.ArgumentException ae)
            {
                Console.WriteLine(String.Format("UpdateRoomUnit failed: {0}", ae.Message));
            }
            #endregion
        }
        /// <summary>
        /// フロアリロードする
        /// </summary>
        public void UpdateFloor()
        {
            // Must run before isLowUnderFloor can report anything but false.
            gdt_Floor = ClsSTC_GLB.STC_GLB.mgo_Dba.get_D_Floor(0);
        }

        /// <summary>
        /// 高度(標高)をセット
        /// </summary>
        public void SetAltitude(double pd_Halt)
        {
            // Passes the altitude, after UC.CnvertStdAlt, to g_IEC.GetAF; nothing happens without
            // a g_IEC.
            if (g_IEC != null)
            {
                g_IEC.GetAF(UC.CnvertStdAlt(pd_Halt.ToString(), true));
            }
        }
        #endregion
        /// <summary>
        /// Computes one row's safety result into its SM, note, density, status, zone and
        /// effective-height cells. Old results are cleared first, and each early return leaves a
        /// note explaining the stop.
        /// </summary>
        private void detSM(DataGridViewRow _r, ClsIEC _IEC)
        {
            Utils.WriteLog(string.Format("####### 安全対策確認開始 = FloorIndex = {0}, RoomIndex = {1} ------->",
                _r.Cells["FloorIndex"].Value, _r.Cells["RoomIndex"].Value), false);

            // A local converter used only to show the effective height.
            UnitConversion _UC = new UnitConversion();
            NewVRF.Forms.IECpara _IECp = new NewVRF.Forms.IECpara();
            // Clearing first means an early return leaves blanks or a note, never the previous
            // room's results.
            ClrSM(_r);

            DataRow[] _dra = getRoomSystem(_r);
            // Nothing to check when the room has no V2 R32 system and no outdoor list.
            if (!RoomSystem(_dra) && _r.Cells["Outdr_Indexes"].Value.ToString().Length == 0)
            {
                Utils.WriteLog(string.Format("####### 安全対策確認終了（対象がないため） = FloorIndex = {0}, RoomIndex = {1} <-------",
                    _r.Cells["FloorIndex"].Value, _r.Cells["RoomIndex"].Value), false);
                return;
            }
            if (_IECp.RoomIndrModels == null)
            {
                _IECp.RoomIndrModels = new List<RoomIndrModel>();
            }
            // Fills the parameter set in standard units; a non-empty return is an error text.
            string td = get_RowRoomData(_r, out _IECp.Area, out _IECp.Volume, out _IECp.H0, out _IECp.Circ,
                out _IECp.NoneAT, ref _IECp.RoomIndrModels, out _IECp.ShutoffDeviceHeight, out _IECp.Room_H);
            
            // A zero area, or an error text, ends the check; the note takes the text, which is
            // empty when only the area is missing.
            if (_IECp.Area == 0 || td != string.Empty)
            {
                _r.Cells["xNote"].Value = td;
                Utils.WriteLog(string.Format("####### 安全対策確認終了（面積がないためもしくは、Roomデータ取得時エラー） = FloorIndex = {0}, RoomIndex = {1} <-------",
                    _r.Cells["FloorIndex"].Value, _r.Cells["RoomIndex"].Value), false);
                return;
            }
            _IECp.Outdr_Indexes = _r.Cells["Outdr_Indexes"].Value.ToString();
            // An outdoor list containing -1 with no indoor models in the room ends with note 3584.
            if (_IECp.Outdr_Indexes.IndexOf("-1") != -1 && _IECp.RoomIndrModels.Count == 0)
            {
                _r.Cells["xNote"].Value = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3584);
                Utils.WriteLog(string.Format("####### 安全対策確認終了（室内機の選択がないため） = FloorIndex = {0}, RoomIndex = {1} <-------",
                    _r.Cells["FloorIndex"].Value, _r.Cells["RoomIndex"].Value), false);
                return;
            }

            //グリッド部屋の同じ系統ルートのシステム冷媒量計算
            int li_Idx = 0;

            // Any indoor model, or any listed outdoor index, whose outdoor has future units ends
            // with note 3536.
            foreach (RoomIndrModel m in _IECp.RoomIndrModels)
            {
                if (hasFutureIndoor_.ContainsKey(m.Outdr_Index))
                {
                    if (hasFutureIndoor_[m.Outdr_Index])
                    {
                        _r.Cells["xNote"].Value = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3536);
                        Utils.WriteLog(string.Format("####### 安全対策確認終了（将来室内機があるため） = FloorIndex = {0}, RoomIndex = {1} <-------",
                            _r.Cells["FloorIndex"].Value, _r.Cells["RoomIndex"].Value), false);
                        return;
                    }
                }
            }

            string[] ls_Outdr = _IECp.Outdr_Indexes.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            foreach (string s in ls_Outdr)
            {
                if ("-1".Equals(s))
                {
                    continue;
                }
                // Entries other than -1 must parse as integers.
                int li = int.Parse(s);
                if (hasFutureIndoor_.ContainsKey(li))
                {
                    if (hasFutureIndoor_[li])
                    {
                        _r.Cells["xNote"].Value = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3536);
                        Utils.WriteLog(string.Format("####### 安全対策確認終了（将来室内機があるため） = FloorIndex = {0}, RoomIndex = {1} <-------",
                            _r.Cells["FloorIndex"].Value, _r.Cells["RoomIndex"].Value), false);
                        return;
                    }
                }
            }


            li_Idx = 0;
            HashSet<string> hashOutdr = new HashSet<string>();
            // For each change of Outdr_Index among the system rows: a status of 2 or 3 ends with a
            // note, as does a PipeInFlg of 0. Otherwise that outdoor's charge and limit are added.
            foreach (DataRow dr in _dra)
            {
                if (li_Idx != ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["Outdr_Index"].ToString()))
                {
                    switch (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["Outdr_Status"].ToString()))
                    {
                        case 2:
                            _r.Cells["xNote"].Value = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3135);
                            Utils.WriteLog(string.Format("####### 安全対策確認終了（Selection error exists in system） = FloorIndex = {0}, RoomIndex = {1} <-------",
                                _r.Cells["FloorIndex"].Value, _r.Cells["RoomIndex"].Value), false);
                            return;
                        case 3:
                            _r.Cells["xNote"].Value = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3136);
                            Utils.WriteLog(string.Format("####### 安全対策確認終了（Piping error exists at Piping diagram） = FloorIndex = {0}, RoomIndex = {1} <-------",
                                _r.Cells["FloorIndex"].Value, _r.Cells["RoomIndex"].Value), false);
                            return;
                    }
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["PipeInFlg"].ToString()) == 0)
                    {
                        _r.Cells["xNote"].Value = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3137);
                        Utils.WriteLog(string.Format("####### 安全対策確認終了（Pipe length input at Piping diagram is required） = FloorIndex = {0}, RoomIndex = {1} <-------",
                            _r.Cells["FloorIndex"].Value, _r.Cells["RoomIndex"].Value), false);
                        return;
                    }
                    li_Idx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["Outdr_Index"].ToString());
                    hashOutdr.Add(li_Idx.ToString());
                    _IECp.RefCharge = _IECp.RefCharge + CalcRefAmount(li_Idx, gdt_OutRefA, gdt_RefA);
                    _IECp.RefLimitSystem = _IECp.RefLimitSystem + CalcRefLimit(li_Idx, gdt_OutRefA);
                }
            }

            // Outdoor indexes in the link list but not among the system rows are added too,
            // skipping -1.
            ls_Outdr = _r.Cells["Outdr_Indexes"].Value.ToString().Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            foreach (string s in ls_Outdr)
            {
                if (!hashOutdr.Contains(s) && !"-1".Equals(s))
                {
                    li_Idx = int.Parse(s);
                    _IECp.RefCharge = _IECp.RefCharge + CalcRefAmount(li_Idx, gdt_OutRefA, gdt_RefA);
                    _IECp.RefLimitSystem = _IECp.RefLimitSystem + CalcRefLimit(li_Idx, gdt_OutRefA);
                }
            }
            Utils.WriteLog(string.Format("■□◆◇■□◆◇ 充填冷媒量 = FloorIndex = {0}, RoomIndex = {1}, 総冷媒量 = {2} kg, 冷媒リミット = {3} kg",
                _r.Cells["FloorIndex"].Value, _r.Cells["RoomIndex"].Value, _IECp.RefCharge, _IECp.RefLimitSystem), false);

            // A zero total charge or limit ends the check with no note and no zone.
            if (_IECp.RefCharge == 0 || _IECp.RefLimitSystem == 0)
            {   //配管長が未入力
                return;
            }

            //指定フロア内の同じ系統ルートのシステム冷媒量検索
            bool _coexist = coexistOutdr(ClsSTC_GLB.STC_GLB.mgo_Dba.get_D_RoomOutdoor(string.Empty), 0,0,_r);
            // Both coexistence flags are computed before setIECp, and are used only for the note
            // at the end.
            bool coexist_D = coexistIndrTypeD(gdt_RoomIndoorModel, 0, 0, _r);
            _IECp.LowUnder = isLowUnderFloor(0, _r);
            // Loads this room's heights and H = volume / area into the shared g_IEC; Hr below
            // reads those fields.
            setIECp(_IEC, _IECp);

            double H2 = _IEC.Hr(_IEC.gd_H0, _IEC.gd_ShutoffDeviceHeight, _IEC.gd_Room_H, false);
            if (H2 == gd_H0Z)
            {
                _r.Cells["xNote"].Value = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3585);
                Utils.WriteLog(string.Format("####### 安全対策確認終了（有効高さなし） = FloorIndex = {0}, RoomIndex = {1} <-------",
                    _r.Cells["FloorIndex"].Value, _r.Cells["RoomIndex"].Value), false);
                return;
            }
            _r.Cells["xEffective_Height"].Value = _UC.CnvertActLemgth(H2, true);
            // SafetyZone records this first zone, before the mixed-room adjustment and dispSM's
            // mapping.
            enum_IEC ei_Zone = _IEC.determineZone(_IECp.Area, _IECp.RefCharge);
            Utils.WriteLog(string.Format("##安全エリア = {0}", ei_Zone.ToString()), false);
            _r.Cells["SafetyZone"].Value = ei_Zone.ToString(); 
            //非ATのMix計算
            if (_IECp.NoneAT)
            {
                // Rooms with M-position units are rezoned from the linked rooms' combined area;
                // see cnv_IEC.
                ei_Zone = cnv_IEC(_IEC, _IECp, _r, ei_Zone);
            }
            // Writes the measure texts and the base status flag for the zone.
            dispSM(_r, ei_Zone, _IECp, IEC.US);
            // An H0 below 1.8 without circulation adds the H0 flag, which SafeNote turns into the
            // minimum-height note.
            if (_IECp.H0 < RLow8 && !_IECp.Circ)
            {
                SafeStatus(_r, (int)enm_SafeStatus.Stat_H0);
            }

            double d_Density = _IEC.RefDensity(_IECp.Area, _IECp.RefCharge);
            DispDens(_IEC, _IECp, d_Density, _r);

            // The external power supply flag is added only for zones other than Safty and LFL_Z1,
            // and only when the room has such an option.
            if (ei_Zone != enum_IEC.Safty && ei_Zone != enum_IEC.LFL_Z1)
            {
                if (hasExternalPowerSupplyUnit(_r, gdt_IndrOptn))
                {
                    SafeStatus(_r, (int)enm_SafeStatus.stat_EPS);
                }
            }

            //SM3送風機安全ｴﾘｱ判定時対応の為、これ以降状態をいじらないようにすること！
            if ((SafeStatus(_r) & (int)enm_SafeStatus.Safety_NG) == (int)enm_SafeStatus.Safety_NG)
            {
                Utils.WriteLog(string.Format("####### 安全対策確認終了（エラーあり） = FloorIndex = {0}, RoomIndex = {1} <-------",
                    _r.Cells["FloorIndex"].Value, _r.Cells["RoomIndex"].Value), false);
                return;
            }

            // A Status of 0 also ends the check before any note or gas-sensor flag is added.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _r.Cells["Status"].Value.ToString()) == 0)
            {
                Utils.WriteLog(string.Format("####### 安全対策確認終了（エラーあり） = FloorIndex = {0}, RoomIndex = {1} <-------",
                    _r.Cells["FloorIndex"].Value, _r.Cells["RoomIndex"].Value), false);
                return;
            }

            // Both coexistence notes replace xNote; when both apply, the outdoor note wins because
            // it is written last.
            if (coexist_D)
            {
                _r.Cells["xNote"].Value = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3129);
            }
            if (_coexist)
            {
                _r.Cells["xNote"].Value = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3130);
            }

            // With a single system and model family, no leak-sensor option and no ExistR18_MIX
            // flag, the models' built-in sensors decide. Result 2 (all built in) adds nothing, 3
            // (mixed) adds GASSNSR_MIX, and 1 or 0 (none, or no models) adds GASSNSR_REC.
            if (!coexist_D && !_coexist)
            {
                if (!Has_GasSensor(_r, gdt_IndrOptn) && (SafeStatus(_r) & (int)enm_SafeStatus.Safety_ExistR18_MIX) != (int)enm_SafeStatus.Safety_ExistR18_MIX)
                {
                    switch (hasGasSensor(_IECp.RoomIndrModels))
                    {
                        case 2:
                            break;
                        case 3:
                            SafeStatus(_r, (int)enm_SafeStatus.Safety_GASSNSR_MIX);
                            break;
                        case 1:
                        default:
                            SafeStatus(_r, (int)enm_SafeStatus.Safety_GASSNSR_REC);
                            break;
                    }
                }
            }

            Utils.WriteLog(string.Format("####### 安全対策確認終了 = FloorIndex = {0}, RoomIndex = {1} <-------",
                    _r.Cells["FloorIndex"].Value, _r.Cells["RoomIndex"].Value), false);

        }

        /// <summary>
        /// Writes a fixed literal note when getRoomSystem finds no V2 R32 system row for the room.
        /// </summary>
        private void setIndoorUnitExits(DataGridViewRow r)
        {
            DataTable gdt_Outdoor = ClsSTC_GLB.STC_GLB.mgo_Dba.get_D_RoomOutdoor(enm_Series.V2.ToString(), 0, 0, "R32");

            DataRow[] _dra = getRoomSystem(r);
            if (!RoomSystem(_dra))
            {
                r.Cells["xNote"].Value = "室内機がない";
            }
        }

        /// <summary>
        /// Bit 1 marks a model without a built-in gas sensor and bit 2 a model with one. Result 0
        /// means no models, 1 none with a sensor, 2 all, 3 mixed. Example: [with, without] gives 3.
        /// </summary>
        private int hasGasSensor(List<RoomIndrModel> pl_IndrModels)
        {
            int ret = 0;
            foreach (RoomIndrModel indoor in pl_IndrModels)
            {
                if (indoor.HasGasSensor)
                {
                    //ひとつでもガスセンサ標準品を持っていたらMIX判定
                    ret = ret | 2;
                }
                else
                {
                    ret = ret | 1;
                }
            }
            return ret;
        }

        /// <summary>
        /// Volume divided by area gives the room height. Example: 24 / 10 = 2.4. detSM has already
        /// returned on a zero area before calling this.
        /// </summary>
        private void setIECp(ClsIEC _IEC, NewVRF.Forms.IECpara _IECp)
        {
            _IEC.gd_H = (_IECp.Volume / _IECp.Area);
            _IEC.gd_H0 = _IECp.H0;
            _IEC.gb_Circ = _IECp.Circ;
            _IEC.gd_ShutoffDeviceHeight = _IECp.ShutoffDeviceHeight;
            _IEC.HasIndoorUnit = _IECp.RoomIndrModels.Count != 0;
            _IEC.gd_Room_H = _IECp.Room_H;
        }
        /// <summary>
        /// 安全性判定
        /// </summary>
        /// <param name="_r"></param>
        /// <param name="pe_Zone"></param>
        /// <param name="_IECp"></param>
        /// <param name="pb_US"></param>
        private void dispSM(DataGridViewRow _r, enum_IEC pe_Zone, NewVRF.Forms.IECpara _IECp, bool pb_US)
        {
            // Maps the zone before choosing texts. LFL_Z2 becomes LFL_Z3 in US mode, and LFL_Z1
            // outside US when the floor is not lowest-under. LFL_Z3 on a lowest-under floor
            // outside US becomes Forbid. Example: non-US, LFL_Z2, lowest-under stays LFL_Z2.
            enum_IEC lz_MinZone = pe_Zone;
            if (lz_MinZone == enum_IEC.LFL_Z2)
            {
                if (pb_US)
                {
                    lz_MinZone = enum_IEC.LFL_Z3;
                }
                else if (!_IECp.LowUnder)
                {
                    lz_MinZone = enum_IEC.LFL_Z1;
                }
            }
            if (lz_MinZone == enum_IEC.LFL_Z3 && _IECp.LowUnder && !pb_US)
            {
                lz_MinZone = enum_IEC.Forbid;
            }

            // Defaults to N/A texts and the Stat_na status; only the branches below change them.
            _r.Cells[colmSM1].Value = Utils._NA;
            _r.Cells[colmSM2].Value = Utils._NA;
            _r.Cells[colmSM3].Value = Utils._NA;
            _r.Cells[colmStatus].Value = (int)enm_SafeStatus.Stat_na;

            switch (lz_MinZone)
            {
                // Forbid marks all three measures NO, writes the impossible note and turns the
                // texts red.
                case enum_IEC.Forbid:
                    _r.Cells[colmSM1].Value = Utils._NO;
                    _r.Cells[colmSM2].Value = Utils._NO;
                    _r.Cells[colmSM3].Value = Utils._NO;
                    _r.Cells[colmNote].Value = gs_SM[(int)enm_SM_Note.Impossible];
                    RedSM(_r);
                    break;
                // For LFL_Z3 the third measure depends on the non-AT flag and the outdoor list:
                // non-AT rooms, or a non-empty list, get text 3194, and otherwise the connect
                // text.
                case enum_IEC.LFL_Z3:
                    _r.Cells[colmSM1].Value = gs_SM[(int)enm_SM_Note.Noadd];
                    _r.Cells[colmSM2].Value = gs_SM[(int)enm_SM_Note.KeepCharge];

                    string value = "";
                    if (!_IECp.NoneAT)
                    {
                        if (_IECp.Outdr_Indexes.Length != 0)
                        {
                            value = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3194);
                        }
                        else
                        {
                            value = gs_SM[(int)enm_SM_Note.Connect];
                        }
                    }
                    else
                    {
                        value = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3194);
                    }
                    _r.Cells[colmSM3].Value = value;
                    
                    //続けると勝手にアップグレードされるの防止
                    SafeStatus(_r, (int)enm_SafeStatus.Stat_OK);
                    break;

                case enum_IEC.LFL_Z2:
                    _r.Cells[colmSM1].Value = gs_SM[(int)enm_SM_Note.Noadd];
                    _r.Cells[colmSM2].Value = gs_SM[(int)enm_SM_Note.KeepCharge];
                    //続けると勝手にアップグレードされるの防止
                    SafeStatus(_r, (int)enm_SafeStatus.Stat_OK);
                    break;
                 // In LFL_Z1, an H0 below 1.8 shows the minimum-height text and flags an error.
                 // Circulation gives the reduced measures with Stat_OK_Rev; otherwise an error is
                 // flagged.
                 case enum_IEC.LFL_Z1:
                    if (_IECp.H0 < RLow8) 
                    {
                        _r.Cells[colmSM1].Value = get_SM_IUH0(RLow8);
                        SafeStatus(_r, (int)enm_SafeStatus.Stat_Error);
                    }
                    else if (_IECp.Circ)
                    {
                        _r.Cells[colmSM1].Value = gs_SM[(int)enm_SM_Note.Noadd];
                        _r.Cells[colmSM2].Value = string.Format("({0})",gs_SM[(int)enm_SM_Note.NoKmon]);
                        //続けると勝手にアップグレードされるの防止
                        SafeStatus(_r, (int)enm_SafeStatus.Stat_OK_Rev);
                    }
                    else
                    {
                        SafeStatus(_r, (int)enm_SafeStatus.Stat_Error);
                    }
                    break;

                case enum_IEC.NoSafety:
                default:
                    SafeStatus(_r, (int)enm_SafeStatus.Stat_Error);
                    break;
            }
        }

        /// <summary>
        /// Adds pi_Status to the Status cell and rebuilds the note; with no argument it only reads.
        /// Flags are summed rather than ORed, so each flag must be added at most once for the bit
        /// tests elsewhere to hold, and a negative value removes one. Example: 0 plus 4 plus 8
        /// gives 12.
        /// </summary>
        private int SafeStatus(DataGridViewRow _r, int pi_Status = (int)enm_SafeStatus.Stat_na)
        {
            if (pi_Status != (int)enm_SafeStatus.Stat_na)
            {
                _r.Cells[colmStatus].Value = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _r.Cells[colmStatus].Value.ToString()) + pi_Status;
                SafeNote(_r);
            }
            return (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _r.Cells[colmStatus].Value.ToString()));
        }

        /// <summary>
        /// Shows the display density, turns the cell background red when IsOverATEL is true for the
        /// area and charge, and clears it when the shown value reads as 0.
        /// </summary>
        private void DispDens(ClsIEC _IEC, NewVRF.Forms.IECpara _IECp, double pd_dens, DataGridViewRow _r)
        {
            _r.Cells[colmDens].Value = UC.CnvertActDensity(pd_dens.ToString());
            if (_IEC.IsOverATEL(_IECp.Area, _IECp.RefCharge))
            {
                RedCell(_r, colmDens);
            }
            if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(_r.Cells[colmDens].Value.ToString()) == 0)
            {
                _r.Cells[colmDens].Value = DBNull.Value;
            }
        }

        /// <summary>
        /// 安全性判断状態（エラー含む）からValueをセットする
        /// </summary>
        /// <param name="_r"></param>
        private void SafeNote(DataGridViewRow _r)
        {
            // Rebuilds xNote from the Status flags in a fixed order: H0, NG, sensor recommended,
            // sensor recommended with OK, mixed sensors, then external power supply. The sensor
            // texts appear only when the room has V2 indoor links in the data layer.
            string ls_Note = string.Empty;

            if ((SafeStatus(_r) & (int)enm_SafeStatus.Stat_H0) == (int)enm_SafeStatus.Stat_H0)
            {
                ls_Note = ls_Note + (ls_Note == string.Empty ? "" : " ") + get_SM_IUH0(RLow8, true);
            }
            if ((SafeStatus(_r) & (int)enm_SafeStatus.Safety_NG) == (int)enm_SafeStatus.Safety_NG)
            {
                ls_Note = ls_Note + (ls_Note == string.Empty ? "" : " ") + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3117);
            }
            // Recommended-sensor flag set and the OK flag clear.
            if ((SafeStatus(_r) & ((int)enm_SafeStatus.Safety_GASSNSR_REC | (int)enm_SafeStatus.Safety_OK)) == (int)enm_SafeStatus.Safety_GASSNSR_REC)
            {
                DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.get_D_RoomIndoor(int.Parse(String.Format("{0}", _r.Cells["FloorIndex"].Value)), int.Parse(String.Format("{0}", _r.Cells["RoomIndex"].Value)), enm_Series.V2.ToString());
                if (dt.Rows.Count != 0)
                {
                    if (dt.Select(String.Format("Series = '{0}'", enm_Series.V2.ToString())).Length != 0) {
                        ls_Note = ls_Note + (ls_Note == string.Empty ? "" : " ") + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3172);
                    }
                    
                }
            }
            if ((SafeStatus(_r) & ((int)enm_SafeStatus.Safety_GASSNSR_REC | (int)enm_SafeStatus.Safety_OK)) == ((int)enm_SafeStatus.Safety_GASSNSR_REC | (int)enm_SafeStatus.Safety_OK))
            {
                DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.get_D_RoomIndoor(int.Parse(String.Format("{0}", _r.Cells["FloorIndex"].Value)), int.Parse(String.Format("{0}", _r.Cells["RoomIndex"].Value)), enm_Series.V2.ToString());
                if (dt.Rows.Count != 0)
                {
                    if (dt.Select(String.Format("Series = '{0}'", enm_Series.V2.ToString())).Length != 0) {
                        ls_Note = ls_Note + (ls_Note == string.Empty ? "" : " ") + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3173);
                    }
                    
                }
            }
            // Later parts join through getSeparateSpace, while the earlier ones join with a plain
            // space.
            if ((SafeStatus(_r)&(int)enm_SafeStatus.Safety_GASSNSR_MIX) == (int)enm_SafeStatus.Safety_GASSNSR_MIX)
            {
                if ((SafeStatus(_r) & (int)enm_SafeStatus.Safety_OK) == (int)enm_SafeStatus.Safety_OK)
                {
                    DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.get_D_RoomIndoor(int.Parse(String.Format("{0}", _r.Cells["FloorIndex"].Value)), int.Parse(String.Format("{0}", _r.Cells["RoomIndex"].Value)), enm_Series.V2.ToString());
                    if(dt.Rows.Count != 0)
                    {
                        if (dt.Select(String.Format("Series = '{0}'", enm_Series.V2.ToString())).Length != 0) {
                            ls_Note = ls_Note + getSeparateSpace(ls_Note) + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3173);
                        }
                        
                    }
                }
                else
                {
                    ls_Note = ls_Note + getSeparateSpace(ls_Note) + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3441);
                }
            }

            if ((SafeStatus(_r) & ((int)enm_SafeStatus.stat_EPS)) == (int)enm_SafeStatus.stat_EPS)
            {
                ls_Note = ls_Note + getSeparateSpace(ls_Note) + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3440);
            }

            _r.Cells[colmNote].Value = ls_Note;
        }

        /// <summary>
        /// Returns "" for an empty text, " " after a trailing period, and ". " otherwise. Example:
        /// "A" then "B" gives "A. B".
        /// </summary>
        private string getSeparateSpace(string pre_string)
        {
            string value = "";
            if (pre_string != String.Empty)
            {
                if (pre_string.EndsWith("."))
                {
                    value = " ";
                }
                else
                {
                    value = ". ";
                }
            }
            return value;
        }
        
        /// <summary>
        /// ＲＯＯＭ情報の取得
        /// </summary>
        /// <param name="_r"></param>
        /// <param name="pd_Area"></param>
        /// <param name="pd_Volume"></param>
        /// <param name="pd_H0"></param>
        /// <returns></returns>
        private string get_RowRoomData(DataGridViewRow _r,
                                        out double pd_Area,
                                        out double pd_Volume,
                                        out double pd_H0,
                                        out bool pb_Circ,
                                        out bool pb_NonAT,
                                        ref List<RoomIndrModel> indr_models,
                                        out double pd_shutdown_device_height,
                                        out double room_height)
        {
            // Reads one grid row into standard-unit values. It returns an empty text on success,
            // text 3180 when an ArgumentException is caught, or text 3141 when the volume is
            // smaller than the area.
            int li_FloorIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _r.Cells["FloorIndex"].Value.ToString());
            int li_RoomIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _r.Cells["RoomIndex"].Value.ToString());
            string ls_retW = string.Empty;
            double ld_area = 0;
            double ld_volume = 0;
            double ld_h0 = 0;
            // -1 marks a height that was not entered; both outputs below keep -1 in that case.
            double ld_room_height = -1;
            double ld_height = -1;
            bool _Ind = false;
            try
            {
                ld_area = UC.CnvertStdAreaR(ClsSTC_GLB.STC_GLB.Cnvrt_Double(_r.Cells["xArea"].Value.ToString()), false);
                ld_volume = UC.CnvertStdVolumeR(ClsSTC_GLB.STC_GLB.Cnvrt_Double(_r.Cells["xVolume"].Value.ToString()), false);
                ld_h0 = UC.CnvertStdLemgth(_r.Cells["xH0"].Value.ToString());
                // Also appends every model row of the room to indr_models.
                _Ind = existIndrTypeF(gdt_RoomIndoorModel, ref indr_models, li_FloorIdx, li_RoomIdx);
                
                if (!string.IsNullOrEmpty(_r.Cells["xHeight"].Value.ToString()))
                {
                    ld_height = UC.CnvertStdLemgth(_r.Cells["xHeight"].Value.ToString());
                }
                if (!string.IsNullOrEmpty(_r.Cells["xShutoffDeviceHeight"].Value.ToString()))
                {
                    ld_room_height = UC.CnvertStdLemgth(_r.Cells["xShutoffDeviceHeight"].Value.ToString());
                }
            }
            catch (System.ArgumentException ae)
            {
                Console.WriteLine(String.Format("get_RowRoomData failed: {0}", ae.Message));
                ls_retW = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3180);
            }

            pd_Area = UC.CnvertStdAreaR(ld_area, true);
            pd_Volume = UC.CnvertStdVolumeR(ld_volume, true);

            // Default H0: 0.6 when any F or M model is present (Circ is then true), 1.8 when a
            // model prefix is in the R18 list, otherwise 2.2.
            if(!_Ind)
            {
                if (!existIndrTypeR(gdt_RoomIndoorModel, li_FloorIdx, li_RoomIdx))
                {
                    pd_H0 = gd_Hmax;
                }
                else
                {
                    pd_H0 = RLow8;
                }
            }
            else
            {
                pd_H0 = gd_Hmin;
            }

            // An entered H0 overrides the default when it is positive or an explicit 0, and is
            // clamped up to 0.6. Example: "0" gives 0.6, 0.4 gives 0.6, and 1.2 stays 1.2.
            if (0 < ld_h0 || (_r.Cells["xH0"].Value.ToString() != string.Empty && ld_h0 == 0)) //H0不明フラグの有無対応
            {
                pd_H0 = Hrst(UC.CnvertStd2mLemgth(ld_h0));
            }

            pb_Circ = _Ind;
            // Volume below area, meaning an implied height under 1, returns error text 3141 while
            // still filling every output.
            if (ld_area != 0 && ld_volume != 0 && ld_volume < ld_area)
            {
                ls_retW = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3141);
            }
            pb_NonAT = existIndrTypeM(gdt_RoomIndoorModel, li_FloorIdx, li_RoomIdx);
            // room_height comes from xHeight and pd_shutdown_device_height from
            // xShutoffDeviceHeight; the latter is clamped to at least 0.6.
            room_height = ld_height <= 0 ? -1 : UC.CnvertStd2mLemgth(ld_height);
            pd_shutdown_device_height = ld_room_height <= 0 ? -1 : Hrst(UC.CnvertStd2mLemgth(ld_room_height));
            return ls_retW;
        }

        /// <summary>
        /// Sums area times H0 over every grid row linked to this room's M-position indoor units,
        /// counting each row once. Example: 10 × 2.2 + 8 × 1.8 = 36.4.
        /// </summary>
        private double get_RoomsArea(DataGridViewRow _r)
        {
            int li_FloorIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _r.Cells["FloorIndex"].Value.ToString());
            int li_RoomIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _r.Cells["RoomIndex"].Value.ToString());
            double ld_retVal = 0;
            try
            {
                List<int> l_mix = IndrTypeMList(gdt_RoomIndoorModel, li_FloorIdx, li_RoomIdx);
                HashSet<DataGridViewRow> l_done = new HashSet<DataGridViewRow>();
                foreach (int i in l_mix)
                {
                    foreach (DataRow rindr in gdt_RoomIndoor.Select(string.Format("INDR_Index = {0}", i)))
                    {
                        foreach (DataGridViewRow r in dtgv_Room.Rows)
                        {
                            if ((rindr["FloorIndex"].ToString() + rindr["RoomIndex"].ToString() ==
                                r.Cells["FloorIndex"].Value.ToString() + r.Cells["RoomIndex"].Value.ToString()) && l_done.Add(r))
                            {
                                NewVRF.Forms.IECpara _IECp = new NewVRF.Forms.IECpara();
                                if (_IECp.RoomIndrModels == null)
                                {
                                    _IECp.RoomIndrModels = new List<RoomIndrModel>();
                                }
                                get_RowRoomData(r, out _IECp.Area, out _IECp.Volume, out _IECp.H0, out _IECp.Circ,
                                    out _IECp.NoneAT, ref _IECp.RoomIndrModels, out _IECp.ShutoffDeviceHeight,
                                    out _IECp.Room_H);
                                ld_retVal += (_IECp.Area * _IECp.H0);
                            }
                        }
                    }
                }
            }
            catch (System.ArgumentException ae)
            {
                Console.WriteLine(String.Format("get_RoomsArea failed: {0}", ae.Message));
            }
            return ld_retVal;
        }

        /// <summary>
        /// Builds an OR filter such as "INDR_Index = 4 Or INDR_Index = 7" and returns the matching
        /// grid rows. A room linked to several listed units appears once per link.
        /// </summary>
        private List<DataGridViewRow> get_MRooms(List<int> pl_In)
        {
            List<DataGridViewRow> ldgvr = new List<DataGridViewRow>();
            if (pl_In == null || pl_In.Count == 0)
            {
                return ldgvr;
            }
            String where = string.Empty;
            foreach (int i in pl_In)
            {
                where = where + (where == string.Empty ? string.Empty : " Or ") + string.Format("INDR_Index = {0}", i);
            }
            foreach (DataRow rindr in gdt_RoomIndoor.Select(where))
            {
                foreach (DataGridViewRow r in dtgv_Room.Rows)
                {
                    if ((rindr["FloorIndex"].ToString() + rindr["RoomIndex"].ToString() ==
                        r.Cells["FloorIndex"].Value.ToString() + r.Cells["RoomIndex"].Value.ToString()))
                    {
                        ldgvr.Add(r);
                    }
                }
            }
            return ldgvr;
        }

        /// <summary>
        /// Returns the INDR_Index of each M-position model row for the room, taking the indexes
        /// from the grid row when one is given.
        /// </summary>
        private List<int> IndrTypeMList(DataTable pdt_RoomIndoorModel, int pi_FloorIdx = 0, int pi_RoomIdx = 0, DataGridViewRow _r = null)
        {
            List<int> ll_retVal = new List<int>();
            try
            {
                if (_r != null)
                {
                    pi_FloorIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _r.Cells["FloorIndex"].Value.ToString());
                    pi_RoomIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _r.Cells["RoomIndex"].Value.ToString());
                }
                DataRow[] ldr = pdt_RoomIndoorModel.Select(String.Format("FloorIndex = {0} And RoomIndex = {1}", pi_FloorIdx, pi_RoomIdx));
                foreach (DataRow pdr in ldr)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr["INDR_Posion"].ToString()) == (int)enm_Indr_Posion.Indr_ModelM)
                    {
                        ll_retVal.Add(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr["INDR_Index"].ToString()));
                    }
                }
            }
            catch (System.ArgumentException ae)
            {
                Console.WriteLine(String.Format("listIndrTypeM failed: {0}", ae.Message));
            }
            return ll_retVal;
        }

        /// <summary>
        /// Clamps a height to at least 0.6. Example: 0.4 gives 0.6 and 1.0 stays 1.0.
        /// </summary>
        private double Hrst(double pd_H)
        {
            double ld_H = gd_Hmin;
            if (pd_H < ld_H)
            {
                pd_H = ld_H;
            }
            return pd_H;
        }

        /// <summary>
        /// R系統カラム上の代表機種
        /// </summary>
        private bool RoomSystem(DataRow[] _dra)
        {
            // True when any of the rows is series V2 with refrigerant "R32"; an empty array gives
            // false.
            bool lb_R32 = false;
            if (_dra.Length == 0)
            {
                return lb_R32;
            }
            try
            {
                foreach (DataRow dr in _dra)
                {
                    if (dr["Series"].ToString() == enm_Series.V2.ToString() && dr["Refrigerant"].ToString() == "R32")
                    {
                        lb_R32 = true;
                    }
                }
            }
            catch (System.ArgumentException ae)
            {
                Console.WriteLine(String.Format("RoomSystem failed: {0}", ae.Message));
                lb_R32 = false;
            }
            return lb_R32;
        }

        /// <summary>
        /// RoomのシステムDataRow
        /// </summary>
        /// <param name="_r"></param>
        /// <returns></returns>
        private DataRow[] getRoomSystem(DataGridViewRow _r)
        {
            // Selects the room's outdoor rows for the quoted V2 series; an ArgumentException
            // leaves null.
            DataRow[] dra = null;
            try
            {
                int li_FloorIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _r.Cells["FloorIndex"].Value.ToString());
                int li_RoomIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _r.Cells["RoomIndex"].Value.ToString());

                dra = gdt_RoomOutdoor.Select(String.Format("FloorIndex = {0} And RoomIndex = {1} And Series = {2}",
                    li_FloorIdx, li_RoomIdx, ClsSTC_GLB.STC_GLB.mgo_Dba.StringAdd(enm_Series.V2.ToString()), colmOutdr_Index));
            }
            catch (System.ArgumentException ae)
            {
                Console.WriteLine(String.Format("getRoomSystem failed: {0}", ae.Message));
            }
            return dra;
        }

        /// <summary>
        /// Converts area, volume and H0 when the standard Area setting is 1, and charge and limit
        /// when the standard CapTotal setting is 1; other values leave them unchanged.
        /// </summary>
        private NewVRF.Forms.IECpara cnv_IEC(NewVRF.Forms.IECpara _IEC)
        {
            int lb_u = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int)enm_pref.Area]].ToString());
            if (lb_u != 0)
            {
                if (lb_u == 1)  //f to m
                {
                    _IEC.Area = UC.ft2tom2(_IEC.Area);
                    _IEC.Volume = UC.ft3tom3(_IEC.Volume);
                    _IEC.H0 = UC.ftDec2mDec(_IEC.H0);
                }
            }
            lb_u = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int)enm_pref.CapTotal]].ToString());
            if (lb_u != 0)
            {
                if (lb_u == 1)  //lbs to kg
                {
                    _IEC.RefCharge = UC.lbs2kgDec(_IEC.RefCharge);
                    _IEC.RefLimitSystem = UC.lbs2kgDec(_IEC.RefLimitSystem);
                }
            }
            return _IEC;
        }

        /// <summary>
        /// Rezones using the linked rooms' area times H0 divided by this room's H0. Example: 36.4 /
        /// 2.2 ≈ 16.5. A Safty result is raised to LFL_Z1 when the charge exceeds RefLimit_NoSM. A
        /// room mixing M and other units keeps the larger of the two zones by enum order, and the
        /// non-AT flag is restored afterwards.
        /// </summary>
        private enum_IEC cnv_IEC(ClsIEC _IEC, NewVRF.Forms.IECpara _IECp, DataGridViewRow _r, enum_IEC pe_Zone)
        {
            bool lb_bNonAT = _IEC.gb_NonAT;
            _IEC.gb_NonAT = _IECp.NoneAT;
            enum_IEC _Zone = _IEC.determineZone(get_RoomsArea(_r)/ _IECp.H0, _IECp.RefCharge);
            if (_Zone == enum_IEC.Safty && _IEC.RefLimit_NoSM(_IECp.Area, false) < _IECp.RefCharge)
            {
                _Zone = enum_IEC.LFL_Z1;
            }
            if (coexistIndrTypeM(gdt_RoomIndoorModel,0,0, _r))
            {
                if (_Zone < pe_Zone) _Zone = pe_Zone;
            }
            _IEC.gb_NonAT = lb_bNonAT;
            return _Zone;
        }

        /// <summary>
        /// Area setting 0 formats the number and setting 1 uses UC.m2ft; any other setting leaves
        /// it empty. The language text is used as a composite format with the value and the unit as
        /// arguments.
        /// </summary>
        private string get_SM_IUH0(double pd_H0Min, bool pb_Note = false)
        {
            string ls_Min = string.Empty;
            int li_unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_pref.Area]].ToString());

            switch (li_unit)
            {
                case 0:
                    ls_Min = pd_H0Min.ToString(UC.formatDegit(enm_Preference.enm_Length, li_unit));
                    break;

                case 1:
                    ls_Min = UC.m2ft(pd_H0Min);
                    break;
            }
            string fmt = string.Format("({0})", ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3169));
            if (pb_Note)
            {
                fmt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3139);
            }
            string unium = Utils.getUnitDescription((int)enm_pref.DimLength, li_unit);
            return string.Format(fmt, ls_Min, unium);
        }

        /// <summary>
        /// Resets result cells and text colours, and gives every cell the striped background: white
        /// on even rows, RGB 237 on odd. This also removes the red density background left by an
        /// earlier pass.
        /// </summary>
        private void ClrSM(DataGridViewRow _r)
        {
            try
            {
                _r.Cells[colmSM1].Value = DBNull.Value;
                _r.Cells[colmSM2].Value = DBNull.Value;
                _r.Cells[colmSM3].Value = DBNull.Value;
                _r.Cells[colmNote].Value = DBNull.Value;
                _r.Cells[colmDens].Value = DBNull.Value;
                _r.Cells[colmStatus].Value = DBNull.Value;
                _r.Cells[colmSM1].Style.ForeColor = Color.Black;
                _r.Cells[colmSM2].Style.ForeColor = Color.Black;
                _r.Cells[colmSM3].Style.ForeColor = Color.Black;
                _r.Cells[colmNote].Style.ForeColor = Color.Black;
                Color lg_Col = Color.White;
                if ((_r.Index % 2) != 0)
                {
                    lg_Col = Color.FromArgb(237, 237, 237);
                }
                foreach (DataGridViewCell _c in _r.Cells)
                {
                    _c.Style.BackColor = lg_Col;
                }
            }
            catch (System.ArgumentException ae)
            {
                Console.WriteLine(String.Format("ClrSM failed: {0}", ae.Message));
            }
        }

        /// <summary>
        /// 安全対策の内容を赤色にする。
        /// </summary>
        /// <param name="_r"></param>
        private void RedSM(DataGridViewRow _r)
        {
            // Turns the three measure texts and the note red for a forbidden room.
            try
            {
                _r.Cells[colmSM1].Style.ForeColor = Color.Red;
                _r.Cells[colmSM2].Style.ForeColor = Color.Red;
                _r.Cells[colmSM3].Style.ForeColor = Color.Red;
                _r.Cells[colmNote].Style.ForeColor = Color.Red;
            }
            catch (System.ArgumentException ae)
            {
                Console.WriteLine(String.Format("RedSM failed: {0}", ae.Message));
            }
        }

        /// <summary>
        /// Paints the cell background orange-red, but only when the grid has the named column.
        /// </summary>
        private void RedCell(DataGridViewRow _r, string ps_col)
        {
            try
            {
                if (_r.DataGridView.Columns.Contains(ps_col))
                {
                    _r.Cells[ps_col].Style.BackColor = Color.OrangeRed;
                }
            }
            catch (System.ArgumentException ae)
            {
                Console.WriteLine(String.Format("RedCell failed: {0}", ae.Message));
            }
        }
        /// <summary>
        /// True when any V2 indoor link of the room has a LeakSensor option with Nos above 0.
        /// </summary>
        private bool Has_GasSensor(DataGridViewRow _r, DataTable _dtOptn)
        {
            bool lb_Has = false;
            if (gdt_RoomIndoor == null)
            {
                return lb_Has;
            }
            DataRow[] dra = gdt_RoomIndoor.Select(string.Format("FloorIndex = {0} And RoomIndex = {1}",
                _r.Cells["FloorIndex"].Value.ToString(), _r.Cells["RoomIndex"].Value.ToString()));

            if (dra.Length == 0)
            {
                return lb_Has;
            }
            foreach (DataRow dr in dra)
            {
                if (dr["Series"].ToString() != enm_Series.V2.ToString())
                {
                    continue;
                }
                int li_INDR_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["INDR_Index"].ToString());
                foreach (DataRow o in _dtOptn.Rows)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, o["INDR_Index"].ToString()) == li_INDR_Index &&
                        DA.get_R32OptionKind(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, o["Optn_Kind"].ToString())) == enm_R32Safe.LeakSensor &&
                        ClsSTC_GLB.STC_GLB.Cnvrt_int(0, o["Nos"].ToString())>0)
                    {
                        lb_Has = true;
                    }
                }
            }
            return lb_Has;
        }

        /// <summary>
        /// Clears the chosen list. In auto mode, a row with the MIX or REC sensor flag but no OK
        /// gets OK added when AutoSelect_GasSensor succeeds. Otherwise rows with MIX or REC plus OK
        /// lose OK when the room has no leak-sensor option. The mode is kept for later
        /// recalculations.
        /// </summary>
        public void AutoSelect(bool wb_auto = true)
        {
            gl_IndrAuto.Clear();
            if (wb_auto)
            {
                foreach (DataGridViewRow _r in dtgv_Room.Rows)
                {
                    //1
                    if ((SafeStatus(_r) & ((int)enm_SafeStatus.Safety_GASSNSR_MIX | (int)enm_SafeStatus.Safety_OK)) == (int)enm_SafeStatus.Safety_GASSNSR_MIX &&
                        AutoSelect_GasSensor(_r, gdt_IndrOptn, gl_IndrAuto))
                    {
                        SafeStatus(_r, (int)enm_SafeStatus.Safety_OK);
                    }
                    //2
                    else if ((SafeStatus(_r) & ((int)enm_SafeStatus.Safety_GASSNSR_REC | (int)enm_SafeStatus.Safety_OK)) == (int)enm_SafeStatus.Safety_GASSNSR_REC &&
                        AutoSelect_GasSensor(_r, gdt_IndrOptn, gl_IndrAuto))
                    {
                        SafeStatus(_r, (int)enm_SafeStatus.Safety_OK);
                    }
                }
            }
            else
            {
                foreach (DataGridViewRow _r in dtgv_Room.Rows)
                {
                    //1
                    if (
                        (SafeStatus(_r) & ((int)enm_SafeStatus.Safety_GASSNSR_MIX | (int)enm_SafeStatus.Safety_OK)) == ((int)enm_SafeStatus.Safety_GASSNSR_MIX | (int)enm_SafeStatus.Safety_OK) &&
                        !Has_GasSensor(_r, gdt_IndrOptn))
                    {
                        SafeStatus(_r, -(int)enm_SafeStatus.Safety_OK);
                    }
                    else if ((SafeStatus(_r) & ((int)enm_SafeStatus.Safety_GASSNSR_REC | (int)enm_SafeStatus.Safety_OK)) == ((int)enm_SafeStatus.Safety_GASSNSR_REC | (int)enm_SafeStatus.Safety_OK) && !Has_GasSensor(_r, gdt_IndrOptn))
                    {
                        SafeStatus(_r, -(int)enm_SafeStatus.Safety_OK);
                    }
                }
            }

            gb_AutoSel = wb_auto;
        }

        /// <summary>
        /// A room with no links succeeds at once. For the first V2 unit without a built-in sensor:
        /// already chosen, or carrying ExpKit, succeeds; a unit shared with another room's V2 link
        /// fails; otherwise it is added and succeeds. Example: unsensored, unshared unit 5 puts 5
        /// in the list.
        /// </summary>
        private bool AutoSelect_GasSensor(DataGridViewRow _r, DataTable _dtOptn, List<int> _lOptn)
        {
            DataRow[] dra = gdt_RoomIndoor.Select(String.Format("FloorIndex = {0} And RoomIndex = {1}",
                _r.Cells["FloorIndex"].Value.ToString(), _r.Cells["RoomIndex"].Value.ToString()));

            if (dra.Length == 0)
            {
                return true;
            }
            // Holds room-indoor rows of every other room.
            DataRow[] dra_overlap = gdt_RoomIndoor.Select(String.Format("FloorIndex <> {0} Or RoomIndex <> {1}",
                                                          _r.Cells["FloorIndex"].Value.ToString(), _r.Cells["RoomIndex"].Value.ToString()));
            foreach (DataRow dr in dra)
            {
                if (dr["Series"].ToString() != enm_Series.V2.ToString())
                {
                    continue;
                }
                int li_INDR_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["INDR_Index"].ToString());

                //既に室内機にガスセンサ搭載されていたら確認をスキップ
                var rows = gdt_RoomIndoorModel.Select(String.Format("INDR_Index = {0} And FloorIndex = {1} And RoomIndex = {2}", li_INDR_Index, _r.Cells["FloorIndex"].Value, _r.Cells["RoomIndex"].Value));
                bool found = false;
                foreach (DataRow row in rows)
                {
                    int? has_gas_sensor = row.Field<int?>("HasGasSensor");

                    if (has_gas_sensor != null && has_gas_sensor == 1)
                    {
                        found = true;
                        break;
                    }
                }
                if (found)
                {
                    continue;
                }

                //既になっていたら
                foreach (int _idx in _lOptn)
                {
                    if (_idx == li_INDR_Index)
                    {
                        return true;
                    }
                }
                // An ExpKit option on the current indoor unit adds that unit and succeeds.
                foreach (DataRow o in _dtOptn.Rows)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, o["INDR_Index"].ToString()) == li_INDR_Index &&
                        DA.get_R32OptionKind(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, o["Optn_Kind"].ToString())) == enm_R32Safe.ExpKit)
                    {
                        _lOptn.Add(li_INDR_Index);
                        return true;
                    }
                }
                foreach (DataRow r in dra_overlap)
                {
                    if (r["Series"].ToString() == enm_Series.V2.ToString() && dr["INDR_Index"].ToString() == r["INDR_Index"].ToString())
                    {
                        li_INDR_Index = 0;
                        break;
                    }
                }
                if (li_INDR_Index == 0)
                {
                    break;
                }
                _lOptn.Add(li_INDR_Index);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Five texts indexed by enm_SM_Note; the third and fourth switch to US-specific language
        /// numbers when g_IEC.US is set.
        /// </summary>
        private void initSM()
        {
            gs_SM = new string[]
            {
                ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3118),
                ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3119),
                g_IEC.US ? ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3188): ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3120),
                g_IEC.US ? ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3189) : ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3121),
                ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3188)
            };
        }
        
        /// <summary>
        /// Returns a fixed sample: in metric standard units, area 10, volume 22, H0 1.8, charge 3,
        /// limit 6, with the other figures when the standard unit settings are 1.
        /// </summary>
        private NewVRF.Forms.IECpara TestData()
        {
            NewVRF.Forms.IECpara lIECp = new NewVRF.Forms.IECpara();
            string ls_Rm1;
            double ld_Area1;
            double ld_Vol1;
            double ld_H01 = gd_Hmax;
            ls_Rm1 = "Room1";
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int)enm_pref.Area]].ToString()) == 0)
            {
                ld_Area1 = 10;
                ld_Vol1 = 22;
                ld_H01 = 1.8;
            }
            else
            {
                ld_Area1 = 107.639;
                ld_Vol1 = 776.923;
                ld_H01 = 5.90551;
            }
            double ld_RivpVol1;
            double ld_RivpVol2;
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int)enm_pref.CapTotal]].ToString()) == 0)
            {
                ld_RivpVol1 = 3;
                ld_RivpVol2 = 6;
            }
            else
            {
                ld_RivpVol1 = 6.61387;
                ld_RivpVol2 = 13.2277;
            }

            lIECp.RoomName = ls_Rm1;
            lIECp.Area = ld_Area1;
            lIECp.Volume = ld_Vol1;
            lIECp.H0 = ld_H01;
            lIECp.RefCharge = ld_RivpVol1;
            lIECp.RefLimitSystem = ld_RivpVol2;
            return lIECp;
        }

        /// <summary>
        /// True when any V2 indoor link of the room has an option for which DA.CanUseExtPSUWithR32
        /// is true.
        /// </summary>
        private bool hasExternalPowerSupplyUnit(DataGridViewRow _r, DataTable _dtOptn)
        {
            bool lb_Has = false;
            if (gdt_RoomIndoor == null)
            {
                return lb_Has;
            }
            DataRow[] dra = gdt_RoomIndoor.Select(string.Format("FloorIndex = {0} And RoomIndex = {1}",
                _r.Cells["FloorIndex"].Value.ToString(), _r.Cells["RoomIndex"].Value.ToString()));

            if (dra.Length == 0)
            {
                return lb_Has;
            }
            foreach (DataRow dr in dra)
            {
                if (dr["Series"].ToString() != enm_Series.V2.ToString())
                {
                    continue;
                }
                int li_INDR_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["INDR_Index"].ToString());
                foreach (DataRow o in _dtOptn.Rows)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, o["INDR_Index"].ToString()) == li_INDR_Index &&
                        DA.CanUseExtPSUWithR32(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, o["Optn_Kind"].ToString())))
                    {
                        lb_Has = true;
                    }
                }
            }
            return lb_Has;
        }
    }
}
