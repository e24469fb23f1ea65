using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;
using NewVRF.CustomTool;
using NewVRF.Modure;

namespace NewVRF.Forms
{
    /// <summary>
    /// Screen 6 (enm_DispNo.Report_Form): the project's report tables as CF_Report shows them.
    /// </summary>
    public class Report_Form : Base_Form
    {
        private Report_Panel g_Report;

        public Report_Form()
        {
            DisplayNo = (int)enm_DispNo.Report_Form;
            g_Report = new Report_Panel { Dock = DockStyle.Fill };
            panel2.Controls.Add(g_Report);
            this.Load += (s, e) =>
            {
                disp_Controls_Caption();
                ChangeMenuBtnBackColor(DisplayNo);
                g_Report.Disp_Report();
            };
        }
    }

    /// <summary>
    /// The body of the report screen (the design program's Report_Form and F/M's FM_Report_Form):
    /// the project labels, the outdoor list, the report kinds and the grid that CF_Report
    /// formats. The report tables are worked out by PipingRecalc_Form from the saved project.
    /// </summary>
    public class Report_Panel : Panel
    {
        private CF_Report gCF_Report = new CF_Report();
        private Label lbl_Project = new Label { Location = new Point(8, 8), AutoSize = true, Font = new Font("Arial", 11.25F, FontStyle.Bold) };
        private Label lbl_MngNo = new Label { Location = new Point(8, 32), AutoSize = true };
        private Evviren_ListView evviren_ListView1 = new Evviren_ListView { Location = new Point(8, 84), Size = new Size(200, 480), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left };
        private ComboBox comb_Report = new ComboBox { Location = new Point(216, 56), Width = 260, DropDownStyle = ComboBoxStyle.DropDownList };
        private DataGridViewEx dtg_Report = new DataGridViewEx { Location = new Point(216, 84), Size = new Size(776, 480), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, AllowUserToAddRows = false, AllowUserToDeleteRows = false, ReadOnly = true, RowHeadersVisible = false };

        public Report_Panel()
        {
            Controls.AddRange(new Control[] { lbl_Project, lbl_MngNo, evviren_ListView1, comb_Report, dtg_Report });
            // CF_Report's report numbers 1..7, in the order of the kind list.
            for (int i = 0; i < 7; i++)
            {
                comb_Report.Items.Add(STC_GLB.mgo_Dba.Get_Language((int)enm_DispNo.Report_Form, 1, 1, i + 1));
            }
            gCF_Report.DataGridViewEX = dtg_Report;
            gCF_Report.Evviren_ListView = evviren_ListView1;
            gCF_Report.DisplayNo = (int)enm_DispNo.Report_Form;
            gCF_Report.init_Control();
            evviren_ListView1.AfterItemeSelectd += (s, e) =>
            {
                gCF_Report.SelectItem = evviren_ListView1.selectedItemData;
                gCF_Report.disp_Dataview();
            };
            comb_Report.SelectedIndexChanged += (s, e) => Change_Report(comb_Report.SelectedIndex + 1);
        }

        /// <summary>
        /// Works the report tables out (PipingRecalc_Form saves the project and fills the T_
        /// tables), hands them to CF_Report and shows the material list.
        /// </summary>
        public void Disp_Report()
        {
            gCF_Report.Disp_ProjectInfo(lbl_Project, lbl_MngNo);
            PipingRecalc_Form lfrm_Recalc = new PipingRecalc_Form();
            lfrm_Recalc.DBSetFlg = true;
            lfrm_Recalc.Use_Report = true;
            lfrm_Recalc.ShowDialog(this);

            DataTable ldt_Material = STC_GLB.mgo_Dba.get_Report_MaterialList();
            Blank_MissingPicture(lfrm_Recalc.InnrInfo);
            Blank_MissingPicture(lfrm_Recalc.T_Outdoor);
            gCF_Report.DtblOutdoor = lfrm_Recalc.OutrInfo;
            gCF_Report.DtblIndoor = lfrm_Recalc.InnrInfo;
            gCF_Report.DtblRptOutdoor = lfrm_Recalc.T_Outdoor;
            gCF_Report.DT_Material = ldt_Material;
            gCF_Report.DT_Option = STC_GLB.mgo_Dba.get_Report_Option1();
            gCF_Report.DT_Option2 = Utils._Series == enm_Series.V2.ToString() ? ldt_Material : gCF_Report.Make_Option2Data4FMMLSN(Utils._Series, ldt_Material);
            gCF_Report.DT_UserOption = STC_GLB.mgo_Dba.Get_D_UserOption_Report();
            lfrm_Recalc.Dispose();

            gCF_Report.setOutdoor2ListView();
            gCF_Report.SelectItem = evviren_ListView1.selectedItemData ?? new ListViewItemEx();
            comb_Report.SelectedIndex = 0;
        }

        /// <summary>
        /// A unit without a picture file gets a blank picture: Mono's image cell cannot draw an
        /// empty (DBNull) value.
        /// </summary>
        private static void Blank_MissingPicture(DataTable pdt)
        {
            if (pdt == null || !pdt.Columns.Contains("xPicture"))
            {
                return;
            }
            foreach (DataRow dr in pdt.Rows)
            {
                if (dr["xPicture"] == DBNull.Value)
                {
                    dr["xPicture"] = new Bitmap(1, 1);
                }
            }
        }

        private void Change_Report(int pi_ReportNo)
        {
            gCF_Report.ReportNo = pi_ReportNo;
            switch (pi_ReportNo)
            {
                case 1: gCF_Report.Format_DGV_MaterialList(); break;
                case 2: gCF_Report.Format_DGV_Indoor(); break;
                case 3: gCF_Report.Format_DGV_Outdoor(); break;
                case 4: gCF_Report.Format_DGV_Option1(); break;
                case 5: gCF_Report.Format_DGV_Option2(); break;
                default: gCF_Report.Format_DGV_UserOption(); break;
            }
            gCF_Report.change_dGVRpt_Header();
            gCF_Report.disp_Dataview();
        }
    }
}
