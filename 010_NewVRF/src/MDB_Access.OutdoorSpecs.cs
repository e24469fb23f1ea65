/*
 * Reads outdoor-unit master data from the database and turns it into single values or tables for
 * the rest of the partial class MDB_Access. Each method builds SQL text with String.Format and
 * runs it through executeSelectQuery into a DataTable passed by ref. It then takes what it needs,
 * such as one field, a copy of the table, or two bounding rows, and on the normal path releases
 * the table with releaseDataTable. The four temperature and coefficient methods find the nearest
 * table row at or below the input and the nearest at or above it, then hand both points to
 * ClsSTC_GLB.STC_GLB.LineApproximation. Several lookups retry with OutDR_Type 0 or series V2 when
 * the first query returns no rows. Exceptions inside each method's try block are reported through
 * SubMessageOut(1, ...), and the method returns a sentinel number, an empty string or null instead
 * of throwing.
 */
using System;
using System.Data;
using ClosedXML.Excel;

namespace NewVRF
{
    //*********************************************************************
    //* 機　能：Access  DBテーブルデータ変換用
    //* （注）：使用前提＝どのDBのRecordsetオブジェクトも共通で使うため、DAOを使用
    //*     ：DBはIDの@後をPWとする
    //* 作成日：2013/02/20
    //*********************************************************************

    public partial class MDB_Access
    {
        /// <summary>
        /// Dry_WetTempマスターテーブルのWBT取得
        /// </summary>
        /// <param name="ps_HC_Kind">冷暖房区分　C=冷房、H=暖房</param>
        /// <param name="pd_DBT">DBT値</param>
        /// <returns>計算結果</returns>
        public double Get_DBTempDafaultWBT(string ps_HC_Kind, double pd_DBT)
        {
            // clsDA is used only by the SN/ML cooling path below, which first reads a group number
            // and then a per-group WBT.
            NewVRF.Modure.DataAccessIF_Class clsDA = new NewVRF.Modure.DataAccessIF_Class();
            // Starts at -99, so unless the SN/ML path produces a value of zero or more, the dd_Rtn
            // < 0 test sends control to the table interpolation below.
            double dd_Rtn = -99;

            DataTable dt = null;
            string ls_SQL = "";
            string ls_SQL_Base = "";
            // Index 0 holds the nearest table row at or below the input DBT and index 1 the
            // nearest at or above it. Together they form the two points for the approximation.
            double[] WBT_Point = new double[2];
            double[] DBT_Point = new double[2];

            try
            {
                // Only the SN and ML series try the group-based lookup first, and only when an
                // outdoor model is chosen and the global heating/cooling kind is C. This test
                // reads Utils._DW_HC_Kind, not the ps_HC_Kind argument.
                if (Utils._DW_Series == "SN" || Utils._DW_Series == "ML")
                {
                    if (Utils._DW_OutDR_Model != "" && Utils._DW_HC_Kind == "C")
                    {
                        int li_GroupNO = clsDA.Get_GroupNO_M_DWC_SP(Utils._DW_Series, Utils._DW_OutDR_Model);
                        // A negative group number means no group was found, so dd_Rtn stays
                        // negative and the generic table path runs.
                        if (li_GroupNO < 0)
                        { dd_Rtn = -99; }
                        else
                        {
                            // The group lookup gets the pd_DBT argument together with the global
                            // kind and the group number.
                            dd_Rtn = clsDA.Get_DBTempDafaultWBT_SP(Utils._DW_HC_Kind, pd_DBT, li_GroupNO);
                        }
                    }
                }
                // Any negative result falls back to M_Dry_WetTemp, whether it is the initial -99
                // or a negative value from the group lookup.
                if (dd_Rtn < 0)
                {
                    //2013/12/16 RAC 20132_1301総合評価 PRG-1501
                    ls_SQL_Base = " SELECT HC_Kind, DBTemp, WBTemp FROM M_Dry_WetTemp WHERE HC_Kind = {0} And DBTemp <= {1} And Series = {2} Order By DBTemp desc";

                    // Lower bound: DBTemp <= input, ordered descending, so row 0 is the largest
                    // table DBT not above pd_DBT for the current Utils._Series. ps_HC_Kind picks
                    // the C or H rows.
                    ls_SQL = String.Format(ls_SQL_Base, StringAdd(ps_HC_Kind), Utils.ConvertDecimalSeparator(pd_DBT), StringAdd(Utils._Series));
                    if (executeSelectQuery(ls_SQL, ref dt) > 0)
                    {
                        WBT_Point[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["WBTemp"].ToString());
                        DBT_Point[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["DBTemp"].ToString());
                    }
                    else
                    {
                        // If the current series has no row at or below the input, the same query
                        // is repeated with series V2. Only when that also finds nothing does the
                        // method return -9999 without interpolating.
                        ls_SQL = String.Format(ls_SQL_Base, StringAdd(ps_HC_Kind), Utils.ConvertDecimalSeparator(pd_DBT), StringAdd("V2"));
                        if (executeSelectQuery(ls_SQL, ref dt) > 0)
                        {
                            WBT_Point[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["WBTemp"].ToString());
                            DBT_Point[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["DBTemp"].ToString());
                        }
                        else
                        {
                            return -9999; //無接続
                        }
                    }

                    // Upper bound: DBTemp >= input, ordered ascending, so row 0 is the smallest
                    // table DBT not below pd_DBT, with the same V2 retry. When pd_DBT equals a
                    // table DBTemp, both bounds come from that same row.
                    ls_SQL_Base = " SELECT HC_Kind, DBTemp, WBTemp FROM M_Dry_WetTemp WHERE HC_Kind = {0} And DBTemp >= {1} And Series = {2} Order By DBTemp";
                    ls_SQL = string.Format(ls_SQL_Base, StringAdd(ps_HC_Kind), Utils.ConvertDecimalSeparator(pd_DBT), StringAdd(Utils._Series));
                    if (executeSelectQuery(ls_SQL, ref dt) > 0)
                    {
                        WBT_Point[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["WBTemp"].ToString());
                        DBT_Point[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["DBTemp"].ToString());
                    }
                    else
                    {
                        ls_SQL = String.Format(ls_SQL_Base, StringAdd(ps_HC_Kind), Utils.ConvertDecimalSeparator(pd_DBT), StringAdd("V2"));
                        if (executeSelectQuery(ls_SQL, ref dt) > 0)
                        {
                            WBT_Point[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["WBTemp"].ToString());
                            DBT_Point[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["DBTemp"].ToString());
                        }
                        else
                        {
                            return -9999; //無接続
                        }
                    }

                    // dt was reused by every query above through ref, so one release here covers
                    // the last table read.
                    releaseDataTable(ref dt);
                    // DBTs are the x bounds and WBTs the y bounds, with pd_DBT as the x value.
                    // Example: input 27.5 with rows (27, 19) below and (28, 20) above passes 27,
                    // 28, 19, 20, 27.5. The two rows can come from different series if only one
                    // side needed the V2 retry.
                    dd_Rtn = ClsSTC_GLB.STC_GLB.LineApproximation(DBT_Point[0], DBT_Point[1], WBT_Point[0], WBT_Point[1], pd_DBT);
                }
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_DBTempDafaultHumidity: " + ex.Message.ToString());
                // An exception gives -999, which callers can tell apart from the -9999 returned
                // when a bounding row is missing.
                dd_Rtn = -999;
            }
            return dd_Rtn;
        }

        /// <summary>
        /// Dry_WetTempマスターテーブルのDBT取得
        /// </summary>
        /// <param name="ps_HC_Kind">冷暖房区分　C=冷房、H=暖房</param>
        /// <param name="pd_DBT">DBT値</param>
        /// <returns>計算結果</returns>
        public double Get_WBTempDafaultDBT(string ps_HC_Kind, double pd_WBT)
        {
            double dd_Rtn = 0;
            DataTable dt = null;
            string ls_SQL = "";
            double[] WBT_Point = new double[2];
            double[] DBT_Point = new double[2];

            try
            {
                //2013/12/16 RAC 20132_1301総合評価 PRG-1501
                ls_SQL = " SELECT HC_Kind, DBTemp, WBTemp FROM M_Dry_WetTemp WHERE HC_Kind = {0} And WBTemp <= {1} And Series = {2} Order By DBTemp desc";
                // Lower bound on WBT: rows with WBTemp <= pd_WBT for Utils._Series. They are
                // ordered by DBTemp descending, so row 0 is the row with the highest DBT among
                // them. There is no V2 retry here, unlike the DBT lookup.
                ls_SQL = string.Format(ls_SQL, StringAdd(ps_HC_Kind), Utils.ConvertDecimalSeparator(pd_WBT), StringAdd(Utils._Series));
                if (executeSelectQuery(ls_SQL, ref dt) > 0)
                {
                    WBT_Point[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["WBTemp"].ToString());
                    DBT_Point[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["DBTemp"].ToString());
                }
                else
                {
                    return -9999; //無接続
                }

                ls_SQL = " SELECT HC_Kind, DBTemp, WBTemp FROM M_Dry_WetTemp WHERE HC_Kind = {0} And WBTemp >= {1} And Series = {2} Order By DBTemp";
                // Upper bound: WBTemp >= pd_WBT in ascending DBT order. If either side finds no
                // row, the method returns -9999 before interpolating.
                ls_SQL = string.Format(ls_SQL, StringAdd(ps_HC_Kind), Utils.ConvertDecimalSeparator(pd_WBT), StringAdd(Utils._Series));
                if (executeSelectQuery(ls_SQL, ref dt) > 0)
                {
                    WBT_Point[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["WBTemp"].ToString());
                    DBT_Point[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["DBTemp"].ToString());
                }
                else
                {
                    return -9999; //無接続
                }

                // Both queries shared dt, so this single release frees the table from the second
                // query.
                releaseDataTable(ref dt);
                // The axes are swapped compared with Get_DBTempDafaultWBT: WBTs are the x bounds
                // and DBTs the y bounds, with pd_WBT as x. Example: rows (WBT 19, DBT 27) and (WBT
                // 20, DBT 28) with input 19.5 pass 19, 20, 27, 28, 19.5.
                dd_Rtn = ClsSTC_GLB.STC_GLB.LineApproximation(WBT_Point[0], WBT_Point[1], DBT_Point[0], DBT_Point[1], pd_WBT);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_WBTempDafaultDBT: " + ex.Message.ToString());
                // Any exception is logged and turned into -999.
                dd_Rtn = -999;
            }
            return dd_Rtn;
        }

        /// <summary>
        /// 暖房能力補正用係数マスターテーブルのWBT基準の除湿係数取得
        /// </summary>
        /// <param name="ps_Series">シリーズ</param>
        /// <param name="pd_WBT">WBT値</param>
        /// <returns>計算結果</returns>
        public double Get_Defrosting_Coefficient_WBT(string ps_Series, double pd_WBT)
        {
            double dd_Rtn = 0;
            DataTable dt = null;
            string ls_SQL = "";
            double[] WBT_Point = new double[2];
            double[] Dfrost_Point = new double[2];

            try
            {
                //2013/12/16 RAC 20132_1301総合評価 PRG-1501
                ls_SQL = " SELECT  WBTemp, Defrost_Coeff FROM M_Dry_WetTemp WHERE HC_Kind = 'H' And WBTemp <= {0} And Series = {1} Order By DBTemp desc";
                // Reads heating rows (HC_Kind fixed to 'H') of M_Dry_WetTemp for the ps_Series
                // argument, not Utils._Series. Row 0 is the row with the highest DBT among those
                // whose WBTemp is at or below pd_WBT.
                ls_SQL = string.Format(ls_SQL, Utils.ConvertDecimalSeparator(pd_WBT), StringAdd(ps_Series));
                if (executeSelectQuery(ls_SQL, ref dt) > 0)
                {
                    WBT_Point[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["WBTemp"].ToString());
                    Dfrost_Point[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Defrost_Coeff"].ToString());
                }
                else
                {
                    return -9999; //無接続
                }

                ls_SQL = " SELECT  WBTemp, Defrost_Coeff FROM M_Dry_WetTemp WHERE HC_Kind = 'H' And WBTemp >= {0} And Series = {1} Order By DBTemp";
                // The upper bound mirrors the lower one, with WBTemp >= pd_WBT and ascending DBT
                // order. There is no series fallback, so a missing side returns -9999.
                ls_SQL = string.Format(ls_SQL, Utils.ConvertDecimalSeparator(pd_WBT), StringAdd(ps_Series));
                if (executeSelectQuery(ls_SQL, ref dt) > 0)
                {
                    WBT_Point[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["WBTemp"].ToString());
                    Dfrost_Point[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Defrost_Coeff"].ToString());
                }
                else
                {
                    return -9999; //無接続
                }

                releaseDataTable(ref dt);
                // WBTemp is x and Defrost_Coeff is y. Example: rows (-2, 0.9) and (0, 0.95) with
                // input -1 pass -2, 0, 0.9, 0.95, -1.
                dd_Rtn = ClsSTC_GLB.STC_GLB.LineApproximation(WBT_Point[0], WBT_Point[1], Dfrost_Point[0], Dfrost_Point[1], pd_WBT);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_Defrosting_Coefficient_WBT: " + ex.Message.ToString());
                dd_Rtn = -999;
            }
            return dd_Rtn;
        }

        /// <summary>
        /// 除霜係数マスターテーブルのWBT基準の除湿係数取得
        /// </summary>
        /// <param name="ps_Series">シリーズ</param>
        /// <param name="pi_OutDR_Type">室外機種別</param>
        /// <param name="pd_WBT">WBT値</param>
        /// <returns>計算結果</returns>
        public double Get_M_Defrosting_Coefficient(string ps_Series, int pi_OutDR_Type, double pd_WBT)
        {
            double dd_Rtn = 0;
            DataTable dt = null;
            string ls_SQL = "";
            double[] WBT_Point = new double[2];
            double[] Dfrost_Point = new double[2];

            try
            {
                ls_SQL = " SELECT  WBTemp, Defrost_Coeff FROM M_Defrosting_Coefficient WHERE HC_Kind = 'H' And WBTemp <= {0} And Series = {1} And OutDR_Type = {2} Order By WBTemp desc";
                // Tries the given outdoor-unit type first. Rows are ordered by WBTemp itself here,
                // so row 0 is the largest WBTemp not above pd_WBT.
                ls_SQL = string.Format(ls_SQL, Utils.ConvertDecimalSeparator(pd_WBT), StringAdd(ps_Series), pi_OutDR_Type);
                int iRtn = executeSelectQuery(ls_SQL, ref dt);
                // executeSelectQuery returning 0 means this type has no row, so the query is
                // repeated with OutDR_Type 0.
                if (iRtn == 0)
                {
                    ls_SQL = " SELECT  WBTemp, Defrost_Coeff FROM M_Defrosting_Coefficient WHERE HC_Kind = 'H' And WBTemp <= {0} And Series = {1} And OutDR_Type = {2} Order By WBTemp desc";
                    ls_SQL = string.Format(ls_SQL, Utils.ConvertDecimalSeparator(pd_WBT), StringAdd(ps_Series), 0);
                    iRtn = executeSelectQuery(ls_SQL, ref dt);
                }
                // iRtn holds the count from whichever query ran last. If it is still 0, neither
                // the given type nor type 0 had a lower bound.
                if (iRtn > 0)
                {
                    WBT_Point[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["WBTemp"].ToString());
                    Dfrost_Point[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Defrost_Coeff"].ToString());
                }
                else
                {
                    return -9999; //無接続
                }

                ls_SQL = " SELECT  WBTemp, Defrost_Coeff FROM M_Defrosting_Coefficient WHERE HC_Kind = 'H' And WBTemp >= {0} And Series = {1} And OutDR_Type = {2} Order By WBTemp";
                // The upper bound repeats the type-then-type-0 retry on its own. The two points
                // can therefore come from different OutDR_Type rows, for example a lower row under
                // the given type and an upper row found only under type 0.
                ls_SQL = string.Format(ls_SQL, Utils.ConvertDecimalSeparator(pd_WBT), StringAdd(ps_Series), pi_OutDR_Type);
                iRtn = executeSelectQuery(ls_SQL, ref dt);
                if (iRtn == 0)
                {
                    ls_SQL = " SELECT  WBTemp, Defrost_Coeff FROM M_Defrosting_Coefficient WHERE HC_Kind = 'H' And WBTemp >= {0} And Series = {1} And OutDR_Type = {2} Order By WBTemp";
                    ls_SQL = string.Format(ls_SQL, Utils.ConvertDecimalSeparator(pd_WBT), StringAdd(ps_Series), 0);
                    iRtn = executeSelectQuery(ls_SQL, ref dt);
                }
                if (iRtn > 0)
                {
                    WBT_Point[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["WBTemp"].ToString());
                    Dfrost_Point[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Defrost_Coeff"].ToString());
                }
                else
                {
                    return -9999; //無接続
                }

                releaseDataTable(ref dt);
                // WBTemp is x and Defrost_Coeff is y, approximated at pd_WBT.
                dd_Rtn = ClsSTC_GLB.STC_GLB.LineApproximation(WBT_Point[0], WBT_Point[1], Dfrost_Point[0], Dfrost_Point[1], pd_WBT);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_Defrosting_Coefficient: " + ex.Message.ToString());
                dd_Rtn = -999;
            }
            return dd_Rtn;
        }

        /// <summary>
        /// 室外機種別マスターテーブルの種別名称取得
        /// </summary>
        /// <param name="ps_Series">シリーズ</param>
        /// <param name="ps_OutDR_Type">室外機種別</param>
        /// <returns>種別名称</returns>
        public string Get_OutdoorTypeName(string ps_Series, string ps_OutDR_Type)
        {
            DataTable dt = null;
            string ls_SQL = "";
            string strTemp = "";
            try
            {
                // The join to Q_OutdrTypeGr limits the lookup to types grouped under ps_Series.
                // The LEFT JOIN to M_Language lets a type without a message row still match, with
                // a null Message.
                ls_SQL = " SELECT M_Language.Message FROM (M_OutdrType INNER JOIN Q_OutdrTypeGr ON M_OutdrType.OutDR_Type = Q_OutdrTypeGr.OutDR_Type) LEFT JOIN M_Language ON M_OutdrType.Msg_No = M_Language.Msg_No WHERE M_OutdrType.OutDR_Type = {0} AND Q_OutdrTypeGr.Series = {1}";
                // ps_OutDR_Type is placed into the SQL text as written, without StringAdd; only
                // ps_Series goes through StringAdd.
                ls_SQL = String.Format(ls_SQL, ps_OutDR_Type, StringAdd(ps_Series));
                if (executeSelectQuery(ls_SQL, ref dt) > 0)
                {
                    // Only the first matching row is read. A null Message becomes an empty string
                    // through ToString, which is also the result when there is no row or an
                    // exception occurs.
                    strTemp = dt.Rows[0]["Message"].ToString();
                }
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_OutdoorTypeName: " + ex.Message.ToString());
            }
            return strTemp;
        }

        /// <summary>
        /// 室外機Specマスターテーブルの室外機仕様情報取得
        /// </summary>
        /// <param name="pi_OutDR_Model">室外機型名</param>
        /// <returns>取得データテーブル</returns>
        public DataTable Get_OutdoorSpec(int pi_OutDR_Model)
        {
            DataTable dtTo = null;
            DataTable dt = null;
            string ls_SQL = "";
            try
            {
                ls_SQL = " SELECT * FROM M_Outdoor WHERE OutDR_Model = {0}";
                ls_SQL = String.Format(ls_SQL, pi_OutDR_Model);
                // The row count returned here is not checked; the table is copied whether it has
                // rows or not.
                executeSelectQuery(ls_SQL, ref dt);
                // DataTable.Copy gives the caller its own table with structure and data,
                // independent of dt, which is released next.
                dtTo = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                // After an exception dtTo is still null, so callers get null rather than an empty
                // table.
                SubMessageOut(1, "Get_OutdoorSpec: " + ex.Message.ToString());
            }
            return dtTo;
        }

		/// <summary>
		/// 室外機Specマスターテーブルの室外機仕様情報取得（モデル名称指定）
		/// </summary>
		/// <param name="ps_OutDR_Model">室外機型名</param>
		/// <returns>取得データテーブル</returns>
		public DataTable Get_OutdoorSpec_Model(string ps_OutDR_Name)
		{
			DataTable dtTo = null;
			DataTable dt = null;
			string ls_SQL = "";
			try
			{
				// Brand from the first row of Utils._dtPrefernce picks the name column: 0 matches
				// OutDR_Name_F, 1 matches OutDR_Name_G, and any other value matches OutDR_Name_X.
				switch (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()))
				{
					case 0:
						ls_SQL = " SELECT * FROM M_Outdoor WHERE OutDR_Name_F = {0}";
						break;
					case 1:
						ls_SQL = " SELECT * FROM M_Outdoor WHERE OutDR_Name_G = {0}";
						break;
					default:
						ls_SQL = " SELECT * FROM M_Outdoor WHERE OutDR_Name_X = {0}";
						break;
				}
                // The model name is a string, so it goes through StringAdd before being placed in
                // the WHERE clause.
                ls_SQL = String.Format(ls_SQL, StringAdd(ps_OutDR_Name));
				executeSelectQuery(ls_SQL, ref dt);
				dtTo = dt.Copy();
				releaseDataTable(ref dt);
			}
			catch (Exception ex)
			{
                SubMessageOut(1, "Get_IndoorSpec_Model: " + ex.Message.ToString());
			}
			return dtTo;
		}

        /// <summary>
        /// 室外機組合せ型名マスターテーブルの室外機情報取得
        /// </summary>
        /// <param name="ps_OutDR_Model">室外機型名</param>
        /// <returns>取得データテーブル</returns>
        public DataTable Get_OutdoorCombSpec(string ps_OutDR_Model)
        {
            DataTable dtTo = null;
            DataTable dt = null;
            string ls_SQL = "";
            try
            {
                // Returns the M_Outdoor spec row of each component of a combined model, one row
                // per M_Outdr_Comb entry, in Conpo_No order. The INNER JOIN drops components that
                // have no M_Outdoor row.
                ls_SQL = " SELECT M_Outdoor.* FROM M_Outdr_Comb INNER JOIN M_Outdoor ON M_Outdr_Comb.OutDR_SubModel = M_Outdoor.OutDR_Model WHERE M_Outdr_Comb.OutDR_Model = {0} ORDER BY M_Outdr_Comb.Conpo_No";
                // ps_OutDR_Model is inserted as written, without StringAdd.
                ls_SQL = String.Format(ls_SQL, ps_OutDR_Model);
                executeSelectQuery(ls_SQL, ref dt);
                dtTo = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_OutdoorCombSpec: " + ex.Message.ToString());
            }
            return dtTo;
        }

        /// <summary>
        /// 室外機Spec,室外機選択関連マスターテーブルの室外機情報取得
        /// </summary>
        /// <param name="ps_Series">シリーズ</param>
        /// <param name="pi_OutDR_Type">室外機種別</param>
        /// <param name="pi_HP">馬力</param>
        /// <returns>取得データテーブル</returns>
        public DataTable Get_OutdoorSpecHP(string ps_Series, int pi_OutDR_Type, int pi_HP)
        {
            DataTable dtTo = null;
            DataTable dt = null;
            string ls_SQL = "";
            try
            {
                // M_Outdr_Select limits models to the series and type. HP must match exactly, so a
                // horsepower with no model gives an empty table, not the nearest one.
                ls_SQL = " SELECT M_Outdoor.* FROM M_Outdoor INNER JOIN M_Outdr_Select ON M_Outdoor.OutDR_Model = M_Outdr_Select.OutDR_Model WHERE M_Outdr_Select.Series = {0} AND M_Outdr_Select.OutDR_Type = {1} AND M_Outdoor.HP = {2}";
                ls_SQL = String.Format(ls_SQL, StringAdd(ps_Series), pi_OutDR_Type, pi_HP);
                executeSelectQuery(ls_SQL, ref dt);
                dtTo = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_OutdoorSpecHP: " + ex.Message.ToString());
            }
            return dtTo;
        }

        /// <summary>
        /// 室外機Spec,室外機選択関連ならびに室外機種別情報の室外機情報取得
        /// </summary>
        /// <param name="ps_Series">シリーズ</param>
        /// <param name="pi_OutDR_Type">室外機種別</param>
        /// <returns>取得データテーブル</returns>
        /// <remarks>内蔵しているデータを差し替える場合は comboBtnOutSort_Click内の内蔵データ更新も必要</remarks>
        public DataTable Get_OutdoorSpecInfoOrderBy(string ps_Series, int pi_OutDR_Type)
        {
            DataTable dtTo = null;
            DataTable dt = null;
            string ls_SQL = "";
            try
            {
                // The sort column is used as a column name in {2} to drop models with no name for
                // the current brand: brand 0 uses F, 1 uses G and any other value X, as the other
                // brand switches in this file do.
                int li_Brand = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
                string SortColumn = "M_Outdoor.OutDR_Name_F";
                if (li_Brand == 1)
                {
                    SortColumn = "M_Outdoor.OutDR_Name_G";
                }
                else if (li_Brand != 0)
                {
                    SortColumn = "M_Outdoor.OutDR_Name_X";
                }
                // Keeps only models whose own Discon_Flg is 0 or null and whose type passes the
                // CondDiscon condition for M_OutdrType, then sorts by Select_Order ascending.
                ls_SQL = "SELECT M_Outdr_Select.Select_Order, M_Outdoor.* FROM (M_Outdr_Select INNER JOIN M_Outdoor ON M_Outdr_Select.OutDR_Model = M_Outdoor.OutDR_Model) INNER JOIN M_OutdrType ON (M_Outdr_Select.OutDR_Type = M_OutdrType.OutDR_Type) WHERE M_Outdr_Select.Series = {0} AND M_Outdr_Select.OutDR_Type = {1} AND (M_Outdoor.Discon_Flg = 0 Or M_Outdoor.Discon_Flg Is Null) AND " + CondDiscon("M_OutdrType") + " AND ({2} <> '' And {2} Is Not Null) ORDER BY M_Outdr_Select.Select_Order";
                // {2} is replaced by a column name, not a value, so it appears twice without
                // quotes: (column <> '' And column Is Not Null).
                ls_SQL = String.Format(ls_SQL, StringAdd(ps_Series), pi_OutDR_Type, SortColumn);
                executeSelectQuery(ls_SQL, ref dt);
                dtTo = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_OutdoorSpecInfoOrderBy: " + ex.Message.ToString());
            }
            // InternalUpdate runs after the try/catch, so it also receives null when the query
            // threw. Its result replaces dtTo.
            dtTo = InternalUpdate(dtTo, true);

            return dtTo;
        }

        /// <summary>
        /// 室外機Spec,室外機選択関連ならびに室外機種別情報の室外機情報取得
        /// </summary>
        /// <param name="ps_Series">シリーズ</param>
        /// <param name="pi_OutDR_Type">室外機種別</param>
        /// <returns>取得データテーブル</returns>
        public DataTable Get_OutdoorSpecInfoOrderByDesc(string ps_Series, int pi_OutDR_Type)
        {
            DataTable dtTo = null;
            DataTable dt = null;
            string ls_SQL = "";
            try
            {
                // Uses the same join as Get_OutdoorSpecInfoOrderBy, with these differences: the
                // type discontinuation test is written inline, there is no brand-name filter, the
                // order is descending Select_Order, and the result gets no InternalUpdate pass.
                ls_SQL = "SELECT M_Outdr_Select.Select_Order, M_Outdoor.* FROM (M_Outdr_Select INNER JOIN M_Outdoor ON M_Outdr_Select.OutDR_Model = M_Outdoor.OutDR_Model) INNER JOIN M_OutdrType ON (M_Outdr_Select.OutDR_Type = M_OutdrType.OutDR_Type) WHERE M_Outdr_Select.Series = {0} AND M_Outdr_Select.OutDR_Type = {1} AND (M_Outdoor.Discon_Flg = 0 Or M_Outdoor.Discon_Flg Is Null) AND (M_OutdrType.Discon_Flg = 0 Or M_OutdrType.Discon_Flg Is Null) ORDER BY M_Outdr_Select.Select_Order Desc";
                ls_SQL = String.Format(ls_SQL, StringAdd(ps_Series), pi_OutDR_Type);
                executeSelectQuery(ls_SQL, ref dt);
                dtTo = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_OutdoorSpecInfoOrderByDesc: " + ex.Message.ToString());
            }
            return dtTo;
        }

        /// <summary>
        /// Returns the brand-specific name of one model: pi_Brand 0 reads OutDR_Name_F, 1 reads
        /// OutDR_Name_G, and any other value reads OutDR_Name_X. An unknown model, a null name or
        /// an exception all give an empty string.
        /// </summary>
        public string Get_OutdoorModelName(string ps_OutDR_Model, int pi_Brand)
        {
            DataTable dt = null;
            string ls_SQL = "";
            string strTemp = "";
            try
            {
                ls_SQL = " SELECT OutDR_Name_F, OutDR_Name_G, OutDR_Name_X FROM M_Outdoor WHERE OutDR_Model = {0}";
                // ps_OutDR_Model goes into the SQL as written, without StringAdd.
                ls_SQL = String.Format(ls_SQL, ps_OutDR_Model);
                if (executeSelectQuery(ls_SQL, ref dt) > 0)
                {
                    if (pi_Brand == 0)
                    { strTemp = dt.Rows[0]["OutDR_Name_F"].ToString(); }
                    else if (pi_Brand == 1)
                    { strTemp = dt.Rows[0]["OutDR_Name_G"].ToString(); }
                    else
                    { strTemp = dt.Rows[0]["OutDR_Name_X"].ToString(); }
                }
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_OutdoorModelName: " + ex.Message.ToString());
            }
            return strTemp;
        }

        /// <summary>
        /// 室外機組合せ型名マスターテーブルの組合せ構成情報取得
        /// </summary>
        /// <param name="ps_OutDR_Model">室外機型名</param>
        /// <returns>取得データテーブル</returns>
        public DataTable Get_OutdoorCombineName(string ps_OutDR_Model)
        {
            DataTable dtTo = null;
            DataTable dt = null;
            string ls_SQL = "";
            try
            {
                // The LEFT JOIN keeps every component row of M_Outdr_Comb even when its sub-model
                // has no M_Outdoor row; the spec and name columns are then null. Rows come in
                // Conpo_No order.
                ls_SQL = " SELECT M_Outdr_Comb.OutDR_Model, M_Outdr_Comb.Conpo_No, M_Outdr_Comb.OutDR_SubModel, M_Outdoor.HP, M_Outdoor.MCA, M_Outdoor.MFA, M_Outdoor.PS, M_Outdoor.Cable_Size, M_Outdoor.Breaker, M_Outdoor.OutDR_Name_F, M_Outdoor.OutDR_Name_G, M_Outdoor.OutDR_Name_X , M_Outdoor.Max_RefLeakQuantity FROM M_Outdr_Comb LEFT JOIN M_Outdoor ON M_Outdr_Comb.OutDR_SubModel = M_Outdoor.OutDR_Model WHERE M_Outdr_Comb.OutDR_Model = {0} Order By M_Outdr_Comb.Conpo_No";
                ls_SQL = String.Format(ls_SQL, ps_OutDR_Model);
                executeSelectQuery(ls_SQL, ref dt);
                dtTo = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_OutdoorCombineName: " + ex.Message.ToString());
            }
            return dtTo;
        }

        /// <summary>
        /// 室外機組合せ型名マスターテーブルのデータ件数取得
        /// </summary>
        /// <param name="ps_OutDR_Model">室外機型名</param>
        /// <returns>取得データテーブル</returns>
        public int Get_OutdoorCombineNos(string ps_OutDR_Model)
        {
            int iRtn = 0;
            DataTable dt = null;
            string ls_SQL = "";
            try
            {
                ls_SQL = " SELECT OutDR_Model FROM M_Outdr_Comb WHERE OutDR_Model = {0}";
                ls_SQL = String.Format(ls_SQL, ps_OutDR_Model);
                // The method returns whatever executeSelectQuery returns, which the other methods
                // here treat as a row count. That is 0 for a model with no combination rows; -1 is
                // set only when an exception is caught.
                iRtn = executeSelectQuery(ls_SQL, ref dt);
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                iRtn = -1;
                SubMessageOut(1, "Get_OutdoorCombineName: " + ex.Message.ToString());
            }
            return iRtn;
        }

        /// <summary>
        /// 室外機組合せ型名マスターテーブルの組合せ構成情報取得
        /// </summary>
        /// <param name="ps_OutDR_Model">室外機型名</param>
        /// <returns>取得データテーブル</returns>
        public DataTable Get_OutdoorCombine(string ps_OutDR_Model)
        {
            DataTable dtTo = null;
            DataTable dt = null;
            string ls_SQL = "";
            try
            {
                // Returns the raw M_Outdr_Comb rows in Conpo_No order, without the M_Outdoor
                // columns that Get_OutdoorCombineName joins in.
                ls_SQL = " SELECT * FROM M_Outdr_Comb WHERE OutDR_Model = {0} Order By Conpo_No";
                ls_SQL = String.Format(ls_SQL, ps_OutDR_Model);
                executeSelectQuery(ls_SQL, ref dt);
                dtTo = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_OutdoorCombine: " + ex.Message.ToString());
            }
            return dtTo;
        }

        /// <summary>
        /// 室外機組合せ型名の重量とMCA総和取得
        /// </summary>
        /// <param name="ps_OutDR_Model">室外機型名</param>
        /// <returns>取得データテーブル　Sum_Weight:室外機重量総和  Sum_MCA：MCA総和</returns>
        public DataTable get_Outdoor_SumMCA(string ps_OutDR_Model)
        {
            DataTable dtTo = null;
            DataTable dt = null;
            string ls_SQL = "";
            try
            {
                // Sums weight, MCA and Refrg_Fuct over the components of one combined model that
                // are found in M_Outdoor. With no GROUP BY the result is a single row, and its
                // sums are null if no component matches. Example: components with MCA 20 and 25
                // give Sum_MCA 45.
                ls_SQL = "SELECT Sum(M_Outdoor.Weight) AS Sum_Weight, Sum(M_Outdoor.MCA) AS Sum_MCA, Sum(M_Outdoor.Refrg_Fuct) AS Sum_Refrg_Fuct FROM M_Outdr_Comb INNER JOIN M_Outdoor ON M_Outdr_Comb.OutDR_SubModel = M_Outdoor.OutDR_Model WHERE M_Outdr_Comb.OutDR_Model = {0}";
                ls_SQL = String.Format(ls_SQL, ps_OutDR_Model);
                executeSelectQuery(ls_SQL, ref dt);
                dtTo = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_Outdoor_SumMCA: " + ex.Message.ToString());
            }
            return dtTo;
        }

        /// <summary>
        /// 管サイズ_A　マスターテーブルの情報取得
        /// </summary>
        /// <param name="ps_Series">シリーズ</param>
        /// <param name="pi_HP">室外機馬力</param>
        /// <param name="pi_OutDR_Type">室外機種別</param>
        /// <returns>取得データテーブル</returns>
        public DataTable Get_M_PipeSize_A(string ps_Series, int pi_HP, int pi_OutDR_Type)
        {
            DataTable dt = null;
            DataTable dtTo = null;
            string ls_SQL = "";
            try
            {
                // HP <= pi_HP ordered by HP descending puts the largest listed HP not above the
                // unit's HP first. Example: pi_HP 14 with rows at 10, 12 and 16 gives 12, then 10.
                // All qualifying rows are returned, not just the first.
                ls_SQL = " SELECT * FROM M_PipeSize_A WHERE Series = {0} And HP <= {1} And OutDR_Type = {2} Order By HP Desc";
                ls_SQL = String.Format(ls_SQL, StringAdd(ps_Series), pi_HP, pi_OutDR_Type);
                // If this outdoor type has no rows, the same lookup is repeated under OutDR_Type
                // 0, and that result is copied whatever its count.
                if (executeSelectQuery(ls_SQL, ref dt) == 0)
                {
                    ls_SQL = " SELECT * FROM M_PipeSize_A WHERE Series = {0} And HP <= {1} And OutDR_Type = {2} Order By HP Desc";
                    ls_SQL = String.Format(ls_SQL, StringAdd(ps_Series), pi_HP, 0);
                    executeSelectQuery(ls_SQL, ref dt);
                }
                dtTo = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_PipeSize_A: " + ex.Message.ToString());
            }
            return dtTo;
        }

        /// <summary>
        /// 管サイズ_B　マスターテーブルの情報取得
        /// </summary>
        /// <param name="ps_Series">シリーズ</param>
        /// <param name="pi_HP">室外機馬力</param>
        /// <param name="pi_OutDR_Type">室外機種別</param>
        /// <param name="pi_ActPLength">実配管長</param>
        /// <returns>取得データテーブル</returns>
        public DataTable Get_M_PipeSize_B(int pi_TblKind, string ps_Series, int pi_HP, int pi_OutDR_Type, double pd_ActPLength)
        {
            DataTable dt = null;
            DataTable dtTo = null;
            string ls_SQL = "";
            try
            {
                // pi_TblKind 1 switches to M_PipeSize_B_up; any other value reads M_PipeSize_B.
                string tblName = "M_PipeSize_B";
                if (pi_TblKind == 1)	//ﾊｲｳｫｰﾙ
                { tblName = "M_PipeSize_B_up"; }
                // The length is formatted once and reused by both queries.
                string tempLength = Utils.ConvertDecimalSeparator(pd_ActPLength);

                // {4} is the table name. Sorting by HP, then ActPLength, both descending, makes
                // row 0 the largest HP not above pi_HP and, within that HP, the longest ActPLength
                // not above the length. Example: HP 10 and length 35 with rows (10,30), (10,50),
                // (8,20) gives (10,30), then (8,20).
                ls_SQL = " SELECT * FROM {4} WHERE Series = {0} And HP <= {1} And OutDR_Type = {2} And ActPLength <= {3} Order By HP Desc, ActPLength Desc";
                ls_SQL = String.Format(ls_SQL, StringAdd(ps_Series), pi_HP, pi_OutDR_Type, tempLength, tblName);
                if (executeSelectQuery(ls_SQL, ref dt) == 0)
                {
                    // The fallback writes OutDR_Type = 0 directly into the SQL text, so the
                    // placeholders shift: {2} is the length and {3} the table name.
                    ls_SQL = " SELECT * FROM {3} WHERE Series = {0} And HP <= {1} And OutDR_Type = 0 And ActPLength <= {2} Order By HP Desc, ActPLength Desc";
                    ls_SQL = String.Format(ls_SQL, StringAdd(ps_Series), pi_HP, tempLength, tblName);
                    executeSelectQuery(ls_SQL, ref dt);
                }

                dtTo = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_PipeSize_B: " + ex.Message.ToString());
            }
            return dtTo;
        }

        /// <summary>
        /// 管サイズ_C　マスターテーブルの情報取得
        /// </summary>
        /// <param name="ps_Series">シリーズ</param>
        /// <param name="pd_TtlINDR_ModelCD">室内機容量合計</param>
        /// <param name="pi_OutDR_Type">室外機種別</param>
        /// <returns>取得データテーブル</returns>
        public DataTable Get_M_PipeSize_C(string ps_Series, double pd_TtlINDR_ModelCD, int pi_OutDR_Type)
        {
            DataTable dt = null;
            DataTable dtTo = null;
            string ls_SQL = "";
            try
            {
                ls_SQL = " SELECT * FROM M_PipeSize_C WHERE Series = {0} And TtlINDR_ModelCD <= {1} And OutDR_Type = {2} Order By TtlINDR_ModelCD Desc";
                // The indoor capacity total is rounded to one decimal with Utils.RoundNumber
                // before the comparison. Row 0 is the largest TtlINDR_ModelCD at or below it; for
                // example, a total of 22.4 with rows at 16, 22.4 and 33.5 gives 22.4 first, then
                // 16.
                ls_SQL = String.Format(ls_SQL, StringAdd(ps_Series), Utils.ConvertDecimalSeparator(Utils.RoundNumber(pd_TtlINDR_ModelCD, 1)), pi_OutDR_Type);
                // Falls back to OutDR_Type 0 when the given type has no row; the fallback's count
                // is not checked.
                if (executeSelectQuery(ls_SQL, ref dt) == 0)
                {
                    ls_SQL = " SELECT * FROM M_PipeSize_C WHERE Series = {0} And TtlINDR_ModelCD <= {1} And OutDR_Type = {2} Order By TtlINDR_ModelCD Desc";
                    ls_SQL = String.Format(ls_SQL, StringAdd(ps_Series), Utils.ConvertDecimalSeparator(Utils.RoundNumber(pd_TtlINDR_ModelCD, 1)), 0);
                    executeSelectQuery(ls_SQL, ref dt);
                }
                dtTo = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_PipeSize_C: " + ex.Message.ToString());
            }
            return dtTo;
        }

        /// <summary>
        /// 管サイズ_D　マスターテーブルの情報取得
        /// </summary>
        /// <param name="ps_Series">シリーズ</param>
        /// <param name="INDR_ModelCD">Q_選択型名内のINDR_ModelCD</param>
        /// <param name="pi_OutDR_Type">室外機種別</param>
        /// <param name="pi_Kind">管種別　0：液、1：ガス</param>
        /// <returns>取得データテーブル</returns>
        public DataTable Get_M_PipeSize_D(string ps_Series, double INDR_ModelCD, int pi_OutDR_Type, int pi_Kind)
        {
            DataTable dt = null;
            DataTable dtTo = null;
            string ls_SQL = "";
            try
            {
                // Besides the M_PipeSize_D columns, each row carries SP_Model_F, SP_Model_G and
                // SP_Model_X, set to empty strings. pi_Kind filters the Kind column, and
                // INDR_ModelCD <= value in descending order puts the nearest capacity at or below
                // the value first.
                ls_SQL = " SELECT *, '' As SP_Model_F, '' As SP_Model_G, '' As SP_Model_X FROM M_PipeSize_D WHERE Series = {0} And INDR_ModelCD <= {1} And OutDR_Type = {2} And Kind = {3} Order By INDR_ModelCD Desc";
                ls_SQL = String.Format(ls_SQL, StringAdd(ps_Series), Utils.ConvertDecimalSeparator(Utils.RoundNumber(INDR_ModelCD, 1)), pi_OutDR_Type, pi_Kind);
                // The lookup runs in three steps: the given type, then type 0, then, if both are
                // empty, any type for the series and kind.
                if (executeSelectQuery(ls_SQL, ref dt) == 0)
                {
                    ls_SQL = " SELECT *, '' As SP_Model_F, '' As SP_Model_G, '' As SP_Model_X FROM M_PipeSize_D WHERE Series = {0} And INDR_ModelCD <= {1} And OutDR_Type = {2} And Kind = {3} Order By INDR_ModelCD Desc";
                    ls_SQL = String.Format(ls_SQL, StringAdd(ps_Series), Utils.ConvertDecimalSeparator(Utils.RoundNumber(INDR_ModelCD, 1)), 0, pi_Kind);
                    if (executeSelectQuery(ls_SQL, ref dt) == 0)
                    {
                        // With no OutDR_Type filter, rows of every type are mixed and ordered only
                        // by INDR_ModelCD, so row 0 may come from any type.
                        ls_SQL = " SELECT *, '' As SP_Model_F, '' As SP_Model_G, '' As SP_Model_X FROM M_PipeSize_D WHERE Series = {0} And INDR_ModelCD <= {1} And Kind = {2} Order By INDR_ModelCD Desc";
                        ls_SQL = String.Format(ls_SQL, StringAdd(ps_Series), Utils.ConvertDecimalSeparator(Utils.RoundNumber(INDR_ModelCD, 1)), pi_Kind);
                        executeSelectQuery(ls_SQL, ref dt);
                    }
                }
                dtTo = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_PipeSize_D: " + ex.Message.ToString());
            }
            return dtTo;
        }

        /// <summary>
        /// 管サイズ_D_Hr　マスターテーブルの情報取得
        /// </summary>
        /// <param name="ps_Series">シリーズ</param>
        /// <param name="INDR_ModelCD">Q_選択型名内のINDR_ModelCD</param>
        /// <param name="pi_OutDR_Type">室外機種別</param>
        /// <returns>取得データテーブル</returns>
        public DataTable Get_M_PipeSize_D_Hr(string ps_Series, double INDR_ModelCD, int pi_OutDR_Type)
        {
            DataTable dt = null;
            DataTable dtTo = null;
            string ls_SQL = "";
            try
            {
                // Performs the same nearest-capacity lookup as Get_M_PipeSize_D, but against
                // M_PipeSize_D_Hr, with no Kind filter and only the type-0 fallback.
                ls_SQL = " SELECT *, '' As SP_Model_F, '' As SP_Model_G, '' As SP_Model_X FROM M_PipeSize_D_Hr WHERE Series = {0} And INDR_ModelCD <= {1} And OutDR_Type = {2} Order By INDR_ModelCD Desc";
                ls_SQL = String.Format(ls_SQL, StringAdd(ps_Series), Utils.ConvertDecimalSeparator(Utils.RoundNumber(INDR_ModelCD, 1)), pi_OutDR_Type);
                if (executeSelectQuery(ls_SQL, ref dt) == 0)
                {
                    ls_SQL = " SELECT *, '' As SP_Model_F, '' As SP_Model_G, '' As SP_Model_X FROM M_PipeSize_D_Hr WHERE Series = {0} And INDR_ModelCD <= {1} And OutDR_Type = {2} Order By INDR_ModelCD Desc";
                    ls_SQL = String.Format(ls_SQL, StringAdd(ps_Series), Utils.ConvertDecimalSeparator(Utils.RoundNumber(INDR_ModelCD, 1)), 0);
                    executeSelectQuery(ls_SQL, ref dt);
                }
                dtTo = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_PipeSize_D_Hr: " + ex.Message.ToString());
            }
            return dtTo;
        }

        /// <summary>
        /// 管サイズ_D（SN専用）　マスターテーブルの情報取得
        /// </summary>
        /// <param name="ps_Series">シリーズ</param>
        /// <param name="ps_Refg_Kind">冷媒タイプ</param>
        /// <param name="INDR_ModelCD">Q_選択型名内のINDR_ModelCD</param>
        /// <param name="pi_OutDR_Type">室外機種別</param>
        /// <returns>取得データテーブル</returns>
        public DataTable Get_M_PipeSize_D_SN(string ps_Series, string ps_Refg_Kind, double INDR_ModelCD, int pi_OutDR_Type)
        {
            DataTable dt = null;
            DataTable dtTo = null;
            string ls_SQL = "";
            string ls_SQL0 = "";
            try
            {
                // ls_SQL stays the unformatted template, and each attempt is formatted into
                // ls_SQL0, so the fallback can reuse the template with OutDR_Type 0. Refg_Kind is
                // matched as a string through StringAdd.
                ls_SQL = " SELECT *, '' As SP_Model_F, '' As SP_Model_G, '' As SP_Model_X FROM M_PipeSize_D_SN WHERE Series = {0} And Refg_Kind = {1} And INDR_ModelCD <= {2} And OutDR_Type = {3} Order By INDR_ModelCD Desc";
                ls_SQL0 = String.Format(ls_SQL, StringAdd(ps_Series), StringAdd(ps_Refg_Kind), Utils.ConvertDecimalSeparator(Utils.RoundNumber(INDR_ModelCD, 1)), pi_OutDR_Type);
                if (executeSelectQuery(ls_SQL0, ref dt) == 0)
                {
                    ls_SQL0 = String.Format(ls_SQL, StringAdd(ps_Series), StringAdd(ps_Refg_Kind), Utils.ConvertDecimalSeparator(Utils.RoundNumber(INDR_ModelCD, 1)), 0);
                    executeSelectQuery(ls_SQL0, ref dt);
                }
                // Whichever attempt ran last supplies the rows copied here; the fallback's count
                // is not checked, so the copy may be empty.
                dtTo = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_PipeSize_D_SN: " + ex.Message.ToString());
            }
            return dtTo;
        }
    }
}
