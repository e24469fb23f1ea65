/*
 * Implements a WinForms control that stands for one indoor unit on the pipe calculation screen,
 * together with the per-stage piping data that goes with it. Painting draws one of three resource
 * images as a background, then a unit picture or icon plus name, text and address, laid out by the
 * draw mode; each mouse-up toggles the pressed background. The stage (dan) data lives in five
 * parallel lists (kit info, pipe diameters, stage order, model-code totals, copper lengths), which
 * callers edit through the insert, remove, backup and restore methods. IndoorTotalModelCode and
 * IndoorTotalModelCode_Hr then pad or trim those lists to g_DanList's length and fill g_PipeDia
 * from database lookups, using global preference and outdoor-unit rows held on Utils. The
 * constructor must run with the image flag set for the background images to exist.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.ComponentModel;
using System.Data;

using Inst_Draw.Module;
using DataAccess_Class = NewVRF.Modure.DataAccess_Class;

namespace Inst_Draw.CustomTool
{
    /// <summary>
    /// Pipe_Calc 画面にドロップするためのクラス（室内機側）
    /// </summary>
    public class IndoorPipeUnit : Control
	{
        /// <summary>
        /// Assembly passed to the ResourceManager, so the background images are resolved from this
        /// assembly's embedded resource set.
        /// </summary>
        Assembly g_asm = Assembly.GetExecutingAssembly();
        /// <summary>
        /// Used in the pipe-size code for the DX kit kind and the maximum thickness magnification,
        /// and in Get_Imageing for the DX kit picture.
        /// </summary>
        DataAccess_Class DA = new DataAccess_Class();  //  2013/10/22 追加
        /// <summary>
        /// Used for unit and future-unit pictures, for the high-pressure pipe check and for raising
        /// the slim-pipe success flags while pipe sizes are chosen.
        /// </summary>
        CommonModule CM = new CommonModule();

		/// <summary>
		/// Created in the constructor. addImgList reads the btn_pip_* images from it by name.
		/// </summary>
		private ResourceManager _rm;
        /// <summary>
        /// Each icon array has five slots, indexed by gi_imgCtrl (0 to 4) in OnPaint. FutureFlag
        /// and the numeric INDR_Type decide which array is drawn. Dispose and the Image_Dispose
        /// methods release every slot that is not null.
        /// </summary>
        private Icon[] _Iodricon = new Icon[5];
        /// <summary>
        /// OnPaint draws from this array when INDR_Type converts to 30000.
        /// </summary>
        private Icon[] _OAUicon = new Icon[5];
        /// <summary>
        /// OnPaint draws from this array when INDR_Type converts to 30001.
        /// </summary>
        private Icon[] _DXKicon = new Icon[5];
        /// <summary>
        /// OnPaint draws from this array when INDR_Type converts to 30002.
        /// </summary>
        private Icon[] _DXAicon = new Icon[5];
        /// <summary>
        /// Drawn instead of the type-specific arrays whenever gi_FutureFlag is 1. Image_Dispose_Fu
        /// releases it when the flag is set to any other value.
        /// </summary>
        private Icon[] _Ftricon = new Icon[5];
		/// <summary>
		/// Holds img1, img2 and img3 at indices 0, 1 and 2, in the order addImgList adds them.
		/// OnPaint draws index 1 when not pressed and index 2 when pressed, so index 0 is never
		/// painted here. It stays empty if the constructor was given pb_imgFlg false.
		/// </summary>
		private ImageList _BkimgLst = new ImageList();
		/// <summary>
		/// Icon slot chosen through ImageControl, which only accepts 0 to 4 so the five-slot icon
		/// arrays can be indexed safely.
		/// </summary>
		private int gi_imgCtrl;
		/// <summary>
		/// Chooses the pressed or unpressed background in OnPaint. OnMouseUp flips it; IsClicked
		/// sets it directly.
		/// </summary>
		private bool pressed = false;

        private string g_Name = "";
        private string g_Address = "";
        private string g_INDR_Index = "";					// 機種Index
        private string g_INDR_Model = "";					// 機種
        private string g_INDR_Type = "";                     // 機種区分
        /// <summary>
        /// 配管長さ
        /// </summary>
        private string g_PDLngth = "";
        /// <summary>
        /// Unit number. When it is 0, the pipe-size methods force pipe B sizes onto the common pipe
        /// (slot 2) of stage 0 for type C.
        /// </summary>
        private int g_index;
        /// <summary>
        /// 室内機モデルコード
        /// </summary>
		private double g_INDR_ModelCD;
        /// <summary>
        /// 段数配列（０は1F以外の段を意味する。最後は０が入る）
        /// </summary>
        private int g_Dan = 0;
        /// <summary>
        /// ｘｙ座標
        /// </summary>
        private System.Drawing.Point g_posXY;
        /// <summary>
        /// 接続管径
        /// </summary>
        private NewVRF._PipeDia g_CrtPPDia;
        /// <summary>
        /// ヘッダー情報　１＝ヘッダー
        /// </summary>
        private int g_HdrInfo = 0;
        /// <summary>
        /// メインヘッダー・サブヘッダーの場合の座標
        /// </summary>
        private NewVRF._HeaderPosInfo g_HdrPosInfo;
        /// <summary>
        /// SPキット情報
        /// </summary>
        private System.Collections.Generic.List<int> g_SPInfo = new System.Collections.Generic.List<int>();
        /// <summary>
        /// 各段の段情報（Index0～），配列は（Liq，Gas，Dsc）
        /// </summary>
        private System.Collections.Generic.List<NewVRF._PipeDia[]> g_PipeDia = new System.Collections.Generic.List<NewVRF._PipeDia[]>();
        /// <summary>
        /// 段情報（６段まで）
        /// </summary>
        private System.Collections.Generic.List<int> g_DanList = new System.Collections.Generic.List<int>();
        /// <summary>
        /// 各段のモデルコード総和
        /// </summary>
        private System.Collections.Generic.List<NewVRF._TtlIndrModelCD> g_TtlModelCD = new System.Collections.Generic.List<NewVRF._TtlIndrModelCD>();
        /// <summary>
        /// 銅管長さ（最大２つの銅管長さを保持）
        /// </summary>
        private System.Collections.Generic.List<string> g_PCLength = new System.Collections.Generic.List<string>();
        /// <summary>
        /// 描画タイプ
        /// </summary>
        private int g_DrawMode;
        /// <summary>
        /// Small 7pt font, used for mode 2 and 3 names, for Text in mode 1 and for the address in
        /// the default mode.
        /// </summary>
        private System.Drawing.Font g_sFont;
        /// <summary>
        /// 8pt font, used for names and most other text in mode 1 and the default mode. Mode 1 also
        /// uses it to measure Text.
        /// </summary>
        private System.Drawing.Font g_fntX;
        /// <summary>
        /// Two-element array exposed through RcType. The setter replaces the whole array reference.
        /// </summary>
        private int[] g_RcType = new int[2];
        /// <summary>
        /// Picture of the unit. Get_Imageing or FutureFlag set it; an empty INDR_Model clears it.
        /// OnPaint skips drawing it when null.
        /// </summary>
        private System.Drawing.Image g_Indrimg;
        /// <summary>
        /// Series key. It is passed to the model-code lookup and to every pipe-size query, and
        /// compared with the SN and ML names of enm_Series to pick the D-table query. Set it before
        /// INDR_Model, because the model setter looks up the code with it.
        /// </summary>
        private string gs_Series = "";
        /// <summary>
        /// Picture size with a 4:3 ratio, computed by calc_ImageSize. A height of 0 means it has
        /// not been computed yet, and IndrImgSize computes it on demand.
        /// </summary>
        private System.Drawing.Size gi_IndrImgSize;
        /// <summary>
        /// Preset control sizes indexed directly by g_DrawMode in addImgList: 0 gives 163x39, 1
        /// gives 85x85, 2 gives 90x18, 3 gives 48x42.
        /// </summary>
        private Size[] g_pictSize = new Size[4];
        /// <summary>
        /// Stage index of the header. The value -1 is the initial one. InsertNewDanGrNo and
        /// removeDanGrNo shift it to follow stage insertions and removals.
        /// </summary>
        private int gi_HdrDan = -1;
        /// <summary>
        /// In the heat-recovery sizing, 1 makes the discharge diameter come from
        /// Get_M_PipeSize_D_Hr; any other value uses Get_M_PipeSize_C.
        /// </summary>
        private int gi_UseDsctbl = 0;
        /// <summary>
        /// Refrigerant kind. It is passed only to the SN-series D-table query.
        /// </summary>
        private string gs_Refg_Kind = "";

        /// <summary>
        /// Picture number for the DX kit image lookup in Get_Imageing. It is stored as an int but
        /// exposed as a string through CUnt_PictNo.
        /// </summary>
        private int gi_CUnt_PictNo = 0;
        /// <summary>
        /// Rated value that replaces g_INDR_ModelCD whenever INDR_Type converts to 30001 or 30002.
        /// </summary>
        private double g_DXkit_RatedTC = 0;

        /// <summary>
        /// Lengths exposed through PipeDXLength. The setter swaps the list reference.
        /// </summary>
        private System.Collections.Generic.List<string> g_DXLength = new System.Collections.Generic.List<string>();
        /// <summary>
        /// Points exposed through DXposXY. The setter swaps the list reference.
        /// </summary>
        private System.Collections.Generic.List<System.Drawing.Point> g_DXposXY = new System.Collections.Generic.List<Point>();

        //  2013/09/17 パレットの修正で追加
        private int g_SPInfo_Bup;
        /// <summary>
        /// Three-slot diameter backup of the last stage. BackUpDeleteLastDanGr fills it element by
        /// element and ReturnBupDanGr reads it back into a fresh array.
        /// </summary>
        private NewVRF._PipeDia[] g_PipeDia_Bup = new NewVRF._PipeDia[3];
        /// <summary>
        /// Stage-order value saved by BackUpDeleteLastDanGr. ReturnBupDanGr appends its pi_oder
        /// argument instead of this value.
        /// </summary>
        private int g_DanList_Bup;
        /// <summary>
        /// Horizontal and vertical totals and piping values of the removed stage. ReturnBupDanGr
        /// restores them field by field.
        /// </summary>
        private NewVRF._TtlIndrModelCD g_TtlModelCD_Bup;
        /// <summary>
        /// Copper length of the removed stage. ReturnBupDanGr writes it back at g_Dan + 1, or
        /// appends it when the list is shorter.
        /// </summary>
        private string g_PCLength_Bup = "";

        /// <summary>
        /// Slim-pipe flag for type C (branch) lookups. It makes the sizing read the Th_ gas and
        /// discharge columns.
        /// </summary>
        private bool gb_SlimC = false;
        /// <summary>
        /// Slim-pipe flag for type D lookups, with the same effect as the C flag.
        /// </summary>
        private bool gb_SlimD = false;
        /// <summary>
        /// When a slim flag applies, this also switches the liquid diameter to its Th_ column. On a
        /// re-branch it sets Utils._SlmSuccess.
        /// </summary>
        private bool gb_SlimLqd = false;

        /// <summary>
        /// True only when ConnectIndrNos was set to exactly 1. It forces a re-branch to pipe B
        /// sizes on slot 2 (SPInfo 100) or slot 0 (otherwise) for every stage.
        /// </summary>
        private bool gi_CnnctOneIndrNos = false;

        /// <summary>
        /// Held and exposed through CoolingHeating; nothing else here reads it.
        /// </summary>
        private int gi_CHFlag = 0;  //冷房ユニット＝０／冷暖房ユニット＝１
        /// <summary>
        /// A value of 1 swaps the picture and icons to the future-unit variant. Get_Imageing treats
        /// any nonzero value as future.
        /// </summary>
        private int gi_FutureFlag = 0;

        /// <summary>
        /// When true, OnMouseUp returns at once. The pressed state stays as it is and
        /// base.OnMouseUp is never called, so MouseUp subscribers are not notified.
        /// </summary>
        private bool gb_MouseUpIgnore = false;

        //  2016/03/07 温風クロスフロー対応
        private bool gb_PrsSnsr = false;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="pi_Mode">画像タイプ　Default：異常、1：小画像、2：通常表示画像、3：テキスト無し小画像</param>
        public IndoorPipeUnit(int pi_Mode, bool pb_imgFlg)
        {
            //オブジェクト初期化
            gi_UseDsctbl = 0;
            // Runs the designer setup before any field that painting depends on is assigned.
            InitializeComponent();

            // Store the mode before addImgList runs, since it picks both the control Size and the
            // image set from this value.
            g_DrawMode = pi_Mode;
            g_sFont = new System.Drawing.Font("Arial", 7.0f, FontStyle.Regular);
            g_fntX = new System.Drawing.Font("Arial", 8.0f, FontStyle.Regular);
            // Embedded resource set holding the btn_pip_* background images.
            _rm = new ResourceManager("Inst_Draw.Resources.ResourceGif", g_asm);
            // With pb_imgFlg false, neither sizes nor images are loaded. The image list stays
            // empty, the first DrawImage in OnPaint throws, and its catch returns with nothing
            // painted.
            if (pb_imgFlg == true)
            {
                // Must run before addImgList, which indexes g_pictSize to size the control.
                LosdIocn();
                addImgList();
            }
            // Start unpressed so the first paint uses the normal background, image index 1.
            pressed = false;
        }
         /// <summary>
        ///  アイコンロード、画像サイズ確定
        /// </summary>
        /// <remarks></remarks>
        private void LosdIocn()
        {
            // Only fills the four preset sizes. Any exception is written to the console rather
            // than thrown to the constructor.
            try
            {
                //凡例用のサイズ指定
                g_pictSize[0] = new Size(163, 39);				//OAU
                g_pictSize[1] = new Size(85, 85);				//個別記号
                g_pictSize[2] = new Size(90, 18);				//シリーズ
                g_pictSize[3] = new Size(48, 42);				//室内機アイコン					
            }
            catch (TargetInvocationException ex)
            {
                System.Console.Write(ex.InnerException.GetType().Name);
            }
            catch
            {
                System.Console.Write("Error:LosdIocn");
            }
        }

        /// <summary>
        /// Called by Image_Dispose_Fu after the future icons are released. Its body is empty.
        /// </summary>
        private void Load_DxKit_Icon()
        {
        }

        /// <summary>
        /// Called by Image_Dispose_ExcptFu after the non-future icons are released. Its body is
        /// empty.
        /// </summary>
        private void Load_Future_Icon()
        {
        }

        /// <summary>
        ///  画像コレクション格納
        /// </summary>
        /// <remarks></remarks>
        private void addImgList()
		{
            // Every exception in this method is swallowed. A missing resource therefore leaves the
            // list short rather than stopping the constructor.
            try
            {
                //ImageReangeryから各イメージを取得して配置
                Size = g_pictSize[g_DrawMode];
                // Clear first so the three adds always land at indices 0, 1 and 2, which OnPaint
                // relies on.
                _BkimgLst.Images.Clear();
                Image img;
                switch (g_DrawMode)
                {
                    //室内機等
                    case 1:
                        // For mode 1 the control is 85x85, and Width <= Height forces h = 39. That
                        // gives a 52x39 picture and an 85x39 background strip, drawn under the
                        // picture at y = 39.
                        calc_ImageSize();
                        _BkimgLst.ImageSize = new System.Drawing.Size(85, gi_IndrImgSize.Height);
                        // The cast assumes the resource is an Image. A missing or wrong resource
                        // throws and is swallowed by the catch below.
                        img = (Image)_rm.GetObject("btn_pip_s");			            //btn_pip_sを「img1」として取得	
                        _BkimgLst.Images.Add("img1", img);
                        img = (Image)_rm.GetObject("btn_pip_s_down");		            //btn_pip_s_downを「img2」として取得
                        _BkimgLst.Images.Add("img2", img);
                        img = (Image)_rm.GetObject("btn_pip_s_on");		                //btn_pip_s_onを「img3」として取得
                        _BkimgLst.Images.Add("img3", img);
                        break;
                    //OAU等
                    case 2:
                    case 3:
                        // Modes 2 and 3 use a background exactly as large as the control: 90x18 or
                        // 48x42.
                        _BkimgLst.ImageSize = this.Size;
                        img = (Image)_rm.GetObject("btn_pip_xs");			            //btn_pip_xsを「img1」として取得
                        _BkimgLst.Images.Add("img1", img);
                        img = (Image)_rm.GetObject("btn_pip_xs_down");		            //btn_pip_xs_downを「img2」として取得
                        _BkimgLst.Images.Add("img2", img);
                        img = (Image)_rm.GetObject("btn_pip_xs_on");		            //btn_pip_xs_onを「img3」として取得
                        _BkimgLst.Images.Add("img3", img);
                        break;
                    //凡例等
                    default:
                        // Mode 0 gives a 163x39 control. Width > Height keeps h = 39 and w = 3900
                        // / 75 = 52. The picture sits at x = 2 and the background at x = 54.
                        calc_ImageSize();
                        _BkimgLst.ImageSize = new System.Drawing.Size(85, gi_IndrImgSize.Height);
                        img = (Image)_rm.GetObject("btn_pip_s");			            //btn_pip_sを「img1」として取得
                        _BkimgLst.Images.Add("img1", img);
                        img = (Image)_rm.GetObject("btn_pip_s_down");		            //btn_pip_s_downを「img2」として取得
                        _BkimgLst.Images.Add("img2", img);
                        img = (Image)_rm.GetObject("btn_pip_s_on");		                //btn_pip_s_onを「img3」として取得
                        _BkimgLst.Images.Add("img3", img);
                        break;
                }
            }
            catch
            {

            }

		}		
		/// <summary>
		/// 機器番号
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <remarks></remarks>
		public int index
		{ 
			get
			{
				// Unit number that drives the first-unit re-branch rule in both sizing methods.
				return g_index;
			}
			set
			{
				g_index = value;
			}
		}

        /// <summary>
        /// 段数
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int CurrentDan
        {
            get
            {
                // Also used by BackUpDeleteLastDanGr as the index of the last stage, and by
                // ReturnBupDanGr to place the restored length at g_Dan + 1.
                return g_Dan;
            }
            set
            {
                g_Dan = value;
            }
        }

        /// <summary>
        /// Images(0～4)を指定することでマウスオンとかチェック時の表示ができます。
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
		public int ImageControl
		{
			get
			{	
				return gi_imgCtrl;
			}
			set
			{
				// Values outside 0 to 4 are ignored, which keeps the icon-array index in range.
				// Repainting only happens on a real change, so setting 3 twice invalidates once.
				if ((value >= 0) & (value <= 4) && gi_imgCtrl != value)
				{
					gi_imgCtrl = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// 機種Index
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <remarks></remarks>
		public string INDR_Index
		{ 
			get
			{
				// Stored and returned as given; nothing else in this class reads it.
				return g_INDR_Index;			
			}
			set
			{
				if (g_INDR_Index != value)
				{
					g_INDR_Index = value;
				}
			 }
		 }
		/// <summary>
		/// 機種名
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		/// <remarks></remarks>
		public string INDR_Model
		{ 
			get
			{
				return g_INDR_Model;			
			}
			set
			{
                // Only a real change triggers the lookup. Setting the same model again keeps the
                // cached code and picture.
                if (g_INDR_Model != value)
                {
                    // An empty model resets the code to 0 and drops the picture, so OnPaint draws
                    // no unit image.
                    if (value == "")
                    {
                        g_INDR_Model = "";
                        g_INDR_ModelCD = 0;
                        g_Indrimg = null;
                    }
                    else
                    {
                        g_INDR_Model = value;
                        // The code comes from the global data access object, keyed by model and
                        // series. For DX kit types Get_Imageing immediately overwrites it with
                        // g_DXkit_RatedTC.
                        g_INDR_ModelCD = Module.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorModelCD_S(g_INDR_Model, gs_Series); 
                        // Reloads the picture for the new model. Because of this call, INDR_Type,
                        // FutureFlag and CUnt_PictNo should be set before INDR_Model.
                        Get_Imageing();
                    }
                }
			}
		}

        /// <summary>
        /// 室名名プロパティ
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
		public string IndoorName
		{
			get
			{
				// Drawn as the main label in every mode. Mode 3 wraps it across two lines to fit
				// the control width.
				return g_Name;
			}
			set
			{
				g_Name = value;
			}
		}

        /// <summary>
        /// ジャイアント用住所プロパティ
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        public string Address
        {
            get
            {
                // Drawn only in mode 1 and the default mode, and only when not empty.
                return g_Address;
            }
            set
            {
                g_Address = value;
            }
        }
        /// <summary>
        /// 型式モデルコードプロパティ
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
		public double INDR_ModelCD
		{
			get
			{
				// The ML-series lookup in SeparetionTubeModel sends this unit's own code, not the
				// stage totals.
				return g_INDR_ModelCD;
			}
			set
			{
				g_INDR_ModelCD = value;
			}
		}
        /// <summary>
        /// 継ぎ手タイプ（ヘッダー型・ジャイアント型）プロパティ
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
		public int DrawMode
		{
			get
			{
				// Decides the background offset, the layout branch in OnPaint and, at
				// construction, the control size.
				return g_DrawMode;
			}
			set
			{ 
                // Setting this after construction does not resize the control or rebuild the image
                // list. Only OnPaint's layout changes.
                g_DrawMode = value;
			}
		}

        /// <summary>
        /// BackGroundImage変更用のプロパティ
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
		public bool IsClicked
		{
			get
			{
				// The state that OnPaint uses to choose the pressed background, index 2.
				return pressed;
			}
			set
			{
				// Repaint at once so the background matches the new state.
				pressed = value;
				Invalidate();
			}
		}

		public NewVRF._HeaderPosInfo HeaderPosInfo
		{
			get
			{
				// Returned and stored as given; nothing else here reads it.
				return g_HdrPosInfo;
			}
			set
			{
				g_HdrPosInfo = value;
			}
		}

        public int HdrInfo
        {
            get
            {
                // Stored and returned as given; nothing else here reads it.
                return g_HdrInfo;
            }
            set
            {
                g_HdrInfo = value;
            }
        }

        public System.Collections.Generic.List<int> DanGrNo
        {
            get
            {
                // Returns the live list. Changes made through it affect the stage count that the
                // sizing methods pad and trim to.
                return g_DanList;
            }
            set
            {
                // Copies the incoming values into a new list, so later changes to the caller's
                // list do not reach this control.
                System.Collections.Generic.List<int> danList = new System.Collections.Generic.List<int>();
                danList.AddRange(value);
                g_DanList = danList;
            }
        }

        public int addDanGrNo
        {
            set
            {
                // Appends to g_DanList only. The other per-stage lists stay unchanged until a
                // sizing call pads them.
                g_DanList.Add(value);
            }
        }

		public System.Collections.Generic.List<int> SPInfo
		{
			get
			{
				return g_SPInfo;
			}
			set
			{
                // Unlike DanGrNo, stores the caller's list itself, so the caller and this control
                // share one list.
                g_SPInfo = value;
			}
        }

        public NewVRF._PipeDia CrtPPDiameter
        {
            get
            {
                // Stored and returned as given; nothing else here reads it.
                return g_CrtPPDia;
            }
            set
            {
                g_CrtPPDia = value;
            }
        }

        /// <summary>
        /// 室内機側の配管
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
	    public System.Collections.Generic.List<NewVRF._PipeDia[]> PipeDiameter
		{
			get
			{
				// Each element is a three-slot array, one per sizing slot (horizontal, vertical,
				// combined). The sizing methods overwrite those slots in place.
				return g_PipeDia;
			}
			set
			{
                // Stores the caller's list reference directly.
                g_PipeDia = value;
			}
		}

		public System.Collections.Generic.List<NewVRF._TtlIndrModelCD> TtlModelCD 
		{
			get 
			{
				// Read-only live list. The sizing entry points resize it to g_DanList's count and
				// replace stage entries.
				return g_TtlModelCD;			
			}						
		}

        /// <summary>
        /// 銅管長さ
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public System.Collections.Generic.List<string> PipeCLength
        {
            get
            {
                // Live list, one string per stage. The sizing entry points pad it with empty
                // strings up to the stage count.
                return g_PCLength;
            }
            set
            {
                g_PCLength = value;
            }
        }

        /// <summary>
        /// 配管長さ
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string PipeDLngth
        {
            get
            {
                // Passed with the model to the high-pressure check for the last stage's slot 0.
                return g_PDLngth;
            }
            set
            {
                g_PDLngth = value;
            }
        }

        /// <summary>
        /// 室内機のｘｙ座標
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public System.Drawing.Point PipePosXY
        {
            // Plain field access with no side effects.
            get { return g_posXY; }
            set { g_posXY = value; }
        }

        public string INDR_Type
        {
            // Converted to a number when read. 30000, 30001 and 30002 pick the OAU, DXK and DXA
            // icons; 30001 and 30002 also switch the model code to the DX kit rated value.
            get { return g_INDR_Type; }
            set { g_INDR_Type = value; }
        }

        public int[] RcType
        {
            // Gives and takes the array reference itself.
            get { return g_RcType; }
            set { g_RcType = value; }
        }

        public string Series { get { return gs_Series; } set { gs_Series = value; } }

        //  画像のサイズ
        public System.Drawing.Size IndrImgSize 
        {
            get 
            {
                // Computes on first read. After that the cached size is returned even if the
                // control was resized later.
                if (gi_IndrImgSize.Height == 0)
                {
                    calc_ImageSize();
                }
                return gi_IndrImgSize;
            } 
        }

        /// <summary>
        /// -1 is the starting value.
        /// </summary>
        public int HeaderDan { get { return gi_HdrDan; } set { gi_HdrDan = value; } }

        /// <summary>
        /// Write-only switch for the discharge-table choice in heat-recovery sizing.
        /// </summary>
        public int  UseDscrgetbl { set{ gi_UseDsctbl = value;  } }
        /// <summary>
        /// Write-only. Used only in the SN-series D-table query.
        /// </summary>
        public string Refrigerant { set { gs_Refg_Kind = value; } }

        //  2014/08/22 DXkit用追加
        //  2014/10/09 変数型をStringに変更
        public string CUnt_PictNo 
        {
            get
            {
                // The stored int is returned as text, so a value that did not convert comes back
                // as whatever Cnvrt_int returned.
                return gi_CUnt_PictNo.ToString();
            }
            set
            {
                // The incoming text is converted through Cnvrt_int before it is stored.
                gi_CUnt_PictNo = Module.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, value);
            }
        }

        //  2014/08/22 DXkit用追加
        public double DXkit_RatedTC
        {
            get
            {
                return g_DXkit_RatedTC;
            }
            set
            {
                // Stored first so the model-code copy below uses the new value.
                g_DXkit_RatedTC = value;
                // For DX kit types the rated value becomes the model code. Set INDR_Type before
                // this, or the copy is skipped.
                if (Module.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_INDR_Type) == 30001 || Module.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_INDR_Type) == 30002)
                {
                    g_INDR_ModelCD = g_DXkit_RatedTC;
                }
            }
        }

        public System.Collections.Generic.List<string> PipeDXLength
        { get { return g_DXLength; } set { g_DXLength = value; } }

 
        public System.Collections.Generic.List<System.Drawing.Point> DXposXY
        {
            get { return g_DXposXY; }
            set { g_DXposXY = value; }
        }

        //  2013/09/17 パレットの修正で追加
        public int SPInfo_Bup { get { return g_SPInfo_Bup; } set { g_SPInfo_Bup = value; } }
        public NewVRF._PipeDia[] PipeDia_Bup { get { return g_PipeDia_Bup; } set { g_PipeDia_Bup = value; } }
        public int DanList_Bup { get { return g_DanList_Bup; } set { g_DanList_Bup = value; } }
        public NewVRF._TtlIndrModelCD TtlModelCD_Bup { get { return g_TtlModelCD_Bup; } set { g_TtlModelCD_Bup = value; } }
        public string PCLength_Bup { get { return g_PCLength_Bup; } set { g_PCLength_Bup = value; } }
        public bool SlimPipe_C { set { gb_SlimC = value; } }
        public bool SlimPipe_D { set { gb_SlimD = value; } }
        public bool SlimPipe_Liquid { set { gb_SlimLqd = value; } }
        /// <summary>
        /// Only exactly 1 enables the one-unit rule; 0, 2 or any other value disables it.
        /// </summary>
        public int ConnectIndrNos { set { if (value == 1) { gi_CnnctOneIndrNos = true; } else { gi_CnnctOneIndrNos = false; } } }
        public int CoolingHeating { get { return gi_CHFlag; } set { gi_CHFlag = value; } }

        public int FutureFlag 
        { 
            get 
            { 
                return gi_FutureFlag; 
            } 
            set 
            { 
                // Stored before the branch so Get_Imageing, called later, sees the same flag.
                gi_FutureFlag = value;
                // Only 1 switches to the future variant. Any other value releases the future
                // icons, but the picture is not reloaded here.
                if (gi_FutureFlag == 1)
                {
                    // Index 0 of the returned array is taken as the indoor picture. A null entry
                    // keeps the previous picture.
                    Image[] strImagingIndoor = CM.Get_FutureUnit_Image(gi_FutureFlag);
                    //  IndoorImg
                    if (strImagingIndoor[0] != null)
                    {
                        g_Indrimg = strImagingIndoor[0];
                    }
                    // Releases the OAU, DXK and DXA icons, leaving the regular and future arrays
                    // in place.
                    Image_Dispose_ExcptFu();
                }
                else
                {
                    // Releases the future icon slots.
                    Image_Dispose_Fu();
                }
            } 
        }

        public bool MouseUpIgnore
        {
            // Write-only switch read at the start of OnMouseUp.
            set { gb_MouseUpIgnore = value; }
        }

        //  2016/03/07 温風クロスフロー対応
        public bool PressSensorKit
        {
            // Stored and returned as given; nothing else here reads it.
            get { return gb_PrsSnsr; }
            set { gb_PrsSnsr = value; }
        }

        /// <summary>
        ///  室内機の画像を位置修正後の確認用として再描画
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public void Redisplay()
        {
            // Only requests a repaint; no size or image is recomputed.
            Invalidate();
        }

        /// <summary>
        /// 段情報を設定する
        /// </summary>
        /// <remarks></remarks>
        public void InsertDanGrNo(int pi_dan, int pi_daninfo)
        {
            // Inserts into g_DanList alone, so the matching entries of the other per-stage lists
            // are not shifted to the same index.
            g_DanList.Insert(pi_dan, pi_daninfo);
        }

        public void removeDanGrNo(int pi_dan)
        {
            // Removes stage pi_dan from each of the five parallel lists. Each removal checks its
            // own list's count, so lists of different lengths are handled one by one.
            if (g_SPInfo.Count > pi_dan)
            {
                g_SPInfo.RemoveAt(pi_dan);
            }
            if (g_PipeDia.Count > pi_dan)
            {
                g_PipeDia.RemoveAt(pi_dan);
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
            // g_Dan and gi_HdrDan both drop by one no matter which stage was removed. For example,
            // with gi_HdrDan at -1 it becomes -2.
            g_Dan--;
            gi_HdrDan--;
        }

        /// <summary>
        /// Inserts an empty stage at pi_dan in all five lists: kit info 0, a fresh three-slot
        /// diameter array, the order value, zero totals and an empty length. It then increments
        /// g_Dan.
        /// </summary>
        public void InsertNewDanGrNo(int pi_dan,int pi_oder)
        {
            //  先頭か末尾に接続する場合
            g_SPInfo.Insert(pi_dan, 0);
            NewVRF._PipeDia[] ppDia = new NewVRF._PipeDia[3];
            g_PipeDia.Insert(pi_dan, ppDia);
            g_DanList.Insert(pi_dan, pi_oder);
            g_TtlModelCD.Insert(pi_dan, new NewVRF._TtlIndrModelCD());            
            g_PCLength.Insert(pi_dan, "");
            g_Dan++;
            // Keeps the header pointing at the same stage. With gi_HdrDan = 2, inserting at 1 or 2
            // moves it to 3; inserting at 3 leaves it at 2.
            if (gi_HdrDan >= pi_dan)
            {
                gi_HdrDan++;
            }
        }

        /// <summary>
        /// Appends the stage saved by BackUpDeleteLastDanGr back to the end of the lists, using
        /// pi_oder as its order value. Called as the undo of that backup.
        /// </summary>
        public void ReturnBupDanGr(int pi_oder)
        {
            g_SPInfo.Add(g_SPInfo_Bup);
            NewVRF._PipeDia[] ppDia = new NewVRF._PipeDia[3];
            // Copies the three saved slots into a new array, so g_PipeDia_Bup itself is never
            // placed in the list.
            for (int i = 0; i < 3; i++)
            {
                ppDia[i] = g_PipeDia_Bup[i];
            }
            g_PipeDia.Add(ppDia);
            g_DanList.Add(pi_oder);
            NewVRF._TtlIndrModelCD tmp = new NewVRF._TtlIndrModelCD();
            // Copies the four total fields one by one. Any other field of the totals type starts
            // at its default.
            tmp.Hol = g_TtlModelCD_Bup.Hol;
            tmp.Hol_piping = g_TtlModelCD_Bup.Hol_piping;
            tmp.Ver = g_TtlModelCD_Bup.Ver;
            tmp.Ver_piping = g_TtlModelCD_Bup.Ver_piping;
            g_TtlModelCD.Add(tmp);

            // The length list may already hold an entry past the last stage. With g_Dan = 2 and
            // four lengths, index 3 is overwritten; with three lengths, the value is appended.
            if (g_PCLength.Count > g_Dan + 1)
            {
                g_PCLength[g_Dan + 1] = g_PCLength_Bup;
            }
            else
            {
                g_PCLength.Add(g_PCLength_Bup);
            }
            // Incremented last so g_Dan + 1 above refers to the position just after the old last
            // stage.
            g_Dan++;
        }

        /// <summary>
        /// Same append as ReturnBupDanGr, but the stage data comes from a kit-info value instead of
        /// the backup fields. The copper length is always appended.
        /// </summary>
        public void ReturnBupDanGrAtMove(int pi_oder, NewVRF._DxKitInfo p_DxKitInfo)
        {
            g_SPInfo.Add(p_DxKitInfo.SPInfo);
            NewVRF._PipeDia[] ppDia = new NewVRF._PipeDia[3];
            for (int i = 0; i < 3; i++)
            {
                // Reads exactly three diameter slots from p_DxKitInfo.PipeDia.
                ppDia[i] = p_DxKitInfo.PipeDia[i];
            }
            g_PipeDia.Add(ppDia);
            g_DanList.Add(pi_oder);
            NewVRF._TtlIndrModelCD tmp = new NewVRF._TtlIndrModelCD();
            tmp.Hol = p_DxKitInfo.TtlModelCD.Hol;
            tmp.Hol_piping = p_DxKitInfo.TtlModelCD.Hol_piping;
            tmp.Ver = p_DxKitInfo.TtlModelCD.Ver;
            tmp.Ver_piping = p_DxKitInfo.TtlModelCD.Ver_piping;
            g_TtlModelCD.Add(tmp);

            g_PCLength.Add(p_DxKitInfo.PCLength);

            g_Dan++;
        }

        /// <summary>
        /// Takes g_Dan as the index of the last stage. It copies that stage from each list into the
        /// _Bup fields, removes it, then decrements g_Dan. A list too short to hold that index is
        /// skipped and its backup is left unchanged.
        /// </summary>
        public void BackUpDeleteLastDanGr()
        {
            if (g_SPInfo.Count > g_Dan)
            {
                g_SPInfo_Bup = g_SPInfo[g_Dan];
                g_SPInfo.RemoveAt(g_Dan);
            }
            if (g_PipeDia.Count > g_Dan)
            {
                for (int i = 0; i < 3; i++)
                {
                    // Copies the three slots element by element into the fixed backup array.
                    g_PipeDia_Bup[i] = g_PipeDia[g_Dan][i];
                }
                g_PipeDia.RemoveAt(g_Dan);
            }
            if (g_DanList.Count > g_Dan)
            {
                g_DanList_Bup = g_DanList[g_Dan];
                g_DanList.RemoveAt(g_Dan);
            }
            if (g_TtlModelCD.Count > g_Dan)
            {
                // Saves only Hol, Hol_piping, Ver and Ver_piping; these are the fields
                // ReturnBupDanGr restores.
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
            // Decremented even when no list held an entry at g_Dan.
            g_Dan--;
        }

        /// <summary>
        /// Derives a 4:3 picture size from the control height, using integer arithmetic.
        /// </summary>
        private void calc_ImageSize()
        {
            //  Indr一機種で16:39と大きいイメージで初期化してたので
            //  4:3になるように調整
            int h = Height;
            // A square or tall control would give a picture that is too large, so the height is
            // pinned to 39. For 85x85, h = 39 and w = 3900 / 75 = 52.
            if (Width <= Height)
            {
                h = 39;
            }
            // Width is four thirds of the height, truncated. For example, h = 60 gives w = 80, and
            // h = 40 gives w = 53.
            int w = (h * 100) / 75;
            gi_IndrImgSize = new System.Drawing.Size(w, h);
        }

        /// <summary>
        /// Replaces g_SPInfo with a new list holding one zero per stage. Three stages give [0, 0,
        /// 0]. The DanList values are copied in only to set the length.
        /// </summary>
        public void initSPInfo()
        {
            System.Collections.Generic.List<int> spInfoList = new System.Collections.Generic.List<int>();

            spInfoList.AddRange(g_DanList);
            g_SPInfo = spInfoList;
            for (int i = 0; i < g_SPInfo.Count; i++)
            {
                g_SPInfo[i] = 0;
            }
        }

        /// <summary>
        /// 配管径・モデルコードを計算する
        /// </summary>
        /// <remarks></remarks>
        public void IndoorTotalModelCode(int dan, NewVRF._TtlIndrModelCD pd_Val)
        {
            //URY16追加
            if (g_PCLength.Count < g_DanList.Count)
            {
                // Pads copper lengths with empty strings so the list matches the stage count. A
                // longer list is left unchanged.
                for (int i = g_PCLength.Count; i < g_DanList.Count; i++)
                {
                    g_PCLength.Add("");
                }
            }
            //URY16追加
            if (g_TtlModelCD.Count < g_DanList.Count)
            {
                // Adds zero totals for missing stages, so reading g_TtlModelCD[dan] below is safe
                // whenever dan is below the stage count.
                for (int i = g_TtlModelCD.Count; i < g_DanList.Count; i++)
                {
                    NewVRF._TtlIndrModelCD modelcd = new NewVRF._TtlIndrModelCD();
                    modelcd.Ver = 0;
                    modelcd.Hol = 0;
                    g_TtlModelCD.Add(modelcd);
                }
            }
            else if (g_TtlModelCD.Count > g_DanList.Count)
            {
                // Trims extra totals from the end, so this list always ends with exactly
                // g_DanList.Count entries.
                for (int i = g_TtlModelCD.Count - 1; i >= g_DanList.Count; i--)
                {
                    g_TtlModelCD.RemoveAt(i);
                }
            }
            // A stage index outside the list does nothing: no totals are stored and no sizes are
            // looked up.
            if(g_TtlModelCD.Count > dan)
            {
                // Recomputes when either total changed. For example, stored (5.6, 0) and new (7.1,
                // 0) store the new value and re-size the stage.
                if (g_TtlModelCD[dan].Hol != pd_Val.Hol || g_TtlModelCD[dan].Ver != pd_Val.Ver)
                {
                    g_TtlModelCD[dan] = pd_Val;
                    SeparetionTubeModel(dan, pd_Val);
                }
                else
                {
                    // When the totals are unchanged they are still recomputed if either is
                    // nonzero. So only an unchanged all-zero stage skips the database lookup.
                    if (pd_Val.Hol != 0 || pd_Val.Ver != 0)
                    {
                        g_TtlModelCD[dan] = pd_Val;
                        SeparetionTubeModel(dan, pd_Val);
                    }
                }
            }
        }

        /// <summary>
        /// 配管径・モデルコードを計算する
        /// </summary>
        /// <remarks></remarks>
        public void IndoorTotalModelCode_Hr(int dan,int pi_Rbdan,NewVRF._TtlIndrModelCD pd_Val,NewVRF._TtlIndrModelCD pd_discVal)
        {
            //URY16追加
            if (g_PCLength.Count < g_DanList.Count)
            {
                // Same padding of copper lengths as in IndoorTotalModelCode.
                for (int i = g_PCLength.Count; i < g_DanList.Count; i++)
                {
                    g_PCLength.Add("");
                }
            }
            //URY16追加
            if (g_TtlModelCD.Count < g_DanList.Count)
            {
                // Same resizing of the totals list to the stage count.
                for (int i = g_TtlModelCD.Count; i < g_DanList.Count; i++)
                {
                    NewVRF._TtlIndrModelCD modelcd = new NewVRF._TtlIndrModelCD();
                    modelcd.Ver = 0;
                    modelcd.Hol = 0;
                    g_TtlModelCD.Add(modelcd);
                }
            }
            else if (g_TtlModelCD.Count > g_DanList.Count)
            {
                for (int i = g_TtlModelCD.Count - 1; i >= g_DanList.Count; i--)
                {
                    g_TtlModelCD.RemoveAt(i);
                }
            }
            // Out-of-range stage indices are ignored.
            if(g_TtlModelCD.Count > dan)
            {
                // pd_Val drives the stored totals. pd_discVal is only passed through for the
                // discharge-diameter check in the heat-recovery sizing.
                if (g_TtlModelCD[dan].Hol != pd_Val.Hol || g_TtlModelCD[dan].Ver != pd_Val.Ver)
                {
                    g_TtlModelCD[dan] = pd_Val;
                    SeparetionTubeModel_Hr(dan,pi_Rbdan, pd_Val, pd_discVal);
                }
                else
                {
                    if (pd_Val.Hol != 0 || pd_Val.Ver != 0)
                    {
                        g_TtlModelCD[dan] = pd_Val;
                        SeparetionTubeModel_Hr(dan,pi_Rbdan, pd_Val, pd_discVal);
                    }
                    else
                    {
                        // An unchanged all-zero stage clears the X and Y of all three diameter
                        // slots instead of looking anything up. The other diameter fields stay as
                        // they were.
                        if (pd_Val.Hol == 0 && pd_Val.Ver == 0)
                        {
                            // Guards the index, since g_PipeDia is only padded inside the sizing
                            // method, which is not called on this path.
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
        }

        /// <summary>
        /// Writes the header diameters into slot 2 of the stage, then mirrors their X and Y into
        /// slot 0. Nothing happens when the stage does not exist yet.
        /// </summary>
        public void Set_HeaderModel(int dan, NewVRF._PipeDia ppDia)
        {
            if ((g_PipeDia.Count > dan))
            {
                g_PipeDia[dan][2] = ppDia;
                //URY16修正
                change_PipeLengthPos(dan, ppDia.X, ppDia.Y);
            }
        }

        /// <summary>
        /// 配管長計算の座標をセット
        /// </summary>
        /// <remarks></remarks>
        private void change_PipeLengthPos(int dan, int posX, int posY)
        {
            // Moves only the coordinates of slot 0; its diameters and SP model stay unchanged.
            if (g_PipeDia.Count > dan)
            {
                g_PipeDia[dan][0].X = posX;
                g_PipeDia[dan][0].Y = posY;
            }
        }

        /// <summary>
        /// Fills the three diameter slots of stage dan for the non-heat-recovery case. Slot 0 is
        /// sized from the horizontal total, slot 1 from the vertical total and slot 2 from their
        /// sum. Each lookup result is then overridden in a fixed order by high-pressure, slim, DX
        /// kit, pipe B and re-branch rules, and the last applied rule wins.
        /// </summary>
        private void SeparetionTubeModel(int dan, NewVRF._TtlIndrModelCD pd_Val)
        {
            // The outdoor type from the current outdoor row is passed to every size-table query.
            int OutType = Module.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["OutDR_Type"].ToString());
            // Starts as "D" for the last stage's slots 0 and 1. Slot 2 of the last stage and every
            // slot of other stages switch it to "C".
            string ps_PpType = "D";
            #region ...Tube put
            //URY16追加
            if (g_PipeDia.Count < g_DanList.Count)
            {
                // Adds empty three-slot arrays so that g_PipeDia[dan] exists for every stage in
                // g_DanList.
                for (int i = g_PipeDia.Count; i < g_DanList.Count; i++)
                {
                    NewVRF._PipeDia[] tmp = new NewVRF._PipeDia[3];
                    g_PipeDia.Add(tmp);
                }
            }
            else if (g_PipeDia.Count > g_DanList.Count)
            {
                // Drops diameter arrays beyond the stage count, from the end.
                for (int i = g_PipeDia.Count - 1; i >= g_DanList.Count; i--)
                {
                    g_PipeDia.RemoveAt(i);
                }
            }
            if(g_PipeDia.Count > dan)
            {
                // Walks the three slots. Each pass builds its own scratch array, fills only
                // element i and stores it back at the end.
                for (int i = 0; i < 3; i++)
                {
                    NewVRF._PipeDia[] p_PipeDia = new NewVRF._PipeDia[3];
                    //  2014/06/21 選択された機種の配管径が不正となる問題の修正
                    System.Data.DataTable dt = null;
                    // The last stage reads the D table for its slots 0 and 1. Earlier stages read
                    // the C table for every slot.
                    if (g_DanList.Count - 1 == dan)
                    {
                        switch (i)
                        {
                            case 0:
                                //存在確認
                                if (gs_Series == Module.enm_Series.SN.ToString())
                                {
                                    // The SN series adds the refrigerant to the D-table query for
                                    // slot 0.
                                    dt = Module.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_D_SN(gs_Series, gs_Refg_Kind, pd_Val.Hol, OutType);
                                }
                                else if (gs_Series == Module.enm_Series.ML.ToString())
                                {
                                    // The ML series looks up slot 0 by outdoor type, outdoor
                                    // model, position and this unit's own model code, instead of
                                    // by the horizontal total.
                                    DataAccessIF_Class mm_Dba_IF = new DataAccessIF_Class();
                                    int outModel = Module.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Model"].ToString());
                                    int position = Module.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Position"].ToString());
                                    dt = mm_Dba_IF.Get_M_PipeSize_DML(Utils._Series, OutType, outModel, position, g_INDR_ModelCD);
                                }
                                else
                                {
                                    dt = Module.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_D(gs_Series, pd_Val.Hol, OutType);
                                }
                                break;
                            case 1:
                                //存在確認
                                dt = Module.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_D(gs_Series, pd_Val.Ver, OutType);
                                break;
                            case 2:
                                // The combined slot of the last stage is sized from the sum of
                                // both totals in the C table. From here on ps_PpType stays "C".
                                dt = Module.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(gs_Series, (pd_Val.Hol + pd_Val.Ver), OutType);
                                ps_PpType = "C";
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        //  2014/06/21 選択された機種の配管径が不正となる問題の修正
                        ps_PpType = "C";
                        switch (i)
                        {
                            case 0:
                                //存在確認
                                dt = Module.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(gs_Series, pd_Val.Hol, OutType);
                                break;
                            case 1:
                                //存在確認
                                dt = Module.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(gs_Series, pd_Val.Ver, OutType);
                                break;
                            case 2:
                                dt = Module.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(gs_Series, (pd_Val.Hol + pd_Val.Ver), OutType);
                                break;
                        }
                    }
                    // When no row matches, p_PipeDia[i] keeps its defaults. It still overwrites
                    // the stored slot at the end of the pass.
                    if (dt.Rows.Count > 0)
                    {
                        // Brand 0 reads the _F model column, 1 reads _G, and any other value reads
                        // _X.
                        if (Module.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 0)
                        {
                            p_PipeDia[i].SP_Model = dt.Rows[0]["SP_Model_F"].ToString();
                        }
                        else if (Module.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                        {
                            p_PipeDia[i].SP_Model = dt.Rows[0]["SP_Model_G"].ToString();
                        }
                        else
                        {
                            p_PipeDia[i].SP_Model = dt.Rows[0]["SP_Model_X"].ToString();
                        }
                        // May swap the SP model for its larger variant when a total reaches the
                        // row's threshold (see SP_SizeUp_Name). 2 selects the non-SP3 columns.
                        p_PipeDia[i].SP_Model = SP_SizeUp_Name(2, dt.Rows[0], pd_Val, p_PipeDia[i].SP_Model);
                        bool slmFlg = false;
                        // The slim flag for the current pipe type applies: gb_SlimC for "C" and
                        // gb_SlimD for "D".
                        if (ps_PpType == "C" && gb_SlimC == true)
                        {
                            slmFlg = true;
                        }
                        else if (ps_PpType == "D" && gb_SlimD == true)
                        {
                            slmFlg = true;
                        }
                        // Numeric gas and liquid diameters, rounded to two decimals. They are used
                        // only to compare against pipe B below. The magnification stays 1 unless
                        // slim applies.
                        double p_Th_Magnification = 1;
                        double pt_PpDia_Gas = Utils.RoundNumber(Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Gas"].ToString())), 2);
                        double pt_PpDia_Lqd = Utils.RoundNumber(Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Liquid"].ToString())), 2);
                        if (slmFlg == true)
                        {
                            // Slim pipes take the Th_ magnification and gas diameter. Liquid
                            // switches to Th_ only when gb_SlimLqd is also set.
                            p_Th_Magnification = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Th_Magnification"].ToString()));
                            pt_PpDia_Gas = Utils.RoundNumber(Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Th_PPDia_Gas"].ToString())), 2);
                            //  2017/08/02 連動記事29182 スリム管を基本にリキッドだけスリム管の選択を反映
                            if (gb_SlimLqd == true)
                            {
                                pt_PpDia_Lqd = Utils.RoundNumber(Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Th_PPDia_Liquid"].ToString())), 2);
                            }
                        }
                        DataTable tmp_dt = null;
                        // For the combined slot of a stage whose kit info is 100 and whose model's
                        // DX kit kind is 1, the sum is re-read from the D table. Its diameters
                        // then override the C-table ones.
                        if ((i == 2) && (g_SPInfo[dan] == 100) && (DA.Get_DXKitKind(g_INDR_Model) == 1))
                        {
                            tmp_dt = Module.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_D(gs_Series, (pd_Val.Hol + pd_Val.Ver), OutType);
                            if (tmp_dt.Rows.Count > 0)
                            {
                                pt_PpDia_Gas = Utils.RoundNumber(Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(tmp_dt.Rows[0]["PPDia_Gas"].ToString())), 2);
                                pt_PpDia_Lqd = Utils.RoundNumber(Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(tmp_dt.Rows[0]["PPDia_Liquid"].ToString())), 2);
                                //  2017/08/02 連動記事29182 スリム管を基本にリキッドだけスリム管の選択を反映
                                if (slmFlg == true)
                                {
                                    p_Th_Magnification = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(tmp_dt.Rows[0]["Th_Magnification"].ToString()));
                                    pt_PpDia_Gas = Utils.RoundNumber(Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(tmp_dt.Rows[0]["Th_PPDia_Gas"].ToString())), 2);
                                    // The success flag is raised with the original C-table row,
                                    // while the diameters come from the D-table row.
                                    CM.Slim_Success_Flag("G", dt.Rows[0]);
                                    if (gb_SlimLqd == true)
                                    {
                                        pt_PpDia_Lqd = Utils.RoundNumber(Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(tmp_dt.Rows[0]["Th_PPDia_Liquid"].ToString())), 2);
                                        CM.Slim_Success_Flag("L", dt.Rows[0]);
                                    }
                                }
                            }
                        }
                        bool ps_ReBlanch = false;
                        bool ps_Gas = false;
                        bool ps_Liquid = false;
                        // Pipe B comparisons and re-branch rules are skipped for the SN series.
                        // The ML series skips only the pipe B comparison.
                        if (Utils._Series != Module.enm_Series.SN.ToString())
                        {
                            if (Utils._Series != Module.enm_Series.ML.ToString())
                            {
                                // Flags a gas or liquid diameter larger than pipe B. For example,
                                // pipe B gas 15.88 against 19.05 sets ps_Gas, and the gas size is
                                // then capped to pipe B's.
                                if (Utils.pd_PipeBGas < pt_PpDia_Gas)
                                {
                                    ps_Gas = true;
                                }
                                if (Utils.pd_PipeBLiquid < pt_PpDia_Lqd)
                                {
                                    ps_Liquid = true;
                                }
                            }
                            // For unit 0, the common slot of stage 0 always takes pipe B sizes.
                            if ((g_index == 0) && (ps_PpType == "C") && (i == 2) && (dan == 0))
                            {
                                ps_ReBlanch = true;
                            }
                            if (gi_CnnctOneIndrNos == true)
                            {
                                // Clearing tmp_dt discards the DX kit override above whenever the
                                // one-unit rule applies.
                                tmp_dt = null;
                                //  2014/07/16 一台の場合でMマニ・MSマニの場合気液接続の場合も変更する
                                if (g_SPInfo[dan] == 100)
                                {
                                    if (i == 2)
                                    {
                                        ps_ReBlanch = true;
                                    }
                                }
                                else
                                {
                                    if (i == 0)
                                    {
                                        ps_ReBlanch = true;
                                    }
                                }
                            }
                        }
                        //　高圧管を配管径に使用するかのチェック
                        bool ft = false;
                        // The high-pressure check only runs for slot 0 of the last stage when it
                        // uses the D table.
                        if ((g_DanList.Count - 1 == dan) && (i == 0) && (ps_PpType == "D"))
                        {
                            ft = CM.DoesChangeJ3L_PipeDiaD(g_INDR_Model, g_PDLngth);
                        }
                        // Piping preference 1 takes the _ft text columns as they are. Other values
                        // read the plain columns and convert the decimal separator.
                        if (Module.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1)
                        {
                            p_PipeDia[i].PpType = ps_PpType;
                            p_PipeDia[i].Dia_Liquid = dt.Rows[0]["PPDia_Liquid_ft"].ToString();
                            p_PipeDia[i].Dia_Gas = dt.Rows[0]["PPDia_Gas_ft"].ToString();
                            p_PipeDia[i].Dia_Discharge = dt.Rows[0]["PPDia_Dsc_ft"].ToString();
                            
                            //　高圧管を配管径に使用するかのチェック
                            if (ft)
                            {
                                // The Exp_ columns replace all three diameters when the
                                // high-pressure check passes.
                                p_PipeDia[i].Dia_Liquid = dt.Rows[0]["Exp_PPDia_Liquid_ft"].ToString();
                                p_PipeDia[i].Dia_Gas = dt.Rows[0]["Exp_PPDia_Gas_ft"].ToString();
                                p_PipeDia[i].Dia_Discharge = dt.Rows[0]["Exp_PPDia_Dsc_ft"].ToString();
                            }
                            p_PipeDia[i].Th_Magnification = p_Th_Magnification;
                            if (slmFlg == true)
                            {
                                p_PipeDia[i].Dia_Gas = dt.Rows[0]["Th_PPDia_Gas_ft"].ToString();
                                // The slim gas diameter is always applied. The success flag is
                                // raised only when FilteringOfSlim allows it for this slot.
                                if (FilteringOfSlim(ps_PpType, i, pd_Val.Hol, pd_Val.Ver) == true)
                                {
                                    CM.Slim_Success_Flag("G", dt.Rows[0]);
                                }
                                p_PipeDia[i].Dia_Discharge = dt.Rows[0]["Th_PPDia_Dsc_ft"].ToString();
                                //  2017/08/02 連動記事29182 スリム管を基本にリキッドだけスリム管の選択を反映
                                if (gb_SlimLqd == true)
                                {
                                    p_PipeDia[i].Dia_Liquid = dt.Rows[0]["Th_PPDia_Liquid_ft"].ToString();
                                    if (FilteringOfSlim(ps_PpType, i, pd_Val.Hol, pd_Val.Ver) == true)
                                    {
                                        CM.Slim_Success_Flag("L", dt.Rows[0]);
                                    }
                                }
                            }
                            // The DX kit D-table row, if still set and not empty, overrides the
                            // C-table diameters and reapplies the slim columns from that row.
                            if (tmp_dt != null)
                            {
                                if (tmp_dt.Rows.Count > 0)
                                {
                                    p_PipeDia[i].Dia_Liquid = tmp_dt.Rows[0]["PPDia_Liquid_ft"].ToString();
                                    p_PipeDia[i].Dia_Gas = tmp_dt.Rows[0]["PPDia_Gas_ft"].ToString();
                                    p_PipeDia[i].Dia_Discharge = tmp_dt.Rows[0]["PPDia_Dsc_ft"].ToString();
                                    p_PipeDia[i].Th_Magnification = p_Th_Magnification;
                                    if (slmFlg == true)
                                    {
                                        p_PipeDia[i].Dia_Gas = tmp_dt.Rows[0]["Th_PPDia_Gas_ft"].ToString();
                                        CM.Slim_Success_Flag("G", dt.Rows[0]);
                                        p_PipeDia[i].Dia_Discharge = tmp_dt.Rows[0]["Th_PPDia_Dsc_ft"].ToString();
                                        //  2017/08/02 連動記事29182 スリム管を基本にリキッドだけスリム管の選択を反映
                                        if (gb_SlimLqd == true)
                                        {
                                            p_PipeDia[i].Dia_Liquid = tmp_dt.Rows[0]["Th_PPDia_Liquid_ft"].ToString();
                                            CM.Slim_Success_Flag("L", dt.Rows[0]);
                                        }
                                    }
                                }
                            }
                            // Gas larger than pipe B becomes pipe B gas and discharge. The type
                            // becomes "B" and takes the maximum magnification for the original
                            // type.
                            if (((ps_PpType == "C") || (ps_PpType == "D")) & ps_Gas)
                            {
                                p_PipeDia[i].Dia_Gas = Utils.ps_PipeBGas_ft;
                                p_PipeDia[i].Dia_Discharge = Utils.ps_PipeBDsc_ft;
                                p_PipeDia[i].PpType = "B";
                                p_PipeDia[i].Th_Magnification = DA.Get_Magnification_Max(ps_PpType);
                            }
                            // Liquid larger than pipe B becomes pipe B liquid in the same way.
                            if (((ps_PpType == "C") || (ps_PpType == "D")) & ps_Liquid)
                            {
                                p_PipeDia[i].Dia_Liquid = Utils.ps_PipeBLiquid_ft;
                                p_PipeDia[i].PpType = "B";
                                p_PipeDia[i].Th_Magnification = DA.Get_Magnification_Max(ps_PpType);
                            }
                            // A re-branch replaces all three diameters with pipe B's and uses pipe
                            // B's own magnification. It runs after the gas and liquid caps, so it
                            // wins over them.
                            if (((ps_PpType == "C") || (ps_PpType == "D")) & ps_ReBlanch)
                            {
                                p_PipeDia[i].Dia_Liquid = Utils.ps_PipeBLiquid_ft;
                                p_PipeDia[i].Dia_Gas = Utils.ps_PipeBGas_ft;
                                p_PipeDia[i].Dia_Discharge = Utils.ps_PipeBDsc_ft;
                                p_PipeDia[i].PpType = "B";
                                p_PipeDia[i].Th_Magnification = Utils.pd_PipeB_Th_Magnification;
                                //  2014/04/02
                                //  スリム管の気液接続で切り替えられたのにパレットにメッセージが表示されない問題の解決
                                //  2014/08/08 このバグが間違って整理されていたので再登録
                                if (gb_SlimLqd == true) { Utils._SlmSuccess = true; }
                            }
                            //  2014/07/16 一台の場合でMマニ・MSマニの場合は気液接続でも大口径の配管を優先させる 
                            if ((i == 0) && (g_SPInfo[dan] == 100) && (gi_CnnctOneIndrNos == true) && (ps_PpType == "D"))
                            {
                                // One-unit connection with kit info 100 still gives slot 0 of a
                                // D-type stage the pipe B gas diameter, applied last.
                                p_PipeDia[i].Dia_Gas = Utils.ps_PipeBGas_ft;
                            }
                        }
                        else
                        {
                            p_PipeDia[i].PpType = ps_PpType;
                            // Values are taken from the row as text and converted to the local
                            // decimal separator.
                            p_PipeDia[i].Dia_Liquid = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Liquid"].ToString());
                            p_PipeDia[i].Dia_Gas = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Gas"].ToString());
                            p_PipeDia[i].Dia_Discharge = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Dsc"].ToString());
                            
                            //　高圧管を配管径に使用するかのチェック
                            if (ft)
                            {
                                p_PipeDia[i].Dia_Liquid = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Exp_PPDia_Liquid"].ToString());
                                p_PipeDia[i].Dia_Gas = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Exp_PPDia_Gas"].ToString());
                                p_PipeDia[i].Dia_Discharge = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Exp_PPDia_Dsc"].ToString());
                            }
                            p_PipeDia[i].Th_Magnification = p_Th_Magnification;
                            if (slmFlg == true)
                            {
                                // Unlike the unit diameters above, the slim Th_ columns are copied
                                // without separator conversion.
                                p_PipeDia[i].Dia_Gas = (dt.Rows[0]["Th_PPDia_Gas"].ToString());
                                if (FilteringOfSlim(ps_PpType, i, pd_Val.Hol, pd_Val.Ver) == true)
                                {
                                    CM.Slim_Success_Flag("G", dt.Rows[0]);
                                }
                                p_PipeDia[i].Dia_Discharge = (dt.Rows[0]["Th_PPDia_Dsc"].ToString());
                                //  2017/08/02 連動記事29182 スリム管を基本にリキッドだけスリム管の選択を反映
                                if (gb_SlimLqd == true)
                                {
                                    p_PipeDia[i].Dia_Liquid = (dt.Rows[0]["Th_PPDia_Liquid"].ToString());
                                    if (FilteringOfSlim(ps_PpType, i, pd_Val.Hol, pd_Val.Ver) == true)
                                    {
                                        CM.Slim_Success_Flag("L", dt.Rows[0]);
                                    }
                                }
                            }
                            if (tmp_dt != null)
                            {
                                if (tmp_dt.Rows.Count > 0)
                                {
                                    // The DX kit row overrides the diameters, as in the _ft
                                    // branch.
                                    p_PipeDia[i].Dia_Liquid = Utils.ConvertLocalDecimalSeparator(tmp_dt.Rows[0]["PPDia_Liquid"].ToString());
                                    p_PipeDia[i].Dia_Gas = Utils.ConvertLocalDecimalSeparator(tmp_dt.Rows[0]["PPDia_Gas"].ToString());
                                    p_PipeDia[i].Dia_Discharge = Utils.ConvertLocalDecimalSeparator(tmp_dt.Rows[0]["PPDia_Dsc"].ToString());
                                    p_PipeDia[i].Th_Magnification = p_Th_Magnification;
                                    if (slmFlg == true)
                                    {
                                        p_PipeDia[i].Dia_Gas = tmp_dt.Rows[0]["Th_PPDia_Gas"].ToString();
                                        CM.Slim_Success_Flag("G", dt.Rows[0]);
                                        p_PipeDia[i].Dia_Discharge = tmp_dt.Rows[0]["Th_PPDia_Dsc"].ToString();
                                        //  2017/08/02 連動記事29182 スリム管を基本にリキッドだけスリム管の選択を反映
                                        if (gb_SlimLqd == true)
                                        {
                                            p_PipeDia[i].Dia_Liquid = tmp_dt.Rows[0]["Th_PPDia_Liquid"].ToString();
                                            CM.Slim_Success_Flag("L", dt.Rows[0]);
                                        }
                                    }
                                }
                            }
                            // Same pipe B caps as in the _ft branch, here with the plain pipe B
                            // strings.
                            if (((ps_PpType == "C") || (ps_PpType == "D")) & ps_Gas)
                            {
                                p_PipeDia[i].Dia_Gas = Utils.ps_PipeBGas;
                                p_PipeDia[i].Dia_Discharge = Utils.ps_PipeBDsc;
                                p_PipeDia[i].PpType = "B";
                                p_PipeDia[i].Th_Magnification = DA.Get_Magnification_Max(ps_PpType);
                            }
                            if (((ps_PpType == "C") || (ps_PpType == "D")) & ps_Liquid)
                            {
                                p_PipeDia[i].Dia_Liquid = Utils.ps_PipeBLiquid;
                                p_PipeDia[i].PpType = "B";
                                p_PipeDia[i].Th_Magnification = DA.Get_Magnification_Max(ps_PpType);
                            }
                            // The re-branch again overrides the earlier caps.
                            if (((ps_PpType == "C") || (ps_PpType == "D")) & ps_ReBlanch)
                            {
                                p_PipeDia[i].Dia_Liquid = Utils.ps_PipeBLiquid;
                                p_PipeDia[i].Dia_Gas = Utils.ps_PipeBGas;
                                p_PipeDia[i].Dia_Discharge = Utils.ps_PipeBDsc;
                                p_PipeDia[i].PpType = "B";
                                p_PipeDia[i].Th_Magnification = Utils.pd_PipeB_Th_Magnification;
                                //  2014/04/02
                                //  スリム管の気液接続で切り替えられたのにパレットにメッセージが表示されない問題の解決
                                //  2014/08/08 このバグが間違って整理されていたので再登録
                                if (gb_SlimLqd == true) { Utils._SlmSuccess = true; }
                            }

                            //  2014/07/16 一台の場合でMマニ・MSマニの場合は気液接続でも大口径の配管を優先させる
                            if ((i == 0) && (g_SPInfo[dan] == 100) && (gi_CnnctOneIndrNos == true) && (ps_PpType == "D"))
                            {
                                // Last-applied override for one-unit connections with kit info
                                // 100.
                                p_PipeDia[i].Dia_Gas = Utils.ps_PipeBGas;
                            }
                        }
                    }
                    // The discharge diameter is always blanked before storing, so this
                    // non-heat-recovery path never keeps a discharge size.
                    p_PipeDia[i].Dia_Discharge = "";
                    // Replaces the whole slot, including its X and Y, with the newly built entry.
                    g_PipeDia[dan][i] = p_PipeDia[i];
                }
            }
            #endregion
        }

        /// <summary>
        /// Decides whether a slim diameter swap may raise the success flag. It answers false only
        /// for the combined slot (2) of a type C stage when one of the totals is zero, and then
        /// only if the unit is not a DX kit type or its DX kit kind is below 2. For example, Hol 0
        /// and Ver 5.6 on a regular unit give false.
        /// </summary>
        private bool FilteringOfSlim(string ps_PpType, int pi_hvt, double pd_Hol,double pd_Vrt)
        {
            bool ret = true;
            if ((ps_PpType == "C") && (pi_hvt == 2))
            {
                if ((pd_Hol == 0) || (pd_Vrt == 0))
                {
                    if ((Module.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, INDR_Type) == 30001) || (Module.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, INDR_Type) == 30002))
                    {
                        if (DA.Get_DXKitKind(g_INDR_Model) < 2) { ret = false; }
                    }
                    else
                    {
                        ret = false;
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// Heat-recovery counterpart of SeparetionTubeModel. It fills the three slots of stage dan
        /// from F, E or C tables depending on the stage position and pi_Rbdan. It can also take the
        /// discharge diameter from pd_discVal's totals, then caps each diameter at pipe B's and
        /// blanks discharge where ln_hvtype is 2.
        /// </summary>
        private void SeparetionTubeModel_Hr(int dan, int pi_Rbdan, NewVRF._TtlIndrModelCD pd_Val, NewVRF._TtlIndrModelCD pd_discVal)
        {
            // ln_hvtype decides whether discharge is checked and kept (3) or blanked (2).
            // ln_Dln_hvtype chooses SP3_ model columns when it is 3.
            int ln_hvtype = 3;
            int ln_Dln_hvtype = 0;
            int OutType = Module.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["OutDR_Type"].ToString());
            // The last stage uses "F" for its slots 0 and 1 and "E" for its combined slot. Other
            // stages set the type for each slot.
            string ps_PpType = "F";
            //  2017/05/10 連動記事28888 ヒートリカバリ対応
            #region ...Tube put HeatRecovery
            //URY16追加
            if (g_PipeDia.Count < g_DanList.Count)
            {
                // Pads g_PipeDia to the stage count, as in the non-heat-recovery path.
                for (int i = g_PipeDia.Count; i < g_DanList.Count; i++)
                {
                    NewVRF._PipeDia[] tmp = new NewVRF._PipeDia[3];
                    g_PipeDia.Add(tmp);
                }
            }
            else if (g_PipeDia.Count > g_DanList.Count)
            {
                // Trims g_PipeDia from the end to the stage count.
                for (int i = g_PipeDia.Count - 1; i >= g_DanList.Count; i--)
                {
                    g_PipeDia.RemoveAt(i);
                }
            }
            if (g_PipeDia.Count > dan)
            {
                for (int i = 0; i < 3; i++)
                {
                    NewVRF._PipeDia[] p_PipeDia = new NewVRF._PipeDia[3];
                    System.Data.DataTable dt = null;
                    // The last stage always uses type 2 with F-table lookups, plus the E table for
                    // the sum.
                    if (g_DanList.Count - 1 == dan)
                    {
                        ln_hvtype = 2;
                        ln_Dln_hvtype = 2;
                        switch (i)
                        {
                            case 0:
                                //存在確認
                                dt = Module.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_F_Hr(gs_Series, pd_Val.Hol, OutType);
                                break;
                            case 1:
                                //存在確認
                                dt = Module.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_F_Hr(gs_Series, pd_Val.Ver, OutType);
                                break;
                            case 2:
                                ps_PpType = "E";
                                dt = Module.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_E_Hr(gs_Series, (pd_Val.Hol + pd_Val.Ver), OutType);
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        //  2014/06/21 選択された機種の配管径が不正となる問題の修正
                        ln_hvtype = 3;
                        ln_Dln_hvtype = 3;
                        switch (i)
                        {
                            case 0:
                                // Stages after pi_Rbdan use the E table with type 2. Stages up to
                                // it use the C table with the type carried in Hol_piping.
                                if (dan > pi_Rbdan)
                                {
                                    ps_PpType = "E";
                                    ln_hvtype = 2;
                                    ln_Dln_hvtype = 2;
                                    //存在確認
                                    dt = Module.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_E_Hr(gs_Series, pd_Val.Hol, OutType);
                                }
                                else
                                {
                                    ps_PpType = "C";
                                    ln_hvtype = pd_Val.Hol_piping;
                                    ln_Dln_hvtype = pd_Val.Hol_piping;
                                    //存在確認
                                    dt = Module.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(gs_Series, pd_Val.Hol, OutType);
                                }
                                break;
                            case 1:
                                if (dan > pi_Rbdan)
                                {
                                    ps_PpType = "E";
                                    ln_hvtype = 2;
                                    ln_Dln_hvtype = 2;
                                    //存在確認
                                    dt = Module.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_E_Hr(gs_Series, pd_Val.Ver, OutType);
                                }
                                else
                                {
                                    ps_PpType = "C";
                                    // Same split for the vertical total, with the type taken from
                                    // Ver_piping.
                                    ln_hvtype = pd_Val.Ver_piping;
                                    ln_Dln_hvtype = pd_Val.Ver_piping;
                                    //存在確認
                                    dt = Module.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(gs_Series, pd_Val.Ver, OutType);
                                }
                                break;
                            case 2:
                                if (dan > pi_Rbdan)
                                {
                                    ps_PpType = "E";
                                    ln_hvtype = 2;
                                    ln_Dln_hvtype = 2;
                                    //存在確認
                                    dt = Module.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_E_Hr(gs_Series, (pd_Val.Hol + pd_Val.Ver), OutType);
                                }
                                else
                                {
                                    // The combined slot mixes both sides: ln_hvtype becomes 3 if
                                    // either side is 3, and ln_Dln_hvtype becomes 2 if either side
                                    // is 2. For example, Hol_piping 3 and Ver_piping 2 give 3 and
                                    // 2.
                                    ps_PpType = "C";
                                    ln_hvtype = 2;
                                    ln_Dln_hvtype = 3;
                                    if ((pd_Val.Ver_piping == 3) || (pd_Val.Hol_piping == 3))
                                    {
                                        ln_hvtype = 3;
                                    }
                                    if ((pd_Val.Ver_piping == 2) || (pd_Val.Hol_piping == 2))
                                    {
                                        ln_Dln_hvtype = 2;
                                    }
                                    //存在確認
                                    dt = Module.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(gs_Series, (pd_Val.Hol + pd_Val.Ver), OutType);
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    // An empty result leaves the slot at defaults, and it still overwrites the
                    // stored slot below.
                    if (dt.Rows.Count > 0)
                    {
                        if (Module.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 0)
                        {
                            // Brand chooses the F, G or X column suffix, as in the other path.
                            // ln_Dln_hvtype 3 switches to the SP3_ columns.
                            if (ln_Dln_hvtype == 3)
                            {
                                p_PipeDia[i].SP_Model = dt.Rows[0]["SP3_Model_F"].ToString();
                            }
                            else
                            {
                                p_PipeDia[i].SP_Model = dt.Rows[0]["SP_Model_F"].ToString();
                            }
                        }
                        else if (Module.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                        {
                            if (ln_Dln_hvtype == 3)
                            {
                                p_PipeDia[i].SP_Model = dt.Rows[0]["SP3_Model_G"].ToString();
                            }
                            else
                            {
                                p_PipeDia[i].SP_Model = dt.Rows[0]["SP_Model_G"].ToString();
                            }
                        }
                        else
                        {
                            if (ln_Dln_hvtype == 3)
                            {
                                p_PipeDia[i].SP_Model = dt.Rows[0]["SP3_Model_X"].ToString();
                            }
                            else
                            {
                                p_PipeDia[i].SP_Model = dt.Rows[0]["SP_Model_X"].ToString();
                            }
                        }
                        // The up-size check uses ln_Dln_hvtype, so a value of 3 reads SP3_UpModel
                        // columns.
                        p_PipeDia[i].SP_Model = SP_SizeUp_Name(ln_Dln_hvtype, dt.Rows[0], pd_Val, p_PipeDia[i].SP_Model);
                        //配管径
                        double pt_PpDia_Gas = Utils.RoundNumber(Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Gas"].ToString())), 2);
                        double pt_PpDia_Lqd = Utils.RoundNumber(Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Liquid"].ToString())), 2);
                        double pt_PpDia_Dsc = Utils.RoundNumber(Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Dsc"].ToString())), 2);
                        //配管径：ft
                        string pt_PpDiaF_Gas = dt.Rows[0]["PPDia_Gas"].ToString();
                        string pt_PpDiaF_Lqd = dt.Rows[0]["PPDia_Liquid"].ToString();
                        string pt_PpDiaF_Dsc = dt.Rows[0]["PPDia_Dsc"].ToString();
                        string pt_PpDiaEF_Gas = dt.Rows[0]["PPDia_Gas_ft"].ToString();
                        string pt_PpDiaEF_Lqd = dt.Rows[0]["PPDia_Liquid_ft"].ToString();
                        string pt_PpDiaEF_Dsc = dt.Rows[0]["PPDia_Dsc_ft"].ToString();
                        DataTable tmp_dt = null;
                        // For the combined slot of a kit-100 stage whose DX kit kind is 1, the
                        // F_Hr row for the sum replaces every diameter value.
                        if ((i == 2) && (g_SPInfo[dan] == 100) && (DA.Get_DXKitKind(g_INDR_Model) == 1))
                        {
                            tmp_dt = Module.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_F_Hr(gs_Series, (pd_Val.Hol + pd_Val.Ver), OutType);
                            if (tmp_dt.Rows.Count > 0)
                            {
                                pt_PpDia_Gas = Utils.RoundNumber(Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(tmp_dt.Rows[0]["PPDia_Gas"].ToString())), 2);
                                pt_PpDia_Lqd = Utils.RoundNumber(Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(tmp_dt.Rows[0]["PPDia_Liquid"].ToString())), 2);
                                pt_PpDia_Dsc = Utils.RoundNumber(Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(tmp_dt.Rows[0]["PPDia_Dsc"].ToString())), 2);
                                pt_PpDiaF_Gas = tmp_dt.Rows[0]["PPDia_Gas"].ToString();
                                pt_PpDiaF_Lqd = tmp_dt.Rows[0]["PPDia_Liquid"].ToString();
                                pt_PpDiaF_Dsc = tmp_dt.Rows[0]["PPDia_Dsc"].ToString();
                                pt_PpDiaEF_Gas = tmp_dt.Rows[0]["PPDia_Gas_ft"].ToString();
                                pt_PpDiaEF_Lqd = tmp_dt.Rows[0]["PPDia_Liquid_ft"].ToString();
                                pt_PpDiaEF_Dsc = tmp_dt.Rows[0]["PPDia_Dsc_ft"].ToString();
                            }
                        }
                        //連絡銅管配管高低差チーク
                        if (ln_hvtype == 3)
                        {
                            // Only C-type stages with discharge in use re-read the discharge
                            // diameter, and only when the discharge totals differ from the stage
                            // totals.
                            if (ps_PpType == "C")
                            {
                                tmp_dt = null;
                                switch (i)
                                {
                                    case 0:
                                        if (pd_discVal.Hol != pd_Val.Hol)
                                        {
                                            // gi_UseDsctbl 1 reads the D_Hr table; otherwise the C
                                            // table is read with the discharge totals.
                                            if (gi_UseDsctbl == 1)
                                            {
                                                tmp_dt = Module.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_D_Hr(gs_Series, pd_discVal.Hol, OutType);
                                            }
                                            else
                                            {
                                                tmp_dt = Module.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(gs_Series, pd_discVal.Hol, OutType);
                                            }
                                        }
                                        break;
                                    case 1:
                                        if (pd_discVal.Ver != pd_Val.Ver)
                                        {
                                            if (gi_UseDsctbl == 1)
                                            {
                                                tmp_dt = Module.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_D_Hr(gs_Series, pd_discVal.Ver, OutType);
                                            }
                                            else
                                            {
                                                tmp_dt = Module.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(gs_Series, pd_discVal.Ver, OutType);
                                            }
                                        }
                                        break;
                                    case 2:
                                        if (pd_discVal.Hol + pd_discVal.Ver != pd_Val.Hol + pd_Val.Ver)
                                        {
                                            if (gi_UseDsctbl == 1)
                                            {
                                                tmp_dt = Module.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_D_Hr(gs_Series, (pd_discVal.Hol + pd_discVal.Ver), OutType);
                                            }
                                            else
                                            {
                                                tmp_dt = Module.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(gs_Series, (pd_discVal.Hol + pd_discVal.Ver), OutType);
                                            }
                                        }
                                        break;
                                    default:
                                        break;
                                }
                                // Only the discharge values are replaced. Gas and liquid still
                                // come from the stage totals.
                                if (tmp_dt != null)
                                {
                                    if (tmp_dt.Rows.Count > 0)
                                    {
                                        pt_PpDia_Dsc = Utils.RoundNumber(Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(tmp_dt.Rows[0]["PPDia_Dsc"].ToString())), 2);
                                        pt_PpDiaF_Dsc = tmp_dt.Rows[0]["PPDia_Dsc"].ToString();
                                        pt_PpDiaEF_Dsc = tmp_dt.Rows[0]["PPDia_Dsc_ft"].ToString();
                                    }
                                }
                            }
                        }
                        // Flags for gas, liquid and discharge exceeding pipe B. Discharge is
                        // checked only when ln_hvtype is 3. There is no series exception here.
                        bool[] pb_flg = new bool[3];
                        if (Utils.pd_PipeBGas < pt_PpDia_Gas)
                        {
                            pb_flg[0] = true;
                        }
                        if (Utils.pd_PipeBLiquid < pt_PpDia_Lqd)
                        {
                            pb_flg[1] = true;
                        }
                        if ((ln_hvtype == 3) && (Utils.pd_PipeBDsc < pt_PpDia_Dsc))
                        {
                            pb_flg[2] = true;
                        }
                        // Unit 0, stage 0, combined C slot: gas and liquid are forced to pipe B.
                        // Discharge is forced too when both types allow it.
                        if ((g_index == 0) && (ps_PpType == "C") && (i == 2) && (dan == 0))
                        {
                            pb_flg[0] = true;
                            pb_flg[1] = true;
                            if ((ln_Dln_hvtype != 2) && (ln_hvtype == 3))
                            {
                                pb_flg[2] = true;
                            }
                        }
                        if (Module.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1)
                        {
                            p_PipeDia[i].PpType = ps_PpType;
                            p_PipeDia[i].Dia_Liquid = pt_PpDiaEF_Lqd.ToString();
                            p_PipeDia[i].Dia_Gas = pt_PpDiaEF_Gas.ToString();
                            p_PipeDia[i].Dia_Discharge = pt_PpDiaEF_Dsc.ToString();
                            // Pipe B caps apply only to C and D types. E and F types keep the
                            // table sizes.
                            if ((ps_PpType == "C") || (ps_PpType == "D"))
                            {
                                if (pb_flg[1])
                                {
                                    p_PipeDia[i].Dia_Liquid = Utils.ps_PipeBLiquid_ft;
                                }
                                if (pb_flg[0])
                                {
                                    p_PipeDia[i].Dia_Gas = Utils.ps_PipeBGas_ft;
                                }
                                if (pb_flg[2])
                                {
                                    p_PipeDia[i].Dia_Discharge = Utils.ps_PipeBDsc_ft.ToString();
                                }
                            }
                            // Type 2 never keeps a discharge diameter, whatever the caps set.
                            if (ln_hvtype == 2)
                            {
                                p_PipeDia[i].Dia_Discharge = "";
                            }
                        }
                        else
                        {
                            p_PipeDia[i].PpType = ps_PpType;
                            p_PipeDia[i].Dia_Liquid = Utils.ConvertLocalDecimalSeparator(pt_PpDiaF_Lqd.ToString());
                            p_PipeDia[i].Dia_Gas = Utils.ConvertLocalDecimalSeparator(pt_PpDiaF_Gas.ToString());
                            p_PipeDia[i].Dia_Discharge = Utils.ConvertLocalDecimalSeparator(pt_PpDiaF_Dsc.ToString());
                            // In this branch C and D stages are relabelled "B" whether or not any
                            // flag was set.
                            if ((ps_PpType == "C") || (ps_PpType == "D"))
                            {
                                if (pb_flg[1])
                                {
                                    p_PipeDia[i].Dia_Liquid = Utils.ps_PipeBLiquid;
                                }
                                if (pb_flg[0])
                                {
                                    p_PipeDia[i].Dia_Gas = Utils.ps_PipeBGas;
                                }
                                if (pb_flg[2])
                                {
                                    p_PipeDia[i].Dia_Discharge = Utils.ps_PipeBDsc;
                                }
                                p_PipeDia[i].PpType = "B";
                            }
                            if (ln_hvtype == 2)
                            {
                                p_PipeDia[i].Dia_Discharge = "";
                            }
                        }
                    }
                    // Writes the slot back to the stage, replacing any earlier X and Y.
                    g_PipeDia[dan][i] = p_PipeDia[i];
                }
            }
            #endregion
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Ignored mouse-ups skip the toggle and the base call, so no MouseUp event is raised.
            if (gb_MouseUpIgnore == true)
            {
                return;
            }
            // Each mouse-up flips the state, so two clicks return to the unpressed background.
            pressed = !pressed;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                // The background is drawn first so the picture and text appear over it. Mode 1
                // places it under the picture at y = picture height (39). Modes 2 and 3 place it
                // at the origin, and the default mode to the right of the picture at x = picture
                // width + 2 (54).
                if (pressed)
                {
                    switch (g_DrawMode)
                    {
                        case 1:
                            e.Graphics.DrawImage(_BkimgLst.Images[2], 0, gi_IndrImgSize.Height);
                            break;
                        case 2:
                        case 3:
                            e.Graphics.DrawImage(_BkimgLst.Images[2], 0, 0);
                            break;
                        default:
                            e.Graphics.DrawImage(_BkimgLst.Images[2], gi_IndrImgSize.Width + 2, 0);
                            break;
                    }
                }
                else
                {
                    switch (g_DrawMode)
                    {
                        case 1:
                            e.Graphics.DrawImage(_BkimgLst.Images[1], 0, gi_IndrImgSize.Height);
                            break;
                        case 2:
                        case 3:
                            e.Graphics.DrawImage(_BkimgLst.Images[1], 0, 0);
                            break;
                        default:
                            e.Graphics.DrawImage(_BkimgLst.Images[1], gi_IndrImgSize.Width + 2, 0);
                            break;
                    }
                }
            }
            catch
            {
                // A failed background draw, for example with an empty image list, ends painting
                // here without calling base.OnPaint.
                return;
            }
            try
            {
                //URY16追加
                if (g_DrawMode == 1)
                {
                    // Centres the picture horizontally: an 85-wide control with a 52-wide picture
                    // gives x = 42 - 26 = 16.
                    int x = Width / 2 - gi_IndrImgSize.Width / 2;
                    if (g_Indrimg != null)
                    {
                        e.Graphics.DrawImage(g_Indrimg, x, 0, gi_IndrImgSize.Width, gi_IndrImgSize.Height);
                    }
                    int nameXpoint = 1;
                    int nameYpoint = gi_IndrImgSize.Height + 2;
                    // Address offset from the bottom: a third of the background height. With a
                    // 39-high strip that is 13 pixels.
                    int textYpoint = _BkimgLst.Images[1].Height / 3;
                    if (g_Name.Length > 0)
                    {
                        e.Graphics.DrawString(g_Name, g_fntX, (Brush)new SolidBrush(this.ForeColor), nameXpoint, nameYpoint);
                    }
                    if (this.Text.Length > 0)
                    {
                        SizeF sf = e.Graphics.MeasureString(this.Text, g_fntX);
                        // Text is measured with the 8pt font but drawn in the 7pt font, at 1.6
                        // measured line heights above the client bottom.
                        e.Graphics.DrawString(this.Text, g_sFont, (Brush)new SolidBrush(this.ForeColor), nameXpoint, this.ClientSize.Height - (float)((sf.Height) * 1.6));
                    };
                    if (g_Address.Length > 0)
                    {
                        SizeF sf = e.Graphics.MeasureString(g_Address, g_fntX);
                        // The measured size is not used; the address is placed at Height minus a
                        // third of the background height.
                        e.Graphics.DrawString(g_Address, g_fntX, (Brush)new SolidBrush(this.ForeColor), nameXpoint, this.Height - textYpoint);
                    };
                }
                else
                {
                    //OAUの場合の共通設定
                    if (g_DrawMode == 2)
                    {
                        // Mode 2 draws one icon at (2, 2), or at the origin for regular units.
                        // Each draw is wrapped so that a failing icon slot only skips the icon.
                        if (gi_FutureFlag == 1)
                        {
                            try { e.Graphics.DrawIcon(_Ftricon[gi_imgCtrl], 2, 2); } catch { }
                        }
                        else
                        {
                            try
                            {
                                if (Module.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_INDR_Type) == 30000)
                                {
                                    e.Graphics.DrawIcon(_OAUicon[gi_imgCtrl], 2, 2);
                                }
                                else if (Module.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_INDR_Type) == 30001)
                                {
                                    e.Graphics.DrawIcon(_DXKicon[gi_imgCtrl], 2, 2);
                                }
                                else if (Module.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_INDR_Type) == 30002)
                                {
                                    e.Graphics.DrawIcon(_DXAicon[gi_imgCtrl], 2, 2);
                                }
                                else
                                {
                                    e.Graphics.DrawIcon(_Iodricon[gi_imgCtrl], 0, 0);
                                }
                            }
                            catch { }
                        }
                        SizeF sf = e.Graphics.MeasureString(g_Name, g_sFont);
                        // The name starts just right of the regular icon when slot 0 is loaded,
                        // else at x = 0, and is centred vertically with a 1-pixel drop.
                        e.Graphics.DrawString(g_Name, g_sFont, (Brush)new SolidBrush(this.ForeColor), (float)((_Iodricon[0] != null ? _Iodricon[0].Width : 0) + 0), (float)((this.ClientSize.Height - sf.Height) / 2.0 + 1.0));

                    }
                    else if (g_DrawMode == 3)
                    {
                        //室内機共通
                        if (gi_FutureFlag == 1)
                        {
                            e.Graphics.DrawIcon(_Ftricon[gi_imgCtrl], 2, 2);
                        }
                        else
                        {
                            if (Module.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_INDR_Type) == 30000)
                            {
                                e.Graphics.DrawIcon(_OAUicon[gi_imgCtrl], 3, 3);
                            }
                            else if (Module.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_INDR_Type) == 30001)
                            {
                                e.Graphics.DrawIcon(_DXKicon[gi_imgCtrl], 3, 3);
                            }
                            else if (Module.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_INDR_Type) == 30002)
                            {
                                e.Graphics.DrawIcon(_DXAicon[gi_imgCtrl], 3, 3);
                            }
                            else
                            {
                                e.Graphics.DrawIcon(_Iodricon[gi_imgCtrl], 0, 0);
                            }
                        }
                        // Mode 3 splits the name into two lines. The first six characters set here
                        // are replaced by the width-based split below.
                        string ss = g_Name;
                        string ps = "";
                        if (g_Name.Length > 6)
                        {
                            ss = g_Name.Substring(0, 6);
                            ps = g_Name.Substring(6);
                        }
                        SizeF sf = e.Graphics.MeasureString(ss, g_sFont);
                        int si = -1;
                        // Finds the first prefix length whose width exceeds the client width. For
                        // example, if "ABCDE" (i = 5) is the first too wide, si = 5, so line one
                        // is "ABCD" and line two "EFGH".
                        for (int i = 0; i < g_Name.Length; i++)
                        {
                            ss = g_Name.Substring(0, i);
                            sf = e.Graphics.MeasureString(ss, g_sFont);
                            if ((int)sf.Width > this.ClientSize.Width)
                            {
                                si = i;
                                break;
                            }
                        }
                        // A name that fits keeps one line and an empty second line.
                        if (si < 0)
                        {
                            ss = g_Name;
                            ps = "";
                        }
                        else
                        {
                            ss = g_Name.Substring(0, si - 1);
                            ps = g_Name.Substring(si - 1);
                        }
                        // Both lines are drawn below the icon, the second one measured line height
                        // lower.
                        e.Graphics.DrawString(ss, g_sFont, (Brush)new SolidBrush(this.ForeColor), 1, (float)(_Iodricon[gi_imgCtrl].Height));
                        sf = e.Graphics.MeasureString(ss, g_sFont);
                        e.Graphics.DrawString(ps, g_sFont, (Brush)new SolidBrush(this.ForeColor), 1, (float)(_Iodricon[gi_imgCtrl].Height + (int)sf.Height));
                    }
                    else
                    {
                        // The default mode draws the picture at x = 2, with text 4 pixels right of
                        // it: the name at the top, Text centred and the address 1.2 line heights
                        // from the bottom.
                        if (g_Indrimg != null)
                        {
                            e.Graphics.DrawImage(g_Indrimg, 2, 0, gi_IndrImgSize.Width, gi_IndrImgSize.Height);
                        }
                        if (this.Text.Length > 0)
                        {
                            SizeF sf = e.Graphics.MeasureString(Text, g_fntX);
                            e.Graphics.DrawString(this.Text, g_fntX, (Brush)new SolidBrush(this.ForeColor), gi_IndrImgSize.Width + 4, (float)((this.ClientSize.Height - sf.Height) / 2.0));

                        }
                        if (g_Name.Length > 0)
                        {
                            e.Graphics.DrawString(g_Name, g_fntX, (Brush)new SolidBrush(this.ForeColor), gi_IndrImgSize.Width + 4, 1);
                        }
                        if (g_Address.Length > 0)
                        {
                            SizeF sf = e.Graphics.MeasureString(g_Address, g_fntX);
                            e.Graphics.DrawString(g_Address, g_sFont, (Brush)new SolidBrush(this.ForeColor), gi_IndrImgSize.Width + 4, (float)(this.ClientSize.Height - sf.Height * 1.2));
                        }
                    }

                }
            }
            finally
            {
                // Runs the base paint even when the text layout above throws.
                base.OnPaint(e);
            }


        }

       /// <summary>
        ///  オブジェクトが破棄されるときに呼び出される。
        /// </summary>
        /// <param name="disposing"></param>
        /// <remarks></remarks>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Designer components are released only on explicit disposal.
                if ((disposing & (components != null)))
                {
                    components.Dispose();
                }
                if (_Iodricon != null)
                {
                    // One loop covers all five icon arrays, since each has five slots, and
                    // releases any slot that holds an icon.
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
                // Releases the background images and both fonts.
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
                // Base disposal runs even if releasing resources above throws.
                base.Dispose(disposing);
            }
        }

        //  2013/09/12 室内機モデルを変更した際に再取得するように修正
        public void Get_Imageing()
        {
            // Chooses the picture source. Flag 0 uses the DX kit or model lookup; any other flag
            // uses the future-unit image.
            if (gi_FutureFlag == 0)
            {
                //D/XKitの場合はエレメントの形式を使用しているのでそれから画像を取得
                if (Module.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, INDR_Type) == 30001 || Module.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, INDR_Type) == 30002)
                {
                    // DX kit types take the rated value as model code before fetching their
                    // picture by series, unit type and picture number.
                    g_INDR_ModelCD = g_DXkit_RatedTC;
                    g_Indrimg = DA.Get_DXKit_Picture(Utils._Series, 0, Module.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, INDR_Type), gi_CUnt_PictNo);
                }
                else
                {
                    // Regular units take their picture from the model name alone.
                    g_Indrimg = CM.get_IndoorPictureImage(g_INDR_Model);
                }
            }
            else
            {
                System.Drawing.Image[] strImagingIndoor = CM.Get_FutureUnit_Image(gi_FutureFlag);
                //  IndoorImg
                if (strImagingIndoor[0] != null)
                {
                    // A null future image keeps whatever picture was loaded before.
                    g_Indrimg = strImagingIndoor[0];

                }
            }
        }

        private void Image_Dispose_ExcptFu()
        {
            //  Iconは全て所期する
            if (_OAUicon != null)
            {
                // Releases the OAU, DXK and DXA icon slots. The regular and future icons are kept
                // for drawing with FutureFlag 1.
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
            // Runs after the release so any reload follows the disposal.
            Load_Future_Icon();
        }

        private void Image_Dispose_Fu()
        {
            if (_Ftricon != null)
            {
                // Releases each future icon slot.
                for (int i = 0; i < _Ftricon.Length; i++)
                {
                    if (_Ftricon[i] != null)
                    {
                        _Ftricon[i].Dispose();
                    }
                }
            }
            Load_DxKit_Icon();
        }

        //  2013/12/25 記事番号25692 サブヘッダー側がスリム管かチェック
        //  ※旧平屋２個を１個で作るように対応したときに金額分のSPに変更したので変えていたものを元に戻すようにした。
        private string SP_SizeUp_Name(int pi_SpPine, System.Data.DataRow pdtRow, NewVRF._TtlIndrModelCD pd_Val, string ps_SPName)
        {
            string ret = ps_SPName;
            // Rows from tables without the SP_UpModelCD column keep the given model.
            if (pdtRow.Table.Columns.Contains("SP_UpModelCD"))
            {
                double minVal = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdtRow["SP_UpModelCD"].ToString());
                double downVal = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdtRow["SP_UpModelCD_D"].ToString());
                // Both thresholds must be positive, or no up-sizing happens.
                if (minVal > 0 && downVal > 0)
                {
                    double val_Ver = minVal;
                    // A side with exactly one unit (NosV or NosH equal to 1) uses the lower
                    // threshold. For example, minVal 28, downVal 22.4, NosH 1 and Hol 25 give 25
                    // >= 22.4, so the model is up-sized.
                    if (pd_Val.NosV == 1) { val_Ver = downVal; }
                    double val_Hol = minVal;
                    if (pd_Val.NosH == 1) { val_Hol = downVal; }
                    // Either side reaching its threshold is enough.
                    if (pd_Val.Hol >= val_Hol || pd_Val.Ver >= val_Ver)
                    {
                        if (Can_ChangeSP_SlimPipeB(pdtRow) == true)
                        {
                            if (Module.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                            {
                                if (pi_SpPine == 3) { ret = pdtRow["SP3_UpModel_G"].ToString(); }
                                else { ret = pdtRow["SP_UpModel_G"].ToString(); }
                            }
                            else
                            {
                                if (pi_SpPine == 3) { ret = pdtRow["SP3_UpModel_F"].ToString(); }
                                else { ret = pdtRow["SP_UpModel_F"].ToString(); }
                            }
                        }
                    }
                }
            }
            // An empty up-model column falls back to the original SP name.
            if (ret.Trim() == "") { ret = ps_SPName; }
            return ret;
        }
        /// <summary>
        /// Answers false only when every one of these holds: the outdoor unit has the slim flag 1,
        /// pipe B's thin liquid diameter is positive, the current pipe B liquid is that thin size
        /// rather than the normal one, the row's SP_Capa_ThB is positive, and the outdoor C_Capa is
        /// below it. For example, C_Capa 40 against SP_Capa_ThB 45 gives false.
        /// </summary>
        private bool Can_ChangeSP_SlimPipeB(System.Data.DataRow pdtRow)
        {
            bool ret = true;
            if (Module.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["SlmPPFlg"].ToString()) == 1)
            {
                if (Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtR_PipeB["Th_PPDia_Liquid"].ToString()) > 0)
                {
                    if (Utils.ps_PipeBLiquid != Utils._dtR_PipeB["PPDia_Liquid"].ToString()
                        && Utils.ps_PipeBLiquid == Utils._dtR_PipeB["Th_PPDia_Liquid"].ToString())
                    {
                        double _Capa = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdtRow["SP_Capa_ThB"].ToString());
                        if (_Capa > 0)
                        {
                            // Outdoor spec is fetched by the current outdoor model. No row found
                            // keeps the answer true.
                            System.Data.DataTable dt = Module.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(Module.ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtRowOutdoor["Outdr_Model"].ToString()));
                            if (dt.Rows.Count > 0)
                            {
                                if (Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["C_Capa"].ToString()) < _Capa)
                                {
                                    ret = false;
                                }
                            }
                        }
                    }
                }
            }
            return ret;
        }

        #region ...Designer
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
        #endregion
	}
}
