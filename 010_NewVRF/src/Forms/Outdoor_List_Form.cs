/*
 * Shows a list of outdoor models for the row's Outdr_Type and writes the picked model back into
 * that same row. The caller sets dtRowOutoor before showing the dialog. Load builds the list from
 * Make_CombBox kind 5 and preselects the row's current model. OK or a double-click stores the
 * choice as an int and closes with OK, while Cancel or Escape leaves the row unchanged.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;

namespace NewVRF.Forms
{
    /// <summary>
    /// 室外機一覧
    /// Lists the outdoor models of the outdoor row's type (Make_CombBox kind 5); OK puts the
    /// chosen model into dtRowOutoor["Outdr_Model"].
    /// </summary>
    public class Outdoor_List_Form : Form
    {
        private System.ComponentModel.IContainer components = null;
        private ListBox listBox1;
        private Button button1;
        private Button button2;
        private DataRow gdr_Outdoor;

        public Outdoor_List_Form()
        {
            InitializeComponent();
            this.Load += new EventHandler(this.Outdoor_List_Form_Load);
            this.button1.Click += new EventHandler(this.button1_Click);
            // A double-click runs the same handler as OK, so it picks and closes in one step.
            this.listBox1.DoubleClick += new EventHandler(this.button1_Click);
        }

        public DataRow dtRowOutoor
        {
            get { return gdr_Outdoor; }
            set { gdr_Outdoor = value; }
        }

        public DataTable dtIndoor { get; set; }

        public CheckBox DownSizing { get; set; }

        public bool AddDelete { get; set; }

        private void Outdoor_List_Form_Load(object sender, EventArgs e)
        {
            ComboBox lcmb = new ComboBox();
            // The ComboBox is made only for this call and is never added to the form; only the
            // returned table is used. dtRowOutoor must be set before the form loads, because its
            // row is read here.
            DataTable ldt = STC_GLB.mgo_Dba.Make_CombBox(lcmb, 5, new string[] { Utils._Series, gdr_Outdoor["Outdr_Type"].ToString() });
            // With no table the list stays empty, so SelectedValue stays null and OK does nothing.
            if (ldt == null) return;
            listBox1.DisplayMember = "DisplayMember";
            listBox1.ValueMember = "ValueMember";
            listBox1.DataSource = ldt;
            // Preselects the row's current model, so pressing OK without a new pick keeps it.
            listBox1.SelectedValue = STC_GLB.Cnvrt_int(0, gdr_Outdoor["Outdr_Model"].ToString());
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // With nothing selected, OK neither changes the row nor closes the dialog.
            if (listBox1.SelectedValue == null) return;
            gdr_Outdoor["Outdr_Model"] = STC_GLB.Cnvrt_int(0, listBox1.SelectedValue.ToString());
            // Setting DialogResult closes the modal dialog and reports OK to the caller.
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
            // Outdoor_List_Form
            // 
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(276, 366);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Outdoor_List_Form";
            this.ShowInTaskbar = false;
            this.Text = "Outdoor";
            this.ResumeLayout(false);
        }
    }
}
