/*
 * Lists the outdoor systems in Utils._dstOutdoor and opens SN_Outdoor_New_Form to add one or
 * change the selected one. Load sets the captions, fills the list, then updates the controller
 * screen's display status from whether any system exists. Before the dialog opens, the click
 * handler prepares the shared Utils rows the dialog reads. On OK the screen marks itself modified,
 * sets Utils._Status to 1, refills the list and checks the status again.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NewVRF;
using STC_GLB = NewVRF.ClsSTC_GLB.STC_GLB;

namespace VRF_SN
{
    //-----------------------------------------------------------------------------------------------
    // Module      : SN_Outdoor_Form.cs
    // Description : SN室外機画面
    // The screen SN_Base_Form.Outdr_Instance shows first (SN_Menu_Form). It opens
    // SN_Outdoor_New_Form: mode 0 adds a
    // system, mode 1 changes the selected one from Utils._dtRowOutdoor / _dtRowIndoor and their
    // option tables.
    //-----------------------------------------------------------------------------------------------
    public class SN_Outdoor_Form : SN_Base_Form
    {
        private ListView listView1;

        private Button button1;

        private Button button2;

        public SN_Outdoor_Form()
        {
            _ModifyFlg = false;
            InitializeComponent();
            this.DisplayNo = enm_MenuNo.SN_Outdoor;
            // Both buttons share one handler that tells them apart by Name, so Modify works only
            // while button2 keeps the name "button2".
            button1.Click += new EventHandler(this.button_Click);
            button2.Click += new EventHandler(this.button_Click);
            this.Load += new EventHandler(this.SN_Outdoor_Form_Load);
        }

        private void SN_Outdoor_Form_Load(object sender, EventArgs e)
        {
            disp_Controls_Caption();
            setOutdoor2ListView();
            WatchDisplayStatus();
        }

        /// <summary>
        /// 室外機(系統)の一覧
        /// </summary>
        private void setOutdoor2ListView()
        {
            listView1.Items.Clear();
            DataView dv = new DataView(Utils._dstOutdoor.Tables[0]);
            // Sorting by DispOrder makes the list follow the table's display order rather than the
            // order rows were added.
            dv.Sort = "DispOrder";
            foreach (DataRowView drv in dv)
            {
                ListViewItem item = new ListViewItem(drv["Outdr_UName"].ToString());
                item.SubItems.Add(drv["xModelName"].ToString());
                item.SubItems.Add(drv["Outdr_Comment"].ToString());
                // The Tag keeps Outdr_Index as text; Modify passes it to set_SelectedSystem, which
                // finds the row with it.
                item.Tag = drv["Outdr_Index"].ToString();
                listView1.Items.Add(item);
            }
        }

        /// <summary>
        /// With a system, the controller screen is available; without one it is not.
        /// </summary>
        private void WatchDisplayStatus()
        {
            if (Utils._dstOutdoor.Tables[0].Rows.Count > 0)
            {
                // Only a status of 0 is raised to 1, so any other nonzero status is kept; an empty
                // outdoor table puts it back to 0.
                if (Utils._displayStatus[(int)enm_MenuNo.SN_Controller] == 0)
                {
                    Utils._displayStatus[(int)enm_MenuNo.SN_Controller] = 1;
                }
            }
            else
            {
                Utils._displayStatus[(int)enm_MenuNo.SN_Controller] = 0;
            }
            ChangeMenuBtnBackColor((int)enm_MenuNo.SN_Outdoor);
        }

        /// <summary>
        /// button1 adds a system, button2 changes the selected one.
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            int wi_Mode = 0;
            if (((Button)sender).Name == "button2")
            {
                if (listView1.SelectedItems.Count == 0)
                {
                    // With nothing selected, Modify returns without opening the dialog.
                    return;
                }
                set_SelectedSystem(listView1.SelectedItems[0].Tag.ToString());
                wi_Mode = 1;
            }
            else
            {
                // Add starts from blank rows, as Load leaves them, so the dialog fills a new pair's defaults.
                Utils._dtRowOutdoor = Utils._dstOutdoor.Tables[0].NewRow();
                Utils._dtRowIndoor = Utils._dstIndoor.Tables[0].NewRow();
                Utils._dtIndrOption.Rows.Clear();
            }
            SN_Outdoor_New_Form frm = new SN_Outdoor_New_Form(wi_Mode);
            frm.StartPosition = FormStartPosition.CenterParent;
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                // Only an OK result marks the screen modified and refreshes it; any other result
                // leaves the list and flags as they were.
                _ModifyFlg = true;
                Utils._Status = 1;
                setOutdoor2ListView();
                WatchDisplayStatus();
            }
        }

        /// <summary>
        /// The selected outdoor unit, its indoor unit and the indoor options into the shared rows
        /// the SN_Outdoor_New_Form reads in mode 1 (Utils._dtOutdrOption holds every outdoor's).
        /// </summary>
        private void set_SelectedSystem(string ps_Outdr_Index)
        {
            // Rows.Find takes the primary key values in key order, here the index and then
            // Utils._Series; a miss returns null and leaves the shared rows unchanged.
            DataRow dr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { ps_Outdr_Index, Utils._Series });
            if (dr == null)
            {
                return;
            }
            // Assigning ItemArray copies the values into the existing shared row, which needs the
            // same columns as the outdoor table.
            Utils._dtRowOutdoor.ItemArray = dr.ItemArray;
            // Only the first indoor row with this Outdr_Index is used; with none, the indoor row
            // and options keep their earlier contents.
            DataRow[] indr = Utils._dstIndoor.Tables[0].Select("Outdr_Index = " + ps_Outdr_Index);
            if (indr.Length > 0)
            {
                Utils._dtRowIndoor.ItemArray = indr[0].ItemArray;
                Utils._dtIndrOption.Rows.Clear();
                // The options are cleared first, so after the import _dtIndrOption holds only the
                // options of this one indoor unit.
                foreach (DataRow idr in Utils._dstIndoor.Tables[1].Select("INDR_Index = " + STC_GLB.Cnvrt_int(0, indr[0]["INDR_Index"].ToString())))
                {
                    Utils._dtIndrOption.ImportRow(idr);
                }
            }
        }

        /// <summary>
        /// The list and buttons go onto panel2, which SN_Base_Form provides.
        /// </summary>
        private void InitializeComponent()
        {
            this.listView1 = new ListView();
            this.button1 = new Button();
            this.button2 = new Button();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Columns.Add("Name", 200);
            this.listView1.Columns.Add("Model", 200);
            this.listView1.Columns.Add("Comment", 300);
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(8, 40);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(980, 540);
            this.listView1.View = View.Details;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(8, 8);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(120, 26);
            this.button1.Text = "Add";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(136, 8);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(120, 26);
            this.button2.Text = "Modify";
            this.panel2.Controls.Add(this.listView1);
            this.panel2.Controls.Add(this.button1);
            this.panel2.Controls.Add(this.button2);
            this.Name = "SN_Outdoor_Form";
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
