/*
 * Works out the construction order of refrigerant pipe rows in Utils._dt_D_DrawItem and splits
 * them into numbered segments wherever a pipe touches a signal amplifier label. GetWiringList
 * drives the process. It reads floors, amplifiers and outdoor units, and sets
 * Machine.OutdrPosition from whether the first outdoor unit sits on the highest floor. It then
 * builds the master Machine.wiringOrderList and walks a list of start rows (outdoor units followed
 * by corners), ordering each floor's pipes and appending them to wiringTable. set_wiringOrderFlag
 * marks each appended pipe in the shared master list, and pipes left unmarked at the end are
 * appended last. check_wiringSAconnect decides when a pipe touches an amplifier, which is what
 * moves the segment count forward.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using GalraTra;

namespace Inst_Draw.Module
{
    public partial class CheckPipingWiring
    {
        #region 냉매배관 시공 순서 체크

        /// <summary>
        /// Builds one WiringOrder per non-deleted Wiring row on the drawing layer with UnitInfo1 =
        /// 1, each starting unplaced (bOrder false) in segment 0. The result becomes the master
        /// list that GetWiringList marks as pipes are placed, so it must be called after
        /// Machine.OutdrPosition is set. An empty list is returned when no pipe matches.
        /// </summary>
        List<WiringOrder> GetWiringOrderList() // 냉매배관별 시공순서 리스트
        {
            List<WiringOrder> wiring_list = new List<WiringOrder>();
            // The sort follows the work direction: position 0 lists floors ascending and position
            // 2 descending, each then by UnitInfo2. Any other value gives an empty sort string, so
            // Select applies no explicit order. Example: with position 2 and pipes on floors 1 and
            // 3, every floor 3 pipe comes first.
            string strSort = Machine.OutdrPosition == 0 ? "FloorIndex ASC, UnitInfo2 ASC" : Machine.OutdrPosition == 2 ? "FloorIndex DESC, UnitInfo2 ASC" : "";
            DataRow[] wiringRow = Utils._dt_D_DrawItem.Select(String.Format("Layer={0} AND Kind={1} AND UnitInfo1=1 AND Delete=0"
                                                            , (int)Layer.Drawing, (int)enum_Draw_Kind.Wiring), strSort);
            for (int i = 0; i < wiringRow.Length; i++)
            {
                WiringOrder add_data = new WiringOrder();
                add_data.wiringItem = wiringRow[i];
                // Every pipe starts unplaced; set_wiringOrderFlag later sets bOrder and the real
                // segment number once the pipe is appended to the result table.
                add_data.bOrder = false;
                add_data.segment = 0;
                wiring_list.Add(add_data);
            }
            return wiring_list;
        }
        /// <summary>
        /// Fills wiringTable with pipe rows in construction order, each with a segment number. The
        /// method returns early with an empty table when there are no series or no outdoor rows. It
        /// also returns early, keeping only the rows added so far, when a start amplifier or
        /// outdoor unit has no label on its floor. Machine.segmentList, Machine.OutdrPosition and
        /// Machine.wiringOrderList are shared state that this method resets or overwrites.
        /// </summary>
        private void GetWiringList(List<string> series_All, int outdoorIndex, out List<DataRow> wiringTable) // 냉매배관별 시공순서 배열
        {
            wiringTable = new List<DataRow>();
            List<CheckItem> add_CheckItem = new List<CheckItem>();
            // The segment list is replaced before the empty-series check, so even the earliest
            // return leaves it as a fresh empty list rather than the previous call's data.
            Machine.segmentList = new List<int>(); // 구간정보
            if (series_All.Count == 0)
                return;

            int loop_no = 1;
            // seg_no is the current segment number. It starts at 0 and only ever increases as
            // pipes that touch amplifiers are met.
            int seg_no = 0;

            List<int> floorIndexList = new List<int>();
            foreach (DataRow row in table_D_FloorDraw.Rows) // 층 정보를 가져옴.
                floorIndexList.Add(Convert.ToInt32(row["FloorIndex"]));
            floorIndexList.Sort();
            int floorLength = floorIndexList.Count;

            string strCom = String.Format("Layer={0} AND Delete=0", (int)Layer.Drawing);
            DataRow[] commRows = Utils._dt_D_DrawItem.Select(strCom, "FloorIndex, Outdoor_Index ASC");

            List<int> hasFloorList = new List<int>();
            foreach (DataRow row in table_D_FloorDraw.Rows)
                hasFloorList.Add(Convert.ToInt32(row["FloorIndex"]));

            // After deduplication and the ascending sort, the last element is the highest floor
            // used, which the direction test below compares against.
            hasFloorList = hasFloorList.Distinct().ToList(); // 중복데이터 제거
            hasFloorList.Sort();

            List<DataRow> outdrRow_wiring = new List<DataRow>(); // 냉매배관을 시작하는 외기

            List<int> outdrList = new List<int>();
            List<int> etcFloor = new List<int>();
            List<int> det_floor = new List<int>();
            List<SignalAmp> signalAmp_list = new List<SignalAmp>();

            //신호증폭기 갯수
            DataRow[] SADrawRows = Utils._dt_D_DrawItem.Select(String.Format("Layer={0} AND Kind={1} AND Delete=0"
                                                                , (int)Layer.Drawing
                                                                , (int)enum_Draw_Kind.Signal_Amplifire), "FloorIndex, ItemIndex ASC");
            // One SignalAmp per amplifier, in floor and then item order, all unconnected with zero
            // lengths. The list's Count later caps how high seg_no may climb.
            if (SADrawRows.Length != 0)
            {
                foreach (DataRow dr in SADrawRows)
                {
                    SignalAmp sa = new SignalAmp();
                    sa.FloorIndex = Convert.ToInt32(dr["FloorIndex"]);
                    sa.ItemIndex = Convert.ToInt32(dr["ItemIndex"]);
                    sa.Connect = false;
                    sa.In_Length = 0;
                    sa.Out_Length = 0;
                    signalAmp_list.Add(sa);
                }
            }

            // 시공해야 하는 냉매배관 리스트
            List<WiringOrder> wiringOrderList = new List<WiringOrder>();

            // 다른층까지 이어지는 냉배배관 체크
            List<OtherFloor_Wiring> otherFloor_wiring_Column = new List<OtherFloor_Wiring>();
            List<OtherFloor_Wiring> otherFloor_wiring_Row = new List<OtherFloor_Wiring>();
            // get_OtherFloorList supplies the pipes that continue to other floors through its out
            // lists. The empty lists created just above are replaced by its outputs.
            List<OtherFloor> otherFloor_List = get_OtherFloorList(signalAmp_list, out otherFloor_wiring_Row, out otherFloor_wiring_Column);

            string strInst_Group_B = "";
            foreach (string series in series_All)
            {
                // When the series list contains V2, outdoor units are restricted to UnitInfo1 of 0
                // or 1. A repeated V2 entry appends the same clause again, which selects the same
                // rows because the conditions are joined by AND.
                if (series == enm_Series.V2.ToString())
                    strInst_Group_B += " AND (UnitInfo1 = 1 OR UnitInfo1 = 0)";
            }

            strCom = String.Format("Layer={0} AND Kind={1} {2} AND Delete=0", (int)Layer.Drawing, (int)enum_Draw_Kind.Outdoor, strInst_Group_B);
            // Outdoor units are sorted by floor and then Outdoor_Index, so element 0 is the
            // lowest-floor unit with the smallest index. Without any outdoor unit there is no
            // place to start ordering, hence the return.
            DataRow[] outdrRows = Utils._dt_D_DrawItem.Select(strCom, "FloorIndex, Outdoor_Index ASC");
            if (outdrRows.Length == 0)
                return;

            DataRow outdrRow = outdrRows[0];
            int tmpInt = Convert.ToInt32(outdrRow["FloorIndex"]);


            #region 시공순서 체크

            // Position 0 means work proceeds upward from the lowest floor. It becomes 2, meaning
            // downward, only when the first outdoor unit's floor equals the highest floor in use.
            Machine.OutdrPosition = 0;
            // This indexes the last element of the deduplicated, sorted list, which is the
            // highest floor.
            // Example: floors {1,2,3} give a count of 3, and index 2 is floor 3.
            if (tmpInt == hasFloorList[hasFloorList.Count - 1])
            {
                Machine.OutdrPosition = 2;
                // The comparison b - a sorts descending. Example: {1,2,3} becomes {3,2,1},
                // matching the downward work direction.
                hasFloorList.Sort((a, b) => b - a); // 내림차 정렬.
            }

            // This must follow the direction decision, because GetWiringOrderList reads
            // Machine.OutdrPosition to sort the master list that is marked during the walk below.
            Machine.wiringOrderList = this.GetWiringOrderList();

            string strInst_GroupB = Machine.OutdrPosition == 0 ? "FloorIndex ASC" : Machine.OutdrPosition == 2 ? "FloorIndex DESC" : "";

            strCom = String.Format("Layer={0} AND Kind={1} AND Delete=0", (int)Layer.Drawing, (int)enum_Draw_Kind.Corner);
            DataRow[] labelRow = Utils._dt_D_DrawItem.Select(strCom, strInst_GroupB);

            #region 다른층 외기 체크
            #region 외기 초기화
            for (int i = 0; i < hasFloorList.Count; i++)
            {
                outdrList.Add(hasFloorList[i]);
            }
            #endregion 외기 초기화

            etcFloor.Add(tmpInt);

            List<SA_Wiring> tmp_SA = new List<SA_Wiring>();

            DataRow tmpFromRow_LR = null;
            // tmpFromRow_LR remembers the amplifier whose labelled pipe leads back to an outdoor
            // or indoor unit. bFindOutdoor ends the label and amplifier loops as soon as such an
            // amplifier is found.
            bool bFindOutdoor = false;
            #region 신호증폭기 냉매배관 찾기
            // For each amplifier in floor and item order, the search takes every label on the same
            // floor whose Detail equals the amplifier's ItemIndex. It then takes the pipes that
            // start or end at that label, and the items at both ends of each pipe, to record the
            // pipes attached on the amplifier's From and To sides.
            if (SADrawRows.Length != 0)
            {
                foreach (DataRow sa in SADrawRows)
                {
                    det_floor.Add(Convert.ToInt32(sa["FloorIndex"]));

                    // 연결되어있는 냉매 정보
                    SA_Wiring item = new SA_Wiring();
                    item.From_ItemIndex = -1;
                    // -1 means no pipe was found on that side yet. The record is kept only when at
                    // least one side was filled.
                    item.To_ItemIndex = -1;
                    item.FloorIndex = Convert.ToInt32(sa["FloorIndex"]);
                    item.ItemIndex = Convert.ToInt32(sa["ItemIndex"]);

                    // 신호증폭기 찾기(FromLabel, ToLabel)
                    DataRow[] labelRow2 = Utils._dt_D_DrawItem.Select(String.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND Detail={3} AND Delete=0"
                    , (int)Layer.Drawing, Convert.ToInt32(sa["FloorIndex"])
                    , (int)enum_Draw_Kind.Label, Convert.ToInt32(sa["ItemIndex"])));

                    if (labelRow2.Length != 0)
                    {
                        for (int i = 0; i < labelRow2.Length; i++) //좌/우 Label 
                        {
                            DataRow labelRow2s = labelRow2[i];

                            // 화살표 체크
                            DataRow wiringRow_S = null;
                            // This query matches any kind of item whose From_ItemIndex or
                            // To_ItemIndex points at the label, so rows that are not Wiring are
                            // filtered out just below.
                            DataRow[] wiringRows_S = Utils._dt_D_DrawItem.Select(String.Format("Layer={0} AND FloorIndex={1} AND (From_ItemIndex={2} OR To_ItemIndex={2}) AND Delete=0"
                            , (int)Layer.Drawing, Convert.ToInt32(labelRow2s["FloorIndex"]), Convert.ToInt32(labelRow2s["ItemIndex"])));
                            if (wiringRows_S.Length != 0)
                            {
                                for (int j = 0; j < wiringRows_S.Length; j++) // 화살표
                                {
                                    wiringRow_S = wiringRows_S[j];
                                    if (GetKind(wiringRow_S) == enum_Draw_Kind.Wiring)//화살표
                                    {
                                        // Outdoor_Index is overwritten by each matching pipe, so
                                        // the record keeps the index of the last pipe examined.
                                        item.Outdoor_Index = Convert.ToInt32(wiringRow_S["Outdoor_Index"]);

                                        DataRow wiringRow_L = null;
                                        // Looks up the two end items of this pipe by their
                                        // ItemIndex on the label's floor. No sort is given, so the
                                        // order of the two results follows the table.
                                        DataRow[] wiringRows_L = Utils._dt_D_DrawItem.Select(String.Format("Layer={0} AND FloorIndex={1} AND (ItemIndex={2} OR ItemIndex={3}) AND Delete=0"
                                        , (int)Layer.Drawing, Convert.ToInt32(labelRow2s["FloorIndex"])
                                        , Convert.ToInt32(wiringRow_S["From_ItemIndex"]), Convert.ToInt32(wiringRow_S["To_ItemIndex"])));

                                        if (wiringRows_L.Length > j)
                                        {
                                            // Here the pipe index j is used to index the
                                            // label-query result, not a separate counter. Only
                                            // element j of wiringRows_L is examined, and the pipe
                                            // is skipped if that result has fewer than j+1 rows.
                                            wiringRow_L = wiringRows_L[j]; // 라벨
                                            if (GetKind(wiringRow_L) == enum_Draw_Kind.Label)
                                            {
                                                // A pipe that starts at this label fills the From
                                                // side, taking the first match. Its fValue1 length
                                                // is rounded to one decimal, for example 12.34
                                                // becomes 12.3.
                                                DataRow[] labelRows = Utils._dt_D_DrawItem.Select(String.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND From_ItemIndex={3} AND Delete=0"
                                                    , (int)Layer.Drawing, Convert.ToInt32(labelRow2s["FloorIndex"])
                                                    , (int)enum_Draw_Kind.Wiring
                                                    , Convert.ToInt32(labelRow2s["ItemIndex"])));
                                                if (labelRows.Length != 0)
                                                {
                                                    item.From_LabelIndex = Convert.ToInt32(labelRow2s["ItemIndex"]);
                                                    item.From_ItemIndex = Convert.ToInt32(labelRows[0]["ItemIndex"]);
                                                    item.From_wiringItem = labelRows[0];
                                                    item.From_length = Math.Round(Convert.ToDouble(labelRows[0]["fValue1"]), 1);
                                                }
                                                // A pipe that ends at this label fills the To side
                                                // in the same way. Both sides can be filled from a
                                                // single label when pipes both start and end there.
                                                labelRows = Utils._dt_D_DrawItem.Select(String.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND To_ItemIndex={3} AND Delete=0"
                                                    , (int)Layer.Drawing, Convert.ToInt32(labelRow2s["FloorIndex"])
                                                    , (int)enum_Draw_Kind.Wiring
                                                    , Convert.ToInt32(labelRow2s["ItemIndex"])));
                                                if (labelRows.Length != 0)
                                                {
                                                    item.To_LabelIndex = Convert.ToInt32(labelRow2s["ItemIndex"]);
                                                    item.To_ItemIndex = Convert.ToInt32(labelRows[0]["ItemIndex"]);
                                                    item.To_wiringItem = labelRows[0];
                                                    item.To_length = Math.Round(Convert.ToDouble(labelRows[0]["fValue1"]), 1);
                                                }

                                                if (item.From_ItemIndex != -1 || item.To_ItemIndex != -1)
                                                    tmp_SA.Add(item);

                                                #region 좌/우 Row별 외기 체크

                                                // Resolves the item that owns the end label. If that
                                                // item is an outdoor or indoor unit, the current
                                                // amplifier is remembered as the one fed from a
                                                // unit, and the search stops.
                                                DataRow fromLabelRow = GetItem_FromLabel(wiringRow_L);
                                                if (fromLabelRow != null)
                                                {
                                                    if (GetKind(fromLabelRow) == enum_Draw_Kind.Outdoor || GetKind(fromLabelRow) == enum_Draw_Kind.Indoor)
                                                    {
                                                        tmpFromRow_LR = sa;
                                                        strCom = Machine.OutdrPosition == 0 ? String.Format("Layer={0} AND FloorIndex > {1} AND Kind={2} AND Delete=0"
                                                            , (int)Layer.Drawing, item.FloorIndex
                                                            , (int)enum_Draw_Kind.Corner) : Machine.OutdrPosition == 2 ? String.Format("Layer={0} AND FloorIndex < {1} AND Kind={2} AND Delete=0"
                                                            , (int)Layer.Drawing, item.FloorIndex
                                                            , (int)enum_Draw_Kind.Corner) : "";
                                                        strInst_GroupB = "";
                                                        bFindOutdoor = true;
                                                        // This break leaves only the pipe loop. The
                                                        // bFindOutdoor checks after the label loop and the
                                                        // amplifier loop carry the exit outward.
                                                        break;
                                                    }

                                                }
                                                #endregion 좌/우별 Row
                                            }
                                        }
                                    }
                                }
                            }
                            if (bFindOutdoor)
                                break;
                        }
                    }
                    if (bFindOutdoor)
                        break;
                }

            }

            #endregion 신호증폭기 냉매배관 찾기

            if (loop_no == 2)
            {
                for (int i = 0; i < outdrRows.Length; i++) //외기
                {
                    if (outdrRows[i] != null)
                        outdrRow_wiring.Add(outdrRows[i]);
                    if (tmpFromRow_LR != null &&
                        i + 1 < outdrRows.Length && tmpFromRow_LR != null)
                    {
                        outdrRow_wiring.Add(tmpFromRow_LR);
                    }
                }
            }
            else
            {
                // The start rows are each outdoor unit followed by every corner, with the corners
                // sorted in the work direction; the existing note marks this sort as required.
                // Example: outdoors O1, O2 and corners C1, C2 produce O1, C1, C2, O2, C1, C2.
                strInst_GroupB = Machine.OutdrPosition == 0 ? "FloorIndex ASC" : Machine.OutdrPosition == 2 ? "FloorIndex DESC" : ""; // 이거 꼭 넣어줘야함
                DataRow[] cornerRows = Utils._dt_D_DrawItem.Select(String.Format("Layer={0} AND Kind={1} AND Delete=0"
                , (int)Layer.Drawing
                , (int)enum_Draw_Kind.Corner), strInst_GroupB);

                for (int i = 0; i < outdrRows.Length; i++) //외기
                {
                    outdrRow = outdrRows[i];
                    outdrRow_wiring.Add(outdrRow);

                    for (int j = 0; j < cornerRows.Length; j++)
                    {
                        DataRow cornerRow = cornerRows[j];
                        outdrRow_wiring.Add(cornerRow);
                    }
                }
            }

            // Distinct compares DataRow references, so the repeated corner rows collapse to their
            // first occurrence. Example: O1, C1, C2, O2, C1, C2 becomes O1, C1, C2, O2.
            outdrRow_wiring = outdrRow_wiring.Distinct().ToList();

            // 냉매배관 시공순위.
            get_RB_wiringItem();

            DataRow frontRow = Utils._dt_D_DrawItem.NewRow();
            // outdoorNo carries the last outdoor unit's Outdoor_Index forward. Corner rows that
            // follow that unit then query pipes belonging to it.
            int outdoorNo = 1;
            bool bCheckSA = false;

            List<DataRow> targetList = new List<DataRow>();

            // Walks the start rows in order. For each one, its floor's pipes are ordered from that
            // row, segment numbers are assigned, and the pipes are appended to the result.
            for (int i = 0; i < outdrRow_wiring.Count; i++)
            {
                DataRow sourceRow = Utils._dt_D_DrawItem.NewRow();
                sourceRow = outdrRow_wiring[i];
                int soFloor = Convert.ToInt32(sourceRow["FloorIndex"]);

                // Only outdoor rows change outdoorNo. Example: O1 with Outdoor_Index 1 followed by
                // C1 makes C1's pipe query use Outdoor_Index=1.
                outdoorNo = GetKind(sourceRow) == enum_Draw_Kind.Outdoor ? Convert.ToInt32(sourceRow["Outdoor_Index"]) : outdoorNo;
                // Rows of kind Drawing are skipped entirely.
                if (GetKind(sourceRow) != enum_Draw_Kind.Drawing)
                {
                    frontRow = null;
                    if (GetKind(sourceRow) == enum_Draw_Kind.Signal_Amplifire)
                    {
                        // For an amplifier, the start label is the first label whose Detail
                        // matches the amplifier, sorted in the work direction and then by
                        // ItemIndex. If the amplifier has no label, the whole method returns with
                        // only the rows added so far.
                        strCom = String.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND Detail={3} AND Delete=0"
                        , (int)Layer.Drawing, soFloor
                        , (int)enum_Draw_Kind.Label, Convert.ToInt32(sourceRow["ItemIndex"]));

                        strInst_GroupB = Machine.OutdrPosition == 0 ? "FloorIndex ASC, ItemIndex ASC" : Machine.OutdrPosition == 2 ? "FloorIndex DESC, ItemIndex ASC" : ""; // 이거 꼭 넣어줘야함

                        DataRow[] labelRows = Utils._dt_D_DrawItem.Select(strCom, strInst_GroupB);
                        if (labelRows.Length != 0)
                            frontRow = labelRows[0];
                        else
                            return;
                    }
                    else if (GetKind(sourceRow) == enum_Draw_Kind.Outdoor)
                    {
                        strCom = String.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND Detail={3} AND Delete=0"
                        , (int)Layer.Drawing, soFloor
                        , (int)enum_Draw_Kind.Label, Convert.ToInt32(sourceRow["ItemIndex"]));

                        strInst_GroupB = Machine.OutdrPosition == 0 ? "FloorIndex ASC, ItemIndex ASC" : Machine.OutdrPosition == 2 ? "FloorIndex DESC, ItemIndex ASC" : ""; // 이거 꼭 넣어줘야함
                        DataRow[] labelRows = Utils._dt_D_DrawItem.Select(strCom, strInst_GroupB);
                        if (labelRows.Length != 0)
                        {
                            // When there is more than one outdoor unit and targetList is still
                            // empty, a label whose text is "T" is preferred. Otherwise, or when
                            // none has that text, the first label is used.
                            if (outdrRows.Length > 1 && targetList.Count == 0)
                            {
                                for (int j = 0; j < labelRows.Length; j++)
                                {
                                    if (GetLabelText(labelRows[j]) == "T")
                                    {
                                        frontRow = labelRows[j];
                                        break;
                                    }
                                }
                            }
                            if (frontRow == null)
                                frontRow = labelRows[0];
                        }
                        else
                            return;
                    }
                    else
                        frontRow = sourceRow;

                    // Selects pipes on the start row's floor that belong to the current outdoor
                    // number, with UnitInfo1 = 1, ordered by UnitInfo2. set_OrderWiringList then
                    // orders them from the start row.
                    strCom = String.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND UnitInfo1=1 AND Outdoor_Index={3} AND Delete=0"
                    , (int)Layer.Drawing, soFloor
                    , (int)enum_Draw_Kind.Wiring, outdoorNo);


                    strInst_GroupB = Machine.OutdrPosition == 0 ? "FloorIndex ASC, UnitInfo2 ASC" : Machine.OutdrPosition == 2 ? "FloorIndex DESC, UnitInfo2 ASC" : ""; // 이거 꼭 넣어줘야함

                    // 냉매배관 정보
                    DataRow[] wiringRows = Utils._dt_D_DrawItem.Select(strCom, strInst_GroupB);
                    #region 냉매배관
                    wiringOrderList = set_OrderWiringList(sourceRow, wiringRows);
                    #endregion 냉매배관 

                    #region 다른 층 외기 사용
                    if (frontRow == null)
                    {
                        if (!bCheckSA && GetKind(sourceRow) == enum_Draw_Kind.Outdoor)
                        {
                            strCom = String.Format("Layer={0} AND FloorIndex<>{1} AND Kind={2} AND Outdoor_Index={3} AND UnitInfo1=1 " +
                                " AND Delete=0", (int)Layer.Drawing, soFloor
                            , (int)enum_Draw_Kind.Wiring, outdoorNo);
                            strInst_GroupB = Machine.OutdrPosition == 0 ? "FloorIndex ASC, UnitInfo2 ASC" : Machine.OutdrPosition == 2 ? "FloorIndex DESC, UnitInfo2 ASC" : "";
                            DataRow[] dr = Utils._dt_D_DrawItem.Select(strCom, strInst_GroupB);
                            if (dr.Length != 0)
                            {
                                bool bOhterFloor = false;
                                for (int j = 0; j < dr.Length; j++)
                                {
                                    int floorIndex = Convert.ToInt32(dr[j]["FloorIndex"]);
                                    int itemIndex = Convert.ToInt32(dr[j]["ItemIndex"]);
                                    for (int k = 0; k < otherFloor_List.Count; k++)
                                    {
                                        if (otherFloor_List[k].FloorIndex == floorIndex)
                                        {
                                            for (int l = 0; l < otherFloor_List[k].WiringCount; l++)
                                            {
                                                // Matches the candidate pipe against the cross-floor
                                                // column list by floor and item index. The inner
                                                // loop runs over the WiringCount recorded for that
                                                // floor.
                                                if (otherFloor_wiring_Column[l].FloorIndex == floorIndex &&
                                                    otherFloor_wiring_Column[l].WiringItemIndex == itemIndex)
                                                {
                                                    DataRow tmp_wiringRow = dr[j];
                                                    wiringOrderList = new List<WiringOrder>();
                                                    get_OrderWiringList(tmp_wiringRow, dr, out wiringOrderList);

                                                    DataRow target_row = Utils._dt_D_DrawItem.NewRow();
                                                    // get_check_Item picks the first start row on the
                                                    // same floor as the first ordered pipe. That row
                                                    // then replaces sourceRow and soFloor for the rest
                                                    // of this pass.
                                                    frontRow = get_check_Item(wiringOrderList, outdrRow_wiring, out target_row);

                                                    if (target_row != null)
                                                    {
                                                        sourceRow = target_row;
                                                        soFloor = Convert.ToInt32(sourceRow["FloorIndex"]);

                                                        outdoorNo = GetKind(sourceRow) == enum_Draw_Kind.Outdoor ? Convert.ToInt32(sourceRow["Outdoor_Index"]) : outdoorNo;
                                                    }

                                                    bOhterFloor = true;
                                                    break;
                                                }
                                            }
                                            if (bOhterFloor)
                                                break;
                                        }
                                    }
                                    if (bOhterFloor)
                                        break;
                                }
                                if (!bOhterFloor)
                                {
                                    wiringRows = dr;

                                    wiringOrderList = set_OrderWiringList(sourceRow, wiringRows);
                                }

                                bCheckSA = true;
                            }
                        }
                        else if (GetKind(sourceRow) == enum_Draw_Kind.Signal_Amplifire)
                        {
                            strCom = String.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND Outdoor_Index={3} AND UnitInfo1=1 " +
                                " AND Delete=0", (int)Layer.Drawing, soFloor
                            , (int)enum_Draw_Kind.Wiring, outdoorNo);
                            // For an amplifier start, the floor is fixed by the query, so sorting
                            // by UnitInfo2 alone gives the pipe order along the run.
                            strInst_GroupB = "UnitInfo2 ASC";
                            wiringRows = Utils._dt_D_DrawItem.Select(strCom, strInst_GroupB);

                            wiringOrderList = set_OrderWiringList(sourceRow, wiringRows);

                            bCheckSA = false;
                        }
                    }
                    #endregion

                    // When nothing is ordered from this start row, the loop moves on to the next
                    // one. The break on the last row ends the loop exactly as continue would.
                    if (wiringOrderList.Count == 0)
                    {
                        if (i + 1 >= outdrRow_wiring.Count)
                            break;
                        continue;
                    }

                    for (int j = 0; j < wiringOrderList.Count; j++)
                    {
                        DataRow wiringOrder_wiringitem = wiringOrderList[j].wiringItem;

                        // 신호증폭기 냉매배관 연결 체크
                        DataRow orderSA_FromItem, orderSA_ToItem;
                        // The segment advances only for a pipe that touches an amplifier. On a
                        // later pipe of the same list, the previous pipe must also touch one and
                        // seg_no must stay below the amplifier count. On the first pipe of any
                        // start row after the first, it advances with no cap. Example: with one
                        // amplifier at i = 0 and pipes p0, p1, p2 where p1 and p2 touch it, p0 and
                        // p1 get segment 0 and p2 gets segment 1.
                        if (check_wiringSAconnect(wiringOrder_wiringitem, out orderSA_FromItem, out orderSA_ToItem) != 0)
                        {
                            if ((i == 0 && j > 0) || i > 0)
                            {
                                if (j > 0) //(i==0 && j>0) 처음은 0이 아니면 오더 순서가 변화
                                {
                                    DataRow orderSA_FromItem2, orderSA_ToItem2;
                                    DataRow wiringItem = wiringOrderList[j - 1].wiringItem;
                                    if (check_wiringSAconnect(wiringItem, out orderSA_FromItem2, out orderSA_ToItem2) != 0 && seg_no < signalAmp_list.Count)
                                        seg_no += 1;
                                }
                                else if (i > 0 && j == 0) // 예외 예외 (첫번째 층이 아닌 층일 때)
                                    seg_no += 1;
                            }
                        }

                        // add_WiringTable appends the pipe with its segment number. The check-item
                        // list is passed in and replaced by its out value on every call.
                        wiringTable = add_WiringTable(wiringTable, wiringOrder_wiringitem, seg_no, add_CheckItem, out add_CheckItem);
                        // Marks the pipe as placed in both the master list and this start row's
                        // list. This keeps the final pass from appending the pipe a second time.
                        Machine.wiringOrderList = set_wiringOrderFlag(Machine.wiringOrderList, wiringOrder_wiringitem, seg_no, wiringOrderList, out wiringOrderList);
                    }

                    // The last start row always ends the walk after its pipes are appended.
                    if (i + 1 >= outdrRow_wiring.Count)
                        break;
                }
                else
                    continue;
            }

            // Every pipe in the master list that was never reached is appended after the walk, in
            // the master list's order and with the final seg_no.
            for (int i = 0; i < Machine.wiringOrderList.Count; i++)
            {
                WiringOrder tmp_wiringOrder = Machine.wiringOrderList[i];
                DataRow tmp_wiringItem = tmp_wiringOrder.wiringItem;
                if (!tmp_wiringOrder.bOrder)
                {
                    wiringTable = add_WiringTable(wiringTable, tmp_wiringItem, seg_no, add_CheckItem, out add_CheckItem);
                }
            }

            #endregion

            #endregion
        }

        /// <summary>
        /// 신호증폭기에 연결된 냉매배관 체크
        /// </summary>
        /// <param name="wiringItem"></param>
        /// <param name="From_item"></param>에 연결된 잠치
        /// <param name="To_item"></param>에 연결된 잠치
        /// <returns>1 -> 좌에서 신호증폭기에 연결, 2 -> 우에서 신호증폭기에 연결, 0 -> 연결되지 않음</returns>
        private int check_wiringSAconnect(DataRow wiringItem, out DataRow From_item, out DataRow To_item)
        {
            // Checks the From end of the pipe first. The To end is looked up only when the From
            // end is not an amplifier label, so a pipe with amplifiers at both ends returns 1 and
            // To_item stays null. Each end counts only when it is a Label whose owning item, found
            // through GetItem_FromLabel, is a Signal_Amplifire.
            int check_type = 0; //1 -> 좌에서 신호증폭기에 연결, 2 -> 우에서 신호증폭기에 연결, 0 -> 연결되지 않음
            From_item = null;
            To_item = null;
            string strSelect = String.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0", (int)Layer.Drawing
            , Convert.ToInt32(wiringItem["FloorIndex"]), Convert.ToInt32(wiringItem["From_ItemIndex"]));

            DataRow[] labelItemRows = Utils._dt_D_DrawItem.Select(strSelect);
            if (labelItemRows.Length != 0)
            {
                // From_item is set to any item found at the From end, even when it is not an
                // amplifier label, so callers can read it regardless of the returned code.
                From_item = labelItemRows[0];
                if (GetKind(From_item) == enum_Draw_Kind.Label && GetKind(GetItem_FromLabel(From_item)) == enum_Draw_Kind.Signal_Amplifire)
                {
                    check_type = 1;
                }
            }

            if (check_type == 0)
            {
                strSelect = String.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0", (int)Layer.Drawing
                , Convert.ToInt32(wiringItem["FloorIndex"]), Convert.ToInt32(wiringItem["To_ItemIndex"]));

                labelItemRows = Utils._dt_D_DrawItem.Select(strSelect);
                if (labelItemRows.Length != 0)
                {
                    // To_item is filled only when the From end did not already match.
                    To_item = labelItemRows[0];
                    if (GetKind(To_item) == enum_Draw_Kind.Label && GetKind(GetItem_FromLabel(To_item)) == enum_Draw_Kind.Signal_Amplifire)
                    {
                        check_type = 2;
                    }
                }
            }

            return check_type;
        }

        /// <summary>
        /// Runs the given query and adds rows to targetList, returning the same list it was passed.
        /// With same_floor, the rows are reduced pairwise through Check_OtherFloorForeItem,
        /// carrying each result forward as the running winner, and only the final winner is added
        /// when it is not null. Example: rows A, B, C give Check(Check(A, B), C). Otherwise every
        /// returned row is added in query order.
        /// </summary>
        private List<DataRow> set_targetSA(bool same_floor, string strSelect, string strSort, SA_Wiring SA_wiringItem, List<DataRow> targetList)
        {
            DataRow targetSARow = null;
            DataRow[] targetRows = Utils._dt_D_DrawItem.Select(strSelect, strSort);

            if (same_floor)
            {
                if (targetRows.Length > 1)
                {
                    DataRow tmpFirst = targetRows[0];
                    for (int i = 0; i < targetRows.Length; i++)
                    {
                        if (i > 0)
                        {
                            DataRow compRow = targetRows[i];
                            targetSARow = Check_OtherFloorForeItem(tmpFirst, compRow);
                            tmpFirst = targetSARow;
                        }
                    }
                }
                else
                    targetSARow = targetRows[0];

                if (targetSARow != null)
                    targetList.Add(targetSARow);
            }
            else
            {
                if (targetRows.Length != 0)
                {
                    for (int i = 0; i < targetRows.Length; i++)
                        targetList.Add(targetRows[i]);
                }
            }

            return targetList;
        }

        /// <summary>
        /// Finds the first entry whose FloorIndex and ItemIndex equal the pipe's, in the master
        /// list and in the current list, and sets its bOrder to true and its segment to segment_no.
        /// Each entry is written back by index, so the change holds even if WiringOrder is a value
        /// type. Only the first match in each list is changed. The return value is the same master
        /// list reference, and the out parameter is the same list as wiringOrderTable.
        /// </summary>
        private List<WiringOrder> set_wiringOrderFlag(List<WiringOrder> wiringOrderList, DataRow wiringItem, int segment_no
                                                                , List<WiringOrder> wiringOrderTable, out List<WiringOrder> out_wiringOrderTable)
        {
            out_wiringOrderTable = wiringOrderTable;

            List<WiringOrder> tmp_totalWiringOrderList = wiringOrderList;
            for (int i = 0; i < tmp_totalWiringOrderList.Count; i++)
            {
                WiringOrder tmp_wiringOrder = new WiringOrder();
                tmp_wiringOrder = tmp_totalWiringOrderList[i];

                if (Convert.ToInt32(tmp_wiringOrder.wiringItem["FloorIndex"]) == Convert.ToInt32(wiringItem["FloorIndex"])
                    && Convert.ToInt32(tmp_wiringOrder.wiringItem["ItemIndex"]) == Convert.ToInt32(wiringItem["ItemIndex"]))
                {
                    tmp_wiringOrder.bOrder = true;
                    tmp_wiringOrder.segment = segment_no;
                    tmp_totalWiringOrderList[i] = tmp_wiringOrder;
                    break;
                }
            }

            // The same marking is applied to the current start row's list, so both lists agree on
            // which pipes have been placed.
            for (int i = 0; i < out_wiringOrderTable.Count; i++)
            {
                WiringOrder tmp_wiringOrder = new WiringOrder();
                tmp_wiringOrder = out_wiringOrderTable[i];

                if (Convert.ToInt32(tmp_wiringOrder.wiringItem["FloorIndex"]) == Convert.ToInt32(wiringItem["FloorIndex"])
                    && Convert.ToInt32(tmp_wiringOrder.wiringItem["ItemIndex"]) == Convert.ToInt32(wiringItem["ItemIndex"]))
                {
                    tmp_wiringOrder.bOrder = true;
                    tmp_wiringOrder.segment = segment_no;
                    out_wiringOrderTable[i] = tmp_wiringOrder;
                    break;
                }
            }

            return tmp_totalWiringOrderList;
        }

        /// <summary>
        /// Returns false at the first entry that is still unplaced, and true otherwise. An empty
        /// list therefore returns true.
        /// </summary>
        private bool check_wiringOrder(List<WiringOrder> wiringOrderTable)
        {
            bool tmp_bCheck = true;

            for (int i = 0; i < wiringOrderTable.Count; i++)
            {
                if (!wiringOrderTable[i].bOrder)
                {
                    tmp_bCheck = false;
                    break;
                }
            }

            return tmp_bCheck;
        }

        /// <summary>
        /// Builds an RB_Wiring record for each RB item, taken in floor and then UnitInfo1 order, by
        /// following its labels to attached pipes and then to the items at both pipe ends.
        /// labelCheck alternates between two steps and keeps its value across RB items. At 0, a "T"
        /// label whose end label starts a pipe fills the From side and switches to 1. At 1, a "T"
        /// label fills the To side from a pipe ending at the end label, switches back to 0 when
        /// found, and adds the record.
        /// </summary>
        private List<RB_Wiring> get_RB_wiringItem()
        {
            List<RB_Wiring> tmp_wiringOrderList = new List<RB_Wiring>();
            DataRow[] rbRows = Utils._dt_D_DrawItem.Select(String.Format("Layer={0} AND Kind={1} AND Delete=0"
                                                        , (int)Layer.Drawing, (int)enum_Draw_Kind.RB), "FloorIndex, UnitInfo1 ASC");
            if (rbRows.Length != 0)
            {
                int labelCheck = 0;
                foreach (DataRow rb in rbRows)
                {
                    RB_Wiring tmp_rb_wiring = new RB_Wiring();
                    tmp_rb_wiring.FloorIndex = Convert.ToInt32(rb["FloorIndex"]);
                    tmp_rb_wiring.ItemIndex = Convert.ToInt32(rb["ItemIndex"]);

                    DataRow[] labelRow2 = Utils._dt_D_DrawItem.Select(String.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND Detail={3} AND Delete=0"
                    , (int)Layer.Drawing, Convert.ToInt32(rb["FloorIndex"])
                    , (int)enum_Draw_Kind.Label, Convert.ToInt32(rb["ItemIndex"])));

                    if (labelRow2.Length != 0)
                    {
                        for (int i = 0; i < labelRow2.Length; i++)
                        {
                            DataRow labelRow2s = labelRow2[i];
                            DataRow wiringRow_S = null;
                            DataRow[] wiringRows_S = Utils._dt_D_DrawItem.Select(String.Format("Layer={0} AND FloorIndex={1} AND (From_ItemIndex={2} OR To_ItemIndex={2}) AND Delete=0"
                            , (int)Layer.Drawing, Convert.ToInt32(labelRow2s["FloorIndex"]), Convert.ToInt32(labelRow2s["ItemIndex"])));
                            if (wiringRows_S.Length != 0)
                            {
                                for (int j = 0; j < wiringRows_S.Length; j++) // 화살표
                                {
                                    wiringRow_S = wiringRows_S[j];
                                    if (GetKind(wiringRow_S) == enum_Draw_Kind.Wiring)//화살표
                                    {
                                        // Outdoor_Index is overwritten by each matching pipe, so
                                        // the record keeps the last one seen.
                                        tmp_rb_wiring.Outdoor_Index = Convert.ToInt32(wiringRow_S["Outdoor_Index"]);

                                        DataRow labelRow_L = null;
                                        DataRow[] labelRows_L = Utils._dt_D_DrawItem.Select(String.Format("Layer={0} AND FloorIndex={1} AND (ItemIndex={2} OR ItemIndex={3}) AND Delete=0"
                                        , (int)Layer.Drawing, Convert.ToInt32(labelRow2s["FloorIndex"])
                                        , Convert.ToInt32(wiringRow_S["From_ItemIndex"]), Convert.ToInt32(wiringRow_S["To_ItemIndex"])));

                                        if (labelRows_L.Length != 0)
                                        {
                                            for (int k = 0; k < labelRows_L.Length; k++)
                                            {
                                                labelRow_L = labelRows_L[k]; // 라벨
                                                if (GetKind(labelRow_L) == enum_Draw_Kind.Label)
                                                {
                                                    if (labelCheck == 0)
                                                    {
                                                        // The "T" test is applied to the RB's own label,
                                                        // while the pipe lookup uses the end label's
                                                        // ItemIndex.
                                                        if (GetLabelText(labelRow2s) == "T")
                                                        {
                                                            DataRow[] checkRows = Utils._dt_D_DrawItem.Select(String.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND From_ItemIndex={3} AND Delete=0"
                                                            , (int)Layer.Drawing, Convert.ToInt32(labelRow2s["FloorIndex"])
                                                            , (int)enum_Draw_Kind.Wiring, Convert.ToInt32(labelRow_L["ItemIndex"])));
                                                            if (checkRows.Length != 0)
                                                            {
                                                                tmp_rb_wiring.From_LabelIndex = Convert.ToInt32(labelRow2s["ItemIndex"]);
                                                                tmp_rb_wiring.From_ItemIndex = Convert.ToInt32(checkRows[0]["ItemIndex"]);
                                                                tmp_rb_wiring.From_wiringItem = checkRows[0];
                                                                tmp_rb_wiring.From_length = Math.Round(Convert.ToDouble(checkRows[0]["fValue1"]), 1);

                                                                labelCheck = 1;
                                                            }
                                                        }
                                                    }
                                                    else if (GetLabelText(labelRow2s) == "T")
                                                    {
                                                        DataRow[] checkRows = Utils._dt_D_DrawItem.Select(String.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND To_ItemIndex={3} AND Delete=0"
                                                        , (int)Layer.Drawing, Convert.ToInt32(labelRow2s["FloorIndex"])
                                                        , (int)enum_Draw_Kind.Wiring, Convert.ToInt32(labelRow_L["ItemIndex"])));
                                                        if (checkRows.Length != 0)
                                                        {
                                                            tmp_rb_wiring.To_LabelIndex = Convert.ToInt32(labelRow2s["ItemIndex"]);
                                                            tmp_rb_wiring.To_ItemIndex = Convert.ToInt32(checkRows[0]["ItemIndex"]);
                                                            tmp_rb_wiring.To_wiringItem = checkRows[0];
                                                            tmp_rb_wiring.To_length = Math.Round(Convert.ToDouble(checkRows[0]["fValue1"]), 1);

                                                            labelCheck = 0;
                                                        }

                                                        // The record is added whenever the To step runs on a
                                                        // "T" label, even when no ending pipe was found and
                                                        // labelCheck stays at 1.
                                                        tmp_wiringOrderList.Add(tmp_rb_wiring);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return tmp_wiringOrderList;
        }

        /// <summary>
        /// Takes the floor of the first ordered pipe and returns the first row in targetList on
        /// that floor. The same row is also returned through target_Item. Both are null when the
        /// order list is empty or no row shares that floor.
        /// </summary>
        private DataRow get_check_Item(List<WiringOrder> wiringOrderTable, List<DataRow> targetList, out DataRow target_Item)
        {
            DataRow target_find_Row = null;
            target_Item = null;
            if (wiringOrderTable.Count == 0)
                return target_find_Row;

            DataRow tmp_wiringItem = wiringOrderTable[0].wiringItem;

            for (int i = 0; i < targetList.Count; i++)
            {
                // Only FloorIndex is compared, so when several start rows share a floor, the
                // earliest one in targetList wins.
                if (Convert.ToInt32(tmp_wiringItem["FloorIndex"]) == Convert.ToInt32(targetList[i]["FloorIndex"]))
                {
                    target_Item = targetList[i];
                    target_find_Row = target_Item;
                    break;
                }
            }

            return target_find_Row;
        }

        #endregion
    }
}
