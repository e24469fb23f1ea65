/*
 * Fills WinForms ComboBoxes from the Access database. Each method builds a SELECT for the
 * requested list and runs it with executeSelectQuery, then hands the resulting DataTable to
 * ConbBoxData for binding. Every query whose rows get bound names its key column ValueMember and
 * its text column DisplayMember, so row insertions, Rows.Find lookups and the binding all use the
 * same two names. Several methods change rows before binding: they add a leading prompt row, drop
 * remote controllers listed as not connectable, fill in currency symbols, or compose material and
 * outdoor-unit labels. The Brand value in Utils._dtPrefernce picks the _F or _G name column for
 * model lists. Each method catches its own exceptions and reports them through SubMessageOut.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Inst_Output.Modure;

namespace Inst_Output
{
    /// <summary>
    /// MDB　接続用クラス　（.Access）　Methods定義クラス
    /// </summary>
    public partial class MDB_Access
    {
        #region <  Make_CombBox  >

        /// <summary>
        /// コンボボックス作り
        /// </summary>
        /// <param name="cmb">コンボボックスコントロール</param>
        /// <param name="pi_Kind">使用個所の区分</param>
        /// <param name="ps_Para">SQLの条件用配列</param>
        /// <param name="pi_param">任意パラメータ（空 or 1～4）</param>
        public DataTable Make_CombBox(ComboBox cmb, Int32 pi_Kind, string[] ps_Para, params Int32[] pi_param)
        {
            // ls_Qry stays empty when pi_Kind matches no case, and the empty-string check after
            // the switch then skips the query and the binding.
            string ls_Qry = "";
            // dt is only assigned inside executeSelectQuery. If pi_Kind is unknown, or an
            // exception fires before the query runs, the method returns null.
            DataTable dt = null;
            try
            {
                // 表示するドロップダウン最大高さ
                cmb.DropDownHeight = 200;
                // Each case builds one SELECT and fills its {n} placeholders from ps_Para by
                // position. Cases 8, 10, 11, 12, 16, 17, 19 and 21 have no placeholders and never
                // read ps_Para.
                switch( pi_Kind )
                {
                    case 1: // 室内機形式(New)
                        // Lists indoor unit types for one series. It keeps only rows whose
                        // Discon_Flg is 0 or null and whose INDR_Type is below 30000, ordered by
                        // DispOrder. Because M_Language is joined with LEFT JOIN, a type with no
                        // message row still appears, with a null DisplayMember.
                        ls_Qry = " SELECT M_IndrType.INDR_Type AS ValueMember, M_Language.Message AS DisplayMember " +
                                 "FROM (Q_IndrTypeGr INNER JOIN M_IndrType ON (Q_IndrTypeGr.Series = M_IndrType.Series) " +
                                 "AND (Q_IndrTypeGr.INDR_Type = M_IndrType.INDR_Type)) " +
                                 "LEFT JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No " +
                                 "WHERE Q_IndrTypeGr.Series = {0} AND (M_IndrType.Discon_Flg = 0 or M_IndrType.Discon_Flg Is Null) "+
                                 "And Q_IndrTypeGr.INDR_Type < 30000 " +
                                 "ORDER BY M_IndrType.DispOrder";

                        // Only the series value goes through StringAdd. Every other ps_Para
                        // element in this switch that is not wrapped this way is placed into the
                        // SQL text exactly as given.
                        ls_Qry = string.Format(ls_Qry, StringAdd(ps_Para[0]));
                        break;
                    case 2: // 室内機機種(New)
                        // Brand "0" selects the INDR_Name_F column and any other value selects
                        // INDR_Name_G. Rows[0] needs the preference table to hold at least one
                        // row; if it holds none, the exception is caught below and null is
                        // returned.
                        if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "0")
                        {
                            // Models whose chosen name column is empty or null are filtered out,
                            // as are discontinued models. The list follows
                            // M_Indr_Select.Select_Order rather than the model code.
                            ls_Qry = "SELECT M_Indr_Select.INDR_Model As ValueMember, M_Indoor.INDR_Name_F As DisplayMember " +
                                     "FROM M_Indr_Select INNER JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model " +
                                     "WHERE M_Indr_Select.Series = {0} AND M_Indr_Select.INDR_Type = {1} " +
                                     "AND (M_Indoor.INDR_Name_F <> '' And M_Indoor.INDR_Name_F Is Not Null) " +
                                     "AND (M_Indoor.Discon_Flg = 0 or M_Indoor.Discon_Flg Is Null) " +
                                     "ORDER BY Select_Order";
                        }
                        else
                        {
                            ls_Qry = "SELECT M_Indr_Select.INDR_Model As ValueMember, M_Indoor.INDR_Name_G As DisplayMember " +
                                     "FROM M_Indr_Select INNER JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model " +
                                     "WHERE M_Indr_Select.Series = {0} AND M_Indr_Select.INDR_Type = {1} " +
                                     "AND (M_Indoor.INDR_Name_G <> '' And M_Indoor.INDR_Name_G Is Not Null) " +
                                     "AND (M_Indoor.Discon_Flg = 0 or M_Indoor.Discon_Flg Is Null) " +
                                     "ORDER BY Select_Order";
                        }

                        // ps_Para[0] is the series and goes through StringAdd. ps_Para[1] is the
                        // indoor type and is inserted unchanged, so it has to already be a valid
                        // SQL value such as a number.
                        ls_Qry = string.Format(ls_Qry, StringAdd(ps_Para[0]), ps_Para[1]);
                        break;
                    case 3: // リモコン種類
                        // Lists remote controller types allowed for a series and indoor type
                        // (ps_Para[1], inserted unchanged). This query has no discontinued filter.
                        // Make_RCCombBox covers the model-specific variant.
                        ls_Qry = " SELECT M_RCTypeCntrl.RC_Type As ValueMember, M_Language.Message As DisplayMember " +
                                 "FROM (M_RCTypeCntrl INNER JOIN M_RCType ON M_RCTypeCntrl.RC_Type = M_RCType.RC_Type) "+
                                 "LEFT JOIN M_Language ON M_RCType.Msg_No = M_Language.Msg_No " +
                                 "WHERE M_RCTypeCntrl.Series = {0} And INDR_Type = {1} " +
                                 "ORDER BY M_RCType.DispOrder";
                        ls_Qry = string.Format(ls_Qry, StringAdd(ps_Para[0]), ps_Para[1]);
                        break;
                    case 4: // 室外機形式
                        // Lists outdoor unit types for a series, hiding discontinued types
                        // (Discon_Flg 0 or null) and ordering by DispOrder. Case 23 runs the same
                        // join without the discontinued filter.
                        ls_Qry = " SELECT M_OutdrType.OutDR_Type As ValueMember, M_Language.Message As DisplayMember " +
                                 "FROM (M_OutdrType INNER JOIN Q_OutdrTypeGr ON M_OutdrType.OutDR_Type = Q_OutdrTypeGr.OutDR_Type) "+
                                 "LEFT JOIN M_Language ON M_OutdrType.Msg_No = M_Language.Msg_No " +
                                 "WHERE Q_OutdrTypeGr.Series = {0} AND (M_OutdrType.Discon_Flg = 0 or M_OutdrType.Discon_Flg Is Null) " +
                                 "ORDER BY M_OutdrType.DispOrder";

                        ls_Qry = string.Format(ls_Qry, StringAdd(ps_Para[0]));
                        break;
                    // This mirrors case 2 for outdoor models, with the same Brand switch between
                    // the _F and _G name columns. Unlike case 2, it does not drop rows whose name
                    // is empty or null.
                    case 5: // 室外機機種
                        if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "0")
                        {
                            ls_Qry = "SELECT M_Outdr_Select.OutDR_Model As ValueMember, M_Outdoor.OutDR_Name_F As DisplayMember " +
                                     "FROM M_Outdr_Select INNER JOIN M_Outdoor ON M_Outdr_Select.OutDR_Model = M_Outdoor.OutDR_Model " +
                                     "WHERE M_Outdr_Select.Series = {0} AND M_Outdr_Select.OutDR_Type = {1} " +
                                     "AND (M_Outdoor.Discon_Flg = 0 or M_Outdoor.Discon_Flg Is Null) " +
                                     "ORDER BY Select_Order";
                        }
                        else
                        {
                            ls_Qry = "SELECT M_Outdr_Select.OutDR_Model As ValueMember, M_Outdoor.OutDR_Name_G As DisplayMember " +
                                     "FROM M_Outdr_Select INNER JOIN M_Outdoor ON M_Outdr_Select.OutDR_Model = M_Outdoor.OutDR_Model " +
                                     "WHERE M_Outdr_Select.Series = {0} AND M_Outdr_Select.OutDR_Type = {1} " +
                                     "AND (M_Outdoor.Discon_Flg = 0 or M_Outdoor.Discon_Flg Is Null) " +
                                     "ORDER BY Select_Order";
                        }

                        ls_Qry = string.Format(ls_Qry, StringAdd(ps_Para[0]), ps_Para[1]);
                        break;
                    case 6: // オプション中分類
                        // The middle option category depends only on the large category number in
                        // ps_Para[0], which is inserted unchanged. It is ordered by the middle
                        // number itself.
                        ls_Qry = " SELECT Uoption_MNo As ValueMember, Option_MMsg As DisplayMember FROM M_Uoption_Middle "+
                                 "WHERE Uoption_LNo = {0} ORDER BY Uoption_MNo";

                        ls_Qry = string.Format(ls_Qry, ps_Para[0]);
                        break;
                    case 7: // オプション小分類
                        // The small option category needs both the large number (ps_Para[0]) and
                        // the middle number (ps_Para[1]), both inserted unchanged.
                        ls_Qry = " SELECT Uoption_SNo As ValueMember, Option_SMsg As DisplayMember FROM M_Uoption_Small " +
                                 "WHERE Uoption_LNo = {0} And Uoption_MNo = {1} ORDER BY Uoption_SNo";

                        ls_Qry = string.Format(ls_Qry, ps_Para[0], ps_Para[1]);
                        break;
                    case 8: // 設置施設区分
                        // This is a fixed list of building kinds with localized text, needing no
                        // parameters.
                        ls_Qry = " SELECT M_Building.Building_ID As ValueMember, M_Language.Message As DisplayMember " +
                                 "FROM M_Building LEFT JOIN M_Language ON M_Building.Msg_No = M_Language.Msg_No "+
                                 "ORDER BY M_Building.DispOrder";
                        break;
                    case 9: // 室内機機種
                        // Like case 2, but the extra INNER JOIN on T_MLConnect by INDR_ModelCD
                        // keeps only models that have a matching row there. The result is ordered
                        // by model code instead of Select_Order, and no blank-name filter is
                        // applied.
                        if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "0")
                        {
                            ls_Qry = "SELECT M_Indr_Select.INDR_Model As ValueMember, M_Indoor.INDR_Name_F As DisplayMember " +
                                     "FROM (M_Indr_Select INNER JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model) " +
                                     "INNER JOIN T_MLConnect ON M_Indoor.INDR_ModelCD = T_MLConnect.INDR_ModelCD " +
                                     "WHERE M_Indr_Select.Series = {0} AND M_Indr_Select.INDR_Type = {1} "+
                                     "AND (M_Indoor.Discon_Flg = 0 or M_Indoor.Discon_Flg Is Null) "+
                                     "ORDER BY M_Indr_Select.INDR_Model";
                        }
                        else
                        {
                            ls_Qry = "SELECT M_Indr_Select.INDR_Model As ValueMember, M_Indoor.INDR_Name_G As DisplayMember " +
                                     "FROM (M_Indr_Select INNER JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model) " +
                                     "INNER JOIN T_MLConnect ON M_Indoor.INDR_ModelCD = T_MLConnect.INDR_ModelCD " +
                                     "WHERE M_Indr_Select.Series = {0} AND M_Indr_Select.INDR_Type = {1} "+
                                     "AND (M_Indoor.Discon_Flg = 0 or M_Indoor.Discon_Flg Is Null) "+
                                     "ORDER BY M_Indr_Select.INDR_Model";
                        }
                        ls_Qry = string.Format(ls_Qry, StringAdd(ps_Para[0]), ps_Para[1]);
                        break;
                    case 10: // オペレータ
                        // Operators with an empty name are excluded. xIndex provides both the
                        // value and the order.
                        ls_Qry = " SELECT xIndex As ValueMember, Operator As DisplayMember FROM D_Operator "+
                                 "Where Operator <> '' ORDER BY xIndex";
                        break;
                    case 11: // Series
                        // This lists series whose Outdr_Type is 0. The series code is used as both
                        // value and display text.
                        ls_Qry = "SELECT Series as ValueMember, Series as DisplayMember FROM M_Series Where Outdr_Type = 0 " +
                                 "Order By DispOrder";
                        break;
                    case 12: // 漏電値
                        // DISTINCT collapses repeated leakage values into one entry each. The same
                        // column serves as both value and text, ordered ascending.
                        ls_Qry = "SELECT distinct Current_Leakage As DisplayMember,  Current_Leakage As ValueMember " +
                                 "FROM M_LeakageBreaker " +
                                 "Order By Current_Leakage";
                        break;
                    case 13: // 室内機形式 (選択PAC室内機
                        // This is the variant of case 1 built on Q_IndrTypeGr_SN. It filters by
                        // series (ps_Para[0]) and refrigerant kind (ps_Para[1]), both through
                        // StringAdd, and by outdoor type (ps_Para[2]), inserted unchanged. Unlike
                        // case 1, there is no upper limit on INDR_Type.
                        ls_Qry = " SELECT M_IndrType.INDR_Type AS ValueMember, M_Language.Message AS DisplayMember " +
                                 "FROM (Q_IndrTypeGr_SN INNER JOIN M_IndrType ON (Q_IndrTypeGr_SN.Series = M_IndrType.Series) " +
                                 "AND (Q_IndrTypeGr_SN.INDR_Type = M_IndrType.INDR_Type)) " +
                                 "LEFT JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No " +
                                 "WHERE Q_IndrTypeGr_SN.Series = {0} And Q_IndrTypeGr_SN.Refg_Kind = {1} And Q_IndrTypeGr_SN.OutDR_Type = {2} "+
                                 "AND (M_IndrType.Discon_Flg = 0 or M_IndrType.Discon_Flg Is Null) "+
                                 "ORDER BY M_IndrType.DispOrder";

                        ls_Qry = string.Format(ls_Qry, StringAdd(ps_Para[0]), StringAdd(ps_Para[1]), ps_Para[2]);
                        break;
                    case 14: // 室内機機種 (選択PAC)
                        if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "0")
                        {
                            // Four values are needed in this order: series, refrigerant kind,
                            // outdoor type and indoor type. The Brand switch and the blank-name
                            // and discontinued filters match case 2.
                            ls_Qry = "SELECT M_Indr_Select_SN.INDR_Model As ValueMember, M_Indoor.INDR_Name_F As DisplayMember " +
                                     "FROM M_Indr_Select_SN INNER JOIN M_Indoor ON M_Indr_Select_SN.INDR_Model = M_Indoor.INDR_Model " +
                                     "WHERE M_Indr_Select_SN.Series = {0} AND M_Indr_Select_SN.Refg_Kind = {1} " +
                                     "AND M_Indr_Select_SN.OutDR_Type = {2} AND M_Indr_Select_SN.INDR_Type = {3} " +
                                     "AND (M_Indoor.INDR_Name_F <> '' And M_Indoor.INDR_Name_F Is Not Null) " +
                                     "AND (M_Indoor.Discon_Flg = 0 or M_Indoor.Discon_Flg Is Null) " +
                                     "ORDER BY Select_Order";
                        }
                        else
                        {
                            ls_Qry = "SELECT M_Indr_Select_SN.INDR_Model As ValueMember, M_Indoor.INDR_Name_G As DisplayMember " +
                                     "FROM M_Indr_Select_SN INNER JOIN M_Indoor ON M_Indr_Select_SN.INDR_Model = M_Indoor.INDR_Model " +
                                     "WHERE M_Indr_Select_SN.Series = {0} AND M_Indr_Select_SN.Refg_Kind = {1} " +
                                     "AND M_Indr_Select_SN.OutDR_Type = {2} AND M_Indr_Select_SN.INDR_Type = {3} " +
                                     "AND (M_Indoor.INDR_Name_G <> '' And M_Indoor.INDR_Name_G Is Not Null) " +
                                     "AND (M_Indoor.Discon_Flg = 0 or M_Indoor.Discon_Flg Is Null) " +
                                     "ORDER BY Select_Order";
                        }

                        ls_Qry = string.Format(ls_Qry, StringAdd(ps_Para[0]), StringAdd(ps_Para[1]), ps_Para[2], ps_Para[3]);
                        break;
                    case 15: // 室外機機種(選択PAC)
                        if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "0")
                        {
                            // Lists the outdoor models that M_Indr_Connect_SN pairs with one
                            // indoor model (ps_Para[1], inserted unchanged) within the series.
                            // Discontinued outdoor models are removed.
                            ls_Qry = "SELECT M_Indr_Connect_SN.OutDR_Model As ValueMember, M_Outdoor.OutDR_Name_F As DisplayMember " +
                                     "FROM M_Indr_Connect_SN INNER JOIN M_Outdoor ON M_Indr_Connect_SN.OutDR_Model = M_Outdoor.OutDR_Model " +
                                     "WHERE M_Indr_Connect_SN.Series = {0} AND M_Indr_Connect_SN.INDR_Model = {1} " +
                                     "AND (M_Outdoor.Discon_Flg = 0 or M_Outdoor.Discon_Flg Is Null) " +
                                     "ORDER BY Select_Order";
                        }
                        else
                        {
                            ls_Qry = "SELECT M_Indr_Connect_SN.OutDR_Model As ValueMember, M_Outdoor.OutDR_Name_G As DisplayMember " +
                                     "FROM M_Indr_Connect_SN INNER JOIN M_Outdoor ON M_Indr_Connect_SN.OutDR_Model = M_Outdoor.OutDR_Model " +
                                     "WHERE M_Indr_Connect_SN.Series = {0} AND M_Indr_Connect_SN.INDR_Model = {1} " +
                                     "AND (M_Outdoor.Discon_Flg = 0 or M_Outdoor.Discon_Flg Is Null) " +
                                     "ORDER BY Select_Order";
                        }

                        ls_Qry = string.Format(ls_Qry, StringAdd(ps_Para[0]), ps_Para[1]);
                        break;
                    case 16: // 風量レベル
                        // The INNER JOIN to M_Language means that an airflow level without a
                        // message row is left out of the list.
                        ls_Qry = "SELECT M_AirFlow_Level.Level_ID As ValueMember, M_Language.Message As DisplayMember " +
                                 "FROM M_AirFlow_Level INNER JOIN M_Language ON M_AirFlow_Level.Msg_No = M_Language.Msg_No " +
                                 "ORDER BY M_AirFlow_Level.DispOrder";
                        break;
                    case 17: // Floor
                        // get_D_Floor(-1) is called before D_Floor is queried, so the floor list
                        // reflects whatever that call leaves in the table.
                        get_D_Floor(-1);
                        ls_Qry = "SELECT FloorIndex As ValueMember, FloorName As DisplayMember FROM D_Floor ORDER BY FloorIndex";
                        break;
                    case 18: // Series (Outdr_TypeがActリモ、AtmosView以外の場合)
                        // This matches case 11 but excludes the series passed in ps_Para[0].
                        ls_Qry = "SELECT Series as ValueMember, Series as DisplayMember FROM M_Series " +
                                 "Where Outdr_Type = 0 And Series <> {0} Order By DispOrder";
                        ls_Qry = string.Format(ls_Qry, StringAdd(ps_Para[0]));
                        break;
                    case 19: // 室内機オプション(大分類
                        ls_Qry = " SELECT M_Uoption_Large.Uoption_LNo As ValueMember, M_Language.Message As DisplayMember " +
                                 "FROM M_Uoption_Large LEFT JOIN M_Language ON M_Uoption_Large.Msg_No = M_Language.Msg_No "+
                                 "ORDER BY M_Uoption_Large.Uoption_LNo";
                        break;
                    case 20: // 室内機形式	(選択PAC室内機)
                        // Selects Discon_Flg as a third column and applies no discontinued filter.
                        // The returned DataTable therefore includes discontinued types and lets
                        // callers read the flag on each row.
                        ls_Qry = " SELECT M_IndrType.INDR_Type AS ValueMember, M_Language.Message AS DisplayMember, M_IndrType.Discon_Flg As Discon_Flg " +
                                 "FROM (Q_IndrTypeGr_SN INNER JOIN M_IndrType ON (Q_IndrTypeGr_SN.Series = M_IndrType.Series) " +
                                 "AND (Q_IndrTypeGr_SN.INDR_Type = M_IndrType.INDR_Type)) " +
                                 "LEFT JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No " +
                                 "WHERE Q_IndrTypeGr_SN.Series = {0} " +
                                 "ORDER BY M_IndrType.DispOrder";

                        ls_Qry = string.Format(ls_Qry, StringAdd(ps_Para[0]));
                        break;
                    case 21: // オプションNo検索 
                        // The option types list includes every row together with its Discon_Flg,
                        // in DispOrder, with no filter.
                        ls_Qry = " SELECT M_OptionType_Est.OptionType As ValueMember, M_Language.Message As DisplayMember, M_OptionType_Est.Discon_Flg As Discon_Flg " +
                                 "FROM M_OptionType_Est LEFT JOIN M_Language ON M_OptionType_Est.Msg_No = M_Language.Msg_No " +
                                 "ORDER BY M_OptionType_Est.DispOrder";
                        break;
                    case 22: // 室内機形式 (Discon_Flagあり)
                        // This is case 1 without the discontinued filter but with the INDR_Type <
                        // 30000 limit kept. Discon_Flg is returned as an extra column.
                        ls_Qry = " SELECT M_IndrType.INDR_Type AS ValueMember, M_Language.Message AS DisplayMember, M_IndrType.Discon_Flg As Discon_Flg " +
                                 "FROM (Q_IndrTypeGr INNER JOIN M_IndrType ON (Q_IndrTypeGr.Series = M_IndrType.Series) " +
                                 "AND (Q_IndrTypeGr.INDR_Type = M_IndrType.INDR_Type)) " +
                                 "LEFT JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No " +
                                 "WHERE Q_IndrTypeGr.Series = {0} And Q_IndrTypeGr.INDR_Type < 30000 " +
                                 "ORDER BY M_IndrType.DispOrder";

                        ls_Qry = string.Format(ls_Qry, StringAdd(ps_Para[0]));
                        break;
                    case 23: // 室外機形式 (Discon_Flagあり)
                        // This is case 4 without the discontinued filter. Discon_Flg is returned
                        // so callers can tell discontinued outdoor types apart.
                        ls_Qry = " SELECT M_OutdrType.OutDR_Type As ValueMember, M_Language.Message As DisplayMember, M_OutdrType.Discon_Flg As Discon_Flg " +
                                 "FROM (M_OutdrType INNER JOIN Q_OutdrTypeGr ON M_OutdrType.OutDR_Type = Q_OutdrTypeGr.OutDR_Type) " +
                                 "LEFT JOIN M_Language ON M_OutdrType.Msg_No = M_Language.Msg_No " +
                                 "WHERE Q_OutdrTypeGr.Series = {0} " +
                                 "ORDER BY M_OutdrType.DispOrder";

                        ls_Qry = string.Format(ls_Qry, StringAdd(ps_Para[0]));
                        break;
                    default:
                        break;
                }


                // The prompt rows are added only when the query returned rows. With zero rows, the
                // combo is bound straight to dt with no extra entry.
                if (ls_Qry != "")
                {
                    if (this.executeSelectQuery(ls_Qry, ref dt) > 0)
                    {

                        // Only pi_param[0] is read, and any further values are ignored. Calling
                        // with no extra argument binds the rows exactly as queried.
                        if (pi_param.Length > 0)
                        {
                            // 任意で"--選択してください--"行挿入の場合
                            if (pi_param[0] == 1)
                            {
                                // Values 1 and 2 both insert ValueMember -1 at index 0 and differ
                                // only in the message text. A caller must therefore tell them
                                // apart by the display text or by knowing which option it asked
                                // for.
                                DataRow dr = dt.NewRow();
                                dr["ValueMember"] = -1;
                                dr["DisplayMember"] = Get_Language((int)enmMsg.MG0270);
                                dt.Rows.InsertAt(dr, 0);
                            }
                            // 任意で"--->>>直接入力<<<--"行挿入の場合
                            else if (pi_param[0] == 2)
                            {
                                DataRow dr = dt.NewRow();
                                dr["ValueMember"] = -1;
                                dr["DisplayMember"] = Get_Language((int)enmMsg.MG0549);
                                dt.Rows.InsertAt(dr, 0);
                            }
                            // 任意で"--全体--"行挿入の場合
                            else if (pi_param[0] == 3)
                            {
                                DataRow dr = dt.NewRow();
                                // Value 3 puts the string "all" into ValueMember, whereas values
                                // 1, 2 and 4 use numbers. Whatever reads the selection has to
                                // handle this string key.
                                dr["ValueMember"] = "all";
                                dr["DisplayMember"] = Get_Language((int)enmMsg.MG0720);
                                dt.Rows.InsertAt(dr, 0);
                            }
                            // 任意で"--全体--"行挿入の場合
                            // 但し表示項目が2つ以上存在する場合に限る
                            else if (pi_param[0] == 4 && dt.Rows.Count > 1)
                            {
                                // Value 4 adds the row only when the query returned more than one
                                // row. For example, 1 result row stays at 1 row, while 3 result
                                // rows become 4 with the entry at index 0.
                                DataRow dr = dt.NewRow();
                                dr["ValueMember"] = 0;
                                dr["DisplayMember"] = Get_Language((int)enmMsg.MG0720);
                                dt.Rows.InsertAt(dr, 0);
                            }

                        }

                        // ｺﾝﾎﾞﾎﾞｯｸｽにﾃﾞｰﾀをﾊﾞｲﾝﾄﾞ
                        this.ConbBoxData(cmb, dt);
                    }
                    else
                    {
                        // This runs when executeSelectQuery returns zero or less. The combo is
                        // still bound, with dt as that call left it.
                        this.ConbBoxData(cmb, dt);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are reported with the method name prefixed and are not rethrown. The
                // caller gets back whatever dt held when the failure happened.
                SubMessageOut((int)enmMsg.MG0001, "Make_CombBox: " + ex.Message.ToString());
            }
            // The returned table is the same object that was bound, including any inserted prompt
            // row, so callers can read extra columns such as Discon_Flg from it.
            return dt;
        }

        #endregion

        #region < Make_CombBox2 >

        /// <summary>
        /// コンボボックス作り(大中小分類で引っ掛ける)
        /// </summary>
        /// <param name="cmb">コンボボックスコントロール</param>
        /// <param name="pi_Kind">使用個所の区分</param>
        /// <param name="ps_Para">SQLの条件用配列</param>
        public List<string> Make_CombBox2(ComboBox cmb, int pi_Kind, string[] ps_Para)
        {
            // Unlike Make_CombBox, this returns the large category number of each bound row rather
            // than the table. The list is empty on an unknown kind, no rows, or an error.
            DataTable dt = null;
            string ls_Qry = "";
            List<string> ret = new List<string>();
            try
            {
                // 表示するドロップダウン最大高さ
                cmb.DropDownHeight = 200;

                switch (pi_Kind)
                {
                    case 1: // オプション中分類(paraに大分類指定)
                        // Uoption_LNo is selected in addition to ValueMember and DisplayMember so
                        // that each row's large category can be returned after binding.
                        ls_Qry = " SELECT Uoption_LNo, Uoption_MNo As ValueMember, Option_MMsg As DisplayMember FROM M_Uoption_Middle " +
                                 "WHERE Uoption_LNo = {0} ORDER BY Uoption_MNo";

                        ls_Qry = string.Format(ls_Qry, ps_Para[0]);
                        break;

                    case 2: // 複数大分類の中分類取得
                        // Fetches the middle categories of two large categories at once, ordered
                        // by large then middle number. Rows from ps_Para[0]'s category are grouped
                        // together and the other's follow, wherever each sits in number order.
                        ls_Qry = " SELECT Uoption_LNo, Uoption_MNo As ValueMember, Option_MMsg As DisplayMember FROM M_Uoption_Middle " +
                                 "WHERE (Uoption_LNo = {0} Or Uoption_LNo = {1}) ORDER BY Uoption_LNo, Uoption_MNo";

                        ls_Qry = string.Format(ls_Qry, ps_Para[0], ps_Para[1]);
                        break;
                    default:
                        break;
                }

                if (ls_Qry != "")
                {
                    if (this.executeSelectQuery(ls_Qry, ref dt) > 0)
                    {
                        // The combo is bound only when rows exist. With no rows it is left
                        // untouched and ret stays empty.
                        this.ConbBoxData(cmb, dt);

                        // ret is filled in the same row order as the bound table, so ret[i] gives
                        // the large category of combo item i when nothing reorders the binding.
                        foreach (DataRow dr in dt.Rows)
                        {
                            ret.Add(dr["Uoption_LNo"].ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SubMessageOut((int)enmMsg.MG0001, "Make_CombBox2: " + ex.Message.ToString());
            }
            return ret;
        }

        #endregion

        #region <  Make_RCCombBox  >

        /// <summary>
        /// Remocon選択コンボボックス作り
        /// </summary>
        /// <param name="cmb">コンボボックスコントロール</param>
        /// <param name="pb_excFlg">接続不能RC除外Flag（true = 除外する）</param>
        /// <param name="ps_Para">SQL文置換文字列</param>
        public void Make_RCCombBox(ComboBox cmb, string[] ps_Para, Boolean pb_excFlg)
        {
            DataTable dt = null;
            DataTable dt2 = null;
            string ls_Qry = "";

            try
            {
                // ps_Para is laid out differently per branch. For series SN it holds series,
                // refrigerant kind, outdoor type, indoor type and indoor model at [0] to [4];
                // otherwise it holds series, indoor type and indoor model at [0] to [2]. A model
                // of "0" means no specific model was chosen, so the not-connectable lookup is
                // skipped.
                if (ps_Para[0] == enm_Series.SN.ToString())
                {
                    if (ps_Para[4] == "0")
                    {
                        // 接続不能表はなし
                        ls_Qry = "SELECT M_RCTypeCntrl.RC_Type AS ValueMember, M_Language.Message AS DisplayMember " +
                                 "FROM M_Indr_Select_SN INNER JOIN ((M_RCTypeCntrl INNER JOIN M_RCType ON M_RCTypeCntrl.RC_Type = M_RCType.RC_Type) " +
                                 "LEFT JOIN M_Language ON M_RCType.Msg_No = M_Language.Msg_No) ON (M_Indr_Select_SN.Series = M_RCTypeCntrl.Series) " +
                                 "AND (M_Indr_Select_SN.INDR_Type = M_RCTypeCntrl.INDR_Type) " +
                                 "WHERE M_Indr_Select_SN.Series = {0} AND M_Indr_Select_SN.Refg_Kind = {1} AND M_Indr_Select_SN.OutDR_Type = {2} "+
                                 "AND M_Indr_Select_SN.INDR_Type = {3} AND ( M_RCType.Discon_Flg <> 1 Or M_RCType.Discon_Flg Is Null) "+
                                 "GROUP BY M_RCTypeCntrl.RC_Type, M_Language.Message, M_RCType.DispOrder " +
                                 "ORDER BY M_RCType.DispOrder";
                        // In the no-model SN query, M_Indr_Select_SN yields one row per model. The
                        // GROUP BY on RC_Type, message and DispOrder folds these into a single row
                        // per remote type. RC types with Discon_Flg 1 are excluded.
                        ls_Qry = string.Format(ls_Qry, StringAdd(ps_Para[0]), StringAdd(ps_Para[1]), ps_Para[2], ps_Para[3]);
                        executeSelectQuery(ls_Qry, ref dt);
                    }

                    else
                    {
                        // 接続不能表付き
                        ls_Qry = "SELECT M_RCTypeCntrl.RC_Type AS ValueMember, M_Language.Message AS DisplayMember " +
                                 "FROM M_Indr_Select_SN INNER JOIN ((M_RCTypeCntrl INNER JOIN M_RCType ON M_RCTypeCntrl.RC_Type = M_RCType.RC_Type) " +
                                 "LEFT JOIN M_Language ON M_RCType.Msg_No = M_Language.Msg_No) ON (M_Indr_Select_SN.INDR_Type = M_RCTypeCntrl.INDR_Type) " +
                                 "AND (M_Indr_Select_SN.Series = M_RCTypeCntrl.Series) " +
                                 "WHERE M_Indr_Select_SN.Series = {0} AND M_Indr_Select_SN.Refg_Kind = {1} AND M_Indr_Select_SN.OutDR_Type = {2} "+
                                 "AND M_Indr_Select_SN.INDR_Type = {3} AND M_Indr_Select_SN.INDR_Model = {4} "+
                                 "AND ( M_RCType.Discon_Flg <> 1 Or M_RCType.Discon_Flg Is Null) "+
                                 "ORDER BY M_RCType.DispOrder";

                        // This query adds the INDR_Model filter, so only that model's row in
                        // M_Indr_Select_SN joins. The candidate list is then trimmed against
                        // M_RCNoCnctType below.
                        ls_Qry = string.Format(ls_Qry, StringAdd(ps_Para[0]), StringAdd(ps_Para[1]), ps_Para[2], ps_Para[3],
                            ps_Para[4]);
                        executeSelectQuery(ls_Qry, ref dt);

                        // 接続不能リストから非接続リモコンを外す
                        dt.PrimaryKey = new DataColumn[] { dt.Columns["ValueMember"] };

                        // Setting the primary key on ValueMember lets Rows.Find look up each
                        // not-connectable RC_Type by key. The lookup query uses series, indoor
                        // type ([3]) and model ([4]); refrigerant kind and outdoor type are not
                        // used here.
                        ls_Qry = "SELECT RC_Type FROM M_RCNoCnctType WHERE Series = {0} AND INDR_Type = {1} AND INDR_Model = {2}";
                        ls_Qry = string.Format(ls_Qry, StringAdd(ps_Para[0]), ps_Para[3], ps_Para[4]);
                        executeSelectQuery(ls_Qry, ref dt2);

                        // Every RC_Type listed as not connectable for this series, type and model
                        // is removed if present, and missing ones are skipped. For example,
                        // candidates 1, 2 and 3 with a listed 2 leave 1 and 3.
                        foreach (DataRow tmpdr in dt2.Rows)
                        {
                            DataRow tmpdr2 = dt.Rows.Find(tmpdr["RC_Type"].ToString());
                            if (tmpdr2 != null)
                            {
                                dt.Rows.Remove(tmpdr2);
                            }
                        }
                    }
                }

                else
                {
                    // For non-SN series, ps_Para[2] holds the indoor model. "0" selects the plain
                    // per-type list, which matches Make_CombBox case 3.
                    if (ps_Para[2] == "0")
                    {
                        // 接続不能表はなし
                        ls_Qry = " SELECT M_RCTypeCntrl.RC_Type As ValueMember, M_Language.Message As DisplayMember " +
                                 "FROM (M_RCTypeCntrl INNER JOIN M_RCType ON M_RCTypeCntrl.RC_Type = M_RCType.RC_Type) "+
                                 "LEFT JOIN M_Language ON M_RCType.Msg_No = M_Language.Msg_No " +
                                 "WHERE M_RCTypeCntrl.Series = {0} And INDR_Type = {1} " +
                                 "ORDER BY M_RCType.DispOrder";

                        ls_Qry = string.Format(ls_Qry, StringAdd(ps_Para[0]), ps_Para[1]);
                        executeSelectQuery(ls_Qry, ref dt);
                    }

                    else
                    {
                        // 接続不能表付き
                        ls_Qry = "SELECT M_RCType.RC_Type As ValueMember, M_Language.Message As DisplayMember " +
                                 "FROM ((M_Indr_Select INNER JOIN M_RCTypeCntrl ON (M_Indr_Select.INDR_Type = M_RCTypeCntrl.INDR_Type) " +
                                 "AND (M_Indr_Select.Series = M_RCTypeCntrl.Series)) "+
                                 "INNER JOIN M_RCType ON M_RCTypeCntrl.RC_Type = M_RCType.RC_Type) "+
                                 "INNER JOIN M_Language ON M_RCType.Msg_No = M_Language.Msg_No " +
                                 "WHERE M_Indr_Select.Series = {0} AND M_Indr_Select.INDR_Type = {1} AND M_Indr_Select.INDR_Model = {2} "+
                                 "ORDER BY M_RCType.DispOrder";

                        ls_Qry = string.Format(ls_Qry, StringAdd(ps_Para[0]), ps_Para[1], ps_Para[2]);
                        executeSelectQuery(ls_Qry, ref dt);

                        // 接続不能リストから非接続リモコンを外す
                        dt.PrimaryKey = new DataColumn[] { dt.Columns["ValueMember"] };
                        // The same removal as the SN branch is applied here. The not-connectable
                        // entries are looked up with series, indoor type ([1]) and model ([2]).
                        ls_Qry = "SELECT RC_Type FROM M_RCNoCnctType WHERE Series = {0} AND INDR_Type = {1} AND INDR_Model = {2}";

                        ls_Qry = string.Format(ls_Qry, StringAdd(ps_Para[0]), ps_Para[1], ps_Para[2]);
                        executeSelectQuery(ls_Qry, ref dt2);

                        foreach (DataRow tmpdr in dt2.Rows)
                        {
                            DataRow tmpdr2 = dt.Rows.Find(tmpdr["RC_Type"].ToString());
                            if (tmpdr2 != null)
                            {
                                dt.Rows.Remove(tmpdr2);
                            }
                        }
                    }
                }

                // ｺﾝﾎﾞﾎﾞｯｸｽにﾃﾞｰﾀをﾊﾞｲﾝﾄﾞ
                this.ConbBoxData(cmb, dt);
            }
            catch (Exception ex)
            {
                SubMessageOut((int)enmMsg.MG0001, "Make_RCCombBox: " + ex.Message.ToString());
            }
        }

        #endregion

        #region <  Make_CurrencyCombBox  >
        /// <summary>
        /// 通貨コンボボックス作り
        /// </summary>
        /// <param name="cmb">コンボボックスコントロール</param>
        /// <param name="pb_Add">選択行（-1）を残すかどうか</param>
        public void Make_CurrencyCombBox(ComboBox cmb, Boolean pb_Add)
        {
            // Lists cultures with DispOrder of 0 or more, keyed by LCID. DisplayMember starts
            // empty and is filled with a currency symbol afterwards.
            string ls_Qry = "";
            DataTable dt = null;
            CommonModule wCom = new CommonModule();

            try
            {
                ls_Qry = "SELECT LCID As ValueMember, '' As DisplayMember FROM M_CultureInfo " +
                         "Where DispOrder >= 0 ORDER BY DispOrder";

                if (this.executeSelectQuery(ls_Qry, ref dt) > 0)
                {
                    // 通貨のみの表示に
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Each LCID is converted to an int. LCID -1 is not sent to
                        // get_CurrencySymbol and keeps an empty display text, which makes it a
                        // blank selectable row.
                        Int32 wLCID = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[i]["ValueMember"].ToString());
                        string wCur = "";
                        if (wLCID != -1)
                        {
                            wCur = wCom.get_CurrencySymbol(wLCID);
                        }
                        dt.Rows[i]["DisplayMember"] = wCur;
                    }

                    // 選択行（-1）を含めない場合
                    if (pb_Add == false)
                    {
                        // When pb_Add is false, the -1 row is located through a primary key on
                        // ValueMember and removed. If it is absent, the list is bound unchanged.
                        dt.PrimaryKey = new DataColumn[] { dt.Columns["ValueMember"] };
                        DataRow dr = dt.Rows.Find(-1);
                        if (dr != null)
                        {
                            dt.Rows.Remove(dr);
                        }
                    }

                    // ｺﾝﾎﾞﾎﾞｯｸｽにﾃﾞｰﾀをﾊﾞｲﾝﾄﾞ
                    this.ConbBoxData(cmb, dt);
                }
            }
            catch (Exception ex)
            {
                // Failures are caught and reported with this prefix text, and nothing is bound
                // when an exception occurs.
                SubMessageOut((int)enmMsg.MG0001, "Make_RCCombBox: " + ex.Message.ToString());
            }
        }
        #endregion

        #region <  Make_MaterialCombBox  >

        /// <summary>
        /// 資材選択コンボボックス作り
        /// </summary>
        /// <param name="cmb">コンボボックスコントロール</param>
        /// <param name="pb_add">任意で先頭行に"--全体--"を挿入するかどうか</param>
        public DataTable Make_MaterialCombBox(ComboBox cmb,Boolean pb_add)
        {
            string ls_Qry = "";
            CommonModule wCom = new CommonModule();
            DataTable dt = null;

            try
            {
                // Only materials with Est_Enable above 0 are listed. M_Language is joined twice:
                // the item message becomes Item and the material's own message becomes Type. Both
                // are LEFT JOINs, so either text may be null.
                ls_Qry = "SELECT M_MaterialList.Material_Kind As ValueMember, '' As DisplayMember, Est_Enable, " +
                         "M_Language.Message As Item, M_Language_1.Message As Type FROM (M_MaterialList LEFT JOIN " +
                         "M_Language ON M_MaterialList.ItemMsg_No = M_Language.Msg_No) LEFT JOIN M_Language AS M_Language_1 ON " +
                         "M_MaterialList.Msg_No = M_Language_1.Msg_No Where Est_Enable > 0 Order By M_MaterialList.Material_Kind";

                if (this.executeSelectQuery(ls_Qry, ref dt) > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Material kinds 6 through 8 show "Item (Type)", for example Item "A" with
                        // Type "B" gives "A (B)". Every other kind shows Item alone.
                        int databurnerSP = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[i]["ValueMember"].ToString());     
                        if (databurnerSP >= 6 && databurnerSP <= 8)
                        {
                            dt.Rows[i]["DisplayMember"] = dt.Rows[i]["Item"].ToString() + " (" + dt.Rows[i]["Type"].ToString() + ")";
                        }
                        else
                        {
                            dt.Rows[i]["DisplayMember"] = dt.Rows[i]["Item"];
                        }
                    }

                    // 任意の場合は先頭行に"--全体--"を挿入する
                    if (pb_add == true)
                    {
                        // With pb_add, a row with value 0 is placed first and a row with value 100
                        // is appended last. Both texts come from the global mgo_Dba instance
                        // rather than this one.
                        DataRow dr = dt.NewRow();
                        dr["ValueMember"] = 0;
                        dr["DisplayMember"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language((int)enmMsg.MG0720);
                        dt.Rows.InsertAt(dr, 0);

                        dr = dt.NewRow();
                        dr["ValueMember"] = 100;
                        dr["DisplayMember"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language((int)enmMsg.MG0433);
                        dt.Rows.Add(dr);
                    }

                    // ｺﾝﾎﾞﾎﾞｯｸｽにﾃﾞｰﾀをﾊﾞｲﾝﾄﾞ
                    this.ConbBoxData(cmb, dt);
                }
            }
            catch (Exception ex)
            {
                SubMessageOut((int)enmMsg.MG0001, "Make_MaterialCombBox: " + ex.Message.ToString());
            }
            // Returns the bound table, including the added rows. It is null if the query step
            // threw before dt was set.
            return dt;
        }

        /// <summary>
        /// 資材選択コンボボックス作り(引数付き)
        /// </summary>
        /// <param name="cmb">コンボボックスコントロール</param>
        /// <param name="ps_Para">資材区分配列</param>
        public void Make_MaterialCombBox(ComboBox cmb,  string[] ps_Para)
        {
            string ls_Qry = "";
            CommonModule wCom = new CommonModule();
            DataTable dt = null;

            try
            {
                // Parameter加工
                string tmpPara = "";
                // Joins the material kinds with commas for the IN list, for example {"1","3"}
                // gives "1,3". An empty array leaves tmpPara empty, which produces "In (  )".
                for (int i = 0; i < ps_Para.Length; i++)
                {
                    if (i == 0)
                    {
                        tmpPara = ps_Para[0];
                    }
                    else
                    {
                        tmpPara = tmpPara + "," + ps_Para[i];
                    }

                }

                // This has the same label columns as the other overload but no Est_Enable filter.
                // The listed kinds decide the rows.
                ls_Qry = "SELECT M_MaterialList.Material_Kind As ValueMember, '' As DisplayMember, M_Language.Message As Item, M_Language_1.Message As Type FROM (M_MaterialList LEFT JOIN " +
                         "M_Language ON M_MaterialList.ItemMsg_No = M_Language.Msg_No) LEFT JOIN M_Language AS M_Language_1 ON " +
                         "M_MaterialList.Msg_No = M_Language_1.Msg_No " +
                         "Where Material_Kind In ( {0} ) Order By M_MaterialList.Material_Kind";
                ls_Qry = string.Format(ls_Qry, tmpPara);

                if (this.executeSelectQuery(ls_Qry, ref dt) > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        int databurnerSP = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[i]["ValueMember"].ToString());
                        if (databurnerSP >= 6 && databurnerSP <= 8)
                        {
                            dt.Rows[i]["DisplayMember"] = dt.Rows[i]["Item"].ToString() + " (" + dt.Rows[i]["Type"].ToString() + ")";
                        }
                        else
                        {
                            dt.Rows[i]["DisplayMember"] = dt.Rows[i]["Item"];
                        }
                    }

                    // 先頭行に"--全体--"を挿入する
                    DataRow dr = dt.NewRow();
                    dr["ValueMember"] = 0;
                    dr["DisplayMember"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language((int)enmMsg.MG0720);
                    dt.Rows.InsertAt(dr, 0);

                    // ｺﾝﾎﾞﾎﾞｯｸｽにﾃﾞｰﾀをﾊﾞｲﾝﾄﾞ
                    this.ConbBoxData(cmb, dt);
                }
            }
            catch (Exception ex)
            {
                SubMessageOut((int)enmMsg.MG0001, "Make_MaterialCombBox: " + ex.Message.ToString());
            }
        }

        #endregion

        #region <  Make_OutrRefgCombBox  >
        /// <summary>
        /// Builds a picker of outdoor units from D_Outdoor. It returns the sorted copy that was
        /// bound, or null if no rows came back or an error occurred.
        /// </summary>
        public DataTable Make_OutrRefgCombBox(ComboBox cmb)
        {
            string ls_Qry = "";
            CommonModule wCom = new CommonModule();
            DataTable dt = null;
            DataTable wOutrdt = null;

            try
            {
                // MDB_Kind, ValueMember and DisplayMember start as constant placeholders and are
                // overwritten for every row in the loop below.
                ls_Qry = "SELECT Series, Outdr_Index, Outdr_UName, 0 As MDB_Kind, '' As ValueMember," +
                    " '' As DisplayMember FROM D_Outdoor";

                if (this.executeSelectQuery(ls_Qry, ref dt) > 0)
                {
                    // 表示を編集
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        dt.Rows[i]["DisplayMember"] = dt.Rows[i]["Series"].ToString() + "  " +
                            dt.Rows[i]["Outdr_UName"].ToString();
                        // ValueMember joins the series, right-padded with spaces to 5 characters,
                        // and the index, left-padded with zeros to 5 digits. For example, series
                        // "AB" with index 12 gives "AB   00012". Padding never shortens, so a
                        // series longer than 5 characters shifts the index.
                        dt.Rows[i]["ValueMember"] = dt.Rows[i]["Series"].ToString().PadRight(5, ' ') +
                            dt.Rows[i]["Outdr_Index"].ToString().PadLeft(5, '0');
                        dt.Rows[i]["MDB_Kind"] = Utils.Get_MDBKindOfSeries(dt.Rows[i]["Series"].ToString());
                    }

                    // Clone copies only the schema. Importing the rows in Select's sort order
                    // produces a table ordered by MDB_Kind, then Series, then Outdr_Index, and
                    // that table is the one bound and returned.
                    wOutrdt = dt.Clone();
                    foreach (DataRow dr in dt.Select(null, "MDB_Kind, Series, Outdr_Index"))
                    {
                        wOutrdt.ImportRow(dr);
                    }
                    // ｺﾝﾎﾞﾎﾞｯｸｽにﾃﾞｰﾀをﾊﾞｲﾝﾄﾞ
                    this.ConbBoxData(cmb, wOutrdt);
                }
            }
            catch (Exception ex)
            {
                // Errors here are reported under the Make_MaterialCombBox prefix, and wOutrdt is
                // returned as it stood at the time of the failure.
                SubMessageOut((int)enmMsg.MG0001, "Make_MaterialCombBox: " + ex.Message.ToString());
            }
            return wOutrdt;
        }
        #endregion

    }
}
