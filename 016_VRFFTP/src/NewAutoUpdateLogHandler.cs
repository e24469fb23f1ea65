/*
 * Builds an XML log of user settings, usage counters and output totals, and saves it under a file
 * name made from the user ID and the current time. ProcessNewAutoUpdateLog is the entry point. It
 * reads the user ID from the settings XML at FTP_Util.getUpdatePass, opens the MDB database and
 * loads the brand code table, then writes a user section, a usage section and an output section in
 * that order before saving. The output section walks the totalization table in sorted order and
 * nests BRANDLIST, BRAND, SERIESLIST, SERIES and per-kind list elements, reusing open elements
 * through the xmlElement fields held in the TagInfo maps. Those cached elements, the shared Other
 * brand entry and a pending map of indoor models are the state the output methods share, and each
 * cache level is cleared whenever a parent element is replaced. CheckNewAutoUpdateLogRequired is a
 * separate check that reads the district's log flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Management;
using System.Windows.Forms;
using System.Xml;

namespace VRF_FTP
{
    /// <summary>
    /// Instance fields carry state across calls: the brand map filled by ProcessNewAutoUpdateLog
    /// keeps its entries, and the settings table and database handler are kept after first use.
    /// </summary>
    public class NewAutoUpdateLogHandler
    {
		#region Declaration
        /// <summary>
        /// First table read from the settings XML. GetUpdateConfig caches it so the AutoUpdate
        /// increment, DSStart and PUID reads all share one loaded copy; it stays null when the file
        /// is missing or unreadable.
        /// </summary>
        DataTable dt_UpdateConfig;
        /// <summary>
        /// Database handler created lazily by MDB_Open and kept in this field; it is set back to
        /// null only when opening fails.
        /// </summary>
        private MDBHandler mdbHandler;

		/// <summary>
		/// Maps each material kind code to its sort key, which is the kind times 100 (Controller 3
		/// becomes 300). AddSortColumns copies these keys into the Material_KindIndex column, so
		/// rows come out as Outdoor 100, Indoor 200, EEV kit 201, Controller 300 and so on. Within
		/// one brand and series, every EEV kit row therefore comes right after the indoor rows,
		/// which is what lets CreateOutputInfoMaterialKindList overwrite pending indoor quantities.
		/// </summary>
		private SortedDictionary<int, int> Material_KindSort = new SortedDictionary<int, int>
		{
			{ MK_Outdoor,  MK_Outdoor * Material_KindSortMultiplier},
			{ MK_Indoor,  MK_Indoor * Material_KindSortMultiplier},
			{ MK_Controller,  MK_Controller * Material_KindSortMultiplier},
			{ MK_RemoteController,  MK_RemoteController * Material_KindSortMultiplier},
			{ MK_Pipe,  MK_Pipe * Material_KindSortMultiplier},
			{ MK_BranchKit_Haikan,  MK_BranchKit_Haikan * Material_KindSortMultiplier},
			{ MK_BranchKit_Bunkikan,  MK_BranchKit_Bunkikan * Material_KindSortMultiplier},
			{ MK_BranchKit_IndrOtdrBunkikan,  MK_BranchKit_IndrOtdrBunkikan * Material_KindSortMultiplier},
			{ MK_Options_IndrItem,  MK_Options_IndrItem * Material_KindSortMultiplier},
			{ MK_Options_Option,  MK_Options_Option * Material_KindSortMultiplier},
			{ MK_Refrigerant,  MK_Refrigerant * Material_KindSortMultiplier},
			{ MK_Adapter_Convertor,  MK_Adapter_Convertor * Material_KindSortMultiplier},
			{ MK_BranchBox,  MK_BranchBox * Material_KindSortMultiplier},
			{ MK_RbUnit,  MK_RbUnit * Material_KindSortMultiplier},
			{ MK_EEVKIT,  201}, //Sorted directly after INDR (INDRsort + 1)
			{ MK_Reducer,  MK_Reducer * Material_KindSortMultiplier},
		};

		//Sortvalue for MaterialKind = Material_KindSortMultiplier * MaterialKind;
		//This will sort output lists into Outdoor, Indoor, Controller, RemoteController, Pipe, and so on...
		private const int SortValueMax = 65535;
        /// <summary>
        /// Material kind codes as stored in the Material_kind column; they key both
        /// Material_KindSort and tagInfoMaterial_Kind.
        /// </summary>
        private const int MK_Outdoor = 1;
        private const int MK_Indoor = 2;
        private const int MK_Controller = 3;
        private const int MK_RemoteController = 4;
        private const int MK_Pipe = 5;
        private const int MK_BranchKit_Haikan = 6;
        private const int MK_BranchKit_Bunkikan = 7;
        private const int MK_BranchKit_IndrOtdrBunkikan = 8;
        private const int MK_Options_IndrItem = 9;
        private const int MK_Options_Option = 10;
        private const int MK_Refrigerant = 11;
        private const int MK_Adapter_Convertor = 12;
        private const int MK_BranchBox = 13;
        private const int MK_RbUnit = 14;
        private const int MK_EEVKIT = 15;
        private const int MK_Reducer = 16;

		/// <summary>
		/// Spacing between kind sort keys; a gap of 100 leaves room for a key such as the EEV kit's
		/// 201 between two kinds.
		/// </summary>
		private const int Material_KindSortMultiplier = 100;

		/// <summary>
		/// Element names for the output section; TAGNAME_SUFFIX_LIST is appended to a kind's tag,
		/// so OTDR becomes OTDR_LIST.
		/// </summary>
		private const string TAGNAME_BRANDLIST = "BRANDLIST";
        private const string TAGNAME_BRAND = "BRAND";
        private const string TAGNAME_BRANDNAME = "BRANDNAME";
        private const string TAGNAME_SERIESLIST = "SERIESLIST";
        private const string TAGNAME_SERIES = "SERIES";
        private const string TAGNAME_SERIESNAME = "SERIESNAME";
        private const string TAGNAME_SUFFIX_LIST = "_LIST";
        private const string TAGNAME_MDL = "MDL";
        private const string TAGNAME_QTY = "QTY";
        /// <summary>
        /// Key of the single entry in tagInfoBrandList, used to fetch the cached BRANDLIST element.
        /// </summary>
        private const int TAGNAME_BRAND_BRANDNAME = 0;

		/// <summary>
		/// Code and display name of the fallback brand, used whenever a brand code has no entry in
		/// the loaded brand table or its name is empty.
		/// </summary>
		private const string TAG_BRAND_KEY_OTHER = "127";
        private const string TAG_BRAND_VALUE_OTHER = "Other";

        /// <summary>
        /// Shared fallback brand entry for the output section. One instance is reused, so rows with
        /// unknown brands share one BRAND element under the current BRANDLIST. It is reset to null
        /// each time a new BRANDLIST is made.
        /// </summary>
        private TagInfo tagInfo_other;

        /// <summary>
        /// Category keys passed to Get_M_Category, quoted by StringAdd, to fetch the brand code
        /// table.
        /// </summary>
        private const string brandCategory = "0";
        private const string brandSubCategory = "0";
        private const string brandFurtherSubcategory = "1";
        /// <summary>
        /// Key of the single entry in tagInfoSeriesList and tagInfoSeriesValue.
        /// </summary>
        private const int TAGNAME_SERIES_SERIESNAME = 0;

		/// <summary>
		/// Nesting levels of the output section, outermost first; ClearXmlElemntContent takes a
		/// level and drops the cached elements of every level below it.
		/// </summary>
		private enum TagOrderEnum
		{
			TAGORDER_ENUM_DOCUMENT_ELEMENT,
			TAGORDER_ENUM_BRAND_LIST,
			TAGORDER_ENUM_BRAND_VALUE,
			TAGORDER_ENUM_SERIES_LIST,
			TAGORDER_ENUM_SERIES_VALUE,
			TAGORDER_ENUM_MATERIAL_KIND,
		};
		/// <summary>
		/// Table from level to cache map. It starts with null maps and is filled by
		/// InitXmlElemntContent at the start of each output pass.
		/// </summary>
		private SortedDictionary<int, SortedDictionary<int, TagInfo>> tagOrderList = new SortedDictionary<int, SortedDictionary<int, TagInfo>>
		{
			{ (int)TagOrderEnum.TAGORDER_ENUM_DOCUMENT_ELEMENT, null },
			{ (int)TagOrderEnum.TAGORDER_ENUM_BRAND_LIST, null },
			{ (int)TagOrderEnum.TAGORDER_ENUM_BRAND_VALUE, null },
			{ (int)TagOrderEnum.TAGORDER_ENUM_SERIES_LIST, null },
			{ (int)TagOrderEnum.TAGORDER_ENUM_SERIES_VALUE, null },
			{ (int)TagOrderEnum.TAGORDER_ENUM_MATERIAL_KIND, null },
		};

		/// <summary>
		/// Cache for the BRANDLIST element of the current OutputElement; its xmlElement stays null
		/// until the first equipment row of a date and count group creates it.
		/// </summary>
		private SortedDictionary<int, TagInfo> tagInfoBrandList = new SortedDictionary<int, TagInfo>
		{
			//<BRANDLIST> 0
			{ 0, new TagInfo(TAGNAME_BRANDLIST, TAGNAME_BRANDLIST, null) }
		};

		/// <summary>
		/// Brand code to a TagInfo holding the code and the brand's display name, loaded from the
		/// category table. Each entry's xmlElement caches that brand's BRAND element under the
		/// current BRANDLIST. Codes must be unique, because SortedDictionary.Add throws on a
		/// repeated key.
		/// </summary>
		private SortedDictionary<int, TagInfo> tagInfoBrandValueDictionary = new SortedDictionary<int, TagInfo>();

		/// <summary>
		/// Cache for the SERIESLIST element under the current BRAND. Its tagName is not used when
		/// the element is created; the element name comes from TAGNAME_SERIESLIST.
		/// </summary>
		private SortedDictionary<int, TagInfo> tagInfoSeriesList = new SortedDictionary<int, TagInfo>
		{
			{ 0, new TagInfo(TAGNAME_SERIES, TAGNAME_SERIES, null) }
		};

		/// <summary>
		/// Cache for the current SERIES element; it is dropped whenever the series name differs
		/// from the previous equipment row's.
		/// </summary>
		private SortedDictionary<int, TagInfo> tagInfoSeriesValue = new SortedDictionary<int, TagInfo>
		{
			{ 0, new TagInfo("", "", null) }
		};

		/// <summary>
		/// Per-kind tag names, plus the cached tag_LIST element under the current SERIES. The EEV
		/// kit kind shares the INDR tag because its rows are merged into the indoor list rather
		/// than written on their own. Reducer has an entry, but CreateOutputInfoMaterialKindList
		/// writes nothing for it.
		/// </summary>
		private SortedDictionary<int, TagInfo> tagInfoMaterial_Kind = new SortedDictionary<int, TagInfo>()
		{
			{ MK_Outdoor, new TagInfo("OTDR", "OTDR", null) },
			{ MK_Indoor, new TagInfo("INDR", "INDR", null) },
			{ MK_Controller, new TagInfo("CON", "CON", null) },
			{ MK_RemoteController, new TagInfo("RC", "RC", null) },
			{ MK_Pipe, new TagInfo("Pipe", "Pipe", null) },
			{ MK_BranchKit_Haikan, new TagInfo("BranchKit_Haikan", "BranchKit_Haikan", null) },
			{ MK_BranchKit_Bunkikan, new TagInfo("BranchKit_Bunkikan", "BranchKit_Bunkikan", null) },
			{ MK_BranchKit_IndrOtdrBunkikan, new TagInfo("BranchKit_IndrOtdrBunkikan", "BranchKit_IndrOtdrBunkikan", null) },
			{ MK_Options_IndrItem, new TagInfo("INOP", "INOP", null)},
			{ MK_Options_Option, new TagInfo("OP", "OP", null) },
			{ MK_Refrigerant, new TagInfo("Refrigerant", "Refrigerant", null) },
			{ MK_Adapter_Convertor, new TagInfo("ADA", "ADA", null) },
			{ MK_BranchBox, new TagInfo("BranchBox", "BranchBox", null) },
			{ MK_RbUnit, new TagInfo("RB", "RB", null) },
			{ MK_EEVKIT, new TagInfo("INDR", "INDR", null) },
			{ MK_Reducer, new TagInfo("Reducer", "Reducer", null)},
		};

		/// <summary>
		/// Keys for tagCreationInfoDict. Element order in the XML follows the order of the calls in
		/// CreateUserInfo, CreateUsageInfo and SetProjectInfo, not the order of this enum.
		/// </summary>
		private enum tagEnum
		{
			TAG_DATE,			//日付
			TAG_VRF_VERSION,	//VRFバージョン
			TAG_DISTRICT,		//地域
			TAG_LANGUAGE,		//言語
			TAG_ZONE,			//タイムゾーン
			TAG_BRAND,			//ブランド
			TAG_LANGUAGE_DAY,	//使用言語滞在日数
			TAG_AGREE_DAY,		//DXF出力指示機能使用滞在日数
			TAG_RAPID_MODE,		//操作モード
			TAG_OS,				//OS
			TAG_SP,				//サービスパック
			TAG_CULTURE,		//カルチャ
			TAG_NUMBER,			//数値フォーマット
			TAG_PUID,			//ユーザID
			TAG_COUNTRY,		//国
			TAG_OAU_PRE,
			TAG_DX_PRE,			//DXF出力
			TAG_DX_QUOTE_PRE,	//DXF見積もり
			TAG_AHU_PRE,		//AHU入力
			TAG_FUNIT_PRE,		//F仕様
			TAG_AUTOUP,			//自動アップデート試行回数
			TAG_DSCNT,			//データサーバー接続回数
			TAG_OUTPUTDAY,		//集計対象日
			TAG_OUTPUTCOUNT,	//集計回数
			TAG_PRJNM,			//工事名称
			TAG_BLDG,			//建物名称
			TAG_OUTBRA,			//アウトプットブランド
		};

		//タグ情報を作成する要素データ
		private SortedDictionary<tagEnum, TagCreationInfo> tagCreationInfoDict = new SortedDictionary<tagEnum, TagCreationInfo>
		{
			{ tagEnum.TAG_DATE, new TagCreationInfo("DATE", XmlNodeType.Text, string.Empty, typeof(string)) },
			{ tagEnum.TAG_VRF_VERSION, new TagCreationInfo("VRF_VERSION", XmlNodeType.Text, string.Empty, typeof(string)) },
			{ tagEnum.TAG_DISTRICT, new TagCreationInfo("DISTRICT", XmlNodeType.Text, "District", typeof(int)) },
			{ tagEnum.TAG_LANGUAGE, new TagCreationInfo("LANGUAGE", XmlNodeType.Text, "Language", typeof(int)) },
			{ tagEnum.TAG_ZONE, new TagCreationInfo("ZONE", XmlNodeType.Text, "Dst_Zone", typeof(int)) },
			{ tagEnum.TAG_BRAND, new TagCreationInfo("BRAND", XmlNodeType.Text, "Brand", typeof(int)) },
			{ tagEnum.TAG_LANGUAGE_DAY, new TagCreationInfo("LANGUAGE_DAY", XmlNodeType.Text, "CSVFldr", typeof(string)) },
			{ tagEnum.TAG_AGREE_DAY, new TagCreationInfo("AGREE_DAY", XmlNodeType.Text, "DXT1Fldr", typeof(string)) },
			{ tagEnum.TAG_RAPID_MODE, new TagCreationInfo("RAPID_MODE", XmlNodeType.Text, "Mode", typeof(int)) },
			{ tagEnum.TAG_OS, new TagCreationInfo("OS", XmlNodeType.Text, string.Empty, typeof(string)) },
			{ tagEnum.TAG_SP, new TagCreationInfo("SP", XmlNodeType.Text, string.Empty, typeof(string)) },
			{ tagEnum.TAG_CULTURE, new TagCreationInfo("CULTURE", XmlNodeType.Text, string.Empty, typeof(string)) },
			{ tagEnum.TAG_NUMBER, new TagCreationInfo("NUMBER", XmlNodeType.Text, string.Empty, typeof(string)) },
			{ tagEnum.TAG_PUID, new TagCreationInfo("PUID", XmlNodeType.Text, string.Empty, typeof(string)) },
			{ tagEnum.TAG_COUNTRY, new TagCreationInfo("COUNTRY", XmlNodeType.Text, string.Empty, typeof(string)) },
			{ tagEnum.TAG_OAU_PRE, new TagCreationInfo("OAU_PRE", XmlNodeType.Text, "OAU_Use", typeof(int)) },
			{ tagEnum.TAG_DX_PRE, new TagCreationInfo("DX_PRE", XmlNodeType.Text, "DX_Use", typeof(int)) },
			{ tagEnum.TAG_DX_QUOTE_PRE, new TagCreationInfo("DX_QUOTE_PRE", XmlNodeType.Text, "Incrd_Estimate_DX", typeof(int)) },
			{ tagEnum.TAG_AHU_PRE, new TagCreationInfo("AHU_PRE", XmlNodeType.Text, "Hexc_Volume", typeof(int)) },
			{ tagEnum.TAG_FUNIT_PRE, new TagCreationInfo("FUNIT_PRE", XmlNodeType.Text, "FutureUnit_Use", typeof(int)) },
			{ tagEnum.TAG_AUTOUP, new TagCreationInfo("AUTOUP", XmlNodeType.Text, string.Empty, typeof(int)) },
			{ tagEnum.TAG_DSCNT, new TagCreationInfo("DSCNT", XmlNodeType.Text, string.Empty, typeof(int)) },
			{ tagEnum.TAG_OUTPUTDAY, new TagCreationInfo("OUTPUTDAY", XmlNodeType.Text, string.Empty, typeof(string)) },
			{ tagEnum.TAG_OUTPUTCOUNT, new TagCreationInfo("OUTPUTCOUNT", XmlNodeType.Text, string.Empty, typeof(int)) },
			{ tagEnum.TAG_PRJNM, new TagCreationInfo("PRJNM", XmlNodeType.CDATA, string.Empty, typeof(string)) },
			{ tagEnum.TAG_BLDG, new TagCreationInfo("BLDG", XmlNodeType.Text, string.Empty, typeof(int)) },
			{ tagEnum.TAG_OUTBRA, new TagCreationInfo("OUTBRA", XmlNodeType.Text, string.Empty, typeof(int)) }
		};

		#endregion
		#region Public:Method

		// 地域のログ出力要否を判定
		public bool CheckNewAutoUpdateLogRequired( int iPreferenceDistrict )
        {
            // Returns true only when all of these hold: the database opens, the district table for
            // the given district has at least one row, and that first row's Log_Flag converts to
            // 0. A null table, no rows, any other flag value or any exception gives false. The
            // finally block closes the database on every path, including the early return.
            try
            {
                if (!MDB_Open())
                {
                    return false;
                }
                System.Data.DataTable districtList = mdbHandler.Get_M_MDBDistrict(iPreferenceDistrict);
                if (districtList != null)
                {
                    DataView districtView = new DataView(districtList);
                    if (districtView.Count > 0)
                    {
						if (Convert.ToInt32(districtView[0]["Log_Flag"]) == 0)
						{
							return true;
						}
					}
                }
            }
            catch (Exception)
            {
                //異常処理
            }
            finally
            {
                MDB_Close();
            }
            return false;
        }

        public string ProcessNewAutoUpdateLog(int rapidMode)
        {
            // Returns the saved file name. It returns an empty string when the user ID is missing,
            // the database does not open, a section builder reports failure, or any exception
            // occurs, since the catch swallows it. The file name has no directory, so Save writes
            // it relative to the process's current directory.
            string saveFileName = string.Empty;
            try
            {

                //ユーザー特定用情報取得
                string sPUID = GetPUID();
                // Without a user ID no log is made, since the file name is built from it.
                if (sPUID == string.Empty)
                {
                    return string.Empty;
                }

                //ログファイル名に使用する情報取得
                saveFileName = GetLogFileName(sPUID);

                //MDBOpen
                if (!MDB_Open())
                {
                    return string.Empty;
                }

                // Each brand row becomes a TagInfo holding the code and the Value column's display
                // name. CreateUserInfo, SetProjectInfo and the brand list use these entries to
                // turn brand codes into names.
                System.Data.DataTable dtBrandList = mdbHandler.Get_M_Category(StringAdd(brandCategory), StringAdd(brandSubCategory), StringAdd(brandFurtherSubcategory));
                foreach (System.Data.DataRow dr in dtBrandList.Rows)
                {
                    int iBrand = Convert.ToInt32(dr["Code"]);
                    TagInfo brandTagInfo = new TagInfo(iBrand.ToString(), dr["Value"].ToString(), null);
                    tagInfoBrandValueDictionary.Add(iBrand, brandTagInfo);
                }

                //xmlファイルの初期化
                XmlDocument xmlDocument = new XmlDocument();
                //ドキュメント要素として"DocumentElement"を追加
                XmlElement documentElement = xmlDocument.CreateElement("DocumentElement");
                // The declaration is inserted before the root after the root is appended, so it
                // ends up as the first node of the saved file.
                xmlDocument.AppendChild(documentElement);
                XmlDeclaration xmlDeclaration = xmlDocument.CreateXmlDeclaration("1.0", "UTF-8", "yes");
                XmlElement root = xmlDocument.DocumentElement;
                xmlDocument.InsertBefore(xmlDeclaration, root);

                //xml出力ユーザー情報
                if (!CreateUserInfo(xmlDocument, documentElement, rapidMode, sPUID))
                {
                    return string.Empty;
                }
                //xml出力利用状態情報
                if (!CreateUsageInfo(xmlDocument, documentElement))
                {
                    return string.Empty;
                }

                //xml出力集計情報出力
                if (!CreateOutputInfo(xmlDocument, documentElement, mdbHandler))
                {
                    return string.Empty;
                }

                //ファイル生成
                xmlDocument.Save(saveFileName);

                //MDBClose
                MDB_Close();
                return saveFileName;
            }
            catch (Exception)
            {

            }
            return string.Empty;
        }

        /// <summary>
        /// Opens the database file named by FTP_Util._VRF_MDB, in the executable's folder, only
        /// when no handler is held. An existing handler is kept, and the method returns true
        /// without calling its MDB_Open again. A nonzero return code or an exception discards the
        /// new handler and returns false.
        /// </summary>
        private bool MDB_Open()
        {
            try
            {
                if (mdbHandler == null)
                {
                    string pathMDB = Application.StartupPath + "/" + FTP_Util._VRF_MDB;
                    mdbHandler = new MDBHandler();
                    mdbHandler.mgs_Access = pathMDB;
                    if (mdbHandler.MDB_Open() != 0)
                    {
                        mdbHandler = null;
                        return false;
                    }
                }

            }
            catch (Exception)
            {
                mdbHandler = null;
                return false;
            }

            return true;
        }

        private void MDB_Close()
        {
            // Closes through the handler but leaves the field set, so the next MDB_Open reuses
            // this object.
            if (mdbHandler != null)
            {
                mdbHandler.MDB_Close();
            }
        }

        #endregion
        #region Private:CreateXML

        #region Private:XMLCreation

        /// <summary>
        /// Appends an element named by the tag's TagCreationInfo to parentElement and fills its
        /// text. A non-empty sValue, or any sValue when allowNull is set, is used directly unless
        /// fForceCheckPreference is true. Otherwise the preference column decides: with force set,
        /// sValue is written only if the table has that column, which is how RAPID_MODE depends on
        /// a Mode column; without force, row 0's value is read. The element is always created, but
        /// a text or CDATA node is added only for a non-empty result.
        /// </summary>
        private void createTagByTagCreationInfo(XmlDocument xmlDocument, XmlElement parentElement, DataTable dt_preference, tagEnum tagCreationInfoNum, string sValue, bool fForceCheckPreference, bool allowNull = false)
        {
            XmlElement tempElement;
            XmlNode tempNode;
            string strTag = string.Empty;
            if (tagCreationInfoDict.ContainsKey(tagCreationInfoNum))
            {
                TagCreationInfo creationInfo = tagCreationInfoDict[tagCreationInfoNum];
                tempElement = xmlDocument.CreateElement(creationInfo.tagName);
                parentElement.AppendChild(tempElement);
                // TAG_DATE passes today's date with allowNull true, so this branch writes it.
                // TAG_LANGUAGE passes an empty string with allowNull false, so its value comes
                // from the Language column.
                if (((sValue != null && sValue != string.Empty) | allowNull) && !fForceCheckPreference)
                {
					strTag = sValue;
				}
                else
                {
                    // The empty-name test runs first and short-circuits, so tags with no column,
                    // such as OUTPUTDAY, never touch dt_preference and accept a null table.
                    if ((creationInfo.columnName != string.Empty) && (dt_preference.Columns.Contains(creationInfo.columnName)))
                    {
                        if (fForceCheckPreference)
                        {
                            strTag = sValue;
                        }
                        else
                        {
                            // Only the first preference row is read; a database null gives an
                            // empty string from ToString, and so no text node.
                            object objTag = dt_preference.Rows[0][creationInfo.columnName];
							if (objTag != null)
							{
								strTag = objTag.ToString();
								//言語導入日および正規版初回起動日はMDBにString型で保存されているため、ToGregorianを使用します。
								if (tagCreationInfoNum == tagEnum.TAG_LANGUAGE_DAY || tagCreationInfoNum == tagEnum.TAG_AGREE_DAY)
								{
									// DateTime.Parse reads the stored text in the current culture;
									// GetGregorianDate then rewrites it as yyyy/MM/dd.
									DateTime date = DateTime.Parse(strTag);
									strTag = GetGregorianDate(date);
								}
							}
						}
					}
					else
                    {
                        // Every type branch gives an empty value, so the type field does not
                        // change the output.
                        if (creationInfo.type == typeof(int))
                        {
                            strTag = string.Empty;
                        }
                        else if (creationInfo.type == typeof(string))
                        {
                            strTag = string.Empty;
                        }
                        else
                        {
                            strTag = string.Empty;
                        }
                    }
                }
                // An empty value leaves an empty element, such as an empty COUNTRY element for a
                // two-letter culture name.
                if ((strTag != null) && (strTag != string.Empty))
                {
                    // CreateNode with the tag's node type makes a CDATA section for PRJNM and a
                    // plain text node for every other tag.
                    tempNode = xmlDocument.CreateNode(creationInfo.xmlNodeType, "", "");
                    tempNode.Value = strTag;
                    tempElement.AppendChild(tempNode);
                }
            }
        }

        //タグ作成（ユーザー情報）
        private bool CreateUserInfo(XmlDocument xmlDocument, XmlElement documentElement, int rapidMode, string sPUID)
        {
            // Writes the UserElement section after a comment node, with tags in the order of the
            // calls below. Values come from the arguments, system queries, or the first row of the
            // shared preference table FTP_Util._dtPrefernce. That table needs at least one row and
            // a Brand column, because the BRAND tag reads them directly. Returns true on every
            // path that does not throw.
            XmlElement tempElement;
            XmlNode tempNode;
            //コメント作成
            XmlComment comment = xmlDocument.CreateComment("User Information");
            documentElement.AppendChild(comment);
            XmlElement userElement = xmlDocument.CreateElement("UserElement");
            //ユーザー要素タグを作成して登録
            documentElement.AppendChild(userElement);

            System.Data.DataTable dtLogPreference = FTP_Util._dtPrefernce;

            //日付
            createTagByTagCreationInfo(xmlDocument, userElement, dtLogPreference, tagEnum.TAG_DATE, GetGregorianDate(DateTime.Now), false, true);

            //VRFバージョン
            createTagByTagCreationInfo(xmlDocument, userElement, dtLogPreference, tagEnum.TAG_VRF_VERSION, FTP_Util.GetVRFVersion(), false, true);

            //言語
            createTagByTagCreationInfo(xmlDocument, userElement, dtLogPreference, tagEnum.TAG_LANGUAGE, string.Empty, false, false);

            //地域
            createTagByTagCreationInfo(xmlDocument, userElement, dtLogPreference, tagEnum.TAG_DISTRICT, string.Empty, false, false);

            //タイムゾーン
            createTagByTagCreationInfo(xmlDocument, userElement, dtLogPreference, tagEnum.TAG_ZONE, string.Empty, false, false);

            //ブランド
            tempElement = xmlDocument.CreateElement(TAGNAME_BRAND);
            // BRAND is written by hand so the preference's brand code becomes a display name; an
            // unknown code or an empty name falls back to a fresh Other entry.
            userElement.AppendChild(tempElement);
            tempNode = xmlDocument.CreateNode(XmlNodeType.Text, "", "");
            TagInfo tagBrand;
            // TryGetValue leaves tagBrand null for a missing code, and GetBrandTagInfo handles
            // that case.
            tagInfoBrandValueDictionary.TryGetValue(Convert.ToInt32(dtLogPreference.Rows[0]["Brand"]), out tagBrand);
            TagInfo targetBrand = GetBrandTagInfo(tagBrand);
            tempNode.Value = targetBrand.tagName;
            tempElement.AppendChild(tempNode);


            //言語滞在日数
            createTagByTagCreationInfo(xmlDocument, userElement, dtLogPreference, tagEnum.TAG_LANGUAGE_DAY, string.Empty, false, false);

            //DXF出力指示機能使用滞在日数
            createTagByTagCreationInfo(xmlDocument, userElement, dtLogPreference, tagEnum.TAG_AGREE_DAY, string.Empty, false, false);

            //操作モード
            createTagByTagCreationInfo(xmlDocument, userElement, dtLogPreference, tagEnum.TAG_RAPID_MODE, rapidMode.ToString(), true, true);

            //OS
            string osCaption = string.Empty;
            // Both OS strings stay null if WMI returns no instance; with allowNull set, the tags
            // are then written empty.
            string osVersion = string.Empty;
            GetOSInfo(out osCaption, out osVersion);
            createTagByTagCreationInfo(xmlDocument, userElement, dtLogPreference, tagEnum.TAG_OS, osCaption, false, true);

            //SP
            createTagByTagCreationInfo(xmlDocument, userElement, dtLogPreference, tagEnum.TAG_SP, osVersion, false, true);

            //CULTURE
            string osCultureName = CultureInfo.CurrentCulture.Name;
            createTagByTagCreationInfo(xmlDocument, userElement, dtLogPreference, tagEnum.TAG_CULTURE, osCultureName, false, true);

            //NUMBER
            createTagByTagCreationInfo(xmlDocument, userElement, dtLogPreference, tagEnum.TAG_NUMBER, GetNumberFormat(), false, true);

            //PUID
            createTagByTagCreationInfo(xmlDocument, userElement, dtLogPreference, tagEnum.TAG_PUID, sPUID, false, true);

            // COUNTRY is the last two characters of a culture name at least five characters long:
            // ja-JP gives JP and zh-Hans-CN gives CN. Shorter names, such as en or the empty
            // invariant name, give an empty tag.
            string countryName = string.Empty;
            int iLength = 0;
            if (osCultureName != null)
            {
                iLength = osCultureName.Length;
            }
            if (iLength >= 5)
            {
                countryName = osCultureName.Substring(osCultureName.Length - 2, 2);
            }
            createTagByTagCreationInfo(xmlDocument, userElement, dtLogPreference, tagEnum.TAG_COUNTRY, countryName, false, true);
            return true;
        }

        //タグ作成（利用状況）
        private bool CreateUsageInfo(XmlDocument xmlDocument, XmlElement documentElement)
        {
            //コメント作成
            XmlComment comment = xmlDocument.CreateComment("Usage Information");
            // Writes the UsageElement section. The five feature tags read preference columns,
            // while AUTOUP and DSCNT come from the settings table. Because allowNull is false, an
            // empty count falls through to the column check, which yields an empty tag since those
            // tags name no column. GetAutoUpdateCount also increments the stored counter and
            // rewrites the settings file, so every call that reaches it raises AUTOUP by one.
            documentElement.AppendChild(comment);
            XmlElement usageElement = xmlDocument.CreateElement("UsageElement");
            //利用状況要素タグを作成して登録
            documentElement.AppendChild(usageElement);

            //登録されているプリファレンス内から情報を取得して作成
            createTagByTagCreationInfo(xmlDocument, usageElement, FTP_Util._dtPrefernce, tagEnum.TAG_OAU_PRE, string.Empty, false);
            createTagByTagCreationInfo(xmlDocument, usageElement, FTP_Util._dtPrefernce, tagEnum.TAG_DX_PRE, string.Empty, false);
            createTagByTagCreationInfo(xmlDocument, usageElement, FTP_Util._dtPrefernce, tagEnum.TAG_DX_QUOTE_PRE, string.Empty, false);
            createTagByTagCreationInfo(xmlDocument, usageElement, FTP_Util._dtPrefernce, tagEnum.TAG_AHU_PRE, string.Empty, false);
            createTagByTagCreationInfo(xmlDocument, usageElement, FTP_Util._dtPrefernce, tagEnum.TAG_FUNIT_PRE, string.Empty, false);

            //Logファイル作成前にUpdate Passファイルを更新して最新の情報をインクリメント
            createTagByTagCreationInfo(xmlDocument, usageElement, FTP_Util._dtPrefernce, tagEnum.TAG_AUTOUP, GetAutoUpdateCount(), false);

            createTagByTagCreationInfo(xmlDocument, usageElement, FTP_Util._dtPrefernce, tagEnum.TAG_DSCNT, GetDSStartCount(), false);
            return true;
        }

        //タグ作成（集計情報）
        private bool CreateOutputInfo(XmlDocument xmlDocument, XmlElement documentElement, MDBHandler mdbHandler)
        {
            // Writes the OutputElements section from the totalization table. Within one date and
            // count, the sort puts the OutID 10 row before the 11 and 100 rows. The 10 row
            // supplies brand and series text (the project name), the 11 row writes the project
            // header through SetProjectInfo, and the 100 rows are equipment lines. Each new date
            // and count pair adds a comment and a new OutputElement, and rows with other OutID
            // values are skipped. Indoor models still pending when the rows end are written before
            // returning true.
            XmlComment comment = xmlDocument.CreateComment("Output Information");
            documentElement.AppendChild(comment);
            XmlElement outputElements = xmlDocument.CreateElement("OutputElements");
            documentElement.AppendChild(outputElements);

            String systemDate = System.DateTime.Now.AddYears(-20).ToString("yyyy/MM/dd");

            //Logファイルに必要な情報を判断し、作成
            string lastDate = systemDate;
            // The first row opens an OutputElement unless its day text equals the start date set
            // below, which is 20 years back, and its count is -1.
            int lastCount = -1;
            string lastSeries = string.Empty;


            DateTime dateTime = System.DateTime.Now;
            dateTime = dateTime.AddYears(-20);
            lastDate = dateTime.ToString("yyyy/MM/dd");

            // AddSortColumns adds the sort column to the table returned here as well as to the
            // copy the view is built on.
            DataTable dt_TotalizationUnit = mdbHandler.Get_TotalizationUnit();

            //部材種別の並び順用の列を追加して並び替え
            DataView dv = new DataView(AddSortColumns(dt_TotalizationUnit));
            // OutID must sort before brand and series, so a group's 10 and 11 rows are read before
            // its 100 rows. The 100 rows of one brand and one series must also be contiguous, so
            // each BRAND and SERIES element is made once.
            string sort = "OutDay, OutCnt, OutID, brand, series, Material_KindIndex, model_id";
            dv.Sort = sort;
            XmlElement outputElement = null;
            string strOutDay;
            int iOutCnt;
            int iOutID;
            int iBrand = 0;
            string sSeries = string.Empty;
            string sProInfo = string.Empty;
            SortedDictionary<int, string> dict_Indoor = new SortedDictionary<int, string>();
            bool fClearTopXmlElements = false;
            XmlElement indoorParentElement = null;

            //インデックスオブジェクト生成
            InitXmlElemntContent();
            for (int i = 0; i < dv.Count; i++)
            {
                strOutDay = dv[i]["OutDay"].ToString();
                iOutCnt = Convert.ToInt32(dv[i]["OutCnt"]);
                // Runs for every row, so an OutDay that Convert.ToDateTime cannot read throws and
                // ends the whole log build.
                string strGregorianDate = GetGregorianDate(strOutDay);

                if ((lastDate != strOutDay) || (lastCount != iOutCnt))
                {
                    //日付・カウントが切り替わったら出力要素を作り直し
                    lastDate = strOutDay;
                    lastCount = iOutCnt;
                    XmlComment commentDateCnt;
                    string sComment = "Output Information: date<" + strGregorianDate + ">, count<" + iOutCnt + ">";
                    commentDateCnt = xmlDocument.CreateComment(sComment);
                    outputElements.AppendChild(commentDateCnt);
                    outputElement = xmlDocument.CreateElement("OutputElement");
                    outputElements.AppendChild(outputElement);
                    // Tells the next equipment row to drop all cached elements, so a fresh
                    // BRANDLIST is built under this OutputElement.
                    fClearTopXmlElements = true;
                }

                iOutID = Convert.ToInt32(dv[i]["OutID"]);
                if (iOutID == 10)
                {
                    // Brand and series carry over into later groups that lack an OutID 10 row.
                    iBrand = Convert.ToInt32(dv[i]["brand"]);
                    sSeries = dv[i]["proinfo"].ToString();
                    // Indoor models pending from the previous group are written to their old
                    // parent before this group's rows begin.
                    if (indoorParentElement != null)
                    {
                        CreateOutputInfoIndoor(xmlDocument, indoorParentElement, dict_Indoor);
                        indoorParentElement = null;
                    }
                    continue;
                }

                if (iOutID == 11)
                {
                    // The 11 row's proinfo is the building text. The project name is the series
                    // text kept from the 10 row, and both go to SetProjectInfo together.
                    sProInfo = dv[i]["proinfo"].ToString();

                    //プロジェクト情報の母艦の要素生成
                    SetProjectInfo(xmlDocument, outputElement, strGregorianDate, iOutCnt, sSeries, sProInfo, iBrand);
                    continue;
                }
                
                //プロジェクト機器情報
                if (iOutID == 100)
                {
                    CreateOutputInfoUnderDateAndCount(xmlDocument, outputElement, dv[i], fClearTopXmlElements, dict_Indoor, ref indoorParentElement, ref lastSeries);
                    // Only the first equipment row of a group clears the caches.
                    fClearTopXmlElements = false;
                }
            }

            if(indoorParentElement != null)
            {
                CreateOutputInfoIndoor(xmlDocument, indoorParentElement, dict_Indoor);
                indoorParentElement = null;
            }
            return true;
        }

        /// <summary>
        /// Reads one equipment row (brand, series, kind, model and quantity) and hands it down the
        /// BRANDLIST chain. When fClearTopXmlElements is set, every cached element is dropped
        /// first, so nothing from the previous OutputElement is reused. The pending indoor map and
        /// its parent are left alone here; the brand or series step below writes them out when it
        /// creates a new element.
        /// </summary>
        private void CreateOutputInfoUnderDateAndCount(XmlDocument xmlDocument, XmlElement outputElement, DataRowView dvRow_TotalizationUnit, bool fClearTopXmlElements, SortedDictionary<int, string> indoorDict, ref XmlElement indoorParentElement, ref string previousSeries)
        {
            int iBrand = Convert.ToInt32(dvRow_TotalizationUnit["Brand"]);
            string series = dvRow_TotalizationUnit["Series"].ToString();
            int iMaterial_kind = Convert.ToInt32(dvRow_TotalizationUnit["Material_kind"]);
            string model_id = dvRow_TotalizationUnit["model_id"].ToString();
            string qty = dvRow_TotalizationUnit["qty"].ToString();

            XmlElement tempParentElement = outputElement;
            //メンバーの初期化
            if (fClearTopXmlElements)
            {
                ClearXmlElemntContent(TagOrderEnum.TAGORDER_ENUM_DOCUMENT_ELEMENT);
            }
            CreateOutputInfoBrandList(xmlDocument, tempParentElement, iBrand, series, ref previousSeries, iMaterial_kind, model_id, qty, indoorDict, ref indoorParentElement);

            return;
        }

        /// <summary>
        /// Finds or creates BRANDLIST under the OutputElement, then finds or creates this code's
        /// BRAND under it, with its BRANDNAME text. Creating a BRANDLIST clears all brand, series
        /// and kind caches and the shared Other entry. Creating a BRAND first writes pending indoor
        /// models into their old parent, then clears the series and kind caches and the indoor map.
        /// Finally it records this row's series as previousSeries for the next row.
        /// </summary>
        private void CreateOutputInfoBrandList(XmlDocument xmlDocument, XmlElement parentElement, int iBrand, string series, ref String previousSeries, int iMaterial_kind, string sModel, string sQty, SortedDictionary<int, string> indoorDict, ref XmlElement indoorParentElement)
        {
            XmlElement element = null;
            XmlElement nameElement = null;
            XmlNode node = null;
            TagInfo tempTagInfo = tagInfoBrandList[TAGNAME_BRAND_BRANDNAME];
            //<BRANDLIST>
            //  <BRAND>
            if (tempTagInfo.xmlElement == null)
            {
                //<BRANDLIST>要素は作って良い

                //<BRANDLIST>要素を作る
                element = xmlDocument.CreateElement(tempTagInfo.tagName);
                parentElement.AppendChild(element);
                //<BRANDLIST>要素を保存
                tempTagInfo.xmlElement = element;
                //<BRANDLIST>要素より子要素のxmlElementを初期化
                ClearXmlElemntContent(TagOrderEnum.TAGORDER_ENUM_BRAND_LIST);

                //<BRAND>メンバー初期化
                tagInfo_other = null;
            }
            else
            {
                //<BRANDLIST>要素は作れない
                element = tempTagInfo.xmlElement;
            }
            parentElement = element;

			//<BRANDNAME>
			tagInfoBrandValueDictionary.TryGetValue(iBrand, out tempTagInfo);
            // With addEntry true, unknown codes get the shared Other entry, so all such rows land
            // in one BRAND element until the next BRANDLIST.
            tempTagInfo = GetBrandTagInfo(tempTagInfo, true);
            if (tempTagInfo.xmlElement == null)
            {
                //<BRAND>要素は作って良い

                //<BRAND>要素を作る
                element = xmlDocument.CreateElement(TAGNAME_BRAND);
                parentElement.AppendChild(element);
                //<BRAND>要素を保存
                tempTagInfo.xmlElement = element;

                //<BRANDNAME>要素を作る
                nameElement = xmlDocument.CreateElement(TAGNAME_BRANDNAME);
                element.AppendChild(nameElement);

                node = xmlDocument.CreateNode(XmlNodeType.Text, "", "");
                node.Value = tempTagInfo.tagName;
                nameElement.AppendChild(node);

                //<BRANDNAME>要素を保存
                tempTagInfo.xmlElement = element;

                //<BRAND>要素より子要素のxmlElementを初期化
                if (indoorParentElement != null)
                {
                    CreateOutputInfoIndoor(xmlDocument, indoorParentElement, indoorDict);
                    indoorParentElement = null;
                }
                ClearXmlElemntContent(TagOrderEnum.TAGORDER_ENUM_BRAND_VALUE);
                indoorDict.Clear();
            }
            else
            {
                //<BRAND>要素は作れない
                element = tempTagInfo.xmlElement;
            }
            parentElement = element;

			//<SERIESLIST>
			CreateOutputInfoSeriesList(xmlDocument, parentElement, series, ref previousSeries, iMaterial_kind, sModel, sQty, indoorDict, ref indoorParentElement);

			// Set after the whole chain runs, so CreateOutputInfoSeriesList compared against the
			// previous row's series.
			previousSeries = series;
		}

        /// <summary>
        /// Finds or creates SERIESLIST under the current BRAND, then the SERIES element. A series
        /// name that differs from the previous row's drops the cached SERIES, so rows A, A, B give
        /// one SERIES for A with two lines and a new SERIES for B. A new SERIES first writes
        /// pending indoor models to their old parent, then clears the kind caches and the indoor
        /// map. The row then goes to the kind step.
        /// </summary>
        private void CreateOutputInfoSeriesList(XmlDocument xmlDocument, XmlElement parentElement, string series, ref String previousSeries, int iMaterial_kind, string sModel, string sQty, SortedDictionary<int, string> indoorDict, ref XmlElement indoorParentElement)
        {
            XmlElement element = null;
            XmlElement nameElement = null;
            XmlNode node = null;
            TagInfo tempTagInfo = null;
            tempTagInfo = tagInfoSeriesList[TAGNAME_SERIES_SERIESNAME];
            if (tempTagInfo.xmlElement == null)
            {
                //<SERIESLIST>要素は作って良い

                //<SERIESLIST>要素を作る
                element = xmlDocument.CreateElement(TAGNAME_SERIESLIST);
                parentElement.AppendChild(element);
                //<SERIESLIST>要素を保存
                tempTagInfo.xmlElement = element;
                //<SERIESLIST>要素より子要素のxmlElementを初期化
                ClearXmlElemntContent(TagOrderEnum.TAGORDER_ENUM_SERIES_LIST);
            }
            else
            {
                //<SERIESLIST>要素は作れない
                element = tempTagInfo.xmlElement;
            }

            parentElement = element;
            if (tagInfoSeriesValue.ContainsKey(TAGNAME_SERIES_SERIESNAME))
            {
                tempTagInfo = tagInfoSeriesValue[TAGNAME_SERIES_SERIESNAME];

				//前シリーズ名と同一なら<SERIES>要素を使い回す
				//前シリーズ名と違ったら<SERIES>を作り直し、MaterialKind(部材情報)はその直下に保存する
				if (series != previousSeries)
				{
					tempTagInfo.xmlElement = null;
				}
                if (tempTagInfo.xmlElement == null)
                {
                    //<SERIES>要素は作って良い

                    if (indoorParentElement != null)
                    {
                        CreateOutputInfoIndoor(xmlDocument, indoorParentElement, indoorDict);
                        indoorParentElement = null;
                    }

                    //<SERIES>要素を作る
                    element = xmlDocument.CreateElement(TAGNAME_SERIES);

                    parentElement.AppendChild(element);

                    //<SERIES>要素を保存
                    tempTagInfo.xmlElement = element;

                    //<SERIESNAME>要素を作る
                    nameElement = xmlDocument.CreateElement(TAGNAME_SERIESNAME);
                    element.AppendChild(nameElement);

                    node = xmlDocument.CreateNode(XmlNodeType.Text, "", "");
                    node.Value = series;
                    nameElement.AppendChild(node);

                    //<SERIES>要素を保存
                    tempTagInfo.xmlElement = element;

                    //<SERIES>要素より子要素のxmlElementを初期化
                    ClearXmlElemntContent(TagOrderEnum.TAGORDER_ENUM_SERIES_VALUE);
                    indoorDict.Clear();
                }
                else
                {
                    //<SERIES>要素は作れない
                    element = tempTagInfo.xmlElement;
                }

                parentElement = element;
                CreateOutputInfoMaterialKindList(xmlDocument, parentElement, iMaterial_kind, sModel, sQty, indoorDict, ref indoorParentElement);
            }
        }

        /// <summary>
        /// Routes one equipment row by kind. Pipe, branch kit, refrigerant and branch box rows are
        /// dropped, as are Reducer rows and any kind without a case. Outdoor rows are written at
        /// once. Indoor rows are held in the model-keyed map, with their parent, so EEV kit rows
        /// that sort right after them can replace the quantity. Controller, remote controller,
        /// option, adapter and RB rows first write out the held indoor models, so the INDR list
        /// comes before them, and are then written.
        /// </summary>
        private void CreateOutputInfoMaterialKindList(XmlDocument xmlDocument, XmlElement parentElement, int iMaterial_kind, string sModel, string sQty, SortedDictionary<int, string> indoorDict, ref XmlElement indoorParentElement)
        {
            if (!tagInfoMaterial_Kind.ContainsKey(iMaterial_kind))
            {
                return;
            }

			int modelstr;
			try
			{
				// modelstr is -1 when the model text is not an integer; only the EEV kit case uses
				// it.
				modelstr = Convert.ToInt32(sModel);
			}
			catch(Exception)
			{
				modelstr = -1;
			}

			switch(iMaterial_kind)
			{
                case MK_Pipe:
                case MK_BranchKit_Haikan:
                case MK_BranchKit_Bunkikan:
                case MK_BranchKit_IndrOtdrBunkikan:
                case MK_Refrigerant:
                case MK_BranchBox:
					break;
                case MK_Indoor:
					// This case converts the model without a fallback and uses Add, so a
					// non-numeric model or a model already held throws.
					indoorDict.Add(Convert.ToInt32(sModel), sQty);
					indoorParentElement = parentElement;
					break;
                case MK_EEVKIT:
					// Example: indoor model 12 is held with qty 3, then an EEV kit row for model
					// 12 with qty 5 leaves 12 mapped to 5. An EEV kit with no matching indoor
					// model adds its own entry, later written as an INDR line.
					if(indoorDict.ContainsKey(modelstr))
					{
						indoorDict[modelstr] = sQty;
					}
					else
					{
						indoorDict.Add(modelstr, sQty);
					}
					indoorParentElement = parentElement;
					break;
				case MK_Outdoor:
					CreateOutputInfoMaterialKind(xmlDocument, parentElement, iMaterial_kind, sModel, sQty);
					break;
				case MK_Controller:
				case MK_RemoteController:
				case MK_Options_IndrItem:
				case MK_Options_Option:
				case MK_Adapter_Convertor:
				case MK_RbUnit:
                    //保留中のIndoorを先に記録する
                    CreateOutputInfoIndoor(xmlDocument, parentElement, indoorDict);
					indoorParentElement = null;
					CreateOutputInfoMaterialKind(xmlDocument, parentElement, iMaterial_kind, sModel, sQty);
					break;
				default:
					break;
			}
        }

        /// <summary>
        /// Writes each held model as an INDR line in ascending model number, since the map is
        /// sorted, then empties the map. Does nothing when no model is held.
        /// </summary>
        private void CreateOutputInfoIndoor(XmlDocument xmlDocument, XmlElement parentElement, SortedDictionary<int, string> indoorDict)
        {
            if(indoorDict.Count > 0)
            {
                foreach(var model in indoorDict)
                {
                    CreateOutputInfoMaterialKind(xmlDocument, parentElement, MK_Indoor, model.Key.ToString(), model.Value);
                }
                indoorDict.Clear();
            }
            return;
        }

        /// <summary>
        /// Appends one kind line, with MDL and QTY, inside the kind's tag_LIST element; for
        /// example, an OTDR line goes inside OTDR_LIST. The list element is created under
        /// parentElement only when the kind has no cached one. A cached list is reused whatever
        /// parentElement is, which is why the kind caches are cleared whenever a new SERIES or
        /// BRAND is made. The kind must be a key of tagInfoMaterial_Kind, or the indexer throws.
        /// </summary>
        private void CreateOutputInfoMaterialKind(XmlDocument xmlDocument, XmlElement parentElement, int iMaterial_kind, string sModel, string sQty)
        {
            XmlElement element= null;
            string kinds = string.Empty;
            //<MATERIAL_KIND_LIST>（<MATERIAL_KIND>も含む）
            if (tagInfoMaterial_Kind[iMaterial_kind].xmlElement == null)
            {
                //<MATERIAL_KIND_LIST>要素は作って良い
                kinds = tagInfoMaterial_Kind[iMaterial_kind].tagName + TAGNAME_SUFFIX_LIST;
                //<MATERIAL_KIND_LIST>要素を作る
                element = xmlDocument.CreateElement(kinds);
                parentElement.AppendChild(element);
                //<MATERIAL_KIND_LIST>要素を保存
                tagInfoMaterial_Kind[iMaterial_kind].xmlElement = element;
            }
            else
            {
                //<MATERIAL_KIND_LIST>要素は作れない
                element = tagInfoMaterial_Kind[iMaterial_kind].xmlElement;
            }
            parentElement = element;

            //<MATERIAL_KIND>
            element = xmlDocument.CreateElement(tagInfoMaterial_Kind[iMaterial_kind].tagName);
            parentElement.AppendChild(element);

            //<MDL>
            //<QTY>
            SetMaterialKindChildElement(xmlDocument, element, sModel, sQty);
        }

        /// <summary>
        /// Drops the cached element of every entry in the given map, the same work
        /// ClearXmlElemntContentValue does.
        /// </summary>
        private void ClearXmlElemnts(SortedDictionary<int, TagInfo> tagInfos)
        {
            foreach (var tagInfo in tagInfos)
            {
                tagInfo.Value.xmlElement = null;
            }
        }

		/// <summary>
		/// Drops the cached elements of every level strictly below the given one; the document
		/// level also drops BRANDLIST itself. For example, SERIES_LIST clears the SERIES and
		/// kind-list caches but keeps SERIESLIST, BRAND and BRANDLIST. The shared Other brand entry
		/// is in none of these maps and is reset separately.
		/// </summary>
		private void ClearXmlElemntContent( TagOrderEnum tagOrderEnum )
		{
			switch ( (int)tagOrderEnum ) {
				case (int)TagOrderEnum.TAGORDER_ENUM_DOCUMENT_ELEMENT:
					ClearXmlElemntContentValue(tagInfoBrandList);
					ClearXmlElemntContentValue(tagInfoBrandValueDictionary);
					ClearXmlElemntContentValue(tagInfoSeriesList);
					ClearXmlElemntContentValue(tagInfoSeriesValue);
					ClearXmlElemntContentValue(tagInfoMaterial_Kind);
					break;
				case (int)TagOrderEnum.TAGORDER_ENUM_BRAND_LIST:
                    ClearXmlElemntContentValue(tagInfoBrandValueDictionary);
					ClearXmlElemntContentValue( tagInfoSeriesList );
					ClearXmlElemntContentValue( tagInfoSeriesValue );
					ClearXmlElemntContentValue(tagInfoMaterial_Kind);
					break;
				case (int)TagOrderEnum.TAGORDER_ENUM_BRAND_VALUE:
					ClearXmlElemntContentValue( tagInfoSeriesList );
					ClearXmlElemntContentValue( tagInfoSeriesValue );
					ClearXmlElemntContentValue(tagInfoMaterial_Kind);
					break;
				case (int)TagOrderEnum.TAGORDER_ENUM_SERIES_LIST:
					ClearXmlElemntContentValue( tagInfoSeriesValue );
					ClearXmlElemntContentValue(tagInfoMaterial_Kind);
					break;
				case (int)TagOrderEnum.TAGORDER_ENUM_SERIES_VALUE:
					ClearXmlElemntContentValue(tagInfoMaterial_Kind);
					break;
				default:
					break;
			}
		}

		private void ClearXmlElemntContentValue( SortedDictionary<int, TagInfo> list )
		{
			foreach ( var item in list ) {
				item.Value.xmlElement = null;
			}
		}

		/// <summary>
		/// Points each level at its cache map; the document level gets a new empty map because it
		/// has no cache of its own.
		/// </summary>
		private void InitXmlElemntContent( )
		{
			tagOrderList[( int )TagOrderEnum.TAGORDER_ENUM_DOCUMENT_ELEMENT] = new SortedDictionary<int, TagInfo>();
			tagOrderList[( int )TagOrderEnum.TAGORDER_ENUM_BRAND_LIST] = tagInfoBrandList;
			tagOrderList[( int )TagOrderEnum.TAGORDER_ENUM_BRAND_VALUE] = tagInfoBrandValueDictionary;
			tagOrderList[( int )TagOrderEnum.TAGORDER_ENUM_SERIES_LIST] = tagInfoSeriesList;
			tagOrderList[( int )TagOrderEnum.TAGORDER_ENUM_SERIES_VALUE] = tagInfoSeriesValue;
			tagOrderList[( int )TagOrderEnum.TAGORDER_ENUM_MATERIAL_KIND] = tagInfoMaterial_Kind;
		}

		/// <summary>
		/// Adds an int Material_KindIndex column, fills it for known kinds and returns a copy of
		/// the table. The column defaults to 65535, so kinds missing from Material_KindSort sort
		/// last. The passed table also keeps the new column, and it must not already have one by
		/// that name, since Columns.Add rejects a duplicate name.
		/// </summary>
		private DataTable AddSortColumns(DataTable dt_TotalizationUnitParam)
		{
			//部材種別の並び順を示す列を追加
			DataColumn column = new DataColumn();
			column.ColumnName = "Material_KindIndex";
			column.DataType = typeof(int);
			column.DefaultValue = SortValueMax;
			dt_TotalizationUnitParam.Columns.Add(column);

			int Material_KindIndex = 0;
			//DataTableからDataRowへの暗黙変換がない為、LINQを使って全走査
			foreach (var row in dt_TotalizationUnitParam.AsEnumerable())
			{
				// Example: Material_kind 15, the EEV kit, gets 201, which places it between Indoor
				// at 200 and Controller at 300.
				if (Material_KindSort.TryGetValue(Convert.ToInt32(row["Material_kind"]), out Material_KindIndex))
				{
					row["Material_KindIndex"] = Material_KindIndex;
				}
			}
			return dt_TotalizationUnitParam.Copy();
		}
			
		/// <summary>
		/// Writes MDL and then QTY as text children; an empty model or quantity still yields the
		/// element, with empty text.
		/// </summary>
		private void SetMaterialKindChildElement( XmlDocument xmlDocument, XmlElement parentElement, string sModel, string sQty )
        {
            //<MDL>
            XmlElement element = xmlDocument.CreateElement(TAGNAME_MDL);
            parentElement.AppendChild(element);
            XmlNode node = xmlDocument.CreateNode(XmlNodeType.Text, "", "");
			node.Value = sModel;
            element.AppendChild(node);

            //<QTY>

            element = xmlDocument.CreateElement(TAGNAME_QTY);
            parentElement.AppendChild(element);
            node = xmlDocument.CreateNode(XmlNodeType.Text, "", "");
			node.Value = sQty;
            element.AppendChild(node);
        }

        /// <summary>
        /// Writes the project header into the OutputElement: OUTPUTDAY, OUTPUTCOUNT, PRJNM as
        /// CDATA, BLDG and OUTBRA. A null preference table works here because none of these tags
        /// names a column, so createTagByTagCreationInfo never reads it. projectInfo is the 10
        /// row's proinfo and buildingtInfo is the 11 row's.
        /// </summary>
        private void SetProjectInfo(XmlDocument xmlDocument, XmlElement outputElement, string sOutputDay, int outputCount, string projectInfo, string buildingtInfo, int brand)
        {
            createTagByTagCreationInfo(xmlDocument, outputElement, null, tagEnum.TAG_OUTPUTDAY, sOutputDay, false);
            createTagByTagCreationInfo(xmlDocument, outputElement, null, tagEnum.TAG_OUTPUTCOUNT, outputCount.ToString(), false);
            createTagByTagCreationInfo(xmlDocument, outputElement, null, tagEnum.TAG_PRJNM, projectInfo, false, true);
            createTagByTagCreationInfo(xmlDocument, outputElement, null, tagEnum.TAG_BLDG, buildingtInfo, false);
            XmlElement element = xmlDocument.CreateElement("OUTBRA");
            outputElement.AppendChild(element);
            XmlNode node = xmlDocument.CreateNode(XmlNodeType.Text, "", "");
            // An unknown brand code gets a fresh Other entry, written as Other. It is not the
            // shared entry, so the output caches are untouched.
            TagInfo tagBrand;
			tagInfoBrandValueDictionary.TryGetValue(brand, out tagBrand);
			TagInfo targetBrand = GetBrandTagInfo(tagBrand);
			node.Value = targetBrand.tagName;
            element.AppendChild(node);
        }

        /// <summary>
        /// Returns tagInfo unless it is null or has an empty tagName; in that case it returns an
        /// Other entry with code 127. With addEntry, the single shared tagInfo_other instance is
        /// returned, created on first need, so its cached xmlElement carries across rows. Without
        /// addEntry, each call returns a new instance.
        /// </summary>
        private TagInfo GetBrandTagInfo(TagInfo tagInfo, bool addEntry = false)
        {
            if(tagInfo == null || tagInfo.tagName == null || tagInfo.tagName == string.Empty)
            {
                if (addEntry)
                {
                    if (tagInfo_other == null)
                    {
                        tagInfo_other = new NewAutoUpdateLogHandler.TagInfo(TAG_BRAND_KEY_OTHER, TAG_BRAND_VALUE_OTHER, null);
                    }
                    return tagInfo_other;
                }
                return new NewAutoUpdateLogHandler.TagInfo(TAG_BRAND_KEY_OTHER, TAG_BRAND_VALUE_OTHER, null);
            }
            return tagInfo;
        }

        /// <summary>
        /// Returns the cached table if one was loaded. Otherwise it reads the XML file at
        /// FTP_Util.getUpdatePass into a DataSet and caches its first table. A missing file, a file
        /// with no tables or any read error gives null; null is not cached, so the next call tries
        /// again.
        /// </summary>
        private DataTable GetUpdateConfig()
        {
			string path = string.Empty;
			if (dt_UpdateConfig != null)
			{
				return dt_UpdateConfig;
			}

			try
			{
				path = FTP_Util.getUpdatePass();
				if (File.Exists(path))
				{
					DataSet ds = new DataSet();
					ds.ReadXml(path);
					if (ds.Tables.Count > 0)
					{
						dt_UpdateConfig = ds.Tables[0];
						return dt_UpdateConfig;
					}
				}
			}
			catch (Exception)
			{
				//異常処理
			}
			return null;
		}

		//タグに入れるautoupを取得、更新準備
		private string GetAutoUpdateCount()
		{
			// Reads the AutoUpdate value of the first settings row, adds one, stores it back and
			// writes the table to the settings file, then returns the new value. For example, a
			// stored 4 becomes 5 in both the file and the log. Returns empty, and writes nothing,
			// when there is no settings table or no AutoUpdate column.
			int autoupdate = 0;

			DataTable dtUpdate = GetUpdateConfig();
			if (dtUpdate == null)
			{
				return string.Empty;
			}

			//有れば現在の値から更新
			if (dtUpdate.Columns.Contains("AutoUpdate"))
			{
				autoupdate = Convert.ToInt32(dtUpdate.Rows[0]["AutoUpdate"]);
				autoupdate++;
				dtUpdate.Rows[0]["AutoUpdate"] = autoupdate;
				string path = FTP_Util.getUpdatePass();
				// The cached table was changed in place, so later reads in this instance also see
				// the new count.
				dtUpdate.WriteXml(path);
				return autoupdate.ToString();
			}

			return string.Empty;
		}

		//DownloadServerStart実行回数を取得する。
		private string GetDSStartCount()
		{

			//本処理では更新しない
			DataTable dsStart = GetUpdateConfig();
			// Returns the first settings row's DSStart value as text, or empty when the table or
			// column is missing; unlike AutoUpdate, this value is not changed.
			if (dsStart == null)
			{
				return string.Empty;
			}
			if (dsStart.Columns.Contains("DSStart"))
			{
				return dsStart.Rows[0]["DSStart"].ToString();
			}
			return string.Empty;
		}

        /// <summary>
        /// Returns the first settings row's PUID as text, or empty when the table or column is
        /// missing; ProcessNewAutoUpdateLog stops when it gets empty.
        /// </summary>
        private string GetPUID()
        {

			//本処理では更新しない
			DataTable dsPUID = GetUpdateConfig();
			if (dsPUID == null)
			{
				return string.Empty;
			}
			if (dsPUID.Columns.Contains("PUID"))
			{
				return dsPUID.Rows[0]["PUID"].ToString();
			}
			return string.Empty;
		}

        //ログファイル名作成
        private string GetLogFileName(string sPUID)
        {
            // The name is the PUID, an underscore, the local time as 14 digits (yyyyMMddHHmmss)
            // and .xml, so two builds within the same second get the same name.
            string sDate = System.DateTime.Now.ToString("yyyyMMddHHmmss");
            return (sPUID + "_" + sDate + ".xml");
        }

        /// <summary>
        /// Shows the user's separators on a fixed sample: comma grouping with dot decimals gives
        /// 123,456.00, and dot grouping with comma decimals gives 123.456,00.
        /// </summary>
        private string GetNumberFormat()
        {
            CultureInfo cul = CultureInfo.CurrentCulture;
            String numberDecimalSeparator = cul.NumberFormat.NumberDecimalSeparator;
            String numberGroupSeparator = cul.NumberFormat.NumberGroupSeparator;
            return ("123" + numberGroupSeparator + "456" + numberDecimalSeparator + "00");
        }

        /// <summary>
        /// Convert.ToDateTime parses in the current culture, so the stored text must be readable in
        /// that culture; a failure throws to the caller.
        /// </summary>
        private string GetGregorianDate(string sDate)
        {
            DateTime date = Convert.ToDateTime(sDate);
            return GetGregorianDate(date);
        }

        /// <summary>
        /// Always renders yyyy/MM/dd with a Gregorian calendar, so a culture whose default calendar
        /// differs cannot change the year; the invariant culture also fixes the slash separator.
        /// </summary>
        private string GetGregorianDate(DateTime date)
        {
            // Mono knows no "en-001" culture; the invariant culture writes this format the same way.
            CultureInfo middleEasternRegionSpecificCulture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            middleEasternRegionSpecificCulture.DateTimeFormat.Calendar = new GregorianCalendar();

            return date.ToString("yyyy/MM/dd", middleEasternRegionSpecificCulture);
        }

        /// <summary>
        /// Queries the WMI Win32_OperatingSystem class. If several instances come back, the last
        /// one wins; with none, both outputs stay null. Version is the OS version string, which
        /// CreateUserInfo writes as the SP tag.
        /// </summary>
        private void GetOSInfo(out string caption, out string version)
        {
            //OS情報を取得
            caption = null;
            version = null;
            using (ManagementClass moc = new ManagementClass("Win32_OperatingSystem"))
            {
                using (ManagementObjectCollection moc2 = moc.GetInstances())
                {
                    foreach (var mo in moc2)
                    {
                        caption = mo["Caption"].ToString();
                        version = mo["Version"].ToString();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// name holds the key or code, and tagName holds the element name or the brand's display
        /// text. xmlElement is the element last created for this entry, which the output methods
        /// reuse until a cache clear sets it to null.
        /// </summary>
        private class TagInfo
        {
            public string name;
            public string tagName;
            public XmlElement xmlElement;

            public TagInfo(string nameParam, string tagNameParam, XmlElement xmlElementParam)
            {
                name = nameParam;
                tagName = tagNameParam;
                xmlElement = xmlElementParam;
            }
        }
        /// <summary>
        /// Describes one fixed tag: its element name, whether its text is a text or CDATA node, and
        /// the preference column to fall back on (empty for none). It also holds a declared type,
        /// which does not change the output.
        /// </summary>
        private class TagCreationInfo
        {
            public string tagName;
            public XmlNodeType xmlNodeType;
            public string columnName;
            public Type type;
            public TagCreationInfo(string tagNameParam, XmlNodeType xmlNodeTypeParam, string columnNameParam, Type typeParam)
            {
                tagName = tagNameParam;
                xmlNodeType = xmlNodeTypeParam;
                columnName = columnNameParam;
                type = typeParam;
            }
        }

		/// <summary>
		/// Turns a string into a single-quoted literal and doubles any embedded quotes, so 0
		/// becomes '0' and a'b becomes 'a''b'; null or empty gives ''. Used for the category
		/// arguments passed to Get_M_Category.
		/// </summary>
		public static string StringAdd( string ps_Data )
		{
			string ret_Str = "''";

			if ( ( ps_Data != null )
				&& ( ps_Data != "" ) ) {
				//取込んだ文字列のシングルクォートを２つに置換する
				ps_Data = ps_Data.Replace( "'", "''" );

				ret_Str = "'" + ps_Data + "'";
			}

			return ret_Str;
		}

		#endregion
	}
}
