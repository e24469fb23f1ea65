using System;
using System.Data;
using System.Windows.Forms;

namespace NewVRF.Modure
{
    public partial class Outdoor_Capa_Class
    {
        /// <summary>
        /// Coefficient-based selection. When pi_times is 1 a different candidate query is used;
        /// HC_Coeff scales the cooling ceiling applied after fan and flow factors. Returns true
        /// only if every row found a model. Unlike the other two selection methods, an empty indoor
        /// table yields true, because the loop never runs.
        /// </summary>
        public bool IndoorTemporarySelection(int pi_times, DataRow pdr_Outdoor, DataTable pdt_Indoor, double HC_Coeff=1)
        {
            var wDAIF_Class = new DataAccessIF_Class();

            bool blOK = true;
            UnitConversion wUC = new UnitConversion();
            ImageClass wIC = new ImageClass();
            
            double dbt_outdr_C, dbt_outdr_H, wbt_outdr_H;
            int wi_OutDR_Type, outFlag;
            int wi_MA_Flag, wi_Indr_Model;
            string ls_Fan_Table;
            double ld_CoolActCapa, ld_HeatActCapa;
            double ld_dbt_indr, ld_rh, ld_wbt_indr, ld_dbt_indr_disp;

            // Outdoor cooling and heating dry-bulb values come from the outdoor row, and the
            // heating wet bulb is derived from the heating dry bulb through the default conversion
            // for "H".
            dbt_outdr_C = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdr_Outdoor["Temp_C"].ToString());
            dbt_outdr_H = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdr_Outdoor["Temp_H"].ToString());
            wbt_outdr_H = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wUC.getDafaultDBT2WBT("H", dbt_outdr_H));

            wi_OutDR_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_Outdoor["Outdr_Type"].ToString());
            // outFlag is read from the outdoor type; a value of 1 is treated below as a model with
            // no heating, so heating capacity is zeroed and not checked.
            outFlag = DA.Get_OutdoorType_CHFlag(pdr_Outdoor["Outdr_Type"].ToString());

            foreach (DataRow dr_Indoor in pdt_Indoor.Rows)
            {
                wi_MA_Flag = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_Indoor["MA_Flag"].ToString());
                wi_Indr_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_Indoor["INDR_Model"].ToString());

                double wReqTC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr_Indoor["Req_TC"].ToString());
                double wReqSC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr_Indoor["Req_SC"].ToString());
                double wReqHC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr_Indoor["Req_HC"].ToString());

                // Requirements are scaled by the rate for this row before comparison. For example,
                // a rate of 0.9 turns Req_TC 10 into 9, so a model with 9.5 of actual cooling
                // passes. The raw, unscaled Req values are still what gets copied as actual
                // capacity for types at or above 30000.
                double _convertRate = IndoorType_permissionUnit(dr_Indoor, gd_Permission);
                wReqTC = wReqTC * _convertRate;
                wReqSC = wReqSC * _convertRate;
                wReqHC = wReqHC * _convertRate;

                ld_dbt_indr = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr_Indoor["Temp_C"].ToString());
                ld_rh = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr_Indoor["RHumidity"].ToString());

                double wbt_degC, wbt_std;

                // The indoor cooling dry bulb is converted to °C, turned into a wet bulb using the
                // row's relative humidity, then converted back to the standard unit.
                wbt_degC = wUC.CnvertTempStd2DegC(ld_dbt_indr);
                wbt_degC = CnvertDB2WBTemp(wbt_degC, ld_rh, false);
                wbt_std = wUC.CnvertTempDegC2Std(wbt_degC);

                ld_dbt_indr_disp = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr_Indoor["Temp_H"].ToString());

                // Both wet bulbs are rounded to the display unit before the ratio calculation.
                // wbt_outdr_H is reassigned here, so later rows reuse the already rounded value.
                wbt_outdr_H = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wUC.doundDegDispUnit(wbt_outdr_H));
                ld_wbt_indr = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wUC.doundDegDispUnit(wbt_std));

                // These instance fields are overwritten for each row, so any member that reads
                // them sees the conditions of the row currently being selected.
                gi_OutDR_Type = wi_OutDR_Type;
                gd_Dbt_Outdr_C = dbt_outdr_C;
                gd_Wbt_Outdr_H = wbt_outdr_H;

                double wCoolCoeff, wHeatCoeff;
                int wi_Indr_Type;

                wi_Indr_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_Indoor["INDR_Type"].ToString());
                // Types at or above 30000 skip the derating ratio. Both coefficients stay 1, and
                // later the required capacities are copied as the actual ones without any
                // comparison.
                if (wi_Indr_Type >= 30000)
                {
                    wCoolCoeff = 1;
                    wHeatCoeff = 1;
                }
                else
                {
                    CalcIndoorActualCapaRatio(wi_OutDR_Type, dbt_outdr_C, wbt_outdr_H, wi_Indr_Type,
                        ld_wbt_indr, ld_dbt_indr_disp, out wCoolCoeff, out wHeatCoeff, true);
                }

                int wi_identity = -1;
                DataTable wdt_IndrModel = null ;

                // The candidate list is ordered; the ordering decides the result because the scan
                // below stops at the first model that passes.
                if (pi_times == 1)
                {
                    wdt_IndrModel = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpecInfoByOrder_ExceptSmall(Utils._Series, wi_Indr_Type);
                }
                else
                {
                    wdt_IndrModel = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpecInfoOrderBy(Utils._Series, wi_Indr_Type);
                }

                // The candidate table is passed by ref and may be adjusted or replaced before the
                // scan.
                wDAIF_Class.UnitSpecs_DidtZone(Utils._Series, 3, ref wdt_IndrModel);

                foreach (DataRow dr_IndrModel in wdt_IndrModel.Rows)
                {
                    // 2021-04-14 : indoor_restrict
                    int wi_Indr_RtModel = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_IndrModel["INDR_Model"].ToString());
                    // With MA_Flag 1 the row is locked to its current model, so every other
                    // candidate is skipped. If that model is missing from the list, the row fails.
                    if (wi_MA_Flag == 1)
                    {
                        // Restricted Selection
                        if (wi_Indr_Model != wi_Indr_RtModel) continue;
                    }

                    // 2021-02-25 : for connect and mixed restriction of control option
                    if (!(ClsSTC_GLB.STC_GLB.mgo_Dba.Is_Conectable_IndrModel(Utils._Series, wi_OutDR_Type, wi_Indr_Type, wi_Indr_RtModel)))
                        continue;

                    // The fan factors default to 1 and are set by AIrFlowRestriction. A negative
                    // return rejects this model on airflow, and that negative value stays in
                    // wi_identity if no later candidate passes.
                    double wFanMaxCFM = 1;
                    double wFanPeakCFM = 1;
                    ls_Fan_Table = dr_IndrModel["Fan_Table"].ToString();
                    wi_identity = AIrFlowRestriction(dr_Indoor, ls_Fan_Table, out wFanPeakCFM, out wFanMaxCFM);

                    if (wi_identity >= 0)
                    {
                        // 0 marks the model as passing so far; any failed capacity check below
                        // sets it back to -1.
                        wi_identity = 0;

                        double wi_CnActCapaT, wi_CnActCapaS, wi_CnActCapaH;
                        wi_CnActCapaT = 0;
                        wi_CnActCapaS = 0;
                        wi_CnActCapaH = 0;

                        if (wi_Indr_Type >= 30000)
                        {
                            wi_CnActCapaT = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr_Indoor["Req_TC"].ToString());
                            wi_CnActCapaH = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr_Indoor["Req_HC"].ToString());
                            wi_CnActCapaS = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr_Indoor["Req_SC"].ToString());
                        }
                        else
                        {

                            // Actual capacity is the rated value times the condition coefficient
                            // times the fan factor. For example, C_Capa 7.1, wCoolCoeff 0.95 and
                            // wFanPeakCFM 1 give 6.745.
                            ld_CoolActCapa = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr_IndrModel["C_Capa"].ToString()) * wCoolCoeff * wFanPeakCFM;
                            ld_HeatActCapa = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr_IndrModel["H_Capa"].ToString()) * wHeatCoeff * wFanMaxCFM;

                            wi_CnActCapaT = ld_CoolActCapa;
                            wi_CnActCapaH = ld_HeatActCapa;

                            // Element 0 scales cooling and element 1 scales heating for the row's
                            // static-pressure setting.
                            double[] wFlowLevel_Coeff = DA.Get_FlowLevel_Coeff(dr_Indoor, wi_Indr_RtModel);

                            wi_CnActCapaT *= wFlowLevel_Coeff[0]; // apply HSP or ESP
                            wi_CnActCapaH *= wFlowLevel_Coeff[1]; // apply HSP or ESP

                            // The ceiling excludes the fan and flow factors, so those factors can
                            // lower cooling but cannot raise it above C_Capa × wCoolCoeff ×
                            // HC_Coeff. For example, 7.1 × 1 × 1 caps a scaled 7.5 down to 7.1.
                            double wi_MaxReqCool = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr_IndrModel["C_Capa"].ToString()) * wCoolCoeff * HC_Coeff;

                            if (wi_CnActCapaT > wi_MaxReqCool)
                            {
                                wi_CnActCapaT = wi_MaxReqCool;
                            }

                            // Models without BF_Para get sensible capacity from a stored ratio
                            // looked up by model and indoor dry bulb; the others compute it from
                            // the total and both indoor temperatures.
                            if (dr_IndrModel["BF_Para"] == DBNull.Value)
                            {
                                double wSHC_Ratio = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_SML_INDR_SHC_Ratio(wi_Indr_RtModel, ld_dbt_indr);

                                wi_CnActCapaS = wi_CnActCapaT * wSHC_Ratio;
                            }
                            else
                            {
                                wi_CnActCapaS = CalcSensibleCapacity(wi_CnActCapaT, wCoolCoeff, ld_dbt_indr, ld_wbt_indr, dr_IndrModel);
                            }

                            // Only these rounded copies are compared with the requirements; the
                            // unrounded values are what gets stored in the Act_ columns.
                            int wi_decimal = wUC.stddecimalDegit(enm_Preference.enm_Capacity);
                            double _wi_CnActCapaT, _wi_CnActCapaH, _wi_CnActCapaS;
                            _wi_CnActCapaT = Utils.RoundNumber(wi_CnActCapaT, wi_decimal);
                            _wi_CnActCapaH = Utils.RoundNumber(wi_CnActCapaH, wi_decimal);
                            _wi_CnActCapaS = Utils.RoundNumber(wi_CnActCapaS, wi_decimal);

                            // For outFlag 1 the heating copy is zeroed and the heating check below
                            // is skipped.
                            if (outFlag == 1) //Cooling only model no support HEATING.
                            {
                                _wi_CnActCapaH = 0;
                            }

                            // 2021-01-26 reqcapa display rounding
                            if ((wReqTC > 0) && (wReqTC > _wi_CnActCapaT)) wi_identity = -1;
                            // Each check runs only while the model is still passing, and a
                            // requirement of 0 or less is never checked. For example, Req_SC 3.0
                            // against a rounded sensible 2.9 rejects the model.
                            if ((wi_identity == 0) && (wReqSC > 0) && (wReqSC > _wi_CnActCapaS)) wi_identity = -1;
                            if ((wi_identity == 0) && (outFlag != 1) && (wReqHC > 0) && (wReqHC > _wi_CnActCapaH)) // Cooling only model.
                                wi_identity = -1;
                        }

                        if (wi_identity == 0)
                        {
                            // Actual values are stored unrounded; for outFlag 1, Act_HC is then
                            // overwritten with 0.
                            dr_Indoor["Act_TC"] = wi_CnActCapaT;
                            dr_Indoor["Act_SC"] = wi_CnActCapaS;
                            dr_Indoor["Act_HC"] = wi_CnActCapaH;
                            
                            if (outFlag == 1) // Cool-Only
                            {
                                dr_Indoor["Act_HC"] = 0d;
                            }

                            dr_Indoor["Select_Order"] = dr_IndrModel["Select_Order"];
                            dr_Indoor["INDR_Model"] = dr_IndrModel["INDR_Model"];

                            // Rated capacities and the display model name are copied only for
                            // types below 30001.
                            if (wi_Indr_Type < 30001)
                            {
                                dr_Indoor["Rer_TC"] = dr_IndrModel["C_Capa"];
                                dr_Indoor["Rer_SC"] = dr_IndrModel["SC_Capa"];
                                dr_Indoor["Rer_HC"] = dr_IndrModel["H_Capa"];
                                dr_Indoor["xModel"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorModelName(dr_IndrModel["INDR_Model"].ToString(), ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));
                            }

                            // Status 0 is written first and read back so the icon lookup sees the
                            // same value the row now holds.
                            dr_Indoor["Indr_Status"] = 0; //ok

                            int wi_Indr_Status = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_Indoor["Indr_Status"].ToString());
                            int wi_Indr_MA_Flag = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_Indoor["MA_Flag"].ToString());
                            dr_Indoor["xImage"] = wIC.Get_IndoorImageIcon(wi_Indr_Status, wi_Indr_MA_Flag, dr_Indoor);

                            // Connection and mixing restriction flags of the chosen model travel
                            // with the row.
                            dr_Indoor["Cnect_Restrct"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_IndrModel["Cnect_Restrct"].ToString()); //230376
                            dr_Indoor["Mixed_Restrict"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_IndrModel["Mixed_Restrict"].ToString()); //Mixed Restriction

                            // The first passing model wins; later candidates are not evaluated.
                            break;
                        }
                    }
                } // foreach

                // A negative value means the scan ended without a break: no candidate passed, all
                // were skipped, or the list was empty. The Act_ columns keep whatever they held
                // before.
                if (wi_identity < 0)
                {
                    dr_Indoor["Indr_Status"] = 2; //no
                    int wi_Indr_MA_Flag = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_Indoor["MA_Flag"].ToString());
                    dr_Indoor["xImage"] = wIC.Get_IndoorImageIcon(2, wi_Indr_MA_Flag, dr_Indoor);
                    blOK=false;
                }
            } // foreach
            // False if at least one row ended with status 2.
            return blOK;
        }

        /// <summary>
        /// Capacity-table selection. Each candidate's cooling and heating capacities are read from
        /// per-model tables at the rounded temperatures instead of being derated with coefficients.
        /// Returns false for an empty indoor table and otherwise true only if every row found a
        /// model.
        /// </summary>
        public bool IndoorTemporarySelection_Table(DataRow pdr_Outdoor, DataTable pdt_Indoor)
        {
            if (pdt_Indoor.Rows.Count==0)
            {
                return false;
            }
            var wDAIF_Class = new DataAccessIF_Class();
            bool blOK = true;
            UnitConversion wUC = new UnitConversion();
            ImageClass wIC = new ImageClass();

            double dbt_outdr_C, dbt_outdr_H, wbt_outdr_H;
            int wi_OutDR_Type, wi_MA_Flag, wi_Indr_Model;
            string ls_Fan_Table;
            double ld_dbt_indr, ld_rh, ld_dbt_indr_disp;

            // Outdoor cooling and heating dry bulbs come from the outdoor row; the heating wet
            // bulb is derived through the default conversion.
            dbt_outdr_C = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdr_Outdoor["Temp_C"].ToString());
            dbt_outdr_H = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdr_Outdoor["Temp_H"].ToString());
            wbt_outdr_H = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wUC.getDafaultDBT2WBT("H", dbt_outdr_H));

            wi_OutDR_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_Outdoor["Outdr_Type"].ToString());

            foreach (DataRow dr_Indoor in pdt_Indoor.Rows)
            {
                wi_MA_Flag = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_Indoor["MA_Flag"].ToString());
                wi_Indr_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_Indoor["INDR_Model"].ToString());

                double wReqTC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr_Indoor["Req_TC"].ToString());
                double wReqSC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr_Indoor["Req_SC"].ToString());
                double wReqHC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr_Indoor["Req_HC"].ToString());

                ld_dbt_indr = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr_Indoor["Temp_C"].ToString());

                ld_rh = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr_Indoor["RHumidity"].ToString());

                double wbt_degC, wbt_std;

                wbt_degC = wUC.CnvertTempStd2DegC(ld_dbt_indr);
                wbt_degC = CnvertDB2WBTemp(wbt_degC, ld_rh, false);
                wbt_std = wUC.CnvertTempDegC2Std(wbt_degC);

                ld_dbt_indr_disp = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr_Indoor["Temp_H"].ToString());

                // Temperatures are rounded to the displayed temperature precision before the table
                // lookups. Reassigning the outdoor values on every row is harmless because
                // rounding an already rounded value leaves it unchanged.
                int _tempDecimalLength = wUC.stddecimalDegit(enm_Preference.enm_Temperature);
                dbt_outdr_C = Utils.RoundNumber(dbt_outdr_C, _tempDecimalLength);
                dbt_outdr_H = Utils.RoundNumber(dbt_outdr_H, _tempDecimalLength);
                ld_dbt_indr = Utils.RoundNumber(ld_dbt_indr, _tempDecimalLength);
                ld_dbt_indr_disp = Utils.RoundNumber(ld_dbt_indr_disp, _tempDecimalLength);


                // The shared fields get the rounded outdoor dry bulbs, not a wet bulb as in the
                // coefficient method.
                gi_OutDR_Type = wi_OutDR_Type;
                gd_Dbt_Outdr_C = dbt_outdr_C;
                gd_Dbt_Outdr_H = dbt_outdr_H;

                int wi_identity = -1;
                int wi_Indr_Type;

                wi_Indr_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_Indoor["INDR_Type"].ToString());
                // This method always uses the full ordered candidate list and does not check
                // BF_Para.
                DataTable wdt_IndrModel = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpecInfoOrderBy(Utils._Series, wi_Indr_Type);
                wDAIF_Class.UnitSpecs_DidtZone(Utils._Series, 3, ref wdt_IndrModel);

                foreach (DataRow dr_IndrModel in wdt_IndrModel.Rows)
                {
                    // The model number is used both for the MA_Flag lock and as the key of both
                    // capacity-table lookups.
                    int wi_Indr_RtModel = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_IndrModel["INDR_Model"].ToString());
                    
                    // 2021-02-25 : for connect enforce
                    if (wi_MA_Flag == 1)
                    {
                        // Restricted Selection
                        if (wi_Indr_Model != wi_Indr_RtModel) continue;
                    }

                    // 2020-06-18 : connect slim model retriction
                    if (!(ClsSTC_GLB.STC_GLB.mgo_Dba.Is_Conectable_IndrModel(Utils._Series, wi_OutDR_Type, wi_Indr_Type, wi_Indr_RtModel)))
                        continue;

                    double wFanMaxCFM = 1;
                    double wFanPeakCFM = 1;
                    ls_Fan_Table = dr_IndrModel["Fan_Table"].ToString();
                    // A negative airflow result rejects this model; the fan factors scale the
                    // table values afterwards.
                    wi_identity = AIrFlowRestriction(dr_Indoor, ls_Fan_Table, out wFanPeakCFM, out wFanMaxCFM);

                    if (wi_identity >= 0)
                    {
                        wi_identity = 0;

                        double wi_CnActCapaT = 0;
                        double wi_CnActCapaS = 0;
                        double wi_CnActCapaH = 0;

                        // Both the cooling and heating table lookups must succeed. Otherwise this
                        // model is marked as failing.
                        if (get_IndoorCoolingActCapacity_Table(wi_Indr_RtModel.ToString(), dbt_outdr_C, ld_dbt_indr,
                            out wi_CnActCapaT, out wi_CnActCapaS)
                            && get_IndoorHeatingActCapacity_Table(wi_Indr_RtModel.ToString(), dbt_outdr_H, ld_dbt_indr_disp,
                            out wi_CnActCapaH))
                        {
                            // Sensible capacity uses the peak fan factor, like total cooling;
                            // heating uses the max factor.
                            wi_CnActCapaT *= wFanPeakCFM;
                            wi_CnActCapaH *= wFanMaxCFM;
                            wi_CnActCapaS *= wFanPeakCFM;

                            // Here the rounded values are both compared and stored.
                            int wi_decimal = wUC.stddecimalDegit(enm_Preference.enm_Capacity);
                            wi_CnActCapaT = Utils.RoundNumber(wi_CnActCapaT, wi_decimal);
                            wi_CnActCapaH = Utils.RoundNumber(wi_CnActCapaH, wi_decimal);
                            wi_CnActCapaS = Utils.RoundNumber(wi_CnActCapaS, wi_decimal);

                            // 2021-01-12 : if there are not Capacity Table for Cooling or Heating
                            if (ClsSTC_GLB.STC_GLB.mgo_Dba.IsExist_Outdoor_TCCapa_J(Utils._Series, wi_OutDR_Type.ToString()))
                            {
                                // Cooling checks run only when the outdoor type has a cooling
                                // capacity table; a requirement of 0 or less is not checked.
                                if ((wReqTC > 0) && (wReqTC > wi_CnActCapaT)) wi_identity = -1;
                                if ((wi_identity == 0) && (wReqSC > 0) && (wReqSC > wi_CnActCapaS)) wi_identity = -1;
                            }
                            else
                            {
                                // Without an outdoor cooling table, cooling is reported as 0 and
                                // never rejects the model.
                                wi_CnActCapaT = 0; // for "Act_TC"
                                wi_CnActCapaS = 0; // for "Act_SC"
                            }

                            if (wi_identity == 0)
                            {
                                // The heating check runs only if cooling passed, and it is skipped
                                // when the outdoor type has no heating table; in that case Act_HC
                                // is written as 0.
                                if (ClsSTC_GLB.STC_GLB.mgo_Dba.IsExist_Outdoor_HCCapa_J(Utils._Series, wi_OutDR_Type.ToString()))
                                {
                                    if ((wReqHC > 0) && (wReqHC > wi_CnActCapaH)) wi_identity = -1;
                                }
                                else
                                {
                                    wi_CnActCapaH = 0; // for "Act_HC"
                                }
                            }

                            if (wi_identity == 0)
                            {
                                // Rated values and model name are copied for every type here, with
                                // no type threshold.
                                dr_Indoor["Act_TC"] = wi_CnActCapaT;
                                dr_Indoor["Act_SC"] = wi_CnActCapaS;
                                dr_Indoor["Act_HC"] = wi_CnActCapaH;

                                dr_Indoor["Select_Order"] = dr_IndrModel["Select_Order"];
                                dr_Indoor["INDR_Model"] = dr_IndrModel["INDR_Model"];

                                dr_Indoor["Rer_TC"] = dr_IndrModel["C_Capa"];
                                dr_Indoor["Rer_SC"] = dr_IndrModel["SC_Capa"];
                                dr_Indoor["Rer_HC"] = dr_IndrModel["H_Capa"];
                                dr_Indoor["xModel"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorModelName(dr_IndrModel["INDR_Model"].ToString(), ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));

                                dr_Indoor["Indr_Status"] = 0; //ok

                                int wi_Indr_Status = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_Indoor["Indr_Status"].ToString());
                                int wi_Indr_MA_Flag = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_Indoor["MA_Flag"].ToString());
                                dr_Indoor["xImage"] = wIC.Get_IndoorImageIcon(wi_Indr_Status, wi_Indr_MA_Flag, dr_Indoor);

                                // The first passing model ends the scan for this row.
                                break;
                            }
                        }
                        else
                        {
                            // If either table lookup fails, this model fails and the scan moves on
                            // to the next candidate.
                            wi_identity = -1;
                        }
                    }
                } // foreach

                // Failure leaves the row's previous Act_ values in place and sets status 2.
                if (wi_identity < 0)
                {
                    dr_Indoor["Indr_Status"] = 2; //no
                    int wi_Indr_MA_Flag = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_Indoor["MA_Flag"].ToString());
                    dr_Indoor["xImage"] = wIC.Get_IndoorImageIcon(2, wi_Indr_MA_Flag, dr_Indoor);
                    blOK=false;
                }
            } // foreach
            return blOK;
        }

        /// <summary>
        /// Selection that pairs each candidate indoor model with the outdoor models listed for it.
        /// It enforces pipe limits, applies pipe-length coefficients, and writes the chosen outdoor
        /// model, the pipe coefficients and stopNos into pdr_Outdoor. Returns false for an empty
        /// indoor table and otherwise true only if every row succeeded.
        /// </summary>
        public bool IndoorSelection_SN(DataRow pdr_Outdoor, DataTable pdt_Indoor)
        {
            if (pdt_Indoor.Rows.Count == 0)
            {
                return false;
            }
            var wDAIF_Class = new DataAccessIF_Class();
            bool blOK = true;
            UnitConversion wUC = new UnitConversion();
            ImageClass wIC = new ImageClass();

            double dbt_outdr_C, dbt_outdr_H, wbt_outdr_H;
            int wi_OutDR_Type, wi_MA_Flag, wi_Indr_Model;
            string ls_Fan_Table;
            double ld_dbt_indr, ld_rh, ld_dbt_indr_disp;

            dbt_outdr_C = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdr_Outdoor["Temp_C"].ToString());
            dbt_outdr_H = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdr_Outdoor["Temp_H"].ToString());
            wbt_outdr_H = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wUC.getDafaultDBT2WBT("H", dbt_outdr_H));

            wi_OutDR_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_Outdoor["Outdr_Type"].ToString());

            foreach (DataRow dr_Indoor in pdt_Indoor.Rows)
            {
                wi_MA_Flag = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_Indoor["MA_Flag"].ToString());
                wi_Indr_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_Indoor["INDR_Model"].ToString());
                // The type is read early because DOAS rows take different paths for wet bulb, pipe
                // limits, sensible checks and naming.
                int wi_Indr_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_Indoor["INDR_Type"].ToString());

                double wReqTC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr_Indoor["Req_TC"].ToString());
                double wReqSC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr_Indoor["Req_SC"].ToString());
                double wReqHC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr_Indoor["Req_HC"].ToString());

                // DOAS rows skip the wet-bulb conversion; every row reads the cooling dry bulb.
                if (wi_Indr_Type == (int)enm_RoomAC.enm_doas)
                {
                    ld_dbt_indr = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr_Indoor["Temp_C"].ToString());
                }
                else
                {
                    ld_dbt_indr = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr_Indoor["Temp_C"].ToString());
                    ld_rh = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr_Indoor["RHumidity"].ToString());

                    double wbt_degC, wbt_std;

                    wbt_degC = wUC.CnvertTempStd2DegC(ld_dbt_indr);
                    wbt_degC = CnvertDB2WBTemp(wbt_degC, ld_rh, false);
                    wbt_std = wUC.CnvertTempDegC2Std(wbt_degC);
                }

                ld_dbt_indr_disp = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr_Indoor["Temp_H"].ToString());

                // Temperatures are rounded to display precision before the capacity lookups.
                int _tempDecimalLength = wUC.stddecimalDegit(enm_Preference.enm_Temperature);
                dbt_outdr_C = Utils.RoundNumber(dbt_outdr_C, _tempDecimalLength);
                dbt_outdr_H = Utils.RoundNumber(dbt_outdr_H, _tempDecimalLength);
                ld_dbt_indr = Utils.RoundNumber(ld_dbt_indr, _tempDecimalLength);
                ld_dbt_indr_disp = Utils.RoundNumber(ld_dbt_indr_disp, _tempDecimalLength);


                gi_OutDR_Type = wi_OutDR_Type;
                gd_Dbt_Outdr_C = dbt_outdr_C;
                gd_Dbt_Outdr_H = dbt_outdr_H;

                // Declared outside the candidate loop so the failure branch can still write the
                // last computed values.
                double wi_CnActCapaT = 0;
                double wi_CnActCapaS = 0;
                double wi_CnActCapaH = 0;

                int wi_identity = -1;

                // Candidates are filtered by the outdoor row's refrigerant and outdoor type as
                // well as the indoor type.
                DataTable wdt_IndrModel = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpecInfoOrderBy_SN(Utils._Series, pdr_Outdoor["Refrigerant"].ToString(), pdr_Outdoor["Outdr_Type"].ToString(), wi_Indr_Type);
                wDAIF_Class.UnitSpecs_DidtZone(Utils._Series, 3, ref wdt_IndrModel);

                foreach (DataRow dr_IndrModel in wdt_IndrModel.Rows)
                {
                    int wi_Indr_RtModel = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_IndrModel["INDR_Model"].ToString());

                    if (wi_MA_Flag == 1)
                    {
                        // Restricted Selection
                        if (wi_Indr_Model != wi_Indr_RtModel) continue;
                    }

                    double wFanMaxCFM = 1;
                    double wFanPeakCFM = 1;
                    ls_Fan_Table = dr_IndrModel["Fan_Table"].ToString();
                    // A negative airflow result skips the outdoor-model search for this candidate.
                    wi_identity = AIrFlowRestriction(dr_Indoor, ls_Fan_Table, out wFanPeakCFM, out wFanMaxCFM);

                    if (wi_identity >= 0)
                    {
                        // Reset to -1; it becomes 0 only when an outdoor model actually gets
                        // evaluated.
                        wi_identity = -1;
                        wi_CnActCapaT = 0;
                        wi_CnActCapaS = 0;
                        wi_CnActCapaH = 0;

                        // The outdoor models listed for this indoor model are adjusted in place
                        // with variant 4 and then tried in order.
                        DataTable wdt_OutdrModel = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutDRModel_SN(Utils._Series, wi_Indr_RtModel.ToString());
                        wDAIF_Class.UnitSpecs_DidtZone(Utils._Series, 4, ref wdt_OutdrModel);

                        // No listed outdoor models means this indoor candidate fails.
                        if (wdt_OutdrModel.Rows.Count > 0)
                        {
                            foreach (DataRow dr_Instance in wdt_OutdrModel.Rows)
                            {
                                string ls_OutDR_Model = dr_Instance["OutDR_Model"].ToString();

                                // 2021-02-25 : for connect enforce
                                if (wi_MA_Flag == 1)
                                {
                                    // Restricted Selection
                                    if (pdr_Outdoor["OutDR_Model"].ToString() != ls_OutDR_Model) continue;
                                }

                                // Reaching here means this outdoor model is under evaluation; any
                                // check below can set it back to -1.
                                wi_identity = 0;

                                double dblVertPLength, dblPipeLength;
                                // Height difference and actual pipe length come from the outdoor
                                // row. The limit check receives the height difference before any
                                // sign change.
                                dblVertPLength = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdr_Outdoor["HeightDiff"].ToString());
                                dblPipeLength = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdr_Outdoor["ActPLength"].ToString());

                                // Pipe limits are checked for non-DOAS rows only. On failure, an
                                // unlocked row still writes this outdoor model into pdr_Outdoor,
                                // so the outdoor row can end up holding the last tried model even
                                // when none passes.
                                if ((wi_Indr_Type != (int)enm_RoomAC.enm_doas) && (!Check_HiLowLimit_SN(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ls_OutDR_Model),
                                    dblPipeLength, dblVertPLength)))
                                {
                                    if (wi_MA_Flag != 1)
                                    {
                                        pdr_Outdoor["OutDR_Model"] = ls_OutDR_Model;
                                    }
                                    wi_identity = -1;
                                    continue;
                                }

                                // 2021-01-12 : if there are not Capacity Table for Cooling or Heating
                                if (!ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorCoolingActCapacity_SN(ls_OutDR_Model, wi_Indr_RtModel.ToString(), dbt_outdr_C, ld_dbt_indr,
                                    out wi_CnActCapaT, out wi_CnActCapaS))
                                {
                                    // If the cooling lookup fails, a DOAS row fails only when
                                    // cooling is required, and other rows fail when total or
                                    // sensible cooling is required. Otherwise evaluation goes on
                                    // with whatever values the lookup returned.
                                    if (wi_Indr_Type == (int)enm_RoomAC.enm_doas)
                                    {
                                        // for doas : if there are not Capacity Table for Cooling and cooling is required, it will skip
                                        if (wReqTC > 0)
                                        {
                                            wi_identity = -1;
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        if ((wReqTC > 0) || (wReqSC > 0))
                                        {
                                            wi_identity = -1;
                                            continue;
                                        }
                                    }
                                }

                                // If the heating lookup fails while Req_HC is above 0, the next
                                // outdoor model is tried; with no heating requirement the failed
                                // lookup is ignored.
                                if (!ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorHeatingActCapacity_SN(ls_OutDR_Model, wi_Indr_RtModel.ToString(), dbt_outdr_H, ld_dbt_indr_disp,
                                    out wi_CnActCapaH) && (wReqHC > 0))
                                {
                                    // 2021-01-12 ; if there are not Capacity Table for Heating and heating is required, it will skip
                                    wi_identity = -1;
                                    continue;
                                }

                                // apply wFanMaxCFM and wFanPeakCFM
                                wi_CnActCapaT *= wFanPeakCFM;
                                // Heating uses the max fan factor; total and sensible use the peak
                                // factor.
                                wi_CnActCapaH *= wFanMaxCFM;
                                wi_CnActCapaS *= wFanPeakCFM;

                                // The coefficients start at 0 and keep that value for DOAS rows,
                                // so DOAS writes 0 into PC_Coeff and PH_Coeff. Position "2" flips
                                // the sign of the vertical length, so HeightDiff 10 becomes -10
                                // for the coefficient lookup.
                                double _pipeTotLen = 0;
                                double _hPipeTotLen = 0;
                                double _pipeTotLengthRatio = 1;
                                if (pdr_Outdoor["Position"].ToString() == "2") //[Error] NewVRFⅡ에서 하방배관을 상방배관 길이로 체크
                                {
                                    _pipeTotLengthRatio = -1;
                                }
                                dblVertPLength *= _pipeTotLengthRatio;

                                // 2021-10-21 : pipe length coefficient except for doas
                                //UD is 0 at the DOAS.
                                if (wi_Indr_Type != (int)enm_RoomAC.enm_doas)
                                {
                                    // The cooling coefficient scales total and sensible, and the
                                    // heating coefficient scales heating. For example, 10.0 × 0.95
                                    // gives 9.5.
                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Get_PLengthCoeff_SN(Utils._Series, ls_OutDR_Model, "C", dblVertPLength, dblPipeLength, out _pipeTotLen);
                                    wi_CnActCapaT *= _pipeTotLen;
                                    wi_CnActCapaS *= _pipeTotLen;

                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Get_PLengthCoeff_SN(Utils._Series, ls_OutDR_Model, "H", dblVertPLength, dblPipeLength, out _hPipeTotLen);
                                    wi_CnActCapaH *= _hPipeTotLen;
                                }

                                // Values are rounded before both comparison and storage.
                                int wi_decimal = wUC.stddecimalDegit(enm_Preference.enm_Capacity);
                                wi_CnActCapaT = Utils.RoundNumber(wi_CnActCapaT, wi_decimal);
                                wi_CnActCapaH = Utils.RoundNumber(wi_CnActCapaH, wi_decimal);
                                wi_CnActCapaS = Utils.RoundNumber(wi_CnActCapaS, wi_decimal);

                                // The total and heating checks run regardless of earlier results,
                                // and the sensible check runs only while still passing. There is
                                // no cooling-only handling in this method.
                                if ((wReqTC > 0) && wReqTC > wi_CnActCapaT) wi_identity = -1;

                                // DOAS doesn't consider SC
                                if (wi_identity == 0)
                                {
                                    // DOAS rows are never rejected on sensible capacity.
                                    if (wi_Indr_Type != (int)enm_RoomAC.enm_doas)
                                    {
                                        if ((wReqSC > 0) && wReqSC > wi_CnActCapaS)
                                        {
                                            wi_identity = -1;
                                        }
                                    }
                                }

                                if ((wReqHC > 0) && wReqHC > wi_CnActCapaH) wi_identity = -1;

                                // Actual capacities and rated values from this outdoor model are
                                // written even if it fails, so a failed row shows the numbers of
                                // the last outdoor model tried.
                                dr_Indoor["Act_TC"] = wi_CnActCapaT;
                                dr_Indoor["Act_SC"] = wi_CnActCapaS;
                                dr_Indoor["Act_HC"] = wi_CnActCapaH;

                                // Rated values come from the outdoor-model row, not from the
                                // indoor candidate.
                                dr_Indoor["Rer_TC"] = dr_Instance["C_Capa"];
                                dr_Indoor["Rer_SC"] = dr_Instance["SC_Capa"];
                                dr_Indoor["Rer_HC"] = dr_Instance["H_Capa"];

                                // An unlocked row always records this outdoor model in
                                // pdr_Outdoor, whether or not it passed.
                                if (wi_MA_Flag != 1)
                                {
                                    pdr_Outdoor["OutDR_Model"] = ls_OutDR_Model;
                                }

                                // On success the same values are written again, together with the
                                // model, name, status and outdoor-row fields.
                                if (wi_identity == 0)
                                {
                                    dr_Indoor["Act_TC"] = wi_CnActCapaT;
                                    dr_Indoor["Act_SC"] = wi_CnActCapaS;
                                    dr_Indoor["Act_HC"] = wi_CnActCapaH;

                                    dr_Indoor["Select_Order"] = dr_IndrModel["Select_Order"];
                                    dr_Indoor["INDR_Model"] = dr_IndrModel["INDR_Model"];

                                    dr_Indoor["Rer_TC"] = dr_Instance["C_Capa"];
                                    dr_Indoor["Rer_SC"] = dr_Instance["SC_Capa"];
                                    dr_Indoor["Rer_HC"] = dr_Instance["H_Capa"];
                                    dr_Indoor["xModel"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorModelName(dr_IndrModel["INDR_Model"].ToString(), ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));
                                    // For DOAS rows the display name is replaced with the CM name
                                    // for 37, both in this row and in Utils._dtRowIndoor.
                                    if (wi_Indr_Type == (int)enm_RoomAC.enm_doas)
                                    {
                                        dr_Indoor["xModel"] = CM.Get_InverterChiller_Uname(37);
                                        Utils._dtRowIndoor["xModel"] = CM.Get_InverterChiller_Uname(37);
                                    }

                                    dr_Indoor["Indr_Status"] = 0; //ok

                                    int wi_Indr_Status = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_Indoor["Indr_Status"].ToString());
                                    int wi_Indr_MA_Flag = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_Indoor["MA_Flag"].ToString());
                                    dr_Indoor["xImage"] = wIC.Get_IndoorImageIcon(wi_Indr_Status, wi_Indr_MA_Flag, dr_Indoor);

                                    if (wi_MA_Flag != 1)
                                    {
                                        pdr_Outdoor["OutDR_Model"] = ls_OutDR_Model;
                                    }

                                    // Pipe coefficients are stored on the outdoor row, and stopNos
                                    // is reset to 0.
                                    pdr_Outdoor["PC_Coeff"] = _pipeTotLen;
                                    pdr_Outdoor["PH_Coeff"] = _hPipeTotLen;
                                    pdr_Outdoor["stopNos"] = 0; // RUN

                                    // This break leaves only the outdoor loop; the check after the
                                    // if stops the indoor-candidate loop as well.
                                    break;
                                }
                            } // foreach
                        }
                        else
                        {
                            wi_identity = -1;
                        }
                    }
                    // Any success ends the candidate scan for this row.
                    if (wi_identity == 0) break;
                } // foreach

                // On failure the last computed capacities are written; they are 0 if no outdoor
                // model got far enough to compute them.
                if (wi_identity < 0)
                {
                    dr_Indoor["Act_TC"] = wi_CnActCapaT;
                    dr_Indoor["Act_SC"] = wi_CnActCapaS;
                    dr_Indoor["Act_HC"] = wi_CnActCapaH;
                    dr_Indoor["Indr_Status"] = 2; //no
                    int wi_Indr_MA_Flag = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_Indoor["MA_Flag"].ToString());
                    dr_Indoor["xImage"] = wIC.Get_IndoorImageIcon(2, wi_Indr_MA_Flag, dr_Indoor);
                
                    blOK=false;
                }
            } // foreach
            return blOK;
        }

        #region AHU
        /// <summary>
        /// Fills only the first indoor row from the spec of the outdoor model named in pdr_Outdoor.
        /// Requires at least one indoor row and a matching spec row; otherwise Rows[0] throws.
        /// </summary>
        void SelectedIndoor_SN_AHU(DataRow pdr_Outdoor, DataTable pdt_Indoor)
        {
            UnitConversion wUC = new UnitConversion();
            ImageClass wIC = new ImageClass();

            // The previous rated cooling is read before it is overwritten below; the display name
            // is built from this earlier value.
            string wReqTC = pdt_Indoor.Rows[0]["Rer_TC"].ToString();

            // 2021-11-26 : fixed heat pump of inverter series
            DataTable wdt_Outdoor = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_Outdoor["OutDR_Model"].ToString()));

            // Rated cooling and heating come from the outdoor spec, and sensible is cleared.
            pdt_Indoor.Rows[0]["Rer_TC"] = wdt_Outdoor.Rows[0]["C_Capa"];
            pdt_Indoor.Rows[0]["Rer_SC"] = DBNull.Value;
            pdt_Indoor.Rows[0]["Rer_HC"] = wdt_Outdoor.Rows[0]["H_Capa"];

            // Actual cooling and heating equal the new rated values and are written as strings.
            pdt_Indoor.Rows[0]["Act_TC"] = pdt_Indoor.Rows[0]["Rer_TC"].ToString();
            pdt_Indoor.Rows[0]["Act_SC"] = DBNull.Value;
            pdt_Indoor.Rows[0]["Act_HC"] = pdt_Indoor.Rows[0]["Rer_HC"].ToString();

            // The name is the earlier rated cooling converted to the display capacity unit, with
            // the unit text appended.
            pdt_Indoor.Rows[0]["xModel"] = wUC.CnvertActCapacity(ClsSTC_GLB.STC_GLB.Cnvrt_Double(wReqTC)) + wUC.get_dspUnitCapa();
            
            // 2021-07-26 : dash-line-indoor for Check (need pipe connect)
            pdt_Indoor.Rows[0]["Indr_Status"] = 0; //ok

            int wi_Indr_Status = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[0]["Indr_Status"].ToString());
            int wi_Indr_MA_Flag = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[0]["MA_Flag"].ToString());
            // The icon is chosen from the status 0 just written and the row's MA_Flag.
            pdt_Indoor.Rows[0]["xImage"] = wIC.Get_IndoorImageIcon(wi_Indr_Status, wi_Indr_MA_Flag, pdt_Indoor.Rows[0]);
        }
        #endregion AHU

         /// <summary>
         /// Returns false if the pipe length is above the total limit or below the minimum, or if
         /// the vertical length is above the height limit. A limit of 0 or less is ignored, and a
         /// model with no spec row always passes.
         /// </summary>
         bool Check_HiLowLimit_SN(int pi_OutDR_Model, double pd_ActPLength, double pd_VertPLength)
        {
            UnitConversion wUC = new UnitConversion();
            DataTable wdt_SpecOut = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(pi_OutDR_Model);
            double dispValuePL;

            if (wdt_SpecOut.Rows.Count > 0)
            {
                dispValuePL = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt_SpecOut.Rows[0]["Lmt_PipeLength_Total"].ToString());
                if (dispValuePL > 0)
                {
                    // The actual length is rounded down before the upper-limit test, so a value
                    // that displays at the limit passes. For example, with one decimal, 100.04
                    // against a limit of 100 rounds to 100.0, which is not greater than 100.
                    if (wUC.formatStdDegitRoundDown(enm_Preference.enm_Length, pd_ActPLength) >
                        wUC.formatstdDegitDouble(enm_Preference.enm_Length, dispValuePL))
                        return false;
                }

                dispValuePL = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt_SpecOut.Rows[0]["Lmt_PipeLength_Min"].ToString());
                if (dispValuePL > 0)
                {
                    // For the minimum, the actual length is rounded up, so 4.96 against a minimum
                    // of 5 rounds to 5.0 and passes.
                    if (wUC.formatStdDegitRoundUp(enm_Preference.enm_Length, pd_ActPLength) <
                        wUC.formatstdDegitDouble(enm_Preference.enm_Length, dispValuePL))
                        return false;
                }

                dispValuePL = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt_SpecOut.Rows[0]["Lmt_PipeHL"].ToString());
                if (dispValuePL > 0)
                {
                    // The vertical length is compared exactly as passed in; the caller passes the
                    // unsigned-adjusted height difference.
                    if (wUC.formatStdDegitRoundDown(enm_Preference.enm_Length, pd_VertPLength) >
                        wUC.formatstdDegitDouble(enm_Preference.enm_Length, dispValuePL))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true as soon as any row has a type below 30000; an empty table returns false.
        /// </summary>
        bool Not_ConnectIndoor(DataTable wdt_Indoor)
        {
            bool blok = false;

            foreach (DataRow dr_Indoor in wdt_Indoor.Rows)
            {
                int wi_Indr_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_Indoor["INDR_Type"].ToString());
                if (wi_Indr_Type < 30000)
                {
                    blok = true;
                    break;
                }
            }

            return blok;
        }

        #region Indoor with Condition, 2021-07-19

        /// <summary>
        /// Recomputes actual capacities for rows that already carry a model, using that model's
        /// spec row. Each model must have a spec row, because Rows[0] is read unchecked.
        /// </summary>
        void Calc_AllIndoor_Actual_Capacity(ref DataTable wdt_Indoor, double HC_Coeff = 1)
        {
            for (int i = 0; i < wdt_Indoor.Rows.Count; i++)
            {
                DataRow dr_Indoor = wdt_Indoor.Rows[i];
                int wi_Indr_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_Indoor["INDR_Model"].ToString());

                DataTable wdt_Indr = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(wi_Indr_Model);
                // DataRow is a reference object, so changes made by the callee land in the table's
                // row.
                Calc_Indoor_Actual_Capacity(wdt_Indr.Rows[0], ref dr_Indoor, HC_Coeff);
            }
        }

        /// <summary>
        /// Table variant of the recompute. After each row is recomputed, its cooling or heating
        /// results are zeroed if wdtRowMS has a zero C_Capa or H_Capa.
        /// </summary>
        void Calc_AllIndoor_Actual_Capacity_Table(DataRow wdtRowMS, double Dbt_Outdr_C, double Dbt_Outdr_H, ref DataTable wdt_Indoor)
        {
            for (int i = 0; i < wdt_Indoor.Rows.Count; i++)
            {
                DataRow dr_Indoor = wdt_Indoor.Rows[i];
                int wi_Indr_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_Indoor["INDR_Model"].ToString());
                DataTable wdt_Indr = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(wi_Indr_Model);
                string ls_Fan_Table = wdt_Indr.Rows[0]["Fan_Table"].ToString();

                // The zeroing must follow each calculation; otherwise the calculation would
                // overwrite it.
                Calc_Indoor_Actual_TCCapacity_Table(Dbt_Outdr_C, ls_Fan_Table, ref dr_Indoor);
                if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRowMS["C_Capa"].ToString()) == 0)
                {
                    dr_Indoor["Act_TC"] = 0;
                    dr_Indoor["Act_SC"] = 0;
                }

                Calc_Indoor_Actual_HCCapacity_Table(Dbt_Outdr_H, ls_Fan_Table, ref dr_Indoor);
                if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRowMS["H_Capa"].ToString()) == 0)
                {
                    dr_Indoor["Act_HC"] = 0;
                }
            }
        }

        #endregion
    }
}
