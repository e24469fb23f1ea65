/*
 * Lays out and paints a wiring diagram onto a bitmap, and mirrors each painted shape and text
 * through the DXF_ helpers. One of the initialize_GraphicBias methods fixes pixel sizes and
 * offsets for a series, and properties then load the outdoor, indoor, remote-controller and branch
 * data. draw_Outdoor reads the series settings through set_drawTypePs and then draws the outdoor
 * modules and their caption boxes. Drawing goes through the Graphics made by the bitMap setter, so
 * that setter must run first. An undo/redo history keeps parallel snapshots of indoor units and
 * remote controllers, located by g_HistPointer, and some setters redraw at once when their value
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using DataAccess_Class = NewVRF.Modure.DataAccess_Class;
using WireGroup = NewVRF.Modure.WireGroup;
using structWiredUnit = NewVRF.Modure.structWiredUnit;

namespace Inst_Draw.Module
{
    public partial class DrawWiring
    {
        private ResourceManager _rm;
        /// <summary>
        /// Graphics bound to g_Bitmap. It is created only in the bitMap setter, so draw_Outdoor
        /// needs a bitmap assigned beforehand.
        /// </summary>
        private Graphics _g;
        private Bitmap g_Bitmap;
        /// <summary>
        /// Pixel sizes of the outdoor picture frame, set by whichever initialize_GraphicBias
        /// variant ran last.
        /// </summary>
        private int gi_OutdrWidth;
        private int gi_Outdrheight;
        /// <summary>
        /// Indoor picture sizes are set only by initialize_GraphicBias_ML.
        /// </summary>
        private int gi_IndrWidth;
        private int gi_Indrheight;
        private int gi_BiasX;
        private int gi_BiasY;
        private int gi_BiasIndrX;
        private int gi_Pwidth;
        private int gi_PHeight;
        private int gi_OutDrBiasX;
        private int gi_OutDrBiasY;
        private int gi_OutrBitwn;
        private int gi_LnBiasX;
        private int gi_LnBiasY;
        private int gi_RCBiasY;
        private int gi_RCBiasX;
        private int gi_AutoPosx;
        /// <summary>
        /// ML-only widths that feed the gi_BiasX sum in initialize_GraphicBias_ML.
        /// </summary>
        private int gi_ML_UnitWidth;
        private int gi_HNzlX;
        private int gi_HNzlY;
        /// <summary>
        /// Filled by Serch_Applicable_FstIndoor each time FstAplIndrUnit is read.
        /// </summary>
        private Inst_Draw.CustomTool.IndoorWiredUnit g_AplFstIndrUnit;
        /// <summary>
        /// Number of combined outdoor modules found by the last draw_Outdoor call.
        /// </summary>
        private int gi_OutdrNos;
        private int gi_WiredAuto;
        private Pen LiteBluePen;
        private Font g_fnt7;
        private Font g_fntX;
        private Font g_fntX1;
        private Font g_fntX2;
        private Brush g_Brush;
        private Brush g_WhiteBrush;
        private Brush g_DaishiBrush;
        private Brush g_RedBrush;
        private DataRow gdtRow_Outdoor;
        private List<DataRow> gLst_WrngOutrs;
        private Inst_Draw.CustomTool.IndoorWiredUnit[] g_IndrUnit;
        private DataView g_dtViwIndr;
        /// <summary>
        /// The first dimension has two slots, the ones BackUp2Prv and DoUndo_Histry copy; the
        /// second dimension follows the indoor unit index.
        /// </summary>
        private NewVRF.CustomTool.RemoconUnit[,] g_RCUnit;
        private NewVRF.CustomTool.BranchBox[] g_BranchBox;
        private Inst_Draw.CustomTool.IndoorWiredUnit[] g_NWUnit;
        /// <summary>
        /// Index of the current snapshot in g_IndrHist and g_RCHist. Both lists are always added to
        /// and removed from together, so one index serves both.
        /// </summary>
        private int g_HistPointer;
        private List<structWiredUnit[]> g_IndrHist;
        private List<structRCUnit[,]> g_RCHist;
        /// <summary>
        /// When true, the WiredAuto and NoRcPermit setters store their value but skip the immediate
        /// redraw.
        /// </summary>
        private bool gb_DXFMode;
        private long gl_DXFSeqNo;
        /// <summary>
        /// Taken from the drawType column of the series row; WiredAuto redraws automatically only
        /// when it is 0.
        /// </summary>
        private int gi_drawType;
        private double gd_MaxMCA;
        /// <summary>
        /// Maximum indoor units per leakage breaker; 10000 stands for no limit.
        /// </summary>
        private int gi_LeakPWNos;
        private int gi_IndrBoxWidth;
        private int gi_IndoorBoxSpace;
        private int gi_HrFlag;
        private NewVRF.CustomTool.RBPipeUnit[] g_RbUnit;
        private double[] gd_Rbcapa;
        private int gi_Rbwidth;
        private int gi_Rbheight;
        private int gi_RbImgHeight;
        private int[] gi_RbCnnctIdx;
        private int gi_rmFstidx;
        private int gi_rmLstidx;
        private int gi_rmLstItem;
        private int gi_LineMode;
        private bool gb_NoRc_Permit;
        private bool gb_IncludeDXK;
        private bool gb_ReportVRF;
        private int gi_SmlMLFlag;
        private int gi_SmlBiasX;
        private DataTable gdt_IndoorRcLine;
        private DataTable gdt_IndrOptn;
        private bool gb_PSSneed;
        private List<DataRow> gLst_Network;
        private NewVRF.CustomTool.RemoconUnit[,] g_NWRCUnit;
        private DataAccess_Class DA = new DataAccess_Class();
        private CommonModule CM = new CommonModule();
        private CF_Wiring CFW = new CF_Wiring();
        private DataAccessIF_Class DIF = new DataAccessIF_Class();
        private Assembly g_asm = Assembly.GetExecutingAssembly();
        /// <summary>
        /// Starts at -1; the NoRcPermit setter resets it to -1 before the FM remote-controller
        /// check.
        /// </summary>
        private int gi_WrngErr = -1;
        private string gs_OutdrIdx = "";
        private string gs_OutDR_Model = "";
        /// <summary>
        /// Each array holds three pens whose widths are 1, 2 and 3 pixels, built in the
        /// constructor.
        /// </summary>
        private Pen[] Bluepen = new Pen[3];
        private Pen[] Redepen = new Pen[3];
        private Pen[] Greenpen = new Pen[3];
        private Pen[] Whitepen = new Pen[3];
        /// <summary>
        /// The constructor replaces these three initial pens with dotted or sized versions.
        /// </summary>
        private Pen dashBluPen = new Pen(Color.Blue);
        private Pen BlackPen1 = new Pen(Color.Black);
        private Pen dashGreenPen = new Pen(Color.Green);
        private string gs_Series = "";
        private List<WireGroup> g_WiredGroup = new List<WireGroup>();
        private double[] gd_PosX = new double[4];
        private double[] gd_PosY = new double[4];
        private string[] gs_Data = new string[4];
        private int gi_WrngKind = 1;
        private string gs_Y1Y2Y3 = "";
        private string gs_x1x2 = "";
        private string gs_LN = "";
        private string gs_Ps1 = "";
        private string gs_Ps2 = "";
        private string gs_L1L2L3N = "";
        private string gs_Braker = "";
        private string gs_SmlMLCblSize = "";
        /// <summary>
        /// The second element is the panel width used by the standard and Hr layouts.
        /// </summary>
        private int[] gi_Daishi = new int[] { 360, 490 };
        private int gi_MxIndooNos = 5;
        private List<Point> gp_Nzl = new List<Point>();
        /// <summary>
        /// Exposed read-only through RCMaxNos and errRCMaxNos.
        /// </summary>
        private int gi_RCMaxNos = 2;
        private int[] gi_errRCMaxNos = new int[] { 4, 2 };
        private List<List<NewVRF.CustomTool.RcOptionUnit>> g_OptionUnits = new List<List<NewVRF.CustomTool.RcOptionUnit>>();
        /// <summary>
        /// Spacing values exposed read-only through RCBtween and RCBias_y.
        /// </summary>
        private int gi_xRCBtween = 8;
        private int gi_yRCBias = 20;

        public DrawWiring()
        {
            // Loads the ResourceGif resource set from this assembly.
            _rm = new ResourceManager("Inst_Draw.Resources.ResourceGif", g_asm);
            // Index 0 gets a 1-pixel pen, 1 gets 2 pixels and 2 gets 3 pixels, for each colour.
            for (var LoopCnt = 0; LoopCnt < Bluepen.Length; LoopCnt++)
            {
                Bluepen[LoopCnt] = new Pen(Color.Blue, LoopCnt + 1);
                Redepen[LoopCnt] = new Pen(Color.Red, LoopCnt + 1);
                Greenpen[LoopCnt] = new Pen(Color.Green, LoopCnt + 1);
                Whitepen[LoopCnt] = new Pen(Color.White, LoopCnt + 1);
            }

            LiteBluePen = new Pen(Color.LightBlue, 3);
            // A 2-pixel dotted blue pen replaces the plain blue pen from the field initializer.
            dashBluPen = new Pen(Color.Blue, 2);
            dashBluPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            BlackPen1 = new Pen(Color.Black, 1);
            dashGreenPen = new Pen(Color.Green, 1);
            dashGreenPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            g_fnt7 = new Font("Arial", 6, FontStyle.Regular);
            g_fntX = new Font("Arial", 7, FontStyle.Regular);
            g_fntX1 = new Font("Arial", 8, FontStyle.Bold);
            g_fntX2 = new Font("Arial", 11, FontStyle.Bold);
            g_Brush = new SolidBrush(Color.Blue);
            g_WhiteBrush = new SolidBrush(Color.White);
            g_RedBrush = new SolidBrush(Color.Red);
            g_DaishiBrush = new SolidBrush(Color.FromArgb(220, 240, 255));
            // The history starts empty with the pointer at 0; initHistory records the first
            // snapshot.
            g_HistPointer = 0;
            g_IndrHist = new List<structWiredUnit[]>();
            g_RCHist = new List<structRCUnit[,]>();
            gl_DXFSeqNo = 0;
            gb_DXFMode = false;
            gi_WrngKind = 1;
        }

        /// <summary>
        /// Standard layout. Callers pick one initializer per series before drawing, and each one
        /// resets the DXF sequence number.
        /// </summary>
        public void initialize_GraphicBias()
        {
            gi_OutdrWidth = 85;
            gi_Outdrheight = 65;
            gi_BiasX = 200;
            gi_BiasY = 5;
            gi_BiasIndrX = 40;
            // The SN series gets a 65-pixel indoor offset instead of 40.
            if (Utils._Series == enm_Series.SN.ToString())
            {
                gi_BiasIndrX = 65;
            }

            // The panel width comes from the second entry of gi_Daishi, not from a literal.
            gi_Pwidth = gi_Daishi[1];
            gi_PHeight = 60;
            gi_OutDrBiasX = 80;
            gi_OutDrBiasY = 20;
            gi_OutrBitwn = 70;
            gi_LnBiasX = 8;
            gi_LnBiasY = 8;
            gi_RCBiasY = 10;
            gi_RCBiasX = 4;
            gl_DXFSeqNo = 0;
            gi_AutoPosx = 10;
        }

        // ロスナイ用初期化
        public void initialize_GraphicBias_Hr()
        {
            // Layout used when heat recovery units are drawn: a wider left margin of 300 plus the
            // Rb unit sizes.
            gi_OutdrWidth = 85;
            gi_Outdrheight = 65;
            gi_BiasX = 300;
            gi_BiasY = 5;
            gi_BiasIndrX = 40;
            gi_Pwidth = gi_Daishi[1];
            gi_PHeight = 65;
            gi_OutDrBiasX = 80;
            gi_OutDrBiasY = 20;
            gi_OutrBitwn = 70;
            gi_LnBiasX = 8;
            gi_LnBiasY = 8;
            gi_RCBiasY = 10;
            gi_RCBiasX = 4;
            gl_DXFSeqNo = 0;
            gi_AutoPosx = 10;
            gi_Rbwidth = 80;
            // Follows the panel height, so with gi_PHeight 65 the Rb box is 60 pixels tall.
            gi_Rbheight = gi_PHeight - 5;
            gi_RbImgHeight = 39;
        }

        //J初期化
        public void initialize_GraphicBias_FM()
        {
            // FM layout uses a fixed 350-pixel panel width and a smaller outdoor X offset.
            gi_OutdrWidth = 85;
            gi_Outdrheight = 65;
            gi_BiasX = 250;
            gi_BiasY = 5;
            gi_BiasIndrX = 40;
            gi_Pwidth = 350;
            gi_PHeight = 52;
            gi_OutDrBiasX = 40;
            gi_OutDrBiasY = 24;
            gi_OutrBitwn = 70;
            gi_LnBiasX = 8;
            gi_LnBiasY = 8;
            gi_RCBiasY = 10;
            gi_RCBiasX = 4;
            gl_DXFSeqNo = 0;
            gi_AutoPosx = 15;
        }

        public void initialize_GraphicBias_ML()
        {
            gi_OutdrWidth = 120;
            gi_Outdrheight = 90;
            gi_IndrWidth = 100;
            gi_Indrheight = 75;
            gi_Pwidth = 80;
            gi_PHeight = 70;
            gi_OutDrBiasX = 50;
            gi_OutDrBiasY = 10;
            gi_ML_UnitWidth = 20;
            gi_HNzlX = 20;
            gi_HNzlY = 25;
            gi_BiasIndrX = 30;
            // The indoor column starts past the outdoor picture, the ML unit and four nozzle
            // widths: 50 + 10 + 120 + 20 + 80 + 30 = 310.
            gi_BiasX = gi_OutDrBiasX + 10 + gi_OutdrWidth + gi_ML_UnitWidth + gi_HNzlX * 4 + gi_BiasIndrX;
            // Indoor units start at the same vertical offset as the outdoor unit, 10 pixels.
            gi_BiasY = gi_OutDrBiasY;
            gi_IndoorBoxSpace = 8;
            gi_IndrBoxWidth = 200;
            gi_OutrBitwn = 70;
            gi_LnBiasX = 8;
            gi_LnBiasY = 8;
            gi_RCBiasY = 10;
            // The remote-controller X offset is 50 here, against 4 in the other layouts.
            gi_RCBiasX = 50;
            gl_DXFSeqNo = 0;
            gi_AutoPosx = 15;
        }

        public Bitmap bitMap
        {
            get { return g_Bitmap; }
            // Assigning a bitmap creates a new Graphics for it and clears the whole image to
            // white, so earlier drawing on that bitmap is wiped.
            set
            {
                g_Bitmap = value;
                _g = Graphics.FromImage(g_Bitmap);
                _g.FillRectangle(Brushes.White, 0, 0, g_Bitmap.Width, g_Bitmap.Height);
            }
        }

        public int BiasX
        {
            get { return gi_BiasX; }
        }

        public int BiasY
        {
            get { return gi_BiasY; }
        }

        public int BiasIndrX
        {
            get { return gi_BiasIndrX; }
        }

        public int PHeight
        {
            get { return gi_PHeight; }
        }

        public int Pwidth
        {
            get { return gi_Pwidth; }
        }

        public int OutDrBiasY
        {
            get { return gi_OutDrBiasY; }
            set { gi_OutDrBiasY = value; }
        }

        public int OutdrWidth
        {
            get { return gi_OutdrWidth; }
            set { gi_OutdrWidth = value; }
        }

        public int OutrBitwn
        {
            get { return gi_OutrBitwn; }
            set { gi_OutrBitwn = value; }
        }

        public string Series
        {
            set { gs_Series = value; }
        }

        public int LineMode
        {
            set { gi_LineMode = value; }
        }

        public Inst_Draw.CustomTool.IndoorWiredUnit FstAplIndrUnit
        {
            // Each read re-runs the search, so the value always reflects the current indoor data.
            get
            {
                // ML初期管路取得
                Serch_Applicable_FstIndoor();
                return g_AplFstIndrUnit;
            }
        }

        public int AplIndrUnitNos
        {
            get
            {
                // ML管路数取得
                return Serch_Applicable_IndoorNos();
            }
        }

        // 室外機情報
        public DataRow dtRowOutdoor
        {
            set { gdtRow_Outdoor = value; }
            get { return gdtRow_Outdoor; }
        }

        // 室内機情報
        public Inst_Draw.CustomTool.IndoorWiredUnit[] IndoorUnits
        {
            set { g_IndrUnit = value; }
            get
            {
                return g_IndrUnit;
            }
        }

        // リモコン情報
        public NewVRF.CustomTool.RemoconUnit[,] RemoConUnit
        {
            get { return g_RCUnit; }
            set { g_RCUnit = value; }
        }

        // 分岐ボックス情報
        public NewVRF.CustomTool.BranchBox[] BranchBoxes
        {
            set { g_BranchBox = value; }
        }

        public DataView dtViwIndoor
        {
            set { g_dtViwIndr = value; }
            get { return g_dtViwIndr; }
        }

        // ロスナイユニット
        public NewVRF.CustomTool.RBPipeUnit[] RbUnit
        {
            // Assigning units also triggers Set_RbMultInfo; assigning null only clears the field.
            set
            {
                g_RbUnit = value;

                // ロスナイアドレスの初期化処理呼出
                if (g_RbUnit != null)
                {
                    Set_RbMultInfo();
                }
            }
        }

        // ロスナイ容量
        public double[] RbCapacity
        {
            set { gd_Rbcapa = value; }
        }

        // ロスナイ接続室内機情報
        public int[] RbCnnctIdx
        {
            set { gi_RbCnnctIdx = value; }
        }

        // 配線表示対象の室外機一覧
        public List<DataRow> WirigOuters
        {
            set { gLst_WrngOutrs = value; }
        }

        public bool ReportVRF
        {
            set { gb_ReportVRF = value; }
        }

        // 戻る・進むの操作
        public int HistPointer
        {
            get { return g_HistPointer; }
            // A non-negative value restores that snapshot at once and must be below HistListNos. A
            // negative value only clamps the pointer to 0 and restores nothing.
            set
            {
                if (value >= 0)
                {
                    g_HistPointer = value;
                    DoUndo_Histry();
                }
                else
                {
                    g_HistPointer = 0;
                }
            }
        }

        // 履歴リスト数
        public int HistListNos
        {
            get { return g_IndrHist.Count; }
        }

        // 自動配管
        public int WiredAuto
        {
            get { return gi_WiredAuto; }
            // Acts only on a real change: the value is written to the WiredAuto column of the
            // outdoor row, then redrawn when not in DXF mode and draw type is 0.
            set
            {
                if (gi_WiredAuto != value)
                {
                    gi_WiredAuto = value;
                    Utils._dtRowOutdoor["WiredAuto"] = gi_WiredAuto;
                    if ((gb_DXFMode == false) && (gi_drawType == 0))
                    {
                        // 自動配管
                        drawAutoAdressLine(gi_WiredAuto);
                    }
                }
            }
        }

        // リモコングループ
        public int RCBiasX
        {
            get { return gi_RCBiasX; }
            set { gi_RCBiasX = value; }
        }

        public int RCBiasY
        {
            get { return gi_RCBiasY; }
            set { gi_RCBiasY = value; }
        }

        // リモコンオプション
        public List<List<NewVRF.CustomTool.RcOptionUnit>> OptionUnits
        {
            set { g_OptionUnits = value; }
        }

        public int RCBtween
        {
            get { return gi_xRCBtween; }
        }

        public int RCBias_y
        {
            get { return gi_yRCBias; }
        }

        // エラーステータス
        public int WiringErr
        {
            get { return gi_WrngErr; }
        }

        // DXFモードを設定する
        public bool DXFMode
        {
            set { gb_DXFMode = value; }
        }

        // 配線図種別
        public int DXF_WiringKind
        {
            set { gi_WrngKind = value; }
        }

        /// <summary>
        /// ML 室内機BOX幅
        /// </summary>
        public int IndoorBoxWidth
        {
            get { return gi_IndrBoxWidth; }
        }

        /// <summary>
        /// ML 室内機ボックス間スペース
        /// </summary>
        public int IndoorBoxSpace
        {
            get { return gi_IndoorBoxSpace; }
        }

        public int HtrcvyFlag
        {
            set { gi_HrFlag = value; }
        }

        // リモコン数
        public int RCMaxNos
        {
            get { return gi_RCMaxNos; }
        }

        // エラーリモコン数
        public int[] errRCMaxNos
        {
            get { return gi_errRCMaxNos; }
        }

        // リモコンなし許可
        public bool NoRcPermit
        {
            // On a change, DelFlag in the outdoor row becomes 1 when permitted and 0 otherwise.
            // Outside DXF mode with line mode 2, the matching diagram is then redrawn.
            set
            {
                if (gb_NoRc_Permit != value)
                {
                    gb_NoRc_Permit = value;
                    if (gb_NoRc_Permit)
                    {
                        Utils._dtRowOutdoor["DelFlag"] = 1;
                    }
                    else
                    {
                        Utils._dtRowOutdoor["DelFlag"] = 0;
                    }

                    if ((gb_DXFMode == false) && (gi_LineMode == 2))
                    {
                        // Redraw priority: heat recovery flag 1 first, then the ML series, then
                        // FM, which only rechecks remote needs, and draw_Wiring for everything
                        // else.
                        if (gi_HrFlag == 1)
                        {
                            draw_Wiring_transmission();
                        }
                        else if (Utils._Series == enm_Series.ML.ToString())
                        {
                            // 室内機図面描画
                            draw_IndoorPicture_ML();
                        }
                        else if (Utils._Series == enm_Series.FM.ToString())
                        {
                            gi_WrngErr = -1;

                            // リモコン必要確認
                            Check_Has_Remocon_FM();
                        }
                        else
                        {
                            draw_Wiring();
                        }
                    }
                }
            }
        }

        // マルチ
        public int SimulMult
        {
            get { return gi_SmlMLFlag; }
            // Only mode 2 shifts the drawing by 110 pixels; any other value resets the shift to 0.
            set
            {
                gi_SmlMLFlag = value;
                gi_SmlBiasX = 0;
                if (gi_SmlMLFlag == 2)
                {
                    gi_SmlBiasX = 110;
                }
            }
        }

        public int SmlBiasX
        {
            get { return gi_SmlBiasX; }
        }

        // 屋内出力仕様
        public DataTable IndoorOption
        {
            set { gdt_IndrOptn = value; }
        }

        public DataTable IndoorRcLine
        {
            get { return gdt_IndoorRcLine; }
        }

        // 圧力センサキットが必要か否か
        public bool PressSensorKit
        {
            set { gb_PSSneed = value; }
        }

        // ネットワーク機器リストの設定
        public List<DataRow> List_Network
        {
            set { gLst_Network = value; }
        }

        // ネットワーク機器数
        public int NetworkNos
        {
            // Reads gLst_Network directly, so List_Network must be assigned before this is read.
            get { return gLst_Network.Count; }
        }

        // ネットワーク機器ユニットの設定
        public Inst_Draw.CustomTool.IndoorWiredUnit[] NetwrkUnit
        {
            set { g_NWUnit = value; }
        }

        // ネットワーク機器リモコンの取得
        public NewVRF.CustomTool.RemoconUnit[,] NWRCUnit
        {
            get { return g_NWRCUnit; }
            set { g_NWRCUnit = value; }
        }

        /// <summary>
        /// 図面タイプ参照処理
        /// </summary>
        /// <param name="ps_Outdr_Type">室外機機種区分</param>
        /// <remarks></remarks>
        private void set_drawTypePs(string ps_Outdr_Type)
        {
            // M_Series参照取得
            DataTable dt_Series = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Series(gs_Series, ps_Outdr_Type);

            // レコード有の場合
            if (dt_Series.Rows.Count > 0)
            {
                // 図面タイプ設定
                gi_drawType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_Series.Rows[0]["drawType"].ToString());
                // 確定Y1Y2Y3形式設定を書き込む
                gs_Y1Y2Y3 = dt_Series.Rows[0]["y1y2y3"].ToString();
                // 確定X1X2形式設定を書き込む
                gs_x1x2 = dt_Series.Rows[0]["x1x2"].ToString();
                // 確定LN形式設定を書き込む
                gs_LN = dt_Series.Rows[0]["LN"].ToString();

                // 最大合計MCA設定
                gd_MaxMCA = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Series.Rows[0]["MaxMCA"].ToString());
                // 室外機に対する電源
                gs_L1L2L3N = dt_Series.Rows[0]["param1"].ToString();
                // 漏電遮断器定格仕様接続室内機台数（室外機）
                gi_LeakPWNos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_Series.Rows[0]["param2"].ToString());
                // 制限なしの場合
                if (gi_LeakPWNos == 0)
                {
                    // A stored value of 0 means unlimited, turned into the 10000 sentinel.
                    gi_LeakPWNos = 10000;
                }

                // ブレーカ編成項目
                gs_Braker = dt_Series.Rows[0]["Breaker"].ToString();
                // 配線太さ（室外機-室内機・温調器間）設定
                gs_SmlMLCblSize = dt_Series.Rows[0]["PS1"].ToString();
            }

            // 機種別電源配線設定
            DataRow dr = CFW.get_Wiring_Project_TtlPower(gs_Series, ps_Outdr_Type);
            if ((dr != null))
            {
                // 最大合計MCA設定
                gd_MaxMCA = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["tp_MaxMCA"].ToString());
                // ブレーカ編成項目
                gs_Braker = dr["tp_Breaker"].ToString() + eum_Amp.A.ToString();
                // 配線太さ（電源-室外機間）設定
                gs_Ps1 = dr["Cable_Size1"].ToString();
                // 室外機に対する電源
                gs_Ps2 = dr["tp_Voltage"].ToString();

                // 漏電遮断器定格値
                int li_LeakCurrnt = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["tp_Current_Leakage"].ToString());
                // 各システム室内機最大接続台数
                gi_LeakPWNos = Calc_Leakage_Indoor_Nos(li_LeakCurrnt);
            }
        }

        /// <summary>
        /// 漏電遮断器接続可能な室内機台数取得
        /// </summary>
        /// <param name="pi_Current_Leakage">漏電遮断器定格電流</param>
        /// <returns>室内機接続可能台数</returns>
        /// <remarks></remarks>
        private int Calc_Leakage_Indoor_Nos(int pi_Current_Leakage)
        {
            // 各系統想定接続機種別室内機最大接続台数取得
            int li_rtn = 10000;
            for (int li_Cnt = 0; li_Cnt < g_dtViwIndr.Count; li_Cnt++)
            {
                // 各系統想定接続機種別室内機最大接続台数の漏電遮断器定格電流別の値 
                DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Current_Leakage(gs_Series, pi_Current_Leakage, g_dtViwIndr[li_Cnt]["INDR_Type"].ToString());

                // レコード有の場合
                if (dt.Rows.Count > 0)
                {
                    // 接続室内機器可能台数数を取得
                    int li_nos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[0]["CnnctIndr_MaxNos"].ToString());
                    if (li_nos < li_rtn)
                    {
                        li_rtn = li_nos;
                    }
                }
            }

            // 最小接続可能室内機台数返却
            return li_rtn;
        }


        // 今の画像を戻るバッファにセーブする
        // wb_ClickFlg: 選択flag(.IsClicked)のステータスを環状バッファに保存するか否か Trueの時、保存する
        public void BackUp2Prv(bool wb_ClickFlg)
        {
            // pointerより以降の履歴情報を削除
            DeleteHistry(g_HistPointer);
            // 室内機
            structWiredUnit[] IndoorUnit = new structWiredUnit[g_dtViwIndr.Count];
            // リモコン
            structRCUnit[,] RCUnit = new structRCUnit[2, g_dtViwIndr.Count];

            // Loops over the indoor view count, so g_IndrUnit and g_RCUnit must have at least that
            // many entries.
            for (int loopcnt = 0; loopcnt < g_dtViwIndr.Count; loopcnt++)
            {
                // 値のリセット
                IndoorUnit[loopcnt] = new structWiredUnit();
                // Reset prepares the fresh struct before the fields are copied in.
                IndoorUnit[loopcnt].Reset();

                IndoorUnit[loopcnt].Text = g_IndrUnit[loopcnt].Text;
                IndoorUnit[loopcnt].index = g_IndrUnit[loopcnt].index;
                IndoorUnit[loopcnt].IndoorName = g_IndrUnit[loopcnt].IndoorName;
                IndoorUnit[loopcnt].Address = g_IndrUnit[loopcnt].Address;
                IndoorUnit[loopcnt].INDR_Index = g_IndrUnit[loopcnt].INDR_Index;
                IndoorUnit[loopcnt].ImageControl = g_IndrUnit[loopcnt].ImageControl;

                // 選択状態情報をリセットしない
                if (wb_ClickFlg)
                {
                    IndoorUnit[loopcnt].IsClicked = g_IndrUnit[loopcnt].IsClicked;
                }
                else
                {
                    IndoorUnit[loopcnt].IsClicked = false;
                }

                IndoorUnit[loopcnt].RcType[0] = g_IndrUnit[loopcnt].RcType[0];
                IndoorUnit[loopcnt].RcType[1] = g_IndrUnit[loopcnt].RcType[1];
                IndoorUnit[loopcnt].RCGr = g_IndrUnit[loopcnt].RCGr;
                IndoorUnit[loopcnt].WireDan = g_IndrUnit[loopcnt].WireDan;

                // ユーザ/親RCの２つあるので
                for (int kloop = 0; kloop < 2; kloop++)
                {
                    // 値のリセット
                    RCUnit[kloop, loopcnt] = new structRCUnit();
                    RCUnit[kloop, loopcnt].Text = g_RCUnit[kloop, loopcnt].Text;
                    RCUnit[kloop, loopcnt].index = g_RCUnit[kloop, loopcnt].index;
                    RCUnit[kloop, loopcnt].subindex = g_RCUnit[kloop, loopcnt].subindex;
                    RCUnit[kloop, loopcnt].RCType = g_RCUnit[kloop, loopcnt].RCType;
                    RCUnit[kloop, loopcnt].RCTypeName = g_RCUnit[kloop, loopcnt].RCTypeName;
                }
            }

            // とりあえず、50までの制限
            LimitHistory();

            g_IndrHist.Add(IndoorUnit);
            g_RCHist.Add(RCUnit);
            // After a save the pointer always sits on the newest snapshot.
            g_HistPointer = g_IndrHist.Count - 1;
        }

        // 履歴の上限は50
        private void LimitHistory()
        {
            // Drops only the oldest snapshot. Traced from initHistory, saves stop growing the
            // lists at 52 entries: once the pointer is 51, each save removes one entry and adds
            // one.
            if (g_HistPointer > 50)
            {
                g_IndrHist.RemoveAt(0);
                g_RCHist.RemoveAt(0);
            }
        }

        /// <summary>
        /// Clears all snapshots and records the current state as the only entry at index 0.
        /// </summary>
        public void initHistory()
        {
            // 履歴情報を削除
            DeleteHistry();
            BackUp2Prv(false);
        }

        // pointerより以降の履歴情報を削除
        public void DeleteHistry(int pi_Pointer)
        {
            // Nothing is removed when the pointer is negative or already at the last entry. With 5
            // entries and a pointer of 2, indexes 4 and 3 are removed.
            if (pi_Pointer >= 0 && (g_IndrHist.Count - 1 > pi_Pointer))
            {
                // Removes from the end so that the indexes still to be removed stay valid.
                for (int lloop = g_IndrHist.Count - 1; lloop > pi_Pointer; lloop -= 1)
                {
                    g_IndrHist.RemoveAt(lloop);
                    g_RCHist.RemoveAt(lloop);
                }
            }
        }

        // 履歴情報を削除
        private void DeleteHistry()
        {
            // Empties both lists from the end and puts the pointer back to 0.
            for (int lloop = g_IndrHist.Count; lloop > 0; lloop -= 1)
            {
                g_IndrHist.RemoveAt(lloop - 1);
                g_RCHist.RemoveAt(lloop - 1);
            }

            g_HistPointer = 0;
        }

        // 戻る・進むの操作
        private void DoUndo_Histry()
        {
            // Copies the snapshot at g_HistPointer back into the live unit objects. The snapshot
            // must have one entry per indoor view row.
            for (int loopcnt = 0; loopcnt < g_dtViwIndr.Count; loopcnt++)
            {
                g_IndrUnit[loopcnt].Text = g_IndrHist[g_HistPointer][loopcnt].Text;
                g_IndrUnit[loopcnt].index = g_IndrHist[g_HistPointer][loopcnt].index;
                g_IndrUnit[loopcnt].IndoorName = g_IndrHist[g_HistPointer][loopcnt].IndoorName;
                g_IndrUnit[loopcnt].Address = g_IndrHist[g_HistPointer][loopcnt].Address;
                g_IndrUnit[loopcnt].INDR_Index = g_IndrHist[g_HistPointer][loopcnt].INDR_Index;
                g_IndrUnit[loopcnt].ImageControl = g_IndrHist[g_HistPointer][loopcnt].ImageControl;
                g_IndrUnit[loopcnt].RcType[0] = g_IndrHist[g_HistPointer][loopcnt].RcType[0];
                g_IndrUnit[loopcnt].RcType[1] = g_IndrHist[g_HistPointer][loopcnt].RcType[1];
                g_IndrUnit[loopcnt].RCGr = g_IndrHist[g_HistPointer][loopcnt].RCGr;
                g_IndrUnit[loopcnt].WireDan = g_IndrHist[g_HistPointer][loopcnt].WireDan;

                for (int kloop = 0; kloop < 2; kloop++)
                {
                    g_RCUnit[kloop, loopcnt].Text = g_RCHist[g_HistPointer][kloop, loopcnt].Text;
                    g_RCUnit[kloop, loopcnt].index = g_RCHist[g_HistPointer][kloop, loopcnt].index;
                    g_RCUnit[kloop, loopcnt].subindex = g_RCHist[g_HistPointer][kloop, loopcnt].subindex;
                    g_RCUnit[kloop, loopcnt].RCType = g_RCHist[g_HistPointer][kloop, loopcnt].RCType;
                    g_RCUnit[kloop, loopcnt].RCTypeName = g_RCHist[g_HistPointer][kloop, loopcnt].RCTypeName;
                }

                // The selection state is restored last, after the remote-controller fields.
                g_IndrUnit[loopcnt].IsClicked = g_IndrHist[g_HistPointer][loopcnt].IsClicked;
            }

            // リモコントグループリストを作る
            makeRCGrInfo();
        }

        // 室外機を描画する
        public void draw_Outdoor(int p_LineMode = 0)
        {
            // Holds up to three picture file names, one per combined outdoor module.
            string[] strOutdr_Pict = new string[] { "", "", "" };
            // 範囲描画
            string IndrIndexWork = Utils._dtRowOutdoor["Outdr_Index"].ToString();
            // The outdoor index is kept in gs_OutdrIdx.
            gs_OutdrIdx = IndrIndexWork;
            string ls_work = Utils._dtRowOutdoor["Outdr_Model"].ToString();    // 室外小型番

            // Loads the series settings before drawing, so the fields used by later wiring drawing
            // match this outdoor type.
            set_drawTypePs(Utils._dtRowOutdoor["Outdr_Type"].ToString());

            gs_OutDR_Model = ls_work;


            int LctCnt;
            // Each row is one module of the outdoor combination. Sorting by Conpo_No makes the
            // drawing order follow the component order.
            DataTable wtbl = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombineName_S(ls_work, Utils._Series);
            int Rowscnt = wtbl.Rows.Count;
            gi_OutdrNos = Rowscnt;
            DataView wLstview = new DataView(wtbl);
            wLstview.Sort = "Conpo_No";

            for (LctCnt = 0; LctCnt < Rowscnt; LctCnt++)
            {
                strOutdr_Pict[LctCnt] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorPict_FileName_S(wLstview[LctCnt]["OutDR_SubModel"].ToString(), Utils._Series);
            }

            // DXF_Size runs before any DXF shape is emitted.
            DXF_Size();

            string walsStr = "";
            SizeF strSize = new SizeF();

            // Modules are stacked vertically gi_OutrBitwn apart. With the standard layout, module
            // 2 is drawn at y = 20 + 70 = 90. The picture is drawn only if it loads, but the frame
            // is always drawn.
            for (LctCnt = 0; LctCnt < Rowscnt; LctCnt++)
            {
                Image wImage = CM.get_OutdoorPictureImage(strOutdr_Pict[LctCnt]);
                // 
                if (wImage != null)
                {
                    _g.DrawImage(wImage, gi_OutDrBiasX, gi_OutDrBiasY + gi_OutrBitwn * LctCnt, gi_OutdrWidth, gi_Outdrheight);
                }

                DXF_Outdoor(gi_OutDrBiasX, gi_OutDrBiasY + gi_OutrBitwn * LctCnt, gi_OutdrWidth, gi_Outdrheight);

                _g.DrawRectangle(Bluepen[0], gi_OutDrBiasX, gi_OutDrBiasY + gi_OutrBitwn * LctCnt, gi_OutdrWidth, gi_Outdrheight);

                // DXF描画　四角を表示する
                DXF_Rectangle(gi_OutDrBiasX, gi_OutDrBiasY + gi_OutrBitwn * LctCnt, gi_OutdrWidth, gi_Outdrheight, false);
            }

            int waPntX = 0;
            // The caption box starts just below the last module slot; for 2 standard modules that
            // is 20 + 140 = 160.
            int waPntY = gi_OutDrBiasY + gi_OutrBitwn * Rowscnt;
            int OutdrMLNmPntx = 0;
            // デジタルマルチのみ文字を写す
            if (p_LineMode == 0)
            {
                OutdrMLNmPntx = gi_OutDrBiasX - 40;
            }
            else
            {
                OutdrMLNmPntx = gi_OutDrBiasX;
            }

            // The caption box is 125 wide and 75 + 60 per module tall, so 2 modules give a height
            // of 195.
            waPntX = 125;
            int waHeight = 60;
            // 矩形　文字書く枠
            _g.DrawRectangle(Bluepen[0], OutdrMLNmPntx, waPntY, waPntX, 75 + waHeight * Rowscnt);
            // DXF描画　四角を表示する
            DXF_Rectangle(OutdrMLNmPntx, waPntY, waPntX, 75 + waHeight * Rowscnt, false);
            // The three header lines (unit name, model and comment) are each placed 4 pixels below
            // the measured height of the line above.
            waPntY = waPntY + 10;
            walsStr = (Utils._dtRowOutdoor["Outdr_UName"].ToString());
            _g.DrawString(walsStr, g_fntX, g_Brush, OutdrMLNmPntx + 2, waPntY);
            // DXF描写
            DXF_MLTEXT(walsStr, g_fntX, g_Brush, OutdrMLNmPntx + 2, waPntY);
            strSize = _g.MeasureString(walsStr, g_fntX);
            walsStr = (Utils._dtRowOutdoor["xModelName"].ToString());
            waPntY = waPntY + Convert.ToInt32(strSize.Height) + 4;
            _g.DrawString(walsStr, g_fntX, g_Brush, OutdrMLNmPntx + 2, waPntY);
            // DXF描写
            DXF_MLTEXT(walsStr, g_fntX, g_Brush, OutdrMLNmPntx + 2, waPntY);
            strSize = _g.MeasureString(walsStr, g_fntX);
            walsStr = (Utils._dtRowOutdoor["Outdr_Comment"].ToString());
            waPntY = waPntY + Convert.ToInt32(strSize.Height) + 4;
            _g.DrawString(walsStr, g_fntX, g_Brush, OutdrMLNmPntx + 2, waPntY);
            // DXF描写
            DXF_MLTEXT(walsStr, g_fntX, g_Brush, OutdrMLNmPntx + 2, waPntY);

            // Per-module boxes begin 75 pixels below the caption top, below the header area.
            waPntY = gi_OutDrBiasY + gi_OutrBitwn * Rowscnt + 75;

            // A second view over the same table with the same sort, so its rows line up with
            // wLstview.
            DataView lstview = new DataView(wtbl);
            lstview.Sort = "Conpo_No";
            for (LctCnt = 0; LctCnt < Rowscnt; LctCnt++)
            {
                // Each module gets a 60-pixel slot, drawn 57 tall and 7 narrower than the caption,
                // inset by 4.
                int iWork = waPntY + (LctCnt * waHeight);
                // 矩形　文字書く枠
                _g.DrawRectangle(Bluepen[0], OutdrMLNmPntx + 4, iWork, waPntX - 7, waHeight - 3);

                // DXF描画　四角を表示する
                DXF_Rectangle(OutdrMLNmPntx + 4, iWork, waPntX - 7, waHeight - 3, false);
                // The module number uses the large bold font; its DXF copy sits 3 pixels further
                // right than the bitmap text.
                _g.DrawString((LctCnt + 1) + "", g_fntX2, g_Brush, OutdrMLNmPntx + 5, iWork + 14);

                // DXF描写
                DXF_MLTEXT(LctCnt + 1 + "", g_fntX2, g_Brush, OutdrMLNmPntx + 8, iWork + 14);

                //画像の説明文字表示 - ML 普通サイズ文字
                int iLng = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
                if (iLng == 0)
                {
                    walsStr = (lstview[LctCnt]["OutDR_Name_F"].ToString());
                }
                else if (iLng == 1)
                {
                    walsStr = (lstview[LctCnt]["OutDR_Name_G"].ToString());
                }
                else
                {
                    walsStr = (lstview[LctCnt]["OutDR_Name_X"].ToString());
                }

                _g.DrawString(walsStr, g_fntX, g_Brush, OutdrMLNmPntx + 18, iWork + 2);

                // DXF描写
                DXF_MLTEXT(walsStr, g_fntX, g_Brush, OutdrMLNmPntx + 18, iWork + 2);
                strSize = _g.MeasureString(walsStr, g_fntX);

                // A single module gets a blank second line. With more modules, the first gets
                // language text 171 and the rest get text 172 plus their index, so the third
                // module shows text 172 followed by 2.
                if (Rowscnt == 1)
                {
                    walsStr = " ";
                }
                else if (LctCnt == 0)
                {
                    // beginning of the group指定
                    walsStr = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(171);
                }
                else
                {
                    walsStr = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(172) + LctCnt;
                }

                // The second line sits 1 pixel below the measured height of the name line.
                _g.DrawString(walsStr, g_fntX, g_Brush, OutdrMLNmPntx + 18, iWork + Convert.ToInt32(strSize.Height) + 1);
                // DXF描写
                DXF_MLTEXT(walsStr, g_fntX, g_Brush, OutdrMLNmPntx + 18, iWork + Convert.ToInt32(strSize.Height) + 1);
            }
        }
    }
}
