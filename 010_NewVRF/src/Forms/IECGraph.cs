/*
 * Draws refrigerant-charge limit curves against floor area and marks the room's own charge as a
 * point. The room's parameters are copied into the shared ClsIEC object first, because the limit
 * methods and properties work from them. Each curve is sampled at about a hundred areas, and the
 * heading line shows the zone returned for the room.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace NewVRF.Forms
{
    /// <summary>
    /// IEC 冷媒量グラフ
    /// Plots the room's refrigerant charge against its floor area over the IEC limit curves of
    /// ClsIEC (no safety measure, Z1, Z2, and the absolute and minimum-area limits), and names
    /// the zone the room falls in.
    /// </summary>
    public class IECGraph : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Chart chart1;
        private Label label1;
        private Button button1;
        private ClsIEC g_IEC;
        private IECpara g_Para;

        public IECGraph(ClsIEC p_IEC, IECpara p_Para)
        {
            g_IEC = p_IEC;
            g_Para = p_Para;
            InitializeComponent();
            this.Load += new EventHandler(this.IECGraph_Load);
        }

        private void IECGraph_Load(object sender, EventArgs e)
        {
            // The room's values go into the calculator the limits are read from.
            g_IEC.gs_Room = g_Para.RoomName;
            g_IEC.gd_H0 = g_Para.H0;
            g_IEC.gd_RefCharge = g_Para.RefCharge;
            g_IEC.gd_RefLimitSystem = g_Para.RefLimitSystem;
            g_IEC.gb_LowGround = g_Para.LowUnder;
            g_IEC.gb_Circ = g_Para.Circ;
            g_IEC.gb_NonAT = g_Para.NoneAT;
            g_IEC.gd_ShutoffDeviceHeight = g_Para.ShutoffDeviceHeight;
            g_IEC.gd_Room_H = g_Para.Room_H;

            // The x range is twice the room's area, rounded up to a multiple of ten, and never
            // less than 50. An area of 37 gives 74, then 7.4, rounded up to 8, so 80. An area of
            // 12 gives 30, which is raised to 50.
            double ld_MaxArea = Math.Max(50, Math.Ceiling(g_Para.Area * 2 / 10) * 10);
            Series ls_NoSM = NewLine("NoSM", Color.Green);
            Series ls_Z1 = NewLine("Z1", Color.Orange);
            Series ls_Z2 = NewLine("Z2", Color.Red);
            Series ls_Max = NewLine("RLC", Color.Black);
            Series ls_Low = NewLine("m1", Color.Gray);
            // The step is one hundredth of the range, starting at 1. With a range of 80, the area
            // steps by 0.8 and gives 99 points, from 1 up to 79.4.
            for (double a = 1; a <= ld_MaxArea; a += ld_MaxArea / 100)
            {
                ls_NoSM.Points.AddXY(a, g_IEC.RefLimit_NoSM(a, true));
                ls_Z1.Points.AddXY(a, g_IEC.RefLimit_Z1(a, true));
                ls_Z2.Points.AddXY(a, g_IEC.RefLimit_Z2(a, true));
                // RefLimit and RefLowA do not depend on the area, so they plot as flat lines.
                ls_Max.Points.AddXY(a, g_IEC.RefLimit);
                ls_Low.Points.AddXY(a, g_IEC.RefLowA);
            }

            // Uses "Room" as the series name when the room has no name.
            Series ls_Room = new Series(g_Para.RoomName == null || g_Para.RoomName == "" ? "Room" : g_Para.RoomName);
            ls_Room.ChartType = SeriesChartType.Point;
            ls_Room.MarkerStyle = MarkerStyle.Circle;
            ls_Room.MarkerSize = 10;
            ls_Room.Color = Color.Blue;
            ls_Room.Points.AddXY(g_Para.Area, g_Para.RefCharge);
            chart1.Series.Add(ls_Room);

            label1.Text = string.Format("{0}  A = {1:0.0}  m = {2:0.00}  : {3}",
                g_Para.RoomName, g_Para.Area, g_Para.RefCharge, g_IEC.determineZone(g_Para.Area, g_Para.RefCharge));
        }

        /// <summary>
        /// Adds the series to the chart before returning it, so the caller only has to add points.
        /// </summary>
        private Series NewLine(string ps_Name, Color p_Color)
        {
            Series ls = new Series(ps_Name);
            ls.ChartType = SeriesChartType.Line;
            ls.Color = p_Color;
            ls.BorderWidth = 2;
            chart1.Series.Add(ls);
            return ls;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ChartArea chartArea1 = new ChartArea();
            Legend legend1 = new Legend();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.SuspendLayout();
            // 
            // chart1
            // 
            chartArea1.Name = "ChartArea1";
            chartArea1.AxisX.Title = "A [m2]";
            chartArea1.AxisY.Title = "m [kg]";
            chartArea1.AxisX.Minimum = 0;
            this.chart1.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            this.chart1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chart1.Location = new System.Drawing.Point(8, 30);
            this.chart1.Name = "chart1";
            this.chart1.Size = new System.Drawing.Size(624, 380);
            this.chart1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(546, 418);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(86, 26);
            this.button1.TabIndex = 1;
            this.button1.Text = "OK";
            // 
            // IECGraph
            // 
            this.AcceptButton = this.button1;
            this.ClientSize = new System.Drawing.Size(640, 452);
            this.Controls.Add(this.chart1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Name = "IECGraph";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
