/*
 * Partial methods of MDB_Access that read estimate, option, drawing-file and power-line data from
 * an Access database through OleDb-style SQL. Almost every method follows the same path. It fills
 * a SQL template with String.Format and runs it through the shared executeSelectQuery helper into
 * a working DataTable. It then returns a Copy of that table and hands the working table to
 * releaseDataTable. Exceptions are caught inside each method and reported through SubMessageOut at
 * level 1, after which the method returns whatever its result variable held, usually null or a
 * default number. Get_Used_D_Project_Power also writes UseFlg values with executeQuery before it
 * reads, so calling it changes stored data.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using Inst_Draw.Module;
using ClosedXML.Excel;
using STC_GLB = Inst_Draw.Module.ClsSTC_GLB.STC_GLB;


namespace Inst_Draw {
    /// <summary>
    /// MDB接続クラス
    /// </summary>
    public partial class MDB_Access {


        /// <summary>
        /// 施工品情報を取得
        /// </summary>
        /// <returns>系列テーブル</returns>
        public DataTable get_D_Estination_Material_Refrg_Material1() {

            // Stays null unless the query and the per-row enrichment both finish, so callers get
            // null when any step throws.
            DataTable pdt_Est = null;
            DataTable dtMaterial = null;

            string ls_Sql = "";

            try {

                // Groups D_Estination rows that have a nonzero Outdr_Index and a positive
                // Material_Kind, and sums Quantity, Price and Discount_amount per group.
                // Custun_Code, Family_Name and Remarks come back as empty-string columns to be
                // filled below. Unit_Price and Discount_Rate come back as 0.0 and are not touched
                // in this method.
                ls_Sql = "SELECT Series, MDB_Kind, Material_Kind, Unit_ID, Sum(Quantity) AS Sum_Quantity, " +
                                 "Sum(Price) AS Sum_Price, Sum(Discount_amount) As Sum_Discount_amount, " +
                                 "Model_Name, Type_Name, " +
                                 "'' AS Custun_Code, '' AS Family_Name, '' AS Remarks, " +
                                 "iif( Series = {0}, '', Series) AS disp_Series, 0.0 As Unit_Price, 0.0 As Discount_Rate " +
                                 "FROM D_Estination Where Outdr_Index <> 0 And Material_Kind > 0 " +
                                 "GROUP BY Series, MDB_Kind, Material_Kind, Unit_ID, Model_Name, Type_Name";

                // The single placeholder receives StringAdd("@@@"). For that reason disp_Series is
                // blank for rows whose Series equals this marker and repeats Series for every
                // other row.
                ls_Sql = String.Format(ls_Sql, StringAdd("@@@"));
                executeSelectQuery(ls_Sql, ref dtMaterial);

                // Each grouped row costs one extra call to get_D_Estination keyed by Series,
                // MDB_Kind, Material_Kind and Unit_ID, so 20 groups mean 20 more queries. Only the
                // first returned row is used. When nothing matches, the three text columns keep
                // their empty values.
                foreach (DataRow dr in dtMaterial.Rows) {
                    DataTable dt = get_D_Estination(dr["Series"].ToString(), dr["MDB_Kind"].ToString(), dr["Material_Kind"].ToString(), dr["Unit_ID"].ToString());
                    if (dt.Rows.Count > 0) {
                        dr["Custun_Code"] = dt.Rows[0]["Custun_Code"].ToString();
                        dr["Family_Name"] = dt.Rows[0]["Family_Name"].ToString();
                        dr["Remarks"] = dt.Rows[0]["Remarks"].ToString();
                    }
                }
                // The copy is what callers receive, so releasing the working table on the next
                // line does not affect the returned data.
                pdt_Est = dtMaterial.Copy();

                releaseDataTable(ref dtMaterial);

            } catch (System.Exception ex) {
                SubMessageOut(1, "get_D_Estination_Material: " + ex.Message.ToString());

            }
            return pdt_Est;
        }


        /// <summary>
        /// 見積ヘッダー/フッター情報を取得
        /// </summary>
        /// <returns>ヘッダー/フッターテーブル</returns>
        public DataTable get_D_Est_Header_Footer() {

            // Stays null if the select or the copy throws, and callers receive that null.
            DataTable pdt_Est = null;
            DataTable dtHeader_Footer = null;

            string ls_Sql = "";

            try {

                ls_Sql = "SELECT * FROM D_Est_Header_Footer";

                executeSelectQuery(ls_Sql, ref dtHeader_Footer);
                pdt_Est = dtHeader_Footer.Copy();
                releaseDataTable(ref dtHeader_Footer);

                // Copy keeps the source table's name, so the name is overwritten on the returned
                // copy after the working table has been released.
                pdt_Est.TableName = "Est_Header_Footer";

            } catch (System.Exception ex) {
                SubMessageOut(1, "get_D_Est_Header_Footer: " + ex.Message.ToString());

            }
            return pdt_Est;
        }


        /// <summary>
        /// Looks up the two M_SML_INDR_SC rows for pi_INDR_Model whose INDR_Dbt values bracket
        /// pd_INDR_Dbt, then passes both INDR_Dbt values, both SHC_Ratio values and the requested
        /// temperature to STC_GLB.LineApproximation. The result is 1 when either side of the
        /// bracket has no row.
        /// </summary>
        public double Get_SML_INDR_SHC_Ratio(int pi_INDR_Model, double pd_INDR_Dbt) {

            DataTable dt = null;
            string ls_Sql = "";
            double[] ldblx = new double[2];
            double[] ldbly = new double[2];
            // Returned unchanged as 1 when either lookup finds nothing or when an exception
            // occurs.
            double dblresult = 1;

            try {

                // Descending order puts the nearest row at or below the requested INDR_Dbt first.
                // Example: table rows at 20 and 25 with a request of 22 give 20 here.
                ls_Sql = " SELECT * FROM M_SML_INDR_SC WHERE INDR_Model = {0} And INDR_Dbt <= {1} Order By INDR_Dbt desc";
                // ConvertDecimalSeparator prepares the double for the SQL text so the comparison
                // sees a number whatever the current culture's decimal mark is.
                ls_Sql = String.Format(ls_Sql, pi_INDR_Model, Utils.ConvertDecimalSeparator(pd_INDR_Dbt));

                if (executeSelectQuery(ls_Sql, ref dt) > 0) {
                    // The y array holds INDR_Dbt values and the x array holds SHC_Ratio values.
                    // The order matters because LineApproximation receives them in that
                    // arrangement.
                    ldbly[0] = STC_GLB.Cnvrt_Double(dt.Rows[0]["INDR_Dbt"].ToString());
                    ldblx[0] = STC_GLB.Cnvrt_Double(dt.Rows[0]["SHC_Ratio"].ToString());
                } else {
                    // A request below the smallest stored INDR_Dbt for this model ends here with
                    // 1.
                    return dblresult;
                }

                // Ascending order puts the nearest row at or above the request first, which is 25
                // in the 22 example. A request that matches a stored value exactly returns that
                // same row from both queries.
                ls_Sql = " SELECT * FROM M_SML_INDR_SC WHERE INDR_Model = {0} And INDR_Dbt >= {1} Order By INDR_Dbt";
                ls_Sql = String.Format(ls_Sql, pi_INDR_Model, Utils.ConvertDecimalSeparator(pd_INDR_Dbt));

                if (executeSelectQuery(ls_Sql, ref dt) > 0) {
                    ldbly[1] = STC_GLB.Cnvrt_Double(dt.Rows[0]["INDR_Dbt"].ToString());
                    ldblx[1] = STC_GLB.Cnvrt_Double(dt.Rows[0]["SHC_Ratio"].ToString());
                } else {
                    // A request above the largest stored INDR_Dbt ends here with 1.
                    return dblresult;
                }

                releaseDataTable(ref dt);

                // The arguments are lower INDR_Dbt, upper INDR_Dbt, lower ratio, upper ratio, then
                // the requested temperature, matching the bracket built above.
                dblresult = STC_GLB.LineApproximation(ldbly[0], ldbly[1], ldblx[0], ldblx[1], pd_INDR_Dbt);

            } catch (System.Exception ex) {
                SubMessageOut(1, "Get_SML_INDR_SHC_Ratio: " + ex.Message.ToString());

            }
            return dblresult;
        }


        /// <summary>
        /// M_ExcptEstimateテーブルを取得
        /// </summary>
        public DataTable get_M_ExcptEstimate() {

            // Null is returned when the select or the copy throws.
            DataTable pdt_Est = null;
            DataTable dtM_ExcptEstimate = null;

            string ls_Sql = "";

            try {

                // Reads the whole M_ExcptEstimate table with no filter and returns it as a copy.
                ls_Sql = "SELECT * FROM M_ExcptEstimate";
                executeSelectQuery(ls_Sql, ref dtM_ExcptEstimate);
                pdt_Est = dtM_ExcptEstimate.Copy();
                releaseDataTable(ref dtM_ExcptEstimate);
            } catch (System.Exception ex) {
                SubMessageOut(1, "get_M_ExcptEstimate: " + ex.Message.ToString());

            }
            return pdt_Est;
        }


        /// <summary>
        /// 接続配管長取得
        /// </summary>
        public double get_M_ConnectRestrictPct(
                string ps_Series, int pi_Outdr_Type, int pi_Cnect_Restrct, int pi_Mixed_Restrict,
                out double pd_Outdr_TmpHiLmt_C) {

            // Returns the Connect value of the first M_ConnectRestrict row matching all four keys.
            // The out parameter receives that row's Outdr_TmpHiLmt_C.
            DataTable dt = null;

            string ls_Sql = "";
            // 9000 is the result when no row matches, when the query throws, or when the stored
            // value is zero. The out value follows the same rule.
            double retData = 9000;
            pd_Outdr_TmpHiLmt_C = 9000;

            try {
                ls_Sql = "SELECT * FROM M_ConnectRestrict Where Series = {0} And Outdr_Type = {1} And Cnect_Restrct = {2} And Mixed_Restrict = {3}";
                ls_Sql = String.Format(ls_Sql, StringAdd(ps_Series), pi_Outdr_Type, pi_Cnect_Restrct, pi_Mixed_Restrict);
                if (executeSelectQuery(ls_Sql, ref dt) > 0) {
                    retData = STC_GLB.Cnvrt_Double(dt.Rows[0]["Connect"].ToString());
                    // A stored zero is treated as no limit and replaced by 9000, so callers never
                    // receive 0 from this lookup.
                    if (retData == 0) {
                        retData = 9000;
                    }
                    // Assigned only when a row exists. Otherwise the out value keeps the 9000 set
                    // before the try block.
                    pd_Outdr_TmpHiLmt_C = STC_GLB.Cnvrt_Double(dt.Rows[0]["Outdr_TmpHiLmt_C"].ToString());
                    if (pd_Outdr_TmpHiLmt_C == 0) {
                        pd_Outdr_TmpHiLmt_C = 9000;
                    }

                }
                releaseDataTable(ref dt);
            } catch (System.Exception ex) {
                SubMessageOut(1, "get_M_ConnectRestrictPct: " + ex.Message.ToString());
            }
            return retData;
        }



        /// <summary>
        /// 接続配管長取得
        /// </summary>
        public DataTable get_M_ConnectRestrict(string ps_Series, int pi_Outdr_Type, int pi_Cnect_Restrct, int pi_Mixed_Restrict) {

            DataTable pdt_M_ConnectRestrict = null;
            DataTable dt = null;

            string ls_Sql = "";

            try {
                // Same filter as get_M_ConnectRestrictPct, but every matching row and column is
                // returned instead of two numbers. The result is null on error.
                ls_Sql = "SELECT * FROM M_ConnectRestrict Where Series = {0} And Outdr_Type = {1} And Cnect_Restrct = {2} And Mixed_Restrict = {3}";
                ls_Sql = String.Format(ls_Sql, StringAdd(ps_Series), pi_Outdr_Type, pi_Cnect_Restrct, pi_Mixed_Restrict);
                executeSelectQuery(ls_Sql, ref dt);
                pdt_M_ConnectRestrict = dt.Copy();
                releaseDataTable(ref dt);
            } catch (System.Exception ex) {
                SubMessageOut(1, "get_M_ConnectRestrictPct: " + ex.Message.ToString());
            }
            return pdt_M_ConnectRestrict;
        }


        /// <summary>
        /// 		FM_Option4BranchBox
        /// </summary>
        public DataTable Get_FM_Option4BranchBox(string ps_Series) {

            DataTable pdt_M_Option = null;
            DataTable dt = null;

            string ls_Sql = "";

            try {

                // Left joins add the option kind and its M_Language message to each M_Option row.
                // Because the WHERE clause tests M_OPtionCntrl columns, only options that have a
                // control row with this Series and INDR_Model -1 survive the LEFT JOIN.
                ls_Sql = " SELECT M_Option.*, M_Language.Message FROM ((M_Option LEFT JOIN M_OPtionCntrl ON M_Option.Optn_ID = M_OPtionCntrl.Optn_ID) LEFT JOIN M_OptionKind ON M_Option.Optn_Kind = M_OptionKind.Optn_Kind) LEFT JOIN M_Language ON M_OptionKind.Msg_No = M_Language.Msg_No WHERE M_OPtionCntrl.Series = {0} AND M_OPtionCntrl.INDR_Model = -1 ";
                ls_Sql = String.Format(ls_Sql, StringAdd(ps_Series));

                executeSelectQuery(ls_Sql, ref dt);
                pdt_M_Option = dt.Copy();
                releaseDataTable(ref dt);
            } catch (System.Exception ex) {
                SubMessageOut(1, "Get_FM_Option4BranchBox: " + ex.Message.ToString());
            }
            return pdt_M_Option;
        }


        /// <summary>
        /// D_OutdrOption取得
        /// </summary>
        public DataTable Get_D_OutdrOption(string ps_Series, string ps_Outdr_Index, int pi_Kind, int pi_SeqNo, int pi_Optn_ID) {

            DataTable pdt_M_Option = null;
            DataTable dt = null;

            string ls_Sql = "";

            try {

                // The filter narrows step by step. An empty series returns the whole table, and an
                // empty Outdr_Index filters by series only. With pi_Kind 0 the filter adds
                // Outdr_Index, and any other kind requires Kind, SeqNo and Optn_ID as well.
                if (ps_Series == "") {
                    ls_Sql = "Select * From D_OutdrOption";

                } else {
                    if (ps_Outdr_Index == "") {
                        ls_Sql = "Select * From D_OutdrOption Where Series = {0}";
                        ls_Sql = String.Format(ls_Sql, StringAdd(ps_Series));

                    } else {
                        if (pi_Kind == 0) {
                            ls_Sql = "Select * From D_OutdrOption Where Series = {0} And Outdr_Index = {1}";
                            // Outdr_Index is inserted as given, without StringAdd, so the caller
                            // must pass text that is a valid SQL value for that column.
                            ls_Sql = String.Format(ls_Sql, StringAdd(ps_Series), ps_Outdr_Index);
                        } else {
                            ls_Sql = "Select * From D_OutdrOption Where Series = {0} And Outdr_Index = {1} And Kind = {2} And SeqNo = {3} And Optn_ID = {4}";
                            ls_Sql = String.Format(ls_Sql, StringAdd(ps_Series), ps_Outdr_Index, pi_Kind, pi_SeqNo, pi_Optn_ID);
                        }
                    }

                }

                executeSelectQuery(ls_Sql, ref dt);
                pdt_M_Option = dt.Copy();
                releaseDataTable(ref dt);
                // The copy is named D_OutdrOption whichever filter branch built the query.
                pdt_M_Option.TableName = "D_OutdrOption";
            } catch (System.Exception ex) {
                SubMessageOut(1, "Get_D_OutdrOption: " + ex.Message.ToString());
            }
            return pdt_M_Option;
        }


        /// <summary>
        /// D_OutdrOption取得
        /// </summary>
        public DataTable get_OutdoorOption_Report(string ps_Series) {

            DataTable pdt_M_Option = null;
            DataTable dt = null;

            string ls_Sql = "";

            try {

                // Sums Nos per series, outdoor index, kind, sequence number and option, and joins
                // in the option names and kind. Material_Kind is an empty placeholder column
                // filled in the loop below. HAVING limits the groups to the requested series.
                ls_Sql = "SELECT D_OutdrOption.Series, D_OutdrOption.Outdr_Index, D_OutdrOption.Kind, D_OutdrOption.SeqNo, Sum(D_OutdrOption.Nos) AS Sum_Nos, M_Option.OPnName_F, M_Option.OPnName_G, M_Option.OPnName_X, M_OptionKind.Optn_Kind, M_Option.Optn_ID, '' As Material_Kind FROM (D_OutdrOption LEFT JOIN M_Option ON D_OutdrOption.Optn_ID = M_Option.Optn_ID) LEFT JOIN M_OptionKind ON M_Option.Optn_Kind = M_OptionKind.Optn_Kind GROUP BY D_OutdrOption.Series, D_OutdrOption.Outdr_Index, D_OutdrOption.Kind, D_OutdrOption.SeqNo, M_Option.OPnName_F, M_Option.OPnName_G, M_Option.OPnName_X, M_OptionKind.Optn_Kind, M_Option.Optn_ID HAVING D_OutdrOption.Series ={0}";
                ls_Sql = String.Format(ls_Sql, StringAdd(ps_Series));

                executeSelectQuery(ls_Sql, ref dt);
                pdt_M_Option = dt.Copy();
                releaseDataTable(ref dt);

                // Each row triggers a Get_Material_Kind_SN lookup by series and Optn_ID, so the
                // cost grows with the number of grouped rows. The rows are written on the returned
                // copy.
                for (int jj = 0; jj < pdt_M_Option.Rows.Count; jj++) {
                    pdt_M_Option.Rows[jj]["Material_Kind"] = Get_Material_Kind_SN(ps_Series, pdt_M_Option.Rows[jj]["Optn_ID"].ToString());
                }

            } catch (System.Exception ex) {
                SubMessageOut(1, "get_OutdoorOption_Report: " + ex.Message.ToString());
            }
            return pdt_M_Option;
        }



        /// <summary>
        /// ドレンパン/吊り金具明細取得
        /// </summary>
        /// <param name="ws_Series"></param>
        /// <returns></returns>
        public DataTable get_Output_Option_New(string ws_Series, string ps_Outdr_Index) {
            DataTable pdt_Option = null;
            DataTable dt = null;

            string ls_Sql = "";

            try {

                // The first SELECT takes Material_Kind 4, 9 or 10 and requires a matching D_Indoor
                // row to supply INDR_UName. The second SELECT takes only Material_Kind 10 with
                // INDR_Index of at least 9999 and uses T_Option.Indoor as the name, so it does not
                // depend on D_Indoor. UNION merges both sets and sorts the result by index, kind
                // and model code.
                ls_Sql = "SELECT T_Option.INDR_Index, T_Option.Material_Kind, T_Option.ModelCD, Sum(T_Option.Quantity) AS Sum_Quantity, T_Option.Type, D_Indoor.INDR_UName " +
                "FROM T_Option INNER JOIN D_Indoor ON (T_Option.INDR_Index = D_Indoor.INDR_Index) AND (T_Option.Series = D_Indoor.Series) " +
                "WHERE T_Option.Series = {0} AND T_Option.Outdr_Index ={1} " +
                "GROUP BY T_Option.INDR_Index, T_Option.Material_Kind, T_Option.ModelCD, T_Option.Type, D_Indoor.INDR_UName " +
                "HAVING ((T_Option.Material_Kind) = 4 Or (T_Option.Material_Kind) = 9 Or (T_Option.Material_Kind) = 10) " +
                "Union " +
                "SELECT T_Option.INDR_Index, T_Option.Material_Kind, T_Option.ModelCD, Sum(T_Option.Quantity) AS Sum_Quantity, T_Option.Type, T_Option.Indoor AS INDR_UName " +
                "FROM T_Option " +
                "WHERE T_Option.Series = {0} AND T_Option.Outdr_Index = {1} " +
                "GROUP BY T_Option.INDR_Index, T_Option.Material_Kind, T_Option.ModelCD, T_Option.Type, T_Option.Indoor " +
                "HAVING (((T_Option.INDR_Index) >= 9999) AND ((T_Option.Material_Kind)=10)) " +
                "ORDER BY T_Option.INDR_Index, T_Option.Material_Kind, T_Option.ModelCD";
                // The series fills both {0} placeholders and ps_Outdr_Index fills both {1}
                // placeholders unquoted, so the index text must already be a valid SQL value.
                ls_Sql = String.Format(ls_Sql, StringAdd(ws_Series), ps_Outdr_Index);

                executeSelectQuery(ls_Sql, ref dt);

                pdt_Option = dt.Copy();
                releaseDataTable(ref dt);
            } catch (System.Exception ex) {
                SubMessageOut(1, "get_Output_Option: " + ex.Message.ToString());
            }
            return pdt_Option;
        }




        /// <summary>
        /// DXFファイル情報取得
        /// </summary>
        /// <param name="pi_kind">取得情報区分　0:室外機情報、1:室内機情報、2:ヘッダー情報、3:分岐ユニット</param>
        /// <param name="pi_dir">0:平面図、1:立面図</param>
        /// <returns>系列テーブル</returns>
        public DataTable Get_DXFFilesInfo(int pi_kind, int pi_dir) {

            DataTable pdt = null;
            DataTable dt = null;

            string ls_Sql = "";
            // Utils._dtPrefernce needs at least one row with a Brand value. This read runs before
            // the try block, so any exception here reaches the caller instead of SubMessageOut.
            int li_BrandFlag = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());   //ブランド区分
            string ls_DXFFL = "DXL_FLName";

            // Chooses the file-name column from direction and brand. Direction 1 gives
            // DXL_FLName_3D, or DXL_FLName_3DG when Brand is 1. Any other direction gives
            // DXL_FLName, or DXL_FLName_2DG when Brand is 1.
            if (pi_dir == 1) {
                ls_DXFFL = "DXL_FLName_3D";

                if (li_BrandFlag == 1) {
                    ls_DXFFL = "DXL_FLName_3DG";
                }
            } else {
                if (li_BrandFlag == 1) {
                    ls_DXFFL = "DXL_FLName_2DG";
                }
            }

            try {

                if (pi_kind == 0) {     //室外機情報
                    // The preference Brand plus one is compared with M_OutdrType.BrandFlag. With
                    // Brand 0, outdoor types with BrandFlag 0 or 1 are returned, and with Brand 1,
                    // types with BrandFlag 0 or 2.
                    int li_Brand = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) + 1;           //M_Brand
                    // The chosen column is always aliased DXL_FLName, and rows where it is null
                    // are dropped, so callers read one column name whichever variant was picked.
                    ls_Sql = " SELECT M_Outdr_Select.Series As Series, M_Outdr_Select.OutDR_Type As TypeNo, M_Language.Message As TypeName, " +
                              "M_Outdr_Select.OutDR_Model As ModelNo, M_Outdoor.OutDR_Name_F As ModelName_F, M_Outdoor.OutDR_Name_G As ModelName_G, M_Outdoor.OutDR_Name_X As ModelName_X, " +
                              "M_Outdoor.{1} As DXL_FLName" +
                              " FROM ((M_Outdr_Select INNER JOIN M_OutdrType ON M_Outdr_Select.OutDR_Type = M_OutdrType.OutDR_Type) INNER JOIN M_Language ON M_OutdrType.Msg_No = M_Language.Msg_No) INNER JOIN M_Outdoor ON M_Outdr_Select.OutDR_Model = M_Outdoor.OutDR_Model " +
                              "WHERE M_Outdoor.{1} Is Not Null AND (M_OutdrType.BrandFlag = 0 or M_OutdrType.BrandFlag = {0})";

                    ls_Sql = String.Format(ls_Sql, li_Brand, ls_DXFFL);

                } else if (pi_kind == 1) {  //室内機情報
                    // Indoor types are joined on both INDR_Type and Series because M_IndrType is
                    // keyed per series. No brand filter applies to indoor units.
                    ls_Sql = " SELECT M_Indr_Select.Series As Series, M_Indr_Select.INDR_Type As TypeNo, M_Language.Message As TypeName, " +
                              "M_Indr_Select.INDR_Model As ModelNo, M_Indoor.INDR_Name_F As ModelName_F, M_Indoor.INDR_Name_G As ModelName_G, M_Indoor.INDR_Name_X As ModelName_X, " +
                              "M_Indoor.{0} As DXL_FLName FROM (M_Indr_Select INNER JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model) INNER JOIN (M_IndrType INNER JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No) ON (M_Indr_Select.INDR_Type = M_IndrType.INDR_Type) AND (M_Indr_Select.Series = M_IndrType.Series) " +
                              "WHERE M_Indoor.{0} Is Not Null";

                    ls_Sql = String.Format(ls_Sql, ls_DXFFL);

                } else if (pi_kind == 2) {  //ヘッダー情報
                    // Header rows carry HdrInfo and their three model names, filtered on the
                    // chosen file-name column being set.
                    ls_Sql = "SELECT Series, HdrInfo, Hdr_Model_F AS ModelName_F, Hdr_Model_G AS ModelName_G, Hdr_Model_X AS ModelName_X, {0} As DXL_FLName FROM M_Header WHERE {0} Is Not Null";

                    ls_Sql = String.Format(ls_Sql, ls_DXFFL);

                } else if (pi_kind == 3) {  //分岐ユニット
                    // Branch-unit rows carry NozzleNos instead of a type number. Like every other
                    // kind, they are filtered on the chosen file-name column being set.
                    ls_Sql = "SELECT Series, NozzleNos, Rb_Model_F AS ModelName_F, Rb_Model_G AS ModelName_G, Rb_Model_X AS ModelName_X, {0}  As DXL_FLName FROM M_RbUnit WHERE {0} Is Not Null";

                    ls_Sql = String.Format(ls_Sql, ls_DXFFL);

                }
                // For a pi_kind outside 0 to 3 no SQL text is built, and the empty string is
                // passed on as it stands.
                executeSelectQuery(ls_Sql, ref dt);
                pdt = dt.Copy();
                releaseDataTable(ref dt);
            } catch (System.Exception ex) {
                SubMessageOut(1, "Get_DXFFilesInfo: " + ex.Message.ToString());
            }
            return pdt;
        }


        /// <summary>
        /// DXFファイル情報取得(シングルグループ用)
        /// </summary>
        /// <param name="pi_kind">取得情報区分　0:室外機情報、1:室内機情報</param>
        /// <param name="pi_dir">0:平面図、1:立面図</param>
        /// <returns>系列テーブル</returns>
        public DataTable Get_DXFFilesInfo_SG(int pi_kind, int pi_dir) {

            DataTable pdt = null;
            DataTable dt = null;

            string ls_Sql = "";
            // Chooses the file-name column by the same direction and brand rules as
            // Get_DXFFilesInfo, and has the same need for a preference row read outside the try
            // block.
            int li_BrandFlag = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());   //ブランド区分
            string ls_DXFFL = "DXL_FLName";

            if (pi_dir == 1) {
                ls_DXFFL = "DXL_FLName_3D";

                if (li_BrandFlag == 1) {
                    ls_DXFFL = "DXL_FLName_3DG";
                }
            } else {
                if (li_BrandFlag == 1) {
                    ls_DXFFL = "DXL_FLName_2DG";
                }
            }

            try {

                if (pi_kind == 0) {     //室外機情報
                    int li_Brand = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) + 1;           //M_Brand

                    // Outdoor models come from M_Indr_Connect_SN joined through M_Indr_Select_SN
                    // to get the outdoor type. The same BrandFlag 0 or Brand+1 filter as
                    // Get_DXFFilesInfo is applied.
                    ls_Sql = " SELECT M_Indr_Connect_SN.Series As Series, M_Indr_Connect_SN.OutDR_Model As ModelNo, M_Indr_Select_SN.OutDR_Type As TypeNo, " +
                              "M_Language.Message As TypeName, M_Outdoor.OutDR_Name_F As ModelName_F, M_Outdoor.OutDR_Name_G As ModelName_G, M_Outdoor.OutDR_Name_X As ModelName_X, " +
                              "M_Outdoor.{1} As DXL_FLName FROM (((M_Indr_Connect_SN INNER JOIN M_Indr_Select_SN ON M_Indr_Connect_SN.INDR_Model = M_Indr_Select_SN.INDR_Model) INNER JOIN M_OutdrType ON M_Indr_Select_SN.OutDR_Type = M_OutdrType.OutDR_Type) INNER JOIN M_Language ON M_OutdrType.Msg_No = M_Language.Msg_No) INNER JOIN M_Outdoor ON M_Indr_Connect_SN.OutDR_Model = M_Outdoor.OutDR_Model " +
                              "WHERE M_Outdoor.{1} Is Not Null AND (M_OutdrType.BrandFlag = 0 or M_OutdrType.BrandFlag = {0})";

                    ls_Sql = String.Format(ls_Sql, li_Brand, ls_DXFFL);

                } else if (pi_kind == 1) {  //室内機情報
                    // Indoor rows come from M_Indr_Select_SN instead of M_Indr_Select. The column
                    // aliases match Get_DXFFilesInfo so both results can be handled alike.
                    ls_Sql = " SELECT M_Indr_Select_SN.Series As Series, M_IndrType.INDR_Type As TypeNo, M_Language.Message As TypeName, M_Indr_Select_SN.INDR_Model As ModelNo, " +
                              "M_Indoor.INDR_Name_F As ModelName_F, M_Indoor.INDR_Name_G As ModelName_G, M_Indoor.INDR_Name_X As ModelName_X, M_Indoor.{0} As DXL_FLName " +
                              "FROM (M_Indr_Select_SN INNER JOIN (M_Language INNER JOIN M_IndrType ON M_Language.Msg_No = M_IndrType.Msg_No) ON (M_Indr_Select_SN.Series = M_IndrType.Series) AND (M_Indr_Select_SN.INDR_Type = M_IndrType.INDR_Type)) INNER JOIN M_Indoor ON M_Indr_Select_SN.INDR_Model = M_Indoor.INDR_Model " +
                              "WHERE M_Indoor.{0} Is Not Null";

                    ls_Sql = String.Format(ls_Sql, ls_DXFFL);

                }
                // Only kinds 0 and 1 build a query. Any other kind leaves the SQL text empty.
                executeSelectQuery(ls_Sql, ref dt);
                pdt = dt.Copy();
                releaseDataTable(ref dt);
            } catch (System.Exception ex) {
                SubMessageOut(1, "Get_DXFFilesInfo: " + ex.Message.ToString());
            }
            return pdt;
        }



        /// <summary>
        /// リーク許容 漏電ブレーカー容量取得(漏電ブレーカーサイズ)
        /// </summary>
        public DataTable Get_Current_Leakage() {

            DataTable pdt_Table = null;
            DataTable dt = null;

            string ls_Sql = "";

            try {

                // DISTINCT gives one row per Current_Leakage value in ascending order, exposed
                // twice under the aliases DisplayMember and ValueMember.
                ls_Sql = "SELECT distinct Current_Leakage As DisplayMember,  Current_Leakage As ValueMember FROM M_LeakageBreaker Order By Current_Leakage";

                executeSelectQuery(ls_Sql, ref dt);

                pdt_Table = dt.Copy();
                releaseDataTable(ref dt);
            } catch (System.Exception ex) {
                SubMessageOut(1, "Get_Current_Leakage: " + ex.Message.ToString());
            }
            return pdt_Table;
        }


        /// <summary>
        /// リーク許容 漏電ブレーカー容量取得(漏電ブレーカーサイズ)
        /// </summary>
        public DataTable Get_Current_Leakage(string ps_Series, int pi_Current_Leakage, string ps_INDR_Type) {

            DataTable pdt_Table = null;
            DataTable dt = null;

            string ls_Sql = "";

            try {

                // ps_INDR_Type is inserted unquoted, so it must be text that forms a valid SQL
                // value for INDR_Type.
                ls_Sql = "SELECT * FROM M_LeakageBreaker Where Series = {0} And Current_Leakage = {1} And INDR_Type = {2}";
                ls_Sql = String.Format(ls_Sql, StringAdd(ps_Series), pi_Current_Leakage, ps_INDR_Type);

                executeSelectQuery(ls_Sql, ref dt);

                pdt_Table = dt.Copy();
                releaseDataTable(ref dt);
            } catch (System.Exception ex) {
                SubMessageOut(1, "Get_Current_Leakage: " + ex.Message.ToString());
            }
            return pdt_Table;
        }


        /// <summary>
        /// 動力線ユーザー初期値情報取得
        /// </summary>
        /// <param name="pi_kind">取得情報区分　0:初期値情報、1:機器情報、2:ユーザー変更情報</param>
        /// <returns>系列テーブル</returns>
        public DataTable Get_PowerLineInfo(int pi_kind) {

            DataTable pdt = null;
            DataTable dt = null;

            string ls_Sql = "";
            // pi_kind 1 reads D_Project_Power and 2 reads M_User_ModfyPower. Any other value,
            // including 0, reads M_Userdefault_Power.
            string ls_Table = "M_Userdefault_Power";

            if (pi_kind == 1) {
                ls_Table = "D_Project_Power";
            } else if (pi_kind == 2) {
                ls_Table = "M_User_ModfyPower";
            }


            try {

                ls_Sql = "SELECT * FROM {0}";
                ls_Sql = String.Format(ls_Sql, ls_Table);

                executeSelectQuery(ls_Sql, ref dt);
                pdt = dt.Copy();
                releaseDataTable(ref dt);

                // The returned copy is named after the table it came from, with the D_ and M_
                // prefixes dropped for the default and project tables.
                if (pi_kind == 1) {
                    pdt.TableName = "Project_Power";
                } else if (pi_kind == 2) {
                    pdt.TableName = "M_User_ModfyPower";
                } else {
                    pdt.TableName = "Userdefault_Power";
                }

            } catch (System.Exception ex) {
                SubMessageOut(1, "Get_PowerLineInfo: " + ex.Message.ToString());
            }
            return pdt;
        }

        /// <summary>
        /// 動力線代表系列ブレーカー情報取得
        /// </summary>
        /// <param name="pi_kind">取得情報区分　0:初期値情報、1:機器情報</param>
        /// <param name="pi_Material_Kind">区分</param>
        /// <param name="ps_Series">Series</param>
        /// <param name="ps_Type_No">TypeNo</param>
        /// <param name="ps_Model_No">ModelNo</param>
        /// <returns>系列テーブル</returns>
        public DataTable Get_PowerLineInfo(int pi_kind, int pi_Material_Kind, string ps_Series, string ps_Type_No, string ps_Model_No) {

            DataTable pdt = null;
            DataTable dt = null;

            string ls_Sql = "";
            // Only pi_kind 1 switches to the project table. Every other value reads the user
            // default table.
            string ls_Table = "M_Userdefault_Power";

            if (pi_kind == 1) {
                ls_Table = "D_Project_Power";
            }

            try {

                ls_Sql = "SELECT * FROM {0} Where Material_Kind = {1} And Series = {2} And Type_No = {3} And Model_No = {4}";
                // Only the series goes through StringAdd. Type_No and Model_No are inserted as
                // given, so they must already be valid SQL values.
                ls_Sql = String.Format(ls_Sql, ls_Table, pi_Material_Kind, StringAdd(ps_Series), ps_Type_No, ps_Model_No);

                executeSelectQuery(ls_Sql, ref dt);
                pdt = dt.Copy();
                releaseDataTable(ref dt);

            } catch (System.Exception ex) {
                SubMessageOut(1, "Get_PowerLineInfo: " + ex.Message.ToString());
            }
            return pdt;
        }


        /// <summary>
        /// 使用中の動力線機器情報取得
        /// </summary>
        /// <returns>系列テーブル</returns>
        public DataTable Get_Used_D_Project_Power() {

            // Marks which D_Project_Power rows are in use by writing UseFlg in the database, then
            // returns the flagged rows. The UPDATE order matters because the first one clears
            // every flag and each later one only sets flags.
            DataTable pdt = null;
            DataTable dt = null;

            string ls_Sql = "";

            try {

                // Resets every row so that flags from an earlier call do not carry over.
                ls_Sql = "UPDATE D_Project_Power SET UseFlg = 0";
                executeQuery(ls_Sql);

                // Material kinds 13 and 14 are flagged for every series without any further check.
                ls_Sql = "UPDATE D_Project_Power SET UseFlg = 1 WHERE Material_Kind = 13 Or Material_Kind = 14";
                executeQuery(ls_Sql);

                // Kind 1 rows of any series other than V2 are flagged wholesale. V2 kind 1 rows
                // are flagged selectively in the loop below.
                ls_Sql = "UPDATE D_Project_Power SET UseFlg = 1 WHERE Material_Kind = 1 And Series <> {0}";
                ls_Sql = String.Format(ls_Sql, StringAdd(enm_Series.V2.ToString()));
                executeQuery(ls_Sql);

                // Collects the distinct sub-models that M_Outdr_Comb lists for the V2 outdoor
                // units present in D_Outdoor.
                ls_Sql = "SELECT DISTINCT M_Outdr_Comb.OutDR_SubModel AS Mode_No FROM D_Outdoor INNER JOIN M_Outdr_Comb ON D_Outdoor.Outdr_Model = M_Outdr_Comb.OutDR_Model WHERE D_Outdoor.Series = {0}";
                ls_Sql = String.Format(ls_Sql, StringAdd(enm_Series.V2.ToString()));
                executeSelectQuery(ls_Sql, ref dt);
                // One UPDATE runs per sub-model, flagging only the V2 kind 1 power rows whose
                // Model_No matches. Mode_No is inserted unquoted.
                foreach (DataRow dr in dt.Rows) {
                    ls_Sql = "UPDATE D_Project_Power SET UseFlg = 1 WHERE Material_Kind = 1 AND Series = {0} AND Model_No = {1}";
                    ls_Sql = String.Format(ls_Sql, StringAdd(enm_Series.V2.ToString()), dr["Mode_No"].ToString());
                    executeQuery(ls_Sql);
                }

                // Kind 2 rows of series V2 are flagged only when D_Indoor holds an indoor unit of
                // the same series and model.
                ls_Sql = "UPDATE D_Project_Power INNER JOIN D_Indoor ON (D_Project_Power.Model_No = D_Indoor.INDR_Model) AND (D_Project_Power.Series = D_Indoor.Series) SET D_Project_Power.UseFlg = 1 " +
                         "WHERE (((D_Project_Power.Material_Kind) = 2) AND ((D_Project_Power.Series) = {0}))";
                ls_Sql = String.Format(ls_Sql, StringAdd(enm_Series.V2.ToString()));
                executeQuery(ls_Sql);

                ls_Sql = "SELECT * From D_Project_Power Where UseFlg = 1";
                // Reusing dt by reference replaces the table left by the sub-model query with the
                // flagged rows.
                executeSelectQuery(ls_Sql, ref dt);
                pdt = dt.Copy();
                releaseDataTable(ref dt);

                pdt.TableName = "Project_Power";

            } catch (System.Exception ex) {
                SubMessageOut(1, "Get_Used_D_Project_Power: " + ex.Message.ToString());
            }
            return pdt;
        }


        /// <summary>
        /// 動力線対象機器一覧取得
        /// </summary>
        /// <param name="pi_Material_Kind">区分</param>
        /// <returns>系列テーブル</returns>
        public DataTable get_PowerLine_Units(int pi_Material_Kind) {
            DataTable pdt = null;
            DataTable dt = null;

            string ls_Sql = "";

            try {

                // Every branch aliases its columns to the same set: Series, Type_No, Model_No,
                // three model names, MCA, MFA, Cable_Size, PS and Discon_Flg. Values a source
                // lacks are filled with '' or 0, so callers can treat all kinds alike. A kind not
                // listed leaves the SQL text empty.
                switch (pi_Material_Kind) {
                    case 1:     //室外機
                        // The bracketed derived table lists distinct series, outdoor type and
                        // sub-model combinations from M_Outdr_Select and M_Outdr_Comb. The
                        // sub-model is then joined to M_Outdoor, so each row describes a component
                        // model and not the combined one.
                        ls_Sql = "SELECT disttbl.Series As Series, disttbl.OutDR_Type As Type_No, M_Outdoor.OutDR_Model As Model_No, M_Outdoor.OutDR_Name_F As Model_Name_F, M_Outdoor.OutDR_Name_G As Model_Name_G, M_Outdoor.OutDR_Name_X As Model_Name_X, " +
                                 "M_Outdoor.Cable_Size As Cable_Size, M_Outdoor.MCA As MCA, M_Outdoor.MFA As MFA, M_Outdoor.PS As PS, M_Outdoor.Discon_Flg As Discon_Flg " +
                                 "FROM [SELECT distinct M_Outdr_Select.Series, M_Outdr_Select.OutDR_Type, M_Outdr_Comb.OutDR_SubModel FROM M_Outdr_Select INNER JOIN M_Outdr_Comb ON M_Outdr_Select.OutDR_Model = M_Outdr_Comb.OutDR_Model]. AS disttbl INNER JOIN M_Outdoor ON disttbl.OutDR_SubModel = M_Outdoor.OutDR_Model";
                        break;
                    case 2:     //室内機
                        // Indoor units of series J are excluded, and only INDR_Type values below
                        // 30001 are kept. Breaker is exposed as MFA.
                        ls_Sql = "SELECT M_Indr_Select.Series, M_Indr_Select.INDR_Type As Type_No, M_Indoor.INDR_Model As Model_No, M_Indoor.INDR_Name_F As Model_Name_F, M_Indoor.INDR_Name_G As Model_Name_G, M_Indoor.INDR_Name_X As Model_Name_X, " +
                                 "M_Indoor.MCA As MCA, M_Indoor.Breaker As MFA, '' As Cable_Size, '' As PS, M_Indoor.Discon_Flg As Discon_Flg FROM M_Indr_Select INNER JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model Where M_Indr_Select.Series <> {0} And M_Indr_Select.INDR_Type < {1}";
                        ls_Sql = String.Format(ls_Sql, StringAdd(enm_Series.J.ToString()), 30001);
                        break;
                    case 13:    //ヘッダ―
                        // Header rows are fixed to series 'FM' with HdrInfo below 10. RCA is
                        // reported as MCA and Dia_LN as Cable_Size.
                        ls_Sql = "SELECT Series, 0 As Type_No, HdrInfo As Model_No, Hdr_Model_F As Model_Name_F, Hdr_Model_G As Model_Name_G, Hdr_Model_X As Model_Name_X, RCA As MCA, Breaker As MFA, Dia_LN As Cable_Size, PS, 0 As Discon_Flg FROM M_Header WHERE Series = 'FM' AND HdrInfo < 10";
                        break;
                    case 14:    //JOINT 
                        ls_Sql = "SELECT Distinct Series, NozzleNos As Type_No, Rb_model As Model_No, Rb_Model_F As Model_Name_F, Rb_Model_G As Model_Name_G, Rb_Model_X As Model_Name_X, MCA, Breaker As MFA, '' As Cable_Size, '' As PS, 0 As Discon_Flg FROM M_RbUnit";
                        break;
                    case 3:     //リモコン
                        // Controllers are taken for series V2 through indoor models whose
                        // INDR_Type is 30001 or more. That is the range the indoor branch above
                        // leaves out.
                        ls_Sql = "SELECT DISTINCT M_Controller.Series As Series, M_Controller.CntrllrID As Type_No, M_Controller.CntrllrID As Model_No, M_Controller.CtrName_F As Model_Name_F, M_Controller.CtrName_G As Model_Name_G, M_Controller.CtrName_X As Model_Name_X, " +
                                 "'' As MCA, '' As MFA, '' As Cable_Size, '' As PS, 0 As Discon_Flg FROM (M_Controller INNER JOIN M_Indoor ON M_Controller.CntrllrID = M_Indoor.CntrllrID) INNER JOIN M_Indr_Select ON M_Indoor.INDR_Model = M_Indr_Select.INDR_Model WHERE M_Controller.Series = {0} And M_Indr_Select.INDR_Type >= {1}";
                        ls_Sql = String.Format(ls_Sql, StringAdd(enm_Series.V2.ToString()), 30001);
                        break;
                }

                executeSelectQuery(ls_Sql, ref dt);
                pdt = dt.Copy();
                releaseDataTable(ref dt);
            } catch (System.Exception ex) {
                SubMessageOut(1, "get_PowerLineItem_Outdoor: " + ex.Message.ToString());
            }
            return pdt;
        }


        /// <summary>
        /// 幹線動力線情報取得
        /// </summary>
        /// <param name="pi_kind">取得情報区分　0:初期値情報、1:機器情報、2:ユーザー変更情報</param>
        /// <returns>系列テーブル</returns>
        public DataTable Get_TotalPowerLineInfo(int pi_kind) {

            DataTable pdt = null;
            DataTable dt = null;

            string ls_Sql = "";
            // pi_kind 1 reads D_Project_TtlPower and 2 reads M_User_ModfyTtlPower. Any other value
            // reads M_Userdefault_TtlPower. The copy is renamed the same way as in
            // Get_PowerLineInfo.
            string ls_Table = "M_Userdefault_TtlPower";

            if (pi_kind == 1) {
                ls_Table = "D_Project_TtlPower";
            } else if (pi_kind == 2) {
                ls_Table = "M_User_ModfyTtlPower";
            }

            try {

                ls_Sql = "SELECT * FROM {0}";
                ls_Sql = String.Format(ls_Sql, ls_Table);

                executeSelectQuery(ls_Sql, ref dt);
                pdt = dt.Copy();
                releaseDataTable(ref dt);

                if (pi_kind == 1) {
                    pdt.TableName = "Project_TtlPower";
                } else if (pi_kind == 2) {
                    pdt.TableName = "M_User_ModfyTtlPower";
                } else {
                    pdt.TableName = "Userdefault_TtlPower";
                }

            } catch (System.Exception ex) {
                SubMessageOut(1, "Get_TotalPowerLineInfo: " + ex.Message.ToString());
            }
            return pdt;
        }


        /// <summary>
        /// 幹線動力線情報取得
        /// </summary>
        /// <param name="pi_kind">取得情報区分　0:初期値情報、1:機器情報</param>
        /// <returns>系列テーブル</returns>
        public DataTable Get_TotalPowerLineInfo(int pi_kind, string ps_Series, string ps_Outdr_Type) {

            DataTable pdt = null;
            DataTable dt = null;

            string ls_Sql = "";
            // Only pi_kind 1 switches to the project table. Every other value reads the user
            // default table.
            string ls_Table = "M_Userdefault_TtlPower";

            if (pi_kind == 1) {
                ls_Table = "D_Project_TtlPower";
            }

            try {

                ls_Sql = "SELECT * FROM {0} Where Series = {1} And Outdr_Type = {2}";
                ls_Sql = String.Format(ls_Sql, ls_Table, StringAdd(ps_Series), ps_Outdr_Type);
                // When no row exists for the exact outdoor type, the query falls back to the
                // series rows stored with Outdr_Type 0. Example: type 5 with no entry returns the
                // type 0 rows for that series. ps_Outdr_Type is inserted unquoted.
                if (executeSelectQuery(ls_Sql, ref dt) == 0) {
                    ls_Sql = "SELECT * FROM {0} Where Series = {1} And Outdr_Type = 0";
                    ls_Sql = String.Format(ls_Sql, ls_Table, StringAdd(ps_Series));
                    executeSelectQuery(ls_Sql, ref dt);
                }
                pdt = dt.Copy();
                releaseDataTable(ref dt);

            } catch (System.Exception ex) {
                SubMessageOut(1, "Get_TotalPowerLineInfo: " + ex.Message.ToString());
            }
            return pdt;
        }
    }

}
