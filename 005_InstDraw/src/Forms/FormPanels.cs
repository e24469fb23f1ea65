/*
 * Four tool windows of the drawing screen, each built in its constructor and filled again whenever
 * it is shown or hidden. The category window drives the tab control it was given. The refrigerant
 * and option windows read the active system from Common, and the legend counts units on the
 * selected floor. The refrigerant, option and legend windows rebuild their lists from the drawing
 * and database tables on each visibility change rather than keeping their own copy.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Inst_Draw.Module;
using STC_GLB = Inst_Draw.Module.ClsSTC_GLB.STC_GLB;

namespace Inst_Draw
{
    /// <summary>
    /// The category window (menu View - Category): a button for each page of the drawing
    /// screen's categories; a click opens that page.
    /// </summary>
    public class FormCategory : DrawPanel_Form
    {
        public FormCategory(TabControl p_TabControl)
        {
            Text = DrawDialog_Form.Lang(46, 1);
            // The height grows with the pages: five pages give 60 + 34 × 5 = 230 pixels.
            Size = new Size(180, 60 + 34 * p_TabControl.TabCount);
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            for (int i = 0; i < p_TabControl.TabCount; i++)
            {
                // A copy is made on each pass. Otherwise the lambda below would capture the single
                // loop variable, and every button would select TabCount.
                int page = i;
                Button button = new Button { Width = 150, Name = "button_Category" + i };
                button.Click += (s, e) => p_TabControl.SelectedIndex = page;
                panel.Controls.Add(button);
            }
            Controls.Add(panel);
            // The pages take their texts from the language table after the window is made.
            VisibleChanged += (s, e) =>
            {
                // Button i takes the text of page i, so the buttons must stay in the same order as
                // the pages. This runs both when the window is shown and when it is hidden.
                for (int i = 0; i < panel.Controls.Count; i++) panel.Controls[i].Text = p_TabControl.TabPages[i].Text;
            };
        }
    }

    /// <summary>
    /// The refrigerant window (menu Edit - Refrigerant): the pipes of the active system
    /// (Common.gs_Series, gi_OutdoorIndex) on each floor, their size kind and length, with the
    /// total length.
    /// </summary>
    public class FormRefrigerant : DrawPanel_Form
    {
        private DataGridView dataGridView_Pipe = NewGrid();
        private Label label_Total = new Label { Dock = DockStyle.Top, Height = 24, Name = "label_Total" };

        public FormRefrigerant()
        {
            dataGridView_Pipe.Name = "dataGridView_Pipe";
            dataGridView_Pipe.Columns.Add("FloorIndex", DrawDialog_Form.Lang(44, 2));
            dataGridView_Pipe.Columns.Add("ItemIndex", DrawDialog_Form.Lang(44, 3));
            dataGridView_Pipe.Columns.Add("Size", DrawDialog_Form.Lang(44, 4));
            dataGridView_Pipe.Columns.Add("Length", DrawDialog_Form.Lang(44, 5));
            Controls.Add(dataGridView_Pipe);
            Controls.Add(label_Total);
        }

        /// <summary>Lists the active system's pipes again (after each redraw of the drawing).</summary>
        public void RefreshDataGrid()
        {
            // Does nothing while the window is hidden, so calls after each redraw cost little.
            // Showing the window runs it through OnVisibleChanged.
            if (!Visible || Utils._dt_D_DrawItem == null) return;
            dataGridView_Pipe.Rows.Clear();
            double total = 0;
            // A null active series becomes an empty text, so the filter can still be built. Rows
            // come sorted by floor, then by item.
            string filter = string.Format("Layer={0} AND Kind={1} AND Series={2} AND Outdoor_Index={3} AND Delete=0",
                (int)LayerNo.WiringLayer, (int)enum_Draw_Kind.Piping, Utils.StringAdd(Common.gs_Series ?? ""), Common.gi_OutdoorIndex);
            foreach (DataRow row in Utils._dt_D_DrawItem.Select(filter, "FloorIndex, ItemIndex"))
            {
                // Lengths sit in fValue1, and an empty one counts as 0. For example, pipes of 2.0
                // and 3.5 give a total of 5.5.
                double length = row["fValue1"] == DBNull.Value ? 0 : Convert.ToDouble(row["fValue1"]);
                total += length;
                // The size column shows iValue1 as it is stored.
                dataGridView_Pipe.Rows.Add(row["FloorIndex"], row["ItemIndex"], row["iValue1"], length.ToString("0.0"));
            }
            label_Total.Text = string.Format("{0} {1}  {2} {3:0.0}", Common.gs_Series, Common.gi_OutdoorIndex, DrawDialog_Form.Lang(44, 5), total);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            RefreshDataGrid();
        }
    }

    /// <summary>
    /// The option window (menu Edit - Option): the options of the active system's outdoor unit
    /// (D_OutdrOption) and of its indoor units (D_IndrOption) by name (M_Option) and number.
    /// </summary>
    public class FormOption : DrawPanel_Form
    {
        private DataGridView dataGridView_Option = NewGrid();

        public FormOption()
        {
            Text = DrawDialog_Form.Lang(43, 1);
            dataGridView_Option.Name = "dataGridView_Option";
            dataGridView_Option.Columns.Add("Unit", DrawDialog_Form.Lang(43, 2));
            dataGridView_Option.Columns.Add("Option", DrawDialog_Form.Lang(43, 3));
            dataGridView_Option.Columns.Add("Nos", DrawDialog_Form.Lang(43, 4));
            Controls.Add(dataGridView_Option);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible) return;
            dataGridView_Option.Rows.Clear();
            string series = Utils.StringAdd(Common.gs_Series ?? "");
            DataTable names = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("M_Option", "");
            // Finds an option's name in M_Option by kind and ID, or falls back to the two numbers
            // joined by a dash, such as 2-15.
            Func<object, object, string> name = (kind, id) =>
            {
                DataRow[] rows = names.Select(string.Format("Optn_Kind={0} AND Optn_ID={1}", kind, id));
                return rows.Length > 0 ? rows[0]["OPnName_F"].ToString() : kind + "-" + id;
            };
            foreach (DataRow row in STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_OutdrOption", "").Select(string.Format("Series={0} AND Outdr_Index={1}", series, Common.gi_OutdoorIndex)))
                dataGridView_Option.Rows.Add(Common.gs_Series + " " + Common.gi_OutdoorIndex, name(row["Kind"], row["Optn_ID"]), row["Nos"]);
            DataTable indoor = STC_GLB.mgo_Dba.Get_D_Indoor();
            // Indoor options are taken for the whole series, then kept only when a D_Indoor unit
            // of this outdoor number has that INDR_Index. That unit also supplies the name shown
            // in the first column.
            foreach (DataRow row in STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_IndrOption", "").Select("Series=" + series))
            {
                DataRow[] unit = indoor.Select(string.Format("Series={0} AND Outdr_Index={1} AND INDR_Index={2}", series, Common.gi_OutdoorIndex, row["INDR_Index"]));
                if (unit.Length > 0) dataGridView_Option.Rows.Add(unit[0]["INDR_UName"], name(row["Optn_Kind"], row["Optn_ID"]), row["Nos"]);
            }
        }
    }

    /// <summary>
    /// The legend (menu View - Legend): each unit picture placed on the floor shown with its
    /// model and how many stand there.
    /// </summary>
    public class FormLegend : DrawPanel_Form
    {
        private ListView listView_Legend = new ListView { Dock = DockStyle.Fill, View = View.Details, Name = "listView_Legend" };
        private Dictionary<string, int> dictUnitImage;

        public FormLegend(ImageList p_Images, Dictionary<string, int> p_dictUnitImage)
        {
            Text = DrawDialog_Form.Lang(45, 1);
            dictUnitImage = p_dictUnitImage;
            listView_Legend.SmallImageList = p_Images;
            listView_Legend.Columns.Add(DrawDialog_Form.Lang(45, 2), 180);
            listView_Legend.Columns.Add(DrawDialog_Form.Lang(45, 3), 60);
            Controls.Add(listView_Legend);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible || Utils._dt_D_DrawItem == null) return;
            listView_Legend.Items.Clear();
            Dictionary<string, ListViewItem> seen = new Dictionary<string, ListViewItem>();
            // Only items with a picture name in sValue1 are counted, and only on the floor
            // selected in Common.
            string filter = string.Format("Layer={0} AND FloorIndex={1} AND Delete=0 AND sValue1<>''", (int)LayerNo.WiringLayer, Common.Floor_SelectedIndex);
            foreach (DataRow row in Utils._dt_D_DrawItem.Select(filter, "Kind, sValue2"))
            {
                // Rows with the same picture and model share one entry; the same model with two
                // pictures gives two entries.
                string key = row["sValue1"] + "|" + row["sValue2"];
                if (!seen.ContainsKey(key))
                {
                    string picture = row["sValue1"].ToString();
                    // The model text in sValue2 names the entry, or sValue3 when sValue2 is empty.
                    string text = row["sValue2"].ToString() != "" ? row["sValue2"].ToString() : row["sValue3"].ToString();
                    // A picture missing from the dictionary falls back to image 0.
                    seen[key] = listView_Legend.Items.Add(text, dictUnitImage.ContainsKey(picture) ? dictUnitImage[picture] : 0);
                    seen[key].SubItems.Add("0");
                }
                // The count starts at 0 and every row adds one, the first row included, so three
                // matching rows show 3.
                seen[key].SubItems[1].Text = (Convert.ToInt32(seen[key].SubItems[1].Text) + 1).ToString();
            }
        }
    }
}
