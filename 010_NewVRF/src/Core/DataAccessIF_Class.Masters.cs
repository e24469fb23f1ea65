using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;

namespace NewVRF.Modure
{
    /// <summary>
    /// The catalogue reads of DataAccessIF_Class: pipe sizes, reducers, refrigerant masters, limits
    /// and the lists the Excel export and import use. Each reads its master table with the values
    /// as parameters; a table the catalogue does not hold gives no rows, and the callers then take
    /// their "none found" path. Flags a table may or may not carry are read only when the column
    /// is there.
    /// </summary>
    public partial class DataAccessIF_Class
    {
        #region 補助
        private static int IntOf(DataTable pdt, string ps_Column, int pi_Default)
        {
            if (pdt == null || pdt.Rows.Count == 0 || !pdt.Columns.Contains(ps_Column))
            {
                return pi_Default;
            }
            return STC_GLB.Cnvrt_int(pi_Default, pdt.Rows[0][ps_Column].ToString());
        }

        private static double DoubleOf(DataTable pdt, string ps_Column, double pd_Default)
        {
            if (pdt == null || pdt.Rows.Count == 0 || !pdt.Columns.Contains(ps_Column))
            {
                return pd_Default;
            }
            return STC_GLB.Cnvrt_Double(pd_Default, pdt.Rows[0][ps_Column].ToString());
        }

        private static bool IsBrandG()
        {
            return Utils._dtPrefernce != null && Utils._dtPrefernce.Rows.Count > 0
                && STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) != 0;
        }
        #endregion

        #region 配管径
        /// <summary>
        /// The separation tube of the outdoor side (IndrSP_Model_F / _G) for the outdoor type,
        /// size-up condition (column) and horsepower (M_Outdr_SP).
        /// </summary>
        public DataTable Get_M_Outdr_SP(string ps_Series, int pi_OutDR_Type, int pi_Condition, int pi_HP)
        {
            return selectRows("SELECT * FROM M_Outdr_SP WHERE Series = ? AND OutDR_Type = ? AND Condition = ? AND HP = ?", "M_Outdr_SP",
                ps_Series, pi_OutDR_Type, pi_Condition, pi_HP);
        }

        /// <summary>
        /// The ML pipe size to an indoor unit (Refg_Coeff: additional refrigerant per metre) for
        /// the outdoor model, combination and indoor capacity code (M_PipeSize_DML: the smallest
        /// TtlINDR_ModelCD at or above the code).
        /// </summary>
        public DataTable Get_M_PipeSize_DML(string ps_Series, int pi_OutDR_Type, int pi_OutDR_Model, int pi_CombinationNo, double pd_INDR_ModelCD)
        {
            return selectRows("SELECT * FROM M_PipeSize_DML WHERE Series = ? AND OutDR_Type = ? AND OutDR_Model = ? AND CombinationNo = ? AND TtlINDR_ModelCD >= ?"
                + " ORDER BY TtlINDR_ModelCD", "M_PipeSize_DML", ps_Series, pi_OutDR_Type, pi_OutDR_Model, pi_CombinationNo, pd_INDR_ModelCD);
        }

        /// <summary>
        /// The main pipe (L) of the outdoor model, slim or normal piping (M_PipeSize_L: PPDia_Liquid,
        /// PPDia_Gas and their _ft sizes).
        /// </summary>
        public DataTable Get_M_PipeSize_L(string ps_Series, string ps_Outdr_Model, int pi_SlmPPFlg)
        {
            return selectRows("SELECT * FROM M_PipeSize_L WHERE Series = ? AND OutDR_Model = ? AND SlmPPFlg = ?", "M_PipeSize_L",
                ps_Series, STC_GLB.Cnvrt_int(0, ps_Outdr_Model), pi_SlmPPFlg);
        }

        /// <summary>
        /// The pipe lengths of the outdoor unit for the indoor units in the connection-order list
        /// at the dan (T_PipeLength), in pipe order.
        /// </summary>
        public DataTable Get_T_PipeDiaLength(int pi_Outdr_Index, string ps_Series, List<string> pl_CnectOrderList, int pi_Dan)
        {
            string ps_CnectOrderList = pl_CnectOrderList == null ? "" : string.Join(",", pl_CnectOrderList);
            DataTable ldt = selectRows("SELECT * FROM T_PipeLength WHERE Outdr_Index = ? AND Series = ?", "T_PipeLength", pi_Outdr_Index, ps_Series);
            if (ldt.Columns.Contains("CnectOrder") && !string.IsNullOrEmpty(ps_CnectOrderList))
            {
                HashSet<string> lh_Orders = new HashSet<string>(ps_CnectOrderList.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                for (int i = ldt.Rows.Count - 1; i >= 0; i--)
                {
                    bool lb_Keep = lh_Orders.Contains(ldt.Rows[i]["CnectOrder"].ToString().Trim());
                    if (lb_Keep && ldt.Columns.Contains("Dan") && pi_Dan >= 0)
                    {
                        lb_Keep = STC_GLB.Cnvrt_int(-1, ldt.Rows[i]["Dan"].ToString()) <= pi_Dan;
                    }
                    if (!lb_Keep)
                    {
                        ldt.Rows.RemoveAt(i);
                    }
                }
            }
            if (ldt.Columns.Contains("CnectOrder"))
            {
                DataView ldv = new DataView(ldt);
                ldv.Sort = ldt.Columns.Contains("Dan") ? "CnectOrder, Dan" : "CnectOrder";
                ldt = ldv.ToTable();
            }
            return ldt;
        }

        /// <summary>
        /// The pipe size list of the outdoor model (ps_Para: series, outdoor model, shut-off
        /// valve kind or -1 for any) bound to the combo box (ValueMember, DisplayMember, Default);
        /// the number of entries comes back.
        /// </summary>
        public int Make_CombBox_PPSize(ComboBox cmb, string[] ps_Para)
        {
            DataTable ldt;
            if (ps_Para.Length > 2 && ps_Para[2] != "-1")
            {
                ldt = selectRows("SELECT * FROM M_PPSize_Select WHERE Series = ? AND OutDR_Model = ? AND Shut_Off_Valve_Kind = ? ORDER BY ValueMember", "M_PPSize_Select",
                    ps_Para[0], STC_GLB.Cnvrt_int(0, ps_Para[1]), STC_GLB.Cnvrt_int(0, ps_Para[2]));
            }
            else
            {
                ldt = selectRows("SELECT * FROM M_PPSize_Select WHERE Series = ? AND OutDR_Model = ? ORDER BY ValueMember", "M_PPSize_Select",
                    ps_Para[0], STC_GLB.Cnvrt_int(0, ps_Para.Length > 1 ? ps_Para[1] : ""));
            }
            if (ldt.Columns.Contains("ValueMember") && ldt.Columns.Contains("DisplayMember"))
            {
                cmb.DataSource = ldt;
                cmb.ValueMember = "ValueMember";
                cmb.DisplayMember = "DisplayMember";
            }
            return ldt.Rows.Count;
        }
        #endregion

        #region レデューサ
        /// <summary>
        /// The reducers at the outdoor unit's joints and legs (position, xIndex_Liq, xIndex_Gas)
        /// for the outdoor model; pi_Range 0 the base table, otherwise that pipe-length range.
        /// </summary>
        public DataTable get_M_Outdr_ReducerData(string ps_OutDR_Model, int pi_Range)
        {
            return selectRows("SELECT * FROM M_Outdr_Reducer WHERE OutDR_Model = ? AND Range = ? ORDER BY position", "M_Outdr_Reducer",
                STC_GLB.Cnvrt_int(0, ps_OutDR_Model), pi_Range);
        }

        /// <summary>
        /// The reducer kits (options of the reducer kit kind with their reducer text).
        /// </summary>
        public DataTable Make_ReducerKitData()
        {
            return selectRows("SELECT * FROM M_ReducerKit ORDER BY Optn_ID", "M_ReducerKit");
        }

        /// <summary>
        /// The reducer kit whose reducer text (e.g. "9.52-6.35") is given (Optn_ID, OPnName_F / _G).
        /// </summary>
        public DataTable Get_ReducerKit_Data(string ps_RdcrText)
        {
            return selectRows("SELECT * FROM M_ReducerKit WHERE Reducer_Text = ?", "M_ReducerKit", ps_RdcrText);
        }

        /// <summary>
        /// The reducer (Reducer_ID) of a separation tube on one branch direction (horizontal or
        /// vertical): for the outdoor type and rated capacity, the number of indoor units on that
        /// side and their summed capacity code (the smallest TtlINDR_ModelCD at or above it).
        /// </summary>
        public DataTable get_SP_Reducer(string ps_Outdr_Type, string ps_SPModel, string ps_Rer_TC, int pi_Nos, double pd_TtlINDR_ModelCD)
        {
            return selectRows("SELECT * FROM M_SP_Reducer WHERE OutDR_Type = ? AND SP_Model = ? AND Rer_TC <= ? AND Nos = ? AND TtlINDR_ModelCD >= ?"
                + " ORDER BY TtlINDR_ModelCD, Rer_TC DESC", "M_SP_Reducer",
                STC_GLB.Cnvrt_int(0, ps_Outdr_Type), ps_SPModel, STC_GLB.Cnvrt_Double(ps_Rer_TC), pi_Nos, pd_TtlINDR_ModelCD);
        }

        /// <summary>
        /// The reducer (Reducer_ID) of a separation tube between the two diameters of one pipe
        /// (pi_PipeKind 0 gas, 1 liquid, 2 discharge).
        /// </summary>
        public DataTable get_SP_Reducer2(int pi_PipeKind, string ps_SPModel, string ps_DiaOut, string ps_DiaIn)
        {
            return selectRows("SELECT * FROM M_SP_Reducer2 WHERE PipeKind = ? AND SP_Model = ? AND Dia_Out = ? AND Dia_In = ?", "M_SP_Reducer2",
                pi_PipeKind, ps_SPModel, Utils.ConvertDecimalSeparator(ps_DiaOut), Utils.ConvertDecimalSeparator(ps_DiaIn));
        }

        /// <summary>
        /// The reducers of an RB unit model with the number of ports.
        /// </summary>
        public DataTable Get_RbUnit_Reducer(string ps_Series, string ps_OutDR_Type, int pi_PortNos, int pi_RbModel)
        {
            return selectRows("SELECT * FROM M_RbUnit_Reducer WHERE Series = ? AND OutDR_Type = ? AND PortNos = ? AND RbModel = ?", "M_RbUnit_Reducer",
                ps_Series, STC_GLB.Cnvrt_int(0, ps_OutDR_Type), pi_PortNos, pi_RbModel);
        }

        /// <summary>
        /// The reducers of a header for the indoor capacity code and header kind.
        /// </summary>
        public DataTable Get_Header_Reducer(string ps_Series, string ps_INDR_ModelCD, int pi_HeaderInfo)
        {
            return selectRows("SELECT * FROM M_Header_Reducer WHERE Series = ? AND INDR_ModelCD = ? AND HdrInfo = ?", "M_Header_Reducer",
                ps_Series, STC_GLB.Cnvrt_Double(ps_INDR_ModelCD), pi_HeaderInfo);
        }
        #endregion

        #region 冷媒量(ASHRAE・遮断弁)
        /// <summary>
        /// Refrigerant per metre of the pipes for the refrigerant (M_Tube_Refrigerant).
        /// </summary>
        public DataTable Get_M_Tube_Refrigerant(DataTable pdt_Pref, string ps_Refrigerant)
        {
            return selectRows("SELECT * FROM M_Tube_Refrigerant WHERE Refrigerant = ?", "M_Tube_Refrigerant", ps_Refrigerant);
        }

        /// <summary>
        /// Refrigerant held in the outdoor units for the refrigerant (M_Unit_Refrigerant).
        /// </summary>
        public DataTable Get_M_Unit_Refrigerant(DataTable pdt_Pref, string ps_Refrigerant)
        {
            return selectRows("SELECT * FROM M_Unit_Refrigerant WHERE Refrigerant = ?", "M_Unit_Refrigerant", ps_Refrigerant);
        }

        /// <summary>
        /// Refrigerant held in the shut-off valve kits for the refrigerant (M_Shut_Off_Valve_Refrigerant).
        /// </summary>
        public DataTable Get_M_Shut_Off_Valve_Refrigerant(DataTable pdt_Pref, string ps_Refrigerant)
        {
            return selectRows("SELECT * FROM M_Shut_Off_Valve_Refrigerant WHERE Refrigerant = ?", "M_Shut_Off_Valve_Refrigerant", ps_Refrigerant);
        }

        /// <summary>
        /// The shut-off valves with their capacity range (OpnName, Min, Max).
        /// </summary>
        public DataTable Get_ShutOffCapa_MaxMin()
        {
            return selectRows("SELECT * FROM M_ShutOffCapa", "M_ShutOffCapa");
        }

        /// <summary>
        /// The additional refrigerant of an option (AddRefrigerant) when it is of the R32 safety
        /// kind.
        /// </summary>
        public double Get_AddRef_ByOptnID(string ps_Optn_ID, enm_R32Safe pe_Safe)
        {
            DataTable ldt = selectRows("SELECT M_Option.* FROM M_Option INNER JOIN M_OptionKind ON M_Option.Optn_Kind = M_OptionKind.Optn_Kind"
                + " WHERE M_Option.Optn_ID = ? AND M_OptionKind.R32Safe = ?", "M_Option", STC_GLB.Cnvrt_int(0, ps_Optn_ID), (int)pe_Safe);
            return DoubleOf(ldt, "AddRefrigerant", 0);
        }

        /// <summary>
        /// The additional refrigerant of the option kind the indoor model takes.
        /// </summary>
        public double Get_AddRef_ByOptnKind(string ps_Series, string ps_INDR_Model, string ps_Optn_Kind)
        {
            DataTable ldt = selectRows("SELECT M_Option.* FROM M_OPtionCntrl INNER JOIN M_Option ON M_OPtionCntrl.Optn_ID = M_Option.Optn_ID"
                + " WHERE M_OPtionCntrl.Series = ? AND M_OPtionCntrl.INDR_Model = ? AND M_Option.Optn_Kind = ?", "M_Option",
                ps_Series, STC_GLB.Cnvrt_int(0, ps_INDR_Model), STC_GLB.Cnvrt_int(0, ps_Optn_Kind));
            return DoubleOf(ldt, "AddRefrigerant", 0);
        }

        /// <summary>
        /// The additional refrigerant of the indoor options of the R32 safety kind fitted under the
        /// outdoor unit (each option's amount times its number).
        /// </summary>
        public double Get_AddRef_IndrOption(string ps_Series, string ps_Outdr_Index, string ps_R32Safe)
        {
            DataTable ldt = selectRows("SELECT D_IndrOption.Nos, M_Option.* FROM ((D_IndrOption INNER JOIN D_Indoor ON D_IndrOption.INDR_Index = D_Indoor.INDR_Index AND D_IndrOption.Series = D_Indoor.Series)"
                + " INNER JOIN M_Option ON D_IndrOption.Optn_Kind = M_Option.Optn_Kind) INNER JOIN M_OptionKind ON M_Option.Optn_Kind = M_OptionKind.Optn_Kind"
                + " WHERE D_IndrOption.Series = ? AND D_Indoor.Outdr_Index = ? AND M_OptionKind.R32Safe = ?", "D_IndrOption",
                ps_Series, STC_GLB.Cnvrt_int(0, ps_Outdr_Index), STC_GLB.Cnvrt_int(0, ps_R32Safe));
            return SumAddRefrigerant(ldt);
        }

        /// <summary>
        /// The additional refrigerant of the outdoor options of the R32 safety kind.
        /// </summary>
        public double Get_AddRef_OutdrOption(string ps_Series, string ps_Outdr_Index, string ps_R32Safe)
        {
            DataTable ldt = selectRows("SELECT D_OutdrOption.*, M_Option.* FROM (D_OutdrOption INNER JOIN M_Option ON D_OutdrOption.Optn_ID = M_Option.Optn_ID)"
                + " INNER JOIN M_OptionKind ON M_Option.Optn_Kind = M_OptionKind.Optn_Kind"
                + " WHERE D_OutdrOption.Series = ? AND D_OutdrOption.Outdr_Index = ? AND M_OptionKind.R32Safe = ?", "D_OutdrOption",
                ps_Series, STC_GLB.Cnvrt_int(0, ps_Outdr_Index), STC_GLB.Cnvrt_int(0, ps_R32Safe));
            return SumAddRefrigerant(ldt);
        }

        private static double SumAddRefrigerant(DataTable pdt)
        {
            double ld_Sum = 0;
            if (!pdt.Columns.Contains("AddRefrigerant"))
            {
                return ld_Sum;
            }
            foreach (DataRow ldr in pdt.Rows)
            {
                double ld_Nos = pdt.Columns.Contains("Nos") ? STC_GLB.Cnvrt_Double(1, ldr["Nos"].ToString()) : 1;
                ld_Sum += STC_GLB.Cnvrt_Double(ldr["AddRefrigerant"].ToString()) * ld_Nos;
            }
            return ld_Sum;
        }
        #endregion

        #region 圧力センサー・EVキット
        /// <summary>
        /// The option kind of the pressure sensor kit (M_OptionKind with PressSensor = 1).
        /// </summary>
        public DataTable Get_PressSensor_M_Optn_Kind()
        {
            return selectRows("SELECT * FROM M_OptionKind WHERE PressSensor = 1", "M_OptionKind");
        }

        /// <summary>
        /// The name of the pressure sensor kit (brand F or G); ps_Msg its note from the language
        /// table. Both are "" when the catalogue has no such kit.
        /// </summary>
        public string Get_PressSensorKit_Name(out string ps_Msg)
        {
            ps_Msg = "";
            DataTable ldt = selectRows("SELECT M_Option.*, M_Language.Message FROM (M_Option INNER JOIN M_OptionKind ON M_Option.Optn_Kind = M_OptionKind.Optn_Kind)"
                + " LEFT JOIN M_Language ON M_OptionKind.Msg_No = M_Language.Msg_No WHERE M_OptionKind.PressSensor = 1", "M_Option");
            if (ldt.Rows.Count == 0)
            {
                return "";
            }
            ps_Msg = ldt.Rows[0]["Message"].ToString();
            return ldt.Rows[0][IsBrandG() ? "OPnName_G" : "OPnName_F"].ToString();
        }

        /// <summary>
        /// The pressure sensor kits fitted in the project (D_IndrOption of that kind with the
        /// indoor unit's outdoor index and the option's names).
        /// </summary>
        public DataTable get_PressSnsorKitOption_Report(string ps_Series)
        {
            return selectRows("SELECT D_Indoor.Outdr_Index, D_IndrOption.*, M_Option.OPnName_F, M_Option.OPnName_G"
                + " FROM ((D_IndrOption INNER JOIN D_Indoor ON D_IndrOption.INDR_Index = D_Indoor.INDR_Index AND D_IndrOption.Series = D_Indoor.Series)"
                + " INNER JOIN M_Option ON D_IndrOption.Optn_Kind = M_Option.Optn_Kind) INNER JOIN M_OptionKind ON M_Option.Optn_Kind = M_OptionKind.Optn_Kind"
                + " WHERE D_IndrOption.Series = ? AND M_OptionKind.PressSensor = 1", "D_IndrOption", ps_Series);
        }

        /// <summary>
        /// The EV kit of the indoor model (M_EVKit).
        /// </summary>
        public DataTable get_EVKit_ItemData(string ps_INDR_Model)
        {
            return selectRows("SELECT * FROM M_EVKit WHERE INDR_Model = ?", "M_EVKit", STC_GLB.Cnvrt_int(0, ps_INDR_Model));
        }

        /// <summary>
        /// The options chosen automatically (Selection_ID) for the indoor type, option kind and
        /// selection kind (M_AutoSelect_Option).
        /// </summary>
        public DataTable Get_AutoSelect_OptionData(string ps_Series, int pi_INDR_Type, int pi_Optn_Kind, int pi_Selection_Kind)
        {
            return selectRows("SELECT * FROM M_AutoSelect_Option WHERE Series = ? AND INDR_Type = ? AND Optn_Kind = ? AND Selection_Kind = ?", "M_AutoSelect_Option",
                ps_Series, pi_INDR_Type, pi_Optn_Kind, pi_Selection_Kind);
        }
        #endregion

        #region 室外機・室内機マスタ
        /// <summary>
        /// 1 when the outdoor unit is of a cooling-only type (M_OutdrType.CHFlag), else 0.
        /// </summary>
        public int get_ConnectedOutdoor_CHFlag(string ps_Series, string ps_Outdr_Index)
        {
            DataTable ldt = selectRows("SELECT M_OutdrType.* FROM D_Outdoor INNER JOIN M_OutdrType ON D_Outdoor.Outdr_Type = M_OutdrType.OutDR_Type"
                + " WHERE D_Outdoor.Series = ? AND D_Outdoor.Outdr_Index = ?", "M_OutdrType", ps_Series, STC_GLB.Cnvrt_int(0, ps_Outdr_Index));
            return IntOf(ldt, "CHFlag", 0);
        }

        /// <summary>
        /// Whether the outdoor type is an inverter chiller (M_OutdrType.ChillerFlag).
        /// </summary>
        public bool Is_InverterChiller_OutdoorType(string ps_Series, string ps_Outdr_Type)
        {
            DataTable ldt = selectRows("SELECT * FROM M_OutdrType WHERE OutDR_Type = ?", "M_OutdrType", STC_GLB.Cnvrt_int(0, ps_Outdr_Type));
            return IntOf(ldt, "ChillerFlag", 0) == 1;
        }

        /// <summary>
        /// The J7S flag of the outdoor type (M_OutdrType.J7SFlag; 0 when it has none).
        /// </summary>
        public int Get_J7STypeFlag(string ps_Outdr_Type)
        {
            DataTable ldt = selectRows("SELECT * FROM M_OutdrType WHERE OutDR_Type = ?", "M_OutdrType", STC_GLB.Cnvrt_int(0, ps_Outdr_Type));
            return IntOf(ldt, "J7SFlag", 0);
        }

        /// <summary>
        /// The MCA limit for the partial-operation flag of the outdoor unit (M_MCALimit.MCA), as
        /// text.
        /// </summary>
        public string Get_MCALimit(int pi_PercialFlg)
        {
            DataTable ldt = selectRows("SELECT * FROM M_MCALimit WHERE PercialFlg = ?", "M_MCALimit", pi_PercialFlg);
            return ldt.Rows.Count > 0 && ldt.Columns.Contains("MCA") ? ldt.Rows[0]["MCA"].ToString() : "";
        }

        /// <summary>
        /// The capacity left (percent) of a PTAC indoor unit at the aperture ratio, for cooling
        /// ("C") or heating ("H"); 100 when the catalogue has no drop for it.
        /// </summary>
        public double Get_PTAC_CapacityDrop_Ratio(string ps_Series, string ps_INDR_Model, string ps_HC_Kind, string ps_Aperture_Ratio)
        {
            DataTable ldt = selectRows("SELECT * FROM M_PTAC_CapaDrop WHERE Series = ? AND INDR_Model = ? AND HC_Kind = ? AND Aperture_Ratio >= ?"
                + " ORDER BY Aperture_Ratio", "M_PTAC_CapaDrop",
                ps_Series, STC_GLB.Cnvrt_int(0, ps_INDR_Model), ps_HC_Kind, STC_GLB.Cnvrt_Double(ps_Aperture_Ratio));
            return DoubleOf(ldt, "Ratio", 100);
        }

        /// <summary>
        /// The capacity coefficients (AC_Coeff, AH_Coeff) of a unit for the name, state and flow.
        /// </summary>
        public DataTable Get_THC_factor(string ps_Series, string ps_Name, string ps_State, string ps_Flow)
        {
            return selectRows("SELECT * FROM M_THC_Factor WHERE Series = ? AND Name = ? AND State = ? AND Flow = ?", "M_THC_Factor",
                ps_Series, ps_Name, ps_State, ps_Flow);
        }

        /// <summary>
        /// The demand data (Power_Voltage, CT_Varietion) of the outdoor model.
        /// </summary>
        public DataTable Get_M_Demand(string ps_OutDR_Model)
        {
            return selectRows("SELECT * FROM M_Demand WHERE OutDR_Model = ?", "M_Demand", STC_GLB.Cnvrt_int(0, ps_OutDR_Model));
        }

        /// <summary>
        /// The DXF drawing of a unit by its DXF number.
        /// </summary>
        public DataTable get_M_DXFUnit(string ps_DXF_No)
        {
            return selectRows("SELECT * FROM M_DXFUnit WHERE DXF_No = ?", "M_DXFUnit", STC_GLB.Cnvrt_int(0, ps_DXF_No));
        }

        /// <summary>
        /// The text of a data status or priority item (M_DataStatus: kind and number, with its
        /// language message).
        /// </summary>
        public string Get_M_DataStatusl(int pi_Kind, int pi_No)
        {
            DataTable ldt = selectRows("SELECT M_Language.Message FROM M_DataStatus LEFT JOIN M_Language ON M_DataStatus.Msg_No = M_Language.Msg_No"
                + " WHERE M_DataStatus.Kind = ? AND M_DataStatus.xNo = ?", "M_DataStatus", pi_Kind, pi_No);
            return ldt.Rows.Count > 0 ? ldt.Rows[0]["Message"].ToString() : "";
        }

        /// <summary>
        /// How many indoor units of each type the outdoor unit allows (INDR_Type, LmtNos).
        /// </summary>
        public DataTable Get_Indoor_LimitNos(string ps_Series, DataRow pdr_Outdoor)
        {
            return selectRows("SELECT * FROM M_Indoor_LimitNos WHERE Series = ? AND OutDR_Type = ?", "M_Indoor_LimitNos",
                ps_Series, STC_GLB.Cnvrt_int(0, pdr_Outdoor["Outdr_Type"].ToString()));
        }

        /// <summary>
        /// The limit group (GroupNO) of an indoor type under the ML outdoor model.
        /// </summary>
        public DataTable Get_Indoor_LimitNos_ML(string ps_Series, string ps_OutDR_Model, string ps_INDR_Type)
        {
            return selectRows("SELECT * FROM M_Indoor_LimitNos_ML WHERE Series = ? AND OutDR_Model = ? AND INDR_Type = ?", "M_Indoor_LimitNos_ML",
                ps_Series, STC_GLB.Cnvrt_int(0, ps_OutDR_Model), STC_GLB.Cnvrt_int(0, ps_INDR_Type));
        }

        /// <summary>
        /// The capacity pattern (PatternNo) of an ML indoor combination.
        /// </summary>
        public DataTable Get_M_IndoorCapa_Ptrn_ML(int pi_Kind, int pi_Model, int pi_INDR_Type, int pi_Indr)
        {
            return selectRows("SELECT * FROM M_IndoorCapa_Ptrn_ML WHERE Kind = ? AND OutDR_Model = ? AND INDR_Type = ? AND IndrNos = ?", "M_IndoorCapa_Ptrn_ML",
                pi_Kind, pi_Model, pi_INDR_Type, pi_Indr);
        }
        #endregion

        /// <summary>
        /// The limit row (MAxNos) of the ML outdoor model for the group pi_Nos[1].
        /// </summary>
        public DataTable Get_Indoor_LimitNos_ML(string ps_Series, string ps_OutDR_Model, int[] pi_Nos)
        {
            return selectRows("SELECT * FROM M_Indoor_LimitNos_ML WHERE Series = ? AND OutDR_Model = ? AND GroupNO = ?", "M_Indoor_LimitNos_ML",
                ps_Series, STC_GLB.Cnvrt_int(0, ps_OutDR_Model), pi_Nos != null && pi_Nos.Length > 1 ? pi_Nos[1] : 0);
        }

        /// <summary>
        /// How many groups of the kind the ML outdoor model allows (M_Indoor_MaxLimitNos.MaxNos);
        /// with no row the count is not limited.
        /// </summary>
        public int Get_Indoor_MaxLimitNos(string ps_Series, string ps_OutDR_Model, int pi_Kind)
        {
            DataTable ldt = selectRows("SELECT * FROM M_Indoor_MaxLimitNos WHERE Series = ? AND OutDR_Model = ? AND Kind = ?", "M_Indoor_MaxLimitNos",
                ps_Series, STC_GLB.Cnvrt_int(0, ps_OutDR_Model), pi_Kind);
            return IntOf(ldt, "MaxNos", int.MaxValue);
        }

        /// <summary>
        /// The outdoor temperature range [min, max] of the ML outdoor model (kind 0 the outdoor
        /// temperature, 1 the intermediate one); with no row the range is not limited.
        /// </summary>
        public double[] Get_OutdoorTempLimit_ML(int pi_Kind, string ps_OutDR_Model)
        {
            DataTable ldt = selectRows("SELECT * FROM M_OutdoorTempLimit_ML WHERE OutDR_Model = ? AND Kind = ?", "M_OutdoorTempLimit_ML",
                STC_GLB.Cnvrt_int(0, ps_OutDR_Model), pi_Kind);
            return new double[] { DoubleOf(ldt, "Temp_Min", double.MinValue), DoubleOf(ldt, "Temp_Max", double.MaxValue) };
        }

        /// <summary>
        /// The MCA limits of the outdoor model bound to the combo box (ValueMember the PercialFlg,
        /// DisplayMember the MCA); the number of entries comes back.
        /// </summary>
        public int Make_CombBox_MCALimit(ComboBox cmb, int pi_OutDR_Model)
        {
            DataTable ldt = selectRows("SELECT PercialFlg AS ValueMember, MCA AS DisplayMember FROM M_MCALimit WHERE OutDR_Model = ? ORDER BY PercialFlg", "M_MCALimit",
                pi_OutDR_Model);
            if (ldt.Columns.Contains("ValueMember"))
            {
                cmb.DataSource = ldt;
                cmb.ValueMember = "ValueMember";
                cmb.DisplayMember = "DisplayMember";
            }
            return ldt.Rows.Count;
        }

        /// <summary>
        /// The series' first outdoor type in display order (0 when there is none).
        /// </summary>
        public int Get_OutDR_Type_Dispoder_One(string ps_Series)
        {
            DataTable ldt = selectRows("SELECT M_OutdrType.OutDR_Type FROM M_OutdrType INNER JOIN Q_OutdrTypeGr ON M_OutdrType.OutDR_Type = Q_OutdrTypeGr.OutDR_Type"
                + " WHERE Q_OutdrTypeGr.Series = ? AND (M_OutdrType.Discon_Flg = 0 Or M_OutdrType.Discon_Flg Is Null) ORDER BY M_OutdrType.DispOrder", "M_OutdrType", ps_Series);
            return IntOf(ldt, "OutDR_Type", 0);
        }

        /// <summary>
        /// The networks of the series with their connected units (D_Network joined with
        /// D_NetworkDetail), by network.
        /// </summary>
        public DataTable Get_D_Network_NettworkDetail(string ps_Series)
        {
            return selectRows("SELECT D_Network.NetW_Index, D_Network.NetW_ExtnNo, D_Network.CntrllrID, D_NetworkDetail.Cnct_Index, D_Network.Series"
                + " FROM D_Network INNER JOIN D_NetworkDetail ON D_Network.Series = D_NetworkDetail.Series AND D_Network.NetW_Index = D_NetworkDetail.NetW_Index"
                + " WHERE D_Network.Series = ? ORDER BY D_Network.NetW_Index, D_NetworkDetail.Cnct_Index", "D_Network", ps_Series);
        }

        /// <summary>
        /// The drawn line of the signal kind (T_DXF_New) that runs through the point at the same
        /// height, for the outdoor unit.
        /// </summary>
        public DataTable Get_TDXF_New_Pipe_SignalLine2RbMult(string ps_Outdr_Index, string ps_Series, int pi_PosX, int pi_PosY, int pi_DXFKind)
        {
            return selectRows("SELECT * FROM T_DXF_New WHERE Outdr_Index = ? AND Series = ? AND DXFKind = ? AND PosY_1 = ? AND PosX_1 <= ? AND PosX_2 >= ?"
                + " ORDER BY SeqNo", "T_DXF_New",
                STC_GLB.Cnvrt_int(0, ps_Outdr_Index), ps_Series, pi_DXFKind, pi_PosY, pi_PosX, pi_PosX);
        }

        #region 乾湿球(ML,SN 室外機グループ)
        /// <summary>
        /// The dry/wet-bulb group of the outdoor model (M_DWC_Group.GroupNO); with no model, any
        /// group of the series. -1 when there is none, so the general table is used.
        /// </summary>
        public int Get_GroupNO_M_DWC_SP(string ps_Series, string ps_OutDR_Model)
        {
            DataTable ldt;
            if (string.IsNullOrEmpty(ps_OutDR_Model))
            {
                ldt = selectRows("SELECT Max(GroupNO) AS GroupNO FROM M_DWC_Group WHERE Series = ?", "M_DWC_Group", ps_Series);
            }
            else
            {
                ldt = selectRows("SELECT GroupNO FROM M_DWC_Group WHERE Series = ? AND OutDR_Model = ?", "M_DWC_Group",
                    ps_Series, STC_GLB.Cnvrt_int(0, ps_OutDR_Model));
            }
            return IntOf(ldt, "GroupNO", -1);
        }

        /// <summary>
        /// The wet-bulb temperature at the dry-bulb one for the group, interpolated between the
        /// group's two nearest rows (M_DWC_SP); -9999 when a bracketing row is missing.
        /// </summary>
        public double Get_DBTempDafaultWBT_SP(string ps_HC_Kind, double pd_DBT, int pi_GroupNO)
        {
            DataTable ldt_Lo = selectRows("SELECT DBTemp, WBTemp FROM M_DWC_SP WHERE GroupNO = ? AND HC_Kind = ? AND DBTemp <= ? ORDER BY DBTemp DESC", "M_DWC_SP",
                pi_GroupNO, ps_HC_Kind, pd_DBT);
            DataTable ldt_Hi = selectRows("SELECT DBTemp, WBTemp FROM M_DWC_SP WHERE GroupNO = ? AND HC_Kind = ? AND DBTemp >= ? ORDER BY DBTemp", "M_DWC_SP",
                pi_GroupNO, ps_HC_Kind, pd_DBT);
            if (ldt_Lo.Rows.Count == 0 || ldt_Hi.Rows.Count == 0)
            {
                return -9999;
            }
            return STC_GLB.LineApproximation(DoubleOf(ldt_Lo, "DBTemp", 0), DoubleOf(ldt_Hi, "DBTemp", 0),
                DoubleOf(ldt_Lo, "WBTemp", 0), DoubleOf(ldt_Hi, "WBTemp", 0), pd_DBT);
        }
        #endregion

        #region Excel 出力リスト
        /// <summary>
        /// The SN single-unit indoor types (Refg_Kind, OutDR_Type, INDR_Type, TypeName) of the
        /// district zone; with pb_CoolHeat the heat-pump types, else the cooling-only ones
        /// (M_IndrType.FlowFlag).
        /// </summary>
        public DataTable Get_IndrType_SingleDidtZone_Excel(bool pb_CoolHeat)
        {
            DataTable ldt = selectRows("SELECT M_Indr_Select_SN.Refg_Kind, M_Indr_Select_SN.OutDR_Type, M_Indr_Select_SN.INDR_Type, M_Language.Message AS TypeName, M_IndrType.FlowFlag, M_IndrType.DispOrder"
                + " FROM (M_Indr_Select_SN INNER JOIN M_IndrType ON M_Indr_Select_SN.Series = M_IndrType.Series AND M_Indr_Select_SN.INDR_Type = M_IndrType.INDR_Type)"
                + " LEFT JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No WHERE M_Indr_Select_SN.Series = ?"
                + " GROUP BY M_Indr_Select_SN.Refg_Kind, M_Indr_Select_SN.OutDR_Type, M_Indr_Select_SN.INDR_Type, M_Language.Message, M_IndrType.FlowFlag, M_IndrType.DispOrder"
                + " ORDER BY M_Indr_Select_SN.Refg_Kind, M_Indr_Select_SN.OutDR_Type, M_IndrType.DispOrder", "M_Indr_Select_SN", enm_Series.SN.ToString());
            for (int i = ldt.Rows.Count - 1; i >= 0; i--)
            {
                bool lb_CoolOnly = STC_GLB.Cnvrt_int(0, ldt.Rows[i]["FlowFlag"].ToString()) == 1;
                if (lb_CoolOnly == pb_CoolHeat)
                {
                    ldt.Rows.RemoveAt(i);
                }
            }
            FilterDistZone(ref ldt);
            return ldt;
        }

        /// <summary>
        /// The SN outdoor types (Refg_Kind, OutDR_Type, Outdr_Type, TypeName).
        /// </summary>
        public DataTable Get_OutdoorType_Single_Excel()
        {
            return selectRows("SELECT M_OutdrType.Refg_Kind, M_OutdrType.OutDR_Type, M_OutdrType.OutDR_Type AS Outdr_Type, M_Language.Message AS TypeName"
                + " FROM (M_OutdrType INNER JOIN Q_OutdrTypeGr ON M_OutdrType.OutDR_Type = Q_OutdrTypeGr.OutDR_Type) LEFT JOIN M_Language ON M_OutdrType.Msg_No = M_Language.Msg_No"
                + " WHERE Q_OutdrTypeGr.Series = ? ORDER BY M_OutdrType.DispOrder", "M_OutdrType", enm_Series.SN.ToString());
        }

        /// <summary>
        /// The ML indoor types (INDR_Type, TypeName) of the district zone; with pb_All also the
        /// discontinued ones.
        /// </summary>
        public DataTable Get_IndrType_ML_DidtZone_Excel(bool pb_All)
        {
            DataTable ldt = selectRows("SELECT M_IndrType.INDR_Type, M_IndrType.Discon_Flg, M_Language.Message AS TypeName FROM (Q_IndrTypeGr INNER JOIN M_IndrType ON Q_IndrTypeGr.Series = M_IndrType.Series AND Q_IndrTypeGr.INDR_Type = M_IndrType.INDR_Type)"
                + " LEFT JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No WHERE Q_IndrTypeGr.Series = ? ORDER BY M_IndrType.DispOrder", "M_IndrType", enm_Series.ML.ToString());
            if (!pb_All)
            {
                for (int i = ldt.Rows.Count - 1; i >= 0; i--)
                {
                    if (STC_GLB.Cnvrt_int(0, ldt.Rows[i]["Discon_Flg"].ToString()) == 1)
                    {
                        ldt.Rows.RemoveAt(i);
                    }
                }
            }
            FilterDistZone(ref ldt);
            return ldt;
        }

        /// <summary>
        /// The ML indoor models of the type (ValueMember, DisplayMember by brand).
        /// </summary>
        public DataTable Get_IndrModel_ML_DidtZone_Excel(string ps_INDR_Type)
        {
            DataTable ldt = STC_GLB.mgo_Dba.Make_CombBox(new ComboBox(), 2, new string[] { enm_Series.ML.ToString(), STC_GLB.Cnvrt_int(0, ps_INDR_Type).ToString() });
            if (ldt == null)
            {
                ldt = new DataTable();
                ldt.Columns.Add("ValueMember", typeof(int));
                ldt.Columns.Add("DisplayMember", typeof(string));
            }
            FilterDistZone(ref ldt);
            return ldt;
        }

        /// <summary>
        /// The SN AHU indoor models for the keys (series, refrigerant, outdoor type, indoor type),
        /// bound to the combo box (ValueMember, DisplayMember by brand).
        /// </summary>
        public DataTable Make_SN_IndoorModel_AHU_Comb(ComboBox cmb, string[] ps_Para)
        {
            string ls_Name = IsBrandG() ? "INDR_Name_G" : "INDR_Name_F";
            DataTable ldt = selectRows("SELECT M_Indr_Select_SN.INDR_Model AS ValueMember, M_Indoor." + ls_Name + " AS DisplayMember"
                + " FROM M_Indr_Select_SN INNER JOIN M_Indoor ON M_Indr_Select_SN.INDR_Model = M_Indoor.INDR_Model"
                + " WHERE M_Indr_Select_SN.Series = ? AND M_Indr_Select_SN.Refg_Kind = ? AND M_Indr_Select_SN.OutDR_Type = ? AND M_Indr_Select_SN.INDR_Type = ?"
                + " AND (M_Indoor.Discon_Flg = 0 Or M_Indoor.Discon_Flg Is Null) ORDER BY M_Indr_Select_SN.Select_Order", "M_Indr_Select_SN",
                ps_Para.Length > 0 ? ps_Para[0] : "", ps_Para.Length > 1 ? ps_Para[1] : "",
                ps_Para.Length > 2 ? STC_GLB.Cnvrt_int(0, ps_Para[2]) : 0, ps_Para.Length > 3 ? STC_GLB.Cnvrt_int(0, ps_Para[3]) : 0);
            cmb.DataSource = ldt;
            cmb.ValueMember = "ValueMember";
            cmb.DisplayMember = "DisplayMember";
            return ldt;
        }
        #endregion
    }
}
