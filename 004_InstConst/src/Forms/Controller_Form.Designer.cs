using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Inst_Const.Forms
{
    /// <summary>
    /// Controller 설치 로직 구현 Form
    /// </summary>
    partial class Controller_Form
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Controller_Form));
            this.panel3 = new System.Windows.Forms.Panel();
            this.controllerUnit3 = new Inst_Const.CustomTool.ControllerUnit();
            this.controllerUnit2 = new Inst_Const.CustomTool.ControllerUnit();
            this.controllerUnit1 = new Inst_Const.CustomTool.ControllerUnit();
            this.panel4 = new System.Windows.Forms.Panel();
            this.controllerUnit6 = new Inst_Const.CustomTool.ControllerUnit();
            this.controllerUnit5 = new Inst_Const.CustomTool.ControllerUnit();
            this.controllerUnit4 = new Inst_Const.CustomTool.ControllerUnit();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.controllerUnit9 = new Inst_Const.CustomTool.ControllerUnit();
            this.controllerUnit8 = new Inst_Const.CustomTool.ControllerUnit();
            this.controllerUnit7 = new Inst_Const.CustomTool.ControllerUnit();
            this.label4 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.controllerUnit12 = new Inst_Const.CustomTool.ControllerUnit();
            this.controllerUnit11 = new Inst_Const.CustomTool.ControllerUnit();
            this.controllerUnit10 = new Inst_Const.CustomTool.ControllerUnit();
            this.panel7 = new System.Windows.Forms.Panel();
            this.controllerUnit15 = new Inst_Const.CustomTool.ControllerUnit();
            this.controllerUnit14 = new Inst_Const.CustomTool.ControllerUnit();
            this.controllerUnit13 = new Inst_Const.CustomTool.ControllerUnit();
            this.panel8 = new System.Windows.Forms.Panel();
            this.controllerUnit18 = new Inst_Const.CustomTool.ControllerUnit();
            this.controllerUnit17 = new Inst_Const.CustomTool.ControllerUnit();
            this.controllerUnit16 = new Inst_Const.CustomTool.ControllerUnit();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel8.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.panel8);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.panel5);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.panel6);
            this.panel2.Controls.Add(this.panel7);
            this.panel2.Location = new System.Drawing.Point(5, 75);
            this.panel2.Size = new System.Drawing.Size(1005, 603);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(229)))), ((int)(((byte)(235)))));
            this.panel3.Controls.Add(this.controllerUnit3);
            this.panel3.Controls.Add(this.controllerUnit2);
            this.panel3.Controls.Add(this.controllerUnit1);
            this.panel3.Location = new System.Drawing.Point(14, 17);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(930, 240);
            this.panel3.TabIndex = 0;
            this.panel3.Visible = false;
            // 
            // controllerUnit3
            // 
            this.controllerUnit3.AccessoryID = 0;
            this.controllerUnit3.BackColor = System.Drawing.Color.FromArgb(222, 229, 235);
            this.controllerUnit3.CntrllrID = 0;
            this.controllerUnit3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.controllerUnit3.IndoorNos = 0;
            this.controllerUnit3.Location = new System.Drawing.Point(632, 3);
            this.controllerUnit3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.controllerUnit3.ModelName1 = "lbl_ModelName1";
            this.controllerUnit3.ModelName2 = "";
            this.controllerUnit3.Name = "controllerUnit3";
            this.controllerUnit3.OutdoorNos = 0;
            this.controllerUnit3.Size = new System.Drawing.Size(283, 232);
            this.controllerUnit3.TabIndex = 2;
            this.controllerUnit3.TitleText = "System Controller";
            this.controllerUnit3.Visible = false;
            // 
            // controllerUnit2
            // 
            this.controllerUnit2.AccessoryID = 0;
            this.controllerUnit2.BackColor = System.Drawing.Color.FromArgb(222, 229, 235);
            this.controllerUnit2.CntrllrID = 0;
            this.controllerUnit2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.controllerUnit2.IndoorNos = 0;
            this.controllerUnit2.Location = new System.Drawing.Point(326, 3);
            this.controllerUnit2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.controllerUnit2.ModelName1 = "lbl_ModelName1";
            this.controllerUnit2.ModelName2 = "lbl_ModelName2";
            this.controllerUnit2.Name = "controllerUnit2";
            this.controllerUnit2.OutdoorNos = 0;
            this.controllerUnit2.Size = new System.Drawing.Size(283, 232);
            this.controllerUnit2.TabIndex = 1;
            this.controllerUnit2.TitleText = "System Controller";
            this.controllerUnit2.Visible = false;
            // 
            // controllerUnit1
            // 
            this.controllerUnit1.AccessoryID = 0;
            this.controllerUnit1.BackColor = System.Drawing.Color.FromArgb(222, 229, 235);
            this.controllerUnit1.CntrllrID = 0;
            this.controllerUnit1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.controllerUnit1.IndoorNos = 0;
            this.controllerUnit1.Location = new System.Drawing.Point(20, 3);
            this.controllerUnit1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.controllerUnit1.ModelName1 = "lbl_ModelName1";
            this.controllerUnit1.ModelName2 = "lbl_ModelName2";
            this.controllerUnit1.Name = "controllerUnit1";
            this.controllerUnit1.OutdoorNos = 0;
            this.controllerUnit1.Size = new System.Drawing.Size(283, 232);
            this.controllerUnit1.TabIndex = 0;
            this.controllerUnit1.TitleText = "System Controller";
            this.controllerUnit1.Visible = false;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(229)))), ((int)(((byte)(235)))));
            this.panel4.Controls.Add(this.controllerUnit6);
            this.panel4.Controls.Add(this.controllerUnit5);
            this.panel4.Controls.Add(this.controllerUnit4);
            this.panel4.Location = new System.Drawing.Point(33, 285);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(930, 240);
            this.panel4.TabIndex = 1;
            this.panel4.Visible = false;
            // 
            // controllerUnit6
            // 
            this.controllerUnit6.AccessoryID = 0;
            this.controllerUnit6.BackColor = System.Drawing.Color.FromArgb(222, 229, 235);
            this.controllerUnit6.CntrllrID = 0;
            this.controllerUnit6.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.controllerUnit6.IndoorNos = 0;
            this.controllerUnit6.Location = new System.Drawing.Point(632, 2);
            this.controllerUnit6.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.controllerUnit6.ModelName1 = "lbl_ModelName1";
            this.controllerUnit6.ModelName2 = "lbl_ModelName2";
            this.controllerUnit6.Name = "controllerUnit6";
            this.controllerUnit6.OutdoorNos = 0;
            this.controllerUnit6.Size = new System.Drawing.Size(283, 232);
            this.controllerUnit6.TabIndex = 5;
            this.controllerUnit6.TitleText = "System Controller";
            this.controllerUnit6.Visible = false;
            // 
            // controllerUnit5
            // 
            this.controllerUnit5.AccessoryID = 0;
            this.controllerUnit5.BackColor = System.Drawing.Color.FromArgb(222, 229, 235);
            this.controllerUnit5.CntrllrID = 0;
            this.controllerUnit5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.controllerUnit5.IndoorNos = 0;
            this.controllerUnit5.Location = new System.Drawing.Point(326, 3);
            this.controllerUnit5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.controllerUnit5.ModelName1 = "lbl_ModelName1";
            this.controllerUnit5.ModelName2 = "lbl_ModelName2";
            this.controllerUnit5.Name = "controllerUnit5";
            this.controllerUnit5.OutdoorNos = 0;
            this.controllerUnit5.Size = new System.Drawing.Size(283, 232);
            this.controllerUnit5.TabIndex = 4;
            this.controllerUnit5.TitleText = "System Controller";
            this.controllerUnit5.Visible = false;
            // 
            // controllerUnit4
            // 
            this.controllerUnit4.AccessoryID = 0;
            this.controllerUnit4.BackColor = System.Drawing.Color.FromArgb(222, 229, 235);
            this.controllerUnit4.CntrllrID = 0;
            this.controllerUnit4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.controllerUnit4.IndoorNos = 0;
            this.controllerUnit4.Location = new System.Drawing.Point(20, 3);
            this.controllerUnit4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.controllerUnit4.ModelName1 = "lbl_ModelName1";
            this.controllerUnit4.ModelName2 = "lbl_ModelName2";
            this.controllerUnit4.Name = "controllerUnit4";
            this.controllerUnit4.OutdoorNos = 0;
            this.controllerUnit4.Size = new System.Drawing.Size(283, 232);
            this.controllerUnit4.TabIndex = 3;
            this.controllerUnit4.TitleText = "System Controller";
            this.controllerUnit4.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(35, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 18);
            this.label1.TabIndex = 2;
            this.label1.Text = "Control";
            this.label1.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(36, 265);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 18);
            this.label2.TabIndex = 3;
            this.label2.Text = "Control";
            this.label2.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(17, 312);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 18);
            this.label3.TabIndex = 5;
            this.label3.Text = "Control";
            this.label3.Visible = false;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.FromArgb(222, 229, 235);
            this.panel5.Controls.Add(this.controllerUnit9);
            this.panel5.Controls.Add(this.controllerUnit8);
            this.panel5.Controls.Add(this.controllerUnit7);
            this.panel5.Location = new System.Drawing.Point(14, 331);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(930, 240);
            this.panel5.TabIndex = 4;
            this.panel5.Visible = false;
            // 
            // controllerUnit9
            // 
            this.controllerUnit9.AccessoryID = 0;
            this.controllerUnit9.BackColor = System.Drawing.Color.FromArgb(222, 229, 235);
            this.controllerUnit9.CntrllrID = 0;
            this.controllerUnit9.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.controllerUnit9.IndoorNos = 0;
            this.controllerUnit9.Location = new System.Drawing.Point(632, 2);
            this.controllerUnit9.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.controllerUnit9.ModelName1 = "lbl_ModelName1";
            this.controllerUnit9.ModelName2 = "lbl_ModelName2";
            this.controllerUnit9.Name = "controllerUnit9";
            this.controllerUnit9.OutdoorNos = 0;
            this.controllerUnit9.Size = new System.Drawing.Size(283, 232);
            this.controllerUnit9.TabIndex = 5;
            this.controllerUnit9.TitleText = "System Controller";
            this.controllerUnit9.Visible = false;
            // 
            // controllerUnit8
            // 
            this.controllerUnit8.AccessoryID = 0;
            this.controllerUnit8.BackColor = System.Drawing.Color.FromArgb(222, 229, 235);
            this.controllerUnit8.CntrllrID = 0;
            this.controllerUnit8.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.controllerUnit8.IndoorNos = 0;
            this.controllerUnit8.Location = new System.Drawing.Point(326, 3);
            this.controllerUnit8.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.controllerUnit8.ModelName1 = "lbl_ModelName1";
            this.controllerUnit8.ModelName2 = "lbl_ModelName2";
            this.controllerUnit8.Name = "controllerUnit8";
            this.controllerUnit8.OutdoorNos = 0;
            this.controllerUnit8.Size = new System.Drawing.Size(283, 232);
            this.controllerUnit8.TabIndex = 4;
            this.controllerUnit8.TitleText = "System Controller";
            this.controllerUnit8.Visible = false;
            // 
            // controllerUnit7
            // 
            this.controllerUnit7.AccessoryID = 0;
            this.controllerUnit7.BackColor = System.Drawing.Color.FromArgb(222, 229, 235);
            this.controllerUnit7.CntrllrID = 0;
            this.controllerUnit7.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.controllerUnit7.IndoorNos = 0;
            this.controllerUnit7.Location = new System.Drawing.Point(20, 3);
            this.controllerUnit7.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.controllerUnit7.ModelName1 = "lbl_ModelName1";
            this.controllerUnit7.ModelName2 = "lbl_ModelName2";
            this.controllerUnit7.Name = "controllerUnit7";
            this.controllerUnit7.OutdoorNos = 0;
            this.controllerUnit7.Size = new System.Drawing.Size(283, 232);
            this.controllerUnit7.TabIndex = 3;
            this.controllerUnit7.TitleText = "System Controller";
            this.controllerUnit7.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(-7, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(61, 18);
            this.label4.TabIndex = 7;
            this.label4.Text = "Control";
            this.label4.Visible = false;
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.FromArgb(222, 229, 235);
            this.panel6.Controls.Add(this.controllerUnit12);
            this.panel6.Controls.Add(this.controllerUnit11);
            this.panel6.Controls.Add(this.controllerUnit10);
            this.panel6.Location = new System.Drawing.Point(-10, 36);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(930, 240);
            this.panel6.TabIndex = 6;
            this.panel6.Visible = false;
            // 
            // controllerUnit12
            // 
            this.controllerUnit12.AccessoryID = 0;
            this.controllerUnit12.BackColor = System.Drawing.Color.FromArgb(222, 229, 235);
            this.controllerUnit12.CntrllrID = 0;
            this.controllerUnit12.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.controllerUnit12.IndoorNos = 0;
            this.controllerUnit12.Location = new System.Drawing.Point(632, 2);
            this.controllerUnit12.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.controllerUnit12.ModelName1 = "lbl_ModelName1";
            this.controllerUnit12.ModelName2 = "lbl_ModelName2";
            this.controllerUnit12.Name = "controllerUnit12";
            this.controllerUnit12.OutdoorNos = 0;
            this.controllerUnit12.Size = new System.Drawing.Size(283, 232);
            this.controllerUnit12.TabIndex = 5;
            this.controllerUnit12.TitleText = "System Controller";
            this.controllerUnit12.Visible = false;
            // 
            // controllerUnit11
            // 
            this.controllerUnit11.AccessoryID = 0;
            this.controllerUnit11.BackColor = System.Drawing.Color.FromArgb(222, 229, 235);
            this.controllerUnit11.CntrllrID = 0;
            this.controllerUnit11.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.controllerUnit11.IndoorNos = 0;
            this.controllerUnit11.Location = new System.Drawing.Point(326, 3);
            this.controllerUnit11.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.controllerUnit11.ModelName1 = "lbl_ModelName1";
            this.controllerUnit11.ModelName2 = "lbl_ModelName2";
            this.controllerUnit11.Name = "controllerUnit11";
            this.controllerUnit11.OutdoorNos = 0;
            this.controllerUnit11.Size = new System.Drawing.Size(283, 232);
            this.controllerUnit11.TabIndex = 4;
            this.controllerUnit11.TitleText = "System Controller";
            this.controllerUnit11.Visible = false;
            // 
            // controllerUnit10
            // 
            this.controllerUnit10.AccessoryID = 0;
            this.controllerUnit10.BackColor = System.Drawing.Color.FromArgb(222, 229, 235);
            this.controllerUnit10.CntrllrID = 0;
            this.controllerUnit10.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.controllerUnit10.IndoorNos = 0;
            this.controllerUnit10.Location = new System.Drawing.Point(20, 3);
            this.controllerUnit10.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.controllerUnit10.ModelName1 = "lbl_ModelName1";
            this.controllerUnit10.ModelName2 = "lbl_ModelName2";
            this.controllerUnit10.Name = "controllerUnit10";
            this.controllerUnit10.OutdoorNos = 0;
            this.controllerUnit10.Size = new System.Drawing.Size(283, 232);
            this.controllerUnit10.TabIndex = 3;
            this.controllerUnit10.TitleText = "System Controller";
            this.controllerUnit10.Visible = false;
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.FromArgb(222, 229, 235);
            this.panel7.Controls.Add(this.controllerUnit15);
            this.panel7.Controls.Add(this.controllerUnit14);
            this.panel7.Controls.Add(this.controllerUnit13);
            this.panel7.Location = new System.Drawing.Point(37, 181);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(930, 240);
            this.panel7.TabIndex = 9;
            this.panel7.Visible = false;
            // 
            // controllerUnit15
            // 
            this.controllerUnit15.AccessoryID = 0;
            this.controllerUnit15.BackColor = System.Drawing.Color.FromArgb(222, 229, 235);
            this.controllerUnit15.CntrllrID = 0;
            this.controllerUnit15.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.controllerUnit15.IndoorNos = 0;
            this.controllerUnit15.Location = new System.Drawing.Point(632, 2);
            this.controllerUnit15.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.controllerUnit15.ModelName1 = "lbl_ModelName1";
            this.controllerUnit15.ModelName2 = "lbl_ModelName2";
            this.controllerUnit15.Name = "controllerUnit15";
            this.controllerUnit15.OutdoorNos = 0;
            this.controllerUnit15.Size = new System.Drawing.Size(283, 232);
            this.controllerUnit15.TabIndex = 5;
            this.controllerUnit15.TitleText = "System Controller";
            this.controllerUnit15.Visible = false;
            // 
            // controllerUnit14
            // 
            this.controllerUnit14.AccessoryID = 0;
            this.controllerUnit14.BackColor = System.Drawing.Color.FromArgb(222, 229, 235);
            this.controllerUnit14.CntrllrID = 0;
            this.controllerUnit14.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.controllerUnit14.IndoorNos = 0;
            this.controllerUnit14.Location = new System.Drawing.Point(326, 3);
            this.controllerUnit14.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.controllerUnit14.ModelName1 = "lbl_ModelName1";
            this.controllerUnit14.ModelName2 = "lbl_ModelName2";
            this.controllerUnit14.Name = "controllerUnit14";
            this.controllerUnit14.OutdoorNos = 0;
            this.controllerUnit14.Size = new System.Drawing.Size(283, 232);
            this.controllerUnit14.TabIndex = 4;
            this.controllerUnit14.TitleText = "System Controller";
            this.controllerUnit14.Visible = false;
            // 
            // controllerUnit13
            // 
            this.controllerUnit13.AccessoryID = 0;
            this.controllerUnit13.BackColor = System.Drawing.Color.FromArgb(222, 229, 235);
            this.controllerUnit13.CntrllrID = 0;
            this.controllerUnit13.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.controllerUnit13.IndoorNos = 0;
            this.controllerUnit13.Location = new System.Drawing.Point(20, 3);
            this.controllerUnit13.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.controllerUnit13.ModelName1 = "lbl_ModelName1";
            this.controllerUnit13.ModelName2 = "lbl_ModelName2";
            this.controllerUnit13.Name = "controllerUnit13";
            this.controllerUnit13.OutdoorNos = 0;
            this.controllerUnit13.Size = new System.Drawing.Size(283, 232);
            this.controllerUnit13.TabIndex = 3;
            this.controllerUnit13.TitleText = "System Controller";
            this.controllerUnit13.Visible = false;
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(229)))), ((int)(((byte)(235)))));
            this.panel8.Controls.Add(this.controllerUnit18);
            this.panel8.Controls.Add(this.controllerUnit17);
            this.panel8.Controls.Add(this.controllerUnit16);
            this.panel8.Location = new System.Drawing.Point(43, 88);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(930, 240);
            this.panel8.TabIndex = 0;
            this.panel8.Visible = false;
            // 
            // controllerUnit18
            // 
            this.controllerUnit18.AccessoryID = 0;
            this.controllerUnit18.BackColor = System.Drawing.Color.FromArgb(222, 229, 235);
            this.controllerUnit18.CntrllrID = 0;
            this.controllerUnit18.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.controllerUnit18.IndoorNos = 0;
            this.controllerUnit18.Location = new System.Drawing.Point(632, 3);
            this.controllerUnit18.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.controllerUnit18.ModelName1 = "lbl_ModelName1";
            this.controllerUnit18.ModelName2 = "";
            this.controllerUnit18.Name = "controllerUnit18";
            this.controllerUnit18.OutdoorNos = 0;
            this.controllerUnit18.Size = new System.Drawing.Size(283, 232);
            this.controllerUnit18.TabIndex = 2;
            this.controllerUnit18.TitleText = "System Controller";
            this.controllerUnit18.Visible = false;
            // 
            // controllerUnit17
            // 
            this.controllerUnit17.AccessoryID = 0;
            this.controllerUnit17.BackColor = System.Drawing.Color.FromArgb(222, 229, 235);
            this.controllerUnit17.CntrllrID = 0;
            this.controllerUnit17.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.controllerUnit17.IndoorNos = 0;
            this.controllerUnit17.Location = new System.Drawing.Point(326, 3);
            this.controllerUnit17.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.controllerUnit17.ModelName1 = "lbl_ModelName1";
            this.controllerUnit17.ModelName2 = "lbl_ModelName2";
            this.controllerUnit17.Name = "controllerUnit17";
            this.controllerUnit17.OutdoorNos = 0;
            this.controllerUnit17.Size = new System.Drawing.Size(283, 232);
            this.controllerUnit17.TabIndex = 1;
            this.controllerUnit17.TitleText = "System Controller";
            this.controllerUnit17.Visible = false;
            // 
            // controllerUnit16
            // 
            this.controllerUnit16.AccessoryID = 0;
            this.controllerUnit16.BackColor = System.Drawing.Color.FromArgb(222, 229, 235);
            this.controllerUnit16.CntrllrID = 0;
            this.controllerUnit16.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.controllerUnit16.IndoorNos = 0;
            this.controllerUnit16.Location = new System.Drawing.Point(20, 3);
            this.controllerUnit16.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.controllerUnit16.ModelName1 = "lbl_ModelName1";
            this.controllerUnit16.ModelName2 = "lbl_ModelName2";
            this.controllerUnit16.Name = "controllerUnit16";
            this.controllerUnit16.OutdoorNos = 0;
            this.controllerUnit16.Size = new System.Drawing.Size(283, 232);
            this.controllerUnit16.TabIndex = 0;
            this.controllerUnit16.TitleText = "System Controller";
            this.controllerUnit16.Visible = false;
            // 
            // Controller_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1016, 713);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Controller_Form";
            this.Text = "Central Controllers";
            this.Load += new System.EventHandler(this.Controller_Form_Load);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Panel panel4;
        private Panel panel3;
        private Label label2;
        private Label label1;
        private CustomTool.ControllerUnit controllerUnit5;
        private CustomTool.ControllerUnit controllerUnit4;
        private CustomTool.ControllerUnit controllerUnit3;
        private CustomTool.ControllerUnit controllerUnit2;
        private CustomTool.ControllerUnit controllerUnit1;
        private CustomTool.ControllerUnit controllerUnit6;
        private Label label3;
        private Panel panel5;
        private CustomTool.ControllerUnit controllerUnit9;
        private CustomTool.ControllerUnit controllerUnit8;
        private CustomTool.ControllerUnit controllerUnit7;
        private Label label4;
        private Panel panel6;
        private CustomTool.ControllerUnit controllerUnit12;
        private CustomTool.ControllerUnit controllerUnit11;
        private CustomTool.ControllerUnit controllerUnit10;
        private Panel panel7;
        private CustomTool.ControllerUnit controllerUnit15;
        private CustomTool.ControllerUnit controllerUnit14;
        private CustomTool.ControllerUnit controllerUnit13;
        private Panel panel8;
        private CustomTool.ControllerUnit controllerUnit18;
        private CustomTool.ControllerUnit controllerUnit17;
        private CustomTool.ControllerUnit controllerUnit16;
    }
}
