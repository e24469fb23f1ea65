using System.Drawing;
using System.Windows.Forms;

namespace Inst_Const.Forms
{
    public partial class F10_VRF_System_List : Base_Form
    {
        private void InitializeComponentPart4()
        {
            // 
            // lblDtlSA_cnt_5
            // 
            this.lblDtlSA_cnt_5.Name = "lblDtlSA_cnt_5";
            this.lblDtlSA_cnt_5.Size = new System.Drawing.Size(49, 24);
            this.lblDtlSA_cnt_5.TabIndex = 104;
            this.lblDtlSA_cnt_5.Text = "3";
            this.lblDtlSA_cnt_5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlSA_5
            // 
            this.lblDtlSA_5.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlSA_5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlSA_5.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlSA_5.Location = new System.Drawing.Point(225, 83);
            this.lblDtlSA_5.Name = "lblDtlSA_5";
            this.lblDtlSA_5.Size = new System.Drawing.Size(180, 24);
            this.lblDtlSA_5.TabIndex = 103;
            this.lblDtlSA_5.Text = "etc登録 - Signal Amplifier";
            this.lblDtlSA_5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlRB_cnt_5
            // 
            this.lblDtlRB_cnt_5.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlRB_cnt_5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlRB_cnt_5.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlRB_cnt_5.Location = new System.Drawing.Point(177, 83);
            this.lblDtlRB_cnt_5.Name = "lblDtlRB_cnt_5";
            this.lblDtlRB_cnt_5.Size = new System.Drawing.Size(49, 24);
            this.lblDtlRB_cnt_5.TabIndex = 102;
            this.lblDtlRB_cnt_5.Text = "3";
            this.lblDtlRB_cnt_5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlNWConv_cnt_5
            // 
            this.lblDtlNWConv_cnt_5.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlNWConv_cnt_5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlNWConv_cnt_5.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlNWConv_cnt_5.Location = new System.Drawing.Point(404, 62);
            this.lblDtlNWConv_cnt_5.Name = "lblDtlNWConv_cnt_5";
            this.lblDtlNWConv_cnt_5.Size = new System.Drawing.Size(49, 24);
            this.lblDtlNWConv_cnt_5.TabIndex = 101;
            this.lblDtlNWConv_cnt_5.Text = "3";
            this.lblDtlNWConv_cnt_5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlNWConv_5
            // 
            this.lblDtlNWConv_5.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlNWConv_5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlNWConv_5.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlNWConv_5.Location = new System.Drawing.Point(225, 62);
            this.lblDtlNWConv_5.Name = "lblDtlNWConv_5";
            this.lblDtlNWConv_5.Size = new System.Drawing.Size(180, 24);
            this.lblDtlNWConv_5.TabIndex = 100;
            this.lblDtlNWConv_5.Text = "Network convertor";
            this.lblDtlNWConv_5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlIndoor_cnt_5
            // 
            this.lblDtlIndoor_cnt_5.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlIndoor_cnt_5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlIndoor_cnt_5.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlIndoor_cnt_5.Location = new System.Drawing.Point(177, 62);
            this.lblDtlIndoor_cnt_5.Name = "lblDtlIndoor_cnt_5";
            this.lblDtlIndoor_cnt_5.Size = new System.Drawing.Size(49, 24);
            this.lblDtlIndoor_cnt_5.TabIndex = 99;
            this.lblDtlIndoor_cnt_5.Text = "3";
            this.lblDtlIndoor_cnt_5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlLon_cnt_5
            // 
            this.lblDtlLon_cnt_5.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlLon_cnt_5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlLon_cnt_5.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlLon_cnt_5.Location = new System.Drawing.Point(404, 39);
            this.lblDtlLon_cnt_5.Name = "lblDtlLon_cnt_5";
            this.lblDtlLon_cnt_5.Size = new System.Drawing.Size(49, 24);
            this.lblDtlLon_cnt_5.TabIndex = 98;
            this.lblDtlLon_cnt_5.Text = "3";
            this.lblDtlLon_cnt_5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlLon_5
            // 
            this.lblDtlLon_5.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlLon_5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlLon_5.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlLon_5.Location = new System.Drawing.Point(225, 39);
            this.lblDtlLon_5.Name = "lblDtlLon_5";
            this.lblDtlLon_5.Size = new System.Drawing.Size(180, 24);
            this.lblDtlLon_5.TabIndex = 97;
            this.lblDtlLon_5.Text = "Lon convertor";
            this.lblDtlLon_5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlOutdoor_cnt_5
            // 
            this.lblDtlOutdoor_cnt_5.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlOutdoor_cnt_5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlOutdoor_cnt_5.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlOutdoor_cnt_5.Location = new System.Drawing.Point(177, 39);
            this.lblDtlOutdoor_cnt_5.Name = "lblDtlOutdoor_cnt_5";
            this.lblDtlOutdoor_cnt_5.Size = new System.Drawing.Size(49, 24);
            this.lblDtlOutdoor_cnt_5.TabIndex = 96;
            this.lblDtlOutdoor_cnt_5.Text = "3";
            this.lblDtlOutdoor_cnt_5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlRB_5
            // 
            this.lblDtlRB_5.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlRB_5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlRB_5.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlRB_5.Location = new System.Drawing.Point(0, 83);
            this.lblDtlRB_5.Name = "lblDtlRB_5";
            this.lblDtlRB_5.Size = new System.Drawing.Size(180, 24);
            this.lblDtlRB_5.TabIndex = 95;
            this.lblDtlRB_5.Text = "RB UNIT";
            this.lblDtlRB_5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlIndoor_5
            // 
            this.lblDtlIndoor_5.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlIndoor_5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlIndoor_5.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlIndoor_5.Location = new System.Drawing.Point(0, 62);
            this.lblDtlIndoor_5.Name = "lblDtlIndoor_5";
            this.lblDtlIndoor_5.Size = new System.Drawing.Size(180, 24);
            this.lblDtlIndoor_5.TabIndex = 94;
            this.lblDtlIndoor_5.Text = "Indoor";
            this.lblDtlIndoor_5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlOutdoor_5
            // 
            this.lblDtlOutdoor_5.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlOutdoor_5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlOutdoor_5.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlOutdoor_5.Location = new System.Drawing.Point(0, 39);
            this.lblDtlOutdoor_5.Name = "lblDtlOutdoor_5";
            this.lblDtlOutdoor_5.Size = new System.Drawing.Size(180, 24);
            this.lblDtlOutdoor_5.TabIndex = 93;
            this.lblDtlOutdoor_5.Text = "Outdoor";
            this.lblDtlOutdoor_5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblIndoor_cnt_5
            // 
            this.lblIndoor_cnt_5.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblIndoor_cnt_5.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblIndoor_cnt_5.Location = new System.Drawing.Point(354, 1);
            this.lblIndoor_cnt_5.Name = "lblIndoor_cnt_5";
            this.lblIndoor_cnt_5.Size = new System.Drawing.Size(58, 24);
            this.lblIndoor_cnt_5.TabIndex = 92;
            this.lblIndoor_cnt_5.Text = "150/400";
            this.lblIndoor_cnt_5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblIndoor_5
            // 
            this.lblIndoor_5.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblIndoor_5.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblIndoor_5.Location = new System.Drawing.Point(295, 1);
            this.lblIndoor_5.Name = "lblIndoor_5";
            this.lblIndoor_5.Size = new System.Drawing.Size(58, 24);
            this.lblIndoor_5.TabIndex = 91;
            this.lblIndoor_5.Text = "Indoor";
            this.lblIndoor_5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOutdoor_cnt_5
            // 
            this.lblOutdoor_cnt_5.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblOutdoor_cnt_5.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblOutdoor_cnt_5.Location = new System.Drawing.Point(155, 1);
            this.lblOutdoor_cnt_5.Name = "lblOutdoor_cnt_5";
            this.lblOutdoor_cnt_5.Size = new System.Drawing.Size(58, 24);
            this.lblOutdoor_cnt_5.TabIndex = 90;
            this.lblOutdoor_cnt_5.Text = "10/100";
            this.lblOutdoor_cnt_5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOutdoor_5
            // 
            this.lblOutdoor_5.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblOutdoor_5.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblOutdoor_5.Location = new System.Drawing.Point(100, 1);
            this.lblOutdoor_5.Name = "lblOutdoor_5";
            this.lblOutdoor_5.Size = new System.Drawing.Size(58, 24);
            this.lblOutdoor_5.TabIndex = 89;
            this.lblOutdoor_5.Text = "Outdoor";
            this.lblOutdoor_5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVRFName_5
            // 
            this.lblVRFName_5.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblVRFName_5.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblVRFName_5.Location = new System.Drawing.Point(30, 1);
            this.lblVRFName_5.Name = "lblVRFName_5";
            this.lblVRFName_5.Size = new System.Drawing.Size(64, 24);
            this.lblVRFName_5.TabIndex = 88;
            this.lblVRFName_5.Text = "VRF 5";
            this.lblVRFName_5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBack_5
            // 
            this.lblBack_5.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblBack_5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBack_5.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblBack_5.Location = new System.Drawing.Point(0, 0);
            this.lblBack_5.Name = "lblBack_5";
            this.lblBack_5.Size = new System.Drawing.Size(453, 107);
            this.lblBack_5.TabIndex = 87;
            this.lblBack_5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // VRFgroup2
            // 
            this.VRFgroup2.Controls.Add(this.lblDtlSA_cnt_2);
            this.VRFgroup2.Controls.Add(this.lblDtlSA_2);
            this.VRFgroup2.Controls.Add(this.lblDtlRB_cnt_2);
            this.VRFgroup2.Controls.Add(this.lblDtlNWConv_cnt_2);
            this.VRFgroup2.Controls.Add(this.lblDtlNWConv_2);
            this.VRFgroup2.Controls.Add(this.lblDtlIndoor_cnt_2);
            this.VRFgroup2.Controls.Add(this.lblDtlLon_cnt_2);
            this.VRFgroup2.Controls.Add(this.lblDtlLon_2);
            this.VRFgroup2.Controls.Add(this.lblDtlOutdoor_cnt_2);
            this.VRFgroup2.Controls.Add(this.lblDtlRB_2);
            this.VRFgroup2.Controls.Add(this.lblDtlIndoor_2);
            this.VRFgroup2.Controls.Add(this.lblDtlOutdoor_2);
            this.VRFgroup2.Controls.Add(this.lblIndoor_cnt_2);
            this.VRFgroup2.Controls.Add(this.lblIndoor_2);
            this.VRFgroup2.Controls.Add(this.lblOutdoor_cnt_2);
            this.VRFgroup2.Controls.Add(this.lblOutdoor_2);
            this.VRFgroup2.Controls.Add(this.lblVRFName_2);
            this.VRFgroup2.Controls.Add(this.lblBack_2);
            this.VRFgroup2.Location = new System.Drawing.Point(3, 116);
            this.VRFgroup2.Name = "VRFgroup2";
            this.VRFgroup2.Size = new System.Drawing.Size(453, 107);
            this.VRFgroup2.TabIndex = 1;
            this.VRFgroup2.TabStop = false;
            // 
            // lblDtlSA_cnt_2
            // 
            this.lblDtlSA_cnt_2.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlSA_cnt_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlSA_cnt_2.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlSA_cnt_2.Location = new System.Drawing.Point(404, 83);
            this.lblDtlSA_cnt_2.Name = "lblDtlSA_cnt_2";
            this.lblDtlSA_cnt_2.Size = new System.Drawing.Size(49, 24);
            this.lblDtlSA_cnt_2.TabIndex = 104;
            this.lblDtlSA_cnt_2.Text = "3";
            this.lblDtlSA_cnt_2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlSA_2
            // 
            this.lblDtlSA_2.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlSA_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlSA_2.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlSA_2.Location = new System.Drawing.Point(225, 83);
            this.lblDtlSA_2.Name = "lblDtlSA_2";
            this.lblDtlSA_2.Size = new System.Drawing.Size(180, 24);
            this.lblDtlSA_2.TabIndex = 103;
            this.lblDtlSA_2.Text = "etc登録 - Signal Amplifier";
            this.lblDtlSA_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlRB_cnt_2
            // 
            this.lblDtlRB_cnt_2.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlRB_cnt_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlRB_cnt_2.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlRB_cnt_2.Location = new System.Drawing.Point(177, 83);
            this.lblDtlRB_cnt_2.Name = "lblDtlRB_cnt_2";
            this.lblDtlRB_cnt_2.Size = new System.Drawing.Size(49, 24);
            this.lblDtlRB_cnt_2.TabIndex = 102;
            this.lblDtlRB_cnt_2.Text = "3";
            this.lblDtlRB_cnt_2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlNWConv_cnt_2
            // 
            this.lblDtlNWConv_cnt_2.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlNWConv_cnt_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlNWConv_cnt_2.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlNWConv_cnt_2.Location = new System.Drawing.Point(404, 62);
            this.lblDtlNWConv_cnt_2.Name = "lblDtlNWConv_cnt_2";
            this.lblDtlNWConv_cnt_2.Size = new System.Drawing.Size(49, 24);
            this.lblDtlNWConv_cnt_2.TabIndex = 101;
            this.lblDtlNWConv_cnt_2.Text = "3";
            this.lblDtlNWConv_cnt_2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlNWConv_2
            // 
            this.lblDtlNWConv_2.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlNWConv_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlNWConv_2.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlNWConv_2.Location = new System.Drawing.Point(225, 62);
            this.lblDtlNWConv_2.Name = "lblDtlNWConv_2";
            this.lblDtlNWConv_2.Size = new System.Drawing.Size(180, 24);
            this.lblDtlNWConv_2.TabIndex = 100;
            this.lblDtlNWConv_2.Text = "Network convertor";
            this.lblDtlNWConv_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlIndoor_cnt_2
            // 
            this.lblDtlIndoor_cnt_2.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlIndoor_cnt_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlIndoor_cnt_2.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlIndoor_cnt_2.Location = new System.Drawing.Point(177, 62);
            this.lblDtlIndoor_cnt_2.Name = "lblDtlIndoor_cnt_2";
            this.lblDtlIndoor_cnt_2.Size = new System.Drawing.Size(49, 24);
            this.lblDtlIndoor_cnt_2.TabIndex = 99;
            this.lblDtlIndoor_cnt_2.Text = "3";
            this.lblDtlIndoor_cnt_2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlLon_cnt_2
            // 
            this.lblDtlLon_cnt_2.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlLon_cnt_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlLon_cnt_2.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlLon_cnt_2.Location = new System.Drawing.Point(404, 39);
            this.lblDtlLon_cnt_2.Name = "lblDtlLon_cnt_2";
            this.lblDtlLon_cnt_2.Size = new System.Drawing.Size(49, 24);
            this.lblDtlLon_cnt_2.TabIndex = 98;
            this.lblDtlLon_cnt_2.Text = "3";
            this.lblDtlLon_cnt_2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlLon_2
            // 
            this.lblDtlLon_2.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlLon_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlLon_2.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlLon_2.Location = new System.Drawing.Point(225, 39);
            this.lblDtlLon_2.Name = "lblDtlLon_2";
            this.lblDtlLon_2.Size = new System.Drawing.Size(180, 24);
            this.lblDtlLon_2.TabIndex = 97;
            this.lblDtlLon_2.Text = "Lon convertor";
            this.lblDtlLon_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlOutdoor_cnt_2
            // 
            this.lblDtlOutdoor_cnt_2.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlOutdoor_cnt_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlOutdoor_cnt_2.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlOutdoor_cnt_2.Location = new System.Drawing.Point(177, 39);
            this.lblDtlOutdoor_cnt_2.Name = "lblDtlOutdoor_cnt_2";
            this.lblDtlOutdoor_cnt_2.Size = new System.Drawing.Size(49, 24);
            this.lblDtlOutdoor_cnt_2.TabIndex = 96;
            this.lblDtlOutdoor_cnt_2.Text = "3";
            this.lblDtlOutdoor_cnt_2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlRB_2
            // 
            this.lblDtlRB_2.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlRB_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlRB_2.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlRB_2.Location = new System.Drawing.Point(0, 83);
            this.lblDtlRB_2.Name = "lblDtlRB_2";
            this.lblDtlRB_2.Size = new System.Drawing.Size(180, 24);
            this.lblDtlRB_2.TabIndex = 95;
            this.lblDtlRB_2.Text = "RB UNIT";
            this.lblDtlRB_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlIndoor_2
            // 
            this.lblDtlIndoor_2.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlIndoor_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlIndoor_2.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlIndoor_2.Location = new System.Drawing.Point(0, 62);
            this.lblDtlIndoor_2.Name = "lblDtlIndoor_2";
            this.lblDtlIndoor_2.Size = new System.Drawing.Size(180, 24);
            this.lblDtlIndoor_2.TabIndex = 94;
            this.lblDtlIndoor_2.Text = "Indoor";
            this.lblDtlIndoor_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlOutdoor_2
            // 
            this.lblDtlOutdoor_2.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlOutdoor_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlOutdoor_2.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlOutdoor_2.Location = new System.Drawing.Point(0, 39);
            this.lblDtlOutdoor_2.Name = "lblDtlOutdoor_2";
            this.lblDtlOutdoor_2.Size = new System.Drawing.Size(180, 24);
            this.lblDtlOutdoor_2.TabIndex = 93;
            this.lblDtlOutdoor_2.Text = "Outdoor";
            this.lblDtlOutdoor_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblIndoor_cnt_2
            // 
            this.lblIndoor_cnt_2.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblIndoor_cnt_2.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblIndoor_cnt_2.Location = new System.Drawing.Point(354, 1);
            this.lblIndoor_cnt_2.Name = "lblIndoor_cnt_2";
            this.lblIndoor_cnt_2.Size = new System.Drawing.Size(58, 24);
            this.lblIndoor_cnt_2.TabIndex = 92;
            this.lblIndoor_cnt_2.Text = "150/400";
            this.lblIndoor_cnt_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblIndoor_2
            // 
            this.lblIndoor_2.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblIndoor_2.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblIndoor_2.Location = new System.Drawing.Point(295, 1);
            this.lblIndoor_2.Name = "lblIndoor_2";
            this.lblIndoor_2.Size = new System.Drawing.Size(58, 24);
            this.lblIndoor_2.TabIndex = 91;
            this.lblIndoor_2.Text = "Indoor";
            this.lblIndoor_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOutdoor_cnt_2
            // 
            this.lblOutdoor_cnt_2.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblOutdoor_cnt_2.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblOutdoor_cnt_2.Location = new System.Drawing.Point(155, 1);
            this.lblOutdoor_cnt_2.Name = "lblOutdoor_cnt_2";
            this.lblOutdoor_cnt_2.Size = new System.Drawing.Size(58, 24);
            this.lblOutdoor_cnt_2.TabIndex = 90;
            this.lblOutdoor_cnt_2.Text = "10/100";
            this.lblOutdoor_cnt_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOutdoor_2
            // 
            this.lblOutdoor_2.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblOutdoor_2.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblOutdoor_2.Location = new System.Drawing.Point(100, 1);
            this.lblOutdoor_2.Name = "lblOutdoor_2";
            this.lblOutdoor_2.Size = new System.Drawing.Size(58, 24);
            this.lblOutdoor_2.TabIndex = 89;
            this.lblOutdoor_2.Text = "Outdoor";
            this.lblOutdoor_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVRFName_2
            // 
            this.lblVRFName_2.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblVRFName_2.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblVRFName_2.Location = new System.Drawing.Point(30, 1);
            this.lblVRFName_2.Name = "lblVRFName_2";
            this.lblVRFName_2.Size = new System.Drawing.Size(64, 24);
            this.lblVRFName_2.TabIndex = 88;
            this.lblVRFName_2.Text = "VRF 2";
            this.lblVRFName_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBack_2
            // 
            this.lblBack_2.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblBack_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBack_2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblBack_2.Location = new System.Drawing.Point(0, 0);
            this.lblBack_2.Name = "lblBack_2";
            this.lblBack_2.Size = new System.Drawing.Size(453, 107);
            this.lblBack_2.TabIndex = 87;
            this.lblBack_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // VRFgroup1
            // 
            this.VRFgroup1.Controls.Add(this.lblDtlSA_cnt_1);
            this.VRFgroup1.Controls.Add(this.lblDtlSA_1);
            this.VRFgroup1.Controls.Add(this.lblDtlRB_cnt_1);
            this.VRFgroup1.Controls.Add(this.lblDtlNWConv_cnt_1);
            this.VRFgroup1.Controls.Add(this.lblDtlNWConv_1);
            this.VRFgroup1.Controls.Add(this.lblDtlIndoor_cnt_1);
            this.VRFgroup1.Controls.Add(this.lblDtlLon_cnt_1);
            this.VRFgroup1.Controls.Add(this.lblDtlLon_1);
            this.VRFgroup1.Controls.Add(this.lblDtlOutdoor_cnt_1);
            this.VRFgroup1.Controls.Add(this.lblDtlRB_1);
            this.VRFgroup1.Controls.Add(this.lblDtlIndoor_1);
            this.VRFgroup1.Controls.Add(this.lblDtlOutdoor_1);
            this.VRFgroup1.Controls.Add(this.lblIndoor_cnt_1);
            this.VRFgroup1.Controls.Add(this.lblIndoor_1);
            this.VRFgroup1.Controls.Add(this.lblOutdoor_cnt_1);
            this.VRFgroup1.Controls.Add(this.lblOutdoor_1);
            this.VRFgroup1.Controls.Add(this.lblVRFName_1);
            this.VRFgroup1.Controls.Add(this.lblBack_1);
            this.VRFgroup1.Location = new System.Drawing.Point(3, 3);
            this.VRFgroup1.Name = "VRFgroup1";
            this.VRFgroup1.Size = new System.Drawing.Size(453, 107);
            this.VRFgroup1.TabIndex = 0;
            this.VRFgroup1.TabStop = false;
            // 
            // lblDtlSA_cnt_1
            // 
            this.lblDtlSA_cnt_1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlSA_cnt_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlSA_cnt_1.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlSA_cnt_1.Location = new System.Drawing.Point(404, 83);
            this.lblDtlSA_cnt_1.Name = "lblDtlSA_cnt_1";
            this.lblDtlSA_cnt_1.Size = new System.Drawing.Size(49, 24);
            this.lblDtlSA_cnt_1.TabIndex = 104;
            this.lblDtlSA_cnt_1.Text = "3";
            this.lblDtlSA_cnt_1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlSA_1
            // 
            this.lblDtlSA_1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlSA_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlSA_1.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlSA_1.Location = new System.Drawing.Point(225, 83);
            this.lblDtlSA_1.Name = "lblDtlSA_1";
            this.lblDtlSA_1.Size = new System.Drawing.Size(180, 24);
            this.lblDtlSA_1.TabIndex = 103;
            this.lblDtlSA_1.Text = "etc登録 - Signal Amplifier";
            this.lblDtlSA_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlRB_cnt_1
            // 
            this.lblDtlRB_cnt_1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlRB_cnt_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlRB_cnt_1.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlRB_cnt_1.Location = new System.Drawing.Point(177, 83);
            this.lblDtlRB_cnt_1.Name = "lblDtlRB_cnt_1";
            this.lblDtlRB_cnt_1.Size = new System.Drawing.Size(49, 24);
            this.lblDtlRB_cnt_1.TabIndex = 102;
            this.lblDtlRB_cnt_1.Text = "3";
            this.lblDtlRB_cnt_1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlNWConv_cnt_1
            // 
            this.lblDtlNWConv_cnt_1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlNWConv_cnt_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlNWConv_cnt_1.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlNWConv_cnt_1.Location = new System.Drawing.Point(404, 62);
            this.lblDtlNWConv_cnt_1.Name = "lblDtlNWConv_cnt_1";
            this.lblDtlNWConv_cnt_1.Size = new System.Drawing.Size(49, 24);
            this.lblDtlNWConv_cnt_1.TabIndex = 101;
            this.lblDtlNWConv_cnt_1.Text = "3";
            this.lblDtlNWConv_cnt_1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlNWConv_1
            // 
            this.lblDtlNWConv_1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlNWConv_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlNWConv_1.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlNWConv_1.Location = new System.Drawing.Point(225, 62);
            this.lblDtlNWConv_1.Name = "lblDtlNWConv_1";
            this.lblDtlNWConv_1.Size = new System.Drawing.Size(180, 24);
            this.lblDtlNWConv_1.TabIndex = 100;
            this.lblDtlNWConv_1.Text = "Network convertor";
            this.lblDtlNWConv_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlIndoor_cnt_1
            // 
            this.lblDtlIndoor_cnt_1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlIndoor_cnt_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlIndoor_cnt_1.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlIndoor_cnt_1.Location = new System.Drawing.Point(177, 62);
            this.lblDtlIndoor_cnt_1.Name = "lblDtlIndoor_cnt_1";
            this.lblDtlIndoor_cnt_1.Size = new System.Drawing.Size(49, 24);
            this.lblDtlIndoor_cnt_1.TabIndex = 99;
            this.lblDtlIndoor_cnt_1.Text = "3";
            this.lblDtlIndoor_cnt_1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlLon_cnt_1
            // 
            this.lblDtlLon_cnt_1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlLon_cnt_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlLon_cnt_1.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlLon_cnt_1.Location = new System.Drawing.Point(404, 39);
            this.lblDtlLon_cnt_1.Name = "lblDtlLon_cnt_1";
            this.lblDtlLon_cnt_1.Size = new System.Drawing.Size(49, 24);
            this.lblDtlLon_cnt_1.TabIndex = 98;
            this.lblDtlLon_cnt_1.Text = "3";
            this.lblDtlLon_cnt_1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlLon_1
            // 
            this.lblDtlLon_1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlLon_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlLon_1.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlLon_1.Location = new System.Drawing.Point(225, 39);
            this.lblDtlLon_1.Name = "lblDtlLon_1";
            this.lblDtlLon_1.Size = new System.Drawing.Size(180, 24);
            this.lblDtlLon_1.TabIndex = 97;
            this.lblDtlLon_1.Text = "Lon convertor";
            this.lblDtlLon_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlOutdoor_cnt_1
            // 
            this.lblDtlOutdoor_cnt_1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlOutdoor_cnt_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlOutdoor_cnt_1.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlOutdoor_cnt_1.Location = new System.Drawing.Point(177, 39);
            this.lblDtlOutdoor_cnt_1.Name = "lblDtlOutdoor_cnt_1";
            this.lblDtlOutdoor_cnt_1.Size = new System.Drawing.Size(49, 24);
            this.lblDtlOutdoor_cnt_1.TabIndex = 96;
            this.lblDtlOutdoor_cnt_1.Text = "3";
            this.lblDtlOutdoor_cnt_1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlRB_1
            // 
            this.lblDtlRB_1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlRB_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlRB_1.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlRB_1.Location = new System.Drawing.Point(0, 83);
            this.lblDtlRB_1.Name = "lblDtlRB_1";
            this.lblDtlRB_1.Size = new System.Drawing.Size(180, 24);
            this.lblDtlRB_1.TabIndex = 95;
            this.lblDtlRB_1.Text = "RB UNIT";
            this.lblDtlRB_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlIndoor_1
            // 
            this.lblDtlIndoor_1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlIndoor_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlIndoor_1.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlIndoor_1.Location = new System.Drawing.Point(0, 62);
            this.lblDtlIndoor_1.Name = "lblDtlIndoor_1";
            this.lblDtlIndoor_1.Size = new System.Drawing.Size(180, 24);
            this.lblDtlIndoor_1.TabIndex = 94;
            this.lblDtlIndoor_1.Text = "Indoor";
            this.lblDtlIndoor_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlOutdoor_1
            // 
            this.lblDtlOutdoor_1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlOutdoor_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlOutdoor_1.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlOutdoor_1.Location = new System.Drawing.Point(0, 39);
            this.lblDtlOutdoor_1.Name = "lblDtlOutdoor_1";
            this.lblDtlOutdoor_1.Size = new System.Drawing.Size(180, 24);
            this.lblDtlOutdoor_1.TabIndex = 93;
            this.lblDtlOutdoor_1.Text = "Outdoor";
            this.lblDtlOutdoor_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblIndoor_cnt_1
            // 
            this.lblIndoor_cnt_1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblIndoor_cnt_1.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblIndoor_cnt_1.Location = new System.Drawing.Point(354, 1);
            this.lblIndoor_cnt_1.Name = "lblIndoor_cnt_1";
            this.lblIndoor_cnt_1.Size = new System.Drawing.Size(58, 24);
            this.lblIndoor_cnt_1.TabIndex = 92;
            this.lblIndoor_cnt_1.Text = "150/400";
            this.lblIndoor_cnt_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblIndoor_1
            // 
            this.lblIndoor_1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblIndoor_1.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblIndoor_1.Location = new System.Drawing.Point(295, 1);
            this.lblIndoor_1.Name = "lblIndoor_1";
            this.lblIndoor_1.Size = new System.Drawing.Size(58, 24);
            this.lblIndoor_1.TabIndex = 91;
            this.lblIndoor_1.Text = "Indoor";
            this.lblIndoor_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOutdoor_cnt_1
            // 
            this.lblOutdoor_cnt_1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblOutdoor_cnt_1.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblOutdoor_cnt_1.Location = new System.Drawing.Point(155, 1);
            this.lblOutdoor_cnt_1.Name = "lblOutdoor_cnt_1";
            this.lblOutdoor_cnt_1.Size = new System.Drawing.Size(58, 24);
            this.lblOutdoor_cnt_1.TabIndex = 90;
            this.lblOutdoor_cnt_1.Text = "10/100";
            this.lblOutdoor_cnt_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOutdoor_1
            // 
            this.lblOutdoor_1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblOutdoor_1.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblOutdoor_1.Location = new System.Drawing.Point(100, 1);
            this.lblOutdoor_1.Name = "lblOutdoor_1";
            this.lblOutdoor_1.Size = new System.Drawing.Size(58, 24);
            this.lblOutdoor_1.TabIndex = 89;
            this.lblOutdoor_1.Text = "Outdoor";
            this.lblOutdoor_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVRFName_1
            // 
            this.lblVRFName_1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblVRFName_1.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblVRFName_1.Location = new System.Drawing.Point(30, 1);
            this.lblVRFName_1.Name = "lblVRFName_1";
            this.lblVRFName_1.Size = new System.Drawing.Size(64, 24);
            this.lblVRFName_1.TabIndex = 88;
            this.lblVRFName_1.Text = "VRF 1";
            this.lblVRFName_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBack_1
            // 
            this.lblBack_1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblBack_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBack_1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblBack_1.Location = new System.Drawing.Point(0, 0);
            this.lblBack_1.Name = "lblBack_1";
            this.lblBack_1.Size = new System.Drawing.Size(453, 105);
            this.lblBack_1.TabIndex = 87;
            this.lblBack_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // VRFgroup3
            // 
            this.VRFgroup3.Controls.Add(this.lblDtlSA_cnt_3);
            this.VRFgroup3.Controls.Add(this.lblDtlSA_3);
            this.VRFgroup3.Controls.Add(this.lblDtlRB_cnt_3);
            this.VRFgroup3.Controls.Add(this.lblDtlNWConv_cnt_3);
            this.VRFgroup3.Controls.Add(this.lblDtlNWConv_3);
            this.VRFgroup3.Controls.Add(this.lblDtlIndoor_cnt_3);
            this.VRFgroup3.Controls.Add(this.lblDtlLon_cnt_3);
            this.VRFgroup3.Controls.Add(this.lblDtlLon_3);
            this.VRFgroup3.Controls.Add(this.lblDtlOutdoor_cnt_3);
            this.VRFgroup3.Controls.Add(this.lblDtlRB_3);
            this.VRFgroup3.Controls.Add(this.lblDtlIndoor_3);
            this.VRFgroup3.Controls.Add(this.lblDtlOutdoor_3);
            this.VRFgroup3.Controls.Add(this.lblIndoor_cnt_3);
            this.VRFgroup3.Controls.Add(this.lblIndoor_3);
            this.VRFgroup3.Controls.Add(this.lblOutdoor_cnt_3);
            this.VRFgroup3.Controls.Add(this.lblOutdoor_3);
            this.VRFgroup3.Controls.Add(this.lblVRFName_3);
            this.VRFgroup3.Controls.Add(this.lblBack_3);
            this.VRFgroup3.Location = new System.Drawing.Point(3, 229);
            this.VRFgroup3.Name = "VRFgroup3";
            this.VRFgroup3.Size = new System.Drawing.Size(453, 107);
            this.VRFgroup3.TabIndex = 2;
            this.VRFgroup3.TabStop = false;
            // 
            // lblDtlSA_cnt_3
            // 
            this.lblDtlSA_cnt_3.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlSA_cnt_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlSA_cnt_3.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlSA_cnt_3.Location = new System.Drawing.Point(404, 83);
            this.lblDtlSA_cnt_3.Name = "lblDtlSA_cnt_3";
            this.lblDtlSA_cnt_3.Size = new System.Drawing.Size(49, 24);
            this.lblDtlSA_cnt_3.TabIndex = 104;
            this.lblDtlSA_cnt_3.Text = "3";
            this.lblDtlSA_cnt_3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlSA_3
            // 
            this.lblDtlSA_3.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlSA_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlSA_3.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlSA_3.Location = new System.Drawing.Point(225, 83);
            this.lblDtlSA_3.Name = "lblDtlSA_3";
            this.lblDtlSA_3.Size = new System.Drawing.Size(180, 24);
            this.lblDtlSA_3.TabIndex = 103;
            this.lblDtlSA_3.Text = "etc登録 - Signal Amplifier";
            this.lblDtlSA_3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlRB_cnt_3
            // 
            this.lblDtlRB_cnt_3.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlRB_cnt_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlRB_cnt_3.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlRB_cnt_3.Location = new System.Drawing.Point(177, 83);
            this.lblDtlRB_cnt_3.Name = "lblDtlRB_cnt_3";
            this.lblDtlRB_cnt_3.Size = new System.Drawing.Size(49, 24);
            this.lblDtlRB_cnt_3.TabIndex = 102;
            this.lblDtlRB_cnt_3.Text = "3";
            this.lblDtlRB_cnt_3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlNWConv_cnt_3
            // 
            this.lblDtlNWConv_cnt_3.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlNWConv_cnt_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlNWConv_cnt_3.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlNWConv_cnt_3.Location = new System.Drawing.Point(404, 62);
            this.lblDtlNWConv_cnt_3.Name = "lblDtlNWConv_cnt_3";
            this.lblDtlNWConv_cnt_3.Size = new System.Drawing.Size(49, 24);
            this.lblDtlNWConv_cnt_3.TabIndex = 101;
            this.lblDtlNWConv_cnt_3.Text = "3";
            this.lblDtlNWConv_cnt_3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlNWConv_3
            // 
            this.lblDtlNWConv_3.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlNWConv_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlNWConv_3.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlNWConv_3.Location = new System.Drawing.Point(225, 62);
            this.lblDtlNWConv_3.Name = "lblDtlNWConv_3";
            this.lblDtlNWConv_3.Size = new System.Drawing.Size(180, 24);
            this.lblDtlNWConv_3.TabIndex = 100;
            this.lblDtlNWConv_3.Text = "Network convertor";
            this.lblDtlNWConv_3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlIndoor_cnt_3
            // 
            this.lblDtlIndoor_cnt_3.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlIndoor_cnt_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlIndoor_cnt_3.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlIndoor_cnt_3.Location = new System.Drawing.Point(177, 62);
            this.lblDtlIndoor_cnt_3.Name = "lblDtlIndoor_cnt_3";
            this.lblDtlIndoor_cnt_3.Size = new System.Drawing.Size(49, 24);
            this.lblDtlIndoor_cnt_3.TabIndex = 99;
            this.lblDtlIndoor_cnt_3.Text = "3";
            this.lblDtlIndoor_cnt_3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlLon_cnt_3
            // 
            this.lblDtlLon_cnt_3.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlLon_cnt_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlLon_cnt_3.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlLon_cnt_3.Location = new System.Drawing.Point(404, 39);
            this.lblDtlLon_cnt_3.Name = "lblDtlLon_cnt_3";
            this.lblDtlLon_cnt_3.Size = new System.Drawing.Size(49, 24);
            this.lblDtlLon_cnt_3.TabIndex = 98;
            this.lblDtlLon_cnt_3.Text = "3";
            this.lblDtlLon_cnt_3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlLon_3
            // 
            this.lblDtlLon_3.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlLon_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlLon_3.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlLon_3.Location = new System.Drawing.Point(225, 39);
            this.lblDtlLon_3.Name = "lblDtlLon_3";
            this.lblDtlLon_3.Size = new System.Drawing.Size(180, 24);
            this.lblDtlLon_3.TabIndex = 97;
            this.lblDtlLon_3.Text = "Lon convertor";
            this.lblDtlLon_3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlOutdoor_cnt_3
            // 
            this.lblDtlOutdoor_cnt_3.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlOutdoor_cnt_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlOutdoor_cnt_3.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlOutdoor_cnt_3.Location = new System.Drawing.Point(177, 39);
            this.lblDtlOutdoor_cnt_3.Name = "lblDtlOutdoor_cnt_3";
            this.lblDtlOutdoor_cnt_3.Size = new System.Drawing.Size(49, 24);
            this.lblDtlOutdoor_cnt_3.TabIndex = 96;
            this.lblDtlOutdoor_cnt_3.Text = "3";
            this.lblDtlOutdoor_cnt_3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlRB_3
            // 
            this.lblDtlRB_3.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlRB_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlRB_3.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlRB_3.Location = new System.Drawing.Point(0, 83);
            this.lblDtlRB_3.Name = "lblDtlRB_3";
            this.lblDtlRB_3.Size = new System.Drawing.Size(180, 24);
            this.lblDtlRB_3.TabIndex = 95;
            this.lblDtlRB_3.Text = "RB UNIT";
            this.lblDtlRB_3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlIndoor_3
            // 
            this.lblDtlIndoor_3.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlIndoor_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlIndoor_3.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlIndoor_3.Location = new System.Drawing.Point(0, 62);
            this.lblDtlIndoor_3.Name = "lblDtlIndoor_3";
            this.lblDtlIndoor_3.Size = new System.Drawing.Size(180, 24);
            this.lblDtlIndoor_3.TabIndex = 94;
            this.lblDtlIndoor_3.Text = "Indoor";
            this.lblDtlIndoor_3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlOutdoor_3
            // 
            this.lblDtlOutdoor_3.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlOutdoor_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlOutdoor_3.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlOutdoor_3.Location = new System.Drawing.Point(0, 39);
            this.lblDtlOutdoor_3.Name = "lblDtlOutdoor_3";
            this.lblDtlOutdoor_3.Size = new System.Drawing.Size(180, 24);
            this.lblDtlOutdoor_3.TabIndex = 93;
            this.lblDtlOutdoor_3.Text = "Outdoor";
            this.lblDtlOutdoor_3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblIndoor_cnt_3
            // 
            this.lblIndoor_cnt_3.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblIndoor_cnt_3.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblIndoor_cnt_3.Location = new System.Drawing.Point(354, 1);
            this.lblIndoor_cnt_3.Name = "lblIndoor_cnt_3";
            this.lblIndoor_cnt_3.Size = new System.Drawing.Size(58, 24);
            this.lblIndoor_cnt_3.TabIndex = 92;
            this.lblIndoor_cnt_3.Text = "150/400";
            this.lblIndoor_cnt_3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblIndoor_3
            // 
            this.lblIndoor_3.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblIndoor_3.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblIndoor_3.Location = new System.Drawing.Point(295, 1);
            this.lblIndoor_3.Name = "lblIndoor_3";
            this.lblIndoor_3.Size = new System.Drawing.Size(58, 24);
            this.lblIndoor_3.TabIndex = 91;
            this.lblIndoor_3.Text = "Indoor";
            this.lblIndoor_3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOutdoor_cnt_3
            // 
            this.lblOutdoor_cnt_3.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblOutdoor_cnt_3.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblOutdoor_cnt_3.Location = new System.Drawing.Point(155, 1);
            this.lblOutdoor_cnt_3.Name = "lblOutdoor_cnt_3";
            this.lblOutdoor_cnt_3.Size = new System.Drawing.Size(58, 24);
            this.lblOutdoor_cnt_3.TabIndex = 90;
            this.lblOutdoor_cnt_3.Text = "10/100";
            this.lblOutdoor_cnt_3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOutdoor_3
            // 
            this.lblOutdoor_3.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblOutdoor_3.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblOutdoor_3.Location = new System.Drawing.Point(100, 1);
            this.lblOutdoor_3.Name = "lblOutdoor_3";
            this.lblOutdoor_3.Size = new System.Drawing.Size(58, 24);
            this.lblOutdoor_3.TabIndex = 89;
            this.lblOutdoor_3.Text = "Outdoor";
            this.lblOutdoor_3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVRFName_3
            // 
            this.lblVRFName_3.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblVRFName_3.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblVRFName_3.Location = new System.Drawing.Point(30, 1);
            this.lblVRFName_3.Name = "lblVRFName_3";
            this.lblVRFName_3.Size = new System.Drawing.Size(64, 24);
            this.lblVRFName_3.TabIndex = 88;
            this.lblVRFName_3.Text = "VRF 3";
            this.lblVRFName_3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBack_3
            // 
            this.lblBack_3.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblBack_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBack_3.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblBack_3.Location = new System.Drawing.Point(0, 0);
            this.lblBack_3.Name = "lblBack_3";
            this.lblBack_3.Size = new System.Drawing.Size(453, 107);
            this.lblBack_3.TabIndex = 87;
            this.lblBack_3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // VRFgroup4
            // 
            this.VRFgroup4.Controls.Add(this.lblDtlSA_cnt_4);
            this.VRFgroup4.Controls.Add(this.lblDtlSA_4);
            this.VRFgroup4.Controls.Add(this.lblDtlRB_cnt_4);
            this.VRFgroup4.Controls.Add(this.lblDtlNWConv_cnt_4);
            this.VRFgroup4.Controls.Add(this.lblDtlNWConv_4);
            this.VRFgroup4.Controls.Add(this.lblDtlIndoor_cnt_4);
            this.VRFgroup4.Controls.Add(this.lblDtlLon_cnt_4);
            this.VRFgroup4.Controls.Add(this.lblDtlLon_4);
            this.VRFgroup4.Controls.Add(this.lblDtlOutdoor_cnt_4);
            this.VRFgroup4.Controls.Add(this.lblDtlRB_4);
            this.VRFgroup4.Controls.Add(this.lblDtlIndoor_4);
            this.VRFgroup4.Controls.Add(this.lblDtlOutdoor_4);
            this.VRFgroup4.Controls.Add(this.lblIndoor_cnt_4);
            this.VRFgroup4.Controls.Add(this.lblIndoor_4);
            this.VRFgroup4.Controls.Add(this.lblOutdoor_cnt_4);
            this.VRFgroup4.Controls.Add(this.lblOutdoor_4);
            this.VRFgroup4.Controls.Add(this.lblVRFName_4);
            this.VRFgroup4.Controls.Add(this.lblBack_4);
            this.VRFgroup4.Location = new System.Drawing.Point(3, 342);
            this.VRFgroup4.Name = "VRFgroup4";
            this.VRFgroup4.Size = new System.Drawing.Size(453, 107);
            this.VRFgroup4.TabIndex = 3;
            this.VRFgroup4.TabStop = false;
            // 
            // lblDtlSA_cnt_4
            // 
            this.lblDtlSA_cnt_4.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlSA_cnt_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlSA_cnt_4.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlSA_cnt_4.Location = new System.Drawing.Point(404, 83);
            this.lblDtlSA_cnt_4.Name = "lblDtlSA_cnt_4";
            this.lblDtlSA_cnt_4.Size = new System.Drawing.Size(49, 24);
            this.lblDtlSA_cnt_4.TabIndex = 104;
            this.lblDtlSA_cnt_4.Text = "3";
            this.lblDtlSA_cnt_4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlSA_4
            // 
            this.lblDtlSA_4.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlSA_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlSA_4.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlSA_4.Location = new System.Drawing.Point(225, 83);
            this.lblDtlSA_4.Name = "lblDtlSA_4";
            this.lblDtlSA_4.Size = new System.Drawing.Size(180, 24);
            this.lblDtlSA_4.TabIndex = 103;
            this.lblDtlSA_4.Text = "etc登録 - Signal Amplifier";
            this.lblDtlSA_4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlRB_cnt_4
            // 
            this.lblDtlRB_cnt_4.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlRB_cnt_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlRB_cnt_4.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlRB_cnt_4.Location = new System.Drawing.Point(177, 83);
            this.lblDtlRB_cnt_4.Name = "lblDtlRB_cnt_4";
            this.lblDtlRB_cnt_4.Size = new System.Drawing.Size(49, 24);
            this.lblDtlRB_cnt_4.TabIndex = 102;
            this.lblDtlRB_cnt_4.Text = "3";
            this.lblDtlRB_cnt_4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlNWConv_cnt_4
            // 
            this.lblDtlNWConv_cnt_4.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlNWConv_cnt_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlNWConv_cnt_4.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlNWConv_cnt_4.Location = new System.Drawing.Point(404, 62);
            this.lblDtlNWConv_cnt_4.Name = "lblDtlNWConv_cnt_4";
            this.lblDtlNWConv_cnt_4.Size = new System.Drawing.Size(49, 24);
            this.lblDtlNWConv_cnt_4.TabIndex = 101;
            this.lblDtlNWConv_cnt_4.Text = "3";
            this.lblDtlNWConv_cnt_4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlNWConv_4
            // 
            this.lblDtlNWConv_4.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlNWConv_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlNWConv_4.Font = new System.Drawing.Font("Arial", 9.0F);
            this.lblDtlNWConv_4.Location = new System.Drawing.Point(225, 62);
            this.lblDtlNWConv_4.Name = "lblDtlNWConv_4";
            this.lblDtlNWConv_4.Size = new System.Drawing.Size(180, 24);
            this.lblDtlNWConv_4.TabIndex = 100;
            this.lblDtlNWConv_4.Text = "Network convertor";
            this.lblDtlNWConv_4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlIndoor_cnt_4
            // 
            this.lblDtlIndoor_cnt_4.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlIndoor_cnt_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

    }

}
