using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NewVRF
{
    public class TriangleControl : System.Windows.Forms.Control
    {

        private Color TRIANGLE_COLOR = SystemColors.ControlText;
        private Color[] g_Colr = { Color.Cyan, Color.Yellow };
        private bool gb_Clicked;
        private Pen g_pen;
        private int g_Index;
        private System.ComponentModel.IContainer components;

        public TriangleControl() : base()
        {
            InitializeComponent();
            
            // This comes after InitializeComponent, so 40x20 overrides the designer's 56x41.
            this.Size = new Size(40, 20);
            g_pen = new Pen(Color.Blue, 1.0f);
            TRIANGLE_COLOR = g_Colr[0];
            gb_Clicked = false;
        }


        public int Index
        {
            set
            {
                g_Index = value;
            }
            get
            {
                return g_Index;
            }
        }

        public bool IsClicked
        {
            get
            {
                return (gb_Clicked);
            }
            set
            {
                gb_Clicked = value;
                // Setting the property from code also repaints, the same way a click does.
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Each mouse-up flips the state; Invalidate makes OnPaint pick the matching colour.
            gb_Clicked = !gb_Clicked;
            this.Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics grfx = e.Graphics;
            grfx.SmoothingMode = SmoothingMode.AntiAlias;         //スムージング（アンチエイリアス）

            PointF[] pntF = new PointF[3];
            if (gb_Clicked == true)
            {
                // Yellow when clicked, cyan otherwise; the colour is recomputed on every paint,
                // not only when the state changes.
                TRIANGLE_COLOR = g_Colr[1];
            }
            else
            {
                TRIANGLE_COLOR = g_Colr[0];
            }

            // This is a left-pointing triangle: the base is at three quarters of the width,
            // spanning one sixth to five sixths of the height, and the tip is at a quarter of the
            // width, half the height. With a 40x20 control the tip is at (9.75, 9.5).
            pntF[0] = new PointF((ClientSize.Width - 1f) * 3f / 4f, (ClientSize.Height - 1f) / 6f);
            pntF[1] = new PointF((ClientSize.Width - 1f) * 3f / 4f, (ClientSize.Height - 1f) * 5f / 6f);
            pntF[2] = new PointF((ClientSize.Width - 1f) / 4f, (ClientSize.Height - 1f) / 2f);
            // The fill brush is created on every paint and never disposed.
            grfx.FillPolygon(new SolidBrush(TRIANGLE_COLOR), pntF);
            grfx.DrawPolygon(g_pen, pntF);
        }
        #region ユーザーコードで Dispose をオーバーライドし、コンポーネント リストをクリーンアップします
        /// <summary>
        /// コンポーネントが使用しているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースは破棄する場合は true、破棄しない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region コンポーネント デザイナで生成されたコード 
        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TriangleControl
            // 
            this.Name = "TriangleControl";
            this.Size = new System.Drawing.Size(56, 41);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
