/*
 * Builds the item tables behind WinForms combo boxes and answers small lookups from the MDB master
 * tables. Each method composes SQL text with string.Format, runs it through executeSelectQuery and
 * shapes the returned DataTable. The combo builders fill in DisplayMember text, add placeholder
 * rows at the top or bottom, and drop rows that must not be offered, then hand the table to
 * ConbBoxData. The lookup methods return a single flag, code or converted length, or a copy of a
 * digit or option table. Every method catches its own exceptions and reports them through
 * SubMessageOut, so a failure is logged and the method returns whatever it had reached, often
 * null, false, 0 or an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using System.Data;
using NewVRF.Modure;
using NewVRF.CustomTool;
using NewVRF.ClsSTC_GLB;
using static NewVRF.ClsSTC_GLB.STC_GLB;

namespace NewVRF
{
    public partial class MDB_Access
    {
        /// <summary>
        // 機能 : combBoxのItemをデータテーブルから作る
        // 引数 : cmb : 対象コンボ
        //        ps_Para1 : 系列名(M_Language:Msg_NoをJoin
        //        ps_Para2 : 冷媒種類（M_Language:Msg_NoをJoin
        //        ps_Para3 : 条件（デフォルト：接続タイプ・グレード
        // 備考 : なし
        /// </summary>
        public System.Data.DataTable Make_RCCombBox(ComboBox cmb, string[] ps_Para, bool pb_excFlg)
        {
            // dt2 is the candidate list that becomes the combo source, and dt1 holds the RC types
            // that may not be combined with the chosen model and must be removed from dt2.
            DataTable dt1 = null;
            DataTable dt2 = null;
            string query = "";
            DataTable dt_Source = null;

            try
            {
                // The layout of ps_Para depends on the branch. The SN series uses [series,
                // refrigerant, outdoor type, indoor type, model]. Any series with exactly four
                // elements and "dummy" last uses [series, indoor type, line count, "dummy"]. Every
                // other call uses [series, indoor type, model or "0"].
                if (ps_Para[0] == enm_Series.SN.ToString())
                {
                    #region デフォルト [ps_Para → 系列名, 冷媒, 室外タイプ, 室内タイプ]-[4]
                    // The model at index 4 exists only when five or more elements are passed. A
                    // shorter SN array is read like the short layout, with index 1 as indoor type
                    // and index 2 as line count.
                    if (ps_Para.Length > 4)
                    {
                        if (ps_Para[4] == "0")
                        { //== 室内機のみの時

                            #region ＜ 室内のみ ＞

                            // GROUP BY collapses the several matching M_Indr_Select_SN rows into
                            // one row per RC type. The LEFT JOIN keeps types with no language row,
                            // leaving their DisplayMember null, and discontinued types (Discon_Flg
                            // = 1) are filtered out.
                            query = "SELECT M_RCTypeCntrl.RC_Type AS ValueMember, M_Language.Message AS DisplayMember FROM M_Indr_Select_SN INNER JOIN ((M_RCTypeCntrl INNER JOIN M_RCType ON M_RCTypeCntrl.RC_Type = M_RCType.RC_Type) LEFT JOIN M_Language ON M_RCType.Msg_No = M_Language.Msg_No) ON (M_Indr_Select_SN.Series = M_RCTypeCntrl.Series) AND (M_Indr_Select_SN.INDR_Type = M_RCTypeCntrl.INDR_Type) WHERE M_Indr_Select_SN.Series = {0} AND M_Indr_Select_SN.Refg_Kind = {1} AND M_Indr_Select_SN.OutDR_Type = {2} AND M_Indr_Select_SN.INDR_Type = {3} AND ( M_RCType.Discon_Flg <> 1 Or M_RCType.Discon_Flg Is Null) GROUP BY M_RCTypeCntrl.RC_Type, M_Language.Message, M_RCType.DispOrder ORDER BY M_RCType.DispOrder";
                            // Series and refrigerant go through StringAdd, while outdoor and
                            // indoor types are inserted as they stand and so must already be
                            // numeric text.
                            query = string.Format(query, StringAdd(ps_Para[0]), StringAdd(ps_Para[1]), ps_Para[2], ps_Para[3]);

                            // This branch adds no blank row, so pb_excFlg can only remove a
                            // value-0 row if the database returned one.
                            executeSelectQuery(query, ref dt2);
                            #endregion
                        }
                        else
                        {
                            #region ＜ 室内のみ以外 ＞

                            // RC_Type <> 0 keeps the database from returning value 0, which is
                            // reserved for the blank row inserted below. The query also narrows
                            // the candidates to the chosen indoor model at index 4.
                            query = "SELECT M_RCTypeCntrl.RC_Type AS ValueMember, M_Language.Message AS DisplayMember FROM M_Indr_Select_SN INNER JOIN ((M_RCTypeCntrl INNER JOIN M_RCType ON M_RCTypeCntrl.RC_Type = M_RCType.RC_Type) LEFT JOIN M_Language ON M_RCType.Msg_No = M_Language.Msg_No) ON (M_Indr_Select_SN.INDR_Type = M_RCTypeCntrl.INDR_Type) AND (M_Indr_Select_SN.Series = M_RCTypeCntrl.Series) WHERE M_RCTypeCntrl.RC_Type <> 0 AND M_Indr_Select_SN.Series = {0} AND M_Indr_Select_SN.Refg_Kind = {1} AND M_Indr_Select_SN.OutDR_Type = {2} AND M_Indr_Select_SN.INDR_Type = {3} AND M_Indr_Select_SN.INDR_Model = {4} AND ( M_RCType.Discon_Flg <> 1 Or M_RCType.Discon_Flg Is Null) ORDER BY M_RCType.DispOrder";

                            query = string.Format(query, StringAdd(ps_Para[0]), StringAdd(ps_Para[1]), ps_Para[2], ps_Para[3], ps_Para[4]);

                            executeSelectQuery(query, ref dt2);

                            // The blank first row (value 0, empty text) gives the combo an
                            // unselected choice. Because the query excluded 0, ValueMember stays
                            // unique, which the primary key set next requires; a duplicate value
                            // would make setting the key throw into the catch.
                            DataRow addRow = dt2.NewRow();
                            addRow["ValueMember"] = 0;
                            addRow["DisplayMember"] = "";
                            dt2.Rows.InsertAt(addRow, 0);
                            // The primary key is what lets Rows.Find look rows up by RC type in
                            // the removal loop below.
                            dt2.PrimaryKey = new DataColumn[] { dt2.Columns["ValueMember"] };

                            #region ＜ 常設室内機と組合わせ不可なＲＡ方式を表示しないように 削除 ＞

                            // 常設室内機と組合わせ不可な方式を M_RCNoCnctTypeテーブルから取得
                            query = "SELECT RC_Type FROM M_RCNoCnctType WHERE Series = {0} AND INDR_Type = {1} AND INDR_Model = {2}";
                            // Only series, indoor type (index 3) and model (index 4) select the
                            // forbidden combinations, so the refrigerant and outdoor type play no
                            // part here.
                            query = string.Format(query, StringAdd(ps_Para[0]), ps_Para[3], ps_Para[4]);
                            executeSelectQuery(query, ref dt1);
                            // 取得したデータ(M_RCNoCnctType)をM_RCTypeCntrlに含まれるか検索して、含まれる場合、 M_RCTypeCntrlから削除
                            foreach (DataRow dr in dt1.Rows)
                            {
                                // Each forbidden type found in dt2 is removed. Forbidden types
                                // that dt2 does not contain are skipped, and an empty dt1 removes
                                // nothing.
                                DataRow delRow = dt2.Rows.Find(dr["RC_Type"].ToString());
                                if (delRow != null) { dt2.Rows.Remove(delRow); }
                            }

                            #endregion

                            #endregion
                        }

                    }
                    else
                    {
                        // A "0" line count returns every RC type for the series and indoor type.
                        // Text that Cnvrt_int turns into 0 but is not "0" runs neither query, so
                        // dt2 stays null, the later use of dt2 throws into the catch, and the
                        // method returns null.
                        if (ps_Para[2] == "0")
                        {
                            query = " SELECT M_RCTypeCntrl.RC_Type As ValueMember, M_Language.Message As DisplayMember";
                            query += " FROM (M_RCTypeCntrl INNER JOIN M_RCType ON M_RCTypeCntrl.RC_Type = M_RCType.RC_Type) LEFT JOIN M_Language ON M_RCType.Msg_No = M_Language.Msg_No";
                            query += " WHERE M_RCTypeCntrl.Series = {0} And INDR_Type = {1}";
                            query += " ORDER BY M_RCType.DispOrder";

                            query = string.Format(query, StringAdd(ps_Para[0]), ps_Para[1]);

                            executeSelectQuery(query, ref dt2);
                        }
                        else if (Cnvrt_int(0, ps_Para[2]) != 0)
                        {
                            // A non-zero line count keeps only types whose LineNos is null, at
                            // most 1, or equal to it. For example, "3" keeps LineNos null, 0, 1
                            // and 3 and drops 2 and 4.
                            query = " SELECT M_RCTypeCntrl.RC_Type As ValueMember, M_Language.Message As DisplayMember";
                            query += " FROM (M_RCTypeCntrl INNER JOIN M_RCType ON M_RCTypeCntrl.RC_Type = M_RCType.RC_Type) LEFT JOIN M_Language ON M_RCType.Msg_No = M_Language.Msg_No";
                            query += " WHERE M_RCTypeCntrl.Series = {0} And INDR_Type = {1} " +
                                    " AND (M_RCType.LineNos Is Null Or M_RCType.LineNos <= 1 Or M_RCType.LineNos = {2})";
                            query += " ORDER BY M_RCType.DispOrder";

                            query = string.Format(query, StringAdd(ps_Para[0]), ps_Para[1], ps_Para[2]);

                            executeSelectQuery(query, ref dt2);
                        }
                    }
                    #endregion
                }
                else if (ps_Para.Length == 4 && ps_Para[3] == "dummy")
                {
                    // This branch runs the same two queries as the short SN layout, with index 1
                    // as indoor type and index 2 as line count; the "dummy" marker only routes the
                    // call here.
                    if (ps_Para[2] == "0")
                    {
                        query = " SELECT M_RCTypeCntrl.RC_Type As ValueMember, M_Language.Message As DisplayMember";
                        query += " FROM (M_RCTypeCntrl INNER JOIN M_RCType ON M_RCTypeCntrl.RC_Type = M_RCType.RC_Type) LEFT JOIN M_Language ON M_RCType.Msg_No = M_Language.Msg_No";
                        query += " WHERE M_RCTypeCntrl.Series = {0} And INDR_Type = {1}";
                        query += " ORDER BY M_RCType.DispOrder";

                        query = string.Format(query, StringAdd(ps_Para[0]), ps_Para[1]);

                        executeSelectQuery(query, ref dt2);
                    }
                    else if (Cnvrt_int(0, ps_Para[2]) != 0)
                    {
                        query = " SELECT M_RCTypeCntrl.RC_Type As ValueMember, M_Language.Message As DisplayMember";
                        query += " FROM (M_RCTypeCntrl INNER JOIN M_RCType ON M_RCTypeCntrl.RC_Type = M_RCType.RC_Type) LEFT JOIN M_Language ON M_RCType.Msg_No = M_Language.Msg_No";
                        query += " WHERE M_RCTypeCntrl.Series = {0} And INDR_Type = {1} " +
                                " AND (M_RCType.LineNos Is Null Or M_RCType.LineNos <= 1 Or M_RCType.LineNos = {2})";
                        query += " ORDER BY M_RCType.DispOrder";

                        query = string.Format(query, StringAdd(ps_Para[0]), ps_Para[1], ps_Para[2]);

                        executeSelectQuery(query, ref dt2);
                    }
                }
                else
                {
                    #region その他は現行の処理

                    // For other series, "0" at index 2 lists every RC type for the series and
                    // indoor type; any other value is treated as the indoor model.
                    if (ps_Para[2] == "0")
                    {
                        query = " SELECT M_RCTypeCntrl.RC_Type As ValueMember, M_Language.Message As DisplayMember";
                        query += " FROM (M_RCTypeCntrl INNER JOIN M_RCType ON M_RCTypeCntrl.RC_Type = M_RCType.RC_Type) LEFT JOIN M_Language ON M_RCType.Msg_No = M_Language.Msg_No";
                        query += " WHERE M_RCTypeCntrl.Series = {0} And INDR_Type = {1}";
                        query += " ORDER BY M_RCType.DispOrder";

                        query = string.Format(query, StringAdd(ps_Para[0]), ps_Para[1]);

                        executeSelectQuery(query, ref dt2);
                    }
                    else
                    {
                        // Here M_Language is joined with INNER JOIN, so RC types without a
                        // language row are left out, unlike the other queries where they appear
                        // with empty text.
                        query = " SELECT M_RCType.RC_Type As ValueMember, M_Language.Message As DisplayMember";
                        query += " FROM ((M_Indr_Select INNER JOIN M_RCTypeCntrl ON (M_Indr_Select.INDR_Type = M_RCTypeCntrl.INDR_Type) AND (M_Indr_Select.Series = M_RCTypeCntrl.Series)) INNER JOIN M_RCType ON M_RCTypeCntrl.RC_Type = M_RCType.RC_Type) INNER JOIN M_Language ON M_RCType.Msg_No = M_Language.Msg_No";
                        query += " WHERE M_Indr_Select.Series = {0} AND M_Indr_Select.INDR_Type = {1} AND M_Indr_Select.INDR_Model = {2}";
                        query += " ORDER BY M_RCType.DispOrder";

                        query = string.Format(query, StringAdd(ps_Para[0]), ps_Para[1], ps_Para[2]);

                        executeSelectQuery(query, ref dt2);

                        // The same blank value-0 row and primary key are added as in the SN model
                        // branch, so the removal loop below can use Rows.Find.
                        DataRow addRow = dt2.NewRow();
                        addRow["ValueMember"] = 0;
                        addRow["DisplayMember"] = "";
                        dt2.Rows.InsertAt(addRow, 0);
                        dt2.PrimaryKey = new DataColumn[] { dt2.Columns["ValueMember"] };

                        #region ＜ 室内機と組合わせ不可な方式を表示しないように 削除 ＞

                        // 常設室内機と組合わせ不可な方式を M_RCNoCnctTypeテーブルから取得
                        query = "SELECT RC_Type FROM M_RCNoCnctType WHERE Series = {0} AND INDR_Type = {1} AND INDR_Model = {2}";
                        // In this layout the indoor type is at index 1 and the model at index 2,
                        // unlike index 3 and 4 in the SN layout.
                        query = string.Format(query, StringAdd(ps_Para[0]), ps_Para[1], ps_Para[2]);
                        executeSelectQuery(query, ref dt1);
                        // 取得したデータ(M_RCNoCnctType)をM_RCTypeCntrlに含まれるか検索して、含まれる場合、 M_RCTypeCntrlから削除
                        foreach (DataRow dr in dt1.Rows)
                        {
                            // Rows are removed directly from dt2 rather than marked deleted, so
                            // the copy taken afterwards no longer contains them.
                            DataRow delRow = dt2.Rows.Find(dr["RC_Type"].ToString());
                            if (delRow != null) { dt2.Rows.Remove(delRow); }
                        }

                        #endregion
                    }
                    #endregion
                }

                // The key is set again because the "0" and line-count branches never set one.
                // Find(0) then removes the blank row, or any RC type 0, so the combo offers no
                // empty choice; if no such row exists nothing changes.
                if (pb_excFlg)
                {
                    dt2.PrimaryKey = new DataColumn[] { dt2.Columns["ValueMember"] };
                    DataRow delRow = dt2.Rows.Find(0); if (delRow != null) { dt2.Rows.Remove(delRow); }
                }

                // The returned table is a separate copy of dt2, taken before dt2 is handed to
                // ConbBoxData.
                dt_Source = dt2.Copy();

                // 冷媒
                ConbBoxData(cmb, dt2);
            }
            catch (Exception e) { SubMessageOut(1, "Make_RCCombBox: " + e.Message.ToString()); }
            // Null is returned when the failure happens before the copy, for example when a query
            // fails or dt2 was never filled.
            return dt_Source;
        }

        /// <summary>
        // 機能 : 通貨記号の combBoxのItemをデータテーブルから作る
        // 引数 : cmb : 対象コンボ
        // 備考 : なし
        /// </summary>
        public void Make_CurrencyCombBox(ComboBox cmb, bool pb_Add)
        {
            // cmo supplies the currency symbol for each culture identifier in the loop below.
            CommonModule cmo = new CommonModule();

            DataTable dt = null;

            string query = "";
            try
            {
                // "*" brings in every column, including InvalidFlag when the table has one.
                // DisplayMember starts empty and is filled from the LCID, and rows with a negative
                // DispOrder are never listed.
                query = "SELECT LCID As ValueMember, '' As DisplayMember, * FROM M_CultureInfo Where DispOrder >= 0 ORDER BY DispOrder";

                // When no row is read, the combo is left untouched.
                if (executeSelectQuery(query, ref dt) > 0)
                {
                    // The filter is applied only when the column exists, because DataTable.Select
                    // throws on an unknown column name.
                    if (dt.Columns.Contains("InvalidFlag"))
                    {
                        // Select returns an array, so deleting the rows inside this loop does not
                        // disturb the iteration.
                        foreach (DataRow dr in dt.Select("InvalidFlag = 1") ) 
                        {
                            dr.Delete();
                        }
                        // AcceptChanges removes the rows marked deleted, so Rows.Count and the
                        // indexes in the next loop only see the remaining rows.
                        dt.AcceptChanges();
                    }

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // An LCID of -1 gets an empty display text instead of a symbol lookup.
                        int li_LCID = Cnvrt_int(0, dt.Rows[i]["ValueMember"].ToString());
                        string str = "";
                        if (li_LCID != -1)
                        {
                            str = cmo.get_CurrencySymbol(li_LCID);
                        }
                        dt.Rows[i]["DisplayMember"] = str;
                    }

                    // With pb_Add false the -1 row is removed, so the empty choice exists only
                    // when pb_Add is true. The key is set just so Find(-1) can locate it.
                    if (!pb_Add)
                    {
                        dt.PrimaryKey = new DataColumn[] { dt.Columns["ValueMember"] };
                        DataRow delRow = dt.Rows.Find(-1); if (delRow != null) { dt.Rows.Remove(delRow); }
                    }

                    // 通貨記号
                    ConbBoxData(cmb, dt);
                }
            }
            catch (Exception e) { SubMessageOut(1, "Make_RCCombBox: " + e.Message.ToString()); }
        }

        /// <summary>
        // 機能 : Material の combBoxのItemをデータテーブルから作る
        // 引数 : cmb : 対象コンボ
        // 備考 : なし
        /// </summary>
        public DataTable Make_MaterialCombBox(ComboBox cmb, bool pb_add)
        {
            // cmo is created here but is not referenced in this method's shown code.
            CommonModule cmo = new CommonModule();
            DataTable dt_Source = null;

            string query = "";
            try
            {
                // Only materials with Est_Enable > 0 are read. Item and Type come from two
                // separate joins of M_Language, one for ItemMsg_No and one for Msg_No, and the
                // rows are ordered by Material_Kind.
                query = "SELECT M_MaterialList.Material_Kind As ValueMember, '' As DisplayMember, Est_Enable, M_Language.Message As Item, M_Language_1.Message As Type FROM (M_MaterialList LEFT JOIN M_Language ON M_MaterialList.ItemMsg_No = M_Language.Msg_No) LEFT JOIN M_Language AS M_Language_1 ON M_MaterialList.Msg_No = M_Language_1.Msg_No Where Est_Enable > 0 Order By M_MaterialList.Material_Kind";

                if (executeSelectQuery(query, ref dt_Source) > 0)
                {
                    for (int i = 0; i < dt_Source.Rows.Count; i++)
                    {
                        int li_matKnd = Cnvrt_int(0, dt_Source.Rows[i]["ValueMember"].ToString());
                        // Kinds 6 through 8 show both texts. For example, Item "A" with Type "B"
                        // becomes "A (B)".
                        if (6 <= li_matKnd && li_matKnd <= 8)
                        {
                            dt_Source.Rows[i]["DisplayMember"] = dt_Source.Rows[i]["Item"].ToString() + " (" + dt_Source.Rows[i]["Type"].ToString() + ")";
                        }
                        else
                        {
                            // Every other kind shows only the item text, and a null Item leaves
                            // DisplayMember null.
                            dt_Source.Rows[i]["DisplayMember"] = dt_Source.Rows[i]["Item"];
                        }
                    }

                    // With pb_add, value 0 is placed first and value 100 appended last, each
                    // labelled with a text from mgo_Dba.Get_Language using the fixed message
                    // numbers 720 and 433.
                    if (pb_add)
                    {
                        DataRow dr = dt_Source.NewRow();

                        dr["ValueMember"] = 0;
                        dr["DisplayMember"] = mgo_Dba.Get_Language(720);
                        dt_Source.Rows.InsertAt(dr, 0);

                        dr = dt_Source.NewRow();

                        dr["ValueMember"] = 100;
                        dr["DisplayMember"] = mgo_Dba.Get_Language(433);
                        dt_Source.Rows.Add(dr);
                    }

                    // 材質
                    ConbBoxData(cmb, dt_Source);

                }
            }
            catch (Exception e) { SubMessageOut(1, "Make_MaterialCombBox: " + e.Message.ToString()); }
            // This is the same table that was handed to ConbBoxData, not a copy as in
            // Make_RCCombBox. It is null if the query failed and unchanged if it read no rows.
            return dt_Source;
        }

        /// <summary>
        // 機能 : Material の combBoxのItemをデータテーブルから作る
        // 引数 : cmb : 対象コンボ
        // 備考 : なし
        /// </summary>
        public void Make_MaterialCombBox(ComboBox cmb, string[] ps_Para)
        {
            CommonModule cmo = new CommonModule();
            DataTable dt_Source = null;

            string query = "";
            try
            {
                // The kinds are joined with commas and inserted unquoted into IN ( ), so each
                // element must be numeric text. For example, {"1","3","7"} becomes "1,3,7".
                String listStr = "";
                for (int i = 0; i < ps_Para.Length; i++)
                {
                    if (i == 0) { listStr = ps_Para[0]; }
                    else { listStr = listStr + "," + ps_Para[i]; }
                }
                query = "SELECT M_MaterialList.Material_Kind As ValueMember, '' As DisplayMember, M_Language.Message As Item, M_Language_1.Message As Type FROM (M_MaterialList LEFT JOIN M_Language ON M_MaterialList.ItemMsg_No = M_Language.Msg_No) LEFT JOIN M_Language AS M_Language_1 ON M_MaterialList.Msg_No = M_Language_1.Msg_No Where Material_Kind In ( {0} ) Order By M_MaterialList.Material_Kind";

                query = string.Format(query, listStr );

                if (executeSelectQuery(query, ref dt_Source) > 0)
                {
                    for (int i = 0; i < dt_Source.Rows.Count; i++)
                    {
                        int li_matKnd = Cnvrt_int(0, dt_Source.Rows[i]["ValueMember"].ToString());
                        // The same display rule applies as in the other overload: kinds 6 to 8 get
                        // "Item (Type)" and the rest get the item text alone.
                        if (6 <= li_matKnd && li_matKnd <= 8)
                        {
                            dt_Source.Rows[i]["DisplayMember"] = dt_Source.Rows[i]["Item"].ToString() + " (" + dt_Source.Rows[i]["Type"].ToString() + ")";
                        }
                        else
                        {
                            dt_Source.Rows[i]["DisplayMember"] = dt_Source.Rows[i]["Item"];
                        }
                    }

                    // This overload always adds the value-0 row first and never adds a value-100
                    // row.
                    DataRow dr = dt_Source.NewRow();

                    dr["ValueMember"] = 0;
                    dr["DisplayMember"] = mgo_Dba.Get_Language(720);
                    dt_Source.Rows.InsertAt(dr, 0);


                    // 材質
                    ConbBoxData(cmb, dt_Source);


                }
            }
            catch (Exception e) { SubMessageOut(1, "Make_MaterialCombBox: " + e.Message.ToString()); }
        }

        /// <summary>
        // 機能 : 室外機系列名+型式 の combBoxのItemをデータテーブルから作る
        // 引数 : cmb : 対象コンボ
        // 備考 : なし
        /// </summary>
        public DataTable Make_OutrRefgCombBox(ComboBox cmb)
        {
            DataAccess_Class dac = new DataAccess_Class();
            CommonModule cmo = new CommonModule();

            DataTable dt_Source = null;
            DataTable dt = null;
            string query = "";
            try
            {
                // Every D_Outdoor row is read. MDB_Kind, ValueMember and DisplayMember are
                // placeholder columns, filled in per row below.
                query = "SELECT Series, Outdr_Index, Outdr_UName, DispOrder, 0 As MDB_Kind, '' As ValueMember, '' As DisplayMember FROM D_Outdoor";

                if (executeSelectQuery(query, ref dt_Source) > 0)
                {
                    for (int i = 0; i < dt_Source.Rows.Count; i++)
                    {
                        // The display text is the series, two spaces, then the unit name.
                        dt_Source.Rows[i]["DisplayMember"] = dt_Source.Rows[i]["Series"].ToString() + "  " + dt_Source.Rows[i]["Outdr_UName"].ToString();
                        // The key is the series padded to five characters with spaces, followed by
                        // the index padded to five digits with zeros. For example, series "SN"
                        // with index 7 gives "SN   00007"; a series longer than five characters is
                        // not cut.
                        dt_Source.Rows[i]["ValueMember"] = dt_Source.Rows[i]["Series"].ToString().PadRight(5, ' ') + dt_Source.Rows[i]["Outdr_Index"].ToString().PadLeft(5, '0');
                        // MDB_Kind is filled first because it is the leading sort key below.
                        dt_Source.Rows[i]["MDB_Kind"] = Utils.Get_MDBKindOfSeries(dt_Source.Rows[i]["Series"].ToString());
                    }

                    // Clone copies only the schema, so rows imported in sorted order give the
                    // combo the MDB_Kind, Series, DispOrder order.
                    dt = dt_Source.Clone();
                    string ls_Filter = null;
                    string ls_Sort = "MDB_Kind, Series, DispOrder";

                    // A null filter selects every row, so only the sort is applied.
                    foreach (DataRow dr in dt_Source.Select(ls_Filter, ls_Sort))
                    {
                        // Enum.Parse throws for series text that is not an enm_Series member. That
                        // ends the loop before ConbBoxData runs, and dt is returned holding only
                        // the rows imported so far.
                        enm_Series enmSeries = (enm_Series)Enum.Parse(typeof(enm_Series), dr["Series"].ToString());
                        int li_MdbKind = (int)enmSeries;      // シリーズのenum値  
                        // eachButtonEnable is asked about the enum value plus one, and only series
                        // for which it returns true are kept.
                        if (dac.eachButtonEnable(li_MdbKind + 1))
                        {
                            dt.ImportRow(dr);
                        }
                    }

                    // 室外
                    ConbBoxData(cmb, dt);
                }
            }
            catch (Exception e) { SubMessageOut(1, "Make_MaterialCombBox: " + e.Message.ToString()); }
            // dt is null when the query read no rows or failed before the clone.
            return dt;
        }



        /// <summary>
        // 機能 : OAU吹出空気 の combBoxのItemをデータテーブルから作る
        // 引数 : cmb : 対象コンボ
        // 引数 : ps_Para[0] : 吹出空気区分 ValueMember
        // 引数 : ps_Para[1] : 温度単位 DisplayMember
        // 備考 : なし
        /// </summary>
        public void Make_OAUInsTmpCombBox(ComboBox cmb, string[] ps_Para, params int[] pi_param)
        {
            DataTable dt = null;

            string query = "", dispStr = "";
            string dbt = "DBT_", wbt = "WBT_";
            int li_InsTmp = 0;
            try
            {
                // A unit flag of 1 selects the _F columns and any other value the _C columns. For
                // example, "1" makes dbt "DBT_F".
                if (Cnvrt_int(0, ps_Para[1]) == 1)
                {
                    dbt = dbt + enm_Temperature.F.ToString();
                    wbt = wbt + enm_Temperature.F.ToString();
                }
                else
                {
                    dbt = dbt + enm_Temperature.C.ToString();
                    wbt = wbt + enm_Temperature.C.ToString();
                }

                // All four temperature columns are selected so that either unit's column can be
                // read by name through dbt.
                query = "SELECT Idx As ValueMember, '' As DisplayMember, DBT_C, WBT_C, DBT_F, WBT_F, Default FROM M_OAU_InsEntpy WHERE HC_Kind = {0} ORDER BY DispOrder";
                query = string.Format(query, StringAdd(ps_Para[0]));

                if (executeSelectQuery(query, ref dt) > 0)
                {
                    string str = "";
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {   // デフォルトのインデックスを取得
                        // The row whose Default is above 0 supplies the value selected after
                        // binding. If several rows are marked, the last one wins, and 0 means
                        // nothing is preselected.
                        if (Cnvrt_int(0, dt.Rows[i]["Default"].ToString()) > 0)
                        {
                            li_InsTmp = Cnvrt_int(0, dt.Rows[i]["ValueMember"].ToString());
                        }

                        // The unit text comes from Utils._Unit_temp indexed by the same unit flag.
                        // For example, DBT_F 95 with flag 1 gives "95 (" + _Unit_temp[1] + ")".
                        str = dt.Rows[i][dbt].ToString() + " (" + Utils._Unit_temp[Cnvrt_int(0, ps_Para[1])] + ")";
                        dt.Rows[i]["DisplayMember"] = str;
                    }
                    // Passing 1 as the first pi_param adds a -1 row at the top. With no extra
                    // arguments the length check prevents reading pi_param[0].
                    if (pi_param.Length != 0 && pi_param[0] == 1)
                    {
                        DataRow dr = dt.NewRow();
                        dr["ValueMember"] = -1;
                        dr["DisplayMember"] = Get_Language(270);  // No Select
                        dt.Rows.InsertAt(dr, 0);
                    }
                    // 吹出空気
                    ConbBoxData(cmb, dt);
                    // The selection is set after ConbBoxData so the value can be matched against
                    // the bound items. An index of 0 or below leaves the combo's default
                    // selection.
                    if (li_InsTmp > 0) { cmb.SelectedValue = li_InsTmp; }
                }
            }
            catch (Exception e) { SubMessageOut(1, "Make_OAUInsTmpCombBox: " + e.Message.ToString()); }
        }

        /// <summary>
        // 機能 : OAU風量、風圧 の combBoxのItemをデータテーブルから作る
        // 引数 : cmb : 対象コンボ
        // 引数 : ps_Series : 系列
        // 引数 : pi_param : 先頭に未選択行を入れる場合は１
        // 備考 : なし
        /// </summary>
        public void Make_OAUFlwPressCombBox(ComboBox cmb, string ps_Series, params int[] pi_param)
        {
            UnitConversion ucc = new UnitConversion();
            DataTable dt = null;

            string query = "";
            UnitLabel ulb = new UnitLabel();
            try
            {
                // Only indoor models of one fixed indoor type, 30000, are listed, in Select_Order.
                query = "SELECT M_Indoor.INDR_Model As ValueMember, '' As DisplayMember, M_Indoor.FanAirFlow_L, M_Indoor.Sp FROM M_Indr_Select INNER JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model WHERE M_Indr_Select.Series = {0} AND M_Indr_Select.INDR_Type = {1} ORDER BY M_Indr_Select.Select_Order";
                query = string.Format(query, StringAdd(ps_Series), 30000);

                if (executeSelectQuery(query, ref dt) > 0)
                {
                    string str = "";
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // FanAirFlow_L is converted through ucc.CnvertActFlow into the text that
                        // starts each entry.
                        double ld_temp = Cnvrt_Double(dt.Rows[i]["FanAirFlow_L"].ToString());
                        str = ucc.CnvertActFlow(ld_temp);

                        // ulb is reused for both labels. Preference, messageSubIndex and reflesh
                        // are all assigned before each Text read, so the airflow label and the
                        // pressure label are taken separately.
                        ulb.Preference = enm_Preference.enm_Airflow;
                        ulb.reflesh = 1;
                        ulb.messageSubIndex = 0;
                        str += ulb.Text;
                        str = str + " " + dt.Rows[i]["Sp"].ToString();

                        ulb.Preference = enm_Preference.enm_Press;
                        ulb.messageSubIndex = 0;
                        ulb.reflesh = 1;
                        str += ulb.Text;

                        // The resulting text is the flow, its unit label, a space, Sp and the
                        // pressure unit label.
                        dt.Rows[i]["DisplayMember"] = str;

                    }

                    // As in the inlet-temperature combo, 1 as the first pi_param adds a -1 row at
                    // the top.
                    if (pi_param.Length != 0 && pi_param[0] == 1)
                    {
                        DataRow dr = dt.NewRow();
                        dr["ValueMember"] = -1;
                        dr["DisplayMember"] = Get_Language(270);  // No Select
                        dt.Rows.InsertAt(dr, 0);
                    }
                    // 風量、風圧
                    ConbBoxData(cmb, dt);
                }
            }
            catch (Exception e) { SubMessageOut(1, "Make_OAUFlwPressCombBox: " + e.Message.ToString()); }
        }

        /// <summary>
        // 機能 : DXKit の combBoxのItemをデータテーブルから作る
        // 引数 : cmb : 対象コンボ
        // 備考 : なし
        /// </summary>
        public void Make_DXKitCombBox(ComboBox cmb, int pi_INDR_Type)
        {
            UnitConversion ucc = new UnitConversion();
            DataTable dt = null;
            string query = "";
            UnitLabel ulb = new UnitLabel();
            try
            {
                // Kits are listed for the given indoor type in model-name order, with IndexID as
                // the value.
                query = "SELECT IndexID As ValueMember, DXK_ModelName As DisplayMember FROM M_DXK_CnctUnt WHERE INDR_Type = {0} ORDER BY DXK_ModelName";
                query = string.Format(query, pi_INDR_Type);

                // The result is not checked, so an empty result still receives the value-0 row
                // below.
                executeSelectQuery(query, ref dt);

                // DX Kit
                DataRow dr = dt.NewRow();
                // Value 0 marks the no-kit choice and is placed first.
                dr["ValueMember"] = 0;
                dr["DisplayMember"] = mgo_Dba.Get_Language(549);  // No Select
                dt.Rows.InsertAt(dr, 0);

                ConbBoxData(cmb, dt);
            }
            catch (Exception e) { SubMessageOut(1, "Make_DXKitCombBox: " + e.Message.ToString()); }
        }

        /// <summary>
        // 機能 : 風量が必要かどうか返す true : 必要／false : 不要
        // 引数 : pi_INDR_Type : 冷媒種類
        // 引数 : ps_Series : 系列
        // 備考 : なし
        /// </summary>
        public bool Is_dispAirFlow(int pi_INDR_Type, string ps_Series)
        {
            DataTable dt = null;

            string query = "";
            bool ret = false;
            try
            {
                // FlowFlag is looked up for the indoor type and series pair.
                query = "SELECT FlowFlag FROM M_IndrType WHERE INDR_Type = {0} And Series = {1}";
                query = string.Format(query, pi_INDR_Type, StringAdd(ps_Series));

                if (executeSelectQuery(query, ref dt) > 0)
                {
                    // Only the first row is read. Any non-zero flag, for example 2, gives true,
                    // while 0 or no row gives false.
                    ret = Cnvrt_int(0, dt.Rows[0][0].ToString()) == 0 ? false : true;
                }
                // The temporary table is released once the flag has been read.
                releaseDataTable(ref dt);
            }
            catch (Exception e) { SubMessageOut(1, "Is_dispAirFlow: " + e.Message.ToString()); }
            return ret;
        }

        /// <summary>
        // 機能 : 風量形態[0:不要 1:同一形態 2:入替可能 3: 風量指定]を返す true : 必要／false : 不要
        // 引数 : pi_INDR_Type : 冷媒種類
        // 引数 : ps_Series : 系列
        // 備考 : なし
        // 作成 : 2021.04.28
        /// </summary>
        public int Get_AirFlowFlag(int pi_INDR_Type, string ps_Series)
        {
            DataTable dt = null;

            string query = "";
            int li_FlowFlag = 0;
            try
            {
                query = "SELECT FlowFlag FROM M_IndrType WHERE INDR_Type = {0} And Series = {1}";
                query = string.Format(query, pi_INDR_Type, StringAdd(ps_Series));

                if (executeSelectQuery(query, ref dt) > 0)
                {
                    // The raw flag is returned, and 0 is returned when no row matches.
                    li_FlowFlag = Cnvrt_int(0, dt.Rows[0][0].ToString());
                }
                releaseDataTable(ref dt);
            }
            catch (Exception e) { SubMessageOut(1, "Get_AirFlowFlag: " + e.Message.ToString()); }
            return li_FlowFlag;
        }


        /// <summary>
        // 機能 : 室内機制御用タイプ判定
        // 引数 : ps_Series : 系列
        // 引数 : ps_INDR_Model : 室内機型式
        // 備考 : なし
        /// </summary>
        public bool Is_AirFlowModel(string ps_Series, string ps_INDR_Model)
        {
            DataTable dt = null;

            string query = "";
            bool ret = false;
            try
            {
                // The indoor type is found from series and model through M_Indr_Select, then its
                // FlowFlag is read from M_IndrType.
                query = "SELECT M_IndrType.FlowFlag FROM M_IndrType INNER JOIN M_Indr_Select ON (M_IndrType.Series = M_Indr_Select.Series) AND (M_IndrType.INDR_Type = M_Indr_Select.INDR_Type) WHERE M_Indr_Select.Series = {0} AND M_Indr_Select.INDR_Model = {1}";
                query = string.Format(query, StringAdd(ps_Series), ps_INDR_Model);

                if (executeSelectQuery(query, ref dt) > 0)
                {
                    // The flag is compared as text, so only exactly "0" gives false; a null flag
                    // reads as "" and gives true.
                    ret = dt.Rows[0]["FlowFlag"].ToString() == "0" ? false : true;
                }
                releaseDataTable(ref dt);
            }
            catch (Exception e) { SubMessageOut(1, "Is_AirFlowModel: " + e.Message.ToString()); }
            return ret;
        }

        /// <summary>
        // 機能 : MD_Digitテーブルからデータ取得
        // 備考 : なし
        /// </summary>
        public System.Data.DataTable Get_DigitTable()
        {
            DataTable dt = null, dt_source = null;

            string query = "";

            try
            {
                // Every M_Digit row is read, with no filter.
                query = " SELECT PrefKind,  Unit_CD, xLength, DecimalDigit From M_Digit";

                executeSelectQuery(query, ref dt);
                // The copy is taken before releaseDataTable, so the returned table stays usable
                // after the working table is released.
                dt_source = dt.Copy();

                releaseDataTable(ref dt);

            }
            catch (Exception e) { SubMessageOut(1, "Get_DigitTable: " + e.Message.ToString()); }
            return dt_source;
        }

        /// <summary>
        // 機能 : MD_Digitテーブルからデータ取得
        // 引数 : pm_prf, pi_Unit_CD : PrefKind = pm_prf and Unit_CD = pi_Unit_CD
        // 備考 : なし
        /// </summary>
        public System.Data.DataRow Get_DigitTable(enm_Preference pm_prf, int pi_Unit_CD)
        {
            DataTable dt = null, dt_source = null;

            string query = "";
            DataRow dr = null;
            // The enum's integer value is what is stored in PrefKind.
            int li_Prefkind = (int)pm_prf;
            try
            {
                query = "SELECT xLength, DecimalDigit FROM M_Digit WHERE PrefKind = {0} And Unit_CD = {1}";
                query = string.Format(query, li_Prefkind, pi_Unit_CD);

                if (executeSelectQuery(query, ref dt) > 0)
                {
                    dt_source = dt.Copy();

                    // The returned row belongs to the copy but is never added to it, so it is a
                    // detached row holding the first match's xLength and DecimalDigit. It is null
                    // when nothing matches.
                    dr = dt_source.NewRow();
                    dr.ItemArray = dt_source.Rows[0].ItemArray;
                }
                releaseDataTable(ref dt);

            }
            catch (Exception e) { SubMessageOut(1, "Get_DigitTable: " + e.Message.ToString()); }
            return dr;
        }

        /// <summary>
        // 機能 : MD_Digit_MaxMinテーブルからデータ取得
        // 引数 : pi_DispNo : 欄外計算の達成度用表示
        // 引数 : pi_GroupNO : 単位変換の段数
        // 備考 : なし
        /// </summary>
        public System.Data.DataTable Get_DigitTable(int pi_DispNo, int pi_GroupNO)
        {
            DataTable dt = null, dt_source = null;

            string query = "";
            try
            {
                // Every xIndex and unit row is returned for the given display and group.
                query = " SELECT xIndex, Unit_CD, SubUnit_CD, MaxValue, MinValue From M_Digit_MaxMin Where DispNo = {0} And GroupNO = {1}";

                query = string.Format(query, pi_DispNo, pi_GroupNO);

                executeSelectQuery(query, ref dt);
                dt_source = dt.Copy();

                releaseDataTable(ref dt);

            }
            catch (Exception e) { SubMessageOut(1, "Get_DigitTable: " + e.Message.ToString()); }
            return dt_source;
        }

        /// <summary>
        // 機能 : MD_Digit_MaxMinテーブルからデータ取得
        // 引数 : pi_DispNo : 欄外計算の達成度用表示
        // 引数 : pi_GroupNO : 単位変換の段数
        // 引数 : pi_xIndex : 1:Min／2:Max
        // 引数 : pi_Unit_CD : 現在値（変換後の単位）
        // 引数 : pi_SubUnit_CD : 現在値（変換前の単位）
        // 備考 : なし
        /// </summary>
        public System.Data.DataTable Get_DigitTable(int pi_DispNo, int pi_GroupNO, int pi_xIndex, int pi_Unit_CD, int pi_SubUnit_CD = 0)
        {
            DataTable dt = null, dt_source = null;

            string query = "";
            try
            {
                // SubUnit_CD defaults to 0, so callers that omit it match only rows stored with
                // SubUnit_CD 0.
                query = " SELECT xIndex, Unit_CD, SubUnit_CD, MaxValue, MinValue From M_Digit_MaxMin Where DispNo = {0} And GroupNO = {1} And xIndex = {2} And Unit_CD = {3} And SubUnit_CD = {4}";

                // The five values are passed as an object array, which string.Format accepts as
                // its params argument.
                query = string.Format(query, new object[] { pi_DispNo, pi_GroupNO, pi_xIndex, pi_Unit_CD, pi_SubUnit_CD });

                executeSelectQuery(query, ref dt);
                dt_source = dt.Copy();

                releaseDataTable(ref dt);

            }
            catch (Exception e) { SubMessageOut(1, "Get_DigitTable: " + e.Message.ToString()); }
            return dt_source;
        }

        /// <summary>
        // 機能 : M_FtCnvrtMテーブルからm換算値を取得
        // 引数 : ps_strFt : ユーザー入力した長さ[ft]
        // 備考 : なし
        /// </summary>
        public double Convert_Length_Ft2m(string ps_strFt)
        {
            DataTable dt = null;

            string query = "";
            double ld_m = 0.0;
            try
            {
                // The feet text goes through StringAdd and must equal a stored Unit_Ft value
                // exactly.
                query = " SELECT Unit_m  From M_FtCnvrtM  WHERE Unit_Ft = {0}";

                query = string.Format(query, StringAdd(ps_strFt));

                if (executeSelectQuery(query, ref dt) > 0)
                {
                    // Only the first match is used, and 0.0 is returned when nothing matches.
                    ld_m = Cnvrt_Double(dt.Rows[0]["Unit_m"].ToString());
                }
                releaseDataTable(ref dt);

            }
            catch (Exception e) { SubMessageOut(1, "Convert_Length_Ft2m: " + e.Message.ToString()); }
            return ld_m;
        }

        /// <summary>
        // 機能 : M_FtCnvrtMテーブルからft換算値を取得
        // 引数 : pd_M1 : m平均値＆切り捨て対象
        // 引数 : pd_M2 : m平均値＆切り上げ対象
        // 備考 : なし
        /// </summary>
        public string Convert_Length_m2Ft(double pd_M1, double pd_M2)
        {
            DataTable dt = null;
            string query = "";
            string ret = "";
            try
            {
                // Both bounds are rounded to four decimals and passed through
                // ConvertDecimalSeparator before being written into the SQL text.
                string ls_1 = Utils.ConvertDecimalSeparator(Utils.RoundNumber(pd_M1, 4));
                string ls_2 = Utils.ConvertDecimalSeparator(Utils.RoundNumber(pd_M2, 4));

                // BETWEEN includes both bounds, and the first returned row's feet value is used.
                query = " SELECT Unit_Ft  From M_FtCnvrtM  WHERE Unit_m Between {0} And {1}";

                query = string.Format(query, ls_1, ls_2);
                 
                if (executeSelectQuery(query, ref dt) > 0)
                {
                    ret = dt.Rows[0]["Unit_Ft"].ToString();
                }
                else
                {
                    // When nothing lies within the bounds, the first row with Unit_m above the
                    // upper bound is used instead. For example, bounds 1.2 and 1.25 with no stored
                    // value between them take the first value above 1.25. An empty string is
                    // returned when neither query finds a row.
                    query = " SELECT Unit_Ft  From M_FtCnvrtM  WHERE Unit_m > {0} Order By Unit_m";
                   query = string.Format(query, ls_2);
                   if (executeSelectQuery(query, ref dt) > 0)
                   {
                       ret = dt.Rows[0]["Unit_Ft"].ToString();
                   }
                }
                releaseDataTable(ref dt);

            }
            catch (Exception e) { SubMessageOut(1, "Convert_Length_m2Ft: " + e.Message.ToString()); }
            return ret;
        }

        /// <summary>
        // 機能 : M_OptionKindテーブルからOption_Kind, Messageを取得
        // 引数 : ps_Series : 機種
        // 備考 : なし
        /// </summary>
        public System.Data.DataTable Get_OptionDataTable(string ps_Series)
        {
            DataTable dt = null, dt_source = null;

            string query = "";
            try
            {

                // Options are limited to those grouped for the series in Q_OptionKindGr. Options
                // with DispOrder 0 or below are hidden, and the LEFT JOIN keeps options without a
                // message text.
                query = " SELECT M_OptionKind.Optn_Kind, M_Language.Message FROM (M_OptionKind LEFT JOIN M_Language ON M_OptionKind.Msg_No = M_Language.Msg_No) INNER JOIN Q_OptionKindGr ON M_OptionKind.Optn_Kind = Q_OptionKindGr.Optn_Kind WHERE Q_OptionKindGr.Series = {0} And M_OptionKind.DispOrder > 0 ORDER BY M_OptionKind.DispOrder";

                query = string.Format(query, StringAdd(ps_Series));

                executeSelectQuery(query, ref dt);
                // The copy is taken before the working table is released, so the returned table
                // stays usable.
                dt_source = dt.Copy();

                releaseDataTable(ref dt);

            }
            catch (Exception e) { SubMessageOut(1, "Get_OptionDataTable: " + e.Message.ToString()); }
            return dt_source;
        }
    }
}
