/*
 * Reads lookup and estimation tables from the program's database and hands them back as
 * DataTables, single model names or interpolated coefficients. Most list methods follow one
 * pattern: build SQL with string.Format, run executeSelectQuery into a temporary table, copy it,
 * release the temporary, and optionally set TableName and PrimaryKey. Each method catches every
 * exception, logs it through SubMessageOut and returns whatever its result variable holds at that
 * point; for nearly every table method that is null when the failure comes before the copy. The
 * two coefficient methods fetch the nearest stored rows below and above each input and pass those
 * pairs to LineApproximation, returning a default when a bracket is missing. get_D_Operator calls
 * make_5Operators first, so slots 1 to 5 exist before they are read.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace Inst_Const
{
	/// <summary>
	/// MacEntry に対するDB操作クラス
	/// </summary>
	public partial class MDB_Access
    {
        /// <summary>
        /// M_HCCapaCoeff2から据付調整用外気DB補正係数を取得する
        /// </summary>
        /// <param name="ps_Series">据付調整対象Series</param>
        /// <param name="pi_OutDR_Model">外気DBモデル</param>
        /// <param name="pd_OutDR_Wbt">外気DB温度</param>
        /// <returns>取得した外気DB補正係数</returns>
        public double get_Outdr_HcCoefficient(string ps_Series, int pi_OutDR_Model, double pd_OutDR_Wbt)
        {
            //******************************************************
            // Declare section
            //******************************************************
            System.Data.DataTable dt_Coeff = null;          // Return DataTable
            string cst_sql = "";                            // SQL文字列
            // Index 0 holds the nearest stored point at or below the requested temperature and
            // index 1 the nearest at or above it; both pairs are passed to LineApproximation at
            // the end.
            double[] d_Coeff = new double[2];               // 係数値
            double[] d_OutDR_Wbt = new double[2];           // 外気温度
            // Starts as the requested model and is switched to 0 when that model has no rows for
            // the series, so both bracketing queries below then read the fallback rows instead.
            int i_OutDR_Model = pi_OutDR_Model;             // 外気DBモデル
            // Default of 1 is what the caller receives when either bracket row is missing, and
            // also when an exception is caught before LineApproximation assigns a value.
            double d_Coeff2 = 1;                            // 補正係数
            //******************************************************

            try
            {
                //******************************************************
                // 該当データの有無チェック
                //******************************************************
                cst_sql = " SELECT * FROM M_HCCapaCoeff2 WHERE Series = {0} And OutDR_Model = {1}";
                // The template has no quotes around {0}, so the literal form of the series comes
                // entirely from StringAdd, while the integer model number is formatted directly.
                cst_sql = string.Format(cst_sql, StringAdd(ps_Series), pi_OutDR_Model);
                // This query only tests whether rows exist for the requested model. Example: a
                // series stores rows only for model 0 and the caller asks for model 12, so both
                // brackets come from model 0. The result in dt_Coeff is overwritten by the next
                // query.
                if (executeSelectQuery(cst_sql, ref dt_Coeff) == 0)
                {
                    i_OutDR_Model = 0; // 0=全モデル共通
                }

                //******************************************************
                // 近似値を求める為の係数の取得
                //******************************************************
                cst_sql = " SELECT * FROM M_HCCapaCoeff2 WHERE Series = {0} And OutDR_Model = {1} And OutDR_Wbt <= {2} Order By OutDR_Wbt desc";
                // The descending sort puts the largest OutDR_Wbt not above the input first, so
                // Rows[0] is the lower bracket. Example: stored rows at 5, 10 and 15 with input
                // 7.5 give 5. The double passes through Utils.ConvertDecimalSeparator before
                // entering the SQL text; integers do not.
                cst_sql = string.Format(cst_sql, StringAdd(ps_Series), i_OutDR_Model, Utils.ConvertDecimalSeparator(pd_OutDR_Wbt));
                if (executeSelectQuery(cst_sql, ref dt_Coeff) > 0)
                {
                    //******************************************************
                    // M_HCCapaCoeff2 open
                    // M_HCCapaCoeff2 EOFチェック
                    //******************************************************
                    d_OutDR_Wbt[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Coeff.Rows[0]["OutDR_Wbt"].ToString());
                    d_Coeff[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Coeff.Rows[0]["Coeff"].ToString());
                }
                else
                {
                    // 存在しない
                    return d_Coeff2;
                }

                // The ascending sort with >= makes Rows[0] the smallest OutDR_Wbt not below the
                // input, the upper bracket; with rows 5, 10 and 15 and input 7.5 it is 10. An
                // input equal to a stored value, such as 10, makes both brackets the same row, so
                // LineApproximation gets equal x values. An input outside the stored range leaves
                // one bracket empty and the method returns 1.
                cst_sql = " SELECT * FROM M_HCCapaCoeff2 WHERE Series = {0} And OutDR_Model = {1} And OutDR_Wbt >= {2} Order By OutDR_Wbt";
                cst_sql = string.Format(cst_sql, StringAdd(ps_Series), i_OutDR_Model, Utils.ConvertDecimalSeparator(pd_OutDR_Wbt));
                if (executeSelectQuery(cst_sql, ref dt_Coeff) > 0)
                {
                    //******************************************************
                    // M_HCCapaCoeff2 EOFチェック
                    //******************************************************
                    d_OutDR_Wbt[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Coeff.Rows[0]["OutDR_Wbt"].ToString());
                    d_Coeff[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Coeff.Rows[0]["Coeff"].ToString());
                }
                else
                {
                    // 存在しない
                    return d_Coeff2;
                }
                releaseDataTable(ref dt_Coeff);

                //******************************************************
                // 近似値
                //******************************************************
                d_Coeff2 = ClsSTC_GLB.STC_GLB.LineApproximation(d_OutDR_Wbt[0], d_OutDR_Wbt[1], d_Coeff[0], d_Coeff[1], pd_OutDR_Wbt);
            }
            catch (Exception Excep)
            {
                // Any exception from the queries or the conversions ends here; the method name is
                // logged with the message, and d_Coeff2 is still returned, which is 1 unless
                // LineApproximation had already assigned it.
                SubMessageOut(1, "get_Outdr_HcCoefficient: " + Excep.Message.ToString());
            }
            return d_Coeff2;
        }

        /// <summary>
        /// EstimationのHousePassword情報を取得する。
        /// </summary>
        /// <returns>EstimationのHousePassword情報</returns>
        public System.Data.DataTable get_D_Est_Out_PWD()
        {
            //******************************************************
            // Declare section
            //******************************************************
            System.Data.DataTable dt_PWD = null;            // Return DataTable
            // The query fills tmp, and the caller is given a copy of it, so whatever
            // releaseDataTable later does to tmp does not reach the returned table.
            System.Data.DataTable tmp = null;            // Return DataTable
            string cst_sql = "";                    // SQL文字列
            //******************************************************

            try
            {
                //******************************************************
                // データ取得
                //******************************************************
                cst_sql = "SELECT * FROM D_Est_Out_PWD Order By User_Index";
                // The row count returned here is not checked; the table is copied and returned
                // whether or not it has rows.
                executeSelectQuery(cst_sql, ref tmp);
                // DataTable.Copy duplicates both schema and rows, which is why tmp can be released
                // on the very next line.
                dt_PWD = tmp.Copy();
                releaseDataTable(ref tmp);
                // The name is assigned before the key, so if setting the key fails, the caller
                // still gets a table named EstPassword, only without a primary key.
                dt_PWD.TableName = "EstPassword";

                //******************************************************
                // Primary key
                //******************************************************
                dt_PWD.PrimaryKey = new System.Data.DataColumn[] { dt_PWD.Columns["User_Index"] };

            }
            catch (Exception Excep)
            {
                // Setting PrimaryKey adds a unique constraint, and ADO.NET throws when existing
                // rows repeat a User_Index or hold null in it; that error lands here and the keyed
                // lookups a caller might do with Rows.Find are unavailable. A failure before the
                // copy leaves dt_PWD null.
                SubMessageOut(1, "get_D_Est_Out_PWD: " + Excep.Message.ToString());
            }
            return dt_PWD;
        }

        /// <summary>
        /// オペレーターの名前を取得する。
        /// </summary>
        /// <returns>オペレーターの名前</returns>
        public System.Data.DataTable get_D_Operator()
        {
            //******************************************************
            // Declare section
            //******************************************************
            System.Data.DataTable dt_Operator = null;       // Return DataTable
            System.Data.DataTable tmp = null;               // Return DataTable
            string cst_sql = "";                    // SQL文字列
            //******************************************************

            try
            {
                //******************************************************
                // 空のレコードを５件に併せる
                //******************************************************
                make_5Operators();
                
                //******************************************************
                // データ取得
                //******************************************************
                cst_sql = "SELECT * FROM D_Operator Where xIndex <= 5 Order By xIndex";
                // Only xIndex 1 to 5 are read, exactly the slots make_5Operators has just ensured;
                // rows with a higher xIndex stay in the database but are never returned. Example:
                // stored rows 1, 2 and 7 give a result holding 1 to 5 in order, with 3, 4 and 5
                // carrying an empty Operator.
                executeSelectQuery(cst_sql, ref tmp);
                dt_Operator = tmp.Copy();
                releaseDataTable(ref tmp);
                // Named Operators after copying; unlike the estimation tables it gets no primary
                // key, so rows are addressed by position or by scanning xIndex.
                dt_Operator.TableName = "Operators";

            }
            catch (Exception Excep)
            {
                // make_5Operators catches its own exceptions, so this handler sees only failures
                // of the select, the copy or the naming.
                SubMessageOut(1, "get_D_Operator: " + Excep.Message.ToString());
            }
            return dt_Operator;
        }

        /// <summary>
        /// オペレーターのレコードを5件に併せる
        /// </summary>
        public void make_5Operators()
        {
            //******************************************************
            // Declare section
            //******************************************************
            string cst_sql = "";                    // SQL文字列
            // One reference is reused for all five lookups; each executeSelectQuery call is handed
            // the same variable.
            System.Data.DataTable tmp = null;               // Return DataTable
            //******************************************************

            try
            {
                // Slots 1 to 5 are checked one at a time and an existing slot is left unchanged,
                // so after the first successful run a repeated call inserts nothing.
                for (int i = 1; i <= 5; i++)
                {
                    cst_sql = "SELECT * FROM D_Operator Where xIndex = {0}";
                    cst_sql = string.Format(cst_sql, i);
                    // A count of 0 means the slot is missing; any other count, including several
                    // rows sharing the same xIndex, skips the insert.
                    if (executeSelectQuery(cst_sql, ref tmp) == 0)
                    {
                        cst_sql = "Insert Into D_Operator (  xIndex, Operator, Estimation )" +
                        " Values (  {0}, '', {1})";
                        // Formatting the bool false writes the text False into the SQL, and the
                        // Operator column receives an empty string literal. Example: for i = 3 the
                        // statement inserts xIndex 3, Operator '' and Estimation False.
                        cst_sql = string.Format(cst_sql, i, false);
                        // The return value of executeQuery is ignored, so the loop moves on to the
                        // next slot whatever it reports.
                        executeQuery(cst_sql);
                    }
                }
                releaseDataTable(ref tmp);

            }
            catch (Exception Excep)
            {
                // An exception stops the loop at the slot where it occurred; inserts made for
                // earlier slots remain, and later slots are only checked again on the next call.
                SubMessageOut(1, "get_D_Operator: " + Excep.Message.ToString());
            }
        }

        /// <summary>
        /// Estimation用の機種別金額情報を取得する。
        /// </summary>
        /// <returns>Estimation用の機種別金額情報</returns>
        public System.Data.DataTable get_D_Est_UnitPrice()
        {
            //******************************************************
            // Declare section
            //******************************************************
            System.Data.DataTable dt_UnitPrice = null;      // Return DataTable
            System.Data.DataTable tmp = null;                // Return DataTable
            string cst_sql = "";                    // SQL文字列
            //******************************************************

            try
            {
                //******************************************************
                // データ取得
                //******************************************************
                cst_sql = "SELECT * FROM D_Est_UnitPrice Order by Currency_No, Material_Kind, Series, MDB_Kind, Unit_ID";
                // The ORDER BY lists the same five columns that become the primary key below, so
                // the returned rows follow key order.
                executeSelectQuery(cst_sql, ref tmp);
                dt_UnitPrice = tmp.Copy();
                releaseDataTable(ref tmp);

                //******************************************************
                // Primary key
                //******************************************************
                dt_UnitPrice.PrimaryKey = new System.Data.DataColumn[]
                {
                        dt_UnitPrice.Columns["Currency_No"],
                        dt_UnitPrice.Columns["Material_Kind"],
                        dt_UnitPrice.Columns["Series"],
                        dt_UnitPrice.Columns["MDB_Kind"],
                        dt_UnitPrice.Columns["Unit_ID"]
                 };

            }
            catch (Exception Excep)
            {
                // If the copied rows repeat a combination of Currency_No, Material_Kind, Series,
                // MDB_Kind and Unit_ID, or hold a null in any of them, setting the key throws and
                // the copy is returned without a key.
                SubMessageOut(1, "get_D_Est_UnitPrice: " + Excep.Message.ToString());
            }
            return dt_UnitPrice;
        }

        /// <summary>
        /// Estimation用の機種別金額情報を取得する。
        /// </summary>
        /// <param name="pi_Material_Kind">機材種別</param>
        /// <returns>Estimation用の機種別金額情報</returns>
        public System.Data.DataTable get_D_Est_UnitPrice(int pi_Material_Kind)
        {
            //******************************************************
            // Declare section
            //******************************************************
            System.Data.DataTable dt_UnitPrice = null;      // Return DataTable
            System.Data.DataTable tmp = null;                // Return DataTable
            string cst_sql = "";                            // SQL文字列
            //******************************************************

            try
            {
                //******************************************************
                // データ取得
                //******************************************************
                cst_sql = "SELECT * FROM D_Est_UnitPrice WHERE Material_Kind = {0} Order By Series, MDB_Kind, Unit_ID";
                // Only Material_Kind filters here, so rows of every currency are included; the
                // sort leaves out Currency_No, and no primary key or table name is set, unlike the
                // parameterless overload.
                cst_sql = string.Format(cst_sql, pi_Material_Kind);
                executeSelectQuery(cst_sql, ref tmp);
                dt_UnitPrice = tmp.Copy();
                releaseDataTable(ref tmp);

            }
            catch (Exception Excep)
            {
                SubMessageOut(1, "get_D_Est_UnitPrice: " + Excep.Message.ToString());
            }
            return dt_UnitPrice;
        }

        /// <summary>
        /// Estimation用の機種別金額情報を取得する。
        /// </summary>
        /// <param name="pi_Currency_No">通貨No</param>
        /// <param name="pi_Material_Kind">機材種別</param>
        /// <param name="ps_Series">エアコンシリーズ</param>
        /// <param name="pi_MDB_Kind">機種別</param>
        /// <param name="ps_Unit_ID">機器ID</param>
        /// <returns>Estimation用の機種別金額情報</returns>
        public System.Data.DataTable get_D_Est_UnitPrice(int pi_Currency_No, int pi_Material_Kind, string ps_Series, int pi_MDB_Kind, string ps_Unit_ID)
        {
            //******************************************************
            // Declare section
            //******************************************************
            System.Data.DataTable dt_UnitPrice = null;      // Return DataTable
            System.Data.DataTable tmp = null;               // Return DataTable
            string cst_sql = "";                            // SQL文字列
            //******************************************************

            try
            {
                //******************************************************
                // データ取得
                //******************************************************
                cst_sql = "SELECT * FROM D_Est_UnitPrice WHERE Currency_No = {4} And Material_Kind = {0} And Series = {1} And MDB_Kind = {2} And Unit_ID = {3}";
                // The placeholders are numbered out of text order: {4} in the SQL is the fifth
                // argument, pi_Currency_No, while {0} to {3} are material kind, series, model kind
                // and unit ID. Reordering the arguments without renumbering would put the currency
                // into the Material_Kind test. Series and Unit_ID go through StringAdd because the
                // template has no quotes around them.
                cst_sql = string.Format(cst_sql, pi_Material_Kind, StringAdd(ps_Series), pi_MDB_Kind, StringAdd(ps_Unit_ID), pi_Currency_No);
                executeSelectQuery(cst_sql, ref tmp);
                // With all five key columns fixed, the copy holds at most one row as long as those
                // columns are unique in the table; callers read the price from Rows[0] only after
                // checking the row count.
                dt_UnitPrice = tmp.Copy();
                releaseDataTable(ref tmp);

            }
            catch (Exception Excep)
            {
                SubMessageOut(1, "get_D_Est_UnitPrice: " + Excep.Message.ToString());
            }
            return dt_UnitPrice;
        }

        /// <summary>
        /// Estimation用の機種別金額情報を取得する。(Export用)
        /// </summary>
        /// <param name="pi_User_Index">ユーザーIndex</param>
        /// <param name="pi_Currency_No">通貨No</param>
        /// <returns>Estimation用の機種別金額情報</returns>
        public System.Data.DataTable get_D_Est_UnitPrice_Export(int pi_User_Index, int pi_Currency_No)
        {
            //******************************************************
            // Declare section
            //******************************************************
            System.Data.DataTable dt_UnitPrice = null;      // Return DataTable
            System.Data.DataTable tmp = null;                // Return DataTable
            string cst_sql = "";                    // SQL文字列
            //******************************************************

            try
            {
                // Column names are built from the user index, so each user has its own Unit_Price,
                // Discount_Rate, Discount_amount and Price columns, and the aliases give the
                // result the same column names whichever user is chosen. Example: pi_User_Index 2
                // selects Unit_Price2 As Unit_Price, Discount_Rate2 As Discount_Rate and so on.
                string Sql1 = " Unit_Price" + pi_User_Index.ToString() + " As Unit_Price,";
                string Sql2 = " Discount_Rate" + pi_User_Index.ToString() + " As Discount_Rate,";
                string Sql3 = " Discount_amount" + pi_User_Index.ToString() + " As Discount_amount,";
                // Sql4 has no trailing comma because it is the last select item before FROM; Sql1
                // to Sql3 each end with one.
                string Sql4 = " Price" + pi_User_Index.ToString() + " As Price";

                //******************************************************
                // データ取得
                //******************************************************
                cst_sql = "SELECT Material_Kind, Series, MDB_Kind, Unit_ID, Model_Name, Type_Name, Custun_Code, Family_Name, Remarks,"
                    + Sql1 + Sql2 + Sql3 + Sql4
                    + " FROM D_Est_UnitPrice Where Currency_No = {0}";
                // Only Currency_No is a placeholder, since the user index is already part of the
                // text; string.Format therefore sees a single {0}. No sort is applied, so row
                // order is whatever the database returns.
                cst_sql = string.Format(cst_sql, pi_Currency_No);
                executeSelectQuery(cst_sql, ref tmp);
                dt_UnitPrice = tmp.Copy();
                releaseDataTable(ref tmp);

            }
            catch (Exception Excep)
            {
                SubMessageOut(1, "get_D_Est_UnitPrice_Export: " + Excep.Message.ToString());
            }
            return dt_UnitPrice;
        }

        /// <summary>
        /// Estimation用のLock情報を取得する。
        /// </summary>
        /// <returns>Estimation用のLock情報</returns>
        public System.Data.DataTable get_D_Est_Lock()
        {
            //******************************************************
            // Declare section
            //******************************************************
            System.Data.DataTable dt_Lock = null;           // Return DataTable
            System.Data.DataTable tmp = null;               // Return DataTable
            string cst_sql = "";                    // SQL文字列
            //******************************************************

            try
            {
                //******************************************************
                // データ取得
                //******************************************************
                cst_sql = "SELECT * FROM D_Est_Lock";
                executeSelectQuery(cst_sql, ref tmp);
                dt_Lock = tmp.Copy();
                releaseDataTable(ref tmp);
                // Named EstLock before the key is set, so a key failure still leaves the name in
                // place.
                dt_Lock.TableName = "EstLock";

                //******************************************************
                // Primary key
                //******************************************************
                dt_Lock.PrimaryKey = new System.Data.DataColumn[] { dt_Lock.Columns["User_Index"], dt_Lock.Columns["ItemNo"] };

            }
            catch (Exception Excep)
            {
                // The key is the pair User_Index and ItemNo: one ItemNo may appear for several
                // users, but a repeated pair or a null in either column makes the key assignment
                // throw, ending here with dt_Lock returned without a key.
                SubMessageOut(1, "get_D_Est_Lock: " + Excep.Message.ToString());
            }
            return dt_Lock;
        }

        /// <summary>
        /// Estimation用のLock情報を取得する。
        /// </summary>
        /// <param name="pi_User_Index">ユーザーIndex</param>
        /// <returns>Estimation用のLock情報</returns>
        public System.Data.DataTable get_D_Est_Lock(int pi_User_Index)
        {
            //******************************************************
            // Declare section
            //******************************************************
            System.Data.DataTable dt_Lock = null;           // Return DataTable
            System.Data.DataTable tmp = null;               // Return DataTable
            string cst_sql = "";                            // SQL文字列
            //******************************************************

            try
            {
                //******************************************************
                // データ取得
                //******************************************************
                cst_sql = "SELECT * FROM D_Est_Lock Where User_Index = {0}";
                // Same two-column key as the parameterless overload, but rows are limited to one
                // user and TableName is not assigned here.
                cst_sql = string.Format(cst_sql, pi_User_Index);
                executeSelectQuery(cst_sql, ref tmp);
                dt_Lock = tmp.Copy();
                releaseDataTable(ref tmp);

                //******************************************************
                // Primary key
                //******************************************************
                dt_Lock.PrimaryKey = new System.Data.DataColumn[] { dt_Lock.Columns["User_Index"], dt_Lock.Columns["ItemNo"] };

            }
            catch (Exception Excep)
            {
                SubMessageOut(1, "get_D_Est_Lock: " + Excep.Message.ToString());
            }
            return dt_Lock;
        }

        /// <summary>
        /// Estimation用の検索結果表示情報を取得する
        /// </summary>
        /// <returns>Estimation用の検索結果表示情報</returns>
        public System.Data.DataTable get_D_Est_DispInfo()
        {
            //******************************************************
            // Declare section
            //******************************************************
            System.Data.DataTable dt_DispInfo = null;       // Return DataTable
            System.Data.DataTable tmp = null;               // Return DataTable
            string cst_sql = "";                    // SQL文字列
            //******************************************************

            try
            {
                //******************************************************
                // データ取得
                //******************************************************
                cst_sql = "SELECT * FROM D_Est_DispInfo";
                executeSelectQuery(cst_sql, ref tmp);
                dt_DispInfo = tmp.Copy();
                releaseDataTable(ref tmp);

                //******************************************************
                // Primary key
                //******************************************************
                dt_DispInfo.PrimaryKey = new System.Data.DataColumn[] { dt_DispInfo.Columns["ItemNo"] };
                // Here the name is assigned after the key, so if the key assignment throws, the
                // returned table keeps whatever name tmp had and is not named DispInfo.
                dt_DispInfo.TableName = "DispInfo";

            }
            catch (Exception Excep)
            {
                SubMessageOut(1, "get_D_Est_DispInfo: " + Excep.Message.ToString());
            }
            return dt_DispInfo;
        }

        /// <summary>
        ///  Estimation用の検索結果表示情報を取得する
        /// </summary>
        /// <param name="ps_ItemNo">アイテムNo</param>
        /// <returns>Estimation用の検索結果表示情報</returns>
        public System.Data.DataTable get_D_Est_DispInfo(string ps_ItemNo)
        {
            //******************************************************
            // Declare section
            //******************************************************
            System.Data.DataTable dt_DispInfo = null;       // Return DataTable
            System.Data.DataTable tmp = null;               // Return DataTable
            string cst_sql = "";                            // SQL文字列
            //******************************************************

            try
            {
                //******************************************************
                // データ取得
                //******************************************************
                cst_sql = "SELECT * FROM D_Est_DispInfo Where ItemNo = {0}";
                // ps_ItemNo is inserted into the SQL text exactly as passed, so the caller
                // supplies the literal form ItemNo needs; the result gets neither a key nor a
                // name, unlike the parameterless overload.
                cst_sql = string.Format(cst_sql, ps_ItemNo);
                executeSelectQuery(cst_sql, ref tmp);
                dt_DispInfo = tmp.Copy();
                releaseDataTable(ref tmp);

            }
            catch (Exception Excep)
            {
                SubMessageOut(1, "get_D_Est_DispInfo: " + Excep.Message.ToString());
            }
            return dt_DispInfo;
        }

        /// <summary>
        /// M_Outdoorから全ての室外機情報を取得する
        /// </summary>
        /// <returns>室外機情報</returns>
        public System.Data.DataTable get_MaterialList_Outdoor()
        {
            //******************************************************
            // Declare section
            //******************************************************
            System.Data.DataTable dt_MList_OutDr2 = null;   // Return DataTable
            System.Data.DataTable tmp = null;               // Return DataTable
            string cst_sql = "";                            // SQL文字列
            //******************************************************

            try
            {
                //******************************************************
                // データ取得
                //******************************************************
                cst_sql = "SELECT DISTINCT M_Outdoor.*, M_Outdr_Select.Series AS Series FROM M_Outdoor INNER JOIN M_Outdr_Select ON M_Outdoor.OutDR_Model = M_Outdr_Select.OutDR_Model";
                // DISTINCT applies to the whole row including Series, so an outdoor model linked
                // to several series in M_Outdr_Select appears once per series, and a model with no
                // link there does not appear at all.
                executeSelectQuery(cst_sql, ref tmp);
                dt_MList_OutDr2 = tmp.Copy();
                releaseDataTable(ref tmp);

            }
            catch (Exception Excep)
            {
                SubMessageOut(1, "get_MaterialList_Outdoor: " + Excep.Message.ToString());
            }
            return dt_MList_OutDr2;
        }

        /// <summary>
        /// M_Indoorから全ての室内機情報を取得する
        /// </summary>
        /// <returns>室内機情報</returns>
        public System.Data.DataTable get_MaterialList_Indoor()
        {
            //******************************************************
            // Declare section
            //******************************************************
            System.Data.DataTable dt_MList_Indr = null;     // Return DataTable
            System.Data.DataTable tmp = null;               // Return DataTable
            string cst_sql = "";                            // SQL文字列
            //******************************************************

            try
            {
                //******************************************************
                // データ取得
                //******************************************************
                cst_sql = "SELECT distinct M_Indoor.*, M_Indr_Select.Series, M_Language.Message, M_Indr_Select.INDR_Type FROM" +
                        " ((M_Indoor INNER JOIN M_Indr_Select ON M_Indoor.INDR_Model = M_Indr_Select.INDR_Model) INNER JOIN" +
                        " M_IndrType ON (M_Indr_Select.INDR_Type = M_IndrType.INDR_Type) AND (M_Indr_Select.Series = M_IndrType.Series))" +
                        " INNER JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No";
                // Each indoor row carries its series, INDR_Type and Message text. M_IndrType is
                // matched on both INDR_Type and Series, so a type missing for a series, or a
                // Msg_No without an M_Language row, drops that model and series pair; a Msg_No
                // with several M_Language rows yields one row each.
                executeSelectQuery(cst_sql, ref tmp);
                dt_MList_Indr = tmp.Copy();
                releaseDataTable(ref tmp);

            }
            catch (Exception Excep)
            {
                SubMessageOut(1, "get_MaterialList_Indoor: " + Excep.Message.ToString());
            }
            return dt_MList_Indr;
        }

        /// <summary>
        /// M_RCTypeから全てのRCコントローラ情報を取得する
        /// </summary>
        /// <returns>RCコントローラの情報</returns>
        public System.Data.DataTable get_MaterialList_RC()
        {
            //******************************************************
            // Declare section
            //******************************************************
            System.Data.DataTable dt_MList_RC = null;       // Return DataTable
            System.Data.DataTable tmp = null;               // Return DataTable
            string cst_sql = "";                            // SQL文字列
            //******************************************************

            try
            {
                //******************************************************
                // データ取得
                //******************************************************
                cst_sql = "SELECT DISTINCT M_RCType.*, M_RCTypeCntrl.Series, M_Language.Message FROM"
                    + " (M_RCType INNER JOIN M_RCTypeCntrl ON M_RCType.RC_Type = M_RCTypeCntrl.RC_Type)"
                    + " INNER JOIN M_Language ON M_RCType.Msg_No = M_Language.Msg_No"
                    + " WHERE M_RCType.RC_Type <> 0";  // 0:Off

                // Each RC type is repeated for every series listed for it in M_RCTypeCntrl,
                // together with its Message; types without a series entry or without a message row
                // are left out by the inner joins.
                executeSelectQuery(cst_sql, ref tmp);
                dt_MList_RC = tmp.Copy();
                releaseDataTable(ref tmp);

            }
            catch (Exception Excep)
            {
                SubMessageOut(1, "get_MaterialList_RC: " + Excep.Message.ToString());
            }
            return dt_MList_RC;
        }

        /// <summary>
        /// M_PipeDiaUnitから配管外径情報を取得する
        /// </summary>
        /// <returns>配管外径情報</returns>
        public System.Data.DataTable get_MaterialList_Pipe()
        {
            //******************************************************
            // Declare section
            //******************************************************
            System.Data.DataTable dt_Pipe = null;           // Return DataTable
            System.Data.DataTable tmp = null;               // Return DataTable
            string cst_sql = "";                            // SQL文字列
            //******************************************************

            try
            {
                //******************************************************
                // データ取得
                //******************************************************
                cst_sql = " SELECT * FROM M_PipeDiaUnit";

                // The whole M_PipeDiaUnit table is returned, unfiltered and unsorted.
                executeSelectQuery(cst_sql, ref tmp);
                dt_Pipe = tmp.Copy();
                releaseDataTable(ref tmp);

            }
            catch (Exception Excep)
            {
                SubMessageOut(1, "get_MaterialList_Pipe : " + Excep.Message.ToString());
            }
            return dt_Pipe;
        }

        /// <summary>
        /// 配管分岐器情報を取得する。
        /// </summary>
        /// <returns>配管分岐器情報</returns>
        public System.Data.DataTable get_MaterialList_SP_PipeC()
        {
            //******************************************************
            // Declare section
            //******************************************************
            System.Data.DataTable dt_PipeC = null;          // Return DataTable
            System.Data.DataTable tmp = null;               // Return DataTable
            string cst_sql = "";                            // SQL文字列
            //******************************************************

            try
            {
                // Only the six model-name columns are selected and DISTINCT removes repeated
                // combinations, so each set of F, G and X names appears once and without its
                // series.
                cst_sql = "SELECT distinct SP_Model_F, SP_Model_G, SP_Model_X, " +
                    "SP3_Model_F, SP3_Model_G, SP3_Model_X FROM M_PipeSize_C;";

                executeSelectQuery(cst_sql, ref tmp);
                dt_PipeC = tmp.Copy();
                releaseDataTable(ref tmp);

            }
            catch (Exception Excep)
            {
                SubMessageOut(1, "get_MaterialList_SC_PipeC: " + Excep.Message.ToString());
            }
            return dt_PipeC;
        }

        /// <summary>
        /// EH:r410A配管情報を取得する。
        /// </summary>
        /// <returns>EH:r410A配管情報</returns>
        public System.Data.DataTable get_MaterialList_SP_PipeEHr()
        {
            //******************************************************
            // Declare section
            //******************************************************
            System.Data.DataTable dt_PipeEHr = new System.Data.DataTable();  // Return DataTable
            System.Data.DataTable tmp = null;               // Return DataTable
            string cst_sql = "";                            // SQL文字列
            //******************************************************

            try
            {
                // Existence is checked first, so a database without M_PipeSize_E_Hr yields the
                // empty table created in the declaration instead of running a query; this is the
                // only list method here whose result starts as an empty table rather than null.
                if (exist_MDB_Table("M_PipeSize_E_Hr"))
                {
                    cst_sql = "SELECT distinct SP_Model_F, SP_Model_G, SP_Model_X FROM M_PipeSize_E_Hr;";
                    executeSelectQuery(cst_sql, ref tmp);
                    dt_PipeEHr = tmp.Copy();
                    releaseDataTable(ref tmp);
                }
            }
            catch (Exception Excep)
            {
                SubMessageOut(1, "get_MaterialList_SC_PipeEHr: " + Excep.Message.ToString());
            }
            return dt_PipeEHr;
        }

        /// <summary>
        /// 室外機操作配管情報を取得する。
        /// </summary>
        /// <returns>室外機操作配管情報</returns>
        public System.Data.DataTable get_MaterialList_SP_Outdoor()
        {
            //******************************************************
            // Declare section
            //******************************************************
            System.Data.DataTable dt_Outdoor = null;        // Return DataTable
            System.Data.DataTable tmp = null;               // Return DataTable
            string cst_sql = "";                            // SQL文字列
            //******************************************************

            try
            {
                // Same three name columns as the E_Hr list, but from M_PipeSize_A, the table
                // Convert_OutdoorSP_General2Pelvitia also reads.
                cst_sql = "SELECT distinct SP_Model_F, SP_Model_G, SP_Model_X FROM M_PipeSize_A;";

                executeSelectQuery(cst_sql, ref tmp);
                dt_Outdoor = tmp.Copy();
                releaseDataTable(ref tmp);

            }
            catch (Exception Excep)
            {
                SubMessageOut(1, "get_MaterialList_SP_Outdoor: " + Excep.Message.ToString());
            }
            return dt_Outdoor;
        }

        /// <summary>
        /// ヘッダー情報を取得する。
        /// </summary>
        /// <param name="pb_flg">True:一般の場合、False:FUSANガス冷媒切換の場合</param>
        /// <param name="ps_Series">シリーズ</param>
        /// <returns>シリーズ別ヘッダー情報</returns>
        public System.Data.DataTable get_MaterialList_Header(bool pb_flg, string ps_Series)
        {
            //******************************************************
            // Declare section
            //******************************************************
            System.Data.DataTable dt_Header = null;         // Return DataTable
            System.Data.DataTable tmp = null;               // Return DataTable
            string cst_sql = "";                            // SQL文字列
            //******************************************************

            try
            {
                // Either filter is appended before string.Format runs, so the single {0} is filled
                // once with the StringAdd form of the series.
                cst_sql = "SELECT distinct Series, Hdr_Model_F, Hdr_Model_G, Hdr_Model_X, Hdr3_Model_F, Hdr3_Model_G, Hdr3_Model_X FROM M_Header";
                // true keeps rows of the given series and false keeps every other series; under
                // SQL comparison rules, rows with a null Series match neither filter.
                if (pb_flg)
                {
                    // 一般分類
                    cst_sql += " WHERE Series = {0}";
                }
                else
                {
                    // FUSANガス冷媒切換用分類
                    cst_sql += " WHERE Series <> {0}";
                }
                cst_sql = string.Format(cst_sql, StringAdd(ps_Series));

                executeSelectQuery(cst_sql, ref tmp);
                dt_Header = tmp.Copy();
                releaseDataTable(ref tmp);

            }
            catch (Exception Excep)
            {
                SubMessageOut(1, "get_MaterialList_SP_Outdoor: " + Excep.Message.ToString());
            }
            return dt_Header;
        }

        /// <summary>
        /// M_IndrItemから中継機情報を取得する
        /// </summary>
        /// <returns>M_IndrItemの中継機情報</returns>
        public System.Data.DataTable get_MaterialList_IndrItem()
        {
            //******************************************************
            // Declare section
            //******************************************************
            System.Data.DataTable dt_IndrItem = null;       // Return DataTable
            System.Data.DataTable tmp = null;               // Return DataTable
            string cst_sql = "";                            // SQL文字列
            //******************************************************

            try
            {
                //******************************************************
                // データ取得
                //******************************************************
                cst_sql = "SELECT M_IndrItem.*, M_Language.Message FROM M_IndrItem INNER JOIN M_Language ON M_IndrItem.Msg_No = M_Language.Msg_No";

                // Rows of M_IndrItem whose Msg_No has no M_Language row are dropped by the inner
                // join; no DISTINCT is applied, so repeated join matches stay in the result.
                executeSelectQuery(cst_sql, ref tmp);
                dt_IndrItem = tmp.Copy();
                releaseDataTable(ref tmp);

            }
            catch (Exception Excep)
            {
                SubMessageOut(1, "get_MaterialList_IndrItem: " + Excep.Message.ToString());
            }
            return dt_IndrItem;
        }

        /// <summary>
        /// M_Optionから全てのオプション情報を取得する
        /// </summary>
        /// <returns>Option部材の情報</returns>
        public System.Data.DataTable get_MaterialList_Option()
        {
            //******************************************************
            // Declare section
            //******************************************************
            System.Data.DataTable dt_MList_Optn = null;     // Return DataTable
            System.Data.DataTable tmp = null;               // Return DataTable
            string cst_sql = "";                            // SQL文字列
            //******************************************************

            try
            {
                //******************************************************
                // データ取得
                //******************************************************
                cst_sql = "SELECT distinct M_Option.*, M_Language.Message FROM (M_Option INNER JOIN M_OptionKind ON M_Option.Optn_Kind = M_OptionKind.Optn_Kind) " +
                    "INNER JOIN M_Language ON M_OptionKind.Msg_No = M_Language.Msg_No";

                // M_Option is joined to M_OptionKind on Optn_Kind, so the Message attached is that
                // of the option's kind; DISTINCT removes rows repeated by the joins.
                executeSelectQuery(cst_sql, ref tmp);
                dt_MList_Optn = tmp.Copy();
                releaseDataTable(ref tmp);

            }
            catch (Exception Excep)
            {
                SubMessageOut(1, "get_MaterialList_Option: " + Excep.Message.ToString());
            }
            return dt_MList_Optn;
        }

        /// <summary>
        /// M_Refrigentから冷媒量情報を取得する。
        /// </summary>
        /// <returns>冷媒量情報</returns>
        public System.Data.DataTable get_MaterialList_Refrigent()
        {
            //******************************************************
            // Declare section
            //******************************************************
            System.Data.DataTable dt_MList_Refg = null;     // Return DataTable
            System.Data.DataTable tmp = null;               // Return DataTable
            string cst_sql = "";                            // SQL文字列
            //******************************************************

            try
            {
                //******************************************************
                // データ取得
                //******************************************************
                cst_sql = "SELECT DISTINCT Refg_Kind FROM M_Refrigent Group by Refg_Kind";

                // DISTINCT together with GROUP BY on the single selected column yields each
                // Refg_Kind once and nothing else from M_Refrigent.
                executeSelectQuery(cst_sql, ref tmp);
                dt_MList_Refg = tmp.Copy();
                releaseDataTable(ref tmp);

            }
            catch (Exception Excep)
            {
                SubMessageOut(1, "get_MaterialList_Refrigent: " + Excep.Message.ToString());
            }
            return dt_MList_Refg;
        }

        /// <summary>
        /// M_Controllerから全てのコントローラー部材情報を取得する
        /// </summary>
        /// <param name="pi_SubID">SubID</param>
        /// <returns>コントローラー部材の情報</returns>
        public System.Data.DataTable get_MaterialList_Controller(int pi_SubID)
        {
            //******************************************************
            // Declare section
            //******************************************************
            System.Data.DataTable dt_MList_Controller = null;            // Return DataTable
            System.Data.DataTable tmp = null;                       // Return DataTable
            string cst_sql = "";                                    // SQL文字列
            //******************************************************

            try
            {
                //******************************************************
                // データ取得
                //******************************************************
                cst_sql = " SELECT Distinct M_Controller.*, M_Language.Message FROM M_Controller"
                    + " INNER JOIN M_Language ON M_Controller.Msg_No = M_Language.Msg_No"
                    + " Where SubID = {0}";
                // SubID is formatted as an integer; only controller rows of that SubID that also
                // have a matching M_Language message are returned.
                cst_sql = string.Format(cst_sql, pi_SubID);
                executeSelectQuery(cst_sql, ref tmp);
                dt_MList_Controller = tmp.Copy();
                releaseDataTable(ref tmp);

            }
            catch (Exception Excep)
            {
                SubMessageOut(1, "get_MaterialList_Controller: " + Excep.Message.ToString());
            }
            return dt_MList_Controller;
        }

        /// <summary>
        /// RBコードから全てのRB情報を取得する
        /// </summary>
        /// <returns>RB部材の情報</returns>
        public System.Data.DataTable get_MaterialList_Rb()
        {
            //******************************************************
            // Declare section
            //******************************************************
            System.Data.DataTable dt_MList_Rb = null;            // Return DataTable
            System.Data.DataTable tmp = null;                       // Return DataTable
            string cst_sql = "";                                    // SQL文字列
            //******************************************************

            try
            {
                //******************************************************
                // データ取得
                //******************************************************
                cst_sql = "SELECT DISTINCT Series, Rb_Model_F, Rb_Model_G, Rb_Model_X FROM M_RbUnit";
                // Series is kept in the result so callers can match F, G and X names per series;
                // Convert_Rb_General2Pelvitia reads the same table for single lookups.
                executeSelectQuery(cst_sql, ref tmp);
                dt_MList_Rb = tmp.Copy();
                releaseDataTable(ref tmp);

            }
            catch (Exception Excep)
            {
                SubMessageOut(1, "get_MaterialList_Rb: " + Excep.Message.ToString());
            }
            return dt_MList_Rb;
        }

        /// <summary>
        /// 室外機の接続率別入力補正係数を取得する
        /// </summary>
        /// <param name="pi_OutDR_Model">外機モデルNo</param>
        /// <param name="ps_HC_Kind">暖･冷区分</param>
        /// <param name="pd_Pct">接続率</param>
        /// <param name="pd_OutDR_Dbt">外気温度</param>
        /// <param name="pd_INDR_Wbt">室内機吸込温度</param>
        /// <param name="pd_Coeff">補正係数[0]RPSgのみ[1]PRSMAXrgと平衡段圧の関係</param>
        /// <returns>True:正常、False:近似値不正</returns>
        public bool Get_OutdrRPSmaxInputCoeff(int pi_OutDR_Model,
                                                string ps_HC_Kind,
                                                double pd_Pct,
                                                double pd_OutDR_Dbt,
                                                double pd_INDR_Wbt,
                                                out double[] pd_Coeff)
        {
            //******************************************************
            // Declare section
            //******************************************************
            bool b_ret = true;                                      // Return
            // Shared by every query in the method and overwritten by each executeSelectQuery call;
            // only Rows[0] of the latest result is read.
            System.Data.DataTable dt_Coeff = null;                  // 入力補正係数
            string cst_sql = "";                                    // SQL文字列
            // Indexes 0 to 3 hold the four corner rows found for one Connect_Pct, following the
            // switch cases below: 0 lower wbt and lower dbt, 1 upper wbt and lower dbt, 2 lower
            // wbt and upper dbt, 3 upper wbt and upper dbt.
            double[] d_Prssmax = new double[4];                     // 高圧圧力入力値
            double[] d_ezCoeff = new double[4];                     // ez入力値
            double[] d_INDR_Wbt = new double[4];                    // 室内機吸込温度
            double[] d_OutDR_Dbt = new double[4];                   // 外気温度
            // Kept as the raw text read from the table so the corner queries compare Connect_Pct
            // against exactly that stored value; the text is converted to double only for the
            // final step.
            string[] s_Connect_Pct = new string[] { "", "" };       // 接続率[0]小
            // Index i holds the result for s_Connect_Pct[i] after both temperatures have been
            // reduced, PRSMAX0 in d_Prssmax2 and ez_Coeff in d_ezCoeff2.
            double[] d_Prssmax2 = new double[2];                    // 高圧圧力出力値
            double[] d_ezCoeff2 = new double[2];                    // ez出力値
            //******************************************************
            pd_Coeff = new double[2];
            // pd_Coeff is allocated before the try, so on any failure the caller still receives a
            // two-element array, left at 0.0 unless the final step assigned it.
            try
            {
                //******************************************************
                // 接続率の範囲判断
                //******************************************************
                for (int i = 0; i < 2; i++)
                {
                    // First stage: find the stored connection rates around pd_Pct. The template is
                    // rebuilt on each pass because the switch appends a different bound and sort
                    // order.
                    cst_sql = "SELECT * From M_RPSMAX_InputCoeff WHERE OutDR_Model = {0} And HC_Kind = {1}";

                    switch (i)
                    {
                        case 0:  // 小さい方
                            // The largest Connect_Pct not above pd_Pct comes first. Example:
                            // stored rates 80, 90 and 100 with pd_Pct 95 give 90.
                            cst_sql += " And Connect_Pct <= {2} Order By Connect_Pct desc";
                            break;
                        case 1:  // 大きい方
                            // The smallest Connect_Pct not below pd_Pct comes first; in the same
                            // example this gives 100, and pd_Pct 90 would give 90 for both sides.
                            cst_sql += " And Connect_Pct >= {2} Order By Connect_Pct";
                            break;
                    }

                    string cst_sql2 = string.Format(cst_sql, pi_OutDR_Model, StringAdd(ps_HC_Kind), Utils.ConvertDecimalSeparator(pd_Pct));
                    if (executeSelectQuery(cst_sql2, ref dt_Coeff) > 0)
                    {
                        s_Connect_Pct[i] = dt_Coeff.Rows[0]["Connect_Pct"].ToString();
                    }
                    else
                    {
                        // A missing bracket, such as pd_Pct above the highest stored rate, sets
                        // b_ret to false and leaves the loop; b_ret is never set back to true, so
                        // no coefficient is computed and the caller gets false.
                        b_ret = false;
                        // 存在しない
                        break;
                    }
                }
                // Second stage: for each bracketing rate, four corner rows around pd_INDR_Wbt and
                // pd_OutDR_Dbt are fetched and reduced to one PRSMAX0 and one ez_Coeff value. The
                // reduction inside runs only while b_ret is still true.
                for (int i = 0; i < 2; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        // Connect_Pct = {2} is filled with the stored text from the first stage,
                        // not with pd_Pct, so only rows of that exact rate qualify.
                        cst_sql = "SELECT * From M_RPSMAX_InputCoeff WHERE OutDR_Model = {0} And HC_Kind = {1}" +
                            " And Connect_Pct = {2}";

                        // 室内機吸込温度,外気温度
                        switch (j)
                        {
                            case 0:  // 条件小
                                // Among rows at or below both temperatures, the highest INDR_Wbt
                                // wins, and ties go to the highest OutDR_Dbt.
                                cst_sql += " And INDR_Wbt <= {3} And OutDR_Dbt <= {4} Order By INDR_Wbt desc, OutDR_Dbt desc";
                                break;
                            case 1:  // 室内機温度大
                                // The lowest INDR_Wbt at or above the input wins, restricted to
                                // OutDR_Dbt at or below the input, with the highest such dbt
                                // first.
                                cst_sql += " And INDR_Wbt >= {3} And OutDR_Dbt <= {4} Order By INDR_Wbt, OutDR_Dbt desc";
                                break;
                            case 2:  // 外気温度大
                                // The highest INDR_Wbt at or below the input wins, restricted to
                                // OutDR_Dbt at or above the input, with the lowest such dbt first.
                                cst_sql += " And INDR_Wbt <= {3} And OutDR_Dbt >= {4} Order By INDR_Wbt desc, OutDR_Dbt";
                                break;
                            case 3:  // 全条件大
                                // The lowest values at or above both inputs win, INDR_Wbt first
                                // and OutDR_Dbt as tie-break.
                                cst_sql += " And INDR_Wbt >= {3} And OutDR_Dbt >= {4} Order By INDR_Wbt, OutDR_Dbt";
                                break;
                        }

                        // Five arguments: model and HC kind as in the first stage, the stored rate
                        // text, then both temperatures in the form produced by
                        // Utils.ConvertDecimalSeparator.
                        string cst_sql2 = string.Format(cst_sql, pi_OutDR_Model, StringAdd(ps_HC_Kind), 
                                        s_Connect_Pct[i], Utils.ConvertDecimalSeparator(pd_INDR_Wbt), Utils.ConvertDecimalSeparator(pd_OutDR_Dbt));

                        if (executeSelectQuery(cst_sql2, ref dt_Coeff) > 0)
                        {
                            // Worked example: pd_INDR_Wbt 18 and pd_OutDR_Dbt 32, with stored
                            // points at wbt 16 and 19 and dbt 30 and 35, give corners 0 at (16,
                            // 30), 1 at (19, 30), 2 at (16, 35) and 3 at (19, 35).
                            d_INDR_Wbt[j] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Coeff.Rows[0]["INDR_Wbt"].ToString());
                            d_OutDR_Dbt[j] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Coeff.Rows[0]["OutDR_Dbt"].ToString());
                            d_Prssmax[j] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Coeff.Rows[0]["PRSMAX0"].ToString());
                            d_ezCoeff[j] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Coeff.Rows[0]["ez_Coeff"].ToString());
                        }
                        else
                        {
                            // An empty corner query ends this rate's corner loop and marks
                            // failure; the outer loop still runs for the remaining rate, but none
                            // of its values are used.
                            b_ret = false;
                            // M_RPSMAX_InputCoeff EOF!!
                            break;
                        }
                    }
                    releaseDataTable(ref dt_Coeff);

                    if (b_ret)
                    {
                        //******************************************************
                        // 室内機吸込温度を求める。
                        //******************************************************
                        double d1;                                              // 室内機吸込温度時の値
                        double d2;
                        // d1 is taken between corners 0 and 1 at pd_INDR_Wbt, the lower-dbt edge;
                        // d2 between corners 2 and 3 at the same wbt, the upper-dbt edge. Both use
                        // the wbt values of corners 0 and 1 as x points; in the example, x points
                        // 16 and 19 evaluated at 18.
                        d1 = ClsSTC_GLB.STC_GLB.LineApproximation(d_INDR_Wbt[0], d_INDR_Wbt[1],
                                                    d_Prssmax[0], d_Prssmax[1],
                                                    pd_INDR_Wbt);
                        d2 = ClsSTC_GLB.STC_GLB.LineApproximation(d_INDR_Wbt[0], d_INDR_Wbt[1],
                                                    d_Prssmax[2], d_Prssmax[3],
                                                    pd_INDR_Wbt);
                        // The two edge values are then combined across OutDR_Dbt, using the dbt of
                        // corners 0 and 2 as x points and pd_OutDR_Dbt as input; in the example,
                        // 30 and 35 evaluated at 32.
                        d_Prssmax2[i] = ClsSTC_GLB.STC_GLB.LineApproximation(d_OutDR_Dbt[0], d_OutDR_Dbt[2],
                                                    d1, d2,
                                                    pd_OutDR_Dbt);

                        // The same three-step reduction is repeated with ez_Coeff values to give
                        // d_ezCoeff2[i].
                        d1 = ClsSTC_GLB.STC_GLB.LineApproximation(d_INDR_Wbt[0], d_INDR_Wbt[1],
                                                    d_ezCoeff[0], d_ezCoeff[1],
                                                    pd_INDR_Wbt);
                        d2 = ClsSTC_GLB.STC_GLB.LineApproximation(d_INDR_Wbt[0], d_INDR_Wbt[1],
                                                    d_ezCoeff[2], d_ezCoeff[3],
                                                    pd_INDR_Wbt);
                        d_ezCoeff2[i] = ClsSTC_GLB.STC_GLB.LineApproximation(d_OutDR_Dbt[0], d_OutDR_Dbt[2],
                                                    d1, d2,
                                                    pd_OutDR_Dbt);
                    }
                }

                //******************************************************
                // 接続率で近似値を求める。
                //******************************************************
                if (b_ret)
                {
                    // The last step runs across the connection rate, using the two stored rates
                    // converted back to double; in the example, the values for 90 and 100 are
                    // combined at pd_Pct 95. pd_Coeff[0] comes from PRSMAX0 and pd_Coeff[1] from
                    // ez_Coeff.
                    pd_Coeff[0] = ClsSTC_GLB.STC_GLB.LineApproximation(ClsSTC_GLB.STC_GLB.Cnvrt_Double(s_Connect_Pct[0]), ClsSTC_GLB.STC_GLB.Cnvrt_Double(s_Connect_Pct[1]),
                                                    d_Prssmax2[0], d_Prssmax2[1],
                                                    pd_Pct);
                    pd_Coeff[1] = ClsSTC_GLB.STC_GLB.LineApproximation(ClsSTC_GLB.STC_GLB.Cnvrt_Double(s_Connect_Pct[0]), ClsSTC_GLB.STC_GLB.Cnvrt_Double(s_Connect_Pct[1]),
                                                    d_ezCoeff2[0], d_ezCoeff2[1],
                                                    pd_Pct);
                }
            }
            catch (Exception Excep)
            {
                // An exception also forces false, so a true return means every bracket and corner
                // query found a row and both coefficients were assigned.
                SubMessageOut(1, "Get_OutdrRPSmaxInputCoeff: " + Excep.Message.ToString());
                b_ret = false;
            }
            return b_ret;
        }

        /// <summary>
        /// G型式 ⇒ F型式へ変換
        /// </summary>
        /// <param name="ps_Series">エアコンシリーズ</param>
        /// <param name="ps_SP_Model_G">G型式</param>
        /// <returns>F型式</returns>
        public string Convert_SP_General2Pelvitia(string ps_Series, string ps_SP_Model_G)
        {
            //******************************************************
            // Declare section
            //******************************************************
            string s_ret = "";                      // Return
            System.Data.DataTable dt_Model = null;
            string cst_sql = "";                    // SQL文字列
            //******************************************************

            try
            {
                // Aliasing SP_Model_F as Model lets the single Rows[0] read below serve both this
                // query and the SP3 fallback.
                cst_sql = " SELECT SP_Model_F AS Model FROM M_PipeSize_C WHERE Series = {0} And SP_Model_G = {1}";
                cst_sql = string.Format(cst_sql, StringAdd(ps_Series), StringAdd(ps_SP_Model_G));

                int i = executeSelectQuery(cst_sql, ref dt_Model);
                // A zero count from the SP columns triggers a second search in the SP3 columns of
                // the same table; a hit in the SP columns never looks at SP3.
                if (i == 0)
                {
                    // RBモードの選択コードでオプションが分岐している場合
                    cst_sql = " SELECT SP3_Model_F As Model FROM M_PipeSize_C WHERE Series = {0} And SP3_Model_G = {1}";
                    cst_sql = string.Format(cst_sql, StringAdd(ps_Series), StringAdd(ps_SP_Model_G));

                    i = executeSelectQuery(cst_sql, ref dt_Model);
                }
                // With several matching rows the first is used, and with no ORDER BY which row
                // comes first is up to the database. No match in either column pair leaves the
                // empty string as the result.
                if (i > 0)
                {
                    //******************************************************
                    // データがある場合
                    //******************************************************
                    s_ret = dt_Model.Rows[0]["Model"].ToString();
                }
                releaseDataTable(ref dt_Model);
            }
            catch (Exception Excep)
            {
                SubMessageOut(1, "Convert_SP_General2Pelvitia: " + Excep.Message.ToString());
            }
            return s_ret;
        }

        /// <summary>
        /// G型式 ⇒ F型式へ変換
        /// (室外機)
        /// </summary>
        /// <param name="ps_Series">エアコンシリーズ</param>
        /// <param name="ps_SP_Model_G">G型式</param>
        /// <returns>F型式</returns>
        public string Convert_OutdoorSP_General2Pelvitia(string ps_Series, string ps_SP_Model_G)
        {
            //******************************************************
            // Declare section
            //******************************************************
            string s_ret = "";                      // Return
            System.Data.DataTable dt_Model = null;
            string cst_sql = "";                    // SQL文字列
            //******************************************************

            try
            {
                // Only the SP columns of M_PipeSize_A are searched; there is no fallback to a
                // second column pair here.
                cst_sql = " SELECT SP_Model_F AS Model FROM M_PipeSize_A WHERE Series = {0} And SP_Model_G = {1}";
                cst_sql = string.Format(cst_sql, StringAdd(ps_Series), StringAdd(ps_SP_Model_G));

                // The empty string is returned when no row matches the series and G name, or when
                // an exception is caught.
                if (executeSelectQuery(cst_sql, ref dt_Model) > 0)
                {
                    //******************************************************
                    // データがある場合
                    //******************************************************
                    s_ret = dt_Model.Rows[0]["Model"].ToString();
                }

                releaseDataTable(ref dt_Model);
            }
            catch (Exception Excep)
            {
                SubMessageOut(1, "Convert_OutdoorSP_General2Pelvitia: " + Excep.Message.ToString());
            }
            return s_ret;
        }

        /// <summary>
        /// G型式 ⇒ F型式へ変換
        /// (冷媒分岐ヘッダー)
        /// </summary>
        /// <param name="ps_Series">エアコンシリーズ</param>
        /// <param name="ps_SP_Model_G">G型式</param>
        /// <returns>F型式</returns>
        public string Convert_Hdr_Rb_General2Pelvitia(string ps_Series, string ps_SP_Model_G)
        {
            //******************************************************
            // Declare section
            //******************************************************
            string s_ret = "";                      // Return
            System.Data.DataTable dt_Model = null;
            string cst_sql = "";                    // SQL文字列
            //******************************************************

            try
            {
                // Same two-step search as Convert_SP_General2Pelvitia, over the Hdr columns and
                // then the Hdr3 columns of M_Header, both aliased as Model.
                cst_sql = " SELECT Hdr_Model_F AS Model FROM M_Header WHERE Series = {0} And Hdr_Model_G = {1}";
                cst_sql = string.Format(cst_sql, StringAdd(ps_Series), StringAdd(ps_SP_Model_G));

                int i = executeSelectQuery(cst_sql, ref dt_Model);
                if (i == 0)
                {
                    // FUSANモードの選択コードでオプションが分岐している場合
                    cst_sql = " SELECT Hdr3_Model_F As Model FROM M_Header WHERE Series = {0} And Hdr3_Model_G = {1}";
                    cst_sql = string.Format(cst_sql, StringAdd(ps_Series), StringAdd(ps_SP_Model_G));

                    i = executeSelectQuery(cst_sql, ref dt_Model);
                }
                if (i > 0)
                {
                    //******************************************************
                    // データがある場合
                    //******************************************************
                    s_ret = dt_Model.Rows[0]["Model"].ToString();
                }

                releaseDataTable(ref dt_Model);
            }
            catch (Exception Excep)
            {
                SubMessageOut(1, "Convert_Hdr_Rb_General2Pelvitia: " + Excep.Message.ToString());
            }
            return s_ret;
        }

        /// <summary>
        /// オプション型式から部材IDへ変換する。
        /// </summary>
        /// <param name="pi_Brand">ブランド 1:G型式  それ以外:F型式</param>
        /// <param name="ps_Model">オプション型式</param>
        /// <returns>オプション部材ID</returns>
        public string Convert_Option_Model2ID(int pi_Brand, string ps_Model)
        {
            //******************************************************
            // Declare section
            //******************************************************
            string s_ret = "";                      // Return
            System.Data.DataTable dt_Model = null;
            string cst_sql = "";                    // SQL文字列
            //******************************************************

            try
            {
                cst_sql = " SELECT Optn_ID FROM M_Option";
                // Only a brand value of exactly 1 searches the G name column; 0, 2 or any other
                // value searches the F name column.
                if (pi_Brand == 1)
                {
                    cst_sql += " WHERE OPnName_G = {0}";
                }
                else
                {
                    cst_sql += " WHERE OPnName_F = {0}";
                }
                cst_sql = string.Format(cst_sql, StringAdd(ps_Model));

                if (executeSelectQuery(cst_sql, ref dt_Model) > 0)
                {
                    // Optn_ID is returned as text through ToString; an unmatched name, or a
                    // failure, gives the empty string.
                    s_ret = dt_Model.Rows[0]["Optn_ID"].ToString();
                }

                releaseDataTable(ref dt_Model);
            }
            catch (Exception Excep)
            {
                SubMessageOut(1, "Convert_Option_Model2ID: " + Excep.Message.ToString());
            }
            return s_ret;
        }

        /// <summary>
        /// G型式 ⇒ F型式へ変換
        /// (リモコンスイッチボックス)
        /// </summary>
        /// <param name="ps_Series">エアコンシリーズ</param>
        /// <param name="ps_SP_Model_G">G型式</param>
        /// <returns>F型式</returns>
        public string Convert_Rb_General2Pelvitia(string ps_Series, string ps_SP_Model_G)
        {
            //******************************************************
            // Declare section
            //******************************************************
            string s_ret = "";                      // Return
            System.Data.DataTable dt_Model = null;
            string cst_sql = "";                    // SQL文字列
            //******************************************************

            try
            {
                // Looks up the F name for a G name within one series of M_RbUnit, the table
                // get_MaterialList_Rb lists; there is no fallback column pair here.
                cst_sql = " SELECT Rb_Model_F AS Model FROM M_RbUnit WHERE Series = {0} And Rb_Model_G = {1}";
                cst_sql = string.Format(cst_sql, StringAdd(ps_Series), StringAdd(ps_SP_Model_G));

                if (executeSelectQuery(cst_sql, ref dt_Model) > 0)
                {
                    //******************************************************
                    // データがある場合
                    //******************************************************
                    s_ret = dt_Model.Rows[0]["Model"].ToString();
                }

                releaseDataTable(ref dt_Model);
            }
            catch (Exception Excep)
            {
                SubMessageOut(1, "Convert_Rb_General2Pelvitia: " + Excep.Message.ToString());
            }
            return s_ret;
        }


        /// <summary>
        /// T_Optionから全てのオプション情報を取得する
        /// </summary>
        /// <returns>Option部材の情報</returns>
        public System.Data.DataTable get_T_Option()
        {
            //******************************************************
            // Declare section
            //******************************************************
            System.Data.DataTable dt_T_Optn = null;     // Return DataTable
            System.Data.DataTable tmp = null;               // Return DataTable
            string cst_sql = "";                            // SQL文字列
            //******************************************************

            try
            {
                //******************************************************
                // データ取得
                //******************************************************
                cst_sql = "SELECT * FROM T_Option";

                // Reads T_Option rather than M_Option, with all columns and no join, so the result
                // carries no Message text.
                executeSelectQuery(cst_sql, ref tmp);
                dt_T_Optn = tmp.Copy();
                releaseDataTable(ref tmp);

            }
            catch (Exception Excep)
            {
                SubMessageOut(1, "get_T_Option: " + Excep.Message.ToString());
            }
            return dt_T_Optn;
        }
    }
};
