/*
 * Builds the dialog's controls in the constructor from parallel arrays, fills them from the one
 * preference row when the form loads, and writes them back in Apply. Each unit combo shares its
 * index with gi_UnitPrefs, and each name box and check box shares its index with gs_Kinds. A
 * unit's stored value is simply the combo's item position. OpeningTabNo and GroupBoxDisaable are
 * read only in the Load handler, so they must be set before the form is shown. Apply compares the
 * old row values before overwriting them, which is how it decides whether the language or the
 * units changed; it then saves, and only after that reloads the language or converts the units.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;
using NewVRF.Modure;

namespace NewVRF.Forms
{
    /// <summary>
    /// 環境設定
    /// The user's preference row (Utils._dtPrefernce) on three tabs: 0 the language and the
    /// units, 1 the unit names and which unit kinds are used, 2 the district (M_MDBDistrict).
    /// OK writes the row to the ini file (Utils.WriteConfig); a new language is loaded into the
    /// language table (LanguageChange), and with new units the loaded units are shown in them.
    /// GroupBoxDisaable 9 (screens other than the indoor and outdoor ones) locks the units.
    /// </summary>
    public class Preference_Form : OKCancel_Form
    {
        /// <summary>The unit items of tab 0, as enm_Preference / Utils._strPref number them.</summary>
        private static readonly int[] gi_UnitPrefs = { 3, 4, 5, 6, 7, 8, 9, 10, 12 };
        private TabControl tabControl1 = new TabControl { Location = new Point(8, 8), Size = new Size(404, 340) };
        private GroupBox groupBox1 = new GroupBox { Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(7001), Location = new Point(8, 40), Size = new Size(380, 260) };
        private ComboBox comb_Language = new ComboBox { Location = new Point(140, 10), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
        /// <summary>
        /// One combo per entry of gi_UnitPrefs, at the same index; an item's position is the unit
        /// value stored in the preference row.
        /// </summary>
        private ComboBox[] comb_Unit = new ComboBox[gi_UnitPrefs.Length];
        private static readonly string[] gs_Kinds = { "Indoor", "Outdoor", "OAU", "DX", "AHU", "FutureUnit" };
        private TextBox[] txt_Name = new TextBox[gs_Kinds.Length];
        /// <summary>The language rows of the kinds' labels.</summary>
        private static readonly int[] gi_KindMsgs = { 478, 30, 60112, 60049, 60115, 60114 };
        /// <summary>
        /// Entries 0 and 1 (Indoor, Outdoor) are never created and stay null, so every use checks
        /// for null.
        /// </summary>
        private CheckBox[] chk_Use = new CheckBox[gs_Kinds.Length];
        private ComboBox comb_District = new ComboBox { Location = new Point(100, 16), Width = 260, DropDownStyle = ComboBoxStyle.DropDownList };

        public Preference_Form() : base(new Size(420, 390))
        {
            Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(68003);
            Controls.Add(tabControl1);
            TabPage tab0 = new TabPage(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(7001)), tab1 = new TabPage(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(7002)), tab2 = new TabPage(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(464));
            tabControl1.TabPages.AddRange(new TabPage[] { tab0, tab1, tab2 });

            tab0.Controls.Add(new Label { Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(7003), Location = new Point(12, 13), AutoSize = true });
            tab0.Controls.Add(comb_Language);
            tab0.Controls.Add(groupBox1);
            for (int i = 0; i < gi_UnitPrefs.Length; i++)
            {
                groupBox1.Controls.Add(new Label { Text = Utils._strPref[gi_UnitPrefs[i]], Location = new Point(12, 23 + i * 26), AutoSize = true });
                comb_Unit[i] = new ComboBox { Location = new Point(140, 20 + i * 26), Width = 120, DropDownStyle = ComboBoxStyle.DropDownList };
                // Adds the unit texts for v = 0, 1, 2, ... and stops at the first empty text, or
                // when a later text equals the one at 0, which also ends the loop if the texts
                // repeat; each item's position thus equals v.
                for (int v = 0; Utils.Get_stringUnit(gi_UnitPrefs[i], v) != "" && (v == 0 || Utils.Get_stringUnit(gi_UnitPrefs[i], v) != Utils.Get_stringUnit(gi_UnitPrefs[i], 0)); v++)
                {
                    comb_Unit[i].Items.Add(Utils.Get_stringUnit(gi_UnitPrefs[i], v));
                }
                groupBox1.Controls.Add(comb_Unit[i]);
            }

            for (int i = 0; i < gs_Kinds.Length; i++)
            {
                tab1.Controls.Add(new Label { Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(gi_KindMsgs[i]), Location = new Point(12, 15 + i * 30), AutoSize = true });
                txt_Name[i] = new TextBox { Location = new Point(100, 12 + i * 30), Width = 120, MaxLength = 10 };
                tab1.Controls.Add(txt_Name[i]);
                // Only the kinds from OAU on get a check box and a _Use column.
                if (i >= 2)
                {
                    chk_Use[i] = new CheckBox { Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(7004), Location = new Point(240, 12 + i * 30), AutoSize = true };
                    tab1.Controls.Add(chk_Use[i]);
                }
            }

            tab2.Controls.Add(new Label { Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(464), Location = new Point(12, 19), AutoSize = true });
            tab2.Controls.Add(comb_District);
            // The controls are filled in Load rather than here, so properties the caller sets
            // after construction, such as OpeningTabNo, are already known.
            Load += Preference_Form_Load;
        }

        public int OpeningTabNo { get; set; }

        public int GroupBoxDisaable { get; set; }

        /// <summary>
        /// True when OK took a language other than the one in use.
        /// </summary>
        public bool LanguageChange { get; set; }

        /// <summary>
        /// Every read and write goes to row 0 of the shared preference table, so changes are made
        /// in place; an empty table makes Rows[0] throw.
        /// </summary>
        private DataRow Pref
        {
            get { return Utils._dtPrefernce.Rows[0]; }
        }

        /// <summary>The preference column of a unit-kind name: IndoorName, OAU_Name, ...</summary>
        private static string NameColumn(int i)
        {
            // For example, 1 gives "OutdoorName" and 5 gives "FutureUnit_Name".
            return i < 2 ? gs_Kinds[i] + "Name" : gs_Kinds[i] + "_Name";
        }

        private void Preference_Form_Load(object sender, EventArgs e)
        {
            XMLFileAccess lo_Xml = new XMLFileAccess();
            foreach (enm_Language le_Lang in Enum.GetValues(typeof(enm_Language)))
            {
                // The language in use is listed even without its file, so the stored language can
                // be selected below; languages with neither are left out.
                if (File.Exists(lo_Xml.LanguageXMLFileName((int)le_Lang)) || (int)le_Lang == STC_GLB.Cnvrt_int(0, Pref["Language"].ToString()))
                {
                    comb_Language.Items.Add(le_Lang);
                }
            }
            // If the stored number is not a listed enm_Language, nothing is selected, and Apply
            // then saves 0.
            comb_Language.SelectedItem = (enm_Language)STC_GLB.Cnvrt_int(0, Pref["Language"].ToString());

            for (int i = 0; i < gi_UnitPrefs.Length; i++)
            {
                int li_Val = STC_GLB.Cnvrt_int(0, Pref[Utils._strPref[gi_UnitPrefs[i]]].ToString());
                // A stored value at or past the item count selects the first unit instead; e.g. 5
                // with three items shows item 0.
                comb_Unit[i].SelectedIndex = li_Val < comb_Unit[i].Items.Count ? li_Val : 0;
            }
            groupBox1.Enabled = GroupBoxDisaable != 9;

            for (int i = 0; i < gs_Kinds.Length; i++)
            {
                txt_Name[i].Text = Pref[NameColumn(i)].ToString();
                if (chk_Use[i] != null)
                {
                    // The column holds 1 for a used kind; any other value leaves the box clear.
                    chk_Use[i].Checked = STC_GLB.Cnvrt_int(0, Pref[gs_Kinds[i] + "_Use"].ToString()) == 1;
                }
            }

            DataTable ldt_District = STC_GLB.mgo_Dba.Get_M_MDBDistrict();
            // Without a district table the combo stays empty, and Apply keeps the stored district.
            if (ldt_District != null)
            {
                // The shown text comes from the district's language row, or from District_CD when
                // that text is empty, while the bound value is the District column.
                ldt_District.Columns.Add("DisplayMember", typeof(string));
                foreach (DataRow dr in ldt_District.Rows)
                {
                    string ls_Name = STC_GLB.mgo_Dba.Get_Language(STC_GLB.Cnvrt_int(0, dr["District_MsgNo"].ToString()));
                    dr["DisplayMember"] = ls_Name != "" ? ls_Name : dr["District_CD"].ToString();
                }
                comb_District.DisplayMember = "DisplayMember";
                comb_District.ValueMember = "District";
                comb_District.DataSource = ldt_District;
                comb_District.SelectedValue = STC_GLB.Cnvrt_int(0, Pref["District"].ToString());
            }
            // Numbers outside the tabs leave the first tab shown.
            if (OpeningTabNo >= 0 && OpeningTabNo < tabControl1.TabCount)
            {
                tabControl1.SelectedIndex = OpeningTabNo;
            }
        }

        protected override bool Apply()
        {
            bool lb_UnitChange = false;
            for (int i = 0; i < gi_UnitPrefs.Length; i++)
            {
                string ls_Col = Utils._strPref[gi_UnitPrefs[i]];
                // The stored value is the combo position, so a difference means another unit was
                // picked; only then is the conversion below run.
                if (STC_GLB.Cnvrt_int(0, Pref[ls_Col].ToString()) != comb_Unit[i].SelectedIndex)
                {
                    Pref[ls_Col] = comb_Unit[i].SelectedIndex;
                    lb_UnitChange = true;
                }
            }
            for (int i = 0; i < gs_Kinds.Length; i++)
            {
                // Names are written back whether they changed or not.
                Pref[NameColumn(i)] = txt_Name[i].Text;
                if (chk_Use[i] != null)
                {
                    Pref[gs_Kinds[i] + "_Use"] = chk_Use[i].Checked ? 1 : 0;
                }
            }
            if (comb_District.SelectedValue != null)
            {
                Pref["District"] = comb_District.SelectedValue;
            }

            int li_Lang = comb_Language.SelectedItem == null ? 0 : (int)(enm_Language)comb_Language.SelectedItem;
            // This must run before the next line overwrites Language, or the comparison would
            // always see equal values.
            LanguageChange = li_Lang != STC_GLB.Cnvrt_int(0, Pref["Language"].ToString());
            Pref["Language"] = li_Lang;
            // The ini file is written once, after every column is set and before the language
            // table and unit data are rebuilt.
            Utils.WriteConfig();

            UnitConversion UC = new UnitConversion();
            if (LanguageChange)
            {
                UC.ChangeLangage();
            }
            // Loaded unit data is converted only when a unit changed and both the indoor and
            // outdoor sets hold at least one table.
            if (lb_UnitChange && Utils._dstIndoor != null && Utils._dstIndoor.Tables.Count > 0 && Utils._dstOutdoor != null && Utils._dstOutdoor.Tables.Count > 0)
            {
                UC.indoorDatatableUnitChange();
                UC.OutdoorDatatableUnitChange();
            }
            // Apply never refuses the input.
            return true;
        }
    }
}
