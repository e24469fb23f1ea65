// This program's own copy of the design program's toolbar renderer (its screens set it on their tool strips).
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

namespace Inst_Const.Modure
{
    /// <summary>
    /// Paints tool strips with a flat light-gray background and draws each button from an image in
    /// the ResourceGif resources, chosen by the button's state.
    /// </summary>
    public class CustomRenderer : ToolStripProfessionalRenderer
    {
        ResourceManager _rm;
        Assembly g_asm = System.Reflection.Assembly.GetExecutingAssembly();
        Image _bmap;
        public CustomRenderer()
            : base()
        {
            // One ResourceManager is built per renderer, and each repaint looks up its image by
            // name through it.
            _rm = new ResourceManager("Inst_Const.Resources.ResourceGif", g_asm);
        }

        /// <summary>
        /// The whole affected area is filled, which replaces the base renderer's background; the
        /// brush is disposed straight after.
        /// </summary>
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            System.Drawing.SolidBrush dk_sb = new System.Drawing.SolidBrush(Color.LightGray);
            e.Graphics.FillRectangle(dk_sb, e.AffectedBounds);
            dk_sb.Dispose();
        }

        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e) {
            System.Drawing.SolidBrush dk_sb;
            // The cast assumes the item is a ToolStripButton; any other item type would throw
            // here.
            ToolStripButton strno = (ToolStripButton)e.Item;
            // Pressed or checked takes priority over hover (Selected), and the normal image is
            // used otherwise. The chosen image is stretched over the button's content rectangle.
            if (strno.Pressed || strno.Checked) {
                dk_sb = new System.Drawing.SolidBrush(Color.LightSalmon);
                _bmap = (Image)_rm.GetObject("btn_tool_down");
            }
            else if (strno.Selected)
            {
                dk_sb = new System.Drawing.SolidBrush(Color.Aquamarine);
                _bmap = (Image)_rm.GetObject("btn_tool_over");
            }
            else {
                dk_sb = new System.Drawing.SolidBrush(Color.Silver);
                _bmap = (Image)_rm.GetObject("btn_tool_Normal");
            }
            e.Graphics.DrawImage(_bmap, strno.ContentRectangle);
            dk_sb.Dispose();
        }
    }
}
