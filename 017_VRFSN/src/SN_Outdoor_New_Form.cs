/*
 * Edits one outdoor unit paired with one indoor unit. The user picks an indoor type, indoor model,
 * outdoor model, pipe length and remote controller, and each choice rebuilds the next list down
 * the chain. When the form is not loading, a change also runs the button3 path: it validates the
 * input, runs the systemized calculation, rebuilds the remote controller list and shows the
 * required capacity. State is shared through the static rows Utils._dtRowIndoor and
 * Utils._dtRowOutdoor, the working table gdt_Indoor, and the flags gb_LoadFlg and gb_TypeInChange.
 * The constructor wires the handlers, and Load then fills the controls with gb_LoadFlg set so that
 * the chained handlers skip recalculation.
 */
using NewVRF;
using NewVRF.ClsSTC_GLB;
using NewVRF.CustomTool;
using NewVRF.Forms;
using NewVRF.Modure;
using Utils = NewVRF.Utils;
using NewVRF.Resources;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace VRF_SN
{
	public partial class SN_Outdoor_New_Form : Form
	{
		/// <summary>
		/// Mode passed to the constructor. 0 takes the new-entry path in Load and picks the new
		/// icon, 2 hides button5, and any other value takes the edit path that copies the stored
		/// option tables and rows.
		/// </summary>
		private int gi_Mode;

		private int gi_OutdrIdx;

		private int gi_IndrIdx;

		private bool gb_save;

		private DataTable g_dtbIndrOption;

		private DataTable g_dtbOutdrOption;

		private DataTable gdt_OutdrType;

		private int gi_OutDR_Model;

		private int gi_INDR_Type;

		private int gi_INDR_Model;

		private int gi_RC1;

		/// <summary>
		/// True only while Load runs. The indoor type, outdoor model and pipe handlers check it so
		/// that filling the controls does not start the button3 calculation on each step.
		/// </summary>
		private bool gb_LoadFlg;

		/// <summary>
		/// Set true for the duration of the per-type rebuild in combType_SelectedIndexChanged and
		/// reset to false when that handler finishes.
		/// </summary>
		private bool gb_TypeInChange;
	    /// <summary>
	    /// Cloned schema only, so it starts with no rows. button3 reads Rows[0]["Indr_Status"]
	    /// right after SNOutdoorSystemizedCalc, so it depends on the calculation having filled the
	    /// first row.
	    /// </summary>
	    private DataTable gdt_Indoor = Utils._dstIndoor.Tables[0].Clone();
	    /// <summary>
	    /// Detached rows that share the stored tables' schemas. In edit mode Load overwrites their
	    /// ItemArray with the values of Utils._dtRowIndoor and Utils._dtRowOutdoor.
	    /// </summary>
	    private DataRow g_dtRowIndoor = Utils._dstIndoor.Tables[0].NewRow();
	    private DataRow g_dtRowOutdoor = Utils._dstOutdoor.Tables[0].NewRow();
		private string[] gs_OutdrTypes = new string[3] { "", "", "" };
		private string gs_OutdrType = "";
		private string gs_Refg_Kind = "";
		private int gi_pstion = 1;
		private DataTable gdt_RoomIndoor = new DataTable();
	    /// <summary>
	    /// Unit selector window. Its SettingUnitReq event pushes a chosen type and model back into
	    /// this form, and FormClosing closes it if its FormStatus is true.
	    /// </summary>
	    private Indoor_Select_Form gfrm_IndrSNSelct = new Indoor_Select_Form(2);
		private bool gb_vsblgroupBox10 = true;
		private string gs_IndrTemp = "";
	    private Image _image = VRF_SN.Properties.Resources.Chiller_Water_Connections;
	    private IContainer components;

	    private GroupBox groupBox1;

		private GroupBox groupBox2;

		private GroupBox groupBox3;

		private GroupBox groupBox6;

		private GroupBox groupBox5;

		private GroupBox groupBox7;

		private GroupBox groupBox4;

		private GroupBox groupBox9;

		private GroupBox groupBox8;

		private Label label2;

		private Label label1;

		private TextBox txt_Comment;

		private TextBox txt_Name;

		private ComboBox combType;

		private RadioButton radioButton1;

		private CheckBox checkBox1;

		private RadioButton radioButton4;

		private RadioButton radioButton3;

		private RadioButton radioButton2;

		private Label label3;

		private ComboBox comb_IndrModel;

		private Label lbl_IndrModel;

		private Label label4;

		private ComboBox comb_OutdrModel;

		private Label lbl_OutdrModel;

		private Label label5;

		private GroupBox groupBox10;

		private Label label7;

		private Label label6;

		private NmTextBox nmTextBox3;

		private UnitLabel unitLabel3;

		private Label label9;

		private Label label10;

		private NmTextBox nmTextBox2;

		private UnitLabel unitLabel2;

		private Label label8;

		private NmTextBox nmTextBox1;

		private UnitLabel unitLabel1;

		private NmTextBox nmTextBox4;

		private UnitLabel unitLabel4;

		private Label label12;

		private NmTextBox nmTextBox6;

		private UnitLabel unitLabel6;

		private Label label13;

		private NmTextBox nmTextBox5;

		private UnitLabel unitLabel5;

		private NmTextBox nmTextBox8;

		private UnitLabel unitLabel8;

		private Label label16;

		private NmTextBox nmTextBox7;

		private UnitLabel unitLabel7;

		private Label label15;

		private GroupBox groupBox11;

		private PictureBox pictureBox_Indr;

		private PictureBox pictureBox_Outdr;

		private Label lbl_Psize;

		private UnitLabel unitLabel11;

		private PictureBox pictureBox_low_in1;

		private PictureBox pictureBox_same_in1;

		private PictureBox pictureBox_high_in1;

		private RadioButton radioButton5;

		private RadioButton radioButton6;

		private RadioButton radioButton7;

		private UnitLabel unitLabel12;

		private Label label20;

		private Label lbl_RefrigirantMass;

		private Button button2;

		private Button button1;

		private Label lbl_recTC;

		private Label label25;

		private Label label24;

		private Label label23;

		private Label label22;

		private Label label21;

		private GroupBox groupBox12;

		private Label lbl_ActHC;

		private Label lbl_ActSC;

		private Label lbl_ActTC;

		private Label lbl_recHC;

		private Label lbl_recSC;

		private Label label19;

		private ComboBox comb_RC;

		private Button button4;

		private UnitLabel unitLabel13;

		private UnitLabel unitLabel14;

		private PictureBox pictureBox_Pipe;

		private NmTextBox nmTextBox12;

		private NmTextBox nmTextBox11;

		protected StatusStrip stsStrip;

		private ToolStripStatusLabel toolStripStatusLabel1;

		private Label label11;

		private PictureBox pictBox_Indoor;

		private GroupBox groupBox13;

		private NmTextBox nmTextBox10;

		private UnitLabel unitLabel10;

		private NmTextBox nmTextBox9;

		private UnitLabel unitLabel9;

		private Label label17;

		private Label lbl_IndrName;

		private Label label28;

		private Label label27;

		private TextBox txt_Comment_Indr;

		private TextBox txt_Name_Indr;

		private Label label14;

		private Label label26;

		private Label lbl_RC;

		private Label label29;

		private RadioButton radioButton9;

		private RadioButton radioButton8;

		private Label label30;

		private Label lbl_range_Flow;

		private Label label31;

		private Label lbl_range_Press;

		private Label label32;

		private Button button5;

		private Button button3;

		private Button button6;

		private Panel panel1;

		private Label label33;

		private ComboBox combPipe;

		private Button button7;

		private Label label35;

		private Label label34;

		private CheckBox checkBox2;

		private RadioButton radioButton10;

		private Label label18;

		private Label label36;

		private GroupBox groupBox14;

		private Label label41;

		private Label label40;

		private Label label39;

		private Label label38;

		private Label label37;

		private Label label42;

		private Panel panel2;

		private Label label43;

		private NmTextBox nmTextBox13;

		private UnitLabel unitLabel15;

		private Label label45;

		private Label label44;

		private Button button8;

		private CommonModule CM = new CommonModule();

		private UnitConversion UC = new UnitConversion();

		private CF_Indoor_New gCF_Indoor_New = new CF_Indoor_New();

		private DataAccessIF_Class DIF = new DataAccessIF_Class();

		public SN_Outdoor_New_Form(int mode)
		{
			// gi_Mode is set before init_Controles because that method picks the window icon from
			// it.
			gi_Mode = mode;
			InitializeComponent();
			init_Controles();
			gb_save = false;
			comb_RC.Visible = false;
			label34.Location = label4.Location;
			label35.Location = label22.Location;
			base.Load += SN_Outdoor_New_Form_Load;
			base.FormClosing += SN_Outdoor_New_Form_FormClosing;
			// Radio buttons are reached by number through RdoBtn. Numbers 5 to 7 get the high/low
			// handler and 8 to 9 the range handler. For example, with ten buttons, numbers 1 to 4
			// and 10 fall through to radioButton_Click.
			int controlsNos = Utils.GetControlsNos(this, radioButton1);
			for (int i = 1; i <= controlsNos; i++)
			{
				if (i >= 5 && i <= 7)
				{
					this.RdoBtn(i).Click += radioButton_hiLow_Click;
					continue;
				}
				if (i >= 8 && i <= 9)
				{
					this.RdoBtn(i).Click += Range_radioButton_CheckedChanged;
					continue;
				}
				this.RdoBtn(i).Click += radioButton_Click;
			}
			// Each numbered numeric box from 1 up to the count gets both the AfterInput and the
			// TextChanged handler.
			controlsNos = Utils.GetControlsNos(this, this.nmTextBox1);
			for (int boxNo = 1; boxNo < controlsNos + 1; boxNo++)
			{
				this.NumericTextBox(boxNo).AfterInput += nmTextBox_AfterInput;
				this.NumericTextBox(boxNo).TextChanged += nmTextBox_TextChanged;
			}
			combType.SelectedIndexChanged += combType_SelectedIndexChanged;
			comb_IndrModel.SelectedIndexChanged += comb_IndrModel_SelectedIndexChanged;
			comb_OutdrModel.SelectedIndexChanged += comb_OutdrModel_SelectedIndexChanged;
			combPipe.SelectedIndexChanged += CombPipe_SelectedIndexChanged;
			comb_RC.SelectedIndexChanged += comb_RC_SelectedIndexChanged;
			checkBox1.Click += ManualcheckBox_Click;
			// All eight buttons share button_Click, which dispatches on the control's Name, so
			// renaming a button in the designer breaks its action.
			button1.Click += button_Click;
			button2.Click += button_Click;
			button3.Click += button_Click;
			button4.Click += button_Click;
			button5.Click += button_Click;
			button6.Click += button_Click;
			button7.Click += button_Click;
			button8.Click += button_Click;
			gfrm_IndrSNSelct.SettingUnitReq += Gfrm_IndrSelct_SettingUnitReq;
			// Only mode 2 hides button5, the room setting dialog. The new and edit modes both keep
			// it.
			if (gi_Mode == 2)
			{
				button5.Visible = false;
			}
			else
			{
				button5.Visible = true;
			}
		}

		private void OutdoorType_RadioButton_CheckedChanged(object sender, EventArgs e)
		{
			// CheckedChanged fires for the button being unchecked as well, so only the newly
			// checked button acts. radioButton10 hides the lamp button controls and any other
			// choice shows them.
			if (((RadioButton)sender).Checked)
			{
				if (radioButton10.Checked)
				{
					Visible_Controle_LampButton(false);
				}
				else
				{
					Visible_Controle_LampButton(true);
				}
			}
		}

		private void Range_radioButton_CheckedChanged(object sender, EventArgs e)
		{
			Disp_AirFlow_StcPress_Range();
		}

		private void SN_Outdoor_New_Form_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Cancel_Option runs on every close, whether the form is closing after a save, a
			// cancel or the window's close box.
			Cancel_Option();
			if (gfrm_IndrSNSelct.FormStatus)
			{
				gfrm_IndrSNSelct.Hide();
				gfrm_IndrSNSelct.Close();
			}
		}

		private void Gfrm_IndrSelct_SettingUnitReq()
		{
			// Setting Checked in code does not raise Click, so ManualcheckBox_Click is called by
			// hand to rebuild the lists for the new mode before the type and model are applied.
			if (checkBox1.Checked != gfrm_IndrSNSelct.ManualChckBox)
			{
				checkBox1.Checked = gfrm_IndrSNSelct.ManualChckBox;
				ManualcheckBox_Click(checkBox1, null);
			}
			// The type is set before the model because the type handler rebuilds the indoor model
			// list that the model value must match.
			combType.SelectedValue = gfrm_IndrSNSelct.UnitType;
			comb_IndrModel.SelectedValue = gfrm_IndrSNSelct.UnitModel;
		}

		private void SN_Outdoor_New_Form_Load(object sender, EventArgs e)
		{
			gb_LoadFlg = true;
			gb_TypeInChange = false;
			CM.disp_Controls_Caption_Common(this, 33, 2, true);
			UnitLabel();
			// Read after disp_Controls_Caption_Common, so the saved text is the caption already
			// set for the current language.
			gs_IndrTemp = groupBox8.Text;
			set_rfrigerant_radiobutton();
			set_OutdoorType_radiobutton();
			DisableObject();
			Control_DisplayItem();
			// The new-entry path starts from default label values. When not in manual mode it
			// locks the pipe-size choice and runs the calculation at once, even though gb_LoadFlg
			// is still set.
			if (gi_Mode == 0)
			{
				init_labelValu();
				disp_NewOutdoor_SN(gi_Mode);
				IndoorModel_CombBox_visible();
				if (!checkBox1.Checked)
				{
					Diable_CombPPSize();
					button_Click(button3, null);
				}
				button4.Visible = true;
			}
			else
			{
				// The edit path takes copies of the stored option tables and copies the stored row
				// values into the working rows, so the form works on its own data until save.
				g_dtbOutdrOption = Utils._dtOutdrOption.Copy();
				g_dtbIndrOption = Utils._dtIndrOption.Copy();
				g_dtRowIndoor.ItemArray = Utils._dtRowIndoor.ItemArray;
				g_dtRowOutdoor.ItemArray = Utils._dtRowOutdoor.ItemArray;
				disp_NewOutdoor_SN(gi_Mode);
				IndoorModel_CombBox_visible();
				button2.Enabled = true;
				button4.Visible = false;
				STC_GLB.initStsStrp(stsStrip);
			}
			NumericTextBoxFormat();
			gCF_Indoor_New.init_PrimarySetting_RadioBtn();
			// Cleared only after every control is filled, so later user changes trigger
			// recalculation.
			gb_LoadFlg = false;
			if (radioButton10.Checked)
			{
				draw_InxerterChiller_Pipe();
			}
		}

		/// <summary>
		/// Hands checkBox1, the two combos and radioButton8/9 to gCF_Indoor_New so that its methods
		/// act on this form's controls. button3 is hidden, which means the calculation only runs
		/// when code calls button_Click with it.
		/// </summary>
		private void init_Controles()
		{
			if (gi_Mode == 0)
			{
				base.Icon = CM.indoor_New;
			}
			else
			{
				base.Icon = CM.indoor_Mod;
			}
			base.ShowIcon = true;
			CM.button_Image(button1, 11);
			CM.button_Image(button2, 10);
			CM.button_Image(button3, 3);
			CM.button_Image(button4, 4);
			gCF_Indoor_New.CheckBox1 = checkBox1;
			gCF_Indoor_New.CombType = combType;
			gCF_Indoor_New.CombModel = comb_IndrModel;
			gCF_Indoor_New.RadioBtn_AirFlow = radioButton8;
			gCF_Indoor_New.RadioBtn_Press = radioButton9;
			button6.BackgroundImage = ResourceGif.btn_advice;
			button7.BackgroundImage = ResourceGif.btn_advice;
			button8.BackgroundImage = ResourceGif.btn_adviceGP;
			button3.Visible = false;
			gi_RC1 = 0;
		}

		private void disp_AirFlow_Control()
		{
			// The FlowPress preference in row 0, read as a formula type, together with the current
			// indoor type decides whether groupBox13 is shown.
			int iFormulaType = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["FlowPress"].ToString());
			if (CM.AirFlow_Control(iFormulaType, gi_INDR_Type))
			{
				groupBox13.Visible = true;
			}
			else
			{
				groupBox13.Visible = false;
			}
		}

		private void button_Click(object sender, EventArgs e)
		{
			// The status strip is reset before each action, so messages from an earlier action do
			// not linger.
			STC_GLB.initStsStrp(stsStrip);
			string name = ((Button)sender).Name;
			switch (name)
			{
				case "button1":
					DialogResult = DialogResult.Cancel;
					Close();
					break;
				case "button2":
					// While checkBox2 is visible it must be ticked before a save. Otherwise
					// message 2446 is shown and nothing is saved or closed.
					if (checkBox2.Visible && !checkBox2.Checked)
					{
						string confirmMessage = STC_GLB.mgo_Dba.Get_Language(2446);
						STC_GLB.StsStrp_NG(stsStrip, confirmMessage);
					}
					else if (checkInputData())
					{
						save_SNIndrOutDr_Data();
						DialogResult = DialogResult.OK;
						Close();
					}
					break;
				case "button3":
					if (!checkInputData())
					{
						return;
					}
					SNOutdoorSystemizedCalc();
					// An indoor status of "2" after the calculation disables save. Any other value
					// enables it. If checkInputData fails, the method returns and the save button
					// keeps its current state.
					if (gdt_Indoor.Rows[0]["Indr_Status"].ToString() != "2")
					{
						button2.Enabled = true;
					}
					else
					{
						button2.Enabled = false;
					}
					Make_RC_CombBox();
					// The rebuilt remote controller list loses its selection, so the stored gi_RC1
					// is put back.
					comb_RC.SelectedValue = gi_RC1;
					disp_LabelReqTC();
					break;
				case "button4":
				{
					// For a new entry, the current indices are written into the shared rows before
					// the options dialog reads them. If the indoor row points at another outdoor
					// index, the outdoor model there is reset to 0.
					if (gi_Mode == 0)
					{
						Utils._dtRowOutdoor["Outdr_Index"] = gi_OutdrIdx;
						Utils._dtRowIndoor["INDR_Index"] = gi_IndrIdx;
						Utils._dtRowIndoor["Name_Index"] = gi_IndrIdx;
						if (STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["Outdr_Index"].ToString()) != gi_OutdrIdx)
						{
							Utils._dtRowOutdoor["Outdr_Model"] = 0;
						}
					}
					set_UtilData();
					string outdrIndex = gi_OutdrIdx.ToString();
					// When neither model is chosen, the dialog receives outdoor index "0" in place
					// of the real one.
					if (gi_INDR_Model == 0 && gi_OutDR_Model == 0)
					{
						outdrIndex = "0";
					}
					DataTable indoorRrLine = Make_WiringRcInfo_Datatable_SN();
					Options_Form options_Form = new Options_Form(outdrIndex);
					options_Form.Indoor_OrdrIndex = 1;
					options_Form.IndoorRrLine = indoorRrLine;
					options_Form.NoRcPermit = false;
					options_Form.StartPosition = FormStartPosition.CenterParent;
					if (options_Form.ShowDialog(this) == DialogResult.OK)
					{
						// The dialog writes its remote controller choice into Utils._dtRowIndoor,
						// so gi_RC1 and the combo are refreshed from there.
						gi_RC1 = STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["RC1_Type"].ToString());
						comb_RC.SelectedValue = gi_RC1;
					}
					break;
				}
				case "button5":
				{
					Room_Setting_Form room_Setting_Form = new Room_Setting_Form();
					room_Setting_Form.Series = Utils._Series;
					// A new entry has no stored indoor index yet, so 0 is passed. Only a new entry
					// keeps the room table returned by the dialog.
					if (gi_Mode == 0)
					{
						room_Setting_Form.IndoorIndex = 0;
					}
					else
					{
						room_Setting_Form.IndoorIndex = gi_IndrIdx;
					}
					room_Setting_Form.RoomIndoor = gdt_RoomIndoor;
					room_Setting_Form.StartPosition = FormStartPosition.CenterParent;
					if (room_Setting_Form.ShowDialog() != DialogResult.OK)
					{
						return;
					}
					if (gi_Mode == 0)
					{
						gdt_RoomIndoor = room_Setting_Form.RoomIndoor;
					}
					string[] roomTemp = room_Setting_Form.RoomTemp;
					// Only elements 0 and 2 of the returned temperatures are used, filling boxes 4
					// and 6. An empty string leaves that box as it was.
					if (roomTemp[0] != "")
					{
						NumericTextBox(4).Text = roomTemp[0];
						NumericTextBox(4).Focus();
					}
					if (roomTemp[2] != "")
					{
						NumericTextBox(6).Text = roomTemp[2];
						NumericTextBox(6).Focus();
					}
					break;
				}
				case "button6":
					IndrSelectList_FormControl(true);
					break;
				case "button7":
					Disp_InOutdoor_ModelList();
					break;
				case "button8":
					Disp_AHU_Graph();
					break;
			}
		}

		/// <summary>
		/// Takes the combo's value when an item is selected and otherwise keeps the previous
		/// gi_RC1. It then writes the value to the working row and, for an indoor index above 0, to
		/// the stored row found by the key (index, series). If no stored row is found, that write
		/// is skipped.
		/// </summary>
		private void set_RC1Info()
		{
			if (comb_RC.SelectedIndex >= 0)
			{
				gi_RC1 = STC_GLB.Cnvrt_int(0, ((DataRowView)comb_RC.SelectedItem)["ValueMember"].ToString());
			}
			Utils._dtRowIndoor["RC1_Type"] = gi_RC1;
			if (gi_IndrIdx > 0)
			{
				DataRow storedIndoor = Utils._dstIndoor.Tables[0].Rows.Find(new object[2]
				{
					gi_IndrIdx,
					Utils._Series
				});
				if (storedIndoor != null)
				{
					storedIndoor["RC1_Type"] = gi_RC1;
				}
			}
		}

		/// <summary>
		/// Builds a one-group wiring table and the indoor option table. It then derives the line
		/// info from a copy of gdt_Indoor and links the two, so the options dialog gets the remote
		/// controller lines for this single pair.
		/// </summary>
		private DataTable Make_WiringRcInfo_Datatable_SN()
		{
			DataAccess_Class dataAccess_Class = new DataAccess_Class();
			DataTable wiringGrInfo = Make_WiringGrInfo_SN();
			DataTable dtIndrInfo = gdt_Indoor.Copy();
			DataTable optionTable = dataAccess_Class.Make_IndoorOptionTable();
			DataTable grLineInfo = dataAccess_Class.Make_IndoorGrLineInfo(dtIndrInfo, optionTable);
			dataAccess_Class.Make_IndoorGrpLineInfo(wiringGrInfo, grLineInfo);
			return grLineInfo;
		}

		/// <summary>
		/// Returns a single group row for the outdoor index in the shared row, with connect order 1
		/// and remote controller group 0, using the schema of outdoor table 4.
		/// </summary>
		private DataTable Make_WiringGrInfo_SN()
		{
			DataTable groupTable = Utils._dstOutdoor.Tables[4].Clone();
			groupTable.Clear();
			string outdoorIndex = Utils._dtRowOutdoor["Outdr_Index"].ToString();
			DataRow groupRow = groupTable.NewRow();
			groupRow["Outdr_Index"] = outdoorIndex;
			groupRow["Series"] = Utils._Series;
			groupRow["CnectOrder"] = 1;
			groupRow["RCGrNo"] = 0;
			groupTable.Rows.Add(groupRow);
			return groupTable;
		}

		private void ManualcheckBox_Click(object sender, EventArgs e)
		{
			STC_GLB.initStsStrp(stsStrip);
			IndoorModel_CombBox_visible();
			// Manual mode only rebuilds the indoor model list. Automatic mode reruns the type
			// handler so that the models are chosen again, then resets the stored models.
			if (checkBox1.Checked)
			{
				Make_Comb_IndoorModel();
			}
			else
			{
				combType_SelectedIndexChanged(combType, null);
				Make_RC_CombBox();
				reset_Indr_Outdr_Model();
			}
			Disp_AirFlow_StcPress_Range();
			// Save stays disabled until the button3 calculation that follows succeeds and reports
			// a status other than "2".
			button2.Enabled = false;
			button_Click(button3, null);
		}

		private void combType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// With no type selected, the per-type rebuild is skipped, but the remote controller
			// list and the range display are still refreshed.
			if (combType.SelectedItem != null)
			{
				gb_TypeInChange = true;
				gi_INDR_Type = STC_GLB.Cnvrt_int(0, ((DataRowView)combType.SelectedItem)["ValueMember"].ToString());
				reset_Indr_Outdr_Model();
				disp_AirFlow_Control();
				set_AirFlowDefault();
				Make_Comb_IndoorModel();
				NumericTextBoxFormat();
				DispCntrol_atAHUnit();
				Outdoor_LowPosition_Disp_Cntrol();
			}
			Make_RC_CombBox();
			Disp_AirFlow_StcPress_Range();
			gb_TypeInChange = false;
			// In automatic mode the pipe-size choice is locked, and the calculation runs except
			// during Load.
			if (!checkBox1.Checked)
			{
				Diable_CombPPSize();
				if (!gb_LoadFlg)
				{
					button_Click(button3, null);
				}
			}
		}

		private void comb_IndrModel_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (comb_IndrModel.SelectedIndex >= 0)
			{
				gi_INDR_Model = STC_GLB.Cnvrt_int(0, ((DataRowView)comb_IndrModel.SelectedItem)["ValueMember"].ToString());
				disp_AirFlow_Control();
				Make_Comb_OntdoorModel();
				Make_RC_CombBox();
				Disp_AirFlow_StcPress_Range();
				// Each new indoor model clears checkBox2, so the confirmation must be given again
				// before button2 will save.
				checkBox2.Checked = false;
			}
		}

		private void comb_OutdrModel_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (comb_OutdrModel.SelectedIndex >= 0)
			{
				gi_OutDR_Model = STC_GLB.Cnvrt_int(0, ((DataRowView)comb_OutdrModel.SelectedItem)["ValueMember"].ToString());
				disp_OutdoorSpec(gi_OutDR_Model);
				disp_Indoor_Spec(gi_INDR_Model);
				set_AirFlowDefault();
				Make_CombPPSize();
				Check_HiLowLimit(false);
				if (!gb_LoadFlg)
				{
					button_Click(button3, null);
				}
				// The defaults for boxes 4 and 5 are computed while the parameters are set for the
				// stored outdoor model. The parameters are reset right after, so other code does
				// not see them.
				CM.set_DryWet_Para(Utils._Series, Utils._dtRowOutdoor["Outdr_Model"].ToString(), "C");
				gCF_Indoor_New.set_DafaultValue2nmTextBox2(NumericTextBox(4), NumericTextBox(5));
				CM.reset_DryWet_Para();
			}
		}

		private void comb_RC_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (comb_RC.SelectedIndex >= 0)
			{
				// Shows the display text of the selected controller, or clears the label when
				// nothing is selected.
				lbl_RC.Text = ((DataRowView)comb_RC.SelectedItem)["DisplayMember"].ToString();
			}
			else
			{
				lbl_RC.Text = "";
			}
		}

		private void CombPipe_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The pipe size label is refreshed before the calculation so it matches the new
			// choice. During Load the calculation is skipped.
			Disp_SimlML_Pipe_Size();
			if (!gb_LoadFlg)
			{
				button_Click(button3, null);
			}
		}

		private void Disp_SimlML_Pipe_Size()
		{
			// In manual mode the pipe-size lookup uses the selected outdoor model and the pipe
			// choice's value. If either is unselected, its default is used: an empty model, or no
			// lookup at all when no pipe is chosen. In automatic mode it uses the stored outdoor
			// model with 0.
			string outdrModel = "";
			if (checkBox1.Checked)
			{
				if (comb_OutdrModel.SelectedIndex >= 0)
				{
					outdrModel = ((DataRowView)comb_OutdrModel.SelectedItem)["ValueMember"].ToString();
				}
				if (combPipe.SelectedIndex >= 0)
				{
					int iExpMxNums = STC_GLB.Cnvrt_int(0, ((DataRowView)combPipe.SelectedItem)["ValueMember"].ToString());
					DataTable pipeSizes = DIF.Get_M_PipeSize_L(Utils._Series, outdrModel, iExpMxNums);
					if (pipeSizes.Rows.Count > 0)
					{
						// A Piping preference of 1 shows the _ft liquid and gas columns. Any other
						// value shows the plain columns passed through
						// ConvertLocalDecimalSeparator, joined as liquid x gas.
						if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1)
						{
							lbl_Psize.Text = pipeSizes.Rows[0]["PPDia_Liquid_ft"].ToString() + "x" + pipeSizes.Rows[0]["PPDia_Gas_ft"].ToString();
						}
						else
						{
							lbl_Psize.Text = Utils.ConvertLocalDecimalSeparator(pipeSizes.Rows[0]["PPDia_Liquid"].ToString()) + "x" + Utils.ConvertLocalDecimalSeparator(pipeSizes.Rows[0]["PPDia_Gas"].ToString());
						}
					}
				}
			}
			else
			{
				outdrModel = Utils._dtRowOutdoor["Outdr_Model"].ToString();
				DataTable storedPipeSizes = DIF.Get_M_PipeSize_L(Utils._Series, outdrModel, 0);
				// When the lookup returns no rows, the label keeps whatever text it had before.
				if (storedPipeSizes.Rows.Count > 0)
				{
					if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1)
					{
						lbl_Psize.Text = storedPipeSizes.Rows[0]["PPDia_Liquid_ft"].ToString() + "x" + storedPipeSizes.Rows[0]["PPDia_Gas_ft"].ToString();
					}
					else
					{
						lbl_Psize.Text = Utils.ConvertLocalDecimalSeparator(storedPipeSizes.Rows[0]["PPDia_Liquid"].ToString()) + "x" + Utils.ConvertLocalDecimalSeparator(storedPipeSizes.Rows[0]["PPDia_Gas"].ToString());
					}
				}
			}
		}
	}
}
