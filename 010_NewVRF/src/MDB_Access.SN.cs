/*
 * Looks up engineering tables whose names end in _SN and turns their rows into a pipe-length
 * coefficient, an additional refrigerant amount, cooling and heating capacities, option checks and
 * DataTables for part of the MDB_Access class. Most methods fill a SQL template with
 * string.Format, run it through executeSelectQuery, whose return value is read as the row count,
 * and then either copy the whole result or read only its first row. The calculation methods fetch
 * the stored rows that bracket each input on every axis and pass them to LineApproximation, one
 * axis at a time. Each method catches its own exceptions, logs them through SubMessageOut with a
 * method label, and answers with null, false or a negative value instead of throwing.
 */
using System;
using System.Data;
using ClosedXML.Excel;

namespace NewVRF
{
    public partial class MDB_Access
    {
        #region "Calc_Formula"
        /// <summary>
        /// 配管長補正係数を求める
        /// </summary>
        /// <param name="ps_Series">[IN]機種区分ＮＯ</param>
        /// <param name="ps_OutDR_Model">[IN]室外機機種</param>
        /// <param name="ps_HC_Kind">[IN]冷房／暖房区分（空白の場合は冷暖房同タイプ）</param>
        /// <param name="pd_Height">[IN]配管高さ差</param>
        /// <param name="pd_Length">[IN]配管長さ</param>
        /// <param name="PCoeff">[OUT]配管長補正係数</param>
        public Boolean Get_PLengthCoeff_SN(string ps_Series, string ps_OutDR_Model, string ps_HC_Kind, double pd_Height, double pd_Length, out double PCoeff)
        {
            // Result stays true unless the catch block runs; each lookup that finds no row returns
            // false directly instead of setting it.
            Boolean Result = true;
            DataTable dt = null;
            string msSQL = "";
            // Coeff, PHeight and PLength share indexes: 0 and 1 are the two rows at the lower
            // height that bracket the length, and 2 and 3 are the two rows at the upper height.
            double[] Coeff = new double[4];
            double[] PHeight = new double[4];      // 配管高さ差
            double[] PLength = new double[4];      // 配管長さ

            // PCoeff is set to the neutral 1.0 before any query, so every path that returns false,
            // including the catch, leaves the caller with 1.0.
            PCoeff = 1.0;

            try
            {
                // First corner: the two descending sorts make the first row the greatest stored
                // height at or below pd_Height and, at that height, the greatest length at or
                // below pd_Length.
                msSQL = " SELECT PHeight, PLength, PCoeff" +
                        " FROM M_PLengthCoeff_SN" +
                        " WHERE HC_Kind = {4}" +
                        " And PHeight <= {0}" +
                        " And PLength <= {1} And Series = {2} And OutDR_Model = {3}" +
                        " Order By PHeight desc, PLength desc";
                // Height and length pass through Utils.ConvertDecimalSeparator before going into
                // the SQL text, Series and HC_Kind pass through StringAdd, and the outdoor model
                // is inserted as it stands.
                msSQL = string.Format(msSQL, new object[] { Utils.ConvertDecimalSeparator(pd_Height), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), ps_OutDR_Model, StringAdd(ps_HC_Kind) });
                int res = executeSelectQuery(msSQL, ref dt);
                // When the given outdoor model has no matching row, the same query is repeated
                // with OutDR_Model = 0, so rows stored under model 0 serve any model without rows
                // of its own; each of the four lookups follows this pattern.
                if (res == 0)
                {
                    msSQL = " SELECT PHeight, PLength, PCoeff" +
                            " FROM M_PLengthCoeff_SN" +
                            " WHERE HC_Kind = {4}" +
                            " And PHeight <= {0}" +
                            " And PLength <= {1} And Series = {2} And OutDR_Model = {3}" +
                            " Order By PHeight desc, PLength desc";
                    msSQL = string.Format(msSQL, new object[] { Utils.ConvertDecimalSeparator(pd_Height), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0, StringAdd(ps_HC_Kind) });
                    res = executeSelectQuery(msSQL, ref dt);
                }

                // Only row 0 is read; the ORDER BY of the query that ran is what makes it the
                // closest bracketing row.
                if (res > 0)
                {
                    PHeight[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["PHeight"].ToString());
                    PLength[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["PLength"].ToString());
                    Coeff[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["PCoeff"].ToString());
                }
                else
                {
                    // 対象外
                    return false;
                }

                // Second corner: at exactly the height found above, the shortest stored length at
                // or above pd_Length. Example: with heights 0 and 10 each stored at lengths 10 and
                // 20, pd_Height 5 and pd_Length 15 give corners (0,10), (0,20), (10,10) and
                // (10,20).
                msSQL = " SELECT PHeight, PLength, PCoeff" +
                        " FROM M_PLengthCoeff_SN" +
                        " WHERE HC_Kind = {4}" +
                        " And PHeight = {0}" +
                        " And PLength >= {1} And Series = {2} And OutDR_Model = {3}" +
                        " Order By PLength";
                // PHeight[0] from the first corner is used as the height here, so the second
                // corner always lies on the same height row as the first.
                msSQL = string.Format(msSQL, new object[] { Utils.ConvertDecimalSeparator(PHeight[0]), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), ps_OutDR_Model, StringAdd(ps_HC_Kind) });
                res = executeSelectQuery(msSQL, ref dt);
                if (res == 0)
                {
                    msSQL = " SELECT PHeight, PLength, PCoeff" +
                            " FROM M_PLengthCoeff_SN" +
                            " WHERE HC_Kind = {4}" +
                            " And PHeight = {0}" +
                            " And PLength >= {1} And Series = {2} And OutDR_Model = {3}" +
                            " Order By PLength";
                    msSQL = string.Format(msSQL, new object[] { Utils.ConvertDecimalSeparator(PHeight[0]), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0, StringAdd(ps_HC_Kind) });
                    res = executeSelectQuery(msSQL, ref dt);
                }
                // If neither the model-specific nor the model-0 query returns a row, the length is
                // beyond the stored range at that height and the method returns false.
                if (res > 0)
                {
                    PHeight[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["PHeight"].ToString());
                    PLength[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["PLength"].ToString());
                    Coeff[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["PCoeff"].ToString());
                }
                else
                {
                    // 対象外
                    return false;
                }

                // Third corner: the ascending height sort picks the smallest stored height at or
                // above pd_Height, and the descending length sort the greatest length at or below
                // pd_Length on it. If pd_Height equals a stored height, this and the first lookup
                // land on the same height.
                msSQL = " SELECT PHeight, PLength, PCoeff" +
                        " FROM M_PLengthCoeff_SN" +
                        " WHERE HC_Kind = {4}" +
                        " And PHeight >= {0}" +
                        " And PLength <= {1} And Series = {2} And OutDR_Model = {3}" +
                        " Order By PHeight, PLength desc";
                msSQL = string.Format(msSQL, new object[] { Utils.ConvertDecimalSeparator(pd_Height), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), ps_OutDR_Model, StringAdd(ps_HC_Kind) });
                res = executeSelectQuery(msSQL, ref dt);
                if (res == 0)
                {
                    msSQL = " SELECT PHeight, PLength, PCoeff" +
                            " FROM M_PLengthCoeff_SN" +
                            " WHERE HC_Kind = {4}" +
                            " And PHeight >= {0}" +
                            " And PLength <= {1} And Series = {2} And OutDR_Model = {3}" +
                            " Order By PHeight, PLength desc";
                    msSQL = string.Format(msSQL, new object[] { Utils.ConvertDecimalSeparator(pd_Height), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0, StringAdd(ps_HC_Kind) });
                    res = executeSelectQuery(msSQL, ref dt);
                }
                if (res > 0)
                {
                    PHeight[2] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["PHeight"].ToString());
                    PLength[2] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["PLength"].ToString());
                    Coeff[2] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["PCoeff"].ToString());
                }
                else
                {
                    // 対象外
                    return false;
                }

                // Fourth corner: at the height found by the third lookup, the shortest stored
                // length at or above pd_Length.
                msSQL = " SELECT PHeight, PLength, PCoeff" +
                        " FROM M_PLengthCoeff_SN" +
                        " WHERE HC_Kind = {4}" +
                        " And PHeight = {0}" +
                        " And PLength >= {1} And Series = {2} And OutDR_Model = {3}" +
                        " Order By PLength";
                // PHeight[2] keeps the fourth corner on the upper height row chosen by the third
                // lookup.
                msSQL = string.Format(msSQL, new object[] { Utils.ConvertDecimalSeparator(PHeight[2]), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), ps_OutDR_Model, StringAdd(ps_HC_Kind) });
                res = executeSelectQuery(msSQL, ref dt);
                if (res == 0)
                {
                    msSQL = " SELECT PHeight, PLength, PCoeff" +
                            " FROM M_PLengthCoeff_SN" +
                            " WHERE HC_Kind = {4}" +
                            " And PHeight = {0}" +
                            " And PLength >= {1} And Series = {2} And OutDR_Model = {3}" +
                            " Order By PLength";
                    msSQL = string.Format(msSQL, new object[] { Utils.ConvertDecimalSeparator(PHeight[2]), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0, StringAdd(ps_HC_Kind) });
                    res = executeSelectQuery(msSQL, ref dt);
                }
                if (res > 0)
                {
                    PHeight[3] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["PHeight"].ToString());
                    PLength[3] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["PLength"].ToString());
                    Coeff[3] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["PCoeff"].ToString());
                }
                else
                {
                    // 対象外
                    return false;
                }

                releaseDataTable(ref dt);

                if (Result == true)
                {
                    // 高さ補正係数を求める
                    double Coeff1 = ClsSTC_GLB.STC_GLB.LineApproximation(PLength[0], PLength[1], Coeff[0], Coeff[1], pd_Length);
                    double Coeff2 = ClsSTC_GLB.STC_GLB.LineApproximation(PLength[2], PLength[3], Coeff[2], Coeff[3], pd_Length);
                    // Coeff1 and Coeff2 are the values at pd_Length along the lower and upper
                    // height rows; this call combines them along the height axis between
                    // PHeight[0] and PHeight[2]. When an input equals a stored value, both of its
                    // bracketing lookups return the same row, so LineApproximation receives two
                    // equal x values.
                    PCoeff = ClsSTC_GLB.STC_GLB.LineApproximation(PHeight[0], PHeight[2], Coeff1, Coeff2, pd_Height);
                }
            }
            catch (Exception ex)
            {
                // The message is logged with the method label and the method returns false with
                // PCoeff still at 1.0.
                SubMessageOut(1, "Get_PLengthCoeff_SN: " + ex.Message.ToString());
                Result = false;
            }

            return Result;
        }

        /// <summary>
        /// 室内機の機種を抽出する（インジケーターの仕様順）
        /// </summary>
        /// <param name="ps_Series">[IN]機種区分ＮＯ</param>
        /// <param name="ps_OutDR_Type">[IN]室外機タイプ</param>
        /// <param name="ps_Refg_Kind">[IN]冷媒</param>
        /// <param name="pi_INDR_Type">[IN]室内機タイプ</param>
        /// <returns>DataTable</returns>
        public DataTable Get_IndoorSpecInfoOrderBy_SN(string ps_Series, string ps_Refg_Kind, string ps_OutDR_Type, int pi_INDR_Type)
        {
            // dtconn receives the query result and dt the copy that is returned; if anything
            // throws before the copy is made, the caller receives null.
            DataTable dtconn = null;
            DataTable dt = null;
            string msSQL = "";
            try
            {
                // Joins the selection list to M_Indoor for the unit data and to M_IndrType on both
                // type and series, keeps only units whose M_Indoor and M_IndrType rows have
                // Discon_Flg 0 or null, and sorts by Select_Order so the rows come back in list
                // order.
                msSQL = " SELECT M_Indr_Select_SN.Select_Order, M_Indoor.*" +
                        " FROM (M_Indr_Select_SN INNER JOIN M_Indoor ON M_Indr_Select_SN.INDR_Model = M_Indoor.INDR_Model)" +
                        " INNER JOIN M_IndrType ON (M_Indr_Select_SN.INDR_Type = M_IndrType.INDR_Type) AND (M_Indr_Select_SN.Series = M_IndrType.Series)" +
                        " WHERE M_Indr_Select_SN.Series = {0} AND M_Indr_Select_SN.Refg_Kind = {1} AND M_Indr_Select_SN.OutDR_Type = {2} AND M_Indr_Select_SN.INDR_Type = {3}" +
                        " AND (M_Indoor.Discon_Flg = 0 Or M_Indoor.Discon_Flg Is Null) AND (M_IndrType.Discon_Flg = 0 Or M_IndrType.Discon_Flg Is Null) ORDER BY M_Indr_Select_SN.Select_Order";
                // Series and refrigerant go through StringAdd; the outdoor type string and the
                // indoor type number are inserted as they stand.
                msSQL = string.Format(msSQL, new object[] { StringAdd(ps_Series), StringAdd(ps_Refg_Kind), ps_OutDR_Type, pi_INDR_Type });

                executeSelectQuery(msSQL, ref dtconn);
                // The caller gets this copy, a separate DataTable holding the same rows, while
                // dtconn itself is handed to releaseDataTable.
                dt = dtconn.Copy();

                releaseDataTable(ref dtconn);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_IndoorSpecInfoOrderBy_SN: " + ex.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// 接続室外ユニット抽出
        /// </summary>
        /// <param name="ps_Series">[IN]機種区分ＮＯ</param>
        /// <param name="ps_INDR_Model">[IN]室内ユニットモデル</param>
        /// <returns>DataTable</returns>
        public DataTable Get_OutDRModel_SN(string ps_Series, string ps_INDR_Model)
        {
            DataTable dtconn = null;
            DataTable dt = null;
            string msSQL = "";
            try
            {
                // Returns every M_Indr_Connect_SN column for the series and indoor model, sorted
                // by Select_Order; unlike the indoor selection query, no Discon_Flg filter
                // applies.
                msSQL = " SELECT * FROM M_Indr_Connect_SN WHERE Series = {0} AND INDR_Model = {1} ORDER BY Select_Order";
                msSQL = string.Format(msSQL, new object[] { StringAdd(ps_Series), ps_INDR_Model });

                executeSelectQuery(msSQL, ref dtconn);
                // Same copy-and-release pattern as above; a thrown exception leaves dt null for
                // the caller.
                dt = dtconn.Copy();

                releaseDataTable(ref dtconn);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_OutDRModel_SN: " + ex.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// The shape of the result depends on ps_OutDR_Model: an empty string yields the M_Outdoor
        /// columns of every outdoor unit listed for the indoor model, while any other value yields
        /// the M_Indr_Connect_SN rows for that exact indoor and outdoor pair. Callers must read the
        /// columns that match the branch taken.
        /// </summary>
        public DataTable Get_Connect_OutDRInfo_SN(string ps_Series, string ps_INDR_Model, string ps_OutDR_Model)
        {
            DataTable dtconn = null;
            DataTable dt = null;
            string msSQL = "";
            try
            {
                if (ps_OutDR_Model == "")
                {
                    // The join on OutDR_Model swaps each connection row for its outdoor unit row;
                    // only M_Outdoor columns are selected and no ordering is applied.
                    msSQL = " SELECT M_Outdoor.* FROM M_Indr_Connect_SN INNER JOIN M_Outdoor ON M_Indr_Connect_SN.OutDR_Model = M_Outdoor.OutDR_Model WHERE M_Indr_Connect_SN.Series = {0} AND M_Indr_Connect_SN.INDR_Model = {1}";
                    msSQL = string.Format(msSQL, new object[] { StringAdd(ps_Series), ps_INDR_Model });
                }
                else
                {
                    // With a model given, the result is empty unless that indoor and outdoor pair
                    // is listed for the series.
                    msSQL = " SELECT * FROM M_Indr_Connect_SN WHERE Series = {0} AND INDR_Model = {1} AND OutDR_Model = {2}";
                    msSQL = string.Format(msSQL, new object[] { StringAdd(ps_Series), ps_INDR_Model, ps_OutDR_Model });
                }

                executeSelectQuery(msSQL, ref dtconn);
                dt = dtconn.Copy();

                releaseDataTable(ref dtconn);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_Connect_OutDRInfo_SN: " + ex.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// Lists every M_Indr_Connect_SN row for one outdoor model in a series, that is, all indoor
        /// models paired with it, with no ordering; on exception the caller receives null.
        /// </summary>
        public DataTable Get_Connect_OutDRInfo_SN(string ps_Series, string ps_OutDR_Model)
        {
            DataTable dtconn = null;
            DataTable dt = null;
            string msSQL = "";
            try
            {
                msSQL = " SELECT * FROM M_Indr_Connect_SN WHERE Series = {0} AND OutDR_Model = {1}";
                msSQL = string.Format(msSQL, new object[] { StringAdd(ps_Series), ps_OutDR_Model });

                executeSelectQuery(msSQL, ref dtconn);
                dt = dtconn.Copy();

                releaseDataTable(ref dtconn);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_Connect_OutDRInfo_SN: " + ex.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// オプションの項目を抽出する
        /// </summary>
        /// <param name="ps_Series">[IN]機種区分ＮＯ</param>
        /// <param name="ps_Refrigerant">[IN]冷媒種類</param>
        /// <param name="ps_OutDR_Type">[IN]室外機タイプ</param>
        /// <param name="ps_INDR_Type">[IN]室内機タイプ</param>
        /// <param name="pi_INDR_Model">[IN]室内機モデル</param>
        /// <returns>DataTable</returns>
        public DataTable Get_OptionDataTable_SN(string ps_Series, string ps_Refrigerant, string ps_OutDR_Type, string ps_INDR_Type, int pi_INDR_Model)
        {
            DataTable dtconn = null;
            DataTable dt = null;
            string msSQL = "";
            try
            {
                // Starts from the indoor selection list, joins option control rows on model and
                // series, then the option, its kind and the message text for that kind. The WHERE
                // clause is deliberately left open so one of the two endings below can close its
                // outer parenthesis.
                msSQL = "SELECT M_OptionKind.Optn_Kind,M_Language.Message FROM M_Indr_Select_SN INNER JOIN  " +
                        "(((M_OPtionCntrl INNER JOIN M_Option ON M_OPtionCntrl.Optn_ID = M_Option.Optn_ID) INNER JOIN M_OptionKind ON M_Option.Optn_Kind = M_OptionKind.Optn_Kind) " +
                        "INNER JOIN M_Language ON M_OptionKind.Msg_No = M_Language.Msg_No) ON (M_Indr_Select_SN.INDR_Model = M_OPtionCntrl.INDR_Model) AND " +
                        "(M_Indr_Select_SN.Series = M_OPtionCntrl.Series) WHERE (((M_Indr_Select_SN.Series) = {0}) AND ((M_Indr_Select_SN.Refg_Kind) = {1}) AND ((M_Indr_Select_SN.OutDR_Type) = {2})";
                // A non-zero pi_INDR_Model narrows the list to that one indoor model and
                // ps_INDR_Type is ignored; zero switches to filtering by ps_INDR_Type across all
                // models of that type.
                if (pi_INDR_Model != 0)
                {
                    // Optn_ID is in the GROUP BY but not selected, so each option ID gives one
                    // row; two IDs sharing a kind and message return two rows that look identical.
                    msSQL = msSQL + " AND ((M_Indr_Select_SN.INDR_Model) = {3})) GROUP BY M_OPtionCntrl.Optn_ID, M_OptionKind.Optn_Kind, M_Language.Message";
                    msSQL = string.Format(msSQL, new object[] { StringAdd(ps_Series), StringAdd(ps_Refrigerant), ps_OutDR_Type, pi_INDR_Model });
                }
                else
                {
                    msSQL = msSQL + " AND ((M_Indr_Select_SN.INDR_Type) = {3})) GROUP BY M_OPtionCntrl.Optn_ID, M_OptionKind.Optn_Kind, M_Language.Message";
                    msSQL = string.Format(msSQL, new object[] { StringAdd(ps_Series), StringAdd(ps_Refrigerant), ps_OutDR_Type, ps_INDR_Type });
                }

                executeSelectQuery(msSQL, ref dtconn);
                dt = dtconn.Copy();

                releaseDataTable(ref dtconn);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_OptionDataTable_SN: " + ex.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// オプションの項目を抽出する
        /// </summary>
        /// <param name="ps_Series">[IN]機種区分ＮＯ</param>
        /// <param name="ps_Refrigerant">[IN]冷媒種類</param>
        /// <param name="ps_OutDR_Type">[IN]室外機タイプ</param>
        /// <param name="ps_INDR_Type">[IN]室内機タイプ</param>
        /// <param name="pi_INDR_Model">[IN]室内機モデル</param>
        /// <param name="pi_Optn_Kind">[IN]オプションの種類</param>
        /// <returns>データがあるかを戻す</returns>
        public bool Is_ExistOptionDataTable_SN(string ps_Series, string ps_Refrigerant, string ps_OutDR_Type, string ps_INDR_Type, int pi_INDR_Model, int pi_Optn_Kind)
        {
            // Returns false unless the query reports at least one row; a caught exception is
            // logged and also yields false, so a missing option and a failed query look the same
            // to the caller.
            bool IsDataExist = false;
            DataTable dtconn = null;
            string msSQL = "";
            try
            {
                // Unlike Get_OptionDataTable_SN, this filter requires the indoor type and model
                // together, adds the option kind, and does not join the message tables.
                msSQL = "SELECT M_Option.Optn_Kind, M_OPtionCntrl.Optn_ID " +
                        "FROM M_Indr_Select_SN INNER JOIN (M_OPtionCntrl INNER JOIN M_Option ON M_OPtionCntrl.Optn_ID = M_Option.Optn_ID) ON (M_Indr_Select_SN.Series = M_OPtionCntrl.Series) " +
                        "AND (M_Indr_Select_SN.INDR_Model = M_OPtionCntrl.INDR_Model) WHERE (((M_Indr_Select_SN.Series) = {0}) AND ((M_Indr_Select_SN.Refg_Kind) = {1}) AND ((M_Indr_Select_SN.OutDR_Type) = {2}) " +
                        "AND ((M_Indr_Select_SN.INDR_Type) = {3}) AND ((M_Indr_Select_SN.INDR_Model) = {4}) AND ((M_Option.Optn_Kind) = {5}))";
                msSQL = string.Format(msSQL, new object[] { StringAdd(ps_Series), StringAdd(ps_Refrigerant), ps_OutDR_Type, ps_INDR_Type, pi_INDR_Model, pi_Optn_Kind });

                // Only the row count is used; the selected columns are never read.
                if (executeSelectQuery(msSQL, ref dtconn) > 0)
                {
                    IsDataExist = true;
                }
                releaseDataTable(ref dtconn);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Is_ExistOptionDataTable_SN: " + ex.Message.ToString());
            }
            return IsDataExist;
        }

        /// <summary>
        /// 室外機オプションにデータがあるか？（Ｎｏの処理もしています）
        /// </summary>
        /// <param name="ps_Series">[IN]機種区分ＮＯ</param>
        /// <param name="pi_Material_Kind">[IN]資材機種区分</param>
        /// <param name="pi_OutDR_Model">[IN]室外機モデル</param>
        /// <param name="ps_Optn_ID">[IN]オプション</param>
        /// <param name="pi_SubID">[IN]オプションサブId</param>
        /// <returns>存在の有無</returns>
        public bool Is_ExistOutdoorOption_SN(string ps_Series, int pi_Material_Kind, int pi_OutDR_Model, string ps_Optn_ID, int pi_SubID)
        {
            bool IsDataExist = false;
            DataTable dtconn = null;
            string msSQL = "";
            try
            {
                // Looks in M_OPtionCntrl_excIndr, matching pi_OutDR_Model against Model_No; all
                // five conditions must hold. ps_Optn_ID is inserted without StringAdd, unlike the
                // series.
                msSQL = "SELECT Optn_ID FROM M_OPtionCntrl_excIndr WHERE Material_Kind = {0} AND Series = {1} AND Model_No = {2} AND Optn_ID = {3} AND Sub_ID = {4}";
                msSQL = string.Format(msSQL, new object[] { pi_Material_Kind, StringAdd(ps_Series), pi_OutDR_Model, ps_Optn_ID, pi_SubID });

                if (executeSelectQuery(msSQL, ref dtconn) > 0)
                {
                    IsDataExist = true;
                }
                releaseDataTable(ref dtconn);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Is_ExistOutdoorOption_SN: " + ex.Message.ToString());
            }
            return IsDataExist;
        }

        /// <summary>
        /// 追加冷媒量計算
        /// </summary>
        /// <param name="ps_Series">[IN]機種区分ＮＯ</param>
        /// <param name="ps_OutDR_Model">[IN]室外機モデル</param>
        /// <param name="ps_Refrigerant">[IN]冷媒種類</param>
        /// <param name="p_Plength">[IN]配管延長</param>
        /// <param name="pi_xindex">[IN]ＸINDEX区分</param>
        /// <returns>追加量</returns>
        public double Calc_additionalRefrigerant_SN(string ps_Series, string ps_OutDR_Model, string ps_Refrigerant, double p_Plength, int pi_xindex)
        {
            // The method returns the interpolated amount on success, -9999.0 when either
            // bracketing row is missing, and -999.0 when an exception is caught, so the two
            // failure kinds can be told apart.
            double Result = 0.0;
            DataTable dt = null;
            string msSQL = "";
            // PL and RA pair by index: index 0 is the bracketing row at or below the input length,
            // index 1 the row at or above it.
            double[] PL = new double[2];    // 配管延長
            double[] RA = new double[2];    // 追加量

            try
            {
                // Lower bound: the greatest stored Plength at or below p_Plength for this series,
                // refrigerant, outdoor model and xindex. No OutDR_Model = 0 retry is tried here,
                // unlike the coefficient lookups.
                msSQL = " SELECT Refrg_Add, Plength" +
                        " FROM M_Refrigent_SN" +
                        " WHERE Series = {0} And Refg_Kind = {1} And OutDR_Model = {2} And Plength <= {3} And xindex = {4}" +
                        " Order By Plength desc";
                msSQL = string.Format(msSQL, new object[] { StringAdd(ps_Series), StringAdd(ps_Refrigerant), ps_OutDR_Model, Utils.ConvertDecimalSeparator(p_Plength), pi_xindex });

                if (executeSelectQuery(msSQL, ref dt) > 0)
                {
                    PL[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Plength"].ToString());
                    RA[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Refrg_Add"].ToString());
                }
                else
                {
                    // 対象外
                    return -9999.0;
                }

                // Upper bound: the smallest stored Plength at or above p_Plength. Example: with
                // stored lengths 10, 20 and 30, p_Plength 25 gives 20 and 30, p_Plength 20 gives
                // 20 for both, and 35 finds no upper row, so -9999.0 is returned.
                msSQL = " SELECT Refrg_Add, Plength" +
                        " FROM M_Refrigent_SN" +
                        " WHERE Series = {0} And Refg_Kind = {1} And OutDR_Model = {2} And Plength >= {3} And xindex = {4}" +
                        " Order By Plength";
                msSQL = string.Format(msSQL, new object[] { StringAdd(ps_Series), StringAdd(ps_Refrigerant), ps_OutDR_Model, Utils.ConvertDecimalSeparator(p_Plength), pi_xindex });

                if (executeSelectQuery(msSQL, ref dt) > 0)
                {
                    PL[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Plength"].ToString());
                    RA[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Refrg_Add"].ToString());
                }
                else
                {
                    // 対象外
                    return -9999.0;
                }

                releaseDataTable(ref dt);

                // The two bracketing lengths and their amounts are passed with p_Plength to
                // LineApproximation, and its result is returned unchanged.
                Result = ClsSTC_GLB.STC_GLB.LineApproximation(PL[0], PL[1], RA[0], RA[1], p_Plength);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Calc_additionalRefrigerant_SN: " + ex.Message.ToString());
                Result = -999.0;
            }

            return Result;

        }

        /// <summary>
        /// 分岐箇所毎の電源情報取得
        /// </summary>
        /// <param name="pi_Material_Kind">[IN]資材機種区分</param>
        /// <returns>DataTable</returns>
        public DataTable get_PowerLine_Units_SN(int pi_Material_Kind)
        {
            DataTable dtconn = null;
            DataTable dt = null;
            string msSQL = "";
            try
            {
                // Only 1 (outdoor) and 2 (indoor) build a query. Both alias their columns to the
                // same names, Series, Type_No, Model_No, Model_Name_F/G/X, Cable_Size, MCA, MFA,
                // PS and Discon_Flg, so callers can read either result the same way.
                switch (pi_Material_Kind)
                {
                    case 1:     /* 室外 */
                        // The bracketed subquery ending in "]." is the Access SQL form of a
                        // derived table; its GROUP BY reduces the connection list to distinct
                        // series, outdoor model and outdoor type combinations, each joined to
                        // M_Outdoor for its electrical data. Discontinued units are not filtered;
                        // Discon_Flg is returned instead.
                        msSQL = "SELECT disttbl.Series As Series, disttbl.OutDR_Type As Type_No, M_Outdoor.OutDR_Model As Model_No, M_Outdoor.OutDR_Name_F As Model_Name_F, M_Outdoor.OutDR_Name_G As Model_Name_G, M_Outdoor.OutDR_Name_X As Model_Name_X, M_Outdoor.Cable_Size As Cable_Size, M_Outdoor.MCA As MCA, M_Outdoor.MFA As MFA, M_Outdoor.PS As PS, M_Outdoor.Discon_Flg As Discon_Flg FROM [SELECT M_Indr_Connect_SN.Series, M_Indr_Connect_SN.OutDR_Model, M_Indr_Select_SN.OutDR_Type FROM M_Indr_Connect_SN INNER JOIN M_Indr_Select_SN ON M_Indr_Connect_SN.INDR_Model = M_Indr_Select_SN.INDR_Model GROUP BY M_Indr_Connect_SN.Series, M_Indr_Connect_SN.OutDR_Model, M_Indr_Select_SN.OutDR_Type]. As disttbl INNER JOIN M_Outdoor ON disttbl.OutDR_Model = M_Outdoor.OutDR_Model";
                        break;
                    case 2:     /* 室内 */
                        // Indoor units have no cable size or PS columns, so those are returned as
                        // empty strings, and Breaker is returned under the name MFA. One row comes
                        // back per M_Indr_Select_SN row, so a model listed more than once appears
                        // more than once.
                        msSQL = "SELECT M_Indr_Select_SN.Series, M_Indr_Select_SN.INDR_Type As Type_No, M_Indoor.INDR_Model As Model_No, M_Indoor.INDR_Name_F As Model_Name_F, M_Indoor.INDR_Name_G As Model_Name_G, M_Indoor.INDR_Name_X As Model_Name_X, M_Indoor.MCA As MCA, M_Indoor.Breaker As MFA, '' As Cable_Size, '' As PS, M_Indoor.Discon_Flg As Discon_Flg FROM M_Indr_Select_SN INNER JOIN M_Indoor ON M_Indr_Select_SN.INDR_Model = M_Indoor.INDR_Model";
                        break;
                }

                // ﾃｰﾌﾞﾙ作成
                executeSelectQuery(msSQL, ref dtconn);
                dt = dtconn.Copy();

                releaseDataTable(ref dtconn);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_PowerLineItem_Outdoor: " + ex.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// SC機能付室内機の実能力を取得（Ｆシリーズ対応）
        /// </summary>
        /// <param name="ps_OutDR_Model">[IN]室外機機種</param>
        /// <param name="ps_INDR_Model">[IN]室内機機種</param>
        /// <param name="pd_OutTmp">[IN]室外機温度</param>
        /// <param name="pd_InTmp">[IN]室内機温度</param>
        /// <param name="TC_Capa">[OUT]冷房能力</param>
        /// <param name="SC_Capa">[OUT]顕熱能力</param>
        public Boolean Get_IndoorCoolingActCapacity_SN(string ps_OutDR_Model, string ps_INDR_Model, double pd_OutTmp, double pd_InTmp, out double TC_Capa, out double SC_Capa)
        {
            // TC_Capa and SC_Capa are only set once all four corner rows have been found; a missed
            // corner leaves both at 0 and returns false.
            Boolean Result = true;
            DataTable dt = null;
            string msSQL = "";
            string tmpSQL = "";
            // Arrays are indexed by the loop's corner i: 0 is lower indoor and lower outdoor
            // temperature, 1 upper indoor and lower outdoor, 2 lower indoor and upper outdoor, 3
            // upper on both. OutDR_RECA holds each corner row's outdoor temperature.
            double[] TC_RECA = new double[4];
            double[] SC_RECA = new double[4];
            double[] INDR_Tmp = new double[4];
            double[] OutDR_RECA = new double[4];
            int cnt = 0;

            TC_Capa = 0;
            SC_Capa = 0;

            try
            {
                // Each pass picks the corner row nearest the input temperatures in its direction
                // through the ORDER BY; indoor temperature is sorted first, so it is settled
                // before outdoor temperature.
                for (int i = 0; i < 4; i++)
                {
                    tmpSQL = " SELECT INDR_Tmp, OutDR_Tmp, TC_Capa, SC_Capa FROM M_Indoor_TCCapa_SN";
                    switch (i)
                    {
                        case 0:     // 室内温度、室外機温度共に<=
                            tmpSQL += " WHERE INDR_Tmp <= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} And OutDR_Model = {0} Order By INDR_Tmp desc, OutDR_Tmp desc";
                            // Placeholders are {0} outdoor model, {1} indoor temperature, {2}
                            // outdoor temperature and {3} indoor model; both models are inserted
                            // without StringAdd.
                            msSQL = string.Format(tmpSQL, new object[] { ps_OutDR_Model, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model });
                            cnt = executeSelectQuery(msSQL, ref dt);
                            // With no row for the outdoor model, msSQL is rebuilt with outdoor
                            // model 0. The execute after the if runs whichever text msSQL now
                            // holds, so when the first query found rows it runs again unchanged,
                            // and cnt always comes from that second run.
                            if (cnt == 0)
                            {
                                msSQL = string.Format(tmpSQL, new object[] { 0, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model });
                            }
                            cnt = executeSelectQuery(msSQL, ref dt);
                            break;
                        case 1:     // 室内温度のみ>=
                            // Corner 1: smallest indoor temperature at or above pd_InTmp, then
                            // greatest outdoor temperature at or below pd_OutTmp.
                            tmpSQL += " WHERE INDR_Tmp >= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} And OutDR_Model = {0} Order By INDR_Tmp, OutDR_Tmp desc";
                            msSQL = string.Format(tmpSQL, new object[] { ps_OutDR_Model, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model });
                            cnt = executeSelectQuery(msSQL, ref dt);
                            if (cnt == 0)
                            {
                                msSQL = string.Format(tmpSQL, new object[] { 0, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model });
                            }
                            cnt = executeSelectQuery(msSQL, ref dt);
                            break;
                        case 2:     // 室外機温度のみ>=
                            // Corner 2: greatest indoor temperature at or below pd_InTmp, then
                            // smallest outdoor temperature at or above pd_OutTmp.
                            tmpSQL += " WHERE INDR_Tmp <= {1} And OutDR_Tmp >= {2} And INDR_Model = {3} And OutDR_Model = {0} Order By INDR_Tmp desc, OutDR_Tmp";
                            msSQL = string.Format(tmpSQL, new object[] { ps_OutDR_Model, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model });
                            cnt = executeSelectQuery(msSQL, ref dt);
                            if (cnt == 0)
                            {
                                msSQL = string.Format(tmpSQL, new object[] { 0, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model });
                            }
                            cnt = executeSelectQuery(msSQL, ref dt);
                            break;
                        case 3:     // 室内温度、室外機温度共に>=
                            // Corner 3: smallest temperatures at or above both inputs, indoor
                            // first.
                            tmpSQL += " WHERE INDR_Tmp >= {1} And OutDR_Tmp >= {2} And INDR_Model = {3} And OutDR_Model = {0} Order By INDR_Tmp, OutDR_Tmp";
                            msSQL = string.Format(tmpSQL, new object[] { ps_OutDR_Model, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model });
                            cnt = executeSelectQuery(msSQL, ref dt);
                            if (cnt == 0)
                            {
                                msSQL = string.Format(tmpSQL, new object[] { 0, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model });
                            }
                            cnt = executeSelectQuery(msSQL, ref dt);
                            break;
                    }

                    // 対象外
                    if (cnt > 0)
                    {
                        // Only row 0 of the sorted result is stored for corner i.
                        INDR_Tmp[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["INDR_Tmp"].ToString());
                        OutDR_RECA[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["OutDR_Tmp"].ToString());
                        TC_RECA[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["TC_Capa"].ToString());
                        SC_RECA[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["SC_Capa"].ToString());
                    }
                    else
                    {
                        // A missing corner stops the loop at once, so later corners are not
                        // queried.
                        Result = false;
                        break;
                    }
                }
                releaseDataTable(ref dt);

                if (Result == true)
                {
                    // 室外機の温度１補正係数を求める
                    double TCcoeff1 = ClsSTC_GLB.STC_GLB.LineApproximation(INDR_Tmp[0], INDR_Tmp[1], TC_RECA[0], TC_RECA[1], pd_InTmp);
                    // TCcoeff1 and SCcoeff1 are the capacities at pd_InTmp taken from corners 0
                    // and 1, the rows at the lower outdoor temperature.
                    double SCcoeff1 = ClsSTC_GLB.STC_GLB.LineApproximation(INDR_Tmp[0], INDR_Tmp[1], SC_RECA[0], SC_RECA[1], pd_InTmp);
                    // 室外機の温度２補正係数を求める
                    double TCcoeff2 = ClsSTC_GLB.STC_GLB.LineApproximation(INDR_Tmp[0], INDR_Tmp[1], TC_RECA[2], TC_RECA[3], pd_InTmp);
                    double SCcoeff2 = ClsSTC_GLB.STC_GLB.LineApproximation(INDR_Tmp[0], INDR_Tmp[1], SC_RECA[2], SC_RECA[3], pd_InTmp);
                    // 室内機の温度補正係数を求める
                    TC_Capa = ClsSTC_GLB.STC_GLB.LineApproximation(OutDR_RECA[0], OutDR_RECA[2], TCcoeff1, TCcoeff2, pd_OutTmp);
                    // The final capacities come from interpolating the two intermediate values
                    // along outdoor temperature, between OutDR_RECA[0] and OutDR_RECA[2], the
                    // outdoor temperatures of the lower and upper corner rows.
                    SC_Capa = ClsSTC_GLB.STC_GLB.LineApproximation(OutDR_RECA[0], OutDR_RECA[2], SCcoeff1, SCcoeff2, pd_OutTmp);
                }
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_IndoorCoolingActCapacity_SN: " + ex.Message.ToString());
                Result = false;
            }

            return Result;
        }

        /// <summary>
        /// SC機能付室内機の実能力を取得（Ｆシリーズ対応）
        /// </summary>
        /// <param name="ps_OutDR_Model">[IN]室外機機種</param>
        /// <param name="ps_INDR_Model">[IN]室内機機種</param>
        /// <param name="pd_OutTmp">[IN]室外機温度</param>
        /// <param name="pd_InTmp">[IN]室内機温度</param>
        /// <param name="HC_Capa">[OUT]暖房能力</param>
        public Boolean Get_IndoorHeatingActCapacity_SN(string ps_OutDR_Model, string ps_INDR_Model, double pd_OutTmp, double pd_InTmp, out double HC_Capa)
        {
            // Runs the same four-corner lookup as the cooling method against M_Indoor_HCCapa_SN,
            // with one HC_Capa value per row; a missed corner or a caught exception returns false
            // with HC_Capa still 0.
            Boolean Result = true;
            DataTable dt = null;
            string msSQL = "";
            string tmpSQL = "";
            // Same corner layout as the cooling arrays: 0 and 1 are at the lower outdoor
            // temperature, 2 and 3 at the upper, with even indexes at the lower indoor
            // temperature.
            double[] HC_RECA = new double[4];
            double[] INDR_Tmp = new double[4];
            double[] OutDR_RECA = new double[4];
            int cnt = 0;

            HC_Capa = 0;

            try
            {
                for (int i = 0; i < 4; i++)
                {
                    tmpSQL = " SELECT INDR_Tmp, OutDR_Tmp, HC_Capa FROM M_Indoor_HCCapa_SN";
                    switch (i)
                    {
                        case 0:     // 室内温度、室外機温度共に<=
                            tmpSQL += " WHERE INDR_Tmp <= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} And OutDR_Model = {0} Order By INDR_Tmp desc, OutDR_Tmp desc";
                            msSQL = string.Format(tmpSQL, new object[] { ps_OutDR_Model, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model });
                            cnt = executeSelectQuery(msSQL, ref dt);
                            // As in the cooling method, the fallback rebuilds msSQL with outdoor
                            // model 0 and the execute below runs whichever text msSQL holds.
                            if (cnt == 0)
                            {
                                msSQL = string.Format(tmpSQL, new object[] { 0, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model });
                            }
                            cnt = executeSelectQuery(msSQL, ref dt);
                            break;
                        case 1:     // 室内温度のみ>=
                            tmpSQL += " WHERE INDR_Tmp >= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} And OutDR_Model = {0} Order By INDR_Tmp, OutDR_Tmp desc";
                            msSQL = string.Format(tmpSQL, new object[] { ps_OutDR_Model, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model });
                            cnt = executeSelectQuery(msSQL, ref dt);
                            if (cnt == 0)
                            {
                                msSQL = string.Format(tmpSQL, new object[] { 0, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model });
                            }
                            cnt = executeSelectQuery(msSQL, ref dt);
                            break;
                        case 2:     // 室外機温度のみ>=
                            tmpSQL += " WHERE INDR_Tmp <= {1} And OutDR_Tmp >= {2} And INDR_Model = {3} And OutDR_Model = {0} Order By INDR_Tmp desc, OutDR_Tmp";
                            msSQL = string.Format(tmpSQL, new object[] { ps_OutDR_Model, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model });
                            cnt = executeSelectQuery(msSQL, ref dt);
                            if (cnt == 0)
                            {
                                msSQL = string.Format(tmpSQL, new object[] { 0, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model });
                            }
                            cnt = executeSelectQuery(msSQL, ref dt);
                            break;
                        case 3:     // 室内温度、室外機温度共に>=
                            tmpSQL += " WHERE INDR_Tmp >= {1} And OutDR_Tmp >= {2} And INDR_Model = {3} And OutDR_Model = {0} Order By INDR_Tmp, OutDR_Tmp";
                            msSQL = string.Format(tmpSQL, new object[] { ps_OutDR_Model, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model });
                            cnt = executeSelectQuery(msSQL, ref dt);
                            if (cnt == 0)
                            {
                                msSQL = string.Format(tmpSQL, new object[] { 0, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model });
                            }
                            cnt = executeSelectQuery(msSQL, ref dt);
                            break;
                    }

                    // 対象外
                    if (cnt > 0)
                    {
                        INDR_Tmp[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["INDR_Tmp"].ToString());
                        OutDR_RECA[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["OutDR_Tmp"].ToString());
                        HC_RECA[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["HC_Capa"].ToString());
                    }
                    else
                    {
                        // The first missing corner ends the loop and marks the whole calculation
                        // as failed.
                        Result = false;
                        break;
                    }
                }
                releaseDataTable(ref dt);

                // Hccoeff1 and Hccoeff2 are values at pd_InTmp for the lower and upper
                // outdoor-temperature corner pairs; HC_Capa then combines them along outdoor
                // temperature between OutDR_RECA[0] and OutDR_RECA[2].
                if (Result == true)
                {
                    // 室外機の温度１補正係数を求める
                    double Hccoeff1 = ClsSTC_GLB.STC_GLB.LineApproximation(INDR_Tmp[0], INDR_Tmp[1], HC_RECA[0], HC_RECA[1], pd_InTmp);
                    // 室外機の温度２補正係数を求める
                    double Hccoeff2 = ClsSTC_GLB.STC_GLB.LineApproximation(INDR_Tmp[0], INDR_Tmp[1], HC_RECA[2], HC_RECA[3], pd_InTmp);
                    // 室内機の温度補正係数を求める
                    HC_Capa = ClsSTC_GLB.STC_GLB.LineApproximation(OutDR_RECA[0], OutDR_RECA[2], Hccoeff1, Hccoeff2, pd_OutTmp);
                }
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_IndoorHeatingActCapacity_SN: " + ex.Message.ToString());
                Result = false;
            }

            return Result;
        }
        #endregion

        /// <summary>
        /// Returns the M_Connectin_NG rows whose indoor model slots R1, R2 and R3 equal the first
        /// three entries of pi_INDR_Models in that order, so the same three models in another order
        /// match different rows. An array with fewer than three entries throws inside the try, is
        /// logged and yields null; entries past the third are ignored.
        /// </summary>
        public DataTable get_M_ConnectinNG_FM(string ps_Series, int[] pi_INDR_Models)
        {
            DataTable dtconn = null;
            DataTable dt = null;
            string msSQL = "";

            try
            {
                msSQL = "SELECT * FROM M_Connectin_NG WHERE Series = {0} And INDR_Model_R1 = {1} And INDR_Model_R2 = {2} And INDR_Model_R3 = {3}";
                msSQL = string.Format(msSQL, new object[] { StringAdd(ps_Series), pi_INDR_Models[0], pi_INDR_Models[1], pi_INDR_Models[2] });

                // ﾃｰﾌﾞﾙ作成
                executeSelectQuery(msSQL, ref dtconn);
                // The copy is returned and dtconn released, matching the other table-returning
                // methods.
                dt = dtconn.Copy();

                releaseDataTable(ref dtconn);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_M_ConnectinNG_FM: " + ex.Message.ToString());
            }
            return dt;
        }
    }
}
