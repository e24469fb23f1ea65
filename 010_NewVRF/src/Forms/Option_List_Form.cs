/*
 * Lets the user switch indoor-unit options on or off, either per indoor unit or per indoor type,
 * and on OK writes the result into the second table of Utils._dstIndoor. On the first activation
 * it builds three tables. The option kinds drive the left grid, and the unit and type tables each
 * get one int column per option kind, where "-1" marks an option that does not apply. The combo
 * box picks which right-hand grid is shown: an edit in the type grid is copied to every applicable
 * unit of that type, while an edit in the unit grid marks the unit modified and recomputes its
 * type's summary cell. OK runs three checks in turn that set ErrFlg per unit and colour failing
 * rows, and the modified units are saved only when all three pass.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using NewVRF.Modure;
using NewVRF.Resources;
using NewVRF.ClsSTC_GLB;
using NewVRF.CustomTool;

namespace NewVRF.Forms
{
    public partial class Option_List_Form : Form
    {
        /// <summary>
        /// Set true in Load and cleared by the first Activated, so the tables and grids are built
        /// once, after Load, and not again each time the form regains focus.
        /// </summary>
        private bool gb_init = false;
        private CommonModule CM = new CommonModule();
        private DataAccessIF_Class DIF = new DataAccessIF_Class();
        private DataAccess_Class DA = new DataAccess_Class();
        /// <summary>
        /// Option kinds, one row per option. Row i of this table, row i of dtGrdVEx_Option and
        /// option column (fixed-column index + 1 + i) of each right-hand grid all refer to the same
        /// option, so none of these grids may be re-sorted.
        /// </summary>
        private DataTable gdt_OptionKind = new DataTable();
        /// <summary>
        /// One row per indoor type that has at least one listed unit; each option cell holds a
        /// summary of that type's units rather than an independent setting.
        /// </summary>
        private DataTable gdt_IndrType = new DataTable();
        /// <summary>
        /// One row per listed indoor unit. Its option cells are what Set_OptionData saves, and its
        /// hidden modFlg and ErrFlg columns record whether the unit was edited and which check it
        /// failed.
        /// </summary>
        private DataTable gdt_IndrUnit = new DataTable();
        /// <summary>
        /// Unit and option-column pairs that broke the only-one rule at the last OK, used to
        /// repaint those cells pale yellow whenever either grid is shown again; it is created in
        /// Load, so it is null before then.
        /// </summary>
        private DataTable gdt_OnlyOneUnit;
        /// <summary>
        /// Index of the last fixed column (the picture) in the type grid, so type option columns
        /// start at 3; this is also the column that is frozen.
        /// </summary>
        private int gi_DGVTypeClm = 2;
        /// <summary>
        /// Same for the unit grid, whose four fixed columns put the first option column at 4.
        /// </summary>
        private int gi_DGVUnitClm = 3;
        /// <summary>
        /// Column last painted as the current option in whichever grid was shown; -1 means none,
        /// and Change_CellBackColor skips it.
        /// </summary>
        private int gi_rmIdx = - 1;
        /// <summary>
        /// Column names of the options flagged Only_One, filled by Make_OptionColumn and checked by
        /// Check_OnluOne_IndrUnit.
        /// </summary>
        private List<string> gl_OptnClm = new List<string>();

        public Option_List_Form()
        {
            InitializeComponent();
            this.button2.Image = ResourceGif.btn_cancel;
            this.button2.Size = ResourceGif.btn_cancel.Size;

            this.button1.Image = ResourceGif.btn_add;
            this.button1.Size = ResourceGif.btn_add.Size;

            // Load must run before the first Activated so that gb_init is already set when
            // Activated reads it, which is the order in which WinForms raises the two events.
            this.Load += Option_List_Form_Load;
            this.Activated += Option_List_Form_Activated;
            this.combIndoor.SelectedIndexChanged += CombIndoor_SelectedIndexChanged;
            this.button1.Click += Button_Click;
            this.button2.Click += Button_Click;

            this.dtGrdVEx_IndrType.CellPainting += DtGrdVEx_IndrType_CellPainting;
            this.dtGrdVEx_IndrUnit.CellPainting += DtGrdVEx_IndrUnit_CellPainting;

            this.dtGrdVEx_IndrUnit.CellValidated += DtGrdVEx_IndrUnit_CellValidated;
            this.dtGrdVEx_IndrUnit.CurrentCellDirtyStateChanged += DtGrdVEx_IndrUnit_CurrentCellDirtyStateChanged;
            this.dtGrdVEx_IndrUnit.CellValueChanged += DtGrdVEx_IndrUnit_CellValueChanged;

            this.dtGrdVEx_IndrType.CellValidated += DtGrdVEx_IndrType_CellValidated;
            this.dtGrdVEx_IndrType.CurrentCellDirtyStateChanged += DtGrdVEx_IndrType_CurrentCellDirtyStateChanged;
            this.dtGrdVEx_IndrType.CellValueChanged += DtGrdVEx_IndrType_CellValueChanged;

            // Selecting an option row in the left grid scrolls the visible right-hand grid to that
            // option's column and highlights it.
            this.dtGrdVEx_Option.SelectionChanged += DtGrdVEx_Option_SelectionChanged;

            this.dtGrdVEx_IndrType.EnableHeadersVisualStyles = false;
            this.dtGrdVEx_IndrUnit.EnableHeadersVisualStyles = false;
            this.dtGrdVEx_Option.EnableHeadersVisualStyles = false;
            this.dtGrdVEx_Option.AutoFocusOut = false; // add 2020.06.26
        }

        #region Event

        /// <summary>
        /// Maps the current option row to its column in the visible grid, scrolls there and moves
        /// the highlight. Example in the unit grid: row 2 gives column 3 + 1 + 2 = 6, and the first
        /// scrolled column becomes 2 + 3 = 5, so the previous option column stays in view to its
        /// left. It is also called directly, with null event arguments, when the combo switches
        /// view.
        /// </summary>
        private void DtGrdVEx_Option_SelectionChanged(object sender, EventArgs e)
        {
            // There is nothing to map until the combo has a view selected and the option grid has
            // a current row.
            if (this.combIndoor.SelectedItem is null) return;
            if (this.dtGrdVEx_Option.CurrentRow is null) return;

            var li_Type = STC_GLB.Cnvrt_int(0, ((DataRowView)this.combIndoor.SelectedItem)["ValueMember"].ToString());

            var p_dgvEX = this.dtGrdVEx_IndrType;
            var pi_FirstScrollColIdx = this.gi_DGVTypeClm;
            var pi_ColIdx = this.gi_DGVTypeClm + 1;
            if (li_Type == (int)enm_SelectType.IndoorUnit)
            {
                pi_FirstScrollColIdx = this.gi_DGVUnitClm;
                pi_ColIdx = this.gi_DGVUnitClm + 1;
                p_dgvEX = this.dtGrdVEx_IndrUnit;
            }
            var li_ThisColumnIdx = this.dtGrdVEx_Option.CurrentRow.Index + pi_ColIdx;

            // Move to the target position into ColumnScrolled. ///////////////////////////
            var li_firstScleColIdx = this.dtGrdVEx_Option.CurrentRow.Index + pi_FirstScrollColIdx;
            // For row 0 the sum equals the fixed-column index, which is the frozen column, so it
            // is moved to the first option column instead: 3 in the type grid, 4 in the unit grid.
            if (li_firstScleColIdx <= pi_FirstScrollColIdx)
                li_firstScleColIdx = pi_FirstScrollColIdx + 1;

            p_dgvEX.FirstDisplayedScrollingColumnIndex = li_firstScleColIdx;

            // The old highlight is cleared first, which also wipes any only-one yellow on that
            // column. The yellow is therefore repainted before the new column takes the selection
            // colour on top of it.
            this.Change_CellBackColor(p_dgvEX, this.gi_rmIdx, (int)enm_ColumnChange.Remove);
            if (li_Type == (int)enm_SelectType.IndoorUnit)
                this.reDisp_IndrUnit_OnlyOneCell();
            else
                this.Check_OnluOne_IndrType();
            this.Change_CellBackColor(p_dgvEX, li_ThisColumnIdx, (int)enm_ColumnChange.Add);
            this.gi_rmIdx = li_ThisColumnIdx;
        }

        /// <summary>
        /// Reacts to a committed change in a type option cell. Turning ThreeState off stops the
        /// cell from returning to the partial state, and CellValidated uses that flag to tell an
        /// untouched partial cell from an edited one. Only switching an option on brings in its
        /// linked options; switching it off leaves them as they are.
        /// </summary>
        private void DtGrdVEx_IndrType_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The range covers exactly the option columns: with 5 option kinds, that is columns 3
            // to 7 in the type grid.
            if (e.ColumnIndex > this.gi_DGVTypeClm && e.ColumnIndex <= this.gi_DGVTypeClm + this.gdt_OptionKind.Rows.Count && e.RowIndex >= 0)
            {
                var p_dgvEX = (DataGridViewEx)sender;
                var dgvCell = (DataGridViewCheckBoxCell)p_dgvEX.Rows[e.RowIndex].Cells[e.ColumnIndex];
                dgvCell.ThreeState = false;
                var li_val = STC_GLB.Cnvrt_int(0, dgvCell.Value.ToString());

                if (li_val == (int)enm_OptnExist.Sts_On)
                    this.AutoOptionSelect((int)enm_SelectType.IndoorType, p_dgvEX, e.RowIndex, e.ColumnIndex, li_val);
            }
        }

        /// <summary>
        /// Unit-grid counterpart of the type handler; cells holding "-1" are skipped.
        /// </summary>
        private void DtGrdVEx_IndrUnit_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex > this.gi_DGVUnitClm && e.ColumnIndex <= this.gi_DGVUnitClm + this.gdt_OptionKind.Rows.Count && e.RowIndex >= 0)
            {
                var p_dgvEX = (DataGridViewEx)sender;
                if (p_dgvEX[e.ColumnIndex, e.RowIndex].Value.ToString() != "-1")
                {
                    var li_val = STC_GLB.Cnvrt_int(0, p_dgvEX.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());

                    if (li_val == (int)enm_OptnExist.Sts_On)
                        this.AutoOptionSelect((int)enm_SelectType.IndoorUnit, p_dgvEX, e.RowIndex, e.ColumnIndex, li_val);
                }
            }
        }

        /// <summary>
        /// A check box edit normally stays pending until the cell is left. Committing it as soon as
        /// the cell is dirty raises CellValueChanged on the click itself, so linked options are
        /// switched on at once. Only option columns are committed this way.
        /// </summary>
        private void DtGrdVEx_IndrType_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (this.dtGrdVEx_IndrType.CurrentCellAddress.X > this.gi_DGVTypeClm &&
                this.dtGrdVEx_IndrType.CurrentCellAddress.X <= this.gi_DGVTypeClm + this.gdt_OptionKind.Rows.Count &&
                this.dtGrdVEx_IndrType.CurrentCellAddress.Y >= 0 && this.dtGrdVEx_IndrType.IsCurrentCellDirty)
            {
                this.dtGrdVEx_IndrType.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Same early commit, applied to the unit grid's option columns.
        /// </summary>
        private void DtGrdVEx_IndrUnit_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (this.dtGrdVEx_IndrUnit.CurrentCellAddress.X > this.gi_DGVUnitClm &&
                this.dtGrdVEx_IndrUnit.CurrentCellAddress.X <= this.gi_DGVUnitClm + this.gdt_OptionKind.Rows.Count &&
                this.dtGrdVEx_IndrUnit.CurrentCellAddress.Y >= 0 && this.dtGrdVEx_IndrUnit.IsCurrentCellDirty)
            {
                this.dtGrdVEx_IndrUnit.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// On leaving a type cell, a value other than 0 or 1 becomes false unless the cell is
        /// read-only, and the resulting value is then pushed to every unit of the type. A cell
        /// still showing the partial value 2 from Is_Setting_Option is left as it is when the user
        /// has not changed it (it is still three-state), so its units keep their own values.
        /// </summary>
        private void DtGrdVEx_IndrType_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex > this.gi_DGVTypeClm && e.ColumnIndex <= this.gi_DGVTypeClm + this.gdt_OptionKind.Rows.Count && e.RowIndex >= 0)
            {
                var p_dgvEX = (DataGridViewEx)sender;
                if (((DataGridViewCheckBoxCell)p_dgvEX[e.ColumnIndex, e.RowIndex]).ThreeState &&
                    p_dgvEX[e.ColumnIndex, e.RowIndex].Value.ToString() == "2") return;
                if (p_dgvEX[e.ColumnIndex, e.RowIndex].Value.ToString() != "0" &&
                    p_dgvEX[e.ColumnIndex, e.RowIndex].Value.ToString() != "1")
                {
                    var dgvCell = (DataGridViewCheckBoxCell)p_dgvEX.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    // Read-only cells are the ones CellPainting marked as not applicable, so they
                    // keep their value here.
                    if (dgvCell.ReadOnly == false)
                    {
                        dgvCell.Value = false;
                        dgvCell.ThreeState = false;
                    }
                }

                // Not-applicable type cells are never pushed down to the units.
                if (p_dgvEX[e.ColumnIndex, e.RowIndex].Value.ToString() != "-1")
                    this.Set_CheckBoxValue2Datatable(p_dgvEX, e.RowIndex, e.ColumnIndex);
            }
        }

        /// <summary>
        /// Pushes a validated unit cell into its type's summary and marks the unit modified;
        /// not-applicable cells are skipped.
        /// </summary>
        private void DtGrdVEx_IndrUnit_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex > this.gi_DGVUnitClm && e.ColumnIndex <= this.gi_DGVUnitClm + this.gdt_OptionKind.Rows.Count && e.RowIndex >= 0)
            {
                var p_dgvEX = (DataGridViewEx)sender;
                if (p_dgvEX[e.ColumnIndex, e.RowIndex].Value.ToString() != "-1")
                    this.Set_CheckBoxValue2Datatable(p_dgvEX, e.RowIndex, e.ColumnIndex);
            }
        }

        /// <summary>
        /// Not-applicable cells get only their background painted, so no check box is drawn, and
        /// they are set read-only so they cannot be toggled. The read-only flag is applied as the
        /// cell is painted. The selection state is passed on so that a selected cell still shows
        /// the selection colour.
        /// </summary>
        private void DtGrdVEx_IndrUnit_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex > this.gi_DGVUnitClm && e.ColumnIndex <= this.gi_DGVUnitClm + this.gdt_OptionKind.Rows.Count && e.RowIndex >= 0)
            {
                if (e.Value.ToString() == "-1")
                {
                    this.dtGrdVEx_IndrUnit[e.ColumnIndex, e.RowIndex].ReadOnly = true;
                    var isSelect = false;
                    if ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
                    {
                        isSelect = true;
                    }
                    e.PaintBackground(e.CellBounds, isSelect);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Same handling for the type grid, where "-1" marks an option that
        /// Make_IndoorType_DataTable found not enabled for the type.
        /// </summary>
        private void DtGrdVEx_IndrType_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex > this.gi_DGVTypeClm && e.ColumnIndex <= this.gi_DGVTypeClm + this.gdt_OptionKind.Rows.Count && e.RowIndex >= 0)
            {
                if (e.Value.ToString() == "-1")
                {
                    this.dtGrdVEx_IndrType[e.ColumnIndex, e.RowIndex].ReadOnly = true;
                    var isSelect = false;
                    if ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
                    {
                        isSelect = true;
                    }
                    e.PaintBackground(e.CellBounds, isSelect);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// The heavy initialisation runs on the first activation only. The form is disabled
        /// meanwhile so no input reaches half-built grids, and gb_init is cleared afterwards in
        /// every case.
        /// </summary>
        private void Option_List_Form_Activated(object sender, EventArgs e)
        {
            if (this.gb_init == true)
            {
                this.Enabled = false;
                this.init_Controles();
                this.Enabled = true;
                Cursor.Current = Utils.WaitCursol(false);
            }
            this.gb_init = false;
        }

        /// <summary>
        /// Rebuilds the chosen grid from its table each time, so it shows changes made through the
        /// other view, then fills the panel with it and hides the other grid. checkBox3 is shown
        /// only in the type view. The selection handler is called directly to move the column
        /// highlight into the new grid, and the only-one marks are repainted on the rebuilt grid.
        /// </summary>
        private void CombIndoor_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.combIndoor.SelectedItem is null) return;

            switch (STC_GLB.Cnvrt_int(0, ((DataRowView)this.combIndoor.SelectedItem)["ValueMember"].ToString()))
            {
                case (int)enm_SelectType.IndoorType:
                    this.init_IndrType_Datagridview();
                    this.dtGrdVEx_IndrType.Dock = DockStyle.Fill;
                    this.dtGrdVEx_IndrType.Visible = true;
                    this.dtGrdVEx_IndrUnit.Visible = false;
                    this.checkBox3.Visible = true;
                    this.DtGrdVEx_Option_SelectionChanged(this.dtGrdVEx_IndrType, null);
                    this.Check_OnluOne_IndrType();
                    break;
                case (int)enm_SelectType.IndoorUnit:
                    this.init_IndrUnit_Datagridview();

                    this.dtGrdVEx_IndrUnit.Dock = DockStyle.Fill;
                    this.dtGrdVEx_IndrUnit.Visible = true;
                    this.dtGrdVEx_IndrType.Visible = false;
                    this.checkBox3.Visible = false;
                    this.DtGrdVEx_Option_SelectionChanged(this.dtGrdVEx_IndrUnit, null);
                    this.reDisp_IndrUnit_OnlyOneCell();
                    break;
            }
        }
        /// <summary>
        /// Arms gb_init, sets the captions, hides both right-hand grids until a view is chosen and
        /// creates the empty only-one table. With AutoCheck off, clicks do not change the three
        /// check boxes, so they keep the state the designer gave them.
        /// </summary>
        private void Option_List_Form_Load(object sender, EventArgs e)
        {
            this.gb_init = true;
            this.CM.disp_Controls_Caption_Common(this, 4, 5, true);
            this.dtGrdVEx_IndrType.Visible = false;
            this.dtGrdVEx_IndrUnit.Visible = false;
            this.checkBox1.AutoCheck = false;
            this.checkBox2.AutoCheck = false;
            this.checkBox3.AutoCheck = false;
            this.make_OnlyOneType_Datatable();
        }

        /// <summary>
        /// OK runs three checks in a fixed order and stops at the first one that fails: external
        /// PSU and safety zone, then line numbers, then only-one options. A failing check leaves
        /// ErrFlg set on the offending units, and Disp_Error_Cell_BackColor switches to the unit
        /// view and colours them. Only when all three pass are the modified units saved and the
        /// dialog closed with OK. Cancel closes without calling Set_OptionData, so the edits never
        /// reach the dataset.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            var button = (Button)sender;
            switch (button.Name)
            {
                case "button1": // OK
                    if (this.CheckExtAndPSU()) // 2020.09.24
                    {
                        if (this.Check_LineNos())
                        {
                            if (this.Check_OnluOne_IndrUnit())
                            {
                                this.Set_OptionData();

                                this.DialogResult = DialogResult.OK;
                                this.Close();
                            }
                            else
                            {
                                this.Disp_Error_Cell_BackColor();
                            }
                        }
                        else
                        {
                            this.Disp_Error_Cell_BackColor(); //2020.07.29
                        }
                    }
                    else
                    {
                        this.Disp_Error_Cell_BackColor(); //2020.09.24
                    }
                    break;

                case "button2": // CANCEL
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                    break;
            }
        }

        #endregion

        #region  Initialize

        /// <summary>
        /// The build order matters. Every other table and grid adds one column per option kind, so
        /// the option table comes first. The unit table must exist before the type table, which
        /// drops types without units and summarises unit values. The combo is filled last because
        /// its selection handler reads both grids and tables.
        /// </summary>
        private void init_Controles()
        {
            //OptionKind///////////////////////////////////////////////
            // Option kind Datatable
            this.gdt_OptionKind = this.Make_OptionDataTable();

            // Option kind Datagridview
            this.init_OptionKind_Datagridview();

            // Make Option column Lists.
            this.Make_OptionColumn();

            // IndoorUnit DataTable
            this.gdt_IndrUnit = this.Make_IndoorUnit_DataTable();
            // IndoorUnit Datagridview
            this.init_IndrUnit_Datagridview();

            // IndoorType DataTable
            this.gdt_IndrType = this.Make_IndoorType_DataTable();
            // IndoorType Datagridview
            this.init_IndrType_Datagridview();
           
            //combIndoor
            this.Make_IndoorUnit_CombBox();
        }

        /// <summary>
        /// Loads the option kinds for the current series and passes them through
        /// CM.Set_AA_ZZ_Datatable before they are used.
        /// </summary>
        private DataTable Make_OptionDataTable()
        {
            var dt = this.DIF.Get_Option_Kind_Datatable(Utils._Series);
            this.CM.Set_AA_ZZ_Datatable(dt);
            return dt;
        }

        /// <summary>
        /// The combo's items are two rows whose ValueMember holds an enm_SelectType value. Every
        /// handler reads the current view back from that column through the selected DataRowView.
        /// </summary>
        private void Make_IndoorUnit_CombBox()
        {
            var dt = new DataTable();
            dt.Columns.Add("ValueMember", typeof(int));
            dt.Columns.Add("DisplayMember", typeof(string));

            var dr = dt.NewRow();
            dr["ValueMember"] = (int)enm_SelectType.IndoorType;
            dr["DisplayMember"] = STC_GLB.mgo_Dba.Get_Language(1353); //text_Model;
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["ValueMember"] = (int)enm_SelectType.IndoorUnit;
            dr["DisplayMember"] = STC_GLB.mgo_Dba.Get_Language(29); //IDU_Model ;
            dt.Rows.Add(dr);

            // Initialize Test Combo Box
            STC_GLB.mgo_Dba.ConbBoxData(this.combIndoor, dt);
        }

        /// <summary>
        /// Builds the type table from the type list, keeping only types that have a listed unit.
        /// Each option cell starts at "-1" and becomes the summary from Is_Setting_Option when the
        /// option is enabled for the type, so a type cell ends up as -1, 0, 1 or 2.
        /// </summary>
        private DataTable Make_IndoorType_DataTable()
        {
            DataTable dt = this.DIF.Get_IndoorTypeList(Utils._Series);
            // This relies on gdt_IndrUnit already being built; with an empty unit table every type
            // is removed.
            this.Except_notIndoorData(dt);
            // Renamed so that the type grid's TypeName column binds to it.
            dt.Columns["Message"].ColumnName = "TypeName";
            dt.Columns.Add("xImage", typeof(System.Drawing.Bitmap));
            dt.Columns.Add("ModelName", typeof(string));
            for (int i = 0; i < this.gdt_OptionKind.Rows.Count; i++)
            {
                string strColumn = this.Make_ColumnItem(this.gdt_OptionKind.Rows[i]);
                dt.Columns.Add(strColumn, typeof(int));
            }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                int li_IndrType = STC_GLB.Cnvrt_int(0, dt.Rows[i]["INDR_Type"].ToString());
                // Type code 30005 takes its picture from Get_DXKit_Picture. Other types use the
                // picture file of their first M_IndrType row, and get no picture when there is no
                // such row.
                if (li_IndrType == 30005)
                {
                    dt.Rows[i]["xImage"] = this.DA.Get_DXKit_Picture(Utils._Series, 0, li_IndrType, 2);
                }
                else
                {
                    DataTable p_dtIndrType = STC_GLB.mgo_Dba.Get_M_IndrType(Utils._Series, li_IndrType);
                    if (p_dtIndrType.Rows.Count > 0)
                    {
                        dt.Rows[i]["xImage"] = this.CM.get_IndoorSmallPictureImage(p_dtIndrType.Rows[0]["Pict1_FileName"].ToString());
                    }
                }

                // The Brand preference picks which model-name column is shown: "1" selects
                // ModelName_G, and any other value selects ModelName_F.
                if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "1")
                {
                    dt.Rows[i]["ModelName"] = dt.Rows[i]["ModelName_G"].ToString();
                }
                else
                {
                    dt.Rows[i]["ModelName"] = dt.Rows[i]["ModelName_F"].ToString();
                }

                for (int j = 0; j < this.gdt_OptionKind.Rows.Count; j++)
                {
                    string strColumn = this.Make_ColumnItem(this.gdt_OptionKind.Rows[j]);
                    dt.Rows[i][strColumn] = -1;
                    int p_Optn_Kind = STC_GLB.Cnvrt_int(0, this.gdt_OptionKind.Rows[j]["Optn_Kind"].ToString());

                    // Model 0 is passed here, so the check is made for the type as a whole; a
                    // negative result keeps the cell at "-1".
                    var li_Enable_Option = this.DIF.Enable_Option(Utils._Series, p_Optn_Kind, dt.Rows[i]["INDR_Type"].ToString(), 0);
                    if (li_Enable_Option >= 0)
                    {
                        dt.Rows[i][strColumn] = this.Is_Setting_Option(strColumn, dt.Rows[i]["INDR_Type"].ToString());
                    }
                }
            }

            return dt;
        }

        /// <summary>
        /// Walks backwards so that removing a row does not shift the rows still to be visited.
        /// </summary>
        private void Except_notIndoorData(DataTable pdt_IndoorType)
        {
            // Uint Data→Indoor Data設定.
            for (int i = pdt_IndoorType.Rows.Count - 1; i >= 0; i--)
            {
                var strTyp_Index = pdt_IndoorType.Rows[i]["INDR_Type"].ToString();
                if (this.gdt_IndrUnit.Select(string.Format("INDR_Type = {0}", strTyp_Index)).Length == 0)
                {
                    pdt_IndoorType.Rows.Remove(pdt_IndoorType.Rows[i]);
                }
            }
        }

        /// <summary>
        /// Builds the unit table. Each option cell starts at "-1". When the option is enabled for
        /// the unit's type and model, the cell becomes off, or on if the unit's stored options
        /// already contain that option kind. This makes one stored-option lookup per unit for each
        /// option kind. The display model, the picture and the cleared modFlg and ErrFlg are added
        /// afterwards.
        /// </summary>
        private DataTable Make_IndoorUnit_DataTable()
        {
            var dt = DIF.Get_IndoorUnitList(Utils._Series);
            // Units that are protected or have no option data are dropped before any column is
            // added.
            this.Except_ProtectIndoor(dt);

            dt.Columns.Add("xModel", typeof(string));
            dt.Columns.Add("xImage", typeof(System.Drawing.Bitmap));
            dt.Columns.Add("modFlg", typeof(int));
            dt.Columns.Add("ErrFlg", typeof(int));

            for (int i = 0; i < this.gdt_OptionKind.Rows.Count; i++)
            {
                var li_Optn_Kind = STC_GLB.Cnvrt_int(0, this.gdt_OptionKind.Rows[i]["Optn_Kind"].ToString());
                string strColumn = this.Make_ColumnItem(this.gdt_OptionKind.Rows[i]);
                dt.Columns.Add(strColumn, typeof(int));

                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    dt.Rows[j][strColumn] = -1;
                    var li_Enable_Option = this.DIF.Enable_Option(Utils._Series, li_Optn_Kind, dt.Rows[j]["INDR_Type"].ToString(),
                                                                    STC_GLB.Cnvrt_int(0, dt.Rows[j]["INDR_Model"].ToString()));
                    if (li_Enable_Option >= 0)
                    {
                        dt.Rows[j][strColumn] = (int)enm_OptnExist.Sts_Off;

                        //--Check Option Setting 2020.07.02
                        var p_O_Indr_optn_dtTable = STC_GLB.mgo_Dba.get_IndoorOption(STC_GLB.Cnvrt_int(0, dt.Rows[j]["INDR_Index"].ToString()), Utils._Series);
                        if (p_O_Indr_optn_dtTable.Rows.Count > 0)
                        {
                            if (p_O_Indr_optn_dtTable.Select("Optn_Kind = " + li_Optn_Kind).Length != 0)
                            {
                                dt.Rows[j][strColumn] = (int)enm_OptnExist.Sts_On;
                            }
                        }
                        //--2020.07.02
                    }
                }
            }

            int li_Model;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                li_Model = STC_GLB.Cnvrt_int(0, dt.Rows[i]["INDR_Model"].ToString());
                dt.Rows[i]["xImage"] = this.get_Indoor_Image(dt.Rows[i]["INDR_Type"].ToString(), li_Model, dt.Rows[i]["CUnt_PictNo"].ToString());
                // Model 0 shows the type description, a DX kit type shows its CUnt_Model text, and
                // any other model shows the model description for the preferred brand.
                if (li_Model == 0)
                {
                    li_Model = STC_GLB.Cnvrt_int(0, dt.Rows[i]["INDR_Type"].ToString());
                    dt.Rows[i]["xModel"] = STC_GLB.mgo_Dba.Get_IndoorTypeDescription(0, dt.Rows[i]["Series"].ToString(), li_Model);
                }
                else if (this.CM.Is_DxKit_Type(dt.Rows[i]["INDR_Type"].ToString()))
                {
                    dt.Rows[i]["xModel"] = dt.Rows[i]["CUnt_Model"].ToString();
                }
                else
                {
                    dt.Rows[i]["xModel"] = STC_GLB.mgo_Dba.Get_IndoorModelDescription(li_Model, STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));
                }
                //Model
                dt.Rows[i]["modFlg"] = (int)enm_Flag_OnOff.OFF;
                dt.Rows[i]["ErrFlg"] = (int)enm_Flag_OnOff.OFF;
            }

            return dt;
        }

        /// <summary>
        /// Removes a unit when its connected outdoor unit is protected, or when no option data
        /// exists for it. For the SN series the lookup also needs the outdoor unit's refrigerant
        /// and type. If that outdoor unit is not found, the table stays empty and the unit is
        /// removed.
        /// </summary>
        private void Except_ProtectIndoor(DataTable pdt_Indoors)
        {
            for (int i = pdt_Indoors.Rows.Count - 1; i >= 0; i--)
            {
                bool bo_Protected = false;
                bo_Protected = this.CM.Is_Protected_ConnectedOutdoor(pdt_Indoors.Rows[i]["Outdr_Index"].ToString());
                if (bo_Protected == false)
                {
                    DataTable dt = new DataTable();
                    if (Utils._Series == enm_Series.SN.ToString())
                    {
                        DataView dv_selectedOutdoor = this.CM.MakeDtView_Outdoor(pdt_Indoors.Rows[i]["Outdr_Index"].ToString());
                        if (dv_selectedOutdoor.Count > 0)
                        {
                            dt = STC_GLB.mgo_Dba.Get_OptionDataTable_SN(Utils._Series,
                                                            dv_selectedOutdoor[0]["Refrigerant"].ToString(),
                                                            dv_selectedOutdoor[0]["Outdr_Type"].ToString(),
                                                            pdt_Indoors.Rows[i]["INDR_Type"].ToString(),
                                                             STC_GLB.Cnvrt_int(0, pdt_Indoors.Rows[i]["INDR_Model"].ToString()));
                        }
                    }
                    else
                    {
                        dt = STC_GLB.mgo_Dba.Get_OptionDataTable(Utils._Series,
                                                         pdt_Indoors.Rows[i]["INDR_Type"].ToString(),
                                                         STC_GLB.Cnvrt_int(0, pdt_Indoors.Rows[i]["INDR_Model"].ToString()));
                    }

                    if (dt.Rows.Count == 0)
                    {
                        bo_Protected = true;
                    }
                }

                if (bo_Protected)
                {
                    pdt_Indoors.Rows.Remove(pdt_Indoors.Rows[i]);
                }
            }
        }

        /// <summary>
        /// Builds the column name shared by both tables and both grids from the option's Marks and
        /// kind. For example, Marks "A" with a kind that converts to 12 gives "A_12". Two option
        /// rows with the same pair would clash, since a DataTable cannot hold two columns with one
        /// name.
        /// </summary>
        private string Make_ColumnItem(DataRow p_dtRow)
        {
            return p_dtRow["Marks"].ToString() + "_" + STC_GLB.Cnvrt_int(0, p_dtRow["Optn_Kind"].ToString()).ToString();
        }

        /// <summary>
        /// Picks the picture source: DX kit types by picture number, model 0 by the type's spec,
        /// and other models by the model's spec. It returns null when the spec lookup finds no row.
        /// </summary>
        private Image get_Indoor_Image(string ps_INDR_Type, int pi_INDR_Model, string ps_CUnt_PictNo)
        {
            Image img = null;

            int li_INDR_Model = pi_INDR_Model;
            if (this.CM.Is_DxKit_Type(ps_INDR_Type))
            {
                img = this.DA.Get_DXKit_Picture(Utils._Series, 0, STC_GLB.Cnvrt_int(0, ps_INDR_Type), STC_GLB.Cnvrt_int(0, ps_CUnt_PictNo));
            }
            else if (li_INDR_Model == 0)
            {
                DataTable dt = STC_GLB.mgo_Dba.Get_IndoorSpecs(Utils._Series, ps_INDR_Type);
                if (dt.Rows.Count > 0)
                {
                    img = this.CM.get_IndoorSmallPictureImage(dt.Rows[0]["Pict_FileName"].ToString());
                }
            }
            else
            {
                DataTable dt = STC_GLB.mgo_Dba.Get_IndoorSpec(li_INDR_Model);
                if (dt.Rows.Count > 0)
                {
                    img = this.CM.get_IndoorSmallPictureImage(dt.Rows[0]["Pict_FileName"].ToString());
                }
            }

            return img;
        }

        /// <summary>
        /// Summary for one type. It returns 0 when no unit of the type has the option on, 1 when
        /// every unit has it, and 2 when only some do. Not-applicable units (-1) are left out, as
        /// in Set_IndoorUnit2Type, so 3 on and 1 not applicable give 1.
        /// </summary>
        private int Is_Setting_Option(string ps_Clmn, string ps_INDR_Type)
        {
            int rtn = 0;

            var dr = this.gdt_IndrUnit.Select(string.Format("INDR_Type = {0}", ps_INDR_Type));
            // A type with no units, or whose units are all not applicable, returns 0.
            if (dr.Length > 0)
            {
                int numCount = 0, naCount = 0;
                for (int i = 0; i < dr.Length; i++)
                {
                    if (STC_GLB.Cnvrt_int(0, dr[i][ps_Clmn].ToString()) > 0)
                    {
                        numCount = numCount + 1;
                    }
                    else if (STC_GLB.Cnvrt_int(0, dr[i][ps_Clmn].ToString()) == (int)enm_OptnExist.Sts_NA)
                    {
                        naCount = naCount + 1;
                    }
                }

                if (numCount > 0)
                {
                    rtn = 2; //Option設定有り.
                    // Example: 4 units with 1 not applicable and 2 on give numCount 2 against 4 -
                    // 1 = 3, so the result stays 2.
                    if (numCount == dr.Length - naCount)
                    {
                        rtn = 1; //Indoorの総てにOption設定している場合
                    }
                }
            }

            return rtn;
        }

        /// <summary>
        /// Rebuilds the option list grid with fixed columns bound to gdt_OptionKind.
        /// AutoOptionSelect and Search_OptnKindIdx read the hidden Optn_Kind column, so the order
        /// of the grid rows must match the order of the option columns.
        /// </summary>
        private void init_OptionKind_Datagridview()
        {
            this.dtGrdVEx_Option.Columns.Clear();

            this.dtGrdVEx_Option.MultiSelect = false;
            this.dtGrdVEx_Option.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            this.dtGrdVEx_Option.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dtGrdVEx_Option.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            this.dtGrdVEx_Option.AllowUserToResizeColumns = true;

            /*Marks*/
            var dgcTB = new DataGridViewTextBoxColumn();
            dgcTB.DataPropertyName = "Marks";
            dgcTB.Name = "Marks";
            dgcTB.HeaderText = STC_GLB.mgo_Dba.Get_Language(698);
            dgcTB.ReadOnly = true;
            dgcTB.Width = 30;
            this.dtGrdVEx_Option.Columns.Add(dgcTB);

            /*OptionName*/
            dgcTB = new DataGridViewTextBoxColumn();
            dgcTB.DataPropertyName = "OptionName";
            dgcTB.Name = "OptionName";
            dgcTB.HeaderText = STC_GLB.mgo_Dba.Get_Language(38); //Oprion Name;
            dgcTB.ReadOnly = true;
            dgcTB.Width = 170;
            this.dtGrdVEx_Option.Columns.Add(dgcTB);

            /*LineNos*/ //2020.02.10
            dgcTB = new DataGridViewTextBoxColumn();
            dgcTB.DataPropertyName = "LineNos";
            dgcTB.Name = "LineNos";
            dgcTB.HeaderText = STC_GLB.mgo_Dba.Get_Language(2131); //Line Numbers;
            dgcTB.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgcTB.ReadOnly = true;
            dgcTB.Width = 50;
            this.dtGrdVEx_Option.Columns.Add(dgcTB);

            /*Optn_Kind*/ //2020.02.10
            dgcTB = new DataGridViewTextBoxColumn();
            dgcTB.DataPropertyName = "Optn_Kind";
            dgcTB.Name = "Optn_Kind";
            dgcTB.Visible = false;
            this.dtGrdVEx_Option.Columns.Add(dgcTB);

            //Sorting ///////////////////////////////////////
            foreach (DataGridViewColumn column in this.dtGrdVEx_Option.Columns)
            {
                // Sorting is turned off so that grid row i stays table row i; the column mapping
                // in the selection handler and every lookup by row index depend on this.
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            this.dtGrdVEx_Option.DataSource = this.gdt_OptionKind;
        }

        /// <summary>
        /// Columns 0 to 3 are the fixed unit columns. They are followed by one two-state check
        /// column per option kind, then by the hidden key and flag columns, which are looked up by
        /// name. Freezing column gi_DGVUnitClm keeps the four fixed columns in view while the
        /// option columns scroll.
        /// </summary>
        private void init_IndrUnit_Datagridview()
        {
            this.dtGrdVEx_IndrUnit.Columns.Clear();

            this.dtGrdVEx_IndrUnit.MultiSelect = false;
            this.dtGrdVEx_IndrUnit.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            this.dtGrdVEx_IndrUnit.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dtGrdVEx_IndrUnit.SelectionMode = DataGridViewSelectionMode.CellSelect;

            this.dtGrdVEx_IndrUnit.AllowUserToResizeColumns = true;

            /*IndrUnitName*/
            var dgcTB = new DataGridViewTextBoxColumn();
            dgcTB.DataPropertyName = "INDR_UName";
            dgcTB.Name = "INDR_UName";
            dgcTB.HeaderText = STC_GLB.mgo_Dba.Get_Language(9);
            dgcTB.ReadOnly = true;
            dgcTB.Width = 100;
            this.dtGrdVEx_IndrUnit.Columns.Add(dgcTB);

            /*Comment*/
            dgcTB = new DataGridViewTextBoxColumn();
            dgcTB.DataPropertyName = "INDR_Comment";
            dgcTB.Name = "INDR_Comment";
            dgcTB.HeaderText = STC_GLB.mgo_Dba.Get_Language(1630); //Name;
            dgcTB.ReadOnly = true;
            dgcTB.Width = 120;
            this.dtGrdVEx_IndrUnit.Columns.Add(dgcTB);

            /*Model*/
            dgcTB = new DataGridViewTextBoxColumn();
            dgcTB.DataPropertyName = "xModel";
            dgcTB.Name = "xModel";
            dgcTB.HeaderText = STC_GLB.mgo_Dba.Get_Language(5); //Model;
            dgcTB.ReadOnly = true;
            dgcTB.Width = 100;
            this.dtGrdVEx_IndrUnit.Columns.Add(dgcTB);

            /*Picture*/
            var dgcImage = new DataGridViewImageColumn();
            dgcImage.DataPropertyName = "xImage";
            dgcImage.Name = "xImage";
            dgcImage.HeaderText = STC_GLB.mgo_Dba.Get_Language(233); // Picture;
            dgcImage.ValuesAreIcons = false;
            dgcImage.ImageLayout = DataGridViewImageCellLayout.Zoom;
            dgcImage.Description = "Icon";
            dgcImage.ReadOnly = true;
            dgcImage.Visible = true;
            dgcImage.Width = 100;
            this.dtGrdVEx_IndrUnit.Columns.Add(dgcImage);

            /*Option column setting*/
            for (int i = 0; i < this.gdt_OptionKind.Rows.Count; i++)
            {
                string strColumn = this.Make_ColumnItem(this.gdt_OptionKind.Rows[i]);

                var dgcCheck = new DataGridViewCheckBoxColumn();
                dgcCheck.DataPropertyName = strColumn;
                dgcCheck.Name = strColumn;
                dgcCheck.HeaderText = this.gdt_OptionKind.Rows[i]["Marks"].ToString();
                dgcCheck.Width = 32;
                // A unit cell is either on or off, so no third state is offered.
                dgcCheck.ThreeState = false;
                this.dtGrdVEx_IndrUnit.Columns.Add(dgcCheck);
            }

            /*Key Index*/
            dgcTB = new DataGridViewTextBoxColumn();
            dgcTB.DataPropertyName = "INDR_Index";
            dgcTB.Name = "INDR_Index";
            dgcTB.ReadOnly = true;
            dgcTB.Visible = false;
            this.dtGrdVEx_IndrUnit.Columns.Add(dgcTB);

            /*Key Chennel*/
            dgcTB = new DataGridViewTextBoxColumn();
            dgcTB.DataPropertyName = "INDR_Type";
            dgcTB.Name = "INDR_Type";
            dgcTB.ReadOnly = true;
            dgcTB.Visible = false;
            this.dtGrdVEx_IndrUnit.Columns.Add(dgcTB);

            /*modFlg*/
            dgcTB = new DataGridViewTextBoxColumn();
            dgcTB.DataPropertyName = "modFlg";
            dgcTB.Name = "modFlg";
            dgcTB.Visible = false;
            this.dtGrdVEx_IndrUnit.Columns.Add(dgcTB);

            /*ErrFlg*/ //2020.02.10
            dgcTB = new DataGridViewTextBoxColumn();
            dgcTB.DataPropertyName = "ErrFlg";
            dgcTB.Name = "ErrFlg";
            dgcTB.Visible = false;
            this.dtGrdVEx_IndrUnit.Columns.Add(dgcTB);

            //Freeze ColumnHeader
            this.dtGrdVEx_IndrUnit.Columns[this.gi_DGVUnitClm].Frozen = true;

            //Sorting ///////////////////////////////////////
            foreach (DataGridViewColumn column in this.dtGrdVEx_IndrUnit.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            this.dtGrdVEx_IndrUnit.DataSource = this.gdt_IndrUnit;
        }

        /// <summary>
        /// Same layout as the unit grid but with three fixed columns, so option columns start at 3.
        /// AcceptChanges first commits the type table's pending row changes before it is bound
        /// again.
        /// </summary>
        private void init_IndrType_Datagridview()
        {
            this.gdt_IndrType.AcceptChanges();
            this.dtGrdVEx_IndrType.Columns.Clear();
            this.dtGrdVEx_IndrType.MultiSelect = false;
            this.dtGrdVEx_IndrType.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            this.dtGrdVEx_IndrType.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dtGrdVEx_IndrType.SelectionMode = DataGridViewSelectionMode.CellSelect;

            this.dtGrdVEx_IndrType.AllowUserToResizeColumns = true;

            /*TypeName*/
            var dgcTB = new DataGridViewTextBoxColumn();
            dgcTB.DataPropertyName = "TypeName";
            dgcTB.Name = "TypeName";
            dgcTB.ReadOnly = true;
            dgcTB.HeaderText = STC_GLB.mgo_Dba.Get_Language(1353);
            dgcTB.Width = 200;
            this.dtGrdVEx_IndrType.Columns.Add(dgcTB);

            /*Model*/
            dgcTB = new DataGridViewTextBoxColumn();
            dgcTB.DataPropertyName = "ModelName";
            dgcTB.Name = "ModelName";
            dgcTB.ReadOnly = true;
            dgcTB.HeaderText = STC_GLB.mgo_Dba.Get_Language(916); //Model;
            dgcTB.Width = 120;
            this.dtGrdVEx_IndrType.Columns.Add(dgcTB);

            /*Picture*/
            var dgcImage = new DataGridViewImageColumn();
            dgcImage.DataPropertyName = "xImage";
            dgcImage.Name = "xImage";
            dgcImage.HeaderText = STC_GLB.mgo_Dba.Get_Language(233); // Picture;
            dgcImage.ValuesAreIcons = false;
            dgcImage.ImageLayout = DataGridViewImageCellLayout.Zoom;
            dgcImage.Description = "Icon";
            dgcImage.ReadOnly = true;
            dgcImage.Visible = true;
            dgcImage.Width = 100;
            this.dtGrdVEx_IndrType.Columns.Add(dgcImage);

            /*Option column setting*/
            for (int i = 0; i < this.gdt_OptionKind.Rows.Count; i++)
            {
                string strColumn = this.Make_ColumnItem(this.gdt_OptionKind.Rows[i]);

                var dgcCheck = new DataGridViewCheckBoxColumn();
                dgcCheck.DataPropertyName = strColumn;
                dgcCheck.Name = strColumn;
                dgcCheck.HeaderText = this.gdt_OptionKind.Rows[i]["Marks"].ToString();
                dgcCheck.Width = 32;
                // Three states let a type cell show the partial summary for a type whose units
                // differ.
                dgcCheck.ThreeState = true;
                this.dtGrdVEx_IndrType.Columns.Add(dgcCheck);
            }

            /*Key Chennel*/
            dgcTB = new DataGridViewTextBoxColumn();
            dgcTB.DataPropertyName = "INDR_Type";
            dgcTB.Name = "INDR_Type";
            dgcTB.ReadOnly = true;
            dgcTB.Visible = false;
            this.dtGrdVEx_IndrType.Columns.Add(dgcTB);

            //Freeze ColumnHeader
            this.dtGrdVEx_IndrType.Columns[this.gi_DGVTypeClm].Frozen = true;

            //Sorting ///////////////////////////////////////
            foreach (DataGridViewColumn column in this.dtGrdVEx_IndrType.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            this.dtGrdVEx_IndrType.DataSource = this.gdt_IndrType;
        }

        #endregion


        #region Functions

        /// <summary>
        /// Copies one committed check cell into the tables. In the type view the value goes down to
        /// every applicable unit of the type. In the unit view the unit is marked modified and its
        /// type's summary is recomputed from all of its units.
        /// </summary>
        private void Set_CheckBoxValue2Datatable(DataGridViewEx p_dgvEX, int pi_RowIndex, int pi_ColumnIndex)
        {
            var li_value = STC_GLB.Cnvrt_int(0, p_dgvEX[pi_ColumnIndex, pi_RowIndex].Value.ToString());

            var dgcCheck = (DataGridViewCheckBoxColumn)p_dgvEX.Columns[pi_ColumnIndex];

            // With no view selected, nothing is written.
            if (this.combIndoor.SelectedItem is null) return;

            var strINDR_Type = p_dgvEX.Rows[pi_RowIndex].Cells["INDR_Type"].Value.ToString();

            switch (STC_GLB.Cnvrt_int(0, ((DataRowView)this.combIndoor.SelectedItem)["ValueMember"].ToString()))
            {
                case (int)enm_SelectType.IndoorType:
                    this.Set_IndoorType2Unit(strINDR_Type, dgcCheck.Name, li_value);
                    break;

                case (int)enm_SelectType.IndoorUnit:
                    p_dgvEX.Rows[pi_RowIndex].Cells["modFlg"].Value = (int)enm_Flag_OnOff.ON; //Indoor 2 Optnの更新あり. 
                    this.Set_IndoorUnit2Type(strINDR_Type, dgcCheck.Name);
                    break;
            }
        }

        /// <summary>
        /// Writes the value into every unit of the type except those where the option does not
        /// apply. Each written unit is marked modified so that Set_OptionData saves it.
        /// </summary>
        private void Set_IndoorType2Unit(string ps_INDR_Type, string ps_ColimnName, int pi_val)
        {
            var drs = this.gdt_IndrUnit.Select(string.Format("INDR_Type = {0}", ps_INDR_Type));
            for (int i = 0; i < drs.Length; i++)
            {
                if (STC_GLB.Cnvrt_int(0, drs[i][ps_ColimnName].ToString()) != (int)enm_OptnExist.Sts_NA)
                {
                    drs[i]["modFlg"] = (int)enm_Flag_OnOff.ON;
                    drs[i][ps_ColimnName] = pi_val;
                }
            }
        }

        /// <summary>
        /// Recomputes a type's summary cell from its units. No unit off gives on, some units off
        /// gives the partial value, and all units off, or no units at all, leaves 0. Example: 3
        /// units with 1 off and 2 on give an off count of 1, which is neither 0 nor 3, so the
        /// result is the partial value. Only the first matching type row is written.
        /// </summary>
        private void Set_IndoorUnit2Type(string ps_INDR_Type, string ps_ColimnName)
        {
            int li_Off_Count = 0, li_chg_val = 0;
            var drows = this.gdt_IndrUnit.Select(string.Format("INDR_Type = {0}", ps_INDR_Type));
            for (int j = 0; j < drows.Length; j++)
            {
                // Only off cells are counted; every other value counts as not off.
                if (STC_GLB.Cnvrt_int(0, drows[j][ps_ColimnName].ToString()) == (int)enm_OptnExist.Sts_Off)
                    li_Off_Count = li_Off_Count + 1;
            }

            if (drows.Length != 0 && li_Off_Count == 0) li_chg_val = (int)enm_OptnExist.Sts_On; //Option設定済み
            else if (drows.Length != 0 && li_Off_Count != drows.Length) li_chg_val = (int)enm_OptnExist.Sts_inCondition; //3State

            drows = this.gdt_IndrType.Select(string.Format("INDR_Type = {0}", ps_INDR_Type));
            if (drows.Length != 0) drows[0][ps_ColimnName] = li_chg_val;
        }

        /// <summary>
        /// Saves the option cells of every unit with modFlg on into the second table of
        /// Utils._dstIndoor, keyed by unit index and option kind; units that were not edited keep
        /// their stored rows. An off cell deletes the matching rows. An on cell keeps the existing
        /// rows, raising a low Nos to on, or adds one row if there are none. Any other value
        /// changes nothing.
        /// </summary>
        private void Set_OptionData()
        {
            for (int i = 0; i < this.gdt_IndrUnit.Rows.Count; i++)
            {
                if (STC_GLB.Cnvrt_int(0, this.gdt_IndrUnit.Rows[i]["modFlg"].ToString()) == (int)enm_Flag_OnOff.ON)
                {
                    string ps_INDR_Index = this.gdt_IndrUnit.Rows[i]["INDR_Index"].ToString();
                    for (int k = 0; k < this.gdt_OptionKind.Rows.Count; k++)
                    {
                        var p_Optn_Kind = STC_GLB.Cnvrt_int(0, this.gdt_OptionKind.Rows[k]["Optn_Kind"].ToString());
                        string strColumn = this.Make_ColumnItem(this.gdt_OptionKind.Rows[k]);
                        int li_valueOption = STC_GLB.Cnvrt_int(0, this.gdt_IndrUnit.Rows[i][strColumn].ToString());

                        //Stauts ON/OFF
                        if (li_valueOption == (int)enm_OptnExist.Sts_Off)
                        {
                            //情報消滅 ＆　外部PSUクリア
                            System.Data.DataRow[] drs = Utils._dstIndoor.Tables[1]
                                .Select(string.Format("INDR_Index = {0} And Optn_Kind = {1}", ps_INDR_Index, p_Optn_Kind));
                            // Select returns a separate array, so removing its rows from the table
                            // while looping over that array does not disturb the loop.
                            for (int l = 0; l < drs.Length; l++)
                            {
                                Utils._dstIndoor.Tables[1].Rows.Remove(drs[l]);
                            }
                            //情報消滅 ＆　外部PSUクリア
                        }
                        else if (li_valueOption == (int)enm_OptnExist.Sts_On)
                        {
                            System.Data.DataRow[] drs = Utils._dstIndoor.Tables[1]
                                .Select(string.Format("INDR_Index = {0} And Optn_Kind = {1}", ps_INDR_Index, p_Optn_Kind));

                            if (drs.Length > 0)
                            {
                                for (int l = 0; l < drs.Length; l++) // 1以外（-1）は1に変更 // 20190911
                                {
                                    if (STC_GLB.Cnvrt_int(0, drs[l]["Nos"].ToString()) <= (int)enm_OptnExist.Sts_Off)
                                        drs[l]["Nos"] = (int)enm_OptnExist.Sts_On;
                                }
                            }
                            else
                            {
                                // A new row sets only unit index, series, kind and Nos; its other
                                // columns take the table's defaults.
                                var dr = Utils._dstIndoor.Tables[1].NewRow();
                                dr["INDR_Index"] = ps_INDR_Index;
                                dr["Series"] = Utils._Series;
                                dr["Optn_Kind"] = p_Optn_Kind;
                                dr["Nos"] = (int)enm_OptnExist.Sts_On;
                                Utils._dstIndoor.Tables[1].Rows.Add(dr);
                            }
                        }
                    }
                }
            }
            // Marks the removals and additions as committed in the dataset table.
            Utils._dstIndoor.Tables[1].AcceptChanges();
            // 2020.09.22
            CF_Option cf = new CF_Option();
            // A copy is passed, so any change the call makes to it does not reach the dataset
            // table.
            DataTable dt = Utils._dstIndoor.Tables[1].Copy();
            cf.Exsist_FreshAir_Kit(dt, true);
        }

        /// <summary>
        /// For each modified unit, every switched-on option with a LineNos above zero must share
        /// the same line number. Example: on options with LineNos 2, 0 and 3 record 2, skip 0, then
        /// find 3 ≠ 2, so the unit is flagged and its remaining options are skipped. The other
        /// units are still checked, so all offenders get flagged, and a unit that passes has its
        /// ErrFlg cleared.
        /// </summary>
        private bool Check_LineNos()
        {
            STC_GLB.initStsStrp(this.stsStrip);
            var bo_rtn = true;

            /*Setting Check of under MakePipe Max Limit*/ //2020.02.10
            for (int i = 0; i < this.gdt_IndrUnit.Rows.Count; i++)
            {
                if (STC_GLB.Cnvrt_int(0, this.gdt_IndrUnit.Rows[i]["modFlg"].ToString()) == (int)enm_Flag_OnOff.ON)
                {
                    var li_ErrFlg = 0;
                    var li_MaxSememe = 0;
                    for (int k = 0; k < this.gdt_OptionKind.Rows.Count; k++)
                    {
                        string strColumn = this.Make_ColumnItem(this.gdt_OptionKind.Rows[k]);
                        var li_valueOption = STC_GLB.Cnvrt_int(0, this.gdt_IndrUnit.Rows[i][strColumn].ToString());

                        if (li_valueOption == (int)enm_Flag_OnOff.ON)
                        {
                            var li_Sememe = STC_GLB.Cnvrt_int(0, this.gdt_OptionKind.Rows[k]["LineNos"].ToString());
                            if (li_Sememe > (int)enm_Flag_OnOff.OFF)
                            {
                                if (li_MaxSememe == (int)enm_Flag_OnOff.OFF)
                                {
                                    li_MaxSememe = li_Sememe;
                                }
                                else
                                {
                                    if (li_MaxSememe != li_Sememe)
                                    {
                                        li_ErrFlg = (int)enm_Err.ErrFlg;
                                        bo_rtn = false;
                                        string strErr = STC_GLB.mgo_Dba.Get_Language(610); //Line number error;
                                        STC_GLB.StsStrp_NG(this.stsStrip, strErr);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    this.gdt_IndrUnit.Rows[i]["ErrFlg"] = li_ErrFlg;
                }
            }

            return bo_rtn;
        }

        /// <summary>
        /// Checks every unit, not only modified ones, for more than one Only_One option switched
        /// on. The only-one table is rebuilt from scratch, and each unit's name and only-one cell
        /// colours are cleared before it is rechecked. A failing unit is flagged, its clashing
        /// cells are painted yellow and each clashing column is recorded. Units that pass keep
        /// whatever ErrFlg the earlier checks left.
        /// </summary>
        private bool Check_OnluOne_IndrUnit()
        {
            var bo_rtn = true;

            /***** Option is select only one **/
            if (this.gdt_OnlyOneUnit != null)
            {
                this.gdt_OnlyOneUnit.Rows.Clear();
                int li_ErrFlg = 0, li_Index = 0;
                List<string> l_OnlyOne = new List<string>();
                for (int i = 0; i < this.gdt_IndrUnit.Rows.Count; i++)
                {
                    this.dtGrdVEx_IndrUnit.Rows[i].Cells["INDR_UName"].Style.BackColor = System.Drawing.Color.Empty;
                    l_OnlyOne.Clear();
                    for (int j = 0; j < this.gl_OptnClm.Count; j++)
                    {
                        var st_OptnClm = this.gl_OptnClm[j];
                        if (STC_GLB.Cnvrt_int(0, this.gdt_IndrUnit.Rows[i][st_OptnClm].ToString()) == (int)enm_OptnExist.Sts_On)
                        {
                            l_OnlyOne.Add(st_OptnClm);
                        }
                        this.dtGrdVEx_IndrUnit.Rows[i].Cells[st_OptnClm].Style.BackColor = System.Drawing.Color.Empty;
                    }

                    if (l_OnlyOne.Count > 1)
                    {
                        li_ErrFlg = (int)enm_Err.Err_inConditon;
                        bo_rtn = false;
                        string strErr = STC_GLB.mgo_Dba.Get_Language(1864); //Check only one option;
                        STC_GLB.StsStrp_NG(this.stsStrip, strErr);
                        li_Index = i;
                        this.Disp_Error_Cell_BackColor_Indoor(li_Index, l_OnlyOne);
                        this.gdt_IndrUnit.Rows[i]["ErrFlg"] = li_ErrFlg;
                        // Example: a unit with Only_One options "A_1" and "B_2" both on adds two
                        // rows, one per column, and both cells are later repainted in either view.
                        this.set_OnlyOne_IndrType(this.gdt_IndrUnit.Rows[i]["INDR_Index"].ToString(), this.gdt_IndrUnit.Rows[i]["INDR_Type"].ToString(), l_OnlyOne);
                    }
                }
            }

            return bo_rtn;
        }

        /// <summary>
        /// Paints the type name and the clashing column pale yellow for each type that has a unit
        /// in the only-one table; it returns true in every case.
        /// </summary>
        private bool Check_OnluOne_IndrType()
        {
            bool bo_rtn = true;

            if (this.gdt_OnlyOneUnit != null)
            {
                for (int i = 0; i < this.gdt_OnlyOneUnit.Rows.Count; i++)
                {
                    for (int j = 0; j < this.gdt_IndrType.Rows.Count; j++)
                    {
                        if (STC_GLB.Cnvrt_int(0, this.gdt_IndrType.Rows[j]["INDR_Type"].ToString())
                            == STC_GLB.Cnvrt_int(0, this.gdt_OnlyOneUnit.Rows[i]["IndrType"].ToString()))
                        {
                            string st_OlyOneClm = this.gdt_OnlyOneUnit.Rows[i]["OnlyOne_Column"].ToString();
                            this.dtGrdVEx_IndrType.Rows[j].Cells["TypeName"].Style.BackColor = System.Drawing.Color.FromArgb(255, 255, 102); //255;255;102)
                            this.dtGrdVEx_IndrType.Rows[j].Cells[st_OlyOneClm].Style.BackColor = System.Drawing.Color.FromArgb(255, 255, 102);
                        }
                    }
                }
            }
            return bo_rtn;
        }

        /// <summary>
        /// Unit-view counterpart, which matches rows by INDR_Index instead of by type.
        /// </summary>
        private void reDisp_IndrUnit_OnlyOneCell()
        {
            if (this.gdt_OnlyOneUnit != null)
            {
                for (int i = 0; i < this.gdt_OnlyOneUnit.Rows.Count; i++)
                {
                    for (int j = 0; j < this.gdt_IndrUnit.Rows.Count; j++)
                    {
                        if (STC_GLB.Cnvrt_int(0, this.gdt_IndrUnit.Rows[j]["INDR_Index"].ToString()) 
                            == STC_GLB.Cnvrt_int(0, this.gdt_OnlyOneUnit.Rows[i]["INDR_Index"].ToString()))
                        {
                            string st_OlyOneClm = this.gdt_OnlyOneUnit.Rows[i]["OnlyOne_Column"].ToString();
                            this.dtGrdVEx_IndrUnit.Rows[j].Cells["INDR_UName"].Style.BackColor = System.Drawing.Color.FromArgb(255, 255, 102); //255;255;102)
                            this.dtGrdVEx_IndrUnit.Rows[j].Cells[st_OlyOneClm].Style.BackColor = System.Drawing.Color.FromArgb(255, 255, 102);
                        }
                    }
                }
            }
        }

        private void set_OnlyOne_IndrType(string ps_INDR_Index, string ps_INDR_Type, List<string> pl_OnlyOne)
        {
            int li_IDUIndex = STC_GLB.Cnvrt_int(0, ps_INDR_Index);
            int li_IDUType = STC_GLB.Cnvrt_int(0, ps_INDR_Type);

            for (int i = 0; i < pl_OnlyOne.Count; i++)
            {
                DataRow dr = this.gdt_OnlyOneUnit.NewRow();
                dr["INDR_Index"] = li_IDUIndex;
                dr["IndrType"] = li_IDUType;
                dr["OnlyOne_Column"] = pl_OnlyOne[i];
                this.gdt_OnlyOneUnit.Rows.Add(dr);
            }
        }

        /// <summary>
        /// Collects the Only_One column names; clearing first stops a rebuild from adding
        /// duplicates.
        /// </summary>
        private void Make_OptionColumn()
        {
            this.gl_OptnClm.Clear();
            for (int i = 0; i < this.gdt_OptionKind.Rows.Count; i++)
            {
                if (STC_GLB.Cnvrt_int(0, this.gdt_OptionKind.Rows[i]["Only_One"].ToString()) == (int)enm_Flag_OnOff.ON)
                {
                    string strColumn = this.Make_ColumnItem(this.gdt_OptionKind.Rows[i]);
                    this.gl_OptnClm.Add(strColumn);
                }
            }
        }

        /// <summary>
        /// Switches to the unit view and colours each unit's name cell by ErrFlg: pink for ErrFlg,
        /// yellow for Err_inConditon and no colour otherwise. Setting the combo value raises
        /// SelectedIndexChanged when the view actually changes, which rebuilds the unit grid before
        /// the colours are applied.
        /// </summary>
        private void Disp_Error_Cell_BackColor()
        {
            this.combIndoor.SelectedValue = (int)enm_SelectType.IndoorUnit;

            for (int i = 0; i < this.dtGrdVEx_IndrUnit.RowCount; i++)
            {
                if (STC_GLB.Cnvrt_int(0, this.dtGrdVEx_IndrUnit.Rows[i].Cells["ErrFlg"].Value.ToString()) == (int)enm_Err.ErrFlg)
                {
                    this.dtGrdVEx_IndrUnit.Rows[i].Cells["INDR_UName"].Style.BackColor = System.Drawing.Color.LightPink;
                }
                else if (STC_GLB.Cnvrt_int(0, this.dtGrdVEx_IndrUnit.Rows[i].Cells["ErrFlg"].Value.ToString()) == (int)enm_Err.Err_inConditon)
                {
                    this.dtGrdVEx_IndrUnit.Rows[i].Cells["INDR_UName"].Style.BackColor = System.Drawing.Color.Yellow;
                }
                else
                {
                    this.dtGrdVEx_IndrUnit.Rows[i].Cells["INDR_UName"].Style.BackColor = System.Drawing.Color.Empty;
                }
            }
        }

        /// <summary>
        /// Paints the given unit's clashing cells yellow when they hold more than off, and clears
        /// the rest.
        /// </summary>
        private void Disp_Error_Cell_BackColor_Indoor(int pi_Row, List<string> pl_OnlyOne)
        {
            this.combIndoor.SelectedValue = (int)enm_SelectType.IndoorUnit;

            for (int i = 0; i < pl_OnlyOne.Count; i++)
            {
                if (STC_GLB.Cnvrt_int(0, this.dtGrdVEx_IndrUnit.Rows[pi_Row].Cells[pl_OnlyOne[i]].Value.ToString()) > (int)enm_OptnExist.Sts_Off)
                {
                    this.dtGrdVEx_IndrUnit.Rows[pi_Row].Cells[pl_OnlyOne[i]].Style.BackColor = System.Drawing.Color.Yellow;
                }
                else
                {
                    this.dtGrdVEx_IndrUnit.Rows[pi_Row].Cells[pl_OnlyOne[i]].Style.BackColor = System.Drawing.Color.Empty;
                }
            }
        }

        /// <summary>
        /// Paints one column of the given grid, using the option grid's selection colour for Add
        /// and no colour for Remove. Index 0 and the initial -1 are ignored.
        /// </summary>
        private void Change_CellBackColor(DataGridViewEx p_dgvEx, int pi_Idx, int pi_Kind)
        {
            if (pi_Idx > 0)
            {
                var cellSelcolor = this.dtGrdVEx_Option.DefaultCellStyle.SelectionBackColor;
                var color = Color.Empty;
                if (pi_Kind == (int)enm_ColumnChange.Add)
                    color = cellSelcolor;

                for (int i = 0; i < p_dgvEx.Rows.Count; i++)
                {
                    p_dgvEx.Rows[i].Cells[pi_Idx].Style.BackColor = color;
                }
            }
        }

        /// <summary>
        /// Switching an option on also switches on the options linked to it for this unit type,
        /// where they apply. The clicked column maps back to its option list row; for example,
        /// unit column 6 is row 6 - 4 = 2.
        /// </summary>
        private void AutoOptionSelect(int pi_TypeModel, DataGridViewEx pgvEX, int pi_RowIdx, int pi_ColIdx, int pi_Val)
        {
            if (pi_RowIdx < 0) return;

            int li_OptnKind;
            var pi_start = this.gi_DGVTypeClm;
            if (pi_TypeModel == (int)enm_SelectType.IndoorUnit) 
                pi_start = this.gi_DGVUnitClm;

            // The type grid uses 3 in the same mapping, so column 5 is option row 5 - 3 = 2.
            var li_OptIndex = pi_ColIdx - (pi_start + 1);
            var li_Optn_Kind = STC_GLB.Cnvrt_int(0, this.dtGrdVEx_Option.Rows[li_OptIndex].Cells["Optn_Kind"].Value.ToString());
            // The linked options are looked up by the type code read from the row's Indr_Type
            // cell.
            var li_rmIdx = STC_GLB.Cnvrt_int(0, pgvEX.Rows[pi_RowIdx].Cells["Indr_Type"].Value.ToString());
            var p_a_Optn_Kind = DA.Get_AutoSelect_Option(Utils._Series, li_rmIdx, li_Optn_Kind, (int)enm_OptnExist.Sts_On);

            if (p_a_Optn_Kind.Count > 0)
            {
                foreach (var p_Optn_Kind in p_a_Optn_Kind)
                {
                    // The column of the linked option in this grid, found through its row position
                    // in the option grid.
                    li_OptnKind = this.Search_OptnKindIdx(p_Optn_Kind) + (pi_start + 1);
                    // A linked option that is not applicable here (-1) stays so.
                    if (pgvEX.Rows[pi_RowIdx].Cells[li_OptnKind].Value.ToString() == "-1") continue;
                    // Setting the value raises CellValueChanged again, so the linked option's own
                    // links are switched on as well. Set_CheckBoxValue2Datatable is called here
                    // because CellValidated is not raised for a value set from code.
                    pgvEX.Rows[pi_RowIdx].Cells[li_OptnKind].Value = pi_Val;
                    this.Set_CheckBoxValue2Datatable(pgvEX, pi_RowIdx, li_OptnKind);
                }
            }
        }

        /// <summary>
        /// Linear search of the option grid for a kind. It returns the first matching row index, or
        /// -1 when no row matches.
        /// </summary>
        private int Search_OptnKindIdx(int pi_Optn_Kind)
        {
            int li_rtn = -1;
            for (int i = 0; i < dtGrdVEx_Option.RowCount; i++)
            {
                var strOptnKind = dtGrdVEx_Option.Rows[i].Cells["Optn_Kind"].Value.ToString();
                if (STC_GLB.Cnvrt_int(0, strOptnKind) == pi_Optn_Kind)
                {
                    li_rtn = i;
                    break;
                }
            }
            return li_rtn;
        }

        /// <summary>
        /// Schema of the only-one table: unit index, type code and clashing column name, with one
        /// row per clashing column.
        /// </summary>
        private void make_OnlyOneType_Datatable()
        {
            this.gdt_OnlyOneUnit = new DataTable();
            this.gdt_OnlyOneUnit.Columns.Add("INDR_Index", typeof(int));
            this.gdt_OnlyOneUnit.Columns.Add("IndrType", typeof(int));
            this.gdt_OnlyOneUnit.Columns.Add("OnlyOne_Column", typeof(string));
        }

        /// <summary>
        /// Runs only for series "V2"; other series pass with no flag touched. Among a unit's
        /// switched-on options, one with ExtPSU above 1 fails when any of the unit's R32 room rows
        /// has a SafetyZone other than empty, NoSafety or LFL_Z1. The unit also fails when it has
        /// both an R32Safe option and an ExtPSU option on.
        /// </summary>
        private bool CheckExtAndPSU()
        {
            STC_GLB.initStsStrp(this.stsStrip);
            var bo_rtn = true;

            // 20.09.23
            if ("V2".Equals(Utils._Series))
            {
                for (int i = 0; i < this.gdt_IndrUnit.Rows.Count; i++)
                {
                    int li_ErrFlg = 0;
                    bool bo_R32Safe = false;
                    bool bo_ExtPSU = false;
                    for (int k = 0; k < this.gdt_OptionKind.Rows.Count; k++)
                    {
                        string strColumn = this.Make_ColumnItem(this.gdt_OptionKind.Rows[k]);
                        if (STC_GLB.Cnvrt_int(0, this.gdt_IndrUnit.Rows[i][strColumn].ToString()) == (int)enm_OptnExist.Sts_On)
                        {
                            int li_R32Safe = STC_GLB.Cnvrt_int(0, this.gdt_OptionKind.Rows[k]["R32Safe"].ToString());
                            // Any nonzero R32Safe counts.
                            if (li_R32Safe != 0)
                                bo_R32Safe = true;

                            int li_ExtPSU = STC_GLB.Cnvrt_int(0, this.gdt_OptionKind.Rows[k]["ExtPSU"].ToString());
                            if (1 < li_ExtPSU)
                            {
                                bo_ExtPSU = true;

                                var db = STC_GLB.mgo_Dba.get_D_RoomIndoorModel(Utils._Series, "R32", int.Parse(string.Format("{0}", this.gdt_IndrUnit.Rows[i]["INDR_Index"])));
                                foreach (DataRow dr in db.Rows)
                                {
                                    if (!"".Equals(dr["SafetyZone"]))
                                    {
                                        if (!enum_IEC.NoSafety.ToString().Equals(dr["SafetyZone"]) && !enum_IEC.LFL_Z1.ToString().Equals(dr["SafetyZone"]))
                                        {
                                            li_ErrFlg = (int)enm_Err.ErrFlg;
                                            bo_rtn = false;
                                            string strErr = STC_GLB.mgo_Dba.Get_Language(3440); 
                                            STC_GLB.StsStrp_NG(this.stsStrip, strErr);
                                            break;
                                        }
                                    }
                                }
                                if (bo_rtn == false)
                                {
                                    break;
                                }
                            }
                        }
                        // Example: an option at k = 1 with R32Safe 1 and an option at k = 3 with
                        // ExtPSU 2, both on, set the two flags, and the unit fails at k = 3.
                        if (bo_R32Safe && bo_ExtPSU)
                        {
                            li_ErrFlg = (int)enm_Err.ErrFlg;
                            bo_rtn = false;
                            string strErr = STC_GLB.mgo_Dba.Get_Language(3440); 
                            STC_GLB.StsStrp_NG(this.stsStrip, strErr);
                            break;
                        }
                    }
                    // ErrFlg is written for every unit, so a unit that passes loses any flag set
                    // by an earlier OK.
                    this.gdt_IndrUnit.Rows[i]["ErrFlg"] = li_ErrFlg;
                }
            }

            return bo_rtn;
        }
        #endregion
    }
}
