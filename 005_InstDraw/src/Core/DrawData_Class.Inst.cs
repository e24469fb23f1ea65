using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using UnitConversion = NewVRF.Modure.UnitConversion;

namespace Inst_Draw.Module
{
    /// <summary>
    /// The installation files of the project (the folder Utils.getProjectInstFolderPath, where the
    /// design program keeps them: Inst_D_xxx of the construction settings, Draw_D_xxx of this
    /// drawing) and the drawing's own tables: what Program reads at start and FormMain saves on
    /// close, the floors' scale and zoom, the VRF systems.
    /// </summary>
    public partial class DrawData_Class
    {
        /// <summary>Prefix of the construction settings' files (Inst_D_VRF_System.XML holds D_VRF_System).</summary>
        private const string InstFilePrefix = "Inst_";
        /// <summary>The power lines with their boards and breakers (one file, a table each).</summary>
        private const string PowerlinkFile = "Draw_D_Wire.XML";
        private static readonly string[] PowerlinkTables = { "D_Powerline", "D_Powerboard", "D_Powerbreaker" };
        /// <summary>The floors' base pictures (file name and content).</summary>
        private const string BaseImageFile = "Draw_D_BaseImage.XML";
        private const string BaseImageTable = "D_BaseImage";
        /// <summary>Layer and kinds of the layout's units (enum_Draw_Kind).</summary>
        private const int LayoutLayer = 3;

        #region << reading the installation files >>
        /// <summary>
        /// Reads the construction settings' files of the project (Inst_D_xxx.XML: the VRF systems,
        /// their nodes, outdoor units, converters, signal amplifiers, ...) into the tables of the
        /// same name (D_xxx) and the VRF lists of Utils. A file without rows leaves its table as it is.
        /// </summary>
        public void VRF_xx2DRW_xx()
        {
            string folder = Utils.getProjectInstFolderPath();
            if (Directory.Exists(folder))
            {
                foreach (string path in Directory.GetFiles(folder, InstFilePrefix + "D_*.XML"))
                {
                    string table = Path.GetFileNameWithoutExtension(path).Substring(InstFilePrefix.Length);
                    DataTable xml = ReadXmlTable(path);
                    if (xml == null || xml.Rows.Count == 0) continue;
                    ImportTable(xml, table);
                }
            }
            SetDataSet(Utils._dstVRFsystem, ClsSTC_GLB.STC_GLB.mgo_Dba.get_VRF_SystemData(""));
            SetDataSet(Utils._dstVRFNode, ClsSTC_GLB.STC_GLB.mgo_Dba.get_VRF_NodeData(""));
            SetDataSet(Utils._dstOutdoorVRF, ClsSTC_GLB.STC_GLB.mgo_Dba.get_OutdoorVRFData(""));
            SetDataSet(Utils._dstNetConvVRF, ClsSTC_GLB.STC_GLB.mgo_Dba.get_NetConvVRFData(""));
            SetDataSet(Utils._dstD_SA_Info, ClsSTC_GLB.STC_GLB.mgo_Dba.get_D_SA_InfoData(""));
        }

        /// <summary>
        /// Makes the VRF systems when the construction settings have none (no Inst_D_VRF_System
        /// file): a system for each series of the project's active outdoor units (D_Outdoor,
        /// Outdr_Status 0), named by the preference's prefix of the VRF systems (M_Preference,
        /// Dev_Index 1) and its number, and a node of each outdoor unit in its series' system.
        /// </summary>
        public void CreateVRF_System()
        {
            MDB_Access dba = ClsSTC_GLB.STC_GLB.mgo_Dba;
            DataView outdoor = new DataView(dba.Get_D_Outdoor());
            outdoor.RowFilter = outdoor.Table.Columns.Contains("Outdr_Status") ? "Outdr_Status = 0" : "";
            outdoor.Sort = "Series, Outdr_Index";

            string prefix = "VRF";
            DataTable pref = dba.get_M_PrefereceData("");
            if (pref != null && pref.Columns.Contains("Dev_Index") && pref.Columns.Contains("Dev_Prefix"))
            {
                DataRow[] rows = pref.Select("Dev_Index = 1");
                if (rows.Length > 0 && rows[0]["Dev_Prefix"].ToString() != "") prefix = rows[0]["Dev_Prefix"].ToString();
            }

            DataTable systems = dba.SEL_InstTable_ByParam("D_VRF_System", "VRF_Index");
            DataTable nodes = dba.SEL_InstTable_ByParam("D_VRF_Node", "VRF_Index, Node_Index");
            systems.Clear();
            nodes.Clear();
            Dictionary<string, int> vrfOfSeries = new Dictionary<string, int>();
            for (int i = 0; i < outdoor.Count; i++)
            {
                string series = outdoor[i]["Series"].ToString();
                int vrf;
                if (!vrfOfSeries.TryGetValue(series, out vrf))
                {
                    vrf = vrfOfSeries.Count + 1;
                    vrfOfSeries.Add(series, vrf);
                    DataRow sys = systems.NewRow();
                    sys["VRF_Index"] = vrf;
                    sys["Series"] = series;
                    sys["VRF_Name"] = prefix + " " + vrf.ToString();
                    sys["VRF_Comment"] = "";
                    sys["Lon"] = 0;
                    sys["VRF_Status"] = (int)enum_Status.Normal;
                    sys["PrtectFlag"] = 0;
                    sys["NetConv_Sum"] = 0;
                    sys["SA_Segment_Sum"] = 0;
                    systems.Rows.Add(sys);
                }
                DataRow node = nodes.NewRow();
                node["VRF_Index"] = vrf;
                node["Series"] = series;
                node["Node_Index"] = nodes.Select("VRF_Index = " + vrf).Length;
                node["Node_Kind"] = "Outdoor";
                node["Node_Status"] = (int)enum_Status.Normal;
                node["Level_H"] = 1;
                node["Outdr_Index"] = outdoor[i]["Outdr_Index"];
                node["NetConv_Index"] = 0;
                node["Outdr_Model"] = outdoor[i]["Outdr_Model"];
                node["Outdr_UName"] = outdoor[i]["Outdr_UName"];
                nodes.Rows.Add(node);
            }
            systems.TableName = "D_VRF_System";
            nodes.TableName = "D_VRF_Node";
            dba.DEL_INS_D_DRW_Table(systems);
            dba.DEL_INS_D_DRW_Table(nodes);
        }

        /// <summary>Number of VRF systems the outdoor unit of the series stands in (its outdoor nodes).</summary>
        public int get_CountVRF(string ps_Series, int pi_OutdoorIndex)
        {
            DataTable nodes = ClsSTC_GLB.STC_GLB.mgo_Dba.get_VRF_NodeData(ps_Series);
            HashSet<int> vrfs = new HashSet<int>();
            foreach (DataRow row in nodes.Rows)
            {
                if (row["Node_Kind"].ToString() != "Outdoor") continue;
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(-1, row["Outdr_Index"].ToString()) != pi_OutdoorIndex) continue;
                vrfs.Add(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["VRF_Index"].ToString()));
            }
            return vrfs.Count;
        }

        /// <summary>
        /// Writes the floors' base pictures kept in Draw_D_BaseImage.XML (file name and content)
        /// into the drawing's image folder, which the start has emptied.
        /// </summary>
        public void readBaseImageXML()
        {
            string path = Path.Combine(Utils.getProjectInstFolderPath(), BaseImageFile);
            DataTable dt = ReadXmlTable(path);
            if (dt == null || !dt.Columns.Contains("FileName") || !dt.Columns.Contains("ImageData")) return;
            string folder = Utils.getProjectInstImagePath();
            Directory.CreateDirectory(folder);
            foreach (DataRow row in dt.Rows)
            {
                string name = Path.GetFileName(row["FileName"].ToString());
                if (name == "" || row["ImageData"].ToString() == "") continue;
                File.WriteAllBytes(Path.Combine(folder, name), Convert.FromBase64String(row["ImageData"].ToString()));
            }
        }

        /// <summary>Reads the power lines, boards and breakers kept in Draw_D_Wire.XML into their tables.</summary>
        public void readPowerlinkXML()
        {
            string path = Path.Combine(Utils.getProjectInstFolderPath(), PowerlinkFile);
            if (!File.Exists(path)) return;
            replaceXmlDecimal(path);
            DataSet ds = new DataSet();
            ds.ReadXml(path);
            foreach (string table in PowerlinkTables)
            {
                if (ds.Tables.Contains(table)) ImportTable(ds.Tables[table], table);
            }
        }

        /// <summary>
        /// Takes out of the drawing (D_DrawItem) the placed units the design no longer holds: an
        /// outdoor unit without its D_Outdoor row (series, outdoor number), an indoor unit without
        /// its D_Indoor row (series, outdoor number, indoor number = ObjectID), and their labels.
        /// </summary>
        public void Check_DS_D_Outdoor(DataTable pdt_Outdoor, DataTable pdt_Indoor)
        {
            DataTable items = ClsSTC_GLB.STC_GLB.mgo_Dba.get_D_DrawItem("", "", "");
            List<DataRow> gone = new List<DataRow>();
            foreach (DataRow item in items.Select(string.Format("Layer={0} AND (Kind={1} OR Kind={2})", LayoutLayer, (int)enum_Draw_Kind.Outdoor, (int)enum_Draw_Kind.Indoor)))
            {
                string filter = string.Format("Series={0} AND Outdr_Index={1}", Utils.StringAdd(item["Series"].ToString()), ClsSTC_GLB.STC_GLB.Cnvrt_int(0, item["Outdoor_Index"].ToString()));
                bool isOutdoor = Convert.ToInt32(item["Kind"]) == (int)enum_Draw_Kind.Outdoor;
                if (!isOutdoor) filter += " AND INDR_Index=" + ClsSTC_GLB.STC_GLB.Cnvrt_int(0, item["ObjectID"].ToString());
                if ((isOutdoor ? pdt_Outdoor : pdt_Indoor).Select(filter).Length > 0) continue;
                gone.Add(item);
                gone.AddRange(items.Select(string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND Detail={3}", item["Layer"], item["FloorIndex"], (int)enum_Draw_Kind.Label, item["ItemIndex"])));
            }
            if (gone.Count == 0) return;
            foreach (DataRow row in gone)
            {
                if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached) items.Rows.Remove(row);
            }
            items.TableName = "D_DrawItem";
            ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_DRW_Table(items);
        }
        #endregion

        #region << saving the drawing >>
        /// <summary>
        /// Writes the drawing into the project's installation folder: the tables the list of the
        /// drawing's files exports (M_DRW_ProjectInst_List), the power lines with their boards and
        /// breakers (Draw_D_Wire.XML) and the floors' base pictures (Draw_D_BaseImage.XML).
        /// </summary>
        public void Save_Inst_Draw()
        {
            string folder = Utils.getProjectInstFolderPath();
            Directory.CreateDirectory(folder);
            MDB_Access dba = ClsSTC_GLB.STC_GLB.mgo_Dba;
            foreach (DataTable table in new DataTable[] { Utils._dt_D_Powerline, Utils._dt_D_Powerboard, Utils._dt_D_Powerbreaker })
            {
                if (table != null && Array.IndexOf(PowerlinkTables, table.TableName) >= 0) dba.DEL_INS_D_DRW_Table(table);
            }
            new XMLFileAccess().Write_ProjectInst_XMl(folder);

            DataSet power = new DataSet("Powerlink");
            foreach (string table in PowerlinkTables)
            {
                DataTable dt = dba.SEL_InstTable_ByParam(table, "");
                if (dt == null) continue;
                dt.TableName = table;
                power.Tables.Add(dt.Copy());
            }
            power.WriteXml(Path.Combine(folder, PowerlinkFile), XmlWriteMode.WriteSchema);

            DataTable images = new DataTable(BaseImageTable);
            images.Columns.Add("FileName", typeof(string));
            images.Columns.Add("ImageData", typeof(string));
            string imageFolder = Utils.getProjectInstImagePath();
            if (Directory.Exists(imageFolder))
            {
                foreach (string file in Directory.GetFiles(imageFolder))
                {
                    images.Rows.Add(Path.GetFileName(file), Convert.ToBase64String(File.ReadAllBytes(file)));
                }
            }
            images.WriteXml(Path.Combine(folder, BaseImageFile), XmlWriteMode.WriteSchema);
        }

        /// <summary>
        /// Gives the design program's tables the floors and rooms as the drawing holds them: the
        /// floors' names and heights (D_Floor) and the rooms' names and sizes (D_Room), in feet
        /// under district 2 as the design keeps them (link_D_Floor / link_D_Room read them so).
        /// </summary>
        public void update_VRF_MDB()
        {
            MDB_Access dba = ClsSTC_GLB.STC_GLB.mgo_Dba;
            UnitConversion cnv = new UnitConversion();
            Func<double, double> toDesign = v => Common.gi_District == 2 ? cnv.m2ftDec(v) : v;

            DataTable floors = dba.SEL_InstTable_ByParam("D_Floor", "FloorIndex");
            if (floors != null && Utils._dt_D_FloorDraw != null)
            {
                bool changed = false;
                foreach (DataRow draw in Utils._dt_D_FloorDraw.Rows)
                {
                    if (draw.RowState == DataRowState.Deleted) continue;
                    foreach (DataRow floor in floors.Select("FloorIndex=" + Convert.ToInt32(draw["FloorIndex"])))
                    {
                        floor["FloorName"] = draw["FloorName"];
                        floor["Ceilling_Height"] = toDesign(ClsSTC_GLB.STC_GLB.Cnvrt_Double(draw["Ceiling_Height"].ToString()));
                        floor["Floor_Height"] = toDesign(ClsSTC_GLB.STC_GLB.Cnvrt_Double(draw["Floor_Height"].ToString()));
                        changed = true;
                    }
                }
                floors.TableName = "D_Floor";
                if (changed) dba.DEL_INS_D_DRW_Table(floors);
            }

            DataTable rooms = dba.SEL_InstTable_ByParam("D_Room", "FloorIndex, RoomIndex");
            if (rooms != null && Utils._dt_D_RoomDraw != null)
            {
                bool changed = false;
                foreach (DataRow draw in Utils._dt_D_RoomDraw.Rows)
                {
                    if (draw.RowState == DataRowState.Deleted) continue;
                    foreach (DataRow room in rooms.Select(string.Format("FloorIndex={0} AND RoomIndex={1}", Convert.ToInt32(draw["FloorIndex"]), Convert.ToInt32(draw["RoomIndex"]))))
                    {
                        room["RoomName"] = draw["RoomName"];
                        foreach (string col in new string[] { "Length", "Width", "Height" })
                        {
                            room[col] = toDesign(ClsSTC_GLB.STC_GLB.Cnvrt_Double(draw[col].ToString()));
                        }
                        changed = true;
                    }
                }
                rooms.TableName = "D_Room";
                if (changed) dba.DEL_INS_D_DRW_Table(rooms);
            }
        }

        /// <summary>
        /// Settles the floors and rooms of the drawing before they are written: edits accepted, a
        /// room whose floor the drawing no longer has taken out, the tables named for the write.
        /// </summary>
        public void update_Floor_Room()
        {
            if (Utils._dt_D_FloorDraw == null || Utils._dt_D_RoomDraw == null) return;
            Utils._dt_D_FloorDraw.AcceptChanges();
            HashSet<int> floors = new HashSet<int>();
            foreach (DataRow row in Utils._dt_D_FloorDraw.Rows) floors.Add(Convert.ToInt32(row["FloorIndex"]));
            foreach (DataRow row in Utils._dt_D_RoomDraw.Select(""))
            {
                if (!floors.Contains(Convert.ToInt32(row["FloorIndex"]))) row.Delete();
            }
            Utils._dt_D_RoomDraw.AcceptChanges();
            Utils._dt_D_FloorDraw.TableName = "D_FloorDraw";
            Utils._dt_D_RoomDraw.TableName = "D_RoomDraw";
        }

        /// <summary>
        /// The materials of the checked drawing (D_DrawCheckMaterials, emptied at start): for each
        /// series, outdoor unit and kind of the layout's live items as the check has written them
        /// (D_DrawItem), how many there are and the length they add up to (pipes and wires).
        /// </summary>
        public void Refresh_D_DrawCheckMaterials()
        {
            MDB_Access dba = ClsSTC_GLB.STC_GLB.mgo_Dba;
            DataTable materials = dba.SEL_InstTable_ByParam("D_DrawCheckMaterials", "");
            if (materials == null) return;
            materials.Clear();
            DataTable items = dba.get_D_DrawItem(LayoutLayer.ToString(), "", "");
            Dictionary<string, DataRow> byKey = new Dictionary<string, DataRow>();
            foreach (DataRow item in items.Select("Delete=0 AND Kind<>" + (int)enum_Draw_Kind.Label))
            {
                string series = item["Series"].ToString();
                int outdoor = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, item["Outdoor_Index"].ToString());
                int kind = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, item["Kind"].ToString());
                string key = series + "|" + outdoor + "|" + kind;
                DataRow row;
                if (!byKey.TryGetValue(key, out row))
                {
                    row = materials.NewRow();
                    row["Series"] = series;
                    row["Outdoor_Index"] = outdoor;
                    row["Kind"] = kind;
                    row["Nos"] = 0;
                    row["Length"] = 0.0;
                    materials.Rows.Add(row);
                    byKey.Add(key, row);
                }
                row["Nos"] = Convert.ToInt32(row["Nos"]) + 1;
                if (kind == (int)enum_Draw_Kind.Piping || kind == (int)enum_Draw_Kind.Wiring)
                {
                    row["Length"] = Convert.ToDouble(row["Length"]) + ClsSTC_GLB.STC_GLB.Cnvrt_Double(item["fValue1"].ToString());
                }
            }
            materials.TableName = "D_DrawCheckMaterials";
            dba.DEL_INS_D_DRW_Table(materials);
        }

        /// <summary>
        /// Takes out the power lines whose board is no longer placed (a live power board item,
        /// Kind 66, of ObjectID = BoardIndex) or whose unit is no longer drawn, with the breakers
        /// of a board that is gone.
        /// </summary>
        public void DeleteUnlinkPowerLine()
        {
            if (Utils._dt_D_Powerline == null || Utils._dt_D_DrawItem == null) return;
            DataTable items = Utils._dt_D_DrawItem;
            Func<int, bool> boardPlaced = board => items.Select(string.Format("Layer={0} AND Kind={1} AND ObjectID={2} AND Delete=0", LayoutLayer, KindPowerBoard, board)).Length > 0;
            foreach (DataRow line in Utils._dt_D_Powerline.Select(""))
            {
                bool linked = boardPlaced(Convert.ToInt32(line["BoardIndex"]))
                    && items.Select(string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Kind={3} AND Delete=0", line["Layer"], line["FloorIndex"], line["ItemIndex"], line["Kind"])).Length > 0;
                if (!linked) Utils._dt_D_Powerline.Rows.Remove(line);
            }
            if (Utils._dt_D_Powerbreaker == null) return;
            foreach (DataRow breaker in Utils._dt_D_Powerbreaker.Select(""))
            {
                if (!boardPlaced(Convert.ToInt32(breaker["BoardIndex"]))) Utils._dt_D_Powerbreaker.Rows.Remove(breaker);
            }
        }

        /// <summary>Kind of a placed power board item (FormMain: Kind 66, its ObjectID the board's number).</summary>
        private const int KindPowerBoard = 66;
        #endregion

        #region << floor scale and zoom >>
        /// <summary>Scale of the floor in row pi_Row of D_FloorDraw (metres per 100 drawing pixels; 0 = not set).</summary>
        public double getFloorScale(int pi_Row)
        {
            return FloorValue(pi_Row, "Floor_Scale", 0.0);
        }

        public void setFloorScale(int pi_Row, double pd_Scale)
        {
            SetFloorValue(pi_Row, "Floor_Scale", pd_Scale);
        }

        /// <summary>Zoom the floor in row pi_Row was last shown at (1 when not set).</summary>
        public double getFloorZoom(int pi_Row)
        {
            double zoom = FloorValue(pi_Row, "Floor_Zoom", 1.0);
            return zoom > 0 ? zoom : 1.0;
        }

        public void setFloorZoom(int pi_Row, double pd_Zoom)
        {
            SetFloorValue(pi_Row, "Floor_Zoom", pd_Zoom);
        }

        /// <summary>
        /// Length that 100 screen pixels stand for at the zoom, from the floor's scale, as the
        /// status bar shows it: metres, or feet when the height unit is feet (gi_Unit_Height 1).
        /// </summary>
        public string convertLengthUnit(double pd_Scale, double pd_Zoom)
        {
            double length = pd_Zoom > 0 ? pd_Scale / pd_Zoom : 0.0;
            if (Common.gi_Unit_Height != 0) length = new UnitConversion().m2ftDec(length);
            return length.ToString("0.00", CultureInfo.CurrentCulture);
        }

        private double FloorValue(int pi_Row, string ps_Column, double pd_Default)
        {
            DataTable dt = Utils._dt_D_FloorDraw;
            if (dt == null || pi_Row < 0 || pi_Row >= dt.Rows.Count || !dt.Columns.Contains(ps_Column)) return pd_Default;
            object value = dt.Rows[pi_Row][ps_Column];
            return value == DBNull.Value ? pd_Default : ClsSTC_GLB.STC_GLB.Cnvrt_Double(value.ToString());
        }

        private void SetFloorValue(int pi_Row, string ps_Column, double pd_Value)
        {
            DataTable dt = Utils._dt_D_FloorDraw;
            if (dt == null || pi_Row < 0 || pi_Row >= dt.Rows.Count || !dt.Columns.Contains(ps_Column)) return;
            dt.Rows[pi_Row][ps_Column] = pd_Value;
        }
        #endregion

        #region << helpers >>
        /// <summary>The first table of an XML file (null when the file is missing or holds none).</summary>
        private DataTable ReadXmlTable(string ps_Path)
        {
            if (!File.Exists(ps_Path)) return null;
            replaceXmlDecimal(ps_Path);
            DataSet ds = new DataSet();
            ds.ReadXml(ps_Path);
            return ds.Tables.Count == 0 ? null : ds.Tables[0];
        }

        /// <summary>Replaces the rows of a database table with those of a table read from a file (the columns both hold).</summary>
        private void ImportTable(DataTable pdt_Source, string ps_Table)
        {
            MDB_Access dba = ClsSTC_GLB.STC_GLB.mgo_Dba;
            DataTable target = dba.SEL_InstTable_ByParam(ps_Table, "");
            if (target == null) return;
            target.Clear();
            foreach (DataRow src in pdt_Source.Rows)
            {
                DataRow row = target.NewRow();
                foreach (DataColumn col in target.Columns)
                {
                    if (!pdt_Source.Columns.Contains(col.ColumnName)) continue;
                    object value = src[col.ColumnName];
                    row[col] = value == DBNull.Value || value.ToString() == "" && col.DataType != typeof(string)
                        ? DBNull.Value : Convert.ChangeType(value, col.DataType, CultureInfo.CurrentCulture);
                }
                target.Rows.Add(row);
            }
            target.TableName = ps_Table;
            dba.DEL_INS_D_DRW_Table(target);
        }

        private static void SetDataSet(DataSet pds, DataTable pdt)
        {
            pds.Reset();
            if (pdt != null) pds.Tables.Add(pdt.Copy());
        }
        #endregion
    }
}
