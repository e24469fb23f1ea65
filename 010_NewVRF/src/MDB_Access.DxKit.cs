/*
 * Reads equipment master data and design data for outdoor units, indoor units, ventilation units
 * and DX kits through this class's executeSelectQuery, and hands it back as DataTables or single
 * values. Each method that queries builds its SQL with string.Format and runs it into a work
 * table. It then copies or reads what it needs and passes the work table to releaseDataTable.
 * Every method catches its own exceptions and reports them through SubMessageOut with a name tag.
 * It then returns its default: null for most tables, an empty table in one case, or fixed numbers
 * such as 1.0, 0, -10.0 or -9999.0. Get_CmpHCCoeff and Get_OAU_OutsideBlw_Enthalpy go further:
 * they query the nearest stored rows around an input point and combine them with
 * STC_GLB.LineApproximation.
 */
using System;
using System.Data;
using System.Windows.Forms;

using NewVRF.ClsSTC_GLB;

namespace NewVRF
{
    /// <summary>
    /// Access用クラスのパーシャル②
    /// </summary>
    public partial class MDB_Access
    {
        /// <summary>
        /// 原材料の一覧を取得(接続OUT)
        /// </summary>
        /// <returns></returns>
        public DataTable get_MaterialList_Outdoor_SN()
        {
            // dtrt stays null unless both the query and the copy succeed, so callers get null
            // after any caught error.
            DataTable dtrt = null;
            DataTable dtWrk = null;

            string wsSQL = "";

            try
            {
                // The LEFT JOIN keeps every connection row even when its OutDR_Model has no
                // M_Outdoor row; such rows come back with empty outdoor columns. DISTINCT removes
                // only rows that are identical across all selected columns.
                wsSQL = "SELECT DISTINCT M_Outdoor.*, M_Indr_Connect_SN.Series AS Series, M_Indr_Connect_SN.INDR_Model " +
                    "FROM M_Indr_Connect_SN LEFT JOIN M_Outdoor " +
                    "ON M_Indr_Connect_SN.OutDR_Model = M_Outdoor.OutDR_Model";

                // executeSelectQuery fills dtWrk by reference, and its return value is not checked
                // here.
                executeSelectQuery(wsSQL, ref dtWrk);

                // The returned table is a Copy taken before releaseDataTable runs on the work
                // table, so the caller holds its own table, separate from dtWrk.
                dtrt = dtWrk.Copy();
                releaseDataTable(ref dtWrk);
            }
            catch (Exception er)
            {
                // The error is logged as an application error and swallowed; the method then
                // returns whatever dtrt holds, which is null here.
                SubMessageOut((int)AplException.appErr, "get_MaterialList_Outdoor_SN: " + er.Message.ToString());
            }

            return dtrt;
        }

        /// <summary>
        /// 原材料の一覧を取得(接続IN SAC)
        /// </summary>
        /// <returns></returns>
        public DataTable get_MaterialList_Indoor_SN()
        {
            DataTable dtrt = null;
            DataTable dtWrk = null;

            string wsSQL = "";

            try
            {
                // Because these are inner joins, an indoor model appears only if it has a select
                // row, a type row matching both INDR_Type and Series, and a language row for that
                // type's Msg_No; a missing link at any step drops it.
                wsSQL = "SELECT distinct M_Indoor.*, M_Indr_Select_SN.Series, M_Language.Message, M_Indr_Select_SN.INDR_Type " +
                    "FROM ((M_Indoor INNER JOIN M_Indr_Select_SN ON M_Indoor.INDR_Model = M_Indr_Select_SN.INDR_Model) " +
                    "INNER JOIN M_IndrType ON " +
                    "(M_Indr_Select_SN.INDR_Type = M_IndrType.INDR_Type) AND " +
                    "(M_Indr_Select_SN.Series = M_IndrType.Series)) " +
                    "INNER JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No";

                executeSelectQuery(wsSQL, ref dtWrk);

                dtrt = dtWrk.Copy();
                releaseDataTable(ref dtWrk);
            }
            catch (Exception er)
            {
                // The logged tag is get_MaterialList_Indoor, not the full method name.
                SubMessageOut((int)AplException.appErr, "get_MaterialList_Indoor: " + er.Message.ToString());
            }

            return dtrt;
        }

        /// <summary>
        /// 原材料種類の取得(SN)
        /// </summary>
        /// <returns></returns>
        public string Get_Material_Kind_SN(string ps_Series, string ps_Optn_ID)
        {
            // The empty string is the result both when no row matches and when an error is caught.
            string wsRt = "";

            DataTable dtWrk = null;

            string wsSQL = "";

            try
            {
                // GROUP BY reduces the matching rows to distinct Material_Kind values for the
                // series and option pair.
                wsSQL = "SELECT Material_Kind FROM M_OPtionCntrl_excIndr " +
                        "WHERE Series = {0} AND Optn_ID = {1} " +
                        "GROUP BY Material_Kind";
                // ps_Series goes through StringAdd, while ps_Optn_ID is written into the SQL text
                // unchanged.
                wsSQL = string.Format(wsSQL, StringAdd(ps_Series), ps_Optn_ID);

                // A positive return is taken to mean at least one row. Only the first row is read,
                // and with no ORDER BY, which kind comes first is not fixed when several exist.
                if (executeSelectQuery(wsSQL, ref dtWrk) > 0)
                {
                    wsRt = dtWrk.Rows[0]["Material_Kind"].ToString();
                }
                // Released on both paths, whether or not a row was found.
                releaseDataTable(ref dtWrk);
            }
            catch (Exception er)
            {
                SubMessageOut((int)AplException.appErr, "Get_Material_Kind_SN: " + er.Message.ToString());
            }

            return wsRt;
        }

        /// <summary>
        /// M_CultureInfoテーブル情報を取得
        /// </summary>
        /// <returns></returns>
        public DataTable Get_M_CultureInfo()
        {
            DataTable dtrt = null;
            DataTable dtWrk = null;

            string wsSQL = "";

            try
            {
                // Rows come back sorted by DispOrder, so callers can list cultures in that order
                // directly.
                wsSQL = "SELECT * FROM M_CultureInfo Order BY DispOrder";

                executeSelectQuery(wsSQL, ref dtWrk);

                dtrt = dtWrk.Copy();
                releaseDataTable(ref dtWrk);
            }
            catch (Exception er)
            {
                SubMessageOut((int)AplException.appErr, "Get_M_CultureInfo: " + er.Message.ToString());
            }

            return dtrt;
        }

        /// <summary>
        /// 室外機の冷暖房能力算出係数の取得
		/// </summary>
        /// <param name="ps_HC"></param>
        /// <param name="ps_Series"></param>
        /// <param name="pi_OutDR_Model"></param>
        /// <param name="pd_Pct"></param>
        /// <param name="pd_OutTmp"></param>
        /// <param name="pd_InTmp"></param>
        /// <param name="pd_Capa"></param>
        /// <returns></returns>
        public bool Get_CmpHCCoeff(string ps_HC, string ps_Series, int pi_OutDR_Model
                                 , double pd_Pct, double pd_OutTmp, double pd_InTmp, out double pd_Capa)
        {
            // ps_HC が C 以外は暖房とみなす
            string wsTB = "M_CmpHCoeff";
            // Heating uses indoor dry-bulb and outdoor wet-bulb columns. The comparison with "C"
            // is exact, so a lowercase c also counts as heating.
            string wsINDR = "INDR_Dbt";
            string wsOutDR = "OutDR_Wbt";

            if (ps_HC == "C")
            {
                // Cooling swaps the table and both columns. wsINDR and wsOutDR serve both as SQL
                // column names and as DataRow keys below, so they must name real columns of wsTB.
                wsTB = "M_CmpCCoeff";
                wsINDR = "INDR_Wbt";
                wsOutDR = "OutDR_Dbt";
            }

            // bRt starts true and is only ever cleared, never set back; any miss makes the whole
            // call return false.
            bool bRt = true;

            DataTable dtWrk = null;
            string wsSQL = "";

            // Index jj of these three arrays holds the corner found by query jj: 0 is indoor
            // low/outdoor low, 1 is indoor high/outdoor low, 2 is indoor low/outdoor high, 3 is
            // indoor high/outdoor high. All three are overwritten for each ABL level.
            double[] dCptbl = new double[4];
            double[] dINtbl = new double[4];
            double[] dOUtbl = new double[4];
            // Holds the ABL_Pct found below and above pd_Pct, kept as the text read from the row
            // so it can go back into the coefficient WHERE clause unchanged.
            string[] sApctbl = { "", "" };

            // dWEIGTBL[ii] receives the temperature-combined coefficient for ABL level ii.
            double[] dWEIGTBL = new double[2];

            int[] iABLpctTbl = new int[2];
            // pd_Pct is bracketed by whole percents: 72.4 gives 72 and 73. A whole value such as
            // 72 gives 72 for both, and both searches may then return the same ABL_Pct row.
            iABLpctTbl[0] = Convert.ToInt32(Math.Floor(pd_Pct));
            iABLpctTbl[1] = Convert.ToInt32(Math.Ceiling(pd_Pct));
            // Being an out parameter, pd_Capa is set before any query; 1.0 is what callers see on
            // every false return.
            pd_Capa = 1.0;

            try
            {
                // ABL％値を検索（上下）
                for (int ii = 0; ii < 2; ii++)
                {
                    wsSQL = "SELECT ABL_Pct From {0}";

                    // 基本検索条件    (ABL_Pct / Series / OutDR_Model)
                    switch (ii)
                    {
                        case 0:
                            // Lower bound: the largest ABL_Pct at or below the floored percent,
                            // taken as the first row of a descending order.
                            wsSQL += " WHERE ABL_Pct <= {1} And Series = {2} And OutDR_Model = {3} Order By ABL_Pct desc";
                            break;
                        case 1:
                            // Upper bound: the smallest ABL_Pct at or above the ceiling percent.
                            // With stored levels 50, 75 and 100 and pd_Pct 72.4, the bounds become
                            // 50 and 75.
                            wsSQL += " WHERE ABL_Pct >= {1} And Series = {2} And OutDR_Model = {3} Order By ABL_Pct";
                            break;
                    }

                    // {0} is the table, {1} the bound percent, {2} the series text through
                    // StringAdd, and {3} the outdoor model number.
                    wsSQL = string.Format(wsSQL, wsTB, iABLpctTbl[ii], StringAdd(ps_Series), pi_OutDR_Model);

                    // A miss on either side means pd_Pct lies outside the levels stored for this
                    // series and model, and the loop stops before any coefficient query.
                    if (executeSelectQuery(wsSQL, ref dtWrk) > 0)
                    {
                        sApctbl[ii] = dtWrk.Rows[0]["ABL_Pct"].ToString();
                    }
                    else
                    {
                        bRt = false;
                        break;
                    }

                }

                // Both ABL levels must be found before any coefficient row is read; this exit
                // leaves pd_Capa at 1.0.
                if (!bRt) { return bRt; }

                for (int ii = 0; ii < 2; ii++)
                {
                    for (int jj = 0; jj < 4; jj++)
                    {
                        // {3} is the ABL_Pct text from sApctbl, and {5} and {6} are the indoor and
                        // outdoor column names chosen above, so one template serves both heating
                        // and cooling.
                        wsSQL = " SELECT * FROM {0} Where ABL_Pct = {3} And OutDR_Model = {4}";

                        // 基本検索条件       (ABLpct / INDR_醇 / OutDR_醇 / OutDR_Model)
                        switch (jj)
                        {
                            case 0:
                                // Corner 0: the nearest row with both temperatures at or below the
                                // inputs, the first row of a descending order on both columns.
                                wsSQL += " And {5} <= {1} And {6} <= {2} Order By {5} desc, {6} desc";
                                break;
                            case 1:
                                // Corner 1: indoor temperature at or above the input, outdoor at
                                // or below.
                                wsSQL += " And {5} >= {1} And {6} <= {2} Order By {5}, {6} desc";
                                break;
                            case 2:
                                // Corner 2: indoor at or below, outdoor at or above.
                                wsSQL += " And {5} <= {1} And {6} >= {2} Order By {5} desc, {6}";
                                break;
                            case 3:
                                // Corner 3: both at or above. For indoor 19.5 and outdoor 7.3 on a
                                // grid with steps of 1, the four corners come out as (19,7),
                                // (20,7), (19,8) and (20,8).
                                wsSQL += " And {5} >= {1} And {6} >= {2} Order By {5}, {6}";
                                break;
                        }

                        // Both temperatures pass through Utils.ConvertDecimalSeparator before they
                        // go into the SQL; the ABL text and the model number are inserted as they
                        // are.
                        wsSQL = string.Format(wsSQL, wsTB, Utils.ConvertDecimalSeparator(pd_InTmp),
                                                            Utils.ConvertDecimalSeparator(pd_OutTmp),
                                                            sApctbl[ii], pi_OutDR_Model, wsINDR, wsOutDR);

                        if (executeSelectQuery(wsSQL, ref dtWrk) > 0)
                        {
                            // The row's own temperatures are stored, not the inputs, because they
                            // become the x values when the corners are combined.
                            dINtbl[jj] = STC_GLB.Cnvrt_Double(dtWrk.Rows[0][wsINDR].ToString());
                            dOUtbl[jj] = STC_GLB.Cnvrt_Double(dtWrk.Rows[0][wsOutDR].ToString());
                            dCptbl[jj] = STC_GLB.Cnvrt_Double(dtWrk.Rows[0]["Coeff"].ToString());
                        }
                        else
                        {
                            // A missing corner clears bRt and leaves the jj loop. The outer loop
                            // still runs the next ABL level, but because bRt stays false, pd_Capa
                            // is never computed.
                            bRt = false;
                            break;
                        }
                    }
                    // The work table is released once per ABL level, after its corner queries.
                    releaseDataTable(ref dtWrk);
                    if (bRt)
                    {
                        // 内外平衡係数
                        double d1 = STC_GLB.LineApproximation(dINtbl[0], dINtbl[1], dCptbl[0], dCptbl[1], pd_InTmp);
                        // d2 reuses the indoor temperatures of corners 0 and 1 as its x values, so
                        // the table is expected to hold the same indoor steps at both outdoor
                        // temperatures.
                        double d2 = STC_GLB.LineApproximation(dINtbl[0], dINtbl[1], dCptbl[2], dCptbl[3], pd_InTmp);

                        // ABLpct毎の重み付け内外平衡係数
                        dWEIGTBL[ii] = STC_GLB.LineApproximation(dOUtbl[0], dOUtbl[2], d1, d2, pd_OutTmp);
                    }
                }

                // The last step combines across the two ABL levels. The found ABL_Pct values,
                // converted back to numbers, are the x values, dWEIGTBL[0] and dWEIGTBL[1] are the
                // y values, and the point is the unrounded pd_Pct.
                if (bRt)
                {
                    // ABL毎の重み付け係数
                    pd_Capa = STC_GLB.LineApproximation(STC_GLB.Cnvrt_Double(sApctbl[0]), STC_GLB.Cnvrt_Double(sApctbl[1]),
                                                        dWEIGTBL[0], dWEIGTBL[1], pd_Pct);
                }

            }
            catch (Exception er)
            {
                // Logged as Get_CmpHCoeff. bRt is cleared, so an exception also gives false with
                // pd_Capa at 1.0.
                SubMessageOut((int)AplException.appErr, "Get_CmpHCoeff: " + er.Message.ToString());
                bRt = false;
            }

            return bRt;
        }

        /// <summary>
        /// 換気ユニット用 室内吹エンタルピーの取得
		/// </summary>
        /// <param name="ps_HC_Kind"></param>
        /// <param name="pi_InsideIdx"></param>
        /// <returns></returns>
        public DataTable Get_OAU_InsideBlow_Enthalpy(string ps_HC_Kind, int pi_InsideIdx)
        {
            DataTable dtrt = null;
            DataTable dtWrk = null;
            string wsSQL = "";

            try
            {
                // ps_HC_Kind goes through StringAdd and pi_InsideIdx is written as a number. Every
                // matching row is returned, possibly none.
                wsSQL = " SELECT * FROM M_OAU_InsEntpy WHERE HC_Kind = {0} And Idx = {1}";
                wsSQL = string.Format(wsSQL, StringAdd(ps_HC_Kind), pi_InsideIdx);

                executeSelectQuery(wsSQL, ref dtWrk);

                dtrt = dtWrk.Copy();
                releaseDataTable(ref dtWrk);
            }
            catch (Exception er)
            {
                // Logged as Get_OAU_InsideBlow_Entropy.
                SubMessageOut((int)AplException.appErr, "Get_OAU_InsideBlow_Entropy: " + er.Message.ToString());
            }

            return dtrt;
        }

        /// <summary>
        /// 換気ユニット用 屋外吹出しエンタルピーの取得
        /// </summary>
        /// <param name="DBT_degC"></param>
        /// <param name="WBT_degC"></param>
        /// <param name="pd_Enthalpy"></param>
        /// <returns></returns>
        public bool Get_OAU_OutsideBlw_Enthalpy(double DBT_degC, double WBT_degC, out double pd_Enthalpy)
        {

            // Uses the same four-corner scheme as Get_CmpHCCoeff on one fixed table, with dry-bulb
            // and wet-bulb as the axes and Enthalpy as the value. pd_Enthalpy stays 0.0 on every
            // false return.
            bool bRt = true;

            DataTable dtWrk = null;
            string wsSQL = "";

            //  変数に抽出テーブルの値を格納
            double[] dEntbl = new double[4];
            // Indexed by corner: 0 has both temperatures low, 1 has dry-bulb high, 2 has wet-bulb
            // high, and 3 has both high.
            double[] dWetbl = new double[4];
            double[] dDrtbl = new double[4];
            string TB = "M_OAU_OutsEntpy";

            pd_Enthalpy = 0.0;

            try
            {
                // 温湿度検索
                for (int ii = 0; ii < 4; ii++)
                {
                    wsSQL = " SELECT DBT_degC, WBT_degC, Enthalpy FROM {0}";

                    // 基本検索条件       (DBT / WBT)
                    switch (ii)
                    {
                        case 0:
                            // The nearest row with both temperatures at or below the inputs.
                            wsSQL += " WHERE DBT_degC <= {1} And WBT_degC <= {2} Order By DBT_degC desc, WBT_degC desc";
                            break;
                        case 1:
                            wsSQL += " WHERE DBT_degC >= {1} And WBT_degC <= {2} Order By DBT_degC, WBT_degC desc";
                            break;
                        case 2:
                            wsSQL += " WHERE DBT_degC <= {1} And WBT_degC >= {2} Order By DBT_degC desc, WBT_degC";
                            break;
                        case 3:
                            // Both at or above. When the input sits exactly on a stored grid
                            // point, all four queries can return that same row.
                            wsSQL += " WHERE DBT_degC >= {1} And WBT_degC >= {2} Order By DBT_degC, WBT_degC";
                            break;
                    }

                    // Only the two temperatures are placeholders here; the table name comes from
                    // TB.
                    wsSQL = string.Format(wsSQL, TB, Utils.ConvertDecimalSeparator(DBT_degC),
                                                 Utils.ConvertDecimalSeparator(WBT_degC));

                    if (executeSelectQuery(wsSQL, ref dtWrk) > 0)
                    {
                        dDrtbl[ii] = STC_GLB.Cnvrt_Double(dtWrk.Rows[0]["DBT_degC"].ToString());
                        dWetbl[ii] = STC_GLB.Cnvrt_Double(dtWrk.Rows[0]["WBT_degC"].ToString());
                        dEntbl[ii] = STC_GLB.Cnvrt_Double(dtWrk.Rows[0]["Enthalpy"].ToString());
                    }
                    else
                    {
                        // An input outside the stored range in either direction on either axis
                        // ends the search with false.
                        bRt = false;
                        break;
                    }
                }

                // Released once after the loop, whether or not it broke early.
                releaseDataTable(ref dtWrk);

                // The final step combines d1 and d2 along wet-bulb, using the WBT values of
                // corners 0 and 2 as x values.
                if (bRt)
                {
                    // 補間計算 (DBT_degC)
                    double d1 = STC_GLB.LineApproximation(dDrtbl[0], dDrtbl[1], dEntbl[0], dEntbl[1], DBT_degC);
                    // Both dry-bulb steps use the DBT values of corners 0 and 1 as x values, so
                    // the table is expected to share DBT steps between its low and high WBT rows.
                    double d2 = STC_GLB.LineApproximation(dDrtbl[0], dDrtbl[1], dEntbl[2], dEntbl[3], DBT_degC);

                    // 補間計算 (WBT_degC)
                    pd_Enthalpy = STC_GLB.LineApproximation(dWetbl[0], dWetbl[2], d1, d2, WBT_degC);
                }
            }
            catch (Exception er)
            {
                SubMessageOut((int)AplException.appErr, "Get_OAU_OutsideBlw_Enthalpy: " + er.Message.ToString());
                bRt = false;
            }
            return bRt;
        }

        /// <summary>
        /// 換気ユニット用 係数の取得
        /// </summary>
        /// <param name="ps_HC_Kind"></param>
        /// <param name="ps_INDR_Model"></param>
        /// <returns></returns>
        public double Get_OAU_CapaCoeff(string ps_HC_Kind, string ps_INDR_Model)
        {
            // 1.0 comes back when no row matches or on error, so callers cannot tell a missing
            // coefficient from a stored 1.0.
            double dRt = 1.0;
            DataTable dtWrk = null;
            string wsSQL = "";

            try
            {
                wsSQL = " SELECT * FROM M_OAU_CapaCoeff WHERE HC_Kind = {0} And INDR_Model = {1}";
                // ps_INDR_Model is inserted unchanged while ps_HC_Kind goes through StringAdd;
                // only the first matching row's Coeff is used.
                wsSQL = string.Format(wsSQL, StringAdd(ps_HC_Kind), ps_INDR_Model);

                if (executeSelectQuery(wsSQL, ref dtWrk) > 0)
                {
                    dRt = STC_GLB.Cnvrt_Double(dtWrk.Rows[0]["Coeff"].ToString());
                }

                releaseDataTable(ref dtWrk);

            }
            catch (Exception er)
            {
                SubMessageOut((int)AplException.appErr, "Get_OAU_CapaCoeff: " + er.Message.ToString());
            }
            return dRt;
        }

        /// <summary>
        /// 号機単数用 機器情報の取得
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="ps_OutDR_Type"></param>
        /// <param name="ps_INDR_Model"></param>
        public DataTable Get_M_OutdrType_OneAllow(string ps_Series, string ps_OutDR_Type, string ps_INDR_Model)
        {
            DataTable dtrt = null;
            DataTable dtWrk = null;
            string wsSQL = "";

            try
            {
                wsSQL = " SELECT * FROM M_OutdrType_OneAllow WHERE Series = {0} And OutDR_Type = {1} And INDR_Model = {2}";
                // Only ps_Series goes through StringAdd; ps_OutDR_Type and ps_INDR_Model go in as
                // passed.
                wsSQL = string.Format(wsSQL, StringAdd(ps_Series), ps_OutDR_Type, ps_INDR_Model);

                executeSelectQuery(wsSQL, ref dtWrk);

                dtrt = dtWrk.Copy();
                releaseDataTable(ref dtWrk);
            }
            catch (Exception er)
            {
                SubMessageOut((int)AplException.appErr, "Get_M_OutdrType_OneAllow: " + er.Message.ToString());
            }

            return dtrt;
        }

        /// <summary>
        /// 換気ユニット用 系統内に保険確保付室外機が接続するか調べる
        /// </summary>
        /// <param name="p_enums"></param>
        /// <returns></returns>
        public bool Is_Connected_Protect_Outdoor_OAU(enm_IndrType[] p_enums)
        {
            // The result is also false when any step throws, since the catch only logs.
            bool bRt = false;
            DataTable dtWrk = null;
            string wsSQL = "";
            string wsInType = "";

            try
            {
                // Indoor Typeの抽出
                for (int ii = 0; ii < p_enums.Length; ii++)
                {
                    // Builds a comma list of the enum values as integers: two types with values 2
                    // and 5 give "2,5". An empty array leaves the IN list empty.
                    if (ii == 0)
                    {
                        wsInType = ((int)p_enums[0]).ToString();
                    }
                    else
                    {
                        wsInType = wsInType + "," + ((int)p_enums[ii]).ToString();
                    }
                }

                // Indoor and outdoor units are joined on Outdr_Index alone, with no series
                // condition. Any joined row of a listed type with PrtectFlag 1 makes the answer
                // true.
                wsSQL = "SELECT PrtectFlag FROM D_Indoor INNER JOIN D_Outdoor ON D_Indoor.Outdr_Index = D_Outdoor.Outdr_Index " +
                        "WHERE INDR_Type in ({0}) AND PrtectFlag = 1";
                wsSQL = string.Format(wsSQL, wsInType);

                if (executeSelectQuery(wsSQL, ref dtWrk) > 0)
                {
                    bRt = true;
                }

                releaseDataTable(ref dtWrk);
            }
            catch (Exception er)
            {
                SubMessageOut((int)AplException.appErr, "Is_Connected_Protect_Outdoor_OAU: " + er.Message.ToString());
            }

            return bRt;
        }


        /// <summary>
        /// 換気ユニット用系統に接続する室外機情報の取得
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="p_enum"></param>
        /// <returns></returns>
        public DataTable Get_Connected_Outdoor_OAU(string ps_Series, enm_IndrType p_enum)
        {
            DataTable dtrt = null;
            DataTable dtWrk = null;
            string wsSQL = "";

            try
            {
                // Joins on both Outdr_Index and Series. With no DISTINCT, an outdoor unit is
                // repeated once for each matching indoor unit connected to it.
                wsSQL = "SELECT D_Outdoor.* FROM D_Outdoor " +
                        "INNER JOIN D_Indoor ON (D_Indoor.Outdr_Index = D_Outdoor.Outdr_Index) AND (D_Outdoor.Series = D_Indoor.Series) " +
                        "WHERE D_Indoor.Series = {0} And D_Indoor.INDR_Type = {1}";

                // The enum is cast to int so INDR_Type is compared as a number.
                wsSQL = string.Format(wsSQL, StringAdd(ps_Series), (int)p_enum);

                executeSelectQuery(wsSQL, ref dtWrk);

                dtrt = dtWrk.Copy();
                releaseDataTable(ref dtWrk);
            }
            catch (Exception er)
            {
                SubMessageOut((int)AplException.appErr, "Get_Connected_Outdoor_OAU: " + er.Message.ToString());
            }

            return dtrt;
        }

        /// <summary>
        /// 換気ユニット用 室内機情報の取得
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="p_enum"></param>
        /// <returns></returns>
        public DataTable Get_IndoorInfo_OAU(string ps_Series, enm_IndrType p_enum)
        {
            DataTable dtrt = null;
            DataTable dtWrk = null;
            string wsSQL = "";

            try
            {
                // Returns every indoor row of the series with this type, possibly an empty table.
                wsSQL = "SELECT * FROM D_Indoor WHERE Series = {0} And INDR_Type = {1}";
                wsSQL = string.Format(wsSQL, StringAdd(ps_Series), (int)p_enum);

                executeSelectQuery(wsSQL, ref dtWrk);

                dtrt = dtWrk.Copy();
                releaseDataTable(ref dtWrk);
            }
            catch (Exception er)
            {
                SubMessageOut((int)AplException.appErr, "Get_IndoorInfo_OAU: " + er.Message.ToString());
            }

            return dtrt;
        }
        /// <summary>
        /// 室外機に接続する室内機タイプ情報の取得
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="ps_Outdr_Index"></param>
        /// <returns></returns>
        public DataTable Get_IndoorType_ByConnectOutdoor(string ps_Series, string ps_Outdr_Index)
        {
            DataTable dtrt = null;
            DataTable dtWrk = null;
            string wsSQL = "";

            try
            {
                // Returns the M_IndrType row for each indoor unit on the given outdoor unit, so
                // indoor units that share a type produce repeated rows.
                wsSQL = "SELECT M_IndrType.* FROM D_Indoor INNER JOIN M_IndrType ON " +
                        "(D_Indoor.Series = M_IndrType.Series) AND(D_Indoor.INDR_Type = M_IndrType.INDR_Type) " +
                        "WHERE D_Indoor.Series = {0} AND D_Indoor.Outdr_Index = {1}";

                // ps_Outdr_Index is inserted without StringAdd, unlike ps_Series.
                wsSQL = string.Format(wsSQL, StringAdd(ps_Series), ps_Outdr_Index);

                executeSelectQuery(wsSQL, ref dtWrk);

                dtrt = dtWrk.Copy();
                releaseDataTable(ref dtWrk);
            }
            catch (Exception er)
            {
                // Logged as Get_IndoorMS_ByConnectOutdoor.
                SubMessageOut((int)AplException.appErr, "Get_IndoorMS_ByConnectOutdoor: " + er.Message.ToString());
            }

            return dtrt;
        }

        /// <summary>
        /// 限界熱交換流量値(全熱交換)の取得
        /// </summary>
        /// <param name="ps_HCKind"></param>
        /// <param name="ps_SnglMix"></param>
        /// <param name="pi_TempDBT"></param>
        /// <param name="ps_Capa"></param>
        /// <returns></returns>
        public double Get_DXK_ExchgVlm_Lmt(string ps_HCKind, string ps_SnglMix, int pi_TempDBT, double ps_Capa)
        {
            // -10.0 is returned when no outdoor model fits or an error is caught.
            double dbRt = -10.0;

            DataTable dtWrk = null;
            string wsSQL = "";

            try
            {
                // Cooling capacity is the default; only exactly "H" switches to heating capacity.
                string wsSearchField = "C_Capa";

                if (ps_HCKind == "H") { wsSearchField = "H_Capa"; }

                // Matches outdoor models whose capacity field lies between ps_Capa and twice
                // ps_Capa, both ends included. For ps_Capa 14.0, models rated 14.0 to 28.0 match
                // and a 30.0 model does not.
                wsSQL = "SELECT M_HtExchngVolm.HtExchng_Max FROM M_Outdoor INNER JOIN M_HtExchngVolm ON " +
                        "M_Outdoor.OutDR_Model = M_HtExchngVolm.OutDR_Model " +
                        "WHERE ({0}>= {1} AND {0}/2 <= {1} " +
                        "AND M_HtExchngVolm.Tmp_DBT = {2} AND M_HtExchngVolm.SnglMixd = {3}) " +
                        "ORDER BY M_HtExchngVolm.HtExchng_Max DESC";

                // ps_Capa passes through Utils.ConvertDecimalSeparator. pi_TempDBT must equal a
                // stored Tmp_DBT exactly, because nothing is bracketed here.
                wsSQL = string.Format(wsSQL, wsSearchField, Utils.ConvertDecimalSeparator(ps_Capa), pi_TempDBT, StringAdd(ps_SnglMix));

                if (executeSelectQuery(wsSQL, ref dtWrk) > 0)
                {
                    // The first row of the descending order is the largest limit among the fitting
                    // models.
                    dbRt = STC_GLB.Cnvrt_Double(dtWrk.Rows[0]["HtExchng_Max"].ToString());
                }

                releaseDataTable(ref dtWrk);
            }
            catch (Exception er)
            {
                SubMessageOut((int)AplException.appErr, "Get_DXK_ExchgVlm_Lmt: " + er.Message.ToString());
            }

            return dbRt;
        }

        /// <summary>
        /// 限界熱交換流量値(全熱交換)の取得
        /// </summary>
        /// <param name="ps_SnglMix"></param>
        /// <param name="pi_TempDBT"></param>
        /// <returns></returns>
        public double Get_DXK_ExchgVlm_Lmt(string ps_SnglMix, int pi_TempDBT)
        {
            // Stays 0 if the query throws.
            double dbRt = 0;

            DataTable dtWrk = null;
            string wsSQL = "";

            try
            {
                // Takes the smallest HtExchng_Max over all outdoor models for this temperature and
                // mode. An aggregate with no GROUP BY yields a single row even when nothing
                // matches, with a null LmtVal.
                wsSQL = "SELECT MIN(HtExchng_Max) As LmtVal FROM M_HtExchngVolm WHERE Tmp_DBT = {0} AND SnglMixd = {1}";

                wsSQL = string.Format(wsSQL, pi_TempDBT, StringAdd(ps_SnglMix));

                if (executeSelectQuery(wsSQL, ref dtWrk) > 0)
                {
                    dbRt = STC_GLB.Cnvrt_Double(dtWrk.Rows[0]["LmtVal"].ToString());
                }

                releaseDataTable(ref dtWrk);
            }
            catch (Exception er)
            {
                SubMessageOut((int)AplException.appErr, "Get_DXK_ExchgVlm_Lmt: " + er.Message.ToString());
            }

            return dbRt;
        }

        /// <summary>
        /// M_HtExchngVolmテーブル情報を取得(室外機・温度条件・全熱交換・単流切替)
        /// </summary>
        /// <param name="ps_SnglMix"></param>
        /// <param name="pi_OutDR_Model"></param>
        /// <param name="pi_TempDBT"></param>
        /// <returns></returns>
        public DataTable Get_M_HtExchngVolm(string ps_SnglMix, int pi_OutDR_Model, int pi_TempDBT)
        {
            DataTable dtrt = null;
            DataTable dtWrk = null;

            string wsSQL = "";

            try
            {
                // Returns every row for one outdoor model, one mode and one exact temperature.
                wsSQL = "SELECT * FROM M_HtExchngVolm WHERE OutDR_Model = {0} AND SnglMixd = {1} AND Tmp_DBT = {2}";
                wsSQL = string.Format(wsSQL, pi_OutDR_Model, StringAdd(ps_SnglMix), pi_TempDBT);

                executeSelectQuery(wsSQL, ref dtWrk);

                dtrt = dtWrk.Copy();
                releaseDataTable(ref dtWrk);
            }
            catch (Exception er)
            {
                SubMessageOut((int)AplException.appErr, "Get_M_HtExchngVolm: " + er.Message.ToString());
            }

            return dtrt;
        }

        /// <summary>
        /// 単流切替別の全熱交換流量の最低温度を取得
        /// </summary>
        /// <returns></returns>
        public int Get_DXK_ExchgVlm_MinTemp(string ps_SnglMix)
        {
            // Stays 0 if the query throws.
            int iRt = 0;

            DataTable dtWrk = null;
            string wsSQL = "";

            try
            {
                // The lowest Tmp_DBT stored for the mode across all outdoor models.
                wsSQL = "SELECT Min(Tmp_DBT) AS Min_Tmp_DBT FROM M_HtExchngVolm WHERE SnglMixd = {0}";
                wsSQL = string.Format(wsSQL, StringAdd(ps_SnglMix));

                if (executeSelectQuery(wsSQL, ref dtWrk) > 0)
                {
                    iRt = STC_GLB.Cnvrt_int(0, dtWrk.Rows[0]["Min_Tmp_DBT"].ToString());
                }

                releaseDataTable(ref dtWrk);
            }
            catch (Exception er)
            {
                SubMessageOut((int)AplException.appErr, "Get_DXK_ExchgVlm_MinTemp: " + er.Message.ToString());
            }

            return iRt;
        }

        /// <summary>
        /// 室外機・単流切替によるM_HtExchngVolmテーブルのLMT値の温度情報を取得
        /// </summary>
        /// <param name="pi_Kind"></param>
        /// <param name="ps_SnglMix"></param>
        /// <param name="pi_OutDR_Model"></param>
        /// <returns></returns>
        public double Get_M_HtExchngVolm_LmtTmp(int pi_Kind, string ps_SnglMix, int pi_OutDR_Model)
        {
            DataTable dtWrk = null;
            string wsSQL = "";
            // -9999.0 is returned when the query throws.
            double dRt = -9999.0;

            try
            {
                // Any pi_Kind other than enm_MinMax.MINIMUM asks for the highest temperature. The
                // aggregate text is spliced into the SELECT list and aliased LmtTmp, so the column
                // read is the same either way.
                string wsField = "Max(Tmp_DBT)";

                if (pi_Kind == (int)enm_MinMax.MINIMUM)
                {
                    wsField = "Min(Tmp_DBT)";
                }

                wsSQL = "SELECT {0} AS LmtTmp FROM M_HtExchngVolm WHERE OutDR_Model = {1} AND SnglMixd = {2}";
                wsSQL = string.Format(wsSQL, wsField, pi_OutDR_Model, StringAdd(ps_SnglMix));

                if (executeSelectQuery(wsSQL, ref dtWrk) > 0)
                {
                    dRt = STC_GLB.Cnvrt_Double(dtWrk.Rows[0]["LmtTmp"].ToString());
                }

                releaseDataTable(ref dtWrk);
            }
            catch (Exception er)
            {
                SubMessageOut((int)AplException.appErr, "Get_M_HtExchngVolm_LmtTmp: " + er.Message.ToString());
            }

            return dRt;
        }

        /// <summary>
        /// M_DXK_CnctUntテーブル情報を取得
        /// </summary>
        /// <returns></returns>
        public DataTable Get_M_DXK_CnctUnt()
        {
            DataTable dtrt = null;
            DataTable dtWrk = null;

            string wsSQL = "";

            try
            {
                // Rows are sorted by IndexID, the column made the primary key below.
                wsSQL = " SELECT * FROM M_DXK_CnctUnt Order By IndexID";

                executeSelectQuery(wsSQL, ref dtWrk);

                dtrt = dtWrk.Copy();
                releaseDataTable(ref dtWrk);

                // The key on IndexID lets callers find rows with Rows.Find. If IndexID values
                // repeat, setting the key throws, and the catch returns the copy without the key
                // or the added columns.
                dtrt.PrimaryKey = new DataColumn[] { dtrt.Columns["IndexID"] };

                // 表示項目用のフィールド追加
                dtrt.Columns.Add("SerNo", typeof(int));
                // SerNo is an int and the others are strings; every added column starts empty on
                // every row.
                dtrt.Columns.Add("type", typeof(string));
                dtrt.Columns.Add("xC_Capa", typeof(string));
                dtrt.Columns.Add("xSC_Capa", typeof(string));
                dtrt.Columns.Add("xH_Capa", typeof(string));
                dtrt.Columns.Add("xFanAirFlow", typeof(string));
                dtrt.Columns.Add("xSp", typeof(string));
                dtrt.Columns.Add("xSound", typeof(string));
                dtrt.Columns.Add("xDimention", typeof(string));
                dtrt.Columns.Add("xWeight", typeof(string));
            }
            catch (Exception er)
            {
                SubMessageOut((int)AplException.appErr, "Get_M_DXK_CnctUnt: " + er.Message.ToString());
            }

            return dtrt;
        }

        /// <summary>
        /// M_DXK_CnctUntテーブル情報を取得
        /// </summary>
        /// <returns></returns>
        public DataTable Get_M_DXK_CnctUnt(string ps_IndexID)
        {
            DataTable dtrt = null;
            DataTable dtWrk = null;

            string wsSQL = "";

            try
            {
                wsSQL = " SELECT * FROM M_DXK_CnctUnt Where IndexID = {0}";
                // ps_IndexID is inserted unchanged. Unlike the parameterless overload, this one
                // adds no key and no display columns.
                wsSQL = string.Format(wsSQL, ps_IndexID);

                executeSelectQuery(wsSQL, ref dtWrk);

                dtrt = dtWrk.Copy();
                releaseDataTable(ref dtWrk);
            }
            catch (Exception er)
            {
                SubMessageOut((int)AplException.appErr, "Get_M_DXK_CnctUnt: " + er.Message.ToString());
            }

            return dtrt;
        }

        /// <summary>
        /// M_Indoorテーブル情報を取得(接続能力合計範囲あり)
        /// </summary>
        /// <param name="pd_TC"></param>
        /// <param name="pd_HC"></param>
        /// <returns></returns>
        public DataTable Get_M_DXK_Indoor(string ps_Series, double pd_TC, double pd_HC)
        {
            DataTable dtrt = null;
            DataTable dtWrk = null;

            string wsSQL = "";

            try
            {
                // An indoor model matches when pd_TC lies in its cooling range or pd_HC lies in
                // its heating range, bounds included, and its controller's Series is ps_Series. A
                // model with cooling range 4.5 to 5.6 matches pd_TC 5.6 even if pd_HC is outside
                // its heating range. Rows come back with the highest INDR_ModelCD first.
                wsSQL = " SELECT M_Indoor.*, M_Controller.* FROM M_Indoor INNER JOIN M_Controller ON " +
                        "M_Indoor.CntrllrID = M_Controller.CntrllrID " +
                        "WHERE (((M_Indoor.C_Capa_Range_L <= {0}) AND (M_Indoor.C_Capa_Range_H >= {0})) " +
                        "OR ((M_Indoor.H_Capa_Range_L <= {1}) AND (M_Indoor.H_Capa_Range_H >= {1}))) AND M_Controller.Series = {2} ORDER BY INDR_ModelCD DESC";

                wsSQL = string.Format(wsSQL, Utils.ConvertDecimalSeparator(pd_TC), Utils.ConvertDecimalSeparator(pd_HC), StringAdd(ps_Series));

                executeSelectQuery(wsSQL, ref dtWrk);

                dtrt = dtWrk.Copy();
                releaseDataTable(ref dtWrk);
            }
            catch (Exception er)
            {
                SubMessageOut((int)AplException.appErr, "Get_M_DXK_Indoor: " + er.Message.ToString());
            }

            return dtrt;
        }

        /// <summary>
        /// D_DXK_CnctUntテーブル情報を取得(機種選択結果参照)
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="ps_INDR_Index"></param>
        /// <returns></returns>
        public DataTable Get_D_DXK_CnctUnt(string ps_Series, string ps_INDR_Index)
        {
            DataTable dtrt = null;
            DataTable dtWrk = null;

            string wsSQL = "";

            try
            {
                // An empty ps_INDR_Index widens the query to all connection rows of the series. A
                // null value does not equal "" and takes the filtered branch.
                if (ps_INDR_Index == "")
                {
                    wsSQL = " SELECT * FROM D_DXK_CnctUnt WHERE Series = {0}";
                    wsSQL = string.Format(wsSQL, StringAdd(ps_Series));
                }
                else
                {
                    wsSQL = " SELECT * FROM D_DXK_CnctUnt WHERE INDR_Index = {0} AND Series = {1}";
                    wsSQL = string.Format(wsSQL, ps_INDR_Index, StringAdd(ps_Series));
                }

                executeSelectQuery(wsSQL, ref dtWrk);

                dtrt = dtWrk.Copy();
                releaseDataTable(ref dtWrk);
            }
            catch (Exception er)
            {
                SubMessageOut((int)AplException.appErr, "Get_D_DXK_CnctUnt: " + er.Message.ToString());
            }

            return dtrt;
        }

        /// <summary>
        /// M_PipeSize_DXテーブル情報を取得(室内Model情報)
        /// </summary>
        /// <param name="ps_INDR_Model"></param>
        /// <returns></returns>
        public DataTable Get_M_PipeSize_DX(string ps_INDR_Model)
        {
            DataTable dtrt = null;
            DataTable dtWrk = null;

            string wsSQL = "";

            try
            {
                wsSQL = "SELECT * FROM M_PipeSize_DX WHERE INDR_Model = {0}";

                // ps_INDR_Model is inserted without StringAdd.
                wsSQL = string.Format(wsSQL, ps_INDR_Model);

                executeSelectQuery(wsSQL, ref dtWrk);

                dtrt = dtWrk.Copy();
                releaseDataTable(ref dtWrk);
            }
            catch (Exception er)
            {
                SubMessageOut((int)AplException.appErr, "Get_M_PipeSize_DX: " + er.Message.ToString());
            }

            return dtrt;
        }

        /// <summary>
        /// D_IndoorPipe_DXテーブル情報を取得
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public DataTable Get_D_IndoorPipe_DX(string ps_Series)
        {
            DataTable dtrt = null;
            DataTable dtWrk = null;

            string wsSQL = "";

            try
            {
                // An empty ps_Series returns the whole table across all series.
                if (ps_Series == "")
                {
                    wsSQL = "SELECT * FROM D_IndoorPipe_DX";
                }
                else
                {
                    wsSQL = "SELECT * FROM D_IndoorPipe_DX WHERE Series = {0}";
                    wsSQL = string.Format(wsSQL, StringAdd(ps_Series));
                }
                executeSelectQuery(wsSQL, ref dtWrk);

                dtrt = dtWrk.Copy();
                // The copy is renamed IndoorPipe_DX, so any lookup of this table by name must use
                // that exact name.
                dtrt.TableName = "IndoorPipe_DX";
                releaseDataTable(ref dtWrk);
            }
            catch (Exception er)
            {
                SubMessageOut((int)AplException.appErr, "Get_D_IndoorPipe_DX: " + er.Message.ToString());
            }

            return dtrt;
        }

        /// <summary>
        /// 筒配管情報取得
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public DataTable get_IndoorPipe_DX_Report(string ps_Series)
        {
            DataTable dtrt = null;
            DataTable dtWrk = null;

            string wsSQL = "";

            try
            {
                if (ps_Series == "")
                {
                    // Keeps only pipe rows whose outdoor unit has an Outdr_Status other than 2.
                    // The inner join on Series and Outdr_Index also drops pipe rows that have no
                    // matching outdoor unit.
                    wsSQL = " SELECT D_IndoorPipe_DX.*  FROM D_IndoorPipe_DX " +
                            "INNER JOIN D_Outdoor ON (D_IndoorPipe_DX.Series = D_Outdoor.Series) " +
                            "AND (D_IndoorPipe_DX.Outdr_Index = D_Outdoor.Outdr_Index) WHERE D_Outdoor.Outdr_Status <> 2";
                }
                else
                {
                    wsSQL = " SELECT D_IndoorPipe_DX.*  FROM D_IndoorPipe_DX " +
                            "INNER JOIN D_Outdoor ON (D_IndoorPipe_DX.Series = D_Outdoor.Series) " +
                            "AND (D_IndoorPipe_DX.Outdr_Index = D_Outdoor.Outdr_Index) WHERE D_IndoorPipe_DX.Series = {0} " +
                            "AND D_Outdoor.Outdr_Status <> 2";

                    wsSQL = string.Format(wsSQL, StringAdd(ps_Series));
                }

                executeSelectQuery(wsSQL, ref dtWrk);

                dtrt = dtWrk.Copy();
                releaseDataTable(ref dtWrk);
                // This table name differs from the one Get_D_IndoorPipe_DX sets.
                dtrt.TableName = "D_IndoorPipe_DX";
            }
            catch (Exception er)
            {
                // Logged as get_IndoorPipe.
                SubMessageOut((int)AplException.appErr, "get_IndoorPipe: " + er.Message.ToString());
            }

            return dtrt;
        }

        /// <summary>
        /// M_DXK_PictureFileテーブル情報を取得
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="pi_INDR_Type"></param>
        /// <param name="pi_PictureID"></param>
        /// <returns></returns>
        public DataTable Get_M_DXK_PictureFile(string ps_Series, int pi_INDR_Type, int pi_PictureID)
        {
            DataTable dtrt = null;
            DataTable dtWrk = null;

            string wsSQL = "";

            try
            {
                wsSQL = "SELECT * FROM M_DXK_PictureFile WHERE Series = {0} And INDR_Type = {1} And PictureID = {2}";

                wsSQL = string.Format(wsSQL, StringAdd(ps_Series), pi_INDR_Type, pi_PictureID);

                executeSelectQuery(wsSQL, ref dtWrk);

                dtrt = dtWrk.Copy();
                releaseDataTable(ref dtWrk);
            }
            catch (Exception er)
            {
                SubMessageOut((int)AplException.appErr, "Get_M_DXK_PictureFile: " + er.Message.ToString());
            }

            return dtrt;
        }

        /// <summary>
        /// DXKITの機器明細
        /// </summary>
        /// <param name="ws_Series"></param>
        /// <param name="ps_Outdr_Index"></param>
        /// <returns></returns>
        public DataTable get_DXKit_Details_Report(string ws_Series, string ps_Outdr_Index)
        {
            DataTable dtrt = null;
            DataTable dtWrk = null;

            string wsSQL = "";

            try
            {
                // Sums Quantity per indoor unit, material kind, model code and type for one series
                // and one outdoor unit. WHERE keeps the two DX kit TypeNo values, HAVING keeps
                // Material_Kind 3 or 15, and CnectOrder is grouped so the rows can be sorted by
                // it.
                wsSQL = "SELECT T_Option.INDR_Index, T_Option.Material_Kind, T_Option.ModelCD, Sum(T_Option.Quantity) AS Sum_Quantity, T_Option.Type, D_Indoor.INDR_UName FROM T_Option " +
                        "INNER JOIN D_Indoor ON (T_Option.Series = D_Indoor.Series) AND (T_Option.INDR_Index = D_Indoor.INDR_Index) " +
                        "WHERE (((T_Option.Series) = {0}) AND ((T_Option.Outdr_Index) = {1}) AND ((T_Option.TypeNo) = {2} Or (T_Option.TypeNo) = {3 })) " +
                        "GROUP BY T_Option.INDR_Index, T_Option.Material_Kind, T_Option.ModelCD, T_Option.Type, D_Indoor.INDR_UName, D_Indoor.CnectOrder " +
                        "HAVING (((T_Option.Material_Kind) = 3 Or (T_Option.Material_Kind) = 15)) " +
                        "ORDER BY D_Indoor.CnectOrder";

                // {2} and {3} take the integer values of enm_MaterialKind.M_DXKIT_MAIN and
                // M_DXKIT_DECO.
                wsSQL = string.Format(wsSQL, StringAdd(ws_Series), ps_Outdr_Index, (int)TKpblGLB.enm_MaterialKind.M_DXKIT_MAIN,
                                                        (int)TKpblGLB.enm_MaterialKind.M_DXKIT_DECO);

                executeSelectQuery(wsSQL, ref dtWrk);

                dtrt = dtWrk.Copy();
                releaseDataTable(ref dtWrk);
            }
            catch (Exception er)
            {
                SubMessageOut((int)AplException.appErr, "get_DXKit_Details_Report: " + er.Message.ToString());
            }

            return dtrt;
        }

        /// <summary>
        /// DXKIT原材料の一覧を取得
        /// </summary>
        /// <returns></returns>
        public DataTable get_MaterialList_DXKit()
        {
            DataTable dtrt = null;
            DataTable dtWrk = null;

            string wsSQL = "";

            try
            {
                // Uses the same join chain as get_MaterialList_Indoor_SN, but over M_Indr_Select,
                // and is limited to the two INDR_Type values from enm_IndrKind.M_DXKIT_MAIN and
                // M_DXKIT_DECO.
                wsSQL = "SELECT DISTINCT M_Indoor.*, M_Indr_Select.Series, M_Language.Message " +
                    "FROM ((M_Indoor INNER JOIN M_Indr_Select ON M_Indoor.INDR_Model = M_Indr_Select.INDR_Model) " +
                    "INNER JOIN M_IndrType ON (M_Indr_Select.Series = M_IndrType.Series) AND (M_Indr_Select.INDR_Type = M_IndrType.INDR_Type)) " +
                    "INNER JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No " +
                    "WHERE (((M_Indr_Select.INDR_Type) = {0} Or (M_Indr_Select.INDR_Type) = {1}))";

                wsSQL = string.Format(wsSQL, (int)TKpblGLB.enm_IndrKind.M_DXKIT_MAIN, (int)TKpblGLB.enm_IndrKind.M_DXKIT_DECO);

                executeSelectQuery(wsSQL, ref dtWrk);

                dtrt = dtWrk.Copy();
                releaseDataTable(ref dtWrk);
            }
            catch (Exception er)
            {
                SubMessageOut((int)AplException.appErr, "get_MaterialList_DXKit: " + er.Message.ToString());
            }

            return dtrt;
        }

        /// <summary>
        /// 原材料の一覧を取得
        /// </summary>
        /// <returns></returns>
        public DataTable get_MaterialList_SP_PipeDXKit()
        {
            // Starts as an empty table rather than null, so when M_PipeSize_DX does not exist the
            // caller still receives a table, with no columns or rows.
            DataTable dtrt = new DataTable();
            DataTable dtWrk = null;

            string wsSQL = "";

            try
            {
                // exist_MDB_Table guards the query, so a database without M_PipeSize_DX skips it.
                if (exist_MDB_Table("M_PipeSize_DX")==true)
                {
                    // Distinct combinations of the three SP model columns for indoor models whose
                    // EEV_Nos is 2.
                    wsSQL = "SELECT distinct SP_Model_F, SP_Model_G, SP_Model_X FROM M_PipeSize_DX INNER JOIN M_Indoor ON M_PipeSize_DX.INDR_Model = M_Indoor.INDR_Model " +
                            "WHERE M_Indoor.EEV_Nos = 2";

                    executeSelectQuery(wsSQL, ref dtWrk);

                    dtrt = dtWrk.Copy();
                    releaseDataTable(ref dtWrk);
                }
            }
            catch (Exception er)
            {
                // On error the method returns whatever dtrt held at that point: the empty starting
                // table, or the copy if the error came after it.
                SubMessageOut((int)AplException.appErr, "get_MaterialList_SP_PipeDXKit: " + er.Message.ToString());
            }

            return dtrt;
        }
    }
}
