/*
 * A WinForms control that paints a branch box diagram. It draws a base image chosen by the count
 * given to the constructor, then overlays text rows: the primary/secondary label, the model code,
 * the outdoor-unit connection rows, two output-piping row groups, the line label, the power supply
 * and a right-hand column of output labels. The constructor fixes the count and paint size and
 * loads the image. Setting PrimarySecondary then fills the label, the connection rows and the
 * model code from language and header-spec lookups. None of the setters repaint, so changed values
 * appear on the next paint.
 */
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace NewVRF.CustomTool
{
    public class BranchBox : System.Windows.Forms.Control
    {
        /// <summary>
        /// Count given to the constructor. It chooses the base image, is returned by NozzleNos, is
        /// added into the header-spec index, and sets how many gs_OUT labels OnPaint writes.
        /// </summary>
        private int gi_ImgNo;
        private System.Drawing.Image _Image;
        private int gi_PrimSec;
        /// <summary>
        /// 1:Primary 2:Secondary
        /// </summary>
        private string gs_PrSc = "";
        private System.Drawing.Size gs_Pos;
        private string gs_ModelCD = "";
        private string[] gs_OutrIn = new string[] { "", "", "" };
        private string[] gs_BrBxOut1 = new string[] { "", "", "" };
        private string[] gs_BrBxOut2 = new string[] { "", "", "" };
        private string gs_PS = "";
        /// <summary>
        /// Line label painted at band 16; the constructor replaces it with "L1,L2" when the
        /// Destination preference converts to 2.
        /// </summary>
        private string gs_LN = "L.N";
        /// <summary>
        /// Three fixed labels, never changed in this class; OnPaint draws the first gi_ImgNo of
        /// them down the right side.
        /// </summary>
        private string[] gs_OUT = new string[] { "1.2.3", "1.2.3", "1.2.3" };
        private string gs_Breaker = "";
        private string g_CableSize = "";
        private System.Drawing.Font g_fntX;
        /// <summary>
        /// Size the control is given in LoadImage and the size the base image is stretched to in
        /// OnPaint.
        /// </summary>
        private Size g_pictSize;

        private double g_MCA;
        private System.ComponentModel.IContainer components;

        public BranchBox(int pi_imgNo, Size p_size)
        {

                // Count and size must be stored before LoadImage runs, because it reads both.
                gi_ImgNo = pi_imgNo;

                g_pictSize = p_size;

                InitializeComponent();

                g_fntX = new System.Drawing.Font("Arial", 7, FontStyle.Regular);

                LoadImage();

                // Reads the first row of the preference table, so that table must already hold a
                // row whenever a BranchBox is built.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString()) == 2)
                    gs_LN = "L1,L2";

        }
        


        /// <summary>
        /// 1:Primary 2:Secondary
        /// </summary>
        public int PrimarySecondary
        {
            // Any value other than 1 takes the secondary branch for the labels, but the raw value
            // still goes into the index below.
            set
            {
                //index 1->Primary, 2->Secondary(2)
                gi_PrimSec = value;

                if (gi_PrimSec == 1)
                {
                    //Primary
                    gs_PrSc = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(475);
                    // Both branches put "1.2.3" first and language text 478 last; only the label
                    // and the middle row differ.
                    gs_OutrIn[0] = "1.2.3";
                    gs_OutrIn[1] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(30);
                    gs_OutrIn[2] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(478);
                }
                else
                {
                    //Secondary
                    gs_PrSc = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(476);
                    gs_OutrIn[0] = "1.2.3";
                    gs_OutrIn[1] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(477);
                    gs_OutrIn[2] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(478);
                }

                int pi_index;
                // Packs the primary/secondary value into the hundreds and the count into the
                // units: secondary (2) with 3 gives 203, and primary (1) with 2 gives 102.
                pi_index = (gi_PrimSec * 100) + gi_ImgNo;

                System.Data.DataTable _dt;
                Modure.CommonModule mgo_fun = new NewVRF.Modure.CommonModule();

                // The returned string becomes ModelCD and is painted under the label; the table
                // from the out parameter is not kept.
                gs_ModelCD = mgo_fun.Get_HeaderSpec(pi_index, 5, out _dt);
            }
        }
        /// <summary>
        /// 1:Primary
        /// </summary>
        public bool IsPrimary
        {
            get
            {
                // False both before PrimarySecondary is ever set, since the field starts at 0, and
                // for any value other than 1.
                return gi_PrimSec == 1;
            }
        }
        /// <summary>
        /// 1차/2차 냉매배관
        /// </summary>
        public string Primary_Secondary
        {
            get
            {
                return gs_PrSc;
            }
        }
        /// <summary>
        /// 냉매배관 연결 실외기
        /// </summary>
        public string[] OutdoorIn
        {
            get
            {
                // Returns the live array, so writes by a caller change what OnPaint draws.
                return gs_OutrIn;
            }
        }
        /// <summary>
        /// 전원
        /// </summary>
        public string PuwerSupply
        {
            get
            {
                return gs_PS;
            }
            set
            {
                gs_PS = value;
            }
        }
        /// <summary>
        /// 출력배관정보1
        /// </summary>
        public string[] BrnchBxOut1
        {
            get
            {
                return gs_BrBxOut1;
            }
            set
            {
                // Replaces the default three empty strings. OnPaint reads Length and element 0, so
                // the array must not be null; rows in this group are spaced by the measured height
                // of element 0.
                gs_BrBxOut1 = value;
            }
        }
        /// <summary>
        /// 출력배관정보2
        /// </summary>
        public string[] BrnchBxOut2
        {
            get
            {
                return gs_BrBxOut2;
            }
            set
            {
                gs_BrBxOut2 = value;
            }
        }

        /// <summary>
        /// 모델 명
        /// </summary>
        public string ModelCD
        {
            get
            {
                return gs_ModelCD;
            }
        }

        public System.Drawing.Image BranchBox_Image
        {
            get
            {
                return _Image;
            }
        }

        /// <summary>
        /// MCA 용량
        /// </summary>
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
        /// <summary>
        /// 차단기용량
        /// </summary>
        public string Breaker
        {
            get
            {
                return gs_Breaker;
            }
            set
            {
                gs_Breaker = value;
            }
        }
        /// <summary>
        /// 전선사양
        /// </summary>
        public string CableSize
        {
            get
            {
                return g_CableSize;
            }
            set
            {
                g_CableSize = value;
            }
        }

        /// <summary>
        /// Nozzle갯수
        /// </summary>
        public int NozzleNos
        {
            get
            {
                // The same number that selected the image, not a separately stored count.
                return gi_ImgNo;
            }
        }

        /// <summary>
        /// 화면상의 위치정보
        /// </summary>
        public System.Drawing.Size Locate
        {
            get
            {
                return gs_Pos;
            }
            set
            {
                // Only stored; it does not move the control.
                gs_Pos = value;
            }
        }

        /// <summary>
        /// 이미지 등록
        /// </summary>
        private void LoadImage()
        {
            // A count of exactly 2 uses img_BranchBox2_base; every other value, including ones
            // above 3, uses img_BranchBox3_base.
            if (gi_ImgNo == 2)
            {
                _Image = Resources.ResourceGif.img_BranchBox2_base;
            }
            else
            {
                _Image = Resources.ResourceGif.img_BranchBox3_base;
            }

            // The control is sized to the picture size so that the stretched image fills it.
            this.Size = g_pictSize;
        }


        protected override void OnPaint(PaintEventArgs pe)
        {
            // Integer division splits the client height into 18 bands. With a height of 360, hght
            // is 20, so the connection rows start at y 80, output group 1 at 160, output group 2
            // at 240 and the line label at 320.
            int hght = (ClientSize.Height / 18);
            pe.Graphics.DrawImage(_Image, 0, 0, g_pictSize.Width, g_pictSize.Height);
            int xx = 10;
            int yy = 4;
            if (gs_PrSc.Length > 0)
            {
                pe.Graphics.MeasureString(gs_PrSc, g_fntX);
                pe.Graphics.DrawString(gs_PrSc, g_fntX, 
                                        new System.Drawing.SolidBrush(ForeColor), 
                                        xx, yy);
            }
            if (gs_ModelCD.Length > 0)
            {
                // The model code starts one label height below the label's top, so the two never
                // overlap.
                SizeF _size = pe.Graphics.MeasureString(gs_PrSc, g_fntX);
                yy = yy + (int)(_size.Height);
                _size = pe.Graphics.MeasureString(gs_ModelCD, g_fntX);
                pe.Graphics.DrawString(gs_ModelCD, g_fntX,
                                        new System.Drawing.SolidBrush(ForeColor),
                                        xx, yy);
            }
            if (gs_OutrIn.Length > 0)
            {
                SizeF _size = pe.Graphics.MeasureString(gs_OutrIn[0], g_fntX);
                for (int i = 0; i < gs_OutrIn.Length; i++)
                {
                    // Rows within a group step by the measured height of the group's first string,
                    // starting at band 4.
                    yy = hght * 4 + ((int)(_size.Height) * i);
                    pe.Graphics.DrawString(gs_OutrIn[i], g_fntX,
                                        new System.Drawing.SolidBrush(ForeColor),
                                        xx, yy);
                }
            }
            if (gs_BrBxOut1.Length > 0)
            {
                SizeF _size = pe.Graphics.MeasureString(gs_BrBxOut1[0], g_fntX);
                for (int i = 0; i < gs_BrBxOut1.Length; i++)
                {
                    yy = hght * 8 + ((int)(_size.Height) * i);
                    pe.Graphics.DrawString(gs_BrBxOut1[i], g_fntX,
                                        new System.Drawing.SolidBrush(ForeColor),
                                        xx, yy);
                }
            }
            if (gs_BrBxOut2.Length > 0)
            {
                SizeF _size = pe.Graphics.MeasureString(gs_BrBxOut2[0], g_fntX);
                for (int i = 0; i < gs_BrBxOut2.Length; i++)
                {
                    yy = hght * 12 + ((int)(_size.Height) * i);
                    pe.Graphics.DrawString(gs_BrBxOut2[i], g_fntX,
                                        new System.Drawing.SolidBrush(ForeColor),
                                        xx, yy);
                }
            }
            if (gs_LN.Length > 0)
            {
                pe.Graphics.MeasureString(gs_LN, g_fntX);
                yy = (hght * 16);
                pe.Graphics.DrawString(gs_LN, g_fntX,
                                        new System.Drawing.SolidBrush(ForeColor),
                                        xx, yy);
            }
            if (gs_PS.Length > 0)
            {
                // The power supply is anchored to the bottom: y is the client height minus the
                // text height minus 5.
                yy = ClientSize.Height;
                SizeF _size = pe.Graphics.MeasureString(gs_PS, g_fntX);
                yy = (int)(yy - (_size.Height)) - 5;
                pe.Graphics.DrawString(gs_PS, g_fntX,
                                        new System.Drawing.SolidBrush(ForeColor),
                                        xx, yy);

            }

            // Drawn only when gs_OUT has at least gi_ImgNo entries, so a count above 3 draws none.
            // The column's x is the client width minus the first label's width minus 25. Row i
            // sits at 45 + 55*i, giving 45, 100 and 155 for a count of 3.
            if (gs_OUT.Length >= gi_ImgNo)
            {
                xx = ClientSize.Width;
                SizeF _size = pe.Graphics.MeasureString(gs_OUT[0], g_fntX);
                xx = (int)(xx - (_size.Width)) - 25;
                for (int i = 0; i < gi_ImgNo; i++)
                {
                    yy = 45 + (55 * i);
                    pe.Graphics.DrawString(gs_OUT[i], g_fntX,
                                            new System.Drawing.SolidBrush(ForeColor),
                                            xx, yy);
                }
            }

            base.OnPaint(pe);
        }

        /// <summary>
        /// 사용된 모든 리소스를 정리합니다.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// 디자이너 지원에 필요한 메쏘드입니다. 
        /// 이 메쏘드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
