using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using NewVRF;
using NewVRF.Modure;
using Utils = NewVRF.Utils;
using STC_GLB = NewVRF.ClsSTC_GLB.STC_GLB;

namespace VRF_ML
{
    // The form's state and controls. The controls the code finds by name (nmTextBox{n}, radioButton{n}, groupBox{n},
    // comboBox_type_in{n}, ...) are made in InitializeComponent in the numbers the code reads.
    public partial class ML_Outdoor_New_Form : Form
    {
        /// <summary>
        /// pi_Mode 0:New 1:Modify; p_SysList holds the outdoor index being modified.
        /// </summary>
        public ML_Outdoor_New_Form(int pi_Mode, List<string> p_SysList)
        {
            g_initFlg = true;
            InitializeComponent();
            this.gi_Mode = pi_Mode;
            if (p_SysList != null)
            {
                this.g_SysList = p_SysList;
            }
            for (int i = 1; i <= 20; i++)
            {
                NumericTextBox(i).AfterInput += new EventHandler(this.txt_AfterInput);
            }
            for (int i = 1; i <= 10; i++)
            {
                RoomButtn(i).Click += new EventHandler(this.button_Click);
            }
            for (int i = 1; i <= gi_MxIndooNos; i++)
            {
                IndrTypecombBox(i).SelectedIndexChanged += new EventHandler(this.comboBox_type_in_SelectedIndexChanged);
                IndrModelcombBox(i).SelectedIndexChanged += new EventHandler(this.comboBox_model_in_SelectedIndexChanged);
            }
            combType.SelectedIndexChanged += new EventHandler(this.combType_SelectedIndexChanged);
            combModel.SelectedIndexChanged += new EventHandler(this.combModel_SelectedIndexChanged);
            combPipe.SelectedIndexChanged += new EventHandler(this.combPipe_SelectedIndexChanged);
            combMCA.SelectedIndexChanged += new EventHandler(this.combMCA_SelectedIndexChanged);
            this.Load += new EventHandler(this.Outdoor_New_Form_Load);
        }

        /// <summary>
        /// 室内機種類の選択: the slot's model list follows the type.
        /// </summary>
        private void comboBox_type_in_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cbox = (ComboBox)sender;
            make_IndoorModel_Comb(IndrModelcombBox(STC_GLB.Cnvrt_int(0, Utils.getNumeric(cbox.Name))));
        }

        /// <summary>
        /// 室内機機種の選択: the slot's class (lbl_btu2nn, read by the simulations) and its
        /// picture and pipe sizes follow the model; skipped while the form fills the combos.
        /// </summary>
        private void comboBox_model_in_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cbox = (ComboBox)sender;
            if (gb_setingModel || cbox.SelectedItem == null)
            {
                return;
            }
            Label_BTUClass(200 + STC_GLB.Cnvrt_int(0, Utils.getNumeric(cbox.Name))).Text = get_BTUClass(cbox, 0).ToString();
            dispIndoorSpec(cbox);
        }

        /// <summary>
        /// 全室内機のシミュレーション: the same choice of simulation as the simulation button;
        /// returns the combination number it found.
        /// </summary>
        private int AllIndor_simulation()
        {
            if (gi_Outdoor_KindCapa == 2 || gi_connectNos > 4)
            {
                return System_Simuration_56Room(gi_Outdoor_KindCapa);
            }
            if (gi_SmMLFlag == 2 || gi_SmMLFlag == 3)
            {
                return System_Simuration();
            }
            if (gi_Outdoor_KindCapa == 1)
            {
                return System_Simuration_56Room(gi_Outdoor_KindCapa);
            }
            return System_Simuration();
        }

        private DataAccess_Class DA = new DataAccess_Class();
        private DataAccessIF_Class DAI = new DataAccessIF_Class();
        private DataAccess_Class dataAccess = new DataAccess_Class();
        private DataAccessIF_Class dataAccessIf = new DataAccessIF_Class();
        private CommonModule CM = new CommonModule();
        private UnitConversion uc = new UnitConversion();
        private UnitConversion unitConverter = new UnitConversion();
        private List<string> g_SysList = new List<string>();
        private DataTable g_dtOutrMS;
        private bool g_initFlg = true;
        private bool gb_setingModel;
        private double[] gd_Act_IndoorTC = new double[6];
        private double[] gd_Act_IndoorSC = new double[6];
        private double[] gd_Act_IndoorHC = new double[6];
        private double gd_ActualPPLength;
        private double gd_TtlPPLength;
        private double gd_addRefg;
        private DataTable gdt_ImptErr;
        private DataTable gdt_Indoor = Utils._dstIndoor.Tables[0].Clone();
        private DataTable gdt_IndoorBk;
        private DataTable gdt_IndoorClone = Utils._dstIndoor.Tables[0].Clone();
        private DataTable gdt_IndoorCopy = Utils._dstIndoor.Tables[0].Copy();
        private DataTable gdt_IndoorPP = Utils._dstOutdoor.Tables[3].Clone();
        private DataTable gdt_IndoorPPCopy = Utils._dstOutdoor.Tables[3].Copy();
        private DataTable[] gdt_RoomIndoors = { new DataTable(), new DataTable(), new DataTable(), new DataTable(), new DataTable(), new DataTable() };
        private int gi_CombinationNo;
        private int gi_ImportMode;
        private int gi_LdOutdr_Type;
        private int gi_Mode;
        private int gi_MxIndooNos = 6;
        private int gi_SmMLMxIndooNos = 4;
        private int gi_Outdoor_KindCapa;
        private int gi_OutdrIdx;
        private int gi_SmMLFlag;
        private int gi_V3Flag;
        private int gi_connectNos;
        private int gi_errNumericTextBox;
        private string gs_Refrigerant = "";
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.StatusStrip stsStrip;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel_in;
        private System.Windows.Forms.Panel panel_total_pipe_len;
        private System.Windows.Forms.ComboBox combType;
        private System.Windows.Forms.ComboBox combModel;
        private System.Windows.Forms.ComboBox combPipe;
        private System.Windows.Forms.ComboBox combMCA;
        private System.Windows.Forms.TextBox txt_Name;
        private System.Windows.Forms.TextBox txt_Address;
        private System.Windows.Forms.Label lbl_ACapa_C;
        private System.Windows.Forms.Label lbl_ACapa_H;
        private System.Windows.Forms.Label lbl_OutdrName;
        private System.Windows.Forms.Label lbl_OutdrName_b;
        private System.Windows.Forms.Label lbl_OutdrPP;
        private System.Windows.Forms.Label lbl_OutdrPP_a;
        private System.Windows.Forms.Label lbl_OutdrPP_b;
        private System.Windows.Forms.Label lbl_PS;
        private System.Windows.Forms.Label lbl_Refrigerant;
        private System.Windows.Forms.Label lbl_Refrigirant;
        private System.Windows.Forms.Label lbl_TtalPLength;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.PictureBox pictureBox_BB;
        private System.Windows.Forms.PictureBox pictureBox_out;
        private System.Windows.Forms.PictureBox pictureBox_pipe;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button10;
        private NewVRF.CustomTool.NmTextBox nmTextBox1;
        private NewVRF.CustomTool.NmTextBox nmTextBox2;
        private NewVRF.CustomTool.NmTextBox nmTextBox3;
        private NewVRF.CustomTool.NmTextBox nmTextBox4;
        private NewVRF.CustomTool.NmTextBox nmTextBox5;
        private NewVRF.CustomTool.NmTextBox nmTextBox6;
        private NewVRF.CustomTool.NmTextBox nmTextBox7;
        private NewVRF.CustomTool.NmTextBox nmTextBox8;
        private NewVRF.CustomTool.NmTextBox nmTextBox10;
        private NewVRF.CustomTool.NmTextBox nmTextBox12;
        private NewVRF.CustomTool.NmTextBox nmTextBox16;
        private NewVRF.CustomTool.NmTextBox nmTextBox19;
        private NewVRF.CustomTool.NmTextBox nmTextBox20;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.PictureBox pictureBox8;
        private NewVRF.CustomTool.UnitLabel unitLabel2;
        private NewVRF.CustomTool.UnitLabel unitLabel5;
        private NewVRF.CustomTool.UnitLabel unitLabel7;
        private NewVRF.CustomTool.UnitLabel unitLabel34;
        private NewVRF.CustomTool.UnitLabel ulb_lng_101;

        /// <summary>
        /// Places a control of the layout: its name (the code finds the numbered controls by it),
        /// position and size in its container. Captions come from the language rows (display 32,
        /// group 2) in disp_Controls_Caption.
        /// </summary>
        private System.Windows.Forms.Control dsgn_Place(System.Windows.Forms.Control pc_Parent, System.Windows.Forms.Control pc_Ctrl, string ps_Name, int x, int y, int w, int h)
        {
            pc_Ctrl.Name = ps_Name;
            pc_Ctrl.Location = new System.Drawing.Point(x, y);
            pc_Ctrl.Size = new System.Drawing.Size(w, h);
            pc_Parent.Controls.Add(pc_Ctrl);
            return pc_Ctrl;
        }

        /// <summary>A caption label (its text comes from the language rows).</summary>
        private void dsgn_Caption(System.Windows.Forms.Control pc_Parent, int pi_No, int x, int y, int w)
        {
            System.Windows.Forms.Label lbl = (pi_No == 8) ? this.label8 : (pi_No == 10) ? this.label10 : (pi_No == 12) ? this.label12 : new System.Windows.Forms.Label();
            dsgn_Place(pc_Parent, lbl, "label" + pi_No.ToString(), x, y + 3, w, 16);
        }

        /// <summary>The numbered box of a port (the form's own field where it has one).</summary>
        private NewVRF.CustomTool.NmTextBox dsgn_Box(int pi_No)
        {
            switch (pi_No)
            {
                case 6: return this.nmTextBox6;
                case 7: return this.nmTextBox7;
                case 8: return this.nmTextBox8;
                case 10: return this.nmTextBox10;
                case 12: return this.nmTextBox12;
                default: return new NewVRF.CustomTool.NmTextBox();
            }
        }

        /// <summary>A value label: blue text, as the screens show values.</summary>
        private void dsgn_Value(System.Windows.Forms.Control pc_Parent, System.Windows.Forms.Label pc_Lbl, string ps_Name, int x, int y, int w)
        {
            pc_Lbl.ForeColor = System.Drawing.Color.Blue;
            pc_Lbl.Text = "";
            dsgn_Place(pc_Parent, pc_Lbl, ps_Name, x, y + 3, w, 16);
        }

        private void InitializeComponent()
        {
            this.stsStrip = new System.Windows.Forms.StatusStrip();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel_in = new System.Windows.Forms.Panel();
            this.panel_total_pipe_len = new System.Windows.Forms.Panel();
            this.combType = new System.Windows.Forms.ComboBox();
            this.combModel = new System.Windows.Forms.ComboBox();
            this.combPipe = new System.Windows.Forms.ComboBox();
            this.combMCA = new System.Windows.Forms.ComboBox();
            this.txt_Name = new System.Windows.Forms.TextBox();
            this.txt_Address = new System.Windows.Forms.TextBox();
            this.lbl_ACapa_C = new System.Windows.Forms.Label();
            this.lbl_ACapa_H = new System.Windows.Forms.Label();
            this.lbl_OutdrName = new System.Windows.Forms.Label();
            this.lbl_OutdrName_b = new System.Windows.Forms.Label();
            this.lbl_OutdrPP = new System.Windows.Forms.Label();
            this.lbl_OutdrPP_a = new System.Windows.Forms.Label();
            this.lbl_OutdrPP_b = new System.Windows.Forms.Label();
            this.lbl_PS = new System.Windows.Forms.Label();
            this.lbl_Refrigerant = new System.Windows.Forms.Label();
            this.lbl_Refrigirant = new System.Windows.Forms.Label();
            this.lbl_TtalPLength = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.pictureBox_BB = new System.Windows.Forms.PictureBox();
            this.pictureBox_out = new System.Windows.Forms.PictureBox();
            this.pictureBox_pipe = new System.Windows.Forms.PictureBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.nmTextBox1 = new NewVRF.CustomTool.NmTextBox();
            this.nmTextBox2 = new NewVRF.CustomTool.NmTextBox();
            this.nmTextBox3 = new NewVRF.CustomTool.NmTextBox();
            this.nmTextBox4 = new NewVRF.CustomTool.NmTextBox();
            this.nmTextBox5 = new NewVRF.CustomTool.NmTextBox();
            this.nmTextBox6 = new NewVRF.CustomTool.NmTextBox();
            this.nmTextBox7 = new NewVRF.CustomTool.NmTextBox();
            this.nmTextBox8 = new NewVRF.CustomTool.NmTextBox();
            this.nmTextBox10 = new NewVRF.CustomTool.NmTextBox();
            this.nmTextBox12 = new NewVRF.CustomTool.NmTextBox();
            this.nmTextBox16 = new NewVRF.CustomTool.NmTextBox();
            this.nmTextBox19 = new NewVRF.CustomTool.NmTextBox();
            this.nmTextBox20 = new NewVRF.CustomTool.NmTextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.unitLabel2 = new NewVRF.CustomTool.UnitLabel();
            this.unitLabel5 = new NewVRF.CustomTool.UnitLabel();
            this.unitLabel7 = new NewVRF.CustomTool.UnitLabel();
            this.unitLabel34 = new NewVRF.CustomTool.UnitLabel();
            this.ulb_lng_101 = new NewVRF.CustomTool.UnitLabel();
            this.SuspendLayout();

            // The status line at the bottom; above it the outdoor unit on the left (panel1) and
            // the indoor units of its ports on the right (panel2, scrolled, holding panel_in).
            this.stsStrip.Name = "stsStrip";
            this.Controls.Add(this.stsStrip);
            dsgn_Place(this, this.panel1, "panel1", 0, 0, 1016, 690);
            this.panel1.BackColor = System.Drawing.Color.FromArgb(203, 208, 226);

            // Outdoor unit: name, comment, refrigerant, type, model and power supply.
            dsgn_Caption(this.panel1, 1, 8, 8, 100);
            dsgn_Place(this.panel1, this.txt_Name, "txt_Name", 110, 8, 180, 20);
            dsgn_Caption(this.panel1, 2, 8, 32, 100);
            dsgn_Place(this.panel1, this.txt_Address, "txt_Address", 110, 32, 280, 20);
            dsgn_Caption(this.panel1, 3, 8, 56, 100);
            dsgn_Value(this.panel1, this.lbl_Refrigerant, "lbl_Refrigerant", 110, 56, 100);
            dsgn_Caption(this.panel1, 4, 8, 80, 100);
            dsgn_Place(this.panel1, this.combType, "combType", 110, 80, 200, 21);
            dsgn_Caption(this.panel1, 5, 8, 104, 100);
            dsgn_Place(this.panel1, this.combModel, "combModel", 110, 104, 140, 21);
            dsgn_Caption(this.panel1, 6, 8, 128, 100);
            dsgn_Value(this.panel1, this.lbl_PS, "lbl_PS", 110, 128, 200);
            this.combType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // The pipe size choice (shown with two choices or more) and the power limit choice.
            dsgn_Place(this.panel1, new System.Windows.Forms.GroupBox(), "groupBox18", 8, 150, 188, 46);
            dsgn_Place(this.Grbox(18), this.combPipe, "combPipe", 8, 18, 170, 21);
            dsgn_Place(this.panel1, new System.Windows.Forms.GroupBox(), "groupBox19", 202, 150, 188, 46);
            dsgn_Place(this.Grbox(19), this.combMCA, "combMCA", 8, 18, 170, 21);
            this.combPipe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combMCA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

            // Cooling: outdoor temperature, indoor temperature and its humidity, which unit label 4
            // names by the indoor condition (% or WBT).
            dsgn_Place(this.panel1, this.groupBox2, "groupBox2", 8, 200, 382, 92);
            dsgn_Caption(this.groupBox2, 7, 8, 18, 180);
            dsgn_Place(this.groupBox2, this.nmTextBox1, "nmTextBox1", 190, 18, 60, 20);
            dsgn_Place(this.groupBox2, new NewVRF.CustomTool.UnitLabel(), "unitLabel1", 254, 21, 40, 16);
            dsgn_Caption(this.groupBox2, 9, 8, 42, 180);
            dsgn_Place(this.groupBox2, this.nmTextBox3, "nmTextBox3", 190, 42, 60, 20);
            dsgn_Place(this.groupBox2, new NewVRF.CustomTool.UnitLabel(), "unitLabel3", 254, 45, 40, 16);
            dsgn_Caption(this.groupBox2, 11, 8, 66, 180);
            dsgn_Place(this.groupBox2, this.nmTextBox4, "nmTextBox4", 190, 66, 60, 20);
            dsgn_Place(this.groupBox2, new NewVRF.CustomTool.UnitLabel(), "unitLabel4", 254, 69, 40, 16);

            // Heating: outdoor temperature and indoor dry bulb (hidden for cooling only units).
            dsgn_Place(this.panel1, this.groupBox5, "groupBox5", 8, 296, 382, 68);
            dsgn_Caption(this.groupBox5, 10, 8, 18, 180);
            dsgn_Place(this.groupBox5, this.nmTextBox2, "nmTextBox2", 190, 18, 60, 20);
            dsgn_Place(this.groupBox5, this.unitLabel2, "unitLabel2", 254, 21, 40, 16);
            dsgn_Caption(this.groupBox5, 12, 8, 42, 180);
            dsgn_Place(this.groupBox5, this.nmTextBox5, "nmTextBox5", 190, 42, 60, 20);
            dsgn_Place(this.groupBox5, this.unitLabel5, "unitLabel5", 254, 45, 40, 16);
            // The third heating unit label (shown and hidden with the heating items) has no value
            // of its own on this form.
            dsgn_Place(this.groupBox5, this.unitLabel7, "unitLabel7", 300, 45, 0, 16);

            // Actual capacity of the outdoor unit with the units chosen.
            dsgn_Place(this.panel1, this.groupBox3, "groupBox3", 8, 368, 382, 68);
            dsgn_Caption(this.groupBox3, 53, 8, 18, 180);
            dsgn_Value(this.groupBox3, this.lbl_ACapa_C, "lbl_ACapa_C", 190, 18, 60);
            dsgn_Place(this.groupBox3, new NewVRF.CustomTool.UnitLabel(), "unitLabel33", 254, 21, 40, 16);
            dsgn_Caption(this.groupBox3, 8, 8, 42, 180);
            dsgn_Value(this.groupBox3, this.lbl_ACapa_H, "lbl_ACapa_H", 190, 42, 60);
            dsgn_Place(this.groupBox3, this.unitLabel34, "unitLabel34", 254, 45, 40, 16);

            // Piping of the whole system: total length and additional refrigerant.
            dsgn_Place(this.panel1, this.panel_total_pipe_len, "panel_total_pipe_len", 8, 442, 382, 48);
            dsgn_Caption(this.panel_total_pipe_len, 54, 8, 2, 140);
            dsgn_Value(this.panel_total_pipe_len, this.lbl_TtalPLength, "lbl_TtalPLength", 150, 2, 230);
            dsgn_Caption(this.panel_total_pipe_len, 55, 8, 24, 140);
            dsgn_Value(this.panel_total_pipe_len, this.lbl_Refrigirant, "lbl_Refrigirant", 150, 24, 230);

            // Simulation and the pipe length dialog; OK (button2) and Cancel (button1) at the
            // bottom right.
            dsgn_Place(this.panel1, new System.Windows.Forms.Button(), "button3", 8, 500, 140, 26);
            dsgn_Place(this.panel1, this.button10, "button10", 156, 500, 140, 26);
            dsgn_Place(this.panel1, this.button2, "button2", 790, 656, 99, 24);
            dsgn_Place(this.panel1, this.button1, "button1", 900, 656, 99, 24);

            // The indoor units: the outdoor unit's picture above the pipe running down past the
            // ports, one group per port beside it (groupBox11..16, each with the pipe to it), scrolled in
            // panel2.
            dsgn_Place(this.panel1, this.panel2, "panel2", 400, 4, 610, 644);
            this.panel2.AutoScroll = true;
            this.panel2.BackColor = System.Drawing.Color.White;
            dsgn_Place(this.panel2, this.panel_in, "panel_in", 0, 0, 590, 710);
            dsgn_Place(this.panel_in, this.pictureBox_out, "pictureBox_out", 0, 4, 70, 48);
            this.pictureBox_out.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            dsgn_Place(this.panel_in, this.pictureBox_pipe, "pictureBox_pipe", 52, 30, 6, 710);
            this.pictureBox_pipe.BackColor = System.Drawing.Color.RoyalBlue;
            dsgn_Place(this.panel_in, this.pictureBox_BB, "pictureBox_BB", 0, 540, 95, 60);
            this.pictureBox_BB.Visible = false;
            // The outdoor unit's pipes to the branch boxes (series with branch boxes only; the
            // code places them beside the branch picture).
            dsgn_Place(this.panel_in, this.pictureBox7, "pictureBox7", 0, 610, 40, 30);
            dsgn_Place(this.panel_in, this.pictureBox8, "pictureBox8", 0, 640, 40, 30);
            dsgn_Place(this.panel_in, new NewVRF.CustomTool.UnitLabel(), "unitLabel8", 0, 0, 20, 16);
            dsgn_Place(this.panel_in, this.nmTextBox16, "nmTextBox16", 20, 0, 50, 20);
            dsgn_Value(this.panel_in, this.lbl_OutdrPP, "lbl_OutdrPP", 0, 20, 90);
            dsgn_Value(this.panel_in, this.lbl_OutdrName, "lbl_OutdrName", 0, 40, 90);
            dsgn_Place(this.panel_in, new NewVRF.CustomTool.UnitLabel(), "unitLabel13", 0, 60, 20, 16);
            dsgn_Place(this.panel_in, this.nmTextBox19, "nmTextBox19", 20, 60, 50, 20);
            dsgn_Value(this.panel_in, this.lbl_OutdrPP_a, "lbl_OutdrPP_a", 0, 80, 90);
            dsgn_Place(this.panel_in, new NewVRF.CustomTool.UnitLabel(), "unitLabel14", 0, 100, 20, 16);
            dsgn_Place(this.panel_in, this.nmTextBox20, "nmTextBox20", 20, 100, 50, 20);
            dsgn_Value(this.panel_in, this.lbl_OutdrPP_b, "lbl_OutdrPP_b", 0, 120, 90);
            dsgn_Value(this.panel_in, this.lbl_OutdrName_b, "lbl_OutdrName_b", 0, 140, 90);
            foreach (System.Windows.Forms.Control ctrl in new System.Windows.Forms.Control[] { this.Controls.Find("unitLabel8", true)[0], this.nmTextBox16,
                this.lbl_OutdrPP, this.lbl_OutdrName, this.Controls.Find("unitLabel13", true)[0], this.nmTextBox19, this.lbl_OutdrPP_a,
                this.Controls.Find("unitLabel14", true)[0], this.nmTextBox20, this.lbl_OutdrPP_b, this.lbl_OutdrName_b })
            {
                ctrl.Visible = false;
            }

            for (int k = 1; k <= 6; k++)
            {
                // Port k: its group, the pipe from the main pipe to it, and in it the unit's
                // type and model, name and comment, pipe length (box 6, 8, .. 14; 17 for the sixth
                // port) and height difference (the next box, with the three radio buttons of its
                // height group 6..10, 17), its picture and room button (button4..9), and the
                // results of the simulation (its connection ratio, cooling, sensible and heating
                // capacity). Labels 13..20 are the first port's captions; the code copies them
                // to the next ports (8 further on each, 66..73 for the sixth).
                int y = 4 + (k - 1) * 118;
                int lbl0 = (k < 6) ? 13 + (k - 1) * 8 : 66;
                int box = (k < 6) ? 6 + (k - 1) * 2 : 17;
                System.Windows.Forms.GroupBox port = new System.Windows.Forms.GroupBox();
                dsgn_Place(this.panel_in, port, "groupBox" + (10 + k).ToString(), 58, y, 522, 112);
                dsgn_Place(port, new System.Windows.Forms.PictureBox(), "pictureBox" + k.ToString(), 0, 56, 12, 3).BackColor = System.Drawing.Color.RoyalBlue;

                dsgn_Caption(port, lbl0, 16, 12, 70);
                System.Windows.Forms.ComboBox typeComb = new System.Windows.Forms.ComboBox();
                typeComb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                dsgn_Place(port, typeComb, "comboBox_type_in" + k.ToString(), 88, 12, 110, 21);
                System.Windows.Forms.ComboBox modelComb = new System.Windows.Forms.ComboBox();
                modelComb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                dsgn_Place(port, modelComb, "comboBox_model_in" + k.ToString(), 200, 12, 96, 21);

                dsgn_Caption(port, lbl0 + 1, 16, 36, 70);
                dsgn_Place(port, new System.Windows.Forms.TextBox(), "textBox_name_in" + k.ToString(), 88, 36, 110, 20);
                dsgn_Place(port, new System.Windows.Forms.TextBox(), "textBox_comment_in" + k.ToString(), 200, 36, 96, 20);

                dsgn_Caption(port, lbl0 + 2, 16, 60, 70);
                dsgn_Place(port, dsgn_Box(box), "nmTextBox" + box.ToString(), 88, 60, 56, 20);
                dsgn_Place(port, (k == 1) ? this.ulb_lng_101 : new NewVRF.CustomTool.UnitLabel(), "ulb_lng_" + (100 + k).ToString(), 146, 63, 22, 16);
                System.Windows.Forms.Label dia = new System.Windows.Forms.Label();
                dsgn_Value(port, dia, "lbl_dia" + (100 + k).ToString(), 170, 60, 126);

                dsgn_Caption(port, lbl0 + 3, 16, 86, 44);
                System.Windows.Forms.GroupBox height = new System.Windows.Forms.GroupBox();
                dsgn_Place(port, height, "groupBox" + ((k < 6) ? 5 + k : 17).ToString(), 60, 78, 162, 30);
                int[] radioX = { 2, 58, 110 };
                for (int j = 1; j <= 3; j++)
                {
                    dsgn_Place(height, new System.Windows.Forms.RadioButton(), "radioButton" + (3 * (k - 1) + j).ToString(), radioX[j - 1], 10, 56 - 2 * j + 2, 18);
                }
                dsgn_Place(port, dsgn_Box(box + 1), "nmTextBox" + (box + 1).ToString(), 224, 86, 56, 20);
                dsgn_Place(port, new NewVRF.CustomTool.UnitLabel(), "ulb_hi_" + (100 + k).ToString(), 282, 89, 16, 16);

                System.Windows.Forms.CheckBox use = new System.Windows.Forms.CheckBox();
                dsgn_Place(port, use, "checkBox" + k.ToString(), 300, 12, 60, 20);
                dsgn_Place(port, new System.Windows.Forms.Button(), "button" + (3 + k).ToString(), 300, 36, 60, 24);
                System.Windows.Forms.PictureBox picture = new System.Windows.Forms.PictureBox();
                picture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
                dsgn_Place(port, picture, "pictureBox_in" + k.ToString(), 300, 64, 60, 44);

                System.Windows.Forms.TableLayoutPanel results = new System.Windows.Forms.TableLayoutPanel();
                results.ColumnCount = 2;
                results.RowCount = 4;
                dsgn_Place(port, results, "tableLayoutPanel_in" + k.ToString(), 364, 10, 154, 98);
                string[] values = { "lbl_class_", "lbl_TC_", "lbl_SC_", "lbl_HC_" };
                for (int r = 0; r < 4; r++)
                {
                    System.Windows.Forms.Label caption = new System.Windows.Forms.Label();
                    caption.Name = "label" + (lbl0 + 4 + r).ToString();
                    caption.Size = new System.Drawing.Size(92, 20);
                    caption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    results.Controls.Add(caption, 0, r);
                    System.Windows.Forms.Label value = new System.Windows.Forms.Label();
                    value.Name = values[r] + (100 + k).ToString();
                    value.Size = new System.Drawing.Size(48, 20);
                    value.ForeColor = System.Drawing.Color.Blue;
                    value.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                    results.Controls.Add(value, 1, r);
                }
                // The unit's class, which the simulation reads; not shown.
                dsgn_Place(port, new System.Windows.Forms.Label(), "lbl_btu" + (200 + k).ToString(), 0, 0, 0, 0).Visible = false;
            }

            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1016, 713);
            this.Name = "ML_Outdoor_New_Form";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
