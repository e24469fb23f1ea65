/*
 * Shows a dialog for editing how floor items are listed, with a name, a unit and a visibility
 * check per item. On load it sets localized captions, defines the grid columns, then fetches the
 * item table from the database and fills in localized names and preference-based units. Item names
 * and units can be edited only in rows whose hidden Msg_No or PreferenceNo is -1, and those cells
 * are highlighted. OK writes the edited table to the database and to Utils before closing with
 * DialogResult.OK, and Cancel closes without saving.
 */
using NewVRF.ClsSTC_GLB;
using NewVRF.CustomTool;
using NewVRF.Properties;
// The design program's own utilities, which this form names as Inst_Const.Utils.
using Inst_Const = NewVRF;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace NewVRF.Forms
{
    public class Floor_ItemSetting_Form : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Panel panel1;
        private DataGridViewEx dtGV_Floor;
        private Button button2;
        private Button button1;
        private Label label1;

        /// <summary>
        /// Starts empty so the first binding in format_RoomDataGridView has a source;
        /// get_FloorItemData replaces it, and grid edits land in whichever instance is bound, which
        /// is the one save_FloorItem writes.
        /// </summary>
        private DataTable gdt_Floor = new DataTable();

        public Floor_ItemSetting_Form()
        {
            InitializeComponent();

            Load += new EventHandler(Floor_ItemSetting_Form_Load);
            this.button1.Click += new EventHandler(button_Click);
            this.button2.Click += new EventHandler(button_Click);
            this.dtGV_Floor.CellEnter += new DataGridViewCellEventHandler(dtGV_Floor_CellEnter);
            this.dtGV_Floor.Paint += new PaintEventHandler(dtGV_Floor_Paint);
        }

        /// <summary>
        /// Runs on every repaint, so the highlight follows the current hidden Msg_No and
        /// PreferenceNo values of each row.
        /// </summary>
        private void dtGV_Floor_Paint(object sender, PaintEventArgs e)
        {
            for (int i = 0; i < this.dtGV_Floor.Rows.Count; i++)
            {
                DataGridViewRow dr = this.dtGV_Floor.Rows[i];

                int msgNo = STC_GLB.Cnvrt_int(0, dr.Cells["Msg_No"].Value.ToString());
                int prefNo = STC_GLB.Cnvrt_int(0, dr.Cells["PreferenceNo"].Value.ToString());
                if (msgNo == -1)    //메시지가 없이 Item필드의 값이면
                {
                    dr.Cells["Item_Name"].Style.BackColor = Color.LemonChiffon;
                }
                if (prefNo == -1)    //단위 preference가 없이 Item필드의 값이면
                {
                    dr.Cells["Item_Unit"].Style.BackColor = Color.LemonChiffon;
                }
            }
        }

        /// <summary>
        /// Column indexes come from the add order in format_RoomDataGridView (0 seqNo, 1 Item_Name,
        /// 2 Item_Unit), so reordering those columns breaks this check; with EditOnEnter, the
        /// ReadOnly set here decides whether the entered cell can be edited.
        /// </summary>
        private void dtGV_Floor_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int msgNo = STC_GLB.Cnvrt_int(0, this.dtGV_Floor.Rows[e.RowIndex].Cells["Msg_No"].Value.ToString());
            int prefNo = STC_GLB.Cnvrt_int(0, this.dtGV_Floor.Rows[e.RowIndex].Cells["PreferenceNo"].Value.ToString());
            if (e.ColumnIndex == 1)
            {
                if (msgNo == -1)    //메시지가 없이 Item필드의 값이면
                {
                    this.dtGV_Floor.CurrentCell.ReadOnly = false;
                }
                else
                    this.dtGV_Floor.CurrentCell.ReadOnly = true;
            }
            else if (e.ColumnIndex == 2)
            {
                if (prefNo == -1)    //단위 preference가 없이 Item필드의 값이면
                {
                    this.dtGV_Floor.CurrentCell.ReadOnly = false;
                }
                else
                    this.dtGV_Floor.CurrentCell.ReadOnly = true;
            }
        }

        /// <summary>
        /// Both buttons share this handler and are told apart by control Name, so renaming either
        /// button leaves it doing nothing.
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            string name = ((Button)sender).Name;
            if (name == "button1")
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();

                return;
            }
            else if (name == "button2")
            {
                // Saving comes before closing so the table is written while the grid's edits are
                // still in it.
                save_FloorItem();
                this.DialogResult = DialogResult.OK;
                this.Close();
                return;
            }

        }

        /// <summary>
        /// The columns must be defined before the data is loaded, because Paint and CellEnter look
        /// cells up by the column names set there.
        /// </summary>
        private void Floor_ItemSetting_Form_Load(object sender, EventArgs e)
        {
            //Control들의 캡션을 셋팅한다.
            disp_Controls_Caption();

            //도면실을 표시하는 DataGridView을 셋팅한다
            this.format_RoomDataGridView();

            this.get_FloorItemData();
        }

        private void format_RoomDataGridView()
        {
            // Runs after InitializeComponent, so column resizing is allowed even though the
            // designer turns it off.
            this.dtGV_Floor.AllowUserToResizeColumns = true;
            this.dtGV_Floor.MultiSelect = false;
            this.dtGV_Floor.SelectionMode = DataGridViewSelectionMode.CellSelect;

            DataGridViewTextBoxColumn Col;
            Col = new DataGridViewTextBoxColumn();
            Col.DataPropertyName = "seqNo";
            Col.Name = "seqNo";
            Col.HeaderText = "";
            Col.ReadOnly = true;
            Col.Width = 20;
            Col.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dtGV_Floor.Columns.Add(Col);

            Col = new DataGridViewTextBoxColumn();
            Col.DataPropertyName = "Item_Name";
            Col.Name = "Item_Name";
            Col.HeaderText = STC_GLB.mgo_Dba.Get_Language(230);
            Col.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            Col.ReadOnly = false;
            Col.Width = 200;
            Col.MaxInputLength = 50;
            this.dtGV_Floor.Columns.Add(Col);

            Col = new DataGridViewTextBoxColumn();
            Col.DataPropertyName = "Item_Unit";
            Col.Name = "Item_Unit";
            Col.HeaderText = STC_GLB.mgo_Dba.Get_Language(228);
            Col.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            Col.ReadOnly = false;
            Col.Width = 80;
            Col.MaxInputLength = 30;
            this.dtGV_Floor.Columns.Add(Col);

            DataGridViewCheckBoxColumn Col_Ck = new DataGridViewCheckBoxColumn();
            Col_Ck.DataPropertyName = "Item_Visible";
            Col_Ck.Name = "Item_Visible";
            Col_Ck.HeaderText = STC_GLB.mgo_Dba.Get_Language(1060);
            Col_Ck.ReadOnly = false;
            Col_Ck.Width = 60;
            this.dtGV_Floor.Columns.Add(Col_Ck);

            Col = new DataGridViewTextBoxColumn();
            Col.DataPropertyName = "Item_Index";
            Col.Name = "Item_Index";
            Col.ReadOnly = true;
            Col.Width = 10;
            Col.Visible = false;
            this.dtGV_Floor.Columns.Add(Col);

            Col = new DataGridViewTextBoxColumn();
            Col.DataPropertyName = "Msg_No";
            Col.Name = "Msg_No";
            Col.ReadOnly = true;
            Col.Width = 10;
            Col.Visible = false;
            this.dtGV_Floor.Columns.Add(Col);

            Col = new DataGridViewTextBoxColumn();
            Col.DataPropertyName = "PreferenceNo";
            Col.Name = "PreferenceNo";
            Col.ReadOnly = true;
            Col.Width = 10;
            Col.Visible = false;
            this.dtGV_Floor.Columns.Add(Col);

            // Binds the still-empty table; get_FloorItemData binds the loaded one later.
            this.dtGV_Floor.DataSource = gdt_Floor;

            foreach (DataGridViewColumn lc in this.dtGV_Floor.Columns)
            {
                // Sorting is off so rows keep their loaded order and seqNo matches the row
                // position.
                lc.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        private void disp_Controls_Caption()
        {
            foreach (Control cont in Inst_Const.Utils.GetAllControls(this))
            {
                // The control's type name must name a member of enm_Control; adding 1 means a
                // member with value 0 gives nEnum 1.
                int nEnum = (int)(enm_Control)Enum.Parse(typeof(enm_Control), cont.GetType().Name) + 1;
                if (nEnum < 50 && nEnum != 2)
                {
                    // The id is the number Utils.getNumeric takes from the control's name, and
                    // controls without a positive id keep their designer text.
                    int id = STC_GLB.Cnvrt_int(0, Inst_Const.Utils.getNumeric(cont.Name));
                    if (id > 0)
                    {
                        string txt = STC_GLB.mgo_Dba.Get_Language(11, nEnum, 2, id);
                        // An empty lookup result also keeps the designer text.
                        if (txt != "")
                            cont.Text = txt;
                    }
                }
            }

            //form 의 text
            this.Text = STC_GLB.mgo_Dba.Get_Language(11, 0, 2, 1);
        }

        private void get_FloorItemData()
        {
            // The returned table replaces the earlier instance, which is why the grid is bound
            // again at the end.
            gdt_Floor = STC_GLB.mgo_Dba.get_M_FloorItem_Visible(-1);

            gdt_Floor.Columns.Add("seqNo", typeof(int));
            int id = 0;
            for (int i = 0; i < gdt_Floor.Rows.Count; i++)
            {
                // seqNo is 1-based, so the first row shows 1 and the third shows 3.
                id++;

                gdt_Floor.Rows[i]["seqNo"] = id;

                int msgNo = STC_GLB.Cnvrt_int(0, gdt_Floor.Rows[i]["Msg_No"].ToString());
                // Only positive message numbers are replaced by localized text; a -1 row keeps its
                // stored name, which the user may edit.
                if (msgNo > 0)
                {
                    gdt_Floor.Rows[i]["Item_Name"] = STC_GLB.mgo_Dba.Get_Language(msgNo);
                }
                int prefNo = STC_GLB.Cnvrt_int(0, gdt_Floor.Rows[i]["PreferenceNo"].ToString());
                if (prefNo > 0)
                {
                    //회원정보
                    DataRow dr = Utils._dtPrefernce.Rows[0];
                    string strPref = Utils._strPref[prefNo];
                    //사용자 정보에 프리퍼런스 정보가 있으면
                    int nUnit = 0;
                    // When the preference table has no column with that name, nUnit stays 0 and
                    // Get_stringUnit is given unit 0.
                    if (Utils._dtPrefernce.Columns.Contains(strPref))
                        nUnit = STC_GLB.Cnvrt_int(0, dr[strPref].ToString());
                    gdt_Floor.Rows[i]["Item_Unit"] = Utils.Get_stringUnit(prefNo, nUnit, 0);
                }
            }

            // Rebinding is needed because gdt_Floor now refers to the newly fetched table, not the
            // one bound in format_RoomDataGridView.
            this.dtGV_Floor.DataSource = gdt_Floor;
        }

        private void save_FloorItem()
        {
            //수정후에 필드정보 저장하기
            STC_GLB.mgo_Dba.Update_M_FloorItem_Visible(gdt_Floor);

            //도면필드 표시설정 기록하기
            Inst_Const.Utils.WriteFloorItemVisible(gdt_Floor);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.dtGV_Floor = new DataGridViewEx();
            this.button2 = new Button();
            this.button1 = new Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtGV_Floor)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.BackColor = Color.FromArgb(237, 241, 244);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.dtGV_Floor);
            this.panel1.Location = new Point(7, 7);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(391, 463);
            this.panel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(9, 431);
            this.label1.Name = "label1";
            this.label1.Size = new Size(39, 14);
            this.label1.TabIndex = 20;
            this.label1.Text = "label1";
            // 
            // dtGV_Floor
            // 
            this.dtGV_Floor.AllowUserToAddRows = false;
            this.dtGV_Floor.AllowUserToDeleteRows = false;
            this.dtGV_Floor.AllowUserToResizeColumns = false;
            this.dtGV_Floor.AllowUserToResizeRows = false;
            this.dtGV_Floor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dtGV_Floor.AutoFocusOut = true;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = Color.LightGray;
            dataGridViewCellStyle1.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = Color.Black;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dtGV_Floor.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dtGV_Floor.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dtGV_Floor.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dtGV_Floor.IsSetColor = true;
            this.dtGV_Floor.Location = new Point(12, 15);
            this.dtGV_Floor.Name = "dtGV_Floor";
            this.dtGV_Floor.RowHeadersVisible = false;
            this.dtGV_Floor.RowTemplate.Height = 21;
            this.dtGV_Floor.Size = new Size(367, 406);
            this.dtGV_Floor.TabIndex = 2;
            // 
            // button2
            // 
            this.button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button2.BackgroundImage = Properties.Resources.btn_add1;
            this.button2.BackgroundImageLayout = ImageLayout.Stretch;
            this.button2.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.button2.ForeColor = Color.White;
            this.button2.Location = new Point(287, 474);
            this.button2.Name = "button2";
            this.button2.Size = new Size(105, 29);
            this.button2.TabIndex = 20;
            this.button2.Text = "OK";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button1.BackgroundImage = Properties.Resources.btn_cancel1;
            this.button1.BackgroundImageLayout = ImageLayout.Stretch;
            this.button1.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.button1.ForeColor = Color.White;
            this.button1.Location = new Point(157, 474);
            this.button1.Name = "button1";
            this.button1.Size = new Size(105, 29);
            this.button1.TabIndex = 19;
            this.button1.Text = "Cancel";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // Floor_ItemSetting_Form
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(31, 103, 199);
            this.ClientSize = new Size(406, 506);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Floor_ItemSetting_Form";
            this.Text = "ItemSetting_Form";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtGV_Floor)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
