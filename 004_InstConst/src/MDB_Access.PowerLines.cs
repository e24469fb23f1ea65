/*
 * Reads power-supply, leakage-breaker, option and unit-spec data from the database that MDB_Access
 * wraps, mainly as DataTables for list screens and estimate logic. The DataTable readers build SQL
 * with String.Format and pass caller text through StringAdd or ToSqlNumericLiteral. Each runs the
 * query through executeSelectQuery, returns a copy of the result, and passes the filled table to
 * releaseDataTable. Several readers use a kind number to choose between the user-default,
 * modified-default and project tables. Get_Used_D_Project_Power rewrites UseFlg in D_Project_Power
 * before it reads, so calling it changes stored data. Get_PLengthCoeff_SN chains four neighbour
 * lookups into one interpolated height-and-length coefficient.
 */
using System;
using System.Data;
using System.Globalization;

namespace Inst_Const
{
    public partial class MDB_Access
    {
        #region renewer
        /************************************/
        /*1行ずつ取得                       */
        /************************************/
        public DataTable Get_DXFFilesInfo_SG(int pi_kind)
        {
            // pi_kind 0 lists outdoor models and 1 lists indoor models. Both SELECTs use the same
            // aliases: Series, ModelNo, TypeNo, TypeName, ModelName_F/G/X and DXL_FLName. A caller
            // can therefore read either result the same way. Only models with a non-null
            // DXL_FLName are returned, and TypeName is the M_Language text reached through the
            // type's Msg_No.
            DataTable rows_1 = null;
            DataTable rows_2 = null;
            String sql_1 = "";

            try
            {
                // Kinds other than 0 and 1 leave sql_1 empty.
                if (pi_kind == 0) //室外機
                {
                    // Outdoor rows start from M_Indr_Connect_SN with no DISTINCT. An outdoor model
                    // therefore appears once for each connected indoor model that has a matching
                    // type entry.
                    sql_1 = " SELECT M_Indr_Connect_SN.Series As Series, M_Indr_Connect_SN.OutDR_Model As ModelNo, M_Indr_Select_SN.OutDR_Type As TypeNo, M_Language.Message As TypeName, M_Outdoor.OutDR_Name_F As ModelName_F, M_Outdoor.OutDR_Name_G As ModelName_G, M_Outdoor.OutDR_Name_X As ModelName_X, M_Outdoor.DXL_FLName As DXL_FLName" +
                            " FROM (((M_Indr_Connect_SN INNER JOIN M_Indr_Select_SN ON M_Indr_Connect_SN.INDR_Model = M_Indr_Select_SN.INDR_Model)" +
                            " INNER JOIN M_OutdrType ON M_Indr_Select_SN.OutDR_Type = M_OutdrType.OutDR_Type) INNER JOIN M_Language ON M_OutdrType.Msg_No = M_Language.Msg_No)" +
                            " INNER JOIN M_Outdoor ON M_Indr_Connect_SN.OutDR_Model = M_Outdoor.OutDR_Model WHERE M_Outdoor.DXL_FLName Is Not Null";
                }
                else if (pi_kind == 1) //室内機
                {
                    // Indoor rows must match M_IndrType on both Series and INDR_Type, so a type
                    // that exists only under another series is not listed.
                    sql_1 = " SELECT M_Indr_Select_SN.Series As Series, M_IndrType.INDR_Type As TypeNo, M_Language.Message As TypeName, M_Indr_Select_SN.INDR_Model As ModelNo, M_Indoor.INDR_Name_F As ModelName_F, M_Indoor.INDR_Name_G As ModelName_G, M_Indoor.INDR_Name_X As ModelName_X, M_Indoor.DXL_FLName As DXL_FLName" +
                            " FROM (M_Indr_Select_SN INNER JOIN (M_Language INNER JOIN M_IndrType ON M_Language.Msg_No = M_IndrType.Msg_No) ON (M_Indr_Select_SN.Series = M_IndrType.Series) AND (M_Indr_Select_SN.INDR_Type = M_IndrType.INDR_Type))" +
                            " INNER JOIN M_Indoor ON M_Indr_Select_SN.INDR_Model = M_Indoor.INDR_Model WHERE M_Indoor.DXL_FLName Is Not Null";
                }

                executeSelectQuery(sql_1, ref rows_2);
                // Every query method returns a copy and releases the table filled by
                // executeSelectQuery. On an exception the error is logged and null is returned, so
                // callers must handle null.
                rows_1 = rows_2.Copy();
                releaseDataTable(ref rows_2);

            }
            catch (Exception ex)
            {
                // The log label here is Get_DXFFilesInfo, without the _SG suffix of the method
                // name.
                SubMessageOut(1, "Get_DXFFilesInfo: " + ex.Message.ToString());
            }

            return rows_1;
        }


        /************************************/
        /*リークブレーカ情報                */
        /************************************/

        //リークブレーカ情報_0を取得
        public DataTable Get_Current_Leakage()
        {
            // Each distinct Current_Leakage value appears once, in ascending order. The same value
            // is exposed as both DisplayMember and ValueMember, so one column can feed both the
            // text and the value of a list control.
            DataTable rows_1 = null;
            DataTable rows_2 = null;
            String sql_1 = "";
            try
            {
                sql_1 = "SELECT distinct Current_Leakage As DisplayMember,  Current_Leakage As ValueMember FROM M_LeakageBreaker Order By Current_Leakage";
                executeSelectQuery(sql_1, ref rows_2);
                rows_1 = rows_2.Copy();
                releaseDataTable(ref rows_2);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_Current_Leakage: " + ex.Message.ToString());
            }

            return rows_1;
        }

        //リークブレーカ情報_1を取得
        public DataTable Get_Current_Leakage(String ps_Series, int pi_Current_Leakage, String ps_INDR_Type)
        {
            // Returns the whole M_LeakageBreaker rows for one series, one leakage current and one
            // indoor type. A non-numeric ps_INDR_Type becomes NULL in the SQL, and the equality
            // then matches no row.
            DataTable rows_1 = null;
            DataTable rows_2 = null;
            String sql_1 = "";
            try
            {
                // Series goes through StringAdd and the type through ToSqlNumericLiteral. Only
                // pi_Current_Leakage, an int, is formatted directly.
                sql_1 = "SELECT * FROM M_LeakageBreaker Where Series = {0} And Current_Leakage = {1} And INDR_Type = {2}";
                sql_1 = String.Format(sql_1, StringAdd(ps_Series), pi_Current_Leakage, ToSqlNumericLiteral(ps_INDR_Type));

                executeSelectQuery(sql_1, ref rows_2);
                rows_1 = rows_2.Copy();
                releaseDataTable(ref rows_2);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_Current_Leakage: " + ex.Message.ToString());
            }

            return rows_1;
        }

        /************************************/
        /*受電設備リスト情報                */
        /************************************/
        //受電設備リスト情報を取得
        public DataTable Get_PowerLineInfo(int pi_kind)
        {
            // tableName starts as M_Userdefault_Power and changes only for kinds 1 and 2. Any
            // other kind number, including negative ones, reads the user defaults.
            DataTable rows_1 = null;
            DataTable rows_2 = null;
            String sql_1 = "";
            String tableName = "M_Userdefault_Power";

            // Kind 1 reads the project's own copy so edits to an estimate do not touch the user
            // defaults. Kind 2 reads the modified defaults. Any other value reads
            // M_Userdefault_Power.
            if (pi_kind == 1) //見積では編集テーブルを重複さけるためにD_Project_Powerを使用
            {
                tableName = "D_Project_Power";
            }
            else if (pi_kind == 2) //見積作成でのデフォルト値はM_User_ModifyPowerを使用
            {
                tableName = "M_User_ModfyPower";
            }

            try
            {
                // tableName is one of three fixed names chosen above, never caller text, so it can
                // be formatted straight into the SQL.
                sql_1 = "SELECT * FROM {0}";
                sql_1 = String.Format(sql_1, tableName);

                executeSelectQuery(sql_1, ref rows_2);
                rows_1 = rows_2.Copy();
                releaseDataTable(ref rows_2);

                // TableName is set after Copy, so it names only the returned copy. It does not
                // change what is stored in the database.
                if (pi_kind == 1)
                {
                    rows_1.TableName = "Project_Power";
                }
                else if (pi_kind == 2)
                {
                    rows_1.TableName = "M_User_ModfyPower";
                }
                else
                {
                    // Every kind other than 1 and 2 ends up here, which matches the default table
                    // choice made above.
                    rows_1.TableName = "Userdefault_Power";
                }


            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_PowerLineInfo: " + ex.Message.ToString());
            }

            return rows_1;
        }

        //受電設備リスト情報を取得
        public DataTable Get_PowerLineInfo(int pi_kind, int pi_Material_Kind, String ps_Series, String ps_Type_No, String ps_Model_No)
        {
            // This narrows the chosen table to one unit. Material_Kind is formatted as an int,
            // Series goes through StringAdd, and Type_No and Model_No go through
            // ToSqlNumericLiteral. Example: kind 1, material 2, series "V2", type "5" and model
            // "12" read the D_Project_Power rows with those four keys. Unlike the single-argument
            // overload, this method assigns no TableName.
            DataTable rows_1 = null;
            DataTable rows_2 = null;
            String sql_1 = "";
            String tableName = "M_Userdefault_Power";

            // Here only kind 1 switches tables. Kind 2 reads the user defaults, unlike the
            // single-argument overload.
            if (pi_kind == 1) //見積では編集テーブルを重複さけるためにD_Project_Powerを使用
            {
                tableName = "D_Project_Power";
            }

            try
            {
                sql_1 = "SELECT * FROM {0} Where Material_Kind = {1} And Series = {2} And Type_No = {3} And Model_No = {4}";
                sql_1 = String.Format(sql_1, tableName, pi_Material_Kind, StringAdd(ps_Series), ToSqlNumericLiteral(ps_Type_No), ToSqlNumericLiteral(ps_Model_No));

                executeSelectQuery(sql_1, ref rows_2);
                rows_1 = rows_2.Copy();
                releaseDataTable(ref rows_2);


            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_PowerLineInfo: " + ex.Message.ToString());
            }

            return rows_1;
        }
        /************************************/
        /*D_PowerLine情報                   */
        /************************************/
        //D_Project_Powerテーブルから見積に必要なモデルデータを取ってくる。
        public DataTable Get_Used_D_Project_Power()
        {
            // UseFlg is rebuilt from scratch on every call, so the returned rows match the units
            // currently held in D_Outdoor and D_Indoor.
            DataTable rows_1 = null;
            DataTable rows_2 = null;
            String sql_1;

            try
            {
                //診療所用埋め込みセット追加
                //$ver1.9.2.cの修正
                sql_1 = "UPDATE D_Project_Power SET UseFlg = 0";
                // Every flag is cleared first, which drops rows for units removed since the last
                // call. None of the later UPDATEs ever sets a flag back to 0.
                executeQuery(sql_1);
                // Material kinds 13 and 14 are always counted as used, whatever units the project
                // holds.
                sql_1 = "UPDATE D_Project_Power SET UseFlg = 1 WHERE Material_Kind = 13 Or Material_Kind = 14"; // ヘッダ + リヒートユニット追加対応
                executeQuery(sql_1);

                ////室外機
                sql_1 = "UPDATE D_Project_Power SET UseFlg = 1 WHERE Material_Kind = 1 And Series <> {0}";
                // All outdoor rows of any series other than V2 are marked as used. V2 outdoor rows
                // are marked only further down, one sub-model at a time.
                sql_1 = String.Format(sql_1, StringAdd(enm_Series.V2.ToString()));
                executeQuery(sql_1);

                sql_1 = "SELECT DISTINCT M_Outdr_Comb.OutDR_SubModel AS Mode_No" +
                        " FROM D_Outdoor INNER JOIN M_Outdr_Comb ON D_Outdoor.Outdr_Model = M_Outdr_Comb.OutDR_Model" +
                        " WHERE D_Outdoor.Series = {0}";
                // This lists the distinct sub-models of the V2 outdoor units stored in D_Outdoor,
                // reached through M_Outdr_Comb. The alias Mode_No must match the column name the
                // loop below reads.
                sql_1 = String.Format(sql_1, StringAdd(enm_Series.V2.ToString()));
                executeSelectQuery(sql_1, ref rows_2);
                // This issues one UPDATE per distinct sub-model. Model_No is put into the SQL as
                // it comes from the row, without quoting.
                foreach (DataRow rows_1RW in rows_2.Rows)
                {
                    sql_1 = "UPDATE D_Project_Power SET UseFlg = 1 WHERE Material_Kind = 1 AND Series = {0} AND Model_No = {1}";
                    sql_1 = String.Format(sql_1, StringAdd(enm_Series.V2.ToString()), rows_1RW["Mode_No"].ToString());
                    // Each UPDATE is limited to Material_Kind 1 and series V2. Only V2 outdoor
                    // rows whose Model_No equals a listed sub-model become used.
                    executeQuery(sql_1);
                }

                ////室内機
                //D_Project_Power.Material_Kind=2 INNER JOIN D_Indoorと値を持つ
                sql_1 = "UPDATE D_Project_Power INNER JOIN D_Indoor ON (D_Project_Power.Model_No = D_Indoor.INDR_Model) AND (D_Project_Power.Series = D_Indoor.Series) SET D_Project_Power.UseFlg = 1 WHERE (((D_Project_Power.Material_Kind) = 2) AND ((D_Project_Power.Series) = {0}))";
                // Indoor rows are marked only for V2, and only when D_Indoor holds a unit with the
                // same series and model. Indoor rows of other series keep UseFlg 0. So do rows of
                // any Material_Kind other than 1, 2, 13 and 14, so the final select leaves them
                // out.
                sql_1 = String.Format(sql_1, StringAdd(enm_Series.V2.ToString()));
                executeQuery(sql_1);

                //UseFlgが１のレコードだけ引っ張る。
                sql_1 = "SELECT * From D_Project_Power Where UseFlg = 1";
                // This select reuses rows_2, and its result replaces the sub-model list the loop
                // has just gone through.
                executeSelectQuery(sql_1, ref rows_2);


                rows_1 = rows_2.Copy();
                releaseDataTable(ref rows_2);

                // The copy gets the same name that Get_PowerLineInfo gives for kind 1.
                rows_1.TableName = "Project_Power";


            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_Used_D_Project_Power: " + ex.Message.ToString());
            }

            return rows_1;

        }

        //室内室外機選定から見積に必要なモデルデータを取ってくる。(受電設備リスト変更画面で使用)
        public DataTable get_PowerLine_Units(int pi_Material_Kind)
        {
            // Returns the candidate units for one Material_Kind. Every case aliases its columns to
            // Series, Type_No, Model_No, Model_Name_F/G/X, MCA, MFA, Cable_Size, PS and
            // Discon_Flg, so the result has one shape for any kind. Columns a kind lacks are
            // filled with '' or 0. For kinds 2, 13 and 14, Breaker is returned as MFA.
            DataTable rows_1 = null;
            DataTable rows_2 = null;
            String sql_1 = "";


            try
            {
                // For any other Material_Kind no case matches, and sql_1 stays empty when it is
                // run.
                switch (pi_Material_Kind)
                {
                    // Each sub-model of an outdoor combination becomes its own row, joined to
                    // M_Outdoor for its names and electrical values.
                    case 1:
                        ////室外機
                        ////Disctinct項目の三つのカラムの元テーブルが異なるため、副問い合わせ文を使用している。
                        sql_1 = "SELECT disttbl.Series As Series, disttbl.OutDR_Type As Type_No, M_Outdoor.OutDR_Model As Model_No, M_Outdoor.OutDR_Name_F As Model_Name_F, M_Outdoor.OutDR_Name_G As Model_Name_G, M_Outdoor.OutDR_Name_X As Model_Name_X, M_Outdoor.Cable_Size As Cable_Size, M_Outdoor.MCA As MCA, M_Outdoor.MFA As MFA, M_Outdoor.PS As PS, M_Outdoor.Discon_Flg As Discon_Flg " +
                                "FROM [SELECT distinct M_Outdr_Select.Series, M_Outdr_Select.OutDR_Type, M_Outdr_Comb.OutDR_SubModel FROM M_Outdr_Select INNER JOIN M_Outdr_Comb ON M_Outdr_Select.OutDR_Model = M_Outdr_Comb.OutDR_Model]. AS disttbl INNER JOIN M_Outdoor ON disttbl.OutDR_SubModel = M_Outdoor.OutDR_Model";
                        break;
                    case 2:
                        ////室内機
                        sql_1 = "SELECT M_Indr_Select.Series, M_Indr_Select.INDR_Type As Type_No, M_Indoor.INDR_Model As Model_No, M_Indoor.INDR_Name_F As Model_Name_F, M_Indoor.INDR_Name_G As Model_Name_G, M_Indoor.INDR_Name_X As Model_Name_X, M_Indoor.MCA As MCA, M_Indoor.Breaker As MFA, '' As Cable_Size, '' As PS, M_Indoor.Discon_Flg As Discon_Flg " +
                                "FROM M_Indr_Select INNER JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model Where M_Indr_Select.Series <> {0} " +
                                "And M_Indr_Select.INDR_Type < {1}";
                        // Series J is excluded. Only indoor types below 30001 are listed here.
                        // Types from 30001 upward go to case 3 as controllers.
                        sql_1 = String.Format(sql_1, StringAdd(enm_Series.J.ToString()), 30001);
                        break;
                    // Only M_Header rows of series 'FM' with HdrInfo below 10 are listed. HdrInfo
                    // serves as Model_No, and Type_No is fixed at 0.
                    case 13: //埋め込みセット追加
                        ////ヘッダ
                        sql_1 = "SELECT Series, 0 As Type_No, HdrInfo As Model_No, Hdr_Model_F As Model_Name_F, Hdr_Model_G As Model_Name_G, Hdr_Model_X As Model_Name_X, RCA As MCA, Breaker As MFA, Dia_LN As Cable_Size, PS, 0 As Discon_Flg " +
                                "FROM M_Header WHERE Series = 'FM' AND HdrInfo < 10";
                        break;
                    // DISTINCT removes repeated rows, and NozzleNos is returned as Type_No.
                    case 14:// ヘッダ + リヒートユニット追加対応
                        ////リヒートユニット
                        sql_1 = "SELECT Distinct Series, NozzleNos As Type_No, Rb_model As Model_No, Rb_Model_F As Model_Name_F, Rb_Model_G As Model_Name_G, Rb_Model_X As Model_Name_X, MCA, Breaker As MFA, '' As Cable_Size, '' As PS, 0 As Discon_Flg " +
                                "FROM M_RbUnit";
                        break;
                    // Controllers are joined through M_Indoor.CntrllrID and M_Indr_Select, so a
                    // controller is listed only if some selectable indoor model refers to it.
                    // CntrllrID fills both Type_No and Model_No.
                    case 3:
                        ////コントローラー（シリーズがVのみ）
                        sql_1 = "SELECT DISTINCT M_Controller.Series As Series, M_Controller.CntrllrID As Type_No, M_Controller.CntrllrID As Model_No, " +
                                "M_Controller.CtrName_F As Model_Name_F, M_Controller.CtrName_G As Model_Name_G, M_Controller.CtrName_X As Model_Name_X, " +
                                "'' As MCA, '' As MFA, '' As Cable_Size, '' As PS, 0 As Discon_Flg " +
                                "FROM (M_Controller INNER JOIN M_Indoor ON M_Controller.CntrllrID = M_Indoor.CntrllrID) " +
                                "INNER JOIN M_Indr_Select ON M_Indoor.INDR_Model = M_Indr_Select.INDR_Model WHERE M_Controller.Series = {0} And M_Indr_Select.INDR_Type >= {1}";
                        // Controllers are listed only for V2 and for indoor types of 30001 and
                        // above, the complement of case 2.
                        sql_1 = String.Format(sql_1, StringAdd(enm_Series.V2.ToString()), 30001);
                        break;
                }
                executeSelectQuery(sql_1, ref rows_2);
                rows_1 = rows_2.Copy();
                releaseDataTable(ref rows_2);


            }
            catch (Exception ex)
            {
                // For every kind, errors are logged under the label get_PowerLineItem_Outdoor
                // rather than under the method name.
                SubMessageOut(1, "get_PowerLineItem_Outdoor: " + ex.Message.ToString());
            }

            return rows_1;

        }

        /************************************/
        /*受電設備合計リスト情報            */
        /************************************/
        //受電設備リスト情報を取得
        public DataTable Get_TotalPowerLineInfo(int pi_kind)
        {
            DataTable rows_1 = null;
            DataTable rows_2 = null;
            String sql_1 = "";
            String tableName = "M_Userdefault_TtlPower";

            // This is the same table choice as Get_PowerLineInfo, applied to the total-power
            // tables.
            if (pi_kind == 1) //見積では編集テーブルを重複さけるためにD_Project_TtlPowerを使用
            {
                tableName = "D_Project_TtlPower";
            }
            else if (pi_kind == 2) //見積作成でのデフォルト値はM_User_ModifyPowerを使用
            {
                tableName = "M_User_ModfyTtlPower";
            }

            try
            {
                sql_1 = "SELECT * FROM {0}";
                sql_1 = String.Format(sql_1, tableName);

                executeSelectQuery(sql_1, ref rows_2);
                rows_1 = rows_2.Copy();
                releaseDataTable(ref rows_2);
                // The returned names are Project_TtlPower, M_User_ModfyTtlPower or
                // Userdefault_TtlPower, parallel to the names Get_PowerLineInfo sets.
                if (pi_kind == 1)
                {
                    rows_1.TableName = "Project_TtlPower";
                }
                else if (pi_kind == 2)
                {
                    rows_1.TableName = "M_User_ModfyTtlPower";
                }
                else
                {
                    rows_1.TableName = "Userdefault_TtlPower";
                }

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_TotalPowerLineInfo: " + ex.Message.ToString());
            }

            return rows_1;
        }

        //受電設備リスト情報を取得
        public DataTable Get_TotalPowerLineInfo(int pi_kind, String ps_Series, String ps_Outdr_Type)
        {
            // Only kind 1 switches to D_Project_TtlPower. Kind 2, like every other value, reads
            // M_Userdefault_TtlPower.
            DataTable rows_1 = null;
            DataTable rows_2 = null;
            String sql_1 = "";
            String tableName = "M_Userdefault_TtlPower";

            if (pi_kind == 1) //見積では編集テーブルを重複さけるためにD_Project_Powerを使用
            {
                tableName = "D_Project_TtlPower";
            }

            try
            {
                sql_1 = "SELECT * FROM {0} Where Series = {1} And Outdr_Type = {2}";
                sql_1 = String.Format(sql_1, tableName, StringAdd(ps_Series), ToSqlNumericLiteral(ps_Outdr_Type));

                // If the exact outdoor type has no rows, Outdr_Type = 0 is used for the same
                // series as a default set.
                if (executeSelectQuery(sql_1, ref rows_2) == 0)
                {
                    // Example: series "V2" with outdoor type "7" and no type-7 rows rereads the
                    // series with Outdr_Type 0. A non-numeric ps_Outdr_Type turns into NULL,
                    // matches nothing, and also falls through to this type-0 query.
                    sql_1 = "SELECT * FROM {0} Where Series = {1} And Outdr_Type = 0";
                    sql_1 = String.Format(sql_1, tableName, StringAdd(ps_Series));
                    // This reuses rows_2. The second query's result replaces the empty first one.
                    executeSelectQuery(sql_1, ref rows_2);
                }

                // rows_2 holds the second result when the fallback ran, and the first result
                // otherwise.
                rows_1 = rows_2.Copy();
                releaseDataTable(ref rows_2);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_TotalPowerLineInfo: " + ex.Message.ToString());
            }

            return rows_1;
        }



        /************************************/
        /*M_MFA_Disable情報                 */
        /************************************/

        //能力不足防止でMFAが使用不可になっているか
        //戻り値 0:MFA使用可, 1:MFA使用不可
        public int Get_DisableMFA_Flg(String ps_Series, String ps_Material_Kind)
        {
            // rtn starts at 0, so an exception also yields "MFA allowed".
            DataTable rows_1 = null;
            String sql_1;
            int rtn = 0;

            try
            {
                sql_1 = " SELECT MFA_Flg FROM M_MFA_Disable WHERE Material_Kind = {0} AND Series = {1}";
                // Material_Kind arrives as text and goes through ToSqlNumericLiteral. A
                // non-numeric value makes the query match nothing, and the method then returns 0.
                sql_1 = string.Format(sql_1, ToSqlNumericLiteral(ps_Material_Kind), StringAdd(ps_Series));
                // Returns 0 when no row exists, so a missing entry means MFA is allowed. Only the
                // first row's flag is read.
                if (executeSelectQuery(sql_1, ref rows_1) > 0)
                {
                    rtn = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, rows_1.Rows[0]["MFA_Flg"].ToString());
                }

                releaseDataTable(ref rows_1);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_DisableMFA_Flg: " + ex.Message.ToString());
            }

            return rtn;

        }


        /************************************/
        /*M_OPtionCntrl_excIndr情報         */
        /************************************/

        //オプションコントローラー非搭載可能（屋内）の機器に登録されているオプションを取得
        public DataTable Get_ExcptIndoor_OptionDataTable(String ps_Series, int pi_Material_Kind, int pi_Model_No, int pi_SubID)
        {
            // Lists the options registered for one indoor unit, keyed by material kind, series,
            // model and Sub_ID. The Message column is the text of the option's kind, reached
            // through M_OptionKind.Msg_No, not of the option itself. The rows follow DispOrder.
            DataTable rows_1 = null;
            DataTable rows_2 = null;
            String sql_1 = "";

            try
            {
                sql_1 = "SELECT M_Option.Optn_ID, M_Language.Message FROM ((M_OPtionCntrl_excIndr INNER JOIN M_Option ON M_OPtionCntrl_excIndr.Optn_ID = M_Option.Optn_ID) INNER JOIN M_OptionKind ON M_Option.Optn_Kind = M_OptionKind.Optn_Kind) INNER JOIN M_Language ON M_OptionKind.Msg_No = M_Language.Msg_No" +
                        " WHERE (((M_OPtionCntrl_excIndr.Material_Kind) ={0}) AND ((M_OPtionCntrl_excIndr.Series) = {1}) AND ((M_OPtionCntrl_excIndr.Model_No)= {2}) AND ((M_OPtionCntrl_excIndr.Sub_ID)= {3}))" +
                        " ORDER BY M_OPtionCntrl_excIndr.DispOrder";
                sql_1 = string.Format(sql_1, pi_Material_Kind, StringAdd(ps_Series), pi_Model_No, pi_SubID);

                executeSelectQuery(sql_1, ref rows_2);
                rows_1 = rows_2.Copy();
                releaseDataTable(ref rows_2);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_ExcptIndoor_OptionDataTable: " + ex.Message.ToString());
            }

            return rows_1;

        }

        //オプションコントローラー非搭載可能（屋内）の機器に登録されているオプション名称を言語に合わせて取得
        public String Get_ExcptIndoorOptionName(String ps_Series, int pi_Material_Kind, int pi_Optn_ID, int pi_Model_No, int pi_SubID, enm_Brand emb)
        {
            DataTable rows_1 = null;
            String sql_1 = "";
            String wstrOption_Name = "";

            try
            {
                sql_1 = " SELECT OPnName_F, OPnName_G FROM M_OPtionCntrl_excIndr INNER JOIN M_Option ON M_OPtionCntrl_excIndr.Optn_ID = M_Option.Optn_ID" +
                        " WHERE M_OPtionCntrl_excIndr.Series = {0} AND M_OPtionCntrl_excIndr.Material_Kind = {1} AND M_OPtionCntrl_excIndr.Optn_ID = {2} AND M_OPtionCntrl_excIndr.Model_No = {3} AND M_OPtionCntrl_excIndr.Sub_ID = {4}";
                // The four int keys are formatted directly, and only the series goes through
                // StringAdd. Only the first matching row is read below.
                sql_1 = string.Format(sql_1, StringAdd(ps_Series), pi_Material_Kind, pi_Optn_ID, pi_Model_No, pi_SubID);

                // Brands other than PELTETIX and General leave the name empty. An empty string is
                // also returned when nothing matches.
                if (executeSelectQuery(sql_1, ref rows_1) > 0)
                {
                    //国内
                    if (emb == enm_Brand.Pelvitia)
                    {
                        wstrOption_Name = rows_1.Rows[0]["OPnName_F"].ToString();
                    }
                    //一般
                    else if (emb == enm_Brand.General)
                    {
                        wstrOption_Name = rows_1.Rows[0]["OPnName_G"].ToString();
                    }

                }

                releaseDataTable(ref rows_1);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_ExcptIndoorOptionName: " + ex.Message.ToString());
            }

            return wstrOption_Name;

        }

        /************************************/
        /*M_OPtionCntrl情報                 */
        /************************************/

        //分岐BOXが使用するオプション情報を取得
        public DataTable Get_BranchBox_OptionInfo()
        {
            DataTable rows_1 = null;
            DataTable rows_2 = null;
            // INDR_Model = -1 marks the option rows that belong to the branch box, not to an
            // indoor model.
            String sql_1 = "SELECT * FROM M_OPtionCntrl WHERE INDR_Model = -1";


            try
            {
                executeSelectQuery(sql_1, ref rows_2);
                rows_1 = rows_2.Copy();
                releaseDataTable(ref rows_2);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_BranchBox_OptionInfo: " + ex.Message.ToString());
            }


            return rows_1;

        }



        /************************************/
        /*室外機SN　情報                    */
        /************************************/
        //冷媒情報取得
        public DataTable Get_Refrigent_SN(String ps_Series)
        {
            DataTable rows_1 = null;
            DataTable rows_2 = null;
            String sql_1 = "";
            try
            {
                // Only rows with OutDR_Model = 0 are read, which are the series-wide refrigerant
                // entries. DispOrder keeps the display order.
                sql_1 = "SELECT Refg_Kind FROM M_Refrigent_SN WHERE Series = {0} And OutDR_Model = 0 ORDER BY DispOrder;";
                // Only the Refg_Kind column is returned, one row for each refrigerant kind stored
                // for the series.
                sql_1 = String.Format(sql_1, StringAdd(ps_Series));

                executeSelectQuery(sql_1, ref rows_2);
                rows_1 = rows_2.Copy();
                releaseDataTable(ref rows_2);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_Refrigent_SN: " + ex.Message.ToString());
            }

            return rows_1;
        }


        //室外機形態情報を取得
        public DataTable Get_OutdoorType_SN(String ps_Series)
        {
            // Returns each outdoor type of the series with its language text. Like
            // Get_Refrigent_SN, it reads only rows with OutDR_Model = 0, ordered by Select_Order.
            DataTable rows_1 = null;
            DataTable rows_2 = null;
            String sql_1 = "";

            try
            {
                sql_1 = "SELECT M_Language.Message, M_Outdr_Select.OutDR_Type FROM (M_Outdr_Select INNER JOIN M_OutdrType ON M_Outdr_Select.OutDR_Type = M_OutdrType.OutDR_Type)" +
                        " INNER JOIN M_Language ON M_OutdrType.Msg_No = M_Language.Msg_No" +
                        " WHERE M_Outdr_Select.Series = {0} AND M_Outdr_Select.OutDR_Model =0 ORDER BY M_Outdr_Select.Select_Order";
                sql_1 = string.Format(sql_1, StringAdd(ps_Series));

                executeSelectQuery(sql_1, ref rows_2);
                rows_1 = rows_2.Copy();
                releaseDataTable(ref rows_2);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_OutdoorType_SN: " + ex.Message.ToString());
            }

            return rows_1;

        }

        /************************************/
        /*室内機SN　情報                    */
        /************************************/

        //Indoorのレート風量を取得
        public int Get_IndrType_RerAirFlow_SN(String ps_Series, String ps_Refg_Kind, String ps_OutDR_Type, int pi_INDR_Type,
                                              out String Rer_StcPress, out String Rer_AirFlow)
        {
            // Both out values are set before the try, so they still hold "0" if the query throws.
            Rer_StcPress = "0";
            Rer_AirFlow = "0";
            int rtn_val = 0;
            DataTable rows_1 = null;

            String sql_1 = "";
            try
            {
                sql_1 = " SELECT M_Indoor.Rer_StcPress, M_Indoor.Rer_AirFlow FROM M_Indr_Select_SN INNER JOIN M_Indoor ON M_Indr_Select_SN.INDR_Model = M_Indoor.INDR_Model WHERE ((M_Indoor.Rer_StcPress > 0) AND (M_Indoor.Rer_AirFlow > 0) AND (M_Indr_Select_SN.Series = {0}) AND (M_Indr_Select_SN.Refg_Kind = {1}) AND (M_Indr_Select_SN.OutDR_Type = {2}) AND (M_Indr_Select_SN.INDR_Type = {3})) ORDER BY M_Indr_Select_SN.Select_Order";
                // pi_INDR_Type is an int and is formatted directly. ps_OutDR_Type goes through
                // ToSqlNumericLiteral, so a non-numeric type matches no row and the method returns
                // 0.
                sql_1 = string.Format(sql_1, StringAdd(ps_Series), StringAdd(ps_Refg_Kind), ToSqlNumericLiteral(ps_OutDR_Type), pi_INDR_Type);

                // The row count is returned. The out values stay "0" when nothing matches. Only
                // rows where both values are positive are considered, and the first by
                // Select_Order wins.
                rtn_val = executeSelectQuery(sql_1, ref rows_1);

                if (rows_1.Rows.Count > 0)
                {
                    Rer_StcPress = rows_1.Rows[0]["Rer_StcPress"].ToString();
                    Rer_AirFlow = rows_1.Rows[0]["Rer_AirFlow"].ToString();
                }

                releaseDataTable(ref rows_1);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_IndrType_RerAirFlow_SN: " + ex.Message.ToString());
            }

            return rtn_val;

        }

        //IndoorModelのレート風量を取得
        public int Get_IndrModel_RerAirFlow_SN(String ps_INDR_Model,
                                              out String Rer_StcPress, out String Rer_AirFlow)
        {
            // Unlike Get_IndrType_RerAirFlow_SN, this method has no filter on positive values, so
            // a stored 0 is returned as it is.
            Rer_StcPress = "0";
            Rer_AirFlow = "0";
            int rtn_val = 0;

            DataTable rows_1 = null;

            String sql_1 = "";
            try
            {
                sql_1 = " SELECT M_Indoor.Rer_StcPress, M_Indoor.Rer_AirFlow FROM M_Indoor WHERE INDR_Model = {0}";
                // A non-numeric model text becomes NULL and finds no row.
                sql_1 = string.Format(sql_1, ToSqlNumericLiteral(ps_INDR_Model));

                // Returns the row count. Both out values stay "0" when the model is not found.
                rtn_val = executeSelectQuery(sql_1, ref rows_1);

                if (rows_1.Rows.Count > 0)
                {
                    Rer_StcPress = rows_1.Rows[0]["Rer_StcPress"].ToString();
                    Rer_AirFlow = rows_1.Rows[0]["Rer_AirFlow"].ToString();
                }

                releaseDataTable(ref rows_1);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_IndrModel_RerAirFlow_SN: " + ex.Message.ToString());
            }

            return rtn_val;

        }

        //吸込小型機の高さ長さ補正を簡易補間法で取得
        public Boolean Get_PLengthCoeff_SN(String ps_Series, String ps_OutDR_Model, String ps_HC_Kind, double pd_Height, double pd_Length, out double PCoeff)
        {
            Boolean rtn = true;
            DataTable rows_1 = null;

            String sql_1 = "";
            // The three arrays hold the four corner points. Index 0 and 1 lie on the lower height
            // row, and index 2 and 3 on the upper height row.
            double[] Rpcoeff = new double[4];
            double[] DbHeight = new double[4];
            double[] DbLength = new double[4];
            int w_Count;
            // The model number is converted once and reused by all four primary lookups. Each
            // fallback query passes 0 in its place.
            String w_OutDR_Model = ToSqlNumericLiteral(ps_OutDR_Model);

            // PCoeff is set before the try, so it is 1 on every false return, including the
            // exception path.
            PCoeff = 1;


            try
            {
                //Step.1 近傍データの座標を求める
                sql_1 = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff_SN WHERE HC_Kind = {4} And PHeight <= {0} And PLength <= {1} And Series = {2} And OutDR_Model = {3} Order By PHeight desc, PLength desc";
                // Worked example with a table of heights 0 and 5 and lengths 10 and 20, and a
                // request for height 3 and length 15. This lookup keeps rows with PHeight <= 3 and
                // PLength <= 15, and the descending sort puts (0, 10) first as the lower corner.
                sql_1 = string.Format(sql_1, Utils.ConvertDecimalSeparator(pd_Height), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), w_OutDR_Model, StringAdd(ps_HC_Kind));
                w_Count = executeSelectQuery(sql_1, ref rows_1);
                // When the model has no rows of its own, the same lookup is repeated with
                // OutDR_Model = 0. Those rows are the shared data used across series.
                if (w_Count == 0)
                {
                    sql_1 = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff_SN WHERE HC_Kind = {4} And PHeight <= {0} And PLength <= {1} And Series = {2} And OutDR_Model = {3} Order By PHeight desc, PLength desc";
                    // The fallback repeats the same WHERE clause with 0 in the OutDR_Model place.
                    // Series and HC_Kind are still applied.
                    sql_1 = string.Format(sql_1, Utils.ConvertDecimalSeparator(pd_Height), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0, StringAdd(ps_HC_Kind)); //相互OP対応:全シリーズ共通データを参照
                    w_Count = executeSelectQuery(sql_1, ref rows_1);
                }
            

                // Only the first row of the descending sort is used. PCoeff stays 1 if the method
                // returns false here or at any later step.
                if (w_Count > 0)
                {
                    DbHeight[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(rows_1.Rows[0]["PHeight"].ToString());
                    DbLength[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(rows_1.Rows[0]["PLength"].ToString());
                    Rpcoeff[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(rows_1.Rows[0]["PCoeff"].ToString());

                }
                else
                {
                    // A request below the smallest stored height or length finds no row here. A
                    // request above the largest fails in step 2 or 3, so only points inside the
                    // table give a coefficient.
                    return false;
                }

                // This is the upper length neighbour on the same height row as step 1. It must use
                // DbHeight[0] and not the requested height, so the two points lie on one table
                // row. In the example it picks (0, 20).
                sql_1 = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff_SN WHERE HC_Kind = {4} And PHeight = {0} And PLength >= {1} And Series = {2} And OutDR_Model = {3} Order By PLength";
                sql_1 = string.Format(sql_1, Utils.ConvertDecimalSeparator(DbHeight[0]), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), w_OutDR_Model, StringAdd(ps_HC_Kind));
                w_Count = executeSelectQuery(sql_1, ref rows_1);
                // The fallback to OutDR_Model = 0 is decided separately for each of the four
                // lookups. One corner can come from the model's own rows and another from the
                // shared rows.
                if (w_Count == 0)
                {
                    sql_1 = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff_SN WHERE HC_Kind = {4} And PHeight = {0} And PLength >= {1} And Series = {2} And OutDR_Model = {3} Order By PLength";
                    sql_1 = string.Format(sql_1, Utils.ConvertDecimalSeparator(DbHeight[0]), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0, StringAdd(ps_HC_Kind)); //相互OP対応:全シリーズ共通データを参照
                    w_Count = executeSelectQuery(sql_1, ref rows_1);
                }
                    
                if (w_Count > 0)
                {
                    DbHeight[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(rows_1.Rows[0]["PHeight"].ToString());
                    DbLength[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(rows_1.Rows[0]["PLength"].ToString());
                    Rpcoeff[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(rows_1.Rows[0]["PCoeff"].ToString());
                }
                else
                {
                    return false;
                }

                // This is the upper height neighbour, with the length at or below the request. The
                // ascending height sort takes the smallest height that is not below the request.
                // In the example it picks (5, 10).
                sql_1 = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff_SN WHERE HC_Kind = {4} And PHeight >= {0} And PLength <= {1} And Series = {2} And OutDR_Model = {3} Order By PHeight, PLength desc";
                sql_1 = string.Format(sql_1, Utils.ConvertDecimalSeparator(pd_Height), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), w_OutDR_Model, StringAdd(ps_HC_Kind));
                w_Count = executeSelectQuery(sql_1, ref rows_1);
                if (w_Count == 0)
                {
                    sql_1 = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff_SN WHERE HC_Kind = {4} And PHeight >= {0} And PLength <= {1} And Series = {2} And OutDR_Model = {3} Order By PHeight, PLength desc";
                    sql_1 = string.Format(sql_1, Utils.ConvertDecimalSeparator(pd_Height), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0, StringAdd(ps_HC_Kind)); //相互OP対応:全シリーズ共通データを参照
                    w_Count = executeSelectQuery(sql_1, ref rows_1);
                }

                if (w_Count > 0)
                {
                    DbHeight[2] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(rows_1.Rows[0]["PHeight"].ToString());
                    DbLength[2] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(rows_1.Rows[0]["PLength"].ToString());
                    Rpcoeff[2] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(rows_1.Rows[0]["PCoeff"].ToString());
                }
                else
                {
                    return false;
                }

                // This is the upper length neighbour on the height row found in the step above. In
                // the example it picks (5, 20). Together the four points form the cell that
                // surrounds the requested height and length.
                sql_1 = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff_SN WHERE HC_Kind = {4} And PHeight = {0} And PLength >= {1} And Series = {2} And OutDR_Model = {3} Order By PLength";
                sql_1 = string.Format(sql_1, Utils.ConvertDecimalSeparator(DbHeight[2]), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), w_OutDR_Model, StringAdd(ps_HC_Kind));
                w_Count = executeSelectQuery(sql_1, ref rows_1);
                if (w_Count == 0)
                {
                    sql_1 = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff_SN WHERE HC_Kind = {4} And PHeight = {0} And PLength >= {1} And Series = {2} And OutDR_Model = {3} Order By PLength";
                    sql_1 = string.Format(sql_1, Utils.ConvertDecimalSeparator(DbHeight[2]), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0, StringAdd(ps_HC_Kind)); //相互OP対応
                    w_Count = executeSelectQuery(sql_1, ref rows_1);
                }
                if (w_Count > 0)
                {
                    DbHeight[3] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(rows_1.Rows[0]["PHeight"].ToString());
                    DbLength[3] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(rows_1.Rows[0]["PLength"].ToString());
                    Rpcoeff[3] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(rows_1.Rows[0]["PCoeff"].ToString());
                }
                else
                {
                    return false;
                }

                //データテーブル解放 
                releaseDataTable(ref rows_1);

                // rtn is still true here, because every failed lookup has already returned false.
                if (rtn)
                {
                    // The interpolation is first done along length on the lower height row, then
                    // on the upper height row. Those two results are then interpolated along
                    // height between DbHeight[0] and DbHeight[2]. The order matters: points 0 and
                    // 1 share DbHeight[0], and points 2 and 3 share DbHeight[2].
                    double dPCoeff_Length_1 = ClsSTC_GLB.STC_GLB.LineApproximation(DbLength[0], DbLength[1], Rpcoeff[0], Rpcoeff[1], pd_Length);
                    // In the example, the first call works between lengths 10 and 20 on height 0,
                    // and this call between lengths 10 and 20 on height 5, both at length 15.
                    double dPCoeff_Length_2 = ClsSTC_GLB.STC_GLB.LineApproximation(DbLength[2], DbLength[3], Rpcoeff[2], Rpcoeff[3], pd_Length);

                    // The final call spans heights 0 and 5 at height 3, and uses the two length
                    // results as its end values.
                    PCoeff = ClsSTC_GLB.STC_GLB.LineApproximation(DbHeight[0], DbHeight[2], dPCoeff_Length_1, dPCoeff_Length_2, pd_Height);
                }

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_PLengthCoeff_SN: " + ex.Message.ToString());
                rtn = false;
            }

            return rtn;
        }


        //室内機形態情報を取得
        public DataTable Get_IndoorSpecInfoOrderBy_SN(String ps_Series, String ps_Refg_Kind, String ps_OutDR_Type, int pi_INDR_Type)
        {
            // Lists the M_Indoor rows for one series, refrigerant, outdoor type and indoor type,
            // each with its Select_Order first. A model or indoor type whose Discon_Flg is
            // anything other than 0 or null is left out.
            DataTable rows_1 = null;
            DataTable rows_2 = null;
            String sql_1 = "";

            try
            {
                sql_1 = " SELECT M_Indr_Select_SN.Select_Order, M_Indoor.* FROM (M_Indr_Select_SN INNER JOIN M_Indoor ON M_Indr_Select_SN.INDR_Model = M_Indoor.INDR_Model)" +
                        " INNER JOIN M_IndrType ON (M_Indr_Select_SN.INDR_Type = M_IndrType.INDR_Type) AND (M_Indr_Select_SN.Series = M_IndrType.Series)" +
                        " WHERE M_Indr_Select_SN.Series = {0} AND M_Indr_Select_SN.Refg_Kind = {1} AND M_Indr_Select_SN.OutDR_Type = {2} AND" +
                        " M_Indr_Select_SN.INDR_Type = {3} AND (M_Indoor.Discon_Flg = 0 Or M_Indoor.Discon_Flg Is Null) AND (M_IndrType.Discon_Flg = 0 Or M_IndrType.Discon_Flg Is Null) ORDER BY M_Indr_Select_SN.Select_Order";
                sql_1 = string.Format(sql_1, StringAdd(ps_Series), StringAdd(ps_Refg_Kind), ToSqlNumericLiteral(ps_OutDR_Type), pi_INDR_Type);

                executeSelectQuery(sql_1, ref rows_2);
                rows_1 = rows_2.Copy();
                releaseDataTable(ref rows_2);


            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_IndoorSpecInfoOrderBy_SN: " + ex.Message.ToString());
            }

            return rows_1;

        }

        /************************************/
        /*Method_SN　情報                    */
        /************************************/

        //室内機に接続可能な室外機情報を取得
        public DataTable Get_OutDRModel_SN(String ps_Series, String ps_INDR_Model)
        {
            // Returns every M_Indr_Connect_SN row that links this indoor model to outdoor models
            // of the series. A non-numeric model text becomes NULL and finds no row.
            DataTable rows_1 = null;
            DataTable rows_2 = null;
            String sql_1 = "";

            try
            {
                // Rows are ordered by Select_Order so the first row is the preferred outdoor
                // model.
                sql_1 = " SELECT * FROM M_Indr_Connect_SN WHERE Series = {0} AND INDR_Model = {1} ORDER BY Select_Order";
                sql_1 = string.Format(sql_1, StringAdd(ps_Series), ToSqlNumericLiteral(ps_INDR_Model));

                executeSelectQuery(sql_1, ref rows_2);
                rows_1 = rows_2.Copy();
                releaseDataTable(ref rows_2);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_OutDRModel_SN: " + ex.Message.ToString());
            }

            return rows_1;

        }

        //数値としてSQLに埋め込める値のみ通す（それ以外はNULL）
        private static String ToSqlNumericLiteral(String ps_Value)
        {
            // Null maps straight to the text NULL. In the calling queries a comparison such as
            // INDR_Model = NULL is not true for any row, so those lookups come back empty.
            if (ps_Value == null)
            {
                return "NULL";
            }

            // Trimming is needed because the styles below do not allow leading or trailing white
            // space. For example, " 12 " becomes "12".
            String w_Value = ps_Value.Trim();
            decimal w_Number;
            // Only an optional sign and a decimal point are allowed, under invariant culture. "+5"
            // and "2.50" pass. "1,000", "1e3", "2,5" and an empty string fail and yield NULL.
            if (decimal.TryParse(w_Value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out w_Number))
            {
                // The trimmed original text is returned, not the parsed decimal. This keeps its
                // written form, for example "-1" or "2.50".
                return w_Value;
            }

            return "NULL";
        }

        #endregion

    }
}
