/*
 * Copies drawing rows for one series and outdoor-unit index from T_DXF into T_DXF_New, shifting
 * and re-aligning lines, text and boxes around the outdoor and indoor units. The piping variants
 * copy the outdoor-unit rows first. They then either hand the source table to Make_DXF_PipingNew
 * or edit rows in place before upserting them. The transmission and power variants copy the flag
 * -2 rows and build a DXF_SignalLine_Class. They pass its DXFTra table through a fixed chain of
 * builders, including the make_TransLine_Area methods here. Every variant that copies unit rows
 * first relies on a row with SeqNo -1, whose PosX_1 gives the outdoor X. Without that row, nothing
 * past the initial copy runs.
 */
using System.Data;
using System;
using STC_GLB = NewVRF.ClsSTC_GLB;
using System.Drawing;


namespace ReportVRF
{
    internal partial class WordClass
    {

        /// <summary>
        /// 리모콘배선데이터 필요 없는 행 삭제 함수(DataRow필드 순서 유의 할 것!!!)
        /// </summary>
        /// <param name="ps_Series"></param>
        private void Reset_RC_Line_Daburi(string ps_Series)
        {
            // The fetched table is cleared straight away and serves only as an empty table with
            // the T_DXF_New columns. Rows from g_RCLnList are added by ItemArray, so their column
            // order must match this table.
            DataTable pdt_DXFNew = STC_GLB.STC_GLB.mgo_Dba.get_T_DXF_New("0", ps_Series, 1);
            pdt_DXFNew.Clear();

            // Stays -1 when g_RCLnList is empty, so the grouping loop below never runs.
            int iMax_Line = -1;
            for (int i = 0; i < g_RCLnList.Count; ++i)
            {
                int iLineNo = STC_GLB.STC_GLB.Cnvrt_int(0, g_RCLnList[i]["Param3"].ToString());
                if (iLineNo > iMax_Line)
                    iMax_Line = iLineNo;
                // Copies each remote-control wiring row by value into the scratch table while
                // tracking the largest line number in Param3.
                pdt_DXFNew.Rows.Add(g_RCLnList[i].ItemArray);
            }
            DataView DV_Rc_Don = new DataView(pdt_DXFNew);
            // Groups rows by line number 0..iMax_Line; rows with a negative Param3 are never
            // examined.
            for (int i = 0; i <= iMax_Line; ++i)
            {
                // -1 marks that no row of this line number has been kept yet; any real distance is
                // at least 0, so the first row always reaches the final else branch.
                int iDisTemp = -1;
                DataRow oDrTemp = pdt_DXFNew.NewRow();
                DV_Rc_Don.RowFilter = string.Format("Param3 = {0}", i);

                //'두개이상의 같은 리모콘 배선데이터가 있을 시
                for (int j = 0; j < DV_Rc_Don.Count; ++j)
                {
                    // The kept row is the one with the widest horizontal span, |PosX_2 - PosX_1|.
                    // For spans 30, 50 and 40, the first is kept, then passed for deletion when 50
                    // arrives, and the 40 row is deleted directly.
                    int iDis = Math.Abs(STC_GLB.STC_GLB.Cnvrt_int(0, DV_Rc_Don[j]["PosX_2"].ToString()) - STC_GLB.STC_GLB.Cnvrt_int(0, DV_Rc_Don[j]["PosX_1"].ToString()));
                    if (iDis < iDisTemp) //'측정거리 보다 작은 거리면 해당 리모콘배선 데이터 삭제
                    {
                        
                        // A row narrower than the one already kept is passed to Delete_T_DXF.
                        STC_GLB.STC_GLB.mgo_Dba.Delete_T_DXF(1, DV_Rc_Don[j].Row); //'DXFNew배열
                    }
                    else if (iDisTemp >= 0)
                    {
                        // An equal or wider row replaces the kept one. The earlier kept row, held
                        // only as a detached copy in oDrTemp, is passed to Delete_T_DXF, so ties
                        // keep the later row.
                        STC_GLB.STC_GLB.mgo_Dba.Delete_T_DXF(1, oDrTemp); //'DXFNew배열
                        iDisTemp = iDis;
                        oDrTemp.ItemArray = DV_Rc_Don[j].Row.ItemArray;
                    }
                    else
                    {
                        iDisTemp = iDis;
                        oDrTemp.ItemArray = DV_Rc_Don[j].Row.ItemArray;
                    }
                }
            }
        }

        
        
        /// <summary>
        /// 실외기 기준,일반 
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="ps_Outdr_Index"></param>
        private void Copy_DXF2DXFNew_Piping(string ps_Series,string ps_Outdr_Index)
        {
            // Spacing values passed unchanged to Make_DXF_PipingNew.
            int iSpaceY_Btm = 140;
            int iSpaceX_6U = 80;
            // -99 is the "no outdoor unit found" marker tested after the copy loop.
            int iOutU = -99;
            int iOutdrWidth = 0;

            // Flag -1 selects the outdoor-unit rows, and every one of them is upserted into
            // T_DXF_New unchanged.
            foreach (DataRow Row in STC_GLB.STC_GLB.mgo_Dba.get_T_DXF(ps_Outdr_Index, ps_Series, -1).Rows)
            {
                // The SeqNo -1 row carries the outdoor unit frame: PosX_1 is its left X and PosX_4
                // its width.
                if (STC_GLB.STC_GLB.Cnvrt_int(0, Row["SeqNo"].ToString()) == -1)
                {
                    iOutU = STC_GLB.STC_GLB.Cnvrt_int(0, Row["PosX_1"].ToString());
                    STC_GLB.STC_GLB.Cnvrt_int(0, Row["PosY_1"].ToString());
                    STC_GLB.STC_GLB.Cnvrt_int(0, Row["PosX_2"].ToString());
                    STC_GLB.STC_GLB.Cnvrt_int(0, Row["PosY_2"].ToString());
                    STC_GLB.STC_GLB.Cnvrt_int(0, Row["PosX_3"].ToString());
                    STC_GLB.STC_GLB.Cnvrt_int(0, Row["PosY_3"].ToString());
                    iOutdrWidth = STC_GLB.STC_GLB.Cnvrt_int(0, Row["PosX_4"].ToString());
                    STC_GLB.STC_GLB.Cnvrt_int(0, Row["PosY_4"].ToString());
                    STC_GLB.STC_GLB.Cnvrt_int(0, Row["Data1"].ToString());
                }
                STC_GLB.STC_GLB.mgo_Dba.UpInsert_T_DXF_New(Row);
            }

            // Without a SeqNo -1 row, only the raw outdoor rows are copied and no piping is built.
            if (iOutU < 0) return;
            
            // Flag 0 selects the piping-area rows that Make_DXF_PipingNew rebuilds.
            DataTable pdt_DXF = STC_GLB.STC_GLB.mgo_Dba.get_T_DXF(ps_Outdr_Index, ps_Series, 0);
            int iTempLength = 0;
            
            DataView oDvTemp = new DataView(pdt_DXF);
            // The first ItemKind 6 / Param1 5 row sets the distance from the outdoor unit's right
            // edge to that row's PosX_2. For example, PosX_2 400, outdoor X 100 and width 120 give
            // 180. With no such row, the distance stays 0.
            oDvTemp.RowFilter = "ItemKind = 6 And Param1 = 5";
            if (oDvTemp.Count > 0)
                iTempLength = STC_GLB.STC_GLB.Cnvrt_int(0, oDvTemp[0]["PosX_2"].ToString()) - iOutU - iOutdrWidth;

            // Piping is laid out first, and Treat_Rb_HeightPos then works on the same source
            // table.
            Make_DXF_PipingNew(pdt_DXF, iSpaceY_Btm, iSpaceX_6U, iTempLength);
            Treat_Rb_HeightPos(pdt_DXF);
        }
        
        /// <summary>
        /// 옥내멀티용
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="ps_Outdr_Index"></param>
        private void Copy_DXF2DXFNew_Piping_ML(string ps_Series, string ps_Outdr_Index)
        {
            // Offset used to draw each copied wiring line beside the line it follows in T_DXF_New.
            int iSpaceSharp = 5;
            // iOutU and iIndoorU bound the region between the outdoor and indoor units; only rows
            // in that band are written.
            int iOutU = get_PipingOutdoorPosX_ML(1, ps_Outdr_Index, ps_Series);
            int iIndoorU = get_PipingIndoor_DXFPosX_ML(0, ps_Series, ps_Outdr_Index);
            // T_DXF_New is read once before the loop, so the wiring lines looked up below come
            // from this snapshot.
            DataTable pdt_DXFNew = STC_GLB.STC_GLB.mgo_Dba.get_T_DXF_New(ps_Outdr_Index, ps_Series, 1);
            DataTable pdt_DXF = STC_GLB.STC_GLB.mgo_Dba.get_T_DXF(ps_Outdr_Index, ps_Series, 0);
            foreach (DataRow Row in pdt_DXF.Rows)
            {
                // Rows that fail the band test keep this false and are not written at all.
                bool bWriteSwitch = false;
                int iItemKind = STC_GLB.STC_GLB.Cnvrt_int(0, Row["ItemKind"].ToString());
                int iPosX_1 = STC_GLB.STC_GLB.Cnvrt_int(0, Row["PosX_1"].ToString());
                int iPosX_2 = STC_GLB.STC_GLB.Cnvrt_int(0, Row["PosX_2"].ToString());
                int iParam1 = STC_GLB.STC_GLB.Cnvrt_int(0, Row["Param1"].ToString());
                int iParam2 = STC_GLB.STC_GLB.Cnvrt_int(0, Row["Param2"].ToString());
                int iParam3 = STC_GLB.STC_GLB.Cnvrt_int(0, Row["Param3"].ToString());
                if (iItemKind == 7)
                {
                    // For text rows, the combined test requires PosX_1 to be more than 10 right of
                    // the outdoor X and left of the indoor X.
                    if (iPosX_1 > iOutU && iPosX_1 < iIndoorU && iPosX_1 > iOutU + 10)
                    {
                        bWriteSwitch = true;
                        // Param1 4 text is pinned to its indoor unit's Y, chosen by Param3. It
                        // sits 5 above the unit for Param2 1 and 5 below for Param2 2, and is
                        // shifted 100 to the right.
                        if (iParam1 == 4)
                        {
                            int iIndoorY = get_WiredIndoor_DXFPosY(1, 0, ps_Series, ps_Outdr_Index, iParam3);
                            if (iParam2 == 1) Row["PosY_1"] = iIndoorY + 5;
                            else if (iParam2 == 2) Row["PosY_1"] = iIndoorY - 5;
                            Row["PosX_1"] = STC_GLB.STC_GLB.Cnvrt_int(0, Row["PosX_1"].ToString()) + 100;
                        }
                    }
                }
                else
                {
                    // Non-text rows are kept when their span overlaps the band, meaning they end
                    // right of the outdoor X and start left of the indoor X.
                    if (iPosX_2 > iOutU && iPosX_1 < iIndoorU)
                    {
                        DataRow oRow = null;
                        bWriteSwitch = true;
                        if (iItemKind == 3)
                        {
                            // A line row is re-laid along the T_DXF_New wiring line with the same
                            // Param3/Param2. If none is found, the row is still written with its
                            // own coordinates.
                            DataRow oDrLine = get_WiringLine_DXF(pdt_DXFNew, iParam3, iParam2);
                            if (oDrLine != null)
                            {
                                switch (iParam2)
                                {
                                    // Param2 0: a horizontal line from the wiring line's start to
                                    // 5 past its end, raised 5.
                                    case 0:
                                        {
                                            Row["PosX_1"] = oDrLine["PosX_1"];
                                            Row["PosX_2"] = STC_GLB.STC_GLB.Cnvrt_int(0, oDrLine["PosX_2"].ToString()) + iSpaceSharp;
                                            Row["PosY_1"] = STC_GLB.STC_GLB.Cnvrt_int(0, oDrLine["PosY_1"].ToString()) + iSpaceSharp;
                                            Row["PosY_2"] = Row["PosY_1"];
                                            break;
                                        }
                                    // Param2 1: a vertical line shifted 5 right, with both ends
                                    // raised 5.
                                    case 1:
                                        {
                                            Row["PosX_1"] = STC_GLB.STC_GLB.Cnvrt_int(0, oDrLine["PosX_1"].ToString()) + iSpaceSharp;
                                            Row["PosX_2"] = Row["PosX_1"];
                                            Row["PosY_1"] = STC_GLB.STC_GLB.Cnvrt_int(0, oDrLine["PosY_1"].ToString()) + iSpaceSharp;
                                            Row["PosY_2"] = STC_GLB.STC_GLB.Cnvrt_int(0, oDrLine["PosY_2"].ToString()) + iSpaceSharp;
                                            break;
                                        }
                                    // Param2 2: a horizontal line starting 5 right of the wiring
                                    // line's start and ending at its end, raised 5.
                                    case 2:
                                        {
                                            Row["PosX_1"] = STC_GLB.STC_GLB.Cnvrt_int(0, oDrLine["PosX_1"].ToString()) + iSpaceSharp;
                                            Row["PosX_2"] = oDrLine["PosX_2"];
                                            Row["PosY_1"] = STC_GLB.STC_GLB.Cnvrt_int(0, oDrLine["PosY_1"].ToString()) + iSpaceSharp;
                                            Row["PosY_2"] = Row["PosY_1"];
                                            break;
                                        }
                                }
                            }
                            // For the vertical line of index 5, an extra 5-unit horizontal stub is
                            // added. It is copied from wiring line (5, 0) and placed at that
                            // line's start, 5 higher. Its SeqNo is offset by 11000 so it gets its
                            // own sequence number rather than the source line's.
                            if (iParam2 == 1 && iParam3 == 5)
                            {
                                oDrLine = get_WiringLine_DXF(pdt_DXFNew, 5, 0);
                                if (oDrLine !=null)
                                {
                                    oRow = pdt_DXF.NewRow();
                                    oRow.ItemArray = oDrLine.ItemArray;
                                    oRow["SeqNo"] = STC_GLB.STC_GLB.Cnvrt_int(0, oDrLine["SeqNo"].ToString()) + 11000;
                                    oRow["PosX_1"] = STC_GLB.STC_GLB.Cnvrt_int(0, oDrLine["PosX_1"].ToString());
                                    oRow["PosX_2"] = STC_GLB.STC_GLB.Cnvrt_int(0, oDrLine["PosX_1"].ToString()) + 5;
                                    oRow["PosY_1"] = STC_GLB.STC_GLB.Cnvrt_int(0, oDrLine["PosY_1"].ToString()) + 5;
                                    oRow["PosY_2"] = oRow["PosY_1"];
                                    oRow["Data4"] = 5;
                                    STC_GLB.STC_GLB.mgo_Dba.UpInsert_T_DXF_New(oRow);
                                }
                            }
                        }
                    }
                }
                if(bWriteSwitch) STC_GLB.STC_GLB.mgo_Dba.UpInsert_T_DXF_New(Row);
            }
        }
        
        /// <summary>
        /// 소용량+옥내멀티 배선외
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="ps_Outdr_Index"></param>
        private void Copy_DXF2DXFNew_Piping_SmlML(string ps_Series, string ps_Outdr_Index)
        {
            // Lines are spaced 5 (or multiples of 5) away from the box edges and indoor Y values
            // below.
            int iSpaceSharp = 5;
            int iIndoor = get_IndoorNos_DXFNew_ML(ps_Series, ps_Outdr_Index);
            int iOutU = get_PipingOutdoorPosX_ML(1, ps_Outdr_Index, ps_Series);
            int iIndoorU = get_PipingIndoor_DXFPosX_ML(0, ps_Series, ps_Outdr_Index);
            // Horizontal shift that moves the band to the outdoor position already stored in
            // T_DXF_New. For example, a new X of 300 and an old X of 100 give 200.
            int iMoveX = get_DXFNew_OutdoorPosX_ML(1, ps_Outdr_Index, ps_Series) - iOutU;
            
            DataView dvTemp = new DataView(STC_GLB.STC_GLB.mgo_Dba.get_T_DXF(ps_Outdr_Index, ps_Series, 0));
            // Rows are picked by PosX_1 only, in the range [outdoor X, indoor X).
            dvTemp.RowFilter = string.Format("PosX_1 >= {0} And PosX_1 < {1}", iOutU, iIndoorU);
            // ToTable makes a detached copy, so the edits below stay out of T_DXF until the final
            // upsert loop.
            DataTable pdt_DXF2 = dvTemp.ToTable();

            foreach (DataRow Row in pdt_DXF2.Rows)
            {
                All_Objct_MoveWright(Row, iMoveX);
            }

            //사각형 이동 후 배관 이동
            int[] aryTemp0 = new int[3];
            int iIndoor0 = get_WiredIndoor_DXFPosY(1, 1, ps_Series, ps_Outdr_Index, 0);
            dvTemp = new DataView(pdt_DXF2);
            dvTemp.RowFilter = "ItemKind = 6 And Param1 = 12 And ( Param2 > 0 And  Param2 < 3 )";
            // Each box with Param2 1 or 2 is moved by its distance to indoor unit 0 minus 5.
            // aryTemp0 is overwritten each pass, so it ends up holding the last box's positions.
            for (int j = 0; j < dvTemp.Count; ++j)
            {
                int iGapMyY = STC_GLB.STC_GLB.Cnvrt_int(0, dvTemp[j]["PosY_1"].ToString());
                int iGapSpY = Math.Abs(iIndoor0 - iGapMyY) - iSpaceSharp;
                MoveY_Square(iGapSpY, dvTemp[j].Row);
                aryTemp0 = get_SqurePosY(dvTemp[j].Row);
            }
            int[] aryTemp1 = new int[3];
            // The box with Param2 3 is moved only when the Y lookup for indoor index 2 returns a
            // negative value. Otherwise aryTemp1 stays {0, 0, 0}, and later placements that read
            // it use 0 plus their offsets.
            int iIndoor1 = get_WiredIndoor_DXFPosY(1, 1, ps_Series, ps_Outdr_Index, 2);
            if (iIndoor1 < 0)
            {
                dvTemp.RowFilter = "ItemKind = 6 And Param1 = 12 And Param2 = 3";
                if (dvTemp.Count > 0)
                {
                    int iGapMyY = STC_GLB.STC_GLB.Cnvrt_int(0, dvTemp[0]["PosY_1"].ToString());
                    int iGapSpY = Math.Abs(iIndoor1 - iGapMyY) - iSpaceSharp;
                    MoveY_Square(iGapSpY, dvTemp[0].Row);
                    aryTemp1 = get_SqurePosY(dvTemp[0].Row);
                } 
            }
            // The solid main line is set horizontal at the middle Y of the first box.
            dvTemp.RowFilter = "ItemKind = 3 And Param1 = 0 And Param2 = -1 And Param3 = 0"; //실선
            if (dvTemp.Count > 0)
            {
                dvTemp[0]["PosY_1"] = aryTemp0[1];
                dvTemp[0]["PosY_2"] = dvTemp[0]["PosY_1"];
            }
            for (int i = 0; i < iIndoor; ++i)// 실내기 수에 따른 배관이동
            {
                // For each indoor unit, the Param2 2 line is set 10 below that unit's Y value and
                // its end X is snapped to the indoor X.
                dvTemp.RowFilter = string.Format("ItemKind = 3 And Param1 = 0 And Param2 = 2 And Param3 = {0}", i);//SquarePiping
                if (dvTemp.Count > 0)
                {
                    int iGap = get_WiredIndoor_DXFPosY(1, 1, ps_Series, ps_Outdr_Index, i) - 2 * iSpaceSharp;
                    dvTemp[0]["PosY_1"] = iGap;
                    dvTemp[0]["PosY_2"] = dvTemp[0]["PosY_1"];
                    dvTemp[0]["PosX_2"] = get_WiredIndoor_DXFIndoorPosX(0, ps_Outdr_Index, ps_Series);
                }
            }
            int iGapLine = 0;
            // With exactly three indoor units, the vertical length of the Param2 -2 line is
            // measured here, before the block further down overwrites its coordinates.
            if (iIndoor == 3)
            {
                dvTemp.RowFilter = "ItemKind = 3 And Param1 = 0 And Param2 = -2";
                if (dvTemp.Count > 0)
                    iGapLine = Math.Abs(STC_GLB.STC_GLB.Cnvrt_int(0, dvTemp[0]["PosY_1"].ToString()) - STC_GLB.STC_GLB.Cnvrt_int(0, dvTemp[0]["PosY_2"].ToString()));
            }
            for (int i = 0; i < iIndoor; ++i)// 실내기 수에 따른 배관이동
            {
                dvTemp.RowFilter = string.Format("ItemKind = 3 And Param1 = 0 And Param2 = 0 And Param3 = {0}", i);
                if (dvTemp.Count > 0)
                {
                    // The Param2 0 line for each indoor unit defaults to 5 above the first box.
                    // With more than three units, indexes 2 and up use the second box instead.
                    int StrPosYt = aryTemp0[0];
                    if (iIndoor > 3)
                    {
                        if (i > 1) StrPosYt = aryTemp1[0];//s2
                    }
                    int i3 = StrPosYt - iSpaceSharp;
                    // With three units, index 2 sits iGapLine below the first box's element 2.
                    // Other odd indexes sit 5 below element 2 of their box. For example, with four
                    // units, i=1 uses aryTemp0[2]+5 and i=3 uses aryTemp1[2]+5.
                    if (iIndoor == 3 && i == 2)
                    {
                        i3 = aryTemp0[2] - iGapLine;
                    }
                    else if (i % 2 != 0)
                    {
                        i3 = aryTemp0[2] + iSpaceSharp;
                        if (iIndoor > 3)
                        {
                            if (i > 1) i3 = aryTemp1[2] + iSpaceSharp;
                        }
                    } 
                    dvTemp[0]["PosY_1"] = i3;
                    dvTemp[0]["PosY_2"] = dvTemp[0]["PosY_1"];
                }
            }
            // The Param2 1 connector for each unit is stretched between the Y values just set on
            // its Param2 0 and Param2 2 lines. This loop therefore has to run after both loops
            // above; a missing line leaves that end at 0.
            for (int i = 0; i < iIndoor; ++i)// 실내기 수에 따른 배관이동
            {
                //'위쪽 표시선 이동
                int iPosYt = 0;
                int iPosYr = 0;
                dvTemp.RowFilter = string.Format("ItemKind = 3 And Param1 = 0 And Param2 = 0 And Param3 = {0}", i);
                if (dvTemp.Count > 0)
                {
                    iPosYt = STC_GLB.STC_GLB.Cnvrt_int(0, dvTemp[0]["PosY_1"].ToString());
                }
                dvTemp.RowFilter = string.Format("ItemKind = 3 And Param1 = 0 And Param2 = 2 And Param3 = {0}", i);
                if (dvTemp.Count > 0)
                {
                    iPosYr = STC_GLB.STC_GLB.Cnvrt_int(0, dvTemp[0]["PosY_1"].ToString());
                }
                dvTemp.RowFilter = string.Format("ItemKind = 3 And Param1 = 0 And Param2 = 1 And Param3 = {0}", i);
                if (dvTemp.Count > 0)
                {
                    dvTemp[0]["PosY_1"] = iPosYt;
                    dvTemp[0]["PosY_2"] = iPosYr;
                }
            }
            // With three units, the -2 line becomes a vertical of the measured length below the
            // first box, and the -3 line is laid horizontally at its lower end. This lines up with
            // the index 2 line placed earlier.
            if (iIndoor == 3)
            {
                dvTemp.RowFilter = "ItemKind = 3 And Param1 = 0 And Param2 = -2";
                if (dvTemp.Count > 0)
                {
                    dvTemp[0]["PosY_1"] = aryTemp0[2];
                    dvTemp[0]["PosY_2"] = aryTemp0[2] - iGapLine;
                }
                dvTemp.RowFilter = "ItemKind = 3 And Param1 = 0 And Param2 = -3";
                if (dvTemp.Count > 0)
                {
                    dvTemp[0]["PosY_1"] = aryTemp0[2] - iGapLine;
                    dvTemp[0]["PosY_2"] = dvTemp[0]["PosY_1"];
                }
            }
            // With more than three units, the -4 and -5 middle lines go to each box's middle Y,
            // and the -6 line joins the first box's element 2 to the second box's middle.
            if (iIndoor > 3)
            {
                dvTemp.RowFilter = "ItemKind = 3 And Param1 = 0 And Param2 = -4";
                if (dvTemp.Count > 0)
                {
                    //'st1 평행중간선
                    dvTemp[0]["PosY_1"] = aryTemp0[1];
                    dvTemp[0]["PosY_2"] = dvTemp[0]["PosY_1"];
                }
                dvTemp.RowFilter = "ItemKind = 3 And Param1 = 0 And Param2 = -5";
                if (dvTemp.Count > 0)
                {
                    //'st2 평행중간선
                    dvTemp[0]["PosY_1"] = aryTemp1[1];
                    dvTemp[0]["PosY_2"] = dvTemp[0]["PosY_1"];

                }
                dvTemp.RowFilter = "ItemKind = 3 And Param1 = 0 And Param2 = -6";
                if (dvTemp.Count > 0)
                {
                    //'st1st2 평행중간선이동
                    dvTemp[0]["PosY_1"] = aryTemp0[2];
                    dvTemp[0]["PosY_2"] = aryTemp1[1];

                }
            }
            // Param1 4 text for each indoor unit is placed 10 below the unit's Y for Param2 1 and
            // at the unit's Y for Param2 2.
            for (int i = 0; i < iIndoor; ++i)// 실내기 수에 따른 실내기간 배관이동
            {
                int iIndoorTemp1 = get_WiredIndoor_DXFPosY(1, 1, ps_Series, ps_Outdr_Index, i);
                int iIndoorTemp2 = iIndoorTemp1 + 2 * iSpaceSharp;
                for (int i1 = 1; i1 < 3; ++i1)
                {
                    if (i1 == 2) iIndoorTemp2 = iIndoorTemp1;
                    dvTemp.RowFilter = string.Format("ItemKind = 7 And Param1 = 4 And Param2 = {0} And Param3 = {1}", i1, i);
                    for (int j = 0; j < dvTemp.Count; ++j)
                    {
                        dvTemp[j]["PosY_1"] = iIndoorTemp2;
                    }
                }
            }
            // Small-capacity lines tagged Param3 -1 are placed 20 (Param2 1) or 10 (Param2 2) from
            // the first box's middle Y.
            for (int i = 1; i < 3; ++i)// 소용량 이동 SmallLines
            {
                int iSmallTemp1 = aryTemp0[1] + 4 * iSpaceSharp;
                if (i == 2) iSmallTemp1 = aryTemp0[1] + 2 * iSpaceSharp;
                dvTemp.RowFilter = string.Format("ItemKind = 7 And Param1 = 3 And Param2 = {0} And Param3 = -1", i);
                for (int j = 0; j < dvTemp.Count; ++j)
                {
                    dvTemp[j]["PosY_1"] = iSmallTemp1;
                }
            }
            // Small-capacity lines tagged Param3 -5 get the same 20/10 offsets, measured from the
            // second box.
            for (int i = 1; i < 3; ++i)
            {
                int iSmallTemp2 = aryTemp1[1] + 4 * iSpaceSharp;
                if (i == 2) iSmallTemp2 = aryTemp1[1] + 2 * iSpaceSharp;
                dvTemp.RowFilter = string.Format("ItemKind = 7 And Param1 = 3 And Param2 = {0} And Param3 = -5", i);
                for (int j = 0; j < dvTemp.Count; ++j)
                {
                    dvTemp[j]["PosY_1"] = iSmallTemp2;
                }
            }
            // Param1 12 labels go 2 above element 2 of a box: the first box for Param2 1 and 2,
            // the second box for Param2 3.
            for (int i = 1; i < 4; ++i)// 옥내 라벨 이동
            {
                int iIs5s2 = aryTemp0[2] - 2;
                if (i == 3) iIs5s2 = aryTemp1[2] - 2;
                dvTemp.RowFilter = string.Format("ItemKind = 7 And Param1 = 12 And Param2 = {0}", i);
                for (int j = 0; j < dvTemp.Count; ++j)
                {
                    dvTemp[j]["PosY_1"] = iIs5s2;
                }
            }
            // Only now are the shifted and re-placed rows written, so every edit above reaches
            // T_DXF_New together.
            foreach (DataRow Row in pdt_DXF2.Rows)
            {
                STC_GLB.STC_GLB.mgo_Dba.UpInsert_T_DXF_New(Row);
            }
        }

        /// <summary>
        /// 일반 송신기, 실외기 기준
        /// </summary>
        /// <param name="ps_Series"></param>
        private void Copy_DXF2DXFNew_transmission(string ps_Series, string ps_Outdr_Index)
        {
            int iSpaceY_Btm = 0;
            int iIndoorPosX = get_IndoorPosX(1, ps_Outdr_Index, ps_Series);
            int iOutU = -99;
            // Flag -2 selects the unit rows copied unchanged; the SeqNo -1 row among them supplies
            // the outdoor X.
            foreach (DataRow Row in STC_GLB.STC_GLB.mgo_Dba.get_T_DXF(ps_Outdr_Index, ps_Series, -2).Rows)
            {
                if (STC_GLB.STC_GLB.Cnvrt_int(0, Row["SeqNo"].ToString()) == -1) iOutU = STC_GLB.STC_GLB.Cnvrt_int(0, Row["PosX_1"].ToString());
                STC_GLB.STC_GLB.mgo_Dba.UpInsert_T_DXF_New(Row);
            }

            // With no outdoor-unit row, only the unit rows are copied and no signal lines are
            // built.
            if (iOutU < 0) return;
            DXF_SignalLine_Class DXF_TraClass = new DXF_SignalLine_Class();
            // The class is loaded for this series and outdoor unit. The builders below share this
            // one instance and its DXFTra table.
            DXF_TraClass.Inittialize_ClassData(ps_Series, ps_Outdr_Index);
            DataTable pdt_DXFTra = DXF_TraClass.DXFTra;

            int iTempLength = 0;
            DataView DV_Run_Line = new DataView(pdt_DXFTra);
            // The first ItemKind 2 / Param1 1 row supplies the PosX_2 passed on as iSpaceY_Btm.
            // The length is the indoor X minus that value; for example, 500 - 320 gives 180. Both
            // stay 0 if there is no such row.
            DV_Run_Line.RowFilter = "ItemKind = 2 And Param1 = 1";
            if (DV_Run_Line.Count > 0)
            {
                iSpaceY_Btm = STC_GLB.STC_GLB.Cnvrt_int(0, DV_Run_Line[0]["PosX_2"].ToString());
                iTempLength = iIndoorPosX - iSpaceY_Btm;
            }
            Make_DXF_RemoconNew(pdt_DXFTra, ps_Series, ps_Outdr_Index, iSpaceY_Btm, iTempLength);
            Make_Indoor_Tnashi(pdt_DXFTra, ps_Series, ps_Outdr_Index);
            // Area 3 lines are built before areas 1, 4 and 5, and the future box and usage guide
            // follow once the lines exist.
            make_TransLine_Area3(DXF_TraClass, pdt_DXFTra);
            make_TransLine_Area1(DXF_TraClass, pdt_DXFTra);
            make_TransLine_Area4(DXF_TraClass, pdt_DXFTra);
            make_TransLine_Area5(DXF_TraClass, pdt_DXFTra);
            Change_FutureRbBox(DXF_TraClass);
            make_Singnal_UsageGuide(DXF_TraClass);
        }

        /// <summary>
        /// 송신기, 누전, 전원, SN 실외기 기준 : 옥내기와 실외기간 사이데이터 생성
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="ps_Outdr_Index"></param>
        private void Copy_DXF2DXFNew_TransPower_SN(string ps_Series, string ps_Outdr_Index)
        {

            int iSpaceY_Btm = 0;
            int iIndoorPosX = get_IndoorPosX(1, ps_Outdr_Index, ps_Series);
            int iOutU = -99;
            // Same prologue as Copy_DXF2DXFNew_transmission: unit rows are copied and the outdoor
            // X is checked before any signal data is built.
            foreach (DataRow Row in STC_GLB.STC_GLB.mgo_Dba.get_T_DXF(ps_Outdr_Index, ps_Series, -2).Rows)
            {
                if (STC_GLB.STC_GLB.Cnvrt_int(0, Row["SeqNo"].ToString()) == -1) iOutU = STC_GLB.STC_GLB.Cnvrt_int(0, Row["PosX_1"].ToString());
                STC_GLB.STC_GLB.mgo_Dba.UpInsert_T_DXF_New(Row);
            }
            if (iOutU < 0) return;
            DXF_SignalLine_Class DXF_TraClass = new DXF_SignalLine_Class();
            DXF_TraClass.Inittialize_ClassData(ps_Series, ps_Outdr_Index);
            DataTable pdt_DXFTra = DXF_TraClass.DXFTra;

            int iTempLength = 0;
            DataView DV_Run_Line = new DataView(pdt_DXFTra);
            DV_Run_Line.RowFilter = "ItemKind = 2 And Param1 = 1";
            if (DV_Run_Line.Count > 0)
            {
                iSpaceY_Btm = STC_GLB.STC_GLB.Cnvrt_int(0, DV_Run_Line[0]["PosX_2"].ToString());
                iTempLength = iIndoorPosX - iSpaceY_Btm;
            }
            // The network, remote-control, indoor, power and connection builders share the same
            // start X and length worked out above.
            Make_DXF_NetworkNew(pdt_DXFTra, ps_Series, ps_Outdr_Index, iSpaceY_Btm, iTempLength);
            Make_DXF_RemoconNew(pdt_DXFTra, ps_Series, ps_Outdr_Index, iSpaceY_Btm, iTempLength);
            Make_Indoor_Tnashi(pdt_DXFTra, ps_Series, ps_Outdr_Index);
            Make_PowerLine_SN(pdt_DXFTra, ps_Series, ps_Outdr_Index, iTempLength);
            Make_ConnectLine_SN(pdt_DXFTra, ps_Series, ps_Outdr_Index, iTempLength);
            make_UsageGuide_SN(pdt_DXFTra);
            // The view returned for the moved piping comments feeds the wiring comment placement,
            // so these two calls must stay in this order.
            DataView pDv = Move_Piping_Comment(ps_Series, ps_Outdr_Index);
            Make_Wiring_Comment(pDv, pdt_DXFTra, ps_Series, ps_Outdr_Index);

        }
        /// <summary>
        /// 연결선, 전원선, 송신기, 옥내멀티에 동일. 소용량은 자체 뎃터있어서 내부에서 처리하고. 
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="ps_Outdr_Index"></param>
        private int Copy_DXF2DXFNew_TransPower_ML(string ps_Series, string ps_Outdr_Index)
        {
            int iOutU = -99;
            foreach (DataRow Row in STC_GLB.STC_GLB.mgo_Dba.get_T_DXF(ps_Outdr_Index, ps_Series, -2).Rows)  
            {
                if (STC_GLB.STC_GLB.Cnvrt_int(0, Row["SeqNo"].ToString()) == -1) iOutU = STC_GLB.STC_GLB.Cnvrt_int(0, Row["PosX_1"].ToString());
                STC_GLB.STC_GLB.mgo_Dba.UpInsert_T_DXF_New(Row);
            }
            // Returns -99 when there is no outdoor-unit row; otherwise it returns
            // Make_WiringDXF_ML's result.
            if (iOutU < 0) return -99;
            DXF_SignalLine_Class DXF_TraClass = new DXF_SignalLine_Class();
            DXF_TraClass.Inittialize_ClassData(ps_Series, ps_Outdr_Index);
            DataTable pdt_DXFTra = DXF_TraClass.DXFTra;
            return Make_WiringDXF_ML(pdt_DXFTra, ps_Series, ps_Outdr_Index);
        }
        /// <summary>
        /// 송신기 제어선 영역3 라인 생성
        /// </summary>
        /// <param name="DXF_TraClass"></param>
        /// <param name="pdt_DXFTra"></param>
        private void make_TransLine_Area3(DXF_SignalLine_Class DXF_TraClass, DataTable pdt_DXFTra)
        {
            // SignalKind must be set before Make_SignalKindLine_DataTable, which builds the line
            // table for that kind.
            DXF_TraClass.SignalKind = 3;
            DXF_TraClass.Make_SignalKindLine_DataTable();
            // DtRow is cleared and NewPoint set to the (-100, 100) marker so that the first call
            // yields the starting point.
            DXF_TraClass.DtRow = null;
            DXF_TraClass.NewPoint = new Point(-100, 100);
            Point PtTra = DXF_TraClass.Get_SignalLine_NextPointKind3();
            // Each pass writes one segment from the current point to the next one, using DtRow as
            // the row template. The end of each segment becomes the start of the next. The chain
            // stops when DtRow comes back null or the next point has a negative X.
            while (PtTra.X >= 0)
            {
                DXF_TraClass.NewPoint = PtTra;
                Point PtTemp = DXF_TraClass.Get_SignalLine_NextPointKind3();
                if (DXF_TraClass.DtRow == null)
                {
                    PtTra = new Point(-100, 100);
                }
                else
                {
                    DataRow tRow = pdt_DXFTra.NewRow();
                    tRow.ItemArray = DXF_TraClass.DtRow.ItemArray;
                    tRow["PosX_1"] = PtTra.X;
                    tRow["PosY_1"] = PtTra.Y;
                    tRow["PosX_2"] = PtTemp.X;
                    tRow["PosY_2"] = PtTemp.Y;
                    STC_GLB.STC_GLB.mgo_Dba.UpInsert_T_DXF_New(tRow);
                    PtTra = PtTemp;
                }
            }
        }
        /// <summary>
        /// 영역1: 실외기 간 연결선 생성
        /// </summary>
        /// <param name="DXF_TraClass"></param>
        /// <param name="pdt_DXFTra"></param>
        private void make_TransLine_Area1(DXF_SignalLine_Class DXF_TraClass, DataTable pdt_DXFTra)
        {
            DXF_TraClass.SignalKind = 1;
            DXF_TraClass.Make_SignalKindLine_DataTable();
            int iLnBiasX = DXF_TraClass.LnBiasX;
            int iNwLnBiasY = DXF_TraClass.NwLnBiasY;
            DataView dv = new DataView(DXF_TraClass.PPDXFNew);
            dv.RowFilter = "ItemKind = 1";
            dv.Sort = "SeqNo";
            // At least two unit rows are needed, since lines are drawn between consecutive units
            // ordered by SeqNo. All lines use the first unit's PosX_1.
            if (dv.Count <= 1) return;
            int iInitX = STC_GLB.STC_GLB.Cnvrt_int(0, dv[0]["PosX_1"].ToString());
            int iPointY = 0;
            DataRow dr = DXF_TraClass.Get_AriaOne1stData();
            if (dr == null) return;
            // The template row's SeqNo is the first sequence number; each written segment takes
            // the next number.
            iPointY = STC_GLB.STC_GLB.Cnvrt_int(0, dr["SeqNo"].ToString());
            for (int j = 0; j < dv.Count-1; ++j)
            {
                // Each pair of units gets three segments: a slant down-left, a vertical, and a
                // slant back right. For example, with X 100, LnBiasX 10, NwLnBiasY 5, Y0 200 and
                // Y1 150, the segments are (100,195)-(90,190), (90,190)-(90,150) and
                // (90,150)-(100,145).
                int iNewY = STC_GLB.STC_GLB.Cnvrt_int(0, dv[j]["PosY_1"].ToString()) - iNwLnBiasY;
                int iNewY2 = iNewY - iNwLnBiasY; 
                DataRow oNew = pdt_DXFTra.NewRow();
                oNew.ItemArray = dr.ItemArray;
                oNew["SeqNo"] = iPointY;
                oNew["PosX_1"] = iInitX;
                oNew["PosY_1"] = iNewY;
                oNew["PosX_2"] = iInitX - iLnBiasX;
                oNew["PosY_2"] = iNewY2;
                STC_GLB.STC_GLB.mgo_Dba.UpInsert_T_DXF_New(oNew);
                DataRow oTX = DXF_TraClass.Get_Outdoor_TextData(6, j);
                // The first unit's text is set 4 right of the line at its top start Y, and each
                // following unit's text is placed beside the end of its return slant.
                if (j == 0 && oTX != null)
                {
                    oTX["PosX_1"] = iInitX + 4;
                    oTX["PosY_1"] = iNewY;
                    STC_GLB.STC_GLB.mgo_Dba.UpInsert_T_DXF_New(oTX);
                }
                iPointY = iPointY + 1;
                iNewY = STC_GLB.STC_GLB.Cnvrt_int(0, dv[j+1]["PosY_1"].ToString());
                oNew = pdt_DXFTra.NewRow();
                oNew.ItemArray = dr.ItemArray;
                oNew["SeqNo"] = iPointY;
                oNew["PosX_1"] = iInitX - iLnBiasX;
                oNew["PosY_1"] = iNewY2;
                oNew["PosX_2"] = iInitX - iLnBiasX;
                oNew["PosY_2"] = iNewY;
                STC_GLB.STC_GLB.mgo_Dba.UpInsert_T_DXF_New(oNew);
                iPointY = iPointY + 1;

                iNewY2 = iNewY - iNwLnBiasY;


                oNew = pdt_DXFTra.NewRow();
                oNew.ItemArray = dr.ItemArray;
                oNew["SeqNo"] = iPointY;
                oNew["PosX_1"] = iInitX - iLnBiasX;
                oNew["PosY_1"] = iNewY;
                oNew["PosX_2"] = iInitX;
                oNew["PosY_2"] = iNewY2;
                STC_GLB.STC_GLB.mgo_Dba.UpInsert_T_DXF_New(oNew);
                oTX = DXF_TraClass.Get_Outdoor_TextData(6, j + 1);
                if(oTX != null)
                {
                    oTX["PosX_1"] = iInitX + 4;
                    oTX["PosY_1"] = iNewY2;
                    STC_GLB.STC_GLB.mgo_Dba.UpInsert_T_DXF_New(oTX);
                }

                iPointY = iPointY + 1;
            }
        }
        /// <summary>
        /// Area4: 옥내 제어선 생성. 실외기 후면선 만들어진 후 수행한다.
        /// </summary>
        private void make_TransLine_Area4(DXF_SignalLine_Class DXF_TraClass, DataTable pdt_DXFTra)
        {
            DXF_TraClass.SignalKind = 4;
            // Make_SignalKindLine_DataTable returns the kind-4 line table, filtered below for each
            // text row.
            DataView DV2 = new DataView(DXF_TraClass.Make_SignalKindLine_DataTable());
            DataView dvTemp = new DataView(pdt_DXFTra);
            dvTemp.RowFilter = "ItemKind = 6 And Param1 = 4";
            // Param1 4 text rows are processed in descending PosY_1.
            dvTemp.Sort = "PosY_1 Desc";
            foreach (DataRowView Row in dvTemp)
            {
                int PosX = STC_GLB.STC_GLB.Cnvrt_int(0, Row["PosX_2"].ToString()); //'영역항목텍스트 데이터
                int PosY = STC_GLB.STC_GLB.Cnvrt_int(0, Row["PosY_1"].ToString());
                int PosY3 = STC_GLB.STC_GLB.Cnvrt_int(0, Row["PosY_3"].ToString());
                // Matches signal lines that start at the text row's PosX_2, with PosY_1 between
                // the text row's PosY_3 and PosY_1. Only the first match is used.
                DV2.RowFilter = string.Format("PosX_1 = {0} And ( PosY_1 <= {1} And PosY_1 >= {2})", PosX, PosY, PosY3);
                if (DV2.Count > 0)
                {
                    int iIndoorIndex = STC_GLB.STC_GLB.Cnvrt_int(0, DV2[0]["Param3"].ToString());
                    int PosXt = DXF_TraClass.RbNewposXR;
                    // The first segment starts at RbNewposXR and NwLnBiasY below the indoor unit's
                    // Y. Its end comes from Set_New_HorPosition, driven by the match's Param2.
                    int PosYt = DXF_TraClass.get_IndoorPosY(1, iIndoorIndex) - DXF_TraClass.NwLnBiasY;
                    int iPsOHF_Down = STC_GLB.STC_GLB.Cnvrt_int(0, DV2[0]["Param2"].ToString());
                    Point PtTemp = new Point();
                    PtTemp.Y = PosYt;
                    PtTemp.X = 0;
                    PtTemp = DXF_TraClass.Set_New_HorPosition(iPsOHF_Down, PtTemp);
                    DXF_TraClass.DtRow = DV2[0].Row;
                    DataRow tRow = pdt_DXFTra.NewRow();
                    tRow.ItemArray = DXF_TraClass.DtRow.ItemArray;
                    tRow["PosX_1"] = PosXt;
                    tRow["PosY_1"] = PosYt;
                    tRow["PosX_2"] = PtTemp.X;
                    tRow["PosY_2"] = PtTemp.Y;
                    STC_GLB.STC_GLB.mgo_Dba.UpInsert_T_DXF_New(tRow);
                    // The indoor text is placed 24 left of and 2 above the segment start.
                    DataRow tRow0 = DXF_TraClass.Get_Rb_TextData(iIndoorIndex, 2, 0);
                    if (tRow0 != null)
                    {
                        DataRow tRowtmp = pdt_DXFTra.NewRow();
                        tRowtmp.ItemArray = tRow0.ItemArray;
                        tRowtmp["PosX_1"] = PosXt - 24;
                        tRowtmp["PosY_1"] = PosYt + 2;
                        STC_GLB.STC_GLB.mgo_Dba.UpInsert_T_DXF_New(tRowtmp);
                    }

                    // frmPoint takes the matched line's end point before the chain walk that
                    // starts from the first segment's end.
                    DXF_TraClass.frmPoint = new Point(STC_GLB.STC_GLB.Cnvrt_int(0, DV2[0]["PosX_2"].ToString()), STC_GLB.STC_GLB.Cnvrt_int(0, DV2[0]["PosY_2"].ToString()));

                    Point PrevTemp = PtTemp;
                    Point PtTra = PrevTemp;
                    //'제어선_이거 실내기에서 부터인데요.
                    while (PtTra.X >= 0)
                    {
                        DXF_TraClass.NewPoint = PtTra;
                        Point PtTemp2 = DXF_TraClass.Get_SignalLine_NextPointKind3();
                        if (DXF_TraClass.DtRow == null)
                        {
                            PtTra = new Point(-100, 100);
                        }
                        else
                        {
                            tRow = pdt_DXFTra.NewRow();
                            tRow.ItemArray = DXF_TraClass.DtRow.ItemArray;
                            tRow["PosX_1"] = PtTra.X;
                            tRow["PosY_1"] = PtTra.Y;
                            tRow["PosX_2"] = PtTemp2.X;
                            tRow["PosY_2"] = PtTemp2.Y;
                            STC_GLB.STC_GLB.mgo_Dba.UpInsert_T_DXF_New(tRow);
                            PtTra = PtTemp2;
                        }
                    }
                }
            }
        }

    }
}
