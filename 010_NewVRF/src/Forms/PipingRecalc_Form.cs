/*
 * Recalculates the piping and wiring results of every outdoor system in the current series and
 * rebuilds the material list. The work runs once, synchronously, when the form first activates,
 * and the form then closes itself. reCalc4Report reloads the outdoor, indoor, connection and
 * pipe-length tables. reCalcPiping then loops over the outdoor rows: it copies each row into the
 * shared Utils._dtRowOutdoor, builds that outdoor's indoor pipe units, and may draw them through
 * _drawP. It writes the outdoor's pipe lengths, diameters, parts, reducers and refrigerant charge
 * to the temporary T_ tables. Options, remotes and controllers are added afterwards and summed
 * into T_MaterialList; wiring is rebuilt through _drawW when bitmaps are on, and a maximum
 * releasable refrigerant table is built for R32 systems when enm_AshraeUse is set. Per-outdoor
 * state lives in fields that each pass overwrites, so the helpers must run inside the loop, for
 * the same outdoor and in the order shown.
 */
using System;
using System.Collections.Generic;
using ClosedXML.Excel;
using ClosedXML.Excel.Drawings;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing.Drawing2D;
using System.IO;
using Ionic.Zip;
using System.Xml.XPath;

using NewVRF.ClsSTC_GLB;
using NewVRF.Modure;
using NewVRF.CustomTool;
using NewVRF.Forms;
using NewVRF.Resources;
using static NewVRF.Modure.CommonModule;

namespace NewVRF.Forms
{
	public class PipingRecalc_Form : Form
	{
		#region Local variables

		/// <summary>
		/// Directory the rendered piping and wiring images are written to, set through OutputPath
		/// before the run. File names such as "&lt;series&gt;_PP_&lt;outdoor index&gt;.jpg" are
		/// combined under it.
		/// </summary>
		private string ps_OutPath = "";
		/// <summary>
		/// These four wiring strings are filled only for the SN series, in make_IndoorWiredUnit,
		/// from the first Get_Connect_OutDRInfo_SN row. When no row is found they keep whatever
		/// value they already hold, and they feed the SN power-line and control-line drawing.
		/// </summary>
		private string gs_LN = "";
		private string gs_Param1 = "";
		private string gs_Y1Y2Y3 = " ";
		private string gs_x1x2 = " ";
		/// <summary>
		/// Outdoor rows of the current series, loaded in reCalc4Report. Each row drives one pass of
		/// reCalcPiping and reCalcWiring. For the V2 series, SetPartOut may already have removed
		/// the rows of unselected outdoors.
		/// </summary>
		private DataTable g_wdtOutr;
		/// <summary>
		/// Indoor rows of the current series. Calc_Indoor_FlowRate_HL rewrites AirFlow_H and
		/// AirFlow_L, and the per-outdoor view g_dtViwIndr is filtered out of this table.
		/// </summary>
		private DataTable g_wdtInnr;
		/// <summary>
		/// Connection (Dan) rows. MakeConnectInfo deletes and regenerates each outdoor's rows from
		/// its pipe units, and copyConnectInfo2Utils copies the result back into Utils._dstOutdoor.
		/// </summary>
		private DataTable g_wdtConn;
		/// <summary>
		/// Outdoor-side and indoor-side pipe length tables; g_dtViwOutdrPP and g_dtViwIndrPP are
		/// per-outdoor views over them.
		/// </summary>
		private DataTable g_wdtPPOutr;
		private DataTable g_wdtPPInnr;
		/// <summary>
		/// Outdoor table built by Make_TOutdoorTable after the material list is complete.
		/// calc_Max_Releasable reads the xRefrig column of each outdoor's Conpo_No 0 row from it.
		/// </summary>
		private DataTable g_wdtTOutdoor;
		/// <summary>
		/// Wiring rows, loaded only when bitmaps are enabled, just before reCalcWiring. The
		/// remote-controller group view g_dtViwRcGr is filtered from this table.
		/// </summary>
		private DataTable g_wdtWiring;
		/// <summary>
		/// Rb connection rows, read only for the V2 series. For other series it is not assigned in
		/// reCalc4Report, and the Rb copy and insert steps receive whatever the field holds.
		/// </summary>
		private DataTable g_wdtRbConn;
		/// <summary>
		/// Result of calc_Max_Releasable, exposed through MaxReleasable; reCalc4Report leaves it
		/// unassigned when the enm_AshraeUse preference is 0.
		/// </summary>
		private DataTable g_wdtMaxReleasable;
		/// <summary>
		/// Set to a language-table message when an outdoor is skipped because one of its indoors
		/// has a nonzero FutureFlag. Nothing in this class resets it, so it keeps its value across
		/// outdoors.
		/// </summary>
		private string gs_MaxReleasableMessage;
		/// <summary>
		/// Views filtered to the outdoor being processed, rebuilt by make_IndoorPipeUnit and
		/// make_IndoorWiredUnit. Many helpers read them without taking the outdoor as a parameter,
		/// so they are valid only inside that outdoor's pass.
		/// </summary>
		private DataView g_dtViwIndr;
		private DataView g_dtViwConnect;
		private DataView g_dtViwIndrPP;
		private DataView g_dtViwOutdrPP;
		private DataView g_dtViwRcGr;
		/// <summary>
		/// Controls for the current outdoor's indoor units: g_IndrUnit for piping, g_IndrUnitW for
		/// wiring, and g_RCUnit with two remotes per indoor at [0,i] and [1,i]. Each rebuild
		/// disposes the previous set first.
		/// </summary>
		private IndoorPipeUnit[] g_IndrUnit;
		private IndoorWiredUnit[] g_IndrUnitW;
		private RemoconUnit[,] g_RCUnit;
		/// <summary>
		/// Network units and their remotes, sized from CF_Wiring.NetworkList in DrawWiringClone;
		/// the next make_IndoorWiredUnit call disposes them.
		/// </summary>
		private IndoorWiredUnit[] g_NWUnit;
		private RemoconUnit[,] g_NWRCUnit;
		/// <summary>
		/// Bitmap the current drawing is rendered into. A new one is created for each outdoor and
		/// handed to _drawP or _drawW.
		/// </summary>
		Bitmap _bmp;
		/// <summary>
		/// When true, indoor pictures and icons are drawn and the piping images are saved and
		/// listed. PipingRecalc_Form_Activated forces it to false before calling reCalc4Report.
		/// </summary>
		bool gb_BitmapFlg = false;
		/// <summary>
		/// Value advanced by IncreasePGB; it wraps around instead of stopping at 100.
		/// </summary>
		int g_PgbVal = 0;
		/// <summary>
		/// When true, reCalc4Report saves the in-memory data to the database before reading it
		/// back, and at the end writes the regenerated connection info back.
		/// PipingRecalc_Form_Activated sets it to true.
		/// </summary>
		bool gb_DbSetFlg = false;
		/// <summary>
		/// 1 when the V2 outdoor being processed has a heat-recovery flag from
		/// get_Outdoor_HrFlag_OutdrIndex, otherwise 0. It switches Rb units, Dan counting, header
		/// sizing and drawing paths throughout the class.
		/// </summary>
		int gi_HrFlag = 0;
		/// <summary>
		/// Rb units of the current outdoor. make_IndoorPipeUnit allocates one per indoor only when
		/// gi_HrFlag is 1, and make_IndoorWiredUnit replaces them with wiring Rb units.
		/// </summary>
		RBPipeUnit[] g_RbUnit;
		DataView g_dtViwRbConnect;
		/// <summary>
		/// Indoor DX pipe table; make_IndoorPipeUnit reads the DX lengths of far L-neg DX kits from
		/// it.
		/// </summary>
		DataTable g_wdtPPInnr_DX;
		/// <summary>
		/// Real actual pipe length and first-branch-to-indoor distance of the outdoor being
		/// slimmed. Only Draw_SlimPiping sets them, and make_IndoorPipeUnit reads them for each
		/// indoor's D-pipe check.
		/// </summary>
		double gd_realActPLength = 0;
		double gd_FstSP2Indoor = 0;
		/// <summary>
		/// Slim-pipe state of the current outdoor. IS_SlimedPipe sets gb_SlmPPFlg, and the three
		/// gb_PPSlm flags come from UnitCapaChange_Piping in Draw_SlimPiping. reCalcPiping resets
		/// all four for non-slim outdoors so one outdoor's values do not carry into the next.
		/// </summary>
		bool gb_SlmPPFlg = false;
		bool gb_PPSlm_Lq = false;
		bool gb_PPSlm_AB = false;
		bool gb_PPSlm_C = false;
		/// <summary>
		/// Set through Use_Report. When true, slim-pipe outdoors also get their normal-pipe figures
		/// recorded by Get_PipeLength_NormalInfo.
		/// </summary>
		bool gb_UseRprt = false;
		/// <summary>
		/// The piping and wiring drawers are reused for every outdoor. Per-outdoor state is reset
		/// through the initialize_GraphicBias variants, Clear_ReducerDataTable and property
		/// reassignment, not by creating new drawers.
		/// </summary>
		Modure.DrawPiping _drawP = new Modure.DrawPiping();
		Modure.DrawWiring _drawW = new Modure.DrawWiring();

		/// <summary>
		/// Simultaneous-branch pipe data for ML simultaneous-2 and HR outdoor types, filled by
		/// make_IndoorPipeUnit. With fewer than four indoors only g_SmlMlDia is set; with four or
		/// more, _a and _b are set as well. g_SimulPPInfo holds the total-capacity entry.
		/// </summary>
		_PipeDia g_SmlMlDia;
		_PipeDia g_SmlMlDia_a;
		_PipeDia g_SmlMlDia_b;
		_PipeDia g_SimulPPInfo;
		/// <summary>
		/// Image entries collected for every processed outdoor over the whole run; nothing here
		/// clears them, and bitMaps and bitMapsW expose them.
		/// </summary>
		List<_PipingBitMap> g_bitMapsP = new List<_PipingBitMap>();
		List<_PipingBitMap> g_bitMapsW = new List<_PipingBitMap>();

		/// <summary>
		/// Makes the Activated handler run its work only once.
		/// </summary>
		bool gb_InitFlg = true;
		ProgressBar p_prgrssBar = new ProgressBar();

		Modure.UnitConversion UC = new Modure.UnitConversion();
		CommonModule CM = new CommonModule();
		DataAccessIF_Class DIF = new DataAccessIF_Class();
		Modure.DataAccess_Class DA = new Modure.DataAccess_Class();
		CF_Piping CP = new CF_Piping();

		/// <summary>
		/// 30Models 以上出力フラグ
		/// </summary>
		private bool gb_PSSneed = false;

		/// <summary>
		/// Part-selection table with a "select" column and an Outdr_Index column. For the V2
		/// series, outdoors whose select is false are removed from the outdoor, indoor and
		/// indoor-option tables.
		/// </summary>
		private DataTable g_PartRep;

		//Metal Ver.41: KMーZ/SMーZ MAX REFRIGERANT CHARGE対応
		private List<List<RcOptionUnit>> g_OptionUnits = new List<List<RcOptionUnit>>();

		// 最大冷媒量出力中使用
		private int [] gi_Operation_Modes = new int[] { (int)enm_Operation_Mode.Cooling, (int)enm_Operation_Mode.Heating, (int)enm_Operation_Mode.Idle };
		/// <summary>
		/// Refrigerant master tables used only by the maximum releasable calculation;
		/// Get_CalcMaxReleasableResources loads them.
		/// </summary>
		private DataTable g_wdtM_Shut_Off_Valve_Refrigerant;
		private DataTable g_wdtM_Tube_Refrigerant;
		private DataTable g_wdtM_Unit_Refrigerant;
		/// <summary>
		/// Mode labels indexed in the same order as gi_Operation_Modes. Make_MaxReleasableRows maps
		/// the index of each winning mode to this array, so the two orders must stay aligned.
		/// </summary>
		private string[] gs_OperationText = new string[3];
		private string gs_OperationSeparatorText = "";
		/// <summary>
		/// Unit text appended to every Max_Refrigerant_Capacity value written to the output table.
		/// </summary>
		private string gs_WeightDescription = "";

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label label1;

		#endregion //Local variables

		#region Constructor
		/// <summary>
		/// 再計算フォーム(部品リスト再計算及び最大冷媒量)
		/// </summary>
		public PipingRecalc_Form()
		{
			// InitializeComponent must run first because progressBar1 and label1 are used on the
			// next lines.
			InitializeComponent();
			// Assigning through the property also runs InitializeProgressBar on the designer bar:
			// step 3, maximum 100, value 0, visible.
			PrgrssBar = progressBar1;
			gb_InitFlg = true;
			// Both drawers get the series active at construction; reCalc4Report assigns it again
			// because Utils._Series can change before the recalculation runs.
			_drawP.Series = Utils._Series;
			_drawW.Series = Utils._Series;
			initMessage();
		}
		#endregion //Constructor

		#region Properties
		/// <summary>
		/// Exposes gb_DbSetFlg. PipingRecalc_Form_Activated overwrites any value set before the
		/// form is shown with true, so the setter matters only to callers that run reCalc4Report
		/// directly.
		/// </summary>
		public bool DBSetFlg
		{
			get { return gb_DbSetFlg; }
			set { gb_DbSetFlg = value; }
		}

		/// <summary>
		/// Replacing the bar re-initializes it, so IncreasePGB can drive a progress bar owned by
		/// another form.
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

		/// <summary>
		/// Filled by reCalc4Report: unit-converted, and with unselected V2 outdoors already
		/// removed.
		/// </summary>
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
		/// The Activated path overrides this to false, so it takes effect only when reCalc4Report
		/// is called without showing the form.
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

		/// <summary>
		/// Enables the normal-pipe record for slim outdoors in reCalcPiping.
		/// </summary>
		public bool Use_Report
		{
			set { gb_UseRprt = value; }
		}

		/// <summary>
		/// 再計算時、索引で部品を選択する
		/// </summary>
		public DataTable PartRep
		{
			get { return g_PartRep; }
			set { g_PartRep = value; }
		}

		/// <summary>
		/// 最大冷媒量を取得する
		/// </summary>
		public DataTable MaxReleasable
		{
			get { return g_wdtMaxReleasable; }
		}

		/// <summary>
		/// 最大冷媒量のメッセージを取得する
		/// </summary>
		public string MaxReleasableMessage
		{
			get { return gs_MaxReleasableMessage; }
		}
		#endregion //Properties

		/// <summary>
		/// On the first activation this clears the temporary tables, runs reCalc4Report with
		/// bitmaps off and closes the form. Showing the form therefore runs the whole recalculation
		/// behind its progress bar.
		/// </summary>
		private void PipingRecalc_Form_Activated(object sender, EventArgs e)
		{
			if (gb_InitFlg == true)
			{
				// The flag is cleared before the long work starts. IncreasePGB pumps messages
				// through Application.DoEvents, and any activation raised during that time must
				// not start the work a second time.
				gb_InitFlg = false;
				gb_DbSetFlg = true;

				// The temporary tables are emptied first so rows from an earlier run cannot mix
				// with the regenerated ones.
				Delete_TemTable();
				gb_BitmapFlg = false;					//<= 手計算書で使用の場合はfalseにすること
				reCalc4Report();
				Close();
			}
			gb_InitFlg = false;
		}

		private void PipingRecalc_Form_Load(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Message 多言語対応
		/// </summary>
		private void initMessage()
		{
			// The label text comes from the language table, so it follows the UI language.
			label1.Text = STC_GLB.mgo_Dba.Get_Language(218);	//計算中です。
		}
		/// <summary>
		/// 外部からメッセージを設定
		/// </summary>
		public void setMessage(string ps_text)
		{
			label1.Text = ps_text;
		}

		private void InitializeProgressBar()
		{
			// The maximum of 100 matches the wrap point in IncreasePGB, which sets Value directly
			// instead of calling PerformStep.
			p_prgrssBar.Step = 3;
			p_prgrssBar.Maximum = 100;
			p_prgrssBar.Value = 0;
			p_prgrssBar.Visible = true;
		}

		/// <summary>
		/// ProgressBar を増加させる
		/// </summary>
		public void IncreasePGB()
		{
			// Advances by 2 and wraps to 1 once past 100. For example, 100 becomes 102 and is
			// reset to 1, so the bar cycles as an activity indicator instead of showing a
			// percentage.
			g_PgbVal += 2;
			if (g_PgbVal > 100)
			{
				g_PgbVal = 1;
			}
			p_prgrssBar.Value = g_PgbVal;
			// DoEvents lets the form repaint during the synchronous run. It also dispatches other
			// queued messages, which is why the Activated handler guards against running twice.
			Application.DoEvents();
		}

		#region DB delete
		/// <summary>
		/// T_Tableを削除する。
		/// </summary>
		public void Delete_TemTable()
		{
			// Clears every temporary table the recalculation fills. These calls pass no outdoor
			// index, unlike the per-outdoor deletes in set_PipeDia2TPipeLength.
			STC_GLB.mgo_Dba.Delete_T_PipeLength();
			STC_GLB.mgo_Dba.Delete_T_MaterialDetail();
			STC_GLB.mgo_Dba.Delete_T_MaterialList();
			STC_GLB.mgo_Dba.Delete_T_DXF(0);
			STC_GLB.mgo_Dba.Delete_T_DXF(1);
			STC_GLB.mgo_Dba.Delete_T_Option();
			STC_GLB.mgo_Dba.Delete_T_Outdoor();
			STC_GLB.mgo_Dba.Delete_T_PipeLength_Nml("", "");
			STC_GLB.mgo_Dba.Delete_T_PipeDiaLength();
		}

		/// <summary>
		/// T_Tableを削除する。
		/// </summary>
		public void Delete_TempTableV2()
		{
			STC_GLB.mgo_Dba.Ins_T_Outdoor_Parcial(null);		// 追加24/03/19
		}
		#endregion //DB delete


		/// <summary>
		/// 図面出力の部品リストに表示を合わせる
		/// </summary>
		public void reCalc4Report()
		{
			// Reassigned because the series may have changed since the constructor ran.
			_drawP.Series = Utils._Series;
			_drawW.Series = Utils._Series;
			IncreasePGB();

			#region Data 準備
			// Saves the in-memory data before the report tables are read back, so the
			// recalculation starts from the current edits.
			if (gb_DbSetFlg == true)
			{
				STC_GLB.mgo_Dba.SaveData2MDB(Utils._Series, false);
				IncreasePGB();
			}

			g_wdtOutr = STC_GLB.mgo_Dba.get_OutdoorData_Report(Utils._Series);
			IncreasePGB();
			// Only the ML series gets Rer_TC and Rer_HC filled; for other series the outdoor rows
			// are left unchanged.
			Set_RatedOutdoorCapa_ML(g_wdtOutr); //冷却能力の取得

			g_wdtInnr = STC_GLB.mgo_Dba.get_IndoorData_Report(Utils._Series);
			IncreasePGB();
			// SetPartOut must run after both the outdoor and indoor tables are loaded and before
			// any per-indoor work, so unselected V2 outdoors and their indoors are absent from
			// every later step.
			SetPartOut();
			IncreasePGB();
			// Airflow is derived before the indoor unit conversion on the next line, then stored
			// on the same rows.
			Calc_Indoor_FlowRate_HL(g_wdtInnr);
			UC.indoorDatatableUnitChange_Simple(g_wdtInnr, g_wdtOutr);		//20606移動
			IncreasePGB();

			g_wdtConn = STC_GLB.mgo_Dba.get_DanInfo_Report(Utils._Series);
			IncreasePGB();

			g_wdtPPOutr = STC_GLB.mgo_Dba.get_OutdoorPipe_Report(Utils._Series);

			// DX対応 20211012
			if (Utils._Series == enm_Series.SN.ToString())
			{
				// DX対応によりDB変更
				STC_GLB.mgo_Dba.Ins_D_IndoorPipe_SN(enm_Series.SN.ToString());
			}
			// For SN, Ins_D_IndoorPipe_SN runs just before this read so the report has indoor pipe
			// rows to return.
			g_wdtPPInnr = STC_GLB.mgo_Dba.get_IndoorPipe_Report(Utils._Series);
			g_wdtPPInnr_DX = STC_GLB.mgo_Dba.get_IndoorPipe_DX_Report(Utils._Series);

			// Rb connection rows are read only for V2; the Rb copy and insert steps below use this
			// field.
			if (Utils._Series == enm_Series.V2.ToString())
			{
				g_wdtRbConn = STC_GLB.mgo_Dba.get_RbConnectInfo_Report(Utils._Series);
			}
			IncreasePGB();

			// The outdoor table is converted after the indoor conversion and before reCalcPiping
			// reads the outdoor rows.
			UC.OutdoorDatatableUnitChange_Simple(g_wdtOutr);
			IncreasePGB();
			#endregion //Data 準備

			#region data op & T計算
			// Runs the per-outdoor piping pass: builds units, writes each outdoor's T_PipeLength,
			// T_PipeDiaLength and T_MaterialDetail rows, and lists each outdoor unit in the
			// material list.
			reCalcPiping();

			IncreasePGB();
			set_Option2T_MaterialDetail(Utils._Series);             //ｵﾌﾟｼｮﾝ部品
			IncreasePGB();

			set_NetworkRC2T_MaterialDetail(Utils._Series);        //ﾈｯﾄﾜｰｸ用
			// Make_T_MaterialList sums T_MaterialDetail, so every detail insert (per-outdoor
			// parts, options and network remotes) must already be done at this point.
			Make_T_MaterialList(Utils._Series);                     //室内機、ﾘﾓｺﾝ
			IncreasePGB();
			// Total pipe lengths go into the material list after the summed detail rows.
			STC_GLB.mgo_Dba.Ins_SumPipeLength2MaterialList(Utils._Series);
			IncreasePGB();

			// Sub-ID 0 rows are listed as controllers; the next call with sub-ID 1 lists network
			// items.
			set_Controller2T_MaterialList(0, Utils._Series);              //制御機器
			IncreasePGB();

			set_Controller2T_MaterialList(1, Utils._Series);              //BMS(ﾈｯﾄﾜｰｸｱﾀﾞﾌﾟﾀ)変換箱
			IncreasePGB();
			STC_GLB.mgo_Dba.make_T_Option(Utils._Series);        //ｱﾌﾀｰｻｰﾋﾞｽ部品ﾘｽﾄ
			IncreasePGB();

			// Built after the material tables because calc_Max_Releasable later reads its xRefrig
			// values.
			g_wdtTOutdoor = UC.Make_TOutdoorTable(g_wdtOutr, Utils._Series, g_wdtInnr);             //ﾕﾆｯﾄ換算
			IncreasePGB();

			// The connection info regenerated by MakeConnectInfo is written back to Utils and the
			// database only when this flag is set.
			if (gb_DbSetFlg == true)
			{
				copyConnectInfo2Utils();
				IncreasePGB();

				STC_GLB.mgo_Dba.Ins_ConnectInfo(Utils._Series, g_wdtConn);
				IncreasePGB();

				STC_GLB.mgo_Dba.Ins_ConnectRBInfo(Utils._Series, g_wdtRbConn);
				IncreasePGB();
			}
			#endregion //data op & T計算

			#region Wiring
			// Wiring is recalculated only with bitmaps enabled. The wiring drawer's graphic bias
			// is set per series first, and reCalcWiring sets it again per outdoor for V2.
			if (gb_BitmapFlg == true)
			{
				if (Utils._Series == enm_Series.FM.ToString())
				{
					_drawW.initialize_GraphicBias_FM();
				}
				else if (Utils._Series == enm_Series.ML.ToString())
				{
					_drawW.initialize_GraphicBias_ML();
				}
				else
				{
					_drawW.initialize_GraphicBias();
				}

				_drawW.DXFMode = true;
				g_wdtWiring = STC_GLB.mgo_Dba.get_DWired(Utils._Series);
				reCalcWiring();
				IncreasePGB();
			}
			#endregion

			STC_GLB.mgo_Dba.Update_PipeDia_TTable();

			#region 最大冷媒量を取得する
			// The maximum releasable table is built only when the enm_AshraeUse preference is
			// nonzero; otherwise MaxReleasable keeps its previous value.
			if (Utils.GetPrefernceInt(Utils._dtPrefernce, enm_Preference.enm_AshraeUse) != 0)
			{
				g_wdtMaxReleasable = calc_Max_Releasable(Utils._Series);
				IncreasePGB();
			}
			#endregion
		}

		/// <summary>
		/// For each indoor row with a spec row, Calc_AIrFlow_HiLow derives high and low airflow
		/// from the spec's Fan_Table, and the results are written to AirFlow_H and AirFlow_L. Rows
		/// whose model has no spec row keep their current values. The initial 1s only seed the out
		/// parameters.
		/// </summary>
		private void Calc_Indoor_FlowRate_HL(DataTable p_wdtInnr)
		{
			Outdoor_Capa_Class Ocap = new Outdoor_Capa_Class();
			foreach (DataRow dtRow in p_wdtInnr.Rows)
			{
				int ModelName = STC_GLB.Cnvrt_int(0, dtRow["INDR_Model"].ToString());
				DataTable IndrTbl = STC_GLB.mgo_Dba.Get_IndoorSpec(ModelName);

				if (IndrTbl.Rows.Count > 0)
				{
					double AirFlow_Hi = 1;
					double AirFlow_Lo = 1;
					string fantable = IndrTbl.Rows[0]["Fan_Table"].ToString();
					Ocap.Calc_AIrFlow_HiLow(dtRow, fantable, out AirFlow_Hi, out AirFlow_Lo);
					dtRow["AirFlow_H"] = AirFlow_Hi;
					dtRow["AirFlow_L"] = AirFlow_Lo;
				}
			}
		}

		private void reCalcPiping()
		{
			int wi_Outdr_Index;
			string Series;
			foreach (DataRow pdtRowOutr in g_wdtOutr.Rows)
			{
				//30Models 以上チェック
				gb_PSSneed = DA.IsNecessary_PressSensorKit(pdtRowOutr);

				wi_Outdr_Index = STC_GLB.Cnvrt_int(0, pdtRowOutr["Outdr_Index"].ToString());
				Series = pdtRowOutr["Series"].ToString();

				// Utils._dtRowOutdoor is a shared row that many helpers read instead of taking a
				// parameter. Copying this outdoor's values into it first keeps those helpers on
				// the same outdoor as the loop.
				Utils._dtRowOutdoor.ItemArray = pdtRowOutr.ItemArray;
				CM.SystemRef(wi_Outdr_Index);
				IncreasePGB();

				// For example, a first-SP distance of 12.5 and a first outdoor pipe length of 3
				// give _drawP.First_Lngth 12.5 and Utils._First_Lngth 15.5.
				double fstSP2Indoor = Get_fromOutdoor2SP(pdtRowOutr);
				_drawP.First_Lngth = fstSP2Indoor;
				Utils._First_Lngth = fstSP2Indoor + get_1StOutdoor_PPLength(pdtRowOutr["Outdr_Index"].ToString());

				//配管詳細情報作成
				CM.get_PipeDiaOfPipeB(Series, pdtRowOutr["Outdr_Model"].ToString(), fstSP2Indoor);

				if (Utils._Series == enm_Series.V2.ToString())
				{
					gi_HrFlag = STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutdrIndex(wi_Outdr_Index.ToString(), Utils._Series);
				}
				else
				{
					gi_HrFlag = 0;
				}
				_drawP.HeatRecovery = gi_HrFlag;
				// The drawing calls collect reducer rows, so the table is cleared before this
				// outdoor is drawn and Set_Reducer_Info below sees only this outdoor's rows.
				_drawP.Clear_ReducerDataTable();

				#region M_Distance_OutdrIndr マトリックス設定
				string psOutDrIndex = string.Format("{0}", pdtRowOutr["Outdr_Index"]);
				// The outdoor-to-indoor distance map is rebuilt for each outdoor. Column
				// Utils._strPref[5] of the standard-unit row picks Plength when it is 0 and
				// Plength_ft otherwise. For example, a row with Plength 20 stores 20 when that
				// value is 0.
				Utils.OutdrAndIndrDistances_J5L.Clear();
				DataTable dtOutrInnrDist = STC_GLB.mgo_Dba.Get_D_OutdrIndrTotalDistances(false, psOutDrIndex);

				if (dtOutrInnrDist != null)
				{
					foreach (DataRow dtIndrPP in dtOutrInnrDist.Rows)
					{
						int wsIndrModel = Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString().ConvertToInt(0);
						double wsDistThis = string.Format("{0}", dtIndrPP["Plength"]).ConvertToDouble(0);
						double wsDistInch = string.Format("{0}", dtIndrPP["Plength_ft"]).ConvertToDouble(0);
						double wsDist = wsIndrModel == 0 ? wsDistThis : wsDistInch;
						Utils.SetTotalLengthOutdrAndIndr(string.Format("{0}", dtIndrPP["Indr_Model"]), string.Format("{0}", dtIndrPP["Indr_Index"]), wsDist);
					}
				}
				#endregion

				// Slim outdoors are always drawn. Normal outdoors are drawn only when the Mode
				// preference is Autorun.
				if (IS_SlimedPipe(pdtRowOutr))
				{
					if (gb_UseRprt == true)
					{
						Get_PipeLength_NormalInfo(pdtRowOutr);
					}
					Draw_SlimPiping(pdtRowOutr);
				}
				else
				{
					// These flags are reset here because make_IndoorPipeUnit and DrawPipingClone
					// read them and would otherwise see the previous slim outdoor's values.
					gb_SlmPPFlg = false;
					gb_PPSlm_Lq = false;
					gb_PPSlm_AB = false;
					gb_PPSlm_C = false;

					make_IndoorPipeUnit(pdtRowOutr, false);
					IncreasePGB();
                    if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == (int)enm_Autorun.Autorun)
                    {
                        DrawPipingClone(pdtRowOutr);
                    }
					IncreasePGB();
				}

				// Must follow make_IndoorPipeUnit, because it reads this outdoor's DanGrNo,
				// HeaderDan, SPInfo and TtlModelCD from g_IndrUnit.
				MakeConnectInfo(wi_Outdr_Index, Series);
				IncreasePGB();

				// This deletes and rewrites this outdoor's T_PipeLength, T_PipeDiaLength and
				// T_MaterialDetail rows. Every per-outdoor detail insert therefore has to come
				// after it, as the following steps do.
				set_PipeDia2TPipeLength(pdtRowOutr);
				IncreasePGB();

				//20162608 Metal Ver.66: TーRedyVRF対応
				Set_Reducer_Info(pdtRowOutr);

				// 20210928 デモトラ連動
				Set_ReducerKit_Info(pdtRowOutr);

				// Writes the additional-refrigerant row; it relies on g_dtViwIndr and
				// g_dtViwIndrPP still holding this outdoor's views.
				Calc_RefrigerantCharge_Set_MaterialList(pdtRowOutr);					//20161005-1★Weight対応_Export_4.6.0.0
				IncreasePGB();

				// Branch-box kits for ML simultaneous types, again using this outdoor's indoor
				// view.
				Set_SimlMLBrnchBox(pdtRowOutr);				//20210309 同時Ⅱ出力改造

				string Outdr_Model = pdtRowOutr["Outdr_Model"].ToString();
				// The display name depends on the brand preference. The outdoor is added to the
				// material list with quantity 1.
				string ModelName = STC_GLB.mgo_Dba.Get_OutdoorModelName(Outdr_Model, STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));
				int wi_Type = STC_GLB.Cnvrt_int(0, pdtRowOutr["Outdr_Type"].ToString());
				STC_GLB.mgo_Dba.Ins_T_MaterialList(Utils._Series, (int)enm_Material_Kind.enm_outdoor, Outdr_Model, ModelName, 1, "", wi_Type, Outdr_Model);					//室外機
				IncreasePGB();
			}
		}

		/// <summary>
		/// 配管短縮の情報として表示されるかをチェック
		/// </summary>
		/// <param name="pdtR_Outdoor"></param>
		/// <returns></returns>
		private bool IS_SlimedPipe(DataRow pdtR_Outdoor)
		{
			bool ret = false;
			gb_SlmPPFlg = false;
			// Sets gb_SlmPPFlg as a side effect, and only for V2 outdoors with SlmPPFlg equal to
			// Slme_E. Draw_SlimPiping and make_IndoorPipeUnit read it later.
			if (Utils._Series == enm_Series.V2.ToString() && pdtR_Outdoor["SlmPPFlg"].ToString().ConvertToInt(0) == (int)enm_SlimePp_S.Slme_E)
			{
				gb_SlmPPFlg = true;
			}

			// All seven conditions must hold. The last one compares ActPLength and realActPLength
			// as text, so equal numbers written differently, such as "30" and "30.0", do not
			// match.
			if (CM.SlimPipeGrBox_Visible(pdtR_Outdoor["Outdr_Type"].ToString())
				&& _drawP.Check_SlimLmitLength(gb_SlmPPFlg, pdtR_Outdoor["ActPLength"].ToString().ConvertToDouble())
				&& pdtR_Outdoor["PipeInFlg"].ToString().ConvertToInt(0) == (int)enm_PipeIn_S.PipeInFlg_check			//1:配管長考慮
				&& pdtR_Outdoor["Outdr_Status"].ToString().ConvertToInt(0) == (int)enm_outd_status.Select					//0:選択済み
				&& pdtR_Outdoor["SlmPPFlg"].ToString().ConvertToInt(0) == (int)enm_SlimePp_S.Slme_E							//1:短縮配管有
				&& pdtR_Outdoor["SlmActPLength"].ToString().ConvertToDouble() > 0										//短縮配管の実質配管長
				&& pdtR_Outdoor["ActPLength"].ToString() == pdtR_Outdoor["realActPLength"].ToString()					//短縮配管長さ＝実配管長さであること
				)
			{
				ret = true;
			}

			return ret;
		}

		/// <summary>
		/// 指定列の値が一致する行を削除する
		/// </summary>
		private void RemUnit(string ps_co, string ps_Idx, DataTable p_dt)
		{
			// A missing table or column means there is nothing to remove.
			if (p_dt == null || !p_dt.Columns.Contains(ps_co)) return;

			try
			{
				// The index value is inserted into the filter unquoted, so it is compared as a
				// number. If Select throws, the message goes to the console and no row is deleted.
				foreach (DataRow dtRow in p_dt.Select(string.Format("{0} = {1}", ps_co, ps_Idx)))
				{
					dtRow.Delete();
				}
			}
			catch (Exception e)
			{
				Console.Write("RemUnit failed: " + e.Message);
				return;
			}
			// AcceptChanges removes the rows marked deleted, so later loops over Rows no longer
			// see them.
			p_dt.AcceptChanges();
		}

		private void SetPartOut()
		{
			if (Utils._Series != enm_Series.V2.ToString() || g_PartRep == null)
			{
				return;
			}

			try
			{
				string wsCo = "Outdr_Index";
				DataTable[] _dts = new DataTable[]
				{
				g_wdtOutr,
				g_wdtInnr,
				};

				// PartRep rows whose select column is false name the outdoors to drop; "select =
				// False" comes from formatting the bool. Each such outdoor is removed from both
				// the outdoor and the indoor table, and an index missing from a table removes
				// nothing.
				foreach (DataRow dtRow in g_PartRep.Select(string.Format("select = {0}", false)))
				{
					foreach (DataTable dt in _dts)
					{
						RemUnit(wsCo, dtRow[wsCo].ToString(), dt);
					}
				}
			}
			catch (Exception e)
			{
				Console.Write("SetPartOut failed: " + e.Message);
				return;
			}
		}

		/// <summary>
		/// ASHRAE用　標準配管での情報を取得。主にT_PipeLength_Nmlを作成させるため
		/// </summary>
		/// <param name="pdtRowOutr"></param>
		private void Get_PipeLength_NormalInfo(DataRow pdtRowOutr)
		{
			string ps_OutdrIdx = pdtRowOutr["Outdr_Index"].ToString();
			string ps_Series = pdtRowOutr["Series"].ToString();

			// The SlimPipe_Form serves only as a calculator here and is disposed at the end.
			SlimPipe_Form slPPf = new SlimPipe_Form();
			// The shared outdoor row is copied into a new row of the same table, so the calculator
			// works on its own row.
			DataRow dtRowOutr = Utils._dtRowOutdoor.Table.NewRow();
			dtRowOutr.ItemArray = Utils._dtRowOutdoor.ItemArray;
			slPPf.dtRowOutoor = dtRowOutr;
			DataView dt_ViwIndr = CM.MakeDtView_Indoor(pdtRowOutr["Outdr_Index"].ToString(), g_wdtInnr);
			slPPf.dtIndoor = dt_ViwIndr.ToTable();

			// Utils._Refrigerant is switched to this outdoor's refrigerant for the size
			// calculation and restored right after it.
			string refryOri = Utils._Refrigerant;
			Utils._Refrigerant = pdtRowOutr["Refrigerant"].ToString();
			slPPf.Calclate_PipeSize(false);
			Utils._Refrigerant = refryOri;

			DataTable PPLength = slPPf.PipeLength;
			double ttlRefrigt = slPPf.TotalRefg;
			// Stores the calculator's pipe lengths and total refrigerant as this outdoor's
			// normal-pipe record.
			DA.Set_T_PipeLength_Nml(pdtRowOutr, PPLength, ttlRefrigt);

			// Clears T_PipeLength for this outdoor; set_PipeDia2TPipeLength writes it again later
			// in the same loop pass.
			STC_GLB.mgo_Dba.Delete_T_PipeLength(ps_OutdrIdx, ps_Series);

			slPPf.Dispose();
		}

		/// <summary>
		/// 短縮配管
		/// </summary>
		/// <param name="pdtRowOutr"></param>
		private void Draw_SlimPiping(DataRow pdtRowOutr)
		{
			UnitCapaChange_Piping ucp = new UnitCapaChange_Piping();
			ucp.dtRowOutoor = pdtRowOutr;

			// The real actual length and the derived first-SP distance are kept in fields because
			// make_IndoorPipeUnit reads them for the per-indoor D-pipe check.
			gd_realActPLength = pdtRowOutr["realActPLength"].ToString().ConvertToDouble();
			gd_FstSP2Indoor = Calc_FstSP2Indoor(pdtRowOutr, gd_realActPLength);
			ucp.realActPipeLength = gd_realActPLength;
			ucp.FstSP2Indoor = gd_FstSP2Indoor;

			ucp.Slim_Pipe = gb_SlmPPFlg;

			DataView dt_ViwIndr = CM.MakeDtView_Indoor(pdtRowOutr["Outdr_Index"].ToString(), g_wdtInnr);
			ucp.dtIndoor = dt_ViwIndr.ToTable();
			// Check_Pipe_Sliming_Enable produces three section flags. They are copied into fields
			// for make_IndoorPipeUnit and the piping drawer.
			ucp.Check_Pipe_Sliming_Enable();

			gb_PPSlm_Lq = ucp.Pipe_Slm_Lquid;
			gb_PPSlm_AB = ucp.Pipe_Slm_AB;
			gb_PPSlm_C = ucp.Pipe_Slm_C;

			ucp.get_SlimPipeDiaOfPipeB(pdtRowOutr["Series"].ToString(), pdtRowOutr, gb_PPSlm_AB, gb_PPSlm_Lq);

			make_IndoorPipeUnit(pdtRowOutr, true);
			IncreasePGB();

			// Unlike the normal branch in reCalcPiping, slim outdoors are drawn whatever the Mode
			// preference.
			DrawPipingClone(pdtRowOutr);
			IncreasePGB();
		}
		private double Calc_FstSP2Indoor(DataRow pdtR_Outdoor, double pd_realActPLength)
		{
			// Starts from the real actual length and subtracts the first indoor connection length
			// and the first outdoor pipe length. For example, 60 − 10 (CnectOrder 1, Dan 0) − 5
			// (PlengthA) gives 45; a missing row leaves its term out.
			double ret = pd_realActPLength;
			DataView dt = CM.MakeDtView_PPLengthInner(pdtR_Outdoor["Outdr_Index"].ToString(), g_wdtPPInnr);

			// Restricts the view to this outdoor's first connection at Dan 0.
			dt.RowFilter = string.Format("Series = {0} And Outdr_Index = {1} And CnectOrder = 1 And Dan = 0",
				Utils.StringAdd(pdtR_Outdoor["Series"].ToString()),
				pdtR_Outdoor["Outdr_Index"].ToString()
				);

			//1次分岐から最初の室内機までの距離のみ。ヘッダー、SPが射影されている場合はそれも含めて計算
			if (dt.Count > 0)
			{
				ret = ret - dt[0]["Plength"].ToString().ConvertToDouble();
			}

			DataView dt2 = CM.MakeDtView_PPLengthOntr(pdtR_Outdoor["Outdr_Index"].ToString(), g_wdtPPOutr);
			if (dt2.Count > 0)
			{
				// The outdoor-side term is PlengthA from the first row of the copied outdoor-pipe
				// view.
				DataTable dtWK = dt2.ToTable().Copy();
				// Bug No.1275
				dtWK.PrimaryKey = new DataColumn[]
				{
					dtWK.Columns["Outdr_Index"],
					dtWK.Columns["Series"],
					dtWK.Columns["CnectOrder"]
				};

				DataRow _dtRow = dtWK.Rows.Find(new object[]
				{
					pdtR_Outdoor["Outdr_Index"].ToString(),
					pdtR_Outdoor["Series"].ToString(),
					1,
				});

				if (dtWK.Rows.Count > 0)
				{
					ret = ret - dtWK.Rows[0]["PlengthA"].ToString().ConvertToDouble();
				}
			}

			return ret;
		}
		#region Metal Ver.51対応 同時ⅡBOXの情報遷移
		/// <summary>
		/// Metal Ver.51対応
		/// 同時ⅡBOXの情報遷移をしてもらう
		/// </summary>
		/// <param name="pdtRowOutr"></param>
		private void Set_SimlMLBrnchBox(DataRow pdtRowOutr)
		{
			string wsOutdrMdl = pdtRowOutr["Outdr_Model"].ToString();
			string wsOutdrIdx = pdtRowOutr["Outdr_Index"].ToString();
			string wsSeries = pdtRowOutr["Series"].ToString();
			string wsOuttp = pdtRowOutr["OutDR_Type"].ToString();

			//Metal Ver.65: 場分岐後に直にヘッドを射影利用して接続することを許可する。
			if (wsSeries == enm_Series.ML.ToString())
			{
				// Only ML outdoors whose type maps to simultaneous-2 or HR get branch-box kits;
				// every other outdoor gets nothing here.
				int wi = DA.get_HrFlag_M_OutdrType(wsOuttp);
				if (wi == (int)enm_OutDR_Type.同時_２ || wi == (int)enm_OutDR_Type.HR)
				{
					double wdI;
					_PipeDia wpd;
					// With fewer than four indoors, one kit is sized from the total indoor model
					// code. With four or more, three kits are added: groups 0 and 1 through
					// Get_SmlMLPipeInfo and group 2 through Get_SmlMLPipeInfo_B. Every row uses
					// INDR index "9999", like the other outdoor-level inserts in this class.
					if (g_dtViwIndr.Count < 4)
					{
						wdI = CM.Calc_TotalIndoor_ModelCD(g_dtViwIndr);
						wpd = new _PipeDia();
						DA.Get_SmlMLPipeInfo(wdI, ref wpd);
						STC_GLB.mgo_Dba.Ins_T_MaterialDetail(wsOutdrIdx, wsSeries, "9999", (int)enm_Material_Kind.enm_spKit, wpd.SP_Model, wpd.SP_Model, 1, "0", 0);
					}
					else
					{
						wdI = CM.Calc_Total_Indoor_ModelCD_SmlML4(0, g_dtViwIndr);
						wpd = new _PipeDia();
						DA.Get_SmlMLPipeInfo(wdI, ref wpd);
						STC_GLB.mgo_Dba.Ins_T_MaterialDetail(wsOutdrIdx, wsSeries, "9999", (int)enm_Material_Kind.enm_spKit, wpd.SP_Model, wpd.SP_Model, 1, "0", 0);

						wdI = CM.Calc_Total_Indoor_ModelCD_SmlML4(1, g_dtViwIndr);
						wpd = new _PipeDia();
						DA.Get_SmlMLPipeInfo(wdI, ref wpd);
						STC_GLB.mgo_Dba.Ins_T_MaterialDetail(wsOutdrIdx, wsSeries, "9999", (int)enm_Material_Kind.enm_spKit, wpd.SP_Model, wpd.SP_Model, 1, "0", 0);

						wdI = CM.Calc_Total_Indoor_ModelCD_SmlML4(2, g_dtViwIndr);
						wpd = new _PipeDia();
						DA.Get_SmlMLPipeInfo_B(wdI, ref wpd);
						STC_GLB.mgo_Dba.Ins_T_MaterialDetail(wsOutdrIdx, wsSeries, "9999", (int)enm_Material_Kind.enm_spKit, wpd.SP_Model, wpd.SP_Model, 1, "0", 0);
					}
				}
			}
		}
		#endregion //Metal Ver.51対応 同時ⅡBOXの情報遷移

		#region 追加ガス充填量
		/// <summary>
		/// 追加ガス充填量
		/// </summary>
		/// <param name="pdtRowOutr"></param>
		private void Calc_RefrigerantCharge_Set_MaterialList(DataRow pdtRowOutr)
		{
			string Outdr_Model = pdtRowOutr["Outdr_Model"].ToString();
			string Outdr_Index = pdtRowOutr["Outdr_Index"].ToString();
			string Series = pdtRowOutr["Series"].ToString();
			string Refrigerant = pdtRowOutr["Refrigerant"].ToString();
			string OutDR_Type = pdtRowOutr["OutDR_Type"].ToString();

			// The weight is filled by one of three series-specific paths and then written as a
			// single detail row.
			double dWeight = 0;
			// Metal Ver.41対応:冷媒充填の計算追加
			if (Series == enm_Series.ML.ToString())
			{
				int hrflg = DA.get_HrFlag_M_OutdrType(OutDR_Type);
				if (hrflg == (int)enm_OutDR_Type.同時_２ || hrflg == (int)enm_OutDR_Type.HR)
				{
					// ML simultaneous-2 and HR types use the per-branch sum in
					// Calc_AddRefrg_Simul_ML.
					dWeight = Calc_AddRefrg_Simul_ML(pdtRowOutr, g_dtViwIndr, g_dtViwIndrPP);
				}
				else
				{
					// Other ML types get the amount from the database using ActPLength and
					// Position, then pass it through UC.CnvertActWeight.
					double PlengthA = pdtRowOutr["ActPLength"].ToString().ConvertToDouble();
					int position = pdtRowOutr["Position"].ToString().ConvertToInt(0);
					dWeight = STC_GLB.mgo_Dba.Calc_additionalRefrigerant_ML(Series, OutDR_Type, Outdr_Model, Refrigerant, PlengthA, position);
					dWeight = UC.CnvertActWeight(dWeight).ConvertToDouble();
				}
			}
			else if (Series == enm_Series.SN.ToString())
			{
				// For SN, the amount comes from CF_Outdoor_New.Disp_AddRefrigient_SN, which
				// receives no outdoor row from this method.
				CF_Outdoor_New outfm = new CF_Outdoor_New();
				string outdrModel = "";
				dWeight = outfm.Disp_AddRefrigient_SN(out outdrModel).ConvertToDouble();
			}
			else
			{
				// Other series sum Refrg_Add over the first (module count − stopNos) combination
				// modules, then add the pipe-based amount and the indoor and outdoor ShutValve
				// option amounts. For example, three modules with stopNos 1 sum modules 0 and 1; a
				// stopNos of 3 or more sums none.
				DataTable dtAllOutdrModels = STC_GLB.mgo_Dba.Get_OutdoorCombSpec(Outdr_Model);
				int allCnectDrModels = dtAllOutdrModels.Rows.Count;
				int cnectedNtwk = STC_GLB.Cnvrt_int(0, pdtRowOutr["stopNos"].ToString());
				cnectedNtwk = allCnectDrModels - cnectedNtwk;
				double StopComBat_wt = 0;

				for (int ii = 0; ii < allCnectDrModels; ii++)
				{
					if (ii < cnectedNtwk)
					{
						StopComBat_wt += STC_GLB.Cnvrt_Double(dtAllOutdrModels.Rows[ii]["Refrg_Add"].ToString());
					}
				}

				double dAddRefrigerant = 0;

				dAddRefrigerant = STC_GLB.mgo_Dba.Calc_Amount_Refrigerant(Outdr_Index, Series, Refrigerant);
				dWeight = StopComBat_wt + dAddRefrigerant;
				double yn = DIF.Get_AddRef_IndrOption(Series, Outdr_Index, ((int)enm_R32Safe.ShutValve).ToString("d"));
				double fn = DIF.Get_AddRef_OutdrOption(Series, Outdr_Index, ((int)enm_R32Safe.ShutValve).ToString("d"));

				dWeight = dWeight + yn + fn;
			}

			// SN results below -999 are treated as unknown, and no row is written.
			if (Series == enm_Series.SN.ToString() && dWeight < -999)
			{
				dWeight = 0;																		// 不明値の場合は登録しない。
				return;
			}

			// The refrigerant name is used as both code and model, and the weight as the quantity.
			STC_GLB.mgo_Dba.Ins_T_MaterialDetail(Outdr_Index, Series, "9999", (int)enm_Material_Kind.enm_AddRefrigerantPipeSize, Refrigerant, Refrigerant, dWeight, "0", 0);
		}


		/// <summary>
		/// Metal Ver.41対応
		/// 同時分岐時の追加ガス充填量
		/// </summary>
		/// <param name="pdtRowOutr"></param>
		/// <param name="p_dtViwIndr"></param>
		/// <param name="p_dtViwIndrPP"></param>
		private double Calc_AddRefrg_Simul_ML(DataRow pdtRowOutr, DataView p_dtViwIndr, DataView p_dtViwIndrPP)
		{
			// Returns 0 unless the converted ActPLength exceeds the kind 1 value from
			// Get_PipeLength_Limit; for non-simultaneous types that value is 0.
			double dWeight = 0;
			int iOutdr_Model = pdtRowOutr["Outdr_Model"].ToString().ConvertToInt(0);
			string Outdr_Index = pdtRowOutr["Outdr_Index"].ToString();
			string Series = pdtRowOutr["Series"].ToString();
			string Refrigerant = pdtRowOutr["Refrigerant"].ToString();
			int wiOldType = pdtRowOutr["OutDR_Type"].ToString().ConvertToInt(0);
			double wiPLgth = pdtRowOutr["ActPLength"].ToString().ConvertToDouble();

			// The outdoor spec must have a row, because Lmt_PipeLength_a is read from Rows[0]
			// below.
			DataTable wdtOut = STC_GLB.mgo_Dba.Get_OutdoorSpec(iOutdr_Model);
			double wdPlim = UC.CnvertStd2mLemgth(Get_PipeLength_Limit(1, pdtRowOutr));
			if (UC.CnvertStd2mLemgth(wiPLgth) > wdPlim)
			{
				// With fewer than four indoors, the CnectOrder 1, Dan 1 length is multiplied by
				// the value Get_PipeLength_Limit returns for kind 2.
				if (p_dtViwIndr.Count < 4)
				{
					DataView wdv = new DataView(p_dtViwIndrPP.ToTable());
					wdv.RowFilter = String.Format("CnectOrder = 1 And Dan = 1");

					if (wdv.Count > 0)
					{
						double wPLgth = wdv[0]["Plength"].ToString().ConvertToDouble();
						wPLgth = UC.CnvertStd2mLemgth(wPLgth);
						dWeight = wPLgth * Get_PipeLength_Limit(2, pdtRowOutr);
					}
				}
				else
				{
					// With four or more indoors, groups 0 and 1 take the CnectOrder 1 and
					// CnectOrder 3 lengths at Dan 1. Each length is multiplied by Th_PPDia_Liquid
					// from the M_PipeSize_C row for that group's model total, and the Dan 2 length
					// uses the kind 2 value.
					double wd0 = 0;
					double wdPrgin = 0;
					for (int ii = 0; ii < 2; ii++)
					{
						wd0 = CM.Calc_Total_Indoor_ModelCD_SmlML4(ii, p_dtViwIndr);

						DataTable wdtSize2 = STC_GLB.mgo_Dba.Get_M_PipeSize_C(Utils._Series, wd0, wiOldType);
						if (wdtSize2.Rows.Count > 0)
						{
							DataView wdv;
							if (ii == 0)
							{
								wdv = new DataView(p_dtViwIndrPP.ToTable());
								wdv.RowFilter = String.Format("CnectOrder = 1 And Dan = 1");
							}
							else
							{
								wdv = new DataView(p_dtViwIndrPP.ToTable());
								wdv.RowFilter = String.Format("CnectOrder = 3 And Dan = 1");
							}
							if (wdv.Count > 0)
							{
								wdPrgin = wdv[0]["Plength"].ToString().ConvertToDouble();
								wdPrgin = UC.CnvertStd2mLemgth(wdPrgin);
								double wd3 = wdtSize2.Rows[0]["Th_PPDia_Liquid"].ToString().ConvertToDouble();
								dWeight += wdPrgin * wd3;
							}
						}
					}

					DataView wdv1 = new DataView(p_dtViwIndrPP.ToTable());
					wdv1.RowFilter = String.Format("CnectOrder = 1 And Dan = 2");
					if (wdv1.Count > 0)
					{
						wdPrgin = wdv1[0]["Plength"].ToString().ConvertToDouble();
						wdPrgin = UC.CnvertStd2mLemgth(wdPrgin);
						dWeight += wdPrgin * Get_PipeLength_Limit(2, pdtRowOutr);
					}
				}
				// Each indoor's branch pipe (Dan -1, CnectOrder i+1) is multiplied by the
				// Refg_Coeff found for its model code. Model and Position come from the shared
				// Utils._dtRowOutdoor, which reCalcPiping set to this outdoor.
				for (int ii = 0; ii < p_dtViwIndr.Count; ii++)
				{
					double wdx = DA.Get_INDR_ModelCD(p_dtViwIndr[ii]["INDR_Model"].ToString());
					int wi1 = Utils._dtRowOutdoor["Outdr_Model"].ToString().ConvertToInt(0);
					int wi2 = Utils._dtRowOutdoor["Position"].ToString().ConvertToInt(0);
					DataView wdv = new DataView(p_dtViwIndrPP.ToTable());
					wdv.RowFilter = string.Format("CnectOrder = {0} And Dan = -1", ii + 1);
					if (wdv.Count > 0)
					{
						double wPLgth = wdv[0]["Plength"].ToString().ConvertToDouble();
						wPLgth = UC.CnvertStd2mLemgth(wPLgth);
						double wdd = Get_Refrigent_Coeff(wiOldType, wi1, wi2, wdx);
						dWeight += wPLgth * wdd;
					}
				}

				// Adds Lmt_PipeLength_a, clamps negatives to 0, divides by 1000 and converts. For
				// example, a sum of 1500 becomes 1.5 before CnvertKg2StdWeight.
				double wd2 = wdtOut.Rows[0]["Lmt_PipeLength_a"].ToString().ConvertToDouble();
				dWeight += wd2;
				if (dWeight < 0) dWeight = 0;
				dWeight = dWeight / 1000;
				dWeight = UC.CnvertKg2StdWeight(dWeight);
			}
			return dWeight;
		}
		/// <summary>
		/// Metal Ver.41対応
		/// </summary>
		/// <param name="pi_OutDR_Type"></param>
		/// <param name="pi_Outdr_Model"></param>
		/// <param name="pi_CombinationNo"></param>
		/// <param name="pd_INDR_ModelCD"></param>
		/// <returns></returns>
		private double Get_Refrigent_Coeff(int pi_OutDR_Type, int pi_Outdr_Model, int pi_CombinationNo, double pd_INDR_ModelCD)
		{
			// Returns 0 when no M_PipeSize_DML row matches, so that indoor adds nothing.
			double ret = 0;
			DataAccessIF_Class Dif = new DataAccessIF_Class();
			DataTable wdt = Dif.Get_M_PipeSize_DML(Utils._Series, pi_OutDR_Type, pi_Outdr_Model, pi_CombinationNo, pd_INDR_ModelCD);
			if (wdt.Rows.Count > 0)
			{
				ret = wdt.Rows[0]["Refg_Coeff"].ToString().ConvertToDouble();
			}
			return ret;
		}

        #endregion 追加ガス充填量
		private void make_IndoorPipeUnit(DataRow pdtRowOutr, bool pb_Slim)
		{
			string wsOutDrIdx = pdtRowOutr["Outdr_Index"].ToString();

			#region Dispose all units
			// The previous outdoor's units are disposed before the new arrays replace them.
			if (g_IndrUnit != null)
			{
				for (int i = 0; i < g_IndrUnit.Length; i++)
				{
					g_IndrUnit[i].Dispose();
				}
			}

			if (g_RbUnit != null)
			{
				for (int i = 0; i < g_RbUnit.Length; i++)
				{
					g_RbUnit[i].Dispose();
				}
			}
			#endregion Dispose all units

			// Evaluated on the shared outdoor row, which reCalcPiping set to this outdoor before
			// calling.
			bool bOccPort = DA.IsNecessary_PressSensorKit(Utils._dtRowOutdoor);
			g_dtViwIndr = CM.MakeDtView_Indoor(wsOutDrIdx, g_wdtInnr);

			g_dtViwConnect = CM.MakeDtView_Connect(wsOutDrIdx, g_wdtConn);

			//CH分例なしでインジェクター０の場合「吸込管Sp・液/ガス管Sp」の表示を行うと、
			//Connected_HeaderSingleThanTwoがエラーを吐くため、レコードがすべて無い場合は補正
			if (CM.EVKit_ConnectInfo_Treat(g_dtViwIndr, g_dtViwConnect))
			{
				// When that check returns true, the connect view is rebuilt through the overload
				// that takes no table.
				g_dtViwConnect = CM.MakeDtView_Connect(wsOutDrIdx);
			}

			g_dtViwOutdrPP = CM.MakeDtView_PPLengthOntr(wsOutDrIdx, g_wdtPPOutr);
			g_dtViwIndrPP = CM.MakeDtView_PPLengthInner(wsOutDrIdx, g_wdtPPInnr);

			double wdTtlCap = 0;
			double wdCoolCap = 0;
			double wdHrCap = 0;

			// -1 when no indoor position qualifies.
			int si = Serch_PressSensor_Index();

			// One unit per indoor, in view order. Rb units exist only for heat recovery.
			g_IndrUnit = new IndoorPipeUnit[g_dtViwIndr.Count];
			if (gi_HrFlag == 1)
			{
				g_RbUnit = new RBPipeUnit[g_dtViwIndr.Count];
			}

			for (int i = 0; i < g_dtViwIndr.Count; i++)
			{
				if (Utils._Series != enm_Series.ML.ToString())
				{
					// Non-ML indoors are renumbered by position, so indoor i is looked up as
					// connection i+1 below. ML keeps the stored CnectOrder.
					g_dtViwIndr[i]["CnectOrder"] = i + 1;
				}

				g_IndrUnit[i] = new IndoorPipeUnit(0, false);

				g_IndrUnit[i].ForeColor = Color.Blue;
				g_IndrUnit[i].Text = g_dtViwIndr[i]["xModel"].ToString();
				g_IndrUnit[i].index = i;

				g_IndrUnit[i].Font = new Font(g_IndrUnit[i].Font.Name, 9.0f);

				g_IndrUnit[i].IndoorName = g_dtViwIndr[i]["INDR_UName"].ToString();
				g_IndrUnit[i].Address = g_dtViwIndr[i]["INDR_Comment"].ToString();
				g_IndrUnit[i].INDR_Index = g_dtViwIndr[i]["INDR_Index"].ToString();				// 0420_02メタル An
				g_IndrUnit[i].INDR_Type = g_dtViwIndr[i]["INDR_Type"].ToString();

				g_IndrUnit[i].CUnt_PictNo = g_dtViwIndr[i]["CUnt_PictNo"].ToString();
				g_IndrUnit[i].DXkit_RatedTC = g_dtViwIndr[i]["Req_TC"].ToString().ConvertToDouble();
				g_IndrUnit[i].INDR_Model = g_dtViwIndr[i]["INDR_Model"].ToString();
				g_IndrUnit[i].CoolingHeating = g_dtViwIndr[i]["CHFlag"].ToString().ConvertToInt(0);
				g_IndrUnit[i].FutureFlag = g_dtViwIndr[i]["FutureFlag"].ToString().ConvertToInt(0);

				// At most the single indoor at position si gets PressSensorKit true; every other
				// unit gets false.
				if (bOccPort)
				{
					if (i == si)
					{
						g_IndrUnit[i].PressSensorKit = true;
					}
					else
					{
						g_IndrUnit[i].PressSensorKit = false;
					}
				}
				else
				{
					g_IndrUnit[i].PressSensorKit = false;
				}


				g_IndrUnit[i].OcccPort = 0;

				int[] ri = new int[2];  //リモコン種類
				ri[0] = STC_GLB.Cnvrt_int(0, g_dtViwIndr[i]["RC1_Type"].ToString());
				ri[1] = STC_GLB.Cnvrt_int(0, g_dtViwIndr[i]["RC2_Type"].ToString());
				g_IndrUnit[i].RcType = ri;

				g_IndrUnit[i].ImageControl = 0; //通常は０   オプションがあれば　0以外のものを選択

				if (Utils._Series == enm_Series.ML.ToString())
				{
					CF_Piping cp = new CF_Piping();
					int CnectOr = g_dtViwIndr[i]["CnectOrder"].ToString().ConvertToInt(0);
					string Rer_TC = g_dtViwIndr[i]["Rer_TC"].ToString();            //discharge系で使用   
					// DX indoor types pass Req_TC instead of Rer_TC to the Dan lookup.
					if (g_dtViwIndr[i]["INDR_Type"].ToString().ConvertToInt(0) == (int)enm_indoor_type.DX系９馬力未満 ||
					   g_dtViwIndr[i]["INDR_Type"].ToString().ConvertToInt(0) == (int)enm_indoor_type.DX系９馬力以上)
					{
						Rer_TC = g_dtViwIndr[i]["Req_TC"].ToString();
					}
					g_IndrUnit[i].DanGrNo = CM.getDanInfo(wsOutDrIdx, CnectOr, g_dtViwConnect, 0, Rer_TC, g_dtViwIndr[i]["INDR_Type"].ToString(), "0", g_dtViwIndr[i]["INDR_Model"].ToString());
					// CurrentDan is the last index of the unit's Dan group list.
					g_IndrUnit[i].CurrentDan = g_IndrUnit[i].DanGrNo.Count - 1;
					g_IndrUnit[i].HdrInfo = CM.getHeaderInfo(CnectOr, g_dtViwConnect);
					g_IndrUnit[i].PipeDLngth = CM.get_PipeDlengthM(CnectOr, g_dtViwIndrPP);
					g_IndrUnit[i].PipeDLngth_fmCmn = g_IndrUnit[i].PipeDLngth;

					int wi = 0;
					g_IndrUnit[i].PipeCLength = cp.get_PipeHeight_ML(CnectOr, g_dtViwIndrPP, out wi);		//つかんでいる距離。
					g_IndrUnit[i].CrtPPDiameter = cp.make_pipeDiaInfo(wi, g_dtViwIndr[i]["INDR_Model"].ToString(), pdtRowOutr["OutDR_Type"].ToString(), pdtRowOutr["Outdr_Model"].ToString(), pdtRowOutr["Position"].ToString());

					//下記、近道ボックスのサイズ決定に関して
					//モデルスペックは室内機の総和
					double wdC = STC_GLB.mgo_Dba.Get_IndoorModelCD(g_dtViwIndr[i]["INDR_Model"].ToString());
					// The first two indoors add to the cooling capacity and the rest to the HR
					// capacity. For example, codes 28, 36, 45 and 56 give 64 cooling, 101 HR and
					// 165 total, which size the simultaneous branches after the loop.
					wdTtlCap += wdC;
					if (i < 2)
					{
						wdCoolCap += wdC;
					}
					else
					{
						wdHrCap += wdC;
					}
				}
				else
				{
					string Rer_TC = g_dtViwIndr[i]["Rer_TC"].ToString();            //discharge系で使用
					if (g_dtViwIndr[i]["INDR_Type"].ToString().ConvertToInt(0) == (int)enm_indoor_type.DX系９馬力未満 ||
						g_dtViwIndr[i]["INDR_Type"].ToString().ConvertToInt(0) == (int)enm_indoor_type.DX系９馬力以上)
					{
						Rer_TC = g_dtViwIndr[i]["Req_TC"].ToString();
					}
					g_IndrUnit[i].DanGrNo = CM.getDanInfo(wsOutDrIdx, i + 1, g_dtViwConnect, gi_HrFlag, Rer_TC, g_dtViwIndr[i]["INDR_Type"].ToString(), g_dtViwIndr[i]["CHFlag"].ToString(), g_dtViwIndr[i]["INDR_Model"].ToString());

					g_IndrUnit[i].CurrentDan = g_IndrUnit[i].DanGrNo.Count - 1;

					int wiHeaderDan = -1;
					// HeaderDan receives the Dan of the header, or -1. MakeConnectInfo and
					// set_PipeDia2TPipeLength compare Dans against it.
					g_IndrUnit[i].HdrInfo = CM.getHeaderInfo(i + 1, g_dtViwConnect, out wiHeaderDan);
					g_IndrUnit[i].HeaderDan = wiHeaderDan;

					if (gi_HrFlag == 1)
					{
						// For heat recovery, each indoor gets an Rb unit whose Dan data
						// getRBDanInfo fills from the Rb connect view.
						g_dtViwRbConnect = CM.MakeDtView_RbConnect(wsOutDrIdx, g_wdtRbConn);
						g_RbUnit[i] = new RBPipeUnit(i, 0);
						CM.getRBDanInfo(i + 1, g_dtViwRbConnect, g_dtViwConnect, g_RbUnit[i]);
					}
					else
					{
						g_dtViwRbConnect = new DataView();
					}

					//20160310 メタル対応 フロアタイプ ===================================
					if (Utils._Series == enm_Series.SN.ToString())
					{
						g_IndrUnit[i].PipeDLngth = CM.PipeDLength_SN(1);
					}
					else
					{
						g_IndrUnit[i].PipeDLngth = CM.get_PipeDlengthM(i + 1, g_dtViwIndrPP);
						g_IndrUnit[i].PipeDLngth_fmCmn = g_IndrUnit[i].PipeDLngth;	//20190624 室外機近い場合の誤差解消
					}
					//====================================================================

					g_IndrUnit[i].PipeDDLngth = "0";
					//G-20210900 ML↓
					if (DA.Is_Connect_EVKit(g_IndrUnit[i].INDR_Model))
					{
						// Indoors connected to an EV kit also get the DD length; all others keep
						// "0".
						g_IndrUnit[i].PipeDDLngth = CM.get_PipeDDlengthM(i+1, g_dtViwIndrPP);
					}
					//G-20210900 ML↑

					g_IndrUnit[i].PipeCLength = CM.get_PipeClengthM(i + 1, g_dtViwIndrPP);

					if (DA.Get_DXKitKind(g_IndrUnit[i].INDR_Model) == (int)enm_DXKitKind.Lネッグ指定遠方)
					{
						g_IndrUnit[i].PipeDXLength = CM.get_PipeDXlengthM(wsOutDrIdx, i + 1, g_wdtPPInnr_DX);
					}
					g_IndrUnit[i].Refrigerant = Utils._dtRowOutdoor["Refrigerant"].ToString();

					// Slim flags apply only to slim outdoors. With a single indoor, its D pipe
					// follows the AB flag. Otherwise each indoor is checked with its own D length
					// and the slim fields set in Draw_SlimPiping.
					if (pb_Slim == true)
					{
						g_IndrUnit[i].SlimPipe_C = gb_PPSlm_C;
						g_IndrUnit[i].SlimPipe_Liquid = gb_PPSlm_Lq;
						if (g_dtViwIndr.Count == 1)
						{
							g_IndrUnit[i].SlimPipe_D = gb_PPSlm_AB;
						}
						else
						{
							g_IndrUnit[i].SlimPipe_D = _drawP.Check_Enable_SlimPiping_D(pdtRowOutr, g_IndrUnit[i].INDR_Model, g_IndrUnit[i].PipeDLngth, gb_SlmPPFlg, gd_realActPLength, gd_FstSP2Indoor);
						}
					}
					else
					{
						g_IndrUnit[i].SlimPipe_C = false;
						g_IndrUnit[i].SlimPipe_Liquid = false;
						g_IndrUnit[i].SlimPipe_D = false;
					}
				}
			}

			// The drawer receives this outdoor's row, views and units, which DrawPipingClone and
			// set_PipeDia2TPipeLength then use.
			_drawP.PressSensorKit = bOccPort;
			_drawP.dtRowOutdoor = pdtRowOutr;
			_drawP.dtViwIndoor = g_dtViwIndr;
			_drawP.dtViwConnect = g_dtViwConnect;
			_drawP.IndoorUnits = g_IndrUnit;
			if (gi_HrFlag == 1)
			{
				_drawP.dtViwRbConnect = g_dtViwRbConnect;
				_drawP.RbUnits = g_RbUnit;
			}
			// The combination-module count is passed with the outdoor pipe view to
			// get_OutdoorPipeLengthM. The result becomes OutdrPLength, which
			// set_PipeDia2TPipeLength indexes per module.
			int wiCombiNo = STC_GLB.mgo_Dba.Get_OutdoorCombSpec(pdtRowOutr["Outdr_Model"].ToString()).Rows.Count;
			_drawP.OutdrPLength = CM.get_OutdoorPipeLengthM(g_dtViwOutdrPP, wiCombiNo);
			int wi4 = DA.get_HrFlag_M_OutdrType(pdtRowOutr["Outdr_Type"].ToString());
			if (Utils._Series == enm_Series.ML.ToString())
			{
				if (wi4 == (int)enm_OutDR_Type.同時_２ || wi4 == (int)enm_OutDR_Type.HR )
				{
					// ML simultaneous types with fewer than four indoors get one main-pipe entry
					// from the total capacity. With four or more, they get a cooling entry, an HR
					// entry (main CH kind) and a total entry (B variant). g_SimulPPInfo keeps the
					// total-based entry for the outdoor reducer drawing.
					if (g_dtViwIndr.Count < 4)
					{
						g_SmlMlDia = DA.get_SimulBranchPP_Info(g_dtViwIndrPP, wdTtlCap, (int)enm_MatlKind_PplKind.本管);
						DA.Change_SimulOutrPP_Info(pdtRowOutr, ref g_SmlMlDia);
						_drawP.SimulPPInfo = g_SmlMlDia;
						g_SimulPPInfo = g_SmlMlDia;
					}
					else
					{
						g_SmlMlDia = DA.get_SimulBranchPP_Info(g_dtViwIndrPP, wdCoolCap, (int)enm_MatlKind_PplKind.本管);
						_drawP.SimulPPInfo = g_SmlMlDia;
						g_SmlMlDia_a = DA.get_SimulBranchPP_Info(g_dtViwIndrPP, wdHrCap, (int)enm_MatlKind_PplKind.本管CH);
						_drawP.SimulPPInfo_a = g_SmlMlDia_a;
						g_SmlMlDia_b = DA.get_SimulBranchPP_Info_B(g_dtViwIndrPP, wdTtlCap, (int)enm_MatlKind_PplKind.本管);
						DA.Change_SimulOutrPP_Info(pdtRowOutr, ref g_SmlMlDia_b);
						_drawP.SimulPPInfo_b = g_SmlMlDia_b;
						g_SimulPPInfo = g_SmlMlDia_b;
					}
				}
			}
		}

		/// <summary>
		/// 選択中の全室内機の中に30Modelsを探索して、見つかったらそのINDEXを返す。
		/// </summary>
		/// <returns>30ModelsのINDEXを返す</returns>
		private int Serch_PressSensor_Index()
		{
			int wi_ret = -1;
			int wiOutrIndex = Utils._dtRowOutdoor["Outdr_Index"].ToString().ConvertToInt(0);
			// Finds the outdoor in Utils._dstOutdoor by (index, series); without that row no
			// search is done.
			DataRow dtRowOut = Utils._dstOutdoor.Tables[0].Rows.Find(new object[]{ wiOutrIndex, Utils._Series });
			if (dtRowOut != null)
			{
				//30Models以上ならば
				if (DA.IsNecessary_PressSensorKit(dtRowOut))
				{
					// Returns the first position in this indoor view whose indoor has a press
					// sensor kit. make_IndoorPipeUnit compares it with its own loop index, so it
					// marks the right unit only when both views list the indoors in the same
					// order.
					DataView wdt = CM.MakeDtView_Indoor(wiOutrIndex.ToString());
					for (int i = 0; i < wdt.Count; i++)
					{
						if (DA.IsThere_PressSensorKit(wdt[i]["INDR_Index"].ToString()))
						{
							wi_ret = i;
							break;
						}
					}
				}
			}

			return wi_ret;
		}

		private void DrawPipingClone(DataRow pdtRowOutr)
		{
			int wiOutrIndex = pdtRowOutr["Outdr_Index"].ToString().ConvertToInt(0);

			// Without indoor units nothing is drawn and no image entry is added.
			if (g_IndrUnit.Length == 0)
			{
				return;
			}

			CF_Piping chkMode = new CF_Piping();

			// Simultaneous mode is kept only for ML simultaneous-2 and HR types; everything else
			// draws as SIMUL_NONE.
			int wiSimMode = DA.get_HrFlag_M_OutdrType(pdtRowOutr["Outdr_Type"].ToString());
			if (Utils._Series == enm_Series.ML.ToString())
			{
				if (wiSimMode != (int)enm_OutDR_Type.同時_２ && wiSimMode != (int)enm_OutDR_Type.HR)
				{
					wiSimMode = (int)enm_Simul_Branch.SIMUL_NONE;
				}
			}
			else
			{
				wiSimMode = (int)enm_Simul_Branch.SIMUL_NONE;
			}
			_drawP.SimulMult = wiSimMode;

			int maxDan = 0;
			int[] hrDan = new int[2];
			// The width follows the deepest Dan. For heat recovery, the two sides' maxima are
			// summed, with one more per side that Hr_HasHeader reports. Otherwise the overall
			// maximum is used. A header and a DX double each add one further column.
			if (gi_HrFlag == 1)
			{
				hrDan = _drawP.Hr_getMaxDan(g_IndrUnit[0], g_dtViwIndr.Count);
				bool[] hasHeader = new bool[2];
				if (_drawP.Hr_HasHeader(g_IndrUnit[0], g_dtViwIndr.Count, out hasHeader))
				{
					if (hasHeader[0] == true) hrDan[0]++;
					if (hasHeader[1] == true) hrDan[1]++;
				}
				maxDan = hrDan[0] + hrDan[1];
			}
			else
			{
				maxDan = _drawP.getMaxMinDan((int)enm_posisionFlg.MAX, g_IndrUnit[0], g_dtViwIndr.Count);
			}

			if (_drawP.HasHeader(g_IndrUnit[0], g_dtViwIndr.Count) == true)
			{
				maxDan++;
			}

			bool bDX = false;
			if (_drawP.HasDXDouble(g_IndrUnit[0], g_dtViwIndr.Count) == true)
			{
				bDX = true;
				maxDan++;
			}

			_drawP.DXFMode = true;
			_drawP.DrawMode = (int)_DrawMode.Output;

			#region 寸法を初期化
			if (Utils._Series == enm_Series.SN.ToString())
			{
				_drawP.initialize_GraphicBias_SN();	//20160308 メタル対応  フロア
			}
			else
			{
				_drawP.initialize_GraphicBias();
			}
			// More than three outdoor modules shift the X bias.
			if (chkMode.Get_OutdoorNos(Utils._dtRowOutdoor["Outdr_Model"].ToString()) > 3)
			{
				_drawP.Outdoor_BiasX();
			}

			if (bDX == true)
			{
				_drawP.modify_GraphicBias_DxDual();
			}
			#endregion


			#region 画像サイズ決定
			// Height is PHeight per indoor plus 110, at least 620, plus 20 when the press sensor
			// kit applies. Width is BiasX + Pwidth × (maxDan + 1) + 200, at least 700. For
			// example, PHeight 60 with 5 indoors gives 410, which is raised to 620.
			int BMhight = _drawP.PHeight * g_dtViwIndr.Count + 110;
			if (BMhight < 620)
			{
				BMhight = 620;
			}
			if (gb_PSSneed == true)
			{
				BMhight += 20; //30Models以上なら空き領域をほんの少し補正
			}
			int BMWidth = _drawP.BiasX + _drawP.Pwidth * (maxDan + 1) + 200;
			if (BMWidth < 700)
			{
				BMWidth = 700;
			}

			// ML replaces both sizes with fixed values: 680 high, and 700 wide or 820 for
			// simultaneous types. SN halves the height.
			if (Utils._Series == enm_Series.ML.ToString())
			{
				_drawP.initialize_GraphicBias_ML();
				BMhight = 680;
				BMWidth = 700;
				if (wiSimMode == (int)enm_OutDR_Type.同時_２ || wiSimMode == (int)enm_OutDR_Type.HR)
				{
					BMWidth = 820;
				}
			}
			else if (Utils._Series == enm_Series.SN.ToString())
			{
				//サイズが倍になっているので。
				BMhight /= 2;
			}

			// V2 widths are at least 900. Heat recovery raises the height to 730 plus the heights
			// the three illustrations report when measured with drawing off, and adds Rbwidth to
			// the width. Otherwise the height is at least 800 plus the EV kit illustration. Rising
			// pipes and outdoor reducers add 40 each.
			if (Utils._Series == enm_Series.V2.ToString())
			{
				int rtWidth = 900;

				if (gi_HrFlag == 1)
				{
					if (BMhight < 730)
					{
						BMhight = 730;
					}
					int wiDN = 730;
					int hghtDn = 0;
					_drawP.Draw_RbNoize_Illustration(false, 0, 0, out hghtDn);
					wiDN += hghtDn;
					_drawP.Draw_RbMulti_Illustration(false, 0, 0,  out hghtDn);
					wiDN += hghtDn;
					_drawP.Draw_EVKit_Illustration(false, 0, 0,  out hghtDn);
					wiDN += hghtDn;
					if (BMhight < wiDN)
					{
						BMhight = wiDN;
					}
					BMWidth = _drawP.BiasX + _drawP.Pwidth * (maxDan + 1) + 200 + _drawP.Rbwidth;
					if (BMWidth < rtWidth)
					{
						BMWidth = rtWidth;
					}
				}
				else
				{
					if (BMWidth < rtWidth)
					{
						BMWidth = rtWidth;
					}

					int _cholder = 800;
					if (BMhight < _cholder)
					{
						BMhight = _cholder;
					}
					//EVの補正
					int hghtDn = 0;
					_drawP.Draw_EVKit_Illustration(false, 0, 0, out hghtDn);
					_cholder += hghtDn;
					if (BMhight < _cholder)
					{
						BMhight = _cholder;
					}
				}
				//Metal Ver.13で追加　立上げ配管、補正用
				if (DA.NumberOfRisingPipe(pdtRowOutr["Outdr_Model"].ToString()) > 0)
				{
					BMhight = BMhight + 40;
				}

				//Metal Ver.66: TーRedyVRF対応
				if (DA.IsNeed_Outdoor_Reducer(Utils._dtRowOutdoor["Outdr_Model"].ToString()))
				{
					BMhight = BMhight + 40;
				}
			}
			#endregion

			#region G-20210900動作検証
			// For V2 with R32, the shut-off data are loaded before drawing so Draw_ShutOff can
			// place valves after the piping is drawn.
			if (Utils._Series == enm_Series.V2.ToString() && Utils._Refrigerant == "R32")
			{
				// DX対応 第二引数削除
				Init_ShutOff(wiOutrIndex);
			}
			#endregion


			_bmp = new Bitmap(BMWidth, BMhight);	// 画像サイズ変更
			_drawP.bitMap = _bmp;

			// A PipeInFlg of "1" switches the drawer to length-input mode.
			if (pdtRowOutr["PipeInFlg"].ToString() == "1") //１が配管長入力
			{
				_drawP.PlngthMode = true;
			}
			else
			{
				_drawP.PlngthMode = false;
			}

			_drawP.ReportVRF = gb_BitmapFlg;   //20160316 メタル　アイコンを表示するかどうか

			if (Utils._Series == enm_Series.ML.ToString())
			{
				if (gb_BitmapFlg == true)
				{
					// ML draws the outdoor and indoor pictures only with bitmaps on, but every
					// unit's SP info and model-code totals are initialized either way.
					Image[] imgs = new Image[] {
						ResourceGif.img_position_high,
						ResourceGif.img_position_same,
						ResourceGif.img_position_low
						};

					_drawP.Img_ML = imgs.Clone() as Image[];

					ML_PipeWireClass _need = new ML_PipeWireClass();
					_need.DataViewIndoor = g_dtViwIndr;
					List<_IndrInfo> li_iu = _need.get_Nozzle_Unit();

					_drawP.draw_Outdoor_ML();
					_drawP.draw_IndoorPicture_ML(li_iu);
				}
				for (int ii = 0; ii < g_IndrUnit.Length; ii++)
				{
					g_IndrUnit[ii].initSPInfo();
					_TtlIndrModelCD wdtcd = new _TtlIndrModelCD();
					wdtcd.Hol = g_IndrUnit[ii].INDR_ModelCD;
					wdtcd.Ver = 0;
					g_IndrUnit[ii].Series = Utils._Series;
					g_IndrUnit[ii].IndoorTotalModelCode((int)enm_posisionFlg.ANY, wdtcd, null, false, false, null);
				}

				draw_Reducer_Info_Outdoor();                //20162608 Metal Ver.66: TーRedyVRF対応
				// デモトラ連動
				_drawP.Disp_ReducerComment();
			}
			else
			{
				if (Utils._Series == enm_Series.SN.ToString())
				{
					_drawP.draw_Outdoor_SN(g_dtViwIndr[0]["INDR_Type"].ToString().ConvertToInt(0));		//20160308 メタル対応  フロア
				}
				else
				{
					if (Utils._Series == enm_Series.V2.ToString())
					{
						// Only V2 passes the slim flags to the outdoor drawing; other series clear
						// them.
						_drawP.Pipe_Slim_Liquid = gb_PPSlm_Lq;
						_drawP.Pipe_Slim_AB = gb_PPSlm_AB;
						_drawP.Pipe_Slim_C = gb_PPSlm_C;
					}
					else
					{
						_drawP.Pipe_Slim_Liquid = false;
						_drawP.Pipe_Slim_AB = false;
						_drawP.Pipe_Slim_C = false;
					}

					_drawP.draw_Outdoor();
					_drawP.draw_ShutOff_BuildinOU(false);		//キットタイプはDXFメソッドに対応しない
				}
				//室内機数＆ヘッダー有無から総合配管図を作る

				if (Utils._Series == enm_Series.FM.ToString())
				{
					// FM builds branch-box types and connection groups from its views, and
					// FM_BranchInfo.MaxDan replaces maxDan before drawing.
					FM_BranchInfo fk = new FM_BranchInfo();

					fk.dtViwIndoor = g_dtViwIndr;
					fk.dtViwConnect = g_dtViwConnect;
					int[] boxType;
					List<_IndrInfo[]> conectInfo;
					fk.Make_FMConectInfo2BranchInfo(out boxType, out conectInfo);

					maxDan = fk.MaxDan;
					_drawP.FM_Draw_Piping(maxDan, boxType, conectInfo);
					if (gb_BitmapFlg == true)
					{
						_drawP.Draw_IndoorUnit_FM(maxDan + 1, boxType, conectInfo);
					}
				}
				else
				{
					// Heat recovery draws without slim flags and returns each side's Dan. The Rb
					// units are drawn after the first side's Dan, and maxDan becomes the sum.
					if (gi_HrFlag == 1)
					{
						_drawP.Pipe_Slim_Liquid = false;
						_drawP.Pipe_Slim_AB = false;
						_drawP.Pipe_Slim_C = false;

						hrDan = _drawP.Draw_Piping_Hr();

						if (gb_BitmapFlg == true)
						{
							_drawP.Draw_IndoorUnit(hrDan[0] + hrDan[1], gi_HrFlag);
							_drawP.Draw_RbUnit(hrDan[0]);
						}
						maxDan = hrDan[0] + hrDan[1];
					}
					else
					{
						// SN draws the inverter-chiller-kit layout when the first indoor is of
						// that type; J has its own drawer; other series pass the slim flags and
						// use the general drawer. The returned maxDan positions the indoor units.
						if (Utils._Series == enm_Series.SN.ToString())
						{
							//InverterChillerkit＋PP(保冷材なし) 20210416
							if (g_dtViwIndr[0]["INDR_Type"].ToString().ConvertToInt(0) == (int)enm_indoor_type.InvertChillerKitPipe)
							{
								maxDan = _drawP.Draw_Piping_SN_InverterChiller_PP();
							}
							else
							{
								maxDan = _drawP.Draw_Piping_SN();
							}
						}
						else if (Utils._Series == enm_Series.J.ToString())
						{
							maxDan = _drawP.Draw_Piping_J();
						}
						else
						{
							_drawP.Pipe_Slim_Liquid = gb_PPSlm_Lq;
							_drawP.Pipe_Slim_AB = gb_PPSlm_AB;
							_drawP.Pipe_Slim_C = gb_PPSlm_C;
							maxDan = _drawP.Draw_Piping(null);
						}
						if (gb_BitmapFlg == true)
						{
							_drawP.Draw_IndoorUnit(maxDan, gi_HrFlag);
						}
					}
					if (Utils._Series == enm_Series.V2.ToString() && Utils._Refrigerant == "R32")
					{
						Draw_ShutOff(wiOutrIndex);
					}

					// The reducer marks use the final maxDan, so they line up with the drawn
					// indoors.
					draw_Reducer_Info(maxDan);              //20162608 Metal Ver.66: TーRedyVRF対応
					draw_Reducer_Info_Outdoor();            //20162608 Metal Ver.66: TーRedyVRF対応
					if (Utils._Series == enm_Series.V2.ToString() || Utils._Series == enm_Series.SN.ToString())
					{
						_drawP.Disp_ReducerComment();
					}
				}
			}

			// Images are recorded only with bitmaps on. The file is written only for a selected
			// outdoor, but the entry is listed either way, with Status carrying Outdr_Status.
			if (gb_BitmapFlg)
			{
				_drawP.Set_DXF_Param();

				_PipingBitMap _drawMap = new _PipingBitMap();
				_drawMap.Outdr_Index = STC_GLB.Cnvrt_int(0, pdtRowOutr["Outdr_Index"].ToString());
				_drawMap.Series = pdtRowOutr["Series"].ToString();
				_drawMap.Outdr_UName = pdtRowOutr["Outdr_UName"].ToString();
				string _file = Path.Combine(ps_OutPath, Utils._Series + "_PP_" + _drawMap.Outdr_Index + ".jpg");
				if (STC_GLB.Cnvrt_int(0, pdtRowOutr["Outdr_Status"].ToString()) == (int)enm_outd_status.Select)
				{
					int wi = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString());
					if (wi == (int)enm_Destination.Austlia)
					{
						_drawP.bitMap.Save(_file, System.Drawing.Imaging.ImageFormat.Png);   //20160323 アイコンが変更できないため　配管図はオーストラリア向けのみPNG
					}
					else
					{
						_drawP.bitMap.Save(_file, System.Drawing.Imaging.ImageFormat.Jpeg);
					}
				}

				_drawMap.FileName = _file;
				_drawMap.Status = STC_GLB.Cnvrt_int(0, pdtRowOutr["Outdr_Status"].ToString());
				_drawMap.SlmSuccess = CM.BitMap_SlimSuccess(pdtRowOutr);
				_drawMap.Msg = _drawP.Future_Unit_Message(g_dtViwIndr);

				g_bitMapsP.Add(_drawMap);
			}
		}

		/// <summary>
		/// 内蔵閉鎖弁記号を表示
		/// 20160316 メタル対応
		/// </summary>
		/// <param name="pi_Outdr_Index"></param>
		private void Init_ShutOff(int pi_Outdr_Index)
		{
			_drawP.OutdrIdx = pi_Outdr_Index.ToString();	//InitializeStaticDataBaseの前に
			_drawP.gdt_R32Option = DA.MakeDT_R32Option(pi_Outdr_Index);
			_drawP.gdt_ShutOff = STC_GLB.mgo_Dba.get_D_ShutOff(pi_Outdr_Index);
			_drawP.gdt_SOCapa = DIF.Get_ShutOffCapa_MaxMin();
			_drawP.shutLR.Clear();
		}

		/// <summary>
		/// 内蔵閉鎖弁を表示
		/// 20160316 メタル対応
		/// </summary>
		/// <param name="pi_Outdr_Index"></param>
		private void Draw_ShutOff(int pi_Outdr_Index)
		{
			// Gives the drawer this outdoor's indoor pipe view, recomputes the valves, draws them,
			// then draws the error marks for the outdoor.
			_drawP.gdv_IndrPP = g_dtViwIndrPP;
			_drawP.Update_ShutOffs();
			_drawP.drawShutOffs();
			_drawP.draw_ErrSO(pi_Outdr_Index);
		}

		/// <summary>
		/// 配管径情報の関数
		/// </summary>
		/// <param name="pi_Dan"></param>
		private void draw_Reducer_Info(int pi_Dan)
		{
			//20160308 メタル対応  フロア
			if ((Utils._Series != enm_Series.V2.ToString()) && (Utils._Series != enm_Series.SN.ToString()))
			{
				return;
			}

			// Only V2 and SN reach this point. Indoors are placed in one column at X = BiasX +
			// Pwidth × (pi_Dan + 1), plus Rbwidth for heat recovery. Each Y is BiasY + PHeight × i
			// minus half the unit height. For example, BiasX 50, Pwidth 80 and pi_Dan 3 give X
			// 370.
			int wiBX = _drawP.BiasX;
			int wiBY = _drawP.BiasY;
			int wiPH = _drawP.PHeight;
			int wiPw = _drawP.Pwidth;
			int xx = 0;
			int yy = 0;
			xx = wiBX + wiPw * (pi_Dan + 1);
			if (gi_HrFlag == 1)
			{
				xx = wiBX + wiPw * (pi_Dan + 1) + _drawP.Rbwidth;
			}
			// Each unit is positioned before its diameter marks and press-sensor-kit marks are
			// drawn.
			for (int i = 0; i < g_IndrUnit.Length; i++)
			{
				yy = wiBY + wiPH * i - g_IndrUnit[i].Height / 2;
				g_IndrUnit[i].Location = new Point(xx, yy);

				//室内機の配管径
				_drawP.Draw_PipeDiaDiff_Indoor(i);
				//30Models以上
				_drawP.Draw_PipeDiaDiff_PressSnsrKit(i);
			}

			// Header marks, and Rb marks for heat recovery, are drawn only for V2; the outdoor
			// marks are drawn for both series.
			if (Utils._Series == enm_Series.V2.ToString())
			{
				//ヘッダーの配管径
				_drawP.Draw_PipeDiaDiff_Header();
				if (gi_HrFlag == 1)
				{
					//Rb
					_drawP.Draw_PipeDiaDiff_Rb4();
				}
			}

			//室外機の配管径
			_drawP.Draw_PipeDiaDiff_Outdoor();
		}

        /// <summary>
        /// 室外機側の配管径情報の関数
        /// </summary>
        private void draw_Reducer_Info_Outdoor()
		{
			// For ML, the reducer table is cleared, and outdoor marks are drawn from g_SimulPPInfo
			// only for simultaneous-2 and HR types.
			if (Utils._Series == enm_Series.ML.ToString())
			{
				_drawP.Clear_ReducerDataTable();	//ここで一旦クリアを行う。

				int wiHr = DA.get_HrFlag_M_OutdrType(Utils._dtRowOutdoor["Outdr_Type"].ToString());
				if (wiHr == (int)enm_OutDR_Type.同時_２ || wiHr == (int)enm_OutDR_Type.HR)
				{
					_drawP.Draw_PipeDiaDiff_Outdoor_SNML(g_SimulPPInfo);
				}
			}
			else if (Utils._Series == enm_Series.SN.ToString())
			{
				// ASHRAEチェックの為
				if (g_IndrUnit[0].PipeDiameter.Count > 0)
				{
					// SN uses the first diameter entry of the first indoor, and only when that
					// indoor has any.
					_drawP.Draw_PipeDiaDiff_Outdoor_SNML(g_IndrUnit[0].PipeDiameter[0][0]);
				}
			}
		}
		/// <summary>
		/// 径違いの表示管径区分
		/// T_Reducerに登録しない区分
		/// </summary>
		/// <param name="pdtRowOutr"></param>
		private void Set_Reducer_Info(DataRow pdtRowOutr)
		{
            string wsOutrIndex = pdtRowOutr["Outdr_Index"].ToString();
            string wsSeries = pdtRowOutr["Series"].ToString();
            DataTable dt = _drawP.Reducer;
            // A reducer row is registered only when Nos and xIndex are both positive. A Piping
            // preference of 1 picks the *_ft columns. The text is the pipe diameter, "<-", then
            // the unit diameter, as in "A<-B".
            for (int ii = 0; ii < dt.Rows.Count; ii++)
			{
                double Nos = dt.Rows[ii]["Nos"].ToString().ConvertToDouble();
                if (Nos > 0 && dt.Rows[ii]["xIndex"].ToString().ConvertToInt(0) > 0)
                {
					string wsDia = "";
					if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1)
					{
						wsDia = dt.Rows[ii]["Dia_PP_ft"].ToString() + "<-" + dt.Rows[ii]["Dia_Unit_ft"].ToString();
					}
					else
					{
						wsDia = dt.Rows[ii]["Dia_PP"].ToString() + "<-" + dt.Rows[ii]["Dia_Unit"].ToString();
					}
					STC_GLB.mgo_Dba.Ins_T_MaterialDetail(wsOutrIndex, wsSeries, "9999", (int)enm_Material_Kind.enm_Reducer, dt.Rows[ii]["xIndex"].ToString(), wsDia, Nos, dt.Rows[ii]["Kind"].ToString(), 0);
				}
			}
		}
		/// <summary>
		/// 径違いキットの登録
		/// </summary>
		/// <param name="pdtRowOutr"></param>
		private void Set_ReducerKit_Info(DataRow pdtRowOutr)
		{
			string wsOutrIndex = pdtRowOutr["Outdr_Index"].ToString();
			string wsSeries = pdtRowOutr["Series"].ToString();
			DataTable dt = _drawP.ReducerKit;
			// Rows with positive Nos become indoor-option detail rows. One brand preference value
			// switches the name column from OPnName_F to OPnName_G.
			for (int ii = 0; ii < dt.Rows.Count; ii++)
			{
				double Nos = dt.Rows[ii]["Nos"].ToString().ConvertToDouble();
				if (Nos > 0)
				{
					string wsDia = dt.Rows[ii]["OPnName_F"].ToString();
					if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_BrandNo.JALBERIO)
					{
						wsDia = dt.Rows[ii]["OPnName_G"].ToString();
					}
					STC_GLB.mgo_Dba.Ins_T_MaterialDetail(wsOutrIndex, wsSeries, "9999", (int)enm_Material_Kind.enm_indoorOption, wsDia, wsDia, Nos, dt.Rows[ii]["Optn_Kind"].ToString(), 0);
				}
			}
		}
		/// <summary>
		/// 本管の最遠コネクタ-室内機間の室内機接続毎の情報を作成
		/// DanheaderはindrpipeUnitで作っている為、
		/// Header距離の最遠距離からヘッダー選定項目をここで作成する
		/// </summary>
		/// <param name="wi_Outdr_Index"></param>
		/// <param name="ps_Series"></param>
		private void MakeConnectInfo(int wi_Outdr_Index, string ps_Series)
		{
			// This outdoor's rows are marked deleted first; AcceptChanges at the end drops them
			// and commits the new rows together.
			DataRow[] drs = g_wdtConn.Select("Outdr_Index = " + wi_Outdr_Index.ToString());
			foreach (DataRow dr in drs)
			{
				dr.Delete();                //削除
			}

			// Adds one row per indoor and per Dan in its DanGrNo list. For example, two indoors
			// with three Dans each give six rows, with CnectOrder 1–2 and Dan 0–2.
			for (int i = 0; i < g_dtViwIndr.Count; i++)
			{
				for (int j = 0; j < g_IndrUnit[i].DanGrNo.Count; j++)
				{
					DataRow dtNewRow = g_wdtConn.NewRow();
					dtNewRow["Outdr_Index"] = wi_Outdr_Index;
					dtNewRow["Series"] = ps_Series;
					dtNewRow["CnectOrder"] = i + 1;
					dtNewRow["Dan"] = j;
					dtNewRow["DanInfo"] = g_IndrUnit[i].DanGrNo[j];

					// HdrInfo is written only at the indoor's HeaderDan; every other Dan gets 0.
					if (g_IndrUnit[i].HeaderDan == j)
					{
						dtNewRow["HdrInfo"] = g_IndrUnit[i].HdrInfo;
					}
					else
					{
						dtNewRow["HdrInfo"] = 0;
					}

					// An empty SPInfo list falls back to 0.
					if (g_IndrUnit[i].SPInfo.Count > 0)
					{
						dtNewRow["SPInfo"] = g_IndrUnit[i].SPInfo[j];
					}
					else
					{
						dtNewRow["SPInfo"] = 0;
					}

					// With heat recovery, SPInfo is overwritten with 10 at the Rb unit's
					// CurrentDan. Indoors beyond the Rb array length are left as they are.
					if (gi_HrFlag == 1)
					{
						//Rbの場合、SpがRbミキシングBoxのSpに変わる。
						if (g_RbUnit.Length > i)
						{
							if (g_RbUnit[i].CurrentDan == j)
							{
								dtNewRow["SPInfo"] = 10;
							}
						}
					}
					// An empty model-code total list is written as 0 for both directions.
					if (g_IndrUnit[i].TtlModelCD.Count > 0)
					{
						dtNewRow["Sum_INDR_ModelCD_Hor"] = g_IndrUnit[i].TtlModelCD[j].Hol;
						dtNewRow["Sum_INDR_ModelCD_Ver"] = g_IndrUnit[i].TtlModelCD[j].Ver;
					}

					else
					{
						dtNewRow["Sum_INDR_ModelCD_Hor"] = 0d;
						dtNewRow["Sum_INDR_ModelCD_Ver"] = 0d;
					}
					g_wdtConn.Rows.Add(dtNewRow);
				}
			}
			g_wdtConn.AcceptChanges();
		}
		/// <summary>
		/// Wiringの前にConnetInfoをUtilsにコピー
		/// </summary>
		private void copyConnectInfo2Utils()
		{
			// Tables[1] of Utils._dstOutdoor is emptied and refilled with this series' connection
			// rows. Copying by ItemArray requires both tables to have the same column layout.
			for (int ii = Utils._dstOutdoor.Tables[1].Rows.Count - 1; ii >= 0; ii--)
			{
				Utils._dstOutdoor.Tables[1].Rows.RemoveAt(ii);
			}

			DataRow[] drs = g_wdtConn.Select("Series = '" + Utils._Series + "'");

			foreach (DataRow dr in drs)
			{
				DataRow dtNewRow = Utils._dstOutdoor.Tables[1].NewRow();
				dtNewRow.ItemArray = dr.ItemArray;
				Utils._dstOutdoor.Tables[1].Rows.Add(dtNewRow);
			}
			// Tables[5] gets the same treatment for the Rb connection rows.
			if (Utils._dstOutdoor.Tables.Count > 5)
			{
				for (int ii = Utils._dstOutdoor.Tables[5].Rows.Count - 1; ii >= 0; ii--)
				{
					Utils._dstOutdoor.Tables[5].Rows.RemoveAt(ii);
				}
			}

			if (g_wdtRbConn != null)
			{
				DataRow[] drsRb = g_wdtRbConn.Select("Series = '" + Utils._Series + "'");
				foreach (DataRow dr in drsRb)
				{
					DataRow dtNewRow = Utils._dstOutdoor.Tables[5].NewRow();
					dtNewRow.ItemArray = dr.ItemArray;
					Utils._dstOutdoor.Tables[5].Rows.Add(dtNewRow);
				}
			}
		}

		private void set_PipeDia2TPipeLength(DataRow pdtRowOutr)
		{
			int PipeIn_Flg = 0;
			// Without indoor units nothing is deleted or written, and this outdoor's earlier rows
			// stay.
			if (g_IndrUnit.Length == 0)
			{
				return;
			}

			string Outdr_Index = pdtRowOutr["Outdr_Index"].ToString();
			string Series = pdtRowOutr["Series"].ToString();

			int maxDan = 0;
			int[] hrDan = new int[2];
			// maxDan bounds the Dan loop below; heat recovery sums the two sides.
			if (gi_HrFlag == 1)
			{
				hrDan = _drawP.Hr_getMaxDan(g_IndrUnit[0], g_dtViwIndr.Count);
				maxDan = hrDan[0] + hrDan[1];
			}
			else
			{
				maxDan = _drawP.getMaxMinDan((int)enm_posisionFlg.MAX, g_IndrUnit[0], g_dtViwIndr.Count);
			}

			//配管長さ(ｺﾝﾊﾟﾚｯｻ考慮)
			STC_GLB.mgo_Dba.Delete_T_PipeLength(Outdr_Index, Series);
			// These per-outdoor deletes rebuild the outdoor's rows from scratch, and they also
			// remove any detail row inserted for this outdoor earlier in the same pass.
			STC_GLB.mgo_Dba.Delete_T_PipeDiaLength(Outdr_Index, Series);
			STC_GLB.mgo_Dba.Delete_T_MaterialDetail(Outdr_Index, Series);

			for (int i = 0; i < g_dtViwIndr.Count; i++)
			{
				double INDR_ModelCD = 0;
				double.TryParse(g_IndrUnit[i].INDR_ModelCD.ToString(), out INDR_ModelCD);

				// Future units get no indoor, remote or required-item rows, but their pipe sizes
				// and kits below are still written.
				if (g_IndrUnit[i].FutureFlag == 0)
				{
					STC_GLB.mgo_Dba.Ins_T_MaterialDetail(Outdr_Index, Series, g_IndrUnit[i].INDR_Index, (int)enm_Material_Kind.enm_indoor, g_IndrUnit[i].INDR_Model,
										g_IndrUnit[i].Text, 1, g_IndrUnit[i].INDR_Type, INDR_ModelCD);

					// -1 is passed for the indoor itself. Below, each remote type, -10 for a
					// grouped remote and -20 for a networked indoor are passed the same way.
					Set_RequiredOptionItem(Outdr_Index, Series, g_IndrUnit[i].INDR_Index, g_IndrUnit[i].INDR_Model, -1);

					// The indispensable remote type of this indoor type, or 0 when the master
					// defines none.
					int wiIndispensableRC_Type = 0;
					DataTable dtInd = STC_GLB.mgo_Dba.Get_Indispensable_RCType(Series, STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type));
					if (dtInd.Rows.Count > 0)
					{
						wiIndispensableRC_Type = STC_GLB.Cnvrt_int(0, dtInd.Rows[0]["RC_Type"].ToString());
					}

					int[] wi = g_IndrUnit[i].RcType;
					// Each configured remote with a type above 0 is listed. If one of them is the
					// indispensable type, that type is not added again. For example, indispensable
					// type 5 with RC1 5 adds nothing more; with RC1 3 a row for type 5 is added.
					for (int j = 0; j < 2; j++)
					{
						if (wi[j] > 0)
						{
							string sRCName = "";
							string wsModel = CM.get_RCNemeAndType(wi[j], out sRCName);
							STC_GLB.mgo_Dba.Ins_T_MaterialDetail(Outdr_Index, Series, g_IndrUnit[i].INDR_Index, (int)enm_Material_Kind.enm_remocon, wi[j].ToString(), wsModel, 1, wi[j].ToString(), 0);
							Set_RequiredOptionItem(Outdr_Index, Series, g_IndrUnit[i].INDR_Index, g_IndrUnit[i].INDR_Model, wi[j]);
							if (wi[j] == wiIndispensableRC_Type)
							{
								wiIndispensableRC_Type = 0;
							}
						}
					}

					if (wiIndispensableRC_Type != 0)
					{
						string sRCName = "";
						string wsModel = CM.get_RCNemeAndType(wiIndispensableRC_Type, out sRCName);
						STC_GLB.mgo_Dba.Ins_T_MaterialDetail(Outdr_Index, Series, g_IndrUnit[i].INDR_Index, (int)enm_Material_Kind.enm_remocon, wiIndispensableRC_Type.ToString(), wsModel, 1, wiIndispensableRC_Type.ToString(), 0);
					}

					if (Is_RC_Grouping(Series, Outdr_Index, (i + 1).ToString(), g_dtViwIndr.Count))
					{
						Set_RequiredOptionItem(Outdr_Index, Series, g_IndrUnit[i].INDR_Index, g_IndrUnit[i].INDR_Model, -10);
					}

					if (Is_Conect_Network(Series, g_dtViwIndr[i]["INDR_Index"].ToString()))
					{
						Set_RequiredOptionItem(Outdr_Index, Series, g_IndrUnit[i].INDR_Index, g_IndrUnit[i].INDR_Model, -20);
					}
				}
				int wiCnectOrder = Utils.GetInt(g_dtViwIndr[i].Row, "CnectOrder", 0);
				// Walks Dans 0 to maxDan and skips indices this unit does not have.
				for (int j = 0; j <= maxDan; j++)
				{
					if (j < g_IndrUnit[i].DanGrNo.Count)
					{
						// At the unit's last Dan, the header pipes are written first, then the
						// branch-out pipe.
						if (j == (g_IndrUnit[i].DanGrNo.Count - 1))
						{
							//ヘッダーの配管径
							string PipeSize = "";
							double PipeLength = 0;
							// Only the indoor whose own number equals the group number at this Dan
							// writes header pipes, so indoors sharing that group do not repeat
							// them.
							if (g_IndrUnit[i].HdrInfo != 0 && g_IndrUnit[i].DanGrNo[j] == (i + 1))
							{
								bool _cmn = true;
								//正常ならばg_IndrUnit[i].HdrInfo等で出力

								//Metal:Ver.22対応。
								//ECKITSP　及び、ECHEADERSPは普通のヘッダー供給にはつかまない。
								if (gi_HrFlag == 1)
								{
									// _cmn is false for heat recovery when the header lies before
									// the Rb unit's Dan, and otherwise when the SP here is
									// KI_ECKIT or 200. In those cases no header sizing happens at
									// this point.
									if (g_IndrUnit[i].HeaderDan < g_RbUnit[i].CurrentDan)
									{
										_cmn = false;
									}
								}
								else if (g_IndrUnit[i].SPInfo[j] == (int)enm_Kit_Flag.KI_ECKIT || g_IndrUnit[i].SPInfo[j] == 200)
								{
									_cmn = false;
								}

								if (_cmn == true)
								{
									// Header diameters come from the summed model codes downstream
									// of this Dan. For heat recovery they also use the capacity
									// excluding cooling-only units.
									double wdCmnMdl = _drawP.Calc_SumIndoorModelCD(g_IndrUnit[i], j);

									double wdCmnCap = 0;
									if (gi_HrFlag == 1)
									{
										wdCmnCap = _drawP.Calc_SumIndoorCapa_Ecsept_CoolingOnly(g_IndrUnit[i], j);
									}

									_PipeDia wp;
									if (gi_HrFlag == 1)
									{
										wp = _drawP.Make_Header_PipeDia_Hr(i, wdCmnMdl, wdCmnCap);
									}
									else
									{
										wp = _drawP.Make_Header_PipeDia(g_IndrUnit[i].HdrInfo, wdCmnMdl);
									}

									//配管径をdatatableに登録する。
									DataRow WK_DR = get_Plength(g_dtViwIndrPP, wiCnectOrder, j);
									PipeSize = wp.Dia_Gas;
									// Gas, liquid and discharge go in as pipe kinds 1, 2 and 3;
									// discharge is written only when a size exists. For heat
									// recovery the length becomes 0 when the SP is KI_ECKIT or
									// 200, which skips the pipe rows.
									PipeLength = g_IndrUnit[i].PipeCLength[j].ToString().ConvertToDouble();
									// Hr+SP要否の判定を追加
									if (gi_HrFlag == 1)
									{
										if (g_IndrUnit[i].SPInfo[j] == (int)enm_Kit_Flag.KI_ECKIT || g_IndrUnit[i].SPInfo[j] == 200)
										{
											PipeLength = 0;
										}
									}

									if (PipeLength > 0)
									{
										STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 1, PipeSize, PipeLength);
										STC_GLB.mgo_Dba.Ins_T_PipeDiaLength(Outdr_Index, Series, wiCnectOrder, j, 1, PipeSize, WK_DR);

										PipeSize = wp.Dia_Liquid;
										STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 2, PipeSize, PipeLength);
										STC_GLB.mgo_Dba.Ins_T_PipeDiaLength(Outdr_Index, Series, wiCnectOrder, j, 2, PipeSize, WK_DR);

										PipeSize = wp.Dia_Discharge;
										if (PipeSize != "")
										{
											STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 3, PipeSize, PipeLength);
										}
									}

									// The SP model row uses kind 8, or 13 for FM.
									PipeIn_Flg = 8;
									if (Series == enm_Series.FM.ToString()){
										PipeIn_Flg = 13;
									}
									//DBはテーブルKindで取得する為
									if (Series == enm_Series.V2.ToString())
									{
										// V2 writes the SP row only at the header Dan and under
										// this condition; other series always write it.
										if ((g_IndrUnit[i].SPInfo[j] != (int)enm_Kit_Flag.KI_ECKIT || g_IndrUnit[i].SPInfo[j] == 200) && g_IndrUnit[i].HeaderDan == j)
                            		    {
											STC_GLB.mgo_Dba.Ins_T_MaterialDetail(Outdr_Index, Series, "9999", PipeIn_Flg, wp.SP_Model, wp.SP_Model, 1, "0", 0);
										}
									}
									else
									{
										STC_GLB.mgo_Dba.Ins_T_MaterialDetail(Outdr_Index, Series, "9999", PipeIn_Flg, wp.SP_Model, wp.SP_Model, 1, "0", 0);
									}
								}
							}
							//分岐回し出し配管径部分
							if (g_IndrUnit[i].PipeDiameter.Count > 0)
							{
								// The branch-out pipe takes its sizes from PipeDiameter[j][0] and
								// its length from PipeDLngth, and is recorded at Dan -1 in
								// T_PipeDiaLength.
								DataRow WK_DR = get_Plength(g_dtViwIndrPP, wiCnectOrder, -1);
								PipeSize = g_IndrUnit[i].PipeDiameter[j][0].Dia_Gas;
								PipeLength = g_IndrUnit[i].PipeDLngth.ConvertToDouble();
								if (PipeSize != "")
								{
									STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 1, PipeSize, PipeLength);
									STC_GLB.mgo_Dba.Ins_T_PipeDiaLength(Outdr_Index, Series, wiCnectOrder, -1, 1, PipeSize, WK_DR);
								}

								PipeSize = g_IndrUnit[i].PipeDiameter[j][0].Dia_Liquid;
								if (PipeSize != "")
								{
									STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 2, PipeSize, PipeLength);
									STC_GLB.mgo_Dba.Ins_T_PipeDiaLength(Outdr_Index, Series, wiCnectOrder, -1, 2, PipeSize, WK_DR);
								}
								// When the press sensor kit applies to this unit, a tee row is
								// added, sized from the liquid pipe or from entry [2] in the case
								// tested here.
								if (gb_PSSneed && g_IndrUnit[i].PressSensorKit)
								{
									if (g_IndrUnit.Length == 1 && g_IndrUnit[i].SPInfo[j] == (int)enm_Kit_Flag.KI_ECKIT || g_IndrUnit[i].SPInfo[j] == 200)
									{
										PipeSize = g_IndrUnit[i].PipeDiameter[j][2].Dia_Liquid;		//80　80　に調整
									}

									set_T_MaterialDetail_Tees(Outdr_Index, Series, g_IndrUnit[i].INDR_Index, PipeSize);
								}

								PipeSize = g_IndrUnit[i].PipeDiameter[j][0].Dia_Discharge;
								if (PipeSize != "")
								{
									STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 3, PipeSize, PipeLength);
								}
							}
						}
						else
						{
							// For earlier Dans with heat recovery, when the header lies before the
							// Rb Dan, the header pipes are written at HeaderDan. Otherwise
							// header-sized pipes are written at a Dan whose next SP is KI_ECKIT or
							// 200, again only by the group's own indoor.
							if (gi_HrFlag == 1)
							{
								if (g_IndrUnit[i].HeaderDan < g_RbUnit[i].CurrentDan)
								{
									if (g_IndrUnit[i].HeaderDan == j && g_IndrUnit[i].DanGrNo[j] == (i + 1))
									{
										double wdCmnMdl = _drawP.Calc_SumIndoorModelCD(g_IndrUnit[i], j);

										double wdCmnCap = 0;
										if (gi_HrFlag == 1)
										{
											wdCmnCap = _drawP.Calc_SumIndoorCapa_Ecsept_CoolingOnly(g_IndrUnit[i], j);
										}

										_PipeDia wp;
										if (gi_HrFlag == 1)
										{
											wp = _drawP.Make_Header_PipeDia_Hr(i, wdCmnMdl, wdCmnCap);
										}
										else
										{
											wp = _drawP.Make_Header_PipeDia(g_IndrUnit[i].HdrInfo, wdCmnMdl);
										}

										//配管径をdatatableに登録する。
										DataRow WK_DR = get_Plength(g_dtViwIndrPP, wiCnectOrder, j);
										string PipeSize = wp.Dia_Gas;
										double PipeLength = g_IndrUnit[i].PipeCLength[j].ToString().ConvertToDouble();

										STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 1, PipeSize, PipeLength);
										STC_GLB.mgo_Dba.Ins_T_PipeDiaLength(Outdr_Index, Series, wiCnectOrder, j, 1, PipeSize, WK_DR);

										PipeSize = wp.Dia_Liquid;
										STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 2, PipeSize, PipeLength);
										STC_GLB.mgo_Dba.Ins_T_PipeDiaLength(Outdr_Index, Series, wiCnectOrder, j, 2, PipeSize, WK_DR);

										PipeSize = wp.Dia_Discharge;
										if (PipeSize != "")
										{
											STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 3, PipeSize, PipeLength);
										}

										PipeIn_Flg = 8;		//20160307 この値は「メタル対応　フロア」では再計算では意味がないため既存値を利用する。
										if (Series == enm_Series.FM.ToString()){
											PipeIn_Flg = 13;
										}
										STC_GLB.mgo_Dba.Ins_T_MaterialDetail(Outdr_Index, Series, "9999", PipeIn_Flg, wp.SP_Model, wp.SP_Model, 1, "0", 0);
									}
								}
								else
								{
									if ((j + 1) < g_IndrUnit[i].DanGrNo.Count)
									{
										if (g_IndrUnit[i].SPInfo[j + 1] == (int)enm_Kit_Flag.KI_ECKIT || g_IndrUnit[i].SPInfo[j + 1] == 200)
										{
											double wdCmnMdl = _drawP.Calc_SumIndoorModelCD(g_IndrUnit[i], j);

											double wdCmnCap = 0;
											if (gi_HrFlag == 1)
											{
												wdCmnCap = _drawP.Calc_SumIndoorCapa_Ecsept_CoolingOnly(g_IndrUnit[i], j);
											}

											_PipeDia wp;
											if (gi_HrFlag == 1)
											{
												wp = _drawP.Make_Header_PipeDia_Hr(i, wdCmnMdl, wdCmnCap);
											}
											else
											{
												wp = _drawP.Make_Header_PipeDia(g_IndrUnit[i].HdrInfo, wdCmnMdl);
											}

											if (g_IndrUnit[i].DanGrNo[j] == (i + 1))
											{
												//配菅径をdatatableに登録する。
												DataRow WK_DR = get_Plength(g_dtViwIndrPP, wiCnectOrder, j);

												string PipeSize = wp.Dia_Gas;
												double PipeLength = g_IndrUnit[i].PipeCLength[j].ToString().ConvertToDouble();

												if (PipeLength > 0)
												{
													STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 1, PipeSize, PipeLength);
													STC_GLB.mgo_Dba.Ins_T_PipeDiaLength(Outdr_Index, Series, wiCnectOrder, j, 1, PipeSize, WK_DR);

													PipeSize = wp.Dia_Liquid;
													STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 2, PipeSize, PipeLength);
													STC_GLB.mgo_Dba.Ins_T_PipeDiaLength(Outdr_Index, Series, wiCnectOrder, j, 2, PipeSize, WK_DR);
													PipeSize = wp.Dia_Discharge;

													if (PipeSize != "")
													{
														STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 3, PipeSize, PipeLength);
													}
												}
											}
										}
									}
								}
							}
							else if (Series == enm_Series.V2.ToString())
							{
								// For V2 without heat recovery, header pipes are written at
								// HeaderDan. The SP row is added only when Has_EvKit_SameDanGr
								// finds an EV kit among the indoors of this group.
								if (g_IndrUnit[i].HeaderDan == j && g_IndrUnit[i].DanGrNo[j] == (i + 1))
								{
									double wdCmnMdl = _drawP.Calc_SumIndoorModelCD(g_IndrUnit[i], j);
									_PipeDia wp = _drawP.Make_Header_PipeDia(g_IndrUnit[i].HdrInfo, wdCmnMdl);

									//配管径をdatatableに登録する。
									DataRow WK_DR = get_Plength(g_dtViwIndrPP, wiCnectOrder, j);

									string PipeSize = wp.Dia_Gas;
									double PipeLength = g_IndrUnit[i].PipeCLength[j].ToString().ConvertToDouble();

									STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 1, PipeSize, PipeLength);
									STC_GLB.mgo_Dba.Ins_T_PipeDiaLength(Outdr_Index, Series, wiCnectOrder, j, 1, PipeSize, WK_DR);

									PipeSize = wp.Dia_Liquid;
									STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 2, PipeSize, PipeLength);
									STC_GLB.mgo_Dba.Ins_T_PipeDiaLength(Outdr_Index, Series, wiCnectOrder, j, 2, PipeSize, WK_DR);
									// EVKitの有無で接続数に違いを持たせる。
									if(Has_EvKit_SameDanGr(i,j,g_IndrUnit[i].DanGrNo[j]))
									{
										PipeIn_Flg = 8;         //20160310 この値は「メタル対応　フロア」では再計算では意味がないため既存値を利用する。
										STC_GLB.mgo_Dba.Ins_T_MaterialDetail(Outdr_Index, Series, "9999", PipeIn_Flg, wp.SP_Model, wp.SP_Model, 1, "0", 0);
									}
								}
							}
						}
						// DIRECT, KI_ECKIT and 200 SPs size this Dan's pipes from entry [2]. A
						// DIRECT SP with a model also adds a spKit row.
						if (g_IndrUnit[i].SPInfo.Count > 0)
						{
							if (g_IndrUnit[i].SPInfo[j] == (int)enm_Kit_Flag.DIRECT || g_IndrUnit[i].SPInfo[j] == (int)enm_Kit_Flag.KI_ECKIT || g_IndrUnit[i].SPInfo[j] == 200)
							{
								//ｺﾝﾊﾟｸﾄ冷媒分流ﾕﾆｯﾄ用
								if (g_IndrUnit[i].PipeDiameter.Count > 0)
								{
									DataRow WK_DR = get_Plength(g_dtViwIndrPP, wiCnectOrder, j);
									string PipeSize = g_IndrUnit[i].PipeDiameter[j][2].Dia_Gas;
									double PipeLength = g_IndrUnit[i].PipeCLength[j].ToString().ConvertToDouble();
									STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 1, PipeSize, PipeLength);
									STC_GLB.mgo_Dba.Ins_T_PipeDiaLength(Outdr_Index, Series, wiCnectOrder, j, 1, PipeSize, WK_DR);

									PipeSize = g_IndrUnit[i].PipeDiameter[j][2].Dia_Liquid;
									STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 2, PipeSize, PipeLength);
									STC_GLB.mgo_Dba.Ins_T_PipeDiaLength(Outdr_Index, Series, wiCnectOrder, j, 2, PipeSize, WK_DR);

									PipeSize = g_IndrUnit[i].PipeDiameter[j][2].Dia_Discharge;
									if (PipeSize != "")
									{
										STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 3, PipeSize, PipeLength);
									}

									//tank ////////////////
									//膨脹タンク追加
									if (g_IndrUnit[i].SPInfo[j] == (int)enm_Kit_Flag.DIRECT && g_IndrUnit[i].PipeDiameter[j][2].SP_Model != "")
									{
										STC_GLB.mgo_Dba.Ins_T_MaterialDetail(Outdr_Index, Series, "9999", (int)enm_Material_Kind.enm_spKit, g_IndrUnit[i].PipeDiameter[j][2].SP_Model, g_IndrUnit[i].PipeDiameter[j][2].SP_Model, 1, "0", 0);
									}
								}
							}
						}
						//RBの限定
						if (gi_HrFlag == 1)
						{
							// At the Rb unit's own Dan, an RBinfo of 0 or 2 to 4 writes the Rb
							// pipes with this Dan's length.
							if (g_RbUnit[i].CurrentDan == j)
							{
								if (g_RbUnit[i].RBinfo == 0 || (g_RbUnit[i].RBinfo >= 2 && g_RbUnit[i].RBinfo <= 4))
								{
									DataRow WK_DR = get_Plength(g_dtViwIndrPP, wiCnectOrder, j);
									if (g_RbUnit[i].RBinfo == 2 && g_RbUnit[i].RB_Mconnect > 0 && g_RbUnit[i].RB_Mconnect != i + 1)
									{
										string PipeSize = g_RbUnit[i].PipeDiameter.Dia_Gas;
										double PipeLength = g_IndrUnit[i].PipeCLength[j].ToString().ConvertToDouble();
										STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 1, PipeSize, PipeLength);
										STC_GLB.mgo_Dba.Ins_T_PipeDiaLength(Outdr_Index, Series, wiCnectOrder, j, 1, PipeSize, WK_DR);

										PipeSize = g_RbUnit[i].PipeDiameter.Dia_Liquid;
										STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 2, PipeSize, PipeLength);
										STC_GLB.mgo_Dba.Ins_T_PipeDiaLength(Outdr_Index, Series, wiCnectOrder, j, 2, PipeSize, WK_DR);

										PipeSize = g_RbUnit[i].PipeDiameter.Dia_Discharge;
										if (PipeSize != "")
										{
											STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 3, PipeSize, PipeLength);
										}
									}
									else
									{
										string PipeSize = g_RbUnit[i].PipeDiameter.Dia_Gas;
										double PipeLength = g_IndrUnit[i].PipeCLength[j].ToString().ConvertToDouble();
										STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 1, PipeSize, PipeLength);
										STC_GLB.mgo_Dba.Ins_T_PipeDiaLength(Outdr_Index, Series, wiCnectOrder, j, 1, PipeSize, WK_DR);

										PipeSize = g_RbUnit[i].PipeDiameter.Dia_Liquid;
										STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 2, PipeSize, PipeLength);
										STC_GLB.mgo_Dba.Ins_T_PipeDiaLength(Outdr_Index, Series, wiCnectOrder, j, 2, PipeSize, WK_DR);

										PipeSize = g_RbUnit[i].PipeDiameter.Dia_Discharge;
										if (PipeSize != "")
										{
											STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 3, PipeSize, PipeLength);
										}
									}
								}
							}
						}
					}
				}

				// After the Dan loop, for heat recovery, an Rb SP model adds a kind 14 row. Unless
				// RBinfo is RBM前, it also adds a kind 11 refrigerant row whose quantity is
				// Refrg_Add.
				if (gi_HrFlag == 1)
				{
					_PipeDia wp_h = g_RbUnit[i].PipeDiameter;
					if (wp_h.SP_Model != null && wp_h.SP_Model != "")
					{
						PipeIn_Flg = 14;        //ミキシングBox
						STC_GLB.mgo_Dba.Ins_T_MaterialDetail(Outdr_Index, Series, "9999", PipeIn_Flg, wp_h.SP_Model, wp_h.SP_Model, 1, "0", 0);

						PipeIn_Flg = 11;        //冷媒追加  20161005-1★Weight対応_Export_4.6.0.0
						string _refrigerant = pdtRowOutr["Refrigerant"].ToString();       //20161005-1★Weight対応_Export_4.6.0.0
						if (g_RbUnit[i].RBinfo != (int)enm_RbmOutdrLocate.RBM前)
						{
							STC_GLB.mgo_Dba.Ins_T_MaterialDetail(Outdr_Index, Series, "9999", PipeIn_Flg, _refrigerant, _refrigerant, g_RbUnit[i].Refrg_Add, "0", 0);
						}
					}

					// Port kits for non-future units: OcccPort 2 adds one OccPortS kit, and
					// OcccPort 4 adds two OccPortS kits and one OccPortM kit.
					if (g_IndrUnit[i].OcccPort == 2 && g_IndrUnit[i].FutureFlag == 0)
					{
						string wsClass = DA.Get_RbMulti_OccPort_SPModel(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), (int)enm_IndoorType.HeatroyMulti, (int)enm_OccPortFlag.OccPortS);
						STC_GLB.mgo_Dba.Ins_T_MaterialDetail(Outdr_Index, Series, "9999", (int)enm_Material_Kind.enm_spKit, wsClass, wsClass, 1, "0", 0);
					}
					else if (g_IndrUnit[i].OcccPort == 4 && g_IndrUnit[i].FutureFlag == 0)
					{
						string wsClassS = DA.Get_RbMulti_OccPort_SPModel(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), (int)enm_IndoorType.HeatroyMulti, (int)enm_OccPortFlag.OccPortS);
						string wsClassM = DA.Get_RbMulti_OccPort_SPModel(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), (int)enm_IndoorType.HeatroyMulti, (int)enm_OccPortFlag.OccPortM);
						STC_GLB.mgo_Dba.Ins_T_MaterialDetail(Outdr_Index, Series, "9999", (int)enm_Material_Kind.enm_spKit, wsClassS, wsClassS, 2, "0", 0);
						STC_GLB.mgo_Dba.Ins_T_MaterialDetail(Outdr_Index, Series, "9999", (int)enm_Material_Kind.enm_spKit, wsClassM, wsClassM, 1, "0", 0);
					}
				}
				// External DX kits of the far L-neg kind write a kind 2 row with size [2] for each
				// DX length entry; entries 0 and 1 also write a kind 1 row with size [3]. The kit
				// then adds a spKit row from size [0] and a kind 15 row with quantity 2. Other
				// external DX kits get a kind 15 row with quantity 1.
				if (CM.Is_External_DxKit_Type(g_IndrUnit[i].INDR_Type) == true)
				{
					string wsTp = DA.Get_IndoorModelName(g_IndrUnit[i].INDR_Model);

					if (DA.Get_DXKitKind(g_IndrUnit[i].INDR_Model) == (int)enm_DXKitKind.Lネッグ指定遠方)
					{
						List<string> li = g_IndrUnit[i].PipeDXLength;
						string[] _pdls = DA.Get_PipeSize_DX(g_IndrUnit[i].INDR_Model, gb_PPSlm_C, gb_PPSlm_Lq);
						_pdls = CM.Change_GasPipe_PipeSizeB_2DXKit(g_dtViwIndr.Count, _pdls);
						string _csize = "";
						double dbln = 0;

						for (int zii = 0; zii < li.Count; zii++)
						{
							if (zii == 0 || zii == 1)
							{
								_csize = _pdls[3];
								dbln = UC.CnvertStdLemgth(li[zii]);
								STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 1, _csize, dbln);
							}
							{
								_csize = _pdls[2];
								dbln = UC.CnvertStdLemgth(li[zii]);
								STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 2, _csize, dbln);
							}
						}
						STC_GLB.mgo_Dba.Ins_T_MaterialDetail(Outdr_Index, Series, "9999", (int)enm_Material_Kind.enm_spKit, _pdls[0], _pdls[0], 1, "0", 0);
						PipeIn_Flg = 15;
						STC_GLB.mgo_Dba.Ins_T_MaterialDetail(Outdr_Index, Series, g_IndrUnit[i].INDR_Index, PipeIn_Flg, g_IndrUnit[i].INDR_Model, wsTp, 2, g_IndrUnit[i].INDR_Type, 0);
					}
					else
					{
						PipeIn_Flg = 15;
						STC_GLB.mgo_Dba.Ins_T_MaterialDetail(Outdr_Index, Series, g_IndrUnit[i].INDR_Index, PipeIn_Flg, g_IndrUnit[i].INDR_Model, wsTp, 1, g_IndrUnit[i].INDR_Type, 0);
					}

					//G-20210900☆ Controller対応↓
					List<string> li1 = DA.Get_ControllerInfo(Series, g_IndrUnit[i].INDR_Model);
					// Every external DX kit also lists its controller as kind 3, with li1[0] as
					// code and li1[1] as name.
					PipeIn_Flg = 3;
					STC_GLB.mgo_Dba.Ins_T_MaterialDetail(Outdr_Index, Series, g_IndrUnit[i].INDR_Index, PipeIn_Flg, li1[0], li1[1], 1, g_IndrUnit[i].INDR_Type, 0);
					//G-20210900 Controller対応↑
				}
			}

			// The array set in make_IndoorPipeUnit, read below by module index, with entries 3 to
			// 5 used for split pieces.
			string[] _pn = _drawP.OutdrPLength;

			string imd = Utils._dtRowOutdoor["Outdr_Model"].ToString();
			DataTable dtlistModel = STC_GLB.mgo_Dba.Get_OutdoorCombineName(imd);

			int ctNos = dtlistModel.Rows.Count;			// 組合せ台数
			// Combination outdoors only. Each module's diameter string is split on 'x', so "AxB"
			// gives [0] "A" and [1] "B". Heat recovery maps [2], [0] and [1] to kinds 1, 2 and 3;
			// other outdoors map [1] and [0] to kinds 1 and 2.
			if (ctNos > 1)
			{
				for (int i = 0; i < ctNos; i++)
				{
					string wsDia = _drawP.get_OutdrPipeDia(0, i, dtlistModel, "");
					string[] wsDias = wsDia.Split('x');
					double ddpn = _pn[i].ConvertToDouble();

					if (gi_HrFlag == 1)
					{
						STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 1, wsDias[2], ddpn);
						STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 2, wsDias[0], ddpn);
						STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 3, wsDias[1], ddpn);
						// Module index 2 also writes a second pipe with length _pn[3]; without
						// heat recovery this happens only when there are exactly three modules.
						if (i == 2)     //最終モジュールは二本に分かれている
						{
							wsDia = _drawP.get_OutdrPipeDia(1, i, dtlistModel, "");
							string[] wsDias1 = wsDia.Split('x');
							ddpn = _pn[3].ConvertToDouble();			//(,)有無対策
							STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 1, wsDias1[2], ddpn);
							STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 2, wsDias1[0], ddpn);
							STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 3, wsDias1[1], ddpn);
						}
					}
					else
					{
						STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 1, wsDias[1], ddpn);
						STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 2, wsDias[0], ddpn);
						if (ctNos < 4)		//２モジュールならば終了
						{
							if (i == 2)     //最終モジュールは二本に分かれている
							{
								wsDia = _drawP.get_OutdrPipeDia(1, i, dtlistModel, "");
								string[] wsDias1 = wsDia.Split('x');
								ddpn = _pn[3].ConvertToDouble();			//(,)有無対策
								STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 1, wsDias1[1], ddpn);
								STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 2, wsDias1[0], ddpn);
							}
						}
						else if (ctNos == 4 && i == 3)
						{
							// With four modules, module 3 adds two pieces whose lengths are _pn[4]
							// and _pn[5] passed through CnvertStdLemgth.
							for (int jj = 0; jj < 2; jj++)
							{
								string wsOutdrIdx = (jj + 1).ToString();
								wsDia = _drawP.get_OutdrPipeDia(1, i, dtlistModel, wsOutdrIdx);
								string[] wsDias1 = wsDia.Split('x');
								ddpn = UC.CnvertStdLemgth(_pn[jj + 4]);
								STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index.ToString(), Utils._Series, 1, wsDias1[1], ddpn);
								STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index.ToString(), Utils._Series, 2, wsDias1[0], ddpn);
							}
						}
					}
					// Every module after the first adds a pipe part row when get_OutdrPipeDia with
					// mode 2 returns text. The fourth of four modules adds one more row using "C".
					if (ctNos >= 2 && i != 0)
					{
						wsDia = _drawP.get_OutdrPipeDia(2, i, dtlistModel, "");
						if (wsDia != "")
						{
							STC_GLB.mgo_Dba.Ins_T_MaterialDetail(Outdr_Index, Series, "9999", (int)enm_Material_Kind.enm_pipe, wsDia, wsDia, 1, "0", 0);
						}
						if (ctNos == 4 && i == 3)
						{
							wsDia = _drawP.get_OutdrPipeDia(2, i, dtlistModel, "C");
							STC_GLB.mgo_Dba.Ins_T_MaterialDetail(Outdr_Index, Series, "9999", (int)enm_Material_Kind.enm_pipe, wsDia, wsDia, 1, "0", 0);
						}
					}
				}
			}

			int wiHrFlg = DA.get_HrFlag_M_OutdrType(pdtRowOutr["Outdr_Type"].ToString());
			// ML simultaneous types add the branch pipes from g_SmlMlDia, plus _a and _b with four
			// or more indoors, using their PpType values as lengths.
			if (Utils._Series == enm_Series.ML.ToString())
			{
				if (wiHrFlg == (int)enm_OutDR_Type.同時_２ || wiHrFlg == (int)enm_OutDR_Type.HR)
				{
					double da;
					if (g_dtViwIndr.Count < 4)
					{
						da = UC.CnvertStdLemgth(g_SmlMlDia.PpType);
						STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 1, g_SmlMlDia.Dia_Gas, da);
						STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 2, g_SmlMlDia.Dia_Liquid, da);
					}
					else
					{
						//冷房系
						da = UC.CnvertStdLemgth(g_SmlMlDia.PpType);
						STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 1, g_SmlMlDia.Dia_Gas, da);
						STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 2, g_SmlMlDia.Dia_Liquid, da);

						//Ch系
						da = UC.CnvertStdLemgth(g_SmlMlDia_a.PpType);
						STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 1, g_SmlMlDia_a.Dia_Gas, da);
						STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 2, g_SmlMlDia_a.Dia_Liquid, da);

						//ネットワーク
						da = UC.CnvertStdLemgth(g_SmlMlDia_b.PpType);
						STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 1, g_SmlMlDia_b.Dia_Gas, da);
						STC_GLB.mgo_Dba.Ins_T_PipeLength(Outdr_Index, Series, 2, g_SmlMlDia_b.Dia_Liquid, da);
					}
				}
			}
		}

		private void Set_RequiredOptionItem(string ps_Outdr_Index, string ps_Series, string ps_INDR_Index, string ps_INDR_Model, int pi_RC_Type)
		{
			string wsItemName = "";
			DataTable dtRequiredItem = STC_GLB.mgo_Dba.Get_IndrRequiredItem(ps_INDR_Model, pi_RC_Type);
			// The name column follows the brand preference: _F, _G, or _X for any other brand.
			for (int i = 0; i < dtRequiredItem.Rows.Count; i++)
			{
				string wsItemNo = dtRequiredItem.Rows[i]["ItemNO"].ToString();
				if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_BrandNo.Dorritor)
				{
					wsItemName = dtRequiredItem.Rows[i]["ItemName_F"].ToString();
				}
				else if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_BrandNo.JALBERIO)
				{
					wsItemName = dtRequiredItem.Rows[i]["ItemName_G"].ToString();
				}
				else
				{
					wsItemName = dtRequiredItem.Rows[i]["ItemName_X"].ToString();
				}
				//同オプションが存在する。
				if (Have_SameOption(ps_Series, ps_INDR_Index, dtRequiredItem.Rows[i]["Optn_Kind"].ToString()))
				{
					// An item is skipped when an option of the same kind is already on the indoor,
					// or when the same item is already in T_MaterialDetail. Repeated calls for the
					// indoor, each remote, a group and a network therefore do not duplicate items.
					continue;
				}

				//同アイテムが存在する。
				if (Have_SameItem_MaterialDetail(ps_Outdr_Index, ps_Series, ps_INDR_Index, (int)enm_Material_Kind.enm_indoorItem, wsItemNo))
				{
					continue;
				}
				STC_GLB.mgo_Dba.Ins_T_MaterialDetail(ps_Outdr_Index, ps_Series, ps_INDR_Index, (int)enm_Material_Kind.enm_indoorItem, wsItemName, wsItemName, 1, wsItemNo, 0);
			}
		}
		/// <summary>
		/// 指定の番号をリストに含むかどうかチェック
		/// </summary>
		/// <param name="plst"></param>
		/// <param name="pi_ItemNO"></param>
		/// <returns></returns>
		bool Check_HasItemNoatList(List<int> plst, int pi_ItemNO)
		{
			// Linear search that returns on the first match; an empty list gives false.
			bool wBl = false;
			foreach (int wsp in plst)
			{
				if (wsp == pi_ItemNO)
				{
					wBl = true;
					break;
				}
			}

			return wBl;
		}
		/// <summary>
		/// 同じオプションが登録済みかどうか
		/// </summary>
		/// <param name="ps_Series"></param>
		/// <param name="ps_INDR_Index"></param>
		/// <param name="ps_Optn_Kind"></param>
		/// <returns></returns>
		private bool Have_SameOption(string ps_Series, string ps_INDR_Index, string ps_Optn_Kind)
		{
			bool bol = false;
			int OptnKind = STC_GLB.Cnvrt_int(0, ps_Optn_Kind);
			// Kinds of 0 or below never count as registered. Otherwise a positive total of Nos
			// over the matching option rows does.
			if (OptnKind > 0)
			{
				DataTable dtOptions = STC_GLB.mgo_Dba.get_IndoorOption(ps_Series, ps_INDR_Index, ps_Optn_Kind);
				int optNos = 0;
				for (int i = 0; i < dtOptions.Rows.Count; i++)
				{
					optNos += STC_GLB.Cnvrt_int(0, dtOptions.Rows[i]["Nos"].ToString());
				}
				if (optNos > 0)
				{
					bol = true;
				}
			}
			return bol;
		}

		private bool Have_SameItem_MaterialDetail(string ps_Outdr_Index, string ps_Series, string ps_INDR_Index, int pi_Material_Kind, string ps_TypeNo)
		{
			DataAccessIF_Class Dif = new DataAccessIF_Class();
			bool bol = false;

			// True when the Quantity values of the matching detail rows add up to more than 0.
			DataTable dtItem = Dif.Get_T_MaterialDetail_Item(ps_Series, ps_Outdr_Index, ps_INDR_Index, pi_Material_Kind, ps_TypeNo);
			int optNos = 0;
			for (int i = 0; i < dtItem.Rows.Count; i++)
			{
				optNos += STC_GLB.Cnvrt_int(0, dtItem.Rows[i]["Quantity"].ToString());
			}
			if (optNos > 0)
			{
				bol = true;
			}
			return bol;
		}

		private void set_Option2T_MaterialDetail(string ps_Series)
		{
			string wsOptionName = "";
			DataTable dtOption = STC_GLB.mgo_Dba.get_ValidIndoorOption_Report(ps_Series);

			// Unselected V2 outdoors are dropped from the option rows before anything is written.
			SetPartOut(dtOption);

			//20201005 減額対応
			DIF.IndoorOption_DidtZone(ps_Series, ref dtOption);

			// Each indoor option with a positive Nos is listed when Option_Available_Rcon allows
			// it, and its automatic indoor items are added either way.
			for (int i = 0; i < dtOption.Rows.Count; i++)
			{
				string wsOutDrIdx = dtOption.Rows[i]["Outdr_Index"].ToString();
				string wsSeries = dtOption.Rows[i]["Series"].ToString();
				string wsIndrIdx = dtOption.Rows[i]["INDR_Index"].ToString();
				string wsOptnKind = dtOption.Rows[i]["Optn_Kind"].ToString();
				int Nos = STC_GLB.Cnvrt_int(0, dtOption.Rows[i]["Nos"].ToString());
				if (Nos > 0)
				{
					if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_BrandNo.Dorritor)
					{
						wsOptionName = dtOption.Rows[i]["OPnName_F"].ToString();
					}
					else if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_BrandNo.JALBERIO)
					{
						wsOptionName = dtOption.Rows[i]["OPnName_G"].ToString();
					}
					else
					{
						wsOptionName = dtOption.Rows[i]["OPnName_X"].ToString();
					}

					if (DA.Option_Available_Rcon(wsSeries, wsIndrIdx, dtOption.Rows[i]["Optn_ID"].ToString()))
					{
						STC_GLB.mgo_Dba.Ins_T_MaterialDetail(wsOutDrIdx, wsSeries, wsIndrIdx, (int)enm_Material_Kind.enm_indoorOption, wsOptionName, wsOptionName, Nos, wsOptnKind, 0);
					}

					//Metal Ver.39対応　室内機の配管径がドレスキットやトップテープ等必要とする項目を再計算時にセットできていなかった
					AutoOptionSelect_IndrItem(ps_Series, wsOutDrIdx, wsIndrIdx, wsOptnKind, Nos);
				}
			}

			// Outdoor options are listed next, using their Sum_Nos as quantity.
			dtOption = STC_GLB.mgo_Dba.get_OutdoorOption_Report(ps_Series);
			for (int i = 0; i < dtOption.Rows.Count; i++)
			{
				string wsOutDrIdx = dtOption.Rows[i]["Outdr_Index"].ToString();
				string wsSeries = dtOption.Rows[i]["Series"].ToString();
				// 型番が同じオプションが複数ある場合、キー項目が重複して登録できないため、
				string wsIndrIdx = (20000 + STC_GLB.Cnvrt_int(0, dtOption.Rows[i]["Material_Kind"].ToString()) * 100+STC_GLB.Cnvrt_int(0, dtOption.Rows[i]["SeqNo"].ToString())).ToString();
				string wsOptnKind = dtOption.Rows[i]["Optn_Kind"].ToString();
				int Nos = STC_GLB.Cnvrt_int(0, dtOption.Rows[i]["Sum_Nos"].ToString());
				if (Nos > 0)
				{
					if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_BrandNo.Dorritor)
					{
						wsOptionName = dtOption.Rows[i]["OPnName_F"].ToString();
					}
					else if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_BrandNo.JALBERIO)
					{
						wsOptionName = dtOption.Rows[i]["OPnName_G"].ToString();
					}
					else
					{
						wsOptionName = dtOption.Rows[i]["OPnName_X"].ToString();
					}

					//外部オプションの水制御ユニット用温度センサ換気扇用温度センサはCホース2mの組合せ連動。
					int wiKind = STC_GLB.Cnvrt_int(0, dtOption.Rows[i]["Kind"].ToString());
					int wiSeqNo = STC_GLB.Cnvrt_int(0, dtOption.Rows[i]["SeqNo"].ToString());

					// Options that fail Is_Abr_OutdrOption are deleted from the stored outdoor
					// options instead of being listed.
					if (Is_Abr_OutdrOption(wsSeries, wsOutDrIdx, wiKind, wiSeqNo))
					{
						STC_GLB.mgo_Dba.Ins_T_MaterialDetail(wsOutDrIdx, wsSeries, wsIndrIdx, (int)enm_Material_Kind.enm_indoorOption, wsOptionName, wsOptionName, Nos, wsOptnKind, 0);
					}
					else
					{
						STC_GLB.mgo_Dba.Delete_D_OutdrOption(wsSeries, wsOutDrIdx, wiKind, wiSeqNo);
					}
				}
			}

			// Press sensor kit options are added last, after the indoor and outdoor options.
			Add_PressSensor_Kit(ps_Series);
		}

		/// <summary>
		/// 室外機オプションを登録してよいか判定する
		/// </summary>
		/// <param name="ps_Series"></param>
		/// <param name="ps_Outdr_Index"></param>
		/// <param name="pi_Kind"></param>
		/// <param name="pi_SeqNo"></param>
		/// <returns></returns>
		bool Is_Abr_OutdrOption(string ps_Series, string ps_Outdr_Index, int pi_Kind, int pi_SeqNo)
		{
			// Options of non-V2 series are always accepted. For V2, SeqNo may not exceed a count:
			// the module count for kind オイル回収ユニット用温度センサ, the Rb connection count for RBM残湯キット, and
			// 0 for any other kind. For example, a three-module outdoor keeps SeqNo 1–3 and drops
			// 4. The result is also false when no D_Outdoor row exists.
			bool wbl = false;
			{
				if (ps_Series == enm_Series.V2.ToString())
				{
					DataTable dtOD = STC_GLB.mgo_Dba.get_D_Outdoor(ps_Outdr_Index, ps_Series);
					if (dtOD.Rows.Count > 0)        //そんなことあり得ないけど
					{
						int wsMax = 0;
						if (pi_Kind == (int)enm_OutDrOptionKind.オイル回収ユニット用温度センサ)
						{
							wsMax = STC_GLB.mgo_Dba.Get_OutdoorCombineNos(dtOD.Rows[0]["Outdr_Model"].ToString());
						}
						else if (pi_Kind == (int)enm_OutDrOptionKind.RBM残湯キット)
						{
							wsMax = DIF.get_RbConnectNos(ps_Series, ps_Outdr_Index);
						}

						if (pi_SeqNo <= wsMax)
						{
							wbl = true;
						}
					}
				}
				else
				{
					wbl = true;
				}
			}
			return wbl;
		}
		/// <summary>
		/// 室内機本体オプション扱から自動で本体オプションもつかませる
		/// </summary>
		/// <param name="ps_Series"></param>
		/// <param name="ps_Outdr_Index"></param>
		/// <param name="ps_INDR_Index"></param>
		/// <param name="ps_Optn_Kind"></param>
		/// <param name="pi_Nos"></param>
		private void AutoOptionSelect_IndrItem(string ps_Series, string ps_Outdr_Index, string ps_INDR_Index, string ps_Optn_Kind, int pi_Nos)
		{
			DataView _dv = CM.MakeDtView_Indoor(ps_Outdr_Index, g_wdtInnr);
			DataRow[] drs = _dv.ToTable().Select(String.Format("INDR_Index = {0} And Series = {1} ", ps_INDR_Index, Utils.StringAdd(ps_Series)));
			// Without a matching indoor row no automatic items are added.
			if (drs.Length == 0)             
			{
				return;
			}

			// Items are inserted with the option's count as quantity, without the duplicate check
			// that Set_RequiredOptionItem does.
			List<int> _wis = DA.Get_AutoSelect_Option(Utils._Series, drs[0]["INDR_Type"].ToString().ConvertToInt(0), ps_Optn_Kind.ConvertToInt(0), (int)enm_IndrDrainMotarAuto.Automatic);

			if (_wis.Count > 0)
			{
				foreach (int wi in _wis)
				{
					string wsOpName = DA.Get_IndoorItem_Name(wi);
					STC_GLB.mgo_Dba.Ins_T_MaterialDetail(ps_Outdr_Index, ps_Series, ps_INDR_Index, (int)enm_Material_Kind.enm_indoorItem, wsOpName, wsOpName, pi_Nos, wi.ToString(), 0);
				}
			}
		}


		/// <summary>
		/// ⅡUの時は不要　Metal Ver.37: 計算書出力対応
		/// 指定オプションが無い情報を削除。
		/// </summary>
		/// <param name="_dt"></param>
		private void SetPartOut(DataTable _dt)
		{
			if (Utils._Series != enm_Series.V2.ToString() || g_PartRep == null)
			{
				return;
			}

			try
			{
				string wsCo = "Outdr_Index";

				// V2 rows whose Outdr_Index belongs to an unselected PartRep row are deleted;
				// AcceptChanges runs once per PartRep row.
				foreach (DataRow dtRow in g_PartRep.Select(string.Format("select = {0}", false)))
				{
					foreach (DataRow da in _dt.Rows)
					{
						if (da["Series"].ToString() == enm_Series.V2.ToString() && da[wsCo].ToString() == dtRow[wsCo].ToString())
						{
							da.Delete();
						}
					}
					_dt.AcceptChanges();
				}
			}
			catch (Exception ex)
			{
				Console.Write("SetPartOut failed: " + ex.Message);
				return;
			}
		}
		private void set_NetworkRC2T_MaterialDetail(string ps_Series)
		{
			// Network remotes use outdoor index "-100" and indoor index "0", so they stay apart
			// from every real outdoor.
			string wsOutdrIndex = "-100";
			string wsINDR_Index = "0";
			DataTable g_wdt = DIF.Get_NetworkData(Utils._Series, 0);
			foreach (DataRow dr in g_wdt.Rows)
			{
				// Reads columns RC1_Type and RC2_Type; only types above 0 are listed.
				for (int i = 0; i < 2; i++)
				{
					string sKey = "RC" + (i + 1).ToString() + "_Type";
					int wi_RC_Type = STC_GLB.Cnvrt_int(0, dr[sKey].ToString());

					if (wi_RC_Type > 0)
					{
						string sRCName = "";
						string wsModel = CM.get_RCNemeAndType(wi_RC_Type, out sRCName);
						STC_GLB.mgo_Dba.Ins_T_MaterialDetail(wsOutdrIndex, ps_Series, wsINDR_Index, (int)enm_Material_Kind.enm_remocon, wi_RC_Type.ToString(), wsModel, 1, wi_RC_Type.ToString(), 0);
					}
				}
			}
		}
		/// <summary>
		/// 室内機本体オプション扱
		/// 30Models以上オプションの追加
		/// </summary>
		/// <param name="ps_Series"></param>
		private void Add_PressSensor_Kit(string ps_Series)
		{
			string wsOptionName = "";
			DataTable dtOption = DIF.get_PressSnsorKitOption_Report(ps_Series);
			for (int i = 0; i < dtOption.Rows.Count; i++)
			{
				string wsOutDrIdx = dtOption.Rows[i]["Outdr_Index"].ToString();
				string _Ser = dtOption.Rows[i]["Series"].ToString();
				string wsIndrIdx = dtOption.Rows[i]["INDR_Index"].ToString();
				string wsOptnKind = dtOption.Rows[i]["Optn_Kind"].ToString();
				int Nos = STC_GLB.Cnvrt_int(0, dtOption.Rows[i]["Nos"].ToString());
				if (Nos > 0)
				{
					if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_BrandNo.Dorritor)
					{
						wsOptionName = dtOption.Rows[i]["OPnName_F"].ToString();
					}
					else if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_BrandNo.JALBERIO)
					{
						wsOptionName = dtOption.Rows[i]["OPnName_G"].ToString();
					}
					else
					{
						wsOptionName = dtOption.Rows[i]["OPnName_X"].ToString();
					}
					STC_GLB.mgo_Dba.Ins_T_MaterialDetail(wsOutDrIdx, _Ser, wsIndrIdx, (int)enm_Material_Kind.enm_indoorOption, wsOptionName, wsOptionName, Nos, wsOptnKind, 0);
				}
			}
		}


		private void Make_T_MaterialList(string ps_Series)
		{
			DataTable g_wdt = STC_GLB.mgo_Dba.get_SumMaterialDetail(ps_Series);
			for (int ii = 0; ii < g_wdt.Rows.Count; ii++)
			{
				int material_Kind = STC_GLB.Cnvrt_int(0, g_wdt.Rows[ii]["Material_Kind"].ToString());
				string wsUnitCD = g_wdt.Rows[ii]["UnitCD"].ToString();
				string wsModelCD = g_wdt.Rows[ii]["ModelCD"].ToString();
				double quantity = STC_GLB.Cnvrt_Double(g_wdt.Rows[ii]["Sum_Quantity"].ToString());
				int wi_TypeNo = STC_GLB.Cnvrt_int(0, g_wdt.Rows[ii]["TypeNo"].ToString());
				string wsType = get_ItemTypeName(material_Kind, wi_TypeNo);

				double wdSortSingle = STC_GLB.Cnvrt_Double(g_wdt.Rows[ii]["SortSingle"].ToString());
				// SortSingle is scaled by 10 and rounded up. For example, 1.23 becomes 12.3 and
				// then 13.
				wdSortSingle = Math.Ceiling(wdSortSingle * 10);		//	1の位で切り上げ。小数点対策

				// Controllers take their code and extra fields from Get_ControllerInfo entries
				// [0], [2], [3] and [4], and are skipped when it returns nothing. Other kinds use
				// their own code and type name.
				if (material_Kind == (int)enm_Material_Kind.enm_controller)
				{
					List<string> li = DA.Get_ControllerInfo(ps_Series, wsUnitCD);       //20160303メタル対応　0が表示されていたのを修正
					if (li.Count > 0)
					{
						STC_GLB.mgo_Dba.Ins_T_MaterialList(ps_Series, material_Kind, li[0], wsModelCD, quantity, li[2], li[3], li[4]);
					}
				}
				else
				{
					STC_GLB.mgo_Dba.Ins_T_MaterialList(ps_Series, material_Kind, wsUnitCD, wsModelCD, quantity, wsType, wi_TypeNo, wdSortSingle.ToString());
				}
			}
		}

		private void set_Controller2T_MaterialList(int pi_SubID, string ps_Series)
		{
			DataTable wdtCntrl = STC_GLB.mgo_Dba.get_Controllers(pi_SubID, ps_Series);
			for (int ii = 0; ii < wdtCntrl.Rows.Count; ii++)
			{
				int material_Kind = (int)enm_Material_Kind.enm_controller;
				// Sub-ID 1 rows are stored as network items instead of controllers.
				if (pi_SubID == 1) material_Kind = (int)enm_Material_Kind.enm_network;

				String ModelName = "";
				double quantity = STC_GLB.Cnvrt_Double(wdtCntrl.Rows[ii]["CntrllrNos"].ToString());
				string sMesasge = wdtCntrl.Rows[ii]["Message"].ToString();              //20160303 メタル対応　配管長の特別扱いを消す。
				string wsCntrlID = wdtCntrl.Rows[ii]["CntrllrID"].ToString();

				// Only positive quantities are listed.
				if (quantity > 0)
				{
					if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_BrandNo.Dorritor)
					{
						ModelName = wdtCntrl.Rows[ii]["CtrName_F"].ToString();
					}
					else if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_BrandNo.JALBERIO)
					{
						ModelName = wdtCntrl.Rows[ii]["CtrName_G"].ToString();
					}
					else
					{
						ModelName = wdtCntrl.Rows[ii]["CtrName_X"].ToString();
					}

					string dimension = "";
					// With the Dimension preference at sizeSystem, Dimention is used with the
					// local group separator; otherwise Dimention_inch is used.
					if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Dimension"].ToString()) == (int)enm_DimensionFlg.sizeSystem)
					{
						dimension = Utils.ConvertLocalGroupSeparator(wdtCntrl.Rows[ii]["Dimention"].ToString());
					}
					else
					{
						dimension = wdtCntrl.Rows[ii]["Dimention_inch"].ToString();
					}

					//Metal Ver.70対応　単重追加対応　単重は室内機器表から持ってくる
					string weight = "";
					// The weight column is filled only when the controller row has a weight.
					if (wdtCntrl.Rows[ii]["Weight"].ToString() != "")
					{
						double dbWeight = STC_GLB.Cnvrt_Double(wdtCntrl.Rows[ii]["Weight"].ToString());
						weight = UC.CnvertActWeight(dbWeight);
					}
					STC_GLB.mgo_Dba.Ins_T_MaterialList(ps_Series, material_Kind, wsCntrlID, ModelName, quantity, sMesasge, dimension, weight);
				}
			}
		}

		private string get_ItemTypeName(int pi_Material_Kind, int pi_TypeNo)
		{
			DataTable dt = null;
			string wsNameSt = "";
			// Kinds in the first case group, and any kind not listed, have no type name.
			switch (pi_Material_Kind)
			{
				case (int)enm_Material_Kind.enm_outdoor:
				case (int)enm_Material_Kind.enm_expansionKitAdaptor:
				case (int)enm_Material_Kind.enm_spKit:
				case (int)enm_Material_Kind.enm_Dualflow:
				case (int)enm_Material_Kind.enm_pipe:
				case (int)enm_Material_Kind.enm_AddRefrigerantPipeSize:             // 20161005-1★Weight対応_Export_4.6.0.0
					wsNameSt = "";
					break;

				case (int)enm_Material_Kind.enm_indoor:
					wsNameSt = STC_GLB.mgo_Dba.Get_IndoorTypeName(Utils._Series, pi_TypeNo.ToString());
					break;

				case (int)enm_Material_Kind.enm_controller:
					dt = STC_GLB.mgo_Dba.Get_ControllerMS(Utils._Series, pi_TypeNo);			//20160303 メタル対応
					if (dt.Rows.Count > 0)
					{
						wsNameSt = dt.Rows[0]["Message1"].ToString();
					}
					break;

				case (int)enm_Material_Kind.enm_remocon:
					dt = STC_GLB.mgo_Dba.Get_RCTypeName(pi_TypeNo);
					if (dt.Rows.Count > 0)
					{
						wsNameSt = dt.Rows[0]["RCTypeName"].ToString();
					}
					break;
				case (int)enm_Material_Kind.enm_indoorItem:
					wsNameSt = STC_GLB.mgo_Dba.Get_IndrRequiredItemTypeName(pi_TypeNo);
					break;

				case (int)enm_Material_Kind.enm_indoorOption:
					wsNameSt = STC_GLB.mgo_Dba.Get_OptionKindName(pi_TypeNo);
					break;
			}
			return wsNameSt;
		}

		/// <summary>
		/// 配線図を再作成する
		/// </summary>
		private void reCalcWiring()
		{
			// Wiring conditions are loaded once for the whole pass, before the outdoor loop.
			CF_Wiring cf_W = new CF_Wiring();
			cf_W.get_WiringConditionData();
			int wiMode = 0;
			foreach (DataRow pdtRowOutr in g_wdtOutr.Rows)
			{
				gb_PSSneed = DA.IsNecessary_PressSensorKit(pdtRowOutr);
				wiMode = DA.get_HrFlag_M_OutdrType(pdtRowOutr["Outdr_Type"].ToString());
				if (Utils._Series == enm_Series.ML.ToString())
				{
					// Unlike piping, wiring also keeps simultaneous mode for HFInverter types.
					if (wiMode != (int)enm_OutDR_Type.同時_２ && wiMode != (int)enm_OutDR_Type.HR && wiMode != (int)enm_OutDR_Type.HFInverter)
					{
						wiMode = (int)enm_Simul_Branch.SIMUL_NONE;
					}
				}
				else
				{
					wiMode = (int)enm_Simul_Branch.SIMUL_NONE;
				}
				_drawW.SimulMult = wiMode;

				int wiOutrIndex = pdtRowOutr["Outdr_Index"].ToString().ConvertToInt(0);
				string Series = pdtRowOutr["Series"].ToString();

				// The same shared-row copy as in reCalcPiping, so the wiring helpers see this
				// outdoor.
				Utils._dtRowOutdoor.ItemArray = pdtRowOutr.ItemArray;
				IncreasePGB();

				//Heat Recovery-----------選択中室外機取得
				if (Utils._Series == enm_Series.V2.ToString())
				{
					gi_HrFlag = STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutdrIndex(wiOutrIndex.ToString(), Utils._Series);
				}
				else
				{
					gi_HrFlag = 0;
				}
				_drawW.HtrcvyFlag = gi_HrFlag;

				// Only V2 resets the wiring graphic bias per outdoor; other series keep the bias
				// set in reCalc4Report.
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

				//配線図 
				if (pdtRowOutr["WiredAuto"].ToString() == "1")
				{
					_drawW.WiredAuto = 1;
				}
				else
				{
					_drawW.WiredAuto = 0;
				}

				//20160308- 配線条件パターンの「配線図：制御リモコン描画」の反映
				if (pdtRowOutr["DelFlag"].ToString() == "1")         //リモコン出力無出力
				{
					// A DelFlag of "1" sets NoRcPermit on the drawer; any other value clears it.
					_drawW.NoRcPermit = true;
				}
				else
				{
					_drawW.NoRcPermit = false;
				}

				// Size(0,0) selects the normal wiring unit layout.
				make_IndoorWiredUnit(wiOutrIndex.ToString(), new Size(0, 0));
				IncreasePGB();

				_drawW.makeRCGrInfo();           //グループリストの作成
				IncreasePGB();
				
				// Wiring images are drawn only when the Mode preference is Autorun.
				if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == (int)enm_Autorun.Autorun)
				{
					DrawWiringClone(pdtRowOutr);
				}
				IncreasePGB();
			}
		}

		/// <summary>
		/// 配線図用の室内機ユニットを作成する
		/// </summary>
		/// <param name="p_IndrSize">通常配線図=Size(0,0) : Size(140, 50)</param>
		private void make_IndoorWiredUnit(string ps_OtdrIdx, Size p_IndrSize)
		{
			CF_Wiring Wr = new CF_Wiring();
			#region Dispose all units
			// The previous wiring units and remotes are disposed. Wiring reuses g_RbUnit, so this
			// also disposes the Rb units the piping pass created.
			if (g_IndrUnitW != null)
			{
				for (int i = 0; i < g_IndrUnitW.Length; i++)
				{
					g_IndrUnitW[i].Dispose();
					g_RCUnit[0, i].Dispose();
					g_RCUnit[1, i].Dispose();
				}
			}

			if (g_RbUnit != null)
			{
				for (int i = 0; i < g_RbUnit.Length; i++)
				{
					g_RbUnit[i].Dispose();
				}
			}
			//20160308- 配線条件パターンの「配線図：制御リモコン描画」の反映
			if (g_NWUnit != null)
			{
				for (int i = 0; i < g_NWUnit.Length; i++)
				{
					g_NWUnit[i].Dispose();
					g_NWRCUnit[0, i].Dispose();
					g_NWRCUnit[1, i].Dispose();
				}
			}

			//G-20210900 Option対応↓
			if (g_OptionUnits != null)
			{
				// Option units are disposed per indoor position, limited by both the pipe unit
				// count and the option list length, and then the list is cleared.
				if (g_OptionUnits.Count > 0)
				{
					if (g_IndrUnit != null)
					{
						for (int i = 0; i < g_IndrUnit.Length; i++)
						{
							if (g_OptionUnits.Count > i)
							{
								for (int j = 0; j < g_OptionUnits[i].Count; j++)
								{
									g_OptionUnits[i][j].Dispose();
								}
								g_OptionUnits[i].Clear();
							}
						}
					}
				}
				g_OptionUnits.Clear();
			}
			//G-20210900 Option対応↑

			#endregion Dispose all units

			g_dtViwIndr = CM.MakeDtView_Indoor(ps_OtdrIdx, g_wdtInnr);
			g_dtViwRcGr = CM.MakeDtView_RemoConGr(ps_OtdrIdx, g_wdtWiring);
			g_dtViwConnect = CM.MakeDtView_Connect(ps_OtdrIdx, g_wdtConn);

			//SNの場合 制御配線の取得
			if (Utils._Series == enm_Series.SN.ToString())
			{
				// SN reads the control-wiring strings using the first indoor's model and the
				// outdoor model; when no row comes back, the previous values remain.
				DataTable dtCoDirect = STC_GLB.mgo_Dba.Get_Connect_OutDRInfo_SN(Utils._Series, g_dtViwIndr[0]["INDR_Model"].ToString(), Utils._dtRowOutdoor["OutDR_Model"].ToString());
				if (dtCoDirect.Rows.Count > 0)
				{
					gs_Y1Y2Y3 = dtCoDirect.Rows[0]["y1y2y3"].ToString();
					gs_x1x2 = dtCoDirect.Rows[0]["x1x2"].ToString();
					gs_LN = dtCoDirect.Rows[0]["LN"].ToString();
					gs_Param1 = dtCoDirect.Rows[0]["param1"].ToString();
				}
			}

			g_IndrUnitW = new IndoorWiredUnit[g_dtViwIndr.Count];
			g_RCUnit = new RemoconUnit[2, g_dtViwIndr.Count];
			for (int i = 0; i < g_dtViwIndr.Count; i++)
			{
				g_IndrUnitW[i] = new IndoorWiredUnit(p_IndrSize);   ////通常配線=Size(0,0)
				g_IndrUnitW[i].Series = Utils._Series;
				g_IndrUnitW[i].ForeColor = Color.Blue;
				g_IndrUnitW[i].Text = g_dtViwIndr[i]["xModel"].ToString();

				//20170212 配線図作成の問題:DX換気キットの名前をコントローラから取得する。
				if (CM.Is_External_DxKit_Type(g_dtViwIndr[i]["INDR_Type"].ToString()))
				{
					// External DX kits show the controller name from li[1] instead of xModel.
					List<string> li = DA.Get_ControllerInfo(Utils._Series, g_dtViwIndr[i]["INDR_Model"].ToString());	//20160303 メタル対応　0が表示されていたのを修正
					g_IndrUnitW[i].Text = li[1];
				}

				g_IndrUnitW[i].index = i;

				g_IndrUnitW[i].Font = new Font(g_IndrUnitW[i].Font.Name, 9.0f);

				g_IndrUnitW[i].IndoorName = g_dtViwIndr[i]["INDR_UName"].ToString();
				g_IndrUnitW[i].Address = g_dtViwIndr[i]["INDR_Comment"].ToString();
				g_IndrUnitW[i].INDR_Type = g_dtViwIndr[i]["INDR_Type"].ToString().ConvertToInt(0);      //20160303 配線図の室内機Package図を表示しない問題。
				g_IndrUnitW[i].INDR_Index = g_dtViwIndr[i]["INDR_Index"].ToString();
				g_IndrUnitW[i].CUnt_PictNo = g_dtViwIndr[i]["CUnt_PictNo"].ToString();
				g_IndrUnitW[i].INDR_Model = g_dtViwIndr[i]["INDR_Model"].ToString();
				g_IndrUnitW[i].MCA = STC_GLB.mgo_Dba.get_MCA(g_dtViwIndr[i]["INDR_Model"].ToString());

				g_IndrUnitW[i].FutureFlag = STC_GLB.Cnvrt_int(0, g_dtViwIndr[i]["FutureFlag"].ToString());

				// Power data come from the project power row when one exists. Otherwise only the
				// breaker is looked up, and cable size and PS stay empty.
				DataRow dtDr = Wr.get_Wiring_Project_Power(2, Utils._Series, g_dtViwIndr[i]["INDR_Type"].ToString(), g_dtViwIndr[i]["INDR_Model"].ToString());
				if (dtDr != null)
				{
					g_IndrUnitW[i].Breaker = dtDr["MFA"].ToString();
					g_IndrUnitW[i].CableSize = dtDr["Cable_Size"].ToString();
					g_IndrUnitW[i].PS = dtDr["PS"].ToString();
				}
				else
				{
					g_IndrUnitW[i].Breaker = STC_GLB.mgo_Dba.get_IndoorBreaker(g_dtViwIndr[i]["INDR_Model"].ToString());
					g_IndrUnitW[i].CableSize = "";
					g_IndrUnitW[i].PS = "";
				}

				int[] ri = new int[2];          //リモコン種類
				ri[0] = STC_GLB.Cnvrt_int(0, g_dtViwIndr[i]["RC1_Type"].ToString());
				ri[1] = STC_GLB.Cnvrt_int(0, g_dtViwIndr[i]["RC2_Type"].ToString());
				g_IndrUnitW[i].RcType = ri;

				// Two remote slots per indoor; a type of 0 leaves an empty slot with no text.
				for (int j = 0; j < 2; j++)
				{
					g_RCUnit[j, i] = new RemoconUnit();
					g_RCUnit[j, i].ForeColor = Color.Blue;
					g_RCUnit[j, i].index = i;
					g_RCUnit[j, i].subindex = j;
					g_RCUnit[j, i].Font = new Font(g_RCUnit[j, i].Font.Name, 9.0f);
					g_RCUnit[j, i].INDR_Index = g_dtViwIndr[i]["INDR_Index"].ToString();

					g_RCUnit[j, i].RCType = ri[j];
					if (ri[j] == 0)
					{
						g_RCUnit[j, i].Text = "";
						g_RCUnit[j, i].RCTypeName = "";
					}
					else
					{
						ModifyRCTypeOfRemoconUnit(g_RCUnit[j, i], ri[j]);	//Remocon表示形式の切り替え
					}
				}
				//室内機の図形判定
				int imgCnt = STC_GLB.Cnvrt_int(0, g_dtViwIndr[i]["Indr_Status"].ToString());
				// ImageControl is the Indr_Status value, except that a selected indoor with
				// MA_Flag "1" uses 1.
				if (imgCnt == (int)enm_indr_status.Select && g_dtViwIndr[i]["MA_Flag"].ToString() == "1")
				{
					imgCnt = 1;
				}
				g_IndrUnitW[i].ImageControl = imgCnt;

				// The remote group of this indoor's connection order, or 0 when it has none.
				g_IndrUnitW[i].RCGr = getRCGr(i + 1);
				//SNの場合 制御配線を設定
				if (Utils._Series == enm_Series.SN.ToString())
				{
					g_IndrUnitW[i].Y1Y2Y3 = gs_Y1Y2Y3;
					g_IndrUnitW[i].x1x2 = gs_x1x2;
				}
				g_IndrUnitW[i].IndrKind = DA.Get_IndoorKind(g_dtViwIndr[i]["INDR_Model"].ToString());
			}

			// The wiring drawer's indoor options are rebuilt from a copy of the view's rows.
			DataTable IOptions = DA.Make_IndoorOptionTable();
			DA.Make_IndoorOptions_FromMDB(g_dtViwIndr.ToTable().Copy(), IOptions);
			_drawW.IndoorOption = IOptions;

			//Metal Ver.41対||応:リモート型配線図の完成 ml
			CF_Wiring _a = new CF_Wiring();
			g_OptionUnits = _a.Make_New_OptionUnits(g_dtViwIndr, 1);		//G-20210900 Option対応
			_a.OptionUnits = g_OptionUnits;									//G-20210900 Option対応

			// Heat recovery builds wiring Rb units from the connect and Rb connect views, then
			// passes their capacities and indexes to the drawer.
			if (gi_HrFlag == 1)
			{
				Wr.DtViewIndr = g_dtViwIndr;
				DataView dv = CM.MakeDtView_RbConnect(ps_OtdrIdx, g_wdtRbConn);
				g_RbUnit = Wr.Make_New_RbUnits(g_dtViwConnect,dv);
				_drawW.RbUnit = g_RbUnit;
				_drawW.RbCapacity = Wr.get_RbCapa(g_RbUnit.Length, g_dtViwConnect);
				_drawW.RbCnnctIdx = Wr.get_ConnectRbIdx(g_RbUnit.Length, g_dtViwConnect);	//使用していない
			}

			//G-20210900 Option対応↓
			_drawW.OptionUnits = g_OptionUnits;
			//G-20210900 Option対応↑

			//30Models以上チェック
			_drawW.PressSensorKit = gb_PSSneed;
			//通常配線
			_drawW.dtRowOutdoor = Utils._dtRowOutdoor;
			//SNの場合は該当位置の情報を呼び出す。
			if (Utils._Series == enm_Series.SN.ToString())
			{
				// SN uses its own outdoor wiring lookup; the other series share the common one.
				_drawW.WirigOuters = Wr.get_Wiring_Outdoors_SN(Utils._Series, Utils._dtRowOutdoor["Outdr_Type"].ToString(), Utils._dtRowOutdoor["Outdr_Model"].ToString());
			}
			else
			{
				_drawW.WirigOuters = Wr.get_Wiring_Outdoors(Utils._Series, Utils._dtRowOutdoor["Outdr_Type"].ToString(), Utils._dtRowOutdoor["Outdr_Model"].ToString());
			}
			_drawW.dtViwIndoor = g_dtViwIndr;
			_drawW.IndoorUnits = g_IndrUnitW;
			_drawW.RemoConUnit = g_RCUnit;
		}

		/// <summary>
		/// 選択したﾘﾓｺﾝの設定を変更したい時に呼び出し
		/// </summary>
		/// <param name="WUnit"></param>
		private void ModifyRCTypeOfRemoconUnit(RemoconUnit WUnit, int RcType)
		{
			WUnit.RCType = RcType;
			DataTable g_wdt = STC_GLB.mgo_Dba.Get_RCTypeName(RcType);
			// The text follows the brand preference. Without a type row, both text and type name
			// are empty.
			if (g_wdt.Rows.Count > 0)
			{
				if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_BrandNo.Dorritor)
				{
					WUnit.Text = g_wdt.Rows[0]["RCName_F"].ToString();
				}
				else if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_BrandNo.JALBERIO)
				{
					WUnit.Text = g_wdt.Rows[0]["RCName_G"].ToString();
				}
				else
				{
					WUnit.Text = g_wdt.Rows[0]["RCName_X"].ToString();
				}
				WUnit.RCTypeName = g_wdt.Rows[0]["RCTypeStName"].ToString();
			}
			else
			{
				WUnit.Text = "";
				WUnit.RCTypeName = "";
			}

			WUnit.LineNos = DA.Get_RC_LineNos(RcType.ToString());			//20160303 メタル対応　全てを２で配線してしまう。　
		}

		/// <summary>
		/// 配線図作成
		/// CAD用にbitMap を作成して保存 
		/// </summary>
		/// <param name="pdtRowOutr"></param>
		private void DrawWiringClone(DataRow pdtRowOutr)
		{
			_drawW.ReportVRF = true;
			_drawW.DXF_WiringKind = 1;         // 20160311メタル対応　DXF図面の際は必ず配線図出力

			//省スペース配線図表示-----------------------Start
			int nos0 = DA.Get_Outdoor_CompositionNumber(pdtRowOutr["Outdr_Model"].ToString());
			// Height is PHeight per indoor plus 150, at least 700, at least 730 with the press
			// sensor kit, and at least 830 with more than three outdoor modules. For example,
			// PHeight 100 with 5 indoors gives 650, which is raised to 700.
			int wiY = _drawW.PHeight * g_dtViwIndr.Count + 150;
			if (wiY < 700)
			{
				wiY = 700;
			}

			//30Models以上
			if (gb_PSSneed == true && wiY < 730)
			{
				wiY = 730;
			}

			if (nos0 > 3 && wiY < 830)
			{
				wiY = 830;
			}

			int wiW = 0;
			int wi = 0;
			// FM and ML start at 800 wide, plus SmlBiasX for simultaneous types. FM adds height
			// for networks beyond what fits, plus 8 width per network beyond two, with a 910
			// minimum. ML adds network height and one remote width plus 10. Both then widen for
			// option units.
			if (Utils._Series == enm_Series.FM.ToString() || Utils._Series == enm_Series.ML.ToString())
			{
				wiW = 800;
				int wiSimMode = DA.get_HrFlag_M_OutdrType(pdtRowOutr["Outdr_Type"].ToString());
				if (wiSimMode == (int)enm_OutDR_Type.同時_２ || wiSimMode == (int)enm_OutDR_Type.HR)
				{
					wiW += _drawW.SmlBiasX;
				}

				//pipeMario Metal 2018/11......===============
				int wiNtNos = Calc_NetworkNos();
				if (Utils._Series == enm_Series.FM.ToString())
				{
					wiY += thisnking_NetworkUnit_FM(wiNtNos);
					wiW += Calc_ExpandWidth4Network(wiNtNos);
					if (wiW < 910)
					{
						wiW = 910;
					}
					wiW = Calc_Wiring_Width_ExceptVRF(wiW, out wi);
				}
				else if (Utils._Series == enm_Series.ML.ToString())
				{
					wiY += thisnking_NetworkUnit_ML(wiNtNos);
					wiW += g_RCUnit[0, 0].Width + 10;
					wiW = Calc_Wiring_Width_ExceptVRF(wiW, out wi);
				}
				//====================================================
			}
			else
			{
				// For the other series, Calc_Wiring_Width_VRF + 350 replaces the Pwidth + 300
				// start for every series except SN. SN uses the option width with a 700 minimum.
				_drawW.Calc_DaishiWidth();
				wiW = _drawW.Pwidth;
				wiW += 300;                   //制御配線分
				if (Utils._Series == enm_Series.SN.ToString())
				{
					wiW = Calc_Wiring_Width_ExceptVRF(wiW, out wi);
					if (wiW < 700)
					{
						wiW = 700;
					}
				}
				else
				{
					wiW = Calc_Wiring_Width_VRF() + 350;
				}
			}
			// The SN height is halved and 30 is added.
			if (Utils._Series == enm_Series.SN.ToString())
			{
				//サイズが倍になっているので。
				wiY = wiY / 2 + 30;
			}
			_bmp = new Bitmap(wiW, wiY);
			_drawW.bitMap = _bmp;

			//配線図の新規作成-----------------
			if (Utils._Series == enm_Series.FM.ToString())
			{
				// For FM, the branch types, indoor groups and master box come from FM_BranchInfo.
				// brnchBxs has three slots that the CF_Wiring calls fill, and brnchBoxTyp[wi1 - 1]
				// shows that wi1 counts from 1.
				System.Drawing.Size rcgrBoxSmallSize = new System.Drawing.Size(140, 175);
				int[] brnchBoxTyp;       //0:分岐無 1:同時１ 2:同時２ 3:同時３ 4:選択１ 5:選択２ 6:選択３   　ここには、最子機位置を示す
				List<_IndrInfo[]> wlstIndrIf;
				BranchBox[] brnchBxs = new BranchBox[3]; //FM3分岐まで対応可能
				CF_Wiring cf_W = new CF_Wiring();

				FM_BranchInfo fk = new FM_BranchInfo();
				fk.dtViwIndoor = g_dtViwIndr;
				fk.dtViwConnect = g_dtViwConnect;
				int wi1 = fk.Make_FMConectInfo2BranchInfo(out brnchBoxTyp, out wlstIndrIf);				//ﾏｽﾀｰ配管位置を返却

				cf_W.IndoorUnits = g_IndrUnitW;
				cf_W.RCUnits = g_RCUnit;
				cf_W.DtViewIndr = g_dtViwIndr;
				cf_W.DtViewRcGr = g_dtViwRcGr;
				cf_W.BranchType = brnchBoxTyp;
				cf_W.BranchBoxs = brnchBxs;
				cf_W.IndoorInfo = wlstIndrIf;
				cf_W.MasterBrnchBox = wi1;
				cf_W.OptionUnits = g_OptionUnits;		//G-20210900 Option対応　

				cf_W.Make_NewIndoorUnit(false, new Size(140, 48), rcgrBoxSmallSize);
				List<DataRow> li = cf_W.NetworkList;
				// Network unit arrays are sized from the network list and handed to CF_Wiring to
				// fill.
				g_NWUnit = new IndoorWiredUnit[li.Count];
				g_NWRCUnit = new RemoconUnit[2, li.Count];
				cf_W.NetwrkUnit = g_NWUnit;
				cf_W.NWRCUnits = g_NWRCUnit;
				cf_W.Make_NewNetworkUnit(new Size(140, 48));    //通常配線図=Size(0,0) : Size(140, 50)

				//合わせ
				_drawW.BranchBoxes = brnchBxs;
				_drawW.List_Network = li;
				_drawW.NetwrkUnit = g_NWUnit;
				_drawW.NWRCUnit = g_NWRCUnit;
				int wsBranchNos = GetBranchBoxNos(brnchBoxTyp);
				_drawW.draw_Outdoor_FM(wi1, wsBranchNos, brnchBoxTyp[wi1 - 1]);
				_drawW.Draw_IndoorUnitW_FM(brnchBoxTyp, wlstIndrIf, wi);
				_drawW.draw_Wiring_FM(brnchBoxTyp, wlstIndrIf, rcgrBoxSmallSize, wi);
				_drawW.Draw_NetworkUnit_FM();							// Metal Ver.81対応
				_drawW.draw_NetworkConverter();							// Metal Ver.81対応
			}
			else if (Utils._Series == enm_Series.ML.ToString())
			{
				ML_PipeWireClass _need = new ML_PipeWireClass();
				_need.DataViewIndoor = g_dtViwIndr;
				List<_IndrInfo> li_iu = _need.get_Nozzle_Unit();

				CF_Wiring cf_W = new CF_Wiring();

				cf_W.IndoorUnits = g_IndrUnitW;
				cf_W.RCUnits = g_RCUnit;
				cf_W.DtViewIndr = g_dtViwIndr;
				cf_W.DtViewRcGr = g_dtViwRcGr;
				cf_W.OptionUnits = g_OptionUnits;		//G-20210900 Option対応　
				cf_W.Make_NewIndoorUnit(false, new Size(0, 0), new Size(0, 0));
				List<DataRow> li = cf_W.NetworkList;
				g_NWUnit = new IndoorWiredUnit[li.Count];
				g_NWRCUnit = new RemoconUnit[2, li.Count];
				cf_W.NetwrkUnit = g_NWUnit;
				cf_W.NWRCUnits = g_NWRCUnit;
				cf_W.Make_NewNetworkUnit(new Size(140, 48));    //通常配線図=Size(0,0) : Size(140, 50)

				_drawW.draw_Outdoor_ML(li_iu);
				_drawW.Draw_RCUnitW_ML(wi);
				_drawW.List_Network = li;
				_drawW.draw_IndoorPicture_ML(false);
				// ML skips the general wiring for SIMUL_MODE2 and SIMUL_MODE3.
				if (_drawW.SimulMult != (int)enm_Simul_Branch.SIMUL_MODE2
					&& _drawW.SimulMult != (int)enm_Simul_Branch.SIMUL_MODE3)
				{
					_drawW.draw_Wiring();
				}

				//20160308- 配線条件パターンの「配線図：制御リモコン描画」の反映
				_drawW.List_Network = li;
				_drawW.NetwrkUnit = g_NWUnit;
				_drawW.NWRCUnit = g_NWRCUnit;
				_drawW.Draw_NetworkUnit_ML();            // Metal Ver.81対応
				_drawW.draw_NetworkConverter();          // Metal Ver.81対応
			}
			else if (Utils._Series == enm_Series.SN.ToString())
			{
				CF_Wiring cf_W = new CF_Wiring();
				cf_W.IndoorUnits = g_IndrUnitW;
				cf_W.RCUnits = g_RCUnit;
				cf_W.DtViewRcGr = g_dtViwRcGr;
				cf_W.DtViewIndr = g_dtViwIndr;
				cf_W.OptionUnits = g_OptionUnits;		//G-20210900 Option対応　
				cf_W.Make_NewIndoorUnit(false, new Size(0, 0), new Size(0, 0));
				List<DataRow> li = cf_W.NetworkList;
				g_NWUnit = new IndoorWiredUnit[li.Count];
				g_NWRCUnit = new RemoconUnit[2, li.Count];
				cf_W.NetwrkUnit = g_NWUnit;
				cf_W.NWRCUnits = g_NWRCUnit;
				cf_W.Make_NewNetworkUnit(new Size(140, 48));    //通常配線図=Size(0,0) : Size(140, 50)

				//20160321 メタル対応　フロア
				//DXF_WiringKind = 1;　を代入しない場合は　指定のWiringKindFlg(1)通常配線図以外は作られない。
				_drawW.LineMode = 2;                   //フロアも各室起動
				_drawW.draw_Outdoor_SN();
				_drawW.Draw_RemoconUnit_W(wi);
				_drawW.List_Network = li;
				_drawW.draw_Wiring();

				//電源線
				_drawW.draw_Wiring_PowerLine_SN(gs_LN, gs_Param1);

				// The indoor picture is skipped when the first indoor is an InvertChillerKitPipe.
				if (g_dtViwIndr.Count > 0)
				{
					//室内機画像
					if (g_dtViwIndr[0]["INDR_Type"].ToString().ConvertToInt(0) == (int)enm_indoor_type.InvertChillerKitPipe &&
						Utils._Series == enm_Series.SN.ToString())
					{
						//配線図対象外
					}
					else
					{
					_drawW.Draw_IndoorUnitW(0);
					_drawW.Draw_IndoorUnit_LineNos(0);
					}
				}
				//20160308- 配線条件パターンの「配線図：制御リモコン描画」の反映
				_drawW.List_Network = li;
				_drawW.NetwrkUnit = g_NWUnit;
				_drawW.NWRCUnit = g_NWRCUnit;
				_drawW.Draw_NetworkUnit_SN();            // Metal Ver.81対応
				_drawW.draw_NetworkConverter();          // Metal Ver.81対応    
			}
			else
			{
				#region Draw 他機種

				//Draw Outdoor and IndoorUnit
				_drawW.draw_Back();
				_drawW.LineMode = 2;//通常配線図＋省スペース配線図
				_drawW.draw_Outdoor();
				// For the other series, heat recovery draws Rb wiring and transmission lines; all
				// others draw indoor, remote and general wiring.
				if (gi_HrFlag == 1)
				{
					_drawW.Draw_IndoorUnitW_Hr(0);
					_drawW.Draw_RemoconUnit_W(0);
					_drawW.draw_Wiring_Rb();
					_drawW.draw_Wiring_transmission();
					_drawW.Draw_IndoorUnit_LineNos(0);
				}
				else
				{
					_drawW.Draw_IndoorUnitW(0);

					_drawW.Draw_RemoconUnit_W(0);
					_drawW.draw_Wiring();
					_drawW.Draw_IndoorUnit_LineNos(0);
				}
				#endregion
			}
			//DXFとかで使用
			int wiges = _drawW.WiringErr;
			//Save
			_PipingBitMap _drawMap = new _PipingBitMap();
			_drawMap.Outdr_Index = STC_GLB.Cnvrt_int(0, pdtRowOutr["Outdr_Index"].ToString());
			_drawMap.Series = pdtRowOutr["Series"].ToString();
			_drawMap.Outdr_UName = pdtRowOutr["Outdr_UName"].ToString();
			string _file = Path.Combine(ps_OutPath, Utils._Series + "_WI_" + _drawMap.Outdr_Index + ".jpg");
			// The wiring image is saved only for a selected outdoor whose WiringErr is -1, and
			// that value is stored as the entry's Status.
			if (STC_GLB.Cnvrt_int(0, pdtRowOutr["Outdr_Status"].ToString()) == (int)enm_outd_status.Select && wiges == -1)
			{
                int wiDest = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString());
				if (wiDest == (int)enm_Destination.Austlia)
				{
					_drawW.bitMap.Save(_file, System.Drawing.Imaging.ImageFormat.Png);		//20160323 アイコンが変更できないため　配線図オーストラリア向けのみPNG	
				}
				else
				{
					_drawW.bitMap.Save(_file, System.Drawing.Imaging.ImageFormat.Jpeg);
				}
			}

			_drawMap.FileName = _file;
			_drawMap.Status = wiges;
			_drawMap.Msg = _drawP.Future_Unit_Message(g_dtViwIndr);
			g_bitMapsW.Add(_drawMap);

			// Selected outdoors also get a power-line drawing for V2 (with or without heat
			// recovery) and J. ML and SN only set the DXF parameters, and FM gets nothing more.
			if (STC_GLB.Cnvrt_int(0, pdtRowOutr["Outdr_Status"].ToString()) == (int)enm_outd_status.Select)
			{
				_drawW.DXF_WiringKind = 2;			// 20160311メタル対応　２はDXF電源配線図出力を可能に
				if (Utils._Series == enm_Series.V2.ToString())
				{
					_drawW.Set_DXF_Param();

					if (gi_HrFlag == 1)
					{
						DrawWiringClone_Hr_PowerLine(pdtRowOutr);
					}
					else
					{
						DrawWiringClone_V2_PowerLine(pdtRowOutr);
					}
				}
				else if (Utils._Series == enm_Series.J.ToString())
				{
					DrawWiringClone_V2_PowerLine(pdtRowOutr);            //20160308メタル対応　フロア
				}
				else if (Utils._Series == enm_Series.ML.ToString())
				{
					_drawW.Set_DXF_Param();
				}
				else if (Utils._Series == enm_Series.SN.ToString())
				{
					_drawW.Set_DXF_Param();
				}
			}
		}


		private int Calc_Wiring_Width_VRF()
		{
			// 810 unless option units exist. With options it is BiasX + Pwidth + gap + remote
			// width + gap + (remote width + gap) × maximum options + 20. For example, 50 + 300 +
			// 10 + 100 + 10 + 110 × 2 + 20 gives 710.
			int wiOW = 810;
			_drawW.Calc_DaishiWidth();
			int wiMN = _drawW.Calc_OptionUnits_MaxNos(g_OptionUnits);
			if (wiMN > 0)
			{
				int wiBX = _drawW.BiasX;
				int wiPW = _drawW.Pwidth;
				int wiOY = _drawW.RCBtween;
				wiOW = wiBX + wiPW + wiOY + g_RCUnit[0, 0].Width + wiOY + (g_RCUnit[0, 0].Width + wiOY) * wiMN;
				wiOW += 20;
			}

			return wiOW;
		}
		private int Calc_Wiring_Width_ExceptVRF(int pi_Width, out int pi_OptnposX0)
		{
			// Returns the first option X through the out parameter (0 without options) and a width
			// of X + (remote width + gap) × options + 20, never below the width passed in.
			pi_OptnposX0 = 0;
			int wiOW = pi_Width;
			int wiMN = _drawW.Calc_OptionUnits_MaxNos(g_OptionUnits);
			if (wiMN > 0)
			{
				int wiOY = _drawW.RCBtween;
				int wiOX = 0;

				if (Utils._Series == enm_Series.FM.ToString())
				{
					wiOX = Calc_OptionUnit_fstPosX_FM();
				}
				else if (Utils._Series == enm_Series.ML.ToString())
				{
					wiOX = Calc_OptionUnit_fstPosX_ML();
				}
				else
				{
					wiOX = Calc_OptionUnit_fstPosX_SN();
				}

				pi_OptnposX0 = wiOX;

				wiOW = wiOX + (g_RCUnit[0, 0].Width + wiOY) * wiMN;
				wiOW += 20;
				if (wiOW < pi_Width)
				{
					wiOW = pi_Width;
				}
			}

			return wiOW;
		}

		private int Calc_OptionUnit_fstPosX_FM()
		{
			int wiIU = 140;		// IndoorWiredUnit.IndrWidth
			int wiOX = _drawW.BiasX;
			int wiIX = _drawW.BiasIndrX;
			int wiOY = _drawW.RCBtween;
			// X is BiasX + BiasIndrX + 140 + 50 + the first wired indoor's width + 50. Two remote
			// slots are added when an indoor outside any network has a remote.
			int wiOX0 = wiOX + wiIX + wiIU + 50 + g_IndrUnitW[0].Width + 50;
			int wiOX1 = wiOX0;

			//リモコンがある場合のみ２リモコン分確保
			if (Just_Have_RC_Considering_Network() == true)
			{
				wiOX1 = wiOX0 + (g_RCUnit[0, 0].Width + wiOY) * 2;
			}
			return wiOX1;
		}

		private int Calc_OptionUnit_fstPosX_ML()
		{
			int wiOX = _drawW.BiasX;
			int wiOY = _drawW.BiasY;
			int wiIW = _drawW.IndoorBoxWidth;
			int wiPH = _drawW.PHeight;
			int wiPw = _drawW.Pwidth;
			int wiSapce = _drawW.IndoorBoxSpace;
			int wiRX = _drawW.RCBiasX;
			int wiRY = _drawW.RCBiasY;
			int wsSpcX = _drawW.SmlBiasX;
			int wiOY1 = _drawW.RCBtween;
			int wiOX0 = wsSpcX + wiOX + wiPw + wiIW + wiRX;	//制御リモコン分
			wiOX0 += _drawW.Calc_LowerRCLocation();
			int wiOX1 = wiOX0;

			//リモコンがある場合のみ２リモコン分確保
			if (Just_Have_RC_Considering_Network() == true)
			{
				wiOX1 = wiOX0 + (g_RCUnit[0, 0].Width + wiOY1) * 2;
			}

			return wiOX1;
		}

		private int Calc_OptionUnit_fstPosX_SN()
		{
			_drawW.Calc_DaishiWidth();
			int wiOX = _drawW.BiasX;
			int wiOY = _drawW.BiasY;
			int wiIW = _drawW.IndoorBoxWidth;
			int wiPH = _drawW.PHeight;
			int wiPw = _drawW.Pwidth;
			int wiSapce = _drawW.IndoorBoxSpace;
			int wiRX = _drawW.RCBiasX;
			int wiRY = _drawW.RCBiasY;
			int wsSpcX = _drawW.SmlBiasX;
			int wiOY1 = _drawW.RCBtween;
			int wiOX0 = wiOX + wiPw - wiRX - g_RCUnit[0, 0].Width;	//制御リモコン分
			int wiOX1 = wiOX0;

			//リモコンがある場合のみ２リモコン分確保
			if (Just_Have_RC_Considering_Network() == true)
			{
				wiOX1 = wiOX0 + (g_RCUnit[0, 0].Width + wiOY1) * 2;
			}

			return wiOX1;
		}

		//ネットワークを考慮して、リモコンがあるか
		private bool Just_Have_RC_Considering_Network()
		{
			// True when any indoor not assigned to a network has an RC1_Type above 0; RC2_Type is
			// not checked.
			bool bl = false;
			DataTable dtNw = DIF.Get_NetworkDetailData(Utils._Series);
			for (int ii = 0; ii < g_dtViwIndr.Count; ii++)
			{
				if (CM.Get_Assigned_Network(g_dtViwIndr[ii]["INDR_Index"].ToString(), dtNw) == 0)
				{
					if (g_dtViwIndr[ii]["RC1_Type"].ToString().ConvertToInt(0) > 0)
					{
						bl = true;
						break;
					}
				}
			}
			return bl;
		}

		private int thisnking_NetworkUnit_FM(int pi_NetworkNos)
		{
			// 1–3 indoors leave room for 6 networks, 4–6 indoors for 3, and any other count for 0.
			// The extra height is PHeight × (networks − room − 1) when networks exceed the room.
			// For example, 3 indoors with 8 networks exceed the room by 2, giving PHeight × 1.
			int wiOY = 0;
			int wiNos = pi_NetworkNos;
			int wi1 = 0;
			switch (g_dtViwIndr.Count)
			{
				case 1:
				case 2:
				case 3:
					wi1 = 6;
					break;
				case 4:
				case 5:
				case 6:
					wi1 = 3;
					break;
				default:
					wi1 = 0;
					break;
			}
			wiNos -= wi1;

			if (wiNos > 0)
			{
				wiOY = _drawW.PHeight * (wiNos - 1);
			}
			return wiOY;
		}

		private int thisnking_NetworkUnit_ML(int pi_NetworkNos)
		{
			// Counts the networks twice and subtracts 10. For example, six networks give 2, so the
			// extra is 2 × PHeight, plus 50 because there are more than three networks.
			int wiOY = 0;
			int wiNos = pi_NetworkNos;
			int wi1 = 10;
			wiNos += pi_NetworkNos;
			wiNos -= wi1;
			if (wiNos > 0)
			{
				wiOY = _drawW.PHeight * wiNos;
			}

			//30段同時配管図の場合
			if(pi_NetworkNos >3)
			{
				wiOY +=50;
			}
			return wiOY;
		}

		private int Calc_ExpandWidth4Network(int pi_NetworkNos)
		{
			// Adds 8 per network beyond two; for example, 5 networks give 24.
			int wiOW = 0;
			if (pi_NetworkNos > 2)
			{
				wiOW = 8 * (pi_NetworkNos - 2);
			}
			return wiOW;
		}
		private void DrawWiringClone_Hr_PowerLine(DataRow pdtRowOutr)
		{
			// Power-line image for heat recovery. The height uses the same formula with a 700
			// minimum, the width is Calc_Wiring_Width_VRF + 350, and LineMode is 1. It is saved
			// with the _PW_ prefix whenever it is called; DrawWiringClone calls it only for
			// selected outdoors.
			int wY = _drawW.PHeight * g_dtViwIndr.Count + 150;
			if (wY < 700)
			{
				wY = 700;
			}

			//電源配線のみでシンプルな構成なので、ネットワークは考慮不要。

			int wW = Calc_Wiring_Width_VRF();
			#region Rb付きの場合、電源配線図用に表示幅を微調整
			wW += 350;
			#endregion Rb付きの場合、電源配線図用に表示幅を微調整
			_bmp = new Bitmap(wW, wY);
			_drawW.bitMap = _bmp;

			//配線図の新規作成
			_drawW.draw_Back();
			_drawW.LineMode = 1;//各室起動＋省スペース起動では省スペース起動を優先する
			_drawW.draw_Outdoor();
			_drawW.Draw_IndoorUnitW_Hr(1);
			_drawW.draw_Wiring_Rb();
			_drawW.draw_Wiring_PowerLine();

			//Save
			_PipingBitMap _drawMap = new _PipingBitMap();
			_drawMap.Outdr_Index = STC_GLB.Cnvrt_int(0, pdtRowOutr["Outdr_Index"].ToString());
			_drawMap.Series = pdtRowOutr["Series"].ToString();
			_drawMap.Outdr_UName = pdtRowOutr["Outdr_UName"].ToString();
			string _file = Path.Combine(ps_OutPath, Utils._Series + "_PW_" + _drawMap.Outdr_Index + ".jpg");
            int wi = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString());
            if (wi == (int)enm_Destination.Austlia)
			{
				_drawW.bitMap.Save(_file, System.Drawing.Imaging.ImageFormat.Png);		//20160323 アイコンが変更できないため　配線図オーストラリア向けのみPNG	
			}
			else
			{
				_drawW.bitMap.Save(_file, System.Drawing.Imaging.ImageFormat.Jpeg);
			}

			_drawMap.FileName = _file;
			_drawMap.Msg = _drawP.Future_Unit_Message(g_dtViwIndr);
			g_bitMapsW.Add(_drawMap);
		}

		private void DrawWiringClone_V2_PowerLine(DataRow pdtRowOutr)
		{
			// Power-line image for V2 and J. The height is at least 580, or 830 with more than
			// three modules, and the width is at least 800.
			int nos0 = DA.Get_Outdoor_CompositionNumber(pdtRowOutr["Outdr_Model"].ToString());

			int wY = _drawW.PHeight * g_dtViwIndr.Count + 150;
			if (wY < 580)
			{
				wY = 580;
			}

			if (nos0 > 3 && wY < 830)
			{
				wY = 830;
			}

			int wW = Math.Max(800, Calc_Wiring_Width()	+ 350);
			_bmp = new Bitmap(wW, wY);
			_drawW.bitMap = _bmp;

			//配線図の新規作成
			_drawW.draw_Back();
			_drawW.LineMode = 1;                //各室起動＋省スペース起動では省スペース起動を優先する
			_drawW.draw_Outdoor();
			_drawW.Draw_IndoorUnitW(1);
			_drawW.draw_Wiring_PowerLine_ExcptHR();

			//Save
			_PipingBitMap _drawMap = new _PipingBitMap();
			_drawMap.Outdr_Index = STC_GLB.Cnvrt_int(0, pdtRowOutr["Outdr_Index"].ToString());
			_drawMap.Series = pdtRowOutr["Series"].ToString();
			_drawMap.Outdr_UName = pdtRowOutr["Outdr_UName"].ToString();
			string _file = Path.Combine(ps_OutPath, Utils._Series + "_PW_" + _drawMap.Outdr_Index + ".jpg");
            int wi = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString());
            if (wi == (int)enm_Destination.Austlia)
			{
				_drawW.bitMap.Save(_file, System.Drawing.Imaging.ImageFormat.Png);		//20160323 アイコンが変更できないため　配線図オーストラリア向けのみPNG	
			}
			else
			{
				_drawW.bitMap.Save(_file, System.Drawing.Imaging.ImageFormat.Jpeg);
			}

			_drawMap.FileName = _file;
			_drawMap.Msg = _drawP.Future_Unit_Message(g_dtViwIndr);
			g_bitMapsW.Add(_drawMap);
		}

		private int Calc_Wiring_Width()
		{
			// Uses the same width formula as Calc_Wiring_Width_VRF.
			int wiOW = 810;
			_drawW.Calc_DaishiWidth();
			int wiMN = _drawW.Calc_OptionUnits_MaxNos(g_OptionUnits);
			if (wiMN > 0)
			{
				int wiBX = _drawW.BiasX;
				int wiPW = _drawW.Pwidth;
				int wiOY = _drawW.RCBtween;
				wiOW = wiBX + wiPW + wiOY + g_RCUnit[0, 0].Width + wiOY + (g_RCUnit[0, 0].Width + wiOY) * wiMN;
				wiOW += 20;
			}

			return wiOW;
		}

		private int getRCGr(int pi_Order)
		{
			int wi_RCGr = 0;
			// RCGrNo of the first row with this connection order, or 0 when there is none.
			DataTable dtVoid = g_dtViwRcGr.ToTable();
			if (dtVoid != null)
			{
				DataRow[] dtRws = dtVoid.Select(String.Format("CnectOrder = {0}", pi_Order));
				if (dtRws.Length > 0)
				{
					wi_RCGr = STC_GLB.Cnvrt_int(0, dtRws[0]["RCGrNo"].ToString());
				}
			}
			return wi_RCGr;
		}

		private int GetBranchBoxNos(int[] wi_BranchType)
		{
			// Counts nonzero branch types; for example, {2, 0, 5} gives 2.
			int wit = 0;
			for (int i = 0; i < wi_BranchType.Length; i++)
			{
				if (wi_BranchType[i] != 0)
				{
					wit++;
				}
			}
			return wit;
		}

		/// <summary>
		/// 室外機から最初の室内機まで(配管じゃない)距離を取得
		/// ⅡUはヘッダーとSP用に情報を取得しているため、それらの情報も計算する。　Metal Ver.35
		/// </summary>
		/// <param name="pdtRowOutr"></param>
		/// <returns></returns>
		private double Get_fromOutdoor2SP(DataRow pdtRowOutr)
		{
			// Only V2 outdoors with the pipe-length flag set get a distance; all others return 0.
			// The first connection's length is read at Dan 1 when every indoor has a header there,
			// and at Dan 0 otherwise.
			double wdt = 0;
			if (pdtRowOutr["Series"].ToString() == enm_Series.V2.ToString() && pdtRowOutr["PipeInFlg"].ToString().ConvertToInt(0) == (int)enm_PipeIn_S.PipeInFlg_check)
			{
				DataTable dt = CM.MakeDtView_PPLengthInner(pdtRowOutr["Outdr_Index"].ToString(), g_wdtPPInnr).ToTable();
				if (dt != null)
				{
					int wiHDan = 0;
					if (IsConnectHeaderat_All(pdtRowOutr))
					{
						wiHDan = 1;
					}
					DataRow[] drs = dt.Select(string.Format("CnectOrder = 1 And Dan = {0} ", wiHDan));
					if (drs.Length > 0)
					{
						wdt = drs[0]["Plength"].ToString().ConvertToDouble();
					}
				}
			}
			return wdt;
		}

		/// <summary>
		/// まだ未確定な地点で、室内機に接続がない場合のみHを選択する。
		/// </summary>
		/// <param name="pdtRowOutr"></param>
		/// <returns></returns>
		private bool IsConnectHeaderat_All(DataRow pdtRowOutr)
		{
			// True when the number of header rows at Dan 1 with DanInfo 1 equals the indoor count;
			// zero indoors with zero such rows also gives true.
			bool bl = false;
			DataView dt_ViwIndr = CM.MakeDtView_Indoor(pdtRowOutr["Outdr_Index"].ToString(), g_wdtInnr);
			DataTable dt = CM.MakeDtView_Connect(pdtRowOutr["Outdr_Index"].ToString(), g_wdtConn).ToTable();
			if (dt != null)
			{
				DataRow[] drs = dt.Select("HdrInfo = 1 And Dan = 1 And DanInfo = 1 ");      //ヘッダーのの数が室内機の数と同じか。
				if (drs.Length == dt_ViwIndr.Count)
				{
					bl = true;
				}
			}
			return bl;
		}

		private double Get_PipeLength_Limit(int pi_kind, DataRow pdtRowOutr)
		{
			// Only simultaneous-2 and HR types query a limit; other types return 0.
			double ret = 0;
			string Series = pdtRowOutr["Series"].ToString();
			string wsOutdrModel = "";
			int wi_Type = DA.get_HrFlag_M_OutdrType(pdtRowOutr["Outdr_Type"].ToString());
			if (wi_Type == (int)enm_OutDR_Type.同時_２ || wi_Type == (int)enm_OutDR_Type.HR)
			{
				wsOutdrModel = pdtRowOutr["Outdr_Model"].ToString();
				int wi = pdtRowOutr["SlmPPFlg"].ToString().ConvertToInt(0);
				ret = DA.Get_PipeLength_Limit(pi_kind, Series, wsOutdrModel, wi);
			}
			return ret;
		}
		private void set_T_MaterialDetail_Tees(string ps_Outdr_Index, string ps_Series, string ps_INDR_Index, string ps_PipeDia)
		{
			// The inserted tee row uses Convert_Decial_Separator of the given diameter as model,
			// name and type.
			string wsPipeDia = "";

			Modure.UnitConversion UC = new Modure.UnitConversion();
			string sPipeDia = UC.CnvertStdPPDia(ps_PipeDia);
			// Under the period decimal preference, the converted diameter is padded to two
			// decimals; for example, "7.9" becomes "7.90".
			if (STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[9]].ToString()) == (int)enm_DecimalSignal.Period)
			{
				wsPipeDia = Utils.ConvertDecimalSeparator(Utils.RoundNumber(sPipeDia.ConvertToDouble(), 2));
				int n = wsPipeDia.LastIndexOf('.');
				switch (wsPipeDia.Substring(n + 1).Length)
				{
					case 0:
						wsPipeDia += ".00";
						break;
					case 1:
						wsPipeDia += "0";
						break;
				}
			}
			else
			{
				wsPipeDia = sPipeDia;
			}
			string wsModel = Utils.Convert_Decial_Separator(ps_PipeDia);

			STC_GLB.mgo_Dba.Ins_T_MaterialDetail(ps_Outdr_Index, ps_Series, ps_INDR_Index, (int)enm_Material_Kind.enm_Tee2, wsModel, wsModel, 1, wsModel, 0);
		}

		private int Calc_NetworkNos()
		{
			// Counts distinct NetW_Index values among the Cnct_Kind 1 network rows of this
			// outdoor's indoors. For example, indoors on networks 1, 1 and 3 give 2.
			List<int> li = new List<int>();
			DataAccessIF_Class DIF = new DataAccessIF_Class();
			DataTable dtNetwork = DIF.Get_NetworkDetailData(Utils._Series);
			for (int ii = 0; ii < g_dtViwIndr.Count; ii++)
			{
				foreach (DataRow drNet in dtNetwork.Select(String.Format("Cnct_Kind = 1 And InOutDr_Index = {0}", g_dtViwIndr[ii]["INDR_Index"].ToString())))
				{
					bool blW = false;
					int wiNtNos = STC_GLB.Cnvrt_int(0, drNet["NetW_Index"].ToString());
					for (int jj = 0; jj < li.Count; jj++)
					{
						if (li[jj] == wiNtNos)
						{
							blW = true;
							break;
						}
					}
					if (blW == false)
					{
						li.Add(wiNtNos);
					}
				}
			}
			return li.Count;
		}


		/// <summary>
		/// Metal V3対応　V-kit対策。　冷却能力はメタルの時だけで良い。
		/// </summary>
		private void Set_RatedOutdoorCapa_ML(DataTable p_wdtOutr)
		{
			// ML only; an empty capacity string is stored as DBNull.
			if (Utils._Series == enm_Series.ML.ToString())
			{
				for (int ii = 0; ii < p_wdtOutr.Rows.Count; ii++)
				{
					DataTable dtInd = DA.Get_Connected_IndoorUnit((int)enm_HFInverse.Default, p_wdtOutr.Rows[ii]["Outdr_Index"].ToString());
					string[] csA = DA.Get_Outroor_Rated_Capa_ML(false, p_wdtOutr.Rows[ii], dtInd);
					if (csA[0] == "")
					{
						p_wdtOutr.Rows[ii]["Rer_TC"] = DBNull.Value;
					}
					else
					{
						p_wdtOutr.Rows[ii]["Rer_TC"] = csA[0];
					}

					if (csA[1] == "")
					{
						p_wdtOutr.Rows[ii]["Rer_HC"] = DBNull.Value;
					}
					else
					{
						p_wdtOutr.Rows[ii]["Rer_HC"] = csA[1];
					}
				}
			}
		}

		bool Has_EvKit_SameDanGr(int pi_stIdx, int pi_Dan, int pi_DanGr)
		{
			// Scans indoors from pi_stIdx that share group pi_DanGr at pi_Dan and stops at the
			// first one in another group; indoors with too few Dans are passed over. Returns true
			// once any of their SPInfo values from pi_Dan onward is KI_EVKIT.
			bool bl = false;
			for (int ii = pi_stIdx; ii < g_IndrUnit.Length; ii++)
			{
				if (g_IndrUnit[ii].DanGrNo.Count > pi_Dan)
				{
					if (g_IndrUnit[ii].DanGrNo[pi_Dan] != pi_DanGr)
					{
						break;
					}
					for (int jj = pi_Dan; jj < g_IndrUnit[ii].DanGrNo.Count; jj++)
					{
						if (g_IndrUnit[ii].SPInfo[jj] == (int)enm_Kit_Flag.KI_EVKIT)
						{
							bl = true;
							break;
						}
					}
					if (bl == true)
					{
						break;
					}
				}
			}
			return bl;
		}
		/// <summary>
		///  リモコングループに複数の室内機が含まれるか
		/// </summary>
		private bool Is_RC_Grouping(string ps_Series, string ps_Outdr_Index, string ps_CnectOrder,  int IndrNos)
		{
			// True when the indoor's remote group number is positive and that group has more than
			// one wiring row.
			bool ret = false;

			DataTable dt = STC_GLB.mgo_Dba.get_DWired(ps_Series, ps_Outdr_Index, ps_CnectOrder);
			if (dt.Rows.Count > 0)
			{
				int wiG = STC_GLB.Cnvrt_int(0, dt.Rows[0]["RCGrNo"].ToString());
				if (wiG > 0)
				{
					if (STC_GLB.mgo_Dba.get_DWired_GrNo(ps_Series, ps_Outdr_Index, wiG, IndrNos).Rows.Count > 1)
					{
						ret = true;
					}
				}
			}
			return ret;
		}

		private bool Is_Conect_Network(string ps_Series, string ps_INDR_Index)
		{
			bool bl = false;
			DataAccessIF_Class Dif = new DataAccessIF_Class();
			if (Dif.Get_NetworkDetailByIndoor(ps_Series, ps_INDR_Index).Rows.Count > 0)
			{
				bl = true;
			}
			return bl;
		}
		/// <summary>
		/// 一次コネクタまでの距離（１次分岐がないが、送液ポンプ分のみのコネクタを取得）を取得
		/// </summary>
		/// <param name="ps_OtdrIdx"></param>
		/// <returns></returns>
		private double get_1StOutdoor_PPLength(string ps_OtdrIdx)
		{
			// PlengthA of the first CnectOrder 1 row, or 0 when there is none.
			double wdL = 0;
			DataView dv = CM.MakeDtView_PPLengthOntr(ps_OtdrIdx, g_wdtPPOutr);
			if (dv.Count > 0)
			{
				//複数の組合せ数で変わってくるものなので、　１次分の配管長を関数で取得
				DataView dv2 = new DataView(dv.ToTable());
				dv2.RowFilter = "CnectOrder = 1";   //送液ポンプ以外のコネクタも抽出
				if (dv2.Count > 0)
				{
					wdL = dv2[0]["PlengthA"].ToString().ConvertToDouble();
				}
			}
			return wdL;
		}

		private DataRow get_Plength(DataView pdt_ViwIndrPP, int pi_CnectOrder, int pi_Dan)
		{
			// Returns the first row matching the connection order and Dan, or null. Callers pass
			// the result to Ins_T_PipeDiaLength even when it is null.
			DataRow returnRow = null;
			if (pdt_ViwIndrPP == null) return returnRow;
			DataTable dtV = pdt_ViwIndrPP.ToTable();
			if (dtV != null)
			{
				DataRow[] dtRws = dtV.Select(String.Format("CnectOrder = {0} And Dan = {1} ", pi_CnectOrder, pi_Dan));
				if (dtRws.Length > 0)
				{
					returnRow = dtRws[0];
				}
			}
			return returnRow;
		}

		#region 最大冷媒量を設定
		/// <param name="ps_Series"></param>
		/// <returns></returns>
		private DataTable calc_Max_Releasable(string ps_Series)
		{
			//init MaxReleasable output table
			DataTable wdt = CommonModule.Make_MaxReleasableList_Datatbl();
			// Only R32 outdoors with Outdr_Status 0 and PipeInFlg 1 are evaluated. When there are
			// none, or when any master table is empty, the empty output table is returned.
			string strRefrigerant = enm_Refrigerant.R32.ToString();
			DataRow[] wdrOutr = g_wdtOutr.Select("Refrigerant = '" + strRefrigerant + "' and Outdr_Status = 0 and PipeInFlg = 1");
			if (wdrOutr.Length == 0)
			{
				return wdt;
			}

			// init operation modes/ text / tube info / Outdoor info / sep / weight unit
			if (!Get_CalcMaxReleasableResources(strRefrigerant))
			{
				return wdt;
			}

			for (int wi = 0; wi < wdrOutr.Length; wi++)
			{
				DataRow wdrO = wdrOutr[wi];
				// Outdoors without shut-off rows are skipped.
				DataTable wdtS = DIF.Get_D_ShutOff(Utils.GetInt(wdrO, "Outdr_Index", 0));

				// 選択室外機の内蔵閉鎖弁、分岐キットが無い場合は次に進む
				if (wdtS == null || wdtS.Rows.Count == 0) continue;

				// An outdoor with any future indoor is skipped, and the message is set.
				if (g_wdtInnr.Select("Outdr_Index = " + Utils.GetInt(wdrO, "Outdr_Index", 0).ToString() + " AND FutureFlag <> 0").Count() > 0)
				{
					// 最大冷媒量対象外機種が含まれているので対象外のメッセージを設定
					gs_MaxReleasableMessage = STC_GLB.mgo_Dba.Get_Language(3434);
					continue;
				}

				// Max Refrigerant Capacity = シャット＋分岐＋室外＋ネットワーク
				// 室外機周辺機器情報取得(Connected refrigerant + OutdrBranchKit)
				string wsOtdrIndex = Utils.GetInt(wdrO, "Outdr_Index", 0).ToString();
				// The cap on the result is the outdoor's xRefrig from its Conpo_No 0 T_Outdoor row
				// plus the converted Quantity from get_Output_BranchiKit(6). For example, 10 and
				// 1.2 give 11.2.
				double wdCR = 0;
				{
					DataView dv = new DataView(g_wdtTOutdoor);
					dv.RowFilter = string.Format("Series = {0} And Outdr_Index = {1} And Conpo_No = 0", Utils.StringAdd(ps_Series), wsOtdrIndex);
					if (dv.Count > 0)
					{
						wdCR = dv[0]["xRefrig"].ToString().ConvertToDouble();
					}
				}
				double wdBR = 0;
				{
					DataView dv = new DataView(STC_GLB.mgo_Dba.get_Output_BranchiKit(6, ps_Series));
					dv.RowFilter = string.Format("Outdr_Index = {0}", wsOtdrIndex);
					if (dv.Count > 0)
					{
						wdBR = dv[0]["Quantity"].ToString().ConvertToDouble();
					}
				}

				// 追加冷媒量(室外機周辺機はデフォルト追加量)
				double wdTtlW = wdCR + UC.CnvertActWeight(wdBR).ConvertToDouble();

				// 室外接続配管情報取得
				string wsOutrIdx = Utils.GetString(wdtS.Rows[0], "ID", "");
				// Shut-off rows are grouped by consecutive ID, so the table must arrive ordered by
				// ID. Each group collects its CnectOrders and emits rows when the next ID differs
				// or the last row is reached. For example, IDs 5, 5, 7 give group 5 with two
				// connection orders and group 7 with one.
				List<string> wslstCntct = new List<string>();
				DataRow wdrOS = wdtS.NewRow();
				for (int jj = 0; jj < wdtS.Rows.Count; jj++)
				{
					wslstCntct.Add(Utils.GetString(wdtS.Rows[jj], "CnectOrder", ""));

					// 出力対象のシャットオフバルブのレコードは、本体のID番号と
					// D_ShutOffのレコードのID番号が一致しているレコードのみ
					if (wsOutrIdx == "0" || Utils.GetString(wdtS.Rows[jj], "ID", "") == Utils.GetString(wdtS.Rows[jj], "INDR_Index", ""))
					{
						// The group's representative row is one whose ID equals its INDR_Index, or
						// any row when the first ID is "0"; a later match overwrites an earlier
						// one.
						wdrOS.ItemArray = wdtS.Rows[jj].ItemArray;
					}
					if (jj == wdtS.Rows.Count - 1 || wsOutrIdx != Utils.GetString(wdtS.Rows[jj + 1], "ID", ""))
					{
						DataRow[] wdrNewSS = Make_MaxReleasableRows(wdt, wdrO, wdrOS, wslstCntct, wdTtlW);
						for (int kk = 0; kk < wdrNewSS.Length; kk++)
						{
							wdt.Rows.Add(wdrNewSS[kk].ItemArray);
						}

						if (jj < wdtS.Rows.Count - 1)
						{
							// Resets the connection order list and the representative row for the
							// next ID group.
							wsOutrIdx = Utils.GetString(wdtS.Rows[jj + 1], "ID", "");
							wslstCntct = new List<string>();
							wdrOS = wdtS.NewRow();
						}
					}
				}
			}
			return wdt;
		}

		/// <summary>
		/// 最大冷媒量の計算に使用する情報を取得
		/// </summary>
		/// <param name="p_strRefrigerant"></param>
		/// <returns>情報が取得できた場合は true、取得できなかった場合は false</returns>
		private bool Get_CalcMaxReleasableResources(string p_strRefrigerant)
		{
			// 配管情報
			g_wdtM_Tube_Refrigerant = DIF.Get_M_Tube_Refrigerant(Utils._dtPrefernce, p_strRefrigerant);

			// 室外機情報
			g_wdtM_Unit_Refrigerant = DIF.Get_M_Unit_Refrigerant(Utils._dtPrefernce, p_strRefrigerant);

			// 室外機周辺機器情報
			g_wdtM_Shut_Off_Valve_Refrigerant = DIF.Get_M_Shut_Off_Valve_Refrigerant(Utils._dtPrefernce, p_strRefrigerant);

			// 各運転モードの文字(冷房・暖房・停止の順)
			gs_OperationText[0] = STC_GLB.mgo_Dba.Get_Language(3420);
			gs_OperationText[1] = STC_GLB.mgo_Dba.Get_Language(3419);
			gs_OperationText[2] = STC_GLB.mgo_Dba.Get_Language(3421);

			// 複数の運転モードを区切る文字
			gs_OperationSeparatorText = STC_GLB.mgo_Dba.Get_Language(3422);

			// 単位の文字列
			gs_WeightDescription = Utils.getUnitDescription((int)enm_UnitKind.enm_actWeight, Utils.GetPrefernceInt(Utils._dtPrefernce, enm_Preference.enm_Weight));

			// Returns true only when all three master tables have rows.
			return g_wdtM_Tube_Refrigerant != null && g_wdtM_Tube_Refrigerant.Rows.Count > 0
				&& g_wdtM_Unit_Refrigerant != null && g_wdtM_Unit_Refrigerant.Rows.Count > 0
				&& g_wdtM_Shut_Off_Valve_Refrigerant != null && g_wdtM_Shut_Off_Valve_Refrigerant.Rows.Count > 0;
		}

		/// <summary>
		/// 最大冷媒量レコードを作成
		/// </summary>
		/// <param name="pdtTable"></param>
		/// <param name="pdtRowOutDoor"></param>
		/// <param name="wdrSS"></param>
		/// <param name="psCnectOrderList"></param>
		/// <param name="pdTtlW"></param>
		/// <returns></returns>
		private DataRow[] Make_MaxReleasableRows(DataTable pdtTable, DataRow pdtRowOutDoor, DataRow wdrSS, List<string> psCnectOrderList, double pdTtlW)
		{
			// An empty array is returned whenever a length, spec or master row is missing, so a
			// single gap drops the whole group.
			List<DataRow> lstOutput = new List<DataRow>();

			// 分岐キットインデックス番号
			int wiKit_ID = Utils.GetInt(wdrSS, "Optn_Kind", 0);

			// 分岐キットのモデル名
			string psKitModelName = Get_ModelName(wdrSS, "OPnName_");

			// 配管の種類
			int[] piPipe_KindList = { (int)enm_PipeKind.Gas, (int)enm_PipeKind.Liquid };
			// Index 0 is gas and index 1 is liquid in both arrays, and the same index picks the
			// length dictionary.
			int[] piTube_TypeList = { (int)enm_Tube_Type.Gas, (int)enm_Tube_Type.Liquid };

			// 分岐キットより下流の配管の長さを配管径及び配管の種類ごとに分けて集計
			Dictionary<string, double>[] wdA_Pipe_DiaLength = Get_TotalPlengthByDia(pdtRowOutDoor, Utils.GetString(wdrSS, "ID", ""), psCnectOrderList, Utils.GetString(wdrSS, "Plength", ""), piPipe_KindList);
			if (wdA_Pipe_DiaLength == null)
			{
				return lstOutput.ToArray();
			}

			// Diameter keys are turned into numbers rounded to three places for the master lookup.
			// Under the ft Piping preference, fraction strings go through fraction2decimal.
			Dictionary<string, double> wdADiaPlength = new Dictionary<string, double>();
			for (int wii = 0; wii < wdA_Pipe_DiaLength.Count(); wii++)
			{
				foreach (string key in wdA_Pipe_DiaLength[wii].Keys)
				{
					if (!wdADiaPlength.Keys.Contains(key))
					{
						double plen = Utils.GetPrefernceInt(Utils._dtPrefernce, enm_Preference.enm_Piping) == (int)enm_Unit_ft_Inch.ft単位 ? UC.fraction2decimal(key) : key.ConvertToDouble();
						wdADiaPlength.Add(key, Utils.RoundNumber(plen, 3));
					}
				}
			}

			// 室内機の容量
			string wsF = "Outdr_Index = " + Utils.GetInt(pdtRowOutDoor, "Outdr_Index", 0) + " AND CnectOrder IN (" + String.Join(",", psCnectOrderList) + ") AND FutureFlag = 0";
			// Selects the group's indoors by CnectOrder, excluding future units, and groups them
			// by model to get counts.
			DataRow[] wdrI = g_wdtInnr.Select(wsF, "CnectOrder");
			var wdL = wdrI.GroupBy(row => row["INDR_Model"])
				.Select(g => new { INDR_Model = g.Key.ToString().ConvertToInt(0), Count = g.Count() })
				.ToList();

			DataTable wdtC = new DataTable();
			wdtC.Columns.Add("INDR_Model", typeof(int));
			wdtC.Columns.Add("ModelCD", typeof(int));
			wdtC.Columns.Add("xC_Capa", typeof(int));
			wdtC.Columns.Add("Count", typeof(int));
			wdtC.Columns.Add("INDR_Name", typeof(String));
			foreach (var dRow in wdL)
			{
				DataTable wdtIS = STC_GLB.mgo_Dba.Get_IndoorSpec(dRow.INDR_Model);
				if (wdtIS.Rows.Count == 0)
				{
					return lstOutput.ToArray();
				}

				// Unit：kW→BTU_H
				wdtC.Rows.Add(dRow.INDR_Model
					, Utils.GetInt(wdtIS.Rows[0], "ModelCD", 0)
					, (int)Math.Round(UC.CnvertCapacityFromStd(enm_Capacity.BTU_h, Utils.GetDouble(wdtIS.Rows[0], "C_Capa", 0.0)) * 1000.0)
					, dRow.Count
					, Get_ModelName(wdtIS.Rows[0], "INDR_Name_")
					);
			}

			// 運転モードごとのデータ
			double[] wdArray = new double[gi_Operation_Modes.Length];

			// For each mode, the amount is kit + pipes + indoors. The "ID DESC" sort makes the
			// highest-ID master row win when several match.
			for (int ii = 0; ii < gi_Operation_Modes.Length; ii++)
			{
				// 分岐キット
				string wsK = gi_Operation_Modes[ii].ToString();
				wsF = "Operation_Mode = " + wsK + " AND Material_Kind = " + ((int)enm_Material_Kind.enm_indoorOption).ToString()
					+ " AND Option_Kind = " + wiKit_ID.ToString() + " AND Model_Name = " + Utils.StringAdd(psKitModelName);
				String wsSt = "ID DESC";
				DataRow[] drs = g_wdtM_Shut_Off_Valve_Refrigerant.Select(wsF, wsSt);
				if (drs.Length == 0)
				{
					return lstOutput.ToArray();
				}
				wdArray[ii] += Utils.GetDouble(drs[0], "Refrigerant_Capacity", 0);

				// 配管--------------------------
				for (int jj = 0; jj < piPipe_KindList.Length; jj++)
				{
					foreach (string psKey in wdA_Pipe_DiaLength[jj].Keys)
					{
						double dLength = wdA_Pipe_DiaLength[jj][psKey];
						if (dLength == 0)
						{
							continue;
						}

						// The diameter goes into the filter in invariant culture, so a comma
						// decimal separator cannot break the expression.
						wsF = "Tube_Type = " + piTube_TypeList[jj].ToString() + " AND Operation_Mode = " + wsK + " AND Piping_Diameter = " + wdADiaPlength[psKey].ToString("G", CultureInfo.InvariantCulture);
						drs = g_wdtM_Tube_Refrigerant.Select(wsF, wsSt);
						if (drs.Length == 0)
						{
							return lstOutput.ToArray();
						}
						double dSlope = Utils.GetDouble(drs[0], "Slope", 0);
						double dIntercept = Utils.GetDouble(drs[0], "Intercept", 0);
						// Each pipe amount is Slope × length + Intercept rounded up to two places.
						// For example, 0.05 × 12.3 + 0.1 = 0.715 becomes 0.72.
						wdArray[ii] += Utils.ToRoundUp(dSlope * dLength + dIntercept, 2);
					}
				}

				// 室内機-------------------------
				foreach (DataRow dRow in wdtC.Rows)
				{
					wsF = "Operation_Mode = " + wsK + " AND Ability_Band = " + Utils.GetInt(dRow, "ModelCD", 0) + " AND Capacity = " + Utils.GetInt(dRow, "xC_Capa", 0);
					drs = g_wdtM_Unit_Refrigerant.Select(wsF, wsSt);
					if (drs.Length == 0)
					{
						return lstOutput.ToArray();
					}
					// Each indoor model contributes its per-unit capacity times its count.
					wdArray[ii] += Utils.GetDouble(drs[0], "Refrigerant_Capacity", 0) * Utils.GetInt(dRow, "Count", 0);
				}
			}

			// OutputTableのRow用のデータを作成
			double wdMaxReleasable = wdArray.Max();
			// Every mode that ties with the maximum is named in Note.
			String[] wslstOpType = wdArray.Select((value, index) => new { Value = value, Index = index })
					.Where(x => x.Value == wdMaxReleasable)
					.Select(x => gs_OperationText[x.Index]).ToArray();

			// --追加２：通常配管長の考慮 20200118
			if (wdMaxReleasable > pdTtlW)
			{
				// The maximum is capped by the outdoor's total; for example, 13.4 against 11.2
				// gives 11.2. The mode names are taken before the cap.
				wdMaxReleasable = pdTtlW;
			}

			// OutputTableに格納
			int iSeries = -1;
			// SeriesSeq stays -1 when the series text is not an enm_Series name.
			if (Enum.TryParse(Utils.GetString(pdtRowOutDoor, "Series", ""), out enm_Series enSeries))
			{
				iSeries = (int)enSeries;
			}

			int wiCnctOrd = 0;
			// ShutOffCnectOrder is the connection order of the indoor whose INDR_Index equals the
			// shut-off ID, and 0 otherwise.
			if (Utils.GetInt(wdrSS, "ID", 0) > 0)
			{
				wsF = "Outdr_Index = " + Utils.GetInt(pdtRowOutDoor, "Outdr_Index", 0) + " AND INDR_Index = " + Utils.GetInt(wdrSS, "ID", 0);
				DataRow[] drs2 = g_wdtInnr.Select(wsF, "");
				if (drs2.Length > 0)
				{
					wiCnctOrd = Utils.GetInt(drs2[0], "CnectOrder", 0);
				}
			}

			// One output row is written per indoor in the group, and every row carries the same
			// maximum.
			for (int ii = 0; ii < wdrI.Length; ii++)
			{
				DataRow row = pdtTable.NewRow();
				row["SeriesSeq"] = iSeries;
				row["DispOrder"] = Utils.GetInt(pdtRowOutDoor, "DispOrder", 0);
				row["ShutOffCnectOrder"] = wiCnctOrd;
				row["Outdr_Index"] = Utils.GetInt(pdtRowOutDoor, "Outdr_Index", 0);
				row["Series"] = Utils.GetString(pdtRowOutDoor, "Series", "");
				row["Outdr_UName"] = Utils.GetString(pdtRowOutDoor, "Outdr_UName", "");
				row["ShutOffID"] = Utils.GetInt(wdrSS, "ID", 0);
				row["OPnName"] = psKitModelName;	// モデル名には表示用アイテムの接頭辞には言語が挿入されているので注意
				row["CnectOrder"] = Utils.GetInt(wdrI[ii], "CnectOrder", 0);
				row["INDR_Name"] = Utils.GetString(wdtC.Select("INDR_Model = " + Utils.GetString(wdrI[ii], "INDR_Model", ""))[0], "INDR_Name", "");
				row["Max_Refrigerant_Capacity"] = UC.doundWeightDispUnit(wdMaxReleasable, true) + gs_WeightDescription;
				row["Note"] = String.Join(gs_OperationSeparatorText, wslstOpType);

				lstOutput.Add(row);
			}

			return lstOutput.ToArray();
		}

		/// <summary>
		/// キー名の接頭辞によりデータテーブル行のモデル名を取得
		/// </summary>
		/// <param name="pdtRow"></param>
		/// <param name="psModelNameColumnPrefix"></param>
		/// <returns></returns>
		private string Get_ModelName(DataRow pdtRow, string psModelNameColumnPrefix)
		{
			string wsBrand = string.Empty;
			// The suffix is F, G or X from the brand preference, with X also used for any other
			// value.
			switch (Utils.GetPrefernceInt(Utils._dtPrefernce, enm_Preference.enm_Brand))
			{
				case (int)enm_BrandNo.Dorritor:
					wsBrand = "F";
					break;
				case (int)enm_BrandNo.JALBERIO:
					wsBrand = "G";
					break;
				case (int)enm_BrandNo.ER:
				default:
					wsBrand = "X";
					break;
			}
			return Utils.GetString(pdtRow, psModelNameColumnPrefix + wsBrand, "");
		}

		/// <summary>
		/// 分岐キットより下流の配管長の合計を配管径及び配管種類ごとに集計して返します。
		/// </summary>
		/// <param name="pdtRowOutDoor"></param>
		/// <param name="psShutOffID"></param>
		/// <param name="psCnectOrderList"></param>
		/// <param name="psShutOffPlength"></param>
		/// <param name="piPipe_KindList"></param>
		/// <returns></returns>
		private Dictionary<string, double>[] Get_TotalPlengthByDia(DataRow pdtRowOutDoor, string psShutOffID,
					List<string> psCnectOrderList, string psShutOffPlength, int[] piPipe_KindList)
		{
			// シャットオフバルブ接続の場合（分岐キット指定の場合）
			int iDan = 0;
			// For a shut-off ID other than "0", finds the deepest Dan shared by all of the group's
			// connection orders.
			if (!String.Equals(psShutOffID, "0"))
			{
				// 接続位置情報を取得
				DataTable dt_ViwConnect = CM.MakeDtView_Connect(Utils.GetInt(pdtRowOutDoor, "Outdr_Index", 0).ToString()).ToTable();
				List<DataRow[]> li_Connect = new List<DataRow[]>();
				for (int wii = 0; wii < psCnectOrderList.Count; wii++)
				{
					string df = "Outdr_Index = " + Utils.GetInt(pdtRowOutDoor, "Outdr_Index", 0)
						+ " AND Series = " + Utils.StringAdd(Utils.GetString(pdtRowOutDoor, "Series", ""))
						+ " AND CnectOrder = " + psCnectOrderList[wii];
					String ds = "Dan";
					li_Connect.Add(dt_ViwConnect.Select(df, ds));
				}

				// 共通の接続位置を探す
				if (psCnectOrderList.Count == 1)
				{
					// A single connection order starts one past its last Dan in Dan order.
					iDan = Utils.GetInt(li_Connect[0][li_Connect[0].Length - 1], "Dan", 0) + 1;
				}
				else
				{
					// Walks the Dans from the top while every order has the same Dan and DanInfo.
					// For example, DanInfo 1,1,1 against 1,1,2 at Dans 0–2 share Dans 0 and 1,
					// giving 1.
					for (int wii = 0; wii < li_Connect[0].Length; wii++)
					{
						string wsDan = Utils.GetString(li_Connect[0][wii], "Dan", "");
						string wsDanInfo = Utils.GetString(li_Connect[0][wii], "DanInfo", "");
						bool bk = true;
						for (int ii = 1; ii < li_Connect.Count; ii++)
						{
							if (!li_Connect[ii].Any(r => Utils.GetString(r, "Dan", "") == wsDan && Utils.GetString(r, "DanInfo", "") == wsDanInfo))
							{
								bk = false;
								break;
							}
						}
						if (!bk)
						{
							break;
						}
						iDan = wsDan.ConvertToInt(0);
					}
				}
			}

			// 指定配管情報を取得
			DataTable wdtP = DIF.Get_T_PipeDiaLength(Utils.GetInt(pdtRowOutDoor, "Outdr_Index", 0), Utils.GetString(pdtRowOutDoor, "Series", ""), psCnectOrderList, iDan);

			// 指定配管情報なし
			if (wdtP == null || wdtP.Select("Plength > 0").Length == 0)
			{
				// Returns null when no row has a positive length.
				return null;
			}

			// 分岐キットの配管長さ集計
			double dShutLength = psShutOffPlength.ConvertToDouble();
			if (dShutLength > 0)
			{
				// The first row, ordered by CnectOrder, xDan_OrderHint and Dan, gets the shut-off
				// length. For ID "0" it instead gets the first length minus the shut-off length,
				// for example 8 − 3 = 5, and a shut-off longer than the first length returns null.
				// Only this in-memory table is changed.
				DataRow[] drs = wdtP.Select("", "CnectOrder, xDan_OrderHint, Dan");
				String psCnectOrder = Utils.GetString(drs[0], "CnectOrder", "");
				String psDan = Utils.GetString(drs[0], "Dan", "");
				double pdPlength = dShutLength;
				if (String.Equals(psShutOffID, "0"))
				{
					double dFirstPlength = Utils.GetDouble(drs[0], "Plength", 0);
					if (dShutLength > dFirstPlength)
					{
						return null;
					}
					pdPlength = dFirstPlength - dShutLength;
				}
				String psMin_RowPlength_ft = UC.CnvertStd2ftLemgth(pdPlength);
				drs = wdtP.Select("CnectOrder = " + psCnectOrder + " AND Dan = " + psDan);
				foreach (DataRow dr in drs)
				{
					dr["Plength"] = pdPlength;
					dr["Plength_ft"] = psMin_RowPlength_ft;
				}
			}

			// 配管情報を集計
			Dictionary<string, double>[] wdD = new Dictionary<string, double>[piPipe_KindList.Count()];

			// 配管情報を配管の種類ごとに集計
			string psPipeDia = Utils.GetPrefernceInt(Utils._dtPrefernce, enm_Preference.enm_Piping) == (int)enm_Unit_ft_Inch.ft単位 ? "PipeDia_ft" : "PipeDia";
			// Lengths are summed per diameter text for each kind; the diameter column follows the
			// ft Piping preference.
			for (int wii = 0; wii < piPipe_KindList.Length; wii++)
			{
				string df = "Pipe_Kind = " + piPipe_KindList[wii].ToString() + " AND Plength > 0";
				DataRow[] drs = wdtP.Select(df);
				Dictionary<string, double> wdD_Pipe_DiaLength = new Dictionary<string, double>();

				// 配管径ごとに集計
				for (int wiu = 0; wiu < drs.Length; wiu++)
				{
					string wdPipe_Dia = Utils.GetString(drs[wiu], psPipeDia, "");
					if (wdD_Pipe_DiaLength.ContainsKey(wdPipe_Dia))
					{
						wdD_Pipe_DiaLength[wdPipe_Dia] += Get_Plength(drs[wiu]);
					}
					else
					{
						wdD_Pipe_DiaLength[wdPipe_Dia] = Get_Plength(drs[wiu]);
					}
				}
				wdD[wii] = wdD_Pipe_DiaLength;
			}
			return wdD;
		}

		/// <summary>
		/// T_PipeDiaLengthの配管長情報はstr.で保持される可能性があります。
		/// </summary>
		/// <param name="pdtRow"></param>
		/// <returns></returns>
		private double Get_Plength(DataRow pdtRow)
		{
			// Under the ft Length preference, Plength_ft text is parsed with fraction2decimal;
			// otherwise the numeric Plength is used.
			if (Utils.GetPrefernceInt(Utils._dtPrefernce, enm_Preference.enm_Length) == (int)enm_Unit_ft_Inch.ft単位)
			{
				return UC.fraction2decimal(Utils.GetString(pdtRow, "Plength_ft", ""));
			}
			else
			{
				return Utils.GetDouble(pdtRow, "Plength", 0);
			}
		}
		#endregion
		#region Disposeはこのままで
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Releases the designer components before the base form is disposed.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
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
			this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(221)))));
			this.ClientSize = new System.Drawing.Size(570, 63);
			this.ControlBox = false;
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.label1);
			this.Name = "PipingRecalc_Form";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.PipingRecalc_Form_Load);
			this.Activated += new System.EventHandler(this.PipingRecalc_Form_Activated);
			// Mono raises no Activated for a dialog when no window manager gives it the focus;
			// Shown runs the same work once (gb_InitFlg), posted as Activated is.
			this.Shown += (s, e) => this.BeginInvoke(new System.Action(() =>
			{
				try { this.PipingRecalc_Form_Activated(s, e); }
				catch (System.Exception ex) { System.Windows.Forms.Application.OnThreadException(ex); }
			}));
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
