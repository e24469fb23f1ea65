/*
 * Loads and saves the program's XML-backed settings, hands some of them to the database layer, and
 * handles zip archives and the splitting of one combined file into many. Most readers follow one
 * pattern: if the file exists, ReadXml fills a DataSet, the first table is copied, and it is
 * either returned or passed to STC_GLB.mgo_Dba. Several readers build a default table when the
 * file is missing and write it to the same path, so the next call reads it back. The database
 * readers delete their target table before inserting, so a missing file leaves that table empty.
 * Shared state is gb_XmlErr (reset by several readers), gs_fs (known file names), gs_separator,
 * and the first row of Utils._dtPrefernce.
 */
using ClosedXML;
using NewVRF.ClsSTC_GLB;
using Ionic.Zip;
using Ionic.Zlib;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace NewVRF.Modure
{
    public partial class XMLFileAccess
    {
        #region[Unit Price]
        /// <summary>
        /// Empties D_Est_UnitPrice, reads the index -1 unit price file, drops the marker row that
        /// writeXML_UnitCost adds, and upserts the rest. If the file is missing or holds no table,
        /// the database table stays empty because the delete has already run.
        /// </summary>
        public void ReadXML_UnitCost()
        {
            // These two values form the marker row's key in both the read and write paths. Change
            // them in both methods together, or reading will no longer find and remove the row
            // that writing adds.
            string ws_Custm = "EVVIREN";       // Custmコード
            int wi_MnsIndex = -9999;

            // Read XML File for Unit Cost
            // UnitPrice.xml → D_Est_UnitPrice
            ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_D_Est_UnitPrice();
            // Runs after the table is emptied and before the path is resolved and read, so the
            // read sees the file as it is once this call returns.
            Copy_Grand_UnitPriceXML();

            gb_XmlErr = false;
            // Index -1 selects this file. RemoveAllXML_UnitPrice also clears indices 0 and 1.
            string wExe = Utils.getUnitPricePath(-1);
            DataSet wds = new DataSet();
            DataTable wtbl = new DataTable();
            if (System.IO.File.Exists(wExe))
            {
                wds.ReadXml(wExe);
                if (wds.Tables.Count > 0)
                {
                    // Copy takes both the schema and the rows, so the key and row removal below
                    // change only this table and not the DataSet.
                    wtbl = wds.Tables[0].Copy();
                    DataRow wdr = null;
                    // Two file layouts are accepted. Without a Currency_No column the key has four
                    // columns; with it, five. Assigning PrimaryKey throws if any key column holds
                    // duplicate or null values.
                    if (!wtbl.Columns.Contains("Currency_No"))
                    {
                        wtbl.PrimaryKey = new DataColumn[] { wtbl.Columns["Material_Kind"],
                                                             wtbl.Columns["Series"],
                                                             wtbl.Columns["MDB_Kind"],
                                                             wtbl.Columns["Unit_ID"] };
                        // Values are matched to key columns by position: Material_Kind=-9999,
                        // Series=marker, MDB_Kind=-9999, Unit_ID=marker.
                        wdr = wtbl.Rows.Find(new object[] { wi_MnsIndex, ws_Custm, wi_MnsIndex, ws_Custm });
                    }
                    else
                    {
                        wtbl.PrimaryKey = new DataColumn[] { wtbl.Columns["Currency_No"],
                                                             wtbl.Columns["Material_Kind"],
                                                             wtbl.Columns["Series"],
                                                             wtbl.Columns["MDB_Kind"],
                                                             wtbl.Columns["Unit_ID"] };
                        // Same lookup as the other branch, with Currency_No=-9999 in front.
                        wdr = wtbl.Rows.Find(new object[] { wi_MnsIndex, wi_MnsIndex, ws_Custm, wi_MnsIndex, ws_Custm });
                    }

                    if (wdr != null)
                    {
                        wtbl.Rows.Remove(wdr);
                        // Rows.Remove takes the row out of the table entirely. AcceptChanges then
                        // marks every remaining row Unchanged before the table is passed on.
                        wtbl.AcceptChanges();
                    }

                    ClsSTC_GLB.STC_GLB.mgo_Dba.UpInsert_D_Est_UnitPrice(wtbl); // URIKMAKE　＋　UnitPrice
                }
            }
        }

        // Write XML File for Unit Cost
        public void writeXML_UnitCost(DataTable pdtTbl)
        {
            // The caller's table must already have a five-column primary key in the order
            // Currency_No, Material_Kind, Series, MDB_Kind, Unit_ID. Rows.Find throws when there
            // is no key or when the number of values differs.
            string ws_Custm = "EVVIREN";       // Custmコード
            int wi_MnsIndex = -9999;
            double wd_ZeroValue = 0.0;

            DataRow wdr = pdtTbl.Rows.Find(new object[] { wi_MnsIndex,
                                                          wi_MnsIndex,
                                                          ws_Custm, // Series
                                                          wi_MnsIndex,
                                                          ws_Custm });
            // When the marker row is absent, one is added. Every text field is set to the marker
            // string, every price and discount field for slots 0 to 5 is set to 0, and Discon_Flg
            // is set to -9999. ReadXML_UnitCost removes this same row when it loads the file.
            if (wdr == null)
            {
                // NewRow takes the caller's schema; assigning to any column it lacks throws
                // ArgumentException.
                wdr = pdtTbl.NewRow();
                wdr["Currency_No"] = wi_MnsIndex;
                wdr["Material_Kind"] = wi_MnsIndex;
                wdr["Series"] = ws_Custm;
                wdr["MDB_Kind"] = wi_MnsIndex;
                wdr["Unit_ID"] = ws_Custm;
                wdr["Model_Name"] = ws_Custm;
                wdr["Type_Name"] = ws_Custm;
                wdr["Custun_Code"] = ws_Custm;
                wdr["Family_Name"] = ws_Custm;
                wdr["Remarks"] = ws_Custm;
                wdr["Unit_Price0"] = wd_ZeroValue;
                wdr["Discount_Rate0"] = wd_ZeroValue;
                wdr["Discount_amount0"] = wd_ZeroValue;
                wdr["Price0"] = wd_ZeroValue;
                wdr["Unit_Price1"] = wd_ZeroValue;
                wdr["Discount_Rate1"] = wd_ZeroValue;
                wdr["Discount_amount1"] = wd_ZeroValue;
                wdr["Price1"] = wd_ZeroValue;
                wdr["Unit_Price2"] = wd_ZeroValue;
                wdr["Discount_Rate2"] = wd_ZeroValue;
                wdr["Discount_amount2"] = wd_ZeroValue;
                wdr["Price2"] = wd_ZeroValue;
                wdr["Unit_Price3"] = wd_ZeroValue;
                wdr["Discount_Rate3"] = wd_ZeroValue;
                wdr["Discount_amount3"] = wd_ZeroValue;
                wdr["Price3"] = wd_ZeroValue;
                wdr["Unit_Price4"] = wd_ZeroValue;
                wdr["Discount_Rate4"] = wd_ZeroValue;
                wdr["Discount_amount4"] = wd_ZeroValue;
                wdr["Price4"] = wd_ZeroValue;
                wdr["Unit_Price5"] = wd_ZeroValue;
                wdr["Discount_Rate5"] = wd_ZeroValue;
                wdr["Discount_amount5"] = wd_ZeroValue;
                wdr["Price5"] = wd_ZeroValue;
                wdr["Discon_Flg"] = wi_MnsIndex;

                // The row is added to the caller's table itself, so it is still there after this
                // method returns.
                pdtTbl.Rows.Add(wdr);
            }

            // This also renames the caller's table. The name becomes the element name of each row
            // in the written XML.
            pdtTbl.TableName = "UnitPrice";
            string wfn = Utils.getUnitPricePath(-1);

            // WriteXml without a schema overwrites the file. When the file is read back without a
            // schema, ReadXml infers string columns, which is why other readers here retype
            // columns to int.
            pdtTbl.WriteXml(wfn);  // 定価表は部門固定ファイル名保存

            // Runs only after the file above has been written.
            Copy_Brand_UnitPriceXML();
        }

        // Delete XML File of Unit Cost
        public void RemoveXML_UnitCost()
        {
            // File.Delete does nothing when the file is absent, but it throws if the folder in the
            // path does not exist.
            string wExe = Utils.getUnitPricePath(-1);
            File.Delete(wExe);
        }

        // Delete XML File of Unit Cost All
        public void RemoveAllXML_UnitPrice()
        {
            // i runs -1, 0, 1, so three unit price files are deleted.
            for (int i = -1; i < 2; i++)
            {
                string wExe = Utils.getUnitPricePath(i);
                File.Delete(wExe);
            }
        }
        #endregion

        // Delete XML File of User Default
        public void RemoveXML_UserDefault(bool pb_Flg)
        {
            string wExe;
            wExe = Utils.getDefaultPass();


            // The flag controls only this first file. The two power files below are deleted on
            // every call.
            if (pb_Flg)
                File.Delete(wExe);

            wExe = Utils.getDefaultTotalPowerPass();
            File.Delete(wExe);

            wExe = Utils.getDefaultPowerPass();
            File.Delete(wExe);
        }

        #region[Operator Information]
        // Read XML File for Operator
        // Operator.xml → D_Operator
        public void ReadXML_Operator()
        {
            // Order matters: the table is emptied, make_5Operators fills it, and then the file's
            // rows go through Update_D_Operator. With no file, an empty DataSet has no tables, so
            // only the rows from make_5Operators remain.
            ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_D_Operator();
            ClsSTC_GLB.STC_GLB.mgo_Dba.make_5Operators();

            gb_XmlErr = false;
            string wExe = Utils.getOperatorsPath();

            DataSet wds = new DataSet();
            DataTable wtbl = new DataTable();
            // getOperatorsPath is called again here; it is the same path already held in wExe.
            if (System.IO.File.Exists(wExe))
                wds.ReadXml(Utils.getOperatorsPath());

            if (wds.Tables.Count > 0)
            {
                wtbl = wds.Tables[0].Copy();
                ClsSTC_GLB.STC_GLB.mgo_Dba.Update_D_Operator(wtbl);
            }
        }
        #endregion

        #region[Display Item / Lock Process]
        // Read XML file for Display Item
        // EstDispInfo.xml ==> D_Est_DispInfo
        public void ReadXML_EstDispInfo()
        {
            // Delete Table
            ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_D_Est_DispInfo();

            // XML file読み
            // ********************************************************
            gb_XmlErr = false;
            // Loads display and lock flags into D_Est_DispInfo. When the file is missing, a
            // default table is built, saved, and then upserted the same way a loaded one would be.
            string wExe = Utils.getEstDispInfoPath();

            DataSet wds = new DataSet();
            DataTable wtbl = new DataTable();
            // If the file exists but holds no table, wtbl stays a table without columns and is
            // still passed to UpInsert_D_Est_DispInfo.
            if (System.IO.File.Exists(wExe))
            {
                wds.ReadXml(wExe);
                if (wds.Tables.Count > 0)
                    wtbl = wds.Tables[0].Copy();
            }
            else
            {
                // Every default row shows the item in all three places (flags set to 1) and has
                // empty Remarks. Total rows = 8 + Utils._ExcptItms.Length + 3.
                wtbl.Columns.Add("ItemNo", typeof(int));
                wtbl.Columns.Add("Mainte_disp", typeof(int));
                wtbl.Columns.Add("Estimete_disp", typeof(int));
                wtbl.Columns.Add("Estimete_Out", typeof(int));
                wtbl.Columns.Add("Remarks", typeof(string));
                wtbl.Columns.Add("Lock", typeof(int));

                // Items 1 to 8. Only items 1 and 2 are created with Lock = 1.
                for(int i=1; i<=8; i++)
                {
                    DataRow wDR = wtbl.NewRow();
                    wDR["ItemNo"] = i;
                    wDR["Mainte_disp"] = 1;
                    wDR["Estimete_disp"] = 1;
                    wDR["Estimete_Out"] = 1;
                    wDR["Remarks"] = "";
                    wDR["Lock"] = 0;
                    if(i <= 2)
                        wDR["Lock"] = 1;
                    wtbl.Rows.Add(wDR);
                }

                for(int i=0; i<Utils._ExcptItms.Length; i++)
                {
                    DataRow wDR = wtbl.NewRow();
                    // Each entry of Utils._ExcptItms is shifted by 1000 so it cannot collide with
                    // items 1 to 8 or 101 to 103; for example, entry 5 becomes ItemNo 1005.
                    wDR["ItemNo"] = Utils._ExcptItms[i] + 1000;
                    wDR["Mainte_disp"] = 1;
                    wDR["Estimete_disp"] = 1;
                    wDR["Estimete_Out"] = 1;
                    wDR["Remarks"] = "";
                    wDR["Lock"] = 0;
                    wtbl.Rows.Add(wDR);
                }

                // Adds items 101, 102 and 103.
                for (int i=101; i<104; i++)
                {
                    DataRow wDR = wtbl.NewRow();
                    wDR["ItemNo"] = i;
                    wDR["Mainte_disp"] = 1;
                    wDR["Estimete_disp"] = 1;
                    wDR["Estimete_Out"] = 1;
                    wDR["Remarks"] = "";
                    wDR["Lock"] = 0;

                    wtbl.Rows.Add(wDR);
                }

                // Sets the XML element name of each row before the file is written.
                wtbl.TableName = "DispInfo";
                //****************************************************
                wExe = Utils.getEstDispInfoPath();

                // The default file is saved before the upsert, so the next call takes the file
                // branch.
                wtbl.WriteXml(wExe);
            }
            // Table Insert or update
            ClsSTC_GLB.STC_GLB.mgo_Dba.UpInsert_D_Est_DispInfo(wtbl);
        }
        #endregion

        #region[Password Lock Process]
        // Read XML file for Password XML file
        // EstPasswordInfo.xml, EstLockInfo.xml ==> D_Est_PWD, D_Est_Lock
        public void ReadXML_PasswordLock()
        {

            // Table Delete
            ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_D_Est_Out_PWD();
            // Both database tables are emptied before either file is read. Each password row is
            // inserted, followed by the lock rows that share its User_Index. With no password
            // file, nothing is inserted, even when lock rows exist.
            ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_D_Est_Lock();


            // XML file読み
            // ********************************************************
            gb_XmlErr = false;
            // A missing or table-less password file leaves wtbl empty, so the loop below does not
            // run.
            string wExe = Utils.getEstPasswordPath();

            DataSet wds = new DataSet();
            DataTable wtbl = new DataTable();
            if (System.IO.File.Exists(wExe))
            {
                wds.ReadXml(wExe);
                if (wds.Tables.Count > 0)
                    wtbl = wds.Tables[0].Copy();
            }

            // The lock file is read separately. If it is missing, wtbl2 has no columns and the
            // lock step is skipped for every row.
            wExe = Utils.getEstLockInfoPath();

            DataSet wds2 = new DataSet();
            DataTable wtbl2 = new DataTable();
            if (System.IO.File.Exists(wExe))
            {
                wds2.ReadXml(wExe);
                if (wds2.Tables.Count > 0)
                    wtbl2 = wds2.Tables[0].Copy();
            }

            //****************************************************
            // Table Insert or update
            foreach (DataRow dr in wtbl.Rows)
            {
                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_D_Est_Out_PWD(dr);

                // A fresh view over the lock rows is made for each password row, so one row's
                // filter never carries over to the next.
                DataView wdv = new DataView(wtbl2);

                // Built from the row's text; for example, User_Index "3" gives the filter
                // "User_Index = 3".
                string wfilt = string.Format("User_Index = {0}", dr["User_Index"].ToString()); // ProfNo

                // Setting RowFilter on a column the table lacks throws, so the filter is applied
                // only when the lock table has User_Index.
                if (wtbl2.Columns.Contains("User_Index"))
                {
                    wdv.RowFilter = wfilt;
                    // Only the matching lock rows, as seen through the view, are passed to
                    // Ins_D_Est_Lock.
                    if (wdv.Count > 0)
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_D_Est_Lock(wdv);
                }
            }


        }
        #endregion

        #region[Unit Preference Informationu]
        #region[Language Change Process]
        // Language Change Process

        public string read_PreChange(out string ps_redData)
        {
            // Reads and consumes the one-shot hand-off file that make_PreChange writes. It returns
            // Item from the first row and outputs Data through ps_redData. Both come back "" when
            // there is no file or it holds no table.
            string ws_PreChng;
            ps_redData = "";
            ws_PreChng = "";
            string ws_fileName = "PrefChng.xml";
            // The file sits in the application's startup folder, the same path make_PreChange
            // writes to.
            string fn = Utils.PathCombine(new string[] { Application.StartupPath, ws_fileName });

            // PrefChng.xmlファイルがある場合には, 読み込む
            if (System.IO.File.Exists(fn))
            {
                DataSet wds = new DataSet();
                wds.ReadXml(fn);

                if (wds.Tables.Count > 0)
                {
                    // Only the first row is read; any further rows are ignored.
                    ws_PreChng = wds.Tables[0].Rows[0]["Item"].ToString();
                    ps_redData = wds.Tables[0].Rows[0]["Data"].ToString();
                }
                // The file is deleted whether or not it held a table, so each pending change is
                // delivered at most once.
                File.Delete(fn);
            }
            return ws_PreChng;
        }

        public void make_PreChange(string ps_Item, string ws_Data)
        {
            // Writes the hand-off file only if none is pending, so the first queued change wins
            // and later calls are dropped until read_PreChange deletes the file.
            string ws_fileName = "PrefChng.xml";
            string fn = Utils.PathCombine(new string[] { Application.StartupPath, ws_fileName });

            // PrefChng.xmlファイルがない場合には, 新規作成する
            if (!File.Exists(fn))
            {
                // The column names Item and Data must match what read_PreChange reads back.
                DataTable wdt = new DataTable("PrefChng")
                {
                    Columns = { { "Item", typeof(string) },
                            { "Data", typeof(string) }
                          }
                };
                DataRow wdr = wdt.NewRow();
                wdr["Item"] = ps_Item;
                wdr["Data"] = ws_Data;
                wdt.Rows.Add(wdr);

                wdt.WriteXml(fn);
            }
        }
        #endregion
        #endregion

        #region[Zip/Unzip File]
        /// <summary>
        /// Builds an AES-256 password-protected archive at maximum compression, with UTF-8 entry
        /// names. It returns true on success, or shows a localized message and returns false on any
        /// exception.
        /// </summary>
        public bool make_ZipFile(string ps_ZipPath, string[] ps_FilePath, string ps_Pwd, string ps_FlderPath)
        {
            var wb_Flg = true;
            try
            {
                using (ZipFile wzip = new ZipFile(Encoding.GetEncoding("utf-8")))
                {
                    wzip.CompressionLevel = CompressionLevel.Level9;
                    wzip.Password = ps_Pwd;
                    wzip.Encryption = EncryptionAlgorithm.WinZipAes256;
                    // With an empty folder path, each listed file goes to the archive root.
                    // Otherwise only ps_FilePath[0] is used, added as a whole directory under the
                    // name ps_FlderPath. A null folder path is not equal to "" and so takes the
                    // directory branch.
                    if(ps_FlderPath == "")
                    {
                        foreach (string ws_Path in ps_FilePath)
                        {
                            wzip.AddFile(ws_Path, "");
                        }
                    }
                    else
                    {
                        wzip.AddDirectory(ps_FilePath[0], ps_FlderPath);
                    }

                    // An existing archive at the target path is removed first, so Save always
                    // produces a new file.
                    File.Delete(ps_ZipPath);
                    wzip.Save(ps_ZipPath);

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(STC_GLB.mgo_Dba.Get_Language(723) + ex.Message);
                wb_Flg = false;
            }
            return wb_Flg;
        }

        /// <summary>
        /// Extracts every entry whose resolved path stays inside ps_FilePath, replacing what is
        /// already on disk, and returns the names it extracted. On an exception a message is shown,
        /// and the list holds only the entries extracted before the failure.
        /// </summary>
        public List<string> UnZipFile(string ps_ZipPath, string ps_FilePath, string ps_Pwd)
        {
            var wFiles = new List<string>();
            try
            {
                using (ZipFile wZip = new ZipFile(ps_ZipPath, Encoding.GetEncoding("utf-8")))
                {
                    wZip.Password = ps_Pwd;
                    // Overwrite is set even though the target is also deleted below.
                    wZip.ExtractExistingFile = ExtractExistingFileAction.OverwriteSilently;

                    foreach (ZipEntry wz in wZip)
                    {
                        // Entries that would resolve outside the target folder are skipped and
                        // left out of the returned list.
                        if (!IsEntryInsideFolder(ps_FilePath, wz.FileName))
                            continue;

                        // An entry with no extension is treated as a folder and any existing
                        // folder of that name is removed recursively. A file without an extension
                        // also lands here; Directory.Exists is then false, so nothing is deleted
                        // before extraction.
                        if(Path.GetExtension(wz.FileName) == "")
                        {
                            if (Directory.Exists(Path.Combine(ps_FilePath, wz.FileName)))
                                Directory.Delete(Path.Combine(ps_FilePath, wz.FileName), true);
                        }
                        else
                        {
                            // The existing file is deleted before extraction; File.Delete is a
                            // no-op when the file is absent.
                            File.Delete(Path.Combine(ps_FilePath, wz.FileName)); // File.OpenWriteが閉じないように削除して、みてみます
                        }

                        wz.Extract(ps_FilePath);
                        wFiles.Add(wz.FileName);
                    }

                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("UnZipFile error : " + ex.Message);
            }
            return wFiles;
        }

        /// <summary>
        /// Returns true only when the entry, resolved against the base, lies under it. A null or
        /// empty base means the current directory. For example, base C:\work with entry ..\x.txt
        /// resolves to C:\x.txt, which does not start with C:\work\, so the result is false.
        /// </summary>
        private static bool IsEntryInsideFolder(string ps_BasePath, string ps_EntryName)
        {
            string wBase = Path.GetFullPath(string.IsNullOrEmpty(ps_BasePath) ? "." : ps_BasePath);
            // The trailing separator keeps a sibling such as C:\workdata from passing the prefix
            // test for base C:\work.
            if (!wBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
                wBase += Path.DirectorySeparatorChar;
            // GetFullPath collapses ".." segments. A rooted entry name makes Path.Combine return
            // the entry itself, which is then tested the same way.
            string wTarget = Path.GetFullPath(Path.Combine(wBase, ps_EntryName));
            // The comparison ignores case, matching Windows path rules.
            return wTarget.StartsWith(wBase, StringComparison.OrdinalIgnoreCase);
        }
        #endregion

        #region[Connector Unit Master]
        /// <summary>
        /// Loads the connector unit master into the database with IndexID typed as int. With no
        /// file, Delete_DXK_CnctUnt(0) is called instead. A file that holds no table changes
        /// nothing.
        /// </summary>
        public void ReadXML_DXKitMaster()
        {
            string ws_xmlNM = Utils.getDXKitMasterPath();

            DataSet wds = new DataSet();
            DataTable wdt = new DataTable();
            if (System.IO.File.Exists(ws_xmlNM))
            {
                wds.ReadXml(ws_xmlNM);
                if (wds.Tables.Count > 0)
                {
                    // Clone copies the columns without rows, because a column's DataType cannot be
                    // changed once the table holds data.
                    wdt = wds.Tables[0].Clone();
                    // ImportRow converts each IndexID text value to int; a value that cannot be
                    // converted throws.
                    wdt.Columns["IndexID"].DataType = typeof(int);
                    foreach (DataRow dr in wds.Tables[0].Rows)
                    {
                        wdt.ImportRow(dr);
                    }

                    STC_GLB.mgo_Dba.Ins_M_DXK_CnctUnt(wdt);
                }
            }
            else
            {
                STC_GLB.mgo_Dba.Delete_DXK_CnctUnt(0);
            }
        }
        #endregion

        #region[Series Change Mode]
        /// <summary>
        /// Kind 0 and 1 queue one of two brand names through make_PreChange; any other value queues
        /// nothing. Nothing is queued while an earlier change file is still pending.
        /// </summary>
        public void make_BrandChangeFile(int pi_Kind)
        {
            if (pi_Kind == 0)
                make_PreChange("Brand", "Rennovia");
            else if (pi_Kind == 1)
                make_PreChange("Brand", "General");
        }
        #endregion
        #region[SimpleSetting]

        /// <summary>
        /// Returns the start mode table. When the file has a CompletRead row whose StartMode is
        /// below Prg_UnitRelation and differs from the current preference Mode, that StartMode is
        /// stored in the preferences and saved. Without such a row, a default table is written and
        /// returned.
        /// </summary>
        public DataTable ReadStartMode()
        {
            //Completeチェックして条件取る
            var wfg = false;
            var wst = Utils.getStartModePath();

            DataSet wds = new DataSet();
            DataTable wdt = new DataTable();
            if (System.IO.File.Exists(wst))
            {
                // A file with no table leaves wfg false, so the default file is rewritten below.
                wds.ReadXml(wst);
                if (wds.Tables.Count > 0)
                {
                    wdt = wds.Tables[0].Copy();
                    foreach (DataRow dr in wdt.Rows)
                    {
                        // Only the first row whose xIndex is CompletRead is acted on; the break
                        // statements stop at it.
                        if (STC_GLB.Cnvrt_int(0, dr["xIndex"].ToString()) == ((int)StartUpModeItem.CompletRead))
                        {
                            wfg = true;
                            var wic = STC_GLB.Cnvrt_int(0, dr["StartMode"].ToString());
                            // Values at or above Prg_UnitRelation leave the preferences unchanged.
                            // The default row written by Make_StartUpMode_Datatable uses exactly
                            // Prg_UnitRelation, so a default file changes nothing.
                            if (wic >= (int)PrefFlowPress.Prg_UnitRelation)
                                break;

                            // Requires Utils._dtPrefernce to hold at least one row.
                            var wip = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString());

                            if (wip == wic)
                                break;

                            // Chooses between FlowPress_Smpl and FlowPress_Nrml depending on
                            // whether the current Mode is Simple.
                            if (wip == (int)PrefFlowPress.Simple)
                                Utils._dtPrefernce.Rows[0]["Mode"] 
                                    = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["FlowPress_Smpl"].ToString());
                            else
                                Utils._dtPrefernce.Rows[0]["Mode"] 
                                    = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["FlowPress_Nrml"].ToString());

                            // Mode ends as the file's StartMode, and WriteConfig is called only
                            // after this assignment.
                            Utils._dtPrefernce.Rows[0]["Mode"] = wic;
                            Utils.WriteConfig();


                            break;
                        }
                    }

                }
            }
            // Reached when there is no file, no table, or no CompletRead row. The file is then
            // replaced with the one-row default.
            if(!wfg)
            {
                wdt = Make_StartUpMode_Datatable();
            }

            return wdt;
        }

        public DataTable Make_StartUpMode_Datatable()
        {
            string wfile = Utils.getStartModePath();

            DataTable wdt = new DataTable("StartUpMode")
            {
                Columns = { { "xIndex", typeof(int) },
                            { "StartMode", typeof(int) }
                          }
            };
            DataRow wdr = wdt.NewRow();
            // One row: xIndex CompletRead, StartMode Prg_UnitRelation.
            wdr["xIndex"] = (int)StartUpModeItem.CompletRead;
            wdr["StartMode"] = (int)PrefFlowPress.Prg_UnitRelation; // ユニット関係集計表
            wdt.Rows.Add(wdr);

            // Overwrites any existing start mode file.
            wdt.WriteXml(wfile);

            return wdt;
        }
        #endregion

        #region[DispItem]
        /// <summary>
        /// Returns the stored display item table, or creates and saves the default when no file
        /// exists.
        /// </summary>
        public DataTable ReadDispItem()
        {

            string wfile = Utils.getDispItemPath();

            DataSet wds = new DataSet();
            DataTable wdt = new DataTable();
            if (System.IO.File.Exists(wfile))
            {
                wds.ReadXml(wfile);
                wdt = wds.Tables[0].Copy();
            }
            else
            {
                wdt = Make_DispItem_Datatable();
            }

            return wdt;
        }

        /// <summary>
        /// Builds ten rows with xIndex 1 to 10 and DispMode 0, except three rows set to 1. The
        /// table is written to the display item path and returned.
        /// </summary>
        public DataTable Make_DispItem_Datatable()
        {
            string wfile = Utils.getDispItemPath();

            DataTable wdt = new DataTable("DispItem");

            wdt.Columns.Add("xIndex", typeof(int));
            wdt.Columns.Add("DispMode", typeof(int));

            for (int i = 0; i < 10; i++)
            {
                DataRow wdr = wdt.NewRow();
                wdr["xIndex"] = i + 1;
                wdr["DispMode"] = 0;
                // The test uses the zero-based i, while the stored xIndex is i + 1. An enum value
                // n therefore marks the row with xIndex n + 1; for example, value 1 marks xIndex
                // 2.
                if (i == (int)DispItemList.Capacity  //1
                    || i == (int)DispItemList.VOC_VentOverRate    //4
                    || i == (int)DispItemList.RefPiping) //9
                    wdr["DispMode"] = 1;

                wdt.Rows.Add(wdr);
            }
            wdt.WriteXml(wfile);

            return wdt;
        }
        #endregion

        /// <summary>
        /// FlowPressMode Change Process
        /// </summary>
        /// <param name="pi_FlowPress">FlowPress Mode</param>
        private void Re_Calc_FlowPressChange(int pi_FlowPress, int pi_RedFlowPress)
        {
            // The settings object is created before the early return. The steps then run in a
            // fixed order: copy the data, set default airflow only when the new mode is Simple,
            // then recalculate capacity.
            SimpleSetting_Class ws_SiSetClass = new SimpleSetting_Class();

            // When the new and previous modes match, nothing is copied or recalculated.
            if (pi_FlowPress == pi_RedFlowPress)
                return;

            DataAccess_Class wDAC = new DataAccess_Class();
            wDAC.Copy_VRFMdbData2MltMDB();

            if (pi_FlowPress == (int)PrefFlowPress.Simple)
            {
                //シンプルの初期風量セット
                ws_SiSetClass.Set_Default_AirFlow();
            }

            ws_SiSetClass.Re_Calcrate_Capacity_SimpleMode();
        }

        #region[Lumping Disp Item]
        /// <summary>
        /// Read Lumping Mode Disp Item File
        /// </summary>
        /// <returns></returns>
        public DataTable Read_LumpDispItem()
        {
            // Same read-or-create pattern, for the lumping mode display file.
            string wfile = Utils.getLumpigDispItemPath();

            DataSet wds = new DataSet();
            DataTable wdt = new DataTable();
            if (System.IO.File.Exists(wfile))
            {
                wds.ReadXml(wfile);
                wdt = wds.Tables[0].Copy();
            }
            else
            {
                wdt = Make_LumpingDispItem_Datatable();
            }

            return wdt;
        }
        /// <summary>
        /// Make Lumping Mode Disp Item File
        /// </summary>
        /// <returns></returns>
        public DataTable Make_LumpingDispItem_Datatable()
        {
            string wfile = Utils.getLumpigDispItemPath();

            DataTable wdt = new DataTable("LumpDispItem");

            wdt.Columns.Add("xIndex", typeof(int));
            wdt.Columns.Add("DispMode", typeof(int));

            // Seven rows, all shown. Unlike the other display tables, xIndex here starts at 0,
            // giving 0 to 6.
            for (int i = 0; i < 7; i++)
            {
                DataRow wdr = wdt.NewRow();
                wdr["xIndex"] = i;
                wdr["DispMode"] = 1;
                wdt.Rows.Add(wdr);
            }
            wdt.WriteXml(wfile);

            return wdt;
        }
        #endregion

        #region[ProjectManage Disp Item]
        /// <summary>
        /// Read ProjectManage Disp Item File
        /// </summary>
        /// <returns></returns>
        public DataTable Read_PrjMngDispItem()
        {
            // Same read-or-create pattern, for the project management display file.
            string wfile = Utils.getPrjMngDispItemPath();

            DataSet wds = new DataSet();
            DataTable wdt = new DataTable();
            if (System.IO.File.Exists(wfile))
            {
                wds.ReadXml(wfile);
                wdt = wds.Tables[0].Copy();
            }
            else
            {
                wdt = Make_PrjMngDispItem_Datatable();
            }

            return wdt;
        }
        /// <summary>
        /// Make ProjectManage Disp Item File
        /// </summary>
        /// <returns></returns>
        public DataTable Make_PrjMngDispItem_Datatable()
        {
            string wfile = Utils.getPrjMngDispItemPath();

            DataTable wdt = new DataTable("PrjMngDispItem");

            wdt.Columns.Add("xIndex", typeof(int));
            wdt.Columns.Add("DispMode", typeof(int));

            // Seventeen rows, xIndex 1 to 17, all with DispMode 1.
            for (int i = 1; i <= 17; i++) //17
            {
                DataRow wdr = wdt.NewRow();
                wdr["xIndex"] = i;
                wdr["DispMode"] = 1;
                wdt.Rows.Add(wdr);
            }
            wdt.WriteXml(wfile);

            return wdt;
        }
        #endregion

        #region[Indoor Unit Disp Info]
        /// <summary>
        /// Kind 1 selects the competitor sort file; any other value selects the indoor unit sort
        /// file. A missing file is created with the default for that same path.
        /// </summary>
        public DataTable Read_IndoorListSort(int pi_Kind)
        {
            string wfile = Utils.getIndrSrtItemPath();

            if (pi_Kind == 1)
                wfile = Utils.getCompetorSrtItemPath();

            DataSet wds = new DataSet();
            DataTable wdt = new DataTable();
            if (System.IO.File.Exists(wfile))
            {
                wds.ReadXml(wfile);
                wdt = wds.Tables[0].Copy();
            }
            else
            {
                wdt = Make_IndrSrtItem_Datatable(pi_Kind);
            }

            return wdt;
        }

        /// <summary>
        /// Both kinds share the table name IndrSrtItem; only the file path differs.
        /// </summary>
        public DataTable Make_IndrSrtItem_Datatable(int pi_Kind)
        {
            string wfile = Utils.getIndrSrtItemPath();

            if (pi_Kind == 1)
                wfile = Utils.getCompetorSrtItemPath();

            DataTable wdt = new DataTable("IndrSrtItem");
            wdt.Columns.Add("xIndex", typeof(int));
            wdt.Columns.Add("srtOrder", typeof(int));
            // Four rows, xIndex 1 to 4. Only the first has srtOrder 1.
            for (int i = 0; i < 4; i++)
            {
                DataRow wdr = wdt.NewRow();
                wdr["xIndex"] = i + 1;
                if (i == 0)
                    wdr["srtOrder"] = 1;
                else
                    wdr["srtOrder"] = 0;

                wdt.Rows.Add(wdr);
            }

            wdt.WriteXml(wfile);

            return wdt;
        }
        #endregion


        #region[Comparison Model list]
        /// <summary>
        /// Returns the competitor name list with xIndex and Order retyped to int. When the file is
        /// missing or holds no table, it returns an empty keyed table, and unlike the display
        /// readers nothing is written to disk.
        /// </summary>
        public DataTable read_CompetitorName()
        {
            string wfile = Utils.getCompetitorPath();

            DataSet wds = new DataSet();
            DataTable wdt = new DataTable();
            if (System.IO.File.Exists(wfile))
            {
                wds.ReadXml(wfile);
                if (wds.Tables.Count > 0)
                {
                    string[] wStr = { "xIndex", "Order" };
                    wdt = Change_intColumn(wStr, wds.Tables[0].Copy());
                }
                else
                {
                    wdt = Make_CompetitorTable();
                }
            }
            else
            {
                wdt = Make_CompetitorTable();
            }

            return wdt;
        }

        /// <summary>
        /// Returns a copy of the table with the named columns typed int. Every named column must
        /// exist, or the DataType assignment fails on a null column.
        /// </summary>
        public DataTable Change_intColumn(string[] ps_clmns, DataTable p_dttbl)
        {
            // Clone copies the schema without rows, so DataType can still be changed.
            var wdtbl = p_dttbl.Clone();
            for (int i = 0; i < ps_clmns.Length; i++)
            {
                wdtbl.Columns[ps_clmns[i]].DataType = typeof(int);
            }
            foreach (DataRow dr in p_dttbl.Rows)
            {
                // ImportRow converts each value to the new column type; a value that cannot be
                // converted throws and stops the whole copy.
                wdtbl.ImportRow(dr);
            }

            return wdtbl;
        }
        /// <summary>
        /// The key on xIndex lets callers use Rows.Find by index on this empty table.
        /// </summary>
        private DataTable Make_CompetitorTable()
        {
            DataTable wdt = new DataTable("Competitor");

            wdt.Columns.Add("xIndex", typeof(int));
            wdt.Columns.Add("CmptName", typeof(string));
            wdt.Columns.Add("Order", typeof(int));

            wdt.PrimaryKey = new DataColumn[] { wdt.Columns["xIndex"] };

            return wdt;
        }
        #endregion
        #region[Comparison Product list]
        /// <summary>
        /// Same pattern as read_CompetitorName, with xIndex, Cmpt_Index and Order retyped to int.
        /// </summary>
        public DataTable read_CompetitorProducts()
        {
            string wfile = Utils.getCompetitorProductPath();
            DataSet wds = new DataSet();
            DataTable wdt = new DataTable();
            if (System.IO.File.Exists(wfile))
            {
                wds.ReadXml(wfile);
                if (wds.Tables.Count > 0)
                {
                    string[] wStr = { "xIndex", "Cmpt_Index", "Order"};
                    wdt = Change_intColumn(wStr, wds.Tables[0].Copy());

                }
                else
                {
                    wdt = Make_ModelReplaceTable();
                }
            }
            else
            {
                wdt = Make_ModelReplaceTable();
            }

            return wdt;
        }

        /// <summary>
        /// The key is the pair (xIndex, Cmpt_Index), so the same xIndex may appear once for each
        /// competitor.
        /// </summary>
        private DataTable Make_ModelReplaceTable()
        {
            DataTable wdt = new DataTable("ModelReplace");

            wdt.Columns.Add("xIndex", typeof(int));
            wdt.Columns.Add("Cmpt_Index", typeof(int));
            wdt.Columns.Add("Cmpt_ModelName", typeof(string));
            wdt.Columns.Add("Cmpt_RCC", typeof(double));
            wdt.Columns.Add("Cmpt_RCH", typeof(double));
            wdt.Columns.Add("Unit", typeof(int));
            wdt.Columns.Add("Type", typeof(int));
            wdt.Columns.Add("Own_Model", typeof(int));
            wdt.Columns.Add("Order", typeof(int));
            wdt.Columns.Add("Nos", typeof(int));

            wdt.PrimaryKey = new DataColumn[] { wdt.Columns["xIndex"], wdt.Columns["Cmpt_Index"] };
            return wdt;
        }
        #endregion

        #region[Comparison Password]
        /// <summary>
        /// Same pattern, with only xIndex retyped to int.
        /// </summary>
        public DataTable read_CmpttrPassword()
        {
            string wfile = Utils.getCmpttrPasswordPath();
            DataSet wds = new DataSet();
            DataTable wdt = new DataTable();
            if (System.IO.File.Exists(wfile))
            {
                wds.ReadXml(wfile);
                if (wds.Tables.Count > 0)
                {
                    string[] wStr = { "xIndex" };
                    wdt = Change_intColumn(wStr, wds.Tables[0].Copy());

                }
                else
                {
                    wdt = Make_CmpttrPwdTable();
                }
            }
            else
            {
                wdt = Make_CmpttrPwdTable();
            }

            return wdt;
        }

        private DataTable Make_CmpttrPwdTable()
        {
            DataTable wdt = new DataTable("CmpttrPWD");

            wdt.Columns.Add("xIndex", typeof(int));
            wdt.Columns.Add("PWD", typeof(string));
            wdt.Columns.Add("Remarks", typeof(string));
            wdt.PrimaryKey = new DataColumn[] { wdt.Columns["xIndex"] };
            return wdt;
        }
        #endregion


        #region[Installation Program Data]
        /// <summary>
        /// Recreates the install folder under the startup path. When pb_mkFile is true, it writes
        /// one file per gs_fs name that starts with Inst_D_ or Draw_D_, each holding the D_Update
        /// table with its rows cleared.
        /// </summary>
        public void Make_ForcedInstPrg_IFData(bool pb_mkFile)// 通常の他　強制インストール
        {
            CommonModule ws_cmnmd = new CommonModule();
            
            string ws_fldr = Utils.PathCombine(new string[] { Application.StartupPath, Utils._InstFldr });
            //初期化
            if(Directory.Exists(ws_fldr))
                ws_cmnmd.ForcedDeleteDirectory(ws_fldr);
            // The 500 ms pause after the delete comes before the first create attempt.
            Thread.Sleep(500);
            // Tries up to five times, 100 ms apart, and stops as soon as the folder exists. The
            // loop still ends quietly if the folder never appears.
            for (int i = 0; i < 5; i++)
            {
                System.IO.Directory.CreateDirectory(ws_fldr);
                if (System.IO.Directory.Exists(ws_fldr))
                    break;
                Thread.Sleep(100);
            }

            if(pb_mkFile)   //強制インストールに必要なデータ作成
            {
                DataTable wdt = STC_GLB.mgo_Dba.Get_D_Update();
                // Clear keeps the columns and removes the rows, so every written file carries no
                // data rows.
                wdt.Clear();

                foreach (string wst in gs_fs)
                {
                    // Every name in gs_fs must be at least 7 characters long, or Substring throws
                    // ArgumentOutOfRangeException.
                    if (wst.Substring(0, 7) == "Inst_D_"
                        || wst.Substring(0, 7) == "Draw_D_")
                    {
                        ws_fldr = Utils.PathCombine(new string[] { Application.StartupPath, Utils._InstFldr, wst });
                        // ws_fldr is reused here as a full file path and overwritten on each
                        // matching name.
                        wdt.WriteXml(ws_fldr);
                    }
                }
            }
        }


        /// <summary>
        /// When the install folder exists, only the missing Inst_D_ and Draw_D_ files are written
        /// and existing files are left alone. When the folder is missing, the forced path rebuilds
        /// the folder and every file.
        /// </summary>
        public void Make_InstPrg_IFData()   //　初回のみインストールのXMLファイル
        {
            CommonModule ws_cmnmd = new CommonModule();
            string ws_fldr = Utils.PathCombine(new string[] { Application.StartupPath, Utils._InstFldr });
            if (Directory.Exists(ws_fldr))   //　初回のみインストールファイル作成
            {
                DataTable wdt = STC_GLB.mgo_Dba.Get_D_Update();
                wdt.Clear();

                foreach (string wst in gs_fs)
                {
                    // Inst_D、Draw_Dの場合のみ対象とする。
                    if (wst.Substring(0, 7) == "Inst_D_"
                        || wst.Substring(0, 7) == "Draw_D_")
                    {
                        ws_fldr = Utils.PathCombine(new string[] { Application.StartupPath, Utils._InstFldr, wst });
                        if (!File.Exists(ws_fldr))
                            wdt.WriteXml(ws_fldr);
                    }
                }
            }
            else
                Make_ForcedInstPrg_IFData(true);    // 強制インストールファイル生成
        }

        /// <summary>
        /// Kind 0 copies the install files into ps_FilePath; any other kind copies them back.
        /// Existing targets are overwritten, and names whose source file is missing are skipped.
        /// </summary>
        public void Move_InstXML2Work(int pi_Kind, string ps_FilePath)
        {
            foreach (string wst in gs_fs)
            {
                // Inst_D、Draw_Dの場合のみ対象とする。
                if (wst.Substring(0, 7) == "Inst_D_"
                    || wst.Substring(0, 7) == "Draw_D_")
                {
                    string wfn1 = Utils.PathCombine(new string[] { Application.StartupPath, Utils._InstFldr, wst });
                    string wfn2 = Utils.PathCombine(new string[] { ps_FilePath, wst });

                    if (pi_Kind == 0)
                    {
                        if (System.IO.File.Exists(wfn1))
                            File.Copy(wfn1, wfn2, true);
                    }
                    else
                    {
                        if (System.IO.File.Exists(wfn2))
                            File.Copy(wfn2, wfn1, true);
                    }
                }
            }
        }
        #endregion

        #region[Pipe Sell Amount]
        /// <summary>
        /// Kind 1 reads the refrigerant sell amount file, and any other kind the pipe file. It
        /// returns null when the file is missing or reading fails, so callers must handle null.
        /// </summary>
        public DataTable Read_PipeRefrgSellAmount(int pi_Kind)
        {
            DataTable wdt = null;

            string wfile = Utils.getPipeSellAmountPath();

            if (pi_Kind == 1)
                wfile = Utils.getRefrgSellAmountPath();

            try
            {

                DataSet wds = new DataSet();
                if (System.IO.File.Exists(wfile))
                {
                    wds.ReadXml(wfile);
                    // A file with no table makes Tables[0] throw; the catch below then shows the
                    // error and null is returned.
                    wdt = wds.Tables[0].Copy();
                }
            }
            catch (Exception ex)
            {
                wdt = null;
                Utils.ShowExceptionMessage(ex);
            }

            return wdt;
        }
        #endregion


        /// <summary>
        /// ファイル名からフォルダパス、ファイル名取得する
        /// </summary>
        /// <param name="pi_Idx">取得方法　0:フォルダパス、ファイル一覧取得
        /// 　　                          1:フォルダパス、ファイル一覧、指定ファイルデータ取得</param>
        /// <param name="ws_FileName">オリジナルファイル</param>
        /// <param name="ps_Fldrpath">フォルダパス取得</param>
        /// <param name="ps_Files">ファイル一覧取得</param>
        /// <returns></returns>
        public int Separete_XMLFile(int pi_Idx, string ws_FileName, out string ps_Fldrpath, out string[] ps_Files)
        {
            // Splits a combined file into separate files in its own folder. The first segment
            // lists file names separated by CRLF, and each following segment is one file's
            // content. It returns the segment count when the names and contents do not match, 99
            // for an invalid name, and otherwise wi_Ret.
            int wi_Ret = (int)SpareteErrMsg.Normal;      // 0以下はエラー
            ps_Fldrpath = "";

            // A path with no directory separator skips all reading and returns wi_Ret, with
            // ps_Files set to a single empty name.
            int wi = ws_FileName.LastIndexOf(Path.DirectorySeparatorChar);
            if (wi >= 0)
            {
                // Set Folder Path
                ps_Fldrpath = ws_FileName.Substring(0, wi);
                // For C:\x.txt the folder is "C:", so a backslash is added; without it, "C:" would
                // mean the drive's current directory rather than its root.
                string ws = ps_Fldrpath.Substring(ps_Fldrpath.Length - 1, 1);
                if (ws == Path.VolumeSeparatorChar.ToString())
                    ps_Fldrpath += @"\";

                // Set Argument
                Utils._argFolder = ps_Fldrpath;

                // Separate file name
                StreamReader wsr = new StreamReader(ws_FileName, Encoding.GetEncoding("utf-8"));

                string[] wstr = Utils.Split(wsr.ReadToEnd(), gs_separator, true);
                wsr.Close();

                // Check File Name
                string wsp = "\r\n";
                // Two names need exactly three segments. With three segments but only one name,
                // the method returns 3 before writing anything.
                string[] wfns = Utils.Split(wstr[0], wsp, true);
                ps_Files = wfns;
                if (wfns.Length != wstr.Length - 1)
                    return wstr.Length;

                bool wb = false;
                string wsw = "";
                // A non-negative pi_Idx is an index into gs_fs and selects a single file to write;
                // an out-of-range index throws. A negative value writes every file.
                if (pi_Idx >= 0)
                    wsw = gs_fs[pi_Idx];

                for (int i = 0; i < wfns.Length; i++)
                {
                    if (!isValidFileName(wfns[i]))
                        return 99;

                    // Names before the selected one are skipped. If the selected name is never
                    // found, nothing is written and wi_Ret is still returned.
                    if (wsw != "")
                    {
                        if (wsw == wfns[i])
                            wb = true;

                        if (!wb)
                            continue;
                    }

                    // File Write
                    ws_FileName = Path.Combine(ps_Fldrpath, wfns[i]);
                    // The target is overwritten with UTF-8 text.
                    StreamWriter wsw2 = new StreamWriter(ws_FileName, false, Encoding.GetEncoding("utf-8"));
                    // The separator is written back in front of the content, so each split file
                    // begins with gs_separator.
                    wsw2.Write(gs_separator + wstr[i + 1]);
                    wsw2.Close();

                    // Stops right after the selected file is written, so later names are left
                    // untouched.
                    if (wb)
                        break;
                }
            }
            else
            {
                ps_Files = new string[] { "" };
            }

            return wi_Ret;
        }
    }
}
