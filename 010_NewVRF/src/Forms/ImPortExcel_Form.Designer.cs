using System.Drawing;
using System.Windows.Forms;
using NewVRF.CustomTool;

namespace NewVRF.Forms
{
    // The designer code of the import dialog: the grid
    // switch buttons, controller choice and cell tools at the top (panel1), the grids (panel4),
    // the read, check, export, OK and cancel buttons at the foot (panel2 / panel3) and the status
    // strip. Texts come from the language table (disp_Controls_Caption_Common, display 10).
    public partial class ImPortExcel_Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.panel3 = new Panel();
            this.panel4 = new Panel();
            this.stsStrip = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.dtg_Indoor = new DataGridViewEx();
            this.dtg_Outdoor = new DataGridViewEx();
            this.dtg_DXKit_In = new DataGridViewEx();
            this.dtg_DXKit_Out = new DataGridViewEx();
            this.dtg_MLSN = new DataGridViewEx();
            this.combRC = new ComboBox();
            Button[] lo_Buttons = new Button[15];
            for (int i = 0; i < lo_Buttons.Length; i++)
            {
                lo_Buttons[i] = new Button { Name = "button" + (i + 1), Size = new Size(100, 28), TabIndex = i, UseVisualStyleBackColor = false, BackColor = Color.White };
            }
            this.button1 = lo_Buttons[0];
            this.button2 = lo_Buttons[1];
            this.button3 = lo_Buttons[2];
            this.button4 = lo_Buttons[3];
            this.button5 = lo_Buttons[4];
            this.button6 = lo_Buttons[5];
            this.button7 = lo_Buttons[6];
            this.button8 = lo_Buttons[7];
            this.button9 = lo_Buttons[8];
            this.button10 = lo_Buttons[9];
            this.button11 = lo_Buttons[10];
            this.button12 = lo_Buttons[11];
            this.button13 = lo_Buttons[12];
            this.button14 = lo_Buttons[13];
            this.button15 = lo_Buttons[14];
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1: grid switch (9 indoor, 10 outdoor, 13 / 14 DX kit indoor / outdoor, 15),
            // controller choice (combRC, 11 apply), copy (5), paste (8), delete (7), unit list (6)
            // 
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Height = 40;
            this.panel1.Name = "panel1";
            int li_X = 6;
            foreach (Button lo_Btn in new Button[] { this.button9, this.button10, this.button13, this.button14, this.button15 })
            {
                lo_Btn.Location = new Point(li_X, 6);
                li_X += 106;
                this.panel1.Controls.Add(lo_Btn);
            }
            this.combRC.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combRC.Location = new Point(li_X + 10, 10);
            this.combRC.Name = "combRC";
            this.combRC.Width = 150;
            this.panel1.Controls.Add(this.combRC);
            li_X += 166;
            foreach (Button lo_Btn in new Button[] { this.button11, this.button5, this.button8 })
            {
                lo_Btn.Location = new Point(li_X, 6);
                lo_Btn.Width = 54;
                li_X += 58;
                this.panel1.Controls.Add(lo_Btn);
            }
            foreach (Button lo_Btn in new Button[] { this.button7, this.button6 })
            {
                lo_Btn.Location = new Point(li_X, 6);
                lo_Btn.Size = new Size(54, 28);
                lo_Btn.BackgroundImageLayout = ImageLayout.Stretch;
                li_X += 58;
                this.panel1.Controls.Add(lo_Btn);
            }
            // 
            // panel4: the grids, one shown at a time (DtGrid_DispControl docks it)
            // 
            this.panel4.Dock = DockStyle.Fill;
            this.panel4.Name = "panel4";
            foreach (DataGridViewEx lo_Dgv in new DataGridViewEx[] { this.dtg_Indoor, this.dtg_Outdoor, this.dtg_DXKit_In, this.dtg_DXKit_Out, this.dtg_MLSN })
            {
                lo_Dgv.AllowUserToAddRows = false;
                lo_Dgv.AllowUserToDeleteRows = false;
                lo_Dgv.AutoGenerateColumns = false;
                lo_Dgv.RowHeadersWidth = 24;
                lo_Dgv.Size = new Size(980, 520);
                this.panel4.Controls.Add(lo_Dgv);
            }
            this.dtg_Indoor.Name = "dtg_Indoor";
            this.dtg_Outdoor.Name = "dtg_Outdoor";
            this.dtg_DXKit_In.Name = "dtg_DXKit_In";
            this.dtg_DXKit_Out.Name = "dtg_DXKit_Out";
            this.dtg_MLSN.Name = "dtg_MLSN";
            // 
            // panel2 / panel3: read (4), check (1), export (12) on the left; OK (3), cancel (2)
            // 
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Height = 40;
            this.panel2.Name = "panel2";
            li_X = 6;
            foreach (Button lo_Btn in new Button[] { this.button4, this.button1, this.button12 })
            {
                lo_Btn.Location = new Point(li_X, 6);
                li_X += 106;
                this.panel2.Controls.Add(lo_Btn);
            }
            this.panel3.Dock = DockStyle.Right;
            this.panel3.Width = 220;
            this.panel3.Name = "panel3";
            this.button3.Location = new Point(6, 6);
            this.button2.Location = new Point(112, 6);
            this.panel3.Controls.Add(this.button3);
            this.panel3.Controls.Add(this.button2);
            this.panel2.Controls.Add(this.panel3);
            // 
            // stsStrip
            // 
            this.stsStrip.Items.Add(this.toolStripStatusLabel1);
            this.stsStrip.Name = "stsStrip";
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            // 
            // ImPortExcel_Form
            // 
            this.ClientSize = new Size(1000, 660);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.stsStrip);
            this.Name = "ImPortExcel_Form";
            this.StartPosition = FormStartPosition.CenterParent;
            this.panel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
