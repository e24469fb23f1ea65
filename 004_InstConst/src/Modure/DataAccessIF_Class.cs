using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using static Inst_Const.ClsSTC_GLB;
using static Inst_Const.ClsSTC_LOG;

namespace Inst_Const.Modure
{
    /// <summary>
    /// Reads of the project and catalogue tables that the copied design-program code of this
    /// program calls through DataAccessIF_Class (network, options, DXF units, default wet-bulb
    /// temperatures, estimate total). New SQL takes its values as parameters and runs on the
    /// database STC_GLB.mgo_Ini names, as the design program's DataAccessIF_Class does.
    /// </summary>
    public partial class DataAccessIF_Class
    {
        /// <summary>
        /// The series' controller networks (D_Network); pi_NetW_Index above 0 gives that network
        /// only.
        /// </summary>
        public DataTable Get_NetworkData(string ps_Series, int pi_NetW_Index)
        {
            if (pi_NetW_Index > 0)
            {
                return selectRows("SELECT * FROM D_Network WHERE Series = ? AND NetW_Index = ? ORDER BY NetW_Index, NetW_ExtnNo",
                    "D_Network", ps_Series, pi_NetW_Index);
            }
            return selectRows("SELECT * FROM D_Network WHERE Series = ? ORDER BY NetW_Index, NetW_ExtnNo", "D_Network", ps_Series);
        }
        /// <summary>
        /// The units connected to the series' networks (D_NetworkDetail).
        /// </summary>
        public DataTable Get_NetworkDetailData(string ps_Series)
        {
            return selectRows("SELECT * FROM D_NetworkDetail WHERE Series = ? ORDER BY NetW_Index, Cnct_Index", "D_NetworkDetail", ps_Series);
        }
        /// <summary>
        /// The saved item of a kind (D_CurrentInfo: Int_Item, Str_Item, Dbl_Item).
        /// </summary>
        public DataTable get_D_CurrentInfo_Data(int pi_Item_Kind)
        {
            return selectRows("SELECT * FROM D_CurrentInfo WHERE Item_Kind = ?", "D_CurrentInfo", pi_Item_Kind);
        }
        /// <summary>
        /// The estimate's total (sum of D_Estination.Price).
        /// </summary>
        public double Total_EstinationPrice()
        {
            DataTable ldt = selectRows("SELECT Sum(Price) AS Total FROM D_Estination", "D_Estination");
            return ldt.Rows.Count > 0 ? STC_GLB.Cnvrt_Double(ldt.Rows[0]["Total"].ToString()) : 0;
        }
        /// <summary>
        /// The option of the kind that the indoor model takes: [0] the kind's name, [1] the
        /// option's model name (brand F or G), [2] MCA, [3] MCA at 230 V, [4] breaker, [5] breaker
        /// at 230 V, [6] PS, [7] PS at 230 V - the electrical values as the option master holds
        /// them, "" where it has none.
        /// </summary>
        public string[] Get_Option_ShortName(string ps_Series, string ps_INDR_Model, string ps_Optn_Kind)
        {
            DataTable ldt = selectRows("SELECT M_Option.*, M_Language.Message FROM ((M_OPtionCntrl INNER JOIN M_Option ON M_OPtionCntrl.Optn_ID = M_Option.Optn_ID)"
                + " INNER JOIN M_OptionKind ON M_Option.Optn_Kind = M_OptionKind.Optn_Kind) LEFT JOIN M_Language ON M_OptionKind.Msg_No = M_Language.Msg_No"
                + " WHERE M_OPtionCntrl.Series = ? AND M_OPtionCntrl.INDR_Model = ? AND M_Option.Optn_Kind = ?", "M_Option",
                ps_Series, STC_GLB.Cnvrt_int(0, ps_INDR_Model), STC_GLB.Cnvrt_int(0, ps_Optn_Kind));
            return OptionShortName(ldt);
        }
        /// <summary>
        /// The same array for the option of the given Optn_ID.
        /// </summary>
        public string[] Get_Option_ShortName(string ps_Optn_ID)
        {
            DataTable ldt = selectRows("SELECT M_Option.*, M_Language.Message FROM (M_Option INNER JOIN M_OptionKind ON M_Option.Optn_Kind = M_OptionKind.Optn_Kind)"
                + " LEFT JOIN M_Language ON M_OptionKind.Msg_No = M_Language.Msg_No WHERE M_Option.Optn_ID = ?", "M_Option",
                STC_GLB.Cnvrt_int(0, ps_Optn_ID));
            return OptionShortName(ldt);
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
        /// The DXF drawing of a unit by its DXF number.
        /// </summary>
        public DataTable get_M_DXFUnit(string ps_DXF_No)
        {
            return selectRows("SELECT * FROM M_DXFUnit WHERE DXF_No = ?", "M_DXFUnit", STC_GLB.Cnvrt_int(0, ps_DXF_No));
        }
        /// <summary>
        /// The capacity pattern (PatternNo) of an ML indoor combination.
        /// </summary>
        public DataTable Get_M_IndoorCapa_Ptrn_ML(int pi_Kind, int pi_Model, int pi_INDR_Type, int pi_Indr)
        {
            return selectRows("SELECT * FROM M_IndoorCapa_Ptrn_ML WHERE Kind = ? AND OutDR_Model = ? AND INDR_Type = ? AND IndrNos = ?", "M_IndoorCapa_Ptrn_ML",
                pi_Kind, pi_Model, pi_INDR_Type, pi_Indr);
        }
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
        /// Runs a SELECT with its values as parameters (in "?" order) and returns the rows; an
        /// error is logged and gives an empty table.
        /// </summary>
        internal DataTable selectRows(string ps_Sql, string ps_TableName, params object[] po_Values)
        {
            DataTable ldt = new DataTable(ps_TableName);
            string ls_Cnct = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source =" + STC_GLB.mgo_Ini.mgs_Access
                + ";Jet OLEDB:Database Password=" + STC_GLB.mgo_Ini.mgs_Password + ";";
            try
            {
                using (OleDbConnection lo_Cnct = new OleDbConnection(ls_Cnct))
                {
                    lo_Cnct.Open();
                    using (OleDbCommand lo_Cmd = new OleDbCommand(ps_Sql, lo_Cnct))
                    {
                        for (int i = 0; i < po_Values.Length; i++)
                        {
                            lo_Cmd.Parameters.AddWithValue("@p" + i, po_Values[i] ?? DBNull.Value);
                        }
                        using (OleDbDataAdapter lo_Adpt = new OleDbDataAdapter(lo_Cmd))
                        {
                            lo_Adpt.Fill(ldt);
                        }
                    }
                    lo_Cnct.Close();
                }
            }
            catch (Exception ex)
            {
                STC_LOG.SubMessageOut(ClsLogOutput.ABNORMAL, "[DataAccessIF]：" + ps_Sql + " : " + ex.Message);
            }
            return ldt;
        }
        private static double DoubleOf(DataTable pdt, string ps_Column, double pd_Default)
        {
            if (pdt == null || pdt.Rows.Count == 0 || !pdt.Columns.Contains(ps_Column))
            {
                return pd_Default;
            }
            return STC_GLB.Cnvrt_Double(pdt.Rows[0][ps_Column].ToString());
        }
            private static string[] OptionShortName(DataTable ldt)
        {
            string[] ls_Ret = new string[] { "", "", "", "", "", "", "", "" };
            if (ldt.Rows.Count == 0)
            {
                return ls_Ret;
            }
            DataRow ldr = ldt.Rows[0];
            bool lb_G = Utils._dtPrefernce != null && Utils._dtPrefernce.Rows.Count > 0
                && STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) != 0;
            ls_Ret[0] = ldr["Message"].ToString();
            ls_Ret[1] = ldr[lb_G ? "OPnName_G" : "OPnName_F"].ToString();
            string[] ls_Cols = { "MCA", "MCA230", "Breaker", "Breaker230", "PS", "PS230" };
            for (int i = 0; i < ls_Cols.Length; i++)
            {
                if (ldt.Columns.Contains(ls_Cols[i]))
                {
                    ls_Ret[i + 2] = ldr[ls_Cols[i]].ToString();
                }
            }
            return ls_Ret;
        }
        private static int IntOf(DataTable pdt, string ps_Column, int pi_Default)
        {
            if (pdt == null || pdt.Rows.Count == 0 || !pdt.Columns.Contains(ps_Column))
            {
                return pi_Default;
            }
            return STC_GLB.Cnvrt_int(pi_Default, pdt.Rows[0][ps_Column].ToString());
        }

        /// <summary>
        /// The options of the indoor model whose kind is marked Only_One with the value (e.g. the
        /// UART kind).
        /// </summary>
        public DataTable Get_OptionKInd_OnlyOne_Data(string ps_Series, string ps_INDR_Model, int pi_Only_One)
        {
            return selectRows("SELECT M_Option.*, M_OptionKind.Only_One FROM (M_OPtionCntrl INNER JOIN M_Option ON M_OPtionCntrl.Optn_ID = M_Option.Optn_ID)"
                + " INNER JOIN M_OptionKind ON M_Option.Optn_Kind = M_OptionKind.Optn_Kind"
                + " WHERE M_OPtionCntrl.Series = ? AND M_OPtionCntrl.INDR_Model = ? AND M_OptionKind.Only_One = ?", "M_Option",
                ps_Series, STC_GLB.Cnvrt_int(0, ps_INDR_Model), pi_Only_One);
        }

}
}
