// FM's own copy of the ML program's ML_ControllerUnit (015_VRFML/src/ML_ControllerUnit.Designer.cs): FM_Controller
// uses it by the name FM_ControllerUnit with FM_OwnerForm, and the programs are separate
// executables that do not reference each other.
namespace VRF_FM
{
    partial class FM_ControllerUnit
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbl_SpecTitl = new System.Windows.Forms.Label();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.butnAuto = new System.Windows.Forms.Button();
            this.nmTextBox2 = new NewVRF.CustomTool.NmTextBox();
            this.lbl_ModelName2 = new System.Windows.Forms.Label();
            this.nmTextBox1 = new NewVRF.CustomTool.NmTextBox();
            this.lbl_ModelName1 = new System.Windows.Forms.Label();
            this.lbl_MdlTitl = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbl_Title = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(237)))));
            this.panel1.Controls.Add(this.lbl_SpecTitl);
            this.panel1.Controls.Add(this.richTextBox1);
            this.panel1.Controls.Add(this.butnAuto);
            this.panel1.Controls.Add(this.nmTextBox2);
            this.panel1.Controls.Add(this.lbl_ModelName2);
            this.panel1.Controls.Add(this.nmTextBox1);
            this.panel1.Controls.Add(this.lbl_ModelName1);
            this.panel1.Controls.Add(this.lbl_MdlTitl);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Location = new System.Drawing.Point(3, 20);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(277, 215);
            this.panel1.TabIndex = 0;
            // 
            // lbl_SpecTitl
            // 
            this.lbl_SpecTitl.AutoSize = true;
            this.lbl_SpecTitl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_SpecTitl.Location = new System.Drawing.Point(8, 102);
            this.lbl_SpecTitl.Name = "lbl_SpecTitl";
            this.lbl_SpecTitl.Size = new System.Drawing.Size(35, 14);
            this.lbl_SpecTitl.TabIndex = 8;
            this.lbl_SpecTitl.Text = "label2";
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.Color.White;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBox1.Location = new System.Drawing.Point(4, 120);
            this.richTextBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.richTextBox1.Size = new System.Drawing.Size(259, 89);
            this.richTextBox1.TabIndex = 7;
            this.richTextBox1.TabStop = false;
            this.richTextBox1.Text = "";
            // 
            // butnAuto
            // 
            this.butnAuto.BackColor = System.Drawing.Color.Teal;
            this.butnAuto.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butnAuto.ForeColor = System.Drawing.Color.White;
            this.butnAuto.Location = new System.Drawing.Point(119, 74);
            this.butnAuto.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.butnAuto.Name = "butnAuto";
            this.butnAuto.Size = new System.Drawing.Size(148, 31);
            this.butnAuto.TabIndex = 2;
            this.butnAuto.Text = "Auto";
            this.butnAuto.UseVisualStyleBackColor = false;
            this.butnAuto.Click += new System.EventHandler(this.butnAuto_Click);
            // 
            // nmTextBox2
            // 
            this.nmTextBox2.CurrencyValue = 0;
            this.nmTextBox2.DecimalPlace = 0;
            this.nmTextBox2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nmTextBox2.isModified = false;
            this.nmTextBox2.Location = new System.Drawing.Point(208, 46);
            this.nmTextBox2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.nmTextBox2.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox2.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox2.Name = "nmTextBox2";
            this.nmTextBox2.Size = new System.Drawing.Size(50, 20);
            this.nmTextBox2.TabIndex = 1;
            this.nmTextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl_ModelName2
            // 
            this.lbl_ModelName2.AutoSize = true;
            this.lbl_ModelName2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ModelName2.Location = new System.Drawing.Point(121, 49);
            this.lbl_ModelName2.Name = "lbl_ModelName2";
            this.lbl_ModelName2.Size = new System.Drawing.Size(84, 14);
            this.lbl_ModelName2.TabIndex = 4;
            this.lbl_ModelName2.Text = "lbl_ModelName2";
            // 
            // nmTextBox1
            // 
            this.nmTextBox1.CurrencyValue = 0;
            this.nmTextBox1.DecimalPlace = 0;
            this.nmTextBox1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nmTextBox1.isModified = false;
            this.nmTextBox1.Location = new System.Drawing.Point(208, 22);
            this.nmTextBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.nmTextBox1.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox1.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nmTextBox1.Name = "nmTextBox1";
            this.nmTextBox1.Size = new System.Drawing.Size(50, 20);
            this.nmTextBox1.TabIndex = 0;
            this.nmTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl_ModelName1
            // 
            this.lbl_ModelName1.AutoSize = true;
            this.lbl_ModelName1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ModelName1.Location = new System.Drawing.Point(121, 25);
            this.lbl_ModelName1.Name = "lbl_ModelName1";
            this.lbl_ModelName1.Size = new System.Drawing.Size(84, 14);
            this.lbl_ModelName1.TabIndex = 2;
            this.lbl_ModelName1.Text = "lbl_ModelName1";
            // 
            // lbl_MdlTitl
            // 
            this.lbl_MdlTitl.AutoSize = true;
            this.lbl_MdlTitl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_MdlTitl.Location = new System.Drawing.Point(113, 6);
            this.lbl_MdlTitl.Name = "lbl_MdlTitl";
            this.lbl_MdlTitl.Size = new System.Drawing.Size(35, 14);
            this.lbl_MdlTitl.TabIndex = 1;
            this.lbl_MdlTitl.Text = "label1";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox1.Location = new System.Drawing.Point(5, 4);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(105, 96);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // lbl_Title
            // 
            this.lbl_Title.AutoSize = true;
            this.lbl_Title.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Title.Location = new System.Drawing.Point(7, 3);
            this.lbl_Title.Name = "lbl_Title";
            this.lbl_Title.Size = new System.Drawing.Size(121, 16);
            this.lbl_Title.TabIndex = 1;
            this.lbl_Title.Text = "System Controller";
            // 
            // FM_ControllerUnit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(229)))), ((int)(((byte)(235)))));
            this.Controls.Add(this.lbl_Title);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ControllerUnit";
            this.Size = new System.Drawing.Size(284, 237);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbl_Title;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lbl_MdlTitl;
        private System.Windows.Forms.Label lbl_SpecTitl;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Button butnAuto;
        private NewVRF.CustomTool.NmTextBox nmTextBox2;
        private System.Windows.Forms.Label lbl_ModelName2;
        private NewVRF.CustomTool.NmTextBox nmTextBox1;
        private System.Windows.Forms.Label lbl_ModelName1;
    }
}
