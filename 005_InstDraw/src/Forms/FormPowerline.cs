/*
 * Shows either the breaker and MCA limit settings or the units wired to one breaker, as Set_View
 * says, and ShowView swaps which controls are visible each time the window is shown. For a
 * circuit, RefreshDataGrid stores the board and breaker numbers and fills the grid through
 * UpdateDataGridBreaker, which sums each unit's MCA from the model tables. Save then writes either
 * the settings to Common and the ini file, or the shown units as D_Powerline rows for that board
 * and breaker. End then closes or hides the window.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Inst_Draw.Module;
using STC_GLB = Inst_Draw.Module.ClsSTC_GLB.STC_GLB;

namespace Inst_Draw.Forms
{
    /// <summary>
    /// The power wiring's window. With Set_View ENUM_POWERLINE_SETTING.Set_View it is the
    /// settings dialog of a breaker's capacity and the MCA limit of its circuit (Common.gd_Breaker,
    /// gd_LimitMCA, kept in the ini file). Else it is the circuit of a board's breaker
    /// (RefreshDataGrid): the units picked on the drawing (Utils._dt_D_DrawItem_Work) with their
    /// MCA and the total against the limit; Save makes them the breaker's power lines
    /// (D_Powerline), Close leaves them as they were.
    /// </summary>
    public class FormPowerline : DrawPanel_Form
    {
        private const int Group = 38;
        /// <summary>
        /// Compared with ENUM_POWERLINE_SETTING.Set_View. Set it before the window is shown, since
        /// ShowView reads it then.
        /// </summary>
        public int Set_View;

        /// <summary>
        /// Set by RefreshDataGrid and used in the title and by Save, so RefreshDataGrid must run
        /// before a circuit is saved.
        /// </summary>
        private int boardIndex;
        private int breakerIndex;
        private DataGridView dataGridView_Breaker = NewGrid();
        private Label label_Total = new Label { Dock = DockStyle.Top, Height = 36, Name = "label_Total" };
        private FlowLayoutPanel panel_Buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
        private TableLayoutPanel table_Setting = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
        private NumericUpDown num_Breaker;
        private NumericUpDown num_LimitMCA;
        private Button button_Save = new Button { Name = "button_Save" };
        private Button button_Close = new Button { Name = "button_Close" };

        public FormPowerline()
        {
            Size = new Size(480, 320);
            StartPosition = FormStartPosition.CenterParent;
            button_Save.Click += button_Save_Click;
            // Close writes nothing; in the circuit view D_Powerline keeps its lines as they were.
            button_Close.Click += (s, e) => End(DialogResult.Cancel);
            // With right-to-left flow, Close, the first control added, sits at the right end.
            panel_Buttons.Controls.Add(button_Close);
            panel_Buttons.Controls.Add(button_Save);
            dataGridView_Breaker.Name = "dataGridView_Breaker";
            dataGridView_Breaker.Columns.Add("Kind", DrawDialog_Form.Lang(Group, 10));
            dataGridView_Breaker.Columns.Add("Series", DrawDialog_Form.Lang(Group, 11));
            dataGridView_Breaker.Columns.Add("Unit", DrawDialog_Form.Lang(Group, 12));
            dataGridView_Breaker.Columns.Add("Model", DrawDialog_Form.Lang(Group, 13));
            dataGridView_Breaker.Columns.Add("MCA", DrawDialog_Form.Lang(Group, 14));
            Controls.Add(dataGridView_Breaker);
            Controls.Add(table_Setting);
            Controls.Add(label_Total);
            Controls.Add(panel_Buttons);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible) ShowView();
            base.OnVisibleChanged(e);
        }

        /// <summary>The settings or the circuit, as Set_View asks.</summary>
        private void ShowView()
        {
            bool setting = Set_View == (int)ENUM_POWERLINE_SETTING.Set_View;
            table_Setting.Visible = setting;
            dataGridView_Breaker.Visible = !setting;
            label_Total.Visible = !setting;
            button_Save.Text = DrawDialog_Form.Lang(29, 1);
            button_Close.Text = DrawDialog_Form.Lang(29, 2);
            if (setting)
            {
                Text = DrawDialog_Form.Lang(Group, 1);
                table_Setting.Controls.Clear();
                // The number boxes are made again on each showing from the current Common values,
                // so a reopened dialog shows what was last saved. The limit may range from 0 to
                // the largest breaker size.
                num_Breaker = DrawDialog_Form.NewNumber((decimal)Common.gd_Breaker_Min, (decimal)Common.gd_Breaker_Max, (decimal)Common.gd_Breaker, 1);
                num_LimitMCA = DrawDialog_Form.NewNumber(0, (decimal)Common.gd_Breaker_Max, (decimal)Common.gd_LimitMCA, 1);
                table_Setting.Controls.Add(new Label { Text = DrawDialog_Form.Lang(Group, 3), AutoSize = true });
                table_Setting.Controls.Add(num_Breaker);
                table_Setting.Controls.Add(new Label { Text = DrawDialog_Form.Lang(Group, 4), AutoSize = true });
                table_Setting.Controls.Add(num_LimitMCA);
            }
            else
            {
                Text = string.Format("{0} {1} - {2}", DrawDialog_Form.Lang(Group, 2), boardIndex, breakerIndex);
            }
        }

        /// <summary>The circuit of the board's breaker: the units the drawing screen picked for it.</summary>
        public void RefreshDataGrid(int pi_BoardIndex, int pi_BreakerIndex)
        {
            boardIndex = pi_BoardIndex;
            breakerIndex = pi_BreakerIndex;
            UpdateDataGridBreaker(new DataView(STC_GLB.mgo_Dba.Get_D_Outdoor()), new DataView(STC_GLB.mgo_Dba.Get_D_Indoor()),
                new DataView(STC_GLB.mgo_Dba.SEL_InstTable_ByParam("M_RbUnit", "")));
            // A hidden window gets its title when it is next shown.
            if (Visible) ShowView();
        }

        /// <summary>
        /// The picked units with the MCA of their models (outdoor and indoor units by the project's
        /// units, RB units by their model) and the circuit's total against the breaker and the MCA limit.
        /// </summary>
        public void UpdateDataGridBreaker(DataView dView_D_Outdoor, DataView dView_D_Indoor, DataView dView_M_RB_Unit)
        {
            DataView models_Outdoor = new DataView(STC_GLB.mgo_Dba.SEL_InstTable_ByParam("M_Outdoor", ""));
            DataView models_Indoor = new DataView(STC_GLB.mgo_Dba.SEL_InstTable_ByParam("M_Indoor", ""));
            dataGridView_Breaker.Rows.Clear();
            double total = 0;
            // Every picked row is listed except disposition boards, which Save skips as well.
            foreach (DataRow row in Utils._dt_D_DrawItem_Work.Rows)
            {
                int kind = Convert.ToInt32(row["Kind"]);
                if (kind == (int)ENUM_DRAW_MODE.DispositionBoard) continue;
                string series = row["Series"].ToString();
                int outdoor = Convert.ToInt32(row["Outdoor_Index"]);
                double mca = 0;
                // Outdoor units are found in D_Outdoor by series and outdoor number to get their
                // model. RB units use ObjectID as the model itself. Every other kind is taken as
                // an indoor unit whose INDR_Index is ObjectID.
                if (kind == DrawKind.Outdoor || kind == DrawKind.Outdoor_H || kind == DrawKind.Outdoor_H_LowTemp)
                {
                    dView_D_Outdoor.RowFilter = string.Format("Series={0} AND Outdr_Index={1}", Utils.StringAdd(series), outdoor);
                    if (dView_D_Outdoor.Count > 0) mca = Mca(models_Outdoor, "OutDR_Model", dView_D_Outdoor[0]["Outdr_Model"]);
                }
                else if (kind == (int)enum_Draw_Kind.RBunit)
                {
                    mca = Mca(dView_M_RB_Unit, "Rb_Model", row["ObjectID"]);
                }
                else
                {
                    dView_D_Indoor.RowFilter = string.Format("Series={0} AND Outdr_Index={1} AND INDR_Index={2}", Utils.StringAdd(series), outdoor, row["ObjectID"]);
                    if (dView_D_Indoor.Count > 0) mca = Mca(models_Indoor, "INDR_Model", dView_D_Indoor[0]["INDR_Model"]);
                }
                total += mca;
                dataGridView_Breaker.Rows.Add(kind, series + " " + outdoor, row["sValue3"], row["sValue2"], mca.ToString("0.0"));
            }
            // The caller's views are left unfiltered after the loop narrowed them row by row.
            dView_D_Outdoor.RowFilter = "";
            dView_D_Indoor.RowFilter = "";
            // Over means either limit is exceeded, and equality does not count. With a limit of 16
            // A, a breaker of 20 A and a total of 17.5 A, the line turns red.
            bool over = total > Common.gd_LimitMCA || total > Common.gd_Breaker;
            label_Total.ForeColor = over ? Color.Red : SystemColors.ControlText;
            label_Total.Text = string.Format("{0} {1:0.0} A / {2} {3:0.0} A, {4} {5:0.0} A",
                DrawDialog_Form.Lang(Group, 5), total, DrawDialog_Form.Lang(Group, 4), Common.gd_LimitMCA, DrawDialog_Form.Lang(Group, 3), Common.gd_Breaker);
        }

        private static double Mca(DataView models, string column, object model)
        {
            // Returns 0 when there is no model, or when the model table has no MCA column.
            if (model == null || model == DBNull.Value || !models.Table.Columns.Contains("MCA")) return 0;
            // The model is used as a number in the filter. The filter is cleared again below, so
            // the shared view is not left narrowed.
            models.RowFilter = column + "=" + Convert.ToInt64(model);
            // An unknown model or an empty MCA counts as 0.
            double mca = models.Count > 0 && models[0]["MCA"] != DBNull.Value ? Convert.ToDouble(models[0]["MCA"]) : 0;
            models.RowFilter = "";
            return mca;
        }

        private void button_Save_Click(object sender, EventArgs e)
        {
            if (Set_View == (int)ENUM_POWERLINE_SETTING.Set_View)
            {
                Common.gd_Breaker = (double)num_Breaker.Value;
                Common.gd_LimitMCA = (double)num_LimitMCA.Value;
                Common.setIniFilePreference();
                End(DialogResult.OK);
                return;
            }
            DataTable lines = Utils._dt_D_Powerline;
            // Only this breaker's lines are dropped first, so Save replaces its circuit as a
            // whole. Lines of other breakers stay, even for the same units.
            foreach (DataRow row in lines.Select(string.Format("BoardIndex={0} AND BreakerIndex={1}", boardIndex, breakerIndex)))
                lines.Rows.Remove(row);
            // These are the same rows the grid showed, with disposition boards skipped here too.
            foreach (DataRow row in Utils._dt_D_DrawItem_Work.Rows)
            {
                int kind = Convert.ToInt32(row["Kind"]);
                if (kind == (int)ENUM_DRAW_MODE.DispositionBoard) continue;
                DataRow line = lines.NewRow();
                line["Layer"] = row["Layer"];
                line["FloorIndex"] = row["FloorIndex"];
                line["RoomIndex"] = row["RoomIndex"];
                line["ItemIndex"] = row["ItemIndex"];
                line["Kind"] = kind;
                line["BoardIndex"] = boardIndex;
                line["BreakerIndex"] = breakerIndex;
                // The unit's system and number, by which the layout check finds its power line.
                line["Series"] = row["Series"];
                line["OutdoorIndex"] = row["Outdoor_Index"];
                line["UnitInfo1"] = row["UnitInfo1"];
                line["UnitInfo2"] = row["UnitInfo2"];
                lines.Rows.Add(line);
            }
            End(DialogResult.OK);
        }

        /// <summary>Ends the dialog with the result, or hides the window when it is not a dialog.</summary>
        private void End(DialogResult p_Result)
        {
            // Setting DialogResult closes a modal form. A window shown without ShowDialog is only
            // hidden, and it keeps its state for the next showing.
            if (Modal) DialogResult = p_Result;
            else Hide();
        }
    }
}
