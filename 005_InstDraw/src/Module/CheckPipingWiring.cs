/*
 * Runs a piping and wiring check over every outdoor system listed on the layout tabs, and records
 * one status row per system plus one VRF-wide summary row. The constructor first saves the current
 * drawing tables, then loads the design and master tables into DataTable and DataView pairs. The
 * lookup methods below reuse those views by resetting their RowFilter on each call, so a view's
 * contents depend on the last lookup that ran. CheckMain walks each tab's ListView items, stores
 * the per-system values in Machine's fields, and then calls the piping check and the two wiring
 * checks. After the loop it rebuilds the combined item and wiring lists, runs the VRF-wide wiring
 * checks, and writes the check list, the check items and the draw items back to the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using ClosedXML.Excel;
using Inst_Draw.Module.ClsSTC_GLB;
using UnitConversion = NewVRF.Modure.UnitConversion;
using ProgressBar_Form = NewVRF.Forms.ProgressBar_Form;

namespace Inst_Draw.Module
{
    public partial class CheckPipingWiring
    {
        private ProgressBar_Form progressBarForm;
        /// <summary>
        /// Rows flagged during the checks; at the end of CheckMain each one not already in Error
        /// status is set to ReDrawing.
        /// </summary>
        private List<DataRow> errorItemList;
        /// <summary>
        /// Recreated at the start of every CheckMain run, together with errorItemList.
        /// </summary>
        private List<DataRow> errorConnectList;
        /// <summary>
        /// Each table below is loaded once in the constructor. Its paired view is the one the
        /// lookup methods filter, so a RowFilter set by one method stays in place until another
        /// method replaces it.
        /// </summary>
        private DataTable table_D_Outdoor;
        private DataTable table_D_Indoor;
        private DataTable table_D_ConnectInfo;
        private DataView view_D_ConnectInfo;
        private DataTable table_D_ConnectRBInfo;
        private DataView view_D_ConnectRBInfo;
        private DataTable table_M_RB_Unit;
        private DataTable table_M_Outdoor;
        private DataView view_M_Outdoor;
        private DataTable table_M_OutdoorMS;
        private DataTable table_M_Controller;
        private DataView view_M_Controller;
        private DataTable table_M_Language;
        private DataView view_M_Language;
        private DataTable table_D_VRF_System;
        private DataView view_D_VRF_System;
        private DataTable table_D_DrawItem;
        private DataView view_D_DrawItem;
        private DataTable table_D_DrawText;
        private DataView view_D_DrawText;
        private DataTable table_D_FloorDraw;
        private DataView view_D_FloorDraw;
        private DataTable table_D_Powerline;
        private DataView view_D_Powerline;
        private DataTable table_M_DRW_Limit;
        private DataView view_M_DRW_Limit;
        private DataTable table_M_DRW_Limit_Exception;
        private DataView view_M_DRW_Limit_Exception;
        private DataTable table_M_Outdoor_Mlt;
        private DataView view_M_Outdoor_Mlt;
        private DataTable table_M_IndrType;
        private DataView view_M_IndrType;
        private DataTable table_M_IndrType_Mlt;
        private DataView view_M_IndrType_Mlt;
        private DataTable table_M_Digit_MaxMin;
        private DataView view_M_Digit_MaxMin;
        private DataTable table_M_Digit_MaxMin_Severe;
        private DataView view_M_Digit_MaxMin_Severe;

        private DataTable table_D_DrawItem_Text;
        private DataView view_D_DrawItem_Text;
        private DataTable table_D_VRF_Node;
        private DataTable table_D_SA_Node;
        private DataView view_D_SA_Node;
        private DataTable table_D_DrawCheckList;
        private DataTable table_D_DrawCheckItem;

        /// <summary>
        /// Used for the bulk delete and update of draw item rows, and for the materials refresh at
        /// the end of CheckMain.
        /// </summary>
        private DrawData_Class DrawD = new DrawData_Class();
        private UnitConversion UC = new UnitConversion();

        /// <summary>
        /// Views exposed to other code; their RowFilter and Sort change whenever the lookup methods
        /// in this class run.
        /// </summary>
        public DataView view_D_Outdoor { get; private set; }
        public DataView view_D_Indoor { get; private set; }
        public DataView view_M_RB_Unit { get; private set; }
        public DataView view_M_OutdoorMS { get; private set; }
        
        public CheckPipingWiring()
        {
            // The in-memory draw items and texts are written to the database before anything is
            // read. The draw item table is replaced by a fresh load further down, and unsaved
            // edits would otherwise be lost.
            STC_GLB.mgo_Dba.DEL_INS_D_DRW_Table(Utils._dt_D_DrawItem, 1);
            STC_GLB.mgo_Dba.DEL_INS_D_DRW_Table(Utils._dt_D_DrawText, 1);
            STC_GLB.mgo_Dba.Ins_D_FloorDraw();           

            Utils._Series = Properties.Resources.Series;

            table_D_Outdoor = STC_GLB.mgo_Dba.Get_D_Outdoor();
            view_D_Outdoor = new DataView(table_D_Outdoor);
            
            table_D_Indoor = STC_GLB.mgo_Dba.Get_D_Indoor();
            view_D_Indoor = new DataView(table_D_Indoor);
            

            table_D_ConnectInfo = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_ConnectInfo", "Series, Outdr_Index, CnectOrder, Dan");
            view_D_ConnectInfo = new DataView(table_D_ConnectInfo);

            table_D_ConnectRBInfo = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_ConnectRBInfo", "Series, Outdr_Index, CnectOrder");
            view_D_ConnectRBInfo = new DataView(table_D_ConnectRBInfo);

            table_M_RB_Unit = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("M_RbUnit", "");
            view_M_RB_Unit = new DataView(table_M_RB_Unit);

            table_M_Outdoor = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("M_Outdoor", "OutDR_Model");
            view_M_Outdoor = new DataView(table_M_Outdoor);

            table_M_OutdoorMS = STC_GLB.mgo_Dba.Get_VRF_OutdoorMS("");
            view_M_OutdoorMS = new DataView(table_M_OutdoorMS);

            table_M_Controller = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("M_Controller", "");
            view_M_Controller = new DataView(table_M_Controller);
            
            table_M_Language = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("M_Language", "");
            view_M_Language = new DataView(table_M_Language);

            table_D_VRF_System = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_VRF_System", "");
            view_D_VRF_System = new DataView(table_D_VRF_System);
            
            // Replaces the shared draw item table with the copy just saved, so the checks and the
            // view below both work on the database state.
            Utils._dt_D_DrawItem = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_DrawItem", "");
            view_D_DrawItem = new DataView(Utils._dt_D_DrawItem);

            table_D_DrawText = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_DrawText", "");
            view_D_DrawText = new DataView(table_D_DrawText);

            table_D_FloorDraw = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_FloorDraw", "");
            view_D_FloorDraw = new DataView(table_D_FloorDraw);

            table_D_Powerline = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_Powerline", "");
            view_D_Powerline = new DataView(table_D_Powerline);

            table_M_DRW_Limit = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("M_DRW_Limit", "");
            view_M_DRW_Limit = new DataView(table_M_DRW_Limit);

            table_M_DRW_Limit_Exception = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("M_DRW_Limit_Exception", "");
            view_M_DRW_Limit_Exception = new DataView(table_M_DRW_Limit_Exception);

            table_M_Outdoor_Mlt = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("M_Outdoor_Mlt", "");
            view_M_Outdoor_Mlt = new DataView(table_M_Outdoor_Mlt);

            table_M_IndrType = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("M_IndrType", "");
            view_M_IndrType = new DataView(table_M_IndrType);

            table_M_IndrType_Mlt = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("M_IndrType_Mlt", "");
            view_M_IndrType_Mlt = new DataView(table_M_IndrType_Mlt);

            table_M_Digit_MaxMin = STC_GLB.mgo_Dba.SEL_InstTable_ByParam(" M_Digit_MaxMin", "");
            view_M_Digit_MaxMin = new DataView(table_M_Digit_MaxMin);

            table_M_Digit_MaxMin_Severe = STC_GLB.mgo_Dba.SEL_InstTable_ByParam(" M_Digit_MaxMin_Severe", "");
            view_M_Digit_MaxMin_Severe = new DataView(table_M_Digit_MaxMin_Severe);

            table_D_DrawItem_Text = STC_GLB.mgo_Dba.get_DrawItem_TextData();
            view_D_DrawItem_Text = new DataView(table_D_DrawItem_Text);

            table_D_SA_Node = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_SA_Node", "");
            view_D_SA_Node = new DataView(table_D_SA_Node);

            table_D_DrawCheckList = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_DrawCheckList", "");
            // Only the schema of the two check tables is kept. CheckMain adds one row per system
            // and one summary row, and then writes the tables back with DEL_INS.
            table_D_DrawCheckList.Rows.Clear();

            table_D_DrawCheckItem = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_DrawCheckItem", "");
            table_D_DrawCheckItem.Rows.Clear();
        }
        
        public void CheckMain(TabControl tabControl_Layout)
        {
            // Four progress steps are reserved for each outdoor unit row.
            progressBarForm = new ProgressBar_Form(STC_GLB.mgo_Dba.Get_Language(98), table_D_Outdoor.Rows.Count * 4);

            errorItemList = new List<DataRow>();
            errorConnectList = new List<DataRow>();
            bool bResult;
            string VRFText = "VRF ";
            Machine.series_top = "";
            string VRF_Index = "";
            int outdoorIndex_top = 0;
            // The connection-unit result and its two counts are stored in Common before any
            // per-system work starts.
            Common.checkResultEnable = check_ConnectUnit(out Common.checkRefCount, out Common.checkSACount);
            // Warnings are cleared and drawing status is reset before any check can mark rows.
            InitDrawStaus();
            Machine.seriesAll = new List<string>();
            Machine.MsgList = new List<bool>();
            // One false entry is added to Machine.MsgList for every non-deleted outdoor item on
            // the Connect layer whose UnitInfo1 is 0 or 1, so the list has a slot for each such
            // outdoor before the checks run.
            DataRow[] rows = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND Kind={1} AND (UnitInfo1=1 OR UnitInfo1=0) AND Delete=0",
                                                                                    (int)Enum_Draw_Layer.Connect, (int)enum_Draw_Kind.Outdoor));
            
            for (int i = 0; i < rows.Length; i++)
            {
                Machine.MsgList.Add(false);
            }

            // Each tab is expected to hold a ListView as its first control; a tab whose text has
            // no "VRF " gets VRF index 0.
            foreach (TabPage tabPage in tabControl_Layout.TabPages)
            {
                string VRF_StrIndex = tabPage.Text.Trim();

                if (VRF_StrIndex.IndexOf(VRFText) >= 0)
                {
                    // The run of digits after "VRF " is read, so tab texts such as "VRF
                    // 12" give 12; a non-digit there throws.
                    Machine.VRF_Index = Convert.ToInt32(new string(VRF_StrIndex.Substring(VRFText.Length).TakeWhile(char.IsDigit).ToArray()));
                }
                else
                {
                    Machine.VRF_Index = 0;
                }

                // VRF_Index keeps the last non-zero tab index, so it can be restored after the
                // loop if a later tab has reset Machine.VRF_Index to 0.
                if (Machine.VRF_Index != 0)
                {
                    VRF_Index = Machine.VRF_Index.ToString();
                }

                // Both lists are recreated for each tab; ItemListAll is replaced again after the
                // loop by GetItemListAll.
                Machine.wiringList = new List<DataRow>();
                Machine.ItemListAll = new DataTable();

                foreach (ListViewItem lvItem in ((ListView)(tabPage.Controls[0])).Items)
                {
                    // Item text is split on '|': the first field is the series and the second is
                    // the outdoor index, so "V2|3" gives series V2 and index 3.
                    string[] strValues = lvItem.Text.ToString().Split('|');

                    Machine.series = strValues[0];

                    // The first series and outdoor index met across all tabs are kept; after the
                    // loop they select the system used for the VRF-wide checks.
                    if (Machine.series_top == "")
                    {
                        Machine.series_top = Machine.series;
                    }

                    // seriesAll collects each series once, in order of first appearance.
                    bool bSeriesAll = false;
                    for (int i = 0; i < Machine.seriesAll.Count; i++)
                    {
                        if (Machine.series == Machine.seriesAll[i])
                        {
                            bSeriesAll = true;
                            break;
                        }
                    }

                    if (bSeriesAll == false)
                    {
                        Machine.seriesAll.Add(Machine.series);
                    }

                    Machine.outdoorIndex = int.Parse(strValues[1]);

                    if (outdoorIndex_top == 0)
                    {
                        outdoorIndex_top = Machine.outdoorIndex;
                    }

                    // These lookups depend on each other in this order: GetGroupNo needs the
                    // HrFlag from the previous line, and GetCheckList needs the group number. Row
                    // 0 of the check list is read directly, so an empty check list throws here.
                    Machine.count_Outdoor = GetOutdoorCount(Machine.series, Machine.outdoorIndex);
                    Machine.HrFlag = GetOutdoorHrFlag(Machine.series, Machine.outdoorIndex);
                    Machine.groupNo = GetGroupNo(Machine.series, Machine.outdoorIndex, Machine.HrFlag);
                    Machine.checkList = GetCheckList(Machine.series, Machine.groupNo);
                    Machine.type = Convert.ToString(Machine.checkList.Rows[0]["Type"]);
                    Machine.temperature = GetOutdoorTemperature(Machine.series, Machine.outdoorIndex);
                    Machine.transmission = false;

                    // The status row is filled by the three checks below and added to the table
                    // only after they run.
                    DataRow dr = table_D_DrawCheckList.NewRow();
                    dr["VRF_Index"] = Machine.VRF_Index;
                    dr["Series"] = Machine.series;
                    dr["Outdr_Index"] = Machine.outdoorIndex;

                    // Item preparation runs only for systems whose placement is complete; the
                    // other systems still get a row, with -1 in each status.
                    bResult = IsDispositionCompleted(lvItem);

                    if (bResult)
                    {
                        Machine.itemList = GetItemList(Machine.series, Machine.outdoorIndex);

                        // The align, rounding and height steps are chained, each returning the
                        // table that the next one takes.
                        Machine.itemList = AlignItemList(Machine.itemList);
                        Machine.itemList = RoundLengthInfo(Machine.itemList);
                        Machine.itemList = SetHeightInfo(Machine.itemList);

                        if (Machine.series == enm_Series.V2.ToString())
                        {
                            // GetOutdoorPosition reads Machine.itemList, so it has to run after
                            // the list is prepared above.
                            Machine.position = GetOutdoorPosition(Machine.series, Machine.outdoorIndex);
                            ReplaceLimitPipeLengthV2(Machine.series, Machine.outdoorIndex, Machine.HrFlag, Machine.itemList, Machine.checkList);
                        }

                        if (Machine.series == enm_Series.ML.ToString() || Machine.series == enm_Series.SN.ToString())
                        {
                            // SetConnectionInfo applies only to ML with HrFlag 0; SN, and ML with
                            // any other HrFlag, go straight to the limit replacement.
                            if (Machine.series == enm_Series.ML.ToString() && Machine.HrFlag == 0)
                            {
                                Machine.itemList = SetConnectionInfo(Machine.itemList);
                            }

                            ReplaceLimitPipeLengthMLSN(Machine.series, Machine.outdoorIndex, Machine.HrFlag, Machine.itemList, Machine.checkList);
                        }
                    }

                    // One step before each of the three checks and one after the row is added make
                    // up the four steps per item reserved when the progress form was created.
                    progressBarForm.PerformStep(1);
                    // -1 marks a check that did not run because the placement was incomplete.
                    dr["Status_P"] = bResult ? CheckPiping() : -1;
                    progressBarForm.PerformStep(1);
                    dr["Status_WT"] = bResult ? CheckWiringT() : -1;
                    progressBarForm.PerformStep(1);
                    dr["Status_WP"] = bResult ? CheckWiringP() : -1;

                    table_D_DrawCheckList.Rows.Add(dr);

                    progressBarForm.PerformStep(1);

                    GC.Collect(GC.MaxGeneration);
                    GC.WaitForPendingFinalizers();
                }
            }

            // After all tabs, the item list is rebuilt across every series seen, then rounded and
            // given heights the same way the per-system lists were.
            Machine.ItemListAll = GetItemListAll(Machine.seriesAll);

            Machine.ItemListAll = RoundLengthInfo(Machine.ItemListAll);
            Machine.ItemListAll = SetHeightInfo(Machine.ItemListAll);

            // The loop left Machine holding the last list item's values, so the last non-zero VRF
            // index and the first series and outdoor index are put back here.
            if (VRF_Index != "")
            {
                Machine.VRF_Index = Convert.ToInt32(VRF_Index);
            }

            if (Machine.series_top != "")
            {
                Machine.series = Machine.series_top;
            }

            Machine.outdoorIndex = outdoorIndex_top;

            // The wiring list is rebuilt for all series, with 0 as the second argument. Each row's
            // outdoor index is then corrected against its end items.
            GetWiringList(Machine.seriesAll, 0, out Machine.wiringList);

            Machine.wiringList = Set_WiringOutdoor(Machine.wiringList);

            // Other-floor markers are re-added with the outdoor index of the segments attached to
            // them.
            Set_OtherFloorOutdoor();

            DataRow error_row = null;
            
            // HrFlag is read for the first system now selected.
            Machine.groupNo = GetGroupNo(Machine.series, Machine.outdoorIndex, GetOutdoorHrFlag(Machine.series, Machine.outdoorIndex));

            // Segment judgements 1 and 2 run with the group number of the first system, which has
            // just been set.
            Judge_WiringSegment(1, out error_row);
            Judge_WiringSegment(2, out error_row);

            Check.Set(2122);
            CheckWiringT_CountConnection(row => GetKind(row) == enum_Draw_Kind.Controller && Convert.ToInt32(row["ObjectID"]) == 5);
            
            Check.Set(2123);
            CheckWiringT_CountSegment();
            
            // The VRF-wide wiring check runs with Machine.outdoorIndex set to 0, and the first
            // system's index is put back afterward for the code that follows.
            int outdoorIndex_saved = Machine.outdoorIndex;
            Machine.outdoorIndex = 0;
            int Status_WT = CheckWiringT_VRF_Check();
            Machine.outdoorIndex = outdoorIndex_saved;

            // Any earlier summary row for this VRF and series (Outdr_Index 0) is removed, so the
            // table holds at most one. The new row carries only the VRF-wide wiring status.
            DataRow[] rows_D_DrawCheckList = table_D_DrawCheckList.Select(string.Format("VRF_Index={0} AND Series={1} AND Outdr_Index=0",
                                                                                            Machine.VRF_Index, Utils.StringAdd(Machine.series)));

            if (rows_D_DrawCheckList.Length != 0)
            {
                Array.ForEach(rows_D_DrawCheckList, row => table_D_DrawCheckList.Rows.Remove(row));
            }

            DataRow drVRF = table_D_DrawCheckList.NewRow();
            drVRF["VRF_Index"] = Machine.VRF_Index;
            drVRF["Series"] = Machine.series;
            drVRF["Outdr_Index"] = 0;
            drVRF["Status_WT"] = Status_WT;
            table_D_DrawCheckList.Rows.Add(drVRF);

            // Check items and the check list are written to the database before the error rows'
            // draw status is changed.
            STC_GLB.mgo_Dba.DEL_INS_D_DRW_Table(table_D_DrawCheckItem, 1);
            STC_GLB.mgo_Dba.DEL_INS_D_DRW_Table(table_D_DrawCheckList, 1);

            // Rows already in Error keep that status; every other flagged row becomes ReDrawing
            // before ChangeDrawingInfo runs.
            if (errorItemList.Count > 0)
            {
                foreach (DataRow row in errorItemList)
                {
                    if (Convert.ToInt32(row["DrawStatus"]) != (int)Enum_Draw_Status.Error)
                        row["DrawStatus"] = (int)Enum_Draw_Status.ReDrawing;
                }
            }

            ChangeDrawingInfo();

            // The draw items, now with updated statuses, are saved before the check materials are
            // refreshed and the progress form is disposed.
            STC_GLB.mgo_Dba.DEL_INS_D_DRW_Table(Utils._dt_D_DrawItem, 1);
            DrawD.Refresh_D_DrawCheckMaterials();

            progressBarForm.Dispose();
        }

        private List<DataRow> Set_WiringOutdoor(List<DataRow> wiringList)
        {
            // The rows are edited in place, so the list returned is the same instance that was
            // passed in.
            List<DataRow> toRetList = wiringList;

            for (int i = 0; i < toRetList.Count; i++)
            {
                DataRow wiringRow = toRetList[i];

                // An end whose draw item is missing or deleted counts as outdoor index 0.
                int outdoorIndexOld = Convert.ToInt32(wiringRow["Outdoor_Index"]);
                int outdoorIndexFrom = 0;
                int outdoorIndexTo = 0;

                DataRow[] drowFrom = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                                                                                    Convert.ToInt32(wiringRow["Layer"]),
                                                                                    Convert.ToInt32(wiringRow["FloorIndex"]),
                                                                                    Convert.ToInt32(wiringRow["From_ItemIndex"])));

                if (drowFrom.Length != 0)
                {
                    outdoorIndexFrom = Convert.ToInt32(drowFrom[0]["Outdoor_Index"]);
                }

                DataRow[] drowTo = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                                                                                    Convert.ToInt32(wiringRow["Layer"]),
                                                                                    Convert.ToInt32(wiringRow["FloorIndex"]),
                                                                                    Convert.ToInt32(wiringRow["To_ItemIndex"])));

                if (drowTo.Length != 0)
                {
                    outdoorIndexTo = Convert.ToInt32(drowTo[0]["Outdoor_Index"]);
                }
                
                // A wire is reassigned only when its index matches neither end and its sValue3 is
                // empty, and then always to the From end. For example, a wire with Outdoor_Index 2
                // between items of outdoors 3 and 4 becomes 3, while one with index 3 keeps it.
                if (outdoorIndexOld != outdoorIndexFrom && outdoorIndexOld != outdoorIndexTo)
                {
                    if (wiringRow["sValue3"].ToString() == string.Empty)
                    {
                        wiringRow["Outdoor_Index"] = outdoorIndexFrom;
                        toRetList[i] = wiringRow;
                    }
                }
            }

            return toRetList;
        }

        private void Set_OtherFloorOutdoor()
        {
            // Each non-deleted OtherFloor item on the Connect layer that has at least one T2_P
            // segment starting or ending at it is replaced by a copy, with an outdoor index taken
            // from those segments. Items with no such segment are left unchanged.
            DataRow[] drows = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND Kind={1} AND Delete=0",
                                                                            (int)Enum_Draw_Layer.Connect, (int)enum_Draw_Kind.OtherFloor));
            if (drows.Length != 0)
            {
                foreach (DataRow row in drows)
                {
                    int floorIndex = Convert.ToInt32(row["FloorIndex"]);
                    int itemIndex = Convert.ToInt32(row["ItemIndex"]);

                    DataRow[] drowOtherFloorSegment = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND Kind={1} AND ((From_FloorIndex={2} AND From_ItemIndex={3}) OR (To_FloorIndex={2} AND To_ItemIndex={3})) AND Delete=0",
                                                                                                        (int)Enum_Draw_Layer.Connect, (int)enum_Draw_Kind.T2_P, floorIndex, itemIndex));
                    if (drowOtherFloorSegment.Length != 0)
                    {
                        DataRow new_row = Utils._dt_D_DrawItem.NewRow();

                        DataRow[] drowOtherFloor = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                                                                                                        Convert.ToInt32(row["Layer"]),
                                                                                                        Convert.ToInt32(row["FloorIndex"]),
                                                                                                        Convert.ToInt32(row["ItemIndex"])));

                        // The values are copied before the original is removed, because a row
                        // taken out with Rows.Remove no longer gives access to its data.
                        new_row.ItemArray = row.ItemArray;

                        if (drowOtherFloor.Length != 0)
                        {
                            // Every row with the same layer, floor and item index is removed, so
                            // the copy added below becomes the only row with that key, placed at
                            // the end of the table.
                            Array.ForEach(drowOtherFloor, oldRow => Utils._dt_D_DrawItem.Rows.Remove(oldRow));
                        }

                        // With one segment, its index is copied only if its sValue3 is empty;
                        // otherwise the copy keeps the original's index. With several segments,
                        // Outdoor_Index becomes 0 and SValue1 lists the segments' indices, so
                        // segments of outdoors 1 and 2 give "1,2".
                        if (drowOtherFloorSegment.Length == 1)
                        {
                            DataRow rowOtherFloorSegment = drowOtherFloorSegment[0];
                            if (rowOtherFloorSegment["sValue3"].ToString() == string.Empty)
                            {
                                new_row["Outdoor_Index"] = Convert.ToInt32(rowOtherFloorSegment["Outdoor_Index"]);
                            }
                        }
                        else
                        {
                            new_row["Outdoor_Index"] = 0;

                            string value1 = "";

                            for (int i = 0; i < drowOtherFloorSegment.Length; i++)
                            {
                                DataRow rowOtherFloorSegment = drowOtherFloorSegment[i];

                                if (rowOtherFloorSegment["sValue3"].ToString() == string.Empty)
                                {
                                    if (i > 0)
                                    {
                                        value1 += ",";
                                    }

                                    value1 += rowOtherFloorSegment["Outdoor_Index"].ToString();
                                }
                            }

                            new_row["SValue1"] = value1;
                        }

                        Utils._dt_D_DrawItem.Rows.Add(new_row);
                    }
                }
            }
        }

        private void InitDrawStaus()
        {
            // All Warning-layer items are deleted, so warnings from an earlier check do not carry
            // over into this one.
            string filter = string.Format("Layer={0}", (int)Enum_Draw_Layer.Warning);

            DrawD.DeleteSelectRows(Utils._dt_D_DrawItem, filter);

            // T2_P segments whose From and To point at the same floor and item are removed.
            filter = string.Format("Layer={0} AND Kind={1} AND From_FloorIndex=To_FloorIndex AND From_ItemIndex=To_ItemIndex",
                                        (int)Enum_Draw_Layer.Connect, (int)enum_Draw_Kind.T2_P);
            DrawD.DeleteSelectRows(Utils._dt_D_DrawItem, filter);
            
            // All Connect-layer items go back to Normal status, and pipes get color index 21,
            // before the checks can mark any of them.
            filter = string.Format("Layer={0}", (int)Enum_Draw_Layer.Connect);
            DrawD.UpdateValSelectRows(Utils._dt_D_DrawItem, "DrawStatus", (int)Enum_Draw_Status.Normal, filter);
            
            filter = string.Format("Layer={0} AND Kind={1}", (int)Enum_Draw_Layer.Connect, (int)enum_Draw_Kind.Pipe);
            DrawD.UpdateValSelectRows(Utils._dt_D_DrawItem, "LineColorIdx", 21, filter);
        }

        private bool IsDispositionCompleted(ListViewItem lvItem)
        {
            // Subitem 4 holds a count pair. Anything from "(" on is dropped, and placement counts
            // as complete only when both numbers match: "3/5" gives false and "5/5(x)" gives true.
            // Text without "/" or with non-numeric parts throws.
            string id_name = lvItem.SubItems[4].Text;
            if (id_name.IndexOf("(") != -1)
            {
                id_name = id_name.Substring(0, id_name.IndexOf("("));
            }
            string[] temp = id_name.Split(Convert.ToChar("/"));

            return int.Parse(temp[0]) == int.Parse(temp[1]);
        }

        private int GetOutdoorCount(string series, int outdoorIndex)
        {
            // Only V2 can give more than 1. The model of the first matching outdoor row is looked
            // up in the OutdoorMS view and the number of rows found is returned, with 1 when
            // either lookup is empty; a model with three OutdoorMS rows gives 3.
            if (series != enm_Series.V2.ToString())
            {
                return 1;
            }

            view_D_Outdoor.RowFilter = "Series=" + Utils.StringAdd(series) + " AND Outdr_Index=" + outdoorIndex;
            if (view_D_Outdoor.Count == 0)
            {
                return 1;
            }
            
            // The Sort set here stays on view_D_Outdoor for every later lookup through that view.
            view_D_Outdoor.Sort = "Outdr_Index";

            view_M_OutdoorMS.RowFilter = "OutDR_Model=" + view_D_Outdoor[0]["Outdr_Model"].ToString();
            if (view_M_OutdoorMS.Count == 0)
            {
                return 1;
            }

            return view_M_OutdoorMS.Count;
        }

        private string GetOutdoorName(string series, int outdoorIndex)
        {
            // Returns an empty string when no outdoor row matches; otherwise it returns the first
            // match's Outdr_UName.
            string ret = "";

            view_D_Outdoor.RowFilter = "Series=" + Utils.StringAdd(series) + " AND Outdr_Index=" + outdoorIndex;
            if (view_D_Outdoor.Count == 0)
            {
                return ret;
            }

            ret = view_D_Outdoor[0]["Outdr_UName"].ToString();

            return ret;
        }

        private string GetIndoorName(string series, int outdoorIndex, int indoorIndex)
        {
            // Same as the outdoor lookup, with the indoor index added to the filter; returns an
            // empty string when nothing matches.
            string ret = "";

            view_D_Indoor.RowFilter = "Series=" + Utils.StringAdd(series) + " AND Outdr_Index=" + outdoorIndex + " AND INDR_Index=" + indoorIndex;
            if (view_D_Indoor.Count == 0)
            {
                return ret;
            }

            ret = view_D_Indoor[0]["INDR_UName"].ToString();

            return ret;
        }

        private string GetRBunitName(string series, int outdoorIndex, int CnectOrder)
        {
            string ret = "";

            // Searches the first table of Utils._dstSA_Node rather than the views loaded here. It
            // takes the first node of kind R1 or R4 for the given connection order, or an empty
            // string if there is none.
            DataRow[] rows_R1 = Utils._dstSA_Node.Tables[0].Select(
                                                                 string.Format("Series={0} AND Outdr_Index={1} AND CnectOrder={2} AND (Node_Kind='R1' OR Node_Kind='R4')",
                                                                                                                                     Utils.StringAdd(series), outdoorIndex, CnectOrder));

            if (rows_R1.Length != 0)
            {
                ret = rows_R1[0]["Node_Uname"].ToString();
            }

            return ret;
        }

        private int GetOutdoorHrFlag(string series, int outdoorIndex)
        {
            // Returns 0 when the outdoor row is missing. It leaves view_D_Outdoor filtered to this
            // system, which the non-V2 fallback in GetGroupNo reads.
            view_D_Outdoor.RowFilter = "Series=" + Utils.StringAdd(series) + " AND Outdr_Index=" + outdoorIndex;
            if (view_D_Outdoor.Count != 0)
            {
                return Convert.ToInt32(view_D_Outdoor[0]["HrFlag"]);
            }

            return 0;
        }

        private int GetGroupNo(string series, int outdoorIndex, int HrFlag)
        {
            string type = null;

            // For V2, the type is the first five characters of the language message named by the
            // outdoor's Msg_No, and HrFlag and V3Flag are read from the outdoor row rather than
            // the argument. A missing outdoor row or message gives 0, and a message shorter than
            // five characters throws.
            if (series == enm_Series.V2.ToString())
            {
                view_D_Outdoor.RowFilter = string.Format("Series={0} AND Outdr_Index={1}", Utils.StringAdd(series), outdoorIndex);
                if (view_D_Outdoor.Count == 0)
                {
                    return 0;
                }

                view_M_Language.RowFilter = string.Format("Msg_No={0}", view_D_Outdoor[0]["Msg_No"].ToString());
                if (view_M_Language.Count == 0)
                {
                    return 0;
                }

                type = view_M_Language[0]["Message"].ToString().Substring(0, 5);

                view_M_DRW_Limit.RowFilter = string.Format("Series={0} AND Type={1} AND HrFlag={2} AND V3Flag={3}",
                                                            Utils.StringAdd(series), Utils.StringAdd(type), view_D_Outdoor[0]["HrFlag"].ToString(), view_D_Outdoor[0]["V3Flag"].ToString());
            }
            else
            {
                // Other series use the series name as the type, the given HrFlag and V3Flag 0, and
                // then fall back to matching series and type only.
                view_M_DRW_Limit.RowFilter = string.Format("Series={0} AND Type={1} AND HrFlag={2} AND V3Flag={3}",
                                                            Utils.StringAdd(series), Utils.StringAdd(series), HrFlag, 0);

                if (view_M_DRW_Limit.Count == 0)
                {
                    view_M_DRW_Limit.RowFilter = string.Format("Series={0} AND Type={1}", Utils.StringAdd(series), Utils.StringAdd(series));
                }
            }
            
            // The last fallback matches series, HrFlag and V3Flag from view_D_Outdoor[0] under its
            // current filter. On the non-V2 path that is the filter the last lookup left, which in
            // CheckMain is GetOutdoorHrFlag's filter for the same system.
            if (view_M_DRW_Limit.Count == 0)
            {
                view_M_DRW_Limit.RowFilter = string.Format("Series={0} AND HrFlag={1} AND V3Flag={2}", Utils.StringAdd(series), view_D_Outdoor[0]["HrFlag"].ToString(), view_D_Outdoor[0]["V3Flag"].ToString());
            }
            
            // The GroupNo of the first matching limit row is returned, or 0 if all the filters
            // find nothing.
            if (view_M_DRW_Limit.Count != 0)
            {
                return Convert.ToInt32(view_M_DRW_Limit[0]["GroupNo"]);
            }
            
            return 0;
        }

        private int GetOutdoorPosition(string series, int outdoorIndex)
        {
            // Works from Machine.itemList. Returns 2 when the outdoor's floor index is at most the
            // highest indoor floor index, and 0 otherwise or when the list has no outdoor or no
            // indoor. An outdoor on floor 1 with indoors on floors 1 and 3 gives 2; an outdoor on
            // floor 4 gives 0.
            DataView dv = new DataView(Machine.itemList);

            dv.RowFilter = string.Format("Kind={0}", (int)enum_Draw_Kind.Outdoor);
            if (dv.Count == 0)
            {
                return 0;
            }

            int floor_Outdoor = Convert.ToInt32(dv[0]["FloorIndex"]);

            dv.RowFilter = string.Format("Kind={0}", (int)enum_Draw_Kind.Indoor);
            if (dv.Count == 0)
            {
                return 0;
            }

            dv.Sort = "FloorIndex DESC";

            int floor_Indoor = Convert.ToInt32(dv[0]["FloorIndex"]);

            if (floor_Outdoor <= floor_Indoor)
            {
                return 2;
            }

            return 0;
        }

        private int GetOutdoorTemperature(string series, int outdoorIndex)
        {
            // Takes Temp_C from the first outdoor row with this series and index; if none matches,
            // indexing the empty list throws.
            return Convert.ToInt32(table_D_Outdoor.AsEnumerable().Where(row => (row["Series"].ToString() == series) &&
                                                                    (Convert.ToInt32(row["Outdr_Index"]) == outdoorIndex)).ToList()[0]["Temp_C"]);
        }
    }
}
