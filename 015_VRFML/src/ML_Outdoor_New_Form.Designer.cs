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
    // The form's state and controls, which no file of this form held: written from the form's
    // code. The controls the code finds by name (nmTextBox{n}, radioButton{n}, groupBox{n},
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

        // Place of the next control made by InitializeComponent
        private int gi_dsgnPos;

        private void dsgn_AddControl(System.Windows.Forms.Control pc_Ctrl, string ps_Name)
        {
            pc_Ctrl.Name = ps_Name;
            if (pc_Ctrl is System.Windows.Forms.Label || pc_Ctrl is System.Windows.Forms.ButtonBase)
            {
                pc_Ctrl.Text = ps_Name;
            }
            pc_Ctrl.Location = new System.Drawing.Point(8 + (gi_dsgnPos % 8) * 125, 8 + (gi_dsgnPos / 8) * 26);
            pc_Ctrl.Size = new System.Drawing.Size(120, 22);
            this.Controls.Add(pc_Ctrl);
            gi_dsgnPos++;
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
            this.stsStrip.Name = "stsStrip";
            this.Controls.Add(this.stsStrip);
            dsgn_AddControl(this.panel1, "panel1");
            dsgn_AddControl(this.panel2, "panel2");
            dsgn_AddControl(this.panel_in, "panel_in");
            dsgn_AddControl(this.panel_total_pipe_len, "panel_total_pipe_len");
            dsgn_AddControl(this.combType, "combType");
            dsgn_AddControl(this.combModel, "combModel");
            dsgn_AddControl(this.combPipe, "combPipe");
            dsgn_AddControl(this.combMCA, "combMCA");
            dsgn_AddControl(this.txt_Name, "txt_Name");
            dsgn_AddControl(this.txt_Address, "txt_Address");
            dsgn_AddControl(this.lbl_ACapa_C, "lbl_ACapa_C");
            dsgn_AddControl(this.lbl_ACapa_H, "lbl_ACapa_H");
            dsgn_AddControl(this.lbl_OutdrName, "lbl_OutdrName");
            dsgn_AddControl(this.lbl_OutdrName_b, "lbl_OutdrName_b");
            dsgn_AddControl(this.lbl_OutdrPP, "lbl_OutdrPP");
            dsgn_AddControl(this.lbl_OutdrPP_a, "lbl_OutdrPP_a");
            dsgn_AddControl(this.lbl_OutdrPP_b, "lbl_OutdrPP_b");
            dsgn_AddControl(this.lbl_PS, "lbl_PS");
            dsgn_AddControl(this.lbl_Refrigerant, "lbl_Refrigerant");
            dsgn_AddControl(this.lbl_Refrigirant, "lbl_Refrigirant");
            dsgn_AddControl(this.lbl_TtalPLength, "lbl_TtalPLength");
            dsgn_AddControl(this.label8, "label8");
            dsgn_AddControl(this.label10, "label10");
            dsgn_AddControl(this.label12, "label12");
            dsgn_AddControl(this.pictureBox_BB, "pictureBox_BB");
            dsgn_AddControl(this.pictureBox_out, "pictureBox_out");
            dsgn_AddControl(this.pictureBox_pipe, "pictureBox_pipe");
            dsgn_AddControl(this.button1, "button1");
            dsgn_AddControl(this.button2, "button2");
            dsgn_AddControl(this.button10, "button10");
            dsgn_AddControl(this.nmTextBox1, "nmTextBox1");
            dsgn_AddControl(this.nmTextBox2, "nmTextBox2");
            dsgn_AddControl(this.nmTextBox3, "nmTextBox3");
            dsgn_AddControl(this.nmTextBox4, "nmTextBox4");
            dsgn_AddControl(this.nmTextBox5, "nmTextBox5");
            dsgn_AddControl(this.nmTextBox6, "nmTextBox6");
            dsgn_AddControl(this.nmTextBox7, "nmTextBox7");
            dsgn_AddControl(this.nmTextBox8, "nmTextBox8");
            dsgn_AddControl(this.nmTextBox10, "nmTextBox10");
            dsgn_AddControl(this.nmTextBox12, "nmTextBox12");
            dsgn_AddControl(this.nmTextBox16, "nmTextBox16");
            dsgn_AddControl(this.nmTextBox19, "nmTextBox19");
            dsgn_AddControl(this.nmTextBox20, "nmTextBox20");
            dsgn_AddControl(this.groupBox2, "groupBox2");
            dsgn_AddControl(this.groupBox3, "groupBox3");
            dsgn_AddControl(this.groupBox5, "groupBox5");
            dsgn_AddControl(this.pictureBox7, "pictureBox7");
            dsgn_AddControl(this.pictureBox8, "pictureBox8");
            dsgn_AddControl(this.unitLabel2, "unitLabel2");
            dsgn_AddControl(this.unitLabel5, "unitLabel5");
            dsgn_AddControl(this.unitLabel7, "unitLabel7");
            dsgn_AddControl(this.unitLabel34, "unitLabel34");
            dsgn_AddControl(this.ulb_lng_101, "ulb_lng_101");
            for (int i = 1; i <= 10; i++)
            {
                if (this.Controls.Find("button" + i.ToString(), true).Length == 0)
                {
                    dsgn_AddControl(new System.Windows.Forms.Button(), "button" + i.ToString());
                }
            }
            for (int i = 1; i <= 20; i++)
            {
                if (this.Controls.Find("nmTextBox" + i.ToString(), true).Length == 0)
                {
                    dsgn_AddControl(new NewVRF.CustomTool.NmTextBox(), "nmTextBox" + i.ToString());
                }
            }
            for (int i = 1; i <= 18; i++)
            {
                if (this.Controls.Find("radioButton" + i.ToString(), true).Length == 0)
                {
                    dsgn_AddControl(new System.Windows.Forms.RadioButton(), "radioButton" + i.ToString());
                }
            }
            for (int i = 1; i <= 19; i++)
            {
                if (this.Controls.Find("groupBox" + i.ToString(), true).Length == 0)
                {
                    dsgn_AddControl(new System.Windows.Forms.GroupBox(), "groupBox" + i.ToString());
                }
            }
            // Each slot's three height radio buttons (3i+1..3i+3: above, level, below) stand in
            // that slot's height group (groupBox6..10, 17 for the sixth slot), so each slot keeps
            // its own choice.
            for (int i = 0; i < 6; i++)
            {
                GroupBox heightBox = Grbox(i < 5 ? i + 6 : 17);
                for (int j = 1; j <= 3; j++)
                {
                    RadioButton heightButton = RadioButton(3 * i + j);
                    heightButton.Location = new System.Drawing.Point(2 + (j - 1) * 39, 2);
                    heightButton.Size = new System.Drawing.Size(38, 18);
                    heightBox.Controls.Add(heightButton);
                }
            }
            for (int i = 1; i <= 6; i++)
            {
                if (this.Controls.Find("comboBox_type_in" + i.ToString(), true).Length == 0)
                {
                    dsgn_AddControl(new System.Windows.Forms.ComboBox(), "comboBox_type_in" + i.ToString());
                }
            }
            for (int i = 1; i <= 6; i++)
            {
                if (this.Controls.Find("comboBox_model_in" + i.ToString(), true).Length == 0)
                {
                    dsgn_AddControl(new System.Windows.Forms.ComboBox(), "comboBox_model_in" + i.ToString());
                }
            }
            for (int i = 1; i <= 6; i++)
            {
                if (this.Controls.Find("textBox_name_in" + i.ToString(), true).Length == 0)
                {
                    dsgn_AddControl(new System.Windows.Forms.TextBox(), "textBox_name_in" + i.ToString());
                }
            }
            for (int i = 1; i <= 6; i++)
            {
                if (this.Controls.Find("textBox_comment_in" + i.ToString(), true).Length == 0)
                {
                    dsgn_AddControl(new System.Windows.Forms.TextBox(), "textBox_comment_in" + i.ToString());
                }
            }
            for (int i = 1; i <= 6; i++)
            {
                if (this.Controls.Find("checkBox" + i.ToString(), true).Length == 0)
                {
                    dsgn_AddControl(new System.Windows.Forms.CheckBox(), "checkBox" + i.ToString());
                }
            }
            for (int i = 1; i <= 6; i++)
            {
                if (this.Controls.Find("pictureBox_in" + i.ToString(), true).Length == 0)
                {
                    dsgn_AddControl(new System.Windows.Forms.PictureBox(), "pictureBox_in" + i.ToString());
                }
            }
            for (int i = 1; i <= 8; i++)
            {
                if (this.Controls.Find("pictureBox" + i.ToString(), true).Length == 0)
                {
                    dsgn_AddControl(new System.Windows.Forms.PictureBox(), "pictureBox" + i.ToString());
                }
            }
            for (int i = 1; i <= 6; i++)
            {
                if (this.Controls.Find("tableLayoutPanel_in" + i.ToString(), true).Length == 0)
                {
                    dsgn_AddControl(new System.Windows.Forms.TableLayoutPanel(), "tableLayoutPanel_in" + i.ToString());
                }
            }
            for (int i = 101; i <= 106; i++)
            {
                if (this.Controls.Find("lbl_TC_" + i.ToString(), true).Length == 0)
                {
                    dsgn_AddControl(new System.Windows.Forms.Label(), "lbl_TC_" + i.ToString());
                }
            }
            for (int i = 101; i <= 106; i++)
            {
                if (this.Controls.Find("lbl_HC_" + i.ToString(), true).Length == 0)
                {
                    dsgn_AddControl(new System.Windows.Forms.Label(), "lbl_HC_" + i.ToString());
                }
            }
            for (int i = 101; i <= 106; i++)
            {
                if (this.Controls.Find("lbl_SC_" + i.ToString(), true).Length == 0)
                {
                    dsgn_AddControl(new System.Windows.Forms.Label(), "lbl_SC_" + i.ToString());
                }
            }
            for (int i = 101; i <= 107; i++)
            {
                if (this.Controls.Find("ulb_hi_" + i.ToString(), true).Length == 0)
                {
                    dsgn_AddControl(new NewVRF.CustomTool.UnitLabel(), "ulb_hi_" + i.ToString());
                }
            }
            for (int i = 101; i <= 107; i++)
            {
                if (this.Controls.Find("ulb_lng_" + i.ToString(), true).Length == 0)
                {
                    dsgn_AddControl(new NewVRF.CustomTool.UnitLabel(), "ulb_lng_" + i.ToString());
                }
            }
            for (int i = 1; i <= 40; i++)
            {
                if (this.Controls.Find("unitLabel" + i.ToString(), true).Length == 0)
                {
                    dsgn_AddControl(new NewVRF.CustomTool.UnitLabel(), "unitLabel" + i.ToString());
                }
            }
            for (int i = 1; i <= 80; i++)
            {
                if (this.Controls.Find("label" + i.ToString(), true).Length == 0)
                {
                    dsgn_AddControl(new System.Windows.Forms.Label(), "label" + i.ToString());
                }
            }
            for (int i = 101; i <= 107; i++)
            {
                if (this.Controls.Find("lbl_class_" + i.ToString(), true).Length == 0)
                {
                    dsgn_AddControl(new System.Windows.Forms.Label(), "lbl_class_" + i.ToString());
                }
            }
            for (int i = 101; i <= 107; i++)
            {
                if (this.Controls.Find("lbl_dia" + i.ToString(), true).Length == 0)
                {
                    dsgn_AddControl(new System.Windows.Forms.Label(), "lbl_dia" + i.ToString());
                }
            }
            for (int i = 201; i <= 207; i++)
            {
                if (this.Controls.Find("lbl_btu" + i.ToString(), true).Length == 0)
                {
                    dsgn_AddControl(new System.Windows.Forms.Label(), "lbl_btu" + i.ToString());
                }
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
