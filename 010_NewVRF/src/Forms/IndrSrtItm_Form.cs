using System;
using System.Data;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;
using NewVRF.Modure;

namespace NewVRF.Forms
{
    /// <summary>
    /// 室内機一覧の並び順設定
    /// Four sort keys in priority order (xIndex 1..4); srtOrder is 0 for none or 1..5 for the
    /// column (INDR_Index, INDR_UName, INDR_Comment, xOutdoor, xModel) that Indoor_Form sorts by.
    /// OK writes them to the sort item file that Read_IndoorListSort reads.
    /// </summary>
    public class IndrSrtItm_Form : Form
    {
        private System.ComponentModel.IContainer components = null;
        private ComboBox[] g_Comb = new ComboBox[4];
        private Button button1;
        private Button button2;
        private int gi_Kind;
        private DataTable gdt_Srt;

        public IndrSrtItm_Form(int pi_Kind)
        {
            gi_Kind = pi_Kind;
            InitializeComponent();
            this.Load += new EventHandler(this.IndrSrtItm_Form_Load);
            this.button1.Click += new EventHandler(this.button1_Click);
        }

        private void IndrSrtItm_Form_Load(object sender, EventArgs e)
        {
            XMLFileAccess lo_File = new XMLFileAccess();
            gdt_Srt = lo_File.Read_IndoorListSort(gi_Kind);
            // Display names of the sort columns: number, name, comment, outdoor unit, model.
            string[] ls_Items = new string[] { "", "No.", "Name", "Comment", "Outdoor", "Model" };
            for (int i = 0; i < g_Comb.Length; i++)
            {
                g_Comb[i].Items.AddRange(ls_Items);
                DataRow[] ldr = gdt_Srt.Select("xIndex = " + (i + 1).ToString());
                int li_Ordr = (ldr.Length > 0) ? STC_GLB.Cnvrt_int(0, ldr[0]["srtOrder"].ToString()) : 0;
                g_Comb[i].SelectedIndex = (li_Ordr >= 0 && li_Ordr < ls_Items.Length) ? li_Ordr : 0;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            DataTable ldt = new DataTable("IndrSrtItem");
            ldt.Columns.Add("xIndex", typeof(int));
            ldt.Columns.Add("srtOrder", typeof(int));
            for (int i = 0; i < g_Comb.Length; i++)
            {
                ldt.Rows.Add(i + 1, g_Comb[i].SelectedIndex < 0 ? 0 : g_Comb[i].SelectedIndex);
            }
            ldt.WriteXml(gi_Kind == 1 ? Utils.getCompetorSrtItemPath() : Utils.getIndrSrtItemPath());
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
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            for (int i = 0; i < g_Comb.Length; i++)
            {
                g_Comb[i] = new System.Windows.Forms.ComboBox();
                g_Comb[i].DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                g_Comb[i].Location = new System.Drawing.Point(12, 12 + 30 * i);
                g_Comb[i].Name = "comboBox" + (i + 1).ToString();
                g_Comb[i].Size = new System.Drawing.Size(180, 22);
                g_Comb[i].TabIndex = i;
                this.Controls.Add(g_Comb[i]);
            }
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(12, 134);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(86, 26);
            this.button1.TabIndex = 5;
            this.button1.Text = "OK";
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(106, 134);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(86, 26);
            this.button2.TabIndex = 6;
            this.button2.Text = "Cancel";
            // 
            // IndrSrtItm_Form
            // 
            this.AcceptButton = this.button1;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(206, 172);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IndrSrtItm_Form";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sort";
            this.ResumeLayout(false);
        }
    }
}
