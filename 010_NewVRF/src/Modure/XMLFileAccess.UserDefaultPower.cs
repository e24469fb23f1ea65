/*
 * Loads the user-default settings table, the total-power table and the per-unit power table from
 * their XML files, whose paths come from Utils. Older files are upgraded by adding missing columns
 * with default values and are then written back. When a file is absent, the table layout comes
 * from the database through ClsSTC_GLB.STC_GLB.mgo_Dba and the rows are built from the master data
 * instead. readUserDefault leaves its result in the shared Utils._dtUserDefault, while the public
 * read_ methods pass their tables to the database insert methods with 0 as the first argument.
 * UpdateUserDefaultTotalPower keys rows on Series and Outdr_Type and refills existing rows only
 * when its update flag is set; UpdateUserDefaultPower builds per-unit rows through
 * make_PowerLineItem_Unit under each of two database connections. Errors in the read methods are
 * shown through Utils.ShowExceptionMessage and not rethrown.
 */
using System;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace NewVRF.Modure
{
	public partial class XMLFileAccess
	{
		private void readUserDefault()
		{
			// Path of the user-default XML file; whether it exists decides between upgrading the
			// file and building the table from the database.
			string defaultPass = Utils.getDefaultPass();
			// Set by any step that adds a column, so the file is rewritten only after an upgrade
			// and an up-to-date file is left alone.
			bool columnAdded = false;
			try
			{
				if (File.Exists(defaultPass))
				{
					DataSet dataSet = new DataSet();
					dataSet.ReadXml(defaultPass);
					// Every upgrade step below writes Rows[0], so the file table needs at least
					// one row; an empty table throws there, and the error is shown by the catch
					// block like any other.
					Utils._dtUserDefault = dataSet.Tables[0].Copy();
					// Each missing column is added and row 0 gets its default, such as 1 for
					// voltage and 0 for WiringPline and the dsp_ columns; columns already present
					// keep the values read from the file.
					if (!Utils._dtUserDefault.Columns.Contains("voltage"))
					{
						Utils._dtUserDefault.Columns.Add("voltage", typeof(int));
						Utils._dtUserDefault.Rows[0]["voltage"] = 1;
						columnAdded = true;
					}
					if (!Utils._dtUserDefault.Columns.Contains("WiringPline"))
					{
						Utils._dtUserDefault.Columns.Add("WiringPline", typeof(int));
						Utils._dtUserDefault.Rows[0]["WiringPline"] = 0;
						columnAdded = true;
					}
					if (!Utils._dtUserDefault.Columns.Contains("dsp_Cable"))
					{
						Utils._dtUserDefault.Columns.Add("dsp_Cable", typeof(int));
						Utils._dtUserDefault.Rows[0]["dsp_Cable"] = 0;
						columnAdded = true;
					}
					if (!Utils._dtUserDefault.Columns.Contains("dsp_MCA"))
					{
						Utils._dtUserDefault.Columns.Add("dsp_MCA", typeof(int));
						Utils._dtUserDefault.Rows[0]["dsp_MCA"] = 0;
						columnAdded = true;
					}
					if (!Utils._dtUserDefault.Columns.Contains("dsp_Breaker"))
					{
						Utils._dtUserDefault.Columns.Add("dsp_Breaker", typeof(int));
						Utils._dtUserDefault.Rows[0]["dsp_Breaker"] = 0;
						columnAdded = true;
					}
					if (!Utils._dtUserDefault.Columns.Contains("dsp_Voltage"))
					{
						Utils._dtUserDefault.Columns.Add("dsp_Voltage", typeof(int));
						Utils._dtUserDefault.Rows[0]["dsp_Voltage"] = 0;
						columnAdded = true;
					}
					// Only Idx_Inside_C decides this group: when it is missing, all seven columns
					// are set from the V2 indoor defaults, so any OAU column that was already in
					// the file also has its value replaced.
					if (!Utils._dtUserDefault.Columns.Contains("Idx_Inside_C"))
					{
						Utils._dtUserDefault.Columns.Add("Idx_Inside_C", typeof(int));
						if (!Utils._dtUserDefault.Columns.Contains("Idx_Inside_H"))
						{
							Utils._dtUserDefault.Columns.Add("Idx_Inside_H", typeof(int));
						}
						if (!Utils._dtUserDefault.Columns.Contains("OAU_DBT_C"))
						{
							Utils._dtUserDefault.Columns.Add("OAU_DBT_C", typeof(double));
						}
						if (!Utils._dtUserDefault.Columns.Contains("OAU_DBT_CF"))
						{
							Utils._dtUserDefault.Columns.Add("OAU_DBT_CF", typeof(double));
						}
						if (!Utils._dtUserDefault.Columns.Contains("OAU_RH_C"))
						{
							Utils._dtUserDefault.Columns.Add("OAU_RH_C", typeof(double));
						}
						if (!Utils._dtUserDefault.Columns.Contains("OAU_DBT_H"))
						{
							Utils._dtUserDefault.Columns.Add("OAU_DBT_H", typeof(double));
						}
						if (!Utils._dtUserDefault.Columns.Contains("OAU_DBT_HF"))
						{
							Utils._dtUserDefault.Columns.Add("OAU_DBT_HF", typeof(double));
						}
						DataTable v2Defaults = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Default_Indoor(enm_Series.V2.ToString());
						if (v2Defaults.Rows.Count > 0)
						{
							UnitConversion unitConversion = new UnitConversion();
							// Rounding digit counts for Celsius (index 0) and Fahrenheit (index
							// 1), passed to Cnvert_Temp_CF for both OAU temperatures.
							int pi_degC = unitConversion.decimalDegit(enm_Preference.enm_Temperature, 0);
							int pi_degF = unitConversion.decimalDegit(enm_Preference.enm_Temperature, 1);
							Utils._dtUserDefault.Rows[0]["Idx_Inside_C"] = v2Defaults.Rows[0]["Idx_Inside_C"];
							Utils._dtUserDefault.Rows[0]["Idx_Inside_H"] = v2Defaults.Rows[0]["Idx_Inside_H"];
							// Values come from the V2 row as text and pass through Cnvrt_Double
							// before conversion; OAU_RH_C has no Fahrenheit twin and is stored as
							// parsed.
							double stdTemp = ClsSTC_GLB.STC_GLB.Cnvrt_Double(v2Defaults.Rows[0]["OAU_DBT_C"].ToString());
							double[] tempCF = Cnvert_Temp_CF(stdTemp, pi_degC, pi_degF);
							Utils._dtUserDefault.Rows[0]["OAU_DBT_C"] = tempCF[0];
							Utils._dtUserDefault.Rows[0]["OAU_DBT_CF"] = tempCF[1];
							Utils._dtUserDefault.Rows[0]["OAU_RH_C"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(v2Defaults.Rows[0]["OAU_RH_C"].ToString());
							stdTemp = ClsSTC_GLB.STC_GLB.Cnvrt_Double(v2Defaults.Rows[0]["OAU_DBT_H"].ToString());
							tempCF = Cnvert_Temp_CF(stdTemp, pi_degC, pi_degF);
							Utils._dtUserDefault.Rows[0]["OAU_DBT_H"] = tempCF[0];
							Utils._dtUserDefault.Rows[0]["OAU_DBT_HF"] = tempCF[1];
						}
						else
						{
							// With no V2 defaults row, the new columns get zeros, so the later
							// reads in Cnvert_Decimal_dtUserDefault still find a value.
							Utils._dtUserDefault.Rows[0]["Idx_Inside_C"] = 0;
							Utils._dtUserDefault.Rows[0]["Idx_Inside_H"] = 0;
							Utils._dtUserDefault.Rows[0]["OAU_DBT_C"] = 0.0;
							Utils._dtUserDefault.Rows[0]["OAU_DBT_CF"] = 0.0;
							Utils._dtUserDefault.Rows[0]["OAU_RH_C"] = 0.0;
							Utils._dtUserDefault.Rows[0]["OAU_DBT_H"] = 0.0;
							Utils._dtUserDefault.Rows[0]["OAU_DBT_HF"] = 0.0;
						}
						columnAdded = true;
					}
					if (!Utils._dtUserDefault.Columns.Contains("Safety_fuctor"))
					{
						Utils._dtUserDefault.Columns.Add("Safety_fuctor", typeof(double));
						Utils._dtUserDefault.Rows[0]["Safety_fuctor"] = 100.0;
						columnAdded = true;
					}
					// Runs on every load, not only after an upgrade, and reads every column it
					// rewrites, so all those columns must exist by this point.
					Cnvert_Decimal_dtUserDefault();
					if (columnAdded)
					{
						Utils.WriteUserDefault();
					}
				}
				else
				{
					// With no file, the database master becomes the user default, initUserDefault
					// runs on the shared table, and the write creates the file.
					Utils._dtUserDefault = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Userdefault();
					Utils.initUserDefault();
					Utils.WriteUserDefault();
				}
			}
			catch (Exception e)
			{
				Utils.ShowExceptionMessage(e);
			}
		}

		/// <summary>
		/// Replaces each of nineteen columns in row 0 with what Cnvrt_Double returns for that
		/// value's text, so the stored values are whatever this parse yields; a table with no rows
		/// is left untouched.
		/// </summary>
		private void Cnvert_Decimal_dtUserDefault()
		{
			if (Utils._dtUserDefault.Rows.Count > 0)
			{
				Utils._dtUserDefault.Rows[0]["Indr_Temp_C"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Temp_C"].ToString());
				Utils._dtUserDefault.Rows[0]["Indr_Temp_CF"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Temp_CF"].ToString());
				Utils._dtUserDefault.Rows[0]["Indr_Temp_H"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Temp_H"].ToString());
				Utils._dtUserDefault.Rows[0]["Indr_Temp_HF"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Temp_HF"].ToString());
				Utils._dtUserDefault.Rows[0]["Indr_Req_TC"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_TC"].ToString());
				Utils._dtUserDefault.Rows[0]["Indr_Req_TC_BTU"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_TC_BTU"].ToString());
				Utils._dtUserDefault.Rows[0]["Indr_Req_SC"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_SC"].ToString());
				Utils._dtUserDefault.Rows[0]["Indr_Req_SC_BTU"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_SC_BTU"].ToString());
				Utils._dtUserDefault.Rows[0]["Indr_Req_HC"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_HC"].ToString());
				Utils._dtUserDefault.Rows[0]["Indr_Req_HC_BTU"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_HC_BTU"].ToString());
				Utils._dtUserDefault.Rows[0]["Outdr_Temp_C"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Outdr_Temp_C"].ToString());
				Utils._dtUserDefault.Rows[0]["Outdr_Temp_CF"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Outdr_Temp_CF"].ToString());
				Utils._dtUserDefault.Rows[0]["Outdr_Temp_H"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Outdr_Temp_H"].ToString());
				Utils._dtUserDefault.Rows[0]["Outdr_Temp_HF"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Outdr_Temp_HF"].ToString());
				Utils._dtUserDefault.Rows[0]["OAU_DBT_C"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["OAU_DBT_C"].ToString());
				Utils._dtUserDefault.Rows[0]["OAU_DBT_CF"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["OAU_DBT_CF"].ToString());
				Utils._dtUserDefault.Rows[0]["OAU_RH_C"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["OAU_RH_C"].ToString());
				Utils._dtUserDefault.Rows[0]["OAU_DBT_H"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["OAU_DBT_H"].ToString());
				Utils._dtUserDefault.Rows[0]["OAU_DBT_HF"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["OAU_DBT_HF"].ToString());
			}
		}

		/// <summary>
		/// Returns a two-element array holding Celsius then Fahrenheit. The unit of wd_stdVal comes
		/// from Utils._dtStdUnit row 0, column Utils._strPref[3]: when that parses to 0, wd_stdVal
		/// is Celsius and gets converted to Fahrenheit; otherwise it is Fahrenheit and gets
		/// converted to Celsius. For example, with preference 0, wd_stdVal 25 and pi_degC 1,
		/// tempCF[0] is RoundNumber(25, 1) and tempCF[1] is the degC2degF result rounded to pi_degF
		/// digits.
		/// </summary>
		private double[] Cnvert_Temp_CF(double wd_stdVal, int pi_degC, int pi_degF)
		{
			UnitConversion unitConversion = new UnitConversion();
			double[] tempCF = new double[2];
			if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[3]].ToString()) == 0)
			{
				tempCF[0] = Utils.RoundNumber(wd_stdVal, pi_degC);
				tempCF[1] = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(unitConversion.degC2degF(wd_stdVal)), pi_degF);
			}
			else
			{
				tempCF[0] = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(unitConversion.degF2degC(wd_stdVal)), pi_degC);
				tempCF[1] = Utils.RoundNumber(wd_stdVal, pi_degF);
			}
			return tempCF;
		}

		/// <summary>
		/// By the time the table reaches Ins_TotalPowerLineInfo, readUserDefaultTotalPower has
		/// already written it back to the XML file.
		/// </summary>
		public void read_UserDefaultTotalPowerXML()
		{
			DataTable totalPower = readUserDefaultTotalPower();
			ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_TotalPowerLineInfo(0, totalPower);
		}

		/// <summary>
		/// readUserDefaultPower also sets gb_PowerDvd before its rows reach Ins_PowerLineInfo; the
		/// flag records whether the file lacked the second-voltage columns.
		/// </summary>
		public void read_UserDefaultPowerXML()
		{
			DataTable powerLines = readUserDefaultPower();
			ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PowerLineInfo(0, powerLines);
		}

		/// <summary>
		/// Returns the total-power table read from the file and completed from the series master,
		/// or a newly built one when the file is missing; both branches write the result back. If
		/// anything throws, the error is shown and totalPower is returned as it stood, which is
		/// null if it was never assigned.
		/// </summary>
		private DataTable readUserDefaultTotalPower()
		{
			DataTable totalPower = null;
			string defaultTotalPowerPass = Utils.getDefaultTotalPowerPass();
			try
			{
				if (File.Exists(defaultTotalPowerPass))
				{
					DataSet dataSet = new DataSet();
					dataSet.ReadXml(defaultTotalPowerPass);
					totalPower = dataSet.Tables[0].Copy();
					// Only tp_Voltage2 is checked, then all six second-voltage columns are added
					// together; if any of the other five already exists, Columns.Add throws and
					// the catch below shows the error.
					if (!totalPower.Columns.Contains("tp_Voltage2"))
					{
						totalPower.Columns.Add("tp_Voltage2", typeof(string));
						totalPower.Columns.Add("tp_Breaker2", typeof(double));
						totalPower.Columns.Add("tp_MaxMCA2", typeof(double));
						totalPower.Columns.Add("tp_Current_Leakage2", typeof(int));
						totalPower.Columns.Add("Cable_Size1_2", typeof(string));
						totalPower.Columns.Add("Cable_Size2_2", typeof(string));
						int lastRow = totalPower.Rows.Count - 1;
						// Placeholders mark the second-voltage values as unset: "_" for text, 0.0
						// for amps and -1 for leakage. UpdateUserDefaultTotalPower tests for
						// exactly these values before copying first-voltage values across.
						for (int rowIndex = 0; rowIndex <= lastRow; rowIndex++)
						{
							totalPower.Rows[rowIndex]["tp_Voltage2"] = "_";
							totalPower.Rows[rowIndex]["tp_Breaker2"] = 0.0;
							totalPower.Rows[rowIndex]["tp_MaxMCA2"] = 0.0;
							totalPower.Rows[rowIndex]["tp_Current_Leakage2"] = -1;
							totalPower.Rows[rowIndex]["Cable_Size1_2"] = "_";
							totalPower.Rows[rowIndex]["Cable_Size2_2"] = "_";
						}
					}
					// With false, rows from the file keep their values, and only series pairs
					// missing from the file get new rows.
					UpdateUserDefaultTotalPower(false, ref totalPower);
				}
				else
				{
					// The database call supplies the column layout; Clear removes its rows, so
					// every row is built from the series master with the update flag set.
					totalPower = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_TotalPowerLineInfo(0);
					totalPower.Clear();
					UpdateUserDefaultTotalPower(true, ref totalPower);
				}
				Utils.WriteUserDefaultTotalPower(totalPower);
			}
			catch (Exception e)
			{
				Utils.ShowExceptionMessage(e);
			}
			return totalPower;
		}

		/// <summary>
		/// Follows the same flow as readUserDefaultTotalPower for the per-unit power lines.
		/// gb_PowerDvd is reset to false and becomes true only when the file lacks Cable_Size2 and
		/// the second-voltage columns are added.
		/// </summary>
		private DataTable readUserDefaultPower()
		{
			CommonModule commonModule = new CommonModule();
			gb_PowerDvd = false;
			DataTable powerLines = null;
			string defaultPowerPass = Utils.getDefaultPowerPass();
			try
			{
				if (File.Exists(defaultPowerPass))
				{
					DataSet dataSet = new DataSet();
					dataSet.ReadXml(defaultPowerPass);
					powerLines = dataSet.Tables[0].Copy();
					// Only Cable_Size2 is checked, then the four second-voltage columns are added
					// as a group, with "_" and 0.0 placeholders in every existing row.
					if (!powerLines.Columns.Contains("Cable_Size2"))
					{
						gb_PowerDvd = true;
						powerLines.Columns.Add("Cable_Size2", typeof(string));
						powerLines.Columns.Add("MFA2", typeof(double));
						powerLines.Columns.Add("PS2", typeof(string));
						powerLines.Columns.Add("MCA2", typeof(double));
						int lastRow = powerLines.Rows.Count - 1;
						for (int rowIndex = 0; rowIndex <= lastRow; rowIndex++)
						{
							powerLines.Rows[rowIndex]["Cable_Size2"] = "_";
							powerLines.Rows[rowIndex]["MFA2"] = 0.0;
							powerLines.Rows[rowIndex]["PS2"] = "_";
							powerLines.Rows[rowIndex]["MCA2"] = 0.0;
						}
					}
					UpdateUserDefaultPower(false, ref powerLines);
				}
				else
				{
					powerLines = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_PowerLineInfo(0);
					powerLines.Clear();
					UpdateUserDefaultPower(true, ref powerLines);
				}
				// Runs on both branches before the write, so the saved file and the returned table
				// both pass through Delete_ModelName_BlancRecord.
				commonModule.Delete_ModelName_BlancRecord(powerLines);
				Utils.WriteUserDefaultPower(powerLines);
			}
			catch (Exception e)
			{
				Utils.ShowExceptionMessage(e);
			}
			return powerLines;
		}

		/// <summary>
		/// Adds a row for each series and outdoor-type pair from Get_All_Series that the table
		/// lacks, and when pw_update is true also refills the first-voltage fields of rows already
		/// present. Rows in the table that are not in the series list are left unchanged.
		/// </summary>
		public void UpdateUserDefaultTotalPower(bool pw_update, ref DataTable pwt_usrTtlPwr)
		{
			// Rows.Find needs this key; setting it throws if the table already holds duplicate
			// Series and Outdr_Type pairs or a null in either column.
			pwt_usrTtlPwr.PrimaryKey = new DataColumn[2]
			{
				pwt_usrTtlPwr.Columns["Series"],
				pwt_usrTtlPwr.Columns["Outdr_Type"]
			};
			foreach (DataRow row in ClsSTC_GLB.STC_GLB.mgo_Dba.Get_All_Series().Rows)
			{
				bool isNewRow = false;
				string seriesName = row["Series"].ToString();
				string outdrType = row["Outdr_Type"].ToString();
				DataRow powerRow = pwt_usrTtlPwr.Rows.Find(new string[2]
				{
					seriesName,
					outdrType
				});
				if (powerRow == null)
				{
					isNewRow = true;
					// A new row stays detached until the Rows.Add at the end of the loop body, so
					// every field, including the copies below, is set before it joins the table.
					powerRow = pwt_usrTtlPwr.NewRow();
					powerRow["Series"] = seriesName;
					powerRow["Outdr_Type"] = outdrType;
				}
				if (pw_update || isNewRow)
				{
					// Breaker seriesName such as "20A" is stripped of "A" and rounded to a whole number,
					// giving 20.
					string breakerText = row["Breaker"].ToString();
					breakerText = breakerText.Replace("A", "");
					double breakerAmps = ClsSTC_GLB.STC_GLB.Cnvrt_Double(breakerText);
					powerRow["tp_Breaker"] = Utils.RoundNumber(breakerAmps, 0);
					powerRow["tp_MaxMCA"] = row["MaxMCA"];
					powerRow["tp_Current_Leakage"] = get_Dafault_LeakageBreaker();
					// tp_Voltage comes from the master's PS2 column, while J and SN below take
					// their Cable_Size1 from PS1.
					powerRow["tp_Voltage"] = row["PS2"];
					// FM takes both cable sizes from the branch-box defaults with arguments 0 and
					// 1, J and SN take Cable_Size1 from PS1, and all other series get blank cable
					// sizes.
					if (seriesName == enm_Series.FM.ToString())
					{
						powerRow["Cable_Size1"] = get_Dafault_BranchBox_CableSize(0);
						powerRow["Cable_Size2"] = get_Dafault_BranchBox_CableSize(1);
					}
					else if (seriesName == enm_Series.J.ToString())
					{
						powerRow["Cable_Size1"] = row["PS1"];
						powerRow["Cable_Size2"] = "";
					}
					else if (seriesName == enm_Series.SN.ToString())
					{
						powerRow["Cable_Size1"] = row["PS1"];
						powerRow["Cable_Size2"] = "";
					}
					else
					{
						powerRow["Cable_Size1"] = "";
						powerRow["Cable_Size2"] = "";
					}
					// A new row's second-voltage fields are DBNull, whose seriesName is "" and not "_".
					// Without these placeholders the copy below would skip them.
					if (isNewRow)
					{
						powerRow["tp_Voltage2"] = "_";
						powerRow["Cable_Size1_2"] = "_";
						powerRow["Cable_Size2_2"] = "_";
						powerRow["tp_Breaker2"] = 0.0;
						powerRow["tp_MaxMCA2"] = 0.0;
						powerRow["tp_Current_Leakage2"] = -1;
					}
				}
				// When the first value of database config 4 is "1", any second-voltage field still
				// holding its placeholder takes its first-voltage counterpart. This runs for every
				// row, not only updated ones, so rows read from an upgraded file are filled too;
				// for example, a tp_Voltage2 of "_" becomes the tp_Voltage value.
				if (ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DBConfig(4)[0] == "1")
				{
					if (powerRow["tp_Voltage2"].ToString() == "_")
					{
						powerRow["tp_Voltage2"] = powerRow["tp_Voltage"];
					}
					// A breaker or MCA value that parses to 0 counts as unset.
					if (Math.Abs(ClsSTC_GLB.STC_GLB.Cnvrt_Double(powerRow["tp_Breaker2"].ToString())) == 0.0)
					{
						powerRow["tp_Breaker2"] = powerRow["tp_Breaker"];
					}
					if (Math.Abs(ClsSTC_GLB.STC_GLB.Cnvrt_Double(powerRow["tp_MaxMCA2"].ToString())) == 0.0)
					{
						powerRow["tp_MaxMCA2"] = powerRow["tp_MaxMCA"];
					}
					// The test holds only when the parsed leakage equals -1, the placeholder.
					if (Math.Abs(ClsSTC_GLB.STC_GLB.Cnvrt_Double(powerRow["tp_Current_Leakage2"].ToString()) - -1.0) == 0.0)
					{
						powerRow["tp_Current_Leakage2"] = powerRow["tp_Current_Leakage"];
					}
					if (powerRow["Cable_Size1_2"].ToString() == "_")
					{
						powerRow["Cable_Size1_2"] = powerRow["Cable_Size1"];
					}
					if (powerRow["Cable_Size2_2"].ToString() == "_")
					{
						powerRow["Cable_Size2_2"] = powerRow["Cable_Size2"];
					}
					// Runs after the copy above, so a non-empty lookup entry overrides the copied
					// value, and an empty entry leaves the field as it is. For J and SN the out
					// array Ps_ChngVltage replaces Cable_Size1 and Cable_Size1_2; for every other
					// series the returned array replaces tp_Voltage and tp_Voltage2.
					if (pw_update || isNewRow)
					{
						string[] changeVoltages = DA.Get_M_SeriesChange(seriesName, outdrType, out string[] Ps_ChngVltage);
						if (seriesName == enm_Series.J.ToString() || seriesName == enm_Series.SN.ToString())
						{
							if (Ps_ChngVltage[0] != "")
							{
								powerRow["Cable_Size1"] = Ps_ChngVltage[0];
							}
							if (Ps_ChngVltage[1] != "")
							{
								powerRow["Cable_Size1_2"] = Ps_ChngVltage[1];
							}
						}
						else
						{
							if (changeVoltages[0] != "")
							{
								powerRow["tp_Voltage"] = changeVoltages[0];
							}
							if (changeVoltages[1] != "")
							{
								powerRow["tp_Voltage2"] = changeVoltages[1];
							}
						}
					}
				}
				if (isNewRow)
				{
					pwt_usrTtlPwr.Rows.Add(powerRow);
				}
			}
		}

		/// <summary>
		/// Fills one voltage set per call: Pi_voltage 2 writes the second-voltage columns and any
		/// other value writes the first. Unlike the two-argument overload, it does not copy between
		/// the sets or apply the series-change lookup, and a new row gets only the chosen set, so
		/// the other set's columns stay DBNull.
		/// </summary>
		public void UpdateUserDefaultTotalPower(bool pw_update, ref DataTable pwt_usrTtlPwr, int Pi_voltage)
		{
			pwt_usrTtlPwr.PrimaryKey = new DataColumn[2]
			{
				pwt_usrTtlPwr.Columns["Series"],
				pwt_usrTtlPwr.Columns["Outdr_Type"]
			};
			foreach (DataRow row in ClsSTC_GLB.STC_GLB.mgo_Dba.Get_All_Series().Rows)
			{
				bool isNewRow = false;
				string seriesName = row["Series"].ToString();
				string outdrType = row["Outdr_Type"].ToString();
				DataRow powerRow = pwt_usrTtlPwr.Rows.Find(new string[2]
				{
					seriesName,
					outdrType
				});
				if (powerRow == null)
				{
					isNewRow = true;
					powerRow = pwt_usrTtlPwr.NewRow();
					powerRow["Series"] = seriesName;
					powerRow["Outdr_Type"] = outdrType;
				}
				if (pw_update || isNewRow)
				{
					// Same breaker parsing as the other overload: "30A" loses its "A", parses to
					// 30 and rounds to 30.
					string breakerText = row["Breaker"].ToString();
					breakerText = breakerText.Replace("A", "");
					double breakerAmps = ClsSTC_GLB.STC_GLB.Cnvrt_Double(breakerText);
					if (Pi_voltage == 2)
					{
						powerRow["tp_Breaker2"] = Utils.RoundNumber(breakerAmps, 0);
						powerRow["tp_MaxMCA2"] = row["MaxMCA"];
						powerRow["tp_Voltage2"] = row["PS2"];
						powerRow["tp_Current_Leakage2"] = get_Dafault_LeakageBreaker();
						if (seriesName == enm_Series.FM.ToString())
						{
							powerRow["Cable_Size1_2"] = get_Dafault_BranchBox_CableSize(0);
							powerRow["Cable_Size2_2"] = get_Dafault_BranchBox_CableSize(1);
						}
						else if (seriesName == enm_Series.J.ToString())
						{
							powerRow["Cable_Size1_2"] = row["PS1"];
							powerRow["Cable_Size2_2"] = "";
						}
						else if (seriesName == enm_Series.SN.ToString())
						{
							powerRow["Cable_Size1_2"] = row["PS1"];
							powerRow["Cable_Size2_2"] = "";
						}
						else
						{
							powerRow["Cable_Size1_2"] = "";
							powerRow["Cable_Size2_2"] = "";
						}
					}
					else
					{
						powerRow["tp_Breaker"] = Utils.RoundNumber(breakerAmps, 0);
						powerRow["tp_MaxMCA"] = row["MaxMCA"];
						powerRow["tp_Voltage"] = row["PS2"];
						powerRow["tp_Current_Leakage"] = get_Dafault_LeakageBreaker();
						if (seriesName == enm_Series.FM.ToString())
						{
							powerRow["Cable_Size1"] = get_Dafault_BranchBox_CableSize(0);
							powerRow["Cable_Size2"] = get_Dafault_BranchBox_CableSize(1);
						}
						else if (seriesName == enm_Series.J.ToString())
						{
							powerRow["Cable_Size1"] = row["PS1"];
							powerRow["Cable_Size2"] = "";
						}
						else if (seriesName == enm_Series.SN.ToString())
						{
							powerRow["Cable_Size1"] = row["PS1"];
							powerRow["Cable_Size2"] = "";
						}
						else
						{
							powerRow["Cable_Size1"] = "";
							powerRow["Cable_Size2"] = "";
						}
					}
				}
				if (isNewRow)
				{
					pwt_usrTtlPwr.Rows.Add(powerRow);
				}
			}
		}

		/// <summary>
		/// Builds the per-unit power rows by calling make_PowerLineItem_Unit under each of the two
		/// database connections, then restores the connection that was active on entry. Connection
		/// 0 gets first argument 0 with second arguments 1, 2, 13 and 14, plus 3 when
		/// IsAvailable_DXKonSystem is true; connection 1 gets the same four plus first argument 1
		/// with 1 and 2. That makes four or five calls on the first pass and six on the second.
		/// </summary>
		public void UpdateUserDefaultPower(bool pw_update, ref DataTable pwt_usrPwr)
		{
			CommonModule commonModule = new CommonModule();
			int savedMdbKind = commonModule.Get_ConnectMDBKind();
			// Sets the key before any call; setting it throws if existing rows duplicate a
			// five-column key or hold a null in one of these columns.
			pwt_usrPwr.PrimaryKey = new DataColumn[5]
			{
				pwt_usrPwr.Columns["Material_Kind"],
				pwt_usrPwr.Columns["Series"],
				pwt_usrPwr.Columns["MDB_Kind"],
				pwt_usrPwr.Columns["Type_No"],
				pwt_usrPwr.Columns["Model_No"]
			};
			for (int i = 0; i <= 1; i = checked(i + 1))
			{
				// Each pass switches the shared connection first, so its calls run while
				// connection i is active.
				commonModule.ChangeConnectMDB(i);
				make_PowerLineItem_Unit(0, 1, i, pw_update, ref pwt_usrPwr);
				make_PowerLineItem_Unit(0, 2, i, pw_update, ref pwt_usrPwr);
				make_PowerLineItem_Unit(0, 13, i, pw_update, ref pwt_usrPwr);
				make_PowerLineItem_Unit(0, 14, i, pw_update, ref pwt_usrPwr);
				if (i == 1)
				{
					make_PowerLineItem_Unit(1, 1, i, pw_update, ref pwt_usrPwr);
					make_PowerLineItem_Unit(1, 2, i, pw_update, ref pwt_usrPwr);
				}
				if (i == 0 && commonModule.IsAvailable_DXKonSystem())
				{
					make_PowerLineItem_Unit(0, 3, i, pw_update, ref pwt_usrPwr);
				}
			}
			// Restores the connection read on entry, so callers are left on the same connection
			// they started with.
			commonModule.ChangeConnectMDB(savedMdbKind);
		}

		/// <summary>
		/// Runs the same call sequence as the two-argument overload, passing Pi_voltage through to
		/// every make_PowerLineItem_Unit call.
		/// </summary>
		public void UpdateUserDefaultPower(bool pw_update, ref DataTable pwt_usrPwr, int Pi_voltage)
		{
			CommonModule commonModule = new CommonModule();
			int savedMdbKind = commonModule.Get_ConnectMDBKind();
			pwt_usrPwr.PrimaryKey = new DataColumn[5]
			{
				pwt_usrPwr.Columns["Material_Kind"],
				pwt_usrPwr.Columns["Series"],
				pwt_usrPwr.Columns["MDB_Kind"],
				pwt_usrPwr.Columns["Type_No"],
				pwt_usrPwr.Columns["Model_No"]
			};
			for (int i = 0; i <= 1; i = checked(i + 1))
			{
				commonModule.ChangeConnectMDB(i);
				make_PowerLineItem_Unit(0, 1, i, pw_update, ref pwt_usrPwr, Pi_voltage);
				make_PowerLineItem_Unit(0, 2, i, pw_update, ref pwt_usrPwr, Pi_voltage);
				make_PowerLineItem_Unit(0, 13, i, pw_update, ref pwt_usrPwr, Pi_voltage);
				make_PowerLineItem_Unit(0, 14, i, pw_update, ref pwt_usrPwr, Pi_voltage);
				if (i == 1)
				{
					make_PowerLineItem_Unit(1, 1, i, pw_update, ref pwt_usrPwr, Pi_voltage);
					make_PowerLineItem_Unit(1, 2, i, pw_update, ref pwt_usrPwr, Pi_voltage);
				}
				if (i == 0 && commonModule.IsAvailable_DXKonSystem())
				{
					make_PowerLineItem_Unit(0, 3, i, pw_update, ref pwt_usrPwr, Pi_voltage);
				}
			}
			commonModule.ChangeConnectMDB(savedMdbKind);
		}
	}
}
