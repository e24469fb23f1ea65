/*
 * Loads the three tables of the block when the form opens and edits them only in memory until OK.
 * comb_Kind picks which table the grid shows and how many of the four number boxes apply. Choosing
 * a grid row copies its numbers, text and flags into the boxes, and Set either updates the row
 * with the typed numbers or appends a new one. Apply sends each table's changed rows to the
 * database and then writes the option file.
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
    /// ユーザーオプション設定
    /// The user option master of one company block (kind 1: large numbers 1..10, the own
    /// systems; kind 2: 11..20, the other company's systems, as CommonModule.Mandatry_UserOption
    /// numbers them): the middle groups, the small groups and the options with their mandatory
    /// and discontinued flags. A line is chosen in the list or typed by its numbers below and set
    /// with its text; OK stores the rows set (M_Uoption_Middle / _Small / M_Uoption) and the user
    /// option file that is read back at the start.
    /// </summary>
    public class UserOption_Form : OKCancel_Form
    {
        /// <summary>
        /// Indexed by Kind: 0 middle group, 1 small group, 2 option, in the order of comb_Kind and
        /// g_Table.
        /// </summary>
        private static readonly string[] gs_MsgCols = { "Option_MMsg", "Option_SMsg", "Option_Msg" };
        /// <summary>
        /// A row of Kind k is keyed by the first k + 2 of these: a middle group by the large and
        /// middle numbers, an option by all four.
        /// </summary>
        private static readonly string[] gs_Keys = { "Uoption_LNo", "Uoption_MNo", "Uoption_SNo", "Uoption_No" };
        // The language rows of the keys' levels: large, middle and small group, option.
        private static readonly int[] gi_KeyMsgs = { 7022, 7020, 7021, 38 };
        /// <summary>
        /// First large number of the block; kind 1 gives (1 - 1) * 10 + 1 = 1, and kind 2 gives 11.
        /// </summary>
        private int gi_Cumpany;
        /// <summary>
        /// Loaded once in Load and edited in memory until OK.
        /// </summary>
        private DataTable[] g_Table = new DataTable[3];
        private ComboBox comb_Kind = new ComboBox { Location = new Point(12, 12), Width = 160, DropDownStyle = ComboBoxStyle.DropDownList };
        private DataGridView dtg_List = new DataGridView { Location = new Point(12, 40), Size = new Size(656, 230), ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
        private NumericUpDown[] num_Key = new NumericUpDown[4];
        private TextBox txt_Msg = new TextBox { Location = new Point(12, 330), Width = 400 };
        private CheckBox chk_Mandatory = new CheckBox { Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(7017), Location = new Point(420, 330), AutoSize = true };
        private CheckBox chk_Discon = new CheckBox { Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(7018), Location = new Point(520, 330), AutoSize = true };
        private Button btn_Set = new Button { Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(60194), Location = new Point(12, 360), Size = new Size(86, 26) };

        public UserOption_Form(int pi_Kind) : base(new Size(680, 440))
        {
            gi_Cumpany = (pi_Kind - 1) * 10 + 1;
            Text = string.Format(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(7019), pi_Kind);
            comb_Kind.Items.AddRange(new object[] { ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(7020), ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(7021), ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(38) });
            Controls.AddRange(new Control[] { comb_Kind, dtg_List, txt_Msg, chk_Mandatory, chk_Discon, btn_Set });
            for (int i = 0; i < num_Key.Length; i++)
            {
                AddLabel(Caption(gs_Keys[i]), 12 + i * 120, 276);
                // The other keys range from 0 to 999; the large-number box is narrowed below to
                // the block's ten numbers.
                num_Key[i] = new NumericUpDown { Location = new Point(12 + i * 120, 300), Width = 60, Maximum = 999 };
                Controls.Add(num_Key[i]);
            }
            num_Key[0].Minimum = gi_Cumpany;
            num_Key[0].Maximum = gi_Cumpany + 9;
            comb_Kind.SelectedIndexChanged += (s, e) => Disp_Kind();
            dtg_List.SelectionChanged += (s, e) => Disp_Row();
            btn_Set.Click += (s, e) => Set_Row();
            Load += UserOption_Form_Load;
        }

        private void UserOption_Form_Load(object sender, EventArgs e)
        {
            g_Table[0] = STC_GLB.mgo_Dba.Get_M_Uoption_Middle_Cumpany(gi_Cumpany);
            g_Table[1] = STC_GLB.mgo_Dba.Get_M_Uoption_Small_Cumpany(gi_Cumpany);
            g_Table[2] = STC_GLB.mgo_Dba.Get_M_Uoption_Cumpany(gi_Cumpany);
            // Setting the index raises SelectedIndexChanged, which binds the first table, so the
            // tables must be loaded before it.
            comb_Kind.SelectedIndex = 0;
        }

        private int Kind
        {
            get { return comb_Kind.SelectedIndex; }
        }

        private void Disp_Kind()
        {
            dtg_List.DataSource = g_Table[Kind];
            foreach (DataGridViewColumn col in dtg_List.Columns)
            {
                col.HeaderText = Caption(col.DataPropertyName);
            }
            for (int i = 0; i < num_Key.Length; i++)
            {
                // Kind 0 enables the large and middle boxes, 1 adds the small box, and 2 enables
                // all four.
                num_Key[i].Enabled = i <= Kind + 1;
            }
            // Only options carry the mandatory and discontinued flags.
            chk_Mandatory.Enabled = chk_Discon.Enabled = Kind == 2;
        }

        /// <summary>A column's caption: its level's language row, a key with "No." after it.</summary>
        private static string Caption(string ps_Col)
        {
            int li_Key = Array.IndexOf(gs_Keys, ps_Col);
            int li_Msg = Array.IndexOf(gs_MsgCols, ps_Col);
            // A column that is neither a key nor a text is a flag: Mondatory gets 7017's text, and
            // any other gets 7018's.
            if (li_Key < 0 && li_Msg < 0)
            {
                return STC_GLB.mgo_Dba.Get_Language(ps_Col == "Mondatory" ? 7017 : 7018);
            }
            // A text column takes the level after its own index, since gs_MsgCols starts at the
            // middle group; e.g. Option_SMsg (1) uses gi_KeyMsgs[2], and Uoption_SNo uses the same
            // row plus language row 698.
            string ls_Level = STC_GLB.mgo_Dba.Get_Language(gi_KeyMsgs[li_Key >= 0 ? li_Key : li_Msg + 1]);
            return li_Key >= 0 ? ls_Level + " " + STC_GLB.mgo_Dba.Get_Language(698) : ls_Level;
        }

        private void Disp_Row()
        {
            // The selection event also fires while the grid is rebound, when there may be no bound
            // row yet.
            if (dtg_List.CurrentRow == null || !(dtg_List.CurrentRow.DataBoundItem is DataRowView))
            {
                return;
            }
            DataRow dr = ((DataRowView)dtg_List.CurrentRow.DataBoundItem).Row;
            for (int i = 0; i <= Kind + 1; i++)
            {
                // Values are clamped into each box's range, since NumericUpDown rejects values
                // outside it; e.g. 25 in the block 11 to 20 shows 20.
                num_Key[i].Value = Math.Max(num_Key[i].Minimum, Math.Min(num_Key[i].Maximum, STC_GLB.Cnvrt_int(0, dr[gs_Keys[i]].ToString())));
            }
            txt_Msg.Text = dr[gs_MsgCols[Kind]].ToString();
            if (Kind == 2)
            {
                chk_Mandatory.Checked = STC_GLB.Cnvrt_int(0, dr["Mondatory"].ToString()) == 1;
                chk_Discon.Checked = STC_GLB.Cnvrt_int(0, dr["Discon_Flg"].ToString()) == 1;
            }
        }

        /// <summary>The typed line replaces the line of the same numbers, or is added.</summary>
        private void Set_Row()
        {
            DataTable ldt = g_Table[Kind];
            string ls_Where = "";
            for (int i = 0; i <= Kind + 1; i++)
            {
                // The filter tests only the keys the kind uses; e.g. Kind 1 tests Uoption_LNo,
                // Uoption_MNo and Uoption_SNo.
                ls_Where += (i == 0 ? "" : " And ") + gs_Keys[i] + " = " + NumValue(num_Key[i]);
            }
            DataRow[] drs = ldt.Select(ls_Where);
            // The first row with those numbers is changed in place; when there is none, a new row
            // is filled and added only at the end.
            DataRow dr = drs.Length > 0 ? drs[0] : ldt.NewRow();
            for (int i = 0; i <= Kind + 1; i++)
            {
                dr[gs_Keys[i]] = NumValue(num_Key[i]);
            }
            dr[gs_MsgCols[Kind]] = txt_Msg.Text;
            if (Kind == 2)
            {
                dr["Mondatory"] = chk_Mandatory.Checked ? 1 : 0;
                dr["Discon_Flg"] = chk_Discon.Checked ? 1 : 0;
            }
            if (drs.Length == 0)
            {
                ldt.Rows.Add(dr);
            }
        }

        protected override bool Apply()
        {
            // Only rows added or changed since loading are passed on.
            STC_GLB.mgo_Dba.UpInsert_M_Uoption_Middle(g_Table[0].GetChanges());
            STC_GLB.mgo_Dba.UpInsert_M_Uoption_Small(g_Table[1].GetChanges());
            STC_GLB.mgo_Dba.UpInsert_M_Uoption(g_Table[2].GetChanges());
            // The option file is written after the three tables are sent.
            new XMLFileAccess().WriteXML_UserOption();
            return true;
        }
    }
}
