/*
 * Reads lookup and master data for series, indoor and outdoor models from the database through
 * executeSelectQuery, which fills a DataTable passed by ref and returns a count that these methods
 * treat as the number of rows found. Methods that return tables hand back a DataTable.Copy of the
 * filled table, taken before releaseDataTable is called on the working table. Many lookups retry
 * with 0 in place of a specific type or model when the exact query finds no rows, so rows keyed 0
 * act as the generic default for a series. Two methods find the table rows on each side of a
 * temperature or connection percentage and pass them to LineApproximation. Every method catches
 * its own exceptions, reports them through SubMessageOut with the method name, and returns a
 * fallback value: null for tables, false or 0 for most flags and counts, and the sentinels noted
 * on each method.
 */
using System;
using System.Windows.Forms;
using GalraTra;
using System.Data;
using System.Data.OleDb;
using System.Globalization;

namespace Inst_Output
{
    public partial class MDB_Access
    {
        /// <summary>
        /// Returns every row of M_MDBDistrict sorted by District; null only if the query or copy
        /// throws.
        /// </summary>
        public DataTable Get_M_MDBDistrict()
        {
            DataTable dataReader = null;
            DataTable dr = null;
            string strSQL = "";
            try
            {
                strSQL = "SELECT * FROM M_MDBDistrict Order By District";
                executeSelectQuery(strSQL, ref dr);
                // The copy is taken before releaseDataTable so the caller's table still holds the
                // rows after the working table is released.
                dataReader = dr.Copy();
                releaseDataTable(ref dr);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "Get_M_MDBDistrict: " + e.Message.ToString());
            }
            return dataReader;
        }

        /// <summary>
        /// Counts refrigerant systems of a series, meaning distinct outdoor indexes that have at
        /// least one joined indoor unit, leaving out outdoor units whose Outdr_Status is 2; returns
        /// 0 on error.
        /// </summary>
        public int Get_RefrigerantSystem_Nos( string ps_Series)
        {
            int nosAffected = 0;
            DataTable dr = null;
            string strSQL = "";
            try
            {
                strSQL = "SELECT D_Indoor.Outdr_Index";
                strSQL += " FROM D_Indoor INNER JOIN D_Outdoor ON (D_Indoor.Outdr_Index = D_Outdoor.Outdr_Index) AND (D_Indoor.Series = D_Outdoor.Series) ";
                // GROUP BY collapses the many indoor rows of one outdoor unit into a single row,
                // so the returned count is per outdoor unit; e.g. three indoor units on index 1
                // and two on index 4 give 2.
                strSQL += "WHERE D_Indoor.Series = {0} AND D_Outdoor.Outdr_Status <>2 GROUP BY D_Indoor.Outdr_Index";
                strSQL = string.Format(strSQL, StringAdd(ps_Series));
                nosAffected = executeSelectQuery(strSQL, ref dr);
                releaseDataTable(ref dr);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "Get_RefrigerantSystem_Nos: " + e.Message.ToString());
                nosAffected = 0;
            }
            return nosAffected;
        }

        /// <summary>
        /// Counts indoor units of one outdoor unit in a chosen wiring state; pi_Flg picks the query
        /// and ws_Outdr_Index is inserted as given, without StringAdd, so the caller passes it in
        /// the form the SQL needs.
        /// </summary>
        public int get_IndoorNos(int pi_Flg, string ps_Series, string ws_Outdr_Index)
        {
            int indoorNos = 0;
            DataTable dr = null;
            string str = "";

            try
            {
                // Flag 0 takes the indoor units of an outdoor unit listed by the Q_NoWiredOutr
                // query.
                if (pi_Flg == 0)
                {
                    str = " SELECT D_Indoor.INDR_Index FROM Q_NoWiredOutr INNER JOIN D_Indoor ON (Q_NoWiredOutr.Outdr_Index = D_Indoor.Outdr_Index) AND (Q_NoWiredOutr.Series = D_Indoor.Series) WHERE Q_NoWiredOutr.Series = {0} And Q_NoWiredOutr.Outdr_Index = {1}";
                    str = string.Format(str, this.StringAdd(ps_Series), ws_Outdr_Index);
                }
                else if (pi_Flg == 2)
                {
                    // Flag 2 counts indoor units whose wiring row has RCGrNo equal to its
                    // CnectOrder, on outdoor units whose status is not 2.
                    str = " SELECT D_Indoor.INDR_Index";
                    str = str + " FROM (D_Outdoor INNER JOIN D_Indoor ON (D_Outdoor.Series = D_Indoor.Series)  AND (D_Outdoor.Outdr_Index = D_Indoor.Outdr_Index))  LEFT JOIN D_Wired ON (D_Indoor.Series = D_Wired.Series)  AND (D_Indoor.CnectOrder = D_Wired.CnectOrder)  AND (D_Indoor.Outdr_Index = D_Wired.Outdr_Index)";
                    str = str + " WHERE D_Wired.RCGrNo = [D_Wired.CnectOrder] AND D_Indoor.Series ={0} AND D_Outdoor.Outdr_Index = {1} AND D_Outdoor.Outdr_Status <> 2";
                    str = string.Format(str, this.StringAdd(ps_Series), ws_Outdr_Index);
                }
                else
                {
                    // Any flag other than 0 or 2, including 1, counts indoor units of outdoor
                    // units listed by Q_PartWiredOutr whose RCGrNo is 0 or has no D_Wired row at
                    // all; the LEFT JOIN is what lets the Is Null case match.
                    str = " SELECT D_Indoor.INDR_Index FROM Q_PartWiredOutr INNER JOIN (D_Indoor LEFT JOIN D_Wired ON (D_Indoor.Outdr_Index = D_Wired.Outdr_Index) AND (D_Indoor.CnectOrder = D_Wired.CnectOrder) AND (D_Indoor.Series = D_Wired.Series)) ON (Q_PartWiredOutr.Series = D_Indoor.Series) AND (Q_PartWiredOutr.Outdr_Index = D_Indoor.Outdr_Index) WHERE (D_Wired.RCGrNo = 0 Or D_Wired.RCGrNo Is Null) AND D_Indoor.Series = {0} AND Q_PartWiredOutr.Outdr_Index = {1}";
                    str = string.Format(str, this.StringAdd(ps_Series), ws_Outdr_Index);
                }

                // Only the count is kept; the rows themselves are released at once, and an
                // exception leaves the result at 0.
                indoorNos = executeSelectQuery(str, ref dr);
                releaseDataTable(ref dr);
            }
            catch (Exception exception)
            {
                SubMessageOut(1, "get_IndoorNos: " + exception.Message.ToString());
            }
            return indoorNos;
        }

        /// <summary>
        /// Returns the default branch box rows for a series and an indoor unit count, with no
        /// fallback, so a count the table lacks gives an empty table.
        /// </summary>
        public DataTable Get_M_Default_BranchBox(string ps_Series, int pi_IndoorNos)
        {
            DataTable dataReader = null;
            DataTable dr = null;
            string strSQL = "";
            try
            {
                strSQL = " SELECT * FROM M_Default_BranchBox WHERE Series = {0} And IndoorNos = {1}";
                strSQL = string.Format(strSQL, StringAdd(ps_Series), pi_IndoorNos);
                executeSelectQuery(strSQL, ref dr);
                dataReader = dr.Copy();
                releaseDataTable(ref dr);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "Get_M_Default_BranchBox: " + e.Message.ToString());
            }
            return dataReader;
        }

        /// <summary>
        /// Returns the single user default row whose id is 1, as a table named Userdefault.
        /// </summary>
        public DataTable Get_M_Userdefault()
        {
            DataTable dataReader = null;
            DataTable dr = null;
            string strSQL = "";
            try
            {
                strSQL = "SELECT * FROM M_Userdefault Where id = 1";
                executeSelectQuery(strSQL, ref dr);
                dataReader = dr.Copy();
                releaseDataTable(ref dr);
                // The name is set on the copy, after release, so it is the returned table that
                // carries it.
                dataReader.TableName = "Userdefault";
            }
            catch (Exception e)
            {
                SubMessageOut(1, "Get_M_Userdefault: " + e.Message.ToString());
            }
            return dataReader;
        }

        /// <summary>
        /// Looks up default settings for an outdoor type and, when that type has no row, falls back
        /// to the series row stored with OutDR_Type 0.
        /// </summary>
        public DataTable Get_Default_Outdoor_Type(string ps_Series, int pi_OutDR_Type)
        {
            DataTable dataReader = null;
            DataTable dr = null;
            string strSQL = "";
            try
            {
                strSQL = "SELECT * FROM M_Default_OutdoorType WHERE Series = {0} And OutDR_Type = {1}";
                strSQL = string.Format(strSQL, StringAdd(ps_Series), pi_OutDR_Type);
                // Example: series with rows only for types 0 and 3, asked for type 5, finds
                // nothing and returns the type 0 row; asked for type 3 it returns the type 3 row.
                if (executeSelectQuery(strSQL, ref dr) == 0)
                {
                    strSQL = "SELECT * FROM M_Default_OutdoorType WHERE Series = {0} And OutDR_Type = 0";
                    strSQL = string.Format(strSQL, StringAdd(ps_Series));
                    executeSelectQuery(strSQL, ref dr);
                }
                dataReader = dr.Copy();
                releaseDataTable(ref dr);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "Get_Default_Outdoor_Type: " + e.Message.ToString());
            }
            return dataReader;
        }

        /// <summary>
        /// Finds indoor-type settings for an outdoor type, trying four keys in turn and stopping at
        /// the first that returns rows: exact outdoor and indoor type, then outdoor type 0, then
        /// indoor type 0, then both 0.
        /// </summary>
        public DataTable Get_M_Indr_Base_Outdr(string ps_Series, int pi_OutDR_Type, int pi_INDR_Type)
        {
            DataTable dataReader = null;
            DataTable dr = null;
            string strSQL = "";
            try
            {
                strSQL = "SELECT * FROM M_Indr_Base_Outdr WHERE Series = {0} And OutDR_Type = {1} And INDR_Type = {2}";
                strSQL = string.Format(strSQL, StringAdd(ps_Series), pi_OutDR_Type, pi_INDR_Type);
                // Example: OutDR_Type 2 and INDR_Type 7 try (2,7), (0,7), (2,0) and (0,0); if only
                // (2,0) exists it is returned, so a generic outdoor row wins over a generic indoor
                // row.
                if (executeSelectQuery(strSQL, ref dr) == 0)
                {
                    strSQL = "SELECT * FROM M_Indr_Base_Outdr WHERE Series = {0} And OutDR_Type = {1} And INDR_Type = {2}";
                    strSQL = string.Format(strSQL, StringAdd(ps_Series), 0, pi_INDR_Type);
                    if (executeSelectQuery(strSQL, ref dr) == 0)
                    {
                        strSQL = "SELECT * FROM M_Indr_Base_Outdr WHERE Series = {0} And OutDR_Type = {1} And INDR_Type = {2}";
                        strSQL = string.Format(strSQL, StringAdd(ps_Series), pi_OutDR_Type, 0);
                        if (executeSelectQuery(strSQL, ref dr) == 0)
                        {
                            strSQL = "SELECT * FROM M_Indr_Base_Outdr WHERE Series = {0} And OutDR_Type = {1} And INDR_Type = {2}";
                            strSQL = string.Format(strSQL, StringAdd(ps_Series), 0, 0);
                            executeSelectQuery(strSQL, ref dr);
                        }
                    }
                }
                dataReader = dr.Copy();
                releaseDataTable(ref dr);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "Get_M_Indr_Base_Outdr: " + e.Message.ToString());
            }
            return dataReader;
        }

        /// <summary>
        /// True when M_Available_Series holds at least one row for the district and series; false
        /// when none match or the query throws.
        /// </summary>
        public bool Is_Available_Series(string ps_Series, string ps_District)
        {
            bool ret = false;
            DataTable dr = null;
            string strSQL = "";
            try
            {
                strSQL = "SELECT * FROM M_Available_Series Where District = {0} And Series = {1}";
                // The district is inserted as given while the series goes through StringAdd, so
                // the caller supplies the district in the form the SQL needs.
                strSQL = string.Format(strSQL, ps_District, StringAdd(ps_Series));
                if (executeSelectQuery(strSQL, ref dr) > 0)
                {
                    ret = true;
                }
                releaseDataTable(ref dr);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "Is_Available_Series: " + e.Message.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Returns the availability rows for a district and series joined with their M_Language
        /// message.
        /// </summary>
        public DataTable get_Available_Series(string ps_Series, string ps_District)
        {
            DataTable dataReader = null;
            DataTable dr = null;
            string strSQL = "";
            try
            {
                strSQL = "SELECT *, M_Language.Message FROM M_Available_Series INNER JOIN M_Language ON M_Available_Series.Msg_No = M_Language.Msg_No Where District = {0} And Series = {1}";
                strSQL = string.Format(strSQL, ps_District, StringAdd(ps_Series));
                // Unlike most table getters here, an empty result returns null rather than an
                // empty copy, so callers must test for null.
                if (executeSelectQuery(strSQL, ref dr) > 0)
                {
                    dataReader = dr.Copy();
                }
                releaseDataTable(ref dr);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_Available_Series: " + e.Message.ToString());
            }
            return dataReader;
        }
        /// <summary>
        /// Lists the series available in a district with their picture file name and language
        /// message, ordered by DispOrder.
        /// </summary>
        public DataTable get_Available_SeriesName(string ps_District)
        {
            DataTable dataReader = null;
            DataTable dr = null;
            string strSQL = "";
            try
            {
                // Series with DispOrder 0 or below are left out, and a series lacking a matching
                // M_Language row drops out through the inner join.
                strSQL = "SELECT M_Series.*, M_Available_Series.Pict_FileName As Pict_FileName, M_Language.Message As Message FROM (M_Series INNER JOIN M_Available_Series ON M_Series.Series = M_Available_Series.Series) INNER JOIN M_Language ON M_Series.MsgNo = M_Language.Msg_No WHERE M_Series.DispOrder > 0 AND M_Available_Series.District = {0} ORDER BY M_Series.DispOrder";
                strSQL = string.Format(strSQL, ps_District);
                if (executeSelectQuery(strSQL, ref dr) > 0)
                {
                    dataReader = dr.Copy();
                }
                releaseDataTable(ref dr);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_Available_SeriesName: " + e.Message.ToString());
            }
            return dataReader;
        }

        /// <summary>
        /// Returns the calculation coefficients for an outdoor model and heating or cooling kind,
        /// falling back to the model 0 row for that kind when the model has none.
        /// </summary>
        public DataTable Get_M_Outdr_CalcCoeff(int pi_OutDR_Model, string ps_HC_Kind)
        {
            DataTable dataReader = null;
            DataTable dr = null;
            string strSQL = "";
            try
            {
                strSQL = "SELECT * FROM M_Outdr_CalcCoeff Where OutDR_Model = {0} And HC_Kind = {1}";
                strSQL = string.Format(strSQL, pi_OutDR_Model, StringAdd(ps_HC_Kind));
                // The fallback keeps HC_Kind and only swaps the model for 0, so a missing kind
                // still yields an empty table.
                if (executeSelectQuery(strSQL, ref dr) == 0)
                {
                    strSQL = "SELECT * FROM M_Outdr_CalcCoeff Where OutDR_Model = {0} And HC_Kind = {1}";
                    strSQL = string.Format(strSQL, 0, StringAdd(ps_HC_Kind));
                    executeSelectQuery(strSQL, ref dr);
                }
                dataReader = dr.Copy();
                releaseDataTable(ref dr);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "Get_M_Outdr_CalcCoeff: " + e.Message.ToString());
            }
            return dataReader;
        }

        /// <summary>
        /// Checks a blocklist: any M_Indr_NoCnct_Outdr row for the key means the indoor model may
        /// not be connected, so the default is true.
        /// </summary>
        public bool Is_Conectable_IndrModel(string ps_Series, int pi_OutDR_Type, int pi_INDR_Type, int pi_INDR_Model)
        {
            bool ret = true;
            DataTable dr = null;
            string strSQL = "";
            try
            {
                strSQL = "SELECT * FROM M_Indr_NoCnct_Outdr Where Series = {0} And OutDR_Type = {1} And INDR_Type = {2} And INDR_Model = {3}";
                strSQL = string.Format(strSQL, StringAdd(ps_Series), pi_OutDR_Type, pi_INDR_Type, pi_INDR_Model);
                int nosAffected = executeSelectQuery(strSQL, ref dr);

                // With no row for the specific model, a row stored with INDR_Model 0 blocks every
                // model of that indoor type on that outdoor type.
                if (nosAffected == 0)
                {
                    strSQL = "SELECT * FROM M_Indr_NoCnct_Outdr Where Series = {0} And OutDR_Type = {1} And INDR_Type = {2} And INDR_Model = {3}";
                    strSQL = string.Format(strSQL, StringAdd(ps_Series), pi_OutDR_Type, pi_INDR_Type, 0);
                    nosAffected = executeSelectQuery(strSQL, ref dr);
                }
                // Example: no row for model 45 but a row for model 0 gives false; no row for
                // either gives true.
                if (nosAffected > 0)
                {
                    ret = false;
                }
                releaseDataTable(ref dr);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "Is_Conectable_IndrModel: " + e.Message.ToString());
            }
            return ret;
        }

        /// <summary>
        /// True when M_PipeSize_B has rows with a nonzero ActPLength for the series and outdoor
        /// type, or failing that for outdoor type 0.
        /// </summary>
        public bool Ischange_PipeDiaSize_B(string ps_Series, int pi_OutDR_Type)
        {
            bool ret = false;
            DataTable dr = null;
            string strSQL = "";
            try
            {
                strSQL = " SELECT * FROM M_PipeSize_B WHERE Series = {0} And OutDR_Type = {1} And ActPLength <> 0";
                strSQL = string.Format(strSQL, StringAdd(ps_Series), pi_OutDR_Type);

                int nosAffected = executeSelectQuery(strSQL, ref dr);
                // The type 0 rows are consulted only when the specific type has none, so a
                // specific type's rows decide the answer when they exist.
                if (nosAffected == 0)
                {
                    strSQL = " SELECT * FROM M_PipeSize_B WHERE Series = {0} And OutDR_Type = {1} And ActPLength <> 0";
                    strSQL = string.Format(strSQL, StringAdd(ps_Series), 0);
                    nosAffected = executeSelectQuery(strSQL, ref dr);
                }
                if (nosAffected > 0)
                {
                    ret = true;
                }
                releaseDataTable(ref dr);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "Ischange_PipeDiaSize_B: " + e.Message.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Returns the After_Eqatn value of the coefficient row for a model and kind; 0 when no row
        /// exists, -1 when the query throws, so callers can tell the two apart.
        /// </summary>
        public int IsNeed2Calc_afterOutdrCapaCalc(int pi_OutDR_Model, string ps_HC_Kind)
        {
            int ret = 0;
            DataTable dr = null;
            string strSQL = "";
            try
            {
                strSQL = "SELECT * FROM M_Outdr_CalcCoeff Where OutDR_Model = {0} And HC_Kind = {1}";
                strSQL = string.Format(strSQL, pi_OutDR_Model, StringAdd(ps_HC_Kind));
                if (executeSelectQuery(strSQL, ref dr) > 0)
                {
                    // Only the first row is read, and unlike Get_M_Outdr_CalcCoeff there is no
                    // fallback to model 0.
                    ret = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr.Rows[0]["After_Eqatn"].ToString());
                }
                releaseDataTable(ref dr);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "IsNeed2Calc_afterOutdrCapaCalc: " + e.Message.ToString());
                // -1 separates a failure from the 0 returned when no row matches.
                ret = -1;
            }
            return ret;
        }

        /// <summary>
        /// Returns the power consumption limit at the nearest tabled temperature at or above the
        /// given one when the given consumption exceeds it, and -100 otherwise.
        /// </summary>
        public double IsNeed_OutdooeCapaCompensation(int pi_OutDR_Model, double pd_Outdr_Temp_C, double pd_Pw_Consumption)
        {
            double ret = -100;
            DataTable dr = null;
            string strSQL = "";
            try
            {
                strSQL = " SELECT * FROM M_C1OuterCapaRevice WHERE OutDR_Model = {0} And Outdr_Temp_C >= {1} Order By Outdr_Temp_C Asc";
                // InvariantCulture keeps the decimal point in the SQL text, so a temperature of
                // 3.5 is never written as 3,5 under a comma-decimal culture.
                strSQL = string.Format(CultureInfo.InvariantCulture, strSQL, pi_OutDR_Model, pd_Outdr_Temp_C);
                if (executeSelectQuery(strSQL, ref dr) > 0)
                {
                    double criteria = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr.Rows[0]["Pw_Consumption"].ToString());
                    // Example: the first row at or above 3.5 has Pw_Consumption 4.0; an input of
                    // 5.0 returns 4.0, while 4.0 or 3.0 return -100 because the test is strictly
                    // less than.
                    if (criteria < pd_Pw_Consumption)
                    {
                        ret = criteria;
                    }
                }
                releaseDataTable(ref dr);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "IsNeed_OutdooeCapaCompensation: " + e.Message.ToString());
                ret = -100;
            }
            return ret;
        }

        /// <summary>
        /// Finds the C1 coefficient for a model at a temperature from the two table rows around it,
        /// returning 1.00 when either side has no row or on error.
        /// </summary>
        public double get_OuterCapaRevice_C1Coeff(int pi_OutDR_Model, double pd_Outdr_Temp_C)
        {
            double ret = 1.00;
            DataTable dr = null;
            string strSQL = "";
            double[] dTemp00 = new double[2];
            double[] dTemp01 = new double[2];
            try
            {
                // Ascending order makes the first row the smallest tabled temperature at or above
                // the input, the upper bracket.
                strSQL = " SELECT Coeff_C1, Outdr_Temp_C FROM M_C1OuterCapaRevice WHERE OutDR_Model = {0} And Outdr_Temp_C >= {1} Order By Outdr_Temp_C Asc";
                strSQL = string.Format(CultureInfo.InvariantCulture, strSQL, pi_OutDR_Model, pd_Outdr_Temp_C);
                if (executeSelectQuery(strSQL, ref dr) > 0)
                {
                    dTemp01[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr.Rows[0]["Outdr_Temp_C"].ToString());
                    dTemp00[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr.Rows[0]["Coeff_C1"].ToString());
                }
                else
                {
                    return ret;
                }

                // Descending order makes the first row the largest tabled temperature at or below
                // the input; e.g. rows at 0, 5 and 10 with input 3.5 give upper 5 and lower 0.
                strSQL = " SELECT Coeff_C1, Outdr_Temp_C FROM M_C1OuterCapaRevice WHERE OutDR_Model = {0} And Outdr_Temp_C <= {1} Order By Outdr_Temp_C Desc";
                strSQL = string.Format(CultureInfo.InvariantCulture, strSQL, pi_OutDR_Model, pd_Outdr_Temp_C);
                if (executeSelectQuery(strSQL, ref dr) > 0)
                {
                    dTemp01[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr.Rows[0]["Outdr_Temp_C"].ToString());
                    dTemp00[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr.Rows[0]["Coeff_C1"].ToString());
                }
                else
                {
                    return ret;
                }
                releaseDataTable(ref dr);

                // Argument order is upper temperature, lower temperature, their two coefficients,
                // then the input; an input exactly on a tabled temperature makes both points the
                // same row.
                ret = ClsSTC_GLB.STC_GLB.LineApproximation(dTemp01[0], dTemp01[1], dTemp00[0], dTemp00[1], pd_Outdr_Temp_C);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_OuterCapaRevice_C1Coeff: " + e.Message.ToString());
                ret = 1;
            }
            return ret;
        }

        /// <summary>
        /// Finds the C2 coefficient for a model from the connection percentage, returning 1.00 when
        /// any of the three lookups finds no row or on error.
        /// </summary>
        public double get_OuterCapaRevice_C2Coeff(int pi_OutDR_Model, double pd_Outdr_Temp_C, double pd_cnctPct)
        {
            double ret = 1.00;
            DataTable dr = null;
            string strSQL = "";
            double[] dTemp00 = new double[2];
            double[] dTemp01 = new double[2];
            double dRefTemp = 0.00;
            try
            {
                // The temperature is not bracketed: the nearest tabled temperature at or above the
                // input is picked, and only rows at that exact temperature are used afterwards.
                strSQL = " SELECT Outdr_Temp_C FROM M_C2OuterCapaRevice WHERE OutDR_Model = {0} And Outdr_Temp_C >= {1} Order By Outdr_Temp_C Asc";
                strSQL = string.Format(CultureInfo.InvariantCulture, strSQL, pi_OutDR_Model, pd_Outdr_Temp_C);
                if (executeSelectQuery(strSQL, ref dr) > 0)
                {
                    dRefTemp = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr.Rows[0]["Outdr_Temp_C"].ToString());
                }
                else
                {
                    return ret;
                }

                // Within the picked temperature, the first row at or above the connection
                // percentage is the upper bracket.
                strSQL = " SELECT Connect, Coeff_C2 FROM M_C2OuterCapaRevice WHERE OutDR_Model = {0} And Outdr_Temp_C = {1} And Connect >= {2} Order By Connect Asc";
                strSQL = string.Format(CultureInfo.InvariantCulture, strSQL, pi_OutDR_Model, dRefTemp, pd_cnctPct);
                if (executeSelectQuery(strSQL, ref dr) > 0)
                {
                    dTemp01[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr.Rows[0]["Connect"].ToString());
                    dTemp00[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr.Rows[0]["Coeff_C2"].ToString());
                }
                else
                {
                    return ret;
                }

                // Example: rows at Connect 50, 100 and 130 with pd_cnctPct 80 give upper 100 and
                // lower 50; an input above 130 finds no upper row and returns 1.00.
                strSQL = " SELECT Connect, Coeff_C2 FROM M_C2OuterCapaRevice WHERE OutDR_Model = {0} And Outdr_Temp_C = {1} And Connect <= {2} Order By Connect Desc";
                strSQL = string.Format(CultureInfo.InvariantCulture, strSQL, pi_OutDR_Model, dRefTemp, pd_cnctPct);
                if (executeSelectQuery(strSQL, ref dr) > 0)
                {
                    dTemp01[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr.Rows[0]["Connect"].ToString());
                    dTemp00[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr.Rows[0]["Coeff_C2"].ToString());
                }
                else
                {
                    return ret;
                }
                releaseDataTable(ref dr);

                // Same argument order as the C1 lookup, with the connection percentage as the
                // input value.
                ret = ClsSTC_GLB.STC_GLB.LineApproximation(dTemp01[0], dTemp01[1], dTemp00[0], dTemp00[1], pd_cnctPct);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_OuterCapaRevice_C2Coeff: " + e.Message.ToString());
                ret = 1;
            }
            return ret;
        }

        /// <summary>
        /// Returns the temperature of the M_C1OuterCapaRevice row flagged specialTempzone = 1 for a
        /// model, or -100 when none is flagged or the query throws.
        /// </summary>
        public double get_SpecialTempZone(int pi_OutDR_Model)
        {
            double ret = -100;
            DataTable dr = null;
            string strSQL = "";
            try
            {
                strSQL = " SELECT Outdr_Temp_C FROM M_C1OuterCapaRevice WHERE OutDR_Model = {0} And specialTempzone = 1";
                strSQL = string.Format(strSQL, pi_OutDR_Model);
                if (executeSelectQuery(strSQL, ref dr) > 0)
                {
                    // If several rows are flagged, only the first returned is used.
                    ret = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr.Rows[0]["Outdr_Temp_C"].ToString());
                }
                releaseDataTable(ref dr);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_SpecialTempZone: " + e.Message.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Returns the M_Indoor_change rows for a voltage value; the string overload below selects
        /// by indoor model instead.
        /// </summary>
        public DataTable get_M_Indoor_change(int pi_voltage)
        {
            DataTable dataReader = null;
            DataTable dr = null;
            string strSQL = "";
            try
            {
                strSQL = "SELECT * FROM M_Indoor_change Where voltage = {0}";
                strSQL = string.Format(strSQL, pi_voltage);
                executeSelectQuery(strSQL, ref dr);
                dataReader = dr.Copy();
                releaseDataTable(ref dr);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_M_Indoor_change: " + e.Message.ToString());
            }
            return dataReader;
        }

        /// <summary>
        /// Returns the M_Indoor_change rows for one indoor model.
        /// </summary>
        public DataTable get_M_Indoor_change(string ps_INDR_Model)
        {
            DataTable dataReader = null;
            DataTable dr = null;
            string strSQL = "";
            try
            {
                strSQL = "SELECT * FROM M_Indoor_change Where INDR_Model = {0}";
                // The model is inserted as given, not through StringAdd, so the caller supplies it
                // in the form the SQL needs; the same holds for the other string-keyed change
                // lookups below.
                strSQL = string.Format(strSQL, ps_INDR_Model);
                executeSelectQuery(strSQL, ref dr);
                dataReader = dr.Copy();
                releaseDataTable(ref dr);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_M_Indoor_change(Model): " + e.Message.ToString());
            }
            return dataReader;
        }

        /// <summary>
        /// Returns the M_Series_change rows for a voltage value.
        /// </summary>
        public DataTable get_M_Series_change(int pi_voltage)
        {
            DataTable dataReader = null;
            DataTable dr = null;
            string strSQL = "";
            try
            {
                strSQL = "SELECT * FROM M_Series_change Where voltage = {0}";
                strSQL = string.Format(strSQL, pi_voltage);
                executeSelectQuery(strSQL, ref dr);
                dataReader = dr.Copy();
                releaseDataTable(ref dr);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_M_Series_change: " + e.Message.ToString());
            }
            return dataReader;
        }

        /// <summary>
        /// Returns the M_Series_change rows for a series and outdoor type; only the series goes
        /// through StringAdd.
        /// </summary>
        public DataTable get_M_Series_change(string ps_Series, string ps_ps_Outdr_Type)
        {
            DataTable dataReader = null;
            DataTable dr = null;
            string strSQL = "";
            try
            {
                strSQL = "SELECT * FROM M_Series_change Where Series = {0} And Outdr_Type = {1}";
                strSQL = string.Format(strSQL, StringAdd(ps_Series), ps_ps_Outdr_Type);
                executeSelectQuery(strSQL, ref dr);
                dataReader = dr.Copy();
                releaseDataTable(ref dr);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_M_Series_change2: " + e.Message.ToString());
            }
            return dataReader;
        }

        /// <summary>
        /// Returns the M_Outdoor_change rows for a voltage value.
        /// </summary>
        public DataTable get_M_Outdoor_change(int pi_voltage)
        {
            DataTable dataReader = null;
            DataTable dr = null;
            string strSQL = "";
            try
            {
                strSQL = "SELECT * FROM M_Outdoor_change Where voltage = {0}";
                strSQL = string.Format(strSQL, pi_voltage);
                executeSelectQuery(strSQL, ref dr);
                dataReader = dr.Copy();
                releaseDataTable(ref dr);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_M_Outdoor_change: " + e.Message.ToString());
            }
            return dataReader;
        }

        /// <summary>
        /// Returns the M_Outdoor_change rows for one outdoor model.
        /// </summary>
        public DataTable get_M_Outdoor_change(string ps_OutDR_Model)
        {
            DataTable dataReader = null;
            DataTable dr = null;
            string strSQL = "";
            try
            {
                strSQL = "SELECT * FROM M_Outdoor_change Where OutDR_Model = {0}";
                strSQL = string.Format(strSQL, ps_OutDR_Model);
                executeSelectQuery(strSQL, ref dr);
                dataReader = dr.Copy();
                releaseDataTable(ref dr);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_M_Outdoor_change: " + e.Message.ToString());
            }
            return dataReader;
        }

        /// <summary>
        /// Returns the M_Header_change rows for a voltage value.
        /// </summary>
        public DataTable get_M_Header_change(int pi_voltage)
        {
            DataTable dataReader = null;
            DataTable dr = null;
            string strSQL = "";
            try
            {
                strSQL = "SELECT * FROM M_Header_change Where voltage = {0}";
                strSQL = string.Format(strSQL, pi_voltage);
                executeSelectQuery(strSQL, ref dr);
                dataReader = dr.Copy();
                releaseDataTable(ref dr);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_M_Header_change: " + e.Message.ToString());
            }
            return dataReader;
        }


        /// <summary>
        /// Returns the M_Header_change rows matching series, indoor model code and header info;
        /// only the series goes through StringAdd.
        /// </summary>
        public DataTable get_M_Header_change(string ps_Series, string ps_INDR_ModelCD, string ps_HdrInfo)
        {
            DataTable dataReader = null;
            DataTable dr = null;
            string strSQL = "";
            try
            {
                strSQL = "SELECT * FROM M_Header_change Where Series = {0} And INDR_ModelCD = {1} And HdrInfo = {2}";
                strSQL = string.Format(strSQL, StringAdd(ps_Series), ps_INDR_ModelCD, ps_HdrInfo);
                executeSelectQuery(strSQL, ref dr);
                dataReader = dr.Copy();
                releaseDataTable(ref dr);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_M_Header_change2: " + e.Message.ToString());
            }
            return dataReader;
        }

        /// <summary>
        /// Returns the default connection rows for an outdoor model, as an empty table when none
        /// exist.
        /// </summary>
        public DataTable get_M_Connectin_Default(string ps_OutDR_Model)
        {
            DataTable dataReader = null;
            DataTable dr = null;
            string strSQL = "";
            try
            {
                strSQL = "SELECT * FROM M_Connectin_Default Where OutDR_Model = {0}";
                strSQL = string.Format(strSQL, ps_OutDR_Model);
                executeSelectQuery(strSQL, ref dr);
                dataReader = dr.Copy();
                releaseDataTable(ref dr);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_M_Connectin_Default: " + e.Message.ToString());
            }
            return dataReader;
        }

        /// <summary>
        /// Counts how many of the five indoor slots INDR_ModelCD_R1 to R5 are used in one
        /// connection pattern row of an outdoor model; 0 when the model has no patterns.
        /// </summary>
        public int get_ML_Connectin_Nos(string ps_OutDR_Model)
        {
            int ret = 0;
            DataTable dr = null;
            string strSQL = "";
            try
            {
                // Sorting by R5 first and reading the last row means that, with unused slots
                // holding 0, a pattern filling the highest slot is the one examined.
                strSQL = "SELECT * FROM M_Connectin_Pattern Where OutDR_Model = {0} Order By INDR_ModelCD_R5, INDR_ModelCD_R4, INDR_ModelCD_R3, INDR_ModelCD_R2";
                strSQL = string.Format(strSQL, ps_OutDR_Model);
                int nosAffected = executeSelectQuery(strSQL, ref dr);
                if (nosAffected > 0)
                {
                    // Slot columns are named by index, so the loop covers INDR_ModelCD_R1 through
                    // INDR_ModelCD_R5.
                    for (int ltemp00 = 0; ltemp00 < 5; ltemp00++)
                    {
                        string sFieldName = "INDR_ModelCD_R" + (ltemp00 + 1);
                        // The test is on the text of the value; example: a last row of 12, 7, 0,
                        // 0, 0 gives 2.
                        if (dr.Rows[nosAffected - 1][sFieldName].ToString() != "0")
                        {
                            ret++;
                        }
                    }
                }
                releaseDataTable(ref dr);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_ML_Connectin_Nos: " + e.Message.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Returns the CombinationNo of the pattern whose five slot codes equal the array for an
        /// outdoor model, or 0 when none matches.
        /// </summary>
        public int get_ML_CombinationNo(string ps_OutDR_Model, decimal[] pd_INDR_ModelCD)
        {
            int ret = 0;
            DataTable dr = null;
            string strSQL = "";
            try
            {
                strSQL = "SELECT CombinationNo FROM M_Connectin_Pattern Where OutDR_Model = {0} And INDR_ModelCD_R1 = {1} And INDR_ModelCD_R2 = {2} And INDR_ModelCD_R3 = {3} And INDR_ModelCD_R4 = {4} And INDR_ModelCD_R5 = {5}";
                // The array must hold at least five codes; a shorter one throws inside the try, is
                // reported, and yields 0.
                strSQL = string.Format(strSQL, ps_OutDR_Model, pd_INDR_ModelCD[0], pd_INDR_ModelCD[1], pd_INDR_ModelCD[2], pd_INDR_ModelCD[3], pd_INDR_ModelCD[4]);
                if (executeSelectQuery(strSQL, ref dr) > 0)
                {
                    // Only the first matching row is read if the pattern table holds duplicates.
                    ret = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr.Rows[0]["CombinationNo"].ToString());
                }
                releaseDataTable(ref dr);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_ML_Connectin_Nos: " + e.Message.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Returns every M_Connectin_Pattern row of an outdoor model that carries the given
        /// combination number.
        /// </summary>
        public DataTable get_ML_Combination(string ps_OutDR_Model, int CombinationNo)
        {
            DataTable dataReader = null;
            DataTable dr = null;
            string strSQL = "";
            try
            {
                strSQL = "SELECT * FROM M_Connectin_Pattern Where OutDR_Model = {0} And CombinationNo = {1}";
                strSQL = string.Format(strSQL, ps_OutDR_Model, CombinationNo);
                executeSelectQuery(strSQL, ref dr);
                dataReader = dr.Copy();
                releaseDataTable(ref dr);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_ML_Connectin_Nos: " + e.Message.ToString());
            }
            return dataReader;
        }

        /// <summary>
        /// Counts the selectable indoor models of a series and indoor type whose model code appears
        /// in T_MLConnect; the inner joins drop models without an M_Indoor row or a T_MLConnect
        /// entry.
        /// </summary>
        public int get_ML_ImdrModelNos(string ps_Series, string ps_INDR_Type)
        {
            int ret = 0;
            DataTable dr = null;
            string strSQL = "";
            try
            {
                strSQL = ""
                            + "SELECT M_Indr_Select.INDR_Model As ValueMember, M_Indoor.INDR_Name_G As DisplayMember"
                            + " FROM (M_Indr_Select INNER JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model)"
                            + " INNER JOIN T_MLConnect ON M_Indoor.INDR_ModelCD = T_MLConnect.INDR_ModelCD"
                            + " WHERE M_Indr_Select.Series = {0} AND M_Indr_Select.INDR_Type = {1} ORDER BY M_Indr_Select.INDR_Model";
                // The indoor type is inserted as given, without StringAdd.
                strSQL = string.Format(strSQL, StringAdd(ps_Series), ps_INDR_Type);
                ret = executeSelectQuery(strSQL, ref dr);
                releaseDataTable(ref dr);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_ML_ImdrModelNos: " + e.Message.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Returns indoor types of a series as ValueMember and DisplayMember columns, the names a
        /// Windows Forms list control binds to, ordered by DispOrder.
        /// </summary>
        public DataTable get_ML_IndrType_Comb(string ps_Series)
        {
            DataTable dataReader = null;
            DataTable dr = null;
            string strSQL = "";
            try
            {
                // Types whose Discon_Flg is 0 or null are kept, and the LEFT JOIN keeps a type
                // without a language row, giving it a null DisplayMember.
                strSQL = ""
                        + " SELECT M_IndrType.INDR_Type AS ValueMember, M_Language.Message AS DisplayMember"
                        + " FROM (Q_IndrTypeGr"
                        + " INNER JOIN M_IndrType ON (Q_IndrTypeGr.Series = M_IndrType.Series) AND (Q_IndrTypeGr.INDR_Type = M_IndrType.INDR_Type))"
                        + " LEFT JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No"
                        + " WHERE Q_IndrTypeGr.Series = {0} AND (M_IndrType.Discon_Flg = 0 or M_IndrType.Discon_Flg Is Null) ORDER BY M_IndrType.DispOrder";
                strSQL = string.Format(strSQL, StringAdd(ps_Series));
                executeSelectQuery(strSQL, ref dr);
                dataReader = dr.Copy();
                releaseDataTable(ref dr);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_ML_IndrType_Comb: " + e.Message.ToString());
            }
            return dataReader;
        }
    }
}
