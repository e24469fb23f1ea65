/*
 * Keeps every option row of the system in g_dtUser, loaded once and given group names from the
 * report table, while g_dtOption holds a copy of the chosen small group's options for editing.
 * Each change of middle or small group calls Store first, which copies the edited quantities back
 * into g_dtUser before g_dtOption is rebuilt. This way, quantities typed in one group survive a
 * switch to another. dtg_User shows a live filtered view of g_dtUser and follows those changes.
 * Apply stores once more and then writes the system's rows out.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;

namespace NewVRF.Forms
{
    /// <summary>
    /// ユーザーオプション入力
    /// The user options of one outdoor system (kind 2, the wiring screen's User option; kind 1 the
    /// project's, under series "@@@" and index 0 as the report's list 6 reads them). The middle
    /// groups of the kind's large number (and of kind + 10, the other company's systems, when the
    /// basic information uses them, as CommonModule.Mandatry_UserOption numbers them), the small
    /// groups of the chosen middle group, and the options of the chosen small group with their
    /// quantities; below, the options set for the system. OK replaces the system's D_UserOption
    /// rows with the options of a quantity above 0 (the report's user options read them).
    /// </summary>
    public class UserOption_InputForm : OKCancel_Form
    {
        private static readonly string[] gs_Keys = { "Uoption_LNo", "Uoption_MNo", "Uoption_SNo", "Uoption_No" };
        private int gi_Kind;
        private string gs_Series;
        private string gs_OtdrIdx;
        /// <summary>
        /// Large number of each middle group, at the same position as comb_Middle's items; LNo
        /// reads it.
        /// </summary>
        private List<string> glst_LNo = new List<string>();
        private DataTable g_dtUser;
        /// <summary>
        /// Copy of the shown small group's options with their quantities; it is null while none are
        /// shown, and Store then does nothing.
        /// </summary>
        private DataTable g_dtOption;
        private Label lbl_Units = new Label { Location = new Point(12, 12), Size = new Size(536, 36) };
        private ComboBox comb_Middle = new ComboBox { Location = new Point(120, 54), Width = 300, DropDownStyle = ComboBoxStyle.DropDownList };
        private ComboBox comb_Small = new ComboBox { Location = new Point(120, 82), Width = 300, DropDownStyle = ComboBoxStyle.DropDownList };
        private DataGridView dtg_Option = new DataGridView { Location = new Point(12, 112), Size = new Size(536, 150) };
        /// <summary>
        /// Bound to a live view of g_dtUser, so rows that Store adds or changes appear here at
        /// once.
        /// </summary>
        private DataGridView dtg_User = new DataGridView { Location = new Point(12, 290), Size = new Size(536, 120), ReadOnly = true };

        public UserOption_InputForm(int pi_Kind, string ps_OtdrIdx) : base(new Size(560, 460))
        {
            gi_Kind = pi_Kind;
            gs_Series = pi_Kind == 1 ? "@@@" : Utils._Series;
            // ps_OtdrIdx is ignored for kind 1.
            gs_OtdrIdx = pi_Kind == 1 ? "0" : ps_OtdrIdx;
            Text = STC_GLB.mgo_Dba.Get_Language(63902);
            Controls.AddRange(new Control[] { lbl_Units, comb_Middle, comb_Small, dtg_Option, dtg_User });
            AddLabel(STC_GLB.mgo_Dba.Get_Language(7020), 12, 54);
            AddLabel(STC_GLB.mgo_Dba.Get_Language(7021), 12, 82);
            AddLabel(STC_GLB.mgo_Dba.Get_Language(7043), 12, 268);
            Init_Grid(dtg_Option, false);
            Init_Grid(dtg_User, true);
            Load += UserOption_InputForm_Load;
        }

        /// <summary>The indoor units of the system, named above the lists.</summary>
        public DataView IndrDataView { get; set; }

        private static void Init_Grid(DataGridView dtg, bool pb_Groups)
        {
            // Only the listed columns are shown, though the bound tables have more.
            dtg.AutoGenerateColumns = false;
            dtg.AllowUserToAddRows = dtg.AllowUserToDeleteRows = dtg.RowHeadersVisible = false;
            // Each pair is a column name and the language row of its header, parsed below.
            string[,] ls_Cols = pb_Groups
                ? new string[,] { { "Option_MMsg", "7020" }, { "Option_SMsg", "7021" }, { "Option_Msg", "38" }, { "Nos", "979" } }
                : new string[,] { { "Option_Msg", "38" }, { "Nos", "979" } };
            for (int i = 0; i < ls_Cols.GetLength(0); i++)
            {
                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn { DataPropertyName = ls_Cols[i, 0], Name = ls_Cols[i, 0] };
                col.HeaderText = STC_GLB.mgo_Dba.Get_Language(Int32.Parse(ls_Cols[i, 1]));
                // Only the quantity can be edited, and in dtg_User not even that, since the whole
                // grid is read-only.
                col.ReadOnly = ls_Cols[i, 0] != "Nos";
                col.Width = ls_Cols[i, 0] == "Nos" ? 80 : (pb_Groups ? 150 : 430);
                dtg.Columns.Add(col);
            }
        }

        private void UserOption_InputForm_Load(object sender, EventArgs e)
        {
            // The caller has to set IndrDataView before the form is shown for the unit names to
            // appear.
            if (IndrDataView != null)
            {
                int li_Brand = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
                List<string> lst_Units = new List<string>();
                foreach (DataRowView drv in IndrDataView)
                {
                    lst_Units.Add(drv["INDR_UName"] + " " + STC_GLB.mgo_Dba.Get_IndoorModelName(drv["INDR_Model"].ToString(), li_Brand));
                }
                lbl_Units.Text = STC_GLB.mgo_Dba.Get_Language(215) + ": " + string.Join(", ", lst_Units.ToArray());
            }

            g_dtUser = STC_GLB.mgo_Dba.Get_D_UserOption(gs_Series, gs_OtdrIdx);
            DataTable ldt_Names = STC_GLB.mgo_Dba.Get_D_UserOption_Report();
            // The group names come from the report table by matching all four keys; rows without a
            // match keep no names.
            g_dtUser.Columns.Add("Option_MMsg", typeof(string));
            g_dtUser.Columns.Add("Option_SMsg", typeof(string));
            foreach (DataRow dr in g_dtUser.Rows)
            {
                DataRow[] drs = ldt_Names.Select(KeyFilter(dr));
                if (drs.Length > 0)
                {
                    dr["Option_MMsg"] = drs[0]["Option_MMsg"];
                    dr["Option_SMsg"] = drs[0]["Option_SMsg"];
                }
            }
            // Only quantities above 0 are listed, sorted by the four keys.
            dtg_User.DataSource = new DataView(g_dtUser, "Nos > 0", "Uoption_LNo, Uoption_MNo, Uoption_SNo, Uoption_No", DataViewRowState.CurrentRows);

            int li_Cmpny = 1;
            DataRow wDRB = STC_GLB.mgo_Dba.get_D_BasicInfo(1).Rows.Find(1);
            // li_Cmpny becomes 2 only when the basic information row has Use_OtherCmpny_Sim set to
            // 1.
            if (wDRB != null && wDRB["Use_OtherCmpny_Sim"].ToString() == "1")
            {
                li_Cmpny = 2;
            }
            // The middle groups of large numbers kind and kind + 10 are listed, e.g. 2 and 12 for
            // kind 2.
            glst_LNo = STC_GLB.mgo_Dba.Make_CombBox2(comb_Middle, li_Cmpny, new string[] { gi_Kind.ToString(), (gi_Kind + 10).ToString() });
            // The handlers are attached after the middle combo is filled, so filling it raises no
            // refresh; the first refresh is run by hand below.
            comb_Middle.SelectedIndexChanged += (s, ev) => Disp_Small();
            comb_Small.SelectedIndexChanged += (s, ev) => Disp_Option();
            Disp_Small();
        }

        private static string KeyFilter(DataRow dr)
        {
            // The key values are written into the filter as they are, e.g. 1, 2, 3, 4 give
            // Uoption_LNo = 1 And ... And Uoption_No = 4.
            return string.Format("Uoption_LNo = {0} And Uoption_MNo = {1} And Uoption_SNo = {2} And Uoption_No = {3}",
                                 dr[gs_Keys[0]], dr[gs_Keys[1]], dr[gs_Keys[2]], dr[gs_Keys[3]]);
        }

        private string LNo
        {
            // Empty when nothing is chosen or the position lies beyond glst_LNo; both refresh
            // methods then clear their lists.
            get { return comb_Middle.SelectedIndex >= 0 && comb_Middle.SelectedIndex < glst_LNo.Count ? glst_LNo[comb_Middle.SelectedIndex] : ""; }
        }

        private void Disp_Small()
        {
            Store();
            // The options are stored first and then cleared, so a Store raised while comb_Small is
            // refilled returns at once instead of writing the old rows again.
            g_dtOption = null;
            if (LNo == "")
            {
                comb_Small.DataSource = null;
                dtg_Option.DataSource = null;
                return;
            }
            // The selected value of comb_Middle is taken as the middle number.
            STC_GLB.mgo_Dba.Make_CombBox(comb_Small, 7, new string[] { LNo, comb_Middle.SelectedValue.ToString() });
            Disp_Option();
        }

        /// <summary>The options of the small group, each with the quantity set for the system.</summary>
        private void Disp_Option()
        {
            Store();
            g_dtOption = null;
            if (LNo == "" || comb_Small.SelectedValue == null)
            {
                dtg_Option.DataSource = null;
                return;
            }
            DataTable ldt = STC_GLB.mgo_Dba.Get_M_Uoption(Int32.Parse(LNo), STC_GLB.Cnvrt_int(0, comb_Middle.SelectedValue.ToString()),
                                                          STC_GLB.Cnvrt_int(0, comb_Small.SelectedValue.ToString()), false);
            ldt.Columns.Add("Nos", typeof(int));
            ldt.Columns.Add("Option_MMsg", typeof(string));
            ldt.Columns.Add("Option_SMsg", typeof(string));
            foreach (DataRow dr in ldt.Rows)
            {
                dr["Option_MMsg"] = comb_Middle.Text;
                dr["Option_SMsg"] = comb_Small.Text;
                DataRow[] drs = g_dtUser.Select(KeyFilter(dr));
                // Each option starts with the quantity set for the system, or 0.
                dr["Nos"] = drs.Length > 0 ? STC_GLB.Cnvrt_int(0, drs[0]["Nos"].ToString()) : 0;
            }
            // Options whose flag is set and not 0 are hidden, and the rest are sorted by option
            // number; ToTable copies them, so edits in the grid touch only g_dtOption.
            g_dtOption = new DataView(ldt, "Discon_Flg = 0 Or Discon_Flg Is Null", "Uoption_No", DataViewRowState.CurrentRows).ToTable();
            dtg_Option.DataSource = g_dtOption;
        }

        /// <summary>The quantities of the shown options into the system's options.</summary>
        private void Store()
        {
            if (g_dtOption == null)
            {
                return;
            }
            // Ends any cell edit in progress so a quantity still being typed is read.
            dtg_Option.EndEdit();
            foreach (DataRow dr in g_dtOption.Rows)
            {
                // Negative quantities count as 0.
                int li_Nos = Math.Max(0, STC_GLB.Cnvrt_int(0, dr["Nos"].ToString()));
                DataRow[] drs = g_dtUser.Select(KeyFilter(dr));
                DataRow drU = drs.Length > 0 ? drs[0] : null;
                // A new system row is made only for a quantity above 0; an existing row is updated
                // even to 0, which drops it from dtg_User and from what Apply saves.
                if (drU == null && li_Nos > 0)
                {
                    drU = g_dtUser.NewRow();
                    foreach (string ls_Key in gs_Keys)
                    {
                        drU[ls_Key] = dr[ls_Key];
                    }
                    // The new row takes the form's series and the outdoor index as a number.
                    drU["Series"] = gs_Series;
                    drU["Outdr_Index"] = STC_GLB.Cnvrt_int(0, gs_OtdrIdx);
                    // The names are copied so dtg_User can show the groups of the new row.
                    foreach (string ls_Msg in new string[] { "Option_Msg", "Option_MMsg", "Option_SMsg" })
                    {
                        drU[ls_Msg] = dr[ls_Msg];
                    }
                    g_dtUser.Rows.Add(drU);
                }
                if (drU != null)
                {
                    drU["Nos"] = li_Nos;
                }
            }
        }

        protected override bool Apply()
        {
            // Store runs first so quantities typed in the group still shown are counted.
            Store();
            STC_GLB.mgo_Dba.Delete_D_UserOption(gs_Series, gs_OtdrIdx, gi_Kind);
            // Rows with a quantity of 0 are left out of the insert, so an option cleared here is
            // not saved again.
            STC_GLB.mgo_Dba.Ins_D_UserOption(new DataView(g_dtUser, "Nos > 0", "", DataViewRowState.CurrentRows).ToTable(), false);
            return true;
        }
    }
}
