/*
 * A fixed-size WinForms control drawn as a button. A background taken from a three-image list by
 * pressed state is overlaid with the option name in small type at the top and the control's Text,
 * which OptnModel sets, at the bottom. The constructor loads the images from the assembly's
 * ResourceGif resources and sizes the control to 100 by 25. IsClicked is the only setter that
 * repaints. The index, line, type, power, MCA, breaker and R32 values are stored for other code;
 * this class never reads them.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Reflection;

namespace NewVRF.CustomTool
{
    public class RcOptionUnit : System.Windows.Forms.Control
    {
        private Assembly g_asm = System.Reflection.Assembly.GetExecutingAssembly();
        private System.Resources.ResourceManager _rm;
        private ImageList _BkimgLst = new ImageList();
        private Image _Image;
        /// <summary>
        /// pressed representing the pressed state of the button
        /// </summary>
        private bool pressed;
        private bool g_ClickEnable;
        private int g_index;
        private int gi_LineNo;
        private string g_INDR_Index = "";
        private int gi_Optn_Kind;
        private string gs_OptnName = "";
        private string gs_OptnModel = "";
        /// <summary>
        /// Starts true and is read only in the constructor, before any caller can set AddIcon, so
        /// the images are always loaded.
        /// </summary>
        private bool g_IconFlg = true;
        private Size g_pictSize;
        private Font g_Font;
        private Font g_Font7;
        private System.ComponentModel.IContainer components;


        public bool AddIcon
        {
            set
            {
                g_IconFlg = value;
            }
        }

        internal enm_R32Safe R32SafeType { get; set; }

        public RcOptionUnit()
        {
            g_Font = new Font("Arial", 7, FontStyle.Regular);
            g_Font7 = new Font("Arial", 6, FontStyle.Regular);


            InitializeComponent();
            // Built after InitializeComponent and before addImgList, which fetches every image
            // through it.
            _rm = new System.Resources.ResourceManager("NewVRF.Resources.ResourceGif", g_asm);

            if (g_IconFlg)
            {
                LosdIocn();
                addImgList();
            }

            pressed = false;
        }


        private void LosdIocn()
        {
            // The control's size is fixed at 100 by 25; nothing else in the class changes
            // g_pictSize.
            g_pictSize = new Size(100, 25);
        }

        private void addImgList()
        {
            // Size is set first because the list's ImageSize copies it, so each resource image is
            // scaled to 100 by 25 when it is added.
            this.Size = g_pictSize;

            _BkimgLst.Images.Clear();
            _BkimgLst.ImageSize = this.Size;
            // After these three loads, _Image holds the last one loaded, which Dispose releases.
            _Image = (Image)_rm.GetObject("btn_wir_rc_trans");
            _BkimgLst.Images.Add("img1", _Image);
            _Image = (Image)_rm.GetObject("btn_wir_rc_down");
            _BkimgLst.Images.Add("img2", _Image);
            _Image = (Image)_rm.GetObject("btn_wir_rc_on");
            _BkimgLst.Images.Add("img3", _Image);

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


        public int LineNo
        {
            get
            {
                return gi_LineNo;
            }
            set
            {
                gi_LineNo = value;
            }
        }

        /// <summary>
        /// 타입구분 index
        /// </summary>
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


        public int Optn_Kind
        {
            get
            {
                return gi_Optn_Kind;
            }
            set
            {
                gi_Optn_Kind = value;
            }
        }
        public string OptnName 
        {
            get
            {
                return gs_OptnName;
            }
            set
            {
                gs_OptnName = value;
            }
        }
        public string OptnModel
        {
            get
            {
                return gs_OptnModel;
            }
            set
            {
                gs_OptnModel = value;
                // Text mirrors the model name, which OnPaint draws at the bottom.
                Text = gs_OptnModel;
            }
        }

        public string PS { get; set; }
        public string PS230 { get; set; }

        public double MCA { get; set; }
        public double MCA230 { get; set; }
        public double Breaker { get; set; }
        public double Breaker230 { get; set; }


        /// <summary>
        /// 마우스 Clicke 상태 반영
        /// </summary>
        public bool IsClicked
        {
            get { return pressed; }
            set
            {
                pressed = value;
                // Invalidate makes the background switch images on the next paint cycle, with no
                // wait for another repaint.
                Invalidate();
            }
        }
        public bool Clicked_Enable
        {
            // Only stored; no code in this class reads it.
            set { g_ClickEnable = value; }
        }

        /// <summary>
        /// OnPaint is the main drawing routine
        /// we draw the background image of the button
        /// and the model and option names
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            SizeF _size = new SizeF();
            Graphics grfx = e.Graphics;

            // Entry 2 ("img3", the "on" image) is drawn when pressed, otherwise entry 1 ("img2"),
            // as in RemoconUnit.
            grfx.DrawImage(_BkimgLst.Images[pressed ? 2 : 1], 0, 0);

            float lx = 2;
            float ly = 0;

            if (Text.Length > 0)
            {
                _size = grfx.MeasureString(Text, g_Font);
                // Bottom-aligned: the height minus the measured text height, so a 25-pixel control
                // with text measuring 11 gives ly = 14.
                ly = (int)(ClientSize.Height - _size.Height);
                grfx.DrawString(Text, g_Font,new System.Drawing.SolidBrush(ForeColor), lx, ly);
            }
            if (gs_OptnName.Length > 0)
            {
                _size = grfx.MeasureString(gs_OptnName, g_Font);

                // The option name sits at y 1 in the 6-point font so it stays clear of the model
                // text below.
                ly = 1;
                grfx.DrawString(gs_OptnName, g_Font7, new SolidBrush(ForeColor), lx, ly);
            }

            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            // The try/finally makes base.Dispose run even if a release throws. The image list,
            // fonts and image are released whatever the disposing flag, not only when it is true.
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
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
