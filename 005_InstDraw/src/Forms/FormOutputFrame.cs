using System;
using System.Data;
using System.Windows.Forms;
using Inst_Draw.Module;
using STC_GLB = Inst_Draw.Module.ClsSTC_GLB.STC_GLB;

namespace Inst_Draw.Forms
{
    /// <summary>
    /// The sheet each floor's drawing is output on: its paper size, orientation and resolution
    /// (D_FloorDraw Picture_Size, Picture_Direction, Picture_Resolution, which the output reads).
    /// OK takes the entries into the floors.
    /// </summary>
    public class FormOutputFrame : DrawDialog_Form
    {
        private const int Group = 39;
        private DataGridView dataGridView_Floor = new DataGridView();
        private DataRow[] floors = Utils._dt_D_FloorDraw.Select();

        public FormOutputFrame()
        {
            Text = Lang(Group, 1);
            dataGridView_Floor.Name = "dataGridView_Floor";
            dataGridView_Floor.AllowUserToAddRows = false;
            dataGridView_Floor.AllowUserToDeleteRows = false;
            dataGridView_Floor.RowHeadersVisible = false;
            dataGridView_Floor.Width = 520;
            dataGridView_Floor.Height = 200;
            dataGridView_Floor.Columns.Add("FloorName", Lang(Group, 2));
            dataGridView_Floor.Columns[0].ReadOnly = true;
            AddChoice("Picture_Size", Text_(2, 1, 1), Text_(1, 2, 14), Text_(1, 2, 15));
            AddChoice("Picture_Direction", Text_(2, 1, 2), Text_(1, 2, 17), Text_(1, 2, 18));
            AddChoice("Picture_Resolution", Text_(2, 1, 3), Text_(1, 2, 20), Text_(1, 2, 22), Text_(1, 2, 24));
            foreach (DataRow floor in floors)
            {
                int i = dataGridView_Floor.Rows.Add(floor["FloorName"]);
                for (int c = 1; c < dataGridView_Floor.Columns.Count; c++)
                {
                    DataGridViewComboBoxColumn col = (DataGridViewComboBoxColumn)dataGridView_Floor.Columns[c];
                    int value = floor[col.Name] == DBNull.Value ? 0 : Convert.ToInt32(floor[col.Name]);
                    dataGridView_Floor[c, i].Value = col.Items[Math.Max(0, Math.Min(col.Items.Count - 1, value))];
                }
            }
            AddWide(dataGridView_Floor);
        }

        private static string Text_(int pi_Kind, int pi_Group, int pi_Pos)
        {
            return STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, pi_Kind, pi_Group, pi_Pos);
        }

        private void AddChoice(string ps_Column, string ps_Header, params string[] items)
        {
            DataGridViewComboBoxColumn col = new DataGridViewComboBoxColumn();
            col.Name = ps_Column;
            col.HeaderText = ps_Header;
            // A text the language table lacks is shown by its place, so the choices stay apart.
            for (int i = 0; i < items.Length; i++) col.Items.Add(items[i] != "" ? items[i] : (i + 1).ToString());
            dataGridView_Floor.Columns.Add(col);
        }

        protected override bool Commit()
        {
            dataGridView_Floor.EndEdit();
            for (int i = 0; i < floors.Length; i++)
            {
                for (int c = 1; c < dataGridView_Floor.Columns.Count; c++)
                {
                    DataGridViewComboBoxColumn col = (DataGridViewComboBoxColumn)dataGridView_Floor.Columns[c];
                    floors[i][col.Name] = col.Items.IndexOf(dataGridView_Floor[c, i].Value);
                }
            }
            return true;
        }
    }
}
