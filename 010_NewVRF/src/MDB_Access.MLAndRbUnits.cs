/*
 * Reads refrigerant, capacity, pipe-length-coefficient, indoor-unit, pipe-total and branch-unit
 * data from database tables for the MDB_Access class. Every method follows the same path: it
 * builds SQL text with string.Format, runs it through executeSelectQuery into a local DataTable,
 * reads the first row or copies the whole table, then calls releaseDataTable. Errors go to
 * SubMessageOut under the method's name, and the method returns a default or sentinel value
 * instead of throwing. The numeric look-ups fetch the nearest table rows below and above the
 * inputs and pass them to LineApproximation. Several look-ups repeat a query with CombinationNo or
 * OutDR_Model set to 0 when the specific rows are missing.
 */
using System;
using System.Data;
using System.Data.OleDb;
using ClosedXML.Excel;

namespace NewVRF
{
	public partial class MDB_Access
	{
		/// <summary>
		/// Returns the additional refrigerant for pipe length p_Plength. It takes the row with the
		/// largest Plength not above the input and the row with the smallest Plength not below it,
		/// then passes both to LineApproximation. Example: with rows at Plength 10, 20 and 30 and
		/// an input of 25, the bracketing rows are 20 and 30. An input of exactly 20 returns row 20
		/// from both queries. Missing rows give -9999, and an exception gives -999.
		/// </summary>
		public double Calc_additionalRefrigerant_ML(string ps_Series, string ps_OutDR_Type, string ps_OutDR_Model, string ps_Refrigerant, double p_Plength, int pi_CombinationNo)
		{
			double calc_additionalRefrigerant_ML=0d;
			DataTable dt=null;
			string queryString="";
			double[] pdblLengthKind=new double[2];
			double[] pdblRefrigerant=new double[2];

			// A local copy so the CombinationNo 0 fallback can replace it without touching the
			// parameter.
			int li_CombinationNo = pi_CombinationNo;

			try
			{
				// The format arguments map in the order Series, Refrigerant, OutDR_Type, Plength,
				// OutDR_Model, CombinationNo, so the length is {3} even though it comes last in
				// the WHERE clause.
				queryString = " SELECT Refrg_Add, Plength FROM M_Refrigent_ML WHERE Series = {0} And Refg_Kind = {1} And OutDR_Type = {2} And OutDR_Model = {4} And CombinationNo = {5} And Plength <= {3} Order By Plength desc";
				queryString = string.Format(queryString, StringAdd(ps_Series), StringAdd(ps_Refrigerant), ps_OutDR_Type, Utils.ConvertDecimalSeparator(p_Plength), ps_OutDR_Model, li_CombinationNo );								
				// The first query only probes for rows. If the requested combination has no row
				// with Plength at or below the input, every later query uses CombinationNo 0
				// instead.
				if (executeSelectQuery(queryString, ref dt) == 0 ) 
				{
					li_CombinationNo = 0;
				}

				queryString = " SELECT Refrg_Add, Plength FROM M_Refrigent_ML WHERE Series = {0} And Refg_Kind = {1} And OutDR_Type = {2} And OutDR_Model = {4} And CombinationNo = {5} And Plength <= {3} Order By Plength desc";
				queryString = string.Format(queryString, StringAdd(ps_Series), StringAdd(ps_Refrigerant), ps_OutDR_Type, Utils.ConvertDecimalSeparator(p_Plength), ps_OutDR_Model, li_CombinationNo );

				// Rows are sorted by Plength descending, so row 0 is the closest length at or
				// below p_Plength.
				if (executeSelectQuery(queryString, ref dt) > 0)
				{
					pdblLengthKind[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Plength"].ToString());
					pdblRefrigerant[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Refrg_Add"].ToString());
				}
				else
				{
					return -9999;
				}

				// The mirror query uses >= and ascending order, so row 0 is the closest length at
				// or above the input.
				queryString = " SELECT Refrg_Add, Plength FROM M_Refrigent_ML WHERE Series = {0} And Refg_Kind = {1} And OutDR_Type = {2} And OutDR_Model = {4} And CombinationNo = {5} And Plength >= {3} Order By Plength";
				queryString = string.Format(queryString, StringAdd(ps_Series), StringAdd(ps_Refrigerant), ps_OutDR_Type, Utils.ConvertDecimalSeparator(p_Plength), ps_OutDR_Model, li_CombinationNo );

				if (executeSelectQuery(queryString, ref dt) > 0)
				{
					pdblLengthKind[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Plength"].ToString());
					pdblRefrigerant[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Refrg_Add"].ToString());
				}
				else
				{
					return -9999;
				}
				releaseDataTable(ref dt);

				calc_additionalRefrigerant_ML = ClsSTC_GLB.STC_GLB.LineApproximation(pdblLengthKind[0], pdblLengthKind[1], pdblRefrigerant[0], pdblRefrigerant[1], p_Plength);

			}
			catch (Exception ex)
			{
				SubMessageOut(1, "Calc_additionalRefrigerant_ML: " + ex.Message.ToString());
				calc_additionalRefrigerant_ML = -999;
			}
			return calc_additionalRefrigerant_ML;
		}

		/// <summary>
		/// Returns Refrg_Add from the row with the largest Plength for the series, refrigerant,
		/// type, model and combination. If no such row exists, it retries with CombinationNo 0. It
		/// gives -9999 when both queries are empty and -999 on an exception.
		/// </summary>
		public double get_MaxRefrigerant_ML(string ps_Series, string ps_OutDR_Type, string ps_OutDR_Model, string ps_Refrigerant,int pi_CombinationNo)
		{
			double dblResult = 0;
			DataTable dt = null ;
			string queryString = "" ;

			try
			{
				queryString = " SELECT Refrg_Add FROM M_Refrigent_ML WHERE Series = {0} And Refg_Kind = {1} And OutDR_Type = {2} And OutDR_Model = {3} And CombinationNo = {4} Order By Plength desc";
				queryString = string.Format(queryString, StringAdd(ps_Series), StringAdd(ps_Refrigerant), ps_OutDR_Type, ps_OutDR_Model, pi_CombinationNo);	
																			
				if (executeSelectQuery(queryString, ref dt) > 0)
				{
					dblResult = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Refrg_Add"].ToString());
				}
				else
				{
					queryString = " SELECT Refrg_Add FROM M_Refrigent_ML WHERE Series = {0} And Refg_Kind = {1} And OutDR_Type = {2} And OutDR_Model = {3} And CombinationNo = {4} Order By Plength desc";
					queryString = string.Format(queryString, StringAdd(ps_Series), StringAdd(ps_Refrigerant), ps_OutDR_Type, ps_OutDR_Model, 0 );	

					if (executeSelectQuery(queryString, ref dt) > 0)
					{
						dblResult = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Refrg_Add"].ToString());
					}
					else
					{
						dblResult = -9999;
					}
				}
				releaseDataTable(ref dt);
			}
			catch(Exception ex)
			{
				SubMessageOut(1, "get_MaxRefrigerant_ML: " + ex.Message.ToString());
				dblResult = -999;
			}
			return dblResult;
		}

		/// <summary>
		/// Looks up outdoor-unit capacity at indoor temperature pd_InTmp and outdoor temperature
		/// pd_OutTmp from the four nearest grid rows. pi_Kind 1 reads HC_Capa from the HC table,
		/// pi_Kind 2 reads SC_Capa from the TC table, and any other value reads TC_Capa. The
		/// capacity column is always aliased as Capacity, so the reading code is the same for all
		/// three.
		/// </summary>
		public double get_Outdoor_TCHCCapa_ML(int pi_ML_Kind, int pi_Kind, string ps_OutDR_Model, int pi_CombinationNo, double pd_OutTmp, double pd_InTmp)
		{
			double result = 0 ;
			DataTable dt = null ;
			string queryString = "" ;
			// Index i holds corner i: 0 is indoor and outdoor at or below the inputs, 1 is indoor
			// above and outdoor below, 2 is indoor below and outdoor above, and 3 is both above.
			double[] pdblCapacityKindML = new double[4];
			double[] pdblIndrTmpKindML = new double[4];
			double[] pdblOutdrTmpKindML = new double[4];

			try
			{
				string ls_TableName = "M_Outdoor_TCCapa_ML";
				string ls_Capa = " TC_Capa As Capacity";

				if (pi_Kind == 1)
				{
					ls_Capa = " HC_Capa As Capacity";
					ls_TableName = "M_Outdoor_HCCapa_ML";
				}
				else if (pi_Kind == 2)
				{
					ls_Capa = " SC_Capa As Capacity";
				}

				// Example: with grid temperatures indoor 19/21 and outdoor 5/10, inputs 20 and 7
				// give corners (19,5), (21,5), (19,10) and (21,10). Each query's sort order puts
				// the nearest point first.
				for (int i = 0; i < 4; i++)
				{
					queryString = " SELECT INDR_Tmp, OutDR_Tmp," + ls_Capa + " FROM {0}";

					switch(i)
					{
						case 0:
							queryString = queryString + " Where INDR_Tmp <= {1} And OutDR_Tmp <= {2} And OutDR_Model = {3} And CombinationNo = {4} And ML_Kind = {5} Order By INDR_Tmp desc, OutDR_Tmp desc";
							break;
						case 1:
							queryString = queryString + " Where INDR_Tmp >= {1} And OutDR_Tmp <= {2} And OutDR_Model = {3} And CombinationNo = {4} And ML_Kind = {5} Order By INDR_Tmp, OutDR_Tmp desc";
							break;
						case 2:
							queryString = queryString + " Where INDR_Tmp <= {1} And OutDR_Tmp >= {2} And OutDR_Model = {3} And CombinationNo = {4} And ML_Kind = {5} Order By INDR_Tmp desc, OutDR_Tmp";
							break;
						case 3:
							queryString = queryString + " Where INDR_Tmp >= {1} And OutDR_Tmp >= {2} And OutDR_Model = {3} And CombinationNo = {4} And ML_Kind = {5} Order By INDR_Tmp, OutDR_Tmp";
							break;
					}					
					queryString = string.Format(queryString, ls_TableName, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_OutDR_Model, pi_CombinationNo, pi_ML_Kind);

					if (executeSelectQuery(queryString, ref dt) > 0)					
					{
						pdblIndrTmpKindML[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["INDR_Tmp"].ToString());
						pdblOutdrTmpKindML[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["OutDR_Tmp"].ToString());
						pdblCapacityKindML[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Capacity"].ToString());
					}
					else
					{
						// result doubles as a success flag. It stays 0 only when all four corners
						// are found, and any missing corner stops the loop with -999.
						result = -999;
						break;
					}
				}
				releaseDataTable(ref dt);
				if ( result == 0 )
				{
					// lA combines corners 0 and 1 against pd_InTmp, and lB combines the capacities
					// of corners 2 and 3. The final call combines lA and lB against the outdoor
					// temperatures of corners 0 and 2 for pd_OutTmp.
					double lA = ClsSTC_GLB.STC_GLB.LineApproximation(pdblIndrTmpKindML[0], pdblIndrTmpKindML[1], pdblCapacityKindML[0], pdblCapacityKindML[1], pd_InTmp);
					double lB = ClsSTC_GLB.STC_GLB.LineApproximation(pdblIndrTmpKindML[0], pdblIndrTmpKindML[1], pdblCapacityKindML[2], pdblCapacityKindML[3], pd_InTmp);
					result = ClsSTC_GLB.STC_GLB.LineApproximation(pdblOutdrTmpKindML[0], pdblOutdrTmpKindML[2], lA, lB, pd_OutTmp);
				}
			}
			catch(Exception ex)
			{
				SubMessageOut(1, "get_Outdoor_TCHCCapa_ML: " + ex.Message.ToString());
				result = -999;
			}
			return result;
		}

		/// <summary>
		/// Returns a copy of every M_Indoor_TCCapa_ML row for the given outdoor model, combination
		/// and pattern. On an exception it returns null.
		/// </summary>
		public DataTable get_M_Indoor_TCCapa_ML(string ps_OutDR_Model, int pi_CombinationNo, int pi_PatternNo)
		{
			DataTable matindr_mbl = null ;
			DataTable dt = null ;
			string queryString = "" ;

			try
			{
				queryString = "SELECT * FROM M_Indoor_TCCapa_ML Where OutDR_Model = {0} And CombinationNo = {1} And PatternNo = {2}";
				queryString = string.Format(queryString, ps_OutDR_Model, pi_CombinationNo, pi_PatternNo);

				executeSelectQuery(queryString, ref dt);

				matindr_mbl = dt.Copy();

				releaseDataTable(ref dt);
			}
			catch (Exception ex)
			{
				SubMessageOut(1, "get_M_Indoor_TCCapa_ML: " + ex.Message.ToString());
			}
			return matindr_mbl;
		}

		/// <summary>
		/// Same as the TC version but reads M_Indoor_HCCapa_ML. It returns a copy of the matching
		/// rows, or null on an exception.
		/// </summary>
		public DataTable get_M_Indoor_HCCapa_ML(string ps_OutDR_Model, int pi_CombinationNo, int pi_PatternNo)
		{
			DataTable matindr_mbl = null ;
			DataTable dt = null ;
			string queryString = "" ;

			try
			{
				queryString = "SELECT * FROM M_Indoor_HCCapa_ML Where OutDR_Model = {0} And CombinationNo = {1} And PatternNo = {2}";
				queryString = string.Format(queryString, ps_OutDR_Model, pi_CombinationNo, pi_PatternNo);

				executeSelectQuery(queryString, ref dt);
				matindr_mbl = dt.Copy();
				releaseDataTable(ref dt);
			}
			catch (Exception ex)
			{
				SubMessageOut(1, "get_M_Indoor_HCCapa_ML: " + ex.Message.ToString());
			}
			return matindr_mbl;
		}

		/// <summary>
		/// Finds the pipe-length coefficient at height pd_Height and length pd_Length from four
		/// table rows and combines them with LineApproximation. It returns false, leaving PCoeff at
		/// 1, when any row is missing or an exception occurs.
		/// </summary>
		public bool Get_PLengthCoeff_ML(string ps_Series, string ps_OutDR_Model, string ps_INDR_ModelCD, string ps_HC_Kind, double pd_Height, double pd_Length, out double PCoeff)
		{
			bool bResult = true;
			DataTable dt = null ;
			string queryString = "" ;
			double[] pdblPCoeffKind = new double[4];
			double[] pdblPHeightKind = new double[4];
			double[] pdblPLengthKind = new double[4];

			// Set before the try, so every failure path, whether an early return or an exception,
			// leaves the caller with 1.
			PCoeff = 1;

			try
			{
				// Step 1 finds the highest PHeight at or below pd_Height, and within that height
				// the longest PLength at or below pd_Length. Example: with rows at heights 0/10
				// and lengths 50/100, inputs 5 and 70 give (0,50).
				queryString = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff_ML WHERE HC_Kind = {5} And PHeight <= {0} And PLength <= {1} And Series = {2} And OutDR_Model = {3} And INDR_ModelCD = {4} Order By PHeight desc, PLength desc";
				queryString = string.Format(queryString, Utils.ConvertDecimalSeparator(pd_Height), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), ps_OutDR_Model, ps_INDR_ModelCD, StringAdd(ps_HC_Kind));
				int rowCount = executeSelectQuery(queryString, ref dt);
				if (rowCount == 0)
				{
					// Fallback: the same query with OutDR_Model 0 when the specific model has no
					// row.
					queryString = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff_ML WHERE HC_Kind = {5} And PHeight <= {0} And PLength <= {1} And Series = {2} And OutDR_Model = {3} And INDR_ModelCD = {4} Order By PHeight desc, PLength desc";
					queryString = string.Format(queryString, Utils.ConvertDecimalSeparator(pd_Height), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0 ,ps_INDR_ModelCD, StringAdd(ps_HC_Kind));
					rowCount = executeSelectQuery(queryString, ref dt);
				}

				if (rowCount > 0)
				{
					pdblPHeightKind[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["PHeight"].ToString());
					pdblPLengthKind[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["PLength"].ToString());
					pdblPCoeffKind[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["PCoeff"].ToString());
				}
				else
				{
					return false;
				}

				// Step 2 keeps the height found in step 1 and takes the shortest PLength at or
				// above pd_Length. In the example this gives (0,100).
				queryString = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff_ML WHERE HC_Kind = {5} And PHeight = {0} And PLength >= {1} And Series = {2} And OutDR_Model = {3} And INDR_ModelCD = {4} Order By PLength";
				queryString = string.Format(queryString, Utils.ConvertDecimalSeparator(pdblPHeightKind[0]), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), ps_OutDR_Model, ps_INDR_ModelCD, StringAdd(ps_HC_Kind));
				rowCount = executeSelectQuery(queryString, ref dt);
				if (rowCount == 0)
				{
					queryString = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff_ML WHERE HC_Kind = {5} And PHeight = {0} And PLength >= {1} And Series = {2} And OutDR_Model = {3} And INDR_ModelCD = {4} Order By PLength";
					queryString = string.Format(queryString, Utils.ConvertDecimalSeparator(pdblPHeightKind[0]), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0, ps_INDR_ModelCD, StringAdd(ps_HC_Kind));
					rowCount = executeSelectQuery(queryString, ref dt);
				}

				if (rowCount > 0)
				{
					pdblPHeightKind[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["PHeight"].ToString());
					pdblPLengthKind[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["PLength"].ToString());
					pdblPCoeffKind[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["PCoeff"].ToString());
				}
				else
				{
					return false;
				}



				// Step 3 finds the lowest PHeight at or above pd_Height with the longest PLength
				// at or below pd_Length. In the example this gives (10,50).
				queryString = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff_ML WHERE HC_Kind = {5} And PHeight >= {0} And PLength <= {1} And Series = {2} And OutDR_Model = {3} And INDR_ModelCD = {4} Order By PHeight, PLength desc";
				queryString = string.Format(queryString, Utils.ConvertDecimalSeparator(pd_Height), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), ps_OutDR_Model, ps_INDR_ModelCD, StringAdd(ps_HC_Kind));
				rowCount = executeSelectQuery(queryString, ref dt);
				if (rowCount == 0)
				{
					queryString = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff_ML WHERE HC_Kind = {5} And PHeight >= {0} And PLength <= {1} And Series = {2} And OutDR_Model = {3} And INDR_ModelCD = {4} Order By PHeight, PLength desc";
					queryString = string.Format(queryString, Utils.ConvertDecimalSeparator(pd_Height), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0 , ps_INDR_ModelCD, StringAdd(ps_HC_Kind));
					rowCount = executeSelectQuery(queryString, ref dt);
				}

				if (rowCount > 0)
				{
					pdblPHeightKind[2] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["PHeight"].ToString());
					pdblPLengthKind[2] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["PLength"].ToString());
					pdblPCoeffKind[2] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["PCoeff"].ToString());
				}
				else
				{
					return false;
				}

				// Step 4 keeps the height from step 3 and takes the shortest PLength at or above
				// pd_Length. In the example this gives (10,100).
				queryString = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff_ML WHERE HC_Kind = {5} And PHeight = {0} And PLength >= {1} And Series = {2} And OutDR_Model = {3} And INDR_ModelCD = {4} Order By PLength";
				queryString = string.Format(queryString, Utils.ConvertDecimalSeparator(pdblPHeightKind[2]), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), ps_OutDR_Model, ps_INDR_ModelCD, StringAdd(ps_HC_Kind));
				rowCount = executeSelectQuery(queryString, ref dt);
				if (rowCount == 0)
				{
					queryString = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff_ML WHERE HC_Kind = {5} And PHeight = {0} And PLength >= {1} And Series = {2} And OutDR_Model = {3} And INDR_ModelCD = {4} Order By PLength";
					queryString = string.Format(queryString, Utils.ConvertDecimalSeparator(pdblPHeightKind[2]), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0, ps_INDR_ModelCD, StringAdd(ps_HC_Kind));
					rowCount = executeSelectQuery(queryString, ref dt);
				}

				if (rowCount > 0)
				{
					pdblPHeightKind[3] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["PHeight"].ToString());
					pdblPLengthKind[3] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["PLength"].ToString());
					pdblPCoeffKind[3] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["PCoeff"].ToString());
				}
				else
				{
					return false;
				}

				releaseDataTable(ref dt);

				if (bResult)
				{
					// lA combines rows 0 and 1 along length at the lower height, and lB combines
					// rows 2 and 3 at the upper height. PCoeff then combines the two against
					// pd_Height between heights 0 and 2.
					double lA = ClsSTC_GLB.STC_GLB.LineApproximation(pdblPLengthKind[0], pdblPLengthKind[1], pdblPCoeffKind[0], pdblPCoeffKind[1], pd_Length);
					double lB = ClsSTC_GLB.STC_GLB.LineApproximation(pdblPLengthKind[2], pdblPLengthKind[3], pdblPCoeffKind[2], pdblPCoeffKind[3], pd_Length);
					PCoeff = ClsSTC_GLB.STC_GLB.LineApproximation(pdblPHeightKind[0], pdblPHeightKind[2], lA, lB, pd_Height);
				}
			}
			catch(Exception ex)
			{
				SubMessageOut(1, "Get_PLengthCoeff_ML: " + ex.Message.ToString());
				bResult = false;
			}
			return bResult;
		}

		/// <summary>
		/// Joins D_Indoor to M_Indoor on INDR_Model for every indoor unit under one outdoor index
		/// in a series, ordered by CnectOrder. It also returns D_Indoor.INDR_Type, which the
		/// by-indoor-index variant does not select. It returns null on an exception.
		/// </summary>
		public DataTable Get_M_IndoorByOutdrIndex(string ps_Series, string ps_Outdr_Index)
		{
			DataTable temp = null;
			DataTable dt = null;
			string queryString = "" ;

			try
			{
				queryString = " SELECT D_Indoor.Outdr_Index As Outdr_Index, D_Indoor.CnectOrder As CnectOrder, D_Indoor.INDR_Index As INDR_Index, D_Indoor.INDR_Type As INDR_Type, M_Indoor.* FROM D_Indoor INNER JOIN M_Indoor ON D_Indoor.INDR_Model = M_Indoor.INDR_Model WHERE D_Indoor.Series = {0} And D_Indoor.Outdr_Index = {1} ORDER BY D_Indoor.CnectOrder";
				queryString = string.Format(queryString, StringAdd(ps_Series), ps_Outdr_Index);
				executeSelectQuery(queryString, ref temp);
				dt = temp.Copy();
				releaseDataTable(ref temp);
			}
			catch(Exception ex)
			{
				SubMessageOut(1, "Get_M_IndoorByOutdrIndex: " + ex.Message.ToString());
			}
			return dt;
		}

		/// <summary>
		/// Returns the joined D_Indoor and M_Indoor row or rows for one indoor index, with the
		/// outdoor index and connect order from D_Indoor. It returns null on an exception.
		/// </summary>
		public DataTable Get_M_IndoorByIndrIndex(string ps_Series, string ps_INDR_Index)
		{
			DataTable temp = null;
			DataTable dt = null;
			string queryString = "" ;

			try
			{
				queryString = " SELECT D_Indoor.Outdr_Index As Outdr_Index, D_Indoor.CnectOrder As CnectOrder, D_Indoor.INDR_Index As INDR_Index, M_Indoor.* FROM D_Indoor INNER JOIN M_Indoor ON D_Indoor.INDR_Model = M_Indoor.INDR_Model WHERE D_Indoor.Series = {0} And D_Indoor.INDR_Index = {1} ORDER BY D_Indoor.CnectOrder";
				queryString = string.Format(queryString, StringAdd(ps_Series), ps_INDR_Index);
				executeSelectQuery(queryString, ref temp);
				dt = temp.Copy();
				releaseDataTable(ref temp);
			}
			catch(Exception ex)
			{
				SubMessageOut(1, "Get_M_IndoorByIndrIndex: " + ex.Message.ToString());
			}
			return dt;
		}

		/// <summary>
		/// Sums Plength in T_PipeLength for one pipe kind. It returns 0 when no row is read or an
		/// exception occurs.
		/// </summary>
		public double get_totalPipelength_TPipeLength(string ps_Outdr_Index, string ps_Series, int pi_Pipe_Kind)
		{
			DataTable dt = null ;
			string queryString = "" ;
			double dou_result = 0.0;

			try
			{
				// An empty outdoor index sums across every outdoor unit in the series instead of a
				// single one.
				if (ps_Outdr_Index == "")
				{
					queryString = "SELECT Sum(Plength) AS ttlPlength FROM T_PipeLength WHERE Series = {0} AND Pipe_Kind = {1}";
					queryString = string.Format(queryString, StringAdd(ps_Series), pi_Pipe_Kind);
				}
				else
				{
					queryString = "SELECT Sum(Plength) AS ttlPlength FROM T_PipeLength WHERE T_PipeLength.Outdr_Index = {0} AND T_PipeLength.Series = {1} AND T_PipeLength.Pipe_Kind = {2}";
					queryString = string.Format(queryString, ps_Outdr_Index, StringAdd(ps_Series), pi_Pipe_Kind);
				}
				
				if (executeSelectQuery(queryString, ref dt) > 0)
				{
					dou_result = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["ttlPlength"].ToString());
				}

				releaseDataTable(ref dt);


			}
			catch(Exception ex)
			{
				SubMessageOut(1, "get_totalPipelength_TPipeLength: " + ex.Message.ToString());
			}
			return dou_result;
		}

		/// <summary>
		/// Returns a copy of the M_Connectin_NG rows for the series, outdoor model and combination,
		/// or null on an exception.
		/// </summary>
		public DataTable get_M_Connectin_NG(string ps_Series, string ps_OutDR_Model, int pi_CombinationNo)
		{
			DataTable matmct_ng = null ;
			DataTable dt = null ;
			string queryString = "" ;

			try
			{
				queryString = "SELECT * FROM M_Connectin_NG Where Series = {0} And OutDR_Model = {1} And CombinationNo = {2}";
				queryString = string.Format(queryString, StringAdd(ps_Series), ps_OutDR_Model, pi_CombinationNo);

				executeSelectQuery(queryString, ref dt);
				matmct_ng = dt.Copy();
				releaseDataTable(ref dt);
			}
			catch (Exception ex)
			{
				SubMessageOut(1, "get_M_Connectin_NG: " + ex.Message.ToString());
			}
			return matmct_ng;
		}

		/// <summary>
		/// Returns the M_Connectin_Simulation rows for an outdoor model in SeqNo order, or null on
		/// an exception.
		/// </summary>
		public DataTable get_M_Connectin_Simulation(string ps_OutDR_Model)
		{
			DataTable matmcs = null ;
			DataTable dt = null ;
			string queryString = "" ;

			try
			{
				queryString = "SELECT * FROM M_Connectin_Simulation Where OutDR_Model = {0} Order By SeqNo";
				queryString = string.Format(queryString, ps_OutDR_Model);

				executeSelectQuery(queryString, ref dt);
				matmcs = dt.Copy();
				releaseDataTable(ref dt);
			}
			catch (Exception ex)
			{
				SubMessageOut(1, "get_M_Connectin_Simulation: " + ex.Message.ToString());
			}
			return matmcs;
		}

		/// <summary>
		/// The three HrFlag look-ups read M_OutdrType.HrFlag by different routes. This one matches
		/// the type directly, the next reaches the type through D_Outdoor by outdoor index, and the
		/// third goes through M_Outdr_Select by model. Each uses the first row only and returns 0
		/// when there is no row or an exception.
		/// </summary>
		public int get_Outdoor_HrFlag_OutdrType(string ps_OutDR_Type)
		{
			DataTable dt = null ;
			string queryString = "" ;
			int HrFlag = 0;

			try
			{
				queryString = "SELECT HrFlag FROM M_OutdrType WHERE OutDR_Type = {0}";
				queryString = string.Format(queryString, ps_OutDR_Type);

				if (executeSelectQuery(queryString, ref dt) > 0)
				{
					HrFlag = ClsSTC_GLB.STC_GLB.Cnvrt_int(0,dt.Rows[0]["HrFlag"].ToString());
				}
				releaseDataTable(ref dt);
			}
			catch(Exception ex)
			{
				SubMessageOut(1, "get_Outdoor_HrFlag_OutdrType: " + ex.Message.ToString());
			}
			return HrFlag;
		}

		/// <summary>
		/// Resolves the outdoor type of a placed outdoor unit through D_Outdoor, then reads its
		/// HrFlag.
		/// </summary>
		public int get_Outdoor_HrFlag_OutdrIndex(string ps_Outdr_Index, string ps_Series)
		{
			DataTable dt = null ;
			string queryString = "" ;
			int HrFlag = 0;

			try
			{
				queryString = "SELECT M_OutdrType.HrFlag As HrFlag FROM D_Outdoor INNER JOIN M_OutdrType ON D_Outdoor.Outdr_Type = M_OutdrType.OutDR_Type WHERE D_Outdoor.Outdr_Index = {0} And D_Outdoor.Series = {1}";
				queryString = string.Format(queryString, ps_Outdr_Index, StringAdd(ps_Series));

				if (executeSelectQuery(queryString,ref dt) > 0)
				{
					HrFlag = ClsSTC_GLB.STC_GLB.Cnvrt_int(0,dt.Rows[0]["HrFlag"].ToString());
				}
				releaseDataTable(ref dt);
			}
			catch(Exception ex)
			{
				SubMessageOut(1, "get_Outdoor_HrFlag_OutdrIndex: " + ex.Message.ToString());
			}
			return HrFlag;
		}

		/// <summary>
		/// Resolves the outdoor type of a model through M_Outdr_Select, then reads its HrFlag.
		/// </summary>
		public int get_Outdoor_HrFlag_OutDR_Model(int pi_OutDR_Model, string ps_Series)
		{
			DataTable dt = null ;
			string queryString = "" ;
			int HrFlag = 0;

			try
			{
				queryString = "SELECT M_OutdrType.HrFlag As HrFlag FROM M_Outdr_Select INNER JOIN M_OutdrType ON M_Outdr_Select.OutDR_Type = M_OutdrType.OutDR_Type WHERE M_Outdr_Select.Series = {0} AND M_Outdr_Select.OutDR_Model = {1}";
				queryString = string.Format(queryString, StringAdd(ps_Series), pi_OutDR_Model);

				if (executeSelectQuery(queryString, ref dt) > 0)
				{
					HrFlag = ClsSTC_GLB.STC_GLB.Cnvrt_int(0,dt.Rows[0]["HrFlag"].ToString());
				}
				releaseDataTable(ref dt);
			}
			catch(Exception ex)
			{
				SubMessageOut(1, "get_Outdoor_HrFlag_OutDR_Model: " + ex.Message.ToString());
			}
			return HrFlag;
		}

		/// <summary>
		/// Returns Select_Order for a series, type and model, or 0 when no row exists or an
		/// exception occurs.
		/// </summary>
		public int get_Outdoor_Select_Order(string ps_Series, int pi_OutDR_Type, int pi_OutDR_Model)
		{
			DataTable dt = null ;
			string queryString = "" ;
			int selectOrder = 0;

			try
			{
				queryString = "SELECT Select_Order FROM M_Outdr_Select WHERE Series = {0} AND OutDR_Type = {1} AND OutDR_Model = {2}";
				queryString = string.Format(queryString, StringAdd(ps_Series), pi_OutDR_Type, pi_OutDR_Model);

				if (executeSelectQuery(queryString, ref dt) > 0)
				{
					selectOrder = ClsSTC_GLB.STC_GLB. Cnvrt_int(0,dt.Rows[0]["Select_Order"].ToString());
				}
				releaseDataTable(ref dt);
			}
			catch(Exception ex)
			{
				SubMessageOut(1, "get_Outdoor_Select_Order: " + ex.Message.ToString());
			}

			return selectOrder;
		}

		/// <summary>
		/// Returns D_ConnectRBInfo rows, all of them when ps_Series is empty or one series
		/// otherwise. The copy is named D_RbConnectInfo, which differs from the source table's
		/// name. It returns null on an exception.
		/// </summary>
		public DataTable get_RbConnectInfo(string ps_Series)
		{
			DataTable temp = null;
			DataTable matrbcnctin = null ;
			string queryString = "" ;

			try
			{
				if(ps_Series == "")
				{
					queryString = " SELECT *  FROM D_ConnectRBInfo";
				}
				else
				{
					queryString = " SELECT *  FROM D_ConnectRBInfo WHERE Series = {0}";
					queryString = string.Format(queryString, StringAdd(ps_Series));
				}

				executeSelectQuery(queryString, ref temp);
				matrbcnctin = temp.Copy();
				releaseDataTable(ref temp);

				matrbcnctin.TableName = "D_RbConnectInfo";
			}
			catch(Exception ex)
			{
				SubMessageOut(1, "get_RbConnectInfo: " + ex.Message.ToString());
			}
			return matrbcnctin;
		}

		/// <summary>
		/// Returns D_IndoorRBPipe rows for one series, or for all series when ps_Series is empty.
		/// The copy's TableName is set to D_IndoorRbPipe, and the method returns null on an
		/// exception.
		/// </summary>
		public DataTable get_IndoorRbPipe(string ps_Series)
		{
			DataTable temp = null;
			DataTable matindrrbpipe = null ;
			string queryString = "" ;

			try
			{
				if(ps_Series == "")
				{
					queryString = " SELECT *  FROM D_IndoorRBPipe";
				}
				else
				{
					queryString = " SELECT *  FROM D_IndoorRBPipe WHERE Series = {0}";
					queryString = string.Format(queryString, StringAdd(ps_Series));
				}

				executeSelectQuery(queryString, ref temp);
				matindrrbpipe = temp.Copy();
				releaseDataTable(ref temp);

				matindrrbpipe.TableName = "D_IndoorRbPipe";
			}
			catch(Exception ex)
			{
				SubMessageOut(1, "get_IndoorRbPipe: " + ex.Message.ToString());
			}
			return matindrrbpipe;
		}

		/// <summary>
		/// Returns the largest Max_IndrNos among M_RbUnit rows for the series, type and nozzle
		/// count, or 0 when no value is read or an exception occurs.
		/// </summary>
		public int get_RbMaxIndoor(string ps_Series, string ps_OutDR_Type, int pi_NozzleNos, int pi_Shut_Off_Valve_Flag)
		{
			int maxNos = 0;
			DataTable dt = null ;
			string queryString = "" ;

			try
			{
				// A null Shut_Off_Valve_Flag counts as 0. A flag argument of 1 selects rows equal
				// to 1, and any other argument selects rows not equal to 1. Example: an argument
				// of 0 matches rows whose flag is null, 0 or 2.
				queryString = " SELECT Max(Max_IndrNos) As Max_Nos FROM M_RbUnit WHERE Series = {0} And OutDR_Type = {1} And NozzleNos = {2} And iif(Shut_Off_Valve_Flag is null, 0, Shut_Off_Valve_Flag) " + (pi_Shut_Off_Valve_Flag == 1 ? "=" : "<>") + "{3}";
				queryString = string.Format(queryString, StringAdd(ps_Series), ps_OutDR_Type, pi_NozzleNos, "1");

				if (executeSelectQuery(queryString, ref dt) > 0)
				{
					maxNos = ClsSTC_GLB.STC_GLB. Cnvrt_int(0,dt.Rows[0]["Max_Nos"].ToString());
				}
				releaseDataTable(ref dt);
			}
			catch(Exception ex)
			{
				SubMessageOut(1, "get_RbMaxIndoor: " + ex.Message.ToString());
			}

			return maxNos;
		}

		/// <summary>
		/// Returns Max_Capa and Max_Nozzle_Capa, in that order, from the matching M_RbUnit row with
		/// the highest Max_Capa. Both stay 0 when no row matches or an exception occurs. Valve-flag
		/// filtering works as in get_RbMaxIndoor.
		/// </summary>
		public double[] get_RbMaxCapa(string ps_Series, string ps_OutDR_Type, int pi_NozzleNos, int pi_Shut_Off_Valve_Flag)
		{
			double[] pdblMax_Capa = new double[2];
			DataTable dt = null ;
			string queryString = "" ;

			try
			{
				queryString = " SELECT * FROM M_RbUnit WHERE Series = {0} And OutDR_Type = {1} And NozzleNos = {2} And iif(Shut_Off_Valve_Flag is null, 0, Shut_Off_Valve_Flag) " + (pi_Shut_Off_Valve_Flag == 1 ? "=" : "<>") + "{3} Order By Max_Capa Desc";
				queryString = string.Format(queryString, StringAdd(ps_Series), ps_OutDR_Type, pi_NozzleNos, "1");

				if (executeSelectQuery(queryString, ref dt) > 0)
				{
					pdblMax_Capa[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Max_Capa"].ToString());
					pdblMax_Capa[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Max_Nozzle_Capa"].ToString());
				}
				releaseDataTable(ref dt);
			}
			catch(Exception ex)
			{
				SubMessageOut(1, "get_RbMaxCapa: " + ex.Message.ToString());
			}

			return pdblMax_Capa;
		}

		/// <summary>
		/// Returns the M_RbUnit rows whose Max_Capa is at least pd_capa, in ascending order, so row
		/// 0 is the smallest unit that meets the capacity. Valve-flag filtering works as in
		/// get_RbMaxIndoor.
		/// </summary>
		public DataTable get_M_RbUnit(string ps_Series, string ps_OutDR_Type, int pi_NozzleNos, double pd_capa, int pi_Shut_Off_Valve_Flag)
		{
			DataTable temp = null;
			DataTable matrbunit = null ;
			string queryString = "" ;

			// The capacity is formatted to the standard capacity decimal places before it goes
			// into the SQL text. This runs outside the try, so an exception here reaches the
			// caller instead of SubMessageOut.
			NewVRF.Modure.UnitConversion uc = new NewVRF.Modure.UnitConversion();
			uc.stddecimalDegit(enm_Preference.enm_Capacity);
			string pdblCapacity = Utils.ConvertDecimalSeparator(uc.formatstdDegitDouble(enm_Preference.enm_Capacity, pd_capa));

			try
			{
				queryString = " SELECT * FROM M_RbUnit WHERE Series = {0} And OutDR_Type = {1} And NozzleNos = {2} And Max_Capa >= {3} And iif(Shut_Off_Valve_Flag is null, 0, Shut_Off_Valve_Flag) " + (pi_Shut_Off_Valve_Flag == 1 ? "=" : "<>") + "{4} Order By Max_Capa";
				queryString = string.Format(queryString, StringAdd(ps_Series), ps_OutDR_Type, pi_NozzleNos, pdblCapacity, "1");

				executeSelectQuery(queryString, ref temp);
				matrbunit = temp.Copy();
				releaseDataTable(ref temp);
			}
			catch(Exception ex)
			{
				SubMessageOut(1, "get_M_RbUnit: " + ex.Message.ToString());
			}
			return matrbunit;
		}

		/// <summary>
		/// Returns the NG_id values from M_MultiRbNG whose group has exactly pi_nos rows and a
		/// Capacity sum equal to ps_capa at the standard capacity decimal places. It returns null
		/// on an exception.
		/// </summary>
		public DataTable get_Rb4NG_Capa(double ps_capa, int pi_nos)
		{
			DataTable temp = null;
			DataTable matmultirbng = null ;
			string queryString = "" ;

			NewVRF.Modure.UnitConversion uc = new NewVRF.Modure.UnitConversion();

			// 소숫점 자리수
			int decimalDegit = uc.stddecimalDegit(enm_Preference.enm_Capacity);

			// 표준 용량 표시
			string capacity = Utils.ConvertDecimalSeparator(uc.formatstdDegitDouble(enm_Preference.enm_Capacity, ps_capa));

			try
			{
				// Rounding the sum to decimalDegit places matches how ps_capa was formatted.
				// Example: with 1 decimal place, a capacity of 11.2 and 2 units, a group holding
				// 5.6 and 5.6 matches, but a three-row group with the same total does not.
				queryString = "SELECT NG_id FROM M_MultiRbNG GROUP BY NG_id Having ROUND(Sum(Capacity),{0}) = {1} And Count(SerNo) = {2}";
				queryString = string.Format(queryString, decimalDegit, capacity, pi_nos);

				executeSelectQuery(queryString, ref temp);
				matmultirbng = temp.Copy();
				releaseDataTable(ref temp);
			}
			catch(Exception ex)
			{
				SubMessageOut(1, "get_Rb4NG_Capa: " + ex.Message.ToString());
			}
		
			return matmultirbng;
		}
	}
}
