/*
 * Loads and saves the program's XML side files and copies the project database's tables into the
 * shared static fields on Utils. The Read and Write pairs for the folder list, the project list
 * and the user options use the same file names from the gs_ arrays, so whatever one side writes
 * the other reads back. initStaticValue and reReadStaticValue fill Utils._dstIndoor and
 * Utils._dstOutdoor in a fixed table order, and other code reaches those tables by index. The
 * user-option methods split one combined file into piece files, load them, and then delete the
 * pieces. The user-default readers may open a modal UserInfo_Form when no saved values exist.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;
using System.Windows.Forms;
using NewVRF.Forms;
using NewVRF.ClsSTC_GLB;
using NewVRF.Modure;

namespace NewVRF.Modure {
  //*****************************************
  public partial class XMLFileAccess {

    //***************************************
    //Key16 ネットワーク.
    //***************************************
    /// <summary>
    ///  Key16 ネットワーク.
    /// </summary>
    private void Read_NetworkData(String ps_Fldrpath) {
      // dt stays null unless the file exists and holds at least one table, and a null dt means
      // nothing is upserted below.
      DataTable dt = null;
      String lfil;

      lfil = Path.Combine(ps_Fldrpath, gs_fs[24]);
      if (File.Exists(lfil)) {
        DataSet ds = new DataSet();
        // XMLの読み取り.
        ds.ReadXml(lfil);
        if (ds.Tables.Count > 0) {
          // The first table is copied out of the DataSet so the rows can be used on their own
          // after ds goes out of scope.
          dt = ds.Tables[0].Copy();
        }
      }
      // The delete call is outside the File.Exists check, so it runs even when no file or no table
      // was read; in that case no rows are upserted afterwards.
      STC_GLB.mgo_Dba.Delete_mdbTable("D_Network");
      if (dt != null) {
        foreach (DataRow dr in dt.Rows) {
          STC_GLB.mgo_Dba.UpInsert_D_Network(dr);
        }
      }

      // dt is reset here so that rows from the first file can't be upserted into D_NetworkDetail
      // when the second file is missing.
      dt = null;

      lfil = Path.Combine(ps_Fldrpath, gs_fs[25]);
      if (File.Exists(lfil)) {
        DataSet ds = new DataSet();
        // XMLの読み取り.
        ds.ReadXml(lfil);
        if (ds.Tables.Count > 0) {
          dt = ds.Tables[0].Copy();
        }
      }
      // This repeats the delete-then-upsert steps above for the detail table, using the next entry
      // of gs_fs.
      STC_GLB.mgo_Dba.Delete_mdbTable("D_NetworkDetail");
      if (dt != null) {
        foreach (DataRow dr in dt.Rows) {
          STC_GLB.mgo_Dba.UpInsert_D_NetworkDetail(dr);
        }
      }
    }

    /// <summary>
    /// リストXMLを読込み.
    /// </summary>
    /// <param name="ps_Path">パス</param>
    /// <returns>データテーブル</returns>
    public DataTable ReadXML_FolderInfo(string ps_Path) {
      // Stays null when the folder list file is missing, so callers get null rather than an empty
      // table.
      DataTable _dtInfo = null;
      String path = Path.Combine(ps_Path, this.gs_PrgMng[0]);
      DataSet ds = new DataSet();
      if (File.Exists(path)) {
        ds.ReadXml(path);
        DataTable tbla = ds.Tables[0].Copy();
        // ReadXml without a schema gives string columns, and a column's DataType can't change once
        // the table holds rows. The empty Clone is retyped first and the rows are then imported,
        // which converts the values to int.
        _dtInfo = tbla.Clone();
        _dtInfo.Columns["dirIndex"].DataType = typeof(int);
        _dtInfo.Columns["prentIndex"].DataType = typeof(int);

        DataRow[] drw = tbla.Select();
        foreach (DataRow cdr in drw) {
          _dtInfo.ImportRow(cdr);
        }

        // dirIndex becomes the key, so it must be unique and numeric in the file or the import or
        // key setup throws.
        _dtInfo.PrimaryKey = new DataColumn[] { _dtInfo.Columns["dirIndex"] };
      }

      return _dtInfo;
    }
    /// <summary>
    /// リストXMLを書込み.
    /// </summary>
    /// <param name="ps_Path">パス</param>
    /// <param name="pdt_FolderInfo">フォルダ情報</param>
    public void WriteXML_FolderInfo(string ps_Path, DataTable pdt_FolderInfo) {
      String path = Path.Combine(ps_Path, this.gs_PrgMng[0]);
      // WriteXml writes the rows without a schema, so the next ReadXML_FolderInfo infers strings
      // again and redoes the int conversion.
      pdt_FolderInfo.WriteXml(path);
    }

    /// <summary>
    /// プロジェクトリストXMLを読込み.
    /// </summary>
    /// <param name="ps_Path">パス</param>
    /// <returns>データテーブル</returns>
    public DataTable ReadXML_ProjectList(string ps_Path) {
      String path = Path.Combine(ps_Path, this.gs_PrgMng[1]);
      // An empty table that is replaced on every path below, either by the file's contents or by
      // Make_ProjectListTable.
      DataTable _dtList = new DataTable();
      DataSet ds = new DataSet();
      if (File.Exists(path)) {
        ds.ReadXml(path);
        if (ds.Tables.Count > 0) {
          DataTable tbla = ds.Tables[0].Copy();
          // 無かったら、追加する。
          if (!tbla.Columns.Contains("SearchModifiedDate")) {
            tbla.Columns.Add("SearchModifiedDate", typeof(int));
          }
          if (!tbla.Columns.Contains("SearchDeliveryDate")) {
            tbla.Columns.Add("SearchDeliveryDate", typeof(int));
          }
          // Same clone, retype and import pattern as ReadXML_FolderInfo: fileIndex and the two
          // search columns become int before any row is copied in, so each value must convert to
          // an int or be empty.
          _dtList = tbla.Clone();
          _dtList.Columns["fileIndex"].DataType = typeof(int);
          _dtList.Columns["SearchModifiedDate"].DataType = typeof(int);
          _dtList.Columns["SearchDeliveryDate"].DataType = typeof(int);

          DataRow[] drw = tbla.Select();
          foreach (DataRow cdr in drw) {
            _dtList.ImportRow(cdr);
          }
          _dtList.PrimaryKey = new DataColumn[] { _dtList.Columns["fileIndex"] };
          // The fixed name gives WriteXML_ProjectList a stable element name when the table is
          // written back.
          _dtList.TableName = "ProjectList";
        }
        else {
          // A file that has no table is treated the same as a missing file, and a fresh empty list
          // is built.
          _dtList = Make_ProjectListTable();
        }
      }
      else {
        _dtList = Make_ProjectListTable();
      }
      return _dtList;
    }
    /// <summary>
    /// リストXMLを書込み
    /// </summary>
    /// <param name="ps_Path">パス</param>
    /// <param name="pdt_List">プロジェクトリスト</param>
    public void WriteXML_ProjectList(string ps_Path, DataTable pdt_List) {
      String path = Path.Combine(ps_Path, this.gs_PrgMng[1]);
      // The file name matches the one ReadXML_ProjectList reads, taken from gs_PrgMng[1].
      pdt_List.WriteXml(path);
    }

    /// <summary>
    /// DB4でのRB分岐室内機の判断CHFlag更新.
    /// </summary>
    private void Set_DIndoor_CHFlag(DataTable pdt_Indoor, DataTable pdt_RbConnect) {
      // With no RB connection table there is nothing to mark, so indoor rows keep their CHFlag.
      if (pdt_RbConnect == null)
        return;

      CommonModule cm = new CommonModule();
      // Only connection rows whose RBInfo is '1' are used. Each one is matched to an indoor unit
      // by outdoor index, series and connect order, with every value passed through
      // Utils.StringAdd.
      foreach (DataRow dr1 in pdt_RbConnect.Select("RBInfo = '1'")) {
        string sfilter = string.Format("Outdr_Index = {0} And Series = {1} And CnectOrder = {2}",
                                            Utils.StringAdd(dr1["Outdr_Index"].ToString()),
                                            Utils.StringAdd(dr1["Series"].ToString()),
                                            Utils.StringAdd(dr1["CnectOrder"].ToString()));
        // 室内機データ更新.
        DataRow[] dr2 = pdt_Indoor.Select(sfilter);
        // Only the first matching indoor row is flagged and saved; any further matches are left as
        // they are.
        if (dr2.Length > 0) {
          // Flagを1で更新
          dr2[0]["CHFlag"] = 1;
          // The flagged row is written back at once through Ins_Indoor, with true as the second
          // argument.
          STC_GLB.mgo_Dba.Ins_Indoor(dr2[0], true);
        }
      }
    }

    /// <summary>
    /// DB2（Branch_Box_Option)の情報をDB１(LayOut)へ移行.
    /// </summary>
    private void Convert_BranchBoxOption(ref DataTable p_dttbl) {
      CommonModule cm = new CommonModule();
      // The current connection kind is saved so it can be restored after the loop switches between
      // kinds 0 and 1.
      int mdbkind = cm.Get_ConnectMDBKind();
      // Each pass reads the branch box option list from one of the two database kinds, so options
      // known to either kind are converted.
      for (int mi_MdbKind = 0; mi_MdbKind < 2; mi_MdbKind++) {
        cm.ChangeConnectMDB(mi_MdbKind);
        DataTable wdt = STC_GLB.mgo_Dba.Get_BranchBox_OptionInfo();
        foreach (DataRow dr in wdt.Rows) {
          // Rows with Kind 1 whose Series and Optn_ID match a branch box option move to Kind 13.
          // Once changed they no longer match "Kind = 1", so a second matching option row leaves
          // them untouched.
          DataRow[] upddr = p_dttbl.Select(string.Format("Series = {0} And Kind = 1 And Optn_ID = {1}",
            ClsSTC_GLB.STC_GLB.mgo_Dba.StringAdd(dr["Series"].ToString()), dr["Optn_ID"].ToString()));
          if (upddr != null) {
            for (int i = 0; i < upddr.Length; i++) {
              upddr[i]["Kind"] = 13; //BranchBox
            }
          }
        }
      }
      // The connection is switched back to the kind it had on entry; if an exception is thrown
      // inside the loop, this line is not reached.
      cm.ChangeConnectMDB(mdbkind);
    }

    /// <summary>
    /// ユーザーデフォルト電力の取り込み
    /// </summary>
    private void Insert_Project_Power_Userdefault_Power(ref DataTable pdt_PjPwrLine) {
      // The five-column key lets Rows.Find test for an existing entry below. Setting it requires
      // the existing project rows to be unique on these columns.
      pdt_PjPwrLine.PrimaryKey = new DataColumn[] {
        pdt_PjPwrLine.Columns["Material_Kind"],pdt_PjPwrLine.Columns["Series"],pdt_PjPwrLine.Columns["MDB_Kind"],
        pdt_PjPwrLine.Columns["Type_No"], pdt_PjPwrLine.Columns["Model_No"] };

      // As a side effect, the user-default power table is refreshed in Utils from
      // Get_PowerLineInfo(0) before it is merged.
      Utils._dtUserdefault_Power = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_PowerLineInfo(0);
      foreach (DataRow dr in Utils._dtUserdefault_Power.Rows) {
        // Only user-default rows with no project row on all five key values are added, so project
        // rows that already exist keep their own values.
        if (pdt_PjPwrLine.Rows.Find(new string[] {dr["Material_Kind"].ToString(), dr["Series"].ToString(), dr["MDB_Kind"].ToString(),
          dr["Type_No"].ToString(), dr["Model_No"].ToString() }) == null) {
          //なかったら入れる．
          DataRow NewDr = pdt_PjPwrLine.NewRow();
          NewDr["Material_Kind"] = dr["Material_Kind"];
          NewDr["Series"] = dr["Series"];
          NewDr["MDB_Kind"] = dr["MDB_Kind"];
          NewDr["Type_No"] = dr["Type_No"];
          NewDr["Model_No"] = dr["Model_No"];
          NewDr["Model_Name"] = dr["Model_Name"];
          NewDr["Cable_Size"] = dr["Cable_Size"];
          NewDr["MCA"] = dr["MCA"];
          NewDr["MFA"] = dr["MFA"];
          NewDr["PS"] = dr["PS"];
          NewDr["Discon_Flg"] = dr["Discon_Flg"];
          // Rows added this way start with UseFlg 0.
          NewDr["UseFlg"] = 0;  //f.NoUse.

          // When the user-default voltage setting converts to 2, the cable size, MFA, PS and MCA
          // come from the columns ending in 2. For example, voltage "2" takes Cable_Size2, while
          // any other value keeps the Cable_Size already copied above. This reads row 0 of
          // Utils._dtUserDefault, which must therefore have a row.
          if (STC_GLB.Cnvrt_int(0, Utils._dtUserDefault.Rows[0]["voltage"].ToString()) == 2) {
            NewDr["Cable_Size"] = dr["Cable_Size2"];
            NewDr["MFA"] = dr["MFA2"];
            NewDr["PS"] = dr["PS2"];
            NewDr["MCA"] = dr["MCA2"];
          }

          pdt_PjPwrLine.Rows.Add(NewDr);
        }
      }
    }


    /// <summary>
    /// 静的変数をメモリへ格納.
    /// </summary>
    public void initStaticValue(bool pb_utCnvrt) {
      // cdt is used only at the end, to read the network tables.
      DataAccessIF_Class cdt = new DataAccessIF_Class();

      // ﾌﾟﾛｸﾞﾚｽﾊﾞｰ表示
      ProgressBar_Form pgb = new ProgressBar_Form();
      pgb.Title = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(195);
      pgb.TopMost = true;
      // The progress bar is shown top-most before loading and is advanced after each step, so
      // adding or removing a step changes how many increments it receives.
      pgb.Show();

      // Both datasets are replaced with empty ones, and the tables are added below in the order
      // that later code uses as indexes.
      Utils._dstOutdoor = new DataSet("Outdoor");
      Utils._dstIndoor = new DataSet("Indoor");

      if (Utils._dtProject != null)
        Utils._dtProject.Clear();

      pgb.IncreasePGB();
      UnitConversion uc = new UnitConversion();

      //-- 環境設定情報(Preference)をﾃﾞｰﾀﾍﾞｰｽに書き込み
      STC_GLB.mgo_Dba.Ins_Preference();
      pgb.IncreasePGB();

      // Seven display flags start with only index 1 set. Index 2 is set below when indoor rows
      // exist, and indexes 3 to 6 follow the piping-system check.
      Utils._displayStatus = new int[] { 0, 1, 0, 0, 0, 0, 0 };

      Utils._dtProject = STC_GLB.mgo_Dba.Get_ProjectInfo();
      if (Utils._dtProject.Rows.Count > 0) {
        // Any NewPrjct value other than 1 becomes 0; for example, a stored "2" ends up as 0. When
        // the project table is empty, _NewPrjct keeps whatever value it had before.
        Utils._NewPrjct = STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["NewPrjct"].ToString());
        if (Utils._NewPrjct != 1) {
          Utils._NewPrjct = 0;
        }
      }
      pgb.IncreasePGB();

      //-- 電気工事(Project)データベースの情報(幹線系用)
      Utils._dtProject_Power = STC_GLB.mgo_Dba.Get_PowerLineInfo(1);
      pgb.IncreasePGB();

      //-- 電気工事(Project)データベースの情報(幹線系用)
      Utils._dtProject_TtlPower = STC_GLB.mgo_Dba.Get_TotalPowerLineInfo(1);
      pgb.IncreasePGB();

      //-- 室内機基本テーブル取得。
      Utils._dstIndoor.Tables.Add(STC_GLB.mgo_Dba.get_IndoorData(Utils._Series, false));
      // The indoor table at index 0 is keyed on INDR_Index and Series.
      Utils._dstIndoor.Tables[0].PrimaryKey = new DataColumn[] {
        Utils._dstIndoor.Tables[0].Columns["INDR_Index"], Utils._dstIndoor.Tables[0].Columns["Series"] };
      // A detached row with the indoor table's columns is kept in Utils._dtRowIndoor; it is never
      // added to the table.
      Utils._dtRowIndoor = Utils._dstIndoor.Tables[0].NewRow();
      pgb.IncreasePGB();
      //-- 室内機基本テーブル単位変換。
      if (pb_utCnvrt) {
        // Unit conversion runs only when the caller asks for it, and only after the indoor table
        // is in place.
        uc.indoorDatatableUnitChange();
        pgb.IncreasePGB();
      }

      //図形情報.
      if (Utils._dstIndoor.Tables[0].Rows.Count > 0) {
        Utils._displayStatus[2] = 1;
      }

      // The same piping result is stored in display flags 3 to 6.
      int li_Piping = Utils.IsExistPipingSystem();
      Utils._displayStatus[3] = li_Piping;
      Utils._displayStatus[4] = li_Piping;
      Utils._displayStatus[5] = li_Piping;
      Utils._displayStatus[6] = li_Piping;
      pgb.IncreasePGB();

      //-- 室内機ｵﾌﾟｼｮﾝテーブル取得。
      Utils._dstIndoor.Tables.Add(STC_GLB.mgo_Dba.get_IndoorOption(0, Utils._Series));
      // Utils._dtIndrOption takes the option table's columns but starts with no rows; the full
      // option list stays at index 1 of the indoor dataset.
      Utils._dtIndrOption = Utils._dstIndoor.Tables[1].Clone();
      Utils._dtIndrOption.Rows.Clear();
      pgb.IncreasePGB();

      //-- 室外機基本テーブル取得。
      Utils._dstOutdoor.Tables.Add(STC_GLB.mgo_Dba.get_OutdoorData(Utils._Series));
      // Outdoor table index 0 holds the basic outdoor data, keyed on Outdr_Index and Series.
      Utils._dstOutdoor.Tables[0].PrimaryKey = new DataColumn[] {
        Utils._dstOutdoor.Tables[0].Columns["Outdr_Index"], Utils._dstOutdoor.Tables[0].Columns["Series"] };
      Utils._dtRowOutdoor = Utils._dstOutdoor.Tables[0].NewRow();
      pgb.IncreasePGB();

      //-- 室外機基本テーブル単位変換。
      if (pb_utCnvrt) {
        uc.OutdoorDatatableUnitChange();
        pgb.IncreasePGB();
      }

      //-- 室外機系統情報
      Utils._dstOutdoor.Tables.Add(STC_GLB.mgo_Dba.get_DanInfo(Utils._Series));
      Utils._dstOutdoor.Tables[1].PrimaryKey = new DataColumn[] {
        Utils._dstOutdoor.Tables[1].Columns["Outdr_Index"], Utils._dstOutdoor.Tables[1].Columns["Series"],
        Utils._dstOutdoor.Tables[1].Columns["CnectOrder"], Utils._dstOutdoor.Tables[1].Columns["Dan"]
      };
      pgb.IncreasePGB();
      // 室外機系統情報DB4で分岐した場合の室内機情報を更新
      ConnectionClass cc = new ConnectionClass();
      // ConnectionControl runs after the Dan table is in place and before the pipe tables are
      // added.
      cc.ConnectionControl();
      pgb.IncreasePGB();

      //-- 室外機配管テーブル取得。
      Utils._dstOutdoor.Tables.Add(STC_GLB.mgo_Dba.get_OutdoorPipe(Utils._Series));
      // Outdoor pipes go in at index 2 and indoor pipes at index 3; the indoor pipe key also
      // includes Dan.
      Utils._dstOutdoor.Tables[2].PrimaryKey = new DataColumn[] {
                 Utils._dstOutdoor.Tables[2].Columns["Outdr_Index"], Utils._dstOutdoor.Tables[2].Columns["Series"], Utils._dstOutdoor.Tables[2].Columns["CnectOrder"]};
      pgb.IncreasePGB();

      //-- 室内機配管テーブル取得。
      Utils._dstOutdoor.Tables.Add(STC_GLB.mgo_Dba.get_IndoorPipe(Utils._Series));
      Utils._dstOutdoor.Tables[3].PrimaryKey = new DataColumn[] {
          Utils._dstOutdoor.Tables[3].Columns["Outdr_Index"], Utils._dstOutdoor.Tables[3].Columns["Series"],
          Utils._dstOutdoor.Tables[3].Columns["CnectOrder"], Utils._dstOutdoor.Tables[3].Columns["Dan"] };
      pgb.IncreasePGB();

      // The get_DWired table goes in at index 4, keyed on outdoor index, series and connect order.
      Utils._dstOutdoor.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_DWired(Utils._Series));
      Utils._dstOutdoor.Tables[4].PrimaryKey = new DataColumn[] {
        Utils._dstOutdoor.Tables[4].Columns["Outdr_Index"], Utils._dstOutdoor.Tables[4].Columns["Series"],
        Utils._dstOutdoor.Tables[4].Columns["CnectOrder"] };
      pgb.IncreasePGB();

      // Only the V2 series gets the RB connection table at index 5, so other series have five
      // outdoor tables and code reading index 5 must check the series first.
      if (Utils._Series == enm_Series.V2.ToString()) {
        //-- DBX+DB4時、RB分岐テーブル取得。
        Utils._dstOutdoor.Tables.Add(STC_GLB.mgo_Dba.get_RbConnectInfo(Utils._Series));
        Utils._dstOutdoor.Tables[5].PrimaryKey = new DataColumn[] {
          Utils._dstOutdoor.Tables[5].Columns["Outdr_Index"], Utils._dstOutdoor.Tables[5].Columns["Series"],
          Utils._dstOutdoor.Tables[5].Columns["CnectOrder"], Utils._dstOutdoor.Tables[5].Columns["Dan"] };
        pgb.IncreasePGB();
      }

      //コントローラー情報取得。
      Utils._dtControllers = STC_GLB.mgo_Dba.Get_D_Controllers(Utils._Series);
      pgb.IncreasePGB();

      //ユーザーオプション情報取得。
      Utils._dtUserOption = STC_GLB.mgo_Dba.Get_D_UserOption();
      pgb.IncreasePGB();

      //室外機オプション情報取得。
      Utils._dtOutdrOption = STC_GLB.mgo_Dba.Get_D_OutdrOption(Utils._Series, "", 0, 0, 0);
      pgb.IncreasePGB();

      //ユーザーDX配管取得
      Utils._dtIndrPipeDX = STC_GLB.mgo_Dba.Get_D_IndoorPipe_DX(Utils._Series);

      // ネットワークデータ取得
      Utils._dtNetwork = cdt.Get_NetworkData(Utils._Series, 0);
      // Network data is read last, through DataAccessIF_Class rather than mgo_Dba.
      Utils._dtNetworkDetail = cdt.Get_NetworkDetailData(Utils._Series);

      // The progress bar is closed and disposed only when every step above finishes.
      pgb.Close();
      pgb.Dispose();
    }

    /// <summary>
    /// 静的変数をメモリへ格納.
    /// </summary>
    public void reReadStaticValue() {
      // Reloads the same shared tables as initStaticValue, with these differences: it has no
      // progress bar, always converts units, and does not set _displayStatus, _dtRowIndoor or
      // _dtRowOutdoor. It also does not load the V2 RB table, the DX indoor pipes or the network
      // data. Any table-order change must be made in both methods.
      Utils._dstOutdoor = new DataSet("Outdoor");
      Utils._dstIndoor = new DataSet("Indoor");

      if (Utils._dtProject != null)
        Utils._dtProject.Clear();

      UnitConversion uc = new UnitConversion();

      //-- 環境設定情報(Preference)をﾃﾞｰﾀﾍﾞｰｽに書き込み
      STC_GLB.mgo_Dba.Ins_Preference();

      Utils._dtProject = STC_GLB.mgo_Dba.Get_ProjectInfo();
      if (Utils._dtProject.Rows.Count > 0) {
        Utils._NewPrjct = STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["NewPrjct"].ToString());
        // 変更なしは、0:計算書登場前のバージョン、1:計算書出力可能のバージョンに更新
        if (Utils._NewPrjct != 1) {
          // Same rule as in initStaticValue: every value other than 1 is stored as 0.
          Utils._NewPrjct = 0;
        }
      }

      //-- 電気工事(Project)データベースの情報(幹線系用)
      Utils._dtProject_Power = STC_GLB.mgo_Dba.Get_PowerLineInfo(1);
      Utils._dtProject_TtlPower = STC_GLB.mgo_Dba.Get_TotalPowerLineInfo(1);

      //-- 室内機基本テーブル取得。
      Utils._dstIndoor.Tables.Add(STC_GLB.mgo_Dba.get_IndoorData(Utils._Series, false));
      Utils._dstIndoor.Tables[0].PrimaryKey = new DataColumn[] {
        Utils._dstIndoor.Tables[0].Columns["INDR_Index"], Utils._dstIndoor.Tables[0].Columns["Series"] };

      //-- 室内機基本テーブル単位変換。
      uc.indoorDatatableUnitChange();

      //-- 室内機ｵﾌﾟｼｮﾝテーブル取得。
      Utils._dstIndoor.Tables.Add(STC_GLB.mgo_Dba.get_IndoorOption(0, Utils._Series));
      Utils._dtIndrOption = Utils._dstIndoor.Tables[1].Clone();
      Utils._dtIndrOption.Rows.Clear();

      //-- 室外機基本テーブル取得。
      Utils._dstOutdoor.Tables.Add(STC_GLB.mgo_Dba.get_OutdoorData(Utils._Series));
      Utils._dstOutdoor.Tables[0].PrimaryKey = new DataColumn[] {
        Utils._dstOutdoor.Tables[0].Columns["Outdr_Index"], Utils._dstOutdoor.Tables[0].Columns["Series"] };

      //-- 室外機基本テーブル単位変換。
      uc.OutdoorDatatableUnitChange();

      //-- 室外機系統情報
      Utils._dstOutdoor.Tables.Add(STC_GLB.mgo_Dba.get_DanInfo(Utils._Series));
      Utils._dstOutdoor.Tables[1].PrimaryKey = new DataColumn[] {
        Utils._dstOutdoor.Tables[1].Columns["Outdr_Index"], Utils._dstOutdoor.Tables[1].Columns["Series"],
        Utils._dstOutdoor.Tables[1].Columns["CnectOrder"], Utils._dstOutdoor.Tables[1].Columns["Dan"] };

      // 室外機系統情報DB4で分岐した場合の室内機情報を更新
      ConnectionClass cc = new ConnectionClass();
      // Runs at the same point in the sequence as in initStaticValue, after the Dan table at index
      // 1 and before the pipe tables.
      cc.ConnectionControl();

      //-- 室外機配管テーブル取得。
      Utils._dstOutdoor.Tables.Add(STC_GLB.mgo_Dba.get_OutdoorPipe(Utils._Series));
      Utils._dstOutdoor.Tables[2].PrimaryKey = new DataColumn[] {
                 Utils._dstOutdoor.Tables[2].Columns["Outdr_Index"], Utils._dstOutdoor.Tables[2].Columns["Series"], Utils._dstOutdoor.Tables[2].Columns["CnectOrder"]};

      //-- 室内機配管テーブル取得。
      Utils._dstOutdoor.Tables.Add(STC_GLB.mgo_Dba.get_IndoorPipe(Utils._Series));
      Utils._dstOutdoor.Tables[3].PrimaryKey = new DataColumn[] {
          Utils._dstOutdoor.Tables[3].Columns["Outdr_Index"], Utils._dstOutdoor.Tables[3].Columns["Series"],
          Utils._dstOutdoor.Tables[3].Columns["CnectOrder"], Utils._dstOutdoor.Tables[3].Columns["Dan"] };

      Utils._dstOutdoor.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_DWired(Utils._Series));
      Utils._dstOutdoor.Tables[4].PrimaryKey = new DataColumn[] {
        Utils._dstOutdoor.Tables[4].Columns["Outdr_Index"], Utils._dstOutdoor.Tables[4].Columns["Series"],
        Utils._dstOutdoor.Tables[4].Columns["CnectOrder"] };

      //コントローラー情報取得。
      Utils._dtControllers = STC_GLB.mgo_Dba.Get_D_Controllers(Utils._Series);

      //ユーザーオプション情報取得。
      Utils._dtUserOption = STC_GLB.mgo_Dba.Get_D_UserOption();

      //室外機オプション情報取得。
      Utils._dtOutdrOption = STC_GLB.mgo_Dba.Get_D_OutdrOption(Utils._Series, "", 0, 0, 0);
    }

    /// <summary>
    /// 基準テーブルの再取得
    /// </summary>
    public void Read_MasterTableMDB() {
      // Reloads the language table and both user-default power tables (argument 0), which sit
      // beside the project tables (argument 1) loaded by the methods above.
      Utils._dtLanguage = STC_GLB.mgo_Dba.Get_Language();
      Utils._dtUserdefault_Power = STC_GLB.mgo_Dba.Get_PowerLineInfo(0);
      Utils._dtUserdefault_TtlPower = STC_GLB.mgo_Dba.Get_TotalPowerLineInfo(0);
    }

    /// <summary>
    /// Layout用室外機の初期化
    /// </summary>
    public void Format_dtRowOutdoor() {
      // After this call Utils._dstOutdoor holds only tables 0 and 1, until initStaticValue or
      // reReadStaticValue rebuilds the full set.
      Utils._dstOutdoor = new DataSet("Outdoor");

      //-- 室外機基本テーブル取得。
      Utils._dstOutdoor.Tables.Add(STC_GLB.mgo_Dba.get_OutdoorData(Utils._Series));
      Utils._dstOutdoor.Tables[0].PrimaryKey = new DataColumn[] {
        Utils._dstOutdoor.Tables[0].Columns["Outdr_Index"], Utils._dstOutdoor.Tables[0].Columns["Series"] };
      // The detached template row is refreshed along with the new outdoor table.
      Utils._dtRowOutdoor = Utils._dstOutdoor.Tables[0].NewRow();

      //-- 室外機系統情報
      Utils._dstOutdoor.Tables.Add(STC_GLB.mgo_Dba.get_DanInfo(Utils._Series));
      Utils._dstOutdoor.Tables[1].PrimaryKey = new DataColumn[] {
        Utils._dstOutdoor.Tables[1].Columns["Outdr_Index"], Utils._dstOutdoor.Tables[1].Columns["Series"],
        Utils._dstOutdoor.Tables[1].Columns["CnectOrder"], Utils._dstOutdoor.Tables[1].Columns["Dan"] };

    }

    /// <summary>
    /// 言語XMLファイルの出力.
    /// </summary>
    public void outputLanguage() {
      String path = LanguageXMLFileName();
      // The language named in the preferences gets a fresh copy of the database's language table,
      // written to its file.
      STC_GLB.mgo_Dba.Get_Language().WriteXml(path);
    }
    public void outputLanguage(int wi_LngNo, DataTable pdtbl) {
      String path = LanguageXMLFileName(wi_LngNo);
      // Writes the supplied table to the file of the given language number, not of the current
      // preference.
      pdtbl.WriteXml(path);
    }

    /// <summary>
    /// 言語XMLフルパスの取得
    /// </summary>
    public string LanguageXMLFileName() {
      // Row 0 of the preference table must exist. Its Language value is converted to an int and
      // cast to enm_Language.
      enm_Language webLanguage = (enm_Language)STC_GLB.Cnvrt_int(0,
                                                    Utils._dtPrefernce.Rows[0]["Language"].ToString());

      String ls_appPath = Application.StartupPath;
      // The enum's name becomes the file name under the Language folder next to the executable. A
      // number with no matching member prints as digits; for example, 99 gives "99.XML".
      return Utils.PathCombine(ls_appPath, "Language", webLanguage + ".XML");
    }
    /// <summary>
    /// 言語XMLフルパスの取得
    /// </summary>
    public string LanguageXMLFileName(int wi_LngNo) {
      // The cast does not check the range, so any int gives a file name.
      enm_Language webLanguage = (enm_Language)wi_LngNo;

      String ls_appPath = Application.StartupPath;
      return Utils.PathCombine(ls_appPath, "Language", webLanguage + ".XML");
    }

    /// <summary>
    /// ファイル名が正しいか確認する
    /// </summary>
    /// <param name="ps_fileName">チェックファイル名</param>
    /// <returns>ファイル名として使用可能な文字を含む場合は true</returns>
    private bool isValidFileName(string ps_fileName) {
      bool bl_vld = true;
      // Directory separators are in the invalid set, so a name containing one is rejected, and
      // every accepted name resolves inside the folder it is combined with. An empty string
      // contains no invalid character and passes.
      char[] fn_info = Path.GetInvalidFileNameChars();
      if (ps_fileName.IndexOfAny(fn_info) >= 0) {  //使用できない文字の探索
        bl_vld = false;
      }
      return bl_vld;
    }

    //#####各ディレクトリにXMLファイル書込み##############
    public bool WriteXML_UserOption() {
      // bl_vld is never changed, so the method returns true on every path that returns; failures
      // surface as exceptions.
      bool bl_vld = true;
      string ls_path = Utils.UserAppDataPath;
      DataTable wdt = new DataTable("UserOption");
      string wfil;

      // Piece 0 is the middle-capacity setting, 1 the small one and 2 the normal one. If gs_UoptnF
      // had more than three names, the later pieces would reuse the last table fetched.
      for (int li_Num = 0; li_Num < this.gs_UoptnF.Length; li_Num++) {
        wfil = Path.Combine(ls_path, this.gs_UoptnF[li_Num]);    //ファイル名と
        switch (li_Num) {
          case 0:  //中容量機設定
            wdt = STC_GLB.mgo_Dba.Get_M_Uoption_Middle();
            break;
          case 1:  //小容量機設定
            wdt = STC_GLB.mgo_Dba.Get_M_Uoption_Small();
            break;
          case 2:  //普通容量機設定
            wdt = STC_GLB.mgo_Dba.Get_M_Uoption();
            break;
        }
        // Every piece is written under the same table name, whichever query produced it.
        wdt.TableName = "UserOption";
        wdt.WriteXml(wfil);  //XML出力
      }

      // File結合
      string xcmlpath = Path.Combine(ls_path, Utils._UOptionFile);
      // The pieces are merged into the single user option file, and then the piece files named in
      // gs_UoptnF are deleted.
      File_Combine(null, ls_path, xcmlpath, this.gs_UoptnF);
      Delete_EachXML(ls_path, gs_UoptnF);
      return bl_vld;
    }

    /// <summary>
    /// Per-company version: the pieces are written in the folder of ps_saveFile and merged into
    /// that file itself, not into the AppData user option file.
    /// </summary>
    public bool WriteXML_UserOption(int pi_Cumpany, string ps_saveFile) {
      bool bl_vld = true;
      string ls_path = Path.GetDirectoryName(ps_saveFile);
      DataTable wdt = new DataTable("UserOption");
      string wfil;

      for (int li_Num = 0; li_Num < this.gs_UoptnF.Length; li_Num++) {
        wfil = Path.Combine(ls_path, this.gs_UoptnF[li_Num]);    //ファイル名と
        switch (li_Num) {
          case 0:  //中容量機設定
            wdt = STC_GLB.mgo_Dba.Get_M_Uoption_Middle_Cumpany(pi_Cumpany);
            break;
          case 1:  //小容量機設定
            wdt = STC_GLB.mgo_Dba.Get_M_Uoption_Small_Cumpany(pi_Cumpany);
            break;
          case 2:  //普通容量機設定
            wdt = STC_GLB.mgo_Dba.Get_M_Uoption_Cumpany(pi_Cumpany);
            break;
        }
        wdt.TableName = "UserOption";
        wdt.WriteXml(wfil);  //XML出力
      }
      // File結合
      string xcmlpath = ps_saveFile;
      File_Combine(null, ls_path, xcmlpath, this.gs_UoptnF);
      Delete_EachXML(ls_path, gs_UoptnF);
      return bl_vld;
    }

    /// <summary>
    /// ユーザーオプションXMLを読込み
    /// </summary>
    public void ReadXML_UserOption() {
      // The user option table is cleared before the file check, so when the file is missing the
      // table stays empty and gb_XmlErr stays false.
      STC_GLB.mgo_Dba.Delete_M_UserOption();
      gb_XmlErr = false;        //初期化
      string ls_path = Utils.UserAppDataPath;
      String path = Path.Combine(ls_path, Utils._UOptionFile);

      if (File.Exists(path)) {
        try {

          StreamReader mo_FrPath = new StreamReader(path, Encoding.GetEncoding("utf-8"));
          // Segment 0 of the combined file holds the piece names, one per line. Segment i+1 holds
          // the content of piece i; for example, with two names, segments 1 and 2 go to names 0
          // and 1.
          string[] wa_SpltStr = Utils.Split(mo_FrPath.ReadToEnd(), gs_separator, true);
          mo_FrPath.Close();

          // file読み込む
          string[] wa_tmpfilename = Utils.Split(wa_SpltStr[0], "\r\n", true);
          // Every name is checked before any file is written, so one bad name stops the load
          // without leaving partial pieces.
          foreach (string ls_name in wa_tmpfilename) {
            if (!isValidFileName(ls_name)) {
              throw new InvalidDataException();
            }
          }
          for (int i = 0; i < wa_tmpfilename.Length; i++) {
            path = Path.Combine(ls_path, wa_tmpfilename[i]);
            // StreamWriterでファイルに書き込む（UTF-8）
            StreamWriter mo_FwFile = new StreamWriter(path, false, Encoding.GetEncoding("utf-8"));
            // The separator removed by the split is put back at the start of each piece before it
            // is written.
            mo_FwFile.Write(gs_separator + wa_SpltStr[i + 1]);
            mo_FwFile.Close();
          }
          //ユーザーデータベースを戻す
          Set_MUserOptionMDB(ls_path, wa_tmpfilename);
          //3つのファイルを消す
          Delete_EachXML(ls_path, gs_UoptnF);
        } catch {
          // Any failure sets gb_XmlErr, including a file with fewer content segments than names,
          // which runs past the end of wa_SpltStr. Callers are expected to check gb_XmlErr after
          // the call.
          gb_XmlErr = true;
        }
      }

    }

    /// <summary>
    /// Per-company version of the load: no delete runs before it, and the pieces go through
    /// UpInsert_MUserOptionMDB instead of Set_MUserOptionMDB. The pieces are unpacked next to
    /// ps_File.
    /// </summary>
    public void ReadXML_UserOption(int pi_Cumpany, string ps_File) {
      gb_XmlErr = false;        //初期化
      string ls_path = Path.GetDirectoryName(ps_File);
      String path = ps_File;

      if (File.Exists(path)) {
        try {

          StreamReader mo_FrPath = new StreamReader(path, Encoding.GetEncoding("utf-8"));
          string[] wa_SpltStr = Utils.Split(mo_FrPath.ReadToEnd(), gs_separator, true);
          mo_FrPath.Close();

          // file読み込む
          string[] wa_tmpfilename = Utils.Split(wa_SpltStr[0], "\r\n", true);
          foreach (string ls_name in wa_tmpfilename) {
            if (!isValidFileName(ls_name)) {
              throw new InvalidDataException();
            }
          }
          for (int i = 0; i < wa_tmpfilename.Length; i++) {
            path = Path.Combine(ls_path, wa_tmpfilename[i]);
            // StreamWriterでファイルに書き込む（UTF-8）
            StreamWriter mo_FwFile = new StreamWriter(path, false, Encoding.GetEncoding("utf-8"));
            mo_FwFile.Write(gs_separator + wa_SpltStr[i + 1]);
            mo_FwFile.Close();
          }
          //ユーザーデータベースを戻す
          UpInsert_MUserOptionMDB(ls_path, wa_tmpfilename);
          //3つのファイルを消す
          Delete_EachXML(ls_path, gs_UoptnF);
        } catch {
          gb_XmlErr = true;
        }
      }
    }

    ////ユーザーデフォルトXMLを読込み
    public void read_AllUserDefault_XML(bool pb_flg) {
      // When pb_flg is true, the saved user default is loaded as is; otherwise it is reset,
      // keeping only the contact fields.
      if (pb_flg) {
        read_UserDefaultXML();
      }
      else {
        Reset_UserDefault();
      }

      // The power, total power and floor item settings are reloaded in both cases, after the user
      // default.
      read_UserDefaultTotalPowerXML();
      read_UserDefaultPowerXML();
      read_FloorItemVisibleXML();
    }

    /// <summary>
    /// UserDefaultとの差し替え
    /// </summary>
    public void Reset_UserDefault() {
      DataTable dtbUser = null;
      bool blFlg = false;

      // When a saved user default exists, it is read first so the staff, company and mail fields
      // can be carried over into the reset values.
      if (File.Exists(Utils.getDefaultPass())) {
        blFlg = true;
        readUserDefault();
        dtbUser = Utils._dtUserDefault.Copy();
      }
      else {
        Utils._dtUserDefault = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Userdefault();
        // Without a saved file, only the master table's columns are kept, with no rows.
        Utils._dtUserDefault.Clear();  //New用テーブル

      }

      // The carry-over below assumes Utils._dtUserDefault has a row 0 after initUserDefault.
      Utils.initUserDefault();
      if (blFlg) {
        if (dtbUser.Rows.Count > 0) {
          Utils._dtUserDefault.Rows[0]["Staff"] = dtbUser.Rows[0]["Staff"];
          Utils._dtUserDefault.Rows[0]["Company"] = dtbUser.Rows[0]["Company"];
          Utils._dtUserDefault.Rows[0]["your_mail"] = dtbUser.Rows[0]["your_mail"];
          Utils._dtUserDefault.Rows[0]["check_Staff"] = dtbUser.Rows[0]["check_Staff"];
          Utils._dtUserDefault.Rows[0]["check_Company"] = dtbUser.Rows[0]["check_Company"];
          Utils._dtUserDefault.Rows[0]["check_yourMail"] = dtbUser.Rows[0]["check_yourMail"];
          // The reset values, with the six carried-over fields, are saved at once.
          Utils.WriteUserDefault();
        }
        else {
          // A saved file with no rows, like a missing file, sends the user to the input dialog
          // instead.
          UserInfo_Form frm = new UserInfo_Form();
          frm.ShowDialog();
        }
      }
      else {
        UserInfo_Form frm = new UserInfo_Form();
        frm.ShowDialog();
      }
    }

    /// <summary>
    /// ユーザーデフォルトXMLを読込み
    /// </summary>
    public void read_UserDefaultXML() {

      if (File.Exists(Utils.getDefaultPass())) {
        readUserDefault();
      }
      else {
        // With no saved file, the master defaults are loaded and initialised, and the user is
        // asked for their details in a modal dialog.
        Utils._dtUserDefault = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Userdefault();
        Utils.initUserDefault();
        UserInfo_Form frm = new UserInfo_Form();
        frm.ShowDialog();
      }
    }


    /// <summary>
    /// 床版拾い表示設定
    /// </summary>
    public void read_FloorItemVisibleXML() {
      DataTable wdtb = read_FloorItem();

      // The settings, from the file or from the defaults, are pushed into the database's floor
      // item table.
      ClsSTC_GLB.STC_GLB.mgo_Dba.Update_M_FloorItem_Visible(wdtb);

    }

    /// <summary>
    /// XMLから床版拾い表示設定を読込み実行.
    /// </summary>
    private DataTable read_FloorItem() {
      DataTable dt = null;
      string floor_path = Utils.getFloorItemVisiblePath();
      try {
        DataSet ds = new DataSet();
        // XMLの読み取り.
        if (File.Exists(floor_path)) {
          ds.ReadXml(floor_path);
          // Only the first table of the file is used; a file with no table throws here, the error
          // is shown, and null is returned.
          dt = ds.Tables[0].Copy();
        }
        else { //無かったら．初期値から．
          // When the file is missing, it is created from the defaults read with argument 0, so
          // later calls read the file instead.
          dt = ClsSTC_GLB.STC_GLB.mgo_Dba.get_M_FloorItem_Visible(0);
          Utils.WriteFloorItemVisible(dt);
        }
      } catch (Exception ex) {
        // Errors are shown to the user rather than rethrown, and dt is returned as it stood, which
        // may be null.
        Utils.ShowExceptionMessage(ex);
      }

      return dt;
    }
  }
}
