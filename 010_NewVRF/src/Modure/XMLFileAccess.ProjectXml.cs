/*
 * Loads and saves the XML files that hold one project's tables, and builds the empty table layouts
 * used for the project list and for header images. The four project-file loaders follow one
 * pattern. Each picks a file name from gs_fs by a fixed index and joins it to the caller's folder.
 * It reads the file with DataSet.ReadXml, copies the first table, then adds any column an older
 * file lacks so callers see one schema. They return null when the file is missing or yields no
 * table. Other helpers pick import files through a dialog, copy a file into a local work folder,
 * and copy or delete unit-price files based on the Brand value in the first row of
 * Utils._dtPrefernce.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace NewVRF.Modure
{
    public partial class XMLFileAccess
    {
        
        #region Preference.XMLの読込み
        /// <summary>
        /// Preference.XMLを読込む
        /// </summary>
        /// <param name="ws_Fldrpath">保存しているフォルダパス</param>
        /// <returns>読込んだ値のテーブル返し</returns>
        public DataTable Read_Preference_XML(string ws_Fldrpath)
        {
            DataTable dt = new DataTable();

            // Index 0 of gs_fs is the preference file name. The lookup is by position, so
            // reordering gs_fs changes which file this reads.
            string fileNm = Path.Combine(ws_Fldrpath, gs_fs[0]);
            //指定したファイルがあるかどうか調べる
            if (File.Exists(fileNm))
            {
                DataSet ds = new DataSet();
                // Without an inline schema, ReadXml infers the columns from the elements and types
                // them as strings, so values read from the file arrive as text even where a column
                // added below is typed int or double.
                ds.ReadXml(fileNm);
                // A file with no table elements gives a DataSet with no tables; that case returns
                // null, the same as a missing file.
                if (ds.Tables.Count > 0)
                {
                    // Copy takes both structure and rows into a table that belongs to no DataSet,
                    // so the caller can keep it or add it to another DataSet after ds is
                    // discarded.
                    dt = ds.Tables[0].Copy();
                    // Every column added by these checks is empty (DBNull) in each existing row,
                    // so readers of the returned table must allow for DBNull on any column that an
                    // older file lacked.
                    if (!dt.Columns.Contains("District"))
                    {
                        dt.Columns.Add("District", typeof(int));
                    }
                    else
                    {
                        // Only a file that already has District goes through this check. A
                        // negative Destination in the first row resets both fields; for example,
                        // Destination "-1" becomes 0 and District is set to 0.
                        if (Convert.ToInt32(dt.Rows[0]["Destination"].ToString()) < 0)
                        {
                            dt.Rows[0]["District"] = 0;
                            dt.Rows[0]["Destination"] = 0;
                        }
                    }
                    if (!dt.Columns.Contains("Press"))
                    {
                        dt.Columns.Add("Press", typeof(int));
                    }
                    if (!dt.Columns.Contains("DataFldr"))
                    {
                        dt.Columns.Add("DataFldr", typeof(string));
                    }
                    // This group is keyed on OAU_Name alone, so OAU_Name, DX_Name, OAU_Use and
                    // DX_Use are treated as having entered the file together.
                    if (!dt.Columns.Contains("OAU_Name"))
                    {
                        dt.Columns.Add("OAU_Name", typeof(string));
                        dt.Columns.Add("DX_Name", typeof(string));
                        dt.Columns.Add("OAU_Use", typeof(int));
                        dt.Columns.Add("DX_Use", typeof(int));
                    }
                    // AHU_Use is added under the AHU_Name check, so the pair is treated as
                    // arriving together.
                    if (!dt.Columns.Contains("AHU_Name"))
                    {
                        dt.Columns.Add("AHU_Name", typeof(string));
                        dt.Columns.Add("AHU_Use", typeof(int));
                    }
                    if (!dt.Columns.Contains("Hexc_Volume"))
                    {
                        dt.Columns.Add("Hexc_Volume", typeof(int));
                    }
                    if (!dt.Columns.Contains("Incrd_Estimate_DX"))
                    {
                        dt.Columns.Add("Incrd_Estimate_DX", typeof(int));
                    }
                    // FutureUnit_Use rides on the FutureUnit_Name check; FutureUnit_Report is
                    // checked on its own just below.
                    if (!dt.Columns.Contains("FutureUnit_Name"))
                    {
                        dt.Columns.Add("FutureUnit_Name", typeof(string));
                        dt.Columns.Add("FutureUnit_Use", typeof(int));
                    }
                    if (!dt.Columns.Contains("FutureUnit_Report"))
                    {
                        dt.Columns.Add("FutureUnit_Report", typeof(int));
                    }
                    //オートバックアップデータ
                    if (!dt.Columns.Contains("AutoBackup"))
                    {
                        dt.Columns.Add("AutoBackup", typeof(int));
                    }
                    if (!dt.Columns.Contains("MDB_VerDate"))
                    {
                        dt.Columns.Add("MDB_VerDate", typeof(int));
                    }
                    //第２負荷計算関係用 プリファレンスパラメータ
                    if (!dt.Columns.Contains("Parcial_C"))
                    {
                        dt.Columns.Add("Parcial_C", typeof(int));
                    }
                    if (!dt.Columns.Contains("Parcial_H"))
                    {
                        dt.Columns.Add("Parcial_H", typeof(int));
                    }
                    if (!dt.Columns.Contains("Mode"))
                    {
                        dt.Columns.Add("Mode", typeof(int));
                    }
                    if (!dt.Columns.Contains("FlowPress_Nrml"))
                    {
                        dt.Columns.Add("FlowPress_Nrml", typeof(int));
                    }
                    if (!dt.Columns.Contains("FlowPress_Smpl"))
                    {
                        dt.Columns.Add("FlowPress_Smpl", typeof(int));
                    }
                    if (!dt.Columns.Contains("Dst_Zone"))
                    {
                        dt.Columns.Add("Dst_Zone", typeof(int));
                    }

                    if (!dt.Columns.Contains("PermissionRate"))
                    {
                        // PermissionRate is typed double here. The outdoor loader adds a column of
                        // the same name and type, so values can move between the two tables
                        // without a conversion.
                        dt.Columns.Add("PermissionRate", typeof(double));
                    }

                    //コンサルタント情報追加
                    if (!dt.Columns.Contains("Cnsnt_Person"))
                    {
                        // RootDir is added together with Cnsnt_Person under the single check
                        // above.
                        dt.Columns.Add("Cnsnt_Person", typeof(string));
                        dt.Columns.Add("RootDir", typeof(string));
                    }
                    //リデューサキット配管距離出力用
                    if (!dt.Columns.Contains("ReducerKit"))
                    {
                        dt.Columns.Add("ReducerKit", typeof(int));
                    }
                }
                else
                {
                    dt = null;
                }
            }
            else
            {
                dt = null;
            }
            // The result is either a filled copy of the first table or null. Callers must test for
            // null before reading Rows[0].
            return dt;
        }
        #endregion

        #region プロジェクトXMLの読込み
        /// <summary>
        /// プロジェクトXMLの読込み
        /// </summary>
        /// <param name="ws_Fldrpath"></param>
        /// <returns></returns>

        public DataTable Read_ProjectXML(string ws_Fldrpath)
        {
            DataTable dt = new DataTable();

            // Index 8 of gs_fs is the project file name.
            string fileNm = Path.Combine(ws_Fldrpath, gs_fs[8]);
            //指定したファイルがあるかどうか調べる
            if (File.Exists(fileNm))
            {
                DataSet ds = new DataSet();
                ds.ReadXml(fileNm);
                if (ds.Tables.Count > 0)
                {
                    dt = ds.Tables[0].Copy();
                    // Columns added here are empty in the file's existing rows. For example, a
                    // file saved before Revision existed gives DBNull in Revision, not 0.
                    if (!dt.Columns.Contains("Company"))
                    {
                        dt.Columns.Add("Company", typeof(string));
                    }
                    //メールアドレス
                    if (!dt.Columns.Contains("your_mail"))
                    {
                        dt.Columns.Add("your_mail", typeof(string));
                    }
                    //電源電圧
                    if (!dt.Columns.Contains("voltage"))
                    {
                        dt.Columns.Add("voltage", typeof(int));
                    }
                    //表示切替え
                    if (!dt.Columns.Contains("dsp_Cable"))
                    {
                        dt.Columns.Add("dsp_Cable", typeof(int));
                    }
                    if (!dt.Columns.Contains("dsp_MCA"))
                    {
                        dt.Columns.Add("dsp_MCA", typeof(int));
                    }
                    if (!dt.Columns.Contains("dsp_Breaker"))
                    {
                        dt.Columns.Add("dsp_Breaker", typeof(int));
                    }
                    if (!dt.Columns.Contains("dsp_Voltage"))
                    {
                        dt.Columns.Add("dsp_Voltage", typeof(int));
                    }
                    if (!dt.Columns.Contains("WiringPline"))
                    {
                        dt.Columns.Add("WiringPline", typeof(int));
                    }
                    //経過管理
                    if (!dt.Columns.Contains("EditTime"))
                    {
                        // EditTime and QuotationPrice are doubles, while DeliveryDate is kept as a
                        // string, matching the same three columns in the table built by
                        // Make_ProjectListTable.
                        dt.Columns.Add("EditTime", typeof(double));
                    }
                    //ステイタス関連
                    if (!dt.Columns.Contains("Status"))
                    {
                        dt.Columns.Add("Status", typeof(int));
                    }
                    if (!dt.Columns.Contains("Priority"))
                    {
                        dt.Columns.Add("Priority", typeof(int));
                    }
                    if (!dt.Columns.Contains("DeliveryDate"))
                    {
                        dt.Columns.Add("DeliveryDate", typeof(string));
                    }
                    if (!dt.Columns.Contains("QuotationPrice"))
                    {
                        dt.Columns.Add("QuotationPrice", typeof(double));
                    }
                    //リビジョン
                    if (!dt.Columns.Contains("Revision"))
                    {
                        dt.Columns.Add("Revision", typeof(int));
                    }
                    //標高値追加処理
                    if (!dt.Columns.Contains("Altitude"))
                    {
                        dt.Columns.Add("Altitude", typeof(double));
                    }
                }
                else
                {
                    dt = null;
                }
            }
            else
            {
                dt = null;
            }
            // null means the project file is missing or empty of tables, as in the preference
            // loader.
            return dt;
        }
        #endregion

        #region 室外機XMLの読込み
        /// <summary>
        /// 室外機XMLの読込み
        /// </summary>
        /// <returns></returns>
        public DataTable Read_OutdoorXML(string ws_Fldrpath)
        {
            DataTable dt = new DataTable();

            // Index 1 of gs_fs is the first outdoor file name.
            string fileNm = Path.Combine(ws_Fldrpath, gs_fs[1]);
            //指定したファイルがあるかどうか調べる
            if (File.Exists(fileNm))
            {
                DataSet ds = new DataSet();
                ds.ReadXml(fileNm);

                if (ds.Tables.Count > 0)
                {
                    dt = ds.Tables[0].Copy();

                    // OAU_CntPct is a string column, unlike the numeric flags and coefficients
                    // added below.
                    if (!dt.Columns.Contains("OAU_CntPct"))
                    {
                        dt.Columns.Add("OAU_CntPct", typeof(string));
                    }

                    if (!dt.Columns.Contains("SlmPPFlg"))
                    {
                        dt.Columns.Add("SlmPPFlg", typeof(int));
                    }

                    if (!dt.Columns.Contains("SlmActPLength"))
                    {
                        dt.Columns.Add("SlmActPLength", typeof(double));
                    }

                    if (!dt.Columns.Contains("SlmAppFlg"))
                    {
                        dt.Columns.Add("SlmAppFlg", typeof(int));
                    }
                    if (!dt.Columns.Contains("SlmSuccess"))
                    {
                        dt.Columns.Add("SlmSuccess", typeof(int));
                    }

                    //第２負荷計算：部分負荷計算
                    if (!dt.Columns.Contains("PercialFlg"))
                    {
                        dt.Columns.Add("PercialFlg", typeof(int));
                    }
                    // Parcial_C and Parcial_H use the same names and types as the preference
                    // table's columns, giving one value per outdoor row beside the global one.
                    if (!dt.Columns.Contains("Parcial_C"))
                    {
                        dt.Columns.Add("Parcial_C", typeof(int));
                    }
                    if (!dt.Columns.Contains("Parcial_H"))
                    {
                        dt.Columns.Add("Parcial_H", typeof(int));
                    }
                    if (!dt.Columns.Contains("IndoorParcial_C"))
                    {
                        dt.Columns.Add("IndoorParcial_C", typeof(int));
                    }
                    if (!dt.Columns.Contains("IndoorParcial_H"))
                    {
                        dt.Columns.Add("IndoorParcial_H", typeof(int));
                    }
                    //20171010追加
                    if (!dt.Columns.Contains("PermissionRate"))
                    {
                        dt.Columns.Add("PermissionRate", typeof(double));
                    }
                    if (!dt.Columns.Contains("PermissionKind"))
                    {
                        dt.Columns.Add("PermissionKind", typeof(int));
                    }

                    //20180330追加
                    if (!dt.Columns.Contains("PC_Coeff"))
                    {
                        dt.Columns.Add("PC_Coeff", typeof(double));
                    }
                    if (!dt.Columns.Contains("PH_Coeff"))
                    {
                        dt.Columns.Add("PH_Coeff", typeof(double));
                    }

                    //順序管理追加
                    if (!dt.Columns.Contains("stopNos"))
                    {
                        dt.Columns.Add("stopNos", typeof(int));
                    }
                    // DispOrder must exist before set_Outdoor_NewColumnData runs on this table,
                    // because that method indexes the column by name and would throw on a table
                    // without it.
                    if (!dt.Columns.Contains("DispOrder"))
                    {
                        dt.Columns.Add("DispOrder", typeof(int));
                    }
                }
                else
                {
                    dt = null;
                }
            }
            else
            {
                dt = null;
            }
            
            // Same contract as the other loaders: a copied table with the added columns, or null.
            return dt;
        }
        #endregion

        #region 室内機XMLの読込み
        /// <summary>
        /// 室内機XMLの読込み
        /// </summary>
        /// <returns></returns>
        public DataTable Read_IndoorXML(string ws_Fldrpath)
        {
            DataTable dt = new DataTable();

            // Index 6 of gs_fs is the first indoor file name.
            string fileNm = Path.Combine(ws_Fldrpath, gs_fs[6]);   
            //指定したファイルがあるかどうか調べる 
            if (File.Exists(fileNm))
            {
                DataSet ds = new DataSet();
                ds.ReadXml(fileNm);
                if (ds.Tables.Count > 0)
                {
                    dt = ds.Tables[0].Copy();
                    // The columns below are added one at a time, each under its own check, so any
                    // subset may already be in the file.
                    if (!dt.Columns.Contains("Idx_Inside_C"))
                    {
                        dt.Columns.Add("Idx_Inside_C", typeof(int));
                    }
                    if (!dt.Columns.Contains("Idx_Inside_H"))
                    {
                        dt.Columns.Add("Idx_Inside_H", typeof(int));
                    }
                    if (!dt.Columns.Contains("Name_Index"))
                    {
                        dt.Columns.Add("Name_Index", typeof(int));
                    }
                    if (!dt.Columns.Contains("CUnt_Model"))
                    {
                        dt.Columns.Add("CUnt_Model", typeof(string));
                    }
                    //イメージを入れるフィールドを追加
                    if (!dt.Columns.Contains("CUnt_PictNo"))
                    {
                        dt.Columns.Add("CUnt_PictNo", typeof(int));
                    }
                    
                    // The three discharge temperature columns and DXK_HtExchng are doubles, so
                    // values set into them must convert to double.
                    if (!dt.Columns.Contains("Discg_DBT_C"))
                    {
                        dt.Columns.Add("Discg_DBT_C", typeof(double));
                    }
                    if (!dt.Columns.Contains("Discg_WBT_C"))
                    {
                        dt.Columns.Add("Discg_WBT_C", typeof(double));
                    }
                    if (!dt.Columns.Contains("Discg_DBT_H"))
                    {
                        dt.Columns.Add("Discg_DBT_H", typeof(double));
                    }
                    if (!dt.Columns.Contains("DXK_HtExchng"))
                    {
                        dt.Columns.Add("DXK_HtExchng", typeof(double));
                    }
                    
                    //レベルフラグを追加
                    if (!dt.Columns.Contains("Level_ID"))
                    {
                        dt.Columns.Add("Level_ID", typeof(int));
                    }
                    
                    //CHフラグを追加
                    if (!dt.Columns.Contains("CHFlag"))
                    {
                        dt.Columns.Add("CHFlag", typeof(int));
                    }
                    //将来用室内機フラグ
                    if (!dt.Columns.Contains("FutureFlag"))
                    {
                        dt.Columns.Add("FutureFlag", typeof(int));
                    }
                    //第２負荷計算：部分負荷計算
                    if (!dt.Columns.Contains("PercialFlg"))
                    {
                        dt.Columns.Add("PercialFlg", typeof(int));
                    }
                    if (!dt.Columns.Contains("Aperture_Ratio"))
                    {
                        dt.Columns.Add("Aperture_Ratio", typeof(double));
                    }
                }
                else
                {
                    dt = null;
                }
            }
            else
            {
                dt = null;
            }
            // Same contract as the other loaders: a copied table with the added columns, or null.
            return dt;
        }
        #endregion

        #region XMLファイルの削除
        /// <summary>
        /// XMLファイルの削除
        /// </summary>
        /// <param name="ps_Fldrpath">削除対象のフォルダー</param>
        /// <param name="pi_Idx">削除対象</param>
        public void Delete_XMLFile(int pi_Idx, string ps_Fldrpath)
        {
            // pi_Idx picks a name from gs_fs, so an index outside the array throws
            // IndexOutOfRangeException. File.Delete does nothing when the file is already absent.
            File.Delete(Path.Combine(ps_Fldrpath, gs_fs[pi_Idx]));
        }
        #endregion

        #region XMLファイルの選択インポート
        /// <summary>
        /// XMLファイルの選択インポート
        /// </summary>
        /// <returns>選択したファイルのフルパス</returns>
        public List<string> Select_Import_XMLFiles()
        {
            // The list stays empty only if the dialog returns OK with no names; a cancel replaces
            // it with null below.
            List<string> Ret = new List<string>();
            OpenFileDialog ofdlg = new OpenFileDialog();
            {
                var withBlock = ofdlg;
                // gs_Filter shows files with the extension held in Utils._FglExtention, in the
                // form "EXT File(*.EXT)|*.ext".
                withBlock.Filter = gs_Filter;
                // The dialog title is a text looked up through Get_Language, so it follows the
                // current language table.
                withBlock.Title = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(40);
                withBlock.InitialDirectory = Utils._DataFolder;
                // Multiselect lets the user pick several files, and FileNames then holds each full
                // path.
                withBlock.Multiselect = true;
                // RestoreDirectory puts the process's current directory back after the dialog
                // closes.
                withBlock.RestoreDirectory = true;
                withBlock.CheckFileExists = true;
                withBlock.CheckPathExists = true;
            }

            //ダイヤログボックスを表示
            if (ofdlg.ShowDialog() == DialogResult.OK)
            {
                // Paths are added in the order FileNames gives them.
                foreach (string fullName in ofdlg.FileNames)
                {
                    Ret.Add(fullName);
                }
            }
            else
            {
                // Cancelling or closing the dialog returns null rather than an empty list, so
                // callers must test for null.
                Ret = null;
            }

            // On OK, the result holds one full path per selected file.
            return Ret;
        }
        #endregion

        #region プロジェクトリスト作成ようフォルダー情報取得
        /// <summary>
        /// プロジェクトリスト作成ようフォルダー情報取得
        /// </summary>
        /// <returns></returns>
        public DataTable Make_FolderInfoTable()
        {
            // テーブル作成
            DataTable dt = new DataTable("FolderInfo");

            // dirIndex identifies each folder row, and prentIndex holds the dirIndex of its parent
            // row, per the column notes.
            dt.Columns.Add("dirIndex", Type.GetType("System.Int32"));// フォルダのインデックス
            dt.Columns.Add("prentIndex", Type.GetType("System.Int32"));// 親フォルダのインデックス
            dt.Columns.Add("dirName", Type.GetType("System.String"));// フォルダ名

            // With dirIndex as primary key, adding a second row with the same dirIndex throws
            // ConstraintException, and Rows.Find(dirIndex) can look a folder up directly.
            dt.PrimaryKey = new DataColumn[] { dt.Columns["dirIndex"] };

            return dt;

        }
        #endregion

        #region プロジェクトリスト作成ようプロジェクト情報取得
        /// <summary>
        /// プロジェクトリスト作成ようプロジェクト情報取得
        /// </summary>
        /// <returns></returns>
        public DataTable Make_ProjectListTable()
        {
            // テーブル作成
            return new DataTable("ProjectList")
            {
                Columns = {
                {"serNo", Type.GetType("System.Int32")},
                {"fullPath", Type.GetType("System.String")},
                {"fileName", Type.GetType("System.String")},
                {"PRJ_Name", Type.GetType("System.String")},// プロジェクト名
                {"ManageNo", Type.GetType("System.String")},// 管理番号
                {"ModifiedDate", Type.GetType("System.String")},// 最終更新日
                {"xModifiedDate", Type.GetType("System.String")},// 最終更新日
                {"SearchModifiedDate", Type.GetType("System.Int32")},// 最終更新日
                {"Status", Type.GetType("System.Int32")},// ステータス
                {"xStatus", Type.GetType("System.String")},// ステータス
                {"DeliveryDate", Type.GetType("System.String")},// 納期
                {"xDeliveryDate", Type.GetType("System.String")},// 納期
                {"SearchDeliveryDate", Type.GetType("System.Int32")},// 納期
                {"Priority", Type.GetType("System.Int32")},// 優先度
                {"xPriority", Type.GetType("System.String")},// 優先度
                {"Remarks", Type.GetType("System.String")},// 備考
                {"Revision", Type.GetType("System.Int32")},// リビジョン
                {"Customer", Type.GetType("System.String")},// 得意先
                {"Consultant", Type.GetType("System.String")},// 設計者
                {"Construct", Type.GetType("System.String")},// 施工会社
                {"Installer", Type.GetType("System.String")},// 代理店
                {"IndoorNos", Type.GetType("System.Int32")},// 室内ユニット台数
                {"OutdoorNos", Type.GetType("System.Int32")},// 室外ユニット台数
                {"QuotationPrice", Type.GetType("System.Double")},// 見積価格（円）
                {"EditTime", Type.GetType("System.Double")},// 経過時間
                {"Destination", Type.GetType("System.String")},//仕向け
                {"Altitude", Type.GetType("System.Double")}//標高
                }
            };
        }
        #endregion

        #region データフォルダからテンポラリーにファイルを移動する
        /// <summary>
        /// データフォルダからテンポラリーフォルダにファイルをコピーする
        /// </summary>
        /// <param name="ps_ReadXMLPath"></param>
        /// <returns></returns>
        private string Copy_ReadMXL2LocalPath(string ps_ReadXMLPath)
        {
            // CommonModule supplies the local work folder path used as the copy target.
            CommonModule mod = new CommonModule();

            // The method returns an empty string whenever no copy is made, so callers can tell
            // failure from a real path.
            string wsTargetKindXMLPath = "";


            //テンポラリーフォルダのフルパスを取得
            string wsTempFldr = mod.Make_LocalWorkFolder(null);

            // An empty path from Make_LocalWorkFolder skips the copy and leaves the result empty.
            if (wsTempFldr != "")
            {
                //フォルダが存在しない場合
                if(Directory.Exists(wsTempFldr) == false)
                {
                    // A path that names no existing folder shows a message and also leaves the
                    // result empty.
                    MessageBox.Show(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(2296));                   
                    wsTempFldr = "";
                }
                else
                {
                    // Only the file name is kept, so the copy lands directly in the work folder
                    // under its original name.
                    string tmpFilenm = System.IO.Path.GetFileName(ps_ReadXMLPath);

                    //テンポラリーフォルダのフルパスを取得
                    wsTargetKindXMLPath = Utils.PathCombine(wsTempFldr, tmpFilenm);

                    //ファイル移動処理
                    File.Copy(ps_ReadXMLPath, wsTargetKindXMLPath, true);
                }
            }

            // This is either the full path of the copy in the work folder or an empty string.
            return wsTargetKindXMLPath;
        }
        #endregion

        #region 営業向け配管設置距離積み上げをするかどうかを決めるパラメータを読み取る

        /// <summary>
        /// The result is never null; when the file is missing or has no tables, it is an empty
        /// table with no columns.
        /// </summary>
        public DataTable Read_SortDistDCTable()
        {
            // Make_DandTDistrictXML writes to the same path, so this method reads back what that
            // method saved.
            string fileFullPath = Utils.getSortDistDCTableFilePath();           //パスを含めたファイル名を設定
            DataSet ds = new DataSet();                                         //Dtatasetを用意
            DataTable dt = new DataTable();                                     //データテーブルを用意

            //指定したファイルがあるかどうか調べる
            if (File.Exists(fileFullPath))
            {
                // With schema inference, SortDistCD is read as a string column, which is why its
                // type is changed below.
                ds.ReadXml(fileFullPath);                                       //xmlファイルを変換
                
                if (ds.Tables.Count > 0)
                {
                    // Clone copies only the structure. A column's DataType can be changed only
                    // while its table holds no rows, so the type change has to come before the
                    // rows are imported.
                    dt = ds.Tables[0].Clone();                                  //Datatableを複製する
                    // The file must contain a SortDistCD column; the lookup here returns null for
                    // a missing name.
                    dt.Columns["SortDistCD"].DataType = typeof(Int32);
                    // ImportRow copies each row into the Int32 column, converting the text; for
                    // example, "3" becomes 3. Text that is not a number makes the import throw.
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        dt.ImportRow(row);
                    }
                }
               
            }

            // The table has the file's columns, with SortDistCD as Int32, or is empty when nothing
            // was read.
            return dt;
        }

        #endregion

        #region 営業向け配管設置距離積み上げをするかどうかを決めるパラメータを書き出す

        /// <summary>
        /// The table is written as given, and an existing file at the path is replaced.
        /// </summary>
        public void Make_DandTDistrictXML(DataTable pdt_SortDistCD)
        {
            string fileFullPath = Utils.getSortDistDCTableFilePath();           //パスを含めたファイル名を設定
            // WriteXml without a schema stores values as text, so Read_SortDistDCTable has to
            // retype SortDistCD when it reads the file back.
            pdt_SortDistCD.WriteXml(fileFullPath);                              //ファイルの設定
        }

        #endregion

        #region 地区情報が入っているUnitPriceXMLファイルを３地区用のファイル（デフォルト用）にコピーして貼り付ける処理

        /// <summary>
        /// Needs Utils._dtPrefernce to hold at least one row with a Brand column, because Rows[0]
        /// is read with no check.
        /// </summary>
        private void Copy_Grand_UnitPriceXML()
        {
            //地区指定ファイルのファイル名を取得
            string tgtFilePath = Utils.getUnitPricePath(-1);
                                                                     //地区指定ファイルのファイル名を取得
            int brandIndex = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
            // The Brand value picks the brand-specific unit-price file; -1 above selects the
            // general file used when no brand is set.
            string srcFilePath = Utils.getUnitPricePath(brandIndex);

            // When the brand file exists, it overwrites the general file, so the general file then
            // mirrors that brand.
            if (File.Exists(srcFilePath))
            {
                //地区がきまっている場合のUnitPrice_0ファイルを地区決められなかったときのUnitPrice_0ファイルにコピーする
                
                //ファイルの移動を行う
                File.Copy(srcFilePath, tgtFilePath, true);
            }
            else
            {
                //指定した地区用ファイルが存在せず、他の地区用ファイルがある場合は、地区指定がない一般ファイルを削除する
                int brandIndexDef = (brandIndex == 1) ? 0 : 1;
                // The other index is 0 when the brand is 1, and 1 for any other brand; for
                // example, brand 2 checks index 1. If that file exists, the general file is
                // deleted.
                if (File.Exists(Utils.getUnitPricePath(brandIndexDef)))
                {
                    // When the general file is missing, File.Delete does nothing, so this branch
                    // does not throw.
                    File.Delete(tgtFilePath);
                }
            }
        }
        #endregion

        #region 地区指定がない一般UnitPriceXMLファイルを指定地区用のファイルにコピーして貼り付ける処理

        /// <summary>
        /// Copies in the opposite direction to Copy_Grand_UnitPriceXML: the general file overwrites
        /// the file for the brand in the first row of Utils._dtPrefernce.
        /// </summary>
        private void Copy_Brand_UnitPriceXML()
        {
            //地区指定ファイルのファイル名を取得
            string tgtFilePath = Utils.getUnitPricePath(-1);

            //地区指定ファイルのファイル名を取得
            int brandIndex = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
            // File.Copy throws FileNotFoundException if the general file at tgtFilePath is absent;
            // the source is not checked first here.
            string srcFilePath = Utils.getUnitPricePath(brandIndex);

            //ファイルの移動を行う
            File.Copy(tgtFilePath, srcFilePath, true);

        }
        #endregion

        #region ヘッダーフッター設定のためのマスター情報を取得
        /// <summary>
        /// Returns a table in one of three forms: the file's first table, an empty HeaderImageInfo
        /// layout when the file is missing, or an empty table with no columns when the file holds
        /// no tables.
        /// </summary>
        public DataTable ReadXML_HeaderImageConfig()
        {
            // Make_HeaderImageConfigXML writes to this same path.
            string headerFilePath = Utils.geHdrImgTableFilePath();
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();

            //指定したファイルがあるかどうか調べる
            if (File.Exists(headerFilePath))
            {
                if (File.Exists(headerFilePath))
                {
                    ds.ReadXml(headerFilePath);
                    if (ds.Tables.Count > 0)
                    {
                        // Copy detaches the table from ds, as in the project-file loaders.
                        dt = ds.Tables[0].Copy();
                    }
                }
            }
            else
            {
                // A missing file gives the empty layout with Brand and ImageKind, so callers can
                // add rows without creating the schema first.
                dt = Make_HeaderImageInfoTable();
            }

            return dt;
        }
        #endregion

        #region ヘッダーのマスター情報を出力しておく

        /// <summary>
        /// Replaces the file at the header configuration path with the given table, which
        /// ReadXML_HeaderImageConfig reads back later.
        /// </summary>
        public void Make_HeaderImageConfigXML(DataTable pdt_Header)
        {
            string fileFullPath = Utils.geHdrImgTableFilePath();           //パスを含めたファイル名を設定
            // WriteXml stores the rows without a schema, so after a reload the columns come back
            // as strings, not Int32.
            pdt_Header.WriteXml(fileFullPath);                              //ファイルの設定
        }

        #endregion

        #region ヘッダーフッターイメージファイル情報テーブル作成
        public DataTable Make_HeaderImageInfoTable()
        {
            // テーブル作成
            DataTable dt = new DataTable("HeaderImageInfo");

            // Brand and ImageKind are both Int32 in a newly built table.
            dt.Columns.Add("Brand", Type.GetType("System.Int32"));       //地区情報
            dt.Columns.Add("ImageKind", Type.GetType("System.Int32"));       //画像変更情報

            // Brand is the key, so the table holds at most one ImageKind per brand and
            // Rows.Find(brand) returns that row.
            dt.PrimaryKey = new DataColumn[] { dt.Columns["Brand"] };

            return dt;
        }
        #endregion

        #region 室外機テーブルの新規データ設定
        /// <summary>
        /// Fills DispOrder for outdoor rows that have none, so rows from files saved before
        /// DispOrder existed keep an order.
        /// </summary>
        private void set_Outdoor_NewColumnData(DataTable pdt_Outdoor)
        {
            // A null table, such as one from a missing outdoor file, is ignored.
            if (pdt_Outdoor != null)
            {
                for (int io_rec = 0; io_rec < pdt_Outdoor.Rows.Count; io_rec++)
                {
                    // The table must have DispOrder and Outdr_Index columns, which the outdoor
                    // loader guarantees for DispOrder. DBNull.Value is a single instance, so the
                    // == comparison finds empty cells.
                    if (pdt_Outdoor.Rows[io_rec]["DispOrder"] == System.DBNull.Value)
                    {
                        // Only empty cells change; for example, a row with Outdr_Index 2 and no
                        // DispOrder gets DispOrder 2. Values already set are left as they are.
                        pdt_Outdoor.Rows[io_rec]["DispOrder"] = pdt_Outdoor.Rows[io_rec]["Outdr_Index"];
                    }
                }
            }
        }
        #endregion

        #region 有効期限情報

        /// <summary>
        /// Unlike the header reader, a missing file gives null here, while a file with no tables
        /// gives an empty table with no columns.
        /// </summary>
        public DataTable ReadXML_ExpirationConfig()
        {
            // The path comes from Utils.ExpirationFilePath, not from a gs_fs entry.
            string expFilePath = Utils.ExpirationFilePath();
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();

            //指定したファイルがあるかどうか調べる
            if (File.Exists(expFilePath))
            {
                if (File.Exists(expFilePath))
                {
                    ds.ReadXml(expFilePath);
                    if (ds.Tables.Count > 0)
                    {
                        dt = ds.Tables[0].Copy();
                    }
                }
            }
            else
            {
                // Callers must test for null before reading rows.
                dt = null;
            }

            return dt;
        }
        #endregion

        private DataAccess_Class DA = new DataAccess_Class();
        /// <summary>
        /// Holds the XML declaration that DataSet.WriteXml puts at the head of each file it writes.
        /// </summary>
        private string gs_separator = "<?xml version=\"1.0\" standalone=\"yes\"?>";
        /// <summary>
        /// Built once when the object is created from Utils._FglExtention, so a later change to
        /// that value does not reach this filter.
        /// </summary>
        private string gs_Filter = Utils._FglExtention.ToUpper() + " File(*." + Utils._FglExtention.ToUpper() + ")|*." + Utils._FglExtention;
        /// <summary>
        /// Entries are found by position (0 preference, 1 outdoor, 6 indoor, 8 project, and any
        /// index passed to Delete_XMLFile), so inserting or moving a name shifts every lookup. The
        /// names are used as file names on disk exactly as spelled.
        /// </summary>
        private string[] gs_fs = new string[] { "Prefernce.XML", "Outdoor0.XML", "Outdoor1.XML", "Outdoor2.XML", "Outdoor3.XML", "Outdoor4.XML", "Indoor0.XML", "Indoor1.XML", "Project.XML", "Controllers.XML", "Update.XML",
            "UserOption.XML","RbCnct.XML","Est_Header_Footer.XML","Estimate.XML","Est_Basic.XML","OutdrOption.XML","Project_Power.XML","Project_TtlPower.XML","IndoorPipe_DX.XML","Floor.XML","Room.XML", "RoomIndoor.XML",
            "DispItem.XML","Network.XML","NetworkDetail.XML","ShutOff.XML", "OutdrIndrTotal.xml",
            "Inst_D_Controllers.XML","Inst_D_NetConv_VRF.XML","Inst_D_Outdoor_VRF.XML","Inst_D_Output_Address.XML","Inst_D_SA_Info.XML","Inst_D_SA_Node.XML","Inst_D_SA_Node_Auto.XML","Inst_D_SA_Set.XML","Inst_D_VRF_Address.XML",
            "Inst_D_VRF_Controller.XML","Inst_D_VRF_Node.XML","Inst_D_VRF_Reference.XML","Inst_D_VRF_System.XML", "Inst_D_Wired.XML", "Draw_D_Preference.XML",
            "Draw_D_FloorDraw.XML","Draw_D_RoomDraw.XML","Draw_D_DrawItem.XML","Draw_D_DrawText.XML","Draw_D_DrawImage.XML","Draw_D_DrawPolygon.XML","Draw_D_BaseImage.XML","Draw_D_Connect.XML","Draw_D_Pipe.XML","Draw_D_Wire.XML"
    };
        private string[] gs_UoptnF = new string[] { "MUoptn_Mid.xml", "MUoptn_Sml.xml", "MUoptn.xml" };
        /// <summary>
        /// These two names match the table names of Make_FolderInfoTable and Make_ProjectListTable.
        /// </summary>
        private string[] gs_PrgMng = new string[] { "FolderInfo.XML", "ProjectList.XML" };
    }
}
