/*
 * Reads estimation, material and catalogue tables through executeSelectQuery and logs any
 * exception through SubMessageOut instead of throwing it. Methods that return a table copy the
 * query result with Copy before releaseDataTable frees it, so callers get a detached table, or
 * null when an exception was caught. Lookup methods map general-catalogue part codes to Pelvitia
 * codes or option IDs, and Cnvert_D_Estination_Key uses them to build an eight-field key for each
 * source row. Interpolating methods take the nearest table rows at or below and at or above an
 * input and combine them with LineApproximation. The grouped D_Estination queries treat Series
 * "@@@" as a placeholder that is shown blank in disp_Series.
 */
namespace Inst_Output
{
	using System;
	using System.Data;

	public partial class MDB_Access
	{
		#region ---------- Get_OutdrRPSmaxInputCoeff ----------------------------------------------
		/// <summary>
		/// Interpolates PRSMAX0 and ez_Coeff from M_RPSMAX_InputCoeff in three steps. First it
		/// finds the Connect_Pct values that bracket pd_Pct. For each of those two percentages it
		/// then reads the four rows around (pd_INDR_Wbt, pd_OutDR_Dbt) and interpolates across wet
		/// bulb and then dry bulb. Last, it interpolates between the two percentage results.
		/// pd_Coeff[0] receives the PRSMAX0 result and pd_Coeff[1] the ez_Coeff result. Returns
		/// false when a bracketing row is missing or an exception is caught, and pd_Coeff then
		/// stays {0, 0}.
		/// </summary>
		public bool Get_OutdrRPSmaxInputCoeff(int pi_OutDR_Model, string ps_HC_Kind, double pd_Pct,
											  double pd_OutDR_Dbt, double pd_INDR_Wbt, out double[] pd_Coeff)
		{
			// Starts true. Any missing bracket or corner row sets it to false, and false then
			// skips the interpolation steps.
			bool bRtn = true;
			DataTable dtTbl = null;
			string SqlNew = "";

			// 変数初期化
			string[] ps_Pct = new string[2] { "", "" };
			// pd_Arry3 and pd_Arry4 hold the INDR_Wbt and OutDR_Dbt of the four corner rows, and
			// pd_Arry1 and pd_Arry2 hold their PRSMAX0 and ez_Coeff. pd_Arry5 and pd_Arry6 hold
			// the two results for each bracketing percentage.
			double[] pd_Arry1 = new double[4];
			double[] pd_Arry2 = new double[4];
			double[] pd_Arry3 = new double[4];
			double[] pd_Arry4 = new double[4];
			double[] pd_Arry5 = new double[2];
			double[] pd_Arry6 = new double[2];
			// Allocated before the try block so the out parameter is assigned on every path,
			// including the catch.
			pd_Coeff = new double[2];

			try
			{
				// Pass 0 takes the largest Connect_Pct at or below pd_Pct, and pass 1 takes the
				// smallest at or above it. Each query is sorted so the nearest row comes first.
				// For example, pd_Pct 75 with table rows 50 and 100 gives ps_Pct = {"50", "100"}.
				for (int ii = 0; ii < 2; ii++)
				{
					// 運転台数制限割合
					SqlNew = "SELECT * From M_RPSMAX_InputCoeff " +
							 "WHERE OutDR_Model = {0} And HC_Kind = {1}";
					switch (ii)
					{
						case 0:
							SqlNew += " And Connect_Pct <= {2} Order By Connect_Pct desc";
							break;
						case 1:
							SqlNew += " And Connect_Pct >= {2} Order By Connect_Pct";
							break;
					}
					string SqlSrc = string.Format(SqlNew, pi_OutDR_Model, StringAdd(ps_HC_Kind), Utils.ConvertDecimalSeparator(pd_Pct));
					if (executeSelectQuery(SqlSrc, ref dtTbl) > 0)
					{
						// Kept as the column's text so the corner queries below can match it
						// exactly with Connect_Pct = {2}.
						ps_Pct[ii] = dtTbl.Rows[0]["Connect_Pct"].ToString();
					}
					else
					{
						bRtn = false;
						break;
					}
				}
				for (int ii = 0; ii < 2; ii++)
				{
					for (int jj = 0; jj < 4; jj++)
					{
						SqlNew = "SELECT * From M_RPSMAX_InputCoeff " +
								 "WHERE OutDR_Model = {0} And HC_Kind = {1} And Connect_Pct = {2}";
						// Corner order: 0 is wet bulb ≤ and dry bulb ≤; 1 is wet bulb ≥ and dry
						// bulb ≤; 2 is wet bulb ≤ and dry bulb ≥; 3 is wet bulb ≥ and dry bulb ≥.
						// Each ORDER BY puts the nearest row first, and the interpolation steps
						// rely on this index order.
						switch (jj)
						{
							case 0:
								SqlNew += " And INDR_Wbt <= {3} And OutDR_Dbt <= {4} Order By INDR_Wbt desc, OutDR_Dbt desc";
								break;
							case 1:
								SqlNew += " And INDR_Wbt >= {3} And OutDR_Dbt <= {4} Order By INDR_Wbt, OutDR_Dbt desc";
								break;
							case 2:
								SqlNew += " And INDR_Wbt <= {3} And OutDR_Dbt >= {4} Order By INDR_Wbt desc, OutDR_Dbt";
								break;
							case 3:
								SqlNew += " And INDR_Wbt >= {3} And OutDR_Dbt >= {4} Order By INDR_Wbt, OutDR_Dbt";
								break;
						}
						string SqlSrc = string.Format(SqlNew, pi_OutDR_Model, StringAdd(ps_HC_Kind), ps_Pct[ii],
													  Utils.ConvertDecimalSeparator(pd_INDR_Wbt),
													  Utils.ConvertDecimalSeparator(pd_OutDR_Dbt));
						if (executeSelectQuery(SqlSrc, ref dtTbl) > 0)
						{
							pd_Arry3[jj] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtTbl.Rows[0]["INDR_Wbt"].ToString());
							pd_Arry4[jj] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtTbl.Rows[0]["OutDR_Dbt"].ToString());
							pd_Arry1[jj] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtTbl.Rows[0]["PRSMAX0"].ToString());
							pd_Arry2[jj] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtTbl.Rows[0]["ez_Coeff"].ToString());
						}
						else
						{
							bRtn = false;
							break;
						}
					}
					// Released once for each percentage, after all four corner queries have reused
					// dtTbl.
					releaseDataTable(ref dtTbl);

					if (bRtn)
					{
						// work1 interpolates PRSMAX0 over wet bulb between corners 0 and 1, and
						// work2 does the same for corners 2 and 3. The next line interpolates
						// those two values over dry bulb, using the OutDR_Dbt of corners 0 and 2.
						double work1 = ClsSTC_GLB.STC_GLB.LineApproximation(pd_Arry3[0], pd_Arry3[1], pd_Arry1[0], pd_Arry1[1], pd_INDR_Wbt);
						double work2 = ClsSTC_GLB.STC_GLB.LineApproximation(pd_Arry3[0], pd_Arry3[1], pd_Arry1[2], pd_Arry1[3], pd_INDR_Wbt);
						pd_Arry5[ii] = ClsSTC_GLB.STC_GLB.LineApproximation(pd_Arry4[0], pd_Arry4[2], work1, work2, pd_OutDR_Dbt);

						// Repeats the same two-step interpolation for ez_Coeff, reusing work1 and
						// work2.
						work1 = ClsSTC_GLB.STC_GLB.LineApproximation(pd_Arry3[0], pd_Arry3[1], pd_Arry2[0], pd_Arry2[1], pd_INDR_Wbt);
						work2 = ClsSTC_GLB.STC_GLB.LineApproximation(pd_Arry3[0], pd_Arry3[1], pd_Arry2[2], pd_Arry2[3], pd_INDR_Wbt);
						pd_Arry6[ii] = ClsSTC_GLB.STC_GLB.LineApproximation(pd_Arry4[0], pd_Arry4[2], work1, work2, pd_OutDR_Dbt);
					}
				}

				if (bRtn)
				{
					// Interpolates between the two percentage results at pd_Pct. The bracket
					// percentages are parsed back from the strings stored in the first loop.
					pd_Coeff[0] = ClsSTC_GLB.STC_GLB.LineApproximation(
					 ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_Pct[0]),
					 ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_Pct[1]),
					 pd_Arry5[0], pd_Arry5[1], pd_Pct);
					pd_Coeff[1] = ClsSTC_GLB.STC_GLB.LineApproximation(
					 ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_Pct[0]),
					 ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_Pct[1]),
					 pd_Arry6[0], pd_Arry6[1], pd_Pct);
				}
			}
			catch (Exception ex)
			{
				// An exception is logged with the method name and reported to the caller as false.
				SubMessageOut(1, "Get_OutdrRPSmaxInputCoeff: " + ex.Message.ToString());
				bRtn = false;
			}
			return (bRtn);
		}
		#endregion

		#region ---------- Convert_SP_General2Pelvitia ---------------------------------------------
		/// <summary>
		/// Maps a general-catalogue pipe-size code to its Pelvitia code. It tries the SP columns
		/// first, then the SP3 columns. Returns "" when neither matches or the query throws; with
		/// several matches, only the first row is used.
		/// </summary>
		public string Convert_SP_General2Pelvitia(string ps_Series, string ps_SP_Model_G)
		{
			string sRtn = "";
			DataTable dtTbl = null;
			string SqlNew = "";

			try
			{
				SqlNew = " SELECT SP_Model_F AS Model FROM M_PipeSize_C" +
						"  WHERE Series = {0} And SP_Model_G = {1}";
				SqlNew = string.Format(SqlNew, StringAdd(ps_Series), StringAdd(ps_SP_Model_G));
				// iCnt decides whether the SP3 fallback runs, and after the fallback it holds that
				// query's count.
				int iCnt = executeSelectQuery(SqlNew, ref dtTbl);
				if (iCnt == 0)
				{
					// The alias AS Model gives both queries the same column name, so the read
					// below works for either result.
					SqlNew = " SELECT SP3_Model_F As Model FROM M_PipeSize_C" +
							"  WHERE Series = {0} And SP3_Model_G = {1}";
					SqlNew = string.Format(SqlNew, StringAdd(ps_Series), StringAdd(ps_SP_Model_G));
					iCnt = executeSelectQuery(SqlNew, ref dtTbl);
				}
				if (iCnt > 0)
				{
					sRtn = dtTbl.Rows[0]["Model"].ToString();
				}
				releaseDataTable(ref dtTbl);
			}
			catch (Exception ex)
			{
				SubMessageOut(1, "Convert_SP_General2Pelvitia: " + ex.Message.ToString());
			}
			return (sRtn);
		}
		#endregion

		#region ---------- Convert_OutdoorSP_General2Pelvitia --------------------------------------
		/// <summary>
		/// Maps an outdoor pipe-size code through M_PipeSize_A. There is only the SP column query,
		/// with no SP3 fallback. Returns the first matching SP_Model_F, or "" when no row matches
		/// or an exception is caught.
		/// </summary>
		public string Convert_OutdoorSP_General2Pelvitia(string ps_Series, string ps_SP_Model_G)
		{
			string sRtn = "";
			DataTable dtTbl = null;
			string SqlNew = "";

			try
			{
				SqlNew = " SELECT SP_Model_F AS Model FROM M_PipeSize_A" +
						"  WHERE Series = {0} And SP_Model_G = {1}";
				SqlNew = string.Format(SqlNew, StringAdd(ps_Series), StringAdd(ps_SP_Model_G));
				if (executeSelectQuery(SqlNew, ref dtTbl) > 0)
				{
					sRtn = dtTbl.Rows[0]["Model"].ToString();
				}
				releaseDataTable(ref dtTbl);
			}
			catch (Exception ex)
			{
				SubMessageOut(1, "Convert_OutdoorSP_General2Pelvitia: " + ex.Message.ToString());
			}
			return (sRtn);
		}
		#endregion

		#region ---------- Convert_Hdr_Rb_General2Pelvitia-------------------------------------------
		/// <summary>
		/// Maps a header code through M_Header, trying the Hdr columns first and then the Hdr3
		/// columns. Cnvert_D_Estination_Key calls it for material kinds 8 and 13. Returns "" when
		/// neither query matches.
		/// </summary>
		public string Convert_Hdr_Rb_General2Pelvitia(string ps_Series, string ps_SP_Model_G)
		{
			string sRtn = "";
			DataTable dtTbl = null;
			string SqlNew = "";

			try
			{
				SqlNew = " SELECT Hdr_Model_F AS Model FROM M_Header" +
						"  WHERE Series = {0} And Hdr_Model_G = {1}";
				SqlNew = string.Format(SqlNew, StringAdd(ps_Series), StringAdd(ps_SP_Model_G));
				int iCnt = executeSelectQuery(SqlNew, ref dtTbl);
				if (iCnt == 0)
				{
					// Aliased to Model so the shared read below works after either query.
					SqlNew = " SELECT Hdr3_Model_F As Model FROM M_Header" +
							"  WHERE Series = {0} And Hdr3_Model_G = {1}";
					SqlNew = string.Format(SqlNew, StringAdd(ps_Series), StringAdd(ps_SP_Model_G));
					iCnt = executeSelectQuery(SqlNew, ref dtTbl);
				}
				if (iCnt > 0)
				{
					sRtn = dtTbl.Rows[0]["Model"].ToString();
				}
				releaseDataTable(ref dtTbl);
			}
			catch (Exception ex)
			{
				SubMessageOut(1, "Convert_Hdr_Rb_General2Pelvitia: " + ex.Message.ToString());
			}
			return (sRtn);
		}
		#endregion

		#region ---------- Convert_Option_Model2ID ------------------------------------------------
		/// <summary>
		/// Finds Optn_ID for an option model name. pi_Brand 1 matches OPnName_G, and any other
		/// value matches OPnName_F. Returns the first row's ID as text, or "" when there is no
		/// match or an exception is caught.
		/// </summary>
		public string Convert_Option_Model2ID(int pi_Brand, string ps_Model)
		{
			string sRtn = "";
			DataTable dtTbl = null;
			string SqlNew = "";

			try
			{
				SqlNew = " SELECT Optn_ID FROM M_Option";
				if (pi_Brand == 1)
				{
					SqlNew += " WHERE OPnName_G = {0}";
				}
				else
				{
					SqlNew += " WHERE OPnName_F = {0}";
				}
				SqlNew = string.Format(SqlNew, StringAdd(ps_Model));
				if (executeSelectQuery(SqlNew, ref dtTbl) > 0)
				{
					sRtn = dtTbl.Rows[0]["Optn_ID"].ToString();
				}
				releaseDataTable(ref dtTbl);
			}
			catch (Exception ex)
			{
				SubMessageOut(1, "Convert_Option_Model2ID: " + ex.Message.ToString());
			}
			return (sRtn);
		}
		#endregion

		#region ---------- Convert_Rb_General2Pelvitia ---------------------------------------------
		/// <summary>
		/// Maps an Rb unit code from Rb_Model_G to Rb_Model_F in M_RbUnit for the given series. The
		/// first match wins, and "" is returned otherwise.
		/// </summary>
		public string Convert_Rb_General2Pelvitia(string ps_Series, string ps_SP_Model_G)
		{
			string sRtn = "";
			DataTable dtTbl = null;
			string SqlNew = "";

			try
			{
				SqlNew = " SELECT Rb_Model_F AS Model FROM M_RbUnit" +
						"  WHERE Series = {0} And Rb_Model_G = {1}";
				SqlNew = string.Format(SqlNew, StringAdd(ps_Series), StringAdd(ps_SP_Model_G));
				if (executeSelectQuery(SqlNew, ref dtTbl) > 0)
				{
					sRtn = dtTbl.Rows[0]["Model"].ToString();
				}
				releaseDataTable(ref dtTbl);
			}
			catch (Exception ex)
			{
				SubMessageOut(1, "Convert_Rb_General2Pelvitia: " + ex.Message.ToString());
			}
			return (sRtn);
		}
		#endregion

		#region ---------- get_T_Option -----------------------------------------------------------
		/// <summary>
		/// Returns a detached copy of the whole T_Option table, or null if an exception was caught.
		/// </summary>
		public DataTable get_T_Option()
		{
			DataTable dtCopied = null;
			DataTable dtTbl = null;
			string SqlNew = "";

			try
			{
				SqlNew = "SELECT * FROM T_Option";
				executeSelectQuery(SqlNew, ref dtTbl);
				dtCopied = dtTbl.Copy();
				releaseDataTable(ref dtTbl);
			}
			catch (Exception ex)
			{
				SubMessageOut(1, "get_T_Option: " + ex.Message.ToString());
			}
			return (dtCopied);
		}
		#endregion

		#region ---------- Cnvert_D_Estination_Key ------------------------------------------------
		/// <summary>
		/// Builds the key {Outdr_Index, Series, MDB_Kind, INDR_Index, Material_Kind, Unit_ID,
		/// Quantity, Model_Name} as strings for one source row. pi_Kind selects the layout: 3 for
		/// pipe-set rows, 2 for outdoor-unit rows, 1 for material rows, and any other value for
		/// detailed rows that carry a Material_Kind. A null row, or a quantity not above zero,
		/// returns all eight elements as "". An empty first element is therefore how callers can
		/// tell that no key was produced.
		/// </summary>
		public string[] Cnvert_D_Estination_Key(int pi_Kind, DataRow p_dtRow)
		{
			// Used only to convert kind-5 pipe codes from inches to millimetres.
			NewVRF.Modure.UnitConversion UC = new NewVRF.Modure.UnitConversion();
			string[] s_Keys = new string[8] { "", "", "", "", "", "", "", "" };

			if (p_dtRow == null) return (s_Keys);
			try
			{
				int wi_Outdr_Index = 0;
				string ws_Series = p_dtRow["Series"].ToString();
				// Derived from the series, but kinds 5 and 11 later reset it to 0.
				int wi_MDB_Kind = Utils.Get_MDBKindOfSeries(ws_Series);
				int wi_INDR_Index = 0;
				int wi_Material_Kind = 0;
				string ws_Unit_ID = "";
				double wd_Quantity = 0;
				string ws_Model_Name = "";

				//PipeSet 設計領増
				if (pi_Kind == 3)
				{
					wi_Outdr_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, p_dtRow["Outdr_Index"].ToString());
					// Pipe-set rows always get material kind 100. Unit_ID becomes "@" followed by
					// the four option numbers, each left-padded to five digits. For example, 1,
					// 23, 0 and 7 give "@00001000230000000007". PadLeft does not shorten values
					// longer than five characters.
					wi_Material_Kind = 100;
					wd_Quantity = ClsSTC_GLB.STC_GLB.Cnvrt_Double(p_dtRow["Nos"].ToString());

					ws_Unit_ID = "@";
					ws_Unit_ID += p_dtRow["Uoption_LNo"].ToString().PadLeft(5, '0');
					ws_Unit_ID += p_dtRow["Uoption_MNo"].ToString().PadLeft(5, '0');
					ws_Unit_ID += p_dtRow["Uoption_SNo"].ToString().PadLeft(5, '0');
					ws_Unit_ID += p_dtRow["Uoption_No"].ToString().PadLeft(5, '0');
				}
				else
				//積上型冷却専用 外接室外機
				if (pi_Kind == 2)
				{
					wi_Outdr_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, p_dtRow["Outdr_Index"].ToString());
					// An outdoor-unit row is keyed by its model with material kind 1. Its quantity
					// is fixed at 1, so it always produces a key.
					ws_Unit_ID = p_dtRow["Outdr_Model"].ToString();
					wi_Material_Kind = 1;
					wd_Quantity = 1;
				}
				else
				//標準材料・標準材料(Plus)・特別手配材料
				if (pi_Kind == 1)
				{
					// Material rows carry no outdoor or indoor index, so both stay 0.
					ws_Unit_ID = p_dtRow["UnitCD"].ToString();
					wi_Material_Kind = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, p_dtRow["Material_Kind"].ToString());
					wd_Quantity = ClsSTC_GLB.STC_GLB.Cnvrt_Double(p_dtRow["Quantity"].ToString());
				}
				else
				{
					wi_Outdr_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, p_dtRow["Outdr_Index"].ToString());
					wi_INDR_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, p_dtRow["INDR_Index"].ToString());
					ws_Model_Name = p_dtRow["ModelCD"].ToString();

					// An indoor index of 9999 is stored as 0.
					if (wi_INDR_Index == 9999) wi_INDR_Index = 0;

					wd_Quantity = ClsSTC_GLB.STC_GLB.Cnvrt_Double(p_dtRow["Quantity"].ToString());
					// When the quantity is not positive, Unit_ID and Material_Kind stay at their
					// defaults, and the final quantity check discards the row anyway.
					if (wd_Quantity > 0)
					{
						ws_Model_Name = p_dtRow["ModelCD"].ToString();

						wi_Material_Kind = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, p_dtRow["Material_Kind"].ToString());
						// Kinds 2 and 4 keep UnitCD unchanged, while kind 9 is keyed by TypeNo
						// instead.
						if (wi_Material_Kind == 2 || wi_Material_Kind == 4)
						{
							ws_Unit_ID = p_dtRow["UnitCD"].ToString();
						}
						else
						if (wi_Material_Kind == 9)
						{
							ws_Unit_ID = p_dtRow["TypeNo"].ToString();
						}
						else
						if (wi_Material_Kind == 5)
						{
							// For kind 5, the indices and MDB kind are zeroed and the series is
							// set to "@@@". The same code from any system then shares every one of
							// these key fields, and the grouped Outdr_Index = 0 query later shows
							// the series blank.
							wi_Outdr_Index = 0;
							wi_INDR_Index = 0;
							wi_MDB_Kind = 0;
							ws_Series = "@@@";
							ws_Unit_ID = p_dtRow["UnitCD"].ToString();
							// When the Piping preference is "1", the inch code is converted to
							// millimetres and stored in its string form.
							if (Utils._dtPrefernce.Rows[0]["Piping"].ToString() == "1")
							{
								ws_Unit_ID = UC.Cnvert_inch2mm(ws_Unit_ID).ToString();
							}
						}
						else
						if (wi_Material_Kind == 11)
						{
							// Kind 11 is normalised the same way as kind 5 but without unit
							// conversion.
							wi_Outdr_Index = 0;
							wi_INDR_Index = 0;
							wi_MDB_Kind = 0;
							ws_Series = "@@@";
							ws_Unit_ID = p_dtRow["UnitCD"].ToString();
						}
						else
						{
							ws_Unit_ID = p_dtRow["UnitCD"].ToString();
							// With Brand "1", general part codes are mapped to the Pelvitia
							// catalogue by kind. A code with no match becomes "" and is still
							// keyed. With any other brand, only option codes (kind 10) are
							// converted.
							if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "1")
							{
								switch (wi_Material_Kind)
								{
									case 6:
										ws_Unit_ID = Convert_SP_General2Pelvitia(p_dtRow["Series"].ToString(), ws_Unit_ID);
										break;
									case 7:
										ws_Unit_ID = Convert_OutdoorSP_General2Pelvitia(p_dtRow["Series"].ToString(), ws_Unit_ID);
										break;
									case 8:
									case 13:
										ws_Unit_ID = Convert_Hdr_Rb_General2Pelvitia(p_dtRow["Series"].ToString(), ws_Unit_ID);
										break;
									case 10:
										ws_Unit_ID = Convert_Option_Model2ID(1, ws_Unit_ID);
										break;
									case 14:
										ws_Unit_ID = Convert_Rb_General2Pelvitia(p_dtRow["Series"].ToString(), ws_Unit_ID);
										break;
								}
							}
							else
							{
								if (wi_Material_Kind == 10)
								{
									ws_Unit_ID = Convert_Option_Model2ID(0, ws_Unit_ID);
								}
							}
						}
					}
				}

				// Only a positive quantity fills the key. Otherwise every element keeps its
				// initial "".
				if (wd_Quantity > 0)
				{
					s_Keys[0] = wi_Outdr_Index.ToString();
					s_Keys[1] = ws_Series;
					s_Keys[2] = wi_MDB_Kind.ToString();
					s_Keys[3] = wi_INDR_Index.ToString();
					s_Keys[4] = wi_Material_Kind.ToString();
					s_Keys[5] = ws_Unit_ID;
					// The quantity is written with double.ToString under the current culture, for
					// example 2 becomes "2" and 2.5 becomes "2.5".
					s_Keys[6] = wd_Quantity.ToString();
					s_Keys[7] = ws_Model_Name;
				}
			}
			catch (Exception ex)
			{
				SubMessageOut(1, "Cnvert_D_Estination_Key: " + ex.Message.ToString());
				// The first element is cleared explicitly so callers testing it for "" treat the
				// row as unkeyed.
				s_Keys[0] = "";
			}

			return (s_Keys);
		}
		#endregion

		#region ---------- get_Estmt_MaterialList -------------------------------------------------
		/// <summary>
		/// Returns only the T_MaterialList rows with Material_Kind 3 or 12, as a detached copy.
		/// </summary>
		public DataTable get_Estmt_MaterialList()
		{
			DataTable dtCopied = null;
			DataTable dtTbl = null;
			string SqlNew = "";

			try
			{
				SqlNew = "SELECT * FROM T_MaterialList Where (Material_Kind = 3 or Material_Kind = 12)";
				executeSelectQuery(SqlNew, ref dtTbl);
				dtCopied = dtTbl.Copy();
				releaseDataTable(ref dtTbl);
			}
			catch (Exception ex)
			{
				SubMessageOut(1, "get_Estmt_MaterialList: " + ex.Message.ToString());
			}
			return (dtCopied);
		}
		#endregion

		#region ---------- get_Est_T_Outdoor ------------------------------------------------------
		/// <summary>
		/// Loads the base T_Outdoor rows, those with Conpo_No = 0. When pi_Mode is nonzero, it
		/// expands each base row with its component rows, which have the same Outdr_Index and
		/// Series and a nonzero Conpo_No. The first component overwrites Outdr_Model and Conpo_No
		/// on the base row, and each further component is appended as a new row. For example, a
		/// base row with components 1, 2 and 3 takes component 1, and two rows are added for
		/// components 2 and 3.
		/// </summary>
		public DataTable get_Est_T_Outdoor(int pi_Mode)
		{
			DataTable dtCopied = null;
			DataTable dtTbl = null, dtTmp1 = null;
			string SqlNew = "";

			try
			{
				SqlNew = "SELECT * FROM T_Outdoor Where Conpo_No = 0";
				executeSelectQuery(SqlNew, ref dtTmp1);
				dtCopied = dtTmp1.Copy();
				releaseDataTable(ref dtTmp1);

				if (pi_Mode != 0)
				{
					// The released dtTmp1 is reused as a staging table holding only the four
					// columns that appended rows carry.
					dtTmp1 = new DataTable();
					dtTmp1.Columns.Add("Outdr_Index", System.Type.GetType("System.Int32"));
					dtTmp1.Columns.Add("Series", System.Type.GetType("System.String"));
					dtTmp1.Columns.Add("Outdr_Model", System.Type.GetType("System.Int32"));
					dtTmp1.Columns.Add("Conpo_No", System.Type.GetType("System.Int32"));

					for (int ii = 0; ii < dtCopied.Rows.Count; ii++)
					{
						SqlNew = "SELECT Outdr_Index, Series, Outdr_Model, Conpo_No FROM T_Outdoor " +
								 " WHERE Outdr_Index = {0} AND Series = {1} AND Conpo_No <> 0";
						SqlNew = string.Format(SqlNew, dtCopied.Rows[ii]["Outdr_Index"].ToString(), StringAdd(dtCopied.Rows[ii]["Series"].ToString()));
						executeSelectQuery(SqlNew, ref dtTbl);

						for (int jj = 0; jj < dtTbl.Rows.Count; jj++)
						{
							if (jj == 0)
							{
								dtCopied.Rows[ii]["Outdr_Model"] = dtTbl.Rows[jj]["Outdr_Model"];
								dtCopied.Rows[ii]["Conpo_No"] = dtTbl.Rows[jj]["Conpo_No"];
							}
							else
							{
								DataRow newRow = dtTmp1.NewRow();
								newRow["Outdr_Index"] = dtTbl.Rows[jj]["Outdr_Index"];
								newRow["Series"] = dtTbl.Rows[jj]["Series"];
								newRow["Outdr_Model"] = dtTbl.Rows[jj]["Outdr_Model"];
								newRow["Conpo_No"] = dtTbl.Rows[jj]["Conpo_No"];
								dtTmp1.Rows.Add(newRow);
							}
						}
					}

					// Staged rows are added only after the scan, so the loop bound fixed by
					// dtCopied.Rows.Count never reaches them. Columns other than the four copied
					// here keep their default values.
					foreach (DataRow dtRow1 in dtTmp1.Rows)
					{
						DataRow dtRow2 = dtCopied.NewRow();
						dtRow2["Outdr_Index"] = dtRow1["Outdr_Index"];
						dtRow2["Series"] = dtRow1["Series"];
						dtRow2["Outdr_Model"] = dtRow1["Outdr_Model"];
						dtRow2["Conpo_No"] = dtRow1["Conpo_No"];
						dtCopied.Rows.Add(dtRow2);
					}
				}
			}
			catch (Exception ex)
			{
				SubMessageOut(1, "get_Est_T_Outdoor: " + ex.Message.ToString());
			}
			return (dtCopied);
		}
		#endregion

		#region ---------- get_D_Estination -------------------------------------------------------
		/// <summary>
		/// Returns every D_Estination row in a detached copy, with TableName set to "D_Estimation".
		/// </summary>
		public DataTable get_D_Estination()
		{
			DataTable dtCopied = null;
			DataTable dtTbl = null;
			string SqlNew = "";

			try
			{
				SqlNew = "SELECT * FROM D_Estination";
				executeSelectQuery(SqlNew, ref dtTbl);
				dtCopied = dtTbl.Copy();
				releaseDataTable(ref dtTbl);
				dtCopied.TableName = "D_Estimation";
			}
			catch (Exception ex)
			{
				SubMessageOut(1, "get_D_Estination: " + ex.Message.ToString());
			}
			return (dtCopied);
		}

		/// <summary>
		/// Returns the D_Estination rows matching all four key fields, ordered by Outdr_Index.
		/// ps_MDB_Kind and ps_Material_Kind are inserted without quotes, so they must be numeric
		/// text. get_D_Estination_Material_Refrg_Material1 takes the first row of this result.
		/// </summary>
		public DataTable get_D_Estination(string ps_Series, string ps_MDB_Kind, string ps_Material_Kind, string ps_Unit_ID)
		{
			DataTable dtCopied = null;
			DataTable dtTbl = null;
			string SqlNew = "";

			try
			{
				SqlNew = "SELECT * FROM D_Estination Where Series = {0} And MDB_Kind = {1} And Material_Kind = {2} And Unit_ID = {3} Order By Outdr_Index";
				SqlNew = string.Format(SqlNew, StringAdd(ps_Series), ps_MDB_Kind, ps_Material_Kind, StringAdd(ps_Unit_ID));
				executeSelectQuery(SqlNew, ref dtTbl);
				dtCopied = dtTbl.Copy();
				releaseDataTable(ref dtTbl);
			}
			catch (Exception ex)
			{
				SubMessageOut(1, "get_D_Estination: " + ex.Message.ToString());
			}
			return (dtCopied);
		}

		/// <summary>
		/// Returns D_Estination rows whose Outdr_Index differs from pi_excOutr and whose
		/// Material_Kind is positive.
		/// </summary>
		public DataTable get_D_Estination_Exc(int pi_excOutr)
		{
			DataTable dtCopied = null;
			DataTable dtTbl = null;
			string SqlNew = "";

			try
			{
				SqlNew = "SELECT * FROM D_Estination Where Outdr_Index <> {0} And Material_Kind > 0";
				SqlNew = string.Format(SqlNew, pi_excOutr);
				executeSelectQuery(SqlNew, ref dtTbl);
				dtCopied = dtTbl.Copy();
				releaseDataTable(ref dtTbl);
			}
			catch (Exception ex)
			{
				SubMessageOut(1, "get_D_Estination_Exc: " + ex.Message.ToString());
			}
			return (dtCopied);
		}

		/// <summary>
		/// Groups the positive-kind rows that have a nonzero Outdr_Index, summing Quantity, Price
		/// and Discount_amount. Rows that differ in any grouped column, such as Remarks or
		/// Unit_Price, remain separate lines. disp_Series is blank for the "@@@" placeholder
		/// series.
		/// </summary>
		public DataTable get_D_Estination_Material_Material1()
		{
			DataTable dtCopied = null;
			DataTable dtTbl = null;
			string SqlNew = "";

			try
			{
				SqlNew = "SELECT Series, MDB_Kind, Material_Kind, Unit_ID, Sum(Quantity) AS Sum_Quantity, Sum(Price) AS Sum_Price, Sum(Discount_amount) As Sum_Discount_amount, Model_Name, Type_Name, " +
						 "       Custun_Code, Family_Name, Remarks, iif( Series = {0}, '', Series) AS disp_Series, Unit_Price, Discount_Rate " +
						 "  FROM D_Estination Where Outdr_Index <> 0 And Material_Kind > 0 GROUP BY Series, MDB_Kind, Material_Kind, Unit_ID, Model_Name, Type_Name, Custun_Code, Family_Name, Remarks, Unit_Price, Discount_Rate";
				SqlNew = string.Format(SqlNew, StringAdd("@@@"));
				executeSelectQuery(SqlNew, ref dtTbl);
				dtCopied = dtTbl.Copy();
				releaseDataTable(ref dtTbl);
			}
			catch (Exception ex)
			{
				SubMessageOut(1, "get_D_Estination_Material: " + ex.Message.ToString());
			}
			return (dtCopied);
		}

		/// <summary>
		/// Groups the positive-kind rows with Outdr_Index = 0 in the same way as
		/// get_D_Estination_Material_Material1. It then rewrites the kind 5 and kind 11 lines that
		/// have no unit price and no remarks.
		/// </summary>
		public DataTable get_D_Estination_Material_Material2()
		{
			NewVRF.Modure.UnitConversion UC = new NewVRF.Modure.UnitConversion();
			DataTable dtCopied = null;
			DataTable dtTbl = null;
			string SqlNew = "";

			try
			{
				SqlNew = "SELECT Series, MDB_Kind, Material_Kind, Unit_ID, Sum(Quantity) AS Sum_Quantity, Sum(Price) AS Sum_Price, Sum(Discount_amount) As Sum_Discount_amount, Model_Name, Type_Name, " +
						 "       Custun_Code, Family_Name, Remarks, iif( Series = {0}, '', Series) AS disp_Series, Unit_Price, Discount_Rate " +
						 "  FROM D_Estination Where Outdr_Index = 0 And Material_Kind > 0 GROUP BY Series, MDB_Kind, Material_Kind, Unit_ID, Model_Name, Type_Name, Custun_Code, Family_Name, Remarks, Unit_Price, Discount_Rate";
				SqlNew = string.Format(SqlNew, StringAdd("@@@"));
				executeSelectQuery(SqlNew, ref dtTbl);

				foreach (DataRow dtRow in dtTbl.Rows)
				{
					if (dtRow["Material_Kind"].ToString() == "5" || dtRow["Material_Kind"].ToString() == "11")
					{
						// For such a line, the summed quantity is formatted as a length (kind 5)
						// or weight (kind 11) into Remarks, and the quantity is shown as 1. For
						// example, kind-5 rows summing 12.5 become one line with Remarks set to
						// the text from CnvertActLemgth(12.5) and Sum_Quantity set to 1.
						if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtRow["Unit_Price"].ToString()) == 0 && dtRow["Remarks"].ToString() == "")
						{
							double dUnit = 0;
							int i_Lgth = 0;
							string s_Value = "";

							if (dtRow["Material_Kind"].ToString() == "5")
							{
								Utils.getUnitDescription(3, Int32.Parse(Utils._dtPrefernce.Rows[0]["Length"].ToString()));
								// Preference column 5 supplies the digit count passed to
								// formatDegit before the length is formatted. The weight branch
								// reads column 10 instead.
								i_Lgth = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][5].ToString());
								UC.formatDegit(enm_Preference.enm_Length, i_Lgth);
								dUnit = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtRow["Sum_Quantity"].ToString());
								s_Value = UC.CnvertActLemgth(dUnit);
							}
							else
							{
								Utils.getUnitDescription(8, Int32.Parse(Utils._dtPrefernce.Rows[0]["Weight"].ToString()));
								i_Lgth = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][10].ToString());
								UC.formatDegit(enm_Preference.enm_Length, i_Lgth);
								dUnit = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtRow["Sum_Quantity"].ToString());
								s_Value = UC.CnvertActWeight(dUnit);
							}

							dtRow["Remarks"] = s_Value;
							dtRow["Sum_Quantity"] = 1;
						}
					}
				}

				dtCopied = dtTbl.Copy();
				releaseDataTable(ref dtTbl);
			}
			catch (Exception ex)
			{
				SubMessageOut(1, "get_D_Estination_Material: " + ex.Message.ToString());
			}
			return (dtCopied);
		}
		#endregion

		#region ---------- get_D_Estination_tag3 --------------------------------------------------
		/// <summary>
		/// Returns D_Estination rows with Material_Kind strictly between -3 and 0, that is -1 and
		/// -2 for integer kinds.
		/// </summary>
		public DataTable get_D_Estination_tag3()
		{
			DataTable dtCopied = null;
			DataTable dtTbl = null;
			string SqlNew = "";

			try
			{
				SqlNew = "SELECT * FROM D_Estination Where Material_Kind < 0 And Material_Kind > -3";
				executeSelectQuery(SqlNew, ref dtTbl);
				dtCopied = dtTbl.Copy();
				releaseDataTable(ref dtTbl);
			}
			catch (Exception ex)
			{
				SubMessageOut(1, "get_D_Estination_tag3: " + ex.Message.ToString());
			}
			return (dtCopied);
		}
		#endregion

		#region ---------- get_D_Estination_Material_Refrg_Material1 ------------------------------
		/// <summary>
		/// Groups the positive-kind rows with a nonzero Outdr_Index by identity columns only, so
		/// price and remark differences do not split lines. Custun_Code, Family_Name and Remarks
		/// start blank and Unit_Price and Discount_Rate start at 0.0.
		/// </summary>
		public DataTable get_D_Estination_Material_Refrg_Material1()
		{
			DataTable dtCopied = null;
			DataTable dtTbl = null;
			string SqlNew = "";

			try
			{
				SqlNew = "SELECT Series, MDB_Kind, Material_Kind, Unit_ID, Sum(Quantity) AS Sum_Quantity, Sum(Price) AS Sum_Price, Sum(Discount_amount) As Sum_Discount_amount, Model_Name, Type_Name, " +
						 "       '' AS Custun_Code, '' AS Family_Name, '' AS Remarks, iif( Series = {0}, '', Series) AS disp_Series, 0.0 As Unit_Price, 0.0 As Discount_Rate " +
						 "  FROM D_Estination Where Outdr_Index <> 0 And Material_Kind > 0 GROUP BY Series, MDB_Kind, Material_Kind, Unit_ID, Model_Name, Type_Name";
				SqlNew = string.Format(SqlNew, StringAdd("@@@"));
				executeSelectQuery(SqlNew, ref dtTbl);

				foreach(DataRow dtRow in dtTbl.Rows)
				{
					// One extra query per group copies Custun_Code, Family_Name and Remarks from
					// the matching detail row with the lowest Outdr_Index. That lookup does not
					// filter on Outdr_Index.
					DataTable dtWork = get_D_Estination(dtRow["Series"].ToString(), dtRow["MDB_Kind"].ToString(), dtRow["Material_Kind"].ToString(), dtRow["Unit_ID"].ToString());
					if (dtWork.Rows.Count > 0)
					{
						dtRow["Custun_Code"] = dtWork.Rows[0]["Custun_Code"].ToString();
						dtRow["Family_Name"] = dtWork.Rows[0]["Family_Name"].ToString();
						dtRow["Remarks"] = dtWork.Rows[0]["Remarks"].ToString();
					}
				}

				dtCopied = dtTbl.Copy();
				releaseDataTable(ref dtTbl);
			}
			catch (Exception ex)
			{
				SubMessageOut(1, "get_D_Estination_Material: " + ex.Message.ToString());
			}
			return (dtCopied);
		}
		#endregion

		#region ---------- get_D_Est_Header_Footer ------------------------------------------------
		/// <summary>
		/// Returns D_Est_Header_Footer as a detached copy whose TableName is set to
		/// "Est_Header_Footer".
		/// </summary>
		public DataTable get_D_Est_Header_Footer()
		{
			DataTable dtCopied = null;
			DataTable dtTbl = null;
			string SqlNew = "";

			try
			{
				SqlNew = "SELECT * FROM D_Est_Header_Footer";
				executeSelectQuery(SqlNew, ref dtTbl);
				dtCopied = dtTbl.Copy();
				releaseDataTable(ref dtTbl);
				dtCopied.TableName = "Est_Header_Footer";
			}
			catch (Exception ex)
			{
				SubMessageOut(1, "get_D_Est_Header_Footer: " + ex.Message.ToString());
			}
			return (dtCopied);
		}
		#endregion

		#region ---------- Get_SML_INDR_SHC_Ratio -------------------------------------------------
		/// <summary>
		/// Interpolates SHC_Ratio for an indoor model at pd_INDR_Dbt, using the nearest INDR_Dbt
		/// rows at or below and at or above it. For example, table rows at 20 and 26 bracket an
		/// input of 23. Returns 1.0 when either side has no row or an exception is caught.
		/// </summary>
		public double Get_SML_INDR_SHC_Ratio(int pi_INDR_Model, double pd_INDR_Dbt)

		{
			DataTable dtTbl = null;
			string SqlNew = "";

			// 変数初期化
			double[] pd_INDR = new double[2];
			double[] pd_SHC_Ratio = new double[2];
			double dRtn = 1.0;

			try
			{
				SqlNew = " SELECT * FROM M_SML_INDR_SC" +
				         "  WHERE INDR_Model = {0} And INDR_Dbt <= {1} Order By INDR_Dbt desc";
				SqlNew = string.Format(SqlNew, pi_INDR_Model, Utils.ConvertDecimalSeparator(pd_INDR_Dbt));
				if (executeSelectQuery(SqlNew, ref dtTbl) > 0)
				{
					pd_INDR[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtTbl.Rows[0]["INDR_Dbt"].ToString());
					pd_SHC_Ratio[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtTbl.Rows[0]["SHC_Ratio"].ToString());
				}
				else
				{
					return (dRtn);
				}

				SqlNew = " SELECT * FROM M_SML_INDR_SC" +
						 "  WHERE INDR_Model = {0} And INDR_Dbt >= {1} Order By INDR_Dbt";
				SqlNew = string.Format(SqlNew, pi_INDR_Model, Utils.ConvertDecimalSeparator(pd_INDR_Dbt));
				if (executeSelectQuery(SqlNew, ref dtTbl) > 0)
				{
					pd_INDR[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtTbl.Rows[0]["INDR_Dbt"].ToString());
					pd_SHC_Ratio[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtTbl.Rows[0]["SHC_Ratio"].ToString());
				}
				else
				{
					return (dRtn);
				}
				releaseDataTable(ref dtTbl);

				dRtn = ClsSTC_GLB.STC_GLB.LineApproximation(pd_INDR[0], pd_INDR[1], pd_SHC_Ratio[0], pd_SHC_Ratio[1], pd_INDR_Dbt);
			}
			catch (Exception ex)
			{
				SubMessageOut(1, "Get_SML_INDR_SHC_Ratio: " + ex.Message.ToString());
			}
			return (dRtn);
		}
		#endregion

		#region ---------- get_M_ExcptEstimatee ---------------------------------------------------
		public DataTable get_M_ExcptEstimate()
		{
			DataTable dtCopied = null;
			DataTable dtTbl = null;
			string SqlNew = "";

			try
			{
				SqlNew = "SELECT * FROM M_ExcptEstimate";
				executeSelectQuery(SqlNew, ref dtTbl);
				dtCopied = dtTbl.Copy();
				releaseDataTable(ref dtTbl);
			}
			catch (Exception ex)
			{
				SubMessageOut(1, "get_M_ExcptEstimate: " + ex.Message.ToString());
			}
			return (dtCopied);
		}
		#endregion

		#region ---------- get_M_ConnectRestrictPct -----------------------------------------------
		/// <summary>
		/// Reads the Connect value and Outdr_TmpHiLmt_C from the first M_ConnectRestrict row
		/// matching all four criteria. Both results default to 9000 when no row matches, when an
		/// exception is caught, or when the stored value is 0. A zero in the table therefore never
		/// reaches the caller.
		/// </summary>
		public double get_M_ConnectRestrictPct(string ps_Series, int pi_Outdr_Type, int pi_Cnect_Restrct, int pi_Mixed_Restrict, out double pd_Outdr_TmpHiLmt_C)
		{
			double dRtn = 9000;
			pd_Outdr_TmpHiLmt_C = 9000;
			DataTable dtTbl = null;
			string SqlNew = "";

			try
			{
				SqlNew = "SELECT * FROM M_ConnectRestrict " +
						 " Where Series = {0} And Outdr_Type = {1} And Cnect_Restrct = {2} And Mixed_Restrict = {3}";
				SqlNew = string.Format(SqlNew, StringAdd(ps_Series), pi_Outdr_Type, pi_Cnect_Restrct, pi_Mixed_Restrict);
				if (executeSelectQuery(SqlNew, ref dtTbl) > 0)
				{
					dRtn = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtTbl.Rows[0]["Connect"].ToString());
					if (dRtn == 0) dRtn = 9000;
					pd_Outdr_TmpHiLmt_C = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtTbl.Rows[0]["Outdr_TmpHiLmt_C"].ToString());
					if (pd_Outdr_TmpHiLmt_C == 0) pd_Outdr_TmpHiLmt_C = 9000;
				}
				releaseDataTable(ref dtTbl);
			}
			catch (Exception ex)
			{
				SubMessageOut(1, "get_M_ConnectRestrictPct: " + ex.Message.ToString());
			}
			return (dRtn);
		}
		#endregion

		#region ---------- get_M_ConnectRestrict --------------------------------------------------
		/// <summary>
		/// Returns every M_ConnectRestrict row matching the four criteria, as a detached copy.
		/// </summary>
		public DataTable get_M_ConnectRestrict(string ps_Series, int pi_Outdr_Type, int pi_Cnect_Restrct, int pi_Mixed_Restrict)
		{
			DataTable dtCopied = null;
			DataTable dtTbl = null;
			string SqlNew = "";

			try
			{
				SqlNew = "SELECT * FROM M_ConnectRestrict " +
						 " Where Series = {0} And Outdr_Type = {1} And Cnect_Restrct = {2} And Mixed_Restrict = {3}";
				SqlNew = string.Format(SqlNew, StringAdd(ps_Series), pi_Outdr_Type, pi_Cnect_Restrct, pi_Mixed_Restrict);
				executeSelectQuery(SqlNew, ref dtTbl);
				dtCopied = dtTbl.Copy();
				releaseDataTable(ref dtTbl);
			}
			catch (Exception ex)
			{
				SubMessageOut(1, "get_M_ConnectRestrictPct: " + ex.Message.ToString());
			}
			return (dtCopied);
		}
		#endregion

		#region ---------- Get_FM_Option4BranchBox ------------------------------------------------
		/// <summary>
		/// Returns the options whose control row has this series and INDR_Model = -1, with the
		/// message text reached through each option's kind. Because the WHERE clause filters on
		/// M_OPtionCntrl columns, only options that have such a control row are returned. Message
		/// is empty when no language row matches.
		/// </summary>
		public DataTable Get_FM_Option4BranchBox(string ps_Series)
		{
			DataTable dtCopied = null;
			DataTable dtTbl = null;
			string SqlNew = "";
			try
			{
				SqlNew = " SELECT M_Option.*, M_Language.Message FROM ((M_Option LEFT JOIN M_OPtionCntrl ON M_Option.Optn_ID = M_OPtionCntrl.Optn_ID) " +
						 " LEFT JOIN M_OptionKind ON M_Option.Optn_Kind = M_OptionKind.Optn_Kind) LEFT JOIN M_Language ON M_OptionKind.Msg_No = M_Language.Msg_No " +
						 " WHERE M_OPtionCntrl.Series = {0} AND M_OPtionCntrl.INDR_Model = -1 ";
				SqlNew = string.Format(SqlNew, StringAdd(ps_Series));
				executeSelectQuery(SqlNew, ref dtTbl);
				dtCopied = dtTbl.Copy();
				releaseDataTable(ref dtTbl);
			}
			catch (Exception ex)
			{
				SubMessageOut(1, "Get_FM_Option4BranchBox: " + ex.Message.ToString());
			}
			return (dtCopied);
		}
		#endregion
	}
}
