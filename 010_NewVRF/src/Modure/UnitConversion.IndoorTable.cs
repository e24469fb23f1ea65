/*
 * Fills the display columns (names starting with "x") of every indoor row in
 * Utils._dstIndoor.Tables[0], and then of the single row Utils._dtRowIndoor, from their raw
 * columns. Temperatures, capacities, air flow, pressure and volume go through the class's Cnvrt*
 * methods; model names, pipe sizes and icons are looked up per row. Before each indoor-condition
 * conversion the shared Utils._DW_* dry/wet globals are set or reset, and they are reset again
 * right after, so one row's settings never carry into the next. All work runs inside one try whose
 * catch is empty, so an exception ends processing silently and rows already handled keep their new
 * values.
 */
using ClosedXML.Excel;
using NewVRF.ClsSTC_GLB;
using System;
using System.Data;
using System.Windows.Forms;

namespace NewVRF.Modure
{
    public partial class UnitConversion
    {

        /// <summary>
        /// Updates the rows in place and returns nothing. The table loop and the single-row block
        /// follow the same order, but the single row gets fewer rules: no DX-kit condition swap, no
        /// model name, pipe size or icon, and no CHFlag masking.
        /// </summary>
        public void indoorDatatableUnitChange()
        {
            ImageClass imageClass = new ImageClass();
            CommonModule commonModule = new CommonModule();
            // Separate instance used only at the xModel capacity label for type 30005; every other
            // conversion in this method runs on the current instance.
            UnitConversion unitConversion = new UnitConversion();
            DataAccessIF_Class dif = new DataAccessIF_Class();
            DataAccess_Class dac = new DataAccess_Class();



            // The catch below is empty, so any failure stops the remaining rows and the single-row
            // step without reporting anything.
            try
            {
                // Rows of table 0 are edited directly, so the caller sees the converted columns
                // without reloading the table.
                DataTable dt = Utils._dstIndoor.Tables[0];

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Called once per table row and once more for the single row, so the count of
                    // calls equals the row count plus one when that row is processed.
                    IncreasePGB();

                    // Raw values are read as strings, and CnvertActIndrCondition fills tmp_C and
                    // rh_tmH through its out parameters.
                    string temp_C = dt.Rows[i]["Temp_C"].ToString();
                    string rh = dt.Rows[i]["RHumidity"].ToString();

                    string tmp_C = "";
                    string rh_tmH = "";

                    //wet Bulb(Dry-wet) 설정 : SN/ML 시리즈일 경우에만
                    string series = dt.Rows[i]["Series"].ToString();
                    // Only SN and ML rows set the dry/wet globals from the connected outdoor
                    // model, with the heat/cool kind fixed to C. An empty model string resets them
                    // at once, so the conversion runs without dry/wet handling.
                    if (series == enm_Series.SN.ToString() || series == enm_Series.ML.ToString())
                    {
                        string outdrIndex = dt.Rows[i]["Outdr_Index"].ToString();
                        Utils._DW_OutDR_Model = dac.get_Outdoor_Model_DOutdoor(series, outdrIndex);
                        Utils._DW_HC_Kind = enm_HCkind.C.ToString();
                        Utils._DW_Series = series;
                        //DH Model 이 수도 Type 이라고 판단되면 강제 해제
                        if (Utils._DW_OutDR_Model == "")
                        {
                            commonModule.reset_DryWet_Para();
                        }
                    }
                    else
                    {
                        // Resetting for every other series clears any dry/wet state left behind by
                        // an earlier SN or ML row.
                        commonModule.reset_DryWet_Para();
                    }

                    // INDR_Type is parsed with 0 as the fallback, so a blank or non-numeric type
                    // matches none of the 300xx codes below.
                    int nType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[i]["INDR_Type"].ToString());
                    // Types 30001 and 30002 switch the shared indoor condition before conversion.
                    // The restore call after the conversion runs for every row, whether or not a
                    // switch happened.
                    if (nType == 30001 || nType == 30002)
                    {
                        Utils.ChangeIndoorCondition_DXKit();
                    }

                    // Must run after the dry/wet globals are set above, because they are read
                    // while the conversion is in progress.
                    CnvertActIndrCondition(temp_C, rh, out tmp_C, out rh_tmH);
                    Utils.RestoreIndoorCondition_DXKit();

                    // Clears the dry/wet globals straight after the conversion, so later rows and
                    // other callers start from a reset state.
                    commonModule.reset_DryWet_Para();

                    dt.Rows[i]["xTmp_C"] = tmp_C;
                    dt.Rows[i]["xRH_TmH"] = rh_tmH;
                    // Combined display value, e.g. tmp_C "27" and rh_tmH "50" give "27/50"; the
                    // next two checks may overwrite it.
                    dt.Rows[i]["xTempC"] = tmp_C + "/" + rh_tmH;

                    //DxKit 일경우 RH_Tm_H 값 오류 수정
                    if (nType == 30001 || nType == 30002)
                    {
                        // For types 30001 and 30002 the second half is dropped, so only the
                        // converted temperature is shown.
                        dt.Rows[i]["xTempC"] = tmp_C;
                    }

                    //CassetteFreshMain 습구온도적용
                    if (Utils._Series == enm_Series.SN.ToString() && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[i]["INDR_Type"].ToString()) == 30008)
                    {
                        // This check reads the global Utils._Series, not the row's own Series
                        // column. For type 30008 it replaces xTempC with the converted raw Temp_C
                        // alone.
                        dt.Rows[i]["xTempC"] = CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(temp_C));
                    }



                    // Temp_H has no TryParse guard and goes straight through Cnvrt_Double. The
                    // variable value is reused by each TryParse below.
                    double value = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[i]["Temp_H"].ToString());
                    dt.Rows[i]["xTempH"] = CnvertActTemperature(value);

                    // Pattern repeated for each capacity column: a parsable value is converted,
                    // and anything else clears the display column.
                    if (double.TryParse(dt.Rows[i]["Req_TC"].ToString(), out value) == true)
                    {
                        dt.Rows[i]["xRqTC"] = CnvertActCapacity(value);
                    }
                    else
                    {
                        dt.Rows[i]["xRqTC"] = null;
                    }
                    if (double.TryParse(dt.Rows[i]["Act_TC"].ToString(), out value) == true)
                    {
                        dt.Rows[i]["xTC"] = CnvertActCapacity(value);
                    }
                    else
                    {
                        dt.Rows[i]["xTC"] = null;
                    }
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[i]["INDR_Type"].ToString()) == 30005)
                    {
                        // Type 30005 never shows sensible capacity; both sensible columns are set
                        // to DBNull whatever Req_SC and Act_SC hold.
                        dt.Rows[i]["xRqSC"] = System.DBNull.Value;
                        dt.Rows[i]["xSC"] = System.DBNull.Value;
                    }
                    else
                    {
                        if (double.TryParse(dt.Rows[i]["Req_SC"].ToString(), out value) == true)
                        {
                            dt.Rows[i]["xRqSC"] = CnvertActCapacity(value);
                        }
                        else
                        {
                            dt.Rows[i]["xRqSC"] = null;
                        }
                        if (double.TryParse(dt.Rows[i]["Act_SC"].ToString(), out value) == true)
                        {
                            dt.Rows[i]["xSC"] = CnvertActCapacity(value);
                        }
                        else
                        {
                            dt.Rows[i]["xSC"] = null;
                        }
                    }
                    if (double.TryParse(dt.Rows[i]["Req_HC"].ToString(), out value) == true)
                    {
                        dt.Rows[i]["xRqHC"] = CnvertActCapacity(value);
                    }
                    else
                    {
                        dt.Rows[i]["xRqHC"] = null;
                    }
                    if (double.TryParse(dt.Rows[i]["Act_HC"].ToString(), out value) == true)
                    {
                        dt.Rows[i]["xHC"] = CnvertActCapacity(value);
                    }
                    else
                    {
                        dt.Rows[i]["xHC"] = null;
                    }
                    // Cleared first, so a row whose spec lookup finds nothing ends with empty
                    // rated capacities rather than stale ones.
                    dt.Rows[i]["xCapaC"] = null;
                    dt.Rows[i]["xCapaH"] = null;
                    // DX-kit rows take their rated capacities from the row's own Rer_TC and Rer_HC
                    // columns, not from the indoor spec table.
                    if (commonModule.Is_DxKit_Type(dt.Rows[i]["INDR_Type"].ToString()))
                    {
                        value = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[i]["Rer_TC"].ToString());
                        dt.Rows[i]["xCapaC"] = CnvertActCapacity(value);
                        value = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[i]["Rer_HC"].ToString());
                        dt.Rows[i]["xCapaH"] = CnvertActCapacity(value);

                        // Stays "0" when no spec row is found, so the type-30005 label below would
                        // then show a converted capacity of zero.
                        string cCapa = "0";
                        DataTable dtIndoorInfo = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[i]["INDR_Model"].ToString()));
                        if (dtIndoorInfo.Rows.Count > 0)
                        {
                            // The F name is the default, and it is replaced by the G name when the
                            // preference Brand equals enm_Brand.Global.
                            dt.Rows[i]["xDXKit"] = dtIndoorInfo.Rows[0]["INDR_Name_F"];

                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_Brand.Global)
                                dt.Rows[i]["xDXKit"] = dtIndoorInfo.Rows[0]["INDR_Name_G"];

                            cCapa = dtIndoorInfo.Rows[0]["C_Capa"].ToString();
                        }
                        // The model text starts as the CUnt_Model column. For type 30005 under the
                        // SN series it becomes the converted spec C_Capa followed by the capacity
                        // unit label.
                        dt.Rows[i]["xModel"] = dt.Rows[i]["CUnt_Model"].ToString();
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[i]["INDR_Type"].ToString()) == 30005)
                        {
                            if (Utils._Series == enm_Series.SN.ToString())
                            {
                                dt.Rows[i]["xModel"] = unitConversion.CnvertActCapacity(ClsSTC_GLB.STC_GLB.Cnvrt_Double(cCapa)) + unitConversion.get_dspUnitCapa();
                            }
                        }

                        // For type 30005 this overwrites the spec name set above, so xDXKit shows
                        // the CUnt_Model value.
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[i]["INDR_Type"].ToString()) == 30005) dt.Rows[i]["xDXKit"] = dt.Rows[i]["CUnt_Model"].ToString();

                        // The unmasked values are copied into the xx* columns before the CHFlag
                        // masking below, so those columns keep both heating and cooling figures.
                        dt.Rows[i]["xxTempH"] = dt.Rows[i]["xTempH"];
                        dt.Rows[i]["xxRqHC"] = dt.Rows[i]["xRqHC"];
                        dt.Rows[i]["xxHC"] = dt.Rows[i]["xHC"];
                        dt.Rows[i]["xxCapaH"] = dt.Rows[i]["xCapaH"];
                        dt.Rows[i]["xxTempC"] = dt.Rows[i]["xTempC"];
                        dt.Rows[i]["xxRqTC"] = dt.Rows[i]["xRqTC"];
                        dt.Rows[i]["xxTC"] = dt.Rows[i]["xTC"];
                        dt.Rows[i]["xxCapaC"] = dt.Rows[i]["xCapaC"];
                        dt.Rows[i]["xxRqSC"] = dt.Rows[i]["xRqSC"];
                        dt.Rows[i]["xxSC"] = dt.Rows[i]["xSC"];

                        // CHFlag 1 blanks the heating display columns and CHFlag 2 blanks the
                        // cooling and sensible ones. Any other value leaves both sets shown.
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[i]["CHFlag"].ToString()) == 1)
                        {
                            dt.Rows[i]["xTempH"] = null;
                            dt.Rows[i]["xRqHC"] = null;
                            dt.Rows[i]["xHC"] = null;
                            dt.Rows[i]["xCapaH"] = null;
                        }
                        else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[i]["CHFlag"].ToString()) == 2)
                        {
                            dt.Rows[i]["xTempC"] = null;
                            dt.Rows[i]["xRqTC"] = null;
                            dt.Rows[i]["xTC"] = null;
                            dt.Rows[i]["xCapaC"] = null;
                            dt.Rows[i]["xRqSC"] = null;
                            dt.Rows[i]["xSC"] = null;
                        }
                    }
                    else
                    {
                        // INDR_Model "0" means there is no spec row to look up. The type name
                        // fills xModel only if the column is still null, so an existing name is
                        // kept, and PipeDia is emptied.
                        if (dt.Rows[i]["INDR_Model"].ToString() == "0")
                        {
                            if (dt.Rows[i].IsNull("xModel") == true)
                                dt.Rows[i]["xModel"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorTypeName(Utils._Series, dt.Rows[i]["INDR_Type"].ToString());
                            dt.Rows[i]["PipeDia"] = "";
                        }
                        else
                        {
                            // If the spec lookup returns no rows, xModel, PipeDia and the rated
                            // capacities keep whatever they held before.
                            DataTable dtIndoorInfo = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[i]["INDR_Model"].ToString()));
                            if (dtIndoorInfo.Rows.Count > 0)
                            {
                                value = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtIndoorInfo.Rows[0]["C_Capa"].ToString());
                                dt.Rows[i]["xCapaC"] = CnvertActCapacity(value);
                                value = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtIndoorInfo.Rows[0]["H_Capa"].ToString());
                                dt.Rows[i]["xCapaH"] = CnvertActCapacity(value);
                                dt.Rows[i]["xModel"] = dtIndoorInfo.Rows[0]["INDR_Name_F"];

                                // Same brand rule as for DX kits: the G name replaces the F name
                                // when the preference Brand is Global.
                                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_Brand.Global)
                                    dt.Rows[i]["xModel"] = dtIndoorInfo.Rows[0]["INDR_Name_G"];

                                int nMA = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[i]["MA_Flag"].ToString());
                                // The brand-chosen name is passed on together with FutureFlag and
                                // MA_Flag, which is parsed with 0 as the fallback, and the result
                                // replaces xModel.
                                dt.Rows[i]["xModel"] = make_Future_ModelName(dt.Rows[i]["xModel"].ToString(), dt.Rows[i]["FutureFlag"].ToString(), nMA);

                                // Shown as gas size, "x", liquid size, e.g. "12.7x6.35". When
                                // preference column 9 equals enm_UnitSystem.ft, the _ft variants
                                // are used instead.
                                dt.Rows[i]["PipeDia"] = dtIndoorInfo.Rows[0]["PPDia_Gas"].ToString() + "x" + dtIndoorInfo.Rows[0]["PPDia_Liquid"].ToString();
                                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][9].ToString()) == (int)enm_UnitSystem.ft)
                                    dt.Rows[i]["PipeDia"] = dtIndoorInfo.Rows[0]["PPDia_Gas_ft"].ToString() + "x" + dtIndoorInfo.Rows[0]["PPDia_Liquid_ft"].ToString();

                                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[i]["INDR_Type"].ToString()) == 30008)
                                {
                                    if (Utils._Series == enm_Series.SN.ToString())
                                    {
                                        // Under the SN series, type 30008 replaces the spec and
                                        // future-adjusted name with the name returned for code 37.
                                        dt.Rows[i]["xModel"] = commonModule.Get_InverterChiller_Uname(37);
                                    }
                                }
                            }
                        }
                    }
                    //ConnectedOutdoor_CHFlag
                    if (dif.get_ConnectedOutdoor_CHFlag(dt.Rows[i]["Series"].ToString(), dt.Rows[i]["Outdr_Index"].ToString()) == 1)
                    {
                        // Runs for every row after the DX-kit masking. A connected-outdoor flag of
                        // 1 blanks the heating temperature and capacities but leaves xCapaH and
                        // the xx* copies untouched.
                        dt.Rows[i]["xTempH"] = null;
                        dt.Rows[i]["xRqHC"] = null;
                        dt.Rows[i]["xHC"] = null;
                    }

                    if (double.TryParse(dt.Rows[i]["AirFlow"].ToString(), out value) == true)
                    {
                        // Unparsable air flow clears the column, following the same pattern as the
                        // capacities.
                        dt.Rows[i]["xAirFlow"] = CnvertActFlow(value);
                    }
                    else
                    {
                        dt.Rows[i]["xAirFlow"] = null;
                    }

                    // An icon is built only when xImage is still null, so icons set earlier
                    // survive repeated calls.
                    if (dt.Rows[i].IsNull("xImage") == true)
                    {
                        //DC-Kit Scroll계열 Error표시
                        int indoorStatus = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[i]["Indr_Status"].ToString());
                        // Error status wins first. Otherwise a result of 0 from
                        // Is_Sales_discontinuance gives the normal status/MA icon, and any other
                        // result gives the discontinued icon.
                        if (indoorStatus == (int)enm_IndrStatus.Error)
                        {
                            dt.Rows[i]["xImage"] = imageClass.Get_IndoorImageIcon_Enm(dt.Rows[i], enm_ImageIcon.Error);
                        }
                        else if (commonModule.Is_Sales_discontinuance(dt.Rows[i]["Series"].ToString(), dt.Rows[i]["INDR_Type"].ToString(), dt.Rows[i]["INDR_Model"].ToString()) == 0)
                        {
                            int nMA = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[i]["MA_Flag"].ToString());
                            dt.Rows[i]["xImage"] = imageClass.Get_IndoorImageIcon(indoorStatus, nMA, dt.Rows[i]);
                        }
                        else
                        {
                            dt.Rows[i]["xImage"] = imageClass.Get_IndoorImageIcon_Enm(dt.Rows[i], enm_ImageIcon.Discon);
                        }
                    }

                    if (double.TryParse(dt.Rows[i]["Pressure"].ToString(), out value) == true)
                    {
                        // Pressure uses the same parse-or-clear rule as the other numeric columns.
                        dt.Rows[i]["xPressure"] = CnvertActPressure(value);
                    }
                    else
                    {
                        dt.Rows[i]["xPressure"] = null;
                    }

                    // The V2 extras depend on the global Utils._Series, so rows of other series in
                    // the same table are handled alike. The heat-exchanger volume is converted
                    // from its raw string.
                    if (Utils._Series == enm_Series.V2.ToString())
                    {
                        dt.Rows[i]["xDXK_HtExchng"] = CnvertActVolume(dt.Rows[i]["DXK_HtExchng"].ToString());

                        dt.Rows[i]["xFlow"] = Make_Flowrate_SPRange(dt.Rows[i]["INDR_Model"].ToString(), false);

                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[i]["INDR_Type"].ToString()) == 30000)
                        {
                            // Type 30000 takes its heating figure from the Idx_Inside_H index. Its
                            // cooling figure joins converted dry-bulb and wet-bulb, e.g. "12/11".
                            dt.Rows[i]["xInsideTmp_H"] = Make_Inside_Temp(enm_HCkind.H.ToString(), dt.Rows[i]["Idx_Inside_H"].ToString());
                            dt.Rows[i]["xInsideTmp_C"] = CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[i]["Discg_DBT_C"].ToString())) + "/" + CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[i]["Discg_WBT_C"].ToString()));
                        }
                        else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[i]["INDR_Type"].ToString()) == 30002)
                        {
                            // Type 30002 shows dry-bulb temperatures only, then blanks the heating
                            // or cooling side by CHFlag 1 or 2, as DX kits do above.
                            dt.Rows[i]["xInsideTmp_C"] = CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[i]["Discg_DBT_C"].ToString()));
                            dt.Rows[i]["xInsideTmp_H"] = CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[i]["Discg_DBT_H"].ToString()));
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[i]["CHFlag"].ToString()) == 1)
                            {
                                dt.Rows[i]["xInsideTmp_H"] = null;
                            }
                            else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[i]["CHFlag"].ToString()) == 2)
                            {
                                dt.Rows[i]["xInsideTmp_C"] = null;
                            }
                        }
                        else
                        {
                            // Other types get empty strings rather than null in both columns.
                            dt.Rows[i]["xInsideTmp_C"] = "";
                            dt.Rows[i]["xInsideTmp_H"] = "";
                        }
                    }

                }


                // The same conversion is applied to the single shared row Utils._dtRowIndoor when
                // one is set.
                if (Utils._dtRowIndoor != null)
                {
                    // If Temp_C, RHumidity and Temp_H are all null, the method returns here and
                    // the row is left untouched.
                    if (Utils._dtRowIndoor.IsNull("Temp_C") && Utils._dtRowIndoor.IsNull("RHumidity") && Utils._dtRowIndoor.IsNull("Temp_H")) return;

                    IncreasePGB();

                    string temp_C = Utils._dtRowIndoor["Temp_C"].ToString();
                    string rh = Utils._dtRowIndoor["RHumidity"].ToString();

                    string tmp_C = "";
                    string rh_tmH = "";

                    string series = Utils._dtRowIndoor["Series"].ToString();
                    if (series == enm_Series.SN.ToString() || series == enm_Series.ML.ToString())
                    {
                        string outdrIndex = Utils._dtRowIndoor["Outdr_Index"].ToString();
                        // Same dry/wet setup as in the loop: SN and ML only, with an empty outdoor
                        // model causing an immediate reset.
                        Utils._DW_OutDR_Model = dac.get_Outdoor_Model_DOutdoor(series, outdrIndex);
                        Utils._DW_HC_Kind = enm_HCkind.C.ToString();
                        Utils._DW_Series = series;
                        //DH Model 이 수도 Type 이라고 판단되면 강제 해제
                        if (Utils._DW_OutDR_Model == "")
                        {
                            commonModule.reset_DryWet_Para();
                        }
                    }
                    else
                    {
                        commonModule.reset_DryWet_Para();
                    }
                    // Unlike the loop, this call is not wrapped in the DX-kit condition change and
                    // restore.
                    CnvertActIndrCondition(temp_C, rh, out tmp_C, out rh_tmH);

                    //DW
                    commonModule.reset_DryWet_Para();

                    Utils._dtRowIndoor["xTmp_C"] = tmp_C;
                    Utils._dtRowIndoor["xRH_TmH"] = rh_tmH;
                    // Always the combined "tmp/rh" form here; the DX-kit and 30008 replacements
                    // from the loop are not applied.
                    Utils._dtRowIndoor["xTempC"] = tmp_C + "/" + rh_tmH;
                    double value = 0;

                    value = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["Temp_H"].ToString());
                    Utils._dtRowIndoor["xTempH"] = CnvertActTemperature(value);



                    if (double.TryParse(Utils._dtRowIndoor["Req_TC"].ToString(), out value) == true)
                    {
                        Utils._dtRowIndoor["xRqTC"] = CnvertActCapacity(value);
                    }
                    else
                    {
                        Utils._dtRowIndoor["xRqTC"] = null;
                    }
                    if (double.TryParse(Utils._dtRowIndoor["Act_TC"].ToString(), out value) == true)
                    {
                        Utils._dtRowIndoor["xTC"] = CnvertActCapacity(value);
                    }
                    else
                    {
                        Utils._dtRowIndoor["xTC"] = null;
                    }
                    // Sensible capacities are converted for every type here, including 30005,
                    // which the loop blanks.
                    if (double.TryParse(Utils._dtRowIndoor["Req_SC"].ToString(), out value) == true)
                    {
                        Utils._dtRowIndoor["xRqSC"] = CnvertActCapacity(value);
                    }
                    else
                    {
                        Utils._dtRowIndoor["xRqSC"] = null;
                    }
                    if (double.TryParse(Utils._dtRowIndoor["Act_SC"].ToString(), out value) == true)
                    {
                        Utils._dtRowIndoor["xSC"] = CnvertActCapacity(value);
                    }
                    else
                    {
                        Utils._dtRowIndoor["xSC"] = null;
                    }
                    if (double.TryParse(Utils._dtRowIndoor["Req_HC"].ToString(), out value) == true)
                    {
                        Utils._dtRowIndoor["xRqHC"] = CnvertActCapacity(value);
                    }
                    else
                    {
                        Utils._dtRowIndoor["xRqHC"] = null;
                    }
                    if (double.TryParse(Utils._dtRowIndoor["Act_HC"].ToString(), out value) == true)
                    {
                        Utils._dtRowIndoor["xHC"] = CnvertActCapacity(value);
                    }
                    else
                    {
                        Utils._dtRowIndoor["xHC"] = null;
                    }
                    // Cleared so that a missing spec row or an INDR_Model of "0" leaves both rated
                    // capacities empty.
                    Utils._dtRowIndoor["xCapaC"] = null;
                    Utils._dtRowIndoor["xCapaH"] = null;

                    if (commonModule.Is_DxKit_Type(Utils._dtRowIndoor["INDR_Type"].ToString()))
                    {
                        value = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["Rer_TC"].ToString());
                        // DX-kit rated capacities come from Rer_TC and Rer_HC, as in the loop; no
                        // model or kit name is filled for this row.
                        Utils._dtRowIndoor["xCapaC"] = CnvertActCapacity(value);
                        value = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["Rer_HC"].ToString());
                        Utils._dtRowIndoor["xCapaH"] = CnvertActCapacity(value);
                    }
                    else if (Utils._dtRowIndoor["INDR_Model"].ToString() != "0")
                    {
                        // Non-DX-kit rows with a real model read their rated capacities from the
                        // spec table; xModel and PipeDia are not changed here.
                        DataTable dtIndoorInfo = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["INDR_Model"].ToString()));
                        if (dtIndoorInfo.Rows.Count > 0)
                        {
                            value = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtIndoorInfo.Rows[0]["C_Capa"].ToString());
                            Utils._dtRowIndoor["xCapaC"] = CnvertActCapacity(value);
                            value = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtIndoorInfo.Rows[0]["H_Capa"].ToString());
                            Utils._dtRowIndoor["xCapaH"] = CnvertActCapacity(value);
                        }
                    }

                    //ConnectedOutdoor_CHFlag 겹치로 다시한번적용
                    if (dif.get_ConnectedOutdoor_CHFlag(Utils._dtRowIndoor["Series"].ToString(), Utils._dtRowIndoor["Outdr_Index"].ToString()) == 1)
                    {
                        // The connected-outdoor flag is applied again to this row, blanking the
                        // heating temperature and capacities when it equals 1.
                        Utils._dtRowIndoor["xTempH"] = null;
                        Utils._dtRowIndoor["xRqHC"] = null;
                        Utils._dtRowIndoor["xHC"] = null;
                    }

                    if (double.TryParse(Utils._dtRowIndoor["AirFlow"].ToString(), out value) == true)
                    {
                        // Air flow and pressure below use the same parse-or-clear rule as in the
                        // loop.
                        Utils._dtRowIndoor["xAirFlow"] = CnvertActFlow(value);
                    }
                    else
                    {
                        Utils._dtRowIndoor["xAirFlow"] = null;
                    }

                    if (double.TryParse(Utils._dtRowIndoor["Pressure"].ToString(), out value) == true)
                    {
                        Utils._dtRowIndoor["xPressure"] = CnvertActPressure(value);
                    }
                    else
                    {
                        Utils._dtRowIndoor["xPressure"] = null;
                    }

                    if (Utils._Series == enm_Series.V2.ToString())
                    {
                        // V2 extras repeat the loop's logic, again keyed on the global
                        // Utils._Series.
                        Utils._dtRowIndoor["xDXK_HtExchng"] = CnvertActVolume(Utils._dtRowIndoor["DXK_HtExchng"].ToString());

                        Utils._dtRowIndoor["xFlow"] = Make_Flowrate_SPRange(Utils._dtRowIndoor["INDR_Model"].ToString(), false);

                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["INDR_Type"].ToString()) == 30000)
                        {
                            Utils._dtRowIndoor["xInsideTmp_H"] = Make_Inside_Temp(enm_HCkind.H.ToString(), Utils._dtRowIndoor["Idx_Inside_H"].ToString());
                            Utils._dtRowIndoor["xInsideTmp_C"] = CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["Discg_DBT_C"].ToString())) + "/" + CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["Discg_WBT_C"].ToString()));
                        }
                        else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["INDR_Type"].ToString()) == 30002)
                        {
                            // For type 30002 both dry-bulb values are shown, with no CHFlag
                            // masking on this row.
                            Utils._dtRowIndoor["xInsideTmp_C"] = CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["Discg_DBT_C"].ToString()));
                            Utils._dtRowIndoor["xInsideTmp_H"] = CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["Discg_DBT_H"].ToString()));
                        }
                        else
                        {
                            // Other types get empty strings, matching the loop.
                            Utils._dtRowIndoor["xInsideTmp_C"] = "";
                            Utils._dtRowIndoor["xInsideTmp_H"] = "";
                        }
                    }
                }
            }
            catch
            {

            }
        }

       
    }
}
