/*
 * Builds the system-list layout: sixteen identical VRF count panels stacked in a scrolling table,
 * plus a grid and a button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Inst_Const.CustomTool;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.ProgressBar;
using System.Media;


namespace Inst_Const.Forms
{
    public partial class F10_VRF_System_List : Base_Form
    {
        /// <summary>
        /// Layout stays suspended when this hands off to InitializeComponentPart2 through Part5,
        /// which carry on mid-way through VRFgroup14.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            OutdoorBtn = new MnuBtnEx();
            panel3 = new Panel();
            radioButton_VRF = new RadioButton();
            label1 = new Label();
            tableLayoutPanelVRF = new TableLayoutPanel();
            VRFgroup16 = new GroupBox();
            lblDtlSA_cnt_16 = new Label();
            lblDtlSA_16 = new Label();
            lblDtlRB_cnt_16 = new Label();
            lblDtlNWConv_cnt_16 = new Label();
            lblDtlNWConv_16 = new Label();
            lblDtlIndoor_cnt_16 = new Label();
            lblDtlLon_cnt_16 = new Label();
            lblDtlLon_16 = new Label();
            lblDtlOutdoor_cnt_16 = new Label();
            lblDtlRB_16 = new Label();
            lblDtlIndoor_16 = new Label();
            lblDtlOutdoor_16 = new Label();
            lblIndoor_cnt_16 = new Label();
            lblIndoor_16 = new Label();
            lblOutdoor_cnt_16 = new Label();
            lblOutdoor_16 = new Label();
            lblVRFName_16 = new Label();
            lblBack_16 = new Label();
            VRFgroup15 = new GroupBox();
            lblDtlSA_cnt_15 = new Label();
            lblDtlSA_15 = new Label();
            lblDtlRB_cnt_15 = new Label();
            lblDtlNWConv_cnt_15 = new Label();
            lblDtlNWConv_15 = new Label();
            lblDtlIndoor_cnt_15 = new Label();
            lblDtlLon_cnt_15 = new Label();
            lblDtlLon_15 = new Label();
            lblDtlOutdoor_cnt_15 = new Label();
            lblDtlRB_15 = new Label();
            lblDtlIndoor_15 = new Label();
            lblDtlOutdoor_15 = new Label();
            lblIndoor_cnt_15 = new Label();
            lblIndoor_15 = new Label();
            lblOutdoor_cnt_15 = new Label();
            lblOutdoor_15 = new Label();
            lblVRFName_15 = new Label();
            lblBack_15 = new Label();
            VRFgroup14 = new GroupBox();
            lblDtlSA_cnt_14 = new Label();
            lblDtlSA_14 = new Label();
            lblDtlRB_cnt_14 = new Label();
            lblDtlNWConv_cnt_14 = new Label();
            lblDtlNWConv_14 = new Label();
            lblDtlIndoor_cnt_14 = new Label();
            lblDtlLon_cnt_14 = new Label();
            lblDtlLon_14 = new Label();
            lblDtlOutdoor_cnt_14 = new Label();
            lblDtlRB_14 = new Label();
            lblDtlIndoor_14 = new Label();
            lblDtlOutdoor_14 = new Label();
            lblIndoor_cnt_14 = new Label();
            lblIndoor_14 = new Label();
            lblOutdoor_cnt_14 = new Label();
            lblOutdoor_14 = new Label();
            lblVRFName_14 = new Label();
            lblBack_14 = new Label();
            VRFgroup13 = new GroupBox();
            lblDtlSA_cnt_13 = new Label();
            lblDtlSA_13 = new Label();
            lblDtlRB_cnt_13 = new Label();
            lblDtlNWConv_cnt_13 = new Label();
            lblDtlNWConv_13 = new Label();
            lblDtlIndoor_cnt_13 = new Label();
            lblDtlLon_cnt_13 = new Label();
            lblDtlLon_13 = new Label();
            lblDtlOutdoor_cnt_13 = new Label();
            lblDtlRB_13 = new Label();
            lblDtlIndoor_13 = new Label();
            lblDtlOutdoor_13 = new Label();
            lblIndoor_cnt_13 = new Label();
            lblIndoor_13 = new Label();
            lblOutdoor_cnt_13 = new Label();
            lblOutdoor_13 = new Label();
            lblVRFName_13 = new Label();
            lblBack_13 = new Label();
            VRFgroup12 = new GroupBox();
            lblDtlSA_cnt_12 = new Label();
            lblDtlSA_12 = new Label();
            lblDtlRB_cnt_12 = new Label();
            lblDtlNWConv_cnt_12 = new Label();
            lblDtlNWConv_12 = new Label();
            lblDtlIndoor_cnt_12 = new Label();
            lblDtlLon_cnt_12 = new Label();
            lblDtlLon_12 = new Label();
            lblDtlOutdoor_cnt_12 = new Label();
            lblDtlRB_12 = new Label();
            lblDtlIndoor_12 = new Label();
            lblDtlOutdoor_12 = new Label();
            lblIndoor_cnt_12 = new Label();
            lblIndoor_12 = new Label();
            lblOutdoor_cnt_12 = new Label();
            lblOutdoor_12 = new Label();
            lblVRFName_12 = new Label();
            lblBack_12 = new Label();
            VRFgroup11 = new GroupBox();
            lblDtlSA_cnt_11 = new Label();
            lblDtlSA_11 = new Label();
            lblDtlRB_cnt_11 = new Label();
            lblDtlNWConv_cnt_11 = new Label();
            lblDtlNWConv_11 = new Label();
            lblDtlIndoor_cnt_11 = new Label();
            lblDtlLon_cnt_11 = new Label();
            lblDtlLon_11 = new Label();
            lblDtlOutdoor_cnt_11 = new Label();
            lblDtlRB_11 = new Label();
            lblDtlIndoor_11 = new Label();
            lblDtlOutdoor_11 = new Label();
            lblIndoor_cnt_11 = new Label();
            lblIndoor_11 = new Label();
            lblOutdoor_cnt_11 = new Label();
            lblOutdoor_11 = new Label();
            lblVRFName_11 = new Label();
            lblBack_11 = new Label();
            VRFgroup10 = new GroupBox();
            lblDtlSA_cnt_10 = new Label();
            lblDtlSA_10 = new Label();
            lblDtlRB_cnt_10 = new Label();
            lblDtlNWConv_cnt_10 = new Label();
            lblDtlNWConv_10 = new Label();
            lblDtlIndoor_cnt_10 = new Label();
            lblDtlLon_cnt_10 = new Label();
            lblDtlLon_10 = new Label();
            lblDtlOutdoor_cnt_10 = new Label();
            lblDtlRB_10 = new Label();
            lblDtlIndoor_10 = new Label();
            lblDtlOutdoor_10 = new Label();
            lblIndoor_cnt_10 = new Label();
            lblIndoor_10 = new Label();
            lblOutdoor_cnt_10 = new Label();
            lblOutdoor_10 = new Label();
            lblVRFName_10 = new Label();
            lblBack_10 = new Label();
            VRFgroup9 = new GroupBox();
            lblDtlSA_cnt_9 = new Label();
            lblDtlSA_9 = new Label();
            lblDtlRB_cnt_9 = new Label();
            lblDtlNWConv_cnt_9 = new Label();
            lblDtlNWConv_9 = new Label();
            lblDtlIndoor_cnt_9 = new Label();
            lblDtlLon_cnt_9 = new Label();
            lblDtlLon_9 = new Label();
            lblDtlOutdoor_cnt_9 = new Label();
            lblDtlRB_9 = new Label();
            lblDtlIndoor_9 = new Label();
            lblDtlOutdoor_9 = new Label();
            lblIndoor_cnt_9 = new Label();
            lblIndoor_9 = new Label();
            lblOutdoor_cnt_9 = new Label();
            lblOutdoor_9 = new Label();
            lblVRFName_9 = new Label();
            lblBack_9 = new Label();
            VRFgroup8 = new GroupBox();
            lblDtlSA_cnt_8 = new Label();
            lblDtlSA_8 = new Label();
            lblDtlRB_cnt_8 = new Label();
            lblDtlNWConv_cnt_8 = new Label();
            lblDtlNWConv_8 = new Label();
            lblDtlIndoor_cnt_8 = new Label();
            lblDtlLon_cnt_8 = new Label();
            lblDtlLon_8 = new Label();
            lblDtlOutdoor_cnt_8 = new Label();
            lblDtlRB_8 = new Label();
            lblDtlIndoor_8 = new Label();
            lblDtlOutdoor_8 = new Label();
            lblIndoor_cnt_8 = new Label();
            lblIndoor_8 = new Label();
            lblOutdoor_cnt_8 = new Label();
            lblOutdoor_8 = new Label();
            lblVRFName_8 = new Label();
            lblBack_8 = new Label();
            VRFgroup7 = new GroupBox();
            lblDtlSA_cnt_7 = new Label();
            lblDtlSA_7 = new Label();
            lblDtlRB_cnt_7 = new Label();
            lblDtlNWConv_cnt_7 = new Label();
            lblDtlNWConv_7 = new Label();
            lblDtlIndoor_cnt_7 = new Label();
            lblDtlLon_cnt_7 = new Label();
            lblDtlLon_7 = new Label();
            lblDtlOutdoor_cnt_7 = new Label();
            lblDtlRB_7 = new Label();
            lblDtlIndoor_7 = new Label();
            lblDtlOutdoor_7 = new Label();
            lblIndoor_cnt_7 = new Label();
            lblIndoor_7 = new Label();
            lblOutdoor_cnt_7 = new Label();
            lblOutdoor_7 = new Label();
            lblVRFName_7 = new Label();
            lblBack_7 = new Label();
            VRFgroup6 = new GroupBox();
            lblDtlSA_cnt_6 = new Label();
            lblDtlSA_6 = new Label();
            lblDtlRB_cnt_6 = new Label();
            lblDtlNWConv_cnt_6 = new Label();
            lblDtlNWConv_6 = new Label();
            lblDtlIndoor_cnt_6 = new Label();
            lblDtlLon_cnt_6 = new Label();
            lblDtlLon_6 = new Label();
            lblDtlOutdoor_cnt_6 = new Label();
            lblDtlRB_6 = new Label();
            lblDtlIndoor_6 = new Label();
            lblDtlOutdoor_6 = new Label();
            lblIndoor_cnt_6 = new Label();
            lblIndoor_6 = new Label();
            lblOutdoor_cnt_6 = new Label();
            lblOutdoor_6 = new Label();
            lblVRFName_6 = new Label();
            lblBack_6 = new Label();
            VRFgroup5 = new GroupBox();
            lblDtlSA_cnt_5 = new Label();
            lblDtlSA_5 = new Label();
            lblDtlRB_cnt_5 = new Label();
            lblDtlNWConv_cnt_5 = new Label();
            lblDtlNWConv_5 = new Label();
            lblDtlIndoor_cnt_5 = new Label();
            lblDtlLon_cnt_5 = new Label();
            lblDtlLon_5 = new Label();
            lblDtlOutdoor_cnt_5 = new Label();
            lblDtlRB_5 = new Label();
            lblDtlIndoor_5 = new Label();
            lblDtlOutdoor_5 = new Label();
            lblIndoor_cnt_5 = new Label();
            lblIndoor_5 = new Label();
            lblOutdoor_cnt_5 = new Label();
            lblOutdoor_5 = new Label();
            lblVRFName_5 = new Label();
            lblBack_5 = new Label();
            VRFgroup2 = new GroupBox();
            lblDtlSA_cnt_2 = new Label();
            lblDtlSA_2 = new Label();
            lblDtlRB_cnt_2 = new Label();
            lblDtlNWConv_cnt_2 = new Label();
            lblDtlNWConv_2 = new Label();
            lblDtlIndoor_cnt_2 = new Label();
            lblDtlLon_cnt_2 = new Label();
            lblDtlLon_2 = new Label();
            lblDtlOutdoor_cnt_2 = new Label();
            lblDtlRB_2 = new Label();
            lblDtlIndoor_2 = new Label();
            lblDtlOutdoor_2 = new Label();
            lblIndoor_cnt_2 = new Label();
            lblIndoor_2 = new Label();
            lblOutdoor_cnt_2 = new Label();
            lblOutdoor_2 = new Label();
            lblVRFName_2 = new Label();
            lblBack_2 = new Label();
            VRFgroup1 = new GroupBox();
            lblDtlSA_cnt_1 = new Label();
            lblDtlSA_1 = new Label();
            lblDtlRB_cnt_1 = new Label();
            lblDtlNWConv_cnt_1 = new Label();
            lblDtlNWConv_1 = new Label();
            lblDtlIndoor_cnt_1 = new Label();
            lblDtlLon_cnt_1 = new Label();
            lblDtlLon_1 = new Label();
            lblDtlOutdoor_cnt_1 = new Label();
            lblDtlRB_1 = new Label();
            lblDtlIndoor_1 = new Label();
            lblDtlOutdoor_1 = new Label();
            lblIndoor_cnt_1 = new Label();
            lblIndoor_1 = new Label();
            lblOutdoor_cnt_1 = new Label();
            lblOutdoor_1 = new Label();
            lblVRFName_1 = new Label();
            lblBack_1 = new Label();
            VRFgroup3 = new GroupBox();
            lblDtlSA_cnt_3 = new Label();
            lblDtlSA_3 = new Label();
            lblDtlRB_cnt_3 = new Label();
            lblDtlNWConv_cnt_3 = new Label();
            lblDtlNWConv_3 = new Label();
            lblDtlIndoor_cnt_3 = new Label();
            lblDtlLon_cnt_3 = new Label();
            lblDtlLon_3 = new Label();
            lblDtlOutdoor_cnt_3 = new Label();
            lblDtlRB_3 = new Label();
            lblDtlIndoor_3 = new Label();
            lblDtlOutdoor_3 = new Label();
            lblIndoor_cnt_3 = new Label();
            lblIndoor_3 = new Label();
            lblOutdoor_cnt_3 = new Label();
            lblOutdoor_3 = new Label();
            lblVRFName_3 = new Label();
            lblBack_3 = new Label();
            VRFgroup4 = new GroupBox();
            lblDtlSA_cnt_4 = new Label();
            lblDtlSA_4 = new Label();
            lblDtlRB_cnt_4 = new Label();
            lblDtlNWConv_cnt_4 = new Label();
            lblDtlNWConv_4 = new Label();
            lblDtlIndoor_cnt_4 = new Label();
            lblDtlLon_cnt_4 = new Label();
            lblDtlLon_4 = new Label();
            lblDtlOutdoor_cnt_4 = new Label();
            lblDtlRB_4 = new Label();
            lblDtlIndoor_4 = new Label();
            lblDtlOutdoor_4 = new Label();
            lblIndoor_cnt_4 = new Label();
            lblIndoor_4 = new Label();
            lblOutdoor_cnt_4 = new Label();
            lblOutdoor_4 = new Label();
            lblVRFName_4 = new Label();
            lblBack_4 = new Label();
            dgv_SystemList = new DataGridViewEx();
            dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Outdoor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            panel2.SuspendLayout();
            panel3.SuspendLayout();
            tableLayoutPanelVRF.SuspendLayout();
            VRFgroup16.SuspendLayout();
            VRFgroup15.SuspendLayout();
            VRFgroup14.SuspendLayout();
            VRFgroup13.SuspendLayout();
            VRFgroup12.SuspendLayout();
            VRFgroup11.SuspendLayout();
            VRFgroup10.SuspendLayout();
            VRFgroup9.SuspendLayout();
            VRFgroup8.SuspendLayout();
            VRFgroup7.SuspendLayout();
            VRFgroup6.SuspendLayout();
            VRFgroup5.SuspendLayout();
            VRFgroup2.SuspendLayout();
            VRFgroup1.SuspendLayout();
            VRFgroup3.SuspendLayout();
            VRFgroup4.SuspendLayout();
            ((ISupportInitialize)dgv_SystemList).BeginInit();
            SuspendLayout();
            // 
            // panel2
            // 
            panel2.Controls.Add(dgv_SystemList);
            panel2.Controls.Add(tableLayoutPanelVRF);
            panel2.Controls.Add(label1);
            panel2.Controls.Add(panel3);
            panel2.Controls.Add(OutdoorBtn);
            panel2.Location = new Point(5, 73);
            panel2.Size = new Size(1005, 604);
            // 
            // OutdoorBtn
            // 
            OutdoorBtn.Font = new Font("Arial", 9F, FontStyle.Bold);
            OutdoorBtn.ForeColor = Color.Black;
            OutdoorBtn.Location = new Point(546, 30);
            OutdoorBtn.Name = "OutdoorBtn";
            OutdoorBtn.Size = new Size(200, 38);
            OutdoorBtn.TabIndex = 0;
            OutdoorBtn.Text = "Make VRF network system";
            OutdoorBtn.UseVisualStyleBackColor = true;
            OutdoorBtn.Click += new EventHandler(OutdoorBtn_Click);
            // 
            // panel3
            // 
            panel3.BackColor = SystemColors.Control;
            panel3.Controls.Add(radioButton_VRF);
            panel3.Location = new Point(23, 30);
            panel3.Name = "panel3";
            panel3.Size = new Size(456, 38);
            panel3.TabIndex = 50;
            // 
            // radioButton_VRF
            // 
            radioButton_VRF.AutoSize = true;
            radioButton_VRF.Font = new Font("Arial", 9F, FontStyle.Bold);
            radioButton_VRF.Location = new Point(14, 10);
            radioButton_VRF.Name = "radioButton_VRF";
            radioButton_VRF.Size = new Size(172, 22);
            radioButton_VRF.TabIndex = 0;
            radioButton_VRF.TabStop = true;
            radioButton_VRF.Text = "VRF network system";
            radioButton_VRF.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            label1.Font = new Font("Arial", 9F, FontStyle.Bold);
            label1.Location = new Point(551, 88);
            label1.Name = "label1";
            label1.Size = new Size(142, 14);
            label1.TabIndex = 51;
            label1.Text = "Unregisted list";
            // 
            // tableLayoutPanelVRF
            // 
            tableLayoutPanelVRF.AutoScroll = true;
            tableLayoutPanelVRF.BackColor = Color.FromArgb(168, 188, 205);
            tableLayoutPanelVRF.ColumnCount = 1;
            tableLayoutPanelVRF.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelVRF.Controls.Add(VRFgroup16, 0, 15);
            tableLayoutPanelVRF.Controls.Add(VRFgroup15, 0, 14);
            tableLayoutPanelVRF.Controls.Add(VRFgroup14, 0, 13);
            tableLayoutPanelVRF.Controls.Add(VRFgroup13, 0, 12);
            tableLayoutPanelVRF.Controls.Add(VRFgroup12, 0, 11);
            tableLayoutPanelVRF.Controls.Add(VRFgroup11, 0, 10);
            tableLayoutPanelVRF.Controls.Add(VRFgroup10, 0, 9);
            tableLayoutPanelVRF.Controls.Add(VRFgroup9, 0, 8);
            tableLayoutPanelVRF.Controls.Add(VRFgroup8, 0, 7);
            tableLayoutPanelVRF.Controls.Add(VRFgroup7, 0, 6);
            tableLayoutPanelVRF.Controls.Add(VRFgroup6, 0, 5);
            tableLayoutPanelVRF.Controls.Add(VRFgroup5, 0, 4);
            tableLayoutPanelVRF.Controls.Add(VRFgroup2, 0, 1);
            tableLayoutPanelVRF.Controls.Add(VRFgroup1, 0, 0);
            tableLayoutPanelVRF.Controls.Add(VRFgroup3, 0, 2);
            tableLayoutPanelVRF.Controls.Add(VRFgroup4, 0, 3);
            tableLayoutPanelVRF.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
            tableLayoutPanelVRF.Location = new Point(23, 103);
            tableLayoutPanelVRF.Name = "tableLayoutPanelVRF";
            tableLayoutPanelVRF.RowCount = 16;
            tableLayoutPanelVRF.RowStyles.Add(new RowStyle(SizeType.Absolute, 113F));
            tableLayoutPanelVRF.RowStyles.Add(new RowStyle(SizeType.Absolute, 113F));
            tableLayoutPanelVRF.RowStyles.Add(new RowStyle(SizeType.Absolute, 113F));
            tableLayoutPanelVRF.RowStyles.Add(new RowStyle(SizeType.Absolute, 113F));
            tableLayoutPanelVRF.RowStyles.Add(new RowStyle(SizeType.Absolute, 113F));
            tableLayoutPanelVRF.RowStyles.Add(new RowStyle(SizeType.Absolute, 113F));
            tableLayoutPanelVRF.RowStyles.Add(new RowStyle(SizeType.Absolute, 113F));
            tableLayoutPanelVRF.RowStyles.Add(new RowStyle(SizeType.Absolute, 113F));
            tableLayoutPanelVRF.RowStyles.Add(new RowStyle(SizeType.Absolute, 113F));
            tableLayoutPanelVRF.RowStyles.Add(new RowStyle(SizeType.Absolute, 113F));
            tableLayoutPanelVRF.RowStyles.Add(new RowStyle(SizeType.Absolute, 113F));
            tableLayoutPanelVRF.RowStyles.Add(new RowStyle(SizeType.Absolute, 113F));
            tableLayoutPanelVRF.RowStyles.Add(new RowStyle(SizeType.Absolute, 113F));
            tableLayoutPanelVRF.RowStyles.Add(new RowStyle(SizeType.Absolute, 113F));
            tableLayoutPanelVRF.RowStyles.Add(new RowStyle(SizeType.Absolute, 113F));
            tableLayoutPanelVRF.RowStyles.Add(new RowStyle(SizeType.Absolute, 113F));
            tableLayoutPanelVRF.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanelVRF.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanelVRF.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanelVRF.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanelVRF.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanelVRF.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanelVRF.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanelVRF.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanelVRF.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanelVRF.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanelVRF.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanelVRF.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanelVRF.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanelVRF.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanelVRF.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanelVRF.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanelVRF.Size = new Size(493, 452);
            tableLayoutPanelVRF.TabIndex = 79;
            // 
            // VRFgroup16
            // 
            VRFgroup16.Controls.Add(lblDtlSA_cnt_16);
            VRFgroup16.Controls.Add(lblDtlSA_16);
            VRFgroup16.Controls.Add(lblDtlRB_cnt_16);
            VRFgroup16.Controls.Add(lblDtlNWConv_cnt_16);
            VRFgroup16.Controls.Add(lblDtlNWConv_16);
            VRFgroup16.Controls.Add(lblDtlIndoor_cnt_16);
            VRFgroup16.Controls.Add(lblDtlLon_cnt_16);
            VRFgroup16.Controls.Add(lblDtlLon_16);
            VRFgroup16.Controls.Add(lblDtlOutdoor_cnt_16);
            VRFgroup16.Controls.Add(lblDtlRB_16);
            VRFgroup16.Controls.Add(lblDtlIndoor_16);
            VRFgroup16.Controls.Add(lblDtlOutdoor_16);
            VRFgroup16.Controls.Add(lblIndoor_cnt_16);
            VRFgroup16.Controls.Add(lblIndoor_16);
            VRFgroup16.Controls.Add(lblOutdoor_cnt_16);
            VRFgroup16.Controls.Add(lblOutdoor_16);
            VRFgroup16.Controls.Add(lblVRFName_16);
            VRFgroup16.Controls.Add(lblBack_16);
            VRFgroup16.Location = new Point(3, 1698);
            VRFgroup16.Name = "VRFgroup16";
            VRFgroup16.Size = new Size(453, 107);
            VRFgroup16.TabIndex = 15;
            VRFgroup16.TabStop = false;
            // 
            // lblDtlSA_cnt_16
            // 
            lblDtlSA_cnt_16.BackColor = SystemColors.ButtonHighlight;
            lblDtlSA_cnt_16.BorderStyle = BorderStyle.FixedSingle;
            lblDtlSA_cnt_16.Font = new Font("Arial", 9F);
            lblDtlSA_cnt_16.Location = new Point(404, 83);
            lblDtlSA_cnt_16.Name = "lblDtlSA_cnt_16";
            lblDtlSA_cnt_16.Size = new Size(49, 24);
            lblDtlSA_cnt_16.TabIndex = 104;
            lblDtlSA_cnt_16.Text = "3";
            lblDtlSA_cnt_16.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblDtlSA_16
            // 
            lblDtlSA_16.BackColor = SystemColors.ButtonHighlight;
            lblDtlSA_16.BorderStyle = BorderStyle.FixedSingle;
            lblDtlSA_16.Font = new Font("Arial", 9F);
            lblDtlSA_16.Location = new Point(225, 83);
            lblDtlSA_16.Name = "lblDtlSA_16";
            lblDtlSA_16.Size = new Size(180, 24);
            lblDtlSA_16.TabIndex = 103;
            lblDtlSA_16.Text = "etc登録 - Signal Amplifier";
            lblDtlSA_16.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblDtlRB_cnt_16
            // 
            lblDtlRB_cnt_16.BackColor = SystemColors.ButtonHighlight;
            lblDtlRB_cnt_16.BorderStyle = BorderStyle.FixedSingle;
            lblDtlRB_cnt_16.Font = new Font("Arial", 9F);
            lblDtlRB_cnt_16.Location = new Point(177, 83);
            lblDtlRB_cnt_16.Name = "lblDtlRB_cnt_16";
            lblDtlRB_cnt_16.Size = new Size(49, 24);
            lblDtlRB_cnt_16.TabIndex = 102;
            lblDtlRB_cnt_16.Text = "3";
            lblDtlRB_cnt_16.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblDtlNWConv_cnt_16
            // 
            lblDtlNWConv_cnt_16.BackColor = SystemColors.ButtonHighlight;
            lblDtlNWConv_cnt_16.BorderStyle = BorderStyle.FixedSingle;
            lblDtlNWConv_cnt_16.Font = new Font("Arial", 9F);
            lblDtlNWConv_cnt_16.Location = new Point(404, 62);
            lblDtlNWConv_cnt_16.Name = "lblDtlNWConv_cnt_16";
            lblDtlNWConv_cnt_16.Size = new Size(49, 24);
            lblDtlNWConv_cnt_16.TabIndex = 101;
            lblDtlNWConv_cnt_16.Text = "3";
            lblDtlNWConv_cnt_16.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblDtlNWConv_16
            // 
            lblDtlNWConv_16.BackColor = SystemColors.ButtonHighlight;
            lblDtlNWConv_16.BorderStyle = BorderStyle.FixedSingle;
            lblDtlNWConv_16.Font = new Font("Arial", 9F);
            lblDtlNWConv_16.Location = new Point(225, 62);
            lblDtlNWConv_16.Name = "lblDtlNWConv_16";
            lblDtlNWConv_16.Size = new Size(180, 24);
            lblDtlNWConv_16.TabIndex = 100;
            lblDtlNWConv_16.Text = "Network convertor";
            lblDtlNWConv_16.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblDtlIndoor_cnt_16
            // 
            lblDtlIndoor_cnt_16.BackColor = SystemColors.ButtonHighlight;
            lblDtlIndoor_cnt_16.BorderStyle = BorderStyle.FixedSingle;
            lblDtlIndoor_cnt_16.Font = new Font("Arial", 9F);
            lblDtlIndoor_cnt_16.Location = new Point(177, 62);
            lblDtlIndoor_cnt_16.Name = "lblDtlIndoor_cnt_16";
            lblDtlIndoor_cnt_16.Size = new Size(49, 24);
            lblDtlIndoor_cnt_16.TabIndex = 99;
            lblDtlIndoor_cnt_16.Text = "3";
            lblDtlIndoor_cnt_16.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblDtlLon_cnt_16
            // 
            lblDtlLon_cnt_16.BackColor = SystemColors.ButtonHighlight;
            lblDtlLon_cnt_16.BorderStyle = BorderStyle.FixedSingle;
            lblDtlLon_cnt_16.Font = new Font("Arial", 9F);
            lblDtlLon_cnt_16.Location = new Point(404, 39);
            lblDtlLon_cnt_16.Name = "lblDtlLon_cnt_16";
            lblDtlLon_cnt_16.Size = new Size(49, 24);
            lblDtlLon_cnt_16.TabIndex = 98;
            lblDtlLon_cnt_16.Text = "3";
            lblDtlLon_cnt_16.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblDtlLon_16
            // 
            lblDtlLon_16.BackColor = SystemColors.ButtonHighlight;
            lblDtlLon_16.BorderStyle = BorderStyle.FixedSingle;
            lblDtlLon_16.Font = new Font("Arial", 9F);
            lblDtlLon_16.Location = new Point(225, 39);
            lblDtlLon_16.Name = "lblDtlLon_16";
            lblDtlLon_16.Size = new Size(180, 24);
            lblDtlLon_16.TabIndex = 97;
            lblDtlLon_16.Text = "Lon convertor";
            lblDtlLon_16.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblDtlOutdoor_cnt_16
            // 
            lblDtlOutdoor_cnt_16.BackColor = SystemColors.ButtonHighlight;
            lblDtlOutdoor_cnt_16.BorderStyle = BorderStyle.FixedSingle;
            lblDtlOutdoor_cnt_16.Font = new Font("Arial", 9F);
            lblDtlOutdoor_cnt_16.Location = new Point(177, 39);
            lblDtlOutdoor_cnt_16.Name = "lblDtlOutdoor_cnt_16";
            lblDtlOutdoor_cnt_16.Size = new Size(49, 24);
            lblDtlOutdoor_cnt_16.TabIndex = 96;
            lblDtlOutdoor_cnt_16.Text = "3";
            lblDtlOutdoor_cnt_16.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblDtlRB_16
            // 
            lblDtlRB_16.BackColor = SystemColors.ButtonHighlight;
            lblDtlRB_16.BorderStyle = BorderStyle.FixedSingle;
            lblDtlRB_16.Font = new Font("Arial", 9F);
            lblDtlRB_16.Location = new Point(0, 83);
            lblDtlRB_16.Name = "lblDtlRB_16";
            lblDtlRB_16.Size = new Size(180, 24);
            lblDtlRB_16.TabIndex = 95;
            lblDtlRB_16.Text = "RB UNIT";
            lblDtlRB_16.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblDtlIndoor_16
            // 
            lblDtlIndoor_16.BackColor = SystemColors.ButtonHighlight;
            lblDtlIndoor_16.BorderStyle = BorderStyle.FixedSingle;
            lblDtlIndoor_16.Font = new Font("Arial", 9F);
            lblDtlIndoor_16.Location = new Point(0, 62);
            lblDtlIndoor_16.Name = "lblDtlIndoor_16";
            lblDtlIndoor_16.Size = new Size(180, 24);
            lblDtlIndoor_16.TabIndex = 94;
            lblDtlIndoor_16.Text = "Indoor";
            lblDtlIndoor_16.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblDtlOutdoor_16
            // 
            lblDtlOutdoor_16.BackColor = SystemColors.ButtonHighlight;
            lblDtlOutdoor_16.BorderStyle = BorderStyle.FixedSingle;
            lblDtlOutdoor_16.Font = new Font("Arial", 9F);
            lblDtlOutdoor_16.Location = new Point(0, 39);
            lblDtlOutdoor_16.Name = "lblDtlOutdoor_16";
            lblDtlOutdoor_16.Size = new Size(180, 24);
            lblDtlOutdoor_16.TabIndex = 93;
            lblDtlOutdoor_16.Text = "Outdoor";
            lblDtlOutdoor_16.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblIndoor_cnt_16
            // 
            lblIndoor_cnt_16.BackColor = SystemColors.ButtonHighlight;
            lblIndoor_cnt_16.Font = new Font("Arial", 9F);
            lblIndoor_cnt_16.Location = new Point(354, 1);
            lblIndoor_cnt_16.Name = "lblIndoor_cnt_16";
            lblIndoor_cnt_16.Size = new Size(58, 24);
            lblIndoor_cnt_16.TabIndex = 92;
            lblIndoor_cnt_16.Text = "150/400";
            lblIndoor_cnt_16.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblIndoor_16
            // 
            lblIndoor_16.BackColor = SystemColors.ButtonHighlight;
            lblIndoor_16.Font = new Font("Arial", 9F);
            lblIndoor_16.Location = new Point(295, 1);
            lblIndoor_16.Name = "lblIndoor_16";
            lblIndoor_16.Size = new Size(58, 24);
            lblIndoor_16.TabIndex = 91;
            lblIndoor_16.Text = "Indoor";
            lblIndoor_16.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblOutdoor_cnt_16
            // 
            lblOutdoor_cnt_16.BackColor = SystemColors.ButtonHighlight;
            lblOutdoor_cnt_16.Font = new Font("Arial", 9F);
            lblOutdoor_cnt_16.Location = new Point(155, 1);
            lblOutdoor_cnt_16.Name = "lblOutdoor_cnt_16";
            lblOutdoor_cnt_16.Size = new Size(58, 24);
            lblOutdoor_cnt_16.TabIndex = 90;
            lblOutdoor_cnt_16.Text = "10/100";
            lblOutdoor_cnt_16.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblOutdoor_16
            // 
            lblOutdoor_16.BackColor = SystemColors.ButtonHighlight;
            lblOutdoor_16.Font = new Font("Arial", 9F);
            lblOutdoor_16.Location = new Point(100, 1);
            lblOutdoor_16.Name = "lblOutdoor_16";
            lblOutdoor_16.Size = new Size(58, 24);
            lblOutdoor_16.TabIndex = 89;
            lblOutdoor_16.Text = "Outdoor";
            lblOutdoor_16.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblVRFName_16
            // 
            lblVRFName_16.BackColor = SystemColors.ButtonHighlight;
            lblVRFName_16.Font = new Font("Arial", 9F);
            lblVRFName_16.Location = new Point(30, 1);
            lblVRFName_16.Name = "lblVRFName_16";
            lblVRFName_16.Size = new Size(64, 24);
            lblVRFName_16.TabIndex = 88;
            lblVRFName_16.Text = "VRF 16";
            lblVRFName_16.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblBack_16
            // 
            lblBack_16.BackColor = SystemColors.ButtonHighlight;
            lblBack_16.BorderStyle = BorderStyle.FixedSingle;
            lblBack_16.Font = new Font("MS UI Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            lblBack_16.Location = new Point(0, 0);
            lblBack_16.Name = "lblBack_16";
            lblBack_16.Size = new Size(453, 107);
            lblBack_16.TabIndex = 87;
            lblBack_16.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // VRFgroup15
            // 
            VRFgroup15.Controls.Add(lblDtlSA_cnt_15);
            VRFgroup15.Controls.Add(lblDtlSA_15);
            VRFgroup15.Controls.Add(lblDtlRB_cnt_15);
            VRFgroup15.Controls.Add(lblDtlNWConv_cnt_15);
            VRFgroup15.Controls.Add(lblDtlNWConv_15);
            VRFgroup15.Controls.Add(lblDtlIndoor_cnt_15);
            VRFgroup15.Controls.Add(lblDtlLon_cnt_15);
            VRFgroup15.Controls.Add(lblDtlLon_15);
            VRFgroup15.Controls.Add(lblDtlOutdoor_cnt_15);
            VRFgroup15.Controls.Add(lblDtlRB_15);
            VRFgroup15.Controls.Add(lblDtlIndoor_15);
            VRFgroup15.Controls.Add(lblDtlOutdoor_15);
            VRFgroup15.Controls.Add(lblIndoor_cnt_15);
            VRFgroup15.Controls.Add(lblIndoor_15);
            VRFgroup15.Controls.Add(lblOutdoor_cnt_15);
            VRFgroup15.Controls.Add(lblOutdoor_15);
            VRFgroup15.Controls.Add(lblVRFName_15);
            VRFgroup15.Controls.Add(lblBack_15);
            VRFgroup15.Location = new Point(3, 1585);
            VRFgroup15.Name = "VRFgroup15";
            VRFgroup15.Size = new Size(453, 107);
            VRFgroup15.TabIndex = 14;
            VRFgroup15.TabStop = false;
            // 
            // lblDtlSA_cnt_15
            // 
            lblDtlSA_cnt_15.BackColor = SystemColors.ButtonHighlight;
            lblDtlSA_cnt_15.BorderStyle = BorderStyle.FixedSingle;
            lblDtlSA_cnt_15.Font = new Font("Arial", 9F);
            lblDtlSA_cnt_15.Location = new Point(404, 83);
            lblDtlSA_cnt_15.Name = "lblDtlSA_cnt_15";
            lblDtlSA_cnt_15.Size = new Size(49, 24);
            lblDtlSA_cnt_15.TabIndex = 104;
            lblDtlSA_cnt_15.Text = "3";
            lblDtlSA_cnt_15.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblDtlSA_15
            // 
            lblDtlSA_15.BackColor = SystemColors.ButtonHighlight;
            lblDtlSA_15.BorderStyle = BorderStyle.FixedSingle;
            lblDtlSA_15.Font = new Font("Arial", 9F);
            lblDtlSA_15.Location = new Point(225, 83);
            lblDtlSA_15.Name = "lblDtlSA_15";
            lblDtlSA_15.Size = new Size(180, 24);
            lblDtlSA_15.TabIndex = 103;
            lblDtlSA_15.Text = "etc登録 - Signal Amplifier";
            lblDtlSA_15.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblDtlRB_cnt_15
            // 
            lblDtlRB_cnt_15.BackColor = SystemColors.ButtonHighlight;
            lblDtlRB_cnt_15.BorderStyle = BorderStyle.FixedSingle;
            lblDtlRB_cnt_15.Font = new Font("Arial", 9F);
            lblDtlRB_cnt_15.Location = new Point(177, 83);
            lblDtlRB_cnt_15.Name = "lblDtlRB_cnt_15";
            lblDtlRB_cnt_15.Size = new Size(49, 24);
            lblDtlRB_cnt_15.TabIndex = 102;
            lblDtlRB_cnt_15.Text = "3";
            lblDtlRB_cnt_15.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblDtlNWConv_cnt_15
            // 
            lblDtlNWConv_cnt_15.BackColor = SystemColors.ButtonHighlight;
            lblDtlNWConv_cnt_15.BorderStyle = BorderStyle.FixedSingle;
            lblDtlNWConv_cnt_15.Font = new Font("Arial", 9F);
            lblDtlNWConv_cnt_15.Location = new Point(404, 62);
            lblDtlNWConv_cnt_15.Name = "lblDtlNWConv_cnt_15";
            lblDtlNWConv_cnt_15.Size = new Size(49, 24);
            lblDtlNWConv_cnt_15.TabIndex = 101;
            lblDtlNWConv_cnt_15.Text = "3";
            lblDtlNWConv_cnt_15.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblDtlNWConv_15
            // 
            lblDtlNWConv_15.BackColor = SystemColors.ButtonHighlight;
            lblDtlNWConv_15.BorderStyle = BorderStyle.FixedSingle;
            lblDtlNWConv_15.Font = new Font("Arial", 9F);
            lblDtlNWConv_15.Location = new Point(225, 62);
            lblDtlNWConv_15.Name = "lblDtlNWConv_15";
            lblDtlNWConv_15.Size = new Size(180, 24);
            lblDtlNWConv_15.TabIndex = 100;
            lblDtlNWConv_15.Text = "Network convertor";
            lblDtlNWConv_15.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblDtlIndoor_cnt_15
            // 
            lblDtlIndoor_cnt_15.BackColor = SystemColors.ButtonHighlight;
            lblDtlIndoor_cnt_15.BorderStyle = BorderStyle.FixedSingle;
            lblDtlIndoor_cnt_15.Font = new Font("Arial", 9F);
            lblDtlIndoor_cnt_15.Location = new Point(177, 62);
            lblDtlIndoor_cnt_15.Name = "lblDtlIndoor_cnt_15";
            lblDtlIndoor_cnt_15.Size = new Size(49, 24);
            lblDtlIndoor_cnt_15.TabIndex = 99;
            lblDtlIndoor_cnt_15.Text = "3";
            lblDtlIndoor_cnt_15.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblDtlLon_cnt_15
            // 
            lblDtlLon_cnt_15.BackColor = SystemColors.ButtonHighlight;
            lblDtlLon_cnt_15.BorderStyle = BorderStyle.FixedSingle;
            lblDtlLon_cnt_15.Font = new Font("Arial", 9F);
            lblDtlLon_cnt_15.Location = new Point(404, 39);
            lblDtlLon_cnt_15.Name = "lblDtlLon_cnt_15";
            lblDtlLon_cnt_15.Size = new Size(49, 24);
            lblDtlLon_cnt_15.TabIndex = 98;
            lblDtlLon_cnt_15.Text = "3";
            lblDtlLon_cnt_15.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblDtlLon_15
            // 
            lblDtlLon_15.BackColor = SystemColors.ButtonHighlight;
            lblDtlLon_15.BorderStyle = BorderStyle.FixedSingle;
            lblDtlLon_15.Font = new Font("Arial", 9F);
            lblDtlLon_15.Location = new Point(225, 39);
            lblDtlLon_15.Name = "lblDtlLon_15";
            lblDtlLon_15.Size = new Size(180, 24);
            lblDtlLon_15.TabIndex = 97;
            lblDtlLon_15.Text = "Lon convertor";
            lblDtlLon_15.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblDtlOutdoor_cnt_15
            // 
            lblDtlOutdoor_cnt_15.BackColor = SystemColors.ButtonHighlight;
            lblDtlOutdoor_cnt_15.BorderStyle = BorderStyle.FixedSingle;
            lblDtlOutdoor_cnt_15.Font = new Font("Arial", 9F);
            lblDtlOutdoor_cnt_15.Location = new Point(177, 39);
            lblDtlOutdoor_cnt_15.Name = "lblDtlOutdoor_cnt_15";
            lblDtlOutdoor_cnt_15.Size = new Size(49, 24);
            lblDtlOutdoor_cnt_15.TabIndex = 96;
            lblDtlOutdoor_cnt_15.Text = "3";
            lblDtlOutdoor_cnt_15.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblDtlRB_15
            // 
            lblDtlRB_15.BackColor = SystemColors.ButtonHighlight;
            lblDtlRB_15.BorderStyle = BorderStyle.FixedSingle;
            lblDtlRB_15.Font = new Font("Arial", 9F);
            lblDtlRB_15.Location = new Point(0, 83);
            lblDtlRB_15.Name = "lblDtlRB_15";
            lblDtlRB_15.Size = new Size(180, 24);
            lblDtlRB_15.TabIndex = 95;
            lblDtlRB_15.Text = "RB UNIT";
            lblDtlRB_15.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblDtlIndoor_15
            // 
            lblDtlIndoor_15.BackColor = SystemColors.ButtonHighlight;
            lblDtlIndoor_15.BorderStyle = BorderStyle.FixedSingle;
            lblDtlIndoor_15.Font = new Font("Arial", 9F);
            lblDtlIndoor_15.Location = new Point(0, 62);
            lblDtlIndoor_15.Name = "lblDtlIndoor_15";
            lblDtlIndoor_15.Size = new Size(180, 24);
            lblDtlIndoor_15.TabIndex = 94;
            lblDtlIndoor_15.Text = "Indoor";
            lblDtlIndoor_15.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblDtlOutdoor_15
            // 
            lblDtlOutdoor_15.BackColor = SystemColors.ButtonHighlight;
            lblDtlOutdoor_15.BorderStyle = BorderStyle.FixedSingle;
            lblDtlOutdoor_15.Font = new Font("Arial", 9F);
            lblDtlOutdoor_15.Location = new Point(0, 39);
            lblDtlOutdoor_15.Name = "lblDtlOutdoor_15";
            lblDtlOutdoor_15.Size = new Size(180, 24);
            lblDtlOutdoor_15.TabIndex = 93;
            lblDtlOutdoor_15.Text = "Outdoor";
            lblDtlOutdoor_15.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblIndoor_cnt_15
            // 
            lblIndoor_cnt_15.BackColor = SystemColors.ButtonHighlight;
            lblIndoor_cnt_15.Font = new Font("Arial", 9F);
            lblIndoor_cnt_15.Location = new Point(354, 1);
            lblIndoor_cnt_15.Name = "lblIndoor_cnt_15";
            lblIndoor_cnt_15.Size = new Size(58, 24);
            lblIndoor_cnt_15.TabIndex = 92;
            lblIndoor_cnt_15.Text = "150/400";
            lblIndoor_cnt_15.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblIndoor_15
            // 
            lblIndoor_15.BackColor = SystemColors.ButtonHighlight;
            lblIndoor_15.Font = new Font("Arial", 9F);
            lblIndoor_15.Location = new Point(295, 1);
            lblIndoor_15.Name = "lblIndoor_15";
            lblIndoor_15.Size = new Size(58, 24);
            lblIndoor_15.TabIndex = 91;
            lblIndoor_15.Text = "Indoor";
            lblIndoor_15.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblOutdoor_cnt_15
            // 
            lblOutdoor_cnt_15.BackColor = SystemColors.ButtonHighlight;
            lblOutdoor_cnt_15.Font = new Font("Arial", 9F);
            lblOutdoor_cnt_15.Location = new Point(155, 1);
            lblOutdoor_cnt_15.Name = "lblOutdoor_cnt_15";
            lblOutdoor_cnt_15.Size = new Size(58, 24);
            lblOutdoor_cnt_15.TabIndex = 90;
            lblOutdoor_cnt_15.Text = "10/100";
            lblOutdoor_cnt_15.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblOutdoor_15
            // 
            lblOutdoor_15.BackColor = SystemColors.ButtonHighlight;
            lblOutdoor_15.Font = new Font("Arial", 9F);
            lblOutdoor_15.Location = new Point(100, 1);
            lblOutdoor_15.Name = "lblOutdoor_15";
            lblOutdoor_15.Size = new Size(58, 24);
            lblOutdoor_15.TabIndex = 89;
            lblOutdoor_15.Text = "Outdoor";
            lblOutdoor_15.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblVRFName_15
            // 
            lblVRFName_15.BackColor = SystemColors.ButtonHighlight;
            lblVRFName_15.Font = new Font("Arial", 9F);
            lblVRFName_15.Location = new Point(30, 1);
            lblVRFName_15.Name = "lblVRFName_15";
            lblVRFName_15.Size = new Size(64, 24);
            lblVRFName_15.TabIndex = 88;
            lblVRFName_15.Text = "VRF 15";
            lblVRFName_15.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblBack_15
            // 
            lblBack_15.BackColor = SystemColors.ButtonHighlight;
            lblBack_15.BorderStyle = BorderStyle.FixedSingle;
            lblBack_15.Font = new Font("MS UI Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            lblBack_15.Location = new Point(0, 0);
            lblBack_15.Name = "lblBack_15";
            lblBack_15.Size = new Size(453, 107);
            lblBack_15.TabIndex = 87;
            lblBack_15.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // VRFgroup14
            // 
            VRFgroup14.Controls.Add(lblDtlSA_cnt_14);
            VRFgroup14.Controls.Add(lblDtlSA_14);
            VRFgroup14.Controls.Add(lblDtlRB_cnt_14);
            VRFgroup14.Controls.Add(lblDtlNWConv_cnt_14);
            VRFgroup14.Controls.Add(lblDtlNWConv_14);
            VRFgroup14.Controls.Add(lblDtlIndoor_cnt_14);
            VRFgroup14.Controls.Add(lblDtlLon_cnt_14);
            VRFgroup14.Controls.Add(lblDtlLon_14);
            VRFgroup14.Controls.Add(lblDtlOutdoor_cnt_14);
            VRFgroup14.Controls.Add(lblDtlRB_14);
            VRFgroup14.Controls.Add(lblDtlIndoor_14);
            VRFgroup14.Controls.Add(lblDtlOutdoor_14);
            VRFgroup14.Controls.Add(lblIndoor_cnt_14);
            VRFgroup14.Controls.Add(lblIndoor_14);
            VRFgroup14.Controls.Add(lblOutdoor_cnt_14);
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();
        }
    }
}
