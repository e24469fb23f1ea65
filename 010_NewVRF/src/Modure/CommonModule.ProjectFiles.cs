/*
 * Resolves refrigerant pipe sizes from database lookups and stores them in shared static fields on
 * Utils, which a later size-up step can override. It also provides file utilities: version lookup,
 * lock test, and forced deletion that clears read-only attributes. It checks saved indoor, outdoor
 * and RB XML snapshots in the install folder against the loaded data, and on a mismatch warns the
 * user and deletes the snapshots. The project save flows switch the MDB connection to kind 0,
 * write the project file, and update the project list XML (index, revision, edit time), then
 * restore the earlier connection. Small DataTable helpers look up network assignments, option
 * counts, rates and sell lengths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Globalization;
using NewVRF;
using ClosedXML.Excel;

namespace NewVRF.Modure
{
    /// <summary>
    /// 機能共通モジュール
    /// </summary>
    public partial class CommonModule
    {
        /// <summary>配管サイズ表作成メソッド</summary>
        public void RepPipeB(string ps_Series, int pi_Outdr_Type, double pd_TtlINDR_ModelCD, int pi_HrFlag, bool pb_OneUnit, int pi_Kind)
        { 
            // Picks one of four lookups using pi_HrFlag (1 or any other value) and pb_OneUnit;
            // pi_Kind is passed only to the two single-unit queries.
            DataTable dt_Pipe = null;
            if (pi_HrFlag == 1)
            {
                if (pb_OneUnit)
                {
                    dt_Pipe = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_F_Hr(ps_Series, pd_TtlINDR_ModelCD, pi_Outdr_Type, pi_Kind);
                    
                }
                else
                {
                    dt_Pipe = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_D_Hr(ps_Series, pd_TtlINDR_ModelCD, pi_Outdr_Type);
                }
            }
            else
            {
                if (pb_OneUnit)
                {
                    dt_Pipe = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_D(ps_Series, pd_TtlINDR_ModelCD, pi_Outdr_Type, pi_Kind);
                }
                else
                {
                    dt_Pipe = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(ps_Series, pd_TtlINDR_ModelCD, pi_Outdr_Type);
                }
            }
            // Only row 0 of the lookup is used. If the table has no rows, Rows[0] throws and is
            // caught below. Fields assigned before the failing statement keep their new values and
            // the rest keep whatever an earlier call left.
            try
            {
                // Numeric fields take the column text with its decimal separator converted to the
                // local one, parse it with Cnvrt_Double, and pass it to RoundNumber with 2.
                Utils.pd_PipeBLiquid = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(
                    Utils.ConvertLocalDecimalSeparator(dt_Pipe.Rows[0]["PPDia_Liquid"].ToString())), 2);
                Utils.pd_PipeBGas = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(
                    Utils.ConvertLocalDecimalSeparator(dt_Pipe.Rows[0]["PPDia_Gas"].ToString())), 2);

                // String copies keep the converted text unrounded, next to the rounded doubles
                // above.
                Utils.ps_PipeBLiquid = Utils.ConvertLocalDecimalSeparator(dt_Pipe.Rows[0]["PPDia_Liquid"].ToString());
                Utils.ps_PipeBGas = Utils.ConvertLocalDecimalSeparator(dt_Pipe.Rows[0]["PPDia_Gas"].ToString());

                // The _ft columns are copied as raw text with no separator conversion.
                Utils.ps_PipeBLiquid_ft = dt_Pipe.Rows[0]["PPDia_Liquid_ft"].ToString();
                Utils.ps_PipeBGas_ft = dt_Pipe.Rows[0]["PPDia_Gas_ft"].ToString();

                // The Dsc columns are read only when pi_HrFlag is 1, which matches the _Hr queries
                // chosen above. For any other flag the Dsc fields keep their previous values.
                if (pi_HrFlag == 1)
                {
                    Utils.pd_PipeBDsc = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(
                        Utils.ConvertLocalDecimalSeparator(dt_Pipe.Rows[0]["PPDia_Dsc"].ToString())), 2);
                    Utils.ps_PipeBDsc = Utils.ConvertLocalDecimalSeparator(dt_Pipe.Rows[0]["PPDia_Dsc"].ToString());
                    Utils.ps_PipeBDsc_ft = dt_Pipe.Rows[0]["PPDia_Dsc_ft"].ToString();
                }
            }
            catch (Exception ex)
            {
                // The failure is only written to the console, so the caller gets no signal and the
                // Utils fields may be stale.
                Console.WriteLine("RepPipeSize: {0}", ex);
            }
        }

        /// <summary>指定に従い 配管サイズのサイズアップ　（到達条件＝１）等が使用された場合のサイズ変更メソッド</summary>
        public void PipeB_SizeUP_atCondition1(string ps_Series, DataRow pdtRowOutr, DataTable pdt_PpBSizeUp)
        {
            // Overrides apply only when the outdoor row is in Condition1 and the size-up table has
            // at least one row; only row 0 is read. It works on the values left by RepPipeB, so
            // RepPipeB must run first.
            if (Outdoor_BK_Condition(pdtRowOutr) == (int)enm_BkCndtn.Condition1 && pdt_PpBSizeUp.Rows.Count > 0)
            {
                // Each of the four Cndtn1 columns is checked on its own; an empty cell leaves the
                // RepPipeB value in place. For example, a gas override with an empty Gas _ft cell
                // changes the metric gas size but keeps the old ft text.
                if (pdt_PpBSizeUp.Rows[0]["PPDia_Gas_Cndtn1"].ToString() != "")
                {
                    Utils.pd_PipeBGas = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(
                        Utils.ConvertLocalDecimalSeparator(pdt_PpBSizeUp.Rows[0]["PPDia_Gas_Cndtn1"].ToString())), 2);
                    Utils.ps_PipeBGas = Utils.ConvertLocalDecimalSeparator(pdt_PpBSizeUp.Rows[0]["PPDia_Gas_Cndtn1"].ToString());
                }

                if (pdt_PpBSizeUp.Rows[0]["PPDia_Liquid_Cndtn1"].ToString() != "")
                {
                    Utils.pd_PipeBLiquid = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(
                        Utils.ConvertLocalDecimalSeparator(pdt_PpBSizeUp.Rows[0]["PPDia_Liquid_Cndtn1"].ToString())), 2);
                    Utils.ps_PipeBLiquid = Utils.ConvertLocalDecimalSeparator(pdt_PpBSizeUp.Rows[0]["PPDia_Liquid_Cndtn1"].ToString());
                }
                if (pdt_PpBSizeUp.Rows[0]["PPDia_Liquid_Cndtn1_ft"].ToString() != "")
                {
                    Utils.ps_PipeBLiquid_ft = pdt_PpBSizeUp.Rows[0]["PPDia_Liquid_Cndtn1_ft"].ToString();
                }
                if (pdt_PpBSizeUp.Rows[0]["PPDia_Gas_Cndtn1_ft"].ToString() != "")
                {
                    Utils.ps_PipeBGas_ft = pdt_PpBSizeUp.Rows[0]["PPDia_Gas_Cndtn1_ft"].ToString();
                }
            }
        }

        /// <summary>dtR_PipeB 出力メソッド SP時の設定</summary>
        private void set_dtR_PipeB_SP(string ps_Series, int pi_V3Flag, int pi_HP, double pd_PLngth)
        {
            // Only the VoltageOver case touches _dtR_PipeB; for any other flag the SP_UpModel
            // columns are left as they are.
            if (pi_V3Flag == (int)enm_SPIF.VoltageOver)
            {
                DataAccessIF_Class dbo = new DataAccessIF_Class();
                // The lookup column comes from the current outdoor row in Utils._dtRowOutdoor
                // together with the pipe length.
                int pi_Columin = What_OutdoorSP_Condition(Utils._dtRowOutdoor, pd_PLngth);
                int pi_OutDR_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["OutDR_Type"].ToString());
                DataTable dt_OutDrSP = dbo.Get_M_Outdr_SP(ps_Series, pi_OutDR_Type, pi_Columin, pi_HP);
                // If no SP row matches, the previous SP_UpModel_F and SP_UpModel_G values stay.
                if (dt_OutDrSP.Rows.Count > 0)
                {
                    Utils._dtR_PipeB["SP_UpModel_F"] = dt_OutDrSP.Rows[0]["IndrSP_Model_F"];
                    Utils._dtR_PipeB["SP_UpModel_G"] = dt_OutDrSP.Rows[0]["IndrSP_Model_G"];
                }

            }
        }
        /// <summary>指定IDのリビジョン情報を取得</summary>
        public string Get_FileVersion(int pi_kind, string ps_filename)
        {
            // Returns an empty string when the file is missing or when pi_kind is neither Version
            // nor Revision.
            string ls_Rtn = "";
            if (File.Exists(ps_filename))
            {
                FileVersionInfo fvInfo = FileVersionInfo.GetVersionInfo(ps_filename);
                switch ((enm_FileVersion)pi_kind)
                {
                    case enm_FileVersion.Version:
                        ls_Rtn = fvInfo.FileVersion;
                        break;
                    // Revision is reported from ProductVersion, not from FileVersion.
                    case enm_FileVersion.Revision:
                        ls_Rtn = fvInfo.ProductVersion;
                        break;
                }
            }
            return ls_Rtn;

        }
        
        /// <summary>排他チェック</summary>
        public bool IsFileLocked(string path)
        {
            FileStream fs = null;
            try
            {
                // Opens for read/write with FileShare.None. Any exception here counts as locked,
                // including a missing file or denied access, so a path that does not exist returns
                // true.
                fs = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None);

            }
            catch 
            {
                return true;
            }
            finally
            {
                // Closing the stream at once keeps the check itself from holding the file open.
                if (fs != null)
                    fs.Close();
            }
            
            //無事開くことが出来たら、ファイルでは開かれていない。
            return false;
        }

        /// <summary>Model_Nameが無いレコードを消去する</summary>
        public void Delete_ModelName_BlancRecord(System.Data.DataTable pdt_Rtn)
        {
            // Matching rows are collected first and removed afterwards, so removal does not shift
            // a collection that is being iterated. Both empty and null Model_Name values count as
            // blank.
            DataRow[] dr_Mdl = pdt_Rtn.Select("Model_Name = '' or Model_Name Is Null");
            for (int i = 0; i < dr_Mdl.Length; i++)
                pdt_Rtn.Rows.Remove(dr_Mdl[i]);
        }

        /// <summary>フォルダを強制的に削除する</summary>
        public void ForcedDeleteDirectory(string dir)
        {
            //指定したフォルダ以下にあるフォルダ、ファイルのすべての読み取り専用属性を解除する
            DirectoryInfo di = new DirectoryInfo(dir);
            // Read-only attributes are cleared before the recursive delete, because Delete(true)
            // fails on read-only entries.
            RemoveReadonlyAttribute(di);
            //フォルダを根こそぎ削除する
            di.Delete(true);
        }

        /// <summary>
        /// Walks the tree depth-first. Assigning Normal replaces every attribute on a read-only
        /// item, so flags such as Hidden are cleared too, not just ReadOnly.
        /// </summary>
        public void RemoveReadonlyAttribute(DirectoryInfo dirInfo)
        {
            //基のフォルダが読み取り専用属性の時は、強制的に解除 
            if ((dirInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                dirInfo.Attributes = FileAttributes.Normal;
            }
            //フォルダ以下のすべてのファイル、フォルダの属性を削除
            foreach (FileInfo fi in dirInfo.GetFiles())
            {
                if ((fi.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    fi.Attributes = FileAttributes.Normal;
                }
            }

            //再帰を使って、サブフォルダ以下の読み取り専用属性を解除 
            foreach (DirectoryInfo di in dirInfo.GetDirectories())
            {
                // Recursion depth equals the folder nesting depth.
                RemoveReadonlyAttribute(di);
            }
        }

        /// <summary>指定されたファイルを属性クリア後削除する</summary>
        static public void ForcedDeleteFile(string stFilePath)
        {
            // A missing file is ignored silently, so deleting an absent snapshot is harmless.
            FileInfo fileINfo = new FileInfo(stFilePath);

            if (fileINfo.Exists)
            {
                if ((fileINfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    // Setting Normal drops all attributes so that Delete does not fail on a
                    // read-only file.
                    fileINfo.Attributes = FileAttributes.Normal;
                }

                //ファイルを削除する 
                fileINfo.Delete();
            }
        }

        /// <summary>インストール時のデータ内容違いチェック（相違があれば警告し、インストールデータを削除）</summary>
        public void Compare_DataXMLFile()
        {
            // Index 0 is indoor, 1 is outdoor and 2 is RB info; all three are deleted together on
            // any mismatch.
            string[] ls_ChkDt = {"D_Indoor.XML", "D_Outdoor.XML", "D_ConnectRBInfo.XML" };
            // Checks run in order. The first failure shows the dialog, deletes all snapshots and
            // returns, so later checks do not run.
            if (Compare_InstIndoor(ls_ChkDt[0]) != true)
            {
                Disp_InstIF_Alarm();
                Delete_InstDFile(ls_ChkDt);
                return;
            }
            if (Compare_InstOutdoor(ls_ChkDt[1]) != true)
            {
                Disp_InstIF_Alarm();
                Delete_InstDFile(ls_ChkDt);
                return;
            }
            // The RB snapshot is compared only for the V2 series.
            if (Utils._Series == enm_Series.V2.ToString())
            {
                //RB情報→V2専用　V3は最新を使用
                if (Compare_InstRbInfo(ls_ChkDt[2]) != true)
                {
                    Disp_InstIF_Alarm();
                    Delete_InstDFile(ls_ChkDt);
                    return;
                }
            }
        }
        private void Delete_InstDFile(string[] ps_XMLFiles)
        {
            for (int i = 0; i < ps_XMLFiles.Length; i++)
            {
                // Each path is StartupPath / _InstFldr / file name.
                ForcedDeleteFile(Utils.PathCombine(new string[] { Application.StartupPath, Utils._InstFldr, ps_XMLFiles[i] }));
            }
        }
        private void Disp_InstIF_Alarm()
        {
            // Shows Licence_Form built with 3 as a modal dialog centred on the parent, and
            // disposes it after it closes.
            NewVRF.Forms.Licence_Form lr_ChkForm = new NewVRF.Forms.Licence_Form(3);
            lr_ChkForm.StartPosition = FormStartPosition.CenterParent;
            lr_ChkForm.ShowDialog();
            lr_ChkForm.Dispose();
        }
        /// <summary>室内機の接続情報 Compare</summary>
        private bool Compare_InstIndoor(string ps_XmlFile)
        {
            // Returns true when the snapshot file is absent or holds no tables, so a missing
            // snapshot never raises the alarm.
            XMLFileAccess dbo = new XMLFileAccess();
            bool lb_rtn = true; //同じ＝True
            string ls_XmlPath = Utils.PathCombine(new string[]{ Application.StartupPath, Utils._InstFldr, ps_XmlFile });
            if (File.Exists(ls_XmlPath))
            {
                DataSet dst_Opr = new DataSet();
                DataTable dt = new DataTable();
                dst_Opr.ReadXml(ls_XmlPath);

                if (dst_Opr.Tables.Count > 0)
                {
                    string[] items = { "INDR_Index" };
                    // INDR_Index in the snapshot copy goes through Change_intColumn before the
                    // numeric INDR_Index filter below is applied.
                    dt = dbo.Change_intColumn(items, dst_Opr.Tables[0].Copy());

                    // Works on a copy of the live indoor table. AcceptChanges on the copy drops
                    // rows marked deleted, whose fields could not be read in the loop.
                    DataTable dt_OprDB = Utils._dstIndoor.Tables[0].Copy();
                    dt_OprDB.AcceptChanges();

                    //Indoorの接続情報チェック　型変更有無→ｴﾗｰ
                    for (int i = 0; i < dt_OprDB.Rows.Count; i++)
                    {
                        // Only indoor units whose Outdr_Index is above 0 are compared; unconnected
                        // units are skipped.
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_OprDB.Rows[i]["Outdr_Index"].ToString()) > 0)
                        {
                            string ls_Wk = dt_OprDB.Rows[i]["INDR_Index"].ToString();
                            // The snapshot row is found by index and current series; the series is
                            // quoted as a string literal in the filter.
                            DataRow[] dRow = dt.Select(string.Format("INDR_Index = {0} And Series = '{1}'", ls_Wk, Utils._Series));
                            if (dRow.Length > 0)
                            {
                                // A different type or model marks a mismatch, and the loop stops
                                // at the first one.
                                if (dt_OprDB.Rows[i]["INDR_Type"].ToString() != dRow[0]["INDR_Type"].ToString())
                                {
                                    lb_rtn = false;
                                    break;
                                }
                                else if (dt_OprDB.Rows[i]["INDR_Model"].ToString() != dRow[0]["INDR_Model"].ToString())
                                {
                                    lb_rtn = false;
                                    break;
                                }
                                else
                                    continue;

                            }
                            else
                            {
                                // A connected unit that is missing from the snapshot also counts
                                // as a mismatch. Extra snapshot rows with no live counterpart are
                                // never checked.
                                lb_rtn = false;
                                break;
                            }
                        }
                    }
                }
            }
            return lb_rtn;
        }
        /// <summary>室外機の接続情報 Compare</summary>
        private bool Compare_InstOutdoor(string ps_XmlFile)
        {
            // Same scheme as the indoor comparison, keyed on Outdr_Index and checking Outdr_Type
            // and Outdr_Model.
            XMLFileAccess dbo = new XMLFileAccess();
            bool lb_rtn = true; //同じ＝True
            string ls_XmlPath = Utils.PathCombine(new string[]{ Application.StartupPath, Utils._InstFldr, ps_XmlFile});
            if (File.Exists(ls_XmlPath))
            {
                DataSet dst_Opr = new DataSet();
                DataTable dt = new DataTable();
                dst_Opr.ReadXml(ls_XmlPath);

                if (dst_Opr.Tables.Count > 0)
                {
                    string[] items = { "Outdr_Index" };
                    dt = dbo.Change_intColumn(items, dst_Opr.Tables[0].Copy());

                    DataTable dt_OprDB = Utils._dstOutdoor.Tables[0].Copy();
                    dt_OprDB.AcceptChanges();

                    
                    for (int i = 0; i < dt_OprDB.Rows.Count; i++)
                    {
                        // Only outdoor rows whose Outdr_Status converts to 0 are compared.
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_OprDB.Rows[i]["Outdr_Status"].ToString()) == 0)
                        {
                            string ls_Wk = dt_OprDB.Rows[i]["Outdr_Index"].ToString();
                            DataRow[] dRow = dt.Select(string.Format("Outdr_Index = {0} And Series = '{1}'", ls_Wk, Utils._Series));
                            if (dRow.Length > 0)
                            {
                                if (dt_OprDB.Rows[i]["Outdr_Type"].ToString() != dRow[0]["Outdr_Type"].ToString())
                                {
                                    lb_rtn = false;
                                    break;
                                }
                                else if (dt_OprDB.Rows[i]["Outdr_Model"].ToString() != dRow[0]["Outdr_Model"].ToString())
                                {
                                    lb_rtn = false;
                                    break;
                                }
                                else
                                    continue;
                                
                            }
                            else
                            {
                                // A live outdoor row that has no snapshot row counts as a
                                // mismatch.
                                lb_rtn = false;
                                break;
                            }
                        }
                    }
                }
            }
            return lb_rtn;
        }
        /// <summary>RB情報の接続情報 Compare</summary>
        private bool Compare_InstRbInfo(string ps_XmlFile)
        {
            // Compares table 5 of _dstOutdoor against the snapshot; an absent file or table leaves
            // the result true.
            XMLFileAccess dbo = new XMLFileAccess();
            bool lb_rtn = true; //同じ＝True
            string ls_XmlPath = Utils.PathCombine(new string[]{ Application.StartupPath, Utils._InstFldr, ps_XmlFile});
            if (File.Exists(ls_XmlPath))
            {
                DataSet dst_Opr = new DataSet();
                DataTable dt = new DataTable();
                dst_Opr.ReadXml(ls_XmlPath);

                if (dst_Opr.Tables.Count > 0)
                {
                    // Both key columns are converted to int, because the filter below compares
                    // them without quotes.
                    string[] items = { "Outdr_Index", "CnectOrder" };
                    dt = dbo.Change_intColumn(items, dst_Opr.Tables[0].Copy());
              
                    // Table 5 exists only when _dstOutdoor has at least six tables; with fewer,
                    // nothing is compared and true is returned.
                    if (Utils._dstOutdoor.Tables.Count > 5)
                    {
                        DataTable dt_OprDB = Utils._dstOutdoor.Tables[5].Copy();
                        dt_OprDB.AcceptChanges();

                        
                        for (int i = 0; i < dt_OprDB.Rows.Count; i++)
                        {
                            string ls_Wk = dt_OprDB.Rows[i]["Outdr_Index"].ToString();
                            string ls_Wk2 = dt_OprDB.Rows[i]["CnectOrder"].ToString();
                            // Rows are matched on outdoor index, series and connection order, then
                            // their RBInfo text is compared.
                            DataRow[] dRow = dt.Select(string.Format("Outdr_Index = {0} And Series = '{1}' And CnectOrder = {2}", ls_Wk, Utils._Series, ls_Wk2));
                            if (dRow.Length > 0)
                            {
                                if (dt_OprDB.Rows[i]["RBInfo"].ToString() != dRow[0]["RBInfo"].ToString())
                                {
                                    lb_rtn = false;
                                    break;
                                }
                                else
                                    continue;
                            }
                            else
                            {
                                lb_rtn = false;
                                break;
                            }
                        }
                    }
                }
            }
            return lb_rtn;
        }

        /// <summary>DataTable内にw_Itemが存在するかどうか</summary>
        public bool Exist_inDatatable(DataTable pdtbl, string ws_Item, int pi_Val)
        {
            bool lb_rtn = false;
            // ws_Item is inserted into the filter as a column name and pi_Val as a number; any
            // matching row gives true.
            if (pdtbl.Select(string.Format("{0} = {1}", ws_Item, pi_Val)).Length > 0)
            {
                lb_rtn = true;
            }
            return lb_rtn;
        }

        /// <summary>先頭が数値の用とき、"_"を付與する　
        /// ※空白、＋及び（）やハイフン等、XMLで使用出来ない文字を"_"に置換える
        /// </summary>
        public void Convert_UnderBar(DataTable p_dttbl, string ps_str)
        {
            // Rewrites column ps_str in place for every row. For example, "1F Hall (A)" first
            // becomes "_1F Hall (A)" and then "_1F_Hall__A_".
            for (int i = 0; i < p_dttbl.Rows.Count; i++)
            {
                // Each value must be non-empty, because Substring(0, 1) on an empty string throws.
                int PopularityValue = ClsSTC_GLB.STC_GLB.Cnvrt_int(-1, p_dttbl.Rows[i][ps_str].ToString().Substring(0, 1));
                // Only a leading digit 0–9 gets the underscore prefix.
                if (PopularityValue >= 0 && PopularityValue <= 9)
                {
                    p_dttbl.Rows[i][ps_str] = "_" + p_dttbl.Rows[i][ps_str].ToString();
                }
                //全角半角どちらもスペースを置換
                p_dttbl.Rows[i][ps_str] = p_dttbl.Rows[i][ps_str].ToString().Replace(" ", "_");
                // Half-width hyphen and parentheses are replaced one at a time, so each character
                // becomes its own underscore.
                p_dttbl.Rows[i][ps_str] = p_dttbl.Rows[i][ps_str].ToString().Replace("-", "_");
                p_dttbl.Rows[i][ps_str] = p_dttbl.Rows[i][ps_str].ToString().Replace("(", "_");
                p_dttbl.Rows[i][ps_str] = p_dttbl.Rows[i][ps_str].ToString().Replace(")", "_");

                // The full-width space, hyphen and parentheses are replaced the same way as their
                // half-width forms.
                p_dttbl.Rows[i][ps_str] = p_dttbl.Rows[i][ps_str].ToString().Replace("　", "_");
                p_dttbl.Rows[i][ps_str] = p_dttbl.Rows[i][ps_str].ToString().Replace("－", "_");
                p_dttbl.Rows[i][ps_str] = p_dttbl.Rows[i][ps_str].ToString().Replace("（", "_");
                p_dttbl.Rows[i][ps_str] = p_dttbl.Rows[i][ps_str].ToString().Replace("）", "_");
            }
        }

        /// <summary>BS出力ファイル名を返す</summary>
        public string Get_Export_BSExcelFile()
        {
            // Every "VRF_" and ".mdb" is removed from the MDB name before the suffix is added;
            // "VRF_ABC.mdb" gives "ABC_bsExce.xlsx" in the startup folder.
            string sFile = Get_MDBName(0).Replace("VRF_", "").Replace(".mdb", "") + "_bsExce.xlsx";
            return Path.Combine(Application.StartupPath, sFile);
        }
        /// <summary>TC共通データベースのURLを取得</summary>
        public string Get_TCUrl()
        {
            string rtnAddress;
            // Delegates to the shared data access object.
            rtnAddress = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_TCUrl();
            return rtnAddress;
        }
        /// <summary>所属する室外機の機種情報を抽出し、プロテクト余肉であるかの確認</summary>
        public bool Is_Protected_ConnectedOutdoor(string wp_Outdr_Index)
        {
            bool lb_Rtn = false;

            // The index must parse to a positive number. The unit counts as protected only if the
            // first row of its view has PrtectFlag "1".
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wp_Outdr_Index) > 0)
            {
                DataView dvOutDr = MakeDtView_Outdoor(wp_Outdr_Index);
                if (dvOutDr != null && dvOutDr.Count > 0 && dvOutDr[0]["PrtectFlag"].ToString() == "1")
                {
                    lb_Rtn = true;
                }
            }
            return lb_Rtn;
        }

        /// <summary>所属する室外機の機種情報から、オーバースペック許容率を算出(V2のみ、V3はオーバースペック無し)　NewUI Of NewVRF
        /// </summary>
        public double Calc_Permission_Rate(DataRow pdtr_Outdoor)
        {
            //オーバースペック容量　※値は100換算。100%→1　として反映
            double pd_PermissionRate = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdtr_Outdoor["PermissionRate"].ToString());
            // A PermissionRate of 0 becomes 1. Any other value is treated as a percentage, so 120
            // gives 1.2.
            if (pd_PermissionRate == 0)
                pd_PermissionRate = 1;
            else
                pd_PermissionRate = pd_PermissionRate / 100;

            // For any series other than V2 the rate is forced to 1, whatever the table holds.
            if (Utils._Series != enm_Series.V2.ToString())
            {
                //V3の時はオーバースペックを見ない(新冷媒では必要無し)
                pd_PermissionRate = 1;
            }

            return pd_PermissionRate;
        }

        /// <summary>冷媒管選択テーブルに存在しない場合"1-1"で表記(=1)　NewUI Of NewVRF</summary>
        public double Get_PipeRefrgSellLength(string ps_Unit_ID, DataTable pdt_Pamount)
        {
            // Defaults to 1 when the table is null or empty.
            double pd_RefrgSellLength = 1;
            if (pdt_Pamount != null && pdt_Pamount.Rows.Count > 0)
            {
                // If the first row has Unit_ID -1, its SellAmount applies to every unit and no
                // per-unit lookup is done.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_Pamount.Rows[0]["Unit_ID"].ToString()) == -1)
                {
                    pd_RefrgSellLength = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdt_Pamount.Rows[0]["SellAmount"].ToString());
                }
                else
                {
                    // Otherwise the first row whose Unit_ID matches the StringAdd form of
                    // ps_Unit_ID is used; with no match the default of 1 stays.
                    DataRow[] drPa = pdt_Pamount.Select(string.Format("Unit_ID = {0}", Utils.StringAdd(ps_Unit_ID)));
                    if (drPa.Length > 0)
                    {
                        pd_RefrgSellLength = ClsSTC_GLB.STC_GLB.Cnvrt_Double(drPa[0]["SellAmount"].ToString());
                    }
                }
            }

            // A zero result, whether from the table or from a failed parse, becomes 1, so the
            // method never returns 0.
            if (pd_RefrgSellLength == 0)
                pd_RefrgSellLength = 1;

            return pd_RefrgSellLength;
        }
        /// <summary>室内機を使用しているネットワーク番号を候補番号で応答 </summary>
        public int Get_Assigned_Network(string ws_INDR_Index, DataTable pdt_NetworkDetail)
        {
            // Returns 0 when no detail row matches; if several match, the first one's NetW_Index
            // is used.
            int pi_NetW_Index = 0;
            DataRow[] dr = pdt_NetworkDetail.Select(string.Format("InOutDr_Index = {0}", ws_INDR_Index));
            if (dr.Length > 0)
            {
                pi_NetW_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["NetW_Index"].ToString());
            }
            return pi_NetW_Index;
        }
        /// <summary>室内機を使用しているネットワーク行を応答 </summary>
        public DataRow Get_Assigned_Network(int pi_NetW_Index, DataTable pdt_Network)
        {
            // Returns null when the table is null or has no row with that network index.
            DataRow dr_Rtn = null;
            if (pdt_Network != null)
            {
                DataRow[] dr = pdt_Network.Select(string.Format("NetW_Index = {0}", pi_NetW_Index));
                if (dr.Length > 0)
                {
                    dr_Rtn = dr[0];
                }
            }
            return dr_Rtn;
        }
        /// <summary>指定室内機を使用しているネットワークテーブルの行を応答 </summary>
        public DataRow Get_Assigned_Network_InDrIndex(int pi_Indr_Index, DataTable pdt_Network)
        {
            DataRow dr_Rtn = null;
            if (pdt_Network != null)
            {
                // Only Cnct_Kind 1 rows are considered when matching the indoor index.
                DataRow[] dr = pdt_Network.Select(string.Format(" Cnct_Kind = 1 And InOutDr_Index = {0}", pi_Indr_Index));
                if (dr.Length > 0)
                {
                    dr_Rtn = dr[0];
                }
            }
            return dr_Rtn;
        }

        /// <summary>同一ネットワーク内の室内機に付くW-Adptの数 </summary>
        public int Get_SameNetwork_SameOption_Assigned(int pi_NetW_Index, DataTable pdt_NetworkDetail, DataTable pdt_IndrOptn)
        {
            // Adds up the count returned for each Cnct_Kind 1 unit in the network; the out value
            // is ignored.
            int pi_WiFiOption_Nos = 0;

            if (pdt_NetworkDetail != null)
            {
                DataRow[] dr = pdt_NetworkDetail.Select(string.Format(" Cnct_Kind = 1 And NetW_Index = {0}", pi_NetW_Index));
                for (int i = 0; i < dr.Length; i++)
                {
                    int pi_INDR_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["InOutDr_Index"].ToString());
                    int pi_Option_Nos;
                    pi_WiFiOption_Nos += Get_Option_WiFiADP_Nos(pi_INDR_Index, (int)enm_IOption.W_Adpt, pdt_IndrOptn, out pi_Option_Nos);    //W-Adpt
                }
            }

            return pi_WiFiOption_Nos;
        }
        /// <summary>同一ネットワークを使用している室内機数 </summary>
        public int Get_SameNetwork_Assigned_IndoorNos(int pi_NetW_Index, DataTable pdt_NetworkDetail)
        {
            // Counts the Cnct_Kind 1 rows. Unlike the neighbouring methods there is no null test,
            // so pdt_NetworkDetail must not be null.
            return pdt_NetworkDetail.Select(string.Format(" Cnct_Kind = 1 And NetW_Index = {0}", pi_NetW_Index)).Length;
        }
        /// <summary>同一ネットワーク内の室内機に付く有線リモコンの数 </summary>
        public int Get_SameNetwork_WiredOption(int pi_NetW_Index, DataTable pdt_NetworkDetail, DataTable pdt_IndrOptn)
        {
            // Same walk as the W-Adpt count, but sums Get_WiredOption_Nos for each unit.
            int pi_WiFiOption_Nos = 0;

            if (pdt_NetworkDetail != null)
            {
                DataRow[] dr = pdt_NetworkDetail.Select(string.Format(" Cnct_Kind = 1 And NetW_Index = {0}", pi_NetW_Index));
                for (int i = 0; i < dr.Length; i++)
                {
                    int pi_INDR_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["InOutDr_Index"].ToString());
                    int pi_Option_Nos;
                    pi_WiFiOption_Nos += Get_WiredOption_Nos(pi_INDR_Index, pdt_IndrOptn, out pi_Option_Nos);
                }
            }
            return pi_WiFiOption_Nos;
        }
        /// <summary> ファイル属性を取得
        /// </summary>
        /// <param name="pi_Kind">1:作成日時/2:最終アクセス日時/3:最終更新日時</param>
        /// <param name="ps_FilePathPath">ファイルパス+名前</param>
        /// <returns>作成日時＋作成日</returns>
        public string[] Get_File_Attribute(int pi_Kind, string ps_FilePathPath)
        {
            // Element 0 uses the current culture's "g" short date and time. Element 1 uses the
            // pattern "yyyy/MM/dd HH:mm", in which "/" becomes the culture's date separator. An
            // unknown kind returns two empty strings.
            string[] ls_XmlDatTime = { "", "" };
            FileInfo fi = new FileInfo(ps_FilePathPath);
            switch (pi_Kind)
            {
                case (int)enm_FileAttribute.CreationTime:
                    {
                        DateTime dt = fi.CreationTime;
                        ls_XmlDatTime[0] = dt.ToString("g", DateTimeFormatInfo.CurrentInfo);
                        ls_XmlDatTime[1] = dt.ToString("yyyy/MM/dd") + " " + dt.ToString("HH:mm");
                        break;
                    }
                case (int)enm_FileAttribute.LastAccessTime:
                    {
                        DateTime dt = fi.LastAccessTime;
                        ls_XmlDatTime[0] = dt.ToString("g", DateTimeFormatInfo.CurrentInfo);
                        ls_XmlDatTime[1] = dt.ToString("yyyy/MM/dd") + " " + dt.ToString("HH:mm");
                        break;
                    }
                case (int)enm_FileAttribute.LastWriteTime:
                    {
                        DateTime dt = fi.LastWriteTime;
                        ls_XmlDatTime[0] = dt.ToString("g", DateTimeFormatInfo.CurrentInfo);
                        ls_XmlDatTime[1] = dt.ToString("yyyy/MM/dd") + " " + dt.ToString("HH:mm");
                        break;
                    }
                default:
                    break;

            }
            return ls_XmlDatTime;
        }

        public string get_LastDirectry(string ps_Path)
        {
            // Returns the text after the last separator, so "C:\a\b" gives "b". A path with no
            // separator is returned whole, and one ending in a separator gives "".
            return ps_Path.Substring(ps_Path.LastIndexOf(Path.DirectorySeparatorChar) + 1);
        }

        /// <summary>同名かつ、備考が一致する場合の新しいリビジョン番号を取得する</summary>
        public void Get_NewRevisionNbr(DataRow pdtr_Prj, DataTable pdt_ProjectList)
        {
            // Filters on name, manage number and remarks, each wrapped by StringAdd.
            int pi_Revision = 0;
            DataRow[] dr_List = pdt_ProjectList.Select(String.Format("PRJ_Name = {0} And ManageNo = {1} And Remarks = {2}",
                Utils.StringAdd(pdtr_Prj["PRJ_Name"].ToString()), Utils.StringAdd(pdtr_Prj["ManageNo"].ToString()),
                Utils.StringAdd(pdtr_Prj["Remarks"].ToString())));
            // The new revision is the highest existing one plus 1; for existing revisions 0 and 2
            // the result is 3. With no match it stays 0.
            if (dr_List.Length > 0)
            {
                //最後のRevision Noを取得
                foreach (DataRow dr in dr_List)
	            {
                    int pi_Revision_Tmp = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["Revision"].ToString());
                    if (pi_Revision < pi_Revision_Tmp)
                    {
                        pi_Revision = pi_Revision_Tmp;
                    }
                }
                pi_Revision ++;
            }
            pdtr_Prj["Revision"] = pi_Revision;
        }

        /// <summary>プロジェクトデータをファイルに書き込み、プロジェクト一覧に情報を記録する　情報維持タイプ</summary>
        public void Save_ProjectData()
        {
            // The current MDB connection kind is saved and switched to 0 for the save, then
            // restored at the end.
            DataAccess_Class dbo = new DataAccess_Class();
            XMLFileAccess xml = new XMLFileAccess();
            int pi_ConnectKind = Get_ConnectMDBKind();
            ChangeConnectMDB(0);
            int pi_dirIndex = 0;

            string ls_FlNm = "";
            string ls_FileIndex = "";
            double pd_EditTime = 0;
            // A file index of 0 means the project is not yet in the list, so the user must pick a
            // folder.
            int pi_FlIndex = dbo.Get_CurrentInfo((int)enm_CrntInfo.FileNm_GET, out ls_FileIndex, out pd_EditTime);

            //フォルダIDが確定しているか否かを判断
            if (pi_FlIndex == 0)
            {
                //フォルダが未確定時、フォルダを指定させる
                Forms.SelectFolder_Form lw_Frm = new NewVRF.Forms.SelectFolder_Form();
                // Cancelling leaves pi_dirIndex at 0, which skips the save entirely.
                if (lw_Frm.ShowDialog() == DialogResult.OK)
                {
                    pi_dirIndex = lw_Frm.Selected_FolderIndex;
                }
            }
            else
            {
                // -1000 is nonzero, so the save goes ahead. Make_Project_List only writes dirIndex
                // values above 0, so the existing folder is kept.
                pi_dirIndex = -1000;
            }

            if (pi_dirIndex != 0)
            {
                string ls_RootDir = Utils._dtPrefernce.Rows[0]["RootDir"].ToString();

                //新規作成
                if (ls_FileIndex == "")
                {
                    FTP_Class dbo2 = new FTP_Class();
                    // A new file name is the FTP unique number plus a millisecond timestamp.
                    ls_FileIndex = dbo2.Get_UniqueNumber() + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
                }
                //ファイルに書き出し
                ls_FlNm = Utils.PathCombine(new string[] { Utils._dtPrefernce.Rows[0]["RootDir"].ToString(), ls_FileIndex + "." + Utils._FglExtention});
                // Writes the project to RootDir under that name with the _FglExtention extension.
                xml.Write_ProjectData_XMl(null, ls_RootDir, ls_FlNm);

                // The last-write time is read after writing, so the list shows the save time.
                string[] ls_LastWriteTime = Get_File_Attribute((int)enm_FileAttribute.LastWriteTime, ls_FlNm);

                //プロジェクト一覧リストに登録
                pi_FlIndex = Make_Project_List(pi_FlIndex, pi_dirIndex, ls_FileIndex, ls_LastWriteTime);
                // Records the list index and file name as the current project for later saves.
                dbo.Set_StartProjectInfo(pi_FlIndex, ls_FileIndex);
            }

            ChangeConnectMDB(pi_ConnectKind);
        }
        /// <summary>プロジェクトデータをファイルに書き込み、プロジェクト一覧に情報を記録する　情報初期化タイプ</summary>
        public void SaveAs_ProjectData()
        {
            // Always asks for a folder and always creates a new file index. Because pi_FlIndex is
            // 0, Make_Project_List adds a new list row instead of updating one.
            FTP_Class dbo2 = new FTP_Class();
            DataAccess_Class dbo = new DataAccess_Class();
            XMLFileAccess xml = new XMLFileAccess();
            int pi_ConnectKind = Get_ConnectMDBKind();
            ChangeConnectMDB(0);
            int pi_dirIndex = 0;
            int pi_FlIndex = 0;

            //フォルダを指定させる
            Forms.SelectFolder_Form lw_Frm = new NewVRF.Forms.SelectFolder_Form();
            if (lw_Frm.ShowDialog() == DialogResult.OK)
            {
                pi_dirIndex = lw_Frm.Selected_FolderIndex;

                string ls_RootDir = Utils._dtPrefernce.Rows[0]["RootDir"].ToString();

                //新規ファイル作成
                string ls_FileIndex = dbo2.Get_UniqueNumber() + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff");

                //ファイルに書き出し
                string ls_FlNm = Utils.PathCombine(new string[] { Utils._dtPrefernce.Rows[0]["RootDir"].ToString(), ls_FileIndex + "." + Utils._FglExtention});
                xml.Write_ProjectData_XMl(null, ls_RootDir, ls_FlNm);

                string[] ls_LastWriteTime = Get_File_Attribute((int)enm_FileAttribute.LastWriteTime, ls_FlNm);

                //プロジェクト一覧リストに 新規登録
                pi_FlIndex = Make_Project_List(pi_FlIndex, pi_dirIndex, ls_FileIndex, ls_LastWriteTime);
                dbo.Set_StartProjectInfo(pi_FlIndex, ls_FileIndex);
            }
            // The connection is restored even when the folder dialog is cancelled.
            ChangeConnectMDB(pi_ConnectKind);
        }

        /// <summary>プロジェクト一覧ファイルを更新する</summary>
        public int Make_Project_List(int pi_fileIndex, int pi_dirIndex, string ps_FlName, string[] ps_LastWriteTime)
        {
            DataAccessIF_Class dbo = new DataAccessIF_Class();
            XMLFileAccess xls = new XMLFileAccess();
            DataAccess_Class dbo2 = new DataAccess_Class();

            // Keeps the passed index for an update; a new row replaces it with max+1.
            int pi_rtn = pi_fileIndex;

            int pi_ConnectKind = Get_ConnectMDBKind();

            ChangeConnectMDB(0);

            // The list is read from RootDir under connection kind 0 and written back to the same
            // place below.
            DataTable dt_Projects = xls.ReadXML_ProjectList(Utils._dtPrefernce.Rows[0]["RootDir"].ToString());
            DataRow newDr = dt_Projects.NewRow();

            //新規作成時以外（上書き保存＝）
            DataRow[] drs = dt_Projects.Select(String.Format("fileIndex = {0}", pi_fileIndex));
            if (drs.Length > 0)
            {
                // newDr is a detached copy of the existing row; its values are edited and then
                // copied back through ItemArray.
                newDr.ItemArray = drs[0].ItemArray;
            }
            else
            {
                //新規＝maxインデックス＋1
                pi_rtn = Get_NewProject_Index(dt_Projects);
                newDr["fileIndex"] = pi_rtn;
            }

            if (pi_dirIndex > 0)
            {
                newDr["dirIndex"] = pi_dirIndex;   //force_folder_null.mdb参照時はdirIndex=0
            }
            newDr["fileName"] = ps_FlName;    //ファイル名称はID
            newDr["ModifiedDate"] = ps_LastWriteTime[1];
            newDr["xModifiedDate"] = ps_LastWriteTime[0];

            // If no project info row exists, the name, remarks and related fields keep their
            // copied or default values.
            DataTable dt_2 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_ProjectInfo();
            if (dt_2.Rows.Count > 0)
            {
                newDr["PRJ_Name"] = dt_2.Rows[0]["PRJ_Name"].ToString();
                newDr["ManageNo"] = dt_2.Rows[0]["ManageNo"].ToString();
                newDr["Status"] = (int)enm_FileSts.Default;
                newDr["xStatus"] = dbo.Get_M_DataStatusl((int)enm_xText.DataStatus, (int)enm_FileSts.Default);
                newDr["DeliveryDate"] = dt_2.Rows[0]["DeliveryDate"].ToString();
                newDr["xDeliveryDate"] = "";
                newDr["Priority"] = 0;
                newDr["xPriority"] = dbo.Get_M_DataStatusl((int)enm_xText.Priorityl, 0);
                newDr["Remarks"] = dt_2.Rows[0]["Remarks"].ToString();
                newDr["Customer"] = dt_2.Rows[0]["Customer"].ToString();
                newDr["Consultant"] = dt_2.Rows[0]["Consultant"].ToString();
                newDr["Construct"] = dt_2.Rows[0]["Construct"].ToString();
                newDr["Installer"] = dt_2.Rows[0]["Installer"].ToString();
                newDr["QuotationPrice"] = dt_2.Rows[0]["QuotationPrice"].ToString();
                newDr["Revision"] = dt_2.Rows[0]["Revision"].ToString();
            }
            newDr["OutdoorNos"] = dbo2.Get_OutdoorIndoorNos((int)enm_SldrWdw.OUTDOORCMDApp);
            newDr["IndoorNos"] = dbo2.Get_OutdoorIndoorNos((int)enm_SldrWdw.INDOORApp);
            newDr["Destination"] = Get_ProjectList_Destination();
            // Overwrites the QuotationPrice set from project info with the computed total.
            newDr["QuotationPrice"] = dbo.Total_EstinationPrice();
            // EditTime accumulates: the stored minutes plus the minutes from Get_EditTime, for
            // example 30 + 15 = 45.
            newDr["EditTime"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(newDr["EditTime"].ToString()) + Get_EditTime();

            if (drs.Length > 0)
            {
                drs[0].ItemArray = newDr.ItemArray;
            }
            else
            {
                // Only new rows get a revision number, and it replaces the Revision copied from
                // project info.
                Get_NewRevisionNbr(newDr, dt_Projects);
                dt_Projects.Rows.Add(newDr);
            }

            xls.WriteXML_ProjectList(Utils._dtPrefernce.Rows[0]["RootDir"].ToString(), dt_Projects);

            ChangeConnectMDB(pi_ConnectKind);

            return pi_rtn;
        }

        /// <summary>プロジェクト一覧のインデックスを取得</summary>
        private int Get_NewProject_Index(DataTable pdt_ProjectList)
        {
            int pi_rtn = 0;

            // Selects the row or rows holding the largest fileIndex.
            DataRow[] drmax = pdt_ProjectList.Select("fileIndex = MAX(fileIndex)");
            if (drmax.Length > 0)
            {
                pi_rtn = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drmax[0]["fileIndex"].ToString());
            }
            // An empty list gives 1; a maximum of 7 gives 8.
            pi_rtn++;

            return pi_rtn;
        }

        /// <summary>プロジェクトの目的地情報を取得</summary>
        private string Get_ProjectList_Destination()
        {
            DataAccessIF_Class dbo = new DataAccessIF_Class();
            //地区略称 
            int pi_Dst_Area = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["District"].ToString());
            // The district number plus 65 is passed as the item key to the language lookup.
            string ls_AreaNm = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language((int)enm_Menu.Options, (int)enm_Options.Parts, (int)enm_OprPrtns.District, (pi_Dst_Area + 65));
            //寒暖地区 
            int pi_Dst_Zone = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Dst_Zone"].ToString());
            string ls_ZoneNm = dbo.Get_DistrictZone_Name(pi_Dst_Area, pi_Dst_Zone);
            // An empty zone name becomes "-", so the result reads like "Area / -".
            if (ls_ZoneNm == "") ls_ZoneNm = "-";

            return ls_AreaNm + " / " + ls_ZoneNm;
        }

        /// <summary>編集時間を試算する</summary>
        private double Get_EditTime()
        {
            DataAccess_Class dbo = new DataAccess_Class();
            double pd_EditTime = 0;
            
            string ls_FileIndex = "";
            double pd_EditTime_Which = 0;
            // Under EdtTm_GET the out string holds a start timestamp, which is parsed with the
            // pattern "yyyy/MM/dd HH:mm:ss".
            dbo.Get_CurrentInfo((int)enm_CrntInfo.EdtTm_GET, out ls_FileIndex, out pd_EditTime_Which);

            if (ls_FileIndex != "")
            {
                DateTime dtWhen = Utils.Cnvrt_DateType(ls_FileIndex, "yyyy/MM/dd HH:mm:ss");
                TimeSpan timeBetween = DateTime.Now - dtWhen;
                // Whole elapsed minutes, with seconds dropped: 1 day 2 h 5 m gives 1440 + 120 + 5
                // = 1565. An empty timestamp gives 0.
                pd_EditTime = ((timeBetween.Days * 24 * 60) + (timeBetween.Hours * 60) + timeBetween.Minutes);
            }
            return pd_EditTime;
        }

        /// <summary>編集時間を試算する(VRF.mdbからEditTime取得)</summary>
        private double Get_EditTime_vrfmdb()
        {
            DataAccess_Class dbo = new DataAccess_Class();
            double pd_EditTime = 0;
            int pi_ORGConnectKind = Get_ConnectMDBKind();
            // Same calculation as Get_EditTime, but it reads from connection kind 0 and restores
            // the caller's connection afterwards.
            ChangeConnectMDB(0);    //VRF.mdbのみ参照
            string ls_FileIndex = "";
            double pd_EditTime_Which = 0;
            dbo.Get_CurrentInfo((int)enm_CrntInfo.EdtTm_GET, out ls_FileIndex, out pd_EditTime_Which);

            if (ls_FileIndex != "")
            {
                DateTime dtWhen = Utils.Cnvrt_DateType(ls_FileIndex, "yyyy/MM/dd HH:mm:ss");
                TimeSpan timeBetween = DateTime.Now - dtWhen;
                pd_EditTime = ((timeBetween.Days * 24 * 60) + (timeBetween.Hours * 60) + timeBetween.Minutes);
            }
            ChangeConnectMDB(pi_ORGConnectKind);
            return pd_EditTime;
        }
    }
}
