using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Inst_Draw.Module;

namespace Inst_Draw
{
    /// <summary>
    /// The piping or wiring window of the layout page: of one system (p_Series, p_OutdoorIndex)
    /// its units placed on the floors against those it has, and its lines of the kind drawn
    /// (pipes, transmission wires, power lines) with their floor and length, and their total.
    /// </summary>
    public class FormSystemItems : DrawPanel_Form
    {
        public string p_Series = "";
        public int p_OutdoorIndex;
        protected int group;
        private DataGridView dataGridView_Items = NewGrid();
        private Label label_Total = new Label { Dock = DockStyle.Top, Height = 36, Name = "label_Total" };

        protected FormSystemItems(int pi_Group)
        {
            group = pi_Group;
            dataGridView_Items.Name = "dataGridView_Items";
            dataGridView_Items.Columns.Add("FloorIndex", DrawDialog_Form.Lang(pi_Group, 3));
            dataGridView_Items.Columns.Add("ItemIndex", DrawDialog_Form.Lang(pi_Group, 4));
            dataGridView_Items.Columns.Add("Length", DrawDialog_Form.Lang(pi_Group, 5));
            Controls.Add(dataGridView_Items);
            Controls.Add(label_Total);
        }

        /// <summary>Lists the system's lines of the kind and its placed units.</summary>
        protected void Display(int pi_Kind, string ps_Title)
        {
            Text = ps_Title + " - " + p_Series + " " + p_OutdoorIndex;
            string system = string.Format("Layer={0} AND Series={1} AND Outdoor_Index={2} AND Delete=0",
                (int)LayerNo.WiringLayer, Utils.StringAdd(p_Series), p_OutdoorIndex);
            dataGridView_Items.Rows.Clear();
            double total = 0;
            foreach (DataRow row in Utils._dt_D_DrawItem.Select(system + " AND Kind=" + pi_Kind, "FloorIndex, ItemIndex"))
            {
                double length = row["fValue1"] == DBNull.Value ? 0 : Convert.ToDouble(row["fValue1"]);
                total += length;
                dataGridView_Items.Rows.Add(row["FloorIndex"], row["ItemIndex"], length.ToString("0.0"));
            }
            int placed = Utils._dt_D_DrawItem.Select(system + string.Format(" AND (Kind={0} OR Kind={1})", (int)enum_Draw_Kind.Outdoor, (int)enum_Draw_Kind.Indoor)).Length;
            string unitFilter = string.Format("Series={0} AND Outdr_Index={1}", Utils.StringAdd(p_Series), p_OutdoorIndex);
            int units = Module.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_Outdoor().Select(unitFilter).Length + Module.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_Indoor().Select(unitFilter).Length;
            label_Total.ForeColor = placed < units ? Color.Red : SystemColors.ControlText;
            label_Total.Text = string.Format("{0} {1} / {2}    {3} {4:0.0}", DrawDialog_Form.Lang(group, 2), placed, units, DrawDialog_Form.Lang(group, 5), total);
        }
    }

    /// <summary>The piping window (f_Piping): the pipes of the system.</summary>
    public class FormPiping : FormSystemItems
    {
        public FormPiping() : base(42) { }

        public void Display_Ontdoor_Piping()
        {
            Display((int)enum_Draw_Kind.Piping, DrawDialog_Form.Lang(group, 1));
        }
    }

    /// <summary>The wiring window (f_Wiring): the transmission wires (p_LineMode Wiring_Mode) or power lines of the system.</summary>
    public class FormWiring : FormSystemItems
    {
        public int p_LineMode;

        public FormWiring() : base(41) { }

        public void Display_Ontdoor_Wiring()
        {
            bool power = p_LineMode == (int)ENUM_WIRING_MODE.Power_Mode;
            Display(power ? (int)ToolBoxDrawKind.Powerline : (int)enum_Draw_Kind.Wiring, DrawDialog_Form.Lang(group, power ? 6 : 1));
        }
    }
}
