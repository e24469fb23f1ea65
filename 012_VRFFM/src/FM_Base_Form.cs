/*
 * Hosts six screens (indoor, outdoor, piping, wiring, controller, report) inside one shared frame
 * of menus, screen buttons and a status strip, with each screen kept as a static, lazily
 * re-created instance. A screen button calls dispCntrol, which flushes the screen being left
 * through Closing_Form, points the static _DispForm at the new screen, shows it and closes the old
 * one. The static _CloseFlg and _Exit values in Utils tell FormClosing whether closing a form
 * should also close the main form, and with which exit code. One static timer counts ticks down
 * and runs AutoBackUp, which saves the data and writes an XML backup. Window size and position
 * live in Utils statics and are reapplied on Load and after a move.
 */
using NewVRF;
using NewVRF.Forms;
using NewVRF.Modure;
using Utils = NewVRF.Utils;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace VRF_FM
{
	public class FM_Base_Form : Form
	{
		/// <summary>
		/// The screen now shown, shared by every instance; dispCntrol replaces it, and
		/// Closing_Form, disp_Controls_Caption and the preference refresh all act on it rather than
		/// on this.
		/// </summary>
		public static Form _DispForm;

		/// <summary>
		/// Screen number exposed through DisplayNo; the menu handler uses it to choose the refresh
		/// after preferences and the help file to open.
		/// </summary>
		private int gi_dispNo;

		/// <summary>
		/// The form being left; it is set just before each Closing_Form call, which compares it
		/// against the screen instances.
		/// </summary>
		private Form g_CloseForm;

		public bool _ModifyFlg;

		/// <summary>
		/// Set by Closing_Form, so FormClosing does not flush the screen a second time once a
		/// switch, exit or backup has already done so.
		/// </summary>
		public bool g_Closing_Done;

		/// <summary>
		/// Shared by all screens and created only once, by the first form whose Load reaches
		/// Create_Timer; its Tick handler stays bound to that form, so only that form's counters
		/// drive the backup.
		/// </summary>
		private static Timer g_timer;

		/// <summary>
		/// Set through IgnoreTimer. While true, ticks still count down but no backup runs, so the
		/// counter goes negative and a backup fires on the first tick after the flag is cleared.
		/// </summary>
		private static bool gb_TmrOff;

		/// <summary>
		/// Number of ticks between backups; the tick handler reloads gi_TmrActContr from it after
		/// each backup.
		/// </summary>
		private int gi_TmrContr = Utils._tmrBsCntr;

		/// <summary>
		/// Ticks left before the next backup.
		/// </summary>
		private int gi_TmrActContr = Utils._tmrBsCntr;

		/// <summary>
		/// Records that the window moved while visible, so ResizeEnd repositions only after a real
		/// drag.
		/// </summary>
		private bool moving;

		private static FM_Indoor_Form _instance_Indr;

		private static FM_Outdoor_Form _instance_Outdr;

		private static FM_Piping_Form _instance_Piping;

		private static FM_Wiring_Form _instance_Wiring;

		private static FM_Controller_Form _instance_Controller;

		private static FM_Report_Form _instance_Report;

		private System.ComponentModel.IContainer components;

		private MenuStrip menuBar;

		private Panel panel1;

		protected Panel panel2;

		protected Button Mnubtn_Mnyu;

		protected Button Mnubtn_Output;

		protected StatusStrip stsStrip;

		private NewVRF.CustomTool.MnuBtnEx Mnubtn6;

		private NewVRF.CustomTool.MnuBtnEx Mnubtn5;

		private NewVRF.CustomTool.MnuBtnEx Mnubtn4;

		private NewVRF.CustomTool.MnuBtnEx Mnubtn3;

		private NewVRF.CustomTool.MnuBtnEx Mnubtn2;

		private NewVRF.CustomTool.MnuBtnEx Mnubtn1;

		private ToolStripMenuItem Menu_preference;

		private ToolStripStatusLabel tssLbl_Err;

		private ToolStripStatusLabel toolStripStatusLabel1;

		private ToolStripMenuItem Menu_File;

		private ToolStripMenuItem newToolStripMenuItem;

		private ToolStripMenuItem openToolStripMenuItem;

		private ToolStripMenuItem saveAsToolStripMenuItem;

		private ToolStripMenuItem exitToolStripMenuItem;

		private ToolStripMenuItem Menu_Tool;

		private ToolStripMenuItem Menu_Help;

		private ToolStripMenuItem HeaderToolStripMenuItem;

		private ToolStripMenuItem userOptionToolStripMenuItem;

		private ToolStripMenuItem HelpToolStripMenuItem;

		private ToolStripMenuItem userOption2ToolStripMenuItem;

		private ToolStripMenuItem userOptionOutToolStripMenuItem;

		private ToolStripMenuItem aboutToolStripMenuItem;

		private Label lbl_District;

		private ToolStripMenuItem preferenceToolStripMenuItem;

		private ToolStripMenuItem defaultConfToolStripMenuItem;

		private ToolStripMenuItem userInfoToolStripMenuItem;

		private ToolStripMenuItem userOptionBasicStripMenuItem;

		private ToolStripMenuItem PwrLineToolStripMenuItem;

		private ToolStripMenuItem LoadBackupStripMenuItem;

		private ToolStripMenuItem DummytoolStripMenuItem1;

		private ToolStripMenuItem DummytoolStripMenuItem2;

		private ToolStripMenuItem ExporttoolStripMenuItem;

		private ToolStripMenuItem ImporttoolStripMenuItem;

		private ToolStripMenuItem SaveStripMenuItem;

		private ToolStripMenuItem fAQToolStripMenuItem;

		/// <summary>
		/// Creates the form again when it was never made or has been disposed. The Import item is
		/// hidden on every access, which overrides what addImage2Menyu decided for this instance.
		/// </summary>
		public static FM_Indoor_Form Indr_Instance
		{
			get
			{
				if (_instance_Indr == null || _instance_Indr.IsDisposed)
				{
					_instance_Indr = new FM_Indoor_Form();
				}
				_instance_Indr.ImporttoolStripMenuItem.Visible = false;
				return _instance_Indr;
			}
		}

		public static FM_Outdoor_Form Outdr_Instance
		{
			get
			{
				if (_instance_Outdr == null || _instance_Outdr.IsDisposed)
				{
					_instance_Outdr = new FM_Outdoor_Form();
				}
				_instance_Outdr.ImporttoolStripMenuItem.Visible = false;
				return _instance_Outdr;
			}
		}

		public static FM_Piping_Form Piping_Instance
		{
			get
			{
				if (_instance_Piping == null || _instance_Piping.IsDisposed)
				{
					_instance_Piping = new FM_Piping_Form();
				}
				_instance_Piping.ImporttoolStripMenuItem.Visible = false;
				return _instance_Piping;
			}
		}

		public static FM_Wiring_Form Wiring_Instance
		{
			get
			{
				if (_instance_Wiring == null || _instance_Wiring.IsDisposed)
				{
					_instance_Wiring = new FM_Wiring_Form();
				}
				_instance_Wiring.ImporttoolStripMenuItem.Visible = false;
				return _instance_Wiring;
			}
		}

		public static FM_Controller_Form Controller_Instance
		{
			get
			{
				if (_instance_Controller == null || _instance_Controller.IsDisposed)
				{
					_instance_Controller = new FM_Controller_Form();
				}
				_instance_Controller.ImporttoolStripMenuItem.Visible = false;
				return _instance_Controller;
			}
		}

		public static FM_Report_Form Report_Instance
		{
			get
			{
				if (_instance_Report == null || _instance_Report.IsDisposed)
				{
					_instance_Report = new FM_Report_Form();
				}
				_instance_Report.ImporttoolStripMenuItem.Visible = false;
				return _instance_Report;
			}
		}

		public int DisplayNo
		{
			get
			{
				return gi_dispNo;
			}
			set
			{
				gi_dispNo = value;
			}
		}

		/// <summary>
		/// Writes a static field, so it switches the backup off or on for all screens, not only
		/// this one.
		/// </summary>
		public bool IgnoreTimer
		{
			set
			{
				gb_TmrOff = value;
			}
		}

		public event PrefarenceEventHandler Prefarence_Changed;

		/// <summary>
		/// Every File, Preference, Tool and Help item that does something is routed to
		/// menuBar_ItemClicked, which tells them apart by Name. The power-line and load-backup
		/// items are disabled and have no handler, and new, open, save and save-as start disabled.
		/// </summary>
		public FM_Base_Form()
		{
			if (this.DesignMode)
			{
				return;
			}
			InitializeComponent();
			addImage2Menyu();
			this.newToolStripMenuItem.Enabled = false;
			this.openToolStripMenuItem.Enabled = false;
			this.SaveStripMenuItem.Enabled = false;
			this.saveAsToolStripMenuItem.Enabled = false;
			this.PwrLineToolStripMenuItem.Enabled = false;
			this.LoadBackupStripMenuItem.Enabled = false;
			this.newToolStripMenuItem.Click += new EventHandler(this.menuBar_ItemClicked);
			this.openToolStripMenuItem.Click += new EventHandler(this.menuBar_ItemClicked);
			this.SaveStripMenuItem.Click += new EventHandler(this.menuBar_ItemClicked);
			this.saveAsToolStripMenuItem.Click += new EventHandler(this.menuBar_ItemClicked);
			this.exitToolStripMenuItem.Click += new EventHandler(this.menuBar_ItemClicked);
			this.HelpToolStripMenuItem.Click += new EventHandler(this.menuBar_ItemClicked);
			this.aboutToolStripMenuItem.Click += new EventHandler(this.menuBar_ItemClicked);
			this.HeaderToolStripMenuItem.Click += new EventHandler(this.menuBar_ItemClicked);
			this.userOptionToolStripMenuItem.Click += new EventHandler(this.menuBar_ItemClicked);
			this.userOption2ToolStripMenuItem.Click += new EventHandler(this.menuBar_ItemClicked);
			this.userOptionOutToolStripMenuItem.Click += new EventHandler(this.menuBar_ItemClicked);
			this.preferenceToolStripMenuItem.Click += new EventHandler(this.menuBar_ItemClicked);
			this.defaultConfToolStripMenuItem.Click += new EventHandler(this.menuBar_ItemClicked);
			this.userInfoToolStripMenuItem.Click += new EventHandler(this.menuBar_ItemClicked);
			this.userOptionBasicStripMenuItem.Click += new EventHandler(this.menuBar_ItemClicked);
			this.ImporttoolStripMenuItem.Click += new EventHandler(this.menuBar_ItemClicked);
			this.fAQToolStripMenuItem.Click += new EventHandler(this.menuBar_ItemClicked);
			this.Load += new EventHandler(this.FM_Base_Form_Load);
			this.Resize += new EventHandler(this.FM_Base_Form_Resize);
			this.ResizeEnd += new EventHandler(this.Base_Form_ResizeEnd);
		}

		/// <summary>
		/// ResizeEnd also fires after a drag that only moved the window; the moving flag limits
		/// repositioning to that case, and CommonModule decides whether to apply it.
		/// </summary>
		private void Base_Form_ResizeEnd(object sender, EventArgs e)
		{
			if (this.moving)
			{
				this.Set_DisplaySizeAndPos(false);
				this.moving = false;
			}
		}

		/// <summary>
		/// Moves made while the form is hidden, such as during construction or Load, are not
		/// recorded.
		/// </summary>
		protected override void OnMove(EventArgs e)
		{
			base.OnMove(e);
			if (base.Visible)
			{
				this.moving = true;
			}
		}

		/// <summary>
		/// Get_DisplaySize both tells whether to apply and returns the stored position; Load forces
		/// it. The size comes from the Utils statics that the Resize handler keeps current. For
		/// example, a stored position of {100, 50} and a display left-top of {1920, 0} place the
		/// form at (2020, 50); only x gets the display offset.
		/// </summary>
		private void Set_DisplaySizeAndPos(bool pb_frced)
		{
			CommonModule commonModule = new CommonModule();
			int[] storedPos;
			bool applySize = commonModule.Get_DisplaySize(FM_Base_Form._DispForm, out storedPos);
			if (pb_frced)
			{
				applySize = true;
			}
			if (applySize)
			{
				int[] displayLeftTop = commonModule.getDisplayLeftTop(FM_Base_Form._DispForm);
				this.Size = new Size(Utils._frmWidth, Utils._frmHeight);
				this.Location = new Point(storedPos[0] + displayLeftTop[0], storedPos[1]);
			}
		}

		/// <summary>
		/// Kept in shared statics so that the next screen opened gets the same size through
		/// Set_DisplaySizeAndPos.
		/// </summary>
		private void FM_Base_Form_Resize(object sender, EventArgs e)
		{
			Utils._frmWidth = base.Width;
			Utils._frmHeight = base.Height;
		}

		/// <summary>
		/// The district label and menu visibility read the first preference row, so the preference
		/// table must already hold a row. The position is forced here, and then the timer is
		/// created if no form has done so yet.
		/// </summary>
		private void FM_Base_Form_Load(object sender, EventArgs e)
		{
			if (this.DesignMode)
			{
				return;
			}
			this.Disp_Distruct_Name();
			this.MenuItemControl();
			this.Set_DisplaySizeAndPos(true);
			this.Create_Timer();
		}

		/// <summary>
		/// With gi_TmrContr = 3, a backup runs on every third tick. The timer is stopped and the
		/// form disabled so that no tick or user input re-enters during the backup; the finally
		/// block restores the counter, the form and the timer even if AutoBackUp throws, and the
		/// exception still propagates.
		/// </summary>
		private void g_timer_Tick(object sender, EventArgs e)
		{
			this.gi_TmrActContr--;
			if (this.gi_TmrActContr <= 0 && !FM_Base_Form.gb_TmrOff)
			{
				FM_Base_Form.g_timer.Stop();
				this.Enabled = false;
				try
				{
					this.AutoBackUp();
				}
				finally
				{
					this.gi_TmrActContr = this.gi_TmrContr;
					this.Enabled = true;
					FM_Base_Form.g_timer.Start();
				}
			}
		}

		/// <summary>
		/// Saves the series data to the database and re-reads the static values. It then switches
		/// to connection 0, replaces the data tables and writes the project XML file into the
		/// backup folder, and it always switches back to connection 1, even on failure.
		/// </summary>
		private void AutoBackUp()
		{
			CommonModule commonModule = new CommonModule();
			XMLFileAccess xMLFileAccess = new XMLFileAccess();
			// The shown screen is flushed, whichever form holds the timer. This also sets
			// g_Closing_Done, so a later FormClosing on this form skips its own Closing_Form call.
			this.g_CloseForm = FM_Base_Form._DispForm;
			this.Closing_Form();
			NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.SaveData2MDB(Utils._Series, false);
			xMLFileAccess.reReadStaticValue();
			commonModule.ChangeConnectMDB(0);
			try
			{
				NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.ReplaceDataTable2MDB(Utils._Series);
				string backupFolderPath = Utils.getBackupFolderPath();
				string path = Path.Combine(backupFolderPath, Utils._BackUpFile);
				xMLFileAccess.Write_ProjectData_XMl(null, backupFolderPath, path);
			}
			finally
			{
				commonModule.ChangeConnectMDB(1);
			}
		}

		/// <summary>
		/// Does nothing but set and reset the wait cursor unless _displayStatus marks the requested
		/// screen as 1. _DoingFlg makes Mnubtn_Click ignore clicks until the switch ends. Choosing
		/// the screen already shown runs the flush and Show again but closes nothing.
		/// </summary>
		private void dispCntrol(int wi_dispNo)
		{
			Cursor.Current = Utils.WaitCursol(true);
			if (Utils._displayStatus[wi_dispNo] == 1)
			{
				Utils._DoingFlg = true;
				this.g_CloseForm = FM_Base_Form._DispForm;
				this.Closing_Form();
				// Only the indoor case enables Open, and it does so on the indoor form itself;
				// every other case disables Open on the calling form.
				switch (wi_dispNo)
				{
				case 1:
					FM_Base_Form._DispForm = FM_Base_Form.Indr_Instance;
					FM_Base_Form._DispForm.Text = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(wi_dispNo, 0, 1, 1);
					FM_Base_Form.Indr_Instance.openToolStripMenuItem.Enabled = true;
					FM_Base_Form.Indr_Instance.Show();
					break;
				case 2:
					FM_Base_Form._DispForm = FM_Base_Form.Outdr_Instance;
					FM_Base_Form._DispForm.Text = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(wi_dispNo, 0, 1, 1);
					this.openToolStripMenuItem.Enabled = false;
					FM_Base_Form.Outdr_Instance.Show();
					break;
				case 3:
					FM_Base_Form._DispForm = FM_Base_Form.Piping_Instance;
					FM_Base_Form._DispForm.Text = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(wi_dispNo, 0, 1, 1);
					this.openToolStripMenuItem.Enabled = false;
					FM_Base_Form.Piping_Instance.Show();
					break;
				case 4:
					FM_Base_Form._DispForm = FM_Base_Form.Wiring_Instance;
					FM_Base_Form._DispForm.Text = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(wi_dispNo, 0, 1, 1);
					this.openToolStripMenuItem.Enabled = false;
					FM_Base_Form.Wiring_Instance.Show();
					break;
				case 5:
					FM_Base_Form._DispForm = FM_Base_Form.Controller_Instance;
					FM_Base_Form._DispForm.Text = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(wi_dispNo, 0, 1, 1);
					this.openToolStripMenuItem.Enabled = false;
					FM_Base_Form.Controller_Instance.Show();
					break;
				case 6:
					FM_Base_Form._DispForm = FM_Base_Form.Report_Instance;
					FM_Base_Form._DispForm.Text = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(wi_dispNo, 0, 1, 1);
					this.openToolStripMenuItem.Enabled = false;
					FM_Base_Form.Report_Instance.Show();
					break;
				}
				// _CloseFlg is set so that the old screen's FormClosing neither resets _Exit nor
				// closes the main form; that handler clears the flag afterwards.
				if (this.g_CloseForm != FM_Base_Form._DispForm && this.g_CloseForm != null)
				{
					Utils._CloseFlg = true;
					this.g_CloseForm.Close();
					if (!this.g_CloseForm.IsDisposed)
					{
						this.g_CloseForm.Dispose();
					}
				}
				Utils._DoingFlg = false;
			}
			Cursor.Current = Utils.WaitCursol(false);
		}

		/// <summary>
		/// Comparing through the Instance properties creates a piping, wiring or report form when
		/// none is live. Only the piping and wiring screens run their closing process; leaving the
		/// report screen clears Outdr_Index in the shared outdoor row.
		/// </summary>
		private void Closing_Form()
		{
			if (this.g_CloseForm == Piping_Instance)
			{
				Piping_Instance.FormClosingProsess();
			}
			else if (this.g_CloseForm == Wiring_Instance)
			{
				Wiring_Instance.FormClosingProsess();
			}
			else if (this.g_CloseForm == Report_Instance)
			{
				Utils._dtRowOutdoor["Outdr_Index"] = DBNull.Value;
			}
			this.g_Closing_Done = true;
		}

		/// <summary>
		/// Searches all child controls for the name, so index 3 looks up "Mnubtn3". An empty result
		/// makes [0] throw, and a wrong control type fails the cast; both are caught and give null.
		/// </summary>
		public NewVRF.CustomTool.MnuBtnEx MnyuBtn(int index)
		{
			NewVRF.CustomTool.MnuBtnEx result;
			try
			{
				result = (NewVRF.CustomTool.MnuBtnEx)base.Controls.Find(string.Format("Mnubtn{0}", index), true)[0];
			}
			catch
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Image index 2 marks the current screen, 1 an available one and 0 the rest. With
		/// pi_dispNo = 2 and statuses 1, 1, 0 for screens 1 to 3, buttons 1 to 3 get 1, 2 and 0.
		/// Index 0 of _displayStatus is never read.
		/// </summary>
		public void ChangeMenuBtnBackColor(int pi_dispNo)
		{
			int imageIndex;
			NewVRF.CustomTool.MnuBtnEx mnuBtnEx = null;
			for (int i = 1; i < Utils._displayStatus.Length; i++)
			{
				mnuBtnEx = this.MnyuBtn(i);
				if (mnuBtnEx != null)
				{
					if (pi_dispNo == i)
					{
						imageIndex = 2;
					}
					else if (Utils._displayStatus[i] == 1)
					{
						imageIndex = 1;
					}
					else
					{
						imageIndex = 0;
					}
					mnuBtnEx.ImageIndex = imageIndex;
					mnuBtnEx.Text = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(98, 5, 2, i);
					// In mode 1 the fourth button gets its caption from language entry 38 instead
					// of its usual entry.
					if (NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 1 && i == 4)
					{
						mnuBtnEx.Text = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(38);
					}
				}
			}
			this.Mnubtn_Mnyu.Text = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(98, 5, 2, 7);
			this.Mnubtn_Output.Text = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(98, 5, 2, 8);
		}

		/// <summary>
		/// The screen number is the last character of the button name, so "Mnubtn4" gives 4; only
		/// one-digit numbers work.
		/// </summary>
		private void Mnubtn_Click(object sender, EventArgs e)
		{
			if (Utils._DoingFlg)
			{
				return;
			}
			Button button = (Button)sender;
			int screenNo = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, button.Name.Substring(button.Name.Length - 1, 1));
			this.dispCntrol(screenNo);
		}

		/// <summary>
		/// Sets _CloseFlg so that this form's FormClosing leaves _Exit at 1, then closes this form
		/// and the main form.
		/// </summary>
		private void Mnubtn_Mnyu_Click(object sender, EventArgs e)
		{
			this.g_CloseForm = FM_Base_Form._DispForm;
			this.Closing_Form();
			Utils._CloseFlg = true;
			Utils._Exit = 1;
			base.Close();
			NewVRF.ClsSTC_GLB.STC_GLB.mgf_mForm.Close();
		}

		/// <summary>
		/// Same sequence as the Mnyu button, but it ends with exit code 2.
		/// </summary>
		public void OpuputBtn_Click()
		{
			this.g_CloseForm = FM_Base_Form._DispForm;
			this.Closing_Form();
			Utils._CloseFlg = true;
			Utils._Exit = 2;
			base.Close();
			NewVRF.ClsSTC_GLB.STC_GLB.mgf_mForm.Close();
		}

		private void Mnubtn_Output_Click(object sender, EventArgs e)
		{
			this.OpuputBtn_Click();
		}

		/// <summary>
		/// Runs for every close, whether from code or the window's close box. Without _CloseFlg,
		/// the user closed the window directly, so the exit code is reset to 0 and the main form is
		/// closed too. The flag is cleared in every case, so each flagged close covers one form.
		/// </summary>
		private void Base_Form_FormClosing(object sender, FormClosingEventArgs e)
		{
			base.ControlBox = false;
			if (!this.g_Closing_Done)
			{
				this.g_CloseForm = FM_Base_Form._DispForm;
				this.Closing_Form();
			}
			if (!Utils._CloseFlg)
			{
				Utils._Exit = 0;
				NewVRF.ClsSTC_GLB.STC_GLB.mgf_mForm.Close();
			}
			Utils._CloseFlg = false;
		}

		/// <summary>
		/// New, save and save-as fall through and do nothing here. Open maps the ReadXML_File
		/// result: 99 is a format error, 98 a version error naming _MDBName[_errorIndex], 100 a
		/// message from language entry 1343, any other positive value a generic read failure, and 0
		/// success. A negative result shows nothing.
		/// </summary>
		private void menuBar_ItemClicked(object sender, EventArgs e)
		{
			XMLFileAccess xMLFileAccess = new XMLFileAccess();
			ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)sender;
			if (!(toolStripMenuItem.Name == "newToolStripMenuItem"))
			{
				if (toolStripMenuItem.Name == "openToolStripMenuItem")
				{
					int readResult = xMLFileAccess.ReadXML_File();
					if (readResult > 0)
					{
						if (readResult == 99)
						{
							Utils.ShowErrorMessage(ErrorMessageType.XMLFileFormatNGMSG, Array.Empty<string>());
						}
						else if (readResult == 98)
						{
							Utils.ShowErrorMessage(ErrorMessageType.XMLFileVersionNGMSG, new string[]
							{
								Utils._MDBName[Utils._errorIndex]
							});
						}
						else if (readResult == 100)
						{
							Utils.ShowErrorMessage(NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1343));
						}
						else
						{
							Utils.ShowErrorMessage(ErrorMessageType.FailureReadingInXML, Array.Empty<string>());
						}
					}
					else if (readResult == 0)
					{
						// ReadXML_File writes the project into the design database (connection 0)
						// and reads the working data back from the F/M one (1): it is read from 0
						// and written into 1, as the start does, and the indoor screen is made
						// anew (a screen takes the working data when it is made).
						CommonModule commonModule = new CommonModule();
						commonModule.ChangeConnectMDB(0);
						xMLFileAccess.initStaticValue(true);
						commonModule.ChangeConnectMDB(1);
						NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.ReplaceDataTable2MDB(Utils._Series);
						// Dropping the indoor instance makes dispCntrol build a fresh one; the old
						// indoor form differs from it and is therefore closed and disposed.
						FM_Base_Form._instance_Indr = null;
						this.dispCntrol(1);
					}
				}
				else if (!(toolStripMenuItem.Name == "SaveStripMenuItem") && !(toolStripMenuItem.Name == "saveAsToolStripMenuItem"))
				{
					// Flushes the shown screen first, then closes with exit code 0 and _CloseFlg
					// set, as the Mnyu button does.
					if (toolStripMenuItem.Name == "exitToolStripMenuItem")
					{
						this.g_CloseForm = FM_Base_Form._DispForm;
						this.Closing_Form();
						Utils._CloseFlg = true;
						Utils._Exit = 0;
						base.Close();
						NewVRF.ClsSTC_GLB.STC_GLB.mgf_mForm.Close();
					}
					else if (toolStripMenuItem.Name == "preferenceToolStripMenuItem")
					{
						// Screens other than 1 and 2 pass 9 to GroupBoxDisaable. After OK, screens
						// 2 and 3 raise Prefarence_Changed, while wiring and controller redraw
						// through casts of _DispForm, so DisplayNo must match the shown screen
						// type.
						Preference_Form preference_Form = new Preference_Form();
						if (this.gi_dispNo != 1 && this.gi_dispNo != 2)
						{
							preference_Form.GroupBoxDisaable = 9;
						}
						if (preference_Form.ShowDialog() == DialogResult.OK)
						{
							if (this.gi_dispNo == 2 && FM_Base_Form._instance_Outdr != null && FM_Base_Form._instance_Outdr.Controls != null)
							{
								this.Prefarence_Changed(sender, e);
							}
							if (this.gi_dispNo == 3)
							{
								this.Prefarence_Changed(sender, e);
							}
							if (this.gi_dispNo == 4)
							{
								((FM_Wiring_Form)FM_Base_Form._DispForm).redispWiring();
							}
							if (this.gi_dispNo == 5)
							{
								((FM_Controller_Form)FM_Base_Form._DispForm).redispCntrllrID();
							}
							// A language change re-captions the shown screen and the screen
							// buttons, then redraws the special labels of the indoor or outdoor
							// screen.
							if (preference_Form.LanguageChange)
							{
								this.disp_Controls_Caption();
								this.ChangeMenuBtnBackColor(this.gi_dispNo);
								if (this.gi_dispNo == 2)
								{
									((FM_Outdoor_Form)FM_Base_Form._DispForm).OutDoorSpecialLabel();
								}
								if (this.gi_dispNo == 1)
								{
									((FM_Indoor_Form)FM_Base_Form._DispForm).specialLabel();
								}
							}
						}
					}
					else if (toolStripMenuItem.Name == "defaultConfToolStripMenuItem")
					{
						Form form = new Default_Form();
						form.StartPosition = FormStartPosition.CenterParent;
						form.ShowDialog();
					}
					else if (toolStripMenuItem.Name == "userInfoToolStripMenuItem")
					{
						Form userInfoForm = new UserInfo_Form();
						userInfoForm.StartPosition = FormStartPosition.CenterParent;
						userInfoForm.ShowDialog();
					}
					else
					{
						if (toolStripMenuItem.Name == "HelpToolStripMenuItem")
						{
							// The help file name depends on the series and the screen number and
							// is looked for under the Help folder next to the program; if that
							// file is missing, nothing is shown.
							string helpFile = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_HelpFile(Utils._Series, this.gi_dispNo);
							string startupPath = Application.StartupPath;
							helpFile = Utils.PathCombine(new string[]
							{
								startupPath,
								"Help",
								helpFile
							});
							if (File.Exists(helpFile))
							{
								System.Diagnostics.Process.Start(helpFile);
								return;
							}
						}
						else if (toolStripMenuItem.Name == "fAQToolStripMenuItem")
						{
							// The folder name is the text of enm_Function.Faq; the file is opened
							// by the shell only if it exists.
							string faqFile = Utils.PathCombine(new string[]
							{
								Application.StartupPath,
								enm_Function.Faq.ToString(),
								Utils._FAQ_file
							});
							if (File.Exists(faqFile))
							{
								System.Diagnostics.Process.Start(faqFile);
								return;
							}
						}
						else
						{
							// Each of these tools opens as a modal dialog centred on this form and
							// is disposed when it closes.
							if (toolStripMenuItem.Name == "aboutToolStripMenuItem")
							{
								About_Form about_Form = new About_Form();
								about_Form.StartPosition = FormStartPosition.CenterParent;
								about_Form.ShowDialog();
								about_Form.Dispose();
								return;
							}
							if (toolStripMenuItem.Name == "HeaderToolStripMenuItem")
							{
								Make_Header_Form make_Header_Form = new Make_Header_Form();
								make_Header_Form.StartPosition = FormStartPosition.CenterParent;
								make_Header_Form.ShowDialog();
								make_Header_Form.Dispose();
								return;
							}
							if (toolStripMenuItem.Name == "userOptionToolStripMenuItem")
							{
								UserOption_Form userOption_Form = new UserOption_Form(1);
								userOption_Form.StartPosition = FormStartPosition.CenterParent;
								userOption_Form.ShowDialog();
								userOption_Form.Dispose();
								return;
							}
							if (toolStripMenuItem.Name == "userOption2ToolStripMenuItem")
							{
								UserOption_Form userOption_Form2 = new UserOption_Form(2);
								userOption_Form2.StartPosition = FormStartPosition.CenterParent;
								userOption_Form2.ShowDialog();
								userOption_Form2.Dispose();
								return;
							}
							if (toolStripMenuItem.Name == "userOptionOutToolStripMenuItem")
							{
								UserOptnMstrOut_Form userOptnMstrOut_Form = new UserOptnMstrOut_Form();
								userOptnMstrOut_Form.StartPosition = FormStartPosition.CenterParent;
								userOptnMstrOut_Form.ShowDialog();
								userOptnMstrOut_Form.Dispose();
								return;
							}
							if (toolStripMenuItem.Name == "userOptionBasicStripMenuItem")
							{
								UserOptionBasicInfo_Form userOptionBasicInfo_Form = new UserOptionBasicInfo_Form();
								userOptionBasicInfo_Form.StartPosition = FormStartPosition.CenterParent;
								userOptionBasicInfo_Form.ShowDialog();
								userOptionBasicInfo_Form.Dispose();
								return;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Any exception is swallowed, and the steps after it are skipped, so one missing icon also
		/// leaves the dummy, export and import items visible.
		/// </summary>
		private void addImage2Menyu()
		{
			try
			{
				CommonModule commonModule = new CommonModule();
				Icon icon = VRF_FM.Resources.ResourceGifFM.Newprj;
				this.newToolStripMenuItem.Image = icon.ToBitmap();
				this.newToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
				icon = VRF_FM.Resources.ResourceGifFM.Open;
				this.openToolStripMenuItem.Image = icon.ToBitmap();
				this.openToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
				icon = VRF_FM.Resources.ResourceGifFM.saveas;
				this.SaveStripMenuItem.Image = icon.ToBitmap();
				this.SaveStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
				icon = VRF_FM.Resources.ResourceGifFM.saveas;
				this.saveAsToolStripMenuItem.Image = icon.ToBitmap();
				this.saveAsToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
				icon = VRF_FM.Resources.ResourceGifFM.Exit;
				this.exitToolStripMenuItem.Image = icon.ToBitmap();
				this.exitToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
				icon = VRF_FM.Resources.ResourceGifFM.Pref;
				this.preferenceToolStripMenuItem.Image = icon.ToBitmap();
				this.preferenceToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
				icon = VRF_FM.Resources.ResourceGifFM.Pref;
				this.defaultConfToolStripMenuItem.Image = icon.ToBitmap();
				this.defaultConfToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
				icon = VRF_FM.Resources.ResourceGifFM.Pref;
				this.userInfoToolStripMenuItem.Image = icon.ToBitmap();
				this.userInfoToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
				icon = VRF_FM.Resources.ResourceGifFM.About;
				this.aboutToolStripMenuItem.Image = icon.ToBitmap();
				this.aboutToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
				icon = VRF_FM.Resources.ResourceGifFM.helpICO;
				this.HelpToolStripMenuItem.Image = icon.ToBitmap();
				this.HelpToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
				icon = commonModule.FAQ_Icon;
				this.fAQToolStripMenuItem.Image = icon.ToBitmap();
				this.fAQToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
				icon = VRF_FM.Resources.ResourceGifFM.Report_header;
				this.HeaderToolStripMenuItem.Image = icon.ToBitmap();
				this.HeaderToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
				icon = VRF_FM.Resources.ResourceGifFM.useroption;
				this.userOptionToolStripMenuItem.Image = icon.ToBitmap();
				this.userOptionToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
				icon = VRF_FM.Resources.ResourceGifFM.useroption2;
				this.userOption2ToolStripMenuItem.Image = icon.ToBitmap();
				this.userOption2ToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
				icon = VRF_FM.Resources.ResourceGifFM.useroption;
				this.userOptionOutToolStripMenuItem.Image = icon.ToBitmap();
				this.userOptionOutToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
				icon = VRF_FM.Resources.ResourceGifFM.useroption;
				this.userOptionBasicStripMenuItem.Image = icon.ToBitmap();
				this.userOptionBasicStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
				icon = NewVRF.Resources.ResourceGif.useroption;
				this.ImporttoolStripMenuItem.Image = icon.ToBitmap();
				this.ImporttoolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
				this.DummytoolStripMenuItem1.Visible = false;
				this.DummytoolStripMenuItem2.Visible = false;
				this.ExporttoolStripMenuItem.Visible = false;
				// The Import item stays visible only when the file that Get_Export_BSExcelFile
				// names exists; the Instance properties hide it again on every access.
				if (!File.Exists(commonModule.Get_Export_BSExcelFile()))
				{
					this.ImporttoolStripMenuItem.Visible = false;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Captions come by position: top item i uses (98, 61, 1, i + 1), and its drop-down item j
		/// uses (98, 61, i + 2, j + 1). The third item of the preference menu (i = 1, j = 2) reads
		/// (98, 61, 3, 3), so reordering the menus changes which text each item gets.
		/// </summary>
		private void Language()
		{
			for (int i = 0; i < this.menuBar.Items.Count; i++)
			{
				this.menuBar.Items[i].Text = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(98, 61, 1, i + 1);
				ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)this.menuBar.Items[i];
				if (toolStripMenuItem.DropDownItems.Count > 0)
				{
					for (int j = 0; j < toolStripMenuItem.DropDownItems.Count; j++)
					{
						toolStripMenuItem.DropDownItems[j].Text = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(98, 61, i + 2, j + 1);
					}
				}
			}
		}

		/// <summary>
		/// typeCode is the enm_Control ordinal of the control's type name plus one, so a type
		/// listed fourth gives 4. Enum.Parse throws for a type that enm_Control does not name.
		/// </summary>
		protected void disp_Controls_Caption()
		{
			foreach (Control control in Utils.GetAllControls(FM_Base_Form._DispForm))
			{
				int typeCode = (int)Enum.Parse(typeof(enm_Control), control.GetType().Name) + 1;
				// Below 50, except 2, the caption is read by screen number, type code and the
				// number that getNumeric takes from the control name; a number of 0 or less leaves
				// the control alone. Code 62 re-captions the whole menu bar instead.
				if (typeCode < 50 && typeCode != 2)
				{
					int controlNo = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils.getNumeric(control.Name));
					if (controlNo > 0)
					{
						control.Text = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(this.DisplayNo, typeCode, 1, controlNo);
					}
				}
				else if (typeCode == 62)
				{
					this.Language();
				}
			}
		}

		/// <summary>
		/// Marks every wiring row of the given outdoor index in table 4 of the shared outdoor data
		/// set as deleted. The index is inserted into the filter unquoted, so it must be numeric
		/// text.
		/// </summary>
		protected void DeleteWiringInfo(string ps_Outdr_Index)
		{
			DataRow[] wiringRows = Utils._dstOutdoor.Tables[4].Select(string.Format("Outdr_Index = {0} ", ps_Outdr_Index));
			for (int i = wiringRows.Length - 1; i >= 0; i--)
			{
				wiringRows[i].Delete();
			}
		}

		public void set_dtRowIndoorAnd_dtIndrOption(string ps_INDR_Index)
		{
			// The table's primary key is (INDR_Index, Series). The row must exist, because indoorRow
			// is used without a check.
			DataRow indoorRow = Utils._dstIndoor.Tables[0].Rows.Find(new object[]
			{
				ps_INDR_Index,
				Utils._Series
			});
			// Copies the values into the shared indoor row instead of replacing that row object.
			Utils._dtRowIndoor.ItemArray = indoorRow.ItemArray;
			// The shared option table is emptied and then refilled with copies of the option rows
			// whose INDR_Index matches; ImportRow keeps each row's state.
			Utils._dtIndrOption.Rows.Clear();
			DataRow[] optionRows = Utils._dstIndoor.Tables[1].Select("INDR_Index = " + ps_INDR_Index);
			for (int i = 0; i < optionRows.Length; i++)
			{
				Utils._dtIndrOption.ImportRow(optionRows[i]);
			}
		}

		/// <summary>
		/// An empty string resets the status strip; any other text is shown through StsStrp_NG.
		/// </summary>
		public string set_stsMessage
		{
			set
			{
				if (value == "")
				{
					NewVRF.ClsSTC_GLB.STC_GLB.initStsStrp(this.stsStrip);
					return;
				}
				NewVRF.ClsSTC_GLB.STC_GLB.StsStrp_NG(this.stsStrip, value);
			}
		}

		private void Disp_Distruct_Name()
		{
			CommonModule commonModule = new CommonModule();
			// The district number is read from the first preference row, and CommonModule turns it
			// into the label text.
			int district_No = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["District"].ToString());
			this.lbl_District.Text = commonModule.Get_Distruct_Name(district_No);
		}

		/// <summary>
		/// Runs its body only for the first form to load. setting_TimerInterval configures the
		/// timer and returns a tick count; a count of 0 or less falls back to Utils._tmrBsCntr.
		/// </summary>
		private void Create_Timer()
		{
			if (FM_Base_Form.g_timer == null)
			{
				FM_Base_Form.g_timer = new Timer();
				FM_Base_Form.g_timer.Tick += new EventHandler(this.g_timer_Tick);
				int countdownTicks = new CommonModule().setting_TimerInterval(FM_Base_Form.g_timer);
				if (countdownTicks > 0)
				{
					this.gi_TmrContr = countdownTicks;
					this.gi_TmrActContr = this.gi_TmrContr;
					return;
				}
				this.gi_TmrContr = Utils._tmrBsCntr;
				this.gi_TmrActContr = Utils._tmrBsCntr;
			}
		}

		/// <summary>
		/// In mode 1, the power-line and user-info items and the third screen button are hidden;
		/// the power-line item is first shown and then hidden, so it ends hidden. The four
		/// user-option items stay visible only when Enable_displayItem(10) allows them. In any
		/// other mode, power-line and user-info are shown.
		/// </summary>
		private void MenuItemControl()
		{
			if (NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 1)
			{
				this.PwrLineToolStripMenuItem.Visible = true;
				this.userOptionBasicStripMenuItem.Visible = true;
				this.userOptionToolStripMenuItem.Visible = true;
				this.userOption2ToolStripMenuItem.Visible = true;
				this.userOptionOutToolStripMenuItem.Visible = true;
				this.PwrLineToolStripMenuItem.Visible = false;
				this.userInfoToolStripMenuItem.Visible = false;
				this.Mnubtn3.Visible = false;
				if (!new SimpleSetting_Class().Enable_displayItem(10))
				{
					this.userOptionBasicStripMenuItem.Visible = false;
					this.userOptionToolStripMenuItem.Visible = false;
					this.userOption2ToolStripMenuItem.Visible = false;
					this.userOptionOutToolStripMenuItem.Visible = false;
					return;
				}
			}
			else
			{
				this.PwrLineToolStripMenuItem.Visible = true;
				this.userInfoToolStripMenuItem.Visible = true;
			}
		}

		/// <summary>
		/// Releases the designer container's components before the base form is disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: Mnubtn1 to Mnubtn6 all share Mnubtn_Click, so the digit at the end of
		/// each name must stay equal to its screen number. The order of menuBar items and their
		/// drop-downs fixes the language indices that Language uses.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FM_Base_Form));
			this.stsStrip = new StatusStrip();
			this.toolStripStatusLabel1 = new ToolStripStatusLabel();
			this.tssLbl_Err = new ToolStripStatusLabel();
			this.panel2 = new Panel();
			this.menuBar = new MenuStrip();
			this.Menu_File = new ToolStripMenuItem();
			this.newToolStripMenuItem = new ToolStripMenuItem();
			this.openToolStripMenuItem = new ToolStripMenuItem();
			this.LoadBackupStripMenuItem = new ToolStripMenuItem();
			this.SaveStripMenuItem = new ToolStripMenuItem();
			this.saveAsToolStripMenuItem = new ToolStripMenuItem();
			this.exitToolStripMenuItem = new ToolStripMenuItem();
			this.Menu_preference = new ToolStripMenuItem();
			this.preferenceToolStripMenuItem = new ToolStripMenuItem();
			this.defaultConfToolStripMenuItem = new ToolStripMenuItem();
			this.PwrLineToolStripMenuItem = new ToolStripMenuItem();
			this.userInfoToolStripMenuItem = new ToolStripMenuItem();
			this.Menu_Tool = new ToolStripMenuItem();
			this.HeaderToolStripMenuItem = new ToolStripMenuItem();
			this.userOptionBasicStripMenuItem = new ToolStripMenuItem();
			this.userOptionToolStripMenuItem = new ToolStripMenuItem();
			this.userOption2ToolStripMenuItem = new ToolStripMenuItem();
			this.userOptionOutToolStripMenuItem = new ToolStripMenuItem();
			this.DummytoolStripMenuItem1 = new ToolStripMenuItem();
			this.DummytoolStripMenuItem2 = new ToolStripMenuItem();
			this.ExporttoolStripMenuItem = new ToolStripMenuItem();
			this.ImporttoolStripMenuItem = new ToolStripMenuItem();
			this.Menu_Help = new ToolStripMenuItem();
			this.HelpToolStripMenuItem = new ToolStripMenuItem();
			this.aboutToolStripMenuItem = new ToolStripMenuItem();
			this.panel1 = new Panel();
			this.Mnubtn6 = new NewVRF.CustomTool.MnuBtnEx();
			this.Mnubtn5 = new NewVRF.CustomTool.MnuBtnEx();
			this.Mnubtn4 = new NewVRF.CustomTool.MnuBtnEx();
			this.Mnubtn3 = new NewVRF.CustomTool.MnuBtnEx();
			this.Mnubtn2 = new NewVRF.CustomTool.MnuBtnEx();
			this.Mnubtn1 = new NewVRF.CustomTool.MnuBtnEx();
			this.Mnubtn_Mnyu = new Button();
			this.Mnubtn_Output = new Button();
			this.lbl_District = new Label();
			this.fAQToolStripMenuItem = new ToolStripMenuItem();
			this.stsStrip.SuspendLayout();
			this.menuBar.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			this.stsStrip.Items.AddRange(new ToolStripItem[]
			{
				this.toolStripStatusLabel1
			});
			this.stsStrip.Location = new Point(0, 691);
			this.stsStrip.Name = "stsStrip";
			this.stsStrip.Size = new Size(1016, 22);
			this.stsStrip.TabIndex = 2;
			this.stsStrip.Text = "statusStrip1";
			this.toolStripStatusLabel1.BackColor = Color.FromArgb(192, 255, 255);
			this.toolStripStatusLabel1.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new Size(0, 17);
			this.tssLbl_Err.BackColor = Color.White;
			this.tssLbl_Err.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.tssLbl_Err.ForeColor = Color.Red;
			this.tssLbl_Err.Name = "tssLbl_Err";
			this.tssLbl_Err.Size = new Size(0, 17);
			this.panel2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.panel2.BackColor = Color.FromArgb(128, 200, 199);
			this.panel2.Location = new Point(5, 97);
			this.panel2.Name = "panel2";
			this.panel2.Size = new Size(1005, 590);
			this.panel2.TabIndex = 3;
			this.menuBar.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.menuBar.Items.AddRange(new ToolStripItem[]
			{
				this.Menu_File,
				this.Menu_preference,
				this.Menu_Tool,
				this.Menu_Help,
				this.aboutToolStripMenuItem
			});
			this.menuBar.Location = new Point(0, 0);
			this.menuBar.Name = "menuBar";
			this.menuBar.Size = new Size(1016, 24);
			this.menuBar.TabIndex = 4;
			this.Menu_File.DropDownItems.AddRange(new ToolStripItem[]
			{
				this.newToolStripMenuItem,
				this.openToolStripMenuItem,
				this.LoadBackupStripMenuItem,
				this.SaveStripMenuItem,
				this.saveAsToolStripMenuItem,
				this.exitToolStripMenuItem
			});
			this.Menu_File.Name = "Menu_File";
			this.Menu_File.Size = new Size(34, 20);
			this.Menu_File.Text = "xit";
			this.newToolStripMenuItem.Name = "newToolStripMenuItem";
			this.newToolStripMenuItem.Size = new Size(188, 22);
			this.newToolStripMenuItem.Text = "new";
			this.openToolStripMenuItem.Name = "openToolStripMenuItem";
			this.openToolStripMenuItem.Size = new Size(188, 22);
			this.openToolStripMenuItem.Text = "open";
			this.LoadBackupStripMenuItem.Name = "LoadBackupStripMenuItem";
			this.LoadBackupStripMenuItem.Size = new Size(188, 22);
			this.LoadBackupStripMenuItem.Text = "toolStripMenuItem1";
			this.SaveStripMenuItem.Name = "SaveStripMenuItem";
			this.SaveStripMenuItem.Size = new Size(188, 22);
			this.SaveStripMenuItem.Text = "toolStripMenuItem1";
			this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
			this.saveAsToolStripMenuItem.Size = new Size(188, 22);
			this.saveAsToolStripMenuItem.Text = "save as";
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new Size(188, 22);
			this.exitToolStripMenuItem.Text = "exit";
			this.Menu_preference.DropDownItems.AddRange(new ToolStripItem[]
			{
				this.preferenceToolStripMenuItem,
				this.defaultConfToolStripMenuItem,
				this.PwrLineToolStripMenuItem,
				this.userInfoToolStripMenuItem
			});
			this.Menu_preference.Name = "Menu_preference";
			this.Menu_preference.Size = new Size(80, 20);
			this.Menu_preference.Text = "preference";
			this.preferenceToolStripMenuItem.Name = "preferenceToolStripMenuItem";
			this.preferenceToolStripMenuItem.Size = new Size(188, 22);
			this.preferenceToolStripMenuItem.Text = "preference";
			this.defaultConfToolStripMenuItem.Name = "defaultConfToolStripMenuItem";
			this.defaultConfToolStripMenuItem.Size = new Size(188, 22);
			this.defaultConfToolStripMenuItem.Text = "default conf";
			this.PwrLineToolStripMenuItem.Name = "PwrLineToolStripMenuItem";
			this.PwrLineToolStripMenuItem.Size = new Size(188, 22);
			this.PwrLineToolStripMenuItem.Text = "toolStripMenuItem1";
			this.userInfoToolStripMenuItem.Name = "userInfoToolStripMenuItem";
			this.userInfoToolStripMenuItem.Size = new Size(188, 22);
			this.userInfoToolStripMenuItem.Text = "user info";
			this.Menu_Tool.DropDownItems.AddRange(new ToolStripItem[]
			{
				this.HeaderToolStripMenuItem,
				this.userOptionBasicStripMenuItem,
				this.userOptionToolStripMenuItem,
				this.userOption2ToolStripMenuItem,
				this.userOptionOutToolStripMenuItem,
				this.DummytoolStripMenuItem1,
				this.DummytoolStripMenuItem2,
				this.ExporttoolStripMenuItem,
				this.ImporttoolStripMenuItem
			});
			this.Menu_Tool.Name = "Menu_Tool";
			this.Menu_Tool.Size = new Size(41, 20);
			this.Menu_Tool.Text = "tool";
			this.HeaderToolStripMenuItem.Name = "HeaderToolStripMenuItem";
			this.HeaderToolStripMenuItem.Size = new Size(188, 22);
			this.HeaderToolStripMenuItem.Text = "Make header";
			this.userOptionBasicStripMenuItem.Name = "userOptionBasicStripMenuItem";
			this.userOptionBasicStripMenuItem.Size = new Size(188, 22);
			this.userOptionBasicStripMenuItem.Text = "toolStripMenuItem1";
			this.userOptionToolStripMenuItem.Name = "userOptionToolStripMenuItem";
			this.userOptionToolStripMenuItem.Size = new Size(188, 22);
			this.userOptionToolStripMenuItem.Text = "user option1";
			this.userOption2ToolStripMenuItem.Name = "userOption2ToolStripMenuItem";
			this.userOption2ToolStripMenuItem.Size = new Size(188, 22);
			this.userOption2ToolStripMenuItem.Text = "user option2";
			this.userOptionOutToolStripMenuItem.Name = "userOptionOutToolStripMenuItem";
			this.userOptionOutToolStripMenuItem.Size = new Size(188, 22);
			this.userOptionOutToolStripMenuItem.Text = "userOptionOut";
			this.DummytoolStripMenuItem1.Name = "DummytoolStripMenuItem1";
			this.DummytoolStripMenuItem1.Size = new Size(188, 22);
			this.DummytoolStripMenuItem1.Text = "toolStripMenuItem1";
			this.DummytoolStripMenuItem2.Name = "DummytoolStripMenuItem2";
			this.DummytoolStripMenuItem2.Size = new Size(188, 22);
			this.DummytoolStripMenuItem2.Text = "toolStripMenuItem2";
			this.ExporttoolStripMenuItem.Name = "ExporttoolStripMenuItem";
			this.ExporttoolStripMenuItem.Size = new Size(188, 22);
			this.ExporttoolStripMenuItem.Text = "toolStripMenuItem3";
			this.ImporttoolStripMenuItem.Name = "ImporttoolStripMenuItem";
			this.ImporttoolStripMenuItem.Size = new Size(188, 22);
			this.ImporttoolStripMenuItem.Text = "toolStripMenuItem4";
			this.Menu_Help.DropDownItems.AddRange(new ToolStripItem[]
			{
				this.HelpToolStripMenuItem,
				this.fAQToolStripMenuItem
			});
			this.Menu_Help.Name = "Menu_Help";
			this.Menu_Help.Size = new Size(52, 20);
			this.Menu_Help.Text = "about";
			this.HelpToolStripMenuItem.Name = "HelpToolStripMenuItem";
			this.HelpToolStripMenuItem.Size = new Size(152, 22);
			this.HelpToolStripMenuItem.Text = "help";
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new Size(52, 20);
			this.aboutToolStripMenuItem.Text = "about";
			this.panel1.BackColor = SystemColors.Control;
			this.panel1.Controls.Add(this.Mnubtn6);
			this.panel1.Controls.Add(this.Mnubtn5);
			this.panel1.Controls.Add(this.Mnubtn4);
			this.panel1.Controls.Add(this.Mnubtn3);
			this.panel1.Controls.Add(this.Mnubtn2);
			this.panel1.Controls.Add(this.Mnubtn1);
			this.panel1.Controls.Add(this.Mnubtn_Mnyu);
			this.panel1.Controls.Add(this.Mnubtn_Output);
			this.panel1.Dock = DockStyle.Top;
			this.panel1.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.panel1.Location = new Point(0, 24);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(1016, 33);
			this.panel1.TabIndex = 5;
			this.Mnubtn6.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.Mnubtn6.ForeColor = Color.White;
			this.Mnubtn6.Location = new Point(717, 4);
			this.Mnubtn6.Name = "Mnubtn6";
			this.Mnubtn6.Size = new Size(136, 26);
			this.Mnubtn6.TabIndex = 12;
			this.Mnubtn6.UseVisualStyleBackColor = true;
			this.Mnubtn6.Click += new EventHandler(this.Mnubtn_Click);
			this.Mnubtn5.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.Mnubtn5.ForeColor = Color.White;
			this.Mnubtn5.Location = new Point(575, 4);
			this.Mnubtn5.Name = "Mnubtn5";
			this.Mnubtn5.Size = new Size(136, 26);
			this.Mnubtn5.TabIndex = 11;
			this.Mnubtn5.UseVisualStyleBackColor = true;
			this.Mnubtn5.Click += new EventHandler(this.Mnubtn_Click);
			this.Mnubtn4.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.Mnubtn4.ForeColor = Color.White;
			this.Mnubtn4.Location = new Point(433, 4);
			this.Mnubtn4.Name = "Mnubtn4";
			this.Mnubtn4.Size = new Size(136, 26);
			this.Mnubtn4.TabIndex = 10;
			this.Mnubtn4.UseVisualStyleBackColor = true;
			this.Mnubtn4.Click += new EventHandler(this.Mnubtn_Click);
			this.Mnubtn3.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.Mnubtn3.ForeColor = Color.White;
			this.Mnubtn3.Location = new Point(291, 4);
			this.Mnubtn3.Name = "Mnubtn3";
			this.Mnubtn3.Size = new Size(136, 26);
			this.Mnubtn3.TabIndex = 9;
			this.Mnubtn3.UseVisualStyleBackColor = true;
			this.Mnubtn3.Click += new EventHandler(this.Mnubtn_Click);
			this.Mnubtn2.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.Mnubtn2.ForeColor = Color.White;
			this.Mnubtn2.Location = new Point(149, 4);
			this.Mnubtn2.Name = "Mnubtn2";
			this.Mnubtn2.Size = new Size(136, 26);
			this.Mnubtn2.TabIndex = 8;
			this.Mnubtn2.UseVisualStyleBackColor = true;
			this.Mnubtn2.Click += new EventHandler(this.Mnubtn_Click);
			this.Mnubtn1.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.Mnubtn1.ForeColor = Color.White;
			this.Mnubtn1.Location = new Point(7, 4);
			this.Mnubtn1.Name = "Mnubtn1";
			this.Mnubtn1.Size = new Size(136, 26);
			this.Mnubtn1.TabIndex = 7;
			this.Mnubtn1.UseVisualStyleBackColor = true;
			this.Mnubtn1.Click += new EventHandler(this.Mnubtn_Click);
			this.Mnubtn_Mnyu.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.Mnubtn_Mnyu.BackgroundImage = (Image)resources.GetObject("Mnubtn_Mnyu.BackgroundImage");
			this.Mnubtn_Mnyu.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.Mnubtn_Mnyu.ForeColor = Color.White;
			this.Mnubtn_Mnyu.ImageKey = "(なし)";
			this.Mnubtn_Mnyu.Location = new Point(937, 4);
			this.Mnubtn_Mnyu.Name = "Mnubtn_Mnyu";
			this.Mnubtn_Mnyu.Size = new Size(69, 24);
			this.Mnubtn_Mnyu.TabIndex = 6;
			this.Mnubtn_Mnyu.UseVisualStyleBackColor = true;
			this.Mnubtn_Mnyu.Click += new EventHandler(this.Mnubtn_Mnyu_Click);
			this.Mnubtn_Output.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.Mnubtn_Output.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.Mnubtn_Output.Location = new Point(861, 4);
			this.Mnubtn_Output.Name = "Mnubtn_Output";
			this.Mnubtn_Output.Size = new Size(69, 24);
			this.Mnubtn_Output.TabIndex = 13;
			this.Mnubtn_Output.UseVisualStyleBackColor = true;
			this.Mnubtn_Output.Click += new EventHandler(this.Mnubtn_Output_Click);
			this.lbl_District.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.lbl_District.AutoSize = true;
			this.lbl_District.BackColor = Color.FromArgb(237, 241, 244);
			this.lbl_District.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lbl_District.ForeColor = Color.Black;
			this.lbl_District.Location = new Point(781, 5);
			this.lbl_District.Name = "lbl_District";
			this.lbl_District.Size = new Size(50, 14);
			this.lbl_District.TabIndex = 17;
			this.lbl_District.Text = "Distruct";
			this.lbl_District.TextAlign = ContentAlignment.MiddleLeft;
			this.fAQToolStripMenuItem.Name = "fAQToolStripMenuItem";
			this.fAQToolStripMenuItem.Size = new Size(152, 22);
			this.fAQToolStripMenuItem.Text = "FAQ";
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = Color.FromArgb(35, 86, 97);
			this.ClientSize = new Size(1016, 713);
			this.Controls.Add(this.lbl_District);
			this.Controls.Add(this.stsStrip);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.menuBar);
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.MainMenuStrip = this.menuBar;
			this.Name = "FM_Base_Form";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Base_Form";
			this.FormClosing += new FormClosingEventHandler(this.Base_Form_FormClosing);
			this.stsStrip.ResumeLayout(false);
			this.stsStrip.PerformLayout();
			this.menuBar.ResumeLayout(false);
			this.menuBar.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
