using System.Drawing;
using System.Windows.Forms;
using NewVRF.Resources;

namespace NewVRF.CustomTool
{
    /// <summary>
    /// メニューボタン
    /// ImageIndex picks the button face: 0 an unavailable screen, 1 an available one, 2 the
    /// screen shown now.
    /// </summary>
    public class MnuBtnEx : Button
    {
        private Image[] g_Imgs = new Image[] { ResourceGif.Mbtn_off, ResourceGif.ButtonBase, ResourceGif.Mbtn_on };
        private int g_ImgIdx = 1;

        public MnuBtnEx()
        {
            this.FlatStyle = FlatStyle.Flat;
            this.FlatAppearance.BorderSize = 0;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.BackgroundImage = g_Imgs[g_ImgIdx];
        }

        public new int ImageIndex
        {
            get { return g_ImgIdx; }
            set
            {
                // Out-of-range values keep the current face.
                if (value < 0 || value >= g_Imgs.Length)
                {
                    return;
                }
                g_ImgIdx = value;
                this.BackgroundImage = g_Imgs[value];
            }
        }
    }
}
