using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace Inst_Draw.Module
{
    using static Common;

    /// <summary>
    /// The drawing steps FormMain and the checks call on DrawClass: ending an item drawn with the
    /// mouse, the routes of pipes and wires and their length labels, the grid, the size kind of a
    /// pipe, the kinds a line may start on, and the pictures and list of the layout.
    /// </summary>
    public partial class DrawClass
    {
        /// <summary>The layout's units, pipes and wiring stand on layer 3.</summary>
        private const int LayoutLayer = 3;

        #region << ending an item >>
        /// <summary>
        /// Ends the item being drawn on the layer: a new item of the current tool (gi_DrawKind)
        /// with the tool's line, fill and text settings, from the start point (gi_X_St/gi_Y_St)
        /// to pi_X/pi_Y (drawing units), numbered by the layer's item counter on the floor, kept
        /// in the drawing table and drawn on p_Graphics. A text item keeps the text box's text
        /// (g_TextBoxInfo), a picture the tool's picture (gs_Image_FileName).
        /// </summary>
        public static void pictureBox_MouseDown_End(int pi_LayerIdx, Graphics p_Graphics, int pi_X, int pi_Y, out _DrawItem DrawItem)
        {
            int floor = Floor_SelectedIndex;
            int xSt = gi_X_St[pi_LayerIdx] < 0 ? pi_X : gi_X_St[pi_LayerIdx];
            int ySt = gi_Y_St[pi_LayerIdx] < 0 ? pi_Y : gi_Y_St[pi_LayerIdx];

            DrawItem = new _DrawItem();
            DrawItem.Layer = pi_LayerIdx;
            DrawItem.FloorIndex = floor;
            DrawItem.RoomIndex = Room_SelectedIndex;
            DrawItem.ItemIndex = gi_ItemIndex[pi_LayerIdx, floor];
            DrawItem.Kind = gi_DrawKind;
            DrawItem.ObjectID = gi_ObjectID;
            DrawItem.DrawStatus = gi_DrawStatus;
            DrawItem.X_St = Math.Min(xSt, pi_X);
            DrawItem.Y_St = Math.Min(ySt, pi_Y);
            DrawItem.X_Ed = Math.Max(xSt, pi_X);
            DrawItem.Y_Ed = Math.Max(ySt, pi_Y);
            DrawItem.Width = DrawItem.X_Ed - DrawItem.X_St;
            DrawItem.Height = DrawItem.Y_Ed - DrawItem.Y_St;
            DrawItem.LineColorIdx = gi_LineColorIdx;
            DrawItem.LineWidthIdx = gi_LineWidthIdx;
            DrawItem.LineStyleIdx = gi_LineStyleIdx;
            DrawItem.FillColorIdx = gi_FillColorIdx;
            DrawItem.FillStyleIdx = gi_FillStyleIdx;
            DrawItem.Transparency = gi_Transparency;
            DrawItem.Series = gs_Series ?? "";
            DrawItem.Outdoor_Index = gi_OutdoorIndex;
            DrawItem.HrFlag = gi_HrFlag;
            DrawItem.UnitInfo1 = gi_DrawKind == (int)enum_Draw_Kind.Wiring ? gi_WiringKind : 0;
            DrawItem.sValue1 = DrawItem.sValue2 = DrawItem.sValue3 = "";
            DrawItem._ZahyoList = new List<_Zahyo>();
            // Lines keep their two ends as the first points of their route.
            if (gi_DrawKind == (int)enum_Draw_Kind.Piping || gi_DrawKind == (int)enum_Draw_Kind.Wiring)
            {
                DrawItem._ZahyoList.Add(new _Zahyo { x = xSt, y = ySt });
                if (xSt != pi_X || ySt != pi_Y) DrawItem._ZahyoList.Add(new _Zahyo { x = pi_X, y = pi_Y });
                DrawItem.PointCount = DrawItem._ZahyoList.Count;
            }
            if (gi_DrawKind == (int)enum_DrawItemKind.標題文字)
            {
                DrawItem._TextInfo = g_TextBoxInfo;
                DrawItem._TextInfo.Text_X_St = DrawItem.X_St;
                DrawItem._TextInfo.Text_Y_St = DrawItem.Y_St;
                DrawItem._TextInfo.Text_Width = DrawItem.Width;
                DrawItem._TextInfo.Text_Height = DrawItem.Height;
                DrawItem._TextInfo.Text_ColorIndex = gi_TextColor;
                DrawItem._TextInfo.Text_FrameStyle = gi_TextFrameStyle;
                DrawItem._TextInfo.Text_Alignment = gi_TextAlignment;
                if (DrawItem._TextInfo.Text_Font == null) DrawItem._TextInfo.Text_Font = g_Font;
                Set_D_DrawText(DrawItem);
            }
            if (gi_DrawKind == (int)enum_DrawItemKind.圖片)
            {
                DrawItem._ImageInfo.ImageType = gi_ImageType;
                DrawItem._ImageInfo.X_St = DrawItem.X_St;
                DrawItem._ImageInfo.Y_St = DrawItem.Y_St;
                DrawItem._ImageInfo.Image_File = gs_Image_FileName ?? "";
                DrawItem._ImageInfo.Zoom_Ratio = 1;
                DrawItem._ImageInfo.Image_Ratio = 1;
            }
            gi_ItemIndex[pi_LayerIdx, floor]++;
            Set_D_DrawItem(DrawItem, true);

            if (p_Graphics != null) DrawEndedItem(p_Graphics, DrawItem);
        }

        /// <summary>Draws a newly ended item at the zoom: its route, its frame or its text.</summary>
        private static void DrawEndedItem(Graphics p_Graphics, _DrawItem DrawItem)
        {
            Pen pen;
            get_Pen(DrawItem.LineStyleIdx, DrawItem.LineColorIdx, DrawItem.LineWidthIdx, out pen);
            float z = (float)gd_Zoom;
            if (DrawItem._ZahyoList != null && DrawItem._ZahyoList.Count > 1)
            {
                PointF[] pts = new PointF[DrawItem._ZahyoList.Count];
                for (int i = 0; i < pts.Length; i++) pts[i] = new PointF(DrawItem._ZahyoList[i].x * z, DrawItem._ZahyoList[i].y * z);
                p_Graphics.DrawLines(pen, pts);
            }
            else if (DrawItem.Kind == (int)enum_DrawItemKind.標題文字 && !string.IsNullOrEmpty(DrawItem._TextInfo.Text))
            {
                Brush brush;
                get_Brush(DrawItem._TextInfo.Text_ColorIndex, 255, out brush);
                p_Graphics.DrawString(DrawItem._TextInfo.Text, DrawItem._TextInfo.Text_Font ?? g_Font ?? SystemFonts.DefaultFont, brush, DrawItem.X_St * z, DrawItem.Y_St * z);
            }
            else if (DrawItem.Width > 0 && DrawItem.Height > 0)
            {
                p_Graphics.DrawRectangle(pen, DrawItem.X_St * z, DrawItem.Y_St * z, DrawItem.Width * z, DrawItem.Height * z);
            }
        }

        /// <summary>Keeps the text of an item in its row of the text table (D_DrawText).</summary>
        private static void Set_D_DrawText(_DrawItem DrawItem)
        {
            DataTable dt = Utils._dt_D_DrawText;
            if (dt == null) return;
            DataRow[] rows = dt.Select(string.Format("Layer={0} AND FloorIndex={1} AND RoomIndex={2} AND ItemIndex={3}", DrawItem.Layer, DrawItem.FloorIndex, DrawItem.RoomIndex, DrawItem.ItemIndex));
            DataRow row = rows.Length > 0 ? rows[0] : dt.NewRow();
            Action<string, object> set = (col, value) => { if (dt.Columns.Contains(col)) row[col] = value ?? DBNull.Value; };
            set("Layer", DrawItem.Layer);
            set("FloorIndex", DrawItem.FloorIndex);
            set("RoomIndex", DrawItem.RoomIndex);
            set("ItemIndex", DrawItem.ItemIndex);
            set("Kind", DrawItem.Kind);
            set("Delete", DrawItem.Delete);
            _TextBox t = DrawItem._TextInfo;
            set("Text", t.Text ?? "");
            set("Text_X_St", t.Text_X_St);
            set("Text_Y_St", t.Text_Y_St);
            set("Text_Width", t.Text_Width);
            set("Text_Height", t.Text_Height);
            set("Text_FrameColor", t.Text_FrameColor);
            set("Text_FrameStyle", t.Text_FrameStyle);
            set("Text_ColorIndex", t.Text_ColorIndex);
            set("Text_Alignment", t.Text_Alignment);
            if (t.Text_Font != null)
            {
                set("Font_Name", t.Text_Font.Name);
                set("Font_Size", t.Text_Font.Size);
                set("Font_Style", (int)t.Text_Font.Style);
            }
            if (rows.Length == 0) dt.Rows.Add(row);
        }
        #endregion

        #region << routes of pipes and wires >>
        /// <summary>
        /// The route of a wire between two items: from the centre of the first across and then
        /// down or up to the centre of the second (one bend, none when they line up). False when
        /// either item is not drawn (Kind 0) or both stand at the same place.
        /// </summary>
        public static bool drawAutoWiring(_DrawItem WiringItem, _DrawItem FromItem, _DrawItem ToItem, out List<_Zahyo> ZahyoList)
        {
            ZahyoList = new List<_Zahyo>();
            if (FromItem.Kind == 0 || ToItem.Kind == 0) return false;
            _Zahyo from = new _Zahyo { x = (FromItem.X_St + FromItem.X_Ed) / 2, y = (FromItem.Y_St + FromItem.Y_Ed) / 2 };
            _Zahyo to = new _Zahyo { x = (ToItem.X_St + ToItem.X_Ed) / 2, y = (ToItem.Y_St + ToItem.Y_Ed) / 2 };
            if (from.x == to.x && from.y == to.y) return false;
            ZahyoList.Add(from);
            SetPipingZahyo(WiringItem, ZahyoList, from.x, from.y, to.x, to.y, FromItem.ItemIndex, ToItem.ItemIndex);
            return true;
        }

        /// <summary>
        /// Adds the points of a pipe from (pi_X1, pi_Y1) to (pi_X2, pi_Y2) to its route: pipes run
        /// across and then up or down, so a bend is added where the two points differ in both
        /// directions. pi_FromIdx / pi_ToIdx are the items at the ends (-1: none).
        /// </summary>
        public static void SetPipingZahyo(_DrawItem DrawItem, List<_Zahyo> ZahyoList, int pi_X1, int pi_Y1, int pi_X2, int pi_Y2, int pi_FromIdx, int pi_ToIdx)
        {
            if (ZahyoList == null) return;
            if (ZahyoList.Count == 0) ZahyoList.Add(new _Zahyo { x = pi_X1, y = pi_Y1 });
            if (pi_X1 != pi_X2 && pi_Y1 != pi_Y2) ZahyoList.Add(new _Zahyo { x = pi_X2, y = pi_Y1 });
            if (pi_X1 != pi_X2 || pi_Y1 != pi_Y2) ZahyoList.Add(new _Zahyo { x = pi_X2, y = pi_Y2 });
        }

        /// <summary>
        /// True while the route may take more points: false once its last point repeats the one
        /// before (a second click on the same place ends the line, as a double-click does).
        /// </summary>
        public static bool CheckZahyoList(List<_Zahyo> ZahyoList)
        {
            if (ZahyoList == null || ZahyoList.Count < 2) return true;
            _Zahyo last = ZahyoList[ZahyoList.Count - 1];
            _Zahyo before = ZahyoList[ZahyoList.Count - 2];
            return last.x != before.x || last.y != before.y;
        }

        /// <summary>
        /// The pipe's length (make_PipeLength, from the floor's scale) written as its label: a
        /// pipe explanation item (Kind 11) whose Detail is the pipe, placed at the middle of the
        /// pipe's longest stretch. A new label takes the layer's next item number; with
        /// pb_IndexUp false the counter is left for the caller to move on.
        /// </summary>
        public static void drawPipingLength(_DrawItem DrawItem, out _DrawItem NewDrawItem, bool pb_IndexUp = true)
        {
            NewDrawItem = DrawItem;
            if (DrawItem._ZahyoList == null || DrawItem._ZahyoList.Count < 2) return;
            bool vertical, right, down;
            string text = make_PipeLength(DrawItem, out vertical, out right, out down, out NewDrawItem);
            if (text == "") return;

            List<_Zahyo> z = DrawItem._ZahyoList;
            int best = 1;
            double bestLength = -1;
            for (int i = 1; i < z.Count; i++)
            {
                double len = Math.Sqrt(Math.Pow(z[i].x - z[i - 1].x, 2) + Math.Pow(z[i].y - z[i - 1].y, 2));
                if (len > bestLength) { bestLength = len; best = i; }
            }
            int midX = (z[best].x + z[best - 1].x) / 2;
            int midY = (z[best].y + z[best - 1].y) / 2;
            SizeF size = get_StringSize(text);

            _DrawItem label;
            DataRow[] rows = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND Detail={3} AND Delete=0",
                DrawItem.Layer, DrawItem.FloorIndex, (int)enum_DrawItemKind.配管說明, DrawItem.ItemIndex));
            if (rows.Length > 0)
            {
                label = ReadDrawItem(rows[0]);
            }
            else
            {
                label = new _DrawItem();
                label.Layer = DrawItem.Layer;
                label.FloorIndex = DrawItem.FloorIndex;
                label.RoomIndex = DrawItem.RoomIndex;
                label.ItemIndex = gi_ItemIndex[DrawItem.Layer, DrawItem.FloorIndex];
                if (pb_IndexUp) gi_ItemIndex[DrawItem.Layer, DrawItem.FloorIndex]++;
                label.Kind = (int)enum_DrawItemKind.配管說明;
                label.Detail = DrawItem.ItemIndex;
                label.Series = DrawItem.Series ?? "";
                label.Outdoor_Index = DrawItem.Outdoor_Index;
                label.HrFlag = DrawItem.HrFlag;
                label.Transparency = 255;
                label.sValue1 = label.sValue2 = label.sValue3 = "";
            }
            label.DrawStatus = 1;
            label.Width = size.Width;
            label.Height = size.Height;
            label.X_St = midX - (int)(size.Width / 2);
            label.Y_St = vertical ? midY : midY - (int)size.Height - 2;
            label.X_Ed = label.X_St + (int)size.Width;
            label.Y_Ed = label.Y_St + (int)size.Height;
            label._TextInfo.Text = text;
            label._TextInfo.Text_Width = size.Width;
            label._TextInfo.Text_Height = size.Height;
            label._TextInfo.Text_X_St = label.X_St;
            label._TextInfo.Text_Y_St = label.Y_St;
            label._TextInfo.Text_FrameStyle = -1;
            label._TextInfo.Text_ColorIndex = (int)enum_Pen_color.Black;
            label._TextInfo.Text_Font = g_Font ?? SystemFonts.DefaultFont;
            Set_D_DrawItem(label, true);
            Set_D_DrawText(label);
        }

        /// <summary>
        /// After the floor's scale changed: the length of every pipe on the floor worked out anew
        /// and its label written (the length kept by hand, iValue2 other than 0, stays). With
        /// pb_Undo the former state of each pipe is kept for undo first.
        /// </summary>
        public static void Set_All_Length_Label(PictureBox pictureBoxDraw, bool pb_Undo)
        {
            if (Utils._dt_D_DrawItem == null) return;
            DataView dv = new DataView(Utils._dt_D_DrawItem);
            dv.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND Delete=0", gi_LayerIdx, Floor_SelectedIndex, (int)enum_Draw_Kind.Piping);
            List<_DrawItem> pipes = new List<_DrawItem>();
            for (int i = 0; i < dv.Count; i++)
            {
                _DrawItem pipe;
                get_ViewDrawItem(dv, i, out pipe);
                pipes.Add(pipe);
            }
            foreach (_DrawItem p in pipes)
            {
                _DrawItem pipe = p;
                if (pipe._ZahyoList == null || pipe._ZahyoList.Count < 2)
                {
                    // A pipe read back without its route keeps its ends as one stretch.
                    pipe._ZahyoList = new List<_Zahyo> { new _Zahyo { x = pipe.X_St, y = pipe.Y_St }, new _Zahyo { x = pipe.X_Ed, y = pipe.Y_Ed } };
                }
                if (pb_Undo) set_UndoInfo(pipe);
                _DrawItem updated;
                drawPipingLength(pipe, out updated, true);
            }
            if (pictureBoxDraw != null) pictureBoxDraw.Invalidate();
        }

        /// <summary>
        /// Resizes a terminal item to the rectangle of its new corners (pd_Path rows 0 and 3,
        /// screen pixels) and moves its labels (Kind 10, Detail = the item) so that each keeps its
        /// place relative to the item, scaled from the item's former size (pf_OrgW, pf_OrgH).
        /// pi_PointIndex is the handle that was dragged; with pb_Undo the former state is kept
        /// for undo.
        /// </summary>
        public static void Move_Terminal_Label(_DrawItem DrawItem, double[,] pd_Path, float pf_OrgW, float pf_OrgH, int pi_X_Ed, int pi_Y_Ed, int pi_PointIndex, bool pb_Undo)
        {
            if (pb_Undo) set_UndoInfo(DrawItem);
            int oldX = DrawItem.X_St, oldY = DrawItem.Y_St;
            int x1 = (int)(Math.Min(pd_Path[0, 0], pd_Path[3, 0]) / gd_Zoom);
            int y1 = (int)(Math.Min(pd_Path[0, 1], pd_Path[3, 1]) / gd_Zoom);
            int x2 = (int)(Math.Max(pd_Path[0, 0], pd_Path[3, 0]) / gd_Zoom);
            int y2 = (int)(Math.Max(pd_Path[0, 1], pd_Path[3, 1]) / gd_Zoom);
            if (x2 <= x1 || y2 <= y1) return;
            DrawItem.X_St = x1;
            DrawItem.Y_St = y1;
            DrawItem.X_Ed = x2;
            DrawItem.Y_Ed = y2;
            DrawItem.Width = x2 - x1;
            DrawItem.Height = y2 - y1;
            Set_D_DrawItem(DrawItem, true);

            double rx = pf_OrgW > 0 ? DrawItem.Width / pf_OrgW : 1.0;
            double ry = pf_OrgH > 0 ? DrawItem.Height / pf_OrgH : 1.0;
            DataView dv = new DataView(Utils._dt_D_DrawItem);
            dv.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND Detail={3} AND Delete=0", DrawItem.Layer, DrawItem.FloorIndex, (int)enum_Draw_Kind.Label, DrawItem.ItemIndex);
            List<_DrawItem> labels = new List<_DrawItem>();
            for (int i = 0; i < dv.Count; i++)
            {
                _DrawItem label;
                get_ViewDrawItem(dv, i, out label);
                labels.Add(label);
            }
            foreach (_DrawItem l in labels)
            {
                _DrawItem label = l;
                int w = label.X_Ed - label.X_St, h = label.Y_Ed - label.Y_St;
                label.X_St = x1 + (int)Math.Round((label.X_St - oldX) * rx);
                label.Y_St = y1 + (int)Math.Round((label.Y_St - oldY) * ry);
                label.X_Ed = label.X_St + w;
                label.Y_Ed = label.Y_St + h;
                Set_D_DrawItem(label, true);
            }
        }
        #endregion

        #region << grid, kinds, pictures, lists >>
        /// <summary>The grid of the drawing (gi_Grid_Width drawing units apart, at the zoom) when the grid is on.</summary>
        public static void drawGridLine(Graphics p_Graphics, PictureBox pictureBoxDraw)
        {
            if (gi_Grid_OnOff == 0 || gi_Grid_Width <= 0 || pictureBoxDraw == null) return;
            float step = (float)(gi_Grid_Width * gd_Zoom);
            if (step < 4) return;
            using (Pen pen = new Pen(Color.FromArgb(80, Color.Gray), 1F))
            {
                pen.DashStyle = DashStyle.Dot;
                for (float x = step; x < pictureBoxDraw.Width; x += step) p_Graphics.DrawLine(pen, x, 0, x, pictureBoxDraw.Height);
                for (float y = step; y < pictureBoxDraw.Height; y += step) p_Graphics.DrawLine(pen, 0, y, pictureBoxDraw.Width, y);
            }
        }

        /// <summary>
        /// Size kind of a pipe by what it joins (enum_PipeSize): A from an outdoor unit, B between
        /// branches, C from a branch to an indoor unit, D from an RB unit to an indoor unit, E from
        /// a branch to an RB unit, F between outdoor modules.
        /// </summary>
        public static int getPipeSizeKind(_DrawItem FromItem, _DrawItem ToItem)
        {
            Func<int, string> role = kind =>
            {
                switch (kind)
                {
                    case (int)enum_Draw_Kind.Outdoor:
                    case (int)enum_Draw_Kind.ML_Unit:
                        return "O";
                    case (int)enum_Draw_Kind.Indoor:
                    case (int)enum_Draw_Kind.Indoor_AHU:
                    case (int)enum_Draw_Kind.AirHandUnit:
                    case (int)enum_Draw_Kind.DXK_Indoor:
                        return "I";
                    case (int)enum_Draw_Kind.RBunit:
                    case (int)enum_Draw_Kind.RB:
                        return "R";
                    case (int)enum_Draw_Kind.SeparationOUB:
                        return "M";
                    default:
                        return "B";
                }
            };
            string a = role(FromItem.Kind), b = role(ToItem.Kind);
            string pair = string.CompareOrdinal(a, b) <= 0 ? a + b : b + a;
            if (pair == "MM" || pair == "MO" || pair == "OO") return (int)enum_PipeSize.Size_F;
            if (pair.Contains("O")) return (int)enum_PipeSize.Size_A;
            if (pair == "IR") return (int)enum_PipeSize.Size_D;
            if (pair == "BR") return (int)enum_PipeSize.Size_E;
            if (pair.Contains("I")) return (int)enum_PipeSize.Size_C;
            return (int)enum_PipeSize.Size_B;
        }

        /// <summary>
        /// Kinds of the items a line of the kind may start or end on: a pipe (50) on the units,
        /// branches, headers and joints of the refrigerant circuit, a wire (60) on the units,
        /// controllers, converters, boxes, amplifiers and power boards.
        /// </summary>
        public static void set_Connection_Object_List(int pi_DrawKind, out List<int> ConnectKinds)
        {
            ConnectKinds = new List<int>();
            enum_Draw_Kind[] units = { enum_Draw_Kind.Outdoor, enum_Draw_Kind.Indoor, enum_Draw_Kind.Indoor_AHU, enum_Draw_Kind.AirHandUnit,
                enum_Draw_Kind.RBunit, enum_Draw_Kind.RB, enum_Draw_Kind.ML_Unit, enum_Draw_Kind.DXK_Indoor, enum_Draw_Kind.OtherFloor };
            foreach (enum_Draw_Kind k in units) ConnectKinds.Add((int)k);
            if (pi_DrawKind == (int)enum_Draw_Kind.Piping)
            {
                enum_Draw_Kind[] piping = { enum_Draw_Kind.Header2P, enum_Draw_Kind.Separation2P, enum_Draw_Kind.Separation3P, enum_Draw_Kind.Header3P,
                    enum_Draw_Kind.SeparationOUB, enum_Draw_Kind.BranchFitting, enum_Draw_Kind.T2_P, enum_Draw_Kind.DXK_EEV, enum_Draw_Kind.DXK_Sep, enum_Draw_Kind.PSK };
                foreach (enum_Draw_Kind k in piping) ConnectKinds.Add((int)k);
            }
            else if (pi_DrawKind == (int)enum_Draw_Kind.Wiring)
            {
                enum_Draw_Kind[] wiring = { enum_Draw_Kind.Controller, enum_Draw_Kind.Remote_Controller, enum_Draw_Kind.Convertor, enum_Draw_Kind.NW_Convertor,
                    enum_Draw_Kind.JunctionBox, enum_Draw_Kind.Signal_Amplifire, enum_Draw_Kind.DXK_Ctrl };
                foreach (enum_Draw_Kind k in wiring) ConnectKinds.Add((int)k);
                ConnectKinds.Add(KindPowerBoard);
            }
        }

        /// <summary>Kind of a placed power board item (its ObjectID is the board's number).</summary>
        private const int KindPowerBoard = 66;

        /// <summary>
        /// The picture of a file, read into memory so that the file stays free (the base's PDF
        /// pages are turned into picture files first). Null when the file is missing or no picture.
        /// </summary>
        public static Image CreateImage(string ps_Path)
        {
            if (string.IsNullOrEmpty(ps_Path) || !File.Exists(ps_Path)) return null;
            try
            {
                using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(ps_Path)))
                using (Image img = Image.FromStream(ms))
                {
                    return new Bitmap(img);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>The list of units on the selected page of the layout tabs (null when the page holds none).</summary>
        public static ListView get_Active_ListView(TabControl tabControl_Layout)
        {
            TabPage page = tabControl_Layout == null ? null : tabControl_Layout.SelectedTab;
            if (page == null) return null;
            foreach (Control control in page.Controls)
            {
                if (control is ListView) return (ListView)control;
            }
            return null;
        }
        #endregion
    }
}
