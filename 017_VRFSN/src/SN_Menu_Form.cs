/*
 * Runs the program's start-up and shutdown from a form that is never left visible. The constructor
 * reads the configuration, copies series constants from resources, sets up logging and hooks the
 * form events. Load fills preferences and display items first. The first Activated or Shown then
 * hides the form, copies master data into the multi database, reads user data, converts units,
 * fills capacity columns and opens the outdoor form. On close the data is saved to both databases,
 * and Utils._Exit decides whether another program is started or the user is asked to save.
 */
using NewVRF;
using NewVRF.ClsSTC_GLB;
using NewVRF.ClsSTC_LOG;
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using VRF_SN.Properties;
namespace VRF_SN
{
    public partial class SN_Menu_Form : Form
    {
        #region 変数宣言
        NewVRF.Modure.XMLFileAccess g_XML = new NewVRF.Modure.XMLFileAccess();
        /// <summary>
        /// Starts true and is set to false at the end of the first Activated or Shown handler, so
        /// the start-up block runs only once.
        /// </summary>
        bool gb_InitFlg = true;
        #endregion

        #region コンストラクタ処理
        public SN_Menu_Form()
        {
            InitializeComponent();

            // Runs before logging is set up from STC_GLB.mgo_Ini, so nothing before LogSetting can
            // rely on the log settings.
            Utils.ReadConfig();
            //VRFの初期化
            initVRF();

            //アプリケーション共通設定
            STC_LOG.LogSetting(STC_GLB.mgo_Ini.mgs_LogPath, STC_GLB.mgo_Ini.mgs_LogFname, STC_GLB.mgo_Ini.mgi_LogKeepDay, STC_GLB.mgo_Ini.mgi_LogLevel);

            STC_GLB.mgf_mForm = this;

            Activated += SN_Menu_Form_Activated;
            // Mono raises no Activated for this first form when no window manager gives it the
            // focus; Shown runs the same start once (gb_InitFlg), and Activated then finds it done.
            Shown += SN_Menu_Form_Activated;
            this.Load += SN_Menu_Form_Load;
            FormClosed += SN_Menu_Form_FormClosed;
        }
        #endregion

        #region SN_Menu_Form_Load
        /// <summary>
        /// WinForms raises Load before Shown and Activated, so the preferences and display items
        /// read here are ready before the start-up block in SN_Menu_Form_Activated runs.
        /// </summary>
        private void SN_Menu_Form_Load(object sender, EventArgs e)
        {
            // FormClosed compares _Status with Status.Normal to decide whether to offer saving the
            // input history.
            Utils._Status = (int)NewVRF.Status.ProcOutdoor;
            Utils._dtStdUnit = STC_GLB.mgo_Dba.Get_Default_Preference();
            g_XML.read_UserDefaultXML();
            Utils._dtDispItem = g_XML.ReadDispItem();
        }
        #endregion

        #region 画面アクティブイベント
        private void SN_Menu_Form_Activated(object sender, EventArgs e)
        {
            if (gb_InitFlg == true)
            {
                this.Hide();     //起動時に表示されるMenu画面を非表示にする
                g_XML.initStaticValue(false);   //アプリケーション共通設定
                // Runs while the earlier database path is still set; MltConnectMDB below changes
                // the path, so the deletes and copies that follow use the multi database.
                g_XML.Read_MasterTableMDB();    //Mek_Master.mdbを読み込む

                MltConnectMDB();             //Mek_MultiMaster.mdbに接続
                STC_GLB.mgo_Dba.Delete_AllDataTable();


                //マスター情報の削除
                STC_GLB.mgo_Dba.Delete_MasterTable();

                //Mek_Master.mdbからMek_MultiMaster.mdbへ情報を移行
                STC_GLB.mgo_Dba.ReplaceDataTable2MDB(Utils._Series);

                //Mek_Master.mdbからMek_MultiMaster.mdbへ情報を移行（Incdr_Master、Outdr_Master以外）
                STC_GLB.mgo_Dba.ReplaceMasterTable2MDB();

                g_XML.ReadXML_UserOption();     //ユーザOptionのデータの読み込み　全てのマスター情報があるMek_MySubMaster.mdbより読み込む


                g_XML.ReadXML_BasicInfo();      //基本情報データの読み込み

                NewVRF.Modure.UnitConversion g_UnitCnvrt = new NewVRF.Modure.UnitConversion();
                //インドアデータテーブルのユニットチェンジ
                g_UnitCnvrt.indoorDatatableUnitChange();

                //アウトドアデータテーブルのユニットチェンジ
                g_UnitCnvrt.OutdoorDatatableUnitChange();

                // Comes after both unit conversions, so the xCapaC and xCapaH values it writes are
                // not converted a second time by them.
                set_Rer_Value_SN();

                //メインフォームのセット
                SN_Base_Form._DispForm = SN_Base_Form.Outdr_Instance;
                // Sets the outdoor form's title from the language table before showing it.
                SN_Base_Form._DispForm.Text = STC_GLB.mgo_Dba.Get_Language((int)NewVRF.DisplayWindowType.DisplayOutdoor, 0, 1, 1);
                SN_Base_Form.Outdr_Instance.Show();
            }
            // Cleared whether or not the block ran, so any later activation skips start-up.
            gb_InitFlg = false;
        }
        #endregion

        #region 画面クローズイベント
        private void SN_Menu_Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Checked before any database writes, so Compare_DataXMLFile runs while the multi
            // database is still the current path.
            if (Utils._Exit == (int)NewVRF.Exit.End_ClsMenu)
            {
                //マルチデータインプットチェック
                NewVRF.Modure.CommonModule cf = new NewVRF.Modure.CommonModule();
                cf.Compare_DataXMLFile();
            }

            //データベースを書き換え
            STC_GLB.mgo_Dba.SaveData2MDB(Utils._Series, true);

            //アプリケーション共通設定
            g_XML.initStaticValue(true);
            //Meke_Master.mdbに接続
            VRFConnectMDB();

            //データベースを書き換え
            STC_GLB.mgo_Dba.ReplaceDataTable2MDB(Utils._Series);
            // Only the paths for End_ClsMenu and End_ClsOutput, and the Cancel answer, start
            // another program; every other case may only save.
            if (Utils._Exit == (int)NewVRF.Exit.End_ClsMenu)
            {
                //メニュー画面を表示
                string temp = Resources.Prg_Menu;
                // A null or empty folder falls back to the drive root before being passed on.
                if (Utils._argFolder == "" || Utils._argFolder == null)
                {
                    Utils._argFolder = "C:\\";
                }

                string fname = Utils.PathCombine(Application.StartupPath, temp);
                if (File.Exists(fname))
                {
                    // Doubles the folder's trailing backslashes so they do not escape the closing
                    // quote when the argument is parsed. For example, C:\ has one trailing
                    // backslash, so one more is added, giving "C:\\", which is read back as C:\.
                    Process.Start(fname, "\"" + Utils._argFolder + new string('\\', Utils._argFolder.Length - Utils._argFolder.TrimEnd('\\').Length) + "\"");
                }
                else
                {
                    Utils.ShowErrorMessage(NewVRF.ErrorMessageType.NotExistProgram, temp);
                }
            }
            //「フリー見積もり」へボタンをクリックした場合
            else if (Utils._Exit == (int)NewVRF.Exit.End_ClsOutput)
            {
                //アウトプット画面を表示
                string temp = Resources.Prg_Output;
                if (Utils._argFolder == "" || Utils._argFolder == null)
                {
                    Utils._argFolder = "C:\\";
                }

                string fname = Utils.PathCombine(Application.StartupPath, temp);
                if (File.Exists(fname))
                {
                    // The argument XML is written before the output program starts, and only when
                    // that program exists.
                    Utils.Write_ArgXML(new NewVRF.Modure.CommonModule().Meka_ArgumentList());

                    // Passes the series as a second, unquoted argument after the quoted folder.
                    Process.Start(fname, "\"" + Utils._argFolder + new string('\\', Utils._argFolder.Length - Utils._argFolder.TrimEnd('\\').Length) + "\" " + Utils._Series);
                }
                else
                {
                    Utils.ShowErrorMessage(NewVRF.ErrorMessageType.NotExistProgram, temp);
                }
            }
            else
            {
                //どこにも遷移しない場合
                if (Utils._Status > (int)NewVRF.Status.Normal)
                {
                    // Yes saves the input history, Cancel returns to the menu program, and No
                    // closes without either.
                    DialogResult result = Utils.ShowYesNoCancrlDialog(NewVRF.MessageType.XMLFileCancel);
                    if (result == DialogResult.Yes)
                    {
                        //入力履歴ファイルの書き込み処理
                        Boolean bl_Ret = false;
                        // Repeats the write until WriteXML_File reports success, so the form does
                        // not finish closing before the file is written.
                        while (bl_Ret == false)
                        {
                            bl_Ret = g_XML.WriteXML_File();
                        }
                    }
                    else if (result == DialogResult.Cancel) //キャンセルボタンを押下時
                    {
                        //メニュー画面を表示
                        string temp = Resources.Prg_Menu;
                        if (Utils._argFolder == "" || Utils._argFolder == null)
                        {
                            Utils._argFolder = "C:\\";
                        }
                        string fname = Utils.PathCombine(Application.StartupPath, temp);
                        if (File.Exists(fname))
                        {
                            Process.Start(fname, "\"" + Utils._argFolder + new string('\\', Utils._argFolder.Length - Utils._argFolder.TrimEnd('\\').Length) + "\"");
                        }
                        else
                        {
                            Utils.ShowErrorMessage(NewVRF.ErrorMessageType.NotExistProgram, temp);
                        }
                    }
                }
            }
        }
        #endregion
        #region VRFにて使用する定数定義

        /// <summary>
        /// VRFにて使用する定数定義
        /// </summary>
        private void initVRF()
        {
            Utils._Series = Resources.Series;
            Utils._Indoor_TCCapa = Resources.Indoor_TCCapa;
            Utils._Indoor_HCCapa = Resources.Indoor_HCCapa;
        }
        #endregion

        #region MDBへの接続処理
        /// <summary>
        /// Sets the multi database path and then closes the current connection, while VRFConnectMDB
        /// closes first and then sets the path.
        /// </summary>
        private void MltConnectMDB()
        {
            string mdbName = new NewVRF.Modure.CommonModule().Get_MDBName((int)Utils.enmMDB_Kind.MLT);
            STC_GLB.mgo_Ini.mgs_Access = Path.Combine(Application.StartupPath, mdbName);
            STC_GLB.mgo_Dba.MDB_Close();
        }

        private void VRFConnectMDB()
        {
            STC_GLB.mgo_Dba.MDB_Close();
            string mdbName = new NewVRF.Modure.CommonModule().Get_MDBName((int)Utils.enmMDB_Kind.VRF);
            STC_GLB.mgo_Ini.mgs_Access = Path.Combine(Application.StartupPath, mdbName);
        }
        #endregion

        #region レア冷媒設定
        /// <summary>
        /// レア冷媒設定
        /// </summary>
        private void set_Rer_Value_SN()
        {
            // For each indoor row, finds its outdoor row, looks up the pair's capacities and
            // writes them to both rows.
            NewVRF.Modure.UnitConversion cu = new NewVRF.Modure.UnitConversion();
            DataTable dt = Utils._dstIndoor.Tables[0];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Rows.Find with two values needs the outdoor table's primary key to be
                // Outdr_Index then series; indoor rows with no match are skipped.
                DataRow DR = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { dt.Rows[i]["Outdr_Index"].ToString(), Utils._Series });
                if (DR != null)
                {
                    // Only the first row of the lookup is used; if it is empty, both rows keep
                    // their old values.
                    DataTable dbCapa = STC_GLB.mgo_Dba.Get_Connect_OutDRInfo_SN(Utils._Series, dt.Rows[i]["INDR_Model"].ToString(), DR["Outdr_Model"].ToString());
                    if (dbCapa.Rows.Count > 0)
                    {
                        //定格時能力
                        double dCapa = STC_GLB.Cnvrt_Double(dbCapa.Rows[0]["C_Capa"].ToString()); dt.Rows[i]["xCapaC"] = cu.CnvertActCapacity(dCapa);
                        // xCapaC and xCapaH hold values passed through CnvertActCapacity, while
                        // the Rer_ columns below keep the database values unchanged.
                        dCapa = STC_GLB.Cnvrt_Double(dbCapa.Rows[0]["H_Capa"].ToString()); dt.Rows[i]["xCapaH"] = cu.CnvertActCapacity(dCapa);

                        //室内機標準能力
                        dt.Rows[i]["Rer_TC"] = dbCapa.Rows[0]["C_Capa"];
                        dt.Rows[i]["Rer_SC"] = dbCapa.Rows[0]["SC_Capa"];
                        dt.Rows[i]["Rer_HC"] = dbCapa.Rows[0]["H_Capa"];


                        //室外機標準聯館能力
                        DR["Rer_TC"] = dbCapa.Rows[0]["C_Capa"];
                        // When several indoor rows share one outdoor row, the values from the last
                        // indoor row processed are the ones kept.
                        DR["Rer_SC"] = dbCapa.Rows[0]["SC_Capa"];
                        DR["Rer_HC"] = dbCapa.Rows[0]["H_Capa"];
                    }
                }
            }
        }
        #endregion
    }
}
