/*
 * Lets the user assign indoor units to rooms. On first activation it refreshes copied series data
 * in connection 1, merges every series' indoor table into gdt_Inrdoos, loads all room–indoor links
 * into gdt_RoomIndoor, then builds grid columns and combos. The floor combo fills the room list,
 * and the selected room drives the room row, its linked units and the sel ticks in the indoor
 * pool, which the series combo and checkBox1 filter. button3 adds ticked units to the room, or
 * replaces its links when checked, and button2 removes them. Links stay in memory until the form
 * closes after a change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;

using Inst_Output.CustomTool;

using Inst_Output.Modure;

using ClsSTC_GLB;

namespace Inst_Output.Forms
{
    public partial class Room_MultiSet_Form : Form
    {
        /***** プロジェクト参照登録 *****/
        /// <summary>
        /// [F.1-1] 単位変換クラス
        /// </summary>
        UnitConversion UC = new UnitConversion();

        /// <summary>
        /// [F.1-2] 共通処理クラス
        /// </summary>
        CommonModule CM = new CommonModule();

        /// <summary>
        /// [F.1-3] XML処理クラス
        /// </summary>
        XMLFileAccess XML = new XMLFileAccess();

        /***** Private変数 *****/
        /// <summary>
        /// 名簿データテーブル
        /// </summary>
        private DataTable gdt_Floor;

        /// <summary>
        /// 部屋ﾃﾞｰﾀﾃｰﾌﾞﾙ
        /// </summary>
        private DataTable gdt_Room;

        /// <summary>
        /// Indoorデータテーブル
        /// </summary>
        private DataTable gdt_Inrdoos;

        /// <summary>
        /// AssignedIndoorデータテーブル
        /// </summary>
        private DataTable gdt_AssignedIndr;

        /// <summary>
        /// Seriesコンボ用データテーブル
        /// </summary>
        private DataTable gdt_Series = new DataTable();

        /// <summary>
        /// ｱｻｲﾝIndoorﾃｰﾌﾞﾙ
        /// </summary>
        private DataTable gdt_RoomIndoor;

        /// <summary>
        /// c_RoomIndoorﾃｰﾌﾞﾙのDataView
        /// </summary>
        private DataView gdtV_RmIdr;

        /// <summary>
        /// FloorGirdViewの選択行
        /// </summary>
        private int gi_FlrSelIdx = -1;

        /// <summary>
        /// 初期化ﾌﾗｸﾞ
        /// </summary>
        private bool gb_InitFlg;

        /// <summary>
        /// ﾃﾞｰﾀ更新ﾌﾗｸﾞ
        /// </summary>
        private bool gb_ModFlg;

        /// <summary>
        /// プログレスバーの値
        /// </summary>
        private int g_PgbVal;

        /// <summary>
        /// 呼出し元
        /// </summary>
        private string gs_CallerSeries = "";

        /***** 定数 *****/
        #region 定数

        #endregion

        /*******************************************************************************
                【関数体】
        *******************************************************************************/
        #region 初期化処理
        /********************************************************************************
          *  処理概要：初期化処理
        '********************************************************************************/
        public Room_MultiSet_Form()
        {
            // The designer controls must exist before the handlers below can be attached to them,
            // so this call comes first.
            InitializeComponent();

            // Load only arms gb_InitFlg and sets captions; the heavy data loading is left to the
            // Activated handler, which runs it once while the flag is set.
            Load += new EventHandler(Room_MultiSet_Form_Load);
            // Every later activation reaches the same handler but finds gb_InitFlg false and does
            // nothing.
            Activated += new EventHandler(Room_MultiSet_Form_Activated);
            // Mono raises no Activated without a window manager; Shown runs the same first start (guarded by the flag).
            Shown += new EventHandler(Room_MultiSet_Form_Activated);
            // Pending room assignments are saved from this handler, so it must stay wired for
            // edits to reach the database.
            FormClosing += new FormClosingEventHandler(Room_MultiSet_Form_FormClosing);
            // All three buttons share one handler that dispatches on the control's Name, so
            // renaming a button in the designer silently disconnects its action.
            this.button1.Click += new System.EventHandler(this.button_Click);
            this.button2.Click += new System.EventHandler(this.button_Click);
            this.button3.Click += new System.EventHandler(this.button_Click);
            // Changing the floor rebinds the room list in dtGV_Floor; changing the series or the
            // checkbox rebuilds the filtered view of indoor units.
            comboBox1.SelectedIndexChanged += new EventHandler(comboBox1_SelectedIndexChanged);
            comboBox2.SelectedIndexChanged += new EventHandler(comboBox2_SelectedIndexChanged);
            checkBox1.CheckedChanged += new EventHandler(checkBox1_CheckedChanged);
            // The floor grid's selection drives every lower grid: each new selection reloads the
            // room row, its linked indoor units and the sel ticks.
            dtGV_Floor.SelectionChanged += new EventHandler(dtGV_Floor_SelectionChanged);
            // Clicks on the other three grids load nothing; they only restore the remembered
            // floor-grid selection if it was lost.
            dtGV_Indr.Click += new EventHandler(dtGV_Indr_Click);
            dtGV_ConnectedIndr.Click += new EventHandler(dtGV_ConnectedIndr_Click);
            dtGV_Room.Click += new EventHandler(dtGV_Room_Click);
        }

        #endregion
        #region イベント
        #region 絞込みチェックボックス
        /********************************************************************************
        *  処理概要：項目の変更
        '********************************************************************************/
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling switches the indoor grid between every unit of the chosen series (checked)
            // and only units not linked to any room (unchecked).
            Disp_Floor_IndoorInfo();
        }

        #endregion

        #region 名簿ｸﾞﾘｯﾄﾞ(before)
        /********************************************************************************
        *  処理概要：room
        '********************************************************************************/
        private void dtGV_Room_Click(object sender, EventArgs e)
        {
            set_FloorDRV_SelectIdx();
        }

        /********************************************************************************
        *  処理概要：ConnectedIndr
        '********************************************************************************/
        private void dtGV_ConnectedIndr_Click(object sender, EventArgs e)
        {
            set_FloorDRV_SelectIdx();
        }

        /********************************************************************************
        *  処理概要：indr
        '********************************************************************************/
        private void dtGV_Indr_Click(object sender, EventArgs e)
        {
            set_FloorDRV_SelectIdx();
        }

        /********************************************************************************
        *  処理概要：FloorのSelectedを再設定
        '********************************************************************************/
        private void set_FloorDRV_SelectIdx()
        {
            // Restores the last room row recorded by dtGV_Floor_SelectionChanged when the grid
            // currently has no selection, for example after a rebind. The upper bound check
            // matters because a new floor from comboBox1 can bind fewer rows than the stored
            // index: with index 5 and only 3 rows nothing is selected.
            if (dtGV_Floor.SelectedRows.Count == 0 &&
                gi_FlrSelIdx > -1 && gi_FlrSelIdx < dtGV_Floor.Rows.Count)
            {
                // Selecting the row raises SelectionChanged, which reloads the room, its linked
                // units and the sel ticks.
                dtGV_Floor.Rows[gi_FlrSelIdx].Selected = true;
            }
        }
        #endregion

        #region フォームイベント
        /********************************************************************************
        *  処理概要：
        '********************************************************************************/
        private void Room_MultiSet_Form_Load(object sender, EventArgs e)
        {
            // -1 means no room row has been selected yet; set_FloorDRV_SelectIdx and the button
            // handlers then have nothing to restore.
            gi_FlrSelIdx = -1;
            // Arms the one-time initialisation done by the first Activated or Shown event.
            gb_InitFlg = true;
            InitializeProgressBar();
            // Selects connection 0 before disp_Controls_Caption looks up language texts through
            // STC_GLB.mgo_Dba.
            CM.ChangeConnectMDB(0);
            IncreasePGB();
            // Captions are set before the grids are built; the grid headers get their texts later
            // from Disp_dtGV_RoomHeader and the two set_dtg_ header methods.
            disp_Controls_Caption();
        }

        /********************************************************************************
        *  処理概要：
        '********************************************************************************/
        private void Room_MultiSet_Form_Activated(object sender, EventArgs e)
        {
            // Runs only on the first activation after Load; the flag is cleared at the end whether
            // or not this block ran.
            if (gb_InitFlg)
            {
                System.Windows.Forms.Cursor.Current = Utils.WaitCursol(true);
                // The form is disabled while loading because IncreasePGB calls
                // Application.DoEvents, which would otherwise let clicks and combo changes run
                // against half-built tables.
                this.Enabled = false;

                /********** DBﾃﾞｰﾀ取得 **********/
                CM.ChangeConnectMDB(0);
                // The room–indoor links must be loaded before AddSet_IndoorData, which marks each
                // indoor unit as Assigned by searching gdt_RoomIndoor.
                get_AllAssignData();
                // Fills gdt_Series and gdt_Inrdoos; make_SeriesComb below depends on the series
                // rows built here.
                get_AllIndoorData();

                // true adds the sel, Assigned and outside-temperature columns, sets the key and
                // creates gdt_AssignedIndr as an empty clone, all of which the grid formatting and
                // display methods rely on.
                AddSet_IndoorData(true);
                IncreasePGB();

                /********** ｸﾞﾘｯﾄﾞ設定 **********/
                format_FloorGridView();
                // Column order built by each format call is positional: the header call that
                // follows it addresses columns by a 1-based index from the database minus one, so
                // each format call must run before its header call.
                format_RoomDataGridView();
                Disp_dtGV_RoomHeader();
                format_dtg_Indoor();
                set_dtg_Indr_Header();

                // Same pairing of format and header calls for the grid of units linked to the
                // room.
                format_dtg_AssignedIndoor();
                set_dtg_AssignedIndr_Header();
                IncreasePGB();

                // The combos are filled last because populating them can raise
                // SelectedIndexChanged, whose handlers bind gdt_Floor and a view of gdt_Inrdoos
                // into grids whose columns must already exist.
                make_FloorComb();
                make_SeriesComb();

                // The bar is only shown during this first load; later IncreasePGB calls from
                // updates still advance it and pump messages, but out of sight.
                progressBar1.Visible = false;
                this.Enabled = true;
                System.Windows.Forms.Cursor.Current = Utils.WaitCursol(false);
            }
            gb_InitFlg = false;
        }

        /********************************************************************************
        *  処理概要：フォーム閉じる時の処理
        '********************************************************************************/
        private void Room_MultiSet_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // gb_ModFlg is set only by the update and reset buttons, so closing after only
            // browsing writes nothing.
            if (gb_ModFlg)
            {
                CM.ChangeConnectMDB(0);
                // The whole in-memory gdt_RoomIndoor, covering every floor and room, is handed
                // over in one call; assignment edits made in the form reach the database only
                // here.
                STC_GLB.mgo_Dba.Ins_D_RoomIndoor(gdt_RoomIndoor);
            }
        }
        #endregion

        /********************************************************************************
        *  処理概要：SelectedIndexChangedイベント
        '********************************************************************************/
        private void dtGV_Floor_SelectionChanged(object sender, EventArgs e)
        {
            // When the selection is cleared the old index is kept, not reset, so
            // set_FloorDRV_SelectIdx and the button handlers can restore it.
            if (dtGV_Floor.SelectedRows.Count > 0)
            {
                gi_FlrSelIdx = dtGV_Floor.SelectedRows[0].Index;
            }
            // Does nothing when no row is selected, leaving the lower grids showing the previous
            // room.
            Disp_SelectedRoomInfo();
        }

        /********************************************************************************
        *  処理概要：
        '********************************************************************************/
        private void Disp_SelectedRoomInfo()
        {
            // Room identity comes from the hidden FloorIndex and RoomIndex columns created in
            // format_FloorGridView, read by column name.
            if (dtGV_Floor.SelectedRows.Count > 0)
            {
                int li_FloorIndex = STC_GLB.Cnvrt_int(0, dtGV_Floor.SelectedRows[0].Cells["FloorIndex"].Value.ToString());
                int li_RoomIndex = STC_GLB.Cnvrt_int(0, dtGV_Floor.SelectedRows[0].Cells["RoomIndex"].Value.ToString());

                // Shows the room's own data row in dtGV_Room.
                Disp_SelectedRoom(li_FloorIndex, li_RoomIndex);
                // Rebuilds gdt_AssignedIndr from this room's links.
                Disp_RoomIndoorData(li_FloorIndex, li_RoomIndex);
                // Ticks sel for units already linked to this room, so the indoor grid starts from
                // the current assignment that Update_RoomIndor later commits.
                Set_Indoor_SelColumn(li_FloorIndex, li_RoomIndex);
            }
        }

        #region conbボックスChanged
        /********************************************************************************
        *  処理概要：
        '********************************************************************************/
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            Disp_Floor_IndoorInfo();
        }

        /********************************************************************************
        *  処理概要：
        '********************************************************************************/
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebinding the room list can drop the floor grid's selection while gi_FlrSelIdx still
            // holds the old index, which is why later restores check it against the row count.
            Disp_Floor_Room();
        }
        #endregion

        /********************************************************************************
        *  処理概要：
        '********************************************************************************/
        private void button_Click(object sender, EventArgs e)
        {
            /* イベント発生元Objectの型をボタンにキャスト */
            Button curButton = (Button)sender;

            /* 発生元ボタンの名前で処理を分岐 */
            switch (curButton.Name)
            {
                case "button1":          /* 閉じるボタンをクリックされた場合 */
                    // FormClosing runs after this and saves pending links when gb_ModFlg is set.
                    Close();
                    break;

                case "button2":         /* リセットボタンをクリックされた場合 */
                    // Removes every link of the selected room, ignoring the ticks.
                    Reset_RoomIndoor();
                    break;

                case "button3":         /* 更新ボタンをクリックされた場合 */
                    // Adds the ticked units to the selected room, or replaces its links when
                    // checkBox1 is checked.
                    Update_RoomIndor();
                    break;
            }
        }
        #endregion
        #region 関数メソッド
        /********************************************************************************
          *  処理概要：Floorコンボ設定
        '********************************************************************************/
        private void make_FloorComb()
        {
            // Make_CombBox receives one empty string and a width array holding 4 (2 * 2) together
            // with the number 17.
            CM.ChangeConnectMDB(0);
            string[] lsa_none = new string[1] { "" };
            int[] li_Width = new int[1] { 2 * 2 };

            STC_GLB.mgo_Dba.Make_CombBox(comboBox1, 17, lsa_none, li_Width);
        }

        /********************************************************************************
          *  処理概要：Seriesコンボ設定
        '********************************************************************************/
        private void make_SeriesComb()
        {
            // Binds gdt_Series, which starts with the all row whenever at least one series had
            // indoor units; when CallerSeries is set the table has no rows and the combo stays
            // empty.
            STC_GLB.mgo_Dba.ConbBoxData(comboBox2, gdt_Series);
        }

        /********************************************************************************
        *  処理概要：comboBox1のDataTable表示処理
        '********************************************************************************/
        private void Disp_Floor_Room()
        {
            // Without a selected item nothing is rebound and the room grid keeps its previous
            // rows.
            if (comboBox1.SelectedItem != null)
            {
                CM.ChangeConnectMDB(0);
                // The floor number is read from the ValueMember column of the bound combo row.
                int li_Floar = STC_GLB.Cnvrt_int(0, ((DataRowView)comboBox1.SelectedItem)["ValueMember"].ToString());
                // Passes 0 as the room argument, whereas Disp_SelectedRoom passes the selected
                // room, and keeps the result in gdt_Floor.
                gdt_Floor = STC_GLB.mgo_Dba.get_D_Room(li_Floar, 0);
                dtGV_Floor.DataSource = gdt_Floor;
            }
        }

        /********************************************************************************
        *  処理概要：comboBox2のDataTable表示処理
        '********************************************************************************/
        private void Disp_Floor_IndoorInfo()
        {
            // Rebuilds the view of the indoor pool whenever the series, the checkbox or the stored
            // links change.
            if (comboBox2.SelectedItem != null)
            {
                string ls_Series = ((DataRowView)comboBox2.SelectedItem)["ValueMember"].ToString();

                // A new DataView is created each call, which also discards the sel = 1 filter
                // Update_RoomIndor put on the previous view.
                gdtV_RmIdr = new DataView(gdt_Inrdoos);
                // Checked with all shows every unit, checked with a series shows that series,
                // unchecked with all shows Assigned = 0, unchecked with a series shows that series
                // and Assigned = 0. The series value is passed through Utils.StringAdd before it
                // enters the filter text.
                if (checkBox1.Checked)
                {
                    if (ls_Series != "all")
                    {
                        gdtV_RmIdr.RowFilter = string.Format("Series = {0}", Utils.StringAdd(ls_Series));
                    }
                }
                else
                {
                    if (ls_Series == "all")
                    {
                        gdtV_RmIdr.RowFilter = "Assigned = 0";
                    }
                    else
                    {
                        gdtV_RmIdr.RowFilter = string.Format("Series = {0} And Assigned = 0", Utils.StringAdd(ls_Series));
                    }
                }

                // gdtV_RmIdr is assigned only here, and Update_RoomIndor refilters this same view
                // to find ticked units, so it needs a series to have been chosen first.
                dtGV_Indr.DataSource = gdtV_RmIdr;
                // Rebinding can clear the floor grid selection, so it is restored here.
                set_FloorDRV_SelectIdx();
            }
        }

        /********************************************************************************
        *  処理概要：部屋データ表示処理
        '********************************************************************************/
        private void Disp_SelectedRoom(int pi_FloorIndex, int pi_RoomIndex)
        {
            // Reads the single room row, lets CF_RoomSetting.Cnvert_ViewData convert it for
            // display through the ref argument, and binds the result.
            CM.ChangeConnectMDB(0);
            CF_RoomSetting pCF = new CF_RoomSetting();
            gdt_Room = STC_GLB.mgo_Dba.get_D_Room(pi_FloorIndex, pi_RoomIndex);
            pCF.Cnvert_ViewData(ref gdt_Room);
            dtGV_Room.DataSource = gdt_Room;
            // Clears the automatic first-row selection so the room row does not look chosen.
            dtGV_Room.ClearSelection();
        }

        /********************************************************************************
        *  処理概要：名簿DataGridViewのﾌｫｰﾏｯﾄ処理
        '********************************************************************************/
        private void format_FloorGridView()
        {
            /********** ﾌﾟﾛﾊﾟﾃｨ設定 **********/
            dtGV_Floor.AllowUserToResizeColumns = true;
            // Single full-row selection guarantees SelectedRows[0] is the one room the update and
            // reset buttons act on.
            dtGV_Floor.MultiSelect = false;
            dtGV_Floor.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            /********** FloorName **********/
            DataGridViewTextBoxColumn lColumn = new DataGridViewTextBoxColumn();
            lColumn.DataPropertyName = "FloorName";
            lColumn.Name = "FloorName";
            // Only this grid takes header texts from fixed message numbers here; the room grid
            // gets its headers from Disp_dtGV_RoomHeader.
            lColumn.HeaderText = STC_GLB.mgo_Dba.Get_Language(1002 /* フロア名称 */ );
            lColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            lColumn.ReadOnly = true;
            lColumn.Width = 120;
            lColumn.MaxInputLength = 50;
            dtGV_Floor.Columns.Add(lColumn);

            /********** RoomName **********/
            lColumn = new DataGridViewTextBoxColumn();
            lColumn.DataPropertyName = "RoomName";
            lColumn.Name = "RoomName";
            lColumn.HeaderText = STC_GLB.mgo_Dba.Get_Language(1057 /* 室名称 */ );
            lColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            lColumn.ReadOnly = true;
            lColumn.Width = 120;
            lColumn.MaxInputLength = 50;
            dtGV_Floor.Columns.Add(lColumn);

            /********** FloorIndex **********/
            lColumn = new DataGridViewTextBoxColumn();
            // FloorIndex and RoomIndex stay hidden but must exist under these names, because every
            // handler reads the selected room's keys through Cells with these column names.
            lColumn.DataPropertyName = "FloorIndex";
            lColumn.Name = "FloorIndex";
            lColumn.ReadOnly = true;
            lColumn.Width = 10;
            lColumn.Visible = false;
            dtGV_Floor.Columns.Add(lColumn);

            /********** RoomIndex **********/
            lColumn = new DataGridViewTextBoxColumn();
            lColumn.DataPropertyName = "RoomIndex";
            lColumn.Name = "RoomIndex";
            lColumn.ReadOnly = true;
            lColumn.Width = 10;
            lColumn.Visible = false;
            dtGV_Floor.Columns.Add(lColumn);

            /**********ﾃﾞｨﾀ割り当て **********/
            dtGV_Floor.DataSource = gdt_Floor;

            /********** ｿｰﾄﾓｰﾄﾞ **********/
            foreach (DataGridViewColumn lColumns in dtGV_Floor.Columns)
            {
                // Sorting is disabled so a row index keeps pointing at the same room; gi_FlrSelIdx
                // stores such an index and would select another room after a sort.
                lColumns.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

        }
        /********************************************************************************
        *  処理概要：部屋DataGridViewのﾌｫｰﾏｯﾄ処理
        '********************************************************************************/
        public void format_RoomDataGridView()
        {
            /********** ﾌﾟﾛﾊﾟﾃｨ設定 **********/
            dtGV_Room.AllowUserToResizeColumns = true;
            // Builds 22 columns whose positions matter: Disp_dtGV_RoomHeader maps database
            // Item_Index n to column n - 1, so Item_Index 1 is FloorName, 8 is xRq_HC and 12 is
            // ASPP, and inserting or moving a column shifts every later header and visibility
            // setting. Freezing column 1 keeps RoomName and FloorName to its left in place during
            // horizontal scrolling.
            dtGV_Room.MultiSelect = false;
            dtGV_Room.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            /********** FloorName **********/
            DataGridViewTextBoxColumn lColumn = new DataGridViewTextBoxColumn();
            lColumn.DataPropertyName = "FloorName";
            lColumn.Name = "FloorName";
            lColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            lColumn.ReadOnly = true;
            lColumn.Width = 120;
            dtGV_Room.Columns.Add(lColumn);

            /********** RoomName **********/
            lColumn = new DataGridViewTextBoxColumn();
            lColumn.DataPropertyName = "RoomName";
            lColumn.Name = "RoomName";
            lColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            lColumn.ReadOnly = true;
            lColumn.Width = 150;
            lColumn.MaxInputLength = 50;
            dtGV_Room.Columns.Add(lColumn);

            /********** xLength **********/
            lColumn = new DataGridViewTextBoxColumn();
            lColumn.DataPropertyName = "xLength";
            lColumn.Name = "xLength";
            lColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            lColumn.ReadOnly = true;
            lColumn.Width = 55;
            lColumn.MaxInputLength = 10;
            dtGV_Room.Columns.Add(lColumn);

            /********** xWidth **********/
            lColumn = new DataGridViewTextBoxColumn();
            lColumn.DataPropertyName = "xWidth";
            lColumn.Name = "xWidth";
            lColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            lColumn.ReadOnly = true;
            lColumn.Width = 55;
            lColumn.MaxInputLength = 10;
            dtGV_Room.Columns.Add(lColumn);

            /********** xHeight **********/
            lColumn = new DataGridViewTextBoxColumn();
            lColumn.DataPropertyName = "xHeight";
            lColumn.Name = "xHeight";
            lColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            lColumn.ReadOnly = true;
            lColumn.Width = 55;
            lColumn.MaxInputLength = 10;
            dtGV_Room.Columns.Add(lColumn);

            /********** xRq_TC **********/
            lColumn = new DataGridViewTextBoxColumn();
            lColumn.DataPropertyName = "xRq_TC";
            lColumn.Name = "xRq_TC";
            lColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            lColumn.ReadOnly = true;
            lColumn.Width = 55;
            lColumn.MaxInputLength = 6;
            dtGV_Room.Columns.Add(lColumn);

            /********** xRq_SC **********/
            lColumn = new DataGridViewTextBoxColumn();
            lColumn.DataPropertyName = "xRq_SC";
            lColumn.Name = "xRq_SC";
            lColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            lColumn.ReadOnly = true;
            lColumn.Width = 55;
            lColumn.MaxInputLength = 6;
            dtGV_Room.Columns.Add(lColumn);

            //**********↓↓20200610 障害管理表89番対応↓↓ **********
            /********** xRq_HC **********/
            lColumn = new DataGridViewTextBoxColumn();
            lColumn.DataPropertyName = "xRq_HC";
            lColumn.Name = "xRq_HC";
            lColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            lColumn.ReadOnly = true;
            lColumn.Width = 55;
            lColumn.MaxInputLength = 6;
            dtGV_Room.Columns.Add(lColumn);
            //**********↑↑20200610 障害管理表89番対応↑↑ **********

            /********** xTemp_C **********/
            lColumn = new DataGridViewTextBoxColumn();
            lColumn.DataPropertyName = "xTemp_C";
            lColumn.Name = "xTemp_C";
            lColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            lColumn.ReadOnly = true;
            lColumn.Width = 55;
            lColumn.MaxInputLength = 6;
            dtGV_Room.Columns.Add(lColumn);

            /********** xRHumidity **********/
            lColumn = new DataGridViewTextBoxColumn();
            lColumn.DataPropertyName = "xRHumidity";
            lColumn.Name = "xRHumidity";
            lColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            lColumn.ReadOnly = true;
            lColumn.Width = 70;
            lColumn.MaxInputLength = 6;
            dtGV_Room.Columns.Add(lColumn);

            /********** xTemp_H **********/
            lColumn = new DataGridViewTextBoxColumn();
            lColumn.DataPropertyName = "xTemp_H";
            lColumn.Name = "xTemp_H";
            lColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            lColumn.ReadOnly = true;
            lColumn.Width = 55;
            lColumn.MaxInputLength = 6;
            dtGV_Room.Columns.Add(lColumn);

            /********** ASPP **********/
            lColumn = new DataGridViewTextBoxColumn();
            lColumn.DataPropertyName = "ASPP";
            lColumn.Name = "ASPP";
            lColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            lColumn.ReadOnly = true;
            lColumn.Width = 70;
            lColumn.MaxInputLength = 8;
            dtGV_Room.Columns.Add(lColumn);

            /********** Remarks1 **********/
            lColumn = new DataGridViewTextBoxColumn();
            lColumn.DataPropertyName = "Remarks1";
            lColumn.Name = "Remarks1";
            lColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            lColumn.ReadOnly = true;
            lColumn.Width = 70;
            lColumn.MaxInputLength = 50;
            dtGV_Room.Columns.Add(lColumn);

            /********** Remarks2 **********/
            lColumn = new DataGridViewTextBoxColumn();
            lColumn.DataPropertyName = "Remarks2";
            lColumn.Name = "Remarks2";
            lColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            lColumn.ReadOnly = true;
            lColumn.Width = 70;
            lColumn.MaxInputLength = 50;
            dtGV_Room.Columns.Add(lColumn);

            /********** Remarks3 **********/
            lColumn = new DataGridViewTextBoxColumn();
            lColumn.DataPropertyName = "Remarks3";
            lColumn.Name = "Remarks3";
            lColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            lColumn.ReadOnly = true;
            lColumn.Width = 70;
            lColumn.MaxInputLength = 50;
            dtGV_Room.Columns.Add(lColumn);

            /********** Remarks4 **********/
            lColumn = new DataGridViewTextBoxColumn();
            lColumn.DataPropertyName = "Remarks4";
            lColumn.Name = "Remarks4";
            lColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            lColumn.ReadOnly = true;
            lColumn.Width = 70;
            lColumn.MaxInputLength = 50;
            dtGV_Room.Columns.Add(lColumn);

            /********** Remarks5 **********/
            lColumn = new DataGridViewTextBoxColumn();
            lColumn.DataPropertyName = "Remarks5";
            lColumn.Name = "Remarks5";
            lColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            lColumn.ReadOnly = true;
            lColumn.Width = 70;
            lColumn.MaxInputLength = 50;
            dtGV_Room.Columns.Add(lColumn);

            /********** Remarks6 **********/
            lColumn = new DataGridViewTextBoxColumn();
            lColumn.DataPropertyName = "Remarks6";
            lColumn.Name = "Remarks6";
            lColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            lColumn.ReadOnly = true;
            lColumn.Width = 70;
            lColumn.MaxInputLength = 50;
            dtGV_Room.Columns.Add(lColumn);

            /********** Remarks7 **********/
            lColumn = new DataGridViewTextBoxColumn();
            lColumn.DataPropertyName = "Remarks7";
            lColumn.Name = "Remarks7";
            lColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            lColumn.ReadOnly = true;
            lColumn.Width = 70;
            lColumn.MaxInputLength = 50;
            dtGV_Room.Columns.Add(lColumn);

            /********** Remarks8 **********/
            lColumn = new DataGridViewTextBoxColumn();
            lColumn.DataPropertyName = "Remarks8";
            lColumn.Name = "Remarks8";
            lColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            lColumn.ReadOnly = true;
            lColumn.Width = 70;
            lColumn.MaxInputLength = 50;
            dtGV_Room.Columns.Add(lColumn);

            /********** FloorIndex **********/
            lColumn = new DataGridViewTextBoxColumn();
            // The hidden key columns sit at positions 20 and 21, after Remarks8, so floor items
            // with Item_Index 21 and 22 would address them.
            lColumn.DataPropertyName = "FloorIndex";
            lColumn.Name = "FloorIndex";
            lColumn.ReadOnly = true;
            lColumn.Width = 10;
            lColumn.Visible = false;
            dtGV_Room.Columns.Add(lColumn);

            /********** RoomIndex **********/
            lColumn = new DataGridViewTextBoxColumn();
            lColumn.DataPropertyName = "RoomIndex";
            lColumn.Name = "RoomIndex";
            lColumn.ReadOnly = true;
            lColumn.Width = 10;
            lColumn.Visible = false;
            dtGV_Room.Columns.Add(lColumn);

            /********** 列固定 **********/
            dtGV_Room.Columns[1].Frozen = true;

            /********** DataGridViewの文字ｻｲｽﾞ変更 **********/
            dtGV_Room.DefaultCellStyle.Font = new System.Drawing.Font("Arial", 8);
            // Header text can span two lines because Disp_dtGV_RoomHeader appends the unit after a
            // line break and the designer header style wraps.
            dtGV_Room.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Arial", 8);

            /********** ｿｰﾄﾓｰﾄﾞ **********/
            foreach (DataGridViewColumn lColumns in dtGV_Room.Columns)
            {
                lColumns.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }


        /********************************************************************************
        *  処理概要：Indoor table read Datatable format 
        *　戻り値  ：なし
        '********************************************************************************/
        public void format_dtg_Indoor()
        {
            // Column positions built here are what set_dtg_Indr_Header indexes: xIndex 1 is sel, 2
            // Series, 4 indr and 10 INDR_Index.
            dtGV_Indr.MultiSelect = false;
            dtGV_Indr.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dtGV_Indr.AllowUserToResizeColumns = true;

            /********** ﾁｪｯｸﾎﾞｯｸｽ **********/
            DataGridViewCheckBoxColumn lchkBxColumn = new DataGridViewCheckBoxColumn();
            // Bound to the int sel column added by AddSet_IndoorData; it is the only editable
            // column, and ticks made here are what Update_RoomIndor collects through the sel = 1
            // filter.
            lchkBxColumn.DataPropertyName = "sel";
            lchkBxColumn.Name = "sel";
            lchkBxColumn.ReadOnly = false;
            lchkBxColumn.Width = 60;
            dtGV_Indr.Columns.Add(lchkBxColumn);

            /********** Series **********/
            DataGridViewTextBoxColumn lseriesColumn = new DataGridViewTextBoxColumn();
            lseriesColumn.DataPropertyName = "Series";
            lseriesColumn.Name = "Series";
            lseriesColumn.ReadOnly = true;
            lseriesColumn.Width = 50;
            dtGV_Indr.Columns.Add(lseriesColumn);

            /********** IndrImage **********/
            DataGridViewImageColumn lImageColumn = new DataGridViewImageColumn();
            // The hidden image column exists so the indr column can find it by the name IndrImage
            // through imgColumnName; renaming either one breaks that link.
            lImageColumn.DataPropertyName = "xImage";
            lImageColumn.Name = "IndrImage";
            lImageColumn.ValuesAreIcons = false;
            lImageColumn.ImageLayout = DataGridViewImageCellLayout.Zoom;
            lImageColumn.Description = "Icon";
            lImageColumn.ReadOnly = true;
            lImageColumn.Visible = false;
            lImageColumn.Width = 50;
            dtGV_Indr.Columns.Add(lImageColumn);

            /********** indr **********/
            DataGridViewIndoorColumn lIndrColumn = new DataGridViewIndoorColumn();
            lIndrColumn.DataPropertyName = "INDR_UName";
            lIndrColumn.Name = "indr";
            lIndrColumn.imgColumnName = "IndrImage";
            lIndrColumn.Width = 100;
            dtGV_Indr.Columns.Add(lIndrColumn);

            /********** Comment **********/
            lseriesColumn = new DataGridViewTextBoxColumn();
            lseriesColumn.DataPropertyName = "INDR_Comment";
            lseriesColumn.Name = "Comment";
            lseriesColumn.ReadOnly = true;
            lseriesColumn.Width = 100;
            dtGV_Indr.Columns.Add(lseriesColumn);

            /********** xModel **********/
            lseriesColumn = new DataGridViewTextBoxColumn();
            lseriesColumn.DataPropertyName = "xModel";
            lseriesColumn.Name = "xModel";
            lseriesColumn.ReadOnly = true;
            lseriesColumn.Width = 120;
            dtGV_Indr.Columns.Add(lseriesColumn);

            /********** xCapaC **********/
            lseriesColumn = new DataGridViewTextBoxColumn();
            lseriesColumn.DataPropertyName = "xCapaC";
            lseriesColumn.Name = "xCapaC";
            lseriesColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            lseriesColumn.ReadOnly = true;
            lseriesColumn.Width = 55;
            dtGV_Indr.Columns.Add(lseriesColumn);

            /********** xCapaH **********/
            lseriesColumn = new DataGridViewTextBoxColumn();
            lseriesColumn.DataPropertyName = "xCapaH";
            lseriesColumn.Name = "xCapaH";
            lseriesColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            lseriesColumn.ReadOnly = true;
            lseriesColumn.Width = 55;
            dtGV_Indr.Columns.Add(lseriesColumn);

            /********** xOutdoor **********/
            lseriesColumn = new DataGridViewTextBoxColumn();
            lseriesColumn.DataPropertyName = "xOutdoor";
            lseriesColumn.Name = "xOutdoor";
            lseriesColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            lseriesColumn.ReadOnly = true;
            lseriesColumn.Width = 70;
            dtGV_Indr.Columns.Add(lseriesColumn);

            /********** INDR_Index **********/
            lseriesColumn = new DataGridViewTextBoxColumn();
            lseriesColumn.DataPropertyName = "INDR_Index";
            lseriesColumn.Name = "INDR_Index";
            lseriesColumn.ReadOnly = true;
            lseriesColumn.Width = 10;
            lseriesColumn.Visible = false;
            dtGV_Indr.Columns.Add(lseriesColumn);

            /********** ｿｰﾄﾓｰﾄﾞ **********/
            foreach (DataGridViewColumn lColumn in dtGV_Indr.Columns)
            {
                // Same no-sort rule as the floor grid, keeping rows in the order of the bound
                // view.
                lColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /********************************************************************************
        *  処理概要：Indoor table read Datatable format
        *　戻り値  ：なし
        '********************************************************************************/
        public void format_dtg_AssignedIndoor()
        {
            // Same layout as the pool grid but without sel, so positions shift by one: xIndex 1 is
            // Series, 3 is indr and 14 is INDR_Index. Column 1, the hidden image column, is
            // frozen, which also pins Series.
            dtGV_ConnectedIndr.MultiSelect = false;
            dtGV_ConnectedIndr.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dtGV_ConnectedIndr.AllowUserToResizeColumns = true;

            /********** Series **********/
            DataGridViewTextBoxColumn lseriesColumn = new DataGridViewTextBoxColumn();
            lseriesColumn.DataPropertyName = "Series";
            lseriesColumn.Name = "Series";
            lseriesColumn.ReadOnly = true;
            lseriesColumn.Width = 50;
            dtGV_ConnectedIndr.Columns.Add(lseriesColumn);

            /********** IndrImage **********/
            DataGridViewImageColumn lImageColumn = new DataGridViewImageColumn();
            lImageColumn.DataPropertyName = "xImage";
            lImageColumn.Name = "IndrImage";
            lImageColumn.ValuesAreIcons = false;
            lImageColumn.ImageLayout = DataGridViewImageCellLayout.Zoom;
            lImageColumn.Description = "Icon";
            lImageColumn.ReadOnly = true;
            lImageColumn.Visible = false;
            lImageColumn.Width = 50;
            dtGV_ConnectedIndr.Columns.Add(lImageColumn);

            /********** indr **********/
            DataGridViewIndoorColumn lIndrColumn = new DataGridViewIndoorColumn();
            lIndrColumn.DataPropertyName = "INDR_UName";
            lIndrColumn.Name = "indr";
            lIndrColumn.imgColumnName = "IndrImage";
            lIndrColumn.Width = 100;
            dtGV_ConnectedIndr.Columns.Add(lIndrColumn);

            /********** xModel **********/
            lseriesColumn = new DataGridViewTextBoxColumn();
            lseriesColumn.DataPropertyName = "xModel";
            lseriesColumn.Name = "xModel";
            lseriesColumn.ReadOnly = true;
            lseriesColumn.Width = 120;
            dtGV_ConnectedIndr.Columns.Add(lseriesColumn);

            /********** xTempC **********/
            lseriesColumn = new DataGridViewTextBoxColumn();
            // For units of type 30000 or 30002 this column and xTempH stay empty, because
            // AddSet_IndoorData moved those values into the outside-temperature columns.
            lseriesColumn.DataPropertyName = "xTempC";
            lseriesColumn.Name = "xTempC";
            lseriesColumn.ReadOnly = true;
            lseriesColumn.Width = 70;
            lseriesColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dtGV_ConnectedIndr.Columns.Add(lseriesColumn);

            /********** xTemp_H **********/
            lseriesColumn = new DataGridViewTextBoxColumn();
            lseriesColumn.DataPropertyName = "xTempH";
            lseriesColumn.Name = "xTempH";
            lseriesColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            lseriesColumn.ReadOnly = true;
            lseriesColumn.Width = 50;
            dtGV_ConnectedIndr.Columns.Add(lseriesColumn);

            /********** xInsideTmp_C **********/
            lseriesColumn = new DataGridViewTextBoxColumn();
            lseriesColumn.DataPropertyName = "xInsideTmp_C";
            lseriesColumn.Name = "xInsideTmp_C";
            lseriesColumn.ReadOnly = true;
            lseriesColumn.Width = 90;
            lseriesColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dtGV_ConnectedIndr.Columns.Add(lseriesColumn);

            /********** xOutsideTmp_C **********/
            lseriesColumn = new DataGridViewTextBoxColumn();
            // Filled only for type 30000 and 30002 units; other rows hold DBNull here.
            lseriesColumn.DataPropertyName = "xOutsideTmp_C";
            lseriesColumn.Name = "xOutsideTmp_C";
            lseriesColumn.ReadOnly = true;
            lseriesColumn.Width = 90;
            lseriesColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dtGV_ConnectedIndr.Columns.Add(lseriesColumn);

            /********** xInsideTmp_H **********/
            lseriesColumn = new DataGridViewTextBoxColumn();
            lseriesColumn.DataPropertyName = "xInsideTmp_H";
            lseriesColumn.Name = "xInsideTmp_H";
            lseriesColumn.ReadOnly = true;
            lseriesColumn.Width = 90;
            lseriesColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dtGV_ConnectedIndr.Columns.Add(lseriesColumn);

            /********** xOutsideTmp_H **********/
            lseriesColumn = new DataGridViewTextBoxColumn();
            lseriesColumn.DataPropertyName = "xOutsideTmp_H";
            lseriesColumn.Name = "xOutsideTmp_H";
            lseriesColumn.ReadOnly = true;
            lseriesColumn.Width = 90;
            lseriesColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dtGV_ConnectedIndr.Columns.Add(lseriesColumn);

            /********** xTC **********/
            lseriesColumn = new DataGridViewTextBoxColumn();
            lseriesColumn.DataPropertyName = "xTC";
            lseriesColumn.Name = "xTC";
            lseriesColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            lseriesColumn.ReadOnly = true;
            lseriesColumn.Width = 55;
            dtGV_ConnectedIndr.Columns.Add(lseriesColumn);

            /********** xSC **********/
            lseriesColumn = new DataGridViewTextBoxColumn();
            lseriesColumn.DataPropertyName = "xSC";
            lseriesColumn.Name = "xSC";
            lseriesColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            lseriesColumn.ReadOnly = true;
            lseriesColumn.Width = 55;
            dtGV_ConnectedIndr.Columns.Add(lseriesColumn);

            /********** HC **********/
            lseriesColumn = new DataGridViewTextBoxColumn();
            lseriesColumn.DataPropertyName = "xHC";
            lseriesColumn.Name = "xHC";
            lseriesColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            lseriesColumn.ReadOnly = true;
            lseriesColumn.Width = 55;
            dtGV_ConnectedIndr.Columns.Add(lseriesColumn);

            /********** INDR_Index **********/
            lseriesColumn = new DataGridViewTextBoxColumn();
            lseriesColumn.DataPropertyName = "INDR_Index";
            lseriesColumn.Name = "INDR_Index";
            lseriesColumn.ReadOnly = true;
            lseriesColumn.Width = 10;
            lseriesColumn.Visible = false;
            dtGV_ConnectedIndr.Columns.Add(lseriesColumn);

            /********** 列固定 **********/
            dtGV_ConnectedIndr.Columns[1].Frozen = true;

            /********** ｿｰﾄﾓｰﾄﾞ **********/
            foreach (DataGridViewColumn lColumn in dtGV_ConnectedIndr.Columns)
            {
                lColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /********************************************************************************
        *  処理概要：部屋ｸﾞﾘｯﾄﾞﾍｯﾀﾞｰ名称の設定
        ********************************************************************************/
        private void Disp_dtGV_RoomHeader()
        {
            // Header text and visibility of each room column come from the floor item table, not
            // from format_RoomDataGridView.
            CM.ChangeConnectMDB(0);
            DataTable lDt = STC_GLB.mgo_Dba.get_M_FloorItem_Visible(0);

            for (int li_idx = 0; li_idx < lDt.Rows.Count; li_idx++)
            {
                // Item_Index is 1-based: Item_Index 3 addresses column 2, xLength.
                int li_ItemIndex = STC_GLB.Cnvrt_int(0, lDt.Rows[li_idx]["Item_Index"].ToString());
                int li_MsgNo = STC_GLB.Cnvrt_int(0, lDt.Rows[li_idx]["Msg_No"].ToString());
                string ls_ItemName = lDt.Rows[li_idx]["Item_Name"].ToString();
                // A positive Msg_No replaces the stored Item_Name with the translated message; 0
                // keeps Item_Name.
                if (li_MsgNo > 0)
                {
                    ls_ItemName = STC_GLB.mgo_Dba.Get_Language(li_MsgNo);
                }

                int li_ItemKbn = STC_GLB.Cnvrt_int(0, lDt.Rows[li_idx]["PreferenceNo"].ToString());
                string ls_ItemUnit = lDt.Rows[li_idx]["Item_Unit"].ToString();
                // A positive PreferenceNo makes the unit depend on preferences: Utils._strPref
                // gives the preference column for that number, its value in the first preference
                // row is read (0 when the column is missing), and Utils.Get_stringUnit builds the
                // unit text. Otherwise the fixed Item_Unit is used.
                if (li_ItemKbn > 0)
                {
                    // Relies on the preference table holding at least one row.
                    DataRow lPrefDr = Utils._dtPrefernce.Rows[0];
                    string ls_BaseCol = Utils._strPref[li_ItemKbn];
                    int li_BaseDec = 0;
                    if (Utils._dtPrefernce.Columns.Contains(ls_BaseCol))
                    {
                        li_BaseDec = STC_GLB.Cnvrt_int(0, lPrefDr[ls_BaseCol].ToString());
                    }
                    ls_ItemUnit = Utils.Get_stringUnit(li_ItemKbn, li_BaseDec, 0);
                }

                if (ls_ItemUnit != "")
                {
                    // Example: name Length with unit m becomes Length, a line break, then (m); an
                    // empty unit leaves the name alone.
                    ls_ItemName = ls_ItemName + "\r\n(" + ls_ItemUnit + ")";
                }

                // Header text is only set for indexes inside the grid's columns.
                if ((li_ItemIndex - 1) < dtGV_Room.ColumnCount)
                {
                    dtGV_Room.Columns[li_ItemIndex - 1].HeaderText = ls_ItemName;
                }

                // Item_Visible 1 shows the column; any other value hides it.
                if (STC_GLB.Cnvrt_int(0, lDt.Rows[li_idx]["Item_Visible"].ToString()) == 1)
                {
                    dtGV_Room.Columns[li_ItemIndex - 1].Visible = true;
                }
                else
                {
                    dtGV_Room.Columns[li_ItemIndex - 1].Visible = false;
                }
            }
        }

        /********************************************************************************
        *  処理概要：Indoor table read Header format for DataTables
        *　戻り値  ：なし
        '********************************************************************************/
        public void set_dtg_Indr_Header()
        {
            CM.ChangeConnectMDB(0);
            // The same call with 5 as the last value serves the linked-units grid in
            // set_dtg_AssignedIndr_Header.
            DataTable dt = STC_GLB.mgo_Dba.Get_DataGridViewIndoor(11, 2, 4  /* Room_View.Indr_Search用 */);
            // A null table leaves the designer's default headers in place.
            if (dt != null)
            {
                for (int idx = 0; idx < dt.Rows.Count; idx++)
                {
                    // xIndex is 1-based; rows with xIndex 0 or below give a negative index and are
                    // skipped. Example: xIndex 7 sets the header of column 6, xCapaC.
                    int i = STC_GLB.Cnvrt_int(0, dt.Rows[idx]["xIndex"].ToString()) - 1;
                    if (i >= 0)
                    {
                        int li_UnitNo1 = STC_GLB.Cnvrt_int(0, dt.Rows[idx]["UnitNo1"].ToString());
                        int li_UnitNo2 = STC_GLB.Cnvrt_int(0, dt.Rows[idx]["UnitNo2"].ToString());
                        // CM.makeDGVUnit turns the two unit numbers into unit text; when it is
                        // non-empty it becomes a second header line.
                        string ls_DGVUnit = CM.makeDGVUnit(li_UnitNo1, li_UnitNo2);

                        string ls_Msg = dt.Rows[idx]["Message"].ToString();
                        if (ls_DGVUnit != "")
                        {
                            ls_Msg = ls_Msg + "\n" + ls_DGVUnit;
                        }

                        dtGV_Indr.Columns[i].HeaderText = ls_Msg;
                    }
                }
            }
        }

        /********************************************************************************
        *  処理概要：Indoor table read Header format for DataTables
        *　戻り値  ：なし
        '********************************************************************************/
        public void set_dtg_AssignedIndr_Header()
        {
            CM.ChangeConnectMDB(0);
            // Same procedure as set_dtg_Indr_Header, applied to the linked-units columns, where
            // xIndex 11 is xTC.
            DataTable dt = STC_GLB.mgo_Dba.Get_DataGridViewIndoor(11, 2, 5 /* Room_View.indr_AssignedIndr用 */);
            if (dt != null)
            {
                for (int idx = 0; idx < dt.Rows.Count; idx++)
                {
                    int i = STC_GLB.Cnvrt_int(0, dt.Rows[idx]["xIndex"].ToString()) - 1;
                    if (i >= 0)
                    {
                        int li_UnitNo1 = STC_GLB.Cnvrt_int(0, dt.Rows[idx]["UnitNo1"].ToString());
                        int li_UnitNo2 = STC_GLB.Cnvrt_int(0, dt.Rows[idx]["UnitNo2"].ToString());
                        string ls_DGVUnit = CM.makeDGVUnit(li_UnitNo1, li_UnitNo2);

                        string ls_Msg = dt.Rows[idx]["Message"].ToString();
                        if (ls_DGVUnit != "")
                        {
                            ls_Msg = ls_Msg + "\n" + ls_DGVUnit;
                        }
                        dtGV_ConnectedIndr.Columns[i].HeaderText = ls_Msg;
                    }
                }
            }
        }

        /********************************************************************************
        *  処理概要：キャプションを設定する
        *　戻り値  ：なし
        '********************************************************************************/
        private void disp_Controls_Caption()
        {
            // Each control returned by Utils.GetAllControls gets a caption looked up by control
            // kind and number.
            foreach (Control lCon in Utils.GetAllControls(this))
            {
                // The control's type name must be a member name of enm_Control; its ordinal plus
                // one becomes the kind number, so the first member gives 1.
                int _ctrlNo = (int)System.Enum.Parse(typeof(enm_Control), lCon.GetType().Name) + 1;
                // Kinds 50 and above, and kind 2, keep their designer text.
                if (_ctrlNo < 50 && _ctrlNo != 2)   /* 他部品処理追加で50戻す */
                {
                    // The message number comes from Utils.getNumeric on the control's name; a
                    // result that converts to 0 or less skips the control.
                    int _msgNo = STC_GLB.Cnvrt_int(0, Utils.getNumeric(lCon.Name));   /* name属性に文字がはいっているものは除外する対応 */
                    if (_msgNo > 0)
                    {
                        string langMsg = "";
                        // Looks up the text with 11, the kind number, 4 and the message number; an
                        // empty result keeps the current text.
                        langMsg = STC_GLB.mgo_Dba.Get_Language(11, _ctrlNo, 4, _msgNo);
                        if (langMsg != "") lCon.Text = langMsg;
                    }
                }
            }

            // The form title uses kind 0 and message 1 under the same 11 and 4.
            this.Text = STC_GLB.mgo_Dba.Get_Language(11, 0, 4, 1);
        }

        /********************************************************************************
        *  処理概要：全Mdbのデータを取得する
        '********************************************************************************/
        private void get_AllAssignData()
        {
            CM.ChangeConnectMDB(0);
            // The links are loaded once; everything afterwards filters and edits this in-memory
            // table instead of querying again.
            gdt_RoomIndoor = STC_GLB.mgo_Dba.get_D_RoomIndoor(-1, -1, "", 0);
            // The four-column key lets UpInsert_RoomIndoor use Rows.Find and prevents the same
            // unit of a series being linked to one room twice; setting it throws if the loaded
            // rows already contain such a duplicate.
            gdt_RoomIndoor.PrimaryKey = new DataColumn[4] {
                gdt_RoomIndoor.Columns["FloorIndex"],
                gdt_RoomIndoor.Columns["RoomIndex"],
                gdt_RoomIndoor.Columns["INDR_Index"],
                gdt_RoomIndoor.Columns["Series"]};

            IncreasePGB();
        }

        /********************************************************************************
        *  処理概要：全Mdbからデータを取得する
        '********************************************************************************/
        private void get_AllIndoorData()
        {
            // Starts an empty two-column table for the series combo.
            gdt_Series = make_SeriesdtTable();

            // A fresh table without columns; Add_IndoorDttbl copies the first loaded series table
            // wholesale to obtain the schema.
            gdt_Inrdoos = new DataTable();

            // An empty CallerSeries loads every series. A set CallerSeries only refreshes the
            // copied data, leaving that series out, and loads no indoor rows, so gdt_Inrdoos stays
            // empty and so does the series combo.
            if (gs_CallerSeries == "")
            {
                // The copy runs first because series whose Utils._MdbKind entry is 1 are read
                // below from connection 1, which this copy has just refilled.
                Copy_VRFMdbData2MltMDB("");

                int li_MdbKind = 0;

                foreach (string ls_Series in System.Enum.GetNames(typeof(enm_Series)))
                {
                    // J is skipped, but li_MdbKind still advances for it below, so Utils._MdbKind
                    // stays indexed by the enum's declaration order: if J were the second name,
                    // the third name would use _MdbKind[2].
                    if (ls_Series != (enm_Series.J).ToString())
                    {
                        CM.ChangeConnectMDB(Utils._MdbKind[li_MdbKind]);
                        // Utils._Series is shared state, set to the current series before each
                        // read.
                        Utils._Series = ls_Series;

                        DataTable lIndoordt = STC_GLB.mgo_Dba.get_IndoorData(ls_Series, false /* 非ｶｾｯﾄ */);

                        // The key INDR_Index plus Series travels into gdt_Inrdoos through
                        // Add_IndoorDttbl's Copy, so rows appended from later series are checked
                        // against it.
                        lIndoordt.PrimaryKey = new DataColumn[2] { lIndoordt.Columns["INDR_Index"], lIndoordt.Columns["Series"] };

                        // Unit conversion is applied per series table before merging, so
                        // gdt_Inrdoos holds already converted values.
                        UC.indoorDatatableUnitChange_Room(lIndoordt);

                        // A series appears in the combo only when it returned at least one indoor
                        // row.
                        if (lIndoordt.Rows.Count > 0)
                        {
                            DataRow lDr = gdt_Series.NewRow();
                            lDr["ValueMember"] = ls_Series;
                            lDr["DisplayMember"] = ls_Series;
                            gdt_Series.Rows.Add(lDr);
                        }

                        Add_IndoorDttbl(lIndoordt);      /* DataTableにてMDBを結合する */
                    }
                    li_MdbKind++;
                }

                // The all entry goes to index 0 only when some series was added, so the combo
                // never offers all by itself.
                if (gdt_Series.Rows.Count > 0)
                {
                    DataRow ldr = gdt_Series.NewRow();
                    ldr["ValueMember"] = "all";
                    ldr["DisplayMember"] = STC_GLB.mgo_Dba.Get_Language(720 /* ALL */);
                    gdt_Series.Rows.InsertAt(ldr, 0);
                    IncreasePGB();
                }
            }
            else
            {
                Copy_VRFMdbData2MltMDB(gs_CallerSeries);
            }
        }

        /// <summary>
        /// Prepares gdt_Inrdoos for display and recomputes its flags. With pb_init true, once at
        /// startup, it adds the working columns, moves temperatures of type 30000 and 30002 units,
        /// sets the key and creates gdt_AssignedIndr. With false, after each update or reset, it
        /// only clears sel and recomputes Assigned for every row.
        /// </summary>
        private void AddSet_IndoorData(bool pb_init)
        {
            /********** 定数 **********/
            const int INDOOR_NOT_SELECTED = 0;
            const int INDOOR_SELECTED = 1;

            if (pb_init)
            {
                // Columns are added only if missing, so a table that already carries them keeps
                // its own.
                if (!gdt_Inrdoos.Columns.Contains("sel"))
                {
                    // The loop below writes sel and Assigned into every existing row, so they do
                    // not depend on this default; the default covers rows created later from this
                    // schema.
                    gdt_Inrdoos.Columns.Add("sel", typeof(int)).DefaultValue = INDOOR_NOT_SELECTED;
                }

                if (!gdt_Inrdoos.Columns.Contains("Assigned"))
                {
                    gdt_Inrdoos.Columns.Add("Assigned", typeof(int)).DefaultValue = INDOOR_NOT_SELECTED;
                }

                if (!gdt_Inrdoos.Columns.Contains("xOutsideTmp_C"))
                {
                    gdt_Inrdoos.Columns.Add("xOutsideTmp_C", typeof(string));
                }

                // The key columns are needed even when no series table was loaded.
                if (!gdt_Inrdoos.Columns.Contains("INDR_Index"))
                {
                    gdt_Inrdoos.Columns.Add("INDR_Index", typeof(int));
                }

                if (!gdt_Inrdoos.Columns.Contains("Series"))
                {
                    gdt_Inrdoos.Columns.Add("Series", typeof(string));
                }

                if (!gdt_Inrdoos.Columns.Contains("xOutsideTmp_H"))
                {
                    gdt_Inrdoos.Columns.Add("xOutsideTmp_H", typeof(string));
                }
            }

            for (int li_RowIdx = 0; li_RowIdx < gdt_Inrdoos.Rows.Count; li_RowIdx++)
            {
                IncreasePGB();
                gdt_Inrdoos.Rows[li_RowIdx]["sel"] = INDOOR_NOT_SELECTED;
                gdt_Inrdoos.Rows[li_RowIdx]["Assigned"] = INDOOR_NOT_SELECTED;

                // Only on initialisation: a second pass would copy the already cleared xTempC and
                // xTempH into the outside columns and wipe the moved values.
                if (pb_init)
                {
                    // For type codes 30000 and 30002 the temperatures move from xTempC and xTempH
                    // to xOutsideTmp_C and xOutsideTmp_H, leaving the originals DBNull; every
                    // other unit gets DBNull in the outside columns.
                    if (STC_GLB.Cnvrt_int(0, gdt_Inrdoos.Rows[li_RowIdx]["INDR_Type"].ToString()) == 30000 ||
                        STC_GLB.Cnvrt_int(0, gdt_Inrdoos.Rows[li_RowIdx]["INDR_Type"].ToString()) == 30002)
                    {
                        gdt_Inrdoos.Rows[li_RowIdx]["xOutsideTmp_C"] = gdt_Inrdoos.Rows[li_RowIdx]["xTempC"];
                        gdt_Inrdoos.Rows[li_RowIdx]["xOutsideTmp_H"] = gdt_Inrdoos.Rows[li_RowIdx]["xTempH"];
                        gdt_Inrdoos.Rows[li_RowIdx]["xTempC"] = DBNull.Value;
                        gdt_Inrdoos.Rows[li_RowIdx]["xTempH"] = DBNull.Value;
                    }
                    else
                    {
                        gdt_Inrdoos.Rows[li_RowIdx]["xOutsideTmp_C"] = DBNull.Value;
                        gdt_Inrdoos.Rows[li_RowIdx]["xOutsideTmp_H"] = DBNull.Value;
                    }
                }

                // Assigned becomes 1 when the unit and series are linked in gdt_RoomIndoor to any
                // room, not just the selected one; the unchecked filter in Disp_Floor_IndoorInfo
                // hides such units.
                if (gdt_RoomIndoor.Select(string.Format("INDR_Index = {0} And Series = {1}",
                    gdt_Inrdoos.Rows[li_RowIdx]["INDR_Index"].ToString(),
                    Utils.StringAdd(gdt_Inrdoos.Rows[li_RowIdx]["Series"].ToString()))).Length != 0)
                {
                    gdt_Inrdoos.Rows[li_RowIdx]["Assigned"] = INDOOR_SELECTED;
                }
            }

            if (pb_init)
            {
                // The key is set after all rows are merged; gdt_Inrdoos.Rows.Find in
                // Disp_RoomIndoorData depends on it.
                gdt_Inrdoos.PrimaryKey = new DataColumn[2] { gdt_Inrdoos.Columns["INDR_Index"], gdt_Inrdoos.Columns["Series"] };

                // Clone copies the schema, including the sel and outside-temperature columns and
                // this key, without rows, so Disp_RoomIndoorData can copy ItemArray values
                // positionally and use Find against duplicates.
                gdt_AssignedIndr = gdt_Inrdoos.Clone();
                gdt_AssignedIndr.Rows.Clear();
            }
        }

        /********************************************************************************
        *  処理概要：全Mdbのデータを結合する
        '********************************************************************************/
        private void Add_IndoorDttbl(DataTable pdtTbl)
        {
            // The column count tells the first call, on the columnless table from
            // get_AllIndoorData, apart from later ones.
            if (gdt_Inrdoos.Columns.Count > 0)
            {
                foreach (DataRow pDr in pdtTbl.Rows)
                {
                    DataRow NewRow = gdt_Inrdoos.NewRow();
                    // ItemArray assignment is positional, so every series table must have the same
                    // columns in the same order as the first one.
                    NewRow.ItemArray = pDr.ItemArray;
                    gdt_Inrdoos.Rows.Add(NewRow);
                    IncreasePGB();
                }
            }
            else
            {
                // Copy brings the schema, key and rows of the first series table.
                gdt_Inrdoos = pdtTbl.Copy();
            }
        }
        /********************************************************************************
        *  処理概要：comboBoxﾀﾌﾟﾚﾄを作成する
        *　戻り値  ：comboBox用DataTable
        '********************************************************************************/
        private DataTable make_SeriesdtTable()
        {
            // The two column names match the ValueMember and DisplayMember fields the combo
            // handlers read from the selected row.
            DataTable ldt = new DataTable() {
                Columns = { { "ValueMember", typeof(string) }, { "DisplayMember", typeof(string) } }
                };
            return ldt;
        }
        /********************************************************************************
        *  処理概要：MDB1から3に対象シリーズ以外のIndoorﾃﾞｰﾀをｺﾋﾟｰする処理
        *  引　数　：ps_ExcptSeries  (I) 除外Series
        '********************************************************************************/
        private void Copy_VRFMdbData2MltMDB(string ps_ExcptSeries)
        {
            /*********** DB設定(ﾏﾙﾁﾌﾛｱ管理DB(1） ***********/
            CM.ChangeConnectMDB(1);

            // The target's indoor, outdoor and master tables are emptied first; if no series
            // qualifies below, they stay empty and no language table is written.
            STC_GLB.mgo_Dba.Delete_D_Indoor();
            STC_GLB.mgo_Dba.Delete_D_Outdoor();
            STC_GLB.mgo_Dba.Delete_MasterTable();

            bool bLangWrite = false;

            int li_MdbKind = 0;

            DataTable ldtLangye = new DataTable();
            DataTable ldtIndr = new DataTable();
            DataTable ldtOutr = new DataTable();

            // li_MdbKind runs in step with the enum names, including the excluded one, so it
            // indexes Utils._MdbKind by declaration order.
            foreach (string lSer in System.Enum.GetNames(typeof(enm_Series)))
            {
                IncreasePGB();

                // Only series flagged 1 in Utils._MdbKind and not equal to the excluded name are
                // copied; with an empty exclusion every flagged series qualifies.
                if (ps_ExcptSeries != lSer && Utils._MdbKind[li_MdbKind] == 1)     /* 除外ｼﾘｰｽﾞ以外*/
                {
                    // Reads come from connection 0 and writes go to connection 1, so the
                    // connection switches twice for each copied series.
                    CM.ChangeConnectMDB(0);      /* 算定ﾏﾙﾁﾌﾛｱ管理(2)*/

                    // The language table is read and written once, on the first qualifying series,
                    // guarded by bLangWrite.
                    if (bLangWrite == false)
                    {
                        ldtLangye = STC_GLB.mgo_Dba.Get_Language();
                    }

                    ldtIndr = STC_GLB.mgo_Dba.get_IndoorData(lSer, false /* 非ｶｾｯﾄ */);
                    ldtOutr = STC_GLB.mgo_Dba.get_OutdoorData(lSer);

                    CM.ChangeConnectMDB(1);     /* DB設定(ﾏﾙﾁﾌﾛｱ管理DB(1）*/

                    if (bLangWrite == false)
                    {
                        STC_GLB.mgo_Dba.Ins_Language(ldtLangye);
                        bLangWrite = true;
                    }

                    IncreasePGB();

                    STC_GLB.mgo_Dba.Ins_Indoor(lSer, ldtIndr);
                    STC_GLB.mgo_Dba.Ins_Outdoor(lSer, ldtOutr);
                }

                li_MdbKind++;
            }

            /********** DB設定(算定ﾏﾙﾁﾌﾛｱ管理DB(2） **********/
            CM.ChangeConnectMDB(0);
        }

        /********************************************************************************
        *  処理概要：室別ｼｭﾐﾚｰｼｮﾝ室内機表示処理
        '********************************************************************************/
        private void Disp_RoomIndoorData(int pi_FloorIndex, int pi_RoomIndex)
        {
            // The linked-units table is rebuilt from scratch on every room selection.
            gdt_AssignedIndr.Rows.Clear();

            DataView ldtv = new DataView(gdt_RoomIndoor);
            ldtv.RowFilter = string.Format("FloorIndex = {0} And RoomIndex = {1}", pi_FloorIndex, pi_RoomIndex);
            // Sorting by Series then INDR_Index fixes the display order regardless of the order
            // rows were added to gdt_RoomIndoor.
            ldtv.Sort = "Series, INDR_Index";

            foreach (DataRowView ldr in ldtv)
            {
                // Find on the INDR_Index and Series key skips a unit already added, so each unit
                // of a series shows once.
                if (gdt_AssignedIndr.Rows.Find(new string[2] { ldr["INDR_Index"].ToString(), ldr["Series"].ToString() }) == null)
                {
                    // Links whose unit is missing from gdt_Inrdoos, for example from a series that
                    // was not loaded, are left out of the grid but stay in gdt_RoomIndoor.
                    DataRow r = gdt_Inrdoos.Rows.Find(new string[2] { ldr["INDR_Index"].ToString(), ldr["Series"].ToString() });
                    if (r != null)
                    {
                        DataRow lAddRow = gdt_AssignedIndr.NewRow();
                        // Positional copy works because gdt_AssignedIndr is a clone of gdt_Inrdoos
                        // with identical column order.
                        lAddRow.ItemArray = r.ItemArray;
                        gdt_AssignedIndr.Rows.Add(lAddRow);
                    }
                }
            }

            dtGV_ConnectedIndr.DataSource = gdt_AssignedIndr;
            dtGV_ConnectedIndr.ClearSelection();
        }

        /********************************************************************************
        *  処理概要：gdt_Indoorのsel列のSelect指定
        *  引　数　：pi_FloorIndex(I)フロア番号
        *  引　数　：pi_RoomIndex(I)部屋番号
        '********************************************************************************/
        private void Set_Indoor_SelColumn(int pi_FloorIndex, int pi_RoomIndex)
        {
            // Recomputes sel for every unit: 1 when gdt_RoomIndoor links it to this floor and
            // room, else 0. Uncommitted ticks are overwritten, so selecting another room discards
            // them.
            for (int li_RowIdx = 0; li_RowIdx < gdt_Inrdoos.Rows.Count; li_RowIdx++)
            {
                gdt_Inrdoos.Rows[li_RowIdx]["sel"] = 0;
                // One Select per unit, so the cost grows with the number of units times the number
                // of links.
                if (gdt_RoomIndoor.Select(string.Format("FloorIndex = {0} And RoomIndex = {1} And INDR_Index = {2} And Series = {3}",
                    pi_FloorIndex,
                    pi_RoomIndex,
                    gdt_Inrdoos.Rows[li_RowIdx]["INDR_Index"].ToString(),
                    Utils.StringAdd(gdt_Inrdoos.Rows[li_RowIdx]["Series"].ToString()))).Length != 0)
                {
                    gdt_Inrdoos.Rows[li_RowIdx]["sel"] = 1;
                }
            }
        }

        /********************************************************************************
        *  処理概要：gdt_Indoorのsel列のリセット処理
        '********************************************************************************/
        private void Reset_Indoor_SelColumn()
        {
            for (int li_RowIdx = 0; li_RowIdx < gdt_Inrdoos.Rows.Count; li_RowIdx++)
            {
                gdt_Inrdoos.Rows[li_RowIdx]["sel"] = 0;
            }
        }

        /********************************************************************************
        *  処理概要：Room_IndoorData更新処理
        '********************************************************************************/
        private void Update_RoomIndor()
        {
            // Requires a selected room; the else branch restores the remembered row first.
            if (dtGV_Floor.SelectedRows.Count > 0)
            {
                int li_FloorIndex = STC_GLB.Cnvrt_int(0, dtGV_Floor.SelectedRows[0].Cells["FloorIndex"].Value.ToString());
                int li_RoomIndex = STC_GLB.Cnvrt_int(0, dtGV_Floor.SelectedRows[0].Cells["RoomIndex"].Value.ToString());

                // Marks the form as changed before editing so FormClosing saves gdt_RoomIndoor.
                gb_ModFlg = true;

                // Checked mode shows all units, including those already linked, so the room's
                // links are deleted first and the ticked set replaces them; unchecked mode only
                // adds links.
                if (checkBox1.Checked)
                {
                    Delete_RoomIndoor(li_FloorIndex, li_RoomIndex);
                }

                // Replaces the series and Assigned filter entirely, so the loop sees every ticked
                // unit in gdt_Inrdoos; Disp_Floor_IndoorInfo below builds a fresh view with the
                // normal filter.
                gdtV_RmIdr.RowFilter = "sel = 1";

                foreach (DataRowView ldr in gdtV_RmIdr)
                {
                    // Existing links are kept and new ones added: a room linked to units 3 and 5,
                    // with ticks on 3, 5 and 7 in unchecked mode, gains only 7.
                    UpInsert_RoomIndoor(li_FloorIndex, li_RoomIndex, ldr);
                }

                // Clears every sel and recomputes Assigned from the changed links before the grids
                // redraw.
                AddSet_IndoorData(false);

                // Reloads the room and re-ticks its now-current links, then rebuilds the pool
                // view.
                Disp_SelectedRoomInfo();
                Disp_Floor_IndoorInfo();
            }
            else
            {
                /*******************************************************
                * 部屋を選択するたびに再表示するので表示部分はそのまま
                * 選択はしなおす
                ********************************************************/
                if (gi_FlrSelIdx > -1 && gi_FlrSelIdx < dtGV_Floor.Rows.Count)
                {
                    // Selecting the remembered row raises SelectionChanged, then the update
                    // repeats with a selection present; an out-of-range index does nothing.
                    dtGV_Floor.Rows[gi_FlrSelIdx].Selected = true;
                    Update_RoomIndor();
                }
            }
        }
        /********************************************************************************
        *  処理概要：Room_IndoorDataリセット処理
        '********************************************************************************/
        private void Reset_RoomIndoor()
        {
            if (dtGV_Floor.SelectedRows.Count > 0)
            {
                int li_FloorIndex = STC_GLB.Cnvrt_int(0, dtGV_Floor.SelectedRows[0].Cells["FloorIndex"].Value.ToString());
                int li_RoomIndex = STC_GLB.Cnvrt_int(0, dtGV_Floor.SelectedRows[0].Cells["RoomIndex"].Value.ToString());

                gb_ModFlg = true;

                // Removes every link of the room regardless of ticks; nothing is inserted.
                Delete_RoomIndoor(li_FloorIndex, li_RoomIndex);

                AddSet_IndoorData(false);

                Disp_SelectedRoomInfo();
                Disp_Floor_IndoorInfo();
            }
            else
            {
                /*******************************************************
                * 部屋を選択するたびに再表示するので表示部分はそのまま
                * 選択はしなおす
                ********************************************************/
                if (gi_FlrSelIdx > -1 && gi_FlrSelIdx < dtGV_Floor.Rows.Count)
                {
                    // Same restore-and-repeat as in Update_RoomIndor.
                    dtGV_Floor.Rows[gi_FlrSelIdx].Selected = true;
                    Reset_RoomIndoor();
                }
            }
        }

        /********************************************************************************
        *  処理概要：Room_IndoorDataDelete処理
        '********************************************************************************/
        private void Delete_RoomIndoor(int pi_FloorIndex, int pi_RoomIndex)
        {
            // Select returns an array snapshot, so rows can be removed while iterating it.
            DataRow[] ldrg = gdt_RoomIndoor.Select(string.Format("FloorIndex = {0} And RoomIndex = {1}", pi_FloorIndex, pi_RoomIndex));
            foreach (DataRow ldr in ldrg)
            {
                // Remove detaches the row instead of marking it deleted, so it disappears from the
                // table and from later Select and Find calls.
                gdt_RoomIndoor.Rows.Remove(ldr);
            }
            // AcceptChanges commits the whole table, so rows added earlier by UpInsert_RoomIndoor
            // also lose their Added state.
            gdt_RoomIndoor.AcceptChanges();
        }

        /********************************************************************************
        *  処理概要：Room_IndoorDataMerge処理
        '********************************************************************************/
        private void UpInsert_RoomIndoor(int pi_FloorIndex, int pi_RoomIndex, DataRowView pdtv)
        {
            // Inserts only: an existing link with the same four key values is left as is, so
            // repeating an update never duplicates rows.
            if (gdt_RoomIndoor.Rows.Find(new object[] { pi_FloorIndex, pi_RoomIndex, pdtv["INDR_Index"].ToString(), pdtv["Series"].ToString() }) == null)
            {
                DataRow Dr = gdt_RoomIndoor.NewRow();

                Dr["FloorIndex"] = pi_FloorIndex;
                Dr["RoomIndex"] = pi_RoomIndex;
                // INDR_Index is converted to int before storing.
                Dr["INDR_Index"] = STC_GLB.Cnvrt_int(0, pdtv["INDR_Index"].ToString());
                Dr["Series"] = (pdtv["Series"]).ToString();

                gdt_RoomIndoor.Rows.Add(Dr);
            }
        }

        /********************************************************************************
        *  処理概要：プログレスバー初期化
        '********************************************************************************/
        private void InitializeProgressBar()
        {
            progressBar1.Step = 3;
            // IncreasePGB keeps Value within this 0 to 100 range.
            progressBar1.Maximum = 100;
            progressBar1.Value = 0;
            // The Activated handler hides the bar again after the first load.
            progressBar1.Visible = true;
        }

        /********************************************************************************
        *  処理概要：プログレスバーを進める
        '********************************************************************************/
        public void IncreasePGB()
        {
            // Each call adds 2 and wraps past 100 to 1: from 0 the bar shows 2, 4 up to 100, then
            // 102 wraps to 1, and later cycles show 1, 3 up to 99 before 101 wraps to 1 again. It
            // signals activity, not real progress.
            g_PgbVal = g_PgbVal + 2;
            if (g_PgbVal > 100) { g_PgbVal = 1; }
            progressBar1.Value = g_PgbVal;
            // DoEvents repaints the bar and processes any pending input, which is why the first
            // load disables the form.
            System.Windows.Forms.Application.DoEvents();
        }
        #endregion
        #region プロパティ
        /********************************************************************************
            * 処理概要   :呼出し元を設定する
            '********************************************************************************/
        public string CallerSeries  /* ﾌﾟﾛﾊﾟﾃｨ設定 */
        {
            // Must be set before the form is first activated, because get_AllIndoorData reads it
            // during the one-time load; the default empty value loads every series.
            set
            {
                gs_CallerSeries = value;
            }
        }
        #endregion
    }
}
