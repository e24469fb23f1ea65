/*
 * Hidden startup form that loads and reconciles the installation data for the current series, then
 * hands control to the system list form. The constructor reads the configuration and sets the
 * series defaults. It then copies the tables listed in M_VRF_Copy from the source MDB files into
 * the Inst tables, which also fills dTbl_Controllers. On the first Activated event, initInstConst
 * picks create mode or update mode from the saved interface XML, rebuilds or checks the system,
 * node, outdoor and network-converter tables, and reloads the shared Utils DataSets. FormClosed
 * writes the project installation XML. Depending on Utils._Exit and Utils._Status, it then starts
 * the menu or output program, or asks whether to save. Nearly all state lives in static members of
 * Utils and ClsSTC_GLB.STC_GLB rather than in this form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Inst_Const.Modure;

namespace Inst_Const.Forms
{
    public partial class Menu_Form : Form
    {
        /// <summary>
        /// システム系列テータの格納
        /// </summary>
        /// <remarks></remarks>
        private DataTable dTbl_InstOutdoor = null;

        /// <summary>
        /// 集中コントローラ
        /// </summary>
        /// <remarks></remarks>
        private DataTable dTbl_Controllers = null;

        /// <summary>
        /// VRF系統
        /// </summary>
        /// <remarks></remarks>
        private const int Type_VRF = 1;

        /// <summary>
        /// LonWorks系統
        /// </summary>
        /// <remarks></remarks>
        private const int Type_VRF_Lon = 2;

        /// <summary>
        /// Guards Menu_Form_Activated so the heavy setup runs only on the first activation; the
        /// handler sets it false after its first run, so later reactivations do nothing.
        /// </summary>
        private bool gb_InitFlg = true;

        public Menu_Form()
        {
            InitializeComponent();

            // Configuration is read before anything else, because the log settings and database
            // access further down read values from the global objects.
            Utils.ReadConfig();

            // initVRF puts the default series into Utils._Series; the later table builds and
            // filters in create and update mode compare against that value.
            initVRF();
            // Besides copying tables, this leaves the source D_Controllers rows in
            // dTbl_Controllers, which initInstConst reads later. It must therefore run before the
            // first Activated event.
            VRF_xx2INST_xx();

            //MDBのPreferenceをDS456のMDBに追加する。
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_Preference();

            //ログ設定
            ClsSTC_LOG.STC_LOG.LogSetting(ClsSTC_GLB.STC_GLB.mgo_Ini.mgs_LogPath, ClsSTC_GLB.STC_GLB.mgo_Ini.mgs_LogFname, ClsSTC_GLB.STC_GLB.mgo_Ini.mgi_LogKeepDay, ClsSTC_GLB.STC_GLB.mgo_Ini.mgi_LogLevel);

            // Publishes this instance through the global object so that code outside the form can
            // reach it.
            ClsSTC_GLB.STC_GLB.mgf_mForm = this;
            gb_InitFlg = true;
        }

        /// <summary>
        /// Menu_Form_Load
        /// </summary>
        /// <remarks></remarks>
        private void Menu_Form_Load(object sender, EventArgs e)
        {
            // Starts the session with a non-zero status. FormClosed then offers the save dialog
            // when _Exit is neither 1 nor 2, unless other code resets the status to 0 first.
            Utils._Status = 3;
            // Default unit preferences are kept in Utils._dtStdUnit for the rest of the session.
            Utils._dtStdUnit = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Default_Preference();

            // User default settings are read from XML as soon as the form loads, before the first
            // Activated event runs the setup.
            XMLFileAccess XmlAccess = new XMLFileAccess();
            XmlAccess.read_UserDefaultXML();
        }

        /// <summary>
        /// 初期値の設定
        /// </summary>
        /// <remarks></remarks>
        private void initVRF()
        {
            // Series and refrigerant come from embedded resources, so each run starts on the same
            // default series.
            Utils._Series = Properties.Resources.Series;
            Utils._Refrigerant = Properties.Resources.Refrigerant;
            // All four capacity strings are emptied, so no capacity survives from a previous
            // state.
            Utils._Indoor_TCCapa = "";
            Utils._Indoor_HCCapa = "";
            Utils._Outdoor_TCCapa = "";
            Utils._Outdoor_HCCapa = "";
        }

        /// <summary>
        /// 終了コードを判定する。
        /// </summary>
        /// <remarks></remarks>
        private void Menu_Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The session's settings go to the project's installation files first, where the
            // next start (update mode), the project file and Inst_Output read them.
            new XMLFileAccess().Write_ProjectInst_XMl(Utils.getProjectInstFolderPath());

            // Exit code 1 starts the menu program. Exit code 2 starts the output program. Any
            // other code falls through to the save prompt when _Status is positive.
            if (Utils._Exit == 1)
            {
                string strProgramName = Properties.Resources.Prg_Menu;
                // A null or empty folder falls back to the drive root, so the launched program
                // always gets a folder argument.
                if (Utils._argFolder == "" || Utils._argFolder == null)
                {
                    Utils._argFolder = "C:\\";
                }

                // The program is looked up next to this executable; if it is missing, an error is
                // shown and nothing is started.
                string strPath = Utils.PathCombine(Application.StartupPath, strProgramName);
                if (File.Exists(strPath))
                {
                    // Trailing backslashes are doubled before the closing quote so the Windows
                    // argument parser does not read the last backslash as an escape of the quote.
                    // Example: for C:\ the length is 3 and the trimmed length is 2. One extra
                    // backslash is added, and the argument is written as "C:\\".
                    Process.Start(strPath, "\"" + Utils._argFolder + new string('\\', Utils._argFolder.Length - Utils._argFolder.TrimEnd('\\').Length) + "\"");
                }
                else
                {
                    //指定プログラム{FileName}が存在しません。
                    Utils.ShowErrorMessage(ErrorMessageType.NotExistProgram, strProgramName);
                }

            }
            else if (Utils._Exit == 2)
            {
                // Exit code 2 follows the same steps as the menu launch, but starts the output
                // program.
                string strPrgName = Properties.Resources.Prg_Output;
                if (Utils._argFolder == "" || Utils._argFolder == null)
                {
                    Utils._argFolder = "C:\\";
                }

                string strPath = Utils.PathCombine(Application.StartupPath, strPrgName);
                if (File.Exists(strPath))
                {
                    // バッチ作成・陽圧試験用システム構成作成で作成したXMLファイルがあり、選択されている、
                    // 系統シリーズなら優先し、なければ系統一覧の選択系統にする
                    CommonModule cCommon = new CommonModule();
                    // The argument XML is written before the process starts, so it is already on
                    // disk when the output program runs.
                    Utils.Write_ArgXML(cCommon.Meka_ArgumentList());
                    // The series follows the quoted folder as a second, unquoted argument; the
                    // same backslash doubling keeps the quote intact.
                    Process.Start(strPath, "\"" + Utils._argFolder + new string('\\', Utils._argFolder.Length - Utils._argFolder.TrimEnd('\\').Length) + "\" " + Utils._Series);

                }
                else
                {
                    //指定プログラム{FileName}が存在しません。
                    Utils.ShowErrorMessage(ErrorMessageType.NotExistProgram, strPrgName);
                }
            }
            else if (Utils._Status > 0)
            {
                // データ更新されています。保存しますか?　　←　強制保存処理追加
                XMLFileAccess XmlAccess = new XMLFileAccess();

                // Yes saves. No closes without saving. Cancel starts the menu program. The form is
                // still closing either way, because FormClosed runs after the close and cannot
                // cancel it.
                DialogResult result = Utils.ShowYesNoCancrlDialog(MessageType.SaveProcessing);
                if (result == DialogResult.Yes)
                {
                    bool FileCheck = false;

                    // The save is repeated until WriteXML_File reports success, with no retry
                    // limit and no user prompt between attempts.
                    while (FileCheck == false)
                    {
                        FileCheck = XmlAccess.WriteXML_File();
                    }
                }
                else if (result == DialogResult.Cancel)
                {
                    //戻る操作をした場合は、メインメニュー初期表示として、一覧表示を行うためのパス生成を行う。
                    string strProgramName = Properties.Resources.Prg_Menu;
                    if (Utils._argFolder == "" || Utils._argFolder == null)
                    {
                        Utils._argFolder = "C:\\";
                    }

                    string strPath = Utils.PathCombine(Application.StartupPath, strProgramName);
                    if (File.Exists(strPath))
                    {
                        Process.Start(strPath, "\"" + Utils._argFolder + new string('\\', Utils._argFolder.Length - Utils._argFolder.TrimEnd('\\').Length) + "\"");
                    }
                    else
                    {
                        //指定プログラム{FileName}が存在しません。
                        Utils.ShowErrorMessage(ErrorMessageType.NotExistProgram, strProgramName);
                    }
                }
            }
        }

        /// <summary>
        /// フォームがアクティブされた時
        /// </summary>
        /// <remarks></remarks>
        private void Menu_Form_Activated(object sender, EventArgs e)
        {
            // Only the first activation runs the setup. The form hides itself first, so only the
            // system list form is left on screen afterwards.
            if (gb_InitFlg)
            {
                this.Hide();
                XMLFileAccess XmlAccess = new XMLFileAccess();
                // This first initialisation of the static values runs before the tables are built
                // or imported in initInstConst.
                XmlAccess.initStaticValue(true);
                initInstConst();
                // Update mode reads the saved settings in after the tables came into memory: read
                // again, F22 shows the groups saved (Inst_D_Wired), not the design's copied at start.
                XmlAccess.initStaticValue(true);

                // The system list instance becomes the current display form. Its caption comes
                // from the language table with key 101, and then it is shown.
                Base_Form._DispForm = Base_Form.F10_VRF_System_List_Instance;
                Base_Form._DispForm.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(101, 1, 1, 1);
                Base_Form.F10_VRF_System_List_Instance.Show();
            }
            // Cleared on every activation, so returning to this form later does not rebuild the
            // data.
            gb_InitFlg = false;
        }

        /// <summary>
        ///VRF.mdbのデーターをInstデーター群に登録を行う。
        /// </summary>      
        /// <remarks></remarks>
        public void VRF_xx2INST_xx()
        {
            // Source tables are collected first and written afterwards. Because Dictionary.Add is
            // used, two M_VRF_Copy rows with the same DestTableName would throw an
            // ArgumentException.
            Dictionary<string, DataTable> dicData = new Dictionary<string, DataTable>();
            OleDbConnection VRFMDB = null;

            // Rows come ordered by TableNo. Each row names a source MDB, a source table, a sort
            // key and a destination table.
            DataView dTbl_Table = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("M_VRF_Copy", "TableNo", ""));
            string strOpenMDB = string.Empty;

            for (int iIndex = 0; iIndex < dTbl_Table.Count; iIndex++)
            {
                // A connection is reopened only when mdbName differs from the previous row's
                // value, so consecutive rows for one MDB share a single open connection.
                if (strOpenMDB != dTbl_Table[iIndex]["mdbName"].ToString())
                {
                    strOpenMDB = dTbl_Table[iIndex]["mdbName"].ToString();
                    VRFMDB?.Close();
                    VRFMDB = ClsSTC_GLB.STC_GLB.mgo_Dba.VRF_MDB_Open(strOpenMDB);
                    // When the open fails the row is skipped. strOpenMDB already holds the name,
                    // so later rows for the same MDB reach SEL_VRF_MDB_Table with a null
                    // connection. The query fails there, the error is logged, and a null table is
                    // stored.
                    if (VRFMDB == null) { continue; }
                    // Only the source named VRF_ provides the controllers table. If it never
                    // opens, dTbl_Controllers stays null and the controller count used in create
                    // mode is 0.
                    if (strOpenMDB == "VRF_")
                    {
                        //データベースからVRF.MDBの集中コントローラーのName_F、Name_Gを取り出し。
                        dTbl_Controllers = SEL_VRF_MDB_Table(VRFMDB, "D_Controllers", "Series, CntrllrID");
                    }
                }

                // Each source table is read whole, ordered by its TableKey column list; an empty
                // TableKey means no ORDER BY.
                DataTable dTbl_Select = SEL_VRF_MDB_Table(VRFMDB, dTbl_Table[iIndex]["TableName"].ToString(), dTbl_Table[iIndex]["TableKey"].ToString());
                // The key is the destination table name, which the write loop below switches on.
                dicData.Add(dTbl_Table[iIndex]["DestTableName"].ToString(), dTbl_Select);
            }
            // The null-conditional handles the case where no row ever opened a connection.
            VRFMDB?.Close();

            // Inst系MDBの書き込みを行う。            
            foreach (KeyValuePair<string, DataTable> kvp in dicData)
            {
                string DestTableName = kvp.Key;
                DataTable dTbl_Select = kvp.Value;

                // A null value means the read failed and was already logged, so that destination
                // is left untouched.
                if (dTbl_Select == null) { continue; }

                // Known destinations go through dedicated insert methods. Any other name goes
                // through the generic delete-and-insert call with arguments 1, 1, unlike the 1, 0
                // used elsewhere in this form.
                switch (DestTableName)
                {
                    case "D_Outdoor":
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_Outdoor("", dTbl_Select);
                        break;
                    case "D_Indoor":
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_Indoor("", dTbl_Select);
                        break;
                    case "D_Floor":
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_D_Floor(dTbl_Select);
                        break;
                    case "D_Room":
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_D_Room(dTbl_Select);
                        break;
                    case "D_RoomIndoor":
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_D_RoomIndoor(dTbl_Select);
                        break;
                    case "D_ConnectInfo":
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_ConnectInfo("", dTbl_Select);
                        break;
                    case "D_ConnectRBInfo":
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_ConnectRBInfo("", dTbl_Select);
                        break;
                    case "M_Language":
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_Language(dTbl_Select);
                        break;
                    default:
                        {
                            // SEL_VRF_MDB_Table named the table after its source; the destination
                            // name replaces that before the generic call.
                            dTbl_Select.TableName = DestTableName;
                            ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_VRF_Table(dTbl_Select, 1, 1);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Returns a copy of the whole table, named after the source table, or null when the query
        /// fails for any reason, including a null or closed connection.
        /// </summary>
        private DataTable SEL_VRF_MDB_Table(OleDbConnection cnnect, string sTableName, string sOrder)
        {
            DataTable dTbl = null;
            DataTable retTable = null;
            string strSql = "";

            try
            {
                //指定のテーブルデータをSetさせる。
                strSql = "SELECT * FROM " + sTableName;
                // An empty sort string leaves the query unordered; any other value is appended as
                // is after ORDER BY.
                if (sOrder != "")
                {
                    strSql += " ORDER BY " + sOrder;
                }
                OleDbDataAdapter cDataAdapter = new OleDbDataAdapter(new OleDbCommand(strSql, cnnect));
                dTbl = new DataTable();
                // Fill opens and closes the connection itself only if it was closed. Here the
                // connection comes from the caller and stays open for the next table.
                cDataAdapter.Fill(dTbl);
                // The caller gets an independent copy, so the filled table can be cleared and
                // disposed right away.
                retTable = dTbl.Copy();
                retTable.TableName = sTableName;
                dTbl.Clear();
                dTbl.Dispose();
                dTbl = null;
            }
            catch (Exception ex)
            {
                // Every failure ends in this log line and a null result; callers skip null tables
                // and carry on.
                MDB_Access.WriteToLogFile(string.Format("Get_VRF_TableData Error Table:{0} Message{1}", sTableName, ex.Message.ToString()), null, true);
                retTable = null;
            }

            return retTable;
        }

        /// <summary>
        /// INSTフォーム作成モードの設定
        /// </summary>
        /// <remarks></remarks>
        private void initInstConst()
        {
            //CHKを行い、インターフェースのデーターが存在しているかチェック
            bool bMode = CheckInterfaceFile();
            // With no usable interface file, create mode builds fresh system data. Otherwise
            // update mode imports the saved XML and reconciles it. SetPopupFlag receives the mode
            // and runs its address check only in update mode.
            if (!bMode)
            {
                CreateMode_InstConst();
                SetPopupFlag(bMode);
            }
            else
            {
                UpdateMode_InstConst();
                SetPopupFlag(bMode);
            }
        }

        /// <summary>
        /// CheckInterfaceFile 
        /// </summary>
        /// <returns>True  ：インターフェースが存在している</returns>      
        private bool CheckInterfaceFile()
        {
            // Returns true only when Inst_D_VRF_System.XML exists in the project installation
            // folder and reading it yields at least one table. A file that cannot be parsed makes
            // ReadXml throw here.
            string sInstFilePath = Utils.getProjectInstFolderPath();
            string strPath = "";

            // Each call also deletes INST2DS1.rtf from the installation folder if it is present,
            // whichever mode follows.
            strPath = "INST2DS1.rtf";
            strPath = Utils.PathCombine(sInstFilePath, strPath);
            if (File.Exists(strPath))
            {
                File.Delete(strPath);
            }

            strPath = Utils.PathCombine(sInstFilePath, "Inst_D_VRF_System.XML");
            if (!File.Exists(strPath))
            {
                return false;
            }
            DataSet dSet = new DataSet();
            dSet.ReadXml(strPath);
            // An XML file with no tables counts as absent, so create mode is chosen.
            if (dSet.Tables.Count == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 作成モードでの初期化
        /// </summary>
        /// <remarks></remarks>
        private void CreateMode_InstConst()
        {
            //EvraTor.mdbをクリア
            DataView dView_Table = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("M_VRF_Clear", "TableNo", ""));
            // Every table listed in M_VRF_Clear is emptied before the system data is rebuilt from
            // scratch.
            for (int iCnt = 0; iCnt < dView_Table.Count; iCnt++)
            {
                ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_M_VRF_ClearTable(dView_Table[iCnt]["TableName"].ToString());
            }

            //System DataView DataTable の取得
            DataTable dTbl_D_Outdoor = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_Outdoor();
            // count_OutdoorSumSeries also leaves a filter for the current series and active units
            // on this view; the filter is replaced before the view is walked.
            DataView dView_D_Outdoor = new DataView(dTbl_D_Outdoor);
            // The unit count is the sum of each active outdoor unit's component count in the
            // current series.
            int iCount = this.count_OutdoorSumSeries(dView_D_Outdoor);

            //NetConv DataView DataTable 取得
            DataView dView_D_Network = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_Network", "Series, NetW_Index", ""));
            // Network rows of every series are added to the unit count. Example: 3 outdoor units
            // with 2 components each plus 2 networks give 8.
            iCount += dView_D_Network.Count;

            DataView dView_D_NetworkDetail = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_NetworkDetail", "Series, NetW_Index, Cnct_Index", ""));

            //集中コントローラー
            DataView dView_Controller = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("M_Controller_Mlt", "Series, CntrllrID", ""));


            //Indorr DataView DataTable 取得
            DataView dView_D_Indoor = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_Indoor());
            // Only indoor units of the current series count toward the indoor limit checked below.
            dView_D_Indoor.RowFilter = "Series = '" + Utils._Series + "'";

            //D_VRF_NodeにAdd
            DataTable dTbl_D_VRF_Node = new DataTable();
            // The table is fetched only for its schema and then cleared; every row is rebuilt
            // below.
            dTbl_D_VRF_Node = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_VRF_Node", "VRF_Index, Series, Outdr_Index", "");
            dTbl_D_VRF_Node.Clear();

            //D_Outdoor_VRFにAdd
            DataTable dTbl_D_Outdoor_VRF = new DataTable();
            dTbl_D_Outdoor_VRF = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_Outdoor_VRF", "VRF_Index, Series, Outdr_Index", "");
            dTbl_D_Outdoor_VRF.Clear();

            //D_VRF_SystemにAdd
            DataTable dTbl_D_VRF_System = new DataTable();
            // Despite its name, this table holds D_NetConv_VRF rows, one per network converter.
            dTbl_D_VRF_System = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_NetConv_VRF", "VRF_Index, Series, Connect_Index, NetConv_Index", "");
            dTbl_D_VRF_System.Clear();

            // The controller count is CntrllrNos from the first dTbl_Controllers row that matches
            // the Lon convertor ID and the current series. It is 0 if there is no match or the
            // table was never loaded.
            int iControllers = 0;//集中コントローラ接続台数
            if (dTbl_Controllers != null)
            {
                DataView dvCtrls = new DataView(dTbl_Controllers);
                dvCtrls.RowFilter = string.Format("CntrllrID={0} AND Series={1}", Utils.ID_Lon_Convertor, Utils.StringAdd(Utils._Series));
                iControllers = dvCtrls.Count == 0 ? 0 : Convert.ToInt32(dvCtrls[0]["CntrllrNos"]);
            }

            // No controllers means the plain system type and an indoor limit of 400; any
            // controller means the Lon type and a limit of 128.
            int iType = iControllers == 0 ? Type_VRF : Type_VRF_Lon;//VRF/LonWorks系統他数
            int iMaxIndoors = iControllers == 0 ? 400 : 128;//室内機総台数
            // The normal build needs 1 to 100 units and an indoor count within the limit. Example:
            // 8 units and 50 indoor units with no controllers pass. A unit count of 0 or above 100
            // takes the else branch, which creates systems with status 3 and no nodes.
            if ((0 < iCount && iCount <= 100) && (0 <= dView_D_Indoor.Count && dView_D_Indoor.Count <= iMaxIndoors))
            {
                // Without controllers one system is created. With controllers one Lon system per
                // controller is created, numbered from 1.
                if (iControllers == 0)
                {
                    //VRF系統（DS文書記載データ）
                    CreateVRF(iType, 0, 1);
                }
                else
                {
                    //FP2系統とDS456で自動生成された系統表示関係システムのみの文書の場合の切り替え表示用フラグ
                    //VRF系統の数だけ系統表示と集中コントローラーを追加
                    for (int i = 0; i < iControllers; i++)
                    {
                        // CreateVRF clears D_VRF_System only for number 1, so systems 1 to n
                        // accumulate across these calls.
                        CreateVRF(iType, 0, (i + 1));
                    }
                }

                // The shared system DataSet is reloaded from the database so it holds the rows
                // CreateVRF just wrote.
                Utils._dstVRFsystem.Reset();
                Utils._dstVRFsystem.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_VRF_SystemData(Utils._Series));

                //D_VRF_Nodeデータ({VRF.mdb}.Indoorテーブルはここで取得してない。)
                dView_D_Outdoor.RowFilter = "Outdr_Status = 0";
                dView_D_Outdoor.Sort = "Series, Outdr_Index";

                int nodeIndex = 0;
                for (int iCnt = 0; iCnt < dView_D_Outdoor.Count; iCnt++)
                {
                    // Current-series outdoor units become level-1 nodes of system 1, in Series,
                    // Outdr_Index order.
                    if (dView_D_Outdoor[iCnt]["Series"].ToString() == Utils._Series)
                    {
                        DataRow dRow_A = dTbl_D_VRF_Node.NewRow();
                        dRow_A["VRF_Index"] = 1;
                        dRow_A["Series"] = Utils._Series;
                        // nodeIndex runs on across current-series outdoor nodes, network nodes and
                        // level-2 outdoor nodes, so each node built here gets a distinct
                        // Node_Index.
                        dRow_A["Node_Index"] = nodeIndex;
                        dRow_A["Outdr_Index"] = dView_D_Outdoor[iCnt]["Outdr_Index"];
                        dRow_A["Node_Kind"] = "Outdoor";
                        dRow_A["Node_Status"] = enum_Status.Normal;
                        dRow_A["level_H"] = 1;
                        dRow_A["NetConv_Index"] = 0;
                        dRow_A["Outdr_Model"] = dView_D_Outdoor[iCnt]["Outdr_Model"];
                        dRow_A["Outdr_UName"] = dView_D_Outdoor[iCnt]["Outdr_UName"];
                        dRow_A["OutDR_Name_F"] = dView_D_Outdoor[iCnt]["OutDR_Name_F"];
                        dRow_A["OutDR_Name_G"] = dView_D_Outdoor[iCnt]["OutDR_Name_G"];
                        dRow_A["OutDR_Name_X"] = dView_D_Outdoor[iCnt]["OutDR_Name_X"];
                        dRow_A["Convertor_Name"] = "";
                        dTbl_D_VRF_Node.Rows.Add(dRow_A);
                        nodeIndex += 1;
                    }

                    // Units of other series are still recorded in D_Outdoor_VRF, but with
                    // VRF_Index 0.
                    DataRow dRow_B = dTbl_D_Outdoor_VRF.NewRow();
                    dRow_B["Outdr_Index"] = dView_D_Outdoor[iCnt]["Outdr_Index"];
                    dRow_B["Series"] = dView_D_Outdoor[iCnt]["Series"];
                    // Example: with current series S, an active unit of series S gets VRF_Index 1
                    // and a unit of any other series gets 0.
                    dRow_B["VRF_Index"] = (dView_D_Outdoor[iCnt]["Series"].ToString() == Utils._Series ? 1 : 0);
                    dRow_B["NetConv_Index"] = 0;
                    dTbl_D_Outdoor_VRF.Rows.Add(dRow_B);
                }

                //D_NetworkとD_NetworkDetailからD_VRF_Nodeの取得
                for (int iCnt = 0; iCnt < dView_D_Network.Count; iCnt++)
                {
                    DataRow dRow_C = dTbl_D_VRF_Node.NewRow();
                    dRow_C["VRF_Index"] = 1;
                    dRow_C["Series"] = Utils._Series;
                    dRow_C["Node_Index"] = nodeIndex;
                    dRow_C["Outdr_Index"] = 0;
                    dRow_C["Node_Kind"] = "Network";
                    dRow_C["Node_Status"] = enum_Status.Normal;
                    dRow_C["level_H"] = 1;
                    dRow_C["NetConv_Index"] = dView_D_Network[iCnt]["NetW_ExtnNo"];
                    dRow_C["Outdr_Model"] = 0;
                    // Network nodes get sequential display names from the loop position, for
                    // example NetConv1 and NetConv2.
                    dRow_C["Outdr_UName"] = "NetConv" + (iCnt + 1).ToString();
                    //集中コントローラー名
                    string Series = dView_D_Network[iCnt]["Series"].ToString();
                    string CntrllrID = dView_D_Network[iCnt]["CntrllrID"].ToString();
                    dView_Controller.RowFilter = string.Format("Series={0} AND CntrllrID={1}", Utils.StringAdd(Series), CntrllrID);
                    // The convertor name is CtrName_F of the first matching M_Controller_Mlt row,
                    // or empty if none matches; the node and the D_NetConv_VRF row get the same
                    // name.
                    string ConvertorName = dView_Controller.Count == 0 ? string.Empty : dView_Controller[0]["CtrName_F"].ToString();
                    dRow_C["Convertor_Name"] = ConvertorName;
                    dTbl_D_VRF_Node.Rows.Add(dRow_C);
                    nodeIndex += 1;

                    //D_NetConv_VRFのAdd
                    DataRow dRow_D = dTbl_D_VRF_System.NewRow();
                    dRow_D["VRF_Index"] = 1;
                    dRow_D["Series"] = Utils._Series;
                    dRow_D["Connect_Index"] = dView_D_Network[iCnt]["NetW_Index"];
                    dRow_D["NetConv_Index"] = dView_D_Network[iCnt]["NetW_ExtnNo"];
                    dRow_D["Convertor_Name"] = ConvertorName;
                    dRow_D["NetConv_Status"] = enum_Status.Normal;
                    dTbl_D_VRF_System.Rows.Add(dRow_D);

                    //D_NetworkDetailからD_VRF_Nodeの集中コントローラーに配下の室内機を登録
                    dView_D_NetworkDetail.RowFilter = string.Format("Series={0} AND NetW_Index={1}",
                        Utils.StringAdd(Series), dView_D_Network[iCnt]["NetW_Index"].ToString());

                    // A network with no detail rows adds no level-2 outdoor nodes.
                    if (dView_D_NetworkDetail.Count == 0) { continue; }
                    // A new level-2 node is added only when a detail's indoor unit belongs to a
                    // different outdoor unit than the previous detail's. Example: details whose
                    // indoor units belong to outdoor units 3, 3, 5 and 3 add nodes for 3, 5 and 3.
                    int iOutdoor_Index = 0;
                    for (int index = 0; index < dView_D_NetworkDetail.Count; index++)
                    {
                        dView_D_Indoor.RowFilter = string.Format("INDR_Index={0} AND Series={1}",
                            dView_D_NetworkDetail[index]["InOutDr_Index"].ToString(), Utils.StringAdd(Series));
                        if (dView_D_Indoor.Count == 0) { continue; }

                        // A detail whose indoor unit is not found was skipped above, so it never
                        // changes the tracked outdoor unit.
                        if (iOutdoor_Index != Convert.ToInt32(dView_D_Indoor[0]["Outdr_Index"]))
                        {
                            iOutdoor_Index = Convert.ToInt32(dView_D_Indoor[0]["Outdr_Index"]);
                            dRow_C = dTbl_D_VRF_Node.NewRow();
                            dRow_C["VRF_Index"] = 1;
                            dRow_C["Series"] = Series;
                            dRow_C["Node_Index"] = nodeIndex;
                            dRow_C["Outdr_Index"] = iOutdoor_Index;
                            dRow_C["Node_Kind"] = "Outdoor";
                            dRow_C["Node_Status"] = enum_Status.Normal;
                            dRow_C["level_H"] = 2;
                            dRow_C["NetConv_Index"] = dView_D_Network[iCnt]["NetW_ExtnNo"];

                            // The outdoor view's filter is replaced here. The loop over that view
                            // has already finished, so this does not disturb it.
                            dView_D_Outdoor.RowFilter = string.Format("Outdr_Index={0} AND Series={1}",
                                iOutdoor_Index.ToString(), Utils.StringAdd(Series));
                            // If the outdoor unit is missing, the node keeps its index and kind,
                            // but the model and name columns are left unset.
                            if (dView_D_Outdoor.Count > 0)
                            {
                                dRow_C["Outdr_Model"] = dView_D_Outdoor[0]["Outdr_Model"];
                                dRow_C["Outdr_UName"] = dView_D_Outdoor[0]["Outdr_UName"];
                                dRow_C["OutDR_Name_F"] = dView_D_Outdoor[0]["OutDR_Name_F"];
                                dRow_C["OutDR_Name_G"] = dView_D_Outdoor[0]["OutDR_Name_G"];
                                dRow_C["OutDR_Name_X"] = dView_D_Outdoor[0]["OutDR_Name_X"];
                            }

                            dRow_C["Convertor_Name"] = "";
                            dTbl_D_VRF_Node.Rows.Add(dRow_C);
                            nodeIndex += 1;

                            //D_Outdoor_VRFの該当室外機を更新
                            for (int j = 0; j < dTbl_D_Outdoor_VRF.Rows.Count; j++)
                            {
                                DataRow dRow_E = dTbl_D_Outdoor_VRF.Rows[j];
                                if (Convert.ToInt32(dRow_E["Outdr_Index"]) == Convert.ToInt32(dView_D_Indoor[0]["Outdr_Index"])
                                    && dRow_E["Series"].ToString() == dView_D_Indoor[0]["Series"].ToString())
                                {
                                    dRow_E["VRF_Index"] = dRow_D["VRF_Index"];
                                    dRow_E["NetConv_Index"] = dRow_D["NetConv_Index"];
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Out-of-range data still gets its systems, with status 3, but no nodes. Every
                // unit and converter row defaults to VRF_Index 0.
                if (iControllers == 0)
                {
                    //使用データ無し系統
                    CreateVRF(iType, 3, 1);
                }
                else
                {
                    //FP2系統とDS456で自動生成された系統表示関係システムのみの文書の場合の切り替え表示用フラグ
                    //VRF系統の数だけ使用データ無し系統と集中コントローラーを追加
                    for (int i = 0; i < iControllers; i++)
                    {
                        CreateVRF(iType, 3, (i + 1));
                    }
                }

                // Reloaded here for the same reason as in the in-range branch: the shared DataSet
                // must show what CreateVRF wrote.
                Utils._dstVRFsystem.Reset();
                Utils._dstVRFsystem.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_VRF_SystemData(Utils._Series));

                //D_Outdoor_VRFにデフォルト登録
                dView_D_Outdoor.RowFilter = "Outdr_Status = 0";
                // Every active unit of every series gets a D_Outdoor_VRF row that is attached to
                // no system and no converter.
                dView_D_Outdoor.Sort = "Series, Outdr_Index";

                for (int iCnt = 0; iCnt < dView_D_Outdoor.Count; iCnt++)
                {
                    DataRow dRow_B = dTbl_D_Outdoor_VRF.NewRow();
                    dRow_B["Outdr_Index"] = dView_D_Outdoor[iCnt]["Outdr_Index"];
                    dRow_B["Series"] = dView_D_Outdoor[iCnt]["Series"];
                    dRow_B["VRF_Index"] = 0;
                    dRow_B["NetConv_Index"] = 0;
                    dTbl_D_Outdoor_VRF.Rows.Add(dRow_B);
                }

                //D_NetConv_VRFにデフォルト登録
                for (int iCnt = 0; iCnt < dView_D_Network.Count; iCnt++)
                {
                    DataRow dRow_D = dTbl_D_VRF_System.NewRow();
                    dRow_D["VRF_Index"] = 0;
                    // Unlike the in-range branch, the converter row keeps the network's own
                    // series, not the current one.
                    dRow_D["Series"] = dView_D_Network[iCnt]["Series"];
                    dRow_D["Connect_Index"] = dView_D_Network[iCnt]["NetW_Index"];
                    dRow_D["NetConv_Index"] = dView_D_Network[iCnt]["NetW_ExtnNo"];
                    //集中コントローラー名
                    string Series = dView_D_Network[iCnt]["Series"].ToString();
                    string CntrllrID = dView_D_Network[iCnt]["CntrllrID"].ToString();
                    dView_Controller.RowFilter = string.Format("Series={0} AND CntrllrID={1}", Utils.StringAdd(Series), CntrllrID);
                    string ConvertorName = dView_Controller.Count == 0 ? string.Empty : dView_Controller[0]["CtrName_F"].ToString();
                    dRow_D["Convertor_Name"] = ConvertorName;
                    dRow_D["NetConv_Status"] = enum_Status.Normal;
                    dTbl_D_VRF_System.Rows.Add(dRow_D);
                }
            }

            //データベース更新→読込（システム作成時）
            //更新データの確定
            //更新データのクリア
            ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_VRF_Table(dTbl_D_VRF_Node, 1, 0);
            // The three rebuilt tables are written with the same 1, 0 arguments. Inst_MDB2DataSet
            // then reloads every shared DataSet from what was stored.
            ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_VRF_Table(dTbl_D_Outdoor_VRF, 1, 0);
            ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_VRF_Table(dTbl_D_VRF_System, 1, 0);

            //D_〜 からDataTableへの格納
            //読込のみ行う。クリアは行わない。
            Inst_MDB2DataSet();

            //D_SA_NODE、M_SA_INFO_CONTROLLERで、台数カウントを行う
            if (Utils._dstVRFNode.Tables[0].Rows.Count > 0)
            {
                // Signal amplifier segments are calculated only when at least one node was loaded.
                // In the out-of-range branch no nodes exist, so no calculation runs.
                DataAccess_Class cDataClass = new DataAccess_Class();
                int iCenterNumber = 1;
                int iSignalType = 1;
                int iSignalDevice = 1;
                cDataClass.CalcSegment_Update_SA_Info(iCenterNumber, iSignalType, iSignalDevice, false);
            }

            //集中コントローラー（リモコンセンサ付室内機情報の更新）
            if (dTbl_Controllers != null)
            {
                // When the source controllers table was loaded, its rows are written to the
                // installation database in both modes.
                ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_Controllers(dTbl_Controllers);
            }

            // Node cleanup runs against the full outdoor table after the writes. The node DataSet
            // is then reloaded below, so memory matches the database after cleanup.
            DataAccess_Class cCleanUp = new DataAccess_Class();
            cCleanUp.CleanUp_D_VRF_Node(dTbl_D_Outdoor);

            Utils._dstVRFNode.Reset();
            Utils._dstVRFNode.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_VRF_NodeData(""));

            // Setting a primary key turns AllowDBNull off for the key columns; the loop below
            // turns it back on for every column. Duplicate key values in the loaded rows would
            // make this assignment throw.
            Utils._dstVRFNode.Tables[0].PrimaryKey = new DataColumn[] {
                    Utils._dstVRFNode.Tables[0].Columns["VRF_Index"],
                    Utils._dstVRFNode.Tables[0].Columns["Series"],
                    Utils._dstVRFNode.Tables[0].Columns["Node_Index"],
                    Utils._dstVRFNode.Tables[0].Columns["Outdr_Index"],
                    Utils._dstVRFNode.Tables[0].Columns["NetConv_Index"]};

            foreach (DataColumn dCol in Utils._dstVRFNode.Tables[0].Columns)
            {
                dCol.AllowDBNull = true;
            }
        }


        /// <summary>
        /// The caller's view is reused: its filter becomes current series and status 0, and its
        /// sort becomes Outdr_Index. The caller sees that filter afterwards.
        /// </summary>
        private int count_OutdoorSumSeries(DataView dView_D_Outdoor)
        {
            int iRet = 0;

            // Only active outdoor units of the current series are counted.
            dView_D_Outdoor.RowFilter = "Series = '" + Utils._Series + "' AND Outdr_Status = 0";
            dView_D_Outdoor.Sort = "Outdr_Index";

            DataTable dTbl_Conpo = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_VRF_OutdoorMS("");
            DataView dView_Conpo = new DataView(dTbl_Conpo);

            for (int iCnt = 0; iCnt < dView_D_Outdoor.Count; iCnt++)
            {
                // A unit without a model counts as one component.
                if (dView_D_Outdoor[iCnt]["OutDR_Model"].ToString() != "")
                {
                    // The model value is inserted into the filter without quotes, so it is
                    // compared as a number.
                    dView_Conpo.RowFilter = "OutDR_Model = " + dView_D_Outdoor[iCnt]["OutDR_Model"].ToString();
                    // Sorting Conpo_No descending puts the largest component number first.
                    // Example: a model with rows 1, 2 and 3 adds 3.
                    dView_Conpo.Sort = "Conpo_No DESC";
                    if (dView_Conpo.Count == 0)
                    {
                        // A model with no component rows counts as one.
                        iRet += 1;
                    }
                    else
                    {
                        //最大コンポ数
                        iRet += Convert.ToInt32(dView_Conpo[0]["Conpo_No"]);
                    }
                }
                else
                {
                    iRet += 1;
                }
            }

            // Example: one unit of a model whose highest component is 3, plus one unit without a
            // model, returns 4.
            return iRet;
        }

        /// <summary>
        /// VRF系統追加
        /// </summary>
        /// <param name="piVRF_type">VRF系統/LonWorks系統区分</param>
        /// <param name="piStatus">系統表示区分</param>
        /// <param name="piNumber">連番</param>
        private void CreateVRF(int piVRF_type, int piStatus, int piNumber)
        {
            //Dev_Index = 1 はVRF系統
            DataView dView_Pref = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.get_M_PrefereceData(""));
            // The system name prefix comes from the preference row whose Dev_Index is 1.
            dView_Pref.RowFilter = "Dev_Index = " + Convert.ToInt32(1).ToString();

            // Example: a prefix SYS with number 2 gives SYS 2. Without a preference row the name
            // is VRF 1, whatever number is passed.
            string sSystemName = dView_Pref.Count == 0 ? "VRF 1" : dView_Pref[0]["Dev_Prefix"].ToString() + " " + piNumber.ToString();
            DataTable dTbl_SysData = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_VRF_System", "VRF_Index, Series", "");
            //1個目の場合はクリアしておく。
            if (piNumber <= 1)
            {
                // For number 1 the fetched rows are discarded, so the write replaces D_VRF_System
                // with this single system. Higher numbers keep the rows already there and add one.
                dTbl_SysData.Clear();
            }

            DataRow dRow_Data = dTbl_SysData.NewRow();
            dRow_Data["VRF_Index"] = piNumber;
            dRow_Data["VRF_Name"] = sSystemName;
            dRow_Data["Series"] = Utils._Series;
            // Lon is 0 for the plain type and 1 for the Lon type; update mode counts Lon systems
            // by this column.
            dRow_Data["Lon"] = (piVRF_type == Type_VRF ? 0 : 1);
            dRow_Data["VRF_Status"] = piStatus;
            dRow_Data["PrtectFlag"] = 0;
            dRow_Data["NetConv_Sum"] = 0;
            dRow_Data["SA_Segment_Sum"] = 0;
            dTbl_SysData.Rows.Add(dRow_Data);
            ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_VRF_Table(dTbl_SysData, 1, 0);
            // Every call rewrites reference numbers 1 to 9 with fixed values. Update mode later
            // reads numbers 6 and 9, and SetPopupFlag rewrites number 6.
            ClsSTC_GLB.STC_GLB.mgo_Dba.UPD_D_VRF_Reference(1, 1, "", "Registered units");
            ClsSTC_GLB.STC_GLB.mgo_Dba.UPD_D_VRF_Reference(2, 0, "Default", "Address Set 1st Key");
            ClsSTC_GLB.STC_GLB.mgo_Dba.UPD_D_VRF_Reference(3, -1, "", "Address Set 2nd Key");
            ClsSTC_GLB.STC_GLB.mgo_Dba.UPD_D_VRF_Reference(4, -1, "", "Address Set 3rd Key");
            ClsSTC_GLB.STC_GLB.mgo_Dba.UPD_D_VRF_Reference(5, 0, "", "Preference Network Convertor");
            ClsSTC_GLB.STC_GLB.mgo_Dba.UPD_D_VRF_Reference(6, 1, "", "Signal Amplifier Auto Address");
            ClsSTC_GLB.STC_GLB.mgo_Dba.UPD_D_VRF_Reference(7, 1, "", "Signal Amplifier Sort Mode");
            ClsSTC_GLB.STC_GLB.mgo_Dba.UPD_D_VRF_Reference(8, 0, "", "Signal Amplifier Msg Flag");//アンペア確認メッセージ表示判断用
            ClsSTC_GLB.STC_GLB.mgo_Dba.UPD_D_VRF_Reference(9, 0, "", "Signal Amplifier Add Mode"); //アドレス:工場出荷時/ランダム
        }

        /// <summary>
        /// データベース更新→読込（システム更新時）
        /// インターフェースが存在している
        /// </summary>       
        /// <remarks></remarks>
        private void UpdateMode_InstConst()
        {
            // Update mode also starts by emptying the M_VRF_Clear tables. It then refills them
            // from the project's saved XML files.
            DataAccess_Class cCleanUp = new DataAccess_Class();
            DataView dView_Table = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("M_VRF_Clear", "TableNo", ""));
            for (int iCnt = 0; iCnt < dView_Table.Count; iCnt++)
            {
                ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_M_VRF_ClearTable(dView_Table[iCnt]["TableName"].ToString());
            }

            #region " ファイルを読み込んでデータベースを更新 "

            string sInstFilePath = Utils.getProjectInstFolderPath();
            DataView dView_Inst = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_VRF_ProjectInst_List());

            for (int iCnt = 0; iCnt < dView_Inst.Count; iCnt++)
            {
                string strFname = dView_Inst[iCnt]["FileName"].ToString();
                // Each listed entry maps to FileName plus .XML in the installation folder; missing
                // files are skipped.
                string strPath = Path.Combine(sInstFilePath, strFname + ".XML");
                if (File.Exists(strPath))
                {
                    //Inst系以外からData読込の場合は、ここには記述しない。"ここはInst系"のみの登録データを記述。
                    if (dView_Inst[iCnt]["TableName"].ToString() == "D_Outdoor")
                    {
                        //BACnetからWired/WirelessAUTOの情報の取得
                        DataSet dST_BASic = new DataSet();
                        // The D_Outdoor file is read first only to pick up the saved WiredAuto
                        // value for the current series. SetPopupFlag compares that value with the
                        // database value later.
                        dST_BASic.ReadXml(strPath);
                        // An empty file skips the rest of this iteration, including the import
                        // below.
                        if (dST_BASic.Tables.Count == 0) { continue; }

                        dTbl_InstOutdoor = dST_BASic.Tables[0];
                        DataView dView_Outdoor = new DataView(dTbl_InstOutdoor);
                        dView_Outdoor.RowFilter = "Series = '" + Utils._Series + "'";
                        if (dView_Outdoor.Count > 0)
                        {
                            // Only the first current-series row decides the saved WiredAuto value.
                            Utils._CD_WiredAuto = Convert.ToInt32(dView_Outdoor[0]["WiredAuto"]);
                        }
                    }

                    //インターフェースファイル（Import対象）のみの場合は実行
                    if (Convert.ToInt32(dView_Inst[iCnt]["ImportFlag"]) != 0)
                    {
                        // Only files with a non-zero ImportFlag are written to the database; the
                        // other files are only inspected above.
                        DataSet dSet = new DataSet();
                        dSet.ReadXml(strPath);
                        // A file with no tables is not imported.
                        if (dSet.Tables.Count == 0) { continue; }
                        Inst_XML2MDB(dSet);
                    }
                }
            }

            #endregion

            //システム系列ごとのデーターの取得
            //EvraTor.mdbからＤataTableの格納を行う

            //System DataTable 取得(整合性のチェック行う)
            DataTable dTbl_D_Outdoor = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_Outdoor();

            //VRF_Nodeの存在チェック
            cCleanUp.CleanUp_D_VRF_Node(dTbl_D_Outdoor);

            //D_Outdoor_VRFの存在チェック
            cCleanUp.CleanUp_D_Outdoor_VRF(dTbl_D_Outdoor);

            //D_SA_Node取得(整合性のチェック行う)
            Inst_MDB2DataSet();
            // D_SA_Node is read after Inst_MDB2DataSet because the check below also reads the
            // system DataSet that call loads.
            DataTable dTbl_D_SA_Node = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_SA_Node", "", "");
            // The check may zero SA_Segment and SA_Divide in this in-memory table. That makes the
            // filter below see no positive values, which triggers a recalculation.
            Check_Outdoor_SA_Node(dTbl_D_Outdoor, dTbl_D_SA_Node);
            // Recalculation happens when no node has a positive segment or divide, whether the
            // check zeroed them or they were never set.
            if (new DataView(dTbl_D_SA_Node) { RowFilter = "SA_Segment>0 OR SA_Divide>0" }.Count == 0)
            {
                int iCenterNumber = 1;
                // The signal type is SA_Type from the first stored D_SA_Info row, or 1 when the
                // table is empty.
                int iSignalType = Utils._dtbl_D_SA_Info.Rows.Count == 0 ? 1 : Convert.ToInt32(Utils._dtbl_D_SA_Info.Rows[0]["SA_Type"]);
                int iSignalDevice = 0;
                cCleanUp.CalcSegment_Update_SA_Info(iCenterNumber, iSignalType, iSignalDevice, true);
                // The recalculated SA info and node tables held in Utils are written back to the
                // database.
                ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_VRF_Table(Utils._dtbl_D_SA_Info, 1, 0);
                ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_VRF_Table(Utils._dtbl_D_SA_Node, 1, 0);
            }

            //VRF_SystemのVRF_Node取得(整合性チェック行う)
            DataTable dTbl_D_VRF_Node = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_VRF_Node", "VRF_Index, Series, Outdr_Index", "");

            //VRF_Controller の存在チェック
            cCleanUp.CleanUp_D_VRF_Controller(dTbl_D_VRF_Node);

            //VRF_Address の存在チェック
            cCleanUp.CleanUp_D_VRF_Address(dTbl_D_VRF_Node);

            //SA_Nodeの存在チェック
            cCleanUp.CleanUp_D_SA_Node(dTbl_D_VRF_Node);

            //集中コントローラー（リモコンセンサ付室内機情報の更新）
            if (dTbl_Controllers != null)
            {
                ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_Controllers(dTbl_Controllers);
            }

            // RefNo 6 is the auto-address flag. A missing row reads as 0.
            DataView dView_RefNo = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_D_VRF_Reference());
            dView_RefNo.RowFilter = $"RefNo = {6}"; //Signal Amplifier Auto Address

            int iAutoAddress = dView_RefNo.Count == 0 ? 0 : Convert.ToInt32(dView_RefNo[0]["RefValue"]);

            // RefNo 9 is written only when it is missing, and it takes the auto-address value read
            // above.
            dView_RefNo.RowFilter = $"RefNo = {9}"; //Signal Amplifier Auto 工場出荷時/ランダム
            if (dView_RefNo.Count == 0)
            {
                ClsSTC_GLB.STC_GLB.mgo_Dba.UPD_D_VRF_Reference(9, iAutoAddress, "", "Signal Amplifier Add Mode");
            }

            DataView dView_D_Outdoor = new DataView(dTbl_D_Outdoor);
            // Units are counted as in create mode: current-series components plus networks of
            // every series.
            int iCount = this.count_OutdoorSumSeries(dView_D_Outdoor);

            //NetConv DataView DataTable 取得
            DataView dView_D_Network = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_Network", "Series, NetW_Index", ""));
            iCount += dView_D_Network.Count;

            DataView dView_D_NetworkDetail = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_NetworkDetail", "Series, NetW_Index, Cnct_Index", ""));

            //Indorr DataView DataTable 取得
            DataTable dTbl_D_Indoor = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_Indoor();
            DataView dView_D_Indoor = new DataView(dTbl_D_Indoor);
            dView_D_Indoor.RowFilter = "Series = '" + Utils._Series + "'";

            DataTable dTbl_D_Outdoor_VRF;
            dTbl_D_Outdoor_VRF = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_Outdoor_VRF", "VRF_Index, Series, Outdr_Index", "");
            dTbl_D_Outdoor_VRF.Clear();

            // The system count before controller reconciliation decides whether the over-limit
            // reset below applies.
            int iVRF_Sum = Utils._dstVRFsystem.Tables[0].Rows.Count;
            // Update mode gets the controller count from the database, not from dTbl_Controllers.
            int iControllers = ClsSTC_GLB.STC_GLB.mgo_Dba.get_ControlerNos(Utils.ID_Lon_Convertor, Utils._Series);
            if (iControllers > 0)
            {
                // The reset applies only when exactly one system exists and the units exceed 100
                // or the indoor units exceed 128.
                if (iVRF_Sum == 1)
                {
                    //系統数が１かつ、室外機数が上限超えた場合、D_VRF_Node、D_SA_Node、D_SA_Info、D_Outdoor_VRFが空になる。
                    if ((iCount > 100 || dView_D_Indoor.Count > 128))
                    {
                        DataView dView = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("M_Controller_Mlt", "Series, CntrllrID", ""));
                        DataTable dTbl = new DataTable();
                        dTbl = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_NetConv_VRF", "VRF_Index, Series, Connect_Index, NetConv_Index", "");
                        dTbl.Clear();

                        // Every active unit is rebuilt with VRF_Index 0. NetConv_Index is taken
                        // from a matching network detail, if one exists.
                        D_Outdoor_VRF_Clear(dView_D_Outdoor, dTbl_D_Outdoor_VRF, dTbl_D_Indoor, dView_D_NetworkDetail, dView_D_Network);
                        for (int iCnt = 0; iCnt < dView_D_Network.Count; iCnt++)
                        {
                            //D_NetConv_VRF Tableに値の登録を行う。
                            DataRow dRow_D = dTbl.NewRow();
                            dRow_D["VRF_Index"] = 0;
                            dRow_D["Series"] = Utils._Series;
                            dRow_D["Connect_Index"] = dView_D_Network[iCnt]["NetW_Index"];
                            dRow_D["NetConv_Index"] = dView_D_Network[iCnt]["NetW_ExtnNo"];
                            //集中コントローラー名
                            string Series = dView_D_Network[iCnt]["Series"].ToString();
                            string CntrllrID = dView_D_Network[iCnt]["CntrllrID"].ToString();
                            dView.RowFilter = string.Format("Series={0} AND CntrllrID={1}", Utils.StringAdd(Series), CntrllrID);
                            string ConvertorName = dView.Count == 0 ? string.Empty : dView[0]["CtrName_F"].ToString();
                            dRow_D["Convertor_Name"] = ConvertorName;
                            dRow_D["NetConv_Status"] = enum_Status.Normal;
                            dTbl.Rows.Add(dRow_D);
                        }

                        // Units, converters, nodes and SA tables are all rewritten, so the single
                        // system is left without nodes or amplifier data.
                        ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_VRF_Table(dTbl_D_Outdoor_VRF, 1, 0);
                        ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_VRF_Table(dTbl, 1, 0);

                        // The in-memory node DataSet is also cleared, so it matches the empty
                        // table written next.
                        Utils._dstVRFNode.Clear();
                        dTbl_D_VRF_Node = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_VRF_Node", "VRF_Index, Series, Outdr_Index", "");
                        dTbl_D_VRF_Node.Clear();
                        ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_VRF_Table(dTbl_D_VRF_Node, 1, 0);

                        Utils._dtbl_D_SA_Info.Clear();
                        ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_VRF_Table(Utils._dtbl_D_SA_Info, 1, 0);

                        Utils._dtbl_D_SA_Node.Clear();
                        ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_VRF_Table(Utils._dtbl_D_SA_Node, 1, 0);
                    }
                }

                //Sort後の条件付けを行うためCntrllrsを検索（Lon.の系統位置に読み込んだ)
                int iCntrl = 0;
                // Counts the systems already marked Lon, to compare with the controller count.
                foreach (DataRow dr in Utils._dstVRFsystem.Tables[0].Rows)
                {
                    if (int.Parse(dr["Lon"].ToString()) == 1) { iCntrl++; }
                }

                if (iControllers != iCntrl)
                {
                    //追加するD_VRF_System:VRF_Indexを取得、同時に最後の文字位置取得
                    string lst_vrf_name = Utils._dstVRFsystem.Tables[0].Rows[Utils._dstVRFsystem.Tables[0].Rows.Count - 1]["VRF_Name"].ToString();
                    int addPref_len = 0;
                    // Only the length of the Dev_Index 1 prefix is needed, to cut the number off
                    // the name.
                    foreach (DataRow drPref in Utils._dstM_Preference.Tables[0].Rows)
                    {
                        if (int.Parse(drPref["Dev_Index"].ToString()) == 1)
                        {
                            addPref_len = drPref["Dev_Prefix"].ToString().Length;
                            break;
                        }
                    }
                    // Example: VRF_Name SYS 3 with prefix SYS gives the text " 3", which int.Parse
                    // reads as 3 because it allows surrounding spaces. The name must end in a
                    // number after the prefix.
                    int addRoomID = int.Parse(lst_vrf_name.Substring(addPref_len));

                    // With more controllers than Lon systems, the last system may be dropped, and
                    // new Lon systems are created numbered on from the last one.
                    if (iControllers > iCntrl)
                    {
                        //Lon.数加算
                        foreach (DataRow dr in ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_VRF_System", "VRF_Index, Series", "").Rows)
                        {
                            //最初のVRF系統を基準に末尾の系統を削除
                            if (int.Parse(dr["Lon"].ToString()) == 0)
                            {
                                // If the database holds any non-Lon system, the in-memory row with
                                // the last number is deleted and the number steps back by one.
                                foreach (DataRow dr1 in Utils._dstVRFsystem.Tables[0].Rows)
                                {
                                    if (addRoomID == Convert.ToInt32(dr1["VRF_Index"]))
                                    {
                                        dr1.Delete();
                                        addRoomID--;
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                        // Example: one plain system VRF 1 and two controllers. Row 1 is deleted
                        // and the number goes to 0, then to 1. CreateVRF builds systems 1 and 2.
                        // System 1 clears the table, so only the two Lon systems remain stored.
                        addRoomID++;
                        for (int i = 0; i < iControllers - iCntrl; i++)
                        {
                            CreateVRF(Type_VRF_Lon, 0, (addRoomID + i));
                        }
                        // The reload replaces the in-memory deletions with what the database now
                        // holds.
                        Utils._dstVRFsystem.Reset();
                        Utils._dstVRFsystem.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_VRF_SystemData(Utils._Series));

                        return;
                    }
                    else
                    {
                        //Vrfの台数
                        int addVrfNos = (iCntrl - iControllers);

                        //必要系統削除
                        DataTable dTbl = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_VRF_System", "VRF_Index, Series", "");
                        // With fewer controllers than Lon systems, the surplus is removed from the
                        // highest number down. Example: three Lon systems and one controller
                        // remove systems 3 and 2.
                        for (int i = 0; i < addVrfNos; i++)
                        {
                            foreach (DataRow dr in dTbl.Rows)
                            {
                                // A removal happens only if the database holds at least one Lon
                                // system; each pass deletes at most one in-memory row.
                                if (int.Parse(dr["Lon"].ToString()) == 1)
                                {
                                    foreach (DataRow dr1 in Utils._dstVRFsystem.Tables[0].Rows)
                                    {
                                        if (addRoomID == Convert.ToInt32(dr1["VRF_Index"]))
                                        {
                                            dr1.Delete();
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }
                            addRoomID--;
                        }
                        // The deletions are committed only in the in-memory system table;
                        // D_VRF_System itself is not rewritten on this path.
                        Utils._dstVRFsystem.Tables[0].AcceptChanges();

                        return;
                    }
                }
            }
            else
            {
                //Sort後の条件付けを行うためCntrllrsを検索（Lon.の系統位置に読み込んだ)
                DataTable dTbl = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_VRF_System", "VRF_Index, Series", "");
                //Lon. 系統削除
                for (int i = 0; i < Utils._dstVRFsystem.Tables[0].Rows.Count; i++)
                {
                    // Without controllers every Lon system is marked deleted, and AcceptChanges
                    // below drops them from memory.
                    DataRow dRow = Utils._dstVRFsystem.Tables[0].Rows[i];
                    if (Convert.ToInt32(dRow["Lon"]) == 1)
                    {
                        dRow.Delete();
                    }
                }
                Utils._dstVRFsystem.Tables[0].AcceptChanges();

                // If no system is left after the Lon systems are removed, system 1 is created as a
                // plain system and the DataSet is reloaded.
                if (Utils._dstVRFsystem.Tables[0].Rows.Count == 0)
                {
                    //集中コントローラ削除後にVRF系統が0件の場合は、VRF 1を作成する。
                    CreateVRF(Type_VRF, 0, 1);

                    Utils._dstVRFsystem.Reset();
                    Utils._dstVRFsystem.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_VRF_SystemData(Utils._Series));

                }

                // Same over-limit reset as with controllers, but with the 400 indoor limit, and
                // the converter table is not rewritten here.
                if (iVRF_Sum == 1)
                {
                    //両方VRFのみの場合
                    //系統数が１かつ、室外機数が上限超えた場合、D_VRF_Node、D_SA_Node、D_SA_Info、D_Outdoor_VRFが空になる。
                    if ((iCount > 100 || dView_D_Indoor.Count > 400))
                    {
                        D_Outdoor_VRF_Clear(dView_D_Outdoor, dTbl_D_Outdoor_VRF, dTbl_D_Indoor, dView_D_NetworkDetail, dView_D_Network);
                        ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_VRF_Table(dTbl_D_Outdoor_VRF, 1, 0);

                        Utils._dstVRFNode.Clear();
                        dTbl_D_VRF_Node = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_VRF_Node", "VRF_Index, Series, Outdr_Index", "");
                        dTbl_D_VRF_Node.Clear();
                        ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_VRF_Table(dTbl_D_VRF_Node, 1, 0);

                        Utils._dtbl_D_SA_Info.Clear();
                        ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_VRF_Table(Utils._dtbl_D_SA_Info, 1, 0);

                        Utils._dtbl_D_SA_Node.Clear();
                        ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_VRF_Table(Utils._dtbl_D_SA_Node, 1, 0);
                    }
                }

                //D_SA_Nodeの存在チェック
                DataView dView_VRF = new DataView(Utils._dstVRFsystem.Tables[0]);
                // For every remaining system, stored SA nodes tied to the Lon convertor ID are
                // deleted from the database.
                for (int index = 0; index < dView_VRF.Count; index++)
                {
                    int iVRF_Index = Convert.ToInt32(dView_VRF[index]["VRF_Index"]);
                    string sWhere = string.Format("WHERE VRF_Index={0} AND CntrllrID={1}", iVRF_Index, Utils.ID_Lon_Convertor);

                    ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_D_VRF_Table("D_SA_Node", sWhere);
                }
            }
        }

        /// <summary>
        /// D_VRF_Table等の初期化を行う
        /// </summary>
        /// <param name="dView_D_Outdoor">D_Outdoor テーブル</param>       
        /// <remarks></remarks>
        private void D_Outdoor_VRF_Clear(DataView dView_D_Outdoor, DataTable dTbl_D_Outdoor_VRF, DataTable dTbl_D_Indoor, DataView dView_D_NetworkDetail, DataView dView_D_Network)
        {
            // The caller's view is refiltered to active units of every series; each unit gets one
            // new row in the caller's table.
            dView_D_Outdoor.RowFilter = "Outdr_Status = 0";
            dView_D_Outdoor.Sort = "Series, Outdr_Index";

            // Each row starts with no system and converter 0. A converter number is set only when
            // a network detail is linked to the unit.
            for (int iCnt = 0; iCnt < dView_D_Outdoor.Count; iCnt++)
            {
                DataRow dRow = dTbl_D_Outdoor_VRF.NewRow();
                dRow["Outdr_Index"] = dView_D_Outdoor[iCnt]["Outdr_Index"];
                dRow["Series"] = dView_D_Outdoor[iCnt]["Series"];
                dRow["VRF_Index"] = 0;
                dRow["NetConv_Index"] = 0;
                // Set when a converter is found, so the search stops at the first matching network
                // detail.
                bool blRet = false;

                //D_Outdoor -> D_NetConv_VRF_Node
                //2件のDataViewは別テーブルよりデータを取得しているため
                //システム名の検索を取り外し

                DataView dView_Indoor = new DataView(dTbl_D_Indoor);
                // Indoor units are narrowed to the outdoor unit's series before each detail's
                // indoor unit is looked up.
                dView_Indoor.RowFilter = "Series = '" + dView_D_Outdoor[iCnt]["Series"].ToString() + "'";

                //DataViewは別テーブルよりデータを取得しているため利用しない。
                string strID = "";
                for (int i = 0; i < dView_D_NetworkDetail.Count; i++)
                {
                    // If the detail's unit is not an indoor unit of that series, strID keeps this
                    // outdoor unit's own index. Such a detail of the same series therefore counts
                    // as linked to the unit.
                    strID = dRow["Outdr_Index"].ToString();
                    for (int j = 0; j < dView_Indoor.Count; j++)
                    {
                        if (dView_Indoor[j]["INDR_Index"].ToString() == dView_D_NetworkDetail[i]["InOutDr_Index"].ToString())
                        {
                            // A found indoor unit's parent outdoor index is what must equal this
                            // unit's index for the detail to apply.
                            strID = dView_Indoor[j]["Outdr_Index"].ToString();
                            break;
                        }
                    }
                    if (dRow["Series"].ToString() == dView_D_NetworkDetail[i]["Series"].ToString()
                        && dRow["Outdr_Index"].ToString() == strID)
                    {
                        // The matching network gives NetW_ExtnNo as the unit's converter number.
                        // If no network matches, the search goes on with the next detail.
                        for (int j = 0; j < dView_D_Network.Count; j++)
                        {
                            if ((dRow["Series"].ToString() == dView_D_Network[j]["Series"].ToString()) &&
                                (dView_D_NetworkDetail[i]["NetW_Index"].ToString() == dView_D_Network[j]["NetW_Index"].ToString())) 
                            {
                                dRow["NetConv_Index"] = dView_D_Network[j]["NetW_ExtnNo"];
                                blRet = true;
                                break;
                            } 
                        }
                    }
                    if (blRet == true)
                    {
                        break;
                    }
                }
                // The row is added whether a converter was found or not.
                dTbl_D_Outdoor_VRF.Rows.Add(dRow);
            }
        }

        /// <summary>
        /// XMLファイルからMDBへの登録
        /// </summary>
        /// <remarks></remarks>
        private void Inst_XML2MDB(DataSet pXML_Data)
        {
            // Only the first table of the DataSet is used; its name becomes the new table's name.
            DataTable dTbl = new DataTable(pXML_Data.Tables[0].TableName);

            //クリア予定のテーブルをセット
            for (int i = 0; i < pXML_Data.Tables[0].Columns.Count; i++)
            {
                DataColumn dCol = new DataColumn();
                dCol.ColumnName = pXML_Data.Tables[0].Columns[i].ColumnName;
                dCol.DataType = pXML_Data.Tables[0].Columns[i].DataType;
                dTbl.Columns.Add(dCol);
            }
            // Columns are recreated with the same names and types, so values can be copied one by
            // one by position.
            for (int i = 0; i < pXML_Data.Tables[0].Rows.Count; i++)
            {
                DataRow dRow = dTbl.NewRow();
                for (int j = 0; j < pXML_Data.Tables[0].Columns.Count; j++)
                {
                    // Each cell is copied from the XML row into the new row in the same position.
                    dRow[j] = pXML_Data.Tables[0].Rows[i].ItemArray[j];
                }
                dTbl.Rows.Add(dRow);
            }

            //TKInstのクリア-追加
            if (dTbl.Rows.Count > 0)
            {
                // An empty table is not written, so whatever the database already holds for that
                // table stays.
                ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_VRF_Table(dTbl, 1, 0);
            }
        }

        /// <summary>
        /// ＤＳ２が存在しない場合自動算出
        /// </summary>
        /// <param name="dTbl_D_Outdoor">Indoorテーブル</param>
        /// <param name="dTbl_D_SA_Node">仕様テーブル</param>
        /// <remarks></remarks>
        private void Check_Outdoor_SA_Node(DataTable dTbl_D_Outdoor, DataTable dTbl_D_SA_Node)
        {
            // Becomes true on the first sign that the stored amplifier nodes no longer match the
            // units. The four signs are: a missing node, a changed outdoor type, a different
            // indoor count, and a system without SA info.
            bool blRet = false;

            DataView dView_Outdoor = new DataView(dTbl_D_Outdoor);
            DataView dView_D_SA_Node = new DataView(dTbl_D_SA_Node);

            // Indoor units are compared per outdoor unit against the stored indoor SA nodes.
            DataView dView_Table = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_Indoor", "INDR_Index, Series", ""));

            dView_Outdoor.RowFilter = string.Format("Series={0}", Utils.StringAdd(Utils._Series));

            for (int index = 0; index < dView_Outdoor.Count; index++)
            {
                int iOutdoor_Index = Convert.ToInt32(dView_Outdoor[index]["Outdr_Index"]);
                // Despite its name, iSegment holds the outdoor unit's type, which is compared with
                // the type stored on its SA node.
                int iSegment = Convert.ToInt32(dView_Outdoor[index]["Outdr_Type"]);

                dView_D_SA_Node.RowFilter = string.Format("Series={0} AND Outdr_Index={1}", Utils.StringAdd(Utils._Series), iOutdoor_Index);

                // A current-series unit with no SA node at all calls for a recalculation.
                if (dView_D_SA_Node.Count == 0)
                {
                    blRet = true;
                    break;
                }

                // The first SA node found for the unit is compared; a different type calls for a
                // recalculation.
                if (iSegment != Convert.ToInt32(dView_D_SA_Node[0]["Outdr_Type"]))
                {
                    blRet = true;
                    break;
                }

                dView_D_SA_Node.RowFilter = string.Format("Series={0} AND Outdr_Index={1} AND Node_Kind='Indoor'", Utils.StringAdd(Utils._Series), iOutdoor_Index);

                dView_Table.RowFilter = string.Format("Series={0} AND Outdr_Index={1}", Utils.StringAdd(Utils._Series), iOutdoor_Index);

                // Example: an outdoor unit with 5 indoor units but only 4 indoor SA nodes calls
                // for a recalculation.
                if (dView_D_SA_Node.Count != dView_Table.Count)
                {
                    blRet = true;
                    break;
                }
            }

            //Add
            DataView dView_D_SA_Info = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_SA_Info", "", ""));

            // Every system loaded in memory must have at least one D_SA_Info row; a missing one
            // calls for a recalculation.
            foreach (DataRow dr in Utils._dstVRFsystem.Tables[0].Rows)
            {
                //VRFが壊れてた場合は作り直し
                int VRF_Index = Convert.ToInt32(dr["VRF_Index"]);
                dView_D_SA_Info.RowFilter = string.Format("VRF_Index={0}", VRF_Index);

                if (dView_D_SA_Info.Count == 0)
                {
                    blRet = true;
                    break;
                }
            }

            // When everything matches, the table is left as it is and no recalculation follows.
            if (blRet != true) { return; }

            // Zeroing is done only in memory, on the caller's table. The caller reacts to it by
            // recalculating and writing the SA tables.
            for (int index = 0; index < dTbl_D_SA_Node.Rows.Count; index++)
            {
                dTbl_D_SA_Node.Rows[index]["SA_Segment"] = 0;
                dTbl_D_SA_Node.Rows[index]["SA_Divide"] = 0;
            }
        }

        /// <summary>
        /// 指定データのDropDBoxを有効とする。
        /// </summary>
        /// <remarks></remarks>
        private void SetPopupFlag(bool bMode)
        {
            // The wiring mode stored for the current series decides whether a wiring popup is
            // needed.
            DataView dView_Table = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_Outdoor", "Outdr_Index, Series", ""));

            dView_Table.RowFilter = string.Format("Series = {0}", Utils.StringAdd(Utils._Series));

            // With no current-series units, no flag is changed and the address check is skipped.
            if (dView_Table.Count == 0)
            {
                return;
            }

            // _DS_WiredAuto holds the value shared by every unit, or -1 if any unit differs.
            // Example: values 1, 1 and 0 give -1.
            Utils._DS_WiredAuto = Convert.ToInt32(dView_Table[0]["WiredAuto"]);
            for (int iCnt = 1; iCnt < dView_Table.Count; iCnt++)
            {
                //Conv(EvraTor.mdb)
                if (Utils._DS_WiredAuto != Convert.ToInt32(dView_Table[iCnt]["WiredAuto"]))
                {
                    //BACnetの結果
                    Utils._DS_WiredAuto = -1;
                    break;
                }
            }

            //切り替え時の判断用（CD：取り込み後の対比用、DS456の場合は0で判断）
            if (Utils._CD_WiredAuto == -1)
            {
                // A saved value of -1 needs a popup only when the database value is mixed too.
                Utils._PopupWired = (Utils._DS_WiredAuto == -1 ? true : false);
            }
            else
            {
                // Otherwise a popup is needed when the saved and database values differ.
                Utils._PopupWired = (Utils._CD_WiredAuto == Utils._DS_WiredAuto ? false : true);
            }

            // With no popup, the saved value takes the database value and reference 6 is updated
            // to match.
            if (Utils._PopupWired == false)
            {
                Utils._CD_WiredAuto = Utils._DS_WiredAuto;
                ClsSTC_GLB.STC_GLB.mgo_Dba.UPD_D_VRF_Reference(6, Utils._CD_WiredAuto, "", "Signal Amplifier Auto Address");
            }

            // Create mode has no saved address file, so it returns before the address check.
            if (bMode == false) { return; }

            #region " Address-下位の結線対応 "

            // The flag is cleared first and becomes true at the first address row whose unit no
            // longer exists in the database.
            Utils._PopupAddress = false;

            string sInstFilePath = Utils.getProjectInstFolderPath();
            // A missing or empty address file leaves the flag false.
            string strPath = Path.Combine(sInstFilePath, "Inst_D_VRF_Address.XML");
            if (!File.Exists(strPath))
            {
                return;
            }
            DataSet dSet = new DataSet();
            dSet.ReadXml(strPath);
            if (dSet.Tables.Count == 0)
            {
                return;
            }
            DataView dView = new DataView(dSet.Tables[0]);
            // Only outdoor, indoor and branch-unit address rows are checked.
            dView.RowFilter = string.Format("Class={0} OR Class={1} OR Class={2}", (int)enum_Table_Class.Address_Outdoor, (int)enum_Table_Class.Address_Indoor, (int)enum_Table_Class.Address_Rb);

            DataView dView_Indoor = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_Indoor", "INDR_Index, Series", ""));

            DataView dView_C = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_ConnectRBInfo", "Outdr_Index, Series, CnectOrder", ""));
            for (int index = 0; index < dView.Count; index++)
            {
                // The indoor check uses the sixth dash-separated part of AddressKey as the
                // connection order, so indoor keys need at least six parts.
                string[] strArea = dView[index]["AddressKey"].ToString().Split('-');
                int iClass = Convert.ToInt32(dView[index]["Class"]);
                // Outdoor rows with no model number are not checked. The others need a unit with
                // the same index, series and model.
                if (iClass == (int)enum_Table_Class.Address_Outdoor
                    && Convert.ToInt32(dView[index]["ModelNo"]) > 0)
                {
                    dView_Table.RowFilter = string.Format("Outdr_Index = {0} AND Series = {1} AND Outdr_Model = {2}",
                        Convert.ToInt32(dView[index]["OutdoorIndex"]), Utils.StringAdd(dView[index]["Series"].ToString()),
                        Convert.ToInt32(dView[index]["ModelNo"]));
                    Utils._PopupAddress = (dView_Table.Count == 0 ? true : false);
                }

                if (iClass == (int)enum_Table_Class.Address_Indoor)
                {
                    // An indoor row needs an indoor unit with the same index, series and outdoor
                    // unit, and the connection order taken from its key.
                    dView_Indoor.RowFilter = string.Format("INDR_Index = {0} AND Series = {1} AND Outdr_Index = {2} AND CnectOrder = {3}",
                        Convert.ToInt32(dView[index]["OutIn_Index"]), Utils.StringAdd(dView[index]["Series"].ToString()),
                        Convert.ToInt32(dView[index]["OutdoorIndex"]), Convert.ToInt32(strArea[5]));
                    Utils._PopupAddress = (dView_Indoor.Count == 0 ? true : false);
                }

                if (iClass == (int)enum_Table_Class.Address_Rb)
                {
                    // A branch-unit row needs a D_ConnectRBInfo row; the row's OutIn_Index is used
                    // as the connection order and its ModelNo as the RBInfo value.
                    dView_C.RowFilter = string.Format("Outdr_Index = {0} AND Series = {1} AND CnectOrder = {2} AND RBInfo = {3}",
                        Convert.ToInt32(dView[index]["OutdoorIndex"]), Utils.StringAdd(dView[index]["Series"].ToString()),
                        Convert.ToInt32(dView[index]["OutIn_Index"]), Convert.ToInt32(dView[index]["ModelNo"]));
                    Utils._PopupAddress = (dView_C.Count == 0 ? true : false);
                }

                // Each check overwrites the flag, so the loop stops at the first miss to keep it
                // true.
                if (Utils._PopupAddress)
                {
                    break;
                }
            }

            #endregion
        }

        /// <summary>
        /// D_Network情報をD_VRF_Nodeにコピーする
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        private void D_Network2D_VRF_Node()
        {
            // Rebuilds the network part of the node, unit and converter tables while keeping other
            // nodes. As a side effect, Utils._Series is reset to the resource default.
            DataTable dTbl_D_Outdoor = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_Outdoor();
            DataView dView_D_Outdoor = new DataView(dTbl_D_Outdoor);

            int iCount = count_OutdoorSumSeries(dView_D_Outdoor);

            DataView dView_D_Network = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_Network", "Series, NetW_Index", ""));
            int iRet = dView_D_Network.Count;

            DataView dView_D_NetworkDetail = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_NetworkDetail", "Series, NetW_Index, Cnct_Index", ""));
            DataView dView_Controller = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("M_Controller_Mlt", "Series, CntrllrID", ""));
            DataView dView_D_Indoor = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_Indoor());

            //ＮetConv情報の初期化
            string strWhere = "WHERE NetConv_Index > 0";
            // Network-linked nodes, units of other series than the default one, and all converter
            // rows are deleted before being rebuilt.
            ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_D_VRF_Table("D_VRF_Node", strWhere);

            strWhere = string.Format("WHERE Series<>{0}", Utils.StringAdd(Properties.Resources.Series));
            ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_D_VRF_Table("D_Outdoor_VRF", strWhere);
            ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_D_VRF_Table("D_NetConv_VRF", "");

            DataTable dTbl_D_VRF_Node = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_VRF_Node", "VRF_Index, Series, Outdr_Index", "");
            DataView dView_D_VRF_Node = new DataView(dTbl_D_VRF_Node);

            DataTable dTbl_D_Outdoor_VRF = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_Outdoor_VRF", "VRF_Index, Series, Outdr_Index", "");
            DataView dView_D_Outdoor_VRF = new DataView(dTbl_D_Outdoor_VRF);

            DataTable dTbl_D_NetConv_VRF = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_NetConv_VRF", "VRF_Index, Series, Connect_Index, NetConv_Index", "");
            DataView dView_D_NetConv_VRF = new DataView(dTbl_D_NetConv_VRF);

            dView_D_VRF_Node.Sort = "Node_Index DESC";
            // Sorting by Node_Index descending puts the highest index first, so new nodes continue
            // after it. Example: a highest index of 7 makes the next node 8; an empty table starts
            // at 0.
            int iNode_Index = dView_D_VRF_Node.Count == 0 ? 0 : Convert.ToInt32(dView_D_VRF_Node[0]["Node_Index"]) + 1;

            // The current series is reset to the resource default, which the new rows below take.
            Utils._Series = Properties.Resources.Series;

            //アプリ上で同一IDでもDSは重複チェックしていないため追加
            Dictionary<string, int> dic = new Dictionary<string, int>();

            for (int iCnt = 0; iCnt < iRet; iCnt++)
            {
                // A network already present as a Network node is left alone, along with its
                // converter row and its outdoor nodes.
                dView_D_VRF_Node.RowFilter = string.Format("Outdr_Index=0 AND NetConv_Index={0}", dView_D_Network[iCnt]["NetW_ExtnNo"].ToString());
                if (dView_D_VRF_Node.Count <= 0)
                {
                    //D_VRF_NodeにAdd（NetworkのみでD_Networkから)
                    DataRow dRow_A = dTbl_D_VRF_Node.NewRow();
                    dRow_A["VRF_Index"] = 1;
                    dRow_A["Series"] = Utils._Series;
                    dRow_A["Node_Index"] = iNode_Index;
                    dRow_A["Outdr_Index"] = 0;
                    dRow_A["Node_Kind"] = "Network";
                    dRow_A["Node_Status"] = enum_Status.Normal;
                    dRow_A["level_H"] = 1;
                    dRow_A["NetConv_Index"] = dView_D_Network[iCnt]["NetW_ExtnNo"];
                    dRow_A["Outdr_Model"] = 0;
                    dRow_A["Outdr_UName"] = "NetConv" + (iCnt + 1).ToString();
                    //集中コントローラー名
                    string Series = dView_D_Network[iCnt]["Series"].ToString();
                    string CntrllrID = dView_D_Network[iCnt]["CntrllrID"].ToString();
                    dView_Controller.RowFilter = string.Format("Series={0} AND CntrllrID={1}", Utils.StringAdd(Series), CntrllrID);
                    string ConvertorName = dView_Controller.Count == 0 ? string.Empty : dView_Controller[0]["CtrName_F"].ToString();
                    dRow_A["Convertor_Name"] = ConvertorName;
                    dTbl_D_VRF_Node.Rows.Add(dRow_A);
                    iNode_Index += 1;

                    //D_NetConv_VRFのAdd
                    DataRow dRow_D = dTbl_D_NetConv_VRF.NewRow();
                    dRow_D["VRF_Index"] = 1;
                    dRow_D["Series"] = Utils._Series;
                    dRow_D["Connect_Index"] = dView_D_Network[iCnt]["NetW_Index"];
                    dRow_D["NetConv_Index"] = dView_D_Network[iCnt]["NetW_ExtnNo"];
                    dRow_D["Convertor_Name"] = ConvertorName;
                    dRow_D["NetConv_Status"] = enum_Status.Normal;
                    dTbl_D_NetConv_VRF.Rows.Add(dRow_D);

                    //D_VRF_NodeにAdd（D_NetworkDetailから）
                    dView_D_NetworkDetail.RowFilter = string.Format("Series={0} AND NetW_Index={1}",
                        Utils.StringAdd(Series), dView_D_Network[iCnt]["NetW_Index"].ToString());

                    // Level-2 outdoor nodes are added only for networks that have detail rows.
                    if (dView_D_NetworkDetail.Count != 0)
                    {
                        dView_D_NetworkDetail.Sort = "Series, NetW_Index";
                        // The set of seen outdoor units is cleared for each network. One outdoor
                        // unit gets one node per network, even when several indoor units point to
                        // it.
                        dic.Clear();

                        for (int i = 0; i < dView_D_NetworkDetail.Count; i++)
                        {
                            //室内機の取得
                            dView_D_Indoor.RowFilter = string.Format("INDR_Index={0} AND Series={1}",
                                dView_D_NetworkDetail[i]["InOutDr_Index"].ToString(), Utils.StringAdd(Series));

                            if (dView_D_Indoor.Count != 0)
                            {
                                int iOut_Index = Convert.ToInt32(dView_D_Indoor[0]["Outdr_Index"]);
                                // The key joins the series and the outdoor index as text, for
                                // example S and 12 give S12.
                                string key = string.Concat(Series,iOut_Index);
                                if (!dic.ContainsKey(key))
                                {
                                    dic.Add(key, iOut_Index);
                                    dRow_A = dTbl_D_VRF_Node.NewRow();
                                    dRow_A["VRF_Index"] = 1;
                                    dRow_A["Series"] = Series;
                                    dRow_A["Node_Index"] = iNode_Index;
                                    dRow_A["Outdr_Index"] = iOut_Index;
                                    dRow_A["Node_Kind"] = "Outdoor";
                                    dRow_A["Node_Status"] = enum_Status.Normal;
                                    dRow_A["level_H"] = 2;
                                    dRow_A["NetConv_Index"] = dView_D_Network[iCnt]["NetW_ExtnNo"];
                                    dView_D_Outdoor.RowFilter = string.Format("Outdr_Index={0} AND Series={1}",
                                        dView_D_Indoor[0]["Outdr_Index"].ToString(), Utils.StringAdd(Series));

                                    if (dView_D_Outdoor.Count > 0)
                                    {
                                        dRow_A["Outdr_Model"] = dView_D_Outdoor[0]["Outdr_Model"];
                                        dRow_A["Outdr_UName"] = dView_D_Outdoor[0]["Outdr_UName"];
                                        dRow_A["OutDR_Name_F"] = dView_D_Outdoor[0]["OutDR_Name_F"];
                                        dRow_A["OutDR_Name_G"] = dView_D_Outdoor[0]["OutDR_Name_G"];
                                        dRow_A["OutDR_Name_X"] = dView_D_Outdoor[0]["OutDR_Name_X"];
                                    }

                                    dRow_A["Convertor_Name"] = "";
                                    dTbl_D_VRF_Node.Rows.Add(dRow_A);
                                    iNode_Index += 1;

                                    //D_Outdoor_VRFのAdd
                                    DataRow dRow_B = dTbl_D_Outdoor_VRF.NewRow();
                                    // Each newly linked outdoor unit also gets a D_Outdoor_VRF row
                                    // under system 1 and this network's converter number.
                                    dRow_B["Outdr_Index"] = dView_D_Indoor[0]["Outdr_Index"];
                                    dRow_B["Series"] = dView_D_Network[iCnt]["Series"].ToString();
                                    dRow_B["VRF_Index"] = 1;
                                    dRow_B["NetConv_Index"] = dView_D_Network[iCnt]["NetW_ExtnNo"];
                                    dTbl_D_Outdoor_VRF.Rows.Add(dRow_B);
                                }
                            }
                        }//End of For
                    }
                }
            }

            //D_Outdoor_VRFにデフォルトを設定
            dView_D_Outdoor.RowFilter = string.Format("Series<>{0}", Utils.StringAdd(Properties.Resources.Series));
            // Units of other series that no network linked above get a default row with no system
            // and converter 0.
            for (int iCnt = 0; iCnt < dView_D_Outdoor.Count; iCnt++)
            {
                dView_D_Outdoor_VRF.RowFilter = string.Format("Outdr_Index={0} AND Series={1}",
                    Convert.ToInt32(dView_D_Outdoor[iCnt]["Outdr_Index"]), Utils.StringAdd(dView_D_Outdoor[iCnt]["Series"].ToString()));

                // The view shows rows added to its table, so units linked above are not added
                // twice.
                if (dView_D_Outdoor_VRF.Count <= 0)
                {
                    DataRow dRow_B = dTbl_D_Outdoor_VRF.NewRow();
                    dRow_B["Outdr_Index"] = dView_D_Outdoor[iCnt]["Outdr_Index"];
                    dRow_B["Series"] = dView_D_Outdoor[iCnt]["Series"].ToString();
                    dRow_B["VRF_Index"] = 0;
                    dRow_B["NetConv_Index"] = 0;
                    dTbl_D_Outdoor_VRF.Rows.Add(dRow_B);
                }
            }

            //データベース更新→読込（システム作成時）
            //更新データの確定
            //更新データのクリア
            ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_VRF_Table(dTbl_D_VRF_Node, 1, 0);
            // The three rebuilt tables are written with the same 1, 0 arguments as in create mode.
            ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_VRF_Table(dTbl_D_Outdoor_VRF, 1, 0);
            ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_VRF_Table(dTbl_D_NetConv_VRF, 1, 0);
        }

        /// <summary>
        /// D_Table に読込を行う
        /// </summary>
        /// <remarks></remarks>
        private void Inst_MDB2DataSet()
        {
            // Each shared DataSet is emptied with Reset and refilled from the database. Whatever
            // was in memory before is discarded.
            Utils._dstVRFsystem.Reset();
            Utils._dstVRFsystem.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_VRF_SystemData(Utils._Series));

            // No loop reenables nulls for this table, so its key columns reject nulls. The same
            // holds for the unit, converter master and preference tables.
            Utils._dstVRFsystem.Tables[0].PrimaryKey = new DataColumn[] { 
                Utils._dstVRFsystem.Tables[0].Columns["VRF_Index"],
                Utils._dstVRFsystem.Tables[0].Columns["Outdr_Index"]};

            // Node data is loaded for all series and keyed on five columns, matching the key that
            // create mode sets after its own reload.
            Utils._dstVRFNode.Reset();
            Utils._dstVRFNode.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_VRF_NodeData(""));

            Utils._dstVRFNode.Tables[0].PrimaryKey = new DataColumn[] { 
                Utils._dstVRFNode.Tables[0].Columns["VRF_Index"],
                Utils._dstVRFNode.Tables[0].Columns["Series"],
                Utils._dstVRFNode.Tables[0].Columns["Node_Index"],
                Utils._dstVRFNode.Tables[0].Columns["Outdr_Index"],
                Utils._dstVRFNode.Tables[0].Columns["NetConv_Index"]};

            // Setting the key turned off nulls on its columns; this loop allows nulls in every
            // column again.
            foreach (DataColumn dCol in Utils._dstVRFNode.Tables[0].Columns)
            {
                dCol.AllowDBNull = true;
            }

            // Unit-to-system rows are loaded for all series and keyed by outdoor index and series.
            Utils._dstOutdoorVRF.Reset();
            Utils._dstOutdoorVRF.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_OutdoorVRFData(""));

            Utils._dstOutdoorVRF.Tables[0].PrimaryKey = new DataColumn[] {
                Utils._dstOutdoorVRF.Tables[0].Columns["Outdr_Index"],
                Utils._dstOutdoorVRF.Tables[0].Columns["Series"]};

            Utils._dstM_NetConv.Reset();
            Utils._dstM_NetConv.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_M_NetConvData(""));
            Utils._dstM_NetConv.Tables[0].PrimaryKey = new DataColumn[] { 
                Utils._dstM_NetConv.Tables[0].Columns["NetConv_Index"],
                Utils._dstM_NetConv.Tables[0].Columns["Series"]};

            Utils._dstNetConvVRF.Reset();
            Utils._dstNetConvVRF.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_NetConvVRFData(""));
            Utils._dstNetConvVRF.Tables[0].PrimaryKey = new DataColumn[] { 
                Utils._dstNetConvVRF.Tables[0].Columns["VRF_Index"],
                Utils._dstNetConvVRF.Tables[0].Columns["Series"],
                Utils._dstNetConvVRF.Tables[0].Columns["Connect_Index"],
                Utils._dstNetConvVRF.Tables[0].Columns["NetConv_Index"] };

            foreach (DataColumn dCol in Utils._dstNetConvVRF.Tables[0].Columns)
            {
                dCol.AllowDBNull = true;
            }

            Utils._dstM_OutdrType.Reset();
            Utils._dstM_OutdrType.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_M_OutdrTypeData());
            Utils._dstM_OutdrType.Tables[0].PrimaryKey = new DataColumn[] { Utils._dstM_OutdrType.Tables[0].Columns["OutDR_Type"] };

            foreach (DataColumn dCol in Utils._dstM_OutdrType.Tables[0].Columns)
            {
                dCol.AllowDBNull = true;
            }

            Utils._dstD_SA_Set.Reset();
            Utils._dstD_SA_Set.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_D_SA_SetData(""));
            Utils._dstD_SA_Set.Tables[0].PrimaryKey = new DataColumn[] {
                Utils._dstD_SA_Set.Tables[0].Columns["xIndex"] };

            foreach (DataColumn dCol in Utils._dstD_SA_Set.Tables[0].Columns)
            {
                dCol.AllowDBNull = true;
            }

            Utils._dstM_SA_Info.Reset();
            Utils._dstM_SA_Info.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_M_SA_Info(Utils._Series));
            Utils._dstM_SA_Info.Tables[0].PrimaryKey = new DataColumn[] {
                Utils._dstM_SA_Info.Tables[0].Columns["Series"],
                Utils._dstM_SA_Info.Tables[0].Columns["SA_Segment"],
                Utils._dstM_SA_Info.Tables[0].Columns["SA_Type"]};

            foreach (DataColumn dCol in Utils._dstM_SA_Info.Tables[0].Columns)
            {
                dCol.AllowDBNull = true;
            }

            Utils._dstM_SA_Info_Controller.Reset();
            Utils._dstM_SA_Info_Controller.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_M_SA_Info_Controller(Utils._Series));
            Utils._dstM_SA_Info_Controller.Tables[0].PrimaryKey = new DataColumn[] { 
                Utils._dstM_SA_Info_Controller.Tables[0].Columns["Series"],
                Utils._dstM_SA_Info_Controller.Tables[0].Columns["SA_Segment"],
                Utils._dstM_SA_Info_Controller.Tables[0].Columns["SA_Type"] };

            foreach (DataColumn dCol in Utils._dstM_SA_Info_Controller.Tables[0].Columns)
            {
                dCol.AllowDBNull = true;
            }

            // SA info and SA node rows are kept as plain tables without keys; the amplifier
            // calculation and update mode write them back.
            Utils._dtbl_D_SA_Info = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_SA_Info", "", "");
            Utils._dtbl_D_SA_Node = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_SA_Node", "", "");

            Utils._dstM_RbUnit.Reset();
            Utils._dstM_RbUnit.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_M_RbUnitData(Utils._Series));
            Utils._dstM_RbUnit.Tables[0].PrimaryKey = new DataColumn[] {
                Utils._dstM_RbUnit.Tables[0].Columns["Series"],
                Utils._dstM_RbUnit.Tables[0].Columns["OutDR_Type"],
                Utils._dstM_RbUnit.Tables[0].Columns["NozzleNos"],
                Utils._dstM_RbUnit.Tables[0].Columns["Rb_model"]};

            foreach (DataColumn dCol in Utils._dstM_RbUnit.Tables[0].Columns)
            {
                dCol.AllowDBNull = true;
            }

            Utils._dstD_ConnectRBInfo.Reset();
            Utils._dstD_ConnectRBInfo.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_D_ConnectRBInfoData(Utils._Series));
            Utils._dstD_ConnectRBInfo.Tables[0].PrimaryKey = new DataColumn[] {
                Utils._dstD_ConnectRBInfo.Tables[0].Columns["Outdr_Index"],
                Utils._dstD_ConnectRBInfo.Tables[0].Columns["Series"],
                Utils._dstD_ConnectRBInfo.Tables[0].Columns["CnectOrder"]};

            foreach (DataColumn dCol in Utils._dstD_ConnectRBInfo.Tables[0].Columns)
            {
                dCol.AllowDBNull = true;
            }

            // Loaded last. Update mode reads the Dev_Index 1 prefix from this table, so it depends
            // on this method having run first.
            Utils._dstM_Preference.Reset();
            Utils._dstM_Preference.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_M_PrefereceData(""));
            Utils._dstM_Preference.Tables[0].PrimaryKey = new DataColumn[] { Utils._dstM_Preference.Tables[0].Columns["Dev_Index"] };

        }
    }
}
