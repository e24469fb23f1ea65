/*
 * Builds SQL text for an Access-style database and returns the results as DataTables: outdoor
 * options, drawing file names, leakage breakers, per-unit and total power line data, MFA flags,
 * indoor option exceptions and slim model selections. Nearly every reader follows the same path:
 * it composes the query with string.Format, fills a local table through executeSelectQuery, keeps
 * a Copy of it and passes the local table to releaseDataTable. Exceptions are caught and reported
 * through SubMessageOut with code 1. A failure before the copy therefore leaves the caller with
 * null, and int, string and out results keep their starting values. The brand comes from the first
 * row of Utils._dtPrefernce. Get_Used_D_Project_Power writes UseFlg in D_Project_Power before it
 * reads, so its result depends on the rows in D_Outdoor and D_Indoor at call time.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ClosedXML.Excel;

namespace NewVRF
{
    public partial class MDB_Access
    {
        /// <summary>
        /// Narrows D_OutdrOption one step at a time. An empty ps_Series selects every row, an empty
        /// ps_Outdr_Index filters by series only, pi_Kind 0 filters by series and outdoor index,
        /// and any other kind must match all five keys. pi_SeqNo and pi_Optn_ID count only in that
        /// last case: for a call with index "3", kind 0, SeqNo 5 and Optn_ID 7, the filter is
        /// series and index 3, and 5 and 7 are ignored. Series goes through StringAdd, while the
        /// index text is inserted as given.
        /// </summary>
        public DataTable Get_D_OutdrOption(string ps_Series, string ps_Outdr_Index, int pi_Kind, int pi_SeqNo, int pi_Optn_ID)
        {
            DataTable dtRet=null;
            DataTable dt = null;
            string sqlStr = "";

            try
            {
                if (ps_Series == "")
                {
                    sqlStr = "Select * From D_OutdrOption";
                }
                else if (ps_Outdr_Index == "")
                {
                    sqlStr = "Select * From D_OutdrOption Where Series = {0}";
                    sqlStr = string.Format(sqlStr, StringAdd(ps_Series));
                }
                else if (pi_Kind==0)
                {
                    sqlStr = "Select * From D_OutdrOption Where Series = {0} And Outdr_Index = {1}";
                    sqlStr = string.Format(sqlStr, StringAdd(ps_Series), ps_Outdr_Index);
                }
                else
                {
                    sqlStr = "Select * From D_OutdrOption Where Series = {0} And Outdr_Index = {1} And Kind = {2} And SeqNo = {3} And Optn_ID = {4}";
                    sqlStr = string.Format(sqlStr, StringAdd(ps_Series), ps_Outdr_Index, pi_Kind, pi_SeqNo, pi_Optn_ID);
                }
                executeSelectQuery(sqlStr, ref dt);
                // The copy is what gets returned, because dt is handed to releaseDataTable on the
                // next line.
                dtRet = dt.Copy();
                releaseDataTable(ref dt);

                // The returned table is named D_OutdrOption whichever of the four filters ran.
                dtRet.TableName = "D_OutdrOption";
            }
            catch (Exception ex)
            {
                // If the query fails before the copy, dtRet stays null and null is returned.
                SubMessageOut(1, "Get_D_OutdrOption: " + ex.Message.ToString());
            }

            return dtRet;
        }

        /// <summary>
        /// Totals Nos for each series, outdoor index, kind, sequence and option, and adds the
        /// option's F, G and X names and its option kind. The LEFT JOINs keep D_OutdrOption rows
        /// whose Optn_ID has no M_Option entry, so those rows come back with null names and kind.
        /// Material_Kind starts as an empty text column and is filled in afterwards.
        /// </summary>
        public DataTable get_OutdoorOption_Report(string ps_Series)
        {
            DataTable dtRet = null;
            DataTable dt = null;
            string sqlStr = "";
            try
            {
                // HAVING filters on Series after grouping. Because Series is a grouping column,
                // only the chosen series' groups remain, the same as a WHERE would give.
                sqlStr = "SELECT D_OutdrOption.Series, D_OutdrOption.Outdr_Index, D_OutdrOption.Kind, "
                                    + "D_OutdrOption.SeqNo, Sum(D_OutdrOption.Nos) AS Sum_Nos, "
                                    + "M_Option.OPnName_F, M_Option.OPnName_G, M_Option.OPnName_X, "
                                    + "M_OptionKind.Optn_Kind, M_Option.Optn_ID, '' As Material_Kind "

                                    + "FROM (D_OutdrOption LEFT JOIN M_Option ON D_OutdrOption.Optn_ID = M_Option.Optn_ID) "
                                    + "LEFT JOIN M_OptionKind ON M_Option.Optn_Kind = M_OptionKind.Optn_Kind "

                                    + "GROUP BY D_OutdrOption.Series, D_OutdrOption.Outdr_Index, D_OutdrOption.Kind, "
                                    + "D_OutdrOption.SeqNo, M_Option.OPnName_F, M_Option.OPnName_G, M_Option.OPnName_X, "
                                    + "M_OptionKind.Optn_Kind, M_Option.Optn_ID "

                                    + "HAVING D_OutdrOption.Series ={0}";
                sqlStr = string.Format(sqlStr, StringAdd(ps_Series));

                executeSelectQuery(sqlStr, ref dt);
                dtRet = dt.Copy();
                releaseDataTable(ref dt);

                // Fills Material_Kind one row at a time through Get_Material_Kind_SN, using the
                // same series and the row's Optn_ID, so there is one extra lookup per grouped row.
                // If a lookup throws, the partly filled copy is still returned, because dtRet was
                // assigned before the loop.
                for (int i = 0; i < dtRet.Rows.Count; i++)
                {
                    dtRet.Rows[i]["Material_Kind"] = Get_Material_Kind_SN(ps_Series, dtRet.Rows[i]["Optn_ID"].ToString());
                }

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_OutdoorOption_Report: " + ex.Message.ToString());
            }

            return dtRet;

        }
        /// <summary>
        /// Lists summed option quantities for one series and outdoor index, grouped by indoor
        /// index, material kind, model code and type. The first SELECT covers material kinds 4, 9
        /// and 10 and takes the unit name from D_Indoor, so rows with no indoor of the same index
        /// and series are dropped there. The second SELECT adds kind 10 rows whose INDR_Index is
        /// 9999 or more and names them from T_Option.Indoor. UNION merges rows that are identical
        /// in every column, and the final ORDER BY sorts the combined set.
        /// </summary>
        public DataTable get_Output_Option_New(string ws_Series, string ps_Outdr_Index)
        {
            DataTable dtRet = null;
            DataTable dt = null;
            string sqlStr = "";
            try
            {

                sqlStr = "SELECT T_Option.INDR_Index, T_Option.Material_Kind, T_Option.ModelCD, Sum(T_Option.Quantity) AS Sum_Quantity, T_Option.Type, D_Indoor.INDR_UName "
							+ "FROM T_Option INNER JOIN D_Indoor ON (T_Option.INDR_Index = D_Indoor.INDR_Index) AND (T_Option.Series = D_Indoor.Series) "
							+ "WHERE T_Option.Series = {0} AND T_Option.Outdr_Index ={1} "
							+ "GROUP BY T_Option.INDR_Index, T_Option.Material_Kind, T_Option.ModelCD, T_Option.Type, D_Indoor.INDR_UName "
							+ "HAVING ((T_Option.Material_Kind) = 4 Or (T_Option.Material_Kind) = 9 Or (T_Option.Material_Kind) = 10) "

								+ "Union "

							+ "SELECT T_Option.INDR_Index, T_Option.Material_Kind, T_Option.ModelCD, Sum(T_Option.Quantity) AS Sum_Quantity, T_Option.Type, T_Option.Indoor AS INDR_UName "
							+ "FROM T_Option "
							+ "WHERE T_Option.Series = {0} AND T_Option.Outdr_Index = {1} "
							+ "GROUP BY T_Option.INDR_Index, T_Option.Material_Kind, T_Option.ModelCD, T_Option.Type, T_Option.Indoor "
							+ "HAVING (((T_Option.INDR_Index) >= 9999) AND ((T_Option.Material_Kind)=10)) "
                            + "ORDER BY T_Option.INDR_Index, T_Option.Material_Kind, T_Option.ModelCD";

                // {0} and {1} each appear twice in the template. string.Format fills every
                // occurrence, so one series and one index serve both SELECTs.
                sqlStr = string.Format(sqlStr, StringAdd(ws_Series), ps_Outdr_Index);

                executeSelectQuery(sqlStr, ref dt);

                dtRet = dt.Copy();
                releaseDataTable(ref dt);

            }
            catch (Exception ex)
            {

                // On failure dtRet stays null.
                SubMessageOut(1, "get_Output_Option: " + ex.Message.ToString());
            }

            return dtRet;

        }
        /// <summary>
        /// Lists the models of one kind that have a drawing file, with series, type and F/G/X
        /// names. The chosen file column is aliased DXL_FLName, so callers read one column name
        /// whatever the direction or brand. pi_kind 0 reads outdoor models, 1 indoor models, 2
        /// M_Header and 3 M_RbUnit; any other value leaves the query text empty.
        /// </summary>
        public DataTable Get_DXFFilesInfo(int pi_kind, int pi_dir)
        {
            DataTable dtRet = null;
            DataTable dt = null;
            string sqlStr = "";
            // Brand 1 switches to the G-suffixed file columns below.
            int pi_Brand = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());


            string field = "DXL_FLName";

            // pi_dir 1 picks DXL_FLName_3D, or DXL_FLName_3DG for brand 1. Any other pi_dir keeps
            // DXL_FLName, or DXL_FLName_2DG for brand 1. For example, pi_dir 0 with brand 1 gives
            // DXL_FLName_2DG, and pi_dir 1 with brand 0 gives DXL_FLName_3D.
            if (pi_dir == 1)
            {
                field="DXL_FLName_3D";
                if (pi_Brand == 1)
                {
                    field = "DXL_FLName_3DG";					
                }
                
            }
            else
            {
                if (pi_Brand == 1)
                {
                    field = "DXL_FLName_2DG";
                }
            }

            try
            {
                if (pi_kind == 0)
                {
                    // BrandFlag is compared with brand plus one. Brand 0 therefore admits types
                    // flagged 0 or 1, and brand 1 admits flags 0 or 2; types flagged 0 appear for
                    // every brand.
                    int brandInt = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) + 1;  //For SQL of Ms Access Selection

                    sqlStr = " SELECT M_Outdr_Select.Series As Series, M_Outdr_Select.OutDR_Type As TypeNo, M_Language.Message As TypeName, "
                            + "M_Outdr_Select.OutDR_Model As ModelNo, M_Outdoor.OutDR_Name_F As ModelName_F, M_Outdoor.OutDR_Name_G As ModelName_G, "
                            + "M_Outdoor.OutDR_Name_X As ModelName_X, M_Outdoor.{1} As DXL_FLName "

                            + "FROM ((M_Outdr_Select INNER JOIN M_OutdrType ON M_Outdr_Select.OutDR_Type = M_OutdrType.OutDR_Type) "
                            + "INNER JOIN M_Language ON M_OutdrType.Msg_No = M_Language.Msg_No) "
                            + "INNER JOIN M_Outdoor ON M_Outdr_Select.OutDR_Model = M_Outdoor.OutDR_Model "

                            + "WHERE M_Outdoor.{1} Is Not Null AND (M_OutdrType.BrandFlag = 0 or M_OutdrType.BrandFlag = {0})";

                    // {1} is the column name and is used twice. The Is Not Null test drops models
                    // that have no file for this direction and brand.
                    sqlStr = string.Format(sqlStr, brandInt, field);

                }
                else if (pi_kind == 1)
                {
                    // Indoor types are matched on both type number and series, so a type defined
                    // for another series does not attach.
                    sqlStr = " SELECT M_Indr_Select.Series As Series, M_Indr_Select.INDR_Type As TypeNo, M_Language.Message As TypeName, "
                            + "M_Indr_Select.INDR_Model As ModelNo, M_Indoor.INDR_Name_F As ModelName_F, M_Indoor.INDR_Name_G As ModelName_G, "
                            + "M_Indoor.INDR_Name_X As ModelName_X, M_Indoor.{0} As DXL_FLName "

                            + "FROM (M_Indr_Select INNER JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model) "
                            + "INNER JOIN (M_IndrType INNER JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No) "
                            + "ON (M_Indr_Select.INDR_Type = M_IndrType.INDR_Type) AND (M_Indr_Select.Series = M_IndrType.Series) "

                            + "WHERE M_Indoor.{0} Is Not Null";

                    sqlStr = string.Format(sqlStr, field);
                }
                else if (pi_kind == 2)
                {
                    // Header rows have no type, so HdrInfo stands in the place of a type and model
                    // number.
                    sqlStr = "SELECT Series, HdrInfo, Hdr_Model_F AS ModelName_F, Hdr_Model_G AS ModelName_G, Hdr_Model_X AS ModelName_X, {0} As DXL_FLName FROM M_Header "
                            + "WHERE {0} Is Not Null";
                    sqlStr = string.Format(sqlStr, field);
                }
                else if (pi_kind == 3)
                {
                    // NozzleNos is returned in its own column beside the Rb_Model names.
                    sqlStr = "SELECT Series, NozzleNos, Rb_Model_F AS ModelName_F, Rb_Model_G AS ModelName_G, Rb_Model_X AS ModelName_X, {0}  As DXL_FLName FROM M_RbUnit "
                            + "WHERE {0} Is Not Null";
                    sqlStr = string.Format(sqlStr, field);
                }

                // With a pi_kind outside 0 to 3, this call receives an empty query text.
                executeSelectQuery(sqlStr, ref dt);
                dtRet = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                // The message is tagged with the method name.
                SubMessageOut(1, "Get_DXFFilesInfo: " + ex.Message.ToString());
            }

            return dtRet;
        }
        /// <summary>
        /// Uses the same column and brand choice as Get_DXFFilesInfo but reads the _SN selection
        /// tables. Only pi_kind 0 (outdoor) and 1 (indoor) build a query; other kinds leave the
        /// text empty.
        /// </summary>
        public DataTable Get_DXFFilesInfo_SG(int pi_kind, int pi_dir)
        {
            DataTable dtRet = null;
            DataTable dt = null;
            string sqlStr = "";
            int pi_Brand = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());

            string field = "DXL_FLName";

            if (pi_dir == 1)
            {
                field = "DXL_FLName_3D";
                if (pi_Brand == 1)
                {
                    field = "DXL_FLName_3DG";					
                }
				
            }
            else
            {
                if (pi_Brand == 1)
                {
                    field = "DXL_FLName_2DG";
                }
            }

            try
            {
                if (pi_kind == 0)
                {
                    // As in Get_DXFFilesInfo, BrandFlag must be 0 or the brand plus one.
                    int brandInt = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) + 1;  //For SQL of Ms Access Selection

                    // The outdoor model is reached through M_Indr_Connect_SN, and its type comes
                    // from the joined M_Indr_Select_SN row. With no DISTINCT, an outdoor model is
                    // listed once for each joined indoor selection row, possibly with different
                    // types.
                    sqlStr = " SELECT M_Indr_Connect_SN.Series As Series, M_Indr_Connect_SN.OutDR_Model As ModelNo, "
                        + "M_Indr_Select_SN.OutDR_Type As TypeNo, M_Language.Message As TypeName, M_Outdoor.OutDR_Name_F As ModelName_F, "
                        + "M_Outdoor.OutDR_Name_G As ModelName_G, M_Outdoor.OutDR_Name_X As ModelName_X, M_Outdoor.{1} As DXL_FLName "

                        + "FROM (((M_Indr_Connect_SN INNER JOIN M_Indr_Select_SN ON M_Indr_Connect_SN.INDR_Model = M_Indr_Select_SN.INDR_Model) "
                        + "INNER JOIN M_OutdrType ON M_Indr_Select_SN.OutDR_Type = M_OutdrType.OutDR_Type) "
                        + "INNER JOIN M_Language ON M_OutdrType.Msg_No = M_Language.Msg_No) "
                        + "INNER JOIN M_Outdoor ON M_Indr_Connect_SN.OutDR_Model = M_Outdoor.OutDR_Model "

                        + "WHERE M_Outdoor.{1} Is Not Null AND (M_OutdrType.BrandFlag = 0 or M_OutdrType.BrandFlag = {0})";

                    sqlStr = string.Format(sqlStr, brandInt, field);

                }
                else if (pi_kind == 1)
                {
                    // The type number comes from M_IndrType, matched on both series and type with
                    // the selection row.
                    sqlStr = " SELECT M_Indr_Select_SN.Series As Series, M_IndrType.INDR_Type As TypeNo, M_Language.Message As TypeName, "
                            + "M_Indr_Select_SN.INDR_Model As ModelNo, M_Indoor.INDR_Name_F As ModelName_F, "
                            + "M_Indoor.INDR_Name_G As ModelName_G, M_Indoor.INDR_Name_X As ModelName_X, M_Indoor.{0} As DXL_FLName "

                            + "FROM (M_Indr_Select_SN INNER JOIN (M_Language INNER JOIN M_IndrType "
                            + "ON M_Language.Msg_No = M_IndrType.Msg_No) ON (M_Indr_Select_SN.Series = M_IndrType.Series) "
                            + "AND (M_Indr_Select_SN.INDR_Type = M_IndrType.INDR_Type)) "
                            + "INNER JOIN M_Indoor ON M_Indr_Select_SN.INDR_Model = M_Indoor.INDR_Model "

                            + "WHERE M_Indoor.{0} Is Not Null";

                    sqlStr = string.Format(sqlStr, field);

                }

                executeSelectQuery(sqlStr, ref dt);
                dtRet = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_DXFFilesInfo: " + ex.Message.ToString());
            }

            return dtRet;
        }
        /// <summary>
        /// Returns each leakage current once, in ascending order. The value is aliased as both
        /// DisplayMember and ValueMember, so a list control can name both columns.
        /// </summary>
        public DataTable Get_Current_Leakage()
        {
            DataTable dtRet = null;
            DataTable dt = null;
            string sqlStr = "";



            try
            {
                sqlStr = "SELECT distinct Current_Leakage As DisplayMember,  Current_Leakage As ValueMember FROM M_LeakageBreaker Order By Current_Leakage";
                executeSelectQuery(sqlStr, ref dt);
                dtRet = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_Current_Leakage: " + ex.Message.ToString());
            }

            return dtRet;
        }
        /// <summary>
        /// Reads M_LeakageBreaker rows that match series, leakage current and indoor type. Series
        /// goes through StringAdd; ps_INDR_Type is inserted as given.
        /// </summary>
        public DataTable Get_Current_Leakage(string ps_Series, int pi_Current_Leakage, string ps_INDR_Type)
        {
            DataTable dtRet = null;
            DataTable dt = null;
            string sqlStr = "";


            try
            {
                sqlStr = "SELECT * FROM M_LeakageBreaker Where Series = {0} And Current_Leakage = {1} And INDR_Type = {2}";

                sqlStr = string.Format(sqlStr, StringAdd(ps_Series), pi_Current_Leakage, ps_INDR_Type);

                executeSelectQuery(sqlStr, ref dt);
                dtRet = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_Current_Leakage: " + ex.Message.ToString());
            }

            return dtRet;
        }
        /// <summary>
        /// Reads a whole per-unit power table chosen by pi_kind: 1 reads D_Project_Power, 2 reads
        /// M_User_ModfyPower, and any other value reads M_Userdefault_Power.
        /// </summary>
        public DataTable Get_PowerLineInfo(int pi_kind)
        {
            DataTable dtRet = null;
            DataTable dt = null;
            String sqlStr = "";
            string tbl = "M_Userdefault_Power";

            if (pi_kind == 1)
            {
                //Project
                tbl = "D_Project_Power";
            }
            else if (pi_kind == 2)
            {
                //User
                tbl = "M_User_ModfyPower";
            }

            try
            {
                //0-->Userdefault    1-->Project   2-->User

                sqlStr = "SELECT * FROM {0}";
                sqlStr = string.Format(sqlStr, tbl);

                executeSelectQuery(sqlStr, ref dt);
                dtRet = dt.Copy();
                releaseDataTable(ref dt);

                // Here kind 1 is named "Project_Power" and the default "Userdefault_Power", the
                // same pairing as Get_TotalPowerLineInfo(int).
                if (pi_kind == 1)
                {
                    dtRet.TableName = "Project_Power";
                }
                else if (pi_kind == 2)
                {
                    // Kind 2 keeps its source table's name as the table name.
                    dtRet.TableName = "M_User_ModfyPower";
                }
                else
                {
                    dtRet.TableName = "Userdefault_Power";
                }
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_PowerLineInfo: " + ex.Message.ToString());
            }

            return dtRet;
        }


        /// <summary>
        /// Filters a power table by material kind, series, type and model. Only kind 1 switches to
        /// D_Project_Power; kind 2 reads M_Userdefault_Power here, unlike the one-argument
        /// overload. Series goes through StringAdd, while ps_Type_No and ps_Model_No are inserted
        /// as given. No table name is set here.
        /// </summary>
        public DataTable Get_PowerLineInfo(int pi_kind, int pi_Material_Kind, string ps_Series, string ps_Type_No, string ps_Model_No)
        {
            DataTable dtRet = null;
            DataTable dt = null;
            String sqlStr = "";
            string tbl = "M_Userdefault_Power";

            if (pi_kind == 1)
            {
                //Project
                tbl = "D_Project_Power";
            }

            try
            {
                //0-->Userdefaut    1-->Project

                sqlStr = "SELECT * FROM {0} Where Material_Kind = {1} And Series = {2} And Type_No = {3} And Model_No = {4}";
                sqlStr = string.Format(sqlStr, tbl, pi_Material_Kind, StringAdd(ps_Series), ps_Type_No, ps_Model_No);

                executeSelectQuery(sqlStr, ref dt);
                dtRet = dt.Copy();
                releaseDataTable(ref dt);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_PowerLineInfo: " + ex.Message.ToString());
            }

            return dtRet;
        }


        /// <summary>
        /// Recomputes UseFlg across D_Project_Power, then returns the flagged rows named
        /// Project_Power. The steps must run in this order: the reset comes first, so that rows
        /// flagged by an earlier call but no longer in use drop out, and each later UPDATE only
        /// sets flags.
        /// </summary>
        public DataTable Get_Used_D_Project_Power()
        {
            DataTable dtRet = null;
            DataTable dt = null;
            String sqlStr = "";

            try
            {
                // Clears every flag before the rules below set them again.
                sqlStr = "UPDATE D_Project_Power SET UseFlg = 0";
                executeQuery(sqlStr);

                // Material kinds 13 and 14 are always counted as used.
                sqlStr = "UPDATE D_Project_Power SET UseFlg = 1 WHERE Material_Kind = 13 Or Material_Kind = 14";
                executeQuery(sqlStr);

                // Kind 1 rows of every series other than V2 are all kept; V2 kind 1 rows are
                // decided per model below.
                sqlStr = "UPDATE D_Project_Power SET UseFlg = 1 WHERE Material_Kind = 1 And Series <> {0}";
                sqlStr = string.Format(sqlStr, StringAdd(enm_Series.V2.ToString()));
                executeQuery(sqlStr);

                // Collects the distinct sub-models of every combined outdoor model placed in
                // D_Outdoor for V2, aliased Mode_No.
                sqlStr = "SELECT DISTINCT M_Outdr_Comb.OutDR_SubModel AS Mode_No "
                        + "FROM D_Outdoor INNER JOIN M_Outdr_Comb ON D_Outdoor.Outdr_Model = M_Outdr_Comb.OutDR_Model "
                        + "WHERE D_Outdoor.Series = {0}";
                sqlStr = string.Format(sqlStr, StringAdd(enm_Series.V2.ToString()));
                executeSelectQuery(sqlStr, ref dt);

                // Runs one UPDATE per sub-model. A sub-model with no matching power row changes
                // nothing, and Model_No is inserted as its text.
                foreach (DataRow dr in dt.Rows)
                {
                    sqlStr = "UPDATE D_Project_Power SET UseFlg = 1 WHERE Material_Kind = 1 AND Series = {0} AND Model_No = {1}";
                    sqlStr = string.Format(sqlStr, StringAdd(enm_Series.V2.ToString()),dr["Mode_No"].ToString());
                    executeQuery(sqlStr);
                }

                // V2 kind 2 rows are flagged only when D_Indoor holds an indoor with the same
                // model and series. Kind 2 rows of other series, and any kind other than 1, 2, 13
                // and 14, stay at 0 and are left out of the result.
                sqlStr = "UPDATE D_Project_Power INNER JOIN D_Indoor ON (D_Project_Power.Model_No = D_Indoor.INDR_Model) "
                         + "AND (D_Project_Power.Series = D_Indoor.Series) "
                         + "SET D_Project_Power.UseFlg = 1 "
                         + "WHERE (((D_Project_Power.Material_Kind) = 2) AND ((D_Project_Power.Series) = {0}))";
                sqlStr = string.Format(sqlStr, StringAdd(enm_Series.V2.ToString()));
                executeQuery(sqlStr);

                sqlStr = "SELECT * From D_Project_Power Where UseFlg = 1";
                executeSelectQuery(sqlStr, ref dt);
                dtRet = dt.Copy();

                releaseDataTable(ref dt);
                // The name matches the one Get_PowerLineInfo(1) gives its table.
                dtRet.TableName = "Project_Power";
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_Used_D_Project_Power: " + ex.Message.ToString());
            }

            return dtRet;

        }

        /// <summary>
        /// Lists power line candidates for one material kind. Every case uses the same column
        /// names: Series, Type_No, Model_No, Model_Name_F, Model_Name_G, Model_Name_X, MCA, MFA,
        /// Cable_Size, PS and Discon_Flg. Columns that a source lacks are filled with '' or 0.
        /// Kinds 1, 2, 3, 13 and 14 are handled; any other value leaves the query text empty.
        /// </summary>
        public DataTable get_PowerLine_Units(int pi_Material_Kind)
        {
            DataTable dtRet = null;
            DataTable dt = null;
            String sqlStr = "";

            try
            {
                switch (pi_Material_Kind)
                {
                    case 1:
                        //Outdoor
                        sqlStr = "SELECT disttbl.Series As Series, disttbl.OutDR_Type As Type_No, "
                                + "M_Outdoor.OutDR_Model As Model_No, M_Outdoor.OutDR_Name_F As Model_Name_F, "
                                + "M_Outdoor.OutDR_Name_G As Model_Name_G, M_Outdoor.OutDR_Name_X As Model_Name_X, "
                                + "M_Outdoor.Cable_Size As Cable_Size, M_Outdoor.MCA As MCA, M_Outdoor.MFA As MFA, "
                                + "M_Outdoor.PS As PS, M_Outdoor.Discon_Flg As Discon_Flg "
                               
                                + "FROM [SELECT distinct M_Outdr_Select.Series, M_Outdr_Select.OutDR_Type, M_Outdr_Comb.OutDR_SubModel "
                                + "FROM M_Outdr_Select "
                                + "INNER JOIN M_Outdr_Comb ON M_Outdr_Select.OutDR_Model = M_Outdr_Comb.OutDR_Model]. AS disttbl "

                                + "INNER JOIN M_Outdoor ON disttbl.OutDR_SubModel = M_Outdoor.OutDR_Model";
                        break;
                    case 2:
                        //Indoor
                        sqlStr = "SELECT M_Indr_Select.Series, M_Indr_Select.INDR_Type As Type_No, "
                                + "M_Indoor.INDR_Model As Model_No, M_Indoor.INDR_Name_F As Model_Name_F, "
                                + "M_Indoor.INDR_Name_G As Model_Name_G, M_Indoor.INDR_Name_X As Model_Name_X, "
                                + "M_Indoor.MCA As MCA, M_Indoor.Breaker As MFA, '' As Cable_Size, '' As PS, "
                                + "M_Indoor.Discon_Flg As Discon_Flg "

                                + "FROM M_Indr_Select INNER JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model "

                                + "Where M_Indr_Select.Series <> {0} And M_Indr_Select.INDR_Type < {1}";  
                        // Series J is excluded. The 30001 bound splits indoor types: types below
                        // it are listed here, and types from 30001 up are reached through case 3
                        // as controllers.
                        sqlStr = string.Format(sqlStr, StringAdd(enm_Series.J.ToString()), 30001);
                        break;
                    case 13:
                        //Hdr
                        sqlStr = "SELECT Series, 0 As Type_No, HdrInfo As Model_No, Hdr_Model_F As Model_Name_F, "
                                + "Hdr_Model_G As Model_Name_G, Hdr_Model_X As Model_Name_X, RCA As MCA, Breaker As MFA, "
                                + "Dia_LN As Cable_Size, PS, 0 As Discon_Flg "
                                
                                + "FROM M_Header WHERE Series = 'FM' AND HdrInfo < 10";
                        break;
                    case 14:
                        //Rb unit
                        sqlStr = "SELECT Distinct Series, NozzleNos As Type_No, Rb_model As Model_No, Rb_Model_F As Model_Name_F, "
                                + "Rb_Model_G As Model_Name_G, Rb_Model_X As Model_Name_X, MCA, Breaker As MFA, '' As Cable_Size, "
                                + "'' As PS, 0 As Discon_Flg "

                                + "FROM M_RbUnit";
                        break;
                    case 3:
                        // Lists V2 controllers linked to indoor types of 30001 or more. DISTINCT
                        // is needed because several indoor models can share one controller.
                        // CntrllrID fills both Type_No and Model_No.
                        sqlStr = "SELECT DISTINCT M_Controller.Series As Series, M_Controller.CntrllrID As Type_No, "
                                + "M_Controller.CntrllrID As Model_No, M_Controller.CtrName_F As Model_Name_F, "
                                + "M_Controller.CtrName_G As Model_Name_G, M_Controller.CtrName_X As Model_Name_X, "
                                + "'' As MCA, '' As MFA, '' As Cable_Size, '' As PS, 0 As Discon_Flg "

                                + "FROM (M_Controller INNER JOIN M_Indoor ON M_Controller.CntrllrID = M_Indoor.CntrllrID) "
                                + "INNER JOIN M_Indr_Select ON M_Indoor.INDR_Model = M_Indr_Select.INDR_Model "
                                + "WHERE M_Controller.Series = {0} And M_Indr_Select.INDR_Type >= {1}";

                        sqlStr = string.Format(sqlStr, StringAdd(enm_Series.V2.ToString()), 30001);

                        break;
                }

                executeSelectQuery(sqlStr, ref dt);
                dtRet = dt.Copy();
                releaseDataTable(ref dt);

            }
            catch (Exception ex)
            {
                // The message is tagged get_PowerLineItem_Outdoor for every material kind.
                SubMessageOut(1, "get_PowerLineItem_Outdoor: " + ex.Message.ToString());
            }

            return dtRet;

        }

        //Power line TTL
        public DataTable Get_TotalPowerLineInfo(int pi_kind)
        {
            // Reads a whole total power table with the same kind mapping as
            // Get_PowerLineInfo(int): 1 reads D_Project_TtlPower, 2 reads M_User_ModfyTtlPower,
            // and any other value reads M_Userdefault_TtlPower.
            DataTable dtRet = null;
            DataTable dt = null;
            String sqlStr = "";
            string tbl = "M_Userdefault_TtlPower";

            if (pi_kind == 1)
            {
                //Project
                tbl = "D_Project_TtlPower";
            }
            else if (pi_kind == 2)
            {
                //User
                tbl = "M_User_ModfyTtlPower";
            }


            try
            {
                //0-->Userdefault    1-->Project   2-->User
                sqlStr = "SELECT * FROM {0}";
                sqlStr = string.Format(sqlStr, tbl);

                executeSelectQuery(sqlStr, ref dt);
                dtRet = dt.Copy();

                releaseDataTable(ref dt);

                // Kind 1 reads D_Project_TtlPower and is named "Project_TtlPower"; the default
                // kind reads M_Userdefault_TtlPower and is named "Userdefault_TtlPower".
                if (pi_kind == 1)
                {
                    dtRet.TableName = "Project_TtlPower";
                }
                else if (pi_kind == 2)
                {
                    // Kind 2 keeps its source table's name as the table name.
                    dtRet.TableName = "M_User_ModfyTtlPower";
                }
                else
                {
                    dtRet.TableName = "Userdefault_TtlPower";
                }
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_TotalPowerLineInfo: " + ex.Message.ToString());
            }

            return dtRet;
        }

        public DataTable Get_TotalPowerLineInfo(int pi_kind, string ps_Series, string ps_Outdr_Type)
        {
            //pi_kind,  0-->Userdefault    1-->Project
            //If no row matches Outdr_Type, the row with Outdr_Type 0 is used.
            DataTable dtRet = null;
            // Only kind 1 switches to D_Project_TtlPower; kind 2 falls to M_Userdefault_TtlPower
            // here. Series goes through StringAdd, and ps_Outdr_Type is inserted as given.
            DataTable dt = null;

            String sqlStr = "";
            string tbl = "M_Userdefault_TtlPower";

            if (pi_kind == 1)
            {
                //Project
                tbl = "D_Project_TtlPower";
            }


            try
            {
                sqlStr = "SELECT * FROM {0} Where Series = {1} And Outdr_Type = {2}";
                sqlStr = string.Format(sqlStr, tbl, StringAdd(ps_Series), ps_Outdr_Type);

                // A zero return from the first query triggers the fallback. For example, asking
                // for type 7 when the series has rows only for types 0 and 5 returns the type 0
                // rows.
                if (executeSelectQuery(sqlStr, ref dt) == 0)
                {
                    sqlStr = "SELECT * FROM {0} Where Series = {1} And Outdr_Type = 0";
                    sqlStr = string.Format(sqlStr, tbl, StringAdd(ps_Series));
                    executeSelectQuery(sqlStr, ref dt);
                }

                // dt holds whichever query ran last, and that is what gets copied.
                dtRet = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_TotalPowerLineInfo: " + ex.Message.ToString());
            }

            return dtRet;
        }

        /// <summary>
        /// Returns MFA_Flg from the first M_MFA_Disable row matching material kind and series,
        /// converted through Cnvrt_int. The result is 0 when the query returns 0 or on any error.
        /// ps_Material_Kind is inserted as given.
        /// </summary>
        public int Get_DisableMFA_Flg(string ps_Series, string ps_Material_Kind)
        {
            DataTable dt = null;
            string sqlStr = "";
            int ret = 0;


            try
            {
                sqlStr = " SELECT MFA_Flg FROM M_MFA_Disable WHERE Material_Kind = {0} AND Series = {1}";
                sqlStr = string.Format(sqlStr, ps_Material_Kind, StringAdd(ps_Series));

                if (executeSelectQuery(sqlStr, ref dt) > 0)
                {
                    ret = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[0]["MFA_Flg"].ToString());
                }

                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_DisableMFA_Flg: " + ex.Message.ToString());
            }

            return ret;
        }
        /// <summary>
        /// Lists option ID, option kind message and R32Safe for one material kind, series, model
        /// and sub ID in M_OPtionCntrl_excIndr, ordered by DispOrder. The inner joins drop entries
        /// that lack an M_Option, M_OptionKind or M_Language row.
        /// </summary>
        public DataTable Get_ExcptIndoor_OptionDataTable(string ps_Series, int pi_Material_Kind, int pi_Model_No, int pi_SubID)
        {
            // Get DataTable for Options of Indoor.

            DataTable dtRet = null;
            DataTable dt = null;
            string sqlStr = "";

            try
            {
                sqlStr = "SELECT M_Option.Optn_ID, M_Language.Message , M_OptionKind.R32Safe "
						+ "FROM ((M_OPtionCntrl_excIndr INNER JOIN M_Option ON M_OPtionCntrl_excIndr.Optn_ID = M_Option.Optn_ID) "
						+ "INNER JOIN M_OptionKind ON M_Option.Optn_Kind = M_OptionKind.Optn_Kind) "
						+ "INNER JOIN M_Language ON M_OptionKind.Msg_No = M_Language.Msg_No "
						+ "WHERE (((M_OPtionCntrl_excIndr.Material_Kind) ={0}) AND ((M_OPtionCntrl_excIndr.Series) = {1}) "
						+ "AND ((M_OPtionCntrl_excIndr.Model_No)= {2}) AND ((M_OPtionCntrl_excIndr.Sub_ID)= {3})) "
						+ "ORDER BY M_OPtionCntrl_excIndr.DispOrder";

                sqlStr = string.Format(sqlStr, pi_Material_Kind, StringAdd(ps_Series), pi_Model_No, pi_SubID);

                executeSelectQuery(sqlStr, ref dt);
                dtRet = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_ExcptIndoor_OptionDataTable: " + ex.Message.ToString());
            }

            return dtRet;
        }
        /// <summary>
        /// Looks up the name of one excepted option that matches all five keys. Both name columns
        /// are fetched, and emb chooses between them in C#.
        /// </summary>
        public string Get_ExcptIndoorOptionName(string ps_Series, int pi_Material_Kind, int pi_Optn_ID, int pi_Model_No, int pi_SubID, enm_Brand emb)
        {
            DataTable dt = null;
            string sqlStr = "";
            string ret = "";

            try
            {
                sqlStr = " SELECT OPnName_F, OPnName_G FROM M_OPtionCntrl_excIndr INNER JOIN M_Option ON M_OPtionCntrl_excIndr.Optn_ID = M_Option.Optn_ID "
                        + "WHERE M_OPtionCntrl_excIndr.Series = {0} AND M_OPtionCntrl_excIndr.Material_Kind = {1} "
                        + "AND M_OPtionCntrl_excIndr.Optn_ID = {2} AND M_OPtionCntrl_excIndr.Model_No = {3} AND M_OPtionCntrl_excIndr.Sub_ID = {4}";
                sqlStr = string.Format(sqlStr, StringAdd(ps_Series), pi_Material_Kind, pi_Optn_ID, pi_Model_No, pi_SubID);

                // Only the first matching row is read. A brand other than Pelvitia or General
                // returns an empty string, and so does a missing row.
                if (executeSelectQuery(sqlStr, ref dt) > 0)
                {
                    if (emb == enm_Brand.Pelvitia)
                    {
                        ret = dt.Rows[0]["OPnName_F"].ToString();
                    }
                    else if (emb == enm_Brand.General)
                    {
                        ret = dt.Rows[0]["OPnName_G"].ToString();
                    }
                }

                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_ExcptIndoorOptionName: " + ex.Message.ToString());
            }

            return ret;
        }


        /// <summary>
        /// Returns every M_OPtionCntrl row whose INDR_Model is -1.
        /// </summary>
        public DataTable Get_BranchBox_OptionInfo()
        {
            DataTable dtRet = null;
            DataTable dt = null;
            string sqlStr = "";

            try
            {
                sqlStr = "SELECT * FROM M_OPtionCntrl WHERE INDR_Model = -1";
                executeSelectQuery(sqlStr, ref dt);
                dtRet = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_BranchBox_OptionInfo: " + ex.Message.ToString());
            }

            return dtRet;
        }

        //=====================================================
        //For Slim Model
        //=====================================================

        public DataTable Get_Refrigent_SN(string ps_Series)
        {
            // Returns the Refg_Kind values for a series, taken from rows whose OutDR_Model is 0
            // and ordered by DispOrder.
            DataTable dtRet = null;
            DataTable dt = null;
            string sqlStr = "";

            try
            {
                sqlStr = "SELECT Refg_Kind FROM M_Refrigent_SN WHERE Series = {0} And OutDR_Model = 0 ORDER BY DispOrder;";
                sqlStr = string.Format(sqlStr, StringAdd(ps_Series));
                executeSelectQuery(sqlStr, ref dt);
                dtRet = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_Refrigent_SN: " + ex.Message.ToString());
            }

            return dtRet;
        }

        public DataTable Get_OutdoorType_SN(string ps_Series)
        {

            // Returns the type message, Select_Order and OutDR_Type for a series, from selection
            // rows whose OutDR_Model is 0 and in Select_Order.
            DataTable dtRet = null;
            DataTable dt = null;
            string sqlStr = "";

            try
            {
                sqlStr = "SELECT M_Language.Message,M_Outdr_Select.Select_Order, M_Outdr_Select.OutDR_Type " +
                         "FROM (M_Outdr_Select INNER JOIN M_OutdrType ON M_Outdr_Select.OutDR_Type = M_OutdrType.OutDR_Type) " +
                         "INNER JOIN M_Language ON M_OutdrType.Msg_No = M_Language.Msg_No " +
                         "WHERE M_Outdr_Select.Series = {0} AND M_Outdr_Select.OutDR_Model =0 " +
                         "ORDER BY M_Outdr_Select.Select_Order";

                sqlStr = string.Format(sqlStr, StringAdd(ps_Series));
                executeSelectQuery(sqlStr, ref dt);
                dtRet = dt.Copy();
                releaseDataTable(ref dt);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_OutdoorType_SN: " + ex.Message.ToString());
            }

            return dtRet;

        }

        /// <summary>
        /// Both outputs start as "0" and stay "0" when no row qualifies or the query fails. Only
        /// indoor models with Rer_StcPress of 0 or more and Rer_AirFlow above 0 count, and the
        /// first by Select_Order supplies both values. The return value is executeSelectQuery's own
        /// result, while the outputs depend on dt.Rows.Count. Series and Refg_Kind go through
        /// StringAdd; OutDR_Type is inserted as given.
        /// </summary>
        public int Get_IndrType_RerAirFlow_SN(string ps_Series, string ps_Refg_Kind, string ps_OutDR_Type, int pi_INDR_Type, out string Rer_StcPress, out string Rer_AirFlow)
        {
            Rer_StcPress = "0";
            Rer_AirFlow = "0";
            int result = 0;

            DataTable dt = null;
            string sqlStr = "";

            try
            {
                //Get Rer_StcPress, Rer_AirFlow of Indr_Model
                sqlStr = " SELECT M_Indoor.Rer_StcPress, M_Indoor.Rer_AirFlow FROM M_Indr_Select_SN INNER JOIN M_Indoor ON M_Indr_Select_SN.INDR_Model = M_Indoor.INDR_Model "

                        + "WHERE ((M_Indoor.Rer_StcPress >= 0) AND (M_Indoor.Rer_AirFlow > 0) "
                        + "AND (M_Indr_Select_SN.Series = {0}) AND (M_Indr_Select_SN.Refg_Kind = {1}) "
                        + "AND (M_Indr_Select_SN.OutDR_Type = {2}) AND (M_Indr_Select_SN.INDR_Type = {3})) "

                        + "ORDER BY M_Indr_Select_SN.Select_Order";

                sqlStr = string.Format(sqlStr, StringAdd(ps_Series), StringAdd(ps_Refg_Kind), ps_OutDR_Type, pi_INDR_Type);

                result = executeSelectQuery(sqlStr, ref dt);

                if (dt.Rows.Count > 0)
                {
                    Rer_StcPress = dt.Rows[0]["Rer_StcPress"].ToString();
                    Rer_AirFlow = dt.Rows[0]["Rer_AirFlow"].ToString();
                }

                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_IndrType_RerAirFlow_SN: " + ex.Message.ToString());
            }

            return result;
        }

        /// <summary>
        /// Reads the same two values for one indoor model by INDR_Model, with no filter on them, so
        /// any stored value, including zero or a negative number, is passed back as text. Outputs
        /// default to "0" when no row is found, and ps_INDR_Model is inserted as given.
        /// </summary>
        public int Get_IndrModel_RerAirFlow_SN(string ps_INDR_Model, out string Rer_StcPress, out string Rer_AirFlow)
        {
            Rer_StcPress = "0";
            Rer_AirFlow = "0";
            int result = 0;

            DataTable dt = null;
            string sqlStr = "";

            try
            {
                //Get Rer_StcPress, Rer_AirFlow of Indr_Model
                sqlStr = " SELECT M_Indoor.Rer_StcPress, M_Indoor.Rer_AirFlow FROM M_Indoor WHERE INDR_Model = {0}";
                            
                sqlStr = string.Format(sqlStr, ps_INDR_Model);

                result = executeSelectQuery(sqlStr, ref dt);

                if (dt.Rows.Count > 0)
                {
                    Rer_StcPress = dt.Rows[0]["Rer_StcPress"].ToString();
                    Rer_AirFlow = dt.Rows[0]["Rer_AirFlow"].ToString();
                }

                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_IndrModel_RerAirFlow_SN: " + ex.Message.ToString());
            }

            return result;
        }
    }
}
