/*
 * Rewrites the display columns ("x..." prefixed) of indoor-unit and outdoor-unit DataTables so
 * temperatures, capacities, airflow and model names appear in the user's chosen units and brand.
 * The indoor routine walks each row and chooses a branch by series, indoor type, cooling/heating
 * flag and model. It borrows the class's CnvertAct* converters and several database lookups on
 * ClsSTC_GLB.STC_GLB.mgo_Dba, and it sets and clears shared dry/wet state on Utils around each
 * row's condition conversion. The outdoor routines apply the same parse-then-convert rule to a
 * fixed set of columns and drive a progress bar and wait cursor. The last helpers derive default
 * wet-bulb and relative-humidity values from a dry-bulb or wet-bulb temperature.
 */
using NewVRF.CustomTool;
using System;
using System.Data;
using System.Windows.Forms;

namespace NewVRF.Modure
{
    public partial class UnitConversion
    {
        /// <summary>
        /// Fills every display column of each indoor row in place from that row's raw columns.
        /// Later steps can overwrite earlier ones: the per-type "-" rule, the DX-kit
        /// cooling/heating flags and the model lookups all run after the first conversions. Their
        /// order therefore decides what the grid shows. Apart from what the called lookups and icon
        /// methods do, the only side effect is on the Utils dry/wet fields.
        /// </summary>
        public void indoorDatatableUnitChange_Room(DataTable wdt)
        {
            /* datagrid에 표시되는 데이타 정리
            *  온도단위 유니트 상관없이 온도 셀 별도 유니트 처리
            */
            ImageClass wIC = new ImageClass();
            DataAccess_Class wDac = new DataAccess_Class();
            CommonModule wCmd = new CommonModule();

            // The catch is empty, so an exception on any row stops the loop there. Rows already
            // handled keep their new values and the remaining rows keep whatever they held before.
            try
            {
                for (int i = 0; i < wdt.Rows.Count; i++)
                {
                    string wTemp_C = wdt.Rows[i]["Temp_C"].ToString();
                    string wRHumidity = wdt.Rows[i]["RHumidity"].ToString();
                    string wxTmp_C = "";
                    string wxRH_TmH = "";

                    // The series here comes from the row itself, while the V2 and SN checks
                    // further down read the global Utils._Series instead.
                    string wseries = wdt.Rows[i]["Series"].ToString();
                    //2019/09/25 제습 여부 WB 유무
                    if (wseries == enm_Series.SN.ToString() || wseries == enm_Series.ML.ToString())
                    {
                        // For SN and ML rows, the outdoor model, kind "C" and series are stored in
                        // the shared Utils._DW_* fields before the condition conversion below, so
                        // that conversion can take them into account.
                        string wOutDR_Index = wdt.Rows[i]["Outdr_Index"].ToString();
                        Utils._DW_OutDR_Model = wDac.get_Outdoor_Model_DOutdoor(wseries, wOutDR_Index);
                        Utils._DW_HC_Kind = "C";
                        Utils._DW_Series = wseries;
                        // If no outdoor model is found for this series and index, the shared
                        // dry/wet fields are cleared, as for every other series.
                        if (Utils._DW_OutDR_Model == "")
                        {
                            wCmd.reset_DryWet_Para();
                        }
                    }
                    else
                    {
                        wCmd.reset_DryWet_Para();
                    }

                    // Converts the stored indoor cooling temperature and humidity pair into
                    // display strings, using whatever dry/wet state was set just above.
                    CnvertActIndrCondition(wTemp_C, wRHumidity, out wxTmp_C, out wxRH_TmH);

                    // Cleared again right after the conversion so the next row, or any later
                    // caller, does not inherit this row's dry/wet settings.
                    wCmd.reset_DryWet_Para();

                    wdt.Rows[i]["xTmp_C"] = wxTmp_C; 
                    wdt.Rows[i]["xRH_TmH"] = wxRH_TmH; 
                    // The combined cell joins both converted parts with a slash: if the conversion
                    // returns "27" and "50", xTempC becomes "27/50".
                    wdt.Rows[i]["xTempC"] = wxTmp_C + "/" +wxRH_TmH;

                    // The heating temperature is converted without a TryParse check, unlike the
                    // capacity columns below.
                    double wdub = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt.Rows[i]["Temp_H"].ToString());
                    wdt.Rows[i]["xTempH"] = CnvertActTemperature(wdub);

                    // Each required/actual capacity column follows the same rule: a value that
                    // parses is converted to the preferred capacity unit, and anything else leaves
                    // the display cell empty.
                    if (double.TryParse(wdt.Rows[i]["Req_TC"].ToString(), out wdub))
                    {
                        wdt.Rows[i]["xRqTC"] = CnvertActCapacity(wdub);
                    }
                    else wdt.Rows[i]["xRqTC"] = null;

                    if (double.TryParse(wdt.Rows[i]["Act_TC"].ToString(), out wdub))
                    {
                        wdt.Rows[i]["xTC"] = CnvertActCapacity(wdub);
                    }
                    else wdt.Rows[i]["xTC"] = null;


                    if (double.TryParse(wdt.Rows[i]["Req_SC"].ToString(), out wdub))
                    {
                        wdt.Rows[i]["xRqSC"] = CnvertActCapacity(wdub);
                    }
                    else wdt.Rows[i]["xRqSC"] = null;

                    if (double.TryParse(wdt.Rows[i]["Act_SC"].ToString(), out wdub))
                    {
                        wdt.Rows[i]["xSC"] = CnvertActCapacity(wdub);
                    }
                    else wdt.Rows[i]["xSC"] = null;

                    if (double.TryParse(wdt.Rows[i]["Req_HC"].ToString(), out wdub))
                    {
                        wdt.Rows[i]["xRqHC"] = CnvertActCapacity(wdub);
                    }
                    else wdt.Rows[i]["xRqHC"] = null;

                    if (double.TryParse(wdt.Rows[i]["Act_HC"].ToString(), out wdub))
                    {
                        wdt.Rows[i]["xHC"] = CnvertActCapacity(wdub);
                    }
                    else wdt.Rows[i]["xHC"] = null;


                    // The icon is only built when the cell is empty, so an icon already present is
                    // kept across repeated unit changes.
                    if (wdt.Rows[i].IsNull("xImage"))
                    {
                        int wInumEr = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt.Rows[i]["Indr_Status"].ToString());
                        // Error status takes priority; the discontinuation check is only made for
                        // rows that are not in error.
                        if (wInumEr == (int)enm_EnableIndr.Error)
                        {
                            wdt.Rows[i]["xImage"] = wIC.Get_IndoorImageIcon_Enm(wdt.Rows[i], enm_ImageIcon.Error);
                        }
                        else
                        {
                            // A result of 0 from the discontinuation check sends the row to the
                            // normal icon, chosen from its status and MA_Flag; any other result
                            // gives the discontinued icon.
                            int wInumDs = wCmd.Is_Sales_discontinuance(wdt.Rows[i]["Series"].ToString(),
                                                                       wdt.Rows[i]["INDR_Type"].ToString(),
                                                                       wdt.Rows[i]["INDR_Model"].ToString());
                            if (wInumDs == 0)
                            {
                                #region 2019/07/29 
                                int wInumMaFlag = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt.Rows[i]["MA_Flag"].ToString());
                                wdt.Rows[i]["xImage"] = wIC.Get_IndoorImageIcon(wInumEr, wInumMaFlag, wdt.Rows[i]);
                                #endregion
                            }
                            else
                            {
                                wdt.Rows[i]["xImage"] = wIC.get_IndrIcon(enm_ImageIcon.Discon);
                                wdt.Rows[i]["xImage"] = wIC.Get_IndoorImageIcon_Enm(wdt.Rows[i], enm_ImageIcon.Discon);
                            }
                        }
                    }
                    //2019/12/13
                    if (Utils._Series == enm_Series.V2.ToString())
                    {
                        // This V2-only block reads the global series, not the row's series, and
                        // fills the heat-exchanger volume, the airflow/static-pressure text and
                        // the supply temperatures.
                        wdt.Rows[i]["xDXK_HtExchng"] = CnvertActVolume(wdt.Rows[i]["DXK_HtExchng"].ToString());

                        // With units off, the text has the form "flow/Sp" and carries no unit
                        // labels.
                        wdt.Rows[i]["xFlow"] = Make_Flowrate_SPRange(wdt.Rows[i]["INDR_Model"].ToString(), false);

                        // For OAU_AHU the heating supply temperature comes from the inside-blow
                        // table row picked by Idx_Inside_H. The cooling value joins the row's
                        // converted discharge dry-bulb and wet-bulb temperatures, for example
                        // "18/16".
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt.Rows[i]["INDR_Type"].ToString()) == (int)enm_indrType.OAU_AHU)
                        {
                            wdt.Rows[i]["xInsideTmp_H"] = Make_Inside_Temp("H", wdt.Rows[i]["Idx_Inside_H"].ToString());
                            wdt.Rows[i]["xInsideTmp_C"] = CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt.Rows[i]["Discg_DBT_C"].ToString())) + "/" +
                                                          CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt.Rows[i]["Discg_WBT_C"].ToString()));
                        }
                        else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt.Rows[i]["INDR_Type"].ToString()) == (int)enm_indrType.Fresh_4WAY)
                        {
                            // Fresh_4WAY takes both cooling and heating supply temperatures from
                            // the row's own discharge columns instead of the lookup table.
                            wdt.Rows[i]["xInsideTmp_C"] = CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt.Rows[i]["Discg_DBT_C"].ToString())) + "/" +
                                                          CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt.Rows[i]["Discg_WBT_C"].ToString()));

                            wdt.Rows[i]["xInsideTmp_H"] = CnvertActTemperature(ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt.Rows[i]["Discg_DBT_H"].ToString()));
                        }
                        else
                        {
                            // Other indoor types under V2 show empty supply temperatures.
                            wdt.Rows[i]["xInsideTmp_C"] = "";
                            wdt.Rows[i]["xInsideTmp_H"] = "";
                        }
                    }

                    // This check runs for every series and after the V2 block. Any type
                    // numerically below OAU_AHU therefore shows "-" for airflow and supply
                    // temperatures, even where the V2 block had just filled them.
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt.Rows[i]["INDR_Type"].ToString()) < (int)enm_indrType.OAU_AHU)
                    {
                        wdt.Rows[i]["xFlow"] = "-";
                        wdt.Rows[i]["xInsideTmp_C"] = "-";
                        wdt.Rows[i]["xInsideTmp_H"] = "-";
                    }

                    // Both rated-capacity cells are cleared first, so a branch below that finds no
                    // data leaves them empty rather than stale.
                    wdt.Rows[i]["xCapaC"] = null;
                    wdt.Rows[i]["xCapaH"] = null;

                    // DX-kit rows take rated capacities from the row's own Rer_TC/Rer_HC columns
                    // and show the connected unit model from CUnt_Model.
                    if (wCmd.Is_DxKit_Type(wdt.Rows[i]["INDR_Type"].ToString()))
                    {
                        double wRer_TC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt.Rows[i]["Rer_TC"].ToString());
                        wdt.Rows[i]["xCapaC"] = CnvertActCapacity(wRer_TC);
                        double wRer_HC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt.Rows[i]["Rer_HC"].ToString());
                        wdt.Rows[i]["xCapaH"] = CnvertActCapacity(wRer_HC);

                        wdt.Rows[i]["xModel"] = wdt.Rows[i]["CUnt_Model"];

                        // Cool-only kits blank all heating display cells, including the rated
                        // heating capacity just filled.
                        if ((int)enm_CH_Flag.CoolOnly == ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt.Rows[i]["CHFlag"].ToString()))
                        {
                            wdt.Rows[i]["xTempH"] = null;
                            wdt.Rows[i]["xRqHC"] = null;
                            wdt.Rows[i]["xHC"] = null;
                            wdt.Rows[i]["xCapaH"] = null;
                        }
                        else if ((int)enm_CH_Flag.HeatOnly == ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt.Rows[i]["CHFlag"].ToString()))
                        {
                            // Heat-only kits blank the cooling cells, including xTempC, which was
                            // built earlier in this loop.
                            wdt.Rows[i]["xTempC"] = null;
                            wdt.Rows[i]["xRqTC"] = null;
                            wdt.Rows[i]["xTC"] = null;
                            wdt.Rows[i]["xCapaC"] = null;
                            wdt.Rows[i]["xRqSC"] = null;
                            wdt.Rows[i]["xSC"] = null;
                        }
                    }
                    else if (wdt.Rows[i]["INDR_Model"].ToString() == "0")
                    {
                        // A model of "0" means no model is selected here, so the model cell gets
                        // the indoor type name, but only when it is still empty.
                        if (wdt.Rows[i].IsNull("xModel"))
                        {
                            wdt.Rows[i]["xModel"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorTypeName(
                                                    wdt.Rows[i]["Series"].ToString(), wdt.Rows[i]["INDR_Type"].ToString());
                        }
                    }
                    else
                    {
                        // If the spec lookup returns no rows, the capacity cells stay empty and
                        // the model name is left unchanged.
                        DataTable wDt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt.Rows[i]["INDR_Model"].ToString()));
                        if (wDt.Rows.Count> 0)
                        {
                            // Under the global SN series the row's own Rer_TC/Rer_HC values are
                            // used; every other series uses the spec table's C_Capa/H_Capa.
                            if (Utils._Series == enm_Series.SN.ToString())
                            {
                                double wRer_TC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt.Rows[i]["Rer_TC"].ToString());
                                wdt.Rows[i]["xCapaC"] = CnvertActCapacity(wRer_TC);
                                double wRer_HC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt.Rows[i]["Rer_HC"].ToString());
                                wdt.Rows[i]["xCapaH"] = CnvertActCapacity(wRer_HC);
                            }
                            else
                            {
                                double wRer_TC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wDt.Rows[0]["C_Capa"].ToString());
                                wdt.Rows[i]["xCapaC"] = CnvertActCapacity(wRer_TC);
                                double wRer_HC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wDt.Rows[0]["H_Capa"].ToString());
                                wdt.Rows[i]["xCapaH"] = CnvertActCapacity(wRer_HC);
                            }

                            // The spec name is only written when the model cell is empty, so a
                            // name set earlier is never replaced here.
                            if (wdt.Rows[i].IsNull("xModel") || wdt.Rows[i]["xModel"].ToString() == "")
                            {
                                wdt.Rows[i]["xModel"] = wDt.Rows[0]["INDR_Name_F"];
                                // The SELSALIO brand preference switches the displayed name to the
                                // INDR_Name_G column.
                                if ((int)enm_Brand.LG == ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()))
                                {
                                    wdt.Rows[i]["xModel"] = wDt.Rows[0]["INDR_Name_G"];
                                }
                            }
                        }
                    }

                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds the airflow and static-pressure text for one indoor model from its spec row, or
        /// returns "" when the model has no spec row. Airflow goes through CnvertActFlow, but the
        /// Sp value is copied as stored and not converted.
        /// </summary>
        public string Make_Flowrate_SPRange(string ps_INDR_Model, bool pb_UnitAdd)
        {
            UnitLabel wUnitLabel = new UnitLabel();
            string w_out = "";
            DataTable wDt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_INDR_Model));
            if (wDt.Rows.Count > 0)
            {
                double wFlow = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wDt.Rows[0]["FanAirFlow_L"].ToString());
                w_out = CnvertActFlow(wFlow);
                if (pb_UnitAdd)
                {
                    // With pb_UnitAdd true, the result is flow plus the airflow unit label, a
                    // space, Sp, and then the pressure unit label; each label is refreshed after
                    // its Preference is switched.
                    wUnitLabel.Preference = enm_Preference.enm_Airflow;
                    wUnitLabel.reflesh = 1;
                    wUnitLabel.messageSubIndex = 0;
                    w_out += wUnitLabel.Text;

                    w_out += " " + wDt.Rows[0]["Sp"].ToString();
                    wUnitLabel.Preference = enm_Preference.enm_Press;
                    wUnitLabel.messageSubIndex = 0;
                    wUnitLabel.reflesh = 1;
                    w_out += wUnitLabel.Text;
                }
                else
                {
                    // Without units the two values are only joined by a slash.
                    w_out += "/" + wDt.Rows[0]["Sp"].ToString();
                }
            }
            return w_out;
        }
        /// <summary>
        /// Reads a supply-air temperature from the inside-blow table row picked by ps_InsideIdx, in
        /// the user's temperature unit. Returns "" when no row exists for that index.
        /// </summary>
        public string Make_Inside_Temp(string ps_HC_Kind, string ps_InsideIdx)
        {
            string w_out = "";
            // Preference column _strPref[3] holds the temperature unit as an integer that is
            // compared with enm_Temperature.
            int wInt = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[3]].ToString());

            DataTable wDt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OAU_InsideBlow_Enthalpy(ps_HC_Kind, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_InsideIdx));
            if (wDt.Rows.Count > 0)
            {
                string wField1 = "DBT_";
                string wField2 = "WBT_";
                // The column names are built from the unit: the F preference reads DBT_F/WBT_F,
                // and any other value reads DBT_C/WBT_C.
                if (wInt == (int)enm_Temperature.F)
                {
                    wField1 += enm_Temperature.F.ToString();
                    wField2 += enm_Temperature.F.ToString();
                }
                else
                {
                    wField1 += enm_Temperature.C.ToString();
                    wField2 += enm_Temperature.C.ToString();
                }
                // Kind "C" returns dry-bulb and wet-bulb joined by " / ", for example "18 / 16".
                // Any other kind returns dry-bulb only.
                if (ps_HC_Kind == "C")
                {
                    w_out = wDt.Rows[0][wField1].ToString() + " / " + wDt.Rows[0][wField2].ToString();
                }
                else
                {
                    w_out = wDt.Rows[0][wField1].ToString();
                }
            }
            return w_out;
        }

        //우선 냉각만 처리
        //단위에 따라 입력한 dbt로 wbt 표시...
        public void Set_DischargeTemp(ref DataTable pdt_Indoor)
        {
            // Fills in the cooling discharge temperatures for OAU_AHU rows whose Discg_DBT_C and
            // Discg_WBT_C both convert to 0. The values come from the cooling inside-blow table
            // row named by Idx_Inside_C. Rows with an index of 0 or less, or with no matching
            // table row, are left as they are.
            if (pdt_Indoor == null) return;

            int wInt = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[3]].ToString());

            for (int j = 0; j < pdt_Indoor.Rows.Count; j++)
            {
                // Only OAU_AHU rows are touched; all other indoor types are skipped.
                if ((int)enm_indrType.OAU_AHU == ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[j]["INDR_Type"].ToString()))
                {
                    // Both discharge values must convert to 0; a row with either value already set
                    // keeps both.
                    if ((ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdt_Indoor.Rows[j]["Discg_DBT_C"].ToString()) == 0) &&
                        (ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdt_Indoor.Rows[j]["Discg_WBT_C"].ToString()) == 0))
                    {
                        int wInumInsideIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[j]["Idx_Inside_C"].ToString());
                        if (wInumInsideIdx > 0)
                        {
                            DataTable wDt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OAU_InsideBlow_Enthalpy("C", wInumInsideIdx);
                            if (wDt.Rows.Count > 0)
                            {
                                string wField1 = "DBT_";
                                string wField2 = "WBT_";
                                if (wInt == (int)enm_Temperature.F)
                                {
                                    wField1 += enm_Temperature.F.ToString();
                                    wField2 += enm_Temperature.F.ToString();
                                }
                                else
                                {
                                    wField1 += enm_Temperature.C.ToString();
                                    wField2 += enm_Temperature.C.ToString();
                                }
                                // The stored values always come from the Celsius columns, so the
                                // row's discharge values stay in the standard unit whatever the
                                // user's current unit is.
                                pdt_Indoor.Rows[j]["Discg_DBT_C"] = wDt.Rows[0]["DBT_" + enm_Temperature.C.ToString()];
                                pdt_Indoor.Rows[j]["Discg_WBT_C"] = wDt.Rows[0]["WBT_" + enm_Temperature.C.ToString()];
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts the display columns of the first table in the shared Utils._dstOutdoor data
        /// set, then does the same for the separate shared row Utils._dtRowOutdoor. It advances the
        /// progress bar once per table row, plus one more step when that separate row exists.
        /// </summary>
        public void OutdoorDatatableUnitChange()
        {
            // With no tables in the data set, the method returns before the wait cursor is shown.
            if (Utils._dstOutdoor.Tables.Count == 0) return;

            Cursor.Current = Utils.WaitCursol(true);

            DataTable wDt = Utils._dstOutdoor.Tables[0];

            for (int i = 0; i < wDt.Rows.Count; i++)
            {
                IncreasePGB();

                double wdouble = 0;

                // Each pair follows one rule: a value that parses is converted to the display unit
                // (temperature or capacity), and anything else leaves the display cell empty.
                if (double.TryParse(wDt.Rows[i]["Temp_C"].ToString(), out wdouble))
                {
                    wDt.Rows[i]["xTemp_C"] = CnvertActTemperature(wdouble);
                }
                else
                    wDt.Rows[i]["xTemp_C"] = null;

                if (double.TryParse(wDt.Rows[i]["Temp_H"].ToString(), out wdouble))
                {
                    wDt.Rows[i]["xTemp_H"] = CnvertActTemperature(wdouble);
                }
                else wDt.Rows[i]["xTemp_H"] = null;

                if (double.TryParse(wDt.Rows[i]["ActCapa_C"].ToString(), out wdouble))
                {
                    wDt.Rows[i]["xActCapa_C"] = CnvertActCapacity(wdouble);
                }
                else wDt.Rows[i]["xActCapa_C"] = null;

                if (double.TryParse(wDt.Rows[i]["ActCapa_H"].ToString(), out wdouble))
                {
                    wDt.Rows[i]["xActCapa_H"] = CnvertActCapacity(wdouble);
                }
                else wDt.Rows[i]["xActCapa_H"] = null;

                if (double.TryParse(wDt.Rows[i]["ActCapa_SC"].ToString(), out wdouble))
                {
                    wDt.Rows[i]["xActCapa_SC"] = CnvertActCapacity(wdouble);
                }
                else wDt.Rows[i]["xActCapa_SC"] = null;

                if (double.TryParse(wDt.Rows[i]["Rer_TC"].ToString(), out wdouble))
                {
                    wDt.Rows[i]["xRer_TC"] = CnvertActCapacity(wdouble);
                }
                else wDt.Rows[i]["xRer_TC"] = null;

                if (double.TryParse(wDt.Rows[i]["Rer_SC"].ToString(), out wdouble))
                {
                    wDt.Rows[i]["xRer_SC"] = CnvertActCapacity(wdouble);
                }
                else wDt.Rows[i]["xRer_SC"] = null;

                if (double.TryParse(wDt.Rows[i]["Rer_HC"].ToString(), out wdouble))
                {
                    wDt.Rows[i]["xRer_HC"] = CnvertActCapacity(wdouble);
                }
                else wDt.Rows[i]["xRer_HC"] = null;

                if (double.TryParse(wDt.Rows[i]["IndrTemp_C"].ToString(), out wdouble))
                {
                    wDt.Rows[i]["xIndrTemp_C"] = CnvertActTemperature(wdouble);
                }
                else
                    wDt.Rows[i]["xIndrTemp_C"] = null;

                if (double.TryParse(wDt.Rows[i]["IndrTemp_H"].ToString(), out wdouble))
                {
                    wDt.Rows[i]["xIndrTemp_H"] = CnvertActTemperature(wdouble);
                }
                else wDt.Rows[i]["xIndrTemp_H"] = null;

                if (double.TryParse(wDt.Rows[i]["Act_IndrTC"].ToString(), out wdouble))
                {
                    wDt.Rows[i]["xAct_IndrTC"] = CnvertActCapacity(wdouble);
                }
                else wDt.Rows[i]["xAct_IndrTC"] = null;

                if (double.TryParse(wDt.Rows[i]["Act_IndrSC"].ToString(), out wdouble))
                {
                    wDt.Rows[i]["xAct_IndrSC"] = CnvertActCapacity(wdouble);
                }
                else wDt.Rows[i]["xAct_IndrSC"] = null;

                if (double.TryParse(wDt.Rows[i]["Act_IndrHC"].ToString(), out wdouble))
                {
                    wDt.Rows[i]["xAct_IndrHC"] = CnvertActCapacity(wdouble);
                }
                else wDt.Rows[i]["xAct_IndrHC"] = null;



                // The outdoor model name is looked up with the brand stored in the first
                // preference row, so a brand change shows up here on the next call.
                wDt.Rows[i]["xModelName"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorModelName(wDt.Rows[i]["Outdr_Model"].ToString(),
                                            ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));


            }
            // The separate shared row repeats the same conversions but gets no model name.
            if (Utils._dtRowOutdoor != null)
            {
                IncreasePGB();

                double wdouble = 0;

                if (double.TryParse(Utils._dtRowOutdoor["Temp_C"].ToString(), out wdouble))
                {
                    Utils._dtRowOutdoor["xTemp_C"] = CnvertActTemperature(wdouble);
                }
                else
                    Utils._dtRowOutdoor["xTemp_C"] = null;

                if (double.TryParse(Utils._dtRowOutdoor["Temp_H"].ToString(), out wdouble))
                {
                    Utils._dtRowOutdoor["xTemp_H"] = CnvertActTemperature(wdouble);
                }
                else Utils._dtRowOutdoor["xTemp_H"] = null;

                if (double.TryParse(Utils._dtRowOutdoor["ActCapa_C"].ToString(), out wdouble))
                {
                    Utils._dtRowOutdoor["xActCapa_C"] = CnvertActCapacity(wdouble);
                }
                else Utils._dtRowOutdoor["xActCapa_C"] = null;

                if (double.TryParse(Utils._dtRowOutdoor["ActCapa_H"].ToString(), out wdouble))
                {
                    Utils._dtRowOutdoor["xActCapa_H"] = CnvertActCapacity(wdouble);
                }
                else Utils._dtRowOutdoor["xActCapa_H"] = null;

                if (double.TryParse(Utils._dtRowOutdoor["ActCapa_SC"].ToString(), out wdouble))
                {
                    Utils._dtRowOutdoor["xActCapa_SC"] = CnvertActCapacity(wdouble);
                }
                else Utils._dtRowOutdoor["xActCapa_SC"] = null;

                if (double.TryParse(Utils._dtRowOutdoor["Rer_TC"].ToString(), out wdouble))
                {
                    Utils._dtRowOutdoor["xRer_TC"] = CnvertActCapacity(wdouble);
                }
                else Utils._dtRowOutdoor["xRer_TC"] = null;

                if (double.TryParse(Utils._dtRowOutdoor["Rer_SC"].ToString(), out wdouble))
                {
                    Utils._dtRowOutdoor["xRer_SC"] = CnvertActCapacity(wdouble);
                }
                else Utils._dtRowOutdoor["xRer_SC"] = null;

                if (double.TryParse(Utils._dtRowOutdoor["Rer_HC"].ToString(), out wdouble))
                {
                    Utils._dtRowOutdoor["xRer_HC"] = CnvertActCapacity(wdouble);
                }
                else Utils._dtRowOutdoor["xRer_HC"] = null;

                if (double.TryParse(Utils._dtRowOutdoor["IndrTemp_C"].ToString(), out wdouble))
                {
                    Utils._dtRowOutdoor["xIndrTemp_C"] = CnvertActTemperature(wdouble);
                }
                else
                    Utils._dtRowOutdoor["xIndrTemp_C"] = null;

                if (double.TryParse(Utils._dtRowOutdoor["IndrTemp_H"].ToString(), out wdouble))
                {
                    Utils._dtRowOutdoor["xIndrTemp_H"] = CnvertActTemperature(wdouble);
                }
                else Utils._dtRowOutdoor["xIndrTemp_H"] = null;

                if (double.TryParse(Utils._dtRowOutdoor["Act_IndrTC"].ToString(), out wdouble))
                {
                    Utils._dtRowOutdoor["xAct_IndrTC"] = CnvertActCapacity(wdouble);
                }
                else Utils._dtRowOutdoor["xAct_IndrTC"] = null;

                if (double.TryParse(Utils._dtRowOutdoor["Act_IndrSC"].ToString(), out wdouble))
                {
                    Utils._dtRowOutdoor["xAct_IndrSC"] = CnvertActCapacity(wdouble);
                }
                else Utils._dtRowOutdoor["xAct_IndrSC"] = null;

                if (double.TryParse(Utils._dtRowOutdoor["Act_IndrHC"].ToString(), out wdouble))
                {
                    Utils._dtRowOutdoor["xAct_IndrHC"] = CnvertActCapacity(wdouble);
                }
                else Utils._dtRowOutdoor["xAct_IndrHC"] = null;
            }

            // The wait cursor is switched off only here, after both the table and the extra row
            // are done.
            Cursor.Current = Utils.WaitCursol(false);
        }
        /// <summary>
        /// Applies the same outdoor column conversions to a caller-supplied table, with no progress
        /// bar. For the ML and SN series it also blanks the heating columns of rows whose outdoor
        /// type is cooling-only.
        /// </summary>
        public void OutdoorDatatableUnitChange_Simple(DataTable wdt)
        {
            DataAccess_Class wDac = new DataAccess_Class();
            Cursor.Current = Utils.WaitCursol(true);

            for (int i = 0; i < wdt.Rows.Count; i++)
            {
                double wdouble = 0;
                if (double.TryParse(wdt.Rows[i]["Temp_C"].ToString(), out wdouble))
                {
                    wdt.Rows[i]["xTemp_C"] = CnvertActTemperature(wdouble);
                }
                else
                    wdt.Rows[i]["xTemp_C"] = null;

                if (double.TryParse(wdt.Rows[i]["Temp_H"].ToString(), out wdouble))
                {
                    wdt.Rows[i]["xTemp_H"] = CnvertActTemperature(wdouble);
                }
                else wdt.Rows[i]["xTemp_H"] = null;

                if (double.TryParse(wdt.Rows[i]["ActCapa_C"].ToString(), out wdouble))
                {
                    wdt.Rows[i]["xActCapa_C"] = CnvertActCapacity(wdouble);
                }
                else wdt.Rows[i]["xActCapa_C"] = null;

                if (double.TryParse(wdt.Rows[i]["ActCapa_H"].ToString(), out wdouble))
                {
                    wdt.Rows[i]["xActCapa_H"] = CnvertActCapacity(wdouble);
                }
                else wdt.Rows[i]["xActCapa_H"] = null;

                if (double.TryParse(wdt.Rows[i]["ActCapa_SC"].ToString(), out wdouble))
                {
                    wdt.Rows[i]["xActCapa_SC"] = CnvertActCapacity(wdouble);
                }
                else wdt.Rows[i]["xActCapa_SC"] = null;

                if (double.TryParse(wdt.Rows[i]["Rer_TC"].ToString(), out wdouble))
                {
                    wdt.Rows[i]["xRer_TC"] = CnvertActCapacity(wdouble);
                }
                else wdt.Rows[i]["xRer_TC"] = null;

                if (double.TryParse(wdt.Rows[i]["Rer_SC"].ToString(), out wdouble))
                {
                    wdt.Rows[i]["xRer_SC"] = CnvertActCapacity(wdouble);
                }
                else wdt.Rows[i]["xRer_SC"] = null;

                if (double.TryParse(wdt.Rows[i]["Rer_HC"].ToString(), out wdouble))
                {
                    wdt.Rows[i]["xRer_HC"] = CnvertActCapacity(wdouble);
                }
                else wdt.Rows[i]["xRer_HC"] = null;

                if (double.TryParse(wdt.Rows[i]["IndrTemp_C"].ToString(), out wdouble))
                {
                    wdt.Rows[i]["xIndrTemp_C"] = CnvertActTemperature(wdouble);
                }
                else
                    wdt.Rows[i]["xIndrTemp_C"] = null;

                if (double.TryParse(wdt.Rows[i]["IndrTemp_H"].ToString(), out wdouble))
                {
                    wdt.Rows[i]["xIndrTemp_H"] = CnvertActTemperature(wdouble);
                }
                else wdt.Rows[i]["xIndrTemp_H"] = null;

                if (double.TryParse(wdt.Rows[i]["Act_IndrTC"].ToString(), out wdouble))
                {
                    wdt.Rows[i]["xAct_IndrTC"] = CnvertActCapacity(wdouble);
                }
                else wdt.Rows[i]["xAct_IndrTC"] = null;

                if (double.TryParse(wdt.Rows[i]["Act_IndrSC"].ToString(), out wdouble))
                {
                    wdt.Rows[i]["xAct_IndrSC"] = CnvertActCapacity(wdouble);
                }
                else wdt.Rows[i]["xAct_IndrSC"] = null;

                if (double.TryParse(wdt.Rows[i]["Act_IndrHC"].ToString(), out wdouble))
                {
                    wdt.Rows[i]["xAct_IndrHC"] = CnvertActCapacity(wdouble);
                }
                else wdt.Rows[i]["xAct_IndrHC"] = null;

                wdt.Rows[i]["xModelName"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorModelName(wdt.Rows[i]["Outdr_Model"].ToString(),
                                            ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));

                // The series test uses the global Utils._Series, so every row of the table gets
                // the same treatment.
                if (Utils._Series == enm_Series.ML.ToString() || Utils._Series == enm_Series.SN.ToString())
                {
                    // Rows whose outdoor type maps to the Cool heat-recovery flag have their
                    // heating temperature, capacity and indoor heating cells cleared after they
                    // were converted above.
                    if (wDac.get_HrFlag_M_OutdrType(wdt.Rows[i]["Outdr_Type"].ToString()) == (int)enm_HR_Flagm.Cool)
                    {
                        wdt.Rows[i]["xTemp_H"] = DBNull.Value;
                        wdt.Rows[i]["xActCapa_H"] = DBNull.Value;
                        wdt.Rows[i]["xRer_HC"] = DBNull.Value;
                        wdt.Rows[i]["xIndrTemp_H"] = DBNull.Value;
                        wdt.Rows[i]["xAct_IndrHC"] = null;
                    }
                }
            }
            Cursor.Current = Utils.WaitCursol(false);
        }


        /// <summary>
        /// Returns the default relative humidity, as a string, for a temperature given in the
        /// standard unit. DWKind 0 treats pd_Temp as dry-bulb and looks up the matching default
        /// wet-bulb; any other value treats it as wet-bulb and looks up the default dry-bulb.
        /// </summary>
        public string CalcDafaultRelativeHumidity_DBT(string HC_Kind, int DWKind, double pd_Temp)
        {
            //0 DB
            //1 WB
            double DBTempStd = 0.0;
            double WBTempStd = 0.0;

            if (DWKind == 0)
            {
                DBTempStd = pd_Temp;
                WBTempStd = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DBTempDafaultWBT(HC_Kind, pd_Temp);
                // A lookup result below -900 makes the method return an empty string instead of a
                // humidity.
                if (WBTempStd < -900) return "";
            }
            else
            {
                WBTempStd = pd_Temp;
                DBTempStd = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_WBTempDafaultDBT(HC_Kind, pd_Temp);
                // The same below -900 check applies to the looked-up dry-bulb value.
                if (DBTempStd < -900) return "";
            }

            Outdoor_Capa_Class wOC = new Outdoor_Capa_Class();

            // Both temperatures are converted from the standard unit to degrees Celsius before the
            // humidity calculation, because they are passed to calcRelativeHumidity in Celsius.
            double DBTempC = CnvertTempStd2DegC(DBTempStd);
            double WBTempC = CnvertTempStd2DegC(WBTempStd);



            double w_DefaultHumidity = wOC.calcRelativeHumidity(DBTempC, WBTempC, false);
            // The humidity is passed to Utils.RoundNumber with 1 digit before it is returned as a
            // string.
            w_DefaultHumidity = Utils.RoundNumber(w_DefaultHumidity, 1);

            return w_DefaultHumidity.ToString();
        }
        /// <summary>
        /// Looks up the default wet-bulb for a dry-bulb temperature and heating/cooling kind, then
        /// formats it with the temperature preference's digit setting. Unlike the humidity method
        /// above, it has no check for the below -900 lookup result.
        /// </summary>
        public string getDafaultDBT2WBT(string HC_Kind, double pd_Temp)
        {
            double wdouble = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DBTempDafaultWBT(HC_Kind, pd_Temp);

            return formatstdDegitDouble(enm_Preference.enm_Temperature, wdouble).ToString();

        }

    }
}
