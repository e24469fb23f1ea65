/*
 * Checks the indoor and outdoor entries on this form, copies them into the shared outdoor and
 * indoor working rows held in Utils, runs the systemized capacity calculation, shows its results
 * and stores both rows in the shared datasets. checkInputData decides whether the entries may be
 * used. SNOutdoorSystemizedCalc fills the outdoor row, then the indoor row, calculates, and hands
 * off to disp_ActualCapacity and then disp_IndrIcon. set_RererenceData copies reference capacities
 * for the chosen model pair, and set_UtilData writes the working rows into the dataset tables. The
 * methods pass data only through the static Utils rows and form fields, so the order of calls
 * decides what each one reads.
 */
using NewVRF;
using NewVRF.ClsSTC_GLB;
using NewVRF.Modure;
using Utils = NewVRF.Utils;
using System;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace VRF_SN
{
// Token: 0x02000014 RID: 20
public partial class SN_Outdoor_New_Form : Form
{
	// Token: 0x06000C64 RID: 3172 RVA: 0x000C85C4 File Offset: 0x000C67C4
	private void set_UtilData()
	{
		// Names and comments are read from the text boxes again here, so the stored row matches
		// the controls as they are at save time, even if they changed after SetOurdoorInfo ran.
		Utils._dtRowOutdoor["Outdr_UName"] = this.txt_Name.Text;
		Utils._dtRowOutdoor["Outdr_Comment"] = this.txt_Comment.Text;
		Utils._dtRowOutdoor["PipeInFlg"] = 1;
		// Insertar ActCapa
		Utils._dtRowOutdoor["ActCapa_C"] = Utils._dtRowIndoor["Act_TC"];
		Utils._dtRowOutdoor["ActCapa_SC"] = Utils._dtRowIndoor["Act_SC"];
		Utils._dtRowOutdoor["ActCapa_H"] = Utils._dtRowIndoor["Act_HC"];
		
		// SlmPPFlg is reset to 0 first, so when the check box is off, or no pipe entry is
		// selected, the stored flag is 0 and not the value disp_ActualCapacity left in the row.
		Utils._dtRowOutdoor["SlmPPFlg"] = 0;
		if (this.checkBox1.Checked)
		{
			if (this.combPipe.SelectedIndex >= 0)
			{
				// The combo is bound to a data view, so its selected item is a DataRowView whose
				// "ValueMember" column holds the flag as text.
				Utils._dtRowOutdoor["SlmPPFlg"] = STC_GLB.Cnvrt_int(0, ((DataRowView)this.combPipe.SelectedItem)["ValueMember"].ToString());
			}
		}
		// Find with two values needs the table's primary key to be index and series, in that
		// order; DataRowCollection.Find throws when the table has no primary key.
		DataRow outdoorRow = Utils._dstOutdoor.Tables[0].Rows.Find(new object[]
		{
			this.gi_OutdrIdx,
			Utils._Series
		});
		// Insert or update: ItemArray copies values by position, so the working row and the table
		// must have the same columns in the same order.
		if (outdoorRow == null)
		{
			outdoorRow = Utils._dstOutdoor.Tables[0].NewRow();
			outdoorRow.ItemArray = Utils._dtRowOutdoor.ItemArray;
			Utils._dstOutdoor.Tables[0].Rows.Add(outdoorRow);
		}
		else
		{
			outdoorRow.ItemArray = Utils._dtRowOutdoor.ItemArray;
		}

		// "0" stays when no remote controller is selected; the same value goes into RC1_Type as
		// text and into gi_RC1 as a number.
		string rcType = "0";
		if (this.comb_RC.SelectedIndex >= 0)
		{
			rcType = ((DataRowView)this.comb_RC.SelectedItem)["ValueMember"].ToString();
		}
		Utils._dtRowIndoor["RC1_Type"] = rcType;
		// An SN indoor unit has one remote controller; RC2_Type 0 is none (the project load reads it).
		Utils._dtRowIndoor["RC2_Type"] = 0;
		this.gi_RC1 = STC_GLB.Cnvrt_int(0, rcType);
		
		Utils._dtRowIndoor["INDR_UName"] = this.txt_Name_Indr.Text;
		Utils._dtRowIndoor["INDR_Comment"] = this.txt_Comment_Indr.Text;
		Utils._dtRowIndoor["FutureFlag"] = 0;
		DataRow indoorRow = Utils._dstIndoor.Tables[0].Rows.Find(new object[]
		{
			this.gi_IndrIdx,
			Utils._Series
		});
		if (indoorRow == null)
		{
			indoorRow = Utils._dstIndoor.Tables[0].NewRow();
			indoorRow.ItemArray = Utils._dtRowIndoor.ItemArray;
			Utils._dstIndoor.Tables[0].Rows.Add(indoorRow);
		}
		else
		{
			indoorRow.ItemArray = Utils._dtRowIndoor.ItemArray;
		}
		// This runs on the row now held in the table, not on the working row, so it must follow
		// the add or update above.
		new DataAccess_Class().Treat_NoNieworkGroupIndoor(indoorRow);
	}

	// Token: 0x06000C65 RID: 3173 RVA: 0x000C8788 File Offset: 0x000C6988
	private bool checkInputData()
	{
		// Checks run in a fixed order and stop at the first failure, which is shown in the status
		// strip; true is returned only after every check passes and the strip is reset.
		string errMessage = "";
		if (this.txt_Name.Text.Trim() == "")
		{
			errMessage = STC_GLB.mgo_Dba.Get_Language(9);
			errMessage = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[]
			{
				errMessage
			});
			STC_GLB.StsStrp_NG(this.stsStrip, errMessage);
			return false;
		}
		// Fails when boxes 1 and 3, which SetIndoorInfo stores as Req_TC and Req_HC, both convert
		// to 0.0; one non-zero value is enough to pass.
		if (STC_GLB.Cnvrt_Double(this.NumericTextBox(1).Text) == 0.0 && STC_GLB.Cnvrt_Double(this.NumericTextBox(3).Text) == 0.0)
		{
			errMessage = Utils.get_ErrorMessage(ErrorMessageType.ReCheckCooling, new string[0]);
			STC_GLB.StsStrp_NG(this.stsStrip, errMessage);
			return false;
		}
		// Boxes 4 to 8 must be numeric, except box 5, which is skipped, so i takes the values 4,
		// 6, 7 and 8.
		for (int i = 4; i <= 8; i++)
		{
			if (i != 5)
			{
				if (!STC_GLB.Isnumeric(this.NumericTextBox(i).Text))
				{
					errMessage = STC_GLB.mgo_Dba.Get_Language(45);
					errMessage = Utils.get_ErrorMessage(ErrorMessageType.FormatError, new string[]
					{
						errMessage
					});
					STC_GLB.StsStrp_NG(this.stsStrip, errMessage);
					return false;
				}
			}
		}
		// Airflow and pressure (boxes 9 and 10) are checked only when AirFlow_Control returns true
		// for the FlowPress preference and the indoor type; the preference table must have a first
		// row.
		int airflow_Units = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["FlowPress"].ToString());
		if (this.CM.AirFlow_Control(airflow_Units, this.gi_INDR_Type))
		{
			if (!STC_GLB.Isnumeric(this.NumericTextBox(9).Text))
			{
				errMessage = STC_GLB.mgo_Dba.Get_Language(20);
				errMessage = Utils.get_ErrorMessage(ErrorMessageType.FormatError, new string[]
				{
					errMessage
				});
				STC_GLB.StsStrp_NG(this.stsStrip, errMessage);
				return false;
			}
			if (!STC_GLB.Isnumeric(this.NumericTextBox(10).Text))
			{
				errMessage = STC_GLB.mgo_Dba.Get_Language(21);
				errMessage = Utils.get_ErrorMessage(ErrorMessageType.FormatError, new string[]
				{
					errMessage
				});
				STC_GLB.StsStrp_NG(this.stsStrip, errMessage);
				return false;
			}
		}
		// A Length preference of 1 is the case where SetOurdoorInfo copies boxes 11 and 12
		// straight into the _ft columns. Here they go through ft2m, and pipe length must be above
		// zero while height difference may be zero but not negative.
		if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1)
		{
			if (this.UC.ft2m(this.NumericTextBox(11).Text) <= 0.0)
			{
				errMessage = STC_GLB.mgo_Dba.Get_Language(129);
				errMessage = Utils.get_ErrorMessage(ErrorMessageType.BiggerThenZero1, new string[]
				{
					errMessage
				});
				STC_GLB.StsStrp_NG(this.stsStrip, errMessage);
				return false;
			}
			if (this.UC.ft2m(this.NumericTextBox(12).Text) < 0.0)
			{
				errMessage = STC_GLB.mgo_Dba.Get_Language(130);
				errMessage = Utils.get_ErrorMessage(ErrorMessageType.FormatError, new string[]
				{
					errMessage
				});
				STC_GLB.StsStrp_NG(this.stsStrip, errMessage);
				return false;
			}
		}
		else
		{
			if (!STC_GLB.Isnumeric(this.NumericTextBox(11).Text))
			{
				errMessage = STC_GLB.mgo_Dba.Get_Language(129);
				errMessage = Utils.get_ErrorMessage(ErrorMessageType.FormatError, new string[]
				{
					errMessage
				});
				STC_GLB.StsStrp_NG(this.stsStrip, errMessage);
				return false;
			}
			if (!STC_GLB.Isnumeric(this.NumericTextBox(12).Text))
			{
				errMessage = STC_GLB.mgo_Dba.Get_Language(130);
				errMessage = Utils.get_ErrorMessage(ErrorMessageType.FormatError, new string[]
				{
					errMessage
				});
				STC_GLB.StsStrp_NG(this.stsStrip, errMessage);
				return false;
			}
		}
		// Error markers on boxes 11 and 12 are cleared before the comparison, so a marker from an
		// earlier failed comparison does not remain once the pair is valid.
		this.NumericTextBox(11).Clear_ErrProvider = 0;
		this.NumericTextBox(12).Clear_ErrProvider = 0;
		// Both values are converted to standard length before comparing, so the display unit makes
		// no difference; pipe 15 with height 10 passes, 10 with 15 fails, and equal values pass.
		double pipeLength = this.UC.CnvertStdLemgth(this.NumericTextBox(11).Text);
		double heightDiff = this.UC.CnvertStdLemgth(this.NumericTextBox(12).Text);
		if (pipeLength < heightDiff)
		{
			errMessage = STC_GLB.mgo_Dba.Get_Language(811);
			STC_GLB.StsStrp_NG(this.stsStrip, errMessage);
			this.NumericTextBox(11).set_errorProvider = errMessage;
			this.NumericTextBox(12).set_errorProvider = errMessage;
			return false;
		}
		// With radio button 5 or 7 checked, the height difference must be strictly positive, and
		// focus moves to box 12 so it can be corrected.
		if (this.RdoBtn(5).Checked || this.RdoBtn(7).Checked)
		{
			if (heightDiff <= 0.0)
			{
				errMessage = STC_GLB.mgo_Dba.Get_Language(845);
				STC_GLB.StsStrp_NG(this.stsStrip, errMessage);
				this.NumericTextBox(12).set_errorProvider = errMessage;
				this.NumericTextBox(12).Focus();
				return false;
			}
		}
		// Temperature and aperture checks come last; they report their own messages, so only false
		// is passed on here.
		if (!this.Check_InOutTemp())
		{
			return false;
		}
		if (!this.Check_PTAC_Aperture_Ratio())
		{
			return false;
		}
		STC_GLB.initStsStrp(this.stsStrip);
		return true;
	}

	// Token: 0x06000C66 RID: 3174 RVA: 0x000C8C54 File Offset: 0x000C6E54
	private void SetOurdoorInfo()
	{
		// Fills the outdoor working row before the calculation, and Outdr_Status is set to 2 on
		// every call.
		Utils._dtRowOutdoor["Outdr_Index"] = this.gi_OutdrIdx;
		Utils._dtRowOutdoor["Series"] = Utils._Series;
		Utils._dtRowOutdoor["Outdr_UName"] = this.txt_Name.Text;
		Utils._dtRowOutdoor["Outdr_Comment"] = this.txt_Comment.Text;
		Utils._dtRowOutdoor["Refrigerant"] = this.gs_Refg_Kind;
		Utils._dtRowOutdoor["Outdr_Type"] = STC_GLB.Cnvrt_int(0, this.gs_OutdrType);
		Utils._dtRowOutdoor["Outdr_Status"] = 2;
		// With the check box on, the chosen outdoor model is kept; with it off, model 0 is
		// written, and SNOutdoorSystemizedCalc reads Outdr_Model back from the row after the
		// calculation.
		if (this.checkBox1.Checked)
		{
			Utils._dtRowOutdoor["MA_Flag"] = 1;
			Utils._dtRowOutdoor["Outdr_Model"] = this.gi_OutDR_Model;
		}
		else
		{
			Utils._dtRowOutdoor["MA_Flag"] = 0;
			Utils._dtRowOutdoor["Outdr_Model"] = 0;
		}
		Utils._dtRowOutdoor["Connect"] = "100";
		// Each temperature is stored twice: the raw box text in the x-prefixed column and the
		// value converted to standard units in the plain column.
		Utils._dtRowOutdoor["xTemp_C"] = this.NumericTextBox(7).Text;
		Utils._dtRowOutdoor["Temp_C"] = this.UC.CnvertStdTemperature(this.NumericTextBox(7).Text);
		Utils._dtRowOutdoor["xTemp_H"] = this.NumericTextBox(8).Text;
		Utils._dtRowOutdoor["Temp_H"] = this.UC.CnvertStdTemperature(this.NumericTextBox(8).Text);
		// The _ft columns always hold feet: the text is copied as is when the Length preference is
		// 1, and otherwise it is converted with m2ft. ActPLength and HeightDiff hold standard-unit
		// values.
		if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1)
		{
			Utils._dtRowOutdoor["ActPLength_ft"] = this.NumericTextBox(11).Text;
			Utils._dtRowOutdoor["HeightDiff_ft"] = this.NumericTextBox(12).Text;
		}
		else
		{
			Utils._dtRowOutdoor["ActPLength_ft"] = this.UC.m2ft(STC_GLB.Cnvrt_Double(this.NumericTextBox(11).Text));
			Utils._dtRowOutdoor["HeightDiff_ft"] = this.UC.m2ft(STC_GLB.Cnvrt_Double(this.NumericTextBox(12).Text));
		}
		Utils._dtRowOutdoor["ActPLength"] = this.UC.CnvertStdLemgth(this.NumericTextBox(11).Text);
		Utils._dtRowOutdoor["HeightDiff"] = this.UC.CnvertStdLemgth(this.NumericTextBox(12).Text);
		Utils._dtRowOutdoor["Position"] = this.gi_pstion;
		// When gi_Mode is 0, the displayed results and ActConnect are cleared, so no value from an
		// earlier calculation stays in the row.
		if (this.gi_Mode == 0)
		{
			Utils._dtRowOutdoor["xActCapa_C"] = "";
			Utils._dtRowOutdoor["xActCapa_H"] = "";
			Utils._dtRowOutdoor["xActCapa_SC"] = "";
			
			Utils._dtRowOutdoor["xIndrTemp_C"] = "";
			Utils._dtRowOutdoor["xIndrTemp_H"] = "";

			Utils._dtRowOutdoor["xAct_IndrTC"] = "";
			Utils._dtRowOutdoor["xAct_IndrSC"] = "";
			Utils._dtRowOutdoor["xAct_IndrHC"] = "";

			Utils._dtRowOutdoor["xModelName"] = "";
			Utils._dtRowOutdoor["ActConnect"] = 0;
		}
	}

	// Token: 0x06000C67 RID: 3175 RVA: 0x000C8F94 File Offset: 0x000C7194
	private void SetIndoorInfo()
	{
		// INDR_Index and Name_Index both take gi_IndrIdx, while Outdr_Index and CnectOrder 1
		// further down link this single indoor unit to the outdoor row.
		Utils._dtRowIndoor["INDR_Index"] = this.gi_IndrIdx;
		Utils._dtRowIndoor["Name_Index"] = this.gi_IndrIdx;
		Utils._dtRowIndoor["Series"] = Utils._Series;
		Utils._dtRowIndoor["INDR_UName"] = this.txt_Name_Indr.Text;
		Utils._dtRowIndoor["INDR_Comment"] = this.txt_Comment_Indr.Text;
		Utils._dtRowIndoor["Indr_Status"] = 0;
		Utils._dtRowIndoor["INDR_Type"] = this.gi_INDR_Type;
		if (this.checkBox1.Checked)
		{
			Utils._dtRowIndoor["MA_Flag"] = 1;
			Utils._dtRowIndoor["INDR_Model"] = this.gi_INDR_Model;
		}
		else
		{
			Utils._dtRowIndoor["MA_Flag"] = 0;
			Utils._dtRowIndoor["INDR_Model"] = 0;
		}
		// SelectedIndex -1 means nothing is selected, and that is stored as remote controller type
		// 0.
		if (this.comb_RC.SelectedIndex == -1)
		{
			this.gi_RC1 = 0;
		}
		else
		{
			this.gi_RC1 = STC_GLB.Cnvrt_int(0, ((DataRowView)this.comb_RC.SelectedItem)["ValueMember"].ToString());
		}
		Utils._dtRowIndoor["RC1_Type"] = this.gi_RC1;
		// xTempC joins boxes 4 and 5, so entries 27 and 19 give "27/ 19". For type 30008 only box
		// 4 is used, matching the temperature-only conversion below.
		Utils._dtRowIndoor["xTempC"] = this.NumericTextBox(4).Text + "/ " + this.NumericTextBox(5).Text;
		if (this.gi_INDR_Type == 30008)
		{
			Utils._dtRowIndoor["xTempC"] = this.NumericTextBox(4).Text;
		}
		Utils._dtRowIndoor["xTmp_C"] = this.NumericTextBox(4).Text;
		Utils._dtRowIndoor["xRH_TmH"] = this.NumericTextBox(5).Text;
		Utils._dtRowIndoor["xRqTC"] = this.NumericTextBox(1).Text;
		Utils._dtRowIndoor["xRqSC"] = this.NumericTextBox(2).Text;
		Utils._dtRowIndoor["xTempH"] = this.NumericTextBox(6).Text;
		Utils._dtRowIndoor["xRqHC"] = this.NumericTextBox(3).Text;
		double parsedValue = 0.0;
		// When the capacity preference (_strPref[6]) is 2, each positive required capacity is
		// reformatted with BTU2strBTU. Zero or non-numeric entries keep their raw text.
		if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[6]].ToString()) == 2)
		{
			parsedValue = STC_GLB.Cnvrt_Double(this.NumericTextBox(1).Text);
			if (parsedValue > 0.0)
			{
				Utils._dtRowIndoor["xRqTC"] = this.UC.BTU2strBTU(parsedValue);
			}
			parsedValue = STC_GLB.Cnvrt_Double(this.NumericTextBox(2).Text);
			if (parsedValue > 0.0)
			{
				Utils._dtRowIndoor["xRqSC"] = this.UC.BTU2strBTU(parsedValue);
			}
			parsedValue = STC_GLB.Cnvrt_Double(this.NumericTextBox(3).Text);
			if (parsedValue > 0.0)
			{
				Utils._dtRowIndoor["xRqHC"] = this.UC.BTU2strBTU(parsedValue);
			}
		}
		Utils._dtRowIndoor["xAirFlow"] = this.NumericTextBox(9).Text;
		// Each numeric column is first set to DBNull and overwritten only when double.TryParse
		// succeeds, so a blank or non-numeric box is stored as null, not as zero.
		Utils._dtRowIndoor["xPressure"] = DBNull.Value;
		if (double.TryParse(this.NumericTextBox(10).Text, out parsedValue))
		{
			Utils._dtRowIndoor["xPressure"] = this.NumericTextBox(10).Text;
		}
		Utils._dtRowIndoor["Temp_H"] = this.UC.CnvertStdTemperature(this.NumericTextBox(6).Text);
		double coolingTemp = 0.0;
		double rhumidity = 0.0;
		// Type 30008 converts only the temperature and leaves RHumidity at 0.0; other types
		// convert temperature and box 5 together.
		if (this.gi_INDR_Type == 30008)
		{
			coolingTemp = this.UC.CnvertStdTemperature(this.NumericTextBox(4).Text);
		}
		else
		{
			this.UC.CnvertStdIndrCondition(this.NumericTextBox(4).Text, this.NumericTextBox(5).Text, out coolingTemp, out rhumidity);
		}
		Utils._dtRowIndoor["Temp_C"] = coolingTemp;
		Utils._dtRowIndoor["RHumidity"] = rhumidity;
		Utils._dtRowIndoor["Req_TC"] = DBNull.Value;
		if (double.TryParse(this.NumericTextBox(1).Text, out parsedValue))
		{
			Utils._dtRowIndoor["Req_TC"] = this.UC.CnvertStdCapacity(this.NumericTextBox(1).Text);
		}
		Utils._dtRowIndoor["Req_SC"] = DBNull.Value;
		if (double.TryParse(this.NumericTextBox(2).Text, out parsedValue))
		{
			Utils._dtRowIndoor["Req_SC"] = this.UC.CnvertStdCapacity(this.NumericTextBox(2).Text);
		}
		Utils._dtRowIndoor["Req_HC"] = DBNull.Value;
		if (double.TryParse(this.NumericTextBox(3).Text, out parsedValue))
		{
			Utils._dtRowIndoor["Req_HC"] = this.UC.CnvertStdCapacity(this.NumericTextBox(3).Text);
		}
		Utils._dtRowIndoor["AirFlow"] = DBNull.Value;
		if (double.TryParse(this.NumericTextBox(9).Text, out parsedValue))
		{
			Utils._dtRowIndoor["AirFlow"] = this.UC.CnvertStdFlow(this.NumericTextBox(9).Text);
		}
		Utils._dtRowIndoor["Pressure"] = DBNull.Value;
		if (double.TryParse(this.NumericTextBox(10).Text, out parsedValue))
		{
			Utils._dtRowIndoor["Pressure"] = this.UC.CnvertStdPressure(this.NumericTextBox(10).Text);
		}
		Utils._dtRowIndoor["Aperture_Ratio"] = DBNull.Value;
		// The aperture ratio is stored as text formatted with the percentage pattern that
		// formatDegit returns.
		if (double.TryParse(this.NumericTextBox(13).Text, out parsedValue))
		{
			string format = this.UC.formatDegit(enm_Preference.eum_Pct, 2);
			Utils._dtRowIndoor["Aperture_Ratio"] = STC_GLB.Cnvrt_Double(this.NumericTextBox(13).Text).ToString(format);
		}
		// When an indoor model is set, the capacities of the first matching connect row are
		// converted for display. This reads OutDR_Model from the outdoor row, so SetOurdoorInfo
		// must run first, and an empty result leaves xCapaC and xCapaH unchanged.
		if (!(Utils._dtRowIndoor["INDR_Model"].ToString() == "0"))
		{
			DataTable connectInfo = STC_GLB.mgo_Dba.Get_Connect_OutDRInfo_SN(Utils._Series, Utils._dtRowIndoor["INDR_Model"].ToString(), Utils._dtRowOutdoor["OutDR_Model"].ToString());
			if (connectInfo.Rows.Count > 0)
			{
				double connectCapa = STC_GLB.Cnvrt_Double(connectInfo.Rows[0]["C_Capa"].ToString());
				Utils._dtRowIndoor["xCapaC"] = this.UC.CnvertActCapacity(connectCapa);
				connectCapa = STC_GLB.Cnvrt_Double(connectInfo.Rows[0]["H_Capa"].ToString());
				Utils._dtRowIndoor["xCapaH"] = this.UC.CnvertActCapacity(connectCapa);
			}
		}
		Utils._dtRowIndoor["Outdr_Index"] = this.gi_OutdrIdx;
		Utils._dtRowIndoor["CnectOrder"] = 1;
	}

	// Token: 0x06000C68 RID: 3176 RVA: 0x000C9568 File Offset: 0x000C7768
	private void set_RererenceData()
	{
		// The connect lookup uses series, indoor model and outdoor model, and only its first row
		// is used. Raw C, SC and H capacities go into the Rer_ columns of both working rows, and C
		// and H are also converted into xCapaC and xCapaH.
		DataTable outdoorConnectInfo = STC_GLB.mgo_Dba.Get_Connect_OutDRInfo_SN(Utils._Series, Utils._dtRowIndoor["INDR_Model"].ToString(), Utils._dtRowOutdoor["OutDR_Model"].ToString());
		if (outdoorConnectInfo.Rows.Count > 0)
		{
			double actCapacity = STC_GLB.Cnvrt_Double(outdoorConnectInfo.Rows[0]["C_Capa"].ToString());
			Utils._dtRowIndoor["xCapaC"] = this.UC.CnvertActCapacity(actCapacity);
			actCapacity = STC_GLB.Cnvrt_Double(outdoorConnectInfo.Rows[0]["H_Capa"].ToString());
			Utils._dtRowIndoor["xCapaH"] = this.UC.CnvertActCapacity(actCapacity);
			Utils._dtRowIndoor["Rer_TC"] = outdoorConnectInfo.Rows[0]["C_Capa"];
			Utils._dtRowIndoor["Rer_SC"] = outdoorConnectInfo.Rows[0]["SC_Capa"];
			Utils._dtRowIndoor["Rer_HC"] = outdoorConnectInfo.Rows[0]["H_Capa"];
			Utils._dtRowOutdoor["Rer_TC"] = outdoorConnectInfo.Rows[0]["C_Capa"];
			Utils._dtRowOutdoor["Rer_SC"] = outdoorConnectInfo.Rows[0]["SC_Capa"];
			Utils._dtRowOutdoor["Rer_HC"] = outdoorConnectInfo.Rows[0]["H_Capa"];
		}
		else
		{
			// With no matching row, only a message box is shown; the rows stay unchanged and the
			// caller is not told.
			MessageBox.Show(string.Format("The unexpected error occurred. Please cancel processing once. Indoor: {0},  Outdoor: {1}", Utils._dtRowIndoor["INDR_Model"].ToString(), Utils._dtRowOutdoor["OutDR_Model"].ToString()));
		}
	}

	// Token: 0x06000C69 RID: 3177 RVA: 0x000C96DC File Offset: 0x000C78DC
	private void SNOutdoorSystemizedCalc()
	{
		// The wait cursor covers the whole calculation and is switched off at the end.
		Cursor.Current = Utils.WaitCursol(true);
		Outdoor_Capa_Class outdoor_Capa_Class = new Outdoor_Capa_Class();
		this.SetOurdoorInfo();
		this.SetIndoorInfo();
		// gdt_Indoor is cleared and given one copy of the indoor working row, because
		// OutdoorSystemizedCalc_SN works on that table by ref. Its first row is then copied back,
		// so the results reach the working row.
		this.gdt_Indoor.Clear();
		DataRow calcRow = this.gdt_Indoor.NewRow();
		calcRow.ItemArray = Utils._dtRowIndoor.ItemArray;
		this.gdt_Indoor.Rows.Add(calcRow);
		outdoor_Capa_Class.OutdoorSystemizedCalc_SN(Utils._dtRowOutdoor, ref this.gdt_Indoor);
		Utils._dtRowIndoor.ItemArray = this.gdt_Indoor.Rows[0].ItemArray;
		// With the check box off, the calculated models are shown and stored in gi_OutDR_Model and
		// gi_INDR_Model, and their specs are displayed. Check_HiLowLimit(true) runs for every type
		// except 30008, while manual mode only calls Check_HiLowLimit(false).
		if (!this.checkBox1.Checked)
		{
			this.lbl_IndrModel.Text = this.gdt_Indoor.Rows[0]["xModel"].ToString();
			if (this.gi_INDR_Type == 30008)
			{
				this.lbl_IndrModel.Visible = false;
			}
			else
			{
				this.lbl_IndrModel.Visible = true;
			}
			this.lbl_OutdrModel.Text = Utils._dtRowOutdoor["xModelName"].ToString();
			this.gi_OutDR_Model = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Model"].ToString());
			this.gi_INDR_Model = STC_GLB.Cnvrt_int(0, this.gdt_Indoor.Rows[0]["INDR_Model"].ToString());
			this.disp_OutdoorSpec(this.gi_OutDR_Model);
			this.disp_Indoor_Spec(this.gi_INDR_Model);
			if (this.gi_INDR_Type != 30008)
			{
				this.Check_HiLowLimit(true);
			}
		}
		else
		{
			this.Check_HiLowLimit(false);
		}
		this.disp_ActualCapacity();
		Cursor.Current = Utils.WaitCursol(false);
	}

	// Token: 0x06000C6A RID: 3178 RVA: 0x000C9858 File Offset: 0x000C7A58
	private void disp_ActualCapacity()
	{
		CF_Outdoor_New cf_Outdoor_New = new CF_Outdoor_New();
		// The capacity preference sets the number of decimals, and required and actual values are
		// rounded the same way before comparing. With one decimal, required 12.34 becomes 12.3,
		// and an actual 12.3 stays black rather than red.
		int methodKind = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[6]].ToString());
		int decimalPlace = this.UC.decimalDegit(enm_Preference.enm_Capacity, methodKind);
		double reqTC = Utils.RoundNumber(STC_GLB.Cnvrt_Double(this.NumericTextBox(1).Text), decimalPlace);
		double reqSC = Utils.RoundNumber(STC_GLB.Cnvrt_Double(this.NumericTextBox(2).Text), decimalPlace);
		double reqHC = Utils.RoundNumber(STC_GLB.Cnvrt_Double(this.NumericTextBox(3).Text), decimalPlace);
		double actTC = Utils.RoundNumber(STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["xTC"].ToString()), decimalPlace);
		double actSC = Utils.RoundNumber(STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["xSC"].ToString()), decimalPlace);
		double actHC = Utils.RoundNumber(STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["xHC"].ToString()), decimalPlace);
		// Each label is reset to black before its comparison, so a red color from an earlier run
		// does not remain.
		this.lbl_ActTC.ForeColor = Color.Black;
		if (reqTC > actTC)
		{
			this.lbl_ActTC.ForeColor = Color.Red;
		}
		this.lbl_ActTC.Text = Utils._dtRowIndoor["xTC"].ToString() + " " + this.UnitLabel(1).Text;
		this.lbl_ActSC.ForeColor = Color.Black;
		// For type 30005 the sensible capacity label is left blank and is never colored.
		if (this.gi_INDR_Type == 30005)
		{
			this.lbl_ActSC.Text = "";
		}
		else
		{
			if (reqSC > actSC)
			{
				this.lbl_ActSC.ForeColor = Color.Red;
			}
			this.lbl_ActSC.Text = Utils._dtRowIndoor["xSC"].ToString() + " " + this.UnitLabel(2).Text;
		}
		this.lbl_ActHC.ForeColor = Color.Black;
		if (reqHC > actHC)
		{
			this.lbl_ActHC.ForeColor = Color.Red;
		}
		this.lbl_ActHC.Text = Utils._dtRowIndoor["xHC"].ToString() + " " + this.UnitLabel(3).Text;
		string gs_Unit;
		// SlmPPFlg is brought up to date from the check box and pipe combo before the refrigerant
		// amount is calculated.
		if (this.checkBox1.Checked)
		{
			if (this.combPipe.SelectedIndex >= 0)
			{
				Utils._dtRowOutdoor["SlmPPFlg"] = STC_GLB.Cnvrt_int(0, ((DataRowView)this.combPipe.SelectedItem)["ValueMember"].ToString());
			}
		}
		else
		{
			Utils._dtRowOutdoor["SlmPPFlg"] = 0;
		}
		// Disp_AddRefrigient_SN returns the amount as text and puts its unit label in gs_Unit.
		string refrigerantMass = cf_Outdoor_New.Disp_AddRefrigient_SN(out gs_Unit);
		this.lbl_RefrigirantMass.Text = refrigerantMass + " " + gs_Unit;
		this.disp_IndrIcon();
	}

	// Token: 0x06000C6B RID: 3179 RVA: 0x000C9B14 File Offset: 0x000C7D14
	private void disp_IndrIcon()
	{
		// Icon priority: status "2" shows the error icon, otherwise MA_Flag "1" shows the manual
		// icon, otherwise -1 from the discontinuance check shows the discontinued icon. Any other
		// case keeps the normal icon set first.
		ImageClass imageClass = new ImageClass();
		this.pictBox_Indoor.Image = imageClass.get_IndrIcon(enm_ImageIcon.Normal);
		if (Utils._dtRowIndoor["Indr_Status"].ToString() == "2")
		{
			this.pictBox_Indoor.Image = imageClass.get_IndrIcon(enm_ImageIcon.Error);
		}
		else
		{
			if (Utils._dtRowIndoor["MA_Flag"].ToString() == "1")
			{
				this.pictBox_Indoor.Image = imageClass.get_IndrIcon(enm_ImageIcon.Manual);
			}
			else
			{
				int salesState = this.CM.Is_Sales_discontinuance(Utils._Series, Utils._dtRowIndoor["INDR_Type"].ToString(), Utils._dtRowIndoor["INDR_Model"].ToString());
				if (salesState == -1)
				{
					this.pictBox_Indoor.Image = imageClass.get_IndrIcon(enm_ImageIcon.Discon);
				}
			}
		}
	}
}
}
