/*
 * Edits the project's floors in a grid and saves them back as a whole table. Load copies the
 * stored rows into a string-typed table so the heights can be shown and typed in the preference's
 * length unit. Apply converts the heights back to standard values and gives index numbers to new
 * rows. It then clears D_Floor and inserts every named row again.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;
using NewVRF.Modure;

namespace NewVRF.Forms
{
    /// <summary>
    /// フロア登録
    /// The project's floors (D_Floor: name, ceiling and floor heights in the preference's length
    /// unit, and for R32 whether it is the lowest underground floor). Floors can be added (a named
    /// new line takes the next FloorIndex) and renamed; a floor keeps its FloorIndex, since its
    /// rooms hang on it. OK stores the floors,
    /// and CF_RoomSetting then rebuilds its floor list and rooms.
    /// </summary>
    public class Floor_Setting_Form : OKCancel_Form
    {
        private DataGridView dtg_Floor = new DataGridView { Location = new Point(8, 8), Size = new Size(504, 300), AllowUserToDeleteRows = false, RowHeadersVisible = false };
        private DataTable gdt_Floor;
        private UnitConversion UC = new UnitConversion();

        public Floor_Setting_Form() : base(new Size(520, 356))
        {
            Text = STC_GLB.mgo_Dba.Get_Language(1002);
            Controls.Add(dtg_Floor);
            Load += Floor_Setting_Form_Load;
        }

        public bool gb_r32 { get; set; }

        public bool gb_US { get; set; }

        private void Floor_Setting_Form_Load(object sender, EventArgs e)
        {
            DataTable ldt = STC_GLB.mgo_Dba.get_D_Floor(0);
            gdt_Floor = new DataTable("D_Floor");
            gdt_Floor.Columns.Add("FloorIndex", typeof(int));
            gdt_Floor.Columns.Add("FloorName", typeof(string));
            gdt_Floor.Columns.Add("Ceilling_Height", typeof(string));
            gdt_Floor.Columns.Add("Floor_Height", typeof(string));
            gdt_Floor.Columns.Add("LowestUnder", typeof(bool));
            foreach (DataRow dr in ldt.Rows)
            {
                // Heights are converted from stored standard values into display units. A stored
                // LowestUnder of 1 becomes a checked box, and any other value becomes unchecked.
                gdt_Floor.Rows.Add(dr["FloorIndex"], dr["FloorName"],
                    UC.CnvertActLemgth(STC_GLB.Cnvrt_Double(dr["Ceilling_Height"].ToString())),
                    UC.CnvertActLemgth(STC_GLB.Cnvrt_Double(dr["Floor_Height"].ToString())),
                    STC_GLB.Cnvrt_int(0, dr["LowestUnder"].ToString()) == 1);
            }
            dtg_Floor.DataSource = gdt_Floor;
            dtg_Floor.Columns["FloorIndex"].Visible = false;
            // The LowestUnder column is shown only when gb_r32 is set. Either way, it is still
            // saved.
            dtg_Floor.Columns["LowestUnder"].Visible = gb_r32;
            string ls_Unit = Utils.Get_stringUnit(5, STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()));
            dtg_Floor.Columns["FloorName"].HeaderText = STC_GLB.mgo_Dba.Get_Language(60080);
            dtg_Floor.Columns["FloorName"].Width = 160;
            dtg_Floor.Columns["Ceilling_Height"].HeaderText = STC_GLB.mgo_Dba.Get_Language(3590) + " (" + ls_Unit + ")";
            dtg_Floor.Columns["Floor_Height"].HeaderText = STC_GLB.mgo_Dba.Get_Language(68005) + " (" + ls_Unit + ")";
            dtg_Floor.Columns["LowestUnder"].HeaderText = STC_GLB.mgo_Dba.Get_Language(7025);
        }

        protected override bool Apply()
        {
            // Commits the cell being edited and then pushes the current grid row into gdt_Floor.
            // Without these two calls, the last value typed could be missing from the saved table.
            dtg_Floor.EndEdit();
            dtg_Floor.BindingContext[gdt_Floor].EndCurrentEdit();
            DataTable ldt = new DataTable("D_Floor");
            foreach (string ls_Col in new string[] { "FloorIndex", "FloorName", "Ceilling_Height", "Floor_Height", "LowestUnder" })
            {
                // Every column except the name is written as a number.
                ldt.Columns.Add(ls_Col, ls_Col == "FloorName" ? typeof(string) : typeof(double));
            }
            // The highest existing index is found before any new row is numbered. With indices 1,
            // 2 and 4 and two new rows, the new rows get 5 and 6.
            int li_Max = 0;
            foreach (DataRow dr in gdt_Floor.Rows)
            {
                li_Max = Math.Max(li_Max, STC_GLB.Cnvrt_int(0, dr["FloorIndex"].ToString()));
            }
            foreach (DataRow dr in gdt_Floor.Rows)
            {
                // Rows with a blank name are left out of the save, which drops them from the
                // table.
                if (dr.RowState == DataRowState.Deleted || dr["FloorName"].ToString().Trim() == "")
                {
                    continue;
                }
                // A new floor takes the next index.
                if (dr["FloorIndex"] == DBNull.Value)
                {
                    dr["FloorIndex"] = ++li_Max;
                }
                // Heights go back into standard units. A checked LowestUnder is stored as 1, and
                // an unchecked box or an empty value (DBNull) is stored as 0.
                ldt.Rows.Add(dr["FloorIndex"], dr["FloorName"].ToString().Trim(),
                    UC.CnvertStdLemgth(dr["Ceilling_Height"].ToString()), UC.CnvertStdLemgth(dr["Floor_Height"].ToString()),
                    dr["LowestUnder"] is bool && (bool)dr["LowestUnder"] ? 1 : 0);
            }
            // The whole table is cleared and then refilled, so the rows in ldt become the complete
            // floor list.
            STC_GLB.mgo_Dba.Delete_mdbTable("D_Floor");
            return STC_GLB.mgo_Dba.Ins_D_Floor(ldt) >= 0;
        }
    }
}
