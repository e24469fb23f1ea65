using System;
using System.Drawing;
using System.Windows.Forms;

namespace Inst_Draw
{
    /// <summary>
    /// The navigator (menu View - Navi): the whole drawing (prop_Image) small, with a frame where
    /// the drawing's panel (prop_Panel) is scrolled to; a click or drag in it scrolls the panel there.
    /// </summary>
    public class FormNavigation : DrawPanel_Form
    {
        public Image prop_Image;
        public Panel prop_Panel;
        private PictureBox pictureBox_Navi = new PictureBox { Dock = DockStyle.Fill, Name = "pictureBox_Navi" };
        private float scale = 1f;

        public FormNavigation()
        {
            Text = DrawDialog_Form.Lang(40, 1);
            Size = new Size(260, 220);
            pictureBox_Navi.MouseDown += pictureBox_Navi_Mouse;
            pictureBox_Navi.MouseMove += (s, e) => { if (e.Button == MouseButtons.Left) pictureBox_Navi_Mouse(s, e); };
            pictureBox_Navi.Resize += (s, e) => DrawNavigation();
            Controls.Add(pictureBox_Navi);
        }

        /// <summary>Draws the small drawing and the frame of the part the panel shows.</summary>
        public void DrawNavigation()
        {
            // The window's client area: the picture box may not be laid out yet when it is first shown.
            Size area = ClientSize;
            if (prop_Image == null || prop_Panel == null || area.Width <= 0 || area.Height <= 0) return;
            scale = Math.Min((float)area.Width / prop_Image.Width, (float)area.Height / prop_Image.Height);
            Bitmap bmp = new Bitmap(area.Width, area.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                g.DrawImage(prop_Image, 0, 0, prop_Image.Width * scale, prop_Image.Height * scale);
                Point scroll = prop_Panel.AutoScrollPosition;
                g.DrawRectangle(Pens.Red, -scroll.X * scale, -scroll.Y * scale, prop_Panel.ClientSize.Width * scale, prop_Panel.ClientSize.Height * scale);
            }
            Image old = pictureBox_Navi.Image;
            pictureBox_Navi.Image = bmp;
            if (old != null) old.Dispose();
        }

        /// <summary>The panel scrolled so that the point clicked is in the middle of what it shows.</summary>
        private void pictureBox_Navi_Mouse(object sender, MouseEventArgs e)
        {
            if (prop_Panel == null || scale <= 0) return;
            int x = (int)(e.X / scale) - prop_Panel.ClientSize.Width / 2;
            int y = (int)(e.Y / scale) - prop_Panel.ClientSize.Height / 2;
            prop_Panel.AutoScrollPosition = new Point(Math.Max(0, x), Math.Max(0, y));
            DrawNavigation();
        }
    }
}
