/*
 * Finds which database file to use from a per-user XML config file. ReadConfig loads the first
 * table of that file into configTable once per Util instance, and GetDBName then reads the
 * "District" value from its first row. That value, as a number, indexes Common._MDBName, and
 * Common._MdbExtension is appended. ReadConfig must succeed first; otherwise GetDBName falls back
 * to index 0.
 */
using DS_Information.Properties;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DS_Information.Lib.Module
{
    internal class Util
    {
        /// <summary>
        /// Null means not loaded yet or the load failed; when set, it holds at least one row.
        /// </summary>
        private DataTable configTable;

        public Util()
        {
        }

        public bool ReadConfig()
        {
            bool result = true;

            try
            {
                // 既に読み込んでいたらスキップ
                if (configTable != null)
                {
                    result = true;
                    return result;
                }

                string fileName;

                fileName = GetConfigFileName();
                if (File.Exists(fileName) == false)
                {
                    // Configファイルがなければ取得失敗
                    configTable = null;
                    result = false;
                }
                else
                {
                    DataSet ds = new DataSet();
                    ds.ReadXml(fileName);

                    // XMLファイルからDataSetに取得
                    configTable = ds.Tables[0].Copy();

                    result = true;

                    // An empty table counts as a failure and is reset to null, so a later
                    // ReadConfig call reads the file again.
                    if (configTable.Rows.Count <= 0)
                    {
                        configTable = null;
                        result = false;
                    }
                }
            }
            catch (Exception)
            {
                configTable = null;
                result = false;
            }

            return result;
        } // End of ReadConfig

        /// <summary>
        /// Example: District "2" gives Common._MDBName[2] + Common._MdbExtension. A missing, empty
        /// or non-numeric District gives index 0. An index outside _MDBName throws, which is
        /// caught, and null is returned.
        /// </summary>
        public string GetDBName()
        {
            string dbName = null;

            try
            {
                int district = 0;

                // DBファイル名取得
                string districtStr = GetDistrict();

                // 略称→数値変換
                if (string.IsNullOrEmpty(districtStr))
                {
                    district = 0;
                }
                else
                {
                    try
                    {
                        district = Convert.ToInt32(districtStr);
                    }
                    catch (Exception)
                    {
                        district = 0;
                    }
                }

                // DB名を決定する
                dbName = Common._MDBName[district] + Common._MdbExtension;

            }
            catch (Exception)
            {
                dbName = null;
            }

            return dbName;
        } // End of GetDBName

        private string GetDistrict()
        {
            string district = null;

            // Config読み込みフラグチェック
            if (configTable == null)
            {
                district = null;
            }
            else
            {
                try
                {
                    // Only the first row is read; a missing "District" column throws and yields
                    // null.
                    district = configTable.Rows[0]["District"].ToString();
                }
                catch (Exception)
                {
                    district = null;
                }
            }

            return district;

        } // End of GetDistrict

        private string GetConfigFileName()
        {
            // The path is the roaming ApplicationData folder, then CompanyName, then ProductName,
            // then the config file name, joined with Common._localDirSeparator.
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData)
                                        + Common._localDirSeparator + Application.CompanyName
                                        + Common._localDirSeparator + Application.ProductName
                                        + Common._localDirSeparator + Common._configFileName;

        } // End of GetConfigFileName
    }
} // End of namespace
