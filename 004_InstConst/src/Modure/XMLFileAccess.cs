/*
 * Unpacks one combined data file into separate XML files in the same folder, then loads each file
 * into a DataSet and hands its first table to the database layer STC_GLB.mgo_Dba in a fixed order
 * (preferences, project, outdoor tables, indoor tables and the remaining tables). Older table
 * layouts are brought up to date by adding any missing columns before insertion. The shared state
 * lives in Utils: _argFolder, _dtPrefernce, _dtProject and _dstOutdoor. Several steps switch the
 * active database connection and must restore it afterwards. The extracted files are deleted at
 * the end, and the method returns an int code that callers use to tell success from the various
 * failure cases.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Text;
using Inst_Const.Forms;
using static Inst_Const.ClsSTC_GLB;

namespace Inst_Const.Modure
{
    public partial class XMLFileAccess
    {
        /// <summary>
        /// XMLデータファイルの読み込み
        /// </summary>
        /// <param name="ws_FileName">XMLデータファイル名</param>
        public int ReadXML_File(string ws_FileName)
        {
            // Return codes: the piece count when the header does not match the body, 99 for a
            // rejected file name, 96 for a destination mismatch and 97 for data of a new version.
            // Otherwise the result is the number of required XML files that were missing, so 0
            // means every one was found. Example: if only the project file and the controllers
            // file are absent, the method returns 2.
            CommonModule mco_CommonModule = new CommonModule();
            UnitConversion llo_Conv = new UnitConversion();
            // Accumulates the return code. Each required file that is missing adds 1, and the
            // special codes 96 and 97 replace the count.
            int woo_errCode = 0;
            // Stays empty when the path has no directory separator. In that case nothing is
            // unpacked, and every Path.Combine below yields the bare file name, so the files are
            // looked up relative to the current directory.
            string strPath = "";

            // The progress form must be closed and disposed on every return path. Each early
            // return below does this before leaving.
            ProgressBar_Form woo_frm = new ProgressBar_Form();

            woo_frm.Title = STC_GLB.mgo_Dba.Get_Language(195);
            woo_frm.TopMost = true;
            woo_frm.Show();
            woo_frm.IncreasePGB();
            
            // The folder part of the path becomes the working folder for every extracted and
            // loaded file, and it is also published through Utils._argFolder.
            var idx = ws_FileName.LastIndexOf(Path.DirectorySeparatorChar);
            if (idx >= 0)
            {
                strPath = ws_FileName.Substring(0, idx);
                string ws_lastChar = strPath.Substring(strPath.Length - 1, 1);
                // A root path such as "C:\data.xml" leaves strPath as "C:". Without the added
                // backslash, Path.Combine would produce "C:name", which is drive-relative instead
                // of rooted at the drive.
                if (ws_lastChar == Path.VolumeSeparatorChar.ToString())
                {
                    strPath += "\\";
                }
                Utils._argFolder = strPath;

                // 読み込み用にファイルオープン
                var rd = new StreamReader(ws_FileName, Encoding.GetEncoding("utf-8"));

                // The whole file is split on gs_separator. Piece 0 is a header listing the file
                // names, and pieces 1..n hold the contents of those files in the same order.
                var arrValue = Utils.Split(rd.ReadToEnd(), gs_separator, true);
                rd.Close();
                var pattern = "\r\n";
                // The header holds one file name per CRLF-separated line.
                var strInfo = Utils.Split(arrValue[0], pattern, true);

                // There must be exactly one body piece per header name. Example: a header naming 2
                // files needs the content to split into 3 pieces; anything else returns the piece
                // count.
                if (strInfo.Length != arrValue.Length - 1)
                {
                    woo_frm.Close();
                    woo_frm.Dispose();
                    // 不正ファイル
                    return arrValue.Length;
                }

                // Writes piece ii+1 to the file named on header line ii.
                for (int ii = 0; ii < strInfo.Length; ii++)
                {
                    woo_frm.IncreasePGB();
                    // A rejected name stops the loop with 99 before its file is written. Files
                    // written by earlier iterations stay on disk.
                    if(!isValidFileName(strInfo[ii]))
                    {
                        woo_frm.Close();
                        woo_frm.Dispose();
                        // 不正ファイル
                        return 99;
                    }
                    // Overwrites the parameter, which is no longer needed, with the target path
                    // for this piece.
                    ws_FileName = Path.Combine(strPath, strInfo[ii]);
                    // 書き込み用にファイルオープン
                    var s = new StreamWriter(ws_FileName, false, Encoding.GetEncoding("utf-8"));
                    // The writer replaces any existing file. The piece is written with
                    // gs_separator in front of it again, since that separator preceded it in the
                    // combined file.
                    s.Write(gs_separator + arrValue[ii + 1]);
                    s.Close();
                }
            }

            // PrefernceMDB読み込み
            var sf1 = Path.Combine(strPath, gs_fs[0]);
            if (File.Exists(sf1))
            {
                // The imported table 0 replaces Utils._dtPrefernce further down. The local values
                // read before that are written back so that machine-specific settings survive the
                // import.
                var dstLoad1 = new DataSet();
                dstLoad1.ReadXml(sf1);

                if (dstLoad1.Tables.Count > 0)
                {
                    // The brand is taken from the preferences currently in memory, before they are
                    // replaced, and passed to make_BrandChangeFile.
                    var curBrand = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
                    make_BrandChangeFile(curBrand);
                    var ws_CSVPath = Utils._dtPrefernce.Rows[0]["CSVFldr"].ToString();
                    var ws_DXTPath1 = Utils._dtPrefernce.Rows[0]["DXT1Fldr"].ToString();
                    var ws_DXTPath2 = Utils._dtPrefernce.Rows[0]["DXT2Fldr"].ToString();
                    var woo_District = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["District"].ToString());
                    var woo_Destination = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString());
                    var ws_WordOutPath = Utils._dtPrefernce.Rows[0]["WordFldr"].ToString();
                    var ws_DataPath = Utils._dtPrefernce.Rows[0]["DataFldr"].ToString();
                    var ws_IndrName = Utils._dtPrefernce.Rows[0]["IndoorName"].ToString();
                    var ws_OtdrName = Utils._dtPrefernce.Rows[0]["OutdoorName"].ToString();
                    // The optional settings default to empty, 0 or 80 when the local preferences
                    // lack the column, so older local layouts still load.
                    var ws_OAU_Name = "";
                    var ws_DX_Name = "";
                    var ws_FutureUnit_Name = "";
                    var woo_FutureUnit_Use = 0;
                    var woo_FutureUnit_Report = 0;
                    if (Utils._dtPrefernce.Columns.Contains("OAU_Name"))
                        ws_OAU_Name = Utils._dtPrefernce.Rows[0]["OAU_Name"].ToString();
                    if (Utils._dtPrefernce.Columns.Contains("DX_Name"))
                        ws_DX_Name = Utils._dtPrefernce.Rows[0]["DX_Name"].ToString();
                    if (Utils._dtPrefernce.Columns.Contains("FutureUnit_Name"))
                        ws_FutureUnit_Name = Utils._dtPrefernce.Rows[0]["FutureUnit_Name"].ToString();
                    if (Utils._dtPrefernce.Columns.Contains("FutureUnit_Use"))
                        woo_FutureUnit_Use = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["FutureUnit_Use"].ToString());
                    if (Utils._dtPrefernce.Columns.Contains("FutureUnit_Report"))
                        woo_FutureUnit_Report = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["FutureUnit_Report"].ToString());

                    var wi_AutoBackup = 0;
                    if (Utils._dtPrefernce.Columns.Contains("AutoBackup"))
                        wi_AutoBackup = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["AutoBackup"].ToString());

                    var woo_MDB_VerDate = 0;
                    if (Utils._dtPrefernce.Columns.Contains("MDB_VerDate"))
                        woo_MDB_VerDate = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["MDB_VerDate"].ToString());

                    var woo_Parcial_C = 80;
                    if (Utils._dtPrefernce.Columns.Contains("Parcial_C"))
                        woo_Parcial_C = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Parcial_C"].ToString());

                    // The value read here is not stored.
                    if (Utils._dtPrefernce.Columns.Contains("Parcial_H"))
                        STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Parcial_H"].ToString());


                    // Compares the imported first row's Destination with the local one read above.
                    if (STC_GLB.Cnvrt_int(0, dstLoad1.Tables[0].Rows[0]["Destination"].ToString()) != woo_Destination)
                    {
                        //地域が異なる時はエラー
                        woo_errCode = 96;
                    }

                    // On a mismatch the extracted files are deleted and nothing is imported, so
                    // the database and Utils._dtPrefernce keep their current contents.
                    if (woo_errCode == 96)
                    {    
                        // macファイル削除
                        var strFileName = ConbineXMLFileName();
                        Delete_EachXML(strPath, strFileName);

                        woo_frm.Close();
                        woo_frm.Dispose();
                        return woo_errCode;
                    }

                    // From here on, the row holds the imported values. The local folders, names
                    // and flags saved above are then written back over the imported ones.
                    Utils._dtPrefernce = dstLoad1.Tables[0].Copy();
                    Utils._dtPrefernce.Rows[0]["CSVFldr"] = ws_CSVPath;
                    Utils._dtPrefernce.Rows[0]["DXT1Fldr"] = ws_DXTPath1;
                    Utils._dtPrefernce.Rows[0]["DXT2Fldr"] = ws_DXTPath2;
                    if (!Utils._dtPrefernce.Columns.Contains("District"))
                    {
                        // バージョン違い
                        Utils._dtPrefernce.Columns.Add("District", typeof(int));
                        Utils._dtPrefernce.Rows[0]["District"] = woo_District;
                    }
                    Utils._dtPrefernce.Rows[0]["Destination"] = woo_Destination;
                    Utils._dtPrefernce.Rows[0]["District"] = woo_District;
                    if (!Utils._dtPrefernce.Columns.Contains("Press"))
                    {
                        // バージョン違い
                        Utils._dtPrefernce.Columns.Add("Press", typeof(int));
                        Utils._dtPrefernce.Rows[0]["Press"] = 0;
                    }
                    if (!Utils._dtPrefernce.Columns.Contains("DataFldr"))
                    {
                        // バージョン違い
                        Utils._dtPrefernce.Columns.Add("DataFldr", typeof(string));
                        Utils._dtPrefernce.Rows[0]["DataFldr"] = "";
                    }
                    // The four OAU/DX columns are added together, keyed on OAU_Name alone. The
                    // code assumes a file lacking OAU_Name also lacks the other three.
                    if (!Utils._dtPrefernce.Columns.Contains("OAU_Name"))
                    {
                        // バージョン違い
                        Utils._dtPrefernce.Columns.Add("OAU_Name", typeof(string));
                        Utils._dtPrefernce.Columns.Add("DX_Name", typeof(string));
                        Utils._dtPrefernce.Columns.Add("OAU_Use", typeof(int));
                        Utils._dtPrefernce.Columns.Add("DX_Use", typeof(int));

                        Utils._dtPrefernce.Rows[0]["OAU_Name"] = "";
                        Utils._dtPrefernce.Rows[0]["DX_Name"] = "";
                        Utils._dtPrefernce.Rows[0]["OAU_Use"] = 0;
                        Utils._dtPrefernce.Rows[0]["DX_Use"] = 0;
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
                        Utils._dtPrefernce.Rows[0]["Parcial_C"] = woo_Parcial_C;
                    }
                    // A newly added Parcial_H column gets the Parcial_C value captured earlier (80
                    // when the local preferences had no Parcial_C).
                    if (!Utils._dtPrefernce.Columns.Contains("Parcial_H"))
                    {
                        Utils._dtPrefernce.Columns.Add("Parcial_H", typeof(int));
                        Utils._dtPrefernce.Rows[0]["Parcial_H"] = woo_Parcial_C;
                    }

                    Utils._dtPrefernce.Rows[0]["WordFldr"] = ws_WordOutPath;
                    Utils._dtPrefernce.Rows[0]["DataFldr"] = ws_DataPath;
                    Utils._dtPrefernce.Rows[0]["IndoorName"] = ws_IndrName;
                    Utils._dtPrefernce.Rows[0]["OutdoorName"] = ws_OtdrName;
                    Utils._dtPrefernce.Rows[0]["OAU_Name"] = ws_OAU_Name;
                    Utils._dtPrefernce.Rows[0]["DX_Name"] = ws_DX_Name;
                    Utils._dtPrefernce.Rows[0]["FutureUnit_Name"] = ws_FutureUnit_Name;
                    // The future-unit flags are raised to 1 when the local setting is 1. Otherwise
                    // the imported value, or the 0 set for a newly added column, is kept.
                    if (woo_FutureUnit_Use == 1)
                        Utils._dtPrefernce.Rows[0]["FutureUnit_Use"] = 1;
                    if (woo_FutureUnit_Report == 1)
                        Utils._dtPrefernce.Rows[0]["FutureUnit_Report"] = 1;

                    Utils._dtPrefernce.Rows[0]["AutoBackup"] = wi_AutoBackup;

                    Utils._dtPrefernce.Rows[0]["MDB_VerDate"] = woo_MDB_VerDate;
                    // Persists the merged preferences.
                    Utils.WriteConfig();
                }
                else
                {
                    // 読み込み失敗
                    Utils.ReadConfig();
                }
            }
            else
            {
                // A missing preference file counts as one error, and the preferences are reloaded
                // from the configuration instead.
                woo_errCode++;
                Utils.ReadConfig();
            }

            if (!mco_CommonModule.ExistPrefernceMdb(0))
            {
                // indoorDataの地域が指定地域と一致するかチェックするように変更している（GL12016）ため、districtが0では一致しなくなってしまう
                Utils._dtPrefernce.Rows[0]["District"] = System.DBNull.Value;
            }
            // Runs after the District adjustment above, so it sees either the kept District value
            // or DBNull.
            mco_CommonModule.set_Prefernce_District();


            // 使用する接続情報指定
            var destiNation = Convert.ToInt32(Utils._dtPrefernce.Rows[0]["Destination"].ToString());
            STC_GLB.mgo_Ini.ChangeMDB(destiNation);
            var ls_mdbKind = STC_GLB.mgo_Ini.mgs_Access; // 開始前の接続先 

            // The language is switched after the preferences, and with them the destination, have
            // been settled.
            woo_frm.IncreasePGB();
            UnitConversion converter = new UnitConversion();
            converter.ChangeLangage();


            // ProjectMDB読み込み
            sf1 = Path.Combine(strPath, gs_fs[8]);
            if (File.Exists(sf1))
            {
                var dstLoad2 = new DataSet();
                dstLoad2.ReadXml(sf1);

                if (dstLoad2.Tables.Count > 0)
                {
                    // Only the first table of the file is used. A project file that is absent
                    // leaves the previous Utils._dtProject in place, while an empty one sets it to
                    // null.
                    Utils._dtProject = dstLoad2.Tables[0].Copy();
                    if (!Utils._dtProject.Columns.Contains("Company"))
                        Utils._dtProject.Columns.Add("Company", typeof(string));
                    if (!Utils._dtProject.Columns.Contains("your_mail"))
                        Utils._dtProject.Columns.Add("your_mail", typeof(string));


                    if (!Utils._dtProject.Columns.Contains("voltage"))
                        Utils._dtProject.Columns.Add("voltage", typeof(int));

                    // Records whether any display or wiring column was newly created. Only then
                    // are its values filled in by Update_D_Project_PwLine for the first row, which
                    // must exist.
                    bool isAdd = false;
                    if (!Utils._dtProject.Columns.Contains("dsp_Cable"))
                    {
                        Utils._dtProject.Columns.Add("dsp_Cable", typeof(int));
                        isAdd = true;
                    }
                    if (!Utils._dtProject.Columns.Contains("dsp_MCA"))
                    {
                        Utils._dtProject.Columns.Add("dsp_MCA", typeof(int));
                        isAdd = true;
                    }
                    if (!Utils._dtProject.Columns.Contains("dsp_Breaker"))
                    {
                        Utils._dtProject.Columns.Add("dsp_Breaker", typeof(int));
                        isAdd = true;
                    }
                    if (!Utils._dtProject.Columns.Contains("dsp_Voltage"))
                    {
                        Utils._dtProject.Columns.Add("dsp_Voltage", typeof(int));
                        isAdd = true;
                    }
                    if (!Utils._dtProject.Columns.Contains("WiringPline"))
                    {
                        Utils._dtProject.Columns.Add("WiringPline", typeof(int));
                        isAdd = true;
                    }
                    if (isAdd)
                    {
                        // The row is passed by ref, so the method may replace which row object the
                        // local refers to. The table itself is not reassigned.
                        DataRow ldr_PjRow = Utils._dtProject.Rows[0];
                        mco_CommonModule.Update_D_Project_PwLine(ref ldr_PjRow);
                    }

                }
                else
                {
                    Utils._dtProject = null;
                }
            }
            else
            {
                woo_errCode++;
            }
            // Called even when _dtProject is null or still holds the earlier project.
            STC_GLB.mgo_Dba.Ins_Project(Utils._dtProject);
            if (Utils._dtProject != null)
            {
                // The project voltage is applied to related tables on the current connection
                // first. Connection 1 is updated only if that first update did not return a
                // negative result.
                var woo_voltage = STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["voltage"].ToString());
                if (STC_GLB.mgo_Dba.Update_voltage_RelatedTable(woo_voltage) < 0)
                {
                    MessageBox.Show("Error!! Working voltage ");
                }
                else
                {
                    mco_CommonModule.ChangeConnectMDB(1);
                    if (STC_GLB.mgo_Dba.Update_voltage_RelatedTable(woo_voltage) < 0)
                    {
                        MessageBox.Show("Error!! Working voltage ");
                    }
                }
                // Switches back to connection 0 and updates the user default voltage, whichever
                // branch ran above.
                mco_CommonModule.ChangeConnectMDB(0);
                mco_CommonModule.Change_UserDefault_Voltage(woo_voltage);
            }
            woo_frm.IncreasePGB();
            // AddProjectMDB読み込み
            DataTable[] ldtl_OutDr = new DataTable[5];
            for (var i = 0; i < 5; i++)
            {
                sf1 = Path.Combine(strPath, gs_fs[i + 1]);
                if (File.Exists(sf1))
                {
                    var dstLoad = new DataSet();
                    dstLoad.ReadXml(sf1);

                    if (dstLoad.Tables.Count > 0)
                    {
                        ldtl_OutDr[i] = dstLoad.Tables[0].Copy();
                        // Only the first outdoor table gets the missing-column upgrade. The other
                        // four are inserted as read.
                        if (i == 0)
                        {
                            if (!ldtl_OutDr[i].Columns.Contains("OAU_CntPct"))
                                ldtl_OutDr[i].Columns.Add("OAU_CntPct", typeof(string));

                            if (!ldtl_OutDr[i].Columns.Contains("SlmPPFlg"))
                                ldtl_OutDr[i].Columns.Add("SlmPPFlg", typeof(int));

                            if (!ldtl_OutDr[i].Columns.Contains("SlmActPLength"))
                                ldtl_OutDr[i].Columns.Add("SlmActPLength", typeof(double));

                            if (!ldtl_OutDr[i].Columns.Contains("SlmAppFlg"))
                                ldtl_OutDr[i].Columns.Add("SlmAppFlg", typeof(int));

                            if (!ldtl_OutDr[i].Columns.Contains("SlmSuccess"))
                                ldtl_OutDr[i].Columns.Add("SlmSuccess", typeof(int));

                            if (!ldtl_OutDr[i].Columns.Contains("PercialFlg"))
                                ldtl_OutDr[i].Columns.Add("PercialFlg", typeof(int));

                            if (!ldtl_OutDr[i].Columns.Contains("Parcial_C"))
                                ldtl_OutDr[i].Columns.Add("Parcial_C", typeof(int));

                            if (!ldtl_OutDr[i].Columns.Contains("Parcial_H"))
                                ldtl_OutDr[i].Columns.Add("Parcial_H", typeof(int));

                            if (!ldtl_OutDr[i].Columns.Contains("IndoorParcial_C"))
                                ldtl_OutDr[i].Columns.Add("IndoorParcial_C", typeof(int));

                            if (!ldtl_OutDr[i].Columns.Contains("IndoorParcial_H"))
                                ldtl_OutDr[i].Columns.Add("IndoorParcial_H", typeof(int));
                        }
                    }
                    else
                    {
                        ldtl_OutDr[i] = null;
                    }
                }
                else
                {
                    woo_errCode++;
                    ldtl_OutDr[i] = null;
                }
                woo_frm.IncreasePGB();
            }

            if (ldtl_OutDr[0] != null)
            {
                // Utils._dstOutdoor gets its own copy, keyed on Outdr_Index plus Series. The copy
                // is taken before realActPLength is added below, so it gains that column only if
                // the file already had it.
                Utils._dstOutdoor = new DataSet("Outdoor");
                Utils._dstOutdoor.Tables.Add(ldtl_OutDr[0].Copy());
                Utils._dstOutdoor.Tables[0].PrimaryKey = new DataColumn[] { Utils._dstOutdoor.Tables[0].Columns["Outdr_Index"], Utils._dstOutdoor.Tables[0].Columns["Series"] };

                //20150715 GL7 配管温度・長さデータ対応
                if (!ldtl_OutDr[0].Columns.Contains("realActPLength"))
                {
                    // This column is added to the table that Ins_Outdoor receives next.
                    ldtl_OutDr[0].Columns.Add("realActPLength", typeof(double));
                }

            }
            STC_GLB.mgo_Dba.Ins_Outdoor("", ldtl_OutDr[0]);
            woo_frm.IncreasePGB();
            STC_GLB.mgo_Dba.Ins_ConnectInfo("", ldtl_OutDr[1]);
            woo_frm.IncreasePGB();
            STC_GLB.mgo_Dba.Ins_OutdoorPipeLength("", ldtl_OutDr[2]);
            woo_frm.IncreasePGB();
            STC_GLB.mgo_Dba.Ins_IndoorPipeLength("", ldtl_OutDr[3]);
            woo_frm.IncreasePGB();
            // Runs on the wiring table before it is inserted.
            Prohibit_WiringGr(ldtl_OutDr[4]);
            STC_GLB.mgo_Dba.Ins_WiringInfo("", ldtl_OutDr[4]);
            woo_frm.IncreasePGB();

            // AddIndoorMDB読み込み
            DataTable[] ldtl_Indr = new DataTable[2];
            for (var i = 0; i < 2; i++)
            {
                sf1 = Path.Combine(strPath, gs_fs[i + 6]);
                if (File.Exists(sf1))
                {
                    var dstLoad = new DataSet();
                    dstLoad.ReadXml(sf1);

                    if (dstLoad.Tables.Count > 0)
                    {
                        ldtl_Indr[i] = dstLoad.Tables[0].Copy();
                        // Only the first indoor table gets the missing-column upgrade. Its CHFlag
                        // column is needed later by Set_DIndoor_CHFlag.
                        if (i == 0)
                        {
                            if (!ldtl_Indr[i].Columns.Contains("Idx_Inside_C"))
                                ldtl_Indr[i].Columns.Add("Idx_Inside_C", typeof(int));

                            if (!ldtl_Indr[i].Columns.Contains("Idx_Inside_H"))
                                ldtl_Indr[i].Columns.Add("Idx_Inside_H", typeof(int));

                            if (!ldtl_Indr[i].Columns.Contains("Name_Index"))
                                ldtl_Indr[i].Columns.Add("Name_Index", typeof(int));

                            if (!ldtl_Indr[i].Columns.Contains("CUnt_Model"))
                                ldtl_Indr[i].Columns.Add("CUnt_Model", typeof(string));

                            if (!ldtl_Indr[i].Columns.Contains("CUnt_PictNo"))
                                ldtl_Indr[i].Columns.Add("CUnt_PictNo", typeof(int));

                            if (!ldtl_Indr[i].Columns.Contains("Discg_DBT_C"))
                                ldtl_Indr[i].Columns.Add("Discg_DBT_C", typeof(double));

                            if (!ldtl_Indr[i].Columns.Contains("Discg_WBT_C"))
                                ldtl_Indr[i].Columns.Add("Discg_WBT_C", typeof(double));

                            if (!ldtl_Indr[i].Columns.Contains("Discg_DBT_H"))
                                ldtl_Indr[i].Columns.Add("Discg_DBT_H", typeof(double));

                            if (!ldtl_Indr[i].Columns.Contains("DXK_HtExchng"))   // GL12016
                                ldtl_Indr[i].Columns.Add("DXK_HtExchng", typeof(double));

                            if (!ldtl_Indr[i].Columns.Contains("Level_ID"))   // GL13001
                                ldtl_Indr[i].Columns.Add("Level_ID", typeof(int));

                            if (!ldtl_Indr[i].Columns.Contains("CHFlag"))   // GL13001
                                ldtl_Indr[i].Columns.Add("CHFlag", typeof(int));

                            if (!ldtl_Indr[i].Columns.Contains("FutureFlag"))   // GL13001
                                ldtl_Indr[i].Columns.Add("FutureFlag", typeof(int));

                            if (!ldtl_Indr[i].Columns.Contains("PercialFlg"))
                                ldtl_Indr[i].Columns.Add("PercialFlg", typeof(int));
                        }
                    }
                    else
                    {
                        ldtl_Indr[i] = null;
                    }
                }
                else
                {
                    woo_errCode++;
                    ldtl_Indr[i] = null;
                }
                woo_frm.IncreasePGB();
            }

            // Three steps run in order before the indoor insert: the model change, the switch to
            // connection 0, and the discharge-temperature step. The last one takes the table by
            // ref and may replace it.
            Change_JSiries_IndoorModel(ldtl_Indr[0]);
            mco_CommonModule.ChangeConnectMDB(0);
            llo_Conv.Set_DischargeTemp(ref ldtl_Indr[0]);
            STC_GLB.mgo_Dba.Ins_Indoor("", ldtl_Indr[0]);
            woo_frm.IncreasePGB();
            STC_GLB.mgo_Dba.Ins_IndoorOption("", ldtl_Indr[1]);
            woo_frm.IncreasePGB();


            // ControllersMDB読み込み
            sf1 = Path.Combine(strPath, gs_fs[9]);
            DataTable dttb_Controllers;
            if (File.Exists(sf1))
            {
                var dstLoad = new DataSet();
                dstLoad.ReadXml(sf1);
                if (dstLoad.Tables.Count > 0)
                {
                    dttb_Controllers = dstLoad.Tables[0].Copy();
                }
                else
                {
                    dttb_Controllers = null;
                }
            }
            else
            {
                woo_errCode++;
                dttb_Controllers = null;
            }

            STC_GLB.mgo_Dba.Ins_Controllers(dttb_Controllers);
            woo_frm.IncreasePGB();

            // D_UpdateInfo読み込み
            sf1 = Path.Combine(strPath, gs_fs[10]);
            DataTable dttb_UpdateInfo;
            if (File.Exists(sf1))
            {
                var dstLoad = new DataSet();
                dstLoad.ReadXml(sf1);
                if (dstLoad.Tables.Count > 0)
                {
                    dttb_UpdateInfo = dstLoad.Tables[0].Copy();
                }
                else
                {
                    dttb_UpdateInfo = null;
                }
            }
            else
            {
                woo_errCode++;
                dttb_UpdateInfo = null;
            }
            STC_GLB.mgo_Dba.Ins_D_UpdateInfo(dttb_UpdateInfo);
            woo_frm.IncreasePGB();
            // dttb_UpdateInfo is reused for every remaining table, so it is cleared between
            // sections to keep one table from reaching the next insert.
            dttb_UpdateInfo = null;

            // D_UserOption読み込み
            sf1 = Path.Combine(strPath, gs_fs[11]);
            if (File.Exists(sf1))
            {
                var dstLoad = new DataSet();
                dstLoad.ReadXml(sf1);
                if (dstLoad.Tables.Count > 0)
                {
                    dttb_UpdateInfo = dstLoad.Tables[0].Copy();
                }
                else
                {
                    dttb_UpdateInfo = null;
                }
            }
            else
            {
                // D_UserOption.xmlなしでＯＫ
                dttb_UpdateInfo = null;
            }
            // The user-option table, possibly null, is passed with the flag true.
            STC_GLB.mgo_Dba.Ins_D_UserOption(dttb_UpdateInfo, true);
            woo_frm.IncreasePGB();
            dttb_UpdateInfo = null;

            // ConnectRBInfo読み込み
            sf1 = Path.Combine(strPath, gs_fs[12]);
            // ファイル變更對應（變更前のデータを救済だけなので相対パスでよい）
            if (!File.Exists(sf1))
            {
                // Falls back to a file under another name. It is renamed to the expected name so
                // the normal load below picks it up. Neither name being present is not counted as
                // an error.
                string altPath = Path.Combine(strPath, "RbCnct,XML");
                if (File.Exists(altPath))
                {
                    File.Move(altPath, sf1);
                    File.Delete(altPath);
                }
            }
            // -----
            if (File.Exists(sf1))
            {
                var dstLoad = new DataSet();
                dstLoad.ReadXml(sf1);
                if (dstLoad.Tables.Count > 0)
                {
                    dttb_UpdateInfo = dstLoad.Tables[0].Copy();
                }
                else
                {
                    dttb_UpdateInfo = null;
                }
            }
            else
            {
                dttb_UpdateInfo = null;
            }
            // A missing or empty file passes null here and skips the CHFlag step below.
            STC_GLB.mgo_Dba.Ins_ConnectRBInfo("", dttb_UpdateInfo);
            woo_frm.IncreasePGB();

            //GL12016 フロア内CH制限フラグの書き込み
            Set_DIndoor_CHFlag(ldtl_Indr[0], dttb_UpdateInfo);

            // Ins_Indoor has already stored the indoor rows, so Set_DIndoor_CHFlag must follow it;
            // it stores each flagged row again individually.
            dttb_UpdateInfo = null;

            // D_Est_Header_Footer読み込み
            sf1 = Path.Combine(strPath, gs_fs[13]);
            if (File.Exists(sf1))
            {
                var dstLoad = new DataSet();
                dstLoad.ReadXml(sf1);
                if (dstLoad.Tables.Count > 0)
                {
                    dttb_UpdateInfo = dstLoad.Tables[0].Copy();
                    if (!dttb_UpdateInfo.Columns.Contains("F_Data"))
                    {
                        dttb_UpdateInfo.Columns.Add("F_Data", typeof(string));
                    }
                }
                else
                {
                    dttb_UpdateInfo = null;
                }
            }
            else
            {
                dttb_UpdateInfo = null;
            }
            STC_GLB.mgo_Dba.Ins_D_Est_Header_Footer(dttb_UpdateInfo);
            woo_frm.IncreasePGB();
            dttb_UpdateInfo = null;

            // MDB Estination読み込み
            STC_GLB.mgo_Dba.Delete_D_Estination(dttb_UpdateInfo);
            sf1 = Path.Combine(strPath, gs_fs[14]);
            if (File.Exists(sf1))
            {
                var dstLoad = new DataSet();
                dstLoad.ReadXml(sf1);
                if (dstLoad.Tables.Count > 0)
                {
                    dttb_UpdateInfo = dstLoad.Tables[0].Copy();
                }
                else
                {
                    dttb_UpdateInfo = null;
                }
            }
            else
            {
                dttb_UpdateInfo = null;
            }
            STC_GLB.mgo_Dba.UpInsert_D_Estination(0, 0, dttb_UpdateInfo);
            woo_frm.IncreasePGB();

            // 付帯情報読込
            STC_GLB.mgo_Dba.Delete_D_BasicInfo(2);
            dttb_UpdateInfo = null;
            sf1 = Path.Combine(strPath, gs_fs[15]);
            if (File.Exists(sf1))
            {
                var dstLoad = new DataSet();
                dstLoad.ReadXml(sf1);
                if (dstLoad.Tables.Count > 0)
                {
                    dttb_UpdateInfo = dstLoad.Tables[0].Copy();
                    // The upgrade adds OutdrSepaName without a value. A new Currency_No column is
                    // set to 0 on the first row, when there is one.
                    if (!dttb_UpdateInfo.Columns.Contains("OutdrSepaName"))
                        dttb_UpdateInfo.Columns.Add("OutdrSepaName", typeof(int));
                    if (!dttb_UpdateInfo.Columns.Contains("Currency_No"))
                    {
                        dttb_UpdateInfo.Columns.Add("Currency_No", typeof(int));
                        if (dttb_UpdateInfo.Rows.Count > 0)
                        {
                            dttb_UpdateInfo.Rows[0]["Currency_No"] = 0;
                        }
                    }
                }
                else
                {
                    dttb_UpdateInfo = null;
                }
            }
            else
            {
                dttb_UpdateInfo = null;
            }
            STC_GLB.mgo_Dba.UpInsert_D_BasicInfo(dttb_UpdateInfo);
            //GL10029 Upd Start 2014bi 付帯情報の編集・追加後の即帳票印刷対策
            woo_frm.IncreasePGB();

            //2014bi 付帯情報編集時にファイルに書き込み
            DataTable ldt_wEdit = STC_GLB.mgo_Dba.get_D_BasicInfo(-1);
            // Reads the basic info back from the database and writes it to the file at
            // Utils.getBasicInfoPath, so the file matches what was just imported.
            string wsFilepath = Utils.getBasicInfoPath();
            ldt_wEdit.WriteXml(wsFilepath);
            //GL10029 Upd End 2014bi 付帯情報の編集・追加後の即帳票印刷対策

            // OutdoorOption読み込み
            STC_GLB.mgo_Dba.Delete_D_OutdrOption("", "", 0);
            dttb_UpdateInfo = null;
            sf1 = Path.Combine(strPath, gs_fs[16]);    // 2013/09/23 常用化対応（"GeneralUseOutdrSelMDB.xml"→gs_fs[16]に変更）
            if (File.Exists(sf1))
            {
                var dstLoad = new DataSet();
                dstLoad.ReadXml(sf1);
                if (dstLoad.Tables.Count > 0)
                {
                    dttb_UpdateInfo = dstLoad.Tables[0].Copy();
                    // Renumbers branch-box option kinds before the table is stored.
                    Convert_BranchBoxOption(ref dttb_UpdateInfo);
                }
                else
                {
                    dttb_UpdateInfo = null;
                }
            }
            else
            {
                dttb_UpdateInfo = null;
            }
            STC_GLB.mgo_Dba.set_OutdoorOption(dttb_UpdateInfo);
            woo_frm.IncreasePGB();

            // PowerLineInfoデータ読込
            dttb_UpdateInfo = null;
            sf1 = Path.Combine(strPath, gs_fs[17]);
            if (File.Exists(sf1))
            {
                var dstLoad = new DataSet();
                dstLoad.ReadXml(sf1);
                if (dstLoad.Tables.Count > 0)
                {
                    dttb_UpdateInfo = dstLoad.Tables[0].Copy();
                    // 10/2 プロジェクト系統情報すべてが旧仕様ならDBから
                    Insert_Project_Power_Userdefault_Power(ref dttb_UpdateInfo);
                }
                else
                {
                    // An empty or missing power-line file is not an error. The user-default power
                    // lines are copied in instead, so the insert below always gets a table from
                    // one of these two sources.
                    dttb_UpdateInfo = mco_CommonModule.Copy_Userdefault_PowerLine();

                }
            }
            else
            {
                dttb_UpdateInfo = mco_CommonModule.Copy_Userdefault_PowerLine();
            }
            STC_GLB.mgo_Dba.Ins_PowerLineInfo(1, dttb_UpdateInfo);
            woo_frm.IncreasePGB();

            //GL12016 合計系統ケーブル計算条件を移行対象に追加
            dttb_UpdateInfo = null;
            sf1 = Path.Combine(strPath, gs_fs[18]);
            if (File.Exists(sf1))
            {
                var dstLoad = new DataSet();
                dstLoad.ReadXml(sf1);
                if (dstLoad.Tables.Count > 0)
                {
                    dttb_UpdateInfo = dstLoad.Tables[0].Copy();
                }
                else
                {
                    // Same fallback as the power lines, using the user-default total power table.
                    dttb_UpdateInfo = mco_CommonModule.Copy_Userdefault_TtlPower();

                }
            }
            else
            {
                dttb_UpdateInfo = mco_CommonModule.Copy_Userdefault_TtlPower();
            }
            STC_GLB.mgo_Dba.Ins_TotalPowerLineInfo(1, dttb_UpdateInfo);
            woo_frm.IncreasePGB();

            // D_IndrPipe_DX読み込み
            dttb_UpdateInfo = null;
            sf1 = Path.Combine(strPath, gs_fs[19]);
            if (File.Exists(sf1))
            {
                var dstLoad = new DataSet();
                dstLoad.ReadXml(sf1);
                if (dstLoad.Tables.Count > 0)
                {
                    dttb_UpdateInfo = dstLoad.Tables[0].Copy();
                }
                else
                {
                    dttb_UpdateInfo = null;
                }
            }
            else
            {
                dttb_UpdateInfo = null;
            }
            // The pipe, floor, room and room-indoor tables below are optional. Each missing one is
            // stored as null and not counted.
            STC_GLB.mgo_Dba.Ins_D_IndoorPipe_DX("", dttb_UpdateInfo);
            woo_frm.IncreasePGB();

            // D_Floor読み込み
            dttb_UpdateInfo = null;
            sf1 = Path.Combine(strPath, gs_fs[20]);
            if (File.Exists(sf1))
            {
                var dstLoad = new DataSet();
                dstLoad.ReadXml(sf1);
                if (dstLoad.Tables.Count > 0)
                {
                    dttb_UpdateInfo = dstLoad.Tables[0].Copy();
                }
                else
                {
                    dttb_UpdateInfo = null;
                }
            }
            else
            {
                dttb_UpdateInfo = null;
            }
            STC_GLB.mgo_Dba.Ins_D_Floor(dttb_UpdateInfo);
            woo_frm.IncreasePGB();

            // D_Room読み込み
            dttb_UpdateInfo = null;
            sf1 = Path.Combine(strPath, gs_fs[21]);
            if (File.Exists(sf1))
            {
                var dstLoad = new DataSet();
                dstLoad.ReadXml(sf1);
                if (dstLoad.Tables.Count > 0)
                {
                    dttb_UpdateInfo = dstLoad.Tables[0].Copy();
                }
                else
                {
                    dttb_UpdateInfo = null;
                }
            }
            else
            {
                dttb_UpdateInfo = null;
            }
            STC_GLB.mgo_Dba.Ins_D_Room(dttb_UpdateInfo);
            woo_frm.IncreasePGB();

            // D_RoomIndoor読み込み
            dttb_UpdateInfo = null;
            sf1 = Path.Combine(strPath, gs_fs[22]);
            if (File.Exists(sf1))
            {
                var dstLoad = new DataSet();
                dstLoad.ReadXml(sf1);
                if (dstLoad.Tables.Count > 0)
                {
                    dttb_UpdateInfo = dstLoad.Tables[0].Copy();
                }
                else
                {
                    dttb_UpdateInfo = null;
                }
            }
            else
            {
                dttb_UpdateInfo = null;
            }
            STC_GLB.mgo_Dba.Ins_D_RoomIndoor(dttb_UpdateInfo);
            woo_frm.IncreasePGB();

            //=====   macファイル削除　=====
            var fs = ConbineXMLFileName();
            Delete_EachXML(strPath, fs);
            woo_frm.Close();
            woo_frm.Dispose();
            
            // The data version is reset before IsNewVersionData is checked. Code 97 replaces the
            // result only when no file was missing.
            Utils._DataVersion = "";
            if (woo_errCode == 0 && IsNewVersionData())
            {
                // バージョン違いのデータとして新規作成(データ変換前に保存が必要）
                woo_errCode = 97;
            }
            // Static values are reinitialised on every path that reaches the end, including when
            // code 97 is returned.
            initStaticValue(true);

            return woo_errCode;
        }

        // GL12016 CH制限をもつ室内機ユニットにフラグ付ける
        private void Set_DIndoor_CHFlag(DataTable pdt_Indoor, DataTable pdt_RbConnect)
        {
            // Nothing to flag when no RB connection table was loaded. For each RB row whose RBInfo
            // is '1', the indoor row with the same Outdr_Index, Series and CnectOrder gets CHFlag
            // = 1 and is stored again.
            if (pdt_RbConnect == null)
            {
                return;
            }
            CommonModule mco_CommonModule = new CommonModule();
            foreach (DataRow dr in pdt_RbConnect.Select("RBInfo = '1'"))
            {
                string ls_filter = "Outdr_Index = " + Utils.StringAdd(dr["Outdr_Index"].ToString()) + " And Series = " + Utils.StringAdd(dr["Series"].ToString()) + " And CnectOrder = " + Utils.StringAdd(dr["CnectOrder"].ToString());
                DataRow[] wdr = pdt_Indoor.Select(ls_filter);
                // Only the first matching indoor row is flagged. An RB row with no matching indoor
                // unit is ignored.
                if (wdr.Length > 0)
                {
                    wdr[0]["CHFlag"] = 1;
                    // The single-row overload with true stores this one row without reinserting
                    // the whole table.
                    STC_GLB.mgo_Dba.Ins_Indoor(wdr[0], true);
                }
            }
        }


        /// <summary>
        /// 枝管ボックスオプション整合性のため旧仕様分のIDからに新仕様分のIDに振替
        /// 分母オプションマスタの整合性のためデータ抽出対象オプションを変更
        /// </summary>
        private void Convert_BranchBoxOption(ref DataTable p_dttbl)
        {
            // Switches to connections 0 and 1 in turn and loads each one's branch-box option list.
            // For each listed Series and Optn_ID it rewrites matching rows in p_dttbl, then
            // restores the connection that was active on entry.
            CommonModule mco_CommonModule = new CommonModule();

            int curMdbKind = mco_CommonModule.Get_ConnectMDBKind();
            // The filter matches Kind = 1 only, so a row already changed to 13 in the first pass
            // is not touched again in the second. Example: a row with Series S, Kind 1, Optn_ID 5
            // listed under both connections changes once, to 13.
            for (int ii = 0; ii < 2; ii++)
            {
                mco_CommonModule.ChangeConnectMDB(ii);
                foreach (DataRow drTmp in STC_GLB.mgo_Dba.Get_BranchBox_OptionInfo().Rows)
                {
                    DataRow[] drs = p_dttbl.Select(string.Format("Series = {0} And Kind = 1 And Optn_ID = {1}", STC_GLB.mgo_Dba.StringAdd(drTmp["Series"].ToString()), drTmp["Optn_ID"].ToString()));
                    if (drs != null) // 旧オプション情報の場合
                    {
                        for (int jj = 0; jj < drs.Length; jj++)
                        {
                            drs[jj]["Kind"] = 13; // 旧枝管ボックスオプション(1)から、新RB枝管ボックスオプション(13)に変更
                        }
                    }
                }
            }
            // The connection is restored here, so the caller's active connection is unchanged
            // after the method.
            mco_CommonModule.ChangeConnectMDB(curMdbKind);
        }
    }

}
