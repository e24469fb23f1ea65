/*
 * Reads lookup and design tables for MDB_Access and returns each result as a DataTable copy, a row
 * count, a flag or a type string. Each query method builds its SQL with string.Format and runs it
 * through executeSelectQuery. String keys such as the series pass through StringAdd, and numeric
 * strings pass through ToSqlNumber. Methods that return tables copy the fetched table and give the
 * original to releaseDataTable. Failures are caught and reported through SubMessageOut, then show
 * up to callers as null, 0, false or the string 0 instead of being rethrown. Several lookups retry
 * with a key of 0 when the exact key has no rows, and the overloads with an add flag append
 * numbered blank rows.
 */
using System;

using System.Windows.Forms;
using System.Globalization;

using System.Data;
using System.Data.OleDb;

namespace Inst_Const
{
    public partial class MDB_Access
    {
        // **********  指定されたシリーズのデフォルト値のデータテーブルを取得する  **********
        public DataTable Get_Default_Outdoor(string ps_Series)
        {
            // Two tables are kept so that the caller receives liDTbl.Copy(), a separate table,
            // while liDTbl itself is handed to releaseDataTable. Any exception leaves loDTbl null,
            // so null is what callers see on failure.
            DataTable loDTbl = null;
            DataTable liDTbl = null;
            string sql = "";

            try
            {
                // An empty series string selects the whole M_Default_Outdoor table. Any other
                // value, including whitespace, becomes an equality filter on Series.
                if (ps_Series == "")
                {
                    sql = "SELECT * FROM M_Default_Outdoor";
                }
                else
                {
                    sql = "SELECT * FROM M_Default_Outdoor WHERE Series = {0}";
                    // The series goes through StringAdd before it is placed in the SQL text,
                    // whereas int arguments in other methods are formatted straight in by
                    // string.Format.
                    sql = string.Format(sql, StringAdd(ps_Series));
                }

                this.executeSelectQuery(sql, ref liDTbl);
                // If executeSelectQuery leaves liDTbl null, Copy throws here and the catch below
                // reports it, so the method returns null rather than an empty table.
                loDTbl = liDTbl.Copy();
                this.releaseDataTable(ref liDTbl);
            }
            catch (Exception Ex)
            {
                // The error is reported with the method name prefixed and is not rethrown; every
                // query method below uses this same catch shape.
                SubMessageOut(1, "Get_Default_Outdoor: " + Ex.Message.ToString());
            }
            return loDTbl;
        }

        // **********  室内機テーブル情報を取得する  **********
        public DataTable Get_M_IndrType(string ps_Series, int pi_INDR_Type)
        {
            DataTable loDTbl = null;
            DataTable liDTbl = null;
            string sql = "";

            try
            {
                // Rows must match both the indoor type and the series. No fallback key is tried,
                // so an unknown pair yields an empty table.
                sql = "SELECT * FROM M_IndrType WHERE INDR_Type = {0} And Series = {1}";
                sql = string.Format(sql, pi_INDR_Type, StringAdd(ps_Series));

                this.executeSelectQuery(sql, ref liDTbl);
                loDTbl = liDTbl.Copy();
                this.releaseDataTable(ref liDTbl);
            }
            catch (Exception Ex)
            {
                SubMessageOut(1, "Get_M_IndrType: " + Ex.Message.ToString());
            }
            return loDTbl;
        }

        // **********  リモコン情報を取得する  **********
        public DataTable Get_M_RCType(int pi_RC_Type)
        {
            DataTable loDTbl = null;
            DataTable liDTbl = null;
            string sql = "";

            try
            {
                // Only RC_Type filters this lookup, so unlike Get_M_IndrType the series plays no
                // part.
                sql = "SELECT * FROM M_RCType WHERE RC_Type = {0}";
                sql = string.Format(sql, pi_RC_Type);

                this.executeSelectQuery(sql, ref liDTbl);
                loDTbl = liDTbl.Copy();
                this.releaseDataTable(ref liDTbl);
            }
            catch (Exception Ex)
            {
                SubMessageOut(1, "Get_M_RCType: " + Ex.Message.ToString());
            }
            return loDTbl;
        }

        // **********  性能付加オプションマスターを取得する  **********
        public DataTable Get_M_Uoption()
        {
            DataTable loDTbl = null;
            DataTable liDTbl = null;
            string sql = "";

            try
            {
                // Returns the whole table unsorted and never appends rows, unlike the overload
                // with pb_AddFlg.
                sql = "SELECT * FROM M_Uoption";

                this.executeSelectQuery(sql, ref liDTbl);
                loDTbl = liDTbl.Copy();
                this.releaseDataTable(ref liDTbl);
            }
            catch (Exception Ex)
            {
                SubMessageOut(1, "Get_M_Uoption: " + Ex.Message.ToString());
            }
            return loDTbl;
        }

        // **********  性能付加オプションマスターを大中小分類コードで取得する  **********
        public DataTable Get_M_Uoption(int pi_Uoption_LNo, int pi_Uoption_MNo, int pi_Uoption_SNo, bool pb_AddFlg)
        {
            DataTable loDTbl = null;
            DataTable liDTbl = null;
            string sql = "";

            try
            {
                // Sorting by Uoption_No puts the highest code in the last row, and the append step
                // below numbers its new rows from there.
                sql = "SELECT * FROM M_Uoption WHERE Uoption_LNo = {0} And Uoption_MNo = {1} And Uoption_SNo = {2} Order By Uoption_No";
                sql = string.Format(sql, pi_Uoption_LNo, pi_Uoption_MNo, pi_Uoption_SNo);

                this.executeSelectQuery(sql, ref liDTbl);
                loDTbl = liDTbl.Copy();
                this.releaseDataTable(ref liDTbl);

                // With pb_AddFlg set, Utils._AddRow blank rows are added after the fetched ones,
                // each with the three class codes and the next Uoption_No. For example, existing
                // codes 1 to 4 with _AddRow 3 give new rows numbered 5, 6 and 7.
                if (pb_AddFlg)
                {
                    int liInt = 0;

                    // On an empty result liInt stays 0, so the appended rows are numbered from 1.
                    if (loDTbl.Rows.Count > 0)
                    {
                        // The last row's Uoption_No is read as text and converted with Cnvrt_int,
                        // and liInt continues counting from that value.
                        liInt = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, loDTbl.Rows[loDTbl.Rows.Count - 1]["Uoption_No"].ToString());
                    }
                    for (int i = 0; i < Utils._AddRow; i++)
                    {
                        liInt++;
                        // NewRow takes the schema of the copied table, so every column set below
                        // must exist in M_Uoption. If one does not, the catch still returns the
                        // partly extended loDTbl. The added rows exist only in memory and are not
                        // written back here.
                        DataRow dr = loDTbl.NewRow();
                        dr["Uoption_LNo"] = pi_Uoption_LNo;
                        dr["Uoption_MNo"] = pi_Uoption_MNo;
                        dr["Uoption_SNo"] = pi_Uoption_SNo;
                        dr["Uoption_No"] = liInt;
                        // The message column gets an empty string instead of being left DBNull.
                        dr["Option_Msg"] = "";

                        loDTbl.Rows.Add(dr);
                    }
                }
            }
            catch (Exception Ex)
            {
                SubMessageOut(1, "Get_M_Uoption: " + Ex.Message.ToString());
            }
            return loDTbl;
        }

        // **********  性能付加オプションマスターを大中小分類、性能付加オプションコードで取得する  **********
        public DataTable Get_M_Uoption(int pi_Uoption_LNo, int pi_Uoption_MNo, int pi_Uoption_SNo, int pi_Uoption_No)
        {
            DataTable loDTbl = null;
            DataTable liDTbl = null;
            string sql = "";

            try
            {
                // All four codes must match. This overload has no append option and sorts nothing.
                sql = "SELECT * FROM M_Uoption WHERE Uoption_LNo = {0} And Uoption_MNo = {1} And Uoption_SNo = {2} And Uoption_No = {3}";
                sql = string.Format(sql, pi_Uoption_LNo, pi_Uoption_MNo, pi_Uoption_SNo, pi_Uoption_No);

                this.executeSelectQuery(sql, ref liDTbl);
                loDTbl = liDTbl.Copy();
                this.releaseDataTable(ref liDTbl);
            }
            catch (Exception Ex)
            {
                SubMessageOut(1, "Get_M_Uoption: " + Ex.Message.ToString());
            }
            return loDTbl;
        }

        //  **********  ユーザオプション企業通常モードの項目を取得する  **********
        public DataTable Get_M_Uoption_Cumpany(int pi_Cumpany)
        {
            DataTable loDTbl = null;
            DataTable liDTbl = null;
            string sql = "";

            try
            {
                // The range is inclusive at both ends and spans ten large-class codes: pi_Cumpany
                // 20 selects Uoption_LNo 20 through 29, sorted by all four codes.
                sql = "SELECT * FROM M_Uoption WHERE Uoption_LNo >= {0} And Uoption_LNo <= {1} Order By Uoption_LNo, Uoption_MNo, Uoption_SNo, Uoption_No";
                sql = string.Format(sql, pi_Cumpany
                                       , (pi_Cumpany + 9));

                this.executeSelectQuery(sql, ref liDTbl);
                loDTbl = liDTbl.Copy();
                this.releaseDataTable(ref liDTbl);
            }
            catch (Exception Ex)
            {
                SubMessageOut(1, "Get_M_Uoption_Cumpany: " + Ex.Message.ToString());
            }
            return loDTbl;
        }

        // **********  ｴﾗｰ確認の対象となる性能付加オプションマスター取得する  **********
        public DataTable Get_M_Uoption_Mandatory(int Uoption_LNo)
        {
            DataTable loDTbl = null;
            DataTable liDTbl = null;
            string sql = "";

            try
            {
                // The Is Null branch is needed because a Null Discon_Flg fails the = 0 test under
                // SQL rules. Without it, rows whose flag was never set would drop out of the
                // checked set.
                sql = "SELECT * FROM M_Uoption WHERE Uoption_LNo = {0} And Mondatory = 1 And (Discon_Flg = 0 or Discon_Flg Is Null) Order By Uoption_LNo, Uoption_MNo, Uoption_SNo, Uoption_No";
                sql = string.Format(sql, Uoption_LNo);

                this.executeSelectQuery(sql, ref liDTbl);
                loDTbl = liDTbl.Copy();
                this.releaseDataTable(ref liDTbl);
            }
            catch (Exception Ex)
            {
                SubMessageOut(1, "Get_M_Uoption_Mandatory: " + Ex.Message.ToString());
            }
            return loDTbl;
        }

        // **********  性能付加オプション中分類マスターを取得する  **********
        public DataTable Get_M_Uoption_Middle()
        {
            DataTable loDTbl = null;
            DataTable liDTbl = null;
            string sql = "";

            try
            {
                // Whole middle-class table, unsorted, with no added rows.
                sql = "SELECT * FROM M_Uoption_Middle";

                this.executeSelectQuery(sql, ref liDTbl);
                loDTbl = liDTbl.Copy();
                this.releaseDataTable(ref liDTbl);
            }
            catch (Exception Ex)
            {
                SubMessageOut(1, "Get_M_Uoption_Middle: " + Ex.Message.ToString());
            }
            return loDTbl;
        }

        // **********  性能付加オプション中分類マスターを大分類コードで取得する  **********
        public DataTable Get_M_Uoption_Middle(int pi_Uoption_LNo, bool pb_AddFlg)
        {
            DataTable loDTbl = null;
            DataTable liDTbl = null;
            string sql = "";

            try
            {
                // Sorting by Uoption_MNo leaves the highest middle code in the last row for the
                // numbering below.
                sql = "SELECT * FROM M_Uoption_Middle WHERE Uoption_LNo = {0} Order By Uoption_MNo";
                sql = string.Format(sql, pi_Uoption_LNo);

                this.executeSelectQuery(sql, ref liDTbl);
                loDTbl = liDTbl.Copy();
                this.releaseDataTable(ref liDTbl);

                // Same append scheme as the Get_M_Uoption overload, one level up: each new row
                // keeps the given large code, takes the next middle code and gets an empty
                // Option_MMsg. For example, a last middle code of 2 with _AddRow 3 yields 3, 4 and
                // 5.
                if (pb_AddFlg)
                {
                    int liInt = 0;

                    if (loDTbl.Rows.Count > 0)
                    {
                        // The middle code of the last row seeds the counter; with no rows the
                        // counter stays 0 and numbering starts at 1.
                        liInt = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, loDTbl.Rows[loDTbl.Rows.Count - 1]["Uoption_MNo"].ToString());
                    }
                    for (int i = 0; i < Utils._AddRow; i++)
                    {
                        liInt++;
                        DataRow dr = loDTbl.NewRow();
                        dr["Uoption_LNo"] = pi_Uoption_LNo;
                        dr["Uoption_MNo"] = liInt;
                        dr["Option_MMsg"] = "";

                        loDTbl.Rows.Add(dr);
                    }
                }
            }
            catch (Exception Ex)
            {
                SubMessageOut(1, "Get_M_Uoption_Middle: " + Ex.Message.ToString());
            }
            return loDTbl;
        }

        //  ユーザオプション企業通常モードの項目を取得する
        public DataTable Get_M_Uoption_Middle_Cumpany(int pi_Cumpany)
        {
            DataTable loDTbl = null;
            DataTable liDTbl = null;
            string sql = "";

            try
            {
                // Same inclusive ten-code window as Get_M_Uoption_Cumpany, applied to the
                // middle-class table; pi_Cumpany 0 covers large codes 0 to 9.
                sql = "SELECT * FROM M_Uoption_Middle WHERE Uoption_LNo >= {0} And Uoption_LNo <= {1} Order By Uoption_LNo, Uoption_MNo";
                sql = string.Format(sql, pi_Cumpany
                                       , (pi_Cumpany + 9));

                this.executeSelectQuery(sql, ref liDTbl);
                loDTbl = liDTbl.Copy();
                this.releaseDataTable(ref liDTbl);
            }
            catch (Exception Ex)
            {
                SubMessageOut(1, "Get_M_Uoption_Middle_Cumpany: " + Ex.Message.ToString());
            }
            return loDTbl;
        }

        // **********  性能付加オプション小分類マスターを取得する  **********
        public DataTable Get_M_Uoption_Small()
        {
            DataTable loDTbl = null;
            DataTable liDTbl = null;
            string sql = "";

            try
            {
                // Whole small-class table, unsorted, with no added rows.
                sql = "SELECT * FROM M_Uoption_Small";

                this.executeSelectQuery(sql, ref liDTbl);
                loDTbl = liDTbl.Copy();
                this.releaseDataTable(ref liDTbl);
            }
            catch (Exception Ex)
            {
                SubMessageOut(1, "Get_M_Uoption_Small: " + Ex.Message.ToString());
            }
            return loDTbl;
        }

        // **********  性能付加オプション小分類マスターを取得する(大中小分類コード2つで抽出)  **********
        public DataTable Get_M_Uoption_Small(int pi_Uoption_LNo, int pi_Uoption_MNo, bool pb_AddFlg)
        {
            DataTable loDTbl = null;
            DataTable liDTbl = null;
            string sql = "";

            try
            {
                // Filters on the large and middle codes and sorts by Uoption_SNo, which sets the
                // starting point for any appended rows.
                sql = "SELECT * FROM M_Uoption_Small WHERE Uoption_LNo = {0} And Uoption_MNo = {1} Order By Uoption_SNo";

                sql = string.Format(sql, pi_Uoption_LNo, pi_Uoption_MNo);

                this.executeSelectQuery(sql, ref liDTbl);
                loDTbl = liDTbl.Copy();
                this.releaseDataTable(ref liDTbl);

                // Appended rows keep both given codes, continue Uoption_SNo from the last fetched
                // row (or from 1 when nothing matched) and carry an empty Option_SMsg.
                if (pb_AddFlg)
                {
                    int liInt = 0;

                    if (loDTbl.Rows.Count > 0)
                    {
                        liInt = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, loDTbl.Rows[loDTbl.Rows.Count - 1]["Uoption_SNo"].ToString());
                    }
                    for (int i = 0; i < Utils._AddRow; i++)
                    {
                        liInt++;
                        DataRow dr = loDTbl.NewRow();
                        dr["Uoption_LNo"] = pi_Uoption_LNo;
                        dr["Uoption_MNo"] = pi_Uoption_MNo;
                        dr["Uoption_SNo"] = liInt;
                        dr["Option_SMsg"] = "";

                        loDTbl.Rows.Add(dr);
                    }
                }
            }
            catch (Exception Ex)
            {
                SubMessageOut(1, "Get_M_Uoption_Small: " + Ex.Message.ToString());
            }
            return loDTbl;
        }

        //  ユーザオプション企業通常モードの項目を取得する
        public DataTable Get_M_Uoption_Small_Cumpany(int pi_Cumpany)
        {
            DataTable loDTbl = null;
            DataTable liDTbl = null;
            string sql = "";

            try
            {
                // Same inclusive ten-code window again, here over the small-class table and sorted
                // by the three codes.
                sql = "SELECT * FROM M_Uoption_Small WHERE Uoption_LNo >= {0} And Uoption_LNo <= {1} Order By Uoption_LNo, Uoption_MNo, Uoption_SNo";
                sql = string.Format(sql, pi_Cumpany
                                       , (pi_Cumpany + 9));

                this.executeSelectQuery(sql, ref liDTbl);
                loDTbl = liDTbl.Copy();
                this.releaseDataTable(ref liDTbl);
            }
            catch (Exception Ex)
            {
                SubMessageOut(1, "Get_M_Uoption_Small_Cumpany: " + Ex.Message.ToString());
            }
            return loDTbl;
        }

        // **********  ユーザオプション情報の取得  **********
        //   ユーザオプション情報全部
        public DataTable Get_D_UserOption()
        {
            // Here loDTbl receives the query result and liDTbl the returned copy, the reverse of
            // the naming in the other methods.
            DataTable loDTbl = null;
            DataTable liDTbl = null;
            string sql = "";

            try
            {
                sql = " SELECT * FROM D_UserOption";

                this.executeSelectQuery(sql, ref loDTbl);
                liDTbl = loDTbl.Copy();
                this.releaseDataTable(ref loDTbl);
            }
            catch (Exception Ex)
            {
                SubMessageOut(1, "Get_D_UserOption: " + Ex.Message.ToString());
            }
            // This runs outside the try. If the query failed, liDTbl is null and null is returned
            // to the caller.
            if (liDTbl != null) liDTbl.TableName = "D_UserOption";
            return liDTbl;
        }

        //   指定されたシリーズ,室外ユニット解析インデックスに対するユーザオプション情報を取得する
        public DataTable Get_D_UserOption(string ps_Series, string ps_Outdr_Index)
        {
            DataTable loDTbl = null;
            DataTable liDTbl = null;
            string sql = "";

            try
            {
                // The INNER JOIN on all four option codes drops any D_UserOption row that has no
                // M_Uoption entry and adds that entry's Option_Msg to each row returned.
                sql = " SELECT D_UserOption.*, M_Uoption.Option_Msg FROM D_UserOption INNER JOIN M_Uoption ON (D_UserOption.Uoption_No = M_Uoption.Uoption_No) AND (D_UserOption.Uoption_SNo = M_Uoption.Uoption_SNo) AND (D_UserOption.Uoption_MNo = M_Uoption.Uoption_MNo) AND (D_UserOption.Uoption_LNo = M_Uoption.Uoption_LNo) WHERE D_UserOption.Series = {0} AND D_UserOption.Outdr_Index = {1}";
                // Outdr_Index arrives as a string and goes through ToSqlNumber. A non-numeric
                // index therefore becomes Null, matches no rows and gives an empty table rather
                // than an error.
                sql = string.Format(sql, StringAdd(ps_Series), ToSqlNumber(ps_Outdr_Index));

                this.executeSelectQuery(sql, ref loDTbl);
                liDTbl = loDTbl.Copy();
                this.releaseDataTable(ref loDTbl);
            }
            catch (Exception Ex)
            {
                SubMessageOut(1, "Get_D_UserOption: " + Ex.Message.ToString());
            }
            // Outside the try, as above, so a failed query returns null.
            if (liDTbl != null) liDTbl.TableName = "D_UserOption";
            return liDTbl;
        }

        // **********  オプション記入用名称を使用したユーザオプション情報の取得  **********
        //   ユーザオプション情報（オプション記入用名称あり、出荷時設定除外）
        public DataTable Get_D_UserOption_Report()
        {
            DataTable liDTbl = null;
            DataTable loDTbl = null;
            string sql = "";

            try
            {
                // Three chained INNER JOINs go from each D_UserOption row to its M_Uoption entry,
                // then to the M_Uoption_Small row on the first three codes, then to the
                // M_Uoption_Middle row on the first two. A row with no match at any level is left
                // out. Only the listed columns come back, with no filter or sort.
                sql = "SELECT D_UserOption.Series, D_UserOption.Outdr_Index, D_UserOption.Uoption_LNo, D_UserOption.Uoption_MNo, D_UserOption.Uoption_SNo, D_UserOption.Uoption_No, D_UserOption.Nos, M_Uoption.Option_Msg, M_Uoption_Small.Option_SMsg, M_Uoption_Middle.Option_MMsg FROM ((D_UserOption INNER JOIN M_Uoption ON (D_UserOption.Uoption_No = M_Uoption.Uoption_No) AND (D_UserOption.Uoption_SNo = M_Uoption.Uoption_SNo) AND (D_UserOption.Uoption_MNo = M_Uoption.Uoption_MNo) AND (D_UserOption.Uoption_LNo = M_Uoption.Uoption_LNo)) INNER JOIN M_Uoption_Small ON (M_Uoption.Uoption_SNo = M_Uoption_Small.Uoption_SNo) AND (M_Uoption.Uoption_MNo = M_Uoption_Small.Uoption_MNo) AND (M_Uoption.Uoption_LNo = M_Uoption_Small.Uoption_LNo)) INNER JOIN M_Uoption_Middle ON (M_Uoption_Small.Uoption_MNo = M_Uoption_Middle.Uoption_MNo) AND (M_Uoption_Small.Uoption_LNo = M_Uoption_Middle.Uoption_LNo)";

                this.executeSelectQuery(sql, ref liDTbl);
                // Unlike the two Get_D_UserOption overloads, this result gets no TableName.
                loDTbl = liDTbl.Copy();
                this.releaseDataTable(ref liDTbl);
            }
            catch (Exception Ex)
            {
                SubMessageOut(1, "Get_D_UserOption_Report: " + Ex.Message.ToString());
            }
            return loDTbl;
        }

        // **********  T_IndoorInfoの情報を取得する  **********
        public DataTable Get_Summary_T_IndoorInfo()
        {
            DataTable loDTbl = null;
            DataTable liDTbl = null;
            string sql = "";

            try
            {
                // Count(INDR_Model) counts only non-null INDR_Model values, so an xModel group
                // whose models are all Null reports 0. Groups come back sorted by xModel.
                sql = " SELECT xModel, Count(INDR_Model) AS IndrNos FROM T_IndoorInfo GROUP BY xModel Order By xModel";

                this.executeSelectQuery(sql, ref liDTbl);
                loDTbl = liDTbl.Copy();
                this.releaseDataTable(ref liDTbl);
            }
            catch (Exception Ex)
            {
                SubMessageOut(1, "Get_Summary_T_IndoorInfo: " + Ex.Message.ToString());
            }
            // Outside the try, so a failed query returns null.
            if (loDTbl != null) loDTbl.TableName = "Get_Summary_T_IndoorInfo";
            return loDTbl;
        }

        // **********  T_IndoorInfoの情報を取得する  **********
        public DataTable Get_T_IndoorInfo()
        {
            DataTable loDTbl = null;
            DataTable liDTbl = null;
            string sql = "";

            try
            {
                // Rows come back in CnectOrder order. The result is then named Get_T_IndoorInfo
                // rather than T_IndoorInfo, which matters to code that looks the table up by name.
                sql = " SELECT * FROM T_IndoorInfo Order By CnectOrder";

                this.executeSelectQuery(sql, ref liDTbl);
                loDTbl = liDTbl.Copy();
                this.releaseDataTable(ref liDTbl);
            }
            catch (Exception Ex)
            {
                SubMessageOut(1, "Get_T_IndoorInfo: " + Ex.Message.ToString());
            }
            // Outside the try, so a failed query returns null.
            if (loDTbl != null) loDTbl.TableName = "Get_T_IndoorInfo";
            return loDTbl;
        }

        // **********  接続が必須の室内機リモコン情報のデータテーブルを取得する  **********
        public DataTable Get_Indispensable_RCType(string ps_Series, int pi_INDR_Type)
        {
            DataTable loDTbl = null;
            DataTable liDTbl = null;
            string sql = "";

            try
            {
                // The join goes through M_IndrType only to reach its RC_Type, and only M_RCType
                // columns are returned. If several M_IndrType rows match the series and type, one
                // M_RCType row appears for each.
                sql = "SELECT M_RCType.* FROM M_IndrType INNER JOIN M_RCType ON M_IndrType.RC_Type = M_RCType.RC_Type WHERE M_IndrType.Series = {0} AND M_IndrType.INDR_Type = {1}";
                sql = string.Format(sql, StringAdd(ps_Series), pi_INDR_Type);

                this.executeSelectQuery(sql, ref liDTbl);
                loDTbl = liDTbl.Copy();
                this.releaseDataTable(ref liDTbl);
            }
            catch (Exception Ex)
            {
                SubMessageOut(1, "Get_Indispensable_RCType: " + Ex.Message.ToString());
            }
            return loDTbl;
        }

        // **********  性能付加オプション小分類マスターと中分類テーブルが一致しないレコードを取得する  **********
        public DataTable Get_noMatch_Uoption_Smale()
        {
            DataTable loDTbl = null;
            DataTable liDTbl = null;
            string sql = "";

            try
            {
                // The LEFT JOIN with the Is Null test keeps only small-class rows whose large and
                // middle code pair has no M_Uoption_Middle row, so the result lists orphaned
                // small-class entries.
                sql = "SELECT M_Uoption_Small.* FROM M_Uoption_Small LEFT JOIN M_Uoption_Middle ON (M_Uoption_Small.Uoption_LNo = M_Uoption_Middle.Uoption_LNo) AND (M_Uoption_Small.Uoption_MNo = M_Uoption_Middle.Uoption_MNo) WHERE (((M_Uoption_Middle.Uoption_MNo) Is Null))";

                this.executeSelectQuery(sql, ref liDTbl);
                loDTbl = liDTbl.Copy();
                this.releaseDataTable(ref liDTbl);
            }
            catch (Exception Ex)
            {
                SubMessageOut(1, "Get_noMatch_Uoption_Smale: " + Ex.Message.ToString());
            }
            return loDTbl;
        }

        // **********  性能付加オプションマスターと小分類テーブルが一致しないレコードを取得する  **********
        public DataTable Get_noMatch_Uoption()
        {
            DataTable loDTbl = null;
            DataTable liDTbl = null;
            string sql = "";

            try
            {
                // Same pattern one level down: M_Uoption rows whose large, middle and small codes
                // have no M_Uoption_Small row.
                sql = "SELECT M_Uoption.* FROM M_Uoption LEFT JOIN M_Uoption_Small ON (M_Uoption.Uoption_MNo = M_Uoption_Small.Uoption_MNo) AND (M_Uoption.Uoption_LNo = M_Uoption_Small.Uoption_LNo) AND (M_Uoption.Uoption_SNo = M_Uoption_Small.Uoption_SNo) WHERE (((M_Uoption_Small.Uoption_SNo) Is Null))";

                this.executeSelectQuery(sql, ref liDTbl);
                loDTbl = liDTbl.Copy();
                this.releaseDataTable(ref liDTbl);
            }
            catch (Exception Ex)
            {
                SubMessageOut(1, "Get_noMatch_Uoption: " + Ex.Message.ToString());
            }
            return loDTbl;
        }

        // **********  指定リモコンモデルが選択可能か確認する  **********
        public string IsAttachableRC(string ps_Series, string ps_IndrType, string ps_RC_Type)
        {
            // The result is either ps_RC_Type unchanged or the string 0. For example, ps_RC_Type
            // 12 comes back as 12 only when M_RCTypeCntrl has a row for this series, this indoor
            // type and 12.
            string ret = "0";
            DataTable dt = null;
            string sql = "";

            // A type that Cnvrt_int does not turn into a positive number skips the query entirely,
            // and 0 is returned.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_RC_Type) > 0)
            {
                try
                {
                    // リモコン情報を取得する
                    sql = "SELECT M_RCTypeCntrl.* FROM M_RCTypeCntrl WHERE Series = {0} AND INDR_Type = {1} AND RC_Type = {2}";
                    sql = string.Format(sql, StringAdd(ps_Series), ToSqlNumber(ps_IndrType), ToSqlNumber(ps_RC_Type));

                    // Only the row count from executeSelectQuery decides the answer; the fetched
                    // rows themselves are not read.
                    if (this.executeSelectQuery(sql, ref dt) > 0)
                    {
                        ret = ps_RC_Type;
                    }
                    releaseDataTable(ref dt);
                }
                catch (Exception Ex)
                {
                    SubMessageOut(1, "IsAttachableRC: " + Ex.Message.ToString());
                }
            }
            return ret;
        }

        // **********  指定リモコンモデルが選択可能か確認する  **********
        public string IsAttachableRC(string ps_Series, string ps_IndrType, string ps_IndrModel, string ps_RC_Type)
        {
            // ret starts as the given type and becomes 0 if it is not an int or is negative: abc
            // and -3 both give 0, while 7 stays 7.
            string ret = ps_RC_Type;
            DataTable dt = null;
            string sql = "";
            int itemp = 0;

            if (!(int.TryParse(ret, out itemp)))
            {
                ret = "0";
            }
            else if (itemp < 0)
            {
                ret = "0";
            }

            // Only a positive type goes on to the lookups; otherwise the value normalized above is
            // returned as it is.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_RC_Type) > 0)
            {
                try
                {
                    // リモコンが室内機モデルNo.と接続可能か確認する
                    ret = IsAttachableRC(ps_Series, ps_IndrType, ps_RC_Type);
                    // When ps_IndrModel is 0, the per-model table is not consulted and the
                    // series-and-type result stands.
                    if ((ret != "0") && (ps_IndrModel != "0"))
                    {
                        // 室内機形式が設定されていたらば
                        sql = "SELECT * FROM M_RCNoCnctType WHERE Series = {0} AND INDR_Type = {1} AND INDR_Model = {2} AND RC_Type = {3}";
                        sql = string.Format(sql, StringAdd(ps_Series), ToSqlNumber(ps_IndrType), ToSqlNumber(ps_IndrModel), ToSqlNumber(ps_RC_Type));

                        // Here a matching row means refusal: any M_RCNoCnctType row for this
                        // series, indoor type, model and remote type turns an otherwise allowed
                        // type into 0.
                        if (this.executeSelectQuery(sql, ref dt) > 0)
                        {
                            ret = "0";
                        }
                        releaseDataTable(ref dt);
                    }
                }
                catch (Exception Ex)
                {
                    SubMessageOut(1, "IsAttachableRC: " + Ex.Message.ToString());
                    // Any failure in either lookup yields 0, so an error looks the same to the
                    // caller as a refused type.
                    ret = "0";
                }
            }
            return ret;
        }

        // **********  仕向地情報マスターを取得する  **********
        public DataTable Get_M_MDBDistrict(int pi_District)
        {
            DataTable loDTbl = null;
            DataTable liDTbl = null;
            string sql = "";

            try
            {
                sql = "SELECT * FROM M_MDBDistrict WHERE District = {0}";
                // One district number is matched exactly, with no fallback.
                sql = string.Format(sql, pi_District);

                this.executeSelectQuery(sql, ref liDTbl);
                loDTbl = liDTbl.Copy();
                this.releaseDataTable(ref liDTbl);
            }
            catch (Exception Ex)
            {
                SubMessageOut(1, "Get_M_MDBDistrict: " + Ex.Message.ToString());
            }
            return loDTbl;
        }

        // **********  仕向地情報マスター全データを取得する  **********
        public DataTable Get_M_MDBDistrict()
        {
            DataTable loDTbl = null;
            DataTable liDTbl = null;
            string sql = "";

            try
            {
                // All districts are returned, sorted by District.
                sql = "SELECT * FROM M_MDBDistrict Order By District";

                this.executeSelectQuery(sql, ref liDTbl);
                loDTbl = liDTbl.Copy();
                this.releaseDataTable(ref liDTbl);
            }
            catch (Exception Ex)
            {
                SubMessageOut(1, "Get_M_MDBDistrict: " + Ex.Message.ToString());
            }
            return loDTbl;
        }

        // **********  冷媒系統数を取得する  **********
        public int Get_RefrigerantSystem_Nos(string ps_Series)
        {
            int ret = 0;
            DataTable dt = null;
            string sql = "";

            try
            {
                // 室内機情報を取得する
                sql = "SELECT D_Indoor.Outdr_Index FROM D_Indoor INNER JOIN D_Outdoor ON (D_Indoor.Outdr_Index = D_Outdoor.Outdr_Index) AND (D_Indoor.Series = D_Outdoor.Series) WHERE D_Indoor.Series = {0} AND D_Outdoor.Outdr_Status <>2 GROUP BY D_Indoor.Outdr_Index";
                // Outdr_Statusが"モデル指定機"(2)であるデータはカウントしない。
                sql = string.Format(sql, StringAdd(ps_Series));

                // The row count is the answer. With GROUP BY, each row is one distinct Outdr_Index
                // that has at least one indoor unit and a matching outdoor row, so indoor units
                // under indices 1, 1 and 3 give 2.
                ret = this.executeSelectQuery(sql, ref dt);
                releaseDataTable(ref dt);
            }
            catch (Exception Ex)
            {
                SubMessageOut(1, "Get_RefrigerantSystem_Nos: " + Ex.Message.ToString());
                // On failure 0 is returned, the same as a series with no matching systems.
                ret = 0;
            }
            return ret;
        }

        // **********  ブランチボックス台数取得用室内機台数取得  **********
        public int get_IndoorNos(int pi_Flg, string ps_Series, string ws_Outdr_Index)
        {
            int ret = 0;
            DataTable dt = null;
            string sql = "";

            try
            {
                // pi_Flg selects the query: 0 and 2 have their own branches, and any other value,
                // 1 included, takes the last one.
                if (pi_Flg == 0)
                {
                    // 総室内機数取得
                    sql = " SELECT D_Indoor.INDR_Index FROM Q_NoWiredOutr INNER JOIN D_Indoor ON (Q_NoWiredOutr.Outdr_Index = D_Indoor.Outdr_Index) AND (Q_NoWiredOutr.Series = D_Indoor.Series) WHERE Q_NoWiredOutr.Series = {0} And Q_NoWiredOutr.Outdr_Index = {1}";
                    // Q_NoWiredOutr is read like a table and joined to D_Indoor on series and
                    // outdoor index, giving one row per indoor unit for that outdoor index.
                    sql = string.Format(sql, StringAdd(ps_Series), ToSqlNumber(ws_Outdr_Index));
                }
                else if (pi_Flg == 2)
                {
                    // 指定室外機のリモコングループ代表室内機台数
                    sql = " SELECT D_Indoor.INDR_Index FROM (D_Outdoor INNER JOIN D_Indoor ON (D_Outdoor.Series = D_Indoor.Series)  AND (D_Outdoor.Outdr_Index = D_Indoor.Outdr_Index))  LEFT JOIN D_Wired ON (D_Indoor.Series = D_Wired.Series)  AND (D_Indoor.CnectOrder = D_Wired.CnectOrder)  AND (D_Indoor.Outdr_Index = D_Wired.Outdr_Index) WHERE D_Wired.RCGrNo = [D_Wired.CnectOrder] AND D_Indoor.Series ={0} AND D_Outdoor.Outdr_Index = {1} AND D_Outdoor.Outdr_Status <> 2";
                    // Rows pass only when D_Wired.RCGrNo equals the bracketed CnectOrder term and
                    // the outdoor unit's Outdr_Status is not 2.
                    sql = string.Format(sql, StringAdd(ps_Series), ToSqlNumber(ws_Outdr_Index));
                }
                else
                {
                    // 指定リモコン割り当て不可台数
                    sql = " SELECT D_Indoor.INDR_Index FROM Q_PartWiredOutr INNER JOIN (D_Indoor LEFT JOIN D_Wired ON (D_Indoor.Outdr_Index = D_Wired.Outdr_Index) AND (D_Indoor.CnectOrder = D_Wired.CnectOrder) AND (D_Indoor.Series = D_Wired.Series)) ON (Q_PartWiredOutr.Series = D_Indoor.Series) AND (Q_PartWiredOutr.Outdr_Index = D_Indoor.Outdr_Index) WHERE (D_Wired.RCGrNo = 0 Or D_Wired.RCGrNo Is Null) AND D_Indoor.Series = {0} AND D_Indoor.Outdr_Index = {1}";
                    // The LEFT JOIN leaves the D_Wired columns Null for indoor units that have no
                    // D_Wired row. The Is Null test counts those units together with units whose
                    // RCGrNo is 0.
                    sql = string.Format(sql, StringAdd(ps_Series), ToSqlNumber(ws_Outdr_Index));
                }
                // Each branch returns one row per INDR_Index, so the count from executeSelectQuery
                // is the number of indoor units; if the query throws, ret stays 0.
                ret = this.executeSelectQuery(sql, ref dt);
                releaseDataTable(ref dt);
            }
            catch (Exception Ex)
            {
                SubMessageOut(1, "get_IndoorNos: " + Ex.Message.ToString());
            }
            return ret;
        }

        // **********  設計情報を使用したブランチボックス情報取得  **********
        public DataTable Get_M_Default_BranchBox(string ps_Series, int pi_IndoorNos)
        {
            DataTable loDTbl = null;
            DataTable liDTbl = null;
            string sql = "";

            try
            {
                // Matches an exact IndoorNos value with no fallback, so a count absent from
                // M_Default_BranchBox gives an empty table.
                sql = " SELECT * FROM M_Default_BranchBox WHERE Series = {0} And IndoorNos = {1}";
                sql = string.Format(sql, StringAdd(ps_Series), pi_IndoorNos);

                this.executeSelectQuery(sql, ref liDTbl);
                loDTbl = liDTbl.Copy();
                this.releaseDataTable(ref liDTbl);
            }
            catch (Exception Ex)
            {
                SubMessageOut(1, "Get_M_Default_BranchBox: " + Ex.Message.ToString());
            }
            return loDTbl;
        }


        // **********  ソフトウェアの利用者情報を取得する  **********
        public DataTable Get_M_Userdefault()
        {
            DataTable loDTbl = null;
            DataTable liDTbl = null;
            string sql = "";

            try
            {
                // ソフトウェアの利用者情報を取得する
                sql = "SELECT * FROM M_Userdefault Where id = 1";

                // Only rows with id 1 are read.
                this.executeSelectQuery(sql, ref liDTbl);
                loDTbl = liDTbl.Copy();
                this.releaseDataTable(ref liDTbl);
                // The name is set inside the try, so a failed query or copy returns null. A table
                // named Userdefault reaches the caller only on success.
                loDTbl.TableName = "Userdefault";
            }
            catch (Exception Ex)
            {
                SubMessageOut(1, "Get_M_Userdefault: " + Ex.Message.ToString());
            }
            return loDTbl;
        }


        // **********  指定されたシリーズと室外機形式から室外機台数指定取得  **********
        public DataTable Get_Default_Outdoor_Type(string ps_Series, int pi_OutDR_Type)
        {
            DataTable loDTbl = null;
            DataTable liDTbl = null;
            string sql = "";

            try
            {
                // 設計情報使用の室外機情報取得
                sql = "SELECT * FROM M_Default_OutdoorType WHERE Series = {0} And OutDR_Type = {1}";
                // The first attempt uses the exact OutDR_Type for the series.
                sql = string.Format(sql, StringAdd(ps_Series), pi_OutDR_Type);

                // When the exact type has no rows, the rows stored under OutDR_Type 0 for the same
                // series are used instead; for example, type 4 with no entry falls back to type 0.
                if (this.executeSelectQuery(sql, ref liDTbl) == 0)
                {
                    // 存在しなかったらば
                    sql = "SELECT * FROM M_Default_OutdoorType WHERE Series = {0} And OutDR_Type = 0";
                    sql = string.Format(sql, StringAdd(ps_Series));
                    this.executeSelectQuery(sql, ref liDTbl);
                }
                // The copy is made from whatever liDTbl holds after the last query run, which is
                // the fallback result when one was needed.
                loDTbl = liDTbl.Copy();
                this.releaseDataTable(ref liDTbl);
            }
            catch (Exception Ex)
            {
                SubMessageOut(1, "Get_Default_Outdoor_Type: " + Ex.Message.ToString());
            }
            return loDTbl;
        }

        // **********  指定されたシリーズ・室外機形式・室内機形式に対する室外機最大接続台数取得  **********
        public DataTable Get_M_Indr_Base_Outdr(string ps_Series, int pi_OutDR_Type, int pi_INDR_Type)
        {
            DataTable loDTbl = null;
            DataTable liDTbl = null;
            string sql = "";

            try
            {
                // 指定されたシリーズ・室外機形式・室内機形式に対する室外機最大接続台数取得
                sql = "SELECT * FROM M_Indr_Base_Outdr WHERE Series = {0} And OutDR_Type = {1} And INDR_Type = {2}";
                // Lookups run in a fixed order, keeping the series each time: both types exact,
                // then outdoor 0, then indoor 0, then both 0. For outdoor 3 and indoor 5 that is
                // (3,5), (0,5), (3,0), (0,0), and the first with rows wins.
                sql = string.Format(sql, StringAdd(ps_Series), pi_OutDR_Type, pi_INDR_Type);

                if (this.executeSelectQuery(sql, ref liDTbl) == 0)
                {
                    // 存在しなかったらば
                    sql = "SELECT * FROM M_Indr_Base_Outdr WHERE Series = {0} And OutDR_Type = {1} And INDR_Type = {2}";
                    sql = string.Format(sql, StringAdd(ps_Series), 0, pi_INDR_Type);

                    if (this.executeSelectQuery(sql, ref liDTbl) == 0)
                    {
                        // 存在しなかったらば
                        sql = "SELECT * FROM M_Indr_Base_Outdr WHERE Series = {0} And OutDR_Type = {1} And INDR_Type = {2}";
                        sql = string.Format(sql, StringAdd(ps_Series), pi_OutDR_Type, 0);

                        if (this.executeSelectQuery(sql, ref liDTbl) == 0)
                        {
                            // 存在しなかったらば
                            sql = "SELECT * FROM M_Indr_Base_Outdr WHERE Series = {0} And OutDR_Type = {1} And INDR_Type = {2}";
                            sql = string.Format(sql, StringAdd(ps_Series), 0, 0);
                            // The last attempt is taken as it is, so if no (0,0) row exists the
                            // caller receives an empty table.
                            this.executeSelectQuery(sql, ref liDTbl);
                        }
                    }
                }
                loDTbl = liDTbl.Copy();
                this.releaseDataTable(ref liDTbl);
            }
            catch (Exception Ex)
            {
                SubMessageOut(1, "Get_M_Indr_Base_Outdr: " + Ex.Message.ToString());
            }
            return loDTbl;
        }

        // **********  指定されたシリーズ名、仕向地の条件のレコードが存在するかを確認する  **********
        public bool Is_Available_Series(string ps_Series, string ps_District)
        {
            bool ret = false;
            DataTable dt = null;
            String sql = "";

            try
            {
                // 指定されたシリーズ名、仕向地の条件のレコードを検索する
                sql = "SELECT * FROM M_Available_Series Where District = {0} And Series = {1}";
                // The district goes through ToSqlNumber, so a non-numeric district becomes Null,
                // matches no record and gives false.
                sql = string.Format(sql, ToSqlNumber(ps_District), StringAdd(ps_Series));

                if (this.executeSelectQuery(sql, ref dt) > 0)
                {
                    ret = true;
                }
                releaseDataTable(ref dt);
            }
            catch (Exception Ex)
            {
                // An error also gives false, the same as an absent record.
                SubMessageOut(1, "Is_Available_Series: " + Ex.Message.ToString());
            }
            return ret;
        }

        // **********  指定されたシリーズ名、仕向地の条件のレコードを検索する  **********
        public DataTable get_Available_Series(string ps_Series, string ps_District)
        {
            DataTable loDTbl = null;
            DataTable liDTbl = null;
            string sql = "";

            try
            {
                // 指定されたシリーズ名、仕向地の条件のレコードを検索する
                sql = "SELECT *, M_Language.Message FROM M_Available_Series INNER JOIN M_Language ON M_Available_Series.Msg_No = M_Language.Msg_No Where District = {0} And Series = {1}";
                // The INNER JOIN on Msg_No means that a series row whose Msg_No has no M_Language
                // entry is not found.
                sql = string.Format(sql, ToSqlNumber(ps_District), StringAdd(ps_Series));

                // A copy is made only when rows exist; otherwise loDTbl stays null, so null stands
                // for both no match and failure.
                if (this.executeSelectQuery(sql, ref liDTbl) > 0)
                {
                    loDTbl = liDTbl.Copy();
                }
                releaseDataTable(ref liDTbl);
            }
            catch (Exception Ex)
            {
                SubMessageOut(1, "get_Available_Series: " + Ex.Message.ToString());
            }
            return loDTbl;
        }

        // **********  指定した仕向地に対する選択ガイドのシリーズ種別を取得する  **********
        public DataTable get_Available_SeriesName(string ps_District)
        {
            DataTable loDTbl = null;
            DataTable liDTbl = null;
            string sql = "";

            try
            {
                // 指定した仕向地に対する選択ガイドのシリーズ種別を取得する
                sql = "SELECT M_Series.*, M_Available_Series.Pict_FileName As Pict_FileName, M_Language.Message As Message FROM (M_Series INNER JOIN M_Available_Series ON M_Series.Series = M_Available_Series.Series) INNER JOIN M_Language ON M_Series.MsgNo = M_Language.Msg_No WHERE M_Series.DispOrder > 0 AND M_Available_Series.District = {0} ORDER BY M_Series.DispOrder";
                // Only series with DispOrder above 0 and an entry for the district appear, in
                // DispOrder order. Each carries the picture file name and message joined from
                // M_Available_Series and M_Language.
                sql = string.Format(sql, ToSqlNumber(ps_District));

                // As in get_Available_Series, no rows gives null rather than an empty table.
                if (this.executeSelectQuery(sql, ref liDTbl) > 0)
                {
                    loDTbl = liDTbl.Copy();
                }
                releaseDataTable(ref liDTbl);
            }
            catch (Exception Ex)
            {
                SubMessageOut(1, "get_Available_SeriesName: " + Ex.Message.ToString());
            }
            return loDTbl;
        }

        // **********  指定室外機形式のM_Outdr_CalcCoeffデータテーブルを取得する  **********
        public DataTable Get_M_Outdr_CalcCoeff(int pi_OutDR_Model, string ps_HC_Kind)
        {
            DataTable loDTbl = null;
            DataTable liDTbl = null;
            string sql = "";

            try
            {
                sql = "SELECT * FROM M_Outdr_CalcCoeff Where OutDR_Model = {0} And HC_Kind = {1}";
                sql = string.Format(sql, pi_OutDR_Model, StringAdd(ps_HC_Kind));

                // With no row for the given model, the coefficients stored under OutDR_Model 0 for
                // the same HC_Kind are used; HC_Kind is never relaxed.
                if (this.executeSelectQuery(sql, ref liDTbl) == 0)
                {
                    // 指定された室外機形式が存在しなかったらば
                    sql = "SELECT * FROM M_Outdr_CalcCoeff Where OutDR_Model = {0} And HC_Kind = {1}";
                    sql = string.Format(sql, 0, StringAdd(ps_HC_Kind));
                    this.executeSelectQuery(sql, ref liDTbl);
                }
                loDTbl = liDTbl.Copy();
                this.releaseDataTable(ref liDTbl);
            }
            catch (Exception Ex)
            {
                SubMessageOut(1, "Get_M_Outdr_CalcCoeff: " + Ex.Message.ToString());
            }
            return loDTbl;
        }

        // **********  SQLに埋め込む数値文字列を整形する（数値以外はNull）  **********
        private static string ToSqlNumber(string ps_Value)
        {
            long llValue;

            // NumberStyles.Integer accepts surrounding whitespace and a leading sign but no
            // decimal point or group separator. So " 42 " becomes 42 and -7 stays -7, while 4.5,
            // 1,000, null or a value beyond the long range give Null.
            if (long.TryParse(ps_Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out llValue))
            {
                // Invariant formatting keeps the digits free of culture-specific signs or
                // separators in the SQL text.
                return llValue.ToString(CultureInfo.InvariantCulture);
            }
            // The literal Null makes an equality test in the WHERE clause false for every row, so
            // the query returns no rows instead of failing.
            return "Null";
        }
    }
}
