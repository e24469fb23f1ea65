namespace Inst_Const.Forms
{
    public partial class F51_TransmissionLine_Set : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(F51_TransmissionLine_Set));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();

            this.panelVRF = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.OKbtn = new System.Windows.Forms.Button();
            this.Cancelbtn = new System.Windows.Forms.Button();
            this.stsStrip = new System.Windows.Forms.StatusStrip();
            this.tableLayoutPanelSA = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox_Wiring = new System.Windows.Forms.GroupBox();
            this.groupBox_Signal = new System.Windows.Forms.GroupBox();
            this.radioButton_Add = new System.Windows.Forms.RadioButton();
            this.radioButton_Not = new System.Windows.Forms.RadioButton();
            this.RadioBtn_Parallel = new System.Windows.Forms.RadioButton();
            this.RadioBtn_Serial = new System.Windows.Forms.RadioButton();
            this.sortComboBox = new System.Windows.Forms.ComboBox();
            this.AutoConnectBtn = new System.Windows.Forms.Button();
            this.checkBoxConfirm = new System.Windows.Forms.CheckBox();
            this.panelSA = new System.Windows.Forms.Panel();
            this.SA_ListDown = new System.Windows.Forms.Button();
            this.SA_ListUp = new System.Windows.Forms.Button();
            this.lbl_SA_Name = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.tsBtn = new System.Windows.Forms.ToolStrip();
            this.tsBtn_Add = new System.Windows.Forms.ToolStripButton();
            this.tsBtn_Del = new System.Windows.Forms.ToolStripButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.multiSelectTreeview1 = new Inst_Const.CustomTool.MultiSelectTreeviewSeg();
            this.dtg_SAList = new Inst_Const.CustomTool.DataGridViewEx();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SystemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SA_Comment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.signalAmpSegmentUnitEx1 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx2 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx3 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx4 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx5 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx6 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx7 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx8 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx9 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx10 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx11 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx12 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx13 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx14 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx15 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx16 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx17 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx18 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx19 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx20 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx21 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx22 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx23 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx24 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx25 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx26 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx27 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx28 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx29 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx30 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx31 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx32 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx33 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx34 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx35 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx36 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx37 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx38 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx39 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.signalAmpSegmentUnitEx40 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.dtg_VRF_List = new Inst_Const.CustomTool.DataGridViewEx();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VRF_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.min = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.count = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.maxSA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.maxSF = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.System_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Comment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Lon = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelVRF.SuspendLayout();
            this.tableLayoutPanelSA.SuspendLayout();
            this.groupBox_Wiring.SuspendLayout();
            this.groupBox_Signal.SuspendLayout();
            this.panelSA.SuspendLayout();
            this.tsBtn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtg_SAList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtg_VRF_List)).BeginInit();
            this.SuspendLayout();
            // 
            // panelVRF
            // 
            this.panelVRF.BackColor = System.Drawing.Color.White;
            this.panelVRF.Controls.Add(this.label4);
            this.panelVRF.Controls.Add(this.dtg_VRF_List);
            this.panelVRF.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelVRF.Location = new System.Drawing.Point(20, 162);
            this.panelVRF.Margin = new System.Windows.Forms.Padding(4);
            this.panelVRF.Name = "panelVRF";
            this.panelVRF.Size = new System.Drawing.Size(411, 240);
            this.panelVRF.TabIndex = 14;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Arial", 9.0F);
            this.label4.Location = new System.Drawing.Point(43, 21);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(211, 21);
            this.label4.TabIndex = 46;
            this.label4.Text = "VRF Network System";
            // 
            // OKbtn
            // 
            this.OKbtn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("OKbtn.BackgroundImage")));
            this.OKbtn.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OKbtn.ForeColor = System.Drawing.Color.White;
            this.OKbtn.Location = new System.Drawing.Point(1164, 779);
            this.OKbtn.Margin = new System.Windows.Forms.Padding(4);
            this.OKbtn.Name = "OKbtn";
            this.OKbtn.Size = new System.Drawing.Size(100, 34);
            this.OKbtn.TabIndex = 32;
            this.OKbtn.Text = "OK";
            this.OKbtn.UseVisualStyleBackColor = true;
            this.OKbtn.Click += new System.EventHandler(this.OKbtn_Click);
            // 
            // Cancelbtn
            // 
            this.Cancelbtn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Cancelbtn.BackgroundImage")));
            this.Cancelbtn.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cancelbtn.ForeColor = System.Drawing.Color.White;
            this.Cancelbtn.Location = new System.Drawing.Point(1040, 779);
            this.Cancelbtn.Margin = new System.Windows.Forms.Padding(4);
            this.Cancelbtn.Name = "Cancelbtn";
            this.Cancelbtn.Size = new System.Drawing.Size(100, 34);
            this.Cancelbtn.TabIndex = 33;
            this.Cancelbtn.Text = "Cancel";
            this.Cancelbtn.UseVisualStyleBackColor = true;
            this.Cancelbtn.Click += new System.EventHandler(this.Cancelbtn_Click);
            // 
            // stsStrip
            // 
            this.stsStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.stsStrip.Location = new System.Drawing.Point(0, 869);
            this.stsStrip.Name = "stsStrip";
            this.stsStrip.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.stsStrip.Size = new System.Drawing.Size(1355, 22);
            this.stsStrip.TabIndex = 45;
            this.stsStrip.Text = "statusStrip1";
            // 
            // tableLayoutPanelSA
            // 
            this.tableLayoutPanelSA.AutoScroll = true;
            this.tableLayoutPanelSA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(188)))), ((int)(((byte)(205)))));
            this.tableLayoutPanelSA.ColumnCount = 1;
            this.tableLayoutPanelSA.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx1, 0, 0);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx2, 0, 1);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx3, 0, 2);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx4, 0, 3);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx5, 0, 4);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx6, 0, 5);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx7, 0, 6);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx8, 0, 7);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx9, 0, 8);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx10, 0, 9);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx11, 0, 10);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx12, 0, 11);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx13, 0, 12);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx14, 0, 13);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx15, 0, 14);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx16, 0, 15);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx17, 0, 16);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx18, 0, 17);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx19, 0, 18);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx20, 0, 19);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx21, 0, 20);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx22, 0, 21);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx23, 0, 22);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx24, 0, 23);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx25, 0, 24);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx26, 0, 25);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx27, 0, 26);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx28, 0, 27);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx29, 0, 28);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx30, 0, 29);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx31, 0, 30);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx32, 0, 31);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx33, 0, 32);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx34, 0, 33);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx35, 0, 34);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx36, 0, 35);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx37, 0, 36);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx38, 0, 37);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx39, 0, 38);
            this.tableLayoutPanelSA.Controls.Add(this.signalAmpSegmentUnitEx40, 0, 39);
            this.tableLayoutPanelSA.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tableLayoutPanelSA.Location = new System.Drawing.Point(441, 23);
            this.tableLayoutPanelSA.Margin = new System.Windows.Forms.Padding(4);
            this.tableLayoutPanelSA.Name = "tableLayoutPanelSA";
            this.tableLayoutPanelSA.RowCount = 40;
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanelSA.Size = new System.Drawing.Size(482, 720);
            this.tableLayoutPanelSA.TabIndex = 78;
            // 
            // groupBox_Wiring
            // 
            this.groupBox_Wiring.Controls.Add(this.groupBox_Signal);
            this.groupBox_Wiring.Controls.Add(this.RadioBtn_Parallel);
            this.groupBox_Wiring.Controls.Add(this.RadioBtn_Serial);
            this.groupBox_Wiring.Font = new System.Drawing.Font("Arial", 9F);
            this.groupBox_Wiring.Location = new System.Drawing.Point(20, 13);
            this.groupBox_Wiring.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox_Wiring.Name = "groupBox_Wiring";
            this.groupBox_Wiring.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox_Wiring.Size = new System.Drawing.Size(410, 134);
            this.groupBox_Wiring.TabIndex = 79;
            this.groupBox_Wiring.TabStop = false;
            this.groupBox_Wiring.Text = "Wiring Connection";
            // 
            // groupBox_Signal
            // 
            this.groupBox_Signal.Controls.Add(this.radioButton_Add);
            this.groupBox_Signal.Controls.Add(this.radioButton_Not);
            this.groupBox_Signal.Location = new System.Drawing.Point(180, 46);
            this.groupBox_Signal.Name = "groupBox_Signal";
            this.groupBox_Signal.Size = new System.Drawing.Size(216, 74);
            this.groupBox_Signal.TabIndex = 6;
            this.groupBox_Signal.TabStop = false;
            this.groupBox_Signal.Text = "Signal Amplifier";
            // 
            // radioButton_Add
            // 
            this.radioButton_Add.AutoSize = true;
            this.radioButton_Add.Location = new System.Drawing.Point(27, 48);
            this.radioButton_Add.Name = "radioButton_Add";
            this.radioButton_Add.Size = new System.Drawing.Size(54, 21);
            this.radioButton_Add.TabIndex = 1;
            this.radioButton_Add.Text = "Add";
            this.radioButton_Add.UseVisualStyleBackColor = true;
            // 
            // radioButton_Not
            // 
            this.radioButton_Not.AutoSize = true;
            this.radioButton_Not.Checked = true;
            this.radioButton_Not.Location = new System.Drawing.Point(27, 21);
            this.radioButton_Not.Name = "radioButton_Not";
            this.radioButton_Not.Size = new System.Drawing.Size(79, 21);
            this.radioButton_Not.TabIndex = 0;
            this.radioButton_Not.TabStop = true;
            this.radioButton_Not.Text = "Not add";
            this.radioButton_Not.UseVisualStyleBackColor = true;
            this.radioButton_Not.CheckedChanged += new System.EventHandler(this.radioButton_Not_CheckedChanged);
            // 
            // RadioBtn_Parallel
            // 
            this.RadioBtn_Parallel.AutoSize = true;
            this.RadioBtn_Parallel.Font = new System.Drawing.Font("Arial", 9F);
            this.RadioBtn_Parallel.Location = new System.Drawing.Point(208, 22);
            this.RadioBtn_Parallel.Margin = new System.Windows.Forms.Padding(4);
            this.RadioBtn_Parallel.Name = "RadioBtn_Parallel";
            this.RadioBtn_Parallel.Size = new System.Drawing.Size(77, 21);
            this.RadioBtn_Parallel.TabIndex = 5;
            this.RadioBtn_Parallel.Text = "Parallel";
            this.RadioBtn_Parallel.UseVisualStyleBackColor = true;
            // 
            // RadioBtn_Serial
            // 
            this.RadioBtn_Serial.AutoSize = true;
            this.RadioBtn_Serial.Checked = true;
            this.RadioBtn_Serial.Font = new System.Drawing.Font("Arial", 9F);
            this.RadioBtn_Serial.Location = new System.Drawing.Point(16, 22);
            this.RadioBtn_Serial.Margin = new System.Windows.Forms.Padding(4);
            this.RadioBtn_Serial.Name = "RadioBtn_Serial";
            this.RadioBtn_Serial.Size = new System.Drawing.Size(66, 21);
            this.RadioBtn_Serial.TabIndex = 4;
            this.RadioBtn_Serial.TabStop = true;
            this.RadioBtn_Serial.Text = "Serial";
            this.RadioBtn_Serial.UseVisualStyleBackColor = true;
            this.RadioBtn_Serial.CheckedChanged += new System.EventHandler(this.RadioBtn_Serial_CheckedChanged);
            // 
            // sortComboBox
            // 
            this.sortComboBox.BackColor = System.Drawing.SystemColors.Menu;
            this.sortComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sortComboBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.sortComboBox.FormattingEnabled = true;
            this.sortComboBox.Location = new System.Drawing.Point(935, 27);
            this.sortComboBox.Margin = new System.Windows.Forms.Padding(4);
            this.sortComboBox.Name = "sortComboBox";
            this.sortComboBox.Size = new System.Drawing.Size(249, 26);
            this.sortComboBox.TabIndex = 80;
            this.sortComboBox.SelectedIndexChanged += new System.EventHandler(this.sortComboBox_SelectedIndexChanged);
            // 
            // AutoConnectBtn
            // 
            this.AutoConnectBtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.AutoConnectBtn.Location = new System.Drawing.Point(1193, 27);
            this.AutoConnectBtn.Margin = new System.Windows.Forms.Padding(4);
            this.AutoConnectBtn.Name = "AutoConnectBtn";
            this.AutoConnectBtn.Size = new System.Drawing.Size(128, 28);
            this.AutoConnectBtn.TabIndex = 81;
            this.AutoConnectBtn.Text = "Auto Connect";
            this.AutoConnectBtn.UseVisualStyleBackColor = true;
            this.AutoConnectBtn.Click += new System.EventHandler(this.AutoConnectBtn_Click);
            // 
            // checkBoxConfirm
            // 
            this.checkBoxConfirm.Font = new System.Drawing.Font("Arial", 11F);
            this.checkBoxConfirm.Location = new System.Drawing.Point(456, 778);
            this.checkBoxConfirm.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxConfirm.Name = "checkBoxConfirm";
            this.checkBoxConfirm.Size = new System.Drawing.Size(532, 38);
            this.checkBoxConfirm.TabIndex = 82;
            this.checkBoxConfirm.Text = "The wiring length of each Signal Amplifier is less 500m.";
            this.checkBoxConfirm.UseVisualStyleBackColor = true;
            // 
            // panelSA
            // 
            this.panelSA.BackColor = System.Drawing.Color.White;
            this.panelSA.Controls.Add(this.SA_ListDown);
            this.panelSA.Controls.Add(this.SA_ListUp);
            this.panelSA.Controls.Add(this.dtg_SAList);
            this.panelSA.Controls.Add(this.lbl_SA_Name);
            this.panelSA.Controls.Add(this.label9);
            this.panelSA.Controls.Add(this.tsBtn);
            this.panelSA.Location = new System.Drawing.Point(20, 401);
            this.panelSA.Name = "panelSA";
            this.panelSA.Size = new System.Drawing.Size(411, 340);
            this.panelSA.TabIndex = 83;
            // 
            // SA_ListDown
            // 
            this.SA_ListDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("SA_ListDown.BackgroundImage")));
            this.SA_ListDown.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.SA_ListDown.Location = new System.Drawing.Point(359, 62);
            this.SA_ListDown.Margin = new System.Windows.Forms.Padding(4);
            this.SA_ListDown.Name = "SA_ListDown";
            this.SA_ListDown.Size = new System.Drawing.Size(37, 31);
            this.SA_ListDown.TabIndex = 59;
            this.SA_ListDown.UseVisualStyleBackColor = true;
            this.SA_ListDown.Click += new System.EventHandler(this.SA_ListDown_Click);
            // 
            // SA_ListUp
            // 
            this.SA_ListUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("SA_ListUp.BackgroundImage")));
            this.SA_ListUp.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.SA_ListUp.Location = new System.Drawing.Point(322, 62);
            this.SA_ListUp.Margin = new System.Windows.Forms.Padding(4);
            this.SA_ListUp.Name = "SA_ListUp";
            this.SA_ListUp.Size = new System.Drawing.Size(39, 31);
            this.SA_ListUp.TabIndex = 58;
            this.SA_ListUp.UseVisualStyleBackColor = true;
            this.SA_ListUp.Click += new System.EventHandler(this.SA_ListUp_Click);
            // 
            // lbl_SA_Name
            // 
            this.lbl_SA_Name.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lbl_SA_Name.Location = new System.Drawing.Point(32, 37);
            this.lbl_SA_Name.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_SA_Name.Name = "lbl_SA_Name";
            this.lbl_SA_Name.Size = new System.Drawing.Size(211, 21);
            this.lbl_SA_Name.TabIndex = 54;
            this.lbl_SA_Name.Text = "XXXXXXX";
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Arial", 9.0F);
            this.label9.Location = new System.Drawing.Point(32, 15);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(211, 21);
            this.label9.TabIndex = 53;
            this.label9.Text = "Signal Amplifier";
            // 
            // tsBtn
            // 
            this.tsBtn.Dock = System.Windows.Forms.DockStyle.None;
            this.tsBtn.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsBtn.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtn_Add,
            this.tsBtn_Del});
            this.tsBtn.Location = new System.Drawing.Point(94, 62);
            this.tsBtn.Name = "tsBtn";
            this.tsBtn.Size = new System.Drawing.Size(58, 25);
            this.tsBtn.TabIndex = 52;
            // 
            // tsBtn_Add
            // 
            this.tsBtn_Add.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Add.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_Add.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_Add.Name = "tsBtn_Add";
            this.tsBtn_Add.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Add.Text = "Add Indoor";
            this.tsBtn_Add.ToolTipText = "Add indoor";
            this.tsBtn_Add.Click += new System.EventHandler(this.tsBtn_Click);
            // 
            // tsBtn_Del
            // 
            this.tsBtn_Del.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtn_Del.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_Del.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_Del.Name = "tsBtn_Del";
            this.tsBtn_Del.Size = new System.Drawing.Size(23, 22);
            this.tsBtn_Del.Text = "Delete indoor";
            this.tsBtn_Del.ToolTipText = "Delete indoor";
            this.tsBtn_Del.Click += new System.EventHandler(this.tsBtn_Click);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // multiSelectTreeview1
            // 
            this.multiSelectTreeview1.AllowDrop = true;
            this.multiSelectTreeview1.bSerial = false;
            this.multiSelectTreeview1.bTransDivide = false;
            this.multiSelectTreeview1.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.multiSelectTreeview1.Location = new System.Drawing.Point(935, 70);
            this.multiSelectTreeview1.Name = "multiSelectTreeview1";
            this.multiSelectTreeview1.Size = new System.Drawing.Size(386, 672);
            this.multiSelectTreeview1.TabIndex = 84;
            // 
            // dtg_SAList
            // 
            this.dtg_SAList.AllowUserToAddRows = false;
            this.dtg_SAList.AllowUserToDeleteRows = false;
            this.dtg_SAList.AllowUserToResizeColumns = false;
            this.dtg_SAList.AllowUserToResizeRows = false;
            this.dtg_SAList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtg_SAList.AutoFocusOut = true;
            this.dtg_SAList.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle17.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle17.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle17.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle17.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dtg_SAList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle17;
            this.dtg_SAList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dtg_SAList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn3,
            this.SystemName,
            this.SA_Comment});
            this.dtg_SAList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dtg_SAList.EnableHeadersVisualStyles = false;
            this.dtg_SAList.IsSetColor = true;
            this.dtg_SAList.Location = new System.Drawing.Point(15, 111);
            this.dtg_SAList.Margin = new System.Windows.Forms.Padding(4);
            this.dtg_SAList.Name = "dtg_SAList";
            this.dtg_SAList.RowHeadersVisible = false;
            this.dtg_SAList.RowTemplate.Height = 21;
            this.dtg_SAList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dtg_SAList.Size = new System.Drawing.Size(381, 214);
            this.dtg_SAList.TabIndex = 55;
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewCellStyle18.BackColor = System.Drawing.Color.White;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle18;
            this.dataGridViewTextBoxColumn3.HeaderText = "";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn3.Width = 26;
            // 
            // SystemName
            // 
            this.SystemName.HeaderText = "System Name";
            this.SystemName.Name = "SystemName";
            this.SystemName.Width = 140;
            // 
            // SA_Comment
            // 
            this.SA_Comment.HeaderText = "Comment";
            this.SA_Comment.Name = "SA_Comment";
            // 
            // signalAmpSegmentUnitEx1
            // 
            this.signalAmpSegmentUnitEx1.bNotAdd = false;
            this.signalAmpSegmentUnitEx1.bSerial = false;
            this.signalAmpSegmentUnitEx1.bTransDivide = false;
            this.signalAmpSegmentUnitEx1.DivideIndex = 0;
            this.signalAmpSegmentUnitEx1.DvSaNode = null;
            this.signalAmpSegmentUnitEx1.EtcCount = 0;
            this.signalAmpSegmentUnitEx1.IndoorCount = 0;
            this.signalAmpSegmentUnitEx1.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx1.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx1.IsResize = false;
            this.signalAmpSegmentUnitEx1.Location = new System.Drawing.Point(4, 4);
            this.signalAmpSegmentUnitEx1.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx1.Name = "signalAmpSegmentUnitEx1";
            this.signalAmpSegmentUnitEx1.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx1.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx1.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx1.SignalAmpName = null;
            this.signalAmpSegmentUnitEx1.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx1.SumCount = 0;
            this.signalAmpSegmentUnitEx1.TabIndex = 0;
            this.signalAmpSegmentUnitEx1.tnMove = null;
            this.signalAmpSegmentUnitEx1.VrfIndex = 0;
            this.signalAmpSegmentUnitEx1.Load += new System.EventHandler(this.signalAmpSegmentUnitEx1_Load);
            // 
            // signalAmpSegmentUnitEx2
            // 
            this.signalAmpSegmentUnitEx2.bNotAdd = false;
            this.signalAmpSegmentUnitEx2.bSerial = false;
            this.signalAmpSegmentUnitEx2.bTransDivide = false;
            this.signalAmpSegmentUnitEx2.DivideIndex = 0;
            this.signalAmpSegmentUnitEx2.DvSaNode = null;
            this.signalAmpSegmentUnitEx2.EtcCount = 0;
            this.signalAmpSegmentUnitEx2.IndoorCount = 0;
            this.signalAmpSegmentUnitEx2.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx2.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx2.IsResize = false;
            this.signalAmpSegmentUnitEx2.Location = new System.Drawing.Point(4, 244);
            this.signalAmpSegmentUnitEx2.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx2.Name = "signalAmpSegmentUnitEx2";
            this.signalAmpSegmentUnitEx2.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx2.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx2.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx2.SignalAmpName = null;
            this.signalAmpSegmentUnitEx2.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx2.SumCount = 0;
            this.signalAmpSegmentUnitEx2.TabIndex = 1;
            this.signalAmpSegmentUnitEx2.tnMove = null;
            this.signalAmpSegmentUnitEx2.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx3
            // 
            this.signalAmpSegmentUnitEx3.bNotAdd = false;
            this.signalAmpSegmentUnitEx3.bSerial = false;
            this.signalAmpSegmentUnitEx3.bTransDivide = false;
            this.signalAmpSegmentUnitEx3.DivideIndex = 0;
            this.signalAmpSegmentUnitEx3.DvSaNode = null;
            this.signalAmpSegmentUnitEx3.EtcCount = 0;
            this.signalAmpSegmentUnitEx3.IndoorCount = 0;
            this.signalAmpSegmentUnitEx3.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx3.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx3.IsResize = false;
            this.signalAmpSegmentUnitEx3.Location = new System.Drawing.Point(4, 484);
            this.signalAmpSegmentUnitEx3.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx3.Name = "signalAmpSegmentUnitEx3";
            this.signalAmpSegmentUnitEx3.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx3.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx3.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx3.SignalAmpName = null;
            this.signalAmpSegmentUnitEx3.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx3.SumCount = 0;
            this.signalAmpSegmentUnitEx3.TabIndex = 2;
            this.signalAmpSegmentUnitEx3.tnMove = null;
            this.signalAmpSegmentUnitEx3.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx4
            // 
            this.signalAmpSegmentUnitEx4.bNotAdd = false;
            this.signalAmpSegmentUnitEx4.bSerial = false;
            this.signalAmpSegmentUnitEx4.bTransDivide = false;
            this.signalAmpSegmentUnitEx4.DivideIndex = 0;
            this.signalAmpSegmentUnitEx4.DvSaNode = null;
            this.signalAmpSegmentUnitEx4.EtcCount = 0;
            this.signalAmpSegmentUnitEx4.IndoorCount = 0;
            this.signalAmpSegmentUnitEx4.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx4.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx4.IsResize = false;
            this.signalAmpSegmentUnitEx4.Location = new System.Drawing.Point(4, 724);
            this.signalAmpSegmentUnitEx4.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx4.Name = "signalAmpSegmentUnitEx4";
            this.signalAmpSegmentUnitEx4.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx4.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx4.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx4.SignalAmpName = null;
            this.signalAmpSegmentUnitEx4.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx4.SumCount = 0;
            this.signalAmpSegmentUnitEx4.TabIndex = 3;
            this.signalAmpSegmentUnitEx4.tnMove = null;
            this.signalAmpSegmentUnitEx4.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx5
            // 
            this.signalAmpSegmentUnitEx5.bNotAdd = false;
            this.signalAmpSegmentUnitEx5.bSerial = false;
            this.signalAmpSegmentUnitEx5.bTransDivide = false;
            this.signalAmpSegmentUnitEx5.DivideIndex = 0;
            this.signalAmpSegmentUnitEx5.DvSaNode = null;
            this.signalAmpSegmentUnitEx5.EtcCount = 0;
            this.signalAmpSegmentUnitEx5.IndoorCount = 0;
            this.signalAmpSegmentUnitEx5.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx5.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx5.IsResize = false;
            this.signalAmpSegmentUnitEx5.Location = new System.Drawing.Point(4, 964);
            this.signalAmpSegmentUnitEx5.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx5.Name = "signalAmpSegmentUnitEx5";
            this.signalAmpSegmentUnitEx5.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx5.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx5.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx5.SignalAmpName = null;
            this.signalAmpSegmentUnitEx5.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx5.SumCount = 0;
            this.signalAmpSegmentUnitEx5.TabIndex = 4;
            this.signalAmpSegmentUnitEx5.tnMove = null;
            this.signalAmpSegmentUnitEx5.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx6
            // 
            this.signalAmpSegmentUnitEx6.bNotAdd = false;
            this.signalAmpSegmentUnitEx6.bSerial = false;
            this.signalAmpSegmentUnitEx6.bTransDivide = false;
            this.signalAmpSegmentUnitEx6.DivideIndex = 0;
            this.signalAmpSegmentUnitEx6.DvSaNode = null;
            this.signalAmpSegmentUnitEx6.EtcCount = 0;
            this.signalAmpSegmentUnitEx6.IndoorCount = 0;
            this.signalAmpSegmentUnitEx6.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx6.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx6.IsResize = false;
            this.signalAmpSegmentUnitEx6.Location = new System.Drawing.Point(4, 1204);
            this.signalAmpSegmentUnitEx6.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx6.Name = "signalAmpSegmentUnitEx6";
            this.signalAmpSegmentUnitEx6.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx6.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx6.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx6.SignalAmpName = null;
            this.signalAmpSegmentUnitEx6.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx6.SumCount = 0;
            this.signalAmpSegmentUnitEx6.TabIndex = 5;
            this.signalAmpSegmentUnitEx6.tnMove = null;
            this.signalAmpSegmentUnitEx6.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx7
            // 
            this.signalAmpSegmentUnitEx7.bNotAdd = false;
            this.signalAmpSegmentUnitEx7.bSerial = false;
            this.signalAmpSegmentUnitEx7.bTransDivide = false;
            this.signalAmpSegmentUnitEx7.DivideIndex = 0;
            this.signalAmpSegmentUnitEx7.DvSaNode = null;
            this.signalAmpSegmentUnitEx7.EtcCount = 0;
            this.signalAmpSegmentUnitEx7.IndoorCount = 0;
            this.signalAmpSegmentUnitEx7.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx7.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx7.IsResize = false;
            this.signalAmpSegmentUnitEx7.Location = new System.Drawing.Point(4, 1444);
            this.signalAmpSegmentUnitEx7.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx7.Name = "signalAmpSegmentUnitEx7";
            this.signalAmpSegmentUnitEx7.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx7.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx7.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx7.SignalAmpName = null;
            this.signalAmpSegmentUnitEx7.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx7.SumCount = 0;
            this.signalAmpSegmentUnitEx7.TabIndex = 6;
            this.signalAmpSegmentUnitEx7.tnMove = null;
            this.signalAmpSegmentUnitEx7.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx8
            // 
            this.signalAmpSegmentUnitEx8.bNotAdd = false;
            this.signalAmpSegmentUnitEx8.bSerial = false;
            this.signalAmpSegmentUnitEx8.bTransDivide = false;
            this.signalAmpSegmentUnitEx8.DivideIndex = 0;
            this.signalAmpSegmentUnitEx8.DvSaNode = null;
            this.signalAmpSegmentUnitEx8.EtcCount = 0;
            this.signalAmpSegmentUnitEx8.IndoorCount = 0;
            this.signalAmpSegmentUnitEx8.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx8.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx8.IsResize = false;
            this.signalAmpSegmentUnitEx8.Location = new System.Drawing.Point(4, 1684);
            this.signalAmpSegmentUnitEx8.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx8.Name = "signalAmpSegmentUnitEx8";
            this.signalAmpSegmentUnitEx8.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx8.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx8.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx8.SignalAmpName = null;
            this.signalAmpSegmentUnitEx8.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx8.SumCount = 0;
            this.signalAmpSegmentUnitEx8.TabIndex = 7;
            this.signalAmpSegmentUnitEx8.tnMove = null;
            this.signalAmpSegmentUnitEx8.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx9
            // 
            this.signalAmpSegmentUnitEx9.bNotAdd = false;
            this.signalAmpSegmentUnitEx9.bSerial = false;
            this.signalAmpSegmentUnitEx9.bTransDivide = false;
            this.signalAmpSegmentUnitEx9.DivideIndex = 0;
            this.signalAmpSegmentUnitEx9.DvSaNode = null;
            this.signalAmpSegmentUnitEx9.EtcCount = 0;
            this.signalAmpSegmentUnitEx9.IndoorCount = 0;
            this.signalAmpSegmentUnitEx9.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx9.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx9.IsResize = false;
            this.signalAmpSegmentUnitEx9.Location = new System.Drawing.Point(4, 1924);
            this.signalAmpSegmentUnitEx9.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx9.Name = "signalAmpSegmentUnitEx9";
            this.signalAmpSegmentUnitEx9.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx9.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx9.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx9.SignalAmpName = null;
            this.signalAmpSegmentUnitEx9.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx9.SumCount = 0;
            this.signalAmpSegmentUnitEx9.TabIndex = 8;
            this.signalAmpSegmentUnitEx9.tnMove = null;
            this.signalAmpSegmentUnitEx9.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx10
            // 
            this.signalAmpSegmentUnitEx10.bNotAdd = false;
            this.signalAmpSegmentUnitEx10.bSerial = false;
            this.signalAmpSegmentUnitEx10.bTransDivide = false;
            this.signalAmpSegmentUnitEx10.DivideIndex = 0;
            this.signalAmpSegmentUnitEx10.DvSaNode = null;
            this.signalAmpSegmentUnitEx10.EtcCount = 0;
            this.signalAmpSegmentUnitEx10.IndoorCount = 0;
            this.signalAmpSegmentUnitEx10.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx10.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx10.IsResize = false;
            this.signalAmpSegmentUnitEx10.Location = new System.Drawing.Point(4, 2164);
            this.signalAmpSegmentUnitEx10.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx10.Name = "signalAmpSegmentUnitEx10";
            this.signalAmpSegmentUnitEx10.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx10.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx10.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx10.SignalAmpName = null;
            this.signalAmpSegmentUnitEx10.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx10.SumCount = 0;
            this.signalAmpSegmentUnitEx10.TabIndex = 9;
            this.signalAmpSegmentUnitEx10.tnMove = null;
            this.signalAmpSegmentUnitEx10.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx11
            // 
            this.signalAmpSegmentUnitEx11.bNotAdd = false;
            this.signalAmpSegmentUnitEx11.bSerial = false;
            this.signalAmpSegmentUnitEx11.bTransDivide = false;
            this.signalAmpSegmentUnitEx11.DivideIndex = 0;
            this.signalAmpSegmentUnitEx11.DvSaNode = null;
            this.signalAmpSegmentUnitEx11.EtcCount = 0;
            this.signalAmpSegmentUnitEx11.IndoorCount = 0;
            this.signalAmpSegmentUnitEx11.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx11.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx11.IsResize = false;
            this.signalAmpSegmentUnitEx11.Location = new System.Drawing.Point(4, 2404);
            this.signalAmpSegmentUnitEx11.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx11.Name = "signalAmpSegmentUnitEx11";
            this.signalAmpSegmentUnitEx11.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx11.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx11.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx11.SignalAmpName = null;
            this.signalAmpSegmentUnitEx11.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx11.SumCount = 0;
            this.signalAmpSegmentUnitEx11.TabIndex = 10;
            this.signalAmpSegmentUnitEx11.tnMove = null;
            this.signalAmpSegmentUnitEx11.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx12
            // 
            this.signalAmpSegmentUnitEx12.bNotAdd = false;
            this.signalAmpSegmentUnitEx12.bSerial = false;
            this.signalAmpSegmentUnitEx12.bTransDivide = false;
            this.signalAmpSegmentUnitEx12.DivideIndex = 0;
            this.signalAmpSegmentUnitEx12.DvSaNode = null;
            this.signalAmpSegmentUnitEx12.EtcCount = 0;
            this.signalAmpSegmentUnitEx12.IndoorCount = 0;
            this.signalAmpSegmentUnitEx12.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx12.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx12.IsResize = false;
            this.signalAmpSegmentUnitEx12.Location = new System.Drawing.Point(4, 2644);
            this.signalAmpSegmentUnitEx12.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx12.Name = "signalAmpSegmentUnitEx12";
            this.signalAmpSegmentUnitEx12.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx12.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx12.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx12.SignalAmpName = null;
            this.signalAmpSegmentUnitEx12.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx12.SumCount = 0;
            this.signalAmpSegmentUnitEx12.TabIndex = 11;
            this.signalAmpSegmentUnitEx12.tnMove = null;
            this.signalAmpSegmentUnitEx12.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx13
            // 
            this.signalAmpSegmentUnitEx13.bNotAdd = false;
            this.signalAmpSegmentUnitEx13.bSerial = false;
            this.signalAmpSegmentUnitEx13.bTransDivide = false;
            this.signalAmpSegmentUnitEx13.DivideIndex = 0;
            this.signalAmpSegmentUnitEx13.DvSaNode = null;
            this.signalAmpSegmentUnitEx13.EtcCount = 0;
            this.signalAmpSegmentUnitEx13.IndoorCount = 0;
            this.signalAmpSegmentUnitEx13.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx13.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx13.IsResize = false;
            this.signalAmpSegmentUnitEx13.Location = new System.Drawing.Point(4, 2884);
            this.signalAmpSegmentUnitEx13.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx13.Name = "signalAmpSegmentUnitEx13";
            this.signalAmpSegmentUnitEx13.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx13.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx13.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx13.SignalAmpName = null;
            this.signalAmpSegmentUnitEx13.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx13.SumCount = 0;
            this.signalAmpSegmentUnitEx13.TabIndex = 12;
            this.signalAmpSegmentUnitEx13.tnMove = null;
            this.signalAmpSegmentUnitEx13.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx14
            // 
            this.signalAmpSegmentUnitEx14.bNotAdd = false;
            this.signalAmpSegmentUnitEx14.bSerial = false;
            this.signalAmpSegmentUnitEx14.bTransDivide = false;
            this.signalAmpSegmentUnitEx14.DivideIndex = 0;
            this.signalAmpSegmentUnitEx14.DvSaNode = null;
            this.signalAmpSegmentUnitEx14.EtcCount = 0;
            this.signalAmpSegmentUnitEx14.IndoorCount = 0;
            this.signalAmpSegmentUnitEx14.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx14.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx14.IsResize = false;
            this.signalAmpSegmentUnitEx14.Location = new System.Drawing.Point(4, 3124);
            this.signalAmpSegmentUnitEx14.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx14.Name = "signalAmpSegmentUnitEx14";
            this.signalAmpSegmentUnitEx14.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx14.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx14.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx14.SignalAmpName = null;
            this.signalAmpSegmentUnitEx14.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx14.SumCount = 0;
            this.signalAmpSegmentUnitEx14.TabIndex = 13;
            this.signalAmpSegmentUnitEx14.tnMove = null;
            this.signalAmpSegmentUnitEx14.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx15
            // 
            this.signalAmpSegmentUnitEx15.bNotAdd = false;
            this.signalAmpSegmentUnitEx15.bSerial = false;
            this.signalAmpSegmentUnitEx15.bTransDivide = false;
            this.signalAmpSegmentUnitEx15.DivideIndex = 0;
            this.signalAmpSegmentUnitEx15.DvSaNode = null;
            this.signalAmpSegmentUnitEx15.EtcCount = 0;
            this.signalAmpSegmentUnitEx15.IndoorCount = 0;
            this.signalAmpSegmentUnitEx15.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx15.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx15.IsResize = false;
            this.signalAmpSegmentUnitEx15.Location = new System.Drawing.Point(4, 3364);
            this.signalAmpSegmentUnitEx15.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx15.Name = "signalAmpSegmentUnitEx15";
            this.signalAmpSegmentUnitEx15.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx15.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx15.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx15.SignalAmpName = null;
            this.signalAmpSegmentUnitEx15.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx15.SumCount = 0;
            this.signalAmpSegmentUnitEx15.TabIndex = 14;
            this.signalAmpSegmentUnitEx15.tnMove = null;
            this.signalAmpSegmentUnitEx15.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx16
            // 
            this.signalAmpSegmentUnitEx16.bNotAdd = false;
            this.signalAmpSegmentUnitEx16.bSerial = false;
            this.signalAmpSegmentUnitEx16.bTransDivide = false;
            this.signalAmpSegmentUnitEx16.DivideIndex = 0;
            this.signalAmpSegmentUnitEx16.DvSaNode = null;
            this.signalAmpSegmentUnitEx16.EtcCount = 0;
            this.signalAmpSegmentUnitEx16.IndoorCount = 0;
            this.signalAmpSegmentUnitEx16.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx16.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx16.IsResize = false;
            this.signalAmpSegmentUnitEx16.Location = new System.Drawing.Point(4, 3604);
            this.signalAmpSegmentUnitEx16.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx16.Name = "signalAmpSegmentUnitEx16";
            this.signalAmpSegmentUnitEx16.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx16.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx16.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx16.SignalAmpName = null;
            this.signalAmpSegmentUnitEx16.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx16.SumCount = 0;
            this.signalAmpSegmentUnitEx16.TabIndex = 15;
            this.signalAmpSegmentUnitEx16.tnMove = null;
            this.signalAmpSegmentUnitEx16.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx17
            // 
            this.signalAmpSegmentUnitEx17.bNotAdd = false;
            this.signalAmpSegmentUnitEx17.bSerial = false;
            this.signalAmpSegmentUnitEx17.bTransDivide = false;
            this.signalAmpSegmentUnitEx17.DivideIndex = 0;
            this.signalAmpSegmentUnitEx17.DvSaNode = null;
            this.signalAmpSegmentUnitEx17.EtcCount = 0;
            this.signalAmpSegmentUnitEx17.IndoorCount = 0;
            this.signalAmpSegmentUnitEx17.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx17.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx17.IsResize = false;
            this.signalAmpSegmentUnitEx17.Location = new System.Drawing.Point(4, 3844);
            this.signalAmpSegmentUnitEx17.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx17.Name = "signalAmpSegmentUnitEx17";
            this.signalAmpSegmentUnitEx17.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx17.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx17.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx17.SignalAmpName = null;
            this.signalAmpSegmentUnitEx17.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx17.SumCount = 0;
            this.signalAmpSegmentUnitEx17.TabIndex = 16;
            this.signalAmpSegmentUnitEx17.tnMove = null;
            this.signalAmpSegmentUnitEx17.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx18
            // 
            this.signalAmpSegmentUnitEx18.bNotAdd = false;
            this.signalAmpSegmentUnitEx18.bSerial = false;
            this.signalAmpSegmentUnitEx18.bTransDivide = false;
            this.signalAmpSegmentUnitEx18.DivideIndex = 0;
            this.signalAmpSegmentUnitEx18.DvSaNode = null;
            this.signalAmpSegmentUnitEx18.EtcCount = 0;
            this.signalAmpSegmentUnitEx18.IndoorCount = 0;
            this.signalAmpSegmentUnitEx18.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx18.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx18.IsResize = false;
            this.signalAmpSegmentUnitEx18.Location = new System.Drawing.Point(4, 4084);
            this.signalAmpSegmentUnitEx18.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx18.Name = "signalAmpSegmentUnitEx18";
            this.signalAmpSegmentUnitEx18.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx18.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx18.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx18.SignalAmpName = null;
            this.signalAmpSegmentUnitEx18.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx18.SumCount = 0;
            this.signalAmpSegmentUnitEx18.TabIndex = 17;
            this.signalAmpSegmentUnitEx18.tnMove = null;
            this.signalAmpSegmentUnitEx18.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx19
            // 
            this.signalAmpSegmentUnitEx19.bNotAdd = false;
            this.signalAmpSegmentUnitEx19.bSerial = false;
            this.signalAmpSegmentUnitEx19.bTransDivide = false;
            this.signalAmpSegmentUnitEx19.DivideIndex = 0;
            this.signalAmpSegmentUnitEx19.DvSaNode = null;
            this.signalAmpSegmentUnitEx19.EtcCount = 0;
            this.signalAmpSegmentUnitEx19.IndoorCount = 0;
            this.signalAmpSegmentUnitEx19.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx19.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx19.IsResize = false;
            this.signalAmpSegmentUnitEx19.Location = new System.Drawing.Point(4, 4324);
            this.signalAmpSegmentUnitEx19.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx19.Name = "signalAmpSegmentUnitEx19";
            this.signalAmpSegmentUnitEx19.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx19.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx19.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx19.SignalAmpName = null;
            this.signalAmpSegmentUnitEx19.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx19.SumCount = 0;
            this.signalAmpSegmentUnitEx19.TabIndex = 18;
            this.signalAmpSegmentUnitEx19.tnMove = null;
            this.signalAmpSegmentUnitEx19.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx20
            // 
            this.signalAmpSegmentUnitEx20.bNotAdd = false;
            this.signalAmpSegmentUnitEx20.bSerial = false;
            this.signalAmpSegmentUnitEx20.bTransDivide = false;
            this.signalAmpSegmentUnitEx20.DivideIndex = 0;
            this.signalAmpSegmentUnitEx20.DvSaNode = null;
            this.signalAmpSegmentUnitEx20.EtcCount = 0;
            this.signalAmpSegmentUnitEx20.IndoorCount = 0;
            this.signalAmpSegmentUnitEx20.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx20.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx20.IsResize = false;
            this.signalAmpSegmentUnitEx20.Location = new System.Drawing.Point(4, 4564);
            this.signalAmpSegmentUnitEx20.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx20.Name = "signalAmpSegmentUnitEx20";
            this.signalAmpSegmentUnitEx20.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx20.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx20.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx20.SignalAmpName = null;
            this.signalAmpSegmentUnitEx20.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx20.SumCount = 0;
            this.signalAmpSegmentUnitEx20.TabIndex = 19;
            this.signalAmpSegmentUnitEx20.tnMove = null;
            this.signalAmpSegmentUnitEx20.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx21
            // 
            this.signalAmpSegmentUnitEx21.bNotAdd = false;
            this.signalAmpSegmentUnitEx21.bSerial = false;
            this.signalAmpSegmentUnitEx21.bTransDivide = false;
            this.signalAmpSegmentUnitEx21.DivideIndex = 0;
            this.signalAmpSegmentUnitEx21.DvSaNode = null;
            this.signalAmpSegmentUnitEx21.EtcCount = 0;
            this.signalAmpSegmentUnitEx21.IndoorCount = 0;
            this.signalAmpSegmentUnitEx21.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx21.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx21.IsResize = false;
            this.signalAmpSegmentUnitEx21.Location = new System.Drawing.Point(4, 4804);
            this.signalAmpSegmentUnitEx21.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx21.Name = "signalAmpSegmentUnitEx21";
            this.signalAmpSegmentUnitEx21.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx21.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx21.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx21.SignalAmpName = null;
            this.signalAmpSegmentUnitEx21.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx21.SumCount = 0;
            this.signalAmpSegmentUnitEx21.TabIndex = 20;
            this.signalAmpSegmentUnitEx21.tnMove = null;
            this.signalAmpSegmentUnitEx21.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx22
            // 
            this.signalAmpSegmentUnitEx22.bNotAdd = false;
            this.signalAmpSegmentUnitEx22.bSerial = false;
            this.signalAmpSegmentUnitEx22.bTransDivide = false;
            this.signalAmpSegmentUnitEx22.DivideIndex = 0;
            this.signalAmpSegmentUnitEx22.DvSaNode = null;
            this.signalAmpSegmentUnitEx22.EtcCount = 0;
            this.signalAmpSegmentUnitEx22.IndoorCount = 0;
            this.signalAmpSegmentUnitEx22.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx22.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx22.IsResize = false;
            this.signalAmpSegmentUnitEx22.Location = new System.Drawing.Point(4, 5044);
            this.signalAmpSegmentUnitEx22.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx22.Name = "signalAmpSegmentUnitEx22";
            this.signalAmpSegmentUnitEx22.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx22.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx22.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx22.SignalAmpName = null;
            this.signalAmpSegmentUnitEx22.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx22.SumCount = 0;
            this.signalAmpSegmentUnitEx22.TabIndex = 21;
            this.signalAmpSegmentUnitEx22.tnMove = null;
            this.signalAmpSegmentUnitEx22.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx23
            // 
            this.signalAmpSegmentUnitEx23.bNotAdd = false;
            this.signalAmpSegmentUnitEx23.bSerial = false;
            this.signalAmpSegmentUnitEx23.bTransDivide = false;
            this.signalAmpSegmentUnitEx23.DivideIndex = 0;
            this.signalAmpSegmentUnitEx23.DvSaNode = null;
            this.signalAmpSegmentUnitEx23.EtcCount = 0;
            this.signalAmpSegmentUnitEx23.IndoorCount = 0;
            this.signalAmpSegmentUnitEx23.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx23.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx23.IsResize = false;
            this.signalAmpSegmentUnitEx23.Location = new System.Drawing.Point(4, 5284);
            this.signalAmpSegmentUnitEx23.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx23.Name = "signalAmpSegmentUnitEx23";
            this.signalAmpSegmentUnitEx23.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx23.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx23.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx23.SignalAmpName = null;
            this.signalAmpSegmentUnitEx23.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx23.SumCount = 0;
            this.signalAmpSegmentUnitEx23.TabIndex = 22;
            this.signalAmpSegmentUnitEx23.tnMove = null;
            this.signalAmpSegmentUnitEx23.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx24
            // 
            this.signalAmpSegmentUnitEx24.bNotAdd = false;
            this.signalAmpSegmentUnitEx24.bSerial = false;
            this.signalAmpSegmentUnitEx24.bTransDivide = false;
            this.signalAmpSegmentUnitEx24.DivideIndex = 0;
            this.signalAmpSegmentUnitEx24.DvSaNode = null;
            this.signalAmpSegmentUnitEx24.EtcCount = 0;
            this.signalAmpSegmentUnitEx24.IndoorCount = 0;
            this.signalAmpSegmentUnitEx24.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx24.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx24.IsResize = false;
            this.signalAmpSegmentUnitEx24.Location = new System.Drawing.Point(4, 5524);
            this.signalAmpSegmentUnitEx24.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx24.Name = "signalAmpSegmentUnitEx24";
            this.signalAmpSegmentUnitEx24.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx24.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx24.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx24.SignalAmpName = null;
            this.signalAmpSegmentUnitEx24.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx24.SumCount = 0;
            this.signalAmpSegmentUnitEx24.TabIndex = 23;
            this.signalAmpSegmentUnitEx24.tnMove = null;
            this.signalAmpSegmentUnitEx24.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx25
            // 
            this.signalAmpSegmentUnitEx25.bNotAdd = false;
            this.signalAmpSegmentUnitEx25.bSerial = false;
            this.signalAmpSegmentUnitEx25.bTransDivide = false;
            this.signalAmpSegmentUnitEx25.DivideIndex = 0;
            this.signalAmpSegmentUnitEx25.DvSaNode = null;
            this.signalAmpSegmentUnitEx25.EtcCount = 0;
            this.signalAmpSegmentUnitEx25.IndoorCount = 0;
            this.signalAmpSegmentUnitEx25.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx25.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx25.IsResize = false;
            this.signalAmpSegmentUnitEx25.Location = new System.Drawing.Point(4, 5764);
            this.signalAmpSegmentUnitEx25.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx25.Name = "signalAmpSegmentUnitEx25";
            this.signalAmpSegmentUnitEx25.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx25.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx25.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx25.SignalAmpName = null;
            this.signalAmpSegmentUnitEx25.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx25.SumCount = 0;
            this.signalAmpSegmentUnitEx25.TabIndex = 24;
            this.signalAmpSegmentUnitEx25.tnMove = null;
            this.signalAmpSegmentUnitEx25.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx26
            // 
            this.signalAmpSegmentUnitEx26.bNotAdd = false;
            this.signalAmpSegmentUnitEx26.bSerial = false;
            this.signalAmpSegmentUnitEx26.bTransDivide = false;
            this.signalAmpSegmentUnitEx26.DivideIndex = 0;
            this.signalAmpSegmentUnitEx26.DvSaNode = null;
            this.signalAmpSegmentUnitEx26.EtcCount = 0;
            this.signalAmpSegmentUnitEx26.IndoorCount = 0;
            this.signalAmpSegmentUnitEx26.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx26.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx26.IsResize = false;
            this.signalAmpSegmentUnitEx26.Location = new System.Drawing.Point(4, 6004);
            this.signalAmpSegmentUnitEx26.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx26.Name = "signalAmpSegmentUnitEx26";
            this.signalAmpSegmentUnitEx26.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx26.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx26.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx26.SignalAmpName = null;
            this.signalAmpSegmentUnitEx26.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx26.SumCount = 0;
            this.signalAmpSegmentUnitEx26.TabIndex = 25;
            this.signalAmpSegmentUnitEx26.tnMove = null;
            this.signalAmpSegmentUnitEx26.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx27
            // 
            this.signalAmpSegmentUnitEx27.bNotAdd = false;
            this.signalAmpSegmentUnitEx27.bSerial = false;
            this.signalAmpSegmentUnitEx27.bTransDivide = false;
            this.signalAmpSegmentUnitEx27.DivideIndex = 0;
            this.signalAmpSegmentUnitEx27.DvSaNode = null;
            this.signalAmpSegmentUnitEx27.EtcCount = 0;
            this.signalAmpSegmentUnitEx27.IndoorCount = 0;
            this.signalAmpSegmentUnitEx27.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx27.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx27.IsResize = false;
            this.signalAmpSegmentUnitEx27.Location = new System.Drawing.Point(4, 6244);
            this.signalAmpSegmentUnitEx27.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx27.Name = "signalAmpSegmentUnitEx27";
            this.signalAmpSegmentUnitEx27.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx27.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx27.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx27.SignalAmpName = null;
            this.signalAmpSegmentUnitEx27.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx27.SumCount = 0;
            this.signalAmpSegmentUnitEx27.TabIndex = 26;
            this.signalAmpSegmentUnitEx27.tnMove = null;
            this.signalAmpSegmentUnitEx27.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx28
            // 
            this.signalAmpSegmentUnitEx28.bNotAdd = false;
            this.signalAmpSegmentUnitEx28.bSerial = false;
            this.signalAmpSegmentUnitEx28.bTransDivide = false;
            this.signalAmpSegmentUnitEx28.DivideIndex = 0;
            this.signalAmpSegmentUnitEx28.DvSaNode = null;
            this.signalAmpSegmentUnitEx28.EtcCount = 0;
            this.signalAmpSegmentUnitEx28.IndoorCount = 0;
            this.signalAmpSegmentUnitEx28.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx28.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx28.IsResize = false;
            this.signalAmpSegmentUnitEx28.Location = new System.Drawing.Point(4, 6484);
            this.signalAmpSegmentUnitEx28.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx28.Name = "signalAmpSegmentUnitEx28";
            this.signalAmpSegmentUnitEx28.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx28.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx28.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx28.SignalAmpName = null;
            this.signalAmpSegmentUnitEx28.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx28.SumCount = 0;
            this.signalAmpSegmentUnitEx28.TabIndex = 27;
            this.signalAmpSegmentUnitEx28.tnMove = null;
            this.signalAmpSegmentUnitEx28.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx29
            // 
            this.signalAmpSegmentUnitEx29.bNotAdd = false;
            this.signalAmpSegmentUnitEx29.bSerial = false;
            this.signalAmpSegmentUnitEx29.bTransDivide = false;
            this.signalAmpSegmentUnitEx29.DivideIndex = 0;
            this.signalAmpSegmentUnitEx29.DvSaNode = null;
            this.signalAmpSegmentUnitEx29.EtcCount = 0;
            this.signalAmpSegmentUnitEx29.IndoorCount = 0;
            this.signalAmpSegmentUnitEx29.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx29.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx29.IsResize = false;
            this.signalAmpSegmentUnitEx29.Location = new System.Drawing.Point(4, 6724);
            this.signalAmpSegmentUnitEx29.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx29.Name = "signalAmpSegmentUnitEx29";
            this.signalAmpSegmentUnitEx29.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx29.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx29.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx29.SignalAmpName = null;
            this.signalAmpSegmentUnitEx29.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx29.SumCount = 0;
            this.signalAmpSegmentUnitEx29.TabIndex = 28;
            this.signalAmpSegmentUnitEx29.tnMove = null;
            this.signalAmpSegmentUnitEx29.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx30
            // 
            this.signalAmpSegmentUnitEx30.bNotAdd = false;
            this.signalAmpSegmentUnitEx30.bSerial = false;
            this.signalAmpSegmentUnitEx30.bTransDivide = false;
            this.signalAmpSegmentUnitEx30.DivideIndex = 0;
            this.signalAmpSegmentUnitEx30.DvSaNode = null;
            this.signalAmpSegmentUnitEx30.EtcCount = 0;
            this.signalAmpSegmentUnitEx30.IndoorCount = 0;
            this.signalAmpSegmentUnitEx30.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx30.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx30.IsResize = false;
            this.signalAmpSegmentUnitEx30.Location = new System.Drawing.Point(4, 6964);
            this.signalAmpSegmentUnitEx30.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx30.Name = "signalAmpSegmentUnitEx30";
            this.signalAmpSegmentUnitEx30.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx30.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx30.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx30.SignalAmpName = null;
            this.signalAmpSegmentUnitEx30.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx30.SumCount = 0;
            this.signalAmpSegmentUnitEx30.TabIndex = 29;
            this.signalAmpSegmentUnitEx30.tnMove = null;
            this.signalAmpSegmentUnitEx30.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx31
            // 
            this.signalAmpSegmentUnitEx31.bNotAdd = false;
            this.signalAmpSegmentUnitEx31.bSerial = false;
            this.signalAmpSegmentUnitEx31.bTransDivide = false;
            this.signalAmpSegmentUnitEx31.DivideIndex = 0;
            this.signalAmpSegmentUnitEx31.DvSaNode = null;
            this.signalAmpSegmentUnitEx31.EtcCount = 0;
            this.signalAmpSegmentUnitEx31.IndoorCount = 0;
            this.signalAmpSegmentUnitEx31.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx31.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx31.IsResize = false;
            this.signalAmpSegmentUnitEx31.Location = new System.Drawing.Point(4, 7204);
            this.signalAmpSegmentUnitEx31.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx31.Name = "signalAmpSegmentUnitEx31";
            this.signalAmpSegmentUnitEx31.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx31.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx31.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx31.SignalAmpName = null;
            this.signalAmpSegmentUnitEx31.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx31.SumCount = 0;
            this.signalAmpSegmentUnitEx31.TabIndex = 30;
            this.signalAmpSegmentUnitEx31.tnMove = null;
            this.signalAmpSegmentUnitEx31.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx32
            // 
            this.signalAmpSegmentUnitEx32.bNotAdd = false;
            this.signalAmpSegmentUnitEx32.bSerial = false;
            this.signalAmpSegmentUnitEx32.bTransDivide = false;
            this.signalAmpSegmentUnitEx32.DivideIndex = 0;
            this.signalAmpSegmentUnitEx32.DvSaNode = null;
            this.signalAmpSegmentUnitEx32.EtcCount = 0;
            this.signalAmpSegmentUnitEx32.IndoorCount = 0;
            this.signalAmpSegmentUnitEx32.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx32.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx32.IsResize = false;
            this.signalAmpSegmentUnitEx32.Location = new System.Drawing.Point(4, 7444);
            this.signalAmpSegmentUnitEx32.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx32.Name = "signalAmpSegmentUnitEx32";
            this.signalAmpSegmentUnitEx32.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx32.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx32.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx32.SignalAmpName = null;
            this.signalAmpSegmentUnitEx32.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx32.SumCount = 0;
            this.signalAmpSegmentUnitEx32.TabIndex = 31;
            this.signalAmpSegmentUnitEx32.tnMove = null;
            this.signalAmpSegmentUnitEx32.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx33
            // 
            this.signalAmpSegmentUnitEx33.bNotAdd = false;
            this.signalAmpSegmentUnitEx33.bSerial = false;
            this.signalAmpSegmentUnitEx33.bTransDivide = false;
            this.signalAmpSegmentUnitEx33.DivideIndex = 0;
            this.signalAmpSegmentUnitEx33.DvSaNode = null;
            this.signalAmpSegmentUnitEx33.EtcCount = 0;
            this.signalAmpSegmentUnitEx33.IndoorCount = 0;
            this.signalAmpSegmentUnitEx33.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx33.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx33.IsResize = false;
            this.signalAmpSegmentUnitEx33.Location = new System.Drawing.Point(4, 7684);
            this.signalAmpSegmentUnitEx33.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx33.Name = "signalAmpSegmentUnitEx33";
            this.signalAmpSegmentUnitEx33.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx33.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx33.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx33.SignalAmpName = null;
            this.signalAmpSegmentUnitEx33.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx33.SumCount = 0;
            this.signalAmpSegmentUnitEx33.TabIndex = 32;
            this.signalAmpSegmentUnitEx33.tnMove = null;
            this.signalAmpSegmentUnitEx33.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx34
            // 
            this.signalAmpSegmentUnitEx34.bNotAdd = false;
            this.signalAmpSegmentUnitEx34.bSerial = false;
            this.signalAmpSegmentUnitEx34.bTransDivide = false;
            this.signalAmpSegmentUnitEx34.DivideIndex = 0;
            this.signalAmpSegmentUnitEx34.DvSaNode = null;
            this.signalAmpSegmentUnitEx34.EtcCount = 0;
            this.signalAmpSegmentUnitEx34.IndoorCount = 0;
            this.signalAmpSegmentUnitEx34.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx34.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx34.IsResize = false;
            this.signalAmpSegmentUnitEx34.Location = new System.Drawing.Point(4, 7924);
            this.signalAmpSegmentUnitEx34.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx34.Name = "signalAmpSegmentUnitEx34";
            this.signalAmpSegmentUnitEx34.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx34.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx34.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx34.SignalAmpName = null;
            this.signalAmpSegmentUnitEx34.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx34.SumCount = 0;
            this.signalAmpSegmentUnitEx34.TabIndex = 33;
            this.signalAmpSegmentUnitEx34.tnMove = null;
            this.signalAmpSegmentUnitEx34.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx35
            // 
            this.signalAmpSegmentUnitEx35.bNotAdd = false;
            this.signalAmpSegmentUnitEx35.bSerial = false;
            this.signalAmpSegmentUnitEx35.bTransDivide = false;
            this.signalAmpSegmentUnitEx35.DivideIndex = 0;
            this.signalAmpSegmentUnitEx35.DvSaNode = null;
            this.signalAmpSegmentUnitEx35.EtcCount = 0;
            this.signalAmpSegmentUnitEx35.IndoorCount = 0;
            this.signalAmpSegmentUnitEx35.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx35.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx35.IsResize = false;
            this.signalAmpSegmentUnitEx35.Location = new System.Drawing.Point(4, 8164);
            this.signalAmpSegmentUnitEx35.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx35.Name = "signalAmpSegmentUnitEx35";
            this.signalAmpSegmentUnitEx35.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx35.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx35.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx35.SignalAmpName = null;
            this.signalAmpSegmentUnitEx35.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx35.SumCount = 0;
            this.signalAmpSegmentUnitEx35.TabIndex = 34;
            this.signalAmpSegmentUnitEx35.tnMove = null;
            this.signalAmpSegmentUnitEx35.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx36
            // 
            this.signalAmpSegmentUnitEx36.bNotAdd = false;
            this.signalAmpSegmentUnitEx36.bSerial = false;
            this.signalAmpSegmentUnitEx36.bTransDivide = false;
            this.signalAmpSegmentUnitEx36.DivideIndex = 0;
            this.signalAmpSegmentUnitEx36.DvSaNode = null;
            this.signalAmpSegmentUnitEx36.EtcCount = 0;
            this.signalAmpSegmentUnitEx36.IndoorCount = 0;
            this.signalAmpSegmentUnitEx36.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx36.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx36.IsResize = false;
            this.signalAmpSegmentUnitEx36.Location = new System.Drawing.Point(4, 8404);
            this.signalAmpSegmentUnitEx36.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx36.Name = "signalAmpSegmentUnitEx36";
            this.signalAmpSegmentUnitEx36.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx36.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx36.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx36.SignalAmpName = null;
            this.signalAmpSegmentUnitEx36.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx36.SumCount = 0;
            this.signalAmpSegmentUnitEx36.TabIndex = 35;
            this.signalAmpSegmentUnitEx36.tnMove = null;
            this.signalAmpSegmentUnitEx36.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx37
            // 
            this.signalAmpSegmentUnitEx37.bNotAdd = false;
            this.signalAmpSegmentUnitEx37.bSerial = false;
            this.signalAmpSegmentUnitEx37.bTransDivide = false;
            this.signalAmpSegmentUnitEx37.DivideIndex = 0;
            this.signalAmpSegmentUnitEx37.DvSaNode = null;
            this.signalAmpSegmentUnitEx37.EtcCount = 0;
            this.signalAmpSegmentUnitEx37.IndoorCount = 0;
            this.signalAmpSegmentUnitEx37.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx37.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx37.IsResize = false;
            this.signalAmpSegmentUnitEx37.Location = new System.Drawing.Point(4, 8644);
            this.signalAmpSegmentUnitEx37.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx37.Name = "signalAmpSegmentUnitEx37";
            this.signalAmpSegmentUnitEx37.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx37.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx37.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx37.SignalAmpName = null;
            this.signalAmpSegmentUnitEx37.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx37.SumCount = 0;
            this.signalAmpSegmentUnitEx37.TabIndex = 36;
            this.signalAmpSegmentUnitEx37.tnMove = null;
            this.signalAmpSegmentUnitEx37.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx38
            // 
            this.signalAmpSegmentUnitEx38.bNotAdd = false;
            this.signalAmpSegmentUnitEx38.bSerial = false;
            this.signalAmpSegmentUnitEx38.bTransDivide = false;
            this.signalAmpSegmentUnitEx38.DivideIndex = 0;
            this.signalAmpSegmentUnitEx38.DvSaNode = null;
            this.signalAmpSegmentUnitEx38.EtcCount = 0;
            this.signalAmpSegmentUnitEx38.IndoorCount = 0;
            this.signalAmpSegmentUnitEx38.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx38.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx38.IsResize = false;
            this.signalAmpSegmentUnitEx38.Location = new System.Drawing.Point(4, 8884);
            this.signalAmpSegmentUnitEx38.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx38.Name = "signalAmpSegmentUnitEx38";
            this.signalAmpSegmentUnitEx38.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx38.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx38.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx38.SignalAmpName = null;
            this.signalAmpSegmentUnitEx38.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx38.SumCount = 0;
            this.signalAmpSegmentUnitEx38.TabIndex = 37;
            this.signalAmpSegmentUnitEx38.tnMove = null;
            this.signalAmpSegmentUnitEx38.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx39
            // 
            this.signalAmpSegmentUnitEx39.bNotAdd = false;
            this.signalAmpSegmentUnitEx39.bSerial = false;
            this.signalAmpSegmentUnitEx39.bTransDivide = false;
            this.signalAmpSegmentUnitEx39.DivideIndex = 0;
            this.signalAmpSegmentUnitEx39.DvSaNode = null;
            this.signalAmpSegmentUnitEx39.EtcCount = 0;
            this.signalAmpSegmentUnitEx39.IndoorCount = 0;
            this.signalAmpSegmentUnitEx39.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx39.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx39.IsResize = false;
            this.signalAmpSegmentUnitEx39.Location = new System.Drawing.Point(4, 9124);
            this.signalAmpSegmentUnitEx39.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx39.Name = "signalAmpSegmentUnitEx39";
            this.signalAmpSegmentUnitEx39.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx39.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx39.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx39.SignalAmpName = null;
            this.signalAmpSegmentUnitEx39.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx39.SumCount = 0;
            this.signalAmpSegmentUnitEx39.TabIndex = 38;
            this.signalAmpSegmentUnitEx39.tnMove = null;
            this.signalAmpSegmentUnitEx39.VrfIndex = 0;
            // 
            // signalAmpSegmentUnitEx40
            // 
            this.signalAmpSegmentUnitEx40.bNotAdd = false;
            this.signalAmpSegmentUnitEx40.bSerial = false;
            this.signalAmpSegmentUnitEx40.bTransDivide = false;
            this.signalAmpSegmentUnitEx40.DivideIndex = 0;
            this.signalAmpSegmentUnitEx40.DvSaNode = null;
            this.signalAmpSegmentUnitEx40.EtcCount = 0;
            this.signalAmpSegmentUnitEx40.IndoorCount = 0;
            this.signalAmpSegmentUnitEx40.IsDivideVisible = false;
            this.signalAmpSegmentUnitEx40.IsOrderVisible = false;
            this.signalAmpSegmentUnitEx40.IsResize = false;
            this.signalAmpSegmentUnitEx40.Location = new System.Drawing.Point(4, 9364);
            this.signalAmpSegmentUnitEx40.Margin = new System.Windows.Forms.Padding(4);
            this.signalAmpSegmentUnitEx40.Name = "signalAmpSegmentUnitEx40";
            this.signalAmpSegmentUnitEx40.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx40.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx40.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx40.SignalAmpName = null;
            this.signalAmpSegmentUnitEx40.Size = new System.Drawing.Size(426, 232);
            this.signalAmpSegmentUnitEx40.SumCount = 0;
            this.signalAmpSegmentUnitEx40.TabIndex = 39;
            this.signalAmpSegmentUnitEx40.tnMove = null;
            this.signalAmpSegmentUnitEx40.VrfIndex = 0;
            // 
            // dtg_VRF_List
            // 
            this.dtg_VRF_List.AllowUserToAddRows = false;
            this.dtg_VRF_List.AllowUserToDeleteRows = false;
            this.dtg_VRF_List.AllowUserToResizeColumns = false;
            this.dtg_VRF_List.AllowUserToResizeRows = false;
            this.dtg_VRF_List.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtg_VRF_List.AutoFocusOut = true;
            this.dtg_VRF_List.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle25.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle25.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle25.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle25.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dtg_VRF_List.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle25;
            this.dtg_VRF_List.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dtg_VRF_List.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.VRF_Name,
            this.min,
            this.count,
            this.maxSA,
            this.maxSF});
            this.dtg_VRF_List.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dtg_VRF_List.IsSetColor = true;
            this.dtg_VRF_List.Location = new System.Drawing.Point(15, 54);
            this.dtg_VRF_List.Margin = new System.Windows.Forms.Padding(4);
            this.dtg_VRF_List.Name = "dtg_VRF_List";
            this.dtg_VRF_List.RowHeadersVisible = false;
            this.dtg_VRF_List.RowTemplate.Height = 21;
            this.dtg_VRF_List.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dtg_VRF_List.Size = new System.Drawing.Size(381, 164);
            this.dtg_VRF_List.TabIndex = 13;
            this.dtg_VRF_List.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dtg_VRF_List_CellMouseEnter);
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewCellStyle26.BackColor = System.Drawing.Color.White;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle26;
            this.dataGridViewTextBoxColumn1.HeaderText = "";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn1.Width = 26;
            // 
            // VRF_Name
            // 
            this.VRF_Name.HeaderText = "";
            this.VRF_Name.Name = "VRF_Name";
            this.VRF_Name.Width = 60;
            // 
            // min
            // 
            this.min.HeaderText = "min";
            this.min.Name = "min";
            this.min.Width = 40;
            // 
            // count
            // 
            this.count.HeaderText = "count";
            this.count.Name = "count";
            this.count.Width = 40;
            // 
            // maxSA
            // 
            this.maxSA.HeaderText = "maxSA";
            this.maxSA.Name = "maxSA";
            this.maxSA.Width = 60;
            // 
            // maxSF
            // 
            this.maxSF.HeaderText = "maxSF";
            this.maxSF.Name = "maxSF";
            this.maxSF.Width = 60;
            // 
            // No
            // 
            dataGridViewCellStyle27.BackColor = System.Drawing.Color.White;
            this.No.DefaultCellStyle = dataGridViewCellStyle27;
            this.No.HeaderText = "";
            this.No.Name = "No";
            this.No.Width = 30;
            // 
            // System_Name
            // 
            dataGridViewCellStyle12.BackColor = System.Drawing.Color.White;
            this.System_Name.DefaultCellStyle = dataGridViewCellStyle12;
            this.System_Name.HeaderText = "System Name";
            this.System_Name.Name = "System_Name";
            // 
            // Comment
            // 
            dataGridViewCellStyle15.BackColor = System.Drawing.Color.White;
            this.Comment.DefaultCellStyle = dataGridViewCellStyle15;
            this.Comment.HeaderText = "Comment";
            this.Comment.Name = "Comment";
            // 
            // Lon
            // 
            dataGridViewCellStyle16.BackColor = System.Drawing.Color.White;
            this.Lon.DefaultCellStyle = dataGridViewCellStyle16;
            this.Lon.HeaderText = "Lon";
            this.Lon.Name = "Lon";
            this.Lon.Width = 30;
            // 
            // F51_TransmissionLine_Set
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(188)))), ((int)(((byte)(205)))));

            this.ClientSize = new System.Drawing.Size(1355, 891);
            this.Controls.Add(this.multiSelectTreeview1);
            this.Controls.Add(this.panelSA);
            this.Controls.Add(this.checkBoxConfirm);
            this.Controls.Add(this.AutoConnectBtn);
            this.Controls.Add(this.sortComboBox);
            this.Controls.Add(this.groupBox_Wiring);
            this.Controls.Add(this.tableLayoutPanelSA);
            this.Controls.Add(this.stsStrip);
            this.Controls.Add(this.Cancelbtn);
            this.Controls.Add(this.OKbtn);
            this.Controls.Add(this.panelVRF);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "F51_TransmissionLine_Set";
            this.Text = "Transmission line";
            this.Load += new System.EventHandler(this.F51_TransmissionLine_Set_Load);
            this.panelVRF.ResumeLayout(false);
            this.tableLayoutPanelSA.ResumeLayout(false);
            this.groupBox_Wiring.ResumeLayout(false);
            this.groupBox_Wiring.PerformLayout();
            this.groupBox_Signal.ResumeLayout(false);
            this.groupBox_Signal.PerformLayout();
            this.panelSA.ResumeLayout(false);
            this.panelSA.PerformLayout();
            this.tsBtn.ResumeLayout(false);
            this.tsBtn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtg_SAList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtg_VRF_List)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
