/*
 * Recalculates piping, refrigerant charge and material lists for every outdoor unit of the current
 * series, and can also draw piping pictures and wiring pages, inside a small progress window that
 * runs the work once and then closes itself. reCalc4Report drives the path: it loads report tables
 * through the shared database object and builds per-outdoor unit arrays in make_IndoorPipeUnit. It
 * then draws them in DrawPipingClone, turns them into connection rows and
 * T_PipeLength/T_MaterialDetail rows, and finally sums the details into T_MaterialList. The
 * per-outdoor fields (filtered views, g_IndrUnit, g_RbUnit, slim flags, gi_HrFlag) and the static
 * Utils state, above all Utils._Series and Utils._dtRowOutdoor, are shared by these steps and are
 * set before the helpers that read them. The wiring pass, reCalcWiring and its page writers, runs
 * only when gb_BitmapFlg is set and fills gl_WordFileList, which OutputWordDoc later merges into
 * one document.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ClosedXML.Excel;
using Inst_Output.CustomTool;
using Inst_Output.Lib.Modure;
using Inst_Output.Modure;
using Inst_Output.Resources;
using ClsSTC_GLB;

namespace Inst_Output.Forms
{
    /// <summary>
    /// A window whose only visible parts are a caption and a progress bar; all recalculation runs
    /// from the activation handler on the UI thread, with IncreasePGB pumping messages between
    /// steps.
    /// </summary>
    public class PipingRecalc_Form : Form
    {
        #region Fields

        /// <summary>
        /// Outdoor rows of the current series from get_OutdoorData_Report; reCalcPiping walks them
        /// in table order, reCalcWiring looks rows up by Outdr_Index and Series, and OutrInfo
        /// exposes the table after unit conversion.
        /// </summary>
        private DataTable g_wdtOutr;
        /// <summary>
        /// Indoor rows of the current series. AirFlow_H and AirFlow_L are rewritten in place before
        /// unit conversion, and make_IndoorPipeUnit writes CnectOrder back into these rows for
        /// every series except ML.
        /// </summary>
        private DataTable g_wdtInnr;
        /// <summary>
        /// Connection (Dan) rows. MakeConnectInfo replaces the rows of each outdoor with rows built
        /// from the rebuilt pipe units, and when gb_DbSetFlg is set the result is copied into
        /// Utils._dstOutdoor and stored through Ins_ConnectInfo.
        /// </summary>
        private DataTable g_wdtConn;
        /// <summary>
        /// Outdoor-side pipe lengths; filtered per outdoor into g_dtViwOutdrPP, whose lengths
        /// become the outdoor module runs written in set_PipeDia2TPipeLength.
        /// </summary>
        private DataTable g_wdtPPOutr;
        /// <summary>
        /// Indoor-side pipe lengths, read per connect order for the D and C lengths of each unit;
        /// also read by Calc_FstSP2Indoor and exposed through IndoorPipe.
        /// </summary>
        private DataTable g_wdtPPInnr;
        /// <summary>
        /// Summary outdoor table built by UC.Make_TOutdoorTable after piping has been recalculated,
        /// so it reflects the converted outdoor and indoor rows.
        /// </summary>
        private DataTable g_wdtTOutdoor;
        /// <summary>
        /// Wired remote controller rows, loaded only on the bitmap pass right before reCalcWiring;
        /// make_IndoorWiredUnit filters them into g_dtViwRcGr for the RC group lookup.
        /// </summary>
        private DataTable g_wdtWiring;
        /// <summary>
        /// Branch box (RB) connection rows, loaded only for V2 and ML; for other series the field
        /// keeps its earlier value, which is null on a fresh form, and copyConnectInfo2Utils checks
        /// for null.
        /// </summary>
        private DataTable g_wdtRbConn;

        /// <summary>
        /// Views over the tables above narrowed to one outdoor. They are rebuilt for each outdoor
        /// by make_IndoorPipeUnit or make_IndoorWiredUnit and then read by the drawing and
        /// persistence steps that follow, so those steps see only the current outdoor.
        /// </summary>
        private DataView g_dtViwIndr;
        private DataView g_dtViwConnect;
        private DataView g_dtViwIndrPP;
        private DataView g_dtViwOutdrPP;
        private DataView g_dtViwRcGr;

        /// <summary>
        /// One pipe unit per row of g_dtViwIndr: index j matches view row j and, outside ML,
        /// connect order j + 1. The previous outdoor's units are disposed before the array is
        /// replaced.
        /// </summary>
        private IndoorPipeUnit[] g_IndrUnit;
        /// <summary>
        /// Wiring counterparts of the pipe units; g_RCUnit holds two remote controller slots per
        /// indoor, [0, j] for RC1_Type and [1, j] for RC2_Type.
        /// </summary>
        private IndoorWiredUnit[] g_IndrUnitW;
        private RemoconUnit[,] g_RCUnit;

        /// <summary>
        /// Bitmap currently handed to the piping or wiring drawer; each new drawing replaces it.
        /// </summary>
        private Bitmap _bmp;
        /// <summary>
        /// When true, piping pictures are saved as PNG files, indoor and ML outdoor pictures are
        /// drawn and the wiring pass runs. The activation handler sets it to false before
        /// recalculating.
        /// </summary>
        private bool gb_BitmapFlg;
        /// <summary>
        /// Running progress value; IncreasePGB advances and wraps it, and it is not reset between
        /// runs or by InitializeProgressBar.
        /// </summary>
        private int g_PgbVal;
        /// <summary>
        /// When true, reCalc4Report saves working data to the database first and writes the rebuilt
        /// connection rows back at the end. The activation handler sets it to true.
        /// </summary>
        private bool gb_DbSetFlg;
        /// <summary>
        /// Heat recovery flag of the outdoor being processed. A value of 1 makes the piping steps
        /// build RB units and use the Hr drawing and header methods; the wiring steps build RB
        /// units for 1 or 2.
        /// </summary>
        private int gi_HrFlag;
        /// <summary>
        /// Branch box units, one per indoor when gi_HrFlag is 1 in the piping path, or as built by
        /// CF_Wiring in the wiring path; disposed and set to null before each rebuild.
        /// </summary>
        private RBPipeUnit[] g_RbUnit;
        private DataView g_dtViwRbConnect;
        private DataTable g_wdtPPInnr_DX;
        /// <summary>
        /// Real pipe length and the length left after the first branch, both set by Draw_SlimPiping
        /// and read by make_IndoorPipeUnit when it checks whether a unit's D pipe can be slimmed.
        /// </summary>
        private double gd_realActPLength;
        private double gd_FstSP2Indoor;
        /// <summary>
        /// Slim piping state of the current outdoor: gb_SlmPPFlg mirrors the row's SlmPPFlg, and
        /// the other three say whether the liquid, AB and C pipes may be slimmed. reCalcPiping
        /// clears all four for a non-slim outdoor so values from an earlier outdoor do not carry
        /// into its drawing or DX pipe sizes.
        /// </summary>
        private bool gb_SlmPPFlg;
        private bool gb_PPSlm_Lq;
        private bool gb_PPSlm_AB;
        private bool gb_PPSlm_C;
        private int gi_V3Flag;
        /// <summary>
        /// When true, a slimmed outdoor also gets its normal, non-slim pipe lengths stored through
        /// Get_PipeLength_NormalInfo before the slim drawing.
        /// </summary>
        private bool gb_UseRprt;

        /// <summary>
        /// True until the first activation; it makes the recalculation run once even though both
        /// Activated and Shown call the same handler.
        /// </summary>
        private bool gb_InitFlg = true;
        /// <summary>
        /// Progress bar that IncreasePGB updates. The constructor replaces this default instance
        /// with the designer bar.
        /// </summary>
        private ProgressBar p_prgrssBar = new ProgressBar();

        private UnitConversion UC = new UnitConversion();
        private CommonModule CM = new CommonModule();
        private DrawPiping _drawP = new DrawPiping();
        private DrawWiringNew _drawW = new DrawWiringNew();
        private OfficeClass _Office = new OfficeClass();

        /// <summary>
        /// Folder for the piping PNG files. With the empty default, Path.Combine returns the bare
        /// file name, so files land in the working directory.
        /// </summary>
        private string ps_OutPath = "";
        /// <summary>
        /// SN wiring terminal strings read from the SN connect info of the first indoor. They are
        /// overwritten only when a row is found, so they keep the last values read; gs_Y1Y2Y3 and
        /// gs_x1x2 are copied onto each SN wired indoor unit.
        /// </summary>
        private string gs_LN = "";
        private string gs_Param1 = "";
        private string gs_Y1Y2Y3 = " ";
        private string gs_x1x2 = " ";

        private DataAccess_Class DA = new DataAccess_Class();
        /// <summary>
        /// Paths of the generated wiring pages in output order. Page writers append to it,
        /// OutputWordDoc merges it, and ClearWordFileList empties it.
        /// </summary>
        private List<string> gl_WordFileList = new List<string>();
        /// <summary>
        /// Piping pictures recorded by DrawPipingClone, one entry per drawn outdoor, exposed
        /// through bitMaps; an entry is added even when the PNG file itself is not written.
        /// </summary>
        private List<_PipingBitMap> g_bitMapsP = new List<_PipingBitMap>();
        private List<_PipingBitMap> g_bitMapsW = new List<_PipingBitMap>();

        /// <summary>
        /// Tables read from connection 0 in reCalc4Report and used by the wiring pass: outdoors,
        /// the SA node sequence and RB connection rows.
        /// </summary>
        private DataTable dTbl_D_Outdoor;
        private DataTable dTbl_D_SA_Node;
        private DataTable dTbl_D_ConnectRBInfo;

        private int gi_Width;  // not used
        private int gi_Height; // not used

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label1;

        #endregion

        #region Constructor

        /// <summary>
        /// Assigning PrgrssBar goes through its setter, so the designer bar is reset to an empty
        /// 0..100 range and made visible. Both drawers get the current series here, and
        /// reCalc4Report assigns it again before use.
        /// </summary>
        public PipingRecalc_Form()
        {
            InitializeComponent();
            this.PrgrssBar = this.progressBar1;
            gb_InitFlg = true;
            _drawP.Series = Utils._Series;
            _drawW.Series = Utils._Series;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Overwritten to true by the activation handler before reCalc4Report runs.
        /// </summary>
        public bool DBSetFlg
        {
            get { return gb_DbSetFlg; }
            set { gb_DbSetFlg = value; }
        }

        /// <summary>
        /// The setter resets the new bar through InitializeProgressBar; the running counter
        /// g_PgbVal is left as it is.
        /// </summary>
        public ProgressBar PrgrssBar
        {
            get { return p_prgrssBar; }
            set
            {
                p_prgrssBar = value;
                InitializeProgressBar();
            }
        }

        public DataTable OutrInfo
        {
            get { return g_wdtOutr; }
        }

        public DataTable InnrInfo
        {
            get { return g_wdtInnr; }
        }

        public DataTable T_Outdoor
        {
            get { return g_wdtTOutdoor; }
        }

        public List<_PipingBitMap> bitMaps
        {
            get { return g_bitMapsP; }
        }

        public List<_PipingBitMap> bitMapsW
        {
            get { return g_bitMapsW; }
        }

        /// <summary>
        /// Set-only. The activation handler forces it to false, so a true value only matters when
        /// reCalc4Report is called directly.
        /// </summary>
        public bool BitmapEnable
        {
            set { gb_BitmapFlg = value; }
        }

        public string OutputPath
        {
            set { ps_OutPath = value; }
        }

        public DataTable IndoorPipe
        {
            get { return g_wdtPPInnr; }
        }

        public DataTable IndoorPipe_DX
        {
            get { return g_wdtPPInnr_DX; }
        }

        public bool Use_Report
        {
            set { gb_UseRprt = value; }
        }

        /// <summary>
        /// Wiring options: IsOutputSwitchDetail adds the switch detail page in OutputWordFile,
        /// IsoutputUnregistVRF adds the unregistered-VRF drawing for FM and ML, and the three
        /// IsRefri flags choose which of pages 51, 52 and 53 reCalcWiring draws.
        /// </summary>
        public bool IsOutputSwitchDetail { get; set; }

        public bool IsoutputUnregistVRF { get; set; }

        public bool IsRefriTrans { get; set; }

        public bool IsRefriPower { get; set; }

        public bool IsRefriTransPower { get; set; }

        public bool IsWiringVRF { get; set; }

        public ImageList UnitImageList { get; set; }

        /// <summary>
        /// Filters for reCalcWiring: only nodes of VRF_Index are walked, and an outdoor is drawn
        /// only when it matches Outdr_Index (outdoor nodes) or NetConv_Index (network nodes).
        /// </summary>
        public int VRF_Index { get; set; }

        public int Outdr_Index { get; set; }

        public int NetConv_Index { get; set; }

        #endregion

        #region Events

        /// <summary>
        /// Runs the whole job once and then closes the form. The flag is cleared before the work
        /// starts because IncreasePGB calls Application.DoEvents, which can raise Activated again;
        /// with the flag already false, that nested call does nothing.
        /// </summary>
        private void PipingRecalc_Form_Activated(object sender, EventArgs e)
        {
            if (this.gb_InitFlg)
            {
                this.gb_InitFlg = false;
                this.gb_DbSetFlg = true;
                // Temporary tables are emptied before recalculating, so the deleted tables hold
                // only rows written by this run.
                this.Delete_TemTable();
                this.gb_BitmapFlg = false;
                this.reCalc4Report();

                this.Close();
            }

            this.gb_InitFlg = false;
        }

        /// <summary>
        /// The caption text comes from the language table lookup in the shared database object.
        /// </summary>
        private void PipingRecalc_Form_Load(object sender, EventArgs e)
        {
            this.label1.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(218);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Resets the bar to an empty 0..100 range and shows it; IncreasePGB then sets Value
        /// directly.
        /// </summary>
        private void InitializeProgressBar()
        {
            p_prgrssBar.Step = 3;
            p_prgrssBar.Maximum = 100;
            p_prgrssBar.Value = 0;
            p_prgrssBar.Visible = true;
        }

        /// <summary>
        /// Adds 2 and wraps past 100: starting from 0, fifty calls reach 100, the next gives 1, and
        /// after that the values are odd until 101 wraps to 1 again. The bar therefore cycles
        /// rather than showing real completion. DoEvents lets the window repaint during the long
        /// synchronous run.
        /// </summary>
        public void IncreasePGB()
        {
            g_PgbVal += 2;
            if (g_PgbVal > 100)
            {
                g_PgbVal = 1;
            }
            p_prgrssBar.Value = g_PgbVal;
            Application.DoEvents();
        }

        /// <summary>
        /// Empties the temporary tables. T_DXF is deleted in both database connections 0 and 1, and
        /// the connection then switches to the kind that CM derives from the current series, not to
        /// the one active on entry.
        /// </summary>
        public void Delete_TemTable()
        {
            ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_T_PipeLength();
            ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_T_MaterialDetail();
            ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_T_MaterialList();

            int iConn = CM.Get_MDBKindFromSeries(Utils._Series);
            CM.ChangeConnectMDB(0);
            ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_T_DXF();
            CM.ChangeConnectMDB(1);
            ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_T_DXF();
            CM.ChangeConnectMDB(iConn);

            ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_T_Option();
            ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_T_Outdoor();
            ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_T_PipeLength_Nml("", "");
        }

        public void Delete_TempTableV2()
        {
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_Outdoor_Parcial(null);
        }

        /// <summary>
        /// Runs the full recalculation for Utils._Series, or nothing when the series is not
        /// available in Utils._Dtb_Series. Order matters: source tables are loaded and converted
        /// first, reCalcPiping writes per-outdoor pipe lengths and material details, options are
        /// added, and only then Make_T_MaterialList sums the details into T_MaterialList.
        /// </summary>
        public void reCalc4Report()
        {
            if (!IsAbarableSeries(Utils._Series))
            {
                return;
            }

            _drawP.Series = Utils._Series;
            _drawW.Series = Utils._Series;
            IncreasePGB();

            // Saving first makes the report queries below read the data as currently edited.
            if (gb_DbSetFlg)
            {
                ClsSTC_GLB.STC_GLB.mgo_Dba.SaveData2MDB(Utils._Series, false);
                IncreasePGB();
            }

            // The VRF system, node and wiring reference tables are read from connection 0; the
            // previous connection kind is restored once they are loaded.
            int iConn = CM.Get_ConnectMDBKind();
            CM.ChangeConnectMDB(0);

            // The composite primary keys let later code find a VRF_System row by VRF_Index and
            // Series, and a node row by VRF_Index, Series, Node_Index and Outdr_Index.
            Utils._dstVRFsystem = new DataSet("VRF_System");
            Utils._dstVRFsystem.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_VRF_SystemData(""));
            Utils._dstVRFsystem.Tables[0].PrimaryKey = new DataColumn[]
            {
                Utils._dstVRFsystem.Tables[0].Columns["VRF_Index"],
                Utils._dstVRFsystem.Tables[0].Columns["Series"]
            };

            DataTable dtVRFNode = ClsSTC_GLB.STC_GLB.mgo_Dba.get_VRF_NodeData("");
            Utils._dstVRFNode = new DataSet("VRF_Node");
            Utils._dstVRFNode.Tables.Add(dtVRFNode);
            Utils._dstVRFNode.Tables[0].PrimaryKey = new DataColumn[]
            {
                Utils._dstVRFNode.Tables[0].Columns["VRF_Index"],
                Utils._dstVRFNode.Tables[0].Columns["Series"],
                Utils._dstVRFNode.Tables[0].Columns["Node_Index"],
                Utils._dstVRFNode.Tables[0].Columns["Outdr_Index"]
            };

            foreach (DataColumn col in Utils._dstVRFNode.Tables[0].Columns)
            {
                col.AllowDBNull = true;
            }

            // Reference rows 6 and 9 become the wiring flags: each flag is true when its row is
            // missing or its RefValue is 0, and false for any other value. For example RefNo 6
            // with RefValue 1 sets bSerial to false, which picks the non-serial range logic in
            // DrawWiringClone_VRF.
            DataView dtView = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_D_VRF_Reference());
            dtView.RowFilter = string.Format("RefNo = {0}", 6);
            _drawW.bSerial = (dtView.Count != 0 && Convert.ToInt32(dtView[0]["RefValue"]) != 0) ? false : true;
            dtView.RowFilter = string.Format("RefNo = {0}", 9);
            _drawW.bNotAdd = (dtView.Count != 0 && Convert.ToInt32(dtView[0]["RefValue"]) != 0) ? false : true;

            // These tables feed the wiring drawer; they are held for the whole run and read again
            // by reCalcWiring and DrawWiringClone_VRF.
            dTbl_D_Outdoor = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_Outdoor();

            dTbl_D_SA_Node = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_SA_Node", "");
            _drawW.dt_D_SA_Node = dTbl_D_SA_Node;

            dTbl_D_ConnectRBInfo = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_ConnectRBInfo", "");
            _drawW.dv_D_ConnectRBInfo = new DataView(dTbl_D_ConnectRBInfo);

            DataTable dt_D_VRF_Ctrl = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_VRF_Controller", "");
            _drawW.dv_D_VRF_Controller = new DataView(dt_D_VRF_Ctrl);

            DataTable dt_D_VRF_Addr = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_VRF_Address", "");
            _drawW.dv_D_VRF_Address = new DataView(dt_D_VRF_Addr);

            DataTable dt_D_Wired = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_Wired", "");
            _drawW.dv_D_Wired = new DataView(dt_D_Wired);

            DataTable dt_M_Ctrl = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("M_Controller", "");
            _drawW.dv_M_Controller = new DataView(dt_M_Ctrl);

            _drawW.ImageCtrl = UnitImageList;

            // From here on every read uses the connection kind that was active before the switch
            // to 0.
            CM.ChangeConnectMDB(iConn);

            g_wdtOutr = ClsSTC_GLB.STC_GLB.mgo_Dba.get_OutdoorData_Report(Utils._Series);
            IncreasePGB();
            g_wdtInnr = ClsSTC_GLB.STC_GLB.mgo_Dba.get_IndoorData_Report(Utils._Series);
            IncreasePGB();
            // Air flow is computed from the raw indoor rows first; the indoor unit conversion that
            // follows also takes the outdoor table, which is converted on its own further on.
            Calc_Indoor_FlowRate_HL(g_wdtInnr);
            UC.indoorDatatableUnitChange_Simple(g_wdtInnr, g_wdtOutr);
            IncreasePGB();

            // Connection rows are loaded before piping because make_IndoorPipeUnit reads Dan and
            // header information from them.
            g_wdtConn = ClsSTC_GLB.STC_GLB.mgo_Dba.get_DanInfo_Report(Utils._Series);
            IncreasePGB();
            g_wdtPPOutr = ClsSTC_GLB.STC_GLB.mgo_Dba.get_OutdoorPipe_Report(Utils._Series);
            // For SN, indoor pipe rows are inserted into the database first so that the following
            // report query returns them.
            if (Utils._Series == enm_Series.SN.ToString())
            {
                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_D_IndoorPipe_SN(enm_Series.SN.ToString());
            }
            g_wdtPPInnr = ClsSTC_GLB.STC_GLB.mgo_Dba.get_IndoorPipe_Report(Utils._Series);
            g_wdtPPInnr_DX = ClsSTC_GLB.STC_GLB.mgo_Dba.get_IndoorPipe_DX_Report(Utils._Series);

            // Only V2 and ML load RB connection rows; for other series g_wdtRbConn stays as it was
            // and is passed on as is to Ins_ConnectRBInfo.
            if (Utils._Series == enm_Series.V2.ToString() || Utils._Series == enm_Series.ML.ToString())
            {
                g_wdtRbConn = ClsSTC_GLB.STC_GLB.mgo_Dba.get_RbConnectInfo_Report(Utils._Series);
            }

            IncreasePGB();
            UC.OutdoorDatatableUnitChange_Simple(g_wdtOutr);
            IncreasePGB();
            // reCalcPiping does the per-outdoor work; T_MaterialDetail must be complete, including
            // the options added next, before Make_T_MaterialList groups it.
            reCalcPiping();
            IncreasePGB();
            set_Option2T_MaterialDetail(Utils._Series);
            IncreasePGB();
            Make_T_MaterialList(Utils._Series);
            IncreasePGB();
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_SumPipeLength2MaterialList(Utils._Series);
            IncreasePGB();
            // Controllers are listed twice: sub ID 0 as material kind 3 and sub ID 1 as material
            // kind 12.
            set_Controller2T_MaterialList(0, Utils._Series);
            IncreasePGB();
            set_Controller2T_MaterialList(1, Utils._Series);
            IncreasePGB();
            ClsSTC_GLB.STC_GLB.mgo_Dba.make_T_Option(Utils._Series);
            IncreasePGB();
            // Built after piping so it reflects the converted outdoor rows and the recalculated
            // indoor table.
            g_wdtTOutdoor = UC.Make_TOutdoorTable(g_wdtOutr, Utils._Series, g_wdtInnr);
            IncreasePGB();

            // Writes back the connection rows rebuilt by MakeConnectInfo, first into the in-memory
            // Utils dataset and then into the database.
            if (gb_DbSetFlg)
            {
                copyConnectInfo2Utils();
                IncreasePGB();
                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_ConnectInfo(Utils._Series, g_wdtConn);
                IncreasePGB();
                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_ConnectRBInfo(Utils._Series, g_wdtRbConn);
                IncreasePGB();
            }

            // Wiring drawing: the common graphic bias is set first and a series-specific bias then
            // overrides it for FM, ML and SN. The wiring table is loaded before reCalcWiring
            // because make_IndoorWiredUnit filters it per outdoor.
            if (gb_BitmapFlg)
            {
                _drawW.initialize_GraphicBias();
                if (Utils._Series == enm_Series.FM.ToString()) _drawW.initialize_GraphicBias_FM();
                else if (Utils._Series == enm_Series.ML.ToString()) _drawW.initialize_GraphicBias_ML();
                else if (Utils._Series == enm_Series.SN.ToString()) _drawW.initialize_GraphicBias_SN();

                _drawW.DXFMode = true;
                g_wdtWiring = ClsSTC_GLB.STC_GLB.mgo_Dba.get_DWired(Utils._Series);
                reCalcWiring();
                IncreasePGB();
            }

            // Pipe diameters in the T_ tables are updated last, after every outdoor has written
            // its pipe rows.
            ClsSTC_GLB.STC_GLB.mgo_Dba.Update_PipeDia_TTable();
        }

        /// <summary>
        /// Fills AirFlow_H and AirFlow_L for each indoor row from its model's fan table. Rows whose
        /// model has no spec row keep their old values; a model text that does not parse becomes
        /// model 0 through Cnvrt_int.
        /// </summary>
        private void Calc_Indoor_FlowRate_HL(DataTable p_wdtInnr)
        {
            Outdoor_Capa_Class onCpClass = new Outdoor_Capa_Class();
            foreach (DataRow dtR in p_wdtInnr.Rows)
            {
                int iInrModel = STC_GLB.Cnvrt_int(0, dtR["INDR_Model"].ToString());
                DataTable dtInrInfo = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(iInrModel);
                if (dtInrInfo.Rows.Count > 0)
                {
                    double dbAirflowH = 1.0d;
                    double dbAirflowL = 1.0d;
                    string strFanTable = dtInrInfo.Rows[0]["Fan_Table"].ToString();
                    // The 1.0 starting values are replaced by the out parameters;
                    // Outdoor_Capa_Class works out high and low air flow from the row and the fan
                    // table name.
                    onCpClass.Calc_AIrFlow_HiLow(dtR, strFanTable, out dbAirflowH, out dbAirflowL);
                    dtR["AirFlow_H"] = dbAirflowH;
                    dtR["AirFlow_L"] = dbAirflowL;
                }
            }
        }

        /// <summary>
        /// Processes each outdoor of the series in table order. Utils._dtRowOutdoor gets a copy of
        /// the row's values first, because later helpers read the current outdoor from it rather
        /// than from the row passed in, for example the refrigerant in make_IndoorPipeUnit and the
        /// model in set_PipeDia2TPipeLength.
        /// </summary>
        private void reCalcPiping()
        {
            foreach (DataRow dtRowOutr in g_wdtOutr.Rows)
            {
                int iOutdr_Index = STC_GLB.Cnvrt_int(0, dtRowOutr["Outdr_Index"].ToString());
                string strSeries = dtRowOutr["Series"].ToString();
                Utils._dtRowOutdoor.ItemArray = dtRowOutr.ItemArray;
                IncreasePGB();

                CM.get_PipeDiaOfPipeB(dtRowOutr["Series"].ToString(), dtRowOutr["Outdr_Model"].ToString(), 0);
                // The heat recovery flag is looked up per outdoor and shared with the drawer; it
                // chooses the RB and Hr paths in the steps below.
                gi_HrFlag = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutdrIndex(iOutdr_Index.ToString(), Utils._Series);
                _drawP.HeatRecovery = gi_HrFlag;

                // A slimmed outdoor goes through Draw_SlimPiping, which sets the slim flags before
                // building units; otherwise the flags are cleared so the non-slim drawing and the
                // DX pipe sizing do not inherit them from the previous outdoor.
                if (IS_SlimedPipe(dtRowOutr))
                {
                    if (this.gb_UseRprt)
                    {
                        Get_PipeLength_NormalInfo(dtRowOutr);
                    }
                    Draw_SlimPiping(dtRowOutr);
                }
                else
                {
                    this.gb_SlmPPFlg = false;
                    this.gb_PPSlm_Lq = false;
                    this.gb_PPSlm_AB = false;
                    this.gb_PPSlm_C = false;
                    make_IndoorPipeUnit(dtRowOutr, false);
                    IncreasePGB();
                    DrawPipingClone(dtRowOutr);
                    IncreasePGB();
                }

                // Connection rows are rebuilt after drawing: for ML, DrawPipingClone fills SPInfo
                // and the total model codes on each unit, and MakeConnectInfo copies those values.
                MakeConnectInfo(iOutdr_Index, strSeries);
                IncreasePGB();
                // Pipe lengths and material details are rewritten from the same unit array, then
                // the refrigerant charge is added as its own material detail.
                set_PipeDia2TPipeLength(dtRowOutr);
                IncreasePGB();
                Calc_RefrigerantCharge_Set_MaterialList(dtRowOutr);
                IncreasePGB();

                string strOutdr_Model = dtRowOutr["Outdr_Model"].ToString();
                // The outdoor is listed in T_MaterialList as kind 1 with quantity 1, named for the
                // brand stored in the preferences.
                string strOutdrName = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorModelName(strOutdr_Model, STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));
                int iOutdrKind = STC_GLB.Cnvrt_int(0, dtRowOutr["Outdr_Type"].ToString());

                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_MaterialList(Utils._Series, 1, strOutdr_Model, strOutdrName, 1, "", iOutdrKind, strOutdr_Model);
                IncreasePGB();
            }
        }

        /// <summary>
        /// Returns true only when every slim condition holds: the outdoor type shows the slim
        /// option, the actual length is within the slim limit, PipeInFlg is 1, Outdr_Status is 0,
        /// SlmPPFlg is 1, SlmActPLength is above zero, and ActPLength and realActPLength have the
        /// same text. As a side effect gb_SlmPPFlg is set from SlmPPFlg alone, even when the result
        /// is false.
        /// </summary>
        private bool IS_SlimedPipe(DataRow pdtR_Outdoor)
        {
            bool isSlimmed = false;
            gb_SlmPPFlg = false;

            if (STC_GLB.Cnvrt_int(0, pdtR_Outdoor["SlmPPFlg"].ToString()) == 1)
            {
                gb_SlmPPFlg = true;
            }

            if (CM.SlimPipeGrBox_Visible(pdtR_Outdoor["Outdr_Type"].ToString()) &&
                _drawP.Check_SlimLmitLength(gb_SlmPPFlg, STC_GLB.Cnvrt_Double(pdtR_Outdoor["ActPLength"].ToString())) &&
                STC_GLB.Cnvrt_int(0, pdtR_Outdoor["PipeInFlg"].ToString()) == 1 &&
                STC_GLB.Cnvrt_int(0, pdtR_Outdoor["Outdr_Status"].ToString()) == 0 &&
                STC_GLB.Cnvrt_int(0, pdtR_Outdoor["SlmPPFlg"].ToString()) == 1 &&
                STC_GLB.Cnvrt_Double(pdtR_Outdoor["SlmActPLength"].ToString()) > 0.0d &&
                pdtR_Outdoor["ActPLength"].ToString() == pdtR_Outdoor["realActPLength"].ToString())
            {
                isSlimmed = true;
            }

            return isSlimmed;
        }

        /// <summary>
        /// Runs the slim pipe calculation on a copy of the current outdoor and its indoors and
        /// stores its pipe lengths and total refrigerant as the normal figures through
        /// Set_T_PipeLength_Nml. The global refrigerant is switched to this outdoor's for the
        /// calculation and restored afterwards.
        /// </summary>
        private void Get_PipeLength_NormalInfo(DataRow pdtRowOutr)
        {
            string strOutdr_Index = pdtRowOutr["Outdr_Index"].ToString();
            string strSeries = pdtRowOutr["Series"].ToString();

            SlimPipe_Form RefrF = new SlimPipe_Form();
            // A new row of the same table receives the values, so the calculation works on its own
            // row instead of the shared Utils._dtRowOutdoor.
            DataRow row = Utils._dtRowOutdoor.Table.NewRow();
            row.ItemArray = Utils._dtRowOutdoor.ItemArray;
            RefrF.dtRowOutoor = row;

            DataView dtView = CM.MakeDtView_Indoor(pdtRowOutr["Outdr_Index"].ToString(), g_wdtInnr);
            RefrF.dtIndoor = dtView.ToTable();

            string DefaultRefrigerant = Utils._Refrigerant;
            Utils._Refrigerant = pdtRowOutr["Refrigerant"].ToString();
            RefrF.Calclate_PipeSize(false);
            Utils._Refrigerant = DefaultRefrigerant;

            DataTable dtPipeLength = RefrF.PipeLength;
            double dbTotalRefg = RefrF.TotalRefg;

            DA.Set_T_PipeLength_Nml(pdtRowOutr, dtPipeLength, dbTotalRefg);

            // This outdoor's T_PipeLength rows are removed once the normal figures are stored;
            // set_PipeDia2TPipeLength writes the slim figures later.
            ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_T_PipeLength(strOutdr_Index, strSeries);
            RefrF.Dispose();
        }

        /// <summary>
        /// Works out which slim options apply to this outdoor, then builds and draws the units in
        /// slim mode. The real length and the first-branch length are stored in fields because
        /// make_IndoorPipeUnit needs them for the per-unit D pipe check.
        /// </summary>
        private void Draw_SlimPiping(DataRow pdtRowOutr)
        {
            UnitCapaChange_Piping UnCha_UPG = new UnitCapaChange_Piping();
            UnCha_UPG.dtRowOutoor = pdtRowOutr;
            gd_realActPLength = STC_GLB.Cnvrt_Double(pdtRowOutr["realActPLength"].ToString());
            gd_FstSP2Indoor = Calc_FstSP2Indoor(pdtRowOutr, gd_realActPLength);
            UnCha_UPG.realActPipeLength = gd_realActPLength;
            UnCha_UPG.FstSP2Indoor = gd_FstSP2Indoor;
            UnCha_UPG.Slim_Pipe = gb_SlmPPFlg;
            DataView dtView = CM.MakeDtView_Indoor(pdtRowOutr["Outdr_Index"].ToString(), g_wdtInnr);
            UnCha_UPG.dtIndoor = dtView.ToTable();
            // Check_Pipe_Sliming_Enable decides the liquid, AB and C slim flags that the unit
            // setup, the drawing and the DX pipe sizing then read.
            UnCha_UPG.Check_Pipe_Sliming_Enable();
            gb_PPSlm_Lq = UnCha_UPG.Pipe_Slm_Lquid;
            gb_PPSlm_AB = UnCha_UPG.Pipe_Slm_AB;
            gb_PPSlm_C = UnCha_UPG.Pipe_Slm_C;

            // Slim pipe diameters are computed for this outdoor before the units are built.
            UnCha_UPG.get_SlimPipeDiaOfPipeB(pdtRowOutr["Series"].ToString(), pdtRowOutr, gb_PPSlm_AB, gb_PPSlm_Lq);

            make_IndoorPipeUnit(pdtRowOutr, true);
            IncreasePGB();
            DrawPipingClone(pdtRowOutr);
            IncreasePGB();
        }

        /// <summary>
        /// Length from the first branch to the indoors: the real pipe length minus the first
        /// indoor-side segment (connect order 1, Dan 0) and minus PlengthA of the first row in the
        /// outdoor's pipe view. For example 50 - 5 - 12 gives 33. A missing segment subtracts
        /// nothing.
        /// </summary>
        private double Calc_FstSP2Indoor(DataRow pdtR_Outdoor, double pd_realActPLength)
        {
            double lengthToIndoors = pd_realActPLength;

            DataView dtView = CM.MakeDtView_PPLengthInner(pdtR_Outdoor["Outdr_Index"].ToString(), g_wdtPPInnr);
            // Utils.StringAdd wraps the series text for use inside the filter expression.
            dtView.RowFilter = string.Format("Series = {0} And CnectOrder = 1 And Dan = 0", Utils.StringAdd(pdtR_Outdoor["Series"].ToString()));
            if (dtView.Count > 0)
            {
                lengthToIndoors -= STC_GLB.Cnvrt_Double(dtView[0]["Plength"].ToString());
            }

            DataView dtView2 = CM.MakeDtView_PPLengthOntr(pdtR_Outdoor["Outdr_Index"].ToString(), g_wdtPPOutr);
            if (dtView2.Count > 0)
            {
                DataTable dt = dtView2.ToTable().Copy();
                dt.PrimaryKey = new DataColumn[]
                {
                    dt.Columns["Outdr_Index"],
                    dt.Columns["Series"],
                    dt.Columns["CnectOrder"]
                };
                dt.Rows.Find(new object[] { pdtR_Outdoor["Outdr_Index"].ToString(), pdtR_Outdoor["Series"].ToString(), 1 });
                if (dt.Rows.Count > 0)
                {
                    lengthToIndoors -= STC_GLB.Cnvrt_Double(dt.Rows[0]["PlengthA"].ToString());
                }
            }

            return lengthToIndoors;
        }

        /// <summary>
        /// Computes the extra refrigerant for one outdoor and stores it as a material detail of
        /// kind 11 under INDR_Index 9999. ML uses the actual pipe length and converts the result
        /// through CnvertActWeight; SN takes the value CF_Outdoor_New shows; other series add the
        /// Refrg_Add of each combination module to Calc_Amount_Refrigerant. For example modules
        /// with 1.5 and 2.0 plus a computed 3.2 give 6.7.
        /// </summary>
        private void Calc_RefrigerantCharge_Set_MaterialList(DataRow pdtRowOutr)
        {
            string strOutdr_Model = pdtRowOutr["Outdr_Model"].ToString();
            string strOutdr_Index = pdtRowOutr["Outdr_Index"].ToString();
            string strSeries = pdtRowOutr["Series"].ToString();
            string strRefrigerant = pdtRowOutr["Refrigerant"].ToString();
            string strOutdr_Type = pdtRowOutr["OutDR_Type"].ToString();

            double cVal = 0.0d;

            if (strSeries == enm_Series.ML.ToString())
            {
                double dbActPLength = STC_GLB.Cnvrt_Double(pdtRowOutr["ActPLength"].ToString());
                cVal = ClsSTC_GLB.STC_GLB.mgo_Dba.Calc_additionalRefrigerant_ML(strSeries, strOutdr_Type, strOutdr_Model, strRefrigerant, dbActPLength);
                // CnvertActWeight returns text, which is parsed back into a number.
                cVal = STC_GLB.Cnvrt_Double(UC.CnvertActWeight(cVal));
            }
            else if (strSeries == enm_Series.SN.ToString())
            {
                CF_Outdoor_New cf = new CF_Outdoor_New();
                string tmpRfg = "";
                cVal = STC_GLB.Cnvrt_Double(cf.Disp_AddRefrigient_SN(out tmpRfg));
            }
            else
            {
                DataTable dtRefn = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombSpec(strOutdr_Model);

                int iVal = dtRefn.Rows.Count;
                double cVal2 = 0.0d;
                for (int i = 0; i < iVal; i++)
                {
                    cVal2 += STC_GLB.Cnvrt_Double(dtRefn.Rows[i]["Refrg_Add"].ToString());
                }

                double cVal3 = 0.0d;

                if (strSeries == enm_Series.ML.ToString())
                {
                    double dbPipelength = ClsSTC_GLB.STC_GLB.mgo_Dba.get_totalPipelength_TPipeLength(strOutdr_Index, strSeries, 2);
                    cVal3 = ClsSTC_GLB.STC_GLB.mgo_Dba.Calc_additionalRefrigerant_ML(strSeries, strOutdr_Type, strOutdr_Model, strRefrigerant, dbPipelength);
                }
                else
                {
                    cVal3 = ClsSTC_GLB.STC_GLB.mgo_Dba.Calc_Amount_Refrigerant(strOutdr_Index, strSeries, strRefrigerant);
                }

                cVal = cVal2 + cVal3;
            }

            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_MaterialDetail(strOutdr_Index, strSeries, "9999", 11, strRefrigerant, strRefrigerant, cVal, "0", 0.0d);
        }

        /// <summary>
        /// Builds one IndoorPipeUnit per indoor of the outdoor from the filtered views, fills its
        /// connection, header, length and slim data, and hands the units and views to the piping
        /// drawer. The views and the unit array are fields because DrawPipingClone, MakeConnectInfo
        /// and set_PipeDia2TPipeLength use them afterwards for the same outdoor.
        /// </summary>
        private void make_IndoorPipeUnit(DataRow pdtRowOutr, bool pb_Slim)
        {
            string strOutdr_Index = pdtRowOutr["Outdr_Index"].ToString();

            if (g_IndrUnit != null)
            {
                for (int j = 0; j < g_IndrUnit.Length; j++)
                {
                    g_IndrUnit[j].Dispose();
                }
            }

            if (g_RbUnit != null)
            {
                for (int j = 0; j < g_RbUnit.Length; j++)
                {
                    g_RbUnit[j].Dispose();
                }
                g_RbUnit = null;
            }

            g_dtViwIndr = CM.MakeDtView_Indoor(strOutdr_Index, g_wdtInnr);
            g_dtViwConnect = CM.MakeDtView_Connect(strOutdr_Index, g_wdtConn);
            g_dtViwOutdrPP = CM.MakeDtView_PPLengthOntr(strOutdr_Index, g_wdtPPOutr);
            g_dtViwIndrPP = CM.MakeDtView_PPLengthInner(strOutdr_Index, g_wdtPPInnr);

            // The RB array has the same length as the indoor array so that g_RbUnit[j] belongs to
            // indoor j.
            g_IndrUnit = new IndoorPipeUnit[g_dtViwIndr.Count];

            if (gi_HrFlag == 1)
            {
                g_RbUnit = new RBPipeUnit[g_dtViwIndr.Count];
            }

            for (int j = 0; j < g_dtViwIndr.Count; j++)
            {
                // Outside ML, CnectOrder is rewritten as view position + 1 in the shared indoor
                // table, so the connection, header and length lookups below use j + 1. ML keeps
                // its stored CnectOrder.
                if (Utils._Series != enm_Series.ML.ToString()) g_dtViwIndr[j]["CnectOrder"] = j + 1;

                g_IndrUnit[j] = new IndoorPipeUnit(0, false);

                g_IndrUnit[j].ForeColor = Color.Blue;
                g_IndrUnit[j].Text = g_dtViwIndr[j]["xModel"].ToString();
                g_IndrUnit[j].index = j;
                g_IndrUnit[j].Font = new Font(g_IndrUnit[j].Font.Name, 9f);
                g_IndrUnit[j].IndoorName = g_dtViwIndr[j]["INDR_UName"].ToString();
                g_IndrUnit[j].Address = g_dtViwIndr[j]["INDR_Comment"].ToString();
                g_IndrUnit[j].INDR_Index = g_dtViwIndr[j]["INDR_Index"].ToString();
                g_IndrUnit[j].INDR_Type = g_dtViwIndr[j]["INDR_Type"].ToString();
                g_IndrUnit[j].CUnt_PictNo = g_dtViwIndr[j]["CUnt_PictNo"].ToString();
                g_IndrUnit[j].DXkit_RatedTC = STC_GLB.Cnvrt_Double(g_dtViwIndr[j]["Req_TC"].ToString());
                g_IndrUnit[j].INDR_Model = g_dtViwIndr[j]["INDR_Model"].ToString();
                g_IndrUnit[j].CoolingHeating = STC_GLB.Cnvrt_int(0, g_dtViwIndr[j]["CHFlag"].ToString());
                g_IndrUnit[j].FutureFlag = STC_GLB.Cnvrt_int(0, g_dtViwIndr[j]["FutureFlag"].ToString());

                int[] rcTypes = new int[2];
                rcTypes[0] = STC_GLB.Cnvrt_int(0, g_dtViwIndr[j]["RC1_Type"].ToString());
                rcTypes[1] = STC_GLB.Cnvrt_int(0, g_dtViwIndr[j]["RC2_Type"].ToString());
                g_IndrUnit[j].RcType = rcTypes;

                g_IndrUnit[j].ImageControl = 0;

                if (Utils._Series == enm_Series.ML.ToString())
                {
                    CF_Piping cf = new CF_Piping();
                    int iCnectOrder = STC_GLB.Cnvrt_int(0, g_dtViwIndr[j]["CnectOrder"].ToString());
                    string strTC = g_dtViwIndr[j]["Rer_TC"].ToString();
                    // Indoor types 30001 and 30002 use the Req_TC column instead of Rer_TC for the
                    // capacity text passed to the Dan lookup; the non-ML branch below does the
                    // same.
                    if (STC_GLB.Cnvrt_int(0, g_dtViwIndr[j]["INDR_Type"].ToString()) == 30001 || STC_GLB.Cnvrt_int(0, g_dtViwIndr[j]["INDR_Type"].ToString()) == 30002)
                    {
                        strTC = g_dtViwIndr[j]["Req_TC"].ToString();
                    }

                    g_IndrUnit[j].DanGrNo = CM.getDanInfo(strOutdr_Index, iCnectOrder, g_dtViwConnect, 0, strTC, g_dtViwIndr[j]["INDR_Type"].ToString(), "0");
                    // The unit starts on its last Dan; an empty Dan list gives -1.
                    g_IndrUnit[j].CurrentDan = g_IndrUnit[j].DanGrNo.Count - 1;
                    g_IndrUnit[j].HdrInfo = CM.getHeaderInfo(iCnectOrder, g_dtViwConnect);
                    g_IndrUnit[j].PipeDLngth = cf.get_PipeDlength(iCnectOrder, g_dtViwIndrPP);
                    int index = 0;
                    // get_PipeHeight_ML also returns an index through out, which picks the
                    // diameter set in make_pipeDiaInfo.
                    g_IndrUnit[j].PipeCLength = cf.get_PipeHeight_ML(iCnectOrder, g_dtViwIndrPP, out index);
                    g_IndrUnit[j].CrtPPDiameter = cf.make_pipeDiaInfo(index, g_dtViwIndr[j]["INDR_Model"].ToString(), pdtRowOutr["OutDR_Type"].ToString(), pdtRowOutr["Outdr_Model"].ToString(), pdtRowOutr["Position"].ToString());
                }
                else
                {
                    string strTC = g_dtViwIndr[j]["Rer_TC"].ToString();
                    if (STC_GLB.Cnvrt_int(0, g_dtViwIndr[j]["INDR_Type"].ToString()) == 30001 || STC_GLB.Cnvrt_int(0, g_dtViwIndr[j]["INDR_Type"].ToString()) == 30002)
                    {
                        strTC = g_dtViwIndr[j]["Req_TC"].ToString();
                    }
                    // Outside ML the lookup gets the heat recovery flag and the cooling/heating
                    // flag; the header lookup also returns the Dan that holds the header, used
                    // later to place header rows.
                    g_IndrUnit[j].DanGrNo = CM.getDanInfo(strOutdr_Index, j + 1, g_dtViwConnect, gi_HrFlag, strTC, g_dtViwIndr[j]["INDR_Type"].ToString(), g_dtViwIndr[j]["CHFlag"].ToString());
                    g_IndrUnit[j].CurrentDan = g_IndrUnit[j].DanGrNo.Count - 1;

                    int headerDan = -1;
                    g_IndrUnit[j].HdrInfo = CM.getHeaderInfo(j + 1, g_dtViwConnect, out headerDan);
                    g_IndrUnit[j].HeaderDan = headerDan;

                    // With heat recovery each indoor gets an RB unit, filled from the RB and
                    // connection views for connect order j + 1; without it the RB view is an empty
                    // DataView.
                    if (gi_HrFlag == 1)
                    {
                        g_dtViwRbConnect = CM.MakeDtView_RbConnect(strOutdr_Index, g_wdtRbConn);
                        g_RbUnit[j] = new RBPipeUnit(j, 0);
                        CM.getRBDanInfo(j + 1, g_dtViwRbConnect, g_dtViwConnect, g_RbUnit[j]);
                    }
                    else
                    {
                        g_dtViwRbConnect = new DataView();
                    }

                    if (Utils._Series == enm_Series.SN.ToString())
                    {
                        // SN uses a fixed D length from PipeDLength_SN(1); other series read it
                        // per connect order.
                        g_IndrUnit[j].PipeDLngth = CM.PipeDLength_SN(1);
                    }
                    else
                    {
                        g_IndrUnit[j].PipeDLngth = CM.get_PipeDlengthM(j + 1, g_dtViwIndrPP);
                    }

                    g_IndrUnit[j].PipeCLength = CM.get_PipeClengthM(j + 1, g_dtViwIndrPP);

                    // Only DX kits of kind 2 carry DX pipe lengths, which set_PipeDia2TPipeLength
                    // turns into gas and liquid rows.
                    if (DA.Get_DXKitKind(g_IndrUnit[j].INDR_Model) == 2)
                    {
                        g_IndrUnit[j].PipeDXLength = CM.get_PipeDXlengthM(strOutdr_Index, j + 1, g_wdtPPInnr_DX);
                    }

                    // Utils._dtRowOutdoor holds the current outdoor, copied there by reCalcPiping.
                    g_IndrUnit[j].Refrigerant = Utils._dtRowOutdoor["Refrigerant"].ToString();

                    // In slim mode C and liquid follow the outdoor flags. With a single indoor the
                    // D pipe follows the AB flag; with several, each unit is checked against its
                    // own model, D length and the stored real and first-branch lengths.
                    if (pb_Slim)
                    {
                        g_IndrUnit[j].SlimPipe_C = gb_PPSlm_C;
                        g_IndrUnit[j].SlimPipe_Liquid = gb_PPSlm_Lq;
                        if (g_dtViwIndr.Count == 1)
                        {
                            g_IndrUnit[j].SlimPipe_D = gb_PPSlm_AB;
                        }
                        else
                        {
                            g_IndrUnit[j].SlimPipe_D = _drawP.Check_Enable_SlimPiping_D(pdtRowOutr, g_IndrUnit[j].INDR_Model, g_IndrUnit[j].PipeDLngth, gb_SlmPPFlg, gd_realActPLength, gd_FstSP2Indoor);
                        }
                    }
                    else
                    {
                        g_IndrUnit[j].SlimPipe_C = false;
                        g_IndrUnit[j].SlimPipe_Liquid = false;
                        g_IndrUnit[j].SlimPipe_D = false;
                    }
                }
            }

            // The drawer keeps references to these views and units, so later changes to them are
            // visible to it.
            _drawP.dtRowOutdoor = pdtRowOutr;
            _drawP.dtViwIndoor = g_dtViwIndr;
            _drawP.dtViwConnect = g_dtViwConnect;
            _drawP.IndoorUnits = g_IndrUnit;

            if (gi_HrFlag == 1)
            {
                _drawP.dtViwRbConnect = g_dtViwRbConnect;
                _drawP.RbUnits = g_RbUnit;
            }

            // Outdoor-side lengths are taken from the view and kept on the drawer;
            // set_PipeDia2TPipeLength reads them back as OutdrPLength.
            _drawP.OutdrPLength = CM.get_OutdoorPipeLengthM(g_dtViwOutdrPP);
        }

        /// <summary>
        /// Sizes and draws the piping picture of one outdoor, choosing the drawing routine by
        /// series and heat recovery, and records a picture entry when gb_BitmapFlg is set. Without
        /// indoors it does nothing. The column count iVal is the deepest Dan plus one for a header
        /// and one for a dual DX kit; with heat recovery it is the sum of both sides' depths, each
        /// raised by one when that side has a header.
        /// </summary>
        private void DrawPipingClone(DataRow pdtRowOutr)
        {
            if (g_IndrUnit.Length == 0) return;

            int iVal = 0;
            int[] iDivVal = new int[2];
            if (gi_HrFlag == 1)
            {
                iDivVal = _drawP.Hr_getMaxDan(g_IndrUnit[0], g_dtViwIndr.Count);
                bool[] array = new bool[2];
                if (_drawP.Hr_HasHeader(g_IndrUnit[0], g_dtViwIndr.Count, out array))
                {
                    if (array[0]) iDivVal[0]++;
                    if (array[1]) iDivVal[1]++;
                }
                iVal = iDivVal[0] + iDivVal[1];
            }
            else
            {
                iVal = _drawP.getMaxMinDan(0, g_IndrUnit[0], g_dtViwIndr.Count);
            }

            if (_drawP.HasHeader(g_IndrUnit[0], g_dtViwIndr.Count)) iVal++;

            bool hasDxDouble = false;
            if (_drawP.HasDXDouble(g_IndrUnit[0], g_dtViwIndr.Count))
            {
                hasDxDouble = true;
                iVal++;
            }

            _drawP.DXFMode = true;
            _drawP.DrawMode = 0;

            // The graphic bias is set before the size is computed because BiasX, Pwidth and
            // PHeight come from it.
            if (Utils._Series == enm_Series.SN.ToString())
            {
                _drawP.initialize_GraphicBias_SN();
            }
            else
            {
                _drawP.initialize_GraphicBias();
            }

            if (hasDxDouble)
            {
                _drawP.modify_GraphicBias_DxDual();
            }

            // Height is PHeight per indoor plus 30, at least 600; width is BiasX plus Pwidth for
            // iVal + 1 columns plus 200. For example with PHeight 40 and 10 indoors, 430 is raised
            // to 600, and SN then halves it to 300. ML re-initialises its bias and uses a fixed
            // 700 by 500.
            int iHeight = _drawP.PHeight * g_dtViwIndr.Count + 30;
            if (iHeight < 600) iHeight = 600;

            int iWidth = _drawP.BiasX + _drawP.Pwidth * (iVal + 1) + 200;

            if (Utils._Series == enm_Series.ML.ToString())
            {
                _drawP.initialize_GraphicBias_ML();
                iHeight = 500;
                iWidth = 700;
            }
            else if (Utils._Series == enm_Series.SN.ToString())
            {
                iHeight /= 2;
            }

            _bmp = new Bitmap(iWidth, iHeight);
            _drawP.bitMap = _bmp;

            // Pipe length mode is on only when PipeInFlg is the text "1".
            if (pdtRowOutr["PipeInFlg"].ToString() == "1")
            {
                _drawP.PlngthMode = true;
            }
            else
            {
                _drawP.PlngthMode = false;
            }

            _drawP.ReportVRF = this.gb_BitmapFlg;

            // ML draws outdoor and indoor pictures only on the bitmap pass, but always resets each
            // unit's SP info and total model code, which MakeConnectInfo reads.
            if (Utils._Series == enm_Series.ML.ToString())
            {
                if (this.gb_BitmapFlg)
                {
                    var imgs = new System.Drawing.Image[3];
                    imgs[0] = global::Inst_Output.Resources.ResourceGif.img_position_high;
                    imgs[1] = global::Inst_Output.Resources.ResourceGif.img_position_same;
                    imgs[2] = global::Inst_Output.Resources.ResourceGif.img_position_low;
                    _drawP.Img_ML = imgs;

                    ML_PipeWireClass ML_PWCls = new ML_PipeWireClass();
                    ML_PWCls.DataViewIndoor = g_dtViwIndr;
                    List<_IndrInfo> iusI = ML_PWCls.get_Nozzle_Unit();

                    _drawP.draw_Outdoor_ML();
                    _drawP.draw_IndoorPicture_ML(iusI);
                }

                for (int j = 0; j < g_IndrUnit.Length; j++)
                {
                    g_IndrUnit[j].initSPInfo();
                    _TtlIndrModelCD new_TtlIndrModelCD = default(_TtlIndrModelCD);
                    new_TtlIndrModelCD.Hol = g_IndrUnit[j].INDR_ModelCD;
                    new_TtlIndrModelCD.Ver = 0.0d;

                    g_IndrUnit[j].Series = Utils._Series;
                    g_IndrUnit[j].IndoorTotalModelCode(0, new_TtlIndrModelCD);
                }
            }
            else 
            {
                if (Utils._Series == enm_Series.SN.ToString())
                {
                    _drawP.draw_Outdoor_SN();
                }
                else 
                {
                    // Slim flags reach the outdoor drawing only for V2; other series draw it
                    // without slimming.
                    if (Utils._Series == enm_Series.V2.ToString())
                    {
                        _drawP.Pipe_Slim_Liquid = this.gb_PPSlm_Lq;
                        _drawP.Pipe_Slim_AB = this.gb_PPSlm_AB;
                        _drawP.Pipe_Slim_C = this.gb_PPSlm_C;
                    }
                    else
                    {
                        _drawP.Pipe_Slim_Liquid = false;
                        _drawP.Pipe_Slim_AB = false;
                        _drawP.Pipe_Slim_C = false;
                    }

                    _drawP.draw_Outdoor();
                }

                // FM builds branch information from the views and draws from it; MaxDan replaces
                // the column count, and the indoor pictures go in the column after it.
                if (Utils._Series == enm_Series.FM.ToString())
                {
                    FM_BranchInfo fM_BranchInfo = new FM_BranchInfo();
                    fM_BranchInfo.dtViwIndoor = g_dtViwIndr;
                    fM_BranchInfo.dtViwConnect = g_dtViwConnect;
                    int[] branchTypes;
                    List<_IndrInfo[]> indrInfos;
                    fM_BranchInfo.Make_FMConectInfo2BranchInfo(out branchTypes, out indrInfos);
                    iVal = fM_BranchInfo.MaxDan;
                    _drawP.FM_Draw_Piping(iVal, branchTypes, indrInfos);

                    if (this.gb_BitmapFlg)
                    {
                        _drawP.Draw_IndoorUnit_FM(iVal + 1, branchTypes, indrInfos);
                    }
                }
                else if (gi_HrFlag == 1)
                {
                    _drawP.Pipe_Slim_Liquid = false;
                    _drawP.Pipe_Slim_AB = false;
                    _drawP.Pipe_Slim_C = false;
                    iDivVal = _drawP.Draw_Piping_Hr();

                    if (this.gb_BitmapFlg)
                    {
                        _drawP.Draw_IndoorUnit(iDivVal[0] + iDivVal[1], gi_HrFlag);
                        _drawP.Draw_RbUnit(iDivVal[0]);
                    }
                }
                else 
                {
                    // Other series draw with their own routine; only the generic Draw_Piping gets
                    // the slim flags.
                    if (Utils._Series == enm_Series.SN.ToString())
                    {
                        iVal = _drawP.Draw_Piping_SN();
                    }
                    else if (Utils._Series == enm_Series.J.ToString())
                    {
                        iVal = _drawP.Draw_Piping_J();
                    }
                    else
                    {
                        _drawP.Pipe_Slim_Liquid = this.gb_PPSlm_Lq;
                        _drawP.Pipe_Slim_AB = this.gb_PPSlm_AB;
                        _drawP.Pipe_Slim_C = this.gb_PPSlm_C;
                        iVal = _drawP.Draw_Piping();
                    }

                    if (this.gb_BitmapFlg)
                    {
                        _drawP.Draw_IndoorUnit(iVal, gi_HrFlag);
                    }
                }
            }

            // The PNG is written only when Outdr_Status is 0, but an entry with that file name,
            // the status, the slim result and the future-unit message is added in every case. For
            // example outdoor 3 of V2 gives V2_PP_3.png in ps_OutPath.
            if (gb_BitmapFlg)
            {
                _PipingBitMap _PPBitMap = default(_PipingBitMap);
                _PPBitMap.Outdr_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRowOutr["Outdr_Index"].ToString());
                _PPBitMap.Series = pdtRowOutr["Series"].ToString();
                _PPBitMap.Outdr_UName = pdtRowOutr["Outdr_UName"].ToString();
                string strFileName = System.IO.Path.Combine(ps_OutPath, Utils._Series + "_" + "PP_" + _PPBitMap.Outdr_Index.ToString() + ".png");

                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRowOutr["Outdr_Status"].ToString()) == 0)
                {
                    _drawP.bitMap.Save(strFileName, ImageFormat.Png);
                }

                _PPBitMap.FileName = strFileName;
                _PPBitMap.Status = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRowOutr["Outdr_Status"].ToString());
                _PPBitMap.SlmSuccess = CM.BitMap_SlimSuccess(pdtRowOutr);
                _PPBitMap.Msg = _drawP.Future_Unit_Message(g_dtViwIndr);
                g_bitMapsP.Add(_PPBitMap);
            }
        }

        /// <summary>
        /// Replaces the connection rows of one outdoor with rows built from the current pipe units:
        /// one row per indoor and Dan, with CnectOrder j + 1 and Dan k. For example an indoor at j
        /// = 1 with three Dan entries gives rows (2, 0), (2, 1) and (2, 2). Header info goes only
        /// on the row whose Dan equals HeaderDan.
        /// </summary>
        private void MakeConnectInfo(int wi_Outdr_Index, string ps_Series)
        {
            // The delete selects by Outdr_Index alone; the rows are only marked deleted until
            // AcceptChanges below removes them.
            DataRow[] oldRows = g_wdtConn.Select("Outdr_Index = " + wi_Outdr_Index.ToString());
            for (int i = 0; i < oldRows.Length; i++)
            {
                DataRow oldRow = oldRows[i];
                oldRow.Delete();
            }

            for (int j = 0; j < g_dtViwIndr.Count; j++)
            {
                for (int k = 0; k < g_IndrUnit[j].DanGrNo.Count; k++)
                {
                    DataRow connRow = g_wdtConn.NewRow();

                    connRow["Outdr_Index"] = wi_Outdr_Index;
                    connRow["Series"] = ps_Series;
                    connRow["CnectOrder"] = j + 1;
                    connRow["Dan"] = k;
                    connRow["DanInfo"] = g_IndrUnit[j].DanGrNo[k];

                    if (g_IndrUnit[j].HeaderDan == k)
                    {
                        connRow["HdrInfo"] = g_IndrUnit[j].HdrInfo;
                    }
                    else
                    {
                        connRow["HdrInfo"] = 0;
                    }

                    // SPInfo and TtlModelCD are indexed by Dan, so when they are not empty they
                    // need at least as many entries as DanGrNo; empty lists give 0.
                    if (g_IndrUnit[j].SPInfo.Count > 0)
                    {
                        connRow["SPInfo"] = g_IndrUnit[j].SPInfo[k];
                    }
                    else
                    {
                        connRow["SPInfo"] = 0;
                    }

                    // With heat recovery, the row at the RB unit's current Dan gets SPInfo 10
                    // instead of the unit's value.
                    if (gi_HrFlag == 1)
                    {
                        if (g_RbUnit.Length > j && g_RbUnit[j].CurrentDan == k)
                        {
                            connRow["SPInfo"] = 10;
                        }
                    }

                    if (g_IndrUnit[j].TtlModelCD.Count > 0)
                    {
                        connRow["Sum_INDR_ModelCD_Hor"] = g_IndrUnit[j].TtlModelCD[k].Hol;
                        connRow["Sum_INDR_ModelCD_Ver"] = g_IndrUnit[j].TtlModelCD[k].Ver;
                    }
                    else
                    {
                        connRow["Sum_INDR_ModelCD_Hor"] = 0.0d;
                        connRow["Sum_INDR_ModelCD_Ver"] = 0.0d;
                    }

                    g_wdtConn.Rows.Add(connRow);
                }
            }

            // AcceptChanges drops the deleted rows and marks the new ones unchanged, so later
            // Select calls and the copy into Utils see only the final set.
            g_wdtConn.AcceptChanges();
        }

        /// <summary>
        /// Mirrors the connection rows of the current series into table 1 of Utils._dstOutdoor, and
        /// the RB connection rows into table 5. Rows are copied by ItemArray, so the target tables
        /// need the same column order. Table 5 is cleared only when the dataset has more than five
        /// tables, and filling it when g_wdtRbConn is set needs that table.
        /// </summary>
        private void copyConnectInfo2Utils()
        {
            for (int i = Utils._dstOutdoor.Tables[1].Rows.Count - 1; i >= 0; i--)
            {
                Utils._dstOutdoor.Tables[1].Rows.RemoveAt(i);
            }

            DataRow[] connRows = g_wdtConn.Select("Series = '" + Utils._Series + "'");
            for (int j = 0; j < connRows.Length; j++)
            {
                DataRow srcRow = connRows[j];
                DataRow newConnRow = Utils._dstOutdoor.Tables[1].NewRow();
                newConnRow.ItemArray = srcRow.ItemArray;
                Utils._dstOutdoor.Tables[1].Rows.Add(newConnRow);
            }

            if (Utils._dstOutdoor.Tables.Count > 5)
            {
                for (int k = Utils._dstOutdoor.Tables[5].Rows.Count - 1; k >= 0; k--)
                {
                    Utils._dstOutdoor.Tables[5].Rows.RemoveAt(k);
                }
            }

            if (g_wdtRbConn != null)
            {
                DataRow[] rbRows = g_wdtRbConn.Select("Series = '" + Utils._Series + "'");
                for (int l = 0; l < rbRows.Length; l++)
                {
                    DataRow srcRow = rbRows[l];
                    DataRow newRbRow = Utils._dstOutdoor.Tables[5].NewRow();
                    newRbRow.ItemArray = srcRow.ItemArray;
                    Utils._dstOutdoor.Tables[5].Rows.Add(newRbRow);
                }
            }
        }

        /// <summary>
        /// Rewrites T_PipeLength and T_MaterialDetail for one outdoor from the current pipe units:
        /// the indoor, its options and remote controllers, header, D, branch and RB pipes per Dan,
        /// branch materials, DX kit rows, and finally the outdoor module pipes and joints. Existing
        /// rows of this outdoor are deleted first, so a second run gives the same rows. Without
        /// indoors it returns before deleting anything.
        /// </summary>
        private void set_PipeDia2TPipeLength(DataRow pdtRowOutr)
        {
            int iVal = 0;
            if (g_IndrUnit.Length == 0) return;

            string strOutdr_Index = pdtRowOutr["Outdr_Index"].ToString();
            string strSeries = pdtRowOutr["Series"].ToString();
            int iVal2 = 0;
            int[] hrMaxDan = new int[2];
            // iVal2 is the deepest Dan over all units and bounds the Dan loop; with heat recovery
            // the depths of the two sides are added.
            if (gi_HrFlag == 1)
            {
                hrMaxDan = _drawP.Hr_getMaxDan(g_IndrUnit[0], g_dtViwIndr.Count);
                iVal2 = hrMaxDan[0] + hrMaxDan[1];
            }
            else
            {
                iVal2 = _drawP.getMaxMinDan(0, g_IndrUnit[0], g_dtViwIndr.Count);
            }

            ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_T_PipeLength(strOutdr_Index, strSeries);
            ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_T_MaterialDetail(strOutdr_Index, strSeries);
            
            for (int j = 0; j < g_dtViwIndr.Count; j++)
            {
                double dbModelCD = 0.0d;
                double.TryParse(g_IndrUnit[j].INDR_ModelCD.ToString(), out dbModelCD);

                // Future units get no indoor, option or controller materials, but their pipes are
                // still written below.
                if (g_IndrUnit[j].FutureFlag == 0)
                {
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_MaterialDetail(strOutdr_Index, strSeries, g_IndrUnit[j].INDR_Index, 2, g_IndrUnit[j].INDR_Model, g_IndrUnit[j].Text, 1d, g_IndrUnit[j].INDR_Type, dbModelCD);
                    // -1 asks for the items required by the indoor model itself; each set RC type
                    // asks again for its own items.
                    Set_RequiredOptionItem(strOutdr_Index, strSeries, g_IndrUnit[j].INDR_Index, g_IndrUnit[j].INDR_Model, -1);

                    // nowRCType is the controller type this indoor type requires. It is cleared
                    // when one of the two RC slots already has that type, otherwise added as an
                    // extra kind 4 row. For example required type 5 with slots {5, 0} adds nothing
                    // extra; with slots {3, 0} it adds 3 and then 5.
                    int nowRCType = 0;
                    DataTable dtCntlr = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Indispensable_RCType(strSeries, STC_GLB.Cnvrt_int(0, g_IndrUnit[j].INDR_Type));
                    if (dtCntlr.Rows.Count > 0)
                    {
                        nowRCType = STC_GLB.Cnvrt_int(0, dtCntlr.Rows[0]["RC_Type"].ToString());
                    }

                    int[] rcType = g_IndrUnit[j].RcType;
                    for (int rcSlot = 0; rcSlot < 2; rcSlot++)
                    {
                        if (rcType[rcSlot] > 0)
                        {
                            string typeName = "";
                            string rcName = CM.get_RCNemeAndType(rcType[rcSlot], out typeName);
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_MaterialDetail(strOutdr_Index, strSeries, g_IndrUnit[j].INDR_Index, 4, rcType[rcSlot].ToString(), rcName, 1.0d, rcType[rcSlot].ToString(), 0d);
                            Set_RequiredOptionItem(strOutdr_Index, strSeries, g_IndrUnit[j].INDR_Index, g_IndrUnit[j].INDR_Model, rcType[rcSlot]);

                            if (rcType[rcSlot] == nowRCType) nowRCType = 0;
                        }
                    }

                    if (nowRCType != 0)
                    {
                        string typeName = "";
                        string rcName = CM.get_RCNemeAndType(nowRCType, out typeName);
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_MaterialDetail(strOutdr_Index, strSeries, g_IndrUnit[j].INDR_Index, 4, nowRCType.ToString(), rcName, 1.0d, nowRCType.ToString(), 0.0d);
                    }
                }

                // k runs to iVal2 inclusive, but only Dan entries this unit has are used.
                for (int k = 0; k <= iVal2; k++)
                {
                    if (k < g_IndrUnit[j].DanGrNo.Count)
                    {
                        // On the unit's last Dan the D pipe to the indoor is written, preceded by
                        // the header pipe when this unit owns the header, that is when DanGrNo[k]
                        // equals its own connect order j + 1.
                        if (k == g_IndrUnit[j].DanGrNo.Count - 1)
                        {
                            string pipeDia = "";
                            double pipeLength = 0.0;
                            if (g_IndrUnit[j].HdrInfo != 0 && g_IndrUnit[j].DanGrNo[k] == j + 1)
                            {
                                // The header is left out here when, with heat recovery, it sits
                                // before the RB unit's Dan (it is then written on its own Dan
                                // below), or, without heat recovery, when SPInfo at this Dan is
                                // 100.
                                bool writeHeader = true;
                                if (gi_HrFlag == 1)
                                {
                                    if (g_IndrUnit[j].HeaderDan < g_RbUnit[j].CurrentDan)
                                    {
                                        writeHeader = false;
                                    }
                                }
                                else if (g_IndrUnit[j].SPInfo[k] == 100)
                                {
                                    writeHeader = false;
                                }

                                if (writeHeader)
                                {
                                    // Header diameters come from the summed model code of the
                                    // units behind this Dan; with heat recovery the capacity
                                    // without cooling-only units is also used. Gas and liquid rows
                                    // use the C length at this Dan, and the discharge row is
                                    // written only when that diameter is not empty.
                                    double hdrIndrModelCD = _drawP.Calc_SumIndoorModelCD(g_IndrUnit[j], k);
                                    double hdrIndrCap_Ecept_CoolingOnly = 0.0;
                                    if (gi_HrFlag == 1)
                                    {
                                        hdrIndrCap_Ecept_CoolingOnly = this._drawP.Calc_SumIndoorCapa_Ecsept_CoolingOnly(g_IndrUnit[j], k);
                                    }

                                    _PipeDia _PPD;
                                    if (gi_HrFlag == 1)
                                    {
                                        _PPD = _drawP.Make_Header_PipeDia_Hr(j, hdrIndrModelCD, hdrIndrCap_Ecept_CoolingOnly);
                                    }
                                    else
                                    {
                                        _PPD = _drawP.Make_Header_PipeDia(g_IndrUnit[j].HdrInfo, hdrIndrModelCD);
                                    }

                                    pipeDia = _PPD.Dia_Gas;
                                    pipeLength = STC_GLB.Cnvrt_Double(g_IndrUnit[j].PipeCLength[k]);
                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(strOutdr_Index, strSeries, 1, pipeDia, pipeLength);
                                    pipeDia = _PPD.Dia_Liquid;
                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(strOutdr_Index, strSeries, 2, pipeDia, pipeLength);
                                    pipeDia = _PPD.Dia_Discharge;
                                    if (pipeDia != "")
                                    {
                                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(strOutdr_Index, strSeries, 3, pipeDia, pipeLength);
                                    }

                                    // The header material is kind 8, or 13 for FM. For V2 it is
                                    // added only when SPInfo is not 100 and the header sits on
                                    // this Dan.
                                    iVal = 8;
                                    if (strSeries == enm_Series.FM.ToString())
                                    {
                                        iVal = 13;
                                    }

                                    if (strSeries == enm_Series.V2.ToString())
                                    {
                                        if (g_IndrUnit[j].SPInfo[k] != 100 && g_IndrUnit[j].HeaderDan == k)
                                        {
                                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_MaterialDetail(strOutdr_Index, strSeries, "9999", iVal, _PPD.SP_Model, _PPD.SP_Model, 1, "0", 0.0d);
                                        }
                                    }
                                    else
                                    {
                                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_MaterialDetail(strOutdr_Index, strSeries, "9999", iVal, _PPD.SP_Model, _PPD.SP_Model, 1, "0", 0.0d);
                                    }
                                }
                            }

                            // The D pipe uses diameter set 0 at this Dan and the unit's D length;
                            // each row is written only when its diameter text is not empty.
                            pipeDia = g_IndrUnit[j].PipeDiameter[k][0].Dia_Gas;
                            pipeLength = STC_GLB.Cnvrt_Double(g_IndrUnit[j].PipeDLngth);
                            if (pipeDia != "")
                            {
                                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(strOutdr_Index, strSeries, 1, pipeDia, pipeLength);
                            }

                            pipeDia = g_IndrUnit[j].PipeDiameter[k][0].Dia_Liquid;
                            if (pipeDia != "")
                            {
                                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(strOutdr_Index, strSeries, 2, pipeDia, pipeLength);
                            }

                            pipeDia = g_IndrUnit[j].PipeDiameter[k][0].Dia_Discharge;
                            if (pipeDia != "")
                            {
                                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(strOutdr_Index, strSeries, 3, pipeDia, pipeLength);
                            }
                        }
                        else if (gi_HrFlag == 1)
                        {
                            if (g_IndrUnit[j].HeaderDan < g_RbUnit[j].CurrentDan)
                            {
                                if (g_IndrUnit[j].HeaderDan == k && g_IndrUnit[j].DanGrNo[k] == j + 1)
                                {
                                    double hdrIndrModelCD2 = _drawP.Calc_SumIndoorModelCD(g_IndrUnit[j], k);
                                    double hdrIndrCap_Ecept_CoolingOnly2 = 0.0;
                                    if (gi_HrFlag == 1)
                                    {
                                        hdrIndrCap_Ecept_CoolingOnly2 = this._drawP.Calc_SumIndoorCapa_Ecsept_CoolingOnly(g_IndrUnit[j], k);
                                    }

                                    _PipeDia _PPD;
                                    if (gi_HrFlag == 1)
                                    {
                                        _PPD = _drawP.Make_Header_PipeDia_Hr(j, hdrIndrModelCD2, hdrIndrCap_Ecept_CoolingOnly2);
                                    }
                                    else
                                    {
                                        _PPD = _drawP.Make_Header_PipeDia(g_IndrUnit[j].HdrInfo, hdrIndrModelCD2);
                                    }

                                    string pipeDia = _PPD.Dia_Gas;
                                    double pipeLength = STC_GLB.Cnvrt_Double(g_IndrUnit[j].PipeCLength[k]);
                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(strOutdr_Index, strSeries, 1, pipeDia, pipeLength);
                                    pipeDia = _PPD.Dia_Liquid;
                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(strOutdr_Index, strSeries, 2, pipeDia, pipeLength);
                                    pipeDia = _PPD.Dia_Discharge;
                                    if (pipeDia != "")
                                    {
                                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(strOutdr_Index, strSeries, 3, pipeDia, pipeLength);
                                    }

                                    iVal = 8;
                                    if (strSeries == enm_Series.FM.ToString())
                                    {
                                        iVal = 13;
                                    }

                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_MaterialDetail(strOutdr_Index, strSeries, "9999", iVal, _PPD.SP_Model, _PPD.SP_Model, 1, "0", 0.0d);
                                }
                            }
                        }
                        else
                        {
                            // For V2 without heat recovery, a header on an earlier Dan gets only
                            // gas and liquid rows and no material.
                            if (strSeries == enm_Series.V2.ToString())
                            {
                                if (g_IndrUnit[j].HeaderDan == k && g_IndrUnit[j].DanGrNo[k] == j + 1)
                                {
                                    double hdrIndrModelCD3 = this._drawP.Calc_SumIndoorModelCD(g_IndrUnit[j], k);
                                    _PipeDia _PPD2 = _drawP.Make_Header_PipeDia(g_IndrUnit[j].HdrInfo, hdrIndrModelCD3);
                                    string pipeDia = _PPD2.Dia_Gas;
                                    double hdrLength = STC_GLB.Cnvrt_Double(g_IndrUnit[j].PipeCLength[k]);
                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(strOutdr_Index, strSeries, 1, pipeDia, hdrLength);
                                    pipeDia = _PPD2.Dia_Liquid;
                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(strOutdr_Index, strSeries, 2, pipeDia, hdrLength);
                                }
                            }
                        }

                        // SPInfo 1 or 100 marks a branch at this Dan: its pipes use diameter set 2
                        // and the C length. Only SPInfo 1 also adds the branch model as material
                        // kind 6, and only when that model text is not empty.
                        if (g_IndrUnit[j].SPInfo[k] == 1 || g_IndrUnit[j].SPInfo[k] == 100)
                        {
                            if (g_IndrUnit[j].PipeDiameter.Count > k)
                            {
                                string pipeDia = g_IndrUnit[j].PipeDiameter[k][2].Dia_Gas;
                                double pipeLength = STC_GLB.Cnvrt_Double(g_IndrUnit[j].PipeCLength[k]);
                                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(strOutdr_Index, strSeries, 1, pipeDia, pipeLength);
                                pipeDia = g_IndrUnit[j].PipeDiameter[k][2].Dia_Liquid;
                                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(strOutdr_Index, strSeries, 2, pipeDia, pipeLength);
                                pipeDia = g_IndrUnit[j].PipeDiameter[k][2].Dia_Discharge;
                                if (pipeDia != "")
                                {
                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(strOutdr_Index, strSeries, 3, pipeDia, pipeLength);
                                }

                                if (g_IndrUnit[j].SPInfo[k] == 1 && g_IndrUnit[j].PipeDiameter[k][2].SP_Model != "")
                                {
                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_MaterialDetail(strOutdr_Index, strSeries, "9999", 6, g_IndrUnit[j].PipeDiameter[k][2].SP_Model, g_IndrUnit[j].PipeDiameter[k][2].SP_Model, 1, "0", 0.0d);
                                }
                            }
                        }

                        // At the RB unit's current Dan, RBinfo 0 or 2 adds gas, liquid and, when
                        // present, discharge rows with the RB diameters and the C length.
                        if (gi_HrFlag == 1 && g_RbUnit[j].CurrentDan == k)
                        {
                            if (g_RbUnit[j].RBinfo == 0 || g_RbUnit[j].RBinfo == 2)
                            {
                                if (g_RbUnit[j].RBinfo == 2 && g_RbUnit[j].RB_Mconnect > 0 && g_RbUnit[j].RB_Mconnect != j + 1)
                                {
                                    string pipeDia = g_RbUnit[j].PipeDiameter.Dia_Gas;
                                    double pipeLength = STC_GLB.Cnvrt_Double(g_IndrUnit[j].PipeCLength[k]);
                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(strOutdr_Index, strSeries, 1, pipeDia, pipeLength);
                                    pipeDia = g_RbUnit[j].PipeDiameter.Dia_Liquid;
                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(strOutdr_Index, strSeries, 2, pipeDia, pipeLength);
                                    pipeDia = g_RbUnit[j].PipeDiameter.Dia_Discharge;
                                    if (pipeDia != "")
                                    {
                                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(strOutdr_Index, strSeries, 3, pipeDia, pipeLength);
                                    }
                                }
                                else
                                {
                                    string pipeDia = g_RbUnit[j].PipeDiameter.Dia_Gas;
                                    double pipeLength = STC_GLB.Cnvrt_Double(g_IndrUnit[j].PipeCLength[k]);
                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(strOutdr_Index, strSeries, 1, pipeDia, pipeLength);
                                    pipeDia = g_RbUnit[j].PipeDiameter.Dia_Liquid;
                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(strOutdr_Index, strSeries, 2, pipeDia, pipeLength);
                                    pipeDia = g_RbUnit[j].PipeDiameter.Dia_Discharge;
                                    if (pipeDia != "")
                                    {
                                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(strOutdr_Index, strSeries, 3, pipeDia, pipeLength);
                                    }
                                }
                            }
                        }
                    }
                }

                // An RB unit with a model adds one kind 14 row for its indoor.
                if (gi_HrFlag == 1)
                {
                    _PipeDia pipeDiameter = g_RbUnit[j].PipeDiameter;
                    if (pipeDiameter.SP_Model != null && pipeDiameter.SP_Model != "")
                    {
                        iVal = 14;
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_MaterialDetail(strOutdr_Index, strSeries, "9999", iVal, pipeDiameter.SP_Model, pipeDiameter.SP_Model, 1.0, "0", 0);
                    }
                }

                // For DX kits of kind 2, the first two DX lengths get a gas row from arrayDX[3], and
                // every length gets a liquid row from arrayDX[2]. The kit branch arrayDX[0] is added
                // as kind 6, and the kit counts as 2 units of kind 15. Other DX kits count 1.
                // Every DX kit also adds its controller as kind 3.
                if (CM.Is_DxKit_Type(g_IndrUnit[j].INDR_Type))
                {
                    string indrName = DA.Get_IndoorModelName(g_IndrUnit[j].INDR_Model);
                    if (DA.Get_DXKitKind(g_IndrUnit[j].INDR_Model) == 2)
                    {
                        List<string> dxLengths = g_IndrUnit[j].PipeDXLength;
                        string[] arrayDX = DA.Get_PipeSize_DX(g_IndrUnit[j].INDR_Model, this.gb_PPSlm_C, this.gb_PPSlm_Lq);
                        string pipeDia = "";
                        double pipeLength = 0.0;
                        for (int dxIdx = 0; dxIdx < dxLengths.Count; dxIdx++)
                        {
                            if (dxIdx == 0 || dxIdx == 1)
                            {
                                pipeDia = arrayDX[3];
                                pipeLength = STC_GLB.Cnvrt_Double(dxLengths[dxIdx]);
                                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(strOutdr_Index, strSeries, 1, pipeDia, pipeLength);
                            }
                            pipeDia = arrayDX[2];
                            pipeLength = STC_GLB.Cnvrt_Double(dxLengths[dxIdx]);
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(strOutdr_Index, strSeries, 2, pipeDia, pipeLength);
                        }

                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_MaterialDetail(strOutdr_Index, strSeries, "9999", 6, arrayDX[0], arrayDX[0], 1.0, "0", 0.0);

                        iVal = 15;
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_MaterialDetail(strOutdr_Index, strSeries, g_IndrUnit[j].INDR_Index, iVal, g_IndrUnit[j].INDR_Model, indrName, 2.0, g_IndrUnit[j].INDR_Type, 0.0);
                    }
                    else
                    {
                        iVal = 15;
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_MaterialDetail(strOutdr_Index, strSeries, g_IndrUnit[j].INDR_Index, iVal, g_IndrUnit[j].INDR_Model, indrName, 1.0, g_IndrUnit[j].INDR_Type, 0.0);
                    }

                    // Every DX kit adds its controller; the list needs at least two entries, the
                    // model code and the name.
                    List<string> controllerInfo = DA.Get_ControllerInfo(strSeries, g_IndrUnit[j].INDR_Model);
                    iVal = 3;
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_MaterialDetail(strOutdr_Index, strSeries, g_IndrUnit[j].INDR_Index, iVal, controllerInfo[0], controllerInfo[1], 1.0, g_IndrUnit[j].INDR_Type, 0.0);
                }
            }

            // Outdoor module pipes are written only for combinations with more than one module.
            // Each module's diameter text is split on 'x': with heat recovery parts 2, 0 and 1
            // become gas, liquid and discharge; otherwise parts 1 and 0 become gas and liquid. For
            // example "a x b x c" with heat recovery gives gas c, liquid a, discharge b.
            string[] outdrPLengths = _drawP.OutdrPLength;
            string outdr_Model = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            DataTable combineNames = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombineName(outdr_Model);
            int moduleCount = combineNames.Rows.Count;
            if (moduleCount > 1)
            {
                for (int i = 0; i < moduleCount; i++)
                {
                    string pipeDias = _drawP.get_OutdrPipeDia(0, i, combineNames);
                    string[] moduleDias = pipeDias.Split('x');
                    double pipeLength = STC_GLB.Cnvrt_Double(outdrPLengths[i]);

                    if (gi_HrFlag == 1)
                    {
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(strOutdr_Index, strSeries, 1, moduleDias[2], pipeLength);
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(strOutdr_Index, strSeries, 2, moduleDias[0], pipeLength);
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(strOutdr_Index, strSeries, 3, moduleDias[1], pipeLength);

                        // The third module (i = 2) adds one more run, with diameters from mode 1
                        // and length OutdrPLength[3], so that array needs four entries.
                        if (i == 2)
                        {
                            pipeDias = _drawP.get_OutdrPipeDia(1, i, combineNames);
                            string[] extraDias = pipeDias.Split('x');
                            pipeLength = STC_GLB.Cnvrt_Double(outdrPLengths[3]);
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(strOutdr_Index, strSeries, 1, extraDias[2], pipeLength);
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(strOutdr_Index, strSeries, 2, extraDias[0], pipeLength);
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(strOutdr_Index, strSeries, 3, extraDias[1], pipeLength);
                        }
                    }
                    else
                    {
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(strOutdr_Index, strSeries, 1, moduleDias[1], pipeLength);
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(strOutdr_Index, strSeries, 2, moduleDias[0], pipeLength);

                        if (i == 2)
                        {
                            pipeDias = _drawP.get_OutdrPipeDia(1, i, combineNames);
                            string[] extraDias = pipeDias.Split('x');
                            pipeLength = STC_GLB.Cnvrt_Double(outdrPLengths[3]);
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(strOutdr_Index, strSeries, 1, extraDias[1], pipeLength);
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_PipeLength(strOutdr_Index, strSeries, 2, extraDias[0], pipeLength);
                        }
                    }

                    // Every module after the first adds its joint, from mode 2, as material kind
                    // 7.
                    if (moduleCount >= 2 && i != 0)
                    {
                        pipeDias = _drawP.get_OutdrPipeDia(2, i, combineNames);
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_MaterialDetail(strOutdr_Index, strSeries, "9999", 7, pipeDias, pipeDias, 1, "0", 0.0d);
                    }
                }
            }
        }

        /// <summary>
        /// Adds each required item for the model and RC type as material kind 9, named in the
        /// brand's language column: brand 0 uses ItemName_F, 1 uses ItemName_G, any other value
        /// ItemName_X. ItemNO is passed as the type number.
        /// </summary>
        private void Set_RequiredOptionItem(string ps_Outdr_Index, string ps_Series, string ps_INDR_Index, string ps_INDR_Model, int pi_RC_Type)
        {
            string reqItemName = "";

            DataTable requiredItems = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndrRequiredItem(ps_INDR_Model, pi_RC_Type);
            int count = requiredItems.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                string itemNo = requiredItems.Rows[i]["ItemNO"].ToString();
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 0)
                {
                    reqItemName = requiredItems.Rows[i]["ItemName_F"].ToString();
                }
                else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                {
                    reqItemName = requiredItems.Rows[i]["ItemName_G"].ToString();
                }
                else
                {
                    reqItemName = requiredItems.Rows[i]["ItemName_X"].ToString();
                }

                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_MaterialDetail(ps_Outdr_Index, ps_Series, ps_INDR_Index, 9, reqItemName, reqItemName, 1, itemNo, 0.0d);
            }
        }

        /// <summary>
        /// Adds indoor and outdoor options as material kind 10, skipping rows with a zero or
        /// negative count. Indoor options are also checked with Option_Available_Rcon. Outdoor
        /// options get a made-up INDR_Index of 20000 + Material_Kind × 100 + SeqNo; for example
        /// kind 3, seq 7 gives 20307.
        /// </summary>
        private void set_Option2T_MaterialDetail(string ps_Series)
        {
            string optionName = "";
            DataTable optionTable = ClsSTC_GLB.STC_GLB.mgo_Dba.get_ValidIndoorOption_Report(ps_Series);
            int count = optionTable.Rows.Count;

            for (int i = 0; i < count; i++)
            {
                string outdr_Index = optionTable.Rows[i]["Outdr_Index"].ToString();
                string series = optionTable.Rows[i]["Series"].ToString();
                string iNDR_Index = optionTable.Rows[i]["INDR_Index"].ToString();
                string option_Kind = optionTable.Rows[i]["Optn_Kind"].ToString();
                int iVal = STC_GLB.Cnvrt_int(0, optionTable.Rows[i]["Nos"].ToString());

                if (iVal > 0)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 0)
                    {
                        optionName = optionTable.Rows[i]["OPnName_F"].ToString();
                    }
                    else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                    {
                        optionName = optionTable.Rows[i]["OPnName_G"].ToString();
                    }
                    else
                    {
                        optionName = optionTable.Rows[i]["OPnName_X"].ToString();
                    }

                    if (DA.Option_Available_Rcon(series, iNDR_Index, optionTable.Rows[i]["Optn_ID"].ToString()))
                    {
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_MaterialDetail(outdr_Index, series, iNDR_Index, 10, optionName, optionName, iVal, option_Kind, 0.0d);
                    }
                }
            }

            optionTable = ClsSTC_GLB.STC_GLB.mgo_Dba.get_OutdoorOption_Report(ps_Series);
            count = optionTable.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                string outdr_Index = optionTable.Rows[i]["Outdr_Index"].ToString();
                string series = optionTable.Rows[i]["Series"].ToString();
                string iNDR_Index = (20000 + STC_GLB.Cnvrt_int(0, optionTable.Rows[i]["Material_Kind"].ToString()) * 100 + STC_GLB.Cnvrt_int(0, optionTable.Rows[i]["SeqNo"].ToString())).ToString();
                string option_Kind = optionTable.Rows[i]["Optn_Kind"].ToString();
                int iVal = STC_GLB.Cnvrt_int(0, optionTable.Rows[i]["Sum_Nos"].ToString());

                if (iVal > 0)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 0)
                    {
                        optionName = optionTable.Rows[i]["OPnName_F"].ToString();
                    }
                    else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                    {
                        optionName = optionTable.Rows[i]["OPnName_G"].ToString();
                    }
                    else
                    {
                        optionName = optionTable.Rows[i]["OPnName_X"].ToString();
                    }

                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_MaterialDetail(outdr_Index, series, iNDR_Index, 10, optionName, optionName, iVal, option_Kind, 0.0d);
                }
            }
        }

        /// <summary>
        /// Groups T_MaterialDetail into T_MaterialList. Controllers (kind 3) use the controller
        /// lookup, which needs at least five entries and is skipped when empty; other kinds take
        /// their type name from get_ItemTypeName. The sort value is SortSingle × 10 rounded up, so
        /// 1.23 becomes 13.
        /// </summary>
        private void Make_T_MaterialList(string ps_Series)
        {
            DataTable materialSums = ClsSTC_GLB.STC_GLB.mgo_Dba.get_SumMaterialDetail(ps_Series);
            int count = materialSums.Rows.Count;

            for (int i = 0; i < count; i++)
            {
                int iMaterial_Kind = STC_GLB.Cnvrt_int(0, materialSums.Rows[i]["Material_Kind"].ToString());
                string unitCD = materialSums.Rows[i]["UnitCD"].ToString();
                string modelCD = materialSums.Rows[i]["ModelCD"].ToString();
                double dbQuantity = STC_GLB.Cnvrt_Double(materialSums.Rows[i]["Sum_Quantity"].ToString());
                int iTypeNo = STC_GLB.Cnvrt_int(0, materialSums.Rows[i]["TypeNo"].ToString());
                string strtypeName = get_ItemTypeName(iMaterial_Kind, iTypeNo);
                double dSortNo = STC_GLB.Cnvrt_Double(materialSums.Rows[i]["SortSingle"].ToString());
                dSortNo = Math.Ceiling(dSortNo * 10d);

                if (iMaterial_Kind == 3)
                {
                    List<string> cntrllInfo = DA.Get_ControllerInfo(ps_Series, unitCD);
                    if (cntrllInfo.Count > 0)
                    {
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_MaterialList(ps_Series, iMaterial_Kind, cntrllInfo[0], modelCD, dbQuantity, cntrllInfo[2], cntrllInfo[3], cntrllInfo[4]);
                    }
                }
                else
                {
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_MaterialList(ps_Series, iMaterial_Kind, unitCD, modelCD, dbQuantity, strtypeName, 0, dSortNo.ToString());
                }
            }
        }

        /// <summary>
        /// Lists controllers of sub ID 0 as kind 3 and sub ID 1 as kind 12, skipping rows with no
        /// count. Names follow the brand as elsewhere; Dimension preference 0 picks the metric
        /// column with the local group separator, any other value the inch column. Weight is
        /// converted only when present, otherwise left empty.
        /// </summary>
        private void set_Controller2T_MaterialList(int pi_SubID, string ps_Series)
        {
            DataTable controllerTable = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Controllers(pi_SubID, ps_Series);
            int count = controllerTable.Rows.Count;

            for (int i = 0; i < count; i++)
            {
                int materialKind = 3;
                if (pi_SubID == 1)
                {
                    materialKind = 12;
                }

                string itemName = "";
                double dbQuantity = STC_GLB.Cnvrt_Double(controllerTable.Rows[i]["CntrllrNos"].ToString());
                string textData = controllerTable.Rows[i]["Message"].ToString();
                string modelCD = controllerTable.Rows[i]["CntrllrID"].ToString();

                if (dbQuantity > 0)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 0)
                    {
                        itemName = controllerTable.Rows[i]["CtrName_F"].ToString();
                    }
                    else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                    {
                        itemName = controllerTable.Rows[i]["CtrName_G"].ToString();
                    }
                    else
                    {
                        itemName = controllerTable.Rows[i]["CtrName_X"].ToString();
                    }

                    string strDimension = "";
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Dimension"].ToString()) == 0)
                    {
                        strDimension = Utils.ConvertLocalGroupSeparator(controllerTable.Rows[i]["Dimention"].ToString());
                    }
                    else
                    {
                        strDimension = controllerTable.Rows[i]["Dimention_inch"].ToString();
                    }

                    string weight = "";
                    if (controllerTable.Rows[i]["Weight"].ToString() != "")
                    {
                        double dActualWeight = STC_GLB.Cnvrt_Double(controllerTable.Rows[i]["Weight"].ToString());
                        weight = UC.CnvertActWeight(dActualWeight);
                    }

                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_MaterialList(ps_Series, materialKind, modelCD, itemName, dbQuantity, textData, strDimension, weight);
                }
            }
        }

        /// <summary>
        /// Type name shown in the material list. Kinds 1, 5, 6, 7, 8 and 11, and any kind not
        /// listed, get an empty text; kinds 2, 3, 4, 9 and 10 look it up by type number, and kinds
        /// 3 and 4 stay empty when the lookup finds no row.
        /// </summary>
        private string get_ItemTypeName(int pi_Material_Kind, int pi_TypeNo)
        {
            DataTable typeTable = null;
            string result = "";

            switch (pi_Material_Kind)
            {
                case 1:
                case 5:
                case 6:
                case 7:
                case 8:
                case 11:
                    result = "";
                    break;

                case 2:
                    result = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorTypeName(Utils._Series, pi_TypeNo.ToString());
                    break;

                case 3:
                    typeTable = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_ControllerMS(Utils._Series, pi_TypeNo);
                    if (typeTable.Rows.Count > 0)
                    {
                        result = typeTable.Rows[0]["Message1"].ToString();
                    }
                    break;

                case 4:
                    typeTable = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_RCTypeName(pi_TypeNo);
                    if (typeTable.Rows.Count > 0)
                    {
                        result = typeTable.Rows[0]["RCTypeName"].ToString();
                    }
                    break;

                case 9:
                    result = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndrRequiredItemTypeName(pi_TypeNo);
                    break;

                case 10:
                    result = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OptionKindName(pi_TypeNo);
                    break;
            }

            return result;
        }

        #region Wiring

        /// <summary>
        /// Walks the SA node sequence of VRF_Index in SA_Seqno order and draws the wiring pages of
        /// the outdoor selected by Outdr_Index or NetConv_Index. For V2 the walk uses Outdoor
        /// nodes; for other series Network nodes, each mapped through the VRF node table to the
        /// outdoor on the same network converter.
        /// </summary>
        private void reCalcWiring()
        {
            CF_Wiring cF_Wiring = new CF_Wiring();
            cF_Wiring.get_WiringConditionData();

            bool firstDrawn = true;
            bool drawTitle = true;
            DataView outdoorView = new DataView(dTbl_D_Outdoor);
            DataView dv_VRFNode = new DataView(Utils._dstVRFNode.Tables[0]);
            DataView saNodeView = new DataView(dTbl_D_SA_Node);
            
            string Node_Kind = Utils._Series == enm_Series.V2.ToString() ? "Outdoor" : "Network";
            
            saNodeView.RowFilter = string.Format("VRF_Index={0} AND Node_Kind={1}", VRF_Index, Utils.StringAdd(Node_Kind));
            saNodeView.Sort = "SA_Seqno";
            int iChangedOutdrIndex = 0;
            int iChangedNetConvIndex = 0;
            string strSeries = string.Empty;
            int i2 = 0;

            while (i2 < saNodeView.Count)
            {
                int iVRF = Convert.ToInt32(saNodeView[i2]["VRF_Index"]);
                Node_Kind = saNodeView[i2]["Node_Kind"].ToString();

                // Consecutive nodes of the same outdoor are drawn once: iChangedOutdrIndex starts
                // at 0 and a repeat of the previous outdoor is skipped.
                if (Node_Kind == "Outdoor")
                {
                    if (iChangedOutdrIndex == Convert.ToInt32(saNodeView[i2]["Outdr_Index"]))
                    {
                        i2++;
                        continue;
                    }
                    iChangedOutdrIndex = Convert.ToInt32(saNodeView[i2]["Outdr_Index"]);
                    if (Outdr_Index != iChangedOutdrIndex)
                    {
                        i2++;
                        continue;
                    }
                    strSeries = saNodeView[i2]["Series"].ToString();
                }
                else
                {
                    string uName = saNodeView[i2]["Node_Uname"].ToString();
                    // A network node is matched to a VRF node by its unique name, then to the
                    // Outdoor node with the same NetConv_Index; a missing match at either step
                    // skips the node.
                    dv_VRFNode.RowFilter = string.Format("VRF_Index={0} AND Outdr_UName={1}", VRF_Index, Utils.StringAdd(uName));

                    if (dv_VRFNode.Count == 0)
                    {
                        i2++;
                        continue;
                    }

                    dv_VRFNode.RowFilter = string.Format("VRF_Index={0} AND Node_Kind='Outdoor' AND NetConv_Index={1}", VRF_Index, Convert.ToInt32(dv_VRFNode[0]["NetConv_Index"]));
                    if (dv_VRFNode.Count == 0)
                    {
                        i2++;
                        continue;
                    }

                    iChangedOutdrIndex = Convert.ToInt32(dv_VRFNode[0]["Outdr_Index"]);
                    iChangedNetConvIndex = Convert.ToInt32(dv_VRFNode[0]["NetConv_Index"]);
                    strSeries = dv_VRFNode[0]["Series"].ToString();
                    if (NetConv_Index != iChangedNetConvIndex)
                    {
                        i2++;
                        continue;
                    }
                }

                // Only nodes of the requested VRF whose outdoor belongs to the current series are
                // drawn, and only when the outdoor exists in D_Outdoor.
                if (iVRF == VRF_Index && !(strSeries != Utils._Series))
                {
                    outdoorView.RowFilter = string.Format("Outdr_Index={0} AND Series={1}", iChangedOutdrIndex, Utils.StringAdd(Utils._Series));

                    if (outdoorView.Count != 0)
                    {
                        _drawW.iVRF_Index = VRF_Index;
                        _drawW.gs_VRF_Index = VRF_Index.ToString();
                        _drawW.gs_OutdrIdx = iChangedOutdrIndex.ToString();
                        // outdoorRows[0] requires the outdoor to be present in g_wdtOutr for the current
                        // series.
                        DataRow[] outdoorRows = g_wdtOutr.Select(string.Format("Outdr_Index={0} AND Series={1}", iChangedOutdrIndex, Utils.StringAdd(Utils._Series)));
                        DataRow outdoorRow = outdoorRows[0];

                        Utils._dtRowOutdoor.ItemArray = outdoorRow.ItemArray;
                        IncreasePGB();
                        // The heat recovery flag is looked up again for the wiring outdoor; V2
                        // picks the Hr bias when it is 1.
                        gi_HrFlag = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutdrIndex(iChangedOutdrIndex.ToString(), Utils._Series);
                        _drawW.HtrcvyFlag = gi_HrFlag;

                        if (Utils._Series == enm_Series.V2.ToString())
                        {
                            if (gi_HrFlag == 1)
                            {
                                _drawW.initialize_GraphicBias_Hr();
                            }
                            else
                            {
                                _drawW.initialize_GraphicBias();
                            }
                        }

                        // WiredAuto and DelFlag are read as the text "1"; any other value turns
                        // the option off.
                        if (outdoorRow["WiredAuto"].ToString() == "1")
                        {
                            _drawW.WiredAuto = 1;
                        }
                        else
                        {
                            _drawW.WiredAuto = 0;
                        }

                        if (outdoorRow["DelFlag"].ToString() == "1")
                        {
                            _drawW.NoRcPermit = true;
                        }
                        else
                        {
                            _drawW.NoRcPermit = false;
                        }

                        // Wired units must exist before makeRCGrInfo groups the remote
                        // controllers.
                        make_IndoorWiredUnit(iChangedOutdrIndex.ToString(), new Size(0, 0));
                        IncreasePGB();
                        _drawW.makeRCGrInfo();
                        IncreasePGB();

                        // For V2, only the first of the 51/52/53 drawings gets the title, and page
                        // 61 is written only on the first drawn outdoor. Other series pass firstDrawn
                        // as the title for every drawing, and they draw page 60 through
                        // DrawWiringClone instead of writing it directly.
                        if (Utils._Series == enm_Series.V2.ToString())
                        {
                            if (IsRefriTrans)
                            {
                                DrawWiringClone(outdoorRow, 0, drawTitle, 51);
                                drawTitle = false;
                            }
                            if (IsRefriPower)
                            {
                                DrawWiringClone(outdoorRow, 0, drawTitle, 52);
                                drawTitle = false;
                            }
                            if (IsRefriTransPower)
                            {
                                DrawWiringClone(outdoorRow, 0, drawTitle, 53);
                                drawTitle = false;
                            }
                            if (IsRefriTrans || IsRefriPower || IsRefriTransPower)
                            {
                                OutputWordFileWiring(outdoorRow, 60);
                            }
                            if (firstDrawn)
                            {
                                OutputWordFileWiring(outdoorRow, 61);
                            }
                            firstDrawn = false;
                            drawTitle = false;
                        }
                        else
                        {
                            if (IsRefriTrans)
                            {
                                DrawWiringClone(outdoorRow, iChangedNetConvIndex, firstDrawn, 51);
                            }
                            if (IsRefriPower)
                            {
                                DrawWiringClone(outdoorRow, iChangedNetConvIndex, firstDrawn, 52);
                            }
                            if (IsRefriTransPower)
                            {
                                DrawWiringClone(outdoorRow, iChangedNetConvIndex, firstDrawn, 53);
                            }
                            if (IsRefriTrans || IsRefriPower || IsRefriTransPower)
                            {
                                DrawWiringClone(outdoorRow, iChangedNetConvIndex, firstDrawn, 60);
                            }
                            if (firstDrawn)
                            {
                                OutputWordFileWiring(outdoorRow, 61);
                            }
                            firstDrawn = false;
                        }

                        IncreasePGB();
                    }
                }
                i2++;
            }
        }

        /// <summary>
        /// Starts a new document: the title index goes back to 0 and the collected page list is
        /// emptied.
        /// </summary>
        public void ClearWordFileList()
        {
            _drawW.gi_TitleIndex = 0;
            gl_WordFileList.Clear();
        }

        /// <summary>
        /// Adds the VRF network and controller pages and merges all collected pages into
        /// VRFNetworkSystem{VRF_Index}_{suffix}.doc in the output folder; with no pages collected
        /// it writes nothing. OutputWordNetworkSystem leaves Utils._Series set to V2 and the
        /// connection switched to 0.
        /// </summary>
        public void OutputWordDoc()
        {
            if (gl_WordFileList.Count == 0)
            {
                return;
            }
            OutputWordNetworkSystem(VRF_Index);
            string mergedFile = string.Format("VRFNetworkSystem{0}_{1}.doc", VRF_Index, Utils._suffix);
            string outputPath = System.IO.Path.Combine(Utils._Output_Folder_Path, mergedFile);
            _Office.Combine_WordFile(gl_WordFileList, outputPath);
        }

        /// <summary>
        /// Builds the wired indoor units and two remote controller units per indoor for one outdoor
        /// and hands them to the wiring drawer. Earlier units, including both RC slots per indoor,
        /// are disposed first. Views are refiltered to this outdoor, and Utils._dtRowOutdoor must
        /// already hold its row.
        /// </summary>
        private void make_IndoorWiredUnit(string ps_OtdrIdx, Size p_IndrSize)
        {
            CF_Wiring cF_Wiring = new CF_Wiring();
            if (g_IndrUnitW != null)
            {
                for (int j = 0; j < g_IndrUnitW.Length; j++)
                {
                    g_IndrUnitW[j].Dispose();
                    g_RCUnit[0, j].Dispose();
                    g_RCUnit[1, j].Dispose();
                }
            }
            if (g_RbUnit != null)
            {
                for (int j = 0; j < g_RbUnit.Length; j++)
                {
                    g_RbUnit[j].Dispose();
                }
                g_RbUnit = null;
            }

            g_dtViwIndr = CM.MakeDtView_Indoor(ps_OtdrIdx, g_wdtInnr);
            g_dtViwRcGr = CM.MakeDtView_RemoConGr(ps_OtdrIdx, g_wdtWiring);
            g_dtViwConnect = CM.MakeDtView_Connect(ps_OtdrIdx, g_wdtConn);

            // For SN, the terminal strings come from the connect info of the first indoor's model
            // and the outdoor model.
            if (Utils._Series == enm_Series.SN.ToString() && g_dtViwIndr.Count > 0)
            {
                DataTable snConnectInfo = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Connect_OutDRInfo_SN(Utils._Series, g_dtViwIndr[0]["INDR_Model"].ToString(), Utils._dtRowOutdoor["OutDR_Model"].ToString());
                if (snConnectInfo.Rows.Count > 0)
                {
                    gs_Y1Y2Y3 = snConnectInfo.Rows[0]["y1y2y3"].ToString();
                    gs_x1x2 = snConnectInfo.Rows[0]["x1x2"].ToString();
                    gs_LN = snConnectInfo.Rows[0]["LN"].ToString();
                    gs_Param1 = snConnectInfo.Rows[0]["param1"].ToString();
                }
            }

            g_IndrUnitW = new IndoorWiredUnit[g_dtViwIndr.Count];
            g_RCUnit = new RemoconUnit[2, g_dtViwIndr.Count];

            for (int j = 0; j < g_dtViwIndr.Count; j++)
            {
                g_IndrUnitW[j] = new IndoorWiredUnit(p_IndrSize);
                g_IndrUnitW[j].Series = Utils._Series;
                g_IndrUnitW[j].ForeColor = Color.Blue;
                g_IndrUnitW[j].Text = g_dtViwIndr[j]["xModel"].ToString();

                // A DX kit shows the controller name (entry 1 of the controller info) instead of
                // its model text.
                if (CM.Is_DxKit_Type(g_dtViwIndr[j]["INDR_Type"].ToString()))
                {
                    List<string> list = DA.Get_ControllerInfo(Utils._Series, g_dtViwIndr[j]["INDR_Model"].ToString());
                    g_IndrUnitW[j].Text = list[1];
                }

                g_IndrUnitW[j].index = j;
                g_IndrUnitW[j].Font = new Font(g_IndrUnitW[j].Font.Name, 9f);
                g_IndrUnitW[j].IndoorName = g_dtViwIndr[j]["INDR_UName"].ToString();
                g_IndrUnitW[j].Address = g_dtViwIndr[j]["INDR_Comment"].ToString();
                g_IndrUnitW[j].INDR_Type = STC_GLB.Cnvrt_int(0, g_dtViwIndr[j]["INDR_Type"].ToString());
                g_IndrUnitW[j].INDR_Index = g_dtViwIndr[j]["INDR_Index"].ToString();
                g_IndrUnitW[j].INDR_Model = g_dtViwIndr[j]["INDR_Model"].ToString();
                g_IndrUnitW[j].MCA = ClsSTC_GLB.STC_GLB.mgo_Dba.get_MCA(g_dtViwIndr[j]["INDR_Model"].ToString());
                g_IndrUnitW[j].FutureFlag = STC_GLB.Cnvrt_int(0, g_dtViwIndr[j]["FutureFlag"].ToString());
                g_IndrUnitW[j].Outdr_Index = g_dtViwIndr[j]["Outdr_Index"].ToString();

                // Breaker, cable size and PS come from the project power table; when there is no
                // row the breaker comes from the indoor model and the other two stay empty.
                DataRow powerRow = cF_Wiring.get_Wiring_Project_Power(2, Utils._Series, g_dtViwIndr[j]["INDR_Type"].ToString(), g_dtViwIndr[j]["INDR_Model"].ToString());
                if (powerRow != null)
                {
                    g_IndrUnitW[j].Breaker = powerRow["MFA"].ToString();
                    g_IndrUnitW[j].CableSize = powerRow["Cable_Size"].ToString();
                    g_IndrUnitW[j].PS = powerRow["PS"].ToString();
                }
                else
                {
                    g_IndrUnitW[j].Breaker = ClsSTC_GLB.STC_GLB.mgo_Dba.get_IndoorBreaker(g_dtViwIndr[j]["INDR_Model"].ToString());
                    g_IndrUnitW[j].CableSize = "";
                    g_IndrUnitW[j].PS = "";
                }

                int[] rcTypes = new int[]
                {
                    STC_GLB.Cnvrt_int(0, g_dtViwIndr[j]["RC1_Type"].ToString()),
                    STC_GLB.Cnvrt_int(0, g_dtViwIndr[j]["RC2_Type"].ToString())
                };
                g_IndrUnitW[j].RcType = rcTypes;

                for (int rcSlot = 0; rcSlot < 2; rcSlot++)
                {
                    g_RCUnit[rcSlot, j] = new RemoconUnit();
                    g_RCUnit[rcSlot, j].ForeColor = Color.Blue;
                    g_RCUnit[rcSlot, j].index = j;
                    g_RCUnit[rcSlot, j].subindex = rcSlot;
                    g_RCUnit[rcSlot, j].Font = new Font(g_RCUnit[rcSlot, j].Font.Name, 9f);

                    g_RCUnit[rcSlot, j].INDR_Index = g_dtViwIndr[j]["INDR_Index"].ToString();
                    g_RCUnit[rcSlot, j].RCType = rcTypes[rcSlot];
                    // An empty slot (type 0) gets no text; other types take their name from
                    // ModifyRCTypeOfRemoconUnit.
                    if (rcTypes[rcSlot] == 0)
                    {
                        g_RCUnit[rcSlot, j].Text = "";
                        g_RCUnit[rcSlot, j].RCTypeName = "";
                    }
                    else
                    {
                        ModifyRCTypeOfRemoconUnit(g_RCUnit[rcSlot, j], rcTypes[rcSlot]);
                    }
                }

                // The image state is Indr_Status, except that status 0 with MA_Flag "1" becomes 1.
                int imageState = STC_GLB.Cnvrt_int(0, g_dtViwIndr[j]["Indr_Status"].ToString());
                if (imageState == 0 && g_dtViwIndr[j]["MA_Flag"].ToString() == "1")
                {
                    imageState = 1;
                }
                g_IndrUnitW[j].ImageControl = imageState;
                // Remote controller group looked up by connect order j + 1.
                g_IndrUnitW[j].RCGr = getRCGr(j + 1);

                if (Utils._Series == enm_Series.SN.ToString())
                {
                    g_IndrUnitW[j].Y1Y2Y3 = gs_Y1Y2Y3;
                    g_IndrUnitW[j].x1x2 = gs_x1x2;
                }
            }

            // RB units, their capacities, models and connection indices are built for heat
            // recovery flag 1 or 2.
            if (gi_HrFlag == 1 || gi_HrFlag == 2)
            {
                cF_Wiring.DtViewIndr = g_dtViwIndr;
                DataView dtView_RbConn = CM.MakeDtView_RbConnect(ps_OtdrIdx, g_wdtRbConn);
                g_RbUnit = cF_Wiring.Make_New_RbUnits(g_dtViwConnect, dtView_RbConn);
                _drawW.RbUnit = g_RbUnit;
                double[] rbCapa = cF_Wiring.get_RbCapa(g_RbUnit.Length, g_dtViwConnect);
                _drawW.RbCapacity = rbCapa;
                cF_Wiring.setRbModelFromRbUnit(g_dtViwConnect, dtView_RbConn, g_RbUnit, rbCapa);
                _drawW.RbCnnctIdx = cF_Wiring.get_ConnectRbIdx(g_RbUnit.Length, g_dtViwConnect);
            }

            _drawW.dtRowOutdoor = Utils._dtRowOutdoor;

            if (Utils._Series == enm_Series.SN.ToString())
            {
                _drawW.WirigOuters = cF_Wiring.get_Wiring_Outdoors_SN(Utils._Series, Utils._dtRowOutdoor["Outdr_Type"].ToString(), Utils._dtRowOutdoor["Outdr_Model"].ToString());
            }
            else
            {
                _drawW.WirigOuters = cF_Wiring.get_Wiring_Outdoors(Utils._Series, Utils._dtRowOutdoor["Outdr_Type"].ToString(), Utils._dtRowOutdoor["Outdr_Model"].ToString());
            }

            _drawW.dtViwIndoor = g_dtViwIndr;
            _drawW.IndoorUnits = g_IndrUnitW;
            _drawW.RemoConUnit = g_RCUnit;
        }

        /// <summary>
        /// Sets the type and the name in the brand's language; with no type row both texts become
        /// empty.
        /// </summary>
        private void ModifyRCTypeOfRemoconUnit(RemoconUnit WUnit, int RcType)
        {
            WUnit.RCType = RcType;
            DataTable rcTypeTable = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_RCTypeName(RcType);

            if (rcTypeTable.Rows.Count > 0)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 0)
                {
                    WUnit.Text = rcTypeTable.Rows[0]["RCName_F"].ToString();
                }
                else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                {
                    WUnit.Text = rcTypeTable.Rows[0]["RCName_G"].ToString();
                }
                else
                {
                    WUnit.Text = rcTypeTable.Rows[0]["RCName_X"].ToString();
                }

                WUnit.RCTypeName = rcTypeTable.Rows[0]["RCTypeStName"].ToString();
            }
            else
            {
                WUnit.Text = "";
                WUnit.RCTypeName = "";
            }
        }

        /// <summary>
        /// Returns RCGrNo of the first row with this connect order, or 0 when none matches.
        /// </summary>
        private int getRCGr(int pi_Order)
        {
            int result = 0;
            DataTable table = g_dtViwRcGr.ToTable();

            if (table != null)
            {
                DataRow[] array = table.Select(string.Format("CnectOrder = {0}", pi_Order));
                if (array.Length != 0)
                {
                    result = STC_GLB.Cnvrt_int(0, array[0]["RCGrNo"].ToString());
                }
            }

            return result;
        }

        /// <summary>
        /// Draws one wiring page for one outdoor, only when the series bit of Utils._Output_Series
        /// is set: V2 1, FM 2, ML 4, SN 8, J 16. For example a value of 5 allows V2 and ML. V2
        /// composes the page here and writes it with the title flag; ML and SN hand the file list
        /// and page number to their drawer, FM draws its network converter, and J draws the power
        /// line page.
        /// </summary>
        private void DrawWiringClone(DataRow pdtRowOutr, int iNetConv_Index, bool bTitle, int iFileNo)
        {
            _drawW.ReportVRF = true;
            _drawW.DXF_WiringKind = 1;
            _drawW.gi_Draw_PosY_Max = 0;
            _drawW.gi_DXF_Differ = 0;

            string Outdr_Index = pdtRowOutr["Outdr_Index"].ToString();
            _drawW.make_List_bmp(out _bmp, 1, "", Outdr_Index);

            if (Utils._Series == enm_Series.FM.ToString())
            {
                if ((Utils._Output_Series & 2) == 0)
                {
                    return;
                }

                _drawW.gi_WrngKind = 1;
                _drawW.Draw_NetworkConvertor_FM(_bmp, IsoutputUnregistVRF);

                // The unregistered-VRF drawing for FM starts on a fresh bitmap of the same size
                // and uses VRF and network converter index 0; the wiring kind goes back to 1
                // afterwards.
                if (IsoutputUnregistVRF)
                {
                    Bitmap bitmap = new Bitmap(_bmp.Width, _bmp.Height);
                    _bmp = bitmap;
                    _drawW.bitMap = bitmap;
                    _drawW.gi_WrngKind = 2;
                    _drawW.gs_VRF_Index = "0";
                    _drawW.gs_NetConv_Index = "0";
                    _drawW.Draw_CRCOutDoor_FM(_bmp);
                    OutputWordFile(pdtRowOutr);
                    _drawW.gi_WrngKind = 1;
                }
            }
            else if (Utils._Series == enm_Series.ML.ToString())
            {
                if ((Utils._Output_Series & 4) == 0)
                {
                    return;
                }

                ML_PipeWireClass ml_PipeWireClass = new ML_PipeWireClass();
                ml_PipeWireClass.DataViewIndoor = g_dtViwIndr;
                ml_PipeWireClass.get_Nozzle_Unit();
                _drawW.gi_WrngKind = 1;
                _drawW.Draw_NetworkConvertor_ML(_bmp, IsoutputUnregistVRF, iNetConv_Index, gl_WordFileList, iFileNo);

                if (IsoutputUnregistVRF)
                {
                    _drawW.gi_WrngKind = 2;
                    _drawW.gs_VRF_Index = "0";
                    _drawW.gs_NetConv_Index = "0";
                    _drawW.Draw_CRCOutDoor_ML(_bmp);
                    OutputWordFile(pdtRowOutr);
                    _drawW.gi_WrngKind = 1;
                }
            }
            else if (Utils._Series == enm_Series.SN.ToString())
            {
                if ((Utils._Output_Series & 8) == 0)
                {
                    return;
                }

                _drawW.LineMode = 2;
                _drawW.Draw_NetworkConvertor_SN(_bmp, iNetConv_Index, this.gl_WordFileList, iFileNo);
            }
            else if (Utils._Series == enm_Series.V2.ToString())
            {
                if ((Utils._Output_Series & 1) == 0)
                {
                    return;
                }

                _drawW.draw_Back();
                _drawW.LineMode = 2;
                DrawWiringClone_VRF(pdtRowOutr, iFileNo);
                _drawW.draw_HeadLegend(bTitle, Convert.ToInt32(Outdr_Index));
                OutputWordFileWiring(pdtRowOutr, iFileNo);
            }
            else if (Utils._Series == enm_Series.J.ToString())
            {
                if ((Utils._Output_Series & 16) == 0)
                {
                    return;
                }

                DrawWiringClone_V2_PowerLine(pdtRowOutr, iFileNo);
            }

            int iVal = STC_GLB.Cnvrt_int(0, pdtRowOutr["Outdr_Status"].ToString());
        }

        /// <summary>
        /// Writes two wiring line pages, with the unit list drawn in between, into a list local to
        /// this call. With neither bit 2 nor bit 4 of Utils._Output_Media set it stops there;
        /// otherwise, for V2 with switch details on, it chains the image files into page 3 and
        /// deletes the images.
        /// </summary>
        private void OutputWordFile(DataRow pdtRowOutr)
        {
            List<string> arrayList = new List<string>();
            string page1File = "";
            string page2File = "";
            int iFileNo = 1;
            _drawW.DrawWiringClone_WiringLine(pdtRowOutr, _drawW.gs_OutdrIdx, iFileNo, arrayList, out page1File);
            _drawW.Draw_Unit_List("", "");
            iFileNo = 2;
            _drawW.DrawWiringClone_WiringLine(pdtRowOutr, _drawW.gs_OutdrIdx, iFileNo, arrayList, out page2File);

            if ((Utils._Output_Media & 2) == 0 && (Utils._Output_Media & 4) == 0)
            {
                return;
            }

            if (IsOutputSwitchDetail)
            {
                if (Utils._Series == enum_Output_Series.V2.ToString())
                {
                    List<string> arrayList2 = new List<string>();
                    _drawW.get_ImageFileList(arrayList2, pdtRowOutr);
                    iFileNo = 3;
                    List<string> arrayList3 = new List<string>();
                    _drawW.make_ImageFileChain(arrayList2, arrayList3, Utils._WordFileWork);
                    string switchDetailFile = Utils._WordFileWork + iFileNo + ".doc";
                    _drawW.ImageWordFileOutput(arrayList3, switchDetailFile);
                    arrayList.Add(switchDetailFile);
                    _drawW.delete_ImageFile(arrayList3);
                }
            }
        }

        /// <summary>
        /// True when Utils._Dtb_Series has a row for the series with Avlflg "1"; the first match
        /// ends the search.
        /// </summary>
        private bool IsAbarableSeries(string ps_Series)
        {
            bool result = false;

            for (int i = 0; i < Utils._Dtb_Series.Rows.Count; i++)
            {
                if (Utils._Dtb_Series.Rows[i]["Avlflg"].ToString() == "1" && Utils._Dtb_Series.Rows[i]["Series"].ToString() == ps_Series)
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Power line page for heat recovery: background, outdoor, RB wiring and indoors with line
        /// mode 1.
        /// </summary>
        private void DrawWiringClone_Hr_PowerLine(DataRow pdtRowOutr, int iFileNo)
        {
            string Outdr_Index = pdtRowOutr["Outdr_Index"].ToString();
            _drawW.make_List_bmp(out _bmp, 1, "", Outdr_Index);
            _drawW.bitMap = _bmp;
            _drawW.draw_Back();
            _drawW.LineMode = 1;
            _drawW.draw_Outdoor(iFileNo);
            _drawW.draw_Wiring_Rb();
            _drawW.Draw_IndoorUnitW_Hr(1, iFileNo);
        }

        /// <summary>
        /// Power line page without RB units: background, outdoor and indoors with line mode 1.
        /// </summary>
        private void DrawWiringClone_V2_PowerLine(DataRow pdtRowOutr, int iFileNo)
        {
            string Outdr_Index = pdtRowOutr["Outdr_Index"].ToString();
            _drawW.make_List_bmp(out _bmp, 1, "", Outdr_Index);
            _drawW.bitMap = _bmp;
            _drawW.draw_Back();
            _drawW.LineMode = 1;
            _drawW.draw_Outdoor(iFileNo);
            _drawW.Draw_IndoorUnitW(1);
        }

        /// <summary>
        /// Draws the V2 wiring page of one outdoor: outdoor and module links, then the controllers,
        /// RB units and indoors of its SA node range in SA_Seqno order, each at the next draw
        /// position. The positions go into a dictionary keyed by position × 10 + a kind code (1
        /// controller or SA divider, 2 RB unit, 3 indoor, 4 indoor with RBInfo 1), which
        /// Draw_Transmission uses for pages 51 and 53.
        /// </summary>
        private void DrawWiringClone_VRF(DataRow pdtRowOutr, int iFileNo)
        {
            string Outdr_Index = pdtRowOutr["Outdr_Index"].ToString();
            int iOutdrIndex = Convert.ToInt32(Outdr_Index);
            _drawW.make_List_bmp(out _bmp, 1, "", Outdr_Index);
            _drawW.bitMap = _bmp;
            _drawW.draw_Back();
            _drawW.LineMode = 1;
            _drawW.draw_Outdoor(iFileNo);
            _drawW.draw_OutdoorModuleLink(gi_HrFlag);

            DataView rbConnView = new DataView(dTbl_D_ConnectRBInfo);
            int iVRF_Index = _drawW.iVRF_Index;
            DataView saNodeView = new DataView(dTbl_D_SA_Node);
            int iVal = 0;
            int iEndSeq = 0;
            int iVal2 = 0;
            DataRowView prevNodeRow = null;
            DataRowView nextNodeRow = null;
            // RB units are rebuilt from the views that make_IndoorWiredUnit set for this outdoor.
            RBPipeUnit[] model = GetRBModel(iOutdrIndex);

            int iSegment;
            string Node_kind;
            int iDivide;
            int iDrawPos;
            Dictionary<int, Point> dictionary;
            Point point;
            bool isNetworkNode;

            // In serial mode the range is the outdoor's own node plus the run of nodes from iVal
            // to iEndSeq. For example, an outdoor at seq 10 whose nodes sit at 11 to 14, with the
            // next outdoor at 15, gives the range {10, 11..14}, a previous neighbour at 9 and a
            // next neighbour at 15. Each saNodeView[0] here needs a matching row; an outdoor with
            // no Outdoor node or no non-outdoor node throws.
            if (_drawW.bSerial)
            {
                saNodeView.RowFilter = string.Format("VRF_Index={0} AND Outdr_Index={1} AND Node_Kind='Outdoor'", iVRF_Index, iOutdrIndex);
                // iSelectIndex is the outdoor's own node; iVal is the first node after it.
                int iSelectIndex = Convert.ToInt32(saNodeView[0]["SA_Seqno"]);
                saNodeView.RowFilter = string.Format("VRF_Index={0} AND SA_Seqno>{1}", iVRF_Index, iSelectIndex);
                saNodeView.Sort = "VRF_Index, SA_Seqno";
                iVal = Convert.ToInt32(saNodeView[0]["SA_Seqno"]);
                saNodeView.RowFilter = string.Format("VRF_Index={0} AND SA_Seqno<{1}", iVRF_Index, iVal);
                saNodeView.Sort = "VRF_Index, SA_Seqno DESC";
                iVal2 = -1;
                for (int i = 0; i < saNodeView.Count; i++)
                {
                    if ((Convert.ToInt32(saNodeView[i]["Outdr_Index"]) > 0 && iOutdrIndex != Convert.ToInt32(saNodeView[i]["Outdr_Index"])) || saNodeView[i]["Node_Kind"].ToString() == "Network")
                    {
                        break;
                    }
                    iVal2 = Convert.ToInt32(saNodeView[i]["SA_Seqno"]);
                }

                iVal = iSelectIndex < iVal2 && iVal2 < iVal ? iVal2 : iVal;
                // iEndSeq starts at the last non-outdoor node of this outdoor and is then pushed
                // forward over following nodes that belong to no other outdoor and are not
                // Network; unowned type-0 nodes stop the run unless this is the last outdoor.
                saNodeView.RowFilter = string.Format("VRF_Index={0} AND Outdr_Index={1} AND Node_Kind<>'Outdoor'", iVRF_Index, iOutdrIndex);
                saNodeView.Sort = "VRF_Index, SA_Seqno DESC";
                iEndSeq = Convert.ToInt32(saNodeView[0]["SA_Seqno"]);
                saNodeView.RowFilter = string.Format("VRF_Index={0} AND SA_Seqno>{1}", iVRF_Index, iEndSeq);
                saNodeView.Sort = "VRF_Index, SA_Seqno";
                iVal2 = 0;

                for (int i = 0; i < saNodeView.Count; i++)
                {
                    if ((Convert.ToInt32(saNodeView[i]["Outdr_Index"]) > 0 && iOutdrIndex != Convert.ToInt32(saNodeView[i]["Outdr_Index"])) || saNodeView[i]["Node_Kind"].ToString() == "Network")
                    {
                        break;
                    }
                    if (!_drawW.IsLastOutdoor(iOutdrIndex) && Convert.ToInt32(saNodeView[i]["Outdr_Type"]) == 0)
                    {
                        break;
                    }
                    iVal2 = Convert.ToInt32(saNodeView[i]["SA_Seqno"]);
                }
                iEndSeq = Math.Max(iEndSeq, iVal2);

                // The neighbours just before the outdoor node and just after the range are passed
                // to Draw_Transmission; either is null at the ends of the sequence.
                saNodeView.RowFilter = string.Format("VRF_Index={0} AND SA_Seqno<{1}", iVRF_Index, iSelectIndex);
                saNodeView.Sort = "VRF_Index, SA_Seqno DESC";
                prevNodeRow = (saNodeView.Count == 0) ? null : saNodeView[0];
                saNodeView.RowFilter = string.Format("VRF_Index={0} AND SA_Seqno>{1}", iVRF_Index, iEndSeq);
                saNodeView.Sort = "VRF_Index, SA_Seqno";
                nextNodeRow = (saNodeView.Count == 0) ? null : saNodeView[0];
                saNodeView.RowFilter = string.Format("VRF_Index={0} AND (SA_Seqno={1} OR (SA_Seqno>={2} AND SA_Seqno<={3}))", new object[] { iVRF_Index, iSelectIndex, iVal, iEndSeq });
                saNodeView.Sort = "VRF_Index, SA_Seqno";
            }
            else
            {
                // Without serial mode the range runs from the first to the last node of this
                // outdoor and is extended over following nodes that belong to it or to no outdoor,
                // up to the first type-0 node.
                saNodeView.RowFilter = string.Format("VRF_Index={0} AND Outdr_Index={1}", iVRF_Index, iOutdrIndex);
                saNodeView.Sort = "VRF_Index, SA_Seqno";
                iVal = Convert.ToInt32(saNodeView[0]["SA_Seqno"]);
                iEndSeq = Convert.ToInt32(saNodeView[saNodeView.Count - 1]["SA_Seqno"]);
                saNodeView.RowFilter = string.Format("VRF_Index={0} AND SA_Seqno>{1}", iVRF_Index, iVal);
                saNodeView.Sort = "VRF_Index, SA_Seqno";
                iVal2 = 0;

                for (int i = 0; i < saNodeView.Count; i++)
                {
                    if ((Convert.ToInt32(saNodeView[i]["Outdr_Index"]) > 0 && iOutdrIndex != Convert.ToInt32(saNodeView[i]["Outdr_Index"])) || Convert.ToInt32(saNodeView[i]["Outdr_Type"]) == 0)
                    {
                        break;
                    }
                    iVal2 = Convert.ToInt32(saNodeView[i]["SA_Seqno"]);
                }
                iEndSeq = Math.Max(iEndSeq, iVal2);

                saNodeView.RowFilter = string.Format("VRF_Index={0} AND SA_Seqno>{1}", iVRF_Index, iEndSeq);
                saNodeView.Sort = "VRF_Index, SA_Seqno";
                iVal2 = 0;

                // Then it takes in a trailing run of rows with Outdr_Type 0. The run is kept only
                // if it reaches the end of the view. Any row with a non-zero Outdr_Type or
                // Node_Kind Network resets iVal2 to 0, and iEndSeq stays where it was.
                for (int i = 0; i < saNodeView.Count; i++)
                {
                    if (Convert.ToInt32(saNodeView[i]["Outdr_Type"]) > 0 || saNodeView[i]["Node_Kind"].ToString() == "Network")
                    {
                        iVal2 = 0;
                        break;
                    }
                    iVal2 = Convert.ToInt32(saNodeView[i]["SA_Seqno"]);
                }
                iEndSeq = (iVal2 != 0) ? iVal2 : iEndSeq;

                saNodeView.RowFilter = string.Format("VRF_Index={0} AND SA_Seqno<{1}", iVRF_Index, iVal);
                saNodeView.Sort = "VRF_Index, SA_Seqno DESC";
                prevNodeRow = (saNodeView.Count == 0) ? null : saNodeView[0];
                saNodeView.RowFilter = string.Format("VRF_Index={0} AND SA_Seqno>{1}", iVRF_Index, iEndSeq);
                saNodeView.Sort = "VRF_Index, SA_Seqno";
                nextNodeRow = (saNodeView.Count == 0) ? null : saNodeView[0];
                saNodeView.RowFilter = string.Format("VRF_Index={0} AND SA_Seqno>={1} AND SA_Seqno<={2}", iVRF_Index, iVal, iEndSeq);
                saNodeView.Sort = "VRF_Index, SA_Seqno";
            }

            DataRow nodeRow = null;
            iSegment = -1;
            iDivide = -1;
            int iOutdrType = 0;
            Node_kind = string.Empty;
            iDrawPos = 0;
            dictionary = new Dictionary<int, Point>();
            point = default(Point);
            isNetworkNode = false;

            for (int iSelectIndex = 0; iSelectIndex < saNodeView.Count; iSelectIndex++)
            {
                nodeRow = saNodeView[iSelectIndex].Row;
                iOutdrType = Convert.ToInt32(nodeRow["Outdr_Type"]);
                Convert.ToInt32(nodeRow["Node_Index"]);
                Node_kind = nodeRow["Node_Kind"].ToString();
                isNetworkNode = false;

                // A change of SA_Segment or SA_Divide inserts an SA controller drawn from a
                // made-up node row. Its name is SA{segment}, or SA{segment}-SA{divide} when divide
                // is not 0; segment 2 with divide 1 gives SA2-SA1. Serial mode inserts one on
                // every change; otherwise only when the new divide is above 0.
                if (iSegment < 0)
                {
                    iSegment = Convert.ToInt32(nodeRow["SA_Segment"]);
                    iDivide = Convert.ToInt32(nodeRow["SA_Divide"]);
                }
                else if (iSegment != Convert.ToInt32(nodeRow["SA_Segment"]) || iDivide != Convert.ToInt32(nodeRow["SA_Divide"]))
                {
                    bool drawDivider = false;

                    if (_drawW.bSerial)
                    {
                        drawDivider = true;
                    }
                    else
                    {
                        drawDivider = Convert.ToInt32(nodeRow["SA_Divide"]) > 0;
                    }

                    if (!drawDivider)
                    {
                        continue;
                    }

                    DataRow saRow = dTbl_D_SA_Node.NewRow();
                    saRow["VRF_Index"] = Convert.ToInt32(saNodeView[iSelectIndex]["VRF_Index"]);
                    saRow["SA_Segment"] = Convert.ToInt32(saNodeView[iSelectIndex]["SA_Segment"]);
                    saRow["SA_Divide"] = Convert.ToInt32(saNodeView[iSelectIndex]["SA_Divide"]);
                    saRow["Outdr_Index"] = Convert.ToInt32(saNodeView[iSelectIndex]["Outdr_Index"]);
                    saRow["Outdr_Type"] = 0;

                    string uname = (Convert.ToInt32(saNodeView[iSelectIndex]["SA_Divide"]) == 0) ? string.Format("SA{0}", Convert.ToInt32(saNodeView[iSelectIndex]["SA_Segment"])) : string.Format("SA{0}-SA{1}", Convert.ToInt32(saNodeView[iSelectIndex]["SA_Segment"]), Convert.ToInt32(saNodeView[iSelectIndex]["SA_Divide"]));
                    saRow["Node_Uname"] = uname;
                    saRow["Node_Kind"] = "SA";
                    point = _drawW.Draw_Controller(iDrawPos, saRow, iFileNo, gi_HrFlag);
                    dictionary.Add(iDrawPos * 10 + 1, point);
                    iDrawPos++;
                    iSegment = Convert.ToInt32(nodeRow["SA_Segment"]);
                    iDivide = Convert.ToInt32(nodeRow["SA_Divide"]);
                }

                // Nodes of other outdoors are skipped. Type-0 nodes are drawn as controllers when
                // serial mode is on or the node belongs to an outdoor; Network nodes are not
                // drawn.
                if (!(Node_kind == "Outdoor"))
                {
                    if (Convert.ToInt32(nodeRow["Outdr_Index"]) > 0 && iOutdrIndex != Convert.ToInt32(nodeRow["Outdr_Index"]))
                    {
                        continue;
                    }
                    if (iOutdrType == 0)
                    {
                        if (_drawW.bSerial || Convert.ToInt32(nodeRow["Outdr_Index"]) != 0)
                        {
                            if (nodeRow["Node_Kind"].ToString() == "Network")
                            {
                                isNetworkNode = true;
                            }
                            else if (!isNetworkNode)
                            {
                                point = _drawW.Draw_Controller(iDrawPos, nodeRow, iFileNo, gi_HrFlag);
                                dictionary.Add(iDrawPos * 10 + 1, point);
                                iDrawPos++;
                            }
                        }
                    }
                    else
                    {
                        // R8 and R12 RB units move to the next position when the current one is
                        // the sixth of a group, so 5 becomes 6 and 11 becomes 12. An RB unit does
                        // not advance the position, so it shares its number with the next node,
                        // and a point of -1 is left out of the dictionary.
                        switch (Node_kind)
                        {
                            case "R1":
                            case "R4":
                            case "R8":
                            case "R12":
                                if (Node_kind == "R8" || Node_kind == "R12")
                                {
                                    if (iDrawPos % 6 == 5)
                                    {
                                        iDrawPos++;
                                    }
                                }
                                point = _drawW.Draw_RB_Unit(iDrawPos, nodeRow, iFileNo, model);
                                if (point.X == -1 || point.Y == -1)
                                {
                                    continue;
                                }
                                dictionary.Add(iDrawPos * 10 + 2, point);
                                continue;

                            case "Indoor":
                                point = _drawW.Draw_IndoorUnit(iDrawPos, nodeRow, iFileNo, gi_HrFlag);
                                // With heat recovery, an indoor gets key code 4 only when its
                                // D_ConnectRBInfo row has RBInfo 1; otherwise it gets no key at
                                // all. rbConnView[0] needs that row to exist for every drawn indoor.
                                if (gi_HrFlag != 0)
                                {
                                    rbConnView.RowFilter = string.Format("Series={0} AND Outdr_Index={1} AND CnectOrder={2}", Utils.StringAdd(nodeRow["Series"].ToString()), Convert.ToInt32(nodeRow["Outdr_Index"]), Convert.ToInt32(nodeRow["CnectOrder"]));
                                    if (Convert.ToInt32(rbConnView[0]["RBInfo"]) == 1)
                                    {
                                        dictionary.Add(iDrawPos * 10 + 4, point);
                                    }
                                }
                                else
                                {
                                    dictionary.Add(iDrawPos * 10 + 3, point);
                                }
                                break;
                            default:
                                continue;
                        }

                        iDrawPos++;
                    }
                }
            }

            // Transmission lines join the collected points for pages 51 and 53; the total power
            // line is drawn for pages 52 and 53 only when the DXF wiring format is 2.
            if (iFileNo == 51 || iFileNo == 53)
            {
                _drawW.Draw_Transmission(dictionary, gi_HrFlag, prevNodeRow, nextNodeRow);
            }

            if (iFileNo == 52 || iFileNo == 53)
            {
                if (Utils._DXF_wiring_format == 2)
                {
                    _drawW.draw_Wiring_TotalPowerLine();
                }
            }
        }

        /// <summary>
        /// Rebuilds g_RbUnit for the outdoor from the current indoor and connection views and sets
        /// the RB units and capacities on the wiring drawer.
        /// </summary>
        private RBPipeUnit[] GetRBModel(int iOutdrIndex)
        {
            CF_Wiring cF_Wiring = new CF_Wiring();
            cF_Wiring.DtViewIndr = g_dtViwIndr;
            DataView dtView_RBConnect = CM.MakeDtView_RbConnect(iOutdrIndex.ToString(), g_wdtRbConn);
            g_RbUnit = cF_Wiring.Make_New_RbUnits(g_dtViwConnect, dtView_RBConnect);
            _drawW.RbUnit = g_RbUnit;
            double[] rbCapa = cF_Wiring.get_RbCapa(g_RbUnit.Length, g_dtViwConnect);
            _drawW.RbCapacity = rbCapa;
            cF_Wiring.setRbModelFromRbUnit(g_dtViwConnect, dtView_RBConnect, g_RbUnit, rbCapa);

            return g_RbUnit;
        }

        /// <summary>
        /// Writes the page for a page number: 51 to 53 write the drawn wiring page, 60 draws the
        /// unit list first, and 61 draws the name list only when the drawer's title index is 1.
        /// Other numbers write nothing.
        /// </summary>
        private void OutputWordFileWiring(DataRow pdtRowOutr, int iFileNo)
        {
            string wordFilePath = "";
            string listFilePath = "";

            switch (iFileNo)
            {
                case 51:
                case 52:
                case 53:
                    _drawW.DrawWiringClone_WiringLine(pdtRowOutr, _drawW.gs_OutdrIdx, iFileNo, gl_WordFileList, out wordFilePath);
                    break;

                case 60:
                    _drawW.Draw_Unit_List("", "");
                    _drawW.DrawWiringClone_WiringLine(pdtRowOutr, _drawW.gs_OutdrIdx, iFileNo, gl_WordFileList, out listFilePath);
                    break;

                case 61:
                    if (_drawW.gi_TitleIndex == 1)
                    {
                        _drawW.Draw_NameListAddress("1", _drawW.gs_OutdrIdx);
                        _drawW.DrawWiringClone_WiringLine(pdtRowOutr, _drawW.gs_OutdrIdx, iFileNo, gl_WordFileList, out listFilePath);
                    }
                    break;
            }
        }

        /// <summary>
        /// Draws network pages from number 70 upward until Draw_VRF_Network returns an empty name,
        /// then controller pages continuing the numbering, each fed the name returned before. For
        /// example names "A" then empty give pages 70 and 71, and the controller pages start at 72
        /// with an empty name as their first input.
        /// </summary>
        private void OutputWordNetworkSystem(int pi_VRF_Index)
        {
            // Series and connection are set to V2 and 0 and are not restored here.
            Utils._Series = enm_Series.V2.ToString();
            CM.ChangeConnectMDB(0);
            DataView outdoorView = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_Outdoor());
            DataView indoorView = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_Indoor());
            string str_NodeUnameUsed = string.Empty;
            int iFileNo = 70;
            string wordFilePath = "";

            do
            {
                string str_NodeUname = this._drawW.Draw_VRF_Network(pi_VRF_Index, outdoorView, indoorView, str_NodeUnameUsed);
                _drawW.DrawWiringClone_WiringLine2(_drawW.gs_OutdrIdx, iFileNo, gl_WordFileList, out wordFilePath);
                iFileNo++;
                str_NodeUnameUsed = str_NodeUname;
            }
            while (!(str_NodeUnameUsed == string.Empty));

            do
            {
                string str_NodeUname = this._drawW.Draw_VRF_Controller(pi_VRF_Index, outdoorView, indoorView, str_NodeUnameUsed, UnitImageList);
                _drawW.DrawWiringClone_WiringLine2(_drawW.gs_OutdrIdx, iFileNo, gl_WordFileList, out wordFilePath);
                iFileNo++;
                str_NodeUnameUsed = str_NodeUname;
            }
            while (!(str_NodeUnameUsed == string.Empty));
        }

        /// <summary>
        /// Counts non-zero branch types; {1, 0, 2} gives 2.
        /// </summary>
        public static int GetBranchBoxNos(int[] wi_BranchType)
        {
            int result = 0;
            for (int i = 0; i < wi_BranchType.Length; i++)
            {
                if (wi_BranchType[i] != 0)
                {
                    result++;
                }
            }

            return result;
        }

        #endregion

        #endregion

        #region Dispose & InitializeComponent

        /// <summary>
        /// Clean up resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: a bold caption above a progress bar in a fixed-size window without a
        /// control box, centered on its parent. The window has no close button, so it closes only
        /// when the activation handler calls Close.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(6, 25);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(559, 29);
            this.progressBar1.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label1.Location = new System.Drawing.Point(6, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "label1";
            // 
            // PipingRecalc_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(197, 211, 221);
            this.ClientSize = new System.Drawing.Size(570, 63);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label1);
            this.Name = "PipingRecalc_Form";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.PipingRecalc_Form_Load);
            this.Activated += new System.EventHandler(this.PipingRecalc_Form_Activated);
            // Mono raises no Activated without a window manager; Shown runs the same first start (guarded by the flag).
            this.Shown += new System.EventHandler(this.PipingRecalc_Form_Activated);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        #endregion
    }
}
