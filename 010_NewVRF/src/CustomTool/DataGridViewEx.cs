/*
 * DataGridViewEx is a grid with a fixed layout. It clears its selection when focus leaves it, sets
 * each row's back color just before painting, raises ValueChanged after any cell value changes,
 * and never shows the default data-error dialog. DataGridViewIndoorColumn and
 * DataGridViewIndoorCell draw a square picture, taken from another column of the same row,
 * followed by the cell's text. To do this, the cell writes the row index into the column, then
 * calls getImage, which loads _btmap. So the column's _rowIdx and _btmap are scratch state,
 * rewritten for each cell that is painted.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;


namespace NewVRF.CustomTool
{
    public class DataGridViewEx : DataGridView
    {
        /// <summary>
        /// When true, OnPaint colors rows by their "Enabled" cell. It is false by default and can
        /// only be written, through IsSetBackColr.
        /// </summary>
        private bool _isSetBackColr = false;

        private bool _autoFocusOut = true;
        private bool _isSetColor = true;
        public DataGridViewEx()
        {
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.AllowUserToResizeColumns = false;
            this.AllowUserToResizeRows = false;
            this.AutoGenerateColumns = false;
            this.RowHeadersVisible = false;
            this.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            // EditOnEnter starts editing as soon as a cell gets focus, so a single click begins an
            // edit.
            this.EditMode = DataGridViewEditMode.EditOnEnter;

            this.ColumnHeadersDefaultCellStyle = new DataGridViewCellStyle();
            this.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
            this.ColumnHeadersDefaultCellStyle.BackColor = Color.LightGray;
        }
        /// <summary>
        /// 離開控制項時是否自動清除選取，true表示清除，false表示保留
        /// </summary>
        [Browsable(true)]
        public bool AutoFocusOut
        {
            get
            {
                return _autoFocusOut;
            }
            set
            {
                _autoFocusOut = value;
            }
        }
        /// <summary>
        /// 是否啟用讓DataGridView顯示不同的奇偶列背景色
        /// </summary>
        [Browsable(true)]
        public bool IsSetColor
        {
            get
            {
                return _isSetColor;
            }
            set
            {
                _isSetColor = value;
            }
        }
        /// <summary>
        /// 是否啟用讓DataGridView用 Enabled值來判斷背景色
        /// </summary>
        public bool IsSetBackColr
        {
            set { _isSetBackColr = value; }
        }

        protected override void OnLeave(System.EventArgs e)
        {
            base.OnLeave(e);
            // ClearSelection runs after base.OnLeave, so Leave handlers still see the selection.
            if (AutoFocusOut == true)
                ClearSelection();
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // Row styles are set before base.OnPaint, so this same paint pass already uses them.
            if (_isSetColor == true)
            {
                for (int i = 0; i < Rows.Count; i++)
                {
                    DataGridViewRow tempRow = Rows[i];
                    // In this mode every row needs a column named "Enabled" with a non-null value.
                    // "1" gives yellow, "-1" gives light gray, and any other value falls back to
                    // striping. For example, row 3 with "0" is odd, so it gets the 237 gray.
                    if (_isSetBackColr == true)
                    {
                        if (tempRow.Cells["Enabled"].Value.ToString() == "1")
                        {
                            tempRow.DefaultCellStyle.BackColor = Color.Yellow;
                            // A cell's own style overrides the row's default, so the first cell
                            // keeps the grid's default color instead of yellow. That cell style
                            // stays set in later paints.
                            tempRow.Cells[0].Style.BackColor = DefaultCellStyle.BackColor;
                        }
                        else if (tempRow.Cells["Enabled"].Value.ToString() == "-1")
                        {
                            tempRow.DefaultCellStyle.BackColor = Color.LightGray;
                        }
                        else
                        {
                            // Even indices (0, 2, ...) take the grid default and odd ones take RGB
                            // 237,237,237. For example, row 0 is default and row 1 is gray.
                            if (i % 2 == 0)
                            {
                                tempRow.DefaultCellStyle.BackColor = DefaultCellStyle.BackColor;
                            }
                            else
                            {
                                tempRow.DefaultCellStyle.BackColor = Color.FromArgb(237, 237, 237);
                                tempRow.Cells[0].Style.BackColor = DefaultCellStyle.BackColor;
                            }
                        }
                    }
                    else
                    {
                        // Same striping as above, used when "Enabled" is ignored.
                        if (i % 2 == 0)
                        {
                            tempRow.DefaultCellStyle.BackColor = DefaultCellStyle.BackColor;
                        }
                        else
                        {
                            tempRow.DefaultCellStyle.BackColor = Color.FromArgb(237, 237, 237);
                        }
                    }
                }
            }
            base.OnPaint(e);
        }

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(e);
            // Fires for every cell value change, with this grid as sender.
            OnValueChanged(this, new System.EventArgs());
        }

        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            // Passing false keeps the base from showing its error dialog when no DataError handler
            // is attached. The DataError event itself is still raised.
            base.OnDataError(false, e);
        }

        protected virtual void OnValueChanged(object sender, System.EventArgs e)
        {
            // With no subscribers the call is skipped.
            if (ValueChanged != null)
                ValueChanged(sender, e);
        }
        public event System.EventHandler ValueChanged;

        protected override void Dispose(bool disposing)
        {
            // components may be null, and the check guards Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

        }

        #endregion


    }

    class DataGridViewIndoorCell : DataGridViewTextBoxCell
    {
        protected override void Paint(System.Drawing.Graphics graphics, System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // The base paints background, borders and selection with an empty formatted value, so
            // it draws no text. The picture and text are drawn below.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, "", errorText, cellStyle, advancedBorderStyle, paintParts);
            DataGridViewIndoorColumn column = ((DataGridViewIndoorColumn)OwningColumn);
            Font font = cellStyle.Font;

            // The row index goes into the shared column field that getImage reads. It is only
            // valid during this call.
            column._rowIdx = rowIndex;
            column.getImage();

            // The picture is a square whose side equals the cell height. A 22-pixel-high cell gets
            // a 22×22 scaled copy at its top-left corner.
            int _imgWidth = cellBounds.Height;
            if (column._btmap != null)
            {
                System.Drawing.Bitmap target = new System.Drawing.Bitmap(column._btmap, _imgWidth, _imgWidth);
                System.Drawing.Point newLocation = new System.Drawing.Point(cellBounds.X, cellBounds.Y);
                graphics.DrawImage(target, newLocation);
            }

            string displayValue = formattedValue.ToString();
            SizeF textSize = graphics.MeasureString(displayValue, font);
            // The text starts 1 + image width + 4 pixels from the cell's left edge and is centered
            // vertically. For a cell 22 high with text 15 high: x = 27, y = 3.5, both relative to
            // cellBounds.
            PointF textLocation = new PointF(Convert.ToSingle(1 + _imgWidth + 4), (cellBounds.Height - textSize.Height) / 2);

            // Determine Brush color based on selection.
            Color brushColor = cellStyle.ForeColor;
            // Selected cells draw their text in SelectionForeColor.
            if ((cellState & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
            {
                brushColor = cellStyle.SelectionForeColor;
            }

            // The using block disposes the brush after the text is drawn.
            using (SolidBrush brush = new SolidBrush(brushColor))
            {
                graphics.DrawString(displayValue, font, brush,
                    cellBounds.X + textLocation.X, cellBounds.Y + textLocation.Y);
            }

        }

    }

    /// <summary>
    /// 建立可顯示Cell 顯示文字及小圖的控件Column
    /// </summary>
    public class DataGridViewIndoorColumn : DataGridViewColumn
    {
        /// <summary>
        /// 此欄所需顯示圖片
        /// </summary>
        public System.Drawing.Bitmap _btmap;

        /// <summary>
        /// 此欄所需顯示的DB Image Column Name
        /// </summary>
        private string ColumnName = "";

        /// <summary>
        /// 此欄cell的 row index
        /// </summary>
        public int _rowIdx;

        public DataGridViewIndoorColumn()
        {
            // The template makes every cell of this column a DataGridViewIndoorCell.
            CellTemplate = new DataGridViewIndoorCell();
            this.ReadOnly = true;
        }

        /// <summary>
        /// 取得此欄要顯示的圖片
        /// </summary>
        public void getImage()
        {
            // With no image column name, _btmap keeps whatever it already holds, and every row
            // draws that same picture.
            if (ColumnName != "")
            {
                // The column must already belong to a grid, and _rowIdx must be a valid row of it.
                DataGridViewRow row = this.DataGridView.Rows[_rowIdx];
                // A DBNull cell clears _btmap. Any other value must be a Bitmap, or the
                // cast throws.
                if (!Convert.IsDBNull(row.Cells[ColumnName].Value))
                    _btmap = (System.Drawing.Bitmap)row.Cells[ColumnName].Value;
                else
                    _btmap = null;
            }
        }

        /// <summary>
        /// 此Cell 插入 Cell 圖為 DB imageColumn Name , 此column 需為binary
        /// </summary>
        public string imgColumnName
        {
            // Names the column in the same grid whose cell value holds the picture for each row.
            set { ColumnName = value; }
            get { return ColumnName; }
        }

    }
}
