using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Inst_Draw.Module;
using STC_GLB = Inst_Draw.Module.ClsSTC_GLB.STC_GLB;

namespace Inst_Draw.Forms
{
    /// <summary>
    /// The result of the layout check (CheckPipingWiring.CheckMain writes D_DrawCheckList): each
    /// system's piping, transmission wiring and power wiring status (OK, NG, or "-" when its units
    /// are not all placed), and the items found (D_DrawCheckItem). One window at a time
    /// (CheckList_Instance); its list is Common.CheckList_dgv.
    /// </summary>
    public class FormCheckList : DrawPanel_Form
    {
        private const int Group = 36;
        private static FormCheckList instance;
        private DataGridView dataGridView_List = NewGrid();
        private DataGridView dataGridView_Item = NewGrid();

        /// <summary>The open check list, or a new one read from the last check's tables.</summary>
        public static FormCheckList CheckList_Instance
        {
            get
            {
                if (instance == null || instance.IsDisposed) instance = new FormCheckList();
                return instance;
            }
        }

        private FormCheckList()
        {
            Text = DrawDialog_Form.Lang(Group, 1);
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(560, 420);
            SplitContainer split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            dataGridView_List.Name = "dataGridView_List";
            dataGridView_List.CellFormatting += dataGridView_List_CellFormatting;
            split.Panel1.Controls.Add(dataGridView_List);
            split.Panel2.Controls.Add(dataGridView_Item);
            Controls.Add(split);
            dataGridView_List.DataBindingComplete += dataGridView_DataBindingComplete;
            dataGridView_Item.DataBindingComplete += dataGridView_DataBindingComplete;
            dataGridView_List.DataSource = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_DrawCheckList", "");
            dataGridView_Item.DataSource = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_DrawCheckItem", "");
            Common.CheckList_dgv = dataGridView_List;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The check list is made anew for each check, so closing it ends it.
        }

        /// <summary>The columns of the two lists, whose headers are the texts of positions 2 on.</summary>
        private static readonly string[] Columns = { "VRF_Index", "Series", "Outdr_Index", "Status_P", "Status_WT", "Status_WP",
            "CheckCategory", "CheckKind", "CheckNo", "CheckItem", "Limit", "Calculated", "Status" };

        private void dataGridView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            foreach (DataGridViewColumn column in ((DataGridView)sender).Columns)
            {
                int i = Array.IndexOf(Columns, column.DataPropertyName);
                if (i >= 0) column.HeaderText = DrawDialog_Form.Lang(Group, i + 2);
            }
        }

        /// <summary>The statuses as OK / NG / "-" (not checked), NG in red.</summary>
        private void dataGridView_List_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (!dataGridView_List.Columns[e.ColumnIndex].Name.StartsWith("Status_") || e.Value == null || e.Value == DBNull.Value) return;
            int status = Convert.ToInt32(e.Value);
            e.Value = status == (int)Common._eCheckResult.eOK ? "OK" : status == (int)Common._eCheckResult.eNG ? "NG" : "-";
            if (status == (int)Common._eCheckResult.eNG) e.CellStyle.ForeColor = Color.Red;
            e.FormattingApplied = true;
        }
    }
}
