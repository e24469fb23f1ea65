/*
 * Converts each indoor-unit row of a DataTable into display text, filling the x-prefixed columns
 * with temperatures, capacities, airflow, pressure, dimensions, weight, model name and picture,
 * using the CnvertAct* converters. Some values come from the row itself and others from spec
 * lookups through the database helpers, keyed by model, index, series and indoor type. Dry/wet and
 * DX-kit condition state on Utils is set before each row's indoor-condition conversion and reset
 * right after it, so it does not carry into the next row. Later steps deliberately overwrite
 * earlier ones: series, indoor type, CHFlag and outdoor-derived flags blank whole groups of
 * columns after they were converted, so the order of blocks matters.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ClosedXML.Excel;
namespace NewVRF
{
	namespace Modure
	{
		public partial class UnitConversion
		{
			
			/// <summary>
			/// Rewrites wdt in place, row by row; pdt_Outdoor is only read, to derive the HR and CH
			/// flags for each row. Every source column read below must exist, and
			/// Utils._dtPrefernce must have at least one row. Otherwise the exception is caught at
			/// the end and the remaining rows are left unconverted.
			/// </summary>
			public void indoorDatatableUnitChange_Simple(DataTable wdt, DataTable pdt_Outdoor)
			{
				// The helpers are created once per call and shared by all rows.
				ImageClass oImageClass = new ImageClass();
				DataAccess_Class oDataAccess_Class = new DataAccess_Class();
				CommonModule oCommonModule = new CommonModule();

				// A single try wraps the whole loop, so a failure on one row stops processing of
				// every later row while earlier rows keep their converted values.
				try {
					for (int i = 0; i <= wdt.Rows.Count - 1; i++) {
						string sTempC = wdt.Rows[i]["Temp_C"].ToString();
						string sRHumidity = wdt.Rows[i]["RHumidity"].ToString();

						string sTmpC_Chg = "";
						string sTmp_Chg = "";

						string mSeries = wdt.Rows[i]["Series"].ToString();
						// For SN and ML rows, the outdoor model found for the row's outdoor index
						// is loaded into the shared dry/wet fields with kind "C", ready for the
						// condition conversion at the CnvertActIndrCondition call. An empty model
						// result resets them instead.
						if (mSeries == enm_Series.SN.ToString() || mSeries == enm_Series.ML.ToString()) {
							string OutDr_Index = wdt.Rows[i]["Outdr_Index"].ToString();

							Utils._DW_OutDR_Model = oDataAccess_Class.get_Outdoor_Model_DOutdoor(mSeries, OutDr_Index);

							Utils._DW_HC_Kind = "C";
							Utils._DW_Series = mSeries;

							if (Utils._DW_OutDR_Model == "") {
								oCommonModule.reset_DryWet_Para();
                            }
						} else {
							oCommonModule.reset_DryWet_Para();
						}

						// The indoor type code is parsed once here and reused at the DX kit
						// checks; it is parsed again near the pressure block before the later type
						// tests.
						int mIndrType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt.Rows[i]["INDR_Type"].ToString());

						// Type 30001 and V2DXStd switch the indoor condition to DX-kit mode before
						// conversion. The restore call after the conversion runs for every row,
						// whatever its type.
						if (mIndrType == 30001 || mIndrType == NewVRF.Modure.enmIndoorType.V2DXStd) {
							Utils.ChangeIndoorCondition_DXKit();
						}

						this.CnvertActIndrCondition(sTempC, sRHumidity, out sTmpC_Chg, out sTmp_Chg);

						// Restoring and resetting straight after the conversion keeps this row's
						// series and outdoor model out of the next row's conversion.
						Utils.RestoreIndoorCondition_DXKit();
						oCommonModule.reset_DryWet_Para();

						wdt.Rows[i]["xTmp_C"] = sTmpC_Chg;
						wdt.Rows[i]["xRH_TmH"] = sTmp_Chg;

						// For example, converted values "27.0" and "50" give "27.0/50"; the two DX
						// kit types show only "27.0".
						wdt.Rows[i]["xTempC"] = sTmpC_Chg + "/" + sTmp_Chg;
						if (mIndrType == 30001 || mIndrType == NewVRF.Modure.enmIndoorType.V2DXStd) {
							wdt.Rows[i]["xTempC"] = sTmpC_Chg;
						}

						//SN의 Active 실내기는 'Temp_C'을 사용한다.
						if (Utils._Series == enm_Series.SN.ToString() && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt.Rows[i]["INDR_Type"].ToString()) == enmIndoorType.SNAD_COL) {
							wdt.Rows[i]["xTempC"] = this.CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(sTempC));
						}

						// mValue is reused as scratch for each parsed field in turn, so each
						// TryParse overwrites it.
						double mValue = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt.Rows[i]["Temp_H"].ToString());
						wdt.Rows[i]["xTempH"] = this.CnvertActTemperature(mValue);

						// Heat_Pump rows skip the total-capacity conversion, so xRqTC and xTC keep
						// whatever they held before for those rows.
						if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt.Rows[i]["INDR_Type"].ToString()) == enmIndoorType.Heat_Pump) {
							wdt.Rows[i]["xRqSC"] = DBNull.Value;
							wdt.Rows[i]["xSC"] = DBNull.Value;
						} else {
							// Each capacity follows the same pattern: a value that parses with the
							// current culture is converted, and anything else, including an empty
							// cell, clears the target.
							if (double.TryParse(wdt.Rows[i]["Req_TC"].ToString(), out mValue)) {
								wdt.Rows[i]["xRqTC"] = this.CnvertActCapacity(mValue);
							} else {
								wdt.Rows[i]["xRqTC"] = null;
							}

							if (double.TryParse(wdt.Rows[i]["Act_TC"].ToString(), out mValue)) {
								wdt.Rows[i]["xTC"] = this.CnvertActCapacity(mValue);
							} else {
								wdt.Rows[i]["xTC"] = null;
							}
						}

						if (double.TryParse(wdt.Rows[i]["Req_SC"].ToString(), out mValue)) {
							wdt.Rows[i]["xRqSC"] = this.CnvertActCapacity(mValue);
						} else {
							wdt.Rows[i]["xRqSC"] = null;
						}

						if (double.TryParse(wdt.Rows[i]["Act_SC"].ToString(), out mValue)) {
							wdt.Rows[i]["xSC"] = this.CnvertActCapacity(mValue);
						} else {
							wdt.Rows[i]["xSC"] = null;
						}

						if (double.TryParse(wdt.Rows[i]["Req_HC"].ToString(), out mValue)) {
							wdt.Rows[i]["xRqHC"] = this.CnvertActCapacity(mValue);
						} else {
							wdt.Rows[i]["xRqHC"] = null;
						}

						if (double.TryParse(wdt.Rows[i]["Act_HC"].ToString(), out mValue)) {
							wdt.Rows[i]["xHC"] = this.CnvertActCapacity(mValue);
						} else {
							wdt.Rows[i]["xHC"] = null;
						}

						// For SN Heat_Pump rows, all six capacity columns are cleared after the
						// conversions above, overriding them.
						if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt.Rows[i]["INDR_Type"].ToString()) == enmIndoorType.Heat_Pump) {
							if (Utils._Series == enm_Series.SN.ToString()) {
								wdt.Rows[i]["xRqTC"] = DBNull.Value;
								wdt.Rows[i]["xTC"] = DBNull.Value;
								wdt.Rows[i]["xRqSC"] = DBNull.Value;
								wdt.Rows[i]["xSC"] = DBNull.Value;
								wdt.Rows[i]["xRqHC"] = DBNull.Value;
								wdt.Rows[i]["xHC"] = DBNull.Value;
							}
						}

						if (Utils._Series == enm_Series.SN.ToString() && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt.Rows[i]["INDR_Type"].ToString()) == enmIndoorType.SNAD_COL) {
							//냉난방동시형실내기는 ActSC,ActHC가 다 저장되어 있으므로 표시하지 않더라도 countmaster되면 Keep_Area를 계산에 잘못 들어 감.
							wdt.Rows[i]["xRqSC"] = DBNull.Value;
							wdt.Rows[i]["xSC"] = DBNull.Value;
						}

						// The airflow source columns are optional. Readings below -100 count as no
						// value, so -999 clears the target while -50 is still converted.
						if (wdt.Columns.Contains("AirFlow_H")) {
							if (double.TryParse(wdt.Rows[i]["AirFlow_H"].ToString(), out mValue)) {
								if (mValue < -100) {
									wdt.Rows[i]["xAirFlow_H"] = null;
								} else {
									wdt.Rows[i]["xAirFlow_H"] = this.CnvertActFlow(mValue);
								}
							} else {
								wdt.Rows[i]["xAirFlow_H"] = null;
							}
						}

						if (wdt.Columns.Contains("AirFlow_L")) {
							if (double.TryParse(wdt.Rows[i]["AirFlow_L"].ToString(), out mValue)) {
								if (mValue < -100) {
									wdt.Rows[i]["xAirFlow_L"] = null;
								} else {
									wdt.Rows[i]["xAirFlow_L"] = this.CnvertActFlow(mValue);
								}
							} else {
								wdt.Rows[i]["xAirFlow_L"] = null;
							}
						}

						// Merges low and high into a "low-high" range in xAirFlow_H. For example,
						// "10" and "12" become "10-12". When the low value is empty, the high
						// value stays alone, and a bare "-" is cleared.
						if (wdt.Columns.Contains("AirFlow_H") && wdt.Columns.Contains("AirFlow_L")) {
							if (wdt.Rows[i]["xAirFlow_L"].ToString() != "")
								wdt.Rows[i]["xAirFlow_H"] = wdt.Rows[i]["xAirFlow_L"].ToString() + "-" + wdt.Rows[i]["xAirFlow_H"].ToString();
							if (wdt.Rows[i]["xAirFlow_H"].ToString() == "-")
								wdt.Rows[i]["xAirFlow_H"] = null;
						}

						if (double.TryParse(wdt.Rows[i]["Pressure"].ToString(), out mValue)) {
							wdt.Rows[i]["xPressure"] = this.CnvertActPressure(mValue);
						} else {
							wdt.Rows[i]["xPressure"] = null;
						}

						// xxPressure starts as a copy of the converted pressure and may be
						// replaced by the reference airflow just below.
						wdt.Rows[i]["xxPressure"] = wdt.Rows[i]["xPressure"];

						mIndrType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt.Rows[i]["INDR_Type"].ToString());

						// Only when the type displays airflow and the FlowPress preference is 1
						// does xxPressure get the reference airflow. SN looks it up by model
						// alone, while other series also pass the series.
						if (ClsSTC_GLB.STC_GLB.mgo_Dba.Is_dispAirFlow(mIndrType, Utils._Series) && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["FlowPress"].ToString()) == 1) {
							string Rer_SP = "";
							string Rer_AirFlow = "";
							int iRtn = 0;

							if (Utils._Series == enm_Series.SN.ToString()) {
								iRtn = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndrModel_RerAirFlow_SN(wdt.Rows[i]["INDR_Model"].ToString(), out Rer_AirFlow, out Rer_SP);
							} else {
								iRtn = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndrModel_RerAirFlow(Utils._Series, wdt.Rows[i]["INDR_Model"].ToString(), out Rer_AirFlow, out Rer_SP);
							}


							// A positive return means a reference airflow was found; otherwise
							// xxPressure keeps the pressure copy.
							if (iRtn > 0) {
								//V2 일 경우 기준풍량을 DB에서 조회한 대로 홀수개인지 짝수개인지에 대해서는 판단하지 않는다.
								wdt.Rows[i]["xxPressure"] = Rer_AirFlow;
							}
						}

						// The V2-only block fills the heat-exchanger volume, the flow/SP range and
						// the inside temperatures.
						if (Utils._Series == enm_Series.V2.ToString()) {

							if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt.Rows[i]["INDR_Type"].ToString()) == enmIndoorType.V2DXCon) {
								// V2DXCon rows have DXK_HtExchng cleared first, so xDXK_HtExchng
								// is converted from an empty string.
								wdt.Rows[i]["DXK_HtExchng"] = DBNull.Value;
							}

							wdt.Rows[i]["xDXK_HtExchng"] = this.CnvertActVolume(wdt.Rows[i]["DXK_HtExchng"].ToString());
							wdt.Rows[i]["xFlow"] = this.Make_Flowrate_SPRange(wdt.Rows[i]["INDR_Model"].ToString(), false);

							if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt.Rows[i]["INDR_Type"].ToString()) == enmIndoorType.V2DXCon) {
								// For V2DXCon, heating comes from the inside-temperature index and
								// cooling is "DBT/WBT". V2DXStd converts cooling and heating DBT
								// separately, and all other V2 types get empty strings.
								wdt.Rows[i]["xInsideTmp_H"] = this.Make_Inside_Temp("H", wdt.Rows[i]["Idx_Inside_H"].ToString());
								wdt.Rows[i]["xInsideTmp_C"] = this.CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt.Rows[i]["Discg_DBT_C"].ToString())) + "/" + this.CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt.Rows[i]["Discg_WBT_C"].ToString()));
							} else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt.Rows[i]["INDR_Type"].ToString()) == enmIndoorType.V2DXStd) {
								wdt.Rows[i]["xInsideTmp_C"] = this.CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt.Rows[i]["Discg_DBT_C"].ToString()));
								wdt.Rows[i]["xInsideTmp_H"] = this.CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt.Rows[i]["Discg_DBT_H"].ToString()));
							} else {
								wdt.Rows[i]["xInsideTmp_C"] = "";
								wdt.Rows[i]["xInsideTmp_H"] = "";
							}


						}

						// This runs for every series and relies on the numeric ordering of type
						// codes. Any type code below V2DXCon shows "-" in the three V2 columns,
						// overwriting the V2 block.
						if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt.Rows[i]["INDR_Type"].ToString()) < enmIndoorType.V2DXCon) {
							wdt.Rows[i]["xFlow"] = "-";
							wdt.Rows[i]["xInsideTmp_C"] = "-";
							wdt.Rows[i]["xInsideTmp_H"] = "-";
						}


						// Rated capacities are cleared first so a row that matches none of the
						// branches below does not keep a stale value.
						wdt.Rows[i]["xCapaC"] = null;
						wdt.Rows[i]["xCapaH"] = null;

						if (oCommonModule.Is_DxKit_Type(wdt.Rows[i]["INDR_Type"].ToString())) {

							// DX kits take the rated capacities from the row's own Rer_TC and
							// Rer_HC, not from a spec table.
							mValue = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt.Rows[i]["Rer_TC"].ToString());
							wdt.Rows[i]["xCapaC"] = this.CnvertActCapacity(mValue);

							mValue = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt.Rows[i]["Rer_HC"].ToString());
							wdt.Rows[i]["xCapaH"] = this.CnvertActCapacity(mValue);


							// By default the model shows the connected unit model; SN Heat_Pump
							// rows instead show the converted rated cooling capacity followed by
							// the unit label.
							wdt.Rows[i]["xModel"] = wdt.Rows[i]["CUnt_Model"];
                            
							if ((Utils._Series == enm_Series.SN.ToString() && mIndrType==enmIndoorType.Heat_Pump)) {
								wdt.Rows[i]["xModel"] = this.CnvertActCapacity(ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt.Rows[i]["Rer_TC"].ToString())) + this.get_dspUnitCapa();
							} else {
								// Only the first connected-unit row is used. When none is found,
								// airflow, SP, sound, MCA, WHD and weight keep their previous
								// values.
								DataTable mdt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_DXK_CnctUnt(Utils._Series, wdt.Rows[i]["INDR_Index"].ToString());
								if(mdt.Rows.Count>0){
									double mValue1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(mdt.Rows[0]["FanAirFlow_L"].ToString());
									string xAirFlow = this.CnvertActFlow(mValue1);

									mValue1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(mdt.Rows[0]["FanAirFlow_H"].ToString());
									this.CnvertActFlow(mValue1);

									// The high airflow is appended only when the raw FanAirFlow_H
									// text is non-empty, giving for example "10-12" or just "10".
									if (mdt.Rows[0]["FanAirFlow_H"].ToString() != "")
                                    { 
                                        xAirFlow = xAirFlow + "-" + this.CnvertActFlow(mValue1); 
                                    }

									wdt.Rows[i]["xAirFlow"] = xAirFlow;

									// DX kits show the low static pressure as xSp.
									wdt.Rows[i]["xSp"] = mdt.Rows[0]["Sp_Low"].ToString();
									
									
									// Sound shows "L-H" when a high value exists and only "L" when
									// the high value is blank after trimming.
									if (wdt.Columns.Contains("xSound")) {
										if (mdt.Rows[0]["Sound_H"].ToString().Trim() == "")
                                        {
                                            wdt.Rows[i]["xSound"] = mdt.Rows[0]["Sound_L"].ToString(); 
                                        }
										else
                                        {
                                            wdt.Rows[i]["xSound"] = mdt.Rows[0]["Sound_L"].ToString() + "-" + mdt.Rows[0]["Sound_H"].ToString();
                                        }
										
									}

									wdt.Rows[i]["xMCA"] = mdt.Rows[0]["MCA"].ToString();

									
									// An MCA that converts to 0 is shown as empty.
									double tmpValue = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt.Rows[i]["xMCA"].ToString());

									if (tmpValue == 0) { wdt.Rows[i]["xMCA"] = DBNull.Value; }

									// The W, H and D parts are joined as width x height x length,
									// for example "800x300x600".
									string wd = this.CnvertActDimension(mdt.Rows[0]["Dimention_W"].ToString());
									string ht = this.CnvertActDimension(mdt.Rows[0]["Dimention_H"].ToString());
									string dp = this.CnvertActDimension(mdt.Rows[0]["Dimention_L"].ToString());

									wdt.Rows[i]["xWHD"] = wd + "x" + ht + "x" + dp;

									mValue1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(mdt.Rows[0]["Weight"].ToString());
									wdt.Rows[i]["xWeight"] = this.CnvertActWeight(mValue1);
								}
							}


							// SN Heat_Pump DX kits take their picture from the indoor spec of the
							// model, set only when a file name exists. Other DX kits get a picture
							// chosen by series, type and the connected unit's picture number.
							if ((Utils._Series == enm_Series.SN.ToString() && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt.Rows[i]["INDR_Type"].ToString()) == enmIndoorType.Heat_Pump)) {
                                string mFileName = "";

                                DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt.Rows[i]["INDR_Model"].ToString()));
                                if (dt.Rows.Count > 0)
                                {
                                    mFileName = dt.Rows[0]["Pict_FileName"].ToString();
                                    if (mFileName != "")
                                    {
                                        wdt.Rows[i]["xPicture"] = oCommonModule.get_IndoorSmallPictureImage(mFileName);
                                    }
                                }

                            }
							else {
								wdt.Rows[i]["xPicture"] = oDataAccess_Class.Get_DXKit_Picture(wdt.Rows[i]["Series"].ToString(), 0, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt.Rows[i]["INDR_Type"].ToString()), ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt.Rows[i]["CUnt_PictNo"].ToString()));
							}

							//냉난방동시형(단상 . CHFlag : 1- Cooling Only, 2- Heating Only)
							if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt.Rows[i]["CHFlag"].ToString()) == 1) {
								wdt.Rows[i]["xTempH"] = null;
								wdt.Rows[i]["xRqHC"] = null;
								wdt.Rows[i]["xHC"] = null;
								wdt.Rows[i]["xCapaH"] = null;

								if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt.Rows[i]["INDR_Type"].ToString()) == enmIndoorType.V2DXStd || ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt.Rows[i]["INDR_Type"].ToString()) == enmIndoorType.Heat_Pump) {
									wdt.Rows[i]["xInsideTmp_H"] = null;
								}
							} else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt.Rows[i]["CHFlag"].ToString()) == 2) {
								wdt.Rows[i]["xTempC"] = null;
								wdt.Rows[i]["xRqTC"] = null;
								wdt.Rows[i]["xTC"] = null;
								wdt.Rows[i]["xCapaC"] = null;
								wdt.Rows[i]["xRqSC"] = null;
								wdt.Rows[i]["xSC"] = null;

								if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt.Rows[i]["INDR_Type"].ToString()) == enmIndoorType.V2DXStd || ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt.Rows[i]["INDR_Type"].ToString()) == enmIndoorType.Heat_Pump) {
									wdt.Rows[i]["xInsideTmp_C"] = null;
								}
							}

						} else {
							// A model of "0" skips the spec lookup, and the type name is written
							// only when xModel is still null.
							if (wdt.Rows[i]["INDR_Model"].ToString() == "0") {
								if (wdt.Rows[i].IsNull("xModel")) {
									wdt.Rows[i]["xModel"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorTypeName(wdt.Rows[i]["Series"].ToString(), wdt.Rows[i]["INDR_Type"].ToString());
								}
							} else {
								// The spec row is looked up by the model parsed as an integer, and
								// only its first row is used. With no spec row, the capacity,
								// model and detail columns keep their earlier values.
								DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt.Rows[i]["INDR_Model"].ToString()));
								if (dt.Rows.Count>0) {

									// SN takes rated capacities from the row; other series take
									// C_Capa and H_Capa from the spec.
									if (Utils._Series == enm_Series.SN.ToString()) {

										mValue = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt.Rows[i]["Rer_TC"].ToString());
										wdt.Rows[i]["xCapaC"] = this.CnvertActCapacity(mValue);

										mValue = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt.Rows[i]["Rer_HC"].ToString());
										wdt.Rows[i]["xCapaH"] = this.CnvertActCapacity(mValue);
									} else {  //그외 

										mValue = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["C_Capa"].ToString());
										wdt.Rows[i]["xCapaC"] = this.CnvertActCapacity(mValue);

										mValue = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["H_Capa"].ToString());
										wdt.Rows[i]["xCapaH"] = this.CnvertActCapacity(mValue);

									}


									// An existing non-empty model name is kept. Otherwise Brand 1
									// uses INDR_Name_G instead of INDR_Name_F, and the name is
									// then passed through make_Future_ModelName with FutureFlag
									// and MA_Flag.
									if (wdt.Rows[i].IsNull("xModel") || wdt.Rows[i]["xModel"].ToString() == "") {
										wdt.Rows[i]["xModel"] = dt.Rows[0]["INDR_Name_F"];

										if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1) {
											wdt.Rows[i]["xModel"] = dt.Rows[0]["INDR_Name_G"];
										}

										int MA_Flag = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt.Rows[i]["MA_Flag"].ToString());
										wdt.Rows[i]["xModel"] = this.make_Future_ModelName(wdt.Rows[i]["xModel"].ToString(), wdt.Rows[i]["FutureFlag"].ToString(), MA_Flag);
									}


									// Non-V2 series build the airflow range from the spec,
									// clearing it when both spec values are database nulls. V2
									// gets airflow and sound as the first two entries of the
									// returned array.
									if (Utils._Series != enm_Series.V2.ToString()) {
										double mValue1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["FanAirFlow_L"].ToString());
										string xAirFlow = this.CnvertActFlow(mValue1);
										mValue = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["FanAirFlow_H"].ToString());
									 this.CnvertActFlow(mValue);

										if (dt.Rows[0]["FanAirFlow_H"].ToString() != "") {
											xAirFlow = xAirFlow + "-" + this.CnvertActFlow(mValue);
										}

										wdt.Rows[i]["xAirFlow"] = xAirFlow;

										// The DBNull check runs after the range is built, so it
										// overrides a range made from two empty values.
										if (dt.Rows[0]["FanAirFlow_L"] == DBNull.Value && dt.Rows[0]["FanAirFlow_H"] == DBNull.Value) {
											wdt.Rows[i]["xAirFlow"] = DBNull.Value;
										}


										wdt.Rows[i]["xSp"] = dt.Rows[0]["Sp"].ToString();
										if (wdt.Columns.Contains("xSound")) {
											if (dt.Rows[0]["Sound_H"].ToString().Trim() == "") {
												wdt.Rows[i]["xSound"] = dt.Rows[0]["Sound_L"].ToString();
											} else {
												wdt.Rows[i]["xSound"] = dt.Rows[0]["Sound_L"].ToString() + "-" + dt.Rows[0]["Sound_H"].ToString();
											}

											// Sound is cleared when both spec sound values are
											// database nulls, overriding the text built above.
											if (dt.Rows[0]["Sound_L"] == DBNull.Value && dt.Rows[0]["Sound_H"] == DBNull.Value) {
												wdt.Rows[i]["xSound"] = DBNull.Value;
											}


										}
									} else {
										string[] xtmp = oDataAccess_Class.Get_Airflow_Sound_Type(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt.Rows[i]["INDR_Type"].ToString()), wdt.Rows[i]["INDR_Index"].ToString(), wdt.Rows[i]["INDR_Model"].ToString(), wdt, false);
										wdt.Rows[i]["xAirFlow"] = xtmp[0];

										if (wdt.Columns.Contains("xSound")) {
											wdt.Rows[i]["xSound"] = xtmp[1];
										}
									}

									// When the column exists, xSp is set from the spec's Sp for
									// every series, including V2 rows that skipped the earlier
									// assignment.
									if (wdt.Columns.Contains("xSp")) {
										wdt.Rows[i]["xSp"] = dt.Rows[0]["Sp"].ToString();
									}

									if (wdt.Columns.Contains("xMCA")) {   //단상으로 변경시 업데이트 되는 부분 .
										wdt.Rows[i]["xMCA"] = dt.Rows[0]["MCA"].ToString();
									}

									if (wdt.Columns.Contains("xWHD")) {
										// A Dimension preference of 0 shows the metric dimension
										// text with the local group separator; any other value
										// shows the inch column.
										if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Dimension"].ToString()) == 0) {
											wdt.Rows[i]["xWHD"] = Utils.ConvertLocalGroupSeparator(dt.Rows[0]["Dimention"].ToString());
										} else {
											wdt.Rows[i]["xWHD"] = dt.Rows[0]["Dimention_inch"].ToString();
										}
									}

									if (wdt.Columns.Contains("xWeight")) {
										mValue = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Weight"].ToString());
										wdt.Rows[i]["xWeight"] = this.CnvertActWeight(mValue);

										// A database-null weight clears the column after
										// conversion, whatever the converter returned.
										if (dt.Rows[0]["Weight"] == DBNull.Value) {
											wdt.Rows[i]["xWeight"] = DBNull.Value;
										}
									}
									if (wdt.Columns.Contains("xPicture")) {
										string mFileName = dt.Rows[0]["Pict_FileName"].ToString();
										// An empty file name leaves xPicture unchanged.
										if (mFileName != "") {
											wdt.Rows[i]["xPicture"] = oCommonModule.get_IndoorSmallPictureImage(mFileName);
										}
									}

									if (wdt.Columns.Contains("Rated_MCA")) {
										wdt.Rows[i]["Rated_MCA"] = dt.Rows[0]["Rated_MCA"].ToString();
									}

									// In SN, SNAD_COL rows replace the model name with the name
									// returned for 37, overriding any name set above.
									if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt.Rows[i]["INDR_Type"].ToString()) == enmIndoorType.SNAD_COL) {  //냉난방동시형
										if (Utils._Series == enm_Series.SN.ToString()) {
											wdt.Rows[i]["xModel"] = oCommonModule.Get_InverterChiller_Uname(37);
										}
									}

								}

								// ML and SN rows get an HR flag from the outdoor table; a value of
								// 3 clears the heating temperature and capacity columns.
								if (Utils._Series == enm_Series.ML.ToString() || Utils._Series == enm_Series.SN.ToString()) {
                                    int mHrFlag = oDataAccess_Class.get_HrFlag_M_OutdrType(wdt.Rows[i], pdt_Outdoor);
                                    if (mHrFlag == 3) {
										wdt.Rows[i]["xTempH"] = DBNull.Value;
										wdt.Rows[i]["xRqHC"] = DBNull.Value;
										wdt.Rows[i]["xHC"] = DBNull.Value;
										wdt.Rows[i]["xCapaH"] = DBNull.Value;
									}
								}
							}
						}

						//냉난방동시형(삼상)
                        int mCHFlag = oDataAccess_Class.get_CHFlag_M_OutdrType(wdt.Rows[i], pdt_Outdoor);
                        // The CH flag is derived from the outdoor table for every row, DX kit or
                        // not. A value of 1 also clears the heating inside temperature, which the
                        // CHFlag block above does not always do.
                        if (mCHFlag == 1) {
							wdt.Rows[i]["xTempH"] = DBNull.Value;
							wdt.Rows[i]["xRqHC"] = DBNull.Value;
							wdt.Rows[i]["xHC"] = DBNull.Value;
							wdt.Rows[i]["xInsideTmp_H"] = DBNull.Value;
						}
					}
				} catch (Exception) {
					//DataTable 단위변환 실패
				}

			}



		}
	}

}
