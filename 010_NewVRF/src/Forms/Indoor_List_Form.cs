/*
 * Lets the user pick one entry from a list and returns it as an integer through INDR_Model. The
 * constructor's mode picks the list: mode 3 asks Make_CombBox for kind 14 with series,
 * refrigerant, outdoor type and indoor type, and any other mode asks for kind 1 with the series
 * only. These properties and INDR_Model must be set before the form loads, because Load reads them
 * to build and preselect the list. Cancel leaves INDR_Model as it was.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;

namespace NewVRF.Forms
{
    /// <summary>
    /// 機種一覧
    /// Lists the indoor unit types of the series (the type combo's list, Make_CombBox kind 1);
    /// INDR_Model comes in as the current type value and goes out as the chosen one.
    /// </summary>
    public class Indoor_List_Form : Form
    {
        private System.ComponentModel.IContainer components = null;
        private ListBox listBox1;
        private Button button1;
        private Button button2;
        private int gi_Mode;
        private int gi_Value;

        public Indoor_List_Form(int pi_Mode)
        {
            gi_Mode = pi_Mode;
            InitializeComponent();
            this.Load += new EventHandler(this.Indoor_List_Form_Load);
            this.button1.Click += new EventHandler(this.button1_Click);
            // A double-click in the list does the same as OK.
            this.listBox1.DoubleClick += new EventHandler(this.button1_Click);
        }

        public int INDR_Model
        {
            get { return gi_Value; }
            set { gi_Value = value; }
        }

        /// <summary>
        /// Mode 3 (SN): the outdoor type, indoor type and refrigerant the indoor models are listed
        /// for, and the outdoor model and rows the caller hands on.
        /// </summary>
        public string OutdrType { get; set; }
        public string INDR_Type { get; set; }
        public string Refg_Kind { get; set; }
        public DataRow dtRowOutdoor { get; set; }
        public DataTable Ddbl_Indoor { get; set; }
        public bool Manual { get; set; }
        public int OutDR_Model { get; set; }

        private void Indoor_List_Form_Load(object sender, EventArgs e)
        {
            // The combo only receives the list. The returned table is what the list box binds to,
            // and a null table leaves the list empty.
            ComboBox lcmb = new ComboBox();
            DataTable ldt = gi_Mode == 3
                ? STC_GLB.mgo_Dba.Make_CombBox(lcmb, 14, new string[] { Utils._Series, Refg_Kind, OutdrType, INDR_Type })
                : STC_GLB.mgo_Dba.Make_CombBox(lcmb, 1, new string[] { Utils._Series });
            if (ldt == null) return;
            // The member names are set before DataSource, so the list binds with them from the
            // start.
            listBox1.DisplayMember = "DisplayMember";
            listBox1.ValueMember = "ValueMember";
            listBox1.DataSource = ldt;
            listBox1.SelectedValue = gi_Value;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // With nothing selected the click does nothing. An unparsable value is stored as 0,
            // and setting DialogResult ends the dialog with OK.
            if (listBox1.SelectedValue == null) return;
            gi_Value = STC_GLB.Cnvrt_int(0, listBox1.SelectedValue.ToString());
            this.DialogResult = DialogResult.OK;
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
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.Location = new System.Drawing.Point(8, 8);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(260, 316);
            this.listBox1.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(8, 332);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(86, 26);
            this.button1.TabIndex = 1;
            this.button1.Text = "OK";
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(102, 332);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(86, 26);
            this.button2.TabIndex = 2;
            this.button2.Text = "Cancel";
            // 
            // Indoor_List_Form
            // 
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(276, 366);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Indoor_List_Form";
            this.ShowInTaskbar = false;
            this.Text = "Indoor";
            this.ResumeLayout(false);
        }
    }
}
