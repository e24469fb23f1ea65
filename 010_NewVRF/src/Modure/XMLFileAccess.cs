/*
 * Loads a saved project package into the running program. The package is copied locally and split
 * into XML files in a work folder. Each file is read into a DataTable, given any columns older
 * data lacks, and handed to the STC_GLB database object or to the static tables in Utils. The
 * package's preference row is merged with the local one, so machine-specific folders, names,
 * Destination, District and Mode survive the load, and several checks can stop the import early
 * with their own return code. A progress form advances after each stage, and the work XML files
 * are deleted before the method returns.
 */
namespace NewVRF.Modure
{
    using ClosedXML.Excel;
    using ClsSTC_GLB;
    using Ionic.Zip;
    using NewVRF.Forms;
    using NewVRF.Properties;
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    public partial class XMLFileAccess
    {
        /// <summary>
        /// Returns 0 on a full load, or otherwise the count of absent work files among entries 0
        /// through 10 of gs_fs. Other results are 99 when the local copy yields no path, the
        /// nonzero code from Separete_XMLFile, 0x60 for a Destination mismatch, and 100 for the
        /// Mode pairing refused below. It returns 0x61 when no file was absent and IsNewVersionData
        /// reports true. Example: if entries 6 and 9 are absent, the result is 2 and the version
        /// check is skipped.
        /// </summary>
        public int ReadXML_File(string ws_FileName)
        {
            CommonModule module = new CommonModule();
            UnitConversion unitConversion = new UnitConversion();
            DataAccessIF_Class dataAccess = new DataAccessIF_Class();
            int result = 0;
            string wo_WorkPath = "";
            // The progress form is shown before any file work, and every return statement below
            // closes and disposes it first, so a new early exit must do the same.
            ProgressBar_Form form = new ProgressBar_Form();
            form.Title = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(0xc3);
            form.TopMost = true;
            form.Show();
            form.IncreasePGB();
            // The package path is replaced by the path of a local copy. An empty result stops the
            // import with 99 before any loaded table or database row is changed.
            ws_FileName = this.Copy_ReadMXL2LocalPath(ws_FileName);
            if (ws_FileName == "")
            {
                form.Close();
                form.Dispose();
                return 99;
            }
            // Splits the local copy into the work folder returned in wo_WorkPath, and every later
            // read combines that folder with an entry of gs_fs. Any nonzero return is passed
            // straight back to the caller after the form is closed.
            int wn_ZipNum = this.Separete_XMLFile(-1, ws_FileName, out wo_WorkPath, out string[] xmlFiles);
            if (wn_ZipNum != 0)
            {
                form.Close();
                form.Dispose();
                return wn_ZipNum;
            }
            form.IncreasePGB();
            // prefMode is the local Mode and dataMode is the package's Mode. Both stay 0 when the
            // package's preference file is absent or holds no tables, and that disables the later
            // flow-press recalculation and the display-item write. oldFlowPress keeps the
            // package's FlowPress for that recalculation.
            int prefMode = 0;
            int dataMode = 0;
            int oldFlowPress = 0;
            // Entry 0 holds the package's preference table, whose first row is first compared with
            // the local Utils._dtPrefernce and then merged into it.
            string xmlFilePath = Path.Combine(wo_WorkPath, gs_fs[0]);
            if (File.Exists(xmlFilePath))
            {
                DataSet prefSet = new DataSet();
                prefSet.ReadXml(xmlFilePath);
                if (prefSet.Tables.Count > 0)
                {
                    // Local values are captured before Utils._dtPrefernce is replaced by the
                    // package's row, so they can be written back over it. These first columns are
                    // read without a Columns.Contains check, so the local table must already have
                    // them and at least one row, or the indexer throws.
                    int brand = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
                    string csvFolder = Utils._dtPrefernce.Rows[0]["CSVFldr"].ToString();
                    string dxt1Folder = Utils._dtPrefernce.Rows[0]["DXT1Fldr"].ToString();
                    string dxt2Folder = Utils._dtPrefernce.Rows[0]["DXT2Fldr"].ToString();
                    int district = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["District"].ToString());
                    int destination = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString());
                    string wordFolder = Utils._dtPrefernce.Rows[0]["WordFldr"].ToString();
                    string dataFolder = Utils._dtPrefernce.Rows[0]["DataFldr"].ToString();
                    string indoorName = Utils._dtPrefernce.Rows[0]["IndoorName"].ToString();
                    string outdoorName = Utils._dtPrefernce.Rows[0]["OutdoorName"].ToString();
                    string oauName = "";
                    string dxName = "";
                    string ahuName = "";
                    string futureUnitName = "";
                    int futureUnitUse = 0;
                    int futureUnitReport = 0;
                    // Columns that an older local preference table may lack are read only when
                    // present. Otherwise the defaults set just above are kept and later written
                    // into the merged table.
                    if (Utils._dtPrefernce.Columns.Contains("OAU_Name"))
                    {
                        oauName = Utils._dtPrefernce.Rows[0]["OAU_Name"].ToString();
                    }
                    if (Utils._dtPrefernce.Columns.Contains("DX_Name"))
                    {
                        dxName = Utils._dtPrefernce.Rows[0]["DX_Name"].ToString();
                    }
                    if (Utils._dtPrefernce.Columns.Contains("AHU_Name"))
                    {
                        ahuName = Utils._dtPrefernce.Rows[0]["AHU_Name"].ToString();
                    }
                    if (Utils._dtPrefernce.Columns.Contains("FutureUnit_Name"))
                    {
                        futureUnitName = Utils._dtPrefernce.Rows[0]["FutureUnit_Name"].ToString();
                    }
                    if (Utils._dtPrefernce.Columns.Contains("FutureUnit_Use"))
                    {
                        futureUnitUse = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["FutureUnit_Use"].ToString());
                    }
                    if (Utils._dtPrefernce.Columns.Contains("FutureUnit_Report"))
                    {
                        futureUnitReport = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["FutureUnit_Report"].ToString());
                    }
                    int autoBackup = 0;
                    if (Utils._dtPrefernce.Columns.Contains("AutoBackup"))
                    {
                        autoBackup = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["AutoBackup"].ToString());
                    }
                    int mdbVerDate = 0;
                    if (Utils._dtPrefernce.Columns.Contains("MDB_VerDate"))
                    {
                        mdbVerDate = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["MDB_VerDate"].ToString());
                    }
                    // Parcial_C falls back to 80 when the local table lacks it. That same value
                    // seeds both Parcial_C and Parcial_H when the merged table lacks those
                    // columns.
                    int parcialC = 80;
                    if (Utils._dtPrefernce.Columns.Contains("Parcial_C"))
                    {
                        parcialC = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Parcial_C"].ToString());
                    }
                    if (Utils._dtPrefernce.Columns.Contains("Parcial_H"))
                    {
                        ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Parcial_H"].ToString());
                    }
                    int flowPress = 0;
                    if (Utils._dtPrefernce.Columns.Contains("FlowPress"))
                    {
                        flowPress = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["FlowPress"].ToString());
                    }
                    double permissionRate = 0.0;
                    if (Utils._dtPrefernce.Columns.Contains("PermissionRate"))
                    {
                        permissionRate = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtPrefernce.Rows[0]["PermissionRate"].ToString());
                    }
                    string cnsntPerson = "";
                    if (Utils._dtPrefernce.Columns.Contains("Cnsnt_Person"))
                    {
                        cnsntPerson = Utils._dtPrefernce.Rows[0]["Cnsnt_Person"].ToString();
                    }
                    string rootDir = "";
                    if (Utils._dtPrefernce.Columns.Contains("RootDir"))
                    {
                        rootDir = Utils._dtPrefernce.Rows[0]["RootDir"].ToString();
                    }
                    // reducerKit stays 0 and is used only to seed the ReducerKit column when the
                    // package lacks it.
                    int reducerKit = 0;
                    // A package saved for another Destination is refused. The work XMLs are
                    // deleted and 0x60 is returned before any local table changes. Example: with
                    // package Destination 2 and local 1, the branch below returns 0x60.
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, prefSet.Tables[0].Rows[0]["Destination"].ToString()) != destination)
                    {
                        result = 0x60;
                    }
                    if (result == 0x60)
                    {
                        string[] xmlNameArray = this.ConbineXMLFileName();
                        this.Delete_EachXML(wo_WorkPath, xmlNameArray);
                        form.Close();
                        form.Dispose();
                        return result;
                    }
                    // A package without a Mode column is treated as Mode 0 by adding the column
                    // with that value.
                    if (!prefSet.Tables[0].Columns.Contains("Mode"))
                    {
                        prefSet.Tables[0].Columns.Add("Mode", typeof(int));
                        prefSet.Tables[0].Rows[0]["Mode"] = 0;
                    }
                    dataMode = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, prefSet.Tables[0].Rows[0]["Mode"].ToString());
                    prefMode = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString());
                    // Local Mode 1 with package Mode 0 is refused with 100 after the work files
                    // are deleted, and every other pairing continues. Local 0 with package 1 goes
                    // on, but it triggers the FlowPress override and the recalculation further
                    // down.
                    if ((prefMode == 1) && (dataMode == 0))
                    {
                        result = 100;
                        string[] modeNameArray = this.ConbineXMLFileName();
                        this.Delete_EachXML(wo_WorkPath, modeNameArray);
                        form.Close();
                        form.Dispose();
                        return result;
                    }
                    // An absent Dst_Zone is read as zone 0. A zone that differs from the local one
                    // only shows an informational message, and the import goes on with the
                    // package's zone.
                    if (!prefSet.Tables[0].Columns.Contains("Dst_Zone"))
                    {
                        prefSet.Tables[0].Columns.Add("Dst_Zone", typeof(int));
                        prefSet.Tables[0].Rows[0]["Dst_Zone"] = 0;
                    }
                    int dataZone = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, prefSet.Tables[0].Rows[0]["Dst_Zone"].ToString());
                    int prefZone = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Dst_Zone"].ToString());
                    if (dataZone != prefZone)
                    {
                        Utils.ShowInfoMessage(0x5ac);
                    }
                    int dataBrand = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, prefSet.Tables[0].Rows[0]["Brand"].ToString());
                    // A different brand is accepted. After the message, the header logo is
                    // replaced for the package's brand, and that brand stays in effect because the
                    // package's row becomes the preference.
                    if (dataBrand != brand)
                    {
                        System.Windows.Forms.MessageBox.Show(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(0x4ff), NewVRF.Properties.Resources.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        module.CopyBrandLogo2HeaderLogo(dataBrand);
                    }
                    // When Avrlbl_BrandZone rejects the district, zone and brand combination, the
                    // zone is set to 0 in the package table, so the reset carries through the copy
                    // that follows.
                    if (!dataAccess.Avrlbl_BrandZone(district, dataZone, dataBrand))
                    {
                        System.Windows.Forms.MessageBox.Show(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(0x505), NewVRF.Properties.Resources.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        prefSet.Tables[0].Rows[0]["Dst_Zone"] = 0;
                    }
                    // From here on the package row is the preference. The lines after it restore
                    // the local folders, Destination, District and Mode over it, so those settings
                    // never come from the package.
                    Utils._dtPrefernce = prefSet.Tables[0].Copy();
                    Utils._dtPrefernce.Rows[0]["CSVFldr"] = csvFolder;
                    Utils._dtPrefernce.Rows[0]["DXT1Fldr"] = dxt1Folder;
                    Utils._dtPrefernce.Rows[0]["DXT2Fldr"] = dxt2Folder;
                    if (!Utils._dtPrefernce.Columns.Contains("District"))
                    {
                        Utils._dtPrefernce.Columns.Add("District", typeof(int));
                        Utils._dtPrefernce.Rows[0]["District"] = district;
                    }
                    Utils._dtPrefernce.Rows[0]["Destination"] = destination;
                    Utils._dtPrefernce.Rows[0]["District"] = district;
                    Utils._dtPrefernce.Rows[0]["Mode"] = prefMode;
                    // Utils._dtPrefernce now holds the package's row, so oldFlowPress is the
                    // package's FlowPress, and the package must carry that column. Only for local
                    // Mode 0 with package Mode 1 is FlowPress replaced by the local value, along
                    // with FlowPress_Nrml when present. That change is recalculated after all
                    // tables are loaded.
                    oldFlowPress = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["FlowPress"].ToString());
                    if ((prefMode == 0) && (dataMode == 1))
                    {
                        Utils._dtPrefernce.Rows[0]["FlowPress"] = flowPress;
                        if (Utils._dtPrefernce.Columns.Contains("FlowPress_Nrml"))
                        {
                            Utils._dtPrefernce.Rows[0]["FlowPress_Nrml"] = flowPress;
                        }
                    }
                    // Each block below adds a column the package's preference may lack, with a
                    // default value, so the table written by WriteConfig has the full set. The
                    // OAU_Name check adds four columns at once, and AHU_Name adds two.
                    if (!Utils._dtPrefernce.Columns.Contains("Press"))
                    {
                        Utils._dtPrefernce.Columns.Add("Press", typeof(int));
                        Utils._dtPrefernce.Rows[0]["Press"] = 0;
                    }
                    if (!Utils._dtPrefernce.Columns.Contains("DataFldr"))
                    {
                        Utils._dtPrefernce.Columns.Add("DataFldr", typeof(string));
                        Utils._dtPrefernce.Rows[0]["DataFldr"] = "";
                    }
                    if (!Utils._dtPrefernce.Columns.Contains("OAU_Name"))
                    {
                        Utils._dtPrefernce.Columns.Add("OAU_Name", typeof(string));
                        Utils._dtPrefernce.Columns.Add("DX_Name", typeof(string));
                        Utils._dtPrefernce.Columns.Add("OAU_Use", typeof(int));
                        Utils._dtPrefernce.Columns.Add("DX_Use", typeof(int));
                        Utils._dtPrefernce.Rows[0]["OAU_Name"] = "";
                        Utils._dtPrefernce.Rows[0]["DX_Name"] = "";
                        Utils._dtPrefernce.Rows[0]["OAU_Use"] = 0;
                        Utils._dtPrefernce.Rows[0]["DX_Use"] = 0;
                    }
                    if (!Utils._dtPrefernce.Columns.Contains("AHU_Name"))
                    {
                        Utils._dtPrefernce.Columns.Add("AHU_Name", typeof(string));
                        Utils._dtPrefernce.Rows[0]["AHU_Name"] = "";
                        Utils._dtPrefernce.Columns.Add("AHU_Use", typeof(int));
                        Utils._dtPrefernce.Rows[0]["AHU_Use"] = 0;
                    }
                    if (!Utils._dtPrefernce.Columns.Contains("FutureUnit_Use"))
                    {
                        Utils._dtPrefernce.Columns.Add("FutureUnit_Use", typeof(int));
                        Utils._dtPrefernce.Rows[0]["FutureUnit_Use"] = 0;
                    }
                    if (!Utils._dtPrefernce.Columns.Contains("FutureUnit_Name"))
                    {
                        Utils._dtPrefernce.Columns.Add("FutureUnit_Name", typeof(string));
                        Utils._dtPrefernce.Rows[0]["FutureUnit_Name"] = "Future";
                    }
                    if (!Utils._dtPrefernce.Columns.Contains("FutureUnit_Report"))
                    {
                        Utils._dtPrefernce.Columns.Add("FutureUnit_Report", typeof(int));
                        Utils._dtPrefernce.Rows[0]["FutureUnit_Report"] = 0;
                    }
                    if (!Utils._dtPrefernce.Columns.Contains("AutoBackup"))
                    {
                        Utils._dtPrefernce.Columns.Add("AutoBackup", typeof(int));
                        Utils._dtPrefernce.Rows[0]["AutoBackup"] = 0;
                    }
                    if (!Utils._dtPrefernce.Columns.Contains("MDB_VerDate"))
                    {
                        Utils._dtPrefernce.Columns.Add("MDB_VerDate", typeof(int));
                        Utils._dtPrefernce.Rows[0]["MDB_VerDate"] = 0;
                    }
                    if (!Utils._dtPrefernce.Columns.Contains("Parcial_C"))
                    {
                        Utils._dtPrefernce.Columns.Add("Parcial_C", typeof(int));
                        Utils._dtPrefernce.Rows[0]["Parcial_C"] = parcialC;
                    }
                    if (!Utils._dtPrefernce.Columns.Contains("Parcial_H"))
                    {
                        Utils._dtPrefernce.Columns.Add("Parcial_H", typeof(int));
                        Utils._dtPrefernce.Rows[0]["Parcial_H"] = parcialC;
                    }
                    if (!Utils._dtPrefernce.Columns.Contains("FlowPress_Nrml"))
                    {
                        Utils._dtPrefernce.Columns.Add("FlowPress_Nrml", typeof(int));
                        Utils._dtPrefernce.Rows[0]["FlowPress_Nrml"] = flowPress;
                    }
                    if (!Utils._dtPrefernce.Columns.Contains("FlowPress_Smpl"))
                    {
                        Utils._dtPrefernce.Columns.Add("FlowPress_Smpl", typeof(int));
                        Utils._dtPrefernce.Rows[0]["FlowPress_Smpl"] = flowPress;
                    }
                    if (!Utils._dtPrefernce.Columns.Contains("PermissionRate"))
                    {
                        Utils._dtPrefernce.Columns.Add("PermissionRate", typeof(double));
                        Utils._dtPrefernce.Rows[0]["PermissionRate"] = permissionRate;
                    }
                    if (!Utils._dtPrefernce.Columns.Contains("Cnsnt_Person"))
                    {
                        Utils._dtPrefernce.Columns.Add("Cnsnt_Person", typeof(string));
                        Utils._dtPrefernce.Rows[0]["Cnsnt_Person"] = cnsntPerson;
                    }
                    if (!Utils._dtPrefernce.Columns.Contains("RootDir"))
                    {
                        Utils._dtPrefernce.Columns.Add("RootDir", typeof(string));
                        Utils._dtPrefernce.Rows[0]["RootDir"] = rootDir;
                    }
                    // Cnsnt_Person and RootDir always end with the local values, whether their
                    // column was just added or came from the package.
                    Utils._dtPrefernce.Rows[0]["Cnsnt_Person"] = cnsntPerson;
                    Utils._dtPrefernce.Rows[0]["RootDir"] = rootDir;
                    if (!Utils._dtPrefernce.Columns.Contains("ReducerKit"))
                    {
                        Utils._dtPrefernce.Columns.Add("ReducerKit", typeof(int));
                        Utils._dtPrefernce.Rows[0]["ReducerKit"] = reducerKit;
                    }
                    // Names and the data folder are taken from the local preference as well.
                    // OAU_Name, DX_Name and AHU_Name are empty when the local table lacked them,
                    // even if the package had values.
                    Utils._dtPrefernce.Rows[0]["WordFldr"] = wordFolder;
                    Utils._dtPrefernce.Rows[0]["DataFldr"] = dataFolder;
                    Utils._dtPrefernce.Rows[0]["IndoorName"] = indoorName;
                    Utils._dtPrefernce.Rows[0]["OutdoorName"] = outdoorName;
                    Utils._dtPrefernce.Rows[0]["OAU_Name"] = oauName;
                    Utils._dtPrefernce.Rows[0]["DX_Name"] = dxName;
                    Utils._dtPrefernce.Rows[0]["AHU_Name"] = ahuName;
                    Utils._dtPrefernce.Rows[0]["FutureUnit_Name"] = futureUnitName;
                    // The local setting can only raise FutureUnit_Use and FutureUnit_Report to 1,
                    // never lower them. Example: local 0 with package 1 keeps 1, and local 1 with
                    // package 0 becomes 1.
                    if (futureUnitUse == 1)
                    {
                        Utils._dtPrefernce.Rows[0]["FutureUnit_Use"] = 1;
                    }
                    if (futureUnitReport == 1)
                    {
                        Utils._dtPrefernce.Rows[0]["FutureUnit_Report"] = 1;
                    }
                    // AutoBackup and MDB_VerDate always take the local value, which is 0 when the
                    // local table lacked the column.
                    Utils._dtPrefernce.Rows[0]["AutoBackup"] = autoBackup;
                    Utils._dtPrefernce.Rows[0]["MDB_VerDate"] = mdbVerDate;
                    module.ForcedChange_OAUDx_Status();
                    // If the ASHRAE-use column is absent, it is added as 0. If it is present and
                    // not "0", it is forced to 0 when Utils finds the maximum releasable charge
                    // setting unavailable or the use not enabled for the unit. This way a package
                    // cannot turn the setting on where the local checks do not allow it.
                    string prefernceColumnName = Utils.GetPrefernceColumnName(enm_Preference.enm_AshraeUse);
                    if (!Utils._dtPrefernce.Columns.Contains(prefernceColumnName))
                    {
                        Utils._dtPrefernce.Columns.Add(prefernceColumnName, typeof(int));
                        Utils._dtPrefernce.Rows[0][prefernceColumnName] = 0;
                    }
                    else if (!Utils.GetPrefernceString(Utils._dtPrefernce, enm_Preference.enm_AshraeUse, "").Equals(0.ToString()) && (!Utils.IsMaximumReleasableChargeSettingAvailable(Utils._dtPrefernce) || !Utils.IsAshraeUseEnabledForUnit(Utils._dtPrefernce)))
                    {
                        Utils._dtPrefernce.Rows[0][prefernceColumnName] = 0;
                    }
                    this.DA.Change_WETRH_DRYRH(false);
                    // Persists the merged preference. The two else branches instead reload the
                    // stored configuration, so the preference comes from local storage when the
                    // package's preference is empty or absent, and the absent case also adds 1 to
                    // result.
                    Utils.WriteConfig();
                }
                else
                {
                    Utils.ReadConfig();
                }
            }
            else
            {
                result++;
                Utils.ReadConfig();
            }
            // District is cleared to DBNull when ExistPrefernceMdb(0) is false. This happens
            // before set_Prefernce_District runs on the merged or reloaded row.
            if (!module.ExistPrefernceMdb(0))
            {
                Utils._dtPrefernce.Rows[0]["District"] = DBNull.Value;
            }
            module.set_Prefernce_District();
            // Destination selects the database that mgo_Ini switches to, so this must stay ahead
            // of all inserts below. Convert.ToInt32 throws FormatException when Destination is not
            // an integer string.
            int destinationNo = Convert.ToInt32(Utils._dtPrefernce.Rows[0]["Destination"].ToString());
            ClsSTC_GLB.STC_GLB.mgo_Ini.ChangeMDB(destinationNo);
            string mgs_Access = ClsSTC_GLB.STC_GLB.mgo_Ini.mgs_Access;
            form.IncreasePGB();
            // The unit conversion language change runs once the preference and database switch are
            // settled and before any unit data is loaded.
            unitConversion.ChangeLangage();
            // Entry 8 is the project table. Columns added for older packages stay DBNull, except
            // the power-line display group. If any of dsp_Cable, dsp_MCA, dsp_Breaker, dsp_Voltage
            // or WiringPline was absent, Update_D_Project_PwLine fills row 0 by reference.
            xmlFilePath = Path.Combine(wo_WorkPath, gs_fs[8]);
            if (File.Exists(xmlFilePath))
            {
                DataSet projectSet = new DataSet();
                projectSet.ReadXml(xmlFilePath);
                if (projectSet.Tables.Count > 0)
                {
                    Utils._dtProject = projectSet.Tables[0].Copy();
                    if (!Utils._dtProject.Columns.Contains("Company"))
                    {
                        Utils._dtProject.Columns.Add("Company", typeof(string));
                    }
                    if (!Utils._dtProject.Columns.Contains("your_mail"))
                    {
                        Utils._dtProject.Columns.Add("your_mail", typeof(string));
                    }
                    if (!Utils._dtProject.Columns.Contains("voltage"))
                    {
                        Utils._dtProject.Columns.Add("voltage", typeof(int));
                    }
                    bool powerLineUpdate = false;
                    if (!Utils._dtProject.Columns.Contains("dsp_Cable"))
                    {
                        Utils._dtProject.Columns.Add("dsp_Cable", typeof(int));
                        powerLineUpdate = true;
                    }
                    if (!Utils._dtProject.Columns.Contains("dsp_MCA"))
                    {
                        Utils._dtProject.Columns.Add("dsp_MCA", typeof(int));
                        powerLineUpdate = true;
                    }
                    if (!Utils._dtProject.Columns.Contains("dsp_Breaker"))
                    {
                        Utils._dtProject.Columns.Add("dsp_Breaker", typeof(int));
                        powerLineUpdate = true;
                    }
                    if (!Utils._dtProject.Columns.Contains("dsp_Voltage"))
                    {
                        Utils._dtProject.Columns.Add("dsp_Voltage", typeof(int));
                        powerLineUpdate = true;
                    }
                    if (!Utils._dtProject.Columns.Contains("WiringPline"))
                    {
                        Utils._dtProject.Columns.Add("WiringPline", typeof(int));
                        powerLineUpdate = true;
                    }
                    if (!Utils._dtProject.Columns.Contains("EditTime"))
                    {
                        Utils._dtProject.Columns.Add("EditTime", typeof(double));
                    }
                    if (!Utils._dtProject.Columns.Contains("Status"))
                    {
                        Utils._dtProject.Columns.Add("Status", typeof(int));
                    }
                    if (!Utils._dtProject.Columns.Contains("Priority"))
                    {
                        Utils._dtProject.Columns.Add("Priority", typeof(int));
                    }
                    if (!Utils._dtProject.Columns.Contains("DeliveryDate"))
                    {
                        Utils._dtProject.Columns.Add("DeliveryDate", typeof(string));
                    }
                    if (!Utils._dtProject.Columns.Contains("ReducerKit"))
                    {
                        Utils._dtProject.Columns.Add("ReducerKit", typeof(int));
                    }
                    if (!Utils._dtProject.Columns.Contains("QuotationPrice"))
                    {
                        Utils._dtProject.Columns.Add("QuotationPrice", typeof(double));
                    }
                    if (!Utils._dtProject.Columns.Contains("Revision"))
                    {
                        Utils._dtProject.Columns.Add("Revision", typeof(int));
                    }
                    if (!Utils._dtProject.Columns.Contains("Altitude"))
                    {
                        Utils._dtProject.Columns.Add("Altitude", typeof(double));
                    }
                    if (powerLineUpdate)
                    {
                        DataRow wro_Data = Utils._dtProject.Rows[0];
                        module.Update_D_Project_PwLine(ref wro_Data);
                    }
                }
                else
                {
                    // With no tables, _dtProject becomes null. When the file is absent, result
                    // grows by 1 and _dtProject keeps whatever it held before this call, so
                    // Ins_Project receives that table.
                    Utils._dtProject = null;
                }
            }
            else
            {
                result++;
            }
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_Project(Utils._dtProject);
            // The package's voltage is applied to the related tables on the current connection.
            // Only if that succeeds is it applied again after switching to connection 1, and a
            // negative return shows a message. The connection is set back to 0 in both cases
            // before the user default voltage changes. Rows[0] requires the project table to have
            // a row.
            if (Utils._dtProject != null)
            {
                int voltage = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["voltage"].ToString());
                if (ClsSTC_GLB.STC_GLB.mgo_Dba.Update_voltage_RelatedTable(voltage) < 0)
                {
                    System.Windows.Forms.MessageBox.Show("Error!! Working voltage ");
                }
                else
                {
                    module.ChangeConnectMDB(1);
                    if (ClsSTC_GLB.STC_GLB.mgo_Dba.Update_voltage_RelatedTable(voltage) < 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Error!! Working voltage ");
                    }
                }
                module.ChangeConnectMDB(0);
                module.Change_UserDefault_Voltage(voltage);
            }
            form.IncreasePGB();
            // Entries 1 to 5 fill outdoorTables 0 to 4 in order. Each absent file adds 1 to result
            // and leaves its element null, and the form advances once per entry either way. Only
            // table 0, later passed to Ins_Outdoor, is given absent columns.
            DataTable[] outdoorTables = new DataTable[5];
            for (int i = 0; i < 5; i++)
            {
                xmlFilePath = Path.Combine(wo_WorkPath, gs_fs[i + 1]);
                if (File.Exists(xmlFilePath))
                {
                    DataSet outdoorSet = new DataSet();
                    outdoorSet.ReadXml(xmlFilePath);
                    if (outdoorSet.Tables.Count > 0)
                    {
                        outdoorTables[i] = outdoorSet.Tables[0].Copy();
                        if (i == 0)
                        {
                            if (!outdoorTables[i].Columns.Contains("OAU_CntPct"))
                            {
                                outdoorTables[i].Columns.Add("OAU_CntPct", typeof(string));
                            }
                            if (!outdoorTables[i].Columns.Contains("SlmPPFlg"))
                            {
                                outdoorTables[i].Columns.Add("SlmPPFlg", typeof(int));
                            }
                            if (!outdoorTables[i].Columns.Contains("SlmActPLength"))
                            {
                                outdoorTables[i].Columns.Add("SlmActPLength", typeof(double));
                            }
                            if (!outdoorTables[i].Columns.Contains("SlmAppFlg"))
                            {
                                outdoorTables[i].Columns.Add("SlmAppFlg", typeof(int));
                            }
                            if (!outdoorTables[i].Columns.Contains("SlmSuccess"))
                            {
                                outdoorTables[i].Columns.Add("SlmSuccess", typeof(int));
                            }
                            if (!outdoorTables[i].Columns.Contains("PercialFlg"))
                            {
                                outdoorTables[i].Columns.Add("PercialFlg", typeof(int));
                            }
                            if (!outdoorTables[i].Columns.Contains("Parcial_C"))
                            {
                                outdoorTables[i].Columns.Add("Parcial_C", typeof(int));
                            }
                            if (!outdoorTables[i].Columns.Contains("Parcial_H"))
                            {
                                outdoorTables[i].Columns.Add("Parcial_H", typeof(int));
                            }
                            if (!outdoorTables[i].Columns.Contains("IndoorParcial_C"))
                            {
                                outdoorTables[i].Columns.Add("IndoorParcial_C", typeof(int));
                            }
                            if (!outdoorTables[i].Columns.Contains("IndoorParcial_H"))
                            {
                                outdoorTables[i].Columns.Add("IndoorParcial_H", typeof(int));
                            }
                            if (!outdoorTables[i].Columns.Contains("PermissionRate"))
                            {
                                outdoorTables[i].Columns.Add("PermissionRate", typeof(double));
                            }
                            if (!outdoorTables[i].Columns.Contains("PermissionKind"))
                            {
                                outdoorTables[i].Columns.Add("PermissionKind", typeof(int));
                            }
                            if (!outdoorTables[i].Columns.Contains("PC_Coeff"))
                            {
                                outdoorTables[i].Columns.Add("PC_Coeff", typeof(double));
                            }
                            if (!outdoorTables[i].Columns.Contains("PH_Coeff"))
                            {
                                outdoorTables[i].Columns.Add("PH_Coeff", typeof(double));
                            }
                            if (!outdoorTables[i].Columns.Contains("stopNos"))
                            {
                                outdoorTables[i].Columns.Add("stopNos", typeof(int));
                            }
                            if (!outdoorTables[i].Columns.Contains("DispOrder"))
                            {
                                outdoorTables[i].Columns.Add("DispOrder", typeof(int));
                            }
                            if (!outdoorTables[i].Columns.Contains("Shut_Off_Valve_Kind"))
                            {
                                outdoorTables[i].Columns.Add("Shut_Off_Valve_Kind", typeof(int));
                            }
                        }
                    }
                    else
                    {
                        outdoorTables[i] = null;
                    }
                }
                else
                {
                    result++;
                    outdoorTables[i] = null;
                }
                form.IncreasePGB();
            }
            // _dstOutdoor gets its own copy keyed on Outdr_Index plus Series, and setting that key
            // throws if the package has a duplicate pair. The copy is taken before realActPLength
            // is added, so only the table sent to Ins_Outdoor has that column. When table 0 is
            // null, _dstOutdoor keeps its earlier content.
            if (outdoorTables[0] != null)
            {
                Utils._dstOutdoor = new DataSet("Outdoor");
                Utils._dstOutdoor.Tables.Add(outdoorTables[0].Copy());
                Utils._dstOutdoor.Tables[0].PrimaryKey = new DataColumn[] { Utils._dstOutdoor.Tables[0].Columns["Outdr_Index"], Utils._dstOutdoor.Tables[0].Columns["Series"] };
                if (!outdoorTables[0].Columns.Contains("realActPLength"))
                {
                    outdoorTables[0].Columns.Add("realActPLength", typeof(double));
                }
            }
            // Each outdoor table, possibly null, goes to its own insert in the order of entries 1
            // to 5. The wiring table first passes through Prohibit_WiringGr.
            this.set_Outdoor_NewColumnData(outdoorTables[0]);
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_Outdoor("", outdoorTables[0]);
            form.IncreasePGB();
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_ConnectInfo("", outdoorTables[1]);
            form.IncreasePGB();
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_OutdoorPipeLength("", outdoorTables[2]);
            form.IncreasePGB();
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_IndoorPipeLength("", outdoorTables[3]);
            form.IncreasePGB();
            this.Prohibit_WiringGr(outdoorTables[4]);
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_WiringInfo("", outdoorTables[4]);
            form.IncreasePGB();
            // Entries 6 and 7 fill indoorTables 0 and 1. As with the outdoor tables, each absent
            // file adds to result, and only table 0 is given absent columns.
            DataTable[] indoorTables = new DataTable[2];
            for (int j = 0; j < 2; j++)
            {
                xmlFilePath = Path.Combine(wo_WorkPath, gs_fs[j + 6]);
                if (File.Exists(xmlFilePath))
                {
                    DataSet indoorSet = new DataSet();
                    indoorSet.ReadXml(xmlFilePath);
                    if (indoorSet.Tables.Count > 0)
                    {
                        indoorTables[j] = indoorSet.Tables[0].Copy();
                        if (j == 0)
                        {
                            if (!indoorTables[j].Columns.Contains("Idx_Inside_C"))
                            {
                                indoorTables[j].Columns.Add("Idx_Inside_C", typeof(int));
                            }
                            if (!indoorTables[j].Columns.Contains("Idx_Inside_H"))
                            {
                                indoorTables[j].Columns.Add("Idx_Inside_H", typeof(int));
                            }
                            if (!indoorTables[j].Columns.Contains("Name_Index"))
                            {
                                indoorTables[j].Columns.Add("Name_Index", typeof(int));
                            }
                            if (!indoorTables[j].Columns.Contains("CUnt_Model"))
                            {
                                indoorTables[j].Columns.Add("CUnt_Model", typeof(string));
                            }
                            if (!indoorTables[j].Columns.Contains("CUnt_PictNo"))
                            {
                                indoorTables[j].Columns.Add("CUnt_PictNo", typeof(int));
                            }
                            if (!indoorTables[j].Columns.Contains("Discg_DBT_C"))
                            {
                                indoorTables[j].Columns.Add("Discg_DBT_C", typeof(double));
                            }
                            if (!indoorTables[j].Columns.Contains("Discg_WBT_C"))
                            {
                                indoorTables[j].Columns.Add("Discg_WBT_C", typeof(double));
                            }
                            if (!indoorTables[j].Columns.Contains("Discg_DBT_H"))
                            {
                                indoorTables[j].Columns.Add("Discg_DBT_H", typeof(double));
                            }
                            if (!indoorTables[j].Columns.Contains("DXK_HtExchng"))
                            {
                                indoorTables[j].Columns.Add("DXK_HtExchng", typeof(double));
                            }
                            if (!indoorTables[j].Columns.Contains("Level_ID"))
                            {
                                indoorTables[j].Columns.Add("Level_ID", typeof(int));
                            }
                            if (!indoorTables[j].Columns.Contains("CHFlag"))
                            {
                                indoorTables[j].Columns.Add("CHFlag", typeof(int));
                            }
                            if (!indoorTables[j].Columns.Contains("FutureFlag"))
                            {
                                indoorTables[j].Columns.Add("FutureFlag", typeof(int));
                            }
                            if (!indoorTables[j].Columns.Contains("PercialFlg"))
                            {
                                indoorTables[j].Columns.Add("PercialFlg", typeof(int));
                            }
                            if (!indoorTables[j].Columns.Contains("Aperture_Ratio"))
                            {
                                indoorTables[j].Columns.Add("Aperture_Ratio", typeof(double));
                            }
                        }
                    }
                    else
                    {
                        indoorTables[j] = null;
                    }
                }
                else
                {
                    result++;
                    indoorTables[j] = null;
                }
                form.IncreasePGB();
            }
            // The main indoor table is first adjusted by Change_JSiries_IndoorModel. The
            // connection is then reset to 0, and Set_DischargeTemp takes the array element by
            // reference, so it can replace it before Ins_Indoor stores it. indoorTables[0] is used
            // again by Set_DIndoor_CHFlag after the RB data is stored.
            this.Change_JSiries_IndoorModel(indoorTables[0]);
            module.ChangeConnectMDB(0);
            unitConversion.Set_DischargeTemp(ref indoorTables[0]);
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_Indoor("", indoorTables[0]);
            form.IncreasePGB();
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_IndoorOption("", indoorTables[1]);
            form.IncreasePGB();
            // Entry 9 is the controller table. PrtctFlag is added empty for packages that lack it,
            // so the table matches what Ins_Controllers receives from newer data.
            xmlFilePath = Path.Combine(wo_WorkPath, gs_fs[9]);
            DataTable wro_Table = null;
            if (File.Exists(xmlFilePath))
            {
                DataSet controllerSet = new DataSet();
                controllerSet.ReadXml(xmlFilePath);
                if (controllerSet.Tables.Count > 0)
                {
                    wro_Table = controllerSet.Tables[0].Copy();
                    if (!wro_Table.Columns.Contains("PrtctFlag"))
                    {
                        wro_Table.Columns.Add("PrtctFlag", typeof(int));
                    }
                }
                else
                {
                    wro_Table = null;
                }
            }
            else
            {
                result++;
                wro_Table = null;
            }
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_Controllers(wro_Table);
            form.IncreasePGB();
            // Entry 10 is the last entry whose absence adds to result. From entry 11 on, an absent
            // file only leaves wro_Table null. wro_Table is reused for every remaining entry and
            // is assigned or reset on each path, so no table carries over.
            xmlFilePath = Path.Combine(wo_WorkPath, gs_fs[10]);
            if (File.Exists(xmlFilePath))
            {
                DataSet updateInfoSet = new DataSet();
                updateInfoSet.ReadXml(xmlFilePath);
                if (updateInfoSet.Tables.Count > 0)
                {
                    wro_Table = updateInfoSet.Tables[0].Copy();
                }
                else
                {
                    wro_Table = null;
                }
            }
            else
            {
                result++;
                wro_Table = null;
            }
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_D_UpdateInfo(wro_Table);
            form.IncreasePGB();
            wro_Table = null;
            xmlFilePath = Path.Combine(wo_WorkPath, gs_fs[11]);
            if (File.Exists(xmlFilePath))
            {
                DataSet userOptionSet = new DataSet();
                userOptionSet.ReadXml(xmlFilePath);
                if (userOptionSet.Tables.Count > 0)
                {
                    wro_Table = userOptionSet.Tables[0].Copy();
                }
                else
                {
                    wro_Table = null;
                }
            }
            else
            {
                wro_Table = null;
            }
            // An absent or empty user-option file still calls Ins_D_UserOption, passing null with
            // true.
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_D_UserOption(wro_Table, true);
            form.IncreasePGB();
            wro_Table = null;
            xmlFilePath = Path.Combine(wo_WorkPath, gs_fs[12]);
            // If entry 12 is absent, a file under an alternate name in the work folder is moved to
            // entry 12's name first. The read below then handles both names the same way.
            if (!File.Exists(xmlFilePath))
            {
                string oldRbConnectPath = Path.Combine(wo_WorkPath, "RbCnct,XML");
                if (File.Exists(oldRbConnectPath))
                {
                    File.Move(oldRbConnectPath, xmlFilePath);
                    File.Delete(oldRbConnectPath);
                }
            }
            if (File.Exists(xmlFilePath))
            {
                DataSet rbConnectSet = new DataSet();
                rbConnectSet.ReadXml(xmlFilePath);
                if (rbConnectSet.Tables.Count > 0)
                {
                    wro_Table = rbConnectSet.Tables[0].Copy();
                }
                else
                {
                    wro_Table = null;
                }
            }
            else
            {
                wro_Table = null;
            }
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_ConnectRBInfo("", wro_Table);
            form.IncreasePGB();
            // Runs after Ins_ConnectRBInfo and combines the stored indoor table with the RB
            // connection table, which may be null.
            this.Set_DIndoor_CHFlag(indoorTables[0], wro_Table);
            wro_Table = null;
            xmlFilePath = Path.Combine(wo_WorkPath, gs_fs[13]);
            if (File.Exists(xmlFilePath))
            {
                DataSet headerFooterSet = new DataSet();
                headerFooterSet.ReadXml(xmlFilePath);
                if (headerFooterSet.Tables.Count > 0)
                {
                    wro_Table = headerFooterSet.Tables[0].Copy();
                    // F_Data is added empty when the package's header and footer table lacks it.
                    if (!wro_Table.Columns.Contains("F_Data"))
                    {
                        wro_Table.Columns.Add("F_Data", typeof(string));
                    }
                }
                else
                {
                    wro_Table = null;
                }
            }
            else
            {
                wro_Table = null;
            }
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_D_Est_Header_Footer(wro_Table);
            form.IncreasePGB();
            wro_Table = null;
            // Estimation rows are deleted with a null argument before entry 14 is read. The new
            // table, possibly null, then goes through set_Outdoor_NewColumnData, the same step
            // used for outdoor table 0, and is upserted.
            ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_D_Estination(wro_Table);
            xmlFilePath = Path.Combine(wo_WorkPath, gs_fs[14]);
            if (File.Exists(xmlFilePath))
            {
                DataSet estimationSet = new DataSet();
                estimationSet.ReadXml(xmlFilePath);
                if (estimationSet.Tables.Count > 0)
                {
                    wro_Table = estimationSet.Tables[0].Copy();
                    if (!wro_Table.Columns.Contains("DispOrder"))
                    {
                        wro_Table.Columns.Add("DispOrder", typeof(int));
                    }
                }
                else
                {
                    wro_Table = null;
                }
            }
            else
            {
                wro_Table = null;
            }
            this.set_Outdoor_NewColumnData(wro_Table);
            ClsSTC_GLB.STC_GLB.mgo_Dba.UpInsert_D_Estination(0, 0, wro_Table);
            form.IncreasePGB();
            // Basic info is deleted with argument 2 before entry 15 is upserted. Currency_No,
            // Remarks2 and Remarks3 get values only in row 0 and only when rows exist. Remarks3 is
            // added together with Remarks2, so its own presence is not checked.
            ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_D_BasicInfo(2);
            wro_Table = null;
            xmlFilePath = Path.Combine(wo_WorkPath, gs_fs[15]);
            if (File.Exists(xmlFilePath))
            {
                DataSet basicInfoSet = new DataSet();
                basicInfoSet.ReadXml(xmlFilePath);
                if (basicInfoSet.Tables.Count > 0)
                {
                    wro_Table = basicInfoSet.Tables[0].Copy();
                    if (!wro_Table.Columns.Contains("OutdrSepaName"))
                    {
                        wro_Table.Columns.Add("OutdrSepaName", typeof(int));
                    }
                    if (!wro_Table.Columns.Contains("Currency_No"))
                    {
                        wro_Table.Columns.Add("Currency_No", typeof(int));
                        if (wro_Table.Rows.Count > 0)
                        {
                            wro_Table.Rows[0]["Currency_No"] = 0;
                        }
                    }
                    if (!wro_Table.Columns.Contains("Remarks2"))
                    {
                        wro_Table.Columns.Add("Remarks2", typeof(string));
                        wro_Table.Columns.Add("Remarks3", typeof(string));
                        if (wro_Table.Rows.Count > 0)
                        {
                            wro_Table.Rows[0]["Remarks2"] = "";
                            wro_Table.Rows[0]["Remarks3"] = "";
                        }
                    }
                }
                else
                {
                    wro_Table = null;
                }
            }
            else
            {
                wro_Table = null;
            }
            ClsSTC_GLB.STC_GLB.mgo_Dba.UpInsert_D_BasicInfo(wro_Table);
            form.IncreasePGB();
            // After the upsert, the whole basic-info table is read back from the database and
            // written to the path from Utils.getBasicInfoPath. That file therefore mirrors the
            // database rather than the package.
            DataTable basicInfoTable = ClsSTC_GLB.STC_GLB.mgo_Dba.get_D_BasicInfo(-1);
            string basicInfoPath = Utils.getBasicInfoPath();
            basicInfoTable.WriteXml(basicInfoPath);
            // All outdoor options are deleted before entry 16 is read. Convert_BranchBoxOption can
            // replace the loaded table by reference before set_OutdoorOption stores it.
            ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_D_OutdrOption("", "", 0);
            wro_Table = null;
            xmlFilePath = Path.Combine(wo_WorkPath, gs_fs[0x10]);
            if (File.Exists(xmlFilePath))
            {
                DataSet outdoorOptionSet = new DataSet();
                outdoorOptionSet.ReadXml(xmlFilePath);
                if (outdoorOptionSet.Tables.Count > 0)
                {
                    wro_Table = outdoorOptionSet.Tables[0].Copy();
                    this.Convert_BranchBoxOption(ref wro_Table);
                }
                else
                {
                    wro_Table = null;
                }
            }
            else
            {
                wro_Table = null;
            }
            ClsSTC_GLB.STC_GLB.mgo_Dba.set_OutdoorOption(wro_Table);
            form.IncreasePGB();
            wro_Table = null;
            // Entries 17 and 18 fall back to copies of the user default power-line and total-power
            // tables instead of null when the file is absent or holds no tables. A loaded
            // power-line table first goes through Insert_Project_Power_Userdefault_Power by
            // reference.
            xmlFilePath = Path.Combine(wo_WorkPath, gs_fs[0x11]);
            if (File.Exists(xmlFilePath))
            {
                DataSet powerLineSet = new DataSet();
                powerLineSet.ReadXml(xmlFilePath);
                if (powerLineSet.Tables.Count > 0)
                {
                    wro_Table = powerLineSet.Tables[0].Copy();
                    this.Insert_Project_Power_Userdefault_Power(ref wro_Table);
                }
                else
                {
                    wro_Table = module.Copy_Userdefault_PowerLine();
                }
            }
            else
            {
                wro_Table = module.Copy_Userdefault_PowerLine();
            }
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PowerLineInfo(1, wro_Table);
            form.IncreasePGB();
            wro_Table = null;
            xmlFilePath = Path.Combine(wo_WorkPath, gs_fs[0x12]);
            if (File.Exists(xmlFilePath))
            {
                DataSet totalPowerSet = new DataSet();
                totalPowerSet.ReadXml(xmlFilePath);
                if (totalPowerSet.Tables.Count > 0)
                {
                    wro_Table = totalPowerSet.Tables[0].Copy();
                }
                else
                {
                    wro_Table = module.Copy_Userdefault_TtlPower();
                }
            }
            else
            {
                wro_Table = module.Copy_Userdefault_TtlPower();
            }
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_TotalPowerLineInfo(1, wro_Table);
            form.IncreasePGB();
            wro_Table = null;
            xmlFilePath = Path.Combine(wo_WorkPath, gs_fs[0x13]);
            if (File.Exists(xmlFilePath))
            {
                DataSet pipeDxSet = new DataSet();
                pipeDxSet.ReadXml(xmlFilePath);
                if (pipeDxSet.Tables.Count > 0)
                {
                    wro_Table = pipeDxSet.Tables[0].Copy();
                }
                else
                {
                    wro_Table = null;
                }
            }
            else
            {
                wro_Table = null;
            }
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_D_IndoorPipe_DX("", wro_Table);
            form.IncreasePGB();
            wro_Table = null;
            xmlFilePath = Path.Combine(wo_WorkPath, gs_fs[20]);
            if (File.Exists(xmlFilePath))
            {
                DataSet floorSet = new DataSet();
                floorSet.ReadXml(xmlFilePath);
                if (floorSet.Tables.Count > 0)
                {
                    wro_Table = floorSet.Tables[0].Copy();
                }
                else
                {
                    wro_Table = null;
                }
            }
            else
            {
                wro_Table = null;
            }
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_D_Floor(wro_Table);
            form.IncreasePGB();
            wro_Table = null;
            xmlFilePath = Path.Combine(wo_WorkPath, gs_fs[0x15]);
            if (File.Exists(xmlFilePath))
            {
                DataSet roomSet = new DataSet();
                roomSet.ReadXml(xmlFilePath);
                if (roomSet.Tables.Count > 0)
                {
                    wro_Table = roomSet.Tables[0].Copy();
                }
                else
                {
                    wro_Table = null;
                }
            }
            else
            {
                wro_Table = null;
            }
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_D_Room(wro_Table);
            form.IncreasePGB();
            wro_Table = null;
            xmlFilePath = Path.Combine(wo_WorkPath, gs_fs[0x16]);
            if (File.Exists(xmlFilePath))
            {
                DataSet roomIndoorSet = new DataSet();
                roomIndoorSet.ReadXml(xmlFilePath);
                if (roomIndoorSet.Tables.Count > 0)
                {
                    wro_Table = roomIndoorSet.Tables[0].Copy();
                }
                else
                {
                    wro_Table = null;
                }
            }
            else
            {
                wro_Table = null;
            }
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_D_RoomIndoor(wro_Table);
            form.IncreasePGB();
            wro_Table = null;
            // Entry 23 replaces Utils._dtDispItem only when the file holds a table, and with local
            // Mode 1 it is also written to the display-item path. Enable_displayItem is then
            // called with 7 and 3. An absent or empty file leaves the current display items as
            // they were.
            xmlFilePath = Path.Combine(wo_WorkPath, gs_fs[0x17]);
            if (File.Exists(xmlFilePath))
            {
                DataSet dispItemSet = new DataSet();
                dispItemSet.ReadXml(xmlFilePath);
                if (dispItemSet.Tables.Count > 0)
                {
                    SimpleSetting_Class ss_Setting = new SimpleSetting_Class();
                    wro_Table = dispItemSet.Tables[0].Copy();
                    if (prefMode == 1)
                    {
                        string dispItemPath = Utils.getDispItemPath();
                        wro_Table.WriteXml(dispItemPath);
                    }
                    Utils._dtDispItem = wro_Table.Copy();
                    ss_Setting.Enable_displayItem(7);
                    ss_Setting.Enable_displayItem(3);
                }
            }
            // Read_NetworkData reads straight from the work folder, so it must run before those
            // files are deleted at the end.
            this.Read_NetworkData(wo_WorkPath);
            form.IncreasePGB();
            wro_Table = null;
            xmlFilePath = Path.Combine(wo_WorkPath, gs_fs[0x1a]);
            if (File.Exists(xmlFilePath))
            {
                DataSet shutOffSet = new DataSet();
                shutOffSet.ReadXml(xmlFilePath);
                if (shutOffSet.Tables.Count > 0)
                {
                    wro_Table = shutOffSet.Tables[0].Copy();
                }
                else
                {
                    wro_Table = null;
                }
            }
            else
            {
                wro_Table = null;
            }
            // Entries 26 and 27 follow the same pattern as the earlier entries. Each table or null
            // is passed to its insert with the fixed flags shown.
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_D_ShutOff(wro_Table, 0);
            form.IncreasePGB();
            wro_Table = null;
            xmlFilePath = Path.Combine(wo_WorkPath, gs_fs[0x1b]);
            if (File.Exists(xmlFilePath))
            {
                DataSet totalSet = new DataSet();
                totalSet.ReadXml(xmlFilePath);
                if (0 < totalSet.Tables.Count)
                {
                    wro_Table = totalSet.Tables[0].Copy();
                }
                else
                {
                    wro_Table = null;
                }
            }
            else
            {
                wro_Table = null;
            }
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_D_OutdtIndrTotal(true, wro_Table);
            form.IncreasePGB();
            // Move_InstXML2Work runs before the work XMLs are deleted, and the form closes before
            // the version and flow-press steps. The version check runs only when result is still
            // 0, and Utils._DataVersion is cleared just before it.
            this.Move_InstXML2Work(1, wo_WorkPath);
            string[] workFileNames = this.ConbineXMLFileName();
            this.Delete_EachXML(wo_WorkPath, workFileNames);
            form.Close();
            form.Dispose();
            Utils._DataVersion = "";
            if ((result == 0) && this.IsNewVersionData())
            {
                result = 0x61;
            }
            // Utils._Series is saved here and restored after the flow-press recalculation and the
            // vacant-port check, so those calls cannot leave it changed. The connection is then
            // chosen from the restored series, or connection 0 when it is empty.
            string series = Utils._Series;
            if ((prefMode == 0) && (dataMode == 1))
            {
                // FlowPress now holds the local value set during the merge, and oldFlowPress holds
                // the package's value. Example: package FlowPress 1 and local 0 calls
                // Re_Calc_FlowPressChange(0, 1).
                int flowPressKind = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["FlowPress"].ToString());
                this.Re_Calc_FlowPressChange(flowPressKind, oldFlowPress);
            }
            RBMult_VacantPort_Class vacantPort = new RBMult_VacantPort_Class();
            vacantPort.Check_RbMulti_VacantPort_Nos();
            Utils._Series = series;
            if (Utils._Series == "")
            {
                module.ChangeConnectMDB(0);
            }
            else
            {
                module.ChangeConnectMDBfromSeries(Utils._Series);
            }
            // initStaticValue(true) runs last, after the database connection for the series has
            // been set.
            this.initStaticValue(true);
            return result;
        }
    }
}
