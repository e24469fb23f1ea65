using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;
using NewVRF.CustomTool;
using NewVRF.Modure;

namespace NewVRF.Forms
{
    /// <summary>
    /// 部屋設定
    /// The project's rooms by floor, on CF_RoomSetting (the grid, its checks and the IEC data):
    /// rooms are added, removed and edited, floors through Floor_Setting_Form, and the rooms of
    /// the indoor unit are ticked. OK saves the rooms and gives RoomIndoor (the ticked rooms, the
    /// links of a new unit, which the caller saves with it; an existing unit's links are stored
    /// here) and RoomTemp (cooling temperature, humidity and heating temperature of the first
    /// ticked room, when the temperature box is ticked; else empty texts).
    /// </summary>
    public class Room_Setting_Form : OKCancel_Form
    {
        private CF_RoomSetting gCF_Room = new CF_RoomSetting();
        private ComboBox comb_Floor = new ComboBox { Location = new Point(60, 10), Width = 180, DropDownStyle = ComboBoxStyle.DropDownList };
        private Button btn_Floor = new Button { Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(7026), Location = new Point(250, 9), Size = new Size(80, 24) };
        private Button btn_AddRoom = new Button { Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(7027), Location = new Point(340, 9), Size = new Size(90, 24) };
        private Button btn_Remove = new Button { Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(7028), Location = new Point(440, 9), Size = new Size(100, 24) };
        private DataGridViewEx dtg_Room = new DataGridViewEx { Location = new Point(8, 40), Size = new Size(864, 380), AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false };
        private CheckBox chk_Temp = new CheckBox { Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(7029), Location = new Point(12, 432), AutoSize = true, Checked = true };

        public Room_Setting_Form() : base(new Size(880, 470))
        {
            Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(228);
            tempChkBx = true;
            Controls.AddRange(new Control[] { comb_Floor, btn_Floor, btn_AddRoom, btn_Remove, dtg_Room, chk_Temp });
            AddLabel(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(60080), 12, 10);
            RoomTemp = new string[] { "", "", "" };
            Load += Room_Setting_Form_Load;
            comb_Floor.SelectedIndexChanged += (s, e) => gCF_Room.FloorCombBox_SelectIndexChange();
            btn_AddRoom.Click += (s, e) => gCF_Room.Add_Room();
            btn_Remove.Click += (s, e) => gCF_Room.Remove_Room();
            btn_Floor.Click += (s, e) => gCF_Room.Disp_FloorSetting(true);
            dtg_Room.CellValidated += gCF_Room.CF_RoomSetting_CellValidated;
            dtg_Room.EditingControlShowing += gCF_Room.CF_RoomSetting_EditingControlShowing;
            dtg_Room.CellValueChanged += gCF_Room.CF_RoomSetting_CellValueChanged;
            dtg_Room.CurrentCellDirtyStateChanged += (s, e) => dtg_Room.CommitEdit(DataGridViewDataErrorContexts.Commit);
            dtg_Room.CellContentClick += (s, e) =>
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && dtg_Room.Columns[e.ColumnIndex].Name == "slct" && dtg_Room.Rows[e.RowIndex].DataBoundItem is DataRowView)
                {
                    DataRow dr = ((DataRowView)dtg_Room.Rows[e.RowIndex].DataBoundItem).Row;
                    dr["slct"] = STC_GLB.Cnvrt_int(0, dr["slct"].ToString()) == 1 ? 0 : 1;
                    dtg_Room.InvalidateCell(e.ColumnIndex, e.RowIndex);
                }
            };
        }

        public string Series { get; set; }

        /// <summary>Whether the temperature box is offered (the DX kit of kind 0 and the indoor units).</summary>
        public bool tempChkBx { get; set; }

        public int IndoorIndex { get; set; }

        public DataTable RoomIndoor { get; set; }

        public String[] RoomTemp { get; set; }

        private void Room_Setting_Form_Load(object sender, EventArgs e)
        {
            chk_Temp.Visible = tempChkBx;
            if (IndoorIndex > 0)
            {
                RoomIndoor = STC_GLB.mgo_Dba.get_D_RoomIndoor(0, 0, Series, IndoorIndex);
            }
            if (RoomIndoor == null || !RoomIndoor.Columns.Contains("FloorIndex"))
            {
                RoomIndoor = STC_GLB.mgo_Dba.get_D_RoomIndoor(0, 0, Series, -1).Clone();
            }
            gCF_Room.DataGridViewEX = dtg_Room;
            gCF_Room.Comb_Floor = comb_Floor;
            gCF_Room.Btn_AddRoom = btn_AddRoom;
            gCF_Room.Btn_Remove = btn_Remove;
            gCF_Room.SelColmVisbl = true;
            gCF_Room.RoomIndoor = RoomIndoor;
            gCF_Room.format_RoomDataGridView();
            gCF_Room.disp_DgvHeader();
            // The tick column is bound to the whole-number slct (1 ticked); a click turns it over
            // here, as Mono's check cell does not take a click on an edit-on-enter grid.
            DataGridViewCheckBoxColumn lo_Slct = (DataGridViewCheckBoxColumn)dtg_Room.Columns["slct"];
            lo_Slct.TrueValue = 1;
            lo_Slct.FalseValue = 0;
            lo_Slct.ReadOnly = true;
            gCF_Room.make_FloorComb();
            gCF_Room.Load_RoomInfo();
            gCF_Room.FloorCombBox_SelectIndexChange();
        }

        protected override bool Apply()
        {
            dtg_Room.EndEdit();
            if (dtg_Room.DataSource != null)
            {
                dtg_Room.BindingContext[dtg_Room.DataSource].EndCurrentEdit();
            }
            RoomTemp = chk_Temp.Visible && chk_Temp.Checked ? gCF_Room.get_Selected_Temp() : new string[] { "", "", "" };
            DataTable ldt_Room = gCF_Room.RoomData;
            RoomIndoor.Rows.Clear();
            foreach (DataRow dr in ldt_Room.Rows)
            {
                if (STC_GLB.Cnvrt_int(0, dr["slct"].ToString()) == 1 && STC_GLB.Cnvrt_int(0, dr["Delflg"].ToString()) == 0)
                {
                    DataRow ldr = RoomIndoor.NewRow();
                    ldr["INDR_Index"] = IndoorIndex;
                    ldr["Series"] = Series;
                    ldr["FloorIndex"] = dr["FloorIndex"];
                    ldr["RoomIndex"] = dr["RoomIndex"];
                    RoomIndoor.Rows.Add(ldr);
                }
            }
            gCF_Room.Save_RoomData();
            if (IndoorIndex > 0)
            {
                STC_GLB.mgo_Dba.Delete_D_RoomIndoor_Indoor(Series, IndoorIndex.ToString());
                STC_GLB.mgo_Dba.Ins_D_RoomIndoor_Indoor(RoomIndoor);
            }
            return true;
        }
    }
}
