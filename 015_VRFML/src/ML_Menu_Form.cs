/*
 * Runs the start and shutdown of the program behind a small progress form that hides itself once
 * the main window opens. The constructor reads the ini file, copies resource values into the
 * shared Utils fields, sets up logging and wires the form events. Load reads preferences and
 * display settings. The first Shown or Activated event then switches to the MDB from
 * Get_MDBName(1), rebuilds the data and master tables, reads the user XML files, converts units
 * and shows the outdoor base form. FormClosed saves the data, switches back to the MDB from
 * Get_MDBName(0), and then, depending on Utils._Exit and Utils._Status, starts another program or
 * asks whether to write the XML file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using NewVRF;
using NewVRF.Modure;
using Utils = NewVRF.Utils;
using NewVRF.ClsSTC_GLB;
using NewVRF.ClsSTC_LOG;

namespace VRF_ML
{
    public partial class ML_Menu_Form : Form
    {
        public ML_Menu_Form()
        {
            InitializeComponent();
    
            Utils.ReadConfig();             // iniファイル読込み
            initVRF();

            // ログ出力初期設定
            String mdbPass = STC_GLB.mgo_Ini.mgs_Access;
            // Logging is set up only after ReadConfig, because the log path, file name, keep days
            // and level all come from the ini values it loads.
            STC_LOG.LogSetting(STC_GLB.mgo_Ini.mgs_LogPath, STC_GLB.mgo_Ini.mgs_LogFname, STC_GLB.mgo_Ini.mgi_LogKeepDay, STC_GLB.mgo_Ini.mgi_LogLevel);

            // Registers this form as the program-wide main form in STC_GLB so other modules can
            // reach it.
            STC_GLB.mgf_mForm = this;

            // フォームイベントを追加
            this.Activated += new EventHandler(ML_Menu_Form_Activated);
            // Mono raises no Activated for this first form when no window manager gives it the
            // focus; Shown runs the same start once (gb_InitFlg), and Activated then finds it done.
            this.Shown += new EventHandler(ML_Menu_Form_Activated);
            this.Load += new EventHandler(ML_Menu_Form_Load);
            this.FormClosed += new FormClosedEventHandler(ML_Menu_Form_FormClosed);
            gb_InitFlg = true;
        }

        private void ML_Menu_Form_Load(Object sender, EventArgs e)
        {
            // Load runs before Shown and Activated, so the default preferences and display items
            // below are already loaded when the one-time start block runs. Load sets _Status to 3,
            // and the close handler tests _Status for a value above zero.
            Utils._Status = 3;  // ロード開始→初期化中
  
            // ソフトの統一単位をStc_ユーザ登録.mdbから取得
            Utils._dtStdUnit = STC_GLB.mgo_Dba.Get_Default_Preference();
            g_XML.read_UserDefaultXML();            // ユーザー登録XMLファイル読込処理

            Utils._dtDispItem = g_XML.ReadDispItem();    // 表示項目設定情報XMLファイル読込処理
        }

        private void ML_Menu_Form_Activated(System.Object sender, System.EventArgs e)
        {

            if (gb_InitFlg) // 最初に1回だけ実行する
            {
                // Under a window manager Shown and Activated both come, and the start's own
                // windows activate this form again before its end: the start runs once.
                gb_InitFlg = false;

                // ■■■ フォーム非表示 ■■■
                this.Hide();

                // Passing false here sets up the static values for the start, while the close
                // handler passes true to release them.
                g_XML.initStaticValue(false);   // 統一単位リスト変数初期化

                // ■■■ MDB ⇒  Datatableにセット ■■■
                g_XML.Read_MasterTableMDB();    // MASTERテーブル読込み

                // Access接続
                MltConnectMDB();

                // XMLデータドキュメントオープン
                NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_AllDataTable();        // データテーブル開放

                NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_MasterTable();         // マスターテーブル開放

                // 活栓配管MDBから、屋外機、室内機、接続配管連結、冷媒充填量テーブルをセット
                NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.ReplaceDataTable2MDB(Utils._Series);

                // 活栓配管MDBから、屋外機、室内機、冷媒、系統図常用パターンテーブルをセット
                NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.ReplaceMasterTable2MDB();

                // ■■■ XMLファイル ⇒  Datatableにセット ■■■
                g_XML.ReadXML_UserOption();     // ユーザーオプションXMLファイル読込み
                // The user option and basic info XML are read only after the MDB tables have been
                // replaced. The unit conversion that follows then works on the tables filled here.
                g_XML.ReadXML_BasicInfo();      // 基本情報XMLファイル読込み

                // ■■■ 単位変換処理 ■■■
                UnitConversion clsUnitConv = new UnitConversion();    // 単位変換モジュールインスタンス
                clsUnitConv.indoorDatatableUnitChange();            // 室内機
                clsUnitConv.OutdoorDatatableUnitChange();           // 屋外機

                // ■■■ ウィンドウ表示 ■■■
                ML_Base_Form._DispForm = ML_Base_Form.Outdr_Instance;
                ML_Base_Form._DispForm.Text = STC_GLB.mgo_Dba.Get_Language(2, 0, 1, 1);    // 接続図
                // Only the outdoor base form is shown. This form stays hidden for the rest of the
                // session.
                ML_Base_Form.Outdr_Instance.Show();

            }

            // Clearing the flag again outside the block means every activation after the first
            // skips the start.
            gb_InitFlg = false; // フラグ初期化

            return;
        }

        private void ML_Menu_Form_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {

            if (Utils._Exit == 1)           // メニュー画面へ戻る場合
            {
                // The XML comparison runs before the save to the MDB and before
                // initStaticValue(true) releases the loaded data.
                new CommonModule().Compare_DataXMLFile();
            }

            // Access Write
            NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.SaveData2MDB(Utils._Series, true);     // 屋外機、室内機、接続配管連結、冷媒充填量テーブル

            // XMLファイルとストラクチャクラスのメモリー開放
            g_XML.initStaticValue(true);

            // Access Close
            VRFConnectMDB();

            // After the connection path points back at the MDB from Get_MDBName(0), the data
            // tables are reloaded from that file for the current series.
            NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.ReplaceDataTable2MDB(Utils._Series);

            if (Utils._Exit == 1)           // メニュー画面へ戻る場合
            {
                // The program path comes from a project resource and is resolved against the
                // startup folder.
                string path = Properties.Resources.Prg_Menu;    // プロジェクトリソース

                // 引数のチェック
                if (Utils._argFolder == "" || Utils._argFolder == null)
                {
                    // An empty or null folder argument becomes "C:\" so the started program always
                    // gets a folder.
                    Utils._argFolder = "C:\\";
                }

                // The argument doubles any trailing backslashes before the closing quote, so that
                // the standard Windows argument parser does not read a backslash followed by a
                // quote as an escaped quote. For example, "C:\" has 1 trailing backslash, so it is
                // sent as "C:\\" in quotes and reaches the program as C:\.
                string stPath = Utils.PathCombine(Application.StartupPath, path);

                // ファイルチェック
                if (File.Exists(stPath) == true)
                {
                    // プロジェクト起動
                    System.Diagnostics.Process.Start(stPath, "\"" + Utils._argFolder + new string('\\', Utils._argFolder.Length - Utils._argFolder.TrimEnd('\\').Length) + "\"");
                }
                else
                {
                    Utils.ShowErrorMessage(ErrorMessageType.NotExistProgram , path);
                }

            }
            else if (Utils._Exit == 2)       // 冷媒チャージ量出力の場合
            {
                string path = Properties.Resources.Prg_Output;  // プロジェクトリソース

                // 引数のチェック
                if (Utils._argFolder == "" || Utils._argFolder == null)
                {
                    Utils._argFolder = "C:\\";
                }
                string stPath = Utils.PathCombine(Application.StartupPath, path);

                // ファイルチェック
                if (File.Exists(stPath) == true)
                {
                    // The argument XML is written before the output program starts, so that
                    // program can read it. The series is passed as a second, unquoted argument.
                    Utils.Write_ArgXML(new CommonModule().Meka_ArgumentList());   // 引数XMLを作成

                    // プロジェクト起動
                    System.Diagnostics.Process.Start(stPath, "\"" + Utils._argFolder + new string('\\', Utils._argFolder.Length - Utils._argFolder.TrimEnd('\\').Length) + "\" " + Utils._Series);
                }
                else
                {
                    Utils.ShowErrorMessage(ErrorMessageType.NotExistProgram, path);
                }

            }
            else if (NewVRF.Utils._Status > 0)  // ファイル内容に変更があった場合
            {
                DialogResult ret;
                // This prompt is reached only when _Exit is neither 1 nor 2 and _Status is still
                // above zero at close.
                ret = Utils.ShowYesNoCancrlDialog(MessageType.XMLFileCancel);

                if (ret == DialogResult.Yes) // はいの場合 → XMLファイル内容を書き込んでプロジェクトを終了する
                {

                    bool b_writeFlg = false;

                    // The loop ends only when WriteXML_File returns true. A failed write repeats
                    // at once, with no limit on the number of tries.
                    while (b_writeFlg == false)
                    {
                        b_writeFlg = g_XML.WriteXML_File();     // XMLファイル書き込み
                    }
                }
                else if (ret == DialogResult.Cancel)
                {   // キャンセルの場合    → ファイル操作なしでメニュー画面へ戻る
                    // On Cancel, nothing is written and the menu program is started, the same way
                    // as for _Exit 1.
                    string path = Properties.Resources.Prg_Menu;    // プロジェクトリソース

                    // 引数のチェック
                    if (Utils._argFolder == "" || Utils._argFolder == null)
                    {
                        Utils._argFolder = "C:\\";
                    }

                    string stPath = Utils.PathCombine(Application.StartupPath, path);

                    // ファイルチェック
                    if (File.Exists(stPath) == true)
                    {
                        // プロジェクト起動
                        System.Diagnostics.Process.Start(stPath, "\"" + Utils._argFolder + new string('\\', Utils._argFolder.Length - Utils._argFolder.TrimEnd('\\').Length) + "\"");
                    }
                    else
                    {
                        Utils.ShowErrorMessage(ErrorMessageType.NotExistProgram ,path);
                    }
                }
            }
        }

        #region 初期処理用メソッド

        // -------------------------------------------------
        // 処理概要：検討用変数初期化
        // 引　数：
        // 戻り値：
        // -------------------------------------------------
        private void initVRF()
        {
            Utils._Series = Properties.Resources.Series;                // シリーズ
            Utils._Refrigerant = Properties.Resources.Refrigerant;      // 冷媒種類

            // 能力値
            Utils._Indoor_TCCapa = Properties.Resources.Indoor_TCCapa;  // 室内機冷房能力
            Utils._Indoor_HCCapa = Properties.Resources.Indoor_HCCapa;  // 室内機暖房能力
            Utils._Outdoor_TCCapa = Properties.Resources.Outdoor_TCCapa;// 屋外機冷房能力
            Utils._Outdoor_HCCapa = Properties.Resources.Outdoor_HCCapa;// 屋外機暖房能力
        }

        // Access接続処理(XMLファイル関連用)
        private void MltConnectMDB()
        {
            // ■■■ MultiPJ用Access接続 ■■■

            // mdbファイルパス
            string gs_MDB_NAME = new CommonModule().Get_MDBName(1);
            // Points the connection path at the MDB from Get_MDBName(1) in the startup folder,
            // then closes the current connection. Here the path is set before the close.
            NewVRF.ClsSTC_GLB.STC_GLB.mgo_Ini.mgs_Access = Path.Combine(Application.StartupPath, gs_MDB_NAME);

            NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.MDB_Close();      // Access接続解除
        }

        // Access接続処理
        private void VRFConnectMDB()
        {

            // Here the order is reversed: the connection is closed first, then the path is set to
            // the MDB from Get_MDBName(0).
            NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.MDB_Close();      // Access接続解除

            // mdbファイルパス
            string gs_MDB_NAME = new CommonModule().Get_MDBName(0);
            NewVRF.ClsSTC_GLB.STC_GLB.mgo_Ini.mgs_Access = Path.Combine(Application.StartupPath, gs_MDB_NAME);
        }

        #endregion  // 初期処理


    }
}
