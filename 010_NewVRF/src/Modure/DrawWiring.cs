/*
 * Draws the VRF wiring diagram onto an assigned bitmap and holds the state that drawing needs. A
 * caller assigns a bitmap, which creates the Graphics and paints it white, and calls one of the
 * initialize_GraphicBias variants to pick a layout. Indoor units, remote-controller units, the
 * indoor DataView and the outdoor row are then supplied through properties. Some setters, such as
 * WiredAuto and NoRcPermit, write to Utils._dtRowOutdoor and redraw at once. Series wiring
 * settings and connection limits come from the series table, with project power data overriding
 * them, and an undo history keeps snapshots of indoor and remote-controller state in two parallel
 * lists under one pointer.
 */
using NewVRF.Modure;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Reflection;
using System.Resources;
using DataRow = System.Data.DataRow;

namespace NewVRF.Modure
{
    public partial class DrawWiring
    {
        /// <summary>
        /// Helper instances created with the object; CFW is the one used here, in set_drawTypePs,
        /// to read project total-power data.
        /// </summary>
        private DataAccess_Class DA = new DataAccess_Class();
        private CommonModule CM = new CommonModule();
        private CF_Wiring CFW = new CF_Wiring();
        private DataAccessIF_Class DIF = new DataAccessIF_Class();

        // 2016/04/30 Add for Wiring Calculation. 
        private Assembly g_asm = Assembly.GetExecutingAssembly();

        /// <summary>
        /// Built in the constructor over the "NewVRF.Resources.ResourceGif" resource set of the
        /// executing assembly held in g_asm, so g_asm must be initialised before the constructor
        /// body runs, which field initialisers guarantee.
        /// </summary>
        private ResourceManager _rm;
        /// <summary>
        /// Drawing surface for g_Bitmap; it only exists after the bitMap setter has run, so any
        /// drawing call before a bitmap is assigned has no Graphics to draw on.
        /// </summary>
        private Graphics _g;
        private Bitmap g_Bitmap;
        /// <summary>
        /// Each of these six arrays holds three pens of one colour, and the constructor gives index
        /// i a width of i + 1, so index 0 draws 1 pixel wide and index 2 draws 3 pixels wide.
        /// </summary>
        private Pen[] Bluepen = new Pen[3];
        private Pen[] Redepen = new Pen[3];
        private Pen[] Greenpen = new Pen[3];
        private Pen[] Whitepen = new Pen[3];
        private Pen[] Graypen = new Pen[3];
        private Pen[] Blackpen = new Pen[3];
        private Pen LiteBluePen;
        private Pen MagentaPen;
        private Pen CyanPen;
        /// <summary>
        /// The initialisers on these dashed and plain pens are replaced in the constructor by pens
        /// with their final widths and dot styles, so the values here are never used for drawing.
        /// </summary>
        private Pen dashBluPen = new Pen(Color.Blue);
        private Pen BlackPen1 = new Pen(Color.Black);
        private Pen dashGreenPen = new Pen(Color.Green);
        private Pen dashMagenta = new Pen(Color.Magenta);
        private Pen dashCyan = new Pen(Color.DarkCyan);
        private Pen dashBlack = new Pen(Color.Black);
        private Font g_fnt7;
        private Font g_fntX;
        private Font g_fntX1;
        private Font g_fntX2;
        private Brush g_Brush;
        private Brush g_WhiteBrush;
        private Brush g_DaishiBrush;
        private Brush g_RedBrush;
        private Brush g_BlackBrush;

        private string gs_Series = "";
        /// <summary>
        /// Two panel widths; initialize_GraphicBias and initialize_GraphicBias_Hr rewrite both
        /// entries and copy the second into gi_Pwidth, while the FM and ML layouts leave this array
        /// alone.
        /// </summary>
        private int[] gi_Daishi = { 360, 490 };
        private int gi_OutdrWidth; // Outdr の横幅
        private int gi_Outdrheight; // Outdrの高さ
        private int gi_IndrWidth; // ML専用 IndoorRのの横幅
        private int gi_Indrheight; // ML専用 Indoorの高さ
        /// <summary>
        /// Layout offsets shared by all drawing code; they are zero until one of the
        /// initialize_GraphicBias variants assigns them, so one of those must be called before
        /// drawing.
        /// </summary>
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
        private int gi_ML_UnitWidth;
        private int gi_HNzlX;
        private int gi_HNzlY;

        /// <summary>
        /// Scratch buffers shared between drawing steps; they hold no state that survives between
        /// public calls in the code shown here.
        /// </summary>
        private List<Point> gp_Nzl = new List<Point>();
        private double[] gd_PosX = new double[4];
        private double[] gd_PosY = new double[4];
        private string[] gs_Data = new string[4];
        private int[] gi_Param = new int[4];
        // ****************************
        // * パーサ便箋
        // ****************************
        private CustomTool.IndoorWiredUnit g_AplFstIndrUnit;
        // ****************************
        // * 室内機结线代码
        // ****************************
        private int gi_OutdrNos;
        private string gs_OutdrIdx = "";
        private string gs_OutDR_Model = "";
        private int gi_WiredAuto;
        /// <summary>
        /// Starts at -1, which is not one of the listed status codes; NoRcPermit also puts it back
        /// to -1 before rechecking FM remote controllers.
        /// </summary>
        private int gi_WrngErr = -1;
        // *********************************
        // * エラーステータス
        // * 0:Normal  1:台数超
        // * 2:室内機Type false
        // * 16:リモコン台数超((過)
        // *********************************
        private string gs_Y1Y2Y3 = "";
        private string gs_x1x2 = "";
        private string gs_LN = "";
        private string gs_Ps1 = "";
        private string gs_Ps2 = "";
        private string gs_L1L2L3N = "";
        private string gs_Braker = "";
        private string gs_SmlMLCblSize = "";
        /// <summary>
        /// Read by DXF output to lay wiring out in columns (1) or rows (2); the constructor sets it
        /// back to 1 and DXF_WiringKind changes it.
        /// </summary>
        private int gi_WrngKind = 1; // DXF用 1:Col. 2:Row
        private int gi_MxIndooNos = 5;

        // *********************************
        // * RC最大台数
        // *********************************
        private int gi_RCMaxNos = 2;
        private int[] gi_errRCMaxNos = { 4, 2 };

        // *********************
        // * Wired Information
        // *********************
        private CustomTool.IndoorWiredUnit[] g_IndrUnit;
        // ************************************************
        // * ステータスやＨＲのためのワイヤードグループ情報
        // ************************************************
        private System.Data.DataView g_dtViwIndr;
        /// <summary>
        /// Indexed as [row, indoor index] with two rows per indoor unit, matching the [2, n]
        /// snapshots taken by BackUp2Prv, so its second dimension must cover every row of
        /// g_dtViwIndr.
        /// </summary>
        private CustomTool.RemoconUnit[,] g_RCUnit;
        private CustomTool.BranchBox[] g_BranchBox;
        private List<WireGroup> g_WiredGroup = new List<WireGroup>();
        // ******************
        // * Option Unit
        // ******************
        private System.Collections.Generic.List<System.Collections.Generic.List<CustomTool.RcOptionUnit>> g_OptionUnits = new System.Collections.Generic.List<System.Collections.Generic.List<CustomTool.RcOptionUnit>>();
        // ******************
        // * Network Remocon
        // ******************
        private CustomTool.IndoorWiredUnit[] g_NWUnit;
        // ***********************
        // * DataTable Outdoor
        // ***********************
        private DataRow gdtRow_Outdoor;
        /// <summary>
        /// Set only through the WirigOuters property; it stays null until that property is
        /// assigned.
        /// </summary>
        private List<DataRow> gLst_WrngOutrs;
        // ****************************
        // * Simulatenous Multi Mode
        // ****************************
        private int gi_LeakPWNos;

        // 2012/07/20
        // **************************************
        // * Undo Index and Global Status Infos
        // **************************************
        private int g_HistPointer;
        /// <summary>
        /// Parallel undo lists: entry k of g_IndrHist and entry k of g_RCHist form one snapshot,
        /// and g_HistPointer indexes both, so every add or remove must touch the two lists
        /// together.
        /// </summary>
        private List<structWiredUnit[]> g_IndrHist;
        private List<structRCUnit[,]> g_RCHist;

        // 2017/08/18
        // ***********
        // * for DXF
        // ***********
        private bool gb_DXFMode;
        /// <summary>
        /// Reset to 0 by the constructor and by every initialize_GraphicBias variant, so each
        /// layout starts numbering DXF entities from 0.
        /// </summary>
        private long gl_DXFSeqNo;
        private int gi_IndrBoxWidth;
        private int gi_IndoorBoxSpace;

        // 2018/05/21 for Transmission
        // *****************************
        private int gi_drawType = 0; // 0:ML, 1:共通線トランス 2:専用線トランス 3:SimulMode
        private int gi_HrFlag = 0;
        /// <summary>
        /// Maximum MCA taken from the series table and replaced by the project's tp_MaxMCA when a
        /// project total-power row exists.
        /// </summary>
        private double gd_MaxMCA;
        private CustomTool.RBPipeUnit[] g_RbUnit;
        private double[] gd_Rbcapa;
        private int gi_Rbwidth;
        private int gi_Rbheight;
        private int gi_RbImgHeight;
        //2019/12/17 6番目と10番目に接続されるか調べる
        private int[] gi_RbCnnctIdx;

        private int gi_rmFstidx;
        private int gi_rmLstidx;
        private int gi_rmLstItem;
        private int gi_LineMode; // 2:RC接続  3:IC接続

        // 2020/09/18 for DX
        // *****************************
        private bool gb_NoRc_Permit;

        // 2020/12/25 for DX
        // ***************************
        private bool gb_IncludeDXK;

        // 2020/12/25 for DX
        // ***************************
        private bool gb_ReportVRF;

        //2020/11/12 DX同時マルチ
        private int gi_SmlMLFlag;
        private int gi_SmlBiasX;

        //2022/06/14
        private DataTable gdt_IndoorRcLine;
        private DataTable gdt_IndrOptn;

        //2022/07/14
        private bool gb_PSSneed;

        //2022/09/06
        // *****************************
        // * for Network
        // *****************************
        private List<DataRow> gLst_Network;
        private CustomTool.RemoconUnit[,] g_NWRCUnit;

        //2022/09/29 MultiPort Indoor Unit
        // *****************************
        // * for MultiPort
        // *****************************
        private bool gb_multiPort_Indr;

        /// <summary>
        /// An empty table created with the object and reachable from the rest of the assembly;
        /// nothing in this part of the class fills it.
        /// </summary>
        internal DataTable shutoffIndoor_ = new DataTable();

        /// <summary>
        /// Creates every pen, font and brush once for the object's lifetime and starts with an
        /// empty undo history, pointer 0, DXF mode off and column wiring (kind 1).
        /// </summary>
        public DrawWiring()
        {
            _rm = new ResourceManager("NewVRF.Resources.ResourceGif", g_asm);
            // Bluepen.Length is 3 and all six colour arrays have the same length, so one loop
            // fills them all.
            for (int i = 0; i < Bluepen.Length; i++)
            {
                Bluepen[i] = new Pen(Color.Blue, i + 1);
                Redepen[i] = new Pen(Color.Red, i + 1);
                Greenpen[i] = new Pen(Color.Green, i + 1);
                Whitepen[i] = new Pen(Color.White, i + 1);
                Graypen[i] = new Pen(Color.Gray, i + 1);
                Blackpen[i] = new Pen(Color.Black, i + 1);
            }
            LiteBluePen = new Pen(Color.LightBlue, 3);
            dashBluPen = new Pen(Color.Blue, 2);
            dashBluPen.DashStyle = DashStyle.Dot;
            BlackPen1 = new Pen(Color.Black, 1);
            dashGreenPen = new Pen(Color.Green, 1);
            dashGreenPen.DashStyle = DashStyle.Dot;
            MagentaPen = new Pen(Color.Magenta, 2);
            dashMagenta = new Pen(Color.Magenta, 2);
            dashMagenta.DashStyle = DashStyle.Dot;
            CyanPen = new Pen(Color.Cyan, 2);
            dashCyan = new Pen(Color.Cyan, 2);
            dashCyan.DashStyle = DashStyle.Dot;
            dashBlack = new Pen(Color.Black, 2);
            dashBlack.DashStyle = DashStyle.Dot;
            // Four Arial fonts from 6 pt regular up to 11 pt bold, used for the different label
            // sizes.
            g_fnt7 = new Font("Arial", 6, FontStyle.Regular);
            g_fntX = new Font("Arial", 7, FontStyle.Regular);
            g_fntX1 = new Font("Arial", 8, FontStyle.Bold);
            g_fntX2 = new Font("Arial", 11, FontStyle.Bold);
            g_Brush = new SolidBrush(Color.Blue);
            g_WhiteBrush = new SolidBrush(Color.White);
            g_RedBrush = new SolidBrush(Color.Red);
            // Light blue fill for the panel background.
            g_DaishiBrush = new SolidBrush(Color.FromArgb(220, 240, 255));
            g_BlackBrush = new SolidBrush(Color.Black);
            g_HistPointer = 0;
            g_IndrHist = new List<structWiredUnit[]>();
            g_RCHist = new List<structRCUnit[,]>();
            gl_DXFSeqNo = 0;
            gb_DXFMode = false;
            gi_WrngKind = 1;
        }

        /// <summary>
        /// Standard layout: 360 and 490 panel widths, with gi_Pwidth taking the second (490).
        /// Indoor units sit 40 pixels in, or 65 for the SN series, whose check reads Utils._Series
        /// rather than gs_Series.
        /// </summary>
        public void initialize_GraphicBias()
        {
            gi_Daishi[0] = 360;
            gi_Daishi[1] = 490;
            gi_OutdrWidth = 85;
            gi_Outdrheight = 65;
            gi_BiasX = 200;
            gi_BiasY = 5;
            gi_BiasIndrX = 40;
            if (Utils._Series == enm_Series.SN.ToString())
                gi_BiasIndrX = 65;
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

        /// <summary>
        /// Heat-recovery layout: it widens the panels to 400/530, moves the indoor column to x 300
        /// with an 80 pixel indoor offset, and sizes the branch (Rb) boxes; gi_Rbheight is
        /// gi_PHeight - 5, so 65 - 5 = 60.
        /// </summary>
        public void initialize_GraphicBias_Hr()
        {
            gi_Daishi[0] = 400;
            gi_Daishi[1] = 530;
            gi_OutdrWidth = 85;
            gi_Outdrheight = 65;
            gi_BiasX = 300;
            gi_BiasY = 5;
            gi_BiasIndrX = 80;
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
            gi_Rbheight = gi_PHeight - 5;
            gi_RbImgHeight = 39;
        }

        /// <summary>
        /// FM layout: it sets a fixed 350 pixel panel width and a 52 pixel row height and leaves
        /// gi_Daishi unchanged from the last layout that set it.
        /// </summary>
        public void initialize_GraphicBias_FM()
        {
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

        /// <summary>
        /// ML layout: the indoor column is placed after the outdoor unit and the nozzle area, so
        /// gi_BiasX = 50 + 10 + 120 + 20 + 20 * 4 + 30 = 310, and gi_BiasY follows gi_OutDrBiasY
        /// (10).
        /// </summary>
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
            // The order matters: gi_OutDrBiasX, gi_OutdrWidth, gi_ML_UnitWidth, gi_HNzlX and
            // gi_BiasIndrX must already be set by the lines above for this sum to use the ML
            // values.
            gi_BiasX = gi_OutDrBiasX + 10 + gi_OutdrWidth + gi_ML_UnitWidth + gi_HNzlX * 4 + gi_BiasIndrX;
            gi_BiasY = gi_OutDrBiasY;
            gi_IndoorBoxSpace = 8;
            gi_IndrBoxWidth = 200;
            gi_OutrBitwn = 70;
            gi_LnBiasX = 8;
            gi_LnBiasY = 8;
            gi_RCBiasY = 10;
            gi_RCBiasX = 50;
            gl_DXFSeqNo = 0;
            gi_AutoPosx = 15;
        }

        //2023/02/10
        public Bitmap bitMap
        {
            get
            {
                return g_Bitmap;
            }
            // Assigning a bitmap replaces the drawing surface with a new Graphics for it, clears
            // it to white and resets the multiport-indoor flag, so every new bitmap starts as a
            // blank page.
            set
            {
                g_Bitmap = value;
                _g = Graphics.FromImage(g_Bitmap);
                _g.FillRectangle(Brushes.White, 0, 0, g_Bitmap.Width, g_Bitmap.Height);

                gb_multiPort_Indr = false;
            }
        }
        public int BiasX
        {
            get
            {
                return gi_BiasX;
            }
        }
        public int BiasY
        {
            get
            {
                return gi_BiasY;
            }
        }
        public int BiasIndrX
        {
            get
            {
                return gi_BiasIndrX;
            }
        }
        public int PHeight
        {
            get
            {
                return gi_PHeight;
            }
        }
        public int Pwidth
        {
            get
            {
                return gi_Pwidth;
            }
        }
        public int OutDrBiasY
        {
            get
            {
                return gi_OutDrBiasY;
            }
            set
            {
                gi_OutDrBiasY = value;
            }
        }
        public int OutdrWidth
        {
            get
            {
                return gi_OutdrWidth;
            }
            set
            {
                gi_OutdrWidth = value;
            }
        }
        public int OutrBitwn
        {
            get
            {
                return gi_OutrBitwn;
            }
            set
            {
                gi_OutrBitwn = value;
            }
        }
        public string Series
        {
            set
            {
                gs_Series = value;
            }
        }

        // 2012/02/25 Modified
        public CustomTool.IndoorWiredUnit FstAplIndrUnit
        {
            // Runs the search on every read and then returns the field it fills, so the result
            // reflects the current wiring state.
            get
            {
                Serch_Applicable_FstIndoor();
                return g_AplFstIndrUnit;
            }
        }

        public int AplIndrUnitNos
        {
            // Recounted by Serch_Applicable_IndoorNos on every read, not cached.
            get
            {
                return Serch_Applicable_IndoorNos();
            }
        }

        // 2020/09/10 追加
        public int LineMode
        {
            set
            {
                gi_LineMode = value;
            }
        }

        public DataRow dtRowOutdoor
        {
            get
            {
                return gdtRow_Outdoor;
            }
            set
            {
                gdtRow_Outdoor = value;
            }
        }
        public CustomTool.IndoorWiredUnit[] IndoorUnits
        {
            get
            {
                return g_IndrUnit;
            }
            set
            {
                g_IndrUnit = value;
            }
        }

        public CustomTool.RemoconUnit[,] RemoConUnit
        {
            get
            {
                return g_RCUnit;
            }
            set
            {
                g_RCUnit = value;
            }
        }

        public CustomTool.BranchBox[] BranchBoxes
        {
            set
            {
                g_BranchBox = value;
            }
        }
        public DataView dtViwIndoor
        {
            get
            {
                return g_dtViwIndr;
            }
            set
            {
                g_dtViwIndr = value;
            }
        }
        public CustomTool.RBPipeUnit[] RbUnit
        {
            // Assigning a non-null array also runs Set_RbMultInfo at once to derive branch-box
            // data; assigning null only clears the field.
            set
            {
                g_RbUnit = value;
                if (g_RbUnit != null)
                {
                    Set_RbMultInfo();
                }
            }
        }
        public double[] RbCapacity
        {
            set
            {
                gd_Rbcapa = value;
            }
        }

        // 2022/06/08
        public int[] RbCnnctIdx
        {
            set
            {
                gi_RbCnnctIdx = value;
            }
        }
        public List<DataRow> WirigOuters
        {
            set
            {
                gLst_WrngOutrs = value;
            }
        }

        public bool ReportVRF
        {
            set
            {
                gb_ReportVRF = value;
            }
        }
        #region "---------Part0----------"

        #region "Undo / HRのためのグラフィック制御"
        // *********************003**********
        // *-----------------------------------------
        // * クリックイベントなどで履歴保存処理関係
        // *-----------------------------------------
        // ****************************
        public int HistPointer
        {
            get
            {
                return g_HistPointer;
            }
            // A non-negative value moves the pointer and immediately restores that snapshot into
            // the live units through DoUndo_Histry, so the value must be less than HistListNos. A
            // negative value is clamped to 0 without restoring anything.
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
        public int HistListNos
        {
            get
            {
                return g_IndrHist.Count;
            }
        }
        #endregion
        #endregion

        #region "----------Part1-----------"
        // ******************018**********
        // *-----------------------
        // * 配線状態チェックＧＲ
        // *-----------------------
        // ****************************
        public int WiredAuto
        {
            get
            {
                return gi_WiredAuto;
            }
            // Acts only when the value changes: the new value is written to the outdoor row's
            // WiredAuto column, and the auto-address line is redrawn only on screen (not DXF) and
            // only for draw type 0.
            set
            {
                if (gi_WiredAuto != value)
                {
                    gi_WiredAuto = value;
                    Utils._dtRowOutdoor["WiredAuto"] = gi_WiredAuto;
                    if (!gb_DXFMode && gi_drawType == 0)
                    {
                        drawAutoAdressLine(gi_WiredAuto);
                    }
                }
            }
        }
        public int RCBiasX
        {
            get
            {
                return gi_RCBiasX;
            }
            set
            {
                gi_RCBiasX = value;
            }
        }
        public int RCBiasY
        {
            get
            {
                return gi_RCBiasY;
            }
            set
            {
                gi_RCBiasY = value;
            }
        }
        public List<System.Collections.Generic.List<CustomTool.RcOptionUnit>> OptionUnits
        {
            set
            {
                g_OptionUnits = value;
            }
        }

        private int gi_xRCBtween = 8;
        private int gi_yRCBias = 20;
        public int RCBtween
        {
            get
            {
                return gi_xRCBtween;
            }
        }
        public int RCBias_y
        {
            get
            {
                return gi_yRCBias;
            }
        }

        public int WiringErr
        {
            get
            {
                return gi_WrngErr;
            }
        }

        private string gs_WifiADPName = "";
        public string WifiADPName
        {
            get
            {
                return gs_WifiADPName;
            }
        }
        private string gs_DsgnRCName = "";
        public string DesignRCName
        {
            get
            {
                return gs_DsgnRCName;
            }
        }

        // **************************************
        // * for Dxfのためのプロパティー
        // **************************************
        public bool DXFMode
        {
            set
            {
                gb_DXFMode = value;
            }
        }
        public int DXF_WiringKind
        {
            set
            {
                gi_WrngKind = value;
            }
        }
        public int IndoorBoxWidth
        {
            get
            {
                return gi_IndrBoxWidth;
            }
        }
        public int IndoorBoxSpace
        {
            get
            {
                return gi_IndoorBoxSpace;
            }
        }

        // **********************************************
        // * ｹｰｽ1:ネットワークが使用する場合
        // * ｹｰｽ2:Master Remoconがない場合
        // **********************************************
        public int HtrcvyFlag
        {
            set
            {
                gi_HrFlag = value;
            }
        }
        public int RCMaxNos
        {
            get
            {
                return gi_RCMaxNos;
            }
        }
        public int[] errRCMaxNos
        {
            get
            {
                return gi_errRCMaxNos;
            }
        }

        // ******************************
        // * DX_Certify
        // ******************************
        public bool NoRcPermit
        {
            // Acts only on a change. It writes 1 or 0 to the outdoor row's DelFlag column, then
            // redraws only on screen and only when gi_LineMode is 2.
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
                    if (!gb_DXFMode && gi_LineMode == 2)
                    {
                        // Picks the redraw path in priority order: heat-recovery transmission
                        // first, then the ML or FM series, then the general wiring drawing.
                        if (gi_HrFlag == 1)
                        {
                            draw_Wiring_transmission();

                        }
                        else if (Utils._Series == enm_Series.ML.ToString())
                        {
                            draw_IndoorPicture_ML(false);
                        }
                        else if (Utils._Series == enm_Series.FM.ToString())
                        {
                            // The error status is reset before the FM remote-controller check so
                            // that the check starts from no result.
                            gi_WrngErr = -1;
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

        // 2020/11/12 DX同時マルチ
        public int SimulMult
        {
            get
            {
                return gi_SmlMLFlag;
            }
            // Flags 2 and 3 shift the drawing right by 110 pixels, and any other flag gives 0; for
            // example, SimulMult = 3 makes SmlBiasX 110.
            set
            {
                gi_SmlMLFlag = value;
                gi_SmlBiasX = 0;
                if (gi_SmlMLFlag == 2 || gi_SmlMLFlag == 3)
                    gi_SmlBiasX = 110;
            }
        }
        public int SmlBiasX
        {
            get
            {
                return gi_SmlBiasX;
            }
        }
        // 2022/06/18
        public DataTable IndoorOption
        {
            set
            {
                gdt_IndrOptn = value;
            }
        }
        public DataTable IndoorRcLine
        {
            get
            {
                return gdt_IndoorRcLine;
            }
        }


        public bool PressSensorKit
        {
            set
            {
                gb_PSSneed = value;
            }
        }

        public List<DataRow> List_Network
        {
            set
            {
                gLst_Network = value;
            }
        }
        public int NetworkNos
        {
            // Reads the list set by List_Network, so that property must be assigned before this is
            // read.
            get
            {
                return gLst_Network.Count;
            }
        }
        public CustomTool.IndoorWiredUnit[] NetwrkUnit
        {
            set
            {
                g_NWUnit = value;
            }
        }
        public CustomTool.RemoconUnit[,] NWRCUnit
        {
            get
            {
                return g_NWRCUnit;
            }
            set
            {
                g_NWRCUnit = value;
            }
        }
        #endregion

        #region "------Part2----------"

        // 2020/11/12 DX同時マルチ  レイアウト等を追加記載
        // 2020/12/24 DX Certify  #3823 13DXKの配線設定変更
        private void set_drawTypePs(string ps_Outdr_Type)
        {
            // When no series row matches, every series-derived field keeps its previous value.
            DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Series(gs_Series, ps_Outdr_Type);
            if (dt.Rows.Count > 0)
            {
                gi_drawType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[0]["drawType"].ToString());
                gs_Y1Y2Y3 = dt.Rows[0]["y1y2y3"].ToString();
                gs_x1x2 = dt.Rows[0]["x1x2"].ToString();
                gs_LN = dt.Rows[0]["LN"].ToString();
                gd_MaxMCA = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["MaxMCA"].ToString());
                gs_L1L2L3N = dt.Rows[0]["param1"].ToString();
                gi_LeakPWNos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[0]["param2"].ToString());
                Utils.WriteLog($"台数制限 (param2) gi_LeakPWNos = {gi_LeakPWNos} ps_Outdr_Type = {ps_Outdr_Type}", false);
                // A 0 in param2 means the table sets no limit, so a large count is used and no
                // real number of units can exceed it.
                if (gi_LeakPWNos == 0)
                    gi_LeakPWNos = 10000;

                gs_Braker = dt.Rows[0]["Breaker"].ToString();
                gs_SmlMLCblSize = dt.Rows[0]["PS1"].ToString();
            }
            // gs_Ps1 and gs_Ps2 are only assigned here, so without a project row they keep
            // whatever they held before.
            DataRow dtr = CFW.get_Wiring_Project_TtlPower(gs_Series, ps_Outdr_Type);
            if (dtr != null)
            {
                Utils.WriteLog("台数制限  D_Project_TtlPowerにデータがあるため、接続台数上限を再取得する", false);
                gd_MaxMCA = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtr["tp_MaxMCA"].ToString());
                // The breaker value is stored with the eum_Amp.A name appended to the number from
                // the table.
                gs_Braker = dtr["tp_Breaker"].ToString() + eum_Amp.A.ToString();
                gs_Ps1 = dtr["Cable_Size1"].ToString();
                gs_Ps2 = dtr["tp_Voltage"].ToString();

                int pi_Current_Leackage = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtr["tp_Current_Leakage"].ToString());
                // The leakage-based indoor limit replaces the series param2 limit completely, even
                // when it is larger.
                gi_LeakPWNos = Calc_Leakage_Indoor_Nos(pi_Current_Leackage);

                Utils.WriteLog($"台数制限 (M_LeakageBreaker) gi_LeakPWNos = {gi_LeakPWNos} ps_Outdr_Type = {ps_Outdr_Type}", false);

            }
        }

        // 2020/12/24 追加 M_LeakageBreakerを参照し、DBのCnnctIndr_MaxNosを参照する。
        private int Calc_Leakage_Indoor_Nos(int pi_Current_Leakage)
        {
            int min = 10000;
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Current_Leakage(gs_Series, pi_Current_Leakage, g_dtViwIndr[i]["INDR_Type"].ToString());
                if (dt.Rows.Count > 0)
                {
                    int Nos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[0]["CnnctIndr_MaxNos"].ToString());
                    Utils.WriteLog($"台数制限 (Calc_Leakage_Indoor_Nos) wi_LeakPWNos = {Nos} Indr_Type = {g_dtViwIndr[i]["INDR_Type"].ToString()}", false);
                    if (Nos < min)
                        min = Nos;
                }
            }

            return min;
        }



        /// <summary>
        /// Records the current state as a new undo step. It first drops any steps after the
        /// pointer, then copies each indoor unit and its two remote-controller rows, trims the
        /// oldest step if needed, appends, and points at the new last entry. For example, with 5
        /// steps and the pointer at 2 after undoing, steps 4 and 3 are removed, the new snapshot
        /// becomes step 3, and the pointer becomes 3.
        /// </summary>
        public void BackUp2Prv(bool wb_ClickFlg)
        {
            // *********************007**********
            // * Undo後、先と
            // * 変ったら後ろのUndo無効していく
            // *-----------------------------------------
            // * クリックイベントなどで履歴保存処理関係
            // * Undo後、先と変ったら後ろのUndo無効していく
            // *-----------------------------------------
            // ****************************
            // ****************************
            DeleteHistry(g_HistPointer);

            // -------------------------
            // -- バックアップ取得
            // -------------------------
            structWiredUnit[] lo_TempIndrUnit = new structWiredUnit[g_dtViwIndr.Count];
            // Two remote-controller rows per indoor unit, sized from g_dtViwIndr, so g_IndrUnit
            // and g_RCUnit must have at least as many entries as the view has rows.
            structRCUnit[,] lo_TempRCUnit = new structRCUnit[2, g_dtViwIndr.Count];

            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                lo_TempIndrUnit[i] = new structWiredUnit();
                lo_TempIndrUnit[i].Reset();
                lo_TempIndrUnit[i].Text = g_IndrUnit[i].Text;
                lo_TempIndrUnit[i].index = g_IndrUnit[i].index;
                lo_TempIndrUnit[i].IndoorName = g_IndrUnit[i].IndoorName;
                lo_TempIndrUnit[i].Address = g_IndrUnit[i].Address;
                lo_TempIndrUnit[i].INDR_Index = g_IndrUnit[i].INDR_Index;
                lo_TempIndrUnit[i].ImageControl = g_IndrUnit[i].ImageControl;

                // 初期化でない場合以外、クリック情報を保持する
                if (wb_ClickFlg)
                {
                    lo_TempIndrUnit[i].IsClicked = g_IndrUnit[i].IsClicked;
                }
                else
                {
                    lo_TempIndrUnit[i].IsClicked = false;
                }

                lo_TempIndrUnit[i].RcType[0] = g_IndrUnit[i].RcType[0];
                lo_TempIndrUnit[i].RcType[1] = g_IndrUnit[i].RcType[1];


                lo_TempIndrUnit[i].RCGr = g_IndrUnit[i].RCGr;
                lo_TempIndrUnit[i].WireDan = g_IndrUnit[i].WireDan;

                for (int j = 0; j < 2; j++)
                {
                    lo_TempRCUnit[j, i] = new structRCUnit();
                    lo_TempRCUnit[j, i].Text = g_RCUnit[j, i].Text;
                    lo_TempRCUnit[j, i].index = g_RCUnit[j, i].index;
                    lo_TempRCUnit[j, i].subindex = g_RCUnit[j, i].subindex;
                    lo_TempRCUnit[j, i].RCType = g_RCUnit[j, i].RCType;
                    lo_TempRCUnit[j, i].RCTypeName = g_RCUnit[j, i].RCTypeName;
                }
            }

            // -------------------------
            // -- SavingInfo
            // -------------------------
            LimitHistory();

            g_IndrHist.Add(lo_TempIndrUnit);
            g_RCHist.Add(lo_TempRCUnit);
            // The pointer always ends on the snapshot just added, so a following undo step moves
            // back from here.
            g_HistPointer = g_IndrHist.Count - 1;
        }

        private void LimitHistory()
        {
            // Entry 0 is removed from both lists together to keep the same index pointing to the
            // same snapshot in each.
            if (g_HistPointer > 50)
            {
                g_IndrHist.RemoveAt(0);
                g_RCHist.RemoveAt(0);
            }
        }

        /// <summary>
        /// Clears the whole history and stores the present state as step 0 with all click flags
        /// off, so the units must already be filled when this is called.
        /// </summary>
        public void initHistory()
        {
            DeleteHistry();
            BackUp2Prv(false);
        }


        /// <summary>
        /// Removes every step after the given index, working from the end so that the remaining
        /// indices stay valid. A negative index, or an index at or past the last step, removes
        /// nothing, and the pointer itself is not changed.
        /// </summary>
        public void DeleteHistry(int pi_Pointer)
        {
            if (!(pi_Pointer < 0))
            {
                if (g_IndrHist.Count - 1 > pi_Pointer)
                {
                    for (int i = g_IndrHist.Count - 1; i > pi_Pointer; i--)
                    {
                        g_IndrHist.RemoveAt(i);
                        g_RCHist.RemoveAt(i);
                    }
                }
            }
        }

        // *-----------------------------------------
        // * クリックイベントなどで履歴保存処理関係
        // * Undo後、先と変ったら後ろのUndo無効していく
        // *-----------------------------------------
        // ****************************
        private void DeleteHistry()
        {
            for (int i = g_IndrHist.Count; i > 0; i -= 1)
            {
                g_IndrHist.RemoveAt(i - 1);
                g_RCHist.RemoveAt(i - 1);
            }
            g_HistPointer = 0;
        }

        /// <summary>
        /// Copies the snapshot at g_HistPointer back into the live indoor and remote-controller
        /// units field by field, restoring the click flag last. It then calls makeRCGrInfo so that
        /// group information is rebuilt from the restored state. The loop runs over
        /// g_dtViwIndr.Count, so the view must have the same number of rows as when the snapshot
        /// was taken.
        /// </summary>
        private void DoUndo_Histry()
        {
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                g_IndrUnit[i].Text = g_IndrHist[g_HistPointer][i].Text;
                g_IndrUnit[i].index = g_IndrHist[g_HistPointer][i].index;
                g_IndrUnit[i].IndoorName = g_IndrHist[g_HistPointer][i].IndoorName;
                g_IndrUnit[i].Address = g_IndrHist[g_HistPointer][i].Address;
                g_IndrUnit[i].INDR_Index = g_IndrHist[g_HistPointer][i].INDR_Index;
                g_IndrUnit[i].ImageControl = g_IndrHist[g_HistPointer][i].ImageControl;
                g_IndrUnit[i].RcType[0] = g_IndrHist[g_HistPointer][i].RcType[0];
                g_IndrUnit[i].RcType[1] = g_IndrHist[g_HistPointer][i].RcType[1];


                g_IndrUnit[i].RCGr = g_IndrHist[g_HistPointer][i].RCGr;
                g_IndrUnit[i].WireDan = g_IndrHist[g_HistPointer][i].WireDan;

                for (int j = 0; j < 2; j++)
                {
                    g_RCUnit[j, i].Text = g_RCHist[g_HistPointer][j, i].Text;
                    g_RCUnit[j, i].index = g_RCHist[g_HistPointer][j, i].index;
                    g_RCUnit[j, i].subindex = g_RCHist[g_HistPointer][j, i].subindex;
                    g_RCUnit[j, i].RCType = g_RCHist[g_HistPointer][j, i].RCType;
                    g_RCUnit[j, i].RCTypeName = g_RCHist[g_HistPointer][j, i].RCTypeName;
                }
                g_IndrUnit[i].IsClicked = g_IndrHist[g_HistPointer][i].IsClicked;
            }
            makeRCGrInfo();
        }
        #endregion
    }

}
