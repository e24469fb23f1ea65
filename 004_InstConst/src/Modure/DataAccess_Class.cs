/*
 * Wraps the global database accessor STC_GLB.mgo_Dba with lookups that mostly read the first
 * matching row, pick columns by the Brand, Piping, Dimension and Length preferences in
 * Utils._dtPrefernce, and return fixed defaults when no row exists. Several helpers switch the
 * connected MDB through CommonModule for one query and then switch back. The CleanUp_ methods
 * rebuild VRF tables from filtered copies and write them back through DEL_INS_D_VRF_Table.
 * setAutoAddress fills one address table from outdoor/indoor, RB unit, controller and signal-amp
 * rows, numbers or reloads addresses by AdrsKey, and saves them. Much of this reads or changes
 * shared Utils state such as Utils._Series.
 */
using static Inst_Const.ClsSTC_GLB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

namespace Inst_Const.Modure
{
    //**********************************************
    //** Database Access
    //**********************************************
    public partial class DataAccess_Class
    {
        /// <summary>
        /// Shared helper for picture loading and MDB switching; the *Change methods save its
        /// current connection kind before switching and hand the saved kind back after their query.
        /// </summary>
        CommonModule CM = new CommonModule();
        /// <summary>
        /// Shared unit converter that turns stored numbers into display text for weight, flow,
        /// capacity, volume and length; get_PipeMLBrcnchlength creates its own local instance
        /// instead of using this one.
        /// </summary>
        UnitConversion UC = new UnitConversion();

        /// <summary>
        /// Get D-X Kit Convert Kind
        /// </summary>
        /// <param name="ps_INDR_Model"></param>
        /// <returns></returns>
        public int Get_DXKitKind(string ps_INDR_Model)
        {
            // Stays 0 when the model has no spec row, so a caller cannot tell an unknown model
            // from one whose EEV_Nos really is 0.
            int ret = 0;
            // The model code arrives as text and becomes the integer key Get_IndoorSpec expects;
            // Cnvrt_int gets 0 as its first argument here, the pattern used throughout this class.
            int model = STC_GLB.Cnvrt_int(0, ps_INDR_Model);
            DataTable dt = STC_GLB.mgo_Dba.Get_IndoorSpec(model);

            if (dt.Rows.Count > 0)
            {
                // Only the first spec row is read; its EEV_Nos column is the kit kind handed back
                // to the caller.
                ret = STC_GLB.Cnvrt_int(0, dt.Rows[0]["EEV_Nos"].ToString());

            }

            return ret;
        }

        /// <summary>
        /// Returns the indoor display name from the spec row: INDR_Name_F by default, INDR_Name_G
        /// when the Brand preference converts to 1, and an empty string when the model has no spec
        /// row.
        /// </summary>
        public string Get_IndoorModelName(string ps_INDR_Model)
        {
            string ret = "";
            int model = STC_GLB.Cnvrt_int(0, ps_INDR_Model);

            DataTable dt = STC_GLB.mgo_Dba.Get_IndoorSpec(model);
            if (dt.Rows.Count > 0)
            {
                ret = dt.Rows[0]["INDR_Name_F"].ToString();
                // Brand preference 1 overrides the F name stored just above; every other value
                // keeps the F name, so F is the fallback for any unrecognised brand setting.
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                {
                    ret = dt.Rows[0]["INDR_Name_G"].ToString();
                }
            }

            return ret;
        }

        /// <summary>
        /// Builds four strings for a DX kit pipe: [0] the SP model name by brand, [1] the combined
        /// 'liquid x gas' label, [2] the liquid diameter and [3] the gas diameter. Piping
        /// preference 1 picks the _ft columns, any other value the metric ones. With pb_PPSlm_C
        /// set, gas comes from the Th_ column and liquid from Th_ only when pb_PPSlm_Lq is also
        /// set. All four stay empty when no row exists.
        /// </summary>
        public string[] Get_PipeSize_DX(string ps_INDR_Model, bool pb_PPSlm_C, bool pb_PPSlm_Lq)
        {
            //Get Indoor Pipe Diameter from Database
            string[] ret = new string[4] { "", "", "", "" };

            // The model is passed on as text here, unlike the spec lookups in this class that
            // convert it to an integer first.
            DataTable dt = STC_GLB.mgo_Dba.Get_M_PipeSize_DX(ps_INDR_Model);

            if (dt.Rows.Count > 0)
            {
                ret[0] = dt.Rows[0]["SP_Model_F"].ToString();
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                {
                    ret[0] = dt.Rows[0]["SP_Model_G"].ToString();
                }

                //FT
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1)
                {
                    // Slim option: the liquid size starts from the normal column and is replaced
                    // only when the liquid slim flag is also set, while the gas size always comes
                    // from the Th_ column.
                    if (pb_PPSlm_C)
                    {
                        ret[2] = dt.Rows[0]["PPDia_Liquid_ft"].ToString();

                        if (pb_PPSlm_Lq)
                        {
                            ret[2] = dt.Rows[0]["Th_PPDia_Liquid_ft"].ToString();
                        }
                        ret[3] = dt.Rows[0]["Th_PPDia_Gas_ft"].ToString();
                        // The label is assembled only after both overrides, so it always matches
                        // [2] and [3]; for example a liquid of '1/4' and a gas of '1/2' give
                        // '1/4x1/2'.
                        ret[1] = ret[2] + "x" + ret[3];

                    }
                    else
                    {
                        // Without the slim option the label and both parts come straight from the
                        // plain _ft columns, so [1] equals [2] + 'x' + [3].
                        ret[1] = dt.Rows[0]["PPDia_Liquid_ft"].ToString() + "x"
                        + dt.Rows[0]["PPDia_Gas_ft"].ToString();
                        ret[2] = dt.Rows[0]["PPDia_Liquid_ft"].ToString();
                        ret[3] = dt.Rows[0]["PPDia_Gas_ft"].ToString();

                    }

                }
                else
                {
                    // The metric branch mirrors the _ft branch column for column, with the same
                    // slim rules.
                    if (pb_PPSlm_C)
                    {
                        ret[2] = dt.Rows[0]["PPDia_Liquid"].ToString();

                        if (pb_PPSlm_Lq)
                        {
                            ret[2] = dt.Rows[0]["Th_PPDia_Liquid"].ToString();
                        }
                        ret[3] = dt.Rows[0]["Th_PPDia_Gas"].ToString();
                        ret[1] = ret[2] + "x" + ret[3];

                    }
                    else
                    {
                        ret[1] = dt.Rows[0]["PPDia_Liquid"].ToString() + "x"
                        + dt.Rows[0]["PPDia_Gas"].ToString();

                        ret[2] = dt.Rows[0]["PPDia_Liquid"].ToString();
                        ret[3] = dt.Rows[0]["PPDia_Gas"].ToString();

                    }

                }

            }

            return ret;
        }

        /// <summary>
        /// Three-slot variant without slim handling: [0] the SP model name by brand, [1] the liquid
        /// and [2] the gas diameter in the unit chosen by the Piping preference; all three stay
        /// empty when no row exists.
        /// </summary>
        public string[] Get_LiqGasPipeSize_DX(string ps_INDR_Model)
        {

            string[] ret = { "", "", "" };

            DataTable dt = STC_GLB.mgo_Dba.Get_M_PipeSize_DX(ps_INDR_Model);

            if (dt.Rows.Count > 0)
            {
                ret[0] = dt.Rows[0]["SP_Model_F"].ToString();
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                {
                    ret[0] = dt.Rows[0]["SP_Model_G"].ToString();
                }

                //FT
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1)
                {
                    ret[1] = dt.Rows[0]["PPDia_Liquid_ft"].ToString();
                    ret[2] = dt.Rows[0]["PPDia_Gas_ft"].ToString();
                }
                else
                {
                    ret[1] = dt.Rows[0]["PPDia_Liquid"].ToString();
                    ret[2] = dt.Rows[0]["PPDia_Gas"].ToString();

                }
            }

            return ret;
        }

        /// <summary>
        /// Returns two pipe-length limits from the DX pipe-size row, [0] from Lmt_PipeLength_DXK
        /// and [1] from Lmt_PipeLength_df; both keep the array default 0.0 when the model has no
        /// row.
        /// </summary>
        public double[] Get_DXPipeLimit(string ps_INDR_Model)
        {
            double[] ret = new double[2];

            DataTable dt = STC_GLB.mgo_Dba.Get_M_PipeSize_DX(ps_INDR_Model);
            if (dt.Rows.Count > 0)
            {
                ret[0] = STC_GLB.Cnvrt_Double(dt.Rows[0]["Lmt_PipeLength_DXK"].ToString());
                ret[1] = STC_GLB.Cnvrt_Double(dt.Rows[0]["Lmt_PipeLength_df"].ToString());
            }

            return ret;
        }

        /// <summary>
        /// Looks up the picture file for the series, indoor type and picture ID, then loads it as
        /// the big image when pi_BigSmall is 1 and as the small image for any other value; returns
        /// null when no file row exists.
        /// </summary>
        public Image Get_DXKit_Picture(string ps_Series, int pi_BigSmall, int pi_INDR_Type, int pi_PictureID)
        {
            Image ret = null;
            DataTable dt = STC_GLB.mgo_Dba.Get_M_DXK_PictureFile(ps_Series, pi_INDR_Type, pi_PictureID);

            if (dt.Rows.Count > 0)
            {
                string filePath = dt.Rows[0]["Pict_FileName"].ToString();
                if (pi_BigSmall == 1)
                {
                    ret = CM.get_IndoorBigPictureImage(filePath);
                }
                else
                {
                    ret = CM.get_IndoorSmallPictureImage(filePath);
                }

            }

            return ret;
        }

        /// <summary>
        /// Get Controller Picture File Name
        /// </summary>
        /// <param name="ps_INDR_Model"></param>
        /// <returns></returns>
        public string Get_Controller_PictFile(string ps_INDR_Model)
        {
            // Two-step lookup: the indoor spec row gives CntrllrID, which then selects the
            // controller master row for the current series; the picture file name comes from that
            // second row. Empty when either lookup finds nothing.
            int model = STC_GLB.Cnvrt_int(0, ps_INDR_Model);
            string ret = "";
            DataTable _dt;
            _dt = STC_GLB.mgo_Dba.Get_IndoorSpec(model);
            if (_dt.Rows.Count > 0)
            {
                int cntrllrID = STC_GLB.Cnvrt_int(0, _dt.Rows[0]["CntrllrID"].ToString());
                // Uses the global Utils._Series rather than a parameter, so the result follows
                // whichever series is active when this is called.
                DataTable controllerMS = STC_GLB.mgo_Dba.Get_ControllerMS(Utils._Series, cntrllrID);
                if (controllerMS.Rows.Count > 0)
                {
                    ret = controllerMS.Rows[0]["Pict_FileName"].ToString();
                }
            }

            return ret;
        }
        /// <summary>
        /// Same first step as Get_Controller_PictFile without the second lookup; returns 0 when the
        /// indoor model has no spec row.
        /// </summary>
        public int Get_Indoor_CntrllrID(string ps_INDR_Model)
        {
            int model = STC_GLB.Cnvrt_int(0, ps_INDR_Model);
            int ret = 0;
            DataTable _dt;
            _dt = STC_GLB.mgo_Dba.Get_IndoorSpec(model);
            if (_dt.Rows.Count > 0)
            {

                ret = STC_GLB.Cnvrt_int(0, _dt.Rows[0]["CntrllrID"].ToString());

            }

            return ret;
        }
        /// <summary>
        /// Returns up to five strings in fixed order: controller ID, brand-specific controller
        /// name, Message1, dimension text and weight text. The list is empty when no controller row
        /// matches, so a caller has to check Count before indexing into it.
        /// </summary>
        public List<string> Get_ControllerInfo(string ps_Series, string ps_INDR_Model)
        {
            List<string> ret_ControllerInfo = new List<string>();

            DataTable dt;

            // An unknown indoor model yields controller ID 0, which is still passed to
            // Get_ControllerMS; the list then depends on whether a row with ID 0 exists.
            int cntrllrID = Get_Indoor_CntrllrID(ps_INDR_Model);

            dt = STC_GLB.mgo_Dba.Get_ControllerMS(ps_Series, cntrllrID);

            string dimension = "";

            if (dt.Rows.Count > 0)
            {
                ret_ControllerInfo.Add(dt.Rows[0]["CntrllrID"].ToString());

                string str = dt.Rows[0]["CtrName_F"].ToString();
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                {
                    str = dt.Rows[0]["CtrName_G"].ToString();
                }
                ret_ControllerInfo.Add(str);
                ret_ControllerInfo.Add(dt.Rows[0]["Message1"].ToString());

                //Dimention
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Dimension"].ToString()) == 0)
                {
                    // Dimension preference 0 uses the metric text passed through
                    // ConvertLocalGroupSeparator; any other preference uses the Dimention_inch
                    // text unchanged.
                    dimension = Utils.ConvertLocalGroupSeparator(dt.Rows[0]["Dimention"].ToString());
                }
                else
                {
                    dimension = dt.Rows[0]["Dimention_inch"].ToString();
                }
                ret_ControllerInfo.Add(dimension);

                //Weight
                string weight = "";
                // An empty Weight column leaves the weight entry empty instead of converting a
                // zero, so a missing weight shows as blank while the list still has five entries.
                if (dt.Rows[0]["Weight"].ToString() != "")
                {
                    double d_weight = STC_GLB.Cnvrt_Double(dt.Rows[0]["Weight"].ToString());
                    weight = UC.CnvertActWeight(d_weight);
                }
                ret_ControllerInfo.Add(weight);

            }

            return ret_ControllerInfo;
        }

        /// <summary>
        /// Duplicates the first DX-kit connection-unit row of pi_BaseIdx under pi_NewIdx for the
        /// current series and inserts it; nothing is inserted when the base index has no row.
        /// </summary>
        public void Copy_New_DXK_CnctUnt(int pi_BaseIdx, int pi_NewIdx)
        {
            DataTable dt = STC_GLB.mgo_Dba.Get_D_DXK_CnctUnt(Utils._Series, pi_BaseIdx.ToString());
            string model = Utils._Series;
            if (dt.Rows.Count > 0)
            {
                // Clone copies only the schema, so the new table has the same columns and no rows;
                // the new row is then built against that schema.
                DataTable dt_New = dt.Clone();
                dt_New.Clear();

                DataRow newRow = dt_New.NewRow();

                // Only the fields listed below are carried over from the base row; any other
                // column of the new row keeps its default value.
                newRow["INDR_Index"] = pi_NewIdx;
                newRow["Series"] = model;
                newRow["FanAirFlow_H"] = dt.Rows[0]["FanAirFlow_H"];
                newRow["FanAirFlow_L"] = dt.Rows[0]["FanAirFlow_L"];
                newRow["Sp_High"] = dt.Rows[0]["Sp_High"];
                newRow["Sp_Low"] = dt.Rows[0]["Sp_Low"];
                newRow["Sound_H"] = dt.Rows[0]["Sound_H"];
                newRow["Sound_L"] = dt.Rows[0]["Sound_L"];
                newRow["MCA"] = dt.Rows[0]["MCA"];
                newRow["Power"] = dt.Rows[0]["Power"];
                newRow["Dimention_L"] = dt.Rows[0]["Dimention_L"];
                newRow["Dimention_W"] = dt.Rows[0]["Dimention_W"];
                newRow["Dimention_H"] = dt.Rows[0]["Dimention_H"];
                newRow["Weight"] = dt.Rows[0]["Weight"];

                dt_New.Rows.Add(newRow);

                // The one-row table is handed to the accessor together with the current series for
                // insertion.
                STC_GLB.mgo_Dba.Ins_D_DXK_CnctUnt(model, dt_New);



            }

        }

        /// <summary>
        /// Decides whether flow-level combinations apply to a series and indoor type. The result is
        /// true only when the airflow level master has rows and the type's Flow_Level is 1, and in
        /// addition either its AirFlowFlag is 0 or the FlowPress preference is non-zero. Any
        /// exception is written to the console and the method returns false.
        /// </summary>
        public bool Does_Disp_FlowLevel_Comb(string ps_Series, int pi_INDR_Type)
        {
            bool ret = false;

            try
            {
                // An empty level master turns the feature off whatever the other settings say.
                if (STC_GLB.mgo_Dba.Get_M_AirFlow_Level().Rows.Count <= 0)
                {
                    //None
                }
                else
                {
                    // AirFlowFlag 0 bypasses the FlowPress preference entirely; any other flag
                    // lets the preference decide before Flow_Level is checked.
                    if (STC_GLB.mgo_Dba.Get_AirFlowFlag(pi_INDR_Type, ps_Series) == 0)
                    {
                        if (Get_M_Indoor_FlowLevel(ps_Series, pi_INDR_Type) == 1)
                        {
                            //OK
                            ret = true;
                        }
                        else
                        {
                            //None
                        }
                    }
                    else
                    {
                        //Option setting - default is check,using
                        if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["FlowPress"].ToString()) != 0)
                        {
                            // Reached only when FlowPress is non-zero; the same Flow_Level check
                            // as in the other branch then decides.
                            if (Get_M_Indoor_FlowLevel(ps_Series, pi_INDR_Type) == 1)
                            {
                                //OK
                                ret = true;
                            }
                            else
                            {
                                //None
                            }
                        }
                        else
                        {
                            //None
                        }

                    }
                }

            }
            catch (System.Exception ex)
            {
                // Errors are only logged, so a failing lookup behaves exactly like 'not
                // displayed'.
                System.Console.WriteLine("DataAccess Does_Disp_FlowLevel_Comb: " + ex.Message.ToString());
            }

            return ret;
        }
        /// <summary>
        /// Variant of Does_Disp_FlowLevel_Comb without the AirFlowFlag check: a true result always
        /// needs a non-empty level master, a non-zero FlowPress preference and Flow_Level 1.
        /// </summary>
        public bool Does_Disp_FlowLevel_Comb_Old(string ps_Series, int pi_INDR_Type)
        {
            bool ret = false;

            try
            {
                if (STC_GLB.mgo_Dba.Get_M_AirFlow_Level().Rows.Count <= 0)
                {
                    //None
                }
                else
                {
                    //Option setting - default is check,using
                    if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["FlowPress"].ToString()) != 0)
                    {
                        if (Get_M_Indoor_FlowLevel(ps_Series, pi_INDR_Type) == 1)
                        {
                            //OK
                            ret = true;
                        }
                        else
                        {
                            //None
                        }
                    }
                    else
                    {
                        //None
                    }
                }

            }
            catch (System.Exception ex)
            {
                // Logs under the same message text as Does_Disp_FlowLevel_Comb, so the console
                // line does not tell the two methods apart.
                System.Console.WriteLine("DataAccess Does_Disp_FlowLevel_Comb: " + ex.Message.ToString());
            }

            return ret;
        }



        /// <summary>
        /// Reads Flow_Level from the first M_IndrType row for the series and indoor type; 0 when no
        /// row exists or when the lookup throws.
        /// </summary>
        public int Get_M_Indoor_FlowLevel(string ps_Series, int pi_INDR_Type)
        {
            int ret = 0;
            try
            {
                DataTable dtIndoor = STC_GLB.mgo_Dba.Get_M_IndrType(ps_Series, pi_INDR_Type);
                if (dtIndoor.Rows.Count > 0)
                {
                    ret = STC_GLB.Cnvrt_int(0, dtIndoor.Rows[0]["Flow_Level"].ToString());
                }
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine("DataAccess Get_M_Indoor_FlowLevel: " + ex.Message.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Returns airflow coefficients, [0] from AirFlow_Coeff_C and [1] from AirFlow_Coeff_H, for
        /// the indoor row's Level_ID. Both start at 1.0 and keep that value when flow levels are
        /// not displayed for the row's series and type or when no coefficient row exists, so
        /// multiplying by them then leaves values unchanged. Errors are only logged.
        /// </summary>
        public double[] Get_FlowLevel_Coeff(DataRow wdtR_Indoor, int pi_INDR_Model)
        {
            double[] d_Cft = { 1.0, 1.0 };
            try
            {
                if (Does_Disp_FlowLevel_Comb(wdtR_Indoor["Series"].ToString(), STC_GLB.Cnvrt_int(0, wdtR_Indoor["INDR_Type"].ToString())))
                {
                    string _Model = pi_INDR_Model.ToString();
                    // A model argument of 0 or less means the row's own INDR_Model is used; a
                    // positive argument overrides it.
                    if (pi_INDR_Model <= 0)
                    {
                        _Model = wdtR_Indoor["INDR_Model"].ToString();
                    }

                    DataTable dt = STC_GLB.mgo_Dba.Get_M_AirFlow_Coeff(_Model, wdtR_Indoor["Level_ID"].ToString());
                    if (dt.Rows.Count > 0)
                    {
                        d_Cft[0] = STC_GLB.Cnvrt_Double(dt.Rows[0]["AirFlow_Coeff_C"].ToString());
                        d_Cft[1] = STC_GLB.Cnvrt_Double(dt.Rows[0]["AirFlow_Coeff_H"].ToString());

                    }
                    else
                    {
                        //None
                    }
                }
                else
                {
                    //None
                }
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine("DataAccess Get_FlowLevel_Coeff: " + ex.Message.ToString());
            }
            return d_Cft;
        }


        /// <summary>
        /// Builds two display strings, [0] airflow and [1] sound. With ws_INDR_Model "0" the
        /// coefficient rows of the series, type and level are summarized as 'min - max' ranges.
        /// With a concrete model, [0] shows the level name and the minimum airflow and [1] the
        /// minimum sound. pb_Unit appends the flow unit and ' dB(A)'.
        /// </summary>
        public string[] Get_Airflow_Sound_Type(int pi_INDR_Type, string Ps_INDR_Index, string ws_INDR_Model, DataTable pdt_Indoor, bool pb_Unit)
        {
            string[] ret = new string[] { "", "" };

            int i_Flow_Level = 0;

            // The flow level stays 0 unless flow-level display applies; only then is it read from
            // the caller's indoor row.
            if (Does_Disp_FlowLevel_Comb(Utils._Series, pi_INDR_Type))
            {
                // Level Set
                if (pdt_Indoor.PrimaryKey.Length == 0)
                {
                    // Rows.Find needs a primary key; when the caller's table has none,
                    // (INDR_Index, Series) is set on that table itself, which persists for later
                    // callers and requires those pairs to be unique.
                    pdt_Indoor.PrimaryKey = new DataColumn[2] { pdt_Indoor.Columns["INDR_Index"], pdt_Indoor.Columns["Series"] };
                }

                // Looks up the indoor row by the given index and the current global series,
                // matching the key order set above.
                DataRow dr_Indoor = pdt_Indoor.Rows.Find(new object[] { Ps_INDR_Index, Utils._Series });

                i_Flow_Level = STC_GLB.Cnvrt_int(0, dr_Indoor["Level_ID"].ToString());

            }


            // Type_S, Type_C, Type_H

            DataTable dt = new DataTable();
            if (ws_INDR_Model == "0")
            {
                // Model "0" queries by series, indoor type and level instead of by a single model.
                dt = STC_GLB.mgo_Dba.Get_M_AirFlow_Coeff_Type(Utils._Series, pi_INDR_Type, i_Flow_Level);
            }
            else
            {
                dt = STC_GLB.mgo_Dba.Get_M_AirFlow_Coeff(ws_INDR_Model, i_Flow_Level.ToString());
            }

            // DataTable.Select with an aggregate compares each row against the column's maximum or
            // minimum, so ties return several rows and only the first is used below; an empty
            // table gives empty arrays and leaves that part of the text blank.
            DataRow[] dr_H = dt.Select("AirFlow = Max(AirFlow)");
            DataRow[] dr_L = dt.Select("AirFlow = Min(AirFlow)");

            DataRow[] dr_H1 = dt.Select("Sound = Max(Sound)");
            DataRow[] dr_L1 = dt.Select("Sound = Min(Sound)");

            double _dTmpFlow = 0;
            string _sTmpFlow = "";


            if (ws_INDR_Model == "0")
            {

                if (dr_L.Length != 0)
                {
                    _dTmpFlow = STC_GLB.Cnvrt_Double(dr_L[0]["AirFlow"].ToString());
                    _sTmpFlow = UC.CnvertActFlow(_dTmpFlow);
                }

                if (dr_H.Length != 0)
                {
                    _dTmpFlow = STC_GLB.Cnvrt_Double(dr_H[0]["AirFlow"].ToString());
                    // Example: a minimum of 10 and a maximum of 14 become '10 - 14' after
                    // conversion, followed by the flow unit when pb_Unit is set.
                    _sTmpFlow += " - " + UC.CnvertActFlow(_dTmpFlow);
                }

                if (pb_Unit)
                {
                    ret[0] = _sTmpFlow + " " + UC.get_dspUnitFlow();
                }
                else
                {
                    ret[0] = _sTmpFlow;
                }

                if (dr_L1.Length != 0)
                {
                    _sTmpFlow = dr_L1[0]["Sound"].ToString();
                }

                if (dr_H1.Length != 0)
                {
                    // The sound range is built the same way from the Sound rows, e.g. '30 - 36',
                    // with ' dB(A)' added when pb_Unit is set.
                    _sTmpFlow += " - " + dr_H1[0]["Sound"].ToString();
                }

                if (pb_Unit)
                {
                    ret[1] = _sTmpFlow + " dB(A)";
                }
                else
                {
                    ret[1] = _sTmpFlow;
                }


            }
            else
            {
                // With a concrete model only the minimum airflow and minimum sound rows are used;
                // the maximum rows are not read.
                if (dr_L.Length != 0)
                {
                    _dTmpFlow = STC_GLB.Cnvrt_Double(dr_L[0]["AirFlow"].ToString());
                    _sTmpFlow = UC.CnvertActFlow(_dTmpFlow);
                }

                // The level name comes from the level master, so [0] reads '<level name> / <min
                // flow>' with the unit appended when requested.
                string _sTmpFlowLevel = STC_GLB.mgo_Dba.Get_M_AirFlow_Level(i_Flow_Level);
                if (pb_Unit)
                {
                    ret[0] = _sTmpFlowLevel + " / " + _sTmpFlow + " " + UC.get_dspUnitFlow();
                }
                else
                {
                    ret[0] = _sTmpFlowLevel + " / " + _sTmpFlow;
                }

                if (dr_L1.Length != 0)
                {
                    _sTmpFlow = dr_L1[0]["Sound"].ToString();
                }
                if (pb_Unit)
                {
                    ret[1] = _sTmpFlow + " dB(A)";
                }
                else
                {
                    ret[1] = _sTmpFlow;
                }
            }

            return ret;
        }


        /// <summary>
        /// Get V3 Flag from Outdoor Type
        /// </summary>
        /// <param name="ps_Outdr_Type"></param>
        /// <returns></returns>
        public int Get_V3TypeFlag(string ps_Outdr_Type)
        {
            // V3Flag from the first row of the outdoor type; 0 when the type has no row.
            int ret = 0;
            DataTable dt = STC_GLB.mgo_Dba.get_M_OutdrType(ps_Outdr_Type);

            if (dt.Rows.Count > 0)
            {
                ret = STC_GLB.Cnvrt_int(0, dt.Rows[0]["V3Flag"].ToString());
            }

            return ret;

        }
        /// <summary>
        /// Get V3 Flag from Outdoor Model
        /// </summary>
        /// <param name="pi_OutDR_Model"></param>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public int Get_V3TypeFlag_Model(int pi_OutDR_Model, string ps_Series)
        {
            // Same V3Flag, reached from an outdoor model and series instead of an outdoor type; 0
            // when no row matches.
            int ret = 0;
            DataTable dt = STC_GLB.mgo_Dba.get_Outdoor_Type_OutDR_Model(pi_OutDR_Model, ps_Series);

            if (dt.Rows.Count > 0)
            {
                ret = STC_GLB.Cnvrt_int(0, dt.Rows[0]["V3Flag"].ToString());
            }

            return ret;

        }

        public int Get_Outdoor_Status(string ps_Outdr_Index, string ps_Series)
        {
            // The default 2 is returned only when no D_Outdoor row exists for the index and
            // series; a found row returns its converted Outdr_Status.
            int ret = 2;

            DataTable dt = STC_GLB.mgo_Dba.get_D_Outdoor(ps_Outdr_Index, ps_Series);
            if (dt.Rows.Count > 0)
            {
                ret = STC_GLB.Cnvrt_int(0, dt.Rows[0]["Outdr_Status"].ToString());
            }


            return ret;
        }

        /// <summary>
        /// Caps the requested connection percentage by the model's Connect_Hi; a Connect_Hi of 0 or
        /// less means no cap. Example: a request of 130 with Connect_Hi 120 gives 120, Connect_Hi
        /// 150 or 0 leaves 130, and a model without a spec row also leaves 130.
        /// </summary>
        public double Get_ConnectMaxLimit(int pi_OutDR_Model, double pd_req_Pct)
        {
            double ret = pd_req_Pct;

            DataTable dt = STC_GLB.mgo_Dba.Get_OutdoorSpec(pi_OutDR_Model);
            if (dt.Rows.Count > 0)
            {
                double _mx = STC_GLB.Cnvrt_Double(dt.Rows[0]["Connect_Hi"].ToString());
                if ((_mx > 0) && (_mx < pd_req_Pct))
                {
                    ret = _mx;
                }
            }

            return ret;
        }

        /// <summary>
        /// Leakage Function
        /// </summary>
        /// <param name="pi_INDR_Model"></param>
        /// <returns></returns>
        public int Get_Leakage_Nos(int pi_INDR_Model)
        {
            // Defaults to 1; the stored Leakage_Anos is kept only when it is 2 or more, so 0, 1
            // and negative values all become 1. Example: 3 stays 3, 0 becomes 1.
            int ret = 1;

            DataTable dt = STC_GLB.mgo_Dba.Get_IndoorSpec(pi_INDR_Model);
            if (dt.Rows.Count > 0)
            {
                ret = STC_GLB.Cnvrt_int(0, dt.Rows[0]["Leakage_Anos"].ToString());
                if (ret < 2)
                {
                    ret = 1;
                }

            }

            return ret;

        }

        /// <summary>
        /// Returns 0 when the indoor model needs a one-unit permission and the outdoor model is in
        /// its allow list, -2 when it needs one but the outdoor model is not listed, and -1 when
        /// the model has no spec row or its OneUnitAllow is not positive.
        /// </summary>
        public int Allow_ConnecteOneIndoorUnit(string ps_series, string ps_INDR_Model, string ps_OutDR_Model)
        {
            int ret = -1;

            int model = STC_GLB.Cnvrt_int(0, ps_INDR_Model);
            DataTable dt = STC_GLB.mgo_Dba.Get_IndoorSpec(model);

            if (dt.Rows.Count > 0)
            {
                // Here Cnvrt_int gets -1 as its first argument instead of the 0 used elsewhere in
                // this class.
                ret = STC_GLB.Cnvrt_int(-1, dt.Rows[0]["OneUnitAllow"].ToString());
                if (ret > 0)
                {
                    ret = -2;
                    DataTable oneUnitAllow = STC_GLB.mgo_Dba.Get_M_Indr_OneUnitAllow(ps_series, ps_INDR_Model);
                    foreach (DataRow drTmp in oneUnitAllow.Rows)
                    {

                        // Both model codes are compared after integer conversion, not as text; the
                        // first match ends the scan with 0.
                        if (STC_GLB.Cnvrt_int(0, drTmp["OutDR_Model"].ToString()) == STC_GLB.Cnvrt_int(0, ps_OutDR_Model))
                        {
                            ret = 0;
                            break;
                        }
                    }

                }
                else
                {
                    ret = -1;
                }

            }

            return ret;
        }

        /// <summary>
        /// True when the largest Th_Magnification among the "D" pipe-size rows exceeds 1.0; false
        /// when there are no rows or every magnification is 1.0 or less.
        /// </summary>
        public bool Abairable_SlimPipe()
        {
            bool ret = false;
            DataTable dt = STC_GLB.mgo_Dba.Get_M_PipeSize_X("D");

            if (dt.Rows.Count > 0)
            {
                DataView dv = new DataView(dt);
                dv.Sort = "Th_Magnification Desc";

                if (STC_GLB.Cnvrt_Double(dv[0]["Th_Magnification"].ToString()) > 1.0)
                {
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// Largest Th_Magnification for the given pipe kind; 1.0 when no rows exist. The empty
        /// table created first is replaced by the query result before it is read.
        /// </summary>
        public double Get_Magnification_Max(string ps_PiPe)
        {
            double ret = 1.0;
            DataTable dt = new DataTable();

            dt = STC_GLB.mgo_Dba.Get_M_PipeSize_X(ps_PiPe);

            if (dt.Rows.Count > 0)
            {
                DataView dv = new DataView(dt);
                dv.Sort = "Th_Magnification Desc";

                ret = STC_GLB.Cnvrt_Double(dv[0]["Th_Magnification"].ToString());
            }

            return ret;
        }

        /// <summary>
        /// 선택 제품 조합 갯수
        /// </summary>
        /// <param name="ps_OutDR_Model"></param>
        /// <returns></returns>
        public int Get_Outdoor_CompositionNumber(string ps_OutDR_Model)
        {
            // Number of rows Get_OutdoorCombineName returns for the model, used as the count of
            // combined members.
            return STC_GLB.mgo_Dba.Get_OutdoorCombineName(ps_OutDR_Model).Rows.Count;
        }
        /// <summary>
        /// 선택 제품 조합 모델명
        /// </summary>
        /// <param name="ps_OutDR_Model"></param>
        /// <returns></returns>
        public string[] Get_Outdoor_CompositionMember(string ps_OutDR_Model)
        {
            // Three fixed slots, filled in row order with the brand-specific outdoor name; slots
            // without a row stay empty.
            string[] ret = new string[3] { "", "", "" };

            DataTable dt = STC_GLB.mgo_Dba.Get_OutdoorCombineName(ps_OutDR_Model);

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ret[i] = dt.Rows[i]["OutDR_Name_F"].ToString();
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                {
                    ret[i] = dt.Rows[i]["OutDR_Name_G"].ToString();
                }
            }

            return ret;
        }

        /// <summary>
        /// Brand is compared as the exact text "1" here instead of being converted, so only that
        /// text selects the G name; any other text selects F.
        /// </summary>
        public string Get_Outdoor_ModelName(string ps_OutDR_Model)
        {
            string ret = "";
            int model = STC_GLB.Cnvrt_int(0, ps_OutDR_Model);
            DataTable dt = STC_GLB.mgo_Dba.Get_OutdoorSpec(model);
            if (dt.Rows.Count > 0)
            {
                if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "1")
                {
                    ret = dt.Rows[0]["OutDR_Name_G"].ToString();
                }
                else
                {
                    ret = dt.Rows[0]["OutDR_Name_F"].ToString();
                }

            }


            return ret;

        }

        /// <summary>
        /// 산출 상용 배관길이
        /// </summary>
        /// <param name="pdtRowOutr"></param>
        /// <param name="pdt_PipeLength"></param>
        /// <param name="pd_CalcTotalRefg"></param>
        public void Set_T_PipeLength_Nml(DataRow pdtRowOutr, DataTable pdt_PipeLength, double pd_CalcTotalRefg)
        {
            // Delete then insert, so the normal pipe-length rows for this outdoor unit and series
            // are replaced rather than appended; reversing the order would remove the rows just
            // inserted.
            string outdr_Index = pdtRowOutr["Outdr_Index"].ToString();
            string series = pdtRowOutr["Series"].ToString();

            STC_GLB.mgo_Dba.Delete_T_PipeLength_Nml(outdr_Index, series);
            STC_GLB.mgo_Dba.Ins_T_PipeLength_Nml(pdtRowOutr, pdt_PipeLength, pd_CalcTotalRefg);
        }


        /// <summary>
        /// Reads the outdoor unit's Outdr_Type from D_Outdoor, then the power-line row for that
        /// type, series and model, and returns its MFA column; empty when either row is missing.
        /// </summary>
        public string Get_PjctPower_MFA(string ps_Outdr_Index, string ps_Outdr_Model, string ps_Series)
        {
            string ret = "";
            DataTable dt_Outr;
            DataTable dt_PLine;

            dt_Outr = STC_GLB.mgo_Dba.get_D_Outdoor(ps_Outdr_Index, ps_Series);
            if (dt_Outr.Rows.Count > 0)
            {
                dt_PLine = STC_GLB.mgo_Dba.Get_PowerLineInfo(1, 1,
                    ps_Series, dt_Outr.Rows[0]["Outdr_Type"].ToString(), ps_Outdr_Model);

                if (dt_PLine.Rows.Count > 0)
                {
                    ret = dt_PLine.Rows[0]["MFA"].ToString();
                }
            }

            return ret;
        }


        #region project additional option
        /// <summary>
        /// Every option is available except Optn_ID "13" on the V2 series, which becomes
        /// unavailable as soon as any RC line row of the indoor unit has Line1 or Line2 equal to 2.
        /// </summary>
        public bool Option_Available_Rcon(string ps_Series, string ps_INDR_Index, string ps_Optn_ID)
        {
            bool ret = true;

            if (ps_Optn_ID == "13")
            {
                if (ps_Series == enm_Series.V2.ToString())
                {
                    DataTable dt = STC_GLB.mgo_Dba.Serch_D_Indoor_RCLine(ps_Series, ps_INDR_Index);

                    foreach (DataRow drTmp in dt.Rows)
                    {
                        if (STC_GLB.Cnvrt_int(0, drTmp["Line1"].ToString()) == 2)
                        {
                            ret = false;
                            break;

                        }
                        else if (STC_GLB.Cnvrt_int(0, drTmp["Line2"].ToString()) == 2)
                        {
                            ret = false;
                            break;
                        }
                    }
                }

            }

            return ret;
        }
        #endregion

        /// <summary>
        /// Falls back to the rows returned for model 0 in the same series when the exact model has
        /// none; the result is empty only when that fallback also finds nothing.
        /// </summary>
        public string get_OutdoorTypeFromModel(string ps_Series, string ps_OutDR_Model)
        {
            string ret = "";
            int outDR_Model = STC_GLB.Cnvrt_int(0, ps_OutDR_Model);
            DataTable dt = STC_GLB.mgo_Dba.get_Outdoor_Type_OutDR_Model(outDR_Model, ps_Series);
            if (dt.Rows.Count == 0)
            {
                dt = STC_GLB.mgo_Dba.get_Outdoor_Type_OutDR_Model(0, ps_Series);
            }

            if (dt.Rows.Count > 0)
            {
                ret = dt.Rows[0]["OutDR_Type"].ToString();
            }

            return ret;
        }

        /// <summary>
        /// Fetches the brand-specific name for the given brand, then passes it through
        /// make_Future_ModelName with the future and MA flags.
        /// </summary>
        public string Get_Indoor_Model_Name(string ps_INDR_Model, int pi_Brand, string ps_FutureFlag, int pi_MA_Flag)
        {
            string str = "";

            str = STC_GLB.mgo_Dba.Get_IndoorModelName(ps_INDR_Model, pi_Brand);
            str = UC.make_Future_ModelName(str, ps_FutureFlag, pi_MA_Flag);
            return str;
        }

        /// <summary>
        /// Rewrites xModel in place for every row whose FutureFlag converts to 1, passing that
        /// row's FutureFlag text and MA_Flag; other rows are left untouched.
        /// </summary>
        public void Change_Indoor_FutureUnit_Model_Name(ref DataTable pdt_Indoor)
        {
            for (int i = 0; i < pdt_Indoor.Rows.Count; i++)
            {
                if (STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[i]["FutureFlag"].ToString()) == 1)
                {
                    int ma_Flag = STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[i]["MA_Flag"].ToString());
                    pdt_Indoor.Rows[i]["xModel"] = UC.make_Future_ModelName(pdt_Indoor.Rows[i]["xModel"].ToString(), pdt_Indoor.Rows[i]["FutureFlag"].ToString(), ma_Flag);
                }


            }
        }

        public double[] Get_M_IndoorChange(int pi_MDB_Kind, string ps_INDR_Model)
        {

            //Return can or hhp변화량
            double[] _chgVal = { -10, -10 };

            //연결MDB로 변경
            int saveMDBKind = CM.Get_ConnectMDBKind();
            // The current kind was saved just before so it can be restored after the query; the
            // switch is global, so any database read between the two calls goes to pi_MDB_Kind.
            CM.ChangeConnectMDB(pi_MDB_Kind);

            DataRow[] chgRow = STC_GLB.mgo_Dba.get_M_Indoor_change(ps_INDR_Model).Select();

            foreach (DataRow drTmp in chgRow)
            {
                int _chVal = STC_GLB.Cnvrt_int(0, drTmp["voltage"].ToString());

                if (_chVal > 0 && _chVal <= 2)
                {
                    // Slot [0] takes voltage 1 and slot [1] voltage 2; other voltages are ignored,
                    // a later row with the same voltage overwrites an earlier one, and a slot
                    // without a row keeps -10. Example: voltage 2 with MCA 3.5 sets slot [1] to
                    // 3.5.
                    _chgVal[_chVal - 1] = STC_GLB.Cnvrt_Double(drTmp["MCA"].ToString());
                }

            }


            //원래MDB로 변경
            CM.ChangeConnectMDB(saveMDBKind);

            return _chgVal;
        }

        /// <summary>
        /// Outdoor counterpart of Get_M_IndoorChange that also returns each voltage's PS text
        /// through ps_PS; a slot without a row keeps -10 and an empty string.
        /// </summary>
        public double[] Get_M_OutdoorChange(int pi_MDB_Kind, string ps_OutDR_Model, out string[] ps_PS)
        {

            //Return can or hhp변화량
            double[] _chgVal = { -10, -10 };
            ps_PS = new string[2] { "", "" };

            //연결MDB로 변경
            int saveMDBKind = CM.Get_ConnectMDBKind();
            CM.ChangeConnectMDB(pi_MDB_Kind);

            DataRow[] chgRow = STC_GLB.mgo_Dba.get_M_Outdoor_change(ps_OutDR_Model).Select();

            foreach (DataRow drTmp in chgRow)
            {
                int _chVal = STC_GLB.Cnvrt_int(0, drTmp["voltage"].ToString());

                if (_chVal > 0 && _chVal <= 2)
                {
                    _chgVal[_chVal - 1] = STC_GLB.Cnvrt_Double(drTmp["MCA"].ToString());
                    ps_PS[_chVal - 1] = drTmp["PS"].ToString();
                }

            }


            //원래MDB로 변경
            CM.ChangeConnectMDB(saveMDBKind);

            return _chgVal;
        }


        /// <summary>
        /// Series-level variant: it switches to the MDB derived from the series, fills ps_PS1 from
        /// PS1 and returns PS2, both indexed by voltage 1 and 2, and restores the saved connection
        /// afterwards.
        /// </summary>
        public string[] Get_M_SeriesChange(string ps_Series, string ps_Outdr_Type, out string[] ps_PS1)
        {

            string[] ps_PS2 = { "", "" };
            ps_PS1 = new string[2] { "", "" };

            //연결MDB로 변경
            int saveMDBKind = CM.Get_ConnectMDBKind();
            int seriseMDBKind = CM.Get_MDBKindFromSeries(ps_Series);
            CM.ChangeConnectMDB(seriseMDBKind);

            DataRow[] chgRow = STC_GLB.mgo_Dba.get_M_Series_change(ps_Series, ps_Outdr_Type).Select();

            foreach (DataRow drTmp in chgRow)
            {
                int _chVal = STC_GLB.Cnvrt_int(0, drTmp["voltage"].ToString());

                if (_chVal > 0 && _chVal <= 2)
                {
                    ps_PS1[_chVal - 1] = drTmp["PS1"].ToString();
                    ps_PS2[_chVal - 1] = drTmp["PS2"].ToString();
                }

            }


            //원래MDB로 변경
            CM.ChangeConnectMDB(saveMDBKind);

            return ps_PS2;
        }

        /// <summary>
        /// Header Query for VRF Series
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="ps_INDR_ModelCD"></param>
        /// <param name="ps_HdrInfo"></param>
        /// <param name="ps_MCA"></param>
        /// <returns></returns>
        public string[] Get_M_HeaderChange(string ps_Series, string ps_INDR_ModelCD, string ps_HdrInfo, out string[] ps_MCA)
        {
            // Header variant: returns the PS text per voltage and outputs RCA rounded to two
            // places by Utils.RoundNumber, as text, through ps_MCA; slots without a row stay empty
            // strings.
            string[] ret_PowerSupply = { "", "" };
            ps_MCA = new string[2] { "", "" };

            //연결MDB로 변경
            int saveMDBKind = CM.Get_ConnectMDBKind();
            int seriseMDBKind = CM.Get_MDBKindFromSeries(ps_Series);
            // The connection kind comes from the series, not from a caller-supplied kind as in the
            // indoor and outdoor variants.
            CM.ChangeConnectMDB(seriseMDBKind);

            DataRow[] chgRow = STC_GLB.mgo_Dba.get_M_Header_change(ps_Series, ps_INDR_ModelCD, ps_HdrInfo).Select();

            foreach (DataRow drTmp in chgRow)
            {
                int _chVal = STC_GLB.Cnvrt_int(0, drTmp["voltage"].ToString());

                if (_chVal > 0 && _chVal <= 2)
                {
                    ret_PowerSupply[_chVal - 1] = drTmp["PS"].ToString();
                    ps_MCA[_chVal - 1] = Utils.RoundNumber(STC_GLB.Cnvrt_Double(drTmp["RCA"].ToString()), 2).ToString();
                }

            }

            //원래MDB로 변경
            CM.ChangeConnectMDB(saveMDBKind);

            return ret_PowerSupply;
        }


        /// <summary>
        /// Primary Setting을 기준 Select한 실내기 모델명을 반환한다.
        /// </summary>
        /// <param name="ps_INDR_Type"></param>
        /// <param name="ps_Refg_Kind"></param>
        /// <returns></returns>
        public string Get_Primary_Setting_INDR_Model(string ps_INDR_Type, string ps_Refg_Kind)
        {
            // The SN series also filters by refrigerant kind, every other series by type only. The
            // first row flagged Primary_setting = 1 supplies the model; the result is empty when
            // no row is flagged.
            string ret = "";
            DataTable dt = null;

            if (Utils._Series == enm_Series.SN.ToString())
            {
                dt = STC_GLB.mgo_Dba.get_M_Indr_Select_SN(Utils._Series, ps_Refg_Kind, ps_INDR_Type);
            }
            else
            {
                dt = STC_GLB.mgo_Dba.Get_M_Indr_Select(Utils._Series, ps_INDR_Type);
            }

            DataRow[] dr = dt.Select("Primary_setting = 1");
            if (dr.Length != 0)
            {
                ret = dr[0]["INDR_Model"].ToString();
            }

            return ret;
        }

        /// <summary>
        /// M_Indoor TABLE의 FUN_ID를 반환한다. (실내기 속도 SET에 공통 적용)
        /// </summary>
        /// <param name="ps_INDR_Type"></param>
        /// <param name="ps_Refg_Kind"></param>
        /// <returns></returns>
        public List<string> Get_Primary_Setting_FunIDs(string ps_INDR_Type, string ps_Refg_Kind)
        {
            // Collects Fan_Table from the spec of every selectable model, in query order; models
            // without a spec row are skipped and repeated values are kept.
            List<string> ret = new List<string>();
            DataTable dt = null;

            if (Utils._Series == enm_Series.SN.ToString())
            {
                dt = STC_GLB.mgo_Dba.get_M_Indr_Select_SN(Utils._Series, ps_Refg_Kind, ps_INDR_Type);
            }
            else
            {
                dt = STC_GLB.mgo_Dba.Get_M_Indr_Select(Utils._Series, ps_INDR_Type);
            }

            foreach (DataRow dr_Ret in dt.Rows)
            {
                DataTable dt_MIndoor = STC_GLB.mgo_Dba.Get_IndoorSpec(STC_GLB.Cnvrt_int(0, dr_Ret["INDR_Model"].ToString()));
                if (dt_MIndoor.Rows.Count > 0)
                {
                    ret.Add(dt_MIndoor.Rows[0]["Fan_Table"].ToString());
                }

            }

            return ret;
        }

        /// <summary>
        /// Get Rated CHMCA Current from M_Outdoor
        /// </summary>
        /// <param name="ps_OutDR_Model"></param>
        /// <returns></returns>
        public string[] Get_Outroor_Rated_CHMCA(string ps_OutDR_Model)
        {
            // Rated_CMCA and Rated_HMCA text of the outdoor model, in that order, or two empty
            // strings when the model has no spec row.
            string[] strRet = { "", "" };

            int model = STC_GLB.Cnvrt_int(0, ps_OutDR_Model);
            DataTable dt = STC_GLB.mgo_Dba.Get_OutdoorSpec(model);
            if (dt.Rows.Count > 0)
            {
                strRet[0] = dt.Rows[0]["Rated_CMCA"].ToString();
                strRet[1] = dt.Rows[0]["Rated_HMCA"].ToString();

            }


            return strRet;
        }

        /// <summary>
        /// Get Rated CHMCA Current for the ML combination
        /// </summary>
        /// <param name="pdtrOutr"></param>
        /// <param name="pdtInnr"></param>
        /// <returns></returns>
        public string[] Get_Outroor_Rated_CHMCA_ML(DataRow pdtrOutr, DataTable pdtInnr)
        {
            // Uses the first indoor unit connected to this outdoor index in pdtInnr and reads
            // Rated_MCA from its TC row into [0] and from its HC row into [1]; each slot stays
            // empty when its row is missing.
            string[] strRet = { "", "" };

            string str_OutDR_Model = pdtrOutr["OutDR_Model"].ToString();
            string str_Outdr_Index = pdtrOutr["Outdr_Index"].ToString();

            DataView dvwLgcInnr = new DataView(pdtInnr);
            // Outdr_Index is written unquoted, so the filter relies on the index text being
            // numeric.
            dvwLgcInnr.RowFilter = string.Format("Outdr_Index = {0}", str_Outdr_Index);

            if (dvwLgcInnr.Count > 0)
            {
                int i_INDR_Model = STC_GLB.Cnvrt_int(0, dvwLgcInnr[0]["INDR_Model"].ToString());

                DataTable dt_TChg = STC_GLB.mgo_Dba.get_M_Indoor_TCCapa_ML(str_OutDR_Model, i_INDR_Model);
                if (dt_TChg.Rows.Count > 0)
                {
                    strRet[0] = dt_TChg.Rows[0]["Rated_MCA"].ToString();
                }

                dt_TChg = STC_GLB.mgo_Dba.get_M_Indoor_HCCapa_ML(str_OutDR_Model, i_INDR_Model);
                if (dt_TChg.Rows.Count > 0)
                {
                    strRet[1] = dt_TChg.Rows[0]["Rated_MCA"].ToString();
                }
            }

            return strRet;
        }

        /// <summary>
        /// HrFlag from the first row of the outdoor type; 0 when the type has no row.
        /// </summary>
        public int get_HrFlag_M_OutdrType(string ps_Outdr_Type)
        {
            int ret = 0;
            DataTable dt = STC_GLB.mgo_Dba.get_M_OutdrType(ps_Outdr_Type);
            if (dt.Rows.Count > 0)
            {
                ret = STC_GLB.Cnvrt_int(0, dt.Rows[0]["HrFlag"].ToString());
            }

            return ret;

        }

        /// <summary>
        /// Finds the outdoor row in pdt_Outr by index and series (the series passed through
        /// Utils.StringAdd for the filter), then reads HrFlag of its Outdr_Type; 0 when either step
        /// finds nothing.
        /// </summary>
        public int get_HrFlag_M_OutdrType(DataRow pdtrTOutr, DataTable pdt_Outr)
        {
            int ret = 0;

            DataView dvwOutr = new DataView(pdt_Outr);
            dvwOutr.RowFilter = string.Format("Outdr_Index = {0} And Series = {1}"
                                             , pdtrTOutr["Outdr_Index"].ToString()
                                             , Utils.StringAdd(pdtrTOutr["Series"].ToString()));

            if (dvwOutr.Count > 0)
            {

                DataTable dt = STC_GLB.mgo_Dba.get_M_OutdrType(dvwOutr[0]["Outdr_Type"].ToString());
                if (dt.Rows.Count > 0)
                {
                    ret = STC_GLB.Cnvrt_int(0, dt.Rows[0]["HrFlag"].ToString());
                }
            }

            return ret;
        }

        /// <summary>
        /// CombinationNo of the first ML combination row for the outdoor and indoor models; empty
        /// when no combination exists.
        /// </summary>
        public string Get_IndoorModelType_SML(string ps_OutDR_Model, string ps_INDR_Model)
        {
            string ret = "";


            DataTable dt = STC_GLB.mgo_Dba.get_ML_Combination_IndrModel(ps_OutDR_Model, ps_INDR_Model);
            if (dt.Rows.Count > 0)
            {
                ret = dt.Rows[0]["CombinationNo"].ToString();
            }

            return ret;
        }

        /// <summary>
        /// Fills p_PPDia from the first pipe-size row for the total model code, the current series
        /// and the Outdr_Type of Utils._dtRowOutdoor; p_PPDia is left unchanged when no row
        /// matches.
        /// </summary>
        public void Get_SmlMLPipeInfo(double pd_TtlINDR_ModelCD, ref _PipeDia p_PPDia)
        {
            DataTable dt = STC_GLB.mgo_Dba.Get_M_PipeSize_C(Utils._Series, pd_TtlINDR_ModelCD,
                STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Type"].ToString()));

            if (dt.Rows.Count > 0)
            {
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1)
                {
                    p_PPDia.Dia_Liquid = dt.Rows[0]["PPDia_Liquid_ft"].ToString();
                    p_PPDia.Dia_Gas = dt.Rows[0]["PPDia_Gas_ft"].ToString();
                }
                else
                {
                    // Metric sizes are converted to the local decimal separator; _ft sizes above
                    // are copied as stored.
                    p_PPDia.Dia_Liquid = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Liquid"].ToString());
                    p_PPDia.Dia_Gas = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Gas"].ToString());

                }
                // Here only the exact Brand text "0" selects the F model and every other value
                // selects G, the reverse default of the converted brand checks elsewhere in this
                // class.
                if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "0")
                {

                    p_PPDia.SP_Model = dt.Rows[0]["SP_Model_F"].ToString();
                }
                else
                {
                    p_PPDia.SP_Model = dt.Rows[0]["SP_Model_G"].ToString();
                }
            }
        }

        /// <summary>
        /// Returns the length of the branch row at connect order 1 and Dan 1. Length preference 1
        /// uses the Plength_ft text and falls back to converting Plength when that text is empty;
        /// any other preference converts Plength. Empty when no such row exists.
        /// </summary>
        public string get_PipeMLBrcnchlength(DataView p_dtViwIndrPP)
        {
            string ret = "";

            //'실내기 Line 최단거리 Select
            DataTable dtTmp = p_dtViwIndrPP.ToTable();
            if (dtTmp != null)
            {
                UnitConversion UC = new UnitConversion();

                DataRow[] drTmp = dtTmp.Select("CnectOrder = 1 And Dan = 1");

                if (drTmp.Length > 0)
                {
                    if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1)
                    {

                        ret = drTmp[0]["Plength_ft"].ToString();
                        if (ret == "")
                        {
                            ret = UC.CnvertActLemgth(STC_GLB.Cnvrt_Double(drTmp[0]["Plength"].ToString()));
                        }

                    }
                    else
                    {
                        ret = UC.CnvertActLemgth(STC_GLB.Cnvrt_Double(drTmp[0]["Plength"].ToString()));

                    }
                }

            }
            return ret;
        }

        /// <summary>
        /// Get Indoor ModelCD in M_Indor Table
        /// </summary>
        /// <param name="ps_INDR_Model"></param>
        /// <returns></returns>
        public double Get_INDR_ModelCD(string ps_INDR_Model)
        {

            // INDR_ModelCD of the indoor spec row as a number; 0.0 when the model has no row.
            double ret = 0.0;

            int model = STC_GLB.Cnvrt_int(0, ps_INDR_Model);
            DataTable dt = STC_GLB.mgo_Dba.Get_IndoorSpec(model);

            if (dt.Rows.Count > 0)
            {
                ret = STC_GLB.Cnvrt_Double(dt.Rows[0]["INDR_ModelCD"].ToString());
            }

            return ret;

        }

        /// <summary>
        /// pi_CHFlag 1 looks up cooling only, 2 heating only and 0 both; each rated capacity is
        /// converted to the standard unit before its lookup. Flag 0 returns the larger volume, e.g.
        /// cooling 4.0 and heating 5.5 give 5.5. Any other flag looks up nothing and converts the
        /// -9999 placeholder.
        /// </summary>
        public string Get_HtExchng_Defaultvolume(int pi_CHFlag, string ps_Rated_Capa_C, string ps_Rated_Capa_H)
        {
            string ret = "";
            double[] dRet = { -9999.0, -9999.0 };
            double d_C_Capacity = -9999.0;
            double d_H_Capacity = -9999.0;

            if (pi_CHFlag == 0 || pi_CHFlag == 1)
            {
                d_C_Capacity = UC.CnvertStdCapacity(ps_Rated_Capa_C);
                dRet[0] = STC_GLB.mgo_Dba.Get_HeatExchang_Defaultvolume("C", d_C_Capacity);
            }

            if (pi_CHFlag == 2 || pi_CHFlag == 0)
            {
                d_H_Capacity = UC.CnvertStdCapacity(ps_Rated_Capa_H);
                dRet[1] = STC_GLB.mgo_Dba.Get_HeatExchang_Defaultvolume("H", d_H_Capacity);
            }


            if (pi_CHFlag == 1)
            {
                ret = UC.CnvertActVolume(dRet[0].ToString());
            }
            else if (pi_CHFlag == 2)
            {
                ret = UC.CnvertActVolume(dRet[1].ToString());
            }
            else
            {
                double d_Tmp = dRet[0];
                if (dRet[0] < dRet[1])
                {
                    d_Tmp = dRet[1];

                }
                ret = UC.CnvertActVolume(d_Tmp.ToString());
            }

            return ret;
        }

        /// <summary>
        /// Copies data into MDB 1 for every series whose Utils._MdbKind entry is 1:
        /// Delete_AllDataTable runs on MDB 1 first, master tables are read from MDB 0 and written
        /// to MDB 1 once, and each qualifying series then has its data tables replaced.
        /// Utils._Series is reassigned on every pass and is left at the last enum value afterwards.
        /// </summary>
        public void Copy_VRFMdbData2MltMDB()
        {
            XMLFileAccess XA_Class = new XMLFileAccess();

            CM.ChangeConnectMDB(1);
            STC_GLB.mgo_Dba.Delete_AllDataTable();
            bool bRead_MasterData = false;
            foreach (enm_Series eValue in System.Enum.GetValues(typeof(enm_Series)))
            {
                Utils._Series = eValue.ToString();
                int sIdx = (int)eValue;

                // Each read runs with MDB 0 connected and each write with MDB 1, so the switches
                // inside this block must stay in this order.
                if (Utils._MdbKind[sIdx] == 1)
                {
                    CM.ChangeConnectMDB(0);
                    //Read Master Table
                    if (!bRead_MasterData)
                    {
                        XA_Class.Read_MasterTableMDB();
                    }

                    XA_Class.initStaticValue(false);

                    CM.ChangeConnectMDB(1);

                    if (!bRead_MasterData)
                    {
                        // Delete Master Table in MDB
                        STC_GLB.mgo_Dba.Delete_MasterTable();

                        //Write Master Table in MDB
                        STC_GLB.mgo_Dba.ReplaceMasterTable2MDB();
                        // Set only after the first write, so later series skip both reading and
                        // rewriting the master tables.
                        bRead_MasterData = true;
                    }

                    STC_GLB.mgo_Dba.ReplaceDataTable2MDB(Utils._Series);
                }
            }
        }

        /// <summary>
        /// Extends the lumping indoor list of the current series with display columns and fills
        /// them row by row: brand name, converted capacities, dimension, weight, pipe label,
        /// converted high airflow, and the default airflow and pressure from SimpleSetting_Class.
        /// Enabled starts at 0 for every row.
        /// </summary>
        public DataTable Make_DisplayListData()
        {
            SimpleSetting_Class SSetC_Class = new SimpleSetting_Class();
            DataTable dtTbl_Lump = STC_GLB.mgo_Dba.Get_LumpingIndoorLIst(Utils._Series);

            dtTbl_Lump.Columns.Add("INDR_MdlName", typeof(string));
            dtTbl_Lump.Columns.Add("Exist_Qtity", typeof(int));
            dtTbl_Lump.Columns.Add("Qtity", typeof(int));

            dtTbl_Lump.Columns.Add("xCapaC", typeof(string));
            dtTbl_Lump.Columns.Add("dCapaC", typeof(double));
            dtTbl_Lump.Columns.Add("xCapaH", typeof(string));
            dtTbl_Lump.Columns.Add("dCapaH", typeof(double));
            dtTbl_Lump.Columns.Add("xCalTC", typeof(string)); //'TC
            dtTbl_Lump.Columns.Add("dCalTC", typeof(double));
            dtTbl_Lump.Columns.Add("xCalSC", typeof(string)); //'SC
            dtTbl_Lump.Columns.Add("dCalSC", typeof(double));
            dtTbl_Lump.Columns.Add("xCalHC", typeof(string)); //'HC
            dtTbl_Lump.Columns.Add("dCalHC", typeof(double));
            dtTbl_Lump.Columns.Add("PipeDia", typeof(string));

            //'Fan Setting
            dtTbl_Lump.Columns.Add("xAirFlow_H", typeof(double));
            dtTbl_Lump.Columns.Add("Pressure", typeof(double));
            dtTbl_Lump.Columns.Add("AirFlow", typeof(double));
            dtTbl_Lump.Columns.Add("Enabled", typeof(int));



            int brand = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
            // The dimension preference column is addressed through the name in Utils._strPref[7].
            int dimension = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[7]].ToString());

            for (int i = 0; i < dtTbl_Lump.Rows.Count; i++)
            {
                //'Indoor Unit
                if (brand == 1)
                {
                    dtTbl_Lump.Rows[i]["INDR_MdlName"] = dtTbl_Lump.Rows[i]["INDR_Name_G"].ToString();
                }
                else
                {
                    dtTbl_Lump.Rows[i]["INDR_MdlName"] = dtTbl_Lump.Rows[i]["INDR_Name_F"].ToString();
                }

                dtTbl_Lump.Rows[i]["xCapaC"] = UC.CnvertActCapacity(STC_GLB.Cnvrt_Double(dtTbl_Lump.Rows[i]["C_Capa"].ToString()));
                // The numeric copy is parsed back from the converted text, so dCapaC holds the
                // displayed value rather than the raw C_Capa.
                dtTbl_Lump.Rows[i]["dCapaC"] = STC_GLB.Cnvrt_Double(dtTbl_Lump.Rows[i]["xCapaC"].ToString());
                dtTbl_Lump.Rows[i]["xCapaH"] = UC.CnvertActCapacity(STC_GLB.Cnvrt_Double(dtTbl_Lump.Rows[i]["H_Capa"].ToString()));
                dtTbl_Lump.Rows[i]["dCapaH"] = STC_GLB.Cnvrt_Double(dtTbl_Lump.Rows[i]["xCapaH"].ToString());

                //'단위 Set
                //'Dimension
                if (dimension == 1)
                {
                    // Only dimension preference 1 replaces the text with the inch value; otherwise
                    // the stored Dimention text stays.
                    dtTbl_Lump.Rows[i]["Dimention"] = dtTbl_Lump.Rows[i]["Dimention_inch"].ToString();
                }

                //'Weght
                dtTbl_Lump.Rows[i]["Weight"] = UC.CnvertActWeight(STC_GLB.Cnvrt_Double(dtTbl_Lump.Rows[i]["Weight"].ToString()));
                // The label joins liquid and gas with 'x'; preference column 9 equal to 1 then
                // switches it to the _ft sizes.
                dtTbl_Lump.Rows[i]["PipeDia"] = dtTbl_Lump.Rows[i]["PPDia_Liquid"] + "x" + dtTbl_Lump.Rows[i]["PPDia_Gas"];

                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][9].ToString()) == 1)
                {
                    dtTbl_Lump.Rows[i]["PipeDia"] = dtTbl_Lump.Rows[i]["PPDia_Liquid_ft"] + "x" + dtTbl_Lump.Rows[i]["PPDia_Gas_ft"];
                }


                dtTbl_Lump.Rows[i]["xAirFlow_H"] = UC.CnvertActFlow(STC_GLB.Cnvrt_Double(dtTbl_Lump.Rows[i]["FanAirFlow_H"].ToString()));
                //fan setting(Default)
                double[] dc = SSetC_Class.Get_AirFlowDefault_StdUnit(Utils._Series, dtTbl_Lump.Rows[i]["INDR_Type"].ToString());
                dtTbl_Lump.Rows[i]["AirFlow"] = dc[0];
                dtTbl_Lump.Rows[i]["Pressure"] = dc[1];
                dtTbl_Lump.Rows[i]["Enabled"] = 0;





            }

            return dtTbl_Lump;
        }

        /// <summary>
        /// Order is [0] gas and [1] liquid, the reverse of the liquid-first arrays elsewhere;
        /// preference column 9 equal to 1 picks the _ft columns.
        /// </summary>
        public string[] Get_Indoor_PipeDis(int pi_INDR_Model)
        {
            string[] ret = { "", "" };

            DataTable dt = STC_GLB.mgo_Dba.Get_IndoorSpec(pi_INDR_Model);
            if (dt.Rows.Count > 0)
            {
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][9].ToString()) == 1)
                {
                    ret[0] = dt.Rows[0]["PPDia_Gas_ft"].ToString();
                    ret[1] = dt.Rows[0]["PPDia_Liquid_ft"].ToString();
                }
                else
                {
                    ret[0] = dt.Rows[0]["PPDia_Gas"].ToString();
                    ret[1] = dt.Rows[0]["PPDia_Liquid"].ToString();
                }
            }

            return ret;
        }
        /// <summary>
        /// Header pipe sizes for the current series: [0] liquid, [1] Dsc and [2] gas, in the unit
        /// chosen by preference column 9; all empty when no header row exists.
        /// </summary>
        public string[] Get_Header_PipeDia(double pd_INDR_ModelCD, int pi_HdrInfo)
        {
            string[] ret = { "", "", "" };

            DataTable dt = STC_GLB.mgo_Dba.Get_M_Header(Utils._Series, pd_INDR_ModelCD, pi_HdrInfo);

            if (dt.Rows.Count > 0)
            {
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][9].ToString()) == 1)
                {
                    ret[0] = dt.Rows[0]["PPDia_Liquid_ft"].ToString();
                    ret[1] = dt.Rows[0]["PPDia_Dsc_ft"].ToString();
                    ret[2] = dt.Rows[0]["PPDia_Gas_ft"].ToString();
                }
                else
                {
                    ret[0] = dt.Rows[0]["PPDia_Liquid"].ToString();
                    ret[1] = dt.Rows[0]["PPDia_Dsc"].ToString();
                    ret[2] = dt.Rows[0]["PPDia_Gas"].ToString();
                }
            }

            return ret;
        }
        /// <summary>
        /// Queries RB units with 4 as the nozzle argument, keeps those whose Max_IndrNos is at
        /// least 4 and sorts by Max_Capa ascending, so the smallest capacity that qualifies gives
        /// [0] liquid, [1] Dsc and [2] gas.
        /// </summary>
        public string[] Get_RB4_PipeDia(string ws_OutDR_Type, double pd_capa)
        {
            string[] strPipeDia = { "", "", "" };

            DataTable dt_RbUnit = STC_GLB.mgo_Dba.get_M_RbUnit(Utils._Series, ws_OutDR_Type, 4, pd_capa);
            if (dt_RbUnit.Rows.Count > 0)
            {
                DataView dv = new DataView(dt_RbUnit);
                int _ws_Indr = 4;
                dv.RowFilter = string.Format("Max_IndrNos >= {0}", _ws_Indr);
                dv.Sort = "Max_Capa";

                if (dv.Count > 0)
                {
                    if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][9].ToString()) == 1)
                    {
                        strPipeDia[0] = dv[0]["PPDia_Liquid_ft"].ToString();
                        strPipeDia[1] = dv[0]["PPDia_Dsc_ft"].ToString();
                        strPipeDia[2] = dv[0]["PPDia_Gas_ft"].ToString();
                    }
                    else
                    {
                        strPipeDia[0] = dv[0]["PPDia_Liquid"].ToString();
                        strPipeDia[1] = dv[0]["PPDia_Dsc"].ToString();
                        strPipeDia[2] = dv[0]["PPDia_Gas"].ToString();
                    }
                }

            }

            return strPipeDia;
        }

        /// <summary>
        /// Loads the picture of an RC type through the outdoor picture loader; null when the RC
        /// type has no row.
        /// </summary>
        public Image Get_RCImage(string ps_RCType)
        {
            Image image = null;

            DataTable dt = STC_GLB.mgo_Dba.Get_M_RCType(STC_GLB.Cnvrt_int(0, ps_RCType));

            if (dt.Rows.Count > 0)
            {
                image = CM.get_OutdoorPictureImage(dt.Rows[0]["Pict_FileName"].ToString());
            }

            return image;
        }

        /// <summary>
        /// Sums Plength over the pipe rows returned for -1 and for 1 and stores the total as the
        /// actual ML pipe length of the outdoor unit. Example: rows of 5.0 and 3.0 from the first
        /// query and 2.5 from the second store 10.5.
        /// </summary>
        public void Update_TotalLength_ML(string ps_Outdr_Index)
        {
            double refFullSumPL = 0.0;
            DataTable dt = STC_GLB.mgo_Dba.get_IndoorPipe(Utils._Series, ps_Outdr_Index, -1);
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                //'BL Main Pipe
                refFullSumPL += STC_GLB.Cnvrt_Double(dt.Rows[j]["Plength"].ToString());
            }

            //'BL 연결 배관
            dt = STC_GLB.mgo_Dba.get_IndoorPipe(Utils._Series, ps_Outdr_Index, 1);
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                refFullSumPL += STC_GLB.Cnvrt_Double(dt.Rows[j]["Plength"].ToString());
            }

            STC_GLB.mgo_Dba.Update_ActualPipe_ML(Utils._Series, ps_Outdr_Index, refFullSumPL);
        }

        /// <summary>
        /// SlmConFlg of the indoor spec row; 0 when the model has no row.
        /// </summary>
        public int Get_Indoor_SlmConFlg(string ps_INDR_Model)
        {
            int ret = 0;

            int model = STC_GLB.Cnvrt_int(0, ps_INDR_Model);

            DataTable dt = STC_GLB.mgo_Dba.Get_IndoorSpec(model);
            if (dt.Rows.Count > 0)
            {
                ret = STC_GLB.Cnvrt_int(0, dt.Rows[0]["SlmConFlg"].ToString());

            }

            return ret;
        }

        /// <summary>
        /// Master M_Reducer rows with an extra empty Nos column for the caller to fill.
        /// </summary>
        public DataTable Make_ReducerDataTable()
        {
            string table = "M_Reducer";
            DataTable dt_Source = STC_GLB.mgo_Dba.Get_MasterData(table);

            dt_Source.Columns.Add("Nos", typeof(int));

            return dt_Source;
        }

        /// <summary>
        /// Material_Kind of every M_MaterialList row with TypeUM = 1, in view order.
        /// </summary>
        public List<int> Get_ExceptEstimation_MaterialList()
        {
            List<int> lst_MtrlKindNos = new List<int>();

            string table = "M_MaterialList";
            DataTable dt = STC_GLB.mgo_Dba.Get_MasterData(table);

            DataView dv = new DataView(dt);
            dv.RowFilter = "TypeUM = 1";
            for (int i = 0; i < dv.Count; i++)
            {
                lst_MtrlKindNos.Add(STC_GLB.Cnvrt_int(0, dv[i]["Material_Kind"].ToString()));
            }

            return lst_MtrlKindNos;
        }

        /// <summary>
        /// Assigns each indoor line row an RC group and a group line number in two passes. Pass one
        /// copies Indoor_LineNos into RCGr_LineNos, sets RCGrNo from pdt_RcGr by connect order,
        /// gives a group leader the common line number of its members and resets other members to
        /// 0. Pass two lets every row still at 0 take its leader's value.
        /// </summary>
        public void Make_IndoorGrpLineInfo(DataTable pdt_RcGr, DataTable pdt_IndoorLine)
        {
            // Snapshot taken before any row is edited, so member line numbers are read as they
            // were on entry.
            DataTable dt_Lines = pdt_IndoorLine.Copy();
            for (int i = 0; i < pdt_IndoorLine.Rows.Count; i++)
            {
                pdt_IndoorLine.Rows[i]["RCGr_LineNos"] = pdt_IndoorLine.Rows[i]["Indoor_LineNos"];

                int _connOrder = STC_GLB.Cnvrt_int(0, pdt_IndoorLine.Rows[i]["CnectOrder"].ToString());
                DataRow[] dr_Rc = pdt_RcGr.Select(string.Format("CnectOrder = {0}", _connOrder));

                if (dr_Rc.Length > 0)
                {
                    int _grpNo = STC_GLB.Cnvrt_int(0, dr_Rc[0]["RCGrNo"].ToString());
                    pdt_IndoorLine.Rows[i]["RCGrNo"] = _grpNo;

                    //그룹 리더이면 자신이 소속된 그룹원의 관련 라인 확인
                    if (_connOrder == _grpNo)
                    {
                        // A row is a leader when its connect order equals its group number; every
                        // row with that group number is a member, the leader included.
                        DataRow[] dr_MemRc = pdt_RcGr.Select(string.Format("RCGrNo = {0}", _connOrder));
                        int _rcGrLineNoSame = 0;
                        #region 그룹원확인

                        for (int j = 0; j < dr_MemRc.Length; j++)
                        {
                            int _chkConnOrder = STC_GLB.Cnvrt_int(0, dr_MemRc[j]["CnectOrder"].ToString());
                            DataRow[] dr_Line = dt_Lines.Select(string.Format("CnectOrder = {0}", _chkConnOrder));
                            if (dr_Line.Length > 0)
                            {
                                int _memLineNo = STC_GLB.Cnvrt_int(0, dr_Line[0]["Indoor_LineNos"].ToString());
                                if (_rcGrLineNoSame == 0)
                                {
                                    _rcGrLineNoSame = _memLineNo;
                                }
                                else if (_memLineNo > 0)
                                {
                                    if (_rcGrLineNoSame != _memLineNo)
                                    {
                                        _rcGrLineNoSame = -99;
                                    }
                                }
                            }


                        }
                        #endregion
                        // A leader whose members carry no line number ends at 0 and keeps 0 in
                        // pass two, since it then looks up itself.
                        if (_rcGrLineNoSame == 0)
                        {
                            pdt_IndoorLine.Rows[i]["RCGr_LineNos"] = 0;
                        }
                        else
                        {
                            pdt_IndoorLine.Rows[i]["RCGr_LineNos"] = _rcGrLineNoSame;
                        }


                    }
                    else if (_grpNo > 0)
                    {
                        //그룹원이면 그룹라인을 0으로
                        pdt_IndoorLine.Rows[i]["RCGr_LineNos"] = 0;
                    }

                }
            }

            // Second snapshot holds the pass-one results, so each member copies its leader's final
            // value regardless of row order.
            dt_Lines = pdt_IndoorLine.Copy();
            for (int i = 0; i < pdt_IndoorLine.Rows.Count; i++)
            {
                if (STC_GLB.Cnvrt_int(0, pdt_IndoorLine.Rows[i]["RCGr_LineNos"].ToString()) == 0)
                {
                    // The leader is found by connect order equal to RCGrNo; a row with RCGrNo 0
                    // looks up connect order 0 and normally keeps 0.
                    int _ldNo = STC_GLB.Cnvrt_int(0, pdt_IndoorLine.Rows[i]["RCGrNo"].ToString());
                    DataRow[] dr = dt_Lines.Select(string.Format("CnectOrder = {0}", _ldNo));

                    if (dr.Length > 0)
                    {
                        pdt_IndoorLine.Rows[i]["RCGr_LineNos"] = dr[0]["RCGr_LineNos"];
                    }
                }
            }
        }


        /// <summary>
        /// Builds one line-info row per indoor unit: its own line number from the spec, the merged
        /// line number of its RC1 and RC2 controllers, the merged number of its options, and their
        /// combination in Indoor_LineNos. RCGrNo starts at 0; the columns are those
        /// Make_IndoorGrpLineInfo reads and writes.
        /// </summary>
        public DataTable Make_IndoorGrLineInfo(DataTable pdt_Indoor, DataTable pdt_Option)
        {
            DataTable dtTbl_idxOptions = Make_IndoorGrLineTable();

            foreach (DataRow drIndoor in pdt_Indoor.Rows)
            {

                DataRow drNew = dtTbl_idxOptions.NewRow();
                drNew["INDR_Index"] = drIndoor["INDR_Index"];
                drNew["CnectOrder"] = drIndoor["CnectOrder"].ToString();

                //실내기 라인 Nos
                drNew["INDR_OwnLineNos"] = Get_IndoorTypeLineNos(drIndoor["INDR_Model"].ToString());

                //RC Controller
                drNew["RC_LineNos"] = Get_RC_LineNos(drIndoor["RC1_Type"].ToString(), drIndoor["RC2_Type"].ToString());

                //Option
                List<string> ll_Optn_Kinds = Get_IndoorOptions(pdt_Option, drIndoor["INDR_Index"].ToString());
                drNew["Option_LineNos"] = Get_IndrOption_LineNos(ll_Optn_Kinds);

                //실내기 라인 Order
                drNew["Indoor_LineNos"] = Get_Indoor_LineNos(drNew);

                drNew["RCGrNo"] = 0;


                //Add
                dtTbl_idxOptions.Rows.Add(drNew);
            }

            return dtTbl_idxOptions;
        }

        /// <summary>
        /// Option kinds of one indoor index, in view order; INDR_Index is written unquoted, so the
        /// index text must be numeric.
        /// </summary>
        List<string> Get_IndoorOptions(DataTable gdt_Option, string ps_INDR_Index)
        {
            List<string> ll_Optn_Kinds = new List<string>();
            DataView dvTmp = new DataView(gdt_Option);
            dvTmp.RowFilter = string.Format("INDR_Index = {0}", ps_INDR_Index);

            foreach (DataRowView drvTmp in dvTmp)
            {
                ll_Optn_Kinds.Add(drvTmp["Optn_Kind"].ToString());
            }

            return ll_Optn_Kinds;
        }

        /// <summary>
        /// Merges the own, RC and option line numbers of a row, treating 0 as 'no requirement': the
        /// first non-zero value wins and a later non-zero value that differs returns -99 at once.
        /// Examples: 0, 2, 2 gives 2; 1, 2, 0 gives -99; 0, 0, 3 gives 3.
        /// </summary>
        public int Get_Indoor_LineNos(DataRow pdtRow)
        {
            int _return = STC_GLB.Cnvrt_int(0, pdtRow["INDR_OwnLineNos"].ToString());

            if (_return == 0)
            {
                _return = STC_GLB.Cnvrt_int(0, pdtRow["RC_LineNos"].ToString());
            }
            else
            {
                int _rcLineNos = STC_GLB.Cnvrt_int(0, pdtRow["RC_LineNos"].ToString());
                if (_rcLineNos != 0 && _return != _rcLineNos)
                {
                    return -99;
                }
            }

            if (_return == 0)
            {
                _return = STC_GLB.Cnvrt_int(0, pdtRow["Option_LineNos"].ToString());
            }
            else
            {
                int _opLineNos = STC_GLB.Cnvrt_int(0, pdtRow["Option_LineNos"].ToString());
                if (_opLineNos != 0 && _return != _opLineNos)
                {
                    return -99;
                }
            }

            return _return;
        }

        /// <summary>
        /// Schema for Make_IndoorGrLineInfo; Indoor_LineNos is typed string while the other line
        /// columns are int.
        /// </summary>
        public DataTable Make_IndoorGrLineTable()
        {
            DataTable dt = new DataTable()
            {
                Columns = { { "INDR_Index", typeof(int) }, { "CnectOrder", typeof(int) },{ "INDR_OwnLineNos", typeof(int) }
                               ,{ "RC_LineNos", typeof(int) }, { "Option_LineNos", typeof(int) }, { "Indoor_LineNos", typeof(string) }
                                    ,{ "RCGrNo", typeof(int) }, { "RCGr_LineNos", typeof(int) } }
            };

            return dt;
        }

        /// <summary>
        /// LineNos of the indoor spec row; 0 when the model has no row.
        /// </summary>
        public int Get_IndoorTypeLineNos(string ps_INDR_Model)
        {
            int ret = 0;

            DataTable dt = STC_GLB.mgo_Dba.Get_IndoorSpec(STC_GLB.Cnvrt_int(0, ps_INDR_Model));
            if (dt.Rows.Count > 0)
            {
                ret = STC_GLB.Cnvrt_int(0, dt.Rows[0]["LineNos"].ToString());
            }

            return ret;

        }

        /// <summary>
        /// Merges the LineNos of RC1 and then RC2; a type that converts to 0 or less is skipped,
        /// and two different non-zero numbers give -99. Example: 1 and 1 give 1, 1 and 2 give -99,
        /// no RC1 and 2 give 2.
        /// </summary>
        public int Get_RC_LineNos(string RC1_Type, string RC2_Type)
        {
            int ret = 0;
            int RCType = 0;

            for (int i = 0; i < 2; i++)
            {
                if (i == 1)
                {
                    RCType = STC_GLB.Cnvrt_int(0, RC2_Type);
                }
                else
                {
                    RCType = STC_GLB.Cnvrt_int(0, RC1_Type);
                }

                if (RCType > 0)
                {
                    DataTable dt = STC_GLB.mgo_Dba.Get_M_RCType(RCType);
                    if (dt.Rows.Count > 0)
                    {
                        int _lineNos = STC_GLB.Cnvrt_int(0, dt.Rows[0]["LineNos"].ToString());

                        if (ret == 0)
                        {
                            ret = _lineNos;
                        }
                        else if (_lineNos != 0 && ret != _lineNos)
                        {
                            ret = -99;

                        }

                    }


                }

            }

            return ret;
        }

        /// <summary>
        /// Same merge over the option kinds, stopping at the first conflict with -99; an empty list
        /// or options without line numbers give 0.
        /// </summary>
        public int Get_IndrOption_LineNos(List<string> pl_Optn_Kinds)
        {
            int ret = 0;

            for (int i = 0; i < pl_Optn_Kinds.Count; i++)
            {
                DataTable dt = STC_GLB.mgo_Dba.Get_M_OptionKind(pl_Optn_Kinds[i]);
                if (dt.Rows.Count > 0)
                {
                    int _lineNos = STC_GLB.Cnvrt_int(0, dt.Rows[0]["LineNos"].ToString());

                    if (ret == 0)
                    {
                        ret = _lineNos;
                    }
                    else if (_lineNos != 0 && ret != _lineNos)
                    {
                        ret = -99;
                        break;
                    }

                }

            }

            return ret;
        }

        /// <summary>
        /// Empty option table keyed on (INDR_Index, Optn_Kind), so each option kind can appear only
        /// once per indoor unit.
        /// </summary>
        public DataTable Make_IndoorOptionTable()
        {
            DataTable dtTbl_IndrOption = new DataTable("IndrOption");

            dtTbl_IndrOption.Columns.Add("INDR_Index", typeof(int));
            dtTbl_IndrOption.Columns.Add("Series", typeof(string));

            dtTbl_IndrOption.Columns.Add("Optn_Kind", typeof(int));
            dtTbl_IndrOption.Columns.Add("Nos", typeof(int));
            dtTbl_IndrOption.Columns.Add("Name", typeof(string));
            dtTbl_IndrOption.Columns.Add("Model", typeof(string));


            dtTbl_IndrOption.PrimaryKey = new DataColumn[2] { dtTbl_IndrOption.Columns["INDR_Index"], dtTbl_IndrOption.Columns["Optn_Kind"] };

            return dtTbl_IndrOption;
        }

        /// <summary>
        /// Clears pdt_IndrOption, then imports, for each indoor row, the rows of
        /// Utils._dstIndoor.Tables[1] with the same index and the current series; ImportRow copies
        /// values into columns matched by name.
        /// </summary>
        public void Make_IndoorOptions(DataTable pdt_Indoor, DataTable pdt_IndrOption)
        {
            pdt_IndrOption.Clear();

            foreach (DataRow drIndoor in pdt_Indoor.Rows)
            {
                string stWhere = string.Format("INDR_Index = {0} And Series = {1}", drIndoor["INDR_Index"].ToString(), Utils.StringAdd(Utils._Series));
                DataRow[] dr = Utils._dstIndoor.Tables[1].Select(stWhere);

                for (int i = 0; i < dr.Length; i++)
                {
                    pdt_IndrOption.ImportRow(dr[i]);
                }
            }
        }

        /// <summary>
        /// y1y2y3 text of the indoor spec row; empty when the model has no row.
        /// </summary>
        public string Get_IndoorRCTanshiMarke(string ps_INDR_Model)
        {
            string ret = "";
            DataTable dt = STC_GLB.mgo_Dba.Get_IndoorSpec(STC_GLB.Cnvrt_int(0, ps_INDR_Model));
            if (dt.Rows.Count > 0)
            {
                ret = dt.Rows[0]["y1y2y3"].ToString();

            }
            return ret;

        }

        /// <summary>
        /// Fan1 of the outdoor spec row as a number; 0.0 when the model has no row.
        /// </summary>
        public double Get_Outdoor_Fan1Val(int pi_OutDR_Model)
        {
            double ret = 0.0;
            DataTable dt = STC_GLB.mgo_Dba.Get_OutdoorSpec(pi_OutDR_Model);
            if (dt.Rows.Count > 0)
            {
                ret = STC_GLB.Cnvrt_Double(dt.Rows[0]["Fan1"].ToString());
            }

            return ret;
        }

        /// <summary>
        /// HP of the outdoor spec row; 0 when the model has no row.
        /// </summary>
        public int Get_Outdoor_HP(int pi_OutDR_Model)
        {
            int ret = 0;
            DataTable dt = STC_GLB.mgo_Dba.Get_OutdoorSpec(pi_OutDR_Model);
            if (dt.Rows.Count > 0)
            {
                ret = STC_GLB.Cnvrt_int(0, dt.Rows[0]["HP"].ToString());
            }

            return ret;
        }


        /// <summary>
        /// Adds the display columns and fills them for every row through Set_OwnProductsData; the
        /// columns must not exist yet, because adding a column name twice throws.
        /// </summary>
        public void Add_CompetitorProductDisplayData(DataTable pdt_Cmpttr)
        {
            pdt_Cmpttr.Columns.Add("Own_ModelName", typeof(string));
            pdt_Cmpttr.Columns.Add("Own_RCC", typeof(double));
            pdt_Cmpttr.Columns.Add("Own_RCH", typeof(double));

            pdt_Cmpttr.Columns.Add("xCmpt_RCC", typeof(string));
            pdt_Cmpttr.Columns.Add("xCmpt_RCH", typeof(string));
            pdt_Cmpttr.Columns.Add("dCmpt_RCC", typeof(double));
            pdt_Cmpttr.Columns.Add("dCmpt_RCH", typeof(double));

            pdt_Cmpttr.Columns.Add("xOwn_RCC", typeof(string));
            pdt_Cmpttr.Columns.Add("xOwn_RCH", typeof(string));
            pdt_Cmpttr.Columns.Add("dOwn_RCC", typeof(double));
            pdt_Cmpttr.Columns.Add("dOwn_RCH", typeof(double));

            pdt_Cmpttr.Columns.Add("Discon_Flg", typeof(int));

            pdt_Cmpttr.Columns.Add("UnitName", typeof(string));
            pdt_Cmpttr.Columns.Add("TypeName", typeof(string));

            pdt_Cmpttr.Columns.Add("Nos", typeof(int));

            for (int i = 0; i < pdt_Cmpttr.Rows.Count; i++)
            {
                Set_OwnProductsData(pdt_Cmpttr.Rows[i]);
            }
        }

        /// <summary>
        /// Fills one comparison row. Unit 1 is handled as indoor and 2 as outdoor: the unit label
        /// comes from Get_Language, the type name from the V2 series whatever the current series
        /// is, and the own model's brand name, capacities and Discon_Flg from its spec. Competitor
        /// capacities are converted for every row. Nos is cleared to DBNull.
        /// </summary>
        public void Set_OwnProductsData(DataRow pdtR)
        {
            int _unitKind = STC_GLB.Cnvrt_int(0, pdtR["Unit"].ToString());

            #region Type Name
            if (_unitKind == 1)
            {
                //Indoor
                pdtR["UnitName"] = STC_GLB.mgo_Dba.Get_Language(215);
                pdtR["TypeName"] = STC_GLB.mgo_Dba.Get_IndoorTypeName(enm_Series.V2.ToString(), pdtR["Type"].ToString());

            }
            else if (_unitKind == 2)
            {
                //Outdoor
                pdtR["UnitName"] = STC_GLB.mgo_Dba.Get_Language(28);
                pdtR["TypeName"] = STC_GLB.mgo_Dba.Get_OutdoorTypeName(enm_Series.V2.ToString(), pdtR["Type"].ToString());

            }
            #endregion

            #region Cmpt Capacity
            // Each capacity is stored twice, as converted display text in the x column and as the
            // raw number in the d column.
            double d_Tmp = STC_GLB.Cnvrt_Double(pdtR["Cmpt_RCC"].ToString());
            pdtR["xCmpt_RCC"] = UC.CnvertActCapacity(d_Tmp);
            pdtR["dCmpt_RCC"] = d_Tmp;
            d_Tmp = STC_GLB.Cnvrt_Double(pdtR["Cmpt_RCH"].ToString());
            pdtR["xCmpt_RCH"] = UC.CnvertActCapacity(d_Tmp);
            pdtR["dCmpt_RCH"] = d_Tmp;
            #endregion

            #region Own Capacity and Model
            if (_unitKind == 1)
            {
                //Indoor
                DataTable dt_Indoor = STC_GLB.mgo_Dba.Get_IndoorSpec(STC_GLB.Cnvrt_int(0, pdtR["Own_Model"].ToString()));
                if (dt_Indoor.Rows.Count > 0)
                {
                    if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                    {
                        pdtR["Own_ModelName"] = dt_Indoor.Rows[0]["INDR_Name_G"].ToString();
                    }
                    else
                    {
                        pdtR["Own_ModelName"] = dt_Indoor.Rows[0]["INDR_Name_F"].ToString();
                    }

                    pdtR["Own_RCC"] = dt_Indoor.Rows[0]["C_Capa"].ToString();
                    d_Tmp = STC_GLB.Cnvrt_Double(dt_Indoor.Rows[0]["C_Capa"].ToString());
                    pdtR["xOwn_RCC"] = UC.CnvertActCapacity(d_Tmp);
                    pdtR["dOwn_RCC"] = d_Tmp;
                    pdtR["Own_RCH"] = dt_Indoor.Rows[0]["H_Capa"].ToString();
                    d_Tmp = STC_GLB.Cnvrt_Double(dt_Indoor.Rows[0]["H_Capa"].ToString());
                    pdtR["xOwn_RCH"] = UC.CnvertActCapacity(d_Tmp);
                    pdtR["dOwn_RCH"] = d_Tmp;
                    pdtR["Discon_Flg"] = STC_GLB.Cnvrt_int(0, dt_Indoor.Rows[0]["Discon_Flg"].ToString());
                    // Discon_Flg 1 prefixes the own model name with '*'.
                    if (STC_GLB.Cnvrt_int(0, dt_Indoor.Rows[0]["Discon_Flg"].ToString()) == 1)
                    {
                        pdtR["Own_ModelName"] = "*" + pdtR["Own_ModelName"].ToString();
                    }
                }
            }
            else if (_unitKind == 2)
            {
                //Outdoor
                DataTable dt_Outdoor = STC_GLB.mgo_Dba.Get_OutdoorSpec(STC_GLB.Cnvrt_int(0, pdtR["Own_Model"].ToString()));

                if (dt_Outdoor.Rows.Count > 0)
                {
                    if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                    {
                        pdtR["Own_ModelName"] = dt_Outdoor.Rows[0]["OutDR_Name_G"].ToString();
                    }
                    else
                    {
                        pdtR["Own_ModelName"] = dt_Outdoor.Rows[0]["OutDR_Name_F"].ToString();
                    }

                    pdtR["Own_RCC"] = dt_Outdoor.Rows[0]["C_Capa"].ToString();
                    d_Tmp = STC_GLB.Cnvrt_Double(dt_Outdoor.Rows[0]["C_Capa"].ToString());
                    pdtR["xOwn_RCC"] = UC.CnvertActCapacity(d_Tmp);
                    pdtR["dOwn_RCC"] = d_Tmp;
                    pdtR["Own_RCH"] = dt_Outdoor.Rows[0]["H_Capa"].ToString();
                    d_Tmp = STC_GLB.Cnvrt_Double(dt_Outdoor.Rows[0]["H_Capa"].ToString());
                    pdtR["xOwn_RCH"] = UC.CnvertActCapacity(d_Tmp);
                    pdtR["dOwn_RCH"] = d_Tmp;
                    pdtR["Discon_Flg"] = STC_GLB.Cnvrt_int(0, dt_Outdoor.Rows[0]["Discon_Flg"].ToString());
                    if (STC_GLB.Cnvrt_int(0, dt_Outdoor.Rows[0]["Discon_Flg"].ToString()) == 1)
                    {
                        pdtR["Own_ModelName"] = "*" + pdtR["Own_ModelName"].ToString();
                    }
                }
            }
            #endregion

            pdtR["Nos"] = System.DBNull.Value;
        }

        /// <summary>
        /// Two-column ValueMember/DisplayMember table for combo-box binding.
        /// </summary>
        public DataTable Make_CmbBoxDataTable()
        {
            DataTable dt_CmbBox = new DataTable()
            {
                Columns = { { "ValueMember", typeof(int) }, { "DisplayMember", typeof(string) } }
            };

            return dt_CmbBox;
        }

        #region controller 연결 체크
        /// <summary>
        /// PrtctFlag of the first controller row for the ID and series; 0 when none exists.
        /// </summary>
        public int Get_ProtectFlag_Controllers(int pi_CntrllrID, string ps_Series)
        {
            int ret = 0;

            DataTable dt = STC_GLB.mgo_Dba.Get_D_Controllers(pi_CntrllrID, ps_Series);

            if (dt.Rows.Count > 0)
            {
                ret = STC_GLB.Cnvrt_int(0, dt.Rows[0]["PrtctFlag"].ToString());

            }

            return ret;
        }
        #endregion


        /// <summary>
        /// Rewrites D_VRF_Node, keeping only nodes that still have a live outdoor unit. A node with
        /// Outdr_Index above 0 survives only if dTbl_D_Outdoor has that series and index with
        /// Outdr_Status 0; a node without one survives only if another node with an outdoor index
        /// shares its NetConv_Index. Surviving rows whose stored model differs get the outdoor's
        /// model and name columns. The VRF system statuses are then updated from the result.
        /// </summary>
        public void CleanUp_D_VRF_Node(DataTable dTbl_D_Outdoor)
        {
            DataTable dt = new DataTable();
            DataColumn column;
            DataRow drNew;
            int _idxModel = 0;

            //'Check In Outdoor
            int _dfOutModel = 0;
            int _outModel = 0;
            DataView dtViw_Outr = new DataView(dTbl_D_Outdoor);

            DataTable dTbl_VRF_Node = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_VRF_Node", "VRF_Index, Series, Outdr_Index", "");
            DataView dtViw_VRF_Node = new DataView(dTbl_VRF_Node);

            // Nothing to clean when the node table is empty; the system status update is skipped
            // too.
            if (dtViw_VRF_Node.Count == 0) return;

            for (Int32 i = 0; i < dTbl_VRF_Node.Columns.Count; i++)
            {
                column = new DataColumn();
                column.ColumnName = dTbl_VRF_Node.Columns[i].ColumnName;
                column.DataType = dTbl_VRF_Node.Columns[i].DataType;
                dt.Columns.Add(column);
                // Remembers the position of Outdr_Model; the model overwrite below writes the four
                // columns after it by position, so D_VRF_Node must keep Outdr_UName and the three
                // name columns right after Outdr_Model.
                if (column.ColumnName == "Outdr_Model")
                {
                    _idxModel = i;
                }
            }

            DataView dtViw_NodeConver = new DataView(dTbl_VRF_Node);

            // The view has no filter or sort, so view index i and Rows[i] refer to the same node.
            for (Int32 i = 0; i < dtViw_VRF_Node.Count; i++)
            {
                string wVRF_Series = dtViw_VRF_Node[i]["Series"].ToString();
                int wOutdr_Index = Convert.ToInt32(dtViw_VRF_Node[i]["Outdr_Index"]);
                _outModel = Convert.ToInt32(dtViw_VRF_Node[i]["Outdr_Model"]);

                if (wOutdr_Index > 0)
                {
                    //'실제 데이터 존재여부 확인 
                    dtViw_Outr.RowFilter = "Series = '" + wVRF_Series + "' AND Outdr_Index = " + wOutdr_Index.ToString() + " AND Outdr_Status = 0";
                    // Only an outdoor row with Outdr_Status 0 keeps the node.
                    if (dtViw_Outr.Count == 0) continue;

                    _dfOutModel = Convert.ToInt32(dtViw_Outr[0]["Outdr_Model"]);
                }
                else
                {
                    //'Nerwork Convertor Check
                    dtViw_NodeConver.RowFilter = string.Format("Outdr_Index>0 AND NetConv_Index={0}", Convert.ToInt32(dtViw_VRF_Node[i]["NetConv_Index"]));
                    // Kept only while some node with an outdoor unit still uses the same
                    // converter.
                    if (dtViw_NodeConver.Count == 0) continue;
                }

                //'Add Normal Row
                drNew = dt.NewRow();

                //'Master-Slave Change 
                if ((_outModel == 0) || (_outModel == _dfOutModel))
                {
                    // Model 0 or a model equal to the outdoor's copies the row unchanged.
                    for (Int32 j = 0; j < dTbl_VRF_Node.Columns.Count; j++)
                    {
                        drNew[j] = dTbl_VRF_Node.Rows[i].ItemArray[j];
                    }
                }
                else
                {
                    for (Int32 j = 0; j < dTbl_VRF_Node.Columns.Count; j++)
                    {
                        drNew[j] = dTbl_VRF_Node.Rows[i].ItemArray[j];
                    }
                    drNew[_idxModel + 0] = dtViw_Outr[0]["Outdr_Model"];
                    drNew[_idxModel + 1] = dtViw_Outr[0]["Outdr_UName"];
                    drNew[_idxModel + 2] = dtViw_Outr[0]["OutDR_Name_F"];
                    drNew[_idxModel + 3] = dtViw_Outr[0]["OutDR_Name_G"];
                    drNew[_idxModel + 4] = dtViw_Outr[0]["OutDR_Name_X"];
                }

                dt.Rows.Add(drNew);
            }

            // The table name tells DEL_INS_D_VRF_Table which table the rows belong to.
            dt.TableName = dTbl_VRF_Node.TableName;

            //This Routine Can Remove Row In Data Table.
            STC_GLB.mgo_Dba.DEL_INS_D_VRF_Table(dt, 1, 0);

            //Update VRF_Status
            UpdateSts_D_VRF_System(dt);
        }

        /// <summary>
        /// Copies every D_VRF_System row and sets VRF_Status to 3 for systems with no node left in
        /// the given node table, then writes the copy back; nothing is written when the system
        /// table is empty.
        /// </summary>
        private static void UpdateSts_D_VRF_System(DataTable dTbl_D_VRF_Node)
        {
            DataTable dt = new DataTable();
            DataColumn column;
            DataRow drNew;
            string whe;

            string VRF_Index;
            string VRF_Series;

            DataView dvD_VRF_Node = new DataView(dTbl_D_VRF_Node);

            DataTable dTbl_D_VRF_System = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_VRF_System", "VRF_Index, Series", "");
            DataView dvD_VRF_System = new DataView(dTbl_D_VRF_System);
            if (dvD_VRF_System.Count == 0)
            {
                return;
            }

            for (Int32 i = 0; i < dTbl_D_VRF_System.Columns.Count; i++)
            {
                column = new DataColumn();
                column.ColumnName = dTbl_D_VRF_System.Columns[i].ColumnName;
                column.DataType = dTbl_D_VRF_System.Columns[i].DataType;
                dt.Columns.Add(column);
            }

            for (Int32 i = 0; i < dvD_VRF_System.Count; i++)
            {
                VRF_Index = dvD_VRF_System[i]["VRF_Index"].ToString();
                VRF_Series = dvD_VRF_System[i]["Series"].ToString();
                whe = "VRF_Index = " + VRF_Index + " AND Series = '" + VRF_Series + "'";

                // One view is re-filtered per system by index and quoted series.
                dvD_VRF_Node.RowFilter = whe;

                drNew = dt.NewRow();

                for (Int32 j = 0; j < dTbl_D_VRF_System.Columns.Count; j++)
                {
                    drNew[j] = dTbl_D_VRF_System.Rows[i].ItemArray[j];
                }

                if (dvD_VRF_Node.Count == 0)
                {
                    drNew["VRF_Status"] = 3;
                }

                dt.Rows.Add(drNew);
            }

            dt.TableName = dTbl_D_VRF_System.TableName;

            //This Routine Can Remove Row In Data Table.
            STC_GLB.mgo_Dba.DEL_INS_D_VRF_Table(dt, 1, 0);
        }

        /// <summary>
        /// Rewrites D_Outdoor_VRF, keeping rows whose outdoor unit exists in dTbl_D_Outdoor with
        /// Outdr_Status 0. For series other than V2 the row also needs a D_Network row whose
        /// NetW_ExtnNo equals its NetConv_Index and at least one D_NetworkDetail row for that
        /// network.
        /// </summary>
        public void CleanUp_D_Outdoor_VRF(DataTable dTbl_D_Outdoor)
        {
            DataTable dt = new DataTable();
            DataColumn column;
            DataRow drNew;

            DataView dtViw_Outr = new DataView(dTbl_D_Outdoor);

            DataView dview_D_Network = new DataView(STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_Network", "Series, NetW_Index", ""));
            DataView dview_D_NwDetail = new DataView(STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_NetworkDetail", "Series, NetW_Index", ""));

            DataTable dTbl_VRF_Outdoor = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_Outdoor_VRF", "Series, Outdr_Index", "");
            DataView dtViw_V_Outr = new DataView(dTbl_VRF_Outdoor);

            // An empty table leaves nothing to rewrite.
            if (dtViw_V_Outr.Count == 0) return;

            for (Int32 i = 0; i < dTbl_VRF_Outdoor.Columns.Count; i++)
            {
                column = new DataColumn();
                column.ColumnName = dTbl_VRF_Outdoor.Columns[i].ColumnName;
                column.DataType = dTbl_VRF_Outdoor.Columns[i].DataType;
                dt.Columns.Add(column);
            }

            for (Int32 i = 0; i < dtViw_V_Outr.Count; i++)
            {
                string wVRF_Series = dtViw_V_Outr[i]["Series"].ToString();
                int wOutdr_Index = Convert.ToInt32(dtViw_V_Outr[i]["Outdr_Index"]);
                int wNetConv_Index = Convert.ToInt32(dtViw_V_Outr[i]["NetConv_Index"]);

                //'실제 데이터 존재여부 확인 
                dtViw_Outr.RowFilter = "Series = '" + wVRF_Series + "' AND Outdr_Index = " + wOutdr_Index.ToString() + " AND Outdr_Status = 0";
                if (dtViw_Outr.Count == 0) continue;

                if (wVRF_Series != enm_Series.V2.ToString())
                {
                    //네트워크 존재 확인
                    dview_D_Network.RowFilter = string.Format("Series={0} AND NetW_ExtnNo={1}", Utils.StringAdd(wVRF_Series), wNetConv_Index);
                    if (dview_D_Network.Count == 0) continue;

                    int _netIdx = Convert.ToInt32(dview_D_Network[0]["NetW_Index"]);
                    dview_D_NwDetail.RowFilter = string.Format("Series={0} AND NetW_Index={1}", Utils.StringAdd(wVRF_Series), _netIdx);
                    if (dview_D_NwDetail.Count == 0) continue;
                }

                //'New DataRow Add
                drNew = dt.NewRow();
                for (Int32 j = 0; j < dTbl_VRF_Outdoor.Columns.Count; j++)
                {
                    drNew[j] = dTbl_VRF_Outdoor.Rows[i].ItemArray[j];
                }
                dt.Rows.Add(drNew);
            }

            dt.TableName = dTbl_VRF_Outdoor.TableName;

            //This Routine Can Remove Row In Data Table.
            STC_GLB.mgo_Dba.DEL_INS_D_VRF_Table(dt, 1, 0);
        }

        /// <summary>
        /// Works in two phases. The delete phase keeps a D_VRF_Controller row when its VRF_Index is
        /// 0 or less, or when its node and indoor mapping still exist. The add phase takes
        /// controllers of PatternNo 1 or 2 and, for each distinct placement key and each outdoor
        /// node of the same VRF system, adds rows for indoor units not yet assigned. New rows go to
        /// DEL_INS_D_VRF_Table with 0 as its second argument.
        /// </summary>
        public void CleanUp_D_VRF_Controller(DataTable dTbl_D_VRF_Node)
        {
            // Dictionary
            Dictionary<string, int> dict_VRFIndex = new Dictionary<string, int>();

            DataTable dt_OrgVRFCtrllr = new DataTable();
            DataTable dt_VRFCtrllr = new DataTable();
            DataColumn column, column2;
            DataRow drNew;

            DataView dvw_VRFNode = new DataView(dTbl_D_VRF_Node);

            DataView dvw_VRFMap = new DataView(STC_GLB.mgo_Dba.Get_VRF_Outdoor_Indoor());
            DataView dvw_D_Indoor = new DataView(STC_GLB.mgo_Dba.Get_D_Indoor());

            DataView dvw_D_Convertor = new DataView(STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_Network", "", ""));
            DataView dvw_D_NwLine = new DataView(STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_NetworkDetail", "", ""));

            DataView dvw_VRF_Ctrl = new DataView(STC_GLB.mgo_Dba.SEL_InstTable_ByParam("M_VRF_Controller", "", ""));
            DataTable dTbl_VRFController = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_VRF_Controller", "VRF_Index, Series, OutdoorIndex, Level2Index", "");
            DataView dvw_VRFCtrllr = new DataView(dTbl_VRFController);

            //==============================================================================
            // Delete
            //==============================================================================
            for (Int32 i = 0; i < dTbl_VRFController.Columns.Count; i++)
            {
                column = new DataColumn();
                column.ColumnName = dTbl_VRFController.Columns[i].ColumnName;
                column.DataType = dTbl_VRFController.Columns[i].DataType;
                dt_VRFCtrllr.Columns.Add(column);

                column2 = new DataColumn();
                column2.ColumnName = dTbl_VRFController.Columns[i].ColumnName;
                column2.DataType = dTbl_VRFController.Columns[i].DataType;
                dt_OrgVRFCtrllr.Columns.Add(column2);
            }

            for (Int32 i = 0; i < dvw_VRFCtrllr.Count; i++)
            {
                string s_VRF_Index = dvw_VRFCtrllr[i]["VRF_Index"].ToString();
                string s_VRF_Series = dvw_VRFCtrllr[i]["Series"].ToString();
                // Which column holds the outdoor index depends on the row's series: the current
                // Utils._Series uses OutdoorIndex, any other series Level2Index.
                string s_OutDR_Idx = (s_VRF_Series == Utils._Series) ? dvw_VRFCtrllr[i]["OutdoorIndex"].ToString() : dvw_VRFCtrllr[i]["Level2Index"].ToString();
                string s_InDR_Idx = "";
                int ctrllrID = Convert.ToInt32(dvw_VRFCtrllr[i]["ControllerID"]);
                // Controller IDs 3 and 34 take the indoor index from Level3Index in every case;
                // all others follow the same series rule as the outdoor index.
                switch (ctrllrID)
                {
                    case 3:
                    case 34:
                        {
                            s_InDR_Idx = dvw_VRFCtrllr[i]["Level3Index"].ToString();
                            break;
                        }
                    default:
                        {
                            s_InDR_Idx = (s_VRF_Series == Utils._Series) ? dvw_VRFCtrllr[i]["Level2Index"].ToString() : dvw_VRFCtrllr[i]["Level3Index"].ToString();
                            break;
                        }
                }

                // Rows with VRF_Index 0 or less skip both checks and are always kept.
                if (Convert.ToInt32(s_VRF_Index) > 0)
                {
                    // Check Outdoor
                    dvw_VRFNode.RowFilter = "VRF_Index = " + s_VRF_Index + " AND Series = '" + s_VRF_Series + "' AND Outdr_Index = " + s_OutDR_Idx;
                    if (dvw_VRFNode.Count == 0)
                    {
                        continue;
                    }

                    // Check Map for Indoor
                    dvw_VRFMap.RowFilter = "VRF_System = " + s_VRF_Index + " AND Series = '" + s_VRF_Series + "' AND O_No = " + s_OutDR_Idx + " AND I_No = " + s_InDR_Idx;
                    if (dvw_VRFMap.Count == 0)
                    {
                        continue;
                    }
                }

                // NEW Row
                drNew = dt_VRFCtrllr.NewRow();
                for (Int32 j = 0; j < dTbl_VRFController.Columns.Count; j++)
                {
                    drNew[j] = dTbl_VRFController.Rows[i].ItemArray[j];
                }
                dt_VRFCtrllr.Rows.Add(drNew);
            }

            // No Data
            if (dt_VRFCtrllr.Rows.Count == 0)
            {
                // When no row survives, the empty result is still passed to DEL_INS_D_VRF_Table
                // and the add phase is skipped.
                dt_VRFCtrllr.TableName = dTbl_VRFController.TableName;
                STC_GLB.mgo_Dba.DEL_INS_D_VRF_Table(dt_VRFCtrllr, 1, 0);
                return;
            }

            // Remove
            dt_VRFCtrllr.TableName = dTbl_VRFController.TableName;
            STC_GLB.mgo_Dba.DEL_INS_D_VRF_Table(dt_VRFCtrllr, 1, 0);

            //==============================================================================
            // Add
            //==============================================================================
            DataView dView_Controller_No_MasterSlave = new DataView(STC_GLB.mgo_Dba.Get_VRF_Controller_Etc(0));
            // Only pattern 1 and 2 controllers take part in the add phase.
            dView_Controller_No_MasterSlave.RowFilter = "PatternNo=1 OR PatternNo=2";

            string _ControllerID_Sum = "";
            string _ControllerID;

            for (int i = 0; i < dView_Controller_No_MasterSlave.Count; i++)
            {
                _ControllerID = dView_Controller_No_MasterSlave[i]["CntrllrID"].ToString();

                // Builds an OR filter; e.g. IDs 5 and 7 give 'ControllerID = 5 OR ControllerID =
                // 7'.
                _ControllerID_Sum += (_ControllerID_Sum == "") ? "ControllerID = " + _ControllerID : " OR ControllerID = " + _ControllerID;
            }

            if (_ControllerID_Sum == "") return;

            DataView dView = new DataView(dt_VRFCtrllr);
            dView.RowFilter = _ControllerID_Sum;

            dict_VRFIndex.Clear();

            for (int i = 0; i < dView.Count; i++)
            {
                // Key FormIndex-ControllerNo-ControllerID-ControllerX-VRF_Index identifies one
                // placement; duplicates collapse so each is processed once, and Split('-') later
                // recovers the first four parts.
                string _Key = dView[i]["FormIndex"].ToString() + "-"
                            + dView[i]["ControllerNo"].ToString() + "-"
                            + dView[i]["ControllerID"].ToString() + "-"
                            + dView[i]["ControllerX"].ToString() + "-"
                            + dView[i]["VRF_Index"].ToString();

                if (!dict_VRFIndex.ContainsKey(_Key))
                {
                    dict_VRFIndex.Add(_Key, Convert.ToInt32(dView[i]["VRF_Index"]));
                }
            }

            if (dict_VRFIndex.Count == 0) return;

            // Clears the filter left by the delete phase so that all nodes are scanned.
            dvw_VRFNode.RowFilter = "";
            DataView dView_Chk = new DataView(dTbl_D_VRF_Node);

            foreach (KeyValuePair<string, int> item in dict_VRFIndex)
            {
                string[] _ValueKey = item.Key.Split('-');

                for (int i = 0; i < dvw_VRFNode.Count; i++)
                {
                    // Only nodes of the same VRF system that have an outdoor unit are expanded.
                    if (item.Value == Convert.ToInt32(dvw_VRFNode[i]["VRF_Index"]) && Convert.ToInt32(dvw_VRFNode[i]["Outdr_Index"]) != 0)
                    {
                        dView.RowFilter = "";

                        // A node without a converter matches existing rows by OutdoorIndex, one
                        // behind a converter by Level2Index, the same index layout the delete
                        // phase reads.
                        if (Convert.ToInt32(dvw_VRFNode[i]["NetConv_Index"]) == 0)
                        {
                            dView.RowFilter = " FormIndex = " + _ValueKey[0]
                                            + " AND ControllerNo = " + _ValueKey[1]
                                            + " AND ControllerID = " + _ValueKey[2]
                                            + " AND ControllerX = " + _ValueKey[3]
                                            + " AND VRF_Index = " + dvw_VRFNode[i]["VRF_Index"].ToString()
                                            + " AND Series = '" + dvw_VRFNode[i]["Series"].ToString()
                                            + "' AND OutdoorIndex = " + dvw_VRFNode[i]["Outdr_Index"].ToString();
                        }
                        else
                        {
                            dView.RowFilter = " FormIndex = " + _ValueKey[0]
                                            + " AND ControllerNo = " + _ValueKey[1]
                                            + " AND ControllerID = " + _ValueKey[2]
                                            + " AND ControllerX = " + _ValueKey[3]
                                            + " AND VRF_Index = " + dvw_VRFNode[i]["VRF_Index"].ToString()
                                            + " AND Series = '" + dvw_VRFNode[i]["Series"].ToString()
                                            + "' AND Level2Index = " + dvw_VRFNode[i]["Outdr_Index"].ToString();
                        }

                        dView.Sort = "ControllerID, ControllerX";

                        // No row exists yet for this placement: only a PatternNo 1 controller gets
                        // a full set of rows, one per mapped indoor unit.
                        if (dView.Count == 0)
                        {
                            // Controller
                            dvw_VRF_Ctrl.RowFilter = string.Format("CntrllrID={0}", _ValueKey[2]);
                            if ((dvw_VRF_Ctrl.Count == 0 ? 0 : Convert.ToInt32(dvw_VRF_Ctrl[0]["PatternNo"])) == 1) //'Master-Slave Pattern No.
                            {
                                if (Convert.ToInt32(dvw_VRFNode[i]["NetConv_Index"]) == 0)
                                {
                                    // Direct outdoor: level 1 names the outdoor unit, level 2
                                    // holds the indoor unit and level 3 is left empty.
                                    dvw_VRFMap.RowFilter = " VRF_System = " + dvw_VRFNode[i]["VRF_Index"].ToString()
                                                     + " AND Series = '" + dvw_VRFNode[i]["Series"].ToString()
                                                     + "' AND O_No = " + dvw_VRFNode[i]["Outdr_Index"].ToString();
                                    dvw_VRFMap.Sort = "VRF_System, Series, O_No";

                                    for (int j = 0; j < dvw_VRFMap.Count; j++)
                                    {
                                        drNew = dt_OrgVRFCtrllr.NewRow();

                                        drNew["FormIndex"] = Convert.ToInt32(_ValueKey[0]);
                                        drNew["ControllerNo"] = Convert.ToInt32(_ValueKey[1]);
                                        drNew["ControllerID"] = Convert.ToInt32(_ValueKey[2]);
                                        drNew["ControllerX"] = Convert.ToInt32(_ValueKey[3]);
                                        drNew["CtrlX_Sub"] = 0;
                                        drNew["Comment"] = "";
                                        drNew["Accessory"] = "0";
                                        drNew["VRF_Index"] = Convert.ToInt32(dvw_VRFMap[j]["VRF_System"]);
                                        drNew["VRF_Name"] = dvw_VRFMap[j]["VRF_Name"].ToString();
                                        drNew["Series"] = dvw_VRFMap[j]["Series"].ToString();
                                        drNew["OutdoorIndex"] = Convert.ToInt32(dvw_VRFMap[j]["O_No"]);
                                        drNew["Level1Index"] = 0;
                                        drNew["Level1Name"] = dvw_VRFMap[j]["Series"].ToString() + " " + dvw_VRFMap[j]["Outdoor"].ToString() + " " + dvw_VRFMap[j]["OutdoorModel"].ToString();
                                        drNew["Level2Index"] = Convert.ToInt32(dvw_VRFMap[j]["I_No"]);
                                        drNew["Level2Name"] = dvw_VRFMap[j]["Indoor"].ToString() + " " + dvw_VRFMap[j]["IndoorModel"].ToString();
                                        drNew["Level3Index"] = 0;
                                        drNew["Level3Name"] = "";
                                        drNew["IsCheck"] = 1;

                                        dt_OrgVRFCtrllr.Rows.Add(drNew);
                                    }
                                }
                                else
                                {
                                    // Master-Slave Pattern No.
                                    string s_VRF_Idx = dvw_VRFNode[i]["VRF_Index"].ToString();
                                    string s_VRF_Series = dvw_VRFNode[i]["Series"].ToString();
                                    string s_NetConv_Index = dvw_VRFNode[i]["NetConv_Index"].ToString();

                                    // Behind a converter: level 1 is the converter, level 2 the
                                    // outdoor unit and level 3 the indoor unit, covering every
                                    // mapped unit of that converter.
                                    dvw_VRFMap.RowFilter = " VRF_System = " + s_VRF_Idx
                                                         + " AND Series = '" + s_VRF_Series
                                                         + "' AND O_No > 0"
                                                         + " AND NetConv_Index = " + s_NetConv_Index;
                                    dvw_VRFMap.Sort = "VRF_System, Series, O_No";

                                    for (int j = 0; j < dvw_VRFMap.Count; j++)
                                    {
                                        drNew = dt_OrgVRFCtrllr.NewRow();

                                        drNew["FormIndex"] = Convert.ToInt32(_ValueKey[0]);
                                        drNew["ControllerNo"] = Convert.ToInt32(_ValueKey[1]);
                                        drNew["ControllerID"] = Convert.ToInt32(_ValueKey[2]);
                                        drNew["ControllerX"] = Convert.ToInt32(_ValueKey[3]);
                                        drNew["CtrlX_Sub"] = 0;
                                        drNew["Comment"] = "";
                                        drNew["Accessory"] = "0";
                                        drNew["VRF_Index"] = Convert.ToInt32(dvw_VRFMap[j]["VRF_System"]);
                                        drNew["VRF_Name"] = dvw_VRFMap[j]["VRF_Name"].ToString();
                                        drNew["Series"] = dvw_VRFMap[j]["Series"].ToString();

                                        // The converter's own node, with Outdr_Index 0 and the
                                        // same NetConv_Index, supplies the level-1 name.
                                        dView_Chk.RowFilter = "VRF_Index = " + s_VRF_Idx
                                                       + " AND Outdr_Index = " + 0
                                                       + " AND NetConv_Index = " + s_NetConv_Index;

                                        drNew["OutdoorIndex"] = 0;
                                        drNew["Level1Index"] = Convert.ToInt32(dvw_VRFMap[j]["NetConv_Index"]);
                                        drNew["Level1Name"] = dView_Chk[0]["Series"].ToString() + " " + dView_Chk[0]["Outdr_UName"].ToString() + " " + dView_Chk[0]["Convertor_Name"].ToString();
                                        drNew["Level2Index"] = Convert.ToInt32(dvw_VRFMap[j]["O_No"]);
                                        drNew["Level2Name"] = dvw_VRFMap[j]["Series"].ToString() + " " + dvw_VRFMap[j]["Outdoor"].ToString() + " " + dvw_VRFMap[j]["OutdoorModel"].ToString();
                                        drNew["Level3Index"] = Convert.ToInt32(dvw_VRFMap[j]["I_No"]);
                                        drNew["Level3Name"] = dvw_VRFMap[j]["Indoor"].ToString() + " " + dvw_VRFMap[j]["IndoorModel"].ToString();
                                        drNew["IsCheck"] = 1;

                                        dt_OrgVRFCtrllr.Rows.Add(drNew);
                                    }
                                }
                            }
                        }
                        else if (Convert.ToInt32(dvw_VRFNode[i]["NetConv_Index"]) == 0)
                        {
                            // Existing placement on a direct outdoor: adds only indoor units from
                            // D_Indoor that have no row yet, and only when the outdoor has at
                            // least one mapping entry.
                            string s_VRF_Idx = dvw_VRFNode[i]["VRF_Index"].ToString();
                            string s_VRF_Series = dvw_VRFNode[i]["Series"].ToString();
                            string s_OutDR_Idx = dvw_VRFNode[i]["Outdr_Index"].ToString();

                            //Add Indoor Check
                            dvw_VRFMap.RowFilter = " VRF_System = " + s_VRF_Idx
                                                 + " AND Series = '" + s_VRF_Series
                                                 + "' AND O_No = " + s_OutDR_Idx;
                            dvw_VRFMap.Sort = "VRF_System, Series, O_No";

                            if (dvw_VRFMap.Count != 0)
                            {
                                dvw_D_Indoor.RowFilter = "Series = '" + dvw_VRFNode[i]["Series"].ToString()
                                               + "' AND Outdr_Index = " + dvw_VRFNode[i]["Outdr_Index"].ToString();

                                for (Int32 j = 0; j < dvw_D_Indoor.Count; j++)
                                {
                                    dView.RowFilter = " FormIndex = " + _ValueKey[0]
                                            + " AND ControllerNo = " + _ValueKey[1]
                                            + " AND ControllerID = " + _ValueKey[2]
                                            + " AND ControllerX = " + _ValueKey[3]
                                            + " AND VRF_Index = " + s_VRF_Idx
                                            + " AND Series = '" + dvw_VRFNode[i]["Series"].ToString()
                                            + "' AND OutdoorIndex = " + dvw_VRFNode[i]["Outdr_Index"].ToString()
                                            + " AND Level2Index = " + dvw_D_Indoor[j]["INDR_Index"].ToString();

                                    // Skips an indoor unit that already has a row for this
                                    // placement.
                                    if (dView.Count > 0)
                                    {
                                        continue;
                                    }

                                    drNew = dt_OrgVRFCtrllr.NewRow();

                                    drNew["FormIndex"] = Convert.ToInt32(_ValueKey[0]);
                                    drNew["ControllerNo"] = Convert.ToInt32(_ValueKey[1]);
                                    drNew["ControllerID"] = Convert.ToInt32(_ValueKey[2]);
                                    drNew["ControllerX"] = Convert.ToInt32(_ValueKey[3]);
                                    drNew["CtrlX_Sub"] = 0;
                                    drNew["Comment"] = "";
                                    drNew["Accessory"] = "0";
                                    drNew["VRF_Index"] = Convert.ToInt32(dvw_VRFMap[0]["VRF_System"]);
                                    drNew["VRF_Name"] = dvw_VRFMap[0]["VRF_Name"].ToString();
                                    drNew["Series"] = dvw_VRFMap[0]["Series"].ToString();

                                    drNew["OutdoorIndex"] = Convert.ToInt32(dvw_VRFMap[0]["O_No"]);
                                    drNew["Level1Index"] = 0;
                                    drNew["Level1Name"] = dvw_VRFMap[0]["Series"].ToString() + " " + dvw_VRFMap[0]["Outdoor"].ToString() + " " + dvw_VRFMap[0]["OutdoorModel"].ToString();
                                    drNew["Level2Index"] = Convert.ToInt32(dvw_D_Indoor[j]["INDR_Index"]);
                                    drNew["Level2Name"] = dvw_D_Indoor[j]["INDR_UName"].ToString() + " " + dvw_D_Indoor[j]["INDR_Name"].ToString();
                                    drNew["Level3Index"] = 0;
                                    drNew["Level3Name"] = "";
                                    drNew["IsCheck"] = 1;

                                    dt_OrgVRFCtrllr.Rows.Add(drNew);
                                }
                            }
                        }
                        else
                        {
                            // Existing placement behind a converter: adds mapped indoor units that
                            // pass checkNetworkIndoor and have no row with the same level 1, 2 and
                            // 3 indexes.
                            string s_VRF_Idx = dvw_VRFNode[i]["VRF_Index"].ToString();
                            string s_VRF_Series = dvw_VRFNode[i]["Series"].ToString();
                            string s_NetConv_Index = dvw_VRFNode[i]["NetConv_Index"].ToString();

                            //Add Indoor Check
                            dvw_VRFMap.RowFilter = " VRF_System = " + dvw_VRFNode[i]["VRF_Index"].ToString()
                                                 + " AND Series = '" + dvw_VRFNode[i]["Series"].ToString()
                                                 + "' AND O_No = " + dvw_VRFNode[i]["Outdr_Index"].ToString();
                            dvw_VRFMap.Sort = "VRF_System, Series, O_No";

                            if (dvw_VRFMap.Count != 0)
                            {
                                for (Int32 j = 0; j < dvw_VRFMap.Count; j++)
                                {
                                    if (STC_GLB.mgo_Dba.checkNetworkIndoor(dvw_D_Convertor, dvw_D_NwLine, dvw_VRFMap[j]))
                                    {
                                        dView.RowFilter = " FormIndex = " + _ValueKey[0]
                                                        + " AND ControllerNo = " + _ValueKey[1]
                                                        + " AND ControllerID = " + _ValueKey[2]
                                                        + " AND ControllerX = " + _ValueKey[3]
                                                        + " AND VRF_Index = " + s_VRF_Idx
                                                        + " AND Series = '" + s_VRF_Series
                                                        + "' AND Level1Index = " + s_NetConv_Index
                                                        + " AND Level2Index = " + dvw_VRFMap[j]["O_No"].ToString()
                                                        + " AND Level3Index = " + dvw_VRFMap[j]["I_No"].ToString();

                                        if (dView.Count > 0)
                                        {
                                            continue;
                                        }

                                        drNew = dt_OrgVRFCtrllr.NewRow();

                                        drNew["FormIndex"] = Convert.ToInt32(_ValueKey[0]);
                                        drNew["ControllerNo"] = Convert.ToInt32(_ValueKey[1]);
                                        drNew["ControllerID"] = Convert.ToInt32(_ValueKey[2]);
                                        drNew["ControllerX"] = Convert.ToInt32(_ValueKey[3]);
                                        drNew["CtrlX_Sub"] = 0;
                                        drNew["Comment"] = "";
                                        drNew["Accessory"] = "0";
                                        drNew["VRF_Index"] = Convert.ToInt32(dvw_VRFMap[j]["VRF_System"]);
                                        drNew["VRF_Name"] = dvw_VRFMap[j]["VRF_Name"].ToString();
                                        drNew["Series"] = dvw_VRFMap[j]["Series"].ToString();

                                        dView_Chk.RowFilter = "VRF_Index = " + s_VRF_Idx
                                                       + " AND Outdr_Index = " + 0
                                                       + " AND NetConv_Index = " + s_NetConv_Index;

                                        drNew["OutdoorIndex"] = 0;
                                        drNew["Level1Index"] = Convert.ToInt32(dvw_VRFMap[j]["NetConv_Index"]);
                                        drNew["Level1Name"] = dView_Chk[0]["Series"].ToString() + " " + dView_Chk[0]["Outdr_UName"].ToString() + " " + dView_Chk[0]["Convertor_Name"].ToString();
                                        drNew["Level2Index"] = Convert.ToInt32(dvw_VRFMap[j]["O_No"]);
                                        drNew["Level2Name"] = dvw_VRFMap[j]["Series"].ToString() + " " + dvw_VRFMap[j]["Outdoor"].ToString() + " " + dvw_VRFMap[j]["OutdoorModel"].ToString();
                                        drNew["Level3Index"] = Convert.ToInt32(dvw_VRFMap[j]["I_No"]);
                                        drNew["Level3Name"] = dvw_VRFMap[j]["Indoor"].ToString() + " " + dvw_VRFMap[j]["IndoorModel"].ToString();
                                        drNew["IsCheck"] = 1;

                                        dt_OrgVRFCtrllr.Rows.Add(drNew);
                                    }
                                }
                            }

                        }
                    }
                }
            }

            // Nothing new to add, so only the delete-phase result was written.
            if (dt_OrgVRFCtrllr.Rows.Count == 0) return;

            dt_OrgVRFCtrllr.TableName = dTbl_VRFController.TableName;

            STC_GLB.mgo_Dba.DEL_INS_D_VRF_Table(dt_OrgVRFCtrllr, 0, 0);
        }

        // VRF Address 부분 정리
        public void CleanUp_D_VRF_Address(DataTable dTbl_D_VRF_Node)
        {
            // Keeps D_VRF_Address rows of Class below 4 only while their VRF node still exists;
            // Class 4 and above are kept as they are. When no row survives, this method writes
            // nothing at all.
            DataTable dt = new DataTable();
            DataColumn column;
            DataRow drNew;

            DataView dtViw_VRF_Node = new DataView(dTbl_D_VRF_Node);
            DataTable dTbl_VRFAddress = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_VRF_Address", "AddressKey", "");
            DataView dtViw_VRFAddress = new DataView(dTbl_VRFAddress);

            for (Int32 i = 0; i < dTbl_VRFAddress.Columns.Count; i++)
            {
                column = new DataColumn();
                column.ColumnName = dTbl_VRFAddress.Columns[i].ColumnName;
                column.DataType = dTbl_VRFAddress.Columns[i].DataType;
                dt.Columns.Add(column);
            }

            for (Int32 i = 0; i < dtViw_VRFAddress.Count; i++)
            {
                int _class = Convert.ToInt32(dtViw_VRFAddress[i]["Class"]);
                string VRF_Index = dtViw_VRFAddress[i]["VRF_Index"].ToString();
                string wVRF_Series = dtViw_VRFAddress[i]["Series"].ToString();
                string wOutdr_Index = dtViw_VRFAddress[i]["OutdoorIndex"].ToString();

                if (_class < 4)
                {
                    dtViw_VRF_Node.RowFilter = "VRF_Index = " + VRF_Index + " AND Series = '" + wVRF_Series + "' AND Outdr_Index = " + wOutdr_Index;
                    if (dtViw_VRF_Node.Count == 0) continue;
                }

                drNew = dt.NewRow();

                for (Int32 j = 0; j < dTbl_VRFAddress.Columns.Count; j++)
                {
                    drNew[j] = dTbl_VRFAddress.Rows[i].ItemArray[j];
                }

                dt.Rows.Add(drNew);
            }

            if (dt.Rows.Count == 0) return;

            dt.TableName = dTbl_VRFAddress.TableName;

            //This Routine Can Remove Row In Data Table.
            STC_GLB.mgo_Dba.DEL_INS_D_VRF_Table(dt, 1, 0);
        }

        /// <summary>
        /// Keeps D_SA_Node rows whose Outdr_Type is 0 or less; a row with a positive Outdr_Type
        /// needs its VRF node and, when CnectOrder is positive, an indoor unit at that connect
        /// order. When nothing survives, nothing is written.
        /// </summary>
        public void CleanUp_D_SA_Node(DataTable dTbl_D_VRF_Node)
        {
            DataTable dt = new DataTable();
            DataColumn column;
            DataRow drNew;

            DataView dtViw_VRF_Node = new DataView(dTbl_D_VRF_Node);

            DataView dvD_Indoor = new DataView(STC_GLB.mgo_Dba.Get_D_Indoor());

            DataTable dTbl_SA_Node = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_SA_Node", "VRF_Index, SA_Seqno", "");
            DataView dvw_SA_Node = new DataView(dTbl_SA_Node);
            dvw_SA_Node.Sort = "VRF_Index, SA_Seqno";

            for (Int32 i = 0; i < dTbl_SA_Node.Columns.Count; i++)
            {
                column = new DataColumn();
                column.ColumnName = dTbl_SA_Node.Columns[i].ColumnName;
                column.DataType = dTbl_SA_Node.Columns[i].DataType;
                dt.Columns.Add(column);
            }

            for (Int32 i = 0; i < dvw_SA_Node.Count; i++)
            {
                int VRF_Index = Convert.ToInt32(dvw_SA_Node[i]["VRF_Index"]);
                string VRF_Series = dvw_SA_Node[i]["Series"].ToString();
                int Outdr_Index = Convert.ToInt32(dvw_SA_Node[i]["Outdr_Index"]);
                int Outdr_Type = Convert.ToInt32(dvw_SA_Node[i]["Outdr_Type"]);
                int CnectOrder = Convert.ToInt32(dvw_SA_Node[i]["CnectOrder"]);

                if (Outdr_Type > 0)
                {
                    dtViw_VRF_Node.RowFilter = string.Format("VRF_Index={0} AND Series={1} AND Outdr_Index={2}", VRF_Index, Utils.StringAdd(VRF_Series), Outdr_Index);
                    if (dtViw_VRF_Node.Count == 0) continue;

                    if (CnectOrder > 0)
                    {
                        dvD_Indoor.RowFilter = string.Format("Series={0} AND Outdr_Index={1} AND CnectOrder={2}", Utils.StringAdd(VRF_Series), Outdr_Index, CnectOrder);
                        if (dvD_Indoor.Count == 0) continue;
                    }
                }

                drNew = dt.NewRow();

                for (Int32 j = 0; j < dTbl_SA_Node.Columns.Count; j++)
                {
                    drNew[j] = dTbl_SA_Node.Rows[i].ItemArray[j];
                }

                dt.Rows.Add(drNew);
            }

            if (dt.Rows.Count == 0) return;

            dt.TableName = dTbl_SA_Node.TableName;

            //This Routine Can Remove Row In Data Table.
            STC_GLB.mgo_Dba.DEL_INS_D_VRF_Table(dt, 1, 0);
        }

        /// <summary>
        /// Recalculates signal-amp segments. Without bCompare every VRF system is marked and the
        /// global SA info and node tables are cleared. With bCompare each system is recalculated
        /// and compared with a snapshot of the global SA node table; systems whose nodes changed
        /// are marked, names of matching nodes are carried over, and the snapshots go into new data
        /// sets. Marked systems are then recalculated with the wire type from GetWireType and
        /// written back with SA_Status 3.
        /// </summary>
        public void CalcSegment_Update_SA_Info(int pi_UnitOrderMode, int pi_Wire_Type, int pi_VRF_Index, bool bCompare = false)
        {
            Dictionary<string, int> dict_VRFIndex = new Dictionary<string, int>();

            int _UnitOrderMode = 0;
            int _Wire_Type = 0;

            DataView dView_D_VRF_System = new DataView(STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_VRF_System", "VRF_Index, Series", ""));
            DataView dView_D_SA_Set = new DataView(STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_SA_Set", "xIndex", ""));
            DataView dView_D_SA_Info = new DataView(STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_SA_Info", "VRF_Index, Series, SA_Segment, SA_Divide, CntrllrID", ""));

            dict_VRFIndex.Clear();

            if (!bCompare)
            {
                Utils._dtbl_D_SA_Info.Clear();
                Utils._dtbl_D_SA_Node.Clear();

                for (int i = 0; i < dView_D_VRF_System.Count; i++)
                {
                    // Flag 1 means 'recalculate'; every system gets it in this mode.
                    dict_VRFIndex.Add(dView_D_VRF_System[i]["VRF_Index"].ToString(), 1);
                }
            }
            else
            {
                // Snapshots are taken before any CalcSASegment call in this loop.
                DataTable newVRFSystem = Utils._dstVRFsystem.Tables[0].Copy();
                DataTable newSAInfo = Utils._dtbl_D_SA_Info.Copy();
                DataTable newSANode = Utils._dtbl_D_SA_Node.Copy();
                DataView dView_SA_NewNode = new DataView(newSANode);

                DataTable dTbl_SA_Node = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_SA_Node", "VRF_Index, SA_Seqno, SA_Segment, SA_Divide, Series", "");
                DataView dView_SA_Node = new DataView(dTbl_SA_Node);

                for (int i = 0; i < dView_D_VRF_System.Count; i++)
                {
                    int Err_Flag = 0;  // 1: Change
                    string VRF_Index = dView_D_VRF_System[i]["VRF_Index"].ToString();

                    // Re-Calculate SA Segment
                    dView_D_SA_Set.RowFilter = "xIndex = " + VRF_Index;
                    dView_D_SA_Info.RowFilter = "VRF_Index = " + VRF_Index;

                    // Sort mode defaults to 1 without an SA set row; the wire type falls back to
                    // pi_Wire_Type without an SA info row.
                    _UnitOrderMode = (dView_D_SA_Set.Count == 0) ? 1 : Convert.ToInt32(dView_D_SA_Set[0]["SA_Sort_Mode"]);
                    _Wire_Type = (dView_D_SA_Info.Count == 0) ? pi_Wire_Type : Convert.ToInt32(dView_D_SA_Info[0]["SA_Type"]);

                    XMLFileAccess.CalcSASegment(_UnitOrderMode, _Wire_Type, Convert.ToInt32(VRF_Index), false);

                    // SA_Node Compare
                    DataView dView_VRF_SA_Node = new DataView(Utils._dtbl_D_SA_Node);
                    dView_SA_NewNode.RowFilter = "VRF_Index = " + VRF_Index;
                    dView_VRF_SA_Node.RowFilter = "VRF_Index = " + VRF_Index;
                    // A differing node count marks the system at once; otherwise each snapshot
                    // node needs a recalculated node with the same outdoor index, connect order
                    // and node kind. Example: 6 nodes before and 7 after set flag 1.
                    if (dView_SA_NewNode.Count != dView_VRF_SA_Node.Count)
                    {
                        Err_Flag = 1;
                    }
                    else
                    {
                        for (int j = 0; j < dView_SA_NewNode.Count; j++)
                        {
                            dView_VRF_SA_Node.RowFilter = "VRF_Index = " + VRF_Index
                                + " AND Outdr_Index = " + dView_SA_NewNode[j]["Outdr_Index"].ToString()
                                + " AND CnectOrder = " + dView_SA_NewNode[j]["CnectOrder"].ToString()
                                + " AND Node_Kind = '" + dView_SA_NewNode[j]["Node_Kind"].ToString() + "'";

                            if (dView_VRF_SA_Node.Count == 0)
                            {
                                Err_Flag = 1;
                                break;
                            }
                            else
                            {
                                // A matched node copies the recalculated names into the snapshot
                                // row.
                                dView_SA_NewNode[j]["Node_Name_F"] = dView_VRF_SA_Node[0]["Node_Name_F"];
                                dView_SA_NewNode[j]["Node_Name_G"] = dView_VRF_SA_Node[0]["Node_Name_G"];
                                dView_SA_NewNode[j]["Node_Name_X"] = dView_VRF_SA_Node[0]["Node_Name_X"];
                            }
                        }
                    }

                    dict_VRFIndex.Add(VRF_Index, Err_Flag);
                }

                // The old data sets are reset and replaced by new ones holding the snapshot
                // tables, which now carry the copied names.
                Utils._dstVRFsystem.Reset();
                Utils._dstVRFsystem = new DataSet("VRF_System");
                Utils._dstVRFsystem.Tables.Add(newVRFSystem);

                Utils._dstD_SA_Info.Reset();
                Utils._dstD_SA_Info = new DataSet("D_SA_Info");
                Utils._dstD_SA_Info.Tables.Add(newSAInfo);

                Utils._dstSA_Node.Reset();
                Utils._dstSA_Node = new DataSet("D_SA_Node");
                Utils._dstSA_Node.Tables.Add(newSANode);


                // Renew SA_Node
                for (int i = 0; i < dTbl_SA_Node.Rows.Count; i++)
                {
                    // Each stored node row that matches a snapshot node takes its names; the
                    // stored table is then written back whole.
                    dView_SA_NewNode.RowFilter = "VRF_Index = " + dTbl_SA_Node.Rows[i]["VRF_Index"].ToString()
                                + " AND Outdr_Index = " + dTbl_SA_Node.Rows[i]["Outdr_Index"].ToString()
                                + " AND CnectOrder = " + dTbl_SA_Node.Rows[i]["CnectOrder"].ToString()
                                + " AND Node_Kind = '" + dTbl_SA_Node.Rows[i]["Node_Kind"].ToString() + "'";
                    if (dView_SA_NewNode.Count > 0)
                    {
                        dTbl_SA_Node.Rows[i]["Node_Name_F"] = dView_SA_NewNode[0]["Node_Name_F"];
                        dTbl_SA_Node.Rows[i]["Node_Name_G"] = dView_SA_NewNode[0]["Node_Name_G"];
                        dTbl_SA_Node.Rows[i]["Node_Name_X"] = dView_SA_NewNode[0]["Node_Name_X"];
                    }
                }

                STC_GLB.mgo_Dba.DEL_INS_D_VRF_Table(dTbl_SA_Node, 1, 0);
            }


            // 6. SA/HR Wire / Output Reference
            DataView dvD_VRF_Refer = new DataView(STC_GLB.mgo_Dba.SEL_D_VRF_Reference());
            dvD_VRF_Refer.RowFilter = "RefNo = " + 6.ToString();
            // RefNo 6 gives the HR setting; DBNull counts as 0 and any non-zero value as true.
            bool blUseHR = (System.DBNull.Value.Equals(dvD_VRF_Refer[0]["RefValue"]) ? 0 : Convert.ToInt32(dvD_VRF_Refer[0]["RefValue"])) != 0;

            foreach (KeyValuePair<string, int> item in dict_VRFIndex)
            {
                // Only systems flagged 1 are recalculated and written.
                if (item.Value != 0)
                {
                    dView_D_SA_Set.RowFilter = "xIndex = " + item.Key;
                    _UnitOrderMode = (dView_D_SA_Set.Count == 0) ? 1 : Convert.ToInt32(dView_D_SA_Set[0]["SA_Sort_Mode"]);
                    _Wire_Type = XMLFileAccess.GetWireType(Convert.ToInt32(item.Key), blUseHR);
                    int VRF_Index = Convert.ToInt32(item.Key);
                    XMLFileAccess.CalcSASegment(_UnitOrderMode, _Wire_Type, VRF_Index, false);

                    STC_GLB.mgo_Dba.UpInsert_D_VRF_System(Utils._dstVRFsystem);

                    // SA_Info is passed one column less than its full count, while SA_Node gets
                    // its full count: D_SA_Info does not store its last column, CntrllrNos.
                    STC_GLB.mgo_Dba.DEL_INS_D_SA_Info_Node(Utils._dtbl_D_SA_Info, VRF_Index, Utils._dtbl_D_SA_Info.Columns.Count - 1);
                    STC_GLB.mgo_Dba.DEL_INS_D_SA_Info_Node(Utils._dtbl_D_SA_Node, VRF_Index, Utils._dtbl_D_SA_Node.Columns.Count);

                    //Update Sts
                    string whe = "WHERE VRF_Index = " + item.Key;
                    // Sets status 3 on the system's SA info rows after the rewrite.
                    STC_GLB.mgo_Dba.UPD_D_SA_Info("SET SA_Status=" + 3.ToString(), whe);

                    // SA Unit Order Save
                    STC_GLB.mgo_Dba.UpInsert_D_SA_Set(Utils._dstD_SA_Set);
                }
            }
        }

        /// <summary>
        /// Builds the address table, then with iMode 1 assigns new addresses or with iMode 2
        /// reloads stored ones into a key-to-address map; the map is saved to D_VRF_Address and the
        /// table, sorted by SortKey, to the output. Any other mode leaves the map empty, so
        /// D_VRF_Address is not written while the output still is.
        /// </summary>
        public void setAutoAddress(int iMode)
        {
            DataTable dataTableAddress = new DataTable();
            Dictionary<string, string> dictAddress = new Dictionary<string, string>();

            initDataTableAddress(dataTableAddress);

            // Order matters: outdoor and indoor rows come first, and each later builder checks the
            // keys already present and derives its SortKey from the current row count.
            getOutdoorIndoor(dataTableAddress);
            getRB_Unit(dataTableAddress);
            getControllerEtc(dataTableAddress);
            getSignalAmp(dataTableAddress);

            DataView dViewAddress = new DataView(dataTableAddress);
            // No rows at all: nothing is assigned or saved.
            if (dViewAddress.Count == 0) return;

            // Add
            if (iMode == 1)
            {
                AssignAddressALL(dViewAddress, dictAddress);
            }

            // Save
            if (iMode == 2)
            {
                // Read Table Address
                read_D_VRF_Address(dataTableAddress);

                // A new view over the table that read_D_VRF_Address has just updated.
                dViewAddress = new DataView(dataTableAddress);

                dictAddress.Clear();
                for (int i = 0; i < dViewAddress.Count; i++)
                {
                    string wKey = dViewAddress[i]["AdrsKey"].ToString();
                    string wVal = dViewAddress[i]["Address"].ToString();
                    // The first row for a key wins; later duplicates are ignored.
                    if (!dictAddress.ContainsKey(wKey))
                    {
                        dictAddress.Add(wKey, wVal);
                    }
                }
            }

            // Save Address VRF Table
            update_D_VRF_Address(dViewAddress, dictAddress);

            // Save Output Excel View
            dViewAddress.Sort = "SortKey";
            string sAddress = STC_GLB.mgo_Dba.Get_Language(1974);
            STC_GLB.mgo_Dba.DEL_INS_D_Output_Address(dViewAddress, sAddress);
        }

        #region Address

        /// <summary>
        /// Adds the twenty address columns; Clear only empties rows, so the table must not already
        /// have these columns.
        /// </summary>
        public void initDataTableAddress(DataTable pDataTableAddress)
        {
            Int32 columnCount;
            Int32 idx;
            DataColumn column;
            String[,] wColumns = new String[,]
                           {
                               {"No"          , "System.Int32" },
                               {"VRF_System"  , "System.Int32" },
                               {"Item"        , "System.String" },
                               {"Name"        , "System.String" },
                               {"Model"       , "System.String" },
                               {"Outdoor_M_S" , "System.String" },
                               {"Floor"       , "System.String" },
                               {"Room"        , "System.String" },
                               {"Comment"     , "System.String" },
                               {"Address"     , "System.String" },
                               {"Series"      , "System.String" },
                               {"SortKey"     , "System.String" },
                               {"AdrsKey"     , "System.String" },
                               {"OutIn_Index" , "System.Int32"  },
                               {"ModelNo"     , "System.Int32"  },
                               {"FloorIndex"  , "System.Int32"  },
                               {"RoomIndex"   , "System.Int32"  },
                               {"ExceptFlag"  , "System.Int32"  },
                               {"HiddenFlag"  , "System.Int32"  },
                               {"ChangeFlag"  , "System.Int32"  }
                           };
            pDataTableAddress.Clear();

            columnCount = wColumns.GetLength(0);

            for (idx = 0; idx < columnCount; idx++)
            {
                column = new DataColumn();
                column.ColumnName = wColumns[idx, 0];
                // Type.GetType resolves the 'System.Int32' and 'System.String' names listed above.
                column.DataType = System.Type.GetType(wColumns[idx, 1]);
                pDataTableAddress.Columns.Add(column);
            }
        }

        /// <summary>
        /// Adds outdoor, converter and indoor rows from the VRF equipment list, sorted by VRF
        /// index, node index and connect order. A new node starts a header row: class 4 for a
        /// single converter row (O_No 0), class 1 otherwise, split into one class 1 row per
        /// component when the outdoor model has several. Every row with an I_No also adds a class 2
        /// indoor row.
        /// </summary>
        public void getOutdoorIndoor(DataTable pDataTableAddress)
        {
            Int32 checkVRF_Index = 0;
            Int32 checkO_No = 0;
            Int32 checkSA_Count = 0;

            DataRow drNew;
            DataRow[] drRows = null;

            Dictionary<String, int> dict_IndoorNo = new Dictionary<String, int>();

            string wEtcNetQuery = "";

            DataTable dTbl_OutDefer = STC_GLB.mgo_Dba.Get_VRF_OutdoorMS(wEtcNetQuery);

            Int32 rowOutIdx1 = dTbl_OutDefer.Columns.IndexOf("ModelMS");

            DataView dvIndoor = new DataView(STC_GLB.mgo_Dba.Get_D_Indoor());
            DataView dViewRcType = new DataView(STC_GLB.mgo_Dba.Get_M_RCType());

            DataTable dtblVRF_OutIn = STC_GLB.mgo_Dba.Get_VRF_Equipment();
            // Air handling units have IndoorModel replaced before any indoor row is built.
            check_IndoorModel(dtblVRF_OutIn, dvIndoor);

            DataView network = new DataView(STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_NetworkDetail", "", ""));

            DataView dvwOutIn = new DataView(dtblVRF_OutIn);
            dvwOutIn.Sort = "VRF_Index, Node_Index, CnectOrder";
            for (Int32 i = 0; i < dvwOutIn.Count; i++)
            {
                if ((!System.DBNull.Value.Equals(dvwOutIn[i]["VRF_Index"])) && (!System.DBNull.Value.Equals(dvwOutIn[i]["Node_Index"])))
                {
                    // A header is emitted only when the VRF index or node index changes; the group
                    // counters restart with it.
                    if ((checkVRF_Index != Convert.ToInt32(dvwOutIn[i]["VRF_Index"])) || (checkO_No != Convert.ToInt32(dvwOutIn[i]["Node_Index"])))
                    {
                        checkVRF_Index = Convert.ToInt32(dvwOutIn[i]["VRF_Index"]);
                        checkO_No = Convert.ToInt32(dvwOutIn[i]["Node_Index"]);
                        checkSA_Count = 0;

                        dict_IndoorNo.Clear();

                        drNew = pDataTableAddress.NewRow();

                        drNew["VRF_System"] = checkVRF_Index;
                        drNew["Item"] = "";
                        drNew["Name"] = "";
                        drNew["Model"] = "";
                        drNew["Outdoor_M_S"] = "";
                        drNew["Floor"] = "";
                        drNew["Room"] = "";
                        drNew["ModelNo"] = 0;
                        drNew["FloorIndex"] = Int32.MaxValue;
                        drNew["RoomIndex"] = Int32.MaxValue;

                        string etcQuery = "";

                        if (Convert.ToInt32(dvwOutIn[i]["O_No"]) == 0)
                        {
                            drNew["OutIn_Index"] = Convert.ToInt32(dvwOutIn[i]["NetConv_Index"]);
                            drNew["Item"] = dvwOutIn[i]["Node_Kind"].ToString();
                            drNew["Name"] = dvwOutIn[i]["Outdoor"].ToString();
                            drNew["Model"] = dvwOutIn[i]["Convertor_Name"].ToString();
                            etcQuery = "OutDR_Model=0";
                        }
                        else
                        {
                            // An outdoor unit behind a converter gets ExceptFlag 1, so it later
                            // shows '-' instead of a number, and it is never split into
                            // components.
                            if (Convert.ToInt32(dvwOutIn[i]["NetConv_Index"]) != 0) checkSA_Count = 1;
                            drNew["OutIn_Index"] = Convert.ToInt32(dvwOutIn[i]["O_No"]);
                            drNew["Item"] = dvwOutIn[i]["Node_Kind"].ToString() + "(" + dvwOutIn[i]["Series"].ToString() + ")";
                            drNew["Name"] = dvwOutIn[i]["Outdoor"].ToString();
                            drNew["Model"] = dvwOutIn[i]["OutdoorModel"].ToString();
                            drNew["ModelNo"] = Convert.ToInt32(dvwOutIn[i]["OutDR_Model"]);
                            etcQuery = "OutDR_Model=" + dvwOutIn[i]["Outdr_Model"].ToString();
                        }

                        drNew["Comment"] = dvwOutIn[i]["O_Commnet"].ToString();

                        string etcSort = "Conpo_No ASC";
                        // Components of the outdoor model in Conpo_No order; a converter queries
                        // model 0.
                        drRows = dTbl_OutDefer.Select(etcQuery, etcSort);

                        Int32 count1 = 0;
                        if ((drRows.Length == 0) || (drRows.Length == 1) || (checkSA_Count == 1))
                        {
                            // Outdoor
                            Int32 adrsClass = Convert.ToInt32(dvwOutIn[i]["O_No"]) == 0 ? 4 : 1;
                            string adrs1A = adrsClass.ToString() + "-";
                            adrs1A += dvwOutIn[i]["VRF_Index"].ToString() + "-" + dvwOutIn[i]["Series"].ToString() + "-" +
                                      dvwOutIn[i]["O_No"].ToString() + "-" + dvwOutIn[i]["NetConv_Index"].ToString() + "-" +
                                      count1.ToString() + "-" + drRows.Length.ToString();

                            drNew["Series"] = dvwOutIn[i]["Series"].ToString();
                            // SortKey is VRF index × 10,000,000 + node index × 10,000 + current
                            // row count, padded to ten digits; e.g. VRF 2, node 3 and 5 existing
                            // rows give '0020030005'.
                            drNew["SortKey"] = (checkVRF_Index * 10000000 + Convert.ToInt32(dvwOutIn[i]["Node_Index"]) * 10000 + (pDataTableAddress.Rows.Count)).ToString("D10");
                            drNew["AdrsKey"] = adrs1A;
                            drNew["ExceptFlag"] = checkSA_Count;
                            drNew["HiddenFlag"] = 0;
                            drNew["ChangeFlag"] = 0;
                            pDataTableAddress.Rows.Add(drNew);
                        }
                        else
                        {
                            // Multi-Outdoor
                            for (count1 = 0; count1 < drRows.Length; count1++)
                            {
                                // The first component reuses the header row prepared above; later
                                // components get a fresh row with blank labels.
                                if (count1 > 0)
                                {
                                    drNew = pDataTableAddress.NewRow();

                                    drNew["VRF_System"] = checkVRF_Index;
                                    drNew["Item"] = "";
                                    drNew["Name"] = "";
                                    drNew["Model"] = "";
                                    drNew["Floor"] = "";
                                    drNew["Room"] = "";
                                    drNew["OutIn_Index"] = Convert.ToInt32(dvwOutIn[i]["O_No"]);
                                    drNew["ModelNo"] = 0;
                                    drNew["FloorIndex"] = Int32.MaxValue;
                                    drNew["RoomIndex"] = Int32.MaxValue;
                                    drNew["Comment"] = "";
                                    drNew["ExceptFlag"] = checkSA_Count;
                                    drNew["HiddenFlag"] = 0;
                                    drNew["ChangeFlag"] = 0;
                                }

                                // Outdoor_M_S shows the ModelMS column of this component.
                                drNew["Outdoor_M_S"] = drRows[count1][rowOutIdx1].ToString();

                                string adrs1B = 1.ToString() + "-";
                                adrs1B += dvwOutIn[i]["VRF_Index"].ToString() + "-" + dvwOutIn[i]["Series"].ToString() + "-" +
                                          dvwOutIn[i]["O_No"].ToString() + "-" + dvwOutIn[i]["NetConv_Index"].ToString() + "-" +
                                          count1.ToString() + "-" + drRows.Length.ToString();

                                drNew["Series"] = dvwOutIn[i]["Series"].ToString();
                                drNew["SortKey"] = (checkVRF_Index * 10000000 + Convert.ToInt32(dvwOutIn[i]["Node_Index"]) * 10000 + (pDataTableAddress.Rows.Count)).ToString("D10");
                                drNew["AdrsKey"] = adrs1B;
                                drNew["ExceptFlag"] = checkSA_Count;
                                drNew["HiddenFlag"] = 0;
                                drNew["ChangeFlag"] = 0;
                                pDataTableAddress.Rows.Add(drNew);
                            }
                        }


                    }

                    if (!System.DBNull.Value.Equals(dvwOutIn[i]["I_No"]))
                    {
                        // Indoor
                        string wSeries = dvwOutIn[i]["Series"].ToString();
                        // An indoor unit of another series is kept only when a network detail row
                        // links it.
                        if (wSeries != Utils._Series)
                        {
                            network.RowFilter = string.Format("Series={0} AND InOutDr_Index={1}", Utils.StringAdd(wSeries), Convert.ToInt32(dvwOutIn[i]["I_No"]));
                            if (network.Count == 0) continue;
                        }

                        drNew = pDataTableAddress.NewRow();

                        drNew["VRF_System"] = checkVRF_Index;
                        drNew["Item"] = "Indoor";
                        drNew["Name"] = dvwOutIn[i]["Indoor"].ToString();
                        drNew["Model"] = dvwOutIn[i]["IndoorModel"].ToString();
                        drNew["Outdoor_M_S"] = "";
                        drNew["Floor"] = dvwOutIn[i]["Floor"].ToString();
                        drNew["Room"] = dvwOutIn[i]["Room"].ToString();
                        drNew["OutIn_Index"] = Convert.ToInt32(dvwOutIn[i]["I_No"]);
                        // Missing model, floor or room indexes become 0 on indoor rows, while
                        // non-indoor rows use Int32.MaxValue for floor and room.
                        drNew["ModelNo"] = System.DBNull.Value.Equals(dvwOutIn[i]["INDR_Model"]) == true ? 0 : Convert.ToInt32(dvwOutIn[i]["INDR_Model"]);
                        drNew["FloorIndex"] = System.DBNull.Value.Equals(dvwOutIn[i]["FloorIndex"]) == true ? 0 : Convert.ToInt32(dvwOutIn[i]["FloorIndex"]);
                        drNew["RoomIndex"] = System.DBNull.Value.Equals(dvwOutIn[i]["RoomIndex"]) == true ? 0 : Convert.ToInt32(dvwOutIn[i]["RoomIndex"]);
                        drNew["Comment"] = dvwOutIn[i]["I_Comment"].ToString();

                        #region Decide Index by RC Group
                        // With an RC group the member number from getIndoorGrpNo becomes the last
                        // key field; when the highest RC LineNos is 2 the field is 0.
                        Int32 rcGrNo = System.DBNull.Value.Equals(dvwOutIn[i]["RCGrNo"]) == true ? 0 : Convert.ToInt32(dvwOutIn[i]["RCGrNo"]);
                        if (rcGrNo != 0)
                        {
                            // Check Converter
                            dViewRcType.RowFilter = "RC_Type = " + dvwOutIn[i]["RC1_Type"].ToString()
                                                  + " OR RC_Type = " + dvwOutIn[i]["RC2_Type"].ToString();
                            dViewRcType.Sort = "LineNos DESC";

                            Int32 rcLineNo = (dViewRcType.Count == 0) ? 0 : Convert.ToInt32(dViewRcType[0]["LineNos"]);
                            Int32 rcStart = (rcLineNo != 2) ? 0 : 1;

                            rcGrNo = (rcLineNo == 2) ? 0 : getIndoorGrpNo(rcGrNo, rcStart, dict_IndoorNo);
                        }
                        #endregion

                        // Indoor key: class 2, VRF, series, outdoor, converter, connect order and
                        // group member number, e.g. '2-1-V2-2-0-5-0'.
                        string adrs2 = 2.ToString() + "-";
                        adrs2 += dvwOutIn[i]["VRF_Index"].ToString() + "-" + dvwOutIn[i]["Series"].ToString() + "-" + dvwOutIn[i]["O_No"].ToString() + "-" +
                                  dvwOutIn[i]["NetConv_Index"].ToString() + "-" + dvwOutIn[i]["CnectOrder"].ToString() + "-" + rcGrNo.ToString();

                        drNew["Series"] = dvwOutIn[i]["Series"].ToString();
                        drNew["SortKey"] = (checkVRF_Index * 10000000 + Convert.ToInt32(dvwOutIn[i]["Node_Index"]) * 10000 + (pDataTableAddress.Rows.Count)).ToString("D10");
                        drNew["AdrsKey"] = adrs2;
                        drNew["ExceptFlag"] = checkSA_Count;
                        drNew["HiddenFlag"] = 0;
                        drNew["ChangeFlag"] = 0;
                        pDataTableAddress.Rows.Add(drNew);
                    }

                }
            }
        }

        /// <summary>
        /// Per-group counter: the first call for a group returns iStartNo, each later call one
        /// more. Example with start 0: 0, 1, 2. The caller clears the dictionary on every new node,
        /// so numbering restarts per node.
        /// </summary>
        private Int32 getIndoorGrpNo(Int32 iGrpNo, Int32 iStartNo, Dictionary<String, int> pDictIndoorGrp)
        {
            Int32 returnIdx = 0;
            string akey = iGrpNo.ToString();

            if (!pDictIndoorGrp.ContainsKey(akey))
            {
                returnIdx = iStartNo;
                pDictIndoorGrp.Add(akey, iStartNo);
            }
            else
            {
                returnIdx = pDictIndoorGrp[akey] + 1;
                pDictIndoorGrp[akey] = returnIdx;
            }
            return returnIdx;
        }

        /// <summary>
        /// Adds class 3 RB unit rows from D_ConnectRBInfo sorted by outdoor index and connect
        /// order. An RBInfo of 0 (single) or 2 to 4 (multi) with a matching connection and unit
        /// starts a new RB unit; the unit opened before is then flushed as one named row plus one
        /// blank row per nozzle change up to the current row. RBInfo -1 adds its capacity and
        /// indoor count to the open unit. The last open unit is flushed after the scan.
        /// </summary>
        public void getRB_Unit(DataTable pDataTableAddress)
        {
            Int32 checkVRF_Index = 0;
            Int32 checkO_No = 0;
            Int32 checkRB_Address = 0;
            Int32 checkRB_GroupNo = 0;
            Int32 checkRB_Type = 0;
            Int32 checkRB_Nozzle = 0;

            Int32 checkRBInfoOld = -2;
            Int32 checkRBInfo = -2;
            double check_C_Capa_total = 0;
            double curr_C_Capa_total = 0;
            string RB_ModelName = "";
            string adrs3 = "";
            Int32 preConnectRBInfo = -1;
            string RB_Item = "";
            Int32 checkIndrNos = 0;

            Int32 con_Brand = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());

            DataView dvwConRBI = new DataView(STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_ConnectRBInfo", "Outdr_Index, Series, CnectOrder", ""));
            dvwConRBI.Sort = "Outdr_Index, CnectOrder";

            DataView dvwConInfo = new DataView(STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_ConnectInfo", "Outdr_Index, Series, CnectOrder, Dan", ""));

            DataView dvwRBUnit = new DataView(STC_GLB.mgo_Dba.SEL_InstTable_ByParam("M_RbUnit", "Series, OutDR_Type, NozzleNos, Rb_model", ""));

            DataView dvwVRF_Node = new DataView(STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_VRF_Node", "VRF_Index, Series, Node_Index", ""));

            DataView dvwOrgIndr = new DataView(STC_GLB.mgo_Dba.Get_D_Outdoor());
            DataView dvwOutDr = new DataView(STC_GLB.mgo_Dba.Get_D_Indoor());
            DataView dvwIndrMD = new DataView(STC_GLB.mgo_Dba.SEL_InstTable_ByParam("M_Indoor", "", ""));

            for (int i = 0; i < dvwConRBI.Count; i++)
            {
                RB_Item = "";
                // Address, group and nozzle counters restart for each outdoor unit.
                if (checkO_No != Convert.ToInt32(dvwConRBI[i]["Outdr_Index"]))
                {
                    checkO_No = Convert.ToInt32(dvwConRBI[i]["Outdr_Index"]);
                    checkRB_Address = 0;
                    checkRB_GroupNo = 0;
                    checkRB_Nozzle = 0;
                }

                dvwVRF_Node.RowFilter = string.Format("Series={0} AND Outdr_Index={1}", Utils.StringAdd(dvwConRBI[i]["Series"].ToString()), Convert.ToInt32(dvwConRBI[i]["Outdr_Index"]));
                if (dvwVRF_Node.Count == 0) continue;

                checkVRF_Index = Convert.ToInt32(dvwVRF_Node[0]["VRF_Index"]);

                dvwOrgIndr.RowFilter = string.Format("Outdr_Index={0} AND Series={1}", Convert.ToInt32(dvwConRBI[i]["Outdr_Index"]), Utils.StringAdd(dvwConRBI[i]["Series"].ToString()));
                if (dvwOrgIndr.Count == 0) continue;

                #region Check Connect RB Info Option
                Int32 chkConRBInfo = Convert.ToInt32(dvwConRBI[i]["RBInfo"]);
                // A single RB needs a branch row (Dan above 0) and a one-nozzle unit whose
                // Max_Capa exceeds the horizontal model-code sum.
                if (chkConRBInfo == 0)  //'RB_4 Only
                {
                    dvwConInfo.RowFilter = string.Format("Outdr_Index={0} AND Series={1} AND CnectOrder={2} AND Dan>0",
                        Convert.ToInt32(dvwConRBI[i]["Outdr_Index"]), Utils.StringAdd(dvwConRBI[i]["Series"].ToString()), Convert.ToInt32(dvwConRBI[i]["CnectOrder"]));
                    if (dvwConInfo.Count != 0)
                    {
                        checkRB_GroupNo = Convert.ToInt32(dvwConRBI[i]["CnectOrder"]);

                        // The sum is formatted with ConvertDecimalSeparator so the filter
                        // expression parses it as a number.
                        string _Sum_INDR_ModelCD_Hor = Utils.ConvertDecimalSeparator(Convert.ToDouble(dvwConInfo[0]["Sum_INDR_ModelCD_Hor"]));
                        dvwRBUnit.RowFilter = string.Format("Series={0} AND OutDR_Type={1} AND NozzleNos=1 AND Max_Capa>{2}",
                            Utils.StringAdd(dvwConRBI[i]["Series"].ToString()), Convert.ToInt32(dvwOrgIndr[0]["OutDR_Type"]), _Sum_INDR_ModelCD_Hor);
                        if (dvwRBUnit.Count != 0)
                        {
                            // checkRBInfo stays -2 until the first unit opens, so the first start
                            // flushes nothing.
                            if (checkRBInfo != -2)
                            {
                                RB_ModelName = GetModelName(dvwConRBI[preConnectRBInfo], dvwOrgIndr, dvwRBUnit, curr_C_Capa_total, con_Brand, checkIndrNos);
                                // Item text: RBInfo 0 gives 'RB UNIT Single', otherwise the nozzle
                                // count (RBInfo − 1) × 4, e.g. 3 gives 'RB UNIT Multi(8)'.
                                RB_Item = (checkRBInfoOld == 0) ? "RB UNIT Single" : string.Format("RB UNIT Multi({0})", (checkRBInfoOld - 1) * 4);

                                adrs3 = SetAddressSetting(pDataTableAddress, checkVRF_Index, dvwConRBI[preConnectRBInfo], dvwVRF_Node[0], checkRB_GroupNo, checkRB_Address);
                                // An empty key means it already exists; this break ends the whole
                                // scan.
                                if (adrs3 == "") break;

                                SetDataTableAddress(pDataTableAddress, checkVRF_Index, RB_Item, RB_ModelName, dvwConRBI[preConnectRBInfo], checkRBInfoOld, dvwVRF_Node[0], adrs3);

                                checkRB_Address += 1;
                                Int32 preNozzleNo = -1;
                                Int32 nozzleNo = -1;
                                if (preConnectRBInfo >= 0) nozzleNo = Convert.ToInt32(dvwConRBI[preConnectRBInfo]["NozzleNo"]);

                                Int32 beginRB = preConnectRBInfo < 0 ? 0 : preConnectRBInfo;
                                // Adds a blank row each time the nozzle number changes between the
                                // open unit's start and the current row. Example: nozzles 1, 1, 2,
                                // 2, 3 add rows for 2 and 3.
                                for (int j = beginRB; j < i; j++)
                                {
                                    Int32 preNozzleNo2 = Convert.ToInt32(dvwConRBI[j]["NozzleNo"]);

                                    preNozzleNo = nozzleNo;
                                    nozzleNo = preNozzleNo2;
                                    if (preNozzleNo2 != preNozzleNo)
                                    {
                                        RB_ModelName = "";
                                        RB_Item = "";

                                        adrs3 = SetAddressSetting(pDataTableAddress, checkVRF_Index, dvwConRBI[j], dvwVRF_Node[0], checkRB_GroupNo, checkRB_Address);
                                        if (adrs3 == "") break;

                                        SetDataTableAddress(pDataTableAddress, checkVRF_Index, RB_Item, RB_ModelName, dvwConRBI[j], checkRBInfoOld, dvwVRF_Node[0], adrs3);

                                        checkRB_Address += 1;
                                    }
                                }
                            }

                            // Opens a new unit whose capacity is this connection's indoor capacity
                            // and whose indoor count is 1.
                            check_C_Capa_total = GetC_Capa(dvwConRBI[i], dvwOutDr, dvwIndrMD);
                            curr_C_Capa_total = check_C_Capa_total;
                            checkIndrNos = 1;
                            checkRB_Nozzle = Convert.ToInt32(dvwConRBI[i]["NozzleNo"]);
                            checkRBInfo = chkConRBInfo;
                            checkRBInfoOld = chkConRBInfo;
                            preConnectRBInfo = i;
                        }
                    }
                }
                else if (chkConRBInfo == 2 ||
                        chkConRBInfo == 3 ||
                        chkConRBInfo == 4)  //'RB_20}RB_12}RB_8 Only
                {
                    // By Nozzle No.
                    dvwConInfo.RowFilter = string.Format("Outdr_Index={0} AND Series={1} AND CnectOrder={2} AND Dan=0", Convert.ToInt32(dvwConRBI[i]["Outdr_Index"]), Utils.StringAdd(dvwConRBI[i]["Series"].ToString()), Convert.ToInt32(dvwConRBI[i]["CnectOrder"]));
                    // A multi RB needs the trunk row (Dan 0) of this connection.
                    if (dvwConInfo.Count > 0)
                    {
                        checkRB_GroupNo = Convert.ToInt32(dvwConRBI[i]["CnectOrder"]);
                        // Nozzle count for multi RB: RBInfo 2, 3 and 4 give 4, 8 and 12.
                        checkRB_Type = (chkConRBInfo - 1) * 4;
                        string seriesFromDb = dvwConRBI[i]["Series"].ToString();
                        dvwRBUnit.RowFilter = string.Format("Series={0} AND OutDR_Type={1} AND NozzleNos={2}", Utils.StringAdd(seriesFromDb), Convert.ToInt32(dvwOrgIndr[0]["OutDR_Type"]), checkRB_Type);
                        if (dvwRBUnit.Count != 0)
                        {
                            if (checkRBInfo != -2)
                            {
                                RB_ModelName = GetModelName(dvwConRBI[preConnectRBInfo], dvwOrgIndr, dvwRBUnit, curr_C_Capa_total, con_Brand, checkIndrNos);
                                RB_Item = (checkRBInfoOld == 0) ? "RB UNIT Single" : string.Format("RB UNIT Multi({0})", (checkRBInfoOld - 1) * 4);

                                adrs3 = SetAddressSetting(pDataTableAddress, checkVRF_Index, dvwConRBI[preConnectRBInfo], dvwVRF_Node[0], checkRB_GroupNo, checkRB_Address);
                                if (adrs3 == "") break;

                                SetDataTableAddress(pDataTableAddress, checkVRF_Index, RB_Item, RB_ModelName, dvwConRBI[preConnectRBInfo], checkRBInfoOld, dvwVRF_Node[0], adrs3);

                                checkRB_Address += 1;
                                Int32 preNozzleNo = -1;
                                Int32 nozzleNo = -1;
                                if (preConnectRBInfo >= 0) nozzleNo = Convert.ToInt32(dvwConRBI[preConnectRBInfo]["NozzleNo"]);

                                Int32 beginRB = preConnectRBInfo < 0 ? 0 : preConnectRBInfo;
                                for (int j = beginRB; j < i; j++)
                                {
                                    Int32 preNozzleNo2 = Convert.ToInt32(dvwConRBI[j]["NozzleNo"]);

                                    preNozzleNo = nozzleNo;
                                    nozzleNo = preNozzleNo2;
                                    if (preNozzleNo2 != preNozzleNo)
                                    {
                                        RB_ModelName = "";
                                        RB_Item = "";

                                        adrs3 = SetAddressSetting(pDataTableAddress, checkVRF_Index, dvwConRBI[j], dvwVRF_Node[0], checkRB_GroupNo, checkRB_Address);
                                        if (adrs3 == "") break;

                                        SetDataTableAddress(pDataTableAddress, checkVRF_Index, RB_Item, RB_ModelName, dvwConRBI[j], checkRBInfoOld, dvwVRF_Node[0], adrs3);

                                        checkRB_Address += 1;
                                    }
                                }
                            }

                            check_C_Capa_total = GetC_Capa(dvwConRBI[i], dvwOutDr, dvwIndrMD);
                            curr_C_Capa_total = check_C_Capa_total;
                            checkIndrNos = 1;
                            checkRB_Nozzle = Convert.ToInt32(dvwConRBI[i]["NozzleNo"]);
                            checkRBInfo = chkConRBInfo;
                            checkRBInfoOld = chkConRBInfo;
                            preConnectRBInfo = i;
                        }
                    }
                }
                else if (chkConRBInfo == -1)  //'No Unit
                {
                    // RBInfo -1 joins the open unit: capacity and indoor count grow, and the
                    // address advances only while the nozzle matches the unit's.
                    check_C_Capa_total = GetC_Capa(dvwConRBI[i], dvwOutDr, dvwIndrMD);
                    curr_C_Capa_total += check_C_Capa_total;
                    checkIndrNos += 1;

                    // By CnectOrder
                    checkRBInfo = -1;
                    if (checkRB_Nozzle == Convert.ToInt32(dvwConRBI[i]["NozzleNo"]))
                    {
                        checkRB_Address += 1;
                    }
                }
                else
                {
                    // Any other RBInfo only advances the address counter.
                    checkRB_Address += 1;
                }

                #endregion


            }

            // Run Last
            if (dvwConRBI.Count > 0 && preConnectRBInfo >= 0)
            {
                // Flushes the last open unit; unlike the in-loop flush, its nozzle scan runs to
                // the end of the view.
                RB_ModelName = GetModelName(dvwConRBI[preConnectRBInfo], dvwOrgIndr, dvwRBUnit, curr_C_Capa_total, con_Brand, checkIndrNos);
                RB_Item = (checkRBInfoOld == 0) ? "RB UNIT Single" : string.Format("RB UNIT Multi({0})", (checkRBInfoOld - 1) * 4);

                adrs3 = SetAddressSetting(pDataTableAddress, checkVRF_Index, dvwConRBI[preConnectRBInfo], dvwVRF_Node[0], checkRB_GroupNo, checkRB_Address);
                if (adrs3 != "")
                {
                    SetDataTableAddress(pDataTableAddress, checkVRF_Index, RB_Item, RB_ModelName, dvwConRBI[preConnectRBInfo], checkRBInfoOld, dvwVRF_Node[0], adrs3);

                    checkRB_Address += 1;
                    Int32 preNozzleNo = -1;
                    Int32 nozzleNo = -1;
                    if (preConnectRBInfo >= 0) nozzleNo = Convert.ToInt32(dvwConRBI[preConnectRBInfo]["NozzleNo"]);

                    Int32 beginRB = preConnectRBInfo < 0 ? 0 : preConnectRBInfo;
                    for (int j = beginRB; j < dvwConRBI.Count; j++)
                    {
                        Int32 preNozzleNo2 = Convert.ToInt32(dvwConRBI[j]["NozzleNo"]);

                        preNozzleNo = nozzleNo;
                        nozzleNo = preNozzleNo2;
                        if (preNozzleNo2 != preNozzleNo)
                        {
                            RB_ModelName = "";
                            RB_Item = "";

                            adrs3 = SetAddressSetting(pDataTableAddress, checkVRF_Index, dvwConRBI[j], dvwVRF_Node[0], checkRB_GroupNo, checkRB_Address);
                            if (adrs3 == "") break;

                            SetDataTableAddress(pDataTableAddress, checkVRF_Index, RB_Item, RB_ModelName, dvwConRBI[j], checkRBInfoOld, dvwVRF_Node[0], adrs3);

                            checkRB_Address += 1;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Builds the class 3 key VRF-series-outdoor-node-group-address-nozzle, e.g.
        /// '3-1-V2-2-1-5-0-1', and returns an empty string when that key is already in the table.
        /// </summary>
        private string SetAddressSetting(DataTable pDataTableAddress, int iVRF_Index, DataRowView dView_ConnectRBInfoRow, DataRowView dView_VRF_NodeRow, int iRB_GroupNo, int iRB_Address)
        {
            string _adrs3 = (3.ToString() + "-" + iVRF_Index.ToString() + "-" + dView_ConnectRBInfoRow["Series"].ToString() + "-" +
                        dView_ConnectRBInfoRow["Outdr_Index"].ToString() + "-" + dView_VRF_NodeRow["Node_Index"].ToString() + "-" + iRB_GroupNo.ToString() + "-" + iRB_Address.ToString())
                        + "-" + dView_ConnectRBInfoRow["NozzleNo"].ToString();

            if (pDataTableAddress.Select(string.Format("AdrsKey = '{0}'", _adrs3)).Length != 0) return "";

            return _adrs3;
        }

        /// <summary>
        /// Appends one RB row; ModelNo holds the unit's RBInfo and OutIn_Index its connect order.
        /// </summary>
        private void SetDataTableAddress(DataTable pDataTableAddress, int iVRF_Index, string sItem, string sModel, DataRowView dView_ConnectRBInfoRow, int iRBInfoOld, DataRowView dView_VRF_NodeRow, string sAddressKeyAdd)
        {
            DataRow drNew = pDataTableAddress.NewRow();

            drNew["VRF_System"] = iVRF_Index;
            drNew["Item"] = sItem;
            drNew["Name"] = "";
            drNew["Model"] = sModel;
            drNew["Outdoor_M_S"] = "";
            drNew["Floor"] = "";
            drNew["Room"] = "";
            drNew["OutIn_Index"] = Convert.ToInt32(dView_ConnectRBInfoRow["CnectOrder"]);
            drNew["ModelNo"] = iRBInfoOld;
            drNew["FloorIndex"] = Int32.MaxValue;
            drNew["RoomIndex"] = Int32.MaxValue;
            drNew["Comment"] = "";

            drNew["Series"] = dView_ConnectRBInfoRow["Series"].ToString();
            drNew["SortKey"] = (iVRF_Index * 10000000 + Convert.ToInt32(dView_VRF_NodeRow["Node_Index"]) * 10000 + (pDataTableAddress.Rows.Count)).ToString("D10");
            drNew["AdrsKey"] = sAddressKeyAdd;
            drNew["ExceptFlag"] = 0;
            drNew["HiddenFlag"] = 0;
            drNew["ChangeFlag"] = 0;
            pDataTableAddress.Rows.Add(drNew);
        }

        /// <summary>
        /// C_Capa of the lowest-index indoor unit at this connection; 0 when the indoor unit or its
        /// spec is missing. It changes the filter and sort of both views it is given.
        /// </summary>
        private double GetC_Capa(DataRowView connectRBInfoRow, DataView dView_D_Indoor, DataView dView_M_Indoor)
        {
            int connectOrder = Convert.ToInt32(connectRBInfoRow["CnectOrder"]);
            int outdr_Index = Convert.ToInt32(connectRBInfoRow["Outdr_Index"]);

            dView_D_Indoor.RowFilter = string.Format("Series={0} AND CnectOrder={1} AND Outdr_Index={2}", Utils.StringAdd(connectRBInfoRow["Series"].ToString()), connectOrder, outdr_Index);
            dView_D_Indoor.Sort = "INDR_Index";

            if (dView_D_Indoor.Count == 0) return 0;

            int indr_Model = Convert.ToInt32(dView_D_Indoor[0]["INDR_Model"]);
            dView_M_Indoor.RowFilter = string.Format("INDR_Model={0}", indr_Model);
            dView_M_Indoor.Sort = "INDR_Model";

            if (dView_M_Indoor.Count == 0) return 0;

            return Convert.ToDouble(dView_M_Indoor[0]["C_Capa"]);
        }

        /// <summary>
        /// Picks the smallest Max_Capa RB unit of the outdoor type and nozzle count that takes the
        /// total capacity and indoor count. Nozzles: RBInfo 0 gives 1, otherwise (RBInfo − 1) × 4.
        /// A non-zero brand returns RB_Model_G, otherwise RB_Model_F; empty when nothing fits.
        /// </summary>
        private string GetModelName(DataRowView connectRBInfoRow, DataView dView_D_Outdoor, DataView dView_M_RBUnit, double dC_Capa_total, int iBrand, int iIndrNos)
        {
            int outDR_Index = Convert.ToInt32(connectRBInfoRow["Outdr_Index"]);
            dView_D_Outdoor.RowFilter = string.Format("Series={0} AND Outdr_Index={1}", Utils.StringAdd(connectRBInfoRow["Series"].ToString()), outDR_Index);
            if (dView_D_Outdoor.Count == 0) return "";

            int RBInfo_No = Convert.ToInt32(connectRBInfoRow["RBInfo"]);
            int RB_Nozzle = RBInfo_No == 0 ? 1 : (RBInfo_No - 1) * 4;

            string sC_Capa_total = Utils.ConvertDecimalSeparator(dC_Capa_total);
            dView_M_RBUnit.RowFilter = string.Format("Series={0} AND Outdr_Type={1} AND {2} <= Max_Capa AND NozzleNos={3} AND {4} <= Max_IndrNos", Utils.StringAdd(connectRBInfoRow["Series"].ToString()), dView_D_Outdoor[0]["Outdr_Type"], sC_Capa_total, RB_Nozzle, iIndrNos);
            dView_M_RBUnit.Sort = "Max_Capa";

            if (dView_M_RBUnit.Count == 0) return "";
            return iBrand != 0 ? dView_M_RBUnit[0]["RB_Model_G"].ToString() : dView_M_RBUnit[0]["RB_Model_F"].ToString();
        }

        /// <summary>
        /// Adds class 5 controller rows. Displayed controllers map each ID to its PatternNo; Lon
        /// converters are added first, then every VRF controller with a known ID and a new key.
        /// Pattern 3 adds a group-RC master row once per master key plus the member row; other
        /// patterns add one row, with ExceptFlag 1 unless the pattern is 2.
        /// </summary>
        public void getControllerEtc(DataTable pDataTableAddress)
        {
            Int32 checkVRF_Index = 0;
            string adrs5 = "";
            Dictionary<String, int> dict_PatternNo = new Dictionary<String, int>();

            DataRow drNew;
            DataView dvController = new DataView(STC_GLB.mgo_Dba.Get_VRF_Controller_Etc(0));
            dvController.RowFilter = "DispOrder > 0";

            // Without any displayed controller, Lon converter rows are not added either.
            if (dvController.Count == 0) return;

            dict_PatternNo.Clear();

            for (int i = 0; i < dvController.Count; i++)
            {
                dict_PatternNo.Add(dvController[i]["CntrllrID"].ToString(), Convert.ToInt32(dvController[i]["PatternNo"]));
            }

            add_LonConvertor(pDataTableAddress);

            DataView dv = new DataView(STC_GLB.mgo_Dba.Get_VRF_Controller(""));
            for (int i = 0; i < dv.Count; i++)
            {
                checkVRF_Index = Convert.ToInt32(dv[i]["VRF_Index"]);
                adrs5 = "5" + "-" + dv[i]["VRF_Index"].ToString() + "-" + Utils._Series + "-" +
                             dv[i]["ControllerNo"].ToString() + "-" + dv[i]["ControllerID"].ToString() + "-" + dv[i]["ControllerX"].ToString() + "-" + dv[i]["CtrlX_Sub"].ToString();

                if (pDataTableAddress.Select(string.Format("AdrsKey = '{0}'", adrs5)).Length == 0)
                {
                    if (dict_PatternNo.ContainsKey(dv[i]["ControllerID"].ToString()))
                    {
                        int srcPatNo = dict_PatternNo[dv[i]["ControllerID"].ToString()];
                        if (srcPatNo != 3)
                        {
                            drNew = pDataTableAddress.NewRow();

                            drNew["VRF_System"] = checkVRF_Index;
                            drNew["Item"] = dv[i]["ControllerName"].ToString();
                            drNew["Name"] = dv[i]["Prefix"].ToString() + dv[i]["ControllerX"].ToString();
                            drNew["Model"] = dv[i]["CtrlName"].ToString();
                            drNew["Outdoor_M_S"] = "";
                            drNew["Floor"] = "";
                            drNew["Room"] = "";
                            drNew["OutIn_Index"] = Convert.ToInt32(dv[i]["ControllerID"]);
                            drNew["ModelNo"] = Convert.ToInt32(dv[i]["ControllerID"]);
                            drNew["FloorIndex"] = Int32.MaxValue;
                            drNew["RoomIndex"] = Int32.MaxValue;
                            drNew["Comment"] = dv[i]["Comment"].ToString();
                            drNew["Series"] = dv[i]["Series"].ToString();
                            // Controller rows sort after node rows: VRF index × 10,000,000 +
                            // 9,900,000 + row count, e.g. VRF 1 with 40 rows gives '0019900040'.
                            drNew["SortKey"] = (checkVRF_Index * 10000000 + 9900000 + pDataTableAddress.Rows.Count).ToString("D10");
                            drNew["AdrsKey"] = adrs5;
                            drNew["ExceptFlag"] = (srcPatNo == 2) ? 0 : 1;
                            drNew["HiddenFlag"] = 0;
                            drNew["ChangeFlag"] = 0;
                            pDataTableAddress.Rows.Add(drNew);
                        }
                        else
                        {
                            // Group RC Master
                            string adrs5A = adrs5.Remove(adrs5.Length - 1) + "0";
                            // The master key is the member key with its last character replaced by
                            // 0, so members with the same ControllerX share one master row.
                            if (pDataTableAddress.Select(string.Format("AdrsKey = '{0}'", adrs5A)).Length == 0)
                            {
                                drNew = pDataTableAddress.NewRow();

                                drNew["VRF_System"] = checkVRF_Index;
                                drNew["Item"] = "NetworkConvertor(Group RC)";
                                drNew["Name"] = dv[i]["Prefix"].ToString() + dv[i]["ControllerX"].ToString();
                                drNew["Model"] = dv[i]["CtrlName"].ToString();
                                drNew["Outdoor_M_S"] = "";
                                drNew["Floor"] = "";
                                drNew["Room"] = "";
                                drNew["OutIn_Index"] = Convert.ToInt32(dv[i]["ControllerID"]);
                                drNew["ModelNo"] = Convert.ToInt32(dv[i]["ControllerID"]);
                                drNew["FloorIndex"] = Int32.MaxValue;
                                drNew["RoomIndex"] = Int32.MaxValue;
                                drNew["Comment"] = dv[i]["Comment"].ToString();
                                drNew["Series"] = dv[i]["Series"].ToString();
                                drNew["SortKey"] = (checkVRF_Index * 10000000 + 9900000 + pDataTableAddress.Rows.Count).ToString("D10");
                                drNew["AdrsKey"] = adrs5A;
                                drNew["ExceptFlag"] = 0;
                                drNew["HiddenFlag"] = 0;
                                drNew["ChangeFlag"] = 0;
                                pDataTableAddress.Rows.Add(drNew);
                            }

                            drNew = pDataTableAddress.NewRow();

                            drNew["VRF_System"] = checkVRF_Index;
                            drNew["Item"] = dv[i]["ControllerName"].ToString();
                            drNew["Name"] = dv[i]["Prefix"].ToString() + dv[i]["ControllerX"].ToString() + "-" + dv[i]["CtrlX_Sub"].ToString();
                            drNew["Model"] = dv[i]["CtrlName2"].ToString();
                            drNew["Outdoor_M_S"] = "";
                            drNew["Floor"] = "";
                            drNew["Room"] = "";
                            drNew["OutIn_Index"] = Convert.ToInt32(dv[i]["ControllerID"]);
                            drNew["ModelNo"] = Convert.ToInt32(dv[i]["ControllerID"]);
                            drNew["FloorIndex"] = Int32.MaxValue;
                            drNew["RoomIndex"] = Int32.MaxValue;
                            drNew["Comment"] = dv[i]["Comment"].ToString();
                            drNew["Series"] = dv[i]["Series"].ToString();
                            drNew["SortKey"] = (checkVRF_Index * 10000000 + 9900000 + pDataTableAddress.Rows.Count).ToString("D10");
                            drNew["AdrsKey"] = adrs5;
                            drNew["ExceptFlag"] = 0;
                            drNew["HiddenFlag"] = 0;
                            drNew["ChangeFlag"] = 0;
                            pDataTableAddress.Rows.Add(drNew);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds one class 5 row per VRF system with VRF_Status 0 and Lon above 0, keyed
        /// '5-VRF-series-0-0-0-0'. Item and brand-specific model come from the controller message
        /// row with Msg_No 389 when present; the name is the Dev_Index 9 prefix from preferences
        /// plus the VRF index, or 'Lon' plus the index.
        /// </summary>
        private void add_LonConvertor(DataTable pDataTableAddress)
        {
            Int32 checkVRF_Index = 0;
            string adrs5 = "";

            DataRow drNew;

            DataView dView_Msg = new DataView(STC_GLB.mgo_Dba.Get_ControllerMS(""));
            DataView dView_Pref = new DataView(STC_GLB.mgo_Dba.get_M_PrefereceData(""));
            DataView dView_VRF_System = new DataView(STC_GLB.mgo_Dba.get_VRF_SystemData(""));
            dView_VRF_System.RowFilter = "VRF_Status = " + 0.ToString() + " AND Lon > 0";
            dView_VRF_System.Sort = "VRF_Index";
            for (Int32 i = 0; i < dView_VRF_System.Count; i++)
            {
                // Lon Net_Convertor
                if (checkVRF_Index != Convert.ToInt32(dView_VRF_System[i]["VRF_Index"]))
                {
                    checkVRF_Index = Convert.ToInt32(dView_VRF_System[i]["VRF_Index"]);

                    adrs5 = "5" + "-" + dView_VRF_System[i]["VRF_Index"].ToString() + "-" + Utils._Series + "-0-0-0-0";

                    drNew = pDataTableAddress.NewRow();

                    drNew["VRF_System"] = checkVRF_Index;
                    drNew["Item"] = "";
                    drNew["Model"] = "";

                    dView_Msg.RowFilter = "Msg_No = 389";
                    if (dView_Msg.Count > 0)
                    {
                        drNew["Item"] = dView_Msg[0]["Message"].ToString();
                        int brand_Mode = System.Convert.ToInt32(Utils._dtPrefernce.Rows[0]["Brand"]);
                        drNew["Model"] = brand_Mode == 0 ? dView_Msg[0]["CtrName_F"].ToString() : dView_Msg[0]["CtrName_G"].ToString();
                    }

                    dView_Pref.RowFilter = "Dev_Index = " + 9.ToString();
                    drNew["Name"] = dView_Pref.Count > 0 ? string.Format("{0}{1}", dView_Pref[0]["Dev_Prefix"].ToString(), checkVRF_Index) : string.Format("Lon{0}", checkVRF_Index);

                    drNew["Outdoor_M_S"] = "";
                    drNew["Floor"] = "";
                    drNew["Room"] = "";
                    drNew["OutIn_Index"] = 0;
                    drNew["ModelNo"] = 0;
                    drNew["FloorIndex"] = Int32.MaxValue;
                    drNew["RoomIndex"] = Int32.MaxValue;
                    drNew["Comment"] = "";
                    drNew["Series"] = dView_VRF_System[i]["Series"].ToString();
                    drNew["SortKey"] = (checkVRF_Index * 10000000 + 9900000 + pDataTableAddress.Rows.Count).ToString("D10");
                    drNew["AdrsKey"] = adrs5;
                    drNew["ExceptFlag"] = 0;
                    drNew["HiddenFlag"] = 0;
                    drNew["ChangeFlag"] = 0;
                    pDataTableAddress.Rows.Add(drNew);
                }
            }
        }

        /// <summary>
        /// Adds class 6 rows for named signal amps that have a segment and SA_Status 0. An amp is
        /// skipped only when RefNo 6 is 1, RefNo 9 is 0 and SA_Divide is 0. Keys store the segment
        /// minus one, e.g. segment 1 becomes 0.
        /// </summary>
        public void getSignalAmp(DataTable pDataTableAddress)
        {
            Int32 checkVRF_Index = 0;
            string adrs6 = "";

            DataRow drNew;

            DataView dViewRef = new DataView(STC_GLB.mgo_Dba.SEL_D_VRF_Reference());

            dViewRef.RowFilter = "RefNo = " + 6.ToString();
            Int32 useHR = System.DBNull.Value.Equals(dViewRef[0]["RefValue"]) ? 0 : Convert.ToInt32(dViewRef[0]["RefValue"]);

            dViewRef.RowFilter = "RefNo = " + 9.ToString();
            Int32 stdDevice = System.DBNull.Value.Equals(dViewRef[0]["RefValue"]) ? 0 : Convert.ToInt32(dViewRef[0]["RefValue"]);

            DataView dView_SignalAmp = new DataView(STC_GLB.mgo_Dba.Get_VRF_SignalAmp(""));
            dView_SignalAmp.RowFilter = "SA_Uname <> ''";
            for (Int32 i = 0; i < dView_SignalAmp.Count; i++)
            {
                if (!System.DBNull.Value.Equals(dView_SignalAmp[i]["SA_Segment"]))
                {
                    if (Convert.ToInt32(dView_SignalAmp[i]["SA_Status"]) == 0)
                    {
                        if ((useHR != 1) || (stdDevice != 0) || (Convert.ToInt32(dView_SignalAmp[i]["SA_Divide"]) != 0))
                        {
                            checkVRF_Index = Convert.ToInt32(dView_SignalAmp[i]["VRF_Index"]);

                            adrs6 = "6" + "-" + dView_SignalAmp[i]["VRF_Index"].ToString() + "-" + Utils._Series + "-" +
                                     (Convert.ToInt32(dView_SignalAmp[i]["SA_Segment"]) - 1).ToString() + "-" + dView_SignalAmp[i]["CntrllrID"].ToString()
                                    + "-" + dView_SignalAmp[i]["SA_Divide"].ToString() + "-" + dView_SignalAmp[i]["SA_Type"].ToString();

                            if (pDataTableAddress.Select(string.Format("AdrsKey = '{0}'", adrs6)).Length == 0)
                            {
                                drNew = pDataTableAddress.NewRow();

                                drNew["VRF_System"] = checkVRF_Index;
                                drNew["Item"] = "Signal Amp";
                                drNew["Name"] = dView_SignalAmp[i]["SA_Uname"].ToString();
                                drNew["Model"] = dView_SignalAmp[i]["CtrName"].ToString();
                                drNew["Outdoor_M_S"] = "";
                                drNew["Floor"] = "";
                                drNew["Room"] = "";
                                drNew["OutIn_Index"] = Convert.ToInt32(dView_SignalAmp[i]["CntrllrID"]);
                                drNew["ModelNo"] = Convert.ToInt32(dView_SignalAmp[i]["CntrllrID"]);
                                drNew["FloorIndex"] = Int32.MaxValue;
                                drNew["RoomIndex"] = Int32.MaxValue;
                                drNew["Comment"] = "";
                                drNew["Series"] = dView_SignalAmp[i]["Series"].ToString();
                                drNew["SortKey"] = (checkVRF_Index * 10000000 + 9900000 + pDataTableAddress.Rows.Count).ToString("D10");
                                drNew["AdrsKey"] = adrs6;
                                drNew["ExceptFlag"] = 0;
                                drNew["HiddenFlag"] = 0;
                                drNew["ChangeFlag"] = 0;
                                pDataTableAddress.Rows.Add(drNew);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For rows with an outdoor number, replaces IndoorModel with CUnt_Model when the D_Indoor
        /// row is an air handling unit; rows whose indoor unit is not found stay as they are.
        /// </summary>
        public void check_IndoorModel(DataTable dTbl_VRF_OutIn, DataView dView_IndoorTable)
        {
            for (int i = 0; i < dTbl_VRF_OutIn.Rows.Count; i++)
            {
                if (Convert.ToInt32(dTbl_VRF_OutIn.Rows[i]["O_No"]) != 0)
                {
                    string wSeries = dTbl_VRF_OutIn.Rows[i]["Series"].ToString();
                    int wIndex = Convert.ToInt32(dTbl_VRF_OutIn.Rows[i]["I_No"]);

                    dView_IndoorTable.RowFilter = string.Format("Series={0} AND INDR_Index={1}", Utils.StringAdd(wSeries), wIndex);
                    if (dView_IndoorTable.Count == 0) continue;

                    if (IsAirHandlingUnit(dView_IndoorTable[0]))
                    {
                        dTbl_VRF_OutIn.Rows[i]["IndoorModel"] = dView_IndoorTable[0]["CUnt_Model"].ToString();
                    }

                }
            }
        }

        /// <summary>
        /// AirHandling Unit
        /// D_Indoor Connectorder출력명 변경
        /// </summary>
        public bool IsAirHandlingUnit(DataRowView dRow_D_Indoor)
        {
            // INDR_Type 30005 is the only type treated as an air handling unit.
            if (Convert.ToInt32(dRow_D_Indoor["INDR_Type"]) != 30005)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Hides converter rows (O_No 0) and keeps rows with Level_H 2 only when checkNetworkIndoor
        /// passes, prefixing their Outdoor with the name of the last converter row seen. It depends
        /// on each converter row preceding its level-2 rows in view order, and it sets the view's
        /// RowFilter to del_Flag=0, so that column must exist.
        /// </summary>
        public DataView merge_NetworkConvertor(DataView pdtView_OutIn, DataView dView_D_Network, DataView dView_D_NwDetail)
        {
            string outDR_Name = "";

            for (Int32 i = 0; i < pdtView_OutIn.Count; i++)
            {
                pdtView_OutIn[i]["del_Flag"] = 0;

                if (Convert.ToInt32(pdtView_OutIn[i]["O_No"]) == 0)
                {
                    int _NetConvIdx = Convert.ToInt32(pdtView_OutIn[i]["NetConv_Index"]);

                    //Save Network Name
                    outDR_Name = pdtView_OutIn[i]["Outdoor"].ToString();
                    string convertorName = pdtView_OutIn[i]["Convertor_Name"].ToString();

                    //Tag Delete Data
                    pdtView_OutIn[i]["del_Flag"] = 1;
                }

                if (Convert.ToInt32(pdtView_OutIn[i]["Level_H"]) == 2)
                {
                    if (!STC_GLB.mgo_Dba.checkNetworkIndoor(dView_D_Network, dView_D_NwDetail, pdtView_OutIn[i]))
                    {
                        pdtView_OutIn[i]["del_Flag"] = 1;
                    }
                    else
                    {
                        pdtView_OutIn[i]["Outdoor"] = outDR_Name + "-" + pdtView_OutIn[i]["Outdoor"];
                    }
                }
            }

            pdtView_OutIn.RowFilter = "del_Flag=0";

            return pdtView_OutIn;
        }

        /// <summary>
        /// Numbers rows in SortKey order from their key fields. Counters restart per VRF index: the
        /// SA counter at -1, the amp counter at 0 and countODU_AllNo at 24. Each outdoor main
        /// component and each converter advance the SA counter; indoor, RB and controller counters
        /// restart at each outdoor row. Rows with ExceptFlag 1 get '-'. Only the first row of each
        /// key receives an address.
        /// </summary>
        public void AssignAddressALL(DataView dView_Address, Dictionary<string, string> dictAddress)
        {
            string address = "";
            string strScrKey = "";
            Int32 scr_Class = 0;

            Int32 scr_VRF_Index = 0;
            Int32 scr_Node_No = 0;

            Int32 countIDU_CtrlNo = 0;
            Int32 countIDU_RcAddress = 0;
            Int32 countCTL_AllNo = 0;
            Int32 countSA_AllNo = 0;
            Int32 countSA_AmpNo = 0;
            Int32 countODU_AllNo = 0;

            dView_Address.Sort = "SortKey";
            dictAddress.Clear();
            for (Int32 i = 0; i < dView_Address.Count; i++)
            {
                strScrKey = dView_Address[i]["AdrsKey"].ToString();

                string[] aArr = strScrKey.Split('-');

                scr_Class = Convert.ToInt32(aArr[0]);
                // Find Same Index
                if (scr_Node_No != Convert.ToInt32(aArr[1]))
                {
                    // aArr[1] is the VRF index in every key built by the getters above.
                    countSA_AllNo = -1;
                    countSA_AmpNo = 0;
                    countODU_AllNo = 24;
                }
                scr_Node_No = Convert.ToInt32(aArr[1]);

                if (Convert.ToInt32(dView_Address[i]["ExceptFlag"]) == 1)
                {
                    scr_Class = -1;
                    address = "-";
                }

                switch (scr_Class)
                {
                    case 1:
                        {
                            // Outdoor
                            if (Convert.ToInt32(aArr[5]) == 0)
                            {
                                // Only component 0 opens a new SA number, so all components of one
                                // outdoor unit share it.
                                countSA_AllNo += 1;
                            }

                            // Examples with SA number 0: a single component gives '00-0-0-1'; two
                            // components give '00-0-1-2' and then '00-1-0-2'.
                            address = countSA_AllNo.ToString("00") + "-" +
                                Convert.ToInt32(aArr[5]).ToString() + "-";
                            if (Convert.ToInt32(aArr[5]) == 0)
                            {
                                address += (Convert.ToInt32(aArr[6]) - 1).ToString() + "-" + Convert.ToInt32(aArr[6]).ToString();
                            }
                            else
                            {
                                address += "0-" + Convert.ToInt32(aArr[6]).ToString();
                            }

                            // A new outdoor unit restarts indoor and RB numbering and the
                            // controller counter.
                            countIDU_CtrlNo = countIDU_RcAddress = 0;
                            countCTL_AllNo = -1;
                            break;
                        }
                    case 2:
                        {
                            // Indoor
                            if (Convert.ToInt32(aArr[6]) == 0)
                            {
                                // Indoor: SA number, two-digit indoor count and RC group member
                                // number, e.g. '00-02-0' for the third indoor unit without a
                                // group.
                                address = countSA_AllNo.ToString("00") + "-" + countIDU_CtrlNo.ToString("00") + "-" + "0";
                            }
                            else
                            {
                                address = countSA_AllNo.ToString("00") + "-" + countIDU_CtrlNo.ToString("00") + "-" + aArr[6];
                            }
                            countIDU_CtrlNo += 1;

                            break;
                        }
                    case 3:
                        {
                            // RB Unit
                            address = countSA_AllNo.ToString("00") + "-" + countIDU_RcAddress.ToString("00");

                            // RB units use their own counter under the same SA number, e.g.
                            // '00-00' and then '00-01'.
                            countIDU_RcAddress += 1;
                            break;
                        }
                    case 4:
                        {
                            // Network Convertor
                            countSA_AllNo += 1;
                            // A converter takes a new SA number on its own, e.g. '01'.
                            address = countSA_AllNo.ToString("00");
                            break;
                        }
                    case 5:
                        {
                            // Controller
                            if (scr_VRF_Index != Convert.ToInt32(aArr[1]))
                            {
                                scr_VRF_Index = Convert.ToInt32(aArr[1]);
                                countCTL_AllNo = -1;
                            }

                            // Sub 0 takes the next two-digit controller number; a sub n row reuses
                            // the current number with n − 1, e.g. '03-00' for sub 1.
                            if (Convert.ToInt32(aArr[6]) == 0)
                            {
                                countCTL_AllNo += 1;

                                address = countCTL_AllNo.ToString("00");
                            }
                            else
                            {
                                address = countCTL_AllNo.ToString("00") + "-" + (Convert.ToInt32(aArr[6]) - 1).ToString("00");
                            }
                            break;
                        }
                    case 6:
                        {
                            // Signal Amp
                            if (Convert.ToInt32(aArr[6]) != 3)
                            {
                                // Type other than 3, or type 3 with a non-zero divide, uses the
                                // amp counter; type 3 with divide 0 uses countODU_AllNo, whose
                                // first value is 25.
                                countSA_AmpNo += 1;
                                address = countSA_AmpNo.ToString("00");
                            }
                            else if (Convert.ToInt32(aArr[5]) == 0)
                            {
                                countODU_AllNo += 1;
                                address = countODU_AllNo.ToString("00");
                            }
                            else
                            {
                                countSA_AmpNo += 1;
                                address = countSA_AmpNo.ToString("00");
                            }
                            break;
                        }
                }

                // Dictionary Add Address
                if (!dictAddress.ContainsKey(strScrKey))
                {
                    // The first row of a key wins; later rows with the same key keep their Address
                    // unchanged.
                    dictAddress.Add(strScrKey, address);
                    dView_Address[i]["Address"] = address;
                }
            }
        }

        /// <summary>
        /// Writes one D_VRF_Address row per map entry with a non-empty address. Key parts give
        /// Class, VRF_Index and OutdoorIndex; for class 5 and 6 keys that last part holds the
        /// controller number or segment value. The address splits into up to four parts, and
        /// descriptive columns come from the row with the same key. Nothing is written when no
        /// entry qualifies.
        /// </summary>
        public void update_D_VRF_Address(DataView pDataViewAddress, Dictionary<string, string> pDictAddress)
        {
            DataTable dtTable = new DataTable("D_VRF_Address");
            DataColumn column;
            DataRow drRow;

            String[,] wColumns = new String[,]
                           {
                               {"AddressKey" , "System.String" },
                               {"Class" , "System.Int32" },
                               {"VRF_Index" , "System.Int32" },
                               {"OutdoorIndex" , "System.Int32" },
                               {"OutIn_Index" , "System.Int32" },
                               {"Address1" , "System.String" },
                               {"Address2" , "System.String" },
                               {"Address3" , "System.String" },
                               {"Address4" , "System.String" },
                               {"Series" , "System.String" },
                               {"Item" , "System.String" },
                               {"Name" , "System.String" },
                               {"ModelNo" , "System.Int32" },
                               {"Model" , "System.String" },
                               {"OutdoorMS" , "System.String" }
                           };

            for (Int32 i = 0; i < wColumns.GetLength(0); i++)
            {
                column = new DataColumn();
                column.ColumnName = wColumns[i, 0];
                column.DataType = System.Type.GetType(wColumns[i, 1]);
                dtTable.Columns.Add(column);
            }

            // Find below searches the sort column, so AdrsKey must be the sort.
            pDataViewAddress.Sort = "AdrsKey";

            foreach (KeyValuePair<string, string> item in pDictAddress)
            {
                if (item.Value != "") // Skip Address
                {
                    string[] adK = item.Key.Split('-');
                    string[] adV = item.Value.Split('-');

                    drRow = dtTable.NewRow();
                    drRow["AddressKey"] = item.Key;
                    drRow["Class"] = Convert.ToInt32(adK[0]);
                    drRow["VRF_Index"] = Convert.ToInt32(adK[1]);
                    drRow["OutdoorIndex"] = Convert.ToInt32(adK[3]);
                    // Example: '00-02-0' fills Address1 '00', Address2 '02', Address3 '0' and
                    // leaves Address4 empty.
                    drRow["Address1"] = adV.Length == 0 ? "" : adV[0];
                    drRow["Address2"] = adV.Length > 1 ? adV[1] : "";
                    drRow["Address3"] = adV.Length > 2 ? adV[2] : "";
                    drRow["Address4"] = adV.Length > 3 ? adV[3] : "";

                    int i = pDataViewAddress.Find(item.Key);
                    // A key with no matching address row still gets a row, with blank descriptions
                    // and zero indexes.
                    if (i == -1)
                    {
                        drRow["Series"] = "";
                        drRow["Item"] = "";
                        drRow["Name"] = "";
                        drRow["OutIn_Index"] = 0;
                        drRow["ModelNo"] = 0;
                        drRow["Model"] = "";
                        drRow["OutdoorMS"] = "";
                    }
                    else
                    {
                        drRow["Series"] = pDataViewAddress[i]["Series"].ToString();
                        drRow["Item"] = pDataViewAddress[i]["Item"].ToString();
                        drRow["Name"] = pDataViewAddress[i]["Name"].ToString();
                        drRow["OutIn_Index"] = Convert.ToInt32(pDataViewAddress[i]["OutIn_Index"]);
                        drRow["ModelNo"] = Convert.ToInt32(pDataViewAddress[i]["ModelNo"]);
                        drRow["Model"] = pDataViewAddress[i]["Model"].ToString();
                        drRow["OutdoorMS"] = pDataViewAddress[i]["Outdoor_M_S"].ToString();
                    }

                    dtTable.Rows.Add(drRow);
                }
            }

            if (dtTable.Rows.Count > 0)
            {
                DataView dTbl_Address = new DataView(dtTable);
                STC_GLB.mgo_Dba.DEL_INS_D_VRF_Address(dTbl_Address);
            }
        }

        /// <summary>
        /// Restores stored addresses onto the built rows and sets ChangeFlag where the layout
        /// moved. An exact key match rebuilds the stored address; outdoor, indoor and RB addresses
        /// must have 4, 3 and 2 parts or become empty. With no match, indoor and RB rows are looked
        /// up by OutIn_Index under the same VRF and outdoor, and key fields 1, 3 and 4 are recorded
        /// so the matching outdoor row is flagged in a second pass.
        /// </summary>
        public void read_D_VRF_Address(DataTable pDataTableAddress)
        {
            Dictionary<String, int> dictAdrs = new Dictionary<String, int>();

            DataView dView_Address = new DataView(STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_VRF_Address", "AddressKey", ""));
            dView_Address.Sort = "AddressKey";

            dictAdrs.Clear();
            for (Int32 i = 0; i < pDataTableAddress.Rows.Count; i++)
            {
                if (Convert.ToInt32(pDataTableAddress.Rows[i]["ExceptFlag"]) == 1)
                {
                    pDataTableAddress.Rows[i]["Address"] = "-";
                }
                else
                {
                    pDataTableAddress.Rows[i]["ChangeFlag"] = 0;
                    string eKey = pDataTableAddress.Rows[i]["AdrsKey"].ToString();
                    string[] srcKey = eKey.Split('-');

                    int c1 = Convert.ToInt32(srcKey[0]);
                    int c2 = Convert.ToInt32(srcKey[1]);
                    int c3 = Convert.ToInt32(srcKey[3]);
                    string addressV = string.Empty;

                    // Same Data
                    int wFindRow = dView_Address.Find(eKey);
                    // Parts are joined until the first empty one, so '00', '01', '', '' give
                    // '00-01'.
                    if (wFindRow >= 0)
                    {
                        addressV = dView_Address[wFindRow]["Address1"].ToString();
                        if (dView_Address[wFindRow]["Address2"].ToString() != "")
                        {
                            addressV += "-" + dView_Address[wFindRow]["Address2"].ToString();
                            if (dView_Address[wFindRow]["Address3"].ToString() != "")
                            {
                                addressV += "-" + dView_Address[wFindRow]["Address3"].ToString();
                                if (dView_Address[wFindRow]["Address4"].ToString() != "")
                                {
                                    addressV += "-" + dView_Address[wFindRow]["Address4"].ToString();
                                }
                            }
                        }

                        if (c1 == 1)
                        {
                            if (!CheckAddress(addressV, 4)) addressV = ""; // Address Format Check

                            if (Convert.ToInt32(pDataTableAddress.Rows[i]["ModelNo"]) != Convert.ToInt32(dView_Address[wFindRow]["ModelNo"]))
                            {
                                pDataTableAddress.Rows[i]["ChangeFlag"] = 1;
                            }
                        }

                        if (c1 == 2)
                        {
                            if (!CheckAddress(addressV, 3)) addressV = ""; // Address Format Check

                            // The indoor index under this key changed: the address stored for the
                            // current indoor index is used instead when one exists, and the row is
                            // flagged.
                            if (Convert.ToInt32(pDataTableAddress.Rows[i]["OutIn_Index"]) != Convert.ToInt32(dView_Address[wFindRow]["OutIn_Index"]))
                            {
                                dView_Address.RowFilter = string.Format("Class={0} AND VRF_Index={1} AND OutdoorIndex={2} AND OutIn_Index={3}", 2, c2, c3,
                                                        Convert.ToInt32(pDataTableAddress.Rows[i]["OutIn_Index"]));
                                if (dView_Address.Count > 0)
                                {
                                    addressV = string.Concat(dView_Address[0]["Address1"], "-", dView_Address[0]["Address2"], "-", dView_Address[0]["Address3"]);
                                    pDataTableAddress.Rows[i]["ChangeFlag"] = 1;
                                }

                                dView_Address.RowFilter = string.Empty;
                            }
                        }

                        if (c1 == 3)
                        {
                            if (!CheckAddress(addressV, 2)) addressV = ""; // Address Format Check

                            if (Convert.ToInt32(pDataTableAddress.Rows[i]["OutIn_Index"]) != Convert.ToInt32(dView_Address[wFindRow]["OutIn_Index"]))
                            {
                                dView_Address.RowFilter = string.Format("Class={0} AND VRF_Index={1} AND OutdoorIndex={2} AND OutIn_Index={3}", 3, c2, c3,
                                                        Convert.ToInt32(pDataTableAddress.Rows[i]["OutIn_Index"]));
                                if (dView_Address.Count > 0)
                                {
                                    addressV = dView_Address[0]["Address1"].ToString() + "-" + dView_Address[0]["Address2"].ToString();
                                    pDataTableAddress.Rows[i]["ChangeFlag"] = 1;
                                }

                                dView_Address.RowFilter = string.Empty;
                            }
                        }
                        pDataTableAddress.Rows[i]["Address"] = addressV;
                    }
                    else if ((c1 == 2) || (c1 == 3))
                    {
                        #region Find By Except OutdoorNo(Network Convertor)
                        // Records VRF, outdoor and the fourth key field; for an indoor key
                        // '2-1-V2-2-0-5-0' that is '1-2-0', which equals the outdoor key's
                        // VRF-outdoor-converter fields.
                        string ww = srcKey[1] + "-" + srcKey[3] + "-" + srcKey[4];
                        if (!dictAdrs.ContainsKey(ww))
                        {
                            dictAdrs.Add(ww, i);
                        }

                        if (c1 == 2)
                        {
                            dView_Address.RowFilter = string.Format("Class={0} AND VRF_Index={1} AND OutdoorIndex={2} AND OutIn_Index={3}", 2, c2, c3,
                                                        Convert.ToInt32(pDataTableAddress.Rows[i]["OutIn_Index"]));
                            if (dView_Address.Count > 0)
                            {
                                addressV = dView_Address[0]["Address1"].ToString() + "-" + dView_Address[0]["Address2"].ToString() + "-" + dView_Address[0]["Address3"].ToString();
                                pDataTableAddress.Rows[i]["Address"] = addressV;
                                pDataTableAddress.Rows[i]["ChangeFlag"] = 1;
                            }
                        }
                        else
                        {
                            dView_Address.RowFilter = string.Format("Class={0} AND VRF_Index={1} AND OutdoorIndex={2} AND OutIn_Index={3}", 3, c2, c3,
                                                        Convert.ToInt32(pDataTableAddress.Rows[i]["OutIn_Index"]));
                            if (dView_Address.Count > 0)
                            {
                                addressV = dView_Address[0]["Address1"].ToString() + "-" + dView_Address[0]["Address2"].ToString();
                                pDataTableAddress.Rows[i]["Address"] = addressV;
                                pDataTableAddress.Rows[i]["ChangeFlag"] = 1;
                            }
                        }
                        dView_Address.RowFilter = string.Empty;
                        #endregion
                    }
                }
            }

            // Not Defined SAV 추출
            if (dictAdrs.Count > 0)
            {
                for (Int32 i = 0; i < pDataTableAddress.Rows.Count; i++)
                {
                    if (Convert.ToInt32(pDataTableAddress.Rows[i]["ExceptFlag"]) == 1)
                    {
                        pDataTableAddress.Rows[i]["Address"] = "-";
                    }
                    else
                    {
                        string[] acc = pDataTableAddress.Rows[i]["AdrsKey"].ToString().Split('-');
                        // Outdoor rows whose VRF, outdoor and converter fields match a recorded
                        // entry get ChangeFlag 1.
                        if (Convert.ToInt32(acc[0]) == 1)
                        {
                            string wW = acc[1] + "-" + acc[3] + "-" + acc[4];

                            if (dictAdrs.ContainsKey(wW))
                            {
                                pDataTableAddress.Rows[i]["ChangeFlag"] = 1;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True only for a non-empty address with exactly iElement dash-separated parts; e.g.
        /// '00-01-0' passes for 3 and fails for 2.
        /// </summary>
        public Boolean CheckAddress(string sAddress, int iElement)
        {
            if (sAddress == "")
            {
                return false;
            }

            if (sAddress.Split('-').Length != iElement)
            {
                return false;
            }

            return true;
        }
        #endregion
    }

}
