/*
 * Draws a remote-controller placeholder as a background image, an icon and up to two lines of
 * text. The constructor creates the fonts, the resource manager and the icon and background lists,
 * and the control then stays 100 by 25. Setting RCType picks the icon index through Discon_RC and
 * repaints; OnMouseUp toggles the pressed state only when clicking is enabled. OnPaint layers the
 * background for the type and pressed state, the vertically centred icon, the Text value along the
 * bottom and the type name along the top.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Resources;
using System.Reflection;
using NewVRF.Modure;

namespace NewVRF.CustomTool
{
    /// <summary>
    /// リモコン控えユーザコントロール
    /// </summary>
    public class RemoconUnit : System.Windows.Forms.Control
    {
        ResourceManager _rm;

        private Assembly g_asm = Assembly.GetExecutingAssembly();

        private Image _Image;
        /// <summary>
        /// Five slots indexed by drawRC values. Four of them get the same remote-controller image,
        /// and the Discon slot gets the discontinued image.
        /// </summary>
        private Icon[] _RCicon = new Icon[5];

        // イメージリスト
        private ImageList _BkimgLst = new ImageList();
        /// <summary>
        /// Index into _RCicon for the icon drawn by OnPaint, set from RCType through Discon_RC.
        /// </summary>
        private int gi_imgCtrl;							// ユーザーコントロール用イメージid
        private bool pressed;							// マウスを押したかどうか

        //外部から指定する情報
        private bool g_ClickEnable;						// ユーザーコントロールが押せるかどうか
        private int g_index;							// ユーザーコントロールの識別子
        private int g_subindex;							// ユーザコントロールのサブインデックス
        private int g_RCType;							// リモコンのタイプ(0:リモコンなし 1:リモコンあり)

        //リモコンのタイプ名
        private string g_RCTypeName = "";

        // ユーザーコントロールの大きさ
        private Size g_pictSize;						// 図の座標データ

        private Font g_Font;
        private Font g_Font7;

        //リモコンに接続されている室内機℠IDの先頭を管理する
        private string g_INDR_Index = "";

        int gi_LineNos;

        // アイコン表示可否
        private bool g_IconFlg = true;

        public bool AddIcon
        {
            set { this.g_IconFlg = value; }
        }

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// コンストラクタの定義
        /// </summary>
        public RemoconUnit()
        {

            g_Font = new Font("Arial", 7F, System.Drawing.FontStyle.Regular);
            g_Font7 = new Font("Arial", 6F, System.Drawing.FontStyle.Regular);

            InitializeComponent();

            // Background images are read by name from this resource set in addImgList.
            _rm = new ResourceManager("NewVRF.Resources.ResourceGif", g_asm);

            // The field initializer makes g_IconFlg true at this point, so icons and background
            // images are always loaded here; setting AddIcon later does not reload or remove them.
            if (g_IconFlg == true)
            {
                LosdIocn();
                addImgList();
            }
            pressed = false;

        }


        /// <summary>
        /// アイコンのロード
        /// </summary>
        private void LosdIocn()
        {
            try
            {
                // Any load failure is only written to the console, so later slots can stay null.
                // OnPaint would then fail when it reads the icon size.
                _RCicon[(int)drawRC.Used] = NewVRF.Resources.ResourceGif.img_remocon;
                _RCicon[(int)drawRC.UsedOld] = NewVRF.Resources.ResourceGif.img_remocon;
                _RCicon[(int)drawRC.UsedNew] = NewVRF.Resources.ResourceGif.img_remocon;
                _RCicon[(int)drawRC.ErrCentral] = NewVRF.Resources.ResourceGif.img_remocon;
                _RCicon[(int)drawRC.Discon] = NewVRF.Resources.ResourceGif.Remocon_Discon;
            }
            catch (TargetInvocationException tie)
            {
                System.Console.Write(tie.InnerException.GetType().Name);
            }
            catch
            {
                System.Console.Write("Error:LosdIocn");
            }

            // The size is set even when icon loading fails, so addImgList always has a size to
            // apply.
            g_pictSize = new Size(100, 25);
        }

        // イメージリストを作成するメソッド
        private void addImgList()
        {
            // The control size and the image size are both taken from g_pictSize, so each
            // background is stretched to 100 by 25 and drawn at 0,0.
            Size = g_pictSize;

            // imgListのクリア＆設定
            _BkimgLst.Images.Clear();
            _BkimgLst.ImageSize = this.Size;

            // The images are added under the keys img1 to img3 at indexes 0 to 2. OnPaint uses
            // index 0 when there is no remote controller, index 1 when not pressed and index 2
            // when pressed.
            _Image = (Image)_rm.GetObject("btn_wir_rc_trans");
            _BkimgLst.Images.Add("img1", _Image);
            _Image = (Image)_rm.GetObject("btn_wir_rc_down");
            _BkimgLst.Images.Add("img2", _Image);
            _Image = (Image)_rm.GetObject("btn_wir_rc_on");
            _BkimgLst.Images.Add("img3", _Image);
        }

        //***********************************************
        // プロパティ
        //***********************************************

        /// <summary>
        /// ユーザコントロールの識別子
        /// </summary>
        public int index
        {
            get { return g_index; }
            set { g_index = value; }
        }

        /// <summary>
        /// ユーザコントロールのサブインデックス
        /// </summary>
        public int subindex
        {
            get { return g_subindex; }
            set { g_subindex = value; }
        }

        /// <summary>
        /// リモコンの設置室内機index
        /// </summary>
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
        /// リモコンのタイプ(0:リモコンなし 1:リモコンあり)
        /// </summary>
        public int RCType
        {
            get { return g_RCType; }
            set
            {
                g_RCType = value;

                // The icon index is chosen again on each assignment, even when the type value is
                // unchanged.
                gi_imgCtrl = Discon_RC(g_RCType);	//change image

                Invalidate();	//ユーザーコントロールを再描画する
            }
        }

        /// <summary>
        /// リコモンタイプ名取得</summary>
        /// <remarks>変更時は全室内機で共通である事を確認する</remarks>
        public string RCTypeName
        {
            get { return g_RCTypeName; }
            set { g_RCTypeName = value; }
        }
        /// <summary>
        /// リモコンが押されているかどうか
        /// </summary>
        public bool IsClicked
        {
            get
            {
                return pressed;
            }
            set
            {
                pressed = value;

                //ユーザーコントロールを再描画する
                this.Invalidate();
            }
        }

        /// <summary>
        /// リモコン控えを押させないようにするかどうか
        /// </summary>
        public bool Clicked_Enable
        {
            set { g_ClickEnable = value; }
        }
        public int LineNos
        {
            get { return gi_LineNos; }
            set
            {
                gi_LineNos = value;
            }
        }

        // 廃番品一覧削除に伴う追加処理(リモコン)2003/12/03
        private int Discon_RC(int pi_RC_Type)
        {
            // Returns 0 unless the discontinuation check returns -1 for this type, in which case
            // it returns the Discon icon index.
            int RC_Type = 0;
            CommonModule sf = new CommonModule();

            // 参照先OK品名一覧に記載されていない場合（元Excel⇒白）
            if (sf.Is_Sales_discontinuance_RC(pi_RC_Type) == -1)
                RC_Type = (int)drawRC.Discon;
            return RC_Type;
        }

        // マウスが押されたイベント
        /// <summary>
        /// コントロールをマウスが押された時に呼ばれるイベント
        /// </summary>
        /// <param name="e">MouseEventArgs</param>
        /// <remarks>状態を反転すきる</remarks>
        protected override void OnMouseUp(MouseEventArgs e)
        {

            // When clicking is disabled, any click clears the selection instead of toggling it.
            if (g_ClickEnable == true)
            {
                pressed = !pressed;
            }
            else
            {
                pressed = false;
            }
            Invalidate();
            //ユーザーコントロールを再描画する
            base.OnMouseUp(e);
        }

        // ユーザーコントロールにイメージ表示
        /// <summary>
        /// イメージ表示
        /// </summary>
        /// <param name="e">PaintEventArgs</param>
        protected override void OnPaint(PaintEventArgs e)
        {

            SizeF sf = new SizeF();

            // Type 0 means no remote controller, so only the index-0 background is drawn and the
            // icon and text are skipped.
            if (g_RCType != 0)
            {

                if (pressed)
                {
                    e.Graphics.DrawImage(_BkimgLst.Images[2], 0, 0);
                }
                else
                {
                    e.Graphics.DrawImage(_BkimgLst.Images[1], 0, 0);
                }

            }
            else
            {
                e.Graphics.DrawImage(_BkimgLst.Images[0], 0, 0);
            }

            if (g_RCType != 0)
            {
                // The icon is centred vertically. For example, a 25-pixel-high control with a
                // 16-pixel icon gives 12 - 8 = 4 as the top, using integer division.
                int drawTop = (this.Height / 2) - (_RCicon[(int)drawRC.Used].Height / 2);
                e.Graphics.DrawIcon(_RCicon[gi_imgCtrl], 0, drawTop);
            }

            if (g_RCType != 0)
            {
                int drawTop = 0;
                //リモコン台数表示
                if (Text.Length > 0)
                {
                    sf = e.Graphics.MeasureString(Text, g_Font);
                    // The Text value is aligned to the bottom edge and starts just right of the
                    // icon.
                    drawTop = (int)(this.ClientSize.Height - sf.Height);
                    e.Graphics.DrawString(Text, g_Font, new SolidBrush(this.ForeColor), (float)_RCicon[(int)drawRC.Used].Width, (float)drawTop);
                }

                //リモコンタイプなど表示
                if (g_RCTypeName.Length > 0)
                {
                    sf = e.Graphics.MeasureString(g_RCTypeName, g_Font);
                    drawTop = 1;
                    // The type name is drawn at the top in the 6-point font, starting at the same
                    // x as the bottom text.
                    e.Graphics.DrawString(g_RCTypeName, g_Font7, new SolidBrush(this.ForeColor), (float)_RCicon[(int)drawRC.Used].Width, (float)drawTop);

                }
            }
            base.OnPaint(e);
        }

        /// <summary>
        /// ユーザーコントロールで使用しているリソースを破棄
        /// </summary>
        /// <param name="disposing">
        /// true でマネージ リソースとアンマネージ リソースの両方を破棄する。
        /// false の場合は、アンマネージ リソースだけを破棄する。
        /// </param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }

                // Every icon slot is disposed separately, including the slots that share one
                // resource.
                if (_RCicon != null)
                {
                    for (int i = 0; i < _RCicon.Length; i++)
                    {
                        if (_RCicon[i] != null)
                        {
                            _RCicon[i].Dispose();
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
                // _Image holds only the last background image loaded in addImgList.
                if (_Image != null)
                {
                    _Image.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // RemoconUnit
            //
            this.ResumeLayout(false);

        }
    }
}
