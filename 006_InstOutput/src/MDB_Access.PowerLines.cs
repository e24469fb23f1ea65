/*
 * Reads the project and master tables behind the option, drawing-file, power-line, breaker, MFA
 * and reference-airflow data of the output program, and one method also rewrites D_Project_Power's
 * UseFlg. The table readers all work the same way: they fill in an SQL template with
 * string.Format, passing the Series through StringAdd and putting most other arguments in as they
 * stand, run it through executeSelectQuery into a scratch table, return a Copy of it and release
 * the scratch table. A failure is logged through SubMessageOut. After a failure, a table reader
 * returns null, a string reader returns "" and an int reader returns 0.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

using ClsSTC_GLB;

namespace Inst_Output
{
    /// <summary>
    /// データベースアクセスクラス
    /// </summary>
    public partial class MDB_Access
    {
        /// <summary>
        /// 室外機選択品一覧の取得
        /// </summary>
        /// <param name="ps_Series">シリーズ</param> 
        /// <param name="ps_Outdr_Index">室外機インデックス</param>
        /// <param name="pi_Kind">種別</param>
        /// <param name="pi_SeqNo">種別No</param>
        /// <param name="pi_Optn_ID">オプション型番</param>
        /// <returns>室外機選択品TBL</returns>
        public DataTable Get_D_OutdrOption(string ps_Series, string ps_Outdr_Index, int pi_Kind, int pi_SeqNo, int pi_Optn_ID)
        {
            // Stays null unless the query and the Copy below both succeed, so on any logged
            // failure the caller receives null rather than an empty table.
            DataTable rdt = null;    //戻り値用
            DataTable dt = null;
            string s_SQL = "";
            try
            {
                // The filters narrow one step at a time and each test depends on the one before
                // it. An empty series returns the whole table. An empty outdoor index returns
                // every row of the series. pi_Kind 0 returns every row of that series and outdoor
                // unit. Only a non-zero pi_Kind brings in SeqNo and Optn_ID, so those two
                // arguments are ignored otherwise. For example, series given, Outdr_Index "3" and
                // pi_Kind 0 yields the query on Series and Outdr_Index = 3 only.
                if (ps_Series == "")
                {
                    s_SQL = "Select * From D_OutdrOption";
                }
                else if (ps_Outdr_Index == "")
                {
                    s_SQL = "Select * From D_OutdrOption Where Series = {0}";
                    s_SQL = string.Format(s_SQL, StringAdd(ps_Series));
                }
                else if (pi_Kind == 0)
                {
                    s_SQL = "Select * From D_OutdrOption Where Series = {0} And Outdr_Index = {1}";
                    s_SQL = string.Format(s_SQL, StringAdd(ps_Series), ps_Outdr_Index);
                }
                else
                {
                    // Outdr_Index and the three ints are placed into the text as they stand, and
                    // only the series goes through StringAdd.
                    s_SQL = "Select * From D_OutdrOption Where Series = {0} And Outdr_Index = {1} And Kind = {2} And SeqNo = {3} And Optn_ID = {4}";
                    s_SQL = string.Format(s_SQL, StringAdd(ps_Series), ps_Outdr_Index, pi_Kind, pi_SeqNo, pi_Optn_ID);
                }

                // The result is read into the scratch dt and then copied, so the returned table is
                // independent of the released one. If dt were left null, Copy would throw, and the
                // catch would log the error and leave rdt null.
                executeSelectQuery(s_SQL, ref dt);
                rdt = dt.Copy();
                releaseDataTable(ref dt);
                // The copy is renamed after the source table, since the name executeSelectQuery
                // gives it is not relied on.
                rdt.TableName = "D_OutdrOption";

            }
            catch (System.Exception exp)
            {
                SubMessageOut((int)enmMsgKind.MK_Err, "Get_D_OutdrOption: " + exp.Message.ToString());
            }

            return rdt;
        }

        /// <summary>
        /// 室外機オプション一覧の取得
        /// </summary>
        /// <param name="ps_Series">シリーズ</param> 
        /// <returns>レポート作成用TBL</returns>
        public DataTable get_OutdoorOption_Report(string ps_Series)
        {
            DataTable rdt = null;    //戻り値用
            DataTable dt = null;
            string s_SQL = "";
            try
            {
                // Sums Nos over rows that share series, outdoor unit, kind, sequence and option,
                // so duplicate selections show as one row with Sum_Nos as their total. The LEFT
                // JOINs keep options that have no M_Option or M_OptionKind row, with those name
                // columns null. Material_Kind starts as an empty text column so it can be filled
                // in below.
                s_SQL = "SELECT D_OutdrOption.Series, D_OutdrOption.Outdr_Index, D_OutdrOption.Kind, D_OutdrOption.SeqNo, Sum(D_OutdrOption.Nos) AS Sum_Nos, M_Option.OPnName_F, M_Option.OPnName_G, M_Option.OPnName_X, M_OptionKind.Optn_Kind, M_Option.Optn_ID, '' As Material_Kind FROM (D_OutdrOption LEFT JOIN M_Option ON D_OutdrOption.Optn_ID = M_Option.Optn_ID) LEFT JOIN M_OptionKind ON M_Option.Optn_Kind = M_OptionKind.Optn_Kind GROUP BY D_OutdrOption.Series, D_OutdrOption.Outdr_Index, D_OutdrOption.Kind, D_OutdrOption.SeqNo, M_Option.OPnName_F, M_Option.OPnName_G, M_Option.OPnName_X, M_OptionKind.Optn_Kind, M_Option.Optn_ID HAVING D_OutdrOption.Series ={0}";
                s_SQL = string.Format(s_SQL, StringAdd(ps_Series));
                executeSelectQuery(s_SQL, ref dt);
                rdt = dt.Copy();
                releaseDataTable(ref dt);

                // Fills Material_Kind row by row through Get_Material_Kind_SN, using the report's
                // series and each row's Optn_ID. This means one extra lookup per returned row.
                for (int i = 0; i < rdt.Rows.Count; ++i)
                {
                    rdt.Rows[i]["Material_Kind"] = Get_Material_Kind_SN(ps_Series, rdt.Rows[i]["Optn_ID"].ToString());
                }
            }
            catch (System.Exception exp)
            {
                SubMessageOut((int)enmMsgKind.MK_Err, "get_OutdoorOption_Report: " + exp.Message.ToString());
            }

            return rdt;
        }

        /// <summary>
        /// 内機不可オプション一覧の取得（製番を加味する場合）
        /// </summary>
        /// <param name="ws_Series">シリーズ</param>
        /// <param name="ps_Outdr_Index">室外機インデックス</param>
        /// <returns>レポート用TBL</returns>
        public DataTable get_Output_Option_New(string ws_Series, string ps_Outdr_Index)
        {
            DataTable rdt = null;    //戻り値用
            DataTable dt = null;
            string s_SQL = "";
            try
            {
                // The first SELECT lists indoor-linked options of Material_Kind 4, 9 or 10 and
                // takes the unit name from the matching D_Indoor row. The second lists
                // Material_Kind 10 rows whose INDR_Index is 9999 or more and takes the name from
                // T_Option.Indoor, so these rows need no D_Indoor match. UNION merges identical
                // rows of both parts, and the whole list is sorted by indoor index, material kind
                // and model code.
                s_SQL = " SELECT T_Option.INDR_Index, T_Option.Material_Kind, T_Option.ModelCD, Sum(T_Option.Quantity) AS Sum_Quantity, T_Option.Type, D_Indoor.INDR_UName " +
                        " FROM T_Option INNER JOIN D_Indoor ON (T_Option.INDR_Index = D_Indoor.INDR_Index) AND (T_Option.Series = D_Indoor.Series) " +
                        " WHERE T_Option.Series = {0} AND T_Option.Outdr_Index ={1} " +
                        " GROUP BY T_Option.INDR_Index, T_Option.Material_Kind, T_Option.ModelCD, T_Option.Type, D_Indoor.INDR_UName HAVING ((T_Option.Material_Kind) = 4 Or (T_Option.Material_Kind) = 9 Or (T_Option.Material_Kind) = 10) " +
                        " Union " +
                        " SELECT T_Option.INDR_Index, T_Option.Material_Kind, T_Option.ModelCD, Sum(T_Option.Quantity) AS Sum_Quantity, T_Option.Type, T_Option.Indoor AS INDR_UName FROM T_Option " +
                        " WHERE T_Option.Series = {0} AND T_Option.Outdr_Index = {1} " +
                        " GROUP BY T_Option.INDR_Index, T_Option.Material_Kind, T_Option.ModelCD, T_Option.Type, T_Option.Indoor HAVING (((T_Option.INDR_Index) >= 9999) AND ((T_Option.Material_Kind)=10)) " +
                        " ORDER BY T_Option.INDR_Index, T_Option.Material_Kind, T_Option.ModelCD";


                // {0} and {1} each appear in both halves of the UNION, so one Format call fills
                // the series and outdoor index into all four places.
                s_SQL = string.Format(s_SQL, StringAdd(ws_Series), ps_Outdr_Index);
                executeSelectQuery(s_SQL, ref dt);
                rdt = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (System.Exception exp)
            {
                SubMessageOut((int)enmMsgKind.MK_Err, "get_Output_Option: " + exp.Message.ToString());
            }

            return rdt;
        }

        /// <summary>
        /// DXFファイル情報の取得
        /// </summary>
        /// <param name="pi_kind">種類</param>
        /// <returns></returns>
        public DataTable Get_DXFFilesInfo(int pi_kind)
        {
            DataTable rdt = null;    //戻り値用
            DataTable dt = null;
            string s_SQL = "";
            try
            {
                // Picks one of four catalogue queries by drawing-search kind. Each query returns
                // the same Series, model and ModelName_F/G/X shape plus DXL_FLName, and keeps only
                // models that have a drawing file name. A kind matching none of the branches
                // leaves s_SQL empty, and executeSelectQuery decides what comes back.
                if (pi_kind == (int)enmDxfSrchType.DTK_Outdoor)
                {
                    s_SQL = " SELECT M_Outdr_Select.Series As Series, M_Outdr_Select.OutDR_Type As TypeNo, M_Language.Message As TypeName, M_Outdr_Select.OutDR_Model As ModelNo, M_Outdoor.OutDR_Name_F As ModelName_F, M_Outdoor.OutDR_Name_G As ModelName_G, M_Outdoor.OutDR_Name_X As ModelName_X, M_Outdoor.DXL_FLName As DXL_FLName FROM ((M_Outdr_Select INNER JOIN M_OutdrType ON M_Outdr_Select.OutDR_Type = M_OutdrType.OutDR_Type) INNER JOIN M_Language ON M_OutdrType.Msg_No = M_Language.Msg_No) INNER JOIN M_Outdoor ON M_Outdr_Select.OutDR_Model = M_Outdoor.OutDR_Model WHERE M_Outdoor.DXL_FLName Is Not Null";
                }
                else if (pi_kind == (int)enmDxfSrchType.DTK_Indoor)
                {
                    s_SQL = " SELECT M_Indr_Select.Series As Series, M_Indr_Select.INDR_Type As TypeNo, M_Language.Message As TypeName, M_Indr_Select.INDR_Model As ModelNo, M_Indoor.INDR_Name_F As ModelName_F, M_Indoor.INDR_Name_G As ModelName_G, M_Indoor.INDR_Name_X As ModelName_X, M_Indoor.DXL_FLName As DXL_FLName FROM (M_Indr_Select INNER JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model) INNER JOIN (M_IndrType INNER JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No) ON (M_Indr_Select.INDR_Type = M_IndrType.INDR_Type) AND (M_Indr_Select.Series = M_IndrType.Series) WHERE M_Indoor.DXL_FLName Is Not Null";
                }
                else if (pi_kind == (int)enmDxfSrchType.DTK_Header)
                {
                    // Headers and branch units have no type column, so HdrInfo and NozzleNos take
                    // the place of TypeNo and ModelNo here.
                    s_SQL = "SELECT Series, HdrInfo, Hdr_Model_F AS ModelName_F, Hdr_Model_G AS ModelName_G, Hdr_Model_X AS ModelName_X, DXL_FLName FROM M_Header WHERE DXL_FLName Is Not Null";
                }
                else if (pi_kind == (int)enmDxfSrchType.DTK_RbUnit)
                {
                    s_SQL = "SELECT Series, NozzleNos, Rb_Model_F AS ModelName_F, Rb_Model_G AS ModelName_G, Rb_Model_X AS ModelName_X, DXL_FLName FROM M_RbUnit WHERE DXL_FLName Is Not Null";
                }
                executeSelectQuery(s_SQL, ref dt);
                rdt = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (System.Exception exp)
            {
                SubMessageOut((int)enmMsgKind.MK_Err, "Get_DXFFilesInfo: " + exp.Message.ToString());
            }

            return rdt;
        }

        /// <summary>
        /// DXFファイル情報の取得（サンゴシリーズ用）
        /// </summary>
        /// <param name="pi_kind">種類</param>
        /// <returns></returns>
        public DataTable Get_DXFFilesInfo_SG(int pi_kind)
        {
            DataTable rdt = null;    //戻り値用
            DataTable dt = null;
            string s_SQL = "";
            try
            {
                if (pi_kind == (int)enmDxfSrchType.DTK_Outdoor)
                {
                    // The outdoor models are reached through the indoor connection table, joined
                    // to M_Indr_Select_SN for the outdoor type. This is unlike the general query,
                    // which starts from M_Outdr_Select.
                    s_SQL = " SELECT M_Indr_Connect_SN.Series As Series, M_Indr_Connect_SN.OutDR_Model As ModelNo, M_Indr_Select_SN.OutDR_Type As TypeNo, M_Language.Message As TypeName, M_Outdoor.OutDR_Name_F As ModelName_F, M_Outdoor.OutDR_Name_G As ModelName_G, M_Outdoor.OutDR_Name_X As ModelName_X, M_Outdoor.DXL_FLName As DXL_FLName FROM (((M_Indr_Connect_SN INNER JOIN M_Indr_Select_SN ON M_Indr_Connect_SN.INDR_Model = M_Indr_Select_SN.INDR_Model) INNER JOIN M_OutdrType ON M_Indr_Select_SN.OutDR_Type = M_OutdrType.OutDR_Type) INNER JOIN M_Language ON M_OutdrType.Msg_No = M_Language.Msg_No) INNER JOIN M_Outdoor ON M_Indr_Connect_SN.OutDR_Model = M_Outdoor.OutDR_Model WHERE M_Outdoor.DXL_FLName Is Not Null";
                }
                else if (pi_kind == (int)enmDxfSrchType.DTK_Indoor)
                {
                    // Only the outdoor and indoor kinds are handled in this variant, so the header
                    // and branch-unit kinds fall through with an empty query.
                    s_SQL = " SELECT M_Indr_Select_SN.Series As Series, M_IndrType.INDR_Type As TypeNo, M_Language.Message As TypeName, M_Indr_Select_SN.INDR_Model As ModelNo, M_Indoor.INDR_Name_F As ModelName_F, M_Indoor.INDR_Name_G As ModelName_G, M_Indoor.INDR_Name_X As ModelName_X, M_Indoor.DXL_FLName As DXL_FLName FROM (M_Indr_Select_SN INNER JOIN (M_Language INNER JOIN M_IndrType ON M_Language.Msg_No = M_IndrType.Msg_No) ON (M_Indr_Select_SN.Series = M_IndrType.Series) AND (M_Indr_Select_SN.INDR_Type = M_IndrType.INDR_Type)) INNER JOIN M_Indoor ON M_Indr_Select_SN.INDR_Model = M_Indoor.INDR_Model WHERE M_Indoor.DXL_FLName Is Not Null";
                }
               
                executeSelectQuery(s_SQL, ref dt);
                rdt = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (System.Exception exp)
            {
                SubMessageOut((int)enmMsgKind.MK_Err, "Get_DXFFilesInfo: " + exp.Message.ToString());
            }

            return rdt;
        }


        /// <summary>
        /// 漏電遮断器のプルダウン情報の取得
        /// </summary>
        /// <returns></returns>
        public DataTable Get_Current_Leakage()
        {
            DataTable rdt = null;    //戻り値用
            DataTable dt = null;
            string s_SQL = "";
            try
            {

                // The same distinct value is returned under both DisplayMember and ValueMember,
                // sorted ascending, so each leakage current appears once, shown and stored as
                // itself.
                s_SQL = "SELECT distinct Current_Leakage As DisplayMember,  Current_Leakage As ValueMember FROM M_LeakageBreaker Order By Current_Leakage";
                executeSelectQuery(s_SQL, ref dt);
                rdt = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (System.Exception exp)
            {
                SubMessageOut((int)enmMsgKind.MK_Err, "Get_Current_Leakage: " + exp.Message.ToString());
            }

            return rdt;
        }

        /// <summary>
        /// 漏電遮断器の情報の取得
        /// </summary>
        /// <returns></returns>
        public DataTable Get_Current_Leakage(string ps_Series, int pi_Current_Leakage, string ps_INDR_Type)
        {
            DataTable rdt = null;    //戻り値用
            DataTable dt = null;
            string s_SQL = "";
            try
            {

                // Narrows the breaker table to one series, leakage current and indoor type. The
                // int and the type string are placed into the text as they stand.
                s_SQL = "SELECT * FROM M_LeakageBreaker Where Series = {0} And Current_Leakage = {1} And INDR_Type = {2}";
                s_SQL = string.Format(s_SQL, StringAdd(ps_Series), pi_Current_Leakage, ps_INDR_Type);
                executeSelectQuery(s_SQL, ref dt);
                rdt = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (System.Exception exp)
            {
                SubMessageOut((int)enmMsgKind.MK_Err, "Get_Current_Leakage: " + exp.Message.ToString());
            }

            return rdt;
        }

        /// <summary>
        /// 電源線サイズ、遮断器容量情報の取得
        /// </summary>
        /// <param name="pi_Kind">種別</param>
        /// <returns></returns>
        public DataTable Get_PowerLineInfo(int pi_kind)
        {
            DataTable rdt = null;    //戻り値用
            DataTable dt = null;
            string s_SQL = "";
            // Picks the source by pi_kind: 1 reads the project's own table, 2 reads the
            // user-modified table, and any other value reads the user default.
            string s_Tbl = "M_Userdefault_Power";

            if (pi_kind == 1)
            {
                s_Tbl = "D_Project_Power";
            }
            else if (pi_kind == 2)
            {
                s_Tbl = "M_User_ModfyPower";
            }

            try
            {

                s_SQL = "SELECT * FROM {0}";
                s_SQL = string.Format(s_SQL, s_Tbl);
                executeSelectQuery(s_SQL, ref dt);
                rdt = dt.Copy();
                releaseDataTable(ref dt);

                // The returned table is named Project_Power or Userdefault_Power instead of its
                // source name, except for kind 2, which keeps M_User_ModfyPower.
                if (pi_kind == 1)
                {
                    rdt.TableName = "Project_Power";
                }
                else if (pi_kind == 2)
                {
                    rdt.TableName = "M_User_ModfyPower";
                }
                else
                {
                    rdt.TableName = "Userdefault_Power";
                }


            }
            catch (System.Exception exp)
            {
                SubMessageOut((int)enmMsgKind.MK_Err, "Get_PowerLineInfo: " + exp.Message.ToString());
            }

            return rdt;
        }

        /// <summary>
        /// 電源線サイズ、遮断器容量情報の取得
        /// </summary>
        /// <param name="pi_Kind">種別</param>
        /// <param name="pi_Material_Kind">種別</param>
        /// <param name="ps_Series">シリーズ</param>
        /// <param name="ps_Type_No">系統型番</param>
        /// <param name="ps_Model_No">型番</param>
        /// <returns></returns>
        public DataTable Get_PowerLineInfo(int pi_kind, int pi_Material_Kind, string ps_Series, string ps_Type_No, string ps_Model_No)
        {
            DataTable rdt = null;    //戻り値用
            DataTable dt = null;
            string s_SQL = "";
            // Unlike the one-argument overload, only kind 1 switches to D_Project_Power here. Kind
            // 2 and every other value read M_Userdefault_Power.
            string s_Tbl = "M_Userdefault_Power";
            if (pi_kind == 1)
            {
                s_Tbl = "D_Project_Power";
            }

            try
            {
                s_SQL = "SELECT * FROM {0} Where Material_Kind = {1} And Series = {2} And Type_No = {3} And Model_No = {4}";
                // Type_No and Model_No are put in as they stand, and only the series goes through
                // StringAdd. The match is on all four columns at once.
                s_SQL = string.Format(s_SQL, s_Tbl, pi_Material_Kind, StringAdd(ps_Series), ps_Type_No, ps_Model_No);
                executeSelectQuery(s_SQL, ref dt);
                rdt = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (System.Exception exp)
            {
                SubMessageOut((int)enmMsgKind.MK_Err, "Get_PowerLineInfo: " + exp.Message.ToString());
            }

            return rdt;
        }

        /// <summary>
        /// 使用分の電源線サイズ、遮断器容量情報の取得（D_ProjectPowerのフィルター付き）
        /// </summary>
        /// <returns></returns>
        public DataTable Get_Used_D_Project_Power()
        {
            DataTable rdt = null;    //戻り値用
            DataTable dt = null;
            string s_SQL = "";

            try
            {
                // Clears every flag first, so a row marked in an earlier call but no longer in use
                // is not returned by the final SELECT. The later updates only ever set flags to 1.
                s_SQL = "UPDATE D_Project_Power SET UseFlg = 0";
                executeQuery(s_SQL);

                // ヘッダ、リファレンスユニットはすべて使用する
                s_SQL = "UPDATE D_Project_Power SET UseFlg = 1 WHERE Material_Kind = 13 Or Material_Kind = 14";
                executeQuery(s_SQL);

                // V２以外の室外機はすべて使用する
                s_SQL = "UPDATE D_Project_Power SET UseFlg = 1 WHERE Material_Kind = 1 And Series <> {0}";
                // Every outdoor row (Material_Kind 1) of any series other than V2 stays in use
                // regardless of the project's units.
                s_SQL = string.Format(s_SQL, StringAdd(enm_Series.V2.ToString()));
                executeQuery(s_SQL);

                // 使用する組み合わせの機種は使用する
                s_SQL = " SELECT DISTINCT M_Outdr_Comb.OutDR_SubModel AS Mode_No " +
                        " FROM D_Outdoor INNER JOIN M_Outdr_Comb ON D_Outdoor.Outdr_Model = M_Outdr_Comb.OutDR_Model " +
                        " WHERE D_Outdoor.Series = {0}";
                // For V2, collects the sub-models of each combination model used by a D_Outdoor
                // row of that series. DISTINCT gives each sub-model once even when several outdoor
                // units share it.
                s_SQL = string.Format(s_SQL, StringAdd(enm_Series.V2.ToString()));
                executeSelectQuery(s_SQL, ref dt);
                // One UPDATE per sub-model marks the matching V2 outdoor power row. A sub-model
                // with no power row changes nothing.
                foreach (DataRow r in dt.Rows)
                {
                    s_SQL = "UPDATE D_Project_Power SET UseFlg = 1 WHERE Material_Kind = 1 AND Series = {0} AND Model_No = {1}";
                    s_SQL = string.Format(s_SQL, StringAdd(enm_Series.V2.ToString()), r["Mode_No"].ToString());
                    executeQuery(s_SQL);
                }

                // EXCエアコンも使用する
                s_SQL = " UPDATE D_Project_Power INNER JOIN D_Indoor ON (D_Project_Power.Model_No = D_Indoor.INDR_Model) AND (D_Project_Power.Series = D_Indoor.Series) SET D_Project_Power.UseFlg = 1 " +
                        " WHERE (((D_Project_Power.Material_Kind) = 2) AND ((D_Project_Power.Series) = {0}))";
                // Marks the V2 indoor power rows (Material_Kind 2) whose model appears on at least
                // one D_Indoor row of the same series, using an UPDATE joined to D_Indoor.
                s_SQL = string.Format(s_SQL, StringAdd(enm_Series.V2.ToString()));
                executeQuery(s_SQL);

                // UseFlg = 1 を返す
                s_SQL = "SELECT * From D_Project_Power Where UseFlg = 1";
                // Reads back only the rows flagged above, reusing dt, and names the result like
                // kind 1 of Get_PowerLineInfo. The flags stay written in D_Project_Power after the
                // call.
                executeSelectQuery(s_SQL, ref dt);
                rdt = dt.Copy();
                releaseDataTable(ref dt);
                rdt.TableName = "Project_Power";

            }
            catch (System.Exception exp)
            {
                SubMessageOut((int)enmMsgKind.MK_Err, "Get_Used_D_Project_Power: " + exp.Message.ToString());
            }

            return rdt;
        }

        /// <summary>
        /// 電源線サイズを含む、ユニットの一覧情報
        /// </summary>
        /// <param name="pi_Material_Kind">種別</param>
        /// <returns></returns>
        public DataTable get_PowerLine_Units(int pi_Material_Kind)
        {
            DataTable rdt = null;    //戻り値用
            DataTable dt = null;
            string s_SQL = "";

            try
            {
                // Each branch returns the same column set (Series, Type_No, Model_No,
                // Model_Name_F/G/X, MCA, MFA, Cable_Size, PS, Discon_Flg), filling the columns a
                // unit kind lacks with '' or 0. There is no default branch, so an unmatched kind
                // runs an empty query.
                switch (pi_Material_Kind)
                {
                    case (int)enmCliPowerLine.MK_Outdoor:
                        // The bracketed SELECT followed by "." and AS disttbl is a derived table
                        // of distinct series, outdoor type and sub-model. Joining it to M_Outdoor
                        // lists the power data of each sub-model of a combination rather than of
                        // the combination model itself.
                        s_SQL = "SELECT disttbl.Series As Series, disttbl.OutDR_Type As Type_No, M_Outdoor.OutDR_Model As Model_No, M_Outdoor.OutDR_Name_F As Model_Name_F, M_Outdoor.OutDR_Name_G As Model_Name_G, M_Outdoor.OutDR_Name_X As Model_Name_X, M_Outdoor.Cable_Size As Cable_Size, M_Outdoor.MCA As MCA, M_Outdoor.MFA As MFA, M_Outdoor.PS As PS, M_Outdoor.Discon_Flg As Discon_Flg FROM [SELECT distinct M_Outdr_Select.Series, M_Outdr_Select.OutDR_Type, M_Outdr_Comb.OutDR_SubModel FROM M_Outdr_Select INNER JOIN M_Outdr_Comb ON M_Outdr_Select.OutDR_Model = M_Outdr_Comb.OutDR_Model]. AS disttbl INNER JOIN M_Outdoor ON disttbl.OutDR_SubModel = M_Outdoor.OutDR_Model";
                        break;
                    case (int)enmCliPowerLine.MK_Indoor:
                        // Leaves out series J and keeps indoor types below 30001. The controller
                        // branch below takes types from 30001 up, so the two lists split
                        // M_Indr_Select at that value.
                        s_SQL = "SELECT M_Indr_Select.Series, M_Indr_Select.INDR_Type As Type_No, M_Indoor.INDR_Model As Model_No, M_Indoor.INDR_Name_F As Model_Name_F, M_Indoor.INDR_Name_G As Model_Name_G, M_Indoor.INDR_Name_X As Model_Name_X, M_Indoor.MCA As MCA, M_Indoor.Breaker As MFA, '' As Cable_Size, '' As PS, M_Indoor.Discon_Flg As Discon_Flg FROM M_Indr_Select INNER JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model Where M_Indr_Select.Series <> {0} And M_Indr_Select.INDR_Type < {1}";
                        s_SQL = string.Format(s_SQL, StringAdd(enm_Series.J.ToString()), 30001);
                        break;
                    case (int)enmCliPowerLine.MK_Header:
                        // Fixed to series 'FM' and HdrInfo below 10. RCA is returned as MCA and
                        // Dia_LN as Cable_Size.
                        s_SQL = "SELECT Series, 0 As Type_No, HdrInfo As Model_No, Hdr_Model_F As Model_Name_F, Hdr_Model_G As Model_Name_G, Hdr_Model_X As Model_Name_X, RCA As MCA, Breaker As MFA, Dia_LN As Cable_Size, PS, 0 As Discon_Flg FROM M_Header WHERE Series = 'FM' AND HdrInfo < 10";
                        break;
                    case (int)enmCliPowerLine.MK_Ref:
                        // Distinct is applied over all the listed columns, so a branch unit
                        // repeated with identical data appears once.
                        s_SQL = "SELECT Distinct Series, NozzleNos As Type_No, Rb_model As Model_No, Rb_Model_F As Model_Name_F, Rb_Model_G As Model_Name_G, Rb_Model_X As Model_Name_X, MCA, Breaker As MFA, '' As Cable_Size, '' As PS, 0 As Discon_Flg FROM M_RbUnit";
                        break;
                    case (int)enmCliPowerLine.MK_Con:
                        // Lists V2 controllers that belong to an indoor model selected with a type
                        // of 30001 or more. The controller ID fills both Type_No and Model_No, and
                        // all electrical columns are empty.
                        s_SQL = "SELECT DISTINCT M_Controller.Series As Series, M_Controller.CntrllrID As Type_No, M_Controller.CntrllrID As Model_No, M_Controller.CtrName_F As Model_Name_F, M_Controller.CtrName_G As Model_Name_G, M_Controller.CtrName_X As Model_Name_X, '' As MCA, '' As MFA, '' As Cable_Size, '' As PS, 0 As Discon_Flg FROM (M_Controller INNER JOIN M_Indoor ON M_Controller.CntrllrID = M_Indoor.CntrllrID) INNER JOIN M_Indr_Select ON M_Indoor.INDR_Model = M_Indr_Select.INDR_Model WHERE M_Controller.Series = {0} And M_Indr_Select.INDR_Type >= {1}";
                        s_SQL = string.Format(s_SQL, StringAdd(enm_Series.V2.ToString()), 30001);
                        break;
                }
                executeSelectQuery(s_SQL, ref dt);
                rdt = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (System.Exception exp)
            {
                SubMessageOut((int)enmMsgKind.MK_Err, "get_PowerLineItem_Outdoor: " + exp.Message.ToString());
            }

            return rdt;
        }

        /// <summary>
        /// 総合電源線サイズ、総合遮断器容量情報の取得
        /// </summary>
        /// <param name="pi_kind">種別</param>
        /// <returns></returns>
        public DataTable Get_TotalPowerLineInfo(int pi_kind)
        {
            DataTable rdt = null;    //戻り値用
            DataTable dt = null;
            string s_SQL = "";
            string s_Tbl = "M_Userdefault_TtlPower";
            // The same three-way source choice as Get_PowerLineInfo(int), applied to the
            // total-power tables.
            if (pi_kind == 1)
            {
                s_Tbl = "D_Project_TtlPower";
            }
            else if (pi_kind == 2)
            {
                s_Tbl = "M_User_ModfyTtlPower";
            }

            try
            {

                s_SQL = "SELECT * FROM {0}";
                s_SQL = string.Format(s_SQL, s_Tbl);
                executeSelectQuery(s_SQL, ref dt);
                rdt = dt.Copy();
                releaseDataTable(ref dt);

                // As with the per-unit tables, kinds 1 and other get a shortened name, while kind
                // 2 keeps its table name.
                if (pi_kind == 1)
                {
                    rdt.TableName = "Project_TtlPower";
                }
                else if (pi_kind == 2)
                {
                    rdt.TableName = "M_User_ModfyTtlPower";
                }
                else
                {
                    rdt.TableName = "Userdefault_TtlPower";
                }
            }
            catch (System.Exception exp)
            {
                SubMessageOut((int)enmMsgKind.MK_Err, "Get_TotalPowerLineInfo: " + exp.Message.ToString());
            }

            return rdt;
        }

        /// <summary>
        /// 総合電源線サイズ、総合遮断器容量情報の取得
        /// </summary>
        /// <param name="pi_kind">種別</param>
        /// <param name="ps_Series">シリーズ</param>
        /// <param name="ps_Outdr_Type">セット品型番</param>
        /// <returns></returns>
        public DataTable Get_TotalPowerLineInfo(int pi_kind, string ps_Series, string ps_Outdr_Type)
        {
            DataTable rdt = null;    //戻り値用
            DataTable dt = null;
            string s_SQL = "";
            string s_Tbl = "M_Userdefault_TtlPower";
            // Only kind 1 reads the project table, and every other kind reads the user default.
            if (pi_kind == 1)
            {
                s_Tbl = "D_Project_TtlPower";
            }

            try
            {

                s_SQL = "SELECT * FROM {0} Where Series = {1} And Outdr_Type = {2}";
                s_SQL = string.Format(s_SQL, s_Tbl, StringAdd(ps_Series), ps_Outdr_Type);

                // A count of 0 from executeSelectQuery falls back to the series' general row with
                // Outdr_Type 0. For example, series with type 12 and no row for 12 returns the
                // type-0 row instead, and if that is missing too, the table is empty.
                if (executeSelectQuery(s_SQL, ref dt) == 0)
                {
                    s_SQL = "SELECT * FROM {0} Where Series = {1} And Outdr_Type = 0";
                    s_SQL = string.Format(s_SQL, s_Tbl, StringAdd(ps_Series));
                    executeSelectQuery(s_SQL, ref dt);
                }

                rdt = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (System.Exception exp)
            {
                SubMessageOut((int)enmMsgKind.MK_Err, "Get_TotalPowerLineInfo: " + exp.Message.ToString());
            }
            return rdt;
        }

        /// <summary>
        /// MFA遮断器のサイズ変更不可チェック 
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        /// <remarks>
        /// このフラグは、メインユニット・総合（メインユニットが１台の場合は、Material_Kindに２は使用しない）
        /// に対応可能である。
        /// </remarks>
        public int Get_DisableMFA_Flg(string ps_Series, string ps_Material_Kind)
        {
            DataTable dt = null;
            string s_SQL = "";
            int rtn = 0;
            try
            {
                // Material_Kind arrives as a string and is placed into the text as it stands.
                s_SQL = " SELECT MFA_Flg FROM M_MFA_Disable WHERE Material_Kind = {0} AND Series = {1}";
                s_SQL = string.Format(s_SQL, ps_Material_Kind, StringAdd(ps_Series));
                // Only a positive count reads a row, and then only the first row's MFA_Flg is
                // taken. With no row, or on failure, the method returns 0.
                if (executeSelectQuery(s_SQL, ref dt) > 0)
                {
                    rtn = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[0]["MFA_Flg"].ToString());
                }
                releaseDataTable(ref dt);
            }
            catch (System.Exception exp)
            {
                SubMessageOut((int)enmMsgKind.MK_Err, "Get_DisableMFA_Flg: " + exp.Message.ToString());
            }

            return rtn;

        }

        #region オプション品

        /// <summary>
        /// オプション品を取得する（室内機専用品番群チェック用）
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="pi_Material_Kind"></param>
        /// <param name="pi_Model_No"></param>
        /// <param name="pi_SubID"></param>
        /// <returns></returns>
        public DataTable Get_ExcptIndoor_OptionDataTable(string ps_Series, int pi_Material_Kind, int pi_Model_No, int pi_SubID)
        {
            DataTable rdt = null;
            DataTable dt = null;
            string s_SQL = "";
            try
            {
                // Follows the option's kind to its language message, so each row pairs an Optn_ID
                // with the display text of its kind, ordered by the exception table's DispOrder
                // for the given material kind, series, model and sub ID.
                s_SQL = "SELECT M_Option.Optn_ID, M_Language.Message FROM ((M_OPtionCntrl_excIndr INNER JOIN M_Option ON M_OPtionCntrl_excIndr.Optn_ID = M_Option.Optn_ID) INNER JOIN M_OptionKind ON M_Option.Optn_Kind = M_OptionKind.Optn_Kind) INNER JOIN M_Language ON M_OptionKind.Msg_No = M_Language.Msg_No WHERE (((M_OPtionCntrl_excIndr.Material_Kind) ={0}) AND ((M_OPtionCntrl_excIndr.Series) = {1}) AND ((M_OPtionCntrl_excIndr.Model_No)= {2}) AND ((M_OPtionCntrl_excIndr.Sub_ID)= {3})) ORDER BY M_OPtionCntrl_excIndr.DispOrder";
                s_SQL = string.Format(s_SQL, pi_Material_Kind, StringAdd(ps_Series), pi_Model_No, pi_SubID);
                executeSelectQuery(s_SQL, ref dt);
                rdt = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (System.Exception exp)
            {
                SubMessageOut((int)enmMsgKind.MK_Err, "Get_ExcptIndoor_OptionDataTable: " + exp.Message.ToString());
            }

            return rdt;
        }

        /// <summary>
        /// オプション品から枝管セット品オプション名を取得
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="pi_Material_Kind"></param>
        /// <param name="pi_Optn_ID"></param>
        /// <param name="pi_Model_No"></param>
        /// <param name="pi_SubID"></param>
        /// <param name="emb"></param>
        /// <returns></returns>
        public string Get_ExcptIndoorOptionName(string ps_Series, int pi_Material_Kind, int pi_Optn_ID, int pi_Model_No, int pi_SubID, enm_Brand emb)
        {
            DataTable rdt = null;
            string s_SQL = "";
            string rtn = "";
            try
            {
                s_SQL = " SELECT OPnName_F, OPnName_G FROM M_OPtionCntrl_excIndr INNER JOIN M_Option ON M_OPtionCntrl_excIndr.Optn_ID = M_Option.Optn_ID WHERE M_OPtionCntrl_excIndr.Series = {0} AND M_OPtionCntrl_excIndr.Material_Kind = {1} AND M_OPtionCntrl_excIndr.Optn_ID = {2} AND M_OPtionCntrl_excIndr.Model_No = {3} AND M_OPtionCntrl_excIndr.Sub_ID = {4}";
                s_SQL = string.Format(s_SQL, StringAdd(ps_Series), pi_Material_Kind, pi_Optn_ID, pi_Model_No, pi_SubID);
                // The name is taken from the first matching row only.
                if (executeSelectQuery(s_SQL, ref rdt) > 0)
                {
                    // One brand value reads OPnName_F and enm_Brand.General reads OPnName_G. Any
                    // other brand leaves the result "" even when a row was found.
                    if (emb == enm_Brand.Pelvitia)
                    {
                        rtn = rdt.Rows[0]["OPnName_F"].ToString();
                    }
                    else if (emb == enm_Brand.General)
                    {
                        rtn = rdt.Rows[0]["OPnName_G"].ToString();
                    }
                }
                releaseDataTable(ref rdt);
            }
            catch (System.Exception exp)
            {
                SubMessageOut((int)enmMsgKind.MK_Err, "Get_ExcptIndoorOptionName: " + exp.Message.ToString());
            }

            return rtn;
        }

        /// <summary>
        /// 枝管セット品オプション品の取得
        /// </summary>
        public DataTable Get_BranchBox_OptionInfo()
        {
            DataTable rdt = null;
            DataTable dt = null;
            string s_SQL = "";
            try
            {

                // Only M_OPtionCntrl rows with INDR_Model -1 are returned.
                s_SQL = "SELECT * FROM M_OPtionCntrl WHERE INDR_Model = -1";
                executeSelectQuery(s_SQL, ref dt);
                rdt = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (System.Exception exp)
            {
                SubMessageOut((int)enmMsgKind.MK_Err, "Get_BranchBox_OptionInfo: " + exp.Message.ToString());
            }

            return rdt;
        }

        #endregion


        #region コントローラーのオーダー情報

        /// <summary>
        /// 冷媒の情報取得を行う
        /// </summary>
        /// <param name="ps_Series">シリーズ</param>
        /// <returns></returns>
        public DataTable Get_Refrigent_SN(string ps_Series)
        {
            DataTable rdt = null;
            DataTable dt = null;
            string s_SQL = "";
            try
            {
                // Only the series' rows with OutDR_Model 0 are listed, in DispOrder. The trailing
                // semicolon is part of the SQL text.
                s_SQL = "SELECT Refg_Kind FROM M_Refrigent_SN WHERE Series = {0} And OutDR_Model = 0 ORDER BY DispOrder;";
                s_SQL = string.Format(s_SQL, StringAdd(ps_Series));
                executeSelectQuery(s_SQL, ref dt);
                rdt = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (System.Exception exp)
            {
                SubMessageOut((int)enmMsgKind.MK_Err, "Get_Refrigent_SN: " + exp.Message.ToString());
            }

            return rdt;
        }

        /// <summary>
        /// タイプ品名の情報取得を行う
        /// </summary>
        /// <param name="ps_Series">シリーズ</param>
        /// <returns></returns>
        public DataTable Get_OutdoorType_SN(string ps_Series)
        {
            DataTable rdt = null;
            DataTable dt = null;
            string s_SQL = "";
            try
            {
                // Joins each selectable outdoor type of the series to its message text through
                // M_OutdrType. As with the refrigerant list, only rows with OutDR_Model 0 are
                // kept, in Select_Order.
                s_SQL = " SELECT M_Language.Message, M_Outdr_Select.OutDR_Type " +
                        " FROM (M_Outdr_Select INNER JOIN M_OutdrType ON M_Outdr_Select.OutDR_Type = M_OutdrType.OutDR_Type) INNER JOIN M_Language ON M_OutdrType.Msg_No = M_Language.Msg_No " +
                        " WHERE M_Outdr_Select.Series = {0} AND M_Outdr_Select.OutDR_Model =0 ORDER BY M_Outdr_Select.Select_Order";
                s_SQL = string.Format(s_SQL, StringAdd(ps_Series));
                executeSelectQuery(s_SQL, ref dt);
                rdt = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (System.Exception exp)
            {
                SubMessageOut((int)enmMsgKind.MK_Err, "Get_OutdoorType_SN: " + exp.Message.ToString());
            }

            return rdt;
        }


        /// <summary>
        /// タイプ品名の情報取得を行う
        /// </summary>
        /// <param name="ps_Series">シリーズ</param>
        /// <param name="ps_Refg_Kind">冷媒</param>
        /// <param name="ps_OutDR_Type">室外機型番</param>
        /// <param name="pi_INDR_Type">室内機型番</param>
        /// <param name="Rer_StcPress">リファレンス静圧</param>
        /// <param name="Rer_AirFlow">リファレンス風量</param>
        /// <returns>0:エラー、0以外:取得件数</returns>
        public int Get_IndrType_RerAirFlow_SN(string ps_Series, string ps_Refg_Kind, string ps_OutDR_Type, int pi_INDR_Type, out string Rer_StcPress, out string Rer_AirFlow)
        {
            // Preset so the caller receives "0" for both values when no row matches or the query
            // fails.
            Rer_StcPress = "0";
            Rer_AirFlow = "0";

            int rtn = 0;
            DataTable rdt = null;
            string s_SQL = "";
            try
            {
                // Both reference values must be above 0, so models without reference data are
                // skipped. The refrigerant kind goes through StringAdd like the series, while the
                // two types are placed as they stand.
                s_SQL = " SELECT M_Indoor.Rer_StcPress, M_Indoor.Rer_AirFlow " +
                        " FROM M_Indr_Select_SN INNER JOIN M_Indoor ON M_Indr_Select_SN.INDR_Model = M_Indoor.INDR_Model " +
                        " WHERE ((M_Indoor.Rer_StcPress > 0) AND (M_Indoor.Rer_AirFlow > 0) AND (M_Indr_Select_SN.Series = {0}) AND (M_Indr_Select_SN.Refg_Kind = {1}) AND (M_Indr_Select_SN.OutDR_Type = {2}) AND (M_Indr_Select_SN.INDR_Type = {3})) " +
                        " ORDER BY M_Indr_Select_SN.Select_Order";

                s_SQL = string.Format(s_SQL, StringAdd(ps_Series), StringAdd(ps_Refg_Kind), ps_OutDR_Type, pi_INDR_Type);
                rtn = executeSelectQuery(s_SQL, ref rdt);
                // Reads only the first row in Select_Order. The method still returns
                // executeSelectQuery's count, which may be above 1.
                if (rdt.Rows.Count > 0)
                {
                    Rer_StcPress = rdt.Rows[0]["Rer_StcPress"].ToString();
                    Rer_AirFlow = rdt.Rows[0]["Rer_AirFlow"].ToString();
                }

                releaseDataTable(ref rdt);

            }
            catch (System.Exception exp)
            {
                SubMessageOut((int)enmMsgKind.MK_Err, "Get_IndrType_RerAirFlow_SN: " + exp.Message.ToString());
            }

            return rtn;
        }

        /// <summary>
        /// Reads the reference static pressure and airflow of one indoor model directly from
        /// M_Indoor. The outputs are preset to "0" and the method returns executeSelectQuery's
        /// count, 0 on failure.
        /// </summary>
        public int Get_IndrModel_RerAirFlow_SN(string ps_INDR_Model, out string Rer_StcPress, out string Rer_AirFlow)
        {
            Rer_StcPress = "0";
            Rer_AirFlow = "0";

            int rtn = 0;
            DataTable rdt = null;
            string s_SQL = "";
            try
            {
                s_SQL = " SELECT M_Indoor.Rer_StcPress, M_Indoor.Rer_AirFlow " +
                        " FROM M_Indoor " +
                        " WHERE INDR_Model = {0}";

                // The model is placed into the text without StringAdd. Unlike the type lookup
                // above, zero reference values are not filtered out and are returned as they are.
                s_SQL = string.Format(s_SQL, ps_INDR_Model);
                rtn = executeSelectQuery(s_SQL, ref rdt);
                // Takes the first returned row, and both outputs keep "0" when there is none.
                if (rdt.Rows.Count > 0)
                {
                    Rer_StcPress = rdt.Rows[0]["Rer_StcPress"].ToString();
                    Rer_AirFlow = rdt.Rows[0]["Rer_AirFlow"].ToString();
                }

                releaseDataTable(ref rdt);
            }
            catch (System.Exception exp)
            {
                SubMessageOut((int)enmMsgKind.MK_Err, "Get_IndrModel_RerAirFlow_SN: " + exp.Message.ToString());
            }

            return rtn;
        }


        #endregion

    }
}
