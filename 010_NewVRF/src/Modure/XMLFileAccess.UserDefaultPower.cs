using System;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace NewVRF.Modure
{
	public partial class XMLFileAccess
	{
		/// <summary>
		/// Loads the saved user defaults, or builds them from the database when no file exists.
		/// Fields missing from older files are added with default values, and the file is written
		/// back only when something was added.
		/// </summary>
		private void readUserDefault()
		{
			string defaultPass = Utils.getDefaultPass();
			// Set when any column is added, so an up-to-date file is not rewritten.
			bool flag = false;
			try
			{
				if (File.Exists(defaultPass))
				{
					DataSet dataSet = new DataSet();
					dataSet.ReadXml(defaultPass);
					Utils._dtUserDefault = dataSet.Tables[0].Copy();
					if (!Utils._dtUserDefault.Columns.Contains("voltage"))
					{
						Utils._dtUserDefault.Columns.Add("voltage", typeof(int));
						// Every default is written to Rows[0]. A file whose table has no rows
						// makes this throw, and the catch below only shows the message, so nothing
						// is written.
						Utils._dtUserDefault.Rows[0]["voltage"] = 1;
						flag = true;
					}
					if (!Utils._dtUserDefault.Columns.Contains("WiringPline"))
					{
						Utils._dtUserDefault.Columns.Add("WiringPline", typeof(int));
						Utils._dtUserDefault.Rows[0]["WiringPline"] = 0;
						flag = true;
					}
					if (!Utils._dtUserDefault.Columns.Contains("dsp_Cable"))
					{
						Utils._dtUserDefault.Columns.Add("dsp_Cable", typeof(int));
						Utils._dtUserDefault.Rows[0]["dsp_Cable"] = 0;
						flag = true;
					}
					if (!Utils._dtUserDefault.Columns.Contains("dsp_MCA"))
					{
						Utils._dtUserDefault.Columns.Add("dsp_MCA", typeof(int));
						Utils._dtUserDefault.Rows[0]["dsp_MCA"] = 0;
						flag = true;
					}
					if (!Utils._dtUserDefault.Columns.Contains("dsp_Breaker"))
					{
						Utils._dtUserDefault.Columns.Add("dsp_Breaker", typeof(int));
						Utils._dtUserDefault.Rows[0]["dsp_Breaker"] = 0;
						flag = true;
					}
					if (!Utils._dtUserDefault.Columns.Contains("dsp_Voltage"))
					{
						Utils._dtUserDefault.Columns.Add("dsp_Voltage", typeof(int));
						Utils._dtUserDefault.Rows[0]["dsp_Voltage"] = 0;
						flag = true;
					}
					// Idx_Inside_C is the marker for the whole indoor/OAU group. The other six
					// columns are checked one by one because they may already exist, but they are
					// filled only when Idx_Inside_C was missing.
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
						// The V2 series indoor defaults give the seed values, stored as a rounded
						// Celsius/Fahrenheit pair.
						DataTable dataTable = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Default_Indoor(enm_Series.V2.ToString());
						if (dataTable.Rows.Count > 0)
						{
							UnitConversion unitConversion = new UnitConversion();
							int pi_degC = unitConversion.decimalDegit(enm_Preference.enm_Temperature, 0);
							int pi_degF = unitConversion.decimalDegit(enm_Preference.enm_Temperature, 1);
							Utils._dtUserDefault.Rows[0]["Idx_Inside_C"] = dataTable.Rows[0]["Idx_Inside_C"];
							Utils._dtUserDefault.Rows[0]["Idx_Inside_H"] = dataTable.Rows[0]["Idx_Inside_H"];
							double num = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dataTable.Rows[0]["OAU_DBT_C"].ToString());
							double[] array = Cnvert_Temp_CF(num, pi_degC, pi_degF);
							Utils._dtUserDefault.Rows[0]["OAU_DBT_C"] = array[0];
							Utils._dtUserDefault.Rows[0]["OAU_DBT_CF"] = array[1];
							Utils._dtUserDefault.Rows[0]["OAU_RH_C"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dataTable.Rows[0]["OAU_RH_C"].ToString());
							num = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dataTable.Rows[0]["OAU_DBT_H"].ToString());
							array = Cnvert_Temp_CF(num, pi_degC, pi_degF);
							Utils._dtUserDefault.Rows[0]["OAU_DBT_H"] = array[0];
							Utils._dtUserDefault.Rows[0]["OAU_DBT_HF"] = array[1];
						}
						else
						{
							Utils._dtUserDefault.Rows[0]["Idx_Inside_C"] = 0;
							Utils._dtUserDefault.Rows[0]["Idx_Inside_H"] = 0;
							Utils._dtUserDefault.Rows[0]["OAU_DBT_C"] = 0.0;
							Utils._dtUserDefault.Rows[0]["OAU_DBT_CF"] = 0.0;
							Utils._dtUserDefault.Rows[0]["OAU_RH_C"] = 0.0;
							Utils._dtUserDefault.Rows[0]["OAU_DBT_H"] = 0.0;
							Utils._dtUserDefault.Rows[0]["OAU_DBT_HF"] = 0.0;
						}
						flag = true;
					}
					if (!Utils._dtUserDefault.Columns.Contains("Safety_fuctor"))
					{
						Utils._dtUserDefault.Columns.Add("Safety_fuctor", typeof(double));
						Utils._dtUserDefault.Rows[0]["Safety_fuctor"] = 100.0;
						flag = true;
					}
					// This must run after the column additions above, because it reads the OAU
					// columns they may have added.
					Cnvert_Decimal_dtUserDefault();
					if (flag)
					{
						Utils.WriteUserDefault();
					}
				}
				else
				{
					// With no file there is nothing to upgrade. The database row is the template,
					// it is initialised, and it is always saved.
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
		/// Passes each stored temperature and capacity through Cnvrt_Double, so text read back from
		/// XML is stored again as a parsed number. It does nothing when the table has no rows.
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
		/// Returns [Celsius, Fahrenheit], each rounded to its own decimal digits. wd_stdVal is read
		/// as Celsius when preference _strPref[3] is 0, otherwise as Fahrenheit. For example,
		/// Celsius input 27 with 0 and 1 digits gives [27, 80.6].
		/// </summary>
		private double[] Cnvert_Temp_CF(double wd_stdVal, int pi_degC, int pi_degF)
		{
			UnitConversion unitConversion = new UnitConversion();
			double[] array = new double[2];
			if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[3]].ToString()) == 0)
			{
				array[0] = Utils.RoundNumber(wd_stdVal, pi_degC);
				array[1] = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(unitConversion.degC2degF(wd_stdVal)), pi_degF);
			}
			else
			{
				array[0] = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(unitConversion.degF2degC(wd_stdVal)), pi_degC);
				array[1] = Utils.RoundNumber(wd_stdVal, pi_degF);
			}
			return array;
		}

		public void read_UserDefaultTotalPowerXML()
		{
			DataTable dataTable = readUserDefaultTotalPower();
			// Key 0 holds the user-default set in the database.
			ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_TotalPowerLineInfo(0, dataTable);
		}

		public void read_UserDefaultPowerXML()
		{
			DataTable dataTable = readUserDefaultPower();
			ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PowerLineInfo(0, dataTable);
		}

		/// <summary>
		/// Loads the per-series total-power defaults and always writes the result back to the file.
		/// </summary>
		private DataTable readUserDefaultTotalPower()
		{
			DataTable dataTable = null;
			string defaultTotalPowerPass = Utils.getDefaultTotalPowerPass();
			try
			{
				if (File.Exists(defaultTotalPowerPass))
				{
					DataSet dataSet = new DataSet();
					dataSet.ReadXml(defaultTotalPowerPass);
					dataTable = dataSet.Tables[0].Copy();
					// Older files have only the first-voltage set. The "_", 0.0 and -1 values are
					// placeholders that UpdateUserDefaultTotalPower replaces with the
					// first-voltage values.
					if (!dataTable.Columns.Contains("tp_Voltage2"))
					{
						dataTable.Columns.Add("tp_Voltage2", typeof(string));
						dataTable.Columns.Add("tp_Breaker2", typeof(double));
						dataTable.Columns.Add("tp_MaxMCA2", typeof(double));
						dataTable.Columns.Add("tp_Current_Leakage2", typeof(int));
						dataTable.Columns.Add("Cable_Size1_2", typeof(string));
						dataTable.Columns.Add("Cable_Size2_2", typeof(string));
						int num = dataTable.Rows.Count - 1;
						for (int num2 = 0; num2 <= num; num2++)
						{
							dataTable.Rows[num2]["tp_Voltage2"] = "_";
							dataTable.Rows[num2]["tp_Breaker2"] = 0.0;
							dataTable.Rows[num2]["tp_MaxMCA2"] = 0.0;
							dataTable.Rows[num2]["tp_Current_Leakage2"] = -1;
							dataTable.Rows[num2]["Cable_Size1_2"] = "_";
							dataTable.Rows[num2]["Cable_Size2_2"] = "_";
						}
					}
					// With false, rows already in the file keep their values, and only series
					// missing from it are built.
					UpdateUserDefaultTotalPower(false, ref dataTable);
				}
				else
				{
					dataTable = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_TotalPowerLineInfo(0);
					// The database table is used only for its schema. Its rows are cleared so
					// every series is rebuilt with full defaults.
					dataTable.Clear();
					UpdateUserDefaultTotalPower(true, ref dataTable);
				}
				Utils.WriteUserDefaultTotalPower(dataTable);
			}
			catch (Exception e)
			{
				Utils.ShowExceptionMessage(e);
			}
			return dataTable;
		}

		private DataTable readUserDefaultPower()
		{
			CommonModule commonModule = new CommonModule();
			// Reset on every call. It is true only when the file lacked the second-voltage
			// columns.
			gb_PowerDvd = false;
			DataTable dataTable = null;
			string defaultPowerPass = Utils.getDefaultPowerPass();
			try
			{
				if (File.Exists(defaultPowerPass))
				{
					DataSet dataSet = new DataSet();
					dataSet.ReadXml(defaultPowerPass);
					dataTable = dataSet.Tables[0].Copy();
					if (!dataTable.Columns.Contains("Cable_Size2"))
					{
						gb_PowerDvd = true;
						dataTable.Columns.Add("Cable_Size2", typeof(string));
						dataTable.Columns.Add("MFA2", typeof(double));
						dataTable.Columns.Add("PS2", typeof(string));
						dataTable.Columns.Add("MCA2", typeof(double));
						int num = dataTable.Rows.Count - 1;
						for (int num2 = 0; num2 <= num; num2++)
						{
							dataTable.Rows[num2]["Cable_Size2"] = "_";
							dataTable.Rows[num2]["MFA2"] = 0.0;
							dataTable.Rows[num2]["PS2"] = "_";
							dataTable.Rows[num2]["MCA2"] = 0.0;
						}
					}
					UpdateUserDefaultPower(false, ref dataTable);
				}
				else
				{
					dataTable = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_PowerLineInfo(0);
					dataTable.Clear();
					UpdateUserDefaultPower(true, ref dataTable);
				}
				// Blank model-name records are removed before saving, so they are not written to
				// the file.
				commonModule.Delete_ModelName_BlancRecord(dataTable);
				Utils.WriteUserDefaultPower(dataTable);
			}
			catch (Exception e)
			{
				Utils.ShowExceptionMessage(e);
			}
			return dataTable;
		}

		/// <summary>
		/// Adds a row for each series/outdoor type in the database. With pw_update true it also
		/// resets the first-voltage values of existing rows.
		/// </summary>
		public void UpdateUserDefaultTotalPower(bool pw_update, ref DataTable pwt_usrTtlPwr)
		{
			// Rows.Find needs this key. Duplicate Series/Outdr_Type pairs already in the table
			// make setting it throw.
			pwt_usrTtlPwr.PrimaryKey = new DataColumn[2]
			{
				pwt_usrTtlPwr.Columns["Series"],
				pwt_usrTtlPwr.Columns["Outdr_Type"]
			};
			foreach (DataRow row in ClsSTC_GLB.STC_GLB.mgo_Dba.Get_All_Series().Rows)
			{
				bool flag = false;
				string text = row["Series"].ToString();
				string text2 = row["Outdr_Type"].ToString();
				DataRow dataRow = pwt_usrTtlPwr.Rows.Find(new string[2]
				{
					text,
					text2
				});
				if (dataRow == null)
				{
					flag = true;
					dataRow = pwt_usrTtlPwr.NewRow();
					dataRow["Series"] = text;
					dataRow["Outdr_Type"] = text2;
				}
				if (pw_update || flag)
				{
					// Breaker text such as "20A" is stripped of "A" and rounded to a whole number,
					// giving 20.
					string text3 = row["Breaker"].ToString();
					text3 = text3.Replace("A", "");
					double num = ClsSTC_GLB.STC_GLB.Cnvrt_Double(text3);
					dataRow["tp_Breaker"] = Utils.RoundNumber(num, 0);
					dataRow["tp_MaxMCA"] = row["MaxMCA"];
					dataRow["tp_Current_Leakage"] = get_Dafault_LeakageBreaker();
					dataRow["tp_Voltage"] = row["PS2"];
					if (text == enm_Series.FM.ToString())
					{
						dataRow["Cable_Size1"] = get_Dafault_BranchBox_CableSize(0);
						dataRow["Cable_Size2"] = get_Dafault_BranchBox_CableSize(1);
					}
					else if (text == enm_Series.J.ToString())
					{
						dataRow["Cable_Size1"] = row["PS1"];
						dataRow["Cable_Size2"] = "";
					}
					else if (text == enm_Series.SN.ToString())
					{
						dataRow["Cable_Size1"] = row["PS1"];
						dataRow["Cable_Size2"] = "";
					}
					else
					{
						dataRow["Cable_Size1"] = "";
						dataRow["Cable_Size2"] = "";
					}
					// A new row's second-voltage fields are DBNull, whose text is "" and not "_".
					// Without these placeholders the copy below would skip them.
					if (flag)
					{
						dataRow["tp_Voltage2"] = "_";
						dataRow["Cable_Size1_2"] = "_";
						dataRow["Cable_Size2_2"] = "_";
						dataRow["tp_Breaker2"] = 0.0;
						dataRow["tp_MaxMCA2"] = 0.0;
						dataRow["tp_Current_Leakage2"] = -1;
					}
				}
				// Database setting 4 equal to "1" turns on the second voltage. Any placeholder
				// still present takes the first-voltage value.
				if (ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DBConfig(4)[0] == "1")
				{
					if (dataRow["tp_Voltage2"].ToString() == "_")
					{
						dataRow["tp_Voltage2"] = dataRow["tp_Voltage"];
					}
					if (Math.Abs(ClsSTC_GLB.STC_GLB.Cnvrt_Double(dataRow["tp_Breaker2"].ToString())) == 0.0)
					{
						dataRow["tp_Breaker2"] = dataRow["tp_Breaker"];
					}
					if (Math.Abs(ClsSTC_GLB.STC_GLB.Cnvrt_Double(dataRow["tp_MaxMCA2"].ToString())) == 0.0)
					{
						dataRow["tp_MaxMCA2"] = dataRow["tp_MaxMCA"];
					}
					// -1 is the "not set" marker for the leakage breaker, so it is compared
					// against -1 and not 0.
					if (Math.Abs(ClsSTC_GLB.STC_GLB.Cnvrt_Double(dataRow["tp_Current_Leakage2"].ToString()) - -1.0) == 0.0)
					{
						dataRow["tp_Current_Leakage2"] = dataRow["tp_Current_Leakage"];
					}
					if (dataRow["Cable_Size1_2"].ToString() == "_")
					{
						dataRow["Cable_Size1_2"] = dataRow["Cable_Size1"];
					}
					if (dataRow["Cable_Size2_2"].ToString() == "_")
					{
						dataRow["Cable_Size2_2"] = dataRow["Cable_Size2"];
					}
					if (pw_update || flag)
					{
						// Values from the series change override the defaults. An empty string
						// leaves the field unchanged.
						string[] array = DA.Get_M_SeriesChange(text, text2, out string[] Ps_ChngVltage);
						// For J and SN the change values are cable sizes. For other series they
						// are voltages.
						if (text == enm_Series.J.ToString() || text == enm_Series.SN.ToString())
						{
							if (Ps_ChngVltage[0] != "")
							{
								dataRow["Cable_Size1"] = Ps_ChngVltage[0];
							}
							if (Ps_ChngVltage[1] != "")
							{
								dataRow["Cable_Size1_2"] = Ps_ChngVltage[1];
							}
						}
						else
						{
							if (array[0] != "")
							{
								dataRow["tp_Voltage"] = array[0];
							}
							if (array[1] != "")
							{
								dataRow["tp_Voltage2"] = array[1];
							}
						}
					}
				}
				// Existing rows were edited in place. Only rows built here still need adding.
				if (flag)
				{
					pwt_usrTtlPwr.Rows.Add(dataRow);
				}
			}
		}

		/// <summary>
		/// Same as above for a single voltage set. Pi_voltage 2 writes only the second-voltage
		/// columns and any other value only the first. A new row's columns for the other set stay
		/// DBNull.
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
				bool flag = false;
				string text = row["Series"].ToString();
				string text2 = row["Outdr_Type"].ToString();
				DataRow dataRow = pwt_usrTtlPwr.Rows.Find(new string[2]
				{
					text,
					text2
				});
				if (dataRow == null)
				{
					flag = true;
					dataRow = pwt_usrTtlPwr.NewRow();
					dataRow["Series"] = text;
					dataRow["Outdr_Type"] = text2;
				}
				if (pw_update || flag)
				{
					string text3 = row["Breaker"].ToString();
					text3 = text3.Replace("A", "");
					double num = ClsSTC_GLB.STC_GLB.Cnvrt_Double(text3);
					if (Pi_voltage == 2)
					{
						dataRow["tp_Breaker2"] = Utils.RoundNumber(num, 0);
						dataRow["tp_MaxMCA2"] = row["MaxMCA"];
						dataRow["tp_Voltage2"] = row["PS2"];
						dataRow["tp_Current_Leakage2"] = get_Dafault_LeakageBreaker();
						if (text == enm_Series.FM.ToString())
						{
							dataRow["Cable_Size1_2"] = get_Dafault_BranchBox_CableSize(0);
							dataRow["Cable_Size2_2"] = get_Dafault_BranchBox_CableSize(1);
						}
						else if (text == enm_Series.J.ToString())
						{
							dataRow["Cable_Size1_2"] = row["PS1"];
							dataRow["Cable_Size2_2"] = "";
						}
						else if (text == enm_Series.SN.ToString())
						{
							dataRow["Cable_Size1_2"] = row["PS1"];
							dataRow["Cable_Size2_2"] = "";
						}
						else
						{
							dataRow["Cable_Size1_2"] = "";
							dataRow["Cable_Size2_2"] = "";
						}
					}
					else
					{
						dataRow["tp_Breaker"] = Utils.RoundNumber(num, 0);
						dataRow["tp_MaxMCA"] = row["MaxMCA"];
						dataRow["tp_Voltage"] = row["PS2"];
						dataRow["tp_Current_Leakage"] = get_Dafault_LeakageBreaker();
						if (text == enm_Series.FM.ToString())
						{
							dataRow["Cable_Size1"] = get_Dafault_BranchBox_CableSize(0);
							dataRow["Cable_Size2"] = get_Dafault_BranchBox_CableSize(1);
						}
						else if (text == enm_Series.J.ToString())
						{
							dataRow["Cable_Size1"] = row["PS1"];
							dataRow["Cable_Size2"] = "";
						}
						else if (text == enm_Series.SN.ToString())
						{
							dataRow["Cable_Size1"] = row["PS1"];
							dataRow["Cable_Size2"] = "";
						}
						else
						{
							dataRow["Cable_Size1"] = "";
							dataRow["Cable_Size2"] = "";
						}
					}
				}
				if (flag)
				{
					pwt_usrTtlPwr.Rows.Add(dataRow);
				}
			}
		}

		/// <summary>
		/// Builds the power-line defaults for both database kinds, 0 and 1, keyed on five columns
		/// so each unit line is unique.
		/// </summary>
		public void UpdateUserDefaultPower(bool pw_update, ref DataTable pwt_usrPwr)
		{
			CommonModule commonModule = new CommonModule();
			int num = commonModule.Get_ConnectMDBKind();
			pwt_usrPwr.PrimaryKey = new DataColumn[5]
			{
				pwt_usrPwr.Columns["Material_Kind"],
				pwt_usrPwr.Columns["Series"],
				pwt_usrPwr.Columns["MDB_Kind"],
				pwt_usrPwr.Columns["Type_No"],
				pwt_usrPwr.Columns["Model_No"]
			};
			// The connection is switched for each kind because make_PowerLineItem_Unit reads from
			// the database currently connected.
			for (int i = 0; i <= 1; i = checked(i + 1))
			{
				commonModule.ChangeConnectMDB(i);
				make_PowerLineItem_Unit(0, 1, i, pw_update, ref pwt_usrPwr);
				make_PowerLineItem_Unit(0, 2, i, pw_update, ref pwt_usrPwr);
				make_PowerLineItem_Unit(0, 13, i, pw_update, ref pwt_usrPwr);
				make_PowerLineItem_Unit(0, 14, i, pw_update, ref pwt_usrPwr);
				// Material kind 1 is built only for database kind 1.
				if (i == 1)
				{
					make_PowerLineItem_Unit(1, 1, i, pw_update, ref pwt_usrPwr);
					make_PowerLineItem_Unit(1, 2, i, pw_update, ref pwt_usrPwr);
				}
				// Type 3 is built only for kind 0 and only when the DXKon system is available.
				if (i == 0 && commonModule.IsAvailable_DXKonSystem())
				{
					make_PowerLineItem_Unit(0, 3, i, pw_update, ref pwt_usrPwr);
				}
			}
			// Restores the connection kind that was in use before the call.
			commonModule.ChangeConnectMDB(num);
		}

		/// <summary>
		/// Same as above, but writes only the voltage set chosen by Pi_voltage.
		/// </summary>
		public void UpdateUserDefaultPower(bool pw_update, ref DataTable pwt_usrPwr, int Pi_voltage)
		{
			CommonModule commonModule = new CommonModule();
			int num = commonModule.Get_ConnectMDBKind();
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
			commonModule.ChangeConnectMDB(num);
		}
	}
}
