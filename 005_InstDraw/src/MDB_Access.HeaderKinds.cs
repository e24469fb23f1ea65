/*
 * Reads master and drawing data from the database for the rest of the program. Every query follows
 * the same path: the SQL text is built with string.Format, with string values passed through
 * StringAdd and numbers written in directly. executeSelectQuery fills a working table and returns
 * its row count, and the result is copied before the working table is released. A failure is
 * reported through SubMessageOut and gives null or a default value instead of an exception.
 * Get_CapacityCoefficient reads a coefficient grid, picking points around the requested percentage
 * and temperatures and combining them through STC_GLB.LineApproximation. The option-table readers
 * can append numbered blank rows for entry.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

using ClosedXML.Excel;

using Inst_Draw.Module.ClsSTC_GLB;
using Inst_Draw.Module;

namespace Inst_Draw
{
    public partial class MDB_Access
    {
        /// <summary>
        /// 出力対象データのヘッダー品番を取得
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable get_HeaderAllKinds(string ps_Series)
        {
            // Stays null unless the first query and copy succeed, which is what the catch leaves
            // the caller.
            System.Data.DataTable wdt_Out = null;
            System.Data.DataTable wdt_Loop = null;
            string sql = "";

            try
            {
                // The Brand preference chooses which model-code column (F, G or X) is read. Any
                // value other than 0 or 1 falls to X.
                int wi_brand = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());

                //データ取得
                switch (wi_brand)
                {
                    case 0:
                        // GROUP BY lists each model code once, sorted, under the common alias
                        // ModelCD.
                        sql = "SELECT Hdr_Model_F As ModelCD FROM M_Header Where Hdr_Model_F <> {0} And Series = {1} GROUP BY Hdr_Model_F ORDER BY Hdr_Model_F";
                        break;
                    case 1:
                        sql = "SELECT Hdr_Model_G As ModelCD FROM M_Header Where Hdr_Model_F <> {0} And Series = {1} GROUP BY Hdr_Model_G ORDER BY Hdr_Model_G";
                        break;
                    default:
                        sql = "SELECT Hdr_Model_X As ModelCD FROM M_Header Where Hdr_Model_F <> {0} And Series = {1} GROUP BY Hdr_Model_X ORDER BY Hdr_Model_X";
                        break;
                }

                // "@@@" is excluded as a model code, so rows carrying it are left out of the list.
                sql = string.Format(sql, StringAdd("@@@"), StringAdd(ps_Series));
                // The row count is not checked here; an empty result still gives an empty table
                // with the ModelCD column.
                executeSelectQuery(sql, ref wdt_Loop);
                // The result is copied before the query table is released, so the returned table
                // does not depend on the released one.
                wdt_Out = wdt_Loop.Copy();
                releaseDataTable(ref wdt_Loop);

                //データ取得
                switch (wi_brand)
                {
                    // The Hdr3 codes are read the same way and appended after the first set. The
                    // combined table is not sorted again, and a code found in both sets appears
                    // twice.
                    case 0:
                        sql = "SELECT Hdr3_Model_F As ModelCD FROM M_Header Where Hdr3_Model_F <> {0} And Series = {1} GROUP BY Hdr3_Model_F ORDER BY Hdr3_Model_F";
                        break;
                    case 1:
                        sql = "SELECT Hdr3_Model_G As ModelCD FROM M_Header Where Hdr3_Model_F <> {0} And Series = {1} GROUP BY Hdr3_Model_G ORDER BY Hdr3_Model_G";
                        break;
                    default:
                        sql = "SELECT Hdr3_Model_X As ModelCD FROM M_Header Where Hdr3_Model_F <> {0} And Series = {1} GROUP BY Hdr3_Model_X ORDER BY Hdr3_Model_X";
                        break;
                }
                sql = string.Format(sql, StringAdd("@@@"), StringAdd(ps_Series));

                if (executeSelectQuery(sql, ref wdt_Loop) > 0)
                {
                    for (int ii = 0; ii < wdt_Loop.Rows.Count; ii++)
                    {
                        // Empty Hdr3 codes are skipped so they do not show up as blank entries.
                        if (wdt_Loop.Rows[ii]["ModelCD"].ToString() != "")
                        {
                            // NewRow from wdt_Out gives the row the same schema as the first
                            // result.
                            DataRow wdr = wdt_Out.NewRow();
                            wdr["ModelCD"] = wdt_Loop.Rows[ii]["ModelCD"];
                            wdt_Out.Rows.Add(wdr);
                        }
                    }
                }

                releaseDataTable(ref wdt_Loop);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_BranchiKitKinds: " + ex.Message.ToString());
            }
            // Returns null if the first query fails. If the second query fails, returns only the
            // first set of codes.
            return wdt_Out;
        }

        /// <summary>
        /// 型式名から、「室外機切替」シートの外形図に表示させる図面に当てはまるレコードを取得する。
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable Get_BranchBoxSpec_Model(string ps_INDR_Name)
        {
            System.Data.DataTable wdt_Out = null;
            System.Data.DataTable wdt_Loop = null;
            string sql = "";

            try
            {
                //データ取得
                switch (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()))
                {
                    case 0:
                        sql = " SELECT * FROM M_Header WHERE Hdr_Model_F = {0}";
                        break;
                    case 1:
                        sql = " SELECT * FROM M_Header WHERE Hdr_Model_G = {0}";
                        break;
                    default:
                        sql = " SELECT * FROM M_Header WHERE Hdr_Model_X = {0}";
                        break;
                }


                // The name is passed through StringAdd and compared for equality, so every header
                // row with that exact model code is returned.
                sql = string.Format(sql, this.StringAdd(ps_INDR_Name));

                executeSelectQuery(sql, ref wdt_Loop);
                wdt_Out = wdt_Loop.Copy();
                releaseDataTable(ref wdt_Loop);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_BranchBoxSpec_Model: " + ex.Message.ToString());
            }

            // Returns null on error and an empty table when no header matches.
            return wdt_Out;
        }

        /// <summary>
        /// 出力対象データの室外機情報を取得
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable get_T_Outdoor(string ps_Series)
        {
            System.Data.DataTable wdt_Out = null;
            System.Data.DataTable wdt_InTbl = null;
            string sql = "";

            try
            {
                // The inner join keeps only T_Outdoor rows whose model has an M_Outdoor entry, and
                // adds that master's ratings, names and picture file name to each row.
                sql = "SELECT " +
                        "T_Outdoor.*," +
                        " M_Outdoor.EER," +
                        " M_Outdoor.COP," +
                        " M_Outdoor.MCA," +
                        " M_Outdoor.MFA," +
                        " M_Outdoor.Dimention," +
                        " M_Outdoor.Dimention_inch," +
                        " M_Outdoor.Weight," +
                        " M_Outdoor.Refrg_Fuct," +
                        " OutDR_Name_F," +
                        " OutDR_Name_G," +
                        " OutDR_Name_X," +
                        " M_Outdoor.PS As PS," +
                        " M_Outdoor.Pict_FileName " +
                       "FROM T_Outdoor " +
                       "INNER JOIN M_Outdoor ON T_Outdoor.Outdr_Model = M_Outdoor.OutDR_Model " +
                       "Where T_Outdoor.Series = {0}";
                // Only the series is filtered, so every outdoor unit stored for it is returned.
                sql = string.Format(sql, StringAdd(ps_Series));
                executeSelectQuery(sql, ref wdt_InTbl);
                wdt_Out = wdt_InTbl.Copy();
                releaseDataTable(ref wdt_InTbl);

                // These columns start empty and are left for the caller to fill. If the query
                // throws, they are never added and null is returned.
                wdt_Out.Columns.Add("xPicture", typeof(System.Drawing.Image));
                wdt_Out.Columns.Add("Rated_CMCA", typeof(string));
                wdt_Out.Columns.Add("Rated_HMCA", typeof(string));
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_OutdoorData: " + ex.Message.ToString());
            }

            return wdt_Out;
        }

        /// <summary>
        /// ヘルプファイル名を取得
        /// </summary>
        /// <returns></returns>
        public string Get_HelpFile(string ps_Series, int pi_dispNo)
        {
            string wst_Out = "";
            System.Data.DataTable wdt_Loop = null;
            string sql = "";

            try
            {

                // Convert.ToInt32 throws on a non-numeric Language value. The catch then returns
                // an empty file name.
                int wi_lang = Convert.ToInt32(Utils._dtPrefernce.Rows[0]["Language"].ToString());

                //データ取得
                sql = "SELECT FileName FROM M_Help WHERE Series = {0} And DispNo = {1} And LangKind = {2}";
                // The display number and language go in as plain integers; only the series is
                // passed through StringAdd.
                sql = string.Format(sql, StringAdd(ps_Series), pi_dispNo, wi_lang);

                // Only the first matching row is used. No match gives an empty string.
                if (executeSelectQuery(sql, ref wdt_Loop) > 0)
                {
                    wst_Out = wdt_Loop.Rows[0]["FileName"].ToString();
                }

                releaseDataTable(ref wdt_Loop);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_HelpFile: " + ex.Message.ToString());
                // Makes sure a failure after a value was read still returns an empty name.
                wst_Out = "";
            }

            return wst_Out;
        }

        /// <summary>
        /// 出力対象データのDXFをグループ化して取得
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable get_T_DXFGroup(int pi_DXFKind)
        {
            System.Data.DataTable wdt_InTbl = null;
            System.Data.DataTable wdt_Out = null;
            string sql = "";

            try
            {
                // Returns one row for each outdoor index and series pair that has drawings of this
                // DXF kind. These pairs match the arguments get_T_DXF takes.
                sql = "SELECT Outdr_Index, Series FROM T_DXF Where DXFKind = {0} Group By Outdr_Index, Series Order By Outdr_Index, Series";
                sql = string.Format(sql, pi_DXFKind);
                executeSelectQuery(sql, ref wdt_InTbl);
                wdt_Out = wdt_InTbl.Copy();
                releaseDataTable(ref wdt_InTbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_T_DXFGroup: " + ex.Message.ToString());
            }

            return wdt_Out;
        }

        /// <summary>
        /// 出力対象データのDXFを取得
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable get_T_DXF(string ps_Outdr_Index, string ps_Series, int pi_DXFKind)
        {
            System.Data.DataTable wdt_InTbl = null;
            System.Data.DataTable wdt_Out = null;
            string sql = "";

            try
            {
                sql = "SELECT * FROM T_DXF Where Outdr_Index = {0} And Series = {1} And DXFKind = {2}";
                // ps_Outdr_Index is inserted without StringAdd, so it must already be valid SQL
                // for a numeric column.
                sql = string.Format(sql, ps_Outdr_Index, StringAdd(ps_Series), pi_DXFKind);
                executeSelectQuery(sql, ref wdt_InTbl);
                wdt_Out = wdt_InTbl.Copy();
                releaseDataTable(ref wdt_InTbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_T_DXF: " + ex.Message.ToString());
            }

            return wdt_Out;
        }

        /// <summary>
        /// DB初期設定情報(Config)を取得
        /// </summary>
        /// <param name="pi_Config_No"></param>
        /// <returns></returns>
        public string[] Get_DBConfig(int pi_Config_No)
        {
            DataTable wTable = null;
            string sql = "";
            // Always returns three strings, which are all empty when the row is missing or the
            // query fails.
            string[] ret = new string[3] { "", "", "" };

            try
            {
                // SQL生成
                sql = "SELECT * FROM M_Config WHERE Config_No = {0}";
                sql = string.Format(sql, pi_Config_No);
                // Only the first matching row is read; the three Conf_Val columns map to positions
                // 0 to 2 of the result.
                if (executeSelectQuery(sql, ref wTable) > 0)
                {
                    ret[0] = wTable.Rows[0]["Conf_Val1"].ToString();
                    ret[1] = wTable.Rows[0]["Conf_Val2"].ToString();
                    ret[2] = wTable.Rows[0]["Conf_Val3"].ToString();
                }
                releaseDataTable(ref wTable);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_DBConfig: " + ex.Message.ToString());
            }

            return ret;
        }

        /// <summary>
        /// 能力係数取得
        /// </summary>
        /// <param name="ps_TblName"></param>
        /// <param name="pi_OutDR_Type"></param>
        /// <param name="ps_Series"></param>
        /// <param name="pd_Pct"></param>
        /// <param name="pd_OutTmp"></param>
        /// <param name="pd_InTmp"></param>
        /// <param name="pd_Capa"></param>
        /// <returns></returns>
        public bool Get_CapacityCoefficient(string ps_TblName, int pi_OutDR_Type, string ps_Series, double pd_Pct, double pd_OutTmp, double pd_InTmp, out double pd_Capa)
        {
            // Returns false when no bracketing rows can be found or when any lookup throws.
            // pd_Capa stays 0 in those cases.
            bool wb_Flg = true;
            DataTable wdt_InTbl = null;
            string wst_sql = "";

            // Index 0 to 3 is one grid corner around the requested temperatures: 0 is at or below
            // both the indoor dry bulb and the outdoor wet bulb, 1 is above on indoor and below on
            // outdoor, 2 is below on indoor and above on outdoor, and 3 is above on both.
            double[] wdb_Coeff = new double[4];
            double[] wdb_INDR_Dbt = new double[4];
            double[] wdb_OutDR_Wbt = new double[4];

            // The table percentages are kept as the text read, so they go back into the corner
            // queries exactly as stored.
            string[] wst_ABL_Pct = new string[2] { "", "" };

            double[] wdb_Capa = new double[2];
            int[] wi_ABL_Pct = new int[2];

            // Brackets the requested percentage by whole numbers: 72.4 gives 72 and 73. A whole
            // value such as 72 gives 72 for both, so both searches start from the same row.
            wi_ABL_Pct[0] = Convert.ToInt32(Math.Floor(pd_Pct));
            wi_ABL_Pct[1] = Convert.ToInt32(Math.Ceiling(pd_Pct));

            pd_Capa = 0;

            try
            {
                // Pass 0 finds the nearest table percentage at or below the lower bound, and pass
                // 1 finds the nearest at or above the upper bound. The ORDER BY puts the closest
                // row first.
                for (int ii = 0; ii < 2; ii++)
                {
                    //入力能力実数部取得
                    wst_sql = "SELECT ABL_Pct From {0}";
                    switch (ii)
                    {
                        case 0:
                            wst_sql += " WHERE ABL_Pct <= {1} And Series = {2} And OutDR_Type = {3} Order By ABL_Pct desc";
                            break;
                        case 1:
                            wst_sql += " WHERE ABL_Pct >= {1} And Series = {2} And OutDR_Type = {3} Order By ABL_Pct";
                            break;
                    }

                    // ps_TblName is inserted as the table name itself, so it must name a table
                    // with the ABL_Pct, Series, OutDR_Type, INDR_Dbt, OutDR_Wbt and Coeff columns.
                    string wst_sql1 = string.Format(wst_sql, ps_TblName, wi_ABL_Pct[ii], StringAdd(ps_Series), pi_OutDR_Type);
                    // The first try uses the requested outdoor type. On a miss, the same query is
                    // repeated with type 0.
                    int rec = executeSelectQuery(wst_sql1, ref wdt_InTbl);

                    //タイプ違いなのか、タイプ故にないのか？
                    if (rec == 0)
                    {
                        //タイプ違いも含めて探す
                        wst_sql1 = string.Format(wst_sql, ps_TblName, wi_ABL_Pct[ii], StringAdd(ps_Series), 0);
                        rec = executeSelectQuery(wst_sql1, ref wdt_InTbl);
                    }

                    if (rec > 0)
                    {
                        wst_ABL_Pct[ii] = wdt_InTbl.Rows[0]["ABL_Pct"].ToString();
                    }
                    else
                    {
                        // A missing bracket ends the search, and the method reports false.
                        wb_Flg = false;
                        break;
                    }
                }

                //入力能力について、内外温度から係数取得、値編間処理
                for (int ii = 0; ii < 2; ii++)
                {
                    // Runs four corner queries for each bracketing percentage, ii 0 for the lower
                    // and ii 1 for the upper.
                    for (int jj = 0; jj < 4; jj++)
                    {
                        //入力能力実数部取得
                        wst_sql = " SELECT INDR_Dbt, OutDR_Wbt, Coeff FROM {0} Where ABL_Pct = {3} And OutDR_Type = {4} And Series = {5}";
                        // Each case limits the grid to one side of each temperature and orders it
                        // nearest first. For example, indoor 21.5 and outdoor 7 on a grid with dry
                        // bulbs 20 and 22 and wet bulbs 6 and 8 give corner 0 (20, 6), corner 1
                        // (22, 6), corner 2 (20, 8) and corner 3 (22, 8).
                        switch (jj)
                        {
                            case 0:
                                wst_sql += " And INDR_Dbt <= {1} And OutDR_Wbt <= {2} Order By INDR_Dbt desc, OutDR_Wbt desc";
                                break;
                            case 1:
                                wst_sql += " And INDR_Dbt >= {1} And OutDR_Wbt <= {2} Order By INDR_Dbt, OutDR_Wbt desc";
                                break;
                            case 2:
                                wst_sql += " And INDR_Dbt <= {1} And OutDR_Wbt >= {2} Order By INDR_Dbt desc, OutDR_Wbt";
                                break;
                            case 3:
                                wst_sql += " And INDR_Dbt >= {1} And OutDR_Wbt >= {2} Order By INDR_Dbt, OutDR_Wbt";
                                break;
                        }

                        // Temperatures go through ConvertDecimalSeparator so the SQL text keeps a
                        // separator the database accepts whatever the UI culture is.
                        string wst_sql1 = string.Format(wst_sql, ps_TblName, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), wst_ABL_Pct[ii], pi_OutDR_Type, StringAdd(ps_Series));
                        int rec = executeSelectQuery(wst_sql1, ref wdt_InTbl);

                        //タイプ違いなのか、タイプ故にないのか？
                        if (rec == 0)
                        {
                            // Same query with OutDR_Type 0 when the requested type has no row at
                            // this corner.
                            wst_sql1 = string.Format(wst_sql, ps_TblName, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), wst_ABL_Pct[ii], 0, StringAdd(ps_Series));
                            rec = executeSelectQuery(wst_sql1, ref wdt_InTbl);
                        }

                        if (rec > 0)
                        {
                            // The nearest corner's temperatures and coefficient are taken from the
                            // first row.
                            wdb_INDR_Dbt[jj] = STC_GLB.Cnvrt_Double(wdt_InTbl.Rows[0]["INDR_Dbt"].ToString());
                            wdb_OutDR_Wbt[jj] = STC_GLB.Cnvrt_Double(wdt_InTbl.Rows[0]["OutDR_Wbt"].ToString());
                            wdb_Coeff[jj] = STC_GLB.Cnvrt_Double(wdt_InTbl.Rows[0]["Coeff"].ToString());
                        }
                        else
                        {
                            wb_Flg = false;
                            break;
                        }
                    }
                    // The working table is released after each percentage's four corner queries.
                    releaseDataTable(ref wdt_InTbl);

                    if (wb_Flg)
                    {
                        // LineApproximation is given two x points, their two values and the target
                        // x. Here the x points are the dry bulbs of corners 0 and 1, with the
                        // coefficients of corners 0 and 1 for wd_LA and of corners 2 and 3 for
                        // wd_LB, at the requested indoor temperature.
                        double wd_LA = STC_GLB.LineApproximation(wdb_INDR_Dbt[0], wdb_INDR_Dbt[1], wdb_Coeff[0], wdb_Coeff[1], pd_InTmp);
                        double wd_LB = STC_GLB.LineApproximation(wdb_INDR_Dbt[0], wdb_INDR_Dbt[1], wdb_Coeff[2], wdb_Coeff[3], pd_InTmp);
                        // Combines the two indoor results across the outdoor wet bulbs of corners
                        // 0 and 2 at the requested outdoor temperature, giving one value for this
                        // table percentage.
                        wdb_Capa[ii] = STC_GLB.LineApproximation(wdb_OutDR_Wbt[0], wdb_OutDR_Wbt[2], wd_LA, wd_LB, pd_OutTmp);
                    }
                }
                if (wb_Flg)
                {
                    // The final value combines the two percentage results at the requested
                    // percentage, using the table percentages found in the first loop as the x
                    // points.
                    pd_Capa = STC_GLB.LineApproximation(STC_GLB.Cnvrt_Double(wst_ABL_Pct[0]), STC_GLB.Cnvrt_Double(wst_ABL_Pct[1]), wdb_Capa[0], wdb_Capa[1], pd_Pct);
                }

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_CapacityCoefficient: " + ex.Message.ToString());
                wb_Flg = false;
            }

            return wb_Flg;
        }

        /// <summary>
        /// デフォルト冷媒配管方向を取得
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="pi_IndrType"></param>
        /// <returns></returns>
        public int get_DafaultRCType(string ps_Series, int pi_IndrType)
        {
            int wi_Out = 0;
            System.Data.DataTable wdt_Out = null;
            string sql = "";

            try
            {
                // Only rows flagged Default = 1 are read, and the first one gives the result.
                sql = " SELECT RC_Type FROM M_RCTypeCntrl WHERE Series = {0} And INDR_Type = {1} AND Default = 1";
                sql = string.Format(sql, StringAdd(ps_Series), pi_IndrType);
                if (executeSelectQuery(sql, ref wdt_Out) > 0)
                {
                    // Returns 0 when no default row exists for the series and indoor type, or on
                    // error.
                    wi_Out = STC_GLB.Cnvrt_int(0, wdt_Out.Rows[0]["RC_Type"].ToString());
                }
                releaseDataTable(ref wdt_Out);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_DafaultRCType: " + ex.Message.ToString());
            }

            return wi_Out;
        }

        /// <summary>
        /// 対象室外機が暖房時能力補正データvに含まれているか
        /// </summary>
        /// <returns></returns>
        public bool IsExist_Outdoor_HCCapa_J(string ps_Series, string ps_Outdr_Type)
        {
            bool wb_Out = false;
            System.Data.DataTable wdt_Out = null;
            string sql = "";

            // Only series J has this correction table, so every other series counts as present
            // without a query.
            if (ps_Series != enm_Series.J.ToString())
            {
                return true;
            }

            try
            {
                // The join finds the models of this series and outdoor type that also appear in
                // the heating correction table. GROUP BY gives one row per model.
                sql = " SELECT M_Outdoor_HCCapa_J.OutDR_Model FROM M_Outdr_Select " +
                        "INNER JOIN M_Outdoor_HCCapa_J ON M_Outdr_Select.OutDR_Model = M_Outdoor_HCCapa_J.OutDR_Model WHERE M_Outdr_Select.Series = {0} AND M_Outdr_Select.Outdr_Type = {1} " +
                        "GROUP BY M_Outdoor_HCCapa_J.OutDR_Model";
                // ps_Outdr_Type is inserted unquoted, so it must be a numeric literal.
                sql = string.Format(sql, StringAdd(ps_Series), ps_Outdr_Type);
                if (executeSelectQuery(sql, ref wdt_Out) > 0)
                {
                    // One matching model is enough for true.
                    wb_Out = true;
                }
                releaseDataTable(ref wdt_Out);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "IsExist_Outdoor_HCCapa_J: " + ex.Message.ToString());
            }

            return wb_Out;
        }

        /// <summary>
        /// 対象室外機が暖房時能力補正データTに含まれているか
        /// </summary>
        /// <returns></returns>
        public bool IsExist_Outdoor_TCCapa_J(string ps_Series, string ps_Outdr_Type)
        {
            bool wb_Out = false;
            System.Data.DataTable wdt_Out = null;
            string sql = "";

            // As with the HCCapa check, only series J is looked up and every other series returns
            // true.
            if (ps_Series != enm_Series.J.ToString())
            {
                return true;
            }

            try
            {
                sql = " SELECT M_Outdoor_TCCapa_J.OutDR_Model FROM M_Outdr_Select " +
                        "INNER JOIN M_Outdoor_TCCapa_J ON M_Outdr_Select.OutDR_Model = M_Outdoor_TCCapa_J.OutDR_Model WHERE M_Outdr_Select.Series = {0} AND M_Outdr_Select.Outdr_Type = {1} " +
                        "GROUP BY M_Outdoor_TCCapa_J.OutDR_Model";
                // As in IsExist_Outdoor_HCCapa_J, the outdoor type goes in unquoted, and any
                // matching model gives true.
                sql = string.Format(sql, StringAdd(ps_Series), ps_Outdr_Type);
                if (executeSelectQuery(sql, ref wdt_Out) > 0)
                {
                    wb_Out = true;
                }
                releaseDataTable(ref wdt_Out);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "IsExist_Outdoor_TCCapa_J: " + ex.Message.ToString());
            }

            return wb_Out;
        }

        /// <summary>
        /// M_Language(オプション)データ取得
        /// </summary>
        /// <param name="pi_frm"></param>
        /// <param name="pi_to"></param>
        /// <returns></returns>
        public System.Data.DataTable get_OptionLanguage(int pi_frm, int pi_to)
        {
            System.Data.DataTable wdt_Out = null;
            System.Data.DataTable wdt_InTbl = null;
            string sql = "";

            try
            {
                // The screen, kind and group are fixed at 11, 1 and 1. Both bounds are exclusive:
                // 100 and 200 return indexes 101 to 199.
                sql = "SELECT M_Language_Map.xIndex, M_Language.Message " +
                        "FROM M_Language " +
                        "INNER JOIN M_Language_Map ON M_Language.Msg_No = M_Language_Map.Msg_No " +
                        "WHERE M_Language_Map.DispNo = 11 AND M_Language_Map.Kind = 1 AND M_Language_Map.GroupNO = 1 " +
                        "AND M_Language_Map.xIndex > {0} And M_Language_Map.xIndex < {1} ORDER BY M_Language_Map.xIndex";

                // Both bounds go in as plain integers; equal or adjacent bounds return an empty
                // table.
                sql = string.Format(sql, pi_frm, pi_to);
                executeSelectQuery(sql, ref wdt_InTbl);
                wdt_Out = wdt_InTbl.Copy();
                releaseDataTable(ref wdt_InTbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_OptionLanguage: " + ex.Message.ToString());
            }

            return wdt_Out;
        }

        /// <summary>
        /// 出力データで使用している室外機の番号と接続DOを取得
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable get_ConnectIndoorNos(string ps_Series)
        {
            System.Data.DataTable wdt_Out = null;
            System.Data.DataTable wdt_InTbl = null;
            string sql = "";

            try
            {
                // The inner join drops outdoor units with no indoor units. Status 2 is excluded.
                // DoFlg is a constant 0 column that callers can use as a working flag.
                sql = "SELECT D_Outdoor.Outdr_Index, Count(D_Indoor.INDR_Index) AS INDR_IndexNos, 0 AS DoFlg " +
                        "FROM D_Indoor " +
                        "INNER JOIN D_Outdoor ON (D_Indoor.Series = D_Outdoor.Series) AND (D_Indoor.Outdr_Index = D_Outdoor.Outdr_Index) " +
                        "WHERE D_Outdoor.Series = {0} AND D_Outdoor.Outdr_Status <> 2 GROUP BY D_Outdoor.Outdr_Index";
                // Each row holds an outdoor index of the series and how many indoor units are
                // joined to it.
                sql = string.Format(sql, this.StringAdd(ps_Series));
                executeSelectQuery(sql, ref wdt_InTbl);
                wdt_Out = wdt_InTbl.Copy();
                releaseDataTable(ref wdt_InTbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_ConnectIndoorNos: " + ex.Message.ToString());
            }

            return wdt_Out;
        }

        /// <summary>
        /// デフォルトオプションを取得
        /// </summary>
        public System.Data.DataTable Get_Default_Preference()
        {
            System.Data.DataTable wdt_Out = null;
            System.Data.DataTable wdt_InTbl = null;
            string sql = "";

            try
            {
                // Only the row with xIndex 1 is read; a missing row gives an empty table, not
                // null.
                sql = "SELECT * FROM M_Default_Preference WHERE xIndex = 1";
                executeSelectQuery(sql, ref wdt_InTbl);
                wdt_Out = wdt_InTbl.Copy();
                releaseDataTable(ref wdt_InTbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_Default_Preference: " + ex.Message.ToString());
            }

            return wdt_Out;
        }

        /// <summary>
        /// デフォルト室内機設定を取得
        /// </summary>
        public System.Data.DataTable Get_Default_Indoor(string ps_Series)
        {
            System.Data.DataTable wdt_Out = null;
            System.Data.DataTable wdt_InTbl = null;
            string sql = "";

            try
            {
                // An empty series returns every row. Any other value, null included, takes the
                // filtered branch.
                if (ps_Series == "")
                {
                    sql = "SELECT * FROM M_Default_Indoor";
                }
                else
                {
                    sql = "SELECT * FROM M_Default_Indoor WHERE Series = {0}";
                    sql = string.Format(sql, StringAdd(ps_Series));
                }

                // The copy keeps every column of M_Default_Indoor as read.
                executeSelectQuery(sql, ref wdt_InTbl);
                wdt_Out = wdt_InTbl.Copy();
                releaseDataTable(ref wdt_InTbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_Default_Indoor: " + ex.Message.ToString());
            }

            return wdt_Out;
        }

        /// <summary>
        /// デフォルト室外機設定を取得
        /// </summary>
        public System.Data.DataTable Get_Default_Outdoor(string ps_Series)
        {
            System.Data.DataTable wdt_Out = null;
            System.Data.DataTable wdt_InTbl = null;
            string sql = "";

            try
            {
                // An empty series returns every row, the same as Get_Default_Indoor.
                if (ps_Series == "")
                {
                    sql = "SELECT * FROM M_Default_Outdoor";
                }
                else
                {
                    sql = "SELECT * FROM M_Default_Outdoor WHERE Series = {0}";
                    sql = string.Format(sql, StringAdd(ps_Series));
                }

                executeSelectQuery(sql, ref wdt_InTbl);
                wdt_Out = wdt_InTbl.Copy();
                releaseDataTable(ref wdt_InTbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_Default_Outdoor: " + ex.Message.ToString());
            }

            return wdt_Out;
        }

        /// <summary>
        /// マスタ配管情報を取得
        /// </summary>
        /// <param name="pi_INDR_Type"></param>
        /// <returns></returns>
        public System.Data.DataTable Get_M_IndrType(string ps_Series, int pi_INDR_Type)
        {
            System.Data.DataTable wdt_Out = null;
            System.Data.DataTable wdt_InTbl = null;
            string sql = "";

            try
            {
                // Reads the master rows for one indoor type within one series.
                sql = "SELECT * FROM M_IndrType WHERE INDR_Type = {0} And Series = {1}";
                sql = string.Format(sql, pi_INDR_Type, StringAdd(ps_Series));
                executeSelectQuery(sql, ref wdt_InTbl);
                wdt_Out = wdt_InTbl.Copy();
                releaseDataTable(ref wdt_InTbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_IndrType: " + ex.Message.ToString());
            }

            return wdt_Out;
        }

        /// <summary>
        /// マスタ冷媒配管方向を取得
        /// </summary>
        /// <param name="pi_RC_Type"></param>
        /// <returns></returns>
        public System.Data.DataTable Get_M_RCType(int pi_RC_Type)
        {
            System.Data.DataTable wdt_Out = null;
            System.Data.DataTable wdt_InTbl = null;
            string sql = "";

            try
            {
                // Reads the master rows for one refrigerant piping direction code.
                sql = "SELECT * FROM M_RCType WHERE RC_Type = {0}";
                sql = string.Format(sql, pi_RC_Type);
                executeSelectQuery(sql, ref wdt_InTbl);
                wdt_Out = wdt_InTbl.Copy();
                releaseDataTable(ref wdt_InTbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_RCType: " + ex.Message.ToString());
            }

            return wdt_Out;
        }

        /// <summary>
        /// M_オプション品設定Largeを取得
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable Get_M_Uoption()
        {
            System.Data.DataTable wdt_Out = null;
            System.Data.DataTable wdt_InTbl = null;
            string sql = "";

            try
            {
                // Reads the whole table with no ORDER BY, so the row order is whatever the query
                // returns.
                sql = "SELECT * FROM M_Uoption";

                executeSelectQuery(sql, ref wdt_InTbl);
                wdt_Out = wdt_InTbl.Copy();
                releaseDataTable(ref wdt_InTbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_Uoption: " + ex.Message.ToString());
            }

            return wdt_Out;
        }

        /// <summary>
        /// M_オプション品設定Largeを取得
        /// </summary>
        /// <param name="pi_Uoption_LNo"></param>
        /// <param name="pi_Uoption_MNo"></param>
        /// <param name="pi_Uoption_SNo"></param>
        /// <returns></returns>
        public System.Data.DataTable Get_M_Uoption(int pi_Uoption_LNo, int pi_Uoption_MNo, int pi_Uoption_SNo, bool pb_AddFlg)
        {
            System.Data.DataTable wdt_Out = null;
            System.Data.DataTable wdt_InTbl = null;
            string sql = "";

            try
            {
                // The ordering by Uoption_No makes the last row the highest number, which the
                // blank-row numbering below depends on.
                sql = "SELECT * FROM M_Uoption WHERE Uoption_LNo = {0} And Uoption_MNo = {1} And Uoption_SNo = {2} Order By Uoption_No";
                sql = string.Format(sql, pi_Uoption_LNo, pi_Uoption_MNo, pi_Uoption_SNo);
                executeSelectQuery(sql, ref wdt_InTbl);
                wdt_Out = wdt_InTbl.Copy();
                releaseDataTable(ref wdt_InTbl);

                // Adds Utils._AddRow blank rows numbered on from the last existing one. If the
                // last number is 5 and _AddRow is 3, they get 6, 7 and 8. An empty result starts
                // at 1.
                if (pb_AddFlg)
                {
                    int wi_No = 0;
                    if (wdt_Out.Rows.Count > 0)
                    {
                        wi_No = STC_GLB.Cnvrt_int(0, wdt_Out.Rows[wdt_Out.Rows.Count - 1]["Uoption_No"].ToString());
                    }

                    for (int ii = 0; ii < Utils._AddRow; ii++)
                    {
                        wi_No++;
                        DataRow wdr = wdt_Out.NewRow();
                        // Blank rows carry the same L, M and S numbers, so they belong to the
                        // requested group. Option_Msg is set to an empty string, and the other
                        // columns keep their new-row defaults.
                        wdr["Uoption_LNo"] = pi_Uoption_LNo;
                        wdr["Uoption_MNo"] = pi_Uoption_MNo;
                        wdr["Uoption_SNo"] = pi_Uoption_SNo;
                        wdr["Uoption_No"] = wi_No;
                        wdr["Option_Msg"] = "";
                        wdt_Out.Rows.Add(wdr);
                    }
                }
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_Uoption: " + ex.Message.ToString());
            }

            return wdt_Out;
        }

        /// <summary>
        /// M_オプション品設定Largeを取得
        /// </summary>
        /// <param name="pi_Uoption_LNo"></param>
        /// <param name="pi_Uoption_MNo"></param>
        /// <param name="pi_Uoption_SNo"></param>
        /// <returns></returns>
        public System.Data.DataTable Get_M_Uoption(int pi_Uoption_LNo, int pi_Uoption_MNo, int pi_Uoption_SNo, int pi_Uoption_No)
        {
            System.Data.DataTable wdt_Out = null;
            System.Data.DataTable wdt_InTbl = null;
            string sql = "";

            try
            {
                // Looks up one item by its full four-part key; no match gives an empty table.
                sql = "SELECT * FROM M_Uoption WHERE Uoption_LNo = {0} And Uoption_MNo = {1} And Uoption_SNo = {2} And Uoption_No = {3}";
                sql = string.Format(sql, pi_Uoption_LNo, pi_Uoption_MNo, pi_Uoption_SNo, pi_Uoption_No);
                executeSelectQuery(sql, ref wdt_InTbl);
                wdt_Out = wdt_InTbl.Copy();
                releaseDataTable(ref wdt_InTbl);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_Uoption: " + ex.Message.ToString());
            }

            return wdt_Out;
        }

        /// <summary>
        /// 指定会社のM_オプション品設定Largeを取得
        /// </summary>
        /// <param name="pi_Cumpany"></param>
        /// <returns></returns>
        public System.Data.DataTable Get_M_Uoption_Cumpany(int pi_Cumpany)
        {
            System.Data.DataTable wdt_Out = null;
            System.Data.DataTable wdt_InTbl = null;
            string sql = "";

            try
            {
                sql = "SELECT * FROM M_Uoption WHERE Uoption_LNo >= {0} And Uoption_LNo <= {1} Order By Uoption_LNo, Uoption_MNo, Uoption_SNo, Uoption_No";
                // A company owns a block of ten large-category numbers: 10 covers Uoption_LNo 10
                // to 19, both ends included.
                sql = string.Format(sql, pi_Cumpany, pi_Cumpany + 9);

                executeSelectQuery(sql, ref wdt_InTbl);
                wdt_Out = wdt_InTbl.Copy();
                releaseDataTable(ref wdt_InTbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_Uoption_Cumpany: " + ex.Message.ToString());
            }

            return wdt_Out;
        }

        /// <summary>
        /// 指定会社の必須配管品取得
        /// </summary>
        /// <param name="Uoption_LNo"></param>
        /// <returns></returns>
        public System.Data.DataTable Get_M_Uoption_Mandatory(int Uoption_LNo)
        {
            System.Data.DataTable wdt_Out = null;
            System.Data.DataTable wdt_InTbl = null;
            string sql = "";

            try
            {
                // A null Discon_Flg counts the same as 0, meaning the item is not discontinued.
                sql = "SELECT * FROM M_Uoption WHERE Uoption_LNo = {0} And Mondatory = 1 And (Discon_Flg = 0 or Discon_Flg Is Null) Order By Uoption_LNo, Uoption_MNo, Uoption_SNo, Uoption_No";
                // Filters on a single large-category number, not a company block.
                sql = string.Format(sql, Uoption_LNo);

                executeSelectQuery(sql, ref wdt_InTbl);
                wdt_Out = wdt_InTbl.Copy();
                releaseDataTable(ref wdt_InTbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_Uoption_Mandatory: " + ex.Message.ToString());
            }

            return wdt_Out;
        }

        /// <summary>
        /// M_オプション品設定Middleを取得
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable Get_M_Uoption_Middle()
        {
            System.Data.DataTable wdt_Out = null;
            System.Data.DataTable wdt_InTbl = null;
            string sql = "";

            try
            {
                // Reads the whole middle table, unfiltered and unordered.
                sql = "SELECT * FROM M_Uoption_Middle";
                executeSelectQuery(sql, ref wdt_InTbl);
                wdt_Out = wdt_InTbl.Copy();
                releaseDataTable(ref wdt_InTbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_Uoption_Middle: " + ex.Message.ToString());
            }

            return wdt_Out;
        }

        /// <summary>
        /// M_オプション品設定Middleを取得
        /// </summary>
        /// <param name="pi_Uoption_LNo"></param>
        /// <param name="pb_AddFlg"></param>
        /// <returns></returns>
        public System.Data.DataTable Get_M_Uoption_Middle(int pi_Uoption_LNo, bool pb_AddFlg)
        {
            System.Data.DataTable wdt_Out = null;
            System.Data.DataTable wdt_InTbl = null;
            string sql = "";

            try
            {
                sql = "SELECT * FROM M_Uoption_Middle WHERE Uoption_LNo = {0} Order By Uoption_MNo";
                sql = string.Format(sql, pi_Uoption_LNo);
                executeSelectQuery(sql, ref wdt_InTbl);
                wdt_Out = wdt_InTbl.Copy();
                releaseDataTable(ref wdt_InTbl);

                // Blank rows continue Uoption_MNo from the last one, which the ORDER BY makes the
                // highest. An empty result starts at 1.
                if (pb_AddFlg)
                {
                    int wi_No = 0;
                    if (wdt_Out.Rows.Count > 0)
                    {
                        wi_No = STC_GLB.Cnvrt_int(0, wdt_Out.Rows[wdt_Out.Rows.Count - 1]["Uoption_MNo"].ToString());
                    }

                    for (int ii = 0; ii < Utils._AddRow; ii++)
                    {
                        wi_No++;
                        DataRow wdr = wdt_Out.NewRow();
                        // Each blank row keeps the requested large number and gets an empty
                        // Option_MMsg.
                        wdr["Uoption_LNo"] = pi_Uoption_LNo;
                        wdr["Uoption_MNo"] = wi_No;
                        wdr["Option_MMsg"] = "";
                        wdt_Out.Rows.Add(wdr);
                    }
                }
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_Uoption_Middle: " + ex.Message.ToString());
            }

            return wdt_Out;
        }

        /// <summary>
        /// 指定会社のM_オプション品設定Middleを取得
        /// </summary>
        /// <param name="pi_Cumpany"></param>
        /// <returns></returns>
        public System.Data.DataTable Get_M_Uoption_Middle_Cumpany(int pi_Cumpany)
        {
            System.Data.DataTable wdt_Out = null;
            System.Data.DataTable wdt_InTbl = null;
            string sql = "";

            try
            {
                sql = "SELECT * FROM M_Uoption_Middle WHERE Uoption_LNo >= {0} And Uoption_LNo <= {1} Order By Uoption_LNo, Uoption_MNo";
                // The same ten-number company block as in Get_M_Uoption_Cumpany.
                sql = string.Format(sql, pi_Cumpany, pi_Cumpany + 9);

                executeSelectQuery(sql, ref wdt_InTbl);
                wdt_Out = wdt_InTbl.Copy();
                releaseDataTable(ref wdt_InTbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_Uoption_Middle_Cumpany: " + ex.Message.ToString());
            }

            return wdt_Out;
        }

        /// <summary>
        /// M_オプション品設定Smallを取得
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable Get_M_Uoption_Small()
        {
            System.Data.DataTable wdt_Out = null;
            System.Data.DataTable wdt_InTbl = null;
            string sql = "";

            try
            {
                // Reads the whole small table, unfiltered and unordered.
                sql = "SELECT * FROM M_Uoption_Small";
                executeSelectQuery(sql, ref wdt_InTbl);
                wdt_Out = wdt_InTbl.Copy();
                releaseDataTable(ref wdt_InTbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_Uoption_Small: " + ex.Message.ToString());
            }

            return wdt_Out;
        }

        /// <summary>
        /// M_オプション品設定Smallを取得
        /// </summary>
        /// <param name="pi_Uoption_LNo"></param>
        /// <param name="pi_Uoption_MNo"></param>
        /// <returns></returns>
        public System.Data.DataTable Get_M_Uoption_Small(int pi_Uoption_LNo, int pi_Uoption_MNo, bool pb_AddFlg)
        {
            System.Data.DataTable wdt_Out = null;
            System.Data.DataTable wdt_InTbl = null;
            string sql = "";

            try
            {
                sql = "SELECT * FROM M_Uoption_Small WHERE Uoption_LNo = {0} And Uoption_MNo = {1} Order By Uoption_SNo";
                sql = string.Format(sql, pi_Uoption_LNo, pi_Uoption_MNo);
                executeSelectQuery(sql, ref wdt_InTbl);
                wdt_Out = wdt_InTbl.Copy();
                releaseDataTable(ref wdt_InTbl);

                // Blank rows continue Uoption_SNo from the highest existing one. An empty result
                // starts at 1.
                if (pb_AddFlg)
                {
                    int wi_No = 0;
                    if (wdt_Out.Rows.Count > 0)
                    {
                        wi_No = STC_GLB.Cnvrt_int(0, wdt_Out.Rows[wdt_Out.Rows.Count - 1]["Uoption_SNo"].ToString());
                    }

                    for (int ii = 0; ii < Utils._AddRow; ii++)
                    {
                        wi_No++;
                        DataRow wdr = wdt_Out.NewRow();
                        // Each blank row keeps the requested large and middle numbers and gets an
                        // empty Option_SMsg.
                        wdr["Uoption_LNo"] = pi_Uoption_LNo;
                        wdr["Uoption_MNo"] = pi_Uoption_MNo;
                        wdr["Uoption_SNo"] = wi_No;
                        wdr["Option_SMsg"] = "";
                        wdt_Out.Rows.Add(wdr);
                    }
                }
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_Uoption_Small: " + ex.Message.ToString());
            }

            return wdt_Out;
        }

        /// <summary>
        /// 指定会社のM_オプション品設定Smallを取得
        /// </summary>
        /// <param name="pi_Cumpany"></param>
        /// <returns></returns>
        public System.Data.DataTable Get_M_Uoption_Small_Cumpany(int pi_Cumpany)
        {
            System.Data.DataTable wdt_Out = null;
            System.Data.DataTable wdt_InTbl = null;
            string sql = "";

            try
            {
                sql = "SELECT * FROM M_Uoption_Small WHERE Uoption_LNo >= {0} And Uoption_LNo <= {1} Order By Uoption_LNo, Uoption_MNo, Uoption_SNo";
                // The same ten-number company block as in Get_M_Uoption_Cumpany.
                sql = string.Format(sql, pi_Cumpany, pi_Cumpany + 9);

                executeSelectQuery(sql, ref wdt_InTbl);
                wdt_Out = wdt_InTbl.Copy();
                releaseDataTable(ref wdt_InTbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_Uoption_Small_Cumpany: " + ex.Message.ToString());
            }

            return wdt_Out;
        }

        /// <summary>
        /// オプションを取得
        /// </summary>
        public System.Data.DataTable Get_D_UserOption()
        {
            System.Data.DataTable wdt_Out = null;
            System.Data.DataTable wdt_InTbl = null;
            string sql = "";

            try
            {
                // Reads every user option row with no filter or order.
                sql = " SELECT * FROM D_UserOption";
                executeSelectQuery(sql, ref wdt_InTbl);
                wdt_Out = wdt_InTbl.Copy();
                releaseDataTable(ref wdt_InTbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_D_UserOption: " + ex.Message.ToString());
            }

            // The table name is set only when the query succeeded. On failure the method returns
            // null.
            if (wdt_Out != null)
            {
                wdt_Out.TableName = "D_UserOption";
            }

            return wdt_Out;
        }
    }
}
