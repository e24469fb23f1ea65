/*
 * Paints one indoor unit as a box in a wiring drawing, with the unit picture on the left, caption,
 * name and address text beside it, and terminal and power labels along the edges. Setting
 * INDR_Model loads the picture, the top-right terminal marks and the UART flag through the data
 * layer, and Series picks the bottom terminal and power labels; OnPaint reads all of these fields.
 * The picture choice reads INDR_Type and FutureFlag at the moment INDR_Model is set, so INDR_Type
 * must already be set for a controller picture to be picked. LineMode and FutureFlag decide which
 * labels are hidden, and a mouse-up toggles the pressed state, which selects the background that
 * is drawn.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using Inst_Draw.Module;
using static Inst_Draw.Module.ClsSTC_GLB.STC_GLB;
using static Inst_Draw.Module.Utils;
using DataAccess_Class = NewVRF.Modure.DataAccess_Class;
using ClsSTC_GLB = Inst_Draw.Module.ClsSTC_GLB;

namespace Inst_Draw.CustomTool
{
	public class IndoorWiredUnit : Control
	{
		private ResourceManager _rm;
		private Image _Image;
		/// <summary>
		/// Five icon slots; Dispose releases every one that is not null.
		/// </summary>
		private Icon[] _Iodricon = new Icon[5];
		private ImageList _BkimgLst = new ImageList();
		private int gi_imgCtrl;
		private bool pressed;
		private bool g_ClickEnable;
		private int g_index;
		private string g_Name = "";
		private string g_Address = "";
		private string g_INDR_Index = "";
		private string g_INDR_Model = "";
		private int g_RCGrNo;
		private int g_WireDan;
		private double g_MCA;
		/// <summary>
		/// Two elements by default; the setter stores the caller's array reference as given, with
		/// no copy and no length check.
		/// </summary>
		private int[] g_RcType = new int[2];
		private string gs_Breaker = "";
		private string g_CableSize = "";
		private string gs_PS = "";
		private string gs_Series = "";
		private Font g_fntX;
		/// <summary>
		/// Control size: 140 x 55 by default, or the constructor's size when that size has a
		/// nonzero height.
		/// </summary>
		private System.Drawing.Size g_pictSize;
		private System.Drawing.Size g_SpecificSize;
		private System.Drawing.Size gi_IndrImgSize;
		private System.Drawing.Image g_Indrimg;
		private string gs_Y1Y2Y3 = "";
		private string gs_x1x2 = "";
		private string gs_x1x2_BDS = "";
		/// <summary>
		/// OnPaint compares this against enmLineMode.Y1 and Y2 to hide or show labels.
		/// </summary>
		private int gi_LineMode;
		private int gi_INDR_Type;
		private int gi_FutureFlag;
		private string gs_LN = "";
		private string gs_TopLeft = "";
		private int gi_LineNos;
		private int gi_NetW_Index;
		private int gi_IndrKind;
		private bool g_IconFlg = true;

		private bool gb_CanCnnect_UART;

		private string gs_CUnt_Model = "";

		private int gi_CUnt_PictNo;

		private IContainer components;
		public bool AddIcon
		{
			set
			{
				this.g_IconFlg = value;
			}
		}

		private Assembly g_asm = System.Reflection.Assembly.GetExecutingAssembly();
		private DataAccess_Class DA = new DataAccess_Class();
		private CommonModule CM = new CommonModule();
		/// <summary>
		/// Invalidate only queues a repaint; OnPaint runs on the next paint message.
		/// </summary>
		public void Redisplay()
		{
			base.Invalidate();
		}
		/// <summary>
		/// p_size replaces the default 140 x 55 size only when its Height is nonzero; a zero height
		/// keeps the default.
		/// </summary>
		public IndoorWiredUnit(Size p_size)
		{
			this.InitializeComponent();

			this.g_SpecificSize = p_size;

			this.g_fntX = new Font("Arial", 7f, FontStyle.Regular);
			this._rm = new ResourceManager("Inst_Draw.Resources.ResourceGif", this.g_asm);
			if (this.g_IconFlg)
			{
				this.LosdIocn();
				this.addImgList();
			}
			this.pressed = false;
		}
		/// <summary>
		/// The picture keeps a 4:3 ratio from a 39-pixel height: 39 * 100 / 75 = 52 in integer
		/// division, so the unit image is drawn at 52 x 39.
		/// </summary>
		private void LosdIocn()
		{
			int num = 39;
			int num2 = num * 100 / 75;
			this.gi_IndrImgSize = new System.Drawing.Size(num2, num);
			this.g_pictSize = new System.Drawing.Size(140, 55);
			if (this.g_SpecificSize.Height != 0)
			{
				this.g_pictSize = this.g_SpecificSize;
			}
		}
		/// <summary>
		/// Applies the chosen picture size to the control itself and empties the background list.
		/// </summary>
		private void addImgList()
		{
			base.Size = this.g_pictSize;
			this._BkimgLst.Images.Clear();
		}
		public int index
		{
			get
			{
				return this.g_index;
			}
			set
			{
				this.g_index = value;
			}
		}
		/// <summary>
		/// Values outside 0 to 4 are ignored, and a repaint is queued only when the value actually
		/// changes.
		/// </summary>
		public int ImageControl
		{
			get
			{
				return this.gi_imgCtrl;
			}
			set
			{
				if (value >= 0 && value <= 4 && this.gi_imgCtrl != value)
				{
					this.gi_imgCtrl = value;
					this.Invalidate();
				}
			}
		}
		public string INDR_Index
		{
			get
			{
				return this.g_INDR_Index;
			}
			set
			{
				if (this.g_INDR_Index != value)
				{
					this.g_INDR_Index = value;
				}
			}
		}
		public string INDR_Model
		{
			get
			{
				return this.g_INDR_Model;
			}
			// Reloads the picture first, using INDR_Type and FutureFlag as they stand now. It then
			// refreshes the terminal marks drawn at the top right and the UART flag drawn in Y1
			// mode.
			set
			{
				this.g_INDR_Model = value;
				this.IndoorPictureImage();
				this.gs_Y1Y2Y3 = this.DA.Get_IndoorRCTanshiMarke(this.g_INDR_Model);

				// コントローラー系の配線数の取得方法が変わる。
				gb_CanCnnect_UART = DA.Can_Connect_UART(_Series, this.g_INDR_Model);
			}
		}
		public string IndoorName
		{
			get
			{
				return this.g_Name;
			}
			set
			{
				this.g_Name = value;
			}
		}
		public string Address
		{
			get
			{
				return this.g_Address;
			}
			set
			{
				this.g_Address = value;
			}
		}
		/// <summary>
		/// Setting this repaints right away with the pressed or normal background, whatever
		/// Clicked_Enable holds.
		/// </summary>
		public bool IsClicked
		{
			get
			{
				return this.pressed;
			}
			set
			{
				this.pressed = value;
				this.Invalidate();
			}
		}
		public int[] RcType
		{
			get
			{
				return this.g_RcType;
			}
			set
			{
				this.g_RcType = value;
			}
		}
		public int RCGr
		{
			get
			{
				return this.g_RCGrNo;
			}
			set
			{
				this.g_RCGrNo = value;
			}
		}
		public int WireDan
		{
			get
			{
				return this.g_WireDan;
			}
			set
			{
				this.g_WireDan = value;
			}
		}
		public double MCA
		{
			get
			{
				return this.g_MCA;
			}
			set
			{
				this.g_MCA = value;
			}
		}
		public string Breaker
		{
			get
			{
				return this.gs_Breaker;
			}
			set
			{
				this.gs_Breaker = value;
			}
		}
		public string CableSize
		{
			get
			{
				return this.g_CableSize;
			}
			set
			{
				this.g_CableSize = value;
			}
		}
		public string PS
		{
			get
			{
				return this.gs_PS;
			}
			set
			{
				this.gs_PS = value;
			}
		}
		/// <summary>
		/// Write-only; maps the series to the bottom-left terminal label and the bottom-right power
		/// label. J and FM use numbered terminals with no power label, and SN clears both. Any
		/// other series gets X1,X2 with L.N, or L1,L2 when the destination is Saudi.
		/// </summary>
		public string Series
		{
			set
			{
				this.gs_Series = value;
				if (this.gs_Series == enm_Series.J.ToString())
				{
					this.gs_x1x2 = "1(L).2(N).3";
					this.gs_LN = "";
					return;
				}
				if (this.gs_Series == enm_Series.FM.ToString())
				{
					this.gs_x1x2 = "1,2,3";
					this.gs_LN = "";
					return;
				}
				if (this.gs_Series == enm_Series.SN.ToString())
				{
					this.gs_x1x2 = "";
					this.gs_LN = "";
					return;
				}
				this.gs_x1x2 = "X1,X2";
				this.gs_LN = "L.N";
				// Reads the first row of the preference table, so that table needs at least one
				// row here.
				if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _dtPrefernce.Rows[0]["Destination"].ToString()) == (int)intDestination.tdlSaudi)
				{
					this.gs_LN = "L1,L2";
				}
			}
		}
		public bool Clicked_Enable
		{
			set
			{
				this.g_ClickEnable = value;
			}
		}
		/// <summary>
		/// Read-only; set to 52 x 39 in the constructor when the icon setup runs.
		/// </summary>
		public System.Drawing.Size IndrImgSize
		{
			get
			{
				return this.gi_IndrImgSize;
			}
		}
		public int LineMode
		{
			set
			{
				this.gi_LineMode = value;
				this.Redisplay();
			}
		}
		public string Y1Y2Y3
		{
			get
			{
				return this.gs_Y1Y2Y3;
			}
			set
			{
				this.gs_Y1Y2Y3 = value;
			}
		}
		public string x1x2
		{
			get
			{
				return this.gs_x1x2;
			}
			set
			{
				this.gs_x1x2 = value;
			}
		}
		public string BDS_x1x2
		{
			set
			{
				this.gs_x1x2_BDS = value;
			}
		}
		public int INDR_Type
		{
			get
			{
				return this.gi_INDR_Type;
			}
			set
			{
				this.gi_INDR_Type = value;
			}
		}
		/// <summary>
		/// A value of 1 swaps in the future-unit picture when the first returned image exists. Any
		/// other value leaves the picture as it is, and the field still decides which labels
		/// OnPaint hides.
		/// </summary>
		public int FutureFlag
		{
			get
			{
				return this.gi_FutureFlag;
			}
			set
			{
				this.gi_FutureFlag = value;
				if (this.gi_FutureFlag == 1)
				{
					System.Drawing.Image[] array = this.CM.Get_FutureUnit_Image(this.gi_FutureFlag);
					if (array[0] != null)
					{
						this.g_Indrimg = array[0];
					}
				}
			}
		}
		public int LineNos
		{
			get
			{
				return this.gi_LineNos;
			}
			set
			{
				this.gi_LineNos = value;
			}
		}
		public int NetW_Index
		{
			get
			{
				return this.gi_NetW_Index;
			}
			set
			{
				this.gi_NetW_Index = value;
			}
		}
		public string str_TopLeft
		{
			get
			{
				return this.gs_TopLeft;
			}
			set
			{
				this.gs_TopLeft = value;
			}
		}
		public string str_LN
		{
			get
			{
				return this.gs_LN;
			}
			set
			{
				this.gs_LN = value;
			}
		}
		public int IndrKind
		{
			get
			{
				return this.gi_IndrKind;
			}
			set
			{
				this.gi_IndrKind = value;
			}
		}

		public string CUnt_Model
		{
			get
			{
				return gs_CUnt_Model;
			}
			set
			{
				gs_CUnt_Model = value;
			}
		}

		public int CUnt_PictNo
		{
			get
			{
				return gi_CUnt_PictNo;
			}
			set
			{
				gi_CUnt_PictNo = value;
			}
		}

		public bool Can_Cnnect_UART
		{
			get
			{
				return gb_CanCnnect_UART;
			}
		}

		/// <summary>
		/// The model picture is the default. Multi-controller and A-control types use the
		/// controller picture instead, and a FutureFlag of 1 swaps in the future-unit picture if
		/// one exists.
		/// </summary>
		private void IndoorPictureImage()
		{
			CommonModule commonModule = new CommonModule();
			this.g_Indrimg = commonModule.get_IndoorPictureImage(this.g_INDR_Model);

			if (this.gi_INDR_Type == (int)enmINDR_Type.MultiController || this.gi_INDR_Type == (int)enmINDR_Type.AControl)
			{
				string controllerPict = this.DA.Get_Controller_PictFile(this.g_INDR_Model);
				this.g_Indrimg = commonModule.get_ControllerPictureImage(controllerPict);
			}
			if (this.gi_FutureFlag == 1)
			{
				System.Drawing.Image[] array = commonModule.Get_FutureUnit_Image(this.gi_FutureFlag);
				if (array[0] != null)
				{
					this.g_Indrimg = array[0];
				}
			}
		}

		/// <summary>
		/// With clicks enabled, a normal unit toggles its pressed state and a future unit is forced
		/// unpressed. With clicks disabled the state is always cleared. The repaint is queued
		/// before the base handler raises MouseUp.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (this.g_ClickEnable == true)
			{
				if (this.gi_FutureFlag == 1)
				{	// Future機能,Off
					pressed = false;
				}
				else
				{
					this.pressed = !this.pressed;
				}
			}
			else
			{
				this.pressed = false;
			}
			base.Invalidate();
			base.OnMouseUp(e);
		}
		/// <summary>
		/// Paints in two passes, the background first and then the picture and text labels. Each
		/// label uses the 7-point Arial font and a brush made from ForeColor, and that brush is
		/// disposed right after drawing.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			SizeF sizeF = default(SizeF);
			try
			{
				// Background index 2 is the pressed look and index 1 the normal look. Index 0 is
				// drawn over either one when the model string converts to a negative number.
				if (this.pressed == true)
				{
					e.Graphics.DrawImage(this._BkimgLst.Images[2], 0, 0);
				}
				else
				{
					e.Graphics.DrawImage(this._BkimgLst.Images[1], 0, 0);
				}
				if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.g_INDR_Model) < 0)
				{
					e.Graphics.DrawImage(this._BkimgLst.Images[0], 0, 0);
				}
			}
			catch
			{
				// Any exception in the background pass ends painting here, skipping the text pass
				// and base.OnPaint.
				return;
			}
			try
			{
				int val = 2;
				if (this.g_Indrimg != null)
				{
					e.Graphics.DrawImage(this.g_Indrimg, 2, val, this.gi_IndrImgSize.Width, this.gi_IndrImgSize.Height);
				}
				// Text starts 4 pixels right of the picture, at x = 52 + 4 = 56. With no picture
				// it starts at x = 20, and each text row moves down 4 pixels.
				int num = this.gi_IndrImgSize.Width + 4;
				int num2 = 0;
				if (this.g_Indrimg == null)
				{
					num = 20;
					num2 = 4;
				}
				int num3 = 0;
				string str;
				if (this.Text.Length > 0)
				{
					str = this.Text;
					sizeF = e.Graphics.MeasureString(str, this.g_fntX);
					// Centers the caption vertically, then lifts it 2 pixels. On a 55-pixel
					// control with a 12-pixel text height, (55 - 12) / 2 = 21.5 truncates to 21,
					// and minus 2 gives 19.
					num3 = (int)((float)(base.ClientSize.Height - sizeF.Height) / 2f) - 2;
					//Brushの生成と破棄
					using (Brush brush = new SolidBrush(ForeColor))
					{
						e.Graphics.DrawString(str, this.g_fntX, brush, (float)num,
							(float)(num3 + num2));
					}
				}
				// The name row sits one text height above the caption row, and the address row
				// sits one text height below it. Both are placed from num3, which stays 0 when
				// Text is empty.
				if (this.g_Name.Length > 0)
				{
					str = this.g_Name;
					sizeF = e.Graphics.MeasureString(str, this.g_fntX);
					val = (int)((float)num3 - sizeF.Height);
					using (Brush brush = new SolidBrush(ForeColor))
					{
						e.Graphics.DrawString(str, this.g_fntX, brush, (float)num,
							(float)(val + 1 + num2));
					}
				}
				if (this.g_Address.Length > 0)
				{
					str = this.g_Address;
					sizeF = e.Graphics.MeasureString(str, this.g_fntX);
					val = (int)((float)num3 + sizeF.Height);
					using (Brush brush = new SolidBrush(ForeColor))
					{
						e.Graphics.DrawString(str, this.g_fntX, brush, (float)num,
							(float)(val - 1 + num2));
					}
				}
				// Terminal marks are right-aligned on the top edge and hidden in Y2 mode and for
				// future units.
				str = this.gs_Y1Y2Y3;
				if (this.gi_LineMode == (int)enmLineMode.Y2)
				{
					str = "";
				}
				if (gi_FutureFlag == 1)
				{        // FutureはNone表示
					str = "";
				}
				sizeF = e.Graphics.MeasureString(str, this.g_fntX);
				val = 0;
				int num5 = (int)((float)base.ClientSize.Width - sizeF.Width);
				using (Brush brush = new SolidBrush(ForeColor))
				{
					e.Graphics.DrawString(str, this.g_fntX, brush, (float)num5,
						(float)val);
				}
				//おなじく3行目左端
				str = this.gs_x1x2;
				// Series J hides the bottom-left label in Y1 mode; every other series hides it in
				// Y2 mode.
				if (gs_Series == enm_Series.J.ToString())
				{
					if (gi_LineMode == (int)enmLineMode.Y1)
					{
						str = "";
					}
				}
				else
				{
					if (gi_LineMode == (int)enmLineMode.Y2)
					{
						str = "";
					}
				}
				if (gi_FutureFlag == 1)
				{        // FutureはNone表示
					str = "";
				}
				sizeF = e.Graphics.MeasureString(str, this.g_fntX);
				val = (int)((float)base.ClientSize.Height - sizeF.Height);
				num5 = 0;
				// An SN unit with a positive MCA shows two bottom labels: x1x2 right-aligned 8
				// pixels in from the right edge, and the BDS label at the left edge.
				if (gs_Series == enm_Series.SN.ToString() && g_MCA > 0.0)
				{
					num5 = (int)((float)base.ClientSize.Width - sizeF.Width - 8f);
					val = (int)((float)base.ClientSize.Height - sizeF.Height);
					using (Brush brush = new SolidBrush(ForeColor))
					{
						e.Graphics.DrawString(str, this.g_fntX, brush,
							(float)num5, (float)val);
					}

					str = this.gs_x1x2_BDS;
					sizeF = e.Graphics.MeasureString(str, this.g_fntX);
					val = (int)((float)base.ClientSize.Height - sizeF.Height);
					num5 = 0;
					using (Brush brush = new SolidBrush(ForeColor))
					{
						e.Graphics.DrawString(str, this.g_fntX, brush,
							(float)num5, (float)val);
					}
				}
				else
				{
					using (Brush brush = new SolidBrush(ForeColor))
					{
						e.Graphics.DrawString(str, this.g_fntX, brush,
							(float)num5, (float)val);
					}
				}
				//おなじく３行目右列
				str = this.gs_LN;
				// The power label is right-aligned on the bottom edge, 2 pixels in, and hidden in
				// Y1 mode and for future units.
				if (gi_LineMode == (int)enmLineMode.Y1)
				{
					str = "";
				}
				if (gi_FutureFlag == 1)
				{        // FutureはNone表示
					str = "";
				}
				sizeF = e.Graphics.MeasureString(str, this.g_fntX);
				val = (int)((float)base.ClientSize.Height - sizeF.Height);
				num5 = (int)((float)base.ClientSize.Width - sizeF.Width);
				using (Brush brush = new SolidBrush(ForeColor))
				{
					e.Graphics.DrawString(str, this.g_fntX, brush,
						(float)(num5 - 2), (float)val);
				}
				//Index番号欄にAdrX表示
				str = this.gs_TopLeft;
				// The top-left text is drawn from x = 1 - 2 = -1 on the top edge.
				sizeF = e.Graphics.MeasureString(str, this.g_fntX);
				val = 0;
				num5 = 1;
				using (Brush brush = new SolidBrush(ForeColor))
				{
					e.Graphics.DrawString(str, this.g_fntX, brush, (float)(num5 - 2),
						(float)val);
				}

				//余白欄にW数表示
				if (gi_LineMode == (int)enmLineMode.Y1)
				{
					// In Y1 mode the wire count ends 2 pixels left of the horizontal middle of the
					// bottom row, and a count of 0 shows as a dash.
					str = this.gi_LineNos.ToString() + " W";
					if (gi_LineNos == 0)
					{
						str = "- W";
					}
					sizeF = e.Graphics.MeasureString(str, this.g_fntX);
					val = (int)((float)base.ClientSize.Height - sizeF.Height);
					num5 = (int)((float)(base.ClientSize.Width / 2) - sizeF.Width);
					using (Brush brush = new SolidBrush(ForeColor))
					{
						e.Graphics.DrawString(str, this.g_fntX, brush,
							(float)(num5 - 2), (float)val);
					}

					// The UART label sits one text height above the bottom edge, right-aligned.
					if (this.gb_CanCnnect_UART)
					{
						str = "UART";

						sizeF = e.Graphics.MeasureString(str, this.g_fntX);
						val = (int)((float)base.ClientSize.Height - sizeF.Height * 2f);
						num5 = (int)((float)base.ClientSize.Width - sizeF.Width);
						using (Brush brush = new SolidBrush(ForeColor))
						{
							e.Graphics.DrawString(str, this.g_fntX, brush,
								(float)(num5 - 2), (float)val);
						}
					}        
				}
			}
			finally
			{
				// Runs even if the label pass throws, so Paint handlers still fire.
				base.OnPaint(e);
			}
		}

		/// <summary>
		/// Releases the designer container, icons, background list, _Image and font. The base
		/// Dispose runs even if one of these throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && this.components != null)
				{
					this.components.Dispose();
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
				if (this.g_fntX != null)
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
				base.Dispose(disposing);
			}
		}

		private void InitializeComponent()
		{
			base.SuspendLayout();
			base.ResumeLayout(false);
		}

	}
}
