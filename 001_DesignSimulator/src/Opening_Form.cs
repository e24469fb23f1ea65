using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using NewVRF;
using NewVRF.ClsSTC_GLB;
using NewVRF.Modure;
// NewVRF.Modure.Utils is the same class as NewVRF.Utils under a second name.
using Utils = NewVRF.Utils;

namespace DesignSimulator
{
    /// <summary>
    /// The suite's opening screen: it leads to the project list (Project_Management_Form), reads
    /// the chosen project file into the work folder and starts the design program of the
    /// project's series with that folder. The design programs start this program again with the
    /// folder when they are left (Menu_Form, Utils._Exit 1).
    /// </summary>
    public class Opening_Form : Form
    {
        private XMLFileAccess XML = new XMLFileAccess();

        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private Label label2;
        private Button button1;
        private Button button2;

        public Opening_Form()
        {
            InitializeComponent();
            Utils.ReadConfig();

            this.Text = Properties.Resources.APP_NAME;
            label1.Text = Properties.Resources.APP_NAME;

            // Started again by a design program: its folder is the one handed on from now on, and
            // the project list opens there when no project was opened before.
            if (Utils._Status == Consts.E_STATUS.E_STATUS_NORMAL)
            {
                Utils._argFolder = Common_Class._DataFolder;
                if (Utils._PrjFullPath == "") Utils._PrjFullPath = Common_Class._DataFolder;
            }

            button1.Click += new EventHandler(Button_Click);
            button2.Click += new EventHandler(Button_Click);
        }

        private void Button_Click(object sender, EventArgs e)
        {
            Button obj = (Button)sender;
            switch (obj.Name)
            {
                case "button1": // Project
                    Open_ProjectManagement();
                    break;
                case "button2": // Exit
                    this.Close();
                    break;
            }
        }

        /// <summary>
        /// Shows the project list; a project loaded there is read and handed to its design
        /// program, and this program ends. Cancel comes back to the opening screen.
        /// </summary>
        private void Open_ProjectManagement()
        {
            Project_Management_Form prjFrm = new Project_Management_Form();
            if (prjFrm.ShowDialog() != DialogResult.OK) return;

            string fgl_path = Utils.PathCombine(new string[] { prjFrm.FullPath, prjFrm.Selected_FileName + "." + Utils._FglExtention });

            // Reading falls back on the standard units and the user defaults, read as the design
            // program's Menu_Form reads them at its start.
            Utils._dtStdUnit = STC_GLB.mgo_Dba.Get_Default_Preference();
            XML.read_UserDefaultXML();
            // As XMLFileAccess.ReadXML_File() does after its file dialog: the project file is
            // remembered, then read through the work folder into the database.
            new DataAccess_Class().Set_ProjectFolder(fgl_path);
            int ret = XML.ReadXML_File(fgl_path);
            if (ret != 0 && ret != 0x61)
            {
                Utils.ShowErrorMessage(ErrorMessageType.ReadFileError, fgl_path);
                return;
            }

            // The design program is handed the project's own folder rather than the work folder the
            // read left in Utils._argFolder: it saves there (WriteXML_File) and hands it back to
            // this program, whose project list empties the work folder.
            Utils._argFolder = Path.GetDirectoryName(fgl_path);
            if (Start_DesignProgram(Get_ProjectSeries())) this.Close();
        }

        /// <summary>
        /// The series of the project's first outdoor unit; empty for a project without one.
        /// </summary>
        private string Get_ProjectSeries()
        {
            string series = "";
            DataTable dt = STC_GLB.mgo_Dba.get_OutdoorData("");
            if (dt != null && dt.Rows.Count > 0) series = dt.Rows[0]["Series"].ToString();
            return series;
        }

        /// <summary>
        /// Starts the design program of the series from the programs' folder with Utils._argFolder,
        /// as Menu_Form starts this program; FM, ML and SN have their own programs, the other
        /// series NewVRF.
        /// </summary>
        private bool Start_DesignProgram(string ps_Series)
        {
            string goExeFilePath = Properties.Resources.Prg_VRF;
            if (ps_Series == enm_Series.FM.ToString()) goExeFilePath = Properties.Resources.Prg_FM;
            else if (ps_Series == enm_Series.ML.ToString()) goExeFilePath = Properties.Resources.Prg_ML;
            else if (ps_Series == enm_Series.SN.ToString()) goExeFilePath = Properties.Resources.Prg_SN;

            string linkPath = Utils.PathCombine(Application.StartupPath, goExeFilePath);
            if (File.Exists(linkPath))
            {
                Process.Start(linkPath, Utils._argFolder);
                return true;
            }
            Utils.ShowErrorMessage(ErrorMessageType.NotExistProgram, goExeFilePath);
            return false;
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
            this.label1 = new Label();
            this.label2 = new Label();
            this.button1 = new Button();
            this.button2 = new Button();
            this.SuspendLayout();
            // label1
            this.label1.Font = new Font("Arial", 24F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(20, 30);
            this.label1.Name = "label1";
            this.label1.Size = new Size(440, 45);
            this.label1.TabIndex = 0;
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            // label2
            this.label2.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = Color.White;
            this.label2.Location = new Point(20, 80);
            this.label2.Name = "label2";
            this.label2.Size = new Size(440, 25);
            this.label2.TabIndex = 1;
            this.label2.Text = "VRF design";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            // button1
            this.button1.BackgroundImage = global::DesignSimulator.Properties.Resources.ButtonBase;
            this.button1.BackgroundImageLayout = ImageLayout.Stretch;
            this.button1.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new Point(80, 140);
            this.button1.Name = "button1";
            this.button1.Size = new Size(156, 35);
            this.button1.TabIndex = 2;
            this.button1.Text = "Project";
            this.button1.UseVisualStyleBackColor = true;
            // button2
            this.button2.BackgroundImage = global::DesignSimulator.Properties.Resources.ButtonBase;
            this.button2.BackgroundImageLayout = ImageLayout.Stretch;
            this.button2.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.button2.Location = new Point(250, 140);
            this.button2.Name = "button2";
            this.button2.Size = new Size(156, 35);
            this.button2.TabIndex = 3;
            this.button2.Text = "Exit";
            this.button2.UseVisualStyleBackColor = true;
            // Opening_Form
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0, 84, 147);
            this.ClientSize = new Size(480, 210);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Opening_Form";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
