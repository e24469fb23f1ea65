/*
 * Reads unit specifications, drawing data, controller names, pattern numbers, port limits and
 * coefficients through STC_GLB.mgo_Dba and DIF, and turns the text fields of the first matching
 * row into numbers with STC_GLB.Cnvrt_int and STC_GLB.Cnvrt_Double. Every lookup returns a fixed
 * fallback when no row matches: 0, an empty string, an empty or null table, or coefficients of 1.
 * The methods share state through static fields on Utils: the current series, the indoor and
 * outdoor option tables, the preference table and the project path. MakeDT_R32Option builds its
 * result with NewDT_R32Option for the layout, get_R32OptionKind for each option's kind and
 * SetRow_R32Option for each row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Inst_Const.CustomTool;
using Inst_Const.Forms;
using Inst_Const.Modure;
using static Inst_Const.ClsSTC_GLB;
using static Inst_Const.ClsSTC_LOG;

namespace Inst_Const.Modure
{
    /// <summary>
    /// Data access helpers as the design program holds them (own copy, only what this program calls).
    /// </summary>
    public partial class DataAccess_Class
    {
        /// <summary>
        /// Parses the model text into a code, reads that code's indoor spec and returns the
        /// INDR_Kind of the first row, or 0 when there is no spec row.
        /// </summary>
        public int Get_IndoorKind(string ps_INDR_Model)
        {
            int outValue = 0;
            int _INDR_Model_CD = STC_GLB.Cnvrt_int(0, ps_INDR_Model);
            DataTable _dtIndoor = STC_GLB.mgo_Dba.Get_IndoorSpec(_INDR_Model_CD);
            if (_dtIndoor.Rows.Count > 0)
            {
                outValue = STC_GLB.Cnvrt_int(0, _dtIndoor.Rows[0]["INDR_Kind"].ToString());
            }
            return outValue;
        }

        /// <summary>
        /// Outdoor units look up their type by the type text. Every other unit value looks up the
        /// current series and the type parsed as a number. The first type row's DXF_No then selects
        /// the drawing rows. With no type row, the result is a new table with no columns.
        /// </summary>
        public DataTable Get_IndrOutdr_DXFData(string ps_Series, int pi_Unit, String ps_Type)
        {
            DataTable _dt = new DataTable();
            DataTable _dt1 = null;

            if (pi_Unit == (int)Inst_Const.Modure.Config_Cls.enm_Preference.Device.Outdoor)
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

        /// <summary>
        /// Works like Get_IndrOutdr_DXFData, but keys the lookup on the model's spec row instead of
        /// its type. Here a missing spec row also leaves the result null.
        /// </summary>
        public DataTable Get_IndrOutdr_Model_DXFData(int pi_Unit, String ps_Model)
        {
            DataTable _dt = null;
            DataTable _dt1 = null;

            if (pi_Unit == (int)Inst_Const.Modure.Config_Cls.enm_Preference.Device.Outdoor)
            {
                _dt1 = STC_GLB.mgo_Dba.Get_OutdoorSpec(STC_GLB.Cnvrt_int(0,ps_Model));
            }
            else
            {
                _dt1 = STC_GLB.mgo_Dba.Get_IndoorSpec(STC_GLB.Cnvrt_int(0,ps_Model));
            }

            if (_dt1.Rows.Count > 0)
            {
                // A blank drawing number returns null, not an empty table, so callers must check
                // for null.
                if (_dt1.Rows[0]["DXF_No"].ToString().Trim() != "")
                {
                    _dt = DIF.get_M_DXFUnit(_dt1.Rows[0]["DXF_No"].ToString());
                }
            }

            return _dt;
        }

        /// <summary>
        /// Returns the controller name for this series and controller id. CtrName_F is the default,
        /// and CtrName_G replaces it when the preference Brand equals enm_Brand.General. The result
        /// is an empty string when no controller row matches.
        /// </summary>
        public String Get_NetworkConvertor_Model(string ps_Series, String ps_CntrllrID)
        {
            String outValue = "";

            DataTable _dt = STC_GLB.mgo_Dba.Get_ControllerMS(ps_Series, STC_GLB.Cnvrt_int(0, ps_CntrllrID));
            if (_dt.Rows.Count > 0)
            {
                outValue = _dt.Rows[0]["CtrName_F"].ToString();
                // Row 0 of Utils._dtPrefernce is read without a count check, so the preference
                // table must already hold a row when a controller row is found.
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enm_Brand.General)
                {
                    outValue = _dt.Rows[0]["CtrName_G"].ToString();
                }
            }

            return outValue;
        }

        /// <summary>
        /// 공조기/실내기는 동일함. PatternNo 가 같으면 동일 패턴, Default 계산식(Sum(SqRt))
        /// </summary>
        /// <param name="pi_Kind"></param>
        /// <param name="ps_OutDR_Model"></param>
        public int Get_PatternNo_ML(int pi_Kind, string ps_OutDR_Model, DataTable pdt_Indoor)
        {
            // The result is a pattern number shared by every indoor unit, or 0. One unit without a
            // pattern row counts as pattern 0. Example: patterns 3,3,3 give 3; 3,3,5 give 0.
            int _Ptrn = 0;

            int iModel = STC_GLB.Cnvrt_int(0, ps_OutDR_Model);

            // An empty indoor table skips the loop and returns 0.
            for (int i = 0; i < pdt_Indoor.Rows.Count; i++)
            {
                int ipttNo = 0;
                int iIndrType = STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[i]["INDR_Type"].ToString());
                int _Indr = STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[i]["INDR_Model"].ToString());
                // The pattern row is keyed by the kind, the outdoor model code and this row's
                // indoor type and model.
                DataTable _dtPt = DIF.Get_M_IndoorCapa_Ptrn_ML(pi_Kind, iModel, iIndrType, _Indr);
                if (_dtPt.Rows.Count > 0)
                {
                    ipttNo = STC_GLB.Cnvrt_int(0, _dtPt.Rows[0]["PatternNo"].ToString());
                }
                // The first unit sets the reference pattern, and later units are compared against
                // it.
                if (i == 0)
                {
                    _Ptrn = ipttNo;
                }
                if (_Ptrn != ipttNo)
                {
                    _Ptrn = 0;
                    // Leaving at the first mismatch is enough, because no later unit can restore a
                    // shared pattern.
                    break;
                }
            }

            return _Ptrn;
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
            // Index order is: maximum capacity, maximum nozzle capacity, 2-port capacity, 4-port
            // capacity, 4-port total. All values are 0 when there is no row.
            double[] _dAry = new double[5];

            // Only the first matching row is read. The key is Utils._Series, the outdoor type, the
            // port count, a fixed 0 and the valve flag.
            DataTable _dtR = STC_GLB.mgo_Dba.get_M_RbUnit(Utils._Series, ps_OutDR_Type, pi_PortNos, 0, pi_Shut_Off_Valve_Flag);
            if (_dtR.Rows.Count > 0)
            {
                _dAry[0] = STC_GLB.Cnvrt_Double(_dtR.Rows[0]["Max_Capa"].ToString());
                _dAry[1] = STC_GLB.Cnvrt_Double(_dtR.Rows[0]["Max_Nozzle_Capa"].ToString());
                _dAry[2] = STC_GLB.Cnvrt_Double(_dtR.Rows[0]["Port2_Capa"].ToString());
                _dAry[3] = STC_GLB.Cnvrt_Double(_dtR.Rows[0]["Port4_Capa"].ToString());
                _dAry[4] = STC_GLB.Cnvrt_Double(_dtR.Rows[0]["Port4_MaxCapa"].ToString());

                // Each of the five values is replaced by the result of UC.formatstdDegitDouble for
                // the capacity preference. In the no-row case this step is skipped and the zeros
                // are returned as they are.
                for (int i = 0; i < _dAry.Length; i++)
                {
                    _dAry[i] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, _dAry[i]);
                }
            }

            return _dAry;
        }

        /// <summary>
        /// Returns the pair {AC_Coeff, AH_Coeff} for the indoor model. It finds the pair through
        /// the fan table, static pressure and airflow stored in that model's spec row.
        /// </summary>
        public double[] Get_THCoeff_MLPz(String ps_Series, string ps_INDR_Model, int pi_connectNos, int pi_Outdoor_KindCapa)
        {
            // Both start at 1, and this is the value returned whenever any lookup step finds
            // nothing. Example: three connected units with a capacity kind other than 1 or 2 skip
            // every lookup and give {1, 1}.
            double[] _dR = { 1, 1 };

            // The coefficients only apply with more than four connected units or with the 18 or 20
            // ton capacities. Otherwise both stay 1.
            if (pi_connectNos > 4 || pi_Outdoor_KindCapa == (int)(enm_Capacity)1 ||
                 pi_Outdoor_KindCapa == (int)(enm_Capacity)2)
            {
                int iItem_Kind = STC_GLB.Cnvrt_int(0, ps_INDR_Model);
                DataTable _dtIn = STC_GLB.mgo_Dba.Get_IndoorSpec(iItem_Kind);
                if (_dtIn.Rows.Count > 0)
                {
                    String _Nm = _dtIn.Rows[0]["Fan_Table"].ToString();
                    String _St = _dtIn.Rows[0]["Rer_StcPress"].ToString();
                    String _Fl = _dtIn.Rows[0]["Rer_AirFlow"].ToString();
                    // All three spec fields must be non-empty before the coefficient table is
                    // queried. A single blank field leaves both coefficients at 1.
                    if (_Nm != "" && _St != "" && _Fl != "")
                    {
                        DataTable _dtTHC = DIF.Get_THC_factor(ps_Series, _Nm, _St, _Fl);
                        if (_dtTHC.Rows.Count > 0)
                        {
                            _dR[0] = STC_GLB.Cnvrt_Double(_dtTHC.Rows[0]["AC_Coeff"].ToString());
                            _dR[1] = STC_GLB.Cnvrt_Double(_dtTHC.Rows[0]["AH_Coeff"].ToString());
                            // A zero or negative coefficient is replaced with 1, so a bad table
                            // value cannot zero out the capacity.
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

        /// <summary>
        /// Builds the R32 option rows for one outdoor index. It first adds the indoor options from
        /// Utils._dstIndoor, then at most one outdoor shut-off valve from Utils._dtOutdrOption. Any
        /// exception ends the build and returns the rows added so far.
        /// </summary>
        public DataTable MakeDT_R32Option(int ps_Outdr_Index)
        {
            DataTable ret = NewDT_R32Option();

            // Both the indoor table and the option table must exist. Otherwise an empty result is
            // returned.
            if (Utils._dstIndoor.Tables.Count < 2)
            {
                return ret;
            }

            try
            {
                // Copies are used so that the sorting below works on separate tables and leaves
                // the shared Utils tables as they are.
                DataTable _dtOpLst = Utils._dstIndoor.Tables[1].Copy();
                DataTable _dtIndLst = Utils._dstIndoor.Tables[0].Copy();

                if (_dtOpLst.Rows.Count != 0)
                {
                    // Sorting both tables by index makes the join's output order follow the indoor
                    // index.
                    _dtOpLst = _dtOpLst.Select("", "INDR_Index ASC").CopyToDataTable();
                    // CopyToDataTable throws when Select finds no rows. With options present but
                    // an empty indoor table, control goes to the catch block and the empty result
                    // is returned.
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
                        // The inner join keeps only options that have an indoor row of series V2
                        // on this outdoor index. Each kept option is mapped to its R32 kind, and
                        // only ExpKit, LeakSensor and ShutValve add a row; every other kind adds
                        // nothing.
                        enm_R32Safe _re = get_R32OptionKind(STC_GLB.Cnvrt_int(0, j.Optn_Kind.ToString()));
                        switch (_re)
                        {
                            case enm_R32Safe.ExpKit:
                                // The name array is indexed by the Message language slot. The new
                                // row holds the outdoor index, the indoor index, the kind name and
                                // that text, and seq stays null.
                                String[] _mn = DIF.Get_Option_ShortName(Utils._Series, j.INDR_Model.ToString(), j.Optn_Kind.ToString());
                                SetRow_R32Option(ret.Rows.Add(), ps_Outdr_Index, j.INDR_Index, _re, _mn[(int)Inst_Const.Modure.Config_Cls.enm_LanguageText.Message]);
                                break;
                            case enm_R32Safe.LeakSensor:
                                _mn = DIF.Get_Option_ShortName(Utils._Series, j.INDR_Model.ToString(), j.Optn_Kind.ToString());
                                SetRow_R32Option(ret.Rows.Add(), ps_Outdr_Index, j.INDR_Index, _re, _mn[(int)Inst_Const.Modure.Config_Cls.enm_LanguageText.Message]);
                                break;
                            case enm_R32Safe.ShutValve:
                                _mn = DIF.Get_Option_ShortName(Utils._Series, j.INDR_Model.ToString(), j.Optn_Kind.ToString());
                                SetRow_R32Option(ret.Rows.Add(), ps_Outdr_Index, j.INDR_Index, _re, _mn[(int)Inst_Const.Modure.Config_Cls.enm_LanguageText.Message]);
                                break;
                        }
                    }
                }
                #region " OUTDOOR SHUT OFF VALVE "
                // Outdoor options are processed even when there are no indoor options. They come
                // from their own shared table, which is also copied before sorting.
                DataTable _dtOpLstOut = Utils._dtOutdrOption.Copy();
                if (_dtOpLstOut.Rows.Count != 0)
                {
                    _dtOpLstOut = _dtOpLstOut.Select("", "SeqNo ASC").CopyToDataTable();
                    // Outdoor valve options are deduplicated by sequence number and option. Only
                    // the first shut-off valve found is added, with indoor index 0.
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
                        // Rows[0] is read without a count check. An Optn_ID with no option row
                        // therefore throws, and the build ends in the catch block.
                        DataTable _dtOpD1 = STC_GLB.mgo_Dba.Get_M_Option(j.Optn_ID.ToString());
                        enm_R32Safe _re = get_R32OptionKind(STC_GLB.Cnvrt_int(0, _dtOpD1.Rows[0]["Optn_Kind"].ToString()));
                        if (_re == enm_R32Safe.ShutValve)
                        {
                            String[] _mn = DIF.Get_Option_ShortName(j.Optn_ID.ToString());
                            int _Seq = STC_GLB.Cnvrt_int(0, j.SeqNo.ToString());
                            // Passing the sequence number fills the seq column. A SeqNo of 0 would
                            // still leave that column null.
                            SetRow_R32Option(ret.Rows.Add(), ps_Outdr_Index, 0, _re, _mn[(int)Inst_Const.Modure.Config_Cls.enm_LanguageText.Message], _Seq);
                            break;
                        }
                    }
                }
                #endregion
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine("Get_OptnKind_R32Safe: ", e);
                return ret;
            }
            return ret;
        }

        /// <summary>
        /// Keeps the path in two places: Utils._PrjFullPath for the running program, and a
        /// T_HoldData record written with 1 as the key argument and the other two values empty.
        /// </summary>
        public void Set_ProjectFolder(string ps_FullPath)
        {
            Utils._PrjFullPath = ps_FullPath;

            /** T_HoldData **/
            String[] _s_HD = { ps_FullPath, "", "" };
            STC_GLB.mgo_Dba.UpInsert_T_HoldData(1, _s_HD);
        }

        /// <summary>
        /// Empty index text skips the query and returns an empty model. Otherwise the result is
        /// Outdr_Model from the first D_Outdoor row for this index and series.
        /// </summary>
        public string get_Outdoor_Model_DOutdoor(string ps_Series, String ps_Outdr_Index)
        {
            String outModel = "";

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

        private DataAccessIF_Class DIF = new DataAccessIF_Class();

        /// <summary>
        /// Reads one current-info record by item kind. The int field becomes the return value, and
        /// the string and double fields go out through the parameters. The out values are set
        /// before the lookup, so a missing record gives 0, an empty string and 0.
        /// </summary>
        public int Get_CurrentInfo(int pi_Item_Kind, out string ps_Item, out double pd_Item)
        {
            int ret = 0;
            ps_Item = "";
            pd_Item = 0;

            DataTable _dtR = DIF.get_D_CurrentInfo_Data(pi_Item_Kind);
            if (_dtR.Rows.Count > 0)
            {
                ret = STC_GLB.Cnvrt_int(0, _dtR.Rows[0]["Int_Item"].ToString());
                ps_Item = _dtR.Rows[0]["Str_Item"].ToString();
                pd_Item = STC_GLB.Cnvrt_Double(_dtR.Rows[0]["Dbl_Item"].ToString());
            }

            return ret;
        }

        /// <summary>
        /// Defines the eight-column layout that SetRow_R32Option fills. That method sets err to 0
        /// and never sets ro or co, which stay null until other code assigns them.
        /// </summary>
        public DataTable NewDT_R32Option()
        {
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

        /// <summary>
        /// Fills a row that is already in its table, so the row stays there even when filling
        /// fails. Any missing column throws, and the method then returns false. The kind is stored
        /// by its enum name, not its number.
        /// </summary>
        public bool SetRow_R32Option(DataRow p_r, int pi_Outdr, int pi_Indr, enm_R32Safe pe_r32safe, string ps_model, int pi_seq = 0)
        {
            try
            {
                p_r["Outdr_Index"] = pi_Outdr;
                p_r["INDR_Index"] = pi_Indr;
                p_r["R32Safe"] = pe_r32safe.ToString();
                p_r["OptnModel"] = ps_model;
                p_r["err"] = 0;
                // A sequence of 0 leaves the column null.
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

        /// <summary>
        /// Maps an option kind number to enm_R32Safe through the R32Safe column of its option-kind
        /// row. A null table, a missing row or a value the enum does not define all give
        /// (enm_R32Safe)0. Example: a stored value of 3 gives the member with value 3 only if the
        /// enum defines one.
        /// </summary>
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
                // Values not defined in the enum fall back to 0 instead of being cast.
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

        /// <summary>
        /// Returns true only when the one-only option lookup for this model with enm_OnlyOne2.UART
        /// yields at least one row. A null table and an empty table both give false.
        /// </summary>
        public bool Can_Connect_UART(string ps_Series, string ps_INDR_Model)
        {
            bool _bRet = false;

            DataTable _dtLst = DIF.Get_OptionKInd_OnlyOne_Data(Utils._Series, ps_INDR_Model
                                                                , (int)enm_OnlyOne2.UART);
            // The UART option is available when the option table has a UART row for this model.
            // The series argument is not used, and the current series is.
            if (_dtLst != null && _dtLst.Rows.Count > 0)
            {
                _bRet = true;
            }

            return _bRet;
        }

    }
}
