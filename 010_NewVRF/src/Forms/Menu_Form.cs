/*
 * Runs a small start-up window that loads settings, the log setup and the default tables, then
 * hides itself and opens either the controller screen or the indoor-unit screen. The constructor
 * reads the configuration and the start-screen number, and Load fills the shared Utils tables. The
 * first Activated or Shown call opens the start screen once; gb_InitFlg makes sure that happens
 * only once. When the window closes, the data is saved to the database and, depending on
 * Utils._Exit and Utils._Status, the menu or data-output program is started with the working
 * folder as its argument.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using NewVRF.Modure;

namespace NewVRF.Forms
{
    public class Menu_Form : Form
    {
        #region 変数定義
        /// <summary>
        /// Start-screen number from the constructor argument; only 5 selects the controller screen,
        /// and any other value opens the indoor screen.
        /// </summary>
        int gi_StrtDspNo;                                    //開始画面NO
        /// <summary>
        /// True from construction until the first Activated or Shown run opens the start screen.
        /// </summary>
        bool gb_InitFlg = true;                              //初期化フラグ
        #endregion

        #region コントロール定義
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label1;
        #endregion

        #region イベント
        //--------------------------------------------------------------------
        // 機　能：　初期処理
        // 引　数：  ps_DspNo
        // 戻り値：　
        // 機能説明：
        //--------------------------------------------------------------------
        public Menu_Form(String ps_DspNo)
        {
            InitializeComponent();
            // Runs before the log settings below, which read their values from mgo_Ini.
            Utils.ReadConfig();
            initVRF();

            //digic2412対応　2021/05/10
            String db_path = ClsSTC_GLB.STC_GLB.mgo_Ini.mgs_Access;
            /// <remarks>
            /// ログ用DBパスを要求できるのであれば、更新可能
            /// でＤＢパスをスタティック変数にいれると、管理しにくい気がするので、
            /// 当面は取得結果を使用しない
            /// </remarks>

            //ログ設定
            ClsSTC_LOG.STC_LOG.LogSetting(ClsSTC_GLB.STC_GLB.mgo_Ini.mgs_LogPath,
                                          ClsSTC_GLB.STC_GLB.mgo_Ini.mgs_LogFname,
                                          ClsSTC_GLB.STC_GLB.mgo_Ini.mgi_LogKeepDay,
                                          ClsSTC_GLB.STC_GLB.mgo_Ini.mgi_LogLevel);

            //フォーム設定
            ClsSTC_GLB.STC_GLB.mgf_mForm = this;

            //開始表示設定
            gi_StrtDspNo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_DspNo);

            // Whichever of Activated or Shown runs first sees this flag and opens the start
            // screen.
            gb_InitFlg = true;
        }

        //--------------------------------------------------------------------
        // 機　能：　ロード実行
        // 引　数：  パラメータ指定した場合の開始画面ﾌﾗｸﾞ (00：通常起動⇒室内機画面/ 01：コントローラ画面)
        // 戻り値：　なし
        // 機能説明：　
        //--------------------------------------------------------------------
        private void Menu_Form_Load(object sender, EventArgs e)
        {
            //メニュー画面からの入力と判断するため
            //汎用データ出力画面でも修正ありと判断してしまうため、メニューから行く際のみから変更に変更
            Utils._Status = 3;
            // Load runs before Shown and Activated, so these tables are filled before
            // initStaticValue and the start screen use them.
            Utils._dtStdUnit = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Default_Preference();  //基準単位の取得

            XMLFileAccess lo_File = new XMLFileAccess();
            lo_File.read_UserDefaultXML();  //デフォルト値ファイル読み込み
            Utils._dtDispItem = lo_File.ReadDispItem();
            lo_File.Read_IndoorListSort(0);
        }
        #endregion

        #region Forms_Activated
        //--------------------------------------------------------------------
        // 機　能：フォームアクティブ表示処理
        // 引　数：object sender, EventArgs e
        // 戻り値：　無し
        // 機能説明：　コンストラクタの場合はフォーム表示しない
        //--------------------------------------------------------------------
        private void Menu_Form_Activated(object sender, EventArgs e)
        {
            if (gb_InitFlg == true)
            {
                // Cleared first: the start below pumps messages (DoEvents), and an Activated or
                // Shown arriving then must not load the tables again under the opened screen.
                gb_InitFlg = false;
                // This window stays registered as mgf_mForm but is hidden, and the chosen screen
                // is shown in its place.
                this.Hide();
                XMLFileAccess lo_File = new XMLFileAccess();
                lo_File.initStaticValue(true);
                // Reset first, so controller-only mode is set only when the start number is 5.
                Utils._CntrlrOnly = false;
                if (gi_StrtDspNo == 5)
                {
                    Utils._CntrlrOnly = true;
                    //デフォルト画面の設定
                    Base_Form._DispForm = Base_Form.Controller_Instance;
                    Base_Form._DispForm.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(5, 0, 1, 1);
                    Base_Form.Controller_Instance.Show();
                }
                else
                {
                    Base_Form._DispForm = Base_Form.Indr_Instance;
                    Base_Form._DispForm.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1, 0, 1, 1);
                    Base_Form.Indr_Instance.Show();
                }
            }
            gb_InitFlg = false;
        }

        /// <summary>
        /// Sets the series and refrigerant from the resources and clears the capacity and DW
        /// selections to empty strings.
        /// </summary>
        private void initVRF()
        {
            Utils._Series = Properties.Resources.Series;
            Utils._Refrigerant = Properties.Resources.Refrigerant;
            Utils._Indoor_TCCapa = "";
            Utils._Indoor_HCCapa = "";
            Utils._Outdoor_TCCapa = "";
            Utils._Outdoor_HCCapa = "";
            Utils._DW_Series = "";
            Utils._DW_OutDR_Model = "";
            Utils._DW_HC_Kind = "";
        }

        #endregion

        #region Menu_Form_FormClosed
        //--------------------------------------------------------------------
        // 機　能：　処理終了
        // 引　数：　なし
        // 戻り値：　なし
        // 機能説明：　Dimic Ver1.02.01対応 2016/07/20
        //           汎用？出力？起動処理の追加
        //--------------------------------------------------------------------
        private void Menu_Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The multi-unit data file is checked only when returning to the menu, and this
            // happens before the database save below.
            if (Utils._Exit == 1)
            {
                //マルチ子機情報ファイルのデータを確認する　digic2419　2021/07/21
                CommonModule MyCommon = new CommonModule();
                MyCommon.Compare_DataXMLFile();
            }

            //ＤＢ保存。  全データ(UpDate、Insert)
            ClsSTC_GLB.STC_GLB.mgo_Dba.SaveData2MDB(Utils._Series, true);

            // The database save above runs for every _Exit value; only after it is a follow-up
            // program started.
            if (Utils._Exit == 1)
            {
                //メニュー画面へ戻る
                String goExeFilePath = Properties.Resources.Prg_Menu;

                // An empty or missing folder falls back to the drive root, so the quoted argument
                // is never empty.
                if ((Utils._argFolder == "") || (Utils._argFolder == null))
                {
                    //引数なし
                    Utils._argFolder = "C:\\";
                }
                    
                // プロジェクトファイル上の起動プログラムをpathに\をつけて引数にしてください
                string linkPath = Utils.PathCombine(Application.StartupPath, goExeFilePath);
                if (File.Exists(linkPath))
                {
                    // Doubles any trailing backslashes so the closing quote is not read as escaped
                    // by the Windows command-line parser. For example, C:\ has one trailing
                    // backslash and becomes "C:\\", which the started program parses as C:\.
                    Process.Start(linkPath, "\"" + Utils._argFolder + new string('\\', Utils._argFolder.Length - Utils._argFolder.TrimEnd('\\').Length) + "\"");
                }
                else
                {
                    Utils.ShowErrorMessage(ErrorMessageType.NotExistProgram, goExeFilePath);
                }
            }
            else if (Utils._Exit == 2)
            {
                //汎用データ出力の呼び出し
                String goExeFilePath = Properties.Resources.Prg_Output;

                if ((Utils._argFolder == "") || (Utils._argFolder == null))
                {
                    //引数なし
                    Utils._argFolder = "C:\\";
                }

                // プロジェクトファイル上の起動プログラムをpathに\をつけて引数にしてください
                string linkPath = Utils.PathCombine(Application.StartupPath, goExeFilePath);
                if (File.Exists(linkPath))
                {
                    CommonModule MyCommon = new CommonModule();
                    Utils.Write_ArgXML(MyCommon.Meka_ArgumentList());
                    // Same quoting as the menu launch, followed by a space and the series as a
                    // second, unquoted argument.
                    Process.Start(linkPath, "\"" + Utils._argFolder + new string('\\', Utils._argFolder.Length - Utils._argFolder.TrimEnd('\\').Length) + "\" " + Utils._Series);
                }
                else
                {
                    Utils.ShowErrorMessage(ErrorMessageType.NotExistProgram, goExeFilePath);
                }
            }
            else if (Utils._Status > 0)
            {
                //データ更新の確認
                XMLFileAccess MyXML = new XMLFileAccess();
                // Yes saves the XML data, Cancel returns to the menu program, and No closes
                // without either.
                DialogResult result = Utils.ShowYesNoCancrlDialog(MessageType.SaveProcessing);

                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    bool Flg_W = false;
                    // Repeats the write until WriteXML_File returns true, so closing waits until
                    // the save succeeds.
                    while (Flg_W == false)
                    {
                        Flg_W = MyXML.WriteXML_File();
                    }
                }
                else if (result == System.Windows.Forms.DialogResult.Cancel)
                {
                    //メニュー画面へ戻る
                    String goExeFilePath = Properties.Resources.Prg_Menu;

                    // Same folder fallback and quoted launch as the _Exit == 1 path.
                    if ((Utils._argFolder == "") || (Utils._argFolder == null))
                    {
                        Utils._argFolder = "C:\\";
                    }

                    // プロジェクトファイル上の起動プログラムをpathに\をつけて引数にしてください
                    string linkPath = Utils.PathCombine(Application.StartupPath, goExeFilePath);
                    if (File.Exists(linkPath))
                    {
                        Process.Start(linkPath, "\"" + Utils._argFolder + new string('\\', Utils._argFolder.Length - Utils._argFolder.TrimEnd('\\').Length) + "\"");
                    }
                    else
                    {
                        Utils.ShowErrorMessage(ErrorMessageType.NotExistProgram, goExeFilePath);
                    }
                }
            }
        }
        #endregion

        #region フォーム構成
        /// <summary>
        /// The container is disposed only for an explicit dispose and only if it exists, and then
        /// the base form is released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 560 by 65 window with no control box, places a label above a progress bar, and
        /// attaches the Load, Activated, Shown and FormClosed handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(4, 25);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(547, 26);
            this.progressBar1.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(4, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "label1";
            // 
            // Menu_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(197, 211, 221);
            this.ClientSize = new System.Drawing.Size(560, 65);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label1);
            this.Name = "Menu_Form";
            this.Load += new System.EventHandler(this.Menu_Form_Load);
            this.Activated += new System.EventHandler(this.Menu_Form_Activated);
            // Mono raises no Activated for this first form when no window manager gives it the
            // focus; Shown runs the same start once (gb_InitFlg), and Activated then finds it done.
            // It is posted to the message loop, as Activated is; Mono keeps an error of a posted call
            // for EndInvoke, so it is handed to ThreadException here.
            this.Shown += (s, e) => this.BeginInvoke(new System.Action(() =>
            {
                try { this.Menu_Form_Activated(s, e); }
                catch (System.Exception ex) { System.Windows.Forms.Application.OnThreadException(ex); }
            }));
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Menu_Form_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
