/*
 * Reads and writes the suite's XML side files and builds their paths, all under the program's
 * startup folder. The preference row moves between the preference file and the shared _dtPrefernce
 * table through ReadConfig and WriteConfig. initUserDefault must fill _dtUserDefault before
 * WriteUserDefault saves it. Every other table save goes through WriteTable, which names an
 * unnamed table and creates the target folder before writing. _DataFolder chooses between the
 * preference's DataFldr value and _argFolder.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace NewVRF
{
    public partial class Utils
    {
        #region 設定ファイル(ini)
        /// <summary>
        /// The ini file: the user's preference row (units, brand, destination, folders, log
        /// settings), kept beside the programs.
        /// </summary>
        public static string _ConfigFile = "Preference.xml";

        public static string getConfigPath()
        {
            // The path is built from the startup folder, so the file is found whatever the
            // process's current directory is.
            return Path.Combine(Application.StartupPath, _ConfigFile);
        }

        /// <summary>
        /// iniファイル読込み: loads the preference row into _dtPrefernce. A missing or unreadable
        /// file leaves _dtPrefernce as it was and returns false.
        /// </summary>
        public static bool ReadConfig()
        {
            // Any read or parse failure is shown in a message box and returned as false, so
            // callers only check the result.
            try
            {
                string ls_Path = getConfigPath();
                // A missing file is not an error: no message, false, and _dtPrefernce keeps its
                // previous contents.
                if (!File.Exists(ls_Path))
                {
                    return false;
                }
                DataSet lds = new DataSet();
                lds.ReadXml(ls_Path);
                // A file with no table, or whose first table has no row, is rejected too, so after
                // a true result Rows[0] always exists.
                if (lds.Tables.Count == 0 || lds.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                // Copy gives a standalone table not owned by lds; any further tables in the file
                // are dropped.
                _dtPrefernce = lds.Tables[0].Copy();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Config Error : " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes _dtPrefernce back to the ini file.
        /// </summary>
        public static void WriteConfig()
        {
            // Before a successful ReadConfig there is nothing to save, and the existing file is
            // left untouched.
            if (_dtPrefernce == null)
            {
                return;
            }
            // DataTable.WriteXml refuses a table without a name, so a default is set only when
            // none exists.
            if (string.IsNullOrEmpty(_dtPrefernce.TableName))
            {
                _dtPrefernce.TableName = "Preference";
            }
            // Written without schema, so a later ReadXml infers the columns back as strings.
            _dtPrefernce.WriteXml(getConfigPath());
        }
        #endregion

        #region ユーザーデフォルト
        /// <summary>
        /// Makes sure _dtUserDefault has its user columns and one row to write into.
        /// </summary>
        public static void initUserDefault()
        {
            // The table is fetched only once; later calls keep whatever was loaded or edited
            // since. A null result falls back to an empty table, which the steps below complete.
            if (_dtUserDefault == null)
            {
                _dtUserDefault = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Userdefault();
                if (_dtUserDefault == null)
                {
                    _dtUserDefault = new DataTable();
                }
            }
            if (string.IsNullOrEmpty(_dtUserDefault.TableName))
            {
                _dtUserDefault.TableName = "UserDefault";
            }
            // Columns are added only when absent, so repeated calls add nothing and loaded columns
            // keep their data.
            foreach (string ls_Col in new string[] { "Staff", "Company", "your_mail" })
            {
                if (!_dtUserDefault.Columns.Contains(ls_Col))
                {
                    _dtUserDefault.Columns.Add(ls_Col, typeof(string));
                }
            }
            foreach (string ls_Col in new string[] { "check_Staff", "check_Company", "check_yourMail" })
            {
                if (!_dtUserDefault.Columns.Contains(ls_Col))
                {
                    _dtUserDefault.Columns.Add(ls_Col, typeof(bool));
                }
            }
            // A row is added only to an empty table; an existing first row is never overwritten.
            // Empty strings and false flags mean readers of Rows[0] never meet DBNull in these
            // columns.
            if (_dtUserDefault.Rows.Count == 0)
            {
                DataRow ldr = _dtUserDefault.NewRow();
                ldr["Staff"] = "";
                ldr["Company"] = "";
                ldr["your_mail"] = "";
                ldr["check_Staff"] = false;
                ldr["check_Company"] = false;
                ldr["check_yourMail"] = false;
                _dtUserDefault.Rows.Add(ldr);
            }
        }

        public static void WriteUserDefault()
        {
            // If initUserDefault has not run and _dtUserDefault is still null, WriteTable writes
            // nothing.
            WriteTable(_dtUserDefault, "UserDefault", getDefaultPass());
        }

        public static void WriteUserDefaultPower(DataTable pdt)
        {
            // Each writer pairs the fallback table name with the file of the matching path getter
            // below.
            WriteTable(pdt, "UserDefault_Power", getDefaultPowerPass());
        }

        public static void WriteUserDefaultTotalPower(DataTable pdt)
        {
            WriteTable(pdt, "UserDefault_TotalPower", getDefaultTotalPowerPass());
        }

        public static void WriteFloorItemVisible(DataTable pdt)
        {
            WriteTable(pdt, "FloorItemVisible", getFloorItemVisiblePath());
        }

        /// <summary>
        /// Shared by all table writers: a null table is skipped, and the given name is used only if
        /// the table has none.
        /// </summary>
        private static void WriteTable(DataTable pdt, string ps_TableName, string ps_Path)
        {
            if (pdt == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(pdt.TableName))
            {
                pdt.TableName = ps_TableName;
            }
            // Creates the parent folder first, because WriteXml does not create missing folders.
            CreateFoler(Path.GetDirectoryName(ps_Path));
            // WriteSchema stores the column types with the data, so reading the file back restores
            // bool columns as bool rather than as text.
            pdt.WriteXml(ps_Path, XmlWriteMode.WriteSchema);
        }

        /// <summary>
        /// Writes the argument list (ArgNo, Argument) that the next program started reads.
        /// </summary>
        public static void Write_ArgXML(System.Collections.Generic.IEnumerable<_ArgumentInfo> p_Args)
        {
            // The table is named so WriteXml can serialize it; no schema is written with it.
            DataTable ldt = new DataTable("Argument");
            ldt.Columns.Add("ArgNo", typeof(int));
            ldt.Columns.Add("Argument", typeof(string));
            // A null list still writes the file, with no rows, replacing any earlier argument
            // file.
            if (p_Args != null)
            {
                foreach (_ArgumentInfo li_Arg in p_Args)
                {
                    // Rows keep the enumeration order; ArgNo values are stored as given, with no
                    // check for duplicates or gaps.
                    ldt.Rows.Add(li_Arg.ArgNo, li_Arg.Argument);
                }
            }
            ldt.WriteXml(Path.Combine(Application.StartupPath, _ArgXML));
        }

        public static string _ArgXML = "Argument.xml";
        #endregion

        #region フォルダ・ファイルパス
        /// <summary>
        /// Joins the parts into one path.
        /// </summary>
        public static string PathCombine(params string[] ps_Paths)
        {
            return Path.Combine(ps_Paths);
        }

        /// <summary>
        /// Creates the folder when it does not exist yet.
        /// </summary>
        public static void CreateFoler(string ps_Path)
        {
            // An empty or null path is ignored rather than passed on, since CreateDirectory throws
            // on it; CreateDirectory also creates any missing parent folders.
            if (!string.IsNullOrEmpty(ps_Path) && !Directory.Exists(ps_Path))
            {
                Directory.CreateDirectory(ps_Path);
            }
        }

        /// <summary>
        /// The folder of the user's own files (defaults, display items, estimate settings):
        /// beside the programs, as every program of the suite reads them.
        /// </summary>
        public static string UserAppDataPath
        {
            // Equal to the startup folder, so UserFile paths and the StartupPath-based getters all
            // land in one folder.
            get { return Application.StartupPath; }
        }

        private static string UserFile(string ps_Name)
        {
            return Path.Combine(UserAppDataPath, ps_Name);
        }

        public static string getUpdatePass() { return Path.Combine(Application.StartupPath, "Update.xml"); }
        public static string ExpirationFilePath() { return Path.Combine(Application.StartupPath, "Expiration.xml"); }
        public static string getDefaultPass() { return UserFile("UserDefault.xml"); }
        public static string getDefaultPowerPass() { return UserFile("UserDefault_Power.xml"); }
        public static string getDefaultTotalPowerPass() { return UserFile("UserDefault_TotalPower.xml"); }
        public static string getDispItemPath() { return UserFile("DispItem.xml"); }
        public static string getBasicInfoPath() { return UserFile("BasicInfo.xml"); }
        public static string getOperatorsPath() { return UserFile("Operators.xml"); }
        public static string getEstDispInfoPath() { return UserFile("EstDispInfo.xml"); }
        public static string getEstLockInfoPath() { return UserFile("EstLockInfo.xml"); }
        public static string getEstPasswordPath() { return UserFile("EstPassword.xml"); }
        public static string getCmpttrPasswordPath() { return UserFile("CmpttrPassword.xml"); }
        public static string getCompetitorPath() { return UserFile("Competitor.xml"); }
        public static string getCompetitorProductPath() { return UserFile("CompetitorProduct.xml"); }
        public static string getCompetorSrtItemPath() { return UserFile("CompetitorSortItem.xml"); }
        public static string getIndrSrtItemPath() { return UserFile("IndoorSortItem.xml"); }
        public static string getLumpigDispItemPath() { return UserFile("LumpingDispItem.xml"); }
        public static string getPrjMngDispItemPath() { return UserFile("PrjMngDispItem.xml"); }
        public static string getStartModePath() { return UserFile("StartMode.xml"); }
        public static string getDXKitMasterPath() { return UserFile("DXKitMaster.xml"); }
        public static string getFloorItemVisiblePath() { return UserFile("FloorItemVisible.xml"); }
        public static string getPipeSellAmountPath() { return UserFile("PipeSellAmount.xml"); }
        public static string getRefrgSellAmountPath() { return UserFile("RefrgSellAmount.xml"); }
        public static string getSortDistDCTableFilePath() { return UserFile("SortDistDCTable.xml"); }
        public static string geHdrImgTableFilePath() { return UserFile("HdrImgTable.xml"); }

        /// <summary>
        /// The unit price file of a brand (UnitPrice_0.xml, UnitPrice_1.xml, ...); -1 gives the
        /// general file used when no brand is set (UnitPrice.xml).
        /// </summary>
        public static string getUnitPricePath(int pi_Brand)
        {
            // Any negative brand gives UnitPrice.xml; brand 0 gives UnitPrice_0.xml and brand 2
            // gives UnitPrice_2.xml.
            return UserFile(pi_Brand < 0 ? "UnitPrice.xml" : string.Format("UnitPrice_{0}.xml", pi_Brand));
        }

        /// <summary>
        /// Where the automatic backups are written.
        /// </summary>
        public static string getBackupFolderPath()
        {
            string ls_Path = UserFile("Backup");
            // The folder is created on every call, so callers can write into the returned path at
            // once.
            CreateFoler(ls_Path);
            return ls_Path;
        }

        /// <summary>
        /// Working folder of the report output.
        /// </summary>
        public static string Rprt_WorkPath()
        {
            string ls_Path = Path.Combine(Application.StartupPath, "Report");
            // Same pattern as the backup folder: created on demand, then returned.
            CreateFoler(ls_Path);
            return ls_Path;
        }

        /// <summary>
        /// Where the data files are opened from and saved to: the preference's data folder, else
        /// the folder the launcher passed.
        /// </summary>
        public static string _DataFolder
        {
            get
            {
                // Each test guards the next, so a null table, no row, no DataFldr column or an
                // empty value all fall through to _argFolder. DBNull.ToString() gives an empty
                // string, so a null DataFldr also falls through.
                if (_dtPrefernce != null && _dtPrefernce.Rows.Count > 0 && _dtPrefernce.Columns.Contains("DataFldr")
                    && _dtPrefernce.Rows[0]["DataFldr"].ToString() != "")
                {
                    return _dtPrefernce.Rows[0]["DataFldr"].ToString();
                }
                return _argFolder;
            }
        }
        #endregion
    }
}
