/*
 * Writes the CSV reports of the output dialog into the folder ps_Path, one block per output item
 * code: materials (10), indoor units (20), outdoor units (30), options (80), branch kits, headers,
 * piping, branch boxes, Rb and DXK (60), user options (90) and rooms (100). Each block reads
 * either the shared in-memory tables (g_wdtSeries, g_wdtMaterial, g_wdtInnr, g_wdtOutr,
 * g_wdtTOutdoor, g_wdtUserOption, g_wdtProject) or queries on mgo_Dba. Before a query for a
 * series, the block reconnects mgo_Dba to that series' database through gi_CrntMdb. Captions come
 * from Get_Language, the separator from Utils.CSV_delimiter, every file name ends with g_suffix,
 * and IncreasePGB advances the progress bar as lines are written.
 */
using System;
using ClosedXML.Excel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Data;
using ClsSTC_GLB;
using static ClsSTC_GLB.STC_GLB;
using System.Data.OleDb;
using GalraTra;

namespace Inst_Output
{
	partial class WordClass
	{
		/// <summary>
		/// Builds every selected CSV file in one pass, in a fixed order of item groups. Each parent
		/// item code (10, 20, 30, 60, 90, 100) must be selected before its child codes are checked,
		/// except 80, which has no children. Existing files with the same name are overwritten,
		/// because every StreamWriter is opened with append set to false.
		/// </summary>
		public void creCSV(string ps_Path)
		{
			DataView objDataView = new DataView();
			string ls_csvdata = "";
			string ls_csvdelimiter;
			// Put in front of some pipe fields with no closing quote, so those cells begin with a
			// single quote character.
			string ls_csvenclose = "'";
			// The separator is configurable, so every line below joins fields with ls_csvdelimiter
			// and never with a hard-coded comma.
			ls_csvdelimiter = Utils.CSV_delimiter();

			if (isOutputItem(10)) {

				if (isOutputItem(11)) {
					// The encoding comes from code page 0. The same encoding is used for every
					// file in this method.
					StreamWriter objReader = new StreamWriter(Path.Combine(ps_Path,"Material_" + g_suffix + ".csv"),false,System.Text.Encoding.GetEncoding(0));

					for (int i = 0; i <= g_wdtSeries.Rows.Count - 1; i++) {
						// Only series rows whose Avlflg is "1" produce a section; all other series
						// are skipped without writing anything.
						if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1") {
							string lstr_series = g_wdtSeries.Rows[i]["Series"].ToString();
							objDataView = new DataView(g_wdtMaterial);
							// Kinds 5 and 11 are left out here because they get their own files
							// below: the pipe file filters on kind 5 and the refrigerant file
							// filters on kind 11.
							objDataView.RowFilter = "Series = " + mgo_Dba.StringAdd(lstr_series) + " And Material_Kind <> 5 And Material_Kind <> 11";

							// A series with no matching material rows writes not even its caption
							// line.
							if (objDataView.Count != 0) {
								ls_csvdata = mgo_Dba.Get_Language(372) + ":" + g_wdtSeries.Rows[i]["Message"].ToString() ;
								objReader.WriteLine(ls_csvdata);

								// Runs Count + 1 times. j = 0 writes the caption row, and j ≥ 1
								// writes view row j - 1. For example, 3 materials give 4 lines.
								for (int j = 0; j <= objDataView.Count; j++) {
									ls_csvdata = "";

									if (j == 0) {
										ls_csvdata = mgo_Dba.Get_Language(5) + ls_csvdelimiter;
										ls_csvdata = ls_csvdata + mgo_Dba.Get_Language(97) + ls_csvdelimiter;
										ls_csvdata = ls_csvdata + mgo_Dba.Get_Language(12);
									} else {
										ls_csvdata = objDataView[j - 1]["xModel"] + ls_csvdelimiter;
										ls_csvdata = ls_csvdata + objDataView[j - 1]["xQty"] + ls_csvdelimiter;
										ls_csvdata = ls_csvdata + objDataView[j - 1]["Type"];
									}


									objReader.WriteLine(ls_csvdata);
									// Called once per written line, including the caption row, but
									// not for the series caption above.
									IncreasePGB();
								}
							}
						}
					}
					objReader.Close();

				}

				// The refrigerant file below is gated by the same item 12, so the pipe file and
				// the refrigerant file are always produced together.
				if (isOutputItem(12)) {
					StreamWriter objReader = new StreamWriter(Path.Combine(ps_Path,"Material_Pipe_" + g_suffix + ".csv"),false,System.Text.Encoding.GetEncoding(0));

					for (int i = 0; i <= g_wdtSeries.Rows.Count - 1; i++) {
						if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1") {
							string lstr_series = g_wdtSeries.Rows[i]["Series"].ToString();
							objDataView = new DataView(g_wdtMaterial);
							objDataView.RowFilter = "Series = " + mgo_Dba.StringAdd(lstr_series) + " And Material_Kind = 5";
							// Sorting by xPpDia fixes the left-to-right order of the pipe columns.
							objDataView.Sort = "xPpDia";

							if (objDataView.Count != 0) {
								ls_csvdata = mgo_Dba.Get_Language(372) + ":" + g_wdtSeries.Rows[i]["Message"].ToString() ;
								objReader.WriteLine(ls_csvdata);

								// The pipe table is transposed, with one column per pipe. Line j =
								// 0 holds the model codes and line j = 1 holds the quantities. For
								// example, 3 pipes give two lines of 4 cells, the first cell being
								// the row label.
								int ln_GenCnt = 2;
								int ln_PipeCntInCol = objDataView.Count;
								ls_csvdata = mgo_Dba.Get_Language(176);
								// The unit text is taken from the Length preference in row 0 of
								// Utils._dtPrefernce. int.Parse throws if that value is not an
								// integer.
								ls_csvdata = ls_csvdata + "(" + Utils.getUnitDescription(3, int.Parse(Utils._dtPrefernce.Rows[0]["Length"].ToString())) + ")";
								objReader.WriteLine(ls_csvdata);
								for (int j = 0; j <= ln_GenCnt - 1; j++) {
									if (j == 0) {
										// The model-code line starts with an empty cell, so each
										// code sits above its quantity on the labelled line below.
										ls_csvdata = ls_csvdelimiter;
									} else {
										ls_csvdata = mgo_Dba.Get_Language(71) + ls_csvdelimiter; //Outdoor
									}

									for (int k = 0; k <= ln_PipeCntInCol - 1; k++) {
										if (j == 0) {
											// Each cell gets the single-quote prefix and a
											// trailing separator, so both lines end with a
											// separator.
											ls_csvdata = ls_csvdata + ls_csvenclose + objDataView[k]["xModel"] + ls_csvdelimiter;
										} else {
											ls_csvdata = ls_csvdata + ls_csvenclose + objDataView[k]["xQty"] + ls_csvdelimiter;
										}
									}
									objReader.WriteLine(ls_csvdata);

									IncreasePGB();


								}
							}
						}
					}
					objReader.Close();
				}

				if (isOutputItem(12)) {
					StreamWriter objReader = new StreamWriter(Path.Combine(ps_Path,"Material_Refri_" + g_suffix + ".csv"),false,System.Text.Encoding.GetEncoding(0));

					for (int i = 0; i <= g_wdtSeries.Rows.Count - 1; i++) {
						if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1") {
							string lstr_series = g_wdtSeries.Rows[i]["Series"].ToString();
							objDataView = new DataView(g_wdtMaterial);
							objDataView.RowFilter = "Series = " + mgo_Dba.StringAdd(lstr_series) + " And Material_Kind = 11";
							// Sorted by ModelCD, so the refrigerant lines follow model code order.
							objDataView.Sort = "ModelCD";

							if (objDataView.Count != 0) {
								ls_csvdata = mgo_Dba.Get_Language(372) + ":" + g_wdtSeries.Rows[i]["Message"].ToString() ;
								objReader.WriteLine(ls_csvdata);

								int ln_PipeCntInCol = objDataView.Count;
								ls_csvdata = mgo_Dba.Get_Language(119) + ls_csvdelimiter; //Name
								// The second caption cell is the weight unit from the Weight
								// preference, which int.Parse must be able to read as an integer.
								ls_csvdata += Utils.getUnitDescription(8, int.Parse(Utils._dtPrefernce.Rows[0]["Weight"].ToString()));
								objReader.WriteLine(ls_csvdata);
								for (int k = 0; k <= ln_PipeCntInCol - 1; k++) {
									ls_csvdata = objDataView[k]["xModel"] + ls_csvdelimiter;
									ls_csvdata += objDataView[k]["xQty"];
									objReader.WriteLine(ls_csvdata);

									IncreasePGB();
								}
							}
						}
					}
					objReader.Close();



				}

			}

			if (isOutputItem(20)) {

				if (isOutputItem(21)) {
					StreamWriter objReader = new StreamWriter(Path.Combine(ps_Path,"Indoor_abbr_" + g_suffix + ".csv"),false,System.Text.Encoding.GetEncoding(0));
					// The abbreviation table for indoor units is written as is, four message
					// columns per line, with no series filtering.
					DataTable dtAbbr = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Abbreviations(21);

					for (int i = 0; i <= dtAbbr.Rows.Count - 1; i++) {
						ls_csvdata = dtAbbr.Rows[i]["Message0"] + ls_csvdelimiter;
						ls_csvdata = ls_csvdata + dtAbbr.Rows[i]["Message1"] + ls_csvdelimiter;
						ls_csvdata = ls_csvdata + dtAbbr.Rows[i]["Message2"] + ls_csvdelimiter;
						ls_csvdata = ls_csvdata + dtAbbr.Rows[i]["Message3"];
						objReader.WriteLine(ls_csvdata);
						IncreasePGB();
					}
					objReader.Close();
				}

				if (isOutputItem(22)) {

					// Two header sets are loaded up front. _lstr_Header_oaex is used only for
					// outdoor units whose indoor view passes HasOAUnit.
					List<string> lstr_Header = Get_RptHeader(2, 0);
					List<string> _lstr_Header_oaex = Get_RptHeader(2, 4);

					// Produces one file per outdoor unit row rather than one file per series.
					foreach (DataRow _row in g_wdtOutr.Rows) {
						string _ls_Name = _row["Outdr_UName"].ToString() + " - " + _row["xModelName"].ToString();
						string _ls_Outdr_Index = _row["Outdr_Index"].ToString();
						string _ls_Series = _row["Series"].ToString();
						// Outdoor units whose series fails IsAbarableSeries get no file at all.
						if (IsAbarableSeries(_ls_Series) == false) {
							continue;
						}

						objDataView = new DataView(g_wdtInnr);
						// Keeps only the indoor units of this outdoor index and series with
						// FutureFlag 0, listed in connection order.
						objDataView.RowFilter = string.Format("Outdr_Index = {0} And Series = {1} And FutureFlag = 0", _ls_Outdr_Index, Utils.StringAdd(_ls_Series));
						objDataView.Sort = "CnectOrder";

						// The name is cleaned before it goes into a file name. Two outdoor units
						// in the same series whose cleaned names match write to the same path, so
						// the later one replaces the earlier.
						_ls_Name = CM.RemoveFileNoUseChar(_ls_Name);
						// The file is created even when the view is empty, in which case it holds
						// only the header line.
						StreamWriter objReader = new StreamWriter(Path.Combine(ps_Path, _ls_Series + "_" + _ls_Name + "_" + g_suffix + ".csv"), false, System.Text.Encoding.GetEncoding(0));

						// One header line plus one line per indoor unit.
						int ln_GenCnt = objDataView.Count + 1;
						int ln_HtdratoCnt = lstr_Header.Count;
						// The extended layout adds the two inside-temperature columns,
						// xInsideTmp_C and xInsideTmp_H, after xHC; otherwise both branches write
						// the same columns.
						if (HasOAUnit(objDataView)) {
							for (int i = 0; i <= ln_GenCnt - 1; i++) {
								ls_csvdata = "";


								if (i == 0) {
									// Every header cell is followed by the separator, so header
									// lines end with a trailing separator while data lines do not.
									for (int j = 0; j <= _lstr_Header_oaex.Count - 1; j++) {
										ls_csvdata = ls_csvdata + _lstr_Header_oaex[j] + ls_csvdelimiter;
									}

								} else {
									ls_csvdata = objDataView[i - 1]["INDR_UName"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + objDataView[i - 1]["xModel"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + objDataView[i - 1]["xCapaC"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + objDataView[i - 1]["xCapaH"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + objDataView[i - 1]["xTempC"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + objDataView[i - 1]["xRqTC"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + objDataView[i - 1]["xTC"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + objDataView[i - 1]["xRqSC"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + objDataView[i - 1]["xSC"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + objDataView[i - 1]["xTempH"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + objDataView[i - 1]["xRqHC"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + objDataView[i - 1]["xHC"] + ls_csvdelimiter;
									// These two columns exist only in the extended layout; the
									// plain layout below goes straight from xHC to xAirFlow.
									ls_csvdata = ls_csvdata + objDataView[i - 1]["xInsideTmp_C"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + objDataView[i - 1]["xInsideTmp_H"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + objDataView[i - 1]["xAirFlow"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + objDataView[i - 1]["xSp"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + objDataView[i - 1]["xSound"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + objDataView[i - 1]["Rated_MCA"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + objDataView[i - 1]["xMCA"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + objDataView[i - 1]["xWHD"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + objDataView[i - 1]["xWeight"];

								}

								objReader.WriteLine(ls_csvdata);
								IncreasePGB();
							}
						} else {




							// The plain layout, used when no unit in the view passes HasOAUnit.
							for (int i = 0; i <= ln_GenCnt - 1; i++) {
								ls_csvdata = "";


								if (i == 0) {
									for (int j = 0; j <= ln_HtdratoCnt - 1; j++) {
										ls_csvdata = ls_csvdata + lstr_Header[j] + ls_csvdelimiter;
									}

								} else {
									ls_csvdata = objDataView[i - 1]["INDR_UName"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + objDataView[i - 1]["xModel"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + objDataView[i - 1]["xCapaC"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + objDataView[i - 1]["xCapaH"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + objDataView[i - 1]["xTempC"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + objDataView[i - 1]["xRqTC"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + objDataView[i - 1]["xTC"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + objDataView[i - 1]["xRqSC"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + objDataView[i - 1]["xSC"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + objDataView[i - 1]["xTempH"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + objDataView[i - 1]["xRqHC"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + objDataView[i - 1]["xHC"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + objDataView[i - 1]["xAirFlow"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + objDataView[i - 1]["xSp"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + objDataView[i - 1]["xSound"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + objDataView[i - 1]["Rated_MCA"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + objDataView[i - 1]["xMCA"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + objDataView[i - 1]["xWHD"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + objDataView[i - 1]["xWeight"];

								}

								objReader.WriteLine(ls_csvdata);
								IncreasePGB();
							}
						}

						objReader.Close();
					}
				}
			}

			if (isOutputItem(30)) {

				if (isOutputItem(31)) {
					StreamWriter objReader = new StreamWriter(Path.Combine(ps_Path,"Outdoor_abbr_" + g_suffix + ".csv"),false,System.Text.Encoding.GetEncoding(0));
					// The outdoor abbreviation table is requested with 22, where the indoor one
					// above used 21, and is written in the same four-column form.
					DataTable dtAbbr = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Abbreviations(22);

					for (int i = 0; i <= dtAbbr.Rows.Count - 1; i++) {
						ls_csvdata = dtAbbr.Rows[i]["Message0"] + ls_csvdelimiter;
						ls_csvdata = ls_csvdata + dtAbbr.Rows[i]["Message1"] + ls_csvdelimiter;
						ls_csvdata = ls_csvdata + dtAbbr.Rows[i]["Message2"] + ls_csvdelimiter;
						ls_csvdata = ls_csvdata + dtAbbr.Rows[i]["Message3"];
						objReader.WriteLine(ls_csvdata);
						IncreasePGB();
					}
					objReader.Close();
				}

				if (isOutputItem(32)) {
					List<string> lstr_Header = Get_RptHeader(3, 0);
					// A single file holds all available series, each as a caption line followed by
					// its own header and rows.
					StreamWriter objReader = new StreamWriter(Path.Combine(ps_Path,"Outdoor_" + g_suffix + ".csv"),false,System.Text.Encoding.GetEncoding(0));

					for (int i = 0; i <= g_wdtSeries.Rows.Count - 1; i++) {
						if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1") {
							string lstr_series = g_wdtSeries.Rows[i]["Series"].ToString();
							objDataView = new DataView(g_wdtTOutdoor);
							objDataView.RowFilter = "Series = " + mgo_Dba.StringAdd(lstr_series);
							// Sorting by Outdr_Index and then Conpo_No puts each outdoor unit's
							// Conpo_No 0 row before its other component rows.
							objDataView.Sort = "Series, Outdr_Index, Conpo_No";

							if (objDataView.Count != 0) {
								ls_csvdata = mgo_Dba.Get_Language(372) + ":" + g_wdtSeries.Rows[i]["Message"].ToString() ;
								objReader.WriteLine(ls_csvdata);


								int ln_GenCnt = objDataView.Count + 1;
								int ln_HtdratoCnt = lstr_Header.Count;
								for (int j = 0; j <= ln_GenCnt - 1; j++) {
									ls_csvdata = "";


									if (j == 0) {
										for (int k = 0; k <= ln_HtdratoCnt - 1; k++) {
											ls_csvdata = ls_csvdata + lstr_Header[k] + ls_csvdelimiter;
										}

									} else {
										// Only the Conpo_No "0" row carries the outdoor unit name.
										// The other component rows of the same unit start with an
										// empty cell, so a combination reads as one named block.
										if (objDataView[j - 1]["Conpo_No"].ToString() == "0") {
											string ls_outd = objDataView[j - 1]["Outdr_Index"].ToString();
											DataView dvOut = new DataView(g_wdtOutr);
											// Looks the name up in g_wdtOutr by index and series.
											// The series is placed in literal quotes here instead
											// of going through StringAdd.
											dvOut.RowFilter = "Outdr_Index = " + ls_outd + " And Series = '" + lstr_series + "'";
											if (dvOut.Count > 0) {
												ls_csvdata = dvOut[0]["Outdr_UName"] + ls_csvdelimiter;
											} else {
												// When no outdoor row matches, the fixed English
												// text is written instead of a name.
												ls_csvdata = "Outdoor Name" + ls_csvdelimiter;
											}
										} else {
											ls_csvdata = ls_csvdelimiter;
										}

										ls_csvdata = ls_csvdata + objDataView[j - 1]["ModelName"] + ls_csvdelimiter;
										ls_csvdata = ls_csvdata + objDataView[j - 1]["xEER"] + ls_csvdelimiter;
										ls_csvdata = ls_csvdata + objDataView[j - 1]["xCOP"] + ls_csvdelimiter;
										ls_csvdata = ls_csvdata + objDataView[j - 1]["ActConnect"] + ls_csvdelimiter;
										ls_csvdata = ls_csvdata + objDataView[j - 1]["Rer_TC"] + ls_csvdelimiter;
										ls_csvdata = ls_csvdata + objDataView[j - 1]["Rer_HC"] + ls_csvdelimiter;
										ls_csvdata = ls_csvdata + objDataView[j - 1]["Temp_C"] + ls_csvdelimiter;
										ls_csvdata = ls_csvdata + objDataView[j - 1]["ActCapa_C"] + ls_csvdelimiter;
										ls_csvdata = ls_csvdata + objDataView[j - 1]["Temp_H"] + ls_csvdelimiter;
										ls_csvdata = ls_csvdata + objDataView[j - 1]["ActCapa_H"] + ls_csvdelimiter;
										ls_csvdata = ls_csvdata + objDataView[j - 1]["Rated_CMCA"] + ls_csvdelimiter;
										ls_csvdata = ls_csvdata + objDataView[j - 1]["Rated_HMCA"] + ls_csvdelimiter;
										ls_csvdata = ls_csvdata + objDataView[j - 1]["xMCA"] + ls_csvdelimiter;
										ls_csvdata = ls_csvdata + objDataView[j - 1]["xMFA"] + ls_csvdelimiter;
										// Wrapped in double quotes so the size text stays a single
										// CSV field even if it contains the separator.
										ls_csvdata = ls_csvdata + "\"" + objDataView[j - 1]["xWHD"] + "\"" + ls_csvdelimiter;
										ls_csvdata = ls_csvdata + objDataView[j - 1]["xWeight"] + ls_csvdelimiter;
										ls_csvdata = ls_csvdata + objDataView[j - 1]["xRefrig"];

									}
									objReader.WriteLine(ls_csvdata);
									IncreasePGB();
								}
								// After each series' table, the MFA difference section is appended
								// to the same writer. It passes header caption index 12, so the
								// header list must have at least 13 entries.
								printCSV_Difference_MFA(objReader, lstr_Header[12], objDataView);
							}
						}
					}
					objReader.Close();
				}
			}

			// Writes one option file per outdoor unit of each available series.
			if (isOutputItem(80)) {
				for (int i = 0; i <= g_wdtSeries.Rows.Count - 1; i++) {
					if (g_wdtSeries.Rows[i]["Avlflg"].ToString() == "1") {
						string ls_Series = g_wdtSeries.Rows[i]["Series"].ToString();

						foreach (DataRow _row in g_wdtOutr.Rows) {
							// Outdoor units are matched to the current series by comparing the
							// Series text.
							if (ls_Series != _row["Series"].ToString()) {
								continue;
							}

							string _ls_Name = _row["Outdr_UName"].ToString() + " - " + _row["xModelName"].ToString() + "_Option";
							_ls_Name = CM.RemoveFileNoUseChar(_ls_Name);
							string _strPath = Path.Combine(ps_Path, ls_Series + "_" + _ls_Name + "_" + g_suffix + ".csv");
							// The option query runs against the database for this series, so the
							// connection is switched first. The switch happens only when the kind
							// differs from gi_CrntMdb, which stores the new kind.
							int iChangeMDB = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[i]["Series"].ToString());
							if (gi_CrntMdb != iChangeMDB) {
								gi_CrntMdb = CM.ChangeConnectMDB(iChangeMDB);
							}
							DataTable _dt = mgo_Dba.get_Output_Option_New(ls_Series, _row["Outdr_Index"].ToString());

							// The file is created only when the query returns rows, so outdoor
							// units without options leave no empty file.
							if (_dt.Rows.Count > 0) {
								string[] aheader = new string[4];

								aheader[0] = mgo_Dba.Get_Language(9);
								aheader[1] = mgo_Dba.Get_Language(5);
								aheader[2] = mgo_Dba.Get_Language(12);
								aheader[3] = mgo_Dba.Get_Language(376);

								StreamWriter _swA = new StreamWriter(_strPath, false, System.Text.Encoding.GetEncoding(0));

								ls_csvdata = "";
								// The four caption cells each end with the separator, and so does
								// every data line below.
								for (int j = 0; j <= 3; j++) {
									ls_csvdata = ls_csvdata + aheader[j] + ls_csvdelimiter;
								}
								_swA.WriteLine(ls_csvdata);
								// Progress is advanced for the header line as well as for each
								// data line.
								IncreasePGB();


								for (int j = 0; j <= _dt.Rows.Count - 1; j++) {
									ls_csvdata = _dt.Rows[j]["INDR_UName"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + _dt.Rows[j]["ModelCD"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + _dt.Rows[j]["Type"] + ls_csvdelimiter;
									ls_csvdata = ls_csvdata + _dt.Rows[j]["Sum_Quantity"] + ls_csvdelimiter;

									_swA.WriteLine(ls_csvdata);
									IncreasePGB();
								}
								_swA.Close();

							}
						}

					}
				}
			}

			if (isOutputItem(60)) {

				if (isOutputItem(61)) {
					// A single file holds a grid per available series: rows are outdoor units,
					// columns are branch kit kinds, and cells are counts.
					StreamWriter objReader = new StreamWriter(Path.Combine(ps_Path,"BranchKit_" + g_suffix + ".csv"),false,System.Text.Encoding.GetEncoding(0));

					for (int k = 0; k <= g_wdtSeries.Rows.Count - 1; k++) {
						if (g_wdtSeries.Rows[k]["Avlflg"].ToString() == "1") {
							// The three queries below depend on the connected database, so the
							// series' database kind is selected before any of them runs.
							int ln_MdbKind = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[k]["Series"].ToString());
							if (gi_CrntMdb != ln_MdbKind) {
								gi_CrntMdb = CM.ChangeConnectMDB(ln_MdbKind);
							}

							string ll_Series = g_wdtSeries.Rows[k]["Series"].ToString();
							// dtKind supplies the column codes, dtOutr the outdoor unit rows, and
							// dtData the counts looked up for each cell.
							DataTable dtKind = mgo_Dba.get_BranchiKitKinds(BK_Kind.BranchKit, ll_Series);
							DataTable dtOutr = mgo_Dba.get_HasBranchiKitOuter(10, ll_Series);
							DataTable dtData = mgo_Dba.get_Output_BranchiKit(BK_Kind.BranchKit, ll_Series);

							// One header row plus one row per outdoor unit, and two label columns
							// plus one column per kind. For example, 3 outdoor units and 4 kinds
							// give 4 lines of 6 cells.
							int ln_RowCnt = dtOutr.Rows.Count + 1;
							int ln_ColCnt = dtKind.Rows.Count + 2;

							// A series with no branch kit data writes nothing, even if it has
							// outdoor units or kinds.
							if (dtData.Rows.Count != 0) {
								ls_csvdata = mgo_Dba.Get_Language(372) + ":" + g_wdtSeries.Rows[k]["Message"].ToString() ;
								objReader.WriteLine(ls_csvdata);

								// Filled only from i = 1 on; the header row (i = 0) never reads
								// them.
								string ls_Outdr_Index = "";
								string ls_Outdr_Name = "";
								string ls_Outdr_Model = "";

								for (int i = 0; i <= ln_RowCnt - 1; i++) {

									if (i > 0) {
										ls_Outdr_Index = dtOutr.Rows[i - 1]["Outdr_Index"].ToString();
										ls_Outdr_Name = dtOutr.Rows[i - 1]["Outdr_UName"].ToString();
										ls_Outdr_Model = get_OutdrModellName(dtOutr.Rows[i - 1]);
									}
									ls_csvdata = "";
									for (int j = 0; j <= ln_ColCnt - 1; j++) {
										if (i == 0) {
											// The first column assigns instead of appending, which
											// starts a fresh line for each row.
											if (j == 0) {
												ls_csvdata = mgo_Dba.Get_Language(9) + ls_csvdelimiter; //Outdoor unit
											} else if (j == 1) {
												ls_csvdata = ls_csvdata + mgo_Dba.Get_Language(5) + ls_csvdelimiter; //Model
											} else {
												ls_csvdata = ls_csvdata + dtKind.Rows[j - 2]["ModelCD"] + ls_csvdelimiter; //Model LK B4 C5 D6
											}
										} else {
											if (j == 0) {
												ls_csvdata = ls_Outdr_Name + ls_csvdelimiter; //Outdoor unit
											} else if (j == 1) {
												ls_csvdata = ls_csvdata + ls_Outdr_Model + ls_csvdelimiter; //Model
											} else {
												String ls_PipeCd = dtKind.Rows[j - 2]["ModelCD"].ToString();
												// Each cell holds whatever get_BranchKitNos returns
												// for this series, outdoor index and kind code,
												// taken from dtData.
												ls_csvdata = ls_csvdata + get_BranchKitNos(dtData, ll_Series, ls_Outdr_Index, ls_PipeCd) + ls_csvdelimiter;
											}
										}
									}
									objReader.WriteLine(ls_csvdata);

									IncreasePGB();
								}
							}
						}
					}
					objReader.Close();
				}

				if (isOutputItem(62)) {
					StreamWriter objReader = new StreamWriter(Path.Combine(ps_Path,"Header_" + g_suffix + ".csv"),false,System.Text.Encoding.GetEncoding(0));

					for (int k = 0; k <= g_wdtSeries.Rows.Count - 1; k++) {
						if (g_wdtSeries.Rows[k]["Avlflg"].ToString() == "1") {
							int ln_MdbKind = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[k]["Series"].ToString());
							if (gi_CrntMdb != ln_MdbKind) {
								gi_CrntMdb = CM.ChangeConnectMDB(ln_MdbKind);
							}

							string ll_Series = g_wdtSeries.Rows[k]["Series"].ToString();
							// Header columns come from get_HeaderAllKinds, not from
							// get_BranchiKitKinds, while the cell data uses BK_Kind.Header. The
							// grid is otherwise built exactly like the branch kit grid.
							DataTable dtKind = mgo_Dba.get_HeaderAllKinds(ll_Series);
							DataTable dtOutr = mgo_Dba.get_HasBranchiKitOuter(10, ll_Series);
							DataTable dtData = mgo_Dba.get_Output_BranchiKit(BK_Kind.Header, ll_Series);

							int ln_RowCnt = dtOutr.Rows.Count + 1;
							int ln_ColCnt = dtKind.Rows.Count + 2;

							if (dtData.Rows.Count != 0) {
								ls_csvdata = mgo_Dba.Get_Language(372) + ":" + g_wdtSeries.Rows[k]["Message"].ToString() ;
								objReader.WriteLine(ls_csvdata);

								string ls_Outdr_Index = "";
								string ls_Outdr_Name = "";
								string ls_Outdr_Model = "";

								for (int i = 0; i <= ln_RowCnt - 1; i++) {

									if (i > 0) {
										ls_Outdr_Index = dtOutr.Rows[i - 1]["Outdr_Index"].ToString();
										ls_Outdr_Name = dtOutr.Rows[i - 1]["Outdr_UName"].ToString();
										ls_Outdr_Model = get_OutdrModellName(dtOutr.Rows[i - 1]);
									}
									ls_csvdata = "";
									for (int j = 0; j <= ln_ColCnt - 1; j++) {
										if (i == 0) {
											if (j == 0) {
												ls_csvdata = mgo_Dba.Get_Language(9) + ls_csvdelimiter; //Outdoor unit
											} else if (j == 1) {
												ls_csvdata = ls_csvdata + mgo_Dba.Get_Language(5) + ls_csvdelimiter; //Model
											} else {
												ls_csvdata = ls_csvdata + dtKind.Rows[j - 2]["ModelCD"] + ls_csvdelimiter; //Model LK B4 C5 D6
											}
										} else {
											if (j == 0) {
												ls_csvdata = ls_Outdr_Name + ls_csvdelimiter; //Outdoor unit
											} else if (j == 1) {
												ls_csvdata = ls_csvdata + ls_Outdr_Model + ls_csvdelimiter; //Model
											} else {
												string ls_PipeCd = dtKind.Rows[j - 2]["ModelCD"].ToString();
												ls_csvdata = ls_csvdata + get_BranchKitNos(dtData, ll_Series, ls_Outdr_Index, ls_PipeCd) + ls_csvdelimiter;
											}
										}
									}
									objReader.WriteLine(ls_csvdata);

									IncreasePGB();
								}
							}
						}
					}
					objReader.Close();
				}

				if (isOutputItem(63)) {
					// Writes a piping grid per series, followed by the normal pipe length section
					// and the refrigerant section.
					StreamWriter objReader = new StreamWriter(Path.Combine(ps_Path,"Piping_" + g_suffix + ".csv"),false,System.Text.Encoding.GetEncoding(0));

					for (int k = 0; k <= g_wdtSeries.Rows.Count - 1; k++) {
						if (g_wdtSeries.Rows[k]["Avlflg"].ToString() == "1") {
							int ln_MdbKind = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[k]["Series"].ToString());
							if (gi_CrntMdb != ln_MdbKind) {
								gi_CrntMdb = CM.ChangeConnectMDB(ln_MdbKind);
							}

							string ll_Series = g_wdtSeries.Rows[k]["Series"].ToString();
							DataTable dtKind = mgo_Dba.get_BranchiKitKinds(BK_Kind.PipeMaterial, ll_Series);
							DataTable dtOutr = mgo_Dba.get_HasBranchiKitOuter(10, ll_Series);
							DataTable dtData = mgo_Dba.get_Output_BranchiKit(BK_Kind.PipeMaterial, ll_Series);
							// Skipping here also skips the separator line at the end of the loop
							// body, so series without piping data add no blank line.
							if (dtData.Rows.Count == 0) {
								continue;
							}

							// Two leading rows here: row 0 is the length-unit caption and row 1
							// holds the column captions. Outdoor unit rows therefore start at i =
							// 2 and read dtOutr row i - 2.
							int ln_RowCnt = dtOutr.Rows.Count + 2;
							int ln_ColCnt = dtKind.Rows.Count + 2;

							ls_csvdata = mgo_Dba.Get_Language(372) + ":" + g_wdtSeries.Rows[k]["Message"].ToString() ;
							objReader.WriteLine(ls_csvdata);

							string ls_Outdr_Index = "";
							string ls_Outdr_Name = "";
							string ls_Outdr_Model = "";

							// Column captions and cell lookups both go through this view, sorted
							// by xPpDia, so each count stays under its own caption. Indexing
							// dtKind directly here would break that alignment.
							objDataView = new DataView(dtKind);
							objDataView.Sort = "xPpDia";

							for (int i = 0; i <= ln_RowCnt - 1; i++) {

								if (i > 1) {
									ls_Outdr_Index = dtOutr.Rows[i - 2]["Outdr_Index"].ToString();
									ls_Outdr_Name = dtOutr.Rows[i - 2]["Outdr_UName"].ToString();
									ls_Outdr_Model = get_OutdrModellName(dtOutr.Rows[i - 2]);
								}
								ls_csvdata = "";
								for (int j = 0; j <= ln_ColCnt - 1; j++) {
									// Only j = 0 writes anything on row 0, so that line is just
									// the caption and one separator.
									if (i == 0) {
										if (j == 0) {
											string ls_inch = mgo_Dba.Get_Language(176);
											ls_inch = ls_inch + "(" + Utils.getUnitDescription(3, int.Parse(Utils._dtPrefernce.Rows[0]["Length"].ToString())) + ")";
											ls_csvdata = ls_csvdata + ls_inch + ls_csvdelimiter;
										}
									}
									else if (i == 1) {
										if (j == 0) {
											ls_csvdata = mgo_Dba.Get_Language(9) + ls_csvdelimiter; //Outdoor unit
										} else if (j == 1) {
											ls_csvdata = ls_csvdata + mgo_Dba.Get_Language(5) + ls_csvdelimiter; //Model
										} else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, objDataView[j - 2]["Material_Kind"].ToString()) == MATERIAL_KIND.REFRI) {
											String ls_PipeMod = objDataView[j - 2]["ModelCD"].ToString();
											ls_PipeMod = ls_PipeMod + "(" + Utils.getUnitDescription(8, int.Parse(Utils._dtPrefernce.Rows[0]["Weight"].ToString())) + ")";
											ls_csvdata = ls_csvdata + ls_PipeMod + ls_csvdelimiter;
										} else {
											ls_csvdata = ls_csvdata + ls_csvenclose + objDataView[j - 2]["xModelCD"] + ls_csvdelimiter; //Model LK B4 C5 D6
										}
									} else {
										if (j == 0) {
											ls_csvdata = ls_Outdr_Name + ls_csvdelimiter; //Outdoor unit
										} else if (j == 1) {
											ls_csvdata = ls_csvdata + ls_Outdr_Model + ls_csvdelimiter; //Model
										} else {
											String ls_PipeCd = objDataView[j - 2]["ModelCD"].ToString();
											// Unlike get_BranchKitNos, get_TotalPipeNos also
											// receives the column's Material_Kind, and its result
											// gets the single-quote prefix.
											ls_csvdata = ls_csvdata + ls_csvenclose + get_TotalPipeNos(dtData, ll_Series, ls_Outdr_Index, ls_PipeCd, objDataView[j - 2]["Material_Kind"].ToString()) + ls_csvdelimiter;
										}
									}
								}
								objReader.WriteLine(ls_csvdata);

								IncreasePGB();
							}

							#region 파이프 길이 계산내역
							// Appended to the same writer right after the grid, before the
							// refrigerant section.
							printCSV_NrmalPipeLength(objReader, ll_Series);
							#endregion

							// Writes the refrigerant section for this series from g_wdtTOutdoor
							// with the same separator and prefix character.
							Output_CSV_refrigerant(objReader, ls_csvdelimiter, ls_csvenclose, ll_Series, g_wdtTOutdoor);

						}
						// Sits outside the Avlflg check, so a one-space line is written for
						// unavailable series too, but not for available series skipped by the
						// continue above.
						ls_csvdata = " ";
						objReader.WriteLine(ls_csvdata);
					}
					objReader.Close();

				}

				if (isOutputItem(64)) {
					StreamWriter objReader = new StreamWriter(Path.Combine(ps_Path,"BranchBox_" + g_suffix + ".csv"),false,System.Text.Encoding.GetEncoding(0));

					for (int k = 0; k <= g_wdtSeries.Rows.Count - 1; k++) {
						if (g_wdtSeries.Rows[k]["Avlflg"].ToString() == "1") {
							int ln_MdbKind = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[k]["Series"].ToString());
							if (gi_CrntMdb != ln_MdbKind) {
								gi_CrntMdb = CM.ChangeConnectMDB(ln_MdbKind);
							}

							string ll_Series = g_wdtSeries.Rows[k]["Series"].ToString();
							DataTable dtKind = mgo_Dba.get_BranchiKitKinds(BK_Kind.BranchBox, ll_Series);
							DataTable dtOutr = mgo_Dba.get_HasBranchiKitOuter(10, ll_Series);
							// Columns come from the BranchBox kinds, while the counts are queried
							// with BK_Kind.BranchBoxNIndr.
							DataTable dtData = mgo_Dba.get_Output_BranchiKit(BK_Kind.BranchBoxNIndr, ll_Series);

							int ln_RowCnt = dtOutr.Rows.Count + 1;
							int ln_ColCnt = dtKind.Rows.Count + 2;

							if (dtData.Rows.Count != 0) {
								ls_csvdata = mgo_Dba.Get_Language(372) + ":" + g_wdtSeries.Rows[k]["Message"].ToString() ;
								objReader.WriteLine(ls_csvdata);

								string ls_Outdr_Index = "";
								string ls_Outdr_Name = "";
								string ls_Outdr_Model = "";

								for (int i = 0; i <= ln_RowCnt - 1; i++) {

									if (i > 0) {
										ls_Outdr_Index = dtOutr.Rows[i - 1]["Outdr_Index"].ToString();
										ls_Outdr_Name = dtOutr.Rows[i - 1]["Outdr_UName"].ToString();
										ls_Outdr_Model = get_OutdrModellName(dtOutr.Rows[i - 1]);
									}
									ls_csvdata = "";
									for (int j = 0; j <= ln_ColCnt - 1; j++) {
										if (i == 0) {
											if (j == 0) {
												ls_csvdata = mgo_Dba.Get_Language(9) + ls_csvdelimiter; //Outdoor unit
											} else if (j == 1) {
												ls_csvdata = ls_csvdata + mgo_Dba.Get_Language(5) + ls_csvdelimiter; //Model
											} else {
												ls_csvdata = ls_csvdata + dtKind.Rows[j - 2]["ModelCD"] + ls_csvdelimiter; //Model LK B4 C5 D6
											}
										} else {
											if (j == 0) {
												ls_csvdata = ls_Outdr_Name + ls_csvdelimiter; //Outdoor unit
											} else if (j == 1) {
												ls_csvdata = ls_csvdata + ls_Outdr_Model + ls_csvdelimiter; //Model
											} else {
												string ls_PipeCd = dtKind.Rows[j - 2]["ModelCD"].ToString();
												ls_csvdata = ls_csvdata + get_BranchKitNos(dtData, ll_Series, ls_Outdr_Index, ls_PipeCd) + ls_csvdelimiter;
											}
										}
									}
									objReader.WriteLine(ls_csvdata);

									IncreasePGB();
								}
							}
						}
					}
					objReader.Close();
				}

				if (isOutputItem(65)) {
					StreamWriter objReader = new StreamWriter(Path.Combine(ps_Path,"Rb_" + g_suffix + ".csv"),false,System.Text.Encoding.GetEncoding(0));

					for (int k = 0; k <= g_wdtSeries.Rows.Count - 1; k++) {
						if (g_wdtSeries.Rows[k]["Avlflg"].ToString() == "1") {
							int ln_MdbKind = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[k]["Series"].ToString());
							if (gi_CrntMdb != ln_MdbKind) {
								gi_CrntMdb = CM.ChangeConnectMDB(ln_MdbKind);
							}
							string ll_Series = g_wdtSeries.Rows[k]["Series"].ToString();
							// Column codes here come from get_AllRb_Modelname; the rest of the
							// grid follows the branch kit layout.
							DataTable dtKind = mgo_Dba.get_AllRb_Modelname(ll_Series);
							DataTable dtOutr = mgo_Dba.get_HasBranchiKitOuter(10, ll_Series);
							DataTable dtData = mgo_Dba.get_Output_BranchiKit(BK_Kind.Rb, ll_Series);

							int ln_RowCnt = dtOutr.Rows.Count + 1;
							int ln_ColCnt = dtKind.Rows.Count + 2;

							if (dtData.Rows.Count != 0) {
								ls_csvdata = mgo_Dba.Get_Language(372) + ":" + g_wdtSeries.Rows[k]["Message"].ToString() ;
								objReader.WriteLine(ls_csvdata);

								string ls_Outdr_Index = "";
								string ls_Outdr_Name = "";
								string ls_Outdr_Model = "";

								for (int i = 0; i <= ln_RowCnt - 1; i++) {

									if (i > 0) {
										ls_Outdr_Index = dtOutr.Rows[i - 1]["Outdr_Index"].ToString();
										ls_Outdr_Name = dtOutr.Rows[i - 1]["Outdr_UName"].ToString();
										ls_Outdr_Model = get_OutdrModellName(dtOutr.Rows[i - 1]);
									}
									ls_csvdata = "";
									for (int j = 0; j <= ln_ColCnt - 1; j++) {
										if (i == 0) {
											if (j == 0) {
												ls_csvdata = mgo_Dba.Get_Language(9) + ls_csvdelimiter; //Outdoor unit
											} else if (j == 1) {
												ls_csvdata = ls_csvdata + mgo_Dba.Get_Language(5) + ls_csvdelimiter; //Model
											} else {
												ls_csvdata = ls_csvdata + dtKind.Rows[j - 2]["ModelCD"] + ls_csvdelimiter; //Model LK B4 C5 D6
											}
										} else {
											if (j == 0) {
												ls_csvdata = ls_Outdr_Name + ls_csvdelimiter; //Outdoor unit
											} else if (j == 1) {
												ls_csvdata = ls_csvdata + ls_Outdr_Model + ls_csvdelimiter; //Model
											} else {
												string ls_PipeCd = dtKind.Rows[j - 2]["ModelCD"].ToString();
												ls_csvdata = ls_csvdata + get_BranchKitNos(dtData, ll_Series, ls_Outdr_Index, ls_PipeCd) + ls_csvdelimiter;
											}
										}
									}
									objReader.WriteLine(ls_csvdata);

									IncreasePGB();
								}
							}
						}
					}
					objReader.Close();
				}

				if (isOutputItem(66)) {
					StreamWriter objReader = new StreamWriter(Path.Combine(ps_Path,"DXK_" + g_suffix + ".csv"),false,System.Text.Encoding.GetEncoding(0));

					for (int k = 0; k <= g_wdtSeries.Rows.Count - 1; k++) {
						if (g_wdtSeries.Rows[k]["Avlflg"].ToString() == "1") {
							int ln_MdbKind = CM.Get_MDBKindFromSeries(g_wdtSeries.Rows[k]["Series"].ToString());
							if (gi_CrntMdb != ln_MdbKind) {
								gi_CrntMdb = CM.ChangeConnectMDB(ln_MdbKind);
							}
							string ll_Series = g_wdtSeries.Rows[k]["Series"].ToString();

							// This caption uses the series code rather than its Message. It is
							// written for every available series, even when none of its outdoor
							// units has DXK rows.
							ls_csvdata = mgo_Dba.Get_Language(372) + ":" + ll_Series;
							objReader.WriteLine(ls_csvdata);

							foreach (DataRow _row in g_wdtOutr.Rows) {
								if (ll_Series != _row["Series"].ToString()) {
									continue;
								}

								DataTable _dt = mgo_Dba.get_DXKit_Details_Report(ll_Series, _row["Outdr_Index"].ToString());
								// Outdoor units without DXK detail rows get neither a caption nor
								// a header.
								if (_dt.Rows.Count == 0) {
									continue;
								}

								ls_csvdata = _row["Outdr_UName"].ToString() + " (" + g_wdtSeries.Rows[k]["Message"] + ") - " + _row["xModelName"].ToString();
								objReader.WriteLine(ls_csvdata);

								string[] aheader = new string[4];
								ls_csvdata = "";
								aheader[0] = mgo_Dba.Get_Language(9); // "Outdoor unit";
								aheader[1] = mgo_Dba.Get_Language(948); // "DXK Group";
								aheader[2] = mgo_Dba.Get_Language(245); // "SC74";
								aheader[3] = mgo_Dba.Get_Language(376); // "Q'ty";
								for (int i = 0; i <= aheader.Length - 1; i++) {
									ls_csvdata = ls_csvdata + aheader[i] + ls_csvdelimiter;
								}
								objReader.WriteLine(ls_csvdata);

								ls_csvdata = "";
								// Reused as a carry buffer: cells 0 and 1 hold the current indoor
								// group, and cells 2 and 3 hold the current detail.
								aheader = new string[] { "", "", "", "" };

								// Starting at -1 makes the first row open a group, as long as its
								// index does not convert to -1.
								int ln_TotalNoPrev = -1;
								for (int i = 0; i <= _dt.Rows.Count - 1; i++) {
									int ln_TotalNo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _dt.Rows[i]["INDR_Index"].ToString());

									// The first row of each INDR_Index group is never written; it
									// only sets the name and model when its Material_Kind is 3.
									// Later rows of the group are written only when their kind is
									// 15. For example, rows (4, kind 3, A, M), (4, kind 15, X, 2)
									// and (4, kind 15, Y, 1) give "A,M,X,2" and "A,M,Y,1".
									if (ln_TotalNo != ln_TotalNoPrev) {
										aheader[0] = "";
										aheader[1] = "";

										if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _dt.Rows[i]["Material_Kind"].ToString()) == 3) {

											aheader[0] = _dt.Rows[i]["INDR_UName"].ToString();
											aheader[1] = _dt.Rows[i]["ModelCD"].ToString();
										}
									} else {
										aheader[2] = "";
										aheader[3] = "";
										if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _dt.Rows[i]["Material_Kind"].ToString()) == 15) {

											aheader[2] = _dt.Rows[i]["ModelCD"].ToString();
											aheader[3] = _dt.Rows[i]["Sum_Quantity"].ToString();
											// Name and model are not cleared after writing, so
											// every kind 15 row in a group repeats them.
											ls_csvdata = aheader[0] + ls_csvdelimiter + aheader[1] + ls_csvdelimiter + aheader[2] + ls_csvdelimiter + aheader[3];
											objReader.WriteLine(ls_csvdata);
										}
									}
									ln_TotalNoPrev = ln_TotalNo;
								}
								// Advanced once per outdoor unit with data, not once per written
								// line.
								IncreasePGB();

							}
						}
					}
					objReader.Close();
				}

			}

			if (isOutputItem(90)) {
				// A project row is required because the file name is taken from PRJ_Name in row 0.
				if (isOutputItem(91) && g_wdtProject.Rows.Count > 0) {
					List<string> lstr_Header = Get_RptHeader(4, 0);
					string _strFilename = g_wdtProject.Rows[0]["PRJ_Name"].ToString();
					_strFilename = "UserOption_" + _strFilename;
					objDataView = new DataView(g_wdtUserOption);
					// Selects only the user option rows with outdoor index 0 and the series text
					// '@@@'.
					objDataView.RowFilter = "Outdr_Index = 0 And Series = '@@@'";
					objDataView.Sort = "Uoption_LNo, Uoption_MNo, Uoption_SNo, Uoption_No";

					// The project name is cleaned of characters that cannot appear in file names.
					_strFilename = CM.RemoveFileNoUseChar(_strFilename);
					StreamWriter objReader = new StreamWriter(Path.Combine(ps_Path, _strFilename + "_" + g_suffix + ".csv"), false, System.Text.Encoding.GetEncoding(0));

					int ln_GenCnt = objDataView.Count + 1;
					int ln_HtdratoCnt = lstr_Header.Count;
					for (int i = 0; i <= ln_GenCnt - 1; i++) {
						ls_csvdata = "";

						if (i == 0) {
							for (int j = 0; j <= ln_HtdratoCnt - 1; j++) {
								ls_csvdata = ls_csvdata + lstr_Header[j] + ls_csvdelimiter;
							}

						} else {
							ls_csvdata = objDataView[i - 1]["Option_MMsg"] + ls_csvdelimiter;
							ls_csvdata = ls_csvdata + objDataView[i - 1]["Option_SMsg"] + ls_csvdelimiter;
							ls_csvdata = ls_csvdata + objDataView[i - 1]["Option_Msg"] + ls_csvdelimiter;
							ls_csvdata = ls_csvdata + objDataView[i - 1]["Nos"];
						}

						objReader.WriteLine(ls_csvdata);
						IncreasePGB();
					}





					objReader.Close();
				}

				if (isOutputItem(92)) {
					List<string> lstr_Header = Get_RptHeader(4, 0);

					// One user option file per outdoor unit whose series passes IsAbarableSeries.
					// It is written even when the unit has no options, leaving only the header
					// line.
					foreach (DataRow _row in g_wdtOutr.Rows) {
						string _ls_Name = _row["Outdr_UName"].ToString() + " - " + _row["xModelName"].ToString();
						string _ls_Outdr_Index = _row["Outdr_Index"].ToString();
						string _ls_Series = _row["Series"].ToString();
						if (IsAbarableSeries(_ls_Series) == false) {
							continue;
						}

						objDataView = new DataView(g_wdtUserOption);
						// The series is placed in literal quotes here instead of going through
						// StringAdd.
						objDataView.RowFilter = "Outdr_Index = " + _ls_Outdr_Index + " And Series = '" + _ls_Series + "'";
						objDataView.Sort = "Uoption_LNo, Uoption_MNo, Uoption_SNo, Uoption_No";

						_ls_Name = CM.RemoveFileNoUseChar(_ls_Name);
						// Cleaned names that collide within the same series write to the same
						// path, so the later unit replaces the earlier file.
						StreamWriter objReader = new StreamWriter(Path.Combine(ps_Path, _ls_Series + "_UserOption_" + _ls_Name + "_" + g_suffix + ".csv"), false, System.Text.Encoding.GetEncoding(0));

						int ln_GenCnt = objDataView.Count + 1;
						int ln_HtdratoCnt = lstr_Header.Count;
						for (int i = 0; i <= ln_GenCnt - 1; i++) {
							ls_csvdata = "";

							if (i == 0) {
								for (int j = 0; j <= ln_HtdratoCnt - 1; j++) {
									ls_csvdata = ls_csvdata + lstr_Header[j] + ls_csvdelimiter;
								}

							} else {
								ls_csvdata = objDataView[i - 1]["Option_MMsg"] + ls_csvdelimiter;
								ls_csvdata = ls_csvdata + objDataView[i - 1]["Option_SMsg"] + ls_csvdelimiter;
								ls_csvdata = ls_csvdata + objDataView[i - 1]["Option_Msg"] + ls_csvdelimiter;
								ls_csvdata = ls_csvdata + objDataView[i - 1]["Nos"];
							}

							objReader.WriteLine(ls_csvdata);
							IncreasePGB();
						}

						objReader.Close();
					}
				}
			}

			if (isOutputItem(100)) {
				// Whenever gi_CrntMdb is not 0, the connection is switched to MDBKind.VRF before
				// the room lists are written.
				if (gi_CrntMdb != 0) {
					gi_CrntMdb = CM.ChangeConnectMDB(CM.MDBKind.VRF);
				}

				if (isOutputItem(101)) {
					// The room list files are written by their own helpers, which receive the
					// folder and the same separator.
					OutCsv_RoomList(ps_Path, ls_csvdelimiter);
				}

				if (isOutputItem(102)) {
					OutCsv_RoomIndoorList(ps_Path, ls_csvdelimiter);
				}
			}
		}

	}



}
