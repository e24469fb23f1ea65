using System;
using System.Windows.Forms;
using NewVRF.CustomTool;

namespace NewVRF.Forms
{
    /// <summary>
    /// パイプ長合計入力
    /// The caller reads the typed length from the control named "lbl_Lmgth" after OK.
    /// </summary>
    public class Input_Form : Form
    {
        private System.ComponentModel.IContainer components = null;
        private NmTextBox lbl_Lmgth;
        private UnitLabel unitLabel1;
        private Button button1;
        private Button button2;

        public Input_Form()
        {
            InitializeComponent();
            this.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3, 1, 2, 1);
            unitLabel1.Preference = enm_Preference.enm_Length;
            unitLabel1.messageSubIndex = 0;
            unitLabel1.reflesh = 1;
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
            this.lbl_Lmgth = new NewVRF.CustomTool.NmTextBox();
            this.unitLabel1 = new NewVRF.CustomTool.UnitLabel();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_Lmgth
            // 
            this.lbl_Lmgth.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
            this.lbl_Lmgth.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
            this.lbl_Lmgth.DecimalPlace = 1;
            this.lbl_Lmgth.Location = new System.Drawing.Point(12, 12);
            this.lbl_Lmgth.MaxLength = 8;
            this.lbl_Lmgth.Name = "lbl_Lmgth";
            this.lbl_Lmgth.Size = new System.Drawing.Size(100, 20);
            this.lbl_Lmgth.TabIndex = 0;
            this.lbl_Lmgth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // unitLabel1
            // 
            this.unitLabel1.AutoSize = true;
            this.unitLabel1.Location = new System.Drawing.Point(118, 16);
            this.unitLabel1.Name = "unitLabel1";
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(12, 44);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(80, 26);
            this.button1.TabIndex = 1;
            this.button1.Text = "OK";
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(100, 44);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(80, 26);
            this.button2.TabIndex = 2;
            this.button2.Text = "Cancel";
            // 
            // Input_Form
            // 
            this.AcceptButton = this.button1;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(194, 82);
            this.Controls.Add(this.lbl_Lmgth);
            this.Controls.Add(this.unitLabel1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Input_Form";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
