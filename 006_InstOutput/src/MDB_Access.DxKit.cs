/*
 * Read-only lookups for MDB_Access that build SQL text with string.Format, run it through
 * executeSelectQuery into a working DataTable, and hand the caller one of three things: a copy of
 * that table, one value from its first row, or a figure interpolated from several rows. Every
 * method has the same shape. The query fills wdt_Chng, a copy or value is taken from it, and then
 * releaseDataTable is called on the working table. Exceptions thrown inside each try block are
 * caught and written with SubMessageOut at level 1, prefixed by a label. The method then returns
 * its preset default. Get_CmpHCCoeff and Get_OAU_OutsideBlw_Enthalpy share a corner-finding
 * pattern that brackets a point in a table grid before calling LineApproximation.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Inst_Output
{
    public partial class MDB_Access
    {
        #region public DataTable get_MaterialList_Outdoor_SN()
        // Add Start 30/Mar/2015 for SrvcNtwk-ICT
        public DataTable get_MaterialList_Outdoor_SN()
        {
            // In each table-returning method dt_return stays null unless the copy is made, so
            // callers get null whenever anything in the try block throws.
            DataTable dt_return = null;
            DataTable wdt_Chng = null;
            string ws_SQL = "";

            try
            {
                // LEFT JOIN keeps every M_Indr_Connect_SN row even when no M_Outdoor row has its
                // OutDR_Model, and the M_Outdoor columns then come back null. DISTINCT folds
                // identical joined rows into one.
                ws_SQL = "SELECT DISTINCT M_Outdoor.*, M_Indr_Connect_SN.Series AS Series, M_Indr_Connect_SN.INDR_Model FROM M_Indr_Connect_SN LEFT JOIN M_Outdoor ON M_Indr_Connect_SN.OutDR_Model = M_Outdoor.OutDR_Model";

                executeSelectQuery(ws_SQL, ref wdt_Chng);

                // Copy duplicates both schema and rows, so the returned table does not depend on
                // the working table that releaseDataTable handles next.
                dt_return = wdt_Chng.Copy();

                releaseDataTable(ref wdt_Chng);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_MaterialList_Outdoor_SN: " + ex.Message.ToString());
            }

            return dt_return;
        }
        #endregion

        #region public DataTable get_MaterialList_Indoor_SN()
        // Add Start 30/Mar/2015 for SrvcNtwk-ICT
        public DataTable get_MaterialList_Indoor_SN()
        {
            DataTable dt_return = null;
            DataTable wdt_Chng = null;
            string ws_SQL = "";

            try
            {
                // Inner joins keep only indoor models that have a M_Indr_Select_SN row, a
                // M_IndrType row matching on both INDR_Type and Series, and a M_Language message
                // for that type's Msg_No. The message text and INDR_Type are returned alongside
                // each M_Indoor row.
                ws_SQL = "SELECT distinct M_Indoor.*, M_Indr_Select_SN.Series, M_Language.Message, M_Indr_Select_SN.INDR_Type FROM ((M_Indoor INNER JOIN M_Indr_Select_SN ON M_Indoor.INDR_Model = M_Indr_Select_SN.INDR_Model) INNER JOIN M_IndrType ON (M_Indr_Select_SN.INDR_Type = M_IndrType.INDR_Type) AND (M_Indr_Select_SN.Series = M_IndrType.Series)) INNER JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No";

                executeSelectQuery(ws_SQL, ref wdt_Chng);

                dt_return = wdt_Chng.Copy();

                releaseDataTable(ref wdt_Chng);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_MaterialList_Indoor: " + ex.Message.ToString());
            }

            return dt_return;
        }
        #endregion

        #region public string Get_Material_Kind_SN(string ps_Series, string ps_Optn_ID)
        // Add Start 30/Mar/2015 for SrvcNtwk-ICT
        public string Get_Material_Kind_SN(string ps_Series, string ps_Optn_ID)
        {
            // An empty string is the result both when no row matches and when the query throws.
            string ws_Ret = "";
            DataTable wdt_Chng = null;
            string ws_SQL = "";

            try
            {
                // GROUP BY yields each Material_Kind once. Only the first row is read, so when one
                // Series and Optn_ID pair has several kinds, the kind returned is whichever group
                // the database yields first.
                ws_SQL = "SELECT Material_Kind FROM M_OPtionCntrl_excIndr WHERE Series = {0} AND Optn_ID = {1} GROUP BY Material_Kind";
                // Series passes through StringAdd, while ps_Optn_ID is inserted into the text as
                // given. The caller's string must therefore already be a valid SQL value for that
                // column.
                ws_SQL = string.Format(ws_SQL, StringAdd(ps_Series), ps_Optn_ID);

                if (executeSelectQuery(ws_SQL, ref wdt_Chng) > 0)
                {
                    ws_Ret = wdt_Chng.Rows[0]["Material_Kind"].ToString();
                }

                releaseDataTable(ref wdt_Chng);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_Material_Kind_SN: " + ex.Message.ToString());
            }

            return ws_Ret;
        }
        #endregion

        #region public DataTable Get_M_CultureInfo()
        // Add Start 08/04/2017 for Capacity Link
        public DataTable Get_M_CultureInfo()
        {
            DataTable dt_return = null;
            DataTable wdt_Chng = null;
            string ws_SQL = "";

            try
            {
                // The rows come back in DispOrder order.
                ws_SQL = "SELECT * FROM M_CultureInfo Order BY DispOrder";

                executeSelectQuery(ws_SQL, ref wdt_Chng);

                dt_return = wdt_Chng.Copy();

                releaseDataTable(ref wdt_Chng);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_CultureInfo: " + ex.Message.ToString());
            }

            return dt_return;
        }
        #endregion

        #region public Boolean Get_CmpHCCoeff(string ps_HC, string ps_Series, int pi_OutDR_Model, double pd_Pct, double pd_OutTmp, double pd_InTmp, out double pd_Capa)
        // Add Start 15/Oct/2019
        public Boolean Get_CmpHCCoeff(string ps_HC, string ps_Series, int pi_OutDR_Model, double pd_Pct, double pd_OutTmp, double pd_InTmp, out double pd_Capa)
        {
            // The defaults select M_CmpHCoeff with INDR_Dbt and OutDR_Wbt as its two temperature
            // axes. Only ps_HC equal to "C" switches to M_CmpCCoeff with INDR_Wbt and OutDR_Dbt;
            // any other value keeps the defaults. Column1 is always matched against pd_InTmp and
            // Column2 against pd_OutTmp.
            string ws_Table = "M_CmpHCoeff";
            string ws_Column1 = "INDR_Dbt";
            string ws_Column2 = "OutDR_Wbt";   // Add Start 10/Jan/2020 Column change

            if (ps_HC == "C")
            {
                ws_Table = "M_CmpCCoeff";
                ws_Column1 = "INDR_Wbt";
                ws_Column2 = "OutDR_Dbt";
            }

            Boolean rtn = true;
            DataTable wdt_Chng = null;
            string ws_SQL = "";
            // Slots 0 to 3 hold the four grid corners found below. Slot 0 is low Column1 and low
            // Column2, 1 is high Column1 and low Column2, 2 is low Column1 and high Column2, and 3
            // is high on both.
            double[] wa_Coeff = new double[4];
            double[] wa_Column1 = new double[4];
            double[] wa_Column2 = new double[4];
            // The two bracketing percentages are kept as the text read from the table and are
            // converted with Cnvrt_Double only for the final step.
            string[] ws_ABL_Pct = {"", ""};
            double[] wa_Temp_Coeff = new double[2];
            int[] wi_ABL_Pct = new int[2];
            // Floor and ceiling give integer search bounds for the ABL_Pct lookups. For pd_Pct
            // 72.4 they are 72 and 73. For exactly 72 both are 72, so both lookups can return the
            // same table percentage.
            wi_ABL_Pct[0] = Convert.ToInt32(Math.Floor(pd_Pct));
            wi_ABL_Pct[1] = Convert.ToInt32(Math.Ceiling(pd_Pct));
            // pd_Capa is an out parameter and must be assigned before any return. 1 is what
            // callers receive whenever the method returns false.
            pd_Capa = 1;
            
            try
            {
                // Pass 0 finds the largest ABL_Pct at or below the floor, and pass 1 finds the
                // smallest at or above the ceiling, both for this Series and OutDR_Model. With
                // table rows at 70 and 75 and pd_Pct 72.4, the bracket is 70 and 75.
                for (int lp1 = 0; lp1 < 2; lp1++)
                {
                    ws_SQL = "SELECT ABL_Pct From {0}";

                    switch (lp1)
                    {
                        case 0:
                            ws_SQL = ws_SQL + " WHERE ABL_Pct <= {1} And Series = {2} And OutDR_Model = {3} Order By ABL_Pct desc";
                            break;
                        case 1:
                            ws_SQL = ws_SQL + " WHERE ABL_Pct >= {1} And Series = {2} And OutDR_Model = {3} Order By ABL_Pct";
                            break;
                    }

                    // Format slots: {0} is the table, {1} the integer bound for this pass, {2} the
                    // series through StringAdd, and {3} the model number.
                    string ws_Cmd = string.Format(ws_SQL, ws_Table, wi_ABL_Pct[lp1], StringAdd(ps_Series), pi_OutDR_Model);

                    if (executeSelectQuery(ws_Cmd, ref wdt_Chng) > 0)
                    {
                        ws_ABL_Pct[lp1] = wdt_Chng.Rows[0]["ABL_Pct"].ToString();
                    }
                    else
                    {
                        // A side with no row means pd_Pct lies beyond the table's percentages for
                        // this model. The method then returns false with pd_Capa still 1.
                        rtn = false;
                        break;
                    }
                }

                if (!rtn)
                {
                    return rtn;
                }

                // For each bracketing percentage, the inner loop finds four corners around
                // (pd_InTmp, pd_OutTmp). These rows are filtered only by ABL_Pct and OutDR_Model;
                // Series is not part of the condition.
                for (int lp1 = 0; lp1 < 2; lp1++)
                {
                    for (int lp2 = 0; lp2 < 4; lp2++)
                    {
                        // Slots {1} and {2} take the input temperatures, {3} the bracketing
                        // percentage, {4} the model, and {5} and {6} the column names, so one text
                        // serves both tables.
                        ws_SQL = " SELECT * FROM {0} Where ABL_Pct = {3} And OutDR_Model = {4}";

                        // Each case pairs a direction on each axis with a matching sort, so the
                        // first row is the nearest corner in that quadrant. Case 0 sorts both axes
                        // descending to get the largest values not above the inputs. Case 3 sorts
                        // both ascending to get the smallest values not below them. Cases 1 and 2
                        // mix the two. Column1 is sorted first, so it is chosen nearest and
                        // Column2 is chosen nearest within it.
                        switch (lp2)
                        {
                            case 0:
                                ws_SQL = ws_SQL + " And {5} <= {1} And {6} <= {2} Order By {5} desc, {6} desc";
                                break;
                            case 1:
                                ws_SQL = ws_SQL + " And {5} >= {1} And {6} <= {2} Order By {5}, {6} desc";
                                break;
                            case 2:
                                ws_SQL = ws_SQL + " And {5} <= {1} And {6} >= {2} Order By {5} desc, {6}";
                                break;
                            case 3:
                                ws_SQL = ws_SQL + " And {5} >= {1} And {6} >= {2} Order By {5}, {6}";
                                break;
                        }

                        // Doubles pass through Utils.ConvertDecimalSeparator before entering the
                        // SQL text; integers and strings are formatted directly.
                        string ws_Cmd = string.Format(ws_SQL, ws_Table, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ws_ABL_Pct[lp1], pi_OutDR_Model, ws_Column1, ws_Column2);
                        
                        if (executeSelectQuery(ws_Cmd, ref wdt_Chng) > 0)
                        {
                            wa_Column1[lp2] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt_Chng.Rows[0][ws_Column1].ToString());
                            wa_Column2[lp2] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt_Chng.Rows[0][ws_Column2].ToString());
                            wa_Coeff[lp2] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt_Chng.Rows[0]["Coeff"].ToString());
                        }
                        else
                        {
                            // A missing corner sets rtn false, and nothing sets it back to true.
                            // After a failure in the first band, the second band still runs its
                            // queries, but nothing more is interpolated and pd_Capa stays 1.
                            rtn = false;
                            break;
                        }
                    }

                    // wdt_Chng is passed by ref to each corner query of a band and released once
                    // after the band's four queries.
                    releaseDataTable(ref wdt_Chng);

                    if (rtn)
                    {
                        // Along Column1, corners 0 and 1 (the lower Column2 side) give wd_CoeffA,
                        // and corners 2 and 3 give wd_CoeffB. Both calls use the Column1 values of
                        // corners 0 and 1 as their bounds.
                        double wd_CoeffA = ClsSTC_GLB.STC_GLB.LineApproximation(wa_Column1[0], wa_Column1[1], wa_Coeff[0], wa_Coeff[1], pd_InTmp);
                        double wd_CoeffB = ClsSTC_GLB.STC_GLB.LineApproximation(wa_Column1[0], wa_Column1[1], wa_Coeff[2], wa_Coeff[3], pd_InTmp);

                        // The two partial results are then taken along Column2, between corner 0's
                        // and corner 2's Column2 values at pd_OutTmp. This gives one coefficient
                        // per bracketing percentage.
                        wa_Temp_Coeff[lp1] = ClsSTC_GLB.STC_GLB.LineApproximation(wa_Column2[0], wa_Column2[2], wd_CoeffA, wd_CoeffB, pd_OutTmp);
                    }
                }

                if (rtn)
                {
                    // The last step works along the percentage axis. With brackets 70 and 75 and
                    // band results a and b, LineApproximation receives 70, 75, a, b and 72.4.
                    pd_Capa = ClsSTC_GLB.STC_GLB.LineApproximation(ClsSTC_GLB.STC_GLB.Cnvrt_Double(ws_ABL_Pct[0]), ClsSTC_GLB.STC_GLB.Cnvrt_Double(ws_ABL_Pct[1]), wa_Temp_Coeff[0], wa_Temp_Coeff[1], pd_Pct);
                }
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_CmpHCoeff: " + ex.Message.ToString());
                rtn = false;
            }

            return rtn;
        }
        #endregion

        #region public DataTable Get_OAU_InsideBlow_Enthalpy(string ps_HC_Kind, int pi_InsideIdx)
        // Add Start OAU
        /// <summary>
        /// OAU用の室内吹き出し絶対湿度データを取得します。
        /// </summary>
        /// <param name="ps_HC_Kind">冷房/暖房</param>
        /// <param name="pi_InsideIdx">インデックス</param>
        /// <returns>室内吹き出し絶対湿度データ</returns>
        public DataTable Get_OAU_InsideBlow_Enthalpy(string ps_HC_Kind, int pi_InsideIdx)
        {
            DataTable dt_return = null;
            DataTable wdt_Chng = null;
            string ws_SQL = "";

            try
            {
                // HC_Kind passes through StringAdd and the index is inserted as an integer. There
                // is no ORDER BY, so every matching row is returned in the order the database
                // yields it.
                ws_SQL = " SELECT * FROM M_OAU_InsEntpy WHERE HC_Kind = {0} And Idx = {1}";
                ws_SQL = string.Format(ws_SQL, StringAdd(ps_HC_Kind), pi_InsideIdx);

                executeSelectQuery(ws_SQL, ref wdt_Chng);

                dt_return = wdt_Chng.Copy();

                releaseDataTable(ref wdt_Chng);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_OAU_InsideBlow_Entropy: " + ex.Message.ToString());
            }

            return dt_return;
        }
        #endregion

        #region public Boolean Get_OAU_OutsideBlw_Enthalpy(double DBT_degC, double WBT_degC, out double pd_Enthalpy)
        // Add Start OAU
        /// <summary>
        /// OAU用の室外給気絶対湿度を取得します。
        /// </summary>
        /// <param name="DBT_degC">DBT C°</param>
        /// <param name="WBT_degC">WBT C°</param>
        /// <param name="pd_Enthalpy">絶対湿度</param>
        /// <returns></returns>
        public Boolean Get_OAU_OutsideBlw_Enthalpy(double DBT_degC, double WBT_degC, out double pd_Enthalpy)
        {
            Boolean rtn = true;
            DataTable wdt_Chng = null;
            string ws_SQL = "";
            // Same four-corner layout as Get_CmpHCCoeff, with DBT_degC as the first axis and
            // WBT_degC as the second. It runs over the whole M_OAU_OutsEntpy table with no other
            // filter.
            double[] wa_Enthalpy = new double[4];
            double[] wa_DBT = new double[4];
            double[] wa_WBT = new double[4];
            string ws_Table = "M_OAU_OutsEntpy";

            // pd_Enthalpy is an out parameter assigned up front; 0 is its value whenever false is
            // returned.
            pd_Enthalpy = 0;
            
            try
            {
                // Example: for DBT 27.3 and WBT 19.1 on a grid with DBT rows 27 and 28 and WBT
                // rows 19 and 20, the passes return (27,19), (28,19), (27,20) and (28,20) into
                // slots 0 to 3.
                for (int lp = 0; lp < 4; lp++)
                {
                    ws_SQL = " SELECT DBT_degC, WBT_degC, Enthalpy FROM {0}";

                    switch (lp)
                    {
                        case 0:
                            ws_SQL = ws_SQL + " WHERE DBT_degC <= {1} And WBT_degC <= {2} Order By DBT_degC desc, WBT_degC desc";
                            break;
                        case 1:
                            ws_SQL = ws_SQL + " WHERE DBT_degC >= {1} And WBT_degC <= {2} Order By DBT_degC, WBT_degC desc";
                            break;
                        case 2:
                            ws_SQL = ws_SQL + " WHERE DBT_degC <= {1} And WBT_degC >= {2} Order By DBT_degC desc, WBT_degC";
                            break;
                        case 3:
                            ws_SQL = ws_SQL + " WHERE DBT_degC >= {1} And WBT_degC >= {2} Order By DBT_degC, WBT_degC";
                            break;
                    }

                    ws_SQL = string.Format(ws_SQL, ws_Table, Utils.ConvertDecimalSeparator(DBT_degC), Utils.ConvertDecimalSeparator(WBT_degC));
                    
                    // A pass without a row means the point lies beyond an edge of the table; the
                    // loop stops and the method reports false.
                    if (executeSelectQuery(ws_SQL, ref wdt_Chng) > 0)
                    {
                        wa_DBT[lp] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt_Chng.Rows[0]["DBT_degC"].ToString());
                        wa_WBT[lp] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt_Chng.Rows[0]["WBT_degC"].ToString());
                        wa_Enthalpy[lp] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt_Chng.Rows[0]["Enthalpy"].ToString());
                    }
                    else
                    {
                        rtn = false;
                        break;
                    }
                }

                releaseDataTable(ref wdt_Chng);

                if (rtn)
                {
                    // With the example corners, the first call works along DBT between 27 and 28
                    // using the WBT 19 enthalpies, and the second uses the WBT 20 enthalpies, both
                    // at 27.3. The third call works along WBT between wa_WBT[0] = 19 and wa_WBT[2]
                    // = 20 at 19.1.
                    double wd_InsTemp1 = ClsSTC_GLB.STC_GLB.LineApproximation(wa_DBT[0], wa_DBT[1], wa_Enthalpy[0], wa_Enthalpy[1], DBT_degC);
                    double wd_InsTemp2 = ClsSTC_GLB.STC_GLB.LineApproximation(wa_DBT[0], wa_DBT[1], wa_Enthalpy[2], wa_Enthalpy[3], DBT_degC);
                    pd_Enthalpy = ClsSTC_GLB.STC_GLB.LineApproximation(wa_WBT[0], wa_WBT[2], wd_InsTemp1, wd_InsTemp2, WBT_degC);
                }
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_OAU_OutsideBlw_Enthalpy: " + ex.Message.ToString());
                rtn = false;
            }

            return rtn;
        }
        #endregion

        #region public double Get_OAU_CapaCoeff(string ps_HC_Kind, string ps_INDR_Model)
        // Add Start for OAU 22/Jun/2015
        /// <summary>
        /// OAU用の室外給気能力補正係数を取得します
        /// </summary>
        /// <param name="ps_HC_Kind">冷房/暖房</param>
        /// <param name="ps_INDR_Model">INDR_Model</param>
        /// <returns>能力補正係数</returns>
        public double Get_OAU_CapaCoeff(string ps_HC_Kind, string ps_INDR_Model)
        {
            // 1 is the result both when no row matches and when the query throws.
            double wd_Ret = 1;
            DataTable wdt_Chng = null;
            string ws_SQL = "";

            try
            {
                ws_SQL = " SELECT * FROM M_OAU_CapaCoeff WHERE HC_Kind = {0} And INDR_Model = {1}";
                // HC_Kind passes through StringAdd, while INDR_Model is inserted as given. When
                // several rows match, only the first row's Coeff is used.
                ws_SQL = string.Format(ws_SQL, StringAdd(ps_HC_Kind), ps_INDR_Model);

                if (executeSelectQuery(ws_SQL, ref wdt_Chng) > 0)
                {
                    wd_Ret = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt_Chng.Rows[0]["Coeff"].ToString());
                }

                releaseDataTable(ref wdt_Chng);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_OAU_CapaCoeff: " + ex.Message.ToString());
            }

            return wd_Ret;
        }
        #endregion

        #region public DataTable Get_M_OutdrType_OneAllow(string ps_Series,string ps_OutDR_Type, string ps_INDR_Model)
        // Add Start OAU
        /// <summary>
        /// OA室外機Oneを取得します
        /// </summary>
        /// <param name="ps_Series">シリーズ</param>
        /// <param name="ps_OutDR_Type">室外機タイプ</param>
        /// <param name="ps_INDR_Model">OAU INDR_Model</param>
        /// <returns>OA室外機Oneデータ</returns>
        public DataTable Get_M_OutdrType_OneAllow(string ps_Series,string ps_OutDR_Type, string ps_INDR_Model)
        {
            DataTable dt_return = null;
            DataTable wdt_Chng = null;
            string ws_SQL = "";

            try
            {
                ws_SQL = " SELECT * FROM M_OutdrType_OneAllow WHERE Series = {0} And OutDR_Type = {1} And INDR_Model = {2}";
                // Only the series passes through StringAdd; OutDR_Type and INDR_Model are inserted
                // into the text as given.
                ws_SQL = string.Format(ws_SQL, StringAdd(ps_Series), ps_OutDR_Type, ps_INDR_Model);

                executeSelectQuery(ws_SQL, ref wdt_Chng);

                dt_return = wdt_Chng.Copy();

                releaseDataTable(ref wdt_Chng);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_OutdrType_OneAllow: " + ex.Message.ToString());
            }

            return dt_return;
        }
        #endregion

        #region public Boolean Is_Connected_Protect_Outdoor_OAU(enm_IndrType[] p_enums)
        // Add Start OAU
        /// <summary>
        /// OAU用　PrtectFlagが1の室外機と接続されているか確認
        /// </summary>
        /// <param name="p_enums"></param>
        /// <returns></returns>
        public Boolean Is_Connected_Protect_Outdoor_OAU(enm_IndrType[] p_enums)
        {
            Boolean rtn = false;
            DataTable wdt_Chng = null;
            string ws_SQL = "";
            string st_No = "";

            try
            {
                // Joins the integer values of p_enums into a comma list for the IN clause; entries
                // that cast to 5 and 7 produce "5,7". An empty array leaves the list empty, and
                // any exception the query raises is caught, leaving the result false.
                for (int i = 0; i < p_enums.Length; i++ )
                {
                    if (i == 0)
                    {
                        st_No = ((int)p_enums[0]).ToString();
                    }
                    else
                    {
                        st_No = st_No + "," + ((int)p_enums[i]).ToString();
                    }
                }

                // One joined row is enough. True means at least one D_Indoor of the listed types
                // is tied through Outdr_Index to a row with PrtectFlag 1, with no series filter.
                ws_SQL = "SELECT PrtectFlag FROM D_Indoor INNER JOIN D_Outdoor ON D_Indoor.Outdr_Index = D_Outdoor.Outdr_Index WHERE INDR_Type in ({0}) AND PrtectFlag = 1";
                ws_SQL = string.Format(ws_SQL, st_No);

                if (executeSelectQuery(ws_SQL, ref wdt_Chng) > 0)
                {
                    rtn = true;
                }

                releaseDataTable(ref wdt_Chng);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Is_Connected_Protect_Outdoor_OAU: " + ex.Message.ToString());
            }

            return rtn;
        }
        #endregion

        #region public DataTable Get_Connected_Outdoor_OAU(string ps_Series, enm_IndrType p_enum)
        // Add Start OAU
        /// <summary>
        /// OAU用　室内機タイプで室外機を取得(D_OutDoor)
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="p_enum"></param>
        /// <returns></returns>
        public DataTable Get_Connected_Outdoor_OAU(string ps_Series, enm_IndrType p_enum)
        {
            DataTable dt_return = null;
            DataTable wdt_Chng = null;
            string ws_SQL = "";

            try
            {
                // Joining on both Outdr_Index and Series stops an indoor unit from matching an
                // outdoor unit of another series that has the same index. Without DISTINCT, an
                // outdoor row appears once per matching indoor row.
                ws_SQL = "SELECT D_Outdoor.* " +
                "FROM D_Outdoor INNER JOIN D_Indoor ON (D_Indoor.Outdr_Index = D_Outdoor.Outdr_Index) AND (D_Outdoor.Series = D_Indoor.Series) WHERE D_Indoor.Series = {0} And D_Indoor.INDR_Type = {1}";
                ws_SQL = string.Format(ws_SQL, StringAdd(ps_Series), (int)p_enum);

                executeSelectQuery(ws_SQL, ref wdt_Chng);

                dt_return = wdt_Chng.Copy();

                releaseDataTable(ref wdt_Chng);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_Connected_Outdoor_OAU: " + ex.Message.ToString());
            }

            return dt_return;
        }
        #endregion

        #region public DataTable Get_IndoorInfo_OAU(string ps_Series, enm_IndrType p_enum)
        // Add Start OAU
        /// <summary>
        /// OAU用　室内機情報	を取得
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="p_enum"></param>
        /// <returns></returns>
        public DataTable Get_IndoorInfo_OAU(string ps_Series, enm_IndrType p_enum)
        {
            DataTable dt_return = null;
            DataTable wdt_Chng = null;
            string ws_SQL = "";

            try
            {
                ws_SQL = "SELECT * FROM D_Indoor WHERE Series = {0} And INDR_Type = {1}";
                // The enum is cast to int, so INDR_Type is compared against its numeric value.
                ws_SQL = string.Format(ws_SQL, StringAdd(ps_Series), (int)p_enum);

                executeSelectQuery(ws_SQL, ref wdt_Chng);

                dt_return = wdt_Chng.Copy();

                releaseDataTable(ref wdt_Chng);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_IndoorInfo_OAU: " + ex.Message.ToString());
            }

            return dt_return;
        }
        #endregion

        #region public double Get_DXK_ExchgVlm_Lmt(string ps_HCKind, string ps_SnglMix, int pi_TempDBT, double ps_Capa)
        /// <summary>
        /// 熱交換器タイプ毎の熱交換量を取得
        /// </summary>
        /// <param name="ps_HCKind">冷暖属性</param>
        /// <param name="ps_SnglMix">シングル/マルチ属性</param>
        /// <param name="pi_TempDBT">外部環境温度(DBT)</param>
        /// <param name="ps_Capa">能力値</param>
        /// <returns></returns>
        public double Get_DXK_ExchgVlm_Lmt(string ps_HCKind, string ps_SnglMix, int pi_TempDBT, double ps_Capa)
        {
            // -10 is returned both when no model qualifies and on error.
            double ws_Ret = -10;
            DataTable wdt_Chng = null;
            string ws_SQL = "";

            try
            {
                string ws_Capa = "C_Capa";

                // Only "H" selects H_Capa; every other kind, including null, uses C_Capa.
                if (ps_HCKind == "H")
                {
                    ws_Capa = "H_Capa";
                }

                // A model qualifies when ps_Capa lies between half its capacity and its full
                // capacity. For ps_Capa 10, a model with capacity 16 qualifies (8 ≤ 10 ≤ 16), but
                // one with 25 does not (12.5 > 10). The descending sort puts the largest
                // HtExchng_Max first, and that is the value returned.
                ws_SQL = "SELECT M_HtExchngVolm.HtExchng_Max FROM M_Outdoor INNER JOIN M_HtExchngVolm ON M_Outdoor.OutDR_Model = M_HtExchngVolm.OutDR_Model WHERE ({0}>= {1} AND {0}/2 <= {1} AND M_HtExchngVolm.Tmp_DBT = {2} AND M_HtExchngVolm.SnglMixd = {3}) ORDER BY M_HtExchngVolm.HtExchng_Max DESC";

                // The column name fills {0}, so one text serves both kinds; ps_Capa passes through
                // ConvertDecimalSeparator, and the temperature is an integer.
                ws_SQL = string.Format(ws_SQL, ws_Capa, Utils.ConvertDecimalSeparator(ps_Capa), pi_TempDBT, StringAdd(ps_SnglMix));

                if (executeSelectQuery(ws_SQL, ref wdt_Chng) > 0)
                {
                    ws_Ret = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt_Chng.Rows[0]["HtExchng_Max"].ToString());
                }

                releaseDataTable(ref wdt_Chng);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_DXK_ExchgVlm_Lmt: " + ex.Message.ToString());
            }

            return ws_Ret;
        }
        #endregion

        #region public double Get_DXK_ExchgVlm_Lmt(string ps_SnglMix, int pi_TempDBT)
        /// <summary>
        /// 室外機タイプ毎の交換温度属性別熱交換最大使用量を取得
        /// </summary>
        /// <param name="ps_SnglMix">シングル/マルチ属性</param>
        /// <param name="pi_TempDBT">外部環境温度(DBT)</param>
        /// <returns></returns>
        public double Get_DXK_ExchgVlm_Lmt(string ps_SnglMix, int pi_TempDBT)
        {
            double ws_Ret = 0.0;
            DataTable wdt_Chng = null;
            string ws_SQL = "";

            try
            {
                // Takes the smallest HtExchng_Max across all models for this temperature and
                // SnglMixd. An aggregate without GROUP BY yields one row even when nothing
                // matches, with LmtVal NULL. In that case the branch is still taken, and
                // Cnvrt_Double receives the text of a NULL field.
                ws_SQL = "SELECT MIN(HtExchng_Max) As LmtVal FROM M_HtExchngVolm WHERE Tmp_DBT = {0} AND SnglMixd = {1}";
                ws_SQL = string.Format(ws_SQL, pi_TempDBT, StringAdd(ps_SnglMix));

                if (executeSelectQuery(ws_SQL, ref wdt_Chng) > 0)
                {
                    ws_Ret = ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdt_Chng.Rows[0]["LmtVal"].ToString());
                }

                releaseDataTable(ref wdt_Chng);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_DXK_ExchgVlm_Lmt: " + ex.Message.ToString());
            }

            return ws_Ret;
        }
        #endregion

        #region public DataTable Get_M_HtExchngVolm(string ps_SnglMix, int pi_OutDR_Model, int pi_TempDBT)
        /// <summary>
        /// 最大熱交換器使用量を取得する
        /// </summary>
        /// <param name="ps_SnglMix"></param>
        /// <param name="pi_OutDR_Model"></param>
        /// <param name="pi_TempDBT"></param>
        /// <returns></returns>
        public DataTable Get_M_HtExchngVolm(string ps_SnglMix, int pi_OutDR_Model, int pi_TempDBT)
        {
            DataTable dt_return = null;
            DataTable wdt_Chng = null;
            string ws_SQL = "";

            try
            {
                ws_SQL = "SELECT * FROM M_HtExchngVolm WHERE OutDR_Model = {0} AND SnglMixd = {1} AND Tmp_DBT = {2}";
                // Returns all rows for this model, SnglMixd and Tmp_DBT; the model and temperature
                // are integers, and only SnglMixd passes through StringAdd.
                ws_SQL = string.Format(ws_SQL, pi_OutDR_Model, StringAdd(ps_SnglMix), pi_TempDBT);

                executeSelectQuery(ws_SQL, ref wdt_Chng);

                dt_return = wdt_Chng.Copy();

                releaseDataTable(ref wdt_Chng);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_HtExchngVolm: " + ex.Message.ToString());
            }

            return dt_return;
        }
        #endregion

        #region public int Get_DXK_ExchgVlm_MinTemp(string ps_SnglMix)
        // Add Start 01/07/2015 for DXK ALL
        /// <summary>
        /// 交換温度属性別熱交換最大使用量が最大の外気温度を取得
        /// </summary>
        /// <param name="ps_SnglMix">シングル/マルチ属性</param>
        /// <returns></returns>
        public int Get_DXK_ExchgVlm_MinTemp(string ps_SnglMix)
        {
            int ws_Ret = 0;
            DataTable wdt_Chng = null;
            string ws_SQL = "";

            try
            {
                // Returns the lowest Tmp_DBT present for this SnglMixd. As with the MIN query
                // above, one row comes back even when the SnglMixd has no rows, so the branch is
                // taken then too; 0 is returned only on error.
                ws_SQL = "SELECT Min(Tmp_DBT) AS Min_Tmp_DBT FROM M_HtExchngVolm WHERE SnglMixd = {0}";
                ws_SQL = string.Format(ws_SQL, StringAdd(ps_SnglMix));

                if (executeSelectQuery(ws_SQL, ref wdt_Chng) > 0)
                {
                    ws_Ret = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdt_Chng.Rows[0]["Min_Tmp_DBT"].ToString());
                }

                releaseDataTable(ref wdt_Chng);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_DXK_ExchgVlm_MinTemp: " + ex.Message.ToString());
            }

            return ws_Ret;
        }
        #endregion

        #region public DataTable Get_M_DXK_CnctUnt()
        // Add Start 01/07/2015 for DXK ALL
        /// <summary>
        /// M_DXK_CnctUntよりデータを取得する
        /// </summary>
        /// <returns></returns>
        public DataTable Get_M_DXK_CnctUnt()
        {
            DataTable dt_return = null;
            DataTable wdt_Chng = null;
            string ws_SQL = "";

            try
            {
                // The rows are sorted by IndexID before the key is set on the copy.
                ws_SQL = " SELECT * FROM M_DXK_CnctUnt Order By IndexID";

                executeSelectQuery(ws_SQL, ref wdt_Chng);

                dt_return = wdt_Chng.Copy();

                releaseDataTable(ref wdt_Chng);

                // The key lets callers look rows up with Rows.Find by IndexID. Duplicate or null
                // IndexID values make this assignment throw. The error is then logged, and
                // dt_return comes back already copied but without the key or the extra columns.
                dt_return.PrimaryKey = new DataColumn[] { dt_return.Columns["IndexID"] };

                // The added columns start empty in every row and are not filled here. SerNo is the
                // only integer column; the rest hold text.
                dt_return.Columns.Add("SerNo", typeof(int));
                dt_return.Columns.Add("type", typeof(String));
                dt_return.Columns.Add("xC_Capa", typeof(String));   // Add 03/Aug/2015 for DXK ALL
                dt_return.Columns.Add("xSC_Capa", typeof(String));  // Add 03/Aug/2015 for DXK ALL
                dt_return.Columns.Add("xH_Capa", typeof(String));   // Add 03/Aug/2015 for DXK ALL
                dt_return.Columns.Add("xFanAirFlow", typeof(String));   // Add 03/Aug/2015 for DXK ALL
                dt_return.Columns.Add("xSp", typeof(String));   // Add 03/Aug/2015 for DXK ALL
                dt_return.Columns.Add("xSound", typeof(String));   // Add 03/Aug/2015 for DXK ALL
                dt_return.Columns.Add("xDimention", typeof(String));   // Add 03/Aug/2015 for DXK ALL
                dt_return.Columns.Add("xWeight", typeof(String));   // Add 03/Aug/2015 for DXK ALL
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_DXK_CnctUnt: " + ex.Message.ToString());
            }

            return dt_return;
        }
        #endregion

        #region public DataTable Get_M_DXK_CnctUnt(string ps_IndexID)
        // Add Start 03/Aug/2015 for DXK ALL
        /// <summary>
        /// IndexIDを使用してM_DXK_CnctUntよりデータを取得する
        /// </summary>
        /// <returns></returns>
        public DataTable Get_M_DXK_CnctUnt(string ps_IndexID)
        {
            DataTable dt_return = null;
            DataTable wdt_Chng = null;
            string ws_SQL = "";

            try
            {
                ws_SQL = " SELECT * FROM M_DXK_CnctUnt Where IndexID = {0}";

                // ps_IndexID is inserted as given, so it must already be in SQL form for IndexID.
                // Unlike the parameterless overload, this one adds no key and no extra columns.
                ws_SQL = string.Format(ws_SQL, ps_IndexID);

                executeSelectQuery(ws_SQL, ref wdt_Chng);

                dt_return = wdt_Chng.Copy();

                releaseDataTable(ref wdt_Chng);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_DXK_CnctUnt: " + ex.Message.ToString());
            }

            return dt_return;
        }
        #endregion

        #region public DataTable Get_M_DXK_Indoor(string ps_Series, double pd_TC, double pd_HC)
        // Add Start 01/07/2015 for DXK ALL
        /// <summary>
        /// 能力値を使用して室内機接続ユニット組合わせ表よりデータを取得する
        /// </summary>
        /// <returns></returns>
        public DataTable Get_M_DXK_Indoor(string ps_Series, double pd_TC, double pd_HC)
        {
            DataTable dt_return = null;
            DataTable wdt_Chng = null;
            string ws_SQL = "";

            try
            {
                // The columns of both joined tables are returned for each indoor model.
                ws_SQL = " SELECT M_Indoor.*, M_Controller.* ";
                ws_SQL = ws_SQL + "FROM M_Indoor INNER JOIN M_Controller ON M_Indoor.CntrllrID = M_Controller.CntrllrID ";
                // A row qualifies when pd_TC lies inside its C_Capa range or pd_HC lies inside its
                // H_Capa range, bounds inclusive; each value fills its slot twice. Example: a C
                // range of 5 to 8 with pd_TC 6 qualifies whatever pd_HC is.
                ws_SQL = ws_SQL + "WHERE (((M_Indoor.C_Capa_Range_L <= {0}) AND (M_Indoor.C_Capa_Range_H >= {0})) ";
                ws_SQL = ws_SQL + "OR ((M_Indoor.H_Capa_Range_L <= {1}) AND (M_Indoor.H_Capa_Range_H >= {1}))) ";
                // The parentheses make the series condition on M_Controller apply to the whole OR
                // group. The sort puts the highest INDR_ModelCD first.
                ws_SQL = ws_SQL + "AND M_Controller.Series = {2} ";
                ws_SQL = ws_SQL + "ORDER BY INDR_ModelCD DESC";

                ws_SQL = string.Format(ws_SQL, Utils.ConvertDecimalSeparator(pd_TC), Utils.ConvertDecimalSeparator(pd_HC), StringAdd(ps_Series));

                executeSelectQuery(ws_SQL, ref wdt_Chng);

                dt_return = wdt_Chng.Copy();

                releaseDataTable(ref wdt_Chng);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_DXK_Indoor: " + ex.Message.ToString());
            }

            return dt_return;
        }
        #endregion

        #region public DataTable Get_D_DXK_CnctUnt(string ps_Series, string ps_INDR_Index)
        // Add Start 03/Aug/2015 for DXK ALL
        /// <summary>
        /// シリーズ 室内機Indexを使用して直膨コントロール型室内機組合せデータ(D_DXK_CnctUnt)よりデータを取得する
        /// </summary>
        /// <returns></returns>
        public DataTable Get_D_DXK_CnctUnt(string ps_Series, string ps_INDR_Index)
        {
            DataTable dt_return = null;
            DataTable wdt_Chng = null;
            string ws_SQL = "";

            try
            {
                ws_SQL = " SELECT * FROM D_DXK_CnctUnt WHERE INDR_Index = {0} AND Series = {1}";

                // The indoor index is inserted as given, and the series passes through StringAdd.
                ws_SQL = string.Format(ws_SQL, ps_INDR_Index, StringAdd(ps_Series));

                executeSelectQuery(ws_SQL, ref wdt_Chng);

                dt_return = wdt_Chng.Copy();

                releaseDataTable(ref wdt_Chng);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_D_DXK_CnctUnt: " + ex.Message.ToString());
            }

            return dt_return;
        }
        #endregion

        #region public DataTable Get_M_PipeSize_DX(string ps_INDR_Model)
        // Add Start 10/Aug/2015 for DXK ALL
        /// <summary>
        /// INDR_Modelを使用してM_PipeSize_DXよりデータを取得する
        /// </summary>
        /// <param name="ps_INDR_Model"></param>
        /// <returns></returns>
        public DataTable Get_M_PipeSize_DX(string ps_INDR_Model)
        {
            DataTable dt_return = null;
            DataTable wdt_Chng = null;
            string ws_SQL = "";

            try
            {
                ws_SQL = "SELECT * FROM M_PipeSize_DX WHERE INDR_Model = {0}";
                ws_SQL = string.Format(ws_SQL, ps_INDR_Model);

                executeSelectQuery(ws_SQL, ref wdt_Chng);

                dt_return = wdt_Chng.Copy();

                releaseDataTable(ref wdt_Chng);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_PipeSize_DX: " + ex.Message.ToString());
            }

            return dt_return;
        }
        #endregion

        #region public DataTable Get_D_IndoorPipe_DX(string ps_Series)
        // Add Start 10/Aug/2015 for DXK ALL
        /// <summary>
        /// D_IndoorPipe_DXよりデータを取得する
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public DataTable Get_D_IndoorPipe_DX(string ps_Series)
        {
            DataTable dt_return = null;
            DataTable wdt_Chng = null;
            string ws_SQL = "";

            try
            {
                // An empty series returns every row. A null series is not equal to "", so it takes
                // the filtered branch.
                if (ps_Series == "")
                {
                    ws_SQL = "SELECT * FROM D_IndoorPipe_DX";
                }
                else
                {
                    ws_SQL = "SELECT * FROM D_IndoorPipe_DX WHERE Series = {0}";
                    ws_SQL = string.Format(ws_SQL, StringAdd(ps_Series));
                }

                executeSelectQuery(ws_SQL, ref wdt_Chng);

                dt_return = wdt_Chng.Copy();

                // The copy is renamed IndoorPipe_DX, while get_IndoorPipe_DX_Report names its
                // result D_IndoorPipe_DX. Code that looks tables up by name therefore sees
                // different names from the two methods.
                dt_return.TableName = "IndoorPipe_DX";

                releaseDataTable(ref wdt_Chng);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_D_IndoorPipe_DX: " + ex.Message.ToString());
            }

            return dt_return;
        }
        #endregion

        #region public DataTable get_IndoorPipe_DX_Report(string ps_Series)
        // Add Start 07/Sep/2015 for DXK ALL
        /// <summary>
        /// シリーズからデータを取得する
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public DataTable get_IndoorPipe_DX_Report(string ps_Series)
        {
            DataTable dt_return = null;
            DataTable wdt_Chng = null;
            string ws_SQL = "";

            try
            {
                if (ps_Series == "")
                {
                    // Rows whose D_Outdoor has Outdr_Status 2 are left out. Joining on both Series
                    // and Outdr_Index keeps rows of different series apart.
                    ws_SQL = " SELECT D_IndoorPipe_DX.*  " +
                             "FROM D_IndoorPipe_DX INNER JOIN D_Outdoor ON (D_IndoorPipe_DX.Series = D_Outdoor.Series) AND (D_IndoorPipe_DX.Outdr_Index = D_Outdoor.Outdr_Index) WHERE D_Outdoor.Outdr_Status <> 2";
                }
                else
                {
                    ws_SQL = " SELECT D_IndoorPipe_DX.*  " +
                             "FROM D_IndoorPipe_DX INNER JOIN D_Outdoor ON (D_IndoorPipe_DX.Series = D_Outdoor.Series) AND (D_IndoorPipe_DX.Outdr_Index = D_Outdoor.Outdr_Index) WHERE D_IndoorPipe_DX.Series = {0} AND D_Outdoor.Outdr_Status <> 2";
                    ws_SQL = string.Format(ws_SQL, StringAdd(ps_Series));
                }

                executeSelectQuery(ws_SQL, ref wdt_Chng);

                dt_return = wdt_Chng.Copy();

                releaseDataTable(ref wdt_Chng);

                // TableName is set after releaseDataTable; it touches only the copy.
                dt_return.TableName = "D_IndoorPipe_DX";

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_IndoorPipe: " + ex.Message.ToString());
            }

            return dt_return;
        }
        #endregion

        #region public DataTable Get_M_DXK_PictureFile(string ps_Series, int pi_INDR_Type, int pi_PictureID)
        // Add Start 29/Sep/2015 for DXK ALL
        /// <summary>
        /// M_DXK_PictureFileからデータを取得する
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="pi_INDR_Type"></param>
        /// <param name="pi_PictureID"></param>
        /// <returns></returns>
        public DataTable Get_M_DXK_PictureFile(string ps_Series, int pi_INDR_Type, int pi_PictureID)
        {
            DataTable dt_return = null;
            DataTable wdt_Chng = null;
            string ws_SQL = "";

            try
            {
                ws_SQL = "SELECT * FROM M_DXK_PictureFile WHERE Series = {0} And INDR_Type = {1} And PictureID = {2}";
                // The series passes through StringAdd, and the type and picture IDs are inserted
                // as integers.
                ws_SQL = string.Format(ws_SQL, StringAdd(ps_Series), pi_INDR_Type, pi_PictureID);

                executeSelectQuery(ws_SQL, ref wdt_Chng);

                dt_return = wdt_Chng.Copy();

                releaseDataTable(ref wdt_Chng);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_DXK_PictureFile: " + ex.Message.ToString());
            }

            return dt_return;
        }
        #endregion

        #region public DataTable get_DXKit_Details_Report(string ws_Series, string ps_Outdr_Index)
        // Add Start 08/Aug/2015 for DXK ALL
        /// <summary>
        /// レポート用DXKitデータを取得する
        /// </summary>
        /// <param name="ws_Series"></param>
        /// <param name="ps_Outdr_Index"></param>
        /// <returns></returns>
        public DataTable get_DXKit_Details_Report(string ws_Series, string ps_Outdr_Index)
        {
            DataTable dt_return = null;
            DataTable wdt_Chng = null;
            string ws_SQL = "";

            try
            {
                // Quantities are summed per indoor unit, Material_Kind, ModelCD and Type.
                // CnectOrder sits in the GROUP BY so it can drive the ORDER BY. The HAVING clause
                // keeps only groups whose Material_Kind is 3 or 15.
                ws_SQL = "SELECT T_Option.INDR_Index, T_Option.Material_Kind, T_Option.ModelCD, Sum(T_Option.Quantity) AS Sum_Quantity, T_Option.Type, D_Indoor.INDR_UName " +
                         "FROM T_Option INNER JOIN D_Indoor ON (T_Option.Series = D_Indoor.Series) AND (T_Option.INDR_Index = D_Indoor.INDR_Index) " +
                         "WHERE (((T_Option.Series) = {0}) AND ((T_Option.Outdr_Index) = {1}) AND ((T_Option.TypeNo) = {2} Or (T_Option.TypeNo) = {3 })) " +
                         "GROUP BY T_Option.INDR_Index, T_Option.Material_Kind, T_Option.ModelCD, T_Option.Type, D_Indoor.INDR_UName, D_Indoor.CnectOrder " +
                         "HAVING (((T_Option.Material_Kind) = 3 Or (T_Option.Material_Kind) = 15)) ORDER BY D_Indoor.CnectOrder";

                // 30001 and 30002 fill the two TypeNo slots. The series passes through StringAdd,
                // and the outdoor index is inserted as given.
                ws_SQL = string.Format(ws_SQL, StringAdd(ws_Series), ps_Outdr_Index, 30001, 30002);

                executeSelectQuery(ws_SQL, ref wdt_Chng);

                dt_return = wdt_Chng.Copy();

                releaseDataTable(ref wdt_Chng);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_DXKit_Details_Report: " + ex.Message.ToString());
            }

            return dt_return;
        }
        #endregion

        #region public DataTable get_MaterialList_DXKit()
        // Add Start 02/09/2015 for DXK ALL
        /// <summary>
        /// DXKitデータを取得する
        /// </summary>
        /// <returns></returns>
        public DataTable get_MaterialList_DXKit()
        {
            DataTable dt_return = null;
            DataTable wdt_Chng = null;
            string ws_SQL = "";

            try
            {
                // Same join shape as get_MaterialList_Indoor_SN, but over M_Indr_Select,
                // restricted to INDR_Type 30001 or 30002, and without returning INDR_Type.
                ws_SQL = "SELECT DISTINCT M_Indoor.*, M_Indr_Select.Series, M_Language.Message " +
                         "FROM ((M_Indoor INNER JOIN M_Indr_Select ON M_Indoor.INDR_Model = M_Indr_Select.INDR_Model) INNER JOIN M_IndrType ON (M_Indr_Select.Series = M_IndrType.Series) AND (M_Indr_Select.INDR_Type = M_IndrType.INDR_Type)) INNER JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No " +
                         "WHERE (((M_Indr_Select.INDR_Type) = {0} Or (M_Indr_Select.INDR_Type) = {1}))";

                ws_SQL = string.Format(ws_SQL, 30001, 30002);

                executeSelectQuery(ws_SQL, ref wdt_Chng);

                dt_return = wdt_Chng.Copy();

                releaseDataTable(ref wdt_Chng);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_MaterialList_DXKit: " + ex.Message.ToString());
            }

            return dt_return;
        }
        #endregion

        #region public DataTable get_MaterialList_SP_PipeDXKit()
        // Add Start 01/12/2015 for DXK ALL
        /// <summary>
        /// SP_PipeDXKitデータを取得する
        /// </summary>
        /// <returns></returns>
        public DataTable get_MaterialList_SP_PipeDXKit()
        {
            // Starts as an empty table rather than null. When M_PipeSize_DX is absent, or an error
            // occurs before the copy, callers still receive a table, one with no rows.
            DataTable dt_return = new DataTable();
            DataTable wdt_Chng = null;
            string ws_SQL = "";

            try
            {
                // The table's existence is checked first, so the query only runs when
                // M_PipeSize_DX is present.
                if (exist_MDB_Table("M_PipeSize_DX") == true)
                {
                    // Only indoor models with EEV_Nos 2 contribute, and DISTINCT leaves each
                    // SP_Model_F, SP_Model_G and SP_Model_X combination once.
                    ws_SQL = "SELECT distinct SP_Model_F, SP_Model_G, SP_Model_X FROM M_PipeSize_DX INNER JOIN M_Indoor ON M_PipeSize_DX.INDR_Model = M_Indoor.INDR_Model WHERE M_Indoor.EEV_Nos = 2"; // Add Start 11/Jan/2016 for DXK(RTU INDR_Model)

                    executeSelectQuery(ws_SQL, ref wdt_Chng);

                    dt_return = wdt_Chng.Copy();

                    releaseDataTable(ref wdt_Chng);
                }

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_MaterialList_SP_PipeDXKit: " + ex.Message.ToString());
            }

            return dt_return;
        }
        #endregion
    }
}
