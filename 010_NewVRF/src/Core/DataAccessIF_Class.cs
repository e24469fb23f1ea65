using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;
using NewVRF.ClsSTC_LOG;

namespace NewVRF.Modure
{
    /// <summary>
    /// The screens' interface to the project data: reads of the project tables (network,
    /// material details, menu buttons) and the data calls that DataAccess_Class, XMLFileAccess and
    /// MDB_Access already hold, reached under the names the callers use. New SQL takes its values
    /// as parameters and runs on the database STC_GLB.mgo_Ini names.
    /// </summary>
    public partial class DataAccessIF_Class
    {
        /// <summary>
        /// Lists of Make_CombBox_DidtZone the ML screens ask for: 9 the indoor models of the type
        /// that fit the combination being built (T_MLConnect), 25 the indoor models of the outdoor
        /// model's connection pattern column, 33 those of the combination numbers in T_MLConnect.
        /// </summary>
        public enum eFactry
        {
            CabalIndoorModeList1 = 9,
            CabalIndoorModeList5 = 25,
            CabalIndoorModeList2 = 33,
        }

        #region DB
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
                STC_LOG.SubMessageOut(STC_LOG.ABNORMAL, "[DataAccessIF]：" + ps_Sql + " : " + ex.Message);
            }
            return ldt;
        }
        #endregion

        #region ネットワーク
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
        /// The network rows the indoor unit is connected to.
        /// </summary>
        public DataTable Get_NetworkDetailByIndoor(string ps_Series, string ps_INDR_Index)
        {
            return selectRows("SELECT * FROM D_NetworkDetail WHERE Series = ? AND Cnct_Index = ?", "D_NetworkDetail",
                ps_Series, STC_GLB.Cnvrt_int(0, ps_INDR_Index));
        }
        #endregion

        #region 材料
        /// <summary>
        /// The material lines of one kind of the series (T_MaterialDetail); the type number is
        /// given as text, "-100" and the like pass through as numbers.
        /// </summary>
        public DataTable Get_T_MaterialDetail(string ps_Series, string ps_TypeNo, int pi_Material_Kind)
        {
            return selectRows("SELECT * FROM T_MaterialDetail WHERE Series = ? AND TypeNo = ? AND Material_Kind = ?",
                "T_MaterialDetail", ps_Series, STC_GLB.Cnvrt_int(0, ps_TypeNo), pi_Material_Kind);
        }
        #endregion

        #region メニュー
        /// <summary>
        /// The design menu's buttons for the brand and district zone (M_MenuButton: Btn_Index,
        /// Pos_Nbr; a position above 0 shows the button). The district picks the database itself.
        /// </summary>
        public DataTable Get_M_MenuButton(string ps_District, string ps_Dst_Zone, string ps_Brand)
        {
            return selectRows("SELECT * FROM M_MenuButton WHERE Brand = ? AND Dst_Zone = ? ORDER BY Btn_Index", "M_MenuButton",
                STC_GLB.Cnvrt_int(0, ps_Brand), STC_GLB.Cnvrt_int(0, ps_Dst_Zone));
        }
        #endregion

        #region プロジェクトデータ(D_テーブル)
        /// <summary>
        /// The outdoor unit of the project with its model names (OutDR_Name_F / _G).
        /// </summary>
        public DataTable Get_DM_OutdoorInfo(string ps_Series, string ps_Outdr_Index)
        {
            return selectRows("SELECT D_Outdoor.*, M_Outdoor.OutDR_Name_F, M_Outdoor.OutDR_Name_G FROM D_Outdoor LEFT JOIN M_Outdoor ON D_Outdoor.Outdr_Model = M_Outdoor.OutDR_Model"
                + " WHERE D_Outdoor.Series = ? AND D_Outdoor.Outdr_Index = ?", "D_Outdoor",
                ps_Series, STC_GLB.Cnvrt_int(0, ps_Outdr_Index));
        }

        /// <summary>
        /// The indoor unit of the project with its model names (INDR_Name_F / _G).
        /// </summary>
        public DataTable Get_DM_IndoorInfo(string ps_Series, string ps_INDR_Index)
        {
            return selectRows("SELECT D_Indoor.*, M_Indoor.INDR_Name_F, M_Indoor.INDR_Name_G FROM D_Indoor LEFT JOIN M_Indoor ON D_Indoor.INDR_Model = M_Indoor.INDR_Model"
                + " WHERE D_Indoor.Series = ? AND D_Indoor.INDR_Index = ?", "D_Indoor",
                ps_Series, STC_GLB.Cnvrt_int(0, ps_INDR_Index));
        }

        /// <summary>
        /// One indoor unit of the project (D_Indoor).
        /// </summary>
        public DataTable get_IndoorData(string ps_Series, string ps_INDR_Index)
        {
            return selectRows("SELECT * FROM D_Indoor WHERE Series = ? AND INDR_Index = ?", "D_Indoor",
                ps_Series, STC_GLB.Cnvrt_int(0, ps_INDR_Index));
        }

        /// <summary>
        /// The indoor units of the series (D_Indoor) with their model names, in index order.
        /// </summary>
        public DataTable Get_IndoorUnitList(string ps_Series)
        {
            return selectRows("SELECT D_Indoor.*, M_Indoor.INDR_Name_F, M_Indoor.INDR_Name_G FROM D_Indoor LEFT JOIN M_Indoor ON D_Indoor.INDR_Model = M_Indoor.INDR_Model"
                + " WHERE D_Indoor.Series = ? ORDER BY D_Indoor.INDR_Index", "D_Indoor", ps_Series);
        }

        /// <summary>
        /// The indoor units of the series that are connected to an outdoor unit, with their model
        /// (also under the name "D_Indoor.INDR_Model") and model names, in connection order.
        /// </summary>
        public DataTable get_ConnectedIndoorData(string ps_Series)
        {
            return selectRows("SELECT D_Indoor.*, D_Indoor.INDR_Model AS [D_Indoor.INDR_Model], M_Indoor.INDR_Name_F, M_Indoor.INDR_Name_G"
                + " FROM D_Indoor LEFT JOIN M_Indoor ON D_Indoor.INDR_Model = M_Indoor.INDR_Model"
                + " WHERE D_Indoor.Series = ? AND D_Indoor.Outdr_Index > 0 ORDER BY D_Indoor.Outdr_Index, D_Indoor.CnectOrder", "D_Indoor", ps_Series);
        }

        /// <summary>
        /// The outdoor units of the series whose design is in order (Outdr_Status 0).
        /// </summary>
        public DataTable Get_OKStatusOutdrData(string ps_Series)
        {
            return selectRows("SELECT * FROM D_Outdoor WHERE Series = ? AND Outdr_Status = 0 ORDER BY DispOrder, Outdr_Index", "D_Outdoor", ps_Series);
        }

        /// <summary>
        /// The central-controller options (M_Option.Centrl_RC = 1) fitted to the indoor units of
        /// the outdoor unit.
        /// </summary>
        public DataTable get_CentralCntrlr_Option(string ps_Series, string ps_Outdr_Index)
        {
            return selectRows("SELECT D_IndrOption.*, M_Option.Optn_ID FROM (D_IndrOption INNER JOIN D_Indoor ON D_IndrOption.INDR_Index = D_Indoor.INDR_Index AND D_IndrOption.Series = D_Indoor.Series)"
                + " INNER JOIN M_Option ON D_IndrOption.Optn_Kind = M_Option.Optn_Kind"
                + " WHERE D_IndrOption.Series = ? AND D_Indoor.Outdr_Index = ? AND M_Option.Centrl_RC = 1", "D_IndrOption",
                ps_Series, STC_GLB.Cnvrt_int(0, ps_Outdr_Index));
        }

        /// <summary>
        /// How many RB connections the outdoor unit has (D_ConnectRBInfo).
        /// </summary>
        public int get_RbConnectNos(string ps_Series, string ps_Outdr_Index)
        {
            DataTable ldt = selectRows("SELECT Count(*) AS Nos FROM D_ConnectRBInfo WHERE Series = ? AND Outdr_Index = ?", "D_ConnectRBInfo",
                ps_Series, STC_GLB.Cnvrt_int(0, ps_Outdr_Index));
            return ldt.Rows.Count > 0 ? STC_GLB.Cnvrt_int(0, ldt.Rows[0]["Nos"].ToString()) : 0;
        }

        /// <summary>
        /// The highest extension number of the controller networks (0 when there is none).
        /// </summary>
        public int Get_MaxNetW_ExtnNo()
        {
            DataTable ldt = selectRows("SELECT Max(NetW_ExtnNo) AS MaxNo FROM D_Network", "D_Network");
            return ldt.Rows.Count > 0 ? STC_GLB.Cnvrt_int(0, ldt.Rows[0]["MaxNo"].ToString()) : 0;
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
        /// The material lines of one unit (T_MaterialDetail by outdoor, indoor, kind and type).
        /// </summary>
        public DataTable Get_T_MaterialDetail_Item(string ps_Series, string ps_Outdr_Index, string ps_INDR_Index, int pi_Material_Kind, string ps_TypeNo)
        {
            return selectRows("SELECT * FROM T_MaterialDetail WHERE Series = ? AND Outdr_Index = ? AND INDR_Index = ? AND Material_Kind = ? AND TypeNo = ?",
                "T_MaterialDetail", ps_Series, STC_GLB.Cnvrt_int(0, ps_Outdr_Index), STC_GLB.Cnvrt_int(0, ps_INDR_Index),
                pi_Material_Kind, STC_GLB.Cnvrt_int(0, ps_TypeNo));
        }
        #endregion

        #region マスタ
        /// <summary>
        /// The capacity code of an indoor model (M_Indoor.INDR_ModelCD; 0 when unknown).
        /// </summary>
        public double Get_INDR_ModelCD(string ps_INDR_Model)
        {
            DataTable ldt = selectRows("SELECT INDR_ModelCD FROM M_Indoor WHERE INDR_Model = ?", "M_Indoor", STC_GLB.Cnvrt_int(0, ps_INDR_Model));
            return ldt.Rows.Count > 0 ? STC_GLB.Cnvrt_Double(ldt.Rows[0]["INDR_ModelCD"].ToString()) : 0;
        }

        /// <summary>
        /// The indoor types of the series with their names (Message; ModelName_F / _G by brand), in
        /// display order.
        /// </summary>
        public DataTable Get_IndoorTypeList(string ps_Series)
        {
            return selectRows("SELECT M_IndrType.*, M_IndrType.INDR_TypeName_F AS ModelName_F, M_IndrType.INDR_TypeName_G AS ModelName_G, M_Language.Message FROM (Q_IndrTypeGr INNER JOIN M_IndrType ON Q_IndrTypeGr.Series = M_IndrType.Series AND Q_IndrTypeGr.INDR_Type = M_IndrType.INDR_Type)"
                + " LEFT JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No WHERE Q_IndrTypeGr.Series = ? ORDER BY M_IndrType.DispOrder", "M_IndrType", ps_Series);
        }

        /// <summary>
        /// The option kinds of the series (Q_OptionKindGr) with their names (OptionName, as the option
        /// list binds it), in display order.
        /// </summary>
        public DataTable Get_Option_Kind_Datatable(string ps_Series)
        {
            return selectRows("SELECT M_OptionKind.*, M_Language.Message AS OptionName FROM (M_OptionKind LEFT JOIN M_Language ON M_OptionKind.Msg_No = M_Language.Msg_No)"
                + " INNER JOIN Q_OptionKindGr ON M_OptionKind.Optn_Kind = Q_OptionKindGr.Optn_Kind WHERE Q_OptionKindGr.Series = ? ORDER BY M_OptionKind.DispOrder", "M_OptionKind", ps_Series);
        }
        #endregion

        #region 地域ゾーン(DidtZone)
        /// <summary>
        /// Keeps the rows that the preference's district zone may use: a row with a Dst_Zone
        /// column is kept when that zone is 0 (all zones) or the preference's zone; a table without
        /// zone data is left whole.
        /// </summary>
        private void FilterDistZone(ref DataTable pdt)
        {
            if (pdt == null || !pdt.Columns.Contains("Dst_Zone") || Utils._dtPrefernce == null || Utils._dtPrefernce.Rows.Count == 0)
            {
                return;
            }
            int li_Zone = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Dst_Zone"].ToString());
            for (int i = pdt.Rows.Count - 1; i >= 0; i--)
            {
                int li_RowZone = STC_GLB.Cnvrt_int(0, pdt.Rows[i]["Dst_Zone"].ToString());
                if (li_RowZone != 0 && li_RowZone != li_Zone)
                {
                    pdt.Rows.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// MDB_Access.Make_CombBox (the list of the kind, bound to the combo box) restricted to
        /// the district zone; the bound table comes back (null when the kind built no list).
        /// </summary>
        public DataTable Make_CombBox_DidtZone(ComboBox cmb, int pi_Kind, string[] ps_Para, params int[] pi_param)
        {
            DataTable ldt = STC_GLB.mgo_Dba.Make_CombBox(cmb, pi_Kind, ps_Para, pi_param);
            FilterDistZone(ref ldt);
            return ldt;
        }

        /// <summary>
        /// MDB_Access.Make_RCCombBox (remote controllers) restricted to the district zone.
        /// </summary>
        public DataTable Make_RCCombBox_DidtZone(ComboBox cmb, string[] ps_Para, bool pb_excFlg)
        {
            DataTable ldt = STC_GLB.mgo_Dba.Make_RCCombBox(cmb, ps_Para, pb_excFlg);
            FilterDistZone(ref ldt);
            return ldt;
        }

        public void OptionIDData_DidtZone(string ps_Series, ref DataTable pdt_Option)
        {
            FilterDistZone(ref pdt_Option);
        }

        public void OptionKindData_DidtZone(string ps_Series, string ps_INDR_Model, ref DataTable pdt_OptionKind)
        {
            FilterDistZone(ref pdt_OptionKind);
        }

        public void IndoorOption_DidtZone(string ps_Series, ref DataTable pdt_Option)
        {
            FilterDistZone(ref pdt_Option);
        }

        public void LumpingIndrData_DidtZone(string ps_Series, ref DataTable pdt_Indoor)
        {
            FilterDistZone(ref pdt_Indoor);
        }
        #endregion

        /// <summary>
        /// Restricts a spec table (kind 3 indoor, 4 outdoor, or another unit table) to the models
        /// the district zone may use, in place.
        /// </summary>
        public void UnitSpecs_DidtZone(string ps_Series, int pi_Kind, ref DataTable pdt_Spec)
        {
            FilterDistZone(ref pdt_Spec);
        }

        #region 地域ゾーンマスタ(M_Dst_Zone)
        // M_Dst_Zone: one row per district and zone (District, Dst_Zone, Brand, Msg_No for its
        // name, COP2Flag, LogoFlag, PRT_Limitation); Brand 0 or empty serves every brand.

        /// <summary>
        /// The zones of the district (all of them for pi_Dst_Zone -999, else that zone).
        /// </summary>
        public DataTable get_Distnation_Zone(int pi_District, int pi_Dst_Zone)
        {
            if (pi_Dst_Zone == -999)
            {
                return selectRows("SELECT * FROM M_Dst_Zone WHERE District = ? ORDER BY Dst_Zone", "M_Dst_Zone", pi_District);
            }
            return selectRows("SELECT * FROM M_Dst_Zone WHERE District = ? AND Dst_Zone = ?", "M_Dst_Zone", pi_District, pi_Dst_Zone);
        }

        /// <summary>
        /// Whether the district offers the zone for the brand.
        /// </summary>
        public bool Avrlbl_BrandZone(int pi_District, int pi_Dst_Zone, int pi_Brand)
        {
            DataTable ldt = selectRows("SELECT * FROM M_Dst_Zone WHERE District = ? AND Dst_Zone = ? AND (Brand = ? OR Brand = 0 OR Brand Is Null)", "M_Dst_Zone",
                pi_District, pi_Dst_Zone, pi_Brand);
            return ldt.Rows.Count > 0;
        }

        /// <summary>
        /// The zone's name (from the language table); "" when the zone has no row.
        /// </summary>
        public string Get_DistrictZone_Name(int pi_District, int pi_Dst_Zone)
        {
            DataTable ldt = selectRows("SELECT M_Language.Message FROM M_Dst_Zone LEFT JOIN M_Language ON M_Dst_Zone.Msg_No = M_Language.Msg_No"
                + " WHERE M_Dst_Zone.District = ? AND M_Dst_Zone.Dst_Zone = ?", "M_Dst_Zone", pi_District, pi_Dst_Zone);
            return ldt.Rows.Count > 0 ? ldt.Rows[0]["Message"].ToString() : "";
        }
        #endregion

        #region オプション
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

        /// <summary>
        /// How many options of the kind the indoor model (or, for model 0, any model of the
        /// type) may take; -1 when none.
        /// </summary>
        public int Enable_Option(string ps_Series, int pi_Optn_Kind, string ps_INDR_Type, int pi_INDR_Model)
        {
            DataTable ldt;
            if (pi_INDR_Model != 0)
            {
                ldt = selectRows("SELECT Count(*) AS Nos FROM M_OPtionCntrl INNER JOIN M_Option ON M_OPtionCntrl.Optn_ID = M_Option.Optn_ID"
                    + " WHERE M_OPtionCntrl.Series = ? AND M_OPtionCntrl.INDR_Model = ? AND M_Option.Optn_Kind = ?", "M_OPtionCntrl",
                    ps_Series, pi_INDR_Model, pi_Optn_Kind);
            }
            else
            {
                ldt = selectRows("SELECT Count(*) AS Nos FROM (M_OPtionCntrl INNER JOIN M_Option ON M_OPtionCntrl.Optn_ID = M_Option.Optn_ID)"
                    + " INNER JOIN M_Indr_Select ON M_OPtionCntrl.Series = M_Indr_Select.Series AND M_OPtionCntrl.INDR_Model = M_Indr_Select.INDR_Model"
                    + " WHERE M_OPtionCntrl.Series = ? AND M_Indr_Select.INDR_Type = ? AND M_Option.Optn_Kind = ?", "M_OPtionCntrl",
                    ps_Series, STC_GLB.Cnvrt_int(0, ps_INDR_Type), pi_Optn_Kind);
            }
            int li_Nos = ldt.Rows.Count > 0 ? STC_GLB.Cnvrt_int(0, ldt.Rows[0]["Nos"].ToString()) : 0;
            return li_Nos > 0 ? li_Nos : -1;
        }
        #endregion

        #region リモコン
        private const string gs_SqlRCType = "SELECT M_RCType.RC_Type AS ValueMember, M_Language.Message AS DisplayMember, M_RCType.DispOrder"
            + " FROM (M_RCTypeCntrl INNER JOIN M_RCType ON M_RCTypeCntrl.RC_Type = M_RCType.RC_Type) LEFT JOIN M_Language ON M_RCType.Msg_No = M_Language.Msg_No"
            + " WHERE M_RCTypeCntrl.Series = ? AND (M_RCType.Discon_Flg <> 1 Or M_RCType.Discon_Flg Is Null)"
            + " GROUP BY M_RCType.RC_Type, M_Language.Message, M_RCType.DispOrder ORDER BY M_RCType.DispOrder";

        /// <summary>
        /// The remote controllers of the series (ValueMember RC_Type, DisplayMember its name).
        /// </summary>
        public DataTable Get_RCType_4ExcelExport(string ps_Series)
        {
            return selectRows(gs_SqlRCType, "M_RCType", ps_Series);
        }

        /// <summary>
        /// The same list for SN, read from the database the series is connected to.
        /// </summary>
        public DataTable Get_RCType_SN_4ExcelExport(string ps_Series)
        {
            return selectRows(gs_SqlRCType, "M_RCType", ps_Series);
        }

        /// <summary>
        /// The remote controller whose name is the text (as the Excel sheet shows it); 0 when no
        /// name matches.
        /// </summary>
        public int get_RCTypeNo(string ps_RCName)
        {
            DataTable ldt = selectRows("SELECT M_RCType.RC_Type FROM M_RCType LEFT JOIN M_Language ON M_RCType.Msg_No = M_Language.Msg_No"
                + " WHERE M_Language.Message = ? OR M_RCType.RCName_F = ? OR M_RCType.RCName_G = ?", "M_RCType", ps_RCName, ps_RCName, ps_RCName);
            return ldt.Rows.Count > 0 ? STC_GLB.Cnvrt_int(0, ldt.Rows[0]["RC_Type"].ToString()) : 0;
        }

        /// <summary>
        /// The remote controller list of the series bound to the combo box (Excel import).
        /// </summary>
        public void Make_ExcelRCCombBox(ComboBox cmb, string ps_Series)
        {
            cmb.DataSource = Get_RCType_4ExcelExport(ps_Series);
            cmb.ValueMember = "ValueMember";
            cmb.DisplayMember = "DisplayMember";
        }

        /// <summary>
        /// The remote controllers that every selected indoor unit can take (kind 3 list of each
        /// unit's type), bound to the combo box; with pi_Option[0] 2 a "*" entry (-1) stands for
        /// units that keep different controllers.
        /// </summary>
        public DataTable Make_MultiIndoorRC(ComboBox cmb, List<int> pl_IndrIdxes, string ps_Series, int[] pi_Option)
        {
            DataTable ldt_Common = null;
            foreach (int li_Idx in pl_IndrIdxes)
            {
                DataRow ldr = Utils._dstIndoor.Tables[0].Rows.Find(new object[] { li_Idx.ToString(), ps_Series });
                if (ldr == null)
                {
                    continue;
                }
                DataTable ldt = STC_GLB.mgo_Dba.Make_CombBox(new ComboBox(), 3, new string[] { ps_Series, ldr["INDR_Type"].ToString() });
                if (ldt == null)
                {
                    continue;
                }
                if (ldt_Common == null)
                {
                    ldt_Common = ldt.Copy();
                }
                else
                {
                    HashSet<string> lh_Values = new HashSet<string>(ldt.Rows.Cast<DataRow>().Select(r => r["ValueMember"].ToString()));
                    for (int i = ldt_Common.Rows.Count - 1; i >= 0; i--)
                    {
                        if (!lh_Values.Contains(ldt_Common.Rows[i]["ValueMember"].ToString()))
                        {
                            ldt_Common.Rows.RemoveAt(i);
                        }
                    }
                }
            }
            if (ldt_Common == null)
            {
                ldt_Common = new DataTable();
                ldt_Common.Columns.Add("ValueMember", typeof(int));
                ldt_Common.Columns.Add("DisplayMember", typeof(string));
            }
            if (pi_Option != null && pi_Option.Length > 0 && pi_Option[0] == 2)
            {
                DataRow ldr_Mix = ldt_Common.NewRow();
                ldr_Mix["ValueMember"] = -1;
                ldr_Mix["DisplayMember"] = "*";
                ldt_Common.Rows.InsertAt(ldr_Mix, 0);
            }
            cmb.DataSource = ldt_Common;
            cmb.ValueMember = "ValueMember";
            cmb.DisplayMember = "DisplayMember";
            return ldt_Common;
        }
        #endregion

        #region 既存の処理
        // The calls below are held by DataAccess_Class, XMLFileAccess and MDB_Access; they are
        // reached here under the names the callers use. DataAccess_Class itself holds a
        // DataAccessIF_Class, so it is created per call, not as a field.

        public DataTable Get_M_Option(string ps_Optn_ID)
        {
            return STC_GLB.mgo_Dba.Get_M_Option(ps_Optn_ID);
        }

        public DataTable Get_D_ShutOff(int pi_Outdr_Index)
        {
            return STC_GLB.mgo_Dba.get_D_ShutOff(pi_Outdr_Index);
        }

        public DataTable Change_intColumn(string[] ps_clmns, DataTable p_dttbl)
        {
            return new XMLFileAccess().Change_intColumn(ps_clmns, p_dttbl);
        }

        public int Get_CurrentInfo(int pi_Item_Kind, out string ps_Item, out double pd_Item)
        {
            return new DataAccess_Class().Get_CurrentInfo(pi_Item_Kind, out ps_Item, out pd_Item);
        }

        public void Set_StartProjectInfo(int pi_fileIndex, string ps_fileName)
        {
            new DataAccess_Class().Set_StartProjectInfo(pi_fileIndex, ps_fileName);
        }

        public bool Does_Disp_LogoAnnotation(string pw_District, string pw_Dst_Zone)
        {
            return new DataAccess_Class().Does_Disp_LogoAnnotation(pw_District, pw_Dst_Zone);
        }

        public void Treat_NoNieworkGroupIndoor(DataRow pdtR_dIndoor)
        {
            new DataAccess_Class().Treat_NoNieworkGroupIndoor(pdtR_dIndoor);
        }

        public bool IsNecessary_PressSensorKit(DataRow pdr_Outdoor)
        {
            return new DataAccess_Class().IsNecessary_PressSensorKit(pdr_Outdoor);
        }

        public void Put_PressSensorKit_DefaultIndoor(DataTable pdtIndr)
        {
            new DataAccess_Class().Put_PressSensorKit_DefaultIndoor(pdtIndr);
        }

        public void Remove_PressSensorKit(DataTable pdtIndr)
        {
            new DataAccess_Class().Remove_PressSensorKit(pdtIndr);
        }

        public bool Is_Connect_EVKit(string ps_INDR_Model)
        {
            return new DataAccess_Class().Is_Connect_EVKit(ps_INDR_Model);
        }

        public bool IsRefIndrTypeM(string ps_Refg_Kind, string ps_INDR_Type)
        {
            return new DataAccess_Class().IsRefIndrTypeM(ps_Refg_Kind, ps_INDR_Type);
        }

        public string Get_Primary_Setting_INDR_Model(string ps_INDR_Type, string ps_Refg_Kind)
        {
            return new DataAccess_Class().Get_Primary_Setting_INDR_Model(ps_INDR_Type, ps_Refg_Kind);
        }

        public List<string> Get_Primary_Setting_FunIDs(string ps_INDR_Type, string ps_Refg_Kind)
        {
            return new DataAccess_Class().Get_Primary_Setting_FunIDs(ps_INDR_Type, ps_Refg_Kind);
        }
        #endregion
    }
}
