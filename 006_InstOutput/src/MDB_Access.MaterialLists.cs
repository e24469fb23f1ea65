/*
 * Reads lookup tables and user-data tables from the database behind MDB_Access and returns them
 * either as DataTables or as single interpolated numbers. Most methods share one pattern. They
 * build SQL text with string.Format, fill a scratch table dt through executeSelectQuery, copy it
 * into dtRes and pass dt to releaseDataTable. On an exception they report through SubMessageOut(1,
 * ...) and return whatever dtRes held, which is null except in get_MaterialList_SP_PipeEHr. Three
 * numeric methods find the table rows just below and just above an input value and feed both
 * points to STC_GLB.LineApproximation. Only make_5Operators writes, and get_D_Operator runs it
 * before reading so that the first five operator rows exist.
 */
using System;
using System.Data;
using ClosedXML.Excel;
using ClsSTC_GLB;

namespace Inst_Output
{
    public partial class MDB_Access
    {

        /// <summary>
        /// Returns the PRSMAX0 value of M_RPSMAX_Pct at connection percentage pd_pct, for one
        /// outdoor model and HC_Kind, from the nearest row at or below pd_pct and the nearest row
        /// at or above it. For example, stored rows at Connect_Pct 50 and 100 with pd_pct 70 give
        /// dN = {50, 100}, and their PRSMAX0 values become dLen. LineApproximation then works from
        /// these at 70. It returns -9999 when a side has no row even after the model-0 retry, and
        /// -999 when anything throws.
        /// </summary>
        public double Get_M_RPSMAX_Pct(int pi_OutDR_Model, string HC_Kind, double pd_pct)
        {
            double functionReturnValue = 0;
            DataTable dt = null;
            string cmd_text = "";
            double[] dN = new double[2];
            double[] dLen = new double[2];

            try
            {
                // Descending order puts the largest Connect_Pct that is not above pd_pct into
                // Rows[0]. The percentage goes through Utils.ConvertDecimalSeparator before it is
                // placed in the SQL text, while HC_Kind is wrapped by StringAdd.
                cmd_text = " SELECT * FROM M_RPSMAX_Pct WHERE Connect_Pct <= {0} And OutDR_Model = {1} And HC_Kind = {2} Order By Connect_Pct desc";
                cmd_text = string.Format(cmd_text, Utils.ConvertDecimalSeparator(pd_pct), pi_OutDR_Model, StringAdd(HC_Kind));
                int cnt = executeSelectQuery(cmd_text, ref dt);

                // When this outdoor model has no row, the same query is repeated with OutDR_Model
                // 0. Each side falls back on its own, so the lower point may come from the model's
                // rows while the upper point comes from model 0.
                if (cnt == 0)
                {
                    cmd_text = " SELECT * FROM M_RPSMAX_Pct WHERE Connect_Pct <= {0} And OutDR_Model = {1} And HC_Kind = {2} Order By Connect_Pct desc";
                    cmd_text = string.Format(cmd_text, Utils.ConvertDecimalSeparator(pd_pct), 0, StringAdd(HC_Kind));
                    cnt = executeSelectQuery(cmd_text, ref dt);
                }

                if (cnt > 0)
                {
                    // Only Rows[0] is read, the nearest row on this side. Both values go through
                    // ToString and STC_GLB.Cnvrt_Double.
                    dN[0] = STC_GLB.Cnvrt_Double(dt.Rows[0]["Connect_Pct"].ToString());
                    dLen[0] = STC_GLB.Cnvrt_Double(dt.Rows[0]["PRSMAX0"].ToString());
                }
                else
                {
                    // -9999 means that neither the model nor model 0 has a Connect_Pct at or below
                    // pd_pct. It comes back as an ordinary double, so callers must test for it.
                    return -9999;
                }

                // Ascending order puts the smallest Connect_Pct that is not below pd_pct first.
                // When pd_pct equals a stored Connect_Pct, both queries return that same row, so
                // dN[0] equals dN[1].
                cmd_text = " SELECT * FROM M_RPSMAX_Pct WHERE Connect_Pct >= {0} And OutDR_Model = {1} And HC_Kind = {2} Order By Connect_Pct";
                cmd_text = string.Format(cmd_text, Utils.ConvertDecimalSeparator(pd_pct), pi_OutDR_Model, StringAdd(HC_Kind));
                cnt = executeSelectQuery(cmd_text, ref dt);

                if (cnt == 0)
                {
                    cmd_text = " SELECT * FROM M_RPSMAX_Pct WHERE Connect_Pct >= {0} And OutDR_Model = {1} And HC_Kind = {2} Order By Connect_Pct";
                    cmd_text = string.Format(cmd_text, Utils.ConvertDecimalSeparator(pd_pct), 0, StringAdd(HC_Kind));
                    cnt = executeSelectQuery(cmd_text, ref dt);
                }

                if (cnt > 0)
                {
                    dN[1] = STC_GLB.Cnvrt_Double(dt.Rows[0]["Connect_Pct"].ToString());
                    dLen[1] = STC_GLB.Cnvrt_Double(dt.Rows[0]["PRSMAX0"].ToString());
                }
                else
                {
                    // -9999 here means that no Connect_Pct at or above pd_pct exists for the model
                    // or for model 0.
                    return -9999;
                }

                releaseDataTable(ref dt);
                // Arguments run as the two x values (Connect_Pct), then the two y values
                // (PRSMAX0), then the x at which the result is wanted.
                functionReturnValue = STC_GLB.LineApproximation(dN[0], dN[1], dLen[0], dLen[1], pd_pct);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_RPSMAX_Pct: " + ex.Message.ToString());
                // -999 keeps a thrown error apart from the -9999 that reports missing data.
                functionReturnValue = -999;
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Returns the distinct Rb unit model codes of one series as a single column named ModelCD.
        /// Which model column is read depends on the Brand setting.
        /// </summary>
        public DataTable get_AllRb_Modelname(string ps_Series)
        {
            DataTable dtRes = null;
            DataTable dt = null;
            string cmd_text = "";

            try
            {
                // Brand is read from the first row of Utils._dtPrefernce. A value of 0 selects
                // Rb_Model_F, 1 selects Rb_Model_G and any other value selects Rb_Model_X. If that
                // preference table has no rows, the lookup throws and the method returns null.
                switch (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()))
                {
                    case 0:
                        cmd_text = "SELECT Rb_Model_F As ModelCD FROM M_RbUnit Where Rb_Model_F <> {0} And Series = {1} GROUP BY Rb_Model_F ORDER BY Rb_Model_F";
                        break;

                    case 1:
                        cmd_text = "SELECT Rb_Model_G As ModelCD FROM M_RbUnit Where Rb_Model_F <> {0} And Series = {1} GROUP BY Rb_Model_G ORDER BY Rb_Model_G";
                        break;

                    default:
                        cmd_text = "SELECT Rb_Model_X As ModelCD FROM M_RbUnit Where Rb_Model_F <> {0} And Series = {1} GROUP BY Rb_Model_X ORDER BY Rb_Model_X";
                        break;
                }

                // Every branch filters on Rb_Model_F, so rows whose Rb_Model_F matches
                // StringAdd("@@@") are left out even when the G or X column is the one listed.
                cmd_text = string.Format(cmd_text, StringAdd("@@@"), StringAdd(ps_Series));
                executeSelectQuery(cmd_text, ref dt);
                // Copy gives the caller its own table with schema and rows, separate from dt,
                // which is released on the next line.
                dtRes = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (System.Exception ex)
            {
                SubMessageOut(1, "get_AllRb_Modelname: " + ex.Message.ToString());
            }

            return dtRes;
        }


        /// <summary>
        /// Works like Get_M_RPSMAX_Pct, with the same bracketing, the same per-side model-0
        /// fallback and the same -9999 and -999 results. The difference is that it reads the column
        /// named by ps_Item instead of PRSMAX0, so one method serves any value column of
        /// M_RPSMAX_Pct. A ps_Item that is not a column of the result makes the row lookup throw,
        /// which ends in -999.
        /// </summary>
        public double Get_M_RPSMAX_bzez_Coeff(string ps_Item, int pi_OutDR_Model, string HC_Kind, double pd_pct)
        {
            double functionReturnValue = 0;
            DataTable dt = null;
            string cmd_text = "";
            
            double[] dN = new double[2];
            double[] dLen = new double[2];

            try
            {
                cmd_text = " SELECT * FROM M_RPSMAX_Pct WHERE Connect_Pct <= {0} And OutDR_Model = {1} And HC_Kind = {2} Order By Connect_Pct desc";
                cmd_text = string.Format(cmd_text, Utils.ConvertDecimalSeparator(pd_pct), pi_OutDR_Model, StringAdd(HC_Kind));
                int cnt = executeSelectQuery(cmd_text, ref dt);

                if (cnt == 0)
                {
                    cmd_text = " SELECT * FROM M_RPSMAX_Pct WHERE Connect_Pct <= {0} And OutDR_Model = {1} And HC_Kind = {2} Order By Connect_Pct desc";
                    cmd_text = string.Format(cmd_text, Utils.ConvertDecimalSeparator(pd_pct), 0, StringAdd(HC_Kind));
                    cnt = executeSelectQuery(cmd_text, ref dt);
                }

                if (cnt > 0)
                {
                    dN[0] = STC_GLB.Cnvrt_Double(dt.Rows[0]["Connect_Pct"].ToString());
                    // ps_Item is used directly as the column name in the DataRow indexer.
                    dLen[0] = STC_GLB.Cnvrt_Double(dt.Rows[0][ps_Item].ToString());
                }
                else
                {
                    return -9999;
                }

                cmd_text = " SELECT * FROM M_RPSMAX_Pct WHERE Connect_Pct >= {0} And OutDR_Model = {1} And HC_Kind = {2} Order By Connect_Pct";
                cmd_text = string.Format(cmd_text, Utils.ConvertDecimalSeparator(pd_pct), pi_OutDR_Model, StringAdd(HC_Kind));
                cnt = executeSelectQuery(cmd_text, ref dt);

                if (cnt == 0)
                {
                    cmd_text = " SELECT * FROM M_RPSMAX_Pct WHERE Connect_Pct >= {0} And OutDR_Model = {1} And HC_Kind = {2} Order By Connect_Pct";
                    cmd_text = string.Format(cmd_text, Utils.ConvertDecimalSeparator(pd_pct), 0, StringAdd(HC_Kind));
                    cnt = executeSelectQuery(cmd_text, ref dt);
                }

                if (cnt > 0)
                {
                    dN[1] = STC_GLB.Cnvrt_Double(dt.Rows[0]["Connect_Pct"].ToString());
                    // The upper point reads the same ps_Item column, so both y values come from
                    // one column.
                    dLen[1] = STC_GLB.Cnvrt_Double(dt.Rows[0][ps_Item].ToString());
                }
                else
                {
                    return -9999;
                }

                releaseDataTable(ref dt);
                // With rows at Connect_Pct 20 and 40 and pd_pct 25, LineApproximation receives 20,
                // 40, the two ps_Item values, and 25.
                functionReturnValue = STC_GLB.LineApproximation(dN[0], dN[1], dLen[0], dLen[1], pd_pct);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_RPSMAX_bzez_Coeff: " + ex.Message.ToString());
                functionReturnValue = -999;
            }
             
            return functionReturnValue;
        }

        /// <summary>
        /// Returns D_BasicInfo keyed on xIndex and named Utils._BasicInfo. A negative pi_idx
        /// returns every row, while zero or above returns only the row with that xIndex.
        /// </summary>
        public DataTable get_D_BasicInfo(int pi_idx)
        {
            DataTable dtRes = null;
            DataTable dt = null;
            string cmd_text = "";

            try
            {
                if(pi_idx < 0)
                {
                    cmd_text = "SELECT * FROM D_BasicInfo";
                }
                else
                {
                    cmd_text = "SELECT * FROM D_BasicInfo Where xIndex = {0}";
                    cmd_text = string.Format(cmd_text, pi_idx);
                }

                executeSelectQuery(cmd_text, ref dt);
                dtRes = dt.Copy();
                releaseDataTable(ref dt);

                // The primary key lets callers look rows up with Rows.Find. If the copied rows
                // held duplicate xIndex values, setting the key would throw after dtRes was
                // assigned, and the table would be returned without a key or the TableName.
                dtRes.PrimaryKey = new DataColumn[] { dtRes.Columns["xIndex"] };
                dtRes.TableName = Utils._BasicInfo;
            }
            catch (System.Exception ex)
            {
                SubMessageOut(1, "get_D_BasicInfo: " + ex.Message.ToString());
            }

            return dtRes;
        }

        /// <summary>
        /// Returns the M_OutdrType rows for one outdoor type. ps_OutDR_Type is placed into the SQL
        /// exactly as passed, without StringAdd, so the caller must supply it in the form the
        /// comparison needs.
        /// </summary>
        public DataTable get_M_OutdrType(string ps_OutDR_Type)
        {
            DataTable dtRes = null;
            DataTable dt = null;
            string cmd_text = "";

            try
            {
                cmd_text = "SELECT * FROM M_OutdrType WHERE OutDR_Type = {0}";
                cmd_text = string.Format(cmd_text, ps_OutDR_Type);
                executeSelectQuery(cmd_text, ref dt);
                dtRes = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (System.Exception ex)
            {
                SubMessageOut(1, "get_M_OutdrType: " + ex.Message.ToString());
            }

            return dtRes;
        }

        /// <summary>
        /// Returns Coeff from M_HCCapaCoeff2 for a series and outdoor model at pd_OutDR_Wbt, using
        /// the nearest OutDR_Wbt rows below and above. Unlike the RPSMAX methods, a missing side or
        /// an exception yields 1 rather than a sentinel. For example, rows at OutDR_Wbt 6 and 10
        /// with pd_OutDR_Wbt 8 pass 6, 10, their two Coeff values and 8 to LineApproximation.
        /// </summary>
        public double get_Outdr_HcCoefficient(string ps_Series, int pi_OutDR_Model, double pd_OutDR_Wbt)
        {
            DataTable dt = null;
            string cmd_text = "";
            double[] dN = new double[2];
            double[] dLen = new double[2];
            int ii_OutDR_Model = pi_OutDR_Model;
            double dRes = 1;

            try
            {
                cmd_text = " SELECT * FROM M_HCCapaCoeff2 WHERE Series = {0} And OutDR_Model = {1}";
                cmd_text = string.Format(cmd_text, StringAdd(ps_Series), pi_OutDR_Model);

                // This first query only decides which model to use. If the series has no rows for
                // pi_OutDR_Model, both later queries use model 0. The choice is made once, so both
                // points come from the same model.
                if (executeSelectQuery(cmd_text, ref dt) == 0)
                {
                    ii_OutDR_Model = 0;
                }

                // Descending order makes Rows[0] the nearest OutDR_Wbt at or below the input.
                cmd_text = " SELECT * FROM M_HCCapaCoeff2 WHERE Series = {0} And OutDR_Model = {1} And OutDR_Wbt <= {2} Order By OutDR_Wbt desc";
                cmd_text = string.Format(cmd_text, StringAdd(ps_Series), ii_OutDR_Model, Utils.ConvertDecimalSeparator(pd_OutDR_Wbt));

                if (executeSelectQuery(cmd_text, ref dt) > 0)
                {
                    dN[0] = STC_GLB.Cnvrt_Double(dt.Rows[0]["OutDR_Wbt"].ToString());
                    dLen[0] = STC_GLB.Cnvrt_Double(dt.Rows[0]["Coeff"].ToString());
                }
                else
                {
                    // No row at or below the input returns the default 1.
                    return dRes;
                }

                // Ascending order makes Rows[0] the nearest OutDR_Wbt at or above the input. An
                // exact match returns the same row as the lower query.
                cmd_text = " SELECT * FROM M_HCCapaCoeff2 WHERE Series = {0} And OutDR_Model = {1} And OutDR_Wbt >= {2} Order By OutDR_Wbt";
                cmd_text = string.Format(cmd_text, StringAdd(ps_Series), ii_OutDR_Model, Utils.ConvertDecimalSeparator(pd_OutDR_Wbt));

                if (executeSelectQuery(cmd_text, ref dt) > 0)
                {
                    dN[1] = STC_GLB.Cnvrt_Double(dt.Rows[0]["OutDR_Wbt"].ToString());
                    dLen[1] = STC_GLB.Cnvrt_Double(dt.Rows[0]["Coeff"].ToString());
                }
                else
                {
                    return dRes;
                }

                releaseDataTable(ref dt);
                // dRes keeps its starting value of 1 if anything throws before this assignment.
                dRes = STC_GLB.LineApproximation(dN[0], dN[1], dLen[0], dLen[1], pd_OutDR_Wbt);
            }
            catch (System.Exception ex)
            {
                SubMessageOut(1, "get_Outdr_HcCoefficient: " + ex.Message.ToString());
            }

            return dRes;
        }

        /// <summary>
        /// Returns D_Est_Out_PWD, sorted and keyed by User_Index and named "EstPassword".
        /// </summary>
        public DataTable get_D_Est_Out_PWD()
        {
            DataTable dtRes = null;
            DataTable dt = null;
            string cmd_text = "";

            try
            {
                cmd_text = "SELECT * FROM D_Est_Out_PWD Order By User_Index";
                executeSelectQuery(cmd_text, ref dt);
                dtRes = dt.Copy();
                releaseDataTable(ref dt);

                dtRes.TableName = "EstPassword";
                dtRes.PrimaryKey = new DataColumn[] { dtRes.Columns["User_Index"] };
            }
            catch (System.Exception ex)
            {
                SubMessageOut(1, "get_D_Est_Out_PWD: " + ex.Message.ToString());
            }

            return dtRes;
        }

        /// <summary>
        /// Returns the operator rows with xIndex up to 5, in xIndex order, as a table named
        /// "Operators" with no primary key. Because make_5Operators runs first, indexes 1 to 5 are
        /// present even in a table that started empty, and rows above 5 are filtered out.
        /// </summary>
        public DataTable get_D_Operator()
        {
            DataTable dtRes = null;
            DataTable dt = null;
            string cmd_text = "";

            try
            {
                make_5Operators();

                cmd_text = "SELECT * FROM D_Operator Where xIndex <= 5 Order By xIndex";
                executeSelectQuery(cmd_text, ref dt);
                dtRes = dt.Copy();
                releaseDataTable(ref dt);

                dtRes.TableName = "Operators";
            }
            catch (System.Exception ex)
            {
                SubMessageOut(1, "get_D_Operator: " + ex.Message.ToString());
            }

            return dtRes;
        }


        /// <summary>
        /// Makes sure D_Operator holds a row for each xIndex from 1 through 5. Each missing row is
        /// inserted with an empty Operator and Estimation false. Existing rows are left untouched,
        /// so repeated calls add nothing.
        /// </summary>
        public void make_5Operators()
        {
            string cmd_text = "";
            DataTable dt = null;

            try
            {
                for (int idxx = 1; idxx <= 5; idxx++)
                {
                    cmd_text = "SELECT * FROM D_Operator Where xIndex = {0}";
                    cmd_text = string.Format(cmd_text, idxx);

                    // Each index is checked on its own, so a table holding only some of the five
                    // rows gets just the missing ones.
                    if (executeSelectQuery(cmd_text, ref dt) == 0)
                    {
                        cmd_text = "Insert Into D_Operator (  xIndex, Operator, Estimation ) Values (  {0}, '', {1})";
                        // string.Format writes the bool false into the SQL as the text False.
                        cmd_text = string.Format(cmd_text, idxx, false);
                        executeQuery(cmd_text);
                    }
                }

                releaseDataTable(ref dt);
            }
            catch (System.Exception ex)
            {
                // Failures here are logged under the get_D_Operator label, not under this method's
                // name.
                SubMessageOut(1, "get_D_Operator: " + ex.Message.ToString());
            }          
        }

        /// <summary>
        /// Returns every unit price, keyed on the five columns Currency_No, Material_Kind, Series,
        /// MDB_Kind and Unit_ID. The ORDER BY lists the same columns, so rows arrive in key order.
        /// </summary>
        public DataTable get_D_Est_UnitPrice()
        {
            DataTable dtRes = null;
            DataTable dt = null;
            string cmd_text = "";

            try
            {
                cmd_text = "SELECT * FROM D_Est_UnitPrice Order by Currency_No, Material_Kind, Series, MDB_Kind, Unit_ID";
                executeSelectQuery(cmd_text, ref dt);
                dtRes = dt.Copy();
                releaseDataTable(ref dt);

                dtRes.PrimaryKey = new DataColumn[] { dtRes.Columns["Currency_No"], dtRes.Columns["Material_Kind"], dtRes.Columns["Series"], dtRes.Columns["MDB_Kind"], dtRes.Columns["Unit_ID"] };
            }
            catch (System.Exception ex)
            {
                SubMessageOut(1, "get_D_Est_UnitPrice: " + ex.Message.ToString());
            }

            return dtRes;
        }

        /// <summary>
        /// Returns the unit prices of one material kind across all currencies, ordered by Series,
        /// MDB_Kind and Unit_ID, with no primary key set.
        /// </summary>
        public DataTable get_D_Est_UnitPrice(int pi_Material_Kind)
        {
            DataTable dtRes = null;
            DataTable dt = null;
            string cmd_text = "";

            try
            {
                cmd_text = "SELECT * FROM D_Est_UnitPrice WHERE Material_Kind = {0} Order By Series, MDB_Kind, Unit_ID";
                cmd_text = string.Format(cmd_text, pi_Material_Kind);
                executeSelectQuery(cmd_text, ref dt);
                dtRes = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (System.Exception ex)
            {
                SubMessageOut(1, "get_D_Est_UnitPrice: " + ex.Message.ToString());
            }

            return dtRes;
        }

        /// <summary>
        /// Returns the unit-price rows that match all five key parts; normally this is one row or
        /// none.
        /// </summary>
        public DataTable get_D_Est_UnitPrice(int pi_Currency_No, int pi_Material_Kind, string ps_Series, int pi_MDB_Kind, string ps_Unit_ID)
        {
            DataTable dtRes = null;
            DataTable dt = null;
            string cmd_text = "";

            try
            {
                // Placeholder {4} stands for Currency_No, which comes last in the argument array.
                // The array order is Material_Kind, Series, MDB_Kind, Unit_ID, Currency_No. Only
                // the two string parts are wrapped by StringAdd; the integers are inserted bare.
                cmd_text = "SELECT * FROM D_Est_UnitPrice WHERE Currency_No = {4} And Material_Kind = {0} And Series = {1} And MDB_Kind = {2} And Unit_ID = {3}";
                cmd_text = string.Format(cmd_text, new object[]{pi_Material_Kind, StringAdd(ps_Series), pi_MDB_Kind, StringAdd(ps_Unit_ID), pi_Currency_No});
                executeSelectQuery(cmd_text, ref dt);
                dtRes = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (System.Exception ex)
            {
                SubMessageOut(1, "get_D_Est_UnitPrice: " + ex.Message.ToString());
            }

            return dtRes;
        }

        /// <summary>
        /// Returns the unit prices of one currency for export, taking the price columns that belong
        /// to one user. The aliases give those columns fixed names whatever the user index.
        /// </summary>
        public DataTable get_D_Est_UnitPrice_Export(int pi_User_Index, int pi_Currency_No)
        {
            DataTable dtRes = null;
            DataTable dt = null;
            string cmd_text = "";

            try
            {
                // The user index is appended to each column name. For pi_User_Index 3, the query
                // reads Unit_Price3, Discount_Rate3, Discount_amount3 and Price3 as Unit_Price,
                // Discount_Rate, Discount_amount and Price.
                string cmd_text2 = " Unit_Price" + pi_User_Index.ToString() + " As Unit_Price,";
                string cmd_text3 = " Discount_Rate" + pi_User_Index.ToString() + " As Discount_Rate,";
                string cmd_text4 = " Discount_amount" + pi_User_Index.ToString() + " As Discount_amount,";
                // This fragment has no trailing comma because it is the last select item before
                // FROM.
                string cmd_text5 = " Price" + pi_User_Index.ToString() + " As Price";

                cmd_text = "SELECT Material_Kind, Series, MDB_Kind, Unit_ID, Model_Name, Type_Name, Custun_Code, Family_Name, Remarks,";
                cmd_text += cmd_text2 + cmd_text3 + cmd_text4 + cmd_text5;
                cmd_text += " FROM D_Est_UnitPrice Where Currency_No = {0}";
                cmd_text = string.Format(cmd_text, pi_Currency_No);
                executeSelectQuery(cmd_text, ref dt);
                dtRes = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (System.Exception ex)
            {
                SubMessageOut(1, "get_D_Est_UnitPrice_Export: " + ex.Message.ToString());
            }

            return dtRes;
        }

        /// <summary>
        /// Returns every D_Est_Lock row, keyed on User_Index plus ItemNo and named "EstLock". The
        /// key allows one lock row per user and item.
        /// </summary>
        public DataTable get_D_Est_Lock()
        {
            DataTable dtRes = null;
            DataTable dt = null;
            string cmd_text = "";

            try
            {
                cmd_text = "SELECT * FROM D_Est_Lock";
                executeSelectQuery(cmd_text, ref dt);
                dtRes = dt.Copy();
                releaseDataTable(ref dt);

                dtRes.TableName = "EstLock";
                dtRes.PrimaryKey = new DataColumn[] { dtRes.Columns["User_Index"], dtRes.Columns["ItemNo"] };
            }
            catch (System.Exception ex)
            {
                SubMessageOut(1, "get_D_Est_Lock: " + ex.Message.ToString());
            }

            return dtRes;
        }

        /// <summary>
        /// Returns the lock rows of one user with the same two-column key, but leaves TableName
        /// unset.
        /// </summary>
        public DataTable get_D_Est_Lock(int pi_User_Index)
        {
            DataTable dtRes = null;
            DataTable dt = null;
            string cmd_text = "";

            try
            {
                cmd_text = "SELECT * FROM D_Est_Lock Where User_Index = {0}";
                cmd_text = string.Format(cmd_text, pi_User_Index);
                executeSelectQuery(cmd_text, ref dt);
                dtRes = dt.Copy();
                releaseDataTable(ref dt);

                dtRes.PrimaryKey = new DataColumn[] { dtRes.Columns["User_Index"], dtRes.Columns["ItemNo"] };
            }
            catch (System.Exception ex)
            {
                SubMessageOut(1, "get_D_Est_Lock: " + ex.Message.ToString());
            }

            return dtRes;
        }

        /// <summary>
        /// Returns D_Est_DispInfo keyed on ItemNo and named "DispInfo".
        /// </summary>
        public DataTable get_D_Est_DispInfo()
        {
            DataTable dtRes = null;
            DataTable dt = null;
            string cmd_text = "";

            try
            {
                cmd_text = "SELECT * FROM D_Est_DispInfo";
                executeSelectQuery(cmd_text, ref dt);
                dtRes = dt.Copy();
                releaseDataTable(ref dt);

                dtRes.PrimaryKey = new DataColumn[]{ dtRes.Columns["ItemNo"]};
                dtRes.TableName = "DispInfo";
            }
            catch (System.Exception ex)
            {
                SubMessageOut(1, "get_D_Est_DispInfo: " + ex.Message.ToString());
            }

            return dtRes;
        }

        /// <summary>
        /// Returns the display-info rows for one ItemNo with no key or name set. ps_ItemNo is
        /// inserted into the SQL as given, without StringAdd.
        /// </summary>
        public DataTable get_D_Est_DispInfo(string ps_ItemNo)
        {
            DataTable dtRes = null;
            DataTable dt = null;
            string cmd_text = "";

            try
            {
                cmd_text = "SELECT * FROM D_Est_DispInfo Where ItemNo = {0}";
                cmd_text = string.Format(cmd_text, ps_ItemNo);
                executeSelectQuery(cmd_text, ref dt);
                dtRes = dt.Copy();
                releaseDataTable(ref dt);

            }
            catch (System.Exception ex)
            {
                SubMessageOut(1, "get_D_Est_DispInfo: " + ex.Message.ToString());
            }

            return dtRes;
        }

        /// <summary>
        /// Joins each M_Outdoor row to M_Outdr_Select on OutDR_Model to add its Series. DISTINCT
        /// removes repeated pairs, so a model listed under two series appears once for each series.
        /// </summary>
        public DataTable get_MaterialList_Outdoor()
        {
            DataTable dtRes = null;
            DataTable dt = null;
            string cmd_text = "";

            try
            {
                cmd_text = "SELECT DISTINCT M_Outdoor.*, M_Outdr_Select.Series AS Series FROM M_Outdoor INNER JOIN M_Outdr_Select ON M_Outdoor.OutDR_Model = M_Outdr_Select.OutDR_Model";
                executeSelectQuery(cmd_text, ref dt);
                dtRes = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (System.Exception ex)
            {
                SubMessageOut(1, "get_MaterialList_Outdoor: " + ex.Message.ToString());
            }

            return dtRes;
        }

        /// <summary>
        /// Builds the indoor list. M_Indr_Select adds Series and INDR_Type, M_IndrType is matched
        /// on both type and series, and M_Language supplies the Message text through Msg_No.
        /// Because the joins are inner joins, a model without a matching type or language row does
        /// not appear.
        /// </summary>
        public DataTable get_MaterialList_Indoor()
        {
            DataTable dtRes = null;
            DataTable dt = null;
            string cmd_text = "";

            try
            {
                cmd_text = "SELECT distinct M_Indoor.*, M_Indr_Select.Series, M_Language.Message, M_Indr_Select.INDR_Type FROM ((M_Indoor INNER JOIN M_Indr_Select ON M_Indoor.INDR_Model = M_Indr_Select.INDR_Model) INNER JOIN M_IndrType ON (M_Indr_Select.INDR_Type = M_IndrType.INDR_Type) AND (M_Indr_Select.Series = M_IndrType.Series)) INNER JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No";
                executeSelectQuery(cmd_text, ref dt);
                dtRes = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (System.Exception ex)
            {
                SubMessageOut(1, "get_MaterialList_Indoor: " + ex.Message.ToString());
            }

            return dtRes;
        }
        
        /// <summary>
        /// Lists remote-controller types other than RC_Type 0, with their series from M_RCTypeCntrl
        /// and their text from M_Language.
        /// </summary>
        public DataTable get_MaterialList_RC()
        {
            DataTable dtRes = null;
            DataTable dt = null;
            string cmd_text = "";

            try
            {
                cmd_text = "SELECT DISTINCT M_RCType.*, M_RCTypeCntrl.Series, M_Language.Message FROM (M_RCType INNER JOIN M_RCTypeCntrl ON M_RCType.RC_Type = M_RCTypeCntrl.RC_Type) INNER JOIN M_Language ON M_RCType.Msg_No = M_Language.Msg_No WHERE M_RCType.RC_Type <> 0";
                executeSelectQuery(cmd_text, ref dt);
                dtRes = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (System.Exception ex)
            {
                SubMessageOut(1, "get_MaterialList_RC: " + ex.Message.ToString());
            }

            return dtRes;
        }

        /// <summary>
        /// Returns all rows of M_PipeDiaUnit unfiltered.
        /// </summary>
        public DataTable get_MaterialList_Pipe()
        {
            DataTable dtRes = null;
            DataTable dt = null;
            string cmd_text = "";

            try
            {
                cmd_text = " SELECT * FROM M_PipeDiaUnit";
                executeSelectQuery(cmd_text, ref dt);
                dtRes = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (System.Exception ex)
            {
                SubMessageOut(1, "get_MaterialList_Pipe : " + ex.Message.ToString());
            }

            return dtRes;
        }

        /// <summary>
        /// Returns the distinct combinations of the six SP and SP3 model columns in M_PipeSize_C.
        /// </summary>
        public DataTable get_MaterialList_SP_PipeC()
        {
            DataTable dtRes = null;
            DataTable dt = null;
            string cmd_text = "";

            try
            {
                cmd_text = "SELECT distinct SP_Model_F, SP_Model_G, SP_Model_X, SP3_Model_F, SP3_Model_G, SP3_Model_X FROM M_PipeSize_C;";
                executeSelectQuery(cmd_text, ref dt);
                dtRes = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (System.Exception ex)
            {
                SubMessageOut(1, "get_MaterialList_SC_PipeC: " + ex.Message.ToString());
            }

            return dtRes;
        }

        /// <summary>
        /// dtRes starts as an empty DataTable rather than null. When exist_MDB_Table reports that
        /// M_PipeSize_E_Hr is absent, callers get an empty table instead of null. Errors are logged
        /// under the get_MaterialList_SC_PipeEHr label.
        /// </summary>
        public DataTable get_MaterialList_SP_PipeEHr()
        {
            DataTable dtRes = new DataTable();
            DataTable dt = null;
            string cmd_text = "";

            try
            {
                if (exist_MDB_Table("M_PipeSize_E_Hr")) 
                {
                    cmd_text = "SELECT distinct SP_Model_F, SP_Model_G, SP_Model_X FROM M_PipeSize_E_Hr;";
                    executeSelectQuery(cmd_text, ref dt);
                    dtRes = dt.Copy();
                    releaseDataTable(ref dt);
                }
            }
            catch (System.Exception ex)
            {
                SubMessageOut(1, "get_MaterialList_SC_PipeEHr: " + ex.Message.ToString());
            }

            return dtRes;
        }

        /// <summary>
        /// Returns the distinct combinations of the three SP model columns in M_PipeSize_A.
        /// </summary>
        public DataTable get_MaterialList_SP_Outdoor()
        {
            DataTable dtRes = null;
            DataTable dt = null;
            string cmd_text = "";

            try
            {
                cmd_text = "SELECT distinct SP_Model_F, SP_Model_G, SP_Model_X FROM M_PipeSize_A;";
                executeSelectQuery(cmd_text, ref dt);
                dtRes = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (System.Exception ex)
            {
                SubMessageOut(1, "get_MaterialList_SP_Outdoor: " + ex.Message.ToString());
            }

            return dtRes;
        }

        /// <summary>
        /// Returns the distinct header model columns by series. When pb_flg is true, only rows of
        /// ps_Series are kept; when it is false, every other series is kept. Errors are logged
        /// under the get_MaterialList_SP_Outdoor label.
        /// </summary>
        public DataTable get_MaterialList_Header(bool pb_flg, string ps_Series)
        {
            DataTable dtRes = null;
            DataTable dt = null;
            string cmd_text = "";

            try
            {
                cmd_text = "SELECT distinct Series, Hdr_Model_F, Hdr_Model_G, Hdr_Model_X, Hdr3_Model_F, Hdr3_Model_G, Hdr3_Model_X FROM M_Header";
                if(pb_flg)
                {
                    cmd_text += " WHERE Series = {0}";
                }
                else
                {
                    cmd_text += " WHERE Series <> {0}";
                }

                cmd_text = string.Format(cmd_text, StringAdd(ps_Series));
                executeSelectQuery(cmd_text, ref dt);
                dtRes = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (System.Exception ex)
            {
                SubMessageOut(1, "get_MaterialList_SP_Outdoor: " + ex.Message.ToString());
            }

            return dtRes;
        }

        /// <summary>
        /// Returns M_IndrItem rows with their Message text. There is no DISTINCT, and the inner
        /// join drops items whose Msg_No has no M_Language row.
        /// </summary>
        public DataTable get_MaterialList_IndrItem()
        {
            DataTable dtRes = null;
            DataTable dt = null;
            string cmd_text = "";

            try
            {
                cmd_text = "SELECT M_IndrItem.*, M_Language.Message FROM M_IndrItem INNER JOIN M_Language ON M_IndrItem.Msg_No = M_Language.Msg_No";
                executeSelectQuery(cmd_text, ref dt);
                dtRes = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (System.Exception ex)
            {
                SubMessageOut(1, "get_MaterialList_IndrItem: " + ex.Message.ToString());
            }

            return dtRes;
        }

        /// <summary>
        /// Options reach their Message text through M_OptionKind: Optn_Kind links each option to
        /// its kind, and the kind's Msg_No links to M_Language.
        /// </summary>
        public DataTable get_MaterialList_Option()
        {
            DataTable dtRes = null;
            DataTable dt = null;
            string cmd_text = "";

            try
            {
                cmd_text = "SELECT distinct M_Option.*, M_Language.Message FROM (M_Option INNER JOIN M_OptionKind ON M_Option.Optn_Kind = M_OptionKind.Optn_Kind) INNER JOIN M_Language ON M_OptionKind.Msg_No = M_Language.Msg_No";
                executeSelectQuery(cmd_text, ref dt);
                dtRes = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (System.Exception ex)
            {
                SubMessageOut(1, "get_MaterialList_Option: " + ex.Message.ToString());
            }

            return dtRes;
        }

        /// <summary>
        /// Returns one row for each Refg_Kind found in M_Refrigent; GROUP BY and DISTINCT both
        /// yield that single column.
        /// </summary>
        public DataTable get_MaterialList_Refrigent()
        {
            DataTable dtRes = null;
            DataTable dt = null;
            string cmd_text = "";

            try
            {
                cmd_text = "SELECT DISTINCT Refg_Kind FROM M_Refrigent Group by Refg_Kind";
                executeSelectQuery(cmd_text, ref dt);
                dtRes = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (System.Exception ex)
            {
                SubMessageOut(1, "get_MaterialList_Refrigent: " + ex.Message.ToString());
            }

            return dtRes;
        }

        /// <summary>
        /// Returns the controllers with the given SubID, each with its Message text from
        /// M_Language.
        /// </summary>
        public DataTable get_MaterialList_Controller(int pi_SubID)
        {
            DataTable dtRes = null;
            DataTable dt = null;
            string cmd_text = "";

            try
            {
                cmd_text = " SELECT Distinct M_Controller.*, M_Language.Message FROM M_Controller INNER JOIN M_Language ON M_Controller.Msg_No = M_Language.Msg_No Where SubID = {0}";
                cmd_text = string.Format(cmd_text, pi_SubID);
                executeSelectQuery(cmd_text, ref dt);
                dtRes = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (System.Exception ex)
            {
                SubMessageOut(1, "get_MaterialList_Controller: " + ex.Message.ToString());
            }

            return dtRes;
        }

        /// <summary>
        /// Returns the distinct combinations of Series and the three Rb model columns from
        /// M_RbUnit, with no "@@@" filter.
        /// </summary>
        public DataTable get_MaterialList_Rb()
        {
            DataTable dtRes = null;
            DataTable dt = null;
            string cmd_text = "";

            try
            {
                cmd_text = "SELECT DISTINCT Series, Rb_Model_F, Rb_Model_G, Rb_Model_X FROM M_RbUnit";
                executeSelectQuery(cmd_text, ref dt);
                dtRes = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (System.Exception ex)
            {
                SubMessageOut(1, "get_MaterialList_Rb: " + ex.Message.ToString());
            }

            return dtRes;
        }

    }
}
