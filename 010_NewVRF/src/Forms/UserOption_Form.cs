using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;
using NewVRF.Modure;

namespace NewVRF.Forms
{
    /// <summary>
    /// ユーザーオプション設定
    /// The user option master of one company block (kind 1: large numbers 1..10, the own
    /// systems; kind 2: 11..20, the other company's systems, as CommonModule.Mandatry_UserOption
    /// numbers them): the middle and small groups and the options with their mandatory and
    /// discontinued flags. OK stores the edited rows (M_Uoption_Middle / _Small / M_Uoption) and
    /// the user option file that is read back at the start.
    /// </summary>
    public class UserOption_Form : OKCancel_Form
    {
        private int gi_Cumpany;
        private TabControl tabControl1 = new TabControl { Location = new Point(8, 8), Size = new Size(664, 380) };
        private DataGridView[] g_Grid = new DataGridView[3];
        private DataTable[] g_Table = new DataTable[3];

        public UserOption_Form(int pi_Kind) : base(new Size(680, 430))
        {
            gi_Cumpany = (pi_Kind - 1) * 10 + 1;
            Text = "User option " + pi_Kind;
            Controls.Add(tabControl1);
            string[] ls_Tabs = { "Middle group", "Small group", "Options" };
            for (int i = 0; i < g_Grid.Length; i++)
            {
                TabPage tab = new TabPage(ls_Tabs[i]);
                g_Grid[i] = new DataGridView { Dock = DockStyle.Fill, AllowUserToDeleteRows = false };
                g_Grid[i].DefaultValuesNeeded += (s, e) => e.Row.Cells["Uoption_LNo"].Value = gi_Cumpany;
                tab.Controls.Add(g_Grid[i]);
                tabControl1.TabPages.Add(tab);
            }
            Load += UserOption_Form_Load;
        }

        private void UserOption_Form_Load(object sender, EventArgs e)
        {
            g_Table[0] = STC_GLB.mgo_Dba.Get_M_Uoption_Middle_Cumpany(gi_Cumpany);
            g_Table[1] = STC_GLB.mgo_Dba.Get_M_Uoption_Small_Cumpany(gi_Cumpany);
            g_Table[2] = STC_GLB.mgo_Dba.Get_M_Uoption_Cumpany(gi_Cumpany);
            for (int i = 0; i < g_Grid.Length; i++)
            {
                g_Grid[i].DataSource = g_Table[i];
            }
        }

        protected override bool Apply()
        {
            foreach (DataGridView dgv in g_Grid)
            {
                dgv.EndEdit();
            }
            STC_GLB.mgo_Dba.UpInsert_M_Uoption_Middle(g_Table[0].GetChanges());
            STC_GLB.mgo_Dba.UpInsert_M_Uoption_Small(g_Table[1].GetChanges());
            STC_GLB.mgo_Dba.UpInsert_M_Uoption(g_Table[2].GetChanges());
            new XMLFileAccess().WriteXML_UserOption();
            return true;
        }
    }
}
