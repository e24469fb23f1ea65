/*
 * Reads air-conditioner master and project tables through executeSelectQuery and returns tables,
 * counts, combination numbers or interpolated values for linked multi-room systems. Every method
 * builds its SQL text with string.Format and runs it into a temporary DataTable. It copies or
 * reads what it needs from that table, then passes the table to releaseDataTable. Any exception is
 * reported through SubMessageOut with code 1 and is not rethrown. Table lookups return null on
 * failure, and counts and numbers fall back to 0; the refrigerant, capacity and head-coefficient
 * methods return -9999, -999 or false instead. Those numeric methods find the table rows that
 * bracket the requested value, combine them with STC_GLB.LineApproximation, and try the
 * CombinationNo 0 or OutDR_Model 0 rows when the exact key has none.
 */
using Inst_Draw.Module;
using GalraTra;
using System;
using ClsSTC_GLB = Inst_Draw.Module.ClsSTC_GLB;

namespace Inst_Draw
{
    public partial class MDB_Access
    {
        #region メソッド:マスター室外機テーブル参照 - 連結切替機器

        //-------------------------------------------------------------
        //機　能　　：マスター室外機テーブル参照 - 連結切替機器
        //引　数　　：ps_Series         :（I）連結シリーズ
        //            ps_ps_Outdr_Type  :（I）連結切替機器
        //戻り値　　：テーブル
        //備　考　　：
        //-------------------------------------------------------------
        public System.Data.DataTable get_M_Series_change(string ps_Series, string ps_ps_Outdr_Type)
        {
            // resultTable stays null unless both the query and the Copy succeed. A null return
            // therefore means the lookup failed and has already been reported.
            System.Data.DataTable resultTable = null;
            // changedTable is the temporary that executeSelectQuery fills by ref. The caller
            // receives a Copy of it, so the rows survive the releaseDataTable call on the
            // temporary.
            System.Data.DataTable changedTable = null;
            string sqlQ = "";

            try
            {
                sqlQ = @"SELECT * FROM M_Series_change Where Series = {0} And Outdr_Type = {1}";
                // Series goes through StringAdd, but Outdr_Type is written into the SQL text
                // unchanged, exactly as the caller passed it.
                sqlQ = string.Format(sqlQ, StringAdd(ps_Series), ps_ps_Outdr_Type);

                //クエリ実行
                this.executeSelectQuery(sqlQ, ref changedTable);

                //成功した場合は参照の切断を解除
                resultTable = changedTable.Copy();

                //一時テーブルを開放します
                this.releaseDataTable(ref changedTable);
            }
            catch (Exception ex)
            {
                // Exceptions from the query or the Copy all end here. The message is reported with
                // code 1 and null is returned.
                this.SubMessageOut(1, "get_M_Series_change2: " + ex.Message.ToString());
            }
            //関数の返却値を指定します
            return resultTable;
        }
        #endregion メソッド:マスター室外機テーブル参照 - 連結切替機器

        #region メソッド:マスター室外機テーブル参照 - Voltage

        //-------------------------------------------------------------
        //機　能　　：マスター室外機テーブル参照 - Voltage
        //引　数　　：pi_voltage  :(I) Voltage
        //戻り値　　：テーブル
        //備　考　　：
        //-------------------------------------------------------------
        public System.Data.DataTable get_M_Outdoor_change(int pi_voltage)
        {
            // This overload is keyed by an int voltage; the string overload below is keyed by
            // outdoor model on the same M_Outdoor_change table.
            System.Data.DataTable resultTable = null;
            System.Data.DataTable changedTable = null;
            string sqlQ = "";

            try
            {
                sqlQ = @"SELECT * FROM M_Outdoor_change Where voltage = {0}";
                // The int is formatted straight into the comparison, and every M_Outdoor_change
                // row with that voltage is returned.
                sqlQ = string.Format(sqlQ, pi_voltage);

                //クエリ実行
                this.executeSelectQuery(sqlQ, ref changedTable);

                //成功した場合は参照の切断を解除
                resultTable = changedTable.Copy();

                //一時テーブルを開放します
                this.releaseDataTable(ref changedTable);
            }
            catch (Exception ex)
            {
                this.SubMessageOut(1, "get_M_Outdoor_change: " + ex.Message.ToString());
            }
            //関数の返却値を指定します
            return resultTable;
        }
        #endregion メソッド:マスター室外機テーブル参照 - Voltage

        #region メソッド:マスター室外機テーブル参照 - 室外機型式

        //-------------------------------------------------------------
        //機　能　　：マスター室外機テーブル参照 - 室外機型式
        //引　数　　：ps_OutDR_Model      :(I) 室外機型式
        //戻り値　　：テーブル
        //備　考　　：
        //-------------------------------------------------------------
        public System.Data.DataTable get_M_Outdoor_change(string ps_OutDR_Model)
        {
            // Same pattern as the voltage overload, selecting by outdoor model instead.
            System.Data.DataTable resultTable = null;
            System.Data.DataTable changedTable = null;
            string sqlQ = "";

            try
            {
                sqlQ = @"SELECT * FROM M_Outdoor_change Where OutDR_Model = {0}";
                // The outdoor model is inserted into the SQL text as given, without StringAdd,
                // unlike the Series arguments elsewhere in this class.
                sqlQ = string.Format(sqlQ, ps_OutDR_Model);

                //クエリ実行
                this.executeSelectQuery(sqlQ, ref changedTable);

                //成功した場合は参照の切断を解除
                resultTable = changedTable.Copy();

                //一時テーブルを開放します
                this.releaseDataTable(ref changedTable);
            }
            catch (Exception ex)
            {
                this.SubMessageOut(1, "get_M_Outdoor_change: " + ex.Message.ToString());
            }
            //関数の返却値を指定します
            return resultTable;
        }
        #endregion メソッド:マスター室外機テーブル参照 - 室外機型式

        #region メソッド:マスターヘッド品番テーブル参照 - Voltage

        //-------------------------------------------------------------
        //機　能　　：マスターヘッド品番テーブル参照 - Voltage
        //引　数　　：pi_voltage  :(I) Voltage
        //戻り値　　：テーブル
        //備　考　　：
        //-------------------------------------------------------------
        public System.Data.DataTable get_M_Header_change(int pi_voltage)
        {
            // This overload looks up header part-number rows by voltage only. The three-string
            // overload below narrows them by series, indoor model code and header information.
            System.Data.DataTable resultTable = null;
            System.Data.DataTable changedTable = null;
            string sqlQ = "";

            try
            {
                sqlQ = @"SELECT * FROM M_Header_change Where voltage = {0}";
                // Returns every M_Header_change row for the given voltage.
                sqlQ = string.Format(sqlQ, pi_voltage);

                //クエリ実行
                this.executeSelectQuery(sqlQ, ref changedTable);

                //成功した場合は参照の切断を解除
                resultTable = changedTable.Copy();

                //一時テーブルを開放します
                this.releaseDataTable(ref changedTable);
            }
            catch (Exception ex)
            {
                this.SubMessageOut(1, "get_M_Header_change: " + ex.Message.ToString());
            }
            //関数の返却値を指定します
            return resultTable;
        }
        #endregion メソッド:マスターヘッド品番テーブル参照 - Voltage

        #region メソッド:マスターヘッド品番テーブル参照 - 系統切替器機

        //-------------------------------------------------------------
        //機　能　　：マスターヘッド品番テーブル参照 - 系統切替器機
        //引　数　　：ps_Series       :(I) Series
        //            ps_INDR_ModelCD :(I) Model Code
        //            ps_HdrInfo      :(I) 品番情報
        //戻り値　　：テーブル
        //備　考　　：
        //-------------------------------------------------------------
        public System.Data.DataTable get_M_Header_change(string ps_Series, string ps_INDR_ModelCD, string ps_HdrInfo)
        {
            System.Data.DataTable resultTable = null;
            System.Data.DataTable changedTable = null;
            string sqlQ = "";

            try
            {
                sqlQ = @"SELECT * FROM M_Header_change Where Series = {0} And INDR_ModelCD = {1} And HdrInfo = {2}";
                // This is a three-key match. Series is wrapped by StringAdd, while INDR_ModelCD
                // and HdrInfo are inserted as given.
                sqlQ = string.Format(sqlQ, StringAdd(ps_Series), ps_INDR_ModelCD, ps_HdrInfo);

                //クエリ実行
                this.executeSelectQuery(sqlQ, ref changedTable);

                //成功した場合は参照の切断を解除
                resultTable = changedTable.Copy();

                //一時テーブルを開放します
                this.releaseDataTable(ref changedTable);
            }
            catch (Exception ex)
            {
                this.SubMessageOut(1, "get_M_Header_change2: " + ex.Message.ToString());
            }
            //関数の返却値を指定します
            return resultTable;
        }
        #endregion メソッド:マスターヘッド品番テーブル参照 - 系統切替器機

        #region メソッド:室外機型式別推奨組み合わせテーブル - 室外機型式

        //-------------------------------------------------------------
        //機　能　　：室外機型式別推奨組み合わせテーブル - 室外機型式
        //引　数　　：ps_OutDR_Model    :(I) 室外機型式
        //戻り値　　：テーブル
        //備　考　　：
        //-------------------------------------------------------------
        public System.Data.DataTable get_M_Connectin_Default(string ps_OutDR_Model)     //A8
        {
            // Returns the recommended-combination rows for one outdoor model, or null on failure.
            System.Data.DataTable resultTable = null;
            System.Data.DataTable changedTable = null;
            string sqlQ = "";

            try
            {
                sqlQ = @"SELECT * FROM M_Connectin_Default Where OutDR_Model = {0}";
                // The outdoor model is inserted unchanged, as in the other model-keyed lookups.
                sqlQ = string.Format(sqlQ, ps_OutDR_Model);
                this.executeSelectQuery(sqlQ, ref changedTable);
                resultTable = changedTable.Copy();
                this.releaseDataTable(ref changedTable);
            }
            catch (Exception ex)
            {
                this.SubMessageOut(1, "get_M_Connectin_Default: " + ex.Message.ToString());
            }
            return resultTable;
        }
        #endregion メソッド:室外機型式別推奨組み合わせテーブル - 室外機型式

        #region メソッド:連結切替組み合わせパターンテーブル連結組み合わせ数参照 - 室外機型式

        //-------------------------------------------------------------
        //機　能　　：連結切替組み合わせパターンテーブル連結組み合わせ数参照 - 室外機型式
        //引　数　　：ps_OutDR_Model    :(I) 室外機型式
        //戻り値　　：int
        //備　考　　：
        //-------------------------------------------------------------
        public int get_ML_Connectin_Nos(string ps_OutDR_Model)      //A8
        {
            // nos is returned as 0 when no pattern row exists or the query throws. A 0 result
            // therefore cannot tell those cases apart.
            int nos = 0;
            System.Data.DataTable changedTable = null;
            string sqlQ = "";

            try
            {
                // The ordering ascends by the sixth-room code, then the fifth, down to the second.
                // The last row is the pattern with the largest R6, with ties settled by R5, then
                // R4 and onward.
                sqlQ = @"SELECT * FROM M_Connectin_Pattern Where OutDR_Model = {0} Order By INDR_ModelCD_R6, INDR_ModelCD_R5, INDR_ModelCD_R4, INDR_ModelCD_R3, INDR_ModelCD_R2";
                sqlQ = string.Format(sqlQ, ps_OutDR_Model);
                // The return value of executeSelectQuery is used both as the row count and to
                // locate the last row.
                int numrows = this.executeSelectQuery(sqlQ, ref changedTable);
                if (numrows > 0)        //該当レコードあり
                {
                    // Only the last row is examined. Each of INDR_ModelCD_R1 to R6 whose text is
                    // not "0" counts as one occupied room.
                    for (int i = 0; i < 6; i++)     //連結6室
                    {
                        string Field = "INDR_ModelCD_R" + (i + 1).ToString();
                        // Worked example: a last row with R1..R6 = 22, 25, 28, 0, 0, 0 gives nos =
                        // 3.
                        if (changedTable.Rows[numrows - 1][Field].ToString() != "0")
                            nos += 1;
                    }
                }
                this.releaseDataTable(ref changedTable);
            }
            catch (Exception ex)
            {
                this.SubMessageOut(1, "get_ML_Connectin_Nos: " + ex.Message.ToString());
            }
            return nos;
        }
        #endregion メソッド:連結切替組み合わせパターンテーブル連結組み合わせ数参照 - 室外機型式

        #region メソッド:連結切替組み合わせパターンテーブル組み合わせNo参照 - 室外機型式

        //-------------------------------------------------------------
        //機　能　　：連結切替組み合わせパターンテーブル組み合わせNo参照 - 室外機型式
        //引　数　　：ps_OutDR_Model    :(I) 室外機型式
        //            pd_INDR_ModelCD   :(I) 1～6室目室内型式
        //戻り値　　：int
        //備　考　　：
        //-------------------------------------------------------------
        public int get_ML_CombinationNo(string ps_OutDR_Model, decimal[] pd_INDR_ModelCD)
        {
            // CombinationNo stays 0 when no pattern matches all six room codes or the query
            // throws, so 0 also means not found.
            int CombinationNo = 0;
            System.Data.DataTable changedTable = null;
            string sqlQ = "";

            try
            {
                sqlQ = @"SELECT CombinationNo FROM M_Connectin_Pattern Where OutDR_Model = {0} And INDR_ModelCD_R1 = {1} And INDR_ModelCD_R2 = {2} And INDR_ModelCD_R3 = {3} And INDR_ModelCD_R4 = {4} And INDR_ModelCD_R5 = {5} And INDR_ModelCD_R6 = {6}";
                // pd_INDR_ModelCD must hold at least six values, one for each room R1 to R6. A
                // shorter array throws inside the try, and the method returns 0. Empty rooms must
                // be passed with the value the table stores for them; get_ML_Connectin_Nos treats
                // the text "0" as empty.
                sqlQ = string.Format(sqlQ, ps_OutDR_Model, pd_INDR_ModelCD[0], pd_INDR_ModelCD[1], pd_INDR_ModelCD[2], pd_INDR_ModelCD[3], pd_INDR_ModelCD[4], pd_INDR_ModelCD[5]);
                // Only the first matching row is read. Its CombinationNo text is converted by
                // Cnvrt_int, which receives 0 as its first argument.
                if (this.executeSelectQuery(sqlQ, ref changedTable) > 0)        //該当レコードあり
                    CombinationNo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, changedTable.Rows[0]["CombinationNo"].ToString());

                this.releaseDataTable(ref changedTable);
            }
            catch (Exception ex)
            {
                this.SubMessageOut(1, "get_ML_Connectin_Nos: " + ex.Message.ToString());
            }
            return CombinationNo;
        }
        #endregion メソッド:連結切替組み合わせパターンテーブル組み合わせNo参照 - 室外機型式

        #region メソッド:連結切替組み合わせパターンテーブル参照 - 室外機型式, 組み合わせNo

        //-------------------------------------------------------------
        //機　能　　：連結切替組み合わせパターンテーブル参照 - 室外機型式, 組み合わせNo
        //引　数　　：ps_OutDR_Model    :(I) 室外機型式
        //            CombinationNo     :(I) 組み合わせNo
        //戻り値　　：テーブル
        //備　考　　：
        //-------------------------------------------------------------
        public System.Data.DataTable get_ML_Combination(string ps_OutDR_Model, int CombinationNo)
        {
            // Returns all pattern rows for one outdoor model and one combination number. The
            // number can come from get_ML_CombinationNo.
            System.Data.DataTable resultTable = null;
            System.Data.DataTable changedTable = null;
            string sqlQ = "";

            try
            {
                sqlQ = @"SELECT * FROM M_Connectin_Pattern Where OutDR_Model = {0} And CombinationNo = {1}";
                sqlQ = string.Format(sqlQ, ps_OutDR_Model, CombinationNo);
                this.executeSelectQuery(sqlQ, ref changedTable);
                resultTable = changedTable.Copy();
                this.releaseDataTable(ref changedTable);
            }
            catch (Exception ex)
            {
                this.SubMessageOut(1, "get_ML_Connectin_Nos: " + ex.Message.ToString());
            }
            return resultTable;
        }
        #endregion メソッド:連結切替組み合わせパターンテーブル参照 - 室外機型式, 組み合わせNo

        #region メソッド:連結切替組み合わせパターンテーブル参照 - 室外機型式, 1室目室内型式

        //-------------------------------------------------------------
        //機　能　　：連結切替組み合わせパターンテーブル参照 - 室外機型式, 1室目室内型式
        //引　数　　：ps_OutDR_Model    :(I) 室外機型式
        //            ps_INDR_Model     :(I) 1室目室内型式
        //戻り値　　：テーブル
        //備　考　　：
        //-------------------------------------------------------------
        public System.Data.DataTable get_ML_Combination_IndrModel(string ps_OutDR_Model, string ps_INDR_Model)
        {
            System.Data.DataTable resultTable = null;
            System.Data.DataTable changedTable = null;
            string sqlQ = "";


            try
            {
                // Matches on the first-room code only, so every combination that starts with this
                // indoor model is returned.
                sqlQ = @"SELECT * FROM M_Connectin_Pattern Where OutDR_Model = {0} And INDR_ModelCD_R1 = {1}";
                sqlQ = string.Format(sqlQ, ps_OutDR_Model, ps_INDR_Model);
                this.executeSelectQuery(sqlQ, ref changedTable);
                resultTable = changedTable.Copy();
                this.releaseDataTable(ref changedTable);
            }
            catch (Exception ex)
            {
                this.SubMessageOut(1, "get_ML_Combination_IndrModel: " + ex.Message.ToString());
            }
            return resultTable;
        }
        #endregion メソッド:連結切替組み合わせパターンテーブル参照 - 室外機型式, 1室目室内型式

        #region メソッド:型式別連結照会テーブル - Series, INDR_Type

        //-------------------------------------------------------------
        //機　能　　：型式別連結照会テーブル - Series , 室内機ラインアップ
        //引　数　　：ps_Series      :(I) Series
        //            ps_INDR_Type   :(I) 室内機ラインアップ
        //戻り値　　：int
        //備　考　　：
        //-------------------------------------------------------------
        public int get_ML_ImdrModelNos(string ps_Series, string ps_INDR_Type)
        {
            // Only the row count is returned; the row data is released without being read.
            int modelCount = 0;
            string sqlQ = "";
            System.Data.DataTable changedTable = null;
            try
            {
                // The joins keep only indoor models of this series and lineup that exist in
                // M_Indoor and whose INDR_ModelCD also appears in T_MLConnect. The count therefore
                // excludes models missing from either table.
                sqlQ = @"SELECT M_Indr_Select.INDR_Model As ValueMember, M_Indoor.INDR_Name_G As DisplayMember FROM (M_Indr_Select INNER JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model) INNER JOIN T_MLConnect ON M_Indoor.INDR_ModelCD = T_MLConnect.INDR_ModelCD WHERE M_Indr_Select.Series = {0} AND M_Indr_Select.INDR_Type = {1} ORDER BY M_Indr_Select.INDR_Model";
                sqlQ = string.Format(sqlQ, StringAdd(ps_Series), ps_INDR_Type);
                // executeSelectQuery's return value is taken as the count. If the query throws,
                // modelCount remains 0.
                modelCount = this.executeSelectQuery(sqlQ, ref changedTable);
                this.releaseDataTable(ref changedTable);

            }
            catch (Exception ex)
            {
                this.SubMessageOut(1, "get_ML_ImdrModelNos: " + ex.Message.ToString());
            }
            return modelCount;
        }
        #endregion メソッド:型式別連結照会テーブル - Series, INDR_Type

        #region メソッド:型式別連結照会テーブル - Series, INDR_Type

        //-------------------------------------------------------------
        //機　能　　：型式別連結照会テーブル - Series , 室内機ラインアップ
        //引　数　　：ps_Series      :(I) Series
        //戻り値　　：DataTable
        //備　考　　：
        //-------------------------------------------------------------
        public System.Data.DataTable get_ML_IndrType_Comb(string ps_Series)
        {
            // Returns the indoor lineup list for a series as value/display pairs, or null on
            // failure.
            System.Data.DataTable resultTable = null;
            System.Data.DataTable changedTable = null;
            string sqlQ = "";

            try
            {
                // The ValueMember and DisplayMember aliases hold the type code and its M_Language
                // message. The LEFT JOIN keeps types that have no message, leaving DisplayMember
                // null for them. Only types whose Discon_Flg is 0 or null are returned, ordered by
                // DispOrder.
                sqlQ = " SELECT M_IndrType.INDR_Type AS ValueMember, M_Language.Message AS DisplayMember FROM (Q_IndrTypeGr INNER JOIN M_IndrType ON (Q_IndrTypeGr.Series = M_IndrType.Series) AND (Q_IndrTypeGr.INDR_Type = M_IndrType.INDR_Type)) LEFT JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No WHERE Q_IndrTypeGr.Series = {0} AND (M_IndrType.Discon_Flg = 0 or M_IndrType.Discon_Flg Is Null) ORDER BY M_IndrType.DispOrder";
                // The text has only placeholder {0}, which is filled with the series through
                // StringAdd.
                sqlQ = string.Format(sqlQ, StringAdd(ps_Series));
                this.executeSelectQuery(sqlQ, ref changedTable);
                resultTable = changedTable.Copy();
                this.releaseDataTable(ref changedTable);
            }
            catch (Exception ex)
            {
                this.SubMessageOut(1, "get_ML_IndrType_Comb: " + ex.Message.ToString());
            }
            return resultTable;
        }
        #endregion メソッド:型式別連結照会テーブル - Series, INDR_Type

        #region メソッド:連結切替追加冷媒量テーブル参照取得 - Series, 冷媒種類, 室外機型式, パターンNo, 配管長さ

        //-------------------------------------------------------------
        //機　能　　：連結切替追加冷媒量テーブル参照取得 - Series, 冷媒種類, 室外機型式, パターンNo, 配管長さ
        //引　数　　：ps_Series          :(I) Series
        //            ps_OutDR_Type      :(I) 連結切替機器
        //            ps_OutDR_Model     :(I) 室外機型式
        //            ps_Refrigerant     :(I) 冷媒種類
        //            p_Plength          :(I) 配管長さ
        //            p_CombinationNo    :(I) パターンNo
        //戻り値　　：double
        //-------------------------------------------------------------
        public double Calc_additionalRefrigerant_ML(
            string ps_Series, string ps_OutDR_Type, string ps_OutDR_Model,
            string ps_Refrigerant, double p_Plength, int pi_CombinationNo)        //A7
        {
            // AddRfg returns the interpolated additional refrigerant. -9999 means no bracketing
            // table row was found, and -999 means an exception was caught.
            double AddRfg = 0;
            System.Data.DataTable changedTable = null;
            string sqlQ = "";

            // Index 0 holds the table point at or below the pipe length, and index 1 the point at
            // or above it.
            double[] dbPlength = new double[2];
            double[] dbRefrg_Add = new double[2];

            // i is the combination number actually used in the queries. It may be replaced by 0
            // below.
            int i = pi_CombinationNo;
            try
            {
                //該当連結追加冷媒量の、配管長以下の値で最大値を求める(この値より大きくならないと、どう考えても出てこない)
                sqlQ = @" SELECT Refrg_Add, Plength FROM M_Refrigent_ML WHERE Series = {0} And Refg_Kind = {1} And OutDR_Type = {2} And OutDR_Model = {4} And CombinationNo = {5} And Plength <= {3} Order By Plength desc";
                // The arguments are not in placeholder order: {3} is the pipe length, {4} the
                // outdoor model and {5} the combination number. Any edit to either list must keep
                // these matched.
                sqlQ = string.Format(sqlQ, StringAdd(ps_Series), StringAdd(ps_Refrigerant), ps_OutDR_Type, Inst_Draw.Module.Utils.ConvertDecimalSeparator(p_Plength), ps_OutDR_Model, i);
                // This first query only checks whether rows exist. If the requested combination
                // has no row with Plength at or below the length, i becomes 0, and every later
                // lookup reads the CombinationNo 0 rows instead.
                if (this.executeSelectQuery(sqlQ, ref changedTable) == 0)
                    i = 0;

                sqlQ = @" SELECT Refrg_Add, Plength FROM M_Refrigent_ML WHERE Series = {0} And Refg_Kind = {1} And OutDR_Type = {2} And OutDR_Model = {4} And CombinationNo = {5} And Plength <= {3} Order By Plength desc";
                // With the final i, the first row of the descending order is the largest Plength
                // not above p_Plength. That row is the lower bracket.
                sqlQ = string.Format(sqlQ, StringAdd(ps_Series), StringAdd(ps_Refrigerant), ps_OutDR_Type, Inst_Draw.Module.Utils.ConvertDecimalSeparator(p_Plength), ps_OutDR_Model, i);
                // If this finds nothing, the pipe length is below every tabulated length for that
                // combination, and -9999 is returned.
                if (this.executeSelectQuery(sqlQ, ref changedTable) > 0)
                {
                    dbPlength[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(changedTable.Rows[0]["Plength"].ToString());
                    dbRefrg_Add[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(changedTable.Rows[0]["Refrg_Add"].ToString());
                }
                else
                    return -9999;

                //該当配管長の、配管長以上の値で最小値を求める(この値より小さくならないと、どう考えても出てこない)
                sqlQ = @" SELECT Refrg_Add, Plength FROM M_Refrigent_ML WHERE Series = {0} And Refg_Kind = {1} And OutDR_Type = {2} And OutDR_Model = {4} And CombinationNo = {5} And Plength >= {3} Order By Plength";
                // The ascending order puts the smallest Plength at or above p_Plength first,
                // giving the upper bracket. A length beyond the longest tabulated one finds no row
                // and returns -9999.
                sqlQ = string.Format(sqlQ, StringAdd(ps_Series), StringAdd(ps_Refrigerant), ps_OutDR_Type, Inst_Draw.Module.Utils.ConvertDecimalSeparator(p_Plength), ps_OutDR_Model, i);
                if (this.executeSelectQuery(sqlQ, ref changedTable) > 0)
                {
                    dbPlength[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(changedTable.Rows[0]["Plength"].ToString());
                    dbRefrg_Add[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(changedTable.Rows[0]["Refrg_Add"].ToString());
                }
                else
                    return -9999;

                // LineApproximation then receives the two lengths, the two refrigerant amounts and
                // the requested length. Example: bracket rows (10, 0.5) and (20, 1.0) with
                // p_Plength 15 give 0.75 on a straight line. When p_Plength equals a tabulated
                // length, both brackets are the same row.
                this.releaseDataTable(ref changedTable);
                //該当連結配管長に対する追加冷媒量を、求まった左右の値から求める
                AddRfg = ClsSTC_GLB.STC_GLB.LineApproximation(dbPlength[0], dbPlength[1], dbRefrg_Add[0], dbRefrg_Add[1], p_Plength);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Calc_additionalRefrigerant_ML: " + ex.Message.ToString());
                // A thrown error gives -999, which is distinct from the -9999 returned when no
                // table row brackets the length.
                AddRfg = -999;   //エラー
            }

            return AddRfg;
        }
        #endregion メソッド:連結切替追加冷媒量テーブル参照取得 - Series, 冷媒種類, 室外機型式, パターンNo, 配管長さ

        #region メソッド:連結切替追加冷媒量テーブル参照取得 - Series, 冷媒種類, 室外機型式, パターンNo, 配管長さ

        //-------------------------------------------------------------
        //機　能　　：連結切替追加冷媒量テーブル最大値参照取得 - Series, 冷媒種類, 室外機型式, パターンNo
        //引　数　　：ps_Series          :(I) Series
        //            ps_OutDR_Type      :(I) 連結切替機器
        //            ps_OutDR_Model     :(I) 室外機型式
        //            ps_Refrigerant     :(I) 冷媒種類
        //            p_CombinationNo    :(I) パターンNo
        //戻り値　　：double
        //-------------------------------------------------------------
        public double get_MaxRefrigerant_ML(
            string ps_Series, string ps_OutDR_Type, string ps_OutDR_Model,
            string ps_Refrigerant, int pi_CombinationNo)        //A7
        {
            // MaxRefrg is the refrigerant amount at the longest tabulated pipe length. It is -9999
            // when neither the combination nor the CombinationNo 0 rows exist, and -999 on an
            // exception.
            double MaxRefrg = 0;
            System.Data.DataTable changedTable = null;
            string sqlQ = "";

            try
            {
                //対応する連結組み合わせパターンの一番長い所の追加冷媒量を求める
                sqlQ = @" SELECT Refrg_Add FROM M_Refrigent_ML WHERE Series = {0} And Refg_Kind = {1} And OutDR_Type = {2} And OutDR_Model = {3} And CombinationNo = {4} Order By Plength desc";
                // Here the placeholders follow the argument order. Only the first row of the
                // descending Plength order, the longest length, is read.
                sqlQ = string.Format(sqlQ, StringAdd(ps_Series), StringAdd(ps_Refrigerant), ps_OutDR_Type, ps_OutDR_Model, pi_CombinationNo);
                if (this.executeSelectQuery(sqlQ, ref changedTable) > 0)
                {
                    MaxRefrg = ClsSTC_GLB.STC_GLB.Cnvrt_Double(changedTable.Rows[0]["Refrg_Add"].ToString());
                }
                else    //該当組み合わせ無しの場合
                {
                    // This repeats the same query with CombinationNo 0, used when the requested
                    // combination has no rows.
                    sqlQ = @" SELECT Refrg_Add FROM M_Refrigent_ML WHERE Series = {0} And Refg_Kind = {1} And OutDR_Type = {2} And OutDR_Model = {3} And CombinationNo = {4} Order By Plength desc";
                    sqlQ = string.Format(sqlQ, StringAdd(ps_Series), StringAdd(ps_Refrigerant), ps_OutDR_Type, ps_OutDR_Model, 0);
                    if (this.executeSelectQuery(sqlQ, ref changedTable) > 0)
                    {
                        MaxRefrg = ClsSTC_GLB.STC_GLB.Cnvrt_Double(changedTable.Rows[0]["Refrg_Add"].ToString());
                    }
                    else    //デフォルトもエラーの場合
                        MaxRefrg = -9999;   //エラー
                }
                this.releaseDataTable(ref changedTable);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_MaxRefrigerant_ML: " + ex.Message.ToString());
                // -999 marks a thrown error, kept apart from the -9999 not-found result.
                MaxRefrg = -999;   //エラー
            }
            return MaxRefrg;
        }
        #endregion メソッド:連結切替追加冷媒量テーブル参照取得 - Series, 冷媒種類, 室外機型式, パターンNo, 配管長さ

        #region メソッド:室外機冷房能力テーブル参照取得

        //-------------------------------------------------------------
        //機　能　　：Series, 室外温度, 室内温度, 室外機型式, 指定能力を求める
        //引　数　　：pi_ML_Kind        :(I) 連結機器種別    //A16
        //            pi_Kind           :(I) 冷房 0, 暖房(HH) 1, 30% 2
        //            ps_OutDR_Model    :(I) 室外機型式
        //            pi_CombinationNo  :(I) 連結切替組み合わせパターンテーブル.組み合わせNo
        //            pd_OutTmp         :(I) 室外（冷凍能力Tc）
        //            pd_InTmp          :(I) 室内（蒸発温度Te）
        //戻り値　　：double
        //備　考　　：室内機側の評価温度は15.5℃・66.2°FDBに、室外機側は大きく分けて2種類に分類可能
        //            ・空気温度：0～46（内部演算は0～40℃） 32～115 °FDBCO・46～50（そのまま）115～122°FDBCO
        //        ：・水温度　：12～30（内部演算は0～30℃）53.6～86°FDBCO・30～50（そのまま）86～122°FDBCO
        //-------------------------------------------------------------
        public double get_Outdoor_TCHCCapa_ML(int pi_ML_Kind, int pi_Kind, string ps_OutDR_Model, int pi_CombinationNo, double pd_OutTmp, double pd_InTmp)       //A7 A16
        {
            // result also serves as the success flag. It stays 0 until a missing corner sets -999
            // or the interpolation writes the capacity.
            double result = 0;
            System.Data.DataTable changedTable = null;
            string sqlQ = "";
            // Indexes 0 to 3 hold the four grid points around the requested temperatures: 0 is
            // indoor-low/outdoor-low, 1 indoor-high/outdoor-low, 2 indoor-low/outdoor-high and 3
            // indoor-high/outdoor-high.
            double[] capa = new double[4];
            double[] indrtmp = new double[4];
            double[] outdrtmp = new double[4];
            try
            {
                // pi_Kind 1 switches both table and column to the heating table. pi_Kind 2 keeps
                // the cooling table but reads SC_Capa, and any other value reads TC_Capa from the
                // cooling table. Each column is aliased as Capacity, so the row reading below
                // works the same for all kinds.
                string table = "M_Outdoor_TCCapa_ML";
                string field = " TC_Capa As Capacity";
                if (pi_Kind == 1) //HH
                {
                    field = " HC_Capa As Capacity";
                    table = "M_Outdoor_HCCapa_ML";
                }
                else if (pi_Kind == 2) //30%
                    field = " SC_Capa As Capacity";

                // Each pass builds one corner query. Its ordering puts the nearest point first,
                // with indoor temperature compared before outdoor temperature.
                for (int i = 0; i < 4; i++)
                {
                    sqlQ = @" SELECT INDR_Tmp, OutDR_Tmp," + field + " FROM {0}";
                    switch (i)
                    {
                        case 0:
                            // Corner 0 takes the highest indoor temperature at or below pd_InTmp,
                            // then the highest outdoor temperature at or below pd_OutTmp.
                            sqlQ += @" Where INDR_Tmp <= {1} And OutDR_Tmp <= {2} And OutDR_Model = {3} And CombinationNo = {4} And ML_Kind = {5} Order By INDR_Tmp desc, OutDR_Tmp desc";
                            break;
                        case 1:
                            // Corner 1 takes the lowest indoor temperature at or above pd_InTmp,
                            // with the outdoor temperature at or below pd_OutTmp, nearest first.
                            sqlQ += @" Where INDR_Tmp >= {1} And OutDR_Tmp <= {2} And OutDR_Model = {3} And CombinationNo = {4} And ML_Kind = {5} Order By INDR_Tmp, OutDR_Tmp desc";
                            break;
                        case 2:
                            // Corner 2 takes an indoor temperature at or below pd_InTmp and an
                            // outdoor temperature at or above pd_OutTmp, nearest first.
                            sqlQ += @" Where INDR_Tmp <= {1} And OutDR_Tmp >= {2} And OutDR_Model = {3} And CombinationNo = {4} And ML_Kind = {5} Order By INDR_Tmp desc, OutDR_Tmp";
                            break;
                        case 3:
                            // Corner 3 takes both temperatures at or above the requested ones,
                            // lowest first.
                            sqlQ += @" Where INDR_Tmp >= {1} And OutDR_Tmp >= {2} And OutDR_Model = {3} And CombinationNo = {4} And ML_Kind = {5} Order By INDR_Tmp, OutDR_Tmp";
                            break;
                    }

                    // {0} is the table name rather than a value, so the table switch above reaches
                    // the FROM clause here. Both temperatures pass through
                    // ConvertDecimalSeparator.
                    sqlQ = string.Format(sqlQ, table, Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_InTmp), Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_OutTmp), ps_OutDR_Model, pi_CombinationNo, pi_ML_Kind);
                    // Only the first row of each result is read, giving the nearest point for that
                    // corner.
                    if (this.executeSelectQuery(sqlQ, ref changedTable) > 0)    //該当
                    {
                        indrtmp[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(changedTable.Rows[0]["INDR_Tmp"].ToString());
                        outdrtmp[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(changedTable.Rows[0]["OutDR_Tmp"].ToString());
                        capa[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(changedTable.Rows[0]["Capacity"].ToString());
                    }
                    else
                    {
                        // One missing corner, such as a temperature outside the table range, stops
                        // the loop and leaves -999. That value also skips the interpolation below.
                        result = -999;   //エラー
                        break;
                    }
                }
                this.releaseDataTable(ref changedTable);

                if (result == 0)
                {
                    // Interpolates capacity along indoor temperature between corners 0 and 1, on
                    // the lower outdoor side.
                    double Lapline_x = ClsSTC_GLB.STC_GLB.LineApproximation(indrtmp[0], indrtmp[1], capa[0], capa[1], pd_InTmp);
                    // Interpolates between corners 2 and 3, on the upper outdoor side, using the
                    // indoor temperatures of corners 0 and 1 as the x values.
                    double Lapline_y = ClsSTC_GLB.STC_GLB.LineApproximation(indrtmp[0], indrtmp[1], capa[2], capa[3], pd_InTmp);
                    // Then interpolates between those two values along outdoor temperature, from
                    // corner 0's to corner 2's. Example on straight lines: capacities 10 and 12 at
                    // indoor 18 and 20, and 8 and 10 on the upper row. A query at indoor 19 gives
                    // 11 and 9, and midway in outdoor temperature gives 10.
                    result = ClsSTC_GLB.STC_GLB.LineApproximation(outdrtmp[0], outdrtmp[2], Lapline_x, Lapline_y, pd_OutTmp);
                }
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_Outdoor_TCHCCapa_ML: " + ex.Message.ToString());
                // -999 also covers any exception, so callers see a single error value here.
                result = -999;
            }
            return result;
        }
        #endregion メソッド:室外機冷房能力テーブル参照取得

        #region メソッド:連結室内機登録対応テーブル冷房能力 - 室外機型式, パターンNo
        //-------------------------------------------------------------
        //機　能　　：連結室内機登録対応テーブル冷房能力
        //引　数　　：ps_OutDR_Model    :(I) 室外機型式
        //            pi_CombinationNo  :(I) 連結切替組み合わせパターンテーブル.組み合わせNo
        //戻り値　　：DataTable
        //-------------------------------------------------------------
        public System.Data.DataTable get_M_Indoor_TCCapa_ML(string ps_OutDR_Model, int pi_CombinationNo)
        {
            // Returns the indoor cooling-capacity rows registered for this outdoor model and
            // combination, or null on failure.
            System.Data.DataTable resultTable = null;
            System.Data.DataTable changedTable = null;

            string sqlQ = "";

            try
            {
                sqlQ = @"SELECT * FROM M_Indoor_TCCapa_ML Where OutDR_Model = {0} And CombinationNo = {1}";
                sqlQ = string.Format(sqlQ, ps_OutDR_Model, pi_CombinationNo);
                this.executeSelectQuery(sqlQ, ref changedTable);
                resultTable = changedTable.Copy();
                this.releaseDataTable(ref changedTable);
            }
            catch (Exception ex)
            {
                this.SubMessageOut(1, "get_M_Indoor_TCCapa_ML: " + ex.Message.ToString());
            }
            return resultTable;
        }
        #endregion メソッド:連結室内機登録対応テーブル冷房能力 - 室外機型式, パターンNo

        #region メソッド:連結室内機登録対応テーブル暖房能力 - 室外機型式, パターンNo
        //-------------------------------------------------------------
        //機　能　　：連結室内機登録対応テーブル暖房能力
        //引　数　　：ps_OutDR_Model    :(I) 室外機型式
        //            pi_CombinationNo  :(I) 連結切替組み合わせパターンテーブル.組み合わせNo
        //戻り値　　：DataTable
        //-------------------------------------------------------------
        public System.Data.DataTable get_M_Indoor_HCCapa_ML(string ps_OutDR_Model, int pi_CombinationNo)
        {
            // This is the heating counterpart of get_M_Indoor_TCCapa_ML, read from
            // M_Indoor_HCCapa_ML.
            System.Data.DataTable resultTable = null;
            System.Data.DataTable changedTable = null;

            string sqlQ = "";

            try
            {
                sqlQ = @"SELECT * FROM M_Indoor_HCCapa_ML Where OutDR_Model = {0} And CombinationNo = {1}";
                sqlQ = string.Format(sqlQ, ps_OutDR_Model, pi_CombinationNo);
                this.executeSelectQuery(sqlQ, ref changedTable);
                resultTable = changedTable.Copy();
                this.releaseDataTable(ref changedTable);
            }
            catch (Exception ex)
            {
                this.SubMessageOut(1, "get_M_Indoor_HCCapa_ML: " + ex.Message.ToString());
            }
            return resultTable;
        }
        #endregion メソッド:連結室内機登録対応テーブル暖房能力 - 室外機型式, パターンNo

        #region 連結室内機水頭係数参照取得

        //-------------------------------------------------------------
        //機　能　　：Series, 室外機型式, 室内機型式から差圧データを求める
        //引　数　　：ps_Series         :(I) Series
        //            ps_OutDR_Model    :(I) 室外機型式
        //            ps_INDR_ModelCD   :(I) 室内機型式
        //            ps_HC_Kind        :(I) 冷暖房種別      //A16
        //            pd_Height         :(I) 垂直管長
        //            pd_Length         :(I) 水平管長
        //            PCoeff            :(O) 水頭係数
        //戻り値　　：
        //-------------------------------------------------------------
        public bool Get_PLengthCoeff_ML(string ps_Series, string ps_OutDR_Model, string ps_INDR_ModelCD, string ps_HC_Kind, double pd_Height, double pd_Length, out double PCoeff)   //A16
        {
            // noError is the return value. PCoeff is replaced only when all four corners are
            // found.
            bool noError = true;
            System.Data.DataTable changedTable = null;
            string sqlQ = "";
            // Indexes 0 and 1 lie on the lower height row, with length below and above. Indexes 2
            // and 3 lie on the upper height row.
            double[] dbPCoeff = new double[4];
            double[] dbPHeight = new double[4];
            double[] dbPLength = new double[4];
            // The out parameter must be assigned before any return. After a false result it
            // therefore holds 1.
            PCoeff = 1;

            try
            {
                //垂直配管長の小さい側で水平配管長がこの値を超えない最大値を求める
                sqlQ = @" SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff_ML WHERE HC_Kind = {5} And PHeight <= {0} And PLength <= {1} And Series = {2} And OutDR_Model = {3} And INDR_ModelCD = {4} Order By PHeight desc, PLength desc";
                // {5} is HC_Kind, which goes through StringAdd like Series. Height {0} and length
                // {1} pass through ConvertDecimalSeparator.
                sqlQ = string.Format(sqlQ, Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_Height), Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), ps_OutDR_Model, ps_INDR_ModelCD, StringAdd(ps_HC_Kind));
                int order = this.executeSelectQuery(sqlQ, ref changedTable);
                // If the given outdoor model has no row, the same query is repeated with
                // OutDR_Model 0 as the default. Each of the four corners makes this choice
                // separately, so they may come from different model rows.
                if (order == 0) //デフォルト
                {
                    sqlQ = @" SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff_ML WHERE HC_Kind = {5} And PHeight <= {0} And PLength <= {1} And Series = {2} And OutDR_Model = {3} And INDR_ModelCD = {4} Order By PHeight desc, PLength desc";
                    sqlQ = string.Format(sqlQ, Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_Height), Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0, ps_INDR_ModelCD, StringAdd(ps_HC_Kind));
                    order = this.executeSelectQuery(sqlQ, ref changedTable);
                }
                // Corner 0 is the largest PHeight at or below pd_Height with the largest PLength
                // at or below pd_Length. If neither attempt finds a row, the method returns false.
                if (order > 0)
                {
                    dbPHeight[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(changedTable.Rows[0]["PHeight"].ToString());
                    dbPLength[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(changedTable.Rows[0]["PLength"].ToString());
                    dbPCoeff[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(changedTable.Rows[0]["PCoeff"].ToString());
                }
                else
                    return false;

                //垂直配管長の小さい側で水平配管長がこの値より大きい最小値を求める
                sqlQ = @" SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff_ML WHERE HC_Kind = {5} And PHeight = {0} And PLength >= {1} And Series = {2} And OutDR_Model = {3} And INDR_ModelCD = {4} Order By PLength";
                // Corner 1 is pinned to corner 0's height and takes the smallest PLength at or
                // above pd_Length, so corners 0 and 1 share one height row.
                sqlQ = string.Format(sqlQ, Inst_Draw.Module.Utils.ConvertDecimalSeparator(dbPHeight[0]), Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), ps_OutDR_Model, ps_INDR_ModelCD, StringAdd(ps_HC_Kind));
                order = this.executeSelectQuery(sqlQ, ref changedTable);
                if (order == 0) //デフォルト
                {
                    sqlQ = @" SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff_ML WHERE HC_Kind = {5} And PHeight = {0} And PLength >= {1} And Series = {2} And OutDR_Model = {3} And INDR_ModelCD = {4} Order By PLength";
                    sqlQ = string.Format(sqlQ, Inst_Draw.Module.Utils.ConvertDecimalSeparator(dbPHeight[0]), Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0, ps_INDR_ModelCD, StringAdd(ps_HC_Kind));
                    order = this.executeSelectQuery(sqlQ, ref changedTable);
                }
                if (order > 0)
                {
                    dbPHeight[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(changedTable.Rows[0]["PHeight"].ToString());
                    dbPLength[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(changedTable.Rows[0]["PLength"].ToString());
                    dbPCoeff[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(changedTable.Rows[0]["PCoeff"].ToString());
                }
                else
                    return false;

                //垂直配管長の大きい側で水平配管長がこの値を超えない最大値を求める
                sqlQ = @" SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff_ML WHERE HC_Kind = {5} And PHeight >= {0} And PLength <= {1} And Series = {2} And OutDR_Model = {3} And INDR_ModelCD = {4} Order By PHeight, PLength desc";
                // Corner 2 is the smallest PHeight at or above pd_Height with the largest PLength
                // at or below pd_Length.
                sqlQ = string.Format(sqlQ, Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_Height), Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), ps_OutDR_Model, ps_INDR_ModelCD, StringAdd(ps_HC_Kind));
                order = this.executeSelectQuery(sqlQ, ref changedTable);
                if (order == 0) //デフォルト
                {
                    sqlQ = @" SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff_ML WHERE HC_Kind = {5} And PHeight >= {0} And PLength <= {1} And Series = {2} And OutDR_Model = {3} And INDR_ModelCD = {4} Order By PHeight, PLength desc";
                    sqlQ = string.Format(sqlQ, Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_Height), Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0, ps_INDR_ModelCD, StringAdd(ps_HC_Kind));
                    order = this.executeSelectQuery(sqlQ, ref changedTable);
                }
                if (order > 0)
                {
                    dbPHeight[2] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(changedTable.Rows[0]["PHeight"].ToString());
                    dbPLength[2] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(changedTable.Rows[0]["PLength"].ToString());
                    dbPCoeff[2] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(changedTable.Rows[0]["PCoeff"].ToString());
                }
                else
                    return false;

                //垂直配管長の大きい側で水平配管長がこの値より大きい最小値を求める
                sqlQ = @" SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff_ML WHERE HC_Kind = {5} And PHeight = {0} And PLength >= {1} And Series = {2} And OutDR_Model = {3} And INDR_ModelCD = {4} Order By PLength";
                // Corner 3 is pinned to corner 2's height and takes the smallest PLength at or
                // above pd_Length.
                sqlQ = string.Format(sqlQ, Inst_Draw.Module.Utils.ConvertDecimalSeparator(dbPHeight[2]), Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), ps_OutDR_Model, ps_INDR_ModelCD, StringAdd(ps_HC_Kind));
                order = this.executeSelectQuery(sqlQ, ref changedTable);
                if (order == 0) //デフォルト
                {
                    sqlQ = @" SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff_ML WHERE HC_Kind = {5} And PHeight = {0} And PLength >= {1} And Series = {2} And OutDR_Model = {3} And INDR_ModelCD = {4} Order By PLength";
                    sqlQ = string.Format(sqlQ, Inst_Draw.Module.Utils.ConvertDecimalSeparator(dbPHeight[2]), Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0, ps_INDR_ModelCD, StringAdd(ps_HC_Kind));
                    order = this.executeSelectQuery(sqlQ, ref changedTable);
                }
                if (order > 0)
                {
                    dbPHeight[3] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(changedTable.Rows[0]["PHeight"].ToString());
                    dbPLength[3] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(changedTable.Rows[0]["PLength"].ToString());
                    dbPCoeff[3] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(changedTable.Rows[0]["PCoeff"].ToString());
                }
                else
                    return false;

                this.releaseDataTable(ref changedTable);

                // This is reached only after all four corners were read, since each missing corner
                // returned false.
                if (noError)   //エラーなしの場合
                {
                    // Interpolates the coefficient along horizontal length on the lower height
                    // row.
                    double Lapline_x = ClsSTC_GLB.STC_GLB.LineApproximation(dbPLength[0], dbPLength[1], dbPCoeff[0], dbPCoeff[1], pd_Length);
                    // Interpolates the coefficient along horizontal length on the upper height
                    // row.
                    double Lapline_y = ClsSTC_GLB.STC_GLB.LineApproximation(dbPLength[2], dbPLength[3], dbPCoeff[2], dbPCoeff[3], pd_Length);
                    // Then interpolates between the two rows along vertical height. Example:
                    // heights 0 and 10, lengths 5 and 15, and a query at height 4 and length 8.
                    // Each row is read at 8 between 5 and 15, then the two results are combined at
                    // 4 between 0 and 10.
                    PCoeff = ClsSTC_GLB.STC_GLB.LineApproximation(dbPHeight[0], dbPHeight[2], Lapline_x, Lapline_y, pd_Height);
                }

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_PLengthCoeff_ML: " + ex.Message.ToString());
                // An exception gives false, and PCoeff keeps its initial 1.
                noError = false;
            }
            return noError;
        }
        #endregion 連結室内機水頭係数参照取得

        #region メソッド:Outdr_Indexで室内機テーブル参照

        //-------------------------------------------------------------
        //機　能　　：Outdr_Indexで室内機テーブル参照
        //引　数　　：ps_Series         :(I) シリーズ
        //            ps_Outdr_Index    :(I) Outdr_Index
        //戻り値　　：テーブル
        //備　考　　：
        //-------------------------------------------------------------
        public System.Data.DataTable Get_M_IndoorByOutdrIndex(string ps_Series, string ps_Outdr_Index)
        {
            // Returns the indoor units attached to one outdoor unit, joined with their master
            // data, or null on failure.
            System.Data.DataTable resultTable = null;
            System.Data.DataTable changedTable = null;
            string sqlQ = "";

            try
            {
                // Joins the project's D_Indoor rows to M_Indoor by INDR_Model. Outdr_Index,
                // CnectOrder and INDR_Index come before all M_Indoor columns, and rows follow
                // connection order.
                sqlQ = @" SELECT D_Indoor.Outdr_Index As Outdr_Index, D_Indoor.CnectOrder As CnectOrder, D_Indoor.INDR_Index As INDR_Index, M_Indoor.* FROM D_Indoor INNER JOIN M_Indoor ON D_Indoor.INDR_Model = M_Indoor.INDR_Model WHERE D_Indoor.Series = {0} And D_Indoor.Outdr_Index = {1} ORDER BY D_Indoor.CnectOrder";
                sqlQ = string.Format(sqlQ, StringAdd(ps_Series), ps_Outdr_Index);
                // The variable roles are swapped here: resultTable receives the query, and
                // changedTable is the copy that is returned.
                this.executeSelectQuery(sqlQ, ref resultTable);
                changedTable = resultTable.Copy();
                this.releaseDataTable(ref resultTable);
            }
            catch (Exception ex)
            {
                this.SubMessageOut(1, "Get_M_IndoorByOutdrIndex: " + ex.Message.ToString());
            }
            //関数の返却値を指定します
            return changedTable;

        }
        #endregion メソッド:Outdr_Indexで室内機テーブル参照

        #region メソッド:INDR_Indexで室内機テーブル参照

        //-------------------------------------------------------------
        //機　能　　：INDR_Indexで室内機テーブル参照
        //引　数　　：ps_Series         :(I) シリーズ
        //            ps_INDR_Index     :(I) INDR_Index
        //戻り値　　：テーブル
        //備　考　　：
        //-------------------------------------------------------------
        public System.Data.DataTable Get_M_IndoorByIndrIndex(string ps_Series, string ps_INDR_Index)
        {
            // Same join as Get_M_IndoorByOutdrIndex, filtered by one indoor unit's INDR_Index
            // instead.
            System.Data.DataTable resultTable = null;
            System.Data.DataTable changedTable = null;
            string sqlQ = "";

            try
            {
                sqlQ = @" SELECT D_Indoor.Outdr_Index As Outdr_Index, D_Indoor.CnectOrder As CnectOrder, D_Indoor.INDR_Index As INDR_Index, M_Indoor.* FROM D_Indoor INNER JOIN M_Indoor ON D_Indoor.INDR_Model = M_Indoor.INDR_Model WHERE D_Indoor.Series = {0} And D_Indoor.INDR_Index = {1} ORDER BY D_Indoor.CnectOrder";
                sqlQ = string.Format(sqlQ, StringAdd(ps_Series), ps_INDR_Index);
                // As above, resultTable is the temporary and changedTable the returned copy.
                this.executeSelectQuery(sqlQ, ref resultTable);
                changedTable = resultTable.Copy();
                this.releaseDataTable(ref resultTable);
            }
            catch (Exception ex)
            {
                this.SubMessageOut(1, "Get_M_IndoorByIndrIndex: " + ex.Message.ToString());
            }
            //関数の返却値を指定します
            return changedTable;

        }
        #endregion メソッド:INDR_Indexで室内機テーブル参照

        #region メソッド:室外機のTPipeLengthテーブルから配管長合計と配管ガス面積合計を求める - INDR_Index

        //-------------------------------------------------------------
        //機　能　　：室外機のTPipeLengthテーブルから配管長合計を求める
        //引　数　　：ps_Outdr_Index    :(I) Outdr_Index
        //            ps_Series         :(I) Series
        //            pi_Pipe_Kind      :(I) Pipe_Kind(0: L, G, 1: G-HH, 2: G-30)
        //戻り値　　：double
        //-------------------------------------------------------------
        public double get_totalPipelength_TPipeLength(string ps_Outdr_Index, string ps_Series, int pi_Pipe_Kind)
        {
            // result stays 0 if the query throws, so a zero total can also mean failure.
            System.Data.DataTable changedTable = null;
            string sqlQ = "";
            double result = 0;
            try
            {
                // An empty Outdr_Index sums pipe length over the whole series. Any other value
                // sums only that outdoor unit's rows.
                if (ps_Outdr_Index == "")
                {
                    sqlQ = @"SELECT Sum(Plength) AS ttlPlength FROM T_PipeLength WHERE Series = {0} AND Pipe_Kind = {1}";
                    sqlQ = string.Format(sqlQ, StringAdd(ps_Series), pi_Pipe_Kind);
                }
                else
                {
                    sqlQ = @"SELECT Sum(Plength) AS ttlPlength FROM T_PipeLength WHERE T_PipeLength.Outdr_Index = {0} AND T_PipeLength.Series = {1} AND T_PipeLength.Pipe_Kind = {2}";
                    // Outdr_Index is written into the SQL unchanged, while Series goes through
                    // StringAdd.
                    sqlQ = string.Format(sqlQ, ps_Outdr_Index, StringAdd(ps_Series), pi_Pipe_Kind);
                }

                // An aggregate with no GROUP BY yields a single row, so only Rows[0].ttlPlength is
                // read.
                if (this.executeSelectQuery(sqlQ, ref changedTable) > 0)
                {
                    result = ClsSTC_GLB.STC_GLB.Cnvrt_Double(changedTable.Rows[0]["ttlPlength"].ToString());
                }
                this.releaseDataTable(ref changedTable);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_totalPipelength_TPipeLength: " + ex.Message.ToString());
            }
            return result;
        }
        #endregion メソッド:室外機のTPipeLengthテーブルから配管長合計と配管ガス面積合計を求める - INDR_Index

        #region メソッド:マスター室外機テーブル参照 - 連結失敗パターンテーブル参照 - 室外機型式

        //-------------------------------------------------------------
        //機　能　　：マスター室外機テーブル参照 - 連結失敗パターンテーブル参照 - 室外機型式
        //引　数　　：ps_Series         :(I) 連結シリーズ
        //            ps_OutDR_Model    :(I) 型式
        //            pi_CombinationNo  :(I) 組み合わせNo
        //戻り値　　：テーブル
        //備　考　　：
        //-------------------------------------------------------------
        public System.Data.DataTable get_M_Connectin_NG(string ps_Series, string ps_OutDR_Model, int pi_CombinationNo)
        {
            // Returns the failure-pattern rows for one series, outdoor model and combination
            // number, or null on failure.
            System.Data.DataTable resultTable = null;
            System.Data.DataTable changedTable = null;
            string sqlQ = "";

            try
            {
                sqlQ = @"SELECT * FROM M_Connectin_NG Where Series = {0} And OutDR_Model = {1} And CombinationNo = {2}";
                // Series goes through StringAdd, the outdoor model is inserted as given, and the
                // combination number is formatted as an int.
                sqlQ = string.Format(sqlQ, StringAdd(ps_Series), ps_OutDR_Model, pi_CombinationNo);

                //クエリ実行
                this.executeSelectQuery(sqlQ, ref changedTable);

                //成功した場合は参照の切断を解除
                resultTable = changedTable.Copy();

                //一時テーブルを開放します
                this.releaseDataTable(ref changedTable);
            }
            catch (Exception ex)
            {
                this.SubMessageOut(1, "get_M_Connectin_NG: " + ex.Message.ToString());
            }
            //関数の返却値を指定します
            return resultTable;
        }
        #endregion メソッド:マスター室外機テーブル参照 - 連結失敗パターンテーブル参照 - 室外機型式

    }
}
