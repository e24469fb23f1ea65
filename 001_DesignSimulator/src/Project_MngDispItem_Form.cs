/*
 * Lets the user choose which project-list columns are shown, and saves that choice. On load it
 * reads the display-item table and builds one check box per row. Each box takes its caption from
 * the header-table row with the same xIndex, and it is ticked when the row's DispMode is 1. OK
 * copies every box back into the DispMode of its own row and writes the whole table to the
 * display-item file. Cancel closes without writing anything.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using NewVRF;
using NewVRF.ClsSTC_GLB;
using NewVRF.Modure;
// NewVRF.Modure.Utils is the same class as NewVRF.Utils under a second name.
using Utils = NewVRF.Utils;

namespace DesignSimulator
{
    /// <summary>
    /// Which columns of the project list are shown: one check box per item of the display-item
    /// file (XMLFileAccess.Read_PrjMngDispItem, xIndex 1..17 in the order of the list's columns),
    /// named by the list's column headers. OK writes the file back; the caller then reads it.
    /// </summary>
    public class Project_MngDispItem_Form : Form
    {
        private XMLFileAccess XML = new XMLFileAccess();
        private DataTable gdt_DispItem = null;
        /// <summary>
        /// Passed with gi_GrNo to Get_DataGridViewIndoor as the lookup arguments for the header
        /// table that supplies the captions.
        /// </summary>
        private int gi_DispNo = 10;
        private int gi_GrNo = 12;

        private System.ComponentModel.IContainer components = null;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button button1;
        private Button button2;

        public Project_MngDispItem_Form()
        {
            InitializeComponent();

            this.Load += new EventHandler(Project_MngDispItem_Form_Load);
            button1.Click += new EventHandler(Button_Click);
            button2.Click += new EventHandler(Button_Click);
        }

        private void Project_MngDispItem_Form_Load(object sender, EventArgs e)
        {
            gdt_DispItem = XML.Read_PrjMngDispItem();
            DataTable dt_Header = STC_GLB.mgo_Dba.Get_DataGridViewIndoor(gi_DispNo, 2, gi_GrNo);

            for (int i = 0; i < gdt_DispItem.Rows.Count; i++)
            {
                int ix = STC_GLB.Cnvrt_int(0, gdt_DispItem.Rows[i]["xIndex"].ToString());
                CheckBox chk = new CheckBox();
                chk.Name = "checkBox" + ix.ToString();
                // The index number is the fallback caption, kept when the header table is null or
                // has no matching row; for example, xIndex 7 with no header row shows "7".
                chk.Text = ix.ToString();
                if (dt_Header != null)
                {
                    DataRow[] drs = dt_Header.Select("xIndex = " + ix.ToString());
                    if (drs.Length > 0) chk.Text = drs[0]["Message"].ToString();
                }
                chk.Width = 180;
                chk.Checked = (STC_GLB.Cnvrt_int(0, gdt_DispItem.Rows[i]["DispMode"].ToString()) == 1);
                // The row position is stored, not xIndex, so OK writes back to exactly this row
                // even if the rows are not in xIndex order.
                chk.Tag = i;
                flowLayoutPanel1.Controls.Add(chk);
            }
        }

        private void Button_Click(object sender, EventArgs e)
        {
            Button obj = (Button)sender;
            switch (obj.Name)
            {
                case "button1": // OK
                    foreach (Control c in flowLayoutPanel1.Controls)
                    {
                        CheckBox chk = (CheckBox)c;
                        // Every box rewrites its row, changed or not; checked gives 1 and
                        // unchecked gives 0, the same rule Load used to tick the boxes.
                        gdt_DispItem.Rows[(int)chk.Tag]["DispMode"] = chk.Checked ? 1 : 0;
                    }
                    // WriteXml uses the table name as the element name of each row, so it is set
                    // before writing.
                    gdt_DispItem.TableName = "PrjMngDispItem";
                    gdt_DispItem.WriteXml(Utils.getPrjMngDispItemPath());
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                    break;
                case "button2": // Cancel
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                    break;
            }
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
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.button1 = new Button();
            this.button2 = new Button();
            this.SuspendLayout();
            // flowLayoutPanel1
            this.flowLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel1.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.flowLayoutPanel1.Location = new Point(8, 8);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(384, 250);
            this.flowLayoutPanel1.TabIndex = 0;
            // button1
            this.button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button1.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new Point(186, 266);
            this.button1.Name = "button1";
            this.button1.Size = new Size(100, 28);
            this.button1.TabIndex = 1;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            // button2
            this.button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button2.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.button2.Location = new Point(292, 266);
            this.button2.Name = "button2";
            this.button2.Size = new Size(100, 28);
            this.button2.TabIndex = 2;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            // Project_MngDispItem_Form
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(400, 302);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Project_MngDispItem_Form";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Project_MngDispItem_Form";
            this.ResumeLayout(false);
        }
    }
}
