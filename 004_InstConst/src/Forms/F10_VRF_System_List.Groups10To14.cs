/*
 * Sets up the labels for VRF groups 14 down to 10, each a 453x107 box placed 113 pixels below the
 * previous one (1020, 1133 … 1472).
 */
using GalraTra;
using System.Drawing;
using System.Drawing.Printing;
using System.IO.Compression;
using System.Timers;
using System.Windows;
using System.Windows.Forms;

namespace Inst_Const.Forms
{
    public partial class F10_VRF_System_List : Base_Form
    {
        /// <summary>
        /// lblBack is added to each group last, so it sits behind the other labels and fills the
        /// whole box as a bordered background.
        /// </summary>
        private void InitializeComponentPart2()
        {
            this.VRFgroup14.Controls.Add(this.lblOutdoor_14);
            this.VRFgroup14.Controls.Add(this.lblVRFName_14);
            this.VRFgroup14.Controls.Add(this.lblBack_14);
            this.VRFgroup14.Location = new System.Drawing.Point(3, 1472);
            this.VRFgroup14.Name = "VRFgroup14";
            this.VRFgroup14.Size = new System.Drawing.Size(453, 107);
            this.VRFgroup14.TabIndex = 13;
            this.VRFgroup14.TabStop = false;
            // 
            // lblDtlSA_cnt_14
            // 
            this.lblDtlSA_cnt_14.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlSA_cnt_14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlSA_cnt_14.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlSA_cnt_14.Location = new System.Drawing.Point(404, 83);
            this.lblDtlSA_cnt_14.Name = "lblDtlSA_cnt_14";
            this.lblDtlSA_cnt_14.Size = new System.Drawing.Size(49, 24);
            this.lblDtlSA_cnt_14.TabIndex = 104;
            this.lblDtlSA_cnt_14.Text = "3";
            this.lblDtlSA_cnt_14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlSA_14
            // 
            this.lblDtlSA_14.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlSA_14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlSA_14.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlSA_14.Location = new System.Drawing.Point(225, 83);
            this.lblDtlSA_14.Name = "lblDtlSA_14";
            this.lblDtlSA_14.Size = new System.Drawing.Size(180, 24);
            this.lblDtlSA_14.TabIndex = 103;
            this.lblDtlSA_14.Text = "etc登録 - Signal Amplifier";
            this.lblDtlSA_14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlRB_cnt_14
            // 
            this.lblDtlRB_cnt_14.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlRB_cnt_14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlRB_cnt_14.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlRB_cnt_14.Location = new System.Drawing.Point(177, 83);
            this.lblDtlRB_cnt_14.Name = "lblDtlRB_cnt_14";
            this.lblDtlRB_cnt_14.Size = new System.Drawing.Size(49, 24);
            this.lblDtlRB_cnt_14.TabIndex = 102;
            this.lblDtlRB_cnt_14.Text = "3";
            this.lblDtlRB_cnt_14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlNWConv_cnt_14
            // 
            this.lblDtlNWConv_cnt_14.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlNWConv_cnt_14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlNWConv_cnt_14.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlNWConv_cnt_14.Location = new System.Drawing.Point(404, 62);
            this.lblDtlNWConv_cnt_14.Name = "lblDtlNWConv_cnt_14";
            this.lblDtlNWConv_cnt_14.Size = new System.Drawing.Size(49, 24);
            this.lblDtlNWConv_cnt_14.TabIndex = 101;
            this.lblDtlNWConv_cnt_14.Text = "3";
            this.lblDtlNWConv_cnt_14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlNWConv_14
            // 
            this.lblDtlNWConv_14.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlNWConv_14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlNWConv_14.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlNWConv_14.Location = new System.Drawing.Point(225, 62);
            this.lblDtlNWConv_14.Name = "lblDtlNWConv_14";
            this.lblDtlNWConv_14.Size = new System.Drawing.Size(180, 24);
            this.lblDtlNWConv_14.TabIndex = 100;
            this.lblDtlNWConv_14.Text = "Network convertor";
            this.lblDtlNWConv_14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlIndoor_cnt_14
            // 
            this.lblDtlIndoor_cnt_14.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlIndoor_cnt_14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlIndoor_cnt_14.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlIndoor_cnt_14.Location = new System.Drawing.Point(177, 62);
            this.lblDtlIndoor_cnt_14.Name = "lblDtlIndoor_cnt_14";
            this.lblDtlIndoor_cnt_14.Size = new System.Drawing.Size(49, 24);
            this.lblDtlIndoor_cnt_14.TabIndex = 99;
            this.lblDtlIndoor_cnt_14.Text = "3";
            this.lblDtlIndoor_cnt_14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlLon_cnt_14
            // 
            this.lblDtlLon_cnt_14.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlLon_cnt_14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlLon_cnt_14.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlLon_cnt_14.Location = new System.Drawing.Point(404, 39);
            this.lblDtlLon_cnt_14.Name = "lblDtlLon_cnt_14";
            this.lblDtlLon_cnt_14.Size = new System.Drawing.Size(49, 24);
            this.lblDtlLon_cnt_14.TabIndex = 98;
            this.lblDtlLon_cnt_14.Text = "3";
            this.lblDtlLon_cnt_14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlLon_14
            // 
            this.lblDtlLon_14.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlLon_14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlLon_14.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlLon_14.Location = new System.Drawing.Point(225, 39);
            this.lblDtlLon_14.Name = "lblDtlLon_14";
            this.lblDtlLon_14.Size = new System.Drawing.Size(180, 24);
            this.lblDtlLon_14.TabIndex = 97;
            this.lblDtlLon_14.Text = "Lon convertor";
            this.lblDtlLon_14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlOutdoor_cnt_14
            // 
            this.lblDtlOutdoor_cnt_14.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlOutdoor_cnt_14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlOutdoor_cnt_14.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlOutdoor_cnt_14.Location = new System.Drawing.Point(177, 39);
            this.lblDtlOutdoor_cnt_14.Name = "lblDtlOutdoor_cnt_14";
            this.lblDtlOutdoor_cnt_14.Size = new System.Drawing.Size(49, 24);
            this.lblDtlOutdoor_cnt_14.TabIndex = 96;
            this.lblDtlOutdoor_cnt_14.Text = "3";
            this.lblDtlOutdoor_cnt_14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlRB_14
            // 
            this.lblDtlRB_14.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlRB_14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlRB_14.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlRB_14.Location = new System.Drawing.Point(0, 83);
            this.lblDtlRB_14.Name = "lblDtlRB_14";
            this.lblDtlRB_14.Size = new System.Drawing.Size(180, 24);
            this.lblDtlRB_14.TabIndex = 95;
            this.lblDtlRB_14.Text = "RB UNIT";
            this.lblDtlRB_14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlIndoor_14
            // 
            this.lblDtlIndoor_14.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlIndoor_14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlIndoor_14.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlIndoor_14.Location = new System.Drawing.Point(0, 62);
            this.lblDtlIndoor_14.Name = "lblDtlIndoor_14";
            this.lblDtlIndoor_14.Size = new System.Drawing.Size(180, 24);
            this.lblDtlIndoor_14.TabIndex = 94;
            this.lblDtlIndoor_14.Text = "Indoor";
            this.lblDtlIndoor_14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlOutdoor_14
            // 
            this.lblDtlOutdoor_14.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlOutdoor_14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlOutdoor_14.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlOutdoor_14.Location = new System.Drawing.Point(0, 39);
            this.lblDtlOutdoor_14.Name = "lblDtlOutdoor_14";
            this.lblDtlOutdoor_14.Size = new System.Drawing.Size(180, 24);
            this.lblDtlOutdoor_14.TabIndex = 93;
            this.lblDtlOutdoor_14.Text = "Outdoor";
            this.lblDtlOutdoor_14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblIndoor_cnt_14
            // 
            this.lblIndoor_cnt_14.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblIndoor_cnt_14.Font = new System.Drawing.Font("Arial", 9F);
            this.lblIndoor_cnt_14.Location = new System.Drawing.Point(354, 1);
            this.lblIndoor_cnt_14.Name = "lblIndoor_cnt_14";
            this.lblIndoor_cnt_14.Size = new System.Drawing.Size(58, 24);
            this.lblIndoor_cnt_14.TabIndex = 92;
            this.lblIndoor_cnt_14.Text = "150/400";
            this.lblIndoor_cnt_14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblIndoor_14
            // 
            this.lblIndoor_14.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblIndoor_14.Font = new System.Drawing.Font("Arial", 9F);
            this.lblIndoor_14.Location = new System.Drawing.Point(295, 1);
            this.lblIndoor_14.Name = "lblIndoor_14";
            this.lblIndoor_14.Size = new System.Drawing.Size(58, 24);
            this.lblIndoor_14.TabIndex = 91;
            this.lblIndoor_14.Text = "Indoor";
            this.lblIndoor_14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOutdoor_cnt_14
            // 
            this.lblOutdoor_cnt_14.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblOutdoor_cnt_14.Font = new System.Drawing.Font("Arial", 9F);
            this.lblOutdoor_cnt_14.Location = new System.Drawing.Point(155, 1);
            this.lblOutdoor_cnt_14.Name = "lblOutdoor_cnt_14";
            this.lblOutdoor_cnt_14.Size = new System.Drawing.Size(58, 24);
            this.lblOutdoor_cnt_14.TabIndex = 90;
            this.lblOutdoor_cnt_14.Text = "10/100";
            this.lblOutdoor_cnt_14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOutdoor_14
            // 
            this.lblOutdoor_14.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblOutdoor_14.Font = new System.Drawing.Font("Arial", 9F);
            this.lblOutdoor_14.Location = new System.Drawing.Point(100, 1);
            this.lblOutdoor_14.Name = "lblOutdoor_14";
            this.lblOutdoor_14.Size = new System.Drawing.Size(58, 24);
            this.lblOutdoor_14.TabIndex = 89;
            this.lblOutdoor_14.Text = "Outdoor";
            this.lblOutdoor_14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVRFName_14
            // 
            this.lblVRFName_14.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblVRFName_14.Font = new System.Drawing.Font("Arial", 9F);
            this.lblVRFName_14.Location = new System.Drawing.Point(30, 1);
            this.lblVRFName_14.Name = "lblVRFName_14";
            this.lblVRFName_14.Size = new System.Drawing.Size(64, 24);
            this.lblVRFName_14.TabIndex = 88;
            this.lblVRFName_14.Text = "VRF 14";
            this.lblVRFName_14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBack_14
            // 
            this.lblBack_14.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblBack_14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBack_14.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblBack_14.Location = new System.Drawing.Point(0, 0);
            this.lblBack_14.Name = "lblBack_14";
            this.lblBack_14.Size = new System.Drawing.Size(453, 107);
            this.lblBack_14.TabIndex = 87;
            this.lblBack_14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // VRFgroup13
            // 
            this.VRFgroup13.Controls.Add(this.lblDtlSA_cnt_13);
            this.VRFgroup13.Controls.Add(this.lblDtlSA_13);
            this.VRFgroup13.Controls.Add(this.lblDtlRB_cnt_13);
            this.VRFgroup13.Controls.Add(this.lblDtlNWConv_cnt_13);
            this.VRFgroup13.Controls.Add(this.lblDtlNWConv_13);
            this.VRFgroup13.Controls.Add(this.lblDtlIndoor_cnt_13);
            this.VRFgroup13.Controls.Add(this.lblDtlLon_cnt_13);
            this.VRFgroup13.Controls.Add(this.lblDtlLon_13);
            this.VRFgroup13.Controls.Add(this.lblDtlOutdoor_cnt_13);
            this.VRFgroup13.Controls.Add(this.lblDtlRB_13);
            this.VRFgroup13.Controls.Add(this.lblDtlIndoor_13);
            this.VRFgroup13.Controls.Add(this.lblDtlOutdoor_13);
            this.VRFgroup13.Controls.Add(this.lblIndoor_cnt_13);
            this.VRFgroup13.Controls.Add(this.lblIndoor_13);
            this.VRFgroup13.Controls.Add(this.lblOutdoor_cnt_13);
            this.VRFgroup13.Controls.Add(this.lblOutdoor_13);
            this.VRFgroup13.Controls.Add(this.lblVRFName_13);
            this.VRFgroup13.Controls.Add(this.lblBack_13);
            this.VRFgroup13.Location = new System.Drawing.Point(3, 1359);
            this.VRFgroup13.Name = "VRFgroup13";
            this.VRFgroup13.Size = new System.Drawing.Size(453, 107);
            this.VRFgroup13.TabIndex = 12;
            this.VRFgroup13.TabStop = false;
            // 
            // lblDtlSA_cnt_13
            // 
            this.lblDtlSA_cnt_13.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlSA_cnt_13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlSA_cnt_13.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlSA_cnt_13.Location = new System.Drawing.Point(404, 83);
            this.lblDtlSA_cnt_13.Name = "lblDtlSA_cnt_13";
            this.lblDtlSA_cnt_13.Size = new System.Drawing.Size(49, 24);
            this.lblDtlSA_cnt_13.TabIndex = 104;
            this.lblDtlSA_cnt_13.Text = "3";
            this.lblDtlSA_cnt_13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlSA_13
            // 
            this.lblDtlSA_13.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlSA_13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlSA_13.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlSA_13.Location = new System.Drawing.Point(225, 83);
            this.lblDtlSA_13.Name = "lblDtlSA_13";
            this.lblDtlSA_13.Size = new System.Drawing.Size(180, 24);
            this.lblDtlSA_13.TabIndex = 103;
            this.lblDtlSA_13.Text = "etc登録 - Signal Amplifier";
            this.lblDtlSA_13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlRB_cnt_13
            // 
            this.lblDtlRB_cnt_13.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlRB_cnt_13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlRB_cnt_13.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlRB_cnt_13.Location = new System.Drawing.Point(177, 83);
            this.lblDtlRB_cnt_13.Name = "lblDtlRB_cnt_13";
            this.lblDtlRB_cnt_13.Size = new System.Drawing.Size(49, 24);
            this.lblDtlRB_cnt_13.TabIndex = 102;
            this.lblDtlRB_cnt_13.Text = "3";
            this.lblDtlRB_cnt_13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlNWConv_cnt_13
            // 
            this.lblDtlNWConv_cnt_13.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlNWConv_cnt_13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlNWConv_cnt_13.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlNWConv_cnt_13.Location = new System.Drawing.Point(404, 62);
            this.lblDtlNWConv_cnt_13.Name = "lblDtlNWConv_cnt_13";
            this.lblDtlNWConv_cnt_13.Size = new System.Drawing.Size(49, 24);
            this.lblDtlNWConv_cnt_13.TabIndex = 101;
            this.lblDtlNWConv_cnt_13.Text = "3";
            this.lblDtlNWConv_cnt_13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlNWConv_13
            // 
            this.lblDtlNWConv_13.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlNWConv_13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlNWConv_13.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlNWConv_13.Location = new System.Drawing.Point(225, 62);
            this.lblDtlNWConv_13.Name = "lblDtlNWConv_13";
            this.lblDtlNWConv_13.Size = new System.Drawing.Size(180, 24);
            this.lblDtlNWConv_13.TabIndex = 100;
            this.lblDtlNWConv_13.Text = "Network convertor";
            this.lblDtlNWConv_13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlIndoor_cnt_13
            // 
            this.lblDtlIndoor_cnt_13.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlIndoor_cnt_13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlIndoor_cnt_13.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlIndoor_cnt_13.Location = new System.Drawing.Point(177, 62);
            this.lblDtlIndoor_cnt_13.Name = "lblDtlIndoor_cnt_13";
            this.lblDtlIndoor_cnt_13.Size = new System.Drawing.Size(49, 24);
            this.lblDtlIndoor_cnt_13.TabIndex = 99;
            this.lblDtlIndoor_cnt_13.Text = "3";
            this.lblDtlIndoor_cnt_13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlLon_cnt_13
            // 
            this.lblDtlLon_cnt_13.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlLon_cnt_13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlLon_cnt_13.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlLon_cnt_13.Location = new System.Drawing.Point(404, 39);
            this.lblDtlLon_cnt_13.Name = "lblDtlLon_cnt_13";
            this.lblDtlLon_cnt_13.Size = new System.Drawing.Size(49, 24);
            this.lblDtlLon_cnt_13.TabIndex = 98;
            this.lblDtlLon_cnt_13.Text = "3";
            this.lblDtlLon_cnt_13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlLon_13
            // 
            this.lblDtlLon_13.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlLon_13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlLon_13.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlLon_13.Location = new System.Drawing.Point(225, 39);
            this.lblDtlLon_13.Name = "lblDtlLon_13";
            this.lblDtlLon_13.Size = new System.Drawing.Size(180, 24);
            this.lblDtlLon_13.TabIndex = 97;
            this.lblDtlLon_13.Text = "Lon convertor";
            this.lblDtlLon_13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlOutdoor_cnt_13
            // 
            this.lblDtlOutdoor_cnt_13.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlOutdoor_cnt_13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlOutdoor_cnt_13.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlOutdoor_cnt_13.Location = new System.Drawing.Point(177, 39);
            this.lblDtlOutdoor_cnt_13.Name = "lblDtlOutdoor_cnt_13";
            this.lblDtlOutdoor_cnt_13.Size = new System.Drawing.Size(49, 24);
            this.lblDtlOutdoor_cnt_13.TabIndex = 96;
            this.lblDtlOutdoor_cnt_13.Text = "3";
            this.lblDtlOutdoor_cnt_13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlRB_13
            // 
            this.lblDtlRB_13.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlRB_13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlRB_13.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlRB_13.Location = new System.Drawing.Point(0, 83);
            this.lblDtlRB_13.Name = "lblDtlRB_13";
            this.lblDtlRB_13.Size = new System.Drawing.Size(180, 24);
            this.lblDtlRB_13.TabIndex = 95;
            this.lblDtlRB_13.Text = "RB UNIT";
            this.lblDtlRB_13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlIndoor_13
            // 
            this.lblDtlIndoor_13.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlIndoor_13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlIndoor_13.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlIndoor_13.Location = new System.Drawing.Point(0, 62);
            this.lblDtlIndoor_13.Name = "lblDtlIndoor_13";
            this.lblDtlIndoor_13.Size = new System.Drawing.Size(180, 24);
            this.lblDtlIndoor_13.TabIndex = 94;
            this.lblDtlIndoor_13.Text = "Indoor";
            this.lblDtlIndoor_13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlOutdoor_13
            // 
            this.lblDtlOutdoor_13.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlOutdoor_13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlOutdoor_13.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlOutdoor_13.Location = new System.Drawing.Point(0, 39);
            this.lblDtlOutdoor_13.Name = "lblDtlOutdoor_13";
            this.lblDtlOutdoor_13.Size = new System.Drawing.Size(180, 24);
            this.lblDtlOutdoor_13.TabIndex = 93;
            this.lblDtlOutdoor_13.Text = "Outdoor";
            this.lblDtlOutdoor_13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblIndoor_cnt_13
            // 
            this.lblIndoor_cnt_13.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblIndoor_cnt_13.Font = new System.Drawing.Font("Arial", 9F);
            this.lblIndoor_cnt_13.Location = new System.Drawing.Point(354, 1);
            this.lblIndoor_cnt_13.Name = "lblIndoor_cnt_13";
            this.lblIndoor_cnt_13.Size = new System.Drawing.Size(58, 24);
            this.lblIndoor_cnt_13.TabIndex = 92;
            this.lblIndoor_cnt_13.Text = "150/400";
            this.lblIndoor_cnt_13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblIndoor_13
            // 
            this.lblIndoor_13.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblIndoor_13.Font = new System.Drawing.Font("Arial", 9F);
            this.lblIndoor_13.Location = new System.Drawing.Point(295, 1);
            this.lblIndoor_13.Name = "lblIndoor_13";
            this.lblIndoor_13.Size = new System.Drawing.Size(58, 24);
            this.lblIndoor_13.TabIndex = 91;
            this.lblIndoor_13.Text = "Indoor";
            this.lblIndoor_13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOutdoor_cnt_13
            // 
            this.lblOutdoor_cnt_13.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblOutdoor_cnt_13.Font = new System.Drawing.Font("Arial", 9F);
            this.lblOutdoor_cnt_13.Location = new System.Drawing.Point(155, 1);
            this.lblOutdoor_cnt_13.Name = "lblOutdoor_cnt_13";
            this.lblOutdoor_cnt_13.Size = new System.Drawing.Size(58, 24);
            this.lblOutdoor_cnt_13.TabIndex = 90;
            this.lblOutdoor_cnt_13.Text = "10/100";
            this.lblOutdoor_cnt_13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOutdoor_13
            // 
            this.lblOutdoor_13.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblOutdoor_13.Font = new System.Drawing.Font("Arial", 9F);
            this.lblOutdoor_13.Location = new System.Drawing.Point(100, 1);
            this.lblOutdoor_13.Name = "lblOutdoor_13";
            this.lblOutdoor_13.Size = new System.Drawing.Size(58, 24);
            this.lblOutdoor_13.TabIndex = 89;
            this.lblOutdoor_13.Text = "Outdoor";
            this.lblOutdoor_13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVRFName_13
            // 
            this.lblVRFName_13.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblVRFName_13.Font = new System.Drawing.Font("Arial", 9F);
            this.lblVRFName_13.Location = new System.Drawing.Point(30, 1);
            this.lblVRFName_13.Name = "lblVRFName_13";
            this.lblVRFName_13.Size = new System.Drawing.Size(64, 24);
            this.lblVRFName_13.TabIndex = 88;
            this.lblVRFName_13.Text = "VRF 13";
            this.lblVRFName_13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBack_13
            // 
            this.lblBack_13.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblBack_13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBack_13.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblBack_13.Location = new System.Drawing.Point(0, 0);
            this.lblBack_13.Name = "lblBack_13";
            this.lblBack_13.Size = new System.Drawing.Size(453, 107);
            this.lblBack_13.TabIndex = 87;
            this.lblBack_13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // VRFgroup12
            // 
            this.VRFgroup12.Controls.Add(this.lblDtlSA_cnt_12);
            this.VRFgroup12.Controls.Add(this.lblDtlSA_12);
            this.VRFgroup12.Controls.Add(this.lblDtlRB_cnt_12);
            this.VRFgroup12.Controls.Add(this.lblDtlNWConv_cnt_12);
            this.VRFgroup12.Controls.Add(this.lblDtlNWConv_12);
            this.VRFgroup12.Controls.Add(this.lblDtlIndoor_cnt_12);
            this.VRFgroup12.Controls.Add(this.lblDtlLon_cnt_12);
            this.VRFgroup12.Controls.Add(this.lblDtlLon_12);
            this.VRFgroup12.Controls.Add(this.lblDtlOutdoor_cnt_12);
            this.VRFgroup12.Controls.Add(this.lblDtlRB_12);
            this.VRFgroup12.Controls.Add(this.lblDtlIndoor_12);
            this.VRFgroup12.Controls.Add(this.lblDtlOutdoor_12);
            this.VRFgroup12.Controls.Add(this.lblIndoor_cnt_12);
            this.VRFgroup12.Controls.Add(this.lblIndoor_12);
            this.VRFgroup12.Controls.Add(this.lblOutdoor_cnt_12);
            this.VRFgroup12.Controls.Add(this.lblOutdoor_12);
            this.VRFgroup12.Controls.Add(this.lblVRFName_12);
            this.VRFgroup12.Controls.Add(this.lblBack_12);
            this.VRFgroup12.Location = new System.Drawing.Point(3, 1246);
            this.VRFgroup12.Name = "VRFgroup12";
            this.VRFgroup12.Size = new System.Drawing.Size(453, 107);
            this.VRFgroup12.TabIndex = 11;
            this.VRFgroup12.TabStop = false;
            // 
            // lblDtlSA_cnt_12
            // 
            this.lblDtlSA_cnt_12.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlSA_cnt_12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlSA_cnt_12.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlSA_cnt_12.Location = new System.Drawing.Point(404, 83);
            this.lblDtlSA_cnt_12.Name = "lblDtlSA_cnt_12";
            this.lblDtlSA_cnt_12.Size = new System.Drawing.Size(49, 24);
            this.lblDtlSA_cnt_12.TabIndex = 104;
            this.lblDtlSA_cnt_12.Text = "3";
            this.lblDtlSA_cnt_12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlSA_12
            // 
            this.lblDtlSA_12.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlSA_12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlSA_12.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlSA_12.Location = new System.Drawing.Point(225, 83);
            this.lblDtlSA_12.Name = "lblDtlSA_12";
            this.lblDtlSA_12.Size = new System.Drawing.Size(180, 24);
            this.lblDtlSA_12.TabIndex = 103;
            this.lblDtlSA_12.Text = "etc登録 - Signal Amplifier";
            this.lblDtlSA_12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlRB_cnt_12
            // 
            this.lblDtlRB_cnt_12.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlRB_cnt_12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlRB_cnt_12.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlRB_cnt_12.Location = new System.Drawing.Point(177, 83);
            this.lblDtlRB_cnt_12.Name = "lblDtlRB_cnt_12";
            this.lblDtlRB_cnt_12.Size = new System.Drawing.Size(49, 24);
            this.lblDtlRB_cnt_12.TabIndex = 102;
            this.lblDtlRB_cnt_12.Text = "3";
            this.lblDtlRB_cnt_12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlNWConv_cnt_12
            // 
            this.lblDtlNWConv_cnt_12.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlNWConv_cnt_12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlNWConv_cnt_12.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlNWConv_cnt_12.Location = new System.Drawing.Point(404, 62);
            this.lblDtlNWConv_cnt_12.Name = "lblDtlNWConv_cnt_12";
            this.lblDtlNWConv_cnt_12.Size = new System.Drawing.Size(49, 24);
            this.lblDtlNWConv_cnt_12.TabIndex = 101;
            this.lblDtlNWConv_cnt_12.Text = "3";
            this.lblDtlNWConv_cnt_12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlNWConv_12
            // 
            this.lblDtlNWConv_12.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlNWConv_12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlNWConv_12.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlNWConv_12.Location = new System.Drawing.Point(225, 62);
            this.lblDtlNWConv_12.Name = "lblDtlNWConv_12";
            this.lblDtlNWConv_12.Size = new System.Drawing.Size(180, 24);
            this.lblDtlNWConv_12.TabIndex = 100;
            this.lblDtlNWConv_12.Text = "Network convertor";
            this.lblDtlNWConv_12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlIndoor_cnt_12
            // 
            this.lblDtlIndoor_cnt_12.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlIndoor_cnt_12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlIndoor_cnt_12.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlIndoor_cnt_12.Location = new System.Drawing.Point(177, 62);
            this.lblDtlIndoor_cnt_12.Name = "lblDtlIndoor_cnt_12";
            this.lblDtlIndoor_cnt_12.Size = new System.Drawing.Size(49, 24);
            this.lblDtlIndoor_cnt_12.TabIndex = 99;
            this.lblDtlIndoor_cnt_12.Text = "3";
            this.lblDtlIndoor_cnt_12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlLon_cnt_12
            // 
            this.lblDtlLon_cnt_12.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlLon_cnt_12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlLon_cnt_12.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlLon_cnt_12.Location = new System.Drawing.Point(404, 39);
            this.lblDtlLon_cnt_12.Name = "lblDtlLon_cnt_12";
            this.lblDtlLon_cnt_12.Size = new System.Drawing.Size(49, 24);
            this.lblDtlLon_cnt_12.TabIndex = 98;
            this.lblDtlLon_cnt_12.Text = "3";
            this.lblDtlLon_cnt_12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlLon_12
            // 
            this.lblDtlLon_12.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlLon_12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlLon_12.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlLon_12.Location = new System.Drawing.Point(225, 39);
            this.lblDtlLon_12.Name = "lblDtlLon_12";
            this.lblDtlLon_12.Size = new System.Drawing.Size(180, 24);
            this.lblDtlLon_12.TabIndex = 97;
            this.lblDtlLon_12.Text = "Lon convertor";
            this.lblDtlLon_12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlOutdoor_cnt_12
            // 
            this.lblDtlOutdoor_cnt_12.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlOutdoor_cnt_12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlOutdoor_cnt_12.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlOutdoor_cnt_12.Location = new System.Drawing.Point(177, 39);
            this.lblDtlOutdoor_cnt_12.Name = "lblDtlOutdoor_cnt_12";
            this.lblDtlOutdoor_cnt_12.Size = new System.Drawing.Size(49, 24);
            this.lblDtlOutdoor_cnt_12.TabIndex = 96;
            this.lblDtlOutdoor_cnt_12.Text = "3";
            this.lblDtlOutdoor_cnt_12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlRB_12
            // 
            this.lblDtlRB_12.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlRB_12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlRB_12.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlRB_12.Location = new System.Drawing.Point(0, 83);
            this.lblDtlRB_12.Name = "lblDtlRB_12";
            this.lblDtlRB_12.Size = new System.Drawing.Size(180, 24);
            this.lblDtlRB_12.TabIndex = 95;
            this.lblDtlRB_12.Text = "RB UNIT";
            this.lblDtlRB_12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlIndoor_12
            // 
            this.lblDtlIndoor_12.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlIndoor_12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlIndoor_12.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlIndoor_12.Location = new System.Drawing.Point(0, 62);
            this.lblDtlIndoor_12.Name = "lblDtlIndoor_12";
            this.lblDtlIndoor_12.Size = new System.Drawing.Size(180, 24);
            this.lblDtlIndoor_12.TabIndex = 94;
            this.lblDtlIndoor_12.Text = "Indoor";
            this.lblDtlIndoor_12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlOutdoor_12
            // 
            this.lblDtlOutdoor_12.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlOutdoor_12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlOutdoor_12.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlOutdoor_12.Location = new System.Drawing.Point(0, 39);
            this.lblDtlOutdoor_12.Name = "lblDtlOutdoor_12";
            this.lblDtlOutdoor_12.Size = new System.Drawing.Size(180, 24);
            this.lblDtlOutdoor_12.TabIndex = 93;
            this.lblDtlOutdoor_12.Text = "Outdoor";
            this.lblDtlOutdoor_12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblIndoor_cnt_12
            // 
            this.lblIndoor_cnt_12.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblIndoor_cnt_12.Font = new System.Drawing.Font("Arial", 9F);
            this.lblIndoor_cnt_12.Location = new System.Drawing.Point(354, 1);
            this.lblIndoor_cnt_12.Name = "lblIndoor_cnt_12";
            this.lblIndoor_cnt_12.Size = new System.Drawing.Size(58, 24);
            this.lblIndoor_cnt_12.TabIndex = 92;
            this.lblIndoor_cnt_12.Text = "150/400";
            this.lblIndoor_cnt_12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblIndoor_12
            // 
            this.lblIndoor_12.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblIndoor_12.Font = new System.Drawing.Font("Arial", 9F);
            this.lblIndoor_12.Location = new System.Drawing.Point(295, 1);
            this.lblIndoor_12.Name = "lblIndoor_12";
            this.lblIndoor_12.Size = new System.Drawing.Size(58, 24);
            this.lblIndoor_12.TabIndex = 91;
            this.lblIndoor_12.Text = "Indoor";
            this.lblIndoor_12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOutdoor_cnt_12
            // 
            this.lblOutdoor_cnt_12.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblOutdoor_cnt_12.Font = new System.Drawing.Font("Arial", 9F);
            this.lblOutdoor_cnt_12.Location = new System.Drawing.Point(155, 1);
            this.lblOutdoor_cnt_12.Name = "lblOutdoor_cnt_12";
            this.lblOutdoor_cnt_12.Size = new System.Drawing.Size(58, 24);
            this.lblOutdoor_cnt_12.TabIndex = 90;
            this.lblOutdoor_cnt_12.Text = "10/100";
            this.lblOutdoor_cnt_12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOutdoor_12
            // 
            this.lblOutdoor_12.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblOutdoor_12.Font = new System.Drawing.Font("Arial", 9F);
            this.lblOutdoor_12.Location = new System.Drawing.Point(100, 1);
            this.lblOutdoor_12.Name = "lblOutdoor_12";
            this.lblOutdoor_12.Size = new System.Drawing.Size(58, 24);
            this.lblOutdoor_12.TabIndex = 89;
            this.lblOutdoor_12.Text = "Outdoor";
            this.lblOutdoor_12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVRFName_12
            // 
            this.lblVRFName_12.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblVRFName_12.Font = new System.Drawing.Font("Arial", 9F);
            this.lblVRFName_12.Location = new System.Drawing.Point(30, 1);
            this.lblVRFName_12.Name = "lblVRFName_12";
            this.lblVRFName_12.Size = new System.Drawing.Size(64, 24);
            this.lblVRFName_12.TabIndex = 88;
            this.lblVRFName_12.Text = "VRF 12";
            this.lblVRFName_12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBack_12
            // 
            this.lblBack_12.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblBack_12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBack_12.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblBack_12.Location = new System.Drawing.Point(0, 0);
            this.lblBack_12.Name = "lblBack_12";
            this.lblBack_12.Size = new System.Drawing.Size(453, 107);
            this.lblBack_12.TabIndex = 87;
            this.lblBack_12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // VRFgroup11
            // 
            this.VRFgroup11.Controls.Add(this.lblDtlSA_cnt_11);
            this.VRFgroup11.Controls.Add(this.lblDtlSA_11);
            this.VRFgroup11.Controls.Add(this.lblDtlRB_cnt_11);
            this.VRFgroup11.Controls.Add(this.lblDtlNWConv_cnt_11);
            this.VRFgroup11.Controls.Add(this.lblDtlNWConv_11);
            this.VRFgroup11.Controls.Add(this.lblDtlIndoor_cnt_11);
            this.VRFgroup11.Controls.Add(this.lblDtlLon_cnt_11);
            this.VRFgroup11.Controls.Add(this.lblDtlLon_11);
            this.VRFgroup11.Controls.Add(this.lblDtlOutdoor_cnt_11);
            this.VRFgroup11.Controls.Add(this.lblDtlRB_11);
            this.VRFgroup11.Controls.Add(this.lblDtlIndoor_11);
            this.VRFgroup11.Controls.Add(this.lblDtlOutdoor_11);
            this.VRFgroup11.Controls.Add(this.lblIndoor_cnt_11);
            this.VRFgroup11.Controls.Add(this.lblIndoor_11);
            this.VRFgroup11.Controls.Add(this.lblOutdoor_cnt_11);
            this.VRFgroup11.Controls.Add(this.lblOutdoor_11);
            this.VRFgroup11.Controls.Add(this.lblVRFName_11);
            this.VRFgroup11.Controls.Add(this.lblBack_11);
            this.VRFgroup11.Location = new System.Drawing.Point(3, 1133);
            this.VRFgroup11.Name = "VRFgroup11";
            this.VRFgroup11.Size = new System.Drawing.Size(453, 107);
            this.VRFgroup11.TabIndex = 10;
            this.VRFgroup11.TabStop = false;
            // 
            // lblDtlSA_cnt_11
            // 
            this.lblDtlSA_cnt_11.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlSA_cnt_11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlSA_cnt_11.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlSA_cnt_11.Location = new System.Drawing.Point(404, 83);
            this.lblDtlSA_cnt_11.Name = "lblDtlSA_cnt_11";
            this.lblDtlSA_cnt_11.Size = new System.Drawing.Size(49, 24);
            this.lblDtlSA_cnt_11.TabIndex = 104;
            this.lblDtlSA_cnt_11.Text = "3";
            this.lblDtlSA_cnt_11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlSA_11
            // 
            this.lblDtlSA_11.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlSA_11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlSA_11.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlSA_11.Location = new System.Drawing.Point(225, 83);
            this.lblDtlSA_11.Name = "lblDtlSA_11";
            this.lblDtlSA_11.Size = new System.Drawing.Size(180, 24);
            this.lblDtlSA_11.TabIndex = 103;
            this.lblDtlSA_11.Text = "etc登録 - Signal Amplifier";
            this.lblDtlSA_11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlRB_cnt_11
            // 
            this.lblDtlRB_cnt_11.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlRB_cnt_11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlRB_cnt_11.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlRB_cnt_11.Location = new System.Drawing.Point(177, 83);
            this.lblDtlRB_cnt_11.Name = "lblDtlRB_cnt_11";
            this.lblDtlRB_cnt_11.Size = new System.Drawing.Size(49, 24);
            this.lblDtlRB_cnt_11.TabIndex = 102;
            this.lblDtlRB_cnt_11.Text = "3";
            this.lblDtlRB_cnt_11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlNWConv_cnt_11
            // 
            this.lblDtlNWConv_cnt_11.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlNWConv_cnt_11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlNWConv_cnt_11.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlNWConv_cnt_11.Location = new System.Drawing.Point(404, 62);
            this.lblDtlNWConv_cnt_11.Name = "lblDtlNWConv_cnt_11";
            this.lblDtlNWConv_cnt_11.Size = new System.Drawing.Size(49, 24);
            this.lblDtlNWConv_cnt_11.TabIndex = 101;
            this.lblDtlNWConv_cnt_11.Text = "3";
            this.lblDtlNWConv_cnt_11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlNWConv_11
            // 
            this.lblDtlNWConv_11.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlNWConv_11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlNWConv_11.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlNWConv_11.Location = new System.Drawing.Point(225, 62);
            this.lblDtlNWConv_11.Name = "lblDtlNWConv_11";
            this.lblDtlNWConv_11.Size = new System.Drawing.Size(180, 24);
            this.lblDtlNWConv_11.TabIndex = 100;
            this.lblDtlNWConv_11.Text = "Network convertor";
            this.lblDtlNWConv_11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlIndoor_cnt_11
            // 
            this.lblDtlIndoor_cnt_11.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlIndoor_cnt_11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlIndoor_cnt_11.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlIndoor_cnt_11.Location = new System.Drawing.Point(177, 62);
            this.lblDtlIndoor_cnt_11.Name = "lblDtlIndoor_cnt_11";
            this.lblDtlIndoor_cnt_11.Size = new System.Drawing.Size(49, 24);
            this.lblDtlIndoor_cnt_11.TabIndex = 99;
            this.lblDtlIndoor_cnt_11.Text = "3";
            this.lblDtlIndoor_cnt_11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlLon_cnt_11
            // 
            this.lblDtlLon_cnt_11.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlLon_cnt_11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlLon_cnt_11.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlLon_cnt_11.Location = new System.Drawing.Point(404, 39);
            this.lblDtlLon_cnt_11.Name = "lblDtlLon_cnt_11";
            this.lblDtlLon_cnt_11.Size = new System.Drawing.Size(49, 24);
            this.lblDtlLon_cnt_11.TabIndex = 98;
            this.lblDtlLon_cnt_11.Text = "3";
            this.lblDtlLon_cnt_11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlLon_11
            // 
            this.lblDtlLon_11.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlLon_11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlLon_11.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlLon_11.Location = new System.Drawing.Point(225, 39);
            this.lblDtlLon_11.Name = "lblDtlLon_11";
            this.lblDtlLon_11.Size = new System.Drawing.Size(180, 24);
            this.lblDtlLon_11.TabIndex = 97;
            this.lblDtlLon_11.Text = "Lon convertor";
            this.lblDtlLon_11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlOutdoor_cnt_11
            // 
            this.lblDtlOutdoor_cnt_11.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlOutdoor_cnt_11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlOutdoor_cnt_11.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlOutdoor_cnt_11.Location = new System.Drawing.Point(177, 39);
            this.lblDtlOutdoor_cnt_11.Name = "lblDtlOutdoor_cnt_11";
            this.lblDtlOutdoor_cnt_11.Size = new System.Drawing.Size(49, 24);
            this.lblDtlOutdoor_cnt_11.TabIndex = 96;
            this.lblDtlOutdoor_cnt_11.Text = "3";
            this.lblDtlOutdoor_cnt_11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlRB_11
            // 
            this.lblDtlRB_11.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlRB_11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlRB_11.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlRB_11.Location = new System.Drawing.Point(0, 83);
            this.lblDtlRB_11.Name = "lblDtlRB_11";
            this.lblDtlRB_11.Size = new System.Drawing.Size(180, 24);
            this.lblDtlRB_11.TabIndex = 95;
            this.lblDtlRB_11.Text = "RB UNIT";
            this.lblDtlRB_11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlIndoor_11
            // 
            this.lblDtlIndoor_11.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlIndoor_11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlIndoor_11.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlIndoor_11.Location = new System.Drawing.Point(0, 62);
            this.lblDtlIndoor_11.Name = "lblDtlIndoor_11";
            this.lblDtlIndoor_11.Size = new System.Drawing.Size(180, 24);
            this.lblDtlIndoor_11.TabIndex = 94;
            this.lblDtlIndoor_11.Text = "Indoor";
            this.lblDtlIndoor_11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlOutdoor_11
            // 
            this.lblDtlOutdoor_11.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlOutdoor_11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlOutdoor_11.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlOutdoor_11.Location = new System.Drawing.Point(0, 39);
            this.lblDtlOutdoor_11.Name = "lblDtlOutdoor_11";
            this.lblDtlOutdoor_11.Size = new System.Drawing.Size(180, 24);
            this.lblDtlOutdoor_11.TabIndex = 93;
            this.lblDtlOutdoor_11.Text = "Outdoor";
            this.lblDtlOutdoor_11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblIndoor_cnt_11
            // 
            this.lblIndoor_cnt_11.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblIndoor_cnt_11.Font = new System.Drawing.Font("Arial", 9F);
            this.lblIndoor_cnt_11.Location = new System.Drawing.Point(354, 1);
            this.lblIndoor_cnt_11.Name = "lblIndoor_cnt_11";
            this.lblIndoor_cnt_11.Size = new System.Drawing.Size(58, 24);
            this.lblIndoor_cnt_11.TabIndex = 92;
            this.lblIndoor_cnt_11.Text = "150/400";
            this.lblIndoor_cnt_11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblIndoor_11
            // 
            this.lblIndoor_11.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblIndoor_11.Font = new System.Drawing.Font("Arial", 9F);
            this.lblIndoor_11.Location = new System.Drawing.Point(295, 1);
            this.lblIndoor_11.Name = "lblIndoor_11";
            this.lblIndoor_11.Size = new System.Drawing.Size(58, 24);
            this.lblIndoor_11.TabIndex = 91;
            this.lblIndoor_11.Text = "Indoor";
            this.lblIndoor_11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOutdoor_cnt_11
            // 
            this.lblOutdoor_cnt_11.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblOutdoor_cnt_11.Font = new System.Drawing.Font("Arial", 9F);
            this.lblOutdoor_cnt_11.Location = new System.Drawing.Point(155, 1);
            this.lblOutdoor_cnt_11.Name = "lblOutdoor_cnt_11";
            this.lblOutdoor_cnt_11.Size = new System.Drawing.Size(58, 24);
            this.lblOutdoor_cnt_11.TabIndex = 90;
            this.lblOutdoor_cnt_11.Text = "10/100";
            this.lblOutdoor_cnt_11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOutdoor_11
            // 
            this.lblOutdoor_11.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblOutdoor_11.Font = new System.Drawing.Font("Arial", 9F);
            this.lblOutdoor_11.Location = new System.Drawing.Point(100, 1);
            this.lblOutdoor_11.Name = "lblOutdoor_11";
            this.lblOutdoor_11.Size = new System.Drawing.Size(58, 24);
            this.lblOutdoor_11.TabIndex = 89;
            this.lblOutdoor_11.Text = "Outdoor";
            this.lblOutdoor_11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVRFName_11
            // 
            this.lblVRFName_11.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblVRFName_11.Font = new System.Drawing.Font("Arial", 9F);
            this.lblVRFName_11.Location = new System.Drawing.Point(30, 1);
            this.lblVRFName_11.Name = "lblVRFName_11";
            this.lblVRFName_11.Size = new System.Drawing.Size(64, 24);
            this.lblVRFName_11.TabIndex = 88;
            this.lblVRFName_11.Text = "VRF 11";
            this.lblVRFName_11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBack_11
            // 
            this.lblBack_11.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblBack_11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBack_11.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblBack_11.Location = new System.Drawing.Point(0, 0);
            this.lblBack_11.Name = "lblBack_11";
            this.lblBack_11.Size = new System.Drawing.Size(453, 107);
            this.lblBack_11.TabIndex = 87;
            this.lblBack_11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // VRFgroup10
            // 
            this.VRFgroup10.Controls.Add(this.lblDtlSA_cnt_10);
            this.VRFgroup10.Controls.Add(this.lblDtlSA_10);
            this.VRFgroup10.Controls.Add(this.lblDtlRB_cnt_10);
            this.VRFgroup10.Controls.Add(this.lblDtlNWConv_cnt_10);
            this.VRFgroup10.Controls.Add(this.lblDtlNWConv_10);
            this.VRFgroup10.Controls.Add(this.lblDtlIndoor_cnt_10);
            this.VRFgroup10.Controls.Add(this.lblDtlLon_cnt_10);
            this.VRFgroup10.Controls.Add(this.lblDtlLon_10);
            this.VRFgroup10.Controls.Add(this.lblDtlOutdoor_cnt_10);
            this.VRFgroup10.Controls.Add(this.lblDtlRB_10);
            this.VRFgroup10.Controls.Add(this.lblDtlIndoor_10);
            this.VRFgroup10.Controls.Add(this.lblDtlOutdoor_10);
            this.VRFgroup10.Controls.Add(this.lblIndoor_cnt_10);
            this.VRFgroup10.Controls.Add(this.lblIndoor_10);
            this.VRFgroup10.Controls.Add(this.lblOutdoor_cnt_10);
            this.VRFgroup10.Controls.Add(this.lblOutdoor_10);
            this.VRFgroup10.Controls.Add(this.lblVRFName_10);
            this.VRFgroup10.Controls.Add(this.lblBack_10);
            this.VRFgroup10.Location = new System.Drawing.Point(3, 1020);
            this.VRFgroup10.Name = "VRFgroup10";
            this.VRFgroup10.Size = new System.Drawing.Size(453, 107);
            this.VRFgroup10.TabIndex = 9;
            this.VRFgroup10.TabStop = false;
            // 
            // lblDtlSA_cnt_10
            // 
            this.lblDtlSA_cnt_10.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlSA_cnt_10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlSA_cnt_10.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlSA_cnt_10.Location = new System.Drawing.Point(404, 83);
            this.lblDtlSA_cnt_10.Name = "lblDtlSA_cnt_10";
            this.lblDtlSA_cnt_10.Size = new System.Drawing.Size(49, 24);
            this.lblDtlSA_cnt_10.TabIndex = 104;
            this.lblDtlSA_cnt_10.Text = "3";
            this.lblDtlSA_cnt_10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlSA_10
            // 
            this.lblDtlSA_10.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlSA_10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlSA_10.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlSA_10.Location = new System.Drawing.Point(225, 83);
            this.lblDtlSA_10.Name = "lblDtlSA_10";
            this.lblDtlSA_10.Size = new System.Drawing.Size(180, 24);
            this.lblDtlSA_10.TabIndex = 103;
            this.lblDtlSA_10.Text = "etc登録 - Signal Amplifier";
            this.lblDtlSA_10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlRB_cnt_10
            // 
            this.lblDtlRB_cnt_10.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlRB_cnt_10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlRB_cnt_10.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlRB_cnt_10.Location = new System.Drawing.Point(177, 83);
            this.lblDtlRB_cnt_10.Name = "lblDtlRB_cnt_10";
            this.lblDtlRB_cnt_10.Size = new System.Drawing.Size(49, 24);
            this.lblDtlRB_cnt_10.TabIndex = 102;
            this.lblDtlRB_cnt_10.Text = "3";
            this.lblDtlRB_cnt_10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlNWConv_cnt_10
            // 
            this.lblDtlNWConv_cnt_10.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlNWConv_cnt_10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlNWConv_cnt_10.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlNWConv_cnt_10.Location = new System.Drawing.Point(404, 62);
            this.lblDtlNWConv_cnt_10.Name = "lblDtlNWConv_cnt_10";
            this.lblDtlNWConv_cnt_10.Size = new System.Drawing.Size(49, 24);
            this.lblDtlNWConv_cnt_10.TabIndex = 101;
            this.lblDtlNWConv_cnt_10.Text = "3";
            this.lblDtlNWConv_cnt_10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlNWConv_10
            // 
            this.lblDtlNWConv_10.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlNWConv_10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlNWConv_10.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlNWConv_10.Location = new System.Drawing.Point(225, 62);
            this.lblDtlNWConv_10.Name = "lblDtlNWConv_10";
            this.lblDtlNWConv_10.Size = new System.Drawing.Size(180, 24);
            this.lblDtlNWConv_10.TabIndex = 100;
            this.lblDtlNWConv_10.Text = "Network convertor";
            this.lblDtlNWConv_10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlIndoor_cnt_10
            // 
            this.lblDtlIndoor_cnt_10.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlIndoor_cnt_10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlIndoor_cnt_10.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlIndoor_cnt_10.Location = new System.Drawing.Point(177, 62);
            this.lblDtlIndoor_cnt_10.Name = "lblDtlIndoor_cnt_10";
            this.lblDtlIndoor_cnt_10.Size = new System.Drawing.Size(49, 24);
            this.lblDtlIndoor_cnt_10.TabIndex = 99;
            this.lblDtlIndoor_cnt_10.Text = "3";
            this.lblDtlIndoor_cnt_10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlLon_cnt_10
            // 
            this.lblDtlLon_cnt_10.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlLon_cnt_10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlLon_cnt_10.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlLon_cnt_10.Location = new System.Drawing.Point(404, 39);
            this.lblDtlLon_cnt_10.Name = "lblDtlLon_cnt_10";
            this.lblDtlLon_cnt_10.Size = new System.Drawing.Size(49, 24);
            this.lblDtlLon_cnt_10.TabIndex = 98;
            this.lblDtlLon_cnt_10.Text = "3";
            this.lblDtlLon_cnt_10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDtlLon_10
            // 
            this.lblDtlLon_10.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlLon_10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlLon_10.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlLon_10.Location = new System.Drawing.Point(225, 39);
            this.lblDtlLon_10.Name = "lblDtlLon_10";
            this.lblDtlLon_10.Size = new System.Drawing.Size(180, 24);
            this.lblDtlLon_10.TabIndex = 97;
            this.lblDtlLon_10.Text = "Lon convertor";
            this.lblDtlLon_10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDtlOutdoor_cnt_10
            // 
            this.lblDtlOutdoor_cnt_10.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblDtlOutdoor_cnt_10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDtlOutdoor_cnt_10.Font = new System.Drawing.Font("Arial", 9F);
            this.lblDtlOutdoor_cnt_10.Location = new System.Drawing.Point(177, 39);
            this.lblDtlOutdoor_cnt_10.Name = "lblDtlOutdoor_cnt_10";
            this.lblDtlOutdoor_cnt_10.Size = new System.Drawing.Size(49, 24);
            this.lblDtlOutdoor_cnt_10.TabIndex = 96;
            this.lblDtlOutdoor_cnt_10.Text = "3";
            this.lblDtlOutdoor_cnt_10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        }
    }
}
