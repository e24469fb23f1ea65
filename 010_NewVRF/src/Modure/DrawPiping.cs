/*
 * Holds the drawing state for a piping diagram and sets up how it is laid out. The constructor
 * builds the pens, brushes and fonts, loads the images and starts the empty history lists. The
 * DrawMode setter, or one of the ML or SN initialisers, fills the sizes and offsets used to place
 * units on the canvas. Outdoor_BiasX and modify_GraphicBias_DxDual adjust some of those values
 * afterwards. The bitMap setter creates the Graphics target and clears it to white, and the
 * properties expose the data views, unit arrays and settings that the drawing code reads. Some
 * setters also do work: HistPointer, PlngthMode, RbOptiont and SimulMult run extra steps when
 * assigned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using NewVRF.CustomTool;
using GalraTra;
using System.Linq.Expressions;

namespace NewVRF.Modure
{
    public partial class DrawPiping
    {

        /// <summary>
        /// Every image the constructor loads by name comes from this resource set.
        /// ResourceManager.GetObject returns null for a name it cannot find, so a missing image
        /// ends up as a null Image instead of raising an error.
        /// </summary>
        private ResourceManager _rm;
        /// <summary>
        /// This field initialiser runs before the constructor body, so the assembly is ready when
        /// _rm is created from it.
        /// </summary>
        private Assembly g_asm = Assembly.GetExecutingAssembly();

        /// <summary>
        /// Stays null until bitMap is assigned. Each assignment replaces it with a new Graphics
        /// over the new bitmap.
        /// </summary>
        private Graphics _g;


        private Bitmap g_Bitmap;
        /// <summary>
        /// gi_BiasX and gi_BiasY are the origin offsets that the initialisers choose for each draw
        /// mode. They are exposed read-only through BiasX and BiasY.
        /// </summary>
        private int gi_BiasX;
        private int gi_BiasY;

        /// <summary>
        /// initialize_GraphicBias sets gi_OutDrBiasX only in modes 0 and 2 and gi_OutDrBiasY only
        /// in modes 1 and 3. In the other modes the value from an earlier call stays in place.
        /// </summary>
        private int gi_OutDrBiasX;
        private int gi_OutDrBiasY;
        private int gi_OutDrBiasX2;

        /// <summary>
        /// gi_Pwidth and gi_PHeight are the spacing between pipe steps, and they change with the
        /// draw mode. The nozzle and header sizes below are worked out from them.
        /// </summary>
        private int gi_Pwidth;
        private int gi_PHeight;
        private int gi_PosBias;

        private int gi_OutrBitwn;
        private int gi_OutdrWidth;
        private int gi_Outdrheight;
        private int gi_SPwidth;

        /// <summary>
        /// Where they are derived, integer division drops the remainder. In draw mode 0, gi_HNzlX =
        /// 94 / 8 = 11.
        /// </summary>
        private int gi_HNzlX;
        private int gi_HNzlY;

        private int gi_outrdNzly;

        private int gi_ML_UnitWidth;

        private int gi_IndrWidth;
        private int gi_Indrheight;

        private IndoorPipeUnit g_AplFstIndrUnit;
        private IndoorPipeUnit g_AplLastIndrUnit;
        /// <summary>
        /// Returned unchanged by ApplicableIndoorNos.
        /// </summary>
        private int gi_AplIndrNos;


        private Image g_SPImage;
        private Image g_PrsKit;
        private int gi_OutdrNos;
        private int gi_OutDR_Type;
        private int gi_Shut_Off_Valve_Kind;
        private int gi_OutdrBox_Width;     //MPD-436 2023-01-27
        private int gi_DCFnoMove;          //MPD-436 2023-01-27
        private int gi_PsKit_width;
        private int gi_OdrIdx;

        /// <summary>
        /// Selects the case in initialize_GraphicBias and initialize_GraphicBias_ML. A value
        /// outside 0 to 3 runs no case, so only the shared sizes are reset.
        /// </summary>
        private int g_DrawMode;

        private Font g_fntX;
        private Font g_fntX1;
        private Font g_fntX2;
        private Font g_fntPP;

        private Brush g_Brush;
        private Brush g_PlngthBrush;
        private Brush g_WhiteBrush;
        private Brush g_RedBrush;
        private Brush g_GreenBrush;
        private Brush g_BlackBrush;
        private Brush g_OrangeBrush;
        private Brush g_GrayBrush;

        private DataRow gdtRow_Outdoor;
        /// <summary>
        /// Null until IndoorUnits is assigned.
        /// </summary>
        private IndoorPipeUnit[] g_IndrUnit = null;
        private DataView g_dtViwIndr;
        private DataView g_dtViwConnect;
        private CommonModule CM = new CommonModule();
        private DataAccess_Class DA = new DataAccess_Class();
        private bool gb_PlngthMode;

        public PictureBox g_pb;
        public DataView gdv_IndrPP = null;
        public DataTable gdt_R32Option = null;
        public DataTable gdt_ShutOff = null;
        public bool gb_SmallMode = false;
        private int g_Engine;
        private UnitConversion uc = new UnitConversion();

        /// <summary>
        /// The index passed to the history undo step. The HistPointer setter turns negative values
        /// into 0.
        /// </summary>
        private int g_HistPointer;
        private int gi_AreaNo;

        /// <summary>
        /// HistListNos reports the count of this list only.
        /// </summary>
        private List<IndoorPipeUnit[]> g_IndrHist;
        private List<RBPipeUnit[]> g_RbHist;
        private List<DataTable> g_RbOptionHist;
        private List<DataRow> gdt_OutdrHist;

        private bool gb_DXFMode;
        private long gl_DXFSeqNo;

        private int gi_Comment;

        /// <summary>
        /// Index 0 goes with the "6" header images and index 1 with the "8" ones. In the
        /// horizontal-pipe modes (0 and 2) the heights are gi_HNzlY times 6 and 8, and the widths
        /// are fixed at 10.
        /// </summary>
        private int[] gi_HderHeight = new int[2];   // 순서대로 V AND H 
        private int[] gi_HderWidth = new int[2];   // 순서대로 V AND H 

        /// <summary>
        /// Slot 0 holds img_header6 and slot 1 holds img_header8, as loaded in the constructor.
        /// </summary>
        private Image[] g_HdrImageV = new Image[2];
        private Image[] g_HdrImageH = new Image[2];
        private Image[] g_HdrImageV_alm = new Image[2];

        /// <summary>
        /// Sized for six entries, the same as g_outdrPLength.
        /// </summary>
        private Point[] g_OutrPPos = new Point[6];
        private int gi_idxi = 0;
        private int gi_kind = 0;            // MPD-795 조합형 때문에 Add.

        private int gi_UpDnBiasX;
        private Point gi_FstSpPt;
        private Point gi_SndSpPt;

        private string[] g_outdrPLength = new string[6];
        string gs_OutdrIdx = "";
        string gs_OutDR_Model = "";

        /// <summary>
        /// The constructor fills index i with a pen of width i + 1, so indexes 0, 1 and 2 give
        /// widths 1, 2 and 3.
        /// </summary>
        private Pen[] Bluepen = new Pen[3];
        private Pen[] Redepen = new Pen[3];
        private Pen[] Orangeepen = new Pen[3];
        /// <summary>
        /// The constructor replaces these three initial pens with a dotted blue pen of width 2, a
        /// black pen of width 2 and a light-gray pen of width 1.
        /// </summary>
        private Pen dashBluPen = new Pen(Color.Blue);
        private Pen BlackPen = new Pen(Color.Black);
        private Pen GrayPen = new Pen(Color.Gray);

        /// <summary>
        /// The constructor replaces this empty table with the one returned by
        /// CM.Make_PipeAvailable_Table.
        /// </summary>
        private DataTable gdt_PPAblTbl = new DataTable();
        //MPD-601 Start
        private string gs_Series = string.Empty;
        /// <summary>
        /// Starts at 1, unlike the other int fields, which start at 0.
        /// </summary>
        private int gi_Position = 1;
        private int gi_IndrOrdr = 0;
        //MPD-601 End

        private double[] gd_PosX = new double[4];
        private double[] gd_PosY = new double[4];
        private string[] gs_Data = new string[4];
        private int[] gi_Param = new int[4];
        /// <summary>
        /// Stays null until BranchType is assigned.
        /// </summary>
        private int[] gi_BranchType;
        /// <summary>
        /// Stays null until IndoorInfo is assigned.
        /// </summary>
        private List<_IndrInfo[]> gl_IndrInfo;

        private double gd_MPpLength;
        private bool gb_ReportVRF;
        private double gd_ActPLength; //2020-04-22
        private int[] gi_BBInfo = new int[4];
        private bool gb_US;

        private DataTable gdt_Reducer = new DataTable();
        private DataTable gdt_ReducerKit = new DataTable();



        // for Heat Recovery Type
        private string[] gs_PortSP = new string[2] { "", "" };


        private Image[] g_HLimg_ML;
        private DataView g_dtViwRbConnect = null;
        private RBPipeUnit[] g_RbUnit = null;
        private RBPipeUnit g_AplFstRbUnit = null;
        private RBPipeUnit g_AplLastRbUnit = null;
        private int gi_Rbwidth;
        private int gi_HrFlag;
        private DataTable gdt_RbOption = null;
        private List<RBPipeUnit> gl_slctIndr = new List<RBPipeUnit>();

        private Image g_DXKImage;
        private Image g_EVKImage;
        private int gi_DXKwidth;
        private int gi_DXKheight;

        private bool gb_doneDel = false;

        // for Simulation PipeConn
        private bool gb_PPSlm_Lq = false;
        private bool gb_PPSlm_AB = false;
        private bool gb_PPSlm_C = false;

        private double gd_Th_Magnification;
        /// <summary>
        /// Five entries, all starting at 1. OutDr_Magnification returns this same array, so any
        /// element a caller changes through it changes here too.
        /// </summary>
        private double[] gd_Outr_Th_Magnification = new double[] { 1, 1, 1, 1, 1 };   //만약...똑같은 batch에서...outdr type A/B/C/D가 한꺼번에 있을 수 있다(특수Outdr가 있을수 있으니)...< 방식 변경>
        private bool gb_MoveMode = false;
        private TriangleControl[] g_Triangle;
        private int gi_SmlMLFlag;
        private int gi_SmlBiasX;
        private Image g_RbSnImage;
        private _PipeDia g_SmlMlDia;
        private Point[] g_DxkPos;
        private _PipeDia g_SmlMlDia_a;
        private _PipeDia g_SmlMlDia_b;

        private bool gb_PSSneed = false;

        // History Table for ShutOff
        private List<ShutOffLenR> gl_shutLR = new List<ShutOffLenR>();


        private Point gp_PSSCmntPos;
        public DataTable gdt_SOCapa = null;

        private bool gb_Donecons = false;

        // 2020 - 11 - 25 MPD - 436  
        double gd_RefCoefIU = 0.0858;
        double gd_RefMax = 5.24;

        /// <summary>
        /// Set in the constructor to centre text both across and down the layout rectangle.
        /// </summary>
        private StringFormat g_strF = new StringFormat();
        private int gi_SOw = 14,
                    gi_SOh = 6,
                    gi_SLn = 42;

        private bool gd_CheckShutOffOnIndr = false; // True => Rebranding Option Active

        private const double gd_RefDel = 0.686;
        // END MPD-436

        private double gd_First_Lngth;


        #region Initializing property
        /// <summary>
        /// _rm must be created before any image lookup. gb_US becomes true only when the
        /// destination code is exactly "US" and otherwise keeps its default of false.
        /// </summary>
        public DrawPiping()
        {
            _rm = new ResourceManager("NewVRF.Resources.ResourceGif", g_asm);

            if (CM.Get_DestinationCD() == "US")
            {
                gb_US = true;
            }

            // The loop uses Bluepen.Length to fill all three arrays, which is only correct because
            // the red and orange arrays are also declared with three slots.
            for (int i = 0; i < Bluepen.Length; i++)
            {
                Bluepen[i] = new Pen(Color.Blue, i + 1);
                Redepen[i] = new Pen(Color.Red, i + 1);
                Orangeepen[i] = new Pen(Color.Orange, i + 1);
            }

            dashBluPen = new Pen(Color.Blue, 2);
            dashBluPen.DashStyle = DashStyle.Dot;

            BlackPen = new Pen(Color.Black, 2);
            GrayPen = new Pen(Color.LightGray, 1);

            g_fntX = new Font("Arial", 7, FontStyle.Regular);
            g_fntX1 = new Font("Arial", 8, FontStyle.Bold);
            g_fntX2 = new Font("Arial", 11, FontStyle.Bold);
            g_fntPP = new Font("Arial", 7, FontStyle.Regular);

            g_Brush = new SolidBrush(Color.Blue);
            g_PlngthBrush = new SolidBrush(Color.Black);
            g_WhiteBrush = new SolidBrush(Color.White);
            g_RedBrush = new SolidBrush(Color.Red);
            g_GreenBrush = new SolidBrush(Color.Green);
            g_BlackBrush = new SolidBrush(Color.Black);
            g_OrangeBrush = new SolidBrush(Color.Orange);
            g_GrayBrush = new SolidBrush(Color.Gray);

            // Any of these lookups can return null if the named resource is missing. The cast
            // passes the null through.
            g_SPImage = (System.Drawing.Image)_rm.GetObject("img_separater");
            g_PrsKit = (System.Drawing.Image)_rm.GetObject("img_PrSrKit");

            g_HdrImageV[0] = (System.Drawing.Image)_rm.GetObject("img_header6");
            g_HdrImageV[1] = (System.Drawing.Image)_rm.GetObject("img_header8");

            g_HdrImageH[0] = (System.Drawing.Image)_rm.GetObject("img_header6_hor");
            g_HdrImageH[1] = (System.Drawing.Image)_rm.GetObject("img_header8_hor");

            g_RbSnImage = (System.Drawing.Image)_rm.GetObject("RB_single_report");

            g_HistPointer = 0;
            g_IndrHist = new List<IndoorPipeUnit[]>();
            g_RbHist = new List<RBPipeUnit[]>();
            g_RbOptionHist = new List<DataTable>();
            gdt_OutdrHist = new List<DataRow>();

            gl_DXFSeqNo = 0;
            gb_DXFMode = false;

            // These two images come from typed resource properties, not from lookups by name
            // through _rm.
            g_DXKImage = Resources.ResourceGif.DXKit;

            g_EVKImage = Resources.ResourceGif.EVKit;

            g_HdrImageV_alm[0] = (Image)_rm.GetObject("img_header6_alm");
            g_HdrImageV_alm[1] = (Image)_rm.GetObject("img_header8_alm");

            gdt_PPAblTbl = CM.Make_PipeAvailable_Table();

            g_strF.Alignment = StringAlignment.Center;
            g_strF.LineAlignment = StringAlignment.Center;

            // 2020 - 11 - 25 MPD - 436  
            gb_Donecons = false;

        }


        #region initialize_GraphicBias()
        /// <summary>
        /// Sets the shared unit sizes first, then the offsets for the current g_DrawMode. It runs
        /// whenever DrawMode is assigned, so it overwrites any earlier adjustments. Modes 1 and 3
        /// leave gi_PosBias, gi_OutDrBiasX, gi_OutDrBiasX2 and gi_Rbwidth as they were.
        /// </summary>
        public void initialize_GraphicBias()
        {
            gi_OutdrWidth = 85;
            gi_Outdrheight = 65;
            gi_SPwidth = 15;
            gi_PsKit_width = 8;

            gi_DXKheight = 10;
            gi_DXKwidth = 24;
            //MPD-436 2023-02-01
            gi_OutdrBox_Width = 125;

            switch (g_DrawMode)
            {
                case 0:
                    gi_BiasX = 280;
                    gi_BiasY = 50;
                    gi_Pwidth = 94;
                    gi_PHeight = 50;
                    gi_PosBias = 10;

                    gi_OutDrBiasX = 0;
                    gi_OutrBitwn = 80;  // MPD-436 
                    gi_UpDnBiasX = 0;

                    // Mode 0 uses horizontal headers: gi_HNzlX = 94 / 8 = 11, and the header
                    // heights are 8 × 6 = 48 and 8 × 8 = 64.
                    gi_HNzlX = gi_Pwidth / 8;
                    gi_HNzlY = 8;

                    gi_HderWidth[0] = 10;
                    gi_HderWidth[1] = 10;
                    gi_HderHeight[0] = gi_HNzlY * 6;
                    gi_HderHeight[1] = gi_HNzlY * 8;

                    gi_OutDrBiasX2 = 90;
                    gi_Rbwidth = 120;
                    break;
                case 1:
                    gi_BiasX = 100;
                    gi_BiasY = 170;
                    gi_Pwidth = 90;
                    gi_PHeight = 85;
                    gi_OutDrBiasY = 2;
                    gi_OutrBitwn = 90;   // MPD-436 
                    gi_UpDnBiasX = 0;

                    gi_HNzlX = 8;
                    // Mode 1 turns the header vertical: gi_HNzlY = 85 / 8 = 10, and the header
                    // widths are 8 × 6 = 48 and 8 × 8 = 64.
                    gi_HNzlY = gi_PHeight / 8;
                    gi_HderWidth[0] = gi_HNzlX * 6;
                    gi_HderWidth[1] = gi_HNzlX * 8;
                    gi_HderHeight[0] = 10;
                    gi_HderHeight[1] = 10;
                    break;
                case 2:
                    gi_BiasX = 250;
                    gi_BiasY = 50;
                    gi_Pwidth = 40;
                    gi_PHeight = 20;
                    gi_PosBias = 10;

                    gi_OutDrBiasX = 5;
                    gi_OutrBitwn = 70;
                    gi_UpDnBiasX = 0;

                    // Mode 2 is the smaller form of mode 0: gi_HNzlX = 40 / 8 = 5, and the header
                    // heights are 30 and 40.
                    gi_HNzlX = gi_Pwidth / 8;
                    gi_HNzlY = 5;
                    gi_HderWidth[0] = 10;
                    gi_HderWidth[1] = 10;
                    gi_HderHeight[0] = gi_HNzlY * 6;
                    gi_HderHeight[1] = gi_HNzlY * 8;

                    gi_OutDrBiasX2 = 70;
                    gi_Rbwidth = 120;
                    break;
                case 3:
                    gi_BiasX = 80;
                    gi_BiasY = 170;
                    gi_Pwidth = 50;
                    gi_PHeight = 40;
                    gi_OutDrBiasY = 10;
                    gi_OutrBitwn = 90; // MPD-436 
                    gi_UpDnBiasX = 0;

                    gi_HNzlX = 5;
                    gi_HNzlY = 5;

                    // Mode 3 is the smaller form of mode 1, with header widths 5 × 6 = 30 and 5 ×
                    // 8 = 40.
                    gi_HderWidth[0] = gi_HNzlX * 6;
                    gi_HderWidth[1] = gi_HNzlX * 8;
                    gi_HderHeight[0] = 10;
                    gi_HderHeight[1] = 10;
                    break;
            }
            // Resets the DXF sequence counter each time the layout is reinitialised.
            gl_DXFSeqNo = 0;
        }

        /// <summary>
        /// Overrides only the origin and pipe spacing. Every other layout field keeps the values
        /// from the last initialiser.
        /// </summary>
        public void initialize_GraphicBias_DeletForm()
        {
            gi_BiasX = 10;
            gi_BiasY = 50;
            gi_Pwidth = 5;
            gi_PHeight = 20;
        }
        /// <summary>
        /// Widens the left margin and the outdoor offsets. It must be called after the DrawMode
        /// assignment, because that setter would overwrite these values.
        /// </summary>
        public void Outdoor_BiasX()
        {
            gi_BiasX = 350;
            gi_OutDrBiasX2 = 160;
            gi_UpDnBiasX = 80;
        }
        /// <summary>
        /// Only modes 0 and 2 get a taller pipe step. Like Outdoor_BiasX, it has to run after
        /// initialisation or it will be overwritten.
        /// </summary>
        public void modify_GraphicBias_DxDual()
        {
            switch (g_DrawMode)
            {
                case 0:
                    gi_PHeight = 80;
                    break;
                case 2:
                    gi_PHeight = 40;
                    break;
            }
        }
        #endregion

        #region initialize_GraphicBias_ML()
        /// <summary>
        /// Sets the layout for the ML drawing. The indoor unit size is set only here.
        /// </summary>
        public void initialize_GraphicBias_ML()
        {
            gi_OutdrWidth = 120;
            gi_Outdrheight = 90;

            gi_IndrWidth = 100;
            gi_Indrheight = 75;

            gi_SPwidth = 15;
            gi_PsKit_width = 8;

            switch (g_DrawMode)
            {
                case 0:
                    gi_OutDrBiasX = 50; // Width War
                    gi_ML_UnitWidth = 20;
                    gi_OutDrBiasX2 = 50; // Outdr + Width War
                    // Adds up the widths to its left: 50 + 120 + 20 + 50 × 2 = 290.
                    gi_BiasX = gi_OutDrBiasX + gi_OutdrWidth + gi_ML_UnitWidth + gi_OutDrBiasX2 * 2;
                    gi_BiasY = 100;
                    gi_Pwidth = 120;
                    gi_PHeight = 80;
                    gi_PosBias = 10;
                    // The spacing between outdoor units is one outdoor height plus a gap: 90 + 5 =
                    // 95.
                    gi_OutrBitwn = gi_Outdrheight + 5;
                    gi_HNzlX = 15;
                    // Mode 0 here does not set gi_HNzlY or the header sizes, so it keeps whatever
                    // an earlier initialiser left in them.
                    break;
                case 1:
                    gi_BiasX = 80;
                    gi_BiasY = 170;
                    gi_Pwidth = 90;
                    gi_PHeight = 85;
                    gi_OutDrBiasY = 10;
                    gi_OutrBitwn = 90; //DC: under bar's length --> spacing
                    gi_HNzlX = 8;
                    gi_HNzlY = gi_PHeight / 8;
                    gi_HderWidth[0] = gi_HNzlX * 6;
                    gi_HderWidth[1] = gi_HNzlX * 8;
                    gi_HderHeight[0] = 10;
                    gi_HderHeight[1] = 10;
                    break;
                case 2:
                    gi_BiasX = 250;
                    gi_BiasY = 50;
                    gi_Pwidth = 40;
                    gi_PHeight = 20;
                    gi_PosBias = 10;

                    gi_OutDrBiasX = 5;
                    gi_OutrBitwn = 70;
                    gi_HNzlX = gi_Pwidth / 8;
                    gi_HNzlY = 5;
                    gi_HderWidth[0] = 10;
                    gi_HderWidth[1] = 10;
                    gi_HderHeight[0] = gi_HNzlY * 6;
                    gi_HderHeight[1] = gi_HNzlY * 8;

                    gi_OutDrBiasX2 = 70;
                    break;
                case 3:
                    gi_BiasX = 80;
                    gi_BiasY = 170;
                    gi_Pwidth = 50;
                    gi_PHeight = 40;
                    gi_OutDrBiasY = 10;
                    gi_OutrBitwn = 90;

                    gi_HNzlX = 5;
                    gi_HNzlY = 5;

                    gi_HderWidth[0] = gi_HNzlX * 6;
                    gi_HderWidth[1] = gi_HNzlX * 8;
                    gi_HderHeight[0] = 10;
                    gi_HderHeight[1] = 10;
                    break;
            }
            gl_DXFSeqNo = 0;
        }
        #endregion

        #region initialize_GraphicBias_SN()
        /// <summary>
        /// Sets one fixed layout for the SN drawing whatever g_DrawMode is. gi_HNzlX = 90 / 8 = 11,
        /// and the header heights are 48 and 64.
        /// </summary>
        public void initialize_GraphicBias_SN()
        {
            gi_OutdrWidth = 85;
            gi_Outdrheight = 65;

            gi_SPwidth = 15;
            gi_PsKit_width = 8;

            gi_BiasX = 320;
            gi_BiasY = 50;
            gi_Pwidth = 90;
            gi_PHeight = 50;
            gi_PosBias = 10;

            gi_OutDrBiasX = 40;
            gi_OutrBitwn = 80;

            gi_HNzlX = gi_Pwidth / 8;
            gi_HNzlY = 8;

            gi_HderWidth[0] = 10;
            gi_HderWidth[1] = 10;
            gi_HderHeight[0] = gi_HNzlY * 6;
            gi_HderHeight[1] = gi_HNzlY * 8;

            gi_OutDrBiasX2 = 90;
            gi_Rbwidth = 40;
            gl_DXFSeqNo = 0;
        }
        #endregion

        /// <summary>
        /// Assigning a bitmap also creates the Graphics used for drawing and paints the whole
        /// bitmap white. It must be assigned before anything is drawn, and Graphics.FromImage
        /// throws if given null.
        /// </summary>
        public Bitmap bitMap
        {
            get { return g_Bitmap; }
            set { g_Bitmap = value; _g = Graphics.FromImage(g_Bitmap); _g.FillRectangle(Brushes.White, 0, 0, g_Bitmap.Width, g_Bitmap.Height); }
        }

        public int BiasX
        {
            get { return gi_BiasX; }
        }

        public int BiasY
        {
            get { return gi_BiasY; }
        }

        public int DrawMode
        {
            get { return g_DrawMode; }
            // Assigning a mode re-runs initialize_GraphicBias straight away, which overwrites the
            // offsets set by the ML, SN or adjustment methods.
            set { g_DrawMode = value; initialize_GraphicBias(); }
        }

        public int PHeight
        {
            get { return gi_PHeight; }
        }
        public int Pwidth
        {
            get { return gi_Pwidth; }
        }

        public int Rbwidth
        {
            get { return gi_Rbwidth; }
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

        public int ApplicableIndoorNos
        {
            get
            {
                return gi_AplIndrNos;
            }
        }

        public IndoorPipeUnit FstAplIndrUnit
        {
            get
            {
                return g_AplFstIndrUnit;
            }
        }

        public DataRow dtRowOutdoor
        {
            get { return gdtRow_Outdoor; }
            set { gdtRow_Outdoor = value; }
        }

        /// <summary>
        /// Gets or sets the array reference itself. The property makes no copy.
        /// </summary>
        public IndoorPipeUnit[] IndoorUnits
        {
            get { return g_IndrUnit; }
            set { g_IndrUnit = value; }
        }

        public DataView dtViwIndoor
        {
            get { return g_dtViwIndr; }
            set { g_dtViwIndr = value; }
        }
        public DataView dtViwConnect
        {
            get { return g_dtViwConnect; }
            set { g_dtViwConnect = value; }
        }

        public DataView dtViwRbConnect
        {
            get { return g_dtViwRbConnect; }
            set { g_dtViwRbConnect = value; }
        }
        public RBPipeUnit[] RbUnits
        {
            get { return g_RbUnit; }
            set { g_RbUnit = value; }
        }
        #endregion



        /// <summary>
        /// Write-only. The stored flag is read elsewhere in the class.
        /// </summary>
        public int HeatRecovery
        {
            set { gi_HrFlag = value; }
        }
        public int OutDrBiasX2
        {
            get { return gi_OutDrBiasX2; }
        }


        public Point FstSpPt
        {
            get { return gi_FstSpPt; }
        }

        public Point SndSpPt
        {
            get { return gi_SndSpPt; }
        }

        public int OutdrNos
        {
            get { return gi_OutdrNos; }
        }
        public string OutdrIdx
        {
            get { return gs_OutdrIdx; }
            set { gs_OutdrIdx = value; }
        }

        public TriangleControl[] TriangleObj
        {
            get { return g_Triangle; }
            set { g_Triangle = value; }
        }


        /// <summary>
        /// For a value of 0 or more, the V2 series first calls Set_HistryPipeLength while the old
        /// pointer is still set. The new pointer is then stored and DoUndo_Histry runs. A negative
        /// value sets the pointer to 0 without calling either method. There is no check against
        /// HistListNos.
        /// </summary>
        public int HistPointer
        {
            get { return g_HistPointer; }
            set
            {
                if (value >= 0)
                {
                    if (Utils._Series == enm_Series.V2.ToString())
                    {
                        Set_HistryPipeLength();
                    }
                    g_HistPointer = value; DoUndo_Histry();
                }
                else
                {
                    g_HistPointer = 0;
                }
            }
        }

        /// <summary>
        /// Counts only the indoor history list.
        /// </summary>
        public int HistListNos
        {
            get { return g_IndrHist.Count; }
        }

        /// <summary>
        /// Stores the flag, then calls disp_AllPipePLength unless DXF mode is on.
        /// </summary>
        public bool PlngthMode
        {
            get { return gb_PlngthMode; }
            set
            {
                gb_PlngthMode = value;

                if (!gb_DXFMode)
                {
                    disp_AllPipePLength();
                }
            }
        }

        /// <summary>
        /// Exposes the array itself, so changes to its elements show up here directly.
        /// </summary>
        public string[] OutdrPLength
        {
            get { return g_outdrPLength; }
            set { g_outdrPLength = value; }
        }
        public string Series
        {
            set { gs_Series = value; }
        }

        public bool DXFMode
        {
            set { gb_DXFMode = value; }
        }

        public int[] BranchType
        {
            set { gi_BranchType = value; }
        }

        public List<_IndrInfo[]> IndoorInfo
        {
            set { gl_IndrInfo = value; }
        }

        public double MainPPLength
        {
            get { return gd_MPpLength; }
        }

        public bool ReportVRF
        {
            set { gb_ReportVRF = value; }
        }

        public double ActPLength  //2020-04-22 설치배관 길이 추가 
        {
            set { gd_ActPLength = value; }
        }
        /// <summary>
        /// Returns the live five-slot array, not a copy.
        /// </summary>
        public double[] OutDr_Magnification //2020-09-29 외부기 center발열량 증가에 따른 추가
        {
            get { return gd_Outr_Th_Magnification; }
        }

        public bool Pipe_Slim_Liquid
        {
            set { gb_PPSlm_Lq = value; }
        }

        public bool Pipe_Slim_AB
        {
            set { gb_PPSlm_AB = value; }
        }

        public bool Pipe_Slim_C
        {
            set { gb_PPSlm_C = value; }
        }

        public Image[] Img_ML
        {
            set { g_HLimg_ML = value; }
        }

        public DataTable RbOptiont
        {
            // Each read calls RbOptiont_Remove_Dummy before returning the table, and each
            // assignment calls RbOption_SetDummy after storing the table.
            get { RbOptiont_Remove_Dummy(); return gdt_RbOption; }
            set { gdt_RbOption = value; RbOption_SetDummy(); }
        }

        public bool Indoor_MoveMode
        {
            set { gb_MoveMode = value; }
        }

        /// <summary>
        /// Sets the horizontal offset for simulation flags 2 and 3. With 5 indoor rows the offset
        /// is 180, with 2 rows it is 110, and any other flag gives 0. The row count is read only
        /// for flags 2 and 3, so dtViwIndoor must already be set or the access throws.
        /// </summary>
        public int SimulMult
        {
            set
            {
                gi_SmlMLFlag = value;
                gi_SmlBiasX = 0;
                if (gi_SmlMLFlag == 2 || gi_SmlMLFlag == 3)
                {
                    gi_SmlBiasX = 110;
                    if (g_dtViwIndr.Count >= 4)
                    {
                        gi_SmlBiasX = 180;
                    }
                }
            }
        }

        public _PipeDia SimulPPInfo
        {
            set { g_SmlMlDia = value; }
        }

        public _PipeDia SimulPPInfo_a
        {
            set { g_SmlMlDia_a = value; }
        }

        public _PipeDia SimulPPInfo_b
        {
            set { g_SmlMlDia_b = value; }
        }

        /// <summary>
        /// Returns the table object itself, which is created empty when the class is built.
        /// </summary>
        public DataTable Reducer
        {
            get { return gdt_Reducer; }
        }

        public bool PressSensorKit
        {
            set { gb_PSSneed = value; }
        }

        public DataTable ReducerKit
        {
            get { return gdt_ReducerKit; }
        }
        public double First_Lngth
        {
            set { gd_First_Lngth = value; }
        }

        /// <summary>
        /// Starts as an empty list. Assigning replaces the list reference.
        /// </summary>
        public List<ShutOffLenR> shutLR
        {
            get { return gl_shutLR; }
            set { gl_shutLR = value; }
        }
    }
}
