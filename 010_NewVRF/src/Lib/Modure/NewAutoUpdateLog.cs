/*
 * Records usage statistics. ProcessUserInfo keeps a one-row XML settings table that counts starts
 * and holds a random 16-character identifier. CreateReportData turns an equipment table into
 * aggregation records and inserts them into the aggregation table on database connection 0. It
 * sorts the equipment by Series and adds a project record and a building record first. It then
 * calls CreateTotalizationUnit for each equipment row, which resolves a model ID from lookup
 * tables that are reloaded only when the database kind changes, and SaveTotalizationUnit stores
 * the records. Both public writers swallow exceptions.
 */
using System; 
using System.Collections.Generic; 
using System.Linq;
using System.Windows.Forms; 
using System.Data; 
using NewVRF.Modure;

using ClosedXML.Excel;
using System.IO;
using System.Data.OleDb;

using GalraTra;
// ------------------------------------------
// 集計処理
// Aggregation process
// ------------------------------------------

namespace NewVRF.Lib.Modure{
    /// <summary>
    /// 集計処理用クラス
    /// </summary>
    public class NewAutoUpdateLog {

        /// <summary>
        /// OutID values: 10 marks the record holding the project-name hash, 11 the building ID
        /// record, and 100 each equipment record.
        /// </summary>
        private const int outID_ProjectInfo = 10;
        private const int outID_BuildingInfo = 11;
        private const int outID_EquipmentInfo = 100;

        public NewAutoUpdateLog()
        {
        }

        /// <summary>
        /// ユーザ情報の書き込み
        /// </summary>
        public void ProcessUserInfo()
        {
            DataTable dt_JALNEMEX_Update;
            // Settings path from Utils. The rest of the method reads and rewrites this one XML
            // file and keeps every value in the first row of its first table.
            String configFilePath = Utils.getUpdatePass();
            try
            {
                if (File.Exists(configFilePath))
                {
                    DataSet ds = new DataSet();
                    ds.ReadXml(configFilePath);
                    if (ds.Tables.Count > 0)
                    {
                        dt_JALNEMEX_Update = ds.Tables[0];
                        // An existing DSStart goes up by one on each call, so a stored 4 is
                        // written back as 5. A file without the column gets it with 1. Rows[0]
                        // throws if the table has no rows, which reaches the catch below and
                        // rebuilds the file.
                        if (dt_JALNEMEX_Update.Columns.Contains("DSStart"))
                        {
                            int dsStart = Convert.ToInt32(dt_JALNEMEX_Update.Rows[0]["DSStart"]);
                            dt_JALNEMEX_Update.Rows[0]["DSStart"] = dsStart + 1;
                        }
                        else
                        {
                            DataColumn dc_DSStart = new DataColumn("DSStart", Type.GetType("System.Int32"));
                            dt_JALNEMEX_Update.Columns.Add(dc_DSStart);
                            dt_JALNEMEX_Update.Rows[0]["DSStart"] = 1;
                        }
                        // Columns missing from an older file are added with defaults (AutoUpdate
                        // 0, a new PUID). Values that already exist are left as they are.
                        if (!dt_JALNEMEX_Update.Columns.Contains("AutoUpdate"))
                        {
                            DataColumn dc_AutoUpdate = new DataColumn("AutoUpdate", Type.GetType("System.Int32"));
                            dt_JALNEMEX_Update.Columns.Add(dc_AutoUpdate);
                            dt_JALNEMEX_Update.Rows[0]["AutoUpdate"] = 0;
                        }
                        if (!dt_JALNEMEX_Update.Columns.Contains("PUID"))
                        {
                            DataColumn dc_PUID = new DataColumn("PUID", Type.GetType("System.String"));
                            dt_JALNEMEX_Update.Columns.Add(dc_PUID);
                            dt_JALNEMEX_Update.Rows[0]["PUID"] = GetPUID();
                        }
                        // Only this table is written, not the whole DataSet, so any other tables
                        // read from the file are not saved back.
                        dt_JALNEMEX_Update.WriteXml(configFilePath);
                    }
                    else
                    {
                        // A file with no table is handled like a missing file: it gets a fresh
                        // single-row Userinfo table.
                        DataTable dt_Config = new DataTable("Userinfo");
                        createUpdateConfig(dt_Config);
                        dt_Config.WriteXml(configFilePath);
                    }
                }
                else
                {
                    DataTable dt_Config = new DataTable("Userinfo");
                    createUpdateConfig(dt_Config);
                    dt_Config.WriteXml(configFilePath);
                }
            }
            catch (Exception)
            {
                // Any failure while reading or updating replaces the file with fresh defaults, so
                // DSStart restarts at 1 and a new PUID is drawn. If that write also fails, the
                // error is ignored.
                try
                {
                    DataTable dt_Config = new DataTable("Userinfo");
                    createUpdateConfig(dt_Config);
                    dt_Config.WriteXml(configFilePath);
                }
                catch { }
            }
        }
        /// <summary>
        /// Adds the three columns and one row with DSStart 1, AutoUpdate 0 and a new PUID. The
        /// table passed in must not already have these columns, because Columns.Add throws on a
        /// duplicate name.
        /// </summary>
        private void createUpdateConfig(DataTable dt_JALNEMEX_Update)
        {     
            DataColumn dc_PUID = new DataColumn("PUID", Type.GetType("System.String"));
            dt_JALNEMEX_Update.Columns.Add(dc_PUID);
            DataColumn dc_AutoUpdate = new DataColumn("AutoUpdate", Type.GetType("System.Int32"));
            dt_JALNEMEX_Update.Columns.Add(dc_AutoUpdate);
            DataColumn dc_DSStart = new DataColumn("DSStart", Type.GetType("System.Int32"));
            dt_JALNEMEX_Update.Columns.Add(dc_DSStart);
            DataRow dr = dt_JALNEMEX_Update.NewRow();
            dr["DSStart"] = 1;
            dr["AutoUpdate"] = 0;
            dr["PUID"] = GetPUID();
            dt_JALNEMEX_Update.Rows.Add(dr);
        }

        /// <summary>
        /// 区域情報のLog_Flagが0の場合、ログ出力が必要と判定する
        /// </summary>
        public bool CheckNewAutoUpdateLogRequired(DataTable wdt_district)
        {
            // True only when the table exists, has at least one row, and the first row's Log_Flag
            // converts to 0. A null table, an empty table or any other flag value gives false.
            if (wdt_district != null)
            {
                DataView dv_district = new DataView(wdt_district);
                if (dv_district.Count > 0)
                {
                    int log_flag = Convert.ToInt32(dv_district[0]["Log_Flag"]);
                    if (log_flag == 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
       
        /// <summary>
        /// クローンNoを発行する
        /// </summary>
        /// <returns>クローンNo</returns>
        private string GetPUID()
        {
            // Each of the 16 characters is drawn at random from these 62 letters and digits.
            const string allowedChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
            char[] chars = new char[16];
            Random rd = new Random(Environment.TickCount);
            for (int i = 0; i < chars.Length; i++)
            {
                chars[i] = allowedChars[rd.Next(allowedChars.Length)];
            }
            return new string(chars);
        }
        /// <summary>
        /// 集計用テーブルを作成する
        /// </summary>
        /// <param name="commonModule">CommonModule</param>
        /// <param name="dt_DtblMaterial">機器情報</param>
        /// <param name="iPreferenceDistrict">区域No.</param>
        /// <param name="crntMdb">MDB接続切替番号</param>
        public void CreateReportData(CommonModule commonModule, DataTable dt_DtblMaterial, int iPreferenceDistrict, ref int crntMdb)
        {                       
            
            // One catch covers the whole report and ignores every exception. A failure shows no
            // message, and records that SaveTotalizationUnit inserted before the failure stay in
            // the database.
            try
            {
                List<TotalizationUnit> totalizationUnitList = new List<TotalizationUnit>();
                TotalizationUnit totalizationUnit;

                DataTable wdt_IndrItem = null;
                DataTable wdt_MaterialList_Option = null;
                DataTable wdt_TotalizationConv = null;
                MaterialListPart materialListPart = null;
                List<MaterialListPart> materialListPartlist = new List<MaterialListPart>();
                // SeriesNoの昇順でソートする
                DataRow[] wdrow_Material = dt_DtblMaterial.Select("", "Series");
                //マテリアルリストを作成する
                for (int i = 0; i < wdrow_Material.Length; i++)
                {
                    // The rows come from Select with an empty filter and Series as the sort key,
                    // so the list is in ascending Series order with equal series next to each
                    // other. Insert at i is an append, because i always equals the list's count.
                    // Material_Kind or Quantity values that cannot convert to int abandon the
                    // whole report.
                    materialListPart = new MaterialListPart(
                        wdrow_Material[i]["Series"].ToString(),
                        Convert.ToInt32(wdrow_Material[i]["Material_Kind"]),
                        Convert.ToInt32(wdrow_Material[i]["Quantity"]),
                        wdrow_Material[i]["UnitCD"].ToString());
                    materialListPartlist.Insert(i, materialListPart);
                }
                // 機種区分取込テーブルを取得する
                crntMdb = commonModule.ChangeConnectMDB(0);
                // These are read while connection 0 is active: the aggregation table that
                // SaveTotalizationUnit later fills, and the table holding the last run's day and
                // count.
                DataTable wdt_TotalizationUnit = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_T_TotalizationUnit();
                DataTable wdt_OutCnt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutCnt_T_TotalizationUnit();

                DataTable wdt_Project = Utils._dtProject;
                DataTable dt_Pref = Utils._dtPrefernce;


                String today = System.DateTime.Today.ToString("yyyy/MM/dd");//本日
                int brand = Convert.ToInt32(dt_Pref.Rows[0]["Brand"].ToString());
                String outDay = "";
                int OutCnt = 1;

                // OutCnt numbers the runs within one day. If the stored OutDay equals today's
                // yyyy/MM/dd string, the stored count plus one is used, so a stored 3 gives 4. A
                // different day, or no stored row, gives 1.
                if (wdt_OutCnt != null && wdt_OutCnt.Rows.Count > 0) {
                    outDay = wdt_OutCnt.Rows[0]["OutDay"].ToString();
                    if (today == outDay) {
                        OutCnt = Convert.ToInt32(wdt_OutCnt.Rows[0]["OutCnt"]) + 1;
                    }
                }

                String prjName = "";
                String buildId = "";
                String wkMD5 = "";

                // With no project row, both header records carry an empty proinfo.
                if (wdt_Project.Rows.Count > 0)
                {
                    prjName = wdt_Project.Rows[0]["PRJ_Name"].ToString();
                    // Only the MD5 hex of the project name is stored, not the name itself.
                    // Building_ID passes through an int conversion, so the string 007 is stored as
                    // 7.
                    wkMD5 = Make_MD5(prjName);
                    buildId = Convert.ToInt32(wdt_Project.Rows[0]["Building_ID"]).ToString();
                }
                //案件情報
                totalizationUnit = new TotalizationUnit(outID_ProjectInfo, today, OutCnt, brand, "", -1, -1, -1, wkMD5, "");
                // The header records come first in the list, so they are inserted before any
                // equipment record. Their Series is empty, and their material kind, model ID and
                // quantity are -1.
                totalizationUnitList.Add(totalizationUnit);
                //ビル情報
                totalizationUnit = new TotalizationUnit(outID_BuildingInfo, today, OutCnt, brand, "", -1, -1, -1, buildId, "");
                totalizationUnitList.Add(totalizationUnit);

                //機器情報
                String series = null;
                int mdbKind = -1;
                // -2 differs from the first mdbKind unless Get_MDBKindFromSeries returns -2, so
                // the first item switches the connection and loads the lookup tables.
                int beforeMdbKind = -2;
                for (int i = 0; i < materialListPartlist.Count; i++)
                {
                    series = materialListPartlist.ElementAt(i).Series;
                    mdbKind = commonModule.Get_MDBKindFromSeries(series);
                    // The connection switch and the three lookup loads happen only when the
                    // database kind differs from the previous item's. With Series sorted, a run of
                    // items that share a kind reuses the same tables.
                    if (beforeMdbKind != mdbKind) {
                        crntMdb = commonModule.ChangeConnectMDBfromSeries(series);
                        wdt_IndrItem = ClsSTC_GLB.STC_GLB.mgo_Dba.get_MaterialList_IndrItem();
                        wdt_MaterialList_Option = ClsSTC_GLB.STC_GLB.mgo_Dba.get_MaterialList_Option();
                        wdt_TotalizationConv = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_TotalizationConv();
                    }
                    beforeMdbKind = mdbKind;
                    // Equipment records get empty proinfo and unit values.
                    CreateTotalizationUnit(totalizationUnitList,
                                        materialListPartlist.ElementAt(i),
                                       today, OutCnt, brand, "", "", wdt_IndrItem, wdt_MaterialList_Option, wdt_TotalizationConv);
                }

                // The connection is switched back to 0 before saving, because the aggregation
                // table and its inserts belong to that connection. crntMdb hands this final
                // connection number back to the caller.
                crntMdb = commonModule.ChangeConnectMDB(0);
                // 集計用テーブルに登録する
                SaveTotalizationUnit(ClsSTC_GLB.STC_GLB.mgo_Dba, totalizationUnitList, wdt_TotalizationUnit);
            }
            catch (Exception) { }
        }

        /// <summary>
        ///集計用テーブルに登録する
        /// </summary>
        /// <param name="dbAccess">MDB_Access</param>
        /// <param name="totalizationUnitList">集計用情報リスト</param>
        /// <param name="wdt_TotalizationUnit">集計用テーブル</param>
        private void SaveTotalizationUnit(MDB_Access dbAccess, List<TotalizationUnit> totalizationUnitList, DataTable wdt_TotalizationUnit)
        {
            
            // Each record is added to the in-memory table and then inserted into the database, one
            // at a time in list order: project, building, then equipment in Series order. An
            // exception partway through leaves the earlier inserts in place.
            for (int i = 0; i < totalizationUnitList.Count; i++)
            {
                //DataTableにデータを追加する
                DataRow newRow = wdt_TotalizationUnit.NewRow();
                newRow["OutID"] = totalizationUnitList[i].OutID;
                newRow["OutDay"] = totalizationUnitList[i].OutDay;
                newRow["OutCnt"] = totalizationUnitList[i].OutCnt;
                newRow["brand"] = totalizationUnitList[i].brand;
                newRow["Series"] = totalizationUnitList[i].Series;
                newRow["Material_kind"] = totalizationUnitList[i].Material_kind;
                newRow["model_id"] = totalizationUnitList[i].model_id;
                newRow["qty"] = totalizationUnitList[i].qty;
                newRow["proinfo"] = totalizationUnitList[i].proinfo;
                newRow["unit"] = totalizationUnitList[i].unit;
                wdt_TotalizationUnit.Rows.Add(newRow);
                //DBに登録する
                dbAccess.Ins_T_TotalizationUnit(newRow);

            }
        }

        /// <summary>
        /// 集計用情報取得
        /// </summary>
        /// <param name="totalizationUnitList">集計用情報</param>
        /// <param name="material">総数表データ</param>
        /// <param name="today">本日</param>
        /// <param name="OutCnt">実行回数</param>
        /// <param name="brand">ブランドフラグ</param>
        /// <param name="proinfo">製品情報</param>
        /// <param name="unit">単位</param>
        /// <param name="wdt_IndrItem">室内機種マスタ</param>
        /// <param name="wdt_MaterialList_Option">標準セットオプション一覧</param>
        /// <param name="wdt_TotalizationConv">集計変換用テーブル</param>
        private void CreateTotalizationUnit(List<TotalizationUnit> totalizationUnitList,
            MaterialListPart material, String today, int OutCnt,
            int brand, String proinfo, String unit, DataTable wdt_IndrItem, DataTable wdt_MaterialList_Option, DataTable wdt_TotalizationConv)
        {
            // Maps one equipment item to a record with OutID 100, resolving model_id by material
            // kind. Kinds not listed in the switch produce no record. When a lookup finds no
            // matching row, model_id stays -1.
            bool isAppendGrid = true; //該当データ追加実行フラグ
            TotalizationUnit totalizationUnit = null;
            int Material_kind = Convert.ToInt32(material.Material_kind);
            String Series = material.Series;
            int model_id = -1;
            String unitCD = material.unitCD;
            int qty = material.qty;
            switch (Material_kind)
            {
                case 9: //室内機
                    DataView dv_DtblIndrItem = new DataView(wdt_IndrItem);
                    // Brand 0 matches on the _F name column and any other brand on _G. For
                    // example, brand 1 and unitCD X give the filter ItemName_G = (Utils.StringAdd
                    // applied to X). The first matching row's ItemNO is used.
                    string wstr_Sort = brand == 0 ? "ItemName_F" : "ItemName_G";
                    string wstr_Filter = string.Format("{0} = {1}", wstr_Sort, Utils.StringAdd(unitCD));
                    dv_DtblIndrItem.RowFilter = wstr_Filter;
                    if (dv_DtblIndrItem.Count > 0)
                    {
                        model_id = Convert.ToInt32(dv_DtblIndrItem[0]["ItemNO"]);
                    }
                    break;
                case 10: //オプション
                    DataView dv_DtblOption = new DataView(wdt_MaterialList_Option);
                    // Options use the same brand-based choice, between OPnName_F and OPnName_G,
                    // and take Optn_ID from the first match.
                    string wstr_OptnName = brand == 0 ? "OPnName_F" : "OPnName_G";
                    wstr_Filter = string.Format("{0} = {1}", wstr_OptnName, Utils.StringAdd(unitCD));
                    dv_DtblOption.RowFilter = wstr_Filter;
                    if (dv_DtblOption.Count > 0)
                    {
                        model_id = Convert.ToInt32(dv_DtblOption[0]["Optn_ID"]);
                    }
                    break;
                case 14: //接続口数制御基板/クラス8
                    DataView dv_TotalizationConv = new DataView(wdt_TotalizationConv);
                    // This lookup ignores brand and matches the unit code against Model_Name only.
                    wstr_Filter = string.Format("Model_Name = {0}", Utils.StringAdd(unitCD));
                    dv_TotalizationConv.RowFilter = wstr_Filter;
                    if (dv_TotalizationConv.Count > 0)
                    {
                        model_id = Convert.ToInt32(dv_TotalizationConv[0]["Model_ID"]);
                    }
                    break;
                case 1: //室外機
                case 2: //HBC(M-NET)キット
                case 3: //連結管
                case 4: //入力基板/ブランチボックス
                case 12: //室内ユニット/室外ユニット/MAIN冷媒・入力基板
                case 15:
                    
                    // The code is converted to int as it is. A non-numeric unitCD throws, and that
                    // aborts the whole CreateReportData run.
                    model_id = Convert.ToInt32(unitCD);//Modelが変換したものが格納されている

                    break;
                default:
                    isAppendGrid = false; //該当データで始まる場合、データ追加は実行しない
                    break;
            }

            // qty is copied unchanged from the equipment row. Series and Material_kind fill the
            // columns that the header records leave empty or -1.
            if (isAppendGrid)
            {
                //集計用情報を作成する
                totalizationUnit = new TotalizationUnit(outID_EquipmentInfo, today, OutCnt, brand,
                    Series, Material_kind, model_id, qty, proinfo, unit);
                totalizationUnitList.Add(totalizationUnit);
            }
        }

        /// <summary>
        /// MD5のハッシュキーを作成する
        /// </summary>
        private string Make_MD5(string ws_ID)
        {
            // An empty name is returned as it is, without hashing.
            if (ws_ID == string.Empty)
            {
                return ws_ID;
            }
            //MD5CryptoServiceProviderオブジェクトを作成
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            //文字列をbyte型配列に変換する
            byte[] bs = System.Text.Encoding.UTF8.GetBytes(ws_ID);

            //byte型配列を渡して、ハッシュ値を取得する
            byte[] hash = md5.ComputeHash(bs);

            //byte型配列を16進数の文字列に変換
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            foreach (byte b in hash)
            {
                // Each of the 16 hash bytes becomes two lowercase hex digits (byte 10 becomes 0a),
                // which gives a 32-character result.
                result.Append(b.ToString("x2"));
            }

            //文字列を返す。
            return result.ToString();
        }
    }
}

namespace NewVRF.Lib.Modure
{
    /// <summary>
    /// 総数表テーブル用機器情報
    /// </summary>
    public class MaterialListPart
    {
        /// <summary>
        /// 機器番号
        /// </summary>
        private string g_Series = "";

        /// <summary>
        /// 機器区分
        /// </summary>
        private int g_Material_kind = -1;

        /// <summary>
        /// 数量
        /// </summary>
        private int g_qty = -1;

        /// <summary>
        /// 単位CD
        /// </summary>
        private string g_unitCD = "";
        
        /// <summary>
        /// Numbers default to -1 and text to empty, the same unset values TotalizationUnit uses.
        /// </summary>
        public MaterialListPart()
        {
            this.g_Series = "";
            this.g_Material_kind = -1;
            this.g_qty = -1;
            this.g_unitCD = "";
        }

        /// <summary>
        /// Values are stored as given. CreateReportData fills them from one sorted equipment row.
        /// </summary>
        public MaterialListPart(string Series, int Material_kind, int qty, string unitCD)
        {
            this.g_Series = Series;
            this.g_Material_kind = Material_kind;
            this.g_qty = qty;
            this.g_unitCD = unitCD;
        }

        public string Series
        {
            get { return this.g_Series; }
            set { this.g_Series = value; }
        }

        public int Material_kind
        {
            get { return this.g_Material_kind; }
            set { this.g_Material_kind = value; }
        }

        public int qty
        {
            get { return this.g_qty; }
            set { this.g_qty = value; }
        }

        public string unitCD
        {
            get { return this.g_unitCD; }
            set { this.g_unitCD = value; }
        }
    }
    /// <summary>
    /// 集計用テーブル用機器情報
    /// </summary>
    public class TotalizationUnit
    {       

        /// <summary>
        /// 機能ID
        /// </summary>
        private int g_OutID = -1;

        /// <summary>
        /// 機能実行日
        /// </summary>
        private string g_OutDay = "";

        /// <summary>
        /// 実行回数
        /// </summary>
        private int g_OutCnt = -1;

        /// <summary>
        /// ブランド
        /// </summary>
        private int g_brand = -1;

        /// <summary>
        /// 機器番号
        /// </summary>
        private string g_Series = "";

        /// <summary>
        /// 機器区分
        /// </summary>
        private int g_Material_kind = -1;

        /// <summary>
        /// 機種ID
        /// </summary>
        private int g_model_id = -1;

        /// <summary>
        /// 機器数量
        /// </summary>
        private int g_qty = -1;

        /// <summary>
        /// 製品情報
        /// </summary>
        private string g_proinfo = "";

        /// <summary>
        /// 単位
        /// </summary>
        private string g_unit = "";
                       


        /// <summary>
        /// Every field is reset to -1 or empty, the values that header records also carry in fields
        /// that do not apply to them.
        /// </summary>
        public TotalizationUnit()
        {
            this.g_OutID = -1;
            this.g_OutDay = "";
            this.g_OutCnt = -1;
            this.g_brand = -1;
            this.g_Series = "";
            this.g_Material_kind = -1;
            this.g_model_id = -1;
            this.g_qty = -1;
            this.g_proinfo = "";
            this.g_unit = "";
        }

        /// <summary>
        /// The parameters map one to one onto the aggregation table columns that
        /// SaveTotalizationUnit writes.
        /// </summary>
        public TotalizationUnit(int OutID, string OutDay, int OutCnt, int brand, string Series, int Material_kind,
            int model_id, int qty, string proinfo, string unit)
        {
            this.g_OutID = OutID;
            this.g_OutDay = OutDay;
            this.g_OutCnt = OutCnt;
            this.g_brand = brand;
            this.g_Series = Series;
            this.g_Material_kind = Material_kind;
            this.g_model_id = model_id;
            this.g_qty = qty;
            this.g_proinfo = proinfo;
            this.g_unit = unit;
        }

        public int OutID
        {
            get { return this.g_OutID; }
            set { this.g_OutID = value; }
        }

        public string OutDay
        {
            get { return this.g_OutDay; }
            set { this.g_OutDay = value; }
        }

        public int OutCnt
        {
            get { return this.g_OutCnt; }
            set { this.g_OutCnt = value; }
        }
        public int brand
        {
            get { return this.g_brand; }
            set { this.g_brand = value; }
        }

        public string Series
        {
            get { return this.g_Series; }
            set { this.g_Series = value; }
        }

        public int Material_kind
        {
            get { return this.g_Material_kind; }
            set { this.g_Material_kind = value; }
        }
        public int model_id
        {
            get { return this.g_model_id; }
            set { this.g_model_id = value; }
        }

        public int qty
        {
            get { return this.g_qty; }
            set { this.g_qty = value; }
        }

        public string proinfo
        {
            get { return this.g_proinfo; }
            set { this.g_proinfo = value; }
        }

        public string unit
        {
            get { return this.g_unit; }
            set { this.g_unit = value; }
        }        
    }
}
