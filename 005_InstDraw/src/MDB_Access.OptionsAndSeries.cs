/*
 * Reads option, indoor-unit, series, district, branch, piping and outdoor-capacity tables from the
 * database and returns them as DataTables, flags, counts or coefficients. Almost every method
 * builds one SELECT string and splices in text through StringAdd and numbers through
 * ToNumericLiteral or direct formatting. It then runs the query with executeSelectQuery into a
 * buffer passed by ref, copies that buffer and releases it. Several lookups retry with a key set
 * to 0 when the specific key finds no rows, treating the 0 row as a generic entry. Errors are
 * caught in each method, reported through SubMessageOut and turned into null or a fixed fallback
 * value such as 0, -1, -100 or 1.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using Inst_Draw.Module.ClsSTC_GLB;

namespace Inst_Draw
{
	/// <summary>
	/// このクラスは、MDBに接続するためのクラス
	/// </summary>
	public partial class MDB_Access
	{
		/// <summary>
		/// D_UserOption情報をMDBから読み込む
		/// </summary>
		public DataTable Get_D_UserOption(string ps_Series, string ps_Outdr_Index)
		{
			// DtTable stays null when the query or the copy throws, so callers receive null rather
			// than an empty table on failure.
			DataTable DtTable = null;
			DataTable DtBuf = null;
			string S_SQL = "";
			try
			{
                // The inner join keeps only user-option rows whose four-part key (LNo, MNo, SNo,
                // No) exists in M_Uoption, and adds that row's Option_Msg text.
                S_SQL = " SELECT D_UserOption.*, M_Uoption.Option_Msg";
                S_SQL = S_SQL + " FROM D_UserOption";
                S_SQL = S_SQL + " INNER JOIN M_Uoption ON (D_UserOption.Uoption_No = M_Uoption.Uoption_No) AND (D_UserOption.Uoption_SNo = M_Uoption.Uoption_SNo) AND (D_UserOption.Uoption_MNo = M_Uoption.Uoption_MNo) AND (D_UserOption.Uoption_LNo = M_Uoption.Uoption_LNo)";
                S_SQL = S_SQL + " WHERE D_UserOption.Series = {0} AND D_UserOption.Outdr_Index = {1}";

				// The outdoor index must parse as a number in ToNumericLiteral; non-numeric text
				// throws ArgumentException, which the catch below reports, leaving a null result.
				S_SQL = string.Format(S_SQL, StringAdd(ps_Series), ToNumericLiteral(ps_Outdr_Index));
				executeSelectQuery(S_SQL, ref DtBuf);
				// Copy gives the caller its own table with the schema and rows, so releasing the
				// buffer next does not affect what is returned.
				DtTable = DtBuf.Copy();
				releaseDataTable(ref DtBuf);
			}
			catch(Exception e)
			{
				SubMessageOut(1, "Get_D_UserOption: " + e.Message.ToString());
			}
            // The name is set after the try so it applies whenever a table exists, and is skipped
            // on failure so null is never touched.
            if (DtTable != null) DtTable.TableName = "D_UserOption";
			return DtTable;
		}

		/// <summary>
		/// D_UserOption情報をMDBから読み込む
		/// </summary>
		public DataTable Get_D_UserOption_Report()
		{
			DataTable DtTable = null;
			DataTable DtBuf = null;
			string S_SQL = "";
			try
			{
				// The report variant has no series filter and reads every user option, adding the
				// option, small-category and middle-category message texts.
				S_SQL = "SELECT D_UserOption.Series, D_UserOption.Outdr_Index, D_UserOption.Uoption_LNo, D_UserOption.Uoption_MNo, D_UserOption.Uoption_SNo, D_UserOption.Uoption_No, D_UserOption.Nos, M_Uoption.Option_Msg, M_Uoption_Small.Option_SMsg, M_Uoption_Middle.Option_MMsg ";
				// All three joins are inner, so an option whose small or middle category row is
				// missing from the master tables drops out of the report;
				// Get_noMatch_Uoption_Smale and Get_noMatch_Uoption list such orphan rows.
				S_SQL = S_SQL + "FROM ((D_UserOption INNER JOIN M_Uoption ON (D_UserOption.Uoption_No = M_Uoption.Uoption_No) AND (D_UserOption.Uoption_SNo = M_Uoption.Uoption_SNo) AND (D_UserOption.Uoption_MNo = M_Uoption.Uoption_MNo) AND (D_UserOption.Uoption_LNo = M_Uoption.Uoption_LNo)) INNER JOIN M_Uoption_Small ON (M_Uoption.Uoption_SNo = M_Uoption_Small.Uoption_SNo) AND (M_Uoption.Uoption_MNo = M_Uoption_Small.Uoption_MNo) AND (M_Uoption.Uoption_LNo = M_Uoption_Small.Uoption_LNo)) INNER JOIN M_Uoption_Middle ON (M_Uoption_Small.Uoption_MNo = M_Uoption_Middle.Uoption_MNo) AND (M_Uoption_Small.Uoption_LNo = M_Uoption_Middle.Uoption_LNo)";
				executeSelectQuery(S_SQL, ref DtBuf);
				DtTable = DtBuf.Copy();
				releaseDataTable(ref DtBuf);
			}
			catch(Exception e)
			{
				SubMessageOut(1, "Get_D_UserOption_Report: " + e.Message.ToString());
			}
			return DtTable;
		}

		/// <summary>
		/// T_IndoorInfoのサマリー情報をMDBから読み込む
		/// </summary>
		public DataTable Get_Summary_T_IndoorInfo()
		{
			DataTable DtTable = null;
			DataTable DtBuf = null;
			string S_SQL = "";
			try
			{
				// Returns one row per xModel with the count of non-null INDR_Model values in that
				// group, sorted by xModel; for example, three rows of model A and one of B give
				// A→3 and B→1.
				S_SQL = " SELECT xModel, Count(INDR_Model) AS IndrNos FROM T_IndoorInfo GROUP BY xModel Order By xModel";
				executeSelectQuery(S_SQL, ref DtBuf);
				DtTable = DtBuf.Copy();
				releaseDataTable(ref DtBuf);
			}
			catch(Exception e)
			{
				SubMessageOut(1, "Get_Summary_T_IndoorInfo: " + e.Message.ToString());
			}
            if (DtTable != null) DtTable.TableName = "Get_Summary_T_IndoorInfo"; 
			return DtTable;
		}

        /// <summary>
        /// T_IndoorInfo情報をMDBから読み込む
        /// </summary>
        public DataTable Get_T_IndoorInfo()
        {
            DataTable DtTable = null;
            DataTable DtBuf = null;
            string S_SQL = "";
            try
            {
                // Ordering by CnectOrder returns the rows in connection order.
                S_SQL = " SELECT * FROM T_IndoorInfo Order By CnectOrder";
                executeSelectQuery(S_SQL, ref DtBuf);
                DtTable = DtBuf.Copy();
                releaseDataTable(ref DtBuf);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "Get_T_IndoorInfo: " + e.Message.ToString());
            }
            if (DtTable != null) DtTable.TableName = "Get_T_IndoorInfo";
            return DtTable;
        }

		/// <summary>
		/// M_IndrTypeから室内機の種類、シリーズの結びつきを取得する
		/// </summary>
		public DataTable Get_Indispensable_RCType(string ps_Series, int pi_INDR_Type)
		{
			DataTable DtTable = null;
			DataTable DtBuf = null;
			string S_SQL = "";
			try
			{
				// Returns the M_RCType rows linked to the given series and indoor type through the
				// RC_Type column of M_IndrType.
				S_SQL = "SELECT M_RCType.* FROM M_IndrType INNER JOIN M_RCType";
				S_SQL = S_SQL + " ON M_IndrType.RC_Type = M_RCType.RC_Type";
				S_SQL = S_SQL + " WHERE M_IndrType.Series = {0} AND M_IndrType.INDR_Type = {1}";
				// The indoor type is an int, so it is formatted directly without ToNumericLiteral.
				S_SQL = string.Format(S_SQL, StringAdd(ps_Series), pi_INDR_Type);
				executeSelectQuery(S_SQL, ref DtBuf);
				DtTable = DtBuf.Copy();
				releaseDataTable(ref DtBuf);
			}
			catch(Exception e)
			{
				SubMessageOut(1, "Get_Indispensable_RCType: " + e.Message.ToString());
			}
			return DtTable;

		}

		/// <summary>
		/// 中分類に一致しないM小分類情報をMDBから取得
		/// </summary>
		public DataTable Get_noMatch_Uoption_Smale()
		{
			DataTable DtTable = null;
			DataTable DtBuf = null;
			string S_SQL = "";
			try
			{
                // The left join plus the Is Null test keeps only small-category rows that have no
                // middle-category row with the same LNo and MNo.
                S_SQL = "SELECT M_Uoption_Small.* FROM M_Uoption_Small LEFT JOIN M_Uoption_Middle";
                S_SQL = S_SQL + " ON (M_Uoption_Small.Uoption_LNo = M_Uoption_Middle.Uoption_LNo) AND (M_Uoption_Small.Uoption_MNo = M_Uoption_Middle.Uoption_MNo) ";
                S_SQL = S_SQL+ "WHERE (((M_Uoption_Middle.Uoption_MNo) Is Null))";
				executeSelectQuery(S_SQL, ref DtBuf);
				DtTable = DtBuf.Copy();
				releaseDataTable(ref DtBuf);
			}
			catch(Exception e)
			{
				SubMessageOut(1, "Get_noMatch_Uoption_Smale: " + e.Message.ToString());
			}
			return DtTable;
		}

		
		/// <summary>
		/// 小分類に一致しないM小分類情報をMDBから取得
		/// </summary>
		public DataTable Get_noMatch_Uoption()
		{
			DataTable DtTable = null;
			DataTable DtBuf = null;
			string S_SQL = "";
			try
			{
                // Applies the same orphan check one level down: M_Uoption rows with no
                // small-category row matching LNo, MNo and SNo.
                S_SQL = "SELECT M_Uoption.* FROM M_Uoption LEFT JOIN M_Uoption_Small";
                S_SQL = S_SQL + " ON (M_Uoption.Uoption_MNo = M_Uoption_Small.Uoption_MNo) AND (M_Uoption.Uoption_LNo = M_Uoption_Small.Uoption_LNo) AND (M_Uoption.Uoption_SNo = M_Uoption_Small.Uoption_SNo) ";
                S_SQL = S_SQL + "WHERE (((M_Uoption_Small.Uoption_SNo) Is Null))";

				executeSelectQuery(S_SQL, ref DtBuf);
				DtTable = DtBuf.Copy();
				releaseDataTable(ref DtBuf);
			}
			catch(Exception e)
			{
				SubMessageOut(1, "Get_noMatch_Uoption: " + e.Message.ToString());
			}
			return DtTable;
		}

		/// <summary>
		/// 冷媒接続可能な冷媒タイプを返す
		/// </summary>
		public string IsAttachableRC(string ps_Series, string ps_IndrType, string ps_RC_Type)
		{
			string S_RC_Type;
			DataTable DtBuf = null;
			string S_SQL = "";

			// The default "0" is returned when the type is not positive, when no control row
			// exists or when the query fails.
			S_RC_Type = "0";
			// The database is queried only for types that Cnvrt_int reads as positive; "0",
			// negative or unparsable input skips the query entirely.
			if(STC_GLB.Cnvrt_int(0, ps_RC_Type) > 0)
			{
                try
                {
                    S_SQL = "SELECT M_RCTypeCntrl.* FROM M_RCTypeCntrl WHERE Series = {0} AND INDR_Type = {1} AND RC_Type = {2}";
                    S_SQL = string.Format(S_SQL, StringAdd(ps_Series), ToNumericLiteral(ps_IndrType), ToNumericLiteral(ps_RC_Type));
                    // The return value of executeSelectQuery is used as the row count. Any
                    // matching M_RCTypeCntrl row makes the type attachable, and the input string
                    // is returned unchanged; for example, "3" with a matching row returns "3".
                    if (executeSelectQuery(S_SQL, ref DtBuf) > 0)
                    {
                        S_RC_Type = ps_RC_Type;
                    }
                    releaseDataTable(ref DtBuf);
                }
                catch (Exception e)
                {
                    SubMessageOut(1, "IsAttachableRC: " + e.Message.ToString());
                }
			}
			return S_RC_Type;
		}

		/// <summary>
		/// mdbから接続不可な冷媒タイプを返す
		/// </summary>
		public string IsAttachableRC(string ps_Series, string ps_IndrType, string ps_IndrModel, string ps_RC_Type)
		{
			// The result starts as the raw input and is narrowed to "0" by each failed check
			// below.
			string S_RC_Type = ps_RC_Type;
			DataTable DtBuf = null;
			string S_SQL = "";
			int Chk_Dbl;

			//チェックディジットが半角数値かチェック
            
			if(!int.TryParse(S_RC_Type, out Chk_Dbl))
			{
				S_RC_Type = "0";
			}
			else
			{
				if(Chk_Dbl<0) S_RC_Type = "0";  //不正な場合は、`0`としておく。
			}

			// The gate reads the original parameter, not S_RC_Type, so the checks above decide the
			// returned value only when the database step is skipped.
			if(STC_GLB.Cnvrt_int(0, ps_RC_Type) > 0)
			{
                try
                {
                    // The type must first be allowed for the series and indoor type, which the
                    // three-argument overload checks.
                    S_RC_Type = IsAttachableRC(ps_Series, ps_IndrType, ps_RC_Type);
                    // The model-specific exclusion table is consulted only when the type passed
                    // that check and a model other than "0" was given; with model "0" the
                    // overload's answer stands.
                    if (S_RC_Type != "0" && ps_IndrModel != "0")
                    {
                        S_SQL = "SELECT * FROM M_RCNoCnctType WHERE Series = {0} AND INDR_Type = {1} AND INDR_Model = {2} AND RC_Type = {3}";
                        S_SQL = string.Format(S_SQL, StringAdd(ps_Series), ToNumericLiteral(ps_IndrType), ToNumericLiteral(ps_IndrModel), ToNumericLiteral(ps_RC_Type));
                        // A row in M_RCNoCnctType marks this exact series, indoor type, model and
                        // type as not connectable, so the result is forced to "0".
                        if (executeSelectQuery(S_SQL, ref DtBuf) > 0)
                        {
                            S_RC_Type = "0";
                        }
                        releaseDataTable(ref DtBuf);
                    }
                }
                catch (Exception e)
                {
                    SubMessageOut(1, "IsAttachableRC: " + e.Message.ToString());
                    // Unlike the three-argument overload, a failure here forces "0" even if an
                    // earlier step had already produced a type.
                    S_RC_Type = "0";
                }
			}

			return S_RC_Type;
		}
        
        /// <summary>
		///  地域によるシリーズの制限や屋外ユニット一覧の優先表示を設定を取得する。
		/// </summary>
		public DataTable Get_M_MDBDistrict(int pi_District)
		{
			DataTable DtTable = null; ;
			DataTable DtBuf = null;
			string S_SQL = "";

			
			try
			{
				S_SQL = "SELECT * FROM M_MDBDistrict WHERE District = {0}";
				// The district is an int and is formatted directly into the filter.
				S_SQL = string.Format(S_SQL, pi_District);
				executeSelectQuery(S_SQL, ref DtBuf);

				DtTable = DtBuf.Copy();
				releaseDataTable(ref DtBuf);
			}
			catch(Exception e)
			{
				SubMessageOut(1, "Get_M_MDBDistrict: " + e.Message.ToString());
			}
			return DtTable;
		}

        /// <summary>
		///  地域によるシリーズの制限や屋外ユニット一覧の優先表示を設定を取得する。
		/// </summary>
		public DataTable Get_M_MDBDistrict()
		{
			DataTable DtTable = null; ;
			DataTable DtBuf = null;
			string S_SQL = "";

			
			try
			{
				// Returns every district row, sorted by District.
				S_SQL = "SELECT * FROM M_MDBDistrict Order By District";
				executeSelectQuery(S_SQL, ref DtBuf);

				DtTable = DtBuf.Copy();
				releaseDataTable(ref DtBuf);
			}
			catch(Exception e)
			{
				SubMessageOut(1, "Get_M_MDBDistrict: " + e.Message.ToString());
			}
			return DtTable;
		}

		/// <summary>
		/// 配管図仕様登録数で冷媒系統の数をカウントする
		/// </summary>
		public int Get_RefrigerantSystem_Nos(string ps_Series)
		{
			int Li_Nos;
			DataTable DtBuf = null;
			string S_SQL = "";

			try
			{
				// Indoor units are joined to their outdoor unit on both index and series, so a
				// unit of another series with the same index is not matched.
				S_SQL = "SELECT D_Indoor.Outdr_Index FROM D_Indoor INNER JOIN D_Outdoor ON (D_Indoor.Outdr_Index = D_Outdoor.Outdr_Index) AND (D_Indoor.Series = D_Outdoor.Series)";	
				// Outdoor units with status 2 are left out, and grouping by Outdr_Index yields one
				// row per outdoor system.
				S_SQL = S_SQL + " WHERE D_Indoor.Series = {0} AND D_Outdoor.Outdr_Status <>2 GROUP BY D_Indoor.Outdr_Index";
				S_SQL = string.Format(S_SQL, StringAdd(ps_Series));
				// The row count is the result: indoor units on outdoor indexes 1, 1 and 2 give two
				// groups and return 2. On error the catch returns 0.
				Li_Nos = executeSelectQuery(S_SQL, ref DtBuf);
				releaseDataTable(ref DtBuf);
			}
			catch(Exception e)
			{
				SubMessageOut(1, "Get_RefrigerantSystem_Nos: " + e.Message.ToString());
				Li_Nos = 0;
			}
			return Li_Nos;
		}

		/// <summary>
		/// 室内機の接続台数を返す
		/// </summary>
		public int get_IndoorNos(int pi_Flg, string ps_Series, string ws_Outdr_Index)
		{
			// The count stays 0 when the query fails before it is assigned.
			int li_Val = 0;
			DataTable DtBuf = null;
			string S_SQL = "";

			try
			{
				// pi_Flg selects one of three queries (flag 0, flag 2, or any other value), each
				// counting D_Indoor rows for one series and outdoor index.
				if(pi_Flg == 0)
				{
					S_SQL = " SELECT D_Indoor.INDR_Index";
					// Flag 0 counts every indoor unit of the outdoor index when that index appears
					// in Q_NoWiredOutr; an index absent from that query yields 0.
					S_SQL = S_SQL + " FROM Q_NoWiredOutr INNER JOIN D_Indoor ON (Q_NoWiredOutr.Outdr_Index = D_Indoor.Outdr_Index) AND (Q_NoWiredOutr.Series = D_Indoor.Series)";
					S_SQL = S_SQL + " WHERE Q_NoWiredOutr.Series = {0} And Q_NoWiredOutr.Outdr_Index = {1}";
					S_SQL = string.Format(S_SQL, StringAdd(ps_Series), ToNumericLiteral(ws_Outdr_Index));
				}
				else if(pi_Flg == 2)
				{
					S_SQL = " SELECT D_Indoor.INDR_Index";
					// Flag 2 joins indoor units to their outdoor unit, and optionally to D_Wired
					// by series, connection order and outdoor index.
					S_SQL = S_SQL + " FROM (D_Outdoor INNER JOIN D_Indoor ON (D_Outdoor.Series = D_Indoor.Series)  AND (D_Outdoor.Outdr_Index = D_Indoor.Outdr_Index))";
					S_SQL = S_SQL + "  LEFT JOIN D_Wired ON (D_Indoor.Series = D_Wired.Series)  AND (D_Indoor.CnectOrder = D_Wired.CnectOrder)  AND (D_Indoor.Outdr_Index = D_Wired.Outdr_Index)";
			        // Because the filter reads D_Wired columns, indoor units without a wired row
			        // fail the comparison and are not counted. Outdoor units with status 2 are
			        // excluded.
			        S_SQL = S_SQL + " WHERE D_Wired.RCGrNo = [D_Wired.CnectOrder] AND D_Indoor.Series ={0} AND D_Outdoor.Outdr_Index = {1} AND D_Outdoor.Outdr_Status <> 2";
					S_SQL = string.Format(S_SQL, StringAdd(ps_Series), ToNumericLiteral(ws_Outdr_Index));
				}
				else
				{
					S_SQL = " SELECT D_Indoor.INDR_Index";
					// Any other flag limits the count to outdoor indexes present in
					// Q_PartWiredOutr.
					S_SQL = S_SQL + " FROM Q_PartWiredOutr INNER JOIN (D_Indoor LEFT JOIN D_Wired";
					S_SQL = S_SQL + " ON (D_Indoor.Outdr_Index = D_Wired.Outdr_Index) AND (D_Indoor.CnectOrder = D_Wired.CnectOrder) AND (D_Indoor.Series = D_Wired.Series)) ON (Q_PartWiredOutr.Series = D_Indoor.Series) AND (Q_PartWiredOutr.Outdr_Index = D_Indoor.Outdr_Index)";
					// Counts indoor units with no wired group: RCGrNo of 0, or no D_Wired row at
					// all, which the left join returns as Null.
					S_SQL = S_SQL + " WHERE (D_Wired.RCGrNo = 0 Or D_Wired.RCGrNo Is Null) AND D_Indoor.Series = {0} AND D_Indoor.Outdr_Index = {1}";
					S_SQL = string.Format(S_SQL, StringAdd(ps_Series), ToNumericLiteral(ws_Outdr_Index));

				}
				// The number of matching rows is the returned count.
				li_Val = executeSelectQuery(S_SQL, ref DtBuf);
				releaseDataTable(ref DtBuf);
			}
			catch(Exception e)
			{
				SubMessageOut(1, "get_IndoorNos: " + e.Message.ToString());
			}
			return li_Val;
		}

		/// <summary>
		/// 指定された室内機接続台数における標準分岐方法を返す
		/// </summary>
		public DataTable Get_M_Default_BranchBox(string ps_Series, int pi_IndoorNos)
		{
			DataTable DtTable = null;
			DataTable DtBuf = null;
			string S_SQL = "";

			try
			{
				
				// This is one lookup per series and exact indoor-unit count with no fallback, so
				// an unlisted count returns an empty table.
				S_SQL = " SELECT * FROM M_Default_BranchBox WHERE Series = {0} And IndoorNos = {1}";
				S_SQL = string.Format(S_SQL, StringAdd(ps_Series), pi_IndoorNos);
				executeSelectQuery(S_SQL, ref DtBuf);
				DtTable = DtBuf.Copy();
				releaseDataTable(ref DtBuf);
				
			}
			catch (Exception e)
			{
				SubMessageOut(1, "Get_M_Default_BranchBox: " + e.Message.ToString());
			}
			return DtTable;
		}

		/// <summary>
		/// 配管スタンダード設定を取得する
		/// </summary>
		public DataTable Get_M_Userdefault()
		{
			DataTable DtTable = null; ;
			DataTable DtBuf = null;
			string S_SQL = "";

			try
			{
				// Only the row with id 1 is read.
				S_SQL = "SELECT * FROM M_Userdefault Where id = 1";
				executeSelectQuery(S_SQL, ref DtBuf);
				DtTable = DtBuf.Copy();
				releaseDataTable(ref DtBuf);
                // The name is set inside the try, so a failed query skips it and null is returned.
                DtTable.TableName = "Userdefault";
			}
			catch(Exception e)
			{
				SubMessageOut(1, "Get_M_Userdefault: " + e.Message.ToString());
			}
			return DtTable;
		}

		/// <summary>
		/// 系統の屋外ユニットの種類に対応する初期屋外ユニットの型式などを取得する 
		/// </summary>
		public DataTable Get_Default_Outdoor_Type(string ps_Series, int pi_OutDR_Type)
		{
			DataTable DtTable = null; ;
			DataTable DtBuf = null;
			string S_SQL = "";

			try
			{
				S_SQL = "SELECT * FROM M_Default_OutdoorType WHERE Series = {0} And OutDR_Type = {1}";
				S_SQL = string.Format(S_SQL, StringAdd(ps_Series), pi_OutDR_Type);
                
				// When the specific type has no rows, the same buffer is refilled with the series'
				// generic row stored under OutDR_Type 0; if that also finds nothing, an empty copy
				// is returned.
				if(executeSelectQuery(S_SQL, ref DtBuf) == 0)
				{
                    S_SQL = "SELECT * FROM M_Default_OutdoorType WHERE Series = {0} And OutDR_Type = 0";
                    S_SQL = string.Format(S_SQL, StringAdd(ps_Series));
                    executeSelectQuery(S_SQL, ref DtBuf);
				}
				
				DtTable = DtBuf.Copy();
				releaseDataTable(ref DtBuf);
			}
			catch(Exception e)
			{
				SubMessageOut(1, "Get_Default_Outdoor_Type: " + e.Message.ToString());
			}
			return DtTable;
		}

		/// <summary>
		/// 標準型式の室内機が接続されていないときの室内機の代表型式を返す 
		/// </summary>
		public DataTable Get_M_Indr_Base_Outdr(string ps_Series, int pi_OutDR_Type, int pi_INDR_Type)
		{
			DataTable DtTable = null; ;
			DataTable DtBuf = null;
			string S_SQL = "";

			try
			{
				S_SQL = "SELECT * FROM M_Indr_Base_Outdr WHERE Series = {0} And OutDR_Type = {1} And INDR_Type = {2}";
				S_SQL = string.Format(S_SQL, StringAdd(ps_Series), pi_OutDR_Type, pi_INDR_Type);
				
				if(executeSelectQuery(S_SQL, ref DtBuf) == 0)
				{
					S_SQL = "SELECT * FROM M_Indr_Base_Outdr WHERE Series = {0} And OutDR_Type = {1} And INDR_Type = {2}";
					S_SQL = string.Format(S_SQL, StringAdd(ps_Series), 0, pi_INDR_Type);
                    
					if(executeSelectQuery(S_SQL, ref DtBuf) == 0)
					{
						S_SQL = "SELECT * FROM M_Indr_Base_Outdr WHERE Series = {0} And OutDR_Type = {1} And INDR_Type = {2}";
						S_SQL = string.Format(S_SQL, StringAdd(ps_Series), pi_OutDR_Type, 0);
                    
						if(executeSelectQuery(S_SQL, ref DtBuf) == 0)
						{
							S_SQL = "SELECT * FROM M_Indr_Base_Outdr WHERE Series = {0} And OutDR_Type = {1} And INDR_Type = {2}";
							S_SQL = string.Format(S_SQL, StringAdd(ps_Series), 0, 0);
							executeSelectQuery(S_SQL, ref DtBuf);
						}
					}

				}
				
				// The buffer holds whichever attempt ran last, which may be empty.
				DtTable = DtBuf.Copy();
				releaseDataTable(ref DtBuf);
			}
			catch(Exception e)
			{
				SubMessageOut(1, "Get_M_Indr_Base_Outdr: " + e.Message.ToString());
			}
			return DtTable;
		}
        

		/// <summary>
		/// シリーズが表示可能かどうかを判定する
		/// </summary>
		public bool Is_Available_Series(string ps_Series, string ps_District)
		{
			// The result is false by default, including when the query fails.
			bool Lb_Chk = false;
			DataTable DtBuf = null;
			string S_SQL = "";

			try
			{
				S_SQL = "SELECT * FROM M_Available_Series Where District = {0} And Series = {1}";
				// The district must be numeric for ToNumericLiteral; text such as "JP" throws, is
				// reported, and leaves the result false.
				S_SQL = string.Format(S_SQL, ToNumericLiteral(ps_District), StringAdd(ps_Series));
				if(executeSelectQuery(S_SQL, ref DtBuf) > 0)
				{
					Lb_Chk = true;
				}
				releaseDataTable(ref DtBuf);
			}
			catch(Exception e)
			{
				SubMessageOut(1, "Is_Available_Series: " + e.Message.ToString());
			}
			return Lb_Chk;
		}

		/// <summary>
		/// 　利用可能なシリーズを取得する
		/// </summary>
		public DataTable get_Available_Series(string ps_Series, string ps_District)
		{
			DataTable DtTable = null;
			DataTable DtBuf = null;
			string S_SQL = "";

			try
			{
                // Adds the language message text through Msg_No; rows with no M_Language entry are
                // dropped by the inner join.
                S_SQL = "SELECT *, M_Language.Message FROM M_Available_Series INNER JOIN M_Language ON M_Available_Series.Msg_No = M_Language.Msg_No Where District = {0} And Series = {1}";
				S_SQL = string.Format(S_SQL, ToNumericLiteral(ps_District), StringAdd(ps_Series));
				// Unlike most readers here, an empty result returns null instead of an empty
				// table, so callers must test for null in both the empty and the failure case.
				if(executeSelectQuery(S_SQL, ref DtBuf) > 0)
				{
					DtTable = DtBuf.Copy();
				}
				releaseDataTable(ref DtBuf);
			}
			catch(Exception e)
			{
				SubMessageOut(1, "get_Available_Series: " + e.Message.ToString());
			}
			return DtTable;
		}

        /// <summary>
        /// 利用可能なシリーズの一覧を取得する
        /// </summary>
        public DataTable get_Available_SeriesName(string ps_District)
        {
            DataTable DtTable = null;
            DataTable DtBuf = null;
            string S_SQL = "";

            try
            {
                // Lists only series with DispOrder above 0 that are enabled for the district, in
                // display order, with the picture file name and message columns.
                S_SQL = "SELECT M_Series.*, M_Available_Series.Pict_FileName As Pict_FileName, M_Language.Message As Message FROM (M_Series INNER JOIN M_Available_Series ON M_Series.Series = M_Available_Series.Series) INNER JOIN M_Language ON M_Series.MsgNo = M_Language.Msg_No WHERE M_Series.DispOrder > 0 AND M_Available_Series.District = {0} ORDER BY M_Series.DispOrder";
                S_SQL = string.Format(S_SQL, ToNumericLiteral(ps_District));
                if (executeSelectQuery(S_SQL, ref DtBuf) > 0)
                {
                    DtTable = DtBuf.Copy();
                }
                releaseDataTable(ref DtBuf);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "get_Available_SeriesName: " + e.Message.ToString());
            }
            return DtTable;
        }

        /// <summary>
		/// 屋外ユニットの計算（冷媒配管長計算用の冷房能力、熱量を補正する）に使う補正式を取得する
		/// </summary>
		public DataTable Get_M_Outdr_CalcCoeff(int pi_OutDR_Model, string ps_HC_Kind)
		{
			DataTable DtTable = null;
			DataTable DtBuf = null;
			string S_SQL = "";

			try
			{
				
				S_SQL = "SELECT * FROM M_Outdr_CalcCoeff Where OutDR_Model = {0} And HC_Kind = {1}";
				S_SQL = string.Format(S_SQL, pi_OutDR_Model, StringAdd(ps_HC_Kind));
				
				// When the model has no row, this falls back to the generic OutDR_Model 0 row for
				// the same HC_Kind.
				if(executeSelectQuery(S_SQL, ref DtBuf) == 0)
				{
					S_SQL = "SELECT * FROM M_Outdr_CalcCoeff Where OutDR_Model = {0} And HC_Kind = {1}";
					S_SQL = string.Format(S_SQL, 0, StringAdd(ps_HC_Kind));
					executeSelectQuery(S_SQL, ref DtBuf);
				}
				
				DtTable = DtBuf.Copy();
				releaseDataTable(ref DtBuf);
			}
			catch(Exception e)
			{
				SubMessageOut(1, "Get_M_Outdr_CalcCoeff: " + e.Message.ToString());
			}
			return DtTable;
		}

		/// <summary>
		/// 選択された室内機は、選択された屋外ユニット系に接続できるかどうか
		/// </summary>
		public bool Is_Conectable_IndrModel(string ps_Series, int pi_OutDR_Type, int pi_INDR_Type, int pi_INDR_Model)
		{
			// Connectable is the default; only a matching exclusion row makes the result false,
			// and a query failure also leaves it true.
			bool Lb_Val = true;
			DataTable DtBuf = null;
			string S_SQL = "";
			// _tmpIntVal is a shared marker set to 0 before the try, -1 once querying starts and
			// -2 when the fallback query runs, so its value records the stage the method reached.
			Module.Utils._tmpIntVal = 0;

			try
			{
				Module.Utils._tmpIntVal = -1;

				// M_Indr_NoCnct_Outdr lists excluded combinations; the first query looks for the
				// exact indoor model.
				S_SQL = "SELECT * FROM M_Indr_NoCnct_Outdr Where Series = {0} And OutDR_Type = {1} And INDR_Type = {2} And INDR_Model = {3}";
				S_SQL = string.Format(S_SQL, StringAdd(ps_Series), pi_OutDR_Type, pi_INDR_Type, pi_INDR_Model);
				int LI_Nos = executeSelectQuery(S_SQL, ref DtBuf);

				// With no model-specific row, the generic entry stored under INDR_Model 0 for the
				// same series, outdoor type and indoor type is checked.
				if(LI_Nos == 0)
				{
					Module.Utils._tmpIntVal = -2;
					S_SQL = "SELECT * FROM M_Indr_NoCnct_Outdr Where Series = {0} And OutDR_Type = {1} And INDR_Type = {2} And INDR_Model = {3}";
					S_SQL = string.Format(S_SQL, StringAdd(ps_Series), pi_OutDR_Type, pi_INDR_Type, 0);
					LI_Nos = executeSelectQuery(S_SQL, ref DtBuf);
				}
				if(LI_Nos > 0)
				{
					Lb_Val = false;
				}
				releaseDataTable(ref DtBuf);
                
			}
			catch(Exception e)
			{
				SubMessageOut(1, "Is_Conectable_IndrModel: " + e.Message.ToString());
			}
			return Lb_Val;
		}
        
        /// <summary>
		/// 配管径の細さが連続する場合、径が太くなる場所を変更する場合、室内機が接続できる台数を変更する場合に
		/// 使用するテーブル（M_PipeSize_B)に寸法変更のレコードが存在するかどうか
		/// つまり、径が連続する場合に換算長を加算する場合があるか
		/// </summary>
		public bool Ischange_PipeDiaSize_B(string ps_Series, int pi_OutDR_Type)
		{
			bool Lb_Val = false;
			DataTable DtBuf = null;
			string S_SQL = "";

			try
			{
				// Only rows with a non-zero ActPLength count as a size-change record.
				S_SQL = " SELECT * FROM M_PipeSize_B WHERE Series = {0} And OutDR_Type = {1} And ActPLength <> 0";
				S_SQL = string.Format(S_SQL, StringAdd(ps_Series), pi_OutDR_Type);
				int LI_Nos = executeSelectQuery(S_SQL, ref DtBuf);

				// Falls back to OutDR_Type 0 for the series when the specific type has none; any
				// row from either query returns true.
				if(LI_Nos == 0)
				{
					S_SQL = " SELECT * FROM M_PipeSize_B WHERE Series = {0} And OutDR_Type = {1} And ActPLength <> 0";
					S_SQL = string.Format(S_SQL, StringAdd(ps_Series), 0);
					LI_Nos = executeSelectQuery(S_SQL, ref DtBuf);
				}
				if(LI_Nos > 0)
				{
					Lb_Val = true;
				}
				releaseDataTable(ref DtBuf);
			}
			catch(Exception e)
			{
				SubMessageOut(1, "Ischange_PipeDiaSize_B: " + e.Message.ToString());
			}
			return Lb_Val;
		}
        
        /// <summary>
		/// 屋外ユニットの接続率による能力変動があるかどうかを判定する
		/// </summary>
		public int IsNeed2Calc_afterOutdrCapaCalc(int pi_OutDR_Model, string ps_HC_Kind)
		{
			int Li_Val = 0;
			DataTable DtBuf = null;
			string S_SQL = "";

			try
			{
				
				// Reads the same coefficient table as Get_M_Outdr_CalcCoeff, but without the
				// model-0 fallback.
				S_SQL = "SELECT * FROM M_Outdr_CalcCoeff Where OutDR_Model = {0} And HC_Kind = {1}";
				S_SQL = string.Format(S_SQL, pi_OutDR_Model, StringAdd(ps_HC_Kind));
				if(executeSelectQuery(S_SQL, ref DtBuf) > 0)
				{
					// After_Eqatn of the first matching row, converted by Cnvrt_int, is the
					// result; no row gives 0 and an error gives -1.
					Li_Val = STC_GLB.Cnvrt_int(0, DtBuf.Rows[0]["After_Eqatn"].ToString());
				}
				releaseDataTable(ref DtBuf);
			}
			catch(Exception e)
			{
				SubMessageOut(1, "IsNeed2Calc_afterOutdrCapaCalc: " + e.Message.ToString());
				Li_Val = -1;
			}
			return Li_Val;
		}

		/// <summary>
		/// 屋外ユニットの制御回路に供給される電力により、能力が変化する場合があるかどうかを判定する 
		///  計算式は、制御回路に供給される電力により変化する定格冷房能力の補正係数（Ccr)に基づく
		/// </summary>
		public double IsNeed_OutdooeCapaCompensation(int pi_OutDR_Model, double pd_Outdr_Temp_C, double pd_Pw_Consumption)
		{
			double Ld_Val;
			DataTable DtBuf = null;
			string S_SQL = "";

			// -100 is the no-compensation result, returned when no row is found, when the table
			// value is not below the given consumption, or on error.
			Ld_Val = -100;
			try
			{
				// Ascending order with >= makes row 0 the nearest table temperature at or above
				// the given one; for example, rows at 0, 5 and 10 with 7 picks 10.
				S_SQL = " SELECT * FROM M_C1OuterCapaRevice WHERE OutDR_Model = {0} And Outdr_Temp_C >= {1} Order By Outdr_Temp_C Asc";
				// InvariantCulture keeps the decimal separator a period in the SQL text, so 7.5 is
				// written as 7.5 even under a culture that uses a comma.
				S_SQL = string.Format(CultureInfo.InvariantCulture, S_SQL, pi_OutDR_Model, pd_Outdr_Temp_C);
				if(executeSelectQuery(S_SQL, ref DtBuf) > 0)
				{
					double LINEAR_Val = STC_GLB.Cnvrt_Double(DtBuf.Rows[0]["Pw_Consumption"].ToString());
					// A table consumption is returned only when it is strictly below the given
					// value; an equal or higher value yields -100.
					if(LINEAR_Val < pd_Pw_Consumption)
					{
						Ld_Val = LINEAR_Val;
					}
				}
				releaseDataTable(ref DtBuf);
			}
			catch(Exception e)
			{
				SubMessageOut(1, "IsNeed_OutdooeCapaCompensation: " + e.Message.ToString());
				Ld_Val = -100;
			}
			return Ld_Val;
		}

		/// <summary>
		///  屋外ユニットの制御回路に供給される電力により、能力の変化する場合がある場合、
		///  該当する変動比率を補間により求めて、返す。
		/// </summary>
		public double get_OuterCapaRevice_C1Coeff(int pi_OutDR_Model, double pd_Outdr_Temp_C)
		{
			double Ld_Val;
			DataTable DtBuf = null;
			string S_SQL = "";
			double[] Ld_Coeff = new double[2];
			double[] Ld_Point = new double[2];

			// 1 is the neutral coefficient returned whenever the temperature cannot be bracketed
			// by table rows or an error occurs.
			Ld_Val = 1;
			try
			{
				// The upper neighbour is the nearest row at or above the temperature.
				S_SQL = " SELECT Coeff_C1, Outdr_Temp_C FROM M_C1OuterCapaRevice WHERE OutDR_Model = {0}";
				S_SQL = S_SQL + " And Outdr_Temp_C >= {1} Order By Outdr_Temp_C Asc";
				S_SQL = string.Format(CultureInfo.InvariantCulture, S_SQL, pi_OutDR_Model, pd_Outdr_Temp_C);
				if(executeSelectQuery(S_SQL, ref DtBuf) > 0)
				{
					Ld_Point[0] = STC_GLB.Cnvrt_Double(DtBuf.Rows[0]["Outdr_Temp_C"].ToString());
					Ld_Coeff[0] = STC_GLB.Cnvrt_Double(DtBuf.Rows[0]["Coeff_C1"].ToString());
				}
				else
				{
					return Ld_Val;
				}

				// The lower neighbour is the nearest row at or below, found with descending order;
				// for an exact table temperature both queries return the same row.
				S_SQL = " SELECT Coeff_C1, Outdr_Temp_C FROM M_C1OuterCapaRevice WHERE OutDR_Model = {0}";
				S_SQL = S_SQL + " And Outdr_Temp_C <= {1} Order By Outdr_Temp_C Desc";
				S_SQL = string.Format(CultureInfo.InvariantCulture, S_SQL, pi_OutDR_Model, pd_Outdr_Temp_C);
				if(executeSelectQuery(S_SQL, ref DtBuf) > 0)
				{
					Ld_Point[1] = STC_GLB.Cnvrt_Double(DtBuf.Rows[0]["Outdr_Temp_C"].ToString());
					Ld_Coeff[1] = STC_GLB.Cnvrt_Double(DtBuf.Rows[0]["Coeff_C1"].ToString());
				}
				else
				{
					return Ld_Val;
				}

				releaseDataTable(ref DtBuf);
				// Point[0] and Coeff[0] come from the upper row, Point[1] and Coeff[1] from the
				// lower row, and the given temperature is the position. For example, rows 5→0.9
				// and 10→1.0 with 7 pass (10, 5, 1.0, 0.9, 7).
				Ld_Val = STC_GLB.LineApproximation(Ld_Point[0], Ld_Point[1], Ld_Coeff[0], Ld_Coeff[1], pd_Outdr_Temp_C);

			}
			catch(Exception e)
			{
				SubMessageOut(1, "get_OuterCapaRevice_C1Coeff: " + e.Message.ToString());
				Ld_Val = 1;
			}
			return Ld_Val;
		}

		/// <summary>
		/// 屋外ユニットの室内機接続率により、能力の変化する場合がある場合、
		/// 該当する変動比率を補間により求めて、返す。
		/// </summary>
		public double get_OuterCapaRevice_C2Coeff(int pi_OutDR_Model, double pd_Outdr_Temp_C, double pd_cnctPct)
		{
			double Ld_Val;
			DataTable DtBuf = null;
			string S_SQL = "";
			double[] Ld_Coeff = new double[2];
			double[] Ld_Point = new double[2];
			double Ld_OutdrTempC_Lower;

			Ld_Val = 1;
			try
			{
				// The first step picks a single table temperature, the nearest at or above the
				// given one; no interpolation across temperatures is done.
				S_SQL = " SELECT Outdr_Temp_C FROM M_C2OuterCapaRevice WHERE OutDR_Model = {0}";
				S_SQL = S_SQL + " And Outdr_Temp_C >= {1} Order By Outdr_Temp_C Asc";
				S_SQL = string.Format(CultureInfo.InvariantCulture, S_SQL, pi_OutDR_Model, pd_Outdr_Temp_C);
				if(executeSelectQuery(S_SQL, ref DtBuf) > 0)
				{
					Ld_OutdrTempC_Lower = STC_GLB.Cnvrt_Double(DtBuf.Rows[0]["Outdr_Temp_C"].ToString());
				}
				else
				{
					return Ld_Val;
				}
                
				// Within that temperature, the nearest Connect value at or above the percentage
				// gives the first point.
				S_SQL = " SELECT Connect, Coeff_C2 FROM M_C2OuterCapaRevice WHERE OutDR_Model = {0}";
				S_SQL = S_SQL + " And Outdr_Temp_C = {1} And Connect >= {2} Order By Connect Asc";
				S_SQL = string.Format(CultureInfo.InvariantCulture, S_SQL, pi_OutDR_Model, Ld_OutdrTempC_Lower, pd_cnctPct);
				if(executeSelectQuery(S_SQL, ref DtBuf) > 0)
				{
					Ld_Point[0] = STC_GLB.Cnvrt_Double(DtBuf.Rows[0]["Connect"].ToString());
					Ld_Coeff[0] = STC_GLB.Cnvrt_Double(DtBuf.Rows[0]["Coeff_C2"].ToString());
				}
				else
				{
					return Ld_Val;
				}

				// The nearest Connect value at or below gives the second point; outside the table
				// range on either side, the method returns 1.
				S_SQL = " SELECT Connect, Coeff_C2 FROM M_C2OuterCapaRevice WHERE OutDR_Model = {0}";
				S_SQL = S_SQL + " And Outdr_Temp_C = {1} And Connect <= {2} Order By Connect Desc";
				S_SQL = string.Format(CultureInfo.InvariantCulture, S_SQL, pi_OutDR_Model, Ld_OutdrTempC_Lower, pd_cnctPct);
				if(executeSelectQuery(S_SQL, ref DtBuf) > 0)
				{
					Ld_Point[1] = STC_GLB.Cnvrt_Double(DtBuf.Rows[0]["Connect"].ToString());
					Ld_Coeff[1] = STC_GLB.Cnvrt_Double(DtBuf.Rows[0]["Coeff_C2"].ToString());
				}
				else
				{
					return Ld_Val;
				}

				releaseDataTable(ref DtBuf);
				// For example, temperature 3 with table temperatures 0 and 5 uses 5, and connect
				// 80 between rows 70 and 90 passes (90, 70, coefficient at 90, coefficient at 70,
				// 80).
				Ld_Val = STC_GLB.LineApproximation(Ld_Point[0], Ld_Point[1], Ld_Coeff[0], Ld_Coeff[1], pd_cnctPct);

			}
			catch(Exception e)
			{
				SubMessageOut(1, "get_OuterCapaRevice_C2Coeff: " + e.Message.ToString());
				Ld_Val = 1;
			}
			return Ld_Val;
		}

		/// <summary>
		///  屋外ユニットの特殊温度帯に該当する外気温度を返す。
		/// </summary>
		public double get_SpecialTempZone(int pi_OutDR_Model)
		{
			double Ld_Val;
			DataTable DtBuf = null;
			string S_SQL = "";

			// -100 means no flagged temperature exists or the query failed.
			Ld_Val = -100;
			try
			{
				// Takes the first row flagged specialTempzone = 1; the query has no Order By, so
				// with several flagged rows it does not fix which one comes first.
				S_SQL = " SELECT Outdr_Temp_C FROM M_C1OuterCapaRevice WHERE OutDR_Model = {0} And specialTempzone = 1";
				S_SQL = string.Format(S_SQL, pi_OutDR_Model);
				if(executeSelectQuery(S_SQL, ref DtBuf) > 0)
				{
					Ld_Val = STC_GLB.Cnvrt_Double(DtBuf.Rows[0]["Outdr_Temp_C"].ToString());
				}
				releaseDataTable(ref DtBuf);
			}
			catch(Exception e)
			{
				SubMessageOut(1, "get_SpecialTempZone: " + e.Message.ToString());
			}
			return Ld_Val;
		}

		/// <summary>
		/// こうテーブルから室内機データを取得する。
		/// </summary>
		public DataTable get_M_Indoor_change(int pi_voltage)
		{
			DataTable DtTable = null;
			DataTable DtBuf = null;
			string S_SQL = "";

			try
			{
				// Returns every row for the given voltage.
				S_SQL = "SELECT * FROM M_Indoor_change Where voltage = {0}";
				S_SQL = string.Format(S_SQL, pi_voltage);
				executeSelectQuery(S_SQL, ref DtBuf);
				DtTable = DtBuf.Copy();
				releaseDataTable(ref DtBuf);
			}
			catch(Exception e)
			{
				SubMessageOut(1, "get_M_Indoor_change: " + e.Message.ToString());
			}
			return DtTable;
		}
		
		/// <summary>
		/// こうテーブルから室内機データを取得する。
		/// </summary>
		public DataTable get_M_Indoor_change(string ps_INDR_Model)
		{
			DataTable DtTable = null;
			DataTable DtBuf = null;
			string S_SQL = "";

			try
			{
				S_SQL = "SELECT * FROM M_Indoor_change Where INDR_Model = {0}";
				// The model text must be numeric for ToNumericLiteral; otherwise the catch reports
				// it and null is returned.
				S_SQL = string.Format(S_SQL, ToNumericLiteral(ps_INDR_Model));
				executeSelectQuery(S_SQL, ref DtBuf);
				DtTable = DtBuf.Copy();
				releaseDataTable(ref DtBuf);
			}
			catch(Exception e)
			{
				SubMessageOut(1, "get_M_Indoor_change(Model): " + e.Message.ToString());
			}
			return DtTable;
		}
		


		/// <summary>
		/// こうテーブルからシリーズデータを取得する。
		/// </summary>
		public DataTable get_M_Series_change(int pi_voltage)
		{
			DataTable DtTable = null;
			DataTable DtBuf = null;
			string S_SQL = "";

			try
			{
				// The series counterpart of get_M_Indoor_change by voltage.
				S_SQL = "SELECT * FROM M_Series_change Where voltage = {0}";
				S_SQL = string.Format(S_SQL, pi_voltage);
				executeSelectQuery(S_SQL, ref DtBuf);
				DtTable = DtBuf.Copy();
				releaseDataTable(ref DtBuf);
			}
			catch(Exception e)
			{
				SubMessageOut(1, "get_M_Series_change: " + e.Message.ToString());
			}
			return DtTable;
		}

		/// <summary>
		/// 数値列の条件値を数値リテラルに整形する
		/// </summary>
		private static string ToNumericLiteral(string ps_Val)
		{
			decimal Ld_Val;
			// Parses with NumberStyles.Number under the invariant culture, which accepts
			// surrounding spaces, a sign, a period as decimal point and commas as thousands
			// separators. For example, " 1,200 " becomes "1200" and "2.50" stays "2.50".
			if(!decimal.TryParse(ps_Val, NumberStyles.Number, CultureInfo.InvariantCulture, out Ld_Val))
			{
				// Rejected input, including null and empty text, throws; every caller here catches
				// the exception, reports it and returns its failure value.
				throw new ArgumentException("Invalid numeric value: " + ps_Val);
			}
			return Ld_Val.ToString(CultureInfo.InvariantCulture);
		}
	}


}
