/*
 * Looks up series, indoor and outdoor model, connection pattern and correction coefficient records
 * in database master tables. Each method builds one SQL SELECT text with string.Format, runs it
 * through executeSelectQuery, and treats the returned integer as the number of rows loaded. It
 * then reads the first row, returns a detached DataTable.Copy, or returns the count itself.
 * Several lookups retry with 0 substituted for a key, so rows stored under 0 act as generic
 * fallbacks. Loaded tables are passed to releaseDataTable after use. Exceptions from the queries
 * are caught, reported through SubMessageOut(1, "method: message"), and turned into the method's
 * default: null, false, 0, -1, 1 or -100.
 */
using System;
using System.Windows.Forms;
using System.Data;
using ClosedXML.Excel;

namespace NewVRF
{
    /// <summary>
    /// MDBファイル（M_***、T_***テーブル）のアクセス専用
    /// </summary>
    public partial class MDB_Access
    {
        /// <summary>
        /// DB検索（M_Indr_Base_Outdr）
        /// </summary>
        public DataTable Get_M_Indr_Base_Outdr( string ps_Series,  int pi_OutDR_Type, int pi_INDR_Type)
        {
            // Finds base settings for an indoor type under a series and outdoor type, widening the
            // key step by step until some rows are found. Rows keyed with 0 serve as defaults.
            DataTable dt = null;
            DataTable dtLoad = null;
            string qry = "";
            try
            {
                // The exact match on series, outdoor type and indoor type is tried first. Each
                // later query runs only when the previous one loaded no rows.
                qry = "SELECT * FROM M_Indr_Base_Outdr WHERE Series = {0} And OutDR_Type = {1} And INDR_Type = {2}" ;
                qry = string.Format(qry, StringAdd(ps_Series),  pi_OutDR_Type,  pi_INDR_Type);
                if (executeSelectQuery(qry, ref dtLoad) == 0)
                {
                    qry = "SELECT * FROM M_Indr_Base_Outdr WHERE Series = {0} And OutDR_Type = {1} And INDR_Type = {2}";
                    // The fallback order is: outdoor type replaced by 0, then indoor type replaced
                    // by 0, then both. Example: outdoor 3 and indoor 5 try (3,5), (0,5), (3,0),
                    // (0,0) and stop at the first that returns rows. The result of the last query
                    // is used even when it is empty.
                    qry = string.Format(qry, StringAdd(ps_Series), 0, pi_INDR_Type);
                    if (executeSelectQuery(qry, ref dtLoad) == 0)
                    {
                        qry = "SELECT * FROM M_Indr_Base_Outdr WHERE Series = {0} And OutDR_Type = {1} And INDR_Type = {2}";
                        qry = string.Format(qry, StringAdd(ps_Series), pi_OutDR_Type, 0);
                        if (executeSelectQuery(qry, ref dtLoad) == 0)
                        {
                            qry = "SELECT * FROM M_Indr_Base_Outdr WHERE Series = {0} And OutDR_Type = {1} And INDR_Type = {2}";
                            qry = string.Format(qry, StringAdd(ps_Series), 0, 0);
                            executeSelectQuery(qry, ref dtLoad);
                        }
                    }
                }
                // The caller receives the copy, and the loaded table is released straight after.
                // If an exception occurs before this, dt stays null.
                dt = dtLoad.Copy();
                this.releaseDataTable(ref dtLoad);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Get_M_Indr_Base_Outdr: " + e.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// DB検索（MS_PERF.mdb）- Is_Available_Series
        /// </summary>
        public bool Is_Available_Series(string ps_Series, string ps_District)
        {
            // Returns true when at least one row exists for the district and series pair, and
            // false when there is none or on exception. The district is inserted as given, while
            // the series goes through StringAdd.
            bool bl_Return = false;
            DataTable dt = null;
            string qry = "";
            try
            {
                qry = "SELECT * FROM M_Available_Series Where District = {0} And Series = {1}";
                qry = string.Format(qry, ps_District,                 StringAdd(ps_Series));
                if (this.executeSelectQuery(qry, ref dt) > 0)
                {
                    bl_Return = true;
                }
                this.releaseDataTable(ref dt);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Is_Available_Series: " + e.Message.ToString());
            }
            return bl_Return;
        }

        /// <summary>
        /// DB検索（MS_PERF.mdb）- get_Available_Series
        /// </summary>
        public DataTable get_Available_Series(string ps_Series, string ps_District)
        {
            DataTable dt = null;
            DataTable dtLoad = null;
            string qry = "";
            try
            {
                // Joins the availability row to M_Language through Msg_No to carry its Message
                // text. Rows whose Msg_No has no language entry are dropped by the inner join.
                qry = "SELECT *, M_Language.Message FROM M_Available_Series INNER JOIN M_Language ON M_Available_Series.Msg_No = M_Language.Msg_No Where District = {0} And Series = {1}";
                qry = string.Format(qry, ps_District,  StringAdd(ps_Series));
                // An empty result leaves dt null rather than returning an empty copy, so callers
                // must check for null.
                if (this.executeSelectQuery(qry, ref dtLoad) > 0)
                {
                    dt = dtLoad.Copy();
                }
                this.releaseDataTable(ref dtLoad);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_Available_Series: " + e.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// DB検索（MS_PERF.mdb）- get_Available_SeriesName
        /// </summary>
        public DataTable get_Available_SeriesName(string ps_District)
        {
            DataTable dt = null;
            DataTable dtLoad = null;
            string qry = "";
            try
            {
                // Lists the series shown for a district. A series appears only if its DispOrder is
                // above 0, it has an availability row in the district, and it has a language
                // message. The rows are sorted by DispOrder, with the picture file name and
                // message aliased for the caller.
                qry = "SELECT M_Series.*, M_Available_Series.Pict_FileName As Pict_FileName, M_Language.Message As Message " +
                              "FROM (M_Series INNER JOIN M_Available_Series ON M_Series.Series = M_Available_Series.Series) INNER JOIN M_Language ON M_Series.MsgNo = M_Language.Msg_No " +
                              "WHERE M_Series.DispOrder > 0 AND M_Available_Series.District = {0} ORDER BY M_Series.DispOrder";
                qry = string.Format(qry, ps_District);
                // As with get_Available_Series, no matching rows yields null instead of an empty
                // table.
                if (this.executeSelectQuery(qry, ref dtLoad) > 0)
                {
                    dt = dtLoad.Copy();
                }
                this.releaseDataTable(ref dtLoad);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_Available_SeriesName: " + e.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// DB検索（MS_PERF.mdb）-　Get_M_Outdr_CalcCoeff
        /// </summary>
		public DataTable Get_M_Outdr_CalcCoeff( int pi_OutDR_Model, string ps_HC_Kind, double pd_TIn)
        {
            DataTable dt = null;
            DataTable dtLoad = null;
            string qry = "";
            try
            {
                // Filtering on TiWet <= TIn with descending order puts the nearest coefficient row
                // at or below the given temperature first. Example: TIn 19 with rows at TiWet 16,
                // 18 and 20 returns 18 then 16, so Rows[0] is the 18 row.
                qry = "SELECT * FROM M_Outdr_CalcCoeff Where OutDR_Model = {0} And HC_Kind = {1} And TiWet <= {2} Order By TiWet Desc";
                qry = string.Format(qry, pi_OutDR_Model, StringAdd(ps_HC_Kind),  Utils.ConvertDecimalSeparator(pd_TIn));
                // When the model has no such row, rows stored under OutDR_Model 0 supply generic
                // coefficients for the same HC_Kind and temperature filter.
                if (executeSelectQuery(qry, ref dtLoad) == 0)
                {
                    qry = "SELECT * FROM M_Outdr_CalcCoeff Where OutDR_Model = {0} And HC_Kind = {1} And TiWet <= {2} Order By TiWet Desc";
                    qry = string.Format(qry, 0, StringAdd(ps_HC_Kind), Utils.ConvertDecimalSeparator(pd_TIn));
                    executeSelectQuery(qry, ref dtLoad);
                }
                dt = dtLoad.Copy();
                this.releaseDataTable(ref dtLoad);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Get_M_Outdr_CalcCoeff: " + e.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// DB検索（MS_PERF.mdb）-　Is_Conectable_IndrModel
        /// </summary>
		public bool Is_Conectable_IndrModel(string ps_Series, int pi_OutDR_Type, int pi_INDR_Type, int pi_INDR_Model)
        {
            // M_Indr_NoCnct_Outdr lists combinations that cannot be connected. The result
            // therefore starts as true and turns false only when a matching row is found; on
            // exception it stays true.
            bool bl_Return = true;
            DataTable dt = null;
            string qry = "";
            // Utils._tmpIntVal is a shared static. It is reset to 0 here, set to -1 before the
            // exact query and to -2 before the fallback, so afterwards it shows the last stage
            // reached.
            Utils._tmpIntVal = 0;
            try
            {
                Utils._tmpIntVal = -1;
                qry = "SELECT * FROM M_Indr_NoCnct_Outdr Where Series = {0} And OutDR_Type = {1} And INDR_Type = {2} And INDR_Model = {3}";
                qry = string.Format(qry, StringAdd(ps_Series), pi_OutDR_Type, pi_INDR_Type, pi_INDR_Model);
                int no = this.executeSelectQuery(qry, ref dt);
                // With no exact row for the indoor model, a row with INDR_Model 0 blocks every
                // model of that series, outdoor type and indoor type.
                if (no == 0)
                {
                    Utils._tmpIntVal = -2;
                    qry = "SELECT * FROM M_Indr_NoCnct_Outdr Where Series = {0} And OutDR_Type = {1} And INDR_Type = {2} And INDR_Model = {3}";
                    qry = string.Format(qry, StringAdd(ps_Series), pi_OutDR_Type, pi_INDR_Type, 0);
                    no = this.executeSelectQuery(qry, ref dt);
                }
                if (no > 0)
                {
                    bl_Return = false;
                }
                this.releaseDataTable(ref dt);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Is_Conectable_IndrModel: " + e.Message.ToString());
            }
            
            //2012/02/20 継承アップデート
            if (bl_Return && ps_Series == enm_Series.V2.ToString())
            {
                // For the V2 series, a combination not listed as blocked must still pass the
                // refrigerant check, and that check's result decides.
                return Is_Conectable_IndrType(ps_Series, pi_OutDR_Type, pi_INDR_Type);
            }
                        
            return bl_Return;
         
        }

        /// <summary>
        /// DB検索（MS_PERF.mdb）-　Is_Conectable_IndrType
        /// </summary>
        public bool Is_Conectable_IndrType(string ps_Series, int pi_OutDR_Type, int pi_INDR_Type)
        {
            // Compares refrigerant kinds. It reads the outdoor type's Refg_Kind, then looks for
            // the series' indoor type with a compatible Refg_Kind, and returns true only when such
            // an indoor row exists.
            bool bl_Return = false;
            DataTable dt = null;
            string qry = "";
            string Refg_Kind = "";
            try
            {
                //室外機の冷媒種類
                qry = "SELECT OutDR_Type, Refg_Kind FROM M_OutdrType Where OutDR_Type = {0}";
                qry = string.Format(qry, pi_OutDR_Type);
                // An unknown outdoor type returns false. The finally block still releases dt on
                // this early exit.
                if (this.executeSelectQuery(qry, ref dt) == 0)
                {
                    return bl_Return;
                }

                // Only the first outdoor row is used. A null Refg_Kind becomes an empty string
                // through DBNull.ToString and is handled with R410A below.
                Refg_Kind = dt.Rows[0]["Refg_Kind"].ToString();

                //室内機の冷媒種類
                qry = "SELECT M_IndrType.INDR_Type, M_IndrType.Refg_Kind FROM M_IndrType Where Series = {0} And INDR_Type = {1}";

                // R32 outdoor units need an indoor Refg_Kind containing R32. R410A or blank
                // outdoor units accept indoor rows containing R410A or with no kind recorded. Any
                // other outdoor kind returns false without querying indoor types.
                switch (Refg_Kind)
                {
                    case "R32":
                        qry += string.Format(" And Refg_Kind Like '%{0}%'", "R32");
                        break;
                    case "R410A":
                    case "":
                        qry += string.Format(" And (Refg_Kind Like '%{0}%' Or Refg_Kind Is Null)", "R410A");
                        break;
                    default:
                        return bl_Return;
                }

                // Only the series and indoor type placeholders are filled here. The appended Like
                // text already holds the literal refrigerant name.
                qry = string.Format(qry, StringAdd(ps_Series), pi_INDR_Type, Refg_Kind);

                //件数が存在したら、接続できると判断。
                if (this.executeSelectQuery(qry, ref dt) != 0)
                {
                    bl_Return = true;
                }
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Is_Conectable_IndrType: " + e.Message.ToString());
            }
            finally
            {
                // This runs on every exit, including the early returns inside try, so the table
                // from either query is released.
                this.releaseDataTable(ref dt);
            }

            return bl_Return;
        }
        
        /// <summary>
        /// DB検索（MS_PERF.mdb）-　Conectable_IndrType
        /// </summary>
		public DataTable Conectable_IndrType(string ps_Series, string ps_Refg_Kind)
        {
            DataTable dt = null;
            string qry = "";
            try
            {
                // Lists the series' indoor types whose Refg_Kind contains the given text, further
                // limited by the condition CondDiscon builds for M_IndrType. Because Like uses
                // partial matching, R32 matches any kind text that contains R32.
                qry = "SELECT INDR_Type, Refg_Kind, Discon_Flg, InternalUpdates FROM M_IndrType Where Series = {0} And " + CondDiscon("M_IndrType") + " And Refg_Kind Like '%{1}%'";
                qry = string.Format(qry, StringAdd(ps_Series), ps_Refg_Kind);
                // The loaded table itself is returned after passing through InternalUpdate; it is
                // not copied or released here. InternalUpdate is called even when the query threw
                // and dt is still null.
                this.executeSelectQuery(qry, ref dt);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Conectable_IndrType: " + e.Message.ToString());
            }

            //内部更新 2016/11/14
            dt = InternalUpdate(dt, true);

            return dt;
        }

        /// <summary>
        /// DB検索（MS_PERF.mdb）-　Refg_Kind_OutdrType
        /// </summary>
		public string Refg_Kind_OutdrType(string ps_OutDR_Type)
        {
            DataTable dt = null;
            string Refg_Kind = string.Empty;
            string qry = "";
            try
            {
                // Returns the first row's Refg_Kind for the outdoor type. If no row exists,
                // Rows[0] throws, the error is reported and the empty string is returned.
                // ps_OutDR_Type is inserted as raw text.
                qry = "SELECT OutDR_Type, Refg_Kind FROM M_OutdrType Where OutDR_Type = {0}";
                qry = string.Format(qry, ps_OutDR_Type);
                this.executeSelectQuery(qry, ref dt);
                Refg_Kind = dt.Rows[0]["Refg_Kind"].ToString();
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Refg_Kind_OutdrType: " + e.Message.ToString());
            }
            return Refg_Kind;
        }

        /// <summary>
        /// DB検索（MS_PERF.mdb）-　Ischange_PipeDiaSize_B
        /// </summary>
        public bool Ischange_PipeDiaSize_B(string ps_Series, int pi_OutDR_Type)
        {
            bool bl_Return = false;
            DataTable dt = null;
            string qry = "";
            try
            {
                // Returns true when M_PipeSize_B has any row with a non-zero ActPLength for the
                // series and outdoor type. If the specific type has none, it falls back to rows
                // stored under OutDR_Type 0.
                qry = " SELECT * FROM M_PipeSize_B WHERE Series = {0} And OutDR_Type = {1} And ActPLength <> 0";
                qry = string.Format(qry, StringAdd(ps_Series), pi_OutDR_Type);
                int no = this.executeSelectQuery(qry,  ref dt);
                if (no == 0)
                {
                    qry = " SELECT * FROM M_PipeSize_B WHERE Series = {0} And OutDR_Type = {1} And ActPLength <> 0";
                    qry = string.Format(qry, StringAdd(ps_Series), 0);
                    no = this.executeSelectQuery(qry, ref dt);
                }
                if (no > 0)
                {
                    bl_Return = true;
                }
                this.releaseDataTable(ref dt);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Ischange_PipeDiaSize_B: " + e.Message.ToString());
            }
            return bl_Return;
        }

        /// <summary>
        /// M_Outdr_CalcCoeff に「室外機全体の計算」のレコードが存在するか？
        /// </summary>
        /// <returns>しない=0/する＝1/エラー＝-1</returns>
		public int IsNeed2Calc_afterOutdrCapaCalc(int pi_OutDR_Model, string ps_HC_Kind)
        {
            // Returns the first matching row's After_Eqatn converted through Cnvrt_int, or 0 when
            // no row exists. It returns -1 only when an exception is caught; the 0 or 1 meaning
            // depends on what the table holds.
            int Return = 0;
            DataTable dt = null;
            string qry = "";
            try
            {
                qry = "SELECT * FROM M_Outdr_CalcCoeff Where OutDR_Model = {0} And HC_Kind = {1}";
                qry = string.Format(qry, pi_OutDR_Model, StringAdd(ps_HC_Kind));
                if (this.executeSelectQuery(qry, ref dt) > 0)
                {
                    Return = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[0]["After_Eqatn"].ToString());
                }
                this.releaseDataTable(ref dt);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "IsNeed2Calc_afterOutdrCapaCalc: " + e.Message.ToString());
                Return = -1;
            }
            return Return;
        }

        /// <summary>
        /// M_C1OuterCapaRevice に「出力補正する計算」のレコードが存在するか？
        /// </summary>
        /// <returns>しない=-100/する＝Pw_Consumption/エラー＝-100</returns>
        public double IsNeed_OutdooeCapaCompensation(int pi_OutDR_Model, double pd_Outdr_Temp_C, double pd_Pw_Consumption)
        {
            // -100 is the sentinel for no compensation. The query orders ascending, so Rows[0] is
            // the row with the smallest Outdr_Temp_C at or above the given outdoor temperature.
            double Return = -100;
            DataTable dt = null;
            string qry = "";
            try
            {
                ///////////////////////////////////////////////
                //外気温度以上の温度条件のもの
                qry = " SELECT * FROM M_C1OuterCapaRevice WHERE OutDR_Model = {0} And Outdr_Temp_C >= {1} Order By Outdr_Temp_C Asc";
                qry = string.Format(qry, pi_OutDR_Model, Utils.ConvertDecimalSeparator(pd_Outdr_Temp_C));
                if (this.executeSelectQuery(qry, ref dt) > 0)
                {
                    double tempPw_Consumption = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Pw_Consumption"].ToString());
                    // That row's Pw_Consumption replaces the input only when it is lower, acting
                    // as a cap. Example: temperature 35 with rows at 30, 40 and 43 picks the 40
                    // row. If that row holds 5.0 and the input is 6.2, 5.0 is returned; with input
                    // 4.8, -100 is returned.
                    if (tempPw_Consumption < pd_Pw_Consumption)
                    {
                        Return = tempPw_Consumption;
                    }
                }
                this.releaseDataTable(ref dt);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "IsNeed_OutdooeCapaCompensation: " + e.Message.ToString());
                Return = -100;
            }
            return Return;
        }

        /// <summary>
        /// M_C1OuterCapaRevice　Coeff_C1
        /// </summary>
        /// <returns>しない=1/する＝Coeff_C1/エラー＝1</returns>
        public double get_OuterCapaRevice_C1Coeff(int pi_OutDR_Model, double pd_Outdr_Temp_C)
        {
            // 1 is the neutral result, returned when either bracketing row is missing or an error
            // occurs.
            double pd_Return = 1;
            DataTable dt = null;
            string qry = "";
            double[] tempC1 = new double[2];
            double[] tempTemp = new double[2];
            try
            {
                ///////////////////////////////////////////////
                //外気温度以上の温度条件のもの
                qry = " SELECT Coeff_C1, Outdr_Temp_C FROM M_C1OuterCapaRevice WHERE OutDR_Model = {0} And Outdr_Temp_C >= {1} Order By Outdr_Temp_C Asc";
                qry = string.Format(qry, pi_OutDR_Model, Utils.ConvertDecimalSeparator(pd_Outdr_Temp_C));
                if (this.executeSelectQuery(qry, ref dt) > 0)
                {
                    // The upper bracket is the smallest stored Outdr_Temp_C at or above the given
                    // temperature, together with its Coeff_C1.
                    tempTemp[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Outdr_Temp_C"].ToString());
                    tempC1[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Coeff_C1"].ToString());
                }
                else
                {
                    // Above the highest stored temperature there is no upper row, so 1 is
                    // returned.
                    return pd_Return;
                }
                ///////////////////////////////////////////////
                //外気温度以下の温度条件のもの
                qry = " SELECT Coeff_C1, Outdr_Temp_C FROM M_C1OuterCapaRevice WHERE OutDR_Model = {0} And Outdr_Temp_C <= {1} Order By Outdr_Temp_C Desc";
                qry = string.Format(qry, pi_OutDR_Model, Utils.ConvertDecimalSeparator(pd_Outdr_Temp_C));
                if (this.executeSelectQuery(qry, ref dt) > 0)
                {
                    // The lower bracket is the largest stored temperature at or below the input.
                    // Example: rows at 30 (C1 0.95) and 40 (C1 0.90) with input 35 give upper (40,
                    // 0.90) and lower (30, 0.95). When the input equals a stored temperature, both
                    // brackets are the same row.
                    tempTemp[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Outdr_Temp_C"].ToString());
                    tempC1[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Coeff_C1"].ToString());
                }
                else
                {
                    // Below the lowest stored temperature there is no lower row, so 1 is returned.
                    return pd_Return;
                }
                this.releaseDataTable(ref dt);
                // LineApproximation receives both temperatures, then both coefficients, then the
                // target temperature, with index 0 always the upper bracket. Mixing the order
                // would pair temperatures with the wrong coefficients.
                pd_Return = ClsSTC_GLB.STC_GLB.LineApproximation(tempTemp[0], tempTemp[1], tempC1[0], tempC1[1], pd_Outdr_Temp_C);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_OuterCapaRevice_C1Coeff: " + e.Message.ToString());
                pd_Return = 1;
            }
            return pd_Return;
        }

        /// <summary>
        /// M_C2OuterCapaRevice　Coeff_C2
        /// </summary>
        /// <returns>しない=1/する＝Coeff_C2/エラー＝1</returns>
        public double get_OuterCapaRevice_C2Coeff(int pi_OutDR_Model, double pd_Outdr_Temp_C, double pd_cnctPct)
        {
            // This is a two-step lookup. The temperature is not interpolated but snaps to the
            // nearest stored Outdr_Temp_C at or above the input. Only the connection percentage is
            // bracketed, at that snapped temperature.
            double Return = 1;
            DataTable dt = null;
            string qry = "";
            double[] tempC2 = new double[2];
            double[] tempCnct = new double[2];
            double tempDb = 0;
            try
            {
                ///////////////////////////////////////////////
                //外気温度以上の温度条件のもの
                qry = " SELECT Outdr_Temp_C FROM M_C2OuterCapaRevice WHERE OutDR_Model = {0} And Outdr_Temp_C >= {1} Order By Outdr_Temp_C Asc";
                qry = string.Format(qry, pi_OutDR_Model, Utils.ConvertDecimalSeparator(pd_Outdr_Temp_C));
                if (this.executeSelectQuery(qry, ref dt) > 0)
                {
                    // tempDb holds the snapped temperature, which both connection queries use as
                    // an exact match. Example: input 33 with stored temperatures 35 and 40 snaps
                    // to 35.
                    tempDb = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Outdr_Temp_C"].ToString());
                }
                else
                {
                    return Return;
                }

                //対象データ取得 2016/5/8
                qry = " SELECT Connect, Coeff_C2 FROM M_C2OuterCapaRevice WHERE OutDR_Model = {0} And Outdr_Temp_C = {1} And Connect >= {2} Order By Connect Asc";
                qry = string.Format(qry, pi_OutDR_Model, Utils.ConvertDecimalSeparator(tempDb), Utils.ConvertDecimalSeparator(pd_cnctPct));
                if (this.executeSelectQuery(qry, ref dt) > 0)
                {
                    // The upper connection bracket is the smallest Connect at or above pd_cnctPct
                    // at that temperature.
                    tempCnct[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Connect"].ToString());
                    tempC2[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Coeff_C2"].ToString());
                }
                else
                {
                    return Return;
                }

                //対象データ取得 2016/5/8
                qry = " SELECT Connect, Coeff_C2 FROM M_C2OuterCapaRevice WHERE OutDR_Model = {0} And Outdr_Temp_C = {1} And Connect <= {2} Order By Connect Desc";
                qry = string.Format(qry, pi_OutDR_Model, Utils.ConvertDecimalSeparator(tempDb), Utils.ConvertDecimalSeparator(pd_cnctPct));
                if (this.executeSelectQuery(qry, ref dt) > 0)
                {
                    // The lower bracket is the largest Connect at or below it. Example: at 35,
                    // rows with Connect 100 (C2 1.00) and 130 (C2 0.97) and a percentage of 115
                    // give upper (130, 0.97) and lower (100, 1.00). A missing bracket on either
                    // side returns 1.
                    tempCnct[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Connect"].ToString());
                    tempC2[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Coeff_C2"].ToString());
                }
                else
                {
                    return Return;
                }
                this.releaseDataTable(ref dt);
                // The argument order mirrors the C1 method: both Connect values, both
                // coefficients, then the percentage.
                Return = ClsSTC_GLB.STC_GLB.LineApproximation(tempCnct[0], tempCnct[1], tempC2[0], tempC2[1], pd_cnctPct);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_OuterCapaRevice_C2Coeff: " + e.Message.ToString());
                Return = 1;
            }
            return Return;
        }
        
        /// <summary>
        /// M_C1OuterCapaRevice　specialTempzone の外気温度
        /// </summary>
        /// <returns>なし=-100/あり＝Outdr_Temp_C/エラー＝-100</returns>
        public double get_SpecialTempZone(int pi_OutDR_Model)
        {
            // Returns Outdr_Temp_C of the first row flagged specialTempzone = 1 for the model, or
            // -100 when none exists or on error. With no ORDER BY, which flagged row comes first
            // is not fixed when several exist.
            double Return = -100;
            DataTable dt = null;
            string qry = "";
            try
            {
                ///////////////////////////////////////////////
                //specialTempzoneが１のもの（DBから対象データ取得）
                qry = " SELECT Outdr_Temp_C FROM M_C1OuterCapaRevice WHERE OutDR_Model = {0} And specialTempzone = 1";
                qry = string.Format(qry, pi_OutDR_Model);
                if (this.executeSelectQuery(qry, ref dt) > 0)
                {
                    Return = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Outdr_Temp_C"].ToString());
                }
                this.releaseDataTable(ref dt);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_SpecialTempZone: " + e.Message.ToString());
            }
            return Return;
        }

        /// <summary>
        /// DB検索（MS_PERF.mdb）-　M_Indoor_change　取得
        /// </summary>
        public DataTable get_M_Indoor_change(int pi_voltage)
        {
            DataTable dt = null;
            DataTable dtLoad = null;
            string qry = "";
            try
            {
                // Copies every M_Indoor_change row for the voltage. An empty result still yields
                // an empty copied table; null comes only from an exception.
                qry = "SELECT * FROM M_Indoor_change Where voltage = {0}";
                qry = string.Format(qry, pi_voltage);
                this.executeSelectQuery(qry, ref dtLoad);
                dt = dtLoad.Copy();
                this.releaseDataTable(ref dtLoad);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_M_Indoor_change: " + e.Message.ToString());
            }
            return dt;
        }


        /// <summary>
        /// DB検索（MS_PERF.mdb）-　M_Indoor_change　取得
        /// </summary>
        public DataTable get_M_Indoor_change(string ps_INDR_Model)
        {
            DataTable dt = null;
            DataTable dtLoad = null;
            string qry = "";
            try
            {
                // This overload is keyed by indoor model. The string is inserted without
                // StringAdd, so it goes into the SQL exactly as the caller passes it.
                qry = "SELECT * FROM M_Indoor_change Where INDR_Model = {0}";
                qry = string.Format(qry, ps_INDR_Model);
                this.executeSelectQuery(qry, ref dtLoad);
                dt = dtLoad.Copy();
                this.releaseDataTable(ref dtLoad);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_M_Indoor_change(Model): " + e.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// DB検索（MS_PERF.mdb）-　M_Series_change　取得
        /// </summary>
        public DataTable get_M_Series_change(int pi_voltage)
        {
            DataTable dt = null;
            DataTable dtLoad = null;
            string qry = "";
            try
            {
                // Copies every M_Series_change row for the voltage, returning an empty copy when
                // none match.
                qry = "SELECT * FROM M_Series_change Where voltage = {0}";
                qry = string.Format(qry, pi_voltage);
                this.executeSelectQuery(qry, ref dtLoad);
                dt = dtLoad.Copy();
                this.releaseDataTable(ref dtLoad);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_M_Series_change: " + e.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// DB検索（MS_PERF.mdb）-　M_Series_change　取得
        /// </summary>
        public DataTable get_M_Series_change(string ps_Series, string ps_ps_Outdr_Type)
        {
            DataTable dt = null;
            DataTable dtLoad = null;
            string qry = "";
            try
            {
                // The series goes through StringAdd, while the outdoor type text is inserted
                // unchanged.
                qry = "SELECT * FROM M_Series_change Where Series = {0} And Outdr_Type = {1}";
                qry = string.Format(qry, StringAdd(ps_Series), ps_ps_Outdr_Type);
                this.executeSelectQuery(qry, ref dtLoad);
                dt = dtLoad.Copy();
                this.releaseDataTable(ref dtLoad);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_M_Series_change2: " + e.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// DB検索（MS_PERF.mdb）-　M_Outdoor_change　取得
        /// </summary>
        public DataTable get_M_Outdoor_change(int pi_voltage)
        {
            DataTable dt = null;
            DataTable dtLoad = null;
            string qry = "";
            try
            {
                // Copies every M_Outdoor_change row for the voltage.
                qry = "SELECT * FROM M_Outdoor_change Where voltage = {0}";
                qry = string.Format(qry, pi_voltage);
                this.executeSelectQuery(qry, ref dtLoad);
                dt = dtLoad.Copy();
                this.releaseDataTable(ref dtLoad);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_M_Outdoor_change: " + e.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// DB検索（MS_PERF.mdb）-　M_Outdoor_change　取得
        /// </summary>
        public DataTable get_M_Outdoor_change(string ps_OutDR_Model)
        {
            DataTable dt = null;
            DataTable dtLoad = null;
            string qry = "";
            try
            {
                // This overload is keyed by outdoor model text, inserted as given.
                qry = "SELECT * FROM M_Outdoor_change Where OutDR_Model = {0}";
                qry = string.Format(qry, ps_OutDR_Model);
                this.executeSelectQuery(qry, ref dtLoad);
                dt = dtLoad.Copy();
                this.releaseDataTable(ref dtLoad);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_M_Outdoor_change: " + e.Message.ToString());
            }
            return dt;
        }


        /// <summary>
        /// DB検索（MS_PERF.mdb）-　M_Header_change　取得
        /// </summary>
        public DataTable get_M_Header_change(int pi_voltage)
        {
            DataTable dt = null;
            DataTable dtLoad = null;
            string qry = "";
            try
            {
                // Copies every M_Header_change row for the voltage.
                qry = "SELECT * FROM M_Header_change Where voltage = {0}";
                qry = string.Format(qry, pi_voltage);
                this.executeSelectQuery(qry, ref dtLoad);
                dt = dtLoad.Copy();
                this.releaseDataTable(ref dtLoad);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_M_Header_change: " + e.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// DB検索（MS_PERF.mdb）-　M_Header_change　取得
        /// </summary>
        public DataTable get_M_Header_change(string ps_Series, string ps_INDR_ModelCD, string ps_HdrInfo)
        {
            DataTable dt = null;
            DataTable dtLoad = null;
            string qry = "";
            try
            {
                // Matches series, indoor model code and header info together; only the series
                // passes through StringAdd.
                qry = "SELECT * FROM M_Header_change Where Series = {0} And INDR_ModelCD = {1} And HdrInfo = {2}";
                qry = string.Format(qry, StringAdd(ps_Series), ps_INDR_ModelCD, ps_HdrInfo);
                this.executeSelectQuery(qry, ref dtLoad);
                dt = dtLoad.Copy();
                this.releaseDataTable(ref dtLoad);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_M_Header_change2: " + e.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// DB検索（MS_PERF.mdb）-　M_Connectin_Default
        /// </summary>
		public DataTable get_M_Connectin_Default(string ps_OutDR_Model)
        {
            DataTable dt = null;
            DataTable dtLoad = null;
            string qry = "";
            try
            {
                // Copies the default connection rows for the outdoor model, giving an empty copy
                // when there are none.
                qry = "SELECT * FROM M_Connectin_Default Where OutDR_Model = {0}";
                qry = string.Format(qry, ps_OutDR_Model);
                this.executeSelectQuery(qry, ref dtLoad);
                dt = dtLoad.Copy();
                this.releaseDataTable(ref dtLoad);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_M_Connectin_Default: " + e.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// DB検索（MS_PERF.mdb）-　ML_Connectin_No
        /// </summary>
		public int get_ML_Connectin_Nos(string ps_OutDR_Model)
        {
            int pi_Return = 0;
            DataTable dt = null;
            string qry = "";
            try
            {
                // Counts the occupied indoor slots. Rows are sorted ascending by R6 first, then R5
                // down to R2, so with non-negative codes a row with later slots filled sorts after
                // rows where those slots are 0.
                qry = "SELECT * FROM M_Connectin_Pattern Where OutDR_Model = {0} Order By INDR_ModelCD_R6, INDR_ModelCD_R5, INDR_ModelCD_R4, INDR_ModelCD_R3, INDR_ModelCD_R2";
                qry = string.Format(qry, ps_OutDR_Model);
                int i = this.executeSelectQuery(qry, ref dt);
                if (i > 0)
                {
                    for (int j = 0; j < 6; j++)
                    {
                        string k = ("INDR_ModelCD_R" + (j + 1).ToString());
                        // i serves both as the row count and, minus one, as the index of the last
                        // sorted row. Each of R1 to R6 whose text is not "0" counts. Example: a
                        // last row with R1 25, R2 25 and R3 to R6 at 0 gives 2. A null cell gives
                        // empty text and is counted.
                        if (dt.Rows[i - 1][k].ToString() != "0")
                        {
                            pi_Return++;
                        }
                    }
                }
                this.releaseDataTable(ref dt);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_ML_Connectin_Nos: " + e.Message.ToString());
            }
            return pi_Return;
        }

        /// <summary>
        /// DB検索（MS_PERF.mdb）-　ML_CombinationNo
        /// </summary>
		public int get_ML_CombinationNo(string ps_OutDR_Model, decimal[] pd_INDR_ModelCD)
        {
            int pi_Return = 0;
            DataTable dt = null;
            string qry = "";
            try
            {
                // All six slot codes must match exactly, so pd_INDR_ModelCD needs at least six
                // entries. Fewer entries throw, are reported, and 0 is returned, the same as when
                // no row matches.
                qry = "SELECT CombinationNo FROM M_Connectin_Pattern Where OutDR_Model = {0} And INDR_ModelCD_R1 = {1} And INDR_ModelCD_R2 = {2} And INDR_ModelCD_R3 = {3} And INDR_ModelCD_R4 = {4} And INDR_ModelCD_R5 = {5} And INDR_ModelCD_R6 = {6}";
                qry = string.Format(qry, ps_OutDR_Model, pd_INDR_ModelCD[0], pd_INDR_ModelCD[1], pd_INDR_ModelCD[2], pd_INDR_ModelCD[3], pd_INDR_ModelCD[4], pd_INDR_ModelCD[5]);
                if (this.executeSelectQuery(qry, ref dt) > 0)
                {
                    pi_Return = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[0]["CombinationNo"].ToString());
                }
                this.releaseDataTable(ref dt);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_ML_Connectin_Nos: " + e.Message.ToString());
            }
            return pi_Return;
        }

        /// <summary>
        /// DB検索（MS_PERF.mdb）-　get_ML_Combination
        /// </summary>
		public DataTable get_ML_Combination(string ps_OutDR_Model, int CombinationNo)
        {
            DataTable dt = null;
            DataTable dtLoad = null;
            string qry = "";
            try
            {
                // A negative CombinationNo returns every pattern for the outdoor model; 0 or more
                // filters to that one combination.
                if (CombinationNo < 0)
                {
                    qry = "SELECT * FROM M_Connectin_Pattern Where OutDR_Model = {0}";
                    qry = string.Format(qry, ps_OutDR_Model);
                }
                else
                {
                    qry = "SELECT * FROM M_Connectin_Pattern Where OutDR_Model = {0} And CombinationNo = {1}";
                    qry = string.Format(qry, ps_OutDR_Model, CombinationNo);
                }
                this.executeSelectQuery(qry, ref dtLoad);
                dt = dtLoad.Copy();
                this.releaseDataTable(ref dtLoad);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_ML_Connectin_Nos: " + e.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// DB検索（MS_PERF.mdb）-　get_ML_Combination_IndrModel
        /// </summary>
		public DataTable get_ML_Combination_IndrModel(string ps_OutDR_Model, string ps_INDR_Model)
        {
            DataTable dt = null;
            DataTable dtLoad = null;
            string qry = "";
            try
            {
                // Matches the indoor model only against the first slot, INDR_ModelCD_R1.
                qry = "SELECT * FROM M_Connectin_Pattern Where OutDR_Model = {0} And INDR_ModelCD_R1 = {1}";
                qry = string.Format(qry, ps_OutDR_Model, ps_INDR_Model);
                this.executeSelectQuery(qry, ref dtLoad);
                dt = dtLoad.Copy();
                this.releaseDataTable(ref dtLoad);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_ML_Combination_IndrModel: " + e.Message.ToString());
            }
            return dt;
        }
		
        /// <summary>
        /// DB検索（MS_PERF.mdb）-　get_ML_Combination_IndrModel
        /// </summary>
		public DataTable get_ML_Combination_IndrModel(string ps_OutDR_Model, string ps_INDR_Model, string ps_INDR_Model_Rm)
        {
            DataTable dt = null;
            DataTable dtLoad = null;
            string qry = "";
            try
            {
                // The third argument is a column name placed at {2}, so any slot can be compared.
                // Example: ps_INDR_Model_Rm "INDR_ModelCD_R3" with model 25 gives the condition
                // INDR_ModelCD_R3 = 25.
                qry = "SELECT * FROM M_Connectin_Pattern Where OutDR_Model = {0} And {2} = {1}";
                qry = string.Format(qry, ps_OutDR_Model, ps_INDR_Model, ps_INDR_Model_Rm);
                this.executeSelectQuery(qry, ref dtLoad);
                dt = dtLoad.Copy();
                this.releaseDataTable(ref dtLoad);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_ML_Combination_IndrModel: " + e.Message.ToString());
            }
            return dt;
        }
		
		
		/// <summary>
        /// DB検索（MS_PERF.mdb）-　ML_ImdrModelNo
        /// </summary>
		public int get_ML_ImdrModelNos(string ps_Series, string ps_INDR_Type)
        {
            int pi_Return = 0;
            DataTable dt = null;
            string qry = "";
            try
            {
                // Returns only the row count, not the rows. It counts indoor models selectable for
                // the series and type whose model code also appears in T_MLConnect. The inner
                // joins drop models missing from either table, and each matching T_MLConnect row
                // adds one to the count.
                qry = "SELECT M_Indr_Select.INDR_Model As ValueMember, M_Indoor.INDR_Name_G As DisplayMember FROM (M_Indr_Select INNER JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model) INNER JOIN T_MLConnect ON M_Indoor.INDR_ModelCD = T_MLConnect.INDR_ModelCD WHERE M_Indr_Select.Series = {0} AND M_Indr_Select.INDR_Type = {1} ORDER BY M_Indr_Select.INDR_Model";
                qry = string.Format(qry, StringAdd(ps_Series), ps_INDR_Type);
                pi_Return = this.executeSelectQuery(qry, ref dt);
                this.releaseDataTable(ref dt);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_ML_ImdrModelNos: " + e.Message.ToString());
            }
            return pi_Return;
        }
        
        /// <summary>
        /// (マルチ)室内機タイプの取得
        /// </summary>
		public DataTable get_ML_IndrType_Comb(string ps_Series)
        {
            DataTable dt = null;
            DataTable dtLoad = null;
            string qry = "";
            try
            {
                // The ValueMember and DisplayMember aliases name the key and label columns for
                // list binding. The LEFT JOIN keeps indoor types with no message, leaving their
                // label null. Types with a Discon_Flg other than 0 or null are excluded, and the
                // order follows DispOrder.
                qry = " SELECT M_IndrType.INDR_Type AS ValueMember, M_Language.Message AS DisplayMember " +
                               "FROM (Q_IndrTypeGr INNER JOIN M_IndrType ON (Q_IndrTypeGr.Series = M_IndrType.Series) AND (Q_IndrTypeGr.INDR_Type = M_IndrType.INDR_Type)) " +
                               "LEFT JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No " +
                               "WHERE Q_IndrTypeGr.Series = {0} AND (M_IndrType.Discon_Flg = 0 or M_IndrType.Discon_Flg Is Null) ORDER BY M_IndrType.DispOrder";
                qry = string.Format(qry, StringAdd(ps_Series));
                executeSelectQuery(qry, ref dtLoad);
                // An empty result still returns an empty copy; null comes only from an exception.
                dt = dtLoad.Copy();
                this.releaseDataTable(ref dtLoad);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_ML_IndrType_Comb: " + e.Message.ToString());
            }
            return dt;
        }
    }
}
