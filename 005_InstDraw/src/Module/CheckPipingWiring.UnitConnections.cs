/*
 * Checks control-wiring connections in the drawing data and flags draw items whose wiring breaks a
 * rule. The Judge_ methods each work on a copy of Machine.itemList. They walk every wiring row and
 * resolve its two ends through GetItem_Connecting and GetItem_FromLabel. On failure they set
 * DrawStatus, sValue2 and sValue3 on a row of that copy and append it to errorConnectList.
 * GetWiringUnitList and GetNextUnit follow the chain of wiring ports floor by floor through two
 * DataViews whose filters they rewrite, so callers set their own filters only after calling them.
 * set_ErrorMessage instead edits Utils._dt_D_DrawItem directly, replacing one end's row with a
 * warning copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace Inst_Draw.Module
{
    public partial class CheckPipingWiring
    {
        /// <summary>
        /// Public, static and writable, so one value is shared by every instance and any code may
        /// change it.
        /// </summary>
        public static int SA_Size = 128;

        /// <summary>
        /// Plain data holder with public fields and no logic; the fields keep their defaults of
        /// null, false and 0 until a caller sets them.
        /// </summary>
        public class WiringOrder
        {
            /// <summary>配線情報</summary>
            public DataRow wiringItem;
            /// <summary>配線の順番</summary>
            public bool bOrder;
            /// <summary>幹線？</summary>
            public int segment;
        }

        /// <summary>
        /// Data holder keyed by floor, item and outdoor indices, with a connection flag and two
        /// lengths; it has no logic, so keeping the fields consistent is the caller's job.
        /// </summary>
        public class SignalAmp
        {
            /// <summary>Floor Index</summary>
            public int FloorIndex;
            /// <summary>Item Index</summary>
            public int ItemIndex;
            /// <summary>Outdoor Index</summary>
            public int OutdoorIndex;
            /// <summary>接続しているかどうか</summary>
            public bool Connect;
            /// <summary>幹線の長さ</summary>
            public double In_Length;
            /// <summary>支線の長さ</summary>
            public double Out_Length;
        }

        /// <summary>
        /// Holds a From side and a To side, each as a label index, an item index, a DataRow and a
        /// length, under one floor, item and outdoor index; the DataRow fields stay null until set.
        /// </summary>
        public class SA_Wiring
        {
            /// <summary>Floor Index</summary>
            public int FloorIndex;
            /// <summary>Item Index</summary>
            public int ItemIndex;
            /// <summary>Outdoor Index</summary>
            public int Outdoor_Index;
            /// <summary>幹線の終底ラベルのindex</summary>
            public int From_LabelIndex;
            /// <summary>幹線の終底配線のindex</summary>
            public int From_ItemIndex;
            /// <summary>幹線の終底配線情報</summary>
            public DataRow From_wiringItem;
            /// <summary>幹線の終底配線の配線長</summary>
            public double From_length;
            /// <summary>支線の終底ラベルのindex</summary>
            public int To_LabelIndex;
            /// <summary>支線の終底配線のindex</summary>
            public int To_ItemIndex;
            /// <summary>支線の終底配線情報</summary>
            public DataRow To_wiringItem;
            /// <summary>支線の終底配線の配線長</summary>
            public double To_length;
        }

        /// <summary>
        /// Has the same field layout as SA_Wiring but is a separate type, so a value of one cannot
        /// be assigned to the other without copying field by field.
        /// </summary>
        public class RB_Wiring
        {
            /// <summary>Floor Index</summary>
            public int FloorIndex;
            /// <summary>Item Index</summary>
            public int ItemIndex;
            /// <summary>Outdoor Index</summary>
            public int Outdoor_Index;
            /// <summary>幹線の終底ラベルのindex</summary>
            public int From_LabelIndex;
            /// <summary>幹線の終底配線のindex</summary>
            public int From_ItemIndex;
            /// <summary>幹線の終底配線情報</summary>
            public DataRow From_wiringItem;
            /// <summary>幹線の終底配線の配線長</summary>
            public double From_length;
            /// <summary>支線の終底ラベルのindex</summary>
            public int To_LabelIndex;
            /// <summary>支線の終底配線のindex</summary>
            public int To_ItemIndex;
            /// <summary>支線の終底配線情報</summary>
            public DataRow To_wiringItem;
            /// <summary>支線の終底配線の配線長</summary>
            public double To_length;
        }

        /// <summary>
        /// Field holder; WiringCount and bTarget start at 0 and false until a caller sets them.
        /// </summary>
        public class OtherFloor
        {
            /// <summary>配線情報 Floor Index</summary>
            public int FloorIndex;
            /// <summary>配線情報 Item Index</summary>
            public int ItemIndex;
            /// <summary>同じ終底機器に接続している配線数</summary>
            public int WiringCount;
            /// <summary>ターゲットかどうか</summary>
            public bool bTarget;
        }

        /// <summary>
        /// Field holder whose bSet and bAdd flags both start false, so a new entry reads as neither
        /// set nor appended until a caller changes them.
        /// </summary>
        public class OtherFloor_Wiring
        {
            /// <summary>Floor Index</summary>
            public int FloorIndex;
            /// <summary>Item Index</summary>
            public int ItemIndex;
            /// <summary>Other Floor Count</summary>
            public int OtherFloorCount;
            /// <summary>From Item Type(先の終底機器が別階配線口か)</summary>
            public int InOut;
            /// <summary>From Wiring Item数(StepNo or 0(From Itemが別階配線口の場合))</summary>
            public int WiringItemIndex;
            /// <summary>Connect Kind(FAN or other)</summary>
            public int ConnectKind;
            /// <summary>Unit Info2</summary>
            public int UnitInfo2;
            /// <summary>Wiring Length</summary>
            public double length;
            /// <summary>Outdoor Index</summary>
            public int Outdoor_Index;
            /// <summary>true:Set済み,false:Set前</summary>
            public bool bSet;
            /// <summary>true:append済み,false:append前</summary>
            public bool bAdd;
        }

        /// <summary>
        /// Holds a row's own floor and item index plus the floor and item index of each wiring end;
        /// all six start at 0.
        /// </summary>
        public class CheckItem
        {
            public int FloorIndex;
            public int ItemIndex;
            public int From_FloorIndex;
            public int From_ItemIndex;
            public int To_FloorIndex;
            public int To_ItemIndex;
        }

        /// <summary>
        /// Pairs a floor index with an outdoor index and has no logic.
        /// </summary>
        public class chageFloor
        {
            /// <summary>Floor Index</summary>
            public int FloorIndex;
            /// <summary>Outdoor Index</summary>
            public int Outdoor_Index;
        }

        /// <summary>
        /// Keeps the settings of one check row in static fields, so only one check's settings exist
        /// at a time and each Set call replaces them for every reader.
        /// </summary>
        private static class Check
        {
            public static int category;
            public static int kind;
            public static int no;

            //Set
            public static int method;
            public static double limit;
            public static string remarks;

            /// <summary>
            /// Precondition: Machine.checkList has at least one row whose CheckMethod equals
            /// method, otherwise indexing the empty list with [0] throws
            /// ArgumentOutOfRangeException. When several rows match, the first in table order is
            /// used.
            /// </summary>
            public static void Set(int method)
            {
                Check.method = method;
                // ToList evaluates the filter on every row, so every row's CheckMethod must
                // convert to int, not only the matching row's.
                DataRow row = Machine.checkList.AsEnumerable().Where(_row => Convert.ToInt32(_row["CheckMethod"]) == method).ToList()[0];

                category = Convert.ToInt32(row["CheckCategory"]);
                kind = Convert.ToInt32(row["CheckKind"]);
                no = Convert.ToInt32(row["CheckNo"]);
                
                // Limit is read as a double after category, kind and no are already stored, so a
                // Limit that cannot convert throws and leaves those three fields updated but limit
                // and remarks unchanged.
                limit = Convert.ToDouble(row["Limit"]);
                remarks = Convert.ToString(row["CheckItem"]);
            }
        }

        //配線長エラー設定
        private void set_ErrorMessage(DataRow wiringItem, bool bUnit = true)
        {
            // With bUnit false nothing happens. Otherwise the method finds the draw items at both
            // ends of wiringItem on the wiring's Layer and FloorIndex and resolves a label end to
            // the item it stands for. It picks one side by outdoor index. It then replaces that
            // item's row in Utils._dt_D_DrawItem with a copy whose DrawStatus is Warning and whose
            // Series is Machine.series_top.
            if (bUnit)
            {
                // Outdoor indices of the two ends; 0 stays when an end is not found, and 0 then
                // counts as the smallest value in the choice below.
                int from_OutdoorIndex = 0;
                int to_OutdoorIndex = 0;
                // Looks up by Layer, FloorIndex and ItemIndex among rows with Delete=0; the wiring
                // row's values are pasted into the filter text, so they must form a valid Select
                // expression.
                DataRow[] foundRows = Utils._dt_D_DrawItem.Select(
                    string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                    wiringItem["Layer"].ToString(), wiringItem["FloorIndex"].ToString(), wiringItem["From_ItemIndex"].ToString()));

                if (foundRows.Length > 0)
                {
                    // Only the first match is used if several rows share the key.
                    from_OutdoorIndex = Convert.ToInt32(foundRows[0]["Outdoor_Index"]);
                }

                foundRows = Utils._dt_D_DrawItem.Select(
                    string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                    wiringItem["Layer"].ToString(), wiringItem["FloorIndex"].ToString(), wiringItem["To_ItemIndex"].ToString()));

                if (foundRows.Length > 0)
                {
                    to_OutdoorIndex = Convert.ToInt32(foundRows[0]["Outdoor_Index"]);
                }


                // These placeholders are detached rows that are never added to the table. An end
                // that is not found leaves its placeholder in place, and a from placeholder is
                // passed over by the marking step below.
                DataRow row_from = Utils._dt_D_DrawItem.NewRow();
                DataRow Item_from = Utils._dt_D_DrawItem.NewRow();
                DataRow from_Unit = Utils._dt_D_DrawItem.NewRow();
                DataRow row_to = Utils._dt_D_DrawItem.NewRow();
                DataRow to_Unit = Utils._dt_D_DrawItem.NewRow();


                // The same key lookup is repeated here to keep the row itself rather than only its
                // outdoor index.
                foundRows = Utils._dt_D_DrawItem.Select(
                    string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                    wiringItem["Layer"].ToString(), wiringItem["FloorIndex"].ToString(), wiringItem["From_ItemIndex"].ToString()));

                if (foundRows.Length > 0)
                {
                    row_from = foundRows[0];
                    // An OtherFloor end is used as the unit directly; a label end is resolved to
                    // the item it stands for.
                    if (GetKind(row_from) == enum_Draw_Kind.OtherFloor)
                    {
                        from_Unit = row_from;
                    }
                    else if (GetKind(row_from) == enum_Draw_Kind.Label)
                    {
                        from_Unit = GetItem_FromLabel(row_from);   //from_Item (ラベルの終底機器)
                        // If GetItem_FromLabel returns null, the item whose ItemIndex equals the
                        // label's Detail on the same layer and floor is used; if that is missing
                        // too, from_Unit stays null.
                        if (from_Unit == null)
                        {
                            //Itemのコピーを探す
                            foundRows = Utils._dt_D_DrawItem.Select(
                                string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                                Convert.ToInt32(row_from["Layer"]), Convert.ToInt32(row_from["FloorIndex"]), Convert.ToInt32(row_from["Detail"])));

                            if (foundRows.Length > 0)
                            {
                                from_Unit = foundRows[0];
                            }
                        }
                    }
                    else
                    {
                        // A found end of any other kind stops the method, so only OtherFloor and
                        // label ends can lead to a warning.
                        return;
                    }
                }

                foundRows = Utils._dt_D_DrawItem.Select(
                    string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                    wiringItem["Layer"].ToString(), wiringItem["FloorIndex"].ToString(), wiringItem["To_ItemIndex"].ToString()));

                if (foundRows.Length > 0)
                {
                    row_to = foundRows[0];
                    // The To end follows the same rules as the From end, including the Detail
                    // fallback and the early return for other kinds.
                    if (GetKind(row_to) == enum_Draw_Kind.OtherFloor)
                    {
                        to_Unit = row_to;
                    }
                    else if (GetKind(row_to) == enum_Draw_Kind.Label)
                    {
                        to_Unit = GetItem_FromLabel(row_to);   //row_to (ラベルの終底機器)
                        if (to_Unit == null)
                        {
                            //Itemのコピーを探す
                            foundRows = Utils._dt_D_DrawItem.Select(
                                string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                                Convert.ToInt32(row_to["Layer"]), Convert.ToInt32(row_to["FloorIndex"]), Convert.ToInt32(row_to["Detail"])));

                            if (foundRows.Length > 0)
                            {
                                to_Unit = foundRows[0];
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                }

                // The side with the smaller or equal outdoor index is marked, unless the from end
                // was not found. For example, with from = 2 and to = 3, the from side's unit is chosen.
                Item_from = from_OutdoorIndex <= to_OutdoorIndex && (from_Unit == null || from_Unit.RowState != DataRowState.Detached) ? from_Unit : to_Unit;

                DataRow checkItem = Utils._dt_D_DrawItem.NewRow();
                DataRow otherItem = Utils._dt_D_DrawItem.NewRow();      //使わずに処理終了

                // When both ends belong to the same nonzero outdoor index, the from end is used: a
                // None kind stops the method, a label is resolved again as above, and an
                // OtherFloor end keeps the choice already made. For example, from = 4 and to = 4
                // lands here, while from = 0 and to = 0 does not.
                if (from_OutdoorIndex != 0 && from_OutdoorIndex == to_OutdoorIndex)
                {
                    checkItem = row_from;
                    if (GetKind(checkItem) == enum_Draw_Kind.None)
                    {
                        return;
                    }
                    else if (GetKind(checkItem) == enum_Draw_Kind.Label)
                    {
                        Item_from = GetItem_FromLabel(checkItem);   //from_Item (ラベルの終底機器)
                        if (Item_from == null)
                        {
                            //Itemのコピーを探す
                            foundRows = Utils._dt_D_DrawItem.Select(
                                string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                                Convert.ToInt32(checkItem["Layer"]), Convert.ToInt32(checkItem["FloorIndex"]), Convert.ToInt32(checkItem["Detail"])));

                            if (foundRows.Length > 0)
                            {
                                Item_from = foundRows[0];
                            }
                        }
                    }
                }

                // Null here means the chosen side's label could not be resolved to an item, so
                // there is nothing to mark.
                if (Item_from == null)
                {
                    return;
                }

                // Re-reads the chosen item from the table by its own key, so the rows removed and
                // copied below are the live ones with Delete=0.
                foundRows = Utils._dt_D_DrawItem.Select(
                    string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                    Item_from["Layer"].ToString(), Item_from["FloorIndex"].ToString(), Item_from["ItemIndex"].ToString()));

                if (foundRows.Length > 0)
                {
                    DataRow dr = foundRows[0];

                    // Joint boxes are never marked, and a row already in Warning is left alone, so
                    // calling this twice for the same item does not add a second copy.
                    if (Convert.ToInt32(dr["Kind"]) != (int)enm_Draw_Kind.JointBox && Convert.ToInt32(dr["DrawStatus"]) != (int)enm_DrawStatus.Warning)
                    {
                        // The warning row is a new row built from the old row's values, so
                        // Rows.Add appends it at the end of the table instead of keeping the old
                        // row's position.
                        DataRow dr2 = Utils._dt_D_DrawItem.NewRow();
                        dr2.ItemArray = dr.ItemArray;

                        dr2["Series"] = Machine.series_top;
                        dr2["DrawStatus"] = (int)enm_DrawStatus.Warning;

                        if (foundRows.Length > 0)
                        {
                            //データコピーした元データを削除 || 描画外アイテム
                            foundRows.ToList().ForEach(row => Utils._dt_D_DrawItem.Rows.Remove(row));
                        }

                        // Every row matching the key was removed first, so after this add exactly
                        // one row with Delete=0 has that Layer, FloorIndex and ItemIndex, and a
                        // DataRow reference to a removed row no longer belongs to the table.
                        Utils._dt_D_DrawItem.Rows.Add(dr2);
                    }
                }
            }
        }

        //RBの制御に関する配線チェック(結線が正しいか)
        private bool Judge_RB_Unit_Connection()
        {
            // Applies only to the V2 series with HrFlag nonzero; otherwise it returns true at
            // once. For each RB unit it counts the wires whose end at that unit has terminal kind
            // Select_Heat_Cool. It fails when two or more RB units have fewer than two such wires.
            // On failure one RB unit from the wiring-port chain is flagged and added to
            // errorConnectList. Flags are written to rows of a copy of Machine.itemList, so the
            // original table is not changed.
            bool bResult = true;

            //V2以外では不要
            if (Machine.series != enm_Series.V2.ToString())
            {
                return bResult;
            }

            //冷房のみは不要
            if (Machine.HrFlag == 0)
            {
                return bResult;
            }

            DataTable dt_all = Machine.itemList.Copy();
            DataView dView_Unit = new DataView(dt_all);
            DataView dView_Wiring = new DataView(dt_all);

            // Must run before the RB filter below, because GetWiringUnitList rewrites the filters
            // of both views and would replace it.
            List<DataRow> wiringUnitList = GetWiringUnitList(dView_Unit, dView_Wiring);

            dView_Wiring.RowFilter = string.Format("Layer={0} AND Kind={1} AND Delete=0",                           //RB抽出
                (int)enm_LayerDiv.Layer_Piping, (int)enm_Draw_Kind.RBunit);

            if (dView_Wiring.Count == 0)
            {
                return bResult;
            }

            // Sorting by UnitInfo1 makes the dictionary keys go in ascending order.
            dView_Wiring.Sort = "UnitInfo1";

            //Indoor_Index,配線本数用ディクショナリー
            Dictionary<int, int> dic_Indoor_Wiring_Count = new Dictionary<int, int>();

            int Indoor_Index = 0;
            for (int i = 0; i < dView_Wiring.Count; i++)
            {
                Indoor_Index = Convert.ToInt32(dView_Wiring[i]["UnitInfo1"]);
                // Add throws ArgumentException if two RB units share a UnitInfo1, so RB UnitInfo1
                // values must be distinct.
                dic_Indoor_Wiring_Count.Add(Indoor_Index, 0);
            }

            //配線本数数えるよ
            foreach (DataRow row in dt_all.Rows)
            {
                // Only rows that GetKind reports as Wiring are used, and only when
                // GetItem_Connecting returns at least two rows; the first two are taken as the
                // wire's ends.
                if (GetKind(row) != enum_Draw_Kind.Wiring)
                {
                    continue;
                }

                List<DataRow> dRows = GetItem_Connecting(row);

                if (dRows.Count < 2)
                {
                    continue;
                }

                //Indoorの動作モード情報を使えば・・・！(配線の両端の配線口から"配線"までさかのぼる)

                List<DataRow> tmpEndPointItems = new List<DataRow>();
                // A label end is replaced by the item it stands for; when GetItem_FromLabel
                // returns null, the end row itself is kept. Index j keeps each resolved item
                // paired with its unresolved end in dRows.
                tmpEndPointItems.Add(GetItem_FromLabel(dRows[0]) ?? dRows[0]);
                tmpEndPointItems.Add(GetItem_FromLabel(dRows[1]) ?? dRows[1]);

                //コネクタを無視
                for (int j = 0; j < tmpEndPointItems.Count; j++)
                {
                    DataRow dRowEndPoint = tmpEndPointItems[j];
                    if (GetKind(dRowEndPoint) == enum_Draw_Kind.RBunit)
                    {
                        //冷準機(冷暖切替)の場合
                        if (Convert.ToInt32(dRows[j]["UnitInfo2"]) == (int)enm_Terminal_Kind2.Select_Heat_Cool &&
                            dic_Indoor_Wiring_Count.ContainsKey(Convert.ToInt32(dRowEndPoint["UnitInfo1"])))
                        {

                            int iWiringCount = dic_Indoor_Wiring_Count[Convert.ToInt32(dRowEndPoint["UnitInfo1"])];
                            dic_Indoor_Wiring_Count[Convert.ToInt32(dRowEndPoint["UnitInfo1"])] = iWiringCount + 1;
                        }
                    }
                }
            }

            //配線"本数が正しいか
            int oneWiringErrorCount = 0;
            DataRow checkItem = null;
            // One RB unit with fewer than two such wires is tolerated; the second one found sets
            // false and stops the loop. For example, counts {1:2, 2:1, 3:0} pass key 2 with the
            // counter at 1 and fail at key 3, while {1:2, 2:0} pass.
            foreach (KeyValuePair<int, int> item in dic_Indoor_Wiring_Count)
            {
                if (item.Value < 2)
                {
                    if (oneWiringErrorCount > 0)
                    {
                        bResult = false;
                        break;
                    }
                    oneWiringErrorCount++;
                }
            }


            //間違ってたらエラー吐き出し
            if (!bResult)
            {
                if (wiringUnitList.Count > 0)
                {
                    int checkIndex = -1;
                    // The loop does not stop at a match, so checkIndex ends on the last RB unit in
                    // the chain; if the chain holds none, nothing is flagged but false is still
                    // returned.
                    for (int i = 0; i < wiringUnitList.Count; i++)
                    {
                        if (Convert.ToInt32(wiringUnitList[i]["Kind"]) == (int)enm_Draw_Kind.RBunit)
                        {
                            checkIndex = i;
                        }
                    }

                    if (checkIndex != -1)
                    {
                        checkItem = wiringUnitList[checkIndex];
                        // Error_Layer2 is stored as text in sValue2, and sValue3 gets the floor
                        // index followed by GetDrawItemInfo's description of the item.
                        checkItem["DrawStatus"] = (int)enm_DrawStatus.Error;
                        checkItem["sValue2"] = ((int)enm_ErrorLevel.Error_Layer2).ToString();
                        checkItem["sValue3"] = string.Format("Error Floor:{0} {1}", checkItem["FloorIndex"].ToString(),
                            GetDrawItemInfo(checkItem, "", true));

                        errorConnectList.Add(checkItem);
                    }
                }
            }

            return bResult;
        }


        //Indoorの制御に関する配線チェック(結線が正しいか)
        private bool Judge_Indoor_Connection()
        {
            // Applies only to the V2 series. It counts the wire ends at each indoor unit under its
            // UnitInfo1, and at outdoor units under the key (int)enm_Terminal_Kind1.Other. It then
            // judges the counts by HrFlag. HrFlag 0 tolerates one indoor with fewer than two
            // wires; otherwise every indoor must have one or two. Flags go on rows of a copy of
            // Machine.itemList and into errorConnectList.
            bool bResult = true;

            if (Machine.series != enm_Series.V2.ToString())
            {
                return bResult;
            }

            DataTable dt_all = Machine.itemList.Copy();
            DataView dView_Unit = new DataView(dt_all);
            DataView dView_Wiring = new DataView(dt_all);

            //配線口リストの終底機器リストから抽出
            List<DataRow> wiringUnitList = GetWiringUnitList(dView_Unit, dView_Wiring);

            ///各Outdoorで、"Indoorの配線は2⇒Master次第では、2か4"でいいらしい。
            ///Outdoor用Keyが0、1台目Indoorが1、以下順に2以下のディクショナリ作成
            //Indoor_Index,配線本数用ディクショナリー
            Dictionary<int, int> dic_Indoor_Wiring_Count = new Dictionary<int, int>();

            int Indoor_Index = 0;
            // Key 0 is added before any indoor key, so an indoor with UnitInfo1 0 makes the Add
            // below throw; indoor UnitInfo1 values must be distinct and nonzero.
            dic_Indoor_Wiring_Count.Add(Indoor_Index, 0);

            dView_Unit.RowFilter = string.Format("Layer={0} AND Kind={1} AND Delete=0",                           //Indoor抽出
                (int)enm_LayerDiv.Layer_Piping, (int)enm_Draw_Kind.Indoor);

            // With no indoor units there is nothing to judge; this filter replaces the one left by
            // GetWiringUnitList, which is why that call comes first.
            if (dView_Unit.Count == 0)
            {
                return bResult;
            }

            dView_Unit.Sort = "UnitInfo1";

            for (int i = 0; i < dView_Unit.Count; i++)
            {
                Indoor_Index = Convert.ToInt32(dView_Unit[i]["UnitInfo1"]);
                dic_Indoor_Wiring_Count.Add(Indoor_Index, 0);
            }

            //配線本数数えるよ
            foreach (DataRow row in dt_all.Rows)
            {
                if (GetKind(row) != enum_Draw_Kind.Wiring)
                {
                    continue;
                }

                List<DataRow> dRows = GetItem_Connecting(row);

                if (dRows.Count < 2)
                {
                    continue;
                }

                List<DataRow> tmpEndPointItems = new List<DataRow>();
                tmpEndPointItems.Add(GetItem_FromLabel(dRows[0]) ?? dRows[0]);
                tmpEndPointItems.Add(GetItem_FromLabel(dRows[1]) ?? dRows[1]);

                for (int j = 0; j < tmpEndPointItems.Count; j++)
                {
                    DataRow dRowEndPoint = tmpEndPointItems[j];
                    if (GetKind(dRowEndPoint) == enum_Draw_Kind.Outdoor || GetKind(dRowEndPoint) == enum_Draw_Kind.Indoor)
                    {
                        // An end at an outdoor unit counts under (int)enm_Terminal_Kind1.Other and
                        // an end at an indoor unit under its UnitInfo1; ends whose key is not in
                        // the dictionary are dropped. A wire joining two indoor units adds one to
                        // each.
                        int id = GetKind(dRowEndPoint) == enum_Draw_Kind.Outdoor ? (int)(enm_Terminal_Kind1.Other) : Convert.ToInt32(dRowEndPoint["UnitInfo1"]);
                        if (dic_Indoor_Wiring_Count.ContainsKey(id))
                        {
                            //Indoorの動作モード情報を使えば・・・！(配線の両端の配線口から"配線"までさかのぼる)
                            int wiringCount = dic_Indoor_Wiring_Count[id];
                            dic_Indoor_Wiring_Count[id] = wiringCount + 1;
                        }
                    }
                }
            }

            //配線本数が正しいか
            int oneWiringErrorCount = 0;
            DataRow checkItem = null;
            foreach (KeyValuePair<int, int> item in dic_Indoor_Wiring_Count)
            {
                //直下indoorの確認
                if (item.Key == (int)enm_Terminal_Kind1.Other)
                {
                    //直下には接続していない
                    if (item.Value <= 0)
                    {
                        dView_Wiring.RowFilter = string.Format("Layer={0} AND Kind={1} AND Delete=0", (int)enm_LayerDiv.Layer_Piping, (int)enm_Draw_Kind.Unit);
                        if (dView_Wiring.Count != 0)
                        {
                            checkItem = dView_Wiring[0].Row;

                            checkItem["DrawStatus"] = (int)enm_DrawStatus.Error;
                            checkItem["sValue2"] = ((int)enm_ErrorLevel.Error_Layer2).ToString();
                            checkItem["sValue3"] = string.Format("Error Floor:{0} {1}", checkItem["FloorIndex"].ToString(),
                                GetDrawItemInfo(checkItem, "", true));
                            errorConnectList.Add(checkItem);

                            bResult = false;
                        }
                    }

                }
                //冷暖機
                else if (Machine.HrFlag == 0)
                {
                    // Same tolerance as the RB check: the first indoor with fewer than two wires
                    // is allowed and the second ends the loop with false. For example, counts 2,
                    // 1, 3 pass and counts 1, 0 fail.
                    if (item.Value < 2)
                    {
                        if (oneWiringErrorCount > 0)
                        {
                            bResult = false;
                            break;
                        }
                        oneWiringErrorCount++;
                    }
                }
                //ヒートポンプでどれか一つでも正しければエラーなし
                else
                {
                    // Each indoor whose count is neither 1 nor 2 is flagged and the loop goes on,
                    // so several indoors can be flagged; if no indoor row has that UnitInfo1, the
                    // loop stops and later keys are not checked. For example, counts 1, 2, 3 flag
                    // only the third.
                    if (item.Value != 1 && item.Value != 2)
                    {
                        dView_Wiring.RowFilter = string.Format("Layer={0} AND Kind={1} AND UnitInfo1={2} AND Delete=0",
                            (int)enm_LayerDiv.Layer_Piping, (int)enm_Draw_Kind.Indoor, item.Key);

                        if (dView_Wiring.Count == 0)
                        {
                            break;
                        }

                        checkItem = dView_Wiring[0].Row;
                        checkItem["DrawStatus"] = (int)enm_DrawStatus.Error;
                        checkItem["sValue2"] = ((int)enm_ErrorLevel.Error_Layer2).ToString();
                        checkItem["sValue3"] = string.Format("Error Floor:{0} {1}", checkItem["FloorIndex"].ToString(),
                            GetDrawItemInfo(checkItem, "", true));
                        errorConnectList.Add(checkItem);
                        bResult = false;
                    }
                }
            }

            //間違ってたらエラー吐き出し
            if (Machine.HrFlag == 0)
            {
                if (!bResult)
                {
                    if (wiringUnitList.Count > 0)
                    {
                        checkItem = wiringUnitList.Last();
                        if (Convert.ToInt32(checkItem["Kind"]) != (int)enm_Draw_Kind.OtherFloor)
                        {
                            checkItem["DrawStatus"] = (int)enm_DrawStatus.Error;
                            checkItem["sValue2"] = ((int)enm_ErrorLevel.Error_Layer2).ToString();
                            checkItem["sValue3"] = string.Format("Error Floor:{0} {1}", checkItem["FloorIndex"].ToString(),
                                GetDrawItemInfo(checkItem, "", true));
                            errorConnectList.Add(checkItem);
                        }
                        else
                        {
                            // When the chain ends at an OtherFloor item, the first indoor key
                            // other than Other whose count is not exactly 2 and that has a
                            // matching indoor row is flagged, and the search stops. For example,
                            // counts 2 and 1 flag the second indoor.
                            foreach (KeyValuePair<int, int> item in dic_Indoor_Wiring_Count)
                            {
                                if (item.Key == (int)enm_Terminal_Kind1.Other)
                                {
                                    continue;
                                }

                                if (item.Value != 2)
                                {
                                    dView_Wiring.RowFilter = string.Format("Layer={0} AND Kind={1} AND UnitInfo1={2} AND Delete=0",
                                        (int)enm_LayerDiv.Layer_Piping, (int)enm_Draw_Kind.Indoor, item.Key);

                                    if (dView_Wiring.Count > 0)
                                    {
                                        checkItem = dView_Wiring[0].Row;
                                        checkItem["DrawStatus"] = (int)enm_DrawStatus.Error;
                                        checkItem["sValue2"] = ((int)enm_ErrorLevel.Error_Layer2).ToString();
                                        checkItem["sValue3"] = string.Format("Error Floor:{0} {1}", checkItem["FloorIndex"].ToString(),
                                            GetDrawItemInfo(checkItem, "", true));
                                        errorConnectList.Add(checkItem);
                                        break;
                                    }
                                }
                            }
                        }

                    }
                }
            }

            return bResult;
        }

        /// <summary>
        /// 中継配線口の終底配線・後端配線の取得
        /// 中継配線口のみ取得したい場合は引数でdView_Unitに空のDataTable, dView_Wiringだけに値が入る
        /// </summary>
        /// <param name="dView_Unit">配線口が入る</param>
        /// <param name="dView_Wiring">終底後端配線が入る</param>
        /// <returns>配線口List</returns>
        private List<DataRow> GetWiringUnitList(DataView dView_Unit, DataView dView_Wiring)
        {
            // The list starts with the wiring port of lowest UnitInfo1. It then follows, floor by
            // floor, each port reached by a wire from the previous one. Both views keep the last
            // filters set here, and view_D_FloorDraw is left sorted by FloorIndex.
            List<DataRow> unitList = new List<DataRow>();
            //配線口を抽出
            dView_Unit.RowFilter = string.Format("Layer={0} AND Kind={1} AND Delete=0", (int)enm_LayerDiv.Layer_Piping, (int)enm_Draw_Kind.Unit);
            if (dView_Unit.Count == 0)
            {
                return unitList;
            }

            // Sorting by UnitInfo1 makes the port with the lowest UnitInfo1 the start of the
            // chain.
            dView_Unit.Sort = "UnitInfo1";
            DataRow firstRow = dView_Unit[0].Row;
            unitList.Add(firstRow);

            int currentFloor = Convert.ToInt32(dView_Unit[0]["FloorIndex"]);
            int currentItem = Convert.ToInt32(dView_Unit[0]["ItemIndex"]);

            //配線口は
            //1.小さいFloorから始まる => 上に上がっていく
            //2.大きいFloorから始まる => 下に降りていく
            view_D_FloorDraw.Sort = "FloorIndex";
            // Direction is +1 only when the start port is on the lowest FloorIndex in
            // view_D_FloorDraw, otherwise -1. For example, with floors 1, 2, 3, a start on floor 1
            // visits 1, 2, 3 and a start on floor 3 visits 3, 2, 1.
            int DirectionTracking = currentFloor == Convert.ToInt32(view_D_FloorDraw[0]["FloorIndex"]) ? 1 : -1;

            DataRow lastFind = firstRow;
            int floor = currentFloor;
            // The loop runs once per floor row, so it visits as many consecutive floor numbers as
            // view_D_FloorDraw has rows; a floor number with no rows gives empty views and adds
            // nothing.
            for (int i = 0; i < view_D_FloorDraw.Count; i++)
            {
                dView_Wiring.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND Delete=0",
                                                       (int)enm_LayerDiv.Layer_Piping, floor, (int)enm_Draw_Kind.Wiring);
                DataRow found;
                // GetNextUnit is called until it returns null, each time starting from the last
                // port found, so the chain on one floor is followed to its end.
                while ((found = GetNextUnit(dView_Unit, dView_Wiring, lastFind)) != null)
                {
                    unitList.Add(found);
                    lastFind = found;
                }

                //上に上がる or 下に降りる
                floor += DirectionTracking;
                // This filter only picks the next floor's start: its first OtherFloor item. If
                // that floor has none, lastFind keeps the last port found, and GetNextUnit sets
                // its own filters anyway.
                dView_Unit.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND Delete=0",
                                                     (int)enm_LayerDiv.Layer_Piping, floor, (int)enm_Draw_Kind.OtherFloor);
                //前層に接続している後端配線口探してフラグオン
                if (dView_Unit.Count != 0)
                {
                    lastFind = dView_Unit[0].Row;
                }
            }

            return unitList;
        }

        /// <summary>
        /// 引数の配線口#繋がっている配線から配線口に繋がっている配線口を探す
        /// </summary>
        /// <param name="dView_Unit"></param>
        /// <param name="dView_Wiring"></param>
        /// <param name="dRowCurrent"></param>
        /// <returns>見つかった配線口</returns>
        private DataRow GetNextUnit(DataView dView_Unit, DataView dView_Wiring, DataRow dRowCurrent)
        {
            // Scans the wires in dView_Wiring in view order and returns the item at the To end of
            // the first wire whose resolved From end is dRowCurrent, or null when no wire
            // qualifies. Lookups filter only on Layer, FloorIndex and ItemIndex, so the result can
            // be of any kind, and dView_Unit is left filtered on the last lookup.
            DataRow dRowNext = null;

            int To_FloorIndex = 0;
            int To_ItemIndex = 0;

            for (int i = 0; i < dView_Wiring.Count; i++)
            {
                // The From end is looked up on the wire's From_FloorIndex; a label found there is
                // replaced by the item whose ItemIndex is the label's Detail on the same floor,
                // and the wire is skipped if that item is missing.
                dView_Unit.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                    (int)enm_LayerDiv.Layer_Piping, Convert.ToInt32(dView_Wiring[i]["From_FloorIndex"]), Convert.ToInt32(dView_Wiring[i]["From_ItemIndex"]));

                //両端が配線口なら
                if (dView_Unit.Count != 0)
                {
                    if (Convert.ToInt32(dView_Unit[0]["Kind"]) == (int)enm_Draw_Kind.Label)
                    {
                        // 配線口は枝刈。配線口のdetailが始点なので、配線口のdetailに配線の始点が埋め込まれているか?
                        dView_Unit.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                                                             (int)enm_LayerDiv.Layer_Piping, Convert.ToInt32(dView_Unit[0]["FloorIndex"]), Convert.ToInt32(dView_Unit[0]["Detail"]));
                        if (dView_Unit.Count == 0) continue;
                    }

                    //配線の始点の配線口から配線の終底まで確認できた
                    if (Convert.ToInt32(dRowCurrent["FloorIndex"]) == Convert.ToInt32(dView_Unit[0]["FloorIndex"]) &&
                        Convert.ToInt32(dRowCurrent["ItemIndex"]) == Convert.ToInt32(dView_Unit[0]["ItemIndex"]))
                    {
                        To_FloorIndex = Convert.ToInt32(dView_Wiring[i]["To_FloorIndex"]);
                        To_ItemIndex = Convert.ToInt32(dView_Wiring[i]["To_ItemIndex"]);
                    }

                    // A To key of (0, 0) is treated as no match. For example, a wire from the
                    // current port with To_FloorIndex 2 and To_ItemIndex 15 makes item 15 on floor
                    // 2 the result, or the item named by its Detail if item 15 is a label.
                    if (To_FloorIndex != 0 || To_ItemIndex != 0)
                    {
                        //終底
                        dView_Unit.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                            (int)enm_LayerDiv.Layer_Piping, To_FloorIndex, To_ItemIndex);

                        if (dView_Unit.Count == 0)
                        {
                            // Resetting both to 0 lets the next wire be tested from a clean state.
                            To_FloorIndex = To_ItemIndex = 0;
                        }
                        else
                        {
                            if (Convert.ToInt32(dView_Unit[0]["Kind"]) == (int)enm_Draw_Kind.Label)
                            {
                                dView_Unit.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                                                                     (int)enm_LayerDiv.Layer_Piping, Convert.ToInt32(dView_Unit[0]["FloorIndex"]), Convert.ToInt32(dView_Unit[0]["Detail"]));        //detailはint型限定
                                
                                if (dView_Unit.Count == 0)
                                {
                                    To_FloorIndex = To_ItemIndex = 0;
                                    continue;
                                }
                            }


                            // The first match ends the scan, so when several wires leave the same
                            // port only the first in view order is followed.
                            if (dView_Unit.Count > 0)
                            {
                                dRowNext = dView_Unit[0].Row;
                                break;
                            }
                        }
                    }

                }

            }

            return dRowNext;
        }

        ///AHUの制御に関する配線チェック(通信機器の制御の有無ではなく、AHUの有無で判断する。)
        private bool Judge_ControllerAirHandUnit()
        {
            // Returns true at once when Check_AirHandUnit finds no air handling unit for
            // Machine.series and Machine.outdoorIndex. Otherwise each wire with two ends that has
            // a Controller end with UnitInfo1 PAC_YG60ECA3 or PAC_IG50ECA flags that controller in
            // a copy of Machine.itemList and fails. A controller on several such wires is added to
            // errorConnectList once per wire.
            bool bResult = true;

            if (Check_AirHandUnit(Machine.series, Machine.outdoorIndex))
            {
                return bResult;
            }

            DataTable dt_all = Machine.itemList.Copy();

            bResult = true;

            //配線本数数えるよ
            foreach (DataRow row in dt_all.Rows)
            {
                if (GetKind(row) != enum_Draw_Kind.Wiring)
                {
                    continue;
                }

                List<DataRow> dRows = GetItem_Connecting(row);

                if (dRows.Count < 2)
                {
                    continue;
                }

                //Indoorの動作モード情報を使えば・・・！(配線の両端の配線口から"配線"までさかのぼる)

                List<DataRow> tmpEndPointItems = new List<DataRow>();
                tmpEndPointItems.Add(GetItem_FromLabel(dRows[0]) ?? dRows[0]);
                tmpEndPointItems.Add(GetItem_FromLabel(dRows[1]) ?? dRows[1]);

                //新AHUと通信の場合、Adapterが必要
                if (GetKind(tmpEndPointItems[0]) == enum_Draw_Kind.Controller ||
                    GetKind(tmpEndPointItems[1]) == enum_Draw_Kind.Controller)
                {
                    // If both ends are controllers, only the first end is checked.
                    DataRow ctrller = GetKind(tmpEndPointItems[0]) == enum_Draw_Kind.Controller ?
                                    tmpEndPointItems[0] : tmpEndPointItems[1];

                    int iResult = Convert.ToInt32(ctrller["UnitInfo1"]);
                    if (iResult == (int)enm_CtrlNo.PAC_YG60ECA3 || iResult == (int)enm_CtrlNo.PAC_IG50ECA)
                    {
                        ctrller["DrawStatus"] = (int)enm_DrawStatus.Error;
                        ctrller["sValue2"] = ((int)enm_ErrorLevel.Error_Layer2).ToString();
                        Get_ControllerName(iResult);
                        // sValue3 gets a fixed English text that does not include the controller's
                        // name.
                        ctrller["sValue3"] = @"RS-485 adapter is needed to connect AHU with System controller.";

                        errorConnectList.Add(ctrller);

                        bResult = false;
                    }
                }
            }

            return bResult;
        }

        private bool Check_AirHandUnit(string sSeries, int iOutdoorIndex)
        {
            // Returns false as soon as one indoor row for the series and outdoor index is an air
            // handling unit per DrawD.IsAirHandlingUnit, and true when none is, including when no
            // row matches; view_D_Indoor is left filtered.
            bool bResult = true;

            view_D_Indoor.RowFilter = string.Format("Series={0} AND Outdr_Index={1}",
                Utils.StringAdd(sSeries), iOutdoorIndex);
            for (int i = 0; i < view_D_Indoor.Count; i++)
            {
                if (DrawD.IsAirHandlingUnit(view_D_Indoor[i]))
                {
                    bResult = false;
                    break;
                }
            }

            return bResult;
        }

        /// <summary>
        /// 通信機器の名称を取得する
        /// </summary>
        /// <param name="pi_CtrlID"></param>
        /// <remarks>
        /// 通信機器の名称を取得する
        /// </remarks>
        /// <returns></returns>
        private string Get_ControllerName(int pi_CtrlID)
        {
            // Maps a controller ID to display text in two steps: CntrllrID to Msg_No in
            // view_M_Controller, then Msg_No to Message in view_M_Language. If either lookup finds
            // nothing, the result is the default "Controller". Both views are left filtered.
            string ps_Name = @"Controller";

            view_M_Controller.RowFilter = string.Format("CntrllrID={0}", pi_CtrlID);
            if (view_M_Controller.Count == 0)
            {
                return ps_Name;
            }

            // Only the first row of each view is used when several match.
            view_M_Language.RowFilter = string.Format("Msg_No={0}",
                Convert.ToInt32(view_M_Controller[0]["Msg_No"]));
            if (view_M_Language.Count == 0)
            {
                ps_Name = @"Controller";
            }
            else
            {
                ps_Name = view_M_Language[0]["Message"].ToString();
            }

            return ps_Name;
        }

    }
}
