using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Inst_Draw.Module
{
    //필터링 할 object를 입력해서 배관길이, 전장허들, 배관연결 체크 실행할 항목과, 실행되어야하는 시점
    public partial class CheckPipingWiring
    {
        private DataTable AlignItemList(DataTable itemTable) {
            List<DataRow> itemList = itemTable.AsEnumerable().ToList();
            List<DataRow> connectorList_Checked = new List<DataRow>();

            // With more than one outdoor unit the route is aligned in two stages: outdoor unit to
            // SeparationOUB, then SeparationOUB to indoor units. The shared checked list stops the
            // second stage from walking pipes the first already walked.
            if (Machine.count_Outdoor > 1)
            {//mlt_cas는 실외기에 연결된 배관과 전장으로 체크 후에 연결 루틴 수행
                itemList = AlignConnectors(itemList, (row) => { return GetKind(row) == enum_Draw_Kind.Piping; }, ref connectorList_Checked,
                    (row) => { return GetKind(row) == enum_Draw_Kind.Outdoor; },
                    (row) => { return GetKind(row) == enum_Draw_Kind.SeparationOUB; });
                itemList = AlignConnectors(itemList, (row) => { return GetKind(row) == enum_Draw_Kind.Piping; }, ref connectorList_Checked,
                    (row) => { return GetKind(row) == enum_Draw_Kind.SeparationOUB; },
                    (row) => { return GetKind(row) == enum_Draw_Kind.Indoor; });
            }
            else
            {
                itemList = AlignConnectors(itemList, (row) => { return GetKind(row) == enum_Draw_Kind.Piping; }, ref connectorList_Checked,
                    (row) => { return GetKind(row) == enum_Draw_Kind.Outdoor || GetKind(row) == enum_Draw_Kind.ML_Unit; },
                    (row) => { return GetKind(row) == enum_Draw_Kind.Indoor; });
            }


            // The checked list is reset because wiring is a separate network from piping, and the
            // piping rows would otherwise block nothing useful but still fill the list.
            connectorList_Checked = new List<DataRow>();
            // A wiring start is found through its label's item, and with no stop selector the
            // whole wiring tree is walked.
            itemList = AlignConnectors(itemList, (row) => { return GetKind(row) == enum_Draw_Kind.Wiring; }, ref connectorList_Checked,
                (row) => { return GetKind(GetItem_FromLabel(row)) == enum_Draw_Kind.Outdoor || GetKind(GetItem_FromLabel(row)) == enum_Draw_Kind.ML_Unit; }, null);


            // CopyToDataTable throws when the list is empty, so this needs at least one row.
            return itemList.CopyToDataTable();
        }
        /// <summary>(GetItem_Connector에서 filter하여 from_floorIndex를 찾을때나 label임)전장 to_floorIndex가 label 아닐 경우 이값을 연결필요가 없기 때문에 검사하니 필요 없음 </summary>
        private List<DataRow> AlignConnectors(List<DataRow> itemList, Func<DataRow,bool> filter,  ref List<DataRow> connectorList_Checked, 
            Func<DataRow,bool> selector_From, Func<DataRow,bool> selector_To)
        {//선택된 객체의 enm_Draw_Kind를 제한 조건으로 리스트를 만들고, 정제된 조건에 대한 체크 후 더이상 탐색할 필요 없을 경우 실행할 selector_To 조건 설정
            List<DataRow> picked_Item = itemList.Where(selector_From).ToList();  
            List<DataRow> itemList_Connector = new List<DataRow>();             
            List<DataRow> itemList_Connecting = new List<DataRow>();

            itemList_Connector.AddRange(GetItem_Connector(picked_Item,target.ItemFrom,filter));
            itemList_Connecting.AddRange(GetItem_Connector(picked_Item,target.ItemTo,filter));

            // Connectors already handled by an earlier pass are removed so one pipe is never
            // aligned twice; both lists are cleaned because either end may have been matched.
            foreach (DataRow connector_Checked in connectorList_Checked)
            {
                itemList_Connector.RemoveAll(row => row == connector_Checked);
                itemList_Connecting.RemoveAll(row => row == connector_Checked);
            }
            //ItemTo가 selector_From의 UnitIndex에 맞지 않아 반대로 루트를 찾는 경우가 있음(메인, 실내기)
            //그렇지 않아야 하는 조건을 찾을 경우 ItemFrom이 ItemTo 쪽으로 들어간 것
            foreach (DataRow itemTo in itemList_Connecting)
            {
                // A connector whose ItemTo end is the start item runs the wrong way, so its ends
                // are swapped in place before the walk starts from it.
                itemList_Connector.Add(ReplaceFromTo(itemList,itemTo));
            }
            // These are marked before the walk so a branch cannot restart from another start
            // connector.
            connectorList_Checked.AddRange(itemList_Connector);     //2022.11.03 선택된 배관에서 다음 탐색 진행 시 재탐색 방지(탐색 완료된 배관내용은 제외)
            foreach (DataRow connector in itemList_Connector)
            {
                itemList = AlignConnector_FromTo(itemList, connector, selector_To, filter, ref connectorList_Checked);    //ItemFrom, ItemTo 시작점 찾기 
            }
            return itemList;
        }
        //2022.09.21 새로 검토된 루틴  현재까지 연결된 배관과 전장이 없을 경우 다음 시작점 찾아 재귀 반복     
        /// <summary> 재귀를 통해 시작점을 찾아 돌림</summary>

        private List<DataRow> AlignConnector_FromTo(List<DataRow> itemList, DataRow connectorRow, Func<DataRow,bool> selector_To,
            Func<DataRow,bool> filter,                                                 //2022.11.11
            ref List<DataRow> checkedList)
        {
            // The connector and its far item are both marked before recursing, so a loop in the
            // drawing stops instead of overflowing the stack.
            checkedList.Add(connectorRow);
            DataRow item_To = GetItem_Connecting(connectorRow, target.ItemTo);
            if (item_To == null)
                return itemList;
            checkedList.Add(item_To);

            // Reaching an item that matches selector_To ends this branch; a null selector_To walks
            // until there are no unchecked connectors left.
            if (selector_To != null && selector_To(item_To))     //2022.11.03 단위세대가치 체크하면 지금 고만
                return itemList;
            //체크 후 ItemFrom과 ItemTo 박스에 연결된 배관과 전장이 무엇인지 찾고, 해당 항목을 재검사
            //오른쪽에 입실, 왼쪽에 실외 같은 상황에서 실외부터 검사하여 부족한 배관을 체크하여 수정해도 실내부의  연결이 끊기지 않게 하기 위한 루틴
            List<DataRow> itemList_ahead = new List<DataRow>();
            List<DataRow> itemList_behind = new List<DataRow>();
            if (GetKind(item_To) == enum_Draw_Kind.OtherFloor)
            {
                // Every OtherFloor row on a floor other than item_To's is treated as the same
                // crossing, so the walk continues from all of them at once; item_To's own floor is
                // excluded because it was just reached.
                List<DataRow> picked_Item = itemList.Where(row =>  GetKind(row) == enum_Draw_Kind.OtherFloor && Convert.ToInt32(row["FloorIndex"]) != Convert.ToInt32(item_To["FloorIndex"])).ToList();
                // These rows are marked checked before their connectors are gathered, so the
                // recursion cannot come back through another floor's copy and loop.
                checkedList.AddRange(picked_Item);     //2022.09.25 단통배관관련 통과처리
                foreach (DataRow pickedrow in picked_Item) 
                {
                    itemList_ahead.AddRange(GetItem_Connector(pickedrow, target.ItemFrom,filter));
                    itemList_behind.AddRange(GetItem_Connector(pickedrow, target.ItemTo,filter));
                }
            }
            else if (GetKind(item_To) == enum_Draw_Kind.Label)  //2022.09.25 다통의 경우 일단 위치찾기가 불가해서, 실외/실내 라벨이면 동일한걸 찾아서 대체
            {
                // Every Label that resolves to the same item as item_To stands in for it, and the
                // walk carries on from all of their connectors. This reads the whole
                // Machine.itemList, not the itemList argument.
                List<DataRow> otherrows = CheckPipingWiring.Machine.itemList.AsEnumerable().Where(row => GetKind(row) == enum_Draw_Kind.Label && GetItem_FromLabel(row) == GetItem_FromLabel(item_To)).ToList();   
                //단통처럼 전부대는 내용 검증이 되었기 때문에 다시검증안해도 됨
                itemList_ahead = GetItem_Connector(otherrows, target.ItemFrom,filter);
                itemList_behind = GetItem_Connector(otherrows, target.ItemTo,filter);
            }
            else
            {
                itemList_ahead = GetItem_Connector(item_To, target.ItemFrom,filter);
                itemList_behind = GetItem_Connector(item_To, target.ItemTo,filter);
            }
//연결된 체크 배관이 있을 경우 연결된 item 리스트와 그 배관 제거
            foreach (DataRow connector_Checked in checkedList)
            {
                itemList_ahead.RemoveAll(row => row == connector_Checked);
                itemList_behind.RemoveAll(row => row == connector_Checked);
            }
            List<DataRow> nextConnectors = new List<DataRow>();
//검색 시 실내/실외에 연결되어 행이 뒤바뀌어 있을 수 있음, 뒤바뀐 내용도 찾아야 함   
//2023.10.16 한 번에 수행할 수 있도록 하나의 루틴으로 합침
            foreach (DataRow connector_From in itemList_ahead)  //2022.10.10 from_floorIndex가 index에 있는 값 기준으로 하기 때문에 from에 연결되었단 것은 ItemTo에서 연결 된 것
            {
                // A connector found by its ItemFrom side whose ItemTo end is already checked
                // points back toward the source, so its ends are swapped to keep the From side
                // nearer the outdoor unit.
                if (checkedList.Any(row => row == GetItem_Connecting(connector_From, target.ItemTo)))
                {
                    nextConnectors.Add(ReplaceFromTo(itemList, connector_From));
                }
                else nextConnectors.Add(connector_From);
            }
            foreach (DataRow connector_To in itemList_behind)
            {
                // A connector found by its ItemTo side keeps its direction only when its From end
                // is already checked; otherwise it is swapped so the walk leaves from item_To.
                if (checkedList.Any(row => row == GetItem_Connecting(connector_To, target.ItemFrom)))
                {
                    nextConnectors.Add(connector_To);
                }
                else  nextConnectors.Add(ReplaceFromTo(itemList, connector_To));
            }

            foreach (DataRow nextConnector in nextConnectors)   //연결된 배관의 전부분을 체크하기 때문에 검사할 필요가 없어야 함
            {
                itemList = AlignConnector_FromTo(itemList, nextConnector, selector_To, filter, ref checkedList); //재귀
            }
            return itemList;
        }

        /// <summary>
        /// Swaps the From and To floor and item indexes on the same row and returns that row; the
        /// change is written into the table, not a copy.
        /// </summary>
        private DataRow ReplaceFromTo(List<DataRow> itemList, DataRow connectorItem)
        {
            string From_FloorIndex = connectorItem["From_FloorIndex"].ToString();
            string From_ItemIndex = connectorItem["From_ItemIndex"].ToString();
            string To_FloorIndex = connectorItem["To_FloorIndex"].ToString();
            string To_ItemIndex = connectorItem["To_ItemIndex"].ToString();

            connectorItem["From_FloorIndex"] = To_FloorIndex;
            connectorItem["From_ItemIndex"] = To_ItemIndex;
            connectorItem["To_FloorIndex"] = From_FloorIndex;
            connectorItem["To_ItemIndex"] = From_ItemIndex;
            return connectorItem;
        }
        //배관과 전장 길이는 소수 첫째 자리까지
        private DataTable RoundLengthInfo(DataTable itemList)
        {
            foreach (DataRow row in itemList.Rows)
                if (GetKind(row) == enum_Draw_Kind.Piping || GetKind(row) == enum_Draw_Kind.Wiring)
                    row["fValue1"] = Math.Round(Convert.ToDouble(row["fValue1"]), 1);
            return itemList;
        }
        //전선은 이걸 돌리면 안됨.!!
        private DataTable SetHeightInfo(DataTable itemList)
        {
            foreach (DataRow row in itemList.Rows)
                row["fValue2"] = CalcHeight(row);
            return itemList;
        }
        //이 아래 것은 Outdoor_DB에서 옮김! table_D_Indoor로 원본참조 중

        //실내기의 커넥션 정보(자동연결 사용 시) 이미 입력된 정보가 있을 경우 참조를 최소화 할 수 있기 때문에 GetExistItem(rowIndex, row, itemList, itemTable) 같은 것을 생성하여 이용
        private DataTable SetConnectionInfo(DataTable itemList)
        {
            //itemCount는 음수로 배관정보를 그림
            int itemCount = itemList.AsEnumerable().Where(row => GetKind(row) == enum_Draw_Kind.ML_Unit).Count();
            // Indoor units are ranked by Req_TC ascending, with UnitInfo1 breaking ties, and are
            // numbered downward from the ML_Unit count.
            Dictionary<DataRow, double> dictionary = new Dictionary<DataRow, double>();

            List<DataRow> checkedIndoor = itemList.AsEnumerable().Where(row => GetKind(row) == enum_Draw_Kind.Indoor).ToList();
            //데이터 행의 수가 다른 경우, 실내기가 벽걸이형만 있는 등으로 cid 번호가 혼용되지 않는 경우와 혼용되는 경우로 나뉨
            int mode = itemCount == checkedIndoor.Count() ? 0 : 1;

            foreach (DataRow indoor in checkedIndoor)
            {
                // ToList()[0] throws when no table_D_Indoor row matches the series and index.
                double value = Convert.ToDouble(table_D_Indoor.AsEnumerable()
                    .Where(row => row["Series"].ToString() == indoor["Series"].ToString()
                    && Convert.ToInt32(row["INDR_Index"]) == Convert.ToInt32(indoor["UnitInfo1"]))
                    .ToList()[0]["Req_TC"]);
              // Each indoor row is a distinct key, so Add cannot collide.
              dictionary.Add(indoor, value);
            }
            dictionary = dictionary.OrderBy(pair => pair.Value).ThenBy(pair => Convert.ToInt32(pair.Key["UnitInfo1"]))
                .ToDictionary(pair => pair.Key, pair => pair.Value);
            foreach (KeyValuePair<DataRow, double> pair in dictionary)
            {
                if (itemCount == mode) itemCount--;
                pair.Key["iValue1"] = itemCount;
                itemCount--;
            }
            return itemList;
        }
        //전장/배관 길이제한 체크 : 혹한기와 일반체크하는 것임(Heating)
        //FuncCheck_MaxLimit
        private void ReplaceLimitPipeLengthV2(string series_Outdoor, int outdoorIndex, int HrFlag, DataTable itemList, DataTable checkList)   
        {
            // Limits apply only when an ML_Unit is present and the outdoor model row exists;
            // otherwise the check list is left unchanged.
            if (new DataView(itemList) { RowFilter = $"Kind={(int)enum_Draw_Kind.ML_Unit}" }.Count == 0)
                return;
            view_D_Outdoor.RowFilter ="Series=" + Utils.StringAdd(series_Outdoor) + " AND Outdr_Index=" + outdoorIndex;
            if (view_D_Outdoor.Count == 0)
                return;
            // -1 means no limit was found, and the method returns at the end without touching the
            // check list.
            float Limit_PipeLength_Units = -1;
            
            if (HrFlag == 1)
            {
                // This branch needs position 2 or more, and it sets the limit only when Temp_C is
                // at or below snglPara1.
                if (Machine.position < 2) return;            
                // SubUnit_CD is 3000 plus OutDR_Type here; the 1000 base is used only in the other
                // branch below when position is less than 2.
                int Unit_CD_Value = 3000 + Convert.ToInt32(view_D_Outdoor[0]["OutDR_Type"]);
                view_M_Digit_MaxMin_Severe.RowFilter = $"DispNo=2 AND GroupNo=2 AND xIndex=4 AND Unit_CD=0 AND SubUnit_CD={Unit_CD_Value}";
                

                if (view_M_Digit_MaxMin_Severe.Count == 0)
                    return;
                if (Convert.ToSingle(view_D_Outdoor[0]["Temp_C"]) > Convert.ToSingle(view_M_Digit_MaxMin_Severe[0]["snglPara1"]))
                    return;
                Limit_PipeLength_Units = Convert.ToSingle(view_M_Digit_MaxMin_Severe[0]["MaxValue"]);
            }
            else if (Machine.type.IndexOf("V-") >= 0)
            {   //V만 단독 S/D 청정2 이런 것 한다면 main.cs에서 if else if else if로 Machine.kind를 체크하고 있지만,
                //2023.10 아직 여러 가지 것이 공존하는 듯 하여 이렇게 touch만 해 둠(원래는 S/D와 V만 공존하는데 다른 혼용이 이뤄짐)
                if (Machine.position < 2) return;
                // Only a single outdoor unit of this series and index gets this limit.
                if (GetOutdoorCount(series_Outdoor, outdoorIndex) > 1)   //설치위치시 단외기 확정
                    return;
                // When the district is 2, the threshold is 23 and the limit is 16; in every other
                // district the threshold is -5 and the limit is 5. Both apply only when Temp_C is
                // below the threshold.
                float limitTemp = Common.gi_District == 2 ? 23 : -5;
                if(Convert.ToSingle(view_D_Outdoor[0]["Temp_C"]) >= limitTemp)return;
                Limit_PipeLength_Units = Convert.ToSingle(Math.Round((double)(Common.gi_District != 2 ? 5 :(16)) ,1));
            }
            else
            { //V모델(2동타입) 기본제한길이
                int mode = 0;
                if (Machine.type.Trim() == "J-II" && Common.gi_District != 0 && Common.gi_District != 2) mode = 1;  //북미 도 추가
                if (mode == 0)
                { //기본제한길이 -  (50 -5) [열펌프]
                    int Unit_CD_Value = 3000 + Convert.ToInt32(view_D_Outdoor[0]["OutDR_Type"]);
                    view_M_Digit_MaxMin.RowFilter = $"DispNo=2 AND GroupNo=2 AND xIndex=4 AND Unit_CD=0 AND SubUnit_CD={Unit_CD_Value}";
                   

                    if (view_M_Digit_MaxMin.Count == 0)
                        return;
                    Limit_PipeLength_Units = Convert.ToSingle(view_M_Digit_MaxMin[0]["MaxValue"]);
                }
                else
                {
                    //냉난방기(30 - 15)
                    int Unit_CD_Value = Machine.position < 2 ? 1000 + Convert.ToInt32(view_D_Outdoor[0]["OutDR_Type"]) : 3000 + Convert.ToInt32(view_D_Outdoor[0]["OutDR_Type"]);
                    view_M_Digit_MaxMin_Severe.RowFilter = $"DispNo=2 AND GroupNo=2 AND xIndex=4 AND Unit_CD=0 AND SubUnit_CD={Unit_CD_Value}";
                    

                    if (view_M_Digit_MaxMin_Severe.Count == 0)
                        return;
                    // When both Temp_C and Temp_H exceed their table thresholds, a fixed limit is
                    // used: 50 when position is less than 2, and 40 otherwise.
                    if (Convert.ToSingle(view_D_Outdoor[0]["Temp_C"]) > Convert.ToSingle(view_M_Digit_MaxMin_Severe[0]["snglPara1"]) &&
                        Convert.ToSingle(view_D_Outdoor[0]["Temp_H"]) > Convert.ToSingle(view_M_Digit_MaxMin_Severe[0]["snglPara2"]))
                        Limit_PipeLength_Units = (Machine.position < 2 ? 50 : 40);
                    else Limit_PipeLength_Units = Convert.ToSingle(view_M_Digit_MaxMin_Severe[0]["MaxValue"]);
                }
            }
            if (Limit_PipeLength_Units < 0) return;
              
            //요구사항 체크 순서
            //    총 배관길이 : -1 사용하지 않음
            //    각 실내기 별 배관 : 1310
            //    전장(배관) : 1311
            //    전장(배관, 배관높이에 포함) : 1312
            //    전장(배관, 배관떨어짐에 포함) : 1313
            foreach (DataRow row in checkList.Rows)
                if (Convert.ToInt32(row["CheckMethod"]) == 1310 || Convert.ToInt32(row["CheckMethod"]) == 1312 || Convert.ToInt32(row["CheckMethod"]) == 1313)
                    row["Limit"] = Limit_PipeLength_Units;
        }

        //M_DRW_Limit_Exception (단독이나 mlt 모두 해당) Piping_CHeck 이름에서 수정위해 this__도 제거함 : 길이/높이...
        private void ReplaceLimitPipeLengthMLSN(string series_Outdoor, int outdoorIndex, int HrFlag, DataTable itemList, DataTable checkList)
        {
            DataView view_ItemList = new DataView(itemList);
            // Kind 20 is matched by number here, not by enum, and only the first such row's
            // UnitInfo2 selects the outdoor model.
            view_ItemList.RowFilter = "Kind=20";
            if (view_ItemList.Count == 0)
                return;
            view_M_Outdoor_Mlt.RowFilter=$"OutDR_Model={Convert.ToInt32(view_ItemList[0]["UnitInfo2"])}";
            

            if (view_M_Outdoor_Mlt.Count == 0)
                return;
            if (series_Outdoor == enm_Series.SN.ToString())
            {
                foreach (DataRow row in checkList.Rows)
                {
                    if (Convert.ToInt32(row["CheckKind"]) == (int)enm_CheckKind.Pipe &&Convert.ToInt32(row["CheckNo"]) == (int)enm_PipeCheckNo_SN.OutdoorUnit_Pipe_Total)
                        row["Limit"] = Convert.ToInt32(view_M_Outdoor_Mlt[0]["Lmt_PipeLength_Total"]);
                    if (Convert.ToInt32(row["CheckKind"]) == (int)enm_CheckKind.Height &&Convert.ToInt32(row["CheckNo"]) == (int)enm_HeightCheckNo_SN.Max_OutdoorUnit_Pipe_Height)
                        row["Limit"] = Convert.ToInt32(view_M_Outdoor_Mlt[0]["Lmt_PipeHL"]);
                }
            }
            else
            {
                int i = 0;
                bool exist = false;
                // The loop leaves i at the matching row. HrFlag 0 needs an exact model name, while
                // any other value accepts a name containing the table model.
                for (i = 0; i < view_M_DRW_Limit_Exception.Count; i++)
                {
                    if (HrFlag == 0)
                    {
                        if (view_M_DRW_Limit_Exception[i]["Series"].ToString() == series_Outdoor &&
                            (view_M_DRW_Limit_Exception[i]["Model"].ToString() == view_M_Outdoor_Mlt[0]["OutDR_Name_F"].ToString() ||
                            view_M_DRW_Limit_Exception[i]["Model"].ToString() == view_M_Outdoor_Mlt[0]["OutDR_Name_G"].ToString()))
                        {
                            exist = true;
                            break;
                        }
                    }
                    else
                    {
                        string sModel = view_M_DRW_Limit_Exception[i]["Model"].ToString();
                        if (view_M_DRW_Limit_Exception[i]["Series"].ToString() == series_Outdoor)
                        {
                            if (view_M_Outdoor_Mlt[0]["OutDR_Name_F"].ToString().IndexOf(sModel) >= 0 ||
                                view_M_Outdoor_Mlt[0]["OutDR_Name_G"].ToString().IndexOf(sModel) >= 0)
                            {
                                exist = true;
                                break;
                            }
                        }
                    }
                }
                if (exist == false)
                    return;

                // i is valid here only because a missing match has already returned.
                string sTempType = view_M_DRW_Limit_Exception[i]["District"].ToString();

                string colName = string.Empty;

                foreach (DataRow row in checkList.Rows)
                {
                    colName = string.Empty;
                    if (Convert.ToInt32(row["CheckKind"]) == (int)enm_CheckKind.Pipe)
                    {
                        if (Convert.ToInt32(row["CheckNo"]) == (int)enm_PipeCheckNo_SN.OutdoorUnit_Pipe_Total)
                            colName = "MaxTotal";
                        if (Convert.ToInt32(row["CheckNo"]) == (int)enm_PipeCheckNo_SN.OutdoorUnit_Pipe)
                            colName = "MaxEach";
                        if (Convert.ToInt32(row["CheckNo"]) == (int)enm_PipeCheckNo_SN.OutdoorUnit_Pipe_Min_Total)
                            colName = "MinTotal";
                        if (Convert.ToInt32(row["CheckNo"]) == (int)enm_PipeCheckNo_SN.OutdoorUnit_Pipe_Min)
                            colName = "MinEach";
                    }
                    if (Convert.ToInt32(row["CheckKind"]) == (int)enm_CheckKind.Height)
                    {
                        if (Convert.ToInt32(row["CheckNo"]) == (int)enm_HeightCheckNo_SN.Max_OutdoorUnit_Pipe_Height)
                            colName = "Maxheight1";
                        // Min_OutdoorUnit_Pipe_Height reads the Maxheight2 column.
                        if (Convert.ToInt32(row["CheckNo"]) == (int)enm_HeightCheckNo_SN.Min_OutdoorUnit_Pipe_Height)
                            colName = "Maxheight2";
                    }

                    if (colName == string.Empty) continue;

                    {
                        float v = Convert.ToSingle(view_M_DRW_Limit_Exception[i][colName]);
                        // For US rows the value is converted through ft2m and truncated to an int;
                        // other districts use it as stored.
                        row["Limit"] = sTempType != "US" ? v : Convert.ToInt32(UC.ft2m($"{v}"));
                    }

                }
            }
        }
        /// <summary>
        /// CopyToDataTable throws when no limit rows match the series and group.
        /// </summary>
        private DataTable GetCheckList(string series_Outdoor, int groupNo)=>table_M_DRW_Limit.AsEnumerable()
                .Where(row => Convert.ToString(row["Series"]) == series_Outdoor && Convert.ToInt32(row["GroupNo"]) == groupNo).CopyToDataTable();
    }
}
