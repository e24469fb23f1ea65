/*
 * Read-only lookups for the MDB_Access partial class. Most methods build an SQL string and fill
 * its format slots with string.Format, passing series and other text values through StringAdd and
 * inserting integers bare. They run the query with executeSelectQuery into a local table, return a
 * Copy of it and hand the local to releaseDataTable. On an exception they report through
 * SubMessageOut with level 1 and return their initial value: null for tables, an empty string,
 * false, zero or three empty strings. Brand, piping and language choices read row 0 of
 * Utils._dtPrefernce, so that table needs a row before those methods run, and
 * Get_CapacityCoefficient chains several bounded lookups and interpolations into one coefficient.
 */
using Inst_Const.Modure;
using System;
using System.Data;

namespace Inst_Const
{
    public partial class MDB_Access
    {
        #region 室内機回路図用 OPTION取得処理
        /// <summary>
        /// 室内機回路図用 Optionデータ取得処理。
        /// </summary>
        /// <returns></returns>
        public DataTable get_ValidIndoorOption()
        {
            // Stays null until the copy succeeds, so an exception before Copy gives the caller
            // null rather than an empty table.
            DataTable Tbl_RtnDT = null;
            DataTable dt1 = null;
            string s0 = "";

            try
            {
                // There is no WHERE clause, so rows of every series come back; the join on model,
                // option kind and series keeps only indoor options that have a matching
                // Q_OptionCtrl entry.
                s0 = "SELECT ";
                s0 = s0 + "Q_IndrOption.Outdr_Index, ";
                s0 = s0 + "Q_IndrOption.INDR_Index, ";
                s0 = s0 + "Q_IndrOption.Series, ";
                s0 = s0 + "Q_IndrOption.Optn_Kind, ";
                s0 = s0 + "Q_IndrOption.Nos, ";

                s0 = s0 + "Q_OptionCtrl.Optn_ID, ";
                s0 = s0 + "Q_OptionCtrl.OPnName_F, ";
                s0 = s0 + "Q_OptionCtrl.OPnName_G, ";
                s0 = s0 + "Q_OptionCtrl.OPnName_X ";
                s0 = s0 + "FROM Q_IndrOption INNER JOIN Q_OptionCtrl ";
                s0 = s0 + "ON (Q_IndrOption.INDR_Model = Q_OptionCtrl.INDR_Model) ";
                s0 = s0 + "AND (Q_IndrOption.Optn_Kind = Q_OptionCtrl.Optn_Kind) ";
                s0 = s0 + "AND (Q_IndrOption.Series = Q_OptionCtrl.Series)";

                // executeSelectQuery fills dt1 through ref; if dt1 is still null afterwards, Copy
                // throws and the catch makes the method return null.
                executeSelectQuery(s0, ref dt1);
                // Copy is taken before dt1 goes to releaseDataTable, so the returned DataTable is
                // a separate table from the one that is released.
                Tbl_RtnDT = dt1.Copy();
                releaseDataTable(ref dt1);
            }
            catch (Exception er)
            {
                // SubMessageOut gets level 1, the method name and the exception text; the
                // exception does not propagate, so a null return is the caller's only sign of
                // failure.
                SubMessageOut(1, "get_ValidIndoorOption: " + er.Message.ToString());
            }

            return Tbl_RtnDT;
        }
        #endregion

        #region 室内機回路図用 OPTION取得処理(シリーズ指定)
        /// <summary>
        /// 室内機回路図用 Optionデータ取得処理(シリーズ指定)。
        /// </summary>
        /// <returns></returns>
        public DataTable get_ValidIndoorOption_Report(string ps_Series)
        {
            DataTable Tbl_RtnDT = null;
            DataTable dt1 = null;
            string s0 = "";

            try
            {
                // Same column list and three-key join as get_ValidIndoorOption, but read from
                // Q_IndrOption_Ave and limited to one series through the WHERE added after the
                // join.
                s0 = "SELECT ";
                s0 = s0 + "Q_IndrOption_Ave.Outdr_Index, ";
                s0 = s0 + "Q_IndrOption_Ave.INDR_Index, ";
                s0 = s0 + "Q_IndrOption_Ave.Series, ";
                s0 = s0 + "Q_IndrOption_Ave.Optn_Kind, ";
                s0 = s0 + "Q_IndrOption_Ave.Nos, ";

                s0 = s0 + "Q_OptionCtrl.Optn_ID, ";
                s0 = s0 + "Q_OptionCtrl.OPnName_F, ";
                s0 = s0 + "Q_OptionCtrl.OPnName_G, ";
                s0 = s0 + "Q_OptionCtrl.OPnName_X ";
                s0 = s0 + "FROM Q_IndrOption_Ave INNER JOIN Q_OptionCtrl ";
                s0 = s0 + "ON (Q_IndrOption_Ave.INDR_Model = Q_OptionCtrl.INDR_Model) ";
                s0 = s0 + "AND (Q_IndrOption_Ave.Optn_Kind = Q_OptionCtrl.Optn_Kind) ";
                s0 = s0 + "AND (Q_IndrOption_Ave.Series = Q_OptionCtrl.Series) ";
                s0 = s0 + "Where Q_IndrOption_Ave.Series = {0}";
                // The series text goes through StringAdd before it fills {0}; every series value
                // in this file is treated the same way.
                s0 = string.Format(s0, StringAdd(ps_Series));

                executeSelectQuery(s0, ref dt1);
                Tbl_RtnDT = dt1.Copy();
                releaseDataTable(ref dt1);
            }
            catch (Exception er)
            {
                SubMessageOut(1, "get_ValidIndoorOption_Report: " + er.Message.ToString());
            }

            return Tbl_RtnDT;
        }
        #endregion

        #region ★ T_MaterialDetail のサマリデータ 取得処理
        /// <summary>
        /// T_MaterialDetail のサマリデータ 取得処理。
        /// </summary>
        /// <returns></returns>
        public DataTable get_SumMaterialDetail(string ps_Series)
        {
            DataTable Tbl_RtnDT = null;
            DataTable dt1 = null;
            string s0 = "";

            try
            {
                // Sums Quantity for each distinct combination of Material_Kind, UnitCD, ModelCD,
                // TypeNo and SortSingle within the series; two rows with the same five keys and
                // quantities 2 and 3 come back as one row with Sum_Quantity 5.
                s0 = "SELECT Material_Kind, UnitCD, ModelCD, Sum(Quantity) AS Sum_Quantity, TypeNo, SortSingle ";
                s0 = s0 + "FROM T_MaterialDetail Where Series = {0} ";
                s0 = s0 + "GROUP BY Material_Kind, UnitCD, ModelCD, TypeNo, SortSingle";
                s0 = string.Format(s0, StringAdd(ps_Series));

                executeSelectQuery(s0, ref dt1);
                Tbl_RtnDT = dt1.Copy();
                releaseDataTable(ref dt1);
            }
            catch (Exception er)
            {
                SubMessageOut(1, "get_SumMaterialDetail: " + er.Message.ToString());
            }

            return Tbl_RtnDT;
        }
        #endregion

        #region レポート用(Excel)集計済材料リスト取得処理
        /// <summary>
        /// レポート用(Excel)集計済材料リスト取得処理。
        /// </summary>
        /// <returns></returns>
        public DataTable get_Report_MaterialList()
        {
            DataTable Tbl_RtnDT = null;
            DataTable dt1 = null;
            string s0 = "";

            try
            {
                // M_MaterialList.DispOrder is aliased M_Order, which keeps it apart from
                // T_MaterialList.DispOrder returned by T_MaterialList.*; rows are sorted by
                // material group order, then the list's own order, then model code.
                s0 = "SELECT T_MaterialList.*, M_MaterialList.DispOrder As M_Order ";
                s0 = s0 + "FROM T_MaterialList INNER JOIN M_MaterialList ";
                s0 = s0 + "ON T_MaterialList.Material_Kind = M_MaterialList.Material_Kind ";
                s0 = s0 + "ORDER BY M_MaterialList.DispOrder, T_MaterialList.DispOrder, T_MaterialList.ModelCD";

                executeSelectQuery(s0, ref dt1);
                Tbl_RtnDT = dt1.Copy();
                releaseDataTable(ref dt1);

                // AddxQrtyinMarerialList works on the returned copy after dt1 is released; if it
                // throws, the catch logs it and the copy already assigned is still returned.
                AddxQrtyinMarerialList(Tbl_RtnDT);
            }
            catch (Exception er)
            {
                SubMessageOut(1, "get_Report_MaterialList: " + er.Message.ToString());
            }

            return Tbl_RtnDT;
        }
        #endregion

        #region レポート用(Excel)T_Option読込み
        /// <summary>
        /// レポート用(Excel)T_Option読込み。
        /// </summary>
        /// <returns></returns>
        public DataTable get_Report_Option1()
        {
            DataTable Tbl_RtnDT = null;
            DataTable dt1 = null;
            string s0 = "";

            try
            {
                // The LEFT JOIN keeps T_Option rows that have no M_MaterialList match, and their
                // DispOrder is then null; only Material_Kind values above 2 are read.
                s0 = "SELECT T_Option.*, M_MaterialList.DispOrder ";
                s0 = s0 + "FROM T_Option LEFT JOIN M_MaterialList ";
                s0 = s0 + "ON T_Option.Material_Kind = M_MaterialList.Material_Kind ";
                s0 = s0 + "WHERE T_Option.Material_Kind > 2";

                executeSelectQuery(s0, ref dt1);
                Tbl_RtnDT = dt1.Copy();
                releaseDataTable(ref dt1);

                // Same post-processing as get_Report_MaterialList, applied to the option copy.
                AddxQrtyinMarerialList(Tbl_RtnDT);
            }
            catch (Exception er)
            {
                SubMessageOut(1, "get_Report_Option1: " + er.Message.ToString());
            }

            return Tbl_RtnDT;
        }
        #endregion

        #region BranchiKit情報取得処理(入力情報の基本データ読込み用)
        /// <summary>
        /// BranchiKit情報抽出。
        /// </summary>
        /// <param name="pi_Kind"></param>
        /// <param name="ws_Series"></param>
        /// <returns></returns>
        public DataTable get_BranchiKitKinds(int pi_Kind, string ws_Series)
        {
            DataTable Tbl_RtnDT = null;
            DataTable dt0 = null;
            string s0 = "";
            // Only the kind 2 piping-diameter column below uses this converter.
            UnitConversion cUC = new UnitConversion();

            try
            {
                // pi_Kind picks the Material_Kind filter: 0 reads kinds 6 and 7, 1 reads 8, 2
                // reads 5, 3 reads 13 and 6 reads 11. In every case GROUP BY returns each ModelCD
                // once for the series, and values with no case leave s0 as the empty string.
                switch (pi_Kind)
                {
                    case 0:
                        s0 = "SELECT ModelCD FROM T_Option ";
                        s0 = s0 + "WHERE (Material_Kind = 6 Or Material_Kind = 7) And Series = {0} ";
                        s0 = s0 + "GROUP BY ModelCD ";
                        s0 = s0 + "ORDER by ModelCD";
                        break;
                    case 1:
                        s0 = "SELECT ModelCD FROM T_Option ";
                        s0 = s0 + "WHERE Material_Kind = 8 And Series = {0} ";
                        s0 = s0 + "GROUP BY ModelCD ";
                        s0 = s0 + "ORDER BY ModelCD";
                        break;
                    case 2:
                        // Material_Kind is selected here as well because the kind 2
                        // post-processing below reads it per row.
                        s0 = "SELECT Material_Kind, ModelCD FROM T_Option ";
                        s0 = s0 + "WHERE Material_Kind = 5 And Series = {0} ";
                        s0 = s0 + "GROUP BY Material_Kind, T_Option.ModelCD ";
                        s0 = s0 + "Order BY Material_Kind, T_Option.ModelCD";
                        break;
                    case 3:
                        s0 = "SELECT ModelCD FROM T_Option ";
                        s0 = s0 + "WHERE Material_Kind = 13 And Series = {0} ";
                        s0 = s0 + "GROUP BY T_Option.ModelCD ";
                        s0 = s0 + "Order BY T_Option.ModelCD";
                        break;
                    case 6:
                        s0 = "SELECT Material_Kind, ModelCD FROM T_Option ";
                        s0 = s0 + "WHERE Material_Kind = 11 And Series = {0} ";
                        s0 = s0 + "GROUP BY Material_Kind, T_Option.ModelCD ";
                        s0 = s0 + "Order BY Material_Kind, T_Option.ModelCD";
                        break;
                }
                // The series is applied after the switch, so each case carries its {0} slot in the
                // WHERE clause.
                s0 = string.Format(s0, StringAdd(ws_Series));

                executeSelectQuery(s0, ref dt0);
                Tbl_RtnDT = dt0.Copy();
                releaseDataTable(ref dt0);

                // 冷媒配管のソート用の数値列を追加
                if (pi_Kind == 2)
                {
                    double d0 = 0;
                    // xModelCD keeps ModelCD as text and xPpDia holds it as a number, so an
                    // ascending order places "6" before "10" rather than after it as text would.
                    Tbl_RtnDT.Columns.Add("xModelCD", typeof(string));
                    Tbl_RtnDT.Columns.Add("xPpDia", typeof(double));
                    for (int i = 0; i < Tbl_RtnDT.Rows.Count; i++)
                    {
                        Tbl_RtnDT.Rows[i]["xModelCD"] = Tbl_RtnDT.Rows[i]["ModelCD"];
                        if (Tbl_RtnDT.Rows[i]["Material_Kind"].ToString() == "5")
                        {
                            // A nonzero Piping preference sends ModelCD through
                            // cUC.fraction2decimal; zero reads it as a plain decimal number.
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) != 0)
                            {
                                Tbl_RtnDT.Rows[i]["xPpDia"] = cUC.fraction2decimal(Tbl_RtnDT.Rows[i]["ModelCD"].ToString());
                            }
                            else
                            {
                                // A ModelCD such as "9.52" gives 9.52; one that does not parse
                                // leaves xPpDia as DBNull for that row rather than zero.
                                if (double.TryParse(Tbl_RtnDT.Rows[i]["ModelCD"].ToString(), out d0))
                                {
                                    Tbl_RtnDT.Rows[i]["xPpDia"] = d0;
                                }
                            }
                        }
                        else
                        {
                            // Any other Material_Kind gets a fixed large value, which puts those
                            // rows after the smaller diameters in an ascending order.
                            Tbl_RtnDT.Rows[i]["xPpDia"] = 100000;
                        }
                    }
                }
            }
            catch (Exception er)
            {
                SubMessageOut(1, "get_BranchiKitKinds: " + er.Message.ToString());
            }

            return Tbl_RtnDT;
        }
        #endregion

        #region BranchiKit情報取得処理(BranchiKit出力情報の段落とし用)
        /// <summary>
        /// BranchiKit情報取得処理で、はじめに主キーとなるOuterデータから抽出。
        /// </summary>
        /// <param name="pi_Kind"></param>
        /// <param name="ws_Series"></param>
        /// <returns></returns>
        public DataTable get_HasBranchiKitOuter(int pi_Kind, string ws_Series)
        {
            DataTable Tbl_RtnDT = null;
            DataTable dt0 = null;
            string s0 = "";

            try
            {
                // Cases 0 and 1 list the distinct outdoor indexes that have options of the same
                // kinds that get_BranchiKitKinds and get_Output_BranchiKit use for 0 and 1. Cases
                // 10 and 11 return outdoor units together with their names from M_Outdoor.
                switch (pi_Kind)
                {
                    case 0:
                        s0 = "SELECT Series, Outdr_Index ";
                        s0 = s0 + "FROM T_Option ";
                        s0 = s0 + "WHERE (Material_Kind = 6 Or Material_Kind = 7) And Series = {0} ";
                        s0 = s0 + "GROUP BY Series, Outdr_Index ";
                        s0 = s0 + "ORDER BY Series, Outdr_Index";
                        break;
                    case 1:
                        s0 = "SELECT Series, Outdr_Index ";
                        s0 = s0 + "FROM T_Option ";
                        s0 = s0 + "WHERE Material_Kind = 8 And Series = {0} ";
                        s0 = s0 + "GROUP BY Series, Outdr_Index ";
                        s0 = s0 + "ORDER BY Series, Outdr_Index";
                        break;
                    case 10:
                        // Returns all D_Outdoor units of the series except those with Outdr_Status
                        // 2; the LEFT JOIN leaves the three name columns null when the model is
                        // missing from M_Outdoor.
                        s0 = "SELECT D_Outdoor.Outdr_Index, D_Outdoor.Series, ";
                        s0 = s0 + "D_Outdoor.Outdr_UName, ";
                        s0 = s0 + "M_Outdoor.OutDR_Name_F, M_Outdoor.OutDR_Name_G, M_Outdoor.OutDR_Name_X ";
                        s0 = s0 + "FROM D_Outdoor LEFT JOIN M_Outdoor ";
                        s0 = s0 + "ON D_Outdoor.Outdr_Model = M_Outdoor.OutDR_Model ";
                        s0 = s0 + "Where D_Outdoor.Series = {0} ";
                        s0 = s0 + "And D_Outdoor.Outdr_Status <> 2 ";
                        s0 = s0 + "Order By D_Outdoor.Series, D_Outdoor.Outdr_Index";
                        break;
                    case 11:
                        // Returns only outdoor indexes that have rows in T_PipeLength_Nml;
                        // grouping folds several pipe-length rows of one unit into one, and the
                        // series test sits in HAVING on a grouped column.
                        s0 = "SELECT T_PipeLength_Nml.Outdr_Index, T_PipeLength_Nml.Series, D_Outdoor.Outdr_UName, ";
                        s0 = s0 + "M_Outdoor.OutDR_Name_F, M_Outdoor.OutDR_Name_G, M_Outdoor.OutDR_Name_X ";
                        s0 = s0 + "FROM (T_PipeLength_Nml ";
                        s0 = s0 + "LEFT JOIN D_Outdoor ON (T_PipeLength_Nml.Series = D_Outdoor.Series) ";
                        s0 = s0 + "AND (T_PipeLength_Nml.Outdr_Index = D_Outdoor.Outdr_Index)) ";
                        s0 = s0 + "LEFT JOIN M_Outdoor ON D_Outdoor.Outdr_Model = M_Outdoor.OutDR_Model ";
                        s0 = s0 + "GROUP BY T_PipeLength_Nml.Outdr_Index, T_PipeLength_Nml.Series, ";
                        s0 = s0 + "D_Outdoor.Outdr_UName, ";
                        s0 = s0 + "M_Outdoor.OutDR_Name_F, M_Outdoor.OutDR_Name_G, M_Outdoor.OutDR_Name_X ";
                        s0 = s0 + "HAVING T_PipeLength_Nml.Series = {0} ";
                        s0 = s0 + "ORDER BY T_PipeLength_Nml.Outdr_Index";
                        break;
                }
                // For case 10 the series slot is in WHERE, for case 11 it is in HAVING, and one
                // Format call fills both.
                s0 = string.Format(s0, StringAdd(ws_Series));

                executeSelectQuery(s0, ref dt0);
                Tbl_RtnDT = dt0.Copy();
                releaseDataTable(ref dt0);
            }
            catch (Exception er)
            {
                SubMessageOut(1, "get_HasBranchiKitOuter: " + er.Message.ToString());
            }

            return Tbl_RtnDT;
        }
        #endregion

        #region BranchiKit情報取得処理(Outdrインデックスを絞り込み後の追加抽出)
        /// <summary>
        /// BranchiKit情報取得処理で、絞り込んだOuterデータのインデックスから子テーブルを抽出。
        /// </summary>
        /// <param name="pi_Kind"></param>
        /// <param name="ws_Series"></param>
        /// <returns></returns>
        public DataTable get_Output_BranchiKit(int pi_Kind, string ws_Series)
        {
            DataTable Tbl_RtnDT = null;
            DataTable dt0 = null;
            string s0 = "";

            try
            {
                // Rows are returned ungrouped, so one ModelCD can appear several times for an
                // Outdr_Index. Kinds 0 and 1 share their Material_Kind filters with
                // get_HasBranchiKitOuter, whose Outdr_Index values these rows can be matched on.
                switch (pi_Kind)
                {
                    case 0:
                        s0 = "SELECT Outdr_Index, Series, ModelCD, Quantity ";
                        s0 = s0 + "FROM T_Option ";
                        s0 = s0 + "WHERE (Material_Kind = 6 Or Material_Kind = 7) And Series = {0}";
                        break;
                    case 1:
                        s0 = "SELECT Outdr_Index, Series, ModelCD, Quantity ";
                        s0 = s0 + "FROM T_Option ";
                        s0 = s0 + "WHERE Material_Kind = 8 And Series = {0}";
                        break;
                    case 2:
                        s0 = "SELECT Outdr_Index, Series, ModelCD, Quantity ";
                        s0 = s0 + "FROM T_Option ";
                        s0 = s0 + "WHERE Material_Kind = 5 And Series = {0}";
                        break;
                    case 3:
                        s0 = "SELECT Outdr_Index, Series, ModelCD, Quantity ";
                        s0 = s0 + "FROM T_Option ";
                        // Kind 3 merges material kinds 4, 9 and 10 and is the only case here with
                        // an ORDER BY.
                        s0 = s0 + "WHERE (Material_Kind = 4 Or Material_Kind = 9 Or Material_Kind = 10) ";
                        s0 = s0 + "And Series = {0} ";
                        s0 = s0 + "Order By Material_Kind, ModelCD";
                        break;
                    case 4:
                        s0 = "SELECT Outdr_Index, Series, ModelCD, Quantity ";
                        s0 = s0 + "FROM T_Option ";
                        s0 = s0 + "WHERE Material_Kind = 13 And Series = {0}";
                        break;
                    case 5:
                        s0 = "SELECT Outdr_Index, Series, ModelCD, Quantity ";
                        s0 = s0 + "FROM T_Option ";
                        s0 = s0 + "WHERE Material_Kind = 14 And Series = {0}";
                        break;
                    case 6:
                        s0 = "SELECT Outdr_Index, Series, ModelCD, Quantity ";
                        s0 = s0 + "FROM T_Option ";
                        s0 = s0 + "WHERE Material_Kind = 11 And Series = {0}";
                        break;
                }
                s0 = string.Format(s0, StringAdd(ws_Series));

                executeSelectQuery(s0, ref dt0);
                Tbl_RtnDT = dt0.Copy();
                releaseDataTable(ref dt0);
            }
            catch (Exception er)
            {
                SubMessageOut(1, "get_HasBranchiKitOuter: " + er.Message.ToString());
            }

            return Tbl_RtnDT;
        }
        #endregion

        #region 室内Option情報取得処理
        /// <summary>
        /// 室内Optionデータ取得処理。
        /// </summary>
        /// <param name="ws_Series"></param>
        /// <param name="ps_Outdr_Index"></param>
        /// <returns></returns>
        public DataTable get_Output_Option(string ws_Series, string ps_Outdr_Index)
        {
            DataTable Tbl_RtnDT = null;
            DataTable dt0 = null;
            string s0 = "";

            try
            {
                // For one outdoor unit, sums Quantity per indoor unit, kind, model and type; three
                // rows of one model and kind with quantities 1, 1 and 2 give one row with
                // Sum_Quantity 4.
                s0 = "SELECT T_Option.INDR_Index, T_Option.Material_Kind, T_Option.ModelCD, ";
                s0 = s0 + "Sum(T_Option.Quantity) AS Sum_Quantity, T_Option.Type, ";
                s0 = s0 + "D_Indoor.INDR_UName ";
                s0 = s0 + "FROM T_Option INNER JOIN D_Indoor ";
                // The INNER JOIN drops option rows whose indoor unit has no D_Indoor entry for the
                // same series.
                s0 = s0 + "ON (T_Option.INDR_Index = D_Indoor.INDR_Index) AND (T_Option.Series = D_Indoor.Series) ";
                s0 = s0 + "WHERE T_Option.Series = {0} AND T_Option.Outdr_Index ={1} ";
                s0 = s0 + "GROUP BY T_Option.INDR_Index, T_Option.Material_Kind, T_Option.ModelCD, T_Option.Type, ";
                s0 = s0 + "D_Indoor.INDR_UName ";
                // The kind test sits in HAVING and so applies after grouping; kinds 4, 9 and 10
                // are the same set as get_Output_BranchiKit kind 3.
                s0 = s0 + "HAVING ((T_Option.Material_Kind) = 4 Or (T_Option.Material_Kind) = 9 Or (T_Option.Material_Kind) = 10) ";
                s0 = s0 + "ORDER BY T_Option.INDR_Index, T_Option.Material_Kind, T_Option.ModelCD";
                // ps_Outdr_Index is inserted without StringAdd, so it must already be text the SQL
                // reads as a number.
                s0 = string.Format(s0, StringAdd(ws_Series), ps_Outdr_Index);

                executeSelectQuery(s0, ref dt0);
                Tbl_RtnDT = dt0.Copy();
                releaseDataTable(ref dt0);
            }
            catch (Exception er)
            {
                SubMessageOut(1, "get_Output_Option: " + er.Message.ToString());
            }

            return Tbl_RtnDT;
        }
        #endregion

        #region ヘッダー抽出
        /// <summary>
        /// ヘッダー抽出。
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public DataTable get_HeaderAllKinds(string ps_Series)
        {
            DataTable Tbl_RtnDT = null;
            DataTable dt0 = null;
            string s0 = "";

            try
            {
                // Brand 0 reads the _F model columns, 1 reads the _G columns and any other value
                // reads the _X columns; each is aliased ModelCD so the rows share one column name.
                int i_Brand = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
                switch (i_Brand)
                {
                    case 0:
                        s0 = "SELECT Hdr_Model_F As ModelCD FROM M_Header ";
                        // Rows whose Hdr_Model_F equals the literal "@@@" are excluded, whichever
                        // brand column is selected.
                        s0 = s0 + "Where Hdr_Model_F <> {0} ";
                        s0 = s0 + "And Series = {1} ";
                        s0 = s0 + "GROUP BY Hdr_Model_F ";
                        s0 = s0 + "ORDER BY Hdr_Model_F";
                        break;
                    case 1:
                        s0 = "SELECT Hdr_Model_G As ModelCD FROM M_Header ";
                        s0 = s0 + "Where Hdr_Model_F <> {0} ";
                        s0 = s0 + "And Series = {1} ";
                        s0 = s0 + "GROUP BY Hdr_Model_G ";
                        s0 = s0 + "ORDER BY Hdr_Model_G";
                        break;
                    default:
                        s0 = "SELECT Hdr_Model_X As ModelCD FROM M_Header ";
                        s0 = s0 + "Where Hdr_Model_F <> {0} ";
                        s0 = s0 + "And Series = {1} ";
                        s0 = s0 + "GROUP BY Hdr_Model_X ";
                        s0 = s0 + "ORDER BY Hdr_Model_X";
                        break;
                }
                // {0} gets the literal "@@@" through StringAdd and {1} gets the series.
                s0 = string.Format(s0, StringAdd("@@@"), StringAdd(ps_Series));

                executeSelectQuery(s0, ref dt0);
                Tbl_RtnDT = dt0.Copy();
                releaseDataTable(ref dt0);


                // The second pass reads the Hdr3_Model columns for the same brand, and its
                // exclusion test is always on Hdr3_Model_F.
                switch (i_Brand)
                {
                    case 0:
                        s0 = "SELECT Hdr3_Model_F As ModelCD FROM M_Header ";
                        s0 = s0 + "Where Hdr3_Model_F <> {0} ";
                        s0 = s0 + "And Series = {1} ";
                        s0 = s0 + "GROUP BY Hdr3_Model_F ";
                        s0 = s0 + "ORDER BY Hdr3_Model_F";
                        break;
                    case 1:
                        s0 = "SELECT Hdr3_Model_G As ModelCD FROM M_Header ";
                        s0 = s0 + "Where Hdr3_Model_F <> {0} ";
                        s0 = s0 + "And Series = {1} ";
                        s0 = s0 + "GROUP BY Hdr3_Model_G ";
                        s0 = s0 + "ORDER BY Hdr3_Model_G";
                        break;
                    default:
                        s0 = "SELECT Hdr3_Model_X As ModelCD FROM M_Header ";
                        s0 = s0 + "Where Hdr3_Model_F <> {0} ";
                        s0 = s0 + "And Series = {1} ";
                        s0 = s0 + "GROUP BY Hdr3_Model_X ";
                        s0 = s0 + "ORDER BY Hdr3_Model_X";
                        break;
                }
                s0 = string.Format(s0, StringAdd("@@@"), StringAdd(ps_Series));

                // A positive return is taken as having rows. Each non-empty ModelCD is appended to
                // the first result with no check against models already there, so a model present
                // in both columns appears twice. A null value becomes an empty string through
                // DBNull.ToString and is skipped.
                if (executeSelectQuery(s0, ref dt0) > 0)
                {
                    for (int i = 0; i < dt0.Rows.Count; i++)
                    {
                        if (dt0.Rows[i]["ModelCD"].ToString() != "")
                        {
                            DataRow dtr = Tbl_RtnDT.NewRow();
                            dtr["ModelCD"] = dt0.Rows[i]["ModelCD"];
                            Tbl_RtnDT.Rows.Add(dtr);
                        }
                    }
                }
                // Releases the second query's table; the first one was released right after its
                // copy.
                releaseDataTable(ref dt0);
            }
            catch (Exception er)
            {
                SubMessageOut(1, "get_BranchiKitKinds: " + er.Message.ToString());
            }

            return Tbl_RtnDT;
        }
        #endregion

        #region BranchBox型式仕様取得処理
        /// <summary>
        /// BranchBox型式仕様取得処理。
        /// </summary>
        public DataTable Get_BranchBoxSpec_Model(string ps_INDR_Name)
        {
            DataTable Tbl_RtnDT = null;
            DataTable dt0 = null;
            string s0 = "";

            try
            {
                // Uses the same brand-to-column mapping as get_HeaderAllKinds but matches by
                // equality, returning every M_Header column of each matching row.
                switch (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()))
                {
                    case 0:
                        s0 = " SELECT * FROM M_Header WHERE Hdr_Model_F = {0}";
                        break;
                    case 1:
                        s0 = " SELECT * FROM M_Header WHERE Hdr_Model_G = {0}";
                        break;
                    default:
                        s0 = " SELECT * FROM M_Header WHERE Hdr_Model_X = {0}";
                        break;
                }
                s0 = string.Format(s0, StringAdd(ps_INDR_Name));

                executeSelectQuery(s0, ref dt0);
                Tbl_RtnDT = dt0.Copy();
                releaseDataTable(ref dt0);
            }
            catch (Exception er)
            {
                SubMessageOut(1, "Get_BranchBoxSpec_Model: " + er.Message.ToString());
            }

            return Tbl_RtnDT;
        }
        #endregion

        #region 室外機データ抽出処理
        /// <summary>
        /// 指定シリーズの室外機データを抽出。
        /// </summary>
        /// <returns>室外機データ</returns>
        public DataTable get_T_Outdoor(string ps_Series)
        {
            DataTable rDT = null;
            DataTable Tbl_RtnDT = null;
            string s0 = "";

            try
            {
                // The INNER JOIN returns only outdoor units whose model exists in M_Outdoor.
                s0 = "SELECT T_Outdoor.*, M_Outdoor.EER, M_Outdoor.COP, M_Outdoor.MCA, M_Outdoor.MFA, ";
                s0 += "M_Outdoor.Dimention, M_Outdoor.Dimention_inch, M_Outdoor.Weight, M_Outdoor.Refrg_Fuct, ";
                s0 += "OutDR_Name_F, OutDR_Name_G, OutDR_Name_X, ";
                s0 += "M_Outdoor.PS As PS, M_Outdoor.Pict_FileName ";
                s0 += "FROM T_Outdoor INNER JOIN M_Outdoor ON T_Outdoor.Outdr_Model = M_Outdoor.OutDR_Model ";
                s0 += "Where T_Outdoor.Series = {0}";
                s0 = string.Format(s0, StringAdd(ps_Series));
                executeSelectQuery(s0, ref rDT);
                Tbl_RtnDT = rDT.Copy();
                releaseDataTable(ref rDT);

                // These three columns are added empty and exist only on the returned copy; nothing
                // in this method fills them.
                Tbl_RtnDT.Columns.Add("xPicture", typeof(System.Drawing.Image));
                Tbl_RtnDT.Columns.Add("Rated_CMCA", typeof(string));
                Tbl_RtnDT.Columns.Add("Rated_HMCA", typeof(string));
            }
            catch (Exception er)
            {
                SubMessageOut(1, "get_OutdoorData: " + er.Message.ToString());
            }

            return Tbl_RtnDT;
        }
        #endregion

        #region ヘルプファイル抽出
        /// <summary>
        /// ヘルプファイル抽出。
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="pi_dispNo"></param>
        /// <returns></returns>
        public string Get_HelpFile(string ps_Series, int pi_dispNo)
        {
            string s_Help = "";
            DataTable dt0 = null;
            string s0 = "";

            try
            {
                // Convert.ToInt32 throws on a non-numeric Language value, and the catch then
                // returns an empty string.
                int i_Lang = System.Convert.ToInt32(Utils._dtPrefernce.Rows[0]["Language"].ToString());

                s0 = "SELECT FileName FROM M_Help ";
                s0 = s0 + "WHERE Series = {0} And DispNo = {1} And LangKind = {2}";
                s0 = string.Format(s0, StringAdd(ps_Series), pi_dispNo, i_Lang);

                // Only the first matching row's FileName is used; an empty result means no M_Help
                // entry for this series, screen and language.
                if (executeSelectQuery(s0, ref dt0) > 0)
                {
                    s_Help = dt0.Rows[0]["FileName"].ToString();
                }
                releaseDataTable(ref dt0);
            }
            catch (Exception er)
            {
                SubMessageOut(1, "Get_HelpFile: " + er.Message.ToString());
                // Forces an empty result even when the exception came after s_Help was already
                // read.
                s_Help = "";
            }

            return s_Help;
        }
        #endregion

        #region T_DXFデータ抽出処理(Indr_Indexでグループ化して抽出)
        /// <summary>
        /// T_DXFデータ抽出処理(Indr_Indexでグループ化して抽出)
        /// </summary>
        /// <param name="pi_DXFKind">DXF種別</param>
        /// <returns>データ</returns>
        public DataTable get_T_DXFGroup(int pi_DXFKind)
        {
            DataTable rDT = null;
            DataTable Tbl_RtnDT = null;
            string s0 = "";

            try
            {
                // Returns each distinct Outdr_Index and Series pair of one DXF kind, the same pair
                // that get_T_DXF takes as arguments.
                s0 = "SELECT Outdr_Index, Series ";
                s0 += "FROM T_DXF ";
                s0 += "Where DXFKind = {0} ";
                s0 += "Group By Outdr_Index, Series Order By Outdr_Index, Series";
                s0 = string.Format(s0, pi_DXFKind);
                executeSelectQuery(s0, ref rDT);

                Tbl_RtnDT = rDT.Copy();
                releaseDataTable(ref rDT);
            }
            catch (Exception er)
            {
                SubMessageOut(1, "get_T_DXFGroup: " + er.Message.ToString());
            }

            return Tbl_RtnDT;
        }
        #endregion

        #region T_DXFデータ抽出処理
        /// <summary>
        /// T_DXFデータ抽出処理。
        /// </summary>
        /// <param name="ps_Outdr_Index">室外機インデックス</param>
        /// <param name="ps_Series">シリーズ</param>
        /// <param name="pi_DXFKind">DXF種別</param>
        /// <returns>データ</returns>
        public DataTable get_T_DXF(string ps_Outdr_Index, string ps_Series, int pi_DXFKind)
        {
            DataTable rDT = null;
            DataTable Tbl_RtnDT = null;
            string s0 = "";

            try
            {
                s0 = "SELECT * FROM T_DXF ";
                s0 += "Where Outdr_Index = {0} And Series = {1} And DXFKind = {2}";
                // Outdr_Index and DXFKind are inserted without StringAdd; only the series goes
                // through it.
                s0 = string.Format(s0, ps_Outdr_Index, StringAdd(ps_Series), pi_DXFKind);
                executeSelectQuery(s0, ref rDT);

                Tbl_RtnDT = rDT.Copy();
                releaseDataTable(ref rDT);
            }
            catch (Exception er)
            {
                SubMessageOut(1, "get_T_DXF: " + er.Message.ToString());
            }

            return Tbl_RtnDT;
        }
        #endregion

        #region M_Config情報取得処理
        /// <summary>
        /// M_Config情報取得処理。
        /// </summary>
        /// <param name="pi_Config_No"></param>
        /// <returns></returns>
        public string[] Get_DBConfig(int pi_Config_No)
        {
            DataTable dt0 = null;
            string s0 = "";
            // The three slots default to empty strings and are returned that way when no row
            // matches or the query fails.
            string[] strarry = { "", "", "" };

            try
            {
                s0 = "SELECT * FROM M_Config WHERE Config_No = {0}";
                s0 = string.Format(s0, pi_Config_No);

                // Only the first matching row's three values are read.
                if (executeSelectQuery(s0, ref dt0) > 0)
                {
                    strarry[0] = dt0.Rows[0]["Conf_Val1"].ToString();
                    strarry[1] = dt0.Rows[0]["Conf_Val2"].ToString();
                    strarry[2] = dt0.Rows[0]["Conf_Val3"].ToString();
                }
                releaseDataTable(ref dt0);
            }
            catch (Exception er)
            {
                SubMessageOut(1, "Get_DBConfig: " + er.Message.ToString());
            }

            return strarry;
        }
        #endregion

        #region 能力補正係数テーブルから、該当の係数を抽出
        /// <summary>
        /// 能力補正係数テーブルから、該当の係数を抽出。
        /// </summary>
        /// 
        /// <returns>true : OK</returns>
        public bool Get_CapacityCoefficient(string ps_TblName, int pi_OutDR_Type, string ps_Series, double pd_Pct, double pd_OutTmp, double pd_InTmp, out double pd_Capa)
        {
            // Returns true only when both percentage bounds and all four temperature corners for
            // each bound are found. pd_Capa then holds the combined coefficient; otherwise it
            // stays 0.
            bool flg = true;
            DataTable dt0 = null;
            string s0 = "";
            // The three arrays are indexed by corner, matching the four queries below: 0 is low
            // indoor/low outdoor, 1 high indoor/low outdoor, 2 low indoor/high outdoor and 3 high
            // indoor/high outdoor.
            double[] d_capa = new double[4];
            double[] ds_Indr_tmp = new double[4];
            double[] ds_Outdr_tmp = new double[4];
            // Holds the ABL_Pct bounds as the text read from the table, so the later queries can
            // insert them unchanged.
            string[] s_Pct = { "", "" };
            double[] ds_Capa = new double[2];

            // 割合の下限・上限
            int[] i_ConstR = new int[2];

            // 割合を切り捨て・切り上げで整数化
            i_ConstR[0] = System.Convert.ToInt32(Math.Floor(pd_Pct));
            // pd_Pct 72.4 gives 72 and 73; a whole value such as 80 gives 80 for both, and the two
            // lookups can then land on the same ABL_Pct row.
            i_ConstR[1] = System.Convert.ToInt32(Math.Ceiling(pd_Pct));

            // 前後の ABL_Pct を抽出
            pd_Capa = 0.00;
            // pd_Capa is set before the try, so the out parameter has a value on every return
            // path, including a caught exception.
            try
            {
                // Pass 0 takes the largest ABL_Pct at or below the floor and pass 1 the smallest
                // at or above the ceiling; the first row of each ordered result is the nearest
                // bound.
                for (int i = 0; i < 2; i++)
                {
                    s0 = "SELECT ABL_Pct From {0}";
                    switch (i)
                    {
                        case 0:
                            s0 += " WHERE ABL_Pct <= {1} And Series = {2} And OutDR_Type = {3} Order By ABL_Pct desc";
                            break;
                        case 1:
                            s0 += " WHERE ABL_Pct >= {1} And Series = {2} And OutDR_Type = {3} Order By ABL_Pct";
                            break;
                    }
                    // ps_TblName is inserted as the table name itself, so the same lookup runs
                    // against whichever coefficient table is named.
                    string s1 = string.Format(s0, ps_TblName, i_ConstR[i], StringAdd(ps_Series), pi_OutDR_Type);

                    int i_RowNos = executeSelectQuery(s1, ref dt0);
                    // When the exact OutDR_Type has no rows, the same query is repeated with
                    // OutDR_Type 0.
                    if (i_RowNos == 0)
                    {
                        s1 = string.Format(s0, ps_TblName, i_ConstR[i], StringAdd(ps_Series), 0);
                        i_RowNos = executeSelectQuery(s1, ref dt0);
                    }

                    if (i_RowNos > 0)
                    {
                        s_Pct[i] = dt0.Rows[0]["ABL_Pct"].ToString();
                    }
                    else
                    {
                        // A missing bound ends the search with flg false.
                        flg = false;
                        break;
                    }
                }

                for (int i0 = 0; i0 < 2; i0++)
                {
                    for (int i1 = 0; i1 < 4; i1++)
                    {
                        // For each percentage bound, four queries find the nearest table point in
                        // each quadrant around (pd_InTmp, pd_OutTmp) at that ABL_Pct.
                        s0 = " SELECT INDR_Dbt, OutDR_Wbt, Coeff FROM {0} Where ABL_Pct = {3} And OutDR_Type = {4} And Series = {5}";
                        switch (i1)
                        {
                            case 0:
                                s0 += " And INDR_Dbt <= {1} And OutDR_Wbt <= {2} Order By INDR_Dbt desc, OutDR_Wbt desc";
                                break;
                            case 1:
                                s0 += " And INDR_Dbt >= {1} And OutDR_Wbt <= {2} Order By INDR_Dbt, OutDR_Wbt desc";
                                break;
                            case 2:
                                s0 += " And INDR_Dbt <= {1} And OutDR_Wbt >= {2} Order By INDR_Dbt desc, OutDR_Wbt";
                                break;
                            case 3:
                                s0 += " And INDR_Dbt >= {1} And OutDR_Wbt >= {2} Order By INDR_Dbt, OutDR_Wbt";
                                break;
                        }
                        // Both temperatures pass through Utils.ConvertDecimalSeparator before
                        // formatting, and s_Pct[i0] is placed as the text read earlier.
                        string s1 = string.Format(s0, ps_TblName, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), s_Pct[i0], pi_OutDR_Type, StringAdd(ps_Series));

                        int i_RowNos = executeSelectQuery(s1, ref dt0);
                        if(i_RowNos == 0)   // とりあえずエラー防止
                        {
                            s1 = string.Format(s0, ps_TblName, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), s_Pct[i0], 0, StringAdd(ps_Series));
                            i_RowNos = executeSelectQuery(s1, ref dt0);
                        }

                        // Only the first, nearest row of each quadrant query is used.
                        if (i_RowNos > 0)
                        {
                            ds_Indr_tmp[i1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt0.Rows[0]["INDR_Dbt"].ToString());
                            ds_Outdr_tmp[i1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt0.Rows[0]["OutDR_Wbt"].ToString());
                            d_capa[i1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt0.Rows[0]["Coeff"].ToString());
                        }
                        else
                        {
                            // This break leaves only the corner loop; the outer loop still runs
                            // for the next bound, but flg stays false, so neither step below
                            // computes a result.
                            flg = false;
                            break;
                        }
                    }
                    releaseDataTable(ref dt0);

                    if (flg == true)
                    {
                        // 室内温度・室外温度で補間
                        double d_inDr = ClsSTC_GLB.STC_GLB.LineApproximation(ds_Indr_tmp[0], ds_Indr_tmp[1], d_capa[0], d_capa[1], pd_InTmp);
                        // d_inDr combines corners 0 and 1 (low outdoor) across indoor temperature;
                        // this line combines corners 2 and 3 with the indoor bounds taken from
                        // corners 0 and 1.
                        double d_outDr = ClsSTC_GLB.STC_GLB.LineApproximation(ds_Indr_tmp[0], ds_Indr_tmp[1], d_capa[2], d_capa[3], pd_InTmp);

                        // The two values are then combined across outdoor temperature between the
                        // outdoor bounds of corners 0 and 2, giving one coefficient per ABL_Pct
                        // bound.
                        ds_Capa[i0] = ClsSTC_GLB.STC_GLB.LineApproximation(ds_Outdr_tmp[0], ds_Outdr_tmp[2], d_inDr, d_outDr, pd_OutTmp);
                    }
                }

                // Runs only when every bound and corner lookup succeeded.
                if (flg == true)
                {
                    // Final step across the percentage: bounds 70 and 80 with per-bound
                    // coefficients 0.90 and 1.00 and pd_Pct 72.4 pass (70, 80, 0.90, 1.00, 72.4)
                    // to LineApproximation.
                    pd_Capa = ClsSTC_GLB.STC_GLB.LineApproximation(ClsSTC_GLB.STC_GLB.Cnvrt_Double(s_Pct[0]), ClsSTC_GLB.STC_GLB.Cnvrt_Double(s_Pct[1]),
                        ds_Capa[0], ds_Capa[1], pd_Pct);
                }
            }
            catch (Exception er)
            {
                SubMessageOut(1, "Get_CapacityCoefficient: " + er.Message.ToString());
                flg = false;
            }

            return flg;
        }
        #endregion

        #region 指定シリーズの選択しているメインリモコンタイプを抽出処理
        /// <summary>
        /// 指定シリーズの選択しているメインリモコンタイプを抽出処理。
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public int get_DafaultRCType(string ps_Series, int pi_IndrType)
        {
            int i_RetVal = 0;
            DataTable dt0 = null;
            string s0 = "";

            try
            {
                // Reads only rows flagged Default = 1, and only the first of them is used; 0 is
                // returned when none match.
                s0 = " SELECT RC_Type FROM M_RCTypeCntrl WHERE Series = {0} And INDR_Type = {1} AND Default = 1";
                s0 = string.Format(s0, StringAdd(ps_Series), pi_IndrType);
                if (executeSelectQuery(s0, ref dt0) > 0)
                {
                    i_RetVal = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt0.Rows[0]["RC_Type"].ToString());
                }
                releaseDataTable(ref dt0);
            }
            catch (Exception er)
            {
                SubMessageOut(1, "get_DafaultRCType: " + er.Message.ToString());
            }


            return i_RetVal;
        }
        #endregion

        #region M_Outdoor_HCCapa_J に対象機種があるか
        public bool IsExist_Outdoor_HCCapa_J(string ps_Series, string ps_Outdr_Type)
        {
            bool b_RetVal = false;
            DataTable dt0 = null;
            string s0 = "";

            // Any series other than J returns true without querying; only J is checked against
            // M_Outdoor_HCCapa_J.
            if (ps_Series != enm_Series.J.ToString()) { return true; }

            try
            {
                // True when at least one selectable outdoor model of this series and type has an
                // M_Outdoor_HCCapa_J entry; ps_Outdr_Type is inserted without StringAdd.
                s0 = " SELECT M_Outdoor_HCCapa_J.OutDR_Model FROM M_Outdr_Select INNER JOIN M_Outdoor_HCCapa_J ON M_Outdr_Select.OutDR_Model = M_Outdoor_HCCapa_J.OutDR_Model WHERE M_Outdr_Select.Series = {0} AND M_Outdr_Select.Outdr_Type = {1} GROUP BY M_Outdoor_HCCapa_J.OutDR_Model";
                s0 = string.Format(s0, StringAdd(ps_Series), ps_Outdr_Type);
                if (executeSelectQuery(s0, ref dt0) > 0)
                {
                    b_RetVal = true;
                }
                releaseDataTable(ref dt0);
            }
            catch (Exception er)
            {
                SubMessageOut(1, "IsExist_Outdoor_HCCapa_J: " + er.Message.ToString());
            }


            return b_RetVal;
        }
        #endregion

        #region M_Outdoor_TCCapa_J に対象機種があるか
        public bool IsExist_Outdoor_TCCapa_J(string ps_Series, string ps_Outdr_Type)
        {
            bool b_RetVal = false;
            DataTable dt0 = null;
            string s0 = "";

            // Same rule as IsExist_Outdoor_HCCapa_J, checked against M_Outdoor_TCCapa_J.
            if (ps_Series != enm_Series.J.ToString()) { return true; }

            try
            {
                s0 = " SELECT M_Outdoor_TCCapa_J.OutDR_Model FROM M_Outdr_Select INNER JOIN M_Outdoor_TCCapa_J ON M_Outdr_Select.OutDR_Model = M_Outdoor_TCCapa_J.OutDR_Model WHERE M_Outdr_Select.Series = {0} AND M_Outdr_Select.Outdr_Type = {1} GROUP BY M_Outdoor_TCCapa_J.OutDR_Model";
                s0 = string.Format(s0, StringAdd(ps_Series), ps_Outdr_Type);
                if (executeSelectQuery(s0, ref dt0) > 0)
                {
                    b_RetVal = true;
                }
                releaseDataTable(ref dt0);
            }
            catch (Exception er)
            {
                SubMessageOut(1, "IsExist_Outdoor_TCCapa_J: " + er.Message.ToString());
            }


            return b_RetVal;
        }
        #endregion

        #region オプション名称取得処理
        /// <summary>
        /// オプション名称取得処理。
        /// </summary>
        /// <returns></returns>
        public DataTable get_OptionLanguage(int pi_frm, int pi_to)
        {
            DataTable Tbl_RtnDT = null;
            DataTable dt0 = null;
            string s0 = "";

            try
            {
                // Reads option names from the language map for DispNo 11, Kind 1 and GroupNO 1, in
                // xIndex order.
                s0 = "SELECT M_Language_Map.xIndex, M_Language.Message ";
                s0 = s0 + "FROM M_Language INNER JOIN M_Language_Map ";
                s0 = s0 + "ON M_Language.Msg_No = M_Language_Map.Msg_No ";
                s0 = s0 + "WHERE M_Language_Map.DispNo = 11 ";
                s0 = s0 + "AND M_Language_Map.Kind = 1 ";
                s0 = s0 + "AND M_Language_Map.GroupNO = 1 ";
                // Both bounds are exclusive: with 10 and 20, rows whose xIndex is 10 or 20 are
                // left out.
                s0 = s0 + "AND M_Language_Map.xIndex > {0} And M_Language_Map.xIndex < {1} ";
                s0 = s0 + "ORDER BY M_Language_Map.xIndex";

                // Both integers are inserted bare into the two slots.
                s0 = string.Format(s0, pi_frm, pi_to);

                executeSelectQuery(s0, ref dt0);
                Tbl_RtnDT = dt0.Copy();
                releaseDataTable(ref dt0);
            }
            catch (Exception er)
            {
                SubMessageOut(1, "get_OptionLanguage: " + er.Message.ToString());
            }

            return Tbl_RtnDT;
        }
        #endregion

        #region Outdrごとの接続されている室内機台数取得処理
        /// <summary>
        /// Outdrごとの接続されている室内機台数取得処理。
        /// </summary>
        /// <returns></returns>
        public DataTable get_ConnectIndoorNos(string ps_Series)
        {
            DataTable Tbl_RtnDT = null;
            DataTable dt0 = null;
            string s0 = "";

            try
            {
                // Counts indoor units per outdoor unit, skipping outdoor units with Outdr_Status
                // 2; the INNER JOIN drops outdoor units that have no indoor units, and DoFlg is a
                // constant 0 on each row.
                s0 = "SELECT D_Outdoor.Outdr_Index, Count(D_Indoor.INDR_Index) AS INDR_IndexNos, 0 AS DoFlg ";
                s0 = s0 + "FROM D_Indoor INNER JOIN D_Outdoor ";
                s0 = s0 + "ON (D_Indoor.Series = D_Outdoor.Series) AND (D_Indoor.Outdr_Index = D_Outdoor.Outdr_Index) ";
                s0 = s0 + "WHERE D_Outdoor.Series = {0} AND D_Outdoor.Outdr_Status <> 2 ";
                s0 = s0 + "GROUP BY D_Outdoor.Outdr_Index";
                s0 = string.Format(s0, StringAdd(ps_Series));

                executeSelectQuery(s0, ref dt0);
                Tbl_RtnDT = dt0.Copy();
                releaseDataTable(ref dt0);
            }
            catch (Exception er)
            {
                SubMessageOut(1, "get_ConnectIndoorNos: " + er.Message.ToString());
            }

            return Tbl_RtnDT;
        }
        #endregion

        #region デフォルト環境設定読込み(xIndex = 1)
        /// <summary>
        /// デフォルト環境設定読込み(xIndex = 1)
        /// </summary>
        /// <returns></returns>
        public DataTable Get_Default_Preference()
        {
            DataTable Tbl_RtnDT = null;
            DataTable dt0 = null;
            string s0 = "";

            try
            {
                // Reads only the M_Default_Preference row whose xIndex is 1.
                s0 = "SELECT * FROM M_Default_Preference WHERE xIndex = 1";

                executeSelectQuery(s0, ref dt0);
                Tbl_RtnDT = dt0.Copy();
                releaseDataTable(ref dt0);
            }
            catch (Exception er)
            {
                SubMessageOut(1, "Get_Default_Preference: " + er.Message.ToString());
            }

            return Tbl_RtnDT;
        }
        #endregion

        #region デフォルト室内機設定読込み
        /// <summary>
        /// デフォルト室内機設定読込み
        /// </summary>
        /// <returns></returns>
        public DataTable Get_Default_Indoor(string ps_Series)
        {
            DataTable Tbl_RtnDT = null;
            DataTable dt0 = null;
            string s0 = "";

            try
            {
                // An empty series returns every row of M_Default_Indoor; any other value filters
                // the rows by that series.
                if (ps_Series == "")
                {
                    s0 = "SELECT * FROM M_Default_Indoor";
                }
                else
                {
                    s0 = "SELECT * FROM M_Default_Indoor WHERE Series = {0}";
                    s0 = string.Format(s0, StringAdd(ps_Series));
                }

                executeSelectQuery(s0, ref dt0);
                Tbl_RtnDT = dt0.Copy();
                releaseDataTable(ref dt0);
            }
            catch (Exception er)
            {
                SubMessageOut(1, "Get_Default_Indoor: " + er.Message.ToString());
            }

            return Tbl_RtnDT;
        }
        #endregion
    }
}
