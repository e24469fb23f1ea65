/*
 * Handles the outdoor-unit part of the multi-connection form: picking an outdoor type, then an
 * outdoor model, then filling the indoor slots, and checking the slots against database rules.
 * Choosing a type runs make_ModelComb, which sets gi_SmMLFlag and gi_V3Flag and fills combModel.
 * Choosing a model sets gi_connectNos and then builds the indoor slots, pipe-size choices,
 * pictures and outdoor spec. Most branches depend on gi_SmMLFlag: values 2 and 3 turn on the
 * pipe-size group and the branch-pipe boxes, and 3, 5 and 6 hide the cooling controls. g_initFlg
 * suppresses resets and defaulting while saved data is being loaded.
 */
using NewVRF;
using NewVRF.ClsSTC_GLB;
using NewVRF.CustomTool;
using NewVRF.Modure;
using Utils = NewVRF.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VRF_ML.Properties;

namespace VRF_ML {
	public partial class ML_Outdoor_New_Form : Form {
		/// <summary>
		/// Returns the spread between the highest and lowest height of the counted indoor rows.
		/// Radio button 1+3i means above (+height), 3+3i means below (−height) and 2+3i means level
		/// (0). Example: heights +3, 0 and −2 give max 3 and min −2, so the result is 5. If no row
		/// is counted, the start values stay in place and the result is |−1000 − 1000| = 2000.
		/// </summary>
		private double get_maxHiLowDiff() {
			double maxHeight = -1000.0;
			double minHeight = 1000.0;
			for (int i = 0; i < this.gi_MxIndooNos; i++) {
				// The height box is 7+2i, plus 1 from the sixth row on. For example, row i=4 uses
				// box 15 and row i=5 uses box 18, so number 16 is skipped and left for the first
				// branch-pipe box.
				int boxOffset = 0;
				if (i > 4) {
					boxOffset = 1;
				}
				bool rowCounted = false;
				// In normal mode only rows whose group box is visible count; in import mode every
				// row up to gi_MxIndooNos counts.
				if (this.gi_ImportMode == 0) {
					if (this.Grbox(i + 11).Visible) {
						rowCounted = true;
					}
				} else {
					rowCounted = true;
				}
				if (rowCounted) {
					ComboBox comboBox = this.IndrModelcombBox(i + 1);
					if (comboBox.SelectedItem != null) {
						string modelValue = ((DataRowView)comboBox.SelectedItem)["ValueMember"].ToString();
						// Rows with no model or a model value of 0 or less add nothing, and
						// neither do rows with no radio button checked.
						if (STC_GLB.Cnvrt_int(0, modelValue) > 0) {
							double rowHeight = 0.0;
							for (int j = 0; j < 3; j++) {
								if (this.RadioButton(j + 1 + 3 * i).Checked) {
									if (j == 0) {
										rowHeight = this.uc.CnvertStdLemgth(this.NumericTextBox(7 + 2 * i + boxOffset).Text);
									} else if (j == 2) {
										rowHeight = -1.0 * this.uc.CnvertStdLemgth(this.NumericTextBox(7 + 2 * i + boxOffset).Text);
									} else {
										rowHeight = 0.0;
									}
									if (maxHeight < rowHeight) {
										maxHeight = rowHeight;
									}
									if (minHeight > rowHeight) {
										minHeight = rowHeight;
									}
								}
							}
						}
					}
				}
			}
			return Math.Abs(maxHeight - minHeight);
		}

		/// <summary>
		/// Returns false when the combination number is 0, or when the ML combination row for the
		/// selected outdoor model has Combination_NG equal to "1". It returns true in every other
		/// case, including a null or empty table.
		/// </summary>
		private bool check_ConnectionPattern_NG(int wi_CombinationNo) {
			bool result = true;
			if (wi_CombinationNo == 0) {
				result = false;
			} else {
				string outdoorModel = ((DataRowView)this.combModel.SelectedItem)["ValueMember"].ToString();
				DataTable ml_Combination = STC_GLB.mgo_Dba.get_ML_Combination(outdoorModel, wi_CombinationNo);
				if (ml_Combination != null && ml_Combination.Rows.Count > 0 && ml_Combination.Rows[0]["Combination_NG"].ToString() == "1") {
					result = false;
				}
			}
			return result;
		}

		/// <summary>
		/// Returns false if the indoor models now chosen match any forbidden row for this series,
		/// outdoor model and combination. The match ignores the order of the slots: both lists are
		/// sorted before they are compared.
		/// </summary>
		private bool check_NGCombination(int pi_CombinationNo) {
			bool result = true;
			string outdrModel = ((DataRowView)this.combModel.SelectedItem)["ValueMember"].ToString();
			DataTable m_Connectin_NG = STC_GLB.mgo_Dba.get_M_Connectin_NG(Utils._Series, outdrModel, pi_CombinationNo);
			if (m_Connectin_NG != null && m_Connectin_NG.Rows.Count > 0) {
				List<int> selectedModels = new List<int>();
				for (int i = 0; i < this.gi_MxIndooNos; i++) {
					// Slots that are not counted, or that have no selection, add 0, so the list
					// always holds gi_MxIndooNos entries and empty slots take part in the
					// comparison as zeros.
					int indoorModel = 0;
					bool slotCounted = false;
					if (this.gi_ImportMode == 0) {
						if (this.Grbox(i + 11).Visible) {
							slotCounted = true;
						}
					} else {
						slotCounted = true;
					}
					if (slotCounted) {
						ComboBox comboBox = this.IndrModelcombBox(i + 1);
						if (comboBox.SelectedItem != null) {
							string indoorValue = ((DataRowView)comboBox.SelectedItem)["ValueMember"].ToString();
							indoorModel = STC_GLB.Cnvrt_int(0, indoorValue);
						}
					}
					selectedModels.Add(indoorModel);
				}
				selectedModels.Sort();
				// Example: selected models [25, 0, 36] sort to [0, 25, 36]; a forbidden row with
				// R1..R3 = 36, 0, 25 sorts the same way, so it matches and the method returns
				// false.
				foreach (DataRow forbiddenRow in m_Connectin_NG.Rows) {
					List<int> forbiddenModels = new List<int>();
					for (int j = 0; j < this.gi_MxIndooNos; j++) {
						string modelColumn = "INDR_Model_R" + (j + 1).ToString();
						forbiddenModels.Add(STC_GLB.Cnvrt_int(0, forbiddenRow[modelColumn].ToString()));
					}
					forbiddenModels.Sort();
					bool sameModels = true;
					// Both lists hold exactly gi_MxIndooNos entries, so indexing selectedModels by k stays
					// in range.
					for (int k = 0; k < forbiddenModels.Count; k++) {
						if (forbiddenModels[k] != selectedModels[k]) {
							sameModels = false;
							break;
						}
					}
					if (sameModels) {
						result = false;
						break;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Checks, slot by slot, that each chosen indoor model can connect to the selected outdoor
		/// type. It stops at the first failure and returns that slot's display name through
		/// ps_IndoorN.
		/// </summary>
		private bool check_NG_Indr_NoCnct_Outdr(out string ps_IndoorN) {
			ps_IndoorN = "";
			bool result = true;
			// For flags 2 and 3 the check is skipped and the method returns true with an empty
			// name.
			if (this.gi_SmMLFlag == 2 || this.gi_SmMLFlag == 3) {
				return true;
			}
			if (this.combType.SelectedItem != null) {
				string outdoorTypeValue = ((DataRowView)this.combType.SelectedItem)["ValueMember"].ToString();
				int outdoorType = STC_GLB.Cnvrt_int(-1, outdoorTypeValue);
				for (int i = 0; i < this.gi_MxIndooNos; i++) {
					// Only the first gi_connectNos slots are checked; slots with type value −1 are
					// skipped.
					if (this.gi_connectNos > i) {
						ComboBox comboBox = this.IndrTypecombBox(i + 1);
						if (comboBox.SelectedItem != null) {
							int indoorType = STC_GLB.Cnvrt_int(0, ((DataRowView)comboBox.SelectedItem)["ValueMember"].ToString());
							if (indoorType != -1) {
								ComboBox comboBox2 = this.IndrModelcombBox(i + 1);
								if (comboBox2.SelectedItem != null) {
									int indoorModelNo = STC_GLB.Cnvrt_int(0, ((DataRowView)comboBox2.SelectedItem)["ValueMember"].ToString());
									// result is overwritten for each checked slot, so it is true
									// whenever the loop ends without a break.
									result = STC_GLB.mgo_Dba.Is_Conectable_IndrModel(Utils._Series, outdoorType, indoorType, indoorModelNo);
									if (!result) {
										// Whether the reported name is the model's or the type's
										// depends on Utils._tmpIntVal as it stands after the
										// connectability call.
										if (Utils._tmpIntVal == -1) {
											ps_IndoorN = ((DataRowView)comboBox2.SelectedItem)["DisplayMember"].ToString();
										} else {
											ps_IndoorN = ((DataRowView)comboBox.SelectedItem)["DisplayMember"].ToString();
										}
										result = false;
										break;
									}
								}
							}
						}
					}
				}
			} else {
				// Having no outdoor type selected counts as a failure, with an empty name.
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Joins the display names of the models in visible slots with " + ". Unlike the checks
		/// above, it ignores gi_ImportMode.
		/// </summary>
		private string get_AllIndrModel() {
			string modelNames = "";
			for (int i = 0; i < this.gi_MxIndooNos; i++) {
				if (this.Grbox(i + 11).Visible) {
					ComboBox comboBox = this.IndrModelcombBox(i + 1);
					if (comboBox.SelectedItem != null) {
						modelNames = modelNames + ((DataRowView)comboBox.SelectedItem)["DisplayMember"].ToString() + " + ";
					}
				}
			}
			// Removes the trailing separator: "A + B + " becomes "A + B". If nothing was added,
			// the result is "".
			if (modelNames.Length > 3) {
				modelNames = modelNames.Substring(0, modelNames.Length - 3);
			}
			return modelNames;
		}

		/// <summary>
		/// In the flag checks before make_ModelComb, gi_SmMLFlag still holds the previous type's
		/// value; make_ModelComb sets it for the new type, and the later checks use that new value.
		/// </summary>
		private void combType_SelectedIndexChanged(object sender, EventArgs e) {
			this.nmTextBox1.Enabled = true;
			this.nmTextBox2.Enabled = true;
			this.nmTextBox3.Enabled = true;
			this.nmTextBox4.Enabled = true;
			this.nmTextBox5.Enabled = true;
			// A selection index of −1 (the list was cleared) only re-enables the five boxes and
			// skips the rest of the cascade.
			if (this.combType.SelectedIndex >= 0) {
				if (!this.g_initFlg) {
					if (this.gi_SmMLFlag == 2 || this.gi_SmMLFlag == 3) {
						this.Clear_IndrModelCombo();
					}
				}
				this.Disp_Refrigerant();
				this.make_ModelComb();
				if (!this.g_initFlg) {
					if (this.gi_SmMLFlag == 2 || this.gi_SmMLFlag == 3) {
						this.Set_SmML_PPDefault();
						this.disp_totalPipelength();
					}
				}
				this.NumericTextBoxFormatatTypeChange();
				if (!this.g_initFlg) {
					this.SetOurdoorInfo();
				}
				this.Control_Visible_Cooling();
			}
		}

		/// <summary>
		/// Shows or hides the cooling-related labels and boxes as a group: they are hidden for
		/// flags 3, 5 and 6 and shown otherwise.
		/// </summary>
		private void Control_Visible_Cooling() {
			bool visible = true;
			if (this.gi_SmMLFlag == 3 || this.gi_SmMLFlag == 5 || this.gi_SmMLFlag == 6) {
				visible = false;
			}
			this.label8.Visible = visible;
			this.unitLabel34.Visible = visible;
			this.nmTextBox2.Visible = visible;
			this.label10.Visible = visible;
			this.label12.Visible = visible;
			this.unitLabel2.Visible = visible;
			this.nmTextBox5.Visible = visible;
			this.unitLabel5.Visible = visible;
			this.lbl_ACapa_H.Visible = visible;
			this.unitLabel7.Visible = visible;
		}

		/// <summary>
		/// Shows or hides the cooling label and the unit label of one indoor slot, using the same
		/// flag rule as Control_Visible_Cooling. Each control is touched only if its lookup is not
		/// null.
		/// </summary>
		private void Control_Visible_SimulationLabel_Cooling(int pi_idx) {
			bool visible = true;
			if (this.gi_SmMLFlag == 3 || this.gi_SmMLFlag == 5 || this.gi_SmMLFlag == 6) {
				visible = false;
			}
			if (this.Label_IndrHC(100 + pi_idx) != null) {
				this.Label_IndrHC(100 + pi_idx).Visible = visible;
			}
			int firstLabelIndex = 20;
			// Label index is 8*(pi_idx−1)+20 and unit-label index is 5*(pi_idx−1)+12. For example,
			// slot 2 gives 28 and 17. Slot 6 is the exception: it uses label 73 instead of 60.
			int labelIndex = 8 * (pi_idx - 1) + firstLabelIndex;
			if (pi_idx == 6) {
				labelIndex = 73;
			}
			int firstUnitLabelIndex = 12;
			int unitLabelIndex = 5 * (pi_idx - 1) + firstUnitLabelIndex;
			if (this.LalObj(labelIndex) != null) {
				this.LalObj(labelIndex).Visible = visible;
			}
			if (this.UnitLabel(unitLabelIndex) != null) {
				this.UnitLabel(unitLabelIndex).Visible = visible;
			}
		}

		/// <summary>
		/// A missing or non-numeric type converts to −1, so combModel is not refilled and the flags
		/// keep their old values; only the text-box colours are updated.
		/// </summary>
		private void make_ModelComb() {
			string typeValue = ((DataRowView)this.combType.SelectedItem)["ValueMember"].ToString();
			int typeId = STC_GLB.Cnvrt_int(-1, typeValue);
			if (typeId > 0) {
				this.gi_SmMLFlag = this.DA.get_HrFlag_M_OutdrType(typeId.ToString());
				this.gi_V3Flag = this.DA.Get_V3TypeFlag(typeId.ToString());
				DataAccessIF_Class dataAccessIF_Class = new DataAccessIF_Class();
				string[] pss_KeyCond = new string[]{Utils._Series, typeId.ToString()};
				// Query kind 5 fills the outdoor model list for the series and this type.
				dataAccessIF_Class.Make_CombBox_DidtZone(this.combModel, 5, pss_KeyCond, Array.Empty<int>());
				this.combModel.Visible = true;
				this.PicturBoxPosition();
			}
			this.NumericTextBoxColor();
		}

		/// <summary>
		/// gi_connectNos is set first because the slot builder, the picture choice and the
		/// pipe-size label all read it.
		/// </summary>
		private void combModel_SelectedIndexChanged(object sender, EventArgs e) {
			if (this.combModel.SelectedIndex >= 0) {
				string outdoorModelId = ((DataRowView)this.combModel.SelectedItem)["ValueMember"].ToString();
				this.gi_connectNos = STC_GLB.mgo_Dba.get_ML_Connectin_Nos(outdoorModelId);
				this.disp_Indoor_Connection();
				this.Make_CombPPSize();
				if (this.gi_SmMLFlag == 6) {
					this.Make_CombMCA(STC_GLB.Cnvrt_int(0, outdoorModelId));
				}
				int wi_ComModelID = STC_GLB.Cnvrt_int(0, outdoorModelId);
				this.disp_outdoorSpec(wi_ComModelID);
				this.Select_PPindex_Load();
				if (!this.g_initFlg) {
					this.SetOurdoorInfo();
				}
				CF_Indoor_New cf_Indoor_New = new CF_Indoor_New();
				// The dry/wet parameters are set for this outdoor model in mode "C" only while the
				// default for box 4 is worked out from box 3, and they are reset right after.
				this.CM.set_DryWet_Para(Utils._Series, Utils._dtRowOutdoor["Outdr_Model"].ToString(), "C");
				this.NumericTextBox(4).Text = cf_Indoor_New.get_DafaultValue_TempAndRH(this.NumericTextBox(3).Text);
				this.CM.reset_DryWet_Para();
				this.disp_totalPipelength();
			}
		}

		/// <summary>
		/// Shows group box 18 (pipe size) only for flags 2 and 3 when the pipe-size fill returns 2
		/// or more. Even then, preference Mode 1 hides it unless simple-setting item 8 is enabled.
		/// </summary>
		private void Make_CombPPSize() {
			if (this.gi_SmMLFlag == 2 || this.gi_SmMLFlag == 3) {
				string[] pss_KeyCond = new string[]{Utils._Series, ((DataRowView)this.combModel.SelectedItem)["ValueMember"].ToString(), "-1"};
				if (this.DAI.Make_CombBox_PPSize(this.combPipe, pss_KeyCond) >= 2) {
					this.Grbox(18).Visible = true;
					if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 1 && !new SimpleSetting_Class().Enable_displayItem(8)) {
						this.Grbox(18).Visible = false;
						return;
					}
					return;
				} else {
					this.Grbox(18).Visible = false;
					return;
				}
			}
			this.Grbox(18).Visible = false;
		}

		private void combPipe_SelectedIndexChanged(object sender, EventArgs e) {
			this.Disp_SimlML_Pipe_Size();
			if (!this.g_initFlg) {
				if (this.gi_SmMLFlag == 2 || this.gi_SmMLFlag == 3) {
					this.disp_totalPipelength();
				}
			}
		}

		/// <summary>
		/// Writes the outdoor pipe diameters as "liquid x gas" from the first row for the selected
		/// model and pipe-size index. It uses lbl_OutdrPP for fewer than 4 connections and
		/// lbl_OutdrPP_b otherwise.
		/// </summary>
		private void Disp_SimlML_Pipe_Size() {
			if (this.gi_SmMLFlag == 2 || this.gi_SmMLFlag == 3) {
				string capacity = "";
				if (this.combModel.SelectedIndex >= 0) {
					capacity = ((DataRowView)this.combModel.SelectedItem)["ValueMember"].ToString();
				}
				if (this.combPipe.SelectedIndex >= 0) {
					int wi_PPSizeIndex = STC_GLB.Cnvrt_int(0, ((DataRowView)this.combPipe.SelectedItem)["ValueMember"].ToString());
					DataTable pipeSizes = this.DAI.Get_M_PipeSize_L(Utils._Series, capacity, wi_PPSizeIndex);
					if (pipeSizes.Rows.Count > 0) {
						if (this.gi_connectNos < 4) {
							// Piping preference 1 takes the _ft columns as stored; any other value
							// takes the metric columns with the local decimal separator.
							if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1) {
								this.lbl_OutdrPP.Text = pipeSizes.Rows[0]["PPDia_Liquid_ft"].ToString() + "x" + pipeSizes.Rows[0]["PPDia_Gas_ft"].ToString();
								return;
							} else {
								this.lbl_OutdrPP.Text = Utils.ConvertLocalDecimalSeparator(pipeSizes.Rows[0]["PPDia_Liquid"].ToString()) + "x" + Utils.ConvertLocalDecimalSeparator(pipeSizes.Rows[0]["PPDia_Gas"].ToString());
								return;
							}
						} else if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1) {
							this.lbl_OutdrPP_b.Text = pipeSizes.Rows[0]["PPDia_Liquid_ft"].ToString() + "x" + pipeSizes.Rows[0]["PPDia_Gas_ft"].ToString();
							return;
						} else {
							this.lbl_OutdrPP_b.Text = Utils.ConvertLocalDecimalSeparator(pipeSizes.Rows[0]["PPDia_Liquid"].ToString()) + "x" + Utils.ConvertLocalDecimalSeparator(pipeSizes.Rows[0]["PPDia_Gas"].ToString());
						}
					}
				}
			}
		}

		/// <summary>
		/// Only while loading, and only when group box 18 is shown, restores the saved SlmPPFlg as
		/// the pipe-size selection.
		/// </summary>
		private void Select_PPindex_Load() {
			if (this.g_initFlg) {
				if (this.gi_SmMLFlag == 2 || this.gi_SmMLFlag == 3) {
					if (this.Grbox(18).Visible) {
						int selectedValue = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["SlmPPFlg"].ToString());
						this.combPipe.SelectedValue = selectedValue;
					}
				}
			}
		}

		/// <summary>
		/// In mode 0 the default slots are always applied. In other modes they are applied,
		/// followed by set_default_value, only outside loading; during loading this method does
		/// nothing.
		/// </summary>
		private void disp_Indoor_Connection() {
			if (this.gi_Mode == 0) {
				this.disp_default_Connection();
				return;
			}
			if (!this.g_initFlg) {
				this.disp_default_Connection();
				this.set_default_value();
				return;
			}
		}

		/// <summary>
		/// Fills every slot from the first default-connection row for the selected model. A nonzero
		/// INDR_Model_R{n} shows the slot and selects its type and model; a zero hides the slot and
		/// clears its selections.
		/// </summary>
		private void disp_default_Connection() {
			// gb_setingModel stays true for the whole fill and is cleared only around each
			// programmatic SelectedValue assignment.
			this.gb_setingModel = true;
			string capacity = ((DataRowView)this.combModel.SelectedItem)["ValueMember"].ToString();
			DataTable m_Connectin_Default = STC_GLB.mgo_Dba.get_M_Connectin_Default(capacity);
			if (m_Connectin_Default.Rows.Count > 0) {
				for (int i = 0; i < this.gi_MxIndooNos; i++) {
					GroupBox groupBox = this.Grbox(i + 11);
					TableLayoutPanel tableLayoutPanel = this.tblPanel(i + 1);
					CheckBox checkBox = this.chkBox(i + 1);
					string columnName = "INDR_Model_R" + (i + 1).ToString();
					int defaultModel = STC_GLB.Cnvrt_int(0, m_Connectin_Default.Rows[0][columnName].ToString());
					if (defaultModel != 0) {
						ComboBox comboBox = this.make_indoorTypeCombo(i + 1, capacity);
						if (comboBox.Items.Count > 0) {
							string capacity2 = "";
							// For flags 2 and 3 the type combo is first set to −1, and the type is
							// looked up by the series path when gi_V3Flag is 10, or by the
							// outdoor-model path otherwise.
							if (this.gi_SmMLFlag == 2 || this.gi_SmMLFlag == 3) {
								comboBox.SelectedValue = -1;
								if (this.gi_V3Flag == 10) {
									capacity2 = STC_GLB.mgo_Dba.Get_IndoorModelType(Utils._Series, defaultModel);
								} else {
									capacity2 = this.DA.Get_IndoorModelType_SML(capacity, defaultModel.ToString());
								}
							} else {
								capacity2 = STC_GLB.mgo_Dba.Get_IndoorModelType(Utils._Series, defaultModel);
							}
							this.gb_setingModel = false;
							comboBox.SelectedValue = STC_GLB.Cnvrt_int(0, capacity2);
							this.gb_setingModel = true;
						}
						ComboBox comboBox2 = this.IndrModelcombBox(i + 1);
						if (comboBox2.Items.Count > 0) {
							this.gb_setingModel = false;
							comboBox2.SelectedValue = defaultModel;
							this.gb_setingModel = true;
						}
						groupBox.Visible = true;
						tableLayoutPanel.Visible = true;
						checkBox.Checked = true;
						checkBox.Visible = true;
					} else {
						groupBox.Visible = false;
						tableLayoutPanel.Visible = false;
						checkBox.Checked = false;
						checkBox.Visible = false;
						if (this.IndrTypecombBox(i + 1) != null) {
							this.IndrTypecombBox(i + 1).SelectedIndex = -1;
						}
						if (this.IndrModelcombBox(i + 1) != null) {
							this.IndrModelcombBox(i + 1).SelectedIndex = -1;
						}
					}
				}
				// The pipe picture is redrawn only when a default row exists, but box 4 is
				// disabled in every case.
				this.disp_pictureBox_pipe();
			}
			this.NumericTextBox(4).Enabled = false;
			this.gb_setingModel = false;
		}

		/// <summary>
		/// Rebuilds the first gi_connectNos slots from the saved gdt_Indoor and gdt_IndoorPP rows
		/// of outdoor gi_OutdrIdx, matched by CnectOrder = slot number. Slots with no saved row are
		/// reset, and slots beyond gi_connectNos are hidden and cleared.
		/// </summary>
		private void disp_ExistingIndoor() {
			string capacity = "";
			if (this.combModel.SelectedIndex >= 0) {
				capacity = ((DataRowView)this.combModel.SelectedItem)["ValueMember"].ToString();
			}
			if (this.gdt_Indoor != null) {
				for (int i = 0; i < this.gi_MxIndooNos; i++) {
					int heightBoxOffset = 0;
					if (i > 4) {
						heightBoxOffset = 1;
					}
					GroupBox groupBox = this.Grbox(i + 11);
					TableLayoutPanel tableLayoutPanel = this.tblPanel(i + 1);
					CheckBox checkBox = this.chkBox(i + 1);
					if (this.gi_connectNos > i) {
						ComboBox comboBox = this.make_indoorTypeCombo(i + 1, capacity);
						DataRow[] savedIndoors = this.gdt_Indoor.Select(string.Concat(new string[]{"Outdr_Index = ", this.gi_OutdrIdx.ToString(), " And CnectOrder = ", (i + 1).ToString()}));
						if (savedIndoors.Length != 0) {
							comboBox.SelectedValue = STC_GLB.Cnvrt_int(0, savedIndoors[0]["INDR_Type"].ToString());
							// In import mode the type handler is run by hand so the model combo is
							// filled before the saved model is selected.
							if (this.gi_ImportMode != 0) {
								this.comboBox_type_in_SelectedIndexChanged(comboBox, null);
							}
							this.IndrModelcombBox(i + 1).SelectedValue = STC_GLB.Cnvrt_int(0, savedIndoors[0]["INDR_Model"].ToString());
							this.textBox_Name(i + 1).Text = savedIndoors[0]["INDR_UName"].ToString();
							this.textBox_comment(i + 1).Text = savedIndoors[0]["INDR_Comment"].ToString();
							// In gdt_IndoorPP, Dan −1 holds the indoor pipe length, Dan 0 the
							// height difference, and Dan 1 and 2 the branch lengths.
							DataRow[] indoorPipes = this.gdt_IndoorPP.Select(string.Concat(new string[]{"Outdr_Index = ", this.gi_OutdrIdx.ToString(), " And CnectOrder = ", (i + 1).ToString(), " And Dan = -1"}));
							if (indoorPipes.Length != 0) {
								this.NumericTextBox(6 + 2 * i + heightBoxOffset).Text = this.uc.CnvertActLemgth(STC_GLB.Cnvrt_Double(indoorPipes[0]["Plength"].ToString()), false);
							}
							if (this.gi_SmMLFlag == 2 || this.gi_SmMLFlag == 3) {
								// With fewer than 4 connections only slot 1's Dan 1 length is
								// shown (box 16). Otherwise slot 1 fills boxes 16 (Dan 1) and 20
								// (Dan 2), and slot 3 fills box 19 (Dan 1).
								if (this.gi_connectNos < 4) {
									if (i == 0) {
										DataRow[] firstBranchPipes = this.gdt_IndoorPP.Select(string.Concat(new string[]{"Outdr_Index = ", this.gi_OutdrIdx.ToString(), " And CnectOrder = ", (i + 1).ToString(), " And Dan = 1"}));
										if (firstBranchPipes.Length != 0) {
											this.NumericTextBox(16).Text = this.uc.CnvertActLemgth(STC_GLB.Cnvrt_Double(firstBranchPipes[0]["Plength"].ToString()), false);
										}
									}
								} else {
									if (i == 0 || i == 2) {
										DataRow[] branchPipes = this.gdt_IndoorPP.Select(string.Concat(new string[]{"Outdr_Index = ", this.gi_OutdrIdx.ToString(), " And CnectOrder = ", (i + 1).ToString(), " And Dan = 1"}));
										if (branchPipes.Length != 0) {
											if (i == 0) {
												this.NumericTextBox(16).Text = this.uc.CnvertActLemgth(STC_GLB.Cnvrt_Double(branchPipes[0]["Plength"].ToString()), false);
											} else if (i == 2) {
												this.NumericTextBox(19).Text = this.uc.CnvertActLemgth(STC_GLB.Cnvrt_Double(branchPipes[0]["Plength"].ToString()), false);
											}
										}
									}
									if (i == 0) {
										DataRow[] secondBranchPipes = this.gdt_IndoorPP.Select(string.Concat(new string[]{"Outdr_Index = ", this.gi_OutdrIdx.ToString(), " And CnectOrder = ", (i + 1).ToString(), " And Dan = 2"}));
										if (secondBranchPipes.Length != 0) {
											this.NumericTextBox(20).Text = this.uc.CnvertActLemgth(STC_GLB.Cnvrt_Double(secondBranchPipes[0]["Plength"].ToString()), false);
										}
									}
								}
							}
							DataRow[] heightDiffs = this.gdt_IndoorPP.Select(string.Concat(new string[]{"Outdr_Index = ", this.gi_OutdrIdx.ToString(), " And CnectOrder = ", (i + 1).ToString(), " And Dan = 0"}));
							if (heightDiffs.Length != 0) {
								double savedHeight = STC_GLB.Cnvrt_Double(heightDiffs[0]["Plength"].ToString());
								// The sign of the saved height picks the radio button, the reverse
								// of get_maxHiLowDiff. For example, −2.5 checks "below" and shows
								// 2.5; 0 checks "level" and disables the box.
								if (savedHeight < 0.0) {
									this.RadioButton(3 + 3 * i).Checked = true;
									this.NumericTextBox(7 + 2 * i + heightBoxOffset).Text = this.uc.CnvertActLemgth(savedHeight * -1.0, false);
									this.NumericTextBox(7 + 2 * i + heightBoxOffset).Enabled = true;
								} else if (savedHeight == 0.0) {
									this.RadioButton(2 + 3 * i).Checked = true;
									this.NumericTextBox(7 + 2 * i + heightBoxOffset).Text = "0";
									this.NumericTextBox(7 + 2 * i + heightBoxOffset).Enabled = false;
								} else {
									this.RadioButton(1 + 3 * i).Checked = true;
									this.NumericTextBox(7 + 2 * i + heightBoxOffset).Text = this.uc.CnvertActLemgth(savedHeight, false);
									this.NumericTextBox(7 + 2 * i + heightBoxOffset).Enabled = true;
								}
							}
						} else {
							// A slot with no saved row gets the first type entry, empty fields and
							// the "level" radio button.
							comboBox.SelectedIndex = 0;
							this.textBox_Name(i + 1).Text = "";
							this.textBox_comment(i + 1).Text = "";
							this.NumericTextBox(6 + 2 * i + heightBoxOffset).Text = "";
							this.RadioButton(2 + 3 * i).Checked = true;
							this.NumericTextBox(7 + 2 * i + heightBoxOffset).Text = "";
							this.Label_Dia(100 + i + 1).Text = "";
							if (this.gi_ImportMode != 0) {
								ComboBox comboBox2 = this.IndrModelcombBox(i + 1);
								if (comboBox2 != null) {
									comboBox2.SelectedItem = null;
								}
							}
						}
						groupBox.Visible = true;
						bool slotUsed = true;
						// The group stays visible, but a type value of −1 hides the slot's panel
						// and unchecks its checkbox.
						if (comboBox.SelectedIndex >= 0 && STC_GLB.Cnvrt_int(0, ((DataRowView)comboBox.SelectedItem)["ValueMember"].ToString()) == -1) {
							slotUsed = false;
						}
						tableLayoutPanel.Visible = slotUsed;
						checkBox.Checked = slotUsed;
						checkBox.Visible = slotUsed;
					} else {
						groupBox.Visible = false;
						tableLayoutPanel.Visible = false;
						checkBox.Checked = false;
						checkBox.Visible = false;
						this.textBox_Name(i + 1).Text = "";
						if (this.gi_ImportMode != 0) {
							ComboBox comboBox3 = this.IndrTypecombBox(i + 1);
							if (comboBox3 != null) {
								comboBox3.SelectedItem = -1;
							}
							ComboBox comboBox4 = this.IndrModelcombBox(i + 1);
							if (comboBox4 != null) {
								comboBox4.SelectedItem = null;
							}
						}
					}
				}
				this.disp_pictureBox_pipe();
			}
		}

		/// <summary>
		/// When pb_remake is true, rebuilds the type list (query kind 1, keys 2 and the outdoor
		/// type) while gb_setingModel is true. It then removes every type except "−1" that has no
		/// ML indoor models, and finally reselects the previous value.
		/// </summary>
		private void remove_indrType_select(ComboBox IndoTypeCmb, bool pb_remake) {
			DataAccessIF_Class dataAccessIF_Class = new DataAccessIF_Class();
			if (IndoTypeCmb.SelectedItem != null) {
				int selectedValue = STC_GLB.Cnvrt_int(0, ((DataRowView)IndoTypeCmb.SelectedItem)["ValueMember"].ToString());
				if (pb_remake) {
					this.gb_setingModel = true;
					int i_CenterSysModelID = STC_GLB.Cnvrt_int(0, ((DataRowView)this.combType.SelectedItem)["ValueMember"].ToString());
					string[] pss_KeyCond = new string[]{Utils._Series, this.lbl_Refrigerant.Text};
					int[] pii_Key1_4 = new int[]{2, i_CenterSysModelID};
					dataAccessIF_Class.Make_CombBox_DidtZone(IndoTypeCmb, 1, pss_KeyCond, pii_Key1_4);
					this.gb_setingModel = false;
				}
				DataTable typeTable = (DataTable)IndoTypeCmb.DataSource;
				if (typeTable.Rows.Count > 0) {
					int count = typeTable.Rows.Count;
					// The loop walks backwards so that removing a row does not shift rows not yet
					// visited.
					for (int j = typeTable.Rows.Count - 1; j >= 0; j--) {
						string typeValueMember = typeTable.Rows[j]["ValueMember"].ToString();
						if (typeValueMember != "-1" && STC_GLB.mgo_Dba.get_ML_ImdrModelNos(Utils._Series, typeValueMember) == 0) {
							typeTable.Rows.Remove(typeTable.Rows[j]);
						}
					}
					// count is the row total before removal. Example: 5 rows, 3 removed, leaves 2,
					// which is under 3, so 5 blank −1 rows are appended for a total of 7.
					if (typeTable.Rows.Count < 3) {
						for (int k = 0; k < count; k++) {
							DataRow blankRow = typeTable.NewRow();
							blankRow["ValueMember"] = -1;
							blankRow["DisplayMember"] = "";
							typeTable.Rows.Add(blankRow);
						}
					}
				}
				IndoTypeCmb.SelectedValue = selectedValue;
			}
		}

		/// <summary>
		/// Picks the pipe diagram by gi_connectNos. Counts of 2 to 4 keep height 500, 5 uses 600,
		/// and any other count uses the 6-unit picture at 710. The picture box and panel_in are
		/// resized together.
		/// </summary>
		private void disp_pictureBox_pipe() {
			Image image = null;
			int pictureHeight = 500;
			// For flags 2 and 3 the branch picture is also set, with its 4-connection variant when
			// there are 4 connections.
			if (this.gi_SmMLFlag == 2 || this.gi_SmMLFlag == 3) {
				this.pictureBox_BB.Image = Properties.Resources.SimMulti_branch;
				if (this.gi_connectNos == 4) {
					this.pictureBox_BB.Image = Properties.Resources.SimMulti_branch_4;
				}
			}
			if (this.gi_connectNos == 2) {
				image = Properties.Resources.Multi_pipe_2;
			} else if (this.gi_connectNos == 3) {
				image = Properties.Resources.Multi_pipe_3;
			} else if (this.gi_connectNos == 4) {
				image = Properties.Resources.Multi_pipe_4;
				if (this.gi_SmMLFlag == 2 || this.gi_SmMLFlag == 3) {
					image = Properties.Resources.SimMulti_ppe_4;
				}
			} else if (this.gi_connectNos == 5) {
				image = Properties.Resources.Multi_pipe_5;
				pictureHeight = 600;
			} else {
				image = Properties.Resources.Multi_pipe_6;
				pictureHeight = 710;
			}
			this.pictureBox_pipe.Size = new Size(this.pictureBox_pipe.Size.Width, pictureHeight);
			this.panel_in.Size = new Size(this.panel_in.Size.Width, pictureHeight);
			this.pictureBox_pipe.Image = image;
		}

		/// <summary>
		/// Fills the type combo of slot pi_idx and returns that same combo. For flags 2 and 3 it
		/// uses query kind 32 with column INDR_ModelCD_R{pi_idx} when gi_V3Flag is 10, and kind 24
		/// otherwise. For all other flags it uses kind 1 with the refrigerant label.
		/// </summary>
		private ComboBox make_indoorTypeCombo(int pi_idx, string ps_OutDR_Model) {
			DataAccessIF_Class dataAccessIF_Class = new DataAccessIF_Class();
			int outdrTypeId = STC_GLB.Cnvrt_int(0, ((DataRowView)this.combType.SelectedItem)["ValueMember"].ToString());
			ComboBox comboBox = this.IndrTypecombBox(pi_idx);
			if (this.gi_SmMLFlag == 2 || this.gi_SmMLFlag == 3) {
				if (this.gi_V3Flag == 10) {
					string modelCdColumn = "INDR_ModelCD_R" + pi_idx.ToString();
					string[] pss_KeyCond = new string[]{Utils._Series, ps_OutDR_Model, modelCdColumn};
					int[] pii_Key1_4 = new int[]{-1, outdrTypeId};
					dataAccessIF_Class.Make_CombBox_DidtZone(comboBox, 32, pss_KeyCond, pii_Key1_4);
				} else {
					string[] pss_KeyCond2 = new string[]{Utils._Series, ps_OutDR_Model};
					int[] pii_Key1_5 = new int[]{-1, outdrTypeId};
					dataAccessIF_Class.Make_CombBox_DidtZone(comboBox, 24, pss_KeyCond2, pii_Key1_5);
				}
			} else {
				string[] pss_KeyCond3 = new string[]{Utils._Series, this.lbl_Refrigerant.Text};
				int[] pii_Key1_6 = new int[]{2, outdrTypeId};
				dataAccessIF_Class.Make_CombBox_DidtZone(comboBox, 1, pss_KeyCond3, pii_Key1_6);
			}
			return comboBox;
		}
	}
}
