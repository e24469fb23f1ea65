/*
 * Draws one indoor unit as a clickable box in the piping diagram and keeps that unit's pipe data
 * for each stage ("dan") of its branch. The stage data lives in parallel lists indexed by stage:
 * g_SPInfo, g_PipeDia, g_DanList, g_TtlModelCD and g_PCLength. g_DanList is the master, and the
 * other lists are padded or trimmed to its count before pipe sizes are worked out.
 * IndoorTotalModelCode and IndoorTotalModelCode_Hr take a stage's capacities and call
 * SeparetionTubeModel or SeparetionTubeModel_Hr. Those methods query pipe-size tables and write
 * three _PipeDia slots for the stage, or preview slots when asked. Painting depends on the
 * constructor's icon loading and on the FutureFlag setter, which swaps the icon sets that OnPaint
 * picks from by type code and ImageControl.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Data;

using NewVRF.Modure;
using NewVRF.Resources;


namespace NewVRF.CustomTool
{
    /// <summary>
    /// A WinForms Control that paints all of its own content in OnPaint. Callers set the type,
    /// model and stage data through properties, then call the sizing methods. Stage lists are
    /// changed in place by the insert, remove, backup and restore methods, and each of them moves
    /// g_Dan by one.
    /// </summary>
    public class IndoorPipeUnit : Control
    {
        /// <summary>
        /// RB unit kind the piping drawing tests for a branch at the unit's own level. Its value is
        /// held nowhere; it lies past the _RbInfo values, so no stored RBinfo matches it.
        /// </summary>
        public enum RBinfo { RbimjinBranch = 5 }

        /// <summary>
        /// Four-way ceiling types that add their C length at their own level. Their codes are held
        /// nowhere; they lie in the special range from 29000 that no catalogue type of the type
        /// lists uses.
        /// </summary>
        public enum IndrType { CLG3_FOUR = 29003, CLG3_FOUR2 = 29004 }

        /// <summary>
        /// Used only to build the ResourceManager that addImgList reads the background images from.
        /// </summary>
        Assembly g_asm = Assembly.GetExecutingAssembly();

        /// <summary>
        /// Data-access helper that the sizing code uses for DX kit pictures, the DX kit kind and
        /// the maximum magnification of a pipe type.
        /// </summary>
        DataAccess_Class DA = new DataAccess_Class();
        /// <summary>
        /// Common helper used for DX kit type tests, long-piping size-up checks, slim success
        /// flags, the V3 flag and future-unit images.
        /// </summary>
        CommonModule CM = new CommonModule();
        /// <summary>
        /// Created in the constructor, so every addImgList call can fetch the three background
        /// images by resource name.
        /// </summary>
        private ResourceManager _rm = null;
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and the Dispose check skips it.
        /// </summary>
        private IContainer components;

        #region private variables
        /// <summary>
        /// Indoor icons in five slots indexed by gi_imgCtrl; LosdIocn fills them in the order
        /// normal, manual, error, alarm, disconnected. Both label placement in OnPaint and Dispose
        /// read this array.
        /// </summary>
        private Icon[] _Iodricon = new Icon[5];
        /// <summary>
        /// Stays null until the FutureFlag setter calls Load_DxKit_Icon, so setting FutureFlag is
        /// what makes these icons available to OnPaint.
        /// </summary>
        private Icon[] _OAUicon = new Icon[5];
        /// <summary>
        /// Filled together with _OAUicon by Load_DxKit_Icon; OnPaint uses it for type code 30001.
        /// </summary>
        private Icon[] _DXKicon = new Icon[5];
        /// <summary>
        /// Filled together with _OAUicon by Load_DxKit_Icon; OnPaint uses it for type code 30002.
        /// </summary>
        private Icon[] _DXAicon = new Icon[5];
        /// <summary>
        /// Filled by Load_Future_Icon when FutureFlag is set to 1 and disposed by Image_Dispose_Fu
        /// when it is set to anything else.
        /// </summary>
        private Icon[] _Ftricon = new Icon[5];

        /// <summary>
        /// Holds three backgrounds added by addImgList. OnPaint draws entry 2 while pressed and
        /// entry 1 otherwise; entry 0 is not drawn by this class.
        /// </summary>
        private ImageList _BkimgLst = new ImageList();
        /// <summary>
        /// Index into the five-slot icon arrays; the ImageControl setter keeps it within 0 to 4.
        /// </summary>
        private int gi_imgCtrl = 0;

        // Indoor Property
        private string g_Name = "";
        /// <summary>
        /// Drawn as text under or beside the picture when not empty; OnPaint tests its Length, so
        /// it must not be null.
        /// </summary>
        private string g_Address = "";
        /// <summary>
        /// Passed to the long-piping size-up checks together with the model name.
        /// </summary>
        private string g_INDR_Index = "";
        /// <summary>
        /// Set through INDR_Model, which also loads the model code and the picture; passed to the
        /// size-up and DX kit kind lookups.
        /// </summary>
        private string g_INDR_Model = "";
        /// <summary>
        /// Looked up from the model name, but replaced by g_DXkit_RatedTC for DX kit types; the ML
        /// query uses it in place of a capacity.
        /// </summary>
        private double g_INDR_ModelCD = 0;
        /// <summary>
        /// Kept as a string and converted to an int wherever it is compared, for example with 30001
        /// or 30002 in the sizing code and 30000 to 30005 in OnPaint.
        /// </summary>
        private string g_INDR_Type = "";          // Indoor Type
        /// <summary>
        /// Length used by the sizing code. PipeDLngth sets it unchanged, while PipeDLngth_fmCmn
        /// sets it after a unit conversion.
        /// </summary>
        private string g_PDLngth = "";
        /// <summary>
        /// Only PipeDLngth writes this, so the getter returns the value given there even after
        /// PipeDLngth_fmCmn has changed g_PDLngth.
        /// </summary>
        private string g_PDLngth_su = "";
        /// <summary>
        /// Added to g_PDLngth with ActLengthAdd to give the combined length that the SPInfo 100 and
        /// 200 cases check for size-up.
        /// </summary>
        private string g_PDDLngth = "";
        /// <summary>
        /// Stage counter. The insert and restore methods add one and the remove and backup methods
        /// take one away. BackUpDeleteLastDanGr treats it as the index of the last stage.
        /// </summary>
        private int g_Dan = 0;
        /// <summary>
        /// One value per stage. The sizing code treats 100 and 200 specially, and indexes it by
        /// stage directly, so it must be at least as long as the stage being sized.
        /// </summary>
        private List<int> g_SPInfo = new List<int>();
        /// <summary>
        /// Position of the pipe label, exposed only through PipePosXY.
        /// </summary>
        private Point g_posXY = new Point();
        /// <summary>
        /// Chooses the background entry in OnPaint. OnMouseUp flips it and IsClicked sets it.
        /// </summary>
        private bool pressed = false;
        /// <summary>
        /// One three-slot array per stage: slot 0 is sized from Hol, slot 1 from Ver and slot 2
        /// from Hol + Ver. _PipeDia is a value type, so each slot is a copy and can be changed in
        /// place through the array.
        /// </summary>
        private List<_PipeDia[]> g_PipeDia = new List<_PipeDia[]>();
        /// <summary>
        /// Exposed through CrtPPDiameter only; nothing in this class reads it.
        /// </summary>
        private _PipeDia g_CrtPPDia = new _PipeDia();
        /// <summary>
        /// SeparetionTubeModel and SeparetionTubeModel_Hr check for the value 0: with 0, stage 0
        /// slot 2 of a C pipe is forced to the B pipe sizes.
        /// </summary>
        private int g_index = 0;
        /// <summary>
        /// Filled instead of g_PipeDia when SeparetionTubeModel runs in preview, so previews never
        /// change the stored sizes.
        /// </summary>
        List<_PipeDia[]> g_PipeDiaPreview = new List<_PipeDia[]>();
        /// <summary>
        /// One [gas, liquid] pair per slot in millimetres. Each preview call overwrites it, so it
        /// holds the pairs of the stage sized last.
        /// </summary>
        List<double[]> gd_BasePipeDiaPreview = new List<double[]>() { new double[2], new double[2], new double[2] };

        /// <summary>
        /// Stored and returned by HdrInfo; the class does not read it.
        /// </summary>
        private int g_HdrInfo = 0;
        /// <summary>
        /// Stored and returned by HeaderPosInfo; the class does not read it.
        /// </summary>
        private _HeaderPosInfo g_HdrPosInfo;
        /// <summary>
        /// Master stage list. Its count defines how many stages the other lists are padded or
        /// trimmed to, and its last index marks the stage that gets D-pipe sizing.
        /// </summary>
        private List<int> g_DanList = new List<int>();
        /// <summary>
        /// Capacities last applied per stage. IndoorTotalModelCode compares new values with them to
        /// decide whether to resize.
        /// </summary>
        private List<_TtlIndrModelCD> g_TtlModelCD = new List<_TtlIndrModelCD>();
        /// <summary>
        /// Stored and returned by RcType; the class does not read it.
        /// </summary>
        private int[] g_RcType = new int[2];
        /// <summary>
        /// One string per stage, padded with "" by both IndoorTotalModelCode variants so it is
        /// never shorter than g_DanList afterwards.
        /// </summary>
        private List<string> g_PCLength = new List<string>();
        /// <summary>
        /// Series name that chooses the table queries; the SN and ML series take different queries
        /// for the last stage's slot 0.
        /// </summary>
        private string gs_Series = "";
        /// <summary>
        /// Selects the layout: it indexes g_pictSize in addImgList, and OnPaint has branches for 1,
        /// for 2, for 3 and for every other value.
        /// </summary>
        private int g_DrawMode;
        /// <summary>
        /// Smaller font for names in modes 2 and 3 and for some text in the other modes; disposed
        /// in Dispose.
        /// </summary>
        private Font g_sFont;
        /// <summary>
        /// Larger font for name, Text and address; also used to measure text that is then drawn in
        /// g_sFont.
        /// </summary>
        private Font g_fntX;
        /// <summary>
        /// Picture drawn in mode 1 and the default mode. It is set by Get_Imageing or the
        /// FutureFlag setter and cleared when the model is set to "".
        /// </summary>
        private Image g_Indrimg = null;
        /// <summary>
        /// One size per draw mode 0 to 3, filled by LosdIocn; addImgList sizes the control from it.
        /// </summary>
        private Size[] g_pictSize = new Size[4];
        /// <summary>
        /// Stage index of the header, or -1. InsertNewDanGrNo moves it up when the insert is at or
        /// before it, and removeDanGrNo always moves it down.
        /// </summary>
        private int gi_HdrDan = -1;
        /// <summary>
        /// Refrigerant kind; only the SN query for the last stage's slot 0 uses it.
        /// </summary>
        private string gs_Refg_Kind = "";
        /// <summary>
        /// Size of the indoor picture, worked out by calc_ImageSize with a width of height × 100 /
        /// 75.
        /// </summary>
        private Size gi_IndrImgSize;
        /// <summary>
        /// Only 1 counts: with 1, SeparetionTubeModel_Hr reads the discharge size from the D_Hr
        /// table, otherwise from the C table.
        /// </summary>
        private int gi_UseDsctbl = 0;
        /// <summary>
        /// Picture number passed to the DX kit picture lookup in Get_Imageing.
        /// </summary>
        private int gi_CUnt_PictNo = 0;
        /// <summary>
        /// Rated capacity that replaces the model code for DX kit types, both in the DXkit_RatedTC
        /// setter and in Get_Imageing.
        /// </summary>
        private double g_DXkit_RatedTC = 0;
        /// <summary>
        /// Stored and returned by PipeDXLength; the class does not read it.
        /// </summary>
        private List<string> g_DXLength = new List<string>();
        /// <summary>
        /// Stored and returned by DXposXY; the class does not read it.
        /// </summary>
        private List<Point> g_DXposXY = new List<Point>();
        /// <summary>
        /// Backup of one stage's SPInfo, written by BackUpDeleteLastDanGr and added back by
        /// ReturnBupDanGr.
        /// </summary>
        private int g_SPInfo_Bup = 0;
        /// <summary>
        /// Three-slot backup of one stage's diameters. It starts with three default values, so
        /// ReturnBupDanGr works even before any backup was taken.
        /// </summary>
        private _PipeDia[] g_PipeDia_Bup = new _PipeDia[3];
        /// <summary>
        /// Written by BackUpDeleteLastDanGr; ReturnBupDanGr takes the order value from its
        /// parameter rather than from here.
        /// </summary>
        private int g_DanList_Bup = 0;
        /// <summary>
        /// Backup of one stage's capacities; only Hol, Hol_piping, Ver and Ver_piping are copied in
        /// and out.
        /// </summary>
        private _TtlIndrModelCD g_TtlModelCD_Bup = new _TtlIndrModelCD();
        /// <summary>
        /// Backup of one stage's length string, written back by ReturnBupDanGr.
        /// </summary>
        private string g_PCLength_Bup = "";
        /// <summary>
        /// When true, a C pipe takes the thin gas and discharge sizes and the thin-pipe
        /// magnification from its table row.
        /// </summary>
        private bool gb_SlimC = false;
        /// <summary>
        /// When true, a D pipe takes the thin gas and discharge sizes and the thin-pipe
        /// magnification from its table row.
        /// </summary>
        private bool gb_SlimD = false;
        /// <summary>
        /// Only has effect together with gb_SlimC or gb_SlimD: it adds the thin liquid size on top
        /// of the thin gas size.
        /// </summary>
        private bool gb_SlimLqd = false;
        /// <summary>
        /// True only after ConnectIndrNos is set to 1. In SeparetionTubeModel it forces chosen
        /// slots to B pipe sizes and drops the D-table override.
        /// </summary>
        private bool gi_CnnctOneIndrNos = false;
        /// <summary>
        /// Stored and returned by CoolingHeating; the class does not read it.
        /// </summary>
        private int gi_CHFlag = 0;
        /// <summary>
        /// With 1 the unit shows future icons and the future picture; Get_Imageing treats any
        /// nonzero value as future.
        /// </summary>
        private int gi_FutureFlag = 0;
        /// <summary>
        /// When true, OnMouseUp returns before toggling and before the base handler, so MouseUp
        /// subscribers are not raised.
        /// </summary>
        private bool gb_MouseUpIgnore = false;
        /// <summary>
        /// Stored and returned by PressSensorKit; the class does not read it.
        /// </summary>
        private bool gb_PrsSnsr = false;
        /// <summary>
        /// Stored and returned by OcccPort; the class does not read it.
        /// </summary>
        private int gi_OcccPort = 0;
        /// <summary>
        /// Length from the outdoor unit, passed as a string to the VU5 size-up check and as a
        /// number to PipeC_SizeUp_atCondition1.
        /// </summary>
        private double gd_PPLngth_Outr2SP = 0;
        #endregion

        #region Choose Dispply Image
        /// <summary>
        /// pi_Mode becomes the draw mode, and pb_imgFlg decides whether icons and backgrounds load.
        /// With false the image list stays empty, so OnPaint fails its first step, returns and
        /// draws nothing.
        /// </summary>
        public IndoorPipeUnit(int pi_Mode, bool pb_imgFlg)
        {
            // Reset before InitializeComponent so the Hr discharge lookup starts on the C table.
            gi_UseDsctbl = 0;
            // InitializeComponent only suspends and resumes layout, so the control has no child
            // components.
            InitializeComponent();

            // Must be set before addImgList, which indexes g_pictSize with it and picks
            // backgrounds by it.
            g_DrawMode = pi_Mode;
            g_sFont = new Font("Arial", 7, FontStyle.Regular);
            g_fntX = new Font("Arial", 8, FontStyle.Regular);

            // The backgrounds are fetched later from this manager by name, such as "btn_pip_s" or
            // "btn_pip_xs".
            _rm = new ResourceManager("NewVRF.Resources.ResourceGif", g_asm);

            // LosdIocn runs first because it fills g_pictSize, which addImgList reads to size the
            // control; in the other order the control would be sized from empty sizes.
            if (pb_imgFlg)
            {
                LosdIocn();
                addImgList();
            }

            // Every new control starts unpressed, so OnPaint draws background entry 1.
            pressed = false;
        }

        /// <summary>
        /// Loads only the indoor icon set and the four mode sizes. The OAU, DX kit and future sets
        /// stay null until the FutureFlag setter runs.
        /// </summary>
        private void LosdIocn()
        {
            try
            {
                // Load Indoor Unit icon
                _Iodricon[0] = ResourceGif.Indr_Normal;
                _Iodricon[1] = ResourceGif.Indr_Manual;
                _Iodricon[2] = ResourceGif.Indr_Err;
                _Iodricon[3] = ResourceGif.Indr_Alarm;
                _Iodricon[4] = ResourceGif.Indr_Discon;

                // Sizes for modes 0 to 3. For example, mode 1 gives an 85 × 85 control and mode 2
                // a 90 × 18 strip.
                g_pictSize[0] = new Size(163, 39);
                g_pictSize[1] = new Size(85, 85);
                g_pictSize[2] = new Size(90, 18);
                g_pictSize[3] = new Size(48, 42);
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                // Writes only the inner exception's type name to the console; any icons assigned
                // before the failure stay loaded.
                Console.Write(ex.InnerException.GetType().Name);
            }
            catch
            {
                // Any other failure writes a fixed text and leaves the remaining slots unset.
                Console.Write("Error:LosdIocn");
            }
        }
        /// <summary>
        /// Fills the OAU, DX kit and combined icon sets. Slots 0 and 1 share the manual icon and
        /// slots 2 and 3 share the error icon, so normal and alarm states look like manual and
        /// error.
        /// </summary>
        private void Load_DxKit_Icon()
        {
            // Load Indoor Unit icon
            _OAUicon[0] = ResourceGif.OAU_Manual;
            // Slot 1 repeats slot 0, so ImageControl values 0 and 1 draw the same OAU icon.
            _OAUicon[1] = ResourceGif.OAU_Manual;
            _OAUicon[2] = ResourceGif.OAU_Err;
            _OAUicon[3] = ResourceGif.OAU_Err;
            _OAUicon[4] = ResourceGif.OAU_Discon;

            // Same pairing as the OAU set: 0 and 1 manual, 2 and 3 error, 4 disconnected.
            _DXKicon[0] = ResourceGif.DXK_Manual;
            _DXKicon[1] = ResourceGif.DXK_Manual;
            _DXKicon[2] = ResourceGif.DXK_Err;
            _DXKicon[3] = ResourceGif.DXK_Err;
            _DXKicon[4] = ResourceGif.DXK_Discon;

            // Same pairing again for the combined set used with type code 30002.
            _DXAicon[0] = ResourceGif.DXKOAU_Manual;
            _DXAicon[1] = ResourceGif.DXKOAU_Manual;
            _DXAicon[2] = ResourceGif.DXKOAU_Err;
            _DXAicon[3] = ResourceGif.DXKOAU_Err;
            _DXAicon[4] = ResourceGif.DXKOAU_Discon;
        }

        /// <summary>
        /// Fills the future set, pairing slots 0 and 1 on the normal icon and slots 2 and 3 on the
        /// error icon.
        /// </summary>
        private void Load_Future_Icon()
        {
            // Load Indoor Unit icon
            _Ftricon[0] = ResourceGif.Ftu_Normal;
            // ImageControl 1 shows the normal icon here, not a separate manual one.
            _Ftricon[1] = ResourceGif.Ftu_Normal;
            _Ftricon[2] = ResourceGif.Ftu_Err;
            _Ftricon[3] = ResourceGif.Ftu_Err;
            _Ftricon[4] = ResourceGif.Ftu_Discon;
        }

        /// <summary>
        /// Sizes the control for the draw mode and rebuilds the three backgrounds. Modes 1 and
        /// default compute the picture size first, and any failure, such as a mode outside 0 to 3
        /// or a missing resource, is swallowed and leaves the list partly filled.
        /// </summary>
        private void addImgList()
        {
            try
            {
                // Sets the size before anything else because calc_ImageSize reads Width and
                // Height, and modes 2 and 3 copy this Size into the image list.
                this.Size = g_pictSize[g_DrawMode];
                // Cleared first so repeated calls never leave more than three entries, which keeps
                // entries 1 and 2 in the order OnPaint expects.
                _BkimgLst.Images.Clear();
                Image img;
                switch (g_DrawMode)
                {
                    case 1:
                        // Example: mode 1 sets 85 × 85, Width is not larger than Height, so the
                        // height is forced to 39 and the width is 39 × 100 / 75 = 52, giving a 52
                        // × 39 picture.
                        calc_ImageSize();
                        // ImageList scales every added image to ImageSize, so the backgrounds
                        // become 85 wide and as tall as the picture, for example 85 × 39.
                        _BkimgLst.ImageSize = new Size(85, this.gi_IndrImgSize.Height);
                        img = (Image)_rm.GetObject("btn_pip_s");
                        _BkimgLst.Images.Add("img1", img);

                        img = (Image)_rm.GetObject("btn_pip_s_down");
                        _BkimgLst.Images.Add("img2", img);

                        img = (Image)_rm.GetObject("btn_pip_s_on");
                        _BkimgLst.Images.Add("img3", img);
                        break;

                    case 2:
                    case 3:
                        // Modes 2 and 3 use the whole control size for the backgrounds: 90 × 18
                        // for mode 2 and 48 × 42 for mode 3.
                        _BkimgLst.ImageSize = Size;
                        img = (Image)_rm.GetObject("btn_pip_xs");
                        _BkimgLst.Images.Add("img1", img);

                        img = (Image)_rm.GetObject("btn_pip_xs_down");
                        _BkimgLst.Images.Add("img2", img);

                        img = (Image)_rm.GetObject("btn_pip_xs_on");
                        _BkimgLst.Images.Add("img3", img);
                        break;

                    default:
                        // Default is the same as mode 1. Mode 0 at 163 × 39 keeps height 39
                        // because Width > Height, so the picture is 52 × 39 as well.
                        calc_ImageSize();
                        _BkimgLst.ImageSize = new Size(85, this.gi_IndrImgSize.Height);
                        img = (Image)_rm.GetObject("btn_pip_s");
                        _BkimgLst.Images.Add("img1", img);

                        img = (Image)_rm.GetObject("btn_pip_s_down");
                        _BkimgLst.Images.Add("img2", img);

                        img = (Image)_rm.GetObject("btn_pip_s_on");
                        _BkimgLst.Images.Add("img3", img);
                        break;
                }
            }
            catch
            { }
        }
        #endregion

        #region Public property
        /// <summary>
        /// Compared with 0 in the sizing methods to choose the stage-0 B pipe override.
        /// </summary>
        public int index
        {
            get { return g_index; }
            set { g_index = value; }
        }

        public int CurrentDan
        {
            get { return g_Dan; }
            set { g_Dan = value; }
        }

        /// <summary>
        /// Chooses which of the five icons is drawn in modes 2 and 3. Values outside 0 to 4 are
        /// ignored without error, and a repaint is asked for only when the value changes.
        /// </summary>
        public int ImageControl
        {
            get { return gi_imgCtrl; }
            set
            {
                if ((value >= 0 && value <= 4) && gi_imgCtrl != value)
                {
                    gi_imgCtrl = value;
                    Invalidate();		// 다시 다그~~림.
                }
            }
        }

        public string INDR_Index
        {
            get { return g_INDR_Index; }
            set
            {
                if (g_INDR_Index != value)
                {
                    g_INDR_Index = value;
                }
            }
        }

        /// <summary>
        /// Setting the same name does nothing. "" clears the model code and picture, while any
        /// other name looks up the model code and reloads the picture.
        /// </summary>
        public string INDR_Model
        {
            get { return g_INDR_Model; }
            set
            {
                if (g_INDR_Model != value)
                {
                    if (value == "")
                    {
                        g_INDR_Model = "";
                        g_INDR_ModelCD = 0;
                        g_Indrimg = null;
                    }
                    else
                    {
                        g_INDR_Model = value;
                        // Get_Imageing, called next, may overwrite this with g_DXkit_RatedTC for
                        // DX kit types, so INDR_Type and DXkit_RatedTC should already be set.
                        g_INDR_ModelCD = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorModelCD(g_INDR_Model);
                        Get_Imageing();
                    }
                }
            }

        }

        public string IndoorName
        {
            get { return g_Name; }
            set { g_Name = value; }
        }

        public string Address
        {
            get { return g_Address; }
            set { g_Address = value; }
        }

        /// <summary>
        /// A value set here is replaced the next time INDR_Model changes or DXkit_RatedTC is set on
        /// a DX kit type.
        /// </summary>
        public double INDR_ModelCD
        {
            get { return g_INDR_ModelCD; }
            set { g_INDR_ModelCD = value; }
        }

        public int DrawMode
        {
            get { return g_DrawMode; }
            set { g_DrawMode = value; }
        }

        /// <summary>
        /// The setter repaints even when the value does not change; OnMouseUp flips the same field.
        /// </summary>
        public bool IsClicked
        {
            get { return pressed; }
            set { pressed = value; Invalidate(); }
        }

        public _HeaderPosInfo HeaderPosInfo
        {
            get { return g_HdrPosInfo; }
            set { g_HdrPosInfo = value; }
        }

        public int HdrInfo
        {
            get { return g_HdrInfo; }
            set { g_HdrInfo = value; }
        }

        /// <summary>
        /// The setter copies the given items into a new list, so later changes to the caller's list
        /// are not seen. The getter returns the live list.
        /// </summary>
        public List<int> DanGrNo
        {
            get { return g_DanList; }
            set
            {
                List<int> daninfo = new List<int>();
                daninfo.AddRange(value);
                g_DanList = daninfo;
            }
        }

        /// <summary>
        /// Appends to g_DanList only; the other stage lists are extended later by
        /// IndoorTotalModelCode or SeparetionTubeModel.
        /// </summary>
        public int addDanGrNo
        {
            set
            {
                g_DanList.Add(value);
            }
        }

        /// <summary>
        /// Unlike DanGrNo, the setter keeps the caller's list itself, so later changes by the
        /// caller show up in sizing.
        /// </summary>
        public List<int> SPInfo
        {
            get { return g_SPInfo; }
            set { g_SPInfo = value; }
        }

        public _PipeDia CrtPPDiameter
        {
            get { return g_CrtPPDia; }
            set { g_CrtPPDia = value; }
        }
        /// <summary>
        /// Returns the live list of three-slot arrays; writes through it change what sizing and
        /// Set_HeaderModel see.
        /// </summary>
        public List<_PipeDia[]> PipeDiameter
        {
            get { return g_PipeDia; }
            set { g_PipeDia = value; }
        }

        /// <summary>
        /// Read-only view of the preview slots filled when SeparetionTubeModel runs in preview.
        /// </summary>
        public List<_PipeDia[]> PipeDiameterPreview
        {
            get { return g_PipeDiaPreview; }
        }

        /// <summary>
        /// Gas and liquid millimetre pairs for the three slots of the stage previewed last.
        /// </summary>
        public List<double[]> BasePipeDiaPreview
        {
            get { return gd_BasePipeDiaPreview; }
        }

        /// <summary>
        /// Live list of the capacities applied per stage; there is no setter.
        /// </summary>
        public List<_TtlIndrModelCD> TtlModelCD
        {
            get { return g_TtlModelCD; }
        }
        public List<string> PipeCLength
        {
            get { return g_PCLength; }
            set { g_PCLength = value; }
        }

        /// <summary>
        /// The setter also resets g_PDLngth to the same text, undoing any earlier PipeDLngth_fmCmn
        /// conversion.
        /// </summary>
        public string PipeDLngth
        {
            get { return g_PDLngth_su; }
            set
            {
                g_PDLngth_su = value;
                g_PDLngth = value;
            }
        }
        /// <summary>
        /// Stores the converted length for sizing but leaves the PipeDLngth getter unchanged, so
        /// the two can disagree after this is set.
        /// </summary>
        public string PipeDLngth_fmCmn
        {
            set
            {
                UnitConversion cls_Unit = new UnitConversion();
                g_PDLngth = value;
                // The text is parsed as a double, converted by CnvertActLemgth with false, and
                // stored back as a string.
                g_PDLngth = cls_Unit.CnvertActLemgth(ClsSTC_GLB.STC_GLB.Cnvrt_Double(g_PDLngth), false).ToString();
            }
        }

        /// <summary>
        /// Write-only; its value joins g_PDLngth in the combined length for the SPInfo 100 and 200
        /// cases.
        /// </summary>
        public string PipeDDLngth
        {
            set { g_PDDLngth = value; }
        }

        public Point PipePosXY
        {
            get { return g_posXY; }
            set { g_posXY = value; }
        }

        public string INDR_Type
        {
            get { return g_INDR_Type; }
            set { g_INDR_Type = value; }
        }

        public int[] RcType
        {
            get { return g_RcType; }
            set { g_RcType = value; }
        }

        public string Series
        {
            get { return gs_Series; }
            set { gs_Series = value; }
        }

        /// <summary>
        /// Computes the size on first read when its height is 0. A control whose Height is 0 and
        /// Width is larger gives height 0 again, so each read recomputes.
        /// </summary>
        public Size IndrImgSize
        {
            get
            {
                if (gi_IndrImgSize.Height == 0)
                {
                    calc_ImageSize();
                }
                return gi_IndrImgSize;
            }
        }



        /// <summary>
        /// -1 means no header stage; the stage insert and remove methods shift it.
        /// </summary>
        public int HeaderDan
        {
            get { return gi_HdrDan; }
            set { gi_HdrDan = value; }
        }

        /// <summary>
        /// Write-only switch for the discharge table in SeparetionTubeModel_Hr; only 1 selects
        /// D_Hr.
        /// </summary>
        public int UseDscrgetbl
        {
            set
            {
                gi_UseDsctbl = value;
            }
        }

        public string Refrigerant
        {
            set { gs_Refg_Kind = value; }
        }

        /// <summary>
        /// Stored as an int by Cnvrt_int and returned as its string form, so the getter may not
        /// return the exact text that was set.
        /// </summary>
        public string CUnt_PictNo
        {
            get { return gi_CUnt_PictNo.ToString(); }
            set { gi_CUnt_PictNo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, value); }
        }

        /// <summary>
        /// The setter also overwrites the model code when the current INDR_Type is a DX kit type,
        /// so the type must be set first for this to have effect.
        /// </summary>
        public double DXkit_RatedTC
        {
            get { return g_DXkit_RatedTC; }
            set
            {
                g_DXkit_RatedTC = value;
                if (CM.Is_DxKit_Type(g_INDR_Type))
                {
                    g_INDR_ModelCD = g_DXkit_RatedTC;
                }
            }
        }

        /// <summary>
        /// Stored list of DX lengths; the class does not read it.
        /// </summary>
        public List<string> PipeDXLength
        {
            get { return g_DXLength; }
            set { g_DXLength = value; }
        }

        public List<Point> DXposXY
        {
            get { return g_DXposXY; }
            set { g_DXposXY = value; }
        }
        /// <summary>
        /// Lets a caller seed or read the SPInfo value that ReturnBupDanGr adds back.
        /// </summary>
        public int SPInfo_Bup
        {
            get { return g_SPInfo_Bup; }
            set { g_SPInfo_Bup = value; }
        }

        /// <summary>
        /// Three-slot array that BackUpDeleteLastDanGr fills and ReturnBupDanGr copies from;
        /// setting a shorter array makes both loops throw.
        /// </summary>
        public _PipeDia[] PipeDia_Bup
        {
            get { return g_PipeDia_Bup; }
            set { g_PipeDia_Bup = value; }
        }
        public int DanList_Bup
        {
            get { return g_DanList_Bup; }
            set { g_DanList_Bup = value; }
        }
        /// <summary>
        /// Only its Hol, Hol_piping, Ver and Ver_piping are carried into a restored stage.
        /// </summary>
        public _TtlIndrModelCD TtlModelCD_Bup
        {
            get { return g_TtlModelCD_Bup; }
            set { g_TtlModelCD_Bup = value; }
        }
        /// <summary>
        /// String that ReturnBupDanGr writes back into g_PCLength.
        /// </summary>
        public string PCLength_Bup
        {
            get { return g_PCLength_Bup; }
            set { g_PCLength_Bup = value; }
        }
        /// <summary>
        /// Write-only; read by SeparetionTubeModel when the pipe type is C.
        /// </summary>
        public bool SlimPipe_C
        {
            set { gb_SlimC = value; }
        }

        public bool SlimPipe_D
        {
            set { gb_SlimD = value; }
        }

        /// <summary>
        /// Write-only; has effect only on a pipe that is already using thin sizes because of
        /// SlimPipe_C or SlimPipe_D.
        /// </summary>
        public bool SlimPipe_Liquid
        {
            set { gb_SlimLqd = value; }
        }

        /// <summary>
        /// Any value other than 1, including 0 or 2, turns the one-indoor rules off.
        /// </summary>
        public int ConnectIndrNos
        {
            set
            {
                if (value == 1)
                {
                    gi_CnnctOneIndrNos = true;
                }
                else
                {
                    gi_CnnctOneIndrNos = false;
                }
            }
        }

        // 냉방 열방 구분 Flag 추가
        public int CoolingHeating
        {
            // Kept for callers only; no drawing or sizing code reads it.
            get { return this.gi_CHFlag; }
            set { this.gi_CHFlag = value; }
        }

        // 미래형 유니트 구분 Flag 추가
        public int FutureFlag
        {
            // Each set reloads icons even when the value is unchanged. With 1, the picture is
            // replaced if the first future image is not null and the other icon sets give way to
            // the future set; any other value disposes the future icons and loads the DX kit sets.
            get { return this.gi_FutureFlag; }
            set
            {
                this.gi_FutureFlag = value;
                // UI 적용
                if (gi_FutureFlag == 1)
                {
                    // Only the first returned image is used; a null first image leaves the
                    // previous picture in place.
                    Image[] imgs = CM.Get_FutureUnit_Image(gi_FutureFlag);
                    if (imgs[0] != null)
                    {
                        g_Indrimg = imgs[0]; // 실내기
                    }
                    Image_Dispose_ExcptFu();
                }
                else
                {
                    // The picture is not reloaded here; changing INDR_Model is what calls
                    // Get_Imageing to bring back a normal picture.
                    Image_Dispose_Fu();
                }
            }
        }

        // 미래형유니트 여부 추가
        internal bool IsFuture
        {
            // Only 1 counts as future here, while Get_Imageing treats any nonzero flag as future.
            get { return this.gi_FutureFlag == 1; }
        }
        #endregion

        /// <summary>
        /// Write-only switch checked at the start of OnMouseUp.
        /// </summary>
        public bool MouseUpIgnore
        {
            set { gb_MouseUpIgnore = value; }
        }

        /// <summary>
        /// Stored and returned for callers; the class does not read it.
        /// </summary>
        public bool PressSensorKit
        {
            get { return gb_PrsSnsr; }
            set { gb_PrsSnsr = value; }
        }

        /// <summary>
        /// Stored and returned for callers; the class does not read it.
        /// </summary>
        public int OcccPort
        {
            get { return gi_OcccPort; }
            set { gi_OcccPort = value; }
        }

        /// <summary>
        /// Write-only length used by the size-up checks in both sizing methods.
        /// </summary>
        public double PPLength_Outr2SP
        {
            set { gd_PPLngth_Outr2SP = value; }
        }

        #region public method

        // 단화면을 다시 그린다. - 그래도 잘 안그려진다
        public void Redisplay()
        {
            // Asks for a repaint only; no data is recomputed.
            Invalidate();
        }

        // 단별로 삽입시 일어난다 
        public void InsertDanGrNo(int pi_dan, int pi_daninfo)
        {
            // Inserts into g_DanList only; g_SPInfo and the other lists keep their old indices.
            // List.Insert throws if pi_dan is larger than the count.
            g_DanList.Insert(pi_dan, pi_daninfo);
        }

        // 단별로 삭제시 일어난다
        public void removeDanGrNo(int pi_dan)
        {
            // Removes stage pi_dan from each parallel list that is long enough, so the lists can
            // fall out of step. Each list loses the entry at index pi_dan.
            if (g_SPInfo.Count > pi_dan)
            {
                // RemoveAt shifts every later stage down by one, so stage pi_dan + 1 becomes
                // pi_dan.
                g_SPInfo.RemoveAt(pi_dan);
            }

            if (g_PipeDia.Count > pi_dan)
            {
                // Removes the array object found at pi_dan; the first matching reference is what
                // List.Remove deletes.
                g_PipeDia.Remove(g_PipeDia[pi_dan]);
            }

            if (g_DanList.Count > pi_dan)
            {
                g_DanList.RemoveAt(pi_dan);
            }

            if (g_TtlModelCD.Count > pi_dan)
            {
                g_TtlModelCD.RemoveAt(pi_dan);
            }

            if (g_PCLength.Count > pi_dan)
            {
                g_PCLength.RemoveAt(pi_dan);
            }
            // Both counters go down by one whatever pi_dan is, and even when no list held an entry
            // at that index.
            g_Dan -= 1;
            gi_HdrDan -= 1;
        }

        /// <summary>
        /// Inserts a blank stage at pi_dan in all five lists, with SPInfo 0, three default slots,
        /// the given order, default capacities and "". The preview list is left alone and gets
        /// resized on the next preview.
        /// </summary>
        public void InsertNewDanGrNo(int pi_dan, int pi_oder)
        {
            // Every list gets its entry at the same index, which keeps the lists in step as long
            // as they had equal counts before.
            g_SPInfo.Insert(pi_dan, 0);
            _PipeDia[] initDia = new _PipeDia[3];
            // A new array of three default _PipeDia values, so Set_HeaderModel and the sizing
            // methods can write slots without null checks.
            g_PipeDia.Insert(pi_dan, initDia);
            g_DanList.Insert(pi_dan, pi_oder);
            g_TtlModelCD.Insert(pi_dan, new _TtlIndrModelCD());
            g_PCLength.Insert(pi_dan, "");

            // The stage count goes up by one for any insert position.
            g_Dan += 1;
            // Example: with the header at 2, inserting at 1 or 2 moves it to 3, while inserting at
            // 3 leaves it at 2.
            if (gi_HdrDan >= pi_dan)
            {
                gi_HdrDan += 1;
            }

        }

        /// <summary>
        /// Appends the backed-up stage at the end of every list; the order value comes from
        /// pi_oder, not from g_DanList_Bup. It expects BackUpDeleteLastDanGr to have run, or it
        /// restores the default or older backups.
        /// </summary>
        public void ReturnBupDanGr(int pi_oder)
        {
            // Added at the end rather than at g_Dan, so this matches a stage removed from the end
            // of the lists.
            g_SPInfo.Add(g_SPInfo_Bup);
            _PipeDia[] Dia = new _PipeDia[3];

            // Copies the three values out of the backup, so the restored stage and g_PipeDia_Bup
            // do not share storage.
            for (int i = 0; i < 3; i++)
            {
                Dia[i] = g_PipeDia_Bup[i];
            }

            g_PipeDia.Add(Dia);
            g_DanList.Add(pi_oder);

            _TtlIndrModelCD TtlModelCD = new _TtlIndrModelCD();
            // Only four fields are carried over; any other field of the new instance, such as NosH
            // or NosV, keeps its default.
            TtlModelCD.Hol = g_TtlModelCD_Bup.Hol;
            TtlModelCD.Hol_piping = g_TtlModelCD_Bup.Hol_piping;
            TtlModelCD.Ver = g_TtlModelCD_Bup.Ver;
            TtlModelCD.Ver_piping = g_TtlModelCD_Bup.Ver_piping;
            g_TtlModelCD.Add(TtlModelCD);

            // Example: g_Dan is 2 after a backup, so index 3 is checked. A list of four entries
            // has its index 3 overwritten, while a list of three gets the backup appended as index
            // 3.
            if (g_PCLength.Count > g_Dan + 1)
            {
                g_PCLength[g_Dan + 1] = g_PCLength_Bup;
            }
            else
            {
                g_PCLength.Add(g_PCLength_Bup);
            }

            // Counts the restored stage, which brings the counter back to its value before the
            // backup.
            g_Dan += 1;
        }

        /// <summary>
        /// Same append as ReturnBupDanGr, but the data comes from a _DxKitInfo, and PCLength is
        /// always appended.
        /// </summary>
        public void ReturnBupDanGrAtMove(int pi_oder, _DxKitInfo p_DxKitInfo)
        {

            // PipeDia of p_DxKitInfo must hold at least three slots, or the copy loop throws.
            g_SPInfo.Add(p_DxKitInfo.SPInfo);
            _PipeDia[] Dia = new _PipeDia[3];

            for (int i = 0; i < 3; i++)
            {
                Dia[i] = p_DxKitInfo.PipeDia[i];
            }

            g_PipeDia.Add(Dia);
            g_DanList.Add(pi_oder);

            _TtlIndrModelCD TtlModelCD = new _TtlIndrModelCD();
            TtlModelCD.Hol = p_DxKitInfo.TtlModelCD.Hol;
            TtlModelCD.Hol_piping = p_DxKitInfo.TtlModelCD.Hol_piping;
            TtlModelCD.Ver = p_DxKitInfo.TtlModelCD.Ver;
            TtlModelCD.Ver_piping = p_DxKitInfo.TtlModelCD.Ver_piping;
            g_TtlModelCD.Add(TtlModelCD);

            // Unlike ReturnBupDanGr, this never overwrites an existing entry, so g_PCLength grows
            // by one each call.
            g_PCLength.Add(p_DxKitInfo.PCLength);

            g_Dan += 1;
        }

        /// <summary>
        /// Saves and removes the stage at index g_Dan from each list that is long enough, then
        /// takes one off g_Dan. A list that is too short keeps its old backup value.
        /// </summary>
        public void BackUpDeleteLastDanGr()
        {
            // Example: g_Dan 3 with four entries saves and removes index 3, and g_Dan becomes 2 at
            // the end.
            if (g_SPInfo.Count > g_Dan)
            {
                g_SPInfo_Bup = g_SPInfo[g_Dan];
                g_SPInfo.RemoveAt(g_Dan);
            }

            // The three values are copied into the backup array before the stage array is removed.
            if (g_PipeDia.Count > g_Dan)
            {
                for (int i = 0; i < 3; i++)
                {
                    // g_PipeDia[g_Dan] must hold three slots here; arrays from InsertNewDanGrNo or
                    // the sizing methods do.
                    g_PipeDia_Bup[i] = g_PipeDia[g_Dan][i];
                }
                g_PipeDia.RemoveAt(g_Dan);
            }

            if (g_DanList.Count > g_Dan)
            {
                g_DanList_Bup = g_DanList[g_Dan];
                g_DanList.RemoveAt(g_Dan);
            }

            // Only four capacity fields go into the backup, matching what ReturnBupDanGr restores.
            if (g_TtlModelCD.Count > g_Dan)
            {
                g_TtlModelCD_Bup.Hol = g_TtlModelCD[g_Dan].Hol;
                g_TtlModelCD_Bup.Hol_piping = g_TtlModelCD[g_Dan].Hol_piping;
                g_TtlModelCD_Bup.Ver = g_TtlModelCD[g_Dan].Ver;
                g_TtlModelCD_Bup.Ver_piping = g_TtlModelCD[g_Dan].Ver_piping;

                g_TtlModelCD.RemoveAt(g_Dan);
            }

            if (g_PCLength.Count > g_Dan)
            {
                g_PCLength_Bup = g_PCLength[g_Dan];
                g_PCLength.RemoveAt(g_Dan);
            }

            // Goes down even if no list had an entry at the old g_Dan.
            g_Dan -= 1;
        }
        #endregion

        #region private method
        /// <summary>
        /// Derives a 4:3 picture size from the control height. A control that is not wider than it
        /// is tall uses a fixed height of 39 instead.
        /// </summary>
        private void calc_ImageSize()
        {
            int li_height = Height;
            // Example: an 85 × 85 control uses height 39, while a 163 × 39 control keeps its own
            // height 39 because it is wider.
            if (Width <= Height)
            {
                li_height = 39;
            }

            // Integer maths: 39 × 100 = 3900, / 75 = 52, so the picture is 52 × 39; any remainder
            // is dropped.
            int li_width = (li_height * 100) / 75;
            gi_IndrImgSize = new Size(li_width, li_height);
        }
        /// <summary>
        /// Rebuilds g_SPInfo as a list of zeros with one entry per stage in g_DanList. An empty
        /// g_DanList gives an empty g_SPInfo.
        /// </summary>
        public void initSPInfo()
        {
            List<int> initData = new List<int>();

            // A new list is built, so a list given earlier through SPInfo is no longer touched.
            initData.AddRange(g_DanList);
            g_SPInfo = initData;

            // Overwrites each copied order value with 0, which clears any 100 or 200 marking for
            // every stage.
            for (int i = 0; i < g_SPInfo.Count; i++)
            {
                g_SPInfo[i] = 0;
            }
        }
        /// <summary>
        /// Same live list as the DanGrNo getter, under a read-only name.
        /// </summary>
        public List<int> G_DanList
        {
            get { return g_DanList; }
        }
        /// <summary>
        /// Pads g_PCLength and fits g_TtlModelCD to the stage count, then resizes the stage when
        /// its capacities changed or are not zero. In preview the stored capacities stay as they
        /// were and only the preview slots are written. A stage index outside the list does
        /// nothing.
        /// </summary>
        public void IndoorTotalModelCode(int dan, _TtlIndrModelCD pd_Val, Action method = null, bool pb_Preview = false, bool pb_skipCompareParent = false, _PipeDia? p_ParentPipeDia = null, double[] pd_ParentBasePipeDia = null)
        {
            // Only pads, never trims, so g_PCLength can stay longer than g_DanList.
            if (g_PCLength.Count < g_DanList.Count)
            {
                for (int i = g_PCLength.Count; i < g_DanList.Count; i++)
                {
                    g_PCLength.Add("");
                }
            }

            // New entries start with Hol and Ver of 0, which are the values the later check
            // compares against.
            if (g_TtlModelCD.Count < g_DanList.Count)
            {
                for (int i = g_TtlModelCD.Count; i < g_DanList.Count; i++)
                {
                    _TtlIndrModelCD initValue;
                    initValue = new _TtlIndrModelCD();
                    initValue.Ver = 0;
                    initValue.Hol = 0;
                    g_TtlModelCD.Add(initValue);
                }
            }
            else if (g_TtlModelCD.Count > g_DanList.Count)
            {
                // Trims from the end downwards, so each RemoveAt leaves the lower indices
                // unchanged.
                for (int i = g_TtlModelCD.Count - 1; i >= g_DanList.Count; i--)
                {
                    g_TtlModelCD.RemoveAt(i);
                }
            }

            // The stage must exist after fitting; otherwise the call ends with nothing sized.
            if (g_TtlModelCD.Count > dan)
            {
                // Example: stored 5 and 3 with new 5 and 4 differ, so sizing runs. Stored and new
                // both 0 and 0 skip sizing; equal non-zero values still resize.
                if (g_TtlModelCD[dan].Hol != pd_Val.Hol || g_TtlModelCD[dan].Ver != pd_Val.Ver)
                {
                    // The new capacities are stored before sizing, except in preview, so a preview
                    // never updates the stored values.
                    if (!pb_Preview) g_TtlModelCD[dan] = pd_Val;
                    SeparetionTubeModel(dan, pd_Val, method, pb_Preview, pb_skipCompareParent, p_ParentPipeDia, pd_ParentBasePipeDia);
                }
                else
                {
                    // With equal values, sizing is repeated for non-zero capacities, which lets
                    // changed lengths or flags update the sizes.
                    if (pd_Val.Hol != 0 || pd_Val.Ver != 0)
                    {
                        if (!pb_Preview) g_TtlModelCD[dan] = pd_Val;
                        SeparetionTubeModel(dan, pd_Val, method, pb_Preview, pb_skipCompareParent, p_ParentPipeDia, pd_ParentBasePipeDia);
                    }
                }
            }

        }

        /// <summary>
        /// The Hr variant of IndoorTotalModelCode, with no preview. When the values are equal and
        /// both zero, it clears the X and Y of the stage's three slots instead of sizing.
        /// </summary>
        public void IndoorTotalModelCode_Hr(int dan, int pi_Rbdan, _TtlIndrModelCD pd_Val, _TtlIndrModelCD pd_discVal)
        {
            if (g_PCLength.Count < g_DanList.Count)
            {
                for (int i = g_PCLength.Count; i < g_DanList.Count; i++)
                {
                    g_PCLength.Add("");
                }
            }

            if (g_TtlModelCD.Count < g_DanList.Count)
            {
                for (int i = g_TtlModelCD.Count; i < g_DanList.Count; i++)
                {
                    _TtlIndrModelCD initValue;
                    initValue = new _TtlIndrModelCD();
                    initValue.Ver = 0;
                    initValue.Hol = 0;
                    g_TtlModelCD.Add(initValue);
                }
            }
            else if (g_TtlModelCD.Count > g_DanList.Count)
            {
                for (int i = g_TtlModelCD.Count - 1; i >= g_DanList.Count; i--)
                {
                    g_TtlModelCD.RemoveAt(i);
                }
            }


            // Same bounds rule: a stage beyond the fitted capacity list is ignored.
            if (g_TtlModelCD.Count > dan)
            {
                if (g_TtlModelCD[dan].Hol != pd_Val.Hol || g_TtlModelCD[dan].Ver != pd_Val.Ver)
                {
                    // Always stored, because this path has no preview mode.
                    g_TtlModelCD[dan] = pd_Val;
                    SeparetionTubeModel_Hr(dan, pi_Rbdan, pd_Val, pd_discVal);
                }
                else
                {
                    // Equal non-zero capacities still resize, so changed inputs such as lengths
                    // take effect.
                    if (pd_Val.Hol != 0 || pd_Val.Ver != 0)
                    {
                        g_TtlModelCD[dan] = pd_Val;
                        SeparetionTubeModel_Hr(dan, pi_Rbdan, pd_Val, pd_discVal);
                    }
                    else if (pd_Val.Hol == 0 && pd_Val.Ver == 0)
                    {
                        // Only positions are cleared; the diameters and SP model from the last
                        // sizing stay in the slots.
                        if (g_PipeDia.Count > dan)
                        {
                            for (int i = 0; i < 3; i++)
                            {
                                g_PipeDia[dan][i].X = 0;
                                g_PipeDia[dan][i].Y = 0;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores the header value in slot 2 of the stage and moves slot 0's position to the
        /// header's X and Y. A stage outside g_PipeDia is ignored.
        /// </summary>
        public void Set_HeaderModel(int dan, _PipeDia ppDia)
        {
            if (g_PipeDia.Count > dan)
            {
                // The stage array must already exist; padded and inserted stages always have three
                // default slots.
                g_PipeDia[dan][2] = ppDia;
                change_PipeLengthPos(dan, ppDia.X, ppDia.Y);
            }
        }

        /// <summary>
        /// Writes the position straight into the slot 0 element, which works because the array
        /// gives direct access to the value.
        /// </summary>
        private void change_PipeLengthPos(int dan, int posX, int posY)
        {

            if (g_PipeDia.Count > dan)
            {
                g_PipeDia[dan][0].X = posX;
                g_PipeDia[dan][0].Y = posY;
            }
        }

        /// <summary>
        /// For each of three slots, picks a pipe-size table by stage and slot, reads its first row,
        /// and adjusts the sizes for brand, slim pipes, size-up rules and B pipe limits. The result
        /// goes into g_PipeDia, or into the preview lists when pb_Preview is set. A last J7 pass
        /// limits slot 0 by the parent or header sizes.
        /// </summary>
        private void SeparetionTubeModel(int dan, _TtlIndrModelCD pd_Val, Action method, bool pb_Preview = false, bool pb_skipCompareParent = false, _PipeDia? p_ParentPipeDia = null, double[] pd_parentBasePipeDia = null)
        {
            // Reads the outdoor type from the shared outdoor row; every table query in this method
            // receives it.
            int oudrtype = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["OutDR_Type"].ToString());
            // Starts as "D" and is changed only by the slot 2 case on the last stage or by the
            // non-last branch. Because the slots run in order 0, 1, 2, slots 0 and 1 of the last
            // stage always see "D".
            string str_pptype = "D";
            // Set to 1 only for types 30001 and 30002; passed to the D-table queries.
            int paraFlag = 0;
            int indrsType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_INDR_Type);
            if (indrsType == 30001 || indrsType == 30002)
            {
                paraFlag = 1;
            }

            // Read once for this call; 9 chooses the J7 rules further down, and 8 chooses the
            // US/VU size-up check.
            int v3Flag = CM.GetV3Flag();

            // Fits whichever list this call will write to the stage count, so index dan is always
            // valid for the write at the end.
            if (pb_Preview)
            {
                if (g_PipeDiaPreview.Count < g_DanList.Count)
                {
                    for (int i = g_PipeDiaPreview.Count; i < g_DanList.Count; i++)
                    {
                        _PipeDia[] initDia = new _PipeDia[3];
                        g_PipeDiaPreview.Add(initDia);
                    }
                }
                else if (g_PipeDiaPreview.Count > g_DanList.Count)
                {
                    for (int i = g_PipeDiaPreview.Count - 1; i >= g_DanList.Count; i--)
                    {
                        g_PipeDiaPreview.RemoveAt(i);
                    }
                }
            }
            else
            {
                // Outside preview, new stages get three default slots and extra stages are dropped
                // from the end.
                if (g_PipeDia.Count < g_DanList.Count)
                {
                    for (int i = g_PipeDia.Count; i < g_DanList.Count; i++)
                    {
                        _PipeDia[] initDia = new _PipeDia[3];
                        g_PipeDia.Add(initDia);
                    }
                }
                else if (g_PipeDia.Count > g_DanList.Count)
                {
                    for (int i = g_PipeDia.Count - 1; i >= g_DanList.Count; i--)
                    {
                        g_PipeDia.RemoveAt(i);
                    }
                }
            }
            // A stage beyond the stage count is not sized, and the fitted lists stay as they are.
            if (g_DanList.Count > dan)
            {
                // Local [gas, liquid] millimetre pairs for the three slots; the J7 comparison and
                // the preview copy read them after the loop.
                List<double[]> pd_BasePipeDia = new List<double[]> { new double[2], new double[2], new double[2] };
                for (int j = 0; j < 3; j++)
                {
                    _PipeDia pipeDiaTmp = new _PipeDia();
                    DataTable dt = null;

                    // HR model 일때 B배관의 길이가 안 고려 되고 있음. 1단이고 C배관이 B보다 작을 경우 B배관으로 선정되게끔 판단하는 조건문
                    if ((g_DanList.Count - 1) == dan)
                    {
                        // The last stage, at index g_DanList.Count − 1, takes D tables for slots 0
                        // and 1, while every earlier stage takes C tables.
                        switch (j)
                        {
                            case 0:     // holling liquid pipe dia. ,  1단이고 C배관이 B보다 작을 경우 B배관으로 선정되게끔 판단하는 조건문                   
                                if (gs_Series == enm_Series.SN.ToString())
                                {
                                    // The SN series uses its own query, which also takes the
                                    // refrigerant kind, with the Hol capacity.
                                    dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_D_SN(gs_Series, gs_Refg_Kind, pd_Val.Hol, oudrtype);
                                }
                                else if (gs_Series == enm_Series.ML.ToString())
                                {
                                    // The ML series uses another data-access class and passes this
                                    // unit's model code instead of a summed capacity, with the
                                    // outdoor model and position.
                                    DataAccessIF_Class cls_DB = new DataAccessIF_Class();
                                    int outdrtype = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Model"].ToString());
                                    int position = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Position"].ToString());
                                    dt = cls_DB.Get_M_PipeSize_DML(Utils._Series, oudrtype, outdrtype, position, g_INDR_ModelCD);
                                }
                                else
                                {
                                    dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_D(gs_Series, pd_Val.Hol, oudrtype, paraFlag);
                                }
                                break;
                            case 1:
                                // On the last stage, slot 1 always uses the D table with the Ver
                                // capacity, for every series.
                                dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_D(gs_Series, pd_Val.Ver, oudrtype, paraFlag);
                                break;

                            case 2:// 2단이상이거나 2개 이하의 실내기가 연결된 마지막 실내기일때
                                // C포트1개 일때 D에서 C사이즈를 취하는 조건 추가
                                if (g_SPInfo[dan] == 200 || g_SPInfo[dan] == 100)
                                {
                                    // g_SPInfo must hold an entry for dan. SPInfo 100 or 200 makes
                                    // slot 2 a D pipe sized from Hol only; any other value makes
                                    // it a C pipe sized from Hol + Ver.
                                    dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_D(gs_Series, pd_Val.Hol, oudrtype, paraFlag);
                                    str_pptype = "D";
                                }
                                else
                                {
                                    // Example: Hol 8 and Ver 6 look up the C table for 14 and mark
                                    // the slot as C.
                                    dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(gs_Series, pd_Val.Hol + pd_Val.Ver, oudrtype);
                                    str_pptype = "C";
                                }
                                break;
                        }
                    }
                    else
                    {
                        // Earlier stages size all three slots as C pipes: slot 0 from Hol, slot 1
                        // from Ver and slot 2 from their sum.
                        str_pptype = "C";
                        switch (j)
                        {
                            case 0:
                                dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(gs_Series, pd_Val.Hol, oudrtype);
                                break;
                            case 1:
                                dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(gs_Series, pd_Val.Ver, oudrtype);
                                break;
                            case 2:
                                dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(gs_Series, pd_Val.Hol + pd_Val.Ver, oudrtype);
                                break;
                        }
                    }


                    // Only the first row is used. An empty result leaves a default slot, and its
                    // discharge is still cleared at the end.
                    if (dt.Rows.Count > 0)
                    {
                        // The Brand preference picks the SP model column: 0 gives SP_Model_F, 1
                        // gives SP_Model_G and any other value gives SP_Model_X.
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 0)
                        {
                            pipeDiaTmp.SP_Model = dt.Rows[0]["SP_Model_F"].ToString();
                        }
                        else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                        {
                            pipeDiaTmp.SP_Model = dt.Rows[0]["SP_Model_G"].ToString();
                        }
                        else
                        {
                            pipeDiaTmp.SP_Model = dt.Rows[0]["SP_Model_X"].ToString();
                        }
                        // Passes 2, so SP_SizeUp_Name never chooses the SP3 up-model columns for
                        // this method.
                        pipeDiaTmp.SP_Model = SP_SizeUp_Name(2, dt.Rows[0], pd_Val, pipeDiaTmp.SP_Model);

                        // The thin-pipe choice depends on the slot's pipe type: C follows gb_SlimC
                        // and D follows gb_SlimD.
                        bool b_slim = false;
                        if (str_pptype == "C" && gb_SlimC)
                        {
                            b_slim = true;
                        }
                        else if (str_pptype == "D" && gb_SlimD)
                        {
                            b_slim = true;
                        }

                        // The ratio stays 1 unless thin sizes apply. The gas and liquid values
                        // here are rounded to two decimals for the B pipe comparisons below.
                        double setSlimRatio = 1;
                        double setSlimGas = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Gas"].ToString())), 2);
                        double setSlimLqd = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Liquid"].ToString())), 2);
                        // Thin sizes replace the gas value always but the liquid value only when
                        // gb_SlimLqd is set.
                        if (b_slim)
                        {
                            setSlimRatio = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Th_Magnification"].ToString()));
                            setSlimGas = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Th_PPDia_Gas"].ToString())), 2);
                            if (gb_SlimLqd)
                                setSlimLqd = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Th_PPDia_Liquid"].ToString())), 2);
                        }

                        // Stays null unless slot 2 of a stage with SPInfo 100 finds a D row; when
                        // filled, it overrides the slot's diameters later.
                        DataTable hlc = null;

                        // 2단 이상 CD에서 1포트일 때 Dia D배관 사이즈를 가져오는 기능 추가
                        if (j == 2 && g_SPInfo[dan] == 100)
                        {
                            // Looked up for SPInfo 100 only, on any stage, with Hol + Ver; SPInfo
                            // 200 does not take this path.
                            hlc = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_D(gs_Series, pd_Val.Hol + pd_Val.Ver, oudrtype, paraFlag);
                            if (hlc.Rows.Count > 0)
                            {
                                setSlimGas = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(hlc.Rows[0]["PPDia_Gas"].ToString())), 2);
                                setSlimLqd = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(hlc.Rows[0]["PPDia_Liquid"].ToString())), 2);

                                if (b_slim)
                                {
                                    setSlimRatio = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(hlc.Rows[0]["Th_Magnification"].ToString()));
                                    setSlimGas = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(hlc.Rows[0]["Th_PPDia_Gas"].ToString())), 2);
                                    // The success flags are reported with the first table's row
                                    // even though the sizes come from the D row.
                                    if (!pb_Preview) CM.Slim_Success_Flag("G", dt.Rows[0]);
                                    if (gb_SlimLqd)
                                    {
                                        setSlimLqd = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(hlc.Rows[0]["Th_PPDia_Liquid"].ToString())), 2);
                                        if (!pb_Preview) CM.Slim_Success_Flag("L", dt.Rows[0]);
                                    }
                                }
                            }
                        }

                        // Outputs of PipeC_SizeUp_atCondition1; they are used only when it returns
                        // true.
                        string ps_Set22KmlRgs_Ftsize_gs = "";
                        string ps_Set22KmlRgs_Ftsize_ls = "";
                        string ps_Set22KmlRgs_Ftsize_md = "";
                        double pd_Set22KmlRgs_Msize_md = 0;
                        double pd_Set22KmlRgs_Msize_ls = 0;
                        // When this returns true, its numeric outputs replace the sizes used for
                        // the B pipe comparisons, and its string outputs later replace gas, liquid
                        // and SP model.
                        bool bSetSzUp22_RgsAply = CM.PipeC_SizeUp_atCondition1(str_pptype, dt.Rows[0]
                                                                              , out ps_Set22KmlRgs_Ftsize_gs
                                                                              , out ps_Set22KmlRgs_Ftsize_ls
                                                                              , out pd_Set22KmlRgs_Msize_md
                                                                              , out pd_Set22KmlRgs_Msize_ls
                                                                              , out ps_Set22KmlRgs_Ftsize_md, this.gd_PPLngth_Outr2SP);
                        // Example: a true result with 22.22 and 9.52 makes those values the ones
                        // compared with the B pipe sizes.
                        if (bSetSzUp22_RgsAply)
                        {
                            setSlimGas = pd_Set22KmlRgs_Msize_md;
                            setSlimLqd = pd_Set22KmlRgs_Msize_ls;
                        }

                        // bSlmSizNot makes the whole slot take B pipe sizes, while bGasSlim and
                        // bLqdSlim cap gas and liquid separately.
                        bool bSlmSizNot = false;
                        bool bGasSlim = false;
                        bool bLqdSlim = false;
                        // The B pipe checks are skipped for the SN series, and the separate gas
                        // and liquid caps are also skipped for ML.
                        if (Utils._Series != enm_Series.SN.ToString())
                        {
                            // Example: a B gas size of 15.88 with a slot gas of 19.05 sets
                            // bGasSlim; a B size of 0 never sets it.
                            if (Utils._Series != enm_Series.ML.ToString())
                            {
                                if ((Utils.pd_PipeBGas < setSlimGas) && (Utils.pd_PipeBGas > 0))
                                    bGasSlim = true;

                                if ((Utils.pd_PipeBLiquid < setSlimLqd) && (Utils.pd_PipeBLiquid > 0))
                                    bLqdSlim = true;
                            }

                            //2D4D실외기는 HTC사이즈 사용안시킴
                            if (g_index == 0 && str_pptype == "C" && j == 2)
                            {
                                // Unit index 0, stage 0, slot 2 of a C pipe always takes the B
                                // pipe sizes.
                                if (dan == 0)
                                {
                                    bSlmSizNot = true;
                                }
                            }

                            // 1개의 실내기만 코넥것(3D D배관 용량 check 없이 -> 단으로만 구분)
                            if (this.gi_CnnctOneIndrNos)
                            {
                                // The one-indoor rule drops any D-table override, then forces slot
                                // 2 to B sizes for SPInfo 100 or 200, or slot 0 for any other
                                // SPInfo.
                                hlc = null;
                                // Uses the same stage index as above, so g_SPInfo must still hold
                                // an entry for dan.
                                if (g_SPInfo[dan] == 100 || g_SPInfo[dan] == 200)
                                {
                                    if (j == 2)
                                    {
                                        bSlmSizNot = true;
                                    }
                                }
                                else
                                {
                                    // Slot 0 is the forced slot here, leaving slots 1 and 2 on
                                    // their table sizes.
                                    if (j == 0)
                                    {
                                        bSlmSizNot = true;
                                    }
                                }
                            }
                        }

                        // Set only on the last stage's slots 0 and 2 when they are D pipes. The
                        // paired flag says which sizes to expand: 1 for gas, 2 for liquid,
                        // anything else for all.
                        bool bKit_21Ch_SzUp = false;
                        int pi_paraFlag_cpResult = 0;

                        // Size-up is checked only for the last stage; earlier stages keep the flag
                        // false.
                        if ((g_DanList.Count - 1) == dan)
                        {
                            switch (j)
                            {
                                case 0:
                                case 2:
                                    if (str_pptype == "D")
                                    {
                                        // SPInfo 100 or 200 checks the combined length of
                                        // g_PDLngth and g_PDDLngth, while other values check
                                        // g_PDLngth alone.
                                        if (g_SPInfo[dan] == 200 || g_SPInfo[dan] == 100)
                                        {
                                            // The combined length is built by ActLengthAdd from
                                            // both length strings.
                                            UnitConversion convUnit = new UnitConversion();
                                            string sum_g_PDLngth = convUnit.ActLengthAdd(new string[] { g_PDLngth, g_PDDLngth });
                                            // 실외기만으로의 장배관 판단부터 한 후 실외기 + 실내기 조합으로 장배관 판단 
                                            bKit_21Ch_SzUp = CM.DoesChangeJ3L_PipeDiaD(g_INDR_Model, sum_g_PDLngth, g_INDR_Index, method);
                                            // The J3L check comes first; only if it says no is the
                                            // US/VU check (V3 flag 8) or the VU5 check tried.
                                            if (!bKit_21Ch_SzUp)
                                            {
                                                if (8 == CM.GetV3Flag()) // US/VU 장배관은 조건이 추가 됨.)
                                                {
                                                    bKit_21Ch_SzUp = CM.DoesChange_US_VU_7_PipeD_PipeF_Dia(g_INDR_Model, sum_g_PDLngth, g_INDR_Index, out pi_paraFlag_cpResult);
                                                }
                                                else // US/VU모델 제외하고는 기존룰 유지
                                                {
                                                    bKit_21Ch_SzUp = CM.DoesChangeVU5_PipeD_PipeF_Dia(g_INDR_Model, gd_PPLngth_Outr2SP.ToString(), sum_g_PDLngth, out pi_paraFlag_cpResult, false);
                                                }

                                            }
                                        }
                                        else
                                        {
                                            // 장배관 사이즈업 - second1
                                            bKit_21Ch_SzUp = CM.DoesChangeJ3L_PipeDiaD(g_INDR_Model, g_PDLngth, g_INDR_Index, method);

                                            // Same fallback order as above, using only g_PDLngth
                                            // as the length.
                                            if (!bKit_21Ch_SzUp)
                                            {
                                                if (8 == CM.GetV3Flag()) // US/VU 장배관은 조건이 추가 됨.)
                                                {
                                                    bKit_21Ch_SzUp = CM.DoesChange_US_VU_7_PipeD_PipeF_Dia(g_INDR_Model, g_PDLngth, g_INDR_Index, out pi_paraFlag_cpResult);
                                                }
                                                else // US/VU모델 제외하고는 기존룰 유지
                                                {
                                                    bKit_21Ch_SzUp = CM.DoesChangeVU5_PipeD_PipeF_Dia(g_INDR_Model, gd_PPLngth_Outr2SP.ToString(), g_PDLngth, out pi_paraFlag_cpResult, false);
                                                }

                                            }
                                        }

                                        // The J7 check, for V3 flag 9, runs only when the earlier
                                        // checks left the flag false.
                                        if (bKit_21Ch_SzUp == false)
                                        {
                                            // The J7 check takes only the model and index, not a
                                            // length, and can also set the paired flag.
                                            if (9 == v3Flag) // (J7) 배관장변 적용해서 D 배관 사이즈를 구함.
                                            {
                                                bKit_21Ch_SzUp = CM.DoesChange_J7_PipeD(g_INDR_Model, g_INDR_Index, out pi_paraFlag_cpResult);
                                            }
                                        }
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }


                        // Piping preference 1 reads the _ft text columns; any other value reads
                        // the metric columns with the local decimal separator.
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1)
                        {
                            pipeDiaTmp.PpType = str_pptype;
                            pipeDiaTmp.Dia_Liquid = dt.Rows[0]["PPDia_Liquid_ft"].ToString();
                            pipeDiaTmp.Dia_Gas = dt.Rows[0]["PPDia_Gas_ft"].ToString();
                            pipeDiaTmp.Dia_Discharge = dt.Rows[0]["PPDia_Dsc_ft"].ToString();
                            // The millimetre pairs are read from the metric columns even in this
                            // branch, so later comparisons do not depend on the display unit.
                            pd_BasePipeDia[j][0] = GetPpDia(dt.Rows[0], "PPDia_Gas");
                            pd_BasePipeDia[j][1] = GetPpDia(dt.Rows[0], "PPDia_Liquid");
                            // Example: paired flag 2 expands only the liquid to the Exp_ columns,
                            // 1 only the gas, and any other value gas, liquid and discharge.
                            if (bKit_21Ch_SzUp == true)
                            {
                                // v8에서는 버림을 하는게 아니고 셋업시트1페이지 장배관 기본 결과를 참조
                                if (pi_paraFlag_cpResult == 2)
                                {
                                    pipeDiaTmp.Dia_Liquid = dt.Rows[0]["Exp_PPDia_Liquid_ft"].ToString();
                                    pd_BasePipeDia[j][1] = GetPpDia(dt.Rows[0], "Exp_PPDia_Liquid");
                                }
                                else if (pi_paraFlag_cpResult == 1)
                                {
                                    pipeDiaTmp.Dia_Gas = dt.Rows[0]["Exp_PPDia_Gas_ft"].ToString();
                                    pd_BasePipeDia[j][0] = GetPpDia(dt.Rows[0], "Exp_PPDia_Gas");
                                }
                                else
                                {
                                    pipeDiaTmp.Dia_Liquid = dt.Rows[0]["Exp_PPDia_Liquid_ft"].ToString();
                                    pipeDiaTmp.Dia_Gas = dt.Rows[0]["Exp_PPDia_Gas_ft"].ToString();
                                    pipeDiaTmp.Dia_Discharge = dt.Rows[0]["Exp_PPDia_Dsc_ft"].ToString();
                                    pd_BasePipeDia[j][0] = GetPpDia(dt.Rows[0], "Exp_PPDia_Gas");
                                    pd_BasePipeDia[j][1] = GetPpDia(dt.Rows[0], "Exp_PPDia_Liquid");
                                }
                            }
                            // The ratio is stored before the thin, D-override and B-cap steps, any
                            // of which may replace it.
                            pipeDiaTmp.Th_Magnification = setSlimRatio;
                            // Thin sizes replace the size-up result for gas and discharge, and for
                            // liquid only with gb_SlimLqd.
                            if (b_slim)
                            {
                                pipeDiaTmp.Dia_Gas = dt.Rows[0]["Th_PPDia_Gas_ft"].ToString();
                                pd_BasePipeDia[j][0] = GetPpDia(dt.Rows[0], "Th_PPDia_Gas");
                                // Success is reported only when FilteringOfSlim allows it and
                                // never in preview.
                                if (FilteringOfSlim(str_pptype, j, pd_Val.Hol, pd_Val.Ver))
                                    if (!pb_Preview) CM.Slim_Success_Flag("G", dt.Rows[0]);

                                pipeDiaTmp.Dia_Discharge = dt.Rows[0]["Th_PPDia_Dsc_ft"].ToString();

                                if (gb_SlimLqd)
                                {
                                    pipeDiaTmp.Dia_Liquid = dt.Rows[0]["Th_PPDia_Liquid_ft"].ToString();
                                    pd_BasePipeDia[j][1] = GetPpDia(dt.Rows[0], "Th_PPDia_Liquid");
                                    if (FilteringOfSlim(str_pptype, j, pd_Val.Hol, pd_Val.Ver))
                                        if (!pb_Preview) CM.Slim_Success_Flag("L", dt.Rows[0]);
                                }
                            }

                            // The D-table override applies only when no size-up happened; it
                            // replaces all three diameters and the millimetre pair.
                            if (hlc != null && bKit_21Ch_SzUp == false && hlc.Rows.Count > 0)
                            {
                                pipeDiaTmp.Dia_Liquid = hlc.Rows[0]["PPDia_Liquid_ft"].ToString();
                                pipeDiaTmp.Dia_Gas = hlc.Rows[0]["PPDia_Gas_ft"].ToString();
                                pipeDiaTmp.Dia_Discharge = hlc.Rows[0]["PPDia_Dsc_ft"].ToString();
                                pipeDiaTmp.Th_Magnification = setSlimRatio;
                                pd_BasePipeDia[j][0] = GetPpDia(hlc.Rows[0], "PPDia_Gas");
                                pd_BasePipeDia[j][1] = GetPpDia(hlc.Rows[0], "PPDia_Liquid");
                                if (b_slim)
                                {
                                    pipeDiaTmp.Dia_Gas = hlc.Rows[0]["Th_PPDia_Gas_ft"].ToString();
                                    if (!pb_Preview) CM.Slim_Success_Flag("G", dt.Rows[0]);
                                    pipeDiaTmp.Dia_Discharge = hlc.Rows[0]["Th_PPDia_Dsc_ft"].ToString();
                                    pd_BasePipeDia[j][0] = GetPpDia(hlc.Rows[0], "Th_PPDia_Gas");
                                    if (gb_SlimLqd)
                                    {
                                        pipeDiaTmp.Dia_Liquid = hlc.Rows[0]["Th_PPDia_Liquid_ft"].ToString();
                                        if (!pb_Preview) CM.Slim_Success_Flag("L", dt.Rows[0]);
                                        pd_BasePipeDia[j][1] = GetPpDia(hlc.Rows[0], "Th_PPDia_Liquid");
                                    }
                                }
                            }

                            // Applied after the thin and D-override steps, so these values win
                            // over both for gas, liquid and SP model.
                            if (bSetSzUp22_RgsAply)
                            {
                                pipeDiaTmp.Dia_Gas = ps_Set22KmlRgs_Ftsize_gs;
                                pipeDiaTmp.Dia_Liquid = ps_Set22KmlRgs_Ftsize_ls;
                                pipeDiaTmp.SP_Model = ps_Set22KmlRgs_Ftsize_md;
                            }

                            // J7 모델 장배관 사이즈업 시 용량 변경
                            if (9 == v3Flag)
                            {
                                // For J7 D pipes that were sized up, the expanded sizes are
                                // compared with the B sizes again, so a B cap can still apply
                                // after size-up.
                                if ("D".Equals(str_pptype))
                                {
                                    if (bKit_21Ch_SzUp)
                                    {
                                        double pp_Mm_Size = 0;
                                        if (double.TryParse(Utils.Convert_Decial_Separator(dt.Rows[0]["Exp_PPDia_Gas"].ToString()), out pp_Mm_Size))
                                        {
                                            if ((Utils.pd_PipeBGas < pp_Mm_Size) && (Utils.pd_PipeBGas > 0))
                                                bGasSlim = true;
                                        }

                                        pp_Mm_Size = 0;
                                        if (double.TryParse(Utils.Convert_Decial_Separator(dt.Rows[0]["Exp_PPDia_Liquid"].ToString()), out pp_Mm_Size))
                                        {
                                            if ((Utils.pd_PipeBLiquid < pp_Mm_Size) && (Utils.pd_PipeBLiquid > 0))
                                                bLqdSlim = true;
                                        }
                                    }
                                }                                
                            }

                            // The single & evaluates both sides, which gives the same result here
                            // as &&. A gas cap also swaps the discharge and marks the slot as B
                            // with the largest magnification for its type.
                            if ((str_pptype == "C" || str_pptype == "D") & bGasSlim == true)
                            {
                                pipeDiaTmp.Dia_Gas = Utils.ps_PipeBGas_ft;
                                // 이산화탄소 / 축소관경 사용시 배관 토출관 간소화배관 형식으로 바꿈
                                pipeDiaTmp.Dia_Discharge = Utils.ps_PipeBDsc_ft;
                                pipeDiaTmp.PpType = "B";
                                pipeDiaTmp.Th_Magnification = DA.Get_Magnification_Max(str_pptype);
                                pd_BasePipeDia[j][0] = Utils.pd_PipeBGas;
                            }
                            // Liquid is capped on its own, so a slot can take the B liquid size
                            // while keeping its own gas size.
                            if ((str_pptype == "C" || str_pptype == "D") & bLqdSlim == true)
                            {
                                pipeDiaTmp.Dia_Liquid = Utils.ps_PipeBLiquid_ft;
                                pipeDiaTmp.PpType = "B";
                                pipeDiaTmp.Th_Magnification = DA.Get_Magnification_Max(str_pptype);
                                pd_BasePipeDia[j][1] = Utils.pd_PipeBLiquid;
                            }

                            // Applied after the separate caps, so it overrides them with the full
                            // B pipe sizes and the B pipe magnification.
                            if ((str_pptype == "C" || str_pptype == "D") & bSlmSizNot == true)
                            {
                                pipeDiaTmp.Dia_Liquid = Utils.ps_PipeBLiquid_ft;
                                pipeDiaTmp.Dia_Gas = Utils.ps_PipeBGas_ft;
                                pipeDiaTmp.Dia_Discharge = Utils.ps_PipeBDsc_ft;
                                pipeDiaTmp.PpType = "B";
                                pipeDiaTmp.Th_Magnification = Utils.pd_PipeB_Th_Magnification;
                                if (gb_SlimLqd)
                                {
                                    // Sets a shared Utils flag, which remains set after this
                                    // method returns.
                                    Utils._SlmSuccess = true; //예외처리
                                }
                                pd_BasePipeDia[j][0] = Utils.pd_PipeBGas;
                                pd_BasePipeDia[j][1] = Utils.pd_PipeBLiquid;
                            }

                            // On slot 0 of a one-indoor D pipe with SPInfo 100 or 200, only the
                            // gas is set to the B gas size; liquid stays as chosen above.
                            if (j == 0)
                            {
                                if (g_SPInfo[dan] == 100 || g_SPInfo[dan] == 200)  //소문자 CD
                                {
                                    if (this.gi_CnnctOneIndrNos)			// 1개의 실내기만 코넥것(3D D배관 용량 check 없이 -> 단으로만 구분)
                                    {
                                        if (str_pptype == "D")
                                        {
                                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1)
                                            {
                                                pipeDiaTmp.Dia_Gas = Utils.ps_PipeBGas_ft;
                                            }
                                            else
                                            {
                                                pipeDiaTmp.Dia_Gas = Utils.ps_PipeBGas;
                                            }
                                            pd_BasePipeDia[j][0] = Utils.pd_PipeBGas;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Metric branch; it mirrors the branch above step by step, using the
                            // metric columns and ps_ strings in place of the _ft columns.
                            pipeDiaTmp.PpType = str_pptype;
                            pipeDiaTmp.Dia_Liquid = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Liquid"].ToString());
                            pipeDiaTmp.Dia_Gas = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Gas"].ToString());
                            pipeDiaTmp.Dia_Discharge = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Dsc"].ToString());
                            pd_BasePipeDia[j][0] = GetPpDia(dt.Rows[0], "PPDia_Gas");
                            pd_BasePipeDia[j][1] = GetPpDia(dt.Rows[0], "PPDia_Liquid");
                            // Same meaning of the paired flag as in the _ft branch: 2 liquid, 1
                            // gas, otherwise all.
                            if (bKit_21Ch_SzUp == true)
                            {
                                if (pi_paraFlag_cpResult == 2)
                                {
                                    pipeDiaTmp.Dia_Liquid = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Exp_PPDia_Liquid"].ToString());
                                    pd_BasePipeDia[j][1] = GetPpDia(dt.Rows[0], "Exp_PPDia_Liquid");
                                }
                                else if (pi_paraFlag_cpResult == 1)
                                {
                                    pipeDiaTmp.Dia_Gas = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Exp_PPDia_Gas"].ToString());
                                    pd_BasePipeDia[j][0] = GetPpDia(dt.Rows[0], "Exp_PPDia_Gas");
                                }
                                else
                                {
                                    pipeDiaTmp.Dia_Liquid = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Exp_PPDia_Liquid"].ToString());
                                    pipeDiaTmp.Dia_Gas = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Exp_PPDia_Gas"].ToString());
                                    pipeDiaTmp.Dia_Discharge = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Exp_PPDia_Dsc"].ToString());
                                    pd_BasePipeDia[j][0] = GetPpDia(dt.Rows[0], "Exp_PPDia_Gas");
                                    pd_BasePipeDia[j][1] = GetPpDia(dt.Rows[0], "Exp_PPDia_Liquid");
                                }
                            }

                            // The ratio may still be replaced by the D override, the B caps or the
                            // full B pipe sizes below.
                            pipeDiaTmp.Th_Magnification = setSlimRatio;
                            if (b_slim)
                            {
                                pipeDiaTmp.Dia_Gas = dt.Rows[0]["Th_PPDia_Gas"].ToString();
                                pd_BasePipeDia[j][0] = GetPpDia(dt.Rows[0], "Th_PPDia_Gas");
                                if (FilteringOfSlim(str_pptype, j, pd_Val.Hol, pd_Val.Ver))
                                    if (!pb_Preview) CM.Slim_Success_Flag("G", dt.Rows[0]);

                                pipeDiaTmp.Dia_Discharge = dt.Rows[0]["Th_PPDia_Dsc"].ToString();

                                if (gb_SlimLqd)
                                {
                                    pipeDiaTmp.Dia_Liquid = dt.Rows[0]["Th_PPDia_Liquid"].ToString();
                                    pd_BasePipeDia[j][1] = GetPpDia(dt.Rows[0], "Th_PPDia_Liquid");
                                    if (FilteringOfSlim(str_pptype, j, pd_Val.Hol, pd_Val.Ver))
                                        if (!pb_Preview) CM.Slim_Success_Flag("L", dt.Rows[0]);
                                }
                            }

                            // Replaces the size-up-free slot with the D-table row, as in the _ft
                            // branch.
                            if (hlc != null && bKit_21Ch_SzUp == false && hlc.Rows.Count > 0)
                            {
                                pipeDiaTmp.Dia_Liquid = Utils.ConvertLocalDecimalSeparator(hlc.Rows[0]["PPDia_Liquid"].ToString());
                                pipeDiaTmp.Dia_Gas = Utils.ConvertLocalDecimalSeparator(hlc.Rows[0]["PPDia_Gas"].ToString());
                                pipeDiaTmp.Dia_Discharge = Utils.ConvertLocalDecimalSeparator(hlc.Rows[0]["PPDia_Dsc"].ToString());
                                pipeDiaTmp.Th_Magnification = setSlimRatio;
                                pd_BasePipeDia[j][0] = GetPpDia(hlc.Rows[0], "PPDia_Gas");
                                pd_BasePipeDia[j][1] = GetPpDia(hlc.Rows[0], "PPDia_Liquid");
                                if (b_slim)
                                {
                                    pipeDiaTmp.Dia_Gas = hlc.Rows[0]["Th_PPDia_Gas"].ToString();
                                    if (!pb_Preview) CM.Slim_Success_Flag("G", dt.Rows[0]);
                                    pipeDiaTmp.Dia_Discharge = hlc.Rows[0]["Th_PPDia_Dsc"].ToString();
                                    pd_BasePipeDia[j][0] = GetPpDia(hlc.Rows[0], "Th_PPDia_Gas");
                                    if (gb_SlimLqd)
                                    {
                                        pipeDiaTmp.Dia_Liquid = hlc.Rows[0]["Th_PPDia_Liquid"].ToString();
                                        if (!pb_Preview) CM.Slim_Success_Flag("L", dt.Rows[0]);
                                        pd_BasePipeDia[j][1] = GetPpDia(hlc.Rows[0], "Th_PPDia_Liquid");
                                    }
                                }
                            }

                            // The size-up condition overrides gas, liquid and SP model after the
                            // table and thin values.
                            if (bSetSzUp22_RgsAply)
                            {
                                pipeDiaTmp.Dia_Gas = ps_Set22KmlRgs_Ftsize_gs;
                                pipeDiaTmp.Dia_Liquid = ps_Set22KmlRgs_Ftsize_ls;
                                pipeDiaTmp.SP_Model = ps_Set22KmlRgs_Ftsize_md;
                            }

                            // J7 모델 장배관 사이즈업 시 용량 변경
                            if (9 == v3Flag)
                            {
                                // Repeats the J7 B comparison for size-up D pipes in metric mode.
                                if ("D".Equals(str_pptype))
                                {
                                    if (bKit_21Ch_SzUp)
                                    {
                                        double pp_Mm_Size = 0;
                                        if (double.TryParse(Utils.Convert_Decial_Separator(dt.Rows[0]["Exp_PPDia_Gas"].ToString()), out pp_Mm_Size))
                                        {
                                            if ((Utils.pd_PipeBGas < pp_Mm_Size) && (Utils.pd_PipeBGas > 0))
                                                bGasSlim = true;
                                        }

                                        pp_Mm_Size = 0;
                                        if (double.TryParse(Utils.Convert_Decial_Separator(dt.Rows[0]["Exp_PPDia_Liquid"].ToString()), out pp_Mm_Size))
                                        {
                                            if ((Utils.pd_PipeBLiquid < pp_Mm_Size) && (Utils.pd_PipeBLiquid > 0))
                                                bLqdSlim = true;
                                        }
                                    }
                                }
                            }

                            // Gas cap in metric mode; it also swaps the discharge and marks the
                            // slot as B.
                            if ((str_pptype == "C" || str_pptype == "D") & bGasSlim == true)
                            {
                                pipeDiaTmp.Dia_Gas = Utils.ps_PipeBGas;
                                // 이산화탄소 / 축소관경 사용시 배관 토출관 간소화배관 형식으로 바꿈
                                pipeDiaTmp.Dia_Discharge = Utils.ps_PipeBDsc;
                                pipeDiaTmp.PpType = "B";
                                pipeDiaTmp.Th_Magnification = DA.Get_Magnification_Max(str_pptype);
                                pd_BasePipeDia[j][0] = Utils.pd_PipeBGas;
                            }
                            if ((str_pptype == "C" || str_pptype == "D") & bLqdSlim == true)
                            {
                                pipeDiaTmp.Dia_Liquid = Utils.ps_PipeBLiquid;
                                pipeDiaTmp.PpType = "B";
                                pipeDiaTmp.Th_Magnification = DA.Get_Magnification_Max(str_pptype);
                                pd_BasePipeDia[j][1] = Utils.pd_PipeBLiquid;
                            }
                            // Full B pipe replacement in metric mode, after the gas and liquid
                            // caps.
                            if ((str_pptype == "C" || str_pptype == "D") & bSlmSizNot == true)
                            {
                                pipeDiaTmp.Dia_Liquid = Utils.ps_PipeBLiquid;
                                pipeDiaTmp.Dia_Gas = Utils.ps_PipeBGas;
                                pipeDiaTmp.Dia_Discharge = Utils.ps_PipeBDsc;
                                pipeDiaTmp.PpType = "B";
                                pipeDiaTmp.Th_Magnification = Utils.pd_PipeB_Th_Magnification;
                                if (gb_SlimLqd)
                                {
                                    Utils._SlmSuccess = true; //예외처리
                                }
                                pd_BasePipeDia[j][0] = Utils.pd_PipeBGas;
                                pd_BasePipeDia[j][1] = Utils.pd_PipeBLiquid;
                            }
                        }

                        // Runs for both unit modes and after every cap, so the one-indoor slot 0
                        // gas ends as the B gas size in the unit chosen by preference.
                        if (j == 0)
                        {
                            if (g_SPInfo[dan] == 100 || g_SPInfo[dan] == 200)  //소문자 CD
                            {
                                if (this.gi_CnnctOneIndrNos && str_pptype == "D")	// 1개의 실내기만 코넥것
                                {
                                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1)
                                    {
                                        pipeDiaTmp.Dia_Gas = Utils.ps_PipeBGas_ft;
                                    }
                                    else
                                    {
                                        pipeDiaTmp.Dia_Gas = Utils.ps_PipeBGas;
                                    }
                                    pd_BasePipeDia[j][0] = Utils.pd_PipeBGas;
                                }
                            }
                        }
                    }

                    // Every slot written by this method ends with an empty discharge, so the
                    // discharge values chosen above do not reach the stored result.
                    pipeDiaTmp.Dia_Discharge = "";
                    // Preview writes to the preview list and cloned pairs; the normal path writes
                    // only the slot, and the local pairs are then used only by the J7 step.
                    if (pb_Preview)
                    {
                        // The cloned pair is independent of the local array, so later loop steps
                        // and calls cannot change it.
                        g_PipeDiaPreview[dan][j] = pipeDiaTmp;
                        // Deep copy
                        gd_BasePipeDiaPreview[j] = (double[])pd_BasePipeDia[j].Clone();
                    }
                    else g_PipeDia[dan][j] = pipeDiaTmp;
                }
                // For J7 on the last stage with a D slot 0, slot 0 must not exceed the header or
                // parent sizes. Gas (flag bit 1) and liquid (flag bit 2) are copied from the
                // parent independently. This uses g_PipeDiaPreview in preview mode, and the
                // comparison is skipped when pb_skipCompareParent is set.
                List<_PipeDia[]> targetPipeDia = pb_Preview ? g_PipeDiaPreview : g_PipeDia;
                // Runs after all three slots are written, because it needs slot 2 and the slot 0
                // pair of the same stage.
                if (9 == v3Flag && !pb_skipCompareParent && (g_DanList.Count - 1) == dan && targetPipeDia[dan][0].PpType == "D")
                {
                    // 연동쪽에서는 페어런트에서 설정된 헤더배관을 사용하도록 처리
                    double[] pd_CompareParentPd_BasePipeDia = pd_parentBasePipeDia ?? pd_BasePipeDia[2];
                    // Without a given parent, the stage's own slot 2, just computed, is the value
                    // copied from.
                    _PipeDia parentPipeDia = p_ParentPipeDia ?? targetPipeDia[dan][2];

                    // Example: slot 0 at 19.05 gas and 9.52 liquid against a parent at 15.88 and
                    // 9.52 gives flag 1, so gas and discharge are copied while liquid stays as it
                    // was.
                    int pipeDiaReplaceFlag = NeedToApplyPipeDiaCToD(pd_BasePipeDia[0], pd_CompareParentPd_BasePipeDia);
                    if (pipeDiaReplaceFlag != 0)
                    {
                        // The change is made in place on the stored array element, because
                        // _PipeDia is a value type held in the array.
                        if ((pipeDiaReplaceFlag & 1) != 0)
                        {
                            targetPipeDia[dan][0].Dia_Gas = parentPipeDia.Dia_Gas;
                            targetPipeDia[dan][0].Dia_Discharge = parentPipeDia.Dia_Discharge;
                        }

                        if ((pipeDiaReplaceFlag & 2) != 0)
                        {
                            targetPipeDia[dan][0].Dia_Liquid = parentPipeDia.Dia_Liquid;
                        }

                        // Type and magnification are copied whenever either bit is set.
                        targetPipeDia[dan][0].PpType = parentPipeDia.PpType;
                        targetPipeDia[dan][0].Th_Magnification = parentPipeDia.Th_Magnification;
                    }
                }
            }
        }
        /// <summary>
        /// B 배관(헤더)이 C(연동) 배관보다 커야하는지 확인
        /// </summary>
        /// <param name="pd_PipeD">[j][0] : C배관 Gas, [j][1] : Liquid</param>
        /// <param name="pd_PipeC">[j][0] : B 배관 Gas, [j][1] : Liquid</param>
        /// <returns>0 : B배관(헤더) 배관이 C(연동) 배관보다 작지 않도록(동일하게) 설정</returns>
        private int NeedToApplyPipeDiaCToD(double[] pd_PipeD, double[] pd_PipeC)
        {
            int pipeDiaReplaceFlag = 0;

            // Arrays that are null or not exactly two long give 0, so no slot is changed. Equal
            // sizes never set a bit.
            if (pd_PipeD == null || pd_PipeD.Length != 2 || pd_PipeC == null || pd_PipeC.Length != 2)
                return pipeDiaReplaceFlag;

            if (pd_PipeD[0] > pd_PipeC[0])
            {
                // Gas 사이즈가 클 경우
                pipeDiaReplaceFlag |= 1;
            }

            if (pd_PipeD[1] > pd_PipeC[1])
            {
                // Liquid 사이즈가 클 경우
                pipeDiaReplaceFlag |= 2;
            }

            return pipeDiaReplaceFlag;
        }

        
        /// <summary>
        /// Converts the column text to the local decimal separator, parses it and rounds to two
        /// decimals, so table values compare at the same precision.
        /// </summary>
        private double GetPpDia(DataRow pdtr, string ps_colName)
        {
            return Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(pdtr[ps_colName].ToString())), 2);
        }

        /// <summary>
        /// Decides whether a slim success flag may be reported. It is false only for slot 2 of a C
        /// pipe with a zero Hol or Ver, unless the type is 30001 or 30002 with a DX kit kind of 2
        /// or more.
        /// </summary>
        private bool FilteringOfSlim(string ps_PpType, int pi_hvt, double pd_Hol, double pd_Vrt)     // 어쩔수 없이 한건
        {
            bool pb_rslt = true;

            // CD HT 실내기 및 연동은 간소화 배관 적용하지 않음
            if (ps_PpType == "C" && pi_hvt == 2)
            {
                // Example: Hol 10 and Ver 0 on slot 2 of a C pipe enter this check, while Hol 10
                // and Ver 4 keep the result true.
                if (pd_Hol == 0 || pd_Vrt == 0)
                {
                    // For types 30001 and 30002 the DX kit kind decides; every other type gives
                    // false here.
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_INDR_Type) == 30001 || ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_INDR_Type) == 30002)
                    {
                        if (DA.Get_DXKitKind(g_INDR_Model) < 2)
                        {
                            pb_rslt = false;
                        }
                    }
                    else
                    {
                        pb_rslt = false;
                    }
                }
            }
            // Every other pipe type or slot keeps the default true.
            return pb_rslt;
        }

        /// <summary>
        /// Hr variant of the sizing. The last stage sizes slots 0 and 1 from F tables and slot 2
        /// from an E table. Earlier stages use E tables when after pi_Rbdan and C tables otherwise.
        /// It then applies size-up, the CD F-table override, discharge from pd_discVal and the B
        /// caps, and always writes g_PipeDia.
        /// </summary>
        private void SeparetionTubeModel_Hr(int dan, int pi_Rbdan, _TtlIndrModelCD pd_Val, _TtlIndrModelCD pd_discVal) // 어쩔수 없이 한건
        {
            // Used only to add the two length strings for the CD case of slot 2.
            UnitConversion convUnit = new UnitConversion();
            // Chooses page 2 or 3 rules and is reassigned for each slot before use; page 3 enables
            // the discharge lookup and discharge cap.
            int tablePageNo = 3;						// 테이블 페이지번호
            int paraFlag = 0;
            // Passed to every table query in this method.
            int outdrtype = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["OutDR_Type"].ToString());		// OUTDOOR TYPE : 1킷, 2킷... 
            string str_pptype = "F";				// 배관 종류 : C(Common), D(Distribution), E(Extension), F(동결)
            // Set to 1 for types 30001 and 30002 and passed to the F-table queries.
            int bakpipe = 0;
            int indrsType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_INDR_Type);		// 실내기 종류 값
            if (indrsType == 30001 || indrsType == 30002)		// 30001 
            {
                bakpipe = 1;		// 존 리모트 컨트롤러 커넥터용 배관
            }

            // Only g_PipeDia is fitted here; there is no preview list in this variant.
            if (g_PipeDia.Count < g_DanList.Count)
            {
                for (int i = g_PipeDia.Count; i < g_DanList.Count; i++)
                {
                    _PipeDia[] initDia = new _PipeDia[3];
                    g_PipeDia.Add(initDia);
                }
            }
            else if (g_PipeDia.Count > g_DanList.Count)
            {
                for (int i = g_PipeDia.Count - 1; i >= g_DanList.Count; i--)
                {
                    g_PipeDia.RemoveAt(i);
                }
            }

            // Checks g_PipeDia rather than g_DanList, which have equal counts after the fitting
            // above.
            if (g_PipeDia.Count > dan)
            {
                for (int j = 0; j < 3; j++)
                {
                    // Reset for every slot, so a size-up found for slot 0 does not carry over to
                    // slot 1.
                    bool bKit_21Ch_SzUp = false;
                    int pi_paraFlag = 0;
                    _PipeDia pipeDiaTmp = new _PipeDia();
                    DataTable dt = null;
                    // The last stage uses page 2 rules with paraFlag 2 for all three slots.
                    if ((g_DanList.Count - 1) == dan)
                    {
                        // str_pptype is still "F" here for slots 0 and 1 of the last stage; slot 2
                        // changes it to "E".
                        tablePageNo = 2;
                        paraFlag = 2;
                        switch (j)
                        {
                            case 0:
                                // Each F-table slot checks size-up with g_PDLngth, using the US/VU
                                // check for V3 flag 8 and the VU5 check otherwise.
                                dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_F_Hr(gs_Series, pd_Val.Hol, outdrtype, bakpipe);
                                if (8 == CM.GetV3Flag())
                                {
                                    bKit_21Ch_SzUp = CM.DoesChange_US_VU_7_PipeD_PipeF_Dia(g_INDR_Model, g_PDLngth, g_INDR_Index, out pi_paraFlag);
                                }
                                else
                                {
                                    bKit_21Ch_SzUp = CM.DoesChangeVU5_PipeD_PipeF_Dia(g_INDR_Model, gd_PPLngth_Outr2SP.ToString(), g_PDLngth, out pi_paraFlag, false);
                                }
                                break;
                            case 1:
                                dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_F_Hr(gs_Series, pd_Val.Ver, outdrtype, bakpipe);
                                if (8 == CM.GetV3Flag())
                                {
                                    bKit_21Ch_SzUp = CM.DoesChange_US_VU_7_PipeD_PipeF_Dia(g_INDR_Model, g_PDLngth, g_INDR_Index, out pi_paraFlag);
                                }
                                else
                                {
                                    bKit_21Ch_SzUp = CM.DoesChangeVU5_PipeD_PipeF_Dia(g_INDR_Model, gd_PPLngth_Outr2SP.ToString(), g_PDLngth, out pi_paraFlag, false);
                                }
                                break;
                            case 2:   // 2단이상이거나 2개 이하의 실내기가 연결된 마지막 실내기일때
                                str_pptype = "E";
                                // Slot 2 of the last stage takes the E table with Hol + Ver and no
                                // size-up check.
                                dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_E_Hr(gs_Series, pd_Val.Hol + pd_Val.Ver, outdrtype);
                                break;
                        }
                    }
                    else
                    {
                        // Earlier stages start with page 3 rules, which the branches below may
                        // change.
                        tablePageNo = 3;
                        paraFlag = 3;
                        switch (j)
                        {
                            case 0:
                                // Stages after pi_Rbdan use E tables with page 2 rules; stages up
                                // to and including pi_Rbdan use C tables.
                                if (dan > pi_Rbdan)
                                {
                                    str_pptype = "E";
                                    tablePageNo = 2;
                                    paraFlag = 2;
                                    dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_E_Hr(gs_Series, pd_Val.Hol, outdrtype);
                                }
                                else
                                {
                                    // For a C slot, both the page number and paraFlag come from
                                    // Hol_piping, so a value of 3 selects the SP3 model columns.
                                    str_pptype = "C";
                                    tablePageNo = pd_Val.Hol_piping;
                                    paraFlag = pd_Val.Hol_piping;
                                    dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(gs_Series, pd_Val.Hol, outdrtype);
                                }
                                break;
                            case 1:
                                // Same split for slot 1, with Ver_piping deciding the page and
                                // paraFlag on the C side.
                                if (dan > pi_Rbdan)
                                {
                                    str_pptype = "E";
                                    tablePageNo = 2;
                                    paraFlag = 2;
                                    dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_E_Hr(gs_Series, pd_Val.Ver, outdrtype);
                                }
                                else
                                {
                                    str_pptype = "C";
                                    tablePageNo = pd_Val.Ver_piping;
                                    paraFlag = pd_Val.Ver_piping;
                                    dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(gs_Series, pd_Val.Ver, outdrtype);
                                }
                                break;
                            case 2:   // 2단이상이거나 2개 이하의 실내기가 연결된 마지막 실내기일때
                                if (dan > pi_Rbdan)
                                {
                                    str_pptype = "E";
                                    tablePageNo = 2;
                                    paraFlag = 2;
                                    dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_E_Hr(gs_Series, pd_Val.Hol + pd_Val.Ver, outdrtype);
                                }
                                else
                                {
                                    // Example: Hol_piping 3 and Ver_piping 2 give page 3 and
                                    // paraFlag 2; 1 and 1 give page 2 and paraFlag 3.
                                    str_pptype = "C";
                                    tablePageNo = 2;
                                    paraFlag = 3;
                                    // Either piping value of 3 raises the page to 3.
                                    if (pd_Val.Ver_piping == 3 || pd_Val.Hol_piping == 3)
                                    {
                                        tablePageNo = 3;
                                    }
                                    // Either piping value of 2 lowers paraFlag to 2, which keeps
                                    // the SP model on the two-way columns.
                                    if (pd_Val.Ver_piping == 2 || pd_Val.Hol_piping == 2)
                                    {
                                        paraFlag = 2;
                                    }
                                    dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(gs_Series, pd_Val.Hol + pd_Val.Ver, outdrtype);
                                }
                                break;

                        }
                    }

                    // An empty table leaves the slot as a default value, which is still written at
                    // the end.
                    if (dt.Rows.Count > 0)
                    {
                        // Brand 0 reads the F columns, 1 the G columns and any other value the X
                        // columns, and paraFlag 3 picks the SP3 column of each.
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 0)
                        {
                            if (paraFlag == 3)
                            {
                                pipeDiaTmp.SP_Model = dt.Rows[0]["SP3_Model_F"].ToString();
                            }
                            else
                            {
                                pipeDiaTmp.SP_Model = dt.Rows[0]["SP_Model_F"].ToString();
                            }
                        }
                        else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                        {
                            if (paraFlag == 3)
                            {
                                pipeDiaTmp.SP_Model = dt.Rows[0]["SP3_Model_G"].ToString();
                            }
                            else
                            {
                                pipeDiaTmp.SP_Model = dt.Rows[0]["SP_Model_G"].ToString();
                            }
                        }
                        else
                        {
                            if (paraFlag == 3)
                            {
                                pipeDiaTmp.SP_Model = dt.Rows[0]["SP3_Model_X"].ToString();
                            }
                            else
                            {
                                pipeDiaTmp.SP_Model = dt.Rows[0]["SP_Model_X"].ToString();
                            }
                        }
                        // paraFlag goes in as pi_SpPine, so 3 makes SP_SizeUp_Name read the SP3
                        // up-model columns.
                        pipeDiaTmp.SP_Model = SP_SizeUp_Name(paraFlag, dt.Rows[0], pd_Val, pipeDiaTmp.SP_Model);

                        // Millimetre sizes used only for the B comparisons, read from the metric
                        // columns whatever the display unit.
                        double pp_Mm_Gs_Size = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Gas"].ToString())), 2);
                        double pp_Mm_Ls_Size = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Liquid"].ToString())), 2);
                        double pp_Mm_Dc_Size = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Dsc"].ToString())), 2);

                        // Metric strings and _ft strings are kept separately so the unit
                        // preference can choose between them at the end.
                        string pp_GasSize = dt.Rows[0]["PPDia_Gas"].ToString();
                        string pp_LiqSize = dt.Rows[0]["PPDia_Liquid"].ToString();
                        string pp_DscSize = dt.Rows[0]["PPDia_Dsc"].ToString();

                        // The _ft texts are stored as read, with no separator conversion.
                        string pp_GasSize_ft = dt.Rows[0]["PPDia_Gas_ft"].ToString();
                        string pp_LiqSize_ft = dt.Rows[0]["PPDia_Liquid_ft"].ToString();
                        string pp_DscSize_ft = dt.Rows[0]["PPDia_Dsc_ft"].ToString();

                        // Only the last stage's slots 0 and 1 can have the flag set here.
                        if (bKit_21Ch_SzUp == true)
                        {
                            if (pi_paraFlag == 2)
                            {
                                pp_Mm_Ls_Size = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Exp_PPDia_Liquid"].ToString())), 2);
                                pp_LiqSize = dt.Rows[0]["Exp_PPDia_Liquid"].ToString();
                                pp_LiqSize_ft = dt.Rows[0]["Exp_PPDia_Liquid_ft"].ToString();
                            }
                            else if (pi_paraFlag == 1)
                            {
                                pp_Mm_Gs_Size = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Exp_PPDia_Gas"].ToString())), 2);
                                pp_GasSize = dt.Rows[0]["Exp_PPDia_Gas"].ToString();
                                pp_GasSize_ft = dt.Rows[0]["Exp_PPDia_Gas_ft"].ToString();
                            }
                            else
                            {
                                pp_Mm_Gs_Size = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Exp_PPDia_Gas"].ToString())), 2);
                                pp_Mm_Ls_Size = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Exp_PPDia_Liquid"].ToString())), 2);
                                pp_Mm_Dc_Size = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Exp_PPDia_Dsc"].ToString())), 2);

                                pp_GasSize = dt.Rows[0]["Exp_PPDia_Gas"].ToString();
                                pp_LiqSize = dt.Rows[0]["Exp_PPDia_Liquid"].ToString();
                                pp_DscSize = dt.Rows[0]["Exp_PPDia_Dsc"].ToString();

                                pp_GasSize_ft = dt.Rows[0]["Exp_PPDia_Gas_ft"].ToString();
                                pp_LiqSize_ft = dt.Rows[0]["Exp_PPDia_Liquid_ft"].ToString();
                                pp_DscSize_ft = dt.Rows[0]["Exp_PPDia_Dsc_ft"].ToString();
                            }
                        }

                        // 2단 이상 CD 연동 배관은 동결배관(F) 사이즈로 선정
                        if (j == 2)
                        {
                            if (g_SPInfo[dan] == 100 || g_SPInfo[dan] == 200)
                            {
                                // Slot 2 with SPInfo 100 or 200 and a DX kit kind below 2 switches
                                // to the F table with Hol + Ver, whatever the stage.
                                if (DA.Get_DXKitKind(g_INDR_Model) < 2)
                                {
                                    // Replaces every size chosen so far, including any E or C
                                    // value and its size-up, when this table has a row.
                                    DataTable dthc = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_F_Hr(gs_Series, pd_Val.Hol + pd_Val.Ver, outdrtype, bakpipe);
                                    // The combined length adds g_PDDLngth to g_PDLngth for this
                                    // check.
                                    string sum_g_PDLngth = convUnit.ActLengthAdd(new string[] { g_PDLngth, g_PDDLngth });
                                    bool bSum_SzUp = false;
                                    // 실외기 + 실내기 조합으로 장배관 판단
                                    if (8 == CM.GetV3Flag())
                                    {
                                        bSum_SzUp = CM.DoesChange_US_VU_7_PipeD_PipeF_Dia(g_INDR_Model, sum_g_PDLngth, g_INDR_Index, out pi_paraFlag);
                                    }
                                    else
                                    {
                                        bSum_SzUp = CM.DoesChangeVU5_PipeD_PipeF_Dia(g_INDR_Model, gd_PPLngth_Outr2SP.ToString(), sum_g_PDLngth, out pi_paraFlag, false);
                                    }

                                    // With no row here, the earlier sizes stay and the size-up
                                    // result of this step is not used.
                                    if (dthc.Rows.Count > 0)
                                    {
                                        pp_Mm_Gs_Size = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dthc.Rows[0]["PPDia_Gas"].ToString())), 2);
                                        pp_Mm_Ls_Size = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dthc.Rows[0]["PPDia_Liquid"].ToString())), 2);
                                        pp_Mm_Dc_Size = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dthc.Rows[0]["PPDia_Dsc"].ToString())), 2);

                                        pp_GasSize = dthc.Rows[0]["PPDia_Gas"].ToString();
                                        pp_LiqSize = dthc.Rows[0]["PPDia_Liquid"].ToString();
                                        pp_DscSize = dthc.Rows[0]["PPDia_Dsc"].ToString();

                                        pp_GasSize_ft = dthc.Rows[0]["PPDia_Gas_ft"].ToString();
                                        pp_LiqSize_ft = dthc.Rows[0]["PPDia_Liquid_ft"].ToString();
                                        pp_DscSize_ft = dthc.Rows[0]["PPDia_Dsc_ft"].ToString();

                                        // The paired flag from this combined check chooses which
                                        // sizes expand, with the same 1, 2 and other meaning.
                                        if (bSum_SzUp)
                                        {
                                            if (pi_paraFlag == 2)
                                            {
                                                pp_Mm_Ls_Size = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dthc.Rows[0]["Exp_PPDia_Liquid"].ToString())), 2);
                                                pp_LiqSize = dthc.Rows[0]["Exp_PPDia_Liquid"].ToString();
                                                pp_LiqSize_ft = dthc.Rows[0]["Exp_PPDia_Liquid_ft"].ToString();
                                            }
                                            else if (pi_paraFlag == 1)
                                            {
                                                pp_Mm_Gs_Size = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dthc.Rows[0]["Exp_PPDia_Gas"].ToString())), 2);
                                                pp_GasSize = dthc.Rows[0]["Exp_PPDia_Gas"].ToString();
                                                pp_GasSize_ft = dthc.Rows[0]["Exp_PPDia_Gas_ft"].ToString();
                                            }
                                            else
                                            {
                                                pp_Mm_Gs_Size = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dthc.Rows[0]["Exp_PPDia_Gas"].ToString())), 2);
                                                pp_Mm_Ls_Size = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dthc.Rows[0]["Exp_PPDia_Liquid"].ToString())), 2);
                                                pp_Mm_Dc_Size = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dthc.Rows[0]["Exp_PPDia_Dsc"].ToString())), 2);

                                                pp_GasSize = dthc.Rows[0]["Exp_PPDia_Gas"].ToString();
                                                pp_LiqSize = dthc.Rows[0]["Exp_PPDia_Liquid"].ToString();
                                                pp_DscSize = dthc.Rows[0]["Exp_PPDia_Dsc"].ToString();

                                                pp_GasSize_ft = dthc.Rows[0]["Exp_PPDia_Gas_ft"].ToString();
                                                pp_LiqSize_ft = dthc.Rows[0]["Exp_PPDia_Liquid_ft"].ToString();
                                                pp_DscSize_ft = dthc.Rows[0]["Exp_PPDia_Dsc_ft"].ToString();
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Only page 3 C slots take their discharge from pd_discVal, and only when
                        // it differs from pd_Val for that slot.
                        if (tablePageNo == 3 && str_pptype == "C") //  CNS Hr Reverse는 3번 테이블만 
                        {
                            DataTable dthc = null;
                            switch (j)
                            {
                                case 0:
                                    // Example: pd_Val.Hol 10 and pd_discVal.Hol 8 read slot 0's
                                    // discharge from the row for 8; equal values keep the table
                                    // discharge.
                                    if (pd_discVal.Hol != pd_Val.Hol)
                                    {
                                        // gi_UseDsctbl 1 reads from the D_Hr table; any other
                                        // value reads from the C table.
                                        if (gi_UseDsctbl == 1)
                                        {
                                            dthc = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_D_Hr(gs_Series, pd_discVal.Hol, outdrtype);
                                        }
                                        else
                                        {
                                            dthc = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(gs_Series, pd_discVal.Hol, outdrtype);
                                        }
                                    }
                                    break;
                                case 1:
                                    // Slot 1 compares only the Ver values.
                                    if (pd_discVal.Ver != pd_Val.Ver)
                                    {
                                        if (gi_UseDsctbl == 1)
                                        {
                                            dthc = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_D_Hr(gs_Series, pd_discVal.Ver, outdrtype);
                                        }
                                        else
                                        {
                                            dthc = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(gs_Series, pd_discVal.Ver, outdrtype);
                                        }
                                    }
                                    break;
                                case 2:
                                    // Slot 2 compares the sums, so Hol 6 + Ver 4 and Hol 5 + Ver 5
                                    // count as equal and trigger no lookup.
                                    if ((pd_discVal.Hol + pd_discVal.Ver) != (pd_Val.Hol + pd_Val.Ver))
                                    {
                                        if (gi_UseDsctbl == 1)
                                        {
                                            dthc = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_D_Hr(gs_Series, (pd_discVal.Hol + pd_discVal.Ver), outdrtype);
                                        }
                                        else
                                        {
                                            dthc = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(gs_Series, (pd_discVal.Hol + pd_discVal.Ver), outdrtype);
                                        }
                                    }
                                    break;
                            }

                            // Only the discharge size changes; gas and liquid stay from the main
                            // table.
                            if (dthc != null)
                            {
                                if (dthc.Rows.Count > 0)
                                {
                                    pp_Mm_Dc_Size = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dthc.Rows[0]["PPDia_Dsc"].ToString())), 2);
                                    pp_DscSize = dthc.Rows[0]["PPDia_Dsc"].ToString();
                                    pp_DscSize_ft = dthc.Rows[0]["PPDia_Dsc_ft"].ToString();
                                }
                            }
                        }

                        /// 
                        /// 간소화/축소관경 배관
                        /// 
                        bool[] BoolArray = new bool[3];

                        // Each flag is set when the B pipe size is below the chosen size. A B size
                        // of 0 is below any positive size, so it sets the flag.
                        if (Utils.pd_PipeBGas < pp_Mm_Gs_Size)
                        {
                            BoolArray[0] = true;
                        }

                        // Liquid is compared on its own, like gas.
                        if (Utils.pd_PipeBLiquid < pp_Mm_Ls_Size)
                        {
                            BoolArray[1] = true;
                        }

                        // Discharge is capped only on page 3; page 2 slots get their discharge
                        // cleared below.
                        if (tablePageNo == 3 && Utils.pd_PipeBDsc < pp_Mm_Dc_Size)
                        {
                            BoolArray[2] = true;
                        }

                        // Unit index 0, stage 0, slot 2 of a C pipe forces gas and liquid to B
                        // sizes whatever the comparison gave.
                        if (g_index == 0 && str_pptype == "C" && j == 2)
                        {
                            if (dan == 0)
                            {
                                BoolArray[0] = true;
                                BoolArray[1] = true;
                                // The forced discharge also needs paraFlag other than 2 and page
                                // 3.
                                if (paraFlag != 2 && tablePageNo == 3)
                                {
                                    BoolArray[2] = true;
                                }
                            }
                        }

                        // Piping preference 1 writes the _ft strings and any other value the
                        // metric strings with the local separator.
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1)
                        {
                            pipeDiaTmp.PpType = str_pptype;
                            pipeDiaTmp.Dia_Liquid = pp_LiqSize_ft;
                            pipeDiaTmp.Dia_Gas = pp_GasSize_ft;
                            pipeDiaTmp.Dia_Discharge = pp_DscSize_ft;

                            // The caps apply only to C and D types. In this branch the type stays
                            // as chosen, even when a cap replaces a size.
                            if (str_pptype == "C" || str_pptype == "D") // 간소화 배관은 배관종류가 C, D일때만 체크하도록 조건 넣음
                            {
                                if (BoolArray[1] == true)
                                {
                                    pipeDiaTmp.Dia_Liquid = Utils.ps_PipeBLiquid_ft;
                                }
                                if (BoolArray[0] == true)
                                {
                                    pipeDiaTmp.Dia_Gas = Utils.ps_PipeBGas_ft;
                                }
                                if (BoolArray[2] == true)
                                {
                                    pipeDiaTmp.Dia_Discharge = Utils.ps_PipeBDsc_ft;
                                }
                            }
                            // Page 2 slots never keep a discharge, so any cap set on it is
                            // cleared.
                            if (tablePageNo == 2)
                            {
                                pipeDiaTmp.Dia_Discharge = "";
                            }
                        }
                        else
                        {
                            // Metric branch: the same caps, but the type is set below.
                            pipeDiaTmp.PpType = str_pptype;
                            pipeDiaTmp.Dia_Liquid = Utils.ConvertLocalDecimalSeparator(pp_LiqSize);
                            pipeDiaTmp.Dia_Gas = Utils.ConvertLocalDecimalSeparator(pp_GasSize);
                            pipeDiaTmp.Dia_Discharge = Utils.ConvertLocalDecimalSeparator(pp_DscSize);

                            // Every C or D slot is marked B in this branch, whether or not any cap
                            // was set.
                            if (str_pptype == "C" || str_pptype == "D") // 간소화 배관은 배관종류가 C, D일때만 체크하도록 조건 넣음
                            {
                                if (BoolArray[1] == true)
                                {
                                    pipeDiaTmp.Dia_Liquid = Utils.ps_PipeBLiquid;
                                }

                                if (BoolArray[0] == true)
                                {
                                    pipeDiaTmp.Dia_Gas = Utils.ps_PipeBGas;
                                }

                                if (BoolArray[2] == true)
                                {
                                    pipeDiaTmp.Dia_Discharge = Utils.ps_PipeBDsc;
                                }
                                // This differs from the _ft branch, which keeps C or D as the
                                // type.
                                pipeDiaTmp.PpType = "B";
                            }
                            // Page 2 clears the discharge here as well.
                            if (tablePageNo == 2)
                            {
                                pipeDiaTmp.Dia_Discharge = "";
                            }
                        }
                    }
                    // Written even when the table had no row, which resets the slot to a default
                    // value.
                    g_PipeDia[dan][j] = pipeDiaTmp;
                }
            }
        }

        #endregion

        /// <summary>
        /// Each accepted mouse-up flips the pressed state and repaints, so two clicks return to the
        /// first background.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Returning here also skips base.OnMouseUp, so the MouseUp event is not raised.
            if (gb_MouseUpIgnore) return;

            pressed = !pressed;
            Invalidate();
            // Raised after the state change, so MouseUp handlers see the new IsClicked value.
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Draws the background first, then the picture or icon and the texts by draw mode. A
        /// failure in the background step returns before base.OnPaint, so Paint handlers are
        /// skipped. The second step always ends with base.OnPaint.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Draw BackGroudImage
            try
            {
                // Pressed draws entry 2 and unpressed entry 1; an empty list throws here and ends
                // the paint.
                if (pressed)
                {
                    // Mode 1 puts the background under the picture, at the picture's height.
                    if (g_DrawMode == 1)
                    {
                        e.Graphics.DrawImage(_BkimgLst.Images[2], 0, gi_IndrImgSize.Height);
                    }
                    else if (g_DrawMode == 2 || g_DrawMode == 3)
                    {
                        // Modes 2 and 3 fill the control from the origin, since their backgrounds
                        // are the control size.
                        e.Graphics.DrawImage(_BkimgLst.Images[2], 0, 0);
                    }
                    else
                    {
                        // Other modes put the background right of the picture with a 2-pixel gap.
                        e.Graphics.DrawImage(_BkimgLst.Images[2], gi_IndrImgSize.Width + 2, 0);
                    }
                }
                else
                {
                    if (g_DrawMode == 1)
                    {
                        e.Graphics.DrawImage(_BkimgLst.Images[1], 0, gi_IndrImgSize.Height);
                    }
                    else if (g_DrawMode == 2 || g_DrawMode == 3)
                    {
                        e.Graphics.DrawImage(_BkimgLst.Images[1], 0, 0);
                    }
                    else
                    {
                        e.Graphics.DrawImage(_BkimgLst.Images[1], gi_IndrImgSize.Width + 2, 0);
                    }
                }
            }
            catch
            {
                // Nothing else is drawn once the background fails, including the name and picture.
                return;
            }

            // Set Value
            try
            {
                // Mode 1 stacks the picture over the text; the other modes lay out icon or picture
                // beside the text.
                if (g_DrawMode == 1)
                {
                    // Example: an 85-wide control with a 52-wide picture gives 42 − 26 = 16,
                    // centring the picture.
                    int px = Width / 2 - gi_IndrImgSize.Width / 2;

                    if (g_Indrimg != null)
                    {
                        e.Graphics.DrawImage(g_Indrimg, px, 0, gi_IndrImgSize.Width, gi_IndrImgSize.Height);
                    }
                    int strX = 1;
                    int strY = gi_IndrImgSize.Height + 2;
                    // A third of the background height, used to keep the address above the bottom
                    // edge.
                    int TxtHeight = _BkimgLst.Images[1].Height / 3;

                    // The name starts 2 pixels under the picture.
                    if (g_Name.Length > 0)
                        e.Graphics.DrawString(g_Name, g_fntX, new SolidBrush(ForeColor), strX, strY);

                    if (Text.Length > 0)
                    {
                        SizeF size = e.Graphics.MeasureString(Text, g_fntX);
                        // Measured with the larger font but drawn with the smaller one, 1.6
                        // measured heights above the bottom.
                        e.Graphics.DrawString(Text, g_sFont, new SolidBrush(ForeColor), strX, ClientSize.Height - (float)(size.Height * 1.6));
                    }

                    if (g_Address.Length > 0)
                    {
                        SizeF size = e.Graphics.MeasureString(g_Address, g_fntX);
                        // The address is placed one third of the background height above the
                        // bottom edge.
                        e.Graphics.DrawString(g_Address, g_fntX, new SolidBrush(ForeColor), strX, Height - TxtHeight);
                    }
                }
                else
                {
                    // Mode 2 draws a small icon and the name on one line; mode 3 draws the icon
                    // with the name wrapped onto two lines.
                    if (g_DrawMode == 2)
                    {
                        // Future units use the future set, loaded by setting FutureFlag to 1; a
                        // missing icon is ignored.
                        if (gi_FutureFlag == 1)
                        {
                            try
                            {
                                e.Graphics.DrawIcon(_Ftricon[gi_imgCtrl], 2, 2);
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            try
                            {
                                // Types 30000 and 30005 share the OAU set, 30001 uses the DX kit
                                // set and 30002 the combined set, each at (2, 2); other types use
                                // the indoor set at (0, 0). Any failure is ignored.
                                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_INDR_Type) == 30000)		// nessKit case 30000추가 
                                    e.Graphics.DrawIcon(_OAUicon[gi_imgCtrl], 2, 2);
                                else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_INDR_Type) == 30001)
                                    e.Graphics.DrawIcon(_DXKicon[gi_imgCtrl], 2, 2);
                                else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_INDR_Type) == 30002)
                                    e.Graphics.DrawIcon(_DXAicon[gi_imgCtrl], 2, 2);
                                else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_INDR_Type) == 30005)
                                    e.Graphics.DrawIcon(_OAUicon[gi_imgCtrl], 2, 2);
                                else
                                    e.Graphics.DrawIcon(_Iodricon[gi_imgCtrl], 0, 0);
                            }
                            catch
                            {
                            }
                        }
                        // The name is centred vertically and starts at the indoor icon's width, so
                        // _Iodricon[0] must be loaded.
                        SizeF size = e.Graphics.MeasureString(g_Name, g_sFont);

                        // Adding 1 nudges the vertically centred text one pixel down.
                        e.Graphics.DrawString(g_Name, g_sFont, new SolidBrush(ForeColor), (float)_Iodricon[0].Width, (((float)ClientSize.Height) - size.Height) / 2f + 1);
                    }
                    else if (g_DrawMode == 3)
                    {
                        // Mode 3 has no inner catch around the icons, so a failure here ends the
                        // paint at the finally step.
                        if (gi_FutureFlag == 1)
                        {
                            e.Graphics.DrawIcon(_Ftricon[gi_imgCtrl], 2, 2);
                        }
                        else
                        {
                            // Indoor Unit icon
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_INDR_Type) == 30000)			// nessKit case 30000추가 
                                e.Graphics.DrawIcon(_OAUicon[gi_imgCtrl], 3, 3);
                            else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_INDR_Type) == 30001)
                                e.Graphics.DrawIcon(_DXKicon[gi_imgCtrl], 3, 3);
                            else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_INDR_Type) == 30002)
                                e.Graphics.DrawIcon(_DXAicon[gi_imgCtrl], 3, 3);
                            else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_INDR_Type) == 30005)
                                e.Graphics.DrawIcon(_OAUicon[gi_imgCtrl], 3, 3);
                            else
                                e.Graphics.DrawIcon(_Iodricon[gi_imgCtrl], 0, 0);
                        }

                        // Starts from a fixed six-character split, which the measured split below
                        // replaces.
                        string pEditText1 = g_Name;
                        string pEditText2 = "";

                        // Names of six characters or fewer stay on one line at this step.
                        if (g_Name.Length > 6)
                        {
                            pEditText1 = g_Name.Substring(0, 6);
                            pEditText2 = g_Name.Substring(6);
                        }

                        // This measurement is replaced inside the loop and not used afterwards.
                        SizeF size = e.Graphics.MeasureString(pEditText1, g_sFont);
                        // Stays -1 when no measured prefix is wider than the control, which keeps
                        // the whole name on one line.
                        int Cut_Str = -1;
                        // Measures growing prefixes, starting with the empty one, and stops at the
                        // first wider than the client width.
                        for (int i = 0; i < g_Name.Length; i++)
                        {
                            pEditText1 = g_Name.Substring(0, i);
                            size = e.Graphics.MeasureString(pEditText1, g_sFont);
                            if ((int)size.Width > this.ClientSize.Width)
                            {
                                Cut_Str = i;
                                break;
                            }
                        }
                        // No overflow found, so the name is drawn as one line with an empty second
                        // line.
                        if (Cut_Str < 0)
                        {
                            pEditText1 = g_Name;
                            pEditText2 = "";
                        }
                        else
                        {
                            // Cuts one character before the overflowing prefix. Example: if the
                            // 8-character prefix is too wide, Cut_Str is 8 and line one holds
                            // seven characters. A first character that is already too wide gives
                            // an empty first line.
                            pEditText1 = g_Name.Substring(0, (Cut_Str - 1));
                            pEditText2 = g_Name.Substring(Cut_Str - 1);
                        }

                        // The first line sits just under the icon, at the height of the current
                        // indoor icon.
                        e.Graphics.DrawString(pEditText1, g_sFont, new SolidBrush(this.ForeColor),  1f, (float)(_Iodricon[this.gi_imgCtrl].Height));
                        size = e.Graphics.MeasureString(pEditText1, g_sFont);

                        // The second line is one measured line height lower.
                        e.Graphics.DrawString(pEditText2, g_sFont, new SolidBrush(ForeColor), 1f, (float)(_Iodricon[gi_imgCtrl].Height + (int)size.Height));
                    }
                    else
                    {
                        // Default mode draws the picture at the left with a 2-pixel margin, and
                        // the texts start 4 pixels right of it.
                        if (g_Indrimg != null)
                        {
                            e.Graphics.DrawImage(g_Indrimg, 2, 0, gi_IndrImgSize.Width, gi_IndrImgSize.Height);
                        }

                        if (Text.Length > 0)
                        {
                            SizeF size = e.Graphics.MeasureString(Text, g_fntX);
                            // Text is centred vertically beside the picture.
                            e.Graphics.DrawString(Text, g_fntX, new SolidBrush(ForeColor), gi_IndrImgSize.Width + 4, (float)(ClientSize.Height - size.Height) / 2f);
                        }

                        if (g_Name.Length > 0)
                            e.Graphics.DrawString(g_Name, g_fntX, new SolidBrush(ForeColor), gi_IndrImgSize.Width + 4, 1);

                        if (g_Address.Length > 0)
                        {
                            SizeF size = e.Graphics.MeasureString(g_Address, g_fntX);
                            // The address is measured with the larger font but drawn with the
                            // smaller one, 1.2 measured heights above the bottom.
                            e.Graphics.DrawString(g_Address, g_sFont, new SolidBrush(ForeColor), gi_IndrImgSize.Width + 4, ClientSize.Height - (float)(size.Height * 1.2));
                        }
                    }
                }
            }
            finally
            {
                // Runs even when the text step fails, so Paint handlers are still raised.
                base.OnPaint(e);
            }
        }

        /// <summary>
        /// Disposes the components, every icon in the five sets, the background list and both
        /// fonts, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // components is never assigned here, so this branch is skipped.
                if (disposing && components != null)
                {
                    components.Dispose();
                }

                // user dispose area
                if (_Iodricon != null)
                {
                    // Walks the five sets with the indoor set's length, which matches because all
                    // five are created with five slots.
                    for (int i = 0; i < _Iodricon.Length; i++)
                    {
                        if (_Iodricon[i] != null)
                        {
                            _Iodricon[i].Dispose();
                        }
                        if (_OAUicon[i] != null)
                        {
                            _OAUicon[i].Dispose();
                        }
                        if (_DXKicon[i] != null)
                        {
                            _DXKicon[i].Dispose();
                        }
                        if (_DXAicon[i] != null)
                        {
                            _DXAicon[i].Dispose();
                        }
                        if (_Ftricon[i] != null)
                        {
                            _Ftricon[i].Dispose();
                        }
                    }
                }

                // ImageList.Dispose releases the list's handle and the images it holds.
                if (_BkimgLst != null)
                {
                    _BkimgLst.Dispose();
                }

                if (g_sFont != null)
                {
                    g_sFont.Dispose();
                }

                if (g_fntX != null)
                {
                    g_fntX.Dispose();
                }

                if (g_Indrimg != null)
                {
                    g_fntX.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Chooses the picture from the future flag, the type code and the series. Future units
        /// take the first future image. DX kit types take the DX kit picture, except 30005 in the
        /// SN series, which takes the catalogue picture. Every other type takes the catalogue
        /// picture by model.
        /// </summary>
        public void Get_Imageing()
        {
            // Only 0 counts as a normal unit here, while the FutureFlag setter treats only 1 as
            // future; other values take the future path.
            if (gi_FutureFlag == 0)
            {
                // The DX kit test uses the stored type string, so INDR_Type must be set before
                // INDR_Model for this branch to apply.
                if (CM.Is_DxKit_Type(g_INDR_Type))
                {
                    // 서울상품용 kit 모델 단독일 경우는 아닌 이미지 보여주되, 인터페이스 기능 고려해서 하드코딩 상태로 처리한 것
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_INDR_Type) == 30005 && Utils._Series == "SN")
                    {
                        // This case keeps the model code looked up from the model name.
                        g_Indrimg = CM.get_IndoorPictureImage(g_INDR_Model);
                    }
                    else
                    {
                        g_INDR_ModelCD = g_DXkit_RatedTC; // put range of 3ton - 4ton 
                        // Looks up the picture by series, type code and picture number, with 0 as
                        // the second argument.
                        g_Indrimg = DA.Get_DXKit_Picture(Utils._Series, 0, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_INDR_Type), gi_CUnt_PictNo);
                    }
                }
                else
                {
                    g_Indrimg = CM.get_IndoorPictureImage(g_INDR_Model);
                }
            }
            else
            {
                // A null first image keeps whatever picture was set before.
                Image[] imgs = CM.Get_FutureUnit_Image(gi_FutureFlag);
                if (imgs[0] != null)
                {
                    g_Indrimg = imgs[0]; // 실내기
                }
            }
        }
        /// <summary>
        /// Disposes the OAU, DX kit and combined icons, then loads the future set. The disposed
        /// objects stay in their slots until Load_DxKit_Icon fills them again.
        /// </summary>
        private void Image_Dispose_ExcptFu()
        {
            if (_OAUicon != null)
            {
                // Uses the indoor set's length, which equals the OAU, DX kit and combined lengths
                // of five.
                for (int i = 0; i < _Iodricon.Length; i++)
                {
                    if (_OAUicon[i] != null)
                    {
                        _OAUicon[i].Dispose();
                    }
                    if (_DXKicon[i] != null)
                    {
                        _DXKicon[i].Dispose();
                    }
                    if (_DXAicon[i] != null)
                    {
                        _DXAicon[i].Dispose();
                    }
                }
            }

            // Loaded after disposal, so OnPaint finds the future icons ready for the future
            // branch.
            Load_Future_Icon();
        }
        /// <summary>
        /// Disposes the future icons and loads the OAU, DX kit and combined sets, making them ready
        /// for the type-code branches in OnPaint.
        /// </summary>
        private void Image_Dispose_Fu()
        {
            if (_Ftricon != null)
            {
                for (int i = 0; i < _Ftricon.Length; i++)
                {
                    if (_Ftricon[i] != null)
                    {
                        _Ftricon[i].Dispose();
                    }
                }
            }

            // Loads new icon objects, which replace the disposed or null slots.
            Load_DxKit_Icon();
        }
        /// <summary>
        /// 실내기 단별 SP_Model 명을 변경.
        /// 실내기 단별 C/L배관의 용량이 20 이상(\250K, \250L)일 경우
        /// B배관의 용량이 \224B 보다 작을 경우
        /// CL배관의 시스템의 홀이나 버닝이 20 이상일 경우
        /// 축소관경(간소화사용안함)
        /// \250K, \250L->\250L_\250KL
        /// </summary>
        /// <param name="pi_SpPine">{1:A,2:B,3:C}</param>
        /// <param name="pdtRow">실내기 단별 SP_Model</param>
        /// <param name="pd_Val">홀,버닝용량</param>
        /// <param name="ps_SPName">실내기 단별 SP_Model</param>
        /// <returns>변경된</returns>
        private string SP_SizeUp_Name(int pi_SpPine, DataRow pdtRow, _TtlIndrModelCD pd_Val, string ps_SPName)
        {
            // Returns the original name unless the row has an SP_UpModelCD column, both thresholds
            // are above 0, a capacity reaches its threshold and Can_ChangeSP_SlimPipeB allows it.
            // An empty up-model name also falls back to the original.
            string ps_SPName_New = ps_SPName;
            // Rows without the up-model column keep the name as it is.
            if (pdtRow.Table.Columns.Contains(enm_Pipe.SP_UpModelCD.ToString()))
            {
                double pd_SP_UpModelCD = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdtRow[enm_Pipe.SP_UpModelCD.ToString()].ToString());
                double pd_SP_UpModelCD_D = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdtRow["SP_UpModelCD_D"].ToString());
                // A threshold of 0 or below in either column turns the up-model choice off.
                if (pd_SP_UpModelCD > 0 && pd_SP_UpModelCD_D > 0)
                {
                    // Each direction starts from SP_UpModelCD and switches to SP_UpModelCD_D when
                    // only one unit is on that side.
                    double pd_SP_HolUpModelCD = pd_SP_UpModelCD, pd_SP_VerUpModelCD = pd_SP_UpModelCD;
                    // Example: SP_UpModelCD 20, SP_UpModelCD_D 15 and NosV 1 give a Ver threshold
                    // of 15, so a Ver of 16 qualifies.
                    if (pd_Val.NosV == 1)
                        pd_SP_VerUpModelCD = pd_SP_UpModelCD_D;
                    if (pd_Val.NosH == 1)
                        pd_SP_HolUpModelCD = pd_SP_UpModelCD_D;

                    UnitConversion cls_Unit = new UnitConversion();
                    // Capacities are formatted through formatstdDegitDouble before they are
                    // compared.
                    double pd_HolCD = cls_Unit.formatstdDegitDouble(enm_Preference.enm_Capacity, pd_Val.Hol);
                    double pd_VerCD = cls_Unit.formatstdDegitDouble(enm_Preference.enm_Capacity, pd_Val.Ver);


                    //20 이상 축소관경(간소화사용안함)
                    if (pd_HolCD >= pd_SP_HolUpModelCD || pd_VerCD >= pd_SP_VerUpModelCD)
                    {
                        //B배관의 용량이 \224B 보다 작을 경우
                        if (Can_ChangeSP_SlimPipeB(pdtRow))
                        {
                            // Brand 1 reads the G up-model columns; every other brand, including
                            // those that use X columns for the base name, reads the F columns.
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                            {
                                // pi_SpPine 3 picks the SP3 up-model column; any other value picks
                                // the SP up-model column.
                                ps_SPName_New = pi_SpPine == 3 ? pdtRow[enm_Pipe.SP3_UpModel_G.ToString()].ToString() : pdtRow[enm_Pipe.SP_UpModel_G.ToString()].ToString();
                            }
                            else
                            {
                                ps_SPName_New = pi_SpPine == 3 ? pdtRow[enm_Pipe.SP3_UpModel_F.ToString()].ToString() : pdtRow[enm_Pipe.SP_UpModel_F.ToString()].ToString();
                            }
                        }
                    }
                }
            }

            // A blank up-model name, including one made only of spaces, keeps the original name.
            if (ps_SPName_New.Trim().Equals(""))
                ps_SPName_New = ps_SPName;

            return ps_SPName_New;
        }
        /// <summary>
        /// <para>B배관의 용량이 \224B 보다 작을 경우 축소관경(간소화사용안함) 적용</para>                
        /// </summary>
        /// <param name="pdtRow"></param>
        /// <returns></returns>
        private bool Can_ChangeSP_SlimPipeB(DataRow pdtRow)
        {
            // Returns true unless all of these hold: slimming is allowed for the outdoor unit, the
            // B pipe has a thin liquid size in use, the row gives a positive SP_Capa_ThB, and the
            // outdoor C_Capa is below it.
            bool pb_rslt = true;

            // An outdoor SlmPPFlg other than 1 keeps the default true.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["SlmPPFlg"].ToString()) == 1)      // 축소관경 가능 배관
            {
                //  간소화 배관(\250) 방식별 최대용량 적용 Start
                if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtR_PipeB[enm_Pipe.Th_PPDia_Liquid.ToString()].ToString()) > 0)
                {
                    // Thin sizing counts as in use when the current B liquid text differs from the
                    // standard column and matches the thin column.
                    if (!Utils.ps_PipeBLiquid.Equals(Utils._dtR_PipeB[enm_Pipe.PPDia_Liquid.ToString()].ToString()) &&
                            Utils.ps_PipeBLiquid.Equals(Utils._dtR_PipeB[enm_Pipe.Th_PPDia_Liquid.ToString()].ToString()))  //간소화 사이즈가 적용된 경우
                    {
                        //C배관의 용량이 \224B 보다 작을 경우
                        double pd_SP_Capa_ThB = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdtRow["SP_Capa_ThB"].ToString()); ;
                        // A SP_Capa_ThB of 0 or less keeps the result true.
                        if (pd_SP_Capa_ThB > 0)
                        {
                            // Reads the outdoor spec by model to get its C_Capa.
                            DataTable pdt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Model"].ToString()));
                            if (pdt.Rows.Count > 0)
                            {
                                // Example: C_Capa 18 with SP_Capa_ThB 20 gives false, so the SP
                                // model name keeps its original value.
                                if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdt.Rows[0]["C_Capa"].ToString()) < pd_SP_Capa_ThB)
                                    pb_rslt = false;
                            }
                        }
                    }
                }
            }
            return pb_rslt;
        }
        // InitializeComponent : 폼 디자이너 지원에 필요한 메서드입니다.
        // 폼 디자이너를 사용하여 해당 메서드를 수정하지 마시고
        // 코드 편집기를 사용하여 해당 메서드 내용을 수정하십시오.
        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }

}
