/*
 * Draws one indoor unit, controller or kit as a button-like tile: a background image chosen by the
 * pressed state, then the unit picture, and then text labels placed around the edges. Callers fill
 * the control through its properties. Some setters work out further fields: INDR_Model loads the
 * picture, the Y1Y2Y3 mark and the UART flag through the data-access object; Series picks the X1X2
 * and L.N labels; FutureFlag swaps the picture. OnPaint reads all of these fields on every
 * repaint, so setters that do not invalidate only show their change after the next repaint.
 * OnMouseUp toggles the pressed state when clicking is enabled. The second class is a ListViewItem
 * that carries a key/value DictionaryEntry plus integer indoor fields.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Reflection;
using NewVRF.Modure;

namespace NewVRF.CustomTool
{
    /// <summary>This class is to draw each indoor unit parameter</summary>
	public class IndoorWiredUnit : System.Windows.Forms.Control
	{
        /// <summary>
        /// Built in the constructor from the executing assembly; addImgList reads the three
        /// background bitmaps through it.
        /// </summary>
        private System.Resources.ResourceManager  _rm;
        private Image _Image;
        /// <summary>
        /// Five slots filled by LosdIocn, in the same order as the ImageControl states 0 to 4, and
        /// released in Dispose.
        /// </summary>
        private Icon[] _Iodricon = new Icon[5];
        /// <summary>
        /// Holds the backgrounds at indexes 0, 1 and 2, in the order addImgList adds them; OnPaint
        /// draws index 2 when pressed and index 1 otherwise, and lays index 0 on top for a negative
        /// model number.
        /// </summary>
        private ImageList _BkimgLst = new ImageList();
        private Assembly g_asm = Assembly.GetExecutingAssembly();

        /// <summary>アイコンを付けない時に使います</summary>
        public bool AddIcon
        {
            // Only stores the flag. The constructor has already read it by the time a caller can
            // set it, so a later value loads and removes nothing.
            set
            {
                // if true load icon other wise no.
                g_IconFlg = value;
            }
        }

        /// <summary>アイコンを付けない時に使います</summary>
        public Size ImageSize
        {
            set 
            {
                // When the height is not zero, OnPaint stretches the unit picture to this size at
                // 0,0 and starts the text at this width plus 4.
                g_ImgSize = value;
            }
        }
        /// <summary>画面再表示</summary>
	    public void Redisplay()
	    {
	        // Only queues a repaint; OnPaint does the drawing.
	        Invalidate();
	    }

		// Private fields.
        private DataAccess_Class DA = new DataAccess_Class();
        CommonModule CM = new CommonModule();

		//Indoor Name
		private string g_Name = "";
	    //Indoor Address
		private string g_Address = "";
        //Indoor Index string
		private string g_INDR_Index = "";
        //Outdoor Index string
        private string gs_Outdr_Index = "";
        //Indoor Controller Kit Model / Controller Model
		private string g_INDR_Model = "";
		/// <summary>
		/// Chooses which background OnPaint draws; OnMouseUp and IsClicked change it.
		/// </summary>
		private bool pressed = false;
        //OU RCGrNo
		private int g_RCGrNo;
        //wire combination dan
		private int g_WireDan;
        //MCAMaxBreakerSize
        private double g_MCA;
        //indoor RC
        private int[] g_RcType = new int[2];
        //indoor Breaker
        private string gs_Breaker = "";
        //indoor CableSize
        private string g_CableSize = "";
        //indoor Power_Supply
        private string gs_PS = "";

        /// <summary>Indoor系列</summary>
        private string gs_Series = "";

        /// <summary>
        /// Terminal mark drawn in the top-right corner. The INDR_Model setter refills it from the
        /// data-access object, replacing any value set through Y1Y2Y3.
        /// </summary>
        private string gs_Y1Y2Y3 = "";
        /// <summary>
        /// Power-supply terminal text drawn at the bottom. The Series setter overwrites it, so an
        /// explicit x1x2 value must be set after Series.
        /// </summary>
        private string gs_x1x2 = "";
        /// <summary>
        /// Drawn at the bottom left, but only in the SN branch of OnPaint when MCA is above zero.
        /// </summary>
        private string gs_x1x2_BDS = "";
        //L.N,L1.L2の違いを見る
        private string gs_LN = "";
        //InterLock group
        private string gs_TopLeft = "";
   
        /// <summary>
        /// The one 7-point font used for every text item in OnPaint.
        /// </summary>
        private Font g_fntX;
        private bool g_ClickEnable = false;
        private bool g_IconFlg = true;
        /// <summary>
        /// Control size; LosdIocn sets it to 140x55, or to the constructor size when that size has
        /// a non-zero height.
        /// </summary>
        private Size g_pictSize;
        /// <summary>
        /// A zero height means the picture is drawn at gi_IndrImgSize; any other height switches
        /// OnPaint to this size.
        /// </summary>
        private Size g_ImgSize = new Size(0, 0);
        private Size g_SpecificSize = new Size(0, 0);
        /// <summary>
        /// Unit picture; while null, OnPaint draws no picture and starts the text at x=20, 4 px
        /// lower.
        /// </summary>
        private Image g_Indrimg;
        private Size gi_IndrImgSize;

        /// <summary>index</summary>
        private int g_index = 0;
        /// <summary>Image state 0:NormalMode 1:ManualMode 2:Error 3:Alarm 4:Disconnect</summary>
        private int gi_imgCtrl = 0;


        private System.ComponentModel.IContainer components;

        /// <summary>
        /// In OnPaint, 1 hides the Y1Y2Y3 mark and, for non-J series, the X1X2 text; 2 hides the
        /// L.N text (and the X1X2 text for J) and shows the wire count.
        /// </summary>
        private int  gi_LineMode = 0;   // display mode
        private int gi_INDR_Type = 0;
        //User Wiring connect or not
        private int gi_FutureFlag = 0;
        /// <summary>
        /// Shown as "n W" at the bottom when LineMode is 2; 0 shows "- W".
        /// </summary>
        private int gi_LineNos = 0;
        private int gi_NetW_Index = -1;
        private int gi_IndrKind = 0;    //1:Hot Water Kit 2:Controller kit
        private bool gb_CanCnnect_UART = false;
        /// <summary>
        /// Carton Unit No (V2 Controller Kit 対応)
        /// Remotecontroller Picture No.
        /// </summary>
        private int gi_CUnt_PictNo = 0;

        /// <summary>Creates the control with the given size</summary>
        public IndoorWiredUnit(Size p_size) : base()
		{

            // This call is required by the Windows.Forms Form Designer.
			InitializeComponent();

            // Stored before LosdIocn, which reads it to decide the control size.
            g_SpecificSize = p_size;
            g_fntX = new Font("Arial", 7, FontStyle.Regular);
            
            _rm = new System.Resources.ResourceManager("NewVRF.Resources.ResourceGif", g_asm);
            // g_IconFlg still holds its initializer value here, so both loaders run for every
            // instance, and LosdIocn runs first because addImgList uses the size it sets.
            if (g_IconFlg)
            {
                //readIcon
                LosdIocn();

                //read pictures from embedded resource
                addImgList();
            }

            pressed = false;

		}
        /// <summary>LosdIocn</summary> 
        private void LosdIocn()
        {
            // A failed icon load is written to the console only; the size setup below still runs,
            // so the control always gets a size.
            try
            {
                _Iodricon[0] = NewVRF.Resources.ResourceGif.Indr_Normal;
                _Iodricon[1] = NewVRF.Resources.ResourceGif.Indr_Manual;
                _Iodricon[2] = NewVRF.Resources.ResourceGif.Indr_Err;
                _Iodricon[3] = NewVRF.Resources.ResourceGif.Indr_Alarm;
                _Iodricon[4] = NewVRF.Resources.ResourceGif.Indr_Discon;

            }
            catch (TargetInvocationException tiex)
            {
                // Writes only the type name of the inner exception.
                System.Console.Write(tiex.InnerException.GetType().Name);
            }
            catch
            {
                System.Console.Write("Error:LosdIocn");
            }
            // Fixed 4:3 picture box: w = 39*100/75 = 52 in integer math, so the unit picture is
            // 52x39.
            int h = 39;
            int w = (h * 100) / 75;
            gi_IndrImgSize = new Size(w, h);
            g_pictSize = new Size(140, 55);
            // Only the height is tested, so a specified size with height 30 and width 0 would
            // still replace 140x55.
            if (g_SpecificSize.Height != 0)
            {
                g_pictSize = g_SpecificSize;
            }
        }//LosdIocn

        /// <summary>LosdImg</summary>
        private void addImgList()
        {
            // Resizing the control first means the image list scales each background to the full
            // control size.
            this.Size = g_pictSize;

            _BkimgLst.Images.Clear();
            _BkimgLst.ImageSize = this.Size;

            // The order of the three Add calls fixes the indexes 0, 1 and 2 that OnPaint uses;
            // _Image keeps only the last bitmap loaded.
            _Image = (System.Drawing.Image)_rm.GetObject("btn_wir_ind");
            _BkimgLst.Images.Add("img1", _Image);

            _Image = (System.Drawing.Image)_rm.GetObject("btn_wir_ind_down");
            _BkimgLst.Images.Add("img2", _Image);


            _Image = (System.Drawing.Image)_rm.GetObject("btn_wir_ind_on");
            _BkimgLst.Images.Add("img3", _Image);

        }//addImgList
		
		/// <summary>index</summary>
		public int index
		{
			get
			{
				return g_index;
			}
			set
			{
				g_index = value;
			}
		}

        /// <summary>Image state 0 to 4</summary>
        public int ImageControl
		{
			get
			{
				return gi_imgCtrl;
			}
			set
			{
                // Values outside 0..4 are dropped silently, and a repaint happens only when the
                // state really changes.
                if (value >= 0 && value <= 4)
				{
					if (gi_imgCtrl != value)
					{
						gi_imgCtrl = value;
						//get it repaint
						Invalidate();
					}
				}
			}
		}

        /// <summary>Outdoor Index String </summary>
        public String Outdr_Index
        {
            get
            {
                return gs_Outdr_Index;
            }
            set
            {
                gs_Outdr_Index = value;
            }
        }

        /// <summary>Indoor Index String </summary>
        public String INDR_Index
        {
            get
            {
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

        /// <summary>Indoor Controller Kit Name / Controller Name</summary>
        public String INDR_Model
        {
            get
            {
                return g_INDR_Model;
            }
            set
            {
                // The model must be stored before IndoorPictureImage reads it. That method also
                // reads INDR_Type, CUnt_PictNo and FutureFlag, so set those first. No repaint is
                // queued here.
                g_INDR_Model = value;
                //selecte image base on model
                IndoorPictureImage();

                //Y1Y2Y3
                gs_Y1Y2Y3 = DA.Get_IndoorRCTanshiMarke(g_INDR_Model);

                //CanConnect_UART
                gb_CanCnnect_UART =DA.Can_Connect_UART(Utils._Series, g_INDR_Model);

            }
        }

        /// <summary>Indoor Name</summary>
        public String IndoorName
        {
            get
            {
                return g_Name;
            }
            set
            {
                g_Name = value;
            }
        }

        /// <summary>Indoor Group Name</summary>
        public String Address
        {
            get
            {
                return g_Address;
            }
            set
            {
                g_Address = value;
            }
        }

        /// <summary>Indoor "true" on or "false" off</summary>
        public bool IsClicked
        {
            get
            {
                return pressed; ;
            }
            set
            {
                pressed = value;
                // Unlike most setters, this one repaints at once.
                Invalidate();
            }
        }

        /// <summary>Indoor remocon typr 0:No Remocon 1:Wired remocon 2:Wireless remocon 3:Wired & Wireless</summary>
        public int[] RcType
        {
            get
            {
                return g_RcType;
            }
            set
            {
                g_RcType = value;
            }
        }

        /// <summary>Indoor OU RCGr No</summary>
        public int RCGr
        {
            get
            {
                return g_RCGrNo;
            }
            set
            {
                g_RCGrNo = value;
            }
        }

        /// <summary>Indoor wire combination dan</summary>
        public int WireDan
        {
            get
            {
                return g_WireDan;
            }
            set
            {
                g_WireDan = value;
            }
        }

        /// <summary>Indoor MCAMaxBreakerSize</summary>
        public double MCA
        {
            get
            {
                return g_MCA;
            }
            set
            {
                g_MCA = value;
            }
        }
        /// <summary>Indoor BreakerSize</summary>
        public string Breaker
        {
            get { return gs_Breaker; }
            set { gs_Breaker = value; }
        }

        /// <summary>Indoor CableSize</summary>
        public string CableSize
        {
            get { return g_CableSize; }
            set { g_CableSize = value; }
        }

        /// <summary>Indoor Power_Supply</summary>
        public string PS
        {
            get { return gs_PS; }
            set { gs_PS = value; }
        }
        
        ///<summary>Indoor Series</summary>
        public string Series
        {
            set 
            {
                gs_Series = value;

                // Compares against enum names as strings. For example, "J" gives X1X2 text
                // "1(L).2(N).3" and no L.N text, while an unlisted series gives "X1,X2" and "L.N".
                // No repaint is queued.
                if (gs_Series == enm_Series.J.ToString())
                {
                    gs_x1x2 = "1(L).2(N).3";
                    gs_LN = "";

                }
                else if (gs_Series == enm_Series.FM.ToString())
                {
                    gs_x1x2 = "1,2,3";
                    gs_LN = "";

                }
                else if (gs_Series == enm_Series.SN.ToString())
                {
                    gs_x1x2 = "";
                    gs_LN = "";
                }
                else
                {
                    gs_x1x2 = "X1,X2";
                    gs_LN = "L.N";

                    //Destination
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString()) == 2)
                    {
                        gs_LN = "L1,L2";
                    }
                    //ML
                    if (gs_Series == enm_Series.ML.ToString())
                    {
                        // ML clears only the X1X2 text; the L.N or L1,L2 label chosen above is
                        // kept.
                        gs_x1x2 = "";
                    }
                }
                


            }
        }

        /// <summary>Clicked_Enable</summary>
        public bool Clicked_Enable 
        {
            set
            {
                 g_ClickEnable=value;
            }
        }

        /// <summary>IndrIconSize</summary>
        public Size IndrImgSize
        {
            get { return gi_IndrImgSize; }
        }

        /// <summary>通信線結線 配線数表示モード </summary>
        public int LineMode
        {
            set
            {
                gi_LineMode = value;
                // Repaints at once, since every label's visibility depends on this mode.
                Redisplay();
            }
        }

        /// <summary>Indoor/Controller Y1 Y2 Y3 Maker Marke</summary>
        public string Y1Y2Y3
        {
            get 
            {
                return gs_Y1Y2Y3;
            }
            set 
            {
                gs_Y1Y2Y3 = value;
            }
        }

        /// <summary>Indoor X1X2</summary>
        public string x1x2
        {
            get 
            {
                return gs_x1x2;
            }
            set 
            {
                gs_x1x2 = value;
            }
        }

        /// <summary>BDS_x1x2</summary>
        public string BDS_x1x2
        {
            set { gs_x1x2_BDS = value; }
        }
        /// <summary>indoor type </summary>
        public int INDR_Type
        {
            get { return gi_INDR_Type; }
            set { gi_INDR_Type = value; }
        }

        /// <summary>User HAND Indoor Connect or not</summary>
        public int FutureFlag
        {
            get { return gi_FutureFlag; }
            set 
            {
                gi_FutureFlag = value;
                // Only the value 1 swaps the picture, and only when the first returned image is
                // non-null; other values keep the current picture.
                if (gi_FutureFlag == 1)
                {
                    Image[] imgs = CM.Get_FutureUnit_Image(gi_FutureFlag);
                    if (imgs[0] != null)
                    {
                        g_Indrimg = imgs[0];
                    }
                }
            }
        }

        /// <summary>配線数 IndoorGroupはLine-Meter がMax値 </summary>
        public int LineNos
        {
            get { return gi_LineNos; }
            set { gi_LineNos = value; }
        }

        /// <summary>Remote Hot Water Kit Netwagress No</summary>
        /// <remarks>Remote Hot Water Kit tabのみ使用</remarks>
        public int NetW_Index
        {
            get { return gi_NetW_Index; }
            set { gi_NetW_Index = value; }
        }

        /// <summary>str_TopLeft</summary>
        public string str_TopLeft { get { return gs_TopLeft; } set { gs_TopLeft = value; } }
        /// <summary>クラス名は大分類のLNを指すのでstr_を付けて区別する。</summary>
        /// <remarks>Indoor LN or L1L2 </remarks>
        public string str_LN
        {
            get { return gs_LN; }
            set { gs_LN = value; }
        }

        /// <summary> 1:Controller Kit 2:Hot Water Kit </summary>
        public int IndrKind
        {
            get { return gi_IndrKind; }
            set { gi_IndrKind = value; }
        }

        /// <summary>判定結果をプロパティで使用 Indoor UART Connection Check</summary>
        public bool Can_Cnnect_UART 
        {
            get { return gb_CanCnnect_UART; }
        }

        public string CUnt_PictNo 
        {
            get { return gi_CUnt_PictNo.ToString(); }
            // Converted with Cnvrt_int; the getter hands back the stored int as text.
            set { gi_CUnt_PictNo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, value); }
        }
		#region Private Methods of IndoorUnit

		/// <summary>
		/// Chooses the picture in three stages, each able to replace the one before: the model's
		/// own picture, then a controller or DXKit picture by INDR_Type, then the future-unit
		/// picture last, so a future unit always wins when its image exists.
		/// </summary>
		private void IndoorPictureImage()
		{
            // A local instance that hides the CM field within this method.
            CommonModule CM = new CommonModule();

            ///image取得を共通化
            g_Indrimg = CM.get_IndoorPictureImage(g_INDR_Model);

            //HAND_Controllerの場合は専用の画像
            if (gi_INDR_Type == (int)enm_Indoor.Contr || gi_INDR_Type == (int)enm_Indoor.LMContr)
            {
                string file = DA.Get_Controller_PictFile(g_INDR_Model);
                g_Indrimg = CM.get_ControllerPictureImage(file);
            }
            //HAND_DXKitの場合は専用の画像
            else if (gi_INDR_Type == (int)enm_Indoor.DXKit)
            {
                if (Utils._Series == enm_Series.V2.ToString())
                {
                    // DXKit units get their own picture only in the V2 series; other series keep
                    // the model picture from the first stage.
                    g_Indrimg = DA.Get_DXKit_Picture(Utils._Series, 0, gi_INDR_Type, gi_CUnt_PictNo);        //kit取得
                }
            }

            //User HAND Indoor Connect or not=Not Connect
            if (gi_FutureFlag == 1)
            {
                Image[] imgs = CM.Get_FutureUnit_Image(gi_FutureFlag);
                if (imgs[0] != null)
                {
                    g_Indrimg = imgs[0];
                }
            }


        }//IndoorPictureImage


        /// <summary>Toggles the pressed state</summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // With clicking disabled, a click always clears pressed. Future units never become
            // pressed. Otherwise each click flips the state. Every path repaints.
            if (  this.g_ClickEnable)
            {
               if (gi_FutureFlag == (int)enm_Indoor_Future.Future) //未使用の室内機
                {
                    pressed = false;
                }
                else
                {

                    pressed = !pressed;
                }
             }
            else
            {
                pressed = false;
            }
            Invalidate();
            base.OnMouseUp(e);
        }//OnMouseUp

        /// <summary>Draws the unit</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {


				// Draw the background image first.
                if (pressed)
                {
                    e.Graphics.DrawImage(_BkimgLst.Images[2], 0, 0);
                }
                else
                {

                    e.Graphics.DrawImage(_BkimgLst.Images[1], 0, 0);
                }
               //solid color when esentialy ML Indoor
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_INDR_Model) < 0)
                {
                    // Image 0 is drawn over the whole control on top of the chosen background
                    // whenever the model text converts to a negative number.
                    e.Graphics.DrawImage(_BkimgLst.Images[0], 0, 0);
                }
            }
            catch { return; }
			// Then, draw the Indoor image.
			try
			{
                // Top margin of the picture in default-size mode; reused later as the y position
                // of several labels.
                int i = 2;
                
                if (g_Indrimg != null)
                {
                    //only time we are using compress image if we are printing
                    if (g_ImgSize.Height==0)
                    {
                        e.Graphics.DrawImage(g_Indrimg, 2, i, gi_IndrImgSize.Width, gi_IndrImgSize.Height);
                    }
                    else
                    {
                        e.Graphics.DrawImage(g_Indrimg, 0, 0, g_ImgSize.Width, g_ImgSize.Height);
                    }
                }

                // Text starts right of the picture: 52+4=56 at default size, or ImageSize width
                // plus 4 (40 gives 44).
                int iImageWidth = gi_IndrImgSize.Width +4; 
                if (g_ImgSize.Height != 0)
                {
                    iImageWidth = g_ImgSize.Width + 4;
                }

                int iYShift=0;
                if (g_Indrimg == null)
                {
                    iImageWidth=20;
                    iYShift = 4;
                }
                
                // Stays 0 when Text is empty, so the Name and Address offsets below are then
                // measured from the top edge.
                int i1st = 0;

                //PrintMode or ケーブルスタック   --------Group No.が入力された場所 ----------
                if (Text.Length > 0)
				{
                    SizeF fx = e.Graphics.MeasureString(Text, g_fntX);
                    // Centers Text vertically, 2 px higher. In a 55 px control with a measured
                    // height of 11: (55-11)/2-2 = 20.
                    i1st = (int)((ClientSize.Height - fx.Height) / 2) - 2;
                    e.Graphics.DrawString(Text, g_fntX, new SolidBrush(ForeColor),  iImageWidth, i1st+iYShift);
				}
                
                //---------Indoor Name Indoor Address-----------
                if (g_Name.Length > 0)
                {
                    SizeF fx = e.Graphics.MeasureString(g_Name, g_fntX);
                    // Name sits one text height above the Text line, and Address one text height
                    // below it, each nudged 1 px toward the center.
                    i = (int)(i1st - fx.Height);
                    e.Graphics.DrawString(g_Name, g_fntX, new SolidBrush(ForeColor), iImageWidth, i + 1 + iYShift);
                }
                if (g_Address.Length > 0)
                {
                    SizeF fx = e.Graphics.MeasureString(g_Address, g_fntX);
                    i = (int)(i1st + fx.Height);
                    e.Graphics.DrawString(g_Address, g_fntX, new SolidBrush(ForeColor), iImageWidth, i - 1 + iYShift);
                }


                //---------CHFlag isGroup Or DefCode--------
                string strCHFlag = gs_Y1Y2Y3;
                // The top-right mark is cleared in line mode 1, for future units, and for DXKit
                // units when the global series is SN.
                if (gi_LineMode == 1)
                {
                    strCHFlag ="";
                }
                if (gi_FutureFlag == (int)enm_Indoor_Future.Future) //未使用の室内機
                {
                    strCHFlag = "";
                }
                if (Utils._Series == enm_Series.SN.ToString() && gi_INDR_Type == (int)enm_Indoor.DXKit)
                {
                    strCHFlag = "";
                }
                SizeF f = e.Graphics.MeasureString(strCHFlag, g_fntX);
                i = 2;
                // Right-aligned with a 4 px margin, 2 px from the top.
                int ix = (int)(ClientSize.Width - f.Width - 4);
                e.Graphics.DrawString(strCHFlag, g_fntX, new SolidBrush(ForeColor), ix, i);

                //---------Power Supply (X1X2)--------
                string strps = gs_x1x2;
                  
                // J hides the X1X2 text only in line mode 2, other series only in mode 1, and
                // future units always.
                if (gs_Series==enm_Series.J.ToString())
                {
                   if (gi_LineMode==2)
                   {
                      strps = "";
                   }
                }
                else if (gi_LineMode==1)
                {
                    strps = "";
                }
                if (gi_FutureFlag == (int)enm_Indoor_Future.Future) //未使用の室内機
                {
                    strps = "";
                }

                f = e.Graphics.MeasureString(strps, g_fntX);

                i = (int)(ClientSize.Height - f.Height);
                ix = 0;

                //SN入力時（ルームコン通信する）=> x1x2をPowerSupply箇所に表示
                if (gs_Series == enm_Series.SN.ToString() && g_MCA >0)
                {
                    ix = (int)(ClientSize.Width - f.Width-8) ;
                    i = (int)(ClientSize.Height - f.Height);
                    e.Graphics.DrawString(strps, g_fntX, new SolidBrush(ForeColor), ix, i);

                    //逆側にBDSのX1X2を表示
                    strps = gs_x1x2_BDS;
                    f = e.Graphics.MeasureString(strps, g_fntX);
                    i = (int)(ClientSize.Height - f.Height);
                    ix = 0;
                    e.Graphics.DrawString(strps, g_fntX, new SolidBrush(ForeColor), ix, i);

                }
                else
                {
                    e.Graphics.DrawString(strps, g_fntX, new SolidBrush(ForeColor), ix, i);
                }

                //---------Power Supply (L.N or L1.L2)--------
                string LN = gs_LN;
                // Cleared in line mode 2, for future units and for DXKit. For ML the text is set
                // again afterwards, so "UART" shows whenever UART connection is possible, even
                // after those clears.
                if (gi_LineMode == 2)
                {
                    LN = "";
                }
                if (gi_FutureFlag == (int)enm_Indoor_Future.Future) //未使用の室内機
                {
                    LN = "";
                }
                    //Hand Controller kit(Hand Exchange Kit)
                    if (gi_INDR_Type == (int)enm_Indoor.DXKit)
                    {
                        LN = "";
                    }
                        //ｽﾘﾑﾏﾙﾁはUARTと合わせるから
                    if (gs_Series == enm_Series.ML.ToString())
                    {
                        LN = "";
                        if (gb_CanCnnect_UART)
                        {
                            LN = "UART";
                        }
                    }
                f = e.Graphics.MeasureString(LN, g_fntX);
                i = (int)(ClientSize.Height - f.Height);
                // Right-aligned: 2 px are taken here and 2 more in DrawString, giving a 4 px right
                // margin, and the text is raised 2 px.
                ix = (int)(ClientSize.Width - f.Width);
                i = i - 2;
                ix = ix - 2;
                e.Graphics.DrawString(LN, g_fntX, new SolidBrush(ForeColor), ix-2, i);


                //---------InterLock Group---------
                string InterLockCode = gs_TopLeft;
                f = e.Graphics.MeasureString(InterLockCode, g_fntX);
                i = 0;
                ix = 1;
                // Interlock group text in the top-left corner, drawn at x=-1.
                e.Graphics.DrawString(InterLockCode, g_fntX, new SolidBrush(ForeColor), ix - 2, i);

                //---------Wires combination(通信線結線モード時のみ)---------
                if (gi_LineMode == 2)
                {
                    string WireEntery = gi_LineNos + " W";
                    if (gi_LineNos == 0)
                    {
                        WireEntery = "- W";
                    }


                    // Measured before the DXKit blanking below, so an empty DXKit entry keeps the
                    // position of the count text.
                    f = e.Graphics.MeasureString(WireEntery, g_fntX);
                    //Delete Wires for H.Exchang kit
                    if (gi_INDR_Type == (int)enm_Indoor.DXKit)
                    {
                        WireEntery = "";
                    }

                    i = (int)(ClientSize.Height - f.Height);
                    // The right edge of the entry ends 2 px left of the horizontal middle.
                    ix = (int)(ClientSize.Width / 2 - f.Width);
                    e.Graphics.DrawString(WireEntery, g_fntX, new SolidBrush(ForeColor), ix - 2, i);

                    //画面右下にもUARTを表示
                    if ((gs_Series != enm_Series.ML.ToString()) && gb_CanCnnect_UART)
                    {
                        WireEntery = "UART";
                        f = e.Graphics.MeasureString(WireEntery, g_fntX);
                        i = (int)(ClientSize.Height - (f.Height * 2));
                        ix = (int)(ClientSize.Width - f.Width);
                        e.Graphics.DrawString(WireEntery, g_fntX, new SolidBrush(ForeColor), ix-2, i);
                    }


                }

 
			}
			finally
			{
				//call this after PAINT 
				base.OnPaint(e);
			}
		}//OnPaint

        /// <summary>Releases the resources</summary>
		protected override void Dispose( bool disposing )
		{
			// Releases the container, the five icons, the image list, the last loaded background
			// and the font; base.Dispose runs in finally even if one of these throws.
			try
			{
                if (disposing && components != null)
                {
                    components.Dispose();
                }

                if (this._Iodricon != null)
                {
                    for (int i = 0; i < this._Iodricon.Length; i++)
                    {
                        if (this._Iodricon[i] != null)
                        {
                            this._Iodricon[i].Dispose();
                        }
                    }
                }

                if (this._BkimgLst != null)
                {
                    this._BkimgLst.Dispose();
                }

                if (this._Image != null)
                {
                    this._Image.Dispose();
                }

                if (this.g_fntX!=null)
                {
                    this.g_fntX.Dispose();
                }
                if (this.g_Indrimg != null)
                {
                    this.g_fntX.Dispose();
                }

                
			}
			finally
			{
				base.Dispose( disposing );
			}
		}//Dispose Method

		/// <summary>
		/// Called first in the constructor; it only suspends and resumes layout.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
			// 
			//IndoorUnit
			// 
            this.ResumeLayout(false);




		}//InitializeComponent


        #endregion 

	}//eof class IndoorWiredUnit
	
}//NewVRF.CustomTool

namespace NewVRF.CustomTool
{
    /// <summary>
    /// ListViewItem holding a key/value entry
    /// </summary>
    public class ListViewItemEx : System.Windows.Forms.ListViewItem
    {
        /// <summary>
        /// DictionaryEntry is a struct, so a new item starts with a null Key and Value.
        /// </summary>
        private System.Collections.DictionaryEntry nodeEntry;
        //Indoorの時に使用する
        private int g_INDR_Type;
        private int g_INDR_Model;
        private int g_cnctNode;

        /// <summary>0:室内機接続 1:室内機-制御間接続 </summary>
        private int gi_CHFlag;

        public ListViewItemEx()
            : base()
        {

        }
        /// <summary>
        /// Returns "" instead of null when no key was set; the setter stores the string as the
        /// entry key.
        /// </summary>
        public string ItemKey
        {
            get
            {
                if (nodeEntry.Key == null)
                {
                    return "";
                }
                else
                {
                    return nodeEntry.Key.ToString();
                }
            }
            set
            {
                nodeEntry.Key = value;
            }
        }

        public object ItemValue
        {
            get
            {
                return nodeEntry.Value;
            }
            set
            {
                nodeEntry.Value = value;
            }
        }
        /// <summary>
        /// Returns a copy of the struct, so changing the returned entry does not change this item.
        /// </summary>
        public System.Collections.DictionaryEntry Entry
        {
            get
            {
                return nodeEntry;
            }
        }
        /// <summary>
        /// Raw key object, which can be null, unlike ItemKey.
        /// </summary>
        public object Key
        {
            get
            {
                return nodeEntry.Key;
            }
        }
        public object Value
        {
            get
            {
                return nodeEntry.Value;
            }
        }

        public Int32 INDR_Model
        {
            get { return g_INDR_Model; }
            set { g_INDR_Model = value; }
        }

        public Int32 INDR_Type
        {
            get { return g_INDR_Type; }
            set { g_INDR_Type = value; }
        }

        public Int32 CnctNode
        {
            get { return g_cnctNode; }
            set { g_cnctNode = value; }
        }

        /// <summary>0:室内機接続 1:室内機-制御間接続 </summary>
        public Int32 CHFlag
        {
            get { return gi_CHFlag; }
            set { gi_CHFlag = value; }
        }

    }//eof ListViewItemEx
}//NewVRF.CustomTool
