/*
 * Validates and saves rows imported from an Excel sheet, and supplies the numeric ranges that the
 * import grids use. Check_Relative_Single walks every row of dtg_MLSN, paints each failing cell
 * light pink, reports each failure through StsStrp_NG, and returns false if any check failed. The
 * get_NumericTextBoxMaxMin_* helpers each return a four-slot array: [0] is the use flag (1 use, 0
 * no use), [1] is the maximum length, [2] is the maximum and [3] is the minimum. Save_ImportData
 * then runs a fixed chain of steps, and the chain it picks depends on whether Utils._Series is SN
 * or a VRF series.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NewVRF.Modure;
namespace NewVRF.Forms
{
	public partial class ImPortExcel_Form: Form
	{
		#region 공조조건 데이터 존재여부 체크-1
		/// <summary>
		/// Checks every grid row and returns false if any check failed in any row, since bCheck is
		/// never set back to true. Each checked cell must hold a non-null Value, because ToString
		/// is called on it directly. A cell that passes has its back color reset, so marks left by
		/// an earlier run are cleared.
		/// </summary>
		private bool Check_Relative_Single()
		{
			string Err_Msg = "";
			bool bCheck = true;
			// The error message is overwritten at each failure, so one pass can call StsStrp_NG
			// several times across rows and columns.
			for (int i = 0; i < dtg_MLSN.RowCount; i++) {
				//Outdoor_UniName
				string strColumn = "Outdr_UName";
				string strData = dtg_MLSN.Rows[i].Cells[strColumn].Value.ToString();
				// The outdoor unit name is compulsory. Only whitespace counts as empty, and a name
				// longer than 50 characters is also rejected.
				if (strData.Trim() == "") {
					dtg_MLSN.Rows[i].Cells[strColumn].Style.BackColor = Color.LightPink;
					Err_Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(9);
					Err_Msg = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, Err_Msg);
					ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, Err_Msg);
					bCheck = false;
				} else if (strData.Length > 50) {
					dtg_MLSN.Rows[i].Cells[strColumn].Style.BackColor = Color.LightPink;
					Err_Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1881);
					ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, Err_Msg);
					bCheck = false;
				} else {
					dtg_MLSN.Rows[i].Cells[strColumn].Style.BackColor = Color.Empty;
				}
				//Indoor_UniName
				//Indoor_Comment
				//Outdoor_Comment

				for (int j = 0; j < 3; j++) {
					switch (j) {
						case 0:
							strColumn = "INDR_UName";
							break;
						case 1:
							strColumn  = "INDR_Comment";
							break;
						default:
							strColumn = "Outdr_Comment";
							break;
					}
					strData = dtg_MLSN.Rows[i].Cells[strColumn].Value.ToString();
					if (strData.Length > 50) {
						dtg_MLSN.Rows[i].Cells[strColumn].Style.BackColor = Color.LightPink;
						Err_Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1881);
						ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, Err_Msg);
						bCheck = false;
					} else {
						dtg_MLSN.Rows[i].Cells[strColumn].Style.BackColor = Color.Empty;
					}
				}
				// For outdoor types whose HR flag is 3, the heating request is cleared before the
				// capacity check below, so that check reads the cleared value.
				if (ClsSTC_GLB.STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutdrType(dtg_MLSN.Rows[i].Cells["OutDR_Type"].Value.ToString()) == 3) {
					dtg_MLSN.Rows[i].Cells["xRqHC"].Value = "";
				}
				//요청총능력
				strColumn = "xRqTC";
				// The cell is first reset to Empty and is painted only when both the cooling
				// request and the heating request convert to 0. A row with 0 cooling and 5 heating
				// therefore passes.
				dtg_MLSN.Rows[i].Cells[strColumn].Style.BackColor = Color.Empty;
				strData = dtg_MLSN.Rows[i].Cells[strColumn].Value.ToString();
				if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(strData) == 0) {
					//Cooling only가 아닐 경우만 요청총능력 체크
					if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtg_MLSN.Rows[i].Cells["xRqHC"].Value.ToString()) == 0) {
						dtg_MLSN.Rows[i].Cells[strColumn].Style.BackColor = Color.LightPink;
						Err_Msg = Utils.get_ErrorMessage(ErrorMessageType.CapaCompulsoryError);
						ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, Err_Msg);
						bCheck = false;
					} else {
						dtg_MLSN.Rows[i].Cells[strColumn].Style.BackColor = Color.Empty;
					}
				}
				// All four temperature columns are compulsory. A cell fails only when its trimmed
				// text is empty, and its numeric value is not checked here.
				for (int j = 0; j < 4; j++) {
					switch (j) {
						case 0:
							strColumn = "xTmp_C";
							break;
						case 1:
							strColumn  = "xTempH";
							break;
						case 2:
							strColumn = "xTemp_C";
							break;
						default:
							strColumn = "xTemp_H";
							break;
					}
					strData = dtg_MLSN.Rows[i].Cells[strColumn].Value.ToString();
					if (strData.Trim() == "") {
						dtg_MLSN.Rows[i].Cells[strColumn].Style.BackColor = Color.LightPink;
						Err_Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(45);
						Err_Msg = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, Err_Msg);
						ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, Err_Msg);
						bCheck = false;
					} else {
						dtg_MLSN.Rows[i].Cells[strColumn].Style.BackColor = Color.Empty;
					}
				}

				int FlowPress = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["FlowPress"].ToString());
				int INDR_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtg_MLSN.Rows[i].Cells["INDR_Type"].Value.ToString());
				// Air flow and pressure are required only when CM.AirFlow_Control accepts the
				// FlowPress preference with this row's indoor type. Otherwise both cells keep
				// whatever color they already had.
				if (CM.AirFlow_Control(FlowPress, INDR_Type)) {
					strColumn = "xAirFlow";
					strData = dtg_MLSN.Rows[i].Cells[strColumn].Value.ToString();
					if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(strData) == 0) {
						dtg_MLSN.Rows[i].Cells[strColumn].Style.BackColor = Color.LightPink;
						Err_Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(20);
						Err_Msg = Utils.get_ErrorMessage(ErrorMessageType.noInputError, Err_Msg);
						ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, Err_Msg);
						bCheck = false;
					} else {
						dtg_MLSN.Rows[i].Cells[strColumn].Style.BackColor = Color.Empty;
					}
					strColumn = "xPressure";
					strData = dtg_MLSN.Rows[i].Cells[strColumn].Value.ToString();
					if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(strData) == 0) {
						dtg_MLSN.Rows[i].Cells[strColumn].Style.BackColor = Color.LightPink;
						Err_Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(21);
						Err_Msg = Utils.get_ErrorMessage(ErrorMessageType.noInputError, Err_Msg);
						ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, Err_Msg);
						bCheck = false;
					} else {
						dtg_MLSN.Rows[i].Cells[strColumn].Style.BackColor = Color.Empty;
					}
				}

				// When the Length preference is 1, the values are converted with UC.ft2m before
				// they are tested. Pipe length must then be greater than 0 and height difference
				// must be at least 0. Under any other preference, both only need to pass
				// Isnumeric.
				if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1) //trafnsfer
				{
					strColumn = "xActPLength";
					strData = dtg_MLSN.Rows[i].Cells[strColumn].Value.ToString();
					if (UC.ft2m(strData) <= 0) {
						dtg_MLSN.Rows[i].Cells[strColumn].Style.BackColor = Color.LightPink;
						Err_Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(129);
						Err_Msg = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, Err_Msg);
						ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, Err_Msg);
						bCheck = false;
					} else {
						dtg_MLSN.Rows[i].Cells[strColumn].Style.BackColor = Color.Empty;
					}
					strColumn = "xHeightDiff";
					strData = dtg_MLSN.Rows[i].Cells[strColumn].Value.ToString();
					if (UC.ft2m(strData) < 0) {
						dtg_MLSN.Rows[i].Cells[strColumn].Style.BackColor = Color.LightPink;
						Err_Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(130);
						Err_Msg = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, Err_Msg);
						ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, Err_Msg);
						bCheck = false;
					} else {
						dtg_MLSN.Rows[i].Cells[strColumn].Style.BackColor = Color.Empty;
					}
				} else { //si
					strColumn = "xActPLength";
					strData = dtg_MLSN.Rows[i].Cells[strColumn].Value.ToString();
					if (!ClsSTC_GLB.STC_GLB.Isnumeric(strData)) {
						dtg_MLSN.Rows[i].Cells[strColumn].Style.BackColor = Color.LightPink;
						Err_Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(129);
						Err_Msg = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, Err_Msg);
						ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, Err_Msg);
						bCheck = false;
					} else {
						dtg_MLSN.Rows[i].Cells[strColumn].Style.BackColor = Color.Empty;
					}
					strColumn = "xHeightDiff";
					strData = dtg_MLSN.Rows[i].Cells[strColumn].Value.ToString();
					if (!ClsSTC_GLB.STC_GLB.Isnumeric(strData)) {
						dtg_MLSN.Rows[i].Cells[strColumn].Style.BackColor = Color.LightPink;
						Err_Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(130);
						Err_Msg = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, Err_Msg);
						ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, Err_Msg);
						bCheck = false;
					} else {
						dtg_MLSN.Rows[i].Cells[strColumn].Style.BackColor = Color.Empty;
					}
				}
				// Clears the two length cells only while no check has failed so far, in this row
				// or in any earlier one.
				if (bCheck) {
					strColumn = "xActPLength";
					dtg_MLSN.Rows[i].Cells[strColumn].Style.BackColor = Color.Empty;
					strColumn = "xHeightDiff";
					dtg_MLSN.Rows[i].Cells[strColumn].Style.BackColor = Color.Empty;
				}

				//actual maximum lenght
				strColumn = "xActPLength";
				strData = dtg_MLSN.Rows[i].Cells[strColumn].Value.ToString();
				// Both lengths go through UC.CnvertStdLemgth, so they are compared in the same
				// unit. For example, a pipe length of 10 with a height difference of 12 fails with
				// message 811.
				double maxipal = UC.CnvertStdLemgth(strData);
				strColumn = "xHeightDiff";
				strData = dtg_MLSN.Rows[i].Cells[strColumn].Value.ToString();
				double hmax = UC.CnvertStdLemgth(strData);
				if (maxipal < hmax) {
					strColumn = "xActPLength";
					dtg_MLSN.Rows[i].Cells[strColumn].Style.BackColor = Color.LightPink;
					Err_Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(811);
					ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, Err_Msg);
					bCheck = false;
				}
				strColumn = "Position";
				int nPos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtg_MLSN.Rows[i].Cells[strColumn].Value.ToString());
				// For Position 0 or 2, the height difference must be greater than 0. Other
				// positions accept 0 or a negative value here.
				if (nPos == 0 || nPos == 2) {
					//높이차
					if (hmax <= 0) {
						strColumn = "xHeightDiff";
						dtg_MLSN.Rows[i].Cells[strColumn].Style.BackColor = Color.LightPink;
						Err_Msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(845);
						ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, Err_Msg);
						bCheck = false;
					}
				}
			}
			return bCheck;
		}
		#endregion //공조조건 데이터 존재여부 체크-1

		#region //NumericTextBoxMaxMin
		/// <summary>
		/// 실내기 Capacity와 AirFlow Max, Min 설정값
		/// </summary>
		/// <param name="pi_Nbr">
		/// 1: General Indoor Temperature Max
		/// 2: General Indoor Temperature Min
		/// 3, 4, 7: Capacity
		/// 5: External Static Pressure
		/// 6: Air Flow
		/// 8: Temperature
		/// </param>
		/// <returns></returns>
		private double[] get_NumericTextBoxMaxMin_Indoor(int pi_Nbr, int pi_INDR_Type)
		{
			// Builds the indoor range. Do_DigitFormat receives a preference kind, a sub-kind and
			// pi_Nbr, and it fills MaxLength, maxVal and minVal. A pi_Nbr with no case leaves
			// whatever NmTxtDigit holds after construction, with the use flag still 1.
			double[] aryReturn = new double[4];
			NewVRF.Modure.NmTxtDigit numDigit = new NewVRF.Modure.NmTxtDigit(1, 2);
			int AirFlowFlag = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_AirFlowFlag(pi_INDR_Type, Utils._Series);

			switch (pi_Nbr) {
				case 1:
					numDigit.Do_DigitFormat(enm_Preference.enm_IndoorCondition, 1, pi_Nbr);
					break;
				case 2:
					numDigit.Do_DigitFormat(enm_Preference.enm_IndoorCondition, 2, pi_Nbr);
					break;
				case 3:
				case 4:
				case 7:
					numDigit.Do_DigitFormat(enm_Preference.enm_Capacity, 0, pi_Nbr);
					break;
				case 5:
					numDigit.Do_DigitFormat(enm_Preference.enm_Press, AirFlowFlag, pi_Nbr);
					break;
				case 6:
					numDigit.Do_DigitFormat(enm_Preference.enm_Airflow, AirFlowFlag, pi_Nbr);
					break;
				case 8:
					numDigit.Do_DigitFormat(enm_Preference.enm_Temperature, 0, pi_Nbr);
					break;
			}
			aryReturn[0] = 1; //0: no use, 1: use
			aryReturn[1] = numDigit.MaxLength;
			aryReturn[2] = (double)numDigit.maxVal;
			aryReturn[3] = (double)numDigit.minVal;

			// External static pressure (5) and air flow (6) are marked no use when
			// Chcke_Valid_AirFlow rejects the indoor type. The limits are still filled in.
			if (pi_Nbr == 5 || pi_Nbr == 6)
			{
				if (Chcke_Valid_AirFlow(pi_INDR_Type.ToString()) == false)
				{
					aryReturn[0] = 0;
				}
			}

			return aryReturn;
		}
		private double[] get_NumericTextBoxMaxMin_DxKIn(int pi_Nbr, int pi_INDR_Type)
		{
			// Works like the indoor version, but it uses its own NmTxtDigit setup and a different
			// set of pi_Nbr cases. Here 3 and 8 are capacity and 10 is temperature.
			double[] aryReturn = new double[4];
			NewVRF.Modure.NmTxtDigit numDigit = new NewVRF.Modure.NmTxtDigit(1, 7);
			int AirFlowFlag = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_AirFlowFlag(pi_INDR_Type, Utils._Series);

			switch (pi_Nbr) {
				case 1:
					numDigit.Do_DigitFormat(enm_Preference.enm_IndoorCondition, 1, pi_Nbr);
					break;
				case 2:
					numDigit.Do_DigitFormat(enm_Preference.enm_IndoorCondition, 2, pi_Nbr);
					break;
				case 3:
				case 8:
					numDigit.Do_DigitFormat(enm_Preference.enm_Capacity, 0, pi_Nbr);
					break;
				case 10:
					numDigit.Do_DigitFormat(enm_Preference.enm_Temperature, 0, pi_Nbr);
					break;
			}

			aryReturn[0] = 1; //0: no use, 1: use
			aryReturn[1] = numDigit.MaxLength;
			aryReturn[2] = (double)numDigit.maxVal;
			aryReturn[3] = (double)numDigit.minVal;

			return aryReturn;
		}
		private double[] get_NumericTextBoxMaxMin_DxKOut(int pi_Nbr, int pi_INDR_Type)
		{
			double[] aryReturn = new double[4];
			// Differs from the DX kit indoor variant in its NmTxtDigit setup, and because 4, 5, 9
			// and 10 all map to temperature.
			NewVRF.Modure.NmTxtDigit numDigit = new NewVRF.Modure.NmTxtDigit(1, 8);
			int AirFlowFlag = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_AirFlowFlag(pi_INDR_Type, Utils._Series);

			switch (pi_Nbr) {
				case 1:
					numDigit.Do_DigitFormat(enm_Preference.enm_IndoorCondition, 1, pi_Nbr);
					break;
				case 2:
					numDigit.Do_DigitFormat(enm_Preference.enm_IndoorCondition, 2, pi_Nbr);
					break;
				case 3:
				case 8:
					numDigit.Do_DigitFormat(enm_Preference.enm_Capacity, 0, pi_Nbr);
					break;
				case 4:
				case 5:
				case 9:
				case 10:
					numDigit.Do_DigitFormat(enm_Preference.enm_Temperature, 0, pi_Nbr);
					break;
			}

			aryReturn[0] = 1; //0: no use, 1: use
			aryReturn[1] = numDigit.MaxLength;
			aryReturn[2] = (double)numDigit.maxVal;
			aryReturn[3] = (double)numDigit.minVal;

			return aryReturn;
		}

		/// <summary>
		/// 실외기 External Static Pressure, Temperature, Height Max, Min 설정값
		/// (실외기 Temperature의 Max와 Min 설정은 공조조건 탭에서만 한다)
		/// </summary>
		/// <param name="pi_Nbr">
		/// 1: General Outdoor Temperature Max
		/// 2: General Outdoor Temperature Min
		/// 3: Actual Pipe Length
		/// 4: Height Difference
		/// </param>
		/// <returns></returns>
		private double[] get_NumericTextBoxMaxMin_Outdoor(int pi_Nbr)
		{
			double[] aryReturn = new double[4];

			// pi_Nbr 5 skips the range lookup, so every slot stays 0 and the use flag reads no
			// use.
			if (pi_Nbr != 5) {
				NewVRF.Modure.NmTxtDigit numDigit = new NewVRF.Modure.NmTxtDigit(2, 2);
				switch (pi_Nbr) {
					case 1: //General
					case 2:
						numDigit.Do_DigitFormat(enm_Preference.enm_Temperature, 0, pi_Nbr);
						break;
					case 3://Actual PipeLength
					case 4://Height Difference
						numDigit.Do_DigitFormat(enm_Preference.enm_Length, 0, pi_Nbr);
						break;
				}
				aryReturn[0] = 1; //0: no use, 1: use
				aryReturn[1] = numDigit.MaxLength;
				aryReturn[2] = (double)numDigit.maxVal;
				aryReturn[3] = (double)numDigit.minVal;
			}

			return aryReturn;
		}
		/// <summary>
		/// 실외기 조합 설정값
		/// </summary>
		/// <param name="pi_OutDR_Type"></param>
		/// <returns></returns>
		private double[] get_NumericTextBoxMaxMin_Combination(int pi_OutDR_Type)
		{
			// Takes the connectable unit range from the default outdoor type row for the current
			// series. If no row is found, all four slots stay 0, which means no use.
			double[] aryReturn = new double[4];
			DataTable pdt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Default_Outdoor_Type(Utils._Series, pi_OutDR_Type);
			if (pdt.Rows.Count > 0)
			{
				aryReturn[0] = 1; //0: no use, 1: use
				aryReturn[1] = 4;
				// Connect_From is the lower bound and goes into slot 3, and Connect_To is the
				// upper bound and goes into slot 2, matching the layout of the other helpers.
				aryReturn[3] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdt.Rows[0]["Connect_From"].ToString());
				aryReturn[2] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdt.Rows[0]["Connect_To"].ToString());
			}
			return aryReturn;
		}
		/// <summary>
		/// 실외기 External Static Pressure, Temperature, Height Max, Min 설정값
		/// </summary>
		/// <param name="pi_OutDR_Type"></param>
		/// <param name="pi_Idx"></param>
		/// <returns></returns>
		private double[] get_NumericTextBoxMaxMin_OutdoorType(int pi_OutDR_Type, enm_Preference p_enm, int pi_Idx)
		{
			// Length ranges use 3 decimal places and all other kinds use 2. The outdoor type is
			// passed to Do_DigitFormat as the sub-kind.
			int DecimalMax = 2;
			if (p_enm == enm_Preference.enm_Length) {
				DecimalMax = 3;
			}
			double[] aryReturn = new double[4];
			NewVRF.Modure.NmTxtDigit numDigit = new NewVRF.Modure.NmTxtDigit(2, DecimalMax);
			numDigit.Do_DigitFormat(p_enm, pi_OutDR_Type, pi_Idx);
			aryReturn[0] = 1; //0: no use, 1: use
			aryReturn[1] = numDigit.MaxLength;
			aryReturn[2] = (double)numDigit.maxVal;
			aryReturn[3] = (double)numDigit.minVal;

			return aryReturn;
		}
		/// <summary>
		/// 실외기 HiHi, Hi, Low Max, Min 설정값
		/// </summary>
		/// <param name="pi_OutDR_Type"></param>
		/// <param name="pi_Position"></param>
		/// <returns></returns>
		private double[] get_NumericTextBoxMaxMin_HiLow(int pi_OutDR_Type, int pi_Position)
		{
			// Maps the position to a range number: 2 gives 3, 1 gives 2, and any other value gives
			// 1.
			double[] aryReturn = new double[4];
			int ni_Nbr = 1;
			if (pi_Position == 2) {
				//HiHi
				ni_Nbr = 3;
			} else if (pi_Position == 1) {
				//Hi
				ni_Nbr = 2;
			}
			//V2모델 OutDataPage창에서 range 체크가 있을때 사용
			if (Utils._Series == enm_Series.V2.ToString()) {
				// For the V2 series, the outdoor type is packed into the range number. For
				// example, position 1 with outdoor type 5 gives 2 * 1000 + 5 = 2005.
				ni_Nbr = (ni_Nbr * 1000) + pi_OutDR_Type;
			}
			NewVRF.Modure.NmTxtDigit numDigit = new NewVRF.Modure.NmTxtDigit(2, 2);
			numDigit.Do_DigitFormat(enm_Preference.enm_Length, ni_Nbr, 4); //4: enm_NbrHiLow
			aryReturn[0] = 1; //0: no use, 1: use
			// Slot 1 is fixed at 4, while the minimum and maximum come from the Length preference
			// lookup with index 4.
			aryReturn[1] = 4; //no use
			aryReturn[3] = (double)numDigit.minVal;
			aryReturn[2] = (double)numDigit.maxVal;

			return aryReturn;
		}
		/// <summary>
		/// Single모델 설정 값
		/// </summary>
		/// <param name="pi_Nbr"></param>
		/// <param name="pi_INDR_Type"></param>
		/// <returns></returns>
		private double[] get_NumericTextBoxMaxMin_Singl(int pi_Nbr, int pi_INDR_Type)
		{
			// Range lookup for Single model rows. The air flow flag is fetched only for air flow
			// (9) and pressure (10), because only those cases use it.
			double[] aryReturn = new double[4];
			NewVRF.Modure.NmTxtDigit numDigit = new NewVRF.Modure.NmTxtDigit(33, 2);//Single
			int AirFlowFlag = 0;
			if (pi_Nbr == 9 || pi_Nbr == 10) {
				AirFlowFlag = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_AirFlowFlag(pi_INDR_Type, Utils._Series);
			}
			switch (pi_Nbr) {
				case 4:
					numDigit.Do_DigitFormat(enm_Preference.enm_IndoorCondition, 1, pi_Nbr);
					break;
				case 5:
					numDigit.Do_DigitFormat(enm_Preference.enm_IndoorCondition, 2, pi_Nbr);
					break;
				case 1:
				case 2:
				case 3:
					numDigit.Do_DigitFormat(enm_Preference.enm_Capacity, 0, pi_Nbr);
					break;
				case 10:
					numDigit.Do_DigitFormat(enm_Preference.enm_Press, AirFlowFlag, pi_Nbr);
					break;
				case 9:
					numDigit.Do_DigitFormat(enm_Preference.enm_Airflow, AirFlowFlag, pi_Nbr);
					break;
				//Condition
				case 6:
				case 7:
				case 8:
					numDigit.Do_DigitFormat(enm_Preference.enm_Temperature, 0, pi_Nbr);
					break;
				//Length
				case 11:
				case 12:
					numDigit.Do_DigitFormat(enm_Preference.enm_Length, 0, pi_Nbr);
					break;
				//Perport
				case 13:
					numDigit.Do_DigitFormat(enm_Preference.eum_Pct, 2, pi_Nbr);
					break;
			}
			// Pipe length (11) and height difference (12) come back as no use under either Length
			// preference. Only the maximum length is filled in, and the minimum and maximum stay
			// 0.
			if (pi_Nbr == 11 || pi_Nbr == 12) {
				if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1) {
					aryReturn[0] = 0; //0: no use, 1: use
					aryReturn[1] = numDigit.MaxLength;
				} else {
					aryReturn[0] = 0; //0: no use, 1: use
					aryReturn[1] = numDigit.MaxLength;
				}
			} else {
				aryReturn[0] = 1; //0: no use, 1: use
				aryReturn[1] = numDigit.MaxLength;
				aryReturn[2] = (double)numDigit.maxVal;
				aryReturn[3] = (double)numDigit.minVal;
				// Air flow and pressure are also turned off when CM.AirFlow_Control rejects the
				// FlowPress preference for this indoor type, the same rule that
				// Check_Relative_Single applies.
				if (pi_Nbr == 9 || pi_Nbr == 10) {
					int FlowPress = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["FlowPress"].ToString());
					if (CM.AirFlow_Control(FlowPress, pi_INDR_Type) == false) {
						aryReturn[0] = 0; //0: no use, 1: use
					}
				}
			}

			return aryReturn;
		}
		#endregion //NumericTextBoxMaxMin

		private string Get_ChangedHiLow_DefaultHeight(string ps_Poskind)
		{
			// Returns "0.0" when the position converts to 1. Any other position gets a height of
			// 1.000, formatted by UC.mDec2m, or by UC.m2ft when the Length preference is 1.
			string Height = "0.0";
			if (ClsSTC_GLB.STC_GLB.Cnvrt_int(1, ps_Poskind) != 1) //position 이 low 가 안니면 default 디폴트 값 갱신
			{
				double test = 1.000;
				Height = UC.mDec2m(test);
				if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1) //transfer
				{
					Height = UC.m2ft(test);
				}
			}
			return Height;
		}

		#region "Save Import Data"
		private void Save_ImportData()
		{
			// SN rows are saved from gdt_Single in three steps. Indexes are assigned first, then
			// PTAC aperture ratios are clamped, so both are already in the rows when
			// Calc_Capacity_Single processes them.
			if (Utils._Series == enm_Series.SN.ToString()) {
				Set_Index2NewUnit_Single();
				Set_PTAC_Aperture_Ratio();
				Calc_Capacity_Single();
			} else {
				// The VRF chain builds the indoor, DX kit and outdoor tables, adds indoor rows,
				// calculates capacity and links units. It deletes indoor and outdoor units only as
				// its last steps.
				Set_Refrigerant_Outdr_Index();
				Make_DtIndoorTable();
				Make_DtDxKitInTable();
				Make_DtDxKitOutTable();
				Make_DtOutdoorTable();
				Add_DtIndoorTable();
				Calc_Capacity_VRF();
				Set_Non_Connected_Indoor();
				Update_UName_Outdoor();
				Set_DXK_CnctUntData();
				Delete_Indoor();
				Delete_Outdoor();
			}
		}
		#endregion //Save Import Data

		#region "Save Import Data" //SA/RA/PTAC/DX
		private void Set_Index2NewUnit_Single()
		{
			// Numbering continues from the current highest outdoor and indoor indexes. For
			// example, with maxima of 4 and 7, two new rows get indoor 8 and 9 and outdoor 5 and
			// 6.
			int Index_Outdr = Utils.get_MaxOutdrIndex();
			int Index_Indr = Utils.get_MaxIndrIndex();
			DataView dvw = new DataView(gdt_Single);
			// Only added rows that are not marked for deletion are numbered. The loop writes only
			// columns outside the filter, so the view's row count stays the same while it runs.
			dvw.RowFilter = "AddFlg > 0 And ModFlg <> -1";
			for (int i = 0; i < dvw.Count; i++) {
				//실내기 번호 붙이기
				Index_Indr = Index_Indr + 1;
				dvw[i]["INDR_Index"] = Index_Indr;
				//실외기 번호 붙이기
				Index_Outdr = Index_Outdr + 1;
				dvw[i]["Outdr_Index"] = Index_Outdr;
				// Each new Single row forms its own refrigerant system, numbered the same as its
				// outdoor unit.
				dvw[i]["RfgSysNo"] = Index_Outdr;
			}
		}
		private void Set_PTAC_Aperture_Ratio()
		{
			// Only modified rows whose indoor type has the PTAC flag set to 1 are checked against
			// range 13.
			for (int i = 0; i < gdt_Single.Rows.Count; i++) {
				if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_Single.Rows[i]["ModFlg"].ToString()) > 0) {
					if (DA.Get_IndrType_PTAC_Flg(Utils._Series, gdt_Single.Rows[i]["INDR_Type"].ToString()) == 1) {
						int INDR_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_Single.Rows[i]["INDR_Type"].ToString());
						double[] aryMax = get_NumericTextBoxMaxMin_Singl(13, INDR_Type);
						double Aperture_Ratio = ClsSTC_GLB.STC_GLB.Cnvrt_Double(gdt_Single.Rows[i]["Aperture_Ratio"].ToString());
						if (aryMax[0] == 1 && aryMax.Length == 4) {
							// A ratio outside the range is set to the maximum, even when it is
							// below the minimum. For example, with a range of 10 to 50, both 60
							// and 5 become 50.
							if (Aperture_Ratio < aryMax[3] || Aperture_Ratio > aryMax[2]) {
								gdt_Single.Rows[i]["Aperture_Ratio"] = aryMax[2];
							}
						}
					}
				}
			}
		}
		private void Calc_Capacity_Single()
		{
			// The form is disabled and the wait cursor shown while rows are processed, and both
			// are restored after the loop.
			Cursor.Current = Utils.WaitCursol(true);
			this.Enabled = false;
			// dtOutT has the indoor table's columns and no rows. SNOutdoorSystemizedCalc receives
			// it for each modified row.
			DataTable dtOutT = Utils._dstIndoor.Tables[0].Clone();
			dtOutT.Clear();
			for (int i = 0; i < gdt_Single.Rows.Count; i++) {
				// ModFlg above 0 recalculates and saves the row, and -1 deletes its units. Any
				// other value only copies the names and comments.
				int ModFlg = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_Single.Rows[i]["ModFlg"].ToString());
				if (ModFlg > 0) {
					// set_RH_TmH runs first so that xRH_TmH is in the row before the indoor and
					// outdoor info is read from it.
					set_RH_TmH(gdt_Single.Rows[i]);
					SetIndoorInfo_SN(gdt_Single.Rows[i]);
					SetOurdoorInfo_SN(gdt_Single.Rows[i]);
					SNOutdoorSystemizedCalc(dtOutT);
					save_SNIndrOutDr_Data();
				} else if (ModFlg == -1) {
					delete_InOutData_SN(gdt_Single.Rows[i]);
				} else {
					set_NameCommnt_SN(gdt_Single.Rows[i]);
				}
			}
			this.Enabled = true;
			Cursor.Current = Utils.WaitCursol(false);
		}

		private void delete_InOutData_SN(DataRow pdtRow)
		{
			// Find looks rows up by the index string and the series together. The indoor and
			// outdoor tables must have a primary key with those two columns in that order. A unit
			// that is not found is skipped.
			DataRow cDR = Utils._dstIndoor.Tables[0].Rows.Find(new object[] { pdtRow["INDR_Index"].ToString(), Utils._Series });
			if (cDR != null) {
				Utils._dstIndoor.Tables[0].Rows.Remove(cDR);
			}
			cDR = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { pdtRow["Outdr_Index"].ToString(), Utils._Series });
			if (cDR != null) {
				Utils._dstOutdoor.Tables[0].Rows.Remove(cDR);
			}
		}
		private void set_NameCommnt_SN(DataRow pdtRow)
		{
			// Copies only the user names and comments onto the existing indoor and outdoor rows.
			// No capacity data is touched.
			DataRow cDR1 = Utils._dstIndoor.Tables[0].Rows.Find(new object[] { pdtRow["INDR_Index"].ToString(), Utils._Series });
			if (cDR1 != null) {
				cDR1["INDR_UName"] = pdtRow["INDR_UName"].ToString();
				cDR1["INDR_Comment"] = pdtRow["INDR_Comment"].ToString();
			}
			DataRow cDR2 = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { pdtRow["Outdr_Index"].ToString(), Utils._Series });
			if (cDR2 != null) {
				cDR2["Outdr_UName"] = pdtRow["Outdr_UName"].ToString();
				cDR2["Outdr_Comment"] = pdtRow["Outdr_Comment"].ToString();
			}
		}

		private void set_RH_TmH(DataRow pdtRow)
		{
			// The two text boxes are temporary holders: txt1 carries the cooling temperature in,
			// and set_DafaultValue2nmTextBox2 leaves the derived value in txt2.
			NewVRF.Modure.CF_Indoor_New cCF = new NewVRF.Modure.CF_Indoor_New();
			CustomTool.NmTextBox txt1 = new CustomTool.NmTextBox();
			CustomTool.NmTextBox txt2 = new CustomTool.NmTextBox();
			txt1.Text = pdtRow["xTmp_C"].ToString();
			// The SN series sets the dry/wet parameters for the outdoor model with "C", and other
			// series reset them before the conversion.
			if (Utils._Series == "SN") {
				CM.set_DryWet_Para(Utils._Series, pdtRow["Outdr_Model"].ToString(), "C");
			} else {
				CM.reset_DryWet_Para();
			}
			cCF.set_DafaultValue2nmTextBox2(txt1, txt2);
			pdtRow["xRH_TmH"] = txt2.Text;
			// Resets the dry/wet parameters held by CM afterwards, so the model-specific setting
			// does not stay in place for later calls.
			CM.reset_DryWet_Para();
		}
		#endregion //end of ""Save Import Data" //SA/RA/PTAC/DX
	}
}
