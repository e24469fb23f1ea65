/*
 * Gathers helpers for a VRF design tool that share preference row 0 of Utils._dtPrefernce (Brand,
 * Destination, District) and the database object STC_GLB.mgo_Dba. The helpers read pipe lengths,
 * pipe diameters and header model names for the current brand, and look up remote controller
 * names. They also work out sales-discontinuance state for outdoor, indoor and remote-controller
 * types, and count signal amplifiers. The update path either writes an argument XML file and hands
 * control to an external updater, or downloads database files over FTP, checks them by MD5 and
 * copies them from a temporary folder into the startup folder. Database file names and district
 * codes are derived from the Destination and District preference values.
 */
using ClosedXML.Excel;
using NewVRF.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;

namespace NewVRF.Modure
{
    public partial class CommonModule
    {
        /// <summary>
        /// Returns the four connection pipe lengths for one outdoor unit and connection order, each
        /// passed through UC.CnvertActLemgth with false. A null table gives an empty list, while a
        /// table with no matching row gives four empty strings, so callers that index into the list
        /// must allow for both shapes. Only the first matching row is used.
        /// </summary>
        public List<string> get_PipeDXlengthM(string ps_Outdr_Index, int pi_CnectOrder, DataTable pdt_DXPP)
        {
            List<string> pipelength = new List<string> { };
            if (pdt_DXPP != null)
            {
                // Both values are formatted into the filter expression without quotes, so the
                // outdoor index is compared as a number.
                DataRow[] dr = pdt_DXPP.Select(string.Format("Outdr_Index = {0} And CnectOrder = {1}", ps_Outdr_Index, pi_CnectOrder));
                if (dr.Length > 0)
                {
                    pipelength.Add(UC.CnvertActLemgth(STC_GLB.Cnvrt_Double(dr[0]["Plength_1"].ToString()), false));
                    pipelength.Add(UC.CnvertActLemgth(STC_GLB.Cnvrt_Double(dr[0]["Plength_2"].ToString()), false));
                    pipelength.Add(UC.CnvertActLemgth(STC_GLB.Cnvrt_Double(dr[0]["Plength_3"].ToString()), false));
                    pipelength.Add(UC.CnvertActLemgth(STC_GLB.Cnvrt_Double(dr[0]["Plength_4"].ToString()), false));
                }
                else
                {
                    pipelength.Add("");
                    pipelength.Add("");
                    pipelength.Add("");
                    pipelength.Add("");
                }
            }
            return pipelength;
        }

        /// <summary>
        /// Fills six display slots from the outdoor pipe rows by CnectOrder (1 to 6), and ignores
        /// rows whose order is out of range. PlengthA of order n goes to slot n-1. When pi_Nos is
        /// 4, PlengthB of orders 1 and 2 also goes to slots 4 and 5. When pi_Nos is 3, PlengthB of
        /// order 3 goes to slot 3. For example, with pi_Nos 4 and rows of orders 1, 2 and 3, slots
        /// 0 to 2 hold A lengths and slots 4 and 5 hold the B lengths of orders 1 and 2.
        /// </summary>
        public string[] get_OutdoorPipeLengthM(DataView dtViwOutdrPP, int pi_Nos)
        {
            string[] pipelength = new string[6] { "", "", "", "", "", "" };

            for (int i = 0; i < dtViwOutdrPP.Count; i++)
            {
                int index = STC_GLB.Cnvrt_int(0, dtViwOutdrPP[i]["CnectOrder"].ToString());
                if (index > 0 && index <= pipelength.Length)
                {
                    pipelength[index - 1] = dtViwOutdrPP[i]["PlengthA"].ToString();
                    if (index == 1 || index == 2)
                    {
                        if (pi_Nos == 4)
                        {
                            // index + 3 maps order 1 to slot 4 and order 2 to slot 5.
                            pipelength[index + 3] = dtViwOutdrPP[i]["PlengthB"].ToString();
                        }
                    }
                    else if (index == 3)
                    {
                        if (pi_Nos == 3)
                        {
                            // Slot 3 is also the PlengthA slot of order 4, so when both rows are
                            // present, whichever row comes later in the view decides the value.
                            pipelength[3] = dtViwOutdrPP[i]["PlengthB"].ToString();
                        }
                    }
                }
            }
            return pipelength;
        }

        /// <summary>
        /// Four-slot variant that handles only orders 1 to 3. Slot index-1 receives the raw
        /// PlengthA text, and for order 3 slot 3 receives PlengthB run through UC.CnvertStdLemgth.
        /// Preference column 5 chooses between the metric columns (value 0) and the _ft columns
        /// (any other value) for the values that are converted.
        /// </summary>
        public string[] get_OutdoorPipeLengthM_Old(DataView dtViwOutdrPP)
        {
            string plA = "";
            string[] pipelength = new string[4] { "", "", "", "" };
            for (int i = 0; i < dtViwOutdrPP.Count; i++)
            {
                int index = STC_GLB.Cnvrt_int(0, dtViwOutdrPP[i]["CnectOrder"].ToString());
                if (index > 0 && index <= 3)
                {
                    // The unit choice is read by column position, not by name, so reordering the
                    // preference columns changes its meaning.
                    int districut = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][5].ToString());
                    if (districut == 0)
                    {
                        plA = dtViwOutdrPP[i]["PlengthA"].ToString();
                    }
                    else
                    {
                        plA = dtViwOutdrPP[i]["PlengthA_ft"].ToString();
                    }

                    plA = UC.CnvertStdLemgth(plA).ToString();

                    pipelength[index - 1] = dtViwOutdrPP[i]["PlengthA"].ToString();

                    if (index == 3)
                    {
                        if (districut == 0)
                        {
                            plA = dtViwOutdrPP[i]["PlengthB"].ToString();
                        }
                        else
                        {
                            plA = dtViwOutdrPP[i]["PlengthB_ft"].ToString();
                        } 

                        pipelength[3] = UC.CnvertStdLemgth(plA).ToString();
                    }
                }
            }
            return pipelength;
        }

        /// <summary>
        /// Looks up the service pipe model and the liquid, gas and discharge diameters for a series
        /// and model code. The outdoor type is taken from Utils._dtRowOutdoor, so that row must be
        /// set before the call. All four fields start empty and stay empty when no master row is
        /// found.
        /// </summary>
        public _PipeDia getPipeDiaSPName(string ps_Series, double pd_ModelCD)
        {
            _PipeDia obPipeDia = default(_PipeDia);
            obPipeDia.SP_Model = "";
            obPipeDia.Dia_Gas = "";
            obPipeDia.Dia_Liquid = "";
            obPipeDia.Dia_Discharge = "";
            DataTable dt = STC_GLB.mgo_Dba.Get_M_PipeSize_C(ps_Series, pd_ModelCD, STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["OutDR_Type"].ToString()));
            if (dt.Rows.Count > 0)
            {
                // Brand 0 reads the _F column, brand 1 reads the _G column and every other brand
                // value reads the _X column. The header and remote-controller lookups below follow
                // the same rule.
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 0)
                {
                    obPipeDia.SP_Model = dt.Rows[0]["SP_Model_F"].ToString();
                }
                else if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                {
                    obPipeDia.SP_Model = dt.Rows[0]["SP_Model_G"].ToString();
                }
                else
                {
                    obPipeDia.SP_Model = dt.Rows[0]["SP_Model_X"].ToString();
                }

                // Diameters are rewritten with the local decimal separator so they can be
                // displayed and parsed under the current culture.
                obPipeDia.Dia_Liquid = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Liquid"].ToString());
                obPipeDia.Dia_Gas = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Gas"].ToString());
                obPipeDia.Dia_Discharge = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Dsc"].ToString());
            }
            return obPipeDia;
        }

        /// <summary>
        /// Returns the brand-specific header model for the summed model code and header kind in the
        /// current series, or an empty string when the master has no row.
        /// </summary>
        public string get_HeaderModel(int HdrInfo, double sumModelCD)
        {
            string hdrModel = "";
            DataTable dt = STC_GLB.mgo_Dba.Get_M_Header(Utils._Series, sumModelCD, HdrInfo);
            if (dt.Rows.Count > 0)
            {
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 0)
                {
                    hdrModel = dt.Rows[0]["Hdr_Model_F"].ToString();
                }
                else if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                {
                    hdrModel = dt.Rows[0]["Hdr_Model_G"].ToString();
                }
                else
                {
                    hdrModel = dt.Rows[0]["Hdr_Model_X"].ToString();
                }
            }
            return hdrModel;
        }

        /// <summary>
        /// Same lookup as get_HeaderModel, except that pi_piping 3 swaps in the Hdr3_ column of the
        /// same brand. For example, brand 1 with pi_piping 3 returns Hdr3_Model_G instead of
        /// Hdr_Model_G.
        /// </summary>
        public string get_HeaderModel_Hr(int HdrInfo, double sumModelCD, int pi_piping)
        {
            string hdrModel = "";
            DataTable dt = STC_GLB.mgo_Dba.Get_M_Header(Utils._Series, sumModelCD, HdrInfo);
            if (dt.Rows.Count > 0)
            {
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 0)
                {
                    hdrModel = dt.Rows[0]["Hdr_Model_F"].ToString();
                    if (pi_piping == 3)
                    {
                        hdrModel = dt.Rows[0]["Hdr3_Model_F"].ToString();
                    }
                }
                else if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                {
                    hdrModel = dt.Rows[0]["Hdr_Model_G"].ToString();
                    if (pi_piping == 3)
                    {
                        hdrModel = dt.Rows[0]["Hdr3_Model_G"].ToString();
                    }
                }
                else
                {
                    hdrModel = dt.Rows[0]["Hdr_Model_X"].ToString();
                    if (pi_piping == 3)
                    {
                        hdrModel = dt.Rows[0]["Hdr3_Model_X"].ToString();
                    }
                }
            }
            return hdrModel;
        }

        /// <summary>
        /// Returns a new row built from the table's schema that holds a copy of the first header
        /// row's values, or null when there is no match. The row is never added to the table's
        /// Rows, so it stays detached.
        /// </summary>
        public DataRow Get_HeaderTable_KeyIndrModeCD(int HdrInfo, double sumModelCD)
        {
            DataRow drHdr = null;
            DataTable dt = STC_GLB.mgo_Dba.Get_M_Header(Utils._Series, sumModelCD, HdrInfo);
            if (dt.Rows.Count > 0)
            {
                drHdr = dt.NewRow();
                drHdr.ItemArray = dt.Rows[0].ItemArray;
            }
            return drHdr;
        }

        /// <summary>
        /// Returns the brand-specific header model and also hands back the whole lookup table
        /// through p_dttbl, so callers can read other header columns without a second query. The
        /// out table is assigned even when it has no rows.
        /// </summary>
        public string Get_HeaderSpec(int HdrInfo, double sumModelCD, out DataTable p_dttbl)
        {
            string hdrModel = "";
            p_dttbl = STC_GLB.mgo_Dba.Get_M_Header(Utils._Series, sumModelCD, HdrInfo);
            if (p_dttbl.Rows.Count > 0)
            {
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 0)
                {
                    hdrModel = p_dttbl.Rows[0]["Hdr_Model_F"].ToString();
                }
                else if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                {
                    hdrModel = p_dttbl.Rows[0]["Hdr_Model_G"].ToString();
                }
                else
                {
                    hdrModel = p_dttbl.Rows[0]["Hdr_Model_X"].ToString();
                }
            }
            return hdrModel;
        }

        /// <summary>
        /// Returns the brand-specific remote-controller name and sets TypeName from RCTypeName.
        /// When no row matches, both come back empty.
        /// </summary>
        public string get_RCNemeAndType(int RcType, out string TypeName)
        {
            TypeName = "";
            string RciName = "";
            DataTable dt = STC_GLB.mgo_Dba.Get_RCTypeName(RcType);
            if (dt.Rows.Count > 0)
            {
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 0)
                {
                    RciName = dt.Rows[0]["RCName_F"].ToString();
                }
                else if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                {
                    RciName = dt.Rows[0]["RCName_G"].ToString();
                }
                else
                {
                    RciName = dt.Rows[0]["RCName_X"].ToString();
                }
                TypeName = dt.Rows[0]["RCTypeName"].ToString();
            }
            return RciName;
        }

        /// <summary>
        /// Removes every connection row and every RB connection row that belongs to one outdoor
        /// unit.
        /// </summary>
        public void DeleteConnectionInfo(string ps_OtdrIdx)
        {
            DataView dvCnctInfo = MakeDtView_Connect(ps_OtdrIdx);
            if (dvCnctInfo.Count > 0)
            {
                // Deletes run from the last index down, because each deleted row drops out of the
                // view and shifts the rows after it. A forward loop would skip rows.
                for (int i = dvCnctInfo.Count - 1; i >= 0; i--)
                {
                    dvCnctInfo.Delete(i);
                }
            }

            DataView dvRBCnctInfo = MakeDtView_RbConnect(ps_OtdrIdx);
            // Only the RB view is null-checked; the first view is dereferenced for Count straight
            // away.
            if (dvRBCnctInfo != null)
            {
                for (int i = dvRBCnctInfo.Count - 1; i >= 0; i--)
                {
                    dvRBCnctInfo[i].Delete();
                }
            }
        }

        #region "FTP"
        /// <summary>
        /// Asks the user to confirm, then hands the update to the external program named by
        /// Utils._VRF_FTP and exits the application. If that program is not in the startup folder,
        /// an error is shown and the application keeps running.
        /// </summary>
        public void Run_VRFFTP()
        {
            Update_Form frm = new Update_Form(0);
            if (frm.ShowDialog() == DialogResult.No)
            {
                return;
            }
            string Upadate = Utils.PathCombine(new string[] { Application.StartupPath, Utils._VRF_FTP });
            if (File.Exists(Upadate))
            {
                XMLFileAccess xMLFile = new XMLFileAccess();
                int brnad = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
                // The brand change file and the argument XML must both be written before the
                // updater starts, because it is launched with Utils._FTPArg, the same name
                // Make_ArgXML writes to in the startup folder.
                xMLFile.make_BrandChangeFile(brnad);
                string LangName = xMLFile.LanguageXMLFileName();
                LangName = Path.GetFileName(LangName);
                Make_ArgXML(LangName);
                System.Diagnostics.Process.Start(Upadate, Utils._FTPArg);
                // The status is reset before Application.Exit so that code which runs on shutdown
                // sees status 0.
                Utils._Status = 0;
                Application.Exit();
            }
            else
            {
                Utils.ShowErrorMessage(ErrorMessageType.NotExistProgram, Utils._VRF_FTP);
            }
        }

        /// <summary>
        /// Downloads database files over FTP and returns 0 on success, 1 when the user declines or
        /// the server reports maintenance, and -1 after an error message. The checks run in a fixed
        /// order: connect, build the host MD5 info files 1 and 2, download MD5 info for EN then JP,
        /// compare EN then JP, download the databases, then copy them into place. Each step runs
        /// only when the one before returned 0.
        /// </summary>
        public int Prefernce_MDB_DLL(DataTable p_dtPrefernce, UnitConversion uc)
        {
            int ret = 0;
            uc.IncreasePGB();
            Update_Form frm = new Update_Form(1);
            if (frm.ShowDialog() == DialogResult.No)
            {
                return 1;
            }
            uc.IncreasePGB();
            // DoEvents lets the progress bar repaint before the blocking FTP work starts.
            Application.DoEvents();
            System.Windows.Forms.Cursor.Current = Utils.WaitCursol(true);
            FTP_Class ftp = new FTP_Class();
            ftp.ssl = Utils._ssl;
            // Connect_FTPServer returns 0 when connected and 1 when the server is under
            // maintenance; any other value is treated as a failure.
            ret = ftp.Connect_FTPServer();
            if (ret == 0)
            {
                uc.IncreasePGB();
                ftp.Make_Host_MD5InfoFile(true, 1, uc);
                ftp.Make_Host_MD5InfoFile(true, 2, uc);
                ret = ftp.DLL_MD5InfoFile((int)enm_LngMDB.EN);
                if (ret == 0)
                {
                    // When the JP download or the JP compare returns a nonzero code, no message is
                    // shown and that code is returned as it is.
                    ret = ftp.DLL_MD5InfoFile((int)enm_LngMDB.JP);
                    if (ret == 0)
                    {
                        ret = ftp.Compare_MD5File((int)enm_LngMDB.EN);
                        if (ret == 0)
                        {
                            uc.IncreasePGB();
                            ret = ftp.Compare_MD5File((int)enm_LngMDB.JP);
                            if (ret == 0)
                            {
                                uc.IncreasePGB();
                                if (!ftp.Server_MDB_DLL(p_dtPrefernce))
                                {
                                    Utils.ShowErrorMessage(STC_GLB.mgo_Dba.Get_Language(403));
                                    // The partly filled temporary folder is deleted so that a
                                    // later run does not pick up files from a failed download.
                                    RemoveTmpMdb();
                                    ret = -1;
                                }
                                else
                                {
                                    uc.IncreasePGB();
                                    // Copying into the startup folder happens only after every MD5
                                    // comparison and the download have succeeded.
                                    MoveAndConnectMDB();
                                }
                            }
                        }
                        else
                        {
                            Utils.ShowErrorMessage(STC_GLB.mgo_Dba.Get_Language(796));
                            ret = -1;
                        }
                    }
                }
                else
                {
                    Utils.ShowErrorMessage(STC_GLB.mgo_Dba.Get_Language(801));
                    ret = -1;
                }
            }
            else if (ret == 1)
            {
                string msg = STC_GLB.mgo_Dba.Get_Language(791);
                UnderMaintenance_Form frmmte = new UnderMaintenance_Form();
                frmmte.MainteFile = Path.Combine(Application.StartupPath, Utils._MenteFile);
                // Shows the maintenance form, pointed at the maintenance file in the startup
                // folder, and the return value stays 1.
                frmmte.ShowDialog();
            }
            else
            {
                Utils.ShowErrorMessage(STC_GLB.mgo_Dba.Get_Language(801));
                ret = -1;
            }
            // The temporary DLL folder is removed and the cursor restored on every path after the
            // confirmation dialog, whether the download succeeded or failed.
            ftp.Delete_DLLTempFolder();
            System.Windows.Forms.Cursor.Current = Utils.WaitCursol(false);

            return ret;
        }

        /// <summary>
        /// Copies the downloaded tree from the temporary folder into the startup folder and then
        /// deletes the temporary folder. The database is closed first, so its files in the startup
        /// folder are not held open while File.Copy overwrites them. Directories are created before
        /// any file is copied, so each destination folder already exists.
        /// </summary>
        void MoveAndConnectMDB()
        {
            XMLFileAccess xmlAccess = new XMLFileAccess();
            FTP_Class ftp = new FTP_Class();
            STC_GLB.mgo_Dba.MDB_Close();
            string TempMdbPath = Utils.PathCombine(new string[] { Application.StartupPath, Utils._TmpMdb });
            if (Directory.Exists(TempMdbPath))
            {
                string SourcePath = TempMdbPath;
                string DestPath = Application.StartupPath;
                string extName;
                string DLLName;
                string[] directories = System.IO.Directory.GetDirectories(SourcePath, "*", System.IO.SearchOption.AllDirectories);
                foreach (string dirPath in directories)
                {
                    // Destination paths are made by replacing the temporary root with the startup
                    // folder, which keeps the relative layout of subfolders.
                    string newPath = dirPath.Replace(SourcePath, DestPath);
                    if (!System.IO.Directory.Exists(newPath))
                    {
                        System.IO.Directory.CreateDirectory(newPath);
                    }
                }
                string[] Files = System.IO.Directory.GetFiles(SourcePath, "*.*", System.IO.SearchOption.AllDirectories);
                for (int i = 0; i < Files.Length; i++)
                {
                    bool move = true;
                    extName = Path.GetExtension(Files[i]);
                    DLLName = Files[i].Replace(SourcePath, DestPath);
                    // Files whose extension matches enm_Extension.eee or enm_Extension.ddd are
                    // skipped and not copied.
                    if (extName.ToLower() == "." + enm_Extension.eee.ToString())
                    {
                        move = false;
                        continue;
                    }
                    if (extName.ToLower() == "." + enm_Extension.ddd.ToString())
                    {
                        move = false;
                        continue;
                    }
                    // An archive with the mmm extension is extracted in place, and each file name
                    // it returns is copied from the temporary folder to the same relative name
                    // under the startup folder. The archive itself is not copied.
                    if (extName.ToLower() == "." + enm_Extension.mmm.ToString())
                    {
                        List<string> DLLFile = xmlAccess.UnZipFile(Files[i], SourcePath, "");
                        if (DLLFile != null)
                        {
                            for (int nn = 0; nn < DLLFile.Count; nn++)
                            {
                                DLLName = Utils.PathCombine(new string[] { Application.StartupPath, DLLFile[nn] });
                                File.Copy(Utils.PathCombine(new string[] { SourcePath, DLLFile[nn] }), DLLName, true);
                            }
                        }
                        move = false;
                        continue;
                    }
                    // A zzz archive is passed to Unzip_ImageFD2Move, which replaces the image
                    // folder for the current district.
                    if (extName.ToLower() == "." + enm_Extension.zzz.ToString())
                    {
                        Unzip_ImageFD2Move(Files[i]);
                        move = false;
                        continue;
                    }
                    if (move)
                    {
                        File.Copy(Files[i], DLLName, true);
                    }
                }
                // Deleting the temporary folder recursively also removes the skipped files and the
                // extracted archive contents.
                Directory.Delete(TempMdbPath, true);
            }
        }

        /// <summary>
        /// Extracts a zzz archive next to itself and replaces the startup image folder for the
        /// current district code with the district-named folder from the extracted contents.
        /// Archives with any other extension are ignored.
        /// </summary>
        private void Unzip_ImageFD2Move(string ps_zzzFile)
        {
            XMLFileAccess xmlAccess = new XMLFileAccess();
            string fileName = Path.GetFileName(ps_zzzFile);
            string dir = Path.GetDirectoryName(ps_zzzFile);
            if (Path.GetExtension(ps_zzzFile).ToLower() == "." + enm_Extension.zzz.ToString())
            {
                xmlAccess.UnZipFile(ps_zzzFile, dir, "");
                string dis = get_currentDistrictCD();
                string Targetpath = Utils.PathCombine(new string[] { Application.StartupPath, gs_pathImage, dis });
                // The existing target is deleted first because Directory.Move fails when the
                // destination already exists. If the archive holds no folder for the district, the
                // old images are still deleted and nothing takes their place.
                if (Directory.Exists(Targetpath))
                {
                    Directory.Delete(Targetpath, true);
                }
                string Sourcepath = Utils.PathCombine(new string[] { dir, dis });

                if (Directory.Exists(Sourcepath))
                {
                    Directory.Move(Sourcepath, Targetpath);
                }
            }
        }

        /// <summary>
        /// Deletes the temporary download folder and everything under it, if the folder exists.
        /// </summary>
        private void RemoveTmpMdb()
        {
            String ImportPath = Utils.PathCombine(new string[] { Application.StartupPath, Utils._TmpMdb });
            if (Directory.Exists(ImportPath))
            {
                Directory.Delete(ImportPath, true);
            }
        }

        /// <summary>
        /// Writes a one-row table named "argment" with nine string columns to the XML file named by
        /// Utils._FTPArg in the startup folder, for the external updater to read. Only the first
        /// entry of the vms database configuration is used for the server, and the server field
        /// stays empty when that entry is empty.
        /// </summary>
        public void Make_ArgXML(string ps_LangXML)
        {
            DataTable dt = new DataTable("argment")
            {
                Columns = { { "FTP_Server", typeof(string) },
                    { "FTP_Userid", typeof(string) },
                    { "FTP_Pass", typeof(string) },
                    { "HostPath", typeof(string) },
                    { "LangXMLName", typeof(string) },
                    { "VRF_MDB", typeof(string) }, 
                    { "Mlt_MDB", typeof(string) },
                    { "DistrictCD", typeof(string) }, 
                    { "SSL", typeof(string) }
                }
            };
            DataRow argR = dt.NewRow();
            string ftpServer = "";
            string[] conf = STC_GLB.mgo_Dba.Get_DBConfig((int)enm_mdbExt.vms);
            if (conf[0] != "")
            {
                ftpServer = conf[0];
            }

            argR["FTP_Server"] = ftpServer;
            argR["FTP_Userid"] = Utils._Userid;
            argR["FTP_Pass"] = Utils._Pass;
            argR["HostPath"] = Utils._HostPath;
            argR["LangXMLName"] = ps_LangXML;
            int destination = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString());
            // The main database name is _MDBName indexed by Destination plus ".mdb", and Mlt_MDB
            // is the same name with its "VRF_" part replaced by the multi-database prefix.
            argR["VRF_MDB"] = Utils._MDBName[destination] + ".mdb";
            destination = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString());
            argR["Mlt_MDB"] = MltMDBName(destination);
            argR["DistrictCD"] = get_currentDistrictCD();
            argR["SSL"] = Utils._ssl;
            dt.Rows.Add(argR);
            string ParameterPath = Path.Combine(Application.StartupPath, Utils._FTPArg); 
            dt.WriteXml(ParameterPath);
        }

        /// <summary>
        /// Builds the multi-database file name for a destination index by replacing "VRF_" with
        /// Utils._Mltmdb_Prefix. For example, a name "VRF_A" becomes the prefix followed by
        /// "A.mdb".
        /// </summary>
        public string MltMDBName(int pi_mdlNo)
        {
            return ((Utils._MDBName[pi_mdlNo]) + ".mdb").Replace("VRF_", Utils._Mltmdb_Prefix);
        }
        /// <summary>
        /// Same as MltMDBName but uses Utils._Instmdb_Prefix, giving the file name that Get_MDBName
        /// returns for kind 2.
        /// </summary>
        public string InstDBName(int pi_mdlNo)
        {
            return ((Utils._MDBName[pi_mdlNo]) + ".mdb").Replace("VRF_", Utils._Instmdb_Prefix);
        }

        /// <summary>
        /// Returns the District_CD for a district number, or "EU" when the district master has no
        /// row for it.
        /// </summary>
        public string get_DistrictCD(int pi_District)
        {
            string ret = "EU";
            DataTable dt = STC_GLB.mgo_Dba.Get_M_MDBDistrict(pi_District);
            if (dt.Rows.Count > 0)
            {
                ret = dt.Rows[0]["District_CD"].ToString();
            }
            return ret;
        }

        /// <summary>
        /// Returns the destination index stored for a district number, or 0 when no row matches, so
        /// an unknown district maps to the first _MDBName entry.
        /// </summary>
        public int get_Destination(int pi_District)
        {
            int ret = 0;
            DataTable dt = STC_GLB.mgo_Dba.Get_M_MDBDistrict(pi_District);
            if (dt.Rows.Count > 0)
            {
                ret = STC_GLB.Cnvrt_int(0, dt.Rows[0]["Destination"].ToString());
            }
            return ret;
        }

        /// <summary>
        /// Same lookup as get_DistrictCD but reads the district from the preference row, with the
        /// same "EU" default. This value names the image folder and fills the DistrictCD argument.
        /// </summary>
        public string get_currentDistrictCD()
        {
            int district = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["District"].ToString());
            string ret = "EU";
            DataTable dt = STC_GLB.mgo_Dba.Get_M_MDBDistrict(district);
            if (dt.Rows.Count > 0)
            {
                ret = dt.Rows[0]["District_CD"].ToString();
            }
            return ret;
        }

        /// <summary>
        /// Returns the current destination's database base name with "VRF_" removed.
        /// </summary>
        public string Get_DestinationCD()
        {
            int destination = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString());
            return Utils._MDBName[destination].Replace("VRF_", "");
        }
        /// <summary>
        /// 0;Available, !0;Not Available
        /// </summary>
        public int Not_Available_Estimation(int pi_District)
        {
            int ret = 0;
            DataTable dt = STC_GLB.mgo_Dba.Get_M_MDBDistrict(pi_District);
            if (dt.Rows.Count > 0)
            {
                ret = STC_GLB.Cnvrt_int(0, dt.Rows[0]["Estinate_Flag"].ToString());
            }
            return ret;
        }
        /// <summary>
        ///  To get Connectted mdb name
        /// </summary>
        public string Get_MDBName(int pi_Kind)
        {
            string ret = "";
            int destination = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString());
            if (pi_Kind == 1)
            {
                ret = MltMDBName(destination);
            }
            else if (pi_Kind == 2)
            {
                ret = InstDBName(destination);
            }
            else
            {
                ret = Utils._MDBName[destination] + ".mdb";
            }
            return ret;
        }

        /// <summary>
        /// Works out the kind of the connected database from its file name. A name whose first four
        /// characters equal the multi prefix gives 1, a name longer than five characters whose
        /// first five equal the install prefix gives 2, and any other name gives 0.
        /// </summary>
        public int Get_ConnectMDBKind()
        {
            int ret = 0;
            string mdbName = Path.GetFileName(STC_GLB.mgo_Ini.mgs_Access);
            if (mdbName.Substring(0, 4) == Utils._Mltmdb_Prefix)
            {
                ret = 1;
            }
            else if (mdbName.Length > 5 && mdbName.Substring(0, 5) == Utils._Instmdb_Prefix)
            {
                ret = 2;
            }
            return ret;
        }

        /// <summary>
        /// Returns -1 when the outdoor unit or any of its indoor units is discontinued, and 0 when
        /// none is. An outdoor index that does not convert to a positive number returns 0 without
        /// any check. Indoor units are checked first and the loop stops at the first -1. Only when
        /// all indoor units pass is the outdoor type checked, and only after that the outdoor
        /// model.
        /// </summary>
        public int Is_Outdoor_Sales_discontinuance(string ps_Series, string ps_OtdrIdx)
        {
            int pi_AltType = 0;
            if (STC_GLB.Cnvrt_int(0, ps_OtdrIdx) > 0)
            {
                DataView dv = MakeDtView_Indoor(ps_OtdrIdx);
                for (int i = 0; i < dv.Count; i++)
                {
                    string INDR_Type = dv[i]["INDR_Type"].ToString();
                    string INDR_Model = dv[i]["INDR_Model"].ToString();
                    int chk = Is_Sales_discontinuance(ps_Series, INDR_Type, INDR_Model);
                    if (chk == -1)
                    {
                        pi_AltType = -1;
                        break;
                    }
                }

                if (pi_AltType == 0)
                {
                    pi_AltType = get_Alt_OutDR_Type(ps_Series, ps_OtdrIdx);
                    // Any nonzero alternative outdoor type means the type is discontinued, so the
                    // alternative code is turned into -1.
                    if (pi_AltType != 0)
                    {
                        pi_AltType = -1;
                    }
                    else
                    {
                        pi_AltType = Is_OutdoorModel_Sales_discon(ps_Series, ps_OtdrIdx);  
                    }
                }
            }
            return pi_AltType;
        }

        /// <summary>
        /// Overload for a list of node keys in which the first entry is the outdoor index and every
        /// later entry is an indoor index within the same series. The outdoor checks run first.
        /// Indoor rows are then checked one by one, and the first discontinued one stops the loop.
        /// A -1 from the outdoor checks is kept, because indoor results only ever set the value to
        /// -1.
        /// </summary>
        public int Is_Outdoor_Sales_discontinuance(string ps_Series, List<string> NodeLIst)
        {
            int pi_AltType = 0;
            if (NodeLIst.Count > 0)
            {
                int sNo = 0;
                foreach (string ps_OtdrIdx in NodeLIst)
                {
                    if (sNo == 0) // outdoor
                    {
                        pi_AltType = get_Alt_OutDR_Type(ps_Series, ps_OtdrIdx);
                        if (pi_AltType != 0)
                        {
                            pi_AltType = -1;
                        }
                        else
                        {
                            pi_AltType = Is_OutdoorModel_Sales_discon(ps_Series, ps_OtdrIdx); 
                        }
                    }
                    else
                    {
                        // Indoor rows are found by the table's primary key of index and series, so
                        // the table must have that two-column key.
                        DataRow drInDr = Utils._dstIndoor.Tables[0].Rows.Find(new object[] { ps_OtdrIdx, ps_Series });
                        string INDR_Type = drInDr["INDR_Type"].ToString();
                        string INDR_Model = drInDr["INDR_Model"].ToString();
                        int chk = Is_Sales_discontinuance(ps_Series, INDR_Type, INDR_Model);
                        if (chk == -1)
                        {
                            pi_AltType = -1;
                            break;
                        }
                    }
                    sNo++;
                }
            }
            return pi_AltType;
        }
        //outdoor
        public string get_OutdrModel(string ps_Series, string ps_OtdrIdx)
        {
            string Outdr_Model = "";
            DataRow drOutdrCnct = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { ps_OtdrIdx, ps_Series });
            if (drOutdrCnct != null)
            {
                Outdr_Model = drOutdrCnct["Outdr_Model"].ToString();
            }
            return Outdr_Model;
        }
        //outdoor
        public int Is_OutdoorModel_Sales_discon(string ps_Series, string ps_OtdrIdx)
        {
            int pi_AltType = 0;

            DataRow drOutdrCnct = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { ps_OtdrIdx, ps_Series });
            if (drOutdrCnct != null)
            {
                pi_AltType = Is_M_OutdoorModel_Sales_discon(drOutdrCnct["Outdr_Model"].ToString());
            }
            return pi_AltType;
        }

        /// <summary>
        /// Returns -1 when the outdoor spec for the model code has Discon_Flg "1". A missing spec
        /// or any other flag value gives 0.
        /// </summary>
        public int Is_M_OutdoorModel_Sales_discon(string ps_Outdr_Model)
        {
            int pi_AltType = 0;
            
            DataTable dtModel = STC_GLB.mgo_Dba.Get_OutdoorSpec(STC_GLB.Cnvrt_int(0, ps_Outdr_Model));
            if (dtModel.Rows.Count > 0)
            {
                if (dtModel.Rows[0]["Discon_Flg"].ToString() == "1")
                {
                    pi_AltType = -1;
                }
            }
            return pi_AltType;
        }
        //outdoor
        public int get_Alt_OutDR_Type(string ps_Series, string ps_OtdrIdx)
        {
            int pi_AltType = 0;

            DataRow drOutdrCnct = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { ps_OtdrIdx, ps_Series });
            if (drOutdrCnct != null)
            {
                pi_AltType = get_Alt_OutDR_Type_M_OutdrType(drOutdrCnct["Outdr_Type"].ToString());
            }
            return pi_AltType;
        }

        /// <summary>
        /// Returns Alt_OutDR_Type only when the outdoor type master has Discon_Flg "1", and 0
        /// otherwise. A discontinued type whose Alt_OutDR_Type is 0 also gives 0, and callers read
        /// that the same as not discontinued.
        /// </summary>
        public int get_Alt_OutDR_Type_M_OutdrType(string ps_Outdr_Type)
        {
            int pi_AltType = 0;

            DataTable dtIndrType = STC_GLB.mgo_Dba.get_M_OutdrType(ps_Outdr_Type);
            if (dtIndrType.Rows.Count > 0)
            {
                if (dtIndrType.Rows[0]["Discon_Flg"].ToString() == "1")
                {
                    pi_AltType = STC_GLB.Cnvrt_int(0, dtIndrType.Rows[0]["Alt_OutDR_Type"].ToString());
                }
            }
            return pi_AltType;
        }

        /// <summary>
        /// Starts at -1 and returns 0 only when everything checked is still on sale. With a model
        /// code above 0, the indoor spec must exist and have Discon_Flg 0, and then the type check
        /// decides. A missing spec or a flagged model stays -1. With no model code, only the type
        /// is checked.
        /// </summary>
        public int Is_Sales_discontinuance(string ps_Series, string ps_INDR_Type, string ps_INDR_Model)
        {
            DataTable dtIndrType = new DataTable();
            int pi_AltType = -1;

            int pd_INDR_Type = STC_GLB.Cnvrt_int(0, ps_INDR_Type);
            int pd_INDR_Model = STC_GLB.Cnvrt_int(0, ps_INDR_Model);
            if (pd_INDR_Model > 0)
            {
                dtIndrType = STC_GLB.mgo_Dba.Get_IndoorSpec(pd_INDR_Model);
                if (dtIndrType.Rows.Count > 0)
                {
                    if (STC_GLB.Cnvrt_int(0, dtIndrType.Rows[0]["Discon_Flg"].ToString()) == 0)
                    {
                        pi_AltType = Is_Sales_discontinuance_Type(ps_Series, ps_INDR_Type);
                    }
                }
            }
            else
            {
                pi_AltType = Is_Sales_discontinuance_Type(ps_Series, ps_INDR_Type);
            }
            
            return pi_AltType;
        }

        /// <summary>
        /// Returns -1 when the indoor type is not above 0 or is flagged "1". If the type passes and
        /// a model code is given, the indoor spec flag is then checked the same way. Otherwise it
        /// returns 0.
        /// </summary>
        public int Is_Sales_discontinuance_Old(string ps_Series, string ps_INDR_Type, string ps_INDR_Model)
        {
            DataTable dtIndrType = new DataTable();
            int pi_AltType = 0;

            int pd_INDR_Type = STC_GLB.Cnvrt_int(0, ps_INDR_Type);
            int pd_INDR_Model = STC_GLB.Cnvrt_int(0, ps_INDR_Model);
            if(pd_INDR_Type > 0)
            {
                dtIndrType = STC_GLB.mgo_Dba.Get_M_IndrType(ps_Series, pd_INDR_Type);
                if (dtIndrType != null)
                {
                    if (dtIndrType.Rows[0]["Discon_Flg"].ToString() == "1")
                    {
                        pi_AltType = -1;
                    }
                }
            }
            else
            {
                pi_AltType = -1;
            }

            if (pi_AltType == 0 && pd_INDR_Model > 0)
            {
                dtIndrType = STC_GLB.mgo_Dba.Get_IndoorSpec(pd_INDR_Model);
                if (dtIndrType != null)
                {
                    if (dtIndrType.Rows[0]["Discon_Flg"].ToString() == "1")
                    {
                        pi_AltType = -1;
                    }
                }
            }
            return pi_AltType;
        }

        /// <summary>
        /// Returns 0 only when the indoor type master row exists for the series and has Discon_Flg
        /// 0. A missing row or any other flag gives -1, so unknown types count as discontinued.
        /// </summary>
        public int Is_Sales_discontinuance_Type(string ps_Series, string ps_INDR_Type)
        {
            DataTable dtIndrType = new DataTable();
            int pi_AltType = -1;

            int pd_INDR_Type = STC_GLB.Cnvrt_int(0, ps_INDR_Type);
            dtIndrType = STC_GLB.mgo_Dba.Get_M_IndrType(ps_Series, pd_INDR_Type);
            if (dtIndrType.Rows.Count > 0)
            {
                if (STC_GLB.Cnvrt_int(0, dtIndrType.Rows[0]["Discon_Flg"].ToString()) == 0)
                {
                    pi_AltType = 0;
                }
            }
            return pi_AltType;
        }

        /// <summary>
        /// Follows the Alt_INDR_Type chain for an indoor type and returns the first alternative
        /// that is not flagged as discontinued. It returns 0 when there is no alternative and -1
        /// for a negative input. When the alternative is itself flagged 1, the method calls itself
        /// on that alternative, so a chain such as 5 to 7 to 9, where 7 is flagged and 9 is not,
        /// returns 9.
        /// </summary>
        public int Get_Alternative_Type(string ps_Series, int pi_INDR_Type)
        {
            if (pi_INDR_Type < 0)
            {
                return -1;
            }
            int pi_AltType = 0;
            int pi_flag = 0;
            DataTable dtIndrType = STC_GLB.mgo_Dba.Get_M_IndrType(ps_Series, pi_INDR_Type);
            if(dtIndrType.Rows.Count > 0)
            {
                pi_AltType = STC_GLB.Cnvrt_int(0, dtIndrType.Rows[0]["Alt_INDR_Type"].ToString());
            }
            if (pi_AltType != 0)
            {
                dtIndrType = STC_GLB.mgo_Dba.Get_M_IndrType(ps_Series, pi_AltType);
                if (dtIndrType.Rows.Count > 0)
                {
                    pi_flag = STC_GLB.Cnvrt_int(0, dtIndrType.Rows[0]["Discon_Flg"].ToString());
                }
            }
            if (pi_flag == 1)
            {
                // An alternative equal to the type just looked up would recurse on the same value
                // for ever, so that case returns -1 instead.
                if (pi_INDR_Type == pi_AltType)  //Chk loop
                {
                    pi_AltType = -1;
                }
                else
                {
                    pi_AltType = Get_Alternative_Type(ps_Series, pi_AltType);
                }
            }
            return pi_AltType;
        }

        /// <summary>
        /// Returns -1 when the remote-controller type master has Discon_Flg "1". Types of 0 or
        /// below, or a missing master row, give 0.
        /// </summary>
        public int Is_Sales_discontinuance_RC(int pi_RC_Type)
        {
            DataTable dtIndrType = new DataTable();
            int pi_AltType = 0;

            if (pi_RC_Type > 0)
            {
                dtIndrType = STC_GLB.mgo_Dba.Get_M_RCType(pi_RC_Type);
                if (dtIndrType.Rows.Count > 0)
                {
                    if (dtIndrType.Rows[0]["Discon_Flg"].ToString() == "1")
                    {
                        pi_AltType = -1;
                    }
                }
            }
            return pi_AltType;
        }

        /// <summary>
        /// Tells apart two discontinued cases. It returns -1 when the indoor type itself is
        /// discontinued or unknown, and -2 when the type is on sale but the model or the later type
        /// check fails. It returns 0 when both pass. For example, a current type with a flagged
        /// model gives 0 from the type check, then -1 from Is_Sales_discontinuance, which is
        /// reported as -2.
        /// </summary>
        public int Is_Alternative_Type(string ps_Series, string ps_INDR_Type, string ps_INDR_Model)
        {
            int pi_AltType = 0;

            pi_AltType = Is_Sales_discontinuance_Type(ps_Series, ps_INDR_Type);
            if (pi_AltType == 0)
            {
                pi_AltType = Is_Sales_discontinuance(ps_Series, ps_INDR_Type, ps_INDR_Model);
                if (pi_AltType < 0)
                {
                    pi_AltType = -2;
                }
            }
            return pi_AltType;
        }

        /// <summary>
        /// Counts signal amplifiers for a list of networks, where each entry holds two unit counts
        /// that are added together. A network of up to 64 units needs none and adds its free
        /// capacity, 64 minus the total, to a spare pool. Larger networks need ceil((total - 64) /
        /// 62) amplifiers, and the unused part of the last one is added to the pool. For example,
        /// [50, 30] gives 80 units, so 1 amplifier and 46 spare, and [10, 20] gives 34 spare, for a
        /// pool of 80.
        /// </summary>
        public int Calc_SignalAmp(List<int[]> Net400)
        {
            int controlItem = 0;
            int controlItemSum = 0;
            int controlItemTotal = 0;
            for (int i = 0; i < Net400.Count; i++)
            {
                int iTot = Net400[i][0] + Net400[i][1];
                if (iTot <= 64)
                {
                    controlItem = 0;
                    controlItemSum += 64 - (iTot);
                }
                else
                {
                    controlItem = (int)Math.Ceiling((double)(iTot - 64) / 62);
                    controlItemSum += ((62 * controlItem) - (iTot - 64));
                }
                controlItemTotal += controlItem;
            }
            // Controllers counted by get_SumControlerNosExc for the series are first placed in the
            // spare pool. Only the overflow needs more amplifiers, at 62 each, so 100 controllers
            // against a pool of 80 leave 20, which adds ceil(20 / 62) = 1.
            controlItem = STC_GLB.mgo_Dba.get_SumControlerNosExc(Utils._Series) - controlItemSum;

            if (controlItem > 0)
            {
                controlItem = (int)Math.Ceiling((double)controlItem / 62);
            }
            else
            {
                controlItem = 0;
            }
            return controlItemTotal + controlItem;
        }

        /// <summary>
        /// Returns floor(total / 62) and subtracts one when the total is an exact multiple of 62.
        /// So 61 units give 0, 62 give 0, 63 give 1 and 124 give 1, while a total of 0 gives -1.
        /// </summary>
        public int Calc_SignalAmp(int pi_OutdoorNos, int pi_IndoorNos)
        {
            int iCalc = (int)Math.Floor((double)(pi_IndoorNos + pi_OutdoorNos) / 62);
            if ((pi_IndoorNos + pi_OutdoorNos) % 62 == 0)
            {
                iCalc -= 1;
            }
            return iCalc;
        }
        #endregion
    }
}
