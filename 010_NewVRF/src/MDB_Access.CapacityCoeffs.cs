/*
 * Reads performance and selection data from the database through executeSelectQuery and turns rows
 * into capacities, pipe-length coefficients, display names, picture file names and filtered model
 * lists. The numeric lookups share one pattern. Each SQL query is ordered so that row 0 is the
 * nearest table point at or below, or at or above, an input value. The bracketing values are then
 * combined by ClsSTC_GLB.STC_GLB.LineApproximation, one axis at a time. List lookups copy the
 * query result and release the working table with releaseDataTable, and some pass the copy through
 * InternalUpdate. Exceptions inside each try block are reported through SubMessageOut with code 1,
 * and the method keeps its default return value.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace NewVRF
{
    // 성능 DB 액세스 관리 클래스
    public partial class MDB_Access
    {
        // 실외기 실능력 계산
        public bool Get_OutdoorActCapacity(string ps_TblName, string ps_OutDR_Model, int pi_Kind, double pd_Pct, double pd_OutTmp, double pd_InTmp, out double pd_Capa)
        {
            // ret starts true and is cleared when a corner lookup finds no row; pd_Capa is only
            // assigned while it stays true.
            bool ret = true;
            DataTable TempDataTable = null;
            string szSql = "";
            // NTC, IntmpArry and OuttmpArry hold the four table corners around (pd_InTmp,
            // pd_OutTmp), indexed 0 to 3 in the order of the switch below, and are overwritten for
            // each capacity percentage.
            double[] NTC = new double[4];
            double[] IntmpArry = new double[4];
            double[] OuttmpArry = new double[4];
            // AblPctArry keeps, as text, the stored ABL_Pct at or below and at or above pd_Pct;
            // Capacity holds the temperature-combined capacity at each of them.
            string[] AblPctArry = { "", "" };
            double[] Capacity = new double[2];
            int[] Abl_Pct = new int[2];

            // Floor and Ceiling split the percentage into two integer search keys: pd_Pct 72.4
            // gives 72 and 73, while 75.0 gives 75 for both, so both bounds can land on the same
            // row.
            Abl_Pct[0] = Convert.ToInt32(Math.Floor(pd_Pct));
            Abl_Pct[1] = Convert.ToInt32(Math.Ceiling(pd_Pct));
            pd_Capa = 0;

            try
            {
                // Pass 0 finds the largest ABL_Pct not above the floor key and pass 1 the smallest
                // not below the ceiling key; with stored rows 50, 75 and 100 and pd_Pct 72.4 these
                // are 50 and 75.
                for (int j = 0; j < 2; j++)
                {
                    szSql = "SELECT ABL_Pct From {0}";
                    switch (j)
                    {
                        case 0:
                            szSql = szSql + " WHERE ABL_Pct <= {1} And OutDR_Model = {2} Order By ABL_Pct desc";
                            break;
                        case 1:
                            szSql = szSql + " WHERE ABL_Pct >= {1} And OutDR_Model = {2} Order By ABL_Pct";
                            break;
                    }
                    // The ordering puts the nearest stored percentage on each side in row 0, which
                    // is the only row read.
                    szSql = string.Format(szSql, ps_TblName, Abl_Pct[j], ps_OutDR_Model);
                    // executeSelectQuery fills TempDataTable and returns a number; only a value
                    // above zero is treated as a hit.
                    if (executeSelectQuery(szSql, ref TempDataTable) > 0)
                    {
                        AblPctArry[j] = TempDataTable.Rows[0]["ABL_Pct"].ToString();
                    }
                    else
                    {
                        // When pd_Pct lies outside the stored range for this model one side has no
                        // row, and the method returns false with pd_Capa left at 0.
                        ret = false;
                        return ret;
                    }
                }

                // pi_Kind 0 reads TC_Capa and any other value reads HC_Capa, aliased to Capacity
                // so the reading code below is the same for both.
                string szColumn = "TC_Capa As Capacity";
                if (pi_Kind != 0) szColumn = "HC_Capa As Capacity";

                for (int j = 0; j < 2; j++)
                {
                    // Four queries per stored percentage find the corners: i 0 has indoor and
                    // outdoor at or below, i 1 indoor at or above with outdoor at or below, i 2
                    // indoor at or below with outdoor at or above, i 3 both at or above.
                    for (int i = 0; i < 4; i++)
                    {
                        szSql = " SELECT INDR_Tmp, OutDR_Tmp," + szColumn + " FROM {0} Where ABL_Pct = {3}";
                        switch (i)
                        {
                            case 0:
                                // Sorting on INDR_Tmp first makes the nearest indoor temperature
                                // win and, among rows at that temperature, the nearest outdoor
                                // one.
                                szSql = szSql + " And INDR_Tmp <= {1} And OutDR_Tmp <= {2} And OutDR_Model = {4} Order By INDR_Tmp desc, OutDR_Tmp desc";
                                break;
                            case 1:
                                szSql = szSql + " And INDR_Tmp >= {1} And OutDR_Tmp <= {2} And OutDR_Model = {4} Order By INDR_Tmp, OutDR_Tmp desc";
                                break;
                            case 2:
                                szSql = szSql + " And INDR_Tmp <= {1} And OutDR_Tmp >= {2} And OutDR_Model = {4} Order By INDR_Tmp desc, OutDR_Tmp";
                                break;
                            case 3:
                                szSql = szSql + " And INDR_Tmp >= {1} And OutDR_Tmp >= {2} And OutDR_Model = {4} Order By INDR_Tmp, OutDR_Tmp";
                                break;
                        }
                        // AblPctArry[j] is the value read from the table, so the percentage filter
                        // uses a stored value rather than the floor or ceiling key.
                        szSql = string.Format(szSql, ps_TblName, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), AblPctArry[j], ps_OutDR_Model);
                        if (executeSelectQuery(szSql, ref TempDataTable) > 0)
                        {
                            IntmpArry[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["INDR_Tmp"].ToString());
                            OuttmpArry[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["OutDR_Tmp"].ToString());
                            NTC[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["Capacity"].ToString());
                        }
                        else
                        {
                            // A missing corner stops the inner loop; ret stays false for the rest
                            // of the method, so the next percentage pass still runs its queries
                            // but skips combining.
                            ret = false;
                            break;
                        }
                    }
                    // The working table is released once per percentage, after all four corner
                    // reads.
                    releaseDataTable(ref TempDataTable);

                    if (ret)
                    {
                        // First step combines along indoor temperature, at the lower outdoor row
                        // (corners 0 and 1) and at the upper outdoor row (corners 2 and 3); both
                        // calls take their indoor end points from corners 0 and 1.
                        double dTC1 = ClsSTC_GLB.STC_GLB.LineApproximation(IntmpArry[0], IntmpArry[1],
                              NTC[0], NTC[1], pd_InTmp);
                        double dTC2 = ClsSTC_GLB.STC_GLB.LineApproximation(IntmpArry[0], IntmpArry[1],
                                                                  NTC[2], NTC[3], pd_InTmp);
                        // Second step combines across outdoor temperature between the values of
                        // corners 0 and 2, giving the capacity at this stored percentage.
                        Capacity[j] = ClsSTC_GLB.STC_GLB.LineApproximation(OuttmpArry[0], OuttmpArry[2],
                                                  dTC1, dTC2, pd_OutTmp);
                    }
                }

                // Skipped when any corner was missing, leaving pd_Capa at 0.
                if (ret)
                {
                    // Last step combines across percentage, between the two stored ABL_Pct values,
                    // at pd_Pct.
                    pd_Capa = ClsSTC_GLB.STC_GLB.LineApproximation(
                        ClsSTC_GLB.STC_GLB.Cnvrt_Double(AblPctArry[0]),
                        ClsSTC_GLB.STC_GLB.Cnvrt_Double(AblPctArry[1]),
                        Capacity[0], Capacity[1], pd_Pct);
                }
            }
            catch (Exception except)
            {
                SubMessageOut(1, "Get_IndoorHeatingStdCapa: " + except.Message.ToString());
                ret = false;
            }

            // True only when both percentage bounds and all corners were found and no exception
            // occurred.
            return ret;
        }

        // 실외기 능력 데이터 존재 여부 체크
        public bool Get_OutdoorActCapacity(string ps_TblName, string ps_OutDR_Model)
        {
            DataTable TempDataTable = null;
            bool ret = false;
            string szSql = "";

            try
            {
                // Only rows at or above 100 percent count, so a model with rows only below 100 is
                // reported as having none.
                szSql = "SELECT * From {0} WHERE OutDR_Model = {1} And ABL_Pct >= 100";
                szSql = string.Format(szSql, ps_TblName, ps_OutDR_Model);
                if (executeSelectQuery(szSql, ref TempDataTable) > 0)
                {
                    // Any matching row is enough; the row contents are not read.
                    ret = true;
                }
                releaseDataTable(ref TempDataTable);
            }
            catch (Exception except)
            {
                // On error ret remains false, the same answer as when no row matches.
                SubMessageOut(1, "Get_OutdoorActCapacity: " + except.Message.ToString());
            }

            return ret;
        }

        // 실내기 종류 표시명 반환
        public string Get_IndoorTypeDescription(int pi_Kind, string ps_Series, int INDR_Type)
        {
            DataTable TempDataTable = null;
            string szSql = "";
            string Description = "";

            try
            {
                // pi_Kind 1 joins on Summary_Msg_No and any other value on Msg_No, so the same
                // type and series can yield two different texts.
                if (pi_Kind == 1)
                {
                    // The LEFT JOIN keeps the type row even without a language entry; Message is
                    // then DBNull and ToString gives an empty string.
                    szSql = " SELECT M_Language.Message FROM M_IndrType " +
                                      "LEFT JOIN M_Language ON M_IndrType.Summary_Msg_No = M_Language.Msg_No " +
                                      "WHERE M_IndrType.INDR_Type = {0} AND M_IndrType.Series = {1}";
                }
                else
                {
                    szSql = " SELECT M_Language.Message FROM M_IndrType " +
                                      "LEFT JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No " +
                                      "WHERE M_IndrType.INDR_Type = {0} AND M_IndrType.Series = {1}";
                }

                szSql = string.Format(szSql, INDR_Type, StringAdd(ps_Series));
                if (executeSelectQuery(szSql, ref TempDataTable) > 0)
                {
                    // Only the first row is read if several match.
                    Description = TempDataTable.Rows[0]["Message"].ToString();
                }
                releaseDataTable(ref TempDataTable);
            }
            catch (Exception except)
            {
                SubMessageOut(1, "Get_IndoorTypeDescription: " + except.Message.ToString());
            }

            // An empty string means no row, no language text, or a caught error; callers cannot
            // tell these apart.
            return Description;
        }

        // 실내기 모델 표시명 반환
        public string Get_IndoorModelDescription(int INDR_Model, int pi_brand)
        {
            DataTable TempDataTable = null;
            string szSql = "";
            string Description = "";

            try
            {
                // Both name columns are fetched and pi_brand picks one: 0 reads INDR_Name_F, any
                // other value INDR_Name_G.
                szSql = " SELECT INDR_Name_F, INDR_Name_G FROM M_Indoor WHERE INDR_Model = {0}";
                szSql = string.Format(szSql, INDR_Model);
                if (executeSelectQuery(szSql, ref TempDataTable) > 0)
                {
                    if (pi_brand == 0)
                    {
                        Description = TempDataTable.Rows[0]["INDR_Name_F"].ToString();
                    }
                    else
                    {
                        Description = TempDataTable.Rows[0]["INDR_Name_G"].ToString();
                    }
                }
                releaseDataTable(ref TempDataTable);
            }
            catch (Exception except)
            {
                SubMessageOut(1, "Get_IndoorModelDescription: " + except.Message.ToString());
            }

            // Returns an empty string when the model has no row or the query fails.
            return Description;
        }

        // 실내기 모델 PictureBox 이미지 파일명 반환
        public string Get_IndoorPict_FileName(string INDR_Model)
        {
            DataTable TempDataTable = null;
            string szSql = "";
            string sPict_FileName = "";

            try
            {
                // The model value is a string placed into the query as passed; unlike the series
                // values elsewhere, it does not go through StringAdd.
                szSql = " SELECT Pict_FileName FROM M_Indoor WHERE INDR_Model = {0}";
                szSql = string.Format(szSql, INDR_Model);
                if (executeSelectQuery(szSql, ref TempDataTable) > 0)
                {
                    sPict_FileName = TempDataTable.Rows[0]["Pict_FileName"].ToString();
                }
                releaseDataTable(ref TempDataTable);
            }
            catch (Exception except)
            {
                SubMessageOut(1, "Get_IndoorPict_FileName: " + except.Message.ToString());
            }

            // Empty string when the model is not found or an error was reported.
            return sPict_FileName;
        }

        // 실외기 모델 PictureBox 이미지 파일명 반환
        public string Get_OutdoorPict_FileName(string OutDR_Model)
        {
            DataTable TempDataTable = null;
            string szSql = "";
            string sPict_FileName = "";

            try
            {
                // Same lookup as for indoor models, against M_Outdoor keyed by OutDR_Model.
                szSql = " SELECT Pict_FileName FROM M_Outdoor WHERE OutDR_Model = {0}";
                szSql = string.Format(szSql, OutDR_Model);
                if (executeSelectQuery(szSql, ref TempDataTable) > 0)
                {
                    sPict_FileName = TempDataTable.Rows[0]["Pict_FileName"].ToString();
                }
                releaseDataTable(ref TempDataTable);
            }
            catch (Exception except)
            {
                SubMessageOut(1, "Get_OutdoorPict_FileName: " + except.Message.ToString());
            }

            return sPict_FileName;
        }

        // 실내기 종류에 해당하는 모델 정보 반환
        public DataTable Get_IndoorSpecInfoOrderBy(string ps_Series, int pi_INDR_Type)
        {
            // localDataTable receives the query result and is released after copying;
            // resultDataTable is the separate copy the caller gets.
            DataTable localDataTable = null;
            DataTable resultDataTable = null;
            string szSql = "";

            try
            {
                string szIndrName = "M_Indoor.INDR_Name_F";

                // Brand preference "1" switches the name column to INDR_Name_G; it is read from
                // the first preference row, so an empty preference table throws into the catch
                // below.
                if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "1") szIndrName = "M_Indoor.INDR_Name_G";

                // Rows are limited to the series and type, skip indoor models whose Discon_Flg is
                // set, apply the CondDiscon condition to M_IndrType, and drop models whose name
                // for the current brand is empty or null; {2} is a column name, not a value.
                szSql = " SELECT M_Indr_Select.Select_Order, M_Indoor.* FROM (M_Indr_Select INNER JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model) " +
                        "INNER JOIN M_IndrType ON (M_Indr_Select.INDR_Type = M_IndrType.INDR_Type) AND (M_Indr_Select.Series = M_IndrType.Series) " +
                        "WHERE M_Indr_Select.Series = {0} AND M_Indr_Select.INDR_Type = {1} " +
                        "AND (M_Indoor.Discon_Flg = 0 Or M_Indoor.Discon_Flg Is Null) AND " + CondDiscon("M_IndrType") + " " +
                        "AND ({2} <> '' And {2} Is Not Null) " +
                        "ORDER BY M_Indr_Select.Select_Order";

                szSql = string.Format(szSql, StringAdd(ps_Series), pi_INDR_Type, szIndrName);
                // The return value is not checked; a query with no rows still yields an empty
                // copy.
                executeSelectQuery(szSql, ref localDataTable);

                // If the query left localDataTable null, Copy throws and resultDataTable stays
                // null.
                resultDataTable = localDataTable.Copy();
                releaseDataTable(ref localDataTable);
            }
            catch (Exception except)
            {
                SubMessageOut(1, "Get_IndoorInfoOrderBy: " + except.Message.ToString());
            }
            // InternalUpdate runs outside the try with true as its second argument, so it also
            // receives a null table after an error.
            resultDataTable = InternalUpdate(resultDataTable, true);
            return resultDataTable;
        }

        /// <summary>
        /// Returns the same kind of list as Get_IndoorSpecInfoOrderBy, starting from
        /// pi_Select_Order; here the type discontinuation test is written out on
        /// M_IndrType.Discon_Flg and the result is not passed through InternalUpdate.
        /// </summary>
        public DataTable Get_IndoorSpecInfoByOrder(string ps_Series, int pi_INDR_Type, int pi_Select_Order)
        {
            DataTable localDataTable = null;
            DataTable resultDataTable = null;
            string szSql = "";

            try
            {
                string szIndrName = "M_Indoor.INDR_Name_F";

                if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "1") szIndrName = "M_Indoor.INDR_Name_G";

                szSql = " SELECT M_Indr_Select.Select_Order, M_Indoor.* FROM (M_Indr_Select INNER JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model) " +
                        "INNER JOIN M_IndrType ON (M_Indr_Select.INDR_Type = M_IndrType.INDR_Type) AND (M_Indr_Select.Series = M_IndrType.Series) " +
                        "WHERE M_Indr_Select.Series = {0} " +
                        "AND M_Indr_Select.INDR_Type = {1} " +
                        "And M_Indr_Select.Select_Order >= {2} " +
                        "AND ({3} <> '' And {3} Is Not Null) " +
                        "AND (M_Indoor.Discon_Flg = 0 Or M_Indoor.Discon_Flg Is Null) " +
                        "AND (M_IndrType.Discon_Flg = 0 Or M_IndrType.Discon_Flg Is Null) " +
                        "Order By M_Indr_Select.Select_Order";

                szSql = string.Format(szSql, StringAdd(ps_Series), pi_INDR_Type, pi_Select_Order, szIndrName);
                executeSelectQuery(szSql, ref localDataTable);

                resultDataTable = localDataTable.Copy();
                releaseDataTable(ref localDataTable);
            }
            catch (Exception except)
            {
                SubMessageOut(1, "Get_IndoorSpecInfoByOrder: " + except.Message.ToString());
            }

            // Null after an error; otherwise a copy that may have no rows.
            return resultDataTable;
        }

        /// <summary>
        /// Like Get_IndoorSpecInfoOrderBy, but it also removes models whose Cnect_Restrct is set;
        /// this query has no ORDER BY, so row order is whatever the database returns.
        /// </summary>
        public DataTable Get_IndoorSpecInfoByOrder_ExceptSmall(string ps_Series, int pi_INDR_Type)
        {
            DataTable localDataTable = null;
            DataTable resultDataTable = null;
            string szSql = "";

            try
            {
                string szIndrName = "M_Indoor.INDR_Name_F";

                if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "1") szIndrName = "M_Indoor.INDR_Name_G";

                szSql = " SELECT M_Indr_Select.Select_Order, M_Indoor.* FROM (M_Indr_Select INNER JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model) " +
                    "INNER JOIN M_IndrType ON (M_Indr_Select.INDR_Type = M_IndrType.INDR_Type) AND (M_Indr_Select.Series = M_IndrType.Series) " +
                    "WHERE M_Indr_Select.Series = {0} AND M_Indr_Select.INDR_Type = {1} " +
                    "AND (M_Indoor.Discon_Flg = 0 Or M_Indoor.Discon_Flg Is Null) AND " + CondDiscon("M_IndrType") + " " +
                    "AND ({2} <> '' And {2} Is Not Null) AND (M_Indoor.Cnect_Restrct = 0 Or M_Indoor.Cnect_Restrct Is Null)";
                szSql = string.Format(szSql, StringAdd(ps_Series), pi_INDR_Type, szIndrName);
                executeSelectQuery(szSql, ref localDataTable);

                resultDataTable = localDataTable.Copy();
                releaseDataTable(ref localDataTable);
            }
            catch (Exception except)
            {
                SubMessageOut(1, "Get_IndoorSpecInfoByOrder_ExceptSmall: " + except.Message.ToString());
            }

            // As in Get_IndoorSpecInfoOrderBy, InternalUpdate is applied after the try, even to a
            // null table.
            resultDataTable = InternalUpdate(resultDataTable, true);
            return resultDataTable;
        }

        /// <summary>
        /// Three-argument form: the Cnect_Restrct filter plus the Select_Order lower bound and
        /// ordering, without InternalUpdate.
        /// </summary>
        public DataTable Get_IndoorSpecInfoByOrder_ExceptSmall(string ps_Series, int pi_INDR_Type, int pi_Select_Order)
        {
            DataTable localDataTable = null;
            DataTable resultDataTable = null;
            string szSql = "";

            try
            {
                string szIndrName = "M_Indoor.INDR_Name_F";

                if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "1") szIndrName = "M_Indoor.INDR_Name_G";

                szSql = " SELECT M_Indr_Select.Select_Order, M_Indoor.* FROM (M_Indr_Select INNER JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model) " +
                       "INNER JOIN M_IndrType ON (M_Indr_Select.INDR_Type = M_IndrType.INDR_Type) AND (M_Indr_Select.Series = M_IndrType.Series) " +
                       "WHERE M_Indr_Select.Series = {0} " +
                       "AND M_Indr_Select.INDR_Type = {1} " +
                       "And M_Indr_Select.Select_Order >= {2} " +
                       "AND ({3} <> '' And {3} Is Not Null) " +
                       "AND (M_Indoor.Discon_Flg = 0 Or M_Indoor.Discon_Flg Is Null) " +
                       "AND (M_IndrType.Discon_Flg = 0 Or M_IndrType.Discon_Flg Is Null) " +
                       "AND (M_Indoor.Cnect_Restrct = 0 Or M_Indoor.Cnect_Restrct Is Null) " +
                       "Order By M_Indr_Select.Select_Order";

                szSql = string.Format(szSql, StringAdd(ps_Series), pi_INDR_Type, pi_Select_Order, szIndrName);
                executeSelectQuery(szSql, ref localDataTable);

                resultDataTable = localDataTable.Copy();
                releaseDataTable(ref localDataTable);
            }
            catch (Exception except)
            {
                SubMessageOut(1, "Get_IndoorSpecInfoByOrder_ExceptSmall: " + except.Message.ToString());
            }

            return resultDataTable;
        }

        // 팬 성능 정보 조회
        public DataTable Get_FanSpecInfoByOrder(string TableName, string ps_Pa, int pi_Oder)
        {
            DataTable localDataTable = null;
            DataTable resultDataTable = null;
            string szSql = "";

            try
            {
                // pi_Oder 1 returns rows at or below the static pressure, highest first; any other
                // value returns rows at or above, lowest first, so row 0 is the nearest table
                // point on the chosen side.
                szSql = " SELECT * FROM {0}";

                if (pi_Oder == 1) //내림차순
                {
                    szSql = szSql + " WHERE StcPress <= {1} ORDER BY StcPress DESC";
                }
                else //오름차순
                {
                    szSql = szSql + " WHERE StcPress >= {1} ORDER BY StcPress";
                }

                // The table name is formatted in directly; a null ps_Pa becomes empty, and the
                // local decimal separator is replaced with a dot, so "12,5" under a comma locale
                // becomes 12.5 in the SQL.
                szSql = string.Format(szSql, TableName, (ps_Pa ?? "").Replace(Utils.DecimalSeparator(), "."));
                executeSelectQuery(szSql, ref localDataTable);

                resultDataTable = localDataTable.Copy();
                releaseDataTable(ref localDataTable);
            }
            catch (Exception except)
            {
                SubMessageOut(1, "Get_FanSpecInfoByOrder: " + except.Message.ToString());
            }

            // Null after an error; otherwise every matching row, not just the nearest one.
            return resultDataTable;
        }

        /// <summary>
        /// Same pressure search on M_FanPfm, restricted to one Series and Fun_ID.
        /// </summary>
        public DataTable Get_FanSpecInfoByOrder(string ps_Series, string ps_Fun_ID, string ps_Pa, int pi_Oder)
        {
            DataTable localDataTable = null;
            DataTable resultDataTable = null;
            string szSql = "";

            try
            {
                // Series and Fun_ID go through StringAdd; the pressure text is prepared as in the
                // other overload.
                szSql = " SELECT * FROM M_FanPfm Where Series = {0} And Fun_ID = {1}";

                if (pi_Oder == 1) //내림차순
                {
                    szSql = szSql + " And StcPress <= {2} ORDER BY StcPress DESC";
                }
                else //오름차순
                {
                    szSql = szSql + " And StcPress >= {2} ORDER BY StcPress";
                }

                szSql = string.Format(szSql, StringAdd(ps_Series), StringAdd(ps_Fun_ID), (ps_Pa ?? "").Replace(Utils.DecimalSeparator(), "."));
                executeSelectQuery(szSql, ref localDataTable);

                resultDataTable = localDataTable.Copy();
                releaseDataTable(ref localDataTable);
            }
            catch (Exception except)
            {
                SubMessageOut(1, "Get_FanSpecInfoByOrder: " + except.Message.ToString());
            }

            return resultDataTable;
        }

        /// <summary>
        /// Finds a cooling coefficient over two axes, height and length, from M_PLengthCoeff rows
        /// with HC_Kind 'C', using four corner lookups.
        /// </summary>
        public bool Get_CoolingPipeLengthCoeff_Plus(string ps_Series, int pi_OutDR_Type, double pd_Height, double pd_Length, out double PCoeff)
        {
            bool ret = true;
            DataTable TempDataTable = null;
            string szSql = "";
            double[] NTC = new double[4];
            double[] Height = new double[4];
            double[] Length = new double[4];

            // PCoeff starts at 1 and keeps that value on every false return.
            PCoeff = 1;

            try
            {
                // Corner 0 is the largest PHeight not above pd_Height and, at that height, the
                // largest PLength not above pd_Length; with heights 0, 10 and 20, lengths 30 and
                // 60, pd_Height 12 and pd_Length 45, this is (10, 30).
                szSql = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff WHERE HC_Kind = 'C' And PHeight <= {0} And PLength <= {1} And Series = {2} And OutDR_Type = {3} Order By PHeight desc, PLength desc";
                szSql = string.Format(szSql, Utils.ConvertDecimalSeparator(pd_Height), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), pi_OutDR_Type);
                int val = executeSelectQuery(szSql, ref TempDataTable);
                // With no row for this outdoor type the same query is retried with OutDR_Type 0;
                // each corner falls back on its own, so corners can come from different outdoor
                // types.
                if (val == 0)
                {
                    szSql = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff WHERE HC_Kind = 'C' And PHeight <= {0} And PLength <= {1} And Series = {2} And OutDR_Type = {3} Order By PHeight desc, PLength desc";
                    szSql = string.Format(szSql, Utils.ConvertDecimalSeparator(pd_Height), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0);
                    val = executeSelectQuery(szSql, ref TempDataTable);
                }
                // val is the result of whichever attempt ran last.
                if (val > 0)
                {
                    Height[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PHeight"].ToString());
                    Length[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PLength"].ToString());
                    NTC[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PCoeff"].ToString());
                }
                else
                {
                    // No corner, for example when pd_Height or pd_Length is below every stored
                    // value, returns false with PCoeff 1.
                    return false;
                }

                // Corner 1 stays at Height[0] and takes the smallest PLength not below pd_Length;
                // in the example, (10, 60).
                szSql = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff WHERE HC_Kind = 'C' And PHeight = {0} And PLength >= {1} And Series = {2} And OutDR_Type = {3} Order By PLength";
                szSql = string.Format(szSql, Utils.ConvertDecimalSeparator(Height[0]), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), pi_OutDR_Type);
                val = executeSelectQuery(szSql, ref TempDataTable);
                if (val == 0)
                {
                    szSql = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff WHERE HC_Kind = 'C' And PHeight = {0} And PLength >= {1} And Series = {2} And OutDR_Type = {3} Order By PLength";
                    szSql = string.Format(szSql, Utils.ConvertDecimalSeparator(Height[0]), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0);
                    val = executeSelectQuery(szSql, ref TempDataTable);
                }
                if (val > 0)
                {
                    Height[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PHeight"].ToString());
                    Length[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PLength"].ToString());
                    NTC[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PCoeff"].ToString());
                }
                else
                {
                    return false;
                }

                // Corner 2 is the smallest PHeight not below pd_Height with the largest PLength
                // not above pd_Length; in the example, (20, 30).
                szSql = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff WHERE HC_Kind = 'C' And PHeight >= {0} And PLength <= {1} And Series = {2} And OutDR_Type = {3} Order By PHeight, PLength desc";
                szSql = string.Format(szSql, Utils.ConvertDecimalSeparator(pd_Height), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), pi_OutDR_Type);
                val = executeSelectQuery(szSql, ref TempDataTable);
                if (val == 0)
                {
                    szSql = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff WHERE HC_Kind = 'C' And PHeight >= {0} And PLength <= {1} And Series = {2} And OutDR_Type = {3} Order By PHeight, PLength desc";
                    szSql = string.Format(szSql, Utils.ConvertDecimalSeparator(pd_Height), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0);
                    val = executeSelectQuery(szSql, ref TempDataTable);
                }
                if (val > 0)
                {
                    Height[2] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PHeight"].ToString());
                    Length[2] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PLength"].ToString());
                    NTC[2] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PCoeff"].ToString());
                }
                else
                {
                    return false;
                }

                // Corner 3 stays at Height[2] and takes the smallest PLength not below pd_Length;
                // in the example, (20, 60).
                szSql = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff WHERE HC_Kind = 'C' And PHeight = {0} And PLength >= {1} And Series = {2} And OutDR_Type = {3} Order By PLength";
                szSql = string.Format(szSql, Utils.ConvertDecimalSeparator(Height[2]), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), pi_OutDR_Type);
                val = executeSelectQuery(szSql, ref TempDataTable);
                if (val == 0)
                {
                    szSql = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff WHERE HC_Kind = 'C' And PHeight = {0} And PLength >= {1} And Series = {2} And OutDR_Type = {3} Order By PLength";
                    szSql = string.Format(szSql, Utils.ConvertDecimalSeparator(Height[2]), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0);
                    val = executeSelectQuery(szSql, ref TempDataTable);
                }
                if (val > 0)
                {
                    Height[3] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PHeight"].ToString());
                    Length[3] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PLength"].ToString());
                    NTC[3] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PCoeff"].ToString());
                }
                else
                {
                    return false;
                }
                releaseDataTable(ref TempDataTable);

                // ret is still true here, because every missing corner has already returned.
                if (ret)
                {
                    // Length is combined first at each height, corners 0 and 1 and then 2 and 3,
                    // and the two results are then combined across Height[0] and Height[2] at
                    // pd_Height.
                    double dTC1 = ClsSTC_GLB.STC_GLB.LineApproximation(Length[0], Length[1],
                          NTC[0], NTC[1], pd_Length);
                    double dTC2 = ClsSTC_GLB.STC_GLB.LineApproximation(Length[2], Length[3],
                                                                  NTC[2], NTC[3], pd_Length);
                    PCoeff = ClsSTC_GLB.STC_GLB.LineApproximation(Height[0], Height[2],
                                              dTC1, dTC2, pd_Height);
                }
            }
            catch (Exception except)
            {
                SubMessageOut(1, "Get_CoolingPipeLengthCoeff_Plus: " + except.Message.ToString());
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// One-axis version for a given HC_Kind: only rows with PHeight 0 are used, and the two
        /// nearest PLength rows around pd_Length are combined.
        /// </summary>
        public bool Get_HeatingPipeLengthCoeff_Minus(string ps_Series, int pi_OutDR_Type, string HC_Kind, double pd_Length, out double PCoeff)
        {
            bool ret = true;
            DataTable TempDataTable = null;
            string szSql = "";
            double[] NTC = new double[2];
            double[] Length = new double[2];

            PCoeff = 1;

            try
            {
                // The first query finds the largest PLength not above pd_Length; with lengths 30,
                // 60 and 90 and pd_Length 70 it returns 60, and the second query returns 90.
                szSql = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff WHERE HC_Kind = {0} And PHeight = 0 And PLength <= {1} And Series = {2} And OutDR_Type = {3} Order By PLength desc";
                szSql = string.Format(szSql, StringAdd(HC_Kind), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), pi_OutDR_Type);
                int val = executeSelectQuery(szSql, ref TempDataTable);
                // Each query falls back to OutDR_Type 0 when this outdoor type has no row.
                if (val == 0)
                {
                    szSql = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff WHERE HC_Kind = {0} And PHeight = 0 And PLength <= {1} And Series = {2} And OutDR_Type = {3} Order By PLength desc";
                    szSql = string.Format(szSql, StringAdd(HC_Kind), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0);
                    val = executeSelectQuery(szSql, ref TempDataTable);
                }
                if (val > 0)
                {
                    Length[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PLength"].ToString());
                    NTC[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PCoeff"].ToString());
                }
                else
                {
                    // Returns false, with PCoeff still 1, when pd_Length is below the smallest
                    // stored length or no row exists.
                    return false;
                }

                szSql = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff WHERE HC_Kind = {0} And PHeight = 0 And PLength >= {1} And Series = {2} And OutDR_Type = {3} Order By PLength";
                szSql = string.Format(szSql, StringAdd(HC_Kind), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), pi_OutDR_Type);
                val = executeSelectQuery(szSql, ref TempDataTable);
                if (val == 0)
                {
                    szSql = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff WHERE HC_Kind = {0} And PHeight = 0 And PLength >= {1} And Series = {2} And OutDR_Type = {3} Order By PLength";
                    szSql = string.Format(szSql, StringAdd(HC_Kind), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0);
                    val = executeSelectQuery(szSql, ref TempDataTable);
                }

                // If pd_Length equals a stored length, both queries return that row and both end
                // points are the same.
                if (val > 0)
                {
                    Length[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PLength"].ToString());
                    NTC[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PCoeff"].ToString());
                }
                else
                {
                    return false;
                }
                releaseDataTable(ref TempDataTable);

                if (ret)
                {
                    // Combines the two neighbours at pd_Length through LineApproximation.
                    PCoeff = ClsSTC_GLB.STC_GLB.LineApproximation(Length[0], Length[1],
                          NTC[0], NTC[1], pd_Length);
                }
            }
            catch (Exception except)
            {
                SubMessageOut(1, "Get_HeatingPipeLengthCoeff_Minus: " + except.Message.ToString());
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Finds a branch pipe coefficient from the ChngRate column of M_BrcPPChange_FM, keyed by
        /// indoor model code, HC_Kind and PipeLength; there is no outdoor-type fallback here.
        /// </summary>
        public bool Get_BrnchPPLengthCoeff(string HC_Kind, string ps_INDR_ModelCD, double pd_Length, out double PCoeff)
        {
            bool ret = true;
            DataTable TempDataTable = null;
            string szSql = "";
            double[] NTC = new double[2];
            double[] Length = new double[2];

            PCoeff = 1;

            try
            {
                // ps_INDR_ModelCD is formatted in as passed, while HC_Kind goes through StringAdd.
                szSql = " SELECT * FROM M_BrcPPChange_FM WHERE INDR_ModelCD = {0} And HC_Kind = {1} And PipeLength <= {2} Order By PipeLength desc";
                szSql = string.Format(szSql, ps_INDR_ModelCD, StringAdd(HC_Kind), Utils.ConvertDecimalSeparator(pd_Length));

                if (executeSelectQuery(szSql, ref TempDataTable) > 0)
                {
                    Length[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PipeLength"].ToString());
                    NTC[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["ChngRate"].ToString());
                }
                else
                {
                    // No row at or below pd_Length returns false with PCoeff 1; the second query
                    // does the same above the largest stored length.
                    return false;
                }

                szSql = " SELECT * FROM M_BrcPPChange_FM WHERE INDR_ModelCD = {0} And HC_Kind = {1} And PipeLength >= {2} Order By PipeLength";
                szSql = string.Format(szSql, ps_INDR_ModelCD, StringAdd(HC_Kind), Utils.ConvertDecimalSeparator(pd_Length));

                if (executeSelectQuery(szSql, ref TempDataTable) > 0)
                {
                    Length[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PipeLength"].ToString());
                    NTC[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["ChngRate"].ToString());
                }
                else
                {
                    return false;
                }
                releaseDataTable(ref TempDataTable);

                if (ret)
                {
                    // ret is always true at this point; the two ChngRate values are combined at
                    // pd_Length.
                    PCoeff = ClsSTC_GLB.STC_GLB.LineApproximation(Length[0], Length[1], NTC[0], NTC[1], pd_Length);
                }
            }
            catch (Exception except)
            {
                SubMessageOut(1, "Get_BrnchPPLengthCoeff: " + except.Message.ToString());
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Finds a main pipe coefficient from M_MPPChange_FM with the same two-row search as
        /// Get_BrnchPPLengthCoeff, without a model key.
        /// </summary>
        public bool Get_MainPPLengthCoeff(string HC_Kind, double pd_Length, out double PCoeff)
        {
            bool ret = true;
            DataTable TempDataTable = null;
            string szSql = "";
            double[] NTC = new double[2];
            double[] Length = new double[2];

            PCoeff = 1;

            try
            {
                // Row 0 of the descending order is the nearest PipeLength at or below pd_Length;
                // for lengths 10, 50 and 100 and pd_Length 30 it is 10, and the ascending query
                // below gives 50.
                szSql = " SELECT * FROM M_MPPChange_FM WHERE HC_Kind = {0} And PipeLength <= {1} Order By PipeLength desc";
                szSql = string.Format(szSql, StringAdd(HC_Kind), Utils.ConvertDecimalSeparator(pd_Length));

                if (executeSelectQuery(szSql, ref TempDataTable) > 0)
                {
                    Length[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PipeLength"].ToString());
                    NTC[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["ChngRate"].ToString());
                }
                else
                {
                    return false;
                }

                szSql = " SELECT * FROM M_MPPChange_FM WHERE HC_Kind = {0} And PipeLength >= {1} Order By PipeLength";
                szSql = string.Format(szSql, StringAdd(HC_Kind), Utils.ConvertDecimalSeparator(pd_Length));

                if (executeSelectQuery(szSql, ref TempDataTable) > 0)
                {
                    Length[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PipeLength"].ToString());
                    NTC[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["ChngRate"].ToString());
                }
                else
                {
                    return false;
                }
                // The table is released only after both reads succeed.
                releaseDataTable(ref TempDataTable);

                if (ret)
                {
                    // Both ChngRate neighbours and their lengths feed LineApproximation at
                    // pd_Length; an exception leaves ret false and PCoeff 1.
                    PCoeff = ClsSTC_GLB.STC_GLB.LineApproximation(Length[0], Length[1], NTC[0], NTC[1], pd_Length);
                }
            }
            catch (Exception except)
            {
                SubMessageOut(1, "Get_MainPPLengthCoeff: " + except.Message.ToString());
                ret = false;
            }

            return ret;
        }
    }
}
