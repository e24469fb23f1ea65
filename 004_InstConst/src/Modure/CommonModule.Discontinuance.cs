/*
 * Gathers master-data lookups and maintenance steps that read the first row of Utils._dtPrefernce
 * (Brand, Destination, District) and query through ClsSTC_GLB.STC_GLB.mgo_Dba. Model, header and
 * remote controller names come from brand-specific columns ending in _F, _G or _X. The sales
 * discontinuance checks return 0 for a sold item and a negative value otherwise, and the outdoor
 * checks combine the indoor, type and model checks. The database update confirms with the user,
 * then verifies and downloads files through FTP_Class into a temp folder, and MoveAndConnectMDB
 * installs them from there; Run_VRFFTP instead writes an argument XML and hands off to an external
 * program. Network grouping from CalcNetworkInfo feeds the amplifier count, and history XML files
 * give the latest update entry.
 */
using static Inst_Const.ClsSTC_GLB;
using Inst_Const.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Windows.Forms;

namespace Inst_Const.Modure
{
    public partial class CommonModule
    {
        /// <summary>
        /// Returns empty strings in every field when no pipe-size row matches. The model column
        /// suffix depends on the brand in preferences: _F for Brilanix, _G for Drarivia, _X for all
        /// others.
        /// </summary>
        public _PipeDia getPipeDiaSPName(string ps_Series, double pd_ModelCD)
        {
            _PipeDia ret;
            ret = new _PipeDia();
            ret.SP_Model = "";
            ret.Dia_Gas = "";
            ret.Dia_Liquid = "";
            ret.Dia_Discharge = "";
            DataTable tbl;
            // The third query key is the outdoor type of the current row in Utils._dtRowOutdoor,
            // so the result depends on which outdoor unit is current; only the first matching row
            // is read.
            tbl = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(ps_Series, pd_ModelCD, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["OutDR_Type"].ToString()));
            if (tbl.Rows.Count > 0)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)modBrandName.enBrand.Brilanix)
                {
                    ret.SP_Model = tbl.Rows[0]["SP_Model_F"].ToString();
                }
                else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)modBrandName.enBrand.Drarivia)
                {
                    ret.SP_Model = tbl.Rows[0]["SP_Model_G"].ToString();
                }
                else
                {
                    ret.SP_Model = tbl.Rows[0]["SP_Model_X"].ToString();
                }
                // Diameters go through ConvertLocalDecimalSeparator so they show the local decimal
                // separator; the model name is not converted.
                ret.Dia_Liquid = Utils.ConvertLocalDecimalSeparator(tbl.Rows[0]["PPDia_Liquid"].ToString());
                ret.Dia_Gas = Utils.ConvertLocalDecimalSeparator(tbl.Rows[0]["PPDia_Gas"].ToString());
                ret.Dia_Discharge = Utils.ConvertLocalDecimalSeparator(tbl.Rows[0]["PPDia_Dsc"].ToString());
            }
            return ret;
        }
        /// <summary>
        /// Looks up the header master row for the current series (Utils._Series), summed model code
        /// and header info, and returns the model name from the brand-specific column, picked the
        /// same way as in the pipe lookup; empty string when no row matches.
        /// </summary>
        public string get_HeaderModel(int HdrInfo, double sumModelCD)
        {
            string ret;
            ret = "";
            DataTable tbl;
            tbl = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Header(Utils._Series, sumModelCD, HdrInfo);
            if (tbl.Rows.Count > 0)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)modBrandName.enBrand.Brilanix)
                {
                    ret = tbl.Rows[0]["Hdr_Model_F"].ToString();
                }
                else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)modBrandName.enBrand.Drarivia)
                {
                    ret = tbl.Rows[0]["Hdr_Model_G"].ToString();
                }
                else
                {
                    ret = tbl.Rows[0]["Hdr_Model_X"].ToString();
                }
            }
            return ret;
        }
        /// <summary>
        /// Same lookup as get_HeaderModel, but when pi_piping is 3 the Hdr3_ column of the chosen
        /// brand replaces the plain header model; any other piping value keeps the Hdr_ column.
        /// Empty string when no row matches.
        /// </summary>
        public string get_HeaderModel_Hr(int HdrInfo, double sumModelCD, int pi_piping)
        {
            string ret;
            ret = "";
            DataTable tbl;
            tbl = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Header(Utils._Series, sumModelCD, HdrInfo);
            if (tbl.Rows.Count > 0)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)modBrandName.enBrand.Brilanix)
                {
                    ret = tbl.Rows[0]["Hdr_Model_F"].ToString();
                    if (pi_piping == 3)
                    {
                        ret = tbl.Rows[0]["Hdr3_Model_F"].ToString();
                    }
                }
                else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)modBrandName.enBrand.Drarivia)
                {
                    ret = tbl.Rows[0]["Hdr_Model_G"].ToString();
                    if (pi_piping == 3)
                    {
                        ret = tbl.Rows[0]["Hdr3_Model_G"].ToString();
                    }
                }
                else
                {
                    ret = tbl.Rows[0]["Hdr_Model_X"].ToString();
                    if (pi_piping == 3)
                    {
                        ret = tbl.Rows[0]["Hdr3_Model_X"].ToString();
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// Variant of get_HeaderModel that also hands the whole query result back through p_dttbl,
        /// so a caller can read further spec columns from the same row without a second query. The
        /// out table is assigned even when it has no rows, and the return is then empty.
        /// </summary>
        public string Get_HeaderSpec(int HdrInfo, double sumModelCD, out DataTable p_dttbl)
        {
            string ret;
            ret = "";
            p_dttbl = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Header(Utils._Series, sumModelCD, HdrInfo);
            if (p_dttbl.Rows.Count > 0)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)modBrandName.enBrand.Brilanix)
                {
                    ret = p_dttbl.Rows[0]["Hdr_Model_F"].ToString();
                }
                else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)modBrandName.enBrand.Drarivia)
                {
                    ret = p_dttbl.Rows[0]["Hdr_Model_G"].ToString();
                }
                else
                {
                    ret = p_dttbl.Rows[0]["Hdr_Model_X"].ToString();
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the brand-specific remote controller name for RcType and sets TypeName from
        /// RCTypeName of the same row; both stay empty when the type has no row.
        /// </summary>
        public string get_RCNemeAndType(int RcType, out string TypeName)
        {
            TypeName = "";
            string ret;
            ret = "";
            DataTable tbl;
            tbl = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_RCTypeName(RcType);
            if (tbl.Rows.Count > 0)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)modBrandName.enBrand.Brilanix)
                {
                    ret = tbl.Rows[0]["RCName_F"].ToString();
                }
                else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)modBrandName.enBrand.Drarivia)
                {
                    ret = tbl.Rows[0]["RCName_G"].ToString();
                }
                else
                {
                    ret = tbl.Rows[0]["RCName_X"].ToString();
                }
                TypeName = tbl.Rows[0]["RCTypeName"].ToString();
            }
            return ret;
        }
        /// <summary>
        /// Removes every connection row and every Rb connection row that the two view builders
        /// return for the outdoor index.
        /// </summary>
        public void DeleteConnectionInfo(string ps_OtdrIdx)
        {
            DataView dvConnect;
            dvConnect = MakeDtView_Connect(ps_OtdrIdx);
            int i;
            if (dvConnect.Count > 0)
            {
                // Deletes from the last index down: a deleted row leaves the view under its
                // default row-state filter, so walking upward would shift later rows onto indexes
                // already passed and skip them.
                for (i = dvConnect.Count - 1; i >= 0; i += -1)
                {
                    dvConnect.Delete(i);
                }
            }
            DataView dvRbConnect;
            dvRbConnect = MakeDtView_RbConnect(ps_OtdrIdx);
            // Only this second view is null-checked; a null view skips the Rb deletions.
            if (dvRbConnect != null)
            {
                for (i = dvRbConnect.Count - 1; i >= 0; i += -1)
                {
                    dvRbConnect[i].Delete();
                }
            }
        }
        /// <summary>
        /// Hands control to the external FTP program. After the user confirms in Update_Form(0), it
        /// writes the brand change file and the argument XML, starts the program and closes this
        /// application. Declining returns with nothing changed; a missing program only shows an
        /// error.
        /// </summary>
        public void Run_VRFFTP()
        {
            Forms.Update_Form dispMessage;
            dispMessage = new Forms.Update_Form(0);
            if (dispMessage.ShowDialog() == DialogResult.No)
            {
                return;
            }
            string loginWeb;
            loginWeb = Utils.PathCombine(Application.StartupPath, Utils._VRF_FTP);
            if (File.Exists(loginWeb))
            {
                XMLFileAccess aXmlAccess;
                aXmlAccess = new XMLFileAccess();
                int brand;
                brand = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
                aXmlAccess.make_BrandChangeFile(brand);
                string s_LangXML;
                s_LangXML = aXmlAccess.LanguageXMLFileName();
                s_LangXML = Path.GetFileName(s_LangXML);
                // Make_ArgXML writes the file named by Utils._FTPArg, the same name then passed as
                // the program's argument, so it must run before Process.Start.
                Make_ArgXML(s_LangXML);
                Process.Start(loginWeb, Utils._FTPArg);
                Utils._Status = 0;
                Application.Exit();
            }
            else
            {
                Utils.ShowErrorMessage(ErrorMessageType.NotExistProgram, Utils._VRF_FTP);
            }
        }
        /// <summary>
        /// Runs the database update: confirmation dialog, FTP connect, building, downloading and
        /// comparing MD5 info for kinds 1 and 2, server MDB download, then installation from the
        /// temp folder. Returns 1 when the user declines, 0 on success, -1 after a shown error, and
        /// otherwise the nonzero code of the FTP step that stopped it, such as 1 from the connect
        /// when the maintenance form is shown. Each stage advances the progress bar in uc.
        /// </summary>
        public int Prefernce_MDB_DLL(DataTable p_dtPrefernce, UnitConversion uc)
        {
            int ret;
            ret = 0;
            uc.IncreasePGB();
            Forms.Update_Form dispMessage;
            dispMessage = new Forms.Update_Form(1);
            // Declining returns before the wait cursor is set and before the FTP object exists, so
            // there is nothing to clean up on this path.
            if (dispMessage.ShowDialog() == DialogResult.No)
            {
                return 1;
            }
            uc.IncreasePGB();
            Application.DoEvents();
            Cursor.Current = Utils.WaitCursol(true);
            FTP_Class objFTP;
            objFTP = new FTP_Class();
            ret = objFTP.Connect_FTPServer();
            // Connect result: 0 continues, 1 shows the maintenance form with the local maintenance
            // file, and any other value is reported as an error.
            if (ret == 0)
            {
                uc.IncreasePGB();
                // Both MD5 info kinds are built and downloaded before any comparison, and kind 1
                // must compare equal before kind 2 is compared.
                objFTP.Make_Host_MD5InfoFile(true, 1, uc);
                objFTP.Make_Host_MD5InfoFile(true, 2, uc);
                ret = objFTP.DLL_MD5InfoFile(1);
                if (ret == 0)
                {
                    ret = objFTP.DLL_MD5InfoFile(2);
                    if (ret == 0)
                    {
                        ret = objFTP.Compare_MD5File(1);
                        if (ret == 0)
                        {
                            uc.IncreasePGB();
                            ret = objFTP.Compare_MD5File(2);
                            if (ret == 0)
                            {
                                uc.IncreasePGB();
                                // On a failed server download the partly filled temp folder is
                                // removed, since MoveAndConnectMDB would install whatever is left
                                // in it.
                                if (!objFTP.Server_MDB_DLL(p_dtPrefernce))
                                {
                                    Utils.ShowErrorMessage(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(403));
                                    RemoveTmpMdb();
                                    ret = -1;
                                }
                                else
                                {
                                    uc.IncreasePGB();
                                    // Reached only when every MD5 step returned 0 and the download
                                    // succeeded; the files are then moved out of the temp folder
                                    // into the application folder.
                                    MoveAndConnectMDB();
                                }
                            }
                        }
                        else
                        {
                            Utils.ShowErrorMessage(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(796));
                            ret = -1;
                        }
                    }
                }
                else
                {
                    Utils.ShowErrorMessage(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(801));
                    ret = -1;
                }
            }
            else if (ret == 1)
            {
                ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(791);
                UnderMaintenance_Form mainteDefm;
                mainteDefm = new UnderMaintenance_Form();
                string strFile;
                strFile = Path.Combine(Application.StartupPath, Utils._MenteFile);
                mainteDefm.MainteFile = strFile;
                mainteDefm.ShowDialog();
            }
            else
            {
                Utils.ShowErrorMessage(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(801));
                ret = -1;
            }
            // Runs on every path after the dialog, success or failure, to remove the download temp
            // folder and restore the normal cursor.
            objFTP.Delete_DLLTempFolder();
            Cursor.Current = Utils.WaitCursol(false);
            return ret;
        }
        /// <summary>
        /// Installs downloaded files: closes the open database first so its file can be
        /// overwritten, recreates the temp folder's directory tree under the startup path, copies
        /// each file to the matching path, then deletes the temp folder. Paths map by replacing the
        /// temp root inside the path string, so &lt;startup&gt;/&lt;tmp&gt;/sub/a.txt becomes
        /// &lt;startup&gt;/sub/a.txt.
        /// </summary>
        private void MoveAndConnectMDB()
        {
            XMLFileAccess objXML;
            objXML = new XMLFileAccess();
            FTP_Class objFTP;
            objFTP = new FTP_Class();
            ClsSTC_GLB.STC_GLB.mgo_Dba.MDB_Close();
            string strTmpMdb;
            strTmpMdb = Utils.PathCombine(Application.StartupPath, Utils._TmpMdb);
            if (System.IO.Directory.Exists(strTmpMdb))
            {
                string[] aStrCopyDir;
                // Directories are created before any copying because File.Copy does not create
                // missing target folders.
                aStrCopyDir = System.IO.Directory.GetDirectories(strTmpMdb, "*", System.IO.SearchOption.AllDirectories);
                foreach (string aStr in aStrCopyDir)
                {
                    string strTargetFD;
                    strTargetFD = aStr.Replace(strTmpMdb, Application.StartupPath);
                    if (!System.IO.Directory.Exists(strTargetFD))
                    {
                        System.IO.Directory.CreateDirectory(strTargetFD);
                    }
                }
                string[] aStrCopyFile;
                aStrCopyFile = System.IO.Directory.GetFiles(strTmpMdb, "*.*", System.IO.SearchOption.AllDirectories);
                for (int i = 0, loopTo = aStrCopyFile.Length - 1; i <= loopTo; i++)
                {
                    bool blnMove;
                    blnMove = true;
                    string extFile;
                    extFile = Path.GetExtension(aStrCopyFile[i]);
                    string strFile;
                    strFile = aStrCopyFile[i].Replace(strTmpMdb, Application.StartupPath);
                    // Files with the eee and ddd extensions stay in the temp folder and are
                    // discarded with it.
                    if (extFile.ToLower() == "." + enm_Extension.eee)
                    {
                        blnMove = false;
                    }
                    else if (extFile.ToLower() == "." + enm_Extension.ddd)
                    {
                        blnMove = false;
                    }
                    else if (extFile.ToLower() == "." + enm_Extension.mmm)
                    {
                        List<string> aLstFile;
                        // An mmm archive is extracted into the temp root, and each listed entry is
                        // copied, overwriting, to the same relative path under the startup path;
                        // the archive itself is not copied.
                        aLstFile = objXML.UnZipFile(aStrCopyFile[i], strTmpMdb, "");
                        if (aLstFile is object)
                        {
                            for (int j = 0, loopTo1 = aLstFile.Count - 1; j <= loopTo1; j++)
                            {
                                strFile = Utils.PathCombine(Application.StartupPath, aLstFile[j]);
                                System.IO.File.Copy(Utils.PathCombine(strTmpMdb, aLstFile[j]), strFile, true);
                            }
                        }
                        blnMove = false;
                    }
                    else if (extFile.ToLower() == "." + enm_Extension.zzz)
                    {
                        // A zzz archive replaces the current district's image folder instead of
                        // being copied.
                        Unzip_ImageFD2Move(aStrCopyFile[i]);
                        blnMove = false;
                    }
                    if (blnMove)
                    {
                        System.IO.File.Copy(aStrCopyFile[i], strFile, true);
                    }
                }
                // The recursive delete also removes the skipped files and the extracted archive
                // contents.
                System.IO.Directory.Delete(strTmpMdb, true);
            }
        }
        /// <summary>
        /// Extracts a zzz archive next to itself and moves the extracted folder named by the
        /// current district code to &lt;startup&gt;/gs_pathImage/&lt;district&gt;, replacing any
        /// folder already there. Nothing moves when the archive holds no folder with that district
        /// name.
        /// </summary>
        private void Unzip_ImageFD2Move(string ps_zzzFile)
        {
            XMLFileAccess objXML;
            objXML = new XMLFileAccess();
            string strFileName;
            strFileName = Path.GetFileName(ps_zzzFile);
            string strOutPath;
            strOutPath = Path.GetDirectoryName(ps_zzzFile);
            if (Path.GetExtension(ps_zzzFile).ToLower() == "." + enm_Extension.zzz)
            {
                objXML.UnZipFile(ps_zzzFile, strOutPath, "");
                string strDistrict;
                strDistrict = get_currentDistrictCD();
                string strDstImg;
                strDstImg = Utils.PathCombine(Application.StartupPath, gs_pathImage, strDistrict);
                if (Directory.Exists(strDstImg))
                {
                    // Directory.Move fails when the destination exists, so the old image folder is
                    // deleted first.
                    System.IO.Directory.Delete(strDstImg, true);
                }
                string strImgFD;
                strImgFD = Utils.PathCombine(strOutPath, strDistrict);
                if (System.IO.Directory.Exists(strImgFD))
                {
                    System.IO.Directory.Move(strImgFD, strDstImg);
                }
            }
        }
        /// <summary>
        /// Removes the download temp folder and everything in it, if it exists.
        /// </summary>
        private void RemoveTmpMdb()
        {
            string strTmpMdb;
            strTmpMdb = Utils.PathCombine(Application.StartupPath, Utils._TmpMdb);
            if (System.IO.Directory.Exists(strTmpMdb))
            {
                System.IO.Directory.Delete(strTmpMdb, true);
            }
        }
        /// <summary>
        /// Writes a one-row XML table named argment, holding FTP connection values, the language
        /// file name, both database file names and the district code, to
        /// &lt;startup&gt;/Utils._FTPArg for the external FTP program. FTP_Server comes from the
        /// first element of database config 3 and stays empty when that element is empty.
        /// </summary>
        public void Make_ArgXML(string ps_LangXML)
        {
            DataTable dt;
            dt = new DataTable("argment")
            {
                Columns = { { "FTP_Server", typeof(string) }, { "FTP_Userid", typeof(string) }, { "FTP_Pass", typeof(string) }, { "HostPath", typeof(string) }, { "LangXMLName", typeof(string) }, { "VRF_MDB", typeof(string) }, { "Mlt_MDB", typeof(string) }, { "DistrictCD", typeof(string) } }
            };
            var dr = dt.NewRow();
            string strDbConnect;
            strDbConnect = "";
            string[] strChk;
            strChk = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DBConfig(3);
            if (!(strChk[0] == ""))
            {
                strDbConnect = strChk[0];
            }
            dr["FTP_Server"] = strDbConnect;
            dr["FTP_Userid"] = Utils._Userid;
            dr["FTP_Pass"] = Utils._Pass;
            dr["HostPath"] = Utils._HostPath;
            dr["LangXMLName"] = ps_LangXML;
            int iDest;
            iDest = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString());
            // VRF_MDB is the plain destination database name; Mlt_MDB is the same name with its
            // prefix swapped by MltMDBName. Both index Utils._MDBName with the Destination
            // preference.
            dr["VRF_MDB"] = (object)(Utils._MDBName[iDest] + ".mdb");
            iDest = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString());
            dr["Mlt_MDB"] = MltMDBName(iDest);
            dr["DistrictCD"] = get_currentDistrictCD();
            dt.Rows.Add(dr);
            string strFileName;
            strFileName = Path.Combine(Application.StartupPath, Utils._FTPArg);
            dt.WriteXml(strFileName);
        }
        /// <summary>
        /// Builds the multi database file name from Utils._MDBName[pi_mdlNo] by replacing
        /// everything up to and including its first underscore with Utils._Mltmdb_Prefix. Example:
        /// name AB_CD with prefix P gives AB_CD.mdb, prefix AB_, and the result PCD.mdb.
        /// </summary>
        public string MltMDBName(int pi_mdlNo)
        {
            string ret;
            ret = Utils._MDBName[pi_mdlNo] + ".mdb";
            string s_Prefix;
            s_Prefix = Utils._MDBName[pi_mdlNo];
            int irt;
            irt = s_Prefix.IndexOf("_");
            s_Prefix = s_Prefix.Substring(0, irt + 1);
            // String.Replace changes every occurrence of the prefix in the name, not only the
            // leading one.
            ret = ret.Replace(s_Prefix, Utils._Mltmdb_Prefix);
            return ret;
        }
        /// <summary>
        /// Returns the District_CD of the given district row, or EU when the district has no row.
        /// </summary>
        public string get_DistrictCD(int pi_District)
        {
            string ret;
            ret = "EU";
            DataTable tbl;
            tbl = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_MDBDistrict(pi_District);
            if (tbl.Rows.Count > 0)
            {
                ret = tbl.Rows[0]["District_CD"].ToString();
            }
            return ret;
        }
        /// <summary>
        /// Same as get_DistrictCD, but the district number comes from the District preference.
        /// </summary>
        public string get_currentDistrictCD()
        {
            int iDistrict;
            iDistrict = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["District"].ToString());
            string ret;
            ret = "EU";
            DataTable tbl;
            tbl = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_MDBDistrict(iDistrict);
            if (tbl.Rows.Count > 0)
            {
                ret = tbl.Rows[0]["District_CD"].ToString();
            }
            return ret;
        }
        /// <summary>
        /// Returns the district's Estinate_Flag as an int, or 0 when the district has no row.
        /// </summary>
        public int Not_Available_Estimation(int pi_District)
        {
            int ret;
            ret = 0;
            System.Data.DataTable tbl;
            tbl = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_MDBDistrict(pi_District);
            if (tbl.Rows.Count > 0)
            {
                ret = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, tbl.Rows[0]["Estinate_Flag"].ToString());
            }
            return ret;
        }
        /// <summary>
        /// Selects a database file name by kind: 1 gives the multi database name, 2 an empty
        /// string, and any other value the plain destination name. Kinds 0 and 1 match the values
        /// Get_ConnectMDBKind returns.
        /// </summary>
        public string Get_MDBName(int pi_Kind)
        {
            string ret;
            ret = "";
            if (pi_Kind == 1)
            {
                int iDest;
                iDest = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString());
                ret = MltMDBName(iDest);
            }
            else if (pi_Kind == 2)
            {
                ret = "";
            }
            else
            {
                int iDest;
                iDest = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString());
                ret = Utils._MDBName[iDest] + ".mdb";
            }
            return ret;
        }
        /// <summary>
        /// Returns 1 when the file name of the configured Access database begins with the multi
        /// database prefix, else 0. Only the first four characters are compared, so only a
        /// four-character prefix can ever match.
        /// </summary>
        public int Get_ConnectMDBKind()
        {
            int ret;
            ret = 0;
            if (Path.GetFileName(ClsSTC_GLB.STC_GLB.mgo_Ini.mgs_Access).Substring(0, 4) == Utils._Mltmdb_Prefix)
            {
                ret = 1;
            }
            return ret;
        }
        /// <summary>
        /// Returns -1 when the outdoor unit or any indoor unit under it counts as discontinued,
        /// else 0. Indoor units are checked first and stop at the first -1; then an outdoor type
        /// that has an alternative counts as discontinued, and otherwise the outdoor model's flag
        /// decides. An index that does not convert to a positive number returns 0 without any
        /// check.
        /// </summary>
        public int Is_Outdoor_Sales_discontinuance(string ps_Series, string ps_OtdrIdx)
        {
            int ret;
            ret = 0;
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_OtdrIdx) > 0)
            {
                DataView objDv;
                objDv = MakeDtView_Indoor(ps_OtdrIdx);
                for (int i = 0, loopTo = (int)(objDv.Count - 1L); i <= loopTo; i++)
                {
                    string str_Indr_Type;
                    str_Indr_Type = objDv[i]["INDR_Type"].ToString();
                    string str_Indr_Model;
                    str_Indr_Model = objDv[i]["INDR_Model"].ToString();
                    int iChk;
                    iChk = Is_Sales_discontinuance(ps_Series, str_Indr_Type, str_Indr_Model);
                    if (iChk == -1)
                    {
                        ret = -1;
                        break;
                    }
                }
                if (ret == 0)
                {
                    int intAlternative;
                    intAlternative = get_Alt_OutDR_Type(ps_Series, ps_OtdrIdx);
                    // get_Alt_OutDR_Type is nonzero only for a discontinued outdoor type with an
                    // alternative, so a discontinued type without one falls through to the model
                    // check.
                    if (intAlternative != 0)
                    {
                        ret = -1;
                    }
                    else
                    {
                        ret = Is_OutdoorModel_Sales_discon(ps_Series, ps_OtdrIdx);
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// Same decision for a node list whose first entry is the outdoor index and whose later
        /// entries are indoor keys. Any -1 sticks: after the outdoor check gives -1, indoor units
        /// that pass leave it unchanged, and the first failing indoor unit breaks the loop. An
        /// empty list returns 0.
        /// </summary>
        public int Is_Outdoor_Sales_discontinuance(string ps_Series, List<string> NodeLIst)
        {
            int ret;
            ret = 0;
            if (NodeLIst.Count > 0)
            {
                int iNds = 0;
                foreach (var Node in NodeLIst)
                {
                    if (iNds == 0)
                    {
                        ret = get_Alt_OutDR_Type(ps_Series, Node);
                        if (ret != 0)
                        {
                            ret = -1;
                        }
                        else
                        {
                            ret = Is_OutdoorModel_Sales_discon(ps_Series, Node);
                        }
                    }
                    else
                    {
                        DataRow dr;
                        // Rows.Find takes the key values in primary key order, here node then
                        // series.
                        dr = Utils._dstIndoor.Tables[0].Rows.Find(new[] { Node, ps_Series });
                        string str_Indr_Type;
                        str_Indr_Type = dr["INDR_Type"].ToString();
                        string str_Indr_Model;
                        str_Indr_Model = dr["INDR_Model"].ToString();
                        int iChk;
                        iChk = Is_Sales_discontinuance(ps_Series, str_Indr_Type, str_Indr_Model);
                        // continue skips the increment at the end of the loop body, so the counter
                        // is raised here as well.
                        if (iChk != -1)
                        {
                            iNds = (int)(iNds + 1L);
                            continue;
                        }
                        ret = -1;
                        break;
                    }
                    iNds = (int)(iNds + 1L);
                }
            }
            return ret;
        }
        /// <summary>
        /// Returns Outdr_Model of the outdoor row keyed by index and series, or empty when no such
        /// row exists.
        /// </summary>
        public string get_OutdrModel(string ps_Series, string ps_OtdrIdx)
        {
            string ret;
            ret = "";
            DataRow drOutdoor;
            drOutdoor = Utils._dstOutdoor.Tables[0].Rows.Find(new string[] { ps_OtdrIdx, ps_Series });
            if (drOutdoor is object)
            {
                ret = drOutdoor["Outdr_Model"].ToString();
            }
            return ret;
        }
        /// <summary>
        /// Returns -1 when the outdoor row exists and its model is flagged discontinued in the
        /// outdoor spec master; 0 when the row is missing or the model is not flagged.
        /// </summary>
        public int Is_OutdoorModel_Sales_discon(string ps_Series, string ps_OtdrIdx)
        {
            int ret;
            ret = 0;
            DataRow drOutdoor;
            drOutdoor = Utils._dstOutdoor.Tables[0].Rows.Find(new string[] { ps_OtdrIdx, ps_Series });
            if (drOutdoor is object)
            {
                ret = Is_M_OutdoorModel_Sales_discon(drOutdoor["Outdr_Model"].ToString());
            }
            return ret;
        }
        /// <summary>
        /// Discon_Flg is compared as text here, so only the exact value 1 marks the model as
        /// discontinued.
        /// </summary>
        public int Is_M_OutdoorModel_Sales_discon(string ps_Outdr_Model)
        {
            int ret;
            ret = 0;
            DataTable tbl;
            tbl = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_Outdr_Model));
            if (tbl.Rows.Count > 0 && tbl.Rows[0]["Discon_Flg"].ToString() == "1")
            {
                ret = -1;
            }
            return ret;
        }
        /// <summary>
        /// Returns the alternative outdoor type for the outdoor row's type, or 0 when the row is
        /// missing or its type has none.
        /// </summary>
        public int get_Alt_OutDR_Type(string ps_Series, string ps_OtdrIdx)
        {
            int ret;
            ret = 0;
            DataRow drOutdoor;
            drOutdoor = Utils._dstOutdoor.Tables[0].Rows.Find(new string[] { ps_OtdrIdx, ps_Series });
            if (drOutdoor is object)
            {
                ret = get_Alt_OutDR_Type_M_OutdrType(drOutdoor["Outdr_Type"].ToString());
            }
            return ret;
        }
        /// <summary>
        /// Yields Alt_OutDR_Type only when the type row is flagged discontinued; a type that is
        /// still sold, missing, or discontinued without an alternative gives 0.
        /// </summary>
        public int get_Alt_OutDR_Type_M_OutdrType(string ps_Outdr_Type)
        {
            int ret;
            ret = 0;
            DataTable tbl;
            tbl = ClsSTC_GLB.STC_GLB.mgo_Dba.get_M_OutdrType(ps_Outdr_Type);
            if (tbl.Rows.Count > 0 && tbl.Rows[0]["Discon_Flg"].ToString() == "1")
            {
                ret = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, tbl.Rows[0]["Alt_OutDR_Type"].ToString());
            }
            return ret;
        }

        /// <summary>
        /// Returns 0 only when the indoor unit is sold. With a positive model number, the model's
        /// spec row must exist with Discon_Flg 0 and its type must also pass
        /// Is_Sales_discontinuance_Type; without one, only the type is checked. A missing spec row,
        /// a nonzero flag or a failing type each give -1.
        /// </summary>
        public int Is_Sales_discontinuance(string ps_Series, string ps_INDR_Type, string ps_INDR_Model)
        {
            DataTable tbl;
            tbl = new DataTable();
            int ret;
            ret = -1;
            int iType;
            iType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_INDR_Type);
            int iModel;
            iModel = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_INDR_Model);
            if (iModel > 0)
            {
                tbl = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(iModel);
                if (tbl.Rows.Count > 0 && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, tbl.Rows[0]["Discon_Flg"].ToString()) == 0)
                {
                    ret = Is_Sales_discontinuance_Type(ps_Series, ps_INDR_Type);
                }
            }
            else
            {
                ret = Is_Sales_discontinuance_Type(ps_Series, ps_INDR_Type);
            }
            return ret;
        }
        /// <summary>
        /// Marks discontinuance from the type master first and then from the model's spec row; a
        /// type that does not convert to a positive number gives -1 without the model being
        /// checked.
        /// </summary>
        public int Is_Sales_discontinuance_Old(string ps_Series, string ps_INDR_Type, string ps_INDR_Model)
        {
            DataTable tbl;
            tbl = new DataTable();
            int ret;
            ret = 0;
            int iType;
            iType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_INDR_Type);
            int iModel;
            iModel = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_INDR_Model);
            if (iType > 0)
            {
                tbl = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_IndrType(ps_Series, iType);
                if (tbl is object && tbl.Rows[0]["Discon_Flg"].ToString() == "1")
                {
                    ret = -1;
                }
            }
            else
            {
                ret = -1;
            }
            if (ret == 0 && iModel > 0)
            {
                tbl = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(iModel);
                if (tbl is object && tbl.Rows[0]["Discon_Flg"].ToString() == "1")
                {
                    ret = -1;
                }
            }
            return ret;
        }
        /// <summary>
        /// Starts from -1 so that a type with no master row counts as discontinued; only a found
        /// row with Discon_Flg 0 returns 0.
        /// </summary>
        public int Is_Sales_discontinuance_Type(string ps_Series, string ps_INDR_Type)
        {
            DataTable tbl;
            tbl = new DataTable();
            int ret;
            ret = -1;
            int iType;
            iType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_INDR_Type);
            tbl = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_IndrType(ps_Series, iType);
            if (tbl.Rows.Count > 0 && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, tbl.Rows[0]["Discon_Flg"].ToString()) == 0)
            {
                ret = 0;
            }
            return ret;
        }
        /// <summary>
        /// Follows the chain of alternative indoor types until it reaches one that is not
        /// discontinued, and returns it. Returns 0 when the type has no alternative, and -1 for a
        /// negative input or when a discontinued alternative names itself. Example: type 5 with
        /// alternative 7, where 7 is discontinued with alternative 9 that is not, returns 9.
        /// </summary>
        public int Get_Alternative_Type(string ps_Series, int pi_INDR_Type)
        {
            if (pi_INDR_Type < 0)
            {
                return -1;
            }

            int ret;
            ret = 0;
            int discon_Flg;
            discon_Flg = 0;
            DataTable tbl;
            tbl = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_IndrType(ps_Series, pi_INDR_Type);
            if (tbl.Rows.Count > 0)
            {
                ret = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, tbl.Rows[0]["Alt_INDR_Type"].ToString());
            }
            // Only the alternative's flag is read; the input type's own Discon_Flg is not
            // consulted.
            if (ret != 0)
            {
                tbl = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_IndrType(ps_Series, ret);
                if (tbl.Rows.Count > 0)
                {
                    discon_Flg = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, tbl.Rows[0]["Discon_Flg"].ToString());
                }
            }
            if (discon_Flg == 1)
            {
                // A discontinued type listing itself as its alternative would recurse forever, so
                // the chain ends with -1 instead.
                if (pi_INDR_Type == ret)
                {
                    ret = -1;
                }
                else
                {
                    ret = Get_Alternative_Type(ps_Series, ret);
                }
            }
            return ret;
        }
        /// <summary>
        /// Returns -1 only for a positive remote controller type whose master row has Discon_Flg
        /// exactly 1 as text; non-positive types and missing rows give 0.
        /// </summary>
        public int Is_Sales_discontinuance_RC(int pi_RC_Type)
        {
            DataTable tbl;
            tbl = new DataTable();
            int ret;
            ret = 0;
            if (pi_RC_Type > 0)
            {
                tbl = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_RCType(pi_RC_Type);
                if (tbl.Rows.Count > 0 && tbl.Rows[0]["Discon_Flg"].ToString() == "1")
                {
                    ret = -1;
                }
            }
            return ret;
        }
        /// <summary>
        /// Classifies an indoor unit: -1 when its type is discontinued or has no master row, -2
        /// when the type is sold but the model is discontinued or has no spec row, and 0 when both
        /// are sold. The second call re-checks the type, which already passed, so a -1 from it can
        /// only come from the model.
        /// </summary>
        public int Is_Alternative_Type(string ps_Series, string ps_INDR_Type, string ps_INDR_Model)
        {
            int ret;
            ret = 0;
            ret = Is_Sales_discontinuance_Type(ps_Series, ps_INDR_Type);
            if (ret == 0)
            {
                ret = Is_Sales_discontinuance(ps_Series, ps_INDR_Type, ps_INDR_Model);
                if (ret < 0)
                {
                    ret = -2;
                }
            }
            return ret;
        }
        /// <summary>
        /// Counts signal amplifiers for networks given as {outdoor, indoor} counts, as built by
        /// CalcNetworkInfo. A network of up to 64 units needs none and leaves 64 minus its size as
        /// spare; a larger one needs one amplifier per started block of 62 units above 64 and
        /// leaves the unused part of its last block as spare. The series' controller count minus
        /// all spare then adds one amplifier per started 62.
        /// </summary>
        public int Calc_SignalAmp(List<int[]> Net400)
        {
            int base_;
            base_ = 0;
            int woverNos;
            woverNos = 0;
            int nwCnt;
            nwCnt = 0;
            for (int i = 0, loopTo = (int)(Net400.Count - 1L); i <= loopTo; i++)
            {
                if (Net400[i][0] + Net400[i][1] <= 64)
                {
                    base_ = 0;
                    woverNos += 64 - (Net400[i][0] + Net400[i][1]);
                }
                else
                {
                    // Example: 100 units exceed 64 by 36, so one amplifier is needed, and 62 minus
                    // 36 leaves 26 spare.
                    base_ = (int)Math.Ceiling((Net400[i][0] + Net400[i][1] - 64) / 62d);
                    woverNos += 62 * base_ - (Net400[i][0] + Net400[i][1] - 64);
                }
                nwCnt += base_;
            }
            // base_ is reused for the controllers left after spare capacity; a zero or negative
            // remainder adds nothing. Example: 70 controllers minus 26 spare leaves 44, which adds
            // one more amplifier.
            base_ = ClsSTC_GLB.STC_GLB.mgo_Dba.get_SumControlerNosExc(Utils._Series) - woverNos;
            if (base_ > 0)
            {
                base_ = (int)Math.Ceiling(base_ / 62d);
            }
            else
            {
                base_ = 0;
            }
            return nwCnt + base_;
        }
        /// <summary>
        /// Counts one amplifier per full block of 62 units, minus one when the total is an exact
        /// multiple of 62. Examples: 61 gives 0, 62 gives 0, 63 gives 1, 124 gives 1, 125 gives 2;
        /// a total of 0 gives -1.
        /// </summary>
        public int Calc_SignalAmp(int pi_OutdoorNos, int pi_IndoorNos)
        {
            int ret;
            ret = (int)Math.Floor((pi_IndoorNos + pi_OutdoorNos) / 62d);
            if ((pi_IndoorNos + pi_OutdoorNos) % 62 == 0)
            {
                ret -= 1;
            }
            return ret;
        }
        /// <summary>
        /// Splits the series' connected outdoor units, in query order, into networks so that a
        /// network stays within OutrMaxNos outdoor units and wi_InnrMaxNos indoor units, and
        /// returns each network as {outdoor count, indoor count}. An outdoor unit counts as many
        /// units as it has combination rows.
        /// </summary>
        public List<int[]> CalcNetworkInfo(string ps_Series, int OutrMaxNos, int wi_InnrMaxNos)
        {
            int totalOutdrCnt;
            totalOutdrCnt = 0;
            int totalInndrCnt;
            totalInndrCnt = 0;
            bool O_overFlg;
            O_overFlg = false;
            bool I_overFlg;
            I_overFlg = false;
            List<int[]> aiNetwork;
            aiNetwork = new List<int[]>();
            DataTable dttblOutdr;
            dttblOutdr = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_ConnectedOutdrData(ps_Series);
            for (int i = 0, loopTo = (int)(dttblOutdr.Rows.Count - 1L); i <= loopTo; i++)
            {
                string strOutModel;
                strOutModel = dttblOutdr.Rows[i]["Outdr_Model"].ToString();
                int OutrCnt;
                OutrCnt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombineName(strOutModel).Rows.Count;
                string strOutrIndex;
                strOutrIndex = dttblOutdr.Rows[i]["Outdr_Index"].ToString();
                int InrCnt;
                InrCnt = ClsSTC_GLB.STC_GLB.mgo_Dba.get_AllIndoorNos(ps_Series, strOutrIndex);
                if (totalOutdrCnt + OutrCnt > OutrMaxNos)
                {
                    O_overFlg = true;
                }
                if (totalInndrCnt + InrCnt > wi_InnrMaxNos)
                {
                    I_overFlg = true;
                }
                // When adding the current unit would exceed either limit, the running totals are
                // closed as a network and the current unit opens the next one. Example: an outdoor
                // limit of 2 with three units of 1 gives a network of 2 and then one of 1.
                if (O_overFlg | I_overFlg)
                {
                    int[] aiData;
                    aiData = new int[2] { totalOutdrCnt, totalInndrCnt };
                    aiNetwork.Add(aiData);
                    O_overFlg = false;
                    I_overFlg = false;
                    totalOutdrCnt = OutrCnt;
                    totalInndrCnt = InrCnt;
                }
                else
                {
                    totalOutdrCnt += OutrCnt;
                    totalInndrCnt += InrCnt;
                }
            }
            // Adds the last open network; with no connected outdoor units the list stays empty.
            if (totalOutdrCnt > 0 || totalInndrCnt > 0)
            {
                int[] aiData;
                aiData = new int[2] { totalOutdrCnt, totalInndrCnt };
                aiNetwork.Add(aiData);
            }
            return aiNetwork;
        }
        /// <summary>
        /// Returns Hist_No of the first row in the local history XML, or 0 when the file is missing
        /// or holds no rows.
        /// </summary>
        public int Read_LocalHistoryData()
        {
            int rethistno;
            rethistno = 0;
            string strFileName;
            strFileName = Path.Combine(Application.StartupPath, Utils._LocalHistoryXML);
            if (File.Exists(strFileName))
            {
                DataSet ds;
                ds = new DataSet();
                ds.ReadXml(strFileName);
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    rethistno = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ds.Tables[0].Rows[0]["Hist_No"].ToString());
                }
            }
            return rethistno;
        }

        /// <summary>
        /// Reads the host history XML. A negative pi_Hist_No selects the enabled entry (AblFlag
        /// True) with the highest number, returns its Update value and writes its number back
        /// through pi_Hist_No; any other value looks up that entry and returns its Update value, or
        /// empty when absent. A missing file gives empty.
        /// </summary>
        public string Read_LatestDateFromHistoryXML(ref int pi_Hist_No)
        {
            string Ret = "";
            string strFileName;
            strFileName = Path.Combine(Application.StartupPath, Utils._HistoryXML);
            if (System.IO.File.Exists(strFileName))
            {
                try
                {
                    var ds = new System.Data.DataSet();
                    ds.ReadXml(strFileName);
                    if (ds.Tables.Count > 0)
                    {
                        var dt = ds.Tables[0].Copy();
                        dt.PrimaryKey = new System.Data.DataColumn[] { dt.Columns["Hist_No"] };
                        if (pi_Hist_No < 0)
                        {
                            // Hist_No is read from XML as text, where 10 sorts before 9, so a
                            // numeric copy column is added for sorting.
                            dt.Columns.Add("intHistNo", typeof(int));
                            for (int i = 0, loopTo = dt.Rows.Count - 1; i <= loopTo; i++)
                                dt.Rows[i]["intHistNo"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[i]["Hist_No"].ToString());
                            var dv = new System.Data.DataView(dt);
                            dv.RowFilter = "AblFlag = True";
                            dv.Sort = "intHistNo";
                            Ret = dv[dv.Count - 1]["Update"].ToString();
                            pi_Hist_No = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dv[dv.Count - 1]["Hist_No"].ToString());
                        }
                        else
                        {
                            // The primary key is the text column, so the number is turned into
                            // text to find the row.
                            var dr = dt.Rows.Find(new[] { pi_Hist_No.ToString() });
                            if (dr is object)
                            {
                                Ret = dr["Update"].ToString();
                            }
                        }
                    }
                }
                catch
                {
                    // Any exception while reading or selecting deletes the history file, and the
                    // method returns an empty string.
                    var fileinfo = new System.IO.FileInfo(strFileName);
                    fileinfo.Delete();
                }
            }
            return Ret;
        }

        /// <summary>
        /// Returns the row with the highest numeric Hist_No from the host history XML, whether
        /// enabled or not, or null when the file is missing or has no rows. Unlike
        /// Read_LatestDateFromHistoryXML, read errors are not caught here.
        /// </summary>
        public DataRow Get_LatestHistoryFromHostHistory()
        {
            DataRow retDr = null;
            string strFileName = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, Utils._HistoryXML);
            if (System.IO.File.Exists(strFileName))
            {
                var ds = new System.Data.DataSet();
                ds.ReadXml(strFileName);
                if (ds.Tables.Count > 0)
                {
                    var dt = ds.Tables[0].Copy();
                    dt.PrimaryKey = new System.Data.DataColumn[] { dt.Columns["Hist_No"] };
                    dt.Columns.Add("intHistNo", typeof(int));
                    for (int i = 0, loopTo = dt.Rows.Count - 1; i <= loopTo; i++)
                        dt.Rows[i]["intHistNo"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[i]["Hist_No"].ToString());
                    var dv = new System.Data.DataView(dt);
                    // A descending numeric sort puts the latest entry at index 0.
                    dv.Sort = "intHistNo DESC";
                    if (dv.Count > 0)
                    {
                        retDr = dv[0].Row;
                    }
                }
            }
            return retDr;
        }
    }
}
