/*
 * Starts a single-instance Windows Forms application: a second copy is refused, project data is
 * prepared, and then the main form opens. Before the form runs, the outdoor table is read once
 * before and once after a DrawData_Class step. Drawing tables are then either seeded fresh or
 * re-imported from saved XML, depending on whether a readable Draw_D_Preference.XML exists in the
 * project folder. Floor and room drawing tables are then merged from their master tables. Steps
 * share state through static members of Common and Utils and the accessor
 * ClsSTC_GLB.STC_GLB.mgo_Dba, so later steps read what earlier ones wrote and the call order in
 * exec_Inst_Draw matters.
 */
using System;
using System.Data;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using Inst_Draw.Properties;
using Inst_Draw.Module;
using ClsSTC_GLB = Inst_Draw.Module.ClsSTC_GLB;
using UnitConversion = NewVRF.Modure.UnitConversion;

namespace Inst_Draw
{
    static class Program
    {
        /// <summary>
        /// Named mutex created with initial ownership in Main; held in a static field so the object
        /// stays referenced for the whole run.
        /// </summary>
        static Mutex _mutex = null;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both handlers are attached first, so a failure in any later step, before or after
            // Application.Run, reaches ExitUnknownError through one of them.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            Thread.GetDomain().UnhandledException += new UnhandledExceptionEventHandler(GXIII_UnhandledException);

            // lock the Mutex in this thread
            _mutex = new Mutex(true, Resources.APP_NAME, out bool createdNew);
            // createdNew is false when a mutex named Resources.APP_NAME already exists, so the
            // second copy only shows the error and returns.
            if (!createdNew)
            {
                MessageBox.Show("A multiple running is not possible.", Resources.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Application.EnableVisualStyles();
            // Must run before the first window is created, which is why it precedes exec_Inst_Draw
            // and the preference dialog it may open.
            Application.SetCompatibleTextRenderingDefault(false);
            exec_Inst_Draw();
        }

        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            ExitUnknownError(e.Exception);
        }

        private static void GXIII_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed as object; the cast assumes it holds an Exception.
            ExitUnknownError((Exception)e.ExceptionObject);
        }

        private static void ExitUnknownError(Exception ex)
        {
            // Compares the exact runtime type name, so only InvalidOperationException itself, not
            // a subclass such as ObjectDisposedException, is just written to the console; every
            // other exception gets the message box, log entry and form close.
            if (ex.GetType().Name == "InvalidOperationException")
            {
                Console.WriteLine(ex.GetType().Name);
            }
            else
            {
                ExExceptionMessage(ex);
            }
        }

        private static void exec_Inst_Draw()
        {
            // This instance serves the setup steps here; UpdateMode_InstDraw and link_D_Floor each
            // create their own.
            DrawData_Class pcls_DrawData = new DrawData_Class();
            
            // DB Create Mode. 

            Utils.ReadConfig();
            
            // When the project folder lacks a readable Inst_D_VRF_System.XML with at least one
            // table, CreateVRF_System is run.
            if (CheckInterfaceFile_CD() == false)
            {
                pcls_DrawData.CreateVRF_System();
            }

            // Set before make_FontList, which writes to this path; it is based on the current
            // working directory, while the ini check below uses Application.StartupPath.
            Common.gs_FontListFile = Environment.CurrentDirectory + "\\Font_Install_List.txt";
            
            // 기존 세팅값이 있는지 필요에 의해서 체크 한다. 
            string _IniFile = Resources.APP_NAME + ".ini";
            // A missing ini file is treated as a first run: installed fonts are listed and the
            // preference dialog is shown modally before data loading continues.
            if (File.Exists(Path.Combine(Application.StartupPath, _IniFile)) != true)
            {
                make_FontList();
                // 옵션 설정 폼을 열어준다. 
                FormPreference lfrm_Pref = new FormPreference();
                lfrm_Pref.ShowDialog();
                lfrm_Pref.Dispose();
            }

            // Snapshot taken before VRF_xx2DRW_xx runs; in update mode Check_D_Outdoor compares it
            // with the table read after that step.
            DataTable dTbl_Inst_D_Outdoor = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_Outdoor", "");

            // 1. subfuction condition ajdistment
            pcls_DrawData.VRF_xx2DRW_xx();

            // colections 
            DataTable dTbl_D_Outdoor = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_Outdoor", "");

            // check data condition (8HP 값 존재 여부)
            DataView _dv_Chk8HP = new DataView(dTbl_D_Outdoor);
            // gb_8Room is true when at least one row has the FM series; it is computed before the
            // J and FM rows are passed to DeleteSelectRows.
            _dv_Chk8HP.RowFilter = string.Format("Series={0}", Utils.StringAdd(enm_Series.FM.ToString()));

            Utils.gb_8Room = _dv_Chk8HP.Count != 0 ? true : false;

            // V3, V4 KJ 시리즈중 KJ 마지막 Unit 장비 삭제. 
            string filter = "";
            filter = string.Format("Series={0} OR Series={1}", Utils.StringAdd(enm_Series.J.ToString()), Utils.StringAdd(enm_Series.FM.ToString()));
            // The filter matches rows whose Series is J or FM; the table is then written back with
            // DEL_INS_D_DRW_Table.
            pcls_DrawData.DeleteSelectRows(dTbl_D_Outdoor, filter);

            // Delete database of Inst_D_Xxxx field. (inst field delete)
            ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_DRW_Table(dTbl_D_Outdoor);

            // 프로그램 설치후 첫 실행시, 생성 모드. 
            if (CheckInterfaceFile() == false)
            {
                // CheckInterfaceFile also creates the project folders and empties the image folder
                // on either branch. A missing or empty Draw_D_Preference.XML selects create mode,
                // where gb_CheckExcept is forced true.
                CreateMode_InstDraw();
                Utils.gb_CheckExcept = true;
            }
            else
                // Update 모드일 경우, DRW 테이블에 데이터를 새로 Insert 한다. 
            {
                // After re-import, gb_CheckExcept becomes true only if the two outdoor snapshots
                // differ.
                UpdateMode_InstDraw();
                // 오류 체크 
                Utils.gb_CheckExcept = Check_D_Outdoor(dTbl_Inst_D_Outdoor, dTbl_D_Outdoor);
            }


            // link_D_Floor reads Common's height and picture settings; both branches above have
            // called Common.getIniFilePreference by this point.
            link_D_Floor();
            link_D_Room();

            // Preference set.
            XMLFileAccess pcls_ClssXmlFile = new XMLFileAccess();
            pcls_ClssXmlFile.initStaticValue(true);

            // Every display layer is set to 1 after initStaticValue, so these are the values
            // FormMain starts with.
            for (int i = 0; i < Common.gi_DisplayLayer.Length; i++)
            {
                Common.gi_DisplayLayer[i] = 1;
            }

            // Blocks until the main form closes; the mutex stays held for that time.
            Application.Run(new FormMain());
        }

        /// <summary>
        /// Read user file.
        /// </summary>
        private static void read_Userdefault()
        {
            // Takes two values from the first row of the first table in the defaults XML, if the
            // file exists; a missing column leaves its value empty, while a file with no table or
            // no rows makes Tables[0] or Rows[0] throw.
            string _defaultPath = Utils.getDefaultPass();
            string _Mtype = string.Empty, _Ctype = string.Empty;

            if (File.Exists(_defaultPath))
            {
                DataSet ds = new DataSet();
                ds.ReadXml(_defaultPath);
                DataTable dt = ds.Tables[0].Copy();

                if (dt.Columns.Contains("OAU_DBT_H"))
                {
                    _Mtype = dt.Rows[0]["OAU_DBT_H"].ToString();
                }
                if (dt.Columns.Contains("OAU_DBT_HF"))
                {
                    _Ctype = dt.Rows[0]["OAU_DBT_HF"].ToString();
                }
            }
        }

        /// <summary>
        /// Check file of DB on only ChengeDefault mode. 
        /// </summary>
        private static bool CheckInterfaceFile_CD()
        {
            // Returns true only when the XML exists and parses into at least one table; a
            // malformed file makes ReadXml throw rather than return false.
            string _filePath = Utils.getProjectInstFolderPath();

            string _fileName = "";
            _fileName = "Inst_D_VRF_System.XML";

            _filePath = Utils.PathCombine(_filePath, _fileName);
            if (File.Exists(_filePath) != true)
                return false;

            DataSet _xmlFile = new DataSet();
            _xmlFile.ReadXml(_filePath);
            if (_xmlFile.Tables.Count == 0)
                return false;

            return true;
        }

        /// <summary>
        /// Check file of Interface.
        /// </summary>
        private static bool CheckInterfaceFile()
        {
            // Besides the check, ensures the project and image folders exist and, when the image
            // folder already exists, deletes every file in it and every subfolder recursively on
            // each call.
            string _filePath = Utils.getProjectInstFolderPath();

            if (Directory.Exists(_filePath) != true)
            {
                Directory.CreateDirectory(_filePath);
            }

            string _filePath2 = Utils.getProjectInstImagePath();
            if (Directory.Exists(_filePath2) != true)
            {
                Directory.CreateDirectory(_filePath2);
            }
            else
            {
                // image 폴더내의 이미지 파일 지우기
                DirectoryInfo folder = new DirectoryInfo(_filePath2);
                foreach (FileInfo file in folder.GetFiles())
                    file.Delete();
                foreach (DirectoryInfo subfolder in folder.GetDirectories())
                    subfolder.Delete(true);
            }

            //*****************************************************************
            // check only Draw_D_Preference. 
            string _fileName = "";
            _fileName = "Draw_D_Preference.XML";

            // Same rule as CheckInterfaceFile_CD: the preference XML must exist and hold at least
            // one table.
            _filePath = Utils.PathCombine(_filePath, _fileName);
            if (File.Exists(_filePath) != true)
                return false;

            DataSet _xmlFile = new DataSet();
            _xmlFile.ReadXml(_filePath);
            if (_xmlFile.Tables.Count == 0)
                return false;

            return true;
        }

        /// <summary>
        /// Table Initialization.
        /// </summary>
        private static void CreateMode_InstDraw()
        {
            // 1. Table Clear.
            DataView _dv_Config = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("M_DRW_Clear", "TableNo"));
            // Each row of M_DRW_Clear names a table to empty, handled in the order the view
            // returns them.
            for (int i = 0; i < _dv_Config.Count; i++)
            {
                ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_M_VRF_ClearTable(_dv_Config[i]["TableName"].ToString());
            }

            // 2. Preference Setting Tabl Action. 
            Common.getIniFilePreference(true);
            // The preference table gets one row (xIndex 0) filled from Common values after
            // getIniFilePreference, then is written by Ins_D_Preference; Utils._dt_D_Prefernce
            // keeps the in-memory copy.
            Utils._dt_D_Prefernce = ClsSTC_GLB.STC_GLB.mgo_Dba.get_D_Preference();
            DataRow _drNew = Utils._dt_D_Prefernce.NewRow();
            _drNew["xIndex"] = 0;
            _drNew["Ceiling_Height"] = Common.gs_Ceiling_Height;
            _drNew["Floor_Height"] = Common.gs_Floor_Height;
            _drNew["Grid_Use"] = Common.gi_Grid_OnOff;
            _drNew["Grid_Width"] = Common.gi_Grid_Width;
            _drNew["Picture_Size"] = Common.gi_Pict_Size;
            _drNew["Picture_Direction"] = Common.gi_Pict_Direction;
            _drNew["Picture_Resolution"] = Common.gi_Pict_Resolution;
            Utils._dt_D_Prefernce.Rows.Add(_drNew);
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_D_Preference();
        }

        /// <summary>
        /// Table Update.
        /// </summary>
        /// 
        private static void UpdateMode_InstDraw()
        {
            DrawData_Class _cls = new DrawData_Class();

            Common.getIniFilePreference(true);

            string _ProjectPath = Utils.getProjectInstFolderPath();

            // 엑셀로 읽어온 다음 암기표 관련 Table import. 
            DataView _dv_ImportFileList = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_DRW_ProjectInst_List());
            // Only entries with a nonzero ImportFlag are imported; a name containing Draw_D_Wire
            // is skipped, and a listed file that is absent is passed over silently.
            for (int i = 0; i < _dv_ImportFileList.Count; i++)
            {
                if (Convert.ToInt32(_dv_ImportFileList[i]["ImportFlag"]) != 0)
                {
                    string _fileName = _dv_ImportFileList[i]["FileName"].ToString();
                    // 연결선 인덱스는 Import 하지 않는다. 
                    if (_fileName.IndexOf("Draw_D_Wire") >= 0)
                        continue;
                    // A FileName of X resolves to X.XML in the project folder.
                    string _importFilePath = Path.Combine(_ProjectPath, _fileName + ".XML");
                    if (File.Exists(_importFilePath) == true)
                    {
                        // replaceXmlDecimal runs on the file before it is parsed; only the first
                        // table of each file goes to XML_Table2MDB.
                        _cls.replaceXmlDecimal(_importFilePath);
                        DataSet _dsXML = new DataSet();
                        _dsXML.ReadXml(_importFilePath);
                        if (_dsXML.Tables.Count != 0)
                        {
                            _cls.XML_Table2MDB(_dsXML.Tables[0]);
                            // Dispose is reached only when the file produced a table.
                            _dsXML.Dispose();
                        }
                    }
                }
            }

            // 엑셀로 읽어온 다음 배경이미지 관련 Table import. 
            _cls.readBaseImageXML();
            // 엑셀로 읽어온 다음 연결선 관련 Table import. 
            _cls.readPowerlinkXML();

            // After all imports, the current outdoor and indoor tables are handed to
            // Check_DS_D_Outdoor.
            DataTable _dt_Out = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_Outdoor();
            DataTable _dt_In = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_Indoor();

            _cls.Check_DS_D_Outdoor(_dt_Out, _dt_In);
        }

        /// <summary>
        /// Config에 연결되어 있는 M_DRW 테이블에 Excel에서 읽은 정보를 Insert.
        /// </summary>
        /// <param name="pXML_Data"></param>
        private static void Draw_XML2MDB(DataSet pXML_Data)
        {
            // Copies the first table's column names and types into a new table of the same name,
            // then copies row values by position, so both tables share column order.
            DataTable _dTbl_DB_Data = new DataTable(pXML_Data.Tables[0].TableName);

            DataColumn _dCol_DB_Data;
            DataRow _dRow_DB_Data;
            for (int c = 0; c < pXML_Data.Tables[0].Columns.Count; c++)
            {
                _dCol_DB_Data = new DataColumn();
                _dCol_DB_Data.ColumnName = pXML_Data.Tables[0].Columns[c].ColumnName;
                _dCol_DB_Data.DataType = pXML_Data.Tables[0].Columns[c].DataType;
                _dTbl_DB_Data.Columns.Add(_dCol_DB_Data);
            }

            for (int i = 0; i < pXML_Data.Tables[0].Rows.Count; i++)
            {
                _dRow_DB_Data = _dTbl_DB_Data.NewRow();
                for (int c = 0; c < pXML_Data.Tables[0].Columns.Count; c++)
                {
                    _dRow_DB_Data[c] = pXML_Data.Tables[0].Rows[i].ItemArray[c];
                }
                _dTbl_DB_Data.Rows.Add(_dRow_DB_Data);
            }

            // A source with no rows writes nothing.
            if (_dTbl_DB_Data.Rows.Count > 0)
            {
                ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_DRW_Table(_dTbl_DB_Data);
            }

        }

        /// <summary>
        /// OutDoor Chanage Check. 
        /// </summary>
        /// <param name="dTbl_Inst_D_Outdoor"></param>
        /// <param name="dTbl_D_Outdoor"></param>
        /// <returns></returns>
        private static bool Check_D_Outdoor(DataTable dTbl_Inst_D_Outdoor, DataTable dTbl_D_Outdoor)
        {
            // Returns true when the tables differ: with counts 3 and 4 it returns true at once;
            // otherwise rows are compared position by position and the first mismatch returns
            // true. Convert.ToInt32 throws on a DBNull value.
            bool _blFlag = false;
            DataView _dv_Inst_D_Outdoor = new DataView(dTbl_Inst_D_Outdoor);
            DataView _dv_D_Outdoor = new DataView(dTbl_D_Outdoor);

            if (_dv_Inst_D_Outdoor.Count != _dv_D_Outdoor.Count)
            {
                _blFlag = true;
                return _blFlag;
            }

            // Sorting both views by the same key pairs rows by Series and index instead of table
            // order; Outdr_Model is not in the key, so two rows sharing both key values compare in
            // whatever order the views leave them.
            string _sort = "Series, Outdr_Index";
            _dv_Inst_D_Outdoor.Sort = _sort;
            _dv_D_Outdoor.Sort = _sort;

            for (int i = 0; i < _dv_Inst_D_Outdoor.Count; i++)
            {
                if (_dv_Inst_D_Outdoor[i]["Series"].ToString() != _dv_D_Outdoor[i]["Series"].ToString()
                    || Convert.ToInt32(_dv_Inst_D_Outdoor[i]["Outdr_Index"]) != Convert.ToInt32(_dv_D_Outdoor[i]["Outdr_Index"])
                    || Convert.ToInt32(_dv_Inst_D_Outdoor[i]["Outdr_Model"]) != Convert.ToInt32(_dv_D_Outdoor[i]["Outdr_Model"]))
                {
                    _blFlag = true;
                    break;
                }
            }


            return _blFlag;
        }

        /// <summary>
        /// Floor table setting.
        /// </summary>
        private static void link_D_Floor()
        {
            // 1. init value declaration
            DrawData_Class _cls = new DrawData_Class();
            // Used to convert between feet and metres when Common.gi_District is 2.
            UnitConversion _cnv = new UnitConversion();

            // Merges in two passes: refresh or remove existing drawing floors, then add master
            // floors the drawing lacks. Example: master floors 1,2,3 and drawing floors 1,4 give
            // floor 1 updated, floor 4 removed, floors 2 and 3 added.
            DataView _dv_Inst_D_Floor /*from*/= new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_Floor", "FloorIndex"));
            DataTable _dt_D_FloorDraw /*where*/= ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_FloorDraw", "FloorIndex");
            DataView _dv_D_FloorDraw = new DataView(_dt_D_FloorDraw);
            double _dblCeilingHeight = 0, _dblFloorHeight = 0;

            // 2. 기존 배치파일의 층정보가 불러온 마스터의 층정보와 비교하여 최신정보로 갱신 
            for (int i = 0; i < _dt_D_FloorDraw.Rows.Count; i++)
            {
                // Narrows the master view to the current drawing floor's index; this filter is
                // still set after the loop.
                _dv_Inst_D_Floor.RowFilter = string.Format("FloorIndex={0}", _dt_D_FloorDraw.Rows[i]["FloorIndex"]);
                if (_dv_Inst_D_Floor.Count > 0)
                /* 층 설정 마스터 테이블에 이미 존재할 경우만 업데이트 */
                {
                    _dblCeilingHeight = ClsSTC_GLB.STC_GLB.Cnvrt_Double(_dv_Inst_D_Floor[0]["Ceilling_Height"].ToString());
                    _dblFloorHeight = ClsSTC_GLB.STC_GLB.Cnvrt_Double(_dv_Inst_D_Floor[0]["Floor_Height"].ToString());
                    // In District 2, master heights pass through ftDec2mDec before they are
                    // stored.
                    if (Common.gi_District == 2)
                    {
                        _dblCeilingHeight = _cnv.ftDec2mDec(_dblCeilingHeight);
                        _dblFloorHeight = _cnv.ftDec2mDec(_dblFloorHeight);
                    }
                    _dt_D_FloorDraw.Rows[i]["FloorName"] = _dv_Inst_D_Floor[0]["FloorName"].ToString();
                    _dt_D_FloorDraw.Rows[i]["Ceiling_Height"] = _dblCeilingHeight;
                    _dt_D_FloorDraw.Rows[i]["Floor_Height"] = _dblFloorHeight;
                }
                else
                /* 층 설정 마스터에 없으면 층도 모자라인것이므로 삭제 */
                {
                    // Delete only marks an unchanged row as Deleted and leaves it in Rows, so the
                    // loop index stays valid; AcceptChanges below removes marked rows.
                    _dt_D_FloorDraw.Rows[i].Delete();
                }
            }

            // 3. 불러온 마스터를 기존 배치에 추가 
            _dt_D_FloorDraw.AcceptChanges();
            _dv_D_FloorDraw = new DataView(_dt_D_FloorDraw);
            int _iFloorIndex = 0;
            string _strFloorName = string.Empty;
            // Clears the filter left by the first pass; otherwise Count and indexing would see
            // only the last matched floor.
            _dv_Inst_D_Floor.RowFilter = string.Empty;
            // With no master floors the loop runs once to add a default floor; otherwise once per
            // master floor.
            int _loopCount = _dv_Inst_D_Floor.Count == 0 ? 1 : _dv_Inst_D_Floor.Count;

            for (int i = 0; i < _loopCount; i++)
            {
                if (_dv_Inst_D_Floor.Count == 0)
                {
                    // Default floor: index 1, name Floor1, heights from preferences via
                    // convertInputLength, with no District conversion on this branch.
                    _iFloorIndex = 1;
                    _strFloorName = "Floor1";
                    _dblCeilingHeight = _cls.convertInputLength(Common.gs_Ceiling_Height);
                    _dblFloorHeight = _cls.convertInputLength(Common.gs_Floor_Height);
                }
                else
                {
                    // Master floors already in the drawing table, kept by the first pass or added
                    // earlier in this loop, are skipped.
                    _dv_D_FloorDraw.RowFilter = string.Format("FloorIndex={0}", _dv_Inst_D_Floor[i]["FloorIndex"]);
                    if (_dv_D_FloorDraw.Count > 0)
                    {
                        continue;
                    }
                    _iFloorIndex = Convert.ToInt32(_dv_Inst_D_Floor[i]["FloorIndex"]);
                    _strFloorName = _dv_Inst_D_Floor[i]["FloorName"].ToString();
                    _dblCeilingHeight = ClsSTC_GLB.STC_GLB.Cnvrt_Double(_dv_Inst_D_Floor[i]["Ceilling_Height"].ToString());
                    _dblFloorHeight = ClsSTC_GLB.STC_GLB.Cnvrt_Double(_dv_Inst_D_Floor[i]["Floor_Height"].ToString());
                    // If either master height is zero, both fall back to preferences; in District
                    // 2 these go through m2ftDec first, so the ftDec2mDec step below treats them
                    // the same way as master values.
                    if (_dblCeilingHeight == 0 || _dblFloorHeight == 0)
                    {
                        _dblCeilingHeight = _cls.convertInputLength(Common.gs_Ceiling_Height);
                        _dblFloorHeight = _cls.convertInputLength(Common.gs_Floor_Height);
                        if (Common.gi_District == 2)
                        {
                            _dblCeilingHeight = _cnv.m2ftDec(_dblCeilingHeight);
                            _dblFloorHeight = _cnv.m2ftDec(_dblFloorHeight);
                        }
                    }
                    if (Common.gi_District == 2)
                    {
                        _dblCeilingHeight = _cnv.ftDec2mDec(_dblCeilingHeight);
                        _dblFloorHeight = _cnv.ftDec2mDec(_dblFloorHeight);
                    }
                }

                DataRow _drAdd = _dt_D_FloorDraw.NewRow();
                _drAdd["FloorIndex"] = _iFloorIndex;
                _drAdd["FloorName"] = _strFloorName;
                _drAdd["FloorImageFile"] = string.Empty;
                _drAdd["LabelFileName"] = string.Empty;
                // Heights are rounded to 4 decimals; new floors start with no image or label,
                // rotation 0, scale 0, zoom 1 and the current picture settings.
                _drAdd["Ceiling_Height"] = Math.Round(_dblCeilingHeight, 4);
                _drAdd["Floor_Height"] = Math.Round(_dblFloorHeight, 4);
                _drAdd["Picture_Size"] = Common.gi_Pict_Size;
                _drAdd["Picture_Direction"] = Common.gi_Pict_Direction;
                _drAdd["Picture_Resolution"] = Common.gi_Pict_Resolution;
                _drAdd["Rotate_Angle"] = 0;
                _drAdd["Floor_Scale"] = 0;
                _drAdd["Floor_Zoom"] = 1;
                _dt_D_FloorDraw.Rows.Add(_drAdd);
            }

            // 불러온 마스터를 업데이트 
            _dt_D_FloorDraw.AcceptChanges();
            // Rows are committed just above, then the table is written under the name D_FloorDraw.
            _dt_D_FloorDraw.TableName = "D_FloorDraw";
            ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_DRW_Table(_dt_D_FloorDraw);
        }

        /// <summary>
        /// Room table setting. 
        /// </summary>
        private static void link_D_Room()
        {
            // The written table is built from master D_Room rows: each room takes Dimension from
            // the drawing room with the same floor and room index (left null if there is none),
            // sizes are converted and rounded, and the table is written as D_RoomDraw.
            DrawData_Class _cls = new DrawData_Class();
            UnitConversion _cnv = new UnitConversion();

            DataTable _dt_Inst_D_Room = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_Room", "FloorIndex,RoomIndex");
            DataView _dv_Inst_D_Room = new DataView(_dt_Inst_D_Room);
            DataView _dv_D_Room_e = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_RoomDraw", "FloorIndex,RoomIndex"));
            // Columns.Add would throw if the master query already returned a Dimension column.
            _dt_Inst_D_Room.Columns.Add("Dimension", typeof(float));
            // Rows are read through the view but written through Rows[i], which relies on the
            // unsorted, unfiltered view listing rows in table order.
            for (int i = 0; i < _dv_Inst_D_Room.Count; i++)
            {
                _dv_D_Room_e.RowFilter = string.Format("FloorIndex={0} AND RoomIndex={1}", _dv_Inst_D_Room[i]["FloorIndex"], _dv_Inst_D_Room[i]["RoomIndex"]);
                if (_dv_D_Room_e.Count > 0)
                {
                    _dt_Inst_D_Room.Rows[i]["Dimension"] = _dv_D_Room_e[0]["Dimension"];
                }
                double _length = ClsSTC_GLB.STC_GLB.Cnvrt_Double(_dt_Inst_D_Room.Rows[i]["Length"].ToString());
                double _width = ClsSTC_GLB.STC_GLB.Cnvrt_Double(_dt_Inst_D_Room.Rows[i]["Width"].ToString());
                double _height = ClsSTC_GLB.STC_GLB.Cnvrt_Double(_dt_Inst_D_Room.Rows[i]["Height"].ToString());
                if (Common.gi_District == 2)
                {
                    _length = _cnv.ftDec2mDec(_length);
                    _width = _cnv.ftDec2mDec(_width);
                    _height = _cnv.ftDec2mDec(_height);
                }
                _dt_Inst_D_Room.Rows[i]["Length"] = Math.Round(_length, 4);
                _dt_Inst_D_Room.Rows[i]["Width"] = Math.Round(_width, 4);
                _dt_Inst_D_Room.Rows[i]["Height"] = Math.Round(_height, 4);
                _dt_Inst_D_Room.Rows[i]["Temp_C"] = Math.Round(Convert.ToDouble(_dt_Inst_D_Room.Rows[i]["Temp_C"]));
                _dt_Inst_D_Room.Rows[i]["Temp_H"] = Math.Round(Convert.ToDouble(_dt_Inst_D_Room.Rows[i]["Temp_H"]));
                _dt_Inst_D_Room.Rows[i]["RHumidity"] = Math.Round(Convert.ToDouble(_dt_Inst_D_Room.Rows[i]["RHumidity"]),1);
            }
            _dt_Inst_D_Room.AcceptChanges();
            _dt_Inst_D_Room.TableName = "D_RoomDraw";
            ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_DRW_Table(_dt_Inst_D_Room);
        }

        /// <summary>
        ///  Make a font list file.
        /// </summary>
        private static void make_FontList()
        {
            // Only families offering a Regular style are listed, because building an 8-point Font
            // from a family without it throws. Each name is written followed by a newline, and the
            // file is overwritten as UTF-8.
            InstalledFontCollection ifc = new InstalledFontCollection();
            System.Drawing.FontFamily[] ffs = ifc.Families;
            System.Collections.Generic.List<string> listFstr = new System.Collections.Generic.List<string>();

            foreach (System.Drawing.FontFamily ff in ffs)
            {
                if (ff.IsStyleAvailable(System.Drawing.FontStyle.Regular))
                {
                    System.Drawing.Font iFont = new System.Drawing.Font(ff, 8);
                    listFstr.Add(iFont.Name + "\n");
                }
            }

            //파일을 쓴다
            System.IO.StreamWriter outputFile = new System.IO.StreamWriter(Common.gs_FontListFile, false, System.Text.Encoding.UTF8);
            foreach (string str in listFstr)
                outputFile.Write(str);

            //파일을 닫는다
            outputFile.Close();
        }

        /// <summary>
        /// Image File List read. 
        /// </summary>
        private static void ReadImageFileList(string ps_FilePath)
        {
            // Splits each line on commas: the first field becomes Kind, and each later field
            // overwrites FileName, so "2,a.png" gives Kind 2 and a.png, while "2,a,b" gives b. The
            // list is replaced before reading, so a non-numeric or empty first field keeps the
            // entries read so far and shows the error.
            try
            {
                using (StreamReader sr = new StreamReader(ps_FilePath))
                {
                    Common._ImageFileList = new System.Collections.Generic.List<Common._ImageFile>();
                    while (!sr.EndOfStream)
                    {
                        string[] contents = sr.ReadLine().Split(',');
                        int cnt = 0;
                        Common._ImageFile imgF;
                        imgF = new Common._ImageFile();
                        foreach (string colum in contents)
                        {
                            if (cnt == 0)
                            {
                                imgF.Kind = int.Parse(colum.ToString());
                            }
                            else
                            {
                                imgF.FileName = colum.ToString();
                            }
                            cnt++;
                        }
                        Common._ImageFileList.Add(imgF);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Image List File Read error [" + e.Message + "]");
            }
        }

        /// <summary>
        /// Exception Process.
        /// </summary>
        /// <param name="ex"></param>
        private static void ExExceptionMessage(Exception ex)
        {
            // Shows two language strings looked up by id, appends the message and stack trace to
            // the log, then closes the active form; if that is the form passed to Application.Run,
            // its message loop ends.
            MessageBox.Show(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1975) + Environment.NewLine + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1976),
                Resources.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.None);
            MDB_Access.WriteToLogFile(String.Format("{0}{1}{2}{3}", Environment.NewLine, ex.Message.ToString(), Environment.NewLine, ex.StackTrace.ToString()), null);
            if (Form.ActiveForm != null)
                Form.ActiveForm.Close();

        }
    }
}
