using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Inst_Draw.Module;

namespace Inst_Draw
{
    /// <summary>
    /// The editing state FormMain's code reads and writes: the selected item's outline and handles,
    /// rotation, the mouse, the drawing pictures per layer, and the lookup tables it fills.
    /// </summary>
    public partial class FormMain
    {
        /// <summary>Drawing-table work (floor scale and zoom, row updates).</summary>
        private DrawData_Class _DrawD = new DrawData_Class();

        /// <summary>The two items a connection line joins (the line, the linked item).</summary>
        private Common._DrawItem[] _DrawItemList = new Common._DrawItem[2];

        /// <summary>The selected item's corners (0 start, 3 end), resize handles and offsets from the mouse.</summary>
        private List<Point> _rectPoints = new List<Point> { Point.Empty, Point.Empty, Point.Empty, Point.Empty };
        private List<Point> _rectResize = new List<Point> { Point.Empty, Point.Empty, Point.Empty, Point.Empty, Point.Empty, Point.Empty, Point.Empty, Point.Empty, Point.Empty };
        private List<Point> _rectOffset = new List<Point> { Point.Empty, Point.Empty, Point.Empty, Point.Empty };
        /// <summary>Handle the mouse holds (8 = none).</summary>
        private int _resizeP = 8;
        /// <summary>Which corners are locked while resizing (1 = locked).</summary>
        private int[] _lockPt = new int[4];

        /// <summary>Rotation of the selected item: centre, handle, angle (degrees), radian and handle radius.</summary>
        private Point _rotateCent;
        private Point _rotateMove;
        private double _angle;
        private double _radian;
        private double _radius;

        /// <summary>Mouse state of the editing (stat 1 pressed / 2 moving; move 1 off / 2 on) and the button (1 left, 2 right).</summary>
        private int _iStat;
        private int _iMove;
        private int mouseButton;

        /// <summary>Pen of the selection outline.</summary>
        private DashStyle _lineStyle = DashStyle.Dash;
        private int _lineWidth = 1;

        /// <summary>The drawing row the mouse picked on the layout.</summary>
        private DataRowView dRow_DrawItem;

        /// <summary>Buttons of the category panels by name, with the handler each one runs.</summary>
        private Dictionary<string, ButtonMethodDelegate> buttonMethodDictionary = new Dictionary<string, ButtonMethodDelegate>();
        /// <summary>Index in the image lists of each unit picture by name ("PowerBoard", ...), and the actual-size pictures.</summary>
        private Dictionary<string, int> dictUnitImage = new Dictionary<string, int>();
        private Dictionary<string, Image> dictActualImage = new Dictionary<string, Image>();
        /// <summary>Output resolutions by name.</summary>
        private Dictionary<string, double> dictResolution = new Dictionary<string, double>();

        /// <summary>The drawing picture of each category layer, and the size of the first.</summary>
        private PictureBox[] pictureBoxDraw;
        private int gi_pictureBox_Width;
        private int gi_pictureBox_Height;
        /// <summary>Label the item drawing writes texts into.</summary>
        private Label myLabel = new Label();

        /// <summary>The background file of the floor, whether the default picture is shown, and the floor scale.</summary>
        private string gs_BaseFile = "";
        private bool gb_DefaultImage;
        private double gd_Scale;
    }
}
