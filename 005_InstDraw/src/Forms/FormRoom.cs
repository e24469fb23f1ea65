/*
 * Edits one floor's name and heights and the rooms on that floor, working on a copy of the room
 * rows so that nothing reaches Utils._dt_D_RoomDraw before Commit. OnLoad finds the floor row by
 * prop_FloorIndex and fills the text boxes from it. It then copies that floor's room rows into the
 * rooms table and binds the grid to that copy. Commit checks the floor entries, writes the floor
 * row, and copies each room back onto every source row that has the same floor and room index.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Inst_Draw.Module;

namespace Inst_Draw
{
    /// <summary>
    /// A floor (prop_FloorIndex, its tab's text prop_FloorName) and its rooms: the floor's name
    /// and heights (D_FloorDraw) and each room's name, size, height and temperatures
    /// (D_RoomDraw). The entries are taken into the drawing's tables on OK only.
    /// </summary>
    public class FormRoom : DrawDialog_Form
    {
        private const int Group = 33;
        /// <summary>
        /// The room columns that are copied, shown and written back, in this order. The grid
        /// headers take Lang items 10 onward in the same order.
        /// </summary>
        private static readonly string[] RoomColumns = { "RoomIndex", "RoomName", "Length", "Width", "Height", "Temp_C", "Temp_H", "RHumidity" };
        public int prop_FloorIndex;
        public string prop_FloorName;

        private TextBox textBox_FloorName;
        private TextBox textBox_Ceiling;
        private TextBox textBox_Floor;
        private DataGridView dataGridView_Room = new DataGridView();
        private DataTable rooms;

        protected override void OnLoad(EventArgs e)
        {
            Text = Lang(Group, 1) + " - " + prop_FloorName;
            // When the floor row is missing, both height boxes start empty, and Commit refuses
            // them until numbers are entered.
            DataRow floor = FloorRow();
            textBox_FloorName = AddRow(Lang(Group, 2), new TextBox { Text = prop_FloorName, Width = 200, Name = "textBox_FloorName" });
            textBox_Ceiling = AddRow(Lang(Group, 3), new TextBox { Text = floor != null ? floor["Ceiling_Height"].ToString() : "" });
            textBox_Floor = AddRow(Lang(Group, 4), new TextBox { Text = floor != null ? floor["Floor_Height"].ToString() : "" });

            rooms = new DataTable("Rooms");
            // Each copied column keeps its type from _dt_D_RoomDraw, so edited values can be
            // copied straight back.
            foreach (string col in RoomColumns) rooms.Columns.Add(col, Utils._dt_D_RoomDraw.Columns[col].DataType);
            // Takes only this floor's rooms, sorted by RoomIndex; when none match, the grid is
            // empty.
            foreach (DataRow row in Utils._dt_D_RoomDraw.Select(string.Format("FloorIndex={0}", prop_FloorIndex), "RoomIndex"))
            {
                DataRow copy = rooms.NewRow();
                foreach (string col in RoomColumns) copy[col] = row[col];
                rooms.Rows.Add(copy);
            }
            dataGridView_Room.Name = "dataGridView_Room";
            // Rows can be neither added nor deleted, so every copy keeps its matching source row.
            dataGridView_Room.AllowUserToAddRows = false;
            dataGridView_Room.AllowUserToDeleteRows = false;
            dataGridView_Room.RowHeadersVisible = false;
            dataGridView_Room.Width = 620;
            dataGridView_Room.Height = 220;
            dataGridView_Room.DataSource = rooms;
            AddWide(dataGridView_Room);
            base.OnLoad(e);
            // RoomIndex is the key Commit uses to find each source row, so it cannot be edited.
            dataGridView_Room.Columns["RoomIndex"].ReadOnly = true;
            for (int i = 0; i < RoomColumns.Length; i++)
                dataGridView_Room.Columns[i].HeaderText = Lang(Group, 10 + i);
        }

        private DataRow FloorRow()
        {
            // Uses the first row with this floor index, or null when there is none.
            DataRow[] rows = Utils._dt_D_FloorDraw.Select(string.Format("FloorIndex={0}", prop_FloorIndex));
            return rows.Length > 0 ? rows[0] : null;
        }

        protected override bool Commit()
        {
            double ceiling, floorHeight;
            // Each failed check moves focus to its box and returns false. Nothing is written until
            // the name is non-blank and both heights parse as numbers in the current culture.
            if (textBox_FloorName.Text.Trim() == "") { textBox_FloorName.Focus(); return false; }
            if (!double.TryParse(textBox_Ceiling.Text, out ceiling)) { textBox_Ceiling.Focus(); return false; }
            if (!double.TryParse(textBox_Floor.Text, out floorHeight)) { textBox_Floor.Focus(); return false; }
            // Ends any open cell edit so that the value being typed is in rooms before the rows
            // are copied.
            dataGridView_Room.EndEdit();

            DataRow floor = FloorRow();
            // Without a floor row the floor entries are dropped, but the rooms are still written.
            if (floor != null)
            {
                floor["FloorName"] = textBox_FloorName.Text.Trim();
                floor["Ceiling_Height"] = ceiling;
                floor["Floor_Height"] = floorHeight;
            }
            foreach (DataRow copy in rooms.Rows)
            {
                // Every source row with this floor and room index is updated, so duplicates all
                // receive the same values.
                foreach (DataRow row in Utils._dt_D_RoomDraw.Select(string.Format("FloorIndex={0} AND RoomIndex={1}", prop_FloorIndex, copy["RoomIndex"])))
                    foreach (string col in RoomColumns) row[col] = copy[col];
            }
            return true;
        }
    }
}
