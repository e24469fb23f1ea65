/*
 * Draws one remote-controller slot as a fixed 100×25 control, built from a background image, a
 * controller icon and up to two text lines. Setting RCType decides whether the slot is drawn as
 * empty (0) or filled, and picks the normal or discontinued icon through CommonModule. Mouse-up
 * toggles a pressed state, but only after Clicked_Enable has been set to true, and that state
 * chooses between two filled backgrounds. The icons, image list and fonts are created in the
 * constructor, shared by OnPaint, and released in Dispose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using Inst_Const.Resources;
using Inst_Const.Modure;

namespace Inst_Const.CustomTool
{
    /// <summary>
    /// リモコン結線ユニットクラス
    /// </summary>
    public class RemoconUnit : Control
    {
        private ResourceManager _rm;
        private Image _Image;

        /// <summary>
        /// The assembly that the ResourceManager searches for the named background images.
        /// </summary>
        private System.Reflection.Assembly g_asm = System.Reflection.Assembly.GetExecutingAssembly();

        /// <summary>
        /// リモコンアイコン
        /// </summary>
        private Icon[] _RCicon = new Icon[5];

        /// <summary>
        /// リモコン表示アイコン項目
        /// </summary>
        private int gi_imgCtrl;

        /// <summary>
        /// 未接続判定
        /// </summary>
        private bool pressed;

        /// <summary>
        /// リモコンアイコンイメージリスト
        /// </summary>
        private ImageList _BkimgLst = new ImageList();

        /// <summary>
        /// Defaults to false, so until Clicked_Enable is set, every mouse-up leaves the slot
        /// unpressed.
        /// </summary>
        private bool g_ClickEnable;
        /// <summary>
        /// 自ユニット情報
        /// </summary>
        private int g_index;
        private int g_subindex;
        private int g_RCType;
        private string g_RCTypeName = "";
        private string g_INDR_Index = "";
        /// <summary>
        /// AddIcon can only be set after construction, so the constructor always sees this initial
        /// true value.
        /// </summary>
        private bool g_IconFlg = true; 

        private System.Drawing.Size g_pictSize;
        private System.Drawing.Font g_Font;
        private System.Drawing.Font g_Font7; 
        private System.ComponentModel.IContainer components;

        public bool AddIcon
        {
            set { g_IconFlg = value; }
        }

        public RemoconUnit()
        {
            g_Font = new System.Drawing.Font("Arial", 7,
                                                System.Drawing.FontStyle.Regular);

            g_Font7 = new System.Drawing.Font("Arial", 6,
                                               System.Drawing.FontStyle.Regular); 

            // The fonts are created before this call and the resources after it, so everything
            // OnPaint and Dispose touch exists once the constructor returns.
            this.InitializeComponent();
            
            _rm = new ResourceManager("Inst_Const.Resources.ResourceGif",g_asm);

            if (g_IconFlg)
            {
                // Loading the icons first also sets g_pictSize, which addImgList then needs for
                // the control size and the image size.
                LosdIocn();
                addImgList();
            }

            pressed = false;    // 初期値設定
        }

        // リモコンアイコン識別
        private void LosdIocn()
        {
            try
            {
                // Slots 0 to 3 hold the same icon. OnPaint only ever selects slot 0 or 4, because
                // Discon_RC returns only 0 or 4.
                _RCicon[0] = ResourceGif.img_remocon;   // リモコン通常表示
                _RCicon[1] = ResourceGif.img_remocon;   // リモコン通常表示(コントローラ選択)
                _RCicon[2] = ResourceGif.img_remocon;   // リモコン通常表示(コントローラ選択最終)
                _RCicon[3] = ResourceGif.img_remocon;   // リモコン通常表示(コントローラ選択有)
                _RCicon[4] = ResourceGif.Remocon_Discon; // 廃止リモコン
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                // A failure is only written to the console, so any icon slot that was not filled
                // stays null.
                Console.Write(ex.InnerException.GetType().Name);
            }
            catch 
            {
                Console.Write("Error:LosdIocn");    
            }
           
            // This runs after the try block, so the size is set even if loading an icon failed.
            g_pictSize = new Size(100, 25);
            
        }

        // リモコンイメージリスト追加
        private void addImgList()
        {
            // The control is resized to 100×25 and the image list uses the same size, so each
            // background is scaled to fill the whole control when drawn at 0,0.
            Size = g_pictSize;

            _BkimgLst.Images.Clear();
            _BkimgLst.ImageSize = Size;

            //透過
            _Image = (Image)_rm.GetObject("btn_wir_rc_trans");
            // The order of these Add calls sets the indexes OnPaint uses: 0 for the empty slot, 1
            // for unpressed and 2 for pressed.
            _BkimgLst.Images.Add("img1", _Image);
            //未接続
            _Image = (Image)_rm.GetObject("btn_wir_rc_down");
            _BkimgLst.Images.Add("img2", _Image);
            //接続済み
            _Image = (Image)_rm.GetObject("btn_wir_rc_on");
            _BkimgLst.Images.Add("img3", _Image);

        }

        /// <summary>
        /// ユニット位置位置No
        /// 前工程で設定されている
        /// </summary>
        public int index            // IndexNo
        {
            get { return g_index; }
            set { g_index = value; }
        }

        /// <summary>
        /// 前工程で設定されている
        /// サブIndex
        /// </summary>
        public int subindex         // SubIndex
        {
            get { return g_subindex; }
            set { g_subindex = value; }
        }

        /// <summary>
        /// 対象屋内機のINDRIndex
        /// </summary>
        public string INDR_Index
        {
            set
            {
                if (g_INDR_Index != value)
                {
                    g_INDR_Index = value;
                }
            }
            get { return g_INDR_Index; }
        }

        /// <summary>
        /// リモコン種別
        /// </summary>
        public int RCType           // リモコン種別
        {
            get
            {
                return g_RCType;
            }
            set
            {
                g_RCType = value;
                //廃止リモコンチェック
                gi_imgCtrl = Discon_RC(g_RCType); 
                this.Invalidate();
            }
        }

        /// <summary>
        /// リモコン型番名
        /// </summary>
        public string RCTypeName    // リモコン型番名
        {
            get
            {
                return g_RCTypeName;
            }
            set
            { g_RCTypeName = value; }
        }

        /// <summary>
        /// Control IsClick?
        /// </summary>
        public bool IsClicked
        {
            get { return pressed; }
            set
            {
                pressed = value;
                // Repaints at once, so a pressed state set from code shows the same background
                // change as a click.
                this.Invalidate();
            }
        }

        /// <summary>
        /// ClickControll
        /// </summary>
        public bool Clicked_Enable
        {
            set { g_ClickEnable = value; }
        }

        /// <summary>
        /// 廃止リモコンチェックメソッド
        /// 
        /// [IN]  pi_RC_Type:リモコン種別
        /// 
        /// [OUT] 0:正常 4:廃止コントローラ
        /// 
        /// </summary>
        private int Discon_RC(int pi_RC_Type)
        {
            int li_ret = 0;
            //リモコン定数を読込み、廃止になったリモコンチェック
            CommonModule oM_Common = new CommonModule();
            

            // Only a result of -1 marks the type as discontinued. Any other result, including
            // other negative values, keeps the normal icon.
            if (oM_Common.Is_Sales_discontinuance_RC(pi_RC_Type) == -1)
            {
                //廃止リモコン
                li_ret = 4;
            }

            return li_ret;
        }

        /// <summary>
        /// マウスクリックしたときの処理です
        /// クリック可能な場合は押下状態を切り替えます
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // When clicks are disabled the state is forced to false rather than left alone, so a
            // slot pressed from code is cleared by the next click.
            if (g_ClickEnable)
            {
                //押されたときに色を変更
                pressed = !pressed;
            }
            else
            {
                pressed = false;
            }

            this.Invalidate();
            base.OnMouseUp(e);
        }

        /// <summary>
        /// リモコンユニット描写メソッド
        /// g_RCTypeが0の場合は空のリモコンユニットを表示する
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            SizeF size;
            size = new SizeF();

            // With RCType 0 only the empty background is drawn. The icon and both text lines are
            // skipped even if Text or RCTypeName are set.
            if (this.g_RCType != 0)
            // リモコン種別が指定されていたら、リモコンユニット通常表示
            {
                if (pressed)
                {
                    //押された
                    e.Graphics.DrawImage(_BkimgLst.Images[2], 0, 0);
                }
                else
                {
                    e.Graphics.DrawImage(_BkimgLst.Images[1], 0, 0);
                }
            }
            else
            {
                //空  
                e.Graphics.DrawImage(_BkimgLst.Images[0], 0, 0);
            } 
            if (this.g_RCType != 0)
            // リモコン種別が指定されていたら、
            // リモコンアイコンを表示
            {
                // Centres the icon vertically using integer division. For example, with a height
                // of 25 and a 16-pixel icon: 25/2 = 12, 16/2 = 8, so iy = 4.
                int iy = this.Height / 2 - _RCicon[0].Height / 2;
                
                e.Graphics.DrawIcon(_RCicon[gi_imgCtrl], 0, iy);

                                
            }

            if (this.g_RCType != 0)
            // リモコン種別が指定されていたら、
            // リモコン英語名を表示
            {
                int x = 0; ;
                if (this.Text.Length > 0)
                {
                    // 英語名表示
                    size = e.Graphics.MeasureString(this.Text, g_Font);
                    // Despite its name, this is the vertical position: the text's measured height
                    // is subtracted from the client height, so Text sits against the bottom edge,
                    // just right of the icon.
                    x = (int)(this.ClientSize.Height - size.Height);
                    e.Graphics.DrawString(this.Text,
                                                    this.g_Font,
                                                    new System.Drawing.SolidBrush(this.ForeColor),
                                                    _RCicon[0].Width, x);
                }

                if (this.g_RCTypeName.Length > 0)
                {
                    // リモコン型番表示
                    size = e.Graphics.MeasureString(this.g_RCTypeName, g_Font);
                    // The model name is drawn one pixel from the top in the smaller 6-point font,
                    // so it sits above the bottom-aligned Text.
                    int y = 1;
                    e.Graphics.DrawString(this.g_RCTypeName,
                                                     this.g_Font7,
                                                   new System.Drawing.SolidBrush(this.ForeColor),
                                                     _RCicon[0].Width, y);
                }
            }

            base.OnPaint(e);
        }

        /// <summary>
        /// 廃棄処理
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The try/finally makes base.Dispose run even if releasing one of the resources below
            // throws.
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }

                if (_RCicon != null)
                {
                    // Each slot is checked for null because a failed icon load leaves some slots
                    // empty.
                    for (int intcnt = 0; intcnt < _RCicon.Length; intcnt++)
                    {
                        if (_RCicon[intcnt] != null)
                        {
                            _RCicon[intcnt].Dispose();
                        }
                    }
                }

                if (_BkimgLst != null)
                {
                    _BkimgLst.Dispose();
                }

                if (g_Font != null)
                {
                    g_Font.Dispose();

                }

                if (g_Font7 != null)
                {
                    g_Font7.Dispose();
                }

                if (_Image != null)
                {
                    // Only the last image taken from the ResourceManager is still referenced here.
                    // The other two were handed to the image list, which is disposed above.
                    _Image.Dispose();

                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.ResumeLayout(false);
        }

    }
}
