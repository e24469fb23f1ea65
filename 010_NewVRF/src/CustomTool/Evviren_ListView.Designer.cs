namespace NewVRF.CustomTool
{
    partial class Evviren_ListView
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

        private void InitializeComponent()
        {
            this.listView = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // listView
            // 
            this.listView.Location = new System.Drawing.Point(2, 2);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(121, 143);
            this.listView.TabIndex = 0;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            // 
            // Evviren_ListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listView);
            this.Name = "Evviren_ListView";
            this.Size = new System.Drawing.Size(126, 150);
            this.Resize += new System.EventHandler(this.Evviren_ListView_Resize);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView listView;
    }
}
