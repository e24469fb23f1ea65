/*
 * Moves a project between the databases reached through STC_GLB.mgo_Dba and one bundle file built
 * from many DataTable XML dumps, and also reads and writes the small per-user XML settings files
 * and the shared Utils caches. Saving writes each table to its own part file in the target folder.
 * ConbineXMLFileName then lists the names in gs_fs-then-gs_UoptnF order, File_Combine joins the
 * parts behind a header of those names, and the parts are deleted. Loading (ReadXML_File) splits a
 * bundle back into part files, adds columns older saves lack, inserts each table, deletes the
 * parts and calls initStaticValue to reload every cache. The static SA methods build and renumber
 * SA_Node and D_SA_Info rows in the Utils datasets, passing running counters by ref. Many methods
 * switch the shared database connection through CommonModule, so the order of switches and reads
 * matters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Inst_Draw.Module.ClsSTC_GLB;
using System.IO;
using System.Data;
using System.Text;
using Ionic.Zip;
using Ionic.Zlib;
using System.Linq;
using System.Reflection;
using DataAccess_Class = NewVRF.Modure.DataAccess_Class;
using MessageType = NewVRF.MessageType;
using ProgressBar_Form = NewVRF.Forms.ProgressBar_Form;
using UnitConversion = NewVRF.Modure.UnitConversion;
using enm_Language = NewVRF.enm_Language;
using enm_Preference = NewVRF.enm_Preference;

namespace Inst_Draw.Module
{
    /// <summary>
    /// Instances hold only an error flag, a refresh flag and fixed file-name tables; everything
    /// loaded lands in static Utils and STC_GLB state, so every instance works on the same data.
    /// </summary>
    public class XMLFileAccess
    {
        /// <summary>
        /// Read only in the first make_PowerLineItem_Unit overload, where it allows the per-model
        /// MCA/PS refresh for rows that already exist.
        /// </summary>
        private bool gb_PowerDvd;
        /// <summary>
        /// Set by File_Combine and by the user-option readers when a step throws or a name check
        /// fails. Write_ProjectData_XMl keeps the part files on disk when it is true, and callers
        /// read it through XmlError. Each entry point that uses it clears it first.
        /// </summary>
        private bool gb_XmlErr;

        /// <summary>
        /// Used only for the Get_M_*Change lookups in the power-line refresh code.
        /// </summary>
        private DataAccess_Class DA = new DataAccess_Class();

        /// <summary>
        /// DataTable.WriteXml writes this exact declaration at the top of every part. Readers split
        /// a bundle on it, and the writers that restore each part put it back in front, so the
        /// split and the restore must use the same text.
        /// </summary>
        private string gs_separator = "<?xml version=\"1.0\" standalone=\"yes\"?>";
        /// <summary>
        /// Dialog filter built from the bundle extension; with extension abc it reads "ABC
        /// File(*.ABC)|*.abc".
        /// </summary>
        private string gs_Filter = Utils._FglExtention.ToUpper() + " File(*." + Utils._FglExtention.ToUpper() + ")|*." + Utils._FglExtention;
        /// <summary>
        /// Part file names of a project bundle. The slots are fixed: Write_ProjectData_XMl and
        /// ReadXML_File address each table by index (1-5 outdoor tables, 6-7 indoor tables, 8 the
        /// project row, and so on), and ConbineXMLFileName uses this order for the bundle header.
        /// Inserting an entry therefore shifts every later slot in both methods.
        /// </summary>
        private string[] gs_fs = new string[] { 
                                        "Prefernce.XML",        // 0
                                        "Outdoor0.XML",          // 1
                                        "Outdoor1.XML",          // 2
                                        "Outdoor2.XML",          // 3
                                        "Outdoor3.XML",          // 4
                                        "Outdoor4.XML",          // 5
                                        "Indoor0.XML",          // 6
                                        "Indoor1.XML",          // 7
                                        "Project.XML",          // 8
                                        "Controllers.XML",      // 9
                                        "Update.XML",           // 10
                                        "UserOption.XML",       // 11
                                        "RbCnct.XML",           // 12
                                        "Est_Header_Footer.XML",    // 13
                                        "Estimate.XML",         // 14
                                        "Est_Basic.XML",        // 15
                                        "OutdrOption.XML",      // 16
                                        "Project_Power.XML",    // 17
                                        "Project_TtlPower.XML", // 18
                                        "IndoorPipe_DX.XML",    // 19
                                        "Floor.XML",            // 20
                                        "Room.XML",             // 21
                                        "RoomIndoor.XML",       // 22
                                       
                                     };

        /// <summary>
        /// User-option part names. They are appended after gs_fs in a project bundle and used alone
        /// in the user-option bundle. Set_MUserOptionMDB dispatches on these exact strings: slot 0
        /// is the Get_M_Uoption_Middle table, slot 1 the Small table and slot 2 the plain table.
        /// </summary>
        private string[] gs_UoptnF = new string[] { 
                                        "MUoptn_Mid.xml",        // 0
                                        "MUoptn_Sml.xml",          // 1
                                        "MUoptn.xml",          // 2
                                     };

        private static CommonModule CM = new CommonModule();

        /// <summary>
        /// Reloads every shared Utils cache from the database after a project changes. This covers
        /// preferences and units, floor and drawing tables with their primary keys, power boards,
        /// master lookup tables, the project row and the indoor, outdoor, VRF and SA DataSets.
        /// Along the way it writes some normalized drawing and pipe-size tables back and empties
        /// the drawing check tables. ReadXML_File calls it last so that the caches reflect the
        /// imported data.
        /// </summary>
        public void initStaticValue(bool pb_utCnvrt)
        {
            // Progress window with a maximum of 100; each IncreasePGB call below advances it by
            // one step.
            ProgressBar_Form PGB_Frm = new ProgressBar_Form(null, 100);
            PGB_Frm.Title = STC_GLB.mgo_Dba.Get_Language(195);    // 「CSV出力中」
            PGB_Frm.TopMost = true;
            PGB_Frm.Show();

            // Preference and default-unit tables come first; Utils._dtStdUnit is read later by
            // Cnvert_Temp_CF to decide the standard temperature unit.
            Utils._dt_Preference = STC_GLB.mgo_Dba.Get_Preference();
            PGB_Frm.IncreasePGB();

            Utils._dtStdUnit = STC_GLB.mgo_Dba.Get_Default_Preference();
            PGB_Frm.IncreasePGB();

            Utils._dt_D_Floor = STC_GLB.mgo_Dba.get_D_Floor(0);
            PGB_Frm.IncreasePGB();

            Utils._dt_D_Prefernce = STC_GLB.mgo_Dba.get_D_Preference();
            PGB_Frm.IncreasePGB();

            Utils._dt_D_FloorDraw = STC_GLB.mgo_Dba.get_D_FloorDraw("");
            PGB_Frm.IncreasePGB();

            Utils._dt_D_RoomDraw = STC_GLB.mgo_Dba.get_D_RoomDraw("", "");
            // Fixed table name; DataTable.WriteXml refuses a table without a name, and the drawing
            // tables are later handled under these names.
            Utils._dt_D_RoomDraw.TableName = "D_RoomDraw";
            PGB_Frm.IncreasePGB();

            Utils._dt_D_DrawItem = STC_GLB.mgo_Dba.get_D_DrawItem("", "", "");
            // Layer, FloorIndex, RoomIndex and ItemIndex together identify one drawn item; the
            // replace-by-key step below and DEL_INS_D_DRW_Table both work with rows under this
            // key.
            Utils._dt_D_DrawItem.PrimaryKey = new DataColumn[] { Utils._dt_D_DrawItem.Columns["Layer"], Utils._dt_D_DrawItem.Columns["FloorIndex"], Utils._dt_D_DrawItem.Columns["RoomIndex"], Utils._dt_D_DrawItem.Columns["ItemIndex"] };
            Utils._dt_D_DrawItem.TableName = "D_DrawItem";
            PGB_Frm.IncreasePGB();

            // For each of layers 0-7 and floors 0-49, the highest ItemIndex in use plus one is
            // stored in Common.gi_ItemIndex as the next free index. Items that are still selected
            // or marked erased are turned into deleted ones.
            DataView dtv = new DataView(Utils._dt_D_DrawItem);
            for (int i = 0; i < 8; i++)
            {                                               // レイヤ単位
                for (int j = 0; j < 50; j++)
                {                                                     // フロア単位
                    // Includes rows with a nonzero KIND that are not deleted, plus rows with
                    // Delete equal to 3 whose KIND is PDPIPE. Sorting by ItemIndex in descending
                    // order puts the highest index first.
                    dtv.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND KIND <> 0 AND (Delete=0 OR (Delete={2} AND KIND={3}))",
                                                                            i, j, 3, (int)Common.KIND.PDPIPE);
                    dtv.Sort = "ItemIndex DESC";
                    if (dtv.Count > 0)
                    {
                        // Example: indexes 0, 3 and 7 in the view give gi_ItemIndex[i,j] = 8. A
                        // layer and floor with no matching rows leaves its entry unchanged.
                        Common.gi_ItemIndex[i, j] = Convert.ToInt32(dtv[0]["ItemIndex"].ToString());
                        Common.gi_ItemIndex[i, j]++;

                        for (int k = 0; k < dtv.Count; k++)
                        {    // アイテム単位
                            DataRow drw = dtv[k].Row;

                            // Empty Select and DrawStatus texts are tested before Convert.ToInt32,
                            // which throws on an empty string. A row qualifies when it is still
                            // selected or its DrawStatus is stERASE.
                            if ((drw["Select"].ToString() != "" && Convert.ToInt32(drw["Select"].ToString()) != 0) ||
                                (drw["DrawStatus"].ToString() != "" && Convert.ToInt32(drw["DrawStatus"].ToString()) == (int)Common.Status.stERASE))
                            {

                                // Finds all rows with the same four key values on the table
                                // itself, not on the filtered view.
                                DataRow[] drw1 = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1}  AND RoomIndex={2} AND ItemIndex={3}",
                                                                                                    drw["Layer"].ToString(),
                                                                                                    drw["FloorIndex"].ToString(),
                                                                                                    drw["RoomIndex"].ToString(),
                                                                                                    drw["ItemIndex"].ToString()));

                                // The values are copied into a detached row before the originals
                                // are taken out of the table, so they remain available for the
                                // replacement row.
                                DataRow drw2 = Utils._dt_D_DrawItem.NewRow();
                                drw2.ItemArray = drw.ItemArray;
                                Array.ForEach(drw1, row => Utils._dt_D_DrawItem.Rows.Remove(row));

                                DataRow drw3 = Utils._dt_D_DrawItem.NewRow();
                                // The replacement is built only when the saved copy has a Layer.
                                // It is then marked stDEL and unselected and added back under the
                                // same key.
                                if (!drw2.IsNull("Layer")) drw3.ItemArray = drw2.ItemArray;
                                drw3["DrawStatus"] = (int)Common.Status.stDEL;
                                drw3["Select"] = 0;

                                Utils._dt_D_DrawItem.Rows.Add(drw3);
                            }
                        }
                    }
                }
            }

            // Polygon rows get the same four-part key as the items. Rows whose item record comes
            // back with Kind 0 are removed from the cached table.
            Utils._dt_D_DrawPolygon = STC_GLB.mgo_Dba.get_D_DrawPolygon("", "", "");
            Utils._dt_D_DrawPolygon.PrimaryKey = new DataColumn[] { Utils._dt_D_DrawPolygon.Columns["Layer"], Utils._dt_D_DrawPolygon.Columns["FloorIndex"], Utils._dt_D_DrawPolygon.Columns["RoomIndex"], Utils._dt_D_DrawPolygon.Columns["ItemIndex"] };
            Utils._dt_D_DrawPolygon.TableName = "D_DrawPolygon";
            PGB_Frm.IncreasePGB();

            if (Utils._dt_D_DrawPolygon.Rows.Count > 0)
            {
                for (int i = 0; i < Utils._dt_D_DrawPolygon.Rows.Count; i++)
                {
                    DataRow drw_P = Utils._dt_D_DrawPolygon.Rows[i];
                    int wi_Layer = Convert.ToInt32(Utils._dt_D_DrawPolygon.Rows[i]["Layer"].ToString());
                    int wi_FloorIndex = Convert.ToInt32(Utils._dt_D_DrawPolygon.Rows[i]["FloorIndex"].ToString());
                    int wi_RoomIndex = Convert.ToInt32(Utils._dt_D_DrawPolygon.Rows[i]["RoomIndex"].ToString());
                    int wi_ItemIndex = Convert.ToInt32(Utils._dt_D_DrawPolygon.Rows[i]["ItemIndex"].ToString());

                    dtv = new DataView(Utils._dt_D_DrawItem);
                    string s_RmIdx = (wi_RoomIndex == 0 ? "" : string.Concat(" AND RoomIndex=", wi_RoomIndex.ToString()));
                    dtv.RowFilter = string.Format("Layer={0} AND FloorIndex={1}" + s_RmIdx + " AND ItemIndex={2}", wi_Layer, wi_FloorIndex, wi_ItemIndex);
                    dtv.Sort = "ItemIndex ASC";
                    Common._DrawItem _drw;

                    // get_DrawItemRec fills _drw for the four-part key; a record with Kind 0 makes
                    // this polygon row be removed.
                    DrawClass.get_DrawItemRec(wi_Layer, wi_FloorIndex, wi_RoomIndex, wi_ItemIndex, out _drw);
                    if (_drw.Kind == 0)
                    {
                        Utils._dt_D_DrawPolygon.Rows.Remove(drw_P);
                    }
                }
            }
            // Text rows are handled like polygons. Rows whose item has Kind 0 are removed, and for
            // the other rows get_DrawText reads the text box belonging to the item record.
            Utils._dt_D_DrawText = STC_GLB.mgo_Dba.get_D_DrawText("", "", "");
            Utils._dt_D_DrawText.PrimaryKey = new DataColumn[] { Utils._dt_D_DrawText.Columns["Layer"], Utils._dt_D_DrawText.Columns["FloorIndex"], Utils._dt_D_DrawText.Columns["RoomIndex"], Utils._dt_D_DrawText.Columns["ItemIndex"] };
            Utils._dt_D_DrawText.TableName = "D_DrawText";
            PGB_Frm.IncreasePGB();

            if (Utils._dt_D_DrawText.Rows.Count > 0)
            {
                for (int i = 0; i < Utils._dt_D_DrawText.Rows.Count; i++)
                {
                    DataRow drw_t = Utils._dt_D_DrawText.Rows[i];
                    int wi_Layer = Convert.ToInt32(Utils._dt_D_DrawText.Rows[i]["Layer"].ToString());
                    int wi_FloorIndex = Convert.ToInt32(Utils._dt_D_DrawText.Rows[i]["FloorIndex"].ToString());
                    int wi_RoomIndex = Convert.ToInt32(Utils._dt_D_DrawText.Rows[i]["RoomIndex"].ToString());
                    int wi_ItemIndex = Convert.ToInt32(Utils._dt_D_DrawText.Rows[i]["ItemIndex"].ToString());

                    dtv = new DataView(Utils._dt_D_DrawItem);
                    string s_RmIdx = (wi_RoomIndex == 0 ? "" : string.Concat(" AND RoomIndex=", wi_RoomIndex.ToString()));
                    dtv.RowFilter = string.Format("Layer={0} AND FloorIndex={1}" + s_RmIdx + " AND ItemIndex={2}", wi_Layer, wi_FloorIndex, wi_ItemIndex);
                    dtv.Sort = "ItemIndex ASC";
                    Common._DrawItem _drw;

                    DrawClass.get_DrawItemRec(wi_Layer, wi_FloorIndex, wi_RoomIndex, wi_ItemIndex, out _drw);
                    if (_drw.Kind == 0)
                    {
                        Utils._dt_D_DrawText.Rows.Remove(drw_t);
                    }
                    else
                    {
                        Common._TextBox _text;
                        DrawClass.get_DrawText(_drw, out  _text);
                        _drw._TextInfo = _text;
                    }
                }
            }
            Utils._dt_D_DrawImage = STC_GLB.mgo_Dba.get_D_DrawImage("", "", "");
            Utils._dt_D_DrawImage.PrimaryKey = new DataColumn[] { Utils._dt_D_DrawImage.Columns["Layer"], Utils._dt_D_DrawImage.Columns["FloorIndex"], Utils._dt_D_DrawImage.Columns["RoomIndex"], Utils._dt_D_DrawImage.Columns["ItemIndex"] };
            Utils._dt_D_DrawImage.TableName = "D_DrawImage";
            PGB_Frm.IncreasePGB();

            // Rows on the power-line layer get RoomIndex 0 through UpdateValSelectRows. Each
            // drawing table is then written back through DEL_INS_D_DRW_Table so the database
            // matches the cache.
            DrawData_Class DRWData_CLS = new DrawData_Class();
            string filterStr;

            // DrawItem
            filterStr = string.Format("Layer={0}", (int)Common.DB_Layer.dbLAYER_POWERLINE);
            DRWData_CLS.UpdateValSelectRows(Utils._dt_D_DrawItem, "RoomIndex", 0, filterStr);
            // The drawing table area is passed as the target; the same call follows the polygon
            // and text tables.
            STC_GLB.mgo_Dba.DEL_INS_D_DRW_Table(Utils._dt_D_DrawItem, (int)DA_Base.enm_TAB_AREA.enmTA_DRW);

            // DrawPolygon
            DRWData_CLS.UpdateValSelectRows(Utils._dt_D_DrawPolygon, "RoomIndex", 0, filterStr);
            STC_GLB.mgo_Dba.DEL_INS_D_DRW_Table(Utils._dt_D_DrawPolygon, (int)DA_Base.enm_TAB_AREA.enmTA_DRW);

            // DrawText
            DRWData_CLS.UpdateValSelectRows(Utils._dt_D_DrawText, "RoomIndex", 0, filterStr);
            STC_GLB.mgo_Dba.DEL_INS_D_DRW_Table(Utils._dt_D_DrawText, (int)DA_Base.enm_TAB_AREA.enmTA_DRW);

            // The second argument of SEL_InstTable_ByParam is a column list, the same value
            // Write_ProjectInst_XMl takes from a list row's Order field. An empty list is also
            // accepted.
            Utils._dt_D_Powerboard = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_Powerboard", "BoardIndex");
            PGB_Frm.IncreasePGB();
            Utils._dt_D_Powerbreaker = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_Powerbreaker", "BoardIndex, BreakerIndex");
            PGB_Frm.IncreasePGB();
            Utils._dt_D_Powerline = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_Powerline", "");
            PGB_Frm.IncreasePGB();
            // The three drawing check tables are emptied on every reload.
            STC_GLB.mgo_Dba.DEL_M_VRF_ClearTable("D_DrawCheckItem");    // D_DrawCheckItemテーブル全 削除
            STC_GLB.mgo_Dba.DEL_M_VRF_ClearTable("D_DrawCheckList");    // D_DrawCheckListテーブル全 削除
            STC_GLB.mgo_Dba.DEL_M_VRF_ClearTable("D_DrawCheckMaterials");    // D_DrawCheckMaterialsテーブル全 削除
            PGB_Frm.IncreasePGB();

            // Master lookup tables are cached one at a time, each with its own ordering column
            // list.
            string s_Table = string.Empty;
            string s_ParamHead = string.Empty;
            s_Table = "M_FtCnvrtM";
            s_ParamHead = "Unit_Ft";
            Utils._dt_M_FtCnvrtM = STC_GLB.mgo_Dba.SEL_InstTable_ByParam(s_Table, s_ParamHead);
            PGB_Frm.IncreasePGB();

            s_Table = "M_Dry_WetTemp";
            s_ParamHead = "Series, HC_Kind, DBTemp";
            Utils._dt_M_Dry_WetTemp = STC_GLB.mgo_Dba.SEL_InstTable_ByParam(s_Table, s_ParamHead);
            PGB_Frm.IncreasePGB();

            s_Table = "M_Outdoor";
            s_ParamHead = "OutDR_Model";
            Utils._M_Outdoor = STC_GLB.mgo_Dba.SEL_InstTable_ByParam(s_Table, s_ParamHead);
            PGB_Frm.IncreasePGB();

            // Outdoor combination rows from the VRF outdoor master, with no filter applied.
            Utils._M_Outdr_Comb = STC_GLB.mgo_Dba.Get_VRF_OutdoorMS("");
            PGB_Frm.IncreasePGB();

            s_Table = "M_Outdoor_Mlt";
            s_ParamHead = "OutDR_Model";
            Utils._M_Outdoor_Mlt = STC_GLB.mgo_Dba.SEL_InstTable_ByParam(s_Table, s_ParamHead);
            PGB_Frm.IncreasePGB();

            s_Table = "M_RbUnit";
            s_ParamHead = "Series, OutDR_Type, NozzleNos, Rb_model";
            Utils._M_RbUnit = STC_GLB.mgo_Dba.SEL_InstTable_ByParam(s_Table, s_ParamHead);
            PGB_Frm.IncreasePGB();

            s_Table = "M_PipeSize_A";
            s_ParamHead = "Series,OutDR_Type,HP";
            Utils._M_PipeSize_A = STC_GLB.mgo_Dba.SEL_InstTable_ByParam(s_Table, s_ParamHead);
            PGB_Frm.IncreasePGB();

            s_Table = "M_PipeSize_B";
            s_ParamHead = "Series,HP,OutDR_Type,ActPLength";
            Utils._M_PipeSize_B = STC_GLB.mgo_Dba.SEL_InstTable_ByParam(s_Table, s_ParamHead);
            PGB_Frm.IncreasePGB();

            s_Table = "M_PipeSize_B_up";
            s_ParamHead = "Series,HP,OutDR_Type,ActPLength";
            Utils._M_PipeSize_B_up = STC_GLB.mgo_Dba.SEL_InstTable_ByParam(s_Table, s_ParamHead);
            PGB_Frm.IncreasePGB();

            s_Table = "M_PipeSize_C";
            s_ParamHead = "Series,OutDR_Type,TtlINDR_ModelCD";
            Utils._M_PipeSize_C = STC_GLB.mgo_Dba.SEL_InstTable_ByParam(s_Table, s_ParamHead);
            PGB_Frm.IncreasePGB();

            // 室内機接続配管
            s_Table = "M_PipeSize_D";
            s_ParamHead = "Series,OutDR_Type,INDR_ModelCD";
            Utils._M_PipeSize_D = STC_GLB.mgo_Dba.SEL_InstTable_ByParam(s_Table, s_ParamHead);
            PGB_Frm.IncreasePGB();

            s_Table = "M_PipeSize_D_Hr";
            s_ParamHead = "Series,OutDR_Type,INDR_ModelCD";
            Utils._M_PipeSize_D_Hr = STC_GLB.mgo_Dba.SEL_InstTable_ByParam(s_Table, s_ParamHead);
            PGB_Frm.IncreasePGB();

            s_Table = "M_PipeSize_D_ML";
            s_ParamHead = "";
            Utils._M_PipeSize_D_ML = STC_GLB.mgo_Dba.SEL_InstTable_ByParam(s_Table, s_ParamHead);
            PGB_Frm.IncreasePGB();

            s_Table = "M_PipeSize_D_SN";
            s_ParamHead = "";
            Utils._M_PipeSize_D_SN = STC_GLB.mgo_Dba.SEL_InstTable_ByParam(s_Table, s_ParamHead);
            // The gas diameter text "25.4" is rewritten as "25.40" in the cached SN pipe-size
            // table. The table is then written back, so rows that stored the one-decimal text
            // carry the two-decimal form.
            filterStr = string.Format("PPDia_Gas={0}", Utils.StringAdd("25.4"));
            DRWData_CLS.UpdateStrSelectRows(Utils._M_PipeSize_D_SN, "PPDia_Gas", "25.40", filterStr);
            STC_GLB.mgo_Dba.DEL_INS_D_DRW_Table(Utils._M_PipeSize_D_SN, (int)DA_Base.enm_TAB_AREA.enmTA_DRW);
            PGB_Frm.IncreasePGB();

            s_Table = "M_PipeSize_DX";
            s_ParamHead = "INDR_Model";
            Utils._M_PipeSize_DX = STC_GLB.mgo_Dba.SEL_InstTable_ByParam(s_Table, s_ParamHead);
            PGB_Frm.IncreasePGB();

            s_Table = "M_PipeSize_E_Hr";
            s_ParamHead = "Series,OutDR_Type,INDR_ModelCD";
            Utils._M_PipeSize_E_Hr = STC_GLB.mgo_Dba.SEL_InstTable_ByParam(s_Table, s_ParamHead);
            PGB_Frm.IncreasePGB();

            s_Table = "M_PipeSize_F_Hr";
            s_ParamHead = "Series,OutDR_Type,INDR_ModelCD";
            Utils._M_PipeSize_F_Hr = STC_GLB.mgo_Dba.SEL_InstTable_ByParam(s_Table, s_ParamHead);
            PGB_Frm.IncreasePGB();

            s_Table = "M_PipeSize_L";
            s_ParamHead = "Series,OutDR_Model,xindex";
            Utils._M_PipeSize_L = STC_GLB.mgo_Dba.SEL_InstTable_ByParam(s_Table, s_ParamHead);
            PGB_Frm.IncreasePGB();

            s_Table = "M_Refrigent";
            s_ParamHead = "Series,Refg_Kind,PPDia_Liquid";
            Utils._M_Refrigent = STC_GLB.mgo_Dba.SEL_InstTable_ByParam(s_Table, s_ParamHead);
            PGB_Frm.IncreasePGB();

            s_Table = "M_Refrigent_ML";
            s_ParamHead = "Series,Refg_Kind,OutDR_Type,OutDR_Model,Plength,CombinationNo";
            Utils._M_Refrigent_ML = STC_GLB.mgo_Dba.SEL_InstTable_ByParam(s_Table, s_ParamHead);
            PGB_Frm.IncreasePGB();

            s_Table = "M_Refrigent_SN";
            s_ParamHead = "Series,Refg_Kind,OutDR_Model,xindex,Plength";
            Utils._M_Refrigent_SN = STC_GLB.mgo_Dba.SEL_InstTable_ByParam(s_Table, s_ParamHead);
            PGB_Frm.IncreasePGB();

            // Fresh DataSets. Tables are added below in a fixed order, and other code reaches them
            // by position (Tables[0] to Tables[5]), so the order of the Tables.Add calls must not
            // change.
            Utils._dstOutdoor = new DataSet("Outdoor");
            Utils._dstIndoor = new DataSet("Indoor");

            // The old project table is emptied before it is replaced.
            if (Utils._dtProject != null) Utils._dtProject.Clear();
            PGB_Frm.IncreasePGB();

            UnitConversion utcnvrt = new UnitConversion();

            Utils._dtProject = STC_GLB.mgo_Dba.Get_ProjectInfo();
            if (Utils._dtProject.Rows.Count > 0)
            {
                // NewPrjct is forced to 0 or 1: any value other than 1, including empty text,
                // becomes 0.
                Utils._NewPrjct = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["NewPrjct"].ToString());
                if (Utils._NewPrjct != 1) Utils._NewPrjct = 0;
            }
            PGB_Frm.IncreasePGB();

            // Project-level power tables are loaded with argument 1; the user-default ones
            // elsewhere use 0.
            Utils._dtProject_Power = STC_GLB.mgo_Dba.Get_PowerLineInfo(1);
            PGB_Frm.IncreasePGB();
            Utils._dtProject_TtlPower = STC_GLB.mgo_Dba.Get_TotalPowerLineInfo(1);
            PGB_Frm.IncreasePGB();

            // Indoor set: table 0 holds the indoor units keyed by INDR_Index and Series, and table
            // 1 the indoor options. _dtRowIndoor is a detached template row with the indoor
            // schema, and _dtIndrOption is an empty clone of the options table.
            DataTable dtTable = STC_GLB.mgo_Dba.Get_D_Indoor();
            Utils._dstIndoor.Tables.Add(dtTable);
            Utils._dstIndoor.Tables[0].PrimaryKey = new DataColumn[] { Utils._dstIndoor.Tables[0].Columns["INDR_Index"],
                                                                      Utils._dstIndoor.Tables[0].Columns["Series"] };
            Utils._dtRowIndoor = Utils._dstIndoor.Tables[0].NewRow();
            PGB_Frm.IncreasePGB();
            Utils._dstIndoor.Tables.Add(STC_GLB.mgo_Dba.get_IndoorOption(0, ""));
            Utils._dtIndrOption = Utils._dstIndoor.Tables[1].Clone();
            Utils._dtIndrOption.Rows.Clear();
            PGB_Frm.IncreasePGB();

            // Outdoor set, by position: 0 outdoor units, 1 Dan info, 2 outdoor pipes, 3 indoor
            // pipes, 4 wiring, 5 RB connection info. Every table is keyed on Outdr_Index and
            // Series; tables with several rows per unit also use CnectOrder, and some use Dan.
            Utils._dstOutdoor.Tables.Add(STC_GLB.mgo_Dba.get_OutdoorData(""));
            Utils._dstOutdoor.Tables[0].PrimaryKey = new DataColumn[] { Utils._dstOutdoor.Tables[0].Columns["Outdr_Index"],
                                                                      Utils._dstOutdoor.Tables[0].Columns["Series"] };
            Utils._dtRowOutdoor = Utils._dstOutdoor.Tables[0].NewRow();
            PGB_Frm.IncreasePGB();
            Utils._dstOutdoor.Tables.Add(STC_GLB.mgo_Dba.get_DanInfo(Utils._Series));
            Utils._dstOutdoor.Tables[1].PrimaryKey = new DataColumn[] { Utils._dstOutdoor.Tables[1].Columns["Outdr_Index"],
                                                                      Utils._dstOutdoor.Tables[1].Columns["Series"],
                                                                      Utils._dstOutdoor.Tables[1].Columns["CnectOrder"],
                                                                      Utils._dstOutdoor.Tables[1].Columns["Dan"] };
            PGB_Frm.IncreasePGB();
            Utils._dstOutdoor.Tables.Add(STC_GLB.mgo_Dba.get_OutdoorPipe(""));
            Utils._dstOutdoor.Tables[2].PrimaryKey = new DataColumn[] { Utils._dstOutdoor.Tables[2].Columns["Outdr_Index"],
                                                                      Utils._dstOutdoor.Tables[2].Columns["Series"],
                                                                      Utils._dstOutdoor.Tables[2].Columns["CnectOrder"] };
            PGB_Frm.IncreasePGB();
            Utils._dstOutdoor.Tables.Add(STC_GLB.mgo_Dba.get_IndoorPipe(""));
            Utils._dstOutdoor.Tables[3].PrimaryKey = new DataColumn[] { Utils._dstOutdoor.Tables[3].Columns["Outdr_Index"],
                                                                      Utils._dstOutdoor.Tables[3].Columns["Series"],
                                                                      Utils._dstOutdoor.Tables[3].Columns["CnectOrder"],
                                                                      Utils._dstOutdoor.Tables[3].Columns["Dan"] };
            PGB_Frm.IncreasePGB();
            Utils._dstOutdoor.Tables.Add(STC_GLB.mgo_Dba.get_DWired(""));
            Utils._dstOutdoor.Tables[4].PrimaryKey = new DataColumn[] { Utils._dstOutdoor.Tables[4].Columns["Outdr_Index"],
                                                                      Utils._dstOutdoor.Tables[4].Columns["Series"],
                                                                      Utils._dstOutdoor.Tables[4].Columns["CnectOrder"] };
            PGB_Frm.IncreasePGB();
            Utils._dstOutdoor.Tables.Add(STC_GLB.mgo_Dba.get_RbConnectInfo(""));
            Utils._dstOutdoor.Tables[5].PrimaryKey = new DataColumn[] { Utils._dstOutdoor.Tables[5].Columns["Outdr_Index"],
                                                                      Utils._dstOutdoor.Tables[5].Columns["Series"],
                                                                      Utils._dstOutdoor.Tables[5].Columns["CnectOrder"],
                                                                      Utils._dstOutdoor.Tables[5].Columns["Dan"] };
            PGB_Frm.IncreasePGB();

            // Controller, user-option, outdoor-option and DX pipe tables, loaded for the current
            // series where the call takes one.
            Utils._dtControllers = STC_GLB.mgo_Dba.Get_D_Controllers(Utils._Series);
            PGB_Frm.IncreasePGB();
            Utils._dtUserOption = STC_GLB.mgo_Dba.Get_D_UserOption();
            PGB_Frm.IncreasePGB();
            Utils._dtOutdrOption = STC_GLB.mgo_Dba.Get_D_OutdrOption(Utils._Series, "", 0, 0, 0);
            PGB_Frm.IncreasePGB();
            Utils._dtIndrPipeDX = STC_GLB.mgo_Dba.Get_D_IndoorPipe_DX(Utils._Series);
            //----------VRF
            Utils._dstVRFsystem.Reset();
            Utils._dstVRFsystem.Tables.Add(STC_GLB.mgo_Dba.get_VRF_SystemData(""));
            Utils._dstVRFNode.Reset();
            Utils._dstVRFNode.Tables.Add(STC_GLB.mgo_Dba.get_VRF_NodeData(""));
            Utils._dstOutdoorVRF.Reset();
            Utils._dstOutdoorVRF.Tables.Add(STC_GLB.mgo_Dba.get_OutdoorVRFData(""));
            Utils._dstNetConvVRF.Reset();
            Utils._dstNetConvVRF.Tables.Add(STC_GLB.mgo_Dba.get_NetConvVRFData(""));

            Utils._dstD_SA_Info.Reset();
            Utils._dstD_SA_Info.Tables.Add(STC_GLB.mgo_Dba.get_D_SA_InfoData(Utils._Series));
            Utils._dstSA_Node.Reset();
            DataTable sa_tbl = STC_GLB.mgo_Dba.get_SA_NodeData(Utils._Series);
            Utils._dstSA_Node.Tables.Add(sa_tbl);
            Utils._dstSA_Node.Tables[0].PrimaryKey = new DataColumn[] {
                Utils._dstSA_Node.Tables[0].Columns["VRF_Index"],
                Utils._dstSA_Node.Tables[0].Columns["SA_Seqno"],
                Utils._dstSA_Node.Tables[0].Columns["SA_Segment"],
                Utils._dstSA_Node.Tables[0].Columns["Series"]
            };
            foreach (DataColumn item in Utils._dstSA_Node.Tables[0].Columns)
            {
                item.AllowDBNull = true;
            }

            Utils._dstM_Preference.Reset();
            Utils._dstM_Preference.Tables.Add(STC_GLB.mgo_Dba.get_M_PrefereceData(""));

            PGB_Frm.Close();
            PGB_Frm.Dispose();
        }

        /// <summary>
        /// Zeroes SA_Segment, SA_Divide and Node_Index of the SA nodes in Utils._dstSA_Node, either
        /// for one VRF system or for every system listed in Utils._dstVRFsystem when pi_VRF_Index
        /// is 0. A VRF index that does not appear in the system table resets nothing.
        /// </summary>
        public static void D_SA_Node_Init(DataSet SA_Nod_Table, int pi_VRF_Index = 0)
        {
            DataView SA_DtView = new DataView(SA_Nod_Table.Tables[0]);

            foreach (DataRow dr1 in Utils._dstVRFsystem.Tables[0].Rows)
            {
                int d_vrf_index = int.Parse(dr1["VRF_Index"].ToString());
                // Index 0 selects all systems; otherwise only the matching system's nodes are
                // reset.
                if ((pi_VRF_Index != 0 && d_vrf_index == pi_VRF_Index) || pi_VRF_Index == 0)
                {
                    DataRow[] SA_Nod = Utils._dstSA_Node.Tables[0].Select("VRF_Index = " + d_vrf_index);
                    foreach (DataRow item in SA_Nod)
                    {
                        item["SA_Segment"] = 0;
                        item["SA_Divide"] = 0;
                        item["Node_Index"] = 0;
                    }
                }
            }
        }

        public bool XmlError
        {
            get { return gb_XmlErr; }
        }

        /// <summary>
        /// Asks for a bundle path and saves the current project there. It returns false only when
        /// the user refuses to overwrite part files already in the chosen folder. A cancelled
        /// dialog and a completed save both return true; write errors are reported through XmlError
        /// instead.
        /// </summary>
        public bool WriteXML_File()
        {
            CommonModule _CM = new CommonModule();
            // The shared connection is switched to the system database before anything is read.
            _CM.ChangeConnectMDB((int)CommonModule.CNCT_MDBKIND.enmSYSTEM);

            DataTable dtTable = new DataTable("outTable");

            bool bResult = true;
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = gs_Filter;        // ［ファイルの種類］に表示される選択肢を指定
            saveFileDialog.Title = STC_GLB.mgo_Dba.Get_Language(41);  // タイトルを設定する
            saveFileDialog.InitialDirectory = Utils._DataFolder;          // 保存先のフォルダのパスを指定する
            saveFileDialog.RestoreDirectory = true;         // 現在のディレクトリを復元するかどうか
            saveFileDialog.OverwritePrompt = true;          // 既存のファイル名を指定したとき警告するか
            saveFileDialog.CheckPathExists = true;          // 存在しないパスが指定されたとき警告を表示

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                ProgressBar_Form PGB_Frm = new ProgressBar_Form(null, 100);
                PGB_Frm.Title = STC_GLB.mgo_Dba.Get_Language(195);    // 「CSV出力中」
                PGB_Frm.TopMost = true;
                PGB_Frm.Show();

                string fPath = saveFileDialog.FileName;

                // The folder is everything before the last directory separator. A path without one
                // skips the save and still returns true.
                int index = fPath.LastIndexOf(Path.DirectorySeparatorChar);

                if (index >= 0)
                {
                    string s_Fldr = fPath.Substring(0, index);
                    Utils._argFolder = s_Fldr;
                    // The part files are written next to the bundle, so an existing Prefernce.XML
                    // in that folder would be overwritten; the user is asked first.
                    if (File.Exists(Path.Combine(s_Fldr, gs_fs[0])))
                    {
                        if (Utils.ShowYesDialog(MessageType.FileRewritten) == DialogResult.No)
                        {
                            PGB_Frm.Close();
                            PGB_Frm.Dispose();
                            return false;
                        }
                    }

                    // The progress form is passed in so that each part and the join advance the
                    // bar.
                    Write_ProjectData_XMl(PGB_Frm, s_Fldr, fPath);
                    PGB_Frm.Close();
                    PGB_Frm.Dispose();
                }


            }
            else
            {
                bResult = true;
            }
            return bResult;
        }
        /// <summary>
        /// Writes every project table to its part file in ps_Fldrpath, then joins the parts into
        /// ps_FileName with File_Combine. Part files are deleted only when the join succeeded, so
        /// after an error they remain in the folder. PGBfrm may be null, in which case no progress
        /// is shown.
        /// </summary>
        public void Write_ProjectData_XMl(ProgressBar_Form PGBfrm, string ps_Fldrpath, string ps_FileName)
        {
            // Directory作成
            if (!Directory.Exists(ps_Fldrpath))
            {
                // The folder may come from any caller, so it is created when absent.
                Directory.CreateDirectory(ps_Fldrpath);
            }

            DataTable _tbl = new DataTable("outTable");
            string s_path = Path.Combine(ps_Fldrpath, gs_fs[0]);
            // Preferences come from the cached Utils._dtPrefernce, not from the database, so
            // preference edits not yet saved still go into the bundle.
            Utils._dtPrefernce.WriteXml(s_path);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // Slots 1-5 of gs_fs. The switch order must match ReadXML_File, which inserts slot 1
            // as outdoor units, slot 2 as connection info, slot 3 as outdoor pipe lengths, slot 4
            // as indoor pipe lengths and slot 5 as wiring.
            for (int i = 0; i < 5; i++)
            {  // Outdoorテーブル
                s_path = Path.Combine(ps_Fldrpath, gs_fs[i + 1]);    // ファイル名作成。
                switch (i)
                {
                    case 0: _tbl = STC_GLB.mgo_Dba.get_OutdoorData(""); break;
                    case 1: _tbl = STC_GLB.mgo_Dba.get_DanInfo(""); break;
                    case 2: _tbl = STC_GLB.mgo_Dba.get_OutdoorPipe(""); break;
                    case 3: _tbl = STC_GLB.mgo_Dba.get_IndoorPipe(""); break;
                    case 4: _tbl = STC_GLB.mgo_Dba.get_DWired(""); break;
                }
                _tbl.WriteXml(s_path);
                if (PGBfrm != null) PGBfrm.IncreasePGB();
            }

            // Slots 6 and 7: indoor units and indoor options, read back in the same order.
            for (int i = 0; i < 2; i++)
            {  // Indoorテーブル
                s_path = Path.Combine(ps_Fldrpath, gs_fs[i + 6]);    // ファイル名作成。
                switch (i)
                {
                    case 0: _tbl = STC_GLB.mgo_Dba.get_IndoorData("", false); break;
                    case 1: _tbl = STC_GLB.mgo_Dba.get_IndoorOption(0, ""); break;
                }
                _tbl.WriteXml(s_path);
                if (PGBfrm != null) PGBfrm.IncreasePGB();
            }

            s_path = Path.Combine(ps_Fldrpath, gs_fs[8]); // Projectファイル名作成。
            // The project row is read again and given a SysVersion column when it has none;
            // IsNewVersionData compares that column on load.
            Utils._dtProject = STC_GLB.mgo_Dba.Get_ProjectInfo();

            AddSystemVersion();
            Utils._dtProject.WriteXml(s_path);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // Controllerファイル名作成。
            s_path = Path.Combine(ps_Fldrpath, gs_fs[9]);

            STC_GLB.mgo_Dba.Get_D_Controllers().WriteXml(s_path);
            if (PGBfrm != null) PGBfrm.IncreasePGB();
            // Updateファイル名作成。
            s_path = Path.Combine(ps_Fldrpath, gs_fs[10]);

            STC_GLB.mgo_Dba.Get_D_Update().WriteXml(s_path);
            if (PGBfrm != null) PGBfrm.IncreasePGB();
            // useroptionファイル名作成。
            s_path = Path.Combine(ps_Fldrpath, gs_fs[11]);

            STC_GLB.mgo_Dba.Get_D_UserOption().WriteXml(s_path);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // User-option master tables go into their own part files without progress steps. Each
            // is renamed UserOption so that every part holds the same table name.
            for (int i = 0; i < gs_UoptnF.Length; i++)
            {  // M_Useroptionテーブル
                s_path = Path.Combine(ps_Fldrpath, gs_UoptnF[i]);    // ファイル名作成。
                switch (i)
                {
                    case 0: _tbl = STC_GLB.mgo_Dba.Get_M_Uoption_Middle(); break;
                    case 1: _tbl = STC_GLB.mgo_Dba.Get_M_Uoption_Small(); break;
                    case 2: _tbl = STC_GLB.mgo_Dba.Get_M_Uoption(); break;
                }
                _tbl.TableName = "UserOption";
                _tbl.WriteXml(s_path);
            }

            // RbCnctファイル名作成。
            s_path = Path.Combine(ps_Fldrpath, gs_fs[12]);

            STC_GLB.mgo_Dba.get_RbConnectInfo("").WriteXml(s_path);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // Est_Header_Footerファイル名作成。
            s_path = Path.Combine(ps_Fldrpath, gs_fs[13]);

            STC_GLB.mgo_Dba.get_D_Est_Header_Footer().WriteXml(s_path);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // Estinationファイル名作成。
            s_path = Path.Combine(ps_Fldrpath, gs_fs[14]);

            STC_GLB.mgo_Dba.get_D_Estination().WriteXml(s_path);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // Est_Basicファイル名作成。
            s_path = Path.Combine(ps_Fldrpath, gs_fs[15]);

            // Only basic-info entry 2 is saved; ReadXML_File deletes entry 2 before inserting the
            // rows from the file.
            STC_GLB.mgo_Dba.get_D_BasicInfo(2).WriteXml(s_path);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // Option
            s_path = Path.Combine(ps_Fldrpath, gs_fs[16]);
            STC_GLB.mgo_Dba.Get_D_OutdrOption("", "", 1, 0, 0).WriteXml(s_path);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // Powerline
            s_path = Path.Combine(ps_Fldrpath, gs_fs[17]);  // ファイル名作成
            // Only the power lines in use are saved. On load, user-default rows the project lacks
            // are merged back by Insert_Project_Power_Userdefault_Power.
            STC_GLB.mgo_Dba.Get_Used_D_Project_Power().WriteXml(s_path);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // TotalPowerline
            s_path = Path.Combine(ps_Fldrpath, gs_fs[18]);  // ファイル名作成
            STC_GLB.mgo_Dba.Get_TotalPowerLineInfo(1).WriteXml(s_path);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // IndoorPipe_DX
            s_path = Path.Combine(ps_Fldrpath, gs_fs[19]);  // ファイル名作成
            STC_GLB.mgo_Dba.Get_D_IndoorPipe_DX("").WriteXml(s_path);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // D_Floor
            s_path = Path.Combine(ps_Fldrpath, gs_fs[20]);  // ファイル名作成
            STC_GLB.mgo_Dba.get_D_Floor(-1).WriteXml(s_path);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // D_Room
            s_path = Path.Combine(ps_Fldrpath, gs_fs[21]);  // ファイル名作成
            STC_GLB.mgo_Dba.get_D_Room().WriteXml(s_path);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // D_RoomIndoor
            s_path = Path.Combine(ps_Fldrpath, gs_fs[22]);  // ファイル名作成
            STC_GLB.mgo_Dba.get_D_RoomIndoor(-1, -1, "", 0).WriteXml(s_path);
            if (PGBfrm != null) PGBfrm.IncreasePGB();

            // gb_XmlErr is cleared right before the join, so only a failure in File_Combine keeps
            // the parts on disk.
            string[] s_Files = ConbineXMLFileName();    // 全てのXMLファイル名を１つの配列に結合する。
            gb_XmlErr = false;
            File_Combine(PGBfrm, ps_Fldrpath, ps_FileName, s_Files);
            if (gb_XmlErr == false)
                Delete_EachXML(ps_Fldrpath, s_Files);
        }

        /// <summary>
        /// Bundle layout: one line per part name, each ending in CRLF, then the full text of each
        /// part, each followed by CRLF. Every part starts with gs_separator, so a reader that
        /// splits on it gets the header as piece 0 and part i as piece i+1. Errors are caught,
        /// shown to the user and flagged in gb_XmlErr.
        /// </summary>
        public void File_Combine(ProgressBar_Form PGBfrm, string ps_Fldrpath, string ps_FileName, string[] ps_Files)
        {
            try
            {
                // The target is deleted first because the writer opens it in append mode;
                // File.Delete does nothing when the file is absent.
                File.Delete(ps_FileName);
                StreamWriter sw = new StreamWriter(ps_FileName, true, Encoding.GetEncoding("utf-8"));

                // ヘッダファイル作成
                for (int i = 0; i < ps_Files.Length; i++)
                {
                    sw.Write(ps_Files[i] + "\r\n");
                }
                for (int i = 0; i < ps_Files.Length; i++)
                {
                    if (PGBfrm != null) PGBfrm.IncreasePGB();
                    // Each part is copied as it is, declaration included; the declaration is what
                    // readers split on.
                    StreamReader sr = new StreamReader(Path.Combine(ps_Fldrpath, ps_Files[i]), Encoding.GetEncoding("utf-8"));   // <?xml版〜> を含めて読み込む
                    string fileText = sr.ReadToEnd();
                    sw.Write(fileText);
                    sr.Close();
                    sw.Write("\r\n");
                }
                sw.Close();
            }
            catch (Exception ex)
            {
                gb_XmlErr = true;
                Utils.ShowErrorMessage(ex.Message.ToString() + "\r\n" + STC_GLB.mgo_Dba.Get_Language(623));       // 新しいファイル名を指定してファイルに保存してください。
            }

        }

        /// <summary>
        /// Deletes each listed part in the folder. File.Delete does not throw for a missing file,
        /// so parts that were never written are skipped without error.
        /// </summary>
        private void Delete_EachXML(string ps_Fldrpath, string[] ps_Files)
        {
            for (int i = 0; i < ps_Files.Length; i++)
            {
                File.Delete(Path.Combine(ps_Fldrpath, ps_Files[i]));
            }
        }

        /// <summary>
        /// Returns gs_fs followed by gs_UoptnF, that is 23 + 3 = 26 names; for example, index 23
        /// maps to gs_UoptnF[0] and index 25 to gs_UoptnF[2].
        /// </summary>
        private string[] ConbineXMLFileName()
        {
            string[] s_Files = new string[gs_fs.Length + gs_UoptnF.Length];

            for (int i = 0; i < gs_fs.Length + gs_UoptnF.Length; i++)
            {
                if (i < gs_fs.Length)
                {
                    s_Files[i] = gs_fs[i];
                }
                else
                {
                    s_Files[i] = gs_UoptnF[i - gs_fs.Length];
                }
            }

            return s_Files;
        }

        /// <summary>
        /// Exports each table named in the drawing project-inst list to FileName.XML in the folder,
        /// reading rows ordered by the list row's Order columns. Rows whose ExportFlag is 0 are not
        /// exported.
        /// </summary>
        public void Write_ProjectInst_XMl(string ps_Fldrpath)
        {
            // Directory作成
            if (!Directory.Exists(ps_Fldrpath))
            {
                Directory.CreateDirectory(ps_Fldrpath);
            }

            DataView DTviw = new DataView(STC_GLB.mgo_Dba.Get_M_DRW_ProjectInst_List());
            for (int i = 0; i < DTviw.Count; i++)
            {
                string s_Tblname = DTviw[i]["TableName"].ToString();
                string s_FileName = DTviw[i]["FileName"].ToString();
                string s_Order = DTviw[i]["Order"].ToString();
                int i_ExportDflt = 1;
                try
                {
                    // An ExportFlag that cannot be converted falls back to exporting, except for
                    // table names containing D_SA, which are then skipped. DBNull is one such
                    // value, since Convert.ToInt32 throws on it.
                    i_ExportDflt = Convert.ToInt32(DTviw[i]["ExportFlag"]);
                }
                catch (Exception)
                {
                    if (s_Tblname.IndexOf("D_SA") >= 0) i_ExportDflt = 0;
                }
                if (i_ExportDflt != 0)
                {
                    DataTable DTbl = STC_GLB.mgo_Dba.SEL_InstTable_ByParam(s_Tblname, s_Order);
                    string s_path = Path.Combine(ps_Fldrpath, s_FileName + ".XML");    // ファイル名作成。
                    DTbl.WriteXml(s_path);
                }
            }
        }

        /// <summary>
        /// Asks for a bundle file and loads it. Returns -99 when the dialog is cancelled; otherwise
        /// it returns the status from ReadXML_File(string).
        /// </summary>
        public int ReadXML_File()
        {
            CommonModule _CM = new CommonModule();
            _CM.ChangeConnectMDB((int)CommonModule.CNCT_MDBKIND.enmSYSTEM);

            int ri_order = 0;

            OpenFileDialog fddlg = new OpenFileDialog();
            fddlg.Filter = gs_Filter;        // ［ファイルの種類］に表示される選択肢を指定
            fddlg.Title = STC_GLB.mgo_Dba.Get_Language(40);  // タイトルを設定する
            fddlg.InitialDirectory = Utils._DataFolder;          // 保存先のフォルダのパスを指定する
            fddlg.RestoreDirectory = true;         // 現在のディレクトリを復元するかどうか
            fddlg.CheckFileExists = true;
            fddlg.CheckPathExists = true;

            if (fddlg.ShowDialog() == DialogResult.OK)
            {
                string fPath = fddlg.FileName;
                ri_order = ReadXML_File(fPath);
            }
            else
            {
                ri_order = -99;
            }
            return ri_order;

        }

        /// <summary>
        /// Loads a bundle into the system database and returns a status. The codes are: 0 for a
        /// complete load, a positive count of missing part files, 96 when the bundle's Destination
        /// differs from the current one, 97 when a newer application wrote the data, 99 for an
        /// invalid part name, or the piece count when the header and the bodies disagree. Each part
        /// is read with DataSet.ReadXml, given the columns older saves lack, and inserted; finally
        /// the parts are deleted and initStaticValue reloads the caches.
        /// </summary>
        public int ReadXML_File(string ws_FileName)
        {
            CommonModule _CM = new CommonModule();
            UnitConversion utcnvrt = new UnitConversion();

            int ri_order = 0;
            // One progress form spans the whole load, and every early return closes and disposes
            // it.
            ProgressBar_Form PGB_Frm = new ProgressBar_Form(null, 100);
            PGB_Frm.Title = STC_GLB.mgo_Dba.Get_Language(195);    // 「CSV出力中」
            PGB_Frm.TopMost = true;
            PGB_Frm.Show();
            PGB_Frm.IncreasePGB();

            string s_Fldr = "";
            int index = ws_FileName.LastIndexOf(Path.DirectorySeparatorChar);

            if (index >= 0)
            {
                // フォルダ名
                s_Fldr = ws_FileName.Substring(0, index);

                // A folder such as "C:" (a bundle at a drive root) gets a trailing backslash.
                // Path.Combine("C:", name) would give the drive-relative "C:name" instead of
                // "C:\name".
                string ss = s_Fldr.Substring(s_Fldr.Length - 1, 1);
                if (ss == System.IO.Path.VolumeSeparatorChar.ToString())
                {
                    s_Fldr = s_Fldr + "\\";
                }

                Utils._argFolder = s_Fldr;

                // ファイルの読み込み
                StreamReader sr = new StreamReader(ws_FileName, Encoding.GetEncoding("utf-8"));
                // After the split, piece 0 is the header of names and pieces 1 to n are the part
                // bodies without their declarations.
                string[] s_Split = Utils.Split(sr.ReadToEnd(), gs_separator, true);
                sr.Close();

                // XMLファイル毎の分離
                string s_Splith = "\r\n";
                string[] sh_Split = Utils.Split(s_Split[0], s_Splith, true);
                // Example: a header of 26 names needs 27 pieces. Any other count returns the piece
                // count as the status before any part is written.
                if (sh_Split.Length != (s_Split.Length - 1))
                {
                    PGB_Frm.Close();
                    PGB_Frm.Dispose();
                    return s_Split.Length;
                }

                for (int i = 0; i < sh_Split.Length; i++)
                {
                    PGB_Frm.IncreasePGB();
                    // A name with a separator or another invalid character stops the load with
                    // status 99. Names earlier in the header have already been written by then.
                    if (!isValidFileName(sh_Split[i]))
                    {
                        PGB_Frm.Close();
                        PGB_Frm.Dispose();
                        return 99;
                    }
                    ws_FileName = Path.Combine(s_Fldr, sh_Split[i]);
                    StreamWriter sw = new StreamWriter(ws_FileName, false, Encoding.GetEncoding("utf-8"));   // <?xml版〜> を含めて読み込む

                    // The declaration removed by the split is put back, so each part is a complete
                    // XML document again.
                    sw.Write(gs_separator + s_Split[i + 1]);

                    sw.Close();
                }
            }

            // Planningの条件
            ws_FileName = Path.Combine(s_Fldr, gs_fs[0]);

            if (File.Exists(ws_FileName))
            {
                DataSet _ds = new DataSet();
                _ds.ReadXml(ws_FileName);
                if (_ds.Tables.Count > 0)
                {
                    // oldのデータチェック。
                    int chk_Destination = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
                    make_BrandChangeFile(chk_Destination);

                    // These values belong to this installation rather than to the project, so they
                    // are captured before the file's row replaces them.
                    string s_CSV_Fldr = Utils._dtPrefernce.Rows[0]["CSVFldr"].ToString();          // CSV出力先フォルダへのパス
                    string s_DXT1_Fldr = Utils._dtPrefernce.Rows[0]["DXT1Fldr"].ToString();        // CSV入力先フォルダへのパス（請求書）
                    string s_DXT2_Fldr = Utils._dtPrefernce.Rows[0]["DXT2Fldr"].ToString();        // CSV入力先フォルダへのパス（品名）
                    int i_District = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["District"].ToString());     // 地域
                    int i_Destination = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString());     // 仕向け地
                    string s_WORD_Fldr = Utils._dtPrefernce.Rows[0]["WordFldr"].ToString();        // ドキュメント出力先フォルダへのパス
                    string s_DataFldr = Utils._dtPrefernce.Rows[0]["DataFldr"].ToString();         // データ出力先フォルダへのパス
                    string s_Inames = Utils._dtPrefernce.Rows[0]["IndoorName"].ToString();
                    string s_Onames = Utils._dtPrefernce.Rows[0]["OutdoorName"].ToString();

                    // Columns that older preference tables may lack are read only when present.
                    // The partial-load values keep 80 when the current table has no such column.
                    string s_OAUnm = "";
                    string s_DXnm = "";
                    string s_Futrnm = "";
                    int i_Futrflg = 0;
                    int i_Futrpnt = 0;

                    if (Utils._dtPrefernce.Columns.Contains("OAU_Name"))
                        s_OAUnm = Utils._dtPrefernce.Rows[0]["OAU_Name"].ToString();
                    if (Utils._dtPrefernce.Columns.Contains("DX_Name"))
                        s_DXnm = Utils._dtPrefernce.Rows[0]["DX_Name"].ToString();
                    if (Utils._dtPrefernce.Columns.Contains("FutureUnit_Name"))
                        s_Futrnm = Utils._dtPrefernce.Rows[0]["FutureUnit_Name"].ToString();
                    if (Utils._dtPrefernce.Columns.Contains("FutureUnit_Use"))
                        i_Futrflg = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["FutureUnit_Use"].ToString());
                    if (Utils._dtPrefernce.Columns.Contains("FutureUnit_Report"))
                        i_Futrpnt = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["FutureUnit_Report"].ToString());

                    // 自動保存
                    int wi_AutoBackup = 0;
                    if (Utils._dtPrefernce.Columns.Contains("AutoBackup"))
                        wi_AutoBackup = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["AutoBackup"].ToString());

                    // mdbデータバージョン情報
                    int wi_MDB_VerDate = 0;
                    if (Utils._dtPrefernce.Columns.Contains("MDB_VerDate"))
                        wi_MDB_VerDate = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["MDB_VerDate"].ToString());

                    // 部分負荷初期値
                    int wi_Parcial_C = 80;
                    int wi_Parcial_H = 80;
                    if (Utils._dtPrefernce.Columns.Contains("Parcial_C"))
                        wi_Parcial_C = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Parcial_C"].ToString());
                    if (Utils._dtPrefernce.Columns.Contains("Parcial_H"))
                        wi_Parcial_H = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Parcial_H"].ToString());

                    // A bundle made for another Destination is rejected with 96. Its part files
                    // are deleted and nothing is imported.
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _ds.Tables[0].Rows[0]["Destination"].ToString()) != i_Destination)
                    {
                        ri_order = 96;  // 製品が違うデータである
                    }

                    if (ri_order == 96)
                    {
                        string[] s_DelFiles = ConbineXMLFileName();    // 全てのXMLファイル名を１つの配列に結合する。
                        Delete_EachXML(s_Fldr, s_DelFiles);
                        PGB_Frm.Close();
                        PGB_Frm.Dispose();
                        return ri_order;
                    }

                    // From here on the file's row replaces the current preferences. Copy gives a
                    // table separate from the DataSet just read.
                    Utils._dtPrefernce = _ds.Tables[0].Copy();

                    Utils._dtPrefernce.Rows[0]["CSVFldr"] = s_CSV_Fldr;
                    Utils._dtPrefernce.Rows[0]["DXT1Fldr"] = s_DXT1_Fldr;
                    Utils._dtPrefernce.Rows[0]["DXT2Fldr"] = s_DXT2_Fldr;
                    // Columns missing in older files are added with defaults before the captured
                    // local values are written back.
                    if (!Utils._dtPrefernce.Columns.Contains("District"))
                    {
                        Utils._dtPrefernce.Columns.Add("District", typeof(Int32));
                        Utils._dtPrefernce.Rows[0]["District"] = i_District;
                    }
                    Utils._dtPrefernce.Rows[0]["Destination"] = i_Destination;
                    Utils._dtPrefernce.Rows[0]["District"] = i_District;
                    if (!Utils._dtPrefernce.Columns.Contains("Press"))
                    {
                        Utils._dtPrefernce.Columns.Add("Press", typeof(Int32));
                        Utils._dtPrefernce.Rows[0]["Press"] = 0;
                    }
                    if (!Utils._dtPrefernce.Columns.Contains("DataFldr"))
                    {
                        Utils._dtPrefernce.Columns.Add("DataFldr", typeof(string));
                        Utils._dtPrefernce.Rows[0]["DataFldr"] = "";
                    }
                    if (!Utils._dtPrefernce.Columns.Contains("OAU_Name"))
                    {
                        Utils._dtPrefernce.Columns.Add("OAU_Name", typeof(string));
                        Utils._dtPrefernce.Columns.Add("DX_Name", typeof(string));
                        Utils._dtPrefernce.Columns.Add("OAU_Use", typeof(int));
                        Utils._dtPrefernce.Columns.Add("DX_Use", typeof(int));
                        Utils._dtPrefernce.Rows[0]["OAU_Name"] = "";
                        Utils._dtPrefernce.Rows[0]["DX_Name"] = "";
                        Utils._dtPrefernce.Rows[0]["OAU_Use"] = 0;
                        Utils._dtPrefernce.Rows[0]["DX_Use"] = 0;
                    }
                    if (!Utils._dtPrefernce.Columns.Contains("FutureUnit_Use"))
                    {
                        Utils._dtPrefernce.Columns.Add("FutureUnit_Use", typeof(int));
                        Utils._dtPrefernce.Rows[0]["FutureUnit_Use"] = 0;
                    }
                    if (!Utils._dtPrefernce.Columns.Contains("FutureUnit_Name"))
                    {
                        Utils._dtPrefernce.Columns.Add("FutureUnit_Name", typeof(string));
                        Utils._dtPrefernce.Rows[0]["FutureUnit_Name"] = "Future";
                    }
                    if (!Utils._dtPrefernce.Columns.Contains("FutureUnit_Report"))
                    {
                        Utils._dtPrefernce.Columns.Add("FutureUnit_Report", typeof(Int32));
                        Utils._dtPrefernce.Rows[0]["FutureUnit_Report"] = 0;
                    }
                    if (!Utils._dtPrefernce.Columns.Contains("AutoBackup"))
                    {
                        Utils._dtPrefernce.Columns.Add("AutoBackup", typeof(Int32));
                        Utils._dtPrefernce.Rows[0]["AutoBackup"] = 0;
                    }
                    if (!Utils._dtPrefernce.Columns.Contains("MDB_VerDate"))
                    {
                        Utils._dtPrefernce.Columns.Add("MDB_VerDate", typeof(Int32));
                        Utils._dtPrefernce.Rows[0]["MDB_VerDate"] = 0;
                    }
                    if (!Utils._dtPrefernce.Columns.Contains("Parcial_C"))
                    {
                        Utils._dtPrefernce.Columns.Add("Parcial_C", typeof(Int32));
                        Utils._dtPrefernce.Rows[0]["Parcial_C"] = wi_Parcial_C;
                    }
                    if (!Utils._dtPrefernce.Columns.Contains("Parcial_H"))
                    {
                        Utils._dtPrefernce.Columns.Add("Parcial_H", typeof(Int32));
                        Utils._dtPrefernce.Rows[0]["Parcial_H"] = wi_Parcial_H;
                    }

                    Utils._dtPrefernce.Rows[0]["WordFldr"] = s_WORD_Fldr;
                    Utils._dtPrefernce.Rows[0]["DataFldr"] = s_DataFldr;
                    Utils._dtPrefernce.Rows[0]["IndoorName"] = s_Inames;
                    Utils._dtPrefernce.Rows[0]["OutdoorName"] = s_Onames;

                    Utils._dtPrefernce.Rows[0]["OAU_Name"] = s_OAUnm;
                    Utils._dtPrefernce.Rows[0]["DX_Name"] = s_DXnm;
                    Utils._dtPrefernce.Rows[0]["FutureUnit_Name"] = s_Futrnm;
                    // Future-unit flags can only be raised here: a local 1 overrides the file,
                    // while a local 0 keeps the file's value.
                    if (i_Futrflg == 1)
                        Utils._dtPrefernce.Rows[0]["FutureUnit_Use"] = 1;
                    if (i_Futrpnt == 1)
                        Utils._dtPrefernce.Rows[0]["FutureUnit_Report"] = 1;

                    // 自動保存
                    Utils._dtPrefernce.Rows[0]["AutoBackup"] = wi_AutoBackup;

                    // mdbデータバージョン情報
                    Utils._dtPrefernce.Rows[0]["MDB_VerDate"] = wi_MDB_VerDate;

                    // Saves the merged preferences. When the part has no table, Utils.ReadConfig
                    // is used instead.
                    Utils.WriteConfig();
                }
                else
                {
                    // XMLファイルを作り直す。
                    Utils.ReadConfig();
                }
            }
            else
            {
                // A missing preference part counts as one missing file in the status.
                ri_order++;
                Utils.ReadConfig();
            }

            // MDBに仕向け地及びBranchBoxのMaker情報を設定。
            if (!_CM.ExistPrefernceMdb((int)CommonModule.CNCT_MDBKIND.enmSYSTEM))
            {
                // When the preference database is absent, District is cleared, so
                // set_Prefernce_District starts from an empty value.
                Utils._dtPrefernce.Rows[0]["District"] = DBNull.Value;
            }
            _CM.set_Prefernce_District();

            // The Destination selects the master database that STC_GLB.mgo_Ini connects to, and
            // the language is reloaded for it.
            int _Destination = Convert.ToInt32(Utils._dtPrefernce.Rows[0]["Destination"].ToString());
            STC_GLB.mgo_Ini.ChangeMDB(_Destination);
            string path = STC_GLB.mgo_Ini.mgs_Access;
            PGB_Frm.IncreasePGB();

            UnitConversion utcnvrtLng = new UnitConversion();
            utcnvrtLng.ChangeLangage();

            // Project part: older files lack several columns. If any power display column had to
            // be added, Update_D_Project_PwLine fills the new fields on the first row.
            ws_FileName = Path.Combine(s_Fldr, gs_fs[8]);    // Projectファイル名作成。

            if (File.Exists(ws_FileName))
            {
                DataSet _ds = new DataSet();
                _ds.ReadXml(ws_FileName);
                if (_ds.Tables.Count > 0)
                {
                    // Copy separates the project table from the DataSet read from the part.
                    Utils._dtProject = _ds.Tables[0].Copy();

                    if (!Utils._dtProject.Columns.Contains("Company"))
                    {
                        Utils._dtProject.Columns.Add("Company", typeof(string));
                    }
                    if (!Utils._dtProject.Columns.Contains("your_mail"))
                    {
                        Utils._dtProject.Columns.Add("your_mail", typeof(string));
                    }
                    if (!Utils._dtProject.Columns.Contains("voltage"))
                    {
                        Utils._dtProject.Columns.Add("voltage", typeof(int));
                    }
                    bool b_PowerDvd = false;
                    if (!Utils._dtProject.Columns.Contains("dsp_Cable"))
                    {
                        Utils._dtProject.Columns.Add("dsp_Cable", typeof(int));
                        b_PowerDvd = true;
                    }
                    if (!Utils._dtProject.Columns.Contains("dsp_MCA"))
                    {
                        Utils._dtProject.Columns.Add("dsp_MCA", typeof(int));
                        b_PowerDvd = true;
                    }
                    if (!Utils._dtProject.Columns.Contains("dsp_Breaker"))
                    {
                        Utils._dtProject.Columns.Add("dsp_Breaker", typeof(int));
                        b_PowerDvd = true;
                    }
                    if (!Utils._dtProject.Columns.Contains("dsp_Voltage"))
                    {
                        Utils._dtProject.Columns.Add("dsp_Voltage", typeof(int));
                        b_PowerDvd = true;
                    }
                    if (!Utils._dtProject.Columns.Contains("WiringPline"))
                    {
                        Utils._dtProject.Columns.Add("WiringPline", typeof(int));
                        b_PowerDvd = true;
                    }
                    if (b_PowerDvd)
                    {
                        DataRow drw = Utils._dtProject.Rows[0];
                        _CM.Update_D_Project_PwLine(ref drw);
                    }
                }
                else
                    Utils._dtProject = null;
            }
            else
            {
                ri_order++;
            }

            // Ins_Project receives null when the part is missing or holds no table.
            STC_GLB.mgo_Dba.Ins_Project(Utils._dtProject);
            if (Utils._dtProject != null)
            {
                // The project voltage is applied first to the system tables and, if that succeeds,
                // to the master tables. The connection returns to the system database in both
                // cases before Change_UserDefault_Voltage runs.
                int vol_index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["voltage"].ToString());

                //D_をUpdate
                if (0 > STC_GLB.mgo_Dba.Update_voltage_RelatedTable(vol_index))
                {
                    MessageBox.Show("Error!! Working voltage ");
                }
                else
                {
                    //M_をUpdate
                    _CM.ChangeConnectMDB((int)CommonModule.CNCT_MDBKIND.enmMASTER);
                    if (0 > STC_GLB.mgo_Dba.Update_voltage_RelatedTable(vol_index))
                    {
                        MessageBox.Show("Error!! Working voltage ");
                    }
                }
                _CM.ChangeConnectMDB((int)CommonModule.CNCT_MDBKIND.enmSYSTEM);

                //注）以下はD_,M_PowdrLineをUpdateしているので、上のUpdateの前に呼ばないでください。
                _CM.Change_UserDefault_Voltage(vol_index);
            }
            PGB_Frm.IncreasePGB();

            // Five outdoor parts, gs_fs slots 1-5. A null entry is passed on to its Ins_* call
            // when the part is missing or holds no table; DataTable.WriteXml output for a table
            // without rows reads back with no tables.
            DataTable[] dt_outdr = new DataTable[5];

            for (int i = 0; i < 5; i++)
            {  // Outdoorテーブル
                ws_FileName = Path.Combine(s_Fldr, gs_fs[i + 1]);    // ファイル名作成。

                if (File.Exists(ws_FileName))
                {
                    DataSet _ds = new DataSet();
                    _ds.ReadXml(ws_FileName);
                    if (_ds.Tables.Count > 0)
                    {
                        dt_outdr[i] = _ds.Tables[0].Copy();
                        // Only the outdoor unit table (slot 1) gets the columns that newer
                        // versions added.
                        if (i == 0)
                        {
                            if (!dt_outdr[i].Columns.Contains("OAU_CntPct"))
                            {
                                dt_outdr[i].Columns.Add("OAU_CntPct", typeof(string));
                            }
                            if (!dt_outdr[i].Columns.Contains("SlmPPFlg"))
                            {
                                dt_outdr[i].Columns.Add("SlmPPFlg", typeof(int));
                            }
                            if (!dt_outdr[i].Columns.Contains("SlmActPLength"))
                            {
                                dt_outdr[i].Columns.Add("SlmActPLength", typeof(double));
                            }
                            if (!dt_outdr[i].Columns.Contains("SlmAppFlg"))
                            {
                                dt_outdr[i].Columns.Add("SlmAppFlg", typeof(int));
                            }
                            if (!dt_outdr[i].Columns.Contains("SlmSuccess"))
                            {
                                dt_outdr[i].Columns.Add("SlmSuccess", typeof(int));
                            }
                            if (!dt_outdr[i].Columns.Contains("PercialFlg"))
                            {
                                dt_outdr[i].Columns.Add("PercialFlg", typeof(int));
                            }
                            if (!dt_outdr[i].Columns.Contains("Parcial_C"))
                            {
                                dt_outdr[i].Columns.Add("Parcial_C", typeof(int));
                            }
                            if (!dt_outdr[i].Columns.Contains("Parcial_H"))
                            {
                                dt_outdr[i].Columns.Add("Parcial_H", typeof(int));
                            }
                            if (!dt_outdr[i].Columns.Contains("IndoorParcial_C"))
                            {
                                dt_outdr[i].Columns.Add("IndoorParcial_C", typeof(int));
                            }
                            if (!dt_outdr[i].Columns.Contains("IndoorParcial_H"))
                            {
                                dt_outdr[i].Columns.Add("IndoorParcial_H", typeof(int));
                            }
                        }
                    }
                    else
                        dt_outdr[i] = null;
                }
                else
                {
                    // Each missing outdoor part adds one to the status.
                    ri_order++;
                    dt_outdr[i] = null;
                }
                PGB_Frm.IncreasePGB();
            }

            // _dstOutdoor gets a copy taken before realActPLength is added, so that column only
            // reaches the table passed to Ins_Outdoor.
            if (dt_outdr[0] != null)
            {
                Utils._dstOutdoor = new DataSet("Outdoor");
                Utils._dstOutdoor.Tables.Add(dt_outdr[0].Copy());
                Utils._dstOutdoor.Tables[0].PrimaryKey = new DataColumn[] { Utils._dstOutdoor.Tables[0].Columns["Outdr_Index"],
                                                                      Utils._dstOutdoor.Tables[0].Columns["Series"] };

                if (!dt_outdr[0].Columns.Contains("realActPLength"))
                {
                    dt_outdr[0].Columns.Add("realActPLength", typeof(double));
                }
            }

            // Each Ins_* call receives the table for its slot, or null.
            STC_GLB.mgo_Dba.Ins_Outdoor("", dt_outdr[0]);
            PGB_Frm.IncreasePGB();
            STC_GLB.mgo_Dba.Ins_ConnectInfo("", dt_outdr[1]);
            PGB_Frm.IncreasePGB();
            STC_GLB.mgo_Dba.Ins_OutdoorPipeLength("", dt_outdr[2]);
            PGB_Frm.IncreasePGB();
            STC_GLB.mgo_Dba.Ins_IndoorPipeLength("", dt_outdr[3]);
            PGB_Frm.IncreasePGB();
            // Wiring rows of series whose master forbids wiring groups are deleted before the
            // wiring table is inserted.
            Prohibit_WiringGr(dt_outdr[4]);
            STC_GLB.mgo_Dba.Ins_WiringInfo("", dt_outdr[4]);
            PGB_Frm.IncreasePGB();

            DataTable[] dt_indr = new DataTable[2];

            for (int i = 0; i < 2; i++)
            {  // Indoorテーブル
                ws_FileName = Path.Combine(s_Fldr, gs_fs[i + 6]);    // ファイル名作成。

                if (File.Exists(ws_FileName))
                {
                    DataSet _ds = new DataSet();
                    _ds.ReadXml(ws_FileName);
                    if (_ds.Tables.Count > 0)
                    {
                        dt_indr[i] = _ds.Tables[0].Copy();
                        // Only the indoor unit table gets the added columns.
                        if (i == 0)
                        {
                            if (!dt_indr[i].Columns.Contains("Idx_Inside_C"))
                            {
                                dt_indr[i].Columns.Add("Idx_Inside_C", typeof(int));
                            }
                            if (!dt_indr[i].Columns.Contains("Idx_Inside_H"))
                            {
                                dt_indr[i].Columns.Add("Idx_Inside_H", typeof(int));
                            }
                            if (!dt_indr[i].Columns.Contains("Name_Index"))
                            {
                                dt_indr[i].Columns.Add("Name_Index", typeof(int));
                            }
                            if (!dt_indr[i].Columns.Contains("CUnt_Model"))
                            {
                                dt_indr[i].Columns.Add("CUnt_Model", typeof(string));
                            }
                            if (!dt_indr[i].Columns.Contains("CUnt_PictNo"))
                            {
                                dt_indr[i].Columns.Add("CUnt_PictNo", typeof(int));
                            }
                            if (!dt_indr[i].Columns.Contains("Discg_DBT_C"))
                            {
                                dt_indr[i].Columns.Add("Discg_DBT_C", typeof(double));
                            }
                            if (!dt_indr[i].Columns.Contains("Discg_WBT_C"))
                            {
                                dt_indr[i].Columns.Add("Discg_WBT_C", typeof(double));
                            }
                            if (!dt_indr[i].Columns.Contains("Discg_DBT_H"))
                            {
                                dt_indr[i].Columns.Add("Discg_DBT_H", typeof(double));
                            }
                            if (!dt_indr[i].Columns.Contains("DXK_HtExchng"))
                            {
                                dt_indr[i].Columns.Add("DXK_HtExchng", typeof(double));
                            }
                            if (!dt_indr[i].Columns.Contains("Level_ID"))
                            {
                                dt_indr[i].Columns.Add("Level_ID", typeof(int));
                            }
                            if (!dt_indr[i].Columns.Contains("CHFlag"))
                            {
                                dt_indr[i].Columns.Add("CHFlag", typeof(int));
                            }
                            if (!dt_indr[i].Columns.Contains("FutureFlag"))
                            {
                                dt_indr[i].Columns.Add("FutureFlag", typeof(int));
                            }
                            if (!dt_indr[i].Columns.Contains("PercialFlg"))
                            {
                                dt_indr[i].Columns.Add("PercialFlg", typeof(int));
                            }
                        }
                    }
                    else
                        dt_indr[i] = null;
                }
                else
                {
                    ri_order++;
                    dt_indr[i] = null;
                }
                PGB_Frm.IncreasePGB();
            }
            // This must run after Ins_WiringInfo: IsWired, reached through
            // Add_Indispensable_Remocn, reads the wiring rows just inserted from the database. It
            // also switches the connection per series, which is why the connection is set back to
            // the system database afterwards.
            Change_JSiries_IndoorModel(dt_indr[0]);
            _CM.ChangeConnectMDB((int)CommonModule.CNCT_MDBKIND.enmSYSTEM);

            // Discharge temperatures are filled in on the indoor table before its rows are
            // inserted.
            utcnvrt.Set_DischargeTemp(ref dt_indr[0]);
            STC_GLB.mgo_Dba.Ins_Indoor("", dt_indr[0]);
            PGB_Frm.IncreasePGB();
            STC_GLB.mgo_Dba.Ins_IndoorOption("", dt_indr[1]);
            PGB_Frm.IncreasePGB();
            // _dtctrl holds the table of each single-table part in turn.
            DataTable _dtctrl = null;

            // Controllerファイル名作成。
            ws_FileName = Path.Combine(s_Fldr, gs_fs[9]);

            if (File.Exists(ws_FileName))
            {
                DataSet _ds = new DataSet();
                _ds.ReadXml(ws_FileName);
                if (_ds.Tables.Count > 0)
                {
                    _dtctrl = _ds.Tables[0].Copy();
                }
                else
                    _dtctrl = null;
            }
            else
            {
                // Missing controller and update parts count toward the status; the later optional
                // parts do not.
                ri_order++;
                _dtctrl = null;
            }

            STC_GLB.mgo_Dba.Ins_Controllers(_dtctrl);
            PGB_Frm.IncreasePGB();
            // Updateファイル名作成。
            ws_FileName = Path.Combine(s_Fldr, gs_fs[10]);
            if (File.Exists(ws_FileName))
            {
                DataSet _ds = new DataSet();
                _ds.ReadXml(ws_FileName);
                if (_ds.Tables.Count > 0)
                {
                    _dtctrl = _ds.Tables[0].Copy();
                }
                else
                    _dtctrl = null;
            }
            else
            {
                ri_order++;
                _dtctrl = null;
            }

            STC_GLB.mgo_Dba.Ins_D_UpdateInfo(_dtctrl);
            PGB_Frm.IncreasePGB();
            _dtctrl = null;

            // useroptionファイル名作成。
            ws_FileName = Path.Combine(s_Fldr, gs_fs[11]);
            if (File.Exists(ws_FileName))
            {
                DataSet _ds = new DataSet();
                _ds.ReadXml(ws_FileName);
                if (_ds.Tables.Count > 0)
                {
                    _dtctrl = _ds.Tables[0].Copy();
                }
                else
                    _dtctrl = null;
            }
            else
            {
                _dtctrl = null;
            }

            STC_GLB.mgo_Dba.Ins_D_UserOption(_dtctrl, true);
            PGB_Frm.IncreasePGB();
            _dtctrl = null;

            // RbInfoファイル名作成。
            ws_FileName = Path.Combine(s_Fldr, gs_fs[12]);
            if (!File.Exists(ws_FileName))
            {
                string s_Oldlbl = Path.Combine(s_Fldr, "RbCnct,XML");
                if (File.Exists(s_Oldlbl))
                {
                    File.Move(s_Oldlbl, ws_FileName);
                    File.Delete(s_Oldlbl);
                }
            }

            if (File.Exists(ws_FileName))
            {
                DataSet _ds = new DataSet();
                _ds.ReadXml(ws_FileName);
                if (_ds.Tables.Count > 0)
                {
                    _dtctrl = _ds.Tables[0].Copy();
                }
                else
                    _dtctrl = null;
            }
            else
            {
                _dtctrl = null;
            }

            STC_GLB.mgo_Dba.Ins_ConnectRBInfo("", _dtctrl);
            PGB_Frm.IncreasePGB();
            // After the RB rows are stored, indoor rows whose connection has RBInfo "1" get CHFlag
            // 1. A missing RB part skips this step.
            Set_DIndoor_CHFlag(dt_indr[0], _dtctrl);
            _dtctrl = null;


            // Est_Header_Footer情報ファイル名作成。
            ws_FileName = Path.Combine(s_Fldr, gs_fs[13]);
            if (File.Exists(ws_FileName))
            {
                DataSet _ds = new DataSet();
                _ds.ReadXml(ws_FileName);
                if (_ds.Tables.Count > 0)
                {
                    _dtctrl = _ds.Tables[0].Copy();
                    if (!_dtctrl.Columns.Contains("F_Data"))
                    {
                        _dtctrl.Columns.Add("F_Data", typeof(string));
                    }
                }
                else
                    _dtctrl = null;
            }
            else
            {
                _dtctrl = null;
            }

            STC_GLB.mgo_Dba.Ins_D_Est_Header_Footer(_dtctrl);
            PGB_Frm.IncreasePGB();
            _dtctrl = null;

            // Estinationファイル名作成。
            STC_GLB.mgo_Dba.Delete_D_Estination(_dtctrl);
            ws_FileName = Path.Combine(s_Fldr, gs_fs[14]);
            if (File.Exists(ws_FileName))
            {
                DataSet _ds = new DataSet();
                _ds.ReadXml(ws_FileName);
                if (_ds.Tables.Count > 0)
                {
                    _dtctrl = _ds.Tables[0].Copy();
                }
                else
                    _dtctrl = null;
            }
            else
            {
                _dtctrl = null;
            }

            STC_GLB.mgo_Dba.UpInsert_D_Estination(0, 0, _dtctrl);
            PGB_Frm.IncreasePGB();

            // Est_Basicファイル名作成。
            STC_GLB.mgo_Dba.Delete_D_BasicInfo(2);
            _dtctrl = null;
            ws_FileName = Path.Combine(s_Fldr, gs_fs[15]);
            if (File.Exists(ws_FileName))
            {
                DataSet _ds = new DataSet();
                _ds.ReadXml(ws_FileName);
                if (_ds.Tables.Count > 0)
                {
                    _dtctrl = _ds.Tables[0].Copy();
                    if (!_dtctrl.Columns.Contains("OutdrSepaName"))
                    {
                        _dtctrl.Columns.Add("OutdrSepaName", typeof(int));
                    }
                    if (!_dtctrl.Columns.Contains("Currency_No"))    // Version10.1.0以前
                    {
                        _dtctrl.Columns.Add("Currency_No", typeof(int));
                        if (_dtctrl.Rows.Count > 0)
                            _dtctrl.Rows[0]["Currency_No"] = 0;
                    }

                }
                else
                    _dtctrl = null;
            }
            else
            {
                _dtctrl = null;
            }
            STC_GLB.mgo_Dba.UpInsert_D_BasicInfo(_dtctrl);
            PGB_Frm.IncreasePGB();

            // All basic-info rows, now including the imported ones, overwrite the default
            // basic-info file.
            System.Data.DataTable wdtbl = STC_GLB.mgo_Dba.get_D_BasicInfo(-1);
            string argfldr = Utils.getBasicInfoPath();
            wdtbl.WriteXml(argfldr);                                            // デフォルとの会社情報ファイルを上書きする。


            // OutdrOption
            STC_GLB.mgo_Dba.Delete_D_OutdrOption("", "", 0);
            _dtctrl = null;
            // OutdrOption情報ファイル名作成。
            ws_FileName = Path.Combine(s_Fldr, gs_fs[16]);
            if (File.Exists(ws_FileName))
            {
                DataSet _ds = new DataSet();
                _ds.ReadXml(ws_FileName);
                if (_ds.Tables.Count > 0)
                {
                    _dtctrl = _ds.Tables[0].Copy();
                    Convert_BranchBoxOption(ref _dtctrl);
                }
                else
                    _dtctrl = null;
            }
            else
            {
                _dtctrl = null;
            }
            STC_GLB.mgo_Dba.set_OutdoorOption(_dtctrl);
            PGB_Frm.IncreasePGB();

            // Current Project Powerline
            _dtctrl = null;
            // Power lines: the part's rows are merged with the user-default rows. When the part is
            // missing or holds no table, the user defaults are copied instead, and total power
            // lines below use the same fallback.
            ws_FileName = Path.Combine(s_Fldr, gs_fs[17]);
            if (File.Exists(ws_FileName))
            {
                DataSet _ds = new DataSet();
                _ds.ReadXml(ws_FileName);
                if (_ds.Tables.Count > 0)
                {
                    _dtctrl = _ds.Tables[0].Copy();
                    Insert_Project_Power_Userdefault_Power(ref _dtctrl);
                }
                else
                    _dtctrl = _CM.Copy_Userdefault_PowerLine();
            }
            else
            {
                _dtctrl = _CM.Copy_Userdefault_PowerLine();
            }
            STC_GLB.mgo_Dba.Ins_PowerLineInfo(1, _dtctrl);
            PGB_Frm.IncreasePGB();

            // Current ProjectのTotalPowerline
            _dtctrl = null;
            ws_FileName = Path.Combine(s_Fldr, gs_fs[18]);
            if (File.Exists(ws_FileName))
            {
                DataSet _ds = new DataSet();
                _ds.ReadXml(ws_FileName);
                if (_ds.Tables.Count > 0)
                {
                    _dtctrl = _ds.Tables[0].Copy();
                }
                else
                    _dtctrl = _CM.Copy_Userdefault_TtlPower();
            }
            else
            {
                _dtctrl = _CM.Copy_Userdefault_TtlPower();
            }
            STC_GLB.mgo_Dba.Ins_TotalPowerLineInfo(1, _dtctrl);
            PGB_Frm.IncreasePGB();

            // IndoorPipe_DX
            ws_FileName = Path.Combine(s_Fldr, gs_fs[19]);
            if (File.Exists(ws_FileName))
            {
                DataSet _ds = new DataSet();
                _ds.ReadXml(ws_FileName);
                if (_ds.Tables.Count > 0)
                {
                    _dtctrl = _ds.Tables[0].Copy();
                }
                else
                    _dtctrl = null;
            }
            else
            {
                _dtctrl = null;
            }

            STC_GLB.mgo_Dba.Ins_D_IndoorPipe_DX("", _dtctrl);
            PGB_Frm.IncreasePGB();

            // Floor
            ws_FileName = Path.Combine(s_Fldr, gs_fs[20]);
            if (File.Exists(ws_FileName))
            {
                DataSet _ds = new DataSet();
                _ds.ReadXml(ws_FileName);
                if (_ds.Tables.Count > 0)
                {
                    _dtctrl = _ds.Tables[0].Copy();
                }
                else
                    _dtctrl = null;
            }
            else
            {
                _dtctrl = null;
            }

            STC_GLB.mgo_Dba.Ins_D_Floor(_dtctrl);
            PGB_Frm.IncreasePGB();

            // Room
            ws_FileName = Path.Combine(s_Fldr, gs_fs[21]);
            if (File.Exists(ws_FileName))
            {
                DataSet _ds = new DataSet();
                _ds.ReadXml(ws_FileName);
                if (_ds.Tables.Count > 0)
                {
                    _dtctrl = _ds.Tables[0].Copy();
                }
                else
                    _dtctrl = null;
            }
            else
            {
                _dtctrl = null;
            }

            STC_GLB.mgo_Dba.Ins_D_Room(_dtctrl);
            PGB_Frm.IncreasePGB();

            // RoomIndoor
            ws_FileName = Path.Combine(s_Fldr, gs_fs[22]);
            if (File.Exists(ws_FileName))
            {
                DataSet _ds = new DataSet();
                _ds.ReadXml(ws_FileName);
                if (_ds.Tables.Count > 0)
                {
                    _dtctrl = _ds.Tables[0].Copy();
                }
                else
                    _dtctrl = null;
            }
            else
            {
                _dtctrl = null;
            }

            STC_GLB.mgo_Dba.Ins_D_RoomIndoor(_dtctrl);
            PGB_Frm.IncreasePGB();


            // All part names are deleted, whether or not each part was present.
            string[] s_Files = ConbineXMLFileName();    // 全てのXMLファイル名を１つの配列に結合する。
            Delete_EachXML(s_Fldr, s_Files);

            PGB_Frm.Close();
            PGB_Frm.Dispose();

            // _DataVersion is cleared here and refilled by IsNewVersionData. Status 97 replaces
            // only a status of 0. A project part holding no table leaves _dtProject null, and
            // IsNewVersionData also reports that as newer.
            Utils._DataVersion = string.Empty;
            if (ri_order == 0 && IsNewVersionData())
            {
                ri_order = 97;  // 新しいバージョンのデータである
            }

            // 変換用共通データ初期化
            initStaticValue(true);

            return ri_order;
        }

        /// <summary>
        /// For each RB connection row with RBInfo "1", sets CHFlag 1 on the first indoor row with
        /// the same outdoor index, series and connection order, and writes that row to the
        /// database. RB rows without a matching indoor row are skipped, and a null RB table does
        /// nothing.
        /// </summary>
        private void Set_DIndoor_CHFlag(DataTable pdt_Indoor, DataTable pdt_RbConnect)
        {
            if (pdt_RbConnect == null)
                return;

            CommonModule _CM = new CommonModule();
            // RBの親のCHFlagを立てたいので、Indoorデータにも同じフラグを書き込む。
            foreach (DataRow rbrw in pdt_RbConnect.Select("RBInfo = '1'"))
            {
                // Values are quoted with StringAdd because tables read from schema-less XML hold
                // text in every column.
                DataRow[] drw = pdt_Indoor.Select(string.Format("Outdr_Index = {0} And Series = {1} And CnectOrder = {2}",
                                                                 Utils.StringAdd(rbrw["Outdr_Index"].ToString()),
                                                                 Utils.StringAdd(rbrw["Series"].ToString()),
                                                                 Utils.StringAdd(rbrw["CnectOrder"].ToString())));
                if (drw.Length == 0)
                    continue;

                drw[0]["CHFlag"] = 1;
                STC_GLB.mgo_Dba.Ins_Indoor(drw[0], true);
            }
        }

        //Ver7.10以前 -> Ver8.0以降
        private void Convert_BranchBoxOption(ref DataTable p_dttbl)
        {
            // Saves the current connection kind and looks up branch-box options in the databases
            // reached by connection kinds 0 and 1. Matching option rows are changed from Kind 1 to
            // enBranchBOX, and the saved connection is restored at the end.
            CommonModule _CM = new CommonModule();
            int i_CnctKind = _CM.Get_ConnectMDBKind();
            for (int j = 0; j < 2; j++)
            {
                _CM.ChangeConnectMDB(j);
                DataTable dttbl = STC_GLB.mgo_Dba.Get_BranchBox_OptionInfo();
                foreach (DataRow dr in dttbl.Rows)
                {
                    // A row already changed no longer has Kind 1, so the pass over the second
                    // database does not touch it again.
                    DataRow[] drws = p_dttbl.Select(string.Format("Series = {0} And Kind = 1 And Optn_ID = {1}", STC_GLB.mgo_Dba.StringAdd(dr["Series"].ToString()), dr["Optn_ID"].ToString()));
                    if (drws != null)
                    {
                        for (int i = 0; i < drws.Length; i++)
                        {
                            drws[i]["Kind"] = (int)Common.DB_OutdrOption.enBranchBOX;
                        }
                    }
                }
            }
            _CM.ChangeConnectMDB(i_CnctKind);

        }

        /// <summary>
        /// Adds to the project power-line table every user-default row whose five-part key it
        /// lacks, with UseFlg 0. Rows already in the project keep their values.
        /// Utils._dtUserdefault_Power is also refreshed from the database as a side effect.
        /// </summary>
        private void Insert_Project_Power_Userdefault_Power(ref DataTable pdt_PjPwrLine)
        {
            // プロジェクトごとの配管に初期値を挿入している。
            pdt_PjPwrLine.PrimaryKey = new DataColumn[] { pdt_PjPwrLine.Columns["Material_Kind"], pdt_PjPwrLine.Columns["Series"], pdt_PjPwrLine.Columns["MDB_Kind"], pdt_PjPwrLine.Columns["Type_No"], pdt_PjPwrLine.Columns["Model_No"] };
            Utils._dtUserdefault_Power = STC_GLB.mgo_Dba.Get_PowerLineInfo(0);

            foreach (DataRow drw in Utils._dtUserdefault_Power.Rows)
            {
                // Key values are passed as strings because the columns of a table read from XML
                // without a schema are strings.
                if (pdt_PjPwrLine.Rows.Find(new object[] { drw["Material_Kind"].ToString(), drw["Series"].ToString(), drw["MDB_Kind"].ToString(), drw["Type_No"].ToString(), drw["Model_No"].ToString() }) == null)
                {
                    DataRow drwNew = pdt_PjPwrLine.NewRow();
                    drwNew["Material_Kind"] = drw["Material_Kind"];
                    drwNew["Series"] = drw["Series"];
                    drwNew["MDB_Kind"] = drw["MDB_Kind"];
                    drwNew["Type_No"] = drw["Type_No"];
                    drwNew["Model_No"] = drw["Model_No"];
                    drwNew["Model_Name"] = drw["Model_Name"];
                    drwNew["Cable_Size"] = drw["Cable_Size"];
                    drwNew["MCA"] = drw["MCA"];
                    drwNew["MFA"] = drw["MFA"];
                    drwNew["PS"] = drw["PS"];
                    drwNew["Discon_Flg"] = drw["Discon_Flg"];
                    drwNew["UseFlg"] = 0;
                    // With a B230V user default, the second value set (Cable_Size2, MFA2, PS2,
                    // MCA2) replaces the first set in the new row.
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtUserDefault.Rows[0]["voltage"].ToString()) == (int)CommonModule.VOLTAGE_Kind.B230V)
                    {
                        drwNew["Cable_Size"] = drw["Cable_Size2"];
                        drwNew["MFA"] = drw["MFA2"];
                        drwNew["PS"] = drw["PS2"];
                        drwNew["MCA"] = drw["MCA2"];
                    }
                    pdt_PjPwrLine.Rows.Add(drwNew);
                }

            }

        }


        public static int g_SA_Sort_Mode = 1;
        /// <summary>
        /// Renumbers a VRF's nodes from 0 in their current Node_Index order, closing gaps; for
        /// example, indexes 2, 5 and 9 become 0, 1 and 2.
        /// </summary>
        public static void RenumberNodeIndex(int VRF_Index)
        {
            DataRow[] doCntLst = Utils._dstVRFNode.Tables[0].Select(string.Format("VRF_Index = {0}", VRF_Index), "Node_Index");

            int itnoCnt = 0;
            foreach (DataRow drw in doCntLst)
            {
                drw["Node_Index"] = itnoCnt;
                itnoCnt++;
            }
        }
        /// <summary>
        /// True when any Outdoor node of the VRF has an outdoor type whose first M_OutdrType row
        /// has a nonzero HrFlag. Types without a master row count as not HR.
        /// </summary>
        private static bool getHRFlag(int vrfIndex)
        {
            bool bResult = false;

            // ＶＲＦの外機の型式がＨＲなら、　HRFlag = true
            DataView ndViw_Node = new DataView(Utils._dstVRFNode.Tables[0]);
            ndViw_Node.RowFilter = string.Format("VRF_Index = {0}", vrfIndex);
            ndViw_Node.Sort = "Node_Index ASC";
            for (int Node_Index = 0; Node_Index < ndViw_Node.Count; Node_Index++)
            {
                string node_Kind = ndViw_Node[Node_Index]["Node_Kind"].ToString();
                if (node_Kind != "Outdoor") continue;

                int outdrType = int.Parse(ndViw_Node[Node_Index]["Outdr_Type"].ToString());
                DataRow[] drw_OTMS = Utils._dstM_OutdrType.Tables[0].Select(string.Format("OutDR_Type = {0}", outdrType));
                if (drw_OTMS.Length > 0 && int.Parse(drw_OTMS[0]["HrFlag"].ToString()) != 0)
                {
                    bResult = true;
                    break;
                }
            }

            return bResult;
        }
        /// <summary>
        /// Closes a segment: returns pi_SegNo + 1 as the new SA info segment number. Unless
        /// isNotUpdateSA is set, it also adds one D_SA_Info row for that segment, copied from the
        /// given M_SA_Info row. The loop runs its body exactly once.
        /// </summary>
        public static int Make_D_SA_Info(int pi_VRF_Index, DataRow M_SA_dtRow, int pi_SegNo, string SA_Prifix, int pi_Wire_Typ, int pi_Unit_count, bool isNotUpdateSA)
        {
            int outSegNo = pi_SegNo + 1;
            for (int i = 1, j = 0; j < i; j++)
            {
                if (!isNotUpdateSA)
                {
                    DataRow new_SA_row = Utils._dstD_SA_Info.Tables[0].NewRow();
                    new_SA_row["VRF_Index"] = pi_VRF_Index;
                    new_SA_row["Series"] = M_SA_dtRow["Series"];
                    new_SA_row["SA_Segment"] = outSegNo;
                    new_SA_row["SA_Divide"] = 0;
                    new_SA_row["SA_Type"] = pi_Wire_Typ;

                    new_SA_row["CntrllrID"] = M_SA_dtRow["CntrllrID"];

                    // For wire type 1 the unit name uses the number one lower. Example with
                    // SA_Prifix "P": pi_SegNo 0 gives outSegNo 1, so type 1 gets an empty name
                    // while other types get "P1"; pi_SegNo 2 with type 1 gives "P2".
                    int seg_no = pi_Wire_Typ == 1 ? outSegNo - 1 : outSegNo;
                    string sa_uname = seg_no > 0 ? string.Format("{0}{1}", SA_Prifix, seg_no) : string.Empty;
                    new_SA_row["SA_Uname"] = sa_uname;

                    new_SA_row["CtrName_F"] = M_SA_dtRow["CtrName_F"];
                    new_SA_row["CtrName_G"] = M_SA_dtRow["CtrName_G"];
                    new_SA_row["CtrName_X"] = M_SA_dtRow["CtrName_X"];
                    new_SA_row["CntrllrNos"] = 0;
                    new_SA_row["SA_Comment"] = "";
                    new_SA_row["SA_Status"] = 0;

                    Utils._dstD_SA_Info.Tables[0].Rows.Add(new_SA_row);
                }
            }
            return outSegNo;
        }
        /// <summary>
        /// HrFlag of the outdoor type for the given outdoor index in the current series, read from
        /// the database on every call. Returns 0 when the index is not found.
        /// </summary>
        private static int getOutdoorHrFlag(int gs_OutdrIdx)
        {
            int bHrFlag = 0;
            DataView dViw_Outdr = new DataView(STC_GLB.mgo_Dba.get_OutdoorData(Utils._Series.ToString()));
            dViw_Outdr.RowFilter = "Outdr_Index=" + gs_OutdrIdx.ToString();
            if (dViw_Outdr.Count > 0)
            {
                int outdrType = int.Parse(dViw_Outdr[0]["OutDR_Type"].ToString());
                bHrFlag = STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutdrType(outdrType.ToString());
            }
            return bHrFlag;
        }
        /// <summary>
        /// Adds one RB node for each RB connection row of the outdoor unit with RBInfo 0 or 2, in
        /// view order, threading all counters through setSANodeRBUnit.
        /// </summary>
        private static void setSANodeRBUnits(int VRF_Index, int Outdr_Index, int outdr_type, string outdr_uname,
                        int outdoor_node_index, int next_node_index,
                        ref int SA_Seqno, ref int SegNo, ref int outdoorSegNo, ref int Node_Index, ref int Unit_Index, ref int Unit_Count, ref int SA_Info_SegNo, string SA_Prifix, int pi_Wire_Type, bool isNotUpdateSA)
        {
            DataView dViw_ConnectRBInfo = new DataView(Utils._dstD_ConnectRBInfo.Tables[0]);
            dViw_ConnectRBInfo.RowFilter = string.Format("Series = '{0}' AND OutDR_Index = {1}", Utils._Series, Outdr_Index);
            foreach (DataRowView dRw_ConnectRBInfo in dViw_ConnectRBInfo)
            {
                int rbInfo = int.Parse(dRw_ConnectRBInfo["RBInfo"].ToString());
                if (rbInfo == 0 || rbInfo == 2)
                {
                    int cnectOrder = int.Parse(dRw_ConnectRBInfo["CnectOrder"].ToString());
                    setSANodeRBUnit(VRF_Index, Outdr_Index, outdr_type, outdr_uname, cnectOrder, rbInfo, outdoor_node_index, next_node_index,
                                ref SA_Seqno, ref SegNo, ref outdoorSegNo, ref Node_Index, ref Unit_Index, ref Unit_Count, ref SA_Info_SegNo, SA_Prifix, pi_Wire_Type, isNotUpdateSA);
                }
            }
        }
        /// <summary>
        /// Adds one SA node for an RB unit and advances the shared counters: SA_Seqno and
        /// Node_Index by one, Unit_Index by the unit count. When Unit_Index reaches 64 the segment
        /// is closed through Make_D_SA_Info and SegNo moves on. judgeSegmentChange runs before and
        /// after that check to keep an outdoor unit's nodes in its segment.
        /// </summary>
        private static void setSANodeRBUnit(int VRF_Index, int Outdr_Index, int outdr_type, string outdr_uname, int cnectOrder, int rbInfo,
                            int outdoor_node_index, int next_node_index,
                            ref int SA_Seqno, ref int SegNo, ref int outdoorSegNo, ref int Node_Index, ref int Unit_Index, ref int Unit_Count, ref int SA_Info_SegNo, string SA_Prifix, int pi_Wire_Type, bool isNotUpdateSA)
        {
            // SegNo is 1-based: segment 1 reads the first M_SA_Info row, so SegNo must be at least
            // 1.
            DataRow M_SA_dtRow = Utils._dstM_SA_Info.Tables[0].Rows[SegNo - 1];

            DataRow new_SA_Node = Utils._dstSA_Node.Tables[0].NewRow();
            new_SA_Node["VRF_Index"] = VRF_Index;
            new_SA_Node["SA_Seqno"] = SA_Seqno;
            new_SA_Node["SA_Segment"] = SegNo;
            new_SA_Node["SA_Divide"] = 0;
            new_SA_Node["Series"] = M_SA_dtRow["Series"];
            new_SA_Node["CntrllrID"] = M_SA_dtRow["CntrllrID"];
            new_SA_Node["Outdr_Index"] = Outdr_Index;
            new_SA_Node["Outdr_Type"] = outdr_type;
            new_SA_Node["CnectOrder"] = cnectOrder;
            new_SA_Node["Node_Index"] = Node_Index;
            Node_Index++;
            const int RB_UNIT_NOZLS_4 = 4;
            int unit_count = 0;
            // RBInfo 2 counts as four units and RBInfo 0 as one; any other value gives 0 units and
            // Node_Kind "R0". setSANodeRBUnits passes only 0 or 2.
            switch (rbInfo)
            {
                case 2: unit_count = RB_UNIT_NOZLS_4; break;
                case 0: unit_count = 1; break;
            }
            new_SA_Node["Node_Kind"] = string.Format("R{0}", unit_count);
            new_SA_Node["Unit_Count"] = unit_count;
            Unit_Index += unit_count;

            int indrIndex = 0;
            // The node is named after the first indoor unit on the same outdoor unit and
            // connection order, or RB_0 when none is found.
            DataRow[] drows = Utils._dstIndoor.Tables[0].Select(string.Format("Outdr_Index = {0} AND CnectOrder = {1}", Outdr_Index, cnectOrder));
            if (drows.Length > 0)
            {
                indrIndex = int.Parse(drows[0]["INDR_Index"].ToString());
            }
            new_SA_Node["Node_Uname"] = string.Format("RB_{0}", indrIndex);
            new_SA_Node["Parent_Node_Uname"] = outdr_uname;

            DataView mdtViw_RbUnits = new DataView(Utils._dstM_RbUnit.Tables[0]);
            mdtViw_RbUnits.RowFilter = string.Format("Series = '{0}' AND OutDR_Type = {1}", Utils._Series, outdr_type);
            // Model names come from the first RB master row of this series and outdoor type whose
            // nozzle count equals the unit count. Without such a row the name columns stay unset.
            for (var RbUnitsIndex = 0; RbUnitsIndex < mdtViw_RbUnits.Count; RbUnitsIndex++)
            {
                if (int.Parse(mdtViw_RbUnits[RbUnitsIndex]["NozzleNos"].ToString()) == unit_count)
                {
                    new_SA_Node["Node_Name_F"] = mdtViw_RbUnits[RbUnitsIndex]["Rb_Model_F"].ToString();
                    new_SA_Node["Node_Name_G"] = mdtViw_RbUnits[RbUnitsIndex]["Rb_Model_G"].ToString();
                    new_SA_Node["Node_Name_X"] = mdtViw_RbUnits[RbUnitsIndex]["Rb_Model_X"].ToString();
                    break;
                }
            }
            new_SA_Node["Node_Status"] = 0;
            Utils._dstSA_Node.Tables[0].Rows.Add(new_SA_Node);
            SA_Seqno++;
            // next_node_index is a by-value copy, so this value only feeds the judgeSegmentChange
            // calls below.
            next_node_index = Node_Index;


            if (outdoor_node_index != -1)
            {
                judgeSegmentChange(0, VRF_Index, pi_Wire_Type, Outdr_Index, outdoor_node_index, next_node_index,
                                ref Unit_Index, ref Node_Index, ref SegNo, ref outdoorSegNo);
            }

            // Example: Unit_Index 62 plus an R4 node gives 66. Unit_Count becomes 66, both indexes
            // restart at 0, and the next node goes into SegNo + 1.
            if (Unit_Index >= 64)
            {
                // ユニットカウントが 64　超えたらModel.SA_Infoの情報を更新
                Unit_Count = Unit_Index;
                Unit_Index = 0;
                Node_Index = 0;
                SA_Info_SegNo = Make_D_SA_Info(VRF_Index, M_SA_dtRow, SA_Info_SegNo, SA_Prifix, pi_Wire_Type, Unit_Count, isNotUpdateSA);
                SegNo++;
            }

            if (outdoor_node_index != -1)
            {
                judgeSegmentChange(1, VRF_Index, pi_Wire_Type, Outdr_Index, outdoor_node_index, next_node_index,
                                ref Unit_Index, ref Node_Index, ref SegNo, ref outdoorSegNo);
            }
        }
        /// <summary>
        /// Adds one SA node per distinct controller row of the view, plus one Lon converter node
        /// when isVrfLon, sharing the counters used by the RB node builder.
        /// </summary>
        private static void setSANodeControllers(DataView dtViw_Controller, bool isVrfLon, int VRF_Index,
                                                    ref int SA_Seqno, ref int SegNo, ref int Node_Index, ref int Unit_Index, ref int Unit_Count, ref int SA_Info_SegNo, string SA_Prifix, int pi_Wire_Type, bool isNotUpdateSA)
        {

            string[] cols = { "ControllerID", "ControllerX", "Prefix", "ControllerName", "M_Controller.CtrName_F", "M_Controller.CtrName_G" };
            // ToTable with distinct set to true keeps one row per unique combination of these
            // columns, so identical controllers produce a single node.
            DataTable ctrlTable = dtViw_Controller.ToTable(true, cols);

            #region ## VRFに LonConvertorを単位に追加　##
            if (isVrfLon)
            {
                DataRow dr = ctrlTable.NewRow();
                getLonConvertorInfo(ref dr);
                ctrlTable.Rows.Add(dr);
            }
            #endregion
            foreach (DataRow ctrlDrow in ctrlTable.Rows)
            {
                //Controller.Prefixでグループ設計
                setSANodeController(ctrlDrow, VRF_Index, ref SA_Seqno, ref SegNo, ref Node_Index, ref Unit_Index, ref Unit_Count, ref SA_Info_SegNo, SA_Prifix, pi_Wire_Type, isNotUpdateSA);
            }

        }
        /// <summary>
        /// Adds one controller node counting as one unit and named from ControllerName and
        /// ControllerX. It closes the segment at 64 units like setSANodeRBUnit, but without the
        /// outdoor segment realignment.
        /// </summary>
        private static void setSANodeController(DataRow drController, int VRF_Index,
                                                ref int SA_Seqno, ref int SegNo, ref int Node_Index, ref int Unit_Index, ref int Unit_Count, ref int SA_Info_SegNo, string SA_Prifix, int pi_Wire_Type, bool isNotUpdateSA)
        {
            DataRow M_SA_dtRow = Utils._dstM_SA_Info.Tables[0].Rows[SegNo - 1];

            DataRow new_SA_Node = Utils._dstSA_Node.Tables[0].NewRow();
            new_SA_Node["VRF_Index"] = VRF_Index;
            new_SA_Node["SA_Seqno"] = SA_Seqno;
            new_SA_Node["SA_Segment"] = SegNo;
            new_SA_Node["SA_Divide"] = 0;
            new_SA_Node["Series"] = M_SA_dtRow["Series"];
            new_SA_Node["CntrllrID"] = drController["ControllerID"];
            new_SA_Node["Outdr_Index"] = 0;
            new_SA_Node["Outdr_Type"] = 0;
            new_SA_Node["CnectOrder"] = 0;
            new_SA_Node["Node_Index"] = Node_Index;
            Node_Index++;
            new_SA_Node["Node_Kind"] = drController["Prefix"];
            new_SA_Node["Node_Uname"] = string.Concat(drController["ControllerName"], " ", drController["ControllerX"].ToString());
            new_SA_Node["Parent_Node_Uname"] = string.Empty;
            new_SA_Node["Node_Name_F"] = drController["M_Controller.CtrName_F"];
            new_SA_Node["Node_Name_G"] = drController["M_Controller.CtrName_G"];
            new_SA_Node["Node_Name_X"] = string.Empty;
            new_SA_Node["Unit_Count"] = 1;
            Unit_Index += 1;

            new_SA_Node["Node_Status"] = 0;
            Utils._dstSA_Node.Tables[0].Rows.Add(new_SA_Node);
            SA_Seqno++;

            // ユニットカウントが 64　超えたらModel.SA_Infoの情報を更新
            if (Unit_Index >= 64)
            {
                Unit_Count = Unit_Index;
                Unit_Index = 0;
                Node_Index = 0;

                SA_Info_SegNo = Make_D_SA_Info(VRF_Index, M_SA_dtRow, SA_Info_SegNo, SA_Prifix, pi_Wire_Type, Unit_Count, isNotUpdateSA);
                SegNo++;
            }
        }

        /// <summary>
        /// Fills the converter row from the first controller master row selected by its Msg_No
        /// filter. When no row matches, the fields stay null and the node is still added.
        /// </summary>
        private static void getLonConvertorInfo(ref DataRow dr)
        {
            DataRow[] lonConvert = STC_GLB.mgo_Dba.Get_ControllerMS(Utils._Series).Select("Msg_No = 389");
            if (lonConvert.Length > 0)
            {
                dr["ControllerID"] = lonConvert[0]["CntrllrID"].ToString();
                dr["Prefix"] = "Lon";
                dr["ControllerName"] = "Lon Convertor";
                dr["M_Controller.CtrName_F"] = lonConvert[0]["CtrName_F"].ToString();
                dr["M_Controller.CtrName_G"] = lonConvert[0]["CtrName_G"].ToString();
            }
        }

        /// <summary>
        /// For indoor nodes behind a heat-recovery outdoor unit, copies SA_Segment, SA_Divide and
        /// Node_Index from the RB node at the same connection order, or from the nearest RB at an
        /// earlier order. With isSetting false those three fields become 0 instead. A vrf_index of
        /// 0 means every VRF. Nodes whose RB info is 1, or whose outdoor unit is not HR, are left
        /// unchanged.
        /// </summary>
        public static void SetSASegment(int vrf_index, bool isSetting)
        {


            //①室内機を対象とするｂ
            //    親機同梱RBは除外
            //②親機接続先=ＨＲなら
            //③接続順番よりSASegmentを検出
            //④②で親機接続先を検出して、③で更新

            DataRow[] nodRows = Utils._dstSA_Node.Tables[0].Select(string.Format("CnectOrder > 0 AND Node_Kind = 'Indoor'"));
            foreach (DataRow nodRow in nodRows)
            {
                if (vrf_index != 0 && vrf_index != int.Parse(nodRow["VRF_Index"].ToString()))
                {
                    continue;
                }
                int outdrIndex = int.Parse(nodRow["Outdr_Index"].ToString());
                int cnctOrder = int.Parse(nodRow["CnectOrder"].ToString());
                int hRFlag = getOutdoorHrFlag(outdrIndex);
                int rBInfo = getConnectRBInfo(outdrIndex, cnctOrder);
                if (hRFlag == 1 && rBInfo != 1)
                {
                    // ＨＲＦの場合、　同梱なしは親機同梱と RBが上流にある場合があるので、　一番近い上流にあるRBのSegNoを入力してあげる。
                    DataRow[] upperRBNodes = Utils._dstSA_Node.Tables[0].Select(string.Format("Outdr_Index = {0} AND CnectOrder = {1} AND (Node_Kind = 'R1' OR Node_Kind = 'R4')", outdrIndex, cnctOrder));
                    // When no RB node exists at this order, the nearest earlier connection order
                    // with a non-negative RBInfo is used. If that lookup returns -1 nothing
                    // matches, and the row stays as it is.
                    if (upperRBNodes.Length == 0)
                    {
                        cnctOrder = getRBUnitFirstCnectOrder(outdrIndex, cnctOrder);
                        upperRBNodes = Utils._dstSA_Node.Tables[0].Select(string.Format("Outdr_Index = {0} AND CnectOrder = {1} AND (Node_Kind = 'R1' OR Node_Kind = 'R4')", outdrIndex, cnctOrder));
                    }
                    if (upperRBNodes.Length > 0)
                    {
                        nodRow["SA_Segment"] = isSetting ? upperRBNodes[0]["SA_Segment"] : 0;
                        nodRow["SA_Divide"] = isSetting ? upperRBNodes[0]["SA_Divide"] : 0;
                        nodRow["Node_Index"] = isSetting ? upperRBNodes[0]["Node_Index"] : 0;
                    }
                }
            }
        }
        /// <summary>
        /// Walks every RB connection row in table order, across all outdoor units, remembering the
        /// last non-negative RBInfo seen, and stops at the row matching the outdoor index and
        /// order. Example: RBInfo 2, then -1, then -1 on the matching row returns 2. Returns -1
        /// only when no non-negative value appears up to the stop.
        /// </summary>
        private static int getConnectRBInfo(int outdr_index, int cnectOrder)
        {
            int connectRBInfo = -1;
            foreach (DataRow rbRow in Utils._dstD_ConnectRBInfo.Tables[0].Rows)
            {
                int rbInfo = int.Parse(rbRow["RBInfo"].ToString());
                if (rbInfo >= 0)
                {
                    connectRBInfo = rbInfo;
                }

                if (int.Parse(rbRow["Outdr_Index"].ToString()) == outdr_index && int.Parse(rbRow["CnectOrder"].ToString()) == cnectOrder)
                {
                    break;
                }
            }
            return connectRBInfo;
        }
        /// <summary>
        /// Returns the highest connection order not above cnectOrder on the same outdoor unit whose
        /// RBInfo is non-negative, or -1 when there is none. Example: orders 5 (-1), 4 (-1) and 3
        /// (0) searched from 5 return 3.
        /// </summary>
        private static int getRBUnitFirstCnectOrder(int outdr_index, int cnectOrder)
        {
            int firstCnectOrder = -1;
            string rbFilter = string.Format("Outdr_Index = {0} AND CnectOrder <= {1}", outdr_index, cnectOrder);
            string rbSort = string.Format("CnectOrder Desc");
            DataRow[] rbDRows = Utils._dstD_ConnectRBInfo.Tables[0].Select(rbFilter, rbSort);
            foreach (DataRow rbRow in rbDRows)
            {
                if (int.Parse(rbRow["RBInfo"].ToString()) >= 0)
                {
                    firstCnectOrder = int.Parse(rbRow["CnectOrder"].ToString());
                    break;
                }
            }
            return firstCnectOrder;
        }

        /// <summary>
        /// Zeroes the segment fields of the SA nodes and sets SA_Status 3 on the SA info rows, for
        /// one VRF or, when given 0, for all. An empty filter makes Select return every row.
        /// </summary>
        public static void ClearSASegment(int vrf_index)
        {
            string filter = vrf_index == 0 ? string.Empty : string.Format("VRF_Index = {0}", vrf_index);

            foreach (DataRow row in Utils._dstSA_Node.Tables[0].Select(filter))
            {
                row["SA_Segment"] = 0;
                row["SA_Divide"] = 0;
                row["Node_Index"] = 0;
            }

            foreach (DataRow row in Utils._dstD_SA_Info.Tables[0].Select(filter))
            {
                row["SA_Status"] = 3;
            }
        }


        /// <summary>
        /// Keeps the nodes of one outdoor unit in a single segment unless the wiring is single
        /// transmission. Mode 0 runs before the 64-unit check: if SegNo has moved past the outdoor
        /// unit's segment, the unit's nodes are moved into SegNo and the counters continue after
        /// them. Mode 1 runs after the check: if SegNo differs from outdoorSegNo and
        /// outdoor_node_index is 0, SegNo is set back, with Unit_Index 0 and Node_Index at
        /// next_node_index.
        /// </summary>
        private static void judgeSegmentChange(int mode, int VRF_Index, int pi_Wire_Type, int Outdr_Index, int outdoor_node_index, int next_node_index, ref int Unit_Index, ref int Node_Index, ref int SegNo, ref int outdoorSegNo)
        {
            // 室内機のSegNoと外機のSegNoが違うばあいには
            // 外機のSegNo(単配線除く)以下の接続順位に継続させる。
            // SegNoを外機のSegNoと一致させる。
            if (mode == 0)
            {
                if (pi_Wire_Type != (int)DA_DrawSystem.WIRE_TYPE.SingleTransmission && outdoorSegNo != SegNo)
                {
                    int seq = changeOutdoorSegmentNext(VRF_Index, SegNo, Outdr_Index);
                    // Both counters are set to the number of nodes moved, not to their unit total.
                    Unit_Index = seq;
                    Node_Index = seq;
                    outdoorSegNo = SegNo;
                }
            }
            else
            {
                if (pi_Wire_Type != (int)DA_DrawSystem.WIRE_TYPE.SingleTransmission && outdoorSegNo != SegNo && outdoor_node_index == 0)
                {
                    Unit_Index = 0;
                    Node_Index = next_node_index;
                    SegNo = outdoorSegNo;
                }
            }
        }

        /// <summary>
        /// Moves the outdoor unit's nodes from segments sa_segment - 1 and sa_segment into
        /// sa_segment and renumbers them in segment-then-index order. Example: three nodes in
        /// segment 1 and two in segment 2, called with 2, all end in segment 2 with Node_Index 0-4,
        /// and the method returns 5.
        /// </summary>
        private static int changeOutdoorSegmentNext(int vrf_index, int sa_segment, int outdr_index)
        {
            string selFilter = string.Format("VRF_Index = {0} AND (SA_Segment = {1} OR SA_Segment = {2}) AND Outdr_Index = {3}", vrf_index, sa_segment - 1, sa_segment, outdr_index);
            string selSort = "SA_Segment, Node_Index";
            DataRow[] saNodes = Utils._dstSA_Node.Tables[0].Select(selFilter, selSort);
            int itnoCnt = 0;
            foreach (DataRow dRow in saNodes)
            {
                dRow["SA_Segment"] = sa_segment;
                dRow["Node_Index"] = itnoCnt;
                itnoCnt++;
            }
            return itnoCnt;
        }

        /// <summary>
        /// Updates or inserts the D_SA_Set row keyed by xIndex = vrf_index, setting its message
        /// flag and sort mode.
        /// </summary>
        private static void addSaSetRow(int vrf_index, int msg_flag, int sort_mode)
        {
            DataRow[] wrkDRow = Utils._dstD_SA_Set.Tables[0].Select(string.Format("xIndex = {0}", vrf_index));
            if (wrkDRow.Length > 0)
            {
                wrkDRow[0]["SA_Msg_Flag"] = msg_flag;
                wrkDRow[0]["SA_Sort_Mode"] = sort_mode;
            }
            else
            {
                DataRow new_Row = Utils._dstD_SA_Set.Tables[0].NewRow();
                new_Row["xIndex"] = vrf_index;
                new_Row["SA_Msg_Flag"] = msg_flag;
                new_Row["SA_Sort_Mode"] = sort_mode;
                Utils._dstD_SA_Set.Tables[0].Rows.Add(new_Row);
            }
        }

        /// <summary>
        /// Loads the language table and the user-default power tables (index 0) into Utils.
        /// </summary>
        public void Read_MasterTableMDB()
        {
            Utils._dtLanguage = STC_GLB.mgo_Dba.Get_Language();
            Utils._dtUserdefault_Power = STC_GLB.mgo_Dba.Get_PowerLineInfo(0);
            Utils._dtUserdefault_TtlPower = STC_GLB.mgo_Dba.Get_TotalPowerLineInfo(0);
        }

        /// <summary>
        /// Rebuilds _dstOutdoor with only the outdoor and Dan tables for the current series, keyed
        /// as in initStaticValue, and refreshes the template row _dtRowOutdoor.
        /// </summary>
        public void Format_dtRowOutdoor()
        {
            Utils._dstOutdoor = new DataSet("Outdoor");
            Utils._dstOutdoor.Tables.Add(STC_GLB.mgo_Dba.get_OutdoorData(Utils._Series));
            Utils._dstOutdoor.Tables[0].PrimaryKey = new DataColumn[] { Utils._dstOutdoor.Tables[0].Columns["Outdr_Index"],
                                                                      Utils._dstOutdoor.Tables[0].Columns["Series"] };
            Utils._dtRowOutdoor = Utils._dstOutdoor.Tables[0].NewRow();
            Utils._dstOutdoor.Tables.Add(STC_GLB.mgo_Dba.get_DanInfo(Utils._Series));
            Utils._dstOutdoor.Tables[1].PrimaryKey = new DataColumn[] { Utils._dstOutdoor.Tables[1].Columns["Outdr_Index"],
                                                                      Utils._dstOutdoor.Tables[1].Columns["Series"],
                                                                      Utils._dstOutdoor.Tables[1].Columns["CnectOrder"],
                                                                      Utils._dstOutdoor.Tables[1].Columns["Dan"] };
        }

        /// <summary>
        /// Writes the full language table to the file for the language set in the preferences.
        /// </summary>
        public void outputLanguage()
        {
            string outputfldr = LanguageXMLFileName();
            STC_GLB.mgo_Dba.Get_Language().WriteXml(outputfldr);
        }

        /// <summary>
        /// Writes the given table to the file for language number wi_LngNo.
        /// </summary>
        public void outputLanguage(int wi_LngNo, DataTable pdtbl)
        {
            string outputfldr = LanguageXMLFileName(wi_LngNo);
            pdtbl.WriteXml(outputfldr);
        }

        /// <summary>
        /// The path is StartupPath\Language\&lt;name&gt;.XML, where name is the enum member for the
        /// Language preference. A number with no member yields the number itself as the name, as
        /// Enum.ToString does.
        /// </summary>
        public string LanguageXMLFileName()
        {
            enm_Language _Language = (enm_Language)ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Language"].ToString());

            string s_Fldr = System.Windows.Forms.Application.StartupPath;
            return Utils.PathCombine(new string[] { s_Fldr, "Language", _Language.ToString() + ".XML" });

        }

        public string LanguageXMLFileName(int wi_LngNo)
        {
            enm_Language _Language = (enm_Language)wi_LngNo;

            string s_Fldr = System.Windows.Forms.Application.StartupPath;
            return Utils.PathCombine(new string[] { s_Fldr, "Language", _Language.ToString() + ".XML" });

        }



        /// <summary>
        /// Rejects names containing any character from Path.GetInvalidFileNameChars, which include
        /// both directory separators, so a header entry can only name a file directly in the target
        /// folder.
        /// </summary>
        private bool isValidFileName(string ps_fileName)
        {
            bool bRes = true;
            char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
            if (ps_fileName.IndexOfAny(invalidFileNameChars) >= 0)
            {
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Writes the three user-option tables into the user's application data folder as one
        /// bundle named Utils._UOptionFile, with the project bundle layout, and then deletes the
        /// parts. Always returns true.
        /// </summary>
        public bool WriteXML_UserOption()
        {
            bool bResult = true;
            string s_Fldr = Utils.UserAppDataPath;

            DataTable _tbl = new DataTable("UserOption");
            for (int i = 0; i < gs_UoptnF.Length; i++)
            {
                string spath = Path.Combine(s_Fldr, gs_UoptnF[i]);
                switch (i)
                {
                    case 0: _tbl = STC_GLB.mgo_Dba.Get_M_Uoption_Middle(); break;
                    case 1: _tbl = STC_GLB.mgo_Dba.Get_M_Uoption_Small(); break;
                    case 2: _tbl = STC_GLB.mgo_Dba.Get_M_Uoption(); break;
                }
                _tbl.TableName = "UserOption";
                _tbl.WriteXml(spath);
            }

            string ws_FileName = Path.Combine(s_Fldr, Utils._UOptionFile);
            File_Combine(null, s_Fldr, ws_FileName, gs_UoptnF);
            Delete_EachXML(s_Fldr, gs_UoptnF);

            return bResult;
        }

        /// <summary>
        /// Same as the method above for one company's options. The parts are written in the folder
        /// of ps_saveFile, which receives the bundle.
        /// </summary>
        public bool WriteXML_UserOption(int pi_Cumpany, string ps_saveFile)
        {
            bool bResult = true;
            string s_Fldr = Path.GetDirectoryName(ps_saveFile);

            DataTable _tbl = new DataTable("UserOption");
            for (int i = 0; i < gs_UoptnF.Length; i++)
            {
                string spath = Path.Combine(s_Fldr, gs_UoptnF[i]);
                switch (i)
                {
                    case 0: _tbl = STC_GLB.mgo_Dba.Get_M_Uoption_Middle_Cumpany(pi_Cumpany); break;
                    case 1: _tbl = STC_GLB.mgo_Dba.Get_M_Uoption_Small_Cumpany(pi_Cumpany); break;
                    case 2: _tbl = STC_GLB.mgo_Dba.Get_M_Uoption_Cumpany(pi_Cumpany); break;
                }
                _tbl.TableName = "UserOption";
                _tbl.WriteXml(spath);
            }

            string ws_FileName = ps_saveFile;
            File_Combine(null, s_Fldr, ws_FileName, gs_UoptnF);
            Delete_EachXML(s_Fldr, gs_UoptnF);

            return bResult;
        }
        /// <summary>
        /// Replaces the M_UserOption content from the user-option bundle in the application data
        /// folder. The table is emptied first, so a missing bundle leaves it empty. Any failure
        /// while splitting or inserting sets gb_XmlErr.
        /// </summary>
        public void ReadXML_UserOption()
        {
            STC_GLB.mgo_Dba.Delete_M_UserOption();
            gb_XmlErr = false;
            string s_Fldr = Utils.UserAppDataPath;
            string ws_FileName = Path.Combine(s_Fldr, Utils._UOptionFile);

            if (File.Exists(ws_FileName))
            {
                try
                {
                    StreamReader sr = new StreamReader(ws_FileName, Encoding.GetEncoding("utf-8"));
                    string[] s_Split = Utils.Split(sr.ReadToEnd(), gs_separator, true);
                    sr.Close();

                    // XMLファイル毎の分離
                    string[] sf_Split = Utils.Split(s_Split[0], "\r\n", true);
                    // All names are checked before any part is written, whereas ReadXML_File
                    // checks them one at a time.
                    if (!Array.TrueForAll(sf_Split, isValidFileName))
                    {
                        gb_XmlErr = true;
                        return;
                    }

                    for (int i = 0; i < sf_Split.Length; i++)
                    {
                        ws_FileName = Path.Combine(s_Fldr, sf_Split[i]);
                        StreamWriter sw = new StreamWriter(ws_FileName, false, Encoding.GetEncoding("utf-8"));   // <?xml版〜> を含めて読み込む

                        sw.Write(gs_separator + s_Split[i + 1]);

                        sw.Close();
                    }
                    // Set_MUserOptionMDB inserts each part according to its name; only the three
                    // fixed part names are deleted afterwards.
                    Set_MUserOptionMDB(s_Fldr, sf_Split);
                    Delete_EachXML(s_Fldr, gs_UoptnF);

                }
                catch
                {
                    gb_XmlErr = true;
                }
            }

        }

        /// <summary>
        /// Reads a company's user-option bundle and upserts its rows, so existing M_UserOption rows
        /// not in the file remain.
        /// </summary>
        public void ReadXML_UserOption(int pi_Cumpany, string ps_File)
        {
            gb_XmlErr = false;
            string s_Fldr = Path.GetDirectoryName(ps_File);
            string ws_FileName = ps_File;

            if (File.Exists(ws_FileName))
            {
                try
                {
                    StreamReader sr = new StreamReader(ws_FileName, Encoding.GetEncoding("utf-8"));
                    string[] s_Split = Utils.Split(sr.ReadToEnd(), gs_separator, true);
                    sr.Close();

                    // XMLファイル毎の分離
                    string[] sf_Split = Utils.Split(s_Split[0], "\r\n", true);
                    if (!Array.TrueForAll(sf_Split, isValidFileName))
                    {
                        gb_XmlErr = true;
                        return;
                    }

                    for (int i = 0; i < sf_Split.Length; i++)
                    {
                        ws_FileName = Path.Combine(s_Fldr, sf_Split[i]);
                        StreamWriter sw = new StreamWriter(ws_FileName, false, Encoding.GetEncoding("utf-8"));   // <?xml版〜> を含めて読み込む

                        sw.Write(gs_separator + s_Split[i + 1]);

                        sw.Close();
                    }
                    UpInsert_MUserOptionMDB(s_Fldr, sf_Split);
                    Delete_EachXML(s_Fldr, gs_UoptnF);

                }
                catch
                {
                    gb_XmlErr = true;
                }
            }

        }

        /// <summary>
        /// Resets the user defaults with Utils.initUserDefault while keeping staff, company, mail
        /// and their check flags from the saved default file. Without a file it starts from the
        /// emptied master table, and nothing is written here.
        /// </summary>
        public void Reset_UserDefault()
        {
            DataTable dttbl = null;
            bool b_Rslt = false;

            if (File.Exists(Utils.getDefaultPass()))
            {
                b_Rslt = true;
                readUserDefault();
                dttbl = Utils._dtUserDefault.Copy();
            }
            else
            {
                Utils._dtUserDefault = STC_GLB.mgo_Dba.Get_M_Userdefault();
                Utils._dtUserDefault.Clear();
            }

            Utils.initUserDefault();

            if (b_Rslt && dttbl.Rows.Count > 0)
            {
                Utils._dtUserDefault.Rows[0]["Staff"] = dttbl.Rows[0]["Staff"];
                Utils._dtUserDefault.Rows[0]["Company"] = dttbl.Rows[0]["Company"];
                Utils._dtUserDefault.Rows[0]["your_mail"] = dttbl.Rows[0]["your_mail"];
                Utils._dtUserDefault.Rows[0]["check_Staff"] = dttbl.Rows[0]["check_Staff"];
                Utils._dtUserDefault.Rows[0]["check_Company"] = dttbl.Rows[0]["check_Company"];
                Utils._dtUserDefault.Rows[0]["check_yourMail"] = dttbl.Rows[0]["check_yourMail"];
                Utils.WriteUserDefault();
            }
        }

        /// <summary>
        /// Loads the user defaults from their file, or from the master table followed by
        /// Utils.initUserDefault when the file is absent.
        /// </summary>
        public void read_UserDefaultXML()
        {
            if (File.Exists(Utils.getDefaultPass()))
            {
                readUserDefault();
            }
            else
            {
                Utils._dtUserDefault = STC_GLB.mgo_Dba.Get_M_Userdefault();
                Utils.initUserDefault();
            }
        }

        /// <summary>
        /// Pushes the saved floor-item visibility into M_FloorItem; a missing file or a read error
        /// passes null.
        /// </summary>
        public void read_FloorItemVisibleXML()
        {
            DataTable dttbl = read_FloorItem();
            STC_GLB.mgo_Dba.Update_M_FloorItem_Visible(dttbl);
        }

        /// <summary>
        /// Returns the first table of the visibility file, or null when the file is absent or
        /// reading it fails.
        /// </summary>
        private DataTable read_FloorItem()
        {
            DataTable dttbl = null;
            string s_Pth = Utils.getFloorItemVisiblePath();

            try
            {
                DataSet _ds = new DataSet();
                if (File.Exists(s_Pth))
                {
                    _ds.ReadXml(s_Pth);
                    dttbl = _ds.Tables[0].Copy();
                }
            }
            catch (Exception ex)
            {
                Utils.ShowExceptionMessage(ex);
            }

            return dttbl;
        }

        /// <summary>
        /// Loads the user-default file into Utils._dtUserDefault, adding columns newer versions
        /// need with default values and writing the file back when any were added. A missing file
        /// is rebuilt from the master table and saved. Errors are shown, leaving
        /// Utils._dtUserDefault as far as loading got.
        /// </summary>
        private void readUserDefault()
        {
            string s_Pth = Utils.getDefaultPass();
            bool bResWrite = false;

            try
            {
                DataSet _ds = new DataSet();
                if (File.Exists(s_Pth))
                {
                    _ds.ReadXml(s_Pth);
                    Utils._dtUserDefault = _ds.Tables[0].Copy();
                    if (!Utils._dtUserDefault.Columns.Contains("voltage"))
                    {
                        Utils._dtUserDefault.Columns.Add("voltage", typeof(int));
                        Utils._dtUserDefault.Rows[0]["voltage"] = 1;
                        bResWrite = true;
                    }
                    if (!Utils._dtUserDefault.Columns.Contains("WiringPline"))
                    {
                        Utils._dtUserDefault.Columns.Add("WiringPline", typeof(int));
                        Utils._dtUserDefault.Rows[0]["WiringPline"] = 0;
                        bResWrite = true;
                    }
                    if (!Utils._dtUserDefault.Columns.Contains("dsp_Cable"))
                    {
                        Utils._dtUserDefault.Columns.Add("dsp_Cable", typeof(int));
                        Utils._dtUserDefault.Rows[0]["dsp_Cable"] = 0;
                        bResWrite = true;
                    }
                    if (!Utils._dtUserDefault.Columns.Contains("dsp_MCA"))
                    {
                        Utils._dtUserDefault.Columns.Add("dsp_MCA", typeof(int));
                        Utils._dtUserDefault.Rows[0]["dsp_MCA"] = 0;
                        bResWrite = true;
                    }
                    if (!Utils._dtUserDefault.Columns.Contains("dsp_Breaker"))
                    {
                        Utils._dtUserDefault.Columns.Add("dsp_Breaker", typeof(int));
                        Utils._dtUserDefault.Rows[0]["dsp_Breaker"] = 0;
                        bResWrite = true;
                    }
                    if (!Utils._dtUserDefault.Columns.Contains("dsp_Voltage"))
                    {
                        Utils._dtUserDefault.Columns.Add("dsp_Voltage", typeof(int));
                        Utils._dtUserDefault.Rows[0]["dsp_Voltage"] = 0;
                        bResWrite = true;
                    }
                    // Idx_Inside_C marks a group of columns added together. When it is missing,
                    // the others are added if absent and all are filled from the default V2 indoor
                    // unit, with temperatures stored in both Celsius and Fahrenheit.
                    if (!Utils._dtUserDefault.Columns.Contains("Idx_Inside_C"))
                    {
                        // Ver8.3.0追加
                        Utils._dtUserDefault.Columns.Add("Idx_Inside_C", typeof(Int32));
                        {
                            if (!Utils._dtUserDefault.Columns.Contains("Idx_Inside_H"))
                            {
                                Utils._dtUserDefault.Columns.Add("Idx_Inside_H", typeof(Int32));
                            }
                            if (!Utils._dtUserDefault.Columns.Contains("OAU_DBT_C"))
                            {
                                Utils._dtUserDefault.Columns.Add("OAU_DBT_C", typeof(Double));
                            }
                            if (!Utils._dtUserDefault.Columns.Contains("OAU_DBT_CF"))
                            {
                                Utils._dtUserDefault.Columns.Add("OAU_DBT_CF", typeof(Double));
                            }
                            if (!Utils._dtUserDefault.Columns.Contains("OAU_RH_C"))
                            {
                                Utils._dtUserDefault.Columns.Add("OAU_RH_C", typeof(Double));
                            }
                            if (!Utils._dtUserDefault.Columns.Contains("OAU_DBT_H"))
                            {
                                Utils._dtUserDefault.Columns.Add("OAU_DBT_H", typeof(Double));
                            }
                            if (!Utils._dtUserDefault.Columns.Contains("OAU_DBT_HF"))
                            {
                                Utils._dtUserDefault.Columns.Add("OAU_DBT_HF", typeof(Double));
                            }
                            // Without a default V2 indoor unit, all of these values become 0.
                            DataTable dtIndoor = STC_GLB.mgo_Dba.Get_Default_Indoor(enm_Series.V2.ToString());

                            if (dtIndoor.Rows.Count > 0)
                            {
                                UnitConversion utcnvrt = new UnitConversion();
                                int degDigitC = utcnvrt.decimalDegit(enm_Preference.enm_Temperature, 0);
                                int degDigitF = utcnvrt.decimalDegit(enm_Preference.enm_Temperature, 1);
                                Utils._dtUserDefault.Rows[0]["Idx_Inside_C"] = dtIndoor.Rows[0]["Idx_Inside_C"];
                                Utils._dtUserDefault.Rows[0]["Idx_Inside_H"] = dtIndoor.Rows[0]["Idx_Inside_H"];

                                double dbt_val = STC_GLB.Cnvrt_Double(dtIndoor.Rows[0]["OAU_DBT_C"].ToString());
                                double[] dbt_dat = Cnvert_Temp_CF(dbt_val, degDigitC, degDigitF);
                                Utils._dtUserDefault.Rows[0]["OAU_DBT_C"] = dbt_dat[0];
                                Utils._dtUserDefault.Rows[0]["OAU_DBT_CF"] = dbt_dat[1];
                                Utils._dtUserDefault.Rows[0]["OAU_RH_C"] = STC_GLB.Cnvrt_Double(dtIndoor.Rows[0]["OAU_RH_C"].ToString());

                                dbt_val = STC_GLB.Cnvrt_Double(dtIndoor.Rows[0]["OAU_DBT_H"].ToString());
                                dbt_dat = Cnvert_Temp_CF(dbt_val, degDigitC, degDigitF);
                                Utils._dtUserDefault.Rows[0]["OAU_DBT_H"] = dbt_dat[0];
                                Utils._dtUserDefault.Rows[0]["OAU_DBT_HF"] = dbt_dat[1];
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
                        }


                        bResWrite = true;
                    }

                    // number
                    Cnvert_Decimal_dtUserDefault();

                    if (bResWrite)
                    {
                        Utils.WriteUserDefault();                // 書き換え
                    }
                }
                else
                {
                    Utils._dtUserDefault = STC_GLB.mgo_Dba.Get_M_Userdefault();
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
        /// Parses each temperature and capacity value of the first user-default row from its text
        /// with Cnvrt_Double and stores the number back; an empty table is left alone. Every listed
        /// column must exist, or the indexer throws.
        /// </summary>
        private void Cnvert_Decimal_dtUserDefault()
        {
            if (Utils._dtUserDefault.Rows.Count > 0)
            {
                Utils._dtUserDefault.Rows[0]["Indr_Temp_C"] = STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Temp_C"].ToString());
                Utils._dtUserDefault.Rows[0]["Indr_Temp_CF"] = STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Temp_CF"].ToString());
                Utils._dtUserDefault.Rows[0]["Indr_Temp_H"] = STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Temp_H"].ToString());
                Utils._dtUserDefault.Rows[0]["Indr_Temp_HF"] = STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Temp_HF"].ToString());

                Utils._dtUserDefault.Rows[0]["Indr_Req_TC"] = STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_TC"].ToString());
                Utils._dtUserDefault.Rows[0]["Indr_Req_TC_BTU"] = STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_TC_BTU"].ToString());
                Utils._dtUserDefault.Rows[0]["Indr_Req_SC"] = STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_SC"].ToString());
                Utils._dtUserDefault.Rows[0]["Indr_Req_SC_BTU"] = STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_SC_BTU"].ToString());
                Utils._dtUserDefault.Rows[0]["Indr_Req_HC"] = STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_HC"].ToString());
                Utils._dtUserDefault.Rows[0]["Indr_Req_HC_BTU"] = STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Indr_Req_HC_BTU"].ToString());

                Utils._dtUserDefault.Rows[0]["Outdr_Temp_C"] = STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Outdr_Temp_C"].ToString());
                Utils._dtUserDefault.Rows[0]["Outdr_Temp_CF"] = STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Outdr_Temp_CF"].ToString());
                Utils._dtUserDefault.Rows[0]["Outdr_Temp_H"] = STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Outdr_Temp_H"].ToString());
                Utils._dtUserDefault.Rows[0]["Outdr_Temp_HF"] = STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["Outdr_Temp_HF"].ToString());

                Utils._dtUserDefault.Rows[0]["OAU_DBT_C"] = STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["OAU_DBT_C"].ToString());
                Utils._dtUserDefault.Rows[0]["OAU_DBT_CF"] = STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["OAU_DBT_CF"].ToString());
                Utils._dtUserDefault.Rows[0]["OAU_RH_C"] = STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["OAU_RH_C"].ToString());
                Utils._dtUserDefault.Rows[0]["OAU_DBT_H"] = STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["OAU_DBT_H"].ToString());
                Utils._dtUserDefault.Rows[0]["OAU_DBT_HF"] = STC_GLB.Cnvrt_Double(Utils._dtUserDefault.Rows[0]["OAU_DBT_HF"].ToString());

            }

        }

        /// <summary>
        /// Returns the value as [Celsius, Fahrenheit], each rounded to its own digit count. The
        /// standard temperature unit column (Utils._strPref[3]) decides which one wd_stdVal already
        /// is: 0 means Celsius, so the Fahrenheit value is computed from it; any other value means
        /// Fahrenheit, and the Celsius value is computed instead.
        /// </summary>
        private double[] Cnvert_Temp_CF(double wd_stdVal, int pi_degC, int pi_degF)
        {
            UnitConversion utcnvrt = new UnitConversion();
            double[] rslt = new double[2];
            if (STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[3]].ToString()) == 0)
            {  // ℃の場合
                rslt[0] = Utils.RoundNumber(wd_stdVal, pi_degC);
                rslt[1] = Utils.RoundNumber(STC_GLB.Cnvrt_Double(utcnvrt.degC2degF(wd_stdVal)), pi_degF);
            }
            else
            {
                rslt[0] = Utils.RoundNumber(STC_GLB.Cnvrt_Double(utcnvrt.degF2degC(wd_stdVal)), pi_degC);
                rslt[1] = Utils.RoundNumber(wd_stdVal, pi_degF);
            }
            return rslt;
        }

        /// <summary>
        /// Loads the user-default total power table and stores it under index 0.
        /// </summary>
        public void read_UserDefaultTotalPowerXML()
        {
            DataTable dttbl = readUserDefaultTotalPower();
            STC_GLB.mgo_Dba.Ins_TotalPowerLineInfo(0, dttbl);
        }

        /// <summary>
        /// Loads the user-default total power file. Old files get the second-voltage columns with
        /// placeholders: "_" for texts, 0.0 for amounts, -1 for leakage. Rows are then added for
        /// series not yet present. Without a file the table is built from the series master; either
        /// way the result is written back to the file.
        /// </summary>
        private DataTable readUserDefaultTotalPower()
        {
            DataTable dttbl = null;
            string s_Pth = Utils.getDefaultTotalPowerPass();

            try
            {
                DataSet _ds = new DataSet();
                if (File.Exists(s_Pth))
                {
                    _ds.ReadXml(s_Pth);
                    dttbl = _ds.Tables[0].Copy();
                    // The six second-voltage columns are added as a group whenever tp_Voltage2 is
                    // missing.
                    if (!dttbl.Columns.Contains("tp_Voltage2"))
                    {
                        dttbl.Columns.Add("tp_Voltage2", typeof(string));
                        dttbl.Columns.Add("tp_Breaker2", typeof(Double));
                        dttbl.Columns.Add("tp_MaxMCA2", typeof(Double));
                        dttbl.Columns.Add("tp_Current_Leakage2", typeof(Int32));
                        dttbl.Columns.Add("Cable_Size1_2", typeof(string));
                        dttbl.Columns.Add("Cable_Size2_2", typeof(string));
                        for (int i = 0; i < dttbl.Rows.Count; i++)
                        {
                            dttbl.Rows[i]["tp_Voltage2"] = "_";
                            dttbl.Rows[i]["tp_Breaker2"] = 0.0;
                            dttbl.Rows[i]["tp_MaxMCA2"] = 0.0;
                            dttbl.Rows[i]["tp_Current_Leakage2"] = -1;
                            dttbl.Rows[i]["Cable_Size1_2"] = "_";
                            dttbl.Rows[i]["Cable_Size2_2"] = "_";
                        }
                    }
                    UpdateUserDefaultTotalPower(false, ref dttbl);
                }
                else
                {
                    dttbl = STC_GLB.mgo_Dba.Get_TotalPowerLineInfo(0);
                    dttbl.Clear();
                    UpdateUserDefaultTotalPower(true, ref dttbl);
                }
                Utils.WriteUserDefaultTotalPower(dttbl);
            }
            catch (Exception ex)
            {
                Utils.ShowExceptionMessage(ex);
            }

            return dttbl;
        }

        /// <summary>
        /// Adds a row for each series and outdoor type pair missing from the table, and refreshes
        /// all rows from the series master when pw_update is true. New rows get placeholders in the
        /// second-voltage columns. When the first DBConfig(4) value is "1", placeholders are
        /// replaced by the first-voltage values; refreshed or new rows then take values from
        /// Get_M_SeriesChange.
        /// </summary>
        public void UpdateUserDefaultTotalPower(bool pw_update, ref DataTable pwt_usrTtlPwr)
        {
            pwt_usrTtlPwr.PrimaryKey = new DataColumn[] { pwt_usrTtlPwr.Columns["Series"], pwt_usrTtlPwr.Columns["Outdr_Type"] };
            DataTable dt_Series = STC_GLB.mgo_Dba.Get_All_Series();
            foreach (DataRow drow in dt_Series.Rows)
            {
                bool wf_NrwFlg=false;
                string ws_Series = drow["Series"].ToString();
                string ws_Outdr_Type = drow["Outdr_Type"].ToString();

                DataRow dr = pwt_usrTtlPwr.Rows.Find(new object[] { ws_Series, ws_Outdr_Type });
                if (dr == null)
                { // 新規行作成
                    wf_NrwFlg = true;
                    dr = pwt_usrTtlPwr.NewRow();
                    dr["Series"] = ws_Series;
                    dr["Outdr_Type"] = ws_Outdr_Type;
                }
                if (pw_update | wf_NrwFlg)
                {
                    // Breaker text loses its "A" and is rounded to a whole number, so "20A" gives
                    // 20.
                    string ws_Brk = drow["Breaker"].ToString();
                    ws_Brk = ws_Brk.Replace("A", "");
                    double wd_Brk = STC_GLB.Cnvrt_Double(ws_Brk);
                    dr["tp_Breaker"] = Utils.RoundNumber(wd_Brk, 0);
                    dr["tp_MaxMCA"] = drow["MaxMCA"];
                    dr["tp_Current_Leakage"] = get_Dafault_LeakageBreaker();
                    dr["tp_Voltage"] = drow["PS2"];

                    // Cable sizes depend on the series: FM takes the two branch-box header sizes,
                    // J and SN take PS1 as the first size, and other series stay empty.
                    if (ws_Series == enm_Series.FM.ToString())
                    {
                        dr["Cable_Size1"] = get_Dafault_BranchBox_CableSize((int)Common.BranchBox_enmKind.FL23);
                        dr["Cable_Size2"] = get_Dafault_BranchBox_CableSize((int)Common.BranchBox_enmKind.G1379);
                    }
                    else if (ws_Series == enm_Series.J.ToString())
                    {
                        dr["Cable_Size1"] = drow["PS1"];
                        dr["Cable_Size2"] = "";
                    }
                    else if (ws_Series == enm_Series.SN.ToString())
                    {
                        dr["Cable_Size1"] = drow["PS1"];
                        dr["Cable_Size2"] = "";
                    }
                    else
                    {
                        dr["Cable_Size1"] = "";
                        dr["Cable_Size2"] = "";
                    }
                    if (wf_NrwFlg)
                    {
                        dr["tp_Voltage2"] = "_";
                        dr["Cable_Size1_2"] = "_";
                        dr["Cable_Size2_2"] = "_";
                        dr["tp_Breaker2"] = 0.0;
                        dr["tp_MaxMCA2"] = 0.0;
                        dr["tp_Current_Leakage2"] = -1;
                    }
                }
                if (ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DBConfig(4)[0] == "1")
                {
                    // "_", 0 and -1 are the placeholders set for new rows and old files; each is
                    // replaced by its first-voltage counterpart.
                    if (dr["tp_Voltage2"].ToString() == "_") dr["tp_Voltage2"] = dr["tp_Voltage"];
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["tp_Breaker2"].ToString()) == 0) dr["tp_Breaker2"] = dr["tp_Breaker"];
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["tp_MaxMCA2"].ToString()) == 0) dr["tp_MaxMCA2"] = dr["tp_MaxMCA"];
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["tp_Current_Leakage2"].ToString()) == -1) dr["tp_Current_Leakage2"] = dr["tp_Current_Leakage"];
                    if (dr["Cable_Size1_2"].ToString() == "_") dr["Cable_Size1_2"] = dr["Cable_Size1"];
                    if (dr["Cable_Size2_2"].ToString() == "_") dr["Cable_Size2_2"] = dr["Cable_Size2"];
                    if (pw_update | wf_NrwFlg)
                    {
                        string[] ws_Mca;
                        string[] ws_Mca_2 = DA.Get_M_SeriesChange(ws_Series, ws_Outdr_Type, out  ws_Mca);
                        // For J and SN the change lookup supplies cable sizes; for other series it
                        // supplies the two voltages. Empty results keep the current value.
                        if ((ws_Series == enm_Series.J.ToString()) ||
                            (ws_Series == enm_Series.SN.ToString()))
                        {
                            if (ws_Mca[0] != "")
                                dr["Cable_Size1"] = ws_Mca[0];
                            if (ws_Mca[1] != "")
                                dr["Cable_Size1_2"] = ws_Mca[1];
                        }
                        else
                        {
                            if (ws_Mca_2[0] != "")
                                dr["tp_Voltage"] = ws_Mca_2[0];
                            if (ws_Mca_2[1] != "")
                                dr["tp_Voltage2"] = ws_Mca_2[1];
                        }
                    }
                }
                // New rows are added only after all their fields are set, so Rows.Find above never
                // sees a half-filled row.
                if (wf_NrwFlg)
                {
                    pwt_usrTtlPwr.Rows.Add(dr);
                }
            }
        }

        /// <summary>
        /// Creates rows the same way, but fills only one voltage set: the second set when
        /// Pi_voltage is 2, otherwise the first. No placeholders or DBConfig step are applied, so
        /// the other set of a new row stays DBNull.
        /// </summary>
        public void UpdateUserDefaultTotalPower(bool pw_update, ref DataTable pwt_usrTtlPwr, int Pi_voltage)
        {
            pwt_usrTtlPwr.PrimaryKey = new DataColumn[] { pwt_usrTtlPwr.Columns["Series"], pwt_usrTtlPwr.Columns["Outdr_Type"] };
            DataTable dt_Series = STC_GLB.mgo_Dba.Get_All_Series();
            foreach (DataRow drow in dt_Series.Rows)
            {
                bool wf_NrwFlg = false;
                string ws_Series = drow["Series"].ToString();
                string ws_Outdr_Type = drow["Outdr_Type"].ToString();

                DataRow dr = pwt_usrTtlPwr.Rows.Find(new object[] { ws_Series, ws_Outdr_Type });
                if (dr == null)
                { // 新規行作成
                    wf_NrwFlg = true;
                    dr = pwt_usrTtlPwr.NewRow();
                    dr["Series"] = ws_Series;
                    dr["Outdr_Type"] = ws_Outdr_Type;
                }
                if (pw_update | wf_NrwFlg)
                {
                    string ws_Brk = drow["Breaker"].ToString();
                    ws_Brk = ws_Brk.Replace("A", "");
                    double wd_Brk = STC_GLB.Cnvrt_Double(ws_Brk);
                    if (Pi_voltage == 2)
                    {
                        dr["tp_Breaker2"] = Utils.RoundNumber(wd_Brk, 0);
                        dr["tp_MaxMCA2"] = drow["MaxMCA"];
                        dr["tp_Voltage2"] = drow["PS2"];
                        dr["tp_Current_Leakage2"] = get_Dafault_LeakageBreaker();
                        if (ws_Series == enm_Series.FM.ToString())
                        {
                            dr["Cable_Size1_2"] = get_Dafault_BranchBox_CableSize((int)Common.BranchBox_enmKind.FL23);
                            dr["Cable_Size2_2"] = get_Dafault_BranchBox_CableSize((int)Common.BranchBox_enmKind.G1379);
                        }
                        else if (ws_Series == enm_Series.J.ToString())
                        {
                            dr["Cable_Size1_2"] = drow["PS1"];
                            dr["Cable_Size2_2"] = "";
                        }
                        else if (ws_Series == enm_Series.SN.ToString())
                        {
                            dr["Cable_Size1_2"] = drow["PS1"];
                            dr["Cable_Size2_2"] = "";
                        }
                        else
                        {
                            dr["Cable_Size1_2"] = "";
                            dr["Cable_Size2_2"] = "";
                        }
                    }
                    else
                    {
                        dr["tp_Breaker"] = Utils.RoundNumber(wd_Brk, 0);
                        dr["tp_MaxMCA"] = drow["MaxMCA"];
                        dr["tp_Voltage"] = drow["PS2"];
                        dr["tp_Current_Leakage"] = get_Dafault_LeakageBreaker();
                        if (ws_Series == enm_Series.FM.ToString())
                        {
                            dr["Cable_Size1"] = get_Dafault_BranchBox_CableSize((int)Common.BranchBox_enmKind.FL23);
                            dr["Cable_Size2"] = get_Dafault_BranchBox_CableSize((int)Common.BranchBox_enmKind.G1379);
                        }
                        else if (ws_Series == enm_Series.J.ToString())
                        {
                            dr["Cable_Size1"] = drow["PS1"];
                            dr["Cable_Size2"] = "";
                        }
                        else if (ws_Series == enm_Series.SN.ToString())
                        {
                            dr["Cable_Size1"] = drow["PS1"];
                            dr["Cable_Size2"] = "";
                        }
                        else
                        {
                            dr["Cable_Size1"] = "";
                            dr["Cable_Size2"] = "";
                        }
                    }
                }
                if (wf_NrwFlg)
                {
                    pwt_usrTtlPwr.Rows.Add(dr);
                }
            }
        }

        /// <summary>
        /// Adds or refreshes user-default power rows for one material kind from the unit list, or
        /// from the SN list when pi_SNGFlg is 1. Model_Name always follows the current Brand;
        /// electrical values are set only for new rows or when pw_update is true. pwt_usrPwr must
        /// be keyed on Material_Kind, Series, MDB_Kind, Type_No and Model_No in that order for
        /// Rows.Find.
        /// </summary>
        private void make_PowerLineItem_Unit(int pi_SNGFlg, int pi_Material_Kind, int pi_MDB_Kind, bool pw_update, ref DataTable pwt_usrPwr)
        {
            DataTable dttbl = null;
            if (pi_SNGFlg == 1)
            {
                dttbl = STC_GLB.mgo_Dba.get_PowerLine_Units_SN(pi_Material_Kind);
            }
            else
            {
                dttbl = STC_GLB.mgo_Dba.get_PowerLine_Units(pi_Material_Kind);
            }

            foreach (DataRow drow in dttbl.Rows)
            {
                bool wf_NrwFlg = false;
                string ws_Series = drow["Series"].ToString();
                string ws_Type_No = drow["Type_No"].ToString();
                string ws_Model_No = drow["Model_No"].ToString();

                DataRow dr = pwt_usrPwr.Rows.Find(new object[] { pi_Material_Kind, ws_Series, pi_MDB_Kind, ws_Type_No, ws_Model_No });
                if (dr == null)
                { // 新規行作成
                    wf_NrwFlg = true;
                    dr = pwt_usrPwr.NewRow();
                    dr["Material_Kind"] = pi_Material_Kind;
                    dr["Series"] = ws_Series;
                    dr["MDB_Kind"] = pi_MDB_Kind;
                    dr["Type_No"] = ws_Type_No;
                    dr["Model_No"] = ws_Model_No;
                }
                dr["Discon_Flg"] = STC_GLB.Cnvrt_int(0, drow["Discon_Flg"].ToString());
                int wi_Brand = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
                // Brand selects which of the three model-name columns is shown.
                if (wi_Brand == (int)Common.BRAND.PELVITIA)
                    dr["Model_Name"] = drow["Model_Name_F"];
                else if (wi_Brand == (int)Common.BRAND.GENERAL)
                    dr["Model_Name"] = drow["Model_Name_G"];
                else
                    dr["Model_Name"] = drow["Model_Name_X"];

                if (pw_update | wf_NrwFlg)
                {
                    dr["MCA"] = Utils.RoundNumber(STC_GLB.Cnvrt_Double(drow["MCA"].ToString()), 2);
                    // MFA text loses its "A" and is rounded to two decimals, so "15A" gives 15.
                    string ws_Brk = drow["MFA"].ToString().Replace("A", "");
                    dr["MFA"] = Utils.RoundNumber(STC_GLB.Cnvrt_Double(ws_Brk), 2);
                    dr["PS"] = drow["PS"];
                    dr["Cable_Size"] = drow["Cable_Size"];
                    // Outdoor modules and headers take cable size and power supply from the series
                    // master. SN outdoor modules then take their cable size from the model row,
                    // and indoor units take MCA and breaker from their spec.
                    if (pi_Material_Kind == (int)Common.Material_Kind.mkOutdoor_Module ||
                        pi_Material_Kind == (int)Common.Material_Kind.mkHeader)
                    {
                        DataTable ldttbl = STC_GLB.mgo_Dba.Get_M_Series(ws_Series, "0");
                        if (ldttbl.Rows.Count > 0)
                        {
                            dr["Cable_Size"] = ldttbl.Rows[0]["PS1"].ToString();
                            dr["PS"] = ldttbl.Rows[0]["PS2"].ToString();
                        }

                        if (pi_Material_Kind == (int)Common.Material_Kind.mkOutdoor_Module && pi_SNGFlg == 1)
                        {
                            DataTable srmdlTbl = STC_GLB.mgo_Dba.Get_OutDRModel_SN(ws_Series, ws_Model_No);
                            if (srmdlTbl.Rows.Count > 0)
                            {
                                dr["Cable_Size"] = srmdlTbl.Rows[0]["param2"].ToString();
                            }
                        }
                    }
                    else if (pi_Material_Kind == (int)Common.Material_Kind.mkIndoor_unit)
                    {
                        DataTable ldttbl = STC_GLB.mgo_Dba.Get_IndoorSpec_ControllerID(ws_Model_No);
                        if (ldttbl.Rows.Count > 0)
                        {
                            dr["MCA"] = Utils.RoundNumber(STC_GLB.Cnvrt_Double(ldttbl.Rows[0]["MCA"].ToString()), 2);
                            ws_Brk = ldttbl.Rows[0]["Breaker"].ToString().Replace("A", "");
                            dr["MFA"] = Utils.RoundNumber(STC_GLB.Cnvrt_Double(ws_Brk), 2);

                            ldttbl = STC_GLB.mgo_Dba.Get_M_Series(ws_Series, "0");
                            if (ldttbl.Rows.Count > 0)
                            {
                                dr["Cable_Size"] = ldttbl.Rows[0]["PS1"].ToString();
                                dr["PS"] = ldttbl.Rows[0]["PS2"].ToString();
                            }
                        }
                    }
                    if (wf_NrwFlg)
                    {
                        dr["Cable_Size2"] = "_";
                        dr["MFA2"] = 0.0;
                        dr["PS2"] = "_";
                        dr["MCA2"] = 0.0;
                    }
                }
                // The same placeholder rule as the total-power table applies: "_" and 0 in the
                // second set are replaced by the first set. New rows, or rows when gb_PowerDvd is
                // set, then take per-model values from the change lookups, where a negative number
                // or empty text means no value.
                if (ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DBConfig(4)[0] == "1")
                {
                    if (dr["Cable_Size2"].ToString() == "_") dr["Cable_Size2"] = dr["Cable_Size"];
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["MFA2"].ToString()) == 0) dr["MFA2"] = dr["MFA"];
                    if (dr["PS2"].ToString() == "_") dr["PS2"] = dr["PS"];
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["MCA2"].ToString()) == 0) dr["MCA2"] = dr["MCA"];
                    if (gb_PowerDvd | wf_NrwFlg)
                    {
                        if (pi_Material_Kind == (int)Common.Material_Kind.mkOutdoor_Module)            // 室外機
                        {
                            string[] ws_PS;
                            double[] wd_MCA = DA.Get_M_OutdoorChange(pi_MDB_Kind, ws_Model_No, out  ws_PS);
                            if (wd_MCA[0] >= 0)
                                dr["MCA"] = wd_MCA[0];
                            if (ws_PS[0] != "")
                                dr["PS"] = ws_PS[0];
                            if (wd_MCA[1] >= 0)
                                dr["MCA2"] = wd_MCA[1];
                            if (ws_PS[1] != "")
                                dr["PS2"] = ws_PS[1];
                        }
                        else if (pi_Material_Kind == (int)Common.Material_Kind.mkIndoor_unit)    // 室内機
                        {
                            double[] wd_MCA = DA.Get_M_IndoorChange(pi_MDB_Kind, ws_Model_No);
                            if (wd_MCA[0] >= 0)
                                dr["MCA"] = wd_MCA[0];
                            if (wd_MCA[1] >= 0)
                                dr["MCA2"] = wd_MCA[1];
                        }

                        if (pi_Material_Kind == (int)Common.Material_Kind.mkOutdoorAccessary ||
                                    pi_Material_Kind == (int)Common.Material_Kind.mkIndoorAccessary ||
                                    pi_Material_Kind == (int)Common.Material_Kind.mkSeriesInfo)
                        {
                            string[] ws_CableSize;
                            string[] ws_PS = DA.Get_M_SeriesChange(ws_Series, "0", out ws_CableSize);
                            if (ws_CableSize[0] != "")
                                dr["Cable_Size"] = ws_CableSize[0];
                            if (ws_CableSize[1] != "")
                                dr["Cable_Size2"] = ws_CableSize[1];
                            if (ws_PS[0] != "")
                                dr["PS"] = ws_PS[0];
                            if (ws_PS[1] != "")
                                dr["PS2"] = ws_PS[1];
                        }
                        else if (pi_Material_Kind == (int)Common.Material_Kind.mkHeader)
                        {
                            string[] ws_MCA;
                            string[] ws_PS = DA.Get_M_HeaderChange(ws_Series, "0", ws_Model_No, out ws_MCA);
                            if (ws_PS[0] != "")
                                dr["PS"] = ws_PS[0];
                            if (ws_PS[1] != "")
                                dr["PS2"] = ws_PS[1];
                            if (ws_MCA[0] != "")
                                dr["MCA"] = ws_MCA[0];
                            if (ws_MCA[1] != "")
                                dr["MCA2"] = ws_MCA[1];
                        }
                    }
                }

                if (wf_NrwFlg)
                {
                    pwt_usrPwr.Rows.Add(dr);
                }
            }
        }

        /// <summary>
        /// Variant that writes one voltage set only: the second set when Pi_voltage is 2, otherwise
        /// the first, without placeholders or change lookups.
        /// </summary>
        private void make_PowerLineItem_Unit(int pi_SNGFlg, int pi_Material_Kind, int pi_MDB_Kind, bool pw_update, ref DataTable pwt_usrPwr, int Pi_voltage)
        {
            DataTable dttbl = null;
            if (pi_SNGFlg == 1)
            {
                dttbl = STC_GLB.mgo_Dba.get_PowerLine_Units_SN(pi_Material_Kind);
            }
            else
            {
                dttbl = STC_GLB.mgo_Dba.get_PowerLine_Units(pi_Material_Kind);
            }

            foreach (DataRow drow in dttbl.Rows)
            {
                bool wf_NrwFlg = false;
                string ws_Series = drow["Series"].ToString();
                string ws_Type_No = drow["Type_No"].ToString();
                string ws_Model_No = drow["Model_No"].ToString();

                DataRow dr = pwt_usrPwr.Rows.Find(new object[] { pi_Material_Kind, ws_Series, pi_MDB_Kind, ws_Type_No, ws_Model_No });
                if (dr == null)
                { // 新規行作成
                    wf_NrwFlg = true;
                    dr = pwt_usrPwr.NewRow();
                    dr["Material_Kind"] = pi_Material_Kind;
                    dr["Series"] = ws_Series;
                    dr["MDB_Kind"] = pi_MDB_Kind;
                    dr["Type_No"] = ws_Type_No;
                    dr["Model_No"] = ws_Model_No;
                }
                dr["Discon_Flg"] = STC_GLB.Cnvrt_int(0, drow["Discon_Flg"].ToString());
                int wi_Brand = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
                if (wi_Brand == (int)Common.BRAND.PELVITIA)
                    dr["Model_Name"] = drow["Model_Name_F"];
                else if (wi_Brand == (int)Common.BRAND.GENERAL)
                    dr["Model_Name"] = drow["Model_Name_G"];
                else
                    dr["Model_Name"] = drow["Model_Name_X"];

                if (pw_update | wf_NrwFlg)
                {
                    string ws_Brk = drow["MFA"].ToString().Replace("A", "");
                    if (Pi_voltage == 2)
                    {
                        dr["MFA2"] = Utils.RoundNumber(STC_GLB.Cnvrt_Double(ws_Brk), 2);
                        dr["MCA2"] = Utils.RoundNumber(STC_GLB.Cnvrt_Double(drow["MCA"].ToString()), 2);
                        dr["PS2"] = drow["PS"];
                        dr["Cable_Size2"] = drow["Cable_Size"];
                    }
                    else
                    {
                        dr["MFA"] = Utils.RoundNumber(STC_GLB.Cnvrt_Double(ws_Brk), 2);
                        dr["MCA"] = Utils.RoundNumber(STC_GLB.Cnvrt_Double(drow["MCA"].ToString()), 2);
                        dr["PS"] = drow["PS"];
                        dr["Cable_Size"] = drow["Cable_Size"];
                    }

                    if (pi_Material_Kind == (int)Common.Material_Kind.mkOutdoor_Module ||
                        pi_Material_Kind == (int)Common.Material_Kind.mkHeader)
                    {
                        DataTable ldttbl = STC_GLB.mgo_Dba.Get_M_Series(ws_Series, "0");
                        if (ldttbl.Rows.Count > 0)
                        {
                            if (Pi_voltage == 2)
                            {
                                dr["Cable_Size2"] = ldttbl.Rows[0]["PS1"].ToString();
                                dr["PS2"] = ldttbl.Rows[0]["PS2"].ToString();
                            }
                            else
                            {
                                dr["Cable_Size"] = ldttbl.Rows[0]["PS1"].ToString();
                                dr["PS"] = ldttbl.Rows[0]["PS2"].ToString();
                            }
                        }

                        if (pi_Material_Kind == (int)Common.Material_Kind.mkOutdoor_Module && pi_SNGFlg == 1)
                        {
                            DataTable srmdlTbl = STC_GLB.mgo_Dba.Get_OutDRModel_SN(ws_Series, ws_Model_No);
                            if (srmdlTbl.Rows.Count > 0)
                            {
                                if (Pi_voltage == 2)
                                {
                                    dr["Cable_Size2"] = srmdlTbl.Rows[0]["param2"].ToString();
                                }
                                else
                                {
                                    dr["Cable_Size"] = srmdlTbl.Rows[0]["param2"].ToString();
                                }
                            }
                        }

                    }
                    else if (pi_Material_Kind == (int)Common.Material_Kind.mkIndoor_unit)
                    {
                        DataTable ldttbl = STC_GLB.mgo_Dba.Get_IndoorSpec_ControllerID(ws_Model_No);
                        if (ldttbl.Rows.Count > 0)
                        {
                            ws_Brk = ldttbl.Rows[0]["Breaker"].ToString().Replace("A", "");
                            if (Pi_voltage == 2)
                            {
                                dr["MFA2"] = Utils.RoundNumber(STC_GLB.Cnvrt_Double(ws_Brk), 2);
                                dr["MCA2"] = Utils.RoundNumber(STC_GLB.Cnvrt_Double(ldttbl.Rows[0]["MCA"].ToString()), 2);
                            }
                            else
                            {
                                dr["MFA"] = Utils.RoundNumber(STC_GLB.Cnvrt_Double(ws_Brk), 2);
                                dr["MCA"] = Utils.RoundNumber(STC_GLB.Cnvrt_Double(ldttbl.Rows[0]["MCA"].ToString()), 2);
                            }

                            ldttbl = STC_GLB.mgo_Dba.Get_M_Series(ws_Series, "0");
                            if (ldttbl.Rows.Count > 0)
                            {
                                if (Pi_voltage == 2)
                                {
                                    dr["Cable_Size2"] = ldttbl.Rows[0]["PS1"].ToString();
                                    dr["PS2"] = ldttbl.Rows[0]["PS2"].ToString();
                                }
                                else
                                {
                                    dr["Cable_Size"] = ldttbl.Rows[0]["PS1"].ToString();
                                    dr["PS"] = ldttbl.Rows[0]["PS2"].ToString();
                                }
                            }
                        }
                    }
                }
                if (wf_NrwFlg)
                {
                    pwt_usrPwr.Rows.Add(dr);
                }
            }
        }

        /// <summary>
        /// Returns [breaker without "A", MaxMCA, PS2, PS1] from the first series master row, or
        /// four empty strings when no row exists.
        /// </summary>
        public string[] get_Default_PowerLine(string ps_Series, string ps_Outdr_Type)
        {
            string[] rslt = new string[] { "", "", "", "" };
            DataTable dttbl = STC_GLB.mgo_Dba.Get_M_Series(ps_Series, ps_Outdr_Type);
            if (dttbl.Rows.Count > 0)
            {
                rslt[0] = dttbl.Rows[0]["Breaker"].ToString();
                rslt[0] = rslt[0].Replace("A", "");
                rslt[1] = dttbl.Rows[0]["MaxMCA"].ToString();
                rslt[2] = dttbl.Rows[0]["PS2"].ToString();
                rslt[3] = dttbl.Rows[0]["PS1"].ToString();
            }
            return rslt;
        }

        /// <summary>
        /// Default leakage breaker value: DisplayMember of the first Current_Leakage row, or 30
        /// when the table is empty. The value 30 is also passed to Cnvrt_int as its fallback.
        /// </summary>
        public int get_Dafault_LeakageBreaker()
        {
            int result = 30;
            DataTable dttbl = STC_GLB.mgo_Dba.Get_Current_Leakage();
            if (dttbl.Rows.Count > 0)
            {
                result = STC_GLB.Cnvrt_int(result, dttbl.Rows[0]["DisplayMember"].ToString());
            }
            return result;
        }

        /// <summary>
        /// Reads the FM header from the master database, trying the (1, 2) lookup first and then
        /// (1, 3). pi_kind 0 returns Dia_IN, 1 returns Dia_Out1, and any other value an empty
        /// string. The previous connection is restored before returning.
        /// </summary>
        public string get_Dafault_BranchBox_CableSize(int pi_kind)
        {
            CommonModule _CM = new CommonModule();
            int OLD_TAB_AREA = _CM.Get_ConnectMDBKind();
            _CM.ChangeConnectMDB((int)CommonModule.CNCT_MDBKIND.enmMASTER);

            string result = "";
            DataTable dttbl = STC_GLB.mgo_Dba.Get_M_Header(enm_Series.FM.ToString(), 1, 2);
            if (dttbl.Rows.Count == 0)
            {
                dttbl = STC_GLB.mgo_Dba.Get_M_Header(enm_Series.FM.ToString(), 1, 3);
            }
            if (dttbl.Rows.Count > 0)
            {
                if (pi_kind == 0)
                    result = dttbl.Rows[0]["Dia_IN"].ToString();
                else if (pi_kind == 1)
                    result = dttbl.Rows[0]["Dia_Out1"].ToString();
            }
            _CM.ChangeConnectMDB(OLD_TAB_AREA);
            return result;
        }

        // M_Useroption用処理
        private void Set_MUserOptionMDB(string ps_path, string[] ps_Files)
        {
            // Reads each part into a table (null when the part is missing or holds no table), then
            // inserts each one with the Ins_* method chosen by its exact name. Names other than
            // the three in gs_UoptnF are ignored.
            DataTable[] _tbl = new DataTable[ps_Files.Length];

            for (int i = 0; i < ps_Files.Length; i++)
            {
                string ws_FileName = Path.Combine(ps_path, ps_Files[i]);
                if (File.Exists(ws_FileName))
                {
                    DataSet _ds = new DataSet();
                    _ds.ReadXml(ws_FileName);
                    if (_ds.Tables.Count > 0)
                    {
                        _tbl[i] = _ds.Tables[0].Copy();
                    }
                    else
                        _tbl[i] = null;
                }
                else
                    _tbl[i] = null;
            }
            for (int i = 0; i < ps_Files.Length; i++)
            {
                if (ps_Files[i] == gs_UoptnF[0])        // 中形
                {
                    STC_GLB.mgo_Dba.Ins_M_Uoption_Middle(_tbl[i], true);
                }
                else if (ps_Files[i] == gs_UoptnF[1])        // 小形
                {
                    STC_GLB.mgo_Dba.Ins_M_Uoption_Small(_tbl[i], true);
                }
                else if (ps_Files[i] == gs_UoptnF[2])        // 標準
                {
                    STC_GLB.mgo_Dba.Ins_M_Uoption(_tbl[i], true);
                }
            }
        }

        /// <summary>
        /// Same as Set_MUserOptionMDB, but upserts, so rows already stored and absent from the
        /// parts are kept.
        /// </summary>
        private void UpInsert_MUserOptionMDB(string ps_path, string[] ps_Files)
        {
            DataTable[] _tbl = new DataTable[ps_Files.Length];

            for (int i = 0; i < ps_Files.Length; i++)
            {
                string ws_FileName = Path.Combine(ps_path, ps_Files[i]);
                if (File.Exists(ws_FileName))
                {
                    DataSet _ds = new DataSet();
                    _ds.ReadXml(ws_FileName);
                    if (_ds.Tables.Count > 0)
                    {
                        _tbl[i] = _ds.Tables[0].Copy();
                    }
                    else
                        _tbl[i] = null;
                }
                else
                    _tbl[i] = null;
            }


            for (int i = 0; i < ps_Files.Length; i++)
            {
                if (ps_Files[i] == gs_UoptnF[0])        // 中形
                {
                    STC_GLB.mgo_Dba.UpInsert_M_Uoption_Middle(_tbl[i]);
                }
                else if (ps_Files[i] == gs_UoptnF[1])        // 小形
                {
                    STC_GLB.mgo_Dba.UpInsert_M_Uoption_Small(_tbl[i]);
                }
                else if (ps_Files[i] == gs_UoptnF[2])        // 標準
                {
                    STC_GLB.mgo_Dba.UpInsert_M_Uoption(_tbl[i]);
                }
            }
        }

        /// <summary>
        /// For each imported indoor row, J-series model codes from 100 to 999 get 900 added; for
        /// example, 250 becomes 1150. Both remote controller types are then checked with
        /// IsAttachableRC against the series' database and passed through ReplaceRC, and RC1 may be
        /// replaced by a required controller. A null table does nothing.
        /// </summary>
        private void Change_JSiries_IndoorModel(DataTable pdt_Indoor)
        {
            CommonModule cmCls = new CommonModule();

            if (pdt_Indoor != null)
            {
                for (int i = 0; i < pdt_Indoor.Rows.Count; i++)
                {
                    if (pdt_Indoor.Rows[i]["Series"].ToString() == enm_Series.J.ToString())
                    {
                        int wi_tmp = STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[i]["INDR_Model"].ToString());
                        if ((wi_tmp >= 100) && (wi_tmp < 1000))
                        {
                            pdt_Indoor.Rows[i]["INDR_Model"] = (wi_tmp + 900);
                        }
                    }
                    // The connection follows each row's series, so after the loop it is left on
                    // the last row's series database.
                    cmCls.ChangeConnectMDBfromSeries(pdt_Indoor.Rows[i]["Series"].ToString());
                    string s_val1 = STC_GLB.mgo_Dba.IsAttachableRC(pdt_Indoor.Rows[i]["Series"].ToString(), pdt_Indoor.Rows[i]["INDR_Type"].ToString(), pdt_Indoor.Rows[i]["INDR_Model"].ToString(), pdt_Indoor.Rows[i]["RC1_Type"].ToString());
                    string s_val2 = STC_GLB.mgo_Dba.IsAttachableRC(pdt_Indoor.Rows[i]["Series"].ToString(), pdt_Indoor.Rows[i]["INDR_Type"].ToString(), pdt_Indoor.Rows[i]["INDR_Model"].ToString(), pdt_Indoor.Rows[i]["RC2_Type"].ToString());
                    cmCls.ReplaceRC(ref s_val1, ref s_val2);
                    pdt_Indoor.Rows[i]["RC1_Type"] = s_val1;
                    pdt_Indoor.Rows[i]["RC2_Type"] = s_val2;
                    pdt_Indoor.Rows[i]["RC1_Type"] = Add_Indispensable_Remocn(pdt_Indoor.Rows[i]);
                }
            }
        }

        /// <summary>
        /// Returns RC1_Type, replaced by the first required controller type of the indoor type when
        /// RC1 is 0, a required one exists and the unit is not in a wired group. An INDR_Type of 0
        /// or less returns RC1 unchanged.
        /// </summary>
        private int Add_Indispensable_Remocn(DataRow pdt_IndrRow)
        {
            CommonModule cmCls = new CommonModule();
            int i_rc1_Typ = STC_GLB.Cnvrt_int(0, pdt_IndrRow["RC1_Type"].ToString());
            int i_in_Typ = STC_GLB.Cnvrt_int(0, pdt_IndrRow["INDR_Type"].ToString());

            if (i_in_Typ > 0)
            {
                cmCls.ChangeConnectMDBfromSeries(pdt_IndrRow["Series"].ToString());
                DataTable dttbl = STC_GLB.mgo_Dba.Get_Indispensable_RCType(pdt_IndrRow["Series"].ToString(), i_in_Typ);
                if (dttbl.Rows.Count > 0)
                {
                    if ((i_rc1_Typ == 0) && (!IsWired(pdt_IndrRow)))              // コード 接点に対しては処理しない。
                    {
                        i_rc1_Typ = STC_GLB.Cnvrt_int(0, dttbl.Rows[0]["RC_Type"].ToString());
                    }
                }
            }
            return i_rc1_Typ;
        }

        /// <summary>
        /// True when the first D_Wired row in the system database for the unit's series, outdoor
        /// index and connection order has an RCGrNo other than "0". Leaves the connection on the
        /// system database.
        /// </summary>
        private bool IsWired(DataRow pdt_IndrRow)
        {
            CommonModule _CM = new CommonModule();
            bool rb = false;
            _CM.ChangeConnectMDB((int)CommonModule.CNCT_MDBKIND.enmSYSTEM);
            DataTable dt_Wired = STC_GLB.mgo_Dba.get_DWired(pdt_IndrRow["Series"].ToString(), pdt_IndrRow["Outdr_Index"].ToString(), pdt_IndrRow["CnectOrder"].ToString());
            if (dt_Wired.Rows.Count > 0 && !dt_Wired.Rows[0]["RCGrNo"].ToString().Equals("0"))
            {
                rb = true;
            }
            return rb;
        }

        /// <summary>
        /// Deletes the wiring rows of every series whose master row has RCGrdsFlg 1; a null table
        /// does nothing.
        /// </summary>
        private void Prohibit_WiringGr(DataTable pdt_Wired)
        {
            if (pdt_Wired == null)
                return;

            DataTable dt_Series = STC_GLB.mgo_Dba.Get_M_Series();
            for (int i = 0; i < dt_Series.Rows.Count; i++)
            {
                if (STC_GLB.Cnvrt_int(0, dt_Series.Rows[i]["RCGrdsFlg"].ToString()) == 1)   // 配線グループ禁止シリーズを調べる
                {
                    string strEntr = dt_Series.Rows[i]["Series"].ToString();
                    foreach (DataRow drwW in pdt_Wired.Select(string.Format("Series = {0}", STC_GLB.mgo_Dba.StringAdd(strEntr))))
                    {
                        drwW.Delete(); // 禁止シリーズがあれば削除
                    }
                }
            }
        }

        /// <summary>
        /// True when no project table was loaded, or when its SysVersion parses and is greater than
        /// the application version. The raw SysVersion text is saved in Utils._DataVersion. An
        /// unparsable version on either side counts as not newer.
        /// </summary>
        private bool IsNewVersionData()
        {
            bool bResult = false;
            if (Utils._dtProject == null)
            {
                return true;
            }

            if (Utils._dtProject.Columns.Contains("SysVersion") && Utils._dtProject.Rows.Count > 0)
            {
                string readVersion = Utils._dtProject.Rows[0]["SysVersion"].ToString();
                Utils._DataVersion = readVersion; //Save Data version
                Version wv_Read, wv_Apl;
                if (Version.TryParse(readVersion, out wv_Read) && Version.TryParse(Utils.getAplVersion(), out wv_Apl) && wv_Read > wv_Apl)
                {
                    bResult = true;
                }
            }

            return bResult;
        }

        /// <summary>
        /// Adds SysVersion with the application version only when the column is missing; an
        /// existing value is kept as it is.
        /// </summary>
        private void AddSystemVersion()
        {
            if (!Utils._dtProject.Columns.Contains("SysVersion"))
            {
                Utils._dtProject.Columns.Add("SysVersion", typeof(string));

                if (Utils._dtProject.Rows.Count > 0)
                    Utils._dtProject.Rows[0]["SysVersion"] = Utils.getAplVersion();
            }
        }


        /// <summary>
        /// Replaces the master-info, preference and printing basic-info entries from the basic-info
        /// file. Columns that older files lack are added, and the file is written back when it
        /// changed. A missing file, or one holding no table, is replaced by one default row. If no
        /// preference entry exists afterwards, the first row is stored a second time under the
        /// preference index.
        /// </summary>
        public void ReadXML_BasicInfo()
        {
            STC_GLB.mgo_Dba.Delete_D_BasicInfo((int)enm_Est_Basic_Info.enmEB_MstrInfo);
            STC_GLB.mgo_Dba.Delete_D_BasicInfo((int)enm_Est_Basic_Info.enmEB_Preference);
            STC_GLB.mgo_Dba.Delete_D_BasicInfo((int)enm_Est_Basic_Info.enmEB_Printing);
            gb_XmlErr = false;
            string s_Pth = Utils.getBasicInfoPath();


            DataSet _ds = new DataSet();
            DataTable dttbl = new DataTable(Utils._BasicInfo);
            if (File.Exists(s_Pth))
            {
                _ds.ReadXml(s_Pth);
                if (_ds.Tables.Count > 0)
                {
                    dttbl = _ds.Tables[0].Copy();
                    bool wb_changeRes = false;
                    if (!dttbl.Columns.Contains("Logo_Path"))
                    {
                        wb_changeRes = true;
                        dttbl.Columns.Add("Logo_Path", typeof(string));
                        if (dttbl.Rows.Count > 0)
                            dttbl.Rows[0]["Logo_Path"] = "";
                    }
                    if (!dttbl.Columns.Contains("Discount_Limit"))    // Version9.7.0
                    {
                        wb_changeRes = true;
                        dttbl.Columns.Add("Discount_Limit", typeof(double));
                        if (dttbl.Rows.Count > 0)
                            dttbl.Rows[0]["Discount_Limit"] = 0.0;
                    }
                    if (!dttbl.Columns.Contains("Discount_Limit_Lock"))    // Version9.7.0
                    {
                        wb_changeRes = true;
                        dttbl.Columns.Add("Discount_Limit_Lock", typeof(Int32));
                        if (dttbl.Rows.Count > 0)
                            dttbl.Rows[0]["Discount_Limit_Lock"] = 0;
                    }
                    if (!dttbl.Columns.Contains("OutdrSepaName"))    // Version9.7.0
                    {
                        wb_changeRes = true;
                        dttbl.Columns.Add("OutdrSepaName", typeof(Int32));
                        if (dttbl.Rows.Count > 0)
                            dttbl.Rows[0]["OutdrSepaName"] = 0;
                    }
                    if (wb_changeRes)
                    {
                        dttbl.WriteXml(s_Pth);
                    }

                    // Currency_No is handled on its own and saves the file immediately.
                    if (!dttbl.Columns.Contains("Currency_No"))    // Version10.1.0以前
                    {
                        dttbl.Columns.Add("Currency_No", typeof(Int32));
                        if (dttbl.Rows.Count > 0)
                            dttbl.Rows[0]["Currency_No"] = 0;
                        dttbl.WriteXml(s_Pth);
                    }


                }
                else
                {
                    make_initBasicInfo(ref dttbl);
                }
            }
            else
            {
                make_initBasicInfo(ref dttbl);
            }

            STC_GLB.mgo_Dba.UpInsert_D_BasicInfo(dttbl);

            if (STC_GLB.mgo_Dba.get_D_BasicInfo((int)enm_Est_Basic_Info.enmEB_Preference).Rows.Count == 0)
            {
                dttbl.Rows[0]["xIndex"] = (int)enm_Est_Basic_Info.enmEB_Preference;
                STC_GLB.mgo_Dba.UpInsert_D_BasicInfo(dttbl);
            }
        }

        /// <summary>
        /// Adds the full basic-info schema when xIndex is missing, appends one default row with
        /// xIndex 1, and writes the table to the basic-info file.
        /// </summary>
        public void make_initBasicInfo(ref DataTable wdttbl)
        {
            if (!wdttbl.Columns.Contains("xIndex"))
            {
                wdttbl.Columns.Add("xIndex", typeof(Int32));
                wdttbl.Columns.Add("Master_Info", typeof(Int32));
                wdttbl.Columns.Add("Use_OtherCmpny_Data", typeof(Int32));
                wdttbl.Columns.Add("Use_OtherCmpny_Sim", typeof(Int32));
                wdttbl.Columns.Add("Tax_Div", typeof(Int32));
                wdttbl.Columns.Add("Delivery_Pos", typeof(string));
                wdttbl.Columns.Add("Delivery_date", typeof(string));
                wdttbl.Columns.Add("Payment_Condition", typeof(string));
                wdttbl.Columns.Add("Expiry_Date", typeof(string));
                wdttbl.Columns.Add("Remarks", typeof(string));
                wdttbl.Columns.Add("Tax_rate", typeof(double));
                wdttbl.Columns.Add("Rounding", typeof(Int32));
                wdttbl.Columns.Add("LCID", typeof(Int32));
                wdttbl.Columns.Add("Decimal_PointNumber", typeof(Int32));
                wdttbl.Columns.Add("Inputformat", typeof(Int32));
                wdttbl.Columns.Add("cmp_Name", typeof(string));
                wdttbl.Columns.Add("cmp_ZipCode", typeof(string));
                wdttbl.Columns.Add("cmp_Address", typeof(string));
                wdttbl.Columns.Add("cmp_Phone", typeof(string));
                wdttbl.Columns.Add("cmp_Fax", typeof(string));
                wdttbl.Columns.Add("cmp_url", typeof(string));
                wdttbl.Columns.Add("Logo_Path", typeof(string));
                wdttbl.Columns.Add("Discount_Limit", typeof(double));
                wdttbl.Columns.Add("Discount_Limit_Lock", typeof(Int32));
                wdttbl.Columns.Add("OutdrSepaName", typeof(Int32));
                wdttbl.Columns.Add("Currency_No", typeof(Int32));
            }

            DataRow dr = wdttbl.NewRow();
            dr["xIndex"] = 1;
            dr["Master_Info"] = 0;
            dr["Use_OtherCmpny_Data"] = 0;
            dr["Use_OtherCmpny_Sim"] = 0;
            dr["Tax_Div"] = 0;
            dr["Delivery_Pos"] = "";
            dr["Delivery_date"] = "";
            dr["Payment_Condition"] = "";
            dr["Expiry_Date"] = "";
            dr["Remarks"] = "";
            dr["Tax_rate"] = 0.0;
            dr["Rounding"] = 0;
            dr["LCID"] = 2057;
            dr["Decimal_PointNumber"] = 0;
            dr["Inputformat"] = 0;
            dr["cmp_Name"] = "";
            dr["cmp_ZipCode"] = "";
            dr["cmp_Address"] = "";
            dr["cmp_Phone"] = "";
            dr["cmp_Fax"] = "";
            dr["cmp_url"] = "";
            dr["Logo_Path"] = "";
            dr["Discount_Limit"] = 100.0;
            dr["Discount_Limit_Lock"] = 0;
            dr["OutdrSepaName"] = 0;
            dr["Currency_No"] = 0;

            wdttbl.Rows.Add(dr);
            string argfldr = Utils.getBasicInfoPath();
            wdttbl.WriteXml(argfldr);
        }

        /// <summary>
        /// Keeps the stored LCID only if M_CultureInfo contains it. Otherwise the first culture
        /// row's LCID is written to the file and to the database. Without a file the stored value
        /// counts as 0 and nothing changes, because the table has no rows.
        /// </summary>
        public void Change_LCID()
        {
            string s_Pth = Utils.getBasicInfoPath();


            DataSet _ds = new DataSet();
            DataTable dttbl = new DataTable(Utils._BasicInfo);
            int iv_LCID = 0;
            if (File.Exists(s_Pth))
            {
                _ds.ReadXml(s_Pth);
                if (_ds.Tables.Count > 0)
                {
                    dttbl = _ds.Tables[0].Copy();
                    iv_LCID = STC_GLB.Cnvrt_int(0, dttbl.Rows[0]["LCID"].ToString());
                }
            }
            DataTable cultrTbl = STC_GLB.mgo_Dba.Get_M_CultureInfo();
            cultrTbl.PrimaryKey = new DataColumn[] { cultrTbl.Columns["LCID"] };
            if (cultrTbl.Rows.Find(iv_LCID) == null && dttbl.Rows.Count > 0)
            {
                dttbl.Rows[0]["LCID"] = STC_GLB.Cnvrt_int(0, cultrTbl.Rows[0]["LCID"].ToString());
                dttbl.WriteXml(s_Pth);
                STC_GLB.mgo_Dba.UpInsert_D_BasicInfo(dttbl);
            }
        }


        /// <summary>
        /// Reloads unit prices from the unit-price file after deleting the current ones. The file
        /// carries one marker row, built by writeXML_UnitCost from the fixed Flg_int and Flg_chr
        /// values; it is found by key and removed before the upsert. Files without Currency_No use
        /// a four-column key.
        /// </summary>
        public void ReadXML_UnitCost()
        {
            string Flg_chr = "EVVIREN";
            int Flg_int = -9999;

            STC_GLB.mgo_Dba.Delete_D_Est_UnitPrice();
            gb_XmlErr = false;
            string s_Pth = Utils.getUnitPricePath();

            DataSet _ds = new DataSet();
            DataTable dttbl = new DataTable();
            if (File.Exists(s_Pth))
            {
                _ds.ReadXml(s_Pth);
                if (_ds.Tables.Count > 0)
                {
                    dttbl = _ds.Tables[0].Copy();
                    DataRow ConDt = null;

                    if (!dttbl.Columns.Contains("Currency_No"))    // Version10.1.0以前
                    {
                        dttbl.PrimaryKey = new DataColumn[] { 
                                                        dttbl.Columns["Material_Kind"], 
                                                        dttbl.Columns["Series"],
                                                        dttbl.Columns["MDB_Kind"],    
                                                        dttbl.Columns["Unit_ID"]    };
                        ConDt = dttbl.Rows.Find(new object[] { Flg_int, Flg_chr, Flg_int, Flg_chr });
                    }
                    else
                    {
                        dttbl.PrimaryKey = new DataColumn[] { dttbl.Columns["Currency_No"],
                                                        dttbl.Columns["Material_Kind"], 
                                                        dttbl.Columns["Series"],
                                                        dttbl.Columns["MDB_Kind"],    
                                                        dttbl.Columns["Unit_ID"]    };
                        ConDt = dttbl.Rows.Find(new object[] { Flg_int, Flg_int, Flg_chr, Flg_int, Flg_chr });
                    }

                    if (ConDt != null)
                    {
                        dttbl.Rows.Remove(ConDt);
                        // AcceptChanges marks the remaining rows unchanged before they are passed
                        // to the upsert.
                        dttbl.AcceptChanges();
                    }


                    STC_GLB.mgo_Dba.UpInsert_D_Est_UnitPrice(dttbl);

                }

            }
        }

        /// <summary>
        /// Writes the price table to the unit-price file, first adding the marker row that
        /// ReadXML_UnitCost removes, unless it is already present. pdtTbl must be keyed on
        /// Currency_No, Material_Kind, Series, MDB_Kind and Unit_ID in that order, or Find fails.
        /// </summary>
        public void writeXML_UnitCost(DataTable pdtTbl)
        {
            string Flg_chr = "EVVIREN";
            int Flg_int = -9999;
            double Flg_dbl = 0.0;

            DataRow ConDt = pdtTbl.Rows.Find(new object[] { Flg_int, Flg_int, Flg_chr, Flg_int, Flg_chr });
            if (ConDt == null)
            {
                ConDt = pdtTbl.NewRow();
                ConDt["Currency_No"] = Flg_int;   // Version10.1.0以後
                ConDt["Material_Kind"] = Flg_int;
                ConDt["Series"] = Flg_chr;
                ConDt["MDB_Kind"] = Flg_int;
                ConDt["Unit_ID"] = Flg_chr;
                ConDt["Model_Name"] = Flg_chr;
                ConDt["Type_Name"] = Flg_chr;
                ConDt["Custun_Code"] = Flg_chr;
                ConDt["Family_Name"] = Flg_chr;
                ConDt["Remarks"] = Flg_chr;

                ConDt["Unit_Price0"] = Flg_dbl;
                ConDt["Discount_Rate0"] = Flg_dbl;
                ConDt["Discount_amount0"] = Flg_dbl;
                ConDt["Price0"] = Flg_dbl;
                ConDt["Unit_Price1"] = Flg_dbl;
                ConDt["Discount_Rate1"] = Flg_dbl;
                ConDt["Discount_amount1"] = Flg_dbl;
                ConDt["Price1"] = Flg_dbl;
                ConDt["Unit_Price2"] = Flg_dbl;
                ConDt["Discount_Rate2"] = Flg_dbl;
                ConDt["Discount_amount2"] = Flg_dbl;
                ConDt["Price2"] = Flg_dbl;
                ConDt["Unit_Price3"] = Flg_dbl;
                ConDt["Discount_Rate3"] = Flg_dbl;
                ConDt["Discount_amount3"] = Flg_dbl;
                ConDt["Price3"] = Flg_dbl;
                ConDt["Unit_Price4"] = Flg_dbl;
                ConDt["Discount_Rate4"] = Flg_dbl;
                ConDt["Discount_amount4"] = Flg_dbl;
                ConDt["Price4"] = Flg_dbl;
                ConDt["Unit_Price5"] = Flg_dbl;
                ConDt["Discount_Rate5"] = Flg_dbl;
                ConDt["Discount_amount5"] = Flg_dbl;
                ConDt["Price5"] = Flg_dbl;

                ConDt["Discon_Flg"] = Flg_int;
                pdtTbl.Rows.Add(ConDt);
            }
            pdtTbl.TableName = "UnitPrice";
            string argfldr = Utils.getUnitPricePath();
            pdtTbl.WriteXml(argfldr);
        }

        /// <summary>
        /// Deletes the unit-price file; File.Delete does nothing when the file is absent.
        /// </summary>
        public void RemoveXML_UnitCost()
        {
            string argfldr = Utils.getUnitPricePath();
            File.Delete(argfldr);
        }

        /// <summary>
        /// The user-default file is deleted only when pb_Flg is true; the total-power and power
        /// default files are always deleted.
        /// </summary>
        public void RemoveXML_UserDefault(bool pb_Flg)
        {
            string argfldr = Utils.getDefaultPass();
            if (pb_Flg)
            {
                File.Delete(argfldr);  // ２種類あるのはバージョンによるデータ
            }
            
            argfldr = Utils.getDefaultTotalPowerPass();
            File.Delete(argfldr);

            argfldr = Utils.getDefaultPowerPass();
            File.Delete(argfldr);

        }


        /// <summary>
        /// Recreates the five default operators, then updates them from the operators file when it
        /// exists.
        /// </summary>
        public void ReadXML_Operator()
        {
            STC_GLB.mgo_Dba.Delete_D_Operator();
            STC_GLB.mgo_Dba.make_5Operators();
            gb_XmlErr = false;
            string s_Pth = Utils.getOperatorsPath();

            DataSet _ds = new DataSet();
            DataTable dttbl = new DataTable();
            if (File.Exists(s_Pth))
            {
                _ds.ReadXml(s_Pth);
                if (_ds.Tables.Count > 0)
                {
                    dttbl = _ds.Tables[0].Copy();
                    STC_GLB.mgo_Dba.Update_D_Operator(dttbl);
                }
            }
        }

        /// <summary>
        /// Loads the estimate display settings, or builds and saves defaults when the file is
        /// absent. The defaults are items 1-8 (items 1 and 2 locked), each excluded item as its
        /// number plus 1000, and items 101-103, all shown.
        /// </summary>
        public void ReadXML_EstDispInfo()
        {
            STC_GLB.mgo_Dba.Delete_D_Est_DispInfo();
            gb_XmlErr = false;
            string s_Pth = Utils.getEstDispInfoPath();

            DataSet _ds = new DataSet();
            DataTable dttbl = new DataTable();
            if (File.Exists(s_Pth))
            {
                _ds.ReadXml(s_Pth);
                if (_ds.Tables.Count > 0)
                {
                    dttbl = _ds.Tables[0].Copy();
                }
            }
            else
            {
                dttbl.Columns.Add("ItemNo", typeof(Int32));
                dttbl.Columns.Add("Mainte_disp", typeof(Int32));
                dttbl.Columns.Add("Estimete_disp", typeof(Int32));
                dttbl.Columns.Add("Estimete_Out", typeof(Int32));
                dttbl.Columns.Add("Remarks", typeof(string));
                dttbl.Columns.Add("Lock", typeof(Int32));

                for (int i = 1; i <= 8; i++)
                {
                    DataRow dr = dttbl.NewRow();
                    dr["ItemNo"] = i;
                    dr["Mainte_disp"] = 1;
                    dr["Estimete_disp"] = 1;
                    dr["Estimete_Out"] = 1;
                    dr["Remarks"] = "";
                    dr["Lock"] = 0;
                    if (i <= 2)
                        dr["Lock"] = 1;
                    dttbl.Rows.Add(dr);
                }

                for (int i = 0; i < Utils._ExcptItms.Length; i++)   // 除外項目
                {
                    DataRow dr = dttbl.NewRow();
                    // Example: excluded item 5 becomes ItemNo 1005.
                    dr["ItemNo"] = Utils._ExcptItms[i] + 1000;
                    dr["Mainte_disp"] = 1;
                    dr["Estimete_disp"] = 1;
                    dr["Estimete_Out"] = 1;
                    dr["Remarks"] = "";
                    dr["Lock"] = 0;
                    dttbl.Rows.Add(dr);
                }

                for (int i = 101; i < 104; i++)
                {
                    DataRow dr = dttbl.NewRow();
                    dr["ItemNo"] = i;
                    dr["Mainte_disp"] = 1;
                    dr["Estimete_disp"] = 1;
                    dr["Estimete_Out"] = 1;
                    dr["Remarks"] = "";
                    dr["Lock"] = 0;
                    dttbl.Rows.Add(dr);
                }

                dttbl.TableName = "DispInfo";
                string argfldr = Utils.getEstDispInfoPath();
                dttbl.WriteXml(argfldr);
            }
            STC_GLB.mgo_Dba.UpInsert_D_Est_DispInfo(dttbl);
        }

        /// <summary>
        /// Replaces the estimate passwords and locks. Each password row is inserted, followed by
        /// the lock rows with the same User_Index. Lock rows are skipped when the lock file is
        /// missing or has no User_Index column.
        /// </summary>
        public void ReadXML_PasswordLock()
        {
            STC_GLB.mgo_Dba.Delete_D_Est_Out_PWD();
            STC_GLB.mgo_Dba.Delete_D_Est_Lock();
            gb_XmlErr = false;
            string s_Pth = Utils.getEstPasswordPath();

            DataSet _ds = new DataSet();
            DataTable dttbl = new DataTable();
            if (File.Exists(s_Pth))
            {
                _ds.ReadXml(s_Pth);
                if (_ds.Tables.Count > 0)
                {
                    dttbl = _ds.Tables[0].Copy();
                }
            }

            s_Pth = Utils.getEstLockInfoPath();

            DataSet _ds1 = new DataSet();
            DataTable dttbl1 = new DataTable();
            if (File.Exists(s_Pth))
            {
                _ds1.ReadXml(s_Pth);
                if (_ds1.Tables.Count > 0)
                {
                    dttbl1 = _ds1.Tables[0].Copy();
                }
            }

            foreach (DataRow drw in dttbl.Rows)
            {
                STC_GLB.mgo_Dba.Ins_D_Est_Out_PWD(drw);


                DataView lDataView = new DataView(dttbl1);
                string s_fltr = string.Format("User_Index = {0}", drw["User_Index"].ToString());

                if (dttbl1.Columns.Contains("User_Index"))
                {
                    lDataView.RowFilter = s_fltr;
                    if (lDataView.Count > 0)
                        STC_GLB.mgo_Dba.Ins_D_Est_Lock(lDataView);
                }
            }


        }

        /// <summary>
        /// Returns the pending preference change (Item, plus Data through ps_redData) from the
        /// first row and deletes the file, so each change is consumed once. Returns empty strings
        /// when there is no file.
        /// </summary>
        public string read_PreChange(out string ps_redData)
        {
            string ws_FileName = "PrefChng.xml";
            string s_Pth = Utils.PathCombine(new string[] { System.Windows.Forms.Application.StartupPath, ws_FileName });

            string rtrnDat = "";
            ps_redData = "";

            if (File.Exists(s_Pth))
            {
                DataSet _ds = new DataSet();
                _ds.ReadXml(s_Pth);
                if (_ds.Tables.Count > 0)
                {
                    rtrnDat = _ds.Tables[0].Rows[0]["Item"].ToString();
                    ps_redData = _ds.Tables[0].Rows[0]["Data"].ToString();
                }

                File.Delete(s_Pth);

            }
            return rtrnDat;
        }

        /// <summary>
        /// Records a pending change in PrefChng.xml next to the application. An existing file is
        /// kept, so the earliest change waits until read_PreChange takes it.
        /// </summary>
        public void make_PreChange(string ps_Item, string ws_Data)
        {
            string ws_FileName = "PrefChng.xml";
            string s_Pth = Utils.PathCombine(new string[] { System.Windows.Forms.Application.StartupPath, ws_FileName });

            if (!File.Exists(s_Pth))
            {
                DataTable dttbl = new DataTable("PrefChng")
                {
                    Columns = {
		                {"Item", typeof (string)},
                        {"Data", typeof (string)},
                    }
                };
                DataRow dr = dttbl.NewRow();
                dr["Item"] = ps_Item;
                dr["Data"] = ws_Data;

                dttbl.Rows.Add(dr);
                dttbl.WriteXml(s_Pth);
            }
        }

        /// <summary>
        /// Creates a password-protected AES-256 archive with DotNetZip. With an empty ps_FlderPath,
        /// every path in ps_FilePath is added at the archive root; otherwise the directory
        /// ps_FilePath[0] is added under ps_FlderPath. Any existing archive is deleted before
        /// saving. Errors are shown and return false.
        /// </summary>
        public bool make_ZipFile(string ps_ZipPath, string[] ps_FilePath, string ps_Pwd, string ps_FlderPath)
        {
            bool bResult = true;
            try
            {
                using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile(System.Text.Encoding.GetEncoding("utf-8")))
                {
                    zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;
                    zip.Password = ps_Pwd;
                    zip.Encryption = Ionic.Zip.EncryptionAlgorithm.WinZipAes256;
                    if (ps_FlderPath == "")
                    {
                        foreach (string s1 in ps_FilePath)
                        {
                            zip.AddFile(s1, "");
                        }
                    }
                    else
                    {
                        zip.AddDirectory(ps_FilePath[0], ps_FlderPath);
                    }
                    File.Delete(ps_ZipPath);    
                    zip.Save(ps_ZipPath);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(STC_GLB.mgo_Dba.Get_Language(723) + ex.Message);
                bResult = false;
            }
            return bResult;
        }
        /// <summary>
        /// Extracts every entry into ps_FilePath with the password and returns the names of the
        /// entries extracted. Entries whose resolved path falls outside ps_FilePath are skipped; an
        /// example is a name starting with "..\". Errors are shown, and the names extracted so far
        /// are returned.
        /// </summary>
        public List<string> UnZipFile(string ps_ZipPath, string ps_FilePath, string ps_Pwd)
        {
            List<string> strList = new List<string>();
            try
            {
                using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile(ps_ZipPath, System.Text.Encoding.GetEncoding("utf-8")))
                {
                    zip.Password = ps_Pwd;
                    zip.ExtractExistingFile = Ionic.Zip.ExtractExistingFileAction.OverwriteSilently;

                    // The root keeps exactly one trailing separator, so a sibling folder such as
                    // data2 does not pass the prefix check for data.
                    string s_Root = System.IO.Path.GetFullPath(ps_FilePath).TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
                    foreach (Ionic.Zip.ZipEntry e in zip)
                    {
                        string s_Target = System.IO.Path.GetFullPath(System.IO.Path.Combine(ps_FilePath, e.FileName));
                        if (!s_Target.StartsWith(s_Root, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        // An entry without an extension is treated as a directory, and an existing
                        // one is deleted with its contents; other entries replace any existing
                        // file.
                        if (System.IO.Path.GetExtension(e.FileName) == "")
                        {
                            if (System.IO.Directory.Exists(System.IO.Path.Combine(ps_FilePath, e.FileName)))
                            {
                                System.IO.Directory.Delete(System.IO.Path.Combine(ps_FilePath, e.FileName), true);
                            }
                        }
                        else
                        {
                            System.IO.File.Delete(System.IO.Path.Combine(ps_FilePath, e.FileName));
                        }
                        e.Extract(ps_FilePath);
                        strList.Add(e.FileName);
                    }


                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("UnZipFile error : " + ex.Message);
            }

            return strList;
        }

        /// <summary>
        /// Loads the DX kit master file with IndexID as int: the clone's column type is changed
        /// before ImportRow, so each imported value is converted. A missing file deletes the stored
        /// rows through Delete_DXK_CnctUnt(0).
        /// </summary>
        public void ReadXML_DXKitMaster()
        {
            string s_Pth = Utils.getDXKitMasterPath();

            DataSet _ds = new DataSet();
            DataTable dttbl = new DataTable();
            if (File.Exists(s_Pth))
            {
                _ds.ReadXml(s_Pth);
                if (_ds.Tables.Count > 0)
                {
                    dttbl = _ds.Tables[0].Clone();
                    dttbl.Columns["IndexID"].DataType = typeof(int);
                    foreach (DataRow drow in _ds.Tables[0].Rows)
                    {
                        dttbl.ImportRow(drow);
                    }
  
                    STC_GLB.mgo_Dba.Ins_M_DXK_CnctUnt(dttbl);
                }
            }
            else
            {
                STC_GLB.mgo_Dba.Delete_DXK_CnctUnt(0);
            }
        }

        /// <summary>
        /// Records a pending brand change through make_PreChange for the two brand values handled
        /// here; any other value writes nothing.
        /// </summary>
        public void make_BrandChangeFile(int pi_Kind)
        {
            if (pi_Kind == (int)Common.BRAND.PELVITIA)
            {
                make_PreChange("Brand", "Rennovia");
            }
            else if (pi_Kind == (int)Common.BRAND.GENERAL)
            {
                make_PreChange("Brand", "General");
            }
        }
    }
}
