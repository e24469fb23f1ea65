/*
 * Holds the drawing state for a wiring diagram: layout offsets and sizes, pens, fonts, brushes,
 * data views and undo/redo history. The constructor builds the pens, fonts and brushes, wraps the
 * indoor and output-address tables in views, switches the database connection and loads SA info
 * for the current series. Either initialize_GraphicBias or initialize_GraphicBias_Hr must then run
 * to fill the layout fields before anything reads them. The two initializers set the same fields
 * to the same values except a few remote-box, power-line and floating-panel sizes, and only the
 * _Hr one sets gi_RbImgHeight. Both add gi_OFFSET_Y to the vertical positions, so set that field
 * before calling them.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Inst_Output.CustomTool;

namespace Inst_Output.Modure {
    public partial class DrawWiringNew {
        CommonModule CM = new CommonModule();
        CF_Wiring CFW = new CF_Wiring();

        Assembly g_asm = Assembly.GetExecutingAssembly();
        /// <summary>
        /// Assigned in the constructor from g_asm. Field initializers run before the constructor
        /// body, so g_asm already holds the executing assembly when the ResourceGif resource set is
        /// opened from it.
        /// </summary>
        ResourceManager _rm;
        Lib.Modure.OfficeClass Office = new Lib.Modure.OfficeClass();
        DataAccess_Class DA = new DataAccess_Class();

        int gi_ImageClmMax = 2;
        int gi_ImageRowMax = 3;

        Graphics _g;
        Bitmap g_Bitmap;
        int gi_OutdrWidth;
        int gi_OutdrHeight;
        /// <summary>
        /// Number of indoor-unit columns used by both initializers for gi_Transmission_Max_X. With
        /// the defaults this gives 25 + 140 * 6 + 50 = 915, so changing it widens or narrows the
        /// transmission line span.
        /// </summary>
        int gi_IndrDrawMax = 6;
        Bitmap _bmp;
        public int gi_Draw_PosY_Max;
        public int gi_DXF_Differ;

        #region Private ビットマップ位置初期化用

        /// <summary>
        /// The layout fields from here down to gi_AutoPosx without an initializer are set by
        /// initialize_GraphicBias or initialize_GraphicBias_Hr. On a fresh instance they hold the
        /// int default 0 until one of those runs.
        /// </summary>
        int gi_PanelOutdrX;
        int gi_PanelOutdrY;
        int gi_PanelWidth;
        int gi_PanelHeight;

        int gi_SpltHeight1;
        int gi_SpltHeight2;
        int gi_OutSpltWidth1;
        int gi_OutSpltWidth2;
        int gi_OutSpltWidth3;

        int gi_TrnsX;
        int gi_OutTrnsSAangleX;
        int gi_OutTrnsSAangleY;
        int gi_OutTrnsRBangleX;
        int gi_OutTrnsRBangleY;
        int gi_OutModuleLinkX;
        int gi_OutrBitwnX;
        int gi_OutrBitwnY;
 
        int gi_SA_OffsetX;
        int gi_SA_BiasX;
        int gi_SA_BiasY;
        int gi_SA_Width;
        int gi_SA_Height;
        int gi_SA_SpltWidth1;
        int gi_SA_OutTrnsX;
        int gi_SA_OtherTrnsY;

        int gi_RB_BiasY;
        int gi_RB_1_NOZL_Width;
        int gi_RB_4_NOZL_Width;
        int gi_RB_Height;
        int gi_RB_SpltWidth1;
        int gi_RB_SpltWidth2;
        int gi_RB_Bitwn_Y;
        int gi_RB_IndoorX;
        int gi_RB_angleX;
        int gi_RB_angleY;
        int gi_RB_TrnsX;
        int gi_RB_TrnsY;
        int gi_RB_OffsetY;
 
        int gi_Indr_BiasX;
        int gi_Indr_BiasY;
        int gi_Indr_Width;
        int gi_Indr_Height;
        int gi_Indr_SpltWidth1;
        int gi_Indr_SpltWidth2;
        int gi_Indr_SpltWidth3;
        int gi_IndrBitwn_X;
        int gi_IndrBitwn_Y;
        int gi_Indr_TrnsX;
        int gi_Indr_TrnsY;
        int gi_Indr_OffsetY;
        int gi_Transmission_Max_X;

        int gi_JuncBox_BiasX;
        int gi_JuncBox_BiasY;
        int gi_JuncBox_Width;
        int gi_JuncBox_Height;
        int gi_JuncBox_SpltWidth1;

        int gi_Cntr_X_Rect;
        int gi_Cntr_BiasY;
        int gi_Cntr_Width;
        int gi_Cntr_Height;
        int gi_Cntr_BitwnX;
        int gi_Cntr_BitwnY;
        int gi_Cntr_X_Line;
        /// <summary>
        /// Both initializers assign 3 and 2 again, so after either one runs the sensor grid is back
        /// to 3 columns by 2 rows even if these were changed in between.
        /// </summary>
        int gi_Cntr_Clms = 3;
        int gi_Cntr_Rows = 2;

        int gi_RC_Indr_OffsetX;
        int gi_RC_Indr_OffsetY;
        int gi_RC_Width;
        int gi_RC_Height;
        int gi_RC_Bitwn;
        int gi_RC_TrnsX;

        int gi_PW_BiasX;
        int gi_PW_RbBiasY;
        int gi_PW_RbHeight;
        int gi_PW_IndrBiasY;
        int gi_PW_IndrHeight;
        int gi_PW_TotalVerX;
 
        int gi_NC_BiasX;
        int gi_NC_BiasY;
        int gi_NC_Width;
        int gi_NC_Height;
        int gi_NC_SpltWidth1;
        int gi_NC_TrnsX;
 
        int gi_Legend_X;
        int gi_Legend_Y;
        int gi_Legend_Width;
        int gi_Legend_Height;
        int gi_Legend_Text_X;
        int gi_Legend_Text_Y;
        int gi_offsetX = 3;
        int gi_offsetY = 6;
        int gi_IndrWidth;
        int gi_Indrheight;
        
        int gi_BiasX;
        int gi_BiasY;
        int gi_BiasIndrX;
        int gi_Pwidth;
        int gi_PHeight;
 
        int gi_OutDrBiasX;
        int gi_OutDrBiasY;
        int gi_LnBiasX;
        int gi_LnBiasY;
        int gi_RCBiasY;
        int gi_RCBiasX;
        int gi_AutoPosx;
        /// <summary>
        /// Neither initializer touches the gi_List_* sizes from here on. They keep these
        /// construction-time values, unlike the bias fields above that are reset on every layout
        /// pass.
        /// </summary>
        int gi_List_SpltHeight = 20;
        int gi_List_SpltWidth = 20;
 
        int gi_List_Cntr_BiasX = 20;
        int gi_List_Cntr_BiasY= 50;
        int gi_List_Cntr_Width = 420;
        int gi_List_Cntr_Height = 360;
        int gi_List_Cntr_SpltWidth1 = 60;
        int gi_List_Cntr_SpltWidth2 = 100;
        int gi_List_Cntr_SpltWidth3 = 80;

        int gi_List_Outdr_Width = 280;
        int gi_List_Outdr_Height = 80;
        int gi_List_Outdr_SpltWidth1 = 80;
        int gi_List_Outdr_SpltWidth2 = 100;
        int gi_List_Outdr_SpltWidth3 = 20;
        int gi_List_Outdr_SpltWidth4 = 80;
        int gi_List_Outdr_BiasX_SN = 30;
        int gi_List_Outdr_Width_SN = 200;
        int gi_List_Outdr_Height_SN = 1220;
        int gi_List_Outdr_SpltWidth1_SN = 100;
        int gi_List_Outdr_SpltWidth2_SN = 30;
        int gi_List_Outdr_Width_ML = 120;
        int gi_List_Outdr_SpltWidth1_ML = 20;
        int gi_List_Outdr_SpltWidth2_ML = 100;

        int gi_List_Indr_Width = 280;
        int gi_List_Indr_Height = 660;
        int gi_List_Indr_SpltWidth1 = 20;
        int gi_List_Indr_SpltWidth2 = 120;
        int gi_List_Indr_BiasX_SN = 250;
        int gi_List_Indr_Width_SN = 200;
        int gi_List_Indr_SpltWidth1_SN = 100;
        int gi_List_Indr_SpltWidth2_SN = 30;
        int gi_List_Indr_BiasX_ML = 160;
        int gi_List_Indr_Width_ML = 120;
        int gi_List_Indr_SpltWidth1_ML = 20;
        int gi_List_Indr_SpltWidth2_ML = 100;

        int gi_List_RB_Width = 160;
        int gi_List_RB_Height = 100;
        int gi_List_RB_SpltWidth1 = 20;
        int gi_List_RB_SpltWidth2 = 120;

        // ﾘﾓｺﾝ
        int gi_List_RC_BiasX = 320;
        int gi_List_RC_Width = 500;
        int gi_List_RC_Height = 500;
        int gi_List_RC_SpltWidth1 = 28;
        int gi_List_RC_SpltWidth2 = 260;
        int gi_List_RC_BiasX_SN = 470;
        int gi_List_RC_Width_SN = 450;
        int gi_List_RC_Height_SN = 640;
        int gi_List_RC_SpltWidth1_SN = 32;
        int gi_List_RC_SpltWidth2_SN = 280;
        int gi_List_RC_BiasX_ML = 440;
        int gi_List_RC_Height_ML = 640;
        int gi_List_OPT_BiasX = 320;
        int gi_List_OPT_Width = 500;
        int gi_List_OPT_Height = 120;
        int gi_List_OPT_SpltWidth1 = 28;
        int gi_List_OPT_SpltWidth2 = 260;

        #endregion

        #region Private Public gi_Width, gi_Height 変えたらあかんよ　絶対値

        public int gi_Width;        // キャンバスサイズ
        public int gi_Height;       // キャンバスサイズ
        #endregion Private

        public string gs_OutdrIdx = "";
        /// <summary>
        /// Both initializers add this to the vertical positions of the outdoor unit, panel, SA, RB,
        /// indoor row and legend. With the default 50, gi_Indr_BiasY becomes 425 + 50 = 475. The
        /// value is copied into those fields when an initializer runs, so a later change has no
        /// effect until an initializer runs again.
        /// </summary>
        public int gi_OFFSET_Y = 50;
        int gi_OutdrIdx;
        int gi_ML_UnitWidth;

        #region Private
        public int gi_TitleIndex;
        #endregion Private

        int gi_Bitwn_Y;

        #region Private Data_Table

        DataView dView_D_Indoor;
        DataView dView_D_Output_Address;
        public string gs_VRF_Index = "";
        public string gs_NodeIdx = "";
        public string gs_NetConv_Index = "";
        System.Data.DataTable wd_SA_Info;
        int gi_VRF_Index = 0;
        bool gb_Serial = false;
        bool gb_NotAdd = false;
        DataTable dTbl_D_SA_Node;
        DataView dView_D_ConnectRBInfo;
        DataView dView_D_VRF_Controller;
        DataView dView_D_VRF_Address;
        DataView dView_D_Wired;
        DataView dView_M_Controller;

        ImageList imageCtrl;
        #endregion Private Data_Table

        #region Private 一時ﾊﾞｯﾌｧ
        bool gb_PrevOutdoor;                            // 新ｼﾘｰｽﾞﾌﾗｸﾞ
        int gi_OutdrNos;                                // 室外機台数

        int gi_WiredAuto;                               // 自動配管ﾌﾗｸﾞ
        #endregion Private

        #region Private Dictionary
        Dictionary<string, int> dictTitle = new Dictionary<string, int>();
        Dictionary<string, int> dictNetConv = new Dictionary<string, int>();
        #endregion Private

        #region Private Pen

        Pen LiteBluePen;

        /// <summary>
        /// In each colour array, index 0, 1 and 2 hold pens of width 1, 2 and 3, built in the
        /// constructor. Select a pen by desired width minus one.
        /// </summary>
        Pen[] Bluepen = new Pen[3];
        Pen[] Redepen = new Pen[3];
        Pen[] Greenpen = new Pen[3];
        Pen[] Cyanpen = new Pen[3];
        Pen[] Whitepen = new Pen[3];
        Pen[] Orangepen = new Pen[3];
        Pen[] Blackpen = new Pen[3];
        Pen[] Magentapen = new Pen[3];
        Pen[] Dark_graypen = new Pen[3];
        Pen[] Light_graypen = new Pen[3];
        Pen[] yellowpen = new Pen[3];
        /// <summary>
        /// The solid pens created here are replaced in the constructor by dotted pens of width 2.
        /// </summary>
        Pen dashBluPen = new Pen(Color.Blue);
        Pen dashLightBluePen = new Pen(Color.LightBlue);
        #endregion Private

        #region Private Font
        Font g_fnt7;
        Font g_fntX;
        Font g_fntX1;
        Font g_fntX2;
        Font g_fntT1;
        Font g_fntT2;
        #endregion Private

        #region Private Brush

        Brush g_Brush;
        Brush g_WhiteBrush;
        Brush g_DaishiBrush;
        Brush g_BlackBrush;
        Brush g_BlueBrush;
        Brush g_RedBrush;
        Brush g_CyanBrush;
        Brush g_GreenBrush;
        #endregion Private

        #region Private 個別定義
        string gs_Series = "";
        DataRow gdtRow_Outdoor;
        List<DataRow> gLst_WrngOutrs;
        List<WireGroup> g_WiredGroup = new List<WireGroup>();
        IndoorWiredUnit[] g_IndrUnit;                   // 室内機制御構造体
        DataView g_dtViwIndr;
        DataView g_dtViwConnect;
        IndoorWiredUnit[] g_IndrUnitW;
        IndoorWiredUnit g_AplFstIndrUnit;                       // 最初に接続する室内機
        double[] gd_PosX = new double[4];
        double[] gd_PosY = new double[4];
        string[] gs_Data = new string[4];
        RemoconUnit[,] g_RCUnit;                         // ﾘﾓｺﾝ制御構造体
        int gi_drawType;                                // 1:配線図、2:室内ユニット名、3:室内機能力
        
        // MCA2023で追加
        double gd_MaxMCA;                               ////ユニットがもつMaxのMCA2023
        int gi_LeakPWNos;
        
        BranchBox[] g_BranchBox;
        int g_HistPointer;
        List<structWiredUnit[]> g_IndrHist;             // 室内機制御構造体
        List<structRCUnit[,]> g_RCHist;                 // ﾘﾓｺﾝ制御構造体

        bool gb_DXFMode;
        /// <summary>
        /// Zeroed in the constructor and again by each initializer, so every layout pass restarts
        /// this sequence at 0.
        /// </summary>
        long gl_DXFSeqNo;

        public int gi_WrngKind = 1;                     // 1 単相用, 2 三相用, 3 三相用Trans, ?
        int gi_IndrBoxWidth;                            // 単相用,三相用,Trans用の１室内機描画にあてる幅
        int gi_IndoorBoxSpace;
        int gi_HrFlag;
        string gs_Y1Y2Y3 = "";
        string gs_x1x2 = "";
        string gs_LN = "";
        string gs_Ps1 = "";
        string gs_Ps2 = "";
        string gs_L1L2L3N = "";
        string gs_Braker = "";
        string gs_Other_ref = "Other cycle";
        string gs_Other_cyc = "Other cycle";

        /// <summary>
        /// The second entry, 490, is copied into gi_Pwidth by both initializers.
        /// </summary>
        int[] gi_Daishi = new int[2] { 360, 490 };

        int gi_MxIndooNos = 5;          // 最大接続室内機台数
        List<Point> gp_Nzl = new List<Point>();         // 分岐ﾎﾞｯｸｽから室内機までの縦線
        int gi_HNzlX;
        int gi_HNzlY;

        RBPipeUnit[] g_RbUnit;                          // RBの配管系統を取り纏める
        double[] gd_Rbcapa;
        int gi_Rbwidth;
        int gi_Rbheight;
        int gi_RbImgHeight;
        int[] gi_RbCnnctIdx;
        int gi_rmFstidx;
        int gi_rmLstidx;
        int gi_rmLstItem;
        int gi_LineMode;
        bool gb_NoRc_Permit = false;
        bool gb_IncludeDXK = false;
        bool gb_ReportVRF = false;
        int gi_WrngErr = -1;
        int gi_RCMaxNos = 2;

        int gi_CRC_Icon_No = 1;
        int gi_PSK_Icon_No = 2;

        int gi_CRC_Optn_ID = -1;
        int gi_PSK_Optn_ID = 100;

        string gs_OutDR_Model = "";

        #region pskInfo:structure
        PskInfo gc_pskInfo;

        #endregion //  pskInfo:structure


        #endregion Private 個別定義

        #region Public

        /// <summary>
        /// Builds all drawing resources first and then touches data. It creates the resource
        /// manager, the pen sets, fonts and brushes, and empty undo/redo history with pointer 0. It
        /// then wraps the indoor and output-address tables in views, switches the connection with
        /// CM.ChangeConnectMDB(0) and queries SA info for Utils._Series into wd_SA_Info. Layout
        /// fields are not set here.
        /// </summary>
        public DrawWiringNew() {
            _rm = new ResourceManager("Inst_Output.Resources.ResourceGif", g_asm);

            // n本の直線Penの作成
            for (int i = 0; i < Bluepen.Length; i++) {
                // i + 1 yields widths 1, 2 and 3 for i = 0..2. The bound comes from Bluepen, and
                // all eleven colour arrays are declared with length 3, so they are filled in step.
                Bluepen[i] = new Pen(Color.Blue, i + 1);
                Redepen[i] = new Pen(Color.Red, i + 1);
                Greenpen[i] = new Pen(Color.Green, i + 1);
                Cyanpen[i] = new Pen(Color.Cyan, i + 1);
                Whitepen[i] = new Pen(Color.White, i + 1);
                Orangepen[i] = new Pen(Color.Orange, i + 1);
                Blackpen[i] = new Pen(Color.Black, i + 1);
                Magentapen[i] = new Pen(Color.Magenta, i + 1);
                Dark_graypen[i] = new Pen(Color.DarkGray, i + 1);
                Light_graypen[i] = new Pen(Color.LightGray, i + 1);
                yellowpen[i] = new Pen(Color.Yellow, i + 1);
            }

            LiteBluePen = new Pen(Color.LightBlue, 3);

            // Both dotted pens are width 2, one dark blue and one light blue, replacing the solid
            // defaults from the field declarations.
            dashBluPen = new System.Drawing.Pen(System.Drawing.Color.Blue, 2);
            dashBluPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            dashLightBluePen = new Pen(Color.LightBlue, 2);
            dashLightBluePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

            g_fnt7 = new Font("Arial", 6, FontStyle.Regular);

            g_fntX = new Font("Arial", 7, FontStyle.Regular);
            g_fntX1 = new Font("Arial", 8, FontStyle.Bold);
            g_fntX2 = new Font("Arial", 11, FontStyle.Bold);
            g_fntT1 = new Font("Arial", 11, FontStyle.Bold);
            g_fntT2 = new Font("Arial", 10, FontStyle.Bold);
            
            // 描画カラーの設定
            g_Brush = new SolidBrush(Color.Blue);
            g_WhiteBrush = new SolidBrush(Color.White);
            // Pale blue fill with RGB 220, 240, 255, distinct from the pure colour brushes below.
            g_DaishiBrush = new SolidBrush(Color.FromArgb(220, 240, 255));
            g_BlackBrush = new SolidBrush(Color.Black);

            g_BlueBrush = new SolidBrush(Color.Blue);
            g_RedBrush = new SolidBrush(Color.Red);
            g_CyanBrush = new SolidBrush(Color.Cyan);
            g_GreenBrush = new SolidBrush(Color.Green);

            g_HistPointer = 0;  // Undo/Redo記録数ポインタ
            g_IndrHist = new List<structWiredUnit[]>();        // 室内機記録を持つ　初期化
            g_RCHist = new List<structRCUnit[,]>();            // リモコン記録を持つ　初期化

            gl_DXFSeqNo = 0;
            gb_DXFMode = false;
            gi_WrngKind = 1;

            // A DataView reads its table's rows live, so rows added to Utils.dTbl_D_Indoor or
            // Utils.dTbl_D_Output_Address after construction still show through these views.
            dView_D_Indoor = new DataView(Utils.dTbl_D_Indoor);
            //機種名取得の為、固定に
            dView_D_Output_Address = new DataView(Utils.dTbl_D_Output_Address);
            
            // The connection switch comes before the SA info query on the next line, and the query
            // result is stored for the life of this instance.
            CM.ChangeConnectMDB(0);     // MDBへつなぐ
            wd_SA_Info = ClsSTC_GLB.STC_GLB.mgo_Dba.get_D_SA_InfoData(Utils._Series);

        }

        #endregion Public

        #region 座標初期化

        /// <summary>
        /// Sets every layout offset and size for the standard diagram. Later assignments use values
        /// set earlier in this method, so the order of statements matters. It overwrites any
        /// earlier layout, including one from initialize_GraphicBias_Hr, except gi_RbImgHeight,
        /// which it leaves alone.
        /// </summary>
        public void initialize_GraphicBias() {
            gi_OutDrBiasX = 25;
            // With the default gi_OFFSET_Y of 50, the outdoor unit's top sits at 90.
            gi_OutDrBiasY = 40 + gi_OFFSET_Y;
            gi_OutdrWidth = 100;
            gi_OutdrHeight = 120;

            gi_PanelOutdrX = 10;
            gi_PanelOutdrY = 10 + gi_OFFSET_Y;
            gi_PanelHeight = 165;

            gi_SpltHeight1 = 20;
            gi_SpltHeight2 = 40;
            gi_OutSpltWidth1 = 50;
            gi_OutSpltWidth2 = 35;
            gi_OutSpltWidth3 = 40;

            gi_OutrBitwnX = 120;
            gi_OutrBitwnY = 0;
            gi_TrnsX = 10;

            gi_OutTrnsSAangleX = 30;
            gi_OutTrnsSAangleY = 25;
            gi_OutTrnsRBangleX = 20;
            gi_OutTrnsRBangleY = 105;

            gi_OutModuleLinkX = 75;

            gi_SA_OffsetX = 20;
            // The vertical bands with the default offset are SA at 110, RB at 285 and indoor units
            // at 475, set on the following lines.
            gi_SA_BiasY = 60 + gi_OFFSET_Y;
            gi_SA_Width = 114;
            gi_SA_Height = 80;
            gi_SA_SpltWidth1 = 38;
            gi_SA_OutTrnsX = 50;
            gi_SA_OtherTrnsY = 40;

            gi_RB_BiasY = 235 + gi_OFFSET_Y;
            gi_RB_1_NOZL_Width = 114;
            gi_RB_4_NOZL_Width = 184;
            // Remote-box height is 60 here and 80 in initialize_GraphicBias_Hr.
            gi_RB_Height = 60;
            gi_RB_SpltWidth1 = 38;
            gi_RB_SpltWidth2 = 76;
            gi_RB_Bitwn_Y = 370;
            gi_RB_IndoorX = 10;
            gi_RB_angleX = 10;
            gi_RB_angleY = 18;
            gi_RB_TrnsX = 50;
            gi_RB_TrnsY = 38;
            gi_RB_OffsetY = 0;

            gi_Indr_BiasX = 25;
            gi_Indr_BiasY = 425 + gi_OFFSET_Y;
            gi_Indr_Width = 114;
            gi_Indr_Height = 80;
            gi_Indr_SpltWidth1 = 38;
            gi_IndrBitwn_X = 140;
            gi_IndrBitwn_Y = 215;
            gi_Indr_TrnsX = 8;
            gi_Indr_TrnsY = 8;
            gi_Indr_OffsetY = 0;
            // Must follow the gi_OutDrBiasX and gi_IndrBitwn_X assignments above: 25 + 140 * 6 +
            // 50 = 915.
            gi_Transmission_Max_X = gi_OutDrBiasX + gi_IndrBitwn_X * gi_IndrDrawMax + 50;

            //配線ｸﾞﾙｰｶｲﾘﾝｸﾞｾﾝｻｰ
            //METｾﾝｻｰ
            gi_Cntr_X_Rect = 15;
            // Depends on gi_Indr_BiasY and gi_SpltHeight1 set earlier in this method: 475 - 20 =
            // 455 with the default offset, placing the sensor row just above the indoor units.
            gi_Cntr_BiasY = gi_Indr_BiasY - gi_SpltHeight1;
            gi_Cntr_Width = 28;
            gi_Cntr_Height = 18;
            gi_Cntr_BitwnX = 30;
            gi_Cntr_BitwnY = 20;
            gi_Cntr_X_Line = 10;
            gi_Cntr_Clms = 3;
            gi_Cntr_Rows = 2;

            //ﾘﾓｺﾝ・ｽﾚｰﾌﾞ
            gi_RC_Indr_OffsetX = 50;
            gi_RC_Indr_OffsetY = 42;
            gi_RC_Width = 20;
            gi_RC_Height = 20;
            gi_RC_Bitwn = 20;
            gi_RC_TrnsX = 40;

            //漏電遮断器
            gi_PW_BiasX = 7;
            gi_PW_RbBiasY = 24;
            gi_PW_RbHeight = 21;
            gi_PW_IndrBiasY = 46;
            gi_PW_IndrHeight = 43;
            // Uses a literal 6 rather than gi_IndrDrawMax: 140 * 6 + 10 = 850.
            gi_PW_TotalVerX = gi_IndrBitwn_X * 6 + 10;

            //No.Of Conector
            gi_NC_BiasX = gi_OutDrBiasX;
            gi_NC_BiasY = gi_OutDrBiasY;
            gi_NC_Width = 140;
            gi_NC_Height = 60;
            gi_NC_SpltWidth1 = 50;
            gi_NC_TrnsX = 40;

            // Places the legend five indoor columns to the right: 25 + 140 * 5 = 725, at y = 60
            // with the default offset.
            gi_Legend_X = gi_OutDrBiasX + gi_IndrBitwn_X * 5;
            gi_Legend_Y = 10 + gi_OFFSET_Y;
            gi_Legend_Width = 180;
            gi_Legend_Height = 140;
            gi_Legend_Text_X = 20;
            gi_Legend_Text_Y = 20;

            // ﾌﾛｰﾄｲﾝﾄﾞｰｱ動的座標
            gi_BiasX = 200;
            gi_BiasY = 5;
            gi_BiasIndrX = 40;
            // Takes 490 from the second gi_Daishi entry.
            gi_Pwidth = gi_Daishi[1];
            gi_PHeight = 60;

            gi_LnBiasX = 8;
            gi_LnBiasY = 8;

            gi_RCBiasY = 10;
            gi_RCBiasX = 4;

            gl_DXFSeqNo = 0;

            gi_AutoPosx = 10;
        }

        /// <summary>
        /// Same assignments as initialize_GraphicBias with five differences: remote-box height 80
        /// instead of 60, indoor power-line offset and height 43 and 40 instead of 46 and 43,
        /// floating-panel x 300 instead of 200, and panel height 65 instead of 60. It also sets
        /// gi_RbImgHeight. The remote-controller fields are assigned in a different order, which
        /// does not change their values.
        /// </summary>
        public void initialize_GraphicBias_Hr() {
            gi_OutDrBiasX = 25;
            gi_OutDrBiasY = 40 + gi_OFFSET_Y;
            gi_OutdrWidth = 100;
            gi_OutdrHeight = 120;

            gi_PanelOutdrX = 10;
            gi_PanelOutdrY = 10 + gi_OFFSET_Y;
            gi_PanelHeight = 165;

            gi_SpltHeight1 = 20;
            gi_SpltHeight2 = 40;
            gi_OutSpltWidth1 = 50;
            gi_OutSpltWidth2 = 35;
            gi_OutSpltWidth3 = 40;

            gi_OutrBitwnX = 120;
            gi_OutrBitwnY = 0;
            gi_TrnsX = 10;

            gi_OutTrnsSAangleX = 30;
            gi_OutTrnsSAangleY = 25;
            gi_OutTrnsRBangleX = 20;
            gi_OutTrnsRBangleY = 105;

            gi_OutModuleLinkX = 75;

            gi_SA_OffsetX = 20;
            gi_SA_BiasY = 60 + gi_OFFSET_Y;
            gi_SA_Width = 114;
            gi_SA_Height = 80;
            gi_SA_SpltWidth1 = 38;
            gi_SA_OutTrnsX = 50;
            gi_SA_OtherTrnsY = 40;

            gi_RB_BiasY = 235 + gi_OFFSET_Y;
            gi_RB_1_NOZL_Width = 114;
            gi_RB_4_NOZL_Width = 184;
            // Height 80 here against 60 in the standard layout, giving the remote box more room.
            gi_RB_Height = 80;
            gi_RB_SpltWidth1 = 38;
            gi_RB_SpltWidth2 = 76;
            gi_RB_Bitwn_Y = 370;
            gi_RB_IndoorX = 10;
            gi_RB_angleX = 10;
            gi_RB_angleY = 18;
            gi_RB_TrnsX = 50;
            gi_RB_TrnsY = 38;
            gi_RB_OffsetY = 0;

            gi_Indr_BiasX = 25;
            gi_Indr_BiasY = 425 + gi_OFFSET_Y;
            gi_Indr_Width = 114;
            gi_Indr_Height = 80;
            gi_Indr_SpltWidth1 = 38;
            gi_IndrBitwn_X = 140;
            gi_IndrBitwn_Y = 215;
            gi_Indr_TrnsX = 8;
            gi_Indr_TrnsY = 8;
            gi_Indr_OffsetY = 0;

            gi_Transmission_Max_X = gi_OutDrBiasX + gi_IndrBitwn_X * gi_IndrDrawMax + 50;

            //配線ｸﾞﾙｰｶｲﾘﾝｸﾞｾﾝｻｰ
            //METｾﾝｻｰ
            gi_Cntr_X_Rect = 15;
            // Same derivation as the standard layout, 475 - 20 = 455 with the default offset,
            // because gi_Indr_BiasY and gi_SpltHeight1 are identical in both methods.
            gi_Cntr_BiasY = gi_Indr_BiasY - gi_SpltHeight1;
            gi_Cntr_Width = 28;
            gi_Cntr_Height = 18;
            gi_Cntr_BitwnX = 30;
            gi_Cntr_BitwnY = 20;
            gi_Cntr_X_Line = 10;
            gi_Cntr_Clms = 3;
            gi_Cntr_Rows = 2;

            //ﾘﾓｺﾝ・ｽﾚｰﾌﾞ
            gi_RC_Indr_OffsetX = 50;
            gi_RC_Indr_OffsetY = 42;
            gi_RC_Height = 20;
            gi_RC_Bitwn = 20;
            gi_RC_Width = 20;
            gi_RC_TrnsX = 40;

            //漏電遮断器
            gi_PW_BiasX = 7;
            gi_PW_RbBiasY = 24;
            gi_PW_RbHeight = 21;
            // Both values are 3 lower than in initialize_GraphicBias, so the indoor power line
            // sits higher and is shorter.
            gi_PW_IndrBiasY = 43;
            gi_PW_IndrHeight = 40;
            gi_PW_TotalVerX = gi_IndrBitwn_X * 6 + 10;

            //No.Of Conector
            gi_NC_BiasX = gi_OutDrBiasX;
            gi_NC_BiasY = gi_OutDrBiasY;
            gi_NC_Width = 140;
            gi_NC_Height = 60;
            gi_NC_SpltWidth1 = 50;
            gi_NC_TrnsX = 40;

            gi_Legend_X = gi_OutDrBiasX + gi_IndrBitwn_X * 5;
            gi_Legend_Y = 10 + gi_OFFSET_Y;
            gi_Legend_Width = 180;
            gi_Legend_Height = 140;
            gi_Legend_Text_X = 20;
            gi_Legend_Text_Y = 20;

            // ﾌﾛｰﾄｲﾝﾄﾞｰｱ動的座標
            gi_BiasX = 300;
            gi_BiasY = 5;
            gi_BiasIndrX = 40;
            gi_Pwidth = gi_Daishi[1];
            gi_PHeight = 65;

            gi_LnBiasX = 8;
            gi_LnBiasY = 8;

            gi_RCBiasY = 10;
            gi_RCBiasX = 4;

            gl_DXFSeqNo = 0;

            gi_AutoPosx = 10;

            // RBﾌﾟｯｼｭｱｯﾌﾟﾕﾆｯﾄの変数等
            gi_RbImgHeight = 39;

        }

        #endregion
    }
}
