/*
 * Decides which piping, room and outdoor-branch controls on the outdoor-unit form are shown,
 * styled or prefilled, and checks an imported row against the form's current selections. The
 * display methods read "Mode" from the first row of Utils._dtPrefernce. When it is 1, they ask
 * SimpleSetting_Class whether display items 8 and 4 are enabled and hide the matching controls if
 * not. Import_Check_Load fills and replays the combo selections so that Check_NumericTextBox can
 * compare the loaded form with the saved outdoor and indoor rows, adding each failure as a row of
 * gdt_ImptErr. Many branches depend on gi_SmMLFlag being 2 or 3 and on the counts gi_connectNos
 * and gi_MxIndooNos.
 */
using NewVRF.CustomTool;
using NewVRF.Modure;
using Utils = NewVRF.Utils;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NewVRF;
using NewVRF.ClsSTC_GLB;

namespace VRF_ML
{
	public partial class ML_Outdoor_New_Form : Form
	{
		/// <summary>
		/// When Mode is 1, hands the cooling, heating and airflow group boxes to
		/// SimpleSetting_Class, applies its outdoor display setting 3, and then runs the piping and
		/// room hiding. Both of those helpers test Mode again themselves, so they behave the same
		/// when called on their own.
		/// </summary>
		private void Control_DisplayItem()
		{
			// Indexing Rows[0] requires the preference table to hold at least one row, or this
			// line throws.
			if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 1)
			{
				SimpleSetting_Class simpleSetting_Class = new SimpleSetting_Class();
				simpleSetting_Class.GropBox_Cooling = this.groupBox2;
				simpleSetting_Class.GropBox_Heating = this.groupBox5;
				simpleSetting_Class.GropBox_Airflow = this.groupBox3;
				// The room slot gets a new GroupBox that is never added to the form, so anything
				// applied to it stays invisible.
				simpleSetting_Class.GropBox_Room = new GroupBox();
				simpleSetting_Class.Control_OutdoorDisplayItem(3);
				this.Cntrol_PipingItem();
				this.Cntrol_RoomItem();
			}
		}
		private void Cntrol_PipingItem()
		{
			if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 1)
			{
				SimpleSetting_Class simpleSetting_Class = new SimpleSetting_Class();
				bool pipingEnabled = simpleSetting_Class.Enable_displayItem(8);
				if (!pipingEnabled)
				{
					// pipingEnabled is false in this branch, so items are only ever hidden here and never
					// re-shown.
					this.panel_total_pipe_len.Visible = pipingEnabled;
					// Indoor slots run from 101 to 100 + gi_MxIndooNos. Each slot hides its length
					// label, diameter label, one numeric box and one group box.
					int unitSlot = 101;
					while (unitSlot < 101 + this.gi_MxIndooNos)
					{
						this.UnitLabel_lng(unitSlot).Visible = pipingEnabled;
						this.Label_Dia(unitSlot).Visible = pipingEnabled;
						// The numeric box index is 6 for slot 101, 8 for 102 and 14 for 105. Slot
						// 106 would give 16 by the formula but is redirected to 17. Slot 107 gives
						// 18 again, because only 106 is special-cased.
						int index = (unitSlot - 101) * 2 + 6;
						if (unitSlot == 106)
						{
							index = 17;
						}
						this.NumericTextBox(index).Visible = pipingEnabled;
						// The group box index is slot minus 95, so 101 gives 6 and 105 gives 10,
						// while slot 106 is again redirected to 17.
						index = unitSlot - 101 + 6;
						if (unitSlot == 106)
						{
							index = 17;
						}
						this.Grbox(index).Visible = pipingEnabled;
						unitSlot++;
					}
					this.pictureBox7.Visible = pipingEnabled;
					// These outdoor-branch controls are hidden with a literal false.
					// OutdoorPP_Visible(false, "") also clears boxes 19 and 20 and hides their
					// labels.
					this.UnitLabel(8).Visible = false;
					this.nmTextBox16.Visible = false;
					this.lbl_OutdrPP.Visible = false;
					this.button10.Visible = false;
					this.Grbox(18).Visible = false;
					this.OutdoorPP_Visible(false, "");
				}
			}
		}
		private void Cntrol_RoomItem()
		{
			if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 1)
			{
				SimpleSetting_Class simpleSetting_Class = new SimpleSetting_Class();
				bool roomEnabled = simpleSetting_Class.Enable_displayItem(4);
				if (!roomEnabled)
				{
					for (int i = 0; i < this.gi_MxIndooNos; i++)
					{
						// Room buttons are numbered from 4, so indoor i maps to button i + 4.
						this.RoomButtn(i + 4).Visible = roomEnabled;
					}
				}
			}
		}
		/// <summary>
		/// When gi_SmMLFlag is 2 or 3, boxes 16, 19 and 20 and every indoor pipe box become
		/// borderless and read-only, each set with a fixed tint. Otherwise they are all white, have
		/// a 3D border and are editable.
		/// </summary>
		private void NumericTextBoxColor()
		{
			BorderStyle borderStyle = BorderStyle.Fixed3D;
			Color backColor = Color.White;
			Color backColor2 = Color.White;
			bool readOnly = false;
			if (this.gi_SmMLFlag == 2 || this.gi_SmMLFlag == 3)
			{
				backColor = Color.FromArgb(203, 208, 226);
				backColor2 = Color.FromArgb(233, 240, 248);
				borderStyle = BorderStyle.None;
				readOnly = true;
			}
			this.NumericTextBox(16).BackColor = backColor;
			this.NumericTextBox(16).BorderStyle = borderStyle;
			this.NumericTextBox(16).ReadOnly = readOnly;
			this.NumericTextBox(19).BackColor = backColor;
			this.NumericTextBox(19).BorderStyle = borderStyle;
			this.NumericTextBox(19).ReadOnly = readOnly;
			this.NumericTextBox(20).BackColor = backColor;
			this.NumericTextBox(20).BorderStyle = borderStyle;
			this.NumericTextBox(20).ReadOnly = readOnly;
			// Indoor i uses boxes 6+2i and 7+2i, shifted by one from the sixth indoor onward. For
			// example, i=4 uses 14/15 and i=5 uses 17/18, which skips 16, the branch pipe box
			// styled above.
			int indexShift = 0;
			for (int i = 0; i < this.gi_MxIndooNos; i++)
			{
				if (i > 4)
				{
					indexShift = 1;
				}
				this.NumericTextBox(7 + 2 * i + indexShift).BackColor = backColor2;
				this.NumericTextBox(7 + 2 * i + indexShift).BorderStyle = borderStyle;
				this.NumericTextBox(7 + 2 * i + indexShift).ReadOnly = readOnly;
				this.NumericTextBox(6 + 2 * i + indexShift).BackColor = backColor2;
				this.NumericTextBox(6 + 2 * i + indexShift).BorderStyle = borderStyle;
				this.NumericTextBox(6 + 2 * i + indexShift).ReadOnly = readOnly;
			}
		}
		/// <summary>
		/// When showing, boxes 19 and 20 get ps_OtBPLength only if they are empty, so values
		/// already typed are kept. When hiding, both boxes are cleared before their labels are
		/// toggled.
		/// </summary>
		private void OutdoorPP_Visible(bool pb_Vsbl, string ps_OtBPLength)
		{
			if (pb_Vsbl)
			{
				if (this.NumericTextBox(19).Text == "")
				{
					this.NumericTextBox(19).Text = ps_OtBPLength;
				}
				if (this.NumericTextBox(20).Text == "")
				{
					this.NumericTextBox(20).Text = ps_OtBPLength;
				}
			}
			else
			{
				this.NumericTextBox(19).Text = "";
				this.NumericTextBox(20).Text = "";
			}
			this.UnitLabel(13).Visible = pb_Vsbl;
			this.UnitLabel(14).Visible = pb_Vsbl;
			this.NumericTextBox(19).Visible = pb_Vsbl;
			this.NumericTextBox(20).Visible = pb_Vsbl;
			this.lbl_OutdrPP_a.Visible = pb_Vsbl;
			this.lbl_OutdrPP_b.Visible = pb_Vsbl;
			this.lbl_OutdrName_b.Visible = pb_Vsbl;
			this.pictureBox8.Visible = pb_Vsbl;
			// For flag 2 or 3 with 4 or more connected units, the outdoor name label and picture
			// are forced visible even when pb_Vsbl is false. This must come after the toggles
			// above so that it overrides them.
			if (this.gi_SmMLFlag == 2 || this.gi_SmMLFlag == 3)
			{
				if (this.gi_connectNos >= 4)
				{
					this.lbl_OutdrName_b.Visible = true;
					this.pictureBox8.Visible = true;
				}
			}
			// This Mode check runs last so that hiding button10 and group box 18 wins over
			// anything set earlier.
			if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 1)
			{
				SimpleSetting_Class simpleSetting_Class = new SimpleSetting_Class();
				if (!simpleSetting_Class.Enable_displayItem(8))
				{
					this.button10.Visible = false;
					this.Grbox(18).Visible = false;
				}
			}
		}
		/// <summary>
		/// Does nothing unless get_IndrDefaultByOutrType returns true. Connected slots (i &lt;
		/// gi_connectNos) get the default length and height. Unconnected slots get an empty length
		/// and the middle radio button, with height forced to "0" and disabled.
		/// </summary>
		private void Set_SmML_PPDefault()
		{
			string pipeLength = "";
			string heightDiff = "";
			string branchPipeLength = "";
			int heightKind = 1;
			if (this.get_IndrDefaultByOutrType(out pipeLength, out heightDiff, out heightKind, out branchPipeLength))
			{
				for (int i = 0; i < this.gi_MxIndooNos; i++)
				{
					int boxShift = 0;
					if (i > 4)
					{
						boxShift = 1;
					}
					if (i < this.gi_connectNos)
					{
						this.NumericTextBox(6 + 2 * i + boxShift).Text = pipeLength;
						this.NumericTextBox(7 + 2 * i + boxShift).Text = heightDiff;
						this.NumericTextBox(7 + 2 * i + boxShift).Enabled = true;
						// heightKind 1 checks the first radio button of the slot and 3 checks the
						// third. Any other value checks the middle one, forcing height to "0" and
						// disabling its box.
						if (heightKind == 1)
						{
							// Each indoor owns three radio buttons, so indoor 0 uses 1–3 and
							// indoor 1 uses 4–6.
							this.RadioButton(1 + 3 * i).Checked = true;
						}
						else
						{
							if (heightKind == 3)
							{
								this.RadioButton(3 + 3 * i).Checked = true;
							}
							else
							{
								this.RadioButton(2 + 3 * i).Checked = true;
								this.NumericTextBox(7 + 2 * i + boxShift).Text = "0";
								this.NumericTextBox(7 + 2 * i + boxShift).Enabled = false;
							}
						}
					}
					else
					{
						this.NumericTextBox(6 + 2 * i + boxShift).Text = "";
						this.RadioButton(2 + 3 * i).Checked = true;
						this.NumericTextBox(7 + 2 * i + boxShift).Text = "0";
						this.NumericTextBox(7 + 2 * i + boxShift).Enabled = false;
					}
				}
				this.NumericTextBox(16).Text = branchPipeLength;
				// Boxes 19 and 20 get the branch length only with 4 or more connected units, the
				// same threshold at which OutdoorPP_Visible keeps the outdoor name label shown.
				if (this.gi_connectNos < 4)
				{
					this.NumericTextBox(19).Text = "";
					this.NumericTextBox(20).Text = "";
				}
				else
				{
					this.NumericTextBox(19).Text = branchPipeLength;
					this.NumericTextBox(20).Text = branchPipeLength;
				}
			}
		}
		/// <summary>
		/// Returns 0.0 unless gi_SmMLFlag is 2 or 3 and a pipe item is selected. With no model
		/// selected, an empty model string is passed to the data layer.
		/// </summary>
		private double Get_PipeLength_Limit(int pi_kind)
		{
			double result = 0.0;
			string model = "";
			if (this.gi_SmMLFlag == 2 || this.gi_SmMLFlag == 3)
			{
				if (this.combModel.SelectedIndex >= 0)
				{
					model = ((DataRowView)this.combModel.SelectedItem)["ValueMember"].ToString();
				}
				if (this.combPipe.SelectedIndex >= 0)
				{
					int pi_rsv = STC_GLB.Cnvrt_int(0, ((DataRowView)this.combPipe.SelectedItem)["ValueMember"].ToString());
					result = this.dataAccess.Get_PipeLength_Limit(pi_kind, Utils._Series, model, pi_rsv);
				}
			}
			return result;
		}
		/// <summary>
		/// The order matters. Boxes are formatted, the type combo is filled for the current series,
		/// and the form is displayed. The type and model handlers are then called directly so that
		/// their dependent updates run before modified data and the total pipe length are applied.
		/// </summary>
		public void Import_Check_Load()
		{
			DataAccessIF_Class dataAccessIF_Class = new DataAccessIF_Class();
			this.NumericTextBoxFormat();
			string[] model = new string[]
			{
				Utils._Series
			};
			dataAccessIF_Class.Make_CombBox_DidtZone(this.combType, 4, model, Array.Empty<int>());
			this.disp_NewOutdoor(this.gi_Mode);
			this.combType_SelectedIndexChanged(this.combType, null);
			this.combModel_SelectedIndexChanged(this.combModel, null);
			this.set_modifyData();
			this.disp_totalPipelength();
		}
		/// <summary>
		/// gdt_ImptErr is rebuilt on every call, discarding entries from previous rows. Checks do
		/// not stop at the first failure, so one row can collect several entries, and the result is
		/// false if any check fails.
		/// </summary>
		public bool Check_NumericTextBox(int pi_rowIndx)
		{
			bool result = true;
			int boxNo = 0;
			this.gdt_ImptErr = this.Make_Import_ErrTbl();
			string val;
			for (int i = 0; i < 5; i++)
			{
				boxNo = i + 1;
				// Boxes 1, 2, 3 and 5 are validated and box 4 is skipped. A failure records kind 1
				// with the box number and the value InputCheck returns.
				if (boxNo != 4 && !this.NumericTextBox(boxNo).InputCheck(out val))
				{
					result = false;
					this.set_ImportCheck_Error(pi_rowIndx, 0, boxNo, 1, val);
				}
			}
			if (this.combModel.SelectedItem == null)
			{
				result = false;
				this.set_ImportCheck_Error(pi_rowIndx, 0, 0, 2, "SelectedItem = Null");
			}
			else
			{
				// The saved Outdr_Model and the combo's ValueMember are compared as integers.
				int savedModel = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Model"].ToString());
				int selectedModel = STC_GLB.Cnvrt_int(0, ((DataRowView)this.combModel.SelectedItem)["ValueMember"].ToString());
				if (savedModel != selectedModel)
				{
					result = false;
					this.set_ImportCheck_Error(pi_rowIndx, 0, 0, 2, "No match");
				}
			}
			// Indoor rows are visited in CnectOrder, and that value also selects which type and
			// model combo to read.
			DataView dataView = new DataView(this.gdt_Indoor);
			dataView.Sort = "CnectOrder";
			foreach (DataRowView dataRowView in dataView)
			{
				int indx = STC_GLB.Cnvrt_int(0, dataRowView["CnectOrder"].ToString());
				if (this.IndrTypecombBox(indx).SelectedItem == null)
				{
					result = false;
					this.set_ImportCheck_Error(pi_rowIndx, 1, indx, 1, "SelectedItem = Null");
				}
				else
				{
					int savedId = STC_GLB.Cnvrt_int(0, dataRowView["INDR_Type"].ToString());
					int selectedId = STC_GLB.Cnvrt_int(0, ((DataRowView)this.IndrTypecombBox(indx).SelectedItem)["ValueMember"].ToString());
					if (savedId != selectedId)
					{
						result = false;
						this.set_ImportCheck_Error(pi_rowIndx, 1, indx, 1, "No match");
					}
				}
				if (this.IndrModelcombBox(indx).SelectedItem == null)
				{
					result = false;
					this.set_ImportCheck_Error(pi_rowIndx, 1, indx, 2, "SelectedItem = Null");
				}
				else
				{
					int savedId = STC_GLB.Cnvrt_int(0, dataRowView["INDR_Model"].ToString());
					int selectedId = STC_GLB.Cnvrt_int(0, ((DataRowView)this.IndrModelcombBox(indx).SelectedItem)["ValueMember"].ToString());
					if (savedId != selectedId)
					{
						result = false;
						this.set_ImportCheck_Error(pi_rowIndx, 1, indx, 2, "No match");
					}
				}
			}
			double totalLimit = STC_GLB.Cnvrt_Double(this.g_dtOutrMS.Rows[0]["Lmt_PipeLength_Total"].ToString());
			if (this.gi_SmMLFlag == 2 || this.gi_SmMLFlag == 3)
			{
				totalLimit = this.Get_PipeLength_Limit(0);
			}
			// The minimum-length check runs only when the total is within its limit, so a row
			// reports at most one of the two.
			if (this.gd_TtlPPLength > totalLimit)
			{
				result = false;
				this.set_ImportCheck_Error(pi_rowIndx, 0, 0, 0, "Total PipeLength NG");
			}
			else
			{
				double minLength = STC_GLB.Cnvrt_Double(this.g_dtOutrMS.Rows[0]["Lmt_PipeLength_Min"].ToString());
				if (this.gd_TtlPPLength < minLength)
				{
					result = false;
					this.set_ImportCheck_Error(pi_rowIndx, 0, 0, 0, "Min. PipeLength NG");
				}
			}
			double heightLimit = STC_GLB.Cnvrt_Double(this.g_dtOutrMS.Rows[0]["Lmt_PipeHL"].ToString());
			// A height limit of 0 skips the height check entirely.
			if (heightLimit != 0.0)
			{
				double maxHiLowDiff = this.get_maxHiLowDiff();
				if (heightLimit < maxHiLowDiff)
				{
					result = false;
					this.set_ImportCheck_Error(pi_rowIndx, 0, 0, 0, " Pipe height diff. NG");
				}
			}
			if (this.gi_SmMLFlag == 2 || this.gi_SmMLFlag == 3)
			{
				double diffLimit = STC_GLB.Cnvrt_Double(this.g_dtOutrMS.Rows[0]["Lmt_PipeLength_Diff"].ToString());
				// Every pair is visited in both orders, so a pair over diffLimit adds the entry
				// twice. For example, lengths 10 and 25 with a limit of 10 differ by 15 and fail.
				for (int i = 0; i < this.gi_connectNos; i++)
				{
					// This uses the same index scheme as the pipe-length boxes, with the text
					// converted by unitConverter before comparison.
					double branchLength = this.unitConverter.CnvertStdLemgth(this.NumericTextBox(6 + 2 * i + ((i > 4) ? 1 : 0)).Text);
					for (int j = 0; j < this.gi_connectNos; j++)
					{
						double otherLength = this.unitConverter.CnvertStdLemgth(this.NumericTextBox(6 + 2 * j + ((j > 4) ? 1 : 0)).Text);
						if (Math.Abs(branchLength - otherLength) > diffLimit)
						{
							result = false;
							this.set_ImportCheck_Error(pi_rowIndx, 0, 0, 0, " Pipe Lenth between Branch NG");
						}
					}
				}
			}
			// The simulation's combination number is stored in gi_CombinationNo before the chained
			// checks. Each later check runs only if the earlier one passed, so at most one of
			// these three errors is recorded.
			int combinationNo = this.AllIndor_simulation();
			this.gi_CombinationNo = combinationNo;
			if (!this.check_ConnectionPattern_NG(combinationNo))
			{
				result = false;
				this.set_ImportCheck_Error(pi_rowIndx, 0, 0, 0, "ConnectionPattern_NG");
			}
			else
			{
				if (!this.check_NGCombination(combinationNo))
				{
					result = false;
					this.set_ImportCheck_Error(pi_rowIndx, 0, 0, 0, "NGCombination");
				}
				else
				{
					string ngIndoorName;
					if (!this.check_NG_Indr_NoCnct_Outdr(out ngIndoorName))
					{
						result = false;
						this.set_ImportCheck_Error(pi_rowIndx, 0, 0, 0, "NG_Indr_NoCnct_Outdr");
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Appends one error row, so gdt_ImptErr must already have been built by
		/// Make_Import_ErrTbl. Check_NumericTextBox passes Unit 0 for outdoor-level checks and 1
		/// for per-indoor checks.
		/// </summary>
		private void set_ImportCheck_Error(int pi_rowIndx, int pi_Unit, int pi_Order, int pi_Kind, string pe_ErrMsg)
		{
			DataRow errorRow = this.gdt_ImptErr.NewRow();
			errorRow["RowIndx"] = pi_rowIndx;
			errorRow["Unit"] = pi_Unit;
			errorRow["Idx"] = pi_Order;
			errorRow["Kind"] = pi_Kind;
			errorRow["ErrMsg"] = pe_ErrMsg;
			this.gdt_ImptErr.Rows.Add(errorRow);
		}
		/// <summary>
		/// Builds the empty table whose five columns set_ImportCheck_Error fills.
		/// </summary>
		public DataTable Make_Import_ErrTbl()
		{
			DataTable errorTable = new DataTable();
			errorTable.Columns.Add("RowIndx", typeof(int));
			errorTable.Columns.Add("Unit", typeof(int));
			errorTable.Columns.Add("Idx", typeof(int));
			errorTable.Columns.Add("Kind", typeof(int));
			errorTable.Columns.Add("ErrMsg", typeof(string));
			return errorTable;
		}
		/// <summary>
		/// Group box 18 is shown only when combPipe's data table has two or more rows. A null data
		/// source leaves its visibility unchanged.
		/// </summary>
		private void CombPipe_Visible()
		{
			if (this.gi_SmMLFlag == 2 || this.gi_SmMLFlag == 3)
			{
				DataTable pipeChoices = (DataTable)this.combPipe.DataSource;
				if (pipeChoices != null)
				{
					if (pipeChoices.Rows.Count < 2)
					{
						this.Grbox(18).Visible = false;
					}
					else
					{
						this.Grbox(18).Visible = true;
					}
				}
			}
		}
		/// <summary>
		/// The MCA group box is shown only when gi_SmMLFlag is 6 and Make_CombBox_MCALimit reports
		/// at least one entry.
		/// </summary>
		private void Make_CombMCA(int pi_OutDR_Model)
		{
			if (this.gi_SmMLFlag != 6)
			{
				this.Grbox(19).Visible = false;
				return;
			}
			int mcaCount = this.dataAccessIf.Make_CombBox_MCALimit(this.combMCA, pi_OutDR_Model);
			if (0 < mcaCount)
			{
				this.Grbox(19).Visible = true;
				return;
			}
			this.Grbox(19).Visible = false;
		}
		/// <summary>
		/// With gi_Mode 1, a changed outdoor type since load deletes this outdoor's connected
		/// network detail and returns without touching indoor rows. Otherwise, each indoor row of
		/// this outdoor is passed to Treat_NoNieworkGroupIndoor.
		/// </summary>
		private void Reset_NetworkDetail()
		{
			if (this.gi_Mode == 1)
			{
				int currentOutdrType = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Type"].ToString());
				if (this.gi_LdOutdr_Type != currentOutdrType)
				{
					this.dataAccess.Delete_ConectedNetworkDetail(Utils._dtRowOutdoor["Outdr_Index"].ToString());
					return;
				}
				// The Outdr_Index value is formatted straight into the Select filter expression.
				DataRow[] indoorRows = Utils._dstIndoor.Tables[0].Select(string.Format("Outdr_Index = {0}", Utils._dtRowOutdoor["Outdr_Index"].ToString()));
				for (int i = 0; i < indoorRows.Length; i++)
				{
					DataRow row = indoorRows[i];
					this.dataAccess.Treat_NoNieworkGroupIndoor(row);
				}
			}
		}
		private void Disp_Refrigerant()
		{
			// With no type selected, gs_Refrigerant and the label keep their previous values.
			if (this.combType.SelectedItem != null)
			{
				string pi_KeyVal = ((DataRowView)this.combType.SelectedItem)["ValueMember"].ToString();
				this.gs_Refrigerant = this.dataAccess.Get_OutdoorType_Refrigerant(pi_KeyVal);
				this.lbl_Refrigerant.Text = this.gs_Refrigerant;
			}
		}
		/// <summary>
		/// Recomputes only while the MCA combo is visible. The simulation's return value is not
		/// used here, and reset_AllSimCapa then runs on the updated state.
		/// </summary>
		private void combMCA_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBox comboBox = (ComboBox)sender;
			if (comboBox.Visible)
			{
				this.AllIndor_simulation();
				this.reset_AllSimCapa();
			}
		}
		private DataTable Get_Checked_Indoor4PatterNo()
		{
			// Copy followed by Clear keeps gdt_Indoor's columns with no rows.
			DataTable checkedIndoors = this.gdt_Indoor.Copy();
			checkedIndoors.Clear();
			for (int i = 0; i < this.gi_MxIndooNos; i++)
			{
				// A row is added only for checked indoors whose type and model combos both have a
				// selection. INDR_Index stores the zero-based i, while the controls are numbered i
				// + 1.
				if (this.chkBox(i + 1).Checked)
				{
					ComboBox comboBox = this.IndrModelcombBox(i + 1);
					if (comboBox.SelectedItem != null)
					{
						string modelText = ((DataRowView)comboBox.SelectedItem)["ValueMember"].ToString();
						int modelId = STC_GLB.Cnvrt_int(0, modelText);
						ComboBox comboBox2 = this.IndrTypecombBox(i + 1);
						if (comboBox2.SelectedItem != null)
						{
							string typeText = ((DataRowView)comboBox2.SelectedItem)["ValueMember"].ToString();
							int indoorTypeId = STC_GLB.Cnvrt_int(0, typeText);
							DataRow indoorRow = checkedIndoors.NewRow();
							indoorRow["INDR_Index"] = i;
							indoorRow["Series"] = Utils._Series;
							indoorRow["INDR_UName"] = this.textBox_Name(i + 1).Text;
							indoorRow["INDR_Comment"] = this.textBox_comment(i + 1).Text;
							indoorRow["INDR_Type"] = indoorTypeId;
							indoorRow["INDR_Model"] = modelId;
							checkedIndoors.Rows.Add(indoorRow);
						}
					}
				}
			}
			return checkedIndoors;
		}
		/// <summary>
		/// Disposes the components container when disposing, then defers to the base Form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
