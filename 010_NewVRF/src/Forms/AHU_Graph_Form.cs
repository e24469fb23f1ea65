using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using NewVRF.ClsSTC_GLB;

namespace NewVRF.Forms
{
    /// <summary>
    /// AHU能力グラフ
    /// The capacities of the units that connect to the outdoor model Outdr_Model
    /// (M_Indr_Connect_SN) across the outdoor temperature, at the user's default indoor
    /// temperatures: cooling and heating, one line each per indoor model, interpolated from the
    /// capacity tables as the selection screen reads them (Get_IndoorCooling/HeatingActCapacity_SN).
    /// </summary>
    public class AHU_Graph_Form : Form
    {
        private Chart chart1 = new Chart { Dock = DockStyle.Fill };
        private Button button1 = new Button { Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(60205), Dock = DockStyle.Bottom, Height = 28, DialogResult = DialogResult.Cancel };

        public AHU_Graph_Form()
        {
            ClientSize = new Size(640, 440);
            Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(60115);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            CancelButton = button1;
            Controls.Add(chart1);
            Controls.Add(button1);
            this.Load += new EventHandler(this.AHU_Graph_Form_Load);
        }

        public string Outdr_Model { get; set; }

        private void AHU_Graph_Form_Load(object sender, EventArgs e)
        {
            ChartArea area = new ChartArea("Capacity");
            area.AxisX.Title = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(127) + " (" + Utils._Unit_temp[0] + ")";
            area.AxisY.Title = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(136) + " (kW)";
            chart1.ChartAreas.Add(area);
            chart1.Legends.Add(new Legend("Legend"));

            double ld_InC = 27, ld_InH = 20;
            if (Utils._dtUserDefault != null && Utils._dtUserDefault.Rows.Count > 0)
            {
                ld_InC = STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Temp_C"].ToString());
                ld_InH = STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Temp_H"].ToString());
            }
            DataTable ldt_Connect = STC_GLB.mgo_Dba.Get_Connect_OutDRInfo_SN(Utils._Series, Outdr_Model);
            foreach (DataRow dr in ldt_Connect.Rows)
            {
                string ls_Indoor = dr["INDR_Model"].ToString();
                string ls_Name = STC_GLB.mgo_Dba.Get_IndoorModelName(ls_Indoor, STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));
                Series lo_Cool = new Series((ls_Name != "" ? ls_Name : ls_Indoor) + " " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(6)) { ChartType = SeriesChartType.Line, ChartArea = "Capacity", BorderWidth = 2 };
                Series lo_Heat = new Series((ls_Name != "" ? ls_Name : ls_Indoor) + " " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(7)) { ChartType = SeriesChartType.Line, ChartArea = "Capacity", BorderWidth = 2, BorderDashStyle = ChartDashStyle.Dash };
                for (int li_Out = -20; li_Out <= 50; li_Out += 5)
                {
                    double ld_TC, ld_SC, ld_HC;
                    if (STC_GLB.mgo_Dba.Get_IndoorCoolingActCapacity_SN(Outdr_Model, ls_Indoor, li_Out, ld_InC, out ld_TC, out ld_SC))
                    {
                        lo_Cool.Points.AddXY(li_Out, ld_TC);
                    }
                    if (STC_GLB.mgo_Dba.Get_IndoorHeatingActCapacity_SN(Outdr_Model, ls_Indoor, li_Out, ld_InH, out ld_HC))
                    {
                        lo_Heat.Points.AddXY(li_Out, ld_HC);
                    }
                }
                chart1.Series.Add(lo_Cool);
                chart1.Series.Add(lo_Heat);
            }
        }
    }
}
