/*
 * Builds an output of one or more floors: Do picks the floors by FloorIndex, renders each with
 * DrawFloor and lists its units with FloorUnits, then passes the same list to WriteExcel and/or
 * WritePdf. The caller sets the public flags, the image lists and the layout tab control before
 * calling Do. DrawFloor temporarily changes the shared Common.Floor_SelectedIndex and
 * Common.gd_Zoom so the drawing routines render the target floor at zoom 1, and restores them
 * afterwards. Do owns every bitmap and disposes them only after both writers have finished.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using ClosedXML.Excel;

namespace Inst_Draw.Module
{
    /// <summary>
    /// The drawing's output (FormMain's Output button): each floor chosen (all, or the selected one)
    /// drawn on its paper as a picture — base picture, the drawn items and the placed units — with
    /// the list of its units (all systems, or the active one), written as an Excel book (a sheet per
    /// floor, ClosedXML) and a PDF (a page per floor, iTextSharp) into the folder given.
    /// </summary>
    public class OutputReport
    {
        /// <summary>File names of the output in the folder.</summary>
        public const string ExcelFileName = "Inst_Draw.xlsx";
        public const string PdfFileName = "Inst_Draw.pdf";

        /// <summary>
        /// Only the folder is kept from the constructor's arguments; po_Form is not stored.
        /// </summary>
        private readonly string folder;

        public bool isOutputExcel;
        public bool isOutputPDF;
        /// <summary>
        /// isCheckAllFloor picks the floors to output; isCheckAllRefrigerant applies to both the
        /// drawing and the unit list.
        /// </summary>
        public bool isCheckAllFloor;
        public bool isCheckAllRefrigerant;
        public bool isWriteFrame;
        public bool isWriteModelInfo;
        public bool isActualSize;
        public Dictionary<string, int> dictUnitImage = new Dictionary<string, int>();
        /// <summary>
        /// May be null: DrawFloor then skips the drawn items, ActiveSystem finds no active system,
        /// and drawDrawUnit gets a new empty TabControl.
        /// </summary>
        public TabControl tabControl_Layout;
        public ImageList imageListDraw;
        public Dictionary<string, Image> dictActualImage = new Dictionary<string, Image>();

        /// <summary>The output of the drawing screen po_Form into the folder ps_Folder.</summary>
        public OutputReport(FormMain po_Form, string ps_Folder)
        {
            folder = ps_Folder;
        }

        /// <summary>One floor's output: its name, its drawing and its units.</summary>
        private class FloorOutput
        {
            public string Name;
            public Bitmap Picture;
            public DataTable Units;
        }

        /// <summary>Writes the chosen outputs; false when there was nothing to write or writing failed.</summary>
        public bool Do()
        {
            // Returns before anything is drawn when neither format is wanted.
            if (!isOutputExcel && !isOutputPDF) return false;
            List<FloorOutput> floors = new List<FloorOutput>();
            try
            {
                DrawUnit drawUnit = new DrawUnit();
                // An empty filter with sort "FloorIndex" returns every floor row in ascending
                // order, so sheets and pages come in floor order.
                foreach (DataRow row in Utils._dt_D_FloorDraw.Select("", "FloorIndex"))
                {
                    int floor = Convert.ToInt32(row["FloorIndex"]);
                    // Common.Floor_SelectedIndex is read here while it still holds the user's
                    // floor; DrawFloor changes it and puts it back for each floor.
                    if (!isCheckAllFloor && floor != Common.Floor_SelectedIndex) continue;
                    floors.Add(new FloorOutput
                    {
                        Name = row["FloorName"].ToString(),
                        Picture = DrawFloor(drawUnit, row),
                        Units = FloorUnits(drawUnit, floor),
                    });
                }
                // No matching floor means no file is written and the result is false.
                if (floors.Count == 0) return false;
                if (isOutputExcel) WriteExcel(floors, Path.Combine(folder, ExcelFileName));
                if (isOutputPDF) WritePdf(floors, Path.Combine(folder, PdfFileName));
                return true;
            }
            catch (Exception ex)
            {
                Utils.ShowExceptionMessage(ex);
                return false;
            }
            finally
            {
                // Runs whether writing succeeded or threw, and after both writers have read the
                // pictures.
                foreach (FloorOutput f in floors) f.Picture.Dispose();
            }
        }

        /// <summary>The series and outdoor number of the active system of the layout lists ("" / -1 when there is none).</summary>
        private void ActiveSystem(DrawUnit drawUnit, out string series, out int outdoorIndex)
        {
            series = "";
            outdoorIndex = -1;
            ListView lvw = tabControl_Layout == null ? null : drawUnit.get_Active_ListView(tabControl_Layout);
            if (lvw == null) return;
            foreach (ListViewItem item in lvw.Items)
            {
                // Only items with image index 2 count. The tag is split on '|', with field 1 as
                // the series and field 2 as the outdoor number, so "x|S1|3" gives "S1" and 3. The
                // loop does not stop at the first match, so the last matching item wins.
                if (item.ImageIndex != 2) continue;
                string[] tag = item.Tag.ToString().Split('|');
                series = tag[1];
                outdoorIndex = Convert.ToInt32(tag[2]);
            }
        }

        /// <summary>The floor drawn at zoom 1 on its paper (at least the size of its base picture).</summary>
        private Bitmap DrawFloor(DrawUnit drawUnit, DataRow floorRow)
        {
            int floor = Convert.ToInt32(floorRow["FloorIndex"]);
            // Any nonzero size or direction becomes 1, so both can index PictSizeDirect.
            // Resolution is clamped to 0..2, so 5 becomes 2 and -1 becomes 0.
            int size = Cnvrt(floorRow, "Picture_Size", Common.gi_Pict_Size) == 0 ? 0 : 1;
            int direction = Cnvrt(floorRow, "Picture_Direction", Common.gi_Pict_Direction) == 0 ? 0 : 1;
            int resolution = Math.Max(0, Math.Min(2, Cnvrt(floorRow, "Picture_Resolution", Common.gi_Pict_Resolution)));
            // Only the paper size in millimetres is rounded up. Multiplying by the resolution
            // entry and dividing by 25.4 mm per inch gives pixels, and Convert.ToInt32 rounds to
            // the nearest whole number. For example, 297 and 150 give 44550 / 25.4 = 1753.9, which
            // becomes 1754.
            int width = Convert.ToInt32(Math.Ceiling(FormMain.PictSizeDirect[size, direction, 0]) * FormMain.PictResolution[resolution] / 25.4);
            int height = Convert.ToInt32(Math.Ceiling(FormMain.PictSizeDirect[size, direction, 1]) * FormMain.PictResolution[resolution] / 25.4);

            Image baseImage = null;
            string baseFile = floorRow["FloorImageFile"].ToString();
            if (baseFile != "")
            {
                string path = Path.Combine(Utils.getProjectInstImagePath(), baseFile);
                if (File.Exists(path))
                {
                    baseImage = Image.FromFile(path);
                    // The bitmap grows to fit a larger base picture, which is drawn at its own
                    // pixel size from the top-left corner without scaling.
                    width = Math.Max(width, baseImage.Width);
                    height = Math.Max(height, baseImage.Height);
                }
            }

            Bitmap bmp = new Bitmap(width, height);
            // These shared values are saved because the drawing routines read the current floor
            // and zoom from them.
            int keepFloor = Common.Floor_SelectedIndex;
            double keepZoom = Common.gd_Zoom;
            Common.Floor_SelectedIndex = floor;
            Common.gd_Zoom = 1;
            try
            {
                using (Graphics g = Graphics.FromImage(bmp))
                using (PictureBox pb = new PictureBox())
                using (Label label = new Label())
                {
                    g.Clear(Color.White);
                    if (baseImage != null) g.DrawImage(baseImage, 0, 0, baseImage.Width, baseImage.Height);
                    pb.Size = bmp.Size;
                    // The PictureBox only carries bmp while RedrawItem runs. It is cleared again
                    // at 150, so bmp is no longer held by a control that is about to be disposed.
                    pb.Image = bmp;
                    if (tabControl_Layout != null && tabControl_Layout.TabCount > 0)
                    {
                        for (int layer = 0; layer < Common.gi_DisplayLayer.Length; layer++)
                        {
                            // Layers whose display entry is 0 are skipped; every other layer is
                            // redrawn at scale 1.0.
                            if (Common.gi_DisplayLayer[layer] == 0) continue;
                            DrawClass.RedrawItem(1, layer, pb, g, bmp, 1.0, label, tabControl_Layout, false, false);
                        }
                    }
                    pb.Image = null;
                    // Passes 0 when all systems are wanted and 1 otherwise.
                    drawUnit.drawDrawUnit(g, dictUnitImage, imageListDraw ?? new ImageList(), 1.0, tabControl_Layout ?? new TabControl(),
                        isCheckAllRefrigerant ? 0 : 1, isWriteModelInfo, isActualSize, dictActualImage);
                    if (isWriteFrame)
                    {
                        using (Pen pen = new Pen(Color.Black, 3))
                        using (Font font = new Font(FontFamily.GenericSansSerif, 14f))
                        {
                            // The frame is inset 10 px. For a 1754x1240 picture and an 80x22
                            // title, the title box sits at (1634,1188) with size 100x32, which is
                            // 10 px inside the frame's bottom-right corner.
                            g.DrawRectangle(pen, 10, 10, width - 20, height - 20);
                            string title = floorRow["FloorName"].ToString();
                            SizeF textSize = g.MeasureString(title, font);
                            RectangleF box = new RectangleF(width - 20 - textSize.Width - 20, height - 20 - textSize.Height - 10, textSize.Width + 20, textSize.Height + 10);
                            g.DrawRectangle(pen, box.X, box.Y, box.Width, box.Height);
                            g.DrawString(title, font, Brushes.Black, box.X + 10, box.Y + 5);
                        }
                    }
                }
            }
            finally
            {
                // Restored in finally so a failed drawing cannot leave the screen on another floor
                // or zoom.
                Common.Floor_SelectedIndex = keepFloor;
                Common.gd_Zoom = keepZoom;
                if (baseImage != null) baseImage.Dispose();
            }
            return bmp;
        }

        /// <summary>
        /// Returns the default when the column is absent or null; otherwise Convert.ToInt32 is
        /// used, which throws on non-numeric text.
        /// </summary>
        private static int Cnvrt(DataRow row, string column, int pi_Default)
        {
            if (!row.Table.Columns.Contains(column) || row[column] == DBNull.Value) return pi_Default;
            return Convert.ToInt32(row[column]);
        }

        /// <summary>The units placed on the floor (of the active system unless all are asked): series, system, unit, model.</summary>
        private DataTable FloorUnits(DrawUnit drawUnit, int floor)
        {
            DataTable units = new DataTable("Units");
            units.Columns.Add("Series");
            units.Columns.Add("System");
            units.Columns.Add("Unit");
            units.Columns.Add("Model");
            // With no active system (-1), no system filter is added, so every unit on the floor is
            // listed even when all systems were not asked for.
            ActiveSystem(drawUnit, out string activeSeries, out int activeOutdoor);
            // Keeps only undeleted outdoor and indoor items on the wiring layer of this floor.
            string filter = string.Format("Layer={0} AND FloorIndex={1} AND Delete=0 AND (Kind={2} OR Kind={3})",
                (int)LayerNo.WiringLayer, floor, (int)enum_Draw_Kind.Outdoor, (int)enum_Draw_Kind.Indoor);
            if (!isCheckAllRefrigerant && activeOutdoor != -1)
                filter += string.Format(" AND Series={0} AND Outdoor_Index={1}", Utils.StringAdd(activeSeries), activeOutdoor);
            // The sort keeps each system's units together, with outdoor before indoor or the
            // reverse depending on the Kind values.
            foreach (DataRow row in Utils._dt_D_DrawItem.Select(filter, "Series, Outdoor_Index, Kind, ObjectID"))
            {
                // The system name comes from the first outdoor row whose Series and Outdr_Index
                // match, and is empty when none match. sValue3 fills Unit and sValue2 fills Model.
                DataRow[] outdoor = drawUnit.dView_D_Outdoor.Table.Select(string.Format("Series={0} AND Outdr_Index={1}",
                    Utils.StringAdd(row["Series"].ToString()), row["Outdoor_Index"]));
                units.Rows.Add(row["Series"], outdoor.Length > 0 ? outdoor[0]["Outdr_UName"] : "", row["sValue3"], row["sValue2"]);
            }
            return units;
        }

        /// <summary>
        /// Both writers embed the drawing as PNG bytes produced here.
        /// </summary>
        private static byte[] Png(Bitmap bmp)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                bmp.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        /// <summary>A sheet per floor: the unit list from A1, the drawing under it.</summary>
        private static void WriteExcel(List<FloorOutput> floors, string path)
        {
            using (XLWorkbook book = new XLWorkbook())
            {
                List<string> names = new List<string>();
                foreach (FloorOutput f in floors)
                {
                    string name = SheetName(f.Name, names);
                    IXLWorksheet ws = book.Worksheets.Add(name);
                    // Column names go in row 1 and values from row 2, all written as text.
                    for (int c = 0; c < f.Units.Columns.Count; c++) ws.Cell(1, c + 1).Value = f.Units.Columns[c].ColumnName;
                    for (int r = 0; r < f.Units.Rows.Count; r++)
                        for (int c = 0; c < f.Units.Columns.Count; c++)
                            ws.Cell(r + 2, c + 1).Value = f.Units.Rows[r][c].ToString();
                    ws.Columns(1, f.Units.Columns.Count).AdjustToContents();
                    using (MemoryStream ms = new MemoryStream(Png(f.Picture)))
                    {
                        // The picture starts one blank row below the list: with 4 units, the data
                        // fills rows 2–5, row 6 stays blank and the picture goes at A7. It is
                        // shown at half its pixel size.
                        ws.AddPicture(ms).MoveTo(ws.Cell(f.Units.Rows.Count + 3, 1)).WithSize(f.Picture.Width / 2, f.Picture.Height / 2);
                    }
                }
                book.SaveAs(path);
            }
        }

        private static string SheetName(string floorName, List<string> used)
        {
            string name = floorName;
            // Replaces the characters Excel forbids in sheet names.
            foreach (char ch in new[] { ':', '\\', '/', '?', '*', '[', ']' }) name = name.Replace(ch, '_');
            if (name == "") name = "Floor";
            // Cutting to 28 characters leaves room in Excel's 31-character limit for a suffix such
            // as "_2".
            if (name.Length > 28) name = name.Substring(0, 28);
            string unique = name;
            // Repeated names get _2, _3 and so on: two floors named "1F" become "1F" and "1F_2".
            for (int i = 2; used.Contains(unique); i++) unique = name + "_" + i;
            used.Add(unique);
            return unique;
        }

        /// <summary>A page per floor (landscape A4): the floor's name, its drawing fitted above its unit list.</summary>
        private static void WritePdf(List<FloorOutput> floors, string path)
        {
            // FileMode.Create replaces any existing file at the path.
            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                // A landscape A4 page with 20 pt margins on every side.
                iTextSharp.text.Document pdf = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4.Rotate(), 20, 20, 20, 20);
                // The writer is attached before Open so that everything added goes to fs.
                iTextSharp.text.pdf.PdfWriter.GetInstance(pdf, fs);
                pdf.Open();
                bool first = true;
                foreach (FloorOutput f in floors)
                {
                    // Every floor after the first starts on a new page.
                    if (!first) pdf.NewPage();
                    first = false;
                    pdf.Add(new iTextSharp.text.Paragraph(f.Name));
                    iTextSharp.text.Image img = iTextSharp.text.Image.GetInstance(Png(f.Picture));
                    // The drawing takes the room the title and the unit list (about 18 pt a row) leave.
                    float listHeight = 18f * (f.Units.Rows.Count + 1) + 40f;
                    // Example: a landscape A4 page is 842x595 pt. With 3 units, listHeight is
                    // 18*4+40=112, so the image fits within 802x403. With 20 units, the height
                    // would be 97, so the 100 pt floor applies.
                    img.ScaleToFit(pdf.PageSize.Width - 40, Math.Max(100f, pdf.PageSize.Height - 80 - listHeight));
                    pdf.Add(img);
                    // The table has one column per unit column, and cells are added header-first;
                    // the table wraps them into rows by the column count.
                    iTextSharp.text.pdf.PdfPTable table = new iTextSharp.text.pdf.PdfPTable(f.Units.Columns.Count);
                    table.WidthPercentage = 100;
                    foreach (DataColumn col in f.Units.Columns) table.AddCell(col.ColumnName);
                    foreach (DataRow row in f.Units.Rows)
                        foreach (object value in row.ItemArray) table.AddCell(value.ToString());
                    pdf.Add(table);
                }
                // Closing finishes the document while the file stream is still open.
                pdf.Close();
            }
        }
    }
}
