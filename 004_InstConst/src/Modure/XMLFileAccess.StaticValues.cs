/*
 * Loads lookup data from the database layer into shared DataSets and DataTables held on Utils, and
 * renumbers segment and node values in the SA node table. It also moves user option, user default,
 * power line and floor item settings between XML files and the database. Later steps find the
 * outdoor tables by position, so the order in which reReadStaticValue and Format_dtRowOutdoor add
 * them matters. On its read paths, readUserDefault adds any columns missing from an older defaults
 * file and writes the file back only when it added some. The user option pieces are written by
 * WriteXML_UserOption and read back by ReadXML_UserOption, so both must agree on gs_separator and
 * the piece names.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using static Inst_Const.ClsSTC_GLB;
using Inst_Const.Forms;

namespace Inst_Const.Modure
{
	public partial class XMLFileAccess
	{
		/// <summary>
		/// Looks back from cnectOrder and returns the nearest connect order at or below it, for
		/// this outdoor index, whose RBInfo is zero or more. It returns -1 when no row qualifies.
		/// Example: rows with CnectOrder 1, 2 and 3 and RBInfo 0, -1 and -1, called with cnectOrder
		/// 3, are checked as 3, then 2, then 1, and the call returns 1.
		/// </summary>
		private static int getRBUnitFirstCnectOrder(int outdr_index, int cnectOrder)
		{
			int result = -1;
			string filterExpression = string.Format("Outdr_Index = {0} AND CnectOrder <= {1}", outdr_index, cnectOrder);
			// string.Format with no arguments returns the text unchanged, so rows are sorted by
			// CnectOrder descending and the first match is the closest one.
			string sort = string.Format("CnectOrder Desc", new object[0]);
			foreach (DataRow rbInfoRow in Utils._dstD_ConnectRBInfo.Tables[0].Select(filterExpression, sort))
			{
				// A DBNull or non-numeric RBInfo or CnectOrder makes int.Parse throw, and the
				// exception leaves this method.
				if (int.Parse(rbInfoRow["RBInfo"].ToString()) >= 0)
				{
					result = int.Parse(rbInfoRow["CnectOrder"].ToString());
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Resets segment assignment for one VRF, or for every row when vrf_index is 0. It zeroes
		/// segment, divide and node index on the node rows and sets SA_Status to 3 on the info rows
		/// that match the same filter.
		/// </summary>
		public static void ClearSASegment(int vrf_index)
		{
			string filterExpression;
			if (vrf_index == 0)
			{
				// An empty filter expression makes DataTable.Select return all rows.
				filterExpression = string.Empty;
			}
			else
			{
				filterExpression = string.Format("VRF_Index = {0}", vrf_index);
			}
			foreach (DataRow nodeRow in Utils._dtbl_D_SA_Node.Select(filterExpression))
			{
				nodeRow["SA_Segment"] = 0;
				nodeRow["SA_Divide"] = 0;
				nodeRow["Node_Index"] = 0;
			}
			foreach (DataRow infoRow in Utils._dtbl_D_SA_Info.Select(filterExpression))
			{
				infoRow["SA_Status"] = 3;
			}
		}

		/// <summary>
		/// Decides whether a segment boundary changes the running counters. Wire type 1 never
		/// changes anything. In mode 0 it merges the previous segment into SegNo and continues
		/// numbering after the merged rows. In any other mode it rewinds SegNo to the outdoor
		/// segment, but only when outdoor_node_index is 0.
		/// </summary>
		private static void judgeSegmentChange(int mode, int VRF_Index, int pi_Wire_Type, int Outdr_Index, int outdoor_node_index, int next_node_index, ref int Unit_Index, ref int Node_Index, ref int SegNo, ref int outdoorSegNo)
		{
			if (mode == 0)
			{
				if (pi_Wire_Type != 1 && outdoorSegNo != SegNo)
				{
					// Both counters take the number of renumbered rows, so the next node gets the
					// index right after the merged block. Example: 3 merged rows give Unit_Index =
					// Node_Index = 3.
					int mergedCount = XMLFileAccess.changeOutdoorSegmentNext(VRF_Index, SegNo, Outdr_Index);
					Unit_Index = mergedCount;
					Node_Index = mergedCount;
					// Recording SegNo here keeps the next call with the same segment from merging
					// again.
					outdoorSegNo = SegNo;
				}
			}
			else if (pi_Wire_Type != 1 && outdoorSegNo != SegNo && outdoor_node_index == 0)
			{
				// Counting restarts at 0 for units, but node numbering goes on from
				// next_node_index, and the caller's SegNo is rolled back to the outdoor segment.
				Unit_Index = 0;
				Node_Index = next_node_index;
				SegNo = outdoorSegNo;
			}
		}

		/// <summary>
		/// Moves every node row of segment sa_segment - 1 into sa_segment for one VRF and outdoor
		/// unit, and renumbers Node_Index from 0 in the merged order. It returns the row count.
		/// Example: segment 2 with nodes 0 and 1 and segment 3 with node 0 give three rows in
		/// segment 3 with indices 0, 1 and 2, and the return is 3.
		/// </summary>
		private static int changeOutdoorSegmentNext(int vrf_index, int sa_segment, int outdr_index)
		{
			string filterExpression = string.Format("VRF_Index = {0} AND (SA_Segment = {1} OR SA_Segment = {2}) AND Outdr_Index = {3}", new object[]
			{
				vrf_index,
				sa_segment - 1,
				sa_segment,
				outdr_index
			});
			// Sorting by segment first puts the rows of the earlier segment ahead of those of
			// sa_segment, so they keep the lower indices after the merge.
			string sort = "SA_Segment, Node_Index";
			DataRow[] nodeRows = Utils._dtbl_D_SA_Node.Select(filterExpression, sort);
			int nodeIndex = 0;
			// Select returns an array, so changing SA_Segment and Node_Index inside the loop does
			// not change which rows are visited.
			foreach (DataRow nodeRow in nodeRows)
			{
				nodeRow["SA_Segment"] = sa_segment;
				nodeRow["Node_Index"] = nodeIndex;
				nodeIndex++;
			}
			return nodeIndex;
		}

		/// <summary>
		/// Inserts or updates the SA setting row keyed by xIndex equal to vrf_index. When rows
		/// already match, only the first is updated and no row is added.
		/// </summary>
		private static void addSaSetRow(int vrf_index, int msg_flag, int sort_mode)
		{
			DataRow[] saSetRows = Utils._dstD_SA_Set.Tables[0].Select(string.Format("xIndex = {0}", vrf_index));
			if (saSetRows.Length != 0)
			{
				saSetRows[0]["SA_Msg_Flag"] = msg_flag;
				saSetRows[0]["SA_Sort_Mode"] = sort_mode;
				return;
			}
			DataRow saSetRow = Utils._dstD_SA_Set.Tables[0].NewRow();
			saSetRow["xIndex"] = vrf_index;
			saSetRow["SA_Msg_Flag"] = msg_flag;
			saSetRow["SA_Sort_Mode"] = sort_mode;
			Utils._dstD_SA_Set.Tables[0].Rows.Add(saSetRow);
		}

		/// <summary>
		/// Rebuilds every indoor and outdoor lookup set for the current Utils._Series. The outdoor
		/// tables must be added in this order: 0 outdoor data, 1 Dan info, 2 outdoor pipe, 3 indoor
		/// pipe, 4 wired. Code that reads them by index depends on these positions.
		/// </summary>
		public void reReadStaticValue()
		{
			Utils._dstOutdoor = new DataSet("Outdoor");
			Utils._dstIndoor = new DataSet("Indoor");
			if (Utils._dtProject != null)
			{
				// The old project table is cleared before the new one replaces the reference.
				Utils._dtProject.Clear();
			}
			UnitConversion unitConversion = new UnitConversion();
			ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_Preference();
			Utils._dtProject = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_ProjectInfo();
			if (Utils._dtProject.Rows.Count > 0)
			{
				// NewPrjct is normalised to 0 or 1, and any value other than 1 counts as 0. When
				// the project table has no rows, the previous Utils._NewPrjct is kept.
				Utils._NewPrjct = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["NewPrjct"].ToString());
				if (Utils._NewPrjct != 1)
				{
					Utils._NewPrjct = 0;
				}
			}
			Utils._dtProject_Power = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_PowerLineInfo(1);
			Utils._dtProject_TtlPower = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_TotalPowerLineInfo(1);
			Utils._dstIndoor.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_IndoorData(Utils._Series, false));
			DataTable indoorTable = Utils._dstIndoor.Tables[0];
			DataColumn[] primaryKey = new DataColumn[]
			{
				Utils._dstIndoor.Tables[0].Columns["INDR_Index"],
				Utils._dstIndoor.Tables[0].Columns["Series"]
			};
			// The composite key on index and series lets rows be found with Rows.Find. Setting it
			// throws if the loaded rows contain duplicate key pairs.
			indoorTable.PrimaryKey = primaryKey;
			// The unit change is called only after the indoor table is in Utils._dstIndoor and
			// keyed.
			unitConversion.indoorDatatableUnitChange();
			Utils._dstIndoor.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_IndoorOption(0, Utils._Series));
			// Clone copies only the schema, so _dtIndrOption starts as an empty table with the
			// indoor option columns.
			Utils._dtIndrOption = Utils._dstIndoor.Tables[1].Clone();
			Utils._dtIndrOption.Rows.Clear();
			Utils._dstOutdoor.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_OutdoorData(Utils._Series));
			DataTable outdoorTable = Utils._dstOutdoor.Tables[0];
			DataColumn[] primaryKey2 = new DataColumn[]
			{
				Utils._dstOutdoor.Tables[0].Columns["Outdr_Index"],
				Utils._dstOutdoor.Tables[0].Columns["Series"]
			};
			outdoorTable.PrimaryKey = primaryKey2;
			unitConversion.OutdoorDatatableUnitChange();
			Utils._dstOutdoor.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_DanInfo(Utils._Series));
			DataTable danTable = Utils._dstOutdoor.Tables[1];
			DataColumn[] primaryKey3 = new DataColumn[]
			{
				Utils._dstOutdoor.Tables[1].Columns["Outdr_Index"],
				Utils._dstOutdoor.Tables[1].Columns["Series"],
				Utils._dstOutdoor.Tables[1].Columns["CnectOrder"],
				Utils._dstOutdoor.Tables[1].Columns["Dan"]
			};
			danTable.PrimaryKey = primaryKey3;
			// ConnectionControl runs when only outdoor tables 0 and 1 exist, before the pipe and
			// wiring tables are added.
			new ConnectionClass().ConnectionControl();
			Utils._dstOutdoor.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_OutdoorPipe(Utils._Series));
			DataTable outdoorPipeTable = Utils._dstOutdoor.Tables[2];
			DataColumn[] primaryKey4 = new DataColumn[]
			{
				Utils._dstOutdoor.Tables[2].Columns["Outdr_Index"],
				Utils._dstOutdoor.Tables[2].Columns["Series"],
				Utils._dstOutdoor.Tables[2].Columns["CnectOrder"]
			};
			outdoorPipeTable.PrimaryKey = primaryKey4;
			Utils._dstOutdoor.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_IndoorPipe(Utils._Series));
			DataTable indoorPipeTable = Utils._dstOutdoor.Tables[3];
			DataColumn[] primaryKey5 = new DataColumn[]
			{
				Utils._dstOutdoor.Tables[3].Columns["Outdr_Index"],
				Utils._dstOutdoor.Tables[3].Columns["Series"],
				Utils._dstOutdoor.Tables[3].Columns["CnectOrder"],
				Utils._dstOutdoor.Tables[3].Columns["Dan"]
			};
			indoorPipeTable.PrimaryKey = primaryKey5;
			Utils._dstOutdoor.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_DWired(Utils._Series));
			DataTable wiredTable = Utils._dstOutdoor.Tables[4];
			DataColumn[] primaryKey6 = new DataColumn[]
			{
				Utils._dstOutdoor.Tables[4].Columns["Outdr_Index"],
				Utils._dstOutdoor.Tables[4].Columns["Series"],
				Utils._dstOutdoor.Tables[4].Columns["CnectOrder"]
			};
			wiredTable.PrimaryKey = primaryKey6;
			Utils._dtControllers = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_Controllers(Utils._Series);
			Utils._dtUserOption = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_UserOption();
			Utils._dtOutdrOption = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_OutdrOption(Utils._Series, "", 0, 0, 0);
		}

		/// <summary>
		/// Loads the language table and the user default power line tables. The argument 0 here
		/// contrasts with 1, which reReadStaticValue uses for the project power line tables.
		/// </summary>
		public void Read_MasterTableMDB()
		{
			Utils._dtLanguage = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language();
			Utils._dtUserdefault_Power = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_PowerLineInfo(0);
			Utils._dtUserdefault_TtlPower = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_TotalPowerLineInfo(0);
		}

		/// <summary>
		/// Replaces Utils._dstOutdoor with only the outdoor data and Dan info tables, which drops
		/// any pipe or wiring tables loaded earlier. _dtRowOutdoor is a detached row with the
		/// outdoor schema; NewRow does not add it to the table.
		/// </summary>
		public void Format_dtRowOutdoor()
		{
			Utils._dstOutdoor = new DataSet("Outdoor");
			Utils._dstOutdoor.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_OutdoorData(Utils._Series));
			DataTable outdoorTable = Utils._dstOutdoor.Tables[0];
			DataColumn[] primaryKey = new DataColumn[]
			{
				Utils._dstOutdoor.Tables[0].Columns["Outdr_Index"],
				Utils._dstOutdoor.Tables[0].Columns["Series"]
			};
			outdoorTable.PrimaryKey = primaryKey;
			Utils._dtRowOutdoor = Utils._dstOutdoor.Tables[0].NewRow();
			Utils._dstOutdoor.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_DanInfo(Utils._Series));
			DataTable danTable = Utils._dstOutdoor.Tables[1];
			DataColumn[] primaryKey2 = new DataColumn[]
			{
				Utils._dstOutdoor.Tables[1].Columns["Outdr_Index"],
				Utils._dstOutdoor.Tables[1].Columns["Series"],
				Utils._dstOutdoor.Tables[1].Columns["CnectOrder"],
				Utils._dstOutdoor.Tables[1].Columns["Dan"]
			};
			danTable.PrimaryKey = primaryKey2;
		}

		/// <summary>
		/// Writes the database language table to the XML file named after the current language
		/// preference.
		/// </summary>
		public void outputLanguage()
		{
			string filePath = this.LanguageXMLFileName();
			ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language().WriteXml(filePath);
		}

		public void outputLanguage(int wi_LngNo, DataTable pdtbl)
		{
			string filePath = this.LanguageXMLFileName(wi_LngNo);
			pdtbl.WriteXml(filePath);
		}

		/// <summary>
		/// Builds StartupPath\Language\&lt;name&gt;.XML from the Language value in the first
		/// preference row, which must exist. An integer not defined in enm_Language prints as the
		/// number itself, so 7 gives "7.XML".
		/// </summary>
		public string LanguageXMLFileName()
		{
			enm_Language enm_Language = (enm_Language)ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Language"].ToString());
			string startupPath = Application.StartupPath;
			return Utils.PathCombine(new string[]
			{
				startupPath,
				"Language",
				enm_Language + ".XML"
			});
		}

		/// <summary>
		/// Same path rule as above, but the language number comes from the caller.
		/// </summary>
		public string LanguageXMLFileName(int wi_LngNo)
		{
			enm_Language enm_Language = (enm_Language)wi_LngNo;
			string startupPath = Application.StartupPath;
			return Utils.PathCombine(new string[]
			{
				startupPath,
				"Language",
				enm_Language + ".XML"
			});
		}

		/// <summary>
		/// Rejects any name that contains a character from Path.GetInvalidFileNameChars. That set
		/// includes directory separators, so each accepted piece name refers to a file directly
		/// inside the target directory. An empty name passes this check.
		/// </summary>
		private bool isValidFileName(string ps_fileName)
		{
			bool result = true;
			char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
			if (ps_fileName.IndexOfAny(invalidFileNameChars) >= 0)
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Writes one XML piece for each name in gs_UoptnF, combines the pieces into the user
		/// option file under UserAppDataPath, then deletes the pieces. The result is never set to
		/// false, so failures surface only as exceptions.
		/// </summary>
		public bool WriteXML_UserOption()
		{
			bool result = true;
			string userAppDataPath = Utils.UserAppDataPath;
			DataTable optionTable = new DataTable("UserOption");
			for (int i = 0; i < this.gs_UoptnF.Length; i++)
			{
				string file = Path.Combine(userAppDataPath, this.gs_UoptnF[i]);
				switch (i)
				{
				// Piece positions map to queries: 0 middle options, 1 small options, 2 full
				// options. An index above 2 would write whatever table the previous iteration
				// produced.
				case 0:
					optionTable = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Uoption_Middle();
					break;
				case 1:
					optionTable = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Uoption_Small();
					break;
				case 2:
					optionTable = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Uoption();
					break;
				}
				// Every piece is written under the same table name, whatever name the query
				// returned.
				optionTable.TableName = "UserOption";
				optionTable.WriteXml(file);
			}
			string saveFile = Path.Combine(userAppDataPath, Utils._UOptionFile);
			File_Combine(null, userAppDataPath, saveFile, this.gs_UoptnF);
			Delete_EachXML(userAppDataPath, this.gs_UoptnF);
			return result;
		}

		/// <summary>
		/// Company-scoped version of the writer. The pieces are staged in the folder of
		/// ps_saveFile, and that path becomes the combined output.
		/// </summary>
		public bool WriteXML_UserOption(int pi_Cumpany, string ps_saveFile)
		{
			bool result = true;
			string directoryName = Path.GetDirectoryName(ps_saveFile);
			DataTable optionTable = new DataTable("UserOption");
			for (int i = 0; i < this.gs_UoptnF.Length; i++)
			{
				string file = Path.Combine(directoryName, this.gs_UoptnF[i]);
				switch (i)
				{
				case 0:
					optionTable = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Uoption_Middle_Cumpany(pi_Cumpany);
					break;
				case 1:
					optionTable = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Uoption_Small_Cumpany(pi_Cumpany);
					break;
				case 2:
					optionTable = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Uoption_Cumpany(pi_Cumpany);
					break;
				}
				optionTable.TableName = "UserOption";
				optionTable.WriteXml(file);
			}
			string saveFile = ps_saveFile;
			File_Combine(null, directoryName, saveFile, this.gs_UoptnF);
			Delete_EachXML(directoryName, this.gs_UoptnF);
			return result;
		}

		/// <summary>
		/// Empties the user option table in the database before it checks whether the file exists,
		/// so a missing file leaves that table empty. The combined file is split back into piece
		/// files, loaded through Set_MUserOptionMDB, and the pieces are deleted. Any exception sets
		/// gb_XmlErr instead of propagating.
		/// </summary>
		public void ReadXML_UserOption()
		{
			ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_M_UserOption();
			this.gb_XmlErr = false;
			string userAppDataPath = Utils.UserAppDataPath;
			string xmlPath = Path.Combine(userAppDataPath, Utils._UOptionFile);
			if (File.Exists(xmlPath))
			{
				try
				{
					StreamReader streamReader = new StreamReader(xmlPath, Encoding.GetEncoding("utf-8"));
					// blocks[0] holds the piece names, one per CRLF-separated line, and blocks[i +
					// 1] holds the content of piece i. With two names the split must produce at
					// least three blocks, or the index raises and the catch sets gb_XmlErr.
					string[] blocks = Utils.Split(streamReader.ReadToEnd(), this.gs_separator, true);
					streamReader.Close();
					string[] pieceNames = Utils.Split(blocks[0], "\r\n", true);
					for (int i = 0; i < pieceNames.Length; i++)
					{
						if (!this.isValidFileName(pieceNames[i]))
						{
							// An invalid name aborts the whole load through the catch below,
							// before anything reaches the database.
							throw new InvalidDataException();
						}
						xmlPath = Path.Combine(userAppDataPath, pieceNames[i]);
						StreamWriter streamWriter = new StreamWriter(xmlPath, false, Encoding.GetEncoding("utf-8"));
						// Each piece file starts with gs_separator, followed by its block.
						streamWriter.Write(this.gs_separator + blocks[i + 1]);
						streamWriter.Close();
					}
					this.Set_MUserOptionMDB(userAppDataPath, pieceNames);
					Delete_EachXML(userAppDataPath, this.gs_UoptnF);
				}
				catch
				{
					this.gb_XmlErr = true;
				}
			}
		}

		/// <summary>
		/// Company-scoped reader. It stages the pieces beside ps_File and merges them through
		/// UpInsert_MUserOptionMDB. It does not first empty the user option table.
		/// </summary>
		public void ReadXML_UserOption(int pi_Cumpany, string ps_File)
		{
			this.gb_XmlErr = false;
			string directoryName = Path.GetDirectoryName(ps_File);
			string xmlPath = ps_File;
			if (File.Exists(xmlPath))
			{
				try
				{
					StreamReader streamReader = new StreamReader(xmlPath, Encoding.GetEncoding("utf-8"));
					string[] blocks = Utils.Split(streamReader.ReadToEnd(), this.gs_separator, true);
					streamReader.Close();
					string[] pieceNames = Utils.Split(blocks[0], "\r\n", true);
					for (int i = 0; i < pieceNames.Length; i++)
					{
						if (!this.isValidFileName(pieceNames[i]))
						{
							throw new InvalidDataException();
						}
						xmlPath = Path.Combine(directoryName, pieceNames[i]);
						StreamWriter streamWriter = new StreamWriter(xmlPath, false, Encoding.GetEncoding("utf-8"));
						streamWriter.Write(this.gs_separator + blocks[i + 1]);
						streamWriter.Close();
					}
					this.UpInsert_MUserOptionMDB(directoryName, pieceNames);
					Delete_EachXML(directoryName, this.gs_UoptnF);
				}
				catch
				{
					this.gb_XmlErr = true;
				}
			}
		}

		/// <summary>
		/// pb_flg picks between reading the saved defaults as they are and resetting them while
		/// keeping the user identity fields. In both cases the total power, power line and floor
		/// item visibility settings are loaded afterwards.
		/// </summary>
		public void read_AllUserDefault_XML(bool pb_flg)
		{
			if (pb_flg)
			{
				this.read_UserDefaultXML();
			}
			else
			{
				this.Reset_UserDefault();
			}
			this.read_UserDefaultTotalPowerXML();
			this.read_UserDefaultPowerXML();
			this.read_FloorItemVisibleXML();
		}

		/// <summary>
		/// Reinitialises the user defaults but carries over staff, company and mail and their check
		/// flags from an existing file, then saves. When there is no file, or the file yields no
		/// rows, the user info dialog opens modally instead.
		/// </summary>
		public void Reset_UserDefault()
		{
			DataTable savedDefaults = null;
			bool fileExists = false;
			if (File.Exists(Utils.getDefaultPass()))
			{
				fileExists = true;
				this.readUserDefault();
				// Copy keeps the file values, because initUserDefault works on
				// Utils._dtUserDefault afterwards.
				savedDefaults = Utils._dtUserDefault.Copy();
			}
			else
			{
				Utils._dtUserDefault = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Userdefault();
				// Clear removes rows but keeps the master columns for initUserDefault to fill.
				Utils._dtUserDefault.Clear();
			}
			Utils.initUserDefault();
			if (fileExists)
			{
				if (savedDefaults.Rows.Count > 0)
				{
					Utils._dtUserDefault.Rows[0]["Staff"] = savedDefaults.Rows[0]["Staff"];
					Utils._dtUserDefault.Rows[0]["Company"] = savedDefaults.Rows[0]["Company"];
					Utils._dtUserDefault.Rows[0]["your_mail"] = savedDefaults.Rows[0]["your_mail"];
					Utils._dtUserDefault.Rows[0]["check_Staff"] = savedDefaults.Rows[0]["check_Staff"];
					Utils._dtUserDefault.Rows[0]["check_Company"] = savedDefaults.Rows[0]["check_Company"];
					Utils._dtUserDefault.Rows[0]["check_yourMail"] = savedDefaults.Rows[0]["check_yourMail"];
					Utils.WriteUserDefault();
					return;
				}
				new UserInfo_Form().ShowDialog();
				return;
			}
			else
			{
				new UserInfo_Form().ShowDialog();
			}
		}

		/// <summary>
		/// Reads the saved defaults when the file exists. Otherwise it starts from the master
		/// defaults and asks for user info through the modal dialog.
		/// </summary>
		public void read_UserDefaultXML()
		{
			if (File.Exists(Utils.getDefaultPass()))
			{
				this.readUserDefault();
				return;
			}
			Utils._dtUserDefault = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Userdefault();
			Utils.initUserDefault();
			new UserInfo_Form().ShowDialog();
		}

		public void read_FloorItemVisibleXML()
		{
			DataTable floorItems = this.read_FloorItem();
			ClsSTC_GLB.STC_GLB.mgo_Dba.Update_M_FloorItem_Visible(floorItems);
		}

		/// <summary>
		/// Returns the floor item visibility table from its XML file. When no file exists, it takes
		/// the table from the database with argument 0 and writes it out, so the next call reads
		/// the file. The result stays null if an exception occurs before it is assigned; the
		/// message is shown and not rethrown.
		/// </summary>
		private DataTable read_FloorItem()
		{
			DataTable result = null;
			string floorItemVisiblePath = Utils.getFloorItemVisiblePath();
			try
			{
				DataSet dataSet = new DataSet();
				if (File.Exists(floorItemVisiblePath))
				{
					dataSet.ReadXml(floorItemVisiblePath);
					result = dataSet.Tables[0].Copy();
				}
				else
				{
					result = ClsSTC_GLB.STC_GLB.mgo_Dba.get_M_FloorItem_Visible(0);
					Utils.WriteFloorItemVisible(result);
				}
			}
			catch (Exception ex)
			{
				Utils.ShowExceptionMessage(ex);
			}
			return result;
		}

		/// <summary>
		/// Loads the defaults file and adds columns that older files lack: voltage defaults to 1,
		/// and the display and wiring flags default to 0. The defaults are written back only when a
		/// column was added. Example: a file missing voltage and dsp_MCA gets both added, and the
		/// file is rewritten; the next load then finds every column and writes nothing.
		/// </summary>
		private void readUserDefault()
		{
			string defaultsPath = Utils.getDefaultPass();
			bool columnsAdded = false;
			try
			{
				DataSet dataSet = new DataSet();
				if (File.Exists(defaultsPath))
				{
					dataSet.ReadXml(defaultsPath);
					Utils._dtUserDefault = dataSet.Tables[0].Copy();
					if (!Utils._dtUserDefault.Columns.Contains("voltage"))
					{
						Utils._dtUserDefault.Columns.Add("voltage", typeof(int));
						// Each added column is filled only in row 0, so the file must hold at
						// least one row.
						Utils._dtUserDefault.Rows[0]["voltage"] = 1;
						columnsAdded = true;
					}
					if (!Utils._dtUserDefault.Columns.Contains("WiringPline"))
					{
						Utils._dtUserDefault.Columns.Add("WiringPline", typeof(int));
						Utils._dtUserDefault.Rows[0]["WiringPline"] = 0;
						columnsAdded = true;
					}
					if (!Utils._dtUserDefault.Columns.Contains("dsp_Cable"))
					{
						Utils._dtUserDefault.Columns.Add("dsp_Cable", typeof(int));
						Utils._dtUserDefault.Rows[0]["dsp_Cable"] = 0;
						columnsAdded = true;
					}
					if (!Utils._dtUserDefault.Columns.Contains("dsp_MCA"))
					{
						Utils._dtUserDefault.Columns.Add("dsp_MCA", typeof(int));
						Utils._dtUserDefault.Rows[0]["dsp_MCA"] = 0;
						columnsAdded = true;
					}
					if (!Utils._dtUserDefault.Columns.Contains("dsp_Breaker"))
					{
						Utils._dtUserDefault.Columns.Add("dsp_Breaker", typeof(int));
						Utils._dtUserDefault.Rows[0]["dsp_Breaker"] = 0;
						columnsAdded = true;
					}
					if (!Utils._dtUserDefault.Columns.Contains("dsp_Voltage"))
					{
						Utils._dtUserDefault.Columns.Add("dsp_Voltage", typeof(int));
						Utils._dtUserDefault.Rows[0]["dsp_Voltage"] = 0;
						columnsAdded = true;
					}
					if (!Utils._dtUserDefault.Columns.Contains("Idx_Inside_C"))
					{
						Utils._dtUserDefault.Columns.Add("Idx_Inside_C", typeof(int));
						// These columns are added only when Idx_Inside_C is missing, each behind
						// its own check in case some already exist.
						if (!Utils._dtUserDefault.Columns.Contains("Idx_Inside_H"))
						{
							Utils._dtUserDefault.Columns.Add("Idx_Inside_H", typeof(int));
						}
						if (!Utils._dtUserDefault.Columns.Contains("OAU_DBT_C"))
						{
							Utils._dtUserDefault.Columns.Add("OAU_DBT_C", typeof(double));
						}
						if (!Utils._dtUserDefault.Columns.Contains("OAU_DBT_CF"))
						{
							Utils._dtUserDefault.Columns.Add("OAU_DBT_CF", typeof(double));
						}
						if (!Utils._dtUserDefault.Columns.Contains("OAU_RH_C"))
						{
							Utils._dtUserDefault.Columns.Add("OAU_RH_C", typeof(double));
						}
						if (!Utils._dtUserDefault.Columns.Contains("OAU_DBT_H"))
						{
							Utils._dtUserDefault.Columns.Add("OAU_DBT_H", typeof(double));
						}
						if (!Utils._dtUserDefault.Columns.Contains("OAU_DBT_HF"))
						{
							Utils._dtUserDefault.Columns.Add("OAU_DBT_HF", typeof(double));
						}
						// The new indoor and outdoor-air values come from the V2 series default
						// indoor row. When that query returns no rows, every value is 0.
						DataTable defaultIndoor = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Default_Indoor(enm_Series.V2.ToString());
						if (defaultIndoor.Rows.Count > 0)
						{
							UnitConversion unitConversion = new UnitConversion();
							// Digit counts for temperature rounding: argument 0 for Celsius, 1 for
							// Fahrenheit. Both are passed to Cnvert_Temp_CF.
							int degCDigits = unitConversion.decimalDegit(enm_Preference.enm_Temperature, 0);
							int degFDigits = unitConversion.decimalDegit(enm_Preference.enm_Temperature, 1);
							Utils._dtUserDefault.Rows[0]["Idx_Inside_C"] = defaultIndoor.Rows[0]["Idx_Inside_C"];
							Utils._dtUserDefault.Rows[0]["Idx_Inside_H"] = defaultIndoor.Rows[0]["Idx_Inside_H"];
							double wd_stdVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(defaultIndoor.Rows[0]["OAU_DBT_C"].ToString());
							double[] tempsCF = this.Cnvert_Temp_CF(wd_stdVal, degCDigits, degFDigits);
							Utils._dtUserDefault.Rows[0]["OAU_DBT_C"] = tempsCF[0];
							Utils._dtUserDefault.Rows[0]["OAU_DBT_CF"] = tempsCF[1];
							Utils._dtUserDefault.Rows[0]["OAU_RH_C"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(defaultIndoor.Rows[0]["OAU_RH_C"].ToString());
							wd_stdVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(defaultIndoor.Rows[0]["OAU_DBT_H"].ToString());
							tempsCF = this.Cnvert_Temp_CF(wd_stdVal, degCDigits, degFDigits);
							Utils._dtUserDefault.Rows[0]["OAU_DBT_H"] = tempsCF[0];
							Utils._dtUserDefault.Rows[0]["OAU_DBT_HF"] = tempsCF[1];
						}
						else
						{
							Utils._dtUserDefault.Rows[0]["Idx_Inside_C"] = 0;
							Utils._dtUserDefault.Rows[0]["Idx_Inside_H"] = 0;
							Utils._dtUserDefault.Rows[0]["OAU_DBT_C"] = 0.0;
							Utils._dtUserDefault.Rows[0]["OAU_DBT_CF"] = 0.0;
							Utils._dtUserDefault.Rows[0]["OAU_RH_C"] = 0.0;
							Utils._dtUserDefault.Rows[0]["OAU_DBT_H"] = 0.0;
							Utils._dtUserDefault.Rows[0]["OAU_DBT_HF"] = 0.0;
						}
						columnsAdded = true;
					}
					// Numeric normalisation runs on every load, whether or not columns were added.
					this.Cnvert_Decimal_dtUserDefault();
					if (columnsAdded)
					{
						Utils.WriteUserDefault();
					}
				}
				else
				{
					Utils._dtUserDefault = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Userdefault();
					Utils.initUserDefault();
					Utils.WriteUserDefault();
				}
			}
			catch (Exception ex)
			{
				Utils.ShowExceptionMessage(ex);
			}
		}

		/// <summary>
		/// Each listed temperature, capacity and outdoor-air value in row 0 is converted with
		/// Cnvrt_Double from its string form and stored back in the same column. Nothing happens
		/// when the table has no rows.
		/// </summary>
		private void Cnvert_Decimal_dtUserDefault()
		{
			if (Utils._dtUserDefault.Rows.Count > 0)
			{
				Utils._dtUserDefault.Rows[0]["Indr_Temp_C"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Temp_C"].ToString());
				Utils._dtUserDefault.Rows[0]["Indr_Temp_CF"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Temp_CF"].ToString());
				Utils._dtUserDefault.Rows[0]["Indr_Temp_H"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Temp_H"].ToString());
				Utils._dtUserDefault.Rows[0]["Indr_Temp_HF"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Temp_HF"].ToString());
				Utils._dtUserDefault.Rows[0]["Indr_Req_TC"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_TC"].ToString());
				Utils._dtUserDefault.Rows[0]["Indr_Req_TC_BTU"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_TC_BTU"].ToString());
				Utils._dtUserDefault.Rows[0]["Indr_Req_SC"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_SC"].ToString());
				Utils._dtUserDefault.Rows[0]["Indr_Req_SC_BTU"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_SC_BTU"].ToString());
				Utils._dtUserDefault.Rows[0]["Indr_Req_HC"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_HC"].ToString());
				Utils._dtUserDefault.Rows[0]["Indr_Req_HC_BTU"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_HC_BTU"].ToString());
				Utils._dtUserDefault.Rows[0]["Outdr_Temp_C"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Outdr_Temp_C"].ToString());
				Utils._dtUserDefault.Rows[0]["Outdr_Temp_CF"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Outdr_Temp_CF"].ToString());
				Utils._dtUserDefault.Rows[0]["Outdr_Temp_H"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Outdr_Temp_H"].ToString());
				Utils._dtUserDefault.Rows[0]["Outdr_Temp_HF"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Outdr_Temp_HF"].ToString());
				Utils._dtUserDefault.Rows[0]["OAU_DBT_C"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["OAU_DBT_C"].ToString());
				Utils._dtUserDefault.Rows[0]["OAU_DBT_CF"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["OAU_DBT_CF"].ToString());
				Utils._dtUserDefault.Rows[0]["OAU_RH_C"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["OAU_RH_C"].ToString());
				Utils._dtUserDefault.Rows[0]["OAU_DBT_H"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["OAU_DBT_H"].ToString());
				Utils._dtUserDefault.Rows[0]["OAU_DBT_HF"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["OAU_DBT_HF"].ToString());
			}
		}

		/// <summary>
		/// Returns a pair of temperatures, Celsius first, rounded to pi_degC and pi_degF places.
		/// The standard-unit column chosen by Utils._strPref[3] says whether wd_stdVal is in
		/// Celsius (value 0) or Fahrenheit (any other value). Example: with setting 0 and input 27,
		/// element 0 is 27 rounded and element 1 is degC2degF(27) rounded.
		/// </summary>
		private double[] Cnvert_Temp_CF(double wd_stdVal, int pi_degC, int pi_degF)
		{
			UnitConversion unitConversion = new UnitConversion();
			double[] tempsCF = new double[2];
			if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[3]].ToString()) == 0)
			{
				tempsCF[0] = Utils.RoundNumber(wd_stdVal, pi_degC);
				tempsCF[1] = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(unitConversion.degC2degF(wd_stdVal)), pi_degF);
			}
			else
			{
				tempsCF[0] = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(unitConversion.degF2degC(wd_stdVal)), pi_degC);
				tempsCF[1] = Utils.RoundNumber(wd_stdVal, pi_degF);
			}
			return tempsCF;
		}

		/// <summary>
		/// Reads the user default total power data and inserts it with kind 0, the same kind that
		/// Read_MasterTableMDB loads as user defaults.
		/// </summary>
		public void read_UserDefaultTotalPowerXML()
		{
			DataTable totalPowerTable = this.readUserDefaultTotalPower();
			ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_TotalPowerLineInfo(0, totalPowerTable);
		}

		/// <summary>
		/// Same flow as the total power loader, for the per-line power data.
		/// </summary>
		public void read_UserDefaultPowerXML()
		{
			DataTable powerTable = this.readUserDefaultPower();
			ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PowerLineInfo(0, powerTable);
		}
	}
}
