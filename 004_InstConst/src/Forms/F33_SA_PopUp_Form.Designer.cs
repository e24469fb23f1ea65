namespace Inst_Const.Forms
{
    partial class F33_SA_PopUp_Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button Closebtn;
        private Inst_Const.CustomTool.SignalAmpSegmentUnitEx signalAmpSegmentUnitEx1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(F33_SA_PopUp_Form));
            this.Closebtn = new System.Windows.Forms.Button();
            this.signalAmpSegmentUnitEx1 = new Inst_Const.CustomTool.SignalAmpSegmentUnitEx();
            this.SuspendLayout();
            // 
            // Closebtn
            // 
            this.Closebtn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Closebtn.BackgroundImage")));
            this.Closebtn.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Closebtn.ForeColor = System.Drawing.Color.White;
            this.Closebtn.Location = new System.Drawing.Point(260, 585);
            this.Closebtn.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.Closebtn.Name = "Closebtn";
            this.Closebtn.Size = new System.Drawing.Size(81, 30);
            this.Closebtn.TabIndex = 81;
            this.Closebtn.Text = "Close";
            this.Closebtn.UseVisualStyleBackColor = true;
            this.Closebtn.Click += new System.EventHandler(this.Closebtn_Click);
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
            this.signalAmpSegmentUnitEx1.Location = new System.Drawing.Point(28, 25);
            this.signalAmpSegmentUnitEx1.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.signalAmpSegmentUnitEx1.Name = "signalAmpSegmentUnitEx1";
            this.signalAmpSegmentUnitEx1.OutdoorCount = 0;
            this.signalAmpSegmentUnitEx1.SegmentIndex = 0;
            this.signalAmpSegmentUnitEx1.SegmentMsgID = new Inst_Const.CustomTool.SignalAmpUtils.SignalAmpMsgID[32];
            this.signalAmpSegmentUnitEx1.SignalAmpName = null;
            this.signalAmpSegmentUnitEx1.Size = new System.Drawing.Size(425, 526);
            this.signalAmpSegmentUnitEx1.SumCount = 0;
            this.signalAmpSegmentUnitEx1.TabIndex = 82;
            this.signalAmpSegmentUnitEx1.VrfIndex = 0;
            // 
            // F33_SA_PopUp_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(382, 633);
            this.Controls.Add(this.signalAmpSegmentUnitEx1);
            this.Controls.Add(this.Closebtn);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "F33_SA_PopUp_Form";
            this.Text = "Display order";
            this.Load += new System.EventHandler(this.F33_SA_PopUp_Form_Load);
            this.ResumeLayout(false);

        }
    }
}
