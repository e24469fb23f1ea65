/*
 * Answers lookup questions about indoor units, outdoor units, controllers, pipes, options and
 * regional settings. It reads spec and project tables through STC_GLB.mgo_Dba and the
 * DataAccessIF_Class helper held in DIF, then shapes the first matching row into strings, flags,
 * limits or coefficient arrays. Most getters follow one path: turn a model or type string into an
 * int with STC_GLB.Cnvrt_int, fetch a table, read Rows[0] when any row exists, and otherwise
 * return the value the method preset. Output columns are chosen from the shared preference row
 * Utils._dtPrefernce.Rows[0] and from Utils._Series, so both must be loaded before calls. Some
 * methods save CM.Get_ConnectMDBKind, call CM.ChangeConnectMDB with another kind for one query,
 * then pass the saved kind back; others add, import or remove rows in the in-memory
 * Utils._dstIndoor tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NewVRF.CustomTool;
using NewVRF.ClsSTC_GLB;

namespace NewVRF.Modure
{
    using enm_Preference = NewVRF.Modure.Config_Cls.enm_Preference;
    /// <summary>
    /// Holds no fields besides the three helpers created with each instance. Every other value it
    /// reads or writes lives in static STC_GLB and Utils members, so results depend on those
    /// globals rather than on the instance.
    /// </summary>
    public class DataAccess_Class
    {
        private CommonModule CM = new CommonModule();
        private UnitConversion UC = new UnitConversion();
        /// <summary>
        /// Calls that go through DataAccessIF_Class use this instance, for example pipe sizes by
        /// outdoor model, option short names and menu button rows. Has_CentralRC_OutdoorOption and
        /// the district checks near the end create their own DataAccessIF_Class instead.
        /// </summary>
        private DataAccessIF_Class DIF = new DataAccessIF_Class();

        public int Get_DXKitKind(string ps_INDR_Model)
        {
            int returnValue = 0;

            // The model arrives as text and is converted to the integer code that Get_IndoorSpec
            // expects; many indoor getters below repeat this same conversion.
            int _INDR_Model_CD = STC_GLB.Cnvrt_int(0, ps_INDR_Model);
            DataTable _dtIndoor = STC_GLB.mgo_Dba.Get_IndoorSpec(_INDR_Model_CD);
            // With no spec row the method returns 0, so callers cannot tell an unknown model from
            // a model whose EEV_Nos is 0.
            if (_dtIndoor.Rows.Count > 0)
            {
                returnValue = STC_GLB.Cnvrt_int(0, _dtIndoor.Rows[0]["EEV_Nos"].ToString());
            }

            return returnValue;
        }

        public string Get_IndoorModelName(string ps_INDR_Model)
        {
            string returnValue = "";

            DataTable _dt = STC_GLB.mgo_Dba.Get_IndoorSpec(STC_GLB.Cnvrt_int(0, ps_INDR_Model));
            if (_dt.Rows.Count > 0)
            {
                // The F name is the default. It is replaced by the G name only when the preference
                // Brand converts to the enm_Brand.G value, and the result stays an empty string
                // when the model has no spec row.
                returnValue = _dt.Rows[0]["INDR_Name_F"].ToString();
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_Brand.G)
                {
                    returnValue = _dt.Rows[0]["INDR_Name_G"].ToString();
                }
            }

            return returnValue;
        }

        public string[] Get_PipeSize_DX(string ps_INDR_Model, bool pb_PPSlm_C, bool pb_PPSlm_Lq)
        {
            // The slots are [0] SP model, [1] combined "liquid x gas" text, [2] liquid and [3]
            // gas. Each starts empty, so a model with no DX pipe row yields four empty strings
            // rather than null entries.
            string[] s_Ary = new string[4] { "", "", "", "" };

            DataTable _dtSize = STC_GLB.mgo_Dba.Get_M_PipeSize_DX(ps_INDR_Model);
            if (_dtSize.Rows.Count > 0)
            {
                s_Ary[0] = _dtSize.Rows[0]["SP_Model_F"].ToString();
                // The brand check only swaps the SP model column; the diameters below are chosen
                // by the Piping preference alone.
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_Brand.G)
                {
                    s_Ary[0] = _dtSize.Rows[0]["SP_Model_G"].ToString();
                }

                // When the Piping preference equals enm_Preference.Piping, the *_ft columns are
                // read; any other value reads the columns without the suffix. The two branches
                // below are otherwise identical.
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == (int)enm_Preference.Piping)
                {
                    // pb_PPSlm_C moves the gas diameter to the Th_ column, and pb_PPSlm_Lq moves
                    // the liquid diameter as well, but only inside this branch. pb_PPSlm_Lq alone
                    // has no effect. Example in metric: C true and Lq false gives [2]=PPDia_Liquid
                    // and [3]=Th_PPDia_Gas, and [1] joins them with "x".
                    if (pb_PPSlm_C)
                    {
                        s_Ary[2] = _dtSize.Rows[0]["PPDia_Liquid_ft"].ToString();
                        if (pb_PPSlm_Lq)
                        {
                            s_Ary[2] = _dtSize.Rows[0]["Th_PPDia_Liquid_ft"].ToString();
                        }
                        s_Ary[3] = _dtSize.Rows[0]["Th_PPDia_Gas_ft"].ToString();
                        // The combined text is built after both parts are settled, so it reflects
                        // any Th_ substitution made just above.
                        s_Ary[1] = s_Ary[2] + "x" + s_Ary[3];
                    }
                    else
                    {
                        // Without the slim flag the combined text and the two parts come from the
                        // same plain columns, so [1] always equals [2] + "x" + [3].
                        s_Ary[1] = _dtSize.Rows[0]["PPDia_Liquid_ft"].ToString() + "x"
                                   + _dtSize.Rows[0]["PPDia_Gas_ft"].ToString();

                        s_Ary[2] = _dtSize.Rows[0]["PPDia_Liquid_ft"].ToString();
                        s_Ary[3] = _dtSize.Rows[0]["PPDia_Gas_ft"].ToString();
                    }
                }
                else
                {
                    if (pb_PPSlm_C)
                    {
                        s_Ary[2] = _dtSize.Rows[0]["PPDia_Liquid"].ToString();
                        if (pb_PPSlm_Lq)
                        {
                            s_Ary[2] = _dtSize.Rows[0]["Th_PPDia_Liquid"].ToString();
                        }
                        s_Ary[3] = _dtSize.Rows[0]["Th_PPDia_Gas"].ToString();
                        s_Ary[1] = s_Ary[2] + "x" + s_Ary[3];
                    }
                    else
                    {
                        s_Ary[1] = _dtSize.Rows[0]["PPDia_Liquid"].ToString() + "x"
                                   + _dtSize.Rows[0]["PPDia_Gas"].ToString();

                        s_Ary[2] = _dtSize.Rows[0]["PPDia_Liquid"].ToString();
                        s_Ary[3] = _dtSize.Rows[0]["PPDia_Gas"].ToString();
                    }
                }

            }

            return s_Ary;
        }

        public string[] Get_LiqGasPipeSize_DX(string ps_INDR_Model)
        {
            // The slots are [0] SP model, [1] liquid and [2] gas, picked by the same Brand and
            // Piping rules as Get_PipeSize_DX but with no slim-pipe substitution and no combined
            // text.
            string[] s_pp = new string[3] { "", "", "" };

            DataTable _dtSize = STC_GLB.mgo_Dba.Get_M_PipeSize_DX(ps_INDR_Model);
            if (_dtSize.Rows.Count > 0)
            {
                s_pp[0] = _dtSize.Rows[0]["SP_Model_F"].ToString();
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_Brand.G)
                {
                    s_pp[0] = _dtSize.Rows[0]["SP_Model_G"].ToString();
                }

                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == (int)enm_Preference.Piping)
                {
                    s_pp[1] = _dtSize.Rows[0]["PPDia_Liquid_ft"].ToString();
                    s_pp[2] = _dtSize.Rows[0]["PPDia_Gas_ft"].ToString();
                }
                else
                {
                    s_pp[1] = _dtSize.Rows[0]["PPDia_Liquid"].ToString();
                    s_pp[2] = _dtSize.Rows[0]["PPDia_Gas"].ToString();
                }
            }

            return s_pp;
        }

        public double[] Get_DXPipeLimit(string ps_INDR_Model)
        {
            // [0] holds Lmt_PipeLength_DXK and [1] holds Lmt_PipeLength_df. Both stay 0 when no DX
            // pipe row exists, so a 0 can mean either "no row" or a stored zero limit.
            double[] dAry = new double[2] { 0, 0 };

            DataTable _dtSize = STC_GLB.mgo_Dba.Get_M_PipeSize_DX(ps_INDR_Model);
            if (_dtSize.Rows.Count > 0)
            {
                dAry[0] = STC_GLB.Cnvrt_Double(_dtSize.Rows[0]["Lmt_PipeLength_DXK"].ToString());
                dAry[1] = STC_GLB.Cnvrt_Double(_dtSize.Rows[0]["Lmt_PipeLength_df"].ToString());
            }

            return dAry;
        }

        public Image Get_DXKit_Picture(string ps_Series, int pi_BigSmall, int pi_INDR_Type, int pi_PictureID)
        {
            Image picture = null;

            // Only the file name comes from the table. Loading the image is passed to CM, and the
            // result stays null when no picture row matches series, indoor type and picture ID.
            DataTable dt = STC_GLB.mgo_Dba.Get_M_DXK_PictureFile(ps_Series, pi_INDR_Type, pi_PictureID);
            if (dt.Rows.Count > 0)
            {
                string ssPictureFile = dt.Rows[0]["Pict_FileName"].ToString();
                // Only the value 1 selects the big picture; every other value, including 0 and 2,
                // selects the small one.
                if (pi_BigSmall == 1)
                {
                    picture = CM.get_IndoorBigPictureImage(ssPictureFile);
                }
                else
                {
                    picture = CM.get_IndoorSmallPictureImage(ssPictureFile);
                }
            }

            return picture;
        }

        public string Get_Controller_PictFile(string ps_INDR_Model)
        {
            // Two lookups are chained: the indoor spec yields CntrllrID, then the controller
            // master is read under Utils._Series (not a parameter). An empty string comes back if
            // either lookup finds nothing.
            int _INDR_Model_CD = STC_GLB.Cnvrt_int(0, ps_INDR_Model);
            string _s_CtrName = "";

            DataTable _dtIndoor = STC_GLB.mgo_Dba.Get_IndoorSpec(_INDR_Model_CD);
            if (_dtIndoor.Rows.Count > 0)
            {
                int _Ctn = STC_GLB.Cnvrt_int(0, _dtIndoor.Rows[0]["CntrllrID"].ToString());

                DataTable _dt = STC_GLB.mgo_Dba.Get_ControllerMS(Utils._Series, _Ctn);
                if (_dt.Rows.Count > 0)
                {
                    _s_CtrName = _dt.Rows[0]["Pict_FileName"].ToString();
                }
            }

            return _s_CtrName;
        }

        public int Get_Indoor_CntrllrID(string ps_INDR_Model)
        {
            // Returns 0 when the indoor model has no spec row. Get_ControllerInfo then queries the
            // controller master with ID 0.
            int returnValue = 0;

            int _INDR_Model_CD = STC_GLB.Cnvrt_int(0, ps_INDR_Model);
            DataTable _dtIndoor = STC_GLB.mgo_Dba.Get_IndoorSpec(_INDR_Model_CD);
            if (_dtIndoor.Rows.Count > 0)
            {
                returnValue = STC_GLB.Cnvrt_int(0, _dtIndoor.Rows[0]["CntrllrID"].ToString());
            }

            return returnValue;
        }

        public int Get_IndoorKind(string ps_INDR_Model)
        {
            // Returns the INDR_Kind value of the indoor spec row, or 0 when the model has no spec
            // row.
            int outValue = 0;
            int _INDR_Model_CD = STC_GLB.Cnvrt_int(0, ps_INDR_Model);
            DataTable _dtIndoor = STC_GLB.mgo_Dba.Get_IndoorSpec(_INDR_Model_CD);
            if (_dtIndoor.Rows.Count > 0)
            {
                outValue = STC_GLB.Cnvrt_int(0, _dtIndoor.Rows[0]["INDR_Kind"].ToString());
            }
            return outValue;
        }

        public List<String> Get_ControllerInfo(string ps_Series, string ps_INDR_Model)
        {
            // Builds up to five entries in fixed order: controller ID, brand-chosen name,
            // Message1, dimension text and weight text. When no controller row matches, the list
            // stays empty, so callers must check Count before indexing.
            List<String> returnValues = new List<string>();

            // The controller ID comes from the indoor spec, while the series comes from ps_Series
            // here, unlike Get_Controller_PictFile which uses Utils._Series.
            int _Ctn = Get_Indoor_CntrllrID(ps_INDR_Model);
            DataTable _dt = STC_GLB.mgo_Dba.Get_ControllerMS(ps_Series, _Ctn);
            if (_dt.Rows.Count > 0)
            {
                returnValues.Add(_dt.Rows[0]["CntrllrID"].ToString());
                String outValue = _dt.Rows[0]["CtrName_F"].ToString();
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_Brand.G)
                {
                    outValue = _dt.Rows[0]["CtrName_G"].ToString();
                }
                returnValues.Add(outValue);
                returnValues.Add(_dt.Rows[0]["Message1"].ToString());

                String outDim = "";
                // In mm mode the Dimention column is passed through
                // Utils.ConvertLocalGroupSeparator; otherwise Dimention_inch is used exactly as
                // stored.
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Dimension"].ToString()) == (int)enm_Preference.Dimension.mm)
                {
                    outDim = Utils.ConvertLocalGroupSeparator(_dt.Rows[0]["Dimention"].ToString());
                }
                else
                {
                    outDim = _dt.Rows[0]["Dimention_inch"].ToString();
                }
                returnValues.Add(outDim);
                String outWeight = "";
                // An empty Weight column stays an empty string instead of being converted as 0, so
                // the fifth entry can be blank while the list still has five items.
                if (_dt.Rows[0]["Weight"].ToString() != "")
                {
                    double t = STC_GLB.Cnvrt_Double(_dt.Rows[0]["Weight"].ToString());
                    outWeight = UC.CnvertActWeight(t);
                }
                returnValues.Add(outWeight);

            }

            return returnValues;
        }


        public void Copy_New_DXK_CnctUnt(int pi_BaseIdx, int pi_NewIdx)
        {
            // The base record is read by series and index. Nothing is written when the base index
            // has no row.
            DataTable _dtBase = STC_GLB.mgo_Dba.Get_D_DXK_CnctUnt(Utils._Series, pi_BaseIdx.ToString());
            if (_dtBase.Rows.Count > 0)
            {
                // Clone copies only the schema, so the new table starts with no rows; the Clear
                // call keeps it that way before the single new row is added.
                DataTable _dtNew = _dtBase.Clone();
                _dtNew.Clear();

                DataRow _dtNR = _dtNew.NewRow();

                // Only the index, series and the twelve columns listed below are copied. Any other
                // columns of the table keep the defaults NewRow gives them.
                _dtNR["INDR_Index"] = pi_NewIdx;

                _dtNR["Series"] = Utils._Series;
                _dtNR["FanAirFlow_H"] = _dtBase.Rows[0]["FanAirFlow_H"];
                _dtNR["FanAirFlow_L"] = _dtBase.Rows[0]["FanAirFlow_L"];
                _dtNR["Sp_High"] = _dtBase.Rows[0]["Sp_High"];
                _dtNR["Sp_Low"] = _dtBase.Rows[0]["Sp_Low"];
                _dtNR["Sound_H"] = _dtBase.Rows[0]["Sound_H"];
                _dtNR["Sound_L"] = _dtBase.Rows[0]["Sound_L"];
                _dtNR["MCA"] = _dtBase.Rows[0]["MCA"];
                _dtNR["Power"] = _dtBase.Rows[0]["Power"];
                _dtNR["Dimention_L"] = _dtBase.Rows[0]["Dimention_L"];
                _dtNR["Dimention_W"] = _dtBase.Rows[0]["Dimention_W"];
                _dtNR["Dimention_H"] = _dtBase.Rows[0]["Dimention_H"];
                _dtNR["Weight"] = _dtBase.Rows[0]["Weight"];

                _dtNew.Rows.Add(_dtNR);

                // The insert receives a table holding exactly one row, keyed by pi_NewIdx and the
                // current Utils._Series.
                STC_GLB.mgo_Dba.Ins_D_DXK_CnctUnt(Utils._Series, _dtNew);
            }
        }

        public bool Does_Disp_FlowLevel_Comb(string ps_Series, int pi_INDR_Type)
        {
            // The result is false unless the airflow level master has rows and the indoor type's
            // Flow_Level equals 1. Any exception is written to the console and false is returned.
            bool b_RV = false;

            try
            {
                if (STC_GLB.mgo_Dba.Get_M_AirFlow_Level().Rows.Count > 0)
                {
                    // When Get_AirFlowFlag returns 0, the FlowPress preference is ignored. For any
                    // other flag, the flow level counts only if FlowPress differs from
                    // enm_Preference.Displayed.Capacity.
                    if (STC_GLB.mgo_Dba.Get_AirFlowFlag(pi_INDR_Type, ps_Series) == 0)
                    {
                        if (Get_M_Indoor_FlowLevel(ps_Series, pi_INDR_Type) == 1)
                        {
                            b_RV = true;
                        }
                    }
                    else
                    {
                        if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["FlowPress"].ToString())
                            != (int)enm_Preference.Displayed.Capacity)
                        {
                            if (Get_M_Indoor_FlowLevel(ps_Series, pi_INDR_Type) == 1)
                            {
                                b_RV = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DataAccess Does_Disp_FlowLevel_Comb: " + ex.Message);
            }

            return b_RV;
        }

        public bool Does_Disp_FlowLevel_Comb_Old(string ps_Series, int pi_INDR_Type)
        {
            // Same outcome rules as Does_Disp_FlowLevel_Comb, except that Get_AirFlowFlag is never
            // consulted. The FlowPress preference check therefore applies to every indoor type.
            bool b_RV = false;

            try
            {
                if (STC_GLB.mgo_Dba.Get_M_AirFlow_Level().Rows.Count > 0
                    && STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["FlowPress"].ToString()) != (int)enm_Preference.Displayed.Capacity)
                {
                    if (Get_M_Indoor_FlowLevel(ps_Series, pi_INDR_Type) == 1)
                    {
                        b_RV = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DataAccess Does_Disp_FlowLevel_Comb: " + ex.Message);
            }

            return b_RV;
        }

        public int Get_M_Indoor_FlowLevel(string ps_Series, int pi_INDR_Type)
        {
            // Returns the Flow_Level column of the indoor type master row for the series and type.
            // It is 0 when the row is absent or the lookup throws, and the exception is only
            // written to the console.
            int outValue = 0;

            try
            {
                DataTable _dtIndr = STC_GLB.mgo_Dba.Get_M_IndrType(ps_Series, pi_INDR_Type);
                if (_dtIndr.Rows.Count > 0)
                {
                    outValue = STC_GLB.Cnvrt_int(0, _dtIndr.Rows[0]["Flow_Level"].ToString());
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DataAccess Get_M_Indoor_FlowLevel: " + ex.Message);
            }

            return outValue;
        }

        public double[] Get_FlowLevel_Coeff(DataRow wdtR_Indoor, int pi_INDR_Model)
        {
            // The default {1, 1} leaves capacities unchanged if a caller multiplies by them. Index
            // 0 holds AirFlow_Coeff_C and index 1 holds AirFlow_Coeff_H.
            double[] dAry = new double[2] { 1, 1 };

            try
            {
                // Series and indoor type come from the indoor row itself, not from Utils._Series,
                // so rows of any series can be evaluated.
                if (Does_Disp_FlowLevel_Comb(wdtR_Indoor["Series"].ToString(),
                                STC_GLB.Cnvrt_int(0, wdtR_Indoor["INDR_Type"].ToString())))
                {
                    String ws_INDR_Model = pi_INDR_Model.ToString();
                    // A positive pi_INDR_Model overrides the row's own model. For example, 0 or -1
                    // falls back to the row's INDR_Model, while 512 queries model 512 with the
                    // row's Level_ID.
                    if (pi_INDR_Model <= 0)
                    {
                        ws_INDR_Model = wdtR_Indoor["INDR_Model"].ToString();
                    }
                    DataTable _dtAirF = STC_GLB.mgo_Dba.Get_M_AirFlow_Coeff(ws_INDR_Model, wdtR_Indoor["Level_ID"].ToString());
                    if (_dtAirF.Rows.Count > 0)
                    {
                        dAry[0] = STC_GLB.Cnvrt_Double(_dtAirF.Rows[0]["AirFlow_Coeff_C"].ToString());
                        dAry[1] = STC_GLB.Cnvrt_Double(_dtAirF.Rows[0]["AirFlow_Coeff_H"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DataAccess Get_FlowLevel_Coeff: " + ex.Message);
            }

            return dAry;
        }

        public String[] Get_Airflow_Sound_Type(int pi_INDR_Type, String Ps_INDR_Index,
                                               String ws_INDR_Model, DataTable pdt_Indoor, bool pb_Unit)
        {
            // Slot [0] receives the airflow text and slot [1] the sound text. _Level is -1 when no
            // indoor table is supplied, the row's Level_ID when flow levels are displayed, and 0
            // otherwise.
            String[] outValue = new string[2] { "", "" };
            int _Level = 0;

            DataRow[] Row_Max_AirFlow;
            DataRow[] Row_Min_AirFlow;
            DataRow[] Row_Max_Sound;
            DataRow[] Row_Min_Sound;


            double dd_Temp = 0;
            String Ret_string = "";

            #region " Level ID 얻기 "
            if (pdt_Indoor == null)
            {
                _Level = -1;
            }
            else
            {
                // Only when flow-level combinations are displayed for the current series does the
                // indoor row decide the level.
                if (Does_Disp_FlowLevel_Comb(Utils._Series, pi_INDR_Type))
                {
                    // Rows.Find needs a primary key. If the caller's table has none, INDR_Index
                    // plus Series is assigned here, and that key stays on the caller's table after
                    // the method returns.
                    if (pdt_Indoor.PrimaryKey.Length == 0)
                    {
                        pdt_Indoor.PrimaryKey = new DataColumn[2] { pdt_Indoor.Columns["INDR_Index"], pdt_Indoor.Columns["Series"] };
                    }
                    DataRow _dtRIdx = pdt_Indoor.Rows.Find(new object[] { Ps_INDR_Index, Utils._Series });
                    _Level = STC_GLB.Cnvrt_int(0, _dtRIdx["Level_ID"].ToString());
                }
            }
            #endregion
            DataTable _dtBack = new DataTable();
            // The literal "0" selects the per-type coefficient table; any other model text,
            // including other spellings of zero, queries by model and level.
            if (ws_INDR_Model == "0")
            {
                _dtBack = STC_GLB.mgo_Dba.Get_M_AirFlow_Coeff_Type(Utils._Series, pi_INDR_Type, _Level);
            }
            else
            {
                _dtBack = STC_GLB.mgo_Dba.Get_M_AirFlow_Coeff(ws_INDR_Model, _Level.ToString());
            }
            // The coefficient table is passed by reference to DIF.UnitSpecs_DidtZone together with
            // the M_AirFlow_Coeff table kind. The selections below therefore read whatever table
            // that call leaves in _dtBack.
            DIF.UnitSpecs_DidtZone(Utils._Series, (int)enm_UnitTable.M_AirFlow_Coeff, ref _dtBack);

            // Each aggregate filter returns every row tied at the extreme, and only element [0] is
            // read. An empty table gives zero-length arrays, and the text then stays empty.
            Row_Max_AirFlow = _dtBack.Select("AirFlow = Max(AirFlow)");
            Row_Min_AirFlow = _dtBack.Select("AirFlow = Min(AirFlow)");
            Row_Max_Sound = _dtBack.Select("Sound = Max(Sound)");
            Row_Min_Sound = _dtBack.Select("Sound = Min(Sound)");
            dd_Temp = 0;
            Ret_string = "";
            // For the per-type query both values become "min - max" ranges. For a single model,
            // airflow is either a range (no level) or "level name / minimum", and sound is reduced
            // to its minimum.
            if (ws_INDR_Model == "0")
            {
                if (Row_Min_AirFlow.Length != 0)
                {
                    dd_Temp = STC_GLB.Cnvrt_Double(Row_Min_AirFlow[0]["AirFlow"].ToString());
                    Ret_string = UC.CnvertActFlow(dd_Temp);
                }

                if (Row_Max_AirFlow.Length != 0)
                {
                    dd_Temp = STC_GLB.Cnvrt_Double(Row_Max_AirFlow[0]["AirFlow"].ToString());
                    // Example: rows with airflow 8 and 12 yield the converted 8, then " - ", then
                    // the converted 12, with the display unit appended when pb_Unit is set.
                    Ret_string = Ret_string + " - " + UC.CnvertActFlow(dd_Temp);
                }
                if (pb_Unit)
                {
                    outValue[0] = Ret_string + " " + UC.get_dspUnitFlow();
                }
                else
                {
                    outValue[0] = Ret_string;
                }

                if (Row_Min_Sound.Length != 0)
                {
                    Ret_string = Row_Min_Sound[0]["Sound"].ToString();
                }
                if (Row_Max_Sound.Length != 0)
                {
                    Ret_string = Ret_string + " - " + Row_Max_Sound[0]["Sound"].ToString();
                }
                if (pb_Unit)
                {
                    // The sound text is used as stored, without unit conversion; only the literal
                    // " dB(A)" is added when pb_Unit is true.
                    outValue[1] = Ret_string + " dB(A)";
                }
                else
                {
                    outValue[1] = Ret_string;
                }
            }
            else
            {
                // A negative level arises only when no indoor table was passed. In that case the
                // model's airflow is shown as a min-max range.
                if (_Level < 0)
                {
                    if (Row_Min_AirFlow.Length != 0)
                    {
                        dd_Temp = STC_GLB.Cnvrt_Double(Row_Min_AirFlow[0]["AirFlow"].ToString());
                        Ret_string = UC.CnvertActFlow(dd_Temp);
                    }

                    if (Row_Max_AirFlow.Length != 0)
                    {
                        dd_Temp = STC_GLB.Cnvrt_Double(Row_Max_AirFlow[0]["AirFlow"].ToString());
                        Ret_string = Ret_string + " - " + UC.CnvertActFlow(dd_Temp);
                    }
                    if (pb_Unit)
                    {
                        outValue[0] = Ret_string + " " + UC.get_dspUnitFlow();
                    }
                    else
                    {
                        outValue[0] = Ret_string;
                    }
                }
                else
                {
                    if (Row_Min_AirFlow.Length != 0)
                    {
                        dd_Temp = STC_GLB.Cnvrt_Double(Row_Min_AirFlow[0]["AirFlow"].ToString());
                        Ret_string = UC.CnvertActFlow(dd_Temp);
                    }
                    // A non-negative level is turned into its display name, and only the minimum
                    // airflow follows it after " / ".
                    String s_Level = STC_GLB.mgo_Dba.Get_M_AirFlow_Level(_Level);
                    if (pb_Unit)
                    {
                        outValue[0] = s_Level + " / " + Ret_string + " " + UC.get_dspUnitFlow();
                    }
                    else
                    {
                        outValue[0] = s_Level + " / " + Ret_string;
                    }
                }
                // For a single model only the minimum sound is reported, even when the table holds
                // several levels.
                if (Row_Min_Sound.Length != 0)
                {
                    Ret_string = Row_Min_Sound[0]["Sound"].ToString();
                }
                if (pb_Unit)
                {
                    outValue[1] = Ret_string + " dB(A)";
                }
                else
                {
                    outValue[1] = Ret_string;
                }
            }

            return outValue;
        }

        
        public int Get_V3TypeFlag(string ps_Outdr_Type)
        {
            // Returns the V3Flag of the outdoor type master row, or 0 when the type has no row.
            // IsNecessary_PressSensorKit uses this value as the connection kind.
            int outFlag = 0;
            DataTable _dtOut = STC_GLB.mgo_Dba.get_M_OutdrType(ps_Outdr_Type);
            if (_dtOut.Rows.Count > 0)
            {
                outFlag = STC_GLB.Cnvrt_int(0, _dtOut.Rows[0]["V3Flag"].ToString());
            }

            return outFlag;
        }

        public int Get_V3TypeFlag_Model(int pi_OutDR_Model, string ps_Series)
        {
            // Same V3Flag, but the outdoor type row is found from a model code and series rather
            // than a type string.
            int outFlag = 0;
            DataTable _dtOut = STC_GLB.mgo_Dba.get_Outdoor_Type_OutDR_Model(pi_OutDR_Model, ps_Series);
            if (_dtOut.Rows.Count > 0)
            {
                outFlag = STC_GLB.Cnvrt_int(0, _dtOut.Rows[0]["V3Flag"].ToString());
            }

            return outFlag;
        }

        public int Get_Table_Flag(string ps_Outdr_Type)
        {
            // Returns the Table_Flag column of the outdoor type row, or 0 when none exists.
            int _Flag = 0;
            DataTable _dtOut = STC_GLB.mgo_Dba.get_M_OutdrType(ps_Outdr_Type);
            if (_dtOut.Rows.Count > 0)
            {
                _Flag = STC_GLB.Cnvrt_int(0, _dtOut.Rows[0]["Table_Flag"].ToString());
            }

            return _Flag;
        }

        public int Get_OutdoorType_CHFlag(string ps_Outdr_Type)
        {
            // Returns the CHFlag of the outdoor type row. Get_HtExchng_Defaultvolume compares
            // values of this kind against enm_OutdoorType members.
            int _C_Flag = 0;
            DataTable _dtOut = STC_GLB.mgo_Dba.get_M_OutdrType(ps_Outdr_Type);
            if (_dtOut.Rows.Count > 0)
            {
                _C_Flag = STC_GLB.Cnvrt_int(0, _dtOut.Rows[0]["CHFlag"].ToString());
            }

            return _C_Flag;
        }

        public int Get_Outdoor_Status(string ps_Outdr_Index, string ps_Series)
        {
            // The starting value 2 is returned when the project outdoor record is absent, so 2 is
            // also what an unknown index reports.
            int _Stus = 2;
            DataTable dt = STC_GLB.mgo_Dba.get_D_Outdoor(ps_Outdr_Index, ps_Series);
            if (dt.Rows.Count > 0)
            {
                _Stus = STC_GLB.Cnvrt_int(0, dt.Rows[0]["Outdr_Status"].ToString());
            }

            return _Stus;
        }

        public double Get_ConnectMaxLimit(int pi_OutDR_Model, double pd_req_Pct)
        {
            // The result is the smaller of the requested percentage and Connect_Hi, but only when
            // Connect_Hi is positive. Example: request 130 with Connect_Hi 120 gives 120, with 150
            // gives 130, and with 0 gives 130.
            double dValue = pd_req_Pct;
            DataTable _dtLst = STC_GLB.mgo_Dba.Get_OutdoorSpec(pi_OutDR_Model);
            if (_dtLst.Rows.Count > 0)
            {
                double _dx = STC_GLB.Cnvrt_Double(_dtLst.Rows[0]["Connect_Hi"].ToString());
                if (_dx > 0 && _dx < pd_req_Pct)
                {
                    dValue = _dx;
                }
            }

            return dValue;
        }

        public double Get_CnnctRstrct_OutTemp(string ps_Series, int pi_Outdr_Type, double Dbt_Outdr_C, double pd_Pct)
        {
            double dAllow = pd_Pct;
            double dTGreater;
            // Both -1 arguments are fixed. The call also fills dTGreater, the outdoor temperature
            // above which the returned percentage applies.
            double dRetV = STC_GLB.mgo_Dba.get_M_ConnectRestrictPct(ps_Series, pi_Outdr_Type, -1, -1, out dTGreater);
            // A returned percentage of 1000 or more never restricts. Otherwise it replaces pd_Pct
            // only when the outdoor temperature is strictly above dTGreater and the percentage is
            // lower. Example: 100 with threshold 35 gives 100 at 40 and keeps pd_Pct at exactly
            // 35.
            if (dRetV < 1000 && Dbt_Outdr_C > dTGreater && dRetV < pd_Pct)
            {
                dAllow = dRetV;
            }

            return dAllow;
        }

        public int Get_Leakage_Nos(int pi_INDR_Model)
        {
            // Starts at 1 and also returns 1 when the model has no spec row. Stored values below
            // 2, including 0 and negatives, collapse to 1, so 3 stays 3 and 0 becomes 1.
            int _Leakage = 1;
            DataTable _dtIndoor = STC_GLB.mgo_Dba.Get_IndoorSpec(pi_INDR_Model);
            if (_dtIndoor.Rows.Count > 0)
            {
                _Leakage = STC_GLB.Cnvrt_int(0, _dtIndoor.Rows[0]["Leakage_Anos"].ToString());
                if (_Leakage < 2)
                {
                    _Leakage = 1;
                }
            }

            return _Leakage;
        }

        public int Allow_ConnecteOneIndoorUnit(string ps_series, string ps_INDR_Model, string ps_OutDR_Model)
        {
            // Return codes: -1 when the model has no spec row or OneUnitAllow is not positive, 0
            // when single-unit connection is allowed and the outdoor model is listed, and -2 when
            // it is allowed but that outdoor model is not listed.
            int bvalue = -1;

            int _Indr = STC_GLB.Cnvrt_int(0, ps_INDR_Model);
            DataTable _dtIndoor = STC_GLB.mgo_Dba.Get_IndoorSpec(_Indr);
            if (_dtIndoor.Rows.Count > 0)
            {
                // This conversion uses -1 as its first argument, unlike the 0 used elsewhere, so a
                // blank flag ends up in the -1 branch.
                bvalue = STC_GLB.Cnvrt_int(-1, _dtIndoor.Rows[0]["OneUnitAllow"].ToString());

                if (bvalue > 0)
                {
                    bvalue = -2;

                    DataRowCollection _dtRO = STC_GLB.mgo_Dba.Get_M_Indr_OneUnitAllow(ps_series, ps_INDR_Model).Rows;
                    foreach (DataRow dr in _dtRO)
                    {
                        // Both sides are compared as integers, so model texts that convert to the
                        // same number match.
                        if (STC_GLB.Cnvrt_int(0, dr["OutDR_Model"].ToString()) == STC_GLB.Cnvrt_int(0, ps_OutDR_Model))
                        {
                            bvalue = 0;
                            break;
                        }
                    }
                }
                else
                {
                    bvalue = -1;
                }
            }

            return bvalue;
        }

        public bool Abairable_SlimPipe()
        {
            bool returnValue = false;

            // The pipe size rows for "D" are sorted by Th_Magnification in descending order, and
            // only the first row decides. Slim pipe counts as available when the top magnification
            // exceeds 1.
            DataTable _dtSlm = STC_GLB.mgo_Dba.Get_M_PipeSize_X("D");
            if (_dtSlm.Rows.Count > 0)
            {
                DataView dataView_Slm = new DataView(_dtSlm);
                dataView_Slm.Sort = "Th_Magnification Desc";

                if (STC_GLB.Cnvrt_Double(dataView_Slm[0]["Th_Magnification"].ToString()) > 1)
                {
                    returnValue = true;
                }
            }

            return returnValue;
        }

        public double Get_Magnification_Max(string ps_PiPe)
        {
            // Returns the highest Th_Magnification found for the given pipe kind through the same
            // descending sort. It is 1 when no rows exist, so callers can multiply by it without a
            // separate empty check.
            double returnValue = 1;

            DataTable _dtSlm = new DataTable();
            _dtSlm = STC_GLB.mgo_Dba.Get_M_PipeSize_X(ps_PiPe);
            if (_dtSlm.Rows.Count > 0)
            {
                DataView dataView_Slm = new DataView(_dtSlm);
                dataView_Slm.Sort = "Th_Magnification Desc";
                returnValue = STC_GLB.Cnvrt_Double(dataView_Slm[0]["Th_Magnification"].ToString());
            }

            return returnValue;
        }

        public int Get_Outdoor_CompositionNumber(string ps_OutDR_Model)
        {
            // The member count is simply the number of rows returned for the combined outdoor
            // model.
            return STC_GLB.mgo_Dba.Get_OutdoorCombineName(ps_OutDR_Model).Rows.Count;
        }

        public string[] Get_Outdoor_CompositionMember(string ps_OutDR_Model)
        {
            // There are four fixed slots, filled in row order with the brand-chosen name; slots
            // beyond the returned rows stay empty.
            string[] _dt = { "", "", "", "" };

            DataTable _rt = STC_GLB.mgo_Dba.Get_OutdoorCombineName(ps_OutDR_Model);
            for (int i = 0; i < _rt.Rows.Count; i++)
            {
                _dt[i] = _rt.Rows[i]["OutDR_Name_F"].ToString();
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_Brand.G)
                {
                    _dt[i] = _rt.Rows[i]["OutDR_Name_G"].ToString();
                }
            }

            return _dt;
        }

        public string Get_Outdoor_ModelName(string ps_OutDR_Model)
        {
            String outValue = "";

            DataTable _dt = STC_GLB.mgo_Dba.Get_OutdoorSpec(STC_GLB.Cnvrt_int(0, ps_OutDR_Model));
            if (_dt.Rows.Count > 0)
            {
                // Brand is compared as text against the G value's number, so G needs Brand to hold
                // exactly that digit string; any other text gives the F name.
                if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == ((int)enm_Brand.G).ToString())
                {
                    outValue = _dt.Rows[0]["OutDR_Name_G"].ToString();
                }
                else
                {
                    outValue = _dt.Rows[0]["OutDR_Name_F"].ToString();
                }
            }

            return outValue;
        }

        /// <summary>
        /// 노말 T_PipeLength 지우고 계산결과 저장
        /// </summary>
        /// <param name="pdtRowOutr"></param>
        /// <param name="pdt_PipeLength"></param>
        public void Set_T_PipeLength_Nml(DataRow pdtRowOutr, DataTable pdt_PipeLength, double pd_CalcTotalRefg)
        {
            // The delete must run before the insert. In the opposite order the freshly inserted
            // rows for this outdoor index and series would be removed.
            String Outdr_Index = pdtRowOutr["Outdr_Index"].ToString();
            String _Series = pdtRowOutr["Series"].ToString();

            STC_GLB.mgo_Dba.Delete_T_PipeLength_Nml(Outdr_Index, _Series);
            STC_GLB.mgo_Dba.Ins_T_PipeLength_Nml(pdtRowOutr, pdt_PipeLength, pd_CalcTotalRefg);
        }

        public string Get_PjctPower_MFA(string ps_Outdr_Index, String ps_Outdr_Model, string ps_Series)
        {
            String outValue = "";

            DataTable dt = STC_GLB.mgo_Dba.get_D_Outdoor(ps_Outdr_Index, ps_Series);
            if (dt.Rows.Count > 0)
            {
                // The outdoor type comes from the project outdoor record, and the two leading 1
                // arguments are passed unchanged. MFA is empty when either lookup finds nothing.
                DataTable _dtP = STC_GLB.mgo_Dba.Get_PowerLineInfo(
                    1, 1,
                    ps_Series, dt.Rows[0]["Outdr_Type"].ToString(), ps_Outdr_Model);
                if (_dtP.Rows.Count > 0)
                {
                    outValue = _dtP.Rows[0]["MFA"].ToString();
                }
            }

            return outValue;
        }

        /// <summary>
        /// RC옵션 가능한지 점검
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="ps_INDR_Index"></param>
        /// <param name="ps_Optn_ID"></param>
        /// <returns></returns>
        public bool Option_Available_Rcon(string ps_Series, string ps_INDR_Index, string ps_Optn_ID)
        {
            // Defaults to true. Only option ID "13" in the V2 series is checked, and every other
            // option or series is allowed without any query.
            bool _bRet = true;

            if (ps_Optn_ID == "13")
            {
                if (ps_Series == enm_Series.V2.ToString())
                {
                    DataRowCollection _dtl = STC_GLB.mgo_Dba.Serch_D_Indoor_RCLine(ps_Series, ps_INDR_Index).Rows;
                    foreach (DataRow dr in _dtl)
                    {
                        // A value of 2 in either Line1 or Line2 of any RC line row blocks the
                        // option, and the scan stops at the first such row.
                        if (STC_GLB.Cnvrt_int(0, dr["Line1"].ToString()) == 2)
                        {
                            _bRet = false;
                            break;
                        }
                        if (STC_GLB.Cnvrt_int(0, dr["Line2"].ToString()) == 2)
                        {
                            _bRet = false;
                            break;
                        }
                    }
                }
            }

            return _bRet;
        }

        public string get_OutdoorTypeFromModel(string ps_Series, string ps_OutDR_Model)
        {
            String outValue = "";
            int _Model = STC_GLB.Cnvrt_int(0, ps_OutDR_Model);
            DataTable _dt = STC_GLB.mgo_Dba.get_Outdoor_Type_OutDR_Model(_Model, ps_Series);
            // When the model code has no row, model 0 is queried as a fallback, so a type string
            // can still come back for an unknown model.
            if (_dt.Rows.Count == 0)
            {
                _dt = STC_GLB.mgo_Dba.get_Outdoor_Type_OutDR_Model(0, ps_Series);
            }
            if (_dt.Rows.Count > 0)
            {
                outValue = _dt.Rows[0]["OutDR_Type"].ToString();
            }

            return outValue;
        }

        public string Get_Indoor_Model_Name(string ps_INDR_Model, int pi_Brand, string ps_FutureFlag, int pi_MA_Flag)
        {
            // The plain name is fetched for the given brand and then rewritten by
            // UC.make_Future_ModelName using the future flag and MA flag, in that order.
            String ws_MN = STC_GLB.mgo_Dba.Get_IndoorModelName(ps_INDR_Model, pi_Brand);
            ws_MN = UC.make_Future_ModelName(ws_MN, ps_FutureFlag, pi_MA_Flag);

            return ws_MN;
        }

        public void Change_Indoor_FutureUnit_Model_Name(ref DataTable pdt_Indoor)
        {
            // Only rows whose FutureFlag converts to 1 are rewritten, and xModel is overwritten in
            // place. Calling this again on the same table passes the already rewritten name back
            // through make_Future_ModelName.
            for (int i = 0; i < pdt_Indoor.Rows.Count; i++)
            {
                int _srf = STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[i]["FutureFlag"].ToString());
                if (_srf == 1)
                {
                    int _MaF = STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[i]["MA_Flag"].ToString());
                    pdt_Indoor.Rows[i]["xModel"] = UC.make_Future_ModelName(pdt_Indoor.Rows[i]["xModel"].ToString(), pdt_Indoor.Rows[i]["FutureFlag"].ToString(), _MaF);
                }
            }
        }


        public double[] Get_M_IndoorChange(int pi_MDB_Kind, string ps_INDR_Model)
        {
            // -10 marks a voltage with no row. Rows whose voltage is 1 or 2 fill slot voltage-1
            // with MCA; other voltages are ignored, and a later row of the same voltage overwrites
            // an earlier one.
            double[] dAry = new double[2] { -10, -10 };

            int OldMDB = CM.Get_ConnectMDBKind();
            // The query runs against the database kind given by pi_MDB_Kind, and the previous kind
            // is passed back right after the loop.
            CM.ChangeConnectMDB(pi_MDB_Kind);

            DataRowCollection _dt = STC_GLB.mgo_Dba.get_M_Indoor_change(ps_INDR_Model).Rows;
            foreach (DataRow dr in _dt)
            {
                int ivoltage = STC_GLB.Cnvrt_int(0, dr["voltage"].ToString());
                if (ivoltage > 0 && ivoltage <= 2)
                {
                    dAry[ivoltage - 1] = STC_GLB.Cnvrt_Double(dr["MCA"].ToString());
                }
            }

            CM.ChangeConnectMDB(OldMDB);

            return dAry;
        }

        public double[] Get_M_OutdoorChange(int pi_MDB_Kind, string ps_OutDR_Model, out String[] ps_PS)
        {
            double[] dAry = new double[2] { -10, -10 };

            // The out array follows the same voltage slots as the returned MCA values, with empty
            // text where no row exists.
            ps_PS = new string[2];
            ps_PS[0] = "";
            ps_PS[1] = "";

            int OldMDB = CM.Get_ConnectMDBKind();
            CM.ChangeConnectMDB(pi_MDB_Kind);

            DataRowCollection _dt = STC_GLB.mgo_Dba.get_M_Outdoor_change(ps_OutDR_Model).Rows;
            foreach (DataRow dr in _dt)
            {
                int ivoltage = STC_GLB.Cnvrt_int(0, dr["voltage"].ToString());
                if (ivoltage > 0 && ivoltage <= 2)
                {
                    dAry[ivoltage - 1] = STC_GLB.Cnvrt_Double(dr["MCA"].ToString());
                    // MCA and PS for the same voltage are taken from the same row, so the two
                    // arrays stay aligned by index.
                    ps_PS[ivoltage - 1] = dr["PS"].ToString();
                }
            }

            CM.ChangeConnectMDB(OldMDB);

            return dAry;
        }

        public string[] Get_M_SeriesChange(string ps_Series, string ps_Outdr_Type, out String[] ps_PS1)
        {
            String[] dAry = new string[2] { "", "" };

            ps_PS1 = new string[2];
            ps_PS1[0] = "";
            ps_PS1[1] = "";

            int OldMDB = CM.Get_ConnectMDBKind();
            // The database kind comes from the series, not from a parameter, and the previously
            // connected kind is passed back before returning.
            int noSeriesMDB = CM.Get_MDBKindFromSeries(ps_Series);

            CM.ChangeConnectMDB(noSeriesMDB);

            DataRowCollection _dt = STC_GLB.mgo_Dba.get_M_Series_change(ps_Series, ps_Outdr_Type).Rows;
            foreach (DataRow dr in _dt)
            {
                int ivoltage = STC_GLB.Cnvrt_int(0, dr["voltage"].ToString());
                if (ivoltage > 0 && ivoltage <= 2)
                {
                    // PS1 goes to the out array and PS2 to the returned array, both indexed by
                    // voltage-1 for voltages 1 and 2 only.
                    ps_PS1[ivoltage - 1] = dr["PS1"].ToString();
                    dAry[ivoltage - 1] = dr["PS2"].ToString();
                }
            }

            CM.ChangeConnectMDB(OldMDB);

            return dAry;
        }

        public string[] Get_M_HeaderChange(string ps_Series, string ps_INDR_ModelCD,
                                                string ps_HdrInfo, out String[] ps_MCA)
        {
            String[] dAry = new string[2] { "", "" };

            ps_MCA = new string[2];
            ps_MCA[0] = "";
            ps_MCA[1] = "";

            int OldMDB = CM.Get_ConnectMDBKind();
            // Same connect-query-restore sequence as Get_M_SeriesChange, with the header change
            // table as the source.
            int noSeriesMDB = CM.Get_MDBKindFromSeries(ps_Series);

            CM.ChangeConnectMDB(noSeriesMDB);

            DataRowCollection _dt = STC_GLB.mgo_Dba.get_M_Header_change(ps_Series, ps_INDR_ModelCD, ps_HdrInfo).Rows;
            foreach (DataRow dr in _dt)
            {
                int ivoltage = STC_GLB.Cnvrt_int(0, dr["voltage"].ToString());
                if (ivoltage > 0 && ivoltage <= 2)
                {
                    dAry[ivoltage - 1] = dr["PS"].ToString();
                    // RCA is converted to a number, rounded to two places through
                    // Utils.RoundNumber and stored as text in the out array, while PS goes to the
                    // returned array.
                    ps_MCA[ivoltage - 1] = Utils.RoundNumber(STC_GLB.Cnvrt_Double(dr["RCA"].ToString()), 2).ToString();
                }
            }

            CM.ChangeConnectMDB(OldMDB);

            return dAry;
        }

        /// <summary>
        /// 선택화면에 보이는 기본 인도어 모델
        /// </summary>
        public String Get_Primary_Setting_INDR_Model(string ps_INDR_Type, string ps_Refg_Kind)
        {
            // Only the SN series uses the refrigerant-aware selection list; for other series
            // ps_Refg_Kind is not read.
            String outValue = "";

            DataTable dt = null;
            if (Utils._Series == enm_Series.SN.ToString())
            {
                dt = STC_GLB.mgo_Dba.get_M_Indr_Select_SN(Utils._Series, ps_Refg_Kind, ps_INDR_Type);
            }
            else
            {
                dt = STC_GLB.mgo_Dba.Get_M_Indr_Select(Utils._Series, ps_INDR_Type);
            }
            // The first row flagged Primary_setting = 1 wins, and an empty string is returned when
            // no row is flagged.
            DataRow[] rows = dt.Select("Primary_setting = 1");

            if (rows.Length > 0)
            {
                outValue = rows[0]["INDR_Model"].ToString();
            }

            return outValue;
        }

        public List<String> Get_Primary_Setting_FunIDs(string ps_INDR_Type, string ps_Refg_Kind)
        {
            // Collects the Fan_Table value of every model in the selection list, one entry per
            // model that has a spec row. Rows are not filtered by Primary_setting, and duplicate
            // values are kept.
            List<String> outValue = new List<string>();

            DataTable _dt = null;
            if (Utils._Series == enm_Series.SN.ToString())
            {
                _dt = STC_GLB.mgo_Dba.get_M_Indr_Select_SN(Utils._Series, ps_Refg_Kind, ps_INDR_Type);
            }
            else
            {
                _dt = STC_GLB.mgo_Dba.Get_M_Indr_Select(Utils._Series, ps_INDR_Type);
            }
            foreach (DataRow dr in _dt.Rows)
            {
                DataTable _rn = STC_GLB.mgo_Dba.Get_IndoorSpec(STC_GLB.Cnvrt_int(0, dr["INDR_Model"].ToString()));
                if (_rn.Rows.Count > 0)
                {
                    outValue.Add(_rn.Rows[0]["Fan_Table"].ToString());
                }

            }

            return outValue;
        }

        public String[] Get_Outroor_Rated_CHMCA(string ps_OutDR_Model)
        {
            // [0] holds Rated_CMCA and [1] holds Rated_HMCA as stored text; both stay empty when
            // the model has no spec row.
            String[] _dtList = { "", "" };

            int _ModelCD = STC_GLB.Cnvrt_int(0, ps_OutDR_Model);
            DataTable dt = STC_GLB.mgo_Dba.Get_OutdoorSpec(_ModelCD);
            if (dt.Rows.Count > 0)
            {
                _dtList[0] = dt.Rows[0]["Rated_CMCA"].ToString();
                _dtList[1] = dt.Rows[0]["Rated_HMCA"].ToString();
            }

            return _dtList;
        }

        public String[] Get_Outroor_Rated_CHMCA_ML(DataRow pdtrOutr, DataTable pdtInnr)
        {
            String[] _dtList = { "", "" };

            // The outdoor model and index come from the outdoor row, and the first indoor attached
            // to that index supplies the model for both lookups.
            String wOutr_Model = pdtrOutr["OutDR_Model"].ToString();
            String wOutrIdx = pdtrOutr["Outdr_Index"].ToString();

            DataView _dtView = new DataView(pdtInnr);
            // Outdr_Index is inserted unquoted, so the filter treats it as a number.
            _dtView.RowFilter = string.Format("Outdr_Index = {0}", wOutrIdx);
            if (_dtView.Count > 0)
            {
                int _Indr = STC_GLB.Cnvrt_int(0, _dtView[0]["INDR_Model"].ToString());

                DataTable _dtExcept = pdtInnr.Copy();

                // The pattern numbers are computed over every row of pdtInnr (via a copy), not
                // only over the indoors of this outdoor. Cooling uses enm_Preference.Capa and
                // heating uses enm_Preference.Heating.
                int ws_PtrnF = Get_PatternNo_ML((int)enm_Preference.Capa, wOutr_Model, _dtExcept);
                DataTable _dtML = STC_GLB.mgo_Dba.get_M_Indoor_TCCapa_ML(wOutr_Model, _Indr, ws_PtrnF);
                if (_dtML.Rows.Count > 0)
                {
                    _dtList[0] = _dtML.Rows[0]["Rated_MCA"].ToString();
                }
                ws_PtrnF = Get_PatternNo_ML((int)enm_Preference.Heating, wOutr_Model, _dtExcept);
                _dtML = STC_GLB.mgo_Dba.get_M_Indoor_HCCapa_ML(wOutr_Model, _Indr, ws_PtrnF);
                if (_dtML.Rows.Count > 0)
                {
                    _dtList[1] = _dtML.Rows[0]["Rated_MCA"].ToString();
                }
            }

            return _dtList;
        }

        public String[] Get_Outroor_Rated_Capa_ML(bool pb_UntCng, DataRow pdtrOutr, DataTable pdt_Indoor)
        {
            String[] _dtList = { "", "" };

            String _Outr_Model = pdtrOutr["OutDR_Model"].ToString();
            // Here the outdoor row's Position is the second lookup argument, where
            // Get_Outroor_Rated_CHMCA_ML passes an indoor model.
            int iPosition = STC_GLB.Cnvrt_int(0, pdtrOutr["Position"].ToString());

            int ws_Pattern = Get_PatternNo_ML((int)enm_Preference.Capa, _Outr_Model, pdt_Indoor);
            DataTable _dtML = STC_GLB.mgo_Dba.get_M_Indoor_TCCapa_ML(_Outr_Model, iPosition, ws_Pattern);
            if (_dtML.Rows.Count > 0)
            {
                _dtList[0] = _dtML.Rows[0]["Rated_Capa"].ToString();
                // Conversion to the display unit happens only when pb_UntCng is set and a value
                // was found; otherwise the stored Rated_Capa text is returned as is.
                if (pb_UntCng && _dtList[0] != "")
                {
                    _dtList[0] = UC.CnvertActCapacity(STC_GLB.Cnvrt_Double(_dtList[0]));
                }
            }
            ws_Pattern = Get_PatternNo_ML((int)enm_Preference.Heating, _Outr_Model, pdt_Indoor);
            _dtML = STC_GLB.mgo_Dba.get_M_Indoor_HCCapa_ML(_Outr_Model, iPosition, ws_Pattern);
            if (_dtML.Rows.Count > 0)
            {
                _dtList[1] = _dtML.Rows[0]["Rated_Capa"].ToString();
                if (pb_UntCng && _dtList[1] != "")
                {
                    _dtList[1] = UC.CnvertActCapacity(STC_GLB.Cnvrt_Double(_dtList[1]));
                }
            }

            return _dtList;
        }

        public DataTable Get_Connected_IndoorUnit(int pi_Rpt, string ps_Outdr_Index)
        {
            // The default source is a copy of the in-memory indoor table, so filtering never
            // touches Utils._dstIndoor. The V2 print type replaces it with the report table read
            // from the database.
            DataTable dt0 = Utils._dstIndoor.Tables[0].Copy();
            if (pi_Rpt == (int)enm_Preference.Print_Type.V2)
            {
                dt0 = STC_GLB.mgo_Dba.get_IndoorData_Report(Utils._Series);
            }

            if (dt0 != null)
            {
                DataView _dtLst = new DataView(dt0);
                // The series is quoted through Utils.StringAdd while the outdoor index is
                // unquoted, and FutureFlag = 0 drops future units. The CnectOrder sort gives the
                // connection order.
                _dtLst.RowFilter = string.Format("Outdr_Index = {0} And Series = {1} And FutureFlag = 0", ps_Outdr_Index, Utils.StringAdd(Utils._Series));
                _dtLst.Sort = "CnectOrder";
                // When no row matches, an empty table with the source's columns is returned.
                dt0 = _dtLst.ToTable();
            }

            return dt0;
        }

        public int get_HrFlag_M_OutdrType(string ps_Outdr_Type)
        {
            // Returns the HrFlag of the outdoor type row, or 0 when the type is not found.
            int outValue = 0;

            DataTable _dtOut = STC_GLB.mgo_Dba.get_M_OutdrType(ps_Outdr_Type);
            if (_dtOut.Rows.Count > 0)
            {
                outValue = STC_GLB.Cnvrt_int(0, _dtOut.Rows[0]["HrFlag"].ToString());
            }

            return outValue;
        }

        public int get_HrFlag_M_OutdrType(DataRow pdtrTOutr, DataTable pdt_Outr)
        {
            int _HrF = 0;

            // This overload first finds the outdoor record in pdt_Outr that matches the given
            // row's index and quoted series, then reads HrFlag from that record's outdoor type. It
            // returns 0 if either step finds nothing.
            DataView _dtR = new DataView(pdt_Outr);
            _dtR.RowFilter = string.Format("Outdr_Index = {0} And Series = {1}",
                                            pdtrTOutr["Outdr_Index"].ToString(),
                                            Utils.StringAdd(pdtrTOutr["Series"].ToString())); ;

            if (_dtR.Count > 0)
            {
                DataTable pdt_OutType = STC_GLB.mgo_Dba.get_M_OutdrType(_dtR[0]["Outdr_Type"].ToString());
                if (pdt_OutType.Rows.Count > 0)
                {
                    _HrF = STC_GLB.Cnvrt_int(0, pdt_OutType.Rows[0]["HrFlag"].ToString());
                }
            }

            return _HrF;
        }

        public int get_CHFlag_M_OutdrType(DataRow pdtrTOutr, DataTable pdt_Outr)
        {
            int _ChF = 0;

            // Same two-step lookup as the HrFlag overload above, but it returns the CHFlag column.
            DataView _dtR = new DataView(pdt_Outr);
            _dtR.RowFilter = string.Format("Outdr_Index = {0} And Series = {1}",
                                            pdtrTOutr["Outdr_Index"].ToString(),
                                            Utils.StringAdd(pdtrTOutr["Series"].ToString())); ;

            if (_dtR.Count > 0)
            {
                DataTable pdt_OutType = STC_GLB.mgo_Dba.get_M_OutdrType(_dtR[0]["Outdr_Type"].ToString());
                if (pdt_OutType.Rows.Count > 0)
                {
                    _ChF = STC_GLB.Cnvrt_int(0, pdt_OutType.Rows[0]["CHFlag"].ToString());
                }
            }

            return _ChF;
        }

        public String Get_IndoorModelType_SML(string ps_OutDR_Model, string ps_INDR_Model)
        {
            // Returns the combination number as text, or an empty string when the outdoor and
            // indoor pair has no combination row.
            String outValue = "";

            DataTable _dtRET = STC_GLB.mgo_Dba.get_ML_Combination_IndrModel(ps_OutDR_Model, ps_INDR_Model);
            if (_dtRET.Rows.Count > 0)
            {
                outValue = _dtRET.Rows[0]["CombinationNo"].ToString();
            }

            return outValue;
        }

        public void Get_SmlMLPipeInfo(double pd_TtlINDR_ModelCD, ref _PipeDia p_PPDia)
        {
            // The outdoor type is read from the global Utils._dtRowOutdoor, which must already
            // point at the current outdoor. When no row is found, the caller's struct fields keep
            // their previous values.
            DataTable _dtPp = STC_GLB.mgo_Dba.Get_M_PipeSize_C(Utils._Series, pd_TtlINDR_ModelCD,
                STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Type"].ToString()));
            if (_dtPp.Rows.Count > 0)
            {
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == (int)enm_Preference.Piping)
                {
                    p_PPDia.Dia_Liquid = _dtPp.Rows[0]["PPDia_Liquid_ft"].ToString();
                    p_PPDia.Dia_Gas = _dtPp.Rows[0]["PPDia_Gas_ft"].ToString();
                }
                else
                {
                    // Only the non-ft diameters pass through Utils.ConvertLocalDecimalSeparator;
                    // the ft texts are copied unchanged.
                    p_PPDia.Dia_Liquid = Utils.ConvertLocalDecimalSeparator(_dtPp.Rows[0]["PPDia_Liquid"].ToString());
                    p_PPDia.Dia_Gas = Utils.ConvertLocalDecimalSeparator(_dtPp.Rows[0]["PPDia_Gas"].ToString());
                }

                // Brand is compared with the literal "0": that text selects the F model and any
                // other text selects the G model.
                if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "0")
                {
                    p_PPDia.SP_Model = _dtPp.Rows[0]["SP_Model_F"].ToString();
                }
                else
                {
                    p_PPDia.SP_Model = _dtPp.Rows[0]["SP_Model_G"].ToString();
                }
            }
        }

        public void Get_SmlMLPipeInfo_B(double pd_TtlINDR_ModelCD, ref _PipeDia p_PPDia)
        {
            // Same field filling as Get_SmlMLPipeInfo, but the size comes from Get_M_PipeSize_B
            // with its two zero arguments fixed.
            DataTable _dtPp = STC_GLB.mgo_Dba.Get_M_PipeSize_B(0, Utils._Series, 0,
                STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Type"].ToString()), pd_TtlINDR_ModelCD);
            if (_dtPp.Rows.Count > 0)
            {
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == (int)enm_Preference.Piping)
                {
                    p_PPDia.Dia_Liquid = _dtPp.Rows[0]["PPDia_Liquid_ft"].ToString();
                    p_PPDia.Dia_Gas = _dtPp.Rows[0]["PPDia_Gas_ft"].ToString();
                }
                else
                {
                    p_PPDia.Dia_Liquid = Utils.ConvertLocalDecimalSeparator(_dtPp.Rows[0]["PPDia_Liquid"].ToString());
                    p_PPDia.Dia_Gas = Utils.ConvertLocalDecimalSeparator(_dtPp.Rows[0]["PPDia_Gas"].ToString());
                }

                if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "0")
                {
                    p_PPDia.SP_Model = _dtPp.Rows[0]["SP_Model_F"].ToString();
                }
                else
                {
                    p_PPDia.SP_Model = _dtPp.Rows[0]["SP_Model_G"].ToString();
                }
            }
        }

        public String get_PipeMLBrcnchlength(DataView p_dtViwIndrPP, int pi_Order, int pi_Dan)
        {
            String outValue = "";

            // The view is copied to a table so it can be searched with Select on CnectOrder and
            // Dan together.
            DataTable _dt0Pp = p_dtViwIndrPP.ToTable();
            if (_dt0Pp != null)
            {
                UnitConversion _UC = new UnitConversion();

                DataRow[] _dtRL1 = _dt0Pp.Select(string.Format("CnectOrder = {0} And Dan = {1}", pi_Order, pi_Dan));
                if (_dtRL1.Length > 0)
                {
                    // In ft mode the stored Plength_ft text is preferred, and Plength is converted
                    // only when that text is empty. In any other length mode Plength is always
                    // converted.
                    if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == (int)enm_Preference.Length.ft)
                    {
                        outValue = _dtRL1[0]["Plength_ft"].ToString();
                        if (outValue == "")
                        {
                            outValue = _UC.CnvertActLemgth(STC_GLB.Cnvrt_Double(_dtRL1[0]["Plength"].ToString()), false);
                        }
                    }
                    else
                    {
                        outValue = _UC.CnvertActLemgth(STC_GLB.Cnvrt_Double(_dtRL1[0]["Plength"].ToString()), false);
                    }
                }
            }

            return outValue;
        }

        public _PipeDia get_SimulBranchPP_Info(DataView p_dtViwIndrPP, double pd_TtlINDR_ModelCD, int pi_Order)
        {
            _PipeDia returV = new _PipeDia();

            // Dan 1 supplies the branch length stored in PpType, and the diameters and SP model
            // are then filled from the total indoor capacity code.
            returV.PpType = get_PipeMLBrcnchlength(p_dtViwIndrPP, pi_Order, 1);
            Get_SmlMLPipeInfo(pd_TtlINDR_ModelCD, ref returV);

            return returV;
        }

        public _PipeDia get_SimulBranchPP_Info_B(DataView p_dtViwIndrPP, double pd_TtlINDR_ModelCD, int pi_Order)
        {
            _PipeDia returV = new _PipeDia();

            // Same as get_SimulBranchPP_Info, but it reads Dan 2 and the B pipe size table.
            returV.PpType = get_PipeMLBrcnchlength(p_dtViwIndrPP, pi_Order, 2);
            Get_SmlMLPipeInfo_B(pd_TtlINDR_ModelCD, ref returV);

            return returV;
        }


        public void Change_SimulOutrPP_Info(DataRow pdtRowOutr, ref _PipeDia p_ppDia)
        {
            String ssries = pdtRowOutr["Series"].ToString();
            String wOutr_Model = pdtRowOutr["Outdr_Model"].ToString();
            int iSlmPPFlg = STC_GLB.Cnvrt_int(0, pdtRowOutr["SlmPPFlg"].ToString());

            // Series, outdoor model and slim-pipe flag all come from the outdoor row, and only the
            // two diameters are changed; SP_Model is left as the caller set it.
            DataTable _dtPP = DIF.Get_M_PipeSize_L(ssries, wOutr_Model, iSlmPPFlg);

            if (_dtPP.Rows.Count > 0)
            {
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == (int)enm_Preference.Piping)
                {
                    p_ppDia.Dia_Liquid = _dtPP.Rows[0]["PPDia_Liquid_ft"].ToString();
                    p_ppDia.Dia_Gas = _dtPP.Rows[0]["PPDia_Gas_ft"].ToString();
                }
                else
                {
                    p_ppDia.Dia_Liquid = Utils.ConvertLocalDecimalSeparator(_dtPP.Rows[0]["PPDia_Liquid"].ToString());
                    p_ppDia.Dia_Gas = Utils.ConvertLocalDecimalSeparator(_dtPP.Rows[0]["PPDia_Gas"].ToString());
                }
            }
        }


        public double Get_INDR_ModelCD(String ps_INDR_Model)
        {
            double outValue = 0;
            int _INDR_Model_CD = STC_GLB.Cnvrt_int(0, ps_INDR_Model);
            DataTable _dtIndr = STC_GLB.mgo_Dba.Get_IndoorSpec(_INDR_Model_CD);
            if (_dtIndr.Rows.Count > 0)
            {
                // Returns the INDR_ModelCD column as a double, or 0 when the model has no spec
                // row.
                outValue = STC_GLB.Cnvrt_Double(_dtIndr.Rows[0]["INDR_ModelCD"].ToString());
            }

            return outValue;
        }

        public String Get_HtExchng_Defaultvolume(int pi_CHFlag, String ps_Rated_Capa_C, String ps_Rated_Capa_H)
        {
            String outValue = "";

            // -9999 marks a volume that was not looked up.
            double[] ddVolume = { -9999, -9999 };

            double dd_Rated_Capa_C = -9999;
            double dd_Rated_Capa_H = -9999;

            //냉,난방 기본의 볼륨을 얻어온다.   지사에 초기입력값은 냉방환경을 기준으로 넣는다 난방은 모든 용량에서 다 0으로 넣는다..
            if (pi_CHFlag == (int)enm_OutdoorType.C0H0
                || pi_CHFlag == (int)enm_OutdoorType.C0H1)
            {
                //냉방용량
                dd_Rated_Capa_C = UC.CnvertStdCapacity(ps_Rated_Capa_C);
                // Capacities are converted to the standard unit before querying. "C" and "H"
                // select the cooling and heating default volume tables.
                ddVolume[0] = STC_GLB.mgo_Dba.Get_HeatExchang_Defaultvolume("C", dd_Rated_Capa_C);
            }

            if (pi_CHFlag == (int)enm_OutdoorType.H0H1
                 || pi_CHFlag == (int)enm_OutdoorType.C0H0)
            {
                //난방용량
                dd_Rated_Capa_H = UC.CnvertStdCapacity(ps_Rated_Capa_H);
                ddVolume[1] = STC_GLB.mgo_Dba.Get_HeatExchang_Defaultvolume("H", dd_Rated_Capa_H);
            }

            // Example: C0H0 with cooling volume 12 and heating volume 15 returns 15, the larger
            // one. A CHFlag outside the three listed values fetches neither volume and converts
            // -9999.
            if (pi_CHFlag == (int)enm_OutdoorType.C0H1)
            {
                //냉방만 가능할때
                outValue = UC.CnvertActVolume(ddVolume[0].ToString());
            }
            else if (pi_CHFlag == (int)enm_OutdoorType.H0H1)
            {
                //난방만 가능할때
                outValue = UC.CnvertActVolume(ddVolume[1].ToString());
            }
            else
            {
                //냉,난방 고려할때
                double dmaxValue = ddVolume[0];
                if (ddVolume[0] < ddVolume[1])
                {
                    dmaxValue = ddVolume[1];
                }

                outValue = UC.CnvertActVolume(dmaxValue.ToString());
            }

            return outValue;
        }

        /// <summary>
        /// MDB에 생성되어 있는 기존 데이터를 지운다음 VRF MDB의 데이터를 멀티MDB로 복사
        /// </summary>
        public void Copy_VRFMdbData2MltMDB()
        {
            XMLFileAccess _xmlFile = new XMLFileAccess();
            // Every table of the multi database is cleared first. Each series whose _MdbKind entry
            // is Multi is then copied in with this sequence: switch to VRF and read, switch back
            // to Multi and write.
            CM.ChangeConnectMDB((int)enm_MDB.Multi);//시리즈로 변경하기전(멀티MDB에)

            STC_GLB.mgo_Dba.Delete_AllDataTable();
            Boolean bChk = false;
            foreach (enm_Series series in Enum.GetValues(typeof(enm_Series)))
            {
                // Utils._Series is set on every pass, including series that are skipped. After the
                // loop it holds the last enum member, and the connection is left on the multi
                // database.
                Utils._Series = series.ToString();
                if (Utils._MdbKind[(int)series] == (int)enm_MDB.Multi)
                {
                    CM.ChangeConnectMDB((int)enm_MDB.VRF);
                    // bChk makes the master table read and the master replacement happen only for
                    // the first qualifying series; later series only re-run initStaticValue and
                    // copy their own data.
                    if (!bChk)//마스터테이블은 읽었는지 check
                    {
                        _xmlFile.Read_MasterTableMDB();
                    }
                    _xmlFile.initStaticValue(false);

                    CM.ChangeConnectMDB((int)enm_MDB.Multi);//시리즈로 MDB로 변경하기전(멀티MDB에)
                    if (!bChk)//마스터 테이블 초기화하고
                    {
                        STC_GLB.mgo_Dba.Delete_MasterTable();
                        STC_GLB.mgo_Dba.ReplaceMasterTable2MDB();
                        bChk = true;
                    }
                    STC_GLB.mgo_Dba.ReplaceDataTable2MDB(Utils._Series);
                   
                }
            }
        }

        public DataTable Make_DisplayListData()
        {
            SimpleSetting_Class _SC = new SimpleSetting_Class();

            // Data for the display list is read for the current series, and then
            // DIF.LumpingIndrData_DidtZone may replace the table through its ref parameter.
            DataTable _dtRead = STC_GLB.mgo_Dba.Get_LumpingIndoorLIst(Utils._Series);

            //DF 존에 해당하는 유닛 인덱스,모델명,용량
            DIF.LumpingIndrData_DidtZone(Utils._Series, ref _dtRead);

            // The added x* columns hold display text and the d* columns hold numbers. xCalTC,
            // xCalSC, xCalHC, their d* partners and the xReq_* columns are created but not filled
            // here.
            _dtRead.Columns.Add("INDR_MdlName", typeof(String));
            _dtRead.Columns.Add("Exist_Qtity", typeof(int));
            _dtRead.Columns.Add("Qtity", typeof(int));
            _dtRead.Columns.Add("xCapaC", typeof(String));    //표시값
            _dtRead.Columns.Add("dCapaC", typeof(double));    //표시값 최대값
            _dtRead.Columns.Add("xCapaH", typeof(String));
            _dtRead.Columns.Add("dCapaH", typeof(double));
            _dtRead.Columns.Add("xCalTC", typeof(string));   //현열 비용량
            _dtRead.Columns.Add("dCalTC", typeof(double));
            _dtRead.Columns.Add("xCalSC", typeof(String));   //잠열 비용량
            _dtRead.Columns.Add("dCalSC", typeof(double));   //잠열 비용량
            _dtRead.Columns.Add("xCalHC", typeof(string));
            _dtRead.Columns.Add("dCalHC", typeof(double));
            _dtRead.Columns.Add("PipeDia", typeof(String));
            _dtRead.Columns.Add("xAirFlow_H", typeof(double));
            _dtRead.Columns.Add("Pressure", typeof(double));
            _dtRead.Columns.Add("AirFlow", typeof(double));
            _dtRead.Columns.Add("Enabled", typeof(int));
            _dtRead.Columns.Add("xReq_TC", typeof(double));
            _dtRead.Columns.Add("xReq_SC", typeof(String));
            _dtRead.Columns.Add("xReq_HC", typeof(double));

            int _brand = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
            // The Dimension preference is found through the column name in Utils._strPref, while
            // the Piping check below reads the preference row by column index.
            int _dimen = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)enm_Preference.Preference.Dimension]].ToString());

            for (int j = 0; j < _dtRead.Rows.Count; j++)
            {
                //모델명
                if (_brand == (int)enm_Brand.G)
                {
                    _dtRead.Rows[j]["INDR_MdlName"] = _dtRead.Rows[j]["INDR_Name_G"].ToString();
                }
                else
                {
                    _dtRead.Rows[j]["INDR_MdlName"] = _dtRead.Rows[j]["INDR_Name_F"].ToString();
                }

                //용량값은 콤마
                _dtRead.Rows[j]["xCapaC"] = UC.CnvertActCapacity(STC_GLB.Cnvrt_Double(_dtRead.Rows[j]["C_Capa"].ToString()));
                // The numeric copy is parsed back from the converted display text, so dCapaC
                // carries the same rounding the user sees.
                _dtRead.Rows[j]["dCapaC"] = STC_GLB.Cnvrt_Double(_dtRead.Rows[j]["xCapaC"].ToString());
                //용량값은 콤마
                _dtRead.Rows[j]["xCapaH"] = UC.CnvertActCapacity(STC_GLB.Cnvrt_Double(_dtRead.Rows[j]["H_Capa"].ToString()));
                _dtRead.Rows[j]["dCapaH"] = STC_GLB.Cnvrt_Double(_dtRead.Rows[j]["xCapaH"].ToString());

                if (_dimen == (int)enm_Preference.Dimension.inch)
                {
                    _dtRead.Rows[j]["Dimention"] = _dtRead.Rows[j]["Dimention_inch"].ToString();
                }

                // Weight is replaced by its converted display value in place, so this column no
                // longer holds the raw stored weight.
                _dtRead.Rows[j]["Weight"] = UC.CnvertActWeight(STC_GLB.Cnvrt_Double(_dtRead.Rows[j]["Weight"].ToString()));

                // The metric diameters are written first and then overwritten with the ft pair
                // when the Piping preference matches.
                _dtRead.Rows[j]["PipeDia"] = _dtRead.Rows[j]["PPDia_Liquid"].ToString() + "x" +
                       _dtRead.Rows[j]["PPDia_Gas"].ToString();
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][(int)enm_Preference.Preference.Piping].ToString()) == (int)enm_Preference.Piping)
                {
                    _dtRead.Rows[j]["PipeDia"] = _dtRead.Rows[j]["PPDia_Liquid_ft"].ToString() + "x" +
                            _dtRead.Rows[j]["PPDia_Gas_ft"].ToString();
                }

                _dtRead.Rows[j]["xAirFlow_H"] = UC.CnvertActFlow(STC_GLB.Cnvrt_Double(_dtRead.Rows[j]["FanAirFlow_H"].ToString()));

                // Default airflow [0] and static pressure [1] come from SimpleSetting_Class for
                // the series and indoor type.
                double[] daryAF = _SC.Get_AirFlowDefault_StdUnit(Utils._Series, _dtRead.Rows[j]["INDR_Type"].ToString());
                _dtRead.Rows[j]["AirFlow"] = daryAF[0];
                _dtRead.Rows[j]["Pressure"] = daryAF[1];
                // Every row starts disabled.
                _dtRead.Rows[j]["Enabled"] = 0;//일단 불가능하게 설정.
            }

            return _dtRead;
        }

        public String[] Get_Indoor_PipeDis(int pi_INDR_Model)
        {
            // Gas comes first at [0] and liquid at [1], the reverse of Get_Header_PipeDia.
            String[] dAry = { "", "" };

            DataTable _dt = STC_GLB.mgo_Dba.Get_IndoorSpec(pi_INDR_Model);
            if (_dt.Rows.Count > 0)
            {
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][(int)enm_Preference.Preference.Piping].ToString())
                    == (int)enm_Preference.Piping)
                {
                    dAry[0] = _dt.Rows[0]["PPDia_Gas_ft"].ToString();
                    dAry[1] = _dt.Rows[0]["PPDia_Liquid_ft"].ToString();
                }
                else
                {
                    dAry[0] = _dt.Rows[0]["PPDia_Gas"].ToString();
                    dAry[1] = _dt.Rows[0]["PPDia_Liquid"].ToString();
                }
            }

            return dAry;
        }

        public String[] Get_Header_PipeDia(double pd_INDR_ModelCD, int pi_HdrInfo)
        {
            // [0] liquid, [1] Dsc and [2] gas, with the ft or metric set chosen by the Piping
            // preference. All stay empty when no header row exists.
            String[] dAry = { "", "", "" };
            DataTable _dt = STC_GLB.mgo_Dba.Get_M_Header(Utils._Series, pd_INDR_ModelCD, pi_HdrInfo);
            if (_dt.Rows.Count > 0)
            {
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][(int)enm_Preference.Preference.Piping].ToString())
                    == (int)enm_Preference.Piping)
                {
                    dAry[0] = _dt.Rows[0]["PPDia_Liquid_ft"].ToString();
                    dAry[1] = _dt.Rows[0]["PPDia_Dsc_ft"].ToString();
                    dAry[2] = _dt.Rows[0]["PPDia_Gas_ft"].ToString();
                }
                else
                {
                    dAry[0] = _dt.Rows[0]["PPDia_Liquid"].ToString();
                    dAry[1] = _dt.Rows[0]["PPDia_Dsc"].ToString();
                    dAry[2] = _dt.Rows[0]["PPDia_Gas"].ToString();
                }
            }

            return dAry;
        }

        public String[] Get_RB4_PipeDia(string ws_OutDR_Type, double pd_capa, int pi_RBinfo, int pi_Shut_Off_Valve_Flag)
        {
            String[] dAry = { "", "", "" };

            // The RB info code sets the port count for the query: 3 means 8 ports, 4 means 12, and
            // any other value means 4.
            int _PortNos = 4;
            if (pi_RBinfo == 3)
            {
                _PortNos = 8;
            }
            else if (pi_RBinfo == 4)
            {
                _PortNos = 12;
            }

            DataTable _dt = STC_GLB.mgo_Dba.get_M_RbUnit(
                Utils._Series, ws_OutDR_Type, _PortNos, pd_capa, pi_Shut_Off_Valve_Flag);
            if (_dt.Rows.Count > 0)
            {
                DataView _dtL0 = new DataView(_dt);
                // After the query, the filter threshold is reset to 4. Rows with Max_IndrNos of at
                // least 4 are sorted by Max_Capa ascending, and the smallest capacity row supplies
                // the diameters.
                _PortNos = 4;
                _dtL0.RowFilter = string.Format("Max_IndrNos >= {0}", _PortNos);
                _dtL0.Sort = "Max_Capa";
                if (_dtL0.Count > 0)
                {
                    if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][(int)enm_Preference.Preference.Piping].ToString())
                        == (int)enm_Preference.Piping)
                    {
                        dAry[0] = _dtL0[0]["PPDia_Liquid_ft"].ToString();
                        dAry[1] = _dtL0[0]["PPDia_Dsc_ft"].ToString();
                        dAry[2] = _dtL0[0]["PPDia_Gas_ft"].ToString();
                    }
                    else
                    {
                        dAry[0] = _dtL0[0]["PPDia_Liquid"].ToString();
                        dAry[1] = _dtL0[0]["PPDia_Dsc"].ToString();
                        dAry[2] = _dtL0[0]["PPDia_Gas"].ToString();
                    }
                }
            }

            return dAry;
        }

        public String[] Get_Outdoor_PipeDia(int pi_Outdr_Model)
        {
            // Only the first two slots are filled, gas then liquid; the third stays empty.
            String[] dAry = { "", "", "" };

            DataTable _dt = STC_GLB.mgo_Dba.Get_OutdoorSpec(pi_Outdr_Model);
            if (_dt.Rows.Count > 0)
            {
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][(int)enm_Preference.Preference.Piping].ToString())
                    == (int)enm_Preference.Piping)
                {
                    dAry[0] = _dt.Rows[0]["PPDia_Gas_ft"].ToString();
                    dAry[1] = _dt.Rows[0]["PPDia_Liquid_ft"].ToString();
                }
                else
                {
                    dAry[0] = _dt.Rows[0]["PPDia_Gas"].ToString();
                    dAry[1] = _dt.Rows[0]["PPDia_Liquid"].ToString();
                }
            }

            return dAry;
        }

        public Image Get_RCImage(string ps_RCType)
        {
            Image picture = null;

            int _RC = STC_GLB.Cnvrt_int(0, ps_RCType);
            DataTable dt = STC_GLB.mgo_Dba.Get_M_RCType(_RC);
            if (dt.Rows.Count > 0)
            {
                // Only the picture file name comes from the RC type row, and the image is returned
                // as CM produces it. The result is null when the RC type has no row.
                picture = CM.get_OutdoorPictureImage(dt.Rows[0]["Pict_FileName"].ToString());
            }

            return picture;
        }

        public void Update_TotalLength_ML(int pi_HrFlag, string ps_Outdr_Index)
        {
            double _d_Length = 0;
            // The -1 call supplies the base piping lengths. Heat recovery types (HRV, HR) add the
            // rows of the 1 call, so lengths 10 and 15 plus 5 store 30.
            DataTable _dt = STC_GLB.mgo_Dba.get_IndoorPipe(Utils._Series, ps_Outdr_Index, -1);
            for (int i = 0; i < _dt.Rows.Count; i++)
            {
                _d_Length = _d_Length + STC_GLB.Cnvrt_Double(_dt.Rows[i]["Plength"].ToString());
            }

            if (pi_HrFlag == (int)enm_OutdoorType.HRV
                || pi_HrFlag == (int)enm_OutdoorType.HR)
            {
                _dt = STC_GLB.mgo_Dba.get_IndoorPipe(Utils._Series, ps_Outdr_Index, 1);
                for (int i = 0; i < _dt.Rows.Count; i++)
                {
                    _d_Length = _d_Length + STC_GLB.Cnvrt_Double(_dt.Rows[i]["Plength"].ToString());
                }
            }

            // The total is written back even when no pipe rows were found, in which case 0 is
            // stored.
            STC_GLB.mgo_Dba.Update_ActualPipe_ML(Utils._Series, ps_Outdr_Index, _d_Length);
        }

        public int Get_Indoor_SlmConFlg(string ps_INDR_Model)
        {
            int returnValue = 0;

            int _INDR_Model_CD = STC_GLB.Cnvrt_int(0, ps_INDR_Model);
            DataTable _dtIndoor = STC_GLB.mgo_Dba.Get_IndoorSpec(_INDR_Model_CD);
            if (_dtIndoor.Rows.Count > 0)
            {
                // Returns SlmConFlg from the indoor spec, or 0 when the model has no spec row.
                returnValue = STC_GLB.Cnvrt_int(0, _dtIndoor.Rows[0]["SlmConFlg"].ToString());
            }

            return returnValue;
        }

        public DataTable Make_ReducerDataTable()
        {
            String MN = "M_Reducer";
            // The reducer master gets an extra Nos column, which starts as DBNull for every row.
            DataTable _dtDt = STC_GLB.mgo_Dba.Get_MasterData(MN);
            _dtDt.Columns.Add("Nos", typeof(int));

            return _dtDt;
        }

        public DataTable Make_ReducerKitDataTable()
        {
            // Returns an empty table with only the four schema columns and no rows.
            DataTable _redKit = new DataTable("M_ReducerKit");
            _redKit.Columns.Add("Optn_ID", System.Type.GetType("System.Int32"));
            _redKit.Columns.Add("Optn_Kind", System.Type.GetType("System.Int32"));
            _redKit.Columns.Add("Kind", System.Type.GetType("System.Int32"));
            _redKit.Columns.Add("Nos", typeof(int));

            return _redKit;
        }

        public List<int> Get_ExceptEstimation_MaterialList()
        {
            List<int> _MatlList = new List<int>();

            String MN = "M_MaterialList";
            DataTable _dtML = STC_GLB.mgo_Dba.Get_MasterData(MN);
            DataView _dtView = new DataView(_dtML);
            // Only materials whose TypeUM equals enm_UM_Flag.Y are listed, each as its
            // Material_Kind integer in view order.
            _dtView.RowFilter = "TypeUM = " + (int)enm_UM_Flag.Y;

            for (int i = 0; i < _dtView.Count; i++)
            {
                _MatlList.Add(STC_GLB.Cnvrt_int(0, _dtView[i]["Material_Kind"].ToString()));
            }

            return _MatlList;
        }

        public void Make_IndoorGrpLineInfo(DataTable pdt_RcGr, DataTable pdt_IndoorLine)
        {
            // This snapshot keeps the original Indoor_LineNos for lookups while the loop
            // overwrites RCGr_LineNos in the live table.
            DataTable _dtIF = pdt_IndoorLine.Copy();
            for (int i = 0; i < pdt_IndoorLine.Rows.Count; i++)
            {
                // Each unit starts with its own line count, and only group members are changed
                // below.
                pdt_IndoorLine.Rows[i]["RCGr_LineNos"] = pdt_IndoorLine.Rows[i]["Indoor_LineNos"];

                int _Conn = STC_GLB.Cnvrt_int(0, pdt_IndoorLine.Rows[i]["CnectOrder"].ToString());
                //기본 order = index 대응
                if (Utils._Series == enm_Series.ML.ToString())
                {
                    // In the ML series a row's position, counted from 1, stands in for its
                    // CnectOrder when finding its group.
                    _Conn = i + 1;
                }

                DataRow[] _dtCR = pdt_RcGr.Select(string.Format("CnectOrder = {0}", _Conn));
                if (_dtCR.Length > 0)
                {
                    int _Gr = STC_GLB.Cnvrt_int(0, _dtCR[0]["RCGrNo"].ToString());
                    pdt_IndoorLine.Rows[i]["RCGrNo"] = _Gr;
                    // A unit whose order equals its group number leads the group, and the group's
                    // combined value is computed once, on the leader. Other grouped units get 0
                    // here and are filled in the second pass.
                    if (_Conn == _Gr)
                    {
                        DataRow[] _dtRG = pdt_RcGr.Select(string.Format("RCGrNo = {0}", _Conn));
                        int _GrLn = 0;
                        for (int j = 0; j < _dtRG.Length; j++)
                        {
                            int _Inx = STC_GLB.Cnvrt_int(0, _dtRG[j]["CnectOrder"].ToString());
                            //기본 order = index 대응
                            if (Utils._Series == enm_Series.ML.ToString() && (_dtIF.Rows.Count > (_Inx - 1)))
                            {
                                // In ML, the member's order is treated as a 1-based row position
                                // in the snapshot and translated to that row's CnectOrder. The
                                // bounds check skips the translation past the last row.
                                _Inx = STC_GLB.Cnvrt_int(0, _dtIF.Rows[_Inx - 1]["CnectOrder"].ToString());
                            }

                            DataRow[] _dtIR = _dtIF.Select(string.Format("CnectOrder = {0}", _Inx));
                            if (_dtIR.Length > 0)
                            {
                                int _ILn = STC_GLB.Cnvrt_int(0, _dtIR[0]["Indoor_LineNos"].ToString());
                                // The first member's value is taken as found. Later negative
                                // values or differing positive values set -99, and zero values are
                                // ignored. Example: members with 2, 0, 2 give 2; members with 2
                                // and 3 give -99.
                                if (_GrLn == 0)
                                {
                                    _GrLn = _ILn;
                                }
                                else if (_ILn < 0)
                                {
                                    _GrLn = -99;
                                }
                                else if (_ILn > 0)
                                {
                                    if (_GrLn != _ILn)
                                    {
                                        _GrLn = -99;
                                    }
                                }
                            }
                        }
                        pdt_IndoorLine.Rows[i]["RCGr_LineNos"] = _GrLn;
                    }
                    else if (_Gr > 0)
                    {
                        pdt_IndoorLine.Rows[i]["RCGr_LineNos"] = 0;
                    }
                }
            }

            // A second snapshot captures the leader values just computed, so members can copy from
            // their leader.
            _dtIF = pdt_IndoorLine.Copy();
            for (int i = 0; i < pdt_IndoorLine.Rows.Count; i++)
            {
                if (STC_GLB.Cnvrt_int(0, pdt_IndoorLine.Rows[i]["RCGr_LineNos"].ToString()) == 0)
                {
                    int _Gr = STC_GLB.Cnvrt_int(0, pdt_IndoorLine.Rows[i]["RCGrNo"].ToString());
                    // Members look up their leader by the group number as a CnectOrder. In ML the
                    // leader is taken instead as the row at position _Gr-1, which overrides the
                    // value found by order.
                    DataRow[] _dtIR = _dtIF.Select(string.Format("CnectOrder = {0}", _Gr));
                    if (_dtIR.Length > 0)
                    {
                        pdt_IndoorLine.Rows[i]["RCGr_LineNos"] = _dtIR[0]["RCGr_LineNos"];
                    }

                    //기본 order = index 대응
                    if(Utils._Series == enm_Series.ML.ToString() && _Gr > 0)
                    {
                        pdt_IndoorLine.Rows[i]["RCGr_LineNos"] = STC_GLB.Cnvrt_int(0, _dtIF.Rows[_Gr - 1]["RCGr_LineNos"].ToString());
                    }
                }
            }
        }

        public DataTable Make_IndoorGrLineInfo(DataTable pdt_Indoor, DataTable pdt_Option)
        {
            // Builds one row per indoor. It holds the model's own line count, the combined count
            // of both remote controllers, and the options' count and wired option total. These are
            // merged by Get_Indoor_LineNos with RCGrNo set to 0.
            int _WN = 0;
            DataTable _dtNN = Make_IndoorGrLineTable();
            foreach (DataRow dr in pdt_Indoor.Rows)
            {
                DataRow _dtR = _dtNN.NewRow();
                _dtR["INDR_Index"] = dr["INDR_Index"];
                _dtR["CnectOrder"] = dr["CnectOrder"].ToString();
                _dtR["INDR_OwnLineNos"] = Get_IndoorTypeLineNos(dr["INDR_Model"].ToString());
                _dtR["RC_LineNos"] = Get_RC_LineNos(dr["RC1_Type"].ToString(), dr["RC2_Type"].ToString());
                // Each indoor gets its own filtered copy of the option rows, so the option count
                // is per unit.
                DataTable _dt = Get_IndoorOptions(pdt_Option, dr["INDR_Index"].ToString());
                _dtR["Option_LineNos"] = Get_IndrOption_LineNos(_dt, out _WN);
                _dtR["WiredOptionNos"] = _WN;
                _dtR["Indoor_LineNos"] = Get_Indoor_LineNos(_dtR);
                _dtR["RCGrNo"] = 0;

                _dtNN.Rows.Add(_dtR);
            }

            return _dtNN;
        }

        private DataTable Get_IndoorOptions(DataTable gdt_Option, String ps_INDR_Index)
        {
            // INDR_Index is inserted unquoted, so it must be numeric text. ToTable returns a
            // separate table, leaving gdt_Option untouched.
            DataView _dtView = new DataView(gdt_Option);
            _dtView.RowFilter = "INDR_Index = " + ps_INDR_Index;

            return _dtView.ToTable();
        }

        private List<String> Get_IndoorOptions_Old(DataTable gdt_Option, String ps_INDR_Index)
        {
            List<String> _Optn = new List<string>();

            // Same filter, but returns only the Optn_Kind texts in view order.
            DataView _dtView = new DataView(gdt_Option);
            _dtView.RowFilter = "INDR_Index = " + ps_INDR_Index;
            foreach (DataRowView drv in _dtView)
            {
                _Optn.Add(drv["Optn_Kind"].ToString());
            }

            return _Optn;
        }

        /// <summary>
        /// 각실내기 연결최대개수
        /// </summary>
        /// <param name="pdtRow"></param>
        /// <returns></returns>
        public int Get_Indoor_LineNos(DataRow pdtRow)
        {
            // Sources are checked in the order own model, remote controllers, options. Zero means
            // no requirement, and a nonzero value that differs from one already set returns -99 at
            // once. Example: own 0, RC 2, option 2 gives 2; own 2, RC 3 gives -99.
            int _Sum = STC_GLB.Cnvrt_int(0, pdtRow["INDR_OwnLineNos"].ToString());
            if (_Sum == 0)
            {
                _Sum = STC_GLB.Cnvrt_int(0, pdtRow["RC_LineNos"].ToString());
            }
            else
            {
                int _Ssum = STC_GLB.Cnvrt_int(0, pdtRow["RC_LineNos"].ToString());
                if (_Ssum != 0 && _Sum != _Ssum)
                {
                    return -99;
                }
            }

            if (_Sum == 0)
            {
                _Sum = STC_GLB.Cnvrt_int(0, pdtRow["Option_LineNos"].ToString());
            }
            else
            {
                int _Ssum = STC_GLB.Cnvrt_int(0, pdtRow["Option_LineNos"].ToString());
                if (_Ssum != 0 && _Sum != _Ssum)
                {
                    return -99;
                }
            }

            return _Sum;
        }

        public DataTable Make_IndoorGrLineTable()
        {
            // Indoor_LineNos is typed as String while the other count columns are int, so the
            // value from Get_Indoor_LineNos is stored as text.
            return new DataTable()
            {
                Columns =
                     {
                        { "INDR_Index", typeof (int) },
                        { "CnectOrder", typeof (int) },
                        { "INDR_OwnLineNos", typeof (int) },
                        { "RC_LineNos", typeof (int) },
                        { "Option_LineNos", typeof (int) },
                        { "WiredOptionNos", typeof (int) },
                        { "Indoor_LineNos", typeof (String) },
                        { "RCGrNo", typeof (int) },
                        { "RCGr_LineNos", typeof (int) }
                     }
            };
        }

        public int Get_IndoorTypeLineNos(String ps_INDR_Model)
        {
            int _Ln = 0;

            int _Indr = STC_GLB.Cnvrt_int(0, ps_INDR_Model);
            DataTable _dtIndoor = STC_GLB.mgo_Dba.Get_IndoorSpec(_Indr);
            if (_dtIndoor.Rows.Count > 0)
            {
                // A LineNos of 1 is treated like 0, meaning no constraint. Only values of 2 or
                // more, or negatives, carry into the group checks.
                _Ln = STC_GLB.Cnvrt_int(0, _dtIndoor.Rows[0]["LineNos"].ToString());
                if (_Ln == 1)
                {
                    _Ln = 0;
                }
            }

            return _Ln;
        }

        public int Get_RC_LineNos(String RC1_Type, String RC2_Type)
        {
            int _Ln = 0;
            int _C_1 = 0;

            // Two passes read RC1 then RC2; a type code of 0 or less is skipped. Values of 1
            // become 0 and differing nonzero values give -99. Example: RC1 with 2 and RC2 with 1
            // gives 2.
            for (int i = 0; i < 2; i++)
            {
                if (i == 1)
                {
                    _C_1 = STC_GLB.Cnvrt_int(0, RC2_Type);
                }
                else
                {
                    _C_1 = STC_GLB.Cnvrt_int(0, RC1_Type);
                }
                if (_C_1 > 0)
                {
                    DataTable _dtR1 = STC_GLB.mgo_Dba.Get_M_RCType(_C_1);
                    if (_dtR1.Rows.Count > 0)
                    {
                        int _L1 = STC_GLB.Cnvrt_int(0, _dtR1.Rows[0]["LineNos"].ToString());
                        if (_L1 == 1)
                        {
                            _L1 = 0;
                        }
                        if (_Ln == 0)
                        {
                            _Ln = _L1;
                        }
                        else
                        {
                            if (_L1 != 0)
                            {
                                if (_Ln != _L1)
                                {
                                    _Ln = -99;
                                }
                            }
                        }
                    }
                }
            }

            return _Ln;
        }

        public int Get_WiredRC_EmptyPortNos(int pi_RCPrtNos, String RC1_Type, String RC2_Type)
        {
            // Starts from the port count and subtracts one for each examined controller whose type
            // has a LineNos above 0. Unlike Get_RC_LineNos, a value of 1 counts here. Example: 2
            // ports with only RC1 wired gives 1.
            int _Nos = pi_RCPrtNos;

            int _C_1 = 0;

            for (int i = 0; i < pi_RCPrtNos; i++)
            {
                // Index 1 reads RC2_Type, and every other index reads RC1_Type.
                if (i == 1)
                {
                    _C_1 = STC_GLB.Cnvrt_int(0, RC2_Type);
                }
                else
                {
                    _C_1 = STC_GLB.Cnvrt_int(0, RC1_Type);
                }
                if (_C_1 > 0)
                {
                    DataTable _dtR1 = STC_GLB.mgo_Dba.Get_M_RCType(_C_1);
                    if (_dtR1.Rows.Count > 0)
                    {

                        if (STC_GLB.Cnvrt_int(0, _dtR1.Rows[0]["LineNos"].ToString()) > 0)
                        {
                            _Nos--;
                        }
                    }
                }
            }

            return _Nos;
        }

        public int Get_RC_LineNos(String RC_Type)
        {
            int _Ln = 0;

            // Returns the raw LineNos of one RC type, without the 1-to-0 mapping used in the
            // two-controller overload.
            DataTable _dtR1 = STC_GLB.mgo_Dba.Get_M_RCType(STC_GLB.Cnvrt_int(0, RC_Type));
            if (_dtR1.Rows.Count > 0)
            {
                _Ln = STC_GLB.Cnvrt_int(0, _dtR1.Rows[0]["LineNos"].ToString());
            }

            return _Ln;
        }

        public int Get_IndrOption_LineNos(DataTable pdt_OptnTable, out int pi_WiredOptionNos)
        {
            pi_WiredOptionNos = 0;

            int _Ln = 0;

            // Each option's kind supplies LineNos. Kinds with 1 or more add the row's Nos to the
            // wired total, and 1 is then treated as no constraint. Differing nonzero counts set
            // -99 and stop the loop, so the wired total covers only rows already seen.
            for (int i = 0; i < pdt_OptnTable.Rows.Count; i++)
            {
                DataTable _dt0 = STC_GLB.mgo_Dba.Get_M_OptionKind(pdt_OptnTable.Rows[i]["Optn_Kind"].ToString());
                if (_dt0.Rows.Count > 0)
                {
                    int _L1 = STC_GLB.Cnvrt_int(0, _dt0.Rows[0]["LineNos"].ToString());
                    if (_L1 == 1)
                    {
                        _L1 = 0;
                        pi_WiredOptionNos = pi_WiredOptionNos + STC_GLB.Cnvrt_int(0, pdt_OptnTable.Rows[i]["Nos"].ToString());
                    }
                    else if (_L1 > 1)
                    {
                        pi_WiredOptionNos = pi_WiredOptionNos + STC_GLB.Cnvrt_int(0, pdt_OptnTable.Rows[i]["Nos"].ToString());
                    }
                    if (_Ln == 0)
                    {
                        _Ln = _L1;
                    }
                    else if (_L1 != 0)
                    {
                        if (_Ln != _L1)
                        {
                            _Ln = -99;
                            break;
                        }
                    }
                }
            }

            return _Ln;
        }


        public int Get_IndrOption_LineNos_Old(List<String> pl_Optn_Kinds, out int pi_WiredOptionNos)
        {
            pi_WiredOptionNos = 0;

            int _Ln = 0;

            // Same combination rule as Get_IndrOption_LineNos, but each listed kind adds exactly
            // one to the wired total instead of its Nos value.
            for (int i = 0; i < pl_Optn_Kinds.Count; i++)
            {
                DataTable _dt0 = STC_GLB.mgo_Dba.Get_M_OptionKind(pl_Optn_Kinds[i]);
                if (_dt0.Rows.Count > 0)
                {
                    int _L1 = STC_GLB.Cnvrt_int(0, _dt0.Rows[0]["LineNos"].ToString());
                    if (_L1 == 1)
                    {
                        _L1 = 0;
                        pi_WiredOptionNos = pi_WiredOptionNos + 1;
                    }
                    else if (_L1 > 1)
                    {
                        pi_WiredOptionNos = pi_WiredOptionNos + 1;
                    }
                    if (_Ln == 0)
                    {
                        _Ln = _L1;
                    }
                    else if (_L1 != 0)
                    {
                        if (_Ln != _L1)
                        {
                            _Ln = -99;
                            break;
                        }
                    }
                }
            }

            return _Ln;
        }

        public DataTable Make_IndoorOptionTable()
        {
            DataTable _dt = new DataTable("IndrOption");
            _dt.Columns.Add("INDR_Index", typeof(int));
            _dt.Columns.Add("Series", typeof(string));
            _dt.Columns.Add("Optn_Kind", typeof(int));
            _dt.Columns.Add("Nos", typeof(int));
            _dt.Columns.Add("Name", typeof(string));
            _dt.Columns.Add("Model", typeof(string));

            // INDR_Index plus Optn_Kind is the key, so each unit can hold a given option kind only
            // once in this table.
            _dt.PrimaryKey = new DataColumn[] { _dt.Columns["INDR_Index"], _dt.Columns["Optn_Kind"] };

            return _dt;
        }

        public void Make_IndoorOptions(DataTable pdt_Indoor, DataTable pdt_IndrOption)
        {
            // The target is emptied first, then refilled from the in-memory option table Tables[1]
            // for the indoors passed in under the current series.
            pdt_IndrOption.Clear();
            foreach (DataRow dr in pdt_Indoor.Rows)
            {
                String _Fil = string.Format("INDR_Index = {0} And Series = {1}", dr["INDR_Index"].ToString()
                                                                                    , Utils.StringAdd(Utils._Series));
                DataRow[] _dtRow = Utils._dstIndoor.Tables[1].Select(_Fil);
                for (int i = 0; i < _dtRow.Length; i++)
                {
                    // ImportRow copies the values into pdt_IndrOption, so later edits there do not
                    // change Utils._dstIndoor.
                    pdt_IndrOption.ImportRow(_dtRow[i]);
                }
            }
        }

        public void Make_IndoorOptions_FromMDB(DataTable pdt_Indoor, DataTable pdt_IndrOption)
        {
            pdt_IndrOption.Clear();
            foreach (DataRow dr in pdt_Indoor.Rows)
            {
                String _Fil = string.Format("INDR_Index = {0} And Series = {1}", dr["INDR_Index"].ToString()
                                                                                    , Utils.StringAdd(Utils._Series));
                // Same result as Make_IndoorOptions, but the option rows come from the database,
                // which is queried once per indoor row.
                DataTable _dts = STC_GLB.mgo_Dba.get_IndoorOption( 0, Utils._Series );
                DataRow[] _dtRow = _dts.Select(_Fil);
                for (int i = 0; i < _dtRow.Length; i++)
                {
                    pdt_IndrOption.ImportRow(_dtRow[i]);
                }
            }
        }

        public String Get_IndoorRCTanshiMarke(string ps_INDR_Model)
        {
            String outValue = "";

            int _INDR_Model_CD = STC_GLB.Cnvrt_int(0, ps_INDR_Model);
            DataTable _dtIndoor = STC_GLB.mgo_Dba.Get_IndoorSpec(_INDR_Model_CD);
            if (_dtIndoor.Rows.Count > 0)
            {
                // Returns the y1y2y3 column text as stored, or an empty string when the model has
                // no spec row.
                outValue = _dtIndoor.Rows[0]["y1y2y3"].ToString();
            }

            return outValue;
        }

        public double Get_Outdoor_Fan1Val(int pi_OutDR_Model)
        {
            double dbValue = 0;

            DataTable _dtOt = STC_GLB.mgo_Dba.Get_OutdoorSpec(pi_OutDR_Model);
            if (_dtOt.Rows.Count > 0)
            {
                // Returns Fan1 from the outdoor spec as a double, or 0 when the model has no row.
                dbValue = STC_GLB.Cnvrt_Double(_dtOt.Rows[0]["Fan1"].ToString());
            }

            return dbValue;
        }

        public int Get_Outdoor_HP(int pi_OutDR_Model)
        {
            int dbValue = 0;

            DataTable _dtOt = STC_GLB.mgo_Dba.Get_OutdoorSpec(pi_OutDR_Model);
            if (_dtOt.Rows.Count > 0)
            {
                // Returns HP from the outdoor spec as an int, or 0 when the model has no row.
                dbValue = STC_GLB.Cnvrt_int(0, _dtOt.Rows[0]["HP"].ToString());
            }

            return dbValue;
        }

        #region " 경쟁사 비교화면 데이터살정 "

        public void Add_CompetitorProductDisplayData(DataTable pdt_Cmpttr)
        {
            // These columns are added unconditionally, so a table that already has any of them
            // makes the Add call fail; each comparison table goes through this method once.
            pdt_Cmpttr.Columns.Add("Own_ModelName", typeof(string));  //당사 모델이름
            pdt_Cmpttr.Columns.Add("Own_RCC", typeof(double));          //당사 정격냉방
            pdt_Cmpttr.Columns.Add("Own_RCH", typeof(double));          //당사 정격난방
            pdt_Cmpttr.Columns.Add("xCmpt_RCC", typeof(string));        //외부제품 정격냉방
            pdt_Cmpttr.Columns.Add("xCmpt_RCH", typeof(string));        //외부제품 정격난방
            pdt_Cmpttr.Columns.Add("dCmpt_RCC", typeof(double));        //외부제품 정격냉방
            pdt_Cmpttr.Columns.Add("dCmpt_RCH", typeof(double));        //외부제품 정격난방
            pdt_Cmpttr.Columns.Add("xOwn_RCC", typeof(string));         //당사 정격냉방
            pdt_Cmpttr.Columns.Add("xOwn_RCH", typeof(string));          //당사 정격난방
            pdt_Cmpttr.Columns.Add("dOwn_RCC", typeof(double));         //당사 정격냉방
            pdt_Cmpttr.Columns.Add("dOwn_RCH", typeof(double));          //당사 정격난방
            pdt_Cmpttr.Columns.Add("Discon_Flg", typeof(int));
            pdt_Cmpttr.Columns.Add("UnitName", typeof(string));
            pdt_Cmpttr.Columns.Add("TypeName", typeof(string));

            for (int j = 0; j < pdt_Cmpttr.Rows.Count; j++)
            {
                Set_OwnProductsData(pdt_Cmpttr.Rows[j]);
            }
        }

        public void Set_OwnProductsData(DataRow pdtR)
        {
            // Unit 1 is handled as an indoor and 2 as an outdoor. Other unit values still get
            // competitor capacities and the Nos cleanup, but no own-product data.
            int _Unit = STC_GLB.Cnvrt_int(0, pdtR["Unit"].ToString());
            if (_Unit == 1)//indoor
            {
                // Type names are always resolved under the V2 series.
                pdtR["UnitName"] = STC_GLB.mgo_Dba.Get_Language(215);
                pdtR["TypeName"] = STC_GLB.mgo_Dba.Get_IndoorTypeName(enm_Series.V2.ToString(),
                                                                        pdtR["Type"].ToString());
            }
            else if (_Unit == 2)//outdoor
            {
                pdtR["UnitName"] = STC_GLB.mgo_Dba.Get_Language(28);
                pdtR["TypeName"] = STC_GLB.mgo_Dba.Get_OutdoorTypeName(enm_Series.V2.ToString(),
                                                                        pdtR["Type"].ToString());
            }

            // The competitor capacities are kept twice: as converted display text in x* columns
            // and as raw numbers in d* columns.
            double _d = STC_GLB.Cnvrt_Double(pdtR["Cmpt_RCC"].ToString());
            pdtR["xCmpt_RCC"] = UC.CnvertActCapacity(_d);
            pdtR["dCmpt_RCC"] = _d;
            _d = STC_GLB.Cnvrt_Double(pdtR["Cmpt_RCH"].ToString());
            pdtR["xCmpt_RCH"] = UC.CnvertActCapacity(_d);
            pdtR["dCmpt_RCH"] = _d;

            if (_Unit == 1)//indoor
            {
                DataTable _dtI = STC_GLB.mgo_Dba.Get_IndoorSpec(STC_GLB.Cnvrt_int(0, pdtR["Own_Model"].ToString()));
                if (_dtI.Rows.Count > 0)
                {
                    if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_Brand.G)
                    {
                        pdtR["Own_ModelName"] = _dtI.Rows[0]["INDR_Name_G"].ToString();
                    }
                    else
                    {
                        pdtR["Own_ModelName"] = _dtI.Rows[0]["INDR_Name_F"].ToString();
                    }

                    pdtR["Own_RCC"] = _dtI.Rows[0]["C_Capa"].ToString();
                    _d = STC_GLB.Cnvrt_Double(_dtI.Rows[0]["C_Capa"].ToString());
                    pdtR["xOwn_RCC"] = UC.CnvertActCapacity(_d);
                    pdtR["dOwn_RCC"] = _d;

                    pdtR["Own_RCH"] = _dtI.Rows[0]["H_Capa"].ToString();
                    _d = STC_GLB.Cnvrt_Double(_dtI.Rows[0]["H_Capa"].ToString());
                    pdtR["xOwn_RCH"] = UC.CnvertActCapacity(_d);
                    pdtR["dOwn_RCH"] = _d;

                    pdtR["Discon_Flg"] = STC_GLB.Cnvrt_int(0, _dtI.Rows[0]["Discon_Flg"].ToString());
                    // A Discon_Flg of 1 puts a "*" before the own model name.
                    if (STC_GLB.Cnvrt_int(0, _dtI.Rows[0]["Discon_Flg"].ToString()) == 1)
                    {
                        pdtR["Own_ModelName"] = "*" + pdtR["Own_ModelName"].ToString();
                    }
                }
            }
            else if (_Unit == 2)//outdoor
            {
                DataTable _dtI = STC_GLB.mgo_Dba.Get_OutdoorSpec(STC_GLB.Cnvrt_int(0, pdtR["Own_Model"].ToString()));
                if (_dtI.Rows.Count > 0)
                {
                    if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_Brand.G)
                    {
                        pdtR["Own_ModelName"] = _dtI.Rows[0]["OutDR_Name_G"].ToString();
                    }
                    else
                    {
                        pdtR["Own_ModelName"] = _dtI.Rows[0]["OutDR_Name_F"].ToString();
                    }

                    pdtR["Own_RCC"] = _dtI.Rows[0]["C_Capa"].ToString();
                    _d = STC_GLB.Cnvrt_Double(_dtI.Rows[0]["C_Capa"].ToString());
                    pdtR["xOwn_RCC"] = UC.CnvertActCapacity(_d);
                    pdtR["dOwn_RCC"] = _d;

                    pdtR["Own_RCH"] = _dtI.Rows[0]["H_Capa"].ToString();
                    _d = STC_GLB.Cnvrt_Double(_dtI.Rows[0]["H_Capa"].ToString());
                    pdtR["xOwn_RCH"] = UC.CnvertActCapacity(_d);
                    pdtR["dOwn_RCH"] = _d;

                    pdtR["Discon_Flg"] = STC_GLB.Cnvrt_int(0, _dtI.Rows[0]["Discon_Flg"].ToString());
                    if (STC_GLB.Cnvrt_int(0, _dtI.Rows[0]["Discon_Flg"].ToString()) == 1)
                    {
                        pdtR["Own_ModelName"] = "*" + pdtR["Own_ModelName"].ToString();
                    }
                }
            }

            // A Nos of "0" becomes DBNull, which shows as a blank cell.
            if (pdtR["Nos"].ToString() == "0")
            {
                pdtR["Nos"] = DBNull.Value;
            }
        }

        #endregion

        public DataTable Make_CmbBoxDataTable()
        {
            // Schema for combo-box binding, with an int value member and a String display member.
            return new DataTable()
            {
                Columns =
                    {
                        { "ValueMember", typeof (int) },
                        { "DisplayMember", typeof (String) }
                    }
            };
        }

        public int Get_ProtectFlag_Controllers(int pi_CntrllrID, string ps_Series)
        {
            int iProt = 0;

            DataTable _dt = STC_GLB.mgo_Dba.Get_D_Controllers(pi_CntrllrID, ps_Series);
            if (_dt.Rows.Count > 0)
            {
                // Returns PrtctFlag of the project controller record, or 0 when none exists.
                iProt = STC_GLB.Cnvrt_int(0, _dt.Rows[0]["PrtctFlag"].ToString());
            }

            return iProt;
        }

        public int Get_RC_IgnrFlg(string ps_Series, string ps_RC_Type)
        {
            int _iFlag = 0;

            // The RC type is read from the database that belongs to ps_Series, and the previously
            // connected kind is passed back before returning.
            int _Now = CM.Get_ConnectMDBKind();
            int _Idx = CM.Get_MDBKindFromSeries(ps_Series);

            CM.ChangeConnectMDB(_Idx);

            DataTable _dtR1 = STC_GLB.mgo_Dba.Get_M_RCType(STC_GLB.Cnvrt_int(0, ps_RC_Type));
            if (_dtR1.Rows.Count > 0)
            {
                _iFlag = STC_GLB.Cnvrt_int(0, _dtR1.Rows[0]["IgnrCSVFlag"].ToString());
            }

            CM.ChangeConnectMDB(_Now);

            return _iFlag;
        }

        #region " Series List "

        public String[] Get_Series_Para(string ps_Series, string ps_Outdr_Type)
        {
            // The four param columns are returned as text in order, all empty when the series and
            // outdoor type have no row.
            String[] _dtList = { "", "", "", "" };
            DataTable _dtAc = STC_GLB.mgo_Dba.Get_M_Series(ps_Series, ps_Outdr_Type);
            if (_dtAc.Rows.Count > 0)
            {
                _dtList[0] = _dtAc.Rows[0]["param1"].ToString();
                _dtList[1] = _dtAc.Rows[0]["param2"].ToString();
                _dtList[2] = _dtAc.Rows[0]["param3"].ToString();
                _dtList[3] = _dtAc.Rows[0]["param4"].ToString();
            }

            return _dtList;
        }
        #endregion

        #region " Pipe Limit "
        public double Get_PipeLength_Limit(int pi_kind, string ps_Series, string ws_Outdr_Model, int pi_xindex)
        {
            double dt_Length = 0;

            // The lookup uses Utils._Series; ps_Series is not read. pi_xindex is passed on as the
            // third argument.
            DataTable _dtOut = DIF.Get_M_PipeSize_L(Utils._Series, ws_Outdr_Model, pi_xindex);
            if (_dtOut.Rows.Count > 0)
            {
                // Kind 0 gives the total length limit, 1 gives Lmt_PipeLength_b and 2 gives
                // Refg_Coeff; any other kind returns 0.
                if (pi_kind == 0)
                {
                    dt_Length = STC_GLB.Cnvrt_Double(_dtOut.Rows[0]["Lmt_PipeLength_Total"].ToString());
                }
                else if (pi_kind == 1)
                {
                    dt_Length = STC_GLB.Cnvrt_Double(_dtOut.Rows[0]["Lmt_PipeLength_b"].ToString());
                }
                else if (pi_kind == 2)
                {
                    dt_Length = STC_GLB.Cnvrt_Double(_dtOut.Rows[0]["Refg_Coeff"].ToString());
                }
            }

            return dt_Length;
        }
        #endregion

        #region " Outdoor Name "

        public String Get_Outdoor_TypeName_SN(string ps_OutDR_Type)
        {
            String outValue = "";

            DataTable _dtl = STC_GLB.mgo_Dba.Get_OutdoorType_SN(enm_Series.SN.ToString());
            // The type is inserted unquoted, so it must be numeric text; the Message column of the
            // first match is returned.
            DataRow[] _drA = _dtl.Select(string.Format("OutDR_Type = {0}", ps_OutDR_Type));

            if (_drA.Length > 0)
            {
                outValue = _drA[0]["Message"].ToString();
            }

            return outValue;
        }
        #endregion

        #region " Get Pipe Size "
        /// <summary>
        /// Valve 액세사리 체크 안했을때 리스트는?
        /// </summary>
        /// <param name="ps_OutDR_Model"></param>
        /// <returns></returns>
        public int Get_Default_PipeSize_L(String ps_OutDR_Model)
        {
            int _DefaultIdx = 0;

            // A temporary ComboBox is created only so DIF.Make_CombBox_PPSize can fill its
            // DataSource; the control itself is never shown.
            ComboBox _cb = new ComboBox();

            String[] _arWhere ={ Utils._Series, ps_OutDR_Model, "-1" };
            int iRetV = DIF.Make_CombBox_PPSize(_cb, _arWhere);
            if (iRetV > 0)
            {
                // The first row marked Default = 1 supplies its ValueMember, and 0 comes back when
                // no row is marked or the fill reports nothing.
                DataRow[] _dtR = ((DataTable)_cb.DataSource).Select("Default = 1");
                if (_dtR.Length > 0)
                {
                    _DefaultIdx = STC_GLB.Cnvrt_int(0, _dtR[0]["ValueMember"].ToString());
                }
            }

            return _DefaultIdx;
        }
        #endregion

        #region " PressSensorKit "
        public bool IsNecessary_PressSensorKit(DataRow pdr_Outdoor)
        {
            // The number of combined outdoor units comes from the row count of the outdoor
            // combination, and it is passed with the type and height difference.
            int _OtHConnt = STC_GLB.mgo_Dba.Get_OutdoorCombine(pdr_Outdoor["Outdr_Model"].ToString()).Rows.Count;
            return IsNecessary_PressSensorKit(pdr_Outdoor["Outdr_Type"].ToString(),
                pdr_Outdoor["HeightDiff"].ToString(), _OtHConnt);
        }

        /// <summary>
        /// 이제 개수 체크 추가(Ltype 에 대해서는 의미없음, 병행은 4개 이상에 대해서 필요)
        /// </summary>
        /// <param name="ps_Outdr_Type"></param>
        /// <param name="ps_HeightDiff"></param>
        /// <returns></returns>
        private bool IsNecessary_PressSensorKit(string ps_Outdr_Type, string ps_HeightDiff
                                                , int pi_OutdoorNos)
        {
            bool pb_Value = false;

            double _Act_Hmax = 10000;

            // Only the Header, Column, Eachother and HeaderEach connection kinds are checked;
            // every other kind returns false.
            int _ConnKind = Get_V3TypeFlag(ps_Outdr_Type);
            switch (_ConnKind)
            {
                case (int)enm_Connect.Header:
                case (int)enm_Connect.Column:
                case (int)enm_Connect.Eachother:
                case (int)enm_Connect.HeaderEach:
                    double _dbVal = STC_GLB.Cnvrt_Double(ps_HeightDiff);
                    DataTable _dtLst = STC_GLB.mgo_Dba.Get_OutdoorSpecInfoOrderBy(Utils._Series
                                                                                    , STC_GLB.Cnvrt_int(0, ps_Outdr_Type));
                    if (_dtLst.Rows.Count > 0)
                    {
                        _Act_Hmax = STC_GLB.Cnvrt_Double(_dtLst.Rows[0]["Lmt_PipeHL"].ToString());
                        // The kit is needed when the height difference exceeds Lmt_PipeHL of the
                        // first ordered spec row. For HeaderEach this holds only with fewer than 4
                        // outdoor units. Example: limit 50 and height 60 gives true for Header,
                        // but false for HeaderEach with 4 units.
                        if (_dbVal > _Act_Hmax)
                        {
                            if (_ConnKind == (int)enm_Connect.HeaderEach)
                            {
                                if (pi_OutdoorNos < 4)
                                {
                                    pb_Value = true;
                                }
                            }
                            else
                            {
                                pb_Value = true;
                            }
                        }
                    }
                    break;
            }

            return pb_Value;
        }

        public bool IsThere_PressSensorKit(DataTable pdtIndr)
        {
            bool pb_Value = false;

            // Looks for any indoor in the table that carries the pressure-sensor option kind in
            // the in-memory option table; the filter does not include the series.
            int _Indx = Get_PressSensor_Optn_Kind();

            foreach (DataRow dr in pdtIndr.Rows)
            {
                DataRow[] _dtR = Utils._dstIndoor.Tables[1].Select(string.Format("INDR_Index = {0} And Optn_Kind = {1}"
                                                                                , dr["INDR_Index"].ToString(), _Indx));
                if (_dtR.Length > 0)
                {
                    pb_Value = true;
                    break;
                }
            }

            return pb_Value;
        }

        public bool IsThere_PressSensorKit(String ps_INDR_Index)
        {
            bool pb_Value = false;

            int _Indx = Get_PressSensor_Optn_Kind();

            // Single-index form of the same search, true when that indoor has the option row.
            DataRow[] _dtR = Utils._dstIndoor.Tables[1].Select(string.Format("INDR_Index = {0} And Optn_Kind = {1}"
                                                                            , ps_INDR_Index, _Indx));
            if (_dtR.Length > 0)
            {
                pb_Value = true;
            }

            return pb_Value;
        }

        /// <summary>
        /// UsingPressSensor_Comb.Fill에서 확인한 다음 넣어준다.
        /// </summary>
        /// <param name="pdtIndr"></param>
        public void Put_PressSensorKit_DefaultIndoor(DataTable pdtIndr)
        {
            // A kit is added only when none of the listed indoors has one. It goes to the indoor
            // with the highest CnectOrder, and on a tie the first row Select returns is used.
            if (!IsThere_PressSensorKit(pdtIndr))
            {
                DataRow[] _dtLst = pdtIndr.Select("CnectOrder = MAX(CnectOrder)");
                if (_dtLst.Length > 0)
                {
                    Insert_PressSensorKit(_dtLst[0]["INDR_Index"].ToString());
                }
            }
        }

        /// <summary>
        /// UsingPressSensor_Comb.Fill에서 확인한 다음 넣어준다.
        /// </summary>
        /// <param name="ps_INDR_Index"></param>
        public void Insert_PressSensorKit(String ps_INDR_Index)
        {
            // The new row goes straight into Utils._dstIndoor.Tables[1] with Nos 1. No duplicate
            // check is made here, so callers check first, as Put_PressSensorKit_DefaultIndoor
            // does.
            int _Indx = Get_PressSensor_Optn_Kind();

            DataRow _dtNR = Utils._dstIndoor.Tables[1].NewRow();

            _dtNR["INDR_Index"] = STC_GLB.Cnvrt_int(0, ps_INDR_Index);
            _dtNR["Series"] = Utils._Series;
            _dtNR["Optn_Kind"] = _Indx;
            _dtNR["Nos"] = 1;

            Utils._dstIndoor.Tables[1].Rows.Add(_dtNR);
        }

        public void Remove_PressSensorKit(DataTable pdtIndr)
        {
            int _Indx = Get_PressSensor_Optn_Kind();

            foreach (DataRow dr in pdtIndr.Rows)
            {
                DataRow[] _dtR = Utils._dstIndoor.Tables[1].Select(string.Format("INDR_Index = {0} And Optn_Kind = {1}"
                                                                                , dr["INDR_Index"].ToString(), _Indx));
                // Only the first kit found is removed, then the loop stops.
                if (_dtR.Length > 0)
                {
                    Utils._dstIndoor.Tables[1].Rows.Remove(_dtR[0]);
                    // AcceptChanges commits every pending change in the option table, not only
                    // this removal.
                    Utils._dstIndoor.Tables[1].AcceptChanges();
                    break;
                }
            }
        }

        public int Get_PressSensor_Optn_Kind()
        {
            // Returns the option kind code for the pressure-sensor kit. It is 0 when DIF finds
            // none, and the kit searches above then filter on Optn_Kind = 0.
            int _Indx = 0;

            DataTable _dtLst = DIF.Get_PressSensor_M_Optn_Kind();
            if (_dtLst.Rows.Count > 0)
            {
                _Indx = STC_GLB.Cnvrt_int(0, _dtLst.Rows[0]["Optn_Kind"].ToString());
            }

            return _Indx;
        }

        public int Get_PressSensorKit_PosIdx(DataTable pdtIndr)
        {
            // Returns the zero-based position, in CnectOrder order, of the first indoor that
            // carries the kit, or -1 when none does.
            int pi_PosIdx = -1;

            int _Indx = Get_PressSensor_Optn_Kind();

            int _iL = 0;
            DataView _dtV = new DataView(pdtIndr);
            _dtV.Sort = "CnectOrder";
            foreach (DataRowView drv in _dtV)
            {
                DataRow[] _dtR = Utils._dstIndoor.Tables[1].Select(string.Format("INDR_Index = {0} And Optn_Kind = {1}"
                                                                                , drv["INDR_Index"].ToString(), _Indx));
                if (_dtR.Length > 0)
                {
                    pi_PosIdx = _iL;
                    break;
                }
                _iL++;
            }

            return pi_PosIdx;
        }
        #endregion

        #region " Ambient Temp "
        public bool Check_Temp_ConnectIndoor(DataRow pdtR_Outr, DataTable gdt_Indoor, string ps_CTemp
                                                , out string ps_MaxValue, out string ps_MinValue)
        {
            ps_MaxValue = "";
            ps_MinValue = "";

            bool pb_Value = true;

            // The entered temperature is converted to the standard unit before comparison. The
            // severe-table query takes the fixed leading 2, row 1, the V2 kind, the ConnectIndoor
            // parameter and the outdoor model.
            double _dbTemp = UC.CnvertStdTemperature(ps_CTemp);
            int nDigit = (int)enm_SevereTable.OutdoorTemp;
            int nPara = (int)enm_BaseRow.ConnectIndoor;
            int nRow = 1;
            int nUnit = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int)enm_Preference.Preference.Temperature]].ToString());
            int nKind = (int)enm_Series.V2;
            int nModel = STC_GLB.Cnvrt_int(0, pdtR_Outr["Outdr_Model"].ToString());

            DataTable _dtL0 = STC_GLB.mgo_Dba.Get_DigitSevereTable(2, nDigit, nRow, nUnit, nKind, nPara, nModel);
            if (_dtL0.Rows.Count > 0)
            {
                double sngPara1 = STC_GLB.Cnvrt_Double(_dtL0.Rows[0]["snglPara1"].ToString());

                bool _bLow = false;
                foreach (DataRow dr in gdt_Indoor.Rows)
                {
                    DataTable _dtI = STC_GLB.mgo_Dba.Get_IndoorSpec(STC_GLB.Cnvrt_int(0, dr["INDR_Model"].ToString()));
                    if (_dtI.Rows.Count > 0)
                    {
                        // The range applies only when at least one connected indoor has an
                        // INDR_ModelCD below snglPara1.
                        if (STC_GLB.Cnvrt_Double(_dtI.Rows[0]["INDR_ModelCD"].ToString()) < sngPara1)
                        {
                            _bLow = true;
                            break;
                        }
                    }
                }

                if (_bLow)
                {
                    double dmax = STC_GLB.Cnvrt_Double(_dtL0.Rows[0]["MaxValue"].ToString());
                    double dmin = STC_GLB.Cnvrt_Double(_dtL0.Rows[0]["MinValue"].ToString());
                    // Both bounds are inclusive. Out of range returns false with the bounds
                    // converted to display text; otherwise both out strings stay empty.
                    if (_dbTemp < dmin || _dbTemp > dmax)
                    {
                        pb_Value = false;
                        ps_MaxValue = UC.CnvertActTemperature(dmax);
                        ps_MinValue = UC.CnvertActTemperature(dmin);
                    }
                }
            }

            return pb_Value;
        }

        public bool Check_Temp_LowPos(DataRow pdtR_Outr, int pi_Position, string ps_CTemp
                                      , out string ps_MaxValue, out string ps_MinValue)
        {
            ps_MaxValue = "";
            ps_MinValue = "";

            bool pb_Value = true;

            if (pi_Position < 2)
            {//하단일때만 점검.
                return pb_Value;
            }

            // Positions 2 and above are checked against the LowPosition range from the severe
            // table with the same fixed arguments; the bounds are inclusive as in
            // Check_Temp_ConnectIndoor.
            double _dbTemp = UC.CnvertStdTemperature(ps_CTemp);
            int nDigit = (int)enm_SevereTable.OutdoorTemp;
            int nPara = (int)enm_BaseRow.LowPosition;
            int nRow = 1;
            int nUnit = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[(int)enm_Preference.Preference.Temperature]].ToString());
            int nKind = (int)enm_Series.V2;
            int nModel = STC_GLB.Cnvrt_int(0, pdtR_Outr["Outdr_Model"].ToString());

            DataTable _dtL0 = STC_GLB.mgo_Dba.Get_DigitSevereTable(2, nDigit, nRow, nUnit, nKind, nPara, nModel);
            if (_dtL0.Rows.Count > 0)
            {
                double dmax = STC_GLB.Cnvrt_Double(_dtL0.Rows[0]["MaxValue"].ToString());
                double dmin = STC_GLB.Cnvrt_Double(_dtL0.Rows[0]["MinValue"].ToString());
                if (_dbTemp < dmin || _dbTemp > dmax)
                {
                    pb_Value = false;
                    ps_MaxValue = UC.CnvertActTemperature(dmax);
                    ps_MinValue = UC.CnvertActTemperature(dmin);
                }
            }

            return pb_Value;
        }
        #endregion

        #region " Network Addapter & so on "
        public String Get_NetworkConvertor_Model(string ps_Series, String ps_CntrllrID)
        {
            String outValue = "";

            // Returns the controller name chosen by brand, or empty text when the controller ID
            // has no row.
            DataTable _dt = STC_GLB.mgo_Dba.Get_ControllerMS(ps_Series, STC_GLB.Cnvrt_int(0, ps_CntrllrID));
            if (_dt.Rows.Count > 0)
            {
                outValue = _dt.Rows[0]["CtrName_F"].ToString();
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_Brand.G)
                {
                    outValue = _dt.Rows[0]["CtrName_G"].ToString();
                }
            }

            return outValue;
        }

        public String[] Get_OutdoorName_Model(string ps_Series, string ps_Outdr_Index)
        {
            String[] _dtList = { "", "" };

            // [0] is the user-assigned outdoor name and [1] the brand-chosen model name.
            DataTable _dt = DIF.Get_DM_OutdoorInfo(ps_Series, ps_Outdr_Index);
            if (_dt.Rows.Count > 0)
            {
                _dtList[0] = _dt.Rows[0]["Outdr_UName"].ToString();
                _dtList[1] = _dt.Rows[0]["OutDR_Name_F"].ToString();
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_Brand.G)
                {
                    _dtList[1] = _dt.Rows[0]["OutDR_Name_G"].ToString();
                }
            }

            return _dtList;
        }

        public String[] Get_IndoorName_Model(string ps_Series, string ps_INDR_Index)
        {
            String[] _dtList = { "", "" };

            // [0] is the user-assigned indoor name and [1] the brand-chosen model name.
            DataTable _dt = DIF.Get_DM_IndoorInfo(ps_Series, ps_INDR_Index);
            if (_dt.Rows.Count > 0)
            {
                _dtList[0] = _dt.Rows[0]["INDR_UName"].ToString();
                _dtList[1] = _dt.Rows[0]["INDR_Name_F"].ToString();
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_Brand.G)
                {
                    _dtList[1] = _dt.Rows[0]["INDR_Name_G"].ToString();
                }
            }

            return _dtList;
        }
        #endregion

        #region " D_NetworkDetail "
        public void Treat_NetworkDetail()
        {
            DataTable _dtDtl = DIF.Get_NetworkDetailData(Utils._Series);
            for (int i = 0; i < _dtDtl.Rows.Count; i++)
            {
                bool _Bl = false;
                // Each network detail row is checked against the indoor record of its
                // InOutDr_Index. It is deleted when that record no longer exists or has
                // Outdr_Index 0.
                DataTable _dtIndr = DIF.Get_DM_IndoorInfo(Utils._Series, _dtDtl.Rows[i]["InOutDr_Index"].ToString());
                if (_dtIndr.Rows.Count > 0)
                {
                    if (STC_GLB.Cnvrt_int(0, _dtIndr.Rows[0]["Outdr_Index"].ToString()) == 0)
                    {
                        _Bl = true;
                    }
                }
                else
                {
                    _Bl = true;
                }

                if (_Bl)
                {
                    STC_GLB.mgo_Dba.Delete_D_NetworkDetail(_dtDtl.Rows[i]);
                }
            }
        }

        public void Delete_ConectedNetworkDetail(string ps_Outdr_Index)
        {
            // Detail rows are deleted for every in-memory indoor attached to this outdoor index;
            // the filter does not include the series.
            foreach (DataRow dr in Utils._dstIndoor.Tables[0].Select(string.Format("Outdr_Index = {0}", ps_Outdr_Index)))
            {
                STC_GLB.mgo_Dba.Delete_D_NetworkDetail(Utils._Series, dr["INDR_Index"].ToString());
            }
        }

        public bool Is_CentralRemoteController(string ps_Optn_ID)
        {
            bool pb_Value = false;

            DataTable _dtLst = DIF.Get_M_Option(ps_Optn_ID);
            if (_dtLst.Rows.Count > 0)
            {
                // A Centrl_RC value of 1 marks a central remote controller; an unknown option ID
                // returns false.
                if (STC_GLB.Cnvrt_int(0, _dtLst.Rows[0]["Centrl_RC"].ToString()) == 1)
                {
                    pb_Value = true;
                }
            }

            return pb_Value;
        }

        public int Get_Indoor_noNetWGr(string ps_INDR_Model)
        {
            int _RV = 0;

            int _INDR_Model_CD = STC_GLB.Cnvrt_int(0, ps_INDR_Model);
            DataTable _dtIndoor = STC_GLB.mgo_Dba.Get_IndoorSpec(_INDR_Model_CD);
            if (_dtIndoor.Rows.Count > 0)
            {
                // Returns noNetWGr from the indoor spec, or 0 when the model has no row.
                _RV = STC_GLB.Cnvrt_int(0, _dtIndoor.Rows[0]["noNetWGr"].ToString());
            }

            return _RV;
        }

        public void Treat_NoNieworkGroupIndoor(DataRow pdtR_dIndoor)
        {
            // An indoor whose model has noNetWGr equal to 1 has its network detail rows removed.
            if (Get_Indoor_noNetWGr(pdtR_dIndoor["INDR_Model"].ToString()) == 1)
            {
                STC_GLB.mgo_Dba.Delete_D_NetworkDetail(Utils._Series, pdtR_dIndoor["INDR_Index"].ToString());
            }
        }
        #endregion

        #region " D_CurrentInfo "
        public int Get_CurrentInfo(int pi_Item_Kind, out string ps_Item, out double pd_Item)
        {
            int ret = 0;
            ps_Item = "";
            pd_Item = 0;

            // One record supplies three typed values: the returned int and the out string and
            // double. All keep their defaults when the item kind has no row.
            DataTable _dtR = DIF.get_D_CurrentInfo_Data(pi_Item_Kind);
            if (_dtR.Rows.Count > 0)
            {
                ret = STC_GLB.Cnvrt_int(0, _dtR.Rows[0]["Int_Item"].ToString());
                ps_Item = _dtR.Rows[0]["Str_Item"].ToString();
                pd_Item = STC_GLB.Cnvrt_Double(_dtR.Rows[0]["Dbl_Item"].ToString());
            }

            return ret;
        }

        public void Set_StartProjectInfo(int pi_fileIndex, string ps_fileName)
        {
            int _Idx = (int)enm_D_CurrentInfo.ProjectIDX;
            // The project index and file name are stored under ProjectIDX, followed by a second
            // record holding the start time.
            STC_GLB.mgo_Dba.UpInsert_D_CurrentInfo(_Idx, pi_fileIndex, ps_fileName, 0);

            // In this custom format "/" and ":" are culture separators, so the stored text follows
            // the current culture's date and time separators.
            string _G = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            _Idx = (int)enm_D_CurrentInfo.ProjectDate;
            STC_GLB.mgo_Dba.UpInsert_D_CurrentInfo(_Idx, 0, _G, 0);
        }

        public int Get_OutdoorIndoorNos(int pi_kind)
        {
            int nNos = 0;

            DataTable _dt = null;

            // Only the Outdoor and Indoor device kinds are counted; any other kind leaves the
            // table null and returns 0.
            switch (pi_kind)
            {
                case (int)NewVRF.Modure.Config_Cls.enm_Preference.Device.Outdoor:
                    _dt = STC_GLB.mgo_Dba.get_OutdoorData("");
                    break;

                case (int)NewVRF.Modure.Config_Cls.enm_Preference.Device.Indoor:
                    _dt = STC_GLB.mgo_Dba.get_IndoorData("", false);
                    break;
            }

            if (_dt != null)
            {
                nNos = _dt.Rows.Count;
            }

            return nNos;
        }

        #endregion

        #region " MLBounray Pipe "

        public double[] Get_PipeLength_Limit_ML(String ps_OutDR_Model, int pi_CombinationNo)
        {
            double[] dAry = new double[4] { 0, 0, 0, 0 };

            DataTable _tML = STC_GLB.mgo_Dba.get_ML_Combination(ps_OutDR_Model, pi_CombinationNo);
            if (_tML.Rows.Count > 0)
            {
                // The slots are [0] EachPipe_Max, [1] EachPipe_Min, [2] TotalPipe_Max and [3]
                // TotalPipe_Min, all 0 when the combination has no row.
                dAry[0] = STC_GLB.Cnvrt_Double(_tML.Rows[0]["EachPipe_Max"].ToString());
                dAry[1] = STC_GLB.Cnvrt_Double(_tML.Rows[0]["EachPipe_Min"].ToString());
                dAry[2] = STC_GLB.Cnvrt_Double(_tML.Rows[0]["TotalPipe_Max"].ToString());
                dAry[3] = STC_GLB.Cnvrt_Double(_tML.Rows[0]["TotalPipe_Min"].ToString());
            }

            return dAry;
        }
        #endregion

        #region " ReducerKit "

        public int Convert_ReducerKit(String ps_RdcrText, out string ps_OPnName)
        {
            ps_OPnName = "";

            int outV = 0;
            DataTable _dtRecr = DIF.Get_ReducerKit_Data(ps_RdcrText);
            if (_dtRecr.Rows.Count > 0)
            {
                // Returns Optn_ID with the brand-chosen option name in the out parameter; 0 and an
                // empty name mean the text has no match.
                ps_OPnName = _dtRecr.Rows[0]["OPnName_F"].ToString();
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_Brand.G)
                {
                    ps_OPnName = _dtRecr.Rows[0]["OPnName_G"].ToString();
                }
                outV = STC_GLB.Cnvrt_int(0, _dtRecr.Rows[0]["Optn_ID"].ToString());
            }

            return outV;
        }
        #endregion


        #region " UART "

        public bool Can_Connect_UART(string ps_Series, string ps_INDR_Model)
        {
            bool _bRet = false;

            // The query uses Utils._Series, not ps_Series. A null result or no rows means UART
            // cannot be connected.
            DataTable _dtLst = DIF.Get_OptionKInd_OnlyOne_Data(Utils._Series, ps_INDR_Model
                                                                , (int)enm_OnlyOne2.UART);
            if (_dtLst != null && _dtLst.Rows.Count > 0)
            {
                _bRet = true;
            }

            return _bRet;
        }

        public bool Is_Allow_OnlyOne_Optinos(string ps_Series, string ps_INDR_Type)
        {
            bool _bRet = false;

            DataTable _dtLst = STC_GLB.mgo_Dba.Get_IndoorTypeMS(ps_Series, ps_INDR_Type);
            if (_dtLst.Rows.Count > 0)
            {
                // True only when OptionOnly2 equals enm_Binary.Yes for the indoor type.
                if (STC_GLB.Cnvrt_int(0, _dtLst.Rows[0]["OptionOnly2"].ToString()) == (int)enm_Binary.Yes)
                {
                    _bRet = true;
                }
            }

            return _bRet;
        }

        #endregion

        public string Get_RealSeriesName(string ps_Series)
        {
            String _w_Series = "";
            // Series names available for the preference District are searched with the series
            // quoted through Utils.StringAdd. An empty string means the series is not available
            // there.
            DataTable dt = STC_GLB.mgo_Dba.get_Available_SeriesName(Utils._dtPrefernce.Rows[0]["District"].ToString());
            if (dt.Rows.Count > 0)
            {
                DataRow[] rows = dt.Select(string.Format("Series = {0}", Utils.StringAdd(ps_Series)));
                if (rows.Length > 0)
                {
                    _w_Series = rows[0]["Message"].ToString();
                }
            }

            return _w_Series;
        }

        #region " 국가별 메뉴 버튼 "
        /// <summary>
        /// 최종선택모드여부로 모델이 0보다 크면 사용 가능
        /// 2015 09 01 을 기준으로 새로운 방식으로 사용
        /// </summary>
        /// <param name="pi_BtnNbr"></param>
        /// <returns></returns>
        public bool eachButtonEnable(int pi_BtnNbr)
        {
            int _pMDB = CM.Get_ConnectMDBKind();
            // Button settings are read from the master database, and the previously connected kind
            // is passed back before returning.
            CM.ChangeConnectMDB((int)enm_MDB.Master);

            bool _rev = false;

            String ds_District = Utils._dtPrefernce.Rows[0]["District"].ToString();
            String ds_Dst_Zone = Utils._dtPrefernce.Rows[0]["Dst_Zone"].ToString();
            String ds_Brand = Utils._dtPrefernce.Rows[0]["Brand"].ToString();

            DataRow[] _dt = DIF.Get_M_MenuButton(ds_District, ds_Dst_Zone, ds_Brand)
                .Select(string.Format("Btn_Index = {0}", pi_BtnNbr));
            if (_dt.Length > 0)
            {
                // A button is enabled when its row for this district, zone and brand has a Pos_Nbr
                // above 0. An unknown button index stays disabled.
                if (STC_GLB.Cnvrt_int(0, _dt[0]["Pos_Nbr"].ToString()) > 0)
                {
                    _rev = true;
                }
            }

            CM.ChangeConnectMDB(_pMDB);

            return _rev;
        }
        #endregion

        /// <summary>
        /// Outdoor Refrigerant 
        /// </summary>
        /// <param name="ps_OutDR_Type"></param>
        /// <returns></returns>
        public string Get_OutdoorType_Refrigerant(string ps_OutDR_Type)
        {
            // Utils._Refrigerant is the fallback both when the type has no row and when its
            // Refg_Kind is empty.
            String outValue = Utils._Refrigerant;

            DataTable dt = STC_GLB.mgo_Dba.get_M_OutdrType(ps_OutDR_Type);
            if (dt.Rows.Count > 0)
            {
                outValue = dt.Rows[0]["Refg_Kind"].ToString();
            }
            if (outValue == "")
            {
                outValue = Utils._Refrigerant;
            }

            return outValue;
        }

        public void Set_ProjectFolder(string ps_FullPath)
        {
            // The path is stored in the global and persisted as record 1 of T_HoldData, with the
            // two other slots left empty.
            Utils._PrjFullPath = ps_FullPath;

            /** T_HoldData **/
            String[] _s_HD = { ps_FullPath, "", "" };
            STC_GLB.mgo_Dba.UpInsert_T_HoldData(1, _s_HD);
        }


        /// <summary>
        /// 0 최대용량,1 최대Nozzle용량,2 Port2 용량,3 Port4 용량,4 Port4 용량합
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="ps_OutDR_Type"></param>
        /// <param name="pi_PortNos"></param>
        /// <param name="pi_Shut_Off_Valve_Flag"></param>
        public double[] Get_RBMulti_Limit(String ps_Series, String ps_OutDR_Type, int pi_PortNos, int pi_Shut_Off_Valve_Flag)
        {
            double[] _dAry = new double[5];

            // The query uses Utils._Series and a fixed capacity of 0; ps_Series is not read. All
            // five values stay 0 when no RB unit row matches.
            DataTable _dtR = STC_GLB.mgo_Dba.get_M_RbUnit(Utils._Series, ps_OutDR_Type, pi_PortNos, 0, pi_Shut_Off_Valve_Flag);
            if (_dtR.Rows.Count > 0)
            {
                _dAry[0] = STC_GLB.Cnvrt_Double(_dtR.Rows[0]["Max_Capa"].ToString());
                _dAry[1] = STC_GLB.Cnvrt_Double(_dtR.Rows[0]["Max_Nozzle_Capa"].ToString());
                _dAry[2] = STC_GLB.Cnvrt_Double(_dtR.Rows[0]["Port2_Capa"].ToString());
                _dAry[3] = STC_GLB.Cnvrt_Double(_dtR.Rows[0]["Port4_Capa"].ToString());
                _dAry[4] = STC_GLB.Cnvrt_Double(_dtR.Rows[0]["Port4_MaxCapa"].ToString());

                for (int i = 0; i < _dAry.Length; i++)
                {
                    // Each limit is formatted through UC.formatstdDegitDouble with the capacity
                    // kind, so the returned values carry that function's digit handling.
                    _dAry[i] = UC.formatstdDegitDouble(NewVRF.enm_Preference.enm_Capacity, _dAry[i]);
                }
            }

            return _dAry;
        }

        public String Get_RbMulti_OccPort_SPModel(string ps_Series, string ps_OutDR_Type, int pi_PortNos, int pi_OcpPt)
        {
            String _rtV = "";

            // Series, outdoor type and shut-off valve flag all come from globals, so ps_Series and
            // ps_OutDR_Type are not read.
            DataTable _dt = STC_GLB.mgo_Dba.get_M_RbUnit(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString()
                                                    , pi_PortNos, 0, Utils.GetRbUnitShutOffValveFlag(Utils._dtRowOutdoor));
            if (_dt.Rows.Count > 0)
            {
                // CH selects the SP_Model columns and CH_Split the SP4_Model columns; any other
                // occupancy value returns an empty string.
                if (pi_OcpPt == (int)enm_ChBi.CH)
                {
                    if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_Brand.G)
                    {
                        _rtV = _dt.Rows[0]["SP_Model_G"].ToString();
                    }
                    else
                    {
                        _rtV = _dt.Rows[0]["SP_Model_F"].ToString();
                    }
                }
                else if (pi_OcpPt == (int)enm_ChBi.CH_Split)
                {
                    if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_Brand.G)
                    {
                        _rtV = _dt.Rows[0]["SP4_Model_G"].ToString();
                    }
                    else
                    {
                        _rtV = _dt.Rows[0]["SP4_Model_F"].ToString();
                    }
                }
            }

            return _rtV;
        }

        #region " DXF File "
        public DataTable Get_IndrOutdr_DXFData(string ps_Series, int pi_Unit, String ps_Type)
        {
            DataTable _dt = new DataTable();
            DataTable _dt1 = null;

            // The outdoor device kind reads the outdoor type master and every other unit reads the
            // indoor type master. An empty DataTable is returned when the type row is absent.
            if (pi_Unit == (int)NewVRF.Modure.Config_Cls.enm_Preference.Device.Outdoor)
            {
                _dt1 = STC_GLB.mgo_Dba.get_M_OutdrType(ps_Type);
            }
            else
            {
                _dt1 = STC_GLB.mgo_Dba.Get_M_IndrType(Utils._Series, STC_GLB.Cnvrt_int(0,ps_Type));
            }

            if (_dt1.Rows.Count > 0)
            {
                _dt = DIF.get_M_DXFUnit(_dt1.Rows[0]["DXF_No"].ToString());
            }

            return _dt;
        }
        public DataTable Get_IndrOutdr_Model_DXFData(int pi_Unit, String ps_Model)
        {
            // Unlike the type-based version, this returns null when the model has no row or its
            // DXF_No is blank, so callers must check for null.
            DataTable _dt = null;
            DataTable _dt1 = null;

            if (pi_Unit == (int)NewVRF.Modure.Config_Cls.enm_Preference.Device.Outdoor)
            {
                _dt1 = STC_GLB.mgo_Dba.Get_OutdoorSpec(STC_GLB.Cnvrt_int(0,ps_Model));
            }
            else
            {
                _dt1 = STC_GLB.mgo_Dba.Get_IndoorSpec(STC_GLB.Cnvrt_int(0,ps_Model));
            }

            if (_dt1.Rows.Count > 0)
            {
                if (_dt1.Rows[0]["DXF_No"].ToString().Trim() != "")
                {
                    _dt = DIF.get_M_DXFUnit(_dt1.Rows[0]["DXF_No"].ToString());
                }
            }

            return _dt;
        }

        #endregion DXF File

        public int Get_IndoorHCFlag(string ps_Series, String ps_INDR_Index)
        {
            int rV = 0;

            DataTable _dtIR = DIF.get_IndoorData(ps_Series, ps_INDR_Index);
            if (_dtIR.Rows.Count > 0)
            {
                // Returns CHFlag of the project indoor record, or 0 when the index has no record.
                rV = STC_GLB.Cnvrt_int(0, _dtIR.Rows[0]["CHFlag"].ToString());
            }

            return rV;
        }

        public int get_Rb_VcntPort_Nos_MaxLimit(String ps_OutDR_Type)
        {
            int rV = 0;

            DataTable _dtR = STC_GLB.mgo_Dba.get_M_OutdrType(ps_OutDR_Type);
            if (_dtR.Rows.Count > 0)
            {
                // Returns the Rb_VcntPort_MaxNos limit for the outdoor type, or 0 when the type
                // has no row.
                rV = STC_GLB.Cnvrt_int(0, _dtR.Rows[0]["Rb_VcntPort_MaxNos"].ToString());
            }

            return rV;
        }

        #region " EV KIT " //블럭처리된 지사에서는 사용하지 않는다.
        public bool Is_Connect_EVKit(string ps_INDR_Model)
        {
            bool _bRet = false;

            // Any EV kit item row for the model counts as connectable, and a null result reads as
            // false.
            DataTable _dtLst = DIF.get_EVKit_ItemData(ps_INDR_Model);
            if (_dtLst != null && _dtLst.Rows.Count > 0)//지사는 하나만 갖는다.(ECO 기준)
            {
                _bRet = true;
            }

            return _bRet;
        }

        public bool Is_Connect_Header_EVKit(IndoorPipeUnit p_IndrUnit)
        {
            bool _bRet = false;

            // The header check runs first, so the kit lookup is skipped for non-header
            // connections.
            if (p_IndrUnit.HdrInfo == (int)Connect_Info.Header && Is_Connect_EVKit(p_IndrUnit.INDR_Model))
            {
                _bRet = true;
            }

            return _bRet;
        }

        public String get_EVKit_ItemName( string ps_INDR_Model )
        {
            String rV = "";

            DataTable _dtLst = DIF.get_EVKit_ItemData(ps_INDR_Model);
            if (_dtLst != null && _dtLst.Rows.Count > 0)
            {
                // Returns the brand-chosen item name of the first EV kit row, or an empty string.
                rV = _dtLst.Rows[0]["ItemName_F"].ToString();
                if( STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_Brand.G)
                {
                    rV = _dtLst.Rows[0]["ItemName_G"].ToString();
                }
            }

            return rV;
        }
        #endregion EV KIT

        #region " Auto Select Option "

        public List<int> Get_AutoSelect_Option(string ps_Series, int pi_INDR_Type, int pi_Optn_Kind, int pi_Slection_Kind)
        {
            List<int> _OptId = new List<int>();

            // The selection IDs are returned in table order, and the list is empty when nothing
            // matches.
            DataTable _dtLst = DIF.Get_AutoSelect_OptionData(ps_Series, pi_INDR_Type, pi_Optn_Kind, pi_Slection_Kind);
            foreach (DataRow dr in _dtLst.Rows)
            {
                _OptId.Add(STC_GLB.Cnvrt_int(0,dr["Selection_ID"].ToString()));
            }

            return _OptId;
        }
        #endregion Auto Select Option

        public String Get_IndoorItem_Name(int pi_ItemNO)
        {
            String rV = "";

            DataTable _d = STC_GLB.mgo_Dba.get_MaterialList_IndrItem(pi_ItemNO);
            if (_d.Rows.Count > 0)
            {
                // Brand is compared as text against the G value's number, as in
                // Get_Outdoor_ModelName.
                if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == ((int)enm_Brand.G).ToString())
                {
                    rV = _d.Rows[0]["ItemName_G"].ToString(); 
                }
                else
                { 
                    rV = _d.Rows[0]["ItemName_F"].ToString(); 
                }
            }

            return rV;
        }

        public int NumberOfRisingPipe(string ps_OutDR_Model)
        {
            int _Nos = 0;
            // Only V2 outdoor combinations of more than one unit with a RiseFlg of 1 on their VRF
            // row count. Two units give 1 rising pipe and three or more give 2; everything else
            // gives 0.
            if (Utils._Series == enm_Series.V2.ToString())
            {
                DataTable _dtOH = STC_GLB.mgo_Dba.Get_OutdoorCombine(ps_OutDR_Model);
                int _NosOH = _dtOH.Rows.Count;
                if (_NosOH > 1)
                {
                    DataRow[] _dt0 = _dtOH.Select(string.Format("Conpo_No = {0}", (int)enm_ModelType.VRF));
                    if (_dt0.Length != 0 && STC_GLB.Cnvrt_int(0, _dt0[0]["RiseFlg"].ToString()) == 1)
                    {
                        _Nos = 1;
                        if (_NosOH > 2)
                        {
                            _Nos = 2;
                        }
                    }
                }
            }

            return _Nos;
        }

        #region " Indoor Limit Pipe Size "


        public bool IsNeed_Outdoor_Reducer(string ps_OutDR_Model)
        {
            bool _bFlag = false;

            DataTable _dtL0 = DIF.get_M_Outdr_ReducerData(ps_OutDR_Model, 0);
            // Positions 3 through 6 inclusive count, and one matching reducer row is enough.
            String _filer = string.Format(@"position >= {0} And position <= {1}",
                3, 6);

            DataView _dtV = new DataView(_dtL0);

            _dtV.RowFilter = _filer;

            if (_dtV.Count > 0)
            {
                _bFlag = true;
            }

            return _bFlag;
        }

        #endregion



        #region " LimitNos "
        public int Check_Indoor_LimitNos(String ps_Series, DataRow pdtR_Outoor, DataTable pdt_Indoor
                                         , out String ps_INDR_Type)
        {
            // An empty ps_INDR_Type marks that no limit has been found yet.
            ps_INDR_Type = "";

            int _Limitation = 0;

            DataTable _dtLN = DIF.Get_Indoor_LimitNos(ps_Series, pdtR_Outoor);
            if (_dtLN.Rows.Count > 0)
            {
                for (int i = 0; i < pdt_Indoor.Rows.Count; i++)
                {
                    DataRow[] _dtRow = _dtLN.Select(string.Format("INDR_Type = {0}"
                                                                    , pdt_Indoor.Rows[i]["INDR_Type"].ToString()));
                    if (_dtRow.Length > 0)
                    {
                        int iNos = STC_GLB.Cnvrt_int(0, _dtRow[0]["LmtNos"].ToString());
                        // The first limited type sets the limit, and later types replace it only
                        // with a strictly smaller limit, together with their type.
                        if (ps_INDR_Type == "")
                        {
                            _Limitation = iNos;
                            ps_INDR_Type = pdt_Indoor.Rows[i]["INDR_Type"].ToString();
                        }
                        else if (iNos < _Limitation)
                        {
                            _Limitation = iNos;
                            ps_INDR_Type = pdt_Indoor.Rows[i]["INDR_Type"].ToString();
                        }
                    }
                }
            }

            if (_Limitation != 0)
            {
                // A limit at or above the number of indoors is not exceeded, so 0 is returned.
                // Example: limits 4 and 2 with 3 indoors gives 2 and the second type; with 2
                // indoors it gives 0.
                if (_Limitation >= pdt_Indoor.Rows.Count)
                {
                    _Limitation = 0;
                }
            }

            return _Limitation;
        }
        #endregion LimitNos

        #region " MultiLine Indoor Type Group" //PTAC Logic 으로 분리
        /// <summary>
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="ps_OutDR_Model"></param>
        /// <param name="pLst_INDR_Type"></param>
        /// <returns>1.Group 이 1개 있는지(0-1개없다 1-1개있다.-1-두개이상) 2.Group 구분자(0-Group 없거나 두개 이상</returns>
        public Int32[] Check_IndrTypeGr_LimitNos(String ps_Series, String ps_OutDR_Model, List<string> pLst_INDR_Type)
        {
            // Slot [0] counts the types in the one positive group and slot [1] holds that group
            // number. Example: groups 3, 0, 3 give {2, 3}, and groups 3 and 4 give {-1, -1} at
            // once.
            int _Nos = 0;
            int _Outpt = 0;
            int[] _Ary = new int[2];

            for (int i = 0; i < pLst_INDR_Type.Count; i++)
            {
                DataTable _dtLN = DIF.Get_Indoor_LimitNos_ML(ps_Series, ps_OutDR_Model, pLst_INDR_Type[i]);
                if (_dtLN.Rows.Count > 0)
                {
                    int _ln = STC_GLB.Cnvrt_int(0, _dtLN.Rows[0]["GroupNO"].ToString());
                    if (_ln > 0)
                    {
                        if (_Outpt == 0)
                        {
                            _Outpt = _ln;
                            _Nos = 1;
                        }
                        else if (_Outpt == _ln)
                        {
                            _Nos++;
                        }
                        else
                        {
                            _Nos = -1;
                            _Outpt = -1;
                            break;
                        }
                    }
                }
            }

            _Ary[0] = _Nos;
            _Ary[1] = _Outpt;

            return _Ary;
        }

        public int Get_IndrType_PTAC_Flg(string ps_Series,  string ps_INDR_Type)
        {
            int _P_Flg = 0;

            // Returns PTAC_Flg of the indoor type master, or 0 when the type has no row.
            DataTable _dt = STC_GLB.mgo_Dba.Get_IndoorTypeMS(ps_Series, ps_INDR_Type);
            if (_dt.Rows.Count > 0)
            {
                _P_Flg = STC_GLB.Cnvrt_int(0, _dt.Rows[0]["PTAC_Flg"].ToString());
            }

            return _P_Flg;
        }

        public int Get_OutdoorConnect_IndrType_PTAC_Flg(string ps_Series, string ps_Outdr_Index)
        {
            int _P_Flg = 0;

            // Returns 1 as soon as any indoor type connected to the outdoor has PTAC_Flg 1,
            // otherwise 0.
            DataTable _dt = STC_GLB.mgo_Dba.Get_IndoorType_ByConnectOutdoor(ps_Series, ps_Outdr_Index);
            foreach (DataRow dr in _dt.Rows)
            {
                int _iF = STC_GLB.Cnvrt_int(0, dr["PTAC_Flg"].ToString());
                if (_iF == 1)
                {
                    _P_Flg = _iF;
                    break;
                }
            }

            return _P_Flg;
        }

        public String[] Get_Outroor_Rated_ReportCapa(DataRow pdtR_Outdoor)
        {
            String[] _dtList = new string[2];
            // The outdoor row's stored Rer_TC and Rer_HC are the defaults. Each is replaced by the
            // spec's converted report capacity only when that column is not DBNull.
            _dtList[0] = pdtR_Outdoor["Rer_TC"].ToString();
            _dtList[1] = pdtR_Outdoor["Rer_HC"].ToString();

            int _ModelCD = STC_GLB.Cnvrt_int(0, pdtR_Outdoor["Outdr_Model"].ToString());
            DataTable dt = STC_GLB.mgo_Dba.Get_OutdoorSpec(_ModelCD);
            if (dt.Rows.Count > 0)
            {
                if (dt.Rows[0]["RptC_Capa"] != System.DBNull.Value)
                {
                    _dtList[0] = UC.CnvertActCapacity(STC_GLB.Cnvrt_Double(dt.Rows[0]["RptC_Capa"].ToString()));
                }
                if (dt.Rows[0]["RptH_Capa"] != System.DBNull.Value)
                {
                    _dtList[1] = UC.CnvertActCapacity(STC_GLB.Cnvrt_Double(dt.Rows[0]["RptH_Capa"].ToString()));
                }
            }

            return _dtList;
        }

        /// <summary>
        /// 외부 선택 화면에서만 확인된것임, 이 로직은 중복되어야 함.
        /// 중묵시에는 1개만 있을때에만 고려가 되는 것이라 이렇게 해도 됄듯
        /// </summary>
        /// <param name="ps_OutdrIdx"></param>
        /// <param name="pdt_dtOutdrOption"></param>
        /// <returns></returns>
        public bool Has_CentralRC_OutdoorOption(String ps_OutdrIdx, DataTable pdt_dtOutdrOption
                                                , out String ps_OPnName)
        {
            bool _bRet = false;

            ps_OPnName = "";
            // A null option table returns false with an empty name.
            if (pdt_dtOutdrOption != null)
            {
                DataAccessIF_Class _DAC = new DataAccessIF_Class();

                // Only the first Kind 1 option of the outdoor is examined.
                DataRow[] _dtRt = pdt_dtOutdrOption.Select(string.Format("Outdr_Index = {0} And Kind = 1", ps_OutdrIdx));

                if (_dtRt.Length > 0)
                {
                    DataTable _dt0 = _DAC.Get_M_Option(_dtRt[0]["Optn_ID"].ToString());
                    if (_dt0.Rows.Count > 0 && STC_GLB.Cnvrt_int(0, _dt0.Rows[0]["Centrl_RC"].ToString()) == 1)
                    {
                        // Here the F name is chosen when Brand equals enm_Brand.F and the G name
                        // otherwise.
                        if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_Brand.F)
                        {
                            ps_OPnName = _dt0.Rows[0]["OPnName_F"].ToString();
                        }
                        else
                        {
                            ps_OPnName = _dt0.Rows[0]["OPnName_G"].ToString();
                        }

                        _bRet = true;
                    }
                }
            }

            return _bRet;
        }

        public bool Does_Disp_COP2(String pw_District, string pw_Dst_Zone)
        {
            bool _bRet = false;

            int _District = STC_GLB.Cnvrt_int(0, pw_District);
            int _Dst_Zone = STC_GLB.Cnvrt_int(0, pw_Dst_Zone);

            DataAccessIF_Class _DAC = new DataAccessIF_Class();
            DataTable _dt0 = _DAC.get_Distnation_Zone(_District, _Dst_Zone);
            // True only when the district and zone row exists with COP2Flag 1.
            if (_dt0.Rows.Count > 0 && STC_GLB.Cnvrt_int(0, _dt0.Rows[0]["COP2Flag"].ToString()) == 1)
            {
                _bRet = true;
            }

            return _bRet;
        }

        public bool Does_Disp_LogoAnnotation(String pw_District, string pw_Dst_Zone)
        {
            // Defaults to true, including when the district and zone have no row; only a LogoFlag
            // of -1 turns it off.
            bool _bRet = true;

            int _District = STC_GLB.Cnvrt_int(0, pw_District);
            int _Dst_Zone = STC_GLB.Cnvrt_int(0, pw_Dst_Zone);

            DataAccessIF_Class _DAC = new DataAccessIF_Class();
            DataTable _dt0 = _DAC.get_Distnation_Zone(_District, _Dst_Zone);
            if (_dt0.Rows.Count > 0 && STC_GLB.Cnvrt_int(0, _dt0.Rows[0]["LogoFlag"].ToString()) == -1)
            {
                _bRet = false;
            }

            return _bRet;
        }

        public int[] Does_Limitation_Output(String pw_District, string pw_Dst_Zone)
        {
            int[] _Ctry = new int[2];

            int _District = STC_GLB.Cnvrt_int(0, pw_District);
            int _Dst_Zone = STC_GLB.Cnvrt_int(0, pw_Dst_Zone);

            DataAccessIF_Class _DAC = new DataAccessIF_Class();
            DataTable _dt0 = _DAC.get_Distnation_Zone(_District, _Dst_Zone);
            if (_dt0.Rows.Count > 0)
            {
                // PRT_Limitation is read as bit flags: bit 1 sets slot 0 and bit 2 sets slot 1.
                // Example: 3 gives {1, 1} and 2 gives {0, 1}.
                int _LM = STC_GLB.Cnvrt_int(0, _dt0.Rows[0]["PRT_Limitation"].ToString());
                if ((_LM & 1) == 1)
                {
                    _Ctry[0] = 1;
                }
                if ((_LM & 2) == 2)
                {
                    _Ctry[1] = 1;
                }
            }

            return _Ctry;
        }
        #endregion LimitNos

        public int get_DispOrderFrmOutdoor(String ps_Outdr_Index, String ps_Series)
        {
            int _Ord = 0;

            DataTable _dt = STC_GLB.mgo_Dba.get_D_Outdoor(ps_Outdr_Index, ps_Series);
            if (_dt.Rows.Count > 0)
            {
                // Returns DispOrder of the project outdoor record, or 0 when none exists.
                _Ord = STC_GLB.Cnvrt_int(0, _dt.Rows[0]["DispOrder"].ToString());
            }

            return _Ord;
        }


        public bool ExistRefOutdrType(String ps_Refg_Kind)
        {
            bool ret = false;

            DataTable _dt = STC_GLB.mgo_Dba.get_M_OutdrTypeFromRef(ps_Refg_Kind);

            // A null result from the query is treated the same as no rows.
            if (_dt == null)
            {
                return ret;
            }

            if (0 < _dt.Rows.Count)
            {
                ret = true;
            }

            return ret;
        }

        public bool ExistRefIndrTypeF(String ps_Refg_Kind)
        {
            bool ret = false;

            // Only indoor types at position No3 are considered when checking for the refrigerant.
            DataTable _dt = STC_GLB.mgo_Dba.get_M_IndrTypeFFromRef(ps_Refg_Kind, new int[] { (int)enm_IndrPosition.No3 });

            if (_dt == null)
            {
                return ret;
            }

            if (0 < _dt.Rows.Count)
            {
                ret = true;
            }

            return ret;
        }

        public bool IsRefIndrTypeM(String ps_Refg_Kind, String ps_INDR_Type)
        {
            bool ret = false;

            DataTable _dt = STC_GLB.mgo_Dba.get_M_IndrTypeFFromRef(ps_Refg_Kind, new int[] { (int)enm_IndrPosition.No3 });

            if (_dt == null)
            {
                return ret;
            }

            // The filter uses the column name INDR_Posion and matches both the converted type code
            // and position No3.
            DataRow[] _drRows = _dt.Select(string.Format("INDR_Type = {0} And INDR_Posion = {1}"
                                                            , STC_GLB.Cnvrt_int(0, ps_INDR_Type), (int)enm_IndrPosition.No3));
            if (_drRows.Length > 0)
            {
                ret = true;
            }

            return ret;
        }

        #region " OneResolution "
        /// <summary>
        /// 공조기/실내기는 동일함. PatternNo 가 같으면 동일 패턴, Default 계산식(Sum(SqRt))
        /// </summary>
        /// <param name="pi_Kind"></param>
        /// <param name="ps_OutDR_Model"></param>
        public int Get_PatternNo_ML(int pi_Kind, string ps_OutDR_Model, DataTable pdt_Indoor)
        {
            // Each indoor's pattern number is 0 when it has no pattern row. The first indoor sets
            // the pattern, and any differing indoor returns 0. Example: 5, 5, 5 gives 5 and 5, 0
            // gives 0; an empty table gives 0.
            int _Ptrn = 0;

            int iModel = STC_GLB.Cnvrt_int(0, ps_OutDR_Model);

            for (int i = 0; i < pdt_Indoor.Rows.Count; i++)
            {
                int ipttNo = 0;
                int iIndrType = STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[i]["INDR_Type"].ToString());
                int _Indr = STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[i]["INDR_Model"].ToString());
                DataTable _dtPt = DIF.Get_M_IndoorCapa_Ptrn_ML(pi_Kind, iModel, iIndrType, _Indr);
                if (_dtPt.Rows.Count > 0)
                {
                    ipttNo = STC_GLB.Cnvrt_int(0, _dtPt.Rows[0]["PatternNo"].ToString());
                }
                if (i == 0)
                {
                    _Ptrn = ipttNo;
                }
                if (_Ptrn != ipttNo)
                {
                    _Ptrn = 0;
                    break;
                }
            }

            return _Ptrn;
        }
        #endregion

        #region "R-32 Pipe Size Check "
        public enm_R32Safe get_R32OptionKind(int pi_OptKind)
        {
            enm_R32Safe _re = (enm_R32Safe)0;
            DataTable _dt0 = null;
            _dt0 = STC_GLB.mgo_Dba.Get_M_OptionKind(pi_OptKind.ToString());
            if (_dt0 == null || _dt0.Rows.Count == 0)
            {
                return _re;
            }
            try
            {
                int refValue = STC_GLB.Cnvrt_int(0, _dt0.Rows[0]["R32Safe"].ToString());
                // Only values defined in enm_R32Safe are cast; any other number leaves the zero
                // value.
                if (Enum.IsDefined(typeof(enm_R32Safe), refValue))
                {
                    _re = (enm_R32Safe)Enum.ToObject(typeof(enm_R32Safe), refValue);
                }
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine("Get_R32OptionKind: ", e);
                return _re;
            }
            return _re;
        }

        public bool is_ExtPSUOption(int pi_OptKind)
        {
            bool _re = false;
            DataTable _dt0 = null;
            _dt0 = STC_GLB.mgo_Dba.Get_M_OptionKind(pi_OptKind.ToString());
            if (_dt0 == null || _dt0.Rows.Count == 0)
            {
                return _re;
            }
            try
            {
                int _nExtPSU = STC_GLB.Cnvrt_int(0, _dt0.Rows[0]["ExtPSU"].ToString());
                // True when ExtPSU is above the No0 value, and false for unknown kinds.
                if ((int)enm_ExtPSU.No0 < _nExtPSU)
                {
                    _re = true;
                }
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine("is_ExtPSUOption: ", e);
                return _re;
            }
            return _re;
        }
        public bool CannotUseExtPSUWithR32(int pi_OptKind)
        {
            // Flags the kinds whose ExtPSU equals No1 exactly.
            return checkUseExtPSUWithR32(pi_OptKind, false);
        }
        public bool CanUseExtPSUWithR32(int pi_OptKind)
        {
            // Flags the kinds whose ExtPSU is above No1, so No1 itself is not included.
            return checkUseExtPSUWithR32(pi_OptKind, true);
        }
        private bool checkUseExtPSUWithR32(int pi_OptKind, bool can)
        {
            bool _re = false;
            DataTable _dt0 = null;
            _dt0 = STC_GLB.mgo_Dba.Get_M_OptionKind(pi_OptKind.ToString());
            if (_dt0 == null || _dt0.Rows.Count == 0)
            {
                return _re;
            }
            try
            {
                int _nExtPSU = STC_GLB.Cnvrt_int(0, _dt0.Rows[0]["ExtPSU"].ToString());
                // With can false the test is equality with No1, and with can true it is strictly
                // above No1. A kind at No0 or below is false in both cases.
                if (can == false)
                {
                    if ((int)enm_ExtPSU.No1 == _nExtPSU)
                    {
                        _re = true;
                    }
                }
                else
                {
                    if ((int)enm_ExtPSU.No1 < _nExtPSU)
                    {
                        _re = true;
                    }
                }
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine("CannotUseExtPSUWithR32: ", e);
                return _re;
            }
            return _re;
        }

        public DataTable MakeDT_R32Option(int ps_Outdr_Index)
        {
            DataTable ret = NewDT_R32Option();

            // With fewer than two tables in the indoor dataset there is no option table, and an
            // empty result is returned.
            if (Utils._dstIndoor.Tables.Count < 2)
            {
                return ret;
            }

            try
            {
                DataTable _dtOpLst = Utils._dstIndoor.Tables[1].Copy();
                DataTable _dtIndLst = Utils._dstIndoor.Tables[0].Copy();

                if (_dtOpLst.Rows.Count != 0)
                {
                    // Both copies are sorted by INDR_Index before the join, so rows come out
                    // grouped per indoor.
                    _dtOpLst = _dtOpLst.Select("", "INDR_Index ASC").CopyToDataTable();
                    _dtIndLst = _dtIndLst.Select("", "INDR_Index ASC").CopyToDataTable();
                    //Piping Information
                    //IDU - Light Duty, ExpKit, Shut Off Valve
                    foreach (var j in _dtOpLst.AsEnumerable()
                    .Join(_dtIndLst.AsEnumerable(), x => x.Field<int>("INDR_Index"), y => y.Field<int>("INDR_Index"), (x, y) => new { x, y })
                    .Where(a => a.y.Field<string>("Series") == enm_Series.V2.ToString() && a.y.Field<short>("Outdr_Index") == ps_Outdr_Index)
                    .Select(z => new
                    {
                        INDR_Index = z.x.Field<int>("INDR_Index"), // non-duplicate key
                        INDR_Model = z.y.Field<short>("INDR_Model"),
                        Optn_Kind = z.x.Field<short>("Optn_Kind")
                    }))
                    {
                        // Only the ExpKit, LeakSensor and ShutValve kinds add a row, each with the
                        // option's short name from the Message slot; other kinds are skipped.
                        enm_R32Safe _re = get_R32OptionKind(STC_GLB.Cnvrt_int(0, j.Optn_Kind.ToString()));
                        switch (_re)
                        {
                            case enm_R32Safe.ExpKit:
                                String[] _mn = DIF.Get_Option_ShortName(Utils._Series, j.INDR_Model.ToString(), j.Optn_Kind.ToString());
                                // ret.Rows.Add() appends an empty row first, which
                                // SetRow_R32Option then fills.
                                SetRow_R32Option(ret.Rows.Add(), ps_Outdr_Index, j.INDR_Index, _re, _mn[(int)NewVRF.Modure.Config_Cls.enm_LanguageText.Message]);
                                break;
                            case enm_R32Safe.LeakSensor:
                                _mn = DIF.Get_Option_ShortName(Utils._Series, j.INDR_Model.ToString(), j.Optn_Kind.ToString());
                                SetRow_R32Option(ret.Rows.Add(), ps_Outdr_Index, j.INDR_Index, _re, _mn[(int)NewVRF.Modure.Config_Cls.enm_LanguageText.Message]);
                                break;
                            case enm_R32Safe.ShutValve:
                                _mn = DIF.Get_Option_ShortName(Utils._Series, j.INDR_Model.ToString(), j.Optn_Kind.ToString());
                                SetRow_R32Option(ret.Rows.Add(), ps_Outdr_Index, j.INDR_Index, _re, _mn[(int)NewVRF.Modure.Config_Cls.enm_LanguageText.Message]);
                                break;
                        }
                    }
                }
                #region " OUTDOOR SHUT OFF VALVE "
                DataTable _dtOpLstOut = Utils._dtOutdrOption.Copy();
                if (_dtOpLstOut.Rows.Count != 0)
                {
                    _dtOpLstOut = _dtOpLstOut.Select("", "SeqNo ASC").CopyToDataTable();
                    // Outdoor valve-category options of this outdoor are reduced to distinct SeqNo
                    // and Optn_ID pairs, since anonymous types compare by value in GroupBy.
                    foreach (var j in _dtOpLstOut.AsEnumerable().Where(a => a.Field<short>("Outdr_Index") == ps_Outdr_Index && a.Field<short>("Kind") == (int)enm_OptionCategory.VA)
                                .Select(x => new
                                {
                                    SeqNo = x.Field<short>("SeqNo"),
                                    Optn_ID = x.Field<short>("Optn_ID"),
                                })
                                .GroupBy(x => x)
                                .Select(g => g.First())
                                .ToList())
                    {
                        DataTable _dtOpD1 = STC_GLB.mgo_Dba.Get_M_Option(j.Optn_ID.ToString());
                        enm_R32Safe _re = get_R32OptionKind(STC_GLB.Cnvrt_int(0, _dtOpD1.Rows[0]["Optn_Kind"].ToString()));
                        // Only the first pair in SeqNo order whose kind is ShutValve adds a row,
                        // with INDR_Index 0 and its sequence, then the loop stops.
                        if (_re == enm_R32Safe.ShutValve)
                        {
                            String[] _mn = DIF.Get_Option_ShortName(j.Optn_ID.ToString());
                            int _Seq = STC_GLB.Cnvrt_int(0, j.SeqNo.ToString());
                            SetRow_R32Option(ret.Rows.Add(), ps_Outdr_Index, 0, _re, _mn[(int)NewVRF.Modure.Config_Cls.enm_LanguageText.Message], _Seq);
                            break;
                        }
                    }
                }
                #endregion
            }
            catch (System.Exception e)
            {
                // Any exception ends the build, and the rows added so far are returned.
                System.Console.WriteLine("Get_OptnKind_R32Safe: ", e);
                return ret;
            }
            return ret;
        }

        public DataTable NewDT_R32Option()
        {
            // R32Safe holds the enum name as text; ro and co are part of the schema but are not
            // set by SetRow_R32Option.
            return new DataTable()
            {
                Columns =
                    {
                        { "Outdr_Index", typeof (int) },
                        { "INDR_Index", typeof (int) },
                        { "R32Safe", typeof (string) },
                        { "OptnModel", typeof (string) },
                        { "ro", typeof (int) },
                        { "co", typeof (int) },
                        { "err", typeof (int) },
                        { "seq", typeof (int) }
                    }
            };
        }
        public bool SetRow_R32Option(DataRow p_r, int pi_Outdr, int pi_Indr, enm_R32Safe pe_r32safe, string ps_model, int pi_seq = 0)
        {
            try
            {
                p_r["Outdr_Index"] = pi_Outdr;
                p_r["INDR_Index"] = pi_Indr;
                p_r["R32Safe"] = pe_r32safe.ToString();
                p_r["OptnModel"] = ps_model;
                // err starts at 0 for every row. A seq of 0 is not written, so that cell stays
                // DBNull. An exception returns false and leaves the row partly filled.
                p_r["err"] = 0;
                if (pi_seq != 0)
                {
                    p_r["seq"] = pi_seq;
                }
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine("Get_OptnKind_R32Safe: ", e);
                return false;
            }
            return true;
        }
        #endregion
        #region "Fresh Air Kit "
        public bool Is_FreshAir_Kit(String ps_Optn_Kind)
        {
            bool _bRet = false;

            DataTable _dtList = STC_GLB.mgo_Dba.Get_M_OptionKind(ps_Optn_Kind);
            // True only when the option kind row exists with FAK_Flag 1.
            if (_dtList.Rows.Count > 0 && STC_GLB.Cnvrt_int(0, _dtList.Rows[0]["FAK_Flag"].ToString()) == 1)
            {
                _bRet = true;
            }

            return _bRet;
        }
        #endregion Fresh Air Kit
        #region " Does Disp RC Notes "
        public bool Does_Disp_RCNotes(string ps_RC_Type)
        {
            bool _bRet = false;

            DataTable dt = STC_GLB.mgo_Dba.Get_M_RCType(STC_GLB.Cnvrt_int(0, ps_RC_Type));
            // True only when the RC type row exists with NoteFlg 1.
            if (dt.Rows.Count > 0 && STC_GLB.Cnvrt_int(0, dt.Rows[0]["NoteFlg"].ToString()) == 1)
            {
                _bRet = true;
            }

            return _bRet;
        }

        #endregion Does Disp RC Notes
        #region " 480V Applied THC Factor "
        public double[] Get_THCoeff_MLPz(String ps_Series, string ps_INDR_Model, int pi_connectNos, int pi_Outdoor_KindCapa)
        {
            // The default {1, 1} is kept unless more than 4 units are connected or the outdoor
            // capacity kind is C18ton or C20ton. Example: 4 units at another capacity returns {1,
            // 1} without any lookup.
            double[] _dR = { 1, 1 };

            if (pi_connectNos > 4 || pi_Outdoor_KindCapa == (int)enm_Capacity.C18ton ||
                 pi_Outdoor_KindCapa == (int)enm_Capacity.C20ton)
            {
                int iItem_Kind = STC_GLB.Cnvrt_int(0, ps_INDR_Model);
                DataTable _dtIn = STC_GLB.mgo_Dba.Get_IndoorSpec(iItem_Kind);
                if (_dtIn.Rows.Count > 0)
                {
                    String _Nm = _dtIn.Rows[0]["Fan_Table"].ToString();
                    String _St = _dtIn.Rows[0]["Rer_StcPress"].ToString();
                    String _Fl = _dtIn.Rows[0]["Rer_AirFlow"].ToString();
                    // All three spec values must be non-empty before the factor table is queried.
                    if (_Nm != "" && _St != "" && _Fl != "")
                    {
                        DataTable _dtTHC = DIF.Get_THC_factor(ps_Series, _Nm, _St, _Fl);
                        if (_dtTHC.Rows.Count > 0)
                        {
                            _dR[0] = STC_GLB.Cnvrt_Double(_dtTHC.Rows[0]["AC_Coeff"].ToString());
                            _dR[1] = STC_GLB.Cnvrt_Double(_dtTHC.Rows[0]["AH_Coeff"].ToString());
                            // Coefficients of 0 or less become 1 so a bad row cannot zero out a
                            // capacity.
                            if (_dR[0] <= 0)
                            {
                                _dR[0] = 1;
                            }
                            if (_dR[1] <= 0)
                            {
                                _dR[1] = 1;
                            }
                        }
                    }
                }
            }

            return _dR;
        }

        #endregion 480V Applied THC Factor
        public void Change_WETRH_DRYRH(bool pb_Save)
        {

            int OldMDB = CM.Get_ConnectMDBKind();
            // The check runs on the multi database, and the previously connected kind is passed
            // back at the end.
            CM.ChangeConnectMDB((int)enm_MDB.Multi);

            if (DIF.Get_GroupNO_M_DWC_SP(enm_Series.SN.ToString(), "") > 0
                && STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["IndoorCondition"].ToString()) == 2)
            {
                // IndoorCondition 2 becomes 0 when SN has a group number above 0. The preference
                // row is changed in memory even when pb_Save is false; only the config write
                // depends on it.
                Utils._dtPrefernce.Rows[0]["IndoorCondition"] = 0;
                if (pb_Save)
                {
                    Utils.WriteConfig();
                }
            }

            CM.ChangeConnectMDB(OldMDB);
        }

        public string get_Outdoor_Model_DOutdoor(string ps_Series, String ps_Outdr_Index)
        {
            String outModel = "";

            // An empty index skips the lookup and returns an empty model string.
            if (ps_Outdr_Index != "")
            {
                DataTable dt = STC_GLB.mgo_Dba.get_D_Outdoor(ps_Outdr_Index, ps_Series);
                if (dt.Rows.Count > 0)
                {
                    outModel = dt.Rows[0]["Outdr_Model"].ToString();
                }
            }

            return outModel;
        }
    }
}
