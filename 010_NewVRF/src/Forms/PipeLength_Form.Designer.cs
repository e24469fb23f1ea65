#region

using NewVRF.Modure;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace NewVRF.Forms
{
    partial class PipeLength_Form
    {
        private IContainer components;

        private Panel panel1;
        private CustomTool.NmTextBox nmTextBox1;
        private CustomTool.UnitLabel unitLabel1;
        private Label label1;
        private Button button1;
        private Label lbl_Err;
        public CheckBox PssKitCkBox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            panel1 = new Panel();
            button1 = new Button();
            label1 = new Label();
            lbl_Err = new Label();
            nmTextBox1 = new CustomTool.NmTextBox();
            unitLabel1 = new CustomTool.UnitLabel();
            PssKitCkBox = new CheckBox();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.FromArgb(197, 211, 221);
            panel1.Controls.Add(button1);
            panel1.Controls.Add(nmTextBox1);
            panel1.Controls.Add(unitLabel1);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(PssKitCkBox);
            panel1.Location = new System.Drawing.Point(5, 7);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(280, 139);
            panel1.TabIndex = 0;
            // 
            // button1
            // 
            button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            button1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            button1.ForeColor = System.Drawing.Color.White;
            button1.Location = new System.Drawing.Point(88, 87);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(99, 28);
            button1.TabIndex = 26;
            button1.Text = "button1";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label1.Location = new System.Drawing.Point(19, 42);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(39, 14);
            label1.TabIndex = 24;
            label1.Text = "home";
            // 
            // lbl_Err
            // 
            lbl_Err.AutoSize = true;
            lbl_Err.BackColor = System.Drawing.Color.White;
            lbl_Err.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lbl_Err.ForeColor = System.Drawing.Color.Red;
            lbl_Err.Location = new System.Drawing.Point(7, 151);
            lbl_Err.Name = "lbl_Err";
            lbl_Err.Size = new System.Drawing.Size(0, 15);
            lbl_Err.TabIndex = 1;
            // 
            // nmTextBox1
            // 
            nmTextBox1.CheckedKind = CustomTool.NmTextBox.InputCheckedKind.Integer;
            nmTextBox1.CheckedTiming = CustomTool.NmTextBox.InputCheckedTiming.Validating;
            nmTextBox1.CurrencyValue = 0;
            nmTextBox1.DecimalPlace = 0;
            nmTextBox1.isModified = false;
            nmTextBox1.Location = new System.Drawing.Point(145, 38);
            nmTextBox1.MaxLength = 5;
            nmTextBox1.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            nmTextBox1.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            nmTextBox1.Name = "nmTextBox1";
            nmTextBox1.Size = new System.Drawing.Size(81, 20);
            nmTextBox1.TabIndex = 23;
            nmTextBox1.TextAlign = HorizontalAlignment.Right;
            // 
            // unitLabel1
            // 
            unitLabel1.AutoSize = true;
            unitLabel1.ForeColor = System.Drawing.Color.Blue;
            unitLabel1.Location = new System.Drawing.Point(232, 43);
            unitLabel1.messageSubIndex = 0;
            unitLabel1.Name = "unitLabel1";
            unitLabel1.Preference = enm_Preference.enm_Language;
            unitLabel1.Size = new System.Drawing.Size(30, 14);
            unitLabel1.TabIndex = 25;
            unitLabel1.Text = "unitL";
            // 
            // PssKitCkBox
            PssKitCkBox.AutoSize = true;
            PssKitCkBox.Location = new System.Drawing.Point(19, 64);
            PssKitCkBox.Name = "PssKitCkBox";
            PssKitCkBox.TabIndex = 27;
            PssKitCkBox.Visible = false;
            // PipeLength_Form
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(26, 83, 146);
            ClientSize = new System.Drawing.Size(292, 171);
            ControlBox = false;
            Controls.Add(lbl_Err);
            Controls.Add(panel1);
            Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Name = "PipeLength_Form";
            Text = "PipeLength";
            Load += PipeLength_Form_Load;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
