/*
 * Holds the layout constants, property accessors, power-supply lookups and undo/redo history for
 * the wiring diagram. One of initialize_GraphicBias_FM, _ML or _SN overwrites the shared gi_
 * layout fields for its series, and later drawing code reads them. Several of those values are
 * built from fields set earlier, such as gi_OFFSET_Y, gi_IndrDrawMax and gi_Daishi, so those must
 * already hold values. Some property setters, such as WiredAuto and NoRcPermit, write flags into
 * Utils._dtRowOutdoor and redraw at once. BackUp2Prv saves the indoor and remote-controller wiring
 * into the two parallel lists g_IndrHist and g_RCHist, and setting HistPointer restores one saved
 * entry by index.
 */
using ClosedXML.Excel;
using Inst_Output.CustomTool;
using Ionic.Zip;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Inst_Output.Modure
{
    public partial class DrawWiringNew
    {
        #region グラフィック設定値

        /// <summary>
        /// Sets the FM layout. The order of assignments matters because later values are derived
        /// from fields set earlier in this method, for example gi_Cntr_BiasY from gi_Indr_BiasY and
        /// gi_SpltHeight1.
        /// </summary>
        public void initialize_GraphicBias_FM()
        {
            // グラフィック設定値
            gi_OutDrBiasX = 25;
            // The outdoor unit's vertical origin is shifted by the shared gi_OFFSET_Y, so a
            // nonzero offset moves the whole drawing down.
            gi_OutDrBiasY = 30 + gi_OFFSET_Y;

            gi_OutdrWidth = 152;
            gi_OutdrHeight = 100;

            gi_PanelOutdrX = 10;
            gi_PanelOutdrY = 10 + gi_OFFSET_Y;
            gi_PanelHeight = 160;

            gi_SpltHeight1 = 20;
            gi_SpltHeight2 = 40;
            gi_OutSpltWidth1 = 76;
            gi_OutSpltWidth2 = 35;
            gi_OutSpltWidth3 = 40;

            gi_OutrBitwnX = 0;
            gi_OutrBitwnY = 710;
            gi_TrnsX = 10;

            gi_OutTrnsSAangleX = 30;
            gi_OutTrnsSAangleY = 25;

            gi_OutTrnsRBangleX = 20;
            gi_OutTrnsRBangleY = 80;

            gi_OutModuleLinkX = 75;

            gi_SA_OffsetX = 20;
            gi_SA_BiasY = 60;
            gi_SA_Width = 114;
            gi_SA_Height = 60;
            gi_SA_SpltWidth1 = 38;
            gi_SA_OutTrnsX = 50;
            gi_SA_OtherTrnsY = 40;

            gi_RB_BiasY = 235;
            gi_RB_1_NOZL_Width = 114;
            gi_RB_4_NOZL_Width = 184;
            gi_RB_Height = 60;
            gi_RB_SpltWidth1 = 38;
            gi_RB_SpltWidth2 = 76;
            gi_RB_Bitwn_Y = 300;
            gi_RB_IndoorX = 10;
            gi_RB_angleX = 10;
            gi_RB_angleY = 45;
            gi_RB_TrnsX = 50;
            gi_RB_TrnsY = 38;

            gi_Indr_BiasX = 25;
            gi_Indr_BiasY = 400 + gi_OFFSET_Y;
            gi_Indr_Width = 114;
            gi_Indr_Height = 80;
            gi_Indr_SpltWidth1 = 38;
            gi_Indr_SpltWidth2 = 50;
            // Integer division: 114 / 4 gives 28, with the remainder dropped.
            gi_Indr_SpltWidth3 = gi_Indr_Width / 4;
            gi_IndrBitwn_X = 140;
            gi_IndrBitwn_Y = 200;
            gi_Indr_TrnsX = 8;
            gi_Indr_TrnsY = 8;
            // The right edge for transmission lines grows with the number of indoor units drawn.
            // For example, with gi_IndrDrawMax = 5 this is 25 + 140 * 5 + 50 = 775.
            gi_Transmission_Max_X = gi_OutDrBiasX + gi_IndrBitwn_X * gi_IndrDrawMax + 50;

            gi_JuncBox_BiasX = 40;
            // Places the junction box below the outdoor unit. gi_OFFSET_Y enters through
            // gi_OutDrBiasY and is also added here, so with an offset of 0 the result is 30 + 100
            // + 40 = 170.
            gi_JuncBox_BiasY = gi_OutDrBiasY + gi_OutdrHeight + 40 + gi_OFFSET_Y;
            gi_JuncBox_Width = 140;
            gi_JuncBox_Height = 80;
            gi_JuncBox_SpltWidth1 = 35;

            gi_Cntr_X_Rect = 15;
            // Puts the controller row gi_SpltHeight1 above the indoor row. With offset 0 this is
            // 400 - 20 = 380.
            gi_Cntr_BiasY = gi_Indr_BiasY - gi_SpltHeight1;
            gi_Cntr_Width = 28;
            gi_Cntr_Height = 18;
            gi_Cntr_BitwnX = 30;
            gi_Cntr_BitwnY = 20;
            gi_Cntr_X_Line = 10;
            gi_Cntr_Clms = 3;
            gi_Cntr_Rows = 2;

            gi_RC_Indr_OffsetX = 70;
            gi_RC_Indr_OffsetY = 15;
            gi_RC_Height = 20;
            gi_RC_Bitwn = 20;
            gi_RC_Bitwn = 20;
            gi_RC_TrnsX = 60;

            gi_PW_BiasX = 7;
            gi_PW_RbBiasY = 24;
            gi_PW_RbHeight = 21;
            gi_PW_IndrBiasY = 46;
            gi_PW_IndrHeight = 43;
            // Total horizontal span of the power lines, covering seven indoor pitches: 140 * 7 +
            // 10 = 990.
            gi_PW_TotalVerX = gi_IndrBitwn_X * 7 + 10;

            gi_NC_BiasX = gi_OutDrBiasX;
            gi_NC_BiasY = gi_OutDrBiasY + gi_Indrheight;
            gi_NC_Width = 140;
            gi_NC_Height = 80;
            gi_NC_SpltWidth1 = 50;
            gi_NC_TrnsX = 46;

            // The legend starts five indoor pitches to the right of the outdoor origin: 25 + 140 *
            // 5 = 725.
            gi_Legend_X = gi_OutDrBiasX + gi_IndrBitwn_X * 5;
            gi_Legend_Y = 10 + gi_OFFSET_Y;
            gi_Legend_Width = 180;
            gi_Legend_Height = 160;
            gi_Legend_Text_X = 20;
            gi_Legend_Text_Y = 20;

            gi_BiasX = 250;
            gi_BiasY = 5;

            gi_BiasIndrX = 40;
            gi_Pwidth = 350;
            gi_PHeight = 52;

            gi_LnBiasX = 8;
            gi_LnBiasY = 8;

            gi_RCBiasY = 10;
            gi_RCBiasX = 4;

            // Restarts the DXF sequence counter, so entity numbering begins again for each layout
            // initialisation.
            gl_DXFSeqNo = 0;
            gi_AutoPosx = 15;
        }

        /// <summary>
        /// Sets the ML layout on the same shared fields as the FM version, with a larger outdoor
        /// box and a wider indoor pitch. It also fills the ML-only fields gi_ML_UnitWidth,
        /// gi_HNzlX, gi_HNzlY, gi_IndoorBoxSpace and gi_IndrBoxWidth.
        /// </summary>
        public void initialize_GraphicBias_ML()
        {
            // グラフィック設定値
            gi_OutDrBiasX = 25;
            gi_OutDrBiasY = 160 + gi_OFFSET_Y;

            gi_OutdrWidth = 240;
            gi_OutdrHeight = 120;

            gi_PanelOutdrX = 10;
            gi_PanelOutdrY = 10;
            gi_PanelHeight = 160;

            gi_OutSpltWidth1 = 100;
            gi_OutSpltWidth2 = 60;
            gi_OutSpltWidth3 = 40;

            gi_OutrBitwnX = 0;
            gi_OutrBitwnY = 420;
            gi_TrnsX = 15;

            gi_OutTrnsSAangleX = 30;
            gi_OutTrnsSAangleY = 25;

            gi_OutTrnsRBangleX = 20;
            gi_OutTrnsRBangleY = 80;

            gi_OutModuleLinkX = 75;

            gi_SA_OffsetX = 20;
            gi_SA_BiasY = 60;
            gi_SA_Width = 114;
            gi_SA_Height = 80;
            gi_SA_SpltWidth1 = 38;
            gi_SA_OutTrnsX = 50;
            gi_SA_OtherTrnsY = 40;

            gi_RB_BiasY = 235;
            gi_RB_1_NOZL_Width = 114;
            gi_RB_4_NOZL_Width = 184;
            gi_RB_Height = 80;
            gi_RB_SpltWidth1 = 38;
            gi_RB_SpltWidth2 = 76;
            gi_RB_Bitwn_Y = 300;
            gi_RB_IndoorX = 10;
            gi_RB_angleX = 10;
            gi_RB_angleY = 18;
            gi_RB_TrnsX = 50;
            gi_RB_TrnsY = 38;

            gi_Indr_BiasX = 50;
            gi_Indr_BiasY = 340 + gi_OFFSET_Y;
            gi_Indr_Width = 120;
            gi_Indr_Height = 60;
            gi_Indr_SpltWidth1 = 40;
            gi_IndrBitwn_X = 150;
            gi_IndrBitwn_Y = 180;
            gi_Indr_TrnsX = 20;
            gi_Indr_TrnsY = 20;
            // With gi_IndrDrawMax = 5 this is 25 + 150 * 5 + 50 = 800.
            gi_Transmission_Max_X = gi_OutDrBiasX + gi_IndrBitwn_X * gi_IndrDrawMax + 50;

            gi_JuncBox_BiasX = 40;
            gi_JuncBox_BiasY = gi_OutDrBiasY + gi_OutdrHeight + 40;
            gi_JuncBox_Width = 140;
            gi_JuncBox_Height = 60;
            gi_JuncBox_SpltWidth1 = 35;

            gi_Cntr_X_Rect = 15;
            // gi_SpltHeight1 is not assigned in the ML method, so this uses whatever value the
            // field already holds.
            gi_Cntr_BiasY = gi_Indr_BiasY - gi_SpltHeight1;
            gi_Cntr_Width = 28;
            gi_Cntr_Height = 18;
            gi_Cntr_BitwnX = 30;
            gi_Cntr_BitwnY = 20;
            gi_Cntr_X_Line = 10;
            gi_Cntr_Clms = 3;
            gi_Cntr_Rows = 2;

            gi_RC_Indr_OffsetX = 90;
            gi_RC_Indr_OffsetY = 30;
            gi_RC_Height = 20;
            gi_RC_Bitwn = 20;
            gi_RC_Bitwn = 20;
            gi_RC_TrnsX = 80;

            gi_PW_BiasX = 7;
            gi_PW_RbBiasY = 24;
            gi_PW_RbHeight = 21;
            gi_PW_IndrBiasY = 46;
            gi_PW_IndrHeight = 43;
            // Six indoor pitches plus margin: 150 * 6 + 10 = 910.
            gi_PW_TotalVerX = gi_IndrBitwn_X * 6 + 10;

            gi_NC_BiasX = 25;
            gi_NC_BiasY = 30 + gi_OFFSET_Y;
            gi_NC_Width = 140;
            gi_NC_Height = 60;
            gi_NC_SpltWidth1 = 50;
            gi_NC_TrnsX = 40;

            // 25 + 150 * 5 = 775.
            gi_Legend_X = gi_OutDrBiasX + gi_IndrBitwn_X * 5;
            gi_Legend_Y = 0;
            gi_Legend_Width = 180;
            gi_Legend_Height = 140;
            gi_Legend_Text_X = 20;
            gi_Legend_Text_Y = 20;

            gi_Pwidth = 80;
            gi_PHeight = 70;

            gi_ML_UnitWidth = 20;
            gi_HNzlX = 20;
            gi_HNzlY = 25;
            gi_BiasIndrX = 30;

            // The indoor block starts to the right of the outdoor unit, the unit strip and four
            // nozzle widths. With the values above this is 25 + 10 + 240 + 20 + 20 * 4 + 30 = 405,
            // so the fields this line uses must be assigned before it.
            gi_BiasX = gi_OutDrBiasX + 10 + gi_OutdrWidth + gi_ML_UnitWidth + gi_HNzlX * 4 + gi_BiasIndrX;
            // ML aligns the indoor block vertically with the outdoor unit instead of using a fixed
            // top margin.
            gi_BiasY = gi_OutDrBiasY;

            gi_IndoorBoxSpace = 8;
            gi_IndrBoxWidth = 200;

            gi_LnBiasX = 8;
            gi_LnBiasY = 8;

            gi_RCBiasY = 10;
            gi_RCBiasX = 50;

            gl_DXFSeqNo = 0;
            gi_AutoPosx = 15;
        }

        /// <summary>
        /// Sets the SN layout. Here the outdoor unit sits lower (310) than the indoor row (160 plus
        /// offset), and the outer spacing is 140.
        /// </summary>
        public void initialize_GraphicBias_SN()
        {
            // グラフィック設定値
            gi_OutDrBiasX = 25;
            gi_OutDrBiasY = 310 + gi_OFFSET_Y;

            gi_OutdrWidth = 105;
            gi_OutdrHeight = 60;

            gi_PanelOutdrX = 10;
            gi_PanelOutdrY = 10;

            gi_SpltHeight1 = 20;
            gi_OutSpltWidth1 = 35;

            gi_OutrBitwnX = 0;
            gi_OutrBitwnY = 140;
            gi_TrnsX = 10;

            gi_OutTrnsSAangleX = 30;
            gi_OutTrnsSAangleY = 25;

            gi_OutTrnsRBangleX = 20;
            gi_OutTrnsRBangleY = 80;

            gi_OutModuleLinkX = 75;

            gi_SA_OffsetX = 20;
            gi_SA_BiasY = 60;
            gi_SA_Width = 114;
            gi_SA_Height = 80;
            gi_SA_SpltWidth1 = 38;
            gi_SA_OutTrnsX = 50;
            gi_SA_OtherTrnsY = 40;

            gi_RB_BiasY = 160;
            gi_RB_1_NOZL_Width = 114;
            gi_RB_4_NOZL_Width = 184;
            gi_RB_Height = 80;
            gi_RB_SpltWidth1 = 38;
            gi_RB_SpltWidth2 = 76;
            gi_RB_Bitwn_Y = 300;
            gi_RB_IndoorX = 10;
            gi_RB_angleX = 10;
            gi_RB_angleY = 18;
            gi_RB_TrnsX = 50;
            gi_RB_TrnsY = 38;

            gi_Indr_BiasX = 25;
            gi_Indr_BiasY = 160 + gi_OFFSET_Y;
            gi_Indr_Width = 114;
            gi_Indr_Height = 80;
            gi_Indr_SpltWidth1 = 38;
            gi_IndrBitwn_X = 140;
            gi_IndrBitwn_Y = 300;
            gi_Indr_TrnsX = 50;
            gi_Indr_TrnsY = 38;
            // With gi_IndrDrawMax = 5 this is 25 + 140 * 5 + 50 = 775.
            gi_Transmission_Max_X = gi_OutDrBiasX + gi_IndrBitwn_X * gi_IndrDrawMax + 50;

            gi_Cntr_X_Rect = 15;
            // Uses gi_SpltHeight1 = 20, assigned earlier in this method, giving 160 - 20 = 140
            // with offset 0.
            gi_Cntr_BiasY = gi_Indr_BiasY - gi_SpltHeight1;
            gi_Cntr_Width = 28;
            gi_Cntr_Height = 18;
            gi_Cntr_BitwnX = 30;
            gi_Cntr_BitwnY = 20;
            gi_Cntr_X_Line = 10;
            gi_Cntr_Clms = 3;
            gi_Cntr_Rows = 2;

            gi_RC_Indr_OffsetX = 50;
            gi_RC_Indr_OffsetY = 15;
            gi_RC_Height = 20;
            gi_RC_Bitwn = 20;
            gi_RC_Bitwn = 20;
            gi_RC_TrnsX = 40;

            gi_PW_BiasX = 7;
            gi_PW_RbBiasY = 24;
            gi_PW_RbHeight = 21;
            gi_PW_IndrBiasY = 46;
            gi_PW_IndrHeight = 43;
            gi_PW_TotalVerX = gi_IndrBitwn_X * 6 + 10;

            gi_NC_BiasX = 25;
            gi_NC_BiasY = 30 + gi_OFFSET_Y;
            gi_NC_Width = 140;
            gi_NC_Height = 60;
            gi_NC_SpltWidth1 = 50;
            gi_NC_TrnsX = 40;

            gi_Legend_X = gi_OutDrBiasX + gi_IndrBitwn_X * 5;
            gi_Legend_Y = 0;
            gi_Legend_Width = 180;
            gi_Legend_Height = 140;
            gi_Legend_Text_X = 20;
            gi_Legend_Text_Y = 20;

            gi_BiasX = 200;
            gi_BiasY = 5;

            gi_BiasIndrX = 40;
            // The page width comes from the gi_Daishi array, so that array needs at least two
            // elements before this method runs.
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
        /// Gives access to the drawing surface.
        /// </summary>
        public Bitmap bitMap
        {
            get { return g_Bitmap; }

            set
            {
                g_Bitmap = value;
                // Every assignment creates a new Graphics for the new bitmap and stores it in _g,
                // so later drawing goes to the most recently assigned image.
                _g = Graphics.FromImage(g_Bitmap);

                // Clears the new image to white so drawing starts on a blank background.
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

        /// <summary>
        /// Reads and writes only the horizontal outer spacing. gi_OutrBitwnY stays as the layout
        /// method set it.
        /// </summary>
        public int OutrBitwn
        {
            get { return gi_OutrBitwnX; }
            set { gi_OutrBitwnX = value; }
        }

        public string Series
        {
            set
            {
                gs_Series = value;
            }
        }

        public int LineMode
        {
            set { gi_LineMode = value; }
        }

        public int iVRF_Index
        {
            get { return gi_VRF_Index; }
            set { gi_VRF_Index = value; }
        }

        public bool bSerial { get => gb_Serial; set => gb_Serial = value; }
        public bool bNotAdd { get => gb_NotAdd; set => gb_NotAdd = value; }

        public DataTable dt_D_SA_Node
        {
            set { dTbl_D_SA_Node = value; }
        }

        public DataView dv_D_ConnectRBInfo
        {
            set { dView_D_ConnectRBInfo = value; }
        }

        public DataView dv_D_VRF_Controller
        {
            set { dView_D_VRF_Controller = value; }
        }

        public DataView dv_D_VRF_Address
        {
            set { dView_D_VRF_Address = value; }
        }

        public DataView dv_D_Wired
        {
            set { dView_D_Wired = value; }
        }

        public DataView dv_M_Controller
        {
            set { dView_M_Controller = value; }
        }

        public ImageList ImageCtrl
        {
            set { imageCtrl = value; }
        }

        /// <summary>
        /// Each read first runs Serch_Applicable_FstIndoor, which refreshes g_AplFstIndrUnit, and
        /// then returns that field.
        /// </summary>
        public IndoorWiredUnit FstAplIndrUnit
        {
            get
            {
                Serch_Applicable_FstIndoor();
                return g_AplFstIndrUnit;
            }
        }

        /// <summary>
        /// Each read computes the count again instead of returning a stored value.
        /// </summary>
        public int AplIndrUnitNos
        {
            get { return Serch_Applicable_IndoorNos(); }
        }

        public DataRow dtRowOutdoor
        {
            get { return gdtRow_Outdoor; }
            set { gdtRow_Outdoor = value; }
        }

        public IndoorWiredUnit[] IndoorUnits
        {
            get { return g_IndrUnit; }
            set { g_IndrUnit = value; }
        }

        public RemoconUnit[,] RemoConUnit
        {
            get { return g_RCUnit; }
            set { g_RCUnit = value; }
        }

        /// <summary>
        /// The multi-RB information is rebuilt only when a non-null array is assigned. Assigning
        /// null clears g_RbUnit and skips the rebuild.
        /// </summary>
        public RBPipeUnit[] RbUnit
        {
            set
            {
                g_RbUnit = value;
                if (g_RbUnit != null)
                {
                    Set_RbMultInfo();
                }
            }
        }

        public BranchBox[] BranchBoxes
        {
            set
            {
                g_BranchBox = value;
            }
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

        public double[] RbCapacity
        {
            set { gd_Rbcapa = value; }
        }

        public int[] RbCnnctIdx
        {
            set { gi_RbCnnctIdx = value; }
        }

        public List<DataRow> WirigOuters
        {
            set { gLst_WrngOutrs = value; }
        }

        public bool ReportVRF
        {
            set { gb_ReportVRF = value; }
        }

        /// <summary>
        /// Assigning the current value does nothing.
        /// </summary>
        public int WiredAuto
        {
            get { return gi_WiredAuto; }
            set
            {
                if (gi_WiredAuto != value)
                {
                    gi_WiredAuto = value;
                    // Saves the new mode in the outdoor data row so it is kept with the project
                    // data.
                    Utils._dtRowOutdoor["WiredAuto"] = gi_WiredAuto;
                    // The auto-address line is redrawn only on screen (not in DXF mode) and only
                    // for draw type 0, which set_drawTypePs reads from the series table.
                    if (!gb_DXFMode && gi_drawType == 0)
                    {
                        drawAutoAdressLine(gi_WiredAuto, 0, 0, "Outdoor");
                    }
                }
            }
        }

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

        public int WiringErr
        {
            get { return gi_WrngErr; }
        }

        public bool DXFMode
        {
            set { gb_DXFMode = value; }
        }

        public int DXF_WiringKind
        {
            set { gi_WrngKind = value; }
        }

        public int IndoorBoxWidth
        {
            get { return gi_IndrBoxWidth; }
        }

        public int IndoorBoxSpace
        {
            get { return gi_IndoorBoxSpace; }
        }

        public int HtrcvyFlag
        {
            set { gi_HrFlag = value; }
        }

        public int RCMaxNos
        {
            get { return gi_RCMaxNos; }
        }

        /// <summary>
        /// Assigning the current value does nothing, so neither the DelFlag write nor the redraw
        /// repeats.
        /// </summary>
        public bool NoRcPermit
        {
            set
            {
                if (gb_NoRc_Permit != value)
                {
                    gb_NoRc_Permit = value;
                    // Stores the permission as DelFlag 1 (allowed) or 0 in the outdoor data row.
                    if (gb_NoRc_Permit)
                    {
                        Utils._dtRowOutdoor["DelFlag"] = 1;
                    }
                    else
                    {
                        Utils._dtRowOutdoor["DelFlag"] = 0;
                    }

                    // Redraws only on screen and only in line mode 2. The first branch that
                    // applies returns, so heat-recovery drawing takes priority over the ML and FM
                    // cases.
                    if (!gb_DXFMode && gi_LineMode == 2)
                    {
                        if (gi_HrFlag == 1)
                        {
                            draw_Wiring_transmission();
                            return;
                        }
                        if (Utils._Series == enm_Series.ML.ToString())
                        {
                            draw_IndoorPicture_ML();
                            return;
                        }
                        if (Utils._Series == enm_Series.FM.ToString())
                        {
                            // Sets the error code to -1 before the FM remote-controller check
                            // runs.
                            gi_WrngErr = -1;
                            Check_Has_Remocon_FM();
                            return;
                        }
                        // Other series redraw the wiring first and then the transmission lines.
                        draw_Wiring();
                        draw_Wiring_transmission();
                    }
                }
            }
        }

        #endregion グラフィック設定値**

        #region 終了処理

        // -- Y1Y2Y3/L1L2L3N/LN等を設定する -- //
        private void set_drawTypePs(string ps_Outdr_Type)
        {
            // M_SERIES --> drawType, y1*,x1*, LN, MaxMCA, Brker, L1L2L3N
            DataTable wView = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Series(gs_Series, ps_Outdr_Type);
            // Fills the draw type, terminal strings, MaxMCA, power terminal string, leakage count
            // and breaker from the first row of the series master. If there are no rows, these
            // fields keep their earlier values.
            if (wView.Rows.Count > 0)
            {
                gi_drawType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wView.Rows[0]["drawType"].ToString());
                gs_Y1Y2Y3 = wView.Rows[0]["y1y2y3"].ToString();
                gs_x1x2 = wView.Rows[0]["x1x2"].ToString();
                gs_LN = wView.Rows[0]["LN"].ToString();
                gd_MaxMCA = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wView.Rows[0]["MaxMCA"].ToString());
                gs_L1L2L3N = wView.Rows[0]["param1"].ToString();
                gi_LeakPWNos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wView.Rows[0]["param2"].ToString());
                // A zero or unparsable param2 becomes 10000, which acts as no practical limit on
                // the number of indoor units.
                if (gi_LeakPWNos == 0)
                {
                    gi_LeakPWNos = 10000;
                }
                gs_Braker = wView.Rows[0]["Breaker"].ToString();
            }

            // D_WIRING_PROJECT_TTLPOWER
            DataRow ld_row = CFW.get_Wiring_Project_TtlPower(gs_Series, ps_Outdr_Type);
            // A project total-power row, when present, replaces the master's MaxMCA, breaker and
            // leakage count. It also supplies the cable size and voltage.
            if (ld_row != null)
            {
                gd_MaxMCA = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ld_row["tp_MaxMCA"].ToString());
                gs_Braker = ld_row["tp_Breaker"].ToString() + eum_Amp.A.ToString();                             //(製品付属)ブレーカーアンペア数
                gs_Ps1 = ld_row["Cable_Size1"].ToString();
                gs_Ps2 = ld_row["tp_Voltage"].ToString();

                int li_CurrentLeakage = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ld_row["tp_Current_Leakage"].ToString());  // 定格漏れ電流値制約　有
                // The leakage limit from the project row replaces the param2 value, using the
                // smallest per-indoor limit found by Calc_Leakage_Indoor_Nos.
                gi_LeakPWNos = Calc_Leakage_Indoor_Nos(li_CurrentLeakage);
            }
        }

        /// <summary>
        /// Works like set_drawTypePs, but reads the SN indoor-connection master. It fixes gs_x1x2
        /// to "123" and does not read a draw type, MaxMCA or breaker from that master.
        /// </summary>
        private void set_drawTypePs_SN(string ps_Outdr_Type)
        {
            DataTable drwT = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Indr_Connect_SN(gs_Series, ps_Outdr_Type);
            if (drwT.Rows.Count > 0)
            {
                gs_Y1Y2Y3 = drwT.Rows[0]["y1y2y3"].ToString();
                gs_x1x2 = "123";
                gs_LN = drwT.Rows[0]["LN"].ToString();
                gs_L1L2L3N = drwT.Rows[0]["param1"].ToString();
                gi_LeakPWNos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drwT.Rows[0]["param2"].ToString());
                if (gi_LeakPWNos == 0)
                {
                    gi_LeakPWNos = 10000;
                }
            }

            // D_WIRING_PROJECT_TTLPOWER
            DataRow ld_row = CFW.get_Wiring_Project_TtlPower(gs_Series, ps_Outdr_Type);
            // As in set_drawTypePs, a project total-power row sets MaxMCA, breaker, cable size,
            // voltage and the leakage-based count.
            if (ld_row != null)
            {
                gd_MaxMCA = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ld_row["tp_MaxMCA"].ToString());
                gs_Braker = ld_row["tp_Breaker"].ToString() + eum_Amp.A.ToString();                             //(製品付属)ブレーカーアンペア数
                gs_Ps1 = ld_row["Cable_Size1"].ToString();
                gs_Ps2 = ld_row["tp_Voltage"].ToString();

                int li_CurrentLeakage = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ld_row["tp_Current_Leakage"].ToString());  // 定格漏洩電流値制約　有
                gi_LeakPWNos = Calc_Leakage_Indoor_Nos(li_CurrentLeakage);
            }
        }

        // 定格漏洩電流を考慮して、接続室内機台数を設定する
        private int Calc_Leakage_Indoor_Nos(int pi_Current_Leakage)
        {
            // Starts at 10000, so an empty indoor view, or types with no leakage row, leave the
            // limit effectively unbounded.
            int li_MaxNos = 10000;
            // Takes the strictest limit over all indoor rows. For example, if one type allows 8
            // units and another allows 5, the result is 5.
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Current_Leakage(gs_Series, pi_Current_Leakage, g_dtViwIndr[i]["INDR_Type"].ToString());

                if (dt.Rows.Count > 0)
                {
                    int li_Max = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[0]["CnnctIndr_MaxNos"].ToString());
                    if (li_Max < li_MaxNos)
                    {
                        li_MaxNos = li_Max;
                    }
                }
            }
            return li_MaxNos;
        }

        #endregion 終了処理

        #region Undo Redo管理

        // Undo REDO処理

        public void BackUp2Prv(bool wb_ClickFlg)      // Wiredを今の状態で保存する。-- //
        {
            // Discards every entry after the current pointer, so a new change made after an undo
            // removes the redo path.
            DeleteHistry(g_HistPointer);             // ﾎﾟｲﾝﾀから先の履歴を消す。

            // Both arrays are sized from the indoor view count, and the remote-controller snapshot
            // has two slots per indoor unit. g_IndrUnit and g_RCUnit must have at least that many
            // entries.
            structWiredUnit[] st_Backup_IdrUnit = new structWiredUnit[g_dtViwIndr.Count];
            structRCUnit[,] st_Backup_RcUnit = new structRCUnit[2, g_dtViwIndr.Count];

            //_IndrUnit
            for (int ii = 0; ii < g_dtViwIndr.Count; ii++)
            {
                // Backup Indoor配線情報
                st_Backup_IdrUnit[ii] = new structWiredUnit();
                st_Backup_IdrUnit[ii].Reset();
                st_Backup_IdrUnit[ii].Text = g_IndrUnit[ii].Text;
                st_Backup_IdrUnit[ii].index = g_IndrUnit[ii].index;
                st_Backup_IdrUnit[ii].IndoorName = g_IndrUnit[ii].IndoorName;
                st_Backup_IdrUnit[ii].Address = g_IndrUnit[ii].Address;
                st_Backup_IdrUnit[ii].INDR_Index = g_IndrUnit[ii].INDR_Index;
                st_Backup_IdrUnit[ii].ImageControl = g_IndrUnit[ii].ImageControl;

                // When wb_ClickFlg is false, the snapshot records every unit as not clicked, so
                // restoring it clears the selection.
                if (wb_ClickFlg == true)
                {
                    st_Backup_IdrUnit[ii].IsClicked = g_IndrUnit[ii].IsClicked;
                }
                else
                {
                    st_Backup_IdrUnit[ii].IsClicked = false;
                }

                // Backup Remocon設定情報
                st_Backup_IdrUnit[ii].RcType[0] = g_IndrUnit[ii].RcType[0];
                st_Backup_IdrUnit[ii].RcType[1] = g_IndrUnit[ii].RcType[1];
                st_Backup_IdrUnit[ii].RCGr = g_IndrUnit[ii].RCGr;
                st_Backup_IdrUnit[ii].WireDan = g_IndrUnit[ii].WireDan;

                //_RCUnit
                for (int jj = 0; jj < 2; jj++)
                {
                    st_Backup_RcUnit[jj, ii] = new structRCUnit();
                    st_Backup_RcUnit[jj, ii].Text = g_RCUnit[jj, ii].Text;
                    st_Backup_RcUnit[jj, ii].index = g_RCUnit[jj, ii].index;
                    st_Backup_RcUnit[jj, ii].subindex = g_RCUnit[jj, ii].subindex;
                    st_Backup_RcUnit[jj, ii].RCType = g_RCUnit[jj, ii].RCType;
                    st_Backup_RcUnit[jj, ii].RCTypeName = g_RCUnit[jj, ii].RCTypeName;
                }
            }

            // Trims the oldest entry before adding the new one, so both lists keep the same length
            // and indexes.
            LimitHistory();

            g_IndrHist.Add(st_Backup_IdrUnit);
            g_RCHist.Add(st_Backup_RcUnit);

            // The pointer always ends on the newest snapshot, ready for the next undo.
            g_HistPointer = g_IndrHist.Count - 1;
        }

        private void LimitHistory()
        {
            // HistoryNumの上限を50とする。
            if (g_HistPointer > 50)
            {
                g_IndrHist.RemoveAt(0);
                g_RCHist.RemoveAt(0);
            }
        }

        /// <summary>
        /// Call this after the indoor and remote-controller arrays are filled. It clears all
        /// history and stores the current state as entry 0.
        /// </summary>
        public void initHistory()  // inintialize時に呼ぶ -- //
        {
            DeleteHistry();       //変更履歴をDel : 全消し
            BackUp2Prv(false); //0番にデフォルトをいれる
        }

        // -- undo - redoのログを delでpi_Pointerまでの情報だけを残す -- //
        public void DeleteHistry(int pi_Pointer)
        {
            // Keeps entries 0 to pi_Pointer and removes the rest from the end backwards. For
            // example, with 5 entries and pointer 2, entries 4 and 3 are removed. A negative
            // pointer, or one already at the last entry, removes nothing.
            if (pi_Pointer >= 0 && g_IndrHist.Count - 1 > pi_Pointer)
            {
                for (int ii = g_IndrHist.Count - 1; ii > pi_Pointer; ii--)
                {
                    g_IndrHist.RemoveAt(ii);
                    g_RCHist.RemoveAt(ii);
                }
            }
        }

        public int HistPointer  // Pointer位置を取る・セットする -- //
        {
            get { return g_HistPointer; }
            // A value of 0 or more moves the pointer and restores that snapshot at once. A
            // negative value sets the pointer to 0 without restoring. The value must be below
            // HistListNos, because DoUndo_Histry indexes the lists directly.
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

        public int HistListNos  // 現在のUndoListのNo.数を返す -- //
        {
            get { return g_IndrHist.Count; }
        }

        /// <summary>
        /// Removes entries from the end of both lists and then resets the pointer to 0.
        /// </summary>
        private void DeleteHistry()       // undo - redoのログを 全部del。 -- //
        {
            for (int ii = g_IndrHist.Count; ii > 0; ii--)
            {
                g_IndrHist.RemoveAt(ii - 1);
                g_RCHist.RemoveAt(ii - 1);
            }
            g_HistPointer = 0;
        }

        /// <summary>
        /// Copies the snapshot at g_HistPointer back into the live indoor and remote-controller
        /// units. The indoor view count must match the count used when that snapshot was saved.
        /// </summary>
        private void DoUndo_Histry()   // 過去に巻き戻す。Undo Redo横断的          -- //
        {
            for (int ii = 0; ii < g_dtViwIndr.Count; ii++)
            {
                // 配線情報
                g_IndrUnit[ii].Text = g_IndrHist[g_HistPointer][ii].Text;
                g_IndrUnit[ii].index = g_IndrHist[g_HistPointer][ii].index;
                g_IndrUnit[ii].IndoorName = g_IndrHist[g_HistPointer][ii].IndoorName;
                g_IndrUnit[ii].Address = g_IndrHist[g_HistPointer][ii].Address;
                g_IndrUnit[ii].INDR_Index = g_IndrHist[g_HistPointer][ii].INDR_Index;
                g_IndrUnit[ii].ImageControl = g_IndrHist[g_HistPointer][ii].ImageControl;

                // Remocon設定情報
                g_IndrUnit[ii].RcType[0] = g_IndrHist[g_HistPointer][ii].RcType[0];
                g_IndrUnit[ii].RcType[1] = g_IndrHist[g_HistPointer][ii].RcType[1];
                g_IndrUnit[ii].RCGr = g_IndrHist[g_HistPointer][ii].RCGr;
                g_IndrUnit[ii].WireDan = g_IndrHist[g_HistPointer][ii].WireDan;

                //_RCUnit
                for (int jj = 0; jj < 2; jj++)
                {
                    // Remocon設定情報
                    g_RCUnit[jj, ii].Text = g_RCHist[g_HistPointer][jj, ii].Text;
                    g_RCUnit[jj, ii].index = g_RCHist[g_HistPointer][jj, ii].index;
                    g_RCUnit[jj, ii].subindex = g_RCHist[g_HistPointer][jj, ii].subindex;
                    g_RCUnit[jj, ii].RCType = g_RCHist[g_HistPointer][jj, ii].RCType;
                    g_RCUnit[jj, ii].RCTypeName = g_RCHist[g_HistPointer][jj, ii].RCTypeName;
                }

                // The click state is restored last, after the remote-controller slots for the same
                // unit have been written back.
                g_IndrUnit[ii].IsClicked = g_IndrHist[g_HistPointer][ii].IsClicked;
            }

            // Called once after all units are restored, so makeRCGrInfo works on the complete
            // restored state.
            makeRCGrInfo();
        }

        #endregion Undo Redo管理
    }
}
