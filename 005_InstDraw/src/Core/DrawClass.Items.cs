using System;
using System.Data;
using System.Reflection;

namespace Inst_Draw.Module
{
    using static Common;

    /// <summary>
    /// Reading and writing one drawing item (Common._DrawItem) from and to its row of
    /// Utils._dt_D_DrawItem. A row is keyed by Layer, FloorIndex, RoomIndex and ItemIndex; the
    /// item's plain fields are the columns of the same name (a field without a column is left as
    /// it is).
    /// </summary>
    public partial class DrawClass
    {
        private static readonly FieldInfo[] _drawItemFields = typeof(_DrawItem).GetFields(BindingFlags.Public | BindingFlags.Instance);

        private static bool IsColumnField(FieldInfo field)
        {
            Type t = field.FieldType;
            return t == typeof(int) || t == typeof(float) || t == typeof(double) || t == typeof(string);
        }

        /// <summary>The item of row pi_Index of the view.</summary>
        public static void get_ViewDrawItem(DataView dv, int pi_Index, out _DrawItem DrawItem)
        {
            DrawItem = ReadDrawItem(dv[pi_Index].Row);
        }

        /// <summary>
        /// The live (Delete = 0) item with the given keys; a missing item comes back with Kind 0.
        /// pi_OpType names the operation the item is read for (0, or an enOPType); the reading is
        /// the same for every operation.
        /// </summary>
        public static void get_DrawItemRec(int pi_Layer, int pi_FloorIndex, int pi_RoomIndex, int pi_ItemIndex, out _DrawItem DrawItem, int pi_OpType = 0)
        {
            DataRow row = FindDrawItemRow(pi_Layer, pi_FloorIndex, pi_RoomIndex, pi_ItemIndex, false);
            DrawItem = row == null ? new _DrawItem() : ReadDrawItem(row);
        }

        /// <summary>
        /// Writes the item into its row; with pb_Add an item without a row gets a new one.
        /// pi_ItemIndex other than -1 writes the item under that item number instead of its own.
        /// </summary>
        public static void Set_D_DrawItem(_DrawItem DrawItem, bool pb_Add = true, int pi_ItemIndex = -1)
        {
            if (pi_ItemIndex != -1) DrawItem.ItemIndex = pi_ItemIndex;
            DataTable dt = Utils._dt_D_DrawItem;
            DataRow row = FindDrawItemRow(DrawItem.Layer, DrawItem.FloorIndex, DrawItem.RoomIndex, DrawItem.ItemIndex, true);
            bool isNew = row == null;
            if (isNew)
            {
                if (!pb_Add) return;
                row = dt.NewRow();
            }
            object boxed = DrawItem;
            foreach (FieldInfo field in _drawItemFields)
            {
                if (!IsColumnField(field) || !dt.Columns.Contains(field.Name)) continue;
                object value = field.GetValue(boxed);
                row[field.Name] = value ?? (object)DBNull.Value;
            }
            if (isNew) dt.Rows.Add(row);
            if (DrawItem._ZahyoList != null) Set_D_DrawPolygon(DrawItem);
        }

        /// <summary>
        /// Keeps the route of an item (its points, "x,y;x,y;...") in its row of the polygon table
        /// (Utils._dt_D_DrawPolygon), so that a pipe, wire or polygon is read back with its points.
        /// </summary>
        private static void Set_D_DrawPolygon(_DrawItem DrawItem)
        {
            DataTable dt = Utils._dt_D_DrawPolygon;
            if (dt == null || !dt.Columns.Contains("Zahyo")) return;
            DataRow[] rows = dt.Select(string.Format("Layer={0} AND FloorIndex={1} AND RoomIndex={2} AND ItemIndex={3}", DrawItem.Layer, DrawItem.FloorIndex, DrawItem.RoomIndex, DrawItem.ItemIndex));
            DataRow row = rows.Length > 0 ? rows[0] : dt.NewRow();
            string[] points = new string[DrawItem._ZahyoList.Count];
            for (int i = 0; i < points.Length; i++) points[i] = DrawItem._ZahyoList[i].x + "," + DrawItem._ZahyoList[i].y;
            row["Layer"] = DrawItem.Layer;
            row["FloorIndex"] = DrawItem.FloorIndex;
            row["RoomIndex"] = DrawItem.RoomIndex;
            row["ItemIndex"] = DrawItem.ItemIndex;
            row["Kind"] = DrawItem.Kind;
            row["Delete"] = DrawItem.Delete;
            row["PointCount"] = points.Length;
            row["Zahyo"] = string.Join(";", points);
            if (rows.Length == 0) dt.Rows.Add(row);
        }

        /// <summary>The route of an item from the polygon table (null when it keeps none).</summary>
        private static System.Collections.Generic.List<_Zahyo> get_DrawPolygon(_DrawItem DrawItem)
        {
            DataTable dt = Utils._dt_D_DrawPolygon;
            if (dt == null || !dt.Columns.Contains("Zahyo")) return null;
            DataRow[] rows = dt.Select(string.Format("Layer={0} AND FloorIndex={1} AND RoomIndex={2} AND ItemIndex={3}", DrawItem.Layer, DrawItem.FloorIndex, DrawItem.RoomIndex, DrawItem.ItemIndex));
            if (rows.Length == 0) return null;
            System.Collections.Generic.List<_Zahyo> list = new System.Collections.Generic.List<_Zahyo>();
            foreach (string point in rows[0]["Zahyo"].ToString().Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] xy = point.Split(',');
                list.Add(new _Zahyo { x = Convert.ToInt32(xy[0]), y = Convert.ToInt32(xy[1]) });
            }
            return list;
        }

        /// <summary>
        /// The item a label belongs to: labels (Kind 10) hold their owner's ItemIndex in Detail, on
        /// the same layer and floor. A label without a live owner gives an item of Kind 0.
        /// </summary>
        public static _DrawItem get_LabelCoreItem(_DrawItem LabelItem)
        {
            DataRow row = FindDrawItemRow(LabelItem.Layer, LabelItem.FloorIndex, LabelItem.RoomIndex, LabelItem.Detail, false);
            return row == null ? new _DrawItem() : ReadDrawItem(row);
        }

        /// <summary>
        /// The text of an item from its row of Utils._dt_D_DrawText (same Layer, FloorIndex and
        /// ItemIndex); the text box's plain fields are the columns of the same name, and the font is
        /// the drawing font (Common.g_Font) when the row names none.
        /// </summary>
        public static void get_DrawText(_DrawItem DrawItem, out _TextBox TextInfo)
        {
            object boxed = new _TextBox();
            DataTable dt = Utils._dt_D_DrawText;
            if (dt != null)
            {
                DataRow[] rows = dt.Select(string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2}", DrawItem.Layer, DrawItem.FloorIndex, DrawItem.ItemIndex));
                if (rows.Length > 0)
                {
                    foreach (FieldInfo field in typeof(_TextBox).GetFields(BindingFlags.Public | BindingFlags.Instance))
                    {
                        if (!IsColumnField(field) || !dt.Columns.Contains(field.Name)) continue;
                        object value = rows[0][field.Name];
                        if (value == null || value == DBNull.Value) continue;
                        field.SetValue(boxed, Convert.ChangeType(value, field.FieldType));
                    }
                }
            }
            TextInfo = (_TextBox)boxed;
            if (TextInfo.Text == null) TextInfo.Text = "";
            if (TextInfo.Text_Font == null) TextInfo.Text_Font = g_Font;
        }

        private static DataRow FindDrawItemRow(int pi_Layer, int pi_FloorIndex, int pi_RoomIndex, int pi_ItemIndex, bool pb_WithDeleted)
        {
            DataTable dt = Utils._dt_D_DrawItem;
            if (dt == null) return null;
            string filter = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2}", pi_Layer, pi_FloorIndex, pi_ItemIndex);
            if (dt.Columns.Contains("RoomIndex")) filter += string.Format(" AND RoomIndex={0}", pi_RoomIndex);
            if (!pb_WithDeleted && dt.Columns.Contains("Delete")) filter += " AND Delete=0";
            DataRow[] rows = dt.Select(filter);
            return rows.Length == 0 ? null : rows[0];
        }

        private static _DrawItem ReadDrawItem(DataRow row)
        {
            object boxed = new _DrawItem();
            DataColumnCollection cols = row.Table.Columns;
            foreach (FieldInfo field in _drawItemFields)
            {
                if (!IsColumnField(field) || !cols.Contains(field.Name)) continue;
                object value = row[field.Name];
                if (value == null || value == DBNull.Value)
                {
                    if (field.FieldType == typeof(string)) field.SetValue(boxed, "");
                    continue;
                }
                field.SetValue(boxed, Convert.ChangeType(value, field.FieldType));
            }
            _DrawItem item = (_DrawItem)boxed;
            item._ZahyoList = get_DrawPolygon(item);
            get_DrawText(item, out item._TextInfo);
            return item;
        }
    }
}
