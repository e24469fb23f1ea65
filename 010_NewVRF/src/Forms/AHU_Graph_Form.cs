using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;
using NewVRF.Modure;

namespace NewVRF.Forms
{
    /// <summary>
    /// AHU能力グラフ
    /// The capacity graph of the outdoor model Outdr_Model: the picture named by its
    /// M_Outdoor.Graph_FileName in Image/&lt;district&gt;/outdoor, the file the report's AHU graph
    /// prints (empty when the model has none).
    /// </summary>
    public class AHU_Graph_Form : Form
    {
        private PictureBox pictureBox1 = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, BackColor = Color.White };
        private Button button1 = new Button { Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(60205), Dock = DockStyle.Bottom, Height = 28, DialogResult = DialogResult.Cancel };

        public AHU_Graph_Form()
        {
            ClientSize = new Size(640, 440);
            Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(60115);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            CancelButton = button1;
            Controls.Add(pictureBox1);
            Controls.Add(button1);
            this.Load += new EventHandler(this.AHU_Graph_Form_Load);
        }

        public string Outdr_Model { get; set; }

        private void AHU_Graph_Form_Load(object sender, EventArgs e)
        {
            DataTable ldt_Spec = STC_GLB.mgo_Dba.Get_OutdoorSpec(STC_GLB.Cnvrt_int(0, Outdr_Model));
            if (ldt_Spec != null && ldt_Spec.Rows.Count > 0 && ldt_Spec.Rows[0]["Graph_FileName"].ToString() != "")
            {
                pictureBox1.Image = new CommonModule().get_OutdoorPictureImage(ldt_Spec.Rows[0]["Graph_FileName"].ToString());
            }
        }
    }
}
