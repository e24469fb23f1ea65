/*
 * Draws one indoor unit as a clickable tile: a background image chosen by the pressed state, the
 * unit picture at the left, then name, model text and address stacked beside it, and terminal
 * labels in the corners. Setting INDR_Model loads the picture and the Y1Y2Y3 label through the
 * data-access and common-module helpers. Setting Series picks the x1x2 and L/N labels. LineMode
 * and FutureFlag decide which of those labels OnPaint blanks. INDR_Type and FutureFlag should be
 * set before INDR_Model, because the picture choice reads them when the model is assigned.
 */
using Inst_Const.Modure;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

namespace Inst_Const.CustomTool
{
	public partial class IndoorWiredUnit : Control
	{
        private Assembly g_asm = Assembly.GetExecutingAssembly();


        private Inst_Const.Modure.DataAccess_Class DA = new Inst_Const.Modure.DataAccess_Class();
        private Inst_Const.Modure.CommonModule CM = new Inst_Const.Modure.CommonModule();
        /// <summary>
        /// Holds five state icons, loaded by LosdIocn and released in Dispose.
        /// </summary>
        private Icon[] _Iodricon = new Icon[5];
		
		private ImageList _BkimgLst = new ImageList();
		/// <summary>
		/// Reads the background images by name from the ResourceGif resources of this assembly.
		/// </summary>
		private ResourceManager _rm;
		private Image _Image;
		private int gi_imgCtrl;

		private bool pressed;

        private string  g_Name = "";
        private string  g_Address= "";
        private string g_INDR_Index = "";
        private string g_INDR_Model = "";
        private int[] g_RcType = new int[2];
        private string gs_Breaker = "";
        private string g_CableSize = "";
        private string gs_PS = "";
        private string gs_Series = "";
        private string gs_Y1Y2Y3 = "";
        private string gs_x1x2 = "";
        private string gs_LN = "";
        private bool g_IconFlg = true;
        private bool g_ClickEnable;
        private int g_index ;
        private int g_RCGrNo;
        private int g_WireDan;
        private double g_MCA;
        private Font g_fntX;
        private Size g_pictSize;
        private Size g_SpecificSize;
        private Image g_Indrimg = null;
        private Size gi_IndrImgSize ;
        private int gi_LineMode;

        private int gi_INDR_Type;
        private int gi_FutureFlag;
        private int gi_LineNos;


		private System.ComponentModel.IContainer components = null;
		public bool AddIcon{ set{g_IconFlg=value; } }
		public void Redisplay() { Invalidate(); }

		public IndoorWiredUnit(Size p_size)
		{
			InitializeComponent();
            g_SpecificSize = p_size;
             g_fntX = new Font("Arial",7.0F, FontStyle.Regular);
			_rm  = new System.Resources.ResourceManager("Inst_Const.Resources.ResourceGif", g_asm);
			// g_IconFlg still has its initializer value true here, since AddIcon cannot be set
			// before the constructor runs, so icons and backgrounds are loaded on every
			// construction.
			if(g_IconFlg) 			{	LosdIocn();  addImgList();			}
			pressed = false;
		}
		/// <summary>
		/// Loads the state icons, then fixes the picture and control sizes; the sizing runs even
		/// when an icon fails to load.
		/// </summary>
		private void LosdIocn()
		{
			try	{
                _Iodricon[0] = Resources.ResourceGif.Indr_Normal;
                _Iodricon[1] = Resources.ResourceGif.Indr_Manual;
                _Iodricon[2] = Resources.ResourceGif.Indr_Err;
                _Iodricon[3] = Resources.ResourceGif.Indr_Alarm;
                _Iodricon[4] = Resources.ResourceGif.Indr_Discon;

            }
            catch (System.Reflection.TargetInvocationException te) {
                System.Console.Write(te.InnerException.GetType().Name);
            }catch  {			System.Console.Write("Error:LosdIocn");		}

            int ih = 39;
            // The width keeps a 4:3 ratio with the height, so 39 * 100 / 75 = 52 and the picture
            // box is 52 x 39.
            int iw = (ih * 100) / 75;
            gi_IndrImgSize = new Size(iw, ih);
            g_pictSize = new Size( 140,55);
            // Only the height is tested, so a requested size with height 0 falls back to 140 x 55
            // even if it has a width.
            if (g_SpecificSize.Height != 0) {
                g_pictSize = g_SpecificSize;
            }

        }
		/// <summary>
		/// Resizes the control to g_pictSize and fills the background list; OnPaint reads these
		/// images by position.
		/// </summary>
		private void addImgList()
		{
			this.Size = g_pictSize;

			_BkimgLst.Images.Clear();
			// The list scales every added image to the control size, so the backgrounds fill the
			// tile when drawn at 0,0.
			_BkimgLst.ImageSize = this.Size;
			_Image  = (Image)_rm.GetObject("btn_wir_ind");			_BkimgLst.Images.Add("img1", _Image);
			_Image  = (Image)_rm.GetObject("btn_wir_ind_down");		_BkimgLst.Images.Add("img2", _Image);
            _Image = (Image)_rm.GetObject("btn_wir_ind_on"); _BkimgLst.Images.Add("img3", _Image);

        }

        #region プロパティ
        public int index    {        get { return g_index;                }        set { g_index = value;            }        }
        public int ImageControl    {
			get { return gi_imgCtrl; }
			set{
				// Accepts only 0 to 4, one value per state icon, and repaints only when the value
				// changes.
				if ( (value >= 0) && (value <= 4) && (gi_imgCtrl != value)){
					gi_imgCtrl = value;					
					Invalidate();
				}
			}
		}
        public string INDR_Index
        {
            get { return g_INDR_Index; }
            set {
                if (g_INDR_Index != value) {
                    g_INDR_Index = value;
                }
            }
        }
        public string INDR_Model    {
			get { return g_INDR_Model; }
			set {
                // The picture is loaded before the terminal label, and it uses the INDR_Type and
                // FutureFlag values already set.
                g_INDR_Model= value; IndoorPictureImage();
                gs_Y1Y2Y3 = DA.Get_IndoorRCTanshiMarke(g_INDR_Model); //Y1Y2Y3
            }
        }
        public string IndoorName	{		        get { return g_Name; }		        set{g_Name=value;}	        }
        public string Address { get { return g_Address; } set { g_Address = value; } }
        public bool IsClicked    {
			get{ return pressed; }
			set {
				pressed = value;
				Invalidate();
			}
        }
        public int[] RcType {get{return g_RcType;} set{g_RcType=value;}}
        public int RCGr { get { return g_RCGrNo;} set{g_RCGrNo=value;} }
        public int WireDan{ get { return g_WireDan; } set{g_WireDan = value;} }
        public double MCA { get { return g_MCA; } set { g_MCA = value; }}
        public string Breaker { get { return gs_Breaker; }  set { gs_Breaker = value; } }
        public string CableSize { get { return g_CableSize; } set { g_CableSize = value; } }
        public string PS { get { return gs_PS; } set { gs_PS = value; } }
        public string Series {
            set {
                gs_Series = value;
                // Each known series sets fixed terminal texts; any other series gets "X1,X2" with
                // "L.N", or "L1,L2" when the Destination preference converts to 2.
                if (gs_Series == enm_Series.J.ToString()) {  gs_x1x2 = "1(L).2(N).3";  gs_LN = ""; }
                else if (gs_Series == enm_Series.FM.ToString()) {  gs_x1x2 = "1,2,3";    gs_LN = ""; }
                else if (gs_Series == enm_Series.SN.ToString()) {  gs_x1x2 = "";         gs_LN = ""; }
                else {
                    gs_x1x2 = "X1,X2"; 
                    gs_LN = "L.N";
                    // Reads the first row of the preference table, so that table must hold at
                    // least one row before Series is set.
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Inst_Const.Utils._dtPrefernce.Rows[0]["Destination"].ToString()) == 2) { gs_LN = "L1,L2"; }
                }

            }
        }
        public bool Clicked_Enable { set { g_ClickEnable = value; } }

        public Size IndrImgSize { get { return gi_IndrImgSize; } }

        public int LineMode {            set { gi_LineMode = value; Redisplay(); }        }
        public string Y1Y2Y3 {
            get { return gs_Y1Y2Y3; }
            set { gs_Y1Y2Y3 = value; }
        }
        public string x1x2
        {
            get { return gs_x1x2; }
            set { gs_x1x2 = value; }
        }
        public int INDR_Type {            get { return gi_INDR_Type; }            set { gi_INDR_Type = value; }        }
        public int FutureFlag
        {
            get { return gi_FutureFlag; }
            set {
                gi_FutureFlag = value;
                // Only the value 1 swaps in the future-unit picture; other values leave the
                // current picture as it is.
                if (gi_FutureFlag == 1) {
                    Image[] indrImg = this.CM.Get_FutureUnit_Image(gi_FutureFlag);
                    if (indrImg[0] != null) { g_Indrimg = indrImg[0]; }
                }
            }
        }
        public int LineNos { set { gi_LineNos = value; } }
        private void IndoorPictureImage() {
            CommonModule __cmmnMdl = new CommonModule();
            g_Indrimg = __cmmnMdl.get_IndoorPictureImage(g_INDR_Model);
            // Controller types 30001 and 30002 replace the indoor picture with one found through
            // the controller picture file for the model.
            if (gi_INDR_Type == 30001 || gi_INDR_Type == 30002)
            {
                string filName =this.DA.Get_Controller_PictFile(g_INDR_Model);
                g_Indrimg = __cmmnMdl.get_ControllerPictureImage(filName);
            }
            // Runs after the type check, so when FutureFlag is 1 and a future-unit image exists,
            // that image overrides both the indoor and the controller picture.
            if (gi_FutureFlag == 1)
            {
                Image[] indrImg = __cmmnMdl.Get_FutureUnit_Image(gi_FutureFlag);
                if (indrImg[0] != null) { g_Indrimg = indrImg[0]; }
            }
        }
        #endregion

        #region イベント
        /// <summary>
        /// A release toggles the pressed look only when clicking is enabled and the unit is not a
        /// future unit; in every other case it clears it.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
		{
			if(g_ClickEnable) {
                if (gi_FutureFlag == 1) {
                    pressed = false;
                }
                else {
                    pressed = !pressed; 
                }

            }else{pressed = false;}//Not Click Enable
			Invalidate();
			base.OnMouseUp (e);
		}

        #endregion

        #region ペイント
        protected override void OnPaint(PaintEventArgs e)
		{
            SizeF sFX = new System.Drawing.SizeF();
            //-------背景
            try {
    			//-- 背景
    			if(pressed){	e.Graphics.DrawImage( _BkimgLst.Images[2], 0, 0);		}
    			else		{	e.Graphics.DrawImage( _BkimgLst.Images[1], 0, 0);		}

            }
            catch  {
                // If the background cannot be drawn, painting stops here without drawing the rest
                // and without calling base.OnPaint.
                return; 
            }

            try {
                //-------本体
                int iy = 2;
                if (g_Indrimg != null) {
                    e.Graphics.DrawImage(g_Indrimg, 2, iy, gi_IndrImgSize.Width, gi_IndrImgSize.Height);
                }

                int ix = gi_IndrImgSize.Width + 4;
                int iModY = 0;
                //-------Model
                if (this.Text.Length > 0) {
                    sFX = e.Graphics.MeasureString(this.Text, g_fntX);
                    // Centres the model text vertically, then lifts it 2 pixels; the name and
                    // address are placed from this position.
                    iModY = (int)((this.ClientSize.Height - sFX.Height) / 2) - 2;
                    e.Graphics.DrawString(this.Text, g_fntX, new SolidBrush(this.ForeColor), ix, iModY);
                }
                //------Name
                if (g_Name.Length > 0) {
                    sFX = e.Graphics.MeasureString(g_Name, g_fntX);
                    // The name sits one text height above the model line, and the address one text
                    // height below it, each nudged 1 pixel toward the model line.
                    iy = (int)(iModY - sFX.Height);
                    e.Graphics.DrawString(g_Name, g_fntX, new SolidBrush(this.ForeColor), ix, iy+1);
                }
                //------Address
                if (g_Address.Length > 0)
                {
                    sFX = e.Graphics.MeasureString(g_Address, g_fntX);
                    iy = (int)(iModY + sFX.Height);
                    e.Graphics.DrawString(g_Address, g_fntX, new SolidBrush(this.ForeColor), ix, iy-1);
                }

                string strY1Y2Y3 = gs_Y1Y2Y3;
                // Line mode 1 and future units hide the Y1Y2Y3 label, which is drawn right-aligned
                // at the top edge.
                if(gi_LineMode == 1)    { strY1Y2Y3 = "";     }
                if (gi_FutureFlag == 1)   { strY1Y2Y3 = "";     }
                sFX = e.Graphics.MeasureString( strY1Y2Y3, g_fntX);
                iy = 0;
                int iw = (int)(this.ClientSize.Width - sFX.Width);
                e.Graphics.DrawString( strY1Y2Y3, g_fntX, new SolidBrush(this.ForeColor), iw, iy );
    
                string strX1X2 = gs_x1x2;
                // For the J series, line mode 2 hides the x1x2 label; for the other series, line
                // mode 1 hides it.
                if(gs_Series == enm_Series.J.ToString())	{
                    if(gi_LineMode == 2)    { strX1X2 = ""; }
                }else{
		            if(gi_LineMode == 1)    { strX1X2 = "";     } 
                }
                if (gi_FutureFlag == 1)   { strX1X2 = "";     }
                sFX = e.Graphics.MeasureString(strX1X2, g_fntX);
                iy = (int)(this.ClientSize.Height - sFX.Height);
                iw = 0;
                e.Graphics.DrawString(strX1X2, g_fntX, new SolidBrush(this.ForeColor), iw, iy);

                string strLN = gs_LN;
                if (gi_LineMode == 2)    { strLN = "";     }
                if (gi_FutureFlag == 1)   { strLN = "";     }
                sFX = e.Graphics.MeasureString(strLN, g_fntX);
                iy = (int)(this.ClientSize.Height - sFX.Height);
                iw = (int)(this.ClientSize.Width - sFX.Width);
                e.Graphics.DrawString(strLN, g_fntX, new SolidBrush(this.ForeColor), (iw-2), iy);


                // In line mode 2 the L/N label is blank, and the line count is drawn at the same
                // bottom-right spot: 3 gives "3 W", and 0 gives "- W".
                if (gi_LineMode == 2) {
                    strLN = ((gi_LineNos).ToString() + " W");
                    if (gi_LineNos == 0) {
                        strLN = "- W";
                    }
                    sFX = e.Graphics.MeasureString(strLN, g_fntX);
                    iy = (int)(this.ClientSize.Height - sFX.Height);
                    iw = (int)(this.ClientSize.Width - sFX.Width);
                    e.Graphics.DrawString(strLN, g_fntX, new SolidBrush(this.ForeColor), (iw - 2), iy);
                }


            } finally {                base.OnPaint(e);            }
		}

		#endregion
		#region 
        /// <summary>
        /// Releases the icons, the background list, the last loaded background image and the font,
        /// then always passes control to the base class.
        /// </summary>
        protected override void Dispose( bool disposing ){
			try{
				if( disposing && (components != null) ){
					components.Dispose();
					}
				// イメージの削除
				if (this._Iodricon != null){
					for (int i = 0; i < _Iodricon.Length; i++){
						if (this._Iodricon[i] != null)
						{
							this._Iodricon[i].Dispose();
						}
					}
				}
				if(this._BkimgLst != null){
					this._BkimgLst.Dispose();
				}
				if(this._Image != null){
					this._Image.Dispose();
				}
                if(g_fntX != null)                {                    g_fntX.Dispose();                }
                if (g_Indrimg != null) { g_fntX.Dispose(); }
            } finally {
				base.Dispose( disposing );				}
			}
		#endregion

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.ResumeLayout(false);

		}
	}
}
