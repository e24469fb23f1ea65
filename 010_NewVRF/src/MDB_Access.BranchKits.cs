/*
 * Runs SELECT queries against the program's database for indoor options, materials, branch kits,
 * headers, outdoor units, DXF rows, help files, configuration values and capacity coefficients.
 * Each method builds its SQL with string.Format and passes it to executeSelectQuery, which fills a
 * working DataTable by ref and returns its row count. Most methods copy that table, release the
 * working one and return the copy. On an exception they report through SubMessageOut and return
 * null, an empty string, zero or false. Several choices depend on row 0 of Utils._dtPrefernce,
 * whose Brand, Piping and Language values pick model columns, piping diameter parsing and help
 * lookups. Get_CapacityCoefficient does the most work: it brackets a percentage and two
 * temperatures with table rows and combines their coefficients through STC_GLB.LineApproximation.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using NewVRF.Modure;
using ClosedXML.Excel;
using NewVRF.ClsSTC_GLB;

namespace NewVRF
{
    public partial class MDB_Access
    {
        /// <summary>
        /// Returns every Q_IndrOption row paired with its Q_OptionCtrl entry. A row is kept only
        /// when INDR_Model, Optn_Kind and Series all match, so an option with no control entry is
        /// dropped by the inner join. No series filter is applied, so all series come back
        /// together.
        /// </summary>
        public DataTable get_ValidIndoorOption()
        {
            DataTable returnDataTable = null;
            DataTable dtSelect        = null;
            string strSQL = "";
            try
            {
                strSQL = "SELECT Q_IndrOption.Outdr_Index, Q_IndrOption.INDR_Index, Q_IndrOption.Series, Q_IndrOption.Optn_Kind, Q_IndrOption.Nos, Q_OptionCtrl.Optn_ID, Q_OptionCtrl.OPnName_F, Q_OptionCtrl.OPnName_G, Q_OptionCtrl.OPnName_X "
                            + "FROM Q_IndrOption INNER JOIN Q_OptionCtrl ON (Q_IndrOption.INDR_Model = Q_OptionCtrl.INDR_Model) AND (Q_IndrOption.Optn_Kind = Q_OptionCtrl.Optn_Kind) AND (Q_IndrOption.Series = Q_OptionCtrl.Series)";
                // executeSelectQuery fills dtSelect by ref. The copy taken next is what the caller
                // receives, so releasing dtSelect afterwards leaves the returned rows untouched.
                executeSelectQuery(strSQL, ref dtSelect);
                returnDataTable = dtSelect.Copy();
                releaseDataTable(ref dtSelect);
            }
            catch (Exception ex)
            {
                // A failure in the query or the copy leaves returnDataTable null, so callers get
                // null rather than an empty table and must check for it.
                SubMessageOut(1, "get_ValidIndoorOption: " + ex.Message.ToString());
            }
            return returnDataTable;
        }

        /// <summary>
        /// Uses the same three-column join as get_ValidIndoorOption, but reads Q_IndrOption_Ave and
        /// keeps only rows of the given series.
        /// </summary>
        public DataTable get_ValidIndoorOption_Report(string ps_Series)
        {
            DataTable returnDataTable = null;
            DataTable dtSelect        = null;
            string strSQL = "";
            try
            {
                strSQL = "SELECT Q_IndrOption_Ave.Outdr_Index, Q_IndrOption_Ave.INDR_Index, Q_IndrOption_Ave.Series, Q_IndrOption_Ave.Optn_Kind, Q_IndrOption_Ave.Nos, Q_OptionCtrl.Optn_ID, Q_OptionCtrl.OPnName_F, Q_OptionCtrl.OPnName_G, Q_OptionCtrl.OPnName_X "
                            + "FROM Q_IndrOption_Ave INNER JOIN Q_OptionCtrl ON (Q_IndrOption_Ave.INDR_Model = Q_OptionCtrl.INDR_Model) AND (Q_IndrOption_Ave.Optn_Kind = Q_OptionCtrl.Optn_Kind) AND (Q_IndrOption_Ave.Series = Q_OptionCtrl.Series)"
                            + " Where Q_IndrOption_Ave.Series = {0}";
                // The series is text, so it goes through StringAdd before it fills the single {0}
                // slot in the WHERE clause.
                strSQL = string.Format(strSQL,StringAdd(ps_Series));
                executeSelectQuery(strSQL, ref dtSelect);
                returnDataTable = dtSelect.Copy();
                releaseDataTable(ref dtSelect);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_ValidIndoorOption_Report: " + ex.Message.ToString());
            }
            return returnDataTable;
        }

        /// <summary>
        /// Totals Quantity from T_MaterialDetail for one series, giving one row per distinct
        /// combination of Material_Kind, UnitCD, ModelCD, TypeNo and SortSingle. For example, two
        /// rows sharing all five values with quantities 2 and 3 come back as one row with
        /// Sum_Quantity 5.
        /// </summary>
        public DataTable get_SumMaterialDetail(string ps_Series)
        {
            DataTable returnDataTable = null;
            DataTable dtSelect        = null;
            string strSQL = "";
            try
            {
                strSQL = "SELECT Material_Kind, UnitCD, ModelCD, Sum(Quantity) AS Sum_Quantity, TypeNo, SortSingle FROM T_MaterialDetail"
                            + " Where Series = {0} GROUP BY Material_Kind, UnitCD, ModelCD, TypeNo, SortSingle";

                strSQL = string.Format(strSQL,StringAdd(ps_Series));
                executeSelectQuery(strSQL, ref dtSelect);
                returnDataTable = dtSelect.Copy();
                releaseDataTable(ref dtSelect);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_SumMaterialDetail: " + ex.Message.ToString());
            }
            return returnDataTable;
        }

        /// <summary>
        /// Returns every T_MaterialList row with its kind's master display order added as M_Order.
        /// The inner join drops list rows whose Material_Kind has no M_MaterialList entry.
        /// </summary>
        public DataTable get_Report_MaterialList()
        {
            DataTable returnDataTable = null;
            DataTable dtSelect        = null;
            string strSQL = "";
            try
            {
                // Rows are sorted first by the master kind order, then by the row's own DispOrder,
                // then by ModelCD, so each kind's entries stay together.
                strSQL = "SELECT T_MaterialList.*, M_MaterialList.DispOrder As M_Order "
                            + "FROM T_MaterialList INNER JOIN M_MaterialList ON T_MaterialList.Material_Kind = M_MaterialList.Material_Kind "
                            + "ORDER BY M_MaterialList.DispOrder, T_MaterialList.DispOrder, T_MaterialList.ModelCD";
                executeSelectQuery(strSQL, ref dtSelect);

                returnDataTable = dtSelect.Copy();
                releaseDataTable(ref dtSelect);
                // AddxQrtyinMarerialList runs on the copy after the working table is released. If
                // it throws, the catch still returns the copy in whatever state it has reached.
                AddxQrtyinMarerialList(returnDataTable);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_Report_MaterialList: " + ex.Message.ToString());
            }
            return returnDataTable;
        }

        /// <summary>
        /// Lists T_Option rows with Material_Kind above 2, together with the master DispOrder. The
        /// LEFT JOIN keeps option rows whose kind has no M_MaterialList entry and leaves their
        /// DispOrder null.
        /// </summary>
        public DataTable get_Report_Option1()
        {
            DataTable returnDataTable = null;
            DataTable dtSelect        = null;
            string strSQL = "";
            try
            {
                strSQL = "SELECT T_Option.*, M_MaterialList.DispOrder FROM T_Option LEFT JOIN M_MaterialList ON T_Option.Material_Kind = M_MaterialList.Material_Kind WHERE T_Option.Material_Kind > 2";
                executeSelectQuery(strSQL, ref dtSelect);

                returnDataTable = dtSelect.Copy();
                releaseDataTable(ref dtSelect);
                // The option rows get the same post-processing as the material list, applied to
                // the returned copy.
                AddxQrtyinMarerialList(returnDataTable);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_Report_Option1: " + ex.Message.ToString());
            }
            return returnDataTable;
        }




        /// <summary>
        /// get_BranchiKitKinds
        /// BranchiKit系品番取得
        /// </summary>
        /// <param name="pi_Kind">
        ///   0:select BranchiKit    model
        ///   1:select BranchReducer model
        ///   2:select Piping        model
        ///   3:select Header        model
        ///   6:select Distributor   model
        /// </param>
        /// <param name="ws_Series">
        ///   ・受渡し Series:J or R2_R3
        /// <returns>
        public DataTable get_BranchiKitKinds(int pi_Kind, string ws_Series)
        {
            DataTable returnDataTable = null;
            DataTable dtSelect        = null;
            string strSQL = "";

            // The UnitConversion instance is used only in the piping case, and only when the
            // Piping preference is nonzero.
            NewVRF.Modure.UnitConversion clsUnitConversion;
            clsUnitConversion = new NewVRF.Modure.UnitConversion();
            try
            {
                // Each case selects distinct ModelCD values from T_Option for one set of
                // Material_Kind values within the series. Cases 2 and 6 also return Material_Kind.
                // GROUP BY makes each model appear once.
                switch (pi_Kind)
                {
                    case 0:
                        strSQL = "SELECT ModelCD FROM T_Option WHERE (Material_Kind = 6 Or Material_Kind = 7) And Series = {0} GROUP BY ModelCD ORDER by ModelCD";
                        break;
                    case 1:
                        strSQL = "SELECT ModelCD FROM T_Option WHERE Material_Kind = 8 And Series = {0} GROUP BY ModelCD ORDER BY ModelCD";
                        break;
                    case 2:
                        strSQL = "SELECT Material_Kind, ModelCD FROM T_Option WHERE Material_Kind = 5 And Series = {0} GROUP BY Material_Kind, T_Option.ModelCD Order BY Material_Kind, T_Option.ModelCD";
                        
                        break;
                    case 3://Header
                        strSQL = "SELECT ModelCD FROM T_Option WHERE Material_Kind = 13 And Series = {0} GROUP BY T_Option.ModelCD Order BY T_Option.ModelCD";
                                                
                        break;
                    case 6://Distributor
                        strSQL = "SELECT Material_Kind, ModelCD FROM T_Option WHERE Material_Kind = 11 And Series = {0} GROUP BY Material_Kind, T_Option.ModelCD Order BY Material_Kind, T_Option.ModelCD";
                        break;
                }
                // Every case uses the same single {0} slot, so the series is formatted in once,
                // after the switch.
                strSQL = string.Format(strSQL,StringAdd(ws_Series));
                executeSelectQuery(strSQL, ref dtSelect);
                returnDataTable = dtSelect.Copy();
                releaseDataTable(ref dtSelect);

                // Only the piping case gets the extra columns. xModelCD repeats ModelCD, and
                // xPpDia holds a numeric diameter for each row.
                if (pi_Kind == 2)
                {
                    double ldc_Dia = 0;
                    returnDataTable.Columns.Add("xModelCD", typeof(string)); //追加
                    returnDataTable.Columns.Add("xPpDia", typeof(double)); //追加
                    for (int i=0; i < returnDataTable.Rows.Count; i++)
                    {
                            returnDataTable.Rows[i]["xModelCD"] = returnDataTable.Rows[i]["ModelCD"];

                        if (returnDataTable.Rows[i]["Material_Kind"].ToString() == "5")
                        {
                            // A nonzero Piping value in preference row 0 sends ModelCD through
                            // UnitConversion.fraction2decimal. Otherwise ModelCD must parse as a
                            // plain number.
                            if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) != 0)
                            {
                                returnDataTable.Rows[i]["xPpDia"] = clsUnitConversion.fraction2decimal(returnDataTable.Rows[i]["ModelCD"].ToString()); //追加
                            }
                            else if (double.TryParse(returnDataTable.Rows[i]["ModelCD"].ToString(), out ldc_Dia))
                            {
                                // This line is reached only when TryParse succeeds under the
                                // current culture. For example, ModelCD "12.7" with Piping 0
                                // stores 12.7. A code that fails to parse leaves xPpDia as DBNull
                                // for that row.
                                returnDataTable.Rows[i]["xPpDia"] = ldc_Dia; //追加
                            }
                        }
                        else
                        {
                            // Rows of any other Material_Kind get the fixed value 100000 in
                            // xPpDia.
                            returnDataTable.Rows[i]["xPpDia"] = 100000d; //追加
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // If the failure happens after the copy, the returned table may lack the added
                // columns or hold only partly filled xPpDia values.
                SubMessageOut(1, "get_BranchiKitKinds: " + ex.Message.ToString());
            }
            return returnDataTable;
        }

        /// <summary>
        /// get_BranchiKitKinds
        /// BranchiKit系品番取得
        /// </summary>
        /// <param name="pi_Kind">
        ///   3:select Connector     model
        ///   4:select Caution       model
        ///   5:select Header        model
        /// </param>
        /// <param name="ws_Series">
        ///   ・受渡し Series:J or R2_R3
        /// <param name="pi_OutIndex">
        ///   ・受渡し 室外機Ｌｉｓｔ表示番号
        /// <returns>
        public DataTable get_BranchiKitKinds(int pi_Kind, string ws_Series, string ps_Outdr_Index)
        {
            // This overload has no try block, so failures in the query or the copy propagate to
            // the caller instead of being reported through SubMessageOut.
            DataTable dtSelect        = null;
            string strSQL = "";

            // Each case returns whole T_Option rows for one outdoor unit: kinds 9 and 10 for case
            // 3, kind 4 for case 4, and kinds 3, 6, 7, 8, 12, 13 and 14 for case 5.
            switch (pi_Kind)
            {
                case 3:
                    strSQL = "SELECT * FROM T_Option WHERE Series = {0} AND Outdr_Index = {1} AND Material_Kind IN (9, 10)";
                    break;
                case 4:
                    strSQL = "SELECT * FROM T_Option WHERE Series = {0} AND Outdr_Index = {1} AND Material_Kind = 4";
                    break;
                case 5:
                    strSQL = "SELECT * FROM T_Option WHERE Series = {0} AND Outdr_Index = {1} AND Material_Kind IN (3, 6, 7, 8, 12, 13, 14)";
                    break;
            }

            // Only the series passes through StringAdd. ps_Outdr_Index is inserted exactly as
            // given, so it lands in the SQL unquoted.
            strSQL = string.Format(strSQL, StringAdd(ws_Series), ps_Outdr_Index);
            executeSelectQuery(strSQL, ref dtSelect);
            DataTable returnDataTable = dtSelect.Copy();
            releaseDataTable(ref dtSelect);

            return returnDataTable;
        }

        /// <summary>
        /// get_HasBranchiKitOuter
        /// BranchiKitValveのある、表示オーダを抜く
        /// </summary>
        /// <param name="pi_Kind">
        ///   0:select BranchiKit    model
        ///   1:select BranchReducer model
        ///   10:Series
        ///   11:Distributionロケーション
        /// </param>
        /// <param name="ws_Series">
        ///   ・受渡し Series:J or R2_R3
        /// <returns>
        public DataTable get_HasBranchiKitOuter(int pi_Kind, string ws_Series)
        {
            // Cases 0 and 1 list each Series and Outdr_Index pair that has matching T_Option rows.
            // Cases 10 and 11 instead list outdoor units with their names in the three name
            // columns.
            DataTable returnDataTable = null;
            DataTable dtSelect        = null;
            string strSQL = "";
            try
            {
                switch (pi_Kind)
                {
                    case 0:
                        strSQL = "SELECT Series, Outdr_Index FROM T_Option WHERE (Material_Kind = 6 Or Material_Kind = 7) And Series = {0} GROUP BY Series, Outdr_Index ORDER BY Series, Outdr_Index";
                        break;
                    case 1:
                        strSQL = "SELECT Series, Outdr_Index FROM T_Option WHERE Material_Kind = 8 And Series = {0} GROUP BY Series, Outdr_Index ORDER BY Series, Outdr_Index";
                        break;
                    case 10:
                        // Case 10 lists the series' outdoor units from D_Outdoor and skips those
                        // with Outdr_Status 2. The LEFT JOIN keeps units whose model has no
                        // M_Outdoor row, with null name columns.
                        strSQL = "SELECT D_Outdoor.Outdr_Index, D_Outdoor.Series, D_Outdoor.Outdr_UName, M_Outdoor.OutDR_Name_F, M_Outdoor.OutDR_Name_G, M_Outdoor.OutDR_Name_X "
                                    + "FROM D_Outdoor LEFT JOIN M_Outdoor ON D_Outdoor.Outdr_Model = M_Outdoor.OutDR_Model Where D_Outdoor.Series = {0} And D_Outdoor.Outdr_Status <> 2 Order By D_Outdoor.Series, D_Outdoor.Outdr_Index";
                        break;
                    case 11:
                        // Case 11 starts from T_PipeLength_Nml, so only outdoor indexes that have
                        // pipe-length rows appear. GROUP BY collapses them to one row per index
                        // and names, and the series filter is applied in HAVING after grouping.
                        strSQL = "SELECT T_PipeLength_Nml.Outdr_Index, T_PipeLength_Nml.Series, D_Outdoor.Outdr_UName, M_Outdoor.OutDR_Name_F, M_Outdoor.OutDR_Name_G, M_Outdoor.OutDR_Name_X "
                                    + "FROM (T_PipeLength_Nml LEFT JOIN D_Outdoor ON (T_PipeLength_Nml.Series = D_Outdoor.Series) AND (T_PipeLength_Nml.Outdr_Index = D_Outdoor.Outdr_Index)) "
                                    + "LEFT JOIN M_Outdoor ON D_Outdoor.Outdr_Model = M_Outdoor.OutDR_Model "
                                    + "GROUP BY T_PipeLength_Nml.Outdr_Index, T_PipeLength_Nml.Series, D_Outdoor.Outdr_UName, M_Outdoor.OutDR_Name_F, M_Outdoor.OutDR_Name_G, M_Outdoor.OutDR_Name_X "
                                    + "HAVING (((T_PipeLength_Nml.Series)= {0})) ORDER BY T_PipeLength_Nml.Outdr_Index";
                        break;
				}
                // Each case has one {0} slot for the series.
                strSQL = string.Format(strSQL,StringAdd(ws_Series));
                executeSelectQuery(strSQL, ref dtSelect);
                returnDataTable = dtSelect.Copy();
                releaseDataTable(ref dtSelect);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_HasBranchiKitOuter: " + ex.Message.ToString());
            }
            return returnDataTable;
        }

        /// <summary>
        /// get_Output_BranchiKit
        /// </summary>
        /// <param name="pi_Kind">
        ///   0:select BranchiKit    model
        ///   1:select BranchReducer model
        /// </param>
        /// <param name="ws_Series">
        ///   ・受渡し Series:J or R2_R3
        /// <returns>
        public DataTable get_Output_BranchiKit(int pi_Kind, string ws_Series)
        {
            // Returns T_Option rows (index, series, model and quantity) for one Material_Kind
            // group, without grouping or summing. A model is therefore repeated for each row that
            // holds it.
            DataTable returnDataTable = null;
            DataTable dtSelect        = null;
            string strSQL = "";
            try
            {
                switch (pi_Kind)
                {
                    case 0:
                        strSQL = "SELECT Outdr_Index, Series, ModelCD, Quantity FROM T_Option WHERE (Material_Kind = 6 Or Material_Kind = 7) And Series = {0}";
                        break;
                    case 1:
                        strSQL = "SELECT Outdr_Index, Series, ModelCD, Quantity FROM T_Option WHERE Material_Kind = 8 And Series = {0}";
                        break;
                    case 2:
                        strSQL = "SELECT Outdr_Index, Series, ModelCD, Quantity FROM T_Option WHERE Material_Kind = 5 And Series = {0}";
                        break;
                    case 3:
                        // Only case 3 sets an order, by Material_Kind and then ModelCD. The other
                        // cases return rows in whatever order the database yields.
                        strSQL = "SELECT Outdr_Index, Series, ModelCD, Quantity FROM T_Option WHERE (Material_Kind = 4 Or Material_Kind = 9 Or Material_Kind = 10) And Series = {0} Order By Material_Kind, ModelCD";
                        break;
                    case 4:
                        strSQL = "SELECT Outdr_Index, Series, ModelCD, Quantity FROM T_Option WHERE Material_Kind = 13 And Series = {0}";
                        break;
                    case 5:
                        strSQL = "SELECT Outdr_Index, Series, ModelCD, Quantity FROM T_Option WHERE Material_Kind = 14 And Series = {0}";
                        break;
                    case 6:
                        strSQL = "SELECT Outdr_Index, Series, ModelCD, Quantity FROM T_Option WHERE Material_Kind = 11 And Series = {0}";
                        break;

				}
                strSQL = string.Format(strSQL,StringAdd(ws_Series));
                executeSelectQuery(strSQL, ref dtSelect);
                returnDataTable = dtSelect.Copy();
                releaseDataTable(ref dtSelect);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_HasBranchiKitOuter: " + ex.Message.ToString());
            }
            return returnDataTable;
        }

        /// <summary>
        /// get_Output_Option
        /// </summary>
        /// <param name="ws_Series">
        ///   ・受渡し Series:J or R2_R3
        /// <param name="ps_Outdr_Index">
        ///   ・受渡し Index
        /// <returns>
        public DataTable get_Output_Option(string ws_Series, string ps_Outdr_Index)
        {
            DataTable returnDataTable = null;
            DataTable dtSelect        = null;
            string strSQL = "";
            try
            {
                // For one series and outdoor unit, sums T_Option quantities per indoor unit, kind,
                // model and type, and attaches the indoor unit name. The inner join on index and
                // series drops options whose indoor unit is missing from D_Indoor. HAVING keeps
                // only kinds 4, 9 and 10, and rows come sorted by indoor index, kind, then model.
                strSQL = "SELECT T_Option.INDR_Index, T_Option.Material_Kind, T_Option.ModelCD, Sum(T_Option.Quantity) AS Sum_Quantity, T_Option.Type, D_Indoor.INDR_UName "
                            + "FROM T_Option INNER JOIN D_Indoor ON (T_Option.INDR_Index = D_Indoor.INDR_Index) AND (T_Option.Series = D_Indoor.Series) "
                            + "WHERE T_Option.Series = {0} AND T_Option.Outdr_Index ={1} "
                            + "GROUP BY T_Option.INDR_Index, T_Option.Material_Kind, T_Option.ModelCD, T_Option.Type, D_Indoor.INDR_UName "
                            + "HAVING ((T_Option.Material_Kind) = 4 Or (T_Option.Material_Kind) = 9 Or (T_Option.Material_Kind) = 10) ORDER BY T_Option.INDR_Index, T_Option.Material_Kind, T_Option.ModelCD";
                // Only the series goes through StringAdd. ps_Outdr_Index fills {1} unquoted.
                strSQL = string.Format(strSQL,StringAdd(ws_Series),ps_Outdr_Index);

                executeSelectQuery(strSQL, ref dtSelect);
                returnDataTable = dtSelect.Copy();
                releaseDataTable(ref dtSelect);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_Output_Option: " + ex.Message.ToString());
            }
            return returnDataTable;
        }



        /// <summary>
        /// get_HeaderAllKinds
        /// Header品番のキーを返す
        /// </summary>
        /// <param name="ps_Series">
        ///   Series
        /// </param>
        /// <returns>
        public DataTable get_HeaderAllKinds(string ps_Series)
        {
            DataTable returnDataTable = null;
            DataTable dtSelect        = null;
            string strSQL = "";
            try
            {
                // Brand from preference row 0 selects the model column: 0 reads the _F column, 1
                // the _G column, and any other value the _X column. The exclusion test always
                // compares an _F column, whatever the brand.
                int li_Brand = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
                switch (li_Brand)
                {
                    case 0:
                        strSQL = "SELECT Hdr_Model_F As ModelCD FROM M_Header Where Hdr_Model_F <> {0} And Series = {1} GROUP BY Hdr_Model_F ORDER BY Hdr_Model_F";
                        break;
                    case 1:
                        strSQL = "SELECT Hdr_Model_G As ModelCD FROM M_Header Where Hdr_Model_F <> {0} And Series = {1} GROUP BY Hdr_Model_G ORDER BY Hdr_Model_G";
                        break;
                    default:
                        strSQL = "SELECT Hdr_Model_X As ModelCD FROM M_Header Where Hdr_Model_F <> {0} And Series = {1} GROUP BY Hdr_Model_X ORDER BY Hdr_Model_X";
                        break;
                }
                // Rows whose _F model equals the marker string passed through StringAdd are left
                // out. The result of this first query, from the Hdr_Model columns, becomes the
                // returned table.
                strSQL = string.Format(strSQL,StringAdd("@@@"), StringAdd(ps_Series));
                executeSelectQuery(strSQL, ref dtSelect);
                returnDataTable = dtSelect.Copy();
                releaseDataTable(ref dtSelect);

                // A second query reads the Hdr3_Model columns, using the same brand choice and the
                // same exclusion marker.
                switch (li_Brand)
                {
                    case 0:
                        strSQL = "SELECT Hdr3_Model_F As ModelCD FROM M_Header Where Hdr3_Model_F <> {0} And Series = {1} GROUP BY Hdr3_Model_F ORDER BY Hdr3_Model_F";
                        break;
                    case 1:
                        strSQL = "SELECT Hdr3_Model_G As ModelCD FROM M_Header Where Hdr3_Model_F <> {0} And Series = {1} GROUP BY Hdr3_Model_G ORDER BY Hdr3_Model_G";
                        break;
                    default:
                        strSQL = "SELECT Hdr3_Model_X As ModelCD FROM M_Header Where Hdr3_Model_F <> {0} And Series = {1} GROUP BY Hdr3_Model_X ORDER BY Hdr3_Model_X";
                        break;
                }
                strSQL = string.Format(strSQL, StringAdd("@@@"), StringAdd(ps_Series));
                // Non-empty ModelCD values from the second query are appended after the first set.
                // The result is two separately sorted blocks, and a model found by both queries
                // appears twice.
                if (executeSelectQuery(strSQL, ref dtSelect) > 0)
                {
                    for (int i = 0; i < dtSelect.Rows.Count; i++)
                    {
                        if (dtSelect.Rows[i]["ModelCD"].ToString() != "")
                        {
                            DataRow datRow = returnDataTable.NewRow();
                            datRow["ModelCD"] = dtSelect.Rows[i]["ModelCD"];
                            returnDataTable.Rows.Add(datRow);
                        }
                    }
                }
                // releaseDataTable runs here even when the second query returned no rows.
                releaseDataTable(ref dtSelect);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_BranchiKitKinds: " + ex.Message.ToString());
            }
            return returnDataTable;
        }


        /// <summary>
        /// Get_BranchBoxSpec_Model
        ///  BranchBox名称よりHeader仕様の品番を求める。
        /// </summary>
        /// <param name="ps_INDR_Name">
        ///   Branch 名称
        /// <returns>
        ///   Branch 型式
        /// <remarks>
        ///    2011/10/03   Add New
        /// </remarks>
        public DataTable Get_BranchBoxSpec_Model(string ps_INDR_Name)
        {
            DataTable returnDataTable = null;
            DataTable dtSelect        = null;
            string strSQL = "";
            try
            {
                // Brand chooses which M_Header column must equal ps_INDR_Name: 0 uses Hdr_Model_F,
                // 1 Hdr_Model_G, and anything else Hdr_Model_X. All matching header rows are
                // returned with every column.
                int li_Brand = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());


                switch (li_Brand)
                {
                    case 0:
                        strSQL = " SELECT * " 
                               + " FROM M_Header " 
                               + " WHERE Hdr_Model_F = {0}";
                        break;
                    case 1:
                        strSQL = " SELECT * "
                               + " FROM M_Header "
                               + " WHERE Hdr_Model_G = {0}";
                        break;
                    default:
                        strSQL = " SELECT * "
                               + " FROM M_Header "
                               + " WHERE Hdr_Model_X = {0}";
                        break;
                }

                strSQL = string.Format(strSQL,StringAdd(ps_INDR_Name));
                executeSelectQuery(strSQL, ref dtSelect);
                returnDataTable = dtSelect.Copy();
                releaseDataTable(ref dtSelect);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_BranchBoxSpec_Model: " + ex.Message.ToString());
            }
            return returnDataTable;
        }


        /// <summary>
        /// get_T_Outdoor
        /// T_Outdoorデータの取得
        /// </summary>
        /// <param name="ps_Series">
        /// seriesの配列
        /// </param>
        /// <returns>
        /// T_Outdoorデータの配列
        /// </returns>
        public DataTable get_T_Outdoor(string ps_Series)
        {
            DataTable returnDataTable = null;
            DataTable dtSelect        = null;
            string    strSQL          = "";
            try
            {
                // 配列seriesに該当するデータをT_outdoorテーブルより取得する。
                strSQL = "SELECT T_Outdoor.*, M_Outdoor.EER, M_Outdoor.COP, M_Outdoor.EER2, M_Outdoor.COP2, M_Outdoor.MCA, M_Outdoor.MFA, M_Outdoor.Dimention, M_Outdoor.Dimention_inch, M_Outdoor.Weight, M_Outdoor.Refrg_Fuct,"
                            + "OutDR_Name_F, OutDR_Name_G, OutDR_Name_X , M_Outdoor.PS As PS, M_Outdoor.Pict_FileName "
                            + "FROM T_Outdoor INNER JOIN M_Outdoor ON T_Outdoor.Outdr_Model = M_Outdoor.OutDR_Model "
                            + "Where T_Outdoor.Series = {0}";
                // Only T_Outdoor rows whose model has an M_Outdoor row survive the inner join.
                // Each row carries the selected M_Outdoor values alongside all T_Outdoor columns.
                strSQL = string.Format(strSQL,StringAdd(ps_Series));
                executeSelectQuery(strSQL, ref dtSelect);

                returnDataTable = dtSelect.Copy();
                releaseDataTable(ref dtSelect);

                // 列を追加。
                returnDataTable.Columns.Add("xPicture", typeof(System.Drawing.Image));
                // These columns, like xPicture above, are created empty, so every row holds DBNull
                // in them when the table is returned.
                returnDataTable.Columns.Add("Rated_CMCA", typeof(string));
                returnDataTable.Columns.Add("Rated_HMCA", typeof(string));
                returnDataTable.Columns.Add("RptC_Capa", typeof(string));
                returnDataTable.Columns.Add("RptH_Capa", typeof(string));

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_OutdoorData: " + ex.Message.ToString());
            }
            return returnDataTable;
        }


        /// <summary>
        ///
        ///     システムヘルプメニュー･ヘルプファイル名取得
        /// </summary>
        /// <param name="ps_Series">
        ///   ・受渡し ws_Series
        /// <param name="pi_dispNo">
        ///   ・受渡し pi_dispNo Ctrlname + "." + GUIIF.Controls[lp_CN].Tag.ToString()
        /// <returns>
        ///   ヘルプファイル名
        /// </returns>
        public string Get_HelpFile(string ps_Series, int pi_dispNo)
        {
            string returnstr = "";
            DataTable dtSelect = null;
            string strSQL = "";

            try
            {
                // Convert.ToInt32 throws on a non-numeric or empty Language value. The catch then
                // reports the error and returns an empty string.
                int li_LangKind = System.Convert.ToInt32(Utils._dtPrefernce.Rows[0]["Language"].ToString());

                strSQL = "SELECT FileName FROM M_Help WHERE Series = {0} And DispNo = {1} And LangKind = {2}";
                // pi_dispNo and the language number are inserted as numbers. Only the series
                // passes through StringAdd.
                strSQL = string.Format(strSQL,StringAdd(ps_Series), pi_dispNo , li_LangKind);

                if (executeSelectQuery(strSQL, ref dtSelect) > 0)
                {
                    // With several matches, only the first row's FileName is used. With none, the
                    // method returns an empty string.
                    returnstr = dtSelect.Rows[0]["FileName"].ToString();
                }
                releaseDataTable(ref dtSelect);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_HelpFile: " + ex.Message.ToString());
                returnstr = "";
            }
            return returnstr;
        }

        /// <summary>
        /// get_T_DXFGroup
        /// T_DXF グループ取得
        /// </summary>
        /// <param name="pi_DXFKind">
        ///   DXFタイプ
        /// <returns>
        ///   T_DXF 配列
        /// </returns>
        public DataTable get_T_DXFGroup(int pi_DXFKind)
        {
            DataTable dtSelect = null;
            DataTable returnDT = null;
            string strSQL = "";

            try
            {
                // Returns each distinct Outdr_Index and Series pair in T_DXF for the given
                // DXFKind, across all series, sorted by index and then series.
                strSQL = "SELECT Outdr_Index, Series FROM T_DXF Where DXFKind = {0} Group By Outdr_Index, Series Order By Outdr_Index, Series";
                strSQL = string.Format(strSQL,pi_DXFKind);
                executeSelectQuery(strSQL, ref dtSelect);
                returnDT = dtSelect.Copy();
                releaseDataTable(ref dtSelect);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_T_DXFGroup: " + ex.Message.ToString());
            }

            return returnDT;
        }

        /// <summary>
        /// get_T_DXFGroup
        /// T_DXF グループ取得
        /// </summary>
        /// <param name="pi_DXFKind">
        ///   DXFタイプ
        /// <param name="ps_Series">
        ///   室外機Series
        /// <returns>
        ///   T_DXF 配列
        /// </returns>
        public DataTable get_T_DXFGroup(int pi_DXFKind, string ps_Series)
        {
            DataTable dtSelect = null;
            DataTable returnDT = null;
            string strSQL = "";

            try
            {
                // Works the same as the one-argument overload, but keeps only pairs of the given
                // series.
                strSQL = "SELECT Outdr_Index, Series FROM T_DXF Where DXFKind = {0} And Series = {1} Group By Outdr_Index, Series Order By Outdr_Index, Series";
                strSQL = string.Format(strSQL,pi_DXFKind,StringAdd(ps_Series));
                executeSelectQuery(strSQL, ref dtSelect);
                returnDT = dtSelect.Copy();
                releaseDataTable(ref dtSelect);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_T_DXFGroup: " + ex.Message.ToString());
            }

            return returnDT;
        }


        /// <summary>
        /// get_T_DXF
        /// T_DXF データ取得
        /// </summary>
        /// <param name="ps_Outdr_Index">
        ///   室外機ListDisplayNo
        /// <param name="ps_Series">
        ///   室外機Series
        /// <param name="pi_DXFKind">
        ///   DXFタイプ
        /// <returns>
        ///   T_DXF 配列
        /// </returns>
        public DataTable get_T_DXF(string ps_Outdr_Index, string ps_Series, int pi_DXFKind)
        {
            DataTable dtSelect = null;
            DataTable returnDT = null;
            string strSQL = "";

            try
            {
                // Returns every T_DXF column for one outdoor unit, series and DXFKind. The index
                // and kind are inserted unquoted, and only the series goes through StringAdd.
                strSQL = "SELECT * FROM T_DXF Where Outdr_Index = {0} And Series = {1} And DXFKind = {2}";
                strSQL = string.Format(strSQL,ps_Outdr_Index , StringAdd(ps_Series) , pi_DXFKind);
                executeSelectQuery(strSQL, ref dtSelect);
                returnDT = dtSelect.Copy();
                releaseDataTable(ref dtSelect);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_T_DXF: " + ex.Message.ToString());
            }

            return returnDT;
        }

        /// <summary>
        /// get_T_DXF_New
        /// T_DXF_New データ取得
        /// </summary>
        /// <param name="ps_Outdr_Index">
        ///   室外機ListDisplayNo
        /// <param name="ps_Series">
        ///   室外機Series
        /// <param name="pi_DXFKind">
        ///   DXFタイプ
        /// <returns>
        ///   T_DXF 配列
        /// </returns>
        public DataTable get_T_DXF_New(string ps_Outdr_Index, string ps_Series, int pi_DXFKind)
        {
            DataTable dtSelect = null;
            DataTable returnDT = null;
            string strSQL = "";

            try
            {
                // Any negative value, not only -1, takes this branch. It matches every row of the
                // unit and series whose DXFKind is zero or above.
                if (pi_DXFKind < 0)  //T_DXF と T_DXF_Newは役割が異なる為、 引数に-1の場合はカテゴリーしない
                {
                    strSQL = "SELECT * FROM T_DXF_New Where Outdr_Index = {0} And Series = {1} And DXFKind >= 0";
                    strSQL = string.Format(strSQL, ps_Outdr_Index, StringAdd(ps_Series));
                }                else
                {
                    strSQL = "SELECT * FROM T_DXF_New Where Outdr_Index = {0} And Series = {1} And DXFKind = {2}";
                    strSQL = string.Format(strSQL, ps_Outdr_Index, StringAdd(ps_Series), pi_DXFKind);
                }
                executeSelectQuery(strSQL, ref dtSelect);
                returnDT = dtSelect.Copy();
                releaseDataTable(ref dtSelect);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_T_DXF_New: " + ex.Message.ToString());
            }

            return returnDT;
        }


        /// <summary>
        /// Get_DBConfig
        /// DBConfigデータ取得
        /// </summary>
        ///<param name="pi_Config_No">
        ///   configNo
        /// <returns>
        ///   configNoに該当するデータを返す。
        /// </returns>
        public string[] Get_DBConfig(int pi_Config_No)
        {
            DataTable dtSelect = null;
            string strSQL = "";
            // The three slots start as empty strings, so a missing Config_No or a failed query
            // still yields a three-element array.
            string[] returnstrArr = new string[3] { "", "", "" };
            try
            {
                strSQL = "SELECT * FROM M_Config WHERE Config_No = {0}";
                strSQL = string.Format(strSQL, pi_Config_No);
                if (executeSelectQuery(strSQL, ref dtSelect) > 0)
                {
                    // Only the first matching row is read, one slot per Conf_Val column, in order
                    // Conf_Val1 to Conf_Val3.
                    returnstrArr[0] = dtSelect.Rows[0]["Conf_Val1"].ToString();
                    returnstrArr[1] = dtSelect.Rows[0]["Conf_Val2"].ToString();
                    returnstrArr[2] = dtSelect.Rows[0]["Conf_Val3"].ToString();
                }
                releaseDataTable(ref dtSelect);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_DBConfig: " + ex.Message.ToString());
            }
            return returnstrArr;
        }

        /// <summary>
        /// Get_CapacityCoefficient
        /// </summary>
        /// <param name="ps_TblName">
        ///   [i ] ﾃｰﾌﾞﾙ名
        /// <param name="pi_OutDR_Type">
        ///   [i ] 室外機種類別
        /// <param name="ps_Series">
        ///   [i ] ｼﾘｰｽﾞ
        /// <param name="pd_Pct">
        ///   [i ] 能力比[%]
        /// <param name="pd_OutTmp">
        ///   [i ] 室外機周囲温度[℃]
        /// <param name="pd_InTmp">
        ///   [i ] 室内機周囲温度[℃]
        /// <param name="pd_Capa">
        ///   [ o] 能力係数
        /// <returns>
        ///   (true:成功 false:失敗)
        /// </returns>
        public bool Get_CapacityCoefficient(string ps_TblName, int pi_OutDR_Type, string ps_Series, double pd_Pct, double pd_OutTmp,
                                                    double pd_InTmp, out double pd_Capa)
        {

            // returnbool starts true and is cleared by any missing table row or exception. pd_Capa
            // receives a computed value only while returnbool stays true.
            bool returnbool = true;
            DataTable dtSelect = null;
            string strSQL = "";

            // Index j of these three arrays holds the corner row found by query j in the inner
            // loop below.
            double[] ldc_Coeff = new double[4] { 0.0,0.0,0.0,0.0 };
            double[] ldc_INDR_Dbt = new double[4] { 0.0,0.0,0.0,0.0 };
            double[] ldc_OutDR_Wbt = new double[4] { 0.0,0.0,0.0,0.0 };

            // lsArr keeps, as text, the lower and upper ABL_Pct values found in the table. ldArr
            // keeps the coefficient reduced at each of those two percentages.
            string[] lsArr = new string[2] { "", "" };
            double[] ldArr = new double[2] { 0, 0 };
            int[] liArr = new int[2];

            // These conversions run before the try, so a NaN or out-of-range pd_Pct throws to the
            // caller instead of returning false. Example: pd_Pct 75.4 gives 75 and 76, while
            // pd_Pct 80 gives 80 for both.
            liArr[0] = System.Convert.ToInt32(System.Math.Floor(pd_Pct));
            liArr[1] = System.Convert.ToInt32(System.Math.Ceiling(pd_Pct));

            // pd_Capa is assigned before the try so the out parameter is set on every return path,
            // including failures.
            pd_Capa = 0.0;
            try
            {
                // The first pass finds the table percentages that bracket pd_Pct. With ABL_Pct
                // rows 70, 80 and 90 and pd_Pct 75.4, the lower query returns the largest value
                // not above 75, which is 70. The upper query returns the smallest value not below
                // 76, which is 80.
                for (int i = 0; i < 2; i++)           //比率処理
                {

                    strSQL = "SELECT ABL_Pct From {0}";
                    switch (i)
                    {
                        case 0:  // 最小値
                            strSQL = strSQL + " WHERE ABL_Pct <= {1} And Series = {2} And OutDR_Type = {3} Order By ABL_Pct desc";
                            break;
                        case 1:  // 最大値
                            strSQL = strSQL + " WHERE ABL_Pct >= {1} And Series = {2} And OutDR_Type = {3} Order By ABL_Pct";
                            break;
                    }

                    // {0} takes the table name from ps_TblName and {3} the outdoor type. strSQL
                    // stays a template so the fallback below can format it again with different
                    // values.
                    string strSQL2 = string.Format(strSQL, ps_TblName, liArr[i], StringAdd(ps_Series), pi_OutDR_Type);
                    int li_Count = executeSelectQuery(strSQL2, ref dtSelect);

                    //if we are using it for output,  and the system piping type doesn't exist in table we will use 0 as standard
                    if (li_Count == 0)
                    {
                        // When no row exists for this outdoor type, the same query is retried with
                        // OutDR_Type 0.
                        strSQL2 = string.Format(strSQL, ps_TblName, liArr[i] , StringAdd(ps_Series), 0);
                        li_Count = executeSelectQuery(strSQL2, ref dtSelect);
                    }


                    if (li_Count > 0)
                    {
                        lsArr[i] = dtSelect.Rows[0]["ABL_Pct"].ToString();
                    }
                    else
                    {
                        // A percentage outside the table's range finds no bound for one side. The
                        // loop stops there, and no coefficient is produced.
                        returnbool = false;
                        break;
                    }
                }

                // For each bracketing percentage, four queries find the nearest table points
                // around pd_InTmp (INDR_Dbt) and pd_OutTmp (OutDR_Wbt). Query 0 takes the nearest
                // point at or below both. Query 1 takes one at or above INDR_Dbt and at or below
                // OutDR_Wbt, query 2 the reverse, and query 3 one at or above both.
                for (int i = 0; i < 2; i++)       //n%処理
                {
                    for (int j = 0; j < 4; j++)   //一次補間
                    {
                        strSQL = " SELECT INDR_Dbt, OutDR_Wbt, Coeff FROM {0} Where ABL_Pct = {3} And OutDR_Type = {4} And Series = {5}";
                        switch (j)
                        {
                            case 0:  // 最小値
                                strSQL = strSQL + " And INDR_Dbt <= {1} And OutDR_Wbt <= {2} Order By INDR_Dbt desc, OutDR_Wbt desc";
                                break;
                            case 1:  // 最下端
                                strSQL = strSQL + " And INDR_Dbt >= {1} And OutDR_Wbt <= {2} Order By INDR_Dbt, OutDR_Wbt desc";
                                break;
                            case 2:  // 最上端
                                strSQL = strSQL + " And INDR_Dbt <= {1} And OutDR_Wbt >= {2} Order By INDR_Dbt desc, OutDR_Wbt";
                                break;
                            case 3:  // 最大値
                                strSQL = strSQL + " And INDR_Dbt >= {1} And OutDR_Wbt >= {2} Order By INDR_Dbt, OutDR_Wbt";
                                break;
                        }

                        // Temperatures pass through Utils.ConvertDecimalSeparator before
                        // insertion. The ABL_Pct text from the first pass fills slot {3} as is.
                        string strSQL2 = string.Format(strSQL,ps_TblName, Utils.ConvertDecimalSeparator(pd_InTmp)
                            , Utils.ConvertDecimalSeparator(pd_OutTmp), lsArr[i],pi_OutDR_Type, StringAdd(ps_Series));
                        int li_Count = executeSelectQuery(strSQL2, ref dtSelect);

                        //if we are using it for output,  and the system piping type doesn't exist in table we will use 0 as standard
                        if (li_Count == 0)
                        {
                            // As in the first pass, a missing outdoor type falls back to type 0
                            // for this same corner.
                            strSQL2 = string.Format(strSQL, ps_TblName, Utils.ConvertDecimalSeparator(pd_InTmp),
                                Utils.ConvertDecimalSeparator(pd_OutTmp), lsArr[i],0, StringAdd(ps_Series));
                            li_Count = executeSelectQuery(strSQL2, ref dtSelect);
                        }


                        if (li_Count > 0)
                        {
                            // Only the first row is read, which the ORDER BY makes the closest
                            // corner. Each value is converted with STC_GLB.Cnvrt_Double.
                            ldc_INDR_Dbt[j]   = STC_GLB.Cnvrt_Double(dtSelect.Rows[0]["INDR_Dbt"].ToString());
                            ldc_OutDR_Wbt[j]  = STC_GLB.Cnvrt_Double(dtSelect.Rows[0]["OutDR_Wbt"].ToString());
                            ldc_Coeff[j] = STC_GLB.Cnvrt_Double(dtSelect.Rows[0]["Coeff"].ToString());
                        }
                        else
                        {
                            // A missing corner stops the four queries for this percentage. The
                            // outer loop still runs for the other bound, but nothing more is
                            // interpolated.
                            returnbool = false;
                            break;
                        }
                    }
                    releaseDataTable(ref dtSelect);

                    // Corners 0 and 1 share the lower OutDR_Wbt side, and corners 2 and 3 the
                    // upper side. Each side is first reduced at pd_InTmp, both using the INDR_Dbt
                    // values of corners 0 and 1 as x positions. The two results are then combined
                    // at pd_OutTmp using the OutDR_Wbt values of corners 0 and 2.
                    if (returnbool)
                    {
                        //室内機周囲温度による一次補間
                        double ldc_Coeff1 = STC_GLB.LineApproximation(ldc_INDR_Dbt[0], ldc_INDR_Dbt[1],
                                                                   ldc_Coeff[0], ldc_Coeff[1], pd_InTmp);

                        double ldc_Coeff2 = STC_GLB.LineApproximation(ldc_INDR_Dbt[0], ldc_INDR_Dbt[1],
                                                                   ldc_Coeff[2], ldc_Coeff[3], pd_InTmp);

                        //室外機周囲温度による一次補間
                        ldArr[i] = STC_GLB.LineApproximation(ldc_OutDR_Wbt[0], ldc_OutDR_Wbt[2],
                                                          ldc_Coeff1, ldc_Coeff2, pd_OutTmp);
                    }
                }
                // The last step places pd_Pct between the two bracketing percentages and their
                // reduced coefficients. In the 75.4 example, it uses 70 and 80 with the values
                // reduced at each.
                if (returnbool)
                {
                    //比率による一次補間(n%)
                    pd_Capa = STC_GLB.LineApproximation(STC_GLB.Cnvrt_Double(lsArr[0]), STC_GLB.Cnvrt_Double(lsArr[1]), ldArr[0], ldArr[1], pd_Pct);
                }
            }
            catch (Exception ex)
            {
                // An exception, including a failed query, reports its message and returns false,
                // with pd_Capa left at 0.
                SubMessageOut(1, "Get_CapacityCoefficient: " + ex.Message.ToString());
                returnbool = false;
            }
            return returnbool;
        }


        /// <summary>
        /// get_DafaultRCType
        /// 
        /// </summary>
        /// <param name="ps_Series">
        ///   [i ] ｼﾘｰｽﾞ
        /// <param name="pi_IndrType">
        ///   [i ] 室内機種類別
        /// <returns>
        ///   RC_Type
        /// </returns>
        public int get_DafaultRCType(string ps_Series, int pi_IndrType)
        {
            int returnstr = 0;
            DataTable dtSelect = null;
            string strSQL = "";

            try
            {
                // Only rows flagged Default = 1 for the series and indoor type are read, and the
                // first row's RC_Type is returned. With no row, or on failure, the result stays 0.
                strSQL = " SELECT RC_Type FROM M_RCTypeCntrl WHERE Series = {0} And INDR_Type = {1} AND Default = 1";
                strSQL = string.Format(strSQL,StringAdd(ps_Series), pi_IndrType);

                if (executeSelectQuery(strSQL, ref dtSelect) > 0)
                {
                    returnstr = STC_GLB.Cnvrt_int(0, dtSelect.Rows[0]["RC_Type"].ToString());
                }

                releaseDataTable(ref dtSelect);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_DafaultRCType: " + ex.Message.ToString());
            }
            return returnstr;
        }

        /// <summary>
        /// IsExist_Outdoor_HCCapa_J
        /// Outdoor_HCCapa_Jテーブル存在チェック
        /// </summary>
        /// <returns>
        /// 存在する:True/存在しない:False
        /// </returns>
        public bool IsExist_Outdoor_HCCapa_J(string ps_Series,string ps_Outdr_Type)
        {
            bool returnBool = false;
            DataTable dtSelect = null;
            string strSQL = "";

            //▲Series=J以外は存在チェック不要
            if (ps_Series != enm_Series.J.ToString()) return true;

            try
            {
                // For series J, true means at least one OutDR_Model listed in M_Outdr_Select for
                // this series and outdoor type also has a row in M_Outdoor_HCCapa_J. No match, or
                // a failed query, gives false.
                strSQL = " SELECT M_Outdoor_HCCapa_J.OutDR_Model FROM M_Outdr_Select INNER JOIN M_Outdoor_HCCapa_J ON M_Outdr_Select.OutDR_Model = M_Outdoor_HCCapa_J.OutDR_Model WHERE M_Outdr_Select.Series = {0} AND M_Outdr_Select.Outdr_Type = {1} GROUP BY M_Outdoor_HCCapa_J.OutDR_Model";
                // Only the series passes through StringAdd. ps_Outdr_Type fills {1} unquoted.
                strSQL = string.Format(strSQL,StringAdd(ps_Series), ps_Outdr_Type);

                if (executeSelectQuery(strSQL, ref dtSelect) > 0)
                {
                    returnBool = true;
                }

                releaseDataTable(ref dtSelect);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "IsExist_Outdoor_HCCapa_J: " + ex.Message.ToString());
            }
            return returnBool;
        }

        /// <summary>
        /// IsExist_Outdoor_TCCapa_J
        /// Outdoor_TCCapa_Jテーブル存在チェック
        /// </summary>
        /// <returns>
        /// 存在する:True/存在しない:False
        /// </returns>
        public bool IsExist_Outdoor_TCCapa_J(string ps_Series, string ps_Outdr_Type)
        {
            bool returnBool = false;
            DataTable dtSelect = null;
            string strSQL = "";

            //▲Series=J以外は存在チェック不要
            if (ps_Series != enm_Series.J.ToString()) return true;

            try
            {
                // Runs the same check as IsExist_Outdoor_HCCapa_J, but joins M_Outdoor_TCCapa_J.
                // True requires at least one matching model for the series and outdoor type.
                strSQL = " SELECT M_Outdoor_TCCapa_J.OutDR_Model FROM M_Outdr_Select INNER JOIN M_Outdoor_TCCapa_J ON M_Outdr_Select.OutDR_Model = M_Outdoor_TCCapa_J.OutDR_Model WHERE M_Outdr_Select.Series = {0} AND M_Outdr_Select.Outdr_Type = {1} GROUP BY M_Outdoor_TCCapa_J.OutDR_Model";
                // As in the HCCapa check, ps_Outdr_Type is inserted unquoted, and any failure
                // leaves the result false.
                strSQL = string.Format(strSQL, StringAdd(ps_Series), ps_Outdr_Type);

                if (executeSelectQuery(strSQL, ref dtSelect) > 0)
                {
                    returnBool = true;
                }

                releaseDataTable(ref dtSelect);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "IsExist_Outdoor_TCCapa_J: " + ex.Message.ToString());
            }
            return returnBool;
        }
    }
}
