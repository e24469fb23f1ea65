/*
 * Reads master and project tables from the Access database and returns each result as a DataTable.
 * Most methods follow one pattern. They build SQL text with string.Format, let executeSelectQuery
 * fill a work table, return a Copy of it, and hand the work table to releaseDataTable. Any
 * exception goes to SubMessageOut at level 1, and the method returns whatever its result variable
 * held at that moment. A few methods reshape the copy: they add columns, set a primary key or
 * table name, or write a default floor back through UpInsert_D_Floor.
 * Get_OAU_InOutsideBlw_Enthalpy queries the four grid rows around an outdoor air condition, gets
 * inside values from Get_M_OAU_DiscEntpy by zone, and combines all of them through
 * STC_GLB.LineApproximation.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Microsoft.Win32;
using System.Xml.Serialization;

using Inst_Draw.Module;
using Inst_Draw.Module.ClsSTC_GLB;



namespace Inst_Draw
{
    /// <summary>
    /// MDBDataAccess クラスの概要の説明です
    /// </summary>
    public partial class MDB_Access
    {
        #region M_DXK_CnctUnt(CombinationCoolingUnit)について

        /// <summary>
        /// M_DXK_CnctUnt マスタ情報の取得
        /// </summary>
        /// <returns>M_DXK_CnctUnt マスタ情報 データテーブル</returns>
        public DataTable Get_M_DXK_CnctUnt()
        {
            DataTable rdt_RetTable = null;
            DataTable ldt_wkTable = null;

            string ls_sqlcommand = "";

            try
            {
                // Every row is returned, ordered by IndexID, so the row order matches the primary
                // key set below.
                ls_sqlcommand = " SELECT * ";
                ls_sqlcommand += " FROM M_DXK_CnctUnt ";
                ls_sqlcommand += " Order By IndexID";

                // The query fills a work table. The copy is taken before releaseDataTable receives
                // that table by ref, so the returned data does not depend on what the release does
                // to the work table.
                executeSelectQuery(ls_sqlcommand, ref ldt_wkTable);
                // DataTable.Copy duplicates both the schema and the rows, so callers may change
                // the result freely.
                rdt_RetTable = ldt_wkTable.Copy();
                this.releaseDataTable(ref ldt_wkTable);

                // With IndexID as the primary key, callers can use Rows.Find. If the master holds
                // duplicate IndexID values, this assignment throws. The catch then returns the
                // copy without the key or the extra columns.
                rdt_RetTable.PrimaryKey = new DataColumn[] { rdt_RetTable.Columns["IndexID"] };

                // These ten columns do not come from the query. Every existing row gets DBNull in
                // them, so callers must fill them before reading them. Adding a name the master
                // table already has makes Columns.Add throw, which leaves the copy only partly
                // extended.
                rdt_RetTable.Columns.Add("SerNo", typeof(System.Int32));
                rdt_RetTable.Columns.Add("type", typeof(System.String));
                rdt_RetTable.Columns.Add("xC_Capa", typeof(System.String));
                rdt_RetTable.Columns.Add("xSC_Capa", typeof(System.String));
                rdt_RetTable.Columns.Add("xH_Capa", typeof(System.String));
                rdt_RetTable.Columns.Add("xFanAirFlow", typeof(System.String));
                rdt_RetTable.Columns.Add("xSp", typeof(System.String));
                rdt_RetTable.Columns.Add("xSound", typeof(System.String));
                rdt_RetTable.Columns.Add("xDimention", typeof(System.String));
                rdt_RetTable.Columns.Add("xWeight", typeof(System.String));
            }

            catch (System.Exception e)
            {
                // Only the log entry marks a failure. The caller has to tell success from failure
                // by checking whether the result is null or lacks the added columns.
                SubMessageOut(1, "Get_M_DXK_CnctUnt: " + e.Message.ToString());
            }

            return rdt_RetTable;
        }


        /// <summary>
        /// M_DXK_CnctUnt マスタ情報の取得
        /// </summary>
        /// <returns>M_DXK_CnctUnt マスタ情報 データテーブル</returns>
        public DataTable Get_M_DXK_CnctUnt(string ps_IndexID)
        {
            // This overload returns the stored columns only. It sets no primary key and adds none
            // of the display columns of the parameterless version.
            DataTable rdt_RetTable = null;
            DataTable ldt_wkTable = null;

            string ls_sqlcommand = "";

            try
            {
                ls_sqlcommand = " SELECT * ";
                ls_sqlcommand += " FROM M_DXK_CnctUnt ";
                // ps_IndexID is placed into the text as given, not through StringAdd, so it must
                // already be a valid numeric literal. For example, "12" yields Where IndexID = 12.
                ls_sqlcommand += " Where IndexID = {0}";

                ls_sqlcommand = string.Format(ls_sqlcommand, ps_IndexID);

                executeSelectQuery(ls_sqlcommand, ref ldt_wkTable);
                rdt_RetTable = ldt_wkTable.Copy();
                this.releaseDataTable(ref ldt_wkTable);
            }

            catch (System.Exception e)
            {
                SubMessageOut(1, "Get_M_DXK_CnctUnt: " + e.Message.ToString());
            }

            return rdt_RetTable;
        }


        /// <summary>
        /// M_DXK_Indoor マスタ情報の取得
        /// </summary>
        /// <returns>M_DXK_Indoor マスタ情報 データテーブル</returns>
        public DataTable Get_M_DXK_Indoor(string ps_Series, double pd_TC, double pd_HC)
        {
            DataTable rdt_RetTable = null;
            DataTable ldt_wkTable = null;

            string ls_sqlcomman = "";

            try
            {
                // Both master tables are joined on CntrllrID, so an indoor model whose controller
                // is missing from M_Controller never appears.
                ls_sqlcomman += " SELECT M_Indoor.*, M_Controller.* ";
                ls_sqlcomman += " FROM M_Indoor INNER JOIN M_Controller ON M_Indoor.CntrllrID = M_Controller.CntrllrID ";
                // In SQL, AND binds tighter than OR. The cooling-range and heating-range tests are
                // therefore grouped, so the Series filter applies to both of them.
                ls_sqlcomman += " WHERE (((M_Indoor.C_Capa_Range_L <= {0}) AND (M_Indoor.C_Capa_Range_H >= {0})) OR ";
                ls_sqlcomman += "       ((M_Indoor.H_Capa_Range_L <= {1}) AND (M_Indoor.H_Capa_Range_H >= {1}))) AND ";
                ls_sqlcomman += "       M_Controller.Series = {2} ";
                // Rows come out with the highest INDR_ModelCD first, so Rows[0] holds the largest
                // matching model code.
                ls_sqlcomman += " ORDER BY INDR_ModelCD DESC";

                // Placeholder {0} appears twice, and string.Format substitutes the same value at
                // each spot. With pd_TC = 5.6, the low cooling bound must be at most 5.6 and the
                // high bound at least 5.6. The doubles pass through Utils.ConvertDecimalSeparator
                // rather than default formatting, and the series passes through StringAdd.
                ls_sqlcomman = string.Format(ls_sqlcomman, Utils.ConvertDecimalSeparator(pd_TC)
                                                          , Utils.ConvertDecimalSeparator(pd_HC)
                                                          , this.StringAdd(ps_Series));

                executeSelectQuery(ls_sqlcomman, ref ldt_wkTable);
                rdt_RetTable = ldt_wkTable.Copy();
                this.releaseDataTable(ref ldt_wkTable);
            }

            catch (System.Exception e)
            {
                SubMessageOut(1, "Get_M_DXK_Indoor: " + e.Message.ToString());
            }

            return rdt_RetTable;
        }

        /// <summary>
        /// D_DXK_CnctUnt マスタ情報の取得
        /// </summary>
        /// <returns>D_DXK_CnctUnt マスタ情報 データテーブル</returns>
        public DataTable Get_D_DXK_CnctUnt(string ps_Series, string ps_INDR_Index)
        {
            DataTable rdt_RetTable = null;
            DataTable ldt_wkTable = null;

            string ls_sqlcomman = "";

            try
            {
                // Both conditions must match. An index found under a different series gives an
                // empty table, not null.
                ls_sqlcomman = "SELECT * FROM D_DXK_CnctUnt WHERE INDR_Index = {0} And Series = {1}";

                // ps_INDR_Index goes in as given, while the series passes through StringAdd first.
                ls_sqlcomman = string.Format(ls_sqlcomman, ps_INDR_Index, this.StringAdd(ps_Series));

                executeSelectQuery(ls_sqlcomman, ref ldt_wkTable);
                rdt_RetTable = ldt_wkTable.Copy();
                this.releaseDataTable(ref ldt_wkTable);
            }

            catch (System.Exception e)
            {
                SubMessageOut(1, "Get_D_DXK_CnctUnt: " + e.Message.ToString());
            }

            return rdt_RetTable;
        }

        /// <summary>
        /// M_PipeSize_DX マスタ情報の取得
        /// </summary>
        /// <returns>M_PipeSize_DX マスタ情報 データテーブル</returns>
        public DataTable Get_M_PipeSize_DX(string ps_INDR_Model)
        {
            DataTable rdt_RetTable = null;
            DataTable ldt_wkTable = null;

            string ls_sqlcomman = "";

            try
            {
                // The model is inserted as given, with no StringAdd, so the caller supplies it in
                // the form the WHERE clause needs.
                ls_sqlcomman = "SELECT * FROM M_PipeSize_DX WHERE INDR_Model = {0}";

                ls_sqlcomman = string.Format(ls_sqlcomman, ps_INDR_Model);

                executeSelectQuery(ls_sqlcomman, ref ldt_wkTable);
                rdt_RetTable = ldt_wkTable.Copy();
                this.releaseDataTable(ref ldt_wkTable);
            }

            catch (System.Exception e)
            {
                SubMessageOut(1, "Get_M_PipeSize_DX: " + e.Message.ToString());
            }

            return rdt_RetTable;
        }

        /// <summary>
        /// D_IndoorPipe_DX マスタ情報の取得
        /// </summary>
        /// <returns>D_IndoorPipe_DX マスタ情報 データテーブル</returns>
        public DataTable Get_D_IndoorPipe_DX(string ps_Series)
        {
            DataTable rdt_RetTable = null;
            DataTable ldt_wkTable = null;

            string ls_sqlcomman = "";

            try
            {
                // Only an exact empty string selects every series. A null ps_Series fails this
                // test and goes to the filtered branch.
                if (ps_Series == "")
                {
                    ls_sqlcomman = "SELECT * FROM D_IndoorPipe_DX";
                }

                else
                {
                    ls_sqlcomman = "SELECT * FROM D_IndoorPipe_DX WHERE Series = {0}";
                    ls_sqlcomman = string.Format(ls_sqlcomman, this.StringAdd(ps_Series));
                }

                executeSelectQuery(ls_sqlcomman, ref ldt_wkTable);
                rdt_RetTable = ldt_wkTable.Copy();
                // The copy gets a fixed name, so callers can tell it apart by name. The report
                // query below names its result D_IndoorPipe_DX instead.
                rdt_RetTable.TableName = "IndoorPipe_DX";
                this.releaseDataTable(ref ldt_wkTable);
            }

            catch (System.Exception e)
            {
                SubMessageOut(1, "Get_D_IndoorPipe_DX: " + e.Message.ToString());
            }

            return rdt_RetTable;
        }

        /// <summary>
        /// 屋内配管材料本数テーブルの取得(Access) 集計表出力用
        /// </summary>
        /// <returns>屋内配管材料本数テーブル</returns>
        public DataTable get_IndoorPipe_DX_Report(string ps_Series)
        {
            DataTable rdt_RetTable = null;
            DataTable ldt_wkTable = null;
            string ls_sqlcommand = "";

            try
            {
                if (ps_Series == "")
                {
                    // The inner join keeps only pipe rows whose series and outdoor index match a
                    // D_Outdoor row, and the status test then excludes outdoor units whose
                    // Outdr_Status is 2.
                    ls_sqlcommand = " SELECT D_IndoorPipe_DX.*  ";
                    ls_sqlcommand += " FROM D_IndoorPipe_DX ";
                    ls_sqlcommand += " INNER JOIN D_Outdoor ";
                    ls_sqlcommand += " ON (D_IndoorPipe_DX.Series = D_Outdoor.Series) And (D_IndoorPipe_DX.Outdr_Index = D_Outdoor.Outdr_Index) ";
                    ls_sqlcommand += " Where (D_Outdoor.Outdr_Status <> 2) ";
                }

                else
                {
                    ls_sqlcommand = " SELECT D_IndoorPipe_DX.*  ";
                    ls_sqlcommand += " FROM D_IndoorPipe_DX ";
                    ls_sqlcommand += " INNER JOIN D_Outdoor ";
                    ls_sqlcommand += " ON (D_IndoorPipe_DX.Series = D_Outdoor.Series) And (D_IndoorPipe_DX.Outdr_Index = D_Outdoor.Outdr_Index) ";
                    // This branch uses the same join and status filter, and additionally restricts
                    // the result to the given series.
                    ls_sqlcommand += " Where (D_IndoorPipe_DX.Series = {0}) And (D_Outdoor.Outdr_Status <> 2) ";

                    ls_sqlcommand = string.Format(ls_sqlcommand, this.StringAdd(ps_Series));
                }

                this.executeSelectQuery(ls_sqlcommand, ref ldt_wkTable);
                rdt_RetTable = ldt_wkTable.Copy();
                releaseDataTable(ref ldt_wkTable);
                // The name is set on the copy after the work table is released. It differs from
                // the name Get_D_IndoorPipe_DX uses.
                rdt_RetTable.TableName = "D_IndoorPipe_DX";
            }

            catch (System.Exception e)
            {
                // The log tag here is "get_IndoorPipe", not the method name, so search for that
                // text when tracing errors from this method.
                this.SubMessageOut(1, "get_IndoorPipe: " + e.Message.ToString());
            }

            return rdt_RetTable;
        }

        /// <summary>
        /// 写真ファイルテーブルの取得(Access)
        /// </summary>
        /// <param name="ps_Series">シリーズ</param>
        /// <param name="pi_INDR_Type">室内機タイプ</param>
        /// <param name="pi_PictureID">写真タイプ</param>
        /// <returns>写真ファイルテーブル</returns>
        public DataTable Get_M_DXK_PictureFile(string ps_Series, int pi_INDR_Type, int pi_PictureID)
        {
            DataTable rdt_RetTable = null;
            DataTable ldt_wkTable = null;

            string ls_sqlcommand = "";

            try
            {
                // The series passes through StringAdd, while the two integers are formatted
                // directly. All three keys must match for a row to be returned.
                ls_sqlcommand = "SELECT * FROM M_DXK_PictureFile WHERE Series = {0} And INDR_Type = {1} And PictureID = {2}";
                ls_sqlcommand = string.Format(ls_sqlcommand, StringAdd(ps_Series), pi_INDR_Type, pi_PictureID);

                //ADOデータベースの指定テーブルデータを取得し配列にセットする
                executeSelectQuery(ls_sqlcommand, ref ldt_wkTable);
                rdt_RetTable = ldt_wkTable.Copy();
                releaseDataTable(ref ldt_wkTable);
            }

            catch (System.Exception e)
            {
                SubMessageOut(1, "Get_M_DXK_PictureFile: " + e.Message.ToString());
            }

            return rdt_RetTable;
        }

        /// <summary>
        /// DXキット選定情報テーブルの取得(Access)
        /// </summary>
        /// <returns>DXキット選定情報テーブル</returns>
        public DataTable get_DXKit_Details_Report(string ws_Series, string ps_Outdr_Index)
        {
            DataTable rdt_RetTable = null;
            DataTable ldt_dt = null;
            string ls_sqlcommand = "";

            try
            {
                // Quantities are summed per group, so one indoor unit can yield several rows, one
                // per material kind, model code and type.
                ls_sqlcommand = "SELECT T_Option.INDR_Index, T_Option.Material_Kind, T_Option.ModelCD, Sum(T_Option.Quantity) AS Sum_Quantity";
                ls_sqlcommand += ", T_Option.Type, D_Indoor.INDR_UName FROM T_Option INNER JOIN D_Indoor ON (T_Option.Series = D_Indoor.Series) AND (T_Option.INDR_Index = D_Indoor.INDR_Index)";
                // The space in {3 } is tolerated by string.Format, so it still receives 30002.
                // Only options whose TypeNo is one of the two literals supplied below are counted.
                ls_sqlcommand += " WHERE ((T_Option.Series = {0}) AND (T_Option.Outdr_Index = {1}) AND (T_Option.TypeNo = {2} Or T_Option.TypeNo = {3 }))";
                // D_Indoor.CnectOrder is in the GROUP BY only so that the ORDER BY may use it. A
                // grouped query can sort only by grouped or aggregated columns.
                ls_sqlcommand += " GROUP BY T_Option.INDR_Index, T_Option.Material_Kind, T_Option.ModelCD, T_Option.Type, D_Indoor.INDR_UName, D_Indoor.CnectOrder";
                // The HAVING clause filters on a grouped column, so only groups whose
                // Material_Kind is 3 or 15 survive. This is equivalent to filtering those rows
                // before grouping.
                ls_sqlcommand += " HAVING ((T_Option.Material_Kind = 3 Or T_Option.Material_Kind = 15))";
                ls_sqlcommand += " ORDER BY D_Indoor.CnectOrder";

                // The series passes through StringAdd and the outdoor index goes in as given. The
                // same literals 30001 and 30002 serve as the INDR_Type filter in
                // get_MaterialList_DXKit.
                ls_sqlcommand = string.Format(ls_sqlcommand, StringAdd(ws_Series), ps_Outdr_Index, 30001, 30002);

                this.executeSelectQuery(ls_sqlcommand, ref ldt_dt);
                rdt_RetTable = ldt_dt.Copy();
                this.releaseDataTable(ref ldt_dt);
            }

            catch (System.Exception e)
            {
                this.SubMessageOut(1, "get_DXKit_Details_Report: " + e.Message.ToString());
            }

            return rdt_RetTable;
        }


        /// <summary>
        /// 設置ガイド　DXキットガイド情報テーブルの取得(Access)
        /// </summary>
        /// <returns>設置ガイド　DXキットガイド情報テーブル</returns>
        public DataTable get_MaterialList_DXKit()
        {
            DataTable rdt_RetTable = null;
            DataTable ldt_dt = null;
            string ls_sqlcommand = "";

            try
            {     

                // DISTINCT applies to every selected column. A model listed under two series, or
                // with two messages, therefore still yields two rows.
                ls_sqlcommand = "SELECT DISTINCT M_Indoor.*, M_Indr_Select.Series, M_Language.Message";
                ls_sqlcommand += " FROM ((M_Indoor INNER JOIN M_Indr_Select ON M_Indoor.INDR_Model = M_Indr_Select.INDR_Model) INNER JOIN M_IndrType ON (M_Indr_Select.Series = M_IndrType.Series)";
                ls_sqlcommand += " And (M_Indr_Select.INDR_Type = M_IndrType.INDR_Type)) INNER JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No";
                // The joins are nested in parentheses, as Access requires when a FROM clause has
                // more than one join.
                ls_sqlcommand += " WHERE ((M_Indr_Select.INDR_Type = {0} Or M_Indr_Select.INDR_Type = {1}))";

                // The two literals are formatted as integers into the INDR_Type test. The query
                // takes no caller input.
                ls_sqlcommand = string.Format(ls_sqlcommand, 30001, 30002);

                this.executeSelectQuery(ls_sqlcommand, ref ldt_dt);
                rdt_RetTable = ldt_dt.Copy();
                this.releaseDataTable(ref ldt_dt);
            }

            catch (System.Exception e)
            {
                this.SubMessageOut(1, "get_MaterialList_DXKit: " + e.Message.ToString());
            }

            return rdt_RetTable;
        }

        public DataTable get_MaterialList_SP_PipeDXKit()
        {
            // Unlike its neighbours, this method starts from an empty table. Callers get a table
            // with no columns, not null, when M_PipeSize_DX does not exist or the query fails
            // before the copy.
            DataTable rdt_RetTable = new DataTable();
            DataTable ldt_dt = null;
            string ls_sqlcommand = "";
            
            try
            {
                if (exist_MDB_Table("M_PipeSize_DX"))       //キットのサイズ表が追加されていない場合は、SP配管を追加しない
                {
                    // Only indoor models whose EEV_Nos equals 2 contribute. DISTINCT collapses
                    // repeated F, G and X model combinations into one row each.
                    ls_sqlcommand = "SELECT distinct SP_Model_F, SP_Model_G, SP_Model_X FROM M_PipeSize_DX INNER JOIN M_Indoor ON M_PipeSize_DX.INDR_Model = M_Indoor.INDR_Model WHERE M_Indoor.EEV_Nos = 2";
                    
                    this.executeSelectQuery(ls_sqlcommand, ref ldt_dt);
                    rdt_RetTable = ldt_dt.Copy();
                    this.releaseDataTable(ref ldt_dt);
                }
            }

            catch (System.Exception e)
            {
                this.SubMessageOut(1, "get_MaterialList_SP_PipeDXKit: " + e.Message.ToString());
            }

            return rdt_RetTable;
        }


        #endregion


        #region M_OAU_OutsEntpy(OutsideAirEnthalpy)について

        /// <summary>
        /// 四隅のオフィス条件データをDBからを取得する(OAU)
        /// </summary>
        /// <param name="DBT_degC">外気→ドライバルブ[℃DB]</param>
        /// <param name="WBT_degC">外気→ウェットバルブ[℃WB]</param>
        /// <param name="pi_Nos">OAU室外数　pi_Nos=0は同一ゾーンを見ず隣接するゾーンの値を返す。</param>
        /// <param name="pd_OutEnthalpy">外気→Enthalpy</param>
        /// <param name="pd_InEnthalpy">内部→Enthalpy</param>
        /// <param name="pd_InHmdty">内部→相対湿度</param>
        /// <returns>true=NotError, false=Error</returns>
        public bool Get_OAU_InOutsideBlw_Enthalpy(double DBT_degC, double WBT_degC, int pi_InsideIdx, int pi_Nos,
                                out double pd_OutEnthalpy, out double pd_InEnthalpy, out double pd_InHmdty, out double pd_AbsHmdty)
        {
            // This flag becomes the return value. It turns false when any corner or zone row is
            // missing, or when an exception occurs.
            bool lb_Flag = true;

            DataTable ldt_dt = null;
            string ls_command = "";

            // Each array has four slots, one per corner around the input point: 0 is below in both
            // DBT and WBT, 1 is above in DBT only, 2 is above in WBT only, and 3 is above in both.
            double[] ld_OutEnthalpy = new double[4];
            double[] ld_DBT = new double[4];
            double[] ld_WBT = new double[4];
            int[] li_zone = new int[4];
            double[] ld_AbsHum = new double[4];

            double[] ld_Humidity = new double[4];
            double[] ld_InEnthalpy = new double[4];

            string ls_Tbl = "M_OAU_OutsEntpy";

            // The outputs are zeroed first, so a false return always leaves them at 0.0.
            pd_OutEnthalpy = 0.0;
            pd_InEnthalpy = 0.0;
            pd_InHmdty = 0.0;
            pd_AbsHmdty = 0.0;

            try
            {
                // All four queries reuse one work table, which is released once after the loop.
                for (int ii = 0; ii < 4; ii++)
                {
                    ls_command = " SELECT * FROM {0}";
                    switch (ii)
                    {
                        // Corner 0 takes the closest grid row at or below both temperatures.
                        // Sorting both columns descending puts the largest DBT first, then the
                        // largest WBT among rows with that DBT.
                        case 0: ls_command += " WHERE DBT_degC <= {1} And WBT_degC <= {2} Order By DBT_degC desc, WBT_degC desc"; break;
                        // Corner 1 takes the closest grid row at or above DBT and at or below WBT.
                        // It sorts DBT ascending and WBT descending.
                        case 1: ls_command += " WHERE DBT_degC >= {1} And WBT_degC <= {2} Order By DBT_degC, WBT_degC desc" ; break;
                        // Corner 2 takes the closest grid row at or below DBT and at or above WBT.
                        case 2: ls_command += " WHERE DBT_degC <= {1} And WBT_degC >= {2} Order By DBT_degC desc, WBT_degC"; break;
                        // Corner 3 takes the closest grid row at or above both temperatures. When
                        // the input lies exactly on a grid value, neighbouring corners can return
                        // the same row.
                        case 3: ls_command += " WHERE DBT_degC >= {1} And WBT_degC >= {2} Order By DBT_degC, WBT_degC"; break;
                        default: break;
                    }
                    // The table name and both temperatures are substituted into whichever WHERE
                    // clause was chosen. The temperatures pass through
                    // Utils.ConvertDecimalSeparator.
                    ls_command = string.Format(ls_command, ls_Tbl, Utils.ConvertDecimalSeparator(DBT_degC), Utils.ConvertDecimalSeparator(WBT_degC));

                    // Only the first row of each ordered result is used. It is the nearest grid
                    // point in that quadrant.
                    if (this.executeSelectQuery(ls_command, ref ldt_dt) > 0)
                    {
                        ld_DBT[ii] = STC_GLB.Cnvrt_Double(ldt_dt.Rows[0]["DBT_degC"].ToString());
                        ld_WBT[ii] = STC_GLB.Cnvrt_Double(ldt_dt.Rows[0]["WBT_degC"].ToString());
                        ld_OutEnthalpy[ii] = STC_GLB.Cnvrt_Double(ldt_dt.Rows[0]["Enthalpy"].ToString());
                        li_zone[ii] = STC_GLB.Cnvrt_int(0, ldt_dt.Rows[0]["ZoneNo"].ToString());
                        ld_AbsHum[ii] = STC_GLB.Cnvrt_Double(ldt_dt.Rows[0]["Abs_Humidity"].ToString());  //絶対湿度
                    }
                    else
                    {
                        // An input outside the grid leaves some quadrant empty. The flag goes
                        // false and the remaining corners are skipped, but the zone steps below
                        // still run before the final calculation is skipped.
                        lb_Flag = false;
                        break;
                    }
                }

                // The table from the last successful query is released here. Each earlier query
                // reused the same reference.
                this.releaseDataTable(ref ldt_dt);    // メモリーリーク対策

                // Enthalpy計算のためのゾーン設定
                if (pi_Nos != 0)
                {
                    // When pi_Nos is nonzero, all four corners are moved to one common zone, the
                    // highest among them. When pi_Nos is 0, each corner keeps its own zone.
                    bool lb_Equal = true;
                    int li_wkZone = li_zone[0];
                    int li_baseZone = li_zone[0];
                    for (int ii = 0; ii < li_zone.Length; ii++)
                    {
                        if (li_wkZone < li_zone[ii]) { li_wkZone = li_zone[ii]; }
                        if (li_baseZone != li_zone[ii]) { lb_Equal = false; }
                    }
                    // For example, zones {2,2,3,3} all become 3, while {2,2,2,2} all become 3
                    // because identical zones are raised by one.
                    if (lb_Equal) { li_wkZone++; }        // 全て同一ゾーンの場合は、もう1ゾーン加える
                    for (int ii = 0; ii < li_zone.Length; ii++)
                    {
                        li_zone[ii] = li_wkZone;
                    }
                }

                // One inside row is looked up per corner, using pi_InsideIdx and that corner's
                // zone.
                for (int ii = 0; ii < li_zone.Length; ii++)
                {
                    // If Get_M_OAU_DiscEntpy returns null after an error, reading Rows throws. The
                    // catch below then logs the error and returns false.
                    DataTable ldt_In = this.Get_M_OAU_DiscEntpy(pi_InsideIdx, li_zone[ii]);
                    if (ldt_In.Rows.Count > 0)
                    {
                        ld_Humidity[ii] = STC_GLB.Cnvrt_Double(ldt_In.Rows[0]["RHumidity"].ToString());
                        ld_InEnthalpy[ii] = STC_GLB.Cnvrt_Double(ldt_In.Rows[0]["Enthalpy"].ToString());
                    }
                    else
                    {
                        // A zone with no inside row fails the whole calculation, and the outputs
                        // stay at zero.
                        lb_Flag = false;
                        break;
                    }
                }

                // The four outputs share one scheme. Two LineApproximation calls along DBT at
                // DBT_degC (corners 0–1 and 2–3) feed a third along WBT at WBT_degC between the
                // WBT of corners 0 and 2.
                if (lb_Flag)
                {
                    // The DBT pair of corners 0 and 1 is used for both the lower and the upper
                    // row. The DBT values of corners 2 and 3 are never read.
                    double EnthalpyUp = STC_GLB.LineApproximation(ld_DBT[0], ld_DBT[1], ld_OutEnthalpy[0], ld_OutEnthalpy[1], DBT_degC);
                    double EnthalpyDown = STC_GLB.LineApproximation(ld_DBT[0], ld_DBT[1], ld_OutEnthalpy[2], ld_OutEnthalpy[3], DBT_degC);
                    // This step combines the two DBT results along WBT to give the outdoor
                    // enthalpy.
                    pd_OutEnthalpy = STC_GLB.LineApproximation(ld_WBT[0], ld_WBT[2], EnthalpyUp, EnthalpyDown, WBT_degC);

                    //絶対湿度計算
                    double ChgHumUp = STC_GLB.LineApproximation(ld_DBT[0], ld_DBT[1], ld_AbsHum[0], ld_AbsHum[1], DBT_degC);
                    // Absolute humidity follows the same corner combination, using the
                    // Abs_Humidity values read with each corner.
                    double ChgHumDown = STC_GLB.LineApproximation(ld_DBT[0], ld_DBT[1], ld_AbsHum[2], ld_AbsHum[3], DBT_degC);
                    // The final call on WBT gives the output absolute humidity.
                    pd_AbsHmdty = STC_GLB.LineApproximation(ld_WBT[0], ld_WBT[2], ChgHumUp, ChgHumDown, WBT_degC);

                    //最終処理空気のEnthalpyを白書より取得  
                    double InEnthalpyUp = STC_GLB.LineApproximation(ld_DBT[0], ld_DBT[1], ld_InEnthalpy[0], ld_InEnthalpy[1], DBT_degC);
                    // Inside enthalpy uses the same outdoor DBT and WBT corner positions, but with
                    // the values from the zone lookup. When all zones were unified, all four
                    // corner values are equal.
                    double InEnthalpyDown = STC_GLB.LineApproximation(ld_DBT[0], ld_DBT[1], ld_InEnthalpy[2], ld_InEnthalpy[3], DBT_degC);
                    pd_InEnthalpy = STC_GLB.LineApproximation(ld_WBT[0], ld_WBT[2], InEnthalpyUp, InEnthalpyDown, WBT_degC);

                    //最終処理空気の相対湿度を白書より取得
                    double ChgInHumUp = STC_GLB.LineApproximation(ld_DBT[0], ld_DBT[1], ld_Humidity[0], ld_Humidity[1], DBT_degC);
                    // Relative humidity is combined the same way from the RHumidity column of each
                    // zone row.
                    double ChgInHumDown = STC_GLB.LineApproximation(ld_DBT[0], ld_DBT[1], ld_Humidity[2], ld_Humidity[3], DBT_degC);
                    pd_InHmdty = STC_GLB.LineApproximation(ld_WBT[0], ld_WBT[2], ChgInHumUp, ChgInHumDown, WBT_degC);
                }
            }
            // (ｴﾗｰ)処理
            catch (System.Exception e)
            {
                // The log tag here is "Get_OAU_OutsideBlw_Enthalpy". Outputs assigned before the
                // exception keep their values, while the return value is false.
                this.SubMessageOut(1, "Get_OAU_OutsideBlw_Enthalpy: " + e.Message.ToString());
                lb_Flag = false;
            }

            return lb_Flag;
        }

        /// <summary>
        /// 室内機への吹出し(Discharge)空気条件データをDBからを取得する
        /// </summary>
        /// <param name="pi_InIndex">室内機の機種タイプ</param>
        /// <param name="pi_ZoneNo">ゾーン番号</param>
        /// <returns>wkDataTable=Acessデータテーブル</returns>
        public DataTable Get_M_OAU_DiscEntpy(int pi_InIndex, int pi_ZoneNo)
        {
            DataTable rdt_RetTable = null;
            DataTable ldt_Set = null;

            string ls_sqlcommand = "";

            try
            {
                // Both keys are integers formatted directly. No matching row gives an empty table,
                // which the caller above treats as a failed zone.
                ls_sqlcommand = " SELECT * FROM M_OAU_DiscEntpy Where Idx = {0} And ZoneNo = {1}";
                ls_sqlcommand = string.Format(ls_sqlcommand, pi_InIndex, pi_ZoneNo);

                executeSelectQuery(ls_sqlcommand, ref ldt_Set);
                rdt_RetTable = ldt_Set.Copy();
                releaseDataTable(ref ldt_Set);
            }

            catch (System.Exception e)
            {
                SubMessageOut(1, "Get_M_OAU_DiscEntpy: " + e.Message.ToString());
            }

            // The result is null only when the query or the copy failed.
            return rdt_RetTable;
        }

        #endregion

        #region M_AirFlow_Coeff, M_AirFlow_Level関連

        /// <summary>
        /// M_AirFlow_Level マスタ情報の取得
        /// </summary>
        /// <returns>M_AirFlow_Level マスタ情報 データテーブル</returns>
        public DataTable Get_M_AirFlow_Level()
        {
            DataTable rdt_RetTable = null;
            DataTable ldt_wkTable = null;

            string ls_wkCommand = "";

            try
            {
                // Every level row is returned, unordered.
                ls_wkCommand = "SELECT * FROM M_AirFlow_Level";

                executeSelectQuery(ls_wkCommand, ref ldt_wkTable);
                rdt_RetTable = ldt_wkTable.Copy();
                this.releaseDataTable(ref ldt_wkTable);
            }

            catch (System.Exception e)
            {
                SubMessageOut(1, "Get_M_AirFlow_Level: " + e.Message.ToString());
            }

            return rdt_RetTable;
        }


        public string Get_M_AirFlow_Level(int pi_Level_ID)
        {
            string ls_Lvl = "";
            DataTable ldt_wkTable = null;

            string ls_wkCommand = "";

            try
            {
                // Access:Get
                ls_wkCommand = "SELECT M_Language.Message As Message FROM M_AirFlow_Level INNER JOIN M_Language ON M_AirFlow_Level.Msg_No = M_Language.Msg_No Where Level_ID = {0}";
                // This overload returns a single display string instead of a table, joining the
                // level to M_Language through Msg_No.
                ls_wkCommand = string.Format(ls_wkCommand, pi_Level_ID);

                // The message is read only when the query reports at least one row. With several
                // matches, the first row wins.
                if (this.executeSelectQuery(ls_wkCommand, ref ldt_wkTable) > 0)
                {
                    ls_Lvl = ldt_wkTable.Rows[0]["Message"].ToString();
                }

                this.releaseDataTable(ref ldt_wkTable);
            }

            catch (System.Exception e)
            {
                SubMessageOut(1, "Get_M_AirFlow_Level: " + e.Message.ToString());
            }

            // An empty string means no matching level or a logged error. Callers cannot tell these
            // two cases apart.
            return ls_Lvl;
        }


        /// <summary>
        /// M_AirFlow_Coeff マスタ情報の取得
        /// </summary>
        /// <returns>M_AirFlow_Coeff マスタ情報 データテーブル</returns>
        public DataTable Get_M_AirFlow_Coeff(string ps_INDR_Model, string ps_Level_ID)
        {
            DataTable rdt_RetTable = null;
            DataTable ldt_wkTable = null;
            string ls_wkCommand = "";

            try
            {
                // STC_GLB.Cnvrt_int reads ps_Level_ID with 0 as the fallback. A negative value
                // such as "-1" selects every level of the model, while "3" selects only level 3.
                if (STC_GLB.Cnvrt_int(0, ps_Level_ID) < 0)
                {
                    ls_wkCommand = "SELECT * FROM M_AirFlow_Coeff WHERE INDR_Model = {0}";
                    ls_wkCommand = string.Format(ls_wkCommand, ps_INDR_Model);
                }
                else
                {
                    // The original ps_Level_ID text is inserted, not the converted integer, so it
                    // must itself be a valid number.
                    ls_wkCommand = "SELECT * FROM M_AirFlow_Coeff WHERE INDR_Model = {0} And Level_ID = {1}";
                    ls_wkCommand = string.Format(ls_wkCommand, ps_INDR_Model, ps_Level_ID);
                }

                executeSelectQuery(ls_wkCommand, ref ldt_wkTable);
                rdt_RetTable = ldt_wkTable.Copy();
                this.releaseDataTable(ref ldt_wkTable);
            }

            catch (System.Exception e)
            {
                SubMessageOut(1, "Get_M_AirFlow_Coeff: " + e.Message.ToString());
            }

            return rdt_RetTable;
        }

        /// <summary>
        /// M_AirFlow_Coeff マスタ情報の取得
        /// </summary>
        /// <returns>M_AirFlow_Coeff マスタ情報 データテーブル</returns>
        public DataTable Get_M_AirFlow_Coeff(string ps_INDR_Model)
        {
            DataTable rdt_RetTable = null;
            DataTable ldt_wkTable = null;
            string ls_wkCommand = "";

            try
            {
                // The inner join drops coefficient rows whose Level_ID has no M_AirFlow_Level row.
                // The result is ordered by that level's DispOrder, largest first.
                ls_wkCommand = "SELECT M_AirFlow_Coeff.* FROM M_AirFlow_Coeff INNER JOIN M_AirFlow_Level ON M_AirFlow_Coeff.Level_ID = M_AirFlow_Level.Level_ID WHERE M_AirFlow_Coeff.INDR_Model = {0} ORDER BY M_AirFlow_Level.DispOrder DESC";

                ls_wkCommand = string.Format(ls_wkCommand, ps_INDR_Model);

                executeSelectQuery(ls_wkCommand, ref ldt_wkTable);
                rdt_RetTable = ldt_wkTable.Copy();
                this.releaseDataTable(ref ldt_wkTable);
            }

            catch (System.Exception e)
            {
                SubMessageOut(1, "Get_M_AirFlow_Coeff: " + e.Message.ToString());
            }

            return rdt_RetTable;
        }

        /// <summary>
        /// 室内機タイプのM_AirFlow_Coeff マスタ情報の取得
        /// </summary>
        /// <returns>M_AirFlow_Coeff マスタ情報 データテーブル</returns>
        public DataTable Get_M_AirFlow_Coeff_Type(string ps_Series, int pi_INDR_Type, int pi_Level_ID)
        {
            DataTable rdt_RetTable = null;
            DataTable ldt_wkTable = null;
            string ls_wkCommand = "";

            try
            {
                // A negative level returns coefficients for every level of every model of the
                // series and indoor type.
                if (pi_Level_ID < 0)
                {
                    ls_wkCommand = "SELECT M_AirFlow_Coeff.* FROM M_Indr_Select LEFT JOIN M_AirFlow_Coeff ON M_Indr_Select.INDR_Model = M_AirFlow_Coeff.INDR_Model WHERE M_Indr_Select.Series = {0} AND M_Indr_Select.INDR_Type = {1}";
                    ls_wkCommand = string.Format(ls_wkCommand, StringAdd(ps_Series), pi_INDR_Type);
                }
                else
                {
                    // The LEFT JOIN keeps models without coefficients, but the Level_ID test here
                    // is false on their null columns. This branch therefore returns only models
                    // that have that level.
                    ls_wkCommand = "SELECT M_AirFlow_Coeff.* FROM M_Indr_Select LEFT JOIN M_AirFlow_Coeff ON M_Indr_Select.INDR_Model = M_AirFlow_Coeff.INDR_Model WHERE M_Indr_Select.Series = {0} AND M_Indr_Select.INDR_Type = {1} AND M_AirFlow_Coeff.Level_ID = {2}";
                    ls_wkCommand = string.Format(ls_wkCommand, StringAdd(ps_Series), pi_INDR_Type, pi_Level_ID);
                }

                executeSelectQuery(ls_wkCommand, ref ldt_wkTable);
                rdt_RetTable = ldt_wkTable.Copy();
                this.releaseDataTable(ref ldt_wkTable);
            }

            catch (System.Exception e)
            {
                SubMessageOut(1, "Get_M_AirFlow_Coeff_Type: " + e.Message.ToString());
            }

            return rdt_RetTable;
        }
        #endregion


        /// <summary>
        /// M_Indr_OneUnitAllow マスタ情報の取得
        /// </summary>
        /// <returns>M_Indr_OneUnitAllow情報 データテーブル</returns>
        public DataTable Get_M_Indr_OneUnitAllow(string ps_series, string ps_INDR_Model)
        {
            DataTable rdt_RetTable = null;
            DataTable ldt_wkTable = null;
            string ls_wkCommand = "";

            try
            {
                // The series passes through StringAdd and the model goes in as given. Both must
                // match.
                ls_wkCommand = " SELECT * FROM M_Indr_OneUnitAllow Where Series = {0} And INDR_Model = {1}";

                ls_wkCommand = string.Format(ls_wkCommand, StringAdd(ps_series), ps_INDR_Model);

                executeSelectQuery(ls_wkCommand, ref ldt_wkTable);
                rdt_RetTable = ldt_wkTable.Copy();
                this.releaseDataTable(ref ldt_wkTable);
            }

            catch (System.Exception e)
            {
                SubMessageOut(1, "Get_M_Indr_OneUnitAllow: " + e.Message.ToString());
            }

            return rdt_RetTable;
        }

        #region M_PipeSize_X(X配管)について

        /// <summary>
        /// 機種別冷媒配管長テーブルの取得(Access)
        /// </summary>
        /// <param name="ps_Pipe">F, G, Xのいずれかの文字列</param>
        /// <returns>配管長の長さのデータテーブル</returns>
        public DataTable Get_M_PipeSize_X(string ps_Pipe)
        {
            DataTable rdt_RetTable = null;
            DataTable ldt_dt = null;
            string ls_command = "";

            // The table name is built before the try block, so a null ps_Pipe throws
            // NullReferenceException to the caller instead of being logged. For example, "x"
            // becomes M_PipeSize_X.
            string ls_tbls_Name = "M_PipeSize_" + ps_Pipe.ToUpper();

            try
            {
                // The table name itself is substituted into the text, so any value that does not
                // name an existing table fails in the query and returns null.
                ls_command = " SELECT * FROM {0}";
                ls_command = string.Format(ls_command, ls_tbls_Name);

                this.executeSelectQuery(ls_command, ref ldt_dt);
                rdt_RetTable = ldt_dt.Copy();
                this.releaseDataTable(ref ldt_dt);
            }

            catch (System.Exception e)
            {
                this.SubMessageOut(1, "Get_M_PipeSize_X: " + e.Message.ToString());
            }

            return rdt_RetTable;
        }
        #endregion

        #region M_SlmPP_Cndtn(スリムPP機種別Pipe径)
        /// <summary>
        /// スリムPP機種別Pipe径の取得(Access)
        /// </summary>
        /// <param name="pi_Idex">Index</param>
        /// <returns>配管長の長さのデータテーブル</returns>
        public DataTable Get_M_SlmPP_Cndtn(int pi_Idex)
        {
            DataTable rdt_RetTable = null;
            DataTable ldt_dt = null;
            string ls_command = "";


            try
            {
                // The brackets make Index read as a column name in Access SQL.
                ls_command = " SELECT * FROM M_SlmPP_Cndtn Where [Index] = {0}";
                ls_command = string.Format(ls_command, pi_Idex);

                this.executeSelectQuery(ls_command, ref ldt_dt);
                rdt_RetTable = ldt_dt.Copy();
                this.releaseDataTable(ref ldt_dt);
            }

            catch (System.Exception e)
            {
                this.SubMessageOut(1, "Get_M_SlmPP_Cndtn: " + e.Message.ToString());
            }

            return rdt_RetTable;
        }
        #endregion

        #region DコントロールPipeDia(Get_Sum_T_PipeLength)について
        /// <summary>
        /// D管径テーブルの取得(Access
        /// </summary>
        /// <param name="ps_Outdr_Index">室外機Index</param>
        /// <param name="ps_Series">シリーズ</param>
        /// <returns>配管長の長さのデータテーブル</returns>
        public DataTable Get_Sum_T_PipeLength(string ps_Outdr_Index, string ps_Series)
        {
            DataTable rdt_RetTable = null;
            DataTable ldt_dt = null;
            string ls_command = "";

            try
            {
                // Lengths are summed per pipe diameter. Grouping and ordering by Val(PipeDia)
                // sorts diameters numerically: "9.52" comes before "12.7", which text order would
                // reverse. PipeDia is also grouped, so it can be selected.
                ls_command = "SELECT PipeDia, Sum(T_PipeLength.Plength) AS Sum_Plength "
                                 + "FROM T_PipeLength Where Outdr_Index = {0} And Series = {1} "
                                 + "GROUP BY Val(T_PipeLength.PipeDia), T_PipeLength.PipeDia "
                                 + "ORDER BY Val(T_PipeLength.PipeDia), T_PipeLength.PipeDia";

                // The outdoor index goes in as given and the series passes through StringAdd.
                ls_command = string.Format(ls_command, ps_Outdr_Index, StringAdd(ps_Series));

                this.executeSelectQuery(ls_command, ref ldt_dt);
                rdt_RetTable = ldt_dt.Copy();
                this.releaseDataTable(ref ldt_dt);
            }

            catch (System.Exception e)
            {
                this.SubMessageOut(1, "Get_Sum_T_PipeLength: " + e.Message.ToString());
            }

            return rdt_RetTable;
        }
        #endregion

        #region  室外機名称力率の取得(Access)
        /// <summary>
        /// 室外機名称力率の取得(Access)
        /// </summary>
        /// <param name="pi_OutDR_Model">室外機機種P</param>
        /// <param name="ps_Series">シリ_ズ</param>
        /// <returns>室外機機種　室外機名称力率のデ_タテ_ブル</returns>
        public DataTable get_Outdoor_Type_OutDR_Model(int pi_OutDR_Model, string ps_Series)
        {
            DataTable rt_dt = null;
            DataTable wk_dt = null;
            string ls_sqlcommand = "";

            try
            {
                // Joining M_Outdr_Select to M_OutdrType on OutDR_Type returns the type rows for
                // the outdoor model within the series.
                ls_sqlcommand = "SELECT M_OutdrType.* FROM M_Outdr_Select INNER JOIN M_OutdrType ON M_Outdr_Select.OutDR_Type = M_OutdrType.OutDR_Type"
                + " WHERE M_Outdr_Select.Series = {0} AND M_Outdr_Select.OutDR_Model = {1}";

                ls_sqlcommand = string.Format(ls_sqlcommand, StringAdd(ps_Series), pi_OutDR_Model);

                //ADOデ_タベ_スの指定テ_ブルデ_タを取得し配列にセットする
                executeSelectQuery(ls_sqlcommand, ref wk_dt);
                rt_dt = wk_dt.Copy();
                releaseDataTable(ref wk_dt);
            }

            catch (System.Exception e)
            {
                SubMessageOut(1, "get_Outdoor_Type_OutDR_Model: " + e.Message.ToString());
            }

            return rt_dt;
        }
        #endregion

        #region M_Digit_MaxMin_Severe(Digit最大最小分岐器別パラメ_タ)

        /// <summary>
        /// 制御別Digit最大最小分岐器別パラメ_タの取得(Access)
        /// </summary>
        /// <param name="pi_DispNo">表示No</param>
        /// <param name="pi_GroupNO">グル_プNO</param>
        /// <param name="pi_xIndex">項目Index ペアP数、室内機台数</param>
        /// <param name="pi_Unit_CD">型式_CD   全体CD 室内機CD ペアP CD</param>
        /// <param name="pi_SubUnit_CD">機種CD  全体:0 室内機:Inden ペアP:CNST, 1, 2, 3.. </param>
        /// <param name="pi_intKey1">機能キ_1</param>
        /// <param name="pi_intKey2">機能キ_2</param>
        /// <returns>配管長の長さのデ_タテ_ブル</returns>
        public DataTable Get_DigitSevereTable(int pi_DispNo, int pi_GroupNO, int pi_xIndex, int pi_Unit_CD, int pi_SubUnit_CD, int pi_intKey1, int pi_intKey2)
        {
            DataTable rdt_RetTable = null;
            DataTable ldt_wkTable = null;

            string ls_wkCommand = "";

            try
            {
                // All seven integer keys must match exactly. No key has a wildcard value, so
                // callers must supply every key.
                ls_wkCommand = " SELECT * From M_Digit_MaxMin_Severe Where DispNo = {0} And GroupNO = {1} And xIndex = {2} And Unit_CD = {3} And SubUnit_CD = {4} And intKey1 = {5} And intKey2 = {6}";
                ls_wkCommand = string.Format(ls_wkCommand, pi_DispNo, pi_GroupNO, pi_xIndex, pi_Unit_CD, pi_SubUnit_CD, pi_intKey1, pi_intKey2);

                executeSelectQuery(ls_wkCommand, ref ldt_wkTable);
                rdt_RetTable = ldt_wkTable.Copy();
                this.releaseDataTable(ref ldt_wkTable);
            }

            catch (System.Exception e)
            {
                SubMessageOut(1, "Get_DigitSevereTable: " + e.Message.ToString());
            }

            return rdt_RetTable;
        }

        #endregion

        #region PipeKind(計算書の室外追加配管材料　無し)
        /// <summary>
        /// PipeKind(計算書　配管長)の取得
        /// </summary>
        /// <param name="ps_Series">シリーズ</param>
        /// <returns>PipeKind</returns>
        public DataTable get_NmlPipeKinds(string ps_Series)
        {
            DataTable rt_dt = null;
            DataTable wk_dt = null;
            string ls_sqlcommand = "";

            try
            {
                // Grouping by all three selected columns returns each distinct pipe kind and
                // diameter combination once. No totals are computed.
                ls_sqlcommand = " SELECT Pipe_Kind, PipeDia, xPipeDia FROM T_PipeLength_Nml WHERE Series = {0} GROUP BY Pipe_Kind, PipeDia, xPipeDia";
                ls_sqlcommand = string.Format(ls_sqlcommand, StringAdd(ps_Series));

                //ADOデ_タベ_スの指定テ_ブルデ_タを取得し配列にセットする
                executeSelectQuery(ls_sqlcommand, ref wk_dt);
                rt_dt = wk_dt.Copy();
                releaseDataTable(ref wk_dt);
            }

            catch (System.Exception e)
            {
                SubMessageOut(1, "get_NmlPipeKinds: " + e.Message.ToString());
            }

            return rt_dt;
        }
        #endregion

        #region 計算書　配管数量(T_PipeLength_Nml)　配管長のみ

        /// <summary>
        /// 計算書　配管数量(T_PipeLength_Nml)の取得
        /// </summary>
        /// <param name="ps_Series">シリーズ</param>
        /// <returns>計算書 配管数量</returns>
        public DataTable get_T_PipeLength_Nml(string ps_Series)
        {
            DataTable rt_dt = null;
            DataTable wk_dt = null;
            string ls_sqlcommand = "";

            try
            {
                // Every stored row for the series is returned unaggregated.
                ls_sqlcommand = " SELECT * FROM T_PipeLength_Nml WHERE Series = {0}";
                ls_sqlcommand = string.Format(ls_sqlcommand, StringAdd(ps_Series));

                this.executeSelectQuery(ls_sqlcommand, ref wk_dt);
                rt_dt = wk_dt.Copy();
                this.releaseDataTable(ref wk_dt);
            }

            catch (Exception e)
            {
                this.SubMessageOut(1, "get_T_PipeLength_Nml: " + e.Message.ToString());
            }

            return rt_dt;
        }
        #endregion

        #region 3Dように追加した項目

        /// <summary>
        /// Floor描画項目の取得
        /// </summary>
        /// <param name="pi_Item_Index">Item_Index</param>
        /// <returns>Item_Index マスタ情報 データテーブル</returns>
        public DataTable get_M_FloorItem_Visible(int pi_Item_Index)
        {
            DataTable rdt_RetTable = null;
            DataTable ldt_wkTable = null;

            string ls_wkCommand = "";

            try
            {
                // A positive index returns that one item. -1 returns items with Item_Index above
                // 2, ordered. 0 and other negatives return every item, unordered.
                if (pi_Item_Index > 0)
                {
                    ls_wkCommand = " SELECT * FROM M_FloorItem_Visible Where Item_Index = {0}";
                    ls_wkCommand = string.Format(ls_wkCommand, pi_Item_Index);
                }
                else if (pi_Item_Index == -1)
                {
                    ls_wkCommand = " SELECT * FROM M_FloorItem_Visible Where Item_Index > 2 Order By Item_Index";
                }
                else
                {
                    ls_wkCommand = " SELECT * FROM M_FloorItem_Visible";
                }

                executeSelectQuery(ls_wkCommand, ref ldt_wkTable);
                rdt_RetTable = ldt_wkTable.Copy();
                // The copy is named FloorItem, so callers can identify it by name.
                rdt_RetTable.TableName = "FloorItem";
                this.releaseDataTable(ref ldt_wkTable);
            }

            catch (System.Exception e)
            {
                SubMessageOut(1, "get_M_FloorItem_Visible: " + e.Message.ToString());
            }

            return rdt_RetTable;
        }

        /// <summary>
        /// Floorの取得
        /// </summary>
        /// <param name="pi_FloorIndex">Floor_Index</param>
        /// <returns>Floor マスタ情報 データテーブル</returns>
        public DataTable get_D_Floor(int pi_FloorIndex)
        {
            DataTable rdt_RetTable = null;
            DataTable ldt_wkTable = null;

            string ls_wkCommand = "";

            try
            {
                // A positive index returns one floor. Any other value returns every floor, ordered
                // by FloorIndex.
                if (pi_FloorIndex > 0)
                {
                    ls_wkCommand = " SELECT * FROM D_Floor Where FloorIndex = {0}";
                    ls_wkCommand = string.Format(ls_wkCommand, pi_FloorIndex);
                }
                else
                {
                    ls_wkCommand = " SELECT * FROM D_Floor Order By FloorIndex";
                }

                executeSelectQuery(ls_wkCommand, ref ldt_wkTable);
                rdt_RetTable = ldt_wkTable.Copy();

                // Only -1 on an empty D_Floor seeds a default floor. A value of 0 on an empty
                // table returns the empty table.
                if (pi_FloorIndex == -1 && rdt_RetTable.Rows.Count == 0)
                {
                    DataRow ldr_wkRow = rdt_RetTable.NewRow();

                    // The seeded row sets only FloorIndex 1 and its name. Other columns keep their
                    // defaults.
                    ldr_wkRow["FloorIndex"] = 1;
                    // The name is the language text for message 1002 followed by "1".
                    ldr_wkRow["FloorName"] = STC_GLB.mgo_Dba.Get_Language(1002) + "1" ;
                    rdt_RetTable.Rows.Add(ldr_wkRow);
                    // The seeded floor is written back to the database and also kept in the
                    // returned table, so the caller sees it at once.
                    UpInsert_D_Floor( rdt_RetTable);
                }

                // The name is set after any seeding, so the returned table is called FloorData in
                // both cases.
                rdt_RetTable.TableName = "FloorData";
                this.releaseDataTable(ref ldt_wkTable);
            }

            catch (System.Exception e)
            {
                SubMessageOut(1, "get_D_Floor: " + e.Message.ToString());
            }

            return rdt_RetTable;
        }

        /// <summary>
        /// Roomの取得
        /// </summary>
        /// <param name="pi_FloorIndex">Floor_Index</param>
        /// <param name="pi_RoomIndex">Room_Index</param>
        public DataTable get_D_Room(int pi_FloorIndex, int pi_RoomIndex)
        {
            DataTable rdt_RetTable = null;
            DataTable ldt_wkTable = null;

            string ls_wkCommand = "";

            try
            {
                // A positive floor with a positive room returns one room. A positive floor alone
                // returns that floor's rooms, ordered by RoomIndex.
                if (pi_FloorIndex > 0)
                {
                    if (pi_RoomIndex > 0)
                    {
                        ls_wkCommand = " SELECT D_Floor.FloorName, D_Room.* FROM D_Room INNER JOIN D_Floor ON D_Room.FloorIndex = D_Floor.FloorIndex Where D_Room.FloorIndex = {0} And RoomIndex = {1}";
                        ls_wkCommand = string.Format(ls_wkCommand, pi_FloorIndex, pi_RoomIndex);
                    }
                    else
                    {
                        ls_wkCommand = " SELECT D_Floor.FloorName, D_Room.* FROM D_Room INNER JOIN D_Floor ON D_Room.FloorIndex = D_Floor.FloorIndex Where D_Room.FloorIndex = {0} Order by RoomIndex";
                        ls_wkCommand = string.Format(ls_wkCommand, pi_FloorIndex);
                    }
                }
                else if (pi_RoomIndex > 0)
                {
                    // With no floor given, a room index may match rooms on several floors, so the
                    // result is ordered by floor.
                    ls_wkCommand = " SELECT D_Floor.FloorName, D_Room.* FROM D_Room INNER JOIN D_Floor ON D_Room.FloorIndex = D_Floor.FloorIndex Where RoomIndex = {0} Order By D_Room.FloorIndex";
                    ls_wkCommand = string.Format(ls_wkCommand, pi_RoomIndex);
                }
                else
                {
                    // With neither index positive, every room on an existing floor is returned,
                    // unordered. The inner join drops rooms whose floor is missing from D_Floor.
                    ls_wkCommand = " SELECT D_Floor.FloorName, D_Room.* FROM D_Room INNER JOIN D_Floor ON D_Room.FloorIndex = D_Floor.FloorIndex";
                }

                executeSelectQuery(ls_wkCommand, ref ldt_wkTable);
                rdt_RetTable = ldt_wkTable.Copy();
                // Delflg is added only if the query did not return it. Added cells start as DBNull
                // for every row.
                if (!(rdt_RetTable.Columns.Contains("Delflg")))
                {
                    rdt_RetTable.Columns.Add("Delflg", typeof(int));
                }
                rdt_RetTable.TableName = "RoomData";
                this.releaseDataTable(ref ldt_wkTable);
            }

            catch (System.Exception e)
            {
                SubMessageOut(1, "get_D_Room: " + e.Message.ToString());
            }

            return rdt_RetTable;
        }

        /// <summary>
        /// Room一覧の取得
        /// </summary>
        public DataTable get_D_Room()
        {
            DataTable rdt_RetTable = null;
            DataTable ldt_wkTable = null;

            string ls_wkCommand = "";

            try
            {

                // Unlike the overload above, this query has no join. The result lacks FloorName,
                // keeps rooms whose floor is missing, and gains no Delflg column, even though it
                // carries the same table name.
                ls_wkCommand = " SELECT * FROM D_Room";

                executeSelectQuery(ls_wkCommand, ref ldt_wkTable);
                rdt_RetTable = ldt_wkTable.Copy();
                rdt_RetTable.TableName = "RoomData";
                this.releaseDataTable(ref ldt_wkTable);
            }

            catch (System.Exception e)
            {
                SubMessageOut(1, "get_D_Room: " + e.Message.ToString());
            }

            return rdt_RetTable;
        }

        #endregion

    }
}
