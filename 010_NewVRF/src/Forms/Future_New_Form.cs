/*
 * Shows a dialog for entering or editing "future" indoor units, while a CF_Indoor_New helper does
 * the data work. The helper is handed this form's controls, so both sides read and write the same
 * widgets. On Load the form sets captions, unit labels and numeric limits, fills the type list and
 * asks the helper to show the unit. The OK button then takes one of three paths chosen by gi_Mode:
 * repeated adds, a single update, or a batch change across the outdoor and indoor indexes passed
 * in through ModOutdrIndxes and ModIndrIndxes. Errors go to the owning form's status line rather
 * than to message boxes.
 */
using ClosedXML.Excel;
using NewVRF.ClsSTC_GLB;
using Ionic.Zip;
using NewVRF.CustomTool;
using NewVRF.Modure;
using NewVRF.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


namespace NewVRF.Forms
{
	public class Future_New_Form : Form
	{
		/// <summary>
		/// 0 gives the add icon, caption and add path, and 1 gives the single-update path. Any
		/// other value takes the batch path in button_Click and caption index 3.
		/// </summary>
		private int gi_Mode;

		/// <summary>
		/// Holds the type value from combType's selected row, or -1 when nothing is selected. It
		/// can already be set before disp_NewIndoor runs, because filling combType on Load can
		/// raise SelectedIndexChanged.
		/// </summary>
		private int gi_INDR_Type;

		/// <summary>
		/// Starts from the helper after disp_NewIndoor and goes up by one after each successful add
		/// in mode 0, then is pushed back to the helper.
		/// </summary>
		private int gi_IndrIdx;

		private int gi_NameIdx;

		/// <summary>
		/// True only while Form Load runs, so checkbox changes made during setup do not set
		/// gb_RevalcFlg.
		/// </summary>
		private bool gb_LoadFlg;

		/// <summary>
		/// Set when a numeric box, a combo box or, after load, the model checkbox changes. In mode
		/// 1 it decides between saving just the name and a full recheck and rewrite.
		/// </summary>
		private bool gb_RevalcFlg;

		private IContainer components;

		private Button button3;

		private GroupBox groupBox3;

		private Label label12;

		private Label label11;

		private NmTextBox nmTextBox7;

		private UnitLabel unitLabel8;

		private NmTextBox nmTextBox8;

		private UnitLabel unitLabel7;

		private UnitLabel unitLabel6;

		private Button button2;

		private GroupBox groupBox2;

		private NmTextBox nmTextBox4;

		private UnitLabel unitLabel5;

		private NmTextBox nmTextBox3;

		private UnitLabel unitLabel4;

		private NmTextBox nmTextBox2;

		private UnitLabel unitLabel3;

		private NmTextBox nmTextBox1;

		private UnitLabel unitLabel2;

		private UnitLabel unitLabel1;

		private Label label10;

		private Label label9;

		private Label label8;

		private TextBox txt_Address;

		private TextBox txt_Name;

		private Label label3;

		private Label label2;

		private GroupBox groupBox1;

		private Label label5;

		private Label label4;

		private ComboBox combType;

		private Label label7;

		private CheckBox checkBox1;

		private ComboBox combModel;

		private GroupBox groupBox4;

		private NmTextBox nmTextBox5;

		private NmTextBox nmTextBox6;

		/// <summary>
		/// Captured from the first table of Utils._dstIndoor when the form is constructed.
		/// </summary>
		private DataTable gdt_Indoor = Utils._dstIndoor.Tables[0];

		private List<string> gs_OutdrIdxes = new List<string>();

		private List<int> gi_IndrIdxes = new List<int>();

		/// <summary>
		/// Carries the input checks, defaults and writes; init_Controles must hand it the control
		/// references before disp_NewIndoor runs.
		/// </summary>
		private CF_Indoor_New gCF_Indoor_New = new CF_Indoor_New();

		private DataAccess_Class DA = new DataAccess_Class();

		/// <summary>
		/// Write-only; the same list instance is given to both the form and the helper, so changes
		/// to it are seen by both.
		/// </summary>
		public List<string> ModOutdrIndxes
		{
			set
			{
				gs_OutdrIdxes = value;
				gCF_Indoor_New.ModOutdrIndxes = value;
			}
		}

		public List<int> ModIndrIndxes
		{
			set
			{
				gi_IndrIdxes = value;
				gCF_Indoor_New.ModIndrIndxes = value;
			}
		}

		/// <summary>
		/// Named lookups such as NumericTextBox(i) work here only because InitializeComponent has
		/// already added the controls.
		/// </summary>
		public Future_New_Form(int mode, Size size)
		{
			InitializeComponent();
			gi_Mode = mode;
			gCF_Indoor_New.Mode = mode;
			gCF_Indoor_New.FutureFlag = 1;
			base.Load += Future_New_Form_Load;
			// Wires boxes 1 to 4, 7 and 8, and leaves 5 and 6, which sit in the hidden groupBox4,
			// without handlers.
			for (int boxCount = 8, i = 1; i <= boxCount; i++)
			{
				if (i <= 4 || (i >= 7 && i <= 8))
				{
					NumericTextBox(i).AfterInput += txt_AfterInput;
					NumericTextBox(i).Validated += NumericTextBox_Validated;
				}
			}
			combType.SelectedIndexChanged += combType_SelectedIndexChanged;
			combType.Validated += comb_Validated;
			combModel.Validated += comb_Validated;
			txt_Name.Validated += txt_Name_Validated;
		}

		/// <summary>
		/// Cleared after each successful add so the next entry starts empty.
		/// </summary>
		private DataTable gdt_RoomIndoor = new DataTable();

		/// <summary>
		/// Passes the name through RemoveFileNoUseChar each time the name box is validated,
		/// replacing the typed text.
		/// </summary>
		private void txt_Name_Validated(object sender, EventArgs e)
		{
			CommonModule commonModule = new CommonModule();
			txt_Name.Text = commonModule.RemoveFileNoUseChar(txt_Name.Text);
		}

		/// <summary>
		/// The order matters: controls must be handed to the helper before disp_NewIndoor, and the
		/// type list must be filled before CombTypeDefault picks a default. gb_LoadFlg stays true
		/// until the end so that Set_Manual_SimpleMode's checkbox change does not set gb_RevalcFlg.
		/// </summary>
		private void Future_New_Form_Load(object sender, EventArgs e)
		{
			DataAccessIF_Class dataAccessIF_Class = new DataAccessIF_Class();
			gb_LoadFlg = true;
			init_Controles();
			disp_Controls_Caption();
			UnitLabel();
			NumericTextBoxFormat();
			Control_DisplayItem();
			string[] args = new string[1] { Utils._Series };
			dataAccessIF_Class.Make_CombBox_DidtZone(combType, 1, args);
			CommonModule commonModule = new CommonModule();
			if (gi_Mode == 1)
			{
				// Only updates read the current row in Utils._dtRowIndoor to flag a discontinued
				// type.
				gCF_Indoor_New.Discon = commonModule.Is_Sales_discontinuance_Type(Utils._Series, Utils._dtRowIndoor["INDR_Type"].ToString());
			}
			gCF_Indoor_New.disp_NewIndoor(gi_Mode, gi_INDR_Type);
			gi_IndrIdx = gCF_Indoor_New.IndrIdx;
			gi_NameIdx = gCF_Indoor_New.NameIdx;
			gCF_Indoor_New.CombTypeDefault();
			Set_Manual_SimpleMode();
			gb_LoadFlg = false;
		}

		/// <summary>
		/// Hides combModel until make_ModelComb fills it, and hides groupBox4 for the life of the
		/// form.
		/// </summary>
		private void init_Controles()
		{
			if (gi_Mode == 0)
			{
				base.Icon = ResourceGif.indoor_add_Icon;
			}
			else
			{
				base.Icon = ResourceGif.indoor_update_Icon;
			}
			base.ShowIcon = true;
			button2.Image = ResourceGif.btn_cancel;
			button2.Size = ResourceGif.btn_cancel.Size;
			button3.Image = ResourceGif.btn_add;
			button3.Size = ResourceGif.btn_add.Size;
			groupBox4.Visible = false;
			combModel.Visible = false;
			gCF_Indoor_New.Txt_Name = txt_Name;
			gCF_Indoor_New.Txt_Address = txt_Address;
			gCF_Indoor_New.CheckBox1 = checkBox1;
			gCF_Indoor_New.CombType = combType;
			gCF_Indoor_New.CombModel = combModel;
			gCF_Indoor_New.NmTextBox1 = nmTextBox1;
			gCF_Indoor_New.NmTextBox2 = nmTextBox2;
			gCF_Indoor_New.NmTextBox3 = nmTextBox3;
			gCF_Indoor_New.NmTextBox4 = nmTextBox4;
			gCF_Indoor_New.NmTextBox5 = nmTextBox5;
			gCF_Indoor_New.NmTextBox6 = nmTextBox6;
			gCF_Indoor_New.NmTextBox7 = nmTextBox7;
			gCF_Indoor_New.NmTextBox8 = nmTextBox8;
			gb_RevalcFlg = false;
		}

		/// <summary>
		/// The loop count comes from Utils.GetControlsNos. Numbers above 10 keep the preference and
		/// sub-index of the previous number. Label 6 only gets the fixed text "DBT" and keeps its
		/// designer preference.
		/// </summary>
		private void UnitLabel()
		{
			enm_Preference preference = enm_Preference.enm_IndoorCondition;
			int messageSubIndex = 0;
			int controlsNos = Utils.GetControlsNos(this, unitLabel1);
			for (int i = 1; i <= controlsNos; i++)
			{
				switch (i)
				{
				case 1:
				case 6:
					preference = enm_Preference.enm_IndoorCondition;
					messageSubIndex = 1;
					break;
				case 2:
				case 7:
					preference = enm_Preference.enm_Temperature;
					messageSubIndex = 0;
					break;
				case 3:
					preference = enm_Preference.enm_IndoorCondition;
					messageSubIndex = 2;
					break;
				case 4:
				case 5:
				case 8:
					preference = enm_Preference.enm_Capacity;
					messageSubIndex = 0;
					break;
				case 9:
					preference = enm_Preference.enm_Airflow;
					messageSubIndex = 0;
					break;
				case 10:
					preference = enm_Preference.enm_Press;
					messageSubIndex = 0;
					break;
				}
				if (i == 6)
				{
					UnitLabel(i).set_Text = "DBT";
					continue;
				}
				UnitLabel(i).Preference = preference;
				UnitLabel(i).messageSubIndex = messageSubIndex;
				UnitLabel(i).reflesh = 1;
			}
		}

		/// <summary>
		/// captionIndex is gi_Mode + 2, so add gives 2, update gives 3, and any higher mode is
		/// clamped to 3. Each control's type name is parsed as an enm_Control member, and
		/// Enum.Parse throws for a type name that is not a member. The kind is then shifted by one.
		/// Kinds below 50, except 2, get text from the language table keyed by the number in the
		/// control's name. Only kind 5 follows the mode, and the others always use index 2.
		/// </summary>
		protected void disp_Controls_Caption()
		{
			int captionIndex = gi_Mode + 2;
			if (gi_Mode > 1)
			{
				captionIndex = 3;
			}
			Control[] allControls = Utils.GetAllControls(this);
			foreach (Control control in allControls)
			{
				int controlKind = (int)Enum.Parse(typeof(enm_Control), control.GetType().Name);
				controlKind++;
				if (controlKind < 50 && controlKind != 2)
				{
					int controlNo = STC_GLB.Cnvrt_int(0, Utils.getNumeric(control.Name));
					if (controlKind == 5)
					{
						control.Text = STC_GLB.mgo_Dba.Get_Language(1, controlKind, captionIndex, controlNo);
					}
					else
					{
						control.Text = STC_GLB.mgo_Dba.Get_Language(1, controlKind, 2, controlNo);
					}
				}
			}
			Text = STC_GLB.mgo_Dba.Get_Language(1, 0, captionIndex, 1);
		}

		/// <summary>
		/// Boxes 1 to 4 and 7 take min, max, length and decimals from NmTxtDigit. A result with
		/// zero decimals switches the box to integer checking, otherwise to decimal. Boxes 5 and 6
		/// keep their designer settings.
		/// </summary>
		private void NumericTextBoxFormat()
		{
			NmTxtDigit nmTxtDigit = new NmTxtDigit(1, 2);
			int boxCount = 8;
			for (int i = 1; i <= boxCount; i++)
			{
				bool hasLimits = false;
				switch (i)
				{
				case 1:
					nmTxtDigit.Do_DigitFormat(enm_Preference.enm_IndoorCondition, 1, i);
					hasLimits = true;
					break;
				case 2:
					nmTxtDigit.Do_DigitFormat(enm_Preference.enm_IndoorCondition, 2, i);
					hasLimits = true;
					break;
				case 3:
				case 4:
				case 7:
					nmTxtDigit.Do_DigitFormat(enm_Preference.enm_Capacity, 0, i);
					hasLimits = true;
					break;
				// Box 8 gets a format call but, with hasLimits left false, none of the limits below are
				// applied to it.
				case 8:
					nmTxtDigit.Do_DigitFormat(enm_Preference.enm_Temperature, 0, i);
					break;
				}
				if (hasLimits)
				{
					NumericTextBox(i).MaxLength = nmTxtDigit.MaxLength;
					NumericTextBox(i).DecimalPlace = nmTxtDigit.decimalDigit;
					NumericTextBox(i).MaxValue = nmTxtDigit.maxVal;
					NumericTextBox(i).MinValue = nmTxtDigit.minVal;
					NumericTextBox(i).UsedLimit = true;
					if (nmTxtDigit.decimalDigit == 0)
					{
						NumericTextBox(i).CheckedKind = NmTextBox.InputCheckedKind.Integer;
					}
					else
					{
						NumericTextBox(i).CheckedKind = NmTextBox.InputCheckedKind.Decimal;
					}
					NumericTextBox(i).CheckedTiming = NmTextBox.InputCheckedTiming.Validating;
				}
			}
		}

		/// <summary>
		/// Find searches nested containers. Indexing [0] throws when no control has that name, so
		/// these lookups depend on the designer names.
		/// </summary>
		private Label LalObj(int index)
		{
			return (Label)Controls.Find($"label{index}", true)[0];
		}

		private UnitLabel UnitLabel(int index)
		{
			return (UnitLabel)Controls.Find($"unitLabel{index}", true)[0];
		}

		private NmTextBox NumericTextBox(int index)
		{
			return (NmTextBox)Controls.Find($"nmTextBox{index}", true)[0];
		}

		/// <summary>
		/// Always copies Utils._errorMessage to the owner, which clears the status when it is
		/// empty. Only box 1 with no error seeds box 2's default from box 1.
		/// </summary>
		private void txt_AfterInput(object sender, EventArgs e)
		{
			disp_Owner_errMsg(Utils._errorMessage);
			if (((NmTextBox)sender).Name == "nmTextBox1" && Utils._errorMessage == "")
			{
				gCF_Indoor_New.set_DafaultValue2nmTextBox2(nmTextBox1, nmTextBox2);
			}
		}

		private void NumericTextBox_Validated(object sender, EventArgs e)
		{
			gb_RevalcFlg = true;
		}

		private void comb_Validated(object sender, EventArgs e)
		{
			gb_RevalcFlg = true;
		}

		/// <summary>
		/// The button number comes from its name: 2 cancels, 3 confirms, and any other returns. The
		/// Cancel result is set only for a Piping_Form owner; other owners just see the form close.
		/// </summary>
		private void button_Click(object sender, EventArgs e)
		{
			Button button = (Button)sender;
			int buttonNo = STC_GLB.Cnvrt_int(0, Utils.getNumeric(button.Name));
			switch (buttonNo)
			{
			default:
				return;
			case 2:
				if (Owner.Name == "Piping_Form")
				{
					base.DialogResult = DialogResult.Cancel;
					Close();
				}
				else
				{
					Close();
				}
				return;
			case 3:
				break;
			}
			// Only modes 0 and 1 run checkInputData_Ftr. Any non-empty message is shown on the
			// owner and stops the save.
			if (gi_Mode <= 1)
			{
				string ls_Msg = gCF_Indoor_New.checkInputData_Ftr();
				disp_Owner_errMsg(ls_Msg);
				if (ls_Msg != "")
				{
					return;
				}
			}
			string errMsg = "";
			// Add mode keeps the form open after a 0 result so further units can be entered. For
			// example, with gi_NameIdx 3 the counter becomes 4 and the name becomes the
			// FutureUnit_Name preference followed by "4". A -1 result shows language text 12, and
			// any other nonzero result shows text 5.
			if (gi_Mode == 0)
			{
				int writeResult = 0;
				writeResult = gCF_Indoor_New.set_FtrIndoorData2DBGrid();
				if (writeResult == 0)
				{
					gi_IndrIdx++;
					gCF_Indoor_New.IndrIdx = gi_IndrIdx;
					gi_NameIdx++;
					gCF_Indoor_New.NameIdx = gi_NameIdx;
					txt_Name.Text = Utils._dtPrefernce.Rows[0]["FutureUnit_Name"].ToString() + gi_NameIdx.ToString();
					gdt_RoomIndoor.Rows.Clear();
				}
				else
				{
					if (writeResult == -1)
					{
						errMsg = STC_GLB.mgo_Dba.Get_Language(12);
					}
					else
					{
						errMsg = STC_GLB.mgo_Dba.Get_Language(5);
					}
					errMsg = Utils.get_ErrorMessage(ErrorMessageType.noSelectError, errMsg);
					disp_Owner_errMsg(errMsg);
				}
			}
			else if (gi_Mode == 1)
			{
				// With no validated change, only the name is written back before closing.
				if (!gb_RevalcFlg)
				{
					gCF_Indoor_New.Set_IndoorName2Datatable();
					if (Owner.Name == "Piping_Form")
					{
						base.DialogResult = DialogResult.OK;
						Close();
					}
					else
					{
						Close();
					}
				}
				else
				{
					CommonModule commonModule = new CommonModule();
					int salesStatus = 0;
					// An Outdr_Index of "0" checks discontinuance by indoor type and model; any
					// other value checks the outdoor unit. A result of -1 asks the user, and
					// answering No stops the save.
					if (Utils._dtRowIndoor["Outdr_Index"].ToString() == "0")
					{
						salesStatus = commonModule.Is_Sales_discontinuance(Utils._Series, Utils._dtRowIndoor["INDR_Type"].ToString(), Utils._dtRowIndoor["INDR_Model"].ToString());
					}
					else
					{
						salesStatus = commonModule.Is_Outdoor_Sales_discontinuance(Utils._Series, Utils._dtRowIndoor["Outdr_Index"].ToString());
					}
					if (salesStatus == -1 && Utils.ShowYesDialog(MessageType.IndrDisconDoConntinue) == DialogResult.No)
					{
						return;
					}
					Cursor.Current = Utils.WaitCursol(wait: true);
					// typeIndex is read before the fallback. If no type was selected, an
					// alternative type is set through SelectedValue, and the model checkbox is
					// still cleared even when that fallback selects a type.
					int typeIndex = combType.SelectedIndex;
					if (combType.SelectedIndex == -1)
					{
						combType.SelectedValue = commonModule.Get_Alternative_Type(Utils._Series, STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["INDR_Type"].ToString()));
					}
					if (typeIndex == -1)
					{
						checkBox1.Checked = false;
					}
					// The airflow limit must pass (0) before the write. A nonzero result shows
					// language text 856 and nothing is written.
					int checkResult = gCF_Indoor_New.Check_Airflow_Limit();
					if (checkResult == 0)
					{
						checkResult = gCF_Indoor_New.set_FtrIndoorData2DBGrid();
						if (checkResult == 0)
						{
							string outdrIndex = Utils._dtRowIndoor["Outdr_Index"].ToString();
							gCF_Indoor_New.connectedIndoorModified(0, outdrIndex);
							Cursor.Current = Utils.WaitCursol(wait: false);
							if (Owner.Name == "Piping_Form")
							{
								base.DialogResult = DialogResult.OK;
								Close();
							}
							else
							{
								Close();
							}
						}
						else
						{
							if (checkResult == -1)
							{
								errMsg = STC_GLB.mgo_Dba.Get_Language(12);
							}
							else
							{
								errMsg = STC_GLB.mgo_Dba.Get_Language(5);
							}
							errMsg = Utils.get_ErrorMessage(ErrorMessageType.noSelectError, errMsg);
							disp_Owner_errMsg(errMsg);
						}
					}
					else
					{
						errMsg = STC_GLB.mgo_Dba.Get_Language(856);
						disp_Owner_errMsg(errMsg);
					}
				}
			}
			else
			{
				CommonModule commonModule2 = new CommonModule();
				int outdrSalesStatus = 0;
				// This stops at the first discontinued outdoor unit. With an empty list outdrSalesStatus stays
				// 0 and no prompt is shown.
				foreach (string gs_OutdrIdx in gs_OutdrIdxes)
				{
					outdrSalesStatus = commonModule2.Is_Outdoor_Sales_discontinuance(Utils._Series, gs_OutdrIdx);
					if (outdrSalesStatus == -1)
					{
						break;
					}
				}
				if (outdrSalesStatus == -1 && Utils.ShowYesDialog(MessageType.IndrDisconDoConntinue) == DialogResult.No)
				{
					return;
				}
				Cursor.Current = Utils.WaitCursol(wait: true);
				// Writes the batch changes, then calls connectedIndoorModified once per outdoor
				// index in list order.
				gCF_Indoor_New.SetModIndrData2gdtIndoor();
				foreach (string gs_OutdrIdx2 in gs_OutdrIdxes)
				{
					gCF_Indoor_New.connectedIndoorModified(0, gs_OutdrIdx2);
				}
				// The owner reloads its current row using only the last index in gi_IndrIdxes.
				if (gi_IndrIdxes.Count > 0)
				{
					if (Owner.Name == "Indoor_Form")
					{
						((Indoor_Form)Owner).set_dtRowIndoorAnd_dtIndrOption(gi_IndrIdxes[gi_IndrIdxes.Count - 1].ToString());
					}
					else if (Owner.Name == "Piping_Form")
					{
						((Piping_Form)Owner).set_dtRowIndoorAnd_dtIndrOption(gi_IndrIdxes[gi_IndrIdxes.Count - 1].ToString());
					}
				}
				Cursor.Current = Utils.WaitCursol(wait: false);
				Close();
			}
		}

		/// <summary>
		/// The model checkbox is enabled only while a type is selected. The airflow default is
		/// applied when the type shows airflow and the FlowPress preference converts to 0. The
		/// model list is then rebuilt for the new type.
		/// </summary>
		private void combType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (combType.SelectedIndex == -1)
			{
				checkBox1.Enabled = false;
			}
			else
			{
				checkBox1.Enabled = true;
			}
			if (combType.SelectedIndex >= 0)
			{
				DataRowView selectedType = (DataRowView)combType.SelectedItem;
				string value = selectedType["ValueMember"].ToString();
				gi_INDR_Type = STC_GLB.Cnvrt_int(-1, value);
				if (STC_GLB.mgo_Dba.Is_dispAirFlow(gi_INDR_Type, Utils._Series) && STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["FlowPress"].ToString()) == 0)
				{
					gCF_Indoor_New.set_AirFlowDefault();
				}
				make_ModelComb();
			}
		}

		/// <summary>
		/// Except in mode 2, an empty selection clears the checkbox and falls back to the first
		/// model.
		/// </summary>
		private void combModel_SelectedIndexChanged(object sender, EventArgs e)
		{
			gCF_Indoor_New.set_AirFlowDefault();
			if (gi_Mode != 2 && combModel.SelectedItem == null)
			{
				checkBox1.Checked = false;
				combModel.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// The type combo is re-enabled first. Checked fills and shows the model list, Unchecked
		/// hides it, and Indeterminate also disables the type combo.
		/// </summary>
		private void checkBox1_CheckedChanged(object sender, EventArgs e)
		{
			combType.Enabled = true;
			if (checkBox1.CheckState == CheckState.Checked)
			{
				make_ModelComb();
			}
			else
			{
				combModel.Visible = false;
				if (checkBox1.CheckState == CheckState.Indeterminate)
				{
					combType.Enabled = false;
				}
			}
			if (!gb_LoadFlg)
			{
				gb_RevalcFlg = true;
			}
		}

		/// <summary>
		/// The model list is filled and shown only when the box is checked and the type value is
		/// above 0. Clearing the checkbox here raises CheckedChanged, which hides combModel.
		/// </summary>
		private void make_ModelComb()
		{
			if (combType.SelectedIndex == -1)
			{
				gi_INDR_Type = -1;
				checkBox1.Checked = false;
			}
			else
			{
				DataRowView selectedType = (DataRowView)combType.SelectedItem;
				string value = selectedType["ValueMember"].ToString();
				gi_INDR_Type = STC_GLB.Cnvrt_int(-1, value);
			}
			if (checkBox1.Checked && gi_INDR_Type > 0)
			{
				DataAccessIF_Class dataAccessIF_Class = new DataAccessIF_Class();
				string[] args = new string[2]
				{
				Utils._Series,
				gi_INDR_Type.ToString()
				};
				dataAccessIF_Class.Make_CombBox_DidtZone(combModel, 2, args);
				combModel.Visible = true;
			}
		}

		/// <summary>
		/// Only Indoor_Form and Piping_Form owners receive the message; for any other owner it is
		/// dropped.
		/// </summary>
		private void disp_Owner_errMsg(string ps_Msg)
		{
			if (Owner.Name == "Indoor_Form")
			{
				((Indoor_Form)Owner).set_stsMessage = ps_Msg;
			}
			else if (Owner.Name == "Piping_Form")
			{
				((Piping_Form)Owner).set_stsMessage = ps_Msg;
			}
		}

		/// <summary>
		/// Runs only when the Mode preference converts to 1. The airflow and room group boxes
		/// passed in are new, unattached boxes. The form height becomes the returned height plus
		/// the button height plus 50.
		/// </summary>
		private void Control_DisplayItem()
		{
			if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 1)
			{
				SimpleSetting_Class simpleSetting_Class = new SimpleSetting_Class();
				simpleSetting_Class.GropBox_Cooling = groupBox2;
				simpleSetting_Class.GropBox_Heating = groupBox3;
				simpleSetting_Class.GropBox_Airflow = new GroupBox();
				simpleSetting_Class.GropBox_Room = new GroupBox();
				int groupsHeight = simpleSetting_Class.Control_DisplayItem(4);
				this.Height = groupsHeight + button2.Height + 50;
				Cntrol_IndooTempItem();
				Cntrol_ReqCapatem();
				Cntrol_IndrTempReqCapa();
			}
		}

		/// <summary>
		/// Hides the indoor temperature inputs and their labels when display item 1 is disabled.
		/// </summary>
		private void Cntrol_IndooTempItem()
		{
			SimpleSetting_Class simpleSetting_Class = new SimpleSetting_Class();
			if (!simpleSetting_Class.Enable_displayItem(1))
			{
				unitLabel1.Visible = false;
				unitLabel2.Visible = false;
				nmTextBox1.Visible = false;
				unitLabel3.Visible = false;
				nmTextBox2.Visible = false;
				unitLabel6.Visible = false;
				unitLabel7.Visible = false;
				nmTextBox8.Visible = false;
			}
		}

		/// <summary>
		/// Hides the capacity inputs and their labels when display item 2 is disabled.
		/// </summary>
		private void Cntrol_ReqCapatem()
		{
			SimpleSetting_Class simpleSetting_Class = new SimpleSetting_Class();
			if (!simpleSetting_Class.Enable_displayItem(2))
			{
				label8.Visible = false;
				label9.Visible = false;
				label10.Visible = false;
				unitLabel4.Visible = false;
				unitLabel5.Visible = false;
				nmTextBox3.Visible = false;
				nmTextBox4.Visible = false;
				label11.Visible = false;
				label12.Visible = false;
				unitLabel8.Visible = false;
				nmTextBox7.Visible = false;
			}
		}

		/// <summary>
		/// label7 heads both sections, so it is hidden only when items 1 and 2 are both disabled.
		/// </summary>
		private void Cntrol_IndrTempReqCapa()
		{
			SimpleSetting_Class simpleSetting_Class = new SimpleSetting_Class();
			if (!simpleSetting_Class.Enable_displayItem(1) && !simpleSetting_Class.Enable_displayItem(2))
			{
				LalObj(7).Visible = false;
			}
		}

		/// <summary>
		/// In Mode 1 with item 2 disabled, add mode starts with the model checkbox checked.
		/// gb_LoadFlg is still true here, so this does not set gb_RevalcFlg.
		/// </summary>
		private void Set_Manual_SimpleMode()
		{
			if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 1)
			{
				SimpleSetting_Class simpleSetting_Class = new SimpleSetting_Class();
				if (!simpleSetting_Class.Enable_displayItem(2) && gi_Mode == 0)
				{
					checkBox1.Checked = true;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Wires the button clicks, the combModel change and the checkBox1 change here, while the
		/// combType handlers are added in the constructor. The zero min and max values set here are
		/// replaced in NumericTextBoxFormat for every box except 5, 6 and 8.
		/// </summary>
		private void InitializeComponent()
		{
			this.button3 = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.nmTextBox7 = new NewVRF.CustomTool.NmTextBox();
			this.unitLabel8 = new NewVRF.CustomTool.UnitLabel();
			this.nmTextBox8 = new NewVRF.CustomTool.NmTextBox();
			this.unitLabel7 = new NewVRF.CustomTool.UnitLabel();
			this.unitLabel6 = new NewVRF.CustomTool.UnitLabel();
			this.button2 = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.nmTextBox4 = new NewVRF.CustomTool.NmTextBox();
			this.unitLabel5 = new NewVRF.CustomTool.UnitLabel();
			this.nmTextBox3 = new NewVRF.CustomTool.NmTextBox();
			this.unitLabel4 = new NewVRF.CustomTool.UnitLabel();
			this.nmTextBox2 = new NewVRF.CustomTool.NmTextBox();
			this.unitLabel3 = new NewVRF.CustomTool.UnitLabel();
			this.nmTextBox1 = new NewVRF.CustomTool.NmTextBox();
			this.unitLabel2 = new NewVRF.CustomTool.UnitLabel();
			this.unitLabel1 = new NewVRF.CustomTool.UnitLabel();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.txt_Address = new System.Windows.Forms.TextBox();
			this.txt_Name = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.combModel = new System.Windows.Forms.ComboBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.combType = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.nmTextBox5 = new NewVRF.CustomTool.NmTextBox();
			this.nmTextBox6 = new NewVRF.CustomTool.NmTextBox();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox4.SuspendLayout();
			base.SuspendLayout();
			this.button3.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.button3.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.button3.ForeColor = System.Drawing.Color.White;
			this.button3.Location = new System.Drawing.Point(114, 422);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(99, 24);
			this.button3.TabIndex = 15;
			this.button3.Text = "button3";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(button_Click);
			this.groupBox3.BackColor = System.Drawing.Color.FromArgb(237, 241, 244);
			this.groupBox3.Controls.Add(this.label12);
			this.groupBox3.Controls.Add(this.label11);
			this.groupBox3.Controls.Add(this.nmTextBox7);
			this.groupBox3.Controls.Add(this.unitLabel8);
			this.groupBox3.Controls.Add(this.nmTextBox8);
			this.groupBox3.Controls.Add(this.unitLabel7);
			this.groupBox3.Controls.Add(this.unitLabel6);
			this.groupBox3.Font = new System.Drawing.Font("Arial", 8.25f);
			this.groupBox3.Location = new System.Drawing.Point(2, 329);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(220, 76);
			this.groupBox3.TabIndex = 11;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Model";
			this.label12.AutoSize = true;
			this.label12.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label12.Location = new System.Drawing.Point(3, 50);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(39, 14);
			this.label12.TabIndex = 20;
			this.label12.Text = "home";
			this.label11.AutoSize = true;
			this.label11.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label11.Location = new System.Drawing.Point(2, 33);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(39, 14);
			this.label11.TabIndex = 19;
			this.label11.Text = "home";
			this.nmTextBox7.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Integer;
			this.nmTextBox7.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
			this.nmTextBox7.CurrencyValue = 0;
			this.nmTextBox7.DecimalPlace = 0;
			this.nmTextBox7.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.nmTextBox7.isModified = false;
			this.nmTextBox7.Location = new System.Drawing.Point(130, 47);
			this.nmTextBox7.MaxLength = 5;
			this.nmTextBox7.MaxValue = new decimal(new int[4] { 0, 0, 0, 0 });
			this.nmTextBox7.MinValue = new decimal(new int[4] { 0, 0, 0, 0 });
			this.nmTextBox7.Name = "nmTextBox7";
			this.nmTextBox7.Size = new System.Drawing.Size(64, 20);
			this.nmTextBox7.TabIndex = 12;
			this.nmTextBox7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.unitLabel8.AutoSize = true;
			this.unitLabel8.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.unitLabel8.ForeColor = System.Drawing.Color.Blue;
			this.unitLabel8.Location = new System.Drawing.Point(86, 50);
			this.unitLabel8.messageSubIndex = 0;
			this.unitLabel8.Name = "unitLabel8";
			this.unitLabel8.Preference = NewVRF.enm_Preference.enm_Language;
			this.unitLabel8.Size = new System.Drawing.Size(30, 14);
			this.unitLabel8.TabIndex = 17;
			this.unitLabel8.Text = "unitL";
			this.nmTextBox8.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
			this.nmTextBox8.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
			this.nmTextBox8.CurrencyValue = 0;
			this.nmTextBox8.DecimalPlace = 1;
			this.nmTextBox8.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.nmTextBox8.isModified = false;
			this.nmTextBox8.Location = new System.Drawing.Point(130, 13);
			this.nmTextBox8.MaxLength = 5;
			this.nmTextBox8.MaxValue = new decimal(new int[4] { 0, 0, 0, 0 });
			this.nmTextBox8.MinValue = new decimal(new int[4] { 0, 0, 0, 0 });
			this.nmTextBox8.Name = "nmTextBox8";
			this.nmTextBox8.Size = new System.Drawing.Size(64, 20);
			this.nmTextBox8.TabIndex = 11;
			this.nmTextBox8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.unitLabel7.AutoSize = true;
			this.unitLabel7.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.unitLabel7.ForeColor = System.Drawing.Color.Blue;
			this.unitLabel7.Location = new System.Drawing.Point(87, 16);
			this.unitLabel7.messageSubIndex = 0;
			this.unitLabel7.Name = "unitLabel7";
			this.unitLabel7.Preference = NewVRF.enm_Preference.enm_Language;
			this.unitLabel7.Size = new System.Drawing.Size(30, 14);
			this.unitLabel7.TabIndex = 15;
			this.unitLabel7.Text = "unitL";
			this.unitLabel6.AutoSize = true;
			this.unitLabel6.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.unitLabel6.ForeColor = System.Drawing.SystemColors.ControlText;
			this.unitLabel6.Location = new System.Drawing.Point(1, 16);
			this.unitLabel6.messageSubIndex = 0;
			this.unitLabel6.Name = "unitLabel6";
			this.unitLabel6.Preference = NewVRF.enm_Preference.enm_Language;
			this.unitLabel6.Size = new System.Drawing.Size(64, 14);
			this.unitLabel6.TabIndex = 14;
			this.unitLabel6.Text = "unitLabel6";
			this.button2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.button2.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.button2.ForeColor = System.Drawing.Color.White;
			this.button2.Location = new System.Drawing.Point(4, 422);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(99, 24);
			this.button2.TabIndex = 16;
			this.button2.Text = "button2";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(button_Click);
			this.groupBox2.BackColor = System.Drawing.Color.FromArgb(237, 241, 244);
			this.groupBox2.Controls.Add(this.nmTextBox4);
			this.groupBox2.Controls.Add(this.unitLabel5);
			this.groupBox2.Controls.Add(this.nmTextBox3);
			this.groupBox2.Controls.Add(this.unitLabel4);
			this.groupBox2.Controls.Add(this.nmTextBox2);
			this.groupBox2.Controls.Add(this.unitLabel3);
			this.groupBox2.Controls.Add(this.nmTextBox1);
			this.groupBox2.Controls.Add(this.unitLabel2);
			this.groupBox2.Controls.Add(this.unitLabel1);
			this.groupBox2.Controls.Add(this.label10);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.groupBox2.Location = new System.Drawing.Point(2, 212);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(220, 119);
			this.groupBox2.TabIndex = 7;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Model";
			this.nmTextBox4.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Integer;
			this.nmTextBox4.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
			this.nmTextBox4.CurrencyValue = 0;
			this.nmTextBox4.DecimalPlace = 0;
			this.nmTextBox4.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.nmTextBox4.isModified = false;
			this.nmTextBox4.Location = new System.Drawing.Point(130, 95);
			this.nmTextBox4.MaxLength = 5;
			this.nmTextBox4.MaxValue = new decimal(new int[4] { 0, 0, 0, 0 });
			this.nmTextBox4.MinValue = new decimal(new int[4] { 0, 0, 0, 0 });
			this.nmTextBox4.Name = "nmTextBox4";
			this.nmTextBox4.Size = new System.Drawing.Size(64, 20);
			this.nmTextBox4.TabIndex = 10;
			this.nmTextBox4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.unitLabel5.AutoSize = true;
			this.unitLabel5.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.unitLabel5.ForeColor = System.Drawing.Color.Blue;
			this.unitLabel5.Location = new System.Drawing.Point(86, 98);
			this.unitLabel5.messageSubIndex = 0;
			this.unitLabel5.Name = "unitLabel5";
			this.unitLabel5.Preference = NewVRF.enm_Preference.enm_Language;
			this.unitLabel5.Size = new System.Drawing.Size(30, 14);
			this.unitLabel5.TabIndex = 21;
			this.unitLabel5.Text = "unitL";
			this.nmTextBox3.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Integer;
			this.nmTextBox3.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
			this.nmTextBox3.CurrencyValue = 0;
			this.nmTextBox3.DecimalPlace = 0;
			this.nmTextBox3.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.nmTextBox3.isModified = false;
			this.nmTextBox3.Location = new System.Drawing.Point(130, 75);
			this.nmTextBox3.MaxLength = 5;
			this.nmTextBox3.MaxValue = new decimal(new int[4] { 0, 0, 0, 0 });
			this.nmTextBox3.MinValue = new decimal(new int[4] { 0, 0, 0, 0 });
			this.nmTextBox3.Name = "nmTextBox3";
			this.nmTextBox3.Size = new System.Drawing.Size(64, 20);
			this.nmTextBox3.TabIndex = 9;
			this.nmTextBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.unitLabel4.AutoSize = true;
			this.unitLabel4.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.unitLabel4.ForeColor = System.Drawing.Color.Blue;
			this.unitLabel4.Location = new System.Drawing.Point(86, 78);
			this.unitLabel4.messageSubIndex = 0;
			this.unitLabel4.Name = "unitLabel4";
			this.unitLabel4.Preference = NewVRF.enm_Preference.enm_Language;
			this.unitLabel4.Size = new System.Drawing.Size(30, 14);
			this.unitLabel4.TabIndex = 19;
			this.unitLabel4.Text = "unitL";
			this.nmTextBox2.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Integer;
			this.nmTextBox2.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
			this.nmTextBox2.CurrencyValue = 0;
			this.nmTextBox2.DecimalPlace = 0;
			this.nmTextBox2.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.nmTextBox2.isModified = false;
			this.nmTextBox2.Location = new System.Drawing.Point(130, 35);
			this.nmTextBox2.MaxLength = 3;
			this.nmTextBox2.MaxValue = new decimal(new int[4] { 0, 0, 0, 0 });
			this.nmTextBox2.MinValue = new decimal(new int[4] { 0, 0, 0, 0 });
			this.nmTextBox2.Name = "nmTextBox2";
			this.nmTextBox2.Size = new System.Drawing.Size(64, 20);
			this.nmTextBox2.TabIndex = 8;
			this.nmTextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.unitLabel3.AutoSize = true;
			this.unitLabel3.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.unitLabel3.ForeColor = System.Drawing.Color.Blue;
			this.unitLabel3.Location = new System.Drawing.Point(86, 38);
			this.unitLabel3.messageSubIndex = 0;
			this.unitLabel3.Name = "unitLabel3";
			this.unitLabel3.Preference = NewVRF.enm_Preference.enm_Language;
			this.unitLabel3.Size = new System.Drawing.Size(30, 14);
			this.unitLabel3.TabIndex = 17;
			this.unitLabel3.Text = "unitL";
			this.nmTextBox1.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
			this.nmTextBox1.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
			this.nmTextBox1.CurrencyValue = 0;
			this.nmTextBox1.DecimalPlace = 1;
			this.nmTextBox1.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.nmTextBox1.isModified = false;
			this.nmTextBox1.Location = new System.Drawing.Point(130, 13);
			this.nmTextBox1.MaxLength = 5;
			this.nmTextBox1.MaxValue = new decimal(new int[4] { 0, 0, 0, 0 });
			this.nmTextBox1.MinValue = new decimal(new int[4] { 0, 0, 0, 0 });
			this.nmTextBox1.Name = "nmTextBox1";
			this.nmTextBox1.Size = new System.Drawing.Size(64, 20);
			this.nmTextBox1.TabIndex = 7;
			this.nmTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.unitLabel2.AutoSize = true;
			this.unitLabel2.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.unitLabel2.ForeColor = System.Drawing.Color.Blue;
			this.unitLabel2.Location = new System.Drawing.Point(87, 16);
			this.unitLabel2.messageSubIndex = 0;
			this.unitLabel2.Name = "unitLabel2";
			this.unitLabel2.Preference = NewVRF.enm_Preference.enm_Language;
			this.unitLabel2.Size = new System.Drawing.Size(30, 14);
			this.unitLabel2.TabIndex = 15;
			this.unitLabel2.Text = "unitL";
			this.unitLabel1.AutoSize = true;
			this.unitLabel1.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.unitLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.unitLabel1.Location = new System.Drawing.Point(1, 16);
			this.unitLabel1.messageSubIndex = 0;
			this.unitLabel1.Name = "unitLabel1";
			this.unitLabel1.Preference = NewVRF.enm_Preference.enm_IndoorCondition;
			this.unitLabel1.Size = new System.Drawing.Size(64, 14);
			this.unitLabel1.TabIndex = 14;
			this.unitLabel1.Text = "unitLabel1";
			this.label10.AutoSize = true;
			this.label10.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label10.Location = new System.Drawing.Point(3, 98);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(39, 14);
			this.label10.TabIndex = 13;
			this.label10.Text = "home";
			this.label9.AutoSize = true;
			this.label9.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label9.Location = new System.Drawing.Point(4, 78);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(39, 14);
			this.label9.TabIndex = 10;
			this.label9.Text = "home";
			this.label8.AutoSize = true;
			this.label8.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label8.Location = new System.Drawing.Point(3, 57);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(39, 14);
			this.label8.TabIndex = 9;
			this.label8.Text = "home";
			this.txt_Address.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.txt_Address.Location = new System.Drawing.Point(90, 22);
			this.txt_Address.MaxLength = 20;
			this.txt_Address.Name = "txt_Address";
			this.txt_Address.Size = new System.Drawing.Size(134, 20);
			this.txt_Address.TabIndex = 1;
			this.txt_Name.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.txt_Name.Location = new System.Drawing.Point(90, 0);
			this.txt_Name.MaxLength = 20;
			this.txt_Name.Name = "txt_Name";
			this.txt_Name.Size = new System.Drawing.Size(134, 20);
			this.txt_Name.TabIndex = 0;
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label3.Location = new System.Drawing.Point(4, 23);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(39, 14);
			this.label3.TabIndex = 21;
			this.label3.Text = "home";
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label2.Location = new System.Drawing.Point(4, 4);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(39, 14);
			this.label2.TabIndex = 20;
			this.label2.Text = "home";
			this.groupBox1.BackColor = System.Drawing.Color.FromArgb(237, 241, 244);
			this.groupBox1.Controls.Add(this.combModel);
			this.groupBox1.Controls.Add(this.checkBox1);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.combType);
			this.groupBox1.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.groupBox1.Location = new System.Drawing.Point(2, 46);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(220, 141);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Model";
			this.combModel.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.combModel.FormattingEnabled = true;
			this.combModel.Location = new System.Drawing.Point(7, 85);
			this.combModel.Name = "combModel";
			this.combModel.Size = new System.Drawing.Size(189, 22);
			this.combModel.TabIndex = 12;
			this.combModel.SelectedIndexChanged += new System.EventHandler(combModel_SelectedIndexChanged);
			this.checkBox1.AutoSize = true;
			this.checkBox1.Location = new System.Drawing.Point(7, 18);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(15, 14);
			this.checkBox1.TabIndex = 11;
			this.checkBox1.UseVisualStyleBackColor = true;
			this.checkBox1.CheckedChanged += new System.EventHandler(checkBox1_CheckedChanged);
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label5.Location = new System.Drawing.Point(4, 70);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(39, 14);
			this.label5.TabIndex = 10;
			this.label5.Text = "home";
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label4.Location = new System.Drawing.Point(3, 32);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(39, 14);
			this.label4.TabIndex = 9;
			this.label4.Text = "home";
			this.combType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combType.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.combType.FormattingEnabled = true;
			this.combType.Location = new System.Drawing.Point(6, 48);
			this.combType.Name = "combType";
			this.combType.Size = new System.Drawing.Size(189, 22);
			this.combType.TabIndex = 4;
			this.label7.AutoSize = true;
			this.label7.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label7.Location = new System.Drawing.Point(4, 197);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(39, 14);
			this.label7.TabIndex = 29;
			this.label7.Text = "home";
			this.groupBox4.BackColor = System.Drawing.Color.FromArgb(237, 241, 244);
			this.groupBox4.Controls.Add(this.nmTextBox5);
			this.groupBox4.Controls.Add(this.nmTextBox6);
			this.groupBox4.Font = new System.Drawing.Font("Arial", 8.25f);
			this.groupBox4.Location = new System.Drawing.Point(2, 410);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(220, 32);
			this.groupBox4.TabIndex = 30;
			this.groupBox4.TabStop = false;
			this.groupBox4.Visible = false;
			this.nmTextBox5.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Integer;
			this.nmTextBox5.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
			this.nmTextBox5.CurrencyValue = 0;
			this.nmTextBox5.DecimalPlace = 0;
			this.nmTextBox5.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.nmTextBox5.isModified = false;
			this.nmTextBox5.Location = new System.Drawing.Point(131, 9);
			this.nmTextBox5.MaxLength = 3;
			this.nmTextBox5.MaxValue = new decimal(new int[4] { 0, 0, 0, 0 });
			this.nmTextBox5.MinValue = new decimal(new int[4] { 0, 0, 0, 0 });
			this.nmTextBox5.Name = "nmTextBox5";
			this.nmTextBox5.Size = new System.Drawing.Size(64, 20);
			this.nmTextBox5.TabIndex = 14;
			this.nmTextBox5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nmTextBox6.CheckedKind = NewVRF.CustomTool.NmTextBox.InputCheckedKind.Decimal;
			this.nmTextBox6.CheckedTiming = NewVRF.CustomTool.NmTextBox.InputCheckedTiming.Validating;
			this.nmTextBox6.CurrencyValue = 0;
			this.nmTextBox6.DecimalPlace = 1;
			this.nmTextBox6.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.nmTextBox6.isModified = false;
			this.nmTextBox6.Location = new System.Drawing.Point(10, 9);
			this.nmTextBox6.MaxLength = 5;
			this.nmTextBox6.MaxValue = new decimal(new int[4] { 0, 0, 0, 0 });
			this.nmTextBox6.MinValue = new decimal(new int[4] { 0, 0, 0, 0 });
			this.nmTextBox6.Name = "nmTextBox6";
			this.nmTextBox6.Size = new System.Drawing.Size(64, 20);
			this.nmTextBox6.TabIndex = 13;
			this.nmTextBox6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(197, 211, 221);
			base.ClientSize = new System.Drawing.Size(228, 452);
			base.Controls.Add(this.groupBox4);
			base.Controls.Add(this.button3);
			base.Controls.Add(this.button2);
			base.Controls.Add(this.label7);
			base.Controls.Add(this.groupBox3);
			base.Controls.Add(this.groupBox2);
			base.Controls.Add(this.txt_Address);
			base.Controls.Add(this.txt_Name);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.groupBox1);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "Future_New_Form";
			this.Text = "input new indoor";
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
