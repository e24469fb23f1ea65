/*
 * Drives a report screen made of a list of outdoor units and one grid. The host hands in data
 * tables, the grid, the list view and a report number through write-only properties, and this
 * class fills and formats those controls. setOutdoor2ListView adds one list item per outdoor row
 * and stores Outdr_Index and Series in each item. The chosen item comes back through SelectItem,
 * and disp_Dataview turns its key and series into a DataView filter over the table that
 * gi_ReportNo picks. A Format_DGV_* method rebuilds the grid columns, then change_dGVRpt_Header
 * renames them by 1-based position from a database lookup, so the headers must be set after the
 * columns are built.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;
using NewVRF.CustomTool;

namespace NewVRF.Modure
{
    /// <summary>
    /// Holds no data beyond what the setters hand in. Every member works on the shared grid
    /// gdtGVRpt and list view evviren_ListView, so the host should assign those before calling
    /// anything, or the instances made in the field initializers are used.
    /// </summary>
    public class CF_Report
    {
        #region ".. Variavle define .."

        /// <summary>
        /// Starts as an empty item, so disp_Dataview can read ItemKey, ItemValue and Index before
        /// the host assigns SelectItem.
        /// </summary>
        private ListViewItemEx g_SelectItem = new ListViewItemEx();
        
        /// <summary>
        /// Only its row count is read, in setOutdoor2ListView, as a guard before the list is
        /// filled.
        /// </summary>
        private DataTable g_wdtOutr;
        /// <summary>
        /// Source for report 2. It is filtered per selected outdoor unit and then scanned by
        /// dGVRpt_Header_Control.
        /// </summary>
        private DataTable g_wdtInnr;
        /// <summary>
        /// Source for report 3, filtered by the selected Outdr_Index and Series and sorted by
        /// Conpo_No.
        /// </summary>
        private DataTable g_wdtTOutdoor;
        /// <summary>
        /// Grid for every report. The Format_DGV_* methods rebuild its columns, and disp_Dataview
        /// rebinds its DataSource.
        /// </summary>
        private DataGridViewEx gdtGVRpt = new DataGridViewEx();

        /// <summary>
        /// Source for report 1. The constructor sets it to null, and disp_Dataview leaves the grid
        /// untouched while it stays null.
        /// </summary>
        private DataTable g_wdtMaterial;
        /// <summary>
        /// Source for report 4, ordered per indoor unit.
        /// </summary>
        private DataTable g_wdtOption;
        /// <summary>
        /// Source for reports 6 and 7, which differ only in how the filter values are chosen.
        /// </summary>
        private DataTable g_wdtUserOption;
        /// <summary>
        /// List of outdoor units that setOutdoor2ListView fills; disp_Dataview writes the selected
        /// index back to it.
        /// </summary>
        private Evviren_ListView evviren_ListView = new Evviren_ListView();
        /// <summary>
        /// Picks the branch in disp_Dataview and the header style in change_dGVRpt_Header. Values
        /// outside 1 to 7 leave the grid's data source as it was.
        /// </summary>
        private int gi_ReportNo;
        /// <summary>
        /// Passed as the first argument of the header lookup in both header setters.
        /// </summary>
        private int gi_DisplayNo;
        /// <summary>
        /// Source for report 5, which ignores the selected item.
        /// </summary>
        private DataTable g_wdtOption2;

        #endregion

        #region ".. Property define .."

        /// <summary>
        /// Each property here is a setter only: it replaces the field it names, and no value can be
        /// read back from outside.
        /// </summary>
        public DataTable DtblOutdoor
        {
            set { g_wdtOutr = value; }
        }

        public DataTable DtblIndoor
        {
            set { g_wdtInnr = value; }
        }

        public DataTable DtblRptOutdoor
        {
            set { g_wdtTOutdoor = value; }
        }

        /// <summary>
        /// The item whose ItemKey (Outdr_Index) and ItemValue (Series) drive the filters in
        /// disp_Dataview; setOutdoor2ListView stores exactly those two values in each item it
        /// creates.
        /// </summary>
        public ListViewItemEx SelectItem
        {
            set { g_SelectItem = value; }
        }

        public int ReportNo
        {
            set { gi_ReportNo = value; }
        }

        /// <summary>
        /// Swaps the grid that every Format, header and display method writes to.
        /// </summary>
        public DataGridViewEx DataGridViewEX
        {
            set { gdtGVRpt = value; }
        }

        public DataTable DT_Material
        {
            set { g_wdtMaterial = value; }
        }

        public DataTable DT_Option
        {
            set { g_wdtOption = value; }
        }

        /// <summary>
        /// Replaces the list made in the field initializer. Set it before init_Control and
        /// setOutdoor2ListView so they configure and fill the list that is on screen.
        /// </summary>
        public Evviren_ListView Evviren_ListView
        {
            set { evviren_ListView = value; }
        }

        public int DisplayNo
        {
            set { gi_DisplayNo = value; }
        }

        public DataTable DT_UserOption
        {
            set { g_wdtUserOption = value; }
        }

        public DataTable DT_Option2
        {
            set { g_wdtOption2 = value; }
        }

        #endregion

        /// <summary>
        /// The explicit nulls let report 1 tell that no material table was supplied yet.
        /// </summary>
        public CF_Report()
        {
            g_wdtMaterial = null;
            g_wdtOption   = null;
        }
        
        /// <summary>
        /// Applies fixed settings to whichever list and grid are held at the time of the call, so
        /// it belongs after the Evviren_ListView and DataGridViewEX setters.
        /// </summary>
        public void init_Control()
        {
            // ListView Setting
            evviren_ListView.DropAvailable = false;
            evviren_ListView.ItemSelectEvent = true;
            // One selected item at a time, which matches disp_Dataview reading a single
            // SelectItem.
            evviren_ListView.MultiSelect = false;

            //DataGridView Setting
            gdtGVRpt.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Every new row starts 30 pixels tall, which is also the cell height that the zoomed
            // pictures in the image columns are scaled to.
            gdtGVRpt.RowTemplate.Height = 30;
        }

        /// <summary>
        /// Binds the grid to a DataView that gi_ReportNo chooses. For reports 2, 3, 4 and 7, an
        /// empty ItemKey unbinds the grid; otherwise rows are filtered by the selected Outdr_Index
        /// and Series. Reports 1, 5 and 6 do not depend on the selection, and afterwards every
        /// column is made unsortable and the list selection is resynced.
        /// </summary>
        public void disp_Dataview()
        {
            // Outdr_Index of the selected outdoor item. It is concatenated unquoted into the
            // filters, so it must be numeric text or empty.
            string ls_Key = g_SelectItem.ItemKey;
            // The cast needs ItemValue to hold a string or null; setOutdoor2ListView stores the
            // Series text there.
            string ls_Series = (string)g_SelectItem.ItemValue;

            DataView ldv;
            
            switch(gi_ReportNo)
            {
                case 1: //Ref to T_Material(DataTable)
                    // A null table leaves whatever DataSource was bound before.
                    if(g_wdtMaterial != null)
                    {
                        ldv = new DataView(g_wdtMaterial);
                        // Each sort name must be a column of the material table, or the DataView
                        // throws when Sort is set.
                        ldv.Sort = " M_Order, DispOrder, xPpDia ";
                        gdtGVRpt.DataSource = ldv;
                    }
                    break;

                case 2: //Ref to T_Indoor(DataTable)
                    // An empty key means nothing is selected, so the grid is unbound rather than
                    // filtered.
                    if(ls_Key == "")
                        gdtGVRpt.DataSource = null;
                    else
                    {
                        ldv = new DataView(g_wdtInnr);
                        // FutureFlag = 0 is an extra condition only this report applies. The
                        // series goes through Utils.StringAdd here instead of the inline quotes
                        // used by the other reports.
                        ldv.RowFilter = "Outdr_Index = " + ls_Key + " And Series = " + Utils.StringAdd(ls_Series) + " And FutureFlag = 0";
                        ldv.Sort = " CnectOrder";
                        // Runs before binding and looks up xFlow and the xInsideTmp columns by
                        // name, so under V2 the columns built by Format_DGV_Indoor must already be
                        // in the grid.
                        dGVRpt_Header_Control(ldv);

                        gdtGVRpt.DataSource = ldv;
                    }
                    break;
                case 3: //Ref to T_TOutdoor(DataTable)
                    if(ls_Key == "")
                        gdtGVRpt.DataSource = null;
                    else
                    {
                        ldv = new DataView(g_wdtTOutdoor);
                        // Selecting ItemKey 12 with Series V2 gives the filter Outdr_Index = 12
                        // And Series = 'V2'.
                        ldv.RowFilter = "Outdr_Index = " + ls_Key + " And Series = '" + ls_Series + "'";
                        ldv.Sort = " Conpo_No";
                        gdtGVRpt.DataSource = ldv;
                    }
                    break;

                case 4: //Ref to Option(DataTable)
                    if(ls_Key == "")
                        gdtGVRpt.DataSource = null;
                    else
                    {
                        ldv = new DataView(g_wdtOption);
                        ldv.RowFilter = "Outdr_Index = " + ls_Key + " And Series = '" + ls_Series + "'";
                        // Groups option rows by indoor unit first, then by display order,
                        // connection order and xPpDia.
                        ldv.Sort = " Indr_Index, DispOrder, CnectOrder, xPpDia";
                        gdtGVRpt.DataSource = ldv;
                    }
                    break;

                case 5: //Ref to Option2(DataTable)
                    // Report 5 shows every matching row of Option2, whatever outdoor item is
                    // selected.
                    ldv = new DataView(g_wdtOption2);
                    // V2 leaves out Material_Kind 4; other series show kinds 3, 4 and 12.
                    // Make_Option2Data4FMMLSN produces tables holding kinds 3 and 12 plus its
                    // generated rows.
                    if (Utils._Series == enm_Series.V2.ToString())
                    {
                        ldv.RowFilter = "Material_Kind = 3 OR Material_Kind = 12";
                    }
                    else
                    {
                        ldv.RowFilter = "Material_Kind = 3 OR Material_Kind = 4 OR Material_Kind = 12";
                    }
                    gdtGVRpt.DataSource = ldv;
                    break;
                case 6: //Ref to UserOption(DataTable)
                    // Report 6 overrides the selection with fixed values, so it always lists the
                    // rows stored under Outdr_Index 0 and this Series literal.
                    ls_Series = "@@@";
                    ls_Key = "0";
                    ldv = new DataView(g_wdtUserOption);
                    ldv.RowFilter = "Outdr_Index = " + ls_Key + " And Series = '" + ls_Series + "'";
                    // Orders by the three Uoption level numbers before Uoption_No; report 7 uses
                    // the same order.
                    ldv.Sort = " Uoption_LNo, Uoption_MNo, Uoption_SNo, Uoption_No";
                    gdtGVRpt.DataSource = ldv;
                    break;
                // Same table and order as report 6, but filtered by the selected outdoor item.
                case 7: //Ref to UserOption(DataTable)
                    if (ls_Key == "")
                        gdtGVRpt.DataSource = null;
                    else
                    {
                        ldv = new DataView(g_wdtUserOption);
                        ldv.RowFilter = "Outdr_Index = " + ls_Key + " And Series = '" + ls_Series + "'";
                        ldv.Sort = " Uoption_LNo, Uoption_MNo, Uoption_SNo, Uoption_No";
                        gdtGVRpt.DataSource = ldv;
                    }
                    break;
            }

            // Turning off header sorting keeps rows in the DataView's Sort order. This runs after
            // binding, so it covers any column present once binding is done.
            foreach (DataGridViewColumn lo_Column in gdtGVRpt.Columns)
            {
                lo_Column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            // Keeps the list selection on the item whose key and series were used for the filter.
            this.evviren_ListView.selectItem = g_SelectItem.Index;
        }

        /// <summary>
        /// Shows the two inside-temperature columns only if some filtered indoor row has an
        /// INDR_Type of 30000 or more. With types 20010 and 31000 they are shown; with 20010 alone
        /// they are hidden. Under V2, xFlow is always hidden; other series leave every column as it
        /// is.
        /// </summary>
        private void dGVRpt_Header_Control(DataView pdtView)
        {
            Boolean bln_Flg = false;
            // Stops at the first qualifying row; an empty view leaves the flag false.
            for (int r = 0; r < pdtView.Count; r++)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtView[r]["INDR_Type"].ToString()) >= 30000)
                {
                    bln_Flg = true;
                    break;
                }
            }

            // Under V2 these columns exist only if Format_DGV_Indoor ran, since it adds them on
            // this same check.
            if (Utils._Series == enm_Series.V2.ToString())
            {
                gdtGVRpt.Columns["xFlow"].Visible = false;
                gdtGVRpt.Columns["xInsideTmp_C"].Visible = bln_Flg;
                gdtGVRpt.Columns["xInsideTmp_H"].Visible = bln_Flg;
            }
        }

        /// <summary>
        /// Sets each header to Message from the lookup rows, taking xIndex as a 1-based column
        /// position: xIndex 3 renames the third column, index 2. Rows whose xIndex converts to 0 or
        /// less are skipped, and no unit text is added.
        /// </summary>
        public void set_dGVRpt_Header_Material(int pi_Kind)
        {

            DataTable ldt_Header = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DataGridViewIndoor(gi_DisplayNo, 2, pi_Kind);          
            
            if(ldt_Header != null)
            {
                for(int i = 0 ; i < ldt_Header.Rows.Count; i++)
                {
                    int li_ColNo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldt_Header.Rows[i]["xIndex"].ToString());
                    // Only the lower bound is checked here, so every xIndex the lookup returns
                    // must be within the grid's column count.
                    if(li_ColNo - 1 >= 0)
                    {
                        gdtGVRpt.Columns[li_ColNo - 1].HeaderText = ldt_Header.Rows[i]["Message"].ToString();
                    }

                }
            }
        }

        /// <summary>
        /// Works like set_dGVRpt_Header_Material but adds a unit line. For a row with xIndex 5,
        /// li_ColNO becomes 4 and the fifth column's header becomes Message, a line break, then the
        /// text MakeReportUnit builds from UnitNo1 and UnitNo2. When that text is empty, the header
        /// is Message alone.
        /// </summary>
        public void set_dGVRpt_Header(int pi_Kind)
        {

            UnitConversion conUnit = new UnitConversion();
            DataTable ldt_Header = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DataGridViewIndoor(gi_DisplayNo, 2, pi_Kind);

            if(ldt_Header != null)
            {
                for(int i = 0 ; i < ldt_Header.Rows.Count; i++)
                {
                    // Subtracting one up front turns the 1-based xIndex into a grid index.
                    int li_ColNO = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldt_Header.Rows[i]["xIndex"].ToString()) - 1;
                    if (li_ColNO >= 0)
                    {
                        int li_UnitNo1 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldt_Header.Rows[i]["UnitNo1"].ToString());
                        int li_UnitNo2 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldt_Header.Rows[i]["UnitNo2"].ToString());
                        string ls_UnitMsg = conUnit.MakeReportUnit(li_UnitNo1, li_UnitNo2);
                        string ls_HeaderMsg = ldt_Header.Rows[i]["Message"].ToString();
                        if (ls_UnitMsg != "")
                            ls_HeaderMsg = ls_HeaderMsg + "\n" + ls_UnitMsg;
                        // Lookup rows past the last column are ignored: a grid with four columns
                        // leaves xIndex 5 unapplied.
                        if (gdtGVRpt.Columns.Count > li_ColNO)
                            gdtGVRpt.Columns[li_ColNO].HeaderText = ls_HeaderMsg;
                    }
                }
            }
        }

        /// <summary>
        /// Adds one list item per row of the first table in Utils._dstOutdoor, in DispOrder order,
        /// then selects index 0. Each item carries Outdr_Index as ItemKey and Series as ItemValue,
        /// which disp_Dataview later reads back through SelectItem.
        /// </summary>
        public void setOutdoor2ListView()
        {           
            // This guard checks the table set through DtblOutdoor; the items added below come from
            // Utils._dstOutdoor.
            if(g_wdtOutr.Rows.Count == 0)
                return;

            int li_SelNo = 0;
            int li_RcdCnt = 0;

            // The DataView gives a sorted walk without reordering the shared table.
            DataView dv = new DataView(Utils._dstOutdoor.Tables[0]);
            dv.Sort = "DispOrder";
            foreach (DataRowView drv in dv)
            {
                DataRow ldr_Row = drv.Row;

                ListViewItemEx li = new ListViewItemEx();
                
                li.Text = ldr_Row["Outdr_UName"].ToString();

                // The status number becomes the image index. Only rows at flg_Init are
                // reclassified below; any other status is used as it stands.
                int iFlg = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldr_Row["Outdr_Status"].ToString());
                if (iFlg == (int)enm_NmlPrc.flg_Init)
                {
                    CommonModule cm = new CommonModule();
                    // A result of -1 from the discontinuance check puts the item at flg_Lvl5 and
                    // skips the other flags.
                    if (cm.Is_Outdoor_Sales_discontinuance(Utils._Series, ldr_Row["Outdr_Index"].ToString()) == -1)
                    {
                        iFlg = (int)enm_NmlPrc.flg_Lvl5;
                    }
                    else
                    {
                        // Otherwise MA_Flag supplies the level, which the next test may still
                        // override.
                        iFlg = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldr_Row["MA_Flag"].ToString());

                        // A PercialFlg other than Jdg_Actv, or a PermissionRate above zero, forces
                        // flg_Lvl6. For example, a rate of 0.5 gives flg_Lvl6 whatever MA_Flag
                        // held.
                        if ((ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldr_Row["PercialFlg"].ToString()) != (int)enm_FreqAreaUse.Jdg_Actv) ||
                            (ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldr_Row["PermissionRate"].ToString()) > 0))
                        {
                            iFlg = (int)enm_NmlPrc.flg_Lvl6;
                        }
                    }
                }
                // Joins the PrtectFlag text and the level as strings, so PrtectFlag 1 with level 3
                // gives "13".
                li.Tag = ldr_Row["PrtectFlag"].ToString() + iFlg.ToString();
                // The level must be a valid index into the list's image lists for both icons.
                li.ImageIndex = iFlg;
                li.StateImageIndex = iFlg;  
  
                li.ItemKey = ldr_Row["Outdr_Index"].ToString();
                li.ItemValue = ldr_Row["Series"].ToString();

                evviren_ListView.AddItem(li);

                // The selection index is reset to 0 on every pass, so the first item in DispOrder
                // is the one selected after the loop.
                li_SelNo = 0;
                li_RcdCnt++;
            }
            evviren_ListView.AddcheckBox = false;
            evviren_ListView.selectItem = li_SelNo;

        }

        /// <summary>
        /// The Format_DGV_* methods clear and recreate the columns, discarding headers set earlier,
        /// so this must run after the matching Format call.
        /// </summary>
        public void change_dGVRpt_Header()
        {
            // Reports 1 and 4 get plain headers, and 2, 3 and 5 get headers with units. Reports 6
            // and 7 keep the headers that Format_DGV_UserOption sets.
            switch (gi_ReportNo)
            {
                case 1:
                    // The report number is also the kind passed to the header lookup.
                    set_dGVRpt_Header_Material(gi_ReportNo);
                    break;

                case 2:
                    set_dGVRpt_Header(gi_ReportNo);
                    break;

                case 3:
                    set_dGVRpt_Header(gi_ReportNo);
                    break;

                case 4:
                    set_dGVRpt_Header_Material(gi_ReportNo);
                    break;
                case 5:
                    set_dGVRpt_Header(gi_ReportNo);
                    break;

                default:
                    break;
            }            
        }

        /// <summary>
        /// Rebuilds six read-only text columns. For two of them the Name differs from the bound
        /// field (xModel shows as ModelCD, xQty as Quantity), and lookups by name use Name.
        /// </summary>
        public void Format_DGV_MaterialList()
        {
            gdtGVRpt.Columns.Clear();
            // Only this builder turns on column resizing. The others leave the setting as it is,
            // so it stays on for the same grid once this has run.
            gdtGVRpt.AllowUserToResizeColumns = true;

            DataGridViewTextBoxColumn ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "Item";
            ltcb_Comun.Name = "Item";
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 150;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "xModel";
            ltcb_Comun.Name = "ModelCD";
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 150;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "xQty";
            ltcb_Comun.Name = "Quantity";
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 80;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "Type";
            ltcb_Comun.Name = "Type";
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 170;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "Remarks1";
            ltcb_Comun.Name = "Remarks1";
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 150;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "Remarks2";
            ltcb_Comun.Name = "Remarks2";
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 150;
            gdtGVRpt.Columns.Add(ltcb_Comun);

        }

        /// <summary>
        /// Column order matters: the header setters rename by position, so inserting or moving a
        /// column shifts every later header.
        /// </summary>
        public void Format_DGV_Indoor()
        {
            gdtGVRpt.Columns.Clear();

            DataGridViewTextBoxColumn ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "INDR_UName";
            ltcb_Comun.Name = "Name";
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 110;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            // Pictures bound from xPicture are scaled with Zoom to fit the cell while keeping
            // their aspect ratio.
            DataGridViewImageColumn Img = new DataGridViewImageColumn();
            Img.DataPropertyName = "xPicture";
            Img.Name = "Image";
            Img.Width = 100;
            Img.ValuesAreIcons = false;
            Img.ImageLayout = DataGridViewImageCellLayout.Zoom;
            gdtGVRpt.Columns.Add(Img);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "xModel";
            ltcb_Comun.Name = "Model";
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 120;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "xCapaC";
            ltcb_Comun.Name = "RC C";
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 55;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "xCapaH";
            ltcb_Comun.Name = "RC H";
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 55;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "xTempC";
            ltcb_Comun.Name = "Temp C";
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 70;
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "xRqTC";
            ltcb_Comun.Name = "Rq TC";
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 55;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "xTC";
            ltcb_Comun.Name = "TC";
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 55;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "xRqSC";
            ltcb_Comun.Name = "Rq SC";
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 55;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "xSC";
            ltcb_Comun.Name = "SC";
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 55;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "xTempH";
            ltcb_Comun.Name = "Temp H";
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 55;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "xRqHC";
            ltcb_Comun.Name = "Rq HC";
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 55;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "xHC";
            ltcb_Comun.Name = "HC";
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 55;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "xAirFlow";
            ltcb_Comun.Name = "xAirFlow";
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 80;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "xSp";
            ltcb_Comun.Name = "Sp";
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 50;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "xSound";
            ltcb_Comun.Name = "Sound";
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 50;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "xMCA";
            ltcb_Comun.Name = "MCA";
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 50;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "xWHD";
            ltcb_Comun.Name = "WxHxD";
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 100;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "xWeight";
            ltcb_Comun.Name = "Weight";
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 55;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            // The three extra columns exist only for V2, which is exactly when
            // dGVRpt_Header_Control looks them up by name.
            if(Utils._Series == enm_Series.V2.ToString()) 
            {
                ltcb_Comun = new DataGridViewTextBoxColumn();
                ltcb_Comun.DataPropertyName = "xFlow";
                ltcb_Comun.Name = "xFlow";
                ltcb_Comun.ReadOnly = true;
                ltcb_Comun.Width = 120;
                // Starts hidden, and dGVRpt_Header_Control hides it again after each V2 filter.
                ltcb_Comun.Visible = false;
                ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gdtGVRpt.Columns.Add(ltcb_Comun);

                ltcb_Comun = new DataGridViewTextBoxColumn();
                ltcb_Comun.DataPropertyName = "xInsideTmp_C";
                ltcb_Comun.Name = "xInsideTmp_C";
                ltcb_Comun.ReadOnly = true;
                ltcb_Comun.Width = 90;
                // Shown by default; dGVRpt_Header_Control later switches it according to
                // INDR_Type.
                ltcb_Comun.Visible = true;
                ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gdtGVRpt.Columns.Add(ltcb_Comun);

                ltcb_Comun = new DataGridViewTextBoxColumn();
                ltcb_Comun.DataPropertyName = "xInsideTmp_H";
                ltcb_Comun.Name = "xInsideTmp_H";
                ltcb_Comun.ReadOnly = true;
                ltcb_Comun.Width = 90;
                ltcb_Comun.Visible = true;
                ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gdtGVRpt.Columns.Add(ltcb_Comun);
            }
        }

        /// <summary>
        /// Builds the outdoor columns. EER2 and COP2 are always added but are visible only when
        /// Does_Disp_COP2 approves the District and Dst_Zone of the first preference row, so column
        /// positions used by header renaming stay the same either way.
        /// </summary>
        public void Format_DGV_Outdoor()
        {
            // V4.3C /a --------------------------->>>>
            DataAccess_Class da = new DataAccess_Class();
            // Reads row 0, so Utils._dtPrefernce must hold at least one row.
            bool Disp_COP2 = da.Does_Disp_COP2(Utils._dtPrefernce.Rows[0]["District"].ToString(),
                                          Utils._dtPrefernce.Rows[0]["Dst_Zone"].ToString());

            // V4.3C /a ---------------------------<<<<

            gdtGVRpt.Columns.Clear();
            
            DataGridViewImageColumn Img = new DataGridViewImageColumn();
            Img.DataPropertyName = "xPicture";
            Img.Name = "Image";
            Img.Width = 100;
            Img.ValuesAreIcons = false;
            Img.ImageLayout = DataGridViewImageCellLayout.Zoom;
            gdtGVRpt.Columns.Add(Img);

            DataGridViewTextBoxColumn ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "ModelName";
            ltcb_Comun.Name = "Model";
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 100;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "Component";
            ltcb_Comun.Name = "Combination";
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 80;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "xEER";
            ltcb_Comun.Name = "EER";
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 50;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            // V4.3C /a --------------------------->>>>
            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "xEER2";
            ltcb_Comun.Name = "EER2";
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 50;            
            ltcb_Comun.Visible = Disp_COP2;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            // V4.3C /a ---------------------------<<<<
            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "xCOP";
            ltcb_Comun.Name = "COP";
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 50;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            // V4.3C /a --------------------------->>>>
            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "xCOP2";
            ltcb_Comun.Name = "COP2";
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 50;            
            ltcb_Comun.Visible = Disp_COP2;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            // V4.3C /a ---------------------------<<<<

            ltcb_Comun = new DataGridViewTextBoxColumn();
            // Binds ActConnect under the name Comb.
            ltcb_Comun.DataPropertyName = "ActConnect";
            ltcb_Comun.Name = "Comb";
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 50;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "RptC_Capa";
            ltcb_Comun.Name = "RC C";
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 55;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "RptH_Capa";
            ltcb_Comun.Name = "RC H";
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 55;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "Temp_C";
            ltcb_Comun.Name = "Temp C";
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 70;
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "ActCapa_C";
            ltcb_Comun.Name = "TC";
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 55;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "Temp_H";
            ltcb_Comun.Name = "Temp H";
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 70;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "ActCapa_H";
            ltcb_Comun.Name = "HC";
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 55;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "xMCA";
            ltcb_Comun.Name = "MCA";
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 50;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "xMFA";
            ltcb_Comun.Name = "MFA";
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 50;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "xWHD";
            ltcb_Comun.Name = "WxHxD";
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 100;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "xWeight";
            ltcb_Comun.Name = "Weight";
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 55;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "xRefrig";
            ltcb_Comun.Name = "Refrigent";
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 80;
            gdtGVRpt.Columns.Add(ltcb_Comun);
        }

        /// <summary>
        /// Same fields as the material list with an Indoor column in front, so every lookup
        /// position here is one more than in Format_DGV_MaterialList.
        /// </summary>
        public void Format_DGV_Option1()
        {
            gdtGVRpt.Columns.Clear();

            DataGridViewTextBoxColumn ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "Indoor";
            ltcb_Comun.Name = "Indoor";
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 110;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "Item";
            ltcb_Comun.Name = "Item";
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 150;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "xModel";
            ltcb_Comun.Name = "Model";
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 120;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "xQty";
            ltcb_Comun.Name = "Quantity";
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 80;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "Type";
            ltcb_Comun.Name = "Type";
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 170;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "Remarks1";
            ltcb_Comun.Name = "Remarks1";
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 150;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "Remarks2";
            ltcb_Comun.Name = "Remarks2";
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 150;
            gdtGVRpt.Columns.Add(ltcb_Comun);

        }

        /// <summary>
        /// Binds ModelCD, Quantity, Type, Item, xWHD and xWeight, the fields
        /// Make_Option2Data4FMMLSN fills for its generated rows.
        /// </summary>
        public void Format_DGV_Option2()
        {
            gdtGVRpt.Columns.Clear();

            DataGridViewTextBoxColumn ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "Item";
            ltcb_Comun.Name = "Item";
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 150;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "ModelCD";
            ltcb_Comun.Name = "Model";
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 120;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "Quantity";
            ltcb_Comun.Name = "Quantity";
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 70;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "Type";
            ltcb_Comun.Name = "Type";
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 170;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "xWHD";
            ltcb_Comun.Name = "WxHxD";
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 120;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "xWeight";
            ltcb_Comun.Name = "Weight";
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 70;
            gdtGVRpt.Columns.Add(ltcb_Comun);

        }

        /// <summary>
        /// Header texts are set at build time from Get_Language with fixed message numbers, rather
        /// than from the position lookup.
        /// </summary>
        public void Format_DGV_UserOption()
        {
            gdtGVRpt.Columns.Clear();

            DataGridViewTextBoxColumn ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "Option_MMsg";
            ltcb_Comun.Name = "Option_MMsg";
            ltcb_Comun.HeaderText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(7020);
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 180;           
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "Option_SMsg";
            ltcb_Comun.Name = "Option_SMsg";
            ltcb_Comun.HeaderText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(7021);
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 180;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "Option_Msg";
            ltcb_Comun.Name = "Option_Msg";
            ltcb_Comun.HeaderText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(38);
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 180;
            gdtGVRpt.Columns.Add(ltcb_Comun);

            ltcb_Comun = new DataGridViewTextBoxColumn();
            ltcb_Comun.DataPropertyName = "Nos";
            // Bound to Nos but named Quantity.
            ltcb_Comun.Name = "Quantity";
            ltcb_Comun.HeaderText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(979);
            ltcb_Comun.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ltcb_Comun.ReadOnly = true;
            ltcb_Comun.Width = 80;
            gdtGVRpt.Columns.Add(ltcb_Comun);

        }

        /// <summary>
        /// Clears both labels first so they stay empty when Utils._dtProject has no rows; otherwise
        /// only its first row is shown.
        /// </summary>
        public void Disp_ProjectInfo(Label lbl_Project, Label lbl_MngNo)
        {
            lbl_Project.Text = "";
            lbl_MngNo.Text = "";

            if (Utils._dtProject.Rows.Count > 0)
            {
                lbl_Project.Text = Utils._dtProject.Rows[0]["PRJ_Name"].ToString();
                lbl_MngNo.Text = Utils._dtProject.Rows[0]["ManageNo"].ToString();
            }
        }

        /// <summary>
        /// Returns a new table with the input's schema. It holds, in this order, the input rows of
        /// series ps_Series with Material_Kind 3, then those with Material_Kind 12, then one
        /// generated row per T_MaterialDetail row for FMM_LSN. Two kind-3 rows, one kind-12 row and
        /// one detail row give four rows; the input table is only read.
        /// </summary>
        public DataTable Make_Option2Data4FMMLSN(string ps_Series, DataTable pdttbl)
        {
            DataAccessIF_Class dac = new DataAccessIF_Class();

            // Clone copies the columns and constraints but no rows.
            DataTable dt = pdttbl.Clone();
            dt.Clear();

            // Selected rows are copied value by value through ItemArray, so the result holds new
            // rows and the input keeps its own.
            DataRow[] dr = pdttbl.Select("Series = " + Utils.StringAdd(ps_Series) + " And Material_Kind = 3");
            for (int ii = 0; ii < dr.Length; ii++)
            {
                DataRow dr1 = dt.NewRow();
                dr1.ItemArray = dr[ii].ItemArray;
                dt.Rows.Add(dr1);
            }

            // Kind 12 rows follow all kind 3 rows, and the result is not sorted afterwards.
            dr = pdttbl.Select("Series = " + Utils.StringAdd(ps_Series) + " And Material_Kind = 12");
            for (int ii = 0; ii < dr.Length; ii++)
            {
                DataRow dr1 = dt.NewRow();
                dr1.ItemArray = dr[ii].ItemArray;
                dt.Rows.Add(dr1);
            }

            // Detail rows are fetched for the literal key -100, and each becomes one extra row
            // below.
            DataTable dt_Ctrl = dac.Get_T_MaterialDetail(ps_Series, "-100", (int)enm_Material.FMM_LSN);
            foreach (DataRow dr_Ctrl in dt_Ctrl.Rows)
            {
                string ls_RCTypeName = "";
                // An empty RCTypeName result falls back to the material list message.
                DataTable dt_Type = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_RCTypeName(
                                        ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_Ctrl["TypeNo"].ToString()));
                if (dt_Type.Rows.Count > 0)
                    ls_RCTypeName = dt_Type.Rows[0]["RCTypeName"].ToString();

                string ls_Name = "";
                // Same call on every pass: ls_Name fills Item, and ls_Message is the fallback for
                // Type.
                string ls_Message = ClsSTC_GLB.STC_GLB.mgo_Dba.get_MaterialListMsg((int)enm_Material.FMM_LSN, out ls_Name);
                if (ls_RCTypeName == "")
                    ls_RCTypeName = ls_Message;

                DataRow dr_wk = dt.NewRow();
                dr_wk["Series"] = dr_Ctrl["Series"].ToString();
                // Numeric fields go through Cnvrt_int before being stored in the typed columns.
                dr_wk["Material_Kind"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_Ctrl["Material_Kind"].ToString());
                dr_wk["UnitCD"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_Ctrl["UnitCD"].ToString());
                dr_wk["ModelCD"] = dr_Ctrl["ModelCD"].ToString();
                dr_wk["Quantity"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_Ctrl["Quantity"].ToString());
                dr_wk["Type"] = ls_RCTypeName;
                dr_wk["Item"] = ls_Name;
                // The input schema must contain every column assigned here, or the indexer throws.
                // Text fields are blanked and DispOrder is set to 0 for generated rows.
                dr_wk["Remarks1"] = "";
                dr_wk["Remarks2"] = "";
                dr_wk["xWHD"] = "";
                dr_wk["xWeight"] = "";
                dr_wk["DispOrder"] = 0;
                dt.Rows.Add(dr_wk);
            }

            return dt;
        }

    }
}
