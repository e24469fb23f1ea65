/*
 * Draws a branch box as a WinForms control: a base picture with text labels painted over it. The
 * constructor picks the picture from the box's image number, sizes the control and picks the line
 * label from the Destination preference. Setting PrimarySecondary fills the heading and
 * indoor/outdoor rows from language lookups and fetches the model code. Callers set the other
 * labels through properties, and OnPaint stacks all labels down the left side in bands of one
 * eighteenth of the client height, with an output column on the right.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Inst_Const.CustomTool
{
    public class BranchBox : Control
    {
        /// <summary>
        /// Image number: 2 selects the two-output picture and any other value the three-output one;
        /// OnPaint also uses it as the count of right-hand output labels, and NozzleNos returns it.
        /// </summary>
        private int gi_ImgNo;
        private int gi_PrimSec;
        private Image _Image;
        private Size gs_Pos;
        Font g_fntX;
        Size g_pictSize;
        private IContainer components;
        string gs_PrSc = "";
        string gs_ModelCD = "";
        /// <summary>
        /// OnPaint draws every entry of these arrays, so a longer or shorter array assigned through
        /// a property changes how many rows appear.
        /// </summary>
        string[] gs_OutrIn = { "", "", "" };
        string[] gs_BrBxOut1 = { "", "", "" };
        string[] gs_BrBxOut2 = { "", "", "" };
        string gs_PS = "";
        string gs_LN = "L.N";
        /// <summary>
        /// Three entries, so the right-hand column is drawn only while the image number is at most
        /// 3.
        /// </summary>
        string[] gs_OUT = { "1.2.3", "1.2.3", "1.2.3" };//{Output All}
        private double g_MCA;

        string gs_Breaker = "";
        private string g_CableSize = "";

        /// <summary>
        /// g_pictSize must be assigned before LoadImage, which resizes the control to it; the
        /// preference lookup reads row 0, so an empty preference table throws here.
        /// </summary>
        public BranchBox(int pi_imgNo, Size p_size)
        {
            gi_ImgNo = pi_imgNo;
            g_pictSize = p_size;
            InitializeComponent();
            g_fntX = new Font("Arial", 7.0f, FontStyle.Regular);

            LoadImage();
            // When Destination converts to 2, the line label becomes "L1,L2" instead of "L.N".
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString()) == 2)
            {
                gs_LN = "L1,L2";
            }
        }
        /// <summary>
        /// Write-only. A value of 1 selects one set of heading texts and every other value the
        /// alternative; row 0 is always "1.2.3".
        /// </summary>
        public int PrimarySecondary
        {
            set
            {
                gi_PrimSec = value;
                if (gi_PrimSec == 1)
                {
                    gs_PrSc = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(475);
                    gs_OutrIn[0] = "1.2.3";
                    gs_OutrIn[1] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(30);
                    gs_OutrIn[2] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(478);
                }
                else
                {
                    gs_PrSc = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(476);
                    gs_OutrIn[0] = "1.2.3";
                    gs_OutrIn[1] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(477);
                    gs_OutrIn[2] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(478);
                }

                // Spec key, for example secondary 2 with image 3 gives 2*100+3 = 203; the spec
                // table returned alongside the model code is not used.
                int iStgm = gi_PrimSec * 100 + gi_ImgNo;
                DataTable dtSpec;

                Modure.CommonModule objC = new Modure.CommonModule();
                gs_ModelCD = objC.Get_HeaderSpec(iStgm, 5, out dtSpec);
            }
        }
        public string Primary_Secondary
        {
            get { return gs_PrSc; }
        }
        public string[] OutdoorIn
        {
            get { return gs_OutrIn; }
        }
        public string PuwerSupply
        {
            get { return gs_PS; }
            set { gs_PS = value; }
        }
        /// <summary>
        /// The setter keeps the caller's array reference, so later edits to that array appear on
        /// the next paint.
        /// </summary>
        public string[] BrnchBxOut1
        {
            get { return gs_BrBxOut1; }
            set { gs_BrBxOut1 = value; }
        }
        public string[] BrnchBxOut2
        {
            get { return gs_BrBxOut2; }
            set { gs_BrBxOut2 = value; }
        }
        public string ModelCD
        {
            get { return gs_ModelCD; }
        }
        public Image BranchBox_Image
        {
            get { return _Image; }
        }
        public double MCA
        {
            get { return g_MCA; }
            set { g_MCA = value; }
        }
        public string Breaker
        {
            get { return gs_Breaker; }
            set { gs_Breaker = value; }
        }

        public string CableSize
        {
            get { return g_CableSize; }
            set { g_CableSize = value; }
        }

        public int NozzleNos
        {
            get { return gi_ImgNo; }
        }
        public Size Locate
        {
            get { return gs_Pos; }
            set { gs_Pos = value; }
        }

        /// <summary>
        /// Assigning Size resizes the control itself to the requested picture size.
        /// </summary>
        private void LoadImage()
        {
            if (gi_ImgNo == 2)
                _Image = Resources.ResourceGif.img_BranchBox2_base;
            else
                _Image = Resources.ResourceGif.img_BranchBox3_base;

            Size = g_pictSize;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // Band height, for example 180 px high gives 10, so the row groups start at 40, 80 and
            // 120 and the line label sits at 160.
            int iBW = ClientSize.Height / 18;
            Graphics gx = pe.Graphics;

            gx.DrawImage(_Image, 0, 0, g_pictSize.Width, g_pictSize.Height);

            int iSX = 10;
            int iSY = 4;

            if (gs_PrSc.Length > 0)
            {
                SizeF osizef = gx.MeasureString(gs_PrSc, g_fntX);
                gx.DrawString(gs_PrSc, g_fntX, new SolidBrush(ForeColor), iSX, iSY);

            }
            if (gs_ModelCD.Length > 0)
            {
                // The model code goes one heading line below the heading, using the heading's
                // measured height.
                SizeF osizef = gx.MeasureString(gs_PrSc, g_fntX);
                iSY += (int)osizef.Height;
                osizef = gx.MeasureString(gs_ModelCD, g_fntX);

                gx.DrawString(gs_ModelCD, g_fntX, new SolidBrush(ForeColor), iSX, iSY);
            }
            if (gs_OutrIn.Length > 0)
            {
                // Row spacing for the whole group comes from the height of the first entry.
                SizeF osizef = gx.MeasureString(gs_OutrIn[0], g_fntX);
                for (int x = 0; x < gs_OutrIn.Length; x++)
                {
                    iSY = iBW * 4 + (int)osizef.Height * x;
                    gx.DrawString(gs_OutrIn[x], g_fntX, new SolidBrush(ForeColor), iSX, iSY);
                }
            }
            if (gs_BrBxOut1.Length > 0)
            {
                SizeF osizef = gx.MeasureString(gs_BrBxOut1[0], g_fntX);
                for (int x = 0; x < gs_BrBxOut1.Length; x++)
                {
                    iSY = iBW * 8 + (int)osizef.Height * x;
                    gx.DrawString(gs_BrBxOut1[x], g_fntX, new SolidBrush(ForeColor), iSX, iSY);
                }
            }
            if (gs_BrBxOut2.Length > 0)
            {
                SizeF osizef = gx.MeasureString(gs_BrBxOut2[0], g_fntX);
                for (int x = 0; x < gs_BrBxOut2.Length; x++)
                {
                    iSY = iBW * 12 + (int)osizef.Height * x;
                    gx.DrawString(gs_BrBxOut2[x], g_fntX, new SolidBrush(ForeColor), iSX, iSY);
                }
            }
            if (gs_LN.Length > 0)
            {
                SizeF osizef = gx.MeasureString(gs_LN, g_fntX);
                iSY = iBW * 16;

                gx.DrawString(gs_LN, g_fntX, new SolidBrush(ForeColor), iSX, iSY);
            }
            if (gs_PS.Length > 0)
            {
                // The power supply text is anchored to the bottom, 5 px above the edge.
                iSY = ClientSize.Height;
                SizeF osizef = gx.MeasureString(gs_PS, g_fntX);

                iSY = iSY - (int)osizef.Height - 5;


                gx.DrawString(gs_PS, g_fntX, new SolidBrush(ForeColor), iSX, iSY);
            }
            // Right column: x is the client width minus the first entry's width minus 25, and rows
            // fall at 45 + 55*x, that is 45, 100 and 155.
            if (gs_OUT.Length >= gi_ImgNo)
            {
                iSX = ClientSize.Width;
                SizeF osizef = gx.MeasureString(gs_OUT[0], g_fntX);
                iSX = iSX - (int)osizef.Width - 25;

                for (int x = 0; x < gi_ImgNo; x++)
                {
                    iSY = 20 + 25 + 55 * x;
                    gx.DrawString(gs_OUT[x], g_fntX, new SolidBrush(ForeColor), iSX, iSY);
                }

            }
            base.OnPaint(pe);

        }

        /// <summary>
        /// Releases the components container created in InitializeComponent before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
