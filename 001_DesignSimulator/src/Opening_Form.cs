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
    /// folder when they are left (Menu_Form, Utils._Exit 1). It also starts the estimate
    /// (Estimate_VRF) and the installation programs (Inst_Const, Inst_Draw) on the project the
    /// database holds; they too start this program again when they end.
    /// </summary>
    public class Opening_Form : Form
    {
        private XMLFileAccess XML = new XMLFileAccess();
        private CommonModule CM = new CommonModule();
        /// <summary>The opening screen's texts in the language table (screen 10, as the project list's).</summary>
        private int gi_DispNo = 10;
        private int gi_GrNo = 11;

        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private Label label2;
        private Button button1;
        private Button button2;
        private Button button3;
        private Button button4;
        private Button button5;

        public Opening_Form()
        {
            InitializeComponent();
            Utils.ReadConfig();
            CM.disp_Controls_Caption_Common(this, gi_DispNo, gi_GrNo, false);

            this.Text = Properties.Resources.APP_NAME;
            label1.Text = Properties.Resources.APP_NAME;

            // The last project file, as the design programs and Load hold it in the database
            // (Set_ProjectFolder: T_HoldData kind 1): the project list opens at its folder, which
            // is handed on to the programs started from here.
            DataTable dt_Hold = null;
            STC_GLB.mgo_Dba.executeSelectQuery("SELECT HoldKind, Data1 FROM T_HoldData", ref dt_Hold);
            foreach (DataRow dr in dt_Hold.Select("HoldKind = 1")) Utils._PrjFullPath = dr["Data1"].ToString();
            if (Utils._PrjFullPath != "") Utils._argFolder = Path.GetDirectoryName(Utils._PrjFullPath);

            // Started again by a design program: its folder is the one handed on from now on, and
            // the project list opens there when no project was opened before.
            if (Utils._Status == Consts.E_STATUS.E_STATUS_NORMAL)
            {
                Utils._argFolder = Common_Class._DataFolder;
                if (Utils._PrjFullPath == "") Utils._PrjFullPath = Common_Class._DataFolder;
            }

            button1.Click += new EventHandler(Button_Click);
            button2.Click += new EventHandler(Button_Click);
            button3.Click += new EventHandler(Button_Click);
            button4.Click += new EventHandler(Button_Click);
            button5.Click += new EventHandler(Button_Click);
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
                // Estimate_VRF takes one argument, the modification level (0), Inst_Const the
                // project's folder (it hands it on to Inst_Output and back here), Inst_Draw none.
                // Each works on the project that Load put into the database.
                case "button3": // Estimate
                    if (Start_Program(Properties.Resources.Prg_Estimate, "0")) this.Close();
                    break;
                case "button4": // Construction
                    if (Start_Program(Properties.Resources.Prg_InstConst, "\"" + Utils._argFolder + new string('\\', Utils._argFolder.Length - Utils._argFolder.TrimEnd('\\').Length) + "\"")) this.Close();
                    break;
                case "button5": // Drawing
                    if (Start_Program(Properties.Resources.Prg_InstDraw, "")) this.Close();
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
        /// as Menu_Form starts this program; FM, J, ML and SN have their own programs, the other
        /// series NewVRF.
        /// </summary>
        private bool Start_DesignProgram(string ps_Series)
        {
            string goExeFilePath = Properties.Resources.Prg_VRF;
            if (ps_Series == enm_Series.FM.ToString()) goExeFilePath = Properties.Resources.Prg_FM;
            else if (ps_Series == enm_Series.J.ToString()) goExeFilePath = Properties.Resources.Prg_J;
            else if (ps_Series == enm_Series.ML.ToString()) goExeFilePath = Properties.Resources.Prg_ML;
            else if (ps_Series == enm_Series.SN.ToString()) goExeFilePath = Properties.Resources.Prg_SN;

            return Start_Program(goExeFilePath, "\"" + Utils._argFolder + new string('\\', Utils._argFolder.Length - Utils._argFolder.TrimEnd('\\').Length) + "\"");
        }

        /// <summary>
        /// Starts the program from the programs' folder with the argument; false, with the
        /// message, when it is not there.
        /// </summary>
        private bool Start_Program(string ps_ExeFile, string ps_Arg)
        {
            string linkPath = Utils.PathCombine(Application.StartupPath, ps_ExeFile);
            if (File.Exists(linkPath))
            {
                Process.Start(linkPath, ps_Arg);
                return true;
            }
            Utils.ShowErrorMessage(ErrorMessageType.NotExistProgram, ps_ExeFile);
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
            this.button3 = new Button();
            this.button4 = new Button();
            this.button5 = new Button();
            this.SuspendLayout();
            // label1
            this.label1.Font = new Font("Arial", 24F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(20, 30);
            this.label1.Name = "label1";
            this.label1.Size = new Size(500, 45);
            this.label1.TabIndex = 0;
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            // label2
            this.label2.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = Color.White;
            this.label2.Location = new Point(20, 80);
            this.label2.Name = "label2";
            this.label2.Size = new Size(500, 25);
            this.label2.TabIndex = 1;
            this.label2.Text = "VRF design";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            // button1
            this.button1.BackgroundImage = global::DesignSimulator.Properties.Resources.ButtonBase;
            this.button1.BackgroundImageLayout = ImageLayout.Stretch;
            this.button1.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new Point(24, 130);
            this.button1.Name = "button1";
            this.button1.Size = new Size(156, 35);
            this.button1.TabIndex = 2;
            this.button1.Text = "Project";
            this.button1.UseVisualStyleBackColor = true;
            // button2
            this.button2.BackgroundImage = global::DesignSimulator.Properties.Resources.ButtonBase;
            this.button2.BackgroundImageLayout = ImageLayout.Stretch;
            this.button2.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.button2.Location = new Point(360, 175);
            this.button2.Name = "button2";
            this.button2.Size = new Size(156, 35);
            this.button2.TabIndex = 6;
            this.button2.Text = "Exit";
            this.button2.UseVisualStyleBackColor = true;
            // button3
            this.button3.BackgroundImage = global::DesignSimulator.Properties.Resources.ButtonBase;
            this.button3.BackgroundImageLayout = ImageLayout.Stretch;
            this.button3.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.button3.Location = new Point(192, 130);
            this.button3.Name = "button3";
            this.button3.Size = new Size(156, 35);
            this.button3.TabIndex = 3;
            this.button3.Text = "Estimate";
            this.button3.UseVisualStyleBackColor = true;
            // button4
            this.button4.BackgroundImage = global::DesignSimulator.Properties.Resources.ButtonBase;
            this.button4.BackgroundImageLayout = ImageLayout.Stretch;
            this.button4.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.button4.Location = new Point(360, 130);
            this.button4.Name = "button4";
            this.button4.Size = new Size(156, 35);
            this.button4.TabIndex = 4;
            this.button4.Text = "Construction";
            this.button4.UseVisualStyleBackColor = true;
            // button5
            this.button5.BackgroundImage = global::DesignSimulator.Properties.Resources.ButtonBase;
            this.button5.BackgroundImageLayout = ImageLayout.Stretch;
            this.button5.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.button5.Location = new Point(24, 175);
            this.button5.Name = "button5";
            this.button5.Size = new Size(156, 35);
            this.button5.TabIndex = 5;
            this.button5.Text = "Drawing";
            this.button5.UseVisualStyleBackColor = true;
            // Opening_Form
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0, 84, 147);
            this.ClientSize = new Size(540, 240);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button5);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Opening_Form";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
