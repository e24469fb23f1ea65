/*
 * Shows one panel per VRF system, up to sixteen, on a form that can be reached after an optional
 * wired and address popup. Load binds the static control arrays, sets localized texts and reads
 * the system count from Utils._dstVRFsystem. It then loads the outdoor table and calls
 * Disp_VRF_List, which lays out and reveals the groups and hands filling to dispVRFGroup. If no
 * outdoor row has Outdr_Status 0, OutdoorBtn ends up disabled, and Load uses that as the signal to
 * set exit flags and close both this form and the main form. On the first activation,
 * CheckPopupOnOff may run a modal popup and store its settings before the cursor is moved to
 * OutdoorBtn.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Inst_Const.Modure;

namespace Inst_Const.Forms
{
	public partial class F10_VRF_System_List : Base_Form
	{
		/// <summary>
		/// Row count of the first table in Utils._dstVRFsystem, read in Load before Disp_VRF_List
		/// runs; it decides how many groups become visible and the final RowCount of
		/// tableLayoutPanelVRF.
		/// </summary>
		private int g_VRF_Count;

		private CommonModule CM = new CommonModule();

		/// <summary>
		/// Filled from Get_D_Outdoor in Load; only read through dtvOutdoorTable.
		/// </summary>
		private DataTable dtOutdoorTable;

		/// <summary>
		/// View over dtOutdoorTable; Disp_VRF_List sets its RowFilter to Outdr_Status = 0 and
		/// leaves it in place, so anything that later reads this view sees only those rows.
		/// </summary>
		private DataView dtvOutdoorTable;

		private DataTable dTbl_D_Network;

		private DataView dView_D_Network;

		private DataTable dTbl_D_NwDetail;

		private DataView dView_D_NwDetail;

		/// <summary>
		/// Cleared at the start of each Disp_VRF_List; if it is non-empty after dispVRFGroup, its
		/// text goes to the status strip through StsStrp_NG, otherwise the strip is reset with
		/// initStsStrp.
		/// </summary>
		private string g_ErrorMessage = "";

		/// <summary>
		/// Static, so it is shared by every instance of the form and holds whatever the latest Load
		/// bound; Disp_VRF_List indexes it from 0 to 15, so it must hold at least sixteen groups
		/// before that method runs.
		/// </summary>
		public static GroupBox[] VRFGroup;

		/// <summary>
		/// Like the label arrays below, filled by setControllAray in the same call as VRFGroup
		/// during Load.
		/// </summary>
		public static Label[] lblVRF_Name;

		public static Label[] lblOutdoor_cnt;

		public static Label[] lblIndoor_cnt;

		public static Label[] lblDtlOutdoor_cnt;

		public static Label[] lblDtlIndoor_cnt;

		public static Label[] lblDtlRB_cnt;

		public static Label[] lblDtlLon_cnt;

		public static Label[] lblDtlNWConv_cnt;

		public static Label[] lblDtlSA_cnt;

		private IContainer components;

		private CustomTool.MnuBtnEx OutdoorBtn;

		private Panel panel3;

		private RadioButton radioButton_VRF;

		private Label label1;

		private TableLayoutPanel tableLayoutPanelVRF;

		private GroupBox VRFgroup1;

		private Label lblBack_1;

		private Label lblVRFName_1;

		private Label lblOutdoor_1;

		private Label lblIndoor_cnt_1;

		private Label lblIndoor_1;

		private Label lblOutdoor_cnt_1;

		private Label lblDtlRB_1;

		private Label lblDtlIndoor_1;

		private Label lblDtlOutdoor_1;

		private Label lblDtlSA_cnt_1;

		private Label lblDtlSA_1;

		private Label lblDtlRB_cnt_1;

		private Label lblDtlNWConv_cnt_1;

		private Label lblDtlNWConv_1;

		private Label lblDtlIndoor_cnt_1;

		private Label lblDtlLon_cnt_1;

		private Label lblDtlLon_1;

		private Label lblDtlOutdoor_cnt_1;

		private GroupBox VRFgroup2;

		private Label lblDtlSA_cnt_2;

		private Label lblDtlSA_2;

		private Label lblDtlRB_cnt_2;

		private Label lblDtlNWConv_cnt_2;

		private Label lblDtlNWConv_2;

		private Label lblDtlIndoor_cnt_2;

		private Label lblDtlLon_cnt_2;

		private Label lblDtlLon_2;

		private Label lblDtlOutdoor_cnt_2;

		private Label lblDtlRB_2;

		private Label lblDtlIndoor_2;

		private Label lblDtlOutdoor_2;

		private Label lblIndoor_cnt_2;

		private Label lblIndoor_2;

		private Label lblOutdoor_cnt_2;

		private Label lblOutdoor_2;

		private Label lblVRFName_2;

		private Label lblBack_2;

		private CustomTool.DataGridViewEx dgv_SystemList;

		private GroupBox VRFgroup3;

		private Label lblDtlSA_cnt_3;

		private Label lblDtlSA_3;

		private Label lblDtlRB_cnt_3;

		private Label lblDtlNWConv_cnt_3;

		private Label lblDtlNWConv_3;

		private Label lblDtlIndoor_cnt_3;

		private Label lblDtlLon_cnt_3;

		private Label lblDtlLon_3;

		private Label lblDtlOutdoor_cnt_3;

		private Label lblDtlRB_3;

		private Label lblDtlIndoor_3;

		private Label lblDtlOutdoor_3;

		private Label lblIndoor_cnt_3;

		private Label lblIndoor_3;

		private Label lblOutdoor_cnt_3;

		private Label lblOutdoor_3;

		private Label lblVRFName_3;

		private Label lblBack_3;

		private GroupBox VRFgroup4;

		private Label lblDtlSA_cnt_4;

		private Label lblDtlSA_4;

		private Label lblDtlRB_cnt_4;

		private Label lblDtlNWConv_cnt_4;

		private Label lblDtlNWConv_4;

		private Label lblDtlIndoor_cnt_4;

		private Label lblDtlLon_cnt_4;

		private Label lblDtlLon_4;

		private Label lblDtlOutdoor_cnt_4;

		private Label lblDtlRB_4;

		private Label lblDtlIndoor_4;

		private Label lblDtlOutdoor_4;

		private Label lblIndoor_cnt_4;

		private Label lblIndoor_4;

		private Label lblOutdoor_cnt_4;

		private Label lblOutdoor_4;

		private Label lblVRFName_4;

		private Label lblBack_4;

		private GroupBox VRFgroup5;

		private Label lblDtlSA_cnt_5;

		private Label lblDtlSA_5;

		private Label lblDtlRB_cnt_5;

		private Label lblDtlNWConv_cnt_5;

		private Label lblDtlNWConv_5;

		private Label lblDtlIndoor_cnt_5;

		private Label lblDtlLon_cnt_5;

		private Label lblDtlLon_5;

		private Label lblDtlOutdoor_cnt_5;

		private Label lblDtlRB_5;

		private Label lblDtlIndoor_5;

		private Label lblDtlOutdoor_5;

		private Label lblIndoor_cnt_5;

		private Label lblIndoor_5;

		private Label lblOutdoor_cnt_5;

		private Label lblOutdoor_5;

		private Label lblVRFName_5;

		private Label lblBack_5;

		private GroupBox VRFgroup6;

		private Label lblDtlSA_cnt_6;

		private Label lblDtlSA_6;

		private Label lblDtlRB_cnt_6;

		private Label lblDtlNWConv_cnt_6;

		private Label lblDtlNWConv_6;

		private Label lblDtlIndoor_cnt_6;

		private Label lblDtlLon_cnt_6;

		private Label lblDtlLon_6;

		private Label lblDtlOutdoor_cnt_6;

		private Label lblDtlRB_6;

		private Label lblDtlIndoor_6;

		private Label lblDtlOutdoor_6;

		private Label lblIndoor_cnt_6;

		private Label lblIndoor_6;

		private Label lblOutdoor_cnt_6;

		private Label lblOutdoor_6;

		private Label lblVRFName_6;

		private Label lblBack_6;

		private GroupBox VRFgroup7;

		private Label lblDtlSA_cnt_7;

		private Label lblDtlSA_7;

		private Label lblDtlRB_cnt_7;

		private Label lblDtlNWConv_cnt_7;

		private Label lblDtlNWConv_7;

		private Label lblDtlIndoor_cnt_7;

		private Label lblDtlLon_cnt_7;

		private Label lblDtlLon_7;

		private Label lblDtlOutdoor_cnt_7;

		private Label lblDtlRB_7;

		private Label lblDtlIndoor_7;

		private Label lblDtlOutdoor_7;

		private Label lblIndoor_cnt_7;

		private Label lblIndoor_7;

		private Label lblOutdoor_cnt_7;

		private Label lblOutdoor_7;

		private Label lblVRFName_7;

		private Label lblBack_7;

		private GroupBox VRFgroup8;

		private Label lblDtlSA_cnt_8;

		private Label lblDtlSA_8;

		private Label lblDtlRB_cnt_8;

		private Label lblDtlNWConv_cnt_8;

		private Label lblDtlNWConv_8;

		private Label lblDtlIndoor_cnt_8;

		private Label lblDtlLon_cnt_8;

		private Label lblDtlLon_8;

		private Label lblDtlOutdoor_cnt_8;

		private Label lblDtlRB_8;

		private Label lblDtlIndoor_8;

		private Label lblDtlOutdoor_8;

		private Label lblIndoor_cnt_8;

		private Label lblIndoor_8;

		private Label lblOutdoor_cnt_8;

		private Label lblOutdoor_8;

		private Label lblVRFName_8;

		private Label lblBack_8;

		private GroupBox VRFgroup9;

		private Label lblDtlSA_cnt_9;

		private Label lblDtlSA_9;

		private Label lblDtlRB_cnt_9;

		private Label lblDtlNWConv_cnt_9;

		private Label lblDtlNWConv_9;

		private Label lblDtlIndoor_cnt_9;

		private Label lblDtlLon_cnt_9;

		private Label lblDtlLon_9;

		private Label lblDtlOutdoor_cnt_9;

		private Label lblDtlRB_9;

		private Label lblDtlIndoor_9;

		private Label lblDtlOutdoor_9;

		private Label lblIndoor_cnt_9;

		private Label lblIndoor_9;

		private Label lblOutdoor_cnt_9;

		private Label lblOutdoor_9;

		private Label lblVRFName_9;

		private Label lblBack_9;

		private GroupBox VRFgroup10;

		private Label lblDtlSA_cnt_10;

		private Label lblDtlSA_10;

		private Label lblDtlRB_cnt_10;

		private Label lblDtlNWConv_cnt_10;

		private Label lblDtlNWConv_10;

		private Label lblDtlIndoor_cnt_10;

		private Label lblDtlLon_cnt_10;

		private Label lblDtlLon_10;

		private Label lblDtlOutdoor_cnt_10;

		private Label lblDtlRB_10;

		private Label lblDtlIndoor_10;

		private Label lblDtlOutdoor_10;

		private Label lblIndoor_cnt_10;

		private Label lblIndoor_10;

		private Label lblOutdoor_cnt_10;

		private Label lblOutdoor_10;

		private Label lblVRFName_10;

		private Label lblBack_10;

		private GroupBox VRFgroup11;

		private Label lblDtlSA_cnt_11;

		private Label lblDtlSA_11;

		private Label lblDtlRB_cnt_11;

		private Label lblDtlNWConv_cnt_11;

		private Label lblDtlNWConv_11;

		private Label lblDtlIndoor_cnt_11;

		private Label lblDtlLon_cnt_11;

		private Label lblDtlLon_11;

		private Label lblDtlOutdoor_cnt_11;

		private Label lblDtlRB_11;

		private Label lblDtlIndoor_11;

		private Label lblDtlOutdoor_11;

		private Label lblIndoor_cnt_11;

		private Label lblIndoor_11;

		private Label lblOutdoor_cnt_11;

		private Label lblOutdoor_11;

		private Label lblVRFName_11;

		private Label lblBack_11;

		private GroupBox VRFgroup12;

		private Label lblDtlSA_cnt_12;

		private Label lblDtlSA_12;

		private Label lblDtlRB_cnt_12;

		private Label lblDtlNWConv_cnt_12;

		private Label lblDtlNWConv_12;

		private Label lblDtlIndoor_cnt_12;

		private Label lblDtlLon_cnt_12;

		private Label lblDtlLon_12;

		private Label lblDtlOutdoor_cnt_12;

		private Label lblDtlRB_12;

		private Label lblDtlIndoor_12;

		private Label lblDtlOutdoor_12;

		private Label lblIndoor_cnt_12;

		private Label lblIndoor_12;

		private Label lblOutdoor_cnt_12;

		private Label lblOutdoor_12;

		private Label lblVRFName_12;

		private Label lblBack_12;

		private GroupBox VRFgroup13;

		private Label lblDtlSA_cnt_13;

		private Label lblDtlSA_13;

		private Label lblDtlRB_cnt_13;

		private Label lblDtlNWConv_cnt_13;

		private Label lblDtlNWConv_13;

		private Label lblDtlIndoor_cnt_13;

		private Label lblDtlLon_cnt_13;

		private Label lblDtlLon_13;

		private Label lblDtlOutdoor_cnt_13;

		private Label lblDtlRB_13;

		private Label lblDtlIndoor_13;

		private Label lblDtlOutdoor_13;

		private Label lblIndoor_cnt_13;

		private Label lblIndoor_13;

		private Label lblOutdoor_cnt_13;

		private Label lblOutdoor_13;

		private Label lblVRFName_13;

		private Label lblBack_13;

		private GroupBox VRFgroup14;

		private Label lblDtlSA_cnt_14;

		private Label lblDtlSA_14;

		private Label lblDtlRB_cnt_14;

		private Label lblDtlNWConv_cnt_14;

		private Label lblDtlNWConv_14;

		private Label lblDtlIndoor_cnt_14;

		private Label lblDtlLon_cnt_14;

		private Label lblDtlLon_14;

		private Label lblDtlOutdoor_cnt_14;

		private Label lblDtlRB_14;

		private Label lblDtlIndoor_14;

		private Label lblDtlOutdoor_14;

		private Label lblIndoor_cnt_14;

		private Label lblIndoor_14;

		private Label lblOutdoor_cnt_14;

		private Label lblOutdoor_14;

		private Label lblVRFName_14;

		private Label lblBack_14;

		private GroupBox VRFgroup15;

		private Label lblDtlSA_cnt_15;

		private Label lblDtlSA_15;

		private Label lblDtlRB_cnt_15;

		private Label lblDtlNWConv_cnt_15;

		private Label lblDtlNWConv_15;

		private Label lblDtlIndoor_cnt_15;

		private Label lblDtlLon_cnt_15;

		private Label lblDtlLon_15;

		private Label lblDtlOutdoor_cnt_15;

		private Label lblDtlRB_15;

		private Label lblDtlIndoor_15;

		private Label lblDtlOutdoor_15;

		private Label lblIndoor_cnt_15;

		private Label lblIndoor_15;

		private Label lblOutdoor_cnt_15;

		private Label lblOutdoor_15;

		private Label lblVRFName_15;

		private Label lblBack_15;

		private GroupBox VRFgroup16;

		private Label lblDtlSA_cnt_16;

		private Label lblDtlSA_16;

		private Label lblDtlRB_cnt_16;

		private Label lblDtlNWConv_cnt_16;

		private Label lblDtlNWConv_16;

		private Label lblDtlIndoor_cnt_16;

		private Label lblDtlLon_cnt_16;

		private Label lblDtlLon_16;

		private Label lblDtlOutdoor_cnt_16;

		private Label lblDtlRB_16;

		private Label lblDtlIndoor_16;

		private Label lblDtlOutdoor_16;

		private Label lblIndoor_cnt_16;

		private Label lblIndoor_16;

		private Label lblOutdoor_cnt_16;

		private Label lblOutdoor_16;

		private Label lblVRFName_16;

		private Label lblBack_16;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;

		private DataGridViewTextBoxColumn Outdoor;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;

		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;

		public F10_VRF_System_List()
		{
			InitializeComponent();
			// HelpDisplayNo is a Base_Form member; 301 is the value this form passes.
			HelpDisplayNo = 301;

			var padding = tableLayoutPanelVRF.Padding;
			// Reserves right padding equal to the system vertical scroll bar width, so a scroll
			// bar on the table layout panel does not sit over the group boxes.
			padding.Right = SystemInformation.VerticalScrollBarWidth;
			tableLayoutPanelVRF.Padding = padding;
		}

		private void F10_VRF_System_List_Load(object sender, EventArgs e)
		{
			// Must run first: Disp_VRF_List and dispVRFGroup index these arrays, and they are null
			// until this call fills them.
			setControllAray(
				out VRFGroup
				, out lblVRF_Name
				, out lblOutdoor_cnt
				, out lblIndoor_cnt
				, out lblDtlOutdoor_cnt
				, out lblDtlIndoor_cnt
				, out lblDtlRB_cnt
				, out lblDtlLon_cnt
				, out lblDtlNWConv_cnt
				, out lblDtlSA_cnt
			);
			ChangeMenuBtnBackColor(1);

			// The space is prepended so the inserted text is separated from the rest of the format
			// string 1993 in the window title; the radio button below uses the same format with an
			// empty string, so its caption is the title without that inserted text.
			string air_con_string = " " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1664);
			this.Text = String.Format(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1993),air_con_string);

			radioButton_VRF.Checked = true;
			// Checked but disabled, so it only shows the current selection and the user cannot
			// change it.
			radioButton_VRF.Enabled = false;
			radioButton_VRF.Text = String.Format(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1993),String.Empty);
			// Read before Disp_VRF_List, which relies on this count to decide which groups are
			// shown.
			g_VRF_Count = Utils._dstVRFsystem.Tables[0].Rows.Count;

			label1.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(110, 1, 4, 1);

			DispUnregistedList();
			// Temporary value; Disp_VRF_List first sets RowCount to 0 and then to g_VRF_Count once
			// the groups are laid out.
			tableLayoutPanelVRF.RowCount = 16;

			OutdoorBtn.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(110,1,3,1);
			// Enabled here so that its state after Disp_VRF_List works as a result flag, since
			// that method disables it only when no outdoor unit has status 0.
			OutdoorBtn.Enabled = true;

			// The view must exist before Disp_VRF_List, which filters and counts it.
			dtOutdoorTable = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_Outdoor();
			dtvOutdoorTable = new DataView(dtOutdoorTable);

			Disp_VRF_List();

			// Reached only after the no-outdoor warning has been shown; the flags are set before
			// either Close call, and the return skips the rest of Load.
			if (OutdoorBtn.Enabled == false)
			{
				Utils._CloseFlg = true;
				Utils._Exit = 1;
				Close();
				ClsSTC_GLB.STC_GLB.mgf_mForm.Close();
				return;
			}
		}

		private void F10_VRF_System_List_Activated(object sender, EventArgs e)
		{
			// Once the flag is set, every later activation returns here, so the popup check and
			// cursor move happen only until something clears Utils._CheckWiredAddress.
			if (Utils._CheckWiredAddress)
			{
				return;
			}
			// The flag is set before CheckPopupOnOff, so this form reactivated when the popup's
			// ShowDialog closes cannot run the check a second time.
			Utils._CheckWiredAddress = true;
			CheckPopupOnOff();

			// Centres the mouse on OutdoorBtn: for a button whose top-left corner is at screen
			// point (100, 200) and whose size is 120 by 40, the cursor goes to (160, 220).
			Point point = this.OutdoorBtn.PointToScreen(new Point(0, 0));
			point.X = point.X + this.OutdoorBtn.Width / 2;
			point.Y = point.Y + this.OutdoorBtn.Height / 2;
			Cursor.Position = point;
			this.OutdoorBtn.Focus();
		}

		/// <summary>
		/// Does nothing unless Utils._PopupWired or Utils._PopupAddress is set; otherwise it shows
		/// F02_CD_Popup modally and then writes the resulting settings to the database.
		/// </summary>
		private void CheckPopupOnOff()
		{
			if (!Utils._PopupWired && !Utils._PopupAddress)
			{
				return;
			}

			F02_CD_Popup f02CdPopup = new F02_CD_Popup();
			// The popup takes this form's localized title as its own title.
			f02CdPopup.Text = this.Text;
			// ShowDialog blocks until the popup closes, so the database writes below use the
			// values in Utils as they stand after the dialog.
			f02CdPopup.ShowDialog();
			f02CdPopup.Dispose();

			// Writes Utils._CD_WiredAuto into reference entry 6 and into the outdoor wired-auto
			// setting, so both hold the same value.
			ClsSTC_GLB.STC_GLB.mgo_Dba.UPD_D_VRF_Reference(6, Utils._CD_WiredAuto, "", "Signal Amplifier Auto Address");
			ClsSTC_GLB.STC_GLB.mgo_Dba.UPD_D_Outdoor_WiredAuto(Utils._CD_WiredAuto);
			// Both SA tables are emptied after the wired-auto value changes.
			Utils._dtbl_D_SA_Info.Clear();
			Utils._dtbl_D_SA_Node.Clear();

			// Automatic address reset runs only when Utils._ResetAddress is set, and only after
			// the SA tables above have been cleared.
			if (Utils._ResetAddress)
			{
				DataAccess_Class dataAccessClass = new DataAccess_Class();
				dataAccessClass.setAutoAddress(1);
			}
		}

		/// <summary>
		/// Resets layout and status, then returns early with a warning if no outdoor unit has
		/// Outdr_Status 0; otherwise it positions all sixteen groups, reveals the first g_VRF_Count
		/// of them, fills them through dispVRFGroup and reports g_ErrorMessage in the status strip.
		/// </summary>
		private void Disp_VRF_List()
		{
			g_ErrorMessage = "";

			// All sixteen groups are hidden first, so groups from an earlier call do not stay
			// visible when the count is lower.
			for (int i = 0; i < 16; i++)
			{
				VRFGroup[i].Visible = false;
			}

			// Stays at 0 on the early return, so the panel shows no rows when there are no outdoor
			// units.
			tableLayoutPanelVRF.RowCount = 0;

			dtvOutdoorTable.RowFilter = "Outdr_Status = 0";
			if (dtvOutdoorTable.Count == 0)
			{
				string T = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(101, 1, 1, 1);
				// Title comes from language entry 101 and message from 199; the warning is modal,
				// so OutdoorBtn is disabled only after the user dismisses it.
				MessageBox.Show(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(199, 1, 1, 1), T, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				OutdoorBtn.Enabled = false;
				return;
			}

			VRFGroup[0].Top = 3;
			VRFGroup[0].Left = 3;
			// Only the first group gets a fixed position of (3, 3); the others are aligned to its
			// Left.
			for (int i = 0; i < 16; ++i)
			{
				if (i > 0)
				{
					VRFGroup[i].Top = VRFGroup[i].Top + VRFGroup[i].Height;
					VRFGroup[i].Left = VRFGroup[0].Left;
				}

				// With g_VRF_Count = 3, groups 0 to 2 become visible and 3 to 15 stay hidden; with
				// a count above 16, all sixteen are shown, but RowCount below is still set to the
				// full count.
				if (i < g_VRF_Count)
				{
					VRFGroup[i].Visible = true;
				}
			}

			// Runs after visibility is set and before RowCount is restored; g_ErrorMessage is
			// checked only after it returns.
			dispVRFGroup();
			tableLayoutPanelVRF.RowCount = g_VRF_Count;

			if (g_ErrorMessage == "")
			{
				ClsSTC_GLB.STC_GLB.initStsStrp(stsStrip);
			}
			else
			{
				//未接続装置
				ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, g_ErrorMessage);
			}

			return;
		}
	}
}
