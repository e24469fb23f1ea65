/*
 * Runs as a hidden startup form that hands work to the output form and decides what happens when
 * the session ends. The constructor reads the config, sets the series and refrigerant, clears the
 * capacity strings, sets up logging and stores the form in STC_GLB.mgf_mForm. Load sets the status
 * to 3 and reads default preferences and user defaults. The first Activated or Shown event hides
 * this form and opens F50_Output_Form, and gb_InitFlg keeps that from running twice. On close,
 * preferences are saved, and then Utils._Exit selects one of three paths: start the menu program,
 * start the output program, or offer to save edits.
 */
namespace Inst_Output.Forms
{
    using ClsSTC_GLB;
    using Inst_Output.Modure;
    using Inst_Output;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Windows.Forms;

    // コード分割（偶数メニュー号機、奇数OUTPUT）
    public partial class Menu_Form : Form
    {
        // コード分割（偶数メニュー号機、奇数OUTPUT） Start
        public static F50_Output_Form F50_Output_Form_Instance;
        // コード分割（偶数メニュー号機、奇数OUTPUT） End

        private bool gb_InitFlg = true;
        public Menu_Form() : base()
        {
            InitializeComponent();
            Utils.ReadConfig();
            initVRF();
            _ = STC_GLB.mgo_Ini.mgs_Access;
            ClsSTC_LOG.STC_LOG.LogSetting(STC_GLB.mgo_Ini.mgs_LogPath, STC_GLB.mgo_Ini.mgs_LogFname, STC_GLB.mgo_Ini.mgi_LogKeepDay, STC_GLB.mgo_Ini.mgi_LogLevel);
            // Other code can reach this form through the global field.
            STC_GLB.mgf_mForm = this;
            gb_InitFlg = true;
        }

        private void Menu_Form_Load(object sender, EventArgs e)
        {
            // Any value above zero makes the close handler ask whether to save, so a session that
            // never changes the status still gets the prompt.
            Utils._Status = 3;
            Utils._dtStdUnit = STC_GLB.mgo_Dba.Get_Default_Preference();
            var XMLFileAccess = new XMLFileAccess();
            XMLFileAccess.read_UserDefaultXML();
        }

        private void initVRF()
        {
            Utils._Series = Properties.Resources.Series;
            Utils._Refrigerant = Properties.Resources.Refrigerant;
            // INIT
            Utils._Indoor_TCCapa = "";   // 能力（TC）
            Utils._Indoor_HCCapa = "";   // 能力（HC）
            Utils._Outdoor_TCCapa = "";   // 能力（TC）
            Utils._Outdoor_HCCapa = "";
        }
        
        // ''' <summary>
        // ''' 終了時処理
        // ''' </summary>
        private void Menu_Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // プリファレンス保存（Fomsギャラリーリスト）
            STC_GLB.mgo_Dba.SaveData2MDB(Utils._Series, true);

            // A value of 1 returns to the menu program. A value of 2 starts the output program.
            // Any other value goes through the save prompt.
            if (Utils._Exit == 1)
            {
                var Prg_Menu = Properties.Resources.Prg_Menu;
                // An empty or null folder becomes C:\ before the argument is built.
                if (Utils._argFolder == "" || Utils._argFolder is null)
                    Utils._argFolder = @"C:\";

                var sRet = Utils.PathCombine(Application.StartupPath, Prg_Menu);
                if (File.Exists(sRet))
                {
                    // Trailing backslashes are doubled so the closing quote is not escaped. For
                    // C:\, the length is 3 and the trimmed length is 2, so one backslash is added.
                    // The argument becomes "C:\\", which standard command-line parsing reads back
                    // as C:\.
                    Process.Start(sRet, "\"" + Utils._argFolder + new string('\\', Utils._argFolder.Length - Utils._argFolder.TrimEnd('\\').Length) + "\"");
                }
                else
                {
                    Utils.ShowErrorMessage(ErrorMessageType.NotExistProgram, Prg_Menu);
                }
            }

            else if (Utils._Exit == 2)
            {
                var Prg_Output = Properties.Resources.Prg_Output;
                if (Utils._argFolder == "" || Utils._argFolder is null)
                    Utils._argFolder = @"C:\";

                var sRet = Utils.PathCombine(Application.StartupPath, Prg_Output);
                if (File.Exists(sRet))
                {
                    // 引数付き読込
                    var CommonModule = new CommonModule();
                    // The argument XML is written before Process.Start, so it is in place when the
                    // output program starts.
                    Utils.Write_ArgXML(CommonModule.Meka_ArgumentList());
                    // The series is passed as a second, unquoted argument after the folder.
                    Process.Start(sRet, "\"" + Utils._argFolder + new string('\\', Utils._argFolder.Length - Utils._argFolder.TrimEnd('\\').Length) + "\" " + Utils._Series);
                }
                else
                {
                    Utils.ShowErrorMessage(ErrorMessageType.NotExistProgram, Prg_Output);
                }
            }
            else
            {
                // 編集中なら保存を促す
                if (Utils._Status > 0)
                {
                    var XMLFileAccess = new XMLFileAccess();
                    // Yes saves, Cancel goes back to the menu program, and No closes with no
                    // further step.
                    var Ret = Utils.ShowYesNoCancrlDialog(MessageType.SaveProcessing);

                    if (Ret == DialogResult.Yes)
                    {
                        // XMLファイルを保存
                        bool isCompleted = false;
                        // The loop repeats the write until WriteXML_File returns true.
                        while (isCompleted != true)
                        {
                            isCompleted = XMLFileAccess.WriteXML_File();
                        }
                    }
                    else if (Ret == DialogResult.Cancel)
                    {
                        // 選択画面へ戻る
                        var Prg_Menu = Properties.Resources.Prg_Menu;
                        if (Utils._argFolder == "" || Utils._argFolder is null)
                            Utils._argFolder = @"C:\";

                        var sRet = Utils.PathCombine(Application.StartupPath, Prg_Menu);
                        if (File.Exists(sRet))
                        {
                            Process.Start(sRet, "\"" + Utils._argFolder + new string('\\', Utils._argFolder.Length - Utils._argFolder.TrimEnd('\\').Length) + "\"");
                        }
                        else
                        {
                            Utils.ShowErrorMessage(ErrorMessageType.NotExistProgram, Prg_Menu);
                        }
                    }
                }
            }
        }

        private void Menu_Form_Activated(object sender, EventArgs e)
        {
            // The flag is true only until the end of the first run, so later activations skip this
            // block.
            if ((gb_InitFlg))
            {
                // Only the output form stays visible.
                Hide();
                // 初期化処理
                var XMLFileAccess = new XMLFileAccess();
                XMLFileAccess.initStaticValue(true);
                // コード分割（偶数メニュー号機、奇数OUTPUT） Start
                F50_Output_Form_Instance = new F50_Output_Form();
                // The instance is kept in a static field so other code can reach the output form.
                F50_Output_Form_Instance.Show();
                // コード分割（偶数メニュー号機、奇数OUTPUT） End
            }

            // 最後に実行、初期化完了。
            gb_InitFlg = false;
        }
    }
}
