/*
 * Reads equipment records and correction coefficients from the MDB tables through
 * executeSelectQuery, building each SQL statement with string.Format. The indoor-unit and fan
 * methods return copied DataTables, or null after a logged failure. The coefficient and
 * temperature methods share one pattern: query the nearest row at or below the input and the
 * nearest at or above it, each taking row 0 of an ordered result, then pass both points and the
 * input to LineApproximation; the cooling pipe method does this at two heights and then across
 * them. Several lookups retry with OutDR_Type 0 or series V2 when the first query finds no rows.
 * Failures come back as false with the out coefficient left at 1.0, or as -9999 when a bracket row
 * is missing and -999 after an exception.
 */
using System;
using System.Data;

namespace Inst_Draw
{
    public partial class MDB_Access
    {
        /// <summary>
        ///注文順で室内機機種情報(30Kを除く)の取得（追加）
        /// </summary>
        public DataTable Get_IndoorSpecInfoByOrder_ExceptSmall (string ps_Series, int pi_INDR_Type)
        {
            // The result starts null and is replaced only by a copy of the query table, so a
            // caller gets null whenever the query or the copy throws; the catch logs the message
            // and the method still returns that null.
            DataTable dt = null;
            DataTable dt_work = null;
            string sSQL = "";

            try
            {
                // Default column, kept when the Brand preference is neither "1" nor converts to a
                // nonzero number; the chosen text is inserted into the WHERE clause as a column
                // reference, not as a quoted value.
                string name_Brand = "M_Indoor.INDR_Name_F";

                // The Brand preference picks which name column must be filled in: 0 INDR_Name_F, 1
                // INDR_Name_G and any other value INDR_Name_X, as in Get_IndoorSpec_Model.
                if (Module.Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "1")
                {
                    name_Brand = "M_Indoor.INDR_Name_G";
                }
                else if (Module.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Module.Utils._dtPrefernce.Rows[0]["Brand"].ToString()) != 0)
                {
                    // Reached only when Brand is not exactly the string "1" but Cnvrt_int gives a
                    // nonzero result for it.
                    name_Brand = "M_Indoor.INDR_Name_X";
                }

                // Keeps rows where both the model and its type are not discontinued (flag 0 or
                // null), the model has no connection restriction (0 or null), and the brand's name
                // column is neither empty nor null. Select_Order comes first, ahead of every
                // M_Indoor column; there is no ORDER BY, so row order is left to the database.
                sSQL = " SELECT M_Indr_Select.Select_Order, M_Indoor.* FROM (M_Indr_Select INNER JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model) INNER JOIN M_IndrType ON (M_Indr_Select.INDR_Type = M_IndrType.INDR_Type) AND (M_Indr_Select.Series = M_IndrType.Series) WHERE M_Indr_Select.Series = {0} AND M_Indr_Select.INDR_Type = {1} AND (M_Indoor.Discon_Flg = 0 Or M_Indoor.Discon_Flg Is Null) AND (M_IndrType.Discon_Flg = 0 Or M_IndrType.Discon_Flg Is Null) AND ({2} <> '' And {2} Is Not Null) AND (M_Indoor.Cnect_Restrct = 0 Or M_Indoor.Cnect_Restrct Is Null)";

                // {2} appears twice in the template, so the one brand column fills both the
                // empty-string and the null checks; the series goes through StringAdd while the
                // type number is written as is.
                sSQL = string.Format(sSQL, StringAdd(ps_Series), pi_INDR_Type, name_Brand);

                executeSelectQuery(sSQL, ref dt_work);
                // Copy gives the caller a table of its own, so the work table can be released on
                // the next line without touching the returned data; if dt_work is still null here,
                // Copy throws and the method ends in the catch with a null result.
                dt = dt_work.Copy();

                releaseDataTable(ref dt_work);
            }
            catch (Exception e)
            {
                // The exception is reported through SubMessageOut and not rethrown, so callers
                // must test the returned table for null.
                SubMessageOut(1, "Get_IndoorSpecInfoByOrder_ExceptSmall: " + e.Message.ToString());
            }

            return dt;
        }

        /// <summary>
        ///注文順で室内機機種情報(30Kを除く)の取得（追加）
        /// </summary>
        public DataTable Get_IndoorSpecInfoByOrder_ExceptSmall(string ps_Series, int pi_INDR_Type, int pi_Select_Order)
        {
            // Same query and null-on-failure contract as the overload above, narrowed to rows
            // whose Select_Order equals pi_Select_Order.
            DataTable dt = null;
            DataTable dt_work = null;
            string sSQL = "";

            try
            {
                string name_Brand = "M_Indoor.INDR_Name_F";

                // Same Brand column choice as the overload above; both copies must be changed
                // together if the Brand mapping changes, or the two overloads will filter on
                // different name columns.
                if (Module.Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "1")
                {
                    name_Brand = "M_Indoor.INDR_Name_G";
                }
                else if (Module.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Module.Utils._dtPrefernce.Rows[0]["Brand"].ToString()) != 0)
                {
                    name_Brand = "M_Indoor.INDR_Name_X";
                }

                sSQL = " SELECT M_Indr_Select.Select_Order, M_Indoor.* FROM (M_Indr_Select INNER JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model) INNER JOIN M_IndrType ON (M_Indr_Select.INDR_Type = M_IndrType.INDR_Type) AND (M_Indr_Select.Series = M_IndrType.Series) WHERE M_Indr_Select.Series = {0} AND M_Indr_Select.INDR_Type = {1} And M_Indr_Select.Select_Order = {2} AND ({3} <> '' And {3} Is Not Null) AND (M_Indoor.Discon_Flg = 0 Or M_Indoor.Discon_Flg Is Null) AND (M_IndrType.Discon_Flg = 0 Or M_IndrType.Discon_Flg Is Null) AND (M_Indoor.Cnect_Restrct = 0 Or M_Indoor.Cnect_Restrct Is Null)";

                // Placeholders are series, type, order, then the brand column twice as {3}.
                sSQL = string.Format(sSQL, StringAdd(ps_Series), pi_INDR_Type, pi_Select_Order, name_Brand);

                executeSelectQuery(sSQL, ref dt_work);
                dt = dt_work.Copy();

                releaseDataTable(ref dt_work);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "Get_IndoorSpecInfoByOrder_ExceptSmall: " + e.Message.ToString());
            }

            return dt;
        }

        /// <summary>
        ///注文順で送風機機能情報の取得（追加）
        /// </summary>
        public DataTable Get_FanSpecInfoByOrder(string TableName, string ps_Pa, int pi_Oder)
        {
            // TableName is the whole FROM target, so this overload can read any table that has a
            // StcPress column; ps_Pa is written into the SQL text as given, so it must already be
            // a number in the form the query accepts.
            DataTable dt = null;
            DataTable dt_work = null;
            string sSQL = "";
           
            try
            {
                sSQL = " SELECT * FROM {0}";
                // Only the value 1 asks for rows at or below the pressure, highest first, so row 0
                // is the closest lower point; every other value, 0 or 2 included, takes the
                // at-or-above branch, lowest first. Example: with StcPress rows 50, 100 and 150
                // and ps_Pa 120, order 1 gives 100 then 50, and any other order gives 150.
                if (pi_Oder == 1)
                {
                    sSQL = sSQL + " WHERE StcPress <= {1} ORDER BY StcPress DESC";
                }
                else
                {
                    sSQL = sSQL + " WHERE StcPress >= {1} ORDER BY StcPress";
                }

                // {1} is used by whichever WHERE clause was appended, so one format call serves
                // both branches.
                sSQL = string.Format(sSQL,TableName, ps_Pa);

                executeSelectQuery(sSQL, ref dt_work);
                dt = dt_work.Copy();

                releaseDataTable(ref dt_work);

            }
            catch (Exception e)
            {
                SubMessageOut(1, "Get_FanSpecInfoByOrder: " + e.Message.ToString());
            }

            return dt;
        }

        /// <summary>
        ///注文順で送風機機能情報の取得（追加）
        /// </summary>
        public DataTable Get_FanSpecInfoByOrder(string ps_Series, string ps_Fun_ID, string ps_Pa, int pi_Oder)
        {
            // Like the table-name overload but fixed to M_FanPfm and narrowed to one Series and
            // Fun_ID, both passed through StringAdd; the pressure still goes in as given.
            DataTable dt = null;
            DataTable dt_work = null;
            string sSQL = "";

            try
            {
                sSQL = " SELECT * FROM M_FanPfm Where Series = {0} And Fun_ID = {1}";
                // Ordering follows the other overload: 1 sorts at-or-below rows downward, anything
                // else sorts at-or-above rows upward, so row 0 is the nearest point on the chosen
                // side.
                if (pi_Oder == 1)
                {
                    sSQL = sSQL + " And StcPress <= {2} ORDER BY StcPress DESC";
                }
                else
                {
                    sSQL = sSQL + " And StcPress >= {2} ORDER BY StcPress";
                }

                sSQL = string.Format(sSQL, StringAdd(ps_Series), StringAdd(ps_Fun_ID), ps_Pa);

                executeSelectQuery(sSQL, ref dt_work);
                dt = dt_work.Copy();

                releaseDataTable(ref dt_work);

            }
            catch (Exception e)
            {
                SubMessageOut(1, "Get_FanSpecInfoByOrder: " + e.Message.ToString());
            }

            return dt;
        }
        /// <summary>
        //------------------------------------------------------
        //機　能：加算分　冷房配管長係数の取得
        //------------------------
        //返　値：実行結果

        //引　数：ps_Series     ： シリーズ記号
        //　　　　pd_Height     ： 室外室内機間落差
        //　　　　pd_Length     ： 配管長
        //　　　　PCoeff        ： 冷房配管長係数
        //------------------------------------------------------
        /// </summary>
        public bool Get_CoolingPipeLengthCoeff_Plus(string ps_Series, int pi_OutDR_Type, double pd_Height, double pd_Length, out double PCoeff)
        {
            // blnRet stays true on every normal path; it becomes false only in the catch, while a
            // missing corner row returns false directly.
            bool      blnRet = true;

            DataTable dtbLenCoeff = null;

            string    strSQL = "";

            // The slots hold the four corners of the height-by-length cell around the input: 0 and
            // 1 share the lower height, 2 and 3 the upper height; 0 and 2 are at or below the
            // length, 1 and 3 at or above it.
            double[]  adbNumHeight   = { 0, 0, 0, 0 };
            double[]  adbNumLength   = { 0, 0, 0, 0 };
            double[]  NumCoeff = { 0, 0, 0, 0 };
                
            // Set before any query so every false return, early or from the catch, leaves a
            // neutral 1.0; it is overwritten only at the end, after interpolating along length at
            // the lower height (corners 0 and 1) and at the upper height (2 and 3), then between
            // those two results across height.
            PCoeff = 1.0;

            try
            {
                //指定落差以下で指定配管長以下の最大値を取得
                strSQL = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff WHERE HC_Kind = 'C'"
                       + " And PHeight <= {0} And PLength <= {1} And Series = {2} And OutDR_Type = {3} Order By PHeight desc, PLength desc";

                // Both doubles pass through ConvertDecimalSeparator before entering the SQL text,
                // the series through StringAdd, and the outdoor type as a plain integer.
                strSQL = string.Format(strSQL, Module.Utils.ConvertDecimalSeparator(pd_Height), Module.Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), pi_OutDR_Type);

                // Row 0 is the highest height not above pd_Height and, at that height, the longest
                // length not above pd_Length. Example: with heights 0 and 10, lengths 20 and 40 at
                // each, pd_Height 5 and pd_Length 30 give corner 0 = (0, 20).
                int result = executeSelectQuery(strSQL, ref dtbLenCoeff);

                //データなしの場合
                if (result == 0)
                {
                    // No rows for this outdoor type, so the same lookup is repeated with
                    // OutDR_Type 0; each of the four corner queries falls back on its own, so one
                    // cell can mix rows of the given type and of type 0.
                    strSQL = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff WHERE HC_Kind = 'C'"
                           + " And PHeight <= {0} And PLength <= {1} And Series = {2} And OutDR_Type = {3} Order By PHeight desc, PLength desc";

                    strSQL = string.Format(strSQL, Module.Utils.ConvertDecimalSeparator(pd_Height), Module.Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0);

                    result = executeSelectQuery(strSQL, ref dtbLenCoeff);
                }

                if (result > 0)
                {
                    adbNumHeight[0] = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtbLenCoeff.Rows[0]["PHeight"].ToString());
                    adbNumLength[0] = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtbLenCoeff.Rows[0]["PLength"].ToString());
                    NumCoeff[0]     = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtbLenCoeff.Rows[0]["PCoeff"].ToString());
                }
                else
                {
                    // Without corner 0 there is nothing to interpolate from, so false is returned
                    // with PCoeff still 1.0.
                    return false;
                }

                //上記の落差での指定配管長以上での最小値を取得
                strSQL = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff WHERE HC_Kind = 'C'"
                       + " And PHeight = {0} And PLength >= {1} And Series = {2} And OutDR_Type = {3} Order By PLength";

                // Keyed on the height actually found for corner 0, not on pd_Height, so corners 0
                // and 1 lie at the same height; in the example this returns (0, 40), the shortest
                // length at height 0 not below 30.
                strSQL = string.Format(strSQL, Module.Utils.ConvertDecimalSeparator(adbNumHeight[0]), Module.Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), pi_OutDR_Type);

                result = executeSelectQuery(strSQL, ref dtbLenCoeff);

                //データなしの場合
                if (result == 0)
                {
                    strSQL = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff WHERE HC_Kind = 'C'"
                           + " And PHeight = {0} And PLength >= {1} And Series = {2} And OutDR_Type = {3} Order By PLength";

                    strSQL = string.Format(strSQL, Module.Utils.ConvertDecimalSeparator(adbNumHeight[0]), Module.Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0);

                    result = executeSelectQuery(strSQL, ref dtbLenCoeff);
                }

                if (result > 0)
                {
                    adbNumHeight[1] = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtbLenCoeff.Rows[0]["PHeight"].ToString());
                    adbNumLength[1] = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtbLenCoeff.Rows[0]["PLength"].ToString());
                    NumCoeff[1]     = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtbLenCoeff.Rows[0]["PCoeff"].ToString());
                }
                else
                {
                    // A length beyond the longest entry stored at that height ends here with
                    // false.
                    return false;
                }

                //指定落差以上で指定配管長以下での最大値を取得
                strSQL = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff WHERE HC_Kind = 'C'"
                       + " And PHeight >= {0} And PLength <= {1} And Series = {2} And OutDR_Type = {3} Order By PHeight, PLength desc";

                // Corner 2 is the lowest height not below pd_Height, sorted ascending, with its
                // longest length not above pd_Length; in the example that is (10, 20). When
                // pd_Height is itself a stored height, corners 0 and 2 share it and the height
                // step receives two equal x values.
                strSQL = string.Format(strSQL, Module.Utils.ConvertDecimalSeparator(pd_Height), Module.Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), pi_OutDR_Type);

                result = executeSelectQuery(strSQL, ref dtbLenCoeff);

                //データなしの場合
                if (result == 0)
                {
                    strSQL = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff WHERE HC_Kind = 'C'"
                          + " And PHeight >= {0} And PLength <= {1} And Series = {2} And OutDR_Type = {3} Order By PHeight, PLength desc";

                    strSQL = string.Format(strSQL, Module.Utils.ConvertDecimalSeparator(pd_Height), Module.Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0);

                    result = executeSelectQuery(strSQL, ref dtbLenCoeff);
                }

                if (result > 0)
                {
                    adbNumHeight[2] = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtbLenCoeff.Rows[0]["PHeight"].ToString());
                    adbNumLength[2] = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtbLenCoeff.Rows[0]["PLength"].ToString());
                    NumCoeff[2]     = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtbLenCoeff.Rows[0]["PCoeff"].ToString());
                }
                else
                {
                    // A height above every stored height that also has a short enough length ends
                    // here with false.
                    return false;
                }

                //上記の落差での指定配管長以上での最小値を取得
                strSQL = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff WHERE HC_Kind = 'C'"
                       + " And PHeight = {0} And PLength >= {1} And Series = {2} And OutDR_Type = {3} Order By PLength";

                // Again keyed on the found height, corner 3 is the shortest length at height
                // adbNumHeight[2] not below pd_Length; in the example, (10, 40).
                strSQL = string.Format(strSQL, Module.Utils.ConvertDecimalSeparator(adbNumHeight[2]), Module.Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), pi_OutDR_Type);

                result = executeSelectQuery(strSQL, ref dtbLenCoeff);

                //データなしの場合
                if (result == 0)
                {
                    strSQL = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff WHERE HC_Kind = 'C'"
                           + " And PHeight = {0} And PLength >= {1} And Series = {2} And OutDR_Type = {3} Order By PLength";

                    strSQL = string.Format(strSQL, Module.Utils.ConvertDecimalSeparator(adbNumHeight[2]), Module.Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0);

                    result = executeSelectQuery(strSQL, ref dtbLenCoeff);
                }

                if (result > 0)
                {
                    adbNumHeight[3] = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtbLenCoeff.Rows[0]["PHeight"].ToString());
                    adbNumLength[3] = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtbLenCoeff.Rows[0]["PLength"].ToString());
                    NumCoeff[3]     = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtbLenCoeff.Rows[0]["PCoeff"].ToString());
                }
                else
                {
                    return false;
                }

                //データテーブルのリリース
                releaseDataTable(ref dtbLenCoeff);

                //上記で取得した配管長と配管長係数から近似値を求める
                if (blnRet == true)
                {
                    //配管長係数1の計算
                    double dbCoeff1 = Module.ClsSTC_GLB.STC_GLB.LineApproximation(adbNumLength[0], adbNumLength[1],
                                                                                            NumCoeff[0], NumCoeff[1], pd_Length);

                    //配管長係数2の計算
                    double dbCoeff2 = Module.ClsSTC_GLB.STC_GLB.LineApproximation(adbNumLength[2], adbNumLength[3],
                                                                                            NumCoeff[2], NumCoeff[3], pd_Length);

                    //配管長係数の計算
                    PCoeff = Module.ClsSTC_GLB.STC_GLB.LineApproximation(adbNumHeight[0], adbNumHeight[2], dbCoeff1, dbCoeff2, pd_Height);

                }
            }
            catch (Exception e)
            {
                // Any exception, such as a failed query or conversion, is logged and turned into
                // false; PCoeff is still 1.0 here because its only other assignment is the last
                // statement of the try.
                SubMessageOut(1, "Get_CoolingPipeLengthCoeff_Plus: " + e.Message.ToString());
                blnRet = false;
            }
            return (blnRet);
        }

        /// <summary>
        //------------------------------------------------------
        //機　能：減算分　暖房配管長係数の取得
        //------------------------
        //返　値：実行結果

        //引　数：ps_Series     ： シリーズ記号
        //　　　　HC_Kind       ： 冷暖区分
        //　　　　pd_Length     ： 室内機－室外機間配管長
        //　　　　PCoeff        ： 暖房配管長係数
        //------------------------------------------------------
        /// </summary>
        public bool Get_HeatingPipeLengthCoeff_Minus(string ps_Series, int pi_OutDR_Type, string HC_Kind, double pd_Length, out double PCoeff)
        {
            // Interpolates along pipe length only, using rows with PHeight 0 for the kind given in
            // HC_Kind; each of the two lookups retries with OutDR_Type 0 when the given type has
            // no rows, and PCoeff stays 1.0 on every false return.
            bool blnRet = true;

            DataTable dtbLenCoeff = null;

            string strSQL = "";

            double[] adbNumLength = { 0, 0 };
            double[] NumCoeff     = { 0, 0 };                
            PCoeff = 1.0;

            try
            {
                //落差0で指定配管長以下の最大値を取得
                strSQL = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff"
                        + " WHERE HC_Kind = {0} And PHeight = 0 And PLength <= {1} And Series = {2} And OutDR_Type = {3} Order By PLength desc";

                // HC_Kind goes through StringAdd like the series and is matched as a value, where
                // the cooling method above writes 'C' into its SQL text.
                strSQL = string.Format(strSQL, StringAdd(HC_Kind), Module.Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), pi_OutDR_Type);

                // Row 0 is the longest zero-height length not above pd_Length. Example: stored
                // lengths 10, 30 and 50 with pd_Length 30 make both lookups return 30, so the two
                // points given to LineApproximation coincide.
                int result = executeSelectQuery(strSQL, ref dtbLenCoeff);

                //データなしの場合
                if (result == 0)
                {
                    strSQL = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff"
                        + " WHERE HC_Kind = {0} And PHeight = 0 And PLength <= {1} And Series = {2} And OutDR_Type = {3} Order By PLength desc";

                    // Fallback to OutDR_Type 0 for the lower point only; the upper point makes its
                    // own choice below.
                    strSQL = string.Format(strSQL, StringAdd(HC_Kind), Module.Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0);

                    result = executeSelectQuery(strSQL, ref dtbLenCoeff);
                }

                if (result > 0)
                {
                    adbNumLength[0] = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtbLenCoeff.Rows[0]["PLength"].ToString());
                    NumCoeff[0]     = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtbLenCoeff.Rows[0]["PCoeff"].ToString());
                }
                else
                {
                    // A length below the shortest zero-height row has no lower point and ends with
                    // false.
                    return false;
                }

                //落差0で指定配管長以上の最小値を取得
                strSQL = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff"
                       + " WHERE HC_Kind = {0} And PHeight = 0 And PLength >= {1} And Series = {2} And OutDR_Type = {3} Order By PLength";

                strSQL = string.Format(strSQL, StringAdd(HC_Kind), Module.Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), pi_OutDR_Type);

                result = executeSelectQuery(strSQL, ref dtbLenCoeff);

                //データなしの場合
                if (result == 0)
                {
                    strSQL = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff"
                        + " WHERE HC_Kind = {0} And PHeight = 0 And PLength >= {1} And Series = {2} And OutDR_Type = {3} Order By PLength";

                    strSQL = string.Format(strSQL, StringAdd(HC_Kind), Module.Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0);

                    result = executeSelectQuery(strSQL, ref dtbLenCoeff);
                }

                if (result > 0)
                {
                    adbNumLength[1] = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtbLenCoeff.Rows[0]["PLength"].ToString());
                    NumCoeff[1]     = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtbLenCoeff.Rows[0]["PCoeff"].ToString());
                }
                else
                {
                    // A length above the longest zero-height row has no upper point and ends here
                    // with false.
                    return false;
                }

                //データテーブルのリリース
                releaseDataTable(ref dtbLenCoeff);

                //上記で取得した配管長と配管長係数から近似値を求める
                if (blnRet == true)
                {
                    //配管長係数の計算                    
                    PCoeff = Module.ClsSTC_GLB.STC_GLB.LineApproximation(adbNumLength[0], adbNumLength[1],
                                                                                 NumCoeff[0], NumCoeff[1], pd_Length);
                }
            }
            catch (Exception e)
            {
                SubMessageOut(1, "Get_HeatingPipeLengthCoeff_Minus: " + e.Message.ToString());
                blnRet = false;
            }
            return (blnRet);
        }

        /// <summary>
        //------------------------------------------------------
        //機　能：分岐管圧損変化率の取得
        //------------------------
        //返　値：実行結果

        //引　数：HC_Kind       ： 冷暖区分
        //　　　　ps_INDR_Model ： 室内ユニット機種
        //　　　　pd_Length     ： 配管長
        //　　　　PCoeff        ： 分岐管圧損変化率
        //------------------------------------------------------
        /// </summary>
        public bool Get_BrnchPPLengthCoeff(string HC_Kind, string ps_INDR_ModelCD, double pd_Length, out double PCoeff)
        {
            // Interpolates the ChngRate of one indoor model and kind at pd_Length from the nearest
            // PipeLength rows below and above; there is no series or outdoor-type filter and no
            // fallback query.
            bool blnRet = true;

            DataTable dtbLenCoeff = null;

            string strSQL = "";

            double[] adbNumLength = { 0, 0 };
            double[] NumCoeff     = { 0, 0 };
                
            PCoeff = 1.0;

            try
            {
                //指定配管長以下の最大値を取得
                strSQL = " SELECT * FROM M_BrcPPChange_FM WHERE INDR_ModelCD = {0} And HC_Kind = {1} And PipeLength <= {2} Order By PipeLength desc";

                // ps_INDR_ModelCD is written into the SQL as given, without StringAdd, so the
                // caller must pass it in the form the query compares against; HC_Kind and the
                // length are prepared as in the other lookups.
                strSQL = string.Format(strSQL, ps_INDR_ModelCD, StringAdd(HC_Kind), Module.Utils.ConvertDecimalSeparator(pd_Length));

                // The row count from executeSelectQuery decides the branch directly; zero rows
                // means pd_Length is below the shortest stored length for this model and kind, and
                // the method returns false with PCoeff 1.0.
                if (executeSelectQuery(strSQL, ref dtbLenCoeff) > 0)
                {
                    adbNumLength[0] = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtbLenCoeff.Rows[0]["PipeLength"].ToString());
                    NumCoeff[0]     = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtbLenCoeff.Rows[0]["ChngRate"].ToString());
                }
                else
                {
                    return false;
                }

                //指定配管長以上の最小値を取得
                strSQL = " SELECT * FROM M_BrcPPChange_FM WHERE INDR_ModelCD = {0} And HC_Kind = {1} And PipeLength >= {2} Order By PipeLength";

                strSQL = string.Format(strSQL, ps_INDR_ModelCD, StringAdd(HC_Kind), Module.Utils.ConvertDecimalSeparator(pd_Length));

                // Example: stored lengths 20 and 30 with pd_Length 25 give points 20 and 30;
                // pd_Length 35 finds nothing in this query and returns false.
                if (executeSelectQuery(strSQL, ref dtbLenCoeff) > 0)
                {
                    adbNumLength[1] = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtbLenCoeff.Rows[0]["PipeLength"].ToString());
                    NumCoeff[1]     = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtbLenCoeff.Rows[0]["ChngRate"].ToString());
                }
                else
                {
                    return false;
                }  

                //データテーブルのリリース
                releaseDataTable(ref dtbLenCoeff);

                //上記で取得した配管長と配管長係数から近似値を求める
                if (blnRet == true)
                {
                    //配管長係数の計算                    
                    PCoeff = Module.ClsSTC_GLB.STC_GLB.LineApproximation(adbNumLength[0], adbNumLength[1],
                                                                                 NumCoeff[0], NumCoeff[1], pd_Length);
                    
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and become false; PCoeff keeps its starting 1.0 because it
                // is assigned only after both points are read.
                SubMessageOut(1, "Get_BrnchPPLengthCoeff: " + e.Message.ToString());
                blnRet = false;
            }
            return (blnRet);
        }

        /// <summary>
        //------------------------------------------------------
        //機　能：摩擦圧損変化率の取得
        //------------------------
        //返　値：実行結果

        //引　数：HC_Kind       ： 冷暖区分
        //　　　　pd_Length     ： 配管長
        //　　　　PCoeff        ： 摩擦圧損変化率
        //------------------------------------------------------
        /// </summary>
        public bool Get_MainPPLengthCoeff( string HC_Kind, double pd_Length, out double PCoeff)
        {
            // Same two-point length interpolation of ChngRate as the branch-pipe lookup, but from
            // M_MPPChange_FM keyed only by HC_Kind, so the result does not depend on any model.
            bool blnRet = true;

            DataTable dtbLenCoeff = null;

            string strSQL = "";

            double[] adbNumLength = { 0, 0 };
            double[] NumCoeff     = { 0, 0 };
                
            PCoeff = 1.0;

            try
            {
                //指定配管長以下の最大値を取得
                strSQL = " SELECT * FROM M_MPPChange_FM WHERE HC_Kind = {0} And PipeLength <= {1} Order By PipeLength desc";

                // Only the kind and the length enter the query; with no rows at or below the
                // length, or none at or above it, false is returned and PCoeff remains 1.0.
                strSQL = string.Format(strSQL, StringAdd(HC_Kind), Module.Utils.ConvertDecimalSeparator(pd_Length));

                if (executeSelectQuery(strSQL, ref dtbLenCoeff) > 0)
                {
                    adbNumLength[0] = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtbLenCoeff.Rows[0]["PipeLength"].ToString());
                    NumCoeff[0]     = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtbLenCoeff.Rows[0]["ChngRate"].ToString());
                }
                else
                {
                    return false;
                }

                //指定配管長以上の最小値を取得
                strSQL = " SELECT * FROM M_MPPChange_FM WHERE HC_Kind = {0} And PipeLength >= {1} Order By PipeLength";

                strSQL = string.Format(strSQL, StringAdd(HC_Kind), Module.Utils.ConvertDecimalSeparator(pd_Length));

                if (executeSelectQuery(strSQL, ref dtbLenCoeff) > 0)
                {
                    adbNumLength[1] = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtbLenCoeff.Rows[0]["PipeLength"].ToString());
                    NumCoeff[1]     = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtbLenCoeff.Rows[0]["ChngRate"].ToString());
                }
                else
                {
                    return false;
                }

                //データテーブルのリリース
                releaseDataTable(ref dtbLenCoeff);

                //上記で取得した配管長と配管長係数から近似値を求める
                if (blnRet == true)
                {
                    //配管長係数の計算                    
                    PCoeff = Module.ClsSTC_GLB.STC_GLB.LineApproximation(adbNumLength[0], adbNumLength[1],
                                                                                 NumCoeff[0], NumCoeff[1], pd_Length);
                   
                }
            }
            catch (Exception e)
            {
                SubMessageOut(1, "Get_MainPPLengthCoeff: " + e.Message.ToString());
                blnRet = false;
            }
            return (blnRet);
        }

        /// <summary>
        ///標準乾球・湿球温度を取得
        /// </summary>
        /// <returns>標準湿球温度</returns>
        public double Get_DBTempDafaultWBT(string ps_HC_Kind, double pd_DBT)
        {
            // Returns the WBTemp interpolated at pd_DBT from M_Dry_WetTemp rows of the current
            // Module.Utils._Series; the two failure values let callers tell a missing bracket
            // (-9999) from an exception (-999), while 0.0 is only the starting value.
            double NumRet = 0.0;

            DataTable dt = null;

            string strSQL = "";
            // Kept unformatted so the same template can be filled a second time with the fallback
            // series.
            string strSQL_Org = "";
            
            double[] adbNumWBT = { 0, 0 };
            double[] adbNumDBT = { 0, 0 };

            try
            {
                //指定乾球温度以下の最大値を取得
                strSQL_Org = " SELECT HC_Kind, DBTemp, WBTemp FROM M_Dry_WetTemp WHERE HC_Kind = {0} And DBTemp <= {1} And Series = {2} Order By DBTemp desc";

                // Row 0 is the highest DBTemp at or below pd_DBT. Example: DBTemp rows 20, 25 and
                // 30 with pd_DBT 27 give 25 here and 30 in the second lookup.
                strSQL = string.Format(strSQL_Org, StringAdd(ps_HC_Kind), Module.Utils.ConvertDecimalSeparator(pd_DBT), StringAdd(Module.Utils._Series));

                if (executeSelectQuery(strSQL, ref dt) > 0)
                {
                    adbNumWBT[0] = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["WBTemp"].ToString());
                    adbNumDBT[0] = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["DBTemp"].ToString());
                }
                else
                {
                    // When the current series has no row on this side, the same query is tried
                    // with series V2; each side falls back on its own, so the two points may come
                    // from different series.
                    strSQL = string.Format(strSQL_Org, StringAdd(ps_HC_Kind), Module.Utils.ConvertDecimalSeparator(pd_DBT), StringAdd("V2"));
                    if (executeSelectQuery(strSQL, ref dt) > 0)
                    {
                        adbNumWBT[0] = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["WBTemp"].ToString());
                        adbNumDBT[0] = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["DBTemp"].ToString());
                    }
                    else
                    {
                        // Neither series has a DBTemp at or below pd_DBT, so -9999 is returned
                        // without interpolating.
                        return (-9999);
                    }
                }

                //指定乾球温度以上の最小値を取得
                 strSQL_Org = " SELECT HC_Kind, DBTemp, WBTemp FROM M_Dry_WetTemp WHERE HC_Kind = {0} And DBTemp >= {1} And Series = {2} Order By DBTemp";

                // Second side: lowest DBTemp at or above pd_DBT, with the same V2 retry when the
                // current series has none.
                strSQL = string.Format(strSQL_Org, StringAdd(ps_HC_Kind), Module.Utils.ConvertDecimalSeparator(pd_DBT), StringAdd(Module.Utils._Series));

                if (executeSelectQuery(strSQL, ref dt) > 0)
                {
                    adbNumWBT[1] = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["WBTemp"].ToString());
                    adbNumDBT[1] = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["DBTemp"].ToString());
                }
                else
                {
                    strSQL = string.Format(strSQL_Org, StringAdd(ps_HC_Kind), Module.Utils.ConvertDecimalSeparator(pd_DBT), StringAdd("V2"));
                    if (executeSelectQuery(strSQL, ref dt) > 0)
                    {
                        adbNumWBT[1] = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["WBTemp"].ToString());
                        adbNumDBT[1] = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["DBTemp"].ToString());
                    }
                    else
                    {
                        return (-9999);
                    }
                }

                //データテーブルのリリース
                releaseDataTable(ref dt);

                //近似値を求める
                NumRet = Module.ClsSTC_GLB.STC_GLB.LineApproximation(adbNumDBT[0], adbNumDBT[1], adbNumWBT[0], adbNumWBT[1], pd_DBT);

            }
            catch (Exception e)
            {
                // Errors are logged under the text Get_DBTempDafaultHumidity, which is the name to
                // search for in the messages; -999 marks the exception.
                SubMessageOut(1, "Get_DBTempDafaultHumidity: " + e.Message.ToString());
                NumRet = -999;
            }

            return NumRet;
        }

        /// <summary>
        ///標準乾球・湿球温度を取得
        /// </summary>
        /// <returns>標準乾球温度</returns>
        public double Get_WBTempDafaultDBT( string ps_HC_Kind, double pd_WBT)
        {
            // Inverse of the lookup above: the input is a WBTemp and the result is the DBTemp
            // interpolated along wet-bulb values, from the current series only, with no V2
            // fallback.
            double NumRet = 0.0;

            DataTable dt = null;

            string strSQL = "";
            string strSQL_Org = "";

            double[] adbNumWBT = { 0, 0 };
            double[] adbNumDBT = { 0, 0 };

            try
            {
                //指定湿球温度以下の最大値を取得
                strSQL_Org = " SELECT HC_Kind, DBTemp, WBTemp FROM M_Dry_WetTemp WHERE HC_Kind = {0} And WBTemp <= {1} And Series = {2} Order By DBTemp desc";
                // The filter is on WBTemp but the sort is DBTemp descending, so row 0 is the row
                // with the highest DBTemp among those whose WBTemp is at or below pd_WBT.
                strSQL = string.Format(strSQL_Org, StringAdd(ps_HC_Kind), Module.Utils.ConvertDecimalSeparator(pd_WBT), StringAdd(Module.Utils._Series));

                if (executeSelectQuery(strSQL, ref dt) > 0)
                {
                    adbNumWBT[0] = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["WBTemp"].ToString());
                    adbNumDBT[0] = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["DBTemp"].ToString());
                }
                else
                {
                    // No wet-bulb row at or below pd_WBT for this series, so -9999 is returned at
                    // once.
                    return (-9999);
                }

                //指定湿球温度以上の最小値を取得
                strSQL_Org = " SELECT HC_Kind, DBTemp, WBTemp FROM M_Dry_WetTemp WHERE HC_Kind = {0} And WBTemp >= {1} And Series = {2} Order By DBTemp";
                // Likewise, row 0 here is the row with the lowest DBTemp among those whose WBTemp
                // is at or above pd_WBT.
                strSQL = string.Format(strSQL_Org, StringAdd(ps_HC_Kind), Module.Utils.ConvertDecimalSeparator(pd_WBT), StringAdd(Module.Utils._Series));

                if (executeSelectQuery(strSQL, ref dt) > 0)
                {
                    adbNumWBT[1] = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["WBTemp"].ToString());
                    adbNumDBT[1] = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["DBTemp"].ToString());
                }
                else
                {
                    return (-9999);
                }

                //データテーブルのリリース
                releaseDataTable(ref dt);

                //近似値を求める
                NumRet = Module.ClsSTC_GLB.STC_GLB.LineApproximation(adbNumWBT[0], adbNumWBT[1], adbNumDBT[0], adbNumDBT[1], pd_WBT);

            }
            catch (Exception e)
            {
                SubMessageOut(1, "Get_WBTempDafaultDBT: " + e.Message.ToString());
                NumRet = -999;
            }

            return NumRet;
        }

        /// <summary>
        ///除霜補正係数を取得
        /// </summary>
        /// <returns>除霜補正係数</returns>
        public double Get_Defrosting_Coefficient_WBT( string ps_Series, double pd_WBT)
        {
            // Interpolates Defrost_Coeff at pd_WBT from heating rows ('H') of M_Dry_WetTemp for
            // the series passed in rather than the global one; no fallback series is tried, and
            // the returns follow the same -9999 and -999 convention.
            double NumRet = 0.0;

            DataTable dt = null;

            string strSQL = "";

            double[] adbNumWBT = { 0, 0 };
            double[] NumDefCoeff  = { 0, 0 };

            try
            {
                //指定湿球温度以下の最大値を取得
                strSQL = " SELECT  WBTemp, Defrost_Coeff FROM M_Dry_WetTemp WHERE HC_Kind = 'H' And WBTemp <= {0} And Series = {1} Order By DBTemp desc";

                // Only the wet-bulb value and series are parameters; HC_Kind is fixed in the SQL
                // text.
                strSQL = string.Format(strSQL, Module.Utils.ConvertDecimalSeparator(pd_WBT), StringAdd(ps_Series));

                // As in the wet-bulb lookup above, rows are filtered on WBTemp but sorted by
                // DBTemp, so row 0 is the matching row with the highest DBTemp.
                if (executeSelectQuery(strSQL, ref dt) > 0)
                {
                    adbNumWBT[0] = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["WBTemp"].ToString());
                    NumDefCoeff[0]  = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Defrost_Coeff"].ToString());
                }
                else
                {
                    return (-9999);
                }

                //指定湿球温度以上の最小値を取得                
                strSQL = " SELECT  WBTemp, Defrost_Coeff FROM M_Dry_WetTemp WHERE HC_Kind = 'H' And WBTemp >= {0} And Series = {1} Order By DBTemp";

                strSQL = string.Format(strSQL, Module.Utils.ConvertDecimalSeparator(pd_WBT), StringAdd(ps_Series));

                if (executeSelectQuery(strSQL, ref dt) > 0)
                {
                    adbNumWBT[1] = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["WBTemp"].ToString());
                    NumDefCoeff[1]  = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Defrost_Coeff"].ToString());
                }
                else
                {
                    return (-9999);
                }

                //データテーブルのリリース
                releaseDataTable(ref dt);

                //近似値を求める
                NumRet = Module.ClsSTC_GLB.STC_GLB.LineApproximation(adbNumWBT[0], adbNumWBT[1], NumDefCoeff[0], NumDefCoeff[1], pd_WBT);

            }
            catch (Exception e)
            {
                SubMessageOut(1, "Get_Defrosting_Coefficient_WBT: " + e.Message.ToString());
                NumRet = -999;
            }

            return NumRet;
        }
        
        /// <summary>
        ///除霜補正係数を取得
        /// </summary>
        /// <returns>大容量除霜補正係数</returns>
        public double Get_M_Defrosting_Coefficient(string ps_Series, int pi_OutDR_Type, double pd_WBT)
        {
            // Defrost coefficient for one series and outdoor type from M_Defrosting_Coefficient,
            // sorted on WBTemp itself, so row 0 is the nearest wet-bulb point on each side; each
            // side retries with OutDR_Type 0 when the given type has none.
            double NumRet = 0.0;

            DataTable dt = null;

            string strSQL = "";

            double[] adbNumWBT = { 0, 0 };
            double[] NumDefCoeff = { 0, 0 };

            try
            {
                //指定湿球温度以下の最大値を取得               
                strSQL = " SELECT  WBTemp, Defrost_Coeff FROM M_Defrosting_Coefficient WHERE HC_Kind = 'H' And WBTemp <= {0} And Series = {1} And OutDR_Type = {2} Order By WBTemp desc";

                // Example: WBTemp rows -7, -2 and 2 with pd_WBT 0 give -2 from this query and 2
                // from the at-or-above query.
                strSQL = string.Format(strSQL, Module.Utils.ConvertDecimalSeparator(pd_WBT), StringAdd(ps_Series), pi_OutDR_Type);

                int result = executeSelectQuery(strSQL, ref dt);

                // Fallback to OutDR_Type 0 for the lower point only.
                if (result == 0)
                {
                    strSQL = " SELECT  WBTemp, Defrost_Coeff FROM M_Defrosting_Coefficient WHERE HC_Kind = 'H' And WBTemp <= {0} And Series = {1} And OutDR_Type = {2} Order By WBTemp desc";

                    strSQL = string.Format(strSQL, Module.Utils.ConvertDecimalSeparator(pd_WBT), StringAdd(ps_Series), 0);

                    result = executeSelectQuery(strSQL, ref dt);
                }

                if (result > 0)
                {
                    adbNumWBT[0] =Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["WBTemp"].ToString());
                    NumDefCoeff[0] = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Defrost_Coeff"].ToString());
                }
                else
                {
                    // No point at or below pd_WBT in either the given type or type 0, so -9999 is
                    // returned.
                    return (-9999);
                }

                //指定湿球温度以上の最小値を取得
                strSQL = " SELECT  WBTemp, Defrost_Coeff FROM M_Defrosting_Coefficient WHERE HC_Kind = 'H' And WBTemp >= {0} And Series = {1} And OutDR_Type = {2} Order By WBTemp";

                strSQL = string.Format(strSQL, Module.Utils.ConvertDecimalSeparator(pd_WBT), StringAdd(ps_Series), pi_OutDR_Type);

                result = executeSelectQuery(strSQL, ref dt);

                // Same per-side fallback to OutDR_Type 0 for the upper point.
                if (result == 0)
                {
                    strSQL = " SELECT  WBTemp, Defrost_Coeff FROM M_Defrosting_Coefficient WHERE HC_Kind = 'H' And WBTemp >= {0} And Series = {1} And OutDR_Type = {2} Order By WBTemp";

                    strSQL = string.Format(strSQL, Module.Utils.ConvertDecimalSeparator(pd_WBT), StringAdd(ps_Series), 0);

                    result = executeSelectQuery(strSQL, ref dt);
                }

                if (result > 0)
                {
                    adbNumWBT[1] =Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["WBTemp"].ToString());
                    NumDefCoeff[1] = Module.ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Defrost_Coeff"].ToString());
                }
                else
                {
                    // No point at or above pd_WBT in either type; a wet-bulb value above the
                    // highest stored one always ends here.
                    return (-9999);
                }

                //データテーブルのリリース
                releaseDataTable(ref dt);

                //近似値を求める
                NumRet = Module.ClsSTC_GLB.STC_GLB.LineApproximation(adbNumWBT[0], adbNumWBT[1], NumDefCoeff[0], NumDefCoeff[1], pd_WBT);

            }
            catch (Exception e)
            {
                // Exceptions are logged and mapped to -999, distinct from the -9999 returned for a
                // missing row.
                SubMessageOut(1, "Get_M_Defrosting_Coefficient: " + e.Message.ToString());
                NumRet = -999;
            }

            return NumRet;
        }
    }
}
