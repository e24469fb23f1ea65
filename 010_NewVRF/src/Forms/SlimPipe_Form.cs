/*
 * Compares refrigerant piping for one outdoor unit before and after slim-pipe sizing, and shows
 * the result in a grid above an explanatory text. A caller passes the outdoor row and the indoor
 * table through the write-only properties, then shows the form. Load builds the grid columns,
 * headers, caption and condition text, and the first Activated or Shown then runs
 * Calclate_PipeSize once. That method sizes the pipes normally, checks the limits, and stores the
 * per-diameter length sums and refrigerant charge; it then re-sizes with slim pipe and stores them
 * again. Set_DispDatatable merges both results into gdt_DispPipe, which becomes the grid's data
 * source, and PipeLength and TotalRefg expose the non-slim results afterwards.
 */
using System.Windows.Forms;
using System.IO.Compression;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data;
using System.Drawing.Design;
using ClosedXML.Excel;
using ClosedXML;
using Ionic.Zip;

namespace NewVRF.Forms
{
    public partial class SlimPipe_Form : Form
    {
        /// <summary>
        /// Calculation helpers used by every method here; UCP keeps its piping state from call to
        /// call inside Calclate_PipeSize, so the order of those calls matters.
        /// </summary>
        Modure.Outdoor_Capa_Class Occ = new Modure.Outdoor_Capa_Class();
        Modure.UnitCapaChange_Piping UCP = new Modure.UnitCapaChange_Piping();
        Modure.CF_Piping gCF_Piping = new Modure.CF_Piping();
        Modure.UnitConversion UC = new Modure.UnitConversion();
        Modure.DrawPiping _drawP = new Modure.DrawPiping();
        /// <summary>
        /// Per-diameter length sums read after normal sizing; Set_DispDatatable may rewrite the
        /// PipeDia strings in this table.
        /// </summary>
        DataTable gdt_PipeLength = new DataTable();
        /// <summary>
        /// The same kind of sums, read after slim sizing.
        /// </summary>
        DataTable gdt_PipeLength_Slim = new DataTable();
        /// <summary>
        /// Rows shown in the grid, built fresh by Make_DispDatatable on each slim run.
        /// </summary>
        DataTable gdt_DispPipe = new DataTable();

        /// <summary>
        /// True from Load until the first Activated or Shown handler runs, so the calculation runs
        /// once per load and not on every reactivation.
        /// </summary>
        bool gb_Init;
        /// <summary>
        /// Screen number used for the header and caption lookups; Load sets it to 2.
        /// </summary>
        int gi_DisplayNo;
        DataRow gdtRowOutr;
        DataTable gdt_Indoor;
        /// <summary>
        /// Refrigerant charge from normal sizing, not from the slim run.
        /// </summary>
        double gd_CalcTotalRefg;

        public SlimPipe_Form()
        {
            InitializeComponent();
            this.Load += new EventHandler(SlimPipe_Form_Load);     // Load Event 선언
            this.Activated += new EventHandler(SlimPipe_Form_Activated);     // Activated Event 선언
            // Mono raises no Activated without a window manager; Shown runs the same first start (guarded by the flag).
            this.Shown += new EventHandler(SlimPipe_Form_Activated);
        }

        /// <summary>
        /// Both Activated and Shown lead here, and only the first call after Load does any work.
        /// The flag is cleared before the calculation starts, so an activation raised while it runs
        /// does not start it a second time.
        /// </summary>
        void SlimPipe_Form_Activated(object sender, EventArgs e)
        {
            if (gb_Init == true)
            {
                Cursor.Current = Utils.WaitCursol(true);
                gb_Init = false;
                Calclate_PipeSize(true);
                Cursor.Current = Utils.WaitCursol(false);
            }
            gb_Init = false;
        }

        /// <summary>
        /// Load runs before Activated and Shown, so the columns exist and the flag is set before
        /// the first calculation binds data. The columns must be built before the headers are set,
        /// because headers are assigned by column position.
        /// </summary>
        void SlimPipe_Form_Load(object sender, EventArgs e)
        {
            gb_Init = true;
            gi_DisplayNo = 2;
            Format_DGV_MateriaList();
            set_Datagrid_Header_Material();
            disp_Controls_Caption();
            Disp_Comment();
        }

        #region DataBind
        /// <summary>
        /// Write-only inputs that must be set before the form is shown, since the first activation
        /// reads them. OutdoorSystemizedCalc receives gdt_Indoor by ref and may replace it.
        /// </summary>
        public DataRow dtRowOutoor
        {
            set { gdtRowOutr = value; }
        }
        public DataTable dtIndoor
        {
            set { gdt_Indoor = value; }
        }
        /// <summary>
        /// Non-slim length sums; if the calculation returned early, this is still the table from
        /// construction. Its PipeDia values may carry the leading space added in Set_DispDatatable.
        /// </summary>
        public DataTable PipeLength
        {
            get { return gdt_PipeLength; }
        }
        public double TotalRefg
        {
            get { return gd_CalcTotalRefg; }
        }
        #endregion

        /// <summary>
        /// Runs normal sizing first, so its sums and charge are captured before UCP switches to
        /// slim mode. It returns quietly, leaving the grid unbound, when there are no indoor pipe
        /// lengths, when the indoor count and lengths disagree, or when realActPLength exceeds the
        /// condition-2 limit. With wb_DoSlim false, only the normal results are stored.
        /// </summary>
        public void Calclate_PipeSize(bool wb_DoSlim)
        {
            // Reset on each call, so repeated runs start from the same coefficients.
            Occ.PipeLength_Coeff_C = 0;
            Occ.PipeLength_Coeff_H = 0;
            Occ.OutdoorSystemizedCalc(gdtRowOutr, ref gdt_Indoor);
            // Slim mode stays off for the baseline sizing and is switched on only inside the slim
            // branch.
            UCP.Slim_Pipe = false;
            UCP.dtRowOutoor = gdtRowOutr;
            UCP.dtIndoor = gdt_Indoor;
            UCP.Calc_Pipe_Dia();
            if (UCP.IndoorPipeLengthNos == 0) { return; }
            if (UCP.Compare_IndoorNos_PPLength() == false) { return; }
            if (Check_SlimLmitLength( ClsSTC_GLB.STC_GLB.Cnvrt_Double(gdtRowOutr["realActPLength"].ToString())) == false ) { return; }

            UCP.set_PipeDia2TPipeLength();
            // Read right after set_PipeDia2TPipeLength, so it reflects the normal diameters; the
            // same pair of calls is repeated after slim sizing to get the second result.
            gdt_PipeLength = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Sum_T_PipeLength(gdtRowOutr["Outdr_Index"].ToString(), Utils._Series);

            //Total refrigerant charge calculation
            double ld_TotalRefg = gCF_Piping.Calc_RefrigerantCharge(gdtRowOutr["Outdr_Index"].ToString(), gdtRowOutr["Outdr_Model"].ToString(), ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdtRowOutr["stopNos"].ToString()));
            // Stored before slim sizing, so TotalRefg reports the charge for normal piping.
            gd_CalcTotalRefg = ld_TotalRefg;

            if (wb_DoSlim == true)
            {
                // Slim_Pipe
                UCP.Calc_ActualPPLength();
                // Order matters here: actual lengths are computed, slim mode is turned on, then
                // slim diameters and slim lengths are derived from that state.
                UCP.Slim_Pipe = true;
                UCP.Slim_Piping();
                UCP.Slim_Pipe_Length();

                UCP.set_PipeDia2TPipeLength();
                gdt_PipeLength_Slim = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Sum_T_PipeLength(gdtRowOutr["Outdr_Index"].ToString(), Utils._Series);

                //Total refrigerant charge calculation
                double ld_TotalRefg_Slim = gCF_Piping.Calc_RefrigerantCharge(gdtRowOutr["Outdr_Index"].ToString(), gdtRowOutr["Outdr_Model"].ToString(), ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdtRowOutr["stopNos"].ToString()));

                // The slim charge comes from the same call as the normal one, only after slim
                // sizing, so the two differ only by the slim change.
                Set_DispDatatable(ld_TotalRefg, ld_TotalRefg_Slim);

                // The grid is bound only here, so a run without slim sizing or one that returned
                // early leaves it empty.
                dataGridViewEx1.DataSource = gdt_DispPipe;
            }

        }

        /// <summary>
        /// Returns true only when condition set 2 has a row and the length is at most its Length1;
        /// an empty condition table rejects every system. Example: with Length1 50, a
        /// realActPLength of 50 passes and 50.1 fails.
        /// </summary>
        private bool Check_SlimLmitLength(double pd_realActPLength)
        {
            bool result = false;

            DataTable ldtMessage = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn(2);
            if (ldtMessage.Rows.Count > 0)
            {
                double ld_parameter1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldtMessage.Rows[0]["Length1"].ToString()); 

                if (pd_realActPLength <= ld_parameter1)
                {
                    result = true;
                }
            }
            
            return result;
        }

        /// <summary>
        /// Builds one grid row for each distinct pipe diameter found in either result, then a
        /// total-length row and a refrigerant-charge row. The diameter list starts with every
        /// normal diameter in table order and gains slim-only diameters through Set_PipeList. Rows
        /// are looked up by exact PipeDia string, so the list and both tables must hold identical
        /// strings.
        /// </summary>
        private void Set_DispDatatable( double pd_CalcTotalRefg, double pd_CalcTotalRefg_Slim)
        {
            List<string> llstPipeSize = new List<string>();

            for (int inx = 0; inx < gdt_PipeLength.Rows.Count; inx++)
            {
                string ls_PipeDia = Utils.ConvertLocalDecimalSeparator(gdt_PipeLength.Rows[inx]["PipeDia"].ToString());
                //english 센티 모드일때, 리스트 앞에 가상 스페이스바 추가해주면서 공간확보
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 0 &&
                    ClsSTC_GLB.STC_GLB.Cnvrt_Double(ls_PipeDia) < 10)
                {
                    // When the Piping preference is 0 and the value is below 10, a leading space
                    // is added. Writing it back into the table keeps the later Select on PipeDia
                    // matching the list entry; for example, "9.52" becomes " 9.52" in both places.
                    ls_PipeDia = " " + ls_PipeDia.Trim();
                    gdt_PipeLength.Rows[inx]["PipeDia"] = ls_PipeDia;
                }

                llstPipeSize.Add(ls_PipeDia);
            }

            for (int inx = 0; inx < gdt_PipeLength_Slim.Rows.Count; inx++)
            {
                string ls_PipeDia = Utils.ConvertLocalDecimalSeparator(gdt_PipeLength_Slim.Rows[inx]["PipeDia"].ToString());
                //english 센티 모드일때, 리스트 앞에 가상 스페이스바 추가해주면서 공간확보
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 0 &&
                    ClsSTC_GLB.STC_GLB.Cnvrt_Double(ls_PipeDia) < 10)
                {
                    ls_PipeDia = " " + ls_PipeDia.Trim();
                    gdt_PipeLength_Slim.Rows[inx]["PipeDia"] = ls_PipeDia;
                }

                // Slim diameters already in the list are skipped, so each size gets exactly one
                // row.
                Set_PipeList(ls_PipeDia, ref llstPipeSize);
            }

            double ld_SumDiff = 0;

            gdt_DispPipe = Make_DispDatatable();
            for (int inx = 0; inx < llstPipeSize.Count; inx++)
            {
                DataRow lrw = gdt_DispPipe.NewRow();

                lrw["Index"] = inx +1;
                lrw["PipeSize"] = llstPipeSize[inx];

                // A size missing from one result leaves that numeric column DBNull in the new row.
                DataRow[] ldr = gdt_PipeLength.Select(string.Format("PipeDia = '{0}'", llstPipeSize[inx]));
                if (ldr.Length > 0)
                {
                    lrw["Length"] = ldr[0]["Sum_Plength"];
                }

                ldr = gdt_PipeLength_Slim.Select(string.Format("PipeDia = '{0}'", llstPipeSize[inx]));
                if (ldr.Length > 0)
                {
                    lrw["SlmLength"] = ldr[0]["Sum_Plength"];
                }

                // Diff is slim minus normal, so a positive value means the slim run uses more
                // length of that diameter. Example: Length 10 and SlmLength 12.5 give a Diff of
                // 2.5.
                lrw["Diff"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(lrw["SlmLength"].ToString()) - ClsSTC_GLB.STC_GLB.Cnvrt_Double(lrw["Length"].ToString());

                lrw["xLength"] = UC.CnvertActLemgth(ClsSTC_GLB.STC_GLB.Cnvrt_Double(lrw["Length"].ToString()));
                lrw["xSlmLength"] = UC.CnvertActLemgth(ClsSTC_GLB.STC_GLB.Cnvrt_Double(lrw["SlmLength"].ToString()));

                string ls_sign = "";
                double ld_Diff = ClsSTC_GLB.STC_GLB.Cnvrt_Double(lrw["Diff"].ToString());

                // Negative differences are shown as "-" followed by the formatted absolute value
                // and are left out of ld_SumDiff; only zero or positive differences add to the
                // total. Example: a Diff of -2 shows as "-" plus the formatted 2, and ld_SumDiff
                // is unchanged.
                if(ld_Diff < 0)
                {
                    ls_sign = "-";
                    ld_Diff = Math.Abs(ld_Diff);
                }
                else
                {
                    ld_SumDiff += ld_Diff;
                }

                lrw["xDiff"] = ls_sign + UC.CnvertActLemgth(ld_Diff);

                gdt_DispPipe.Rows.Add(lrw);
            }

            // The total-length row fills only the display columns; Length, SlmLength and Diff stay
            // DBNull.
            DataRow ldrTotal = gdt_DispPipe.NewRow();
            
            ldrTotal["Index"] = llstPipeSize.Count + 1;
            ldrTotal["PipeSize"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(998); //Total Length
            ldrTotal["xLength"] = "";
            ldrTotal["xSlmLength"] = "";
            ldrTotal["xDiff"] = UC.CnvertActLemgth(ld_SumDiff);

            gdt_DispPipe.Rows.Add(ldrTotal);

            //Total refrigerant charge
            ldrTotal = gdt_DispPipe.NewRow();

            // Both summary rows get the same Index, one past the last diameter row.
            ldrTotal["Index"] = llstPipeSize.Count + 1;
            ldrTotal["PipeSize"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(119) + " " + makeDGVUnit(10, 0); // Total 
            ldrTotal["Length"] = pd_CalcTotalRefg;
            ldrTotal["SlmLength"] = pd_CalcTotalRefg_Slim;
            // Here the difference is normal minus slim, the reverse of the per-diameter rows, and
            // it is formatted as a weight without the sign handling used above.
            ldrTotal["Diff"] = pd_CalcTotalRefg - pd_CalcTotalRefg_Slim;

            ldrTotal["xLength"] = UC.CnvertActWeight(pd_CalcTotalRefg);
            ldrTotal["xSlmLength"] = UC.CnvertActWeight(pd_CalcTotalRefg_Slim);
            ldrTotal["xDiff"] = UC.CnvertActWeight(pd_CalcTotalRefg - pd_CalcTotalRefg_Slim);

            gdt_DispPipe.Rows.Add(ldrTotal);


        }

        /// <summary>
        /// The x-prefixed columns hold the formatted strings the grid shows; Length, SlmLength and
        /// Diff keep the raw numbers used for the difference arithmetic.
        /// </summary>
        private DataTable Make_DispDatatable()
        {
            DataTable _dtTable = new DataTable
            {
                Columns = {
                    { "Index",      typeof(System.Int32) },
                    { "PipeSize",      typeof(System.String) },
                    { "xLength",      typeof(System.String) },
                    { "xSlmLength",      typeof(System.String) },
                    { "xDiff",      typeof(System.String) },
                    { "Length",      typeof(System.Double) },
                    { "SlmLength",      typeof(System.Double) },
                    { "Diff",      typeof(System.Double) }
                                 }
            };

            return _dtTable;
        }

        /// <summary>
        /// Adds PipeDia only if no exact string match exists, then sorts the whole list. When no
        /// slim-only size appears, the list keeps the normal table's row order without sorting.
        /// </summary>
        private void Set_PipeList(string PipeDia, ref List<string> pLst)
        {
            bool lb_SameData = false;
            for (int inx = 0; inx < pLst.Count; inx++)
            {
                if (pLst[inx] == PipeDia)
                {
                    lb_SameData = true;
                    break;
                }
            }
            if (lb_SameData == false)
            {
                pLst.Add(PipeDia);
                pLst.Sort();
            }
        }

        #region DataGrid

        /// <summary>
        /// Columns bind to gdt_DispPipe by DataPropertyName, and their order fixes the positions
        /// that set_Datagrid_Header_Material addresses. Column resizing is turned back on here,
        /// although the designer set it off.
        /// </summary>
        private void Format_DGV_MateriaList()
        {
            dataGridViewEx1.Columns.Clear();
            dataGridViewEx1.AllowUserToResizeColumns = true;

            // Index
            DataGridViewTextBoxColumn lDgvtxt = new DataGridViewTextBoxColumn() { DataPropertyName = "Index", Name = "Index", ReadOnly = true, Width = 10, Visible =false };
            // Hidden, but kept as position 0, so the visible columns start at index 1.
            dataGridViewEx1.Columns.Add(lDgvtxt);

            //Total PIPE
            lDgvtxt = new DataGridViewTextBoxColumn() { DataPropertyName = "PipeSize", Name = "PipeSize", ReadOnly = true, Width = 160 };
            dataGridViewEx1.Columns.Add(lDgvtxt);

            // 우측정렬
            lDgvtxt = new DataGridViewTextBoxColumn() { DataPropertyName = "xLength", Name = "xLength", ReadOnly = true, Width = 120};
            lDgvtxt.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewEx1.Columns.Add(lDgvtxt);

            lDgvtxt = new DataGridViewTextBoxColumn() { DataPropertyName = "xSlmLength", Name = "xSlmLength", ReadOnly = true, Width = 120 };
            lDgvtxt.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewEx1.Columns.Add(lDgvtxt);

            lDgvtxt = new DataGridViewTextBoxColumn() { DataPropertyName = "xDiff", Name = "xDiff", ReadOnly = true, Width = 120 };
            lDgvtxt.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewEx1.Columns.Add(lDgvtxt);
        }

        /// <summary>
        /// Header texts come from a lookup keyed by screen number, 2 and grid kind 4. Each row's
        /// xIndex is a 1-based column position, so xIndex 2 titles the PipeSize column, and rows
        /// with xIndex 0 or less are skipped. A unit in parentheses is appended when makeDGVUnit
        /// returns one.
        /// </summary>
        private void set_Datagrid_Header_Material()
        {
            int li_GridKind = 4;

            DataTable ldtHeader = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DataGridViewIndoor(gi_DisplayNo, 2, li_GridKind);

            if (ldtHeader != null)
            {
                for (int li_Row = 0; li_Row < ldtHeader.Rows.Count; li_Row++)
                {
                    int li_Col = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldtHeader.Rows[li_Row]["xIndex"].ToString()) - 1;

                    if (li_Col >= 0)
                    {
                        int li_UnitNo1 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldtHeader.Rows[li_Row]["UnitNo1"].ToString());
                        int li_UnitNo2 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldtHeader.Rows[li_Row]["UnitNo2"].ToString());
                        string ls_Unit = makeDGVUnit(li_UnitNo1, li_UnitNo2);
                        string ls_ColumnTitel = ldtHeader.Rows[li_Row]["Message"].ToString();
                        if (ls_Unit != "") { ls_ColumnTitel = ls_ColumnTitel + " " + ls_Unit; }
                        dataGridViewEx1.Columns[li_Col].HeaderText = ls_ColumnTitel;

                    }
                }
            }
        }

        /// <summary>
        /// Only wi_Unit1 selects the unit: it indexes Utils._strPref to find a preference column,
        /// whose value chooses the unit text. It returns an empty string when wi_Unit1 is 0 or
        /// less, which lets callers skip the append.
        /// </summary>
        private string makeDGVUnit(int wi_Unit1, int wi_Unit2)
        {
            DataRow rowpref = Utils._dtPrefernce.Rows[0];
            string ls_Unit = "";

            if (wi_Unit1 > 0)
            {
                int li_u1 = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, rowpref[Utils._strPref[wi_Unit1]].ToString());
                ls_Unit = Utils.Get_stringUnit(wi_Unit1, li_u1, 0);
                ls_Unit = "(" + ls_Unit + ")";
            }

            return ls_Unit;
        }
            #endregion

        #region 정보표시
        /// <summary>
        /// Builds the condition text in four numbered sections from language strings. Each {0}
        /// placeholder gets a length from condition sets 1 to 4, converted by CnvertActLemgth, plus
        /// the length unit from preference column _strPref[5]. If a condition table has no rows,
        /// the parameters keep the previous set's value (or 0 at first), so the message shows that
        /// value. int.Parse throws if that preference cell is not an integer.
        /// </summary>
        private void Disp_Comment()
        {
            DataTable ldtMessage;
            double ld_parameter1 = 0;
            double ld_parameter2 = 0;
            double ld_parameter3 = 0;

            richTextBox1.Clear();
            string ls_DispMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(989) + "\r\n\r\n"; // {slim pipe info}
            ls_DispMsg = ls_DispMsg + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(990) + "\r\n"; // {0} Maximum Allowable Piping Length condition
            ls_DispMsg = ls_DispMsg + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(991) + "\r\n"; // ① Slim Pipe가 가능한 모델

            ldtMessage = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn(1);
            if (ldtMessage.Rows.Count > 0)
            {
                ld_parameter1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldtMessage.Rows[0]["Length1"].ToString());
                
            }
            string ls_Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(992);  // [{1}] must be have the condition of {2} or less.
            ls_Msg = string.Format(ls_Msg, UC.CnvertActLemgth(ld_parameter1) + Utils.getUnitDescription(3, int.Parse(Utils._dtPrefernce.Rows[0][Utils._strPref[5]].ToString())));
            ls_DispMsg = ls_DispMsg + ls_Msg + "\r\n\r\n";

            ls_DispMsg = ls_DispMsg + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(993) + "\r\n"; // ② Slim Pipe를 적용 가능한 배관 유형

            ldtMessage = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn(2);
            if (ldtMessage.Rows.Count > 0)
            {
                ld_parameter1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldtMessage.Rows[0]["Length1"].ToString());
                ld_parameter2 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldtMessage.Rows[0]["Length2"].ToString());
            }
            ls_Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(999);
            ls_Msg = string.Format(ls_Msg, UC.CnvertActLemgth(ld_parameter1) + Utils.getUnitDescription(3, int.Parse(Utils._dtPrefernce.Rows[0][Utils._strPref[5]].ToString())));
            ls_DispMsg = ls_DispMsg +  ls_Msg +  "\r\n";

            ls_Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1000);
            ls_Msg = string.Format(ls_Msg, UC.CnvertActLemgth(ld_parameter2) + Utils.getUnitDescription(3, int.Parse(Utils._dtPrefernce.Rows[0][Utils._strPref[5]].ToString())));
            ls_DispMsg = ls_DispMsg + ls_Msg + "\r\n\r\n";
            //----------------------------------------------------------

            ls_DispMsg = ls_DispMsg + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1019) + "\r\n"; // ③ Slim Pipe가 아닌 기준 배관 길이

            ldtMessage = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn(3);
            if (ldtMessage.Rows.Count > 0)
            {
                ld_parameter1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldtMessage.Rows[0]["Length1"].ToString());
                ld_parameter2 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldtMessage.Rows[0]["Length2"].ToString());
                ld_parameter3 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldtMessage.Rows[0]["Length3"].ToString());
            }
            ls_Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1020);
            ls_Msg = string.Format(ls_Msg, UC.CnvertActLemgth(ld_parameter1) + Utils.getUnitDescription(3, int.Parse(Utils._dtPrefernce.Rows[0][Utils._strPref[5]].ToString())));
            ls_DispMsg = ls_DispMsg + ls_Msg + "\r\n";

            ls_Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1021);
            ls_Msg = string.Format(ls_Msg, UC.CnvertActLemgth(ld_parameter2) + Utils.getUnitDescription(3, int.Parse(Utils._dtPrefernce.Rows[0][Utils._strPref[5]].ToString())));
            ls_DispMsg = ls_DispMsg + ls_Msg + "\r\n";

            ls_Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1022);
            ls_Msg = string.Format(ls_Msg, UC.CnvertActLemgth(ld_parameter3) + Utils.getUnitDescription(3, int.Parse(Utils._dtPrefernce.Rows[0][Utils._strPref[5]].ToString())));
            ls_DispMsg = ls_DispMsg + ls_Msg + "\r\n\r\n";
            //-----------------------------------------------------------
            ls_DispMsg = ls_DispMsg + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1023) + "\r\n"; // ④ Actual Pipe Length 계산식

            ls_DispMsg = ls_DispMsg + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1024) + "\r\n";
            ls_DispMsg = ls_DispMsg + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1025) + "\r\n";

            ldtMessage = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn(4);
            if (ldtMessage.Rows.Count > 0)
            {
                ld_parameter1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldtMessage.Rows[0]["Length1"].ToString());
            }

            ls_Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1026);
            ls_Msg = string.Format(ls_Msg, UC.CnvertActLemgth(ld_parameter1) + Utils.getUnitDescription(3, int.Parse(Utils._dtPrefernce.Rows[0][Utils._strPref[5]].ToString())));
            ls_DispMsg = ls_DispMsg + ls_Msg + "\r\n";

            richTextBox1.Text = ls_DispMsg;
            // Set after the text is filled, so the user can read the conditions but not edit them.
            richTextBox1.ReadOnly = true;
        }

        #endregion

        #region GUI

        //------------------------------------------------------------------------
        // UI에 표시되는 캡션 표시
        protected void disp_Controls_Caption()
        {
            // Caption is looked up by the same screen number used for the grid headers.
            this.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(gi_DisplayNo, 0, 4, 1);
        }

        #endregion

    }
}
