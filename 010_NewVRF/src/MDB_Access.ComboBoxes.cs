/*
 * Fills Windows Forms combo boxes with lookup lists read from the database, using one SQL query
 * per numeric kind code. Make_CombBox picks a query text by kind and splices the caller's string
 * parameters into its placeholders. It runs the query through executeSelectQuery, can put a header
 * row first, binds the table with ConbBoxData and returns it. Make_CombBox reads the brand from
 * the first row of Utils._dtPrefernce, so that table needs a row before the call; without one, the
 * exception is caught and logged. Make_CombBox2 handles two option queries and also returns the
 * large-group number of each returned row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using GLB = NewVRF.ClsSTC_GLB.STC_GLB;

namespace NewVRF
{
    #region <-- MDB_Access


    public partial class MDB_Access
    {
        #region <<<<Combbox 가져오기 (1106)
        /// <summary>
        /// Returns the queried table, or null when no query text was chosen. ps_Para holds
        /// placeholder values in an order fixed by each kind. pi_param[0], when given, selects an
        /// optional first row; any later pi_param entries are ignored. Errors, such as too few
        /// ps_Para entries for the chosen kind, are caught and reported through SubMessageOut, not
        /// thrown to the caller.
        /// </summary>
        public DataTable Make_CombBox(ComboBox cmb, int pi_Kind, string[] ps_Para, params int[] pi_param)
        {
            // Stays null unless executeSelectQuery assigns it through the ref argument, and that
            // null is returned for an unknown kind.
            DataTable dt = null;
            // The empty text doubles as the "no query chosen" flag tested after the switch. Any
            // kind not listed leaves it empty, so nothing is queried and the combo is not rebound.
            string ls_Sql = "";
            try
            {
                // Set before anything can throw, so the drop-down height changes even when the
                // query later fails.
                cmb.DropDownHeight = 200;

                // Brand index used as {1} by kinds 4, 23 and 30 in their BrandFlag filters; those
                // kinds match rows whose BrandFlag is 0 or this value. For example, a Brand that
                // converts to 0 gives i = 1.
                int i = GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) + 1;

                switch (pi_Kind)
                {
                    #region >>> 실내기 Type

                    case 1:
                        // Two parameters (series, refrigerant kind) add a Refg_Kind filter. One
                        // parameter drops that filter and returns Refg_Kind as a column instead.
                        // Any other length leaves the query text empty.
                        if (ps_Para.Length == 2)
                        {

                            // The CondDiscon fragment is joined into the text before
                            // String.Format, so it passes through formatting together with the {0}
                            // and {1} placeholders.
                            ls_Sql = @" SELECT M_IndrType.INDR_Type AS ValueMember, M_IndrType.INDR_TypeName_F AS ModelName_F, M_IndrType.INDR_TypeName_G AS ModelName_G, M_IndrType.Discon_Flg AS Discon_Flg, M_IndrType.InternalUpdates AS InternalUpdates, M_Language.Message AS DisplayMember
FROM (Q_IndrTypeGr INNER JOIN M_IndrType ON (Q_IndrTypeGr.Series = M_IndrType.Series) AND (Q_IndrTypeGr.INDR_Type = M_IndrType.INDR_Type)) LEFT JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No
WHERE Q_IndrTypeGr.Series = {0} AND " + CondDiscon("M_IndrType")
 + " And Q_IndrTypeGr.INDR_Type < 29000 And M_IndrType.Refg_Kind = {1} ORDER BY M_IndrType.DispOrder";

                            // Both values go through StringAdd, unlike kinds such as 2, where the
                            // second value is inserted as given.
                            ls_Sql = String.Format(ls_Sql, StringAdd(ps_Para[0]), StringAdd(ps_Para[1]));
                        }

                        else if (ps_Para.Length == 1)
                        {

                            ls_Sql = @" SELECT M_IndrType.INDR_Type AS ValueMember, M_IndrType.INDR_TypeName_F AS ModelName_F, M_IndrType.INDR_TypeName_G AS ModelName_G, M_IndrType.Refg_Kind AS Refg_Kind, M_IndrType.Discon_Flg AS Discon_Flg, M_IndrType.InternalUpdates AS InternalUpdates, M_Language.Message AS DisplayMember
FROM (Q_IndrTypeGr INNER JOIN M_IndrType ON (Q_IndrTypeGr.Series = M_IndrType.Series) AND (Q_IndrTypeGr.INDR_Type = M_IndrType.INDR_Type)) LEFT JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No
WHERE Q_IndrTypeGr.Series = {0} AND " + CondDiscon("M_IndrType")
 + " And Q_IndrTypeGr.INDR_Type < 29000 ORDER BY M_IndrType.DispOrder";

                            ls_Sql = String.Format(ls_Sql, StringAdd(ps_Para[0]));
                        }
                        break;

                    #endregion

                    #region >>> 실내기 Model

                    case 2:
                        // Brand "0", compared as text, lists the _F model names; any other value
                        // lists the _G names. Rows whose chosen name is empty or null, or whose
                        // Discon_Flg is neither 0 nor null, are left out.
                        if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "0")
                        {
                            ls_Sql = @"SELECT M_Indr_Select.INDR_Model As ValueMember, M_Indoor.INDR_Name_F As DisplayMember
FROM M_Indr_Select INNER JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model
WHERE M_Indr_Select.Series = {0} AND M_Indr_Select.INDR_Type = {1} AND (M_Indoor.INDR_Name_F <> '' And M_Indoor.INDR_Name_F Is Not Null) AND (M_Indoor.Discon_Flg = 0 or M_Indoor.Discon_Flg Is Null) ORDER BY Select_Order";
                        }
                        else
                        {
                            ls_Sql = @"SELECT M_Indr_Select.INDR_Model As ValueMember, M_Indoor.INDR_Name_G As DisplayMember
FROM M_Indr_Select INNER JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model
WHERE M_Indr_Select.Series = {0} AND M_Indr_Select.INDR_Type = {1} AND (M_Indoor.INDR_Name_G <> '' And M_Indoor.INDR_Name_G Is Not Null) AND (M_Indoor.Discon_Flg = 0 or M_Indoor.Discon_Flg Is Null) ORDER BY Select_Order";
                        }

                        // Only the series goes through StringAdd; the indoor type in ps_Para[1] is
                        // written into the SQL text unchanged.
                        ls_Sql = String.Format(ls_Sql, StringAdd(ps_Para[0]), ps_Para[1]);
                        break;

                    #endregion

                    #region >>> 리모콘

                    case 3:
                        // Remote controller types for a series and an indoor type. Names come from
                        // a LEFT JOIN, so a type with no M_Language row still appears, with a null
                        // DisplayMember.
                        ls_Sql = @" SELECT M_RCTypeCntrl.RC_Type As ValueMember, M_Language.Message As DisplayMember
FROM (M_RCTypeCntrl INNER JOIN M_RCType ON M_RCTypeCntrl.RC_Type = M_RCType.RC_Type) LEFT JOIN M_Language ON M_RCType.Msg_No = M_Language.Msg_No
WHERE M_RCTypeCntrl.Series = {0} And INDR_Type = {1} ORDER BY M_RCType.DispOrder";

                        ls_Sql = String.Format(ls_Sql, StringAdd(ps_Para[0]), ps_Para[1]);
                        break;

                    #endregion

                    #region >>> 실외기 Type

                    case 4:
                        // Outdoor types for a series, limited to BrandFlag 0 or the current brand
                        // index i, with the CondDiscon filter added.
                        ls_Sql = @" SELECT M_OutdrType.OutDR_Type As ValueMember, M_OutdrType.OutDR_TypeName_F AS ModelName_F, M_OutdrType.OutDR_TypeName_G AS ModelName_G, M_OutdrType.Discon_Flg AS Discon_Flg, M_OutdrType.InternalUpdates AS InternalUpdates, M_Language.Message As DisplayMember
FROM (M_OutdrType INNER JOIN Q_OutdrTypeGr ON M_OutdrType.OutDR_Type = Q_OutdrTypeGr.OutDR_Type) LEFT JOIN M_Language ON M_OutdrType.Msg_No = M_Language.Msg_No
WHERE Q_OutdrTypeGr.Series = {0} AND (M_OutdrType.BrandFlag = 0 or M_OutdrType.BrandFlag = {1}) AND " + CondDiscon("M_OutdrType")
 + " ORDER BY M_OutdrType.DispOrder";

                        ls_Sql = String.Format(ls_Sql, StringAdd(ps_Para[0]), i);
                        break;

                    #endregion

                    #region >>> 실외기 Model

                    case 5:
                        // Same brand switch and filters as kind 2, applied to outdoor models
                        // through M_Outdr_Select.
                        if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "0")
                        {
                            ls_Sql = @"SELECT M_Outdr_Select.OutDR_Model As ValueMember, M_Outdoor.OutDR_Name_F As DisplayMember
FROM M_Outdr_Select INNER JOIN M_Outdoor ON M_Outdr_Select.OutDR_Model = M_Outdoor.OutDR_Model
WHERE M_Outdr_Select.Series = {0} AND M_Outdr_Select.OutDR_Type = {1} AND (M_Outdoor.OutDR_Name_F <> '' And M_Outdoor.OutDR_Name_F Is Not Null) AND (M_Outdoor.Discon_Flg = 0 or M_Outdoor.Discon_Flg Is Null) ORDER BY Select_Order";
                        }
                        else
                        {
                            ls_Sql = @"SELECT M_Outdr_Select.OutDR_Model As ValueMember, M_Outdoor.OutDR_Name_G As DisplayMember
FROM M_Outdr_Select INNER JOIN M_Outdoor ON M_Outdr_Select.OutDR_Model = M_Outdoor.OutDR_Model
WHERE M_Outdr_Select.Series = {0} AND M_Outdr_Select.OutDR_Type = {1} AND (M_Outdoor.OutDR_Name_G <> '' And M_Outdoor.OutDR_Name_G Is Not Null) AND (M_Outdoor.Discon_Flg = 0 or M_Outdoor.Discon_Flg Is Null) ORDER BY Select_Order";
                        }

                        ls_Sql = String.Format(ls_Sql, StringAdd(ps_Para[0]), ps_Para[1]);
                        break;

                    #endregion

                    #region >>> 배관 선택옵션

                    case 6:
                        // Middle option items of one large option group; ps_Para[0] is inserted
                        // without StringAdd.
                        ls_Sql = @" SELECT Uoption_MNo As ValueMember, Option_MMsg As DisplayMember FROM M_Uoption_Middle WHERE Uoption_LNo = {0} ORDER BY Uoption_MNo";

                        ls_Sql = String.Format(ls_Sql, ps_Para[0]);
                        break;

                    #endregion

                    #region >>> 배관 선택옵션

                    case 7:
                        // Small option items under one large/middle pair; both keys are inserted
                        // as given.
                        ls_Sql = @" SELECT Uoption_SNo As ValueMember, Option_SMsg As DisplayMember FROM M_Uoption_Small WHERE Uoption_LNo = {0} And Uoption_MNo = {1} ORDER BY Uoption_SNo";

                        ls_Sql = String.Format(ls_Sql, ps_Para[0], ps_Para[1]);
                        break;

                    #endregion

                    #region >>> 건물


                    case 8:
                        // Takes no parameters; every building row is listed in DispOrder, with the
                        // name from a LEFT JOIN.
                        ls_Sql = @" SELECT M_Building.Building_ID As ValueMember, M_Language.Message As DisplayMember FROM M_Building LEFT JOIN M_Language ON M_Building.Msg_No = M_Language.Msg_No ORDER BY M_Building.DispOrder";
                        break;

                    #endregion

                    #region >>> 실내기 Model

                    case 9:
                        // Same as kind 2, but the extra INNER JOIN with T_MLConnect keeps only
                        // models whose INDR_ModelCD has a matching row there.
                        if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "0")
                        {
                            ls_Sql = @"SELECT M_Indr_Select.INDR_Model As ValueMember, M_Indoor.INDR_Name_F As DisplayMember
FROM (M_Indr_Select INNER JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model) INNER JOIN T_MLConnect ON M_Indoor.INDR_ModelCD = T_MLConnect.INDR_ModelCD
WHERE M_Indr_Select.Series = {0} AND M_Indr_Select.INDR_Type = {1} AND (M_Indoor.INDR_Name_F <> '' And M_Indoor.INDR_Name_F Is Not Null) AND (M_Indoor.Discon_Flg = 0 or M_Indoor.Discon_Flg Is Null) ORDER BY M_Indr_Select.Select_Order";
                        }
                        else
                        {
                            ls_Sql = @"SELECT M_Indr_Select.INDR_Model As ValueMember, M_Indoor.INDR_Name_G As DisplayMember
FROM (M_Indr_Select INNER JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model) INNER JOIN T_MLConnect ON M_Indoor.INDR_ModelCD = T_MLConnect.INDR_ModelCD
WHERE M_Indr_Select.Series = {0} AND M_Indr_Select.INDR_Type = {1} AND (M_Indoor.INDR_Name_G <> '' And M_Indoor.INDR_Name_G Is Not Null) AND (M_Indoor.Discon_Flg = 0 or M_Indoor.Discon_Flg Is Null) ORDER BY M_Indr_Select.Select_Order";
                        }

                        ls_Sql = String.Format(ls_Sql, StringAdd(ps_Para[0]), ps_Para[1]);
                        break;

                    #endregion

                    #region >>> Operator

                    case 10:
                        // Operators with a non-empty name, keyed and ordered by xIndex; takes no
                        // parameters.
                        ls_Sql = @" SELECT xIndex As ValueMember, Operator As DisplayMember FROM D_Operator Where Operator <> '' ORDER BY xIndex";
                        break;

                    #endregion

                    #region >>> Series 행인 통합계산서 등

                    case 11:
                        // Takes no parameters; lists series whose Outdr_Type is 0, with the series
                        // value used as both value and text.
                        ls_Sql = @"SELECT Series as ValueMember, Series as DisplayMember FROM M_Series Where Outdr_Type = 0 Order By DispOrder";
                        break;

                    #endregion

                    #region << 누전차단기

                    case 12: //누전차단기 정격 감도전류
                        // DISTINCT gives one entry per leakage current value, and that value is
                        // used as both value and text.
                        ls_Sql = @"SELECT distinct Current_Leakage As DisplayMember,  Current_Leakage As ValueMember FROM M_LeakageBreaker Order By Current_Leakage";
                        break;

                    #endregion

                    #region >>> 실내기 Type (Single N-Ver)

                    case 13:
                        // Indoor types from the _SN group query, filtered by series, refrigerant
                        // kind and outdoor type, with the CondDiscon filter added.
                        ls_Sql = @" SELECT M_IndrType.INDR_Type AS ValueMember, M_IndrType.INDR_TypeName_F AS ModelName_F, M_IndrType.INDR_TypeName_G AS ModelName_G, M_Language.Message AS DisplayMember
                                    FROM (Q_IndrTypeGr_SN INNER JOIN M_IndrType ON (Q_IndrTypeGr_SN.Series = M_IndrType.Series) AND (Q_IndrTypeGr_SN.INDR_Type = M_IndrType.INDR_Type)) LEFT JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No
                                    WHERE Q_IndrTypeGr_SN.Series = {0} And Q_IndrTypeGr_SN.Refg_Kind = {1} And Q_IndrTypeGr_SN.OutDR_Type = {2} AND " + CondDiscon("M_IndrType") + @" ORDER BY M_IndrType.DispOrder";

                        // The series and refrigerant kind go through StringAdd; the outdoor type
                        // in ps_Para[2] does not.
                        ls_Sql = String.Format(ls_Sql, StringAdd(ps_Para[0]), StringAdd(ps_Para[1]), ps_Para[2]);
                        break;

                    #endregion

                    #region >>> 실내기 Model (N-ver)

                    case 14:
                        // Takes four parameters in the order series, refrigerant kind, outdoor
                        // type, indoor type. The brand picks _F or _G names as in kind 2.
                        if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "0")
                        {
                            ls_Sql = @"SELECT M_Indr_Select_SN.INDR_Model As ValueMember, M_Indoor.INDR_Name_F As DisplayMember
                                        FROM M_Indr_Select_SN INNER JOIN M_Indoor ON M_Indr_Select_SN.INDR_Model = M_Indoor.INDR_Model
                                        WHERE M_Indr_Select_SN.Series = {0} AND M_Indr_Select_SN.Refg_Kind = {1} AND M_Indr_Select_SN.OutDR_Type = {2} AND M_Indr_Select_SN.INDR_Type = {3} AND (M_Indoor.INDR_Name_F <> '' And M_Indoor.INDR_Name_F Is Not Null) AND (M_Indoor.Discon_Flg = 0 or M_Indoor.Discon_Flg Is Null) ORDER BY Select_Order";
                        }
                        else
                        {
                            ls_Sql = @"SELECT M_Indr_Select_SN.INDR_Model As ValueMember, M_Indoor.INDR_Name_G As DisplayMember
                                        FROM M_Indr_Select_SN INNER JOIN M_Indoor ON M_Indr_Select_SN.INDR_Model = M_Indoor.INDR_Model
                                        WHERE M_Indr_Select_SN.Series = {0} AND M_Indr_Select_SN.Refg_Kind = {1} AND M_Indr_Select_SN.OutDR_Type = {2} AND M_Indr_Select_SN.INDR_Type = {3} AND (M_Indoor.INDR_Name_G <> '' And M_Indoor.INDR_Name_G Is Not Null) AND (M_Indoor.Discon_Flg = 0 or M_Indoor.Discon_Flg Is Null) ORDER BY Select_Order";
                        }

                        ls_Sql = String.Format(ls_Sql, StringAdd(ps_Para[0]), StringAdd(ps_Para[1]), ps_Para[2], ps_Para[3]);
                        break;

                    #endregion

                    #region >>> 실외기 Model

                    case 15:
                        if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "0")
                        {
                            // Outdoor models listed in M_Indr_Connect_SN for one series and the
                            // indoor model in ps_Para[1], with the same brand name switch and
                            // discontinued filter.
                            ls_Sql = @"SELECT M_Indr_Connect_SN.OutDR_Model As ValueMember, M_Outdoor.OutDR_Name_F As DisplayMember
                                        FROM M_Indr_Connect_SN INNER JOIN M_Outdoor ON M_Indr_Connect_SN.OutDR_Model = M_Outdoor.OutDR_Model
                                        WHERE M_Indr_Connect_SN.Series = {0} AND M_Indr_Connect_SN.INDR_Model = {1} AND (M_Outdoor.OutDR_Name_F <> '' And M_Outdoor.OutDR_Name_F Is Not Null) AND (M_Outdoor.Discon_Flg = 0 or M_Outdoor.Discon_Flg Is Null) ORDER BY Select_Order";
                        }
                        else
                        {
                            ls_Sql = @"SELECT M_Indr_Connect_SN.OutDR_Model As ValueMember, M_Outdoor.OutDR_Name_G As DisplayMember
                                        FROM M_Indr_Connect_SN INNER JOIN M_Outdoor ON M_Indr_Connect_SN.OutDR_Model = M_Outdoor.OutDR_Model
                                        WHERE M_Indr_Connect_SN.Series = {0} AND M_Indr_Connect_SN.INDR_Model = {1} AND (M_Outdoor.OutDR_Name_G <> '' And M_Outdoor.OutDR_Name_G Is Not Null) AND (M_Outdoor.Discon_Flg = 0 or M_Outdoor.Discon_Flg Is Null) ORDER BY Select_Order";
                        }

                        ls_Sql = String.Format(ls_Sql, StringAdd(ps_Para[0]), ps_Para[1]);
                        break;

                    #endregion

                    #region >>> 풍량 Level

                    case 16:
                        // Uses an INNER JOIN here, so a level without an M_Language row is dropped
                        // rather than shown with no text.
                        ls_Sql = @"SELECT M_AirFlow_Level.Level_ID As ValueMember, M_Language.Message As DisplayMember
                                    FROM M_AirFlow_Level INNER JOIN M_Language ON M_AirFlow_Level.Msg_No = M_Language.Msg_No ORDER BY M_AirFlow_Level.DispOrder";
                        break;

                    #endregion

                    #region >>> Floor

                    case 17:
                        // Called before the D_Floor select, so it runs first every time the floor
                        // list is built.
                        get_D_Floor(-1);

                        ls_Sql = @" SELECT FloorIndex As ValueMember, FloorName As DisplayMember FROM D_Floor ORDER BY FloorIndex";
                        break;

                    #endregion

                    #region >>> 사용가능 Series (메인에서 제외)

                    case 18:
                        // Same list as kind 11, without the series passed in ps_Para[0].
                        ls_Sql = @"SELECT Series as ValueMember, Series as DisplayMember FROM M_Series Where Outdr_Type = 0 And Series <> {0} Order By DispOrder";

                        ls_Sql = String.Format(ls_Sql, StringAdd(ps_Para[0]));

                        break;

                    #endregion

                    #region <<<<<<  Main 선택옵션 항목 (1205)

                    case 19:
                        // Large option groups; the Uoption_LNo values listed here are the key that
                        // kinds 6 and 7 filter on.
                        ls_Sql = @" SELECT M_Uoption_Large.Uoption_LNo As ValueMember, M_Language.Message As DisplayMember FROM M_Uoption_Large LEFT JOIN M_Language ON M_Uoption_Large.Msg_No = M_Language.Msg_No ORDER BY M_Uoption_Large.Uoption_LNo";
                        break;

                    #endregion

                    #region >>> 실내기 Type(화이트 리스트에)

                    case 20:
                        // Indoor types of one series from the _SN group. Discon_Flg is returned as
                        // a column, but no discontinued filter is applied.
                        ls_Sql = @" SELECT M_IndrType.INDR_Type AS ValueMember, M_Language.Message AS DisplayMember, M_IndrType.Discon_Flg As Discon_Flg
                                     FROM (Q_IndrTypeGr_SN INNER JOIN M_IndrType ON (Q_IndrTypeGr_SN.Series = M_IndrType.Series) AND (Q_IndrTypeGr_SN.INDR_Type = M_IndrType.INDR_Type)) LEFT JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No
                                      WHERE Q_IndrTypeGr_SN.Series = {0} ORDER BY M_IndrType.DispOrder";

                        ls_Sql = String.Format(ls_Sql, StringAdd(ps_Para[0]));
                        break;

                    #endregion

                    #region >>> 추가기능 항목 (itemtype)

                    case 21:
                        // Option item types with their Discon_Flg, in DispOrder; takes no
                        // parameters.
                        ls_Sql = @" SELECT M_OptionType_Est.OptionType As ValueMember, M_Language.Message As DisplayMember, M_OptionType_Est.Discon_Flg As Discon_Flg FROM M_OptionType_Est LEFT JOIN M_Language ON M_OptionType_Est.Msg_No = M_Language.Msg_No ORDER BY M_OptionType_Est.DispOrder";
                        break;

                    #endregion

                    #region >>> 실내기 Type(화이트 리스트에) 단수형 공급 추가

                    case 22:
                        ls_Sql = @" SELECT M_IndrType.INDR_Type AS ValueMember, M_Language.Message AS DisplayMember, M_IndrType.Discon_Flg As Discon_Flg
                                     FROM (Q_IndrTypeGr INNER JOIN M_IndrType ON (Q_IndrTypeGr.Series = M_IndrType.Series) AND (Q_IndrTypeGr.INDR_Type = M_IndrType.INDR_Type)) LEFT JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No
                                      WHERE Q_IndrTypeGr.Series = {0} And Q_IndrTypeGr.INDR_Type < {1} ORDER BY M_IndrType.DispOrder";

                        // The upper bound on INDR_Type is passed as a fixed {1} argument here,
                        // while kinds 1 and 28 write their bound directly into the text.
                        ls_Sql = String.Format(ls_Sql, StringAdd(ps_Para[0]),30000);
                        break;

                    #endregion

                    #region >>> 실외기 Type(화이트 리스트에) 단수형 공급 추가

                    case 23:
                        // Same rows as kind 4 but without the CondDiscon filter; returns
                        // Discon_Flg instead of the name columns.
                        ls_Sql = @" SELECT M_OutdrType.OutDR_Type As ValueMember, M_Language.Message As DisplayMember, M_OutdrType.Discon_Flg As Discon_Flg
                                     FROM (M_OutdrType INNER JOIN Q_OutdrTypeGr ON M_OutdrType.OutDR_Type = Q_OutdrTypeGr.OutDR_Type) LEFT JOIN M_Language ON M_OutdrType.Msg_No = M_Language.Msg_No
                                      WHERE Q_OutdrTypeGr.Series = {0} AND (M_OutdrType.BrandFlag = 0 or M_OutdrType.BrandFlag = {1})
                                       ORDER BY M_OutdrType.DispOrder";
                        ls_Sql = String.Format(ls_Sql, StringAdd(ps_Para[0]), i);
                        break;

                    #endregion

                    #region >>> 실내기 Type

                    case 24:

                        ls_Sql = @"SELECT M_IndrType.INDR_Type As ValueMember, M_Language.Message As DisplayMember
                        FROM M_Connectin_Pattern INNER JOIN(M_IndrType INNER JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No)
                        ON M_Connectin_Pattern.CombinationNo = M_IndrType.INDR_Type WHERE M_Connectin_Pattern.OutDR_Model = {0} AND M_IndrType.Series = {1}
                        ORDER BY M_IndrType.DispOrder";

                        // The arguments are swapped relative to their array order: ps_Para[1]
                        // fills the outdoor model {0}, and ps_Para[0] fills the series {1}. Types
                        // come from M_Connectin_Pattern rows whose CombinationNo equals an
                        // INDR_Type.
                        ls_Sql = String.Format(ls_Sql, ps_Para[1], StringAdd(ps_Para[0]));
                        break;

                    #endregion

                    #region >>> ComBbox 조합이 얻어지지 않았을때 이기종 정보를 가져오기 위해
                    case 25:
                        if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "0")
                        {
                            // {2} is a column name of M_Connectin_Pattern supplied by the caller,
                            // so the same text reads whichever model column is named in both the
                            // select list and the join.
                            ls_Sql = @"SELECT M_Connectin_Pattern.{2} As ValueMember, M_Indoor.INDR_Name_F As DisplayMember
                                                            FROM M_Connectin_Pattern INNER JOIN M_Indoor ON M_Connectin_Pattern.{2} = M_Indoor.INDR_Model
                                                            WHERE M_Connectin_Pattern.OutDR_Model = {0} AND (M_Indoor.INDR_Name_F <> '' And M_Indoor.INDR_Name_F Is Not Null)
                                                            AND M_Connectin_Pattern.CombinationNo = {1}";
                        }
                        else
                        {
                            ls_Sql = @"SELECT M_Connectin_Pattern.{2} As ValueMember, M_Indoor.INDR_Name_G As DisplayMember
                                                            FROM M_Connectin_Pattern INNER JOIN M_Indoor ON M_Connectin_Pattern.{2} = M_Indoor.INDR_Model
                                                            WHERE M_Connectin_Pattern.OutDR_Model = {0} AND (M_Indoor.INDR_Name_G <> '' And M_Indoor.INDR_Name_G Is Not Null)
                                                            AND M_Connectin_Pattern.CombinationNo = {1}";
                        }

                        // ps_Para[1] is the outdoor model, ps_Para[2] the combination number and
                        // ps_Para[3] the column name, so the array needs at least four entries.
                        ls_Sql = String.Format(ls_Sql, ps_Para[1], ps_Para[2], ps_Para[3]);
                        break;

                    #endregion

                    #region >>> 실외기 Type (White List)

                    case 26:
                        // Like kind 4, but with no BrandFlag filter.
                        ls_Sql = @" SELECT M_OutdrType.OutDR_Type As ValueMember, M_OutdrType.OutDR_TypeName_F AS ModelName_F, M_OutdrType.OutDR_TypeName_G AS ModelName_G, M_OutdrType.Discon_Flg AS Discon_Flg, M_OutdrType.InternalUpdates AS InternalUpdates, M_Language.Message As DisplayMember
FROM (M_OutdrType INNER JOIN Q_OutdrTypeGr ON M_OutdrType.OutDR_Type = Q_OutdrTypeGr.OutDR_Type) LEFT JOIN M_Language ON M_OutdrType.Msg_No = M_Language.Msg_No
WHERE Q_OutdrTypeGr.Series = {0} AND " + CondDiscon("M_OutdrType")
 + " ORDER BY M_OutdrType.DispOrder";

                        ls_Sql = String.Format(ls_Sql, StringAdd(ps_Para[0]));
                        break;
                    #endregion

                    #region  >>> 주문생산이 가능한 시리즈 
                    case 27:

                        // Series offered for the district in ps_Para[0] whose DispOrder matches a
                        // menu button with a positive Pos_Nbr, the brand in ps_Para[2] and the
                        // zone in ps_Para[1]. DISTINCT removes duplicates that come from several
                        // matching rows.
                        ls_Sql = @" SELECT Distinct M_Series.Series AS ValueMember, M_Language.Message AS DisplayMember, M_Series.DispOrder As DispOrder
                                                    FROM((M_Series INNER JOIN M_Available_Series ON M_Series.Series = M_Available_Series.Series)
                                                      INNER JOIN M_Language ON M_Series.MsgNo = M_Language.Msg_No)
                                                      INNER JOIN M_MenuButton ON M_Series.DispOrder = M_MenuButton.Btn_Index
                                                      WHERE(((M_Series.DispOrder) > 0) AND((M_Available_Series.District) = {0})
                                                      AND((M_MenuButton.Pos_Nbr) > 0) AND((M_MenuButton.Brand) = {2}) AND ((M_MenuButton.Dst_Zone) = {1})) ORDER BY DispOrder";
                        // None of the three values goes through StringAdd.
                        ls_Sql = String.Format(ls_Sql, ps_Para[0], ps_Para[1], ps_Para[2]);
                        break;
                    #endregion

                    #region >>> 실내기 Type

                    case 28:

                        // Like kind 1 with one parameter, minus the CondDiscon filter and the
                        // Refg_Kind, Discon_Flg and InternalUpdates columns.
                        ls_Sql = @" SELECT M_IndrType.INDR_Type AS ValueMember, M_IndrType.INDR_TypeName_F AS ModelName_F, M_IndrType.INDR_TypeName_G AS ModelName_G, M_Language.Message AS DisplayMember
FROM (Q_IndrTypeGr INNER JOIN M_IndrType ON (Q_IndrTypeGr.Series = M_IndrType.Series) AND (Q_IndrTypeGr.INDR_Type = M_IndrType.INDR_Type)) LEFT JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No
WHERE Q_IndrTypeGr.Series = {0} And Q_IndrTypeGr.INDR_Type < 29000 ORDER BY M_IndrType.DispOrder";
                        ls_Sql = String.Format(ls_Sql, StringAdd(ps_Para[0]));
                        break;

                    #endregion


                    #region >>> 실외기 Type

                    case 29:
                        // Outdoor types of a series, with neither a brand filter nor a
                        // discontinued filter.
                        ls_Sql = @" SELECT M_OutdrType.OutDR_Type As ValueMember, M_OutdrType.OutDR_TypeName_F AS ModelName_F, M_OutdrType.OutDR_TypeName_G AS ModelName_G, M_Language.Message As DisplayMember
                                     FROM (M_OutdrType INNER JOIN Q_OutdrTypeGr ON M_OutdrType.OutDR_Type = Q_OutdrTypeGr.OutDR_Type) LEFT JOIN M_Language ON M_OutdrType.Msg_No = M_Language.Msg_No
                                      WHERE Q_OutdrTypeGr.Series = {0} ORDER BY M_OutdrType.DispOrder";
                        ls_Sql = String.Format(ls_Sql, StringAdd(ps_Para[0]));
                        break;

                    #endregion

                    #region >>> 실외기 Type

                    case 30:
                        // Brand-filtered like kind 4, but without CondDiscon or the Discon_Flg
                        // column.
                        ls_Sql = @" SELECT M_OutdrType.OutDR_Type As ValueMember, M_OutdrType.OutDR_TypeName_F AS ModelName_F, M_OutdrType.OutDR_TypeName_G AS ModelName_G, M_Language.Message As DisplayMember
                                     FROM (M_OutdrType INNER JOIN Q_OutdrTypeGr ON M_OutdrType.OutDR_Type = Q_OutdrTypeGr.OutDR_Type) LEFT JOIN M_Language ON M_OutdrType.Msg_No = M_Language.Msg_No
                                      WHERE Q_OutdrTypeGr.Series = {0} AND (M_OutdrType.BrandFlag = 0 or M_OutdrType.BrandFlag = {1})
                                       ORDER BY M_OutdrType.DispOrder";
                        ls_Sql = String.Format(ls_Sql, StringAdd(ps_Para[0]), i);
                        break;

                    #endregion

                    #region >>>  실내기 Model (N-ver) (자동추천시스템)
                    case 31:
                        // Same filter and parameter order as kind 14, but returns every M_Indoor
                        // column and an empty DisplayMember. It always filters on the _F name,
                        // whatever the brand.
                        ls_Sql = @"SELECT M_Indr_Select_SN.INDR_Model As ValueMember, M_Indoor.*, '' As DisplayMember
                                        FROM M_Indr_Select_SN INNER JOIN M_Indoor ON M_Indr_Select_SN.INDR_Model = M_Indoor.INDR_Model
                                        WHERE M_Indr_Select_SN.Series = {0} AND M_Indr_Select_SN.Refg_Kind = {1} AND M_Indr_Select_SN.OutDR_Type = {2} AND M_Indr_Select_SN.INDR_Type = {3} AND (M_Indoor.INDR_Name_F <> '' And M_Indoor.INDR_Name_F Is Not Null) AND (M_Indoor.Discon_Flg = 0 or M_Indoor.Discon_Flg Is Null) ORDER BY Select_Order";

                        ls_Sql = String.Format(ls_Sql, StringAdd(ps_Para[0]), StringAdd(ps_Para[1]), ps_Para[2], ps_Para[3]);
                        break;
                    #endregion

                    #region >>> 통합계산서(실별설정 연동)용 실내기 Type

                    case 32:

                        // {2} names the M_Connectin_Pattern column joined to M_Indr_Select, as in
                        // kind 25.
                        ls_Sql = @"SELECT M_IndrType.INDR_Type As ValueMember, M_Language.Message As DisplayMember
                        FROM(M_Connectin_Pattern INNER JOIN M_Indr_Select ON M_Connectin_Pattern.{2} = M_Indr_Select.INDR_Model) INNER JOIN (M_Language INNER JOIN M_IndrType ON M_Language.Msg_No = M_IndrType.Msg_No) ON(M_Indr_Select.INDR_Type = M_IndrType.INDR_Type) AND(M_Indr_Select.Series = M_IndrType.Series) WHERE M_Connectin_Pattern.OutDR_Model  = {0} AND M_Indr_Select.Series  = {1} ORDER BY M_IndrType.DispOrder";

                        // As in kind 24, ps_Para[1] is the outdoor model and ps_Para[0] the
                        // series; ps_Para[2] is the column name.
                        ls_Sql = String.Format(ls_Sql, ps_Para[1], StringAdd(ps_Para[0]), ps_Para[2]);
                        break;

                    #endregion

                    #region >>> 실내기 Model (이기종 통합계산서용)

                    case 33:
                        if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "0")
                        {
                            // {1} is again a column named by the caller. The T_MLConnect join
                            // keeps combinations whose CombinationNo matches an INDR_ModelCD row.
                            ls_Sql = @"SELECT M_Connectin_Pattern.{1} AS ValueMember, M_Indoor.INDR_Name_F AS DisplayMember
FROM(M_Connectin_Pattern INNER JOIN M_Indoor ON M_Connectin_Pattern.{1} = M_Indoor.INDR_Model) INNER JOIN T_MLConnect ON M_Connectin_Pattern.CombinationNo = T_MLConnect.INDR_ModelCD WHERE (M_Indoor.INDR_Name_F <> '' And M_Indoor.INDR_Name_F  Is Not Null) AND M_Connectin_Pattern.OutDR_Model = {0}";

                        }
                        else
                        {
                            ls_Sql = @"SELECT M_Connectin_Pattern.{1} AS ValueMember, M_Indoor.INDR_Name_G AS DisplayMember
FROM(M_Connectin_Pattern INNER JOIN M_Indoor ON M_Connectin_Pattern.{1} = M_Indoor.INDR_Model) INNER JOIN T_MLConnect ON M_Connectin_Pattern.CombinationNo = T_MLConnect.INDR_ModelCD WHERE (M_Indoor.INDR_Name_G <> '' And M_Indoor.INDR_Name_G  Is Not Null) AND M_Connectin_Pattern.OutDR_Model = {0}";

                        }
                        // ps_Para[1] fills the outdoor model and ps_Para[3] the column name, so
                        // four entries are needed.
                        ls_Sql = String.Format(ls_Sql, ps_Para[1], ps_Para[3]);
                        break;
                    #endregion

                }
  
                // Empty text means the kind was not listed or kind 1 got the wrong parameter
                // count; in that case the combo is left as it was.
                if (ls_Sql != "")
                {
                    // A header row is considered only when the result is positive; otherwise the
                    // table is bound exactly as returned.
                    if (executeSelectQuery(ls_Sql, ref dt) > 0)
                    {
                        if (pi_param.Length > 0)
                        {
                            // Modes 1 and 2 put a row with value -1 first, with a localized
                            // caption fetched by message number. InsertAt(row, 0) makes it the top
                            // item.
                            if (pi_param[0] == 1) //전체인원
                            {
                                DataRow row = dt.NewRow();
                                row["ValueMember"] = -1;
                                row["DisplayMember"] =  Get_Language(270);
                                dt.Rows.InsertAt(row, 0);
                            }
                            else if (pi_param[0] == 2) //선택
                            {
                                DataRow row = dt.NewRow();
                                row["ValueMember"] = -1;
                                row["DisplayMember"] = Get_Language(549);
                                dt.Rows.InsertAt(row, 0);
                            }
                            else if (pi_param[0] == 3) //전체
                            {
                                DataRow row = dt.NewRow();
                                // Mode 3 uses the string "all" as its value, unlike the numeric -1
                                // and 0 of the other modes.
                                row["ValueMember"] = "all";
                                row["DisplayMember"] =  Get_Language(720);
                                dt.Rows.InsertAt(row, 0);
                            }
                            else if (pi_param[0] == 4) //전체
                            {
                                // Modes 4 and 5 add their value-0 row only when the query returned
                                // two or more rows. For example, with a single model no header is
                                // added, and that model stays the only choice.
                                if (dt.Rows.Count > 1)
                                {
                                    DataRow row = dt.NewRow();
                                    row["ValueMember"] = 0;
                                    row["DisplayMember"] = Get_Language(720);
                                    dt.Rows.InsertAt(row, 0);
                                }
                            }
                            else if (pi_param[0] == 5) //공백
                            {
                                if (dt.Rows.Count > 1)
                                {
                                    DataRow row = dt.NewRow();
                                    row["ValueMember"] = 0;
                                    row["DisplayMember"] = " ";
                                    dt.Rows.InsertAt(row, 0);
                                }
                            }
                        }
                        // Binding happens after the header insert so that the combo shows the
                        // header row.
                        ConbBoxData(cmb, dt);
                    }
                    else
                    {
                        // A non-positive result still binds whatever dt holds, so the combo
                        // follows the empty query.
                        ConbBoxData(cmb, dt);
                    }
                }
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Make_CombBox: " + ex.Message.ToString());
            }
            // Runs outside the try, so kinds 1, 4 and 13 go through InternalUpdate even after a
            // caught exception, or with a null dt when no query ran. The combo was already bound
            // before this step, and the returned table is the one InternalUpdate gives back.
            switch (pi_Kind)
            {
                case 1:
                case 4:
                case 13:
                    dt = InternalUpdate(dt, true);
                    break;
                    
            }
           
            return dt;
        }
        #endregion


        #region <<<<Combbox 가져오기 (0429)
        /// <summary>
        /// Returns the Uoption_LNo of each returned row in row order, so entry n of the list
        /// matches row n of the queried table. Without a positive query result, the list is empty
        /// and the combo is not rebound. This method does not read the brand preferences.
        /// </summary>
        public List<string> Make_CombBox2(ComboBox cmb, int pi_Kind, string[] ps_Para)
        {
            DataTable dt = null;
            string ls_Sql = "";
            List<string> lstData = new List<string>();

            try
            {
                cmb.DropDownHeight = 200;

                switch (pi_Kind)
                {
                    #region >>> 배관 선택옵션

                    case 1:
                        // Uoption_LNo is selected as an extra column so that the loop below can
                        // read it for each row.
                        ls_Sql = @" SELECT Uoption_LNo, Uoption_MNo As ValueMember, Option_MMsg As DisplayMember FROM M_Uoption_Middle WHERE Uoption_LNo = {0} ORDER BY Uoption_MNo";

                        ls_Sql = String.Format(ls_Sql, ps_Para[0]);
                        break;

                    #endregion

                    #region >>> 배관 선택옵션

                    case 2:
                        // Covers two large groups at once. Ordering by group and then middle
                        // number keeps each group's items together in both the combo and the list.
                        ls_Sql = @" SELECT Uoption_LNo, Uoption_MNo As ValueMember, Option_MMsg As DisplayMember FROM M_Uoption_Middle WHERE (Uoption_LNo = {0} Or Uoption_LNo = {1}) ORDER BY Uoption_LNo, Uoption_MNo";

                        ls_Sql = String.Format(ls_Sql, ps_Para[0], ps_Para[1]);
                        break;

                    #endregion
                }

                if (ls_Sql != "")
                {
                    if (executeSelectQuery(ls_Sql, ref dt) > 0)
                    {
                        ConbBoxData(cmb, dt);

                        // If reading a row fails, the exception is caught below, and the entries
                        // added so far are still returned.
                        foreach (DataRow dr in dt.Rows)
                        {
                            lstData.Add(dr["Uoption_LNo"].ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Make_CombBox2: " + ex.Message.ToString());
            }

            return lstData;
        }
        #endregion
    }
    #endregion
}
