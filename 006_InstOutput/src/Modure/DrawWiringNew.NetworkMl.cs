/*
 * Draws the M-LINE wiring diagrams: outdoor units with their power labels, branch-box bodies,
 * indoor units, and the transmission lines between units. Two entry points drive the drawing.
 * Draw_CRCOutDoor_ML walks every outdoor unit of the series and draws only those with a CRC
 * option. Draw_NetworkConvertor_ML walks the VRF network nodes and draws the outdoors attached to
 * one requested network converter, then hands off to DXF file creation. Both entry points rely on
 * shared instance state: DB connection kind, series and index strings, bias and spacing
 * coordinates, the running gi_Draw_PosY_Max, and the g_IndrUnitW/g_RCUnit arrays that
 * makeIndoor_RC_Info_ML rebuilds before the indoor labels read them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using Inst_Output.CustomTool;

using System.Data;


using ClosedXML.Excel;

using System.Windows.Forms;
namespace Inst_Output.Modure
{
    public partial class DrawWiringNew
    {
        /// <summary>
        /// Returns the 1-based position of the primary branch box in g_BranchBox, skipping null
        /// slots. If several boxes are primary the last one wins, and if none is primary, or the
        /// array is empty, the result stays at the default 1.
        /// </summary>
        int getPrimaryBranchNo()
        {
            // The 1 default is what callers get when no primary entry is found.
            int retNo = 1;
            for (int i = 0; i < g_BranchBox.Length; i++)
            {
                if (g_BranchBox[i] != null)
                {
                    if (g_BranchBox[i].IsPrimary == true)
                    {
                        // Converts the zero-based array index to a 1-based number, so a primary
                        // box at slot 2 yields 3.
                        retNo = i + 1;
                    }
                }

            }

            return retNo;
        }

        /// <summary>
        /// 유효한 실내기 정보 갯수를 Count합니다.
        /// </summary>
        /// <param name="infos"></param>
        /// <returns></returns>
        int validIndoorInfoNum(_IndrInfo[] infos)
        {
            // Entries whose index is zero or negative are treated as unused slots and are not
            // counted; an array whose entries all have index 0 returns 0.
            int retNum = 0;
            foreach (_IndrInfo info in infos)
            {
                if (info.index > 0)
                {
                    retNum++;
                }
            }
            return retNum;
        }


        /// <summary>
        /// Draws one branch-box body as a grid of DXF_Indoor cells four rows high. It puts Y1Y2Y3
        /// labels on the top row for the branches and the CRC, writes the Primary/Secondary and
        /// model text, and adds an L.N label and indoor labels on the bottom row. It returns the
        /// end point of the outlet line so the caller can continue wiring from there.
        /// </summary>
        int[] drawBranchboxBodyFM(int branchNum, int branchNo, int indoorNum, int posX, int posY, bool withCRC)
        {
            // branchNo is used directly as the array index here, unlike getPrimaryBranchNo which
            // returns index + 1; the entry may be null, and every later use of branchbox checks
            // for that.
            BranchBox branchbox = g_BranchBox[branchNo];

            // All cells are drawn with the tip flag off.
            bool isTipUp = false;

            // Draw type 1 switches to the dashed blue pen; every other type keeps the first green
            // pen. The pen is not passed to the calls below in this method.
            Pen pen = Greenpen[1];
            if (gi_drawType == 1)
                pen = dashBluPen;

            // | 1|| 2|| 3|| 4|| 5|| 6|| 7|| 8|  |   9||  10|| 11|| 12|
            // |--|--|--|--|--|--|--|--|--|--|--|--|--|--|--|--|--|--|--|
            // ㅣ1 ㅣ2 ㅣ3 ㅣ4 ㅣ5 ㅣ6| ㅣ7 ㅣ8      ㅣ9 ㅣ10ㅣ11ㅣ12ㅣ
            // |  |  |     |     |  |  |  |  |  |  |  |  |  |  |  |  |  |
            // 1열
            DXF_Indoor(posX, posY, gi_Indr_Width, gi_SpltHeight1, isTipUp);
            // 2열
            DXF_Indoor(posX, posY + gi_SpltHeight1, gi_Indr_Width, gi_SpltHeight1, isTipUp);
            // 3열
            DXF_Indoor(posX, posY + gi_SpltHeight1 * 2, gi_Indr_Width, gi_SpltHeight1, isTipUp);
            // 4열
            DXF_Indoor(posX, posY + gi_SpltHeight1 * 3, gi_Indr_Width, gi_SpltHeight1, isTipUp);

            // 1
            DXF_Indoor(posX, posY, gi_Indr_SpltWidth3, gi_SpltHeight1, isTipUp);
            // 5
            DXF_Indoor(posX + gi_Indr_SpltWidth3, posY, gi_Indr_SpltWidth3, gi_SpltHeight1, isTipUp);
            // 9
            DXF_Indoor(posX + gi_Indr_SpltWidth3 * 2, posY, gi_Indr_SpltWidth3, gi_SpltHeight1, isTipUp);

            // 2
            DXF_Indoor(posX, posY + gi_SpltHeight1, gi_Indr_SpltWidth3 * 3, gi_SpltHeight1, isTipUp);
            // 3
            DXF_Indoor(posX, posY + gi_SpltHeight1 * 3, gi_Indr_SpltWidth3, gi_SpltHeight1, isTipUp);
            DXF_Indoor(posX + gi_Indr_SpltWidth3, posY + gi_SpltHeight1 * 3, gi_Indr_SpltWidth3, gi_SpltHeight1, isTipUp);
            // 4
            DXF_Indoor(posX + gi_Indr_SpltWidth3 * 2, posY + gi_SpltHeight1 * 3, gi_Indr_SpltWidth3, gi_SpltHeight1, isTipUp);


            string s = String.Empty;
            // Writes one top-row label per branch, each shifted one third-width column to the
            // right. A non-primary box stops after the first label, so a secondary box with
            // branchNum 3 gets only column 0. A null box gets all branchNum labels.
            for (int i = 0; i < branchNum; i++)
            {
                s = gs_Y1Y2Y3;
                DXF_MLTEXT_COLOR(s, g_fntX, g_Brush, posX + gi_Indr_SpltWidth3 * i + gi_offsetX, posY + gi_offsetY, 5);

                if (branchbox != null)
                {
                    if (branchbox.IsPrimary == false)
                        break;
                }
            }
            // The CRC label always goes in the fourth third-width column (index 3), whatever
            // branchNum is.
            if (withCRC)//crc 있을때만
            {
                s = gs_Y1Y2Y3;
                DXF_MLTEXT_COLOR(s,
                    g_fntX, g_Brush, posX + gi_Indr_SpltWidth3 * 3 + gi_offsetX, posY + gi_offsetY, 5);
            }

            // Primary/Secondary text goes in the second row and the model code in the third; both
            // are skipped when the slot has no box.
            if (branchbox != null)
            {
                // Primary or Secondary
                s = branchbox.Primary_Secondary;
                DXF_MLTEXT(s, g_fntX, g_Brush, posX + gi_offsetX, posY + gi_SpltHeight1 + gi_offsetY, true);

                // Type
                DXF_MLTEXT(branchbox.ModelCD, g_fntX, g_Brush, posX + gi_offsetX, posY + gi_SpltHeight1 * 2 + gi_offsetY, true);
            }
            
            // L.N
            s = "L.N";
            // L.N is placed in the second row at the combined width of the first two split
            // columns.
            DXF_MLTEXT_COLOR(s, g_fntX, g_Brush, posX + gi_Indr_SpltWidth1 + gi_Indr_SpltWidth2 + gi_offsetX, posY + gi_SpltHeight1 + gi_offsetY, 4);

            // 라인출구
            int lineX = posX + gi_Indr_Width;
            // The outlet starts at the right edge, 10 units above mid-height, and runs right by a
            // third of the unit width. For example, posX 100 and width 90 give a segment from x
            // 190 to 220.
            int lineY = posY + gi_Indr_Height / 2 - 10;
            int newX = lineX + gi_Indr_Width / 3;
            int newY = lineY;
            DXF_WideLine(lineX, lineY, newX, newY, 4, 3, true);
            lineX = newX;
            lineY = newY;

            newX = lineX;
            // The outlet then turns up by two thirds of the height using integer division. A
            // height of 100 gives 100 / 3 * 2 = 66, not 67.
            newY = lineY - (gi_Indr_Height / 3 * 2);
            DXF_WideLine(lineX, lineY, newX, newY, 4, 3, true);

            // Captures the top of the vertical outlet segment before the indoor labels are drawn;
            // this point is the method's return value.
            int[] prevStoredIdx = new int[] { newX, newY };

            // Bottom-row labels, one per indoor, one third-width column each; an indoorNum above
            // the grid's columns simply runs labels past the drawn cells.
            for (int i = 0; i < indoorNum; i++)
            {
                s = gs_Y1Y2Y3;
                DXF_MLTEXT_COLOR
                (s, g_fntX, g_Brush, posX + gi_Indr_SpltWidth3 * i + gi_offsetX, posY + gi_SpltHeight1 * 3 + gi_offsetY, 5);
            }
            return prevStoredIdx;
        }



        //Outdoor 기본을 그린다.
        public int[] drawOutdoorFM(int pi_HrFlag, int pi_NetConv_Index, int pi_Outdr_idx, int pi_Draw_Index, DataView wdtView_Outdoor)
        {//Horizon flag, NetConv_Index, Outdr_idx, Drawing Index, viewOutdoor
            // Draws the first outdoor row of the view (row index i stays 0), a short feed line
            // above it, and a breaker/MCA label. It returns the outdoor's top-left position. The
            // vertical slot is pi_Draw_Index times gi_OutrBitwnY below gi_OutDrBiasY.
            int i = 0;
            string[] retCAs;
            // Loads the remote-board MCA strings into retCAs through an out parameter.
            get_RbMCAs(out retCAs);

            // Outdoor Address 정보 취득
            List<string> outdoorAddressList = new List<string>();
            // The mode argument 1 is passed to get_AddressList here; the ML drawing loops below
            // pass 2 for the same call.
            get_AddressList(Utils._Series.ToString(), pi_Outdr_idx.ToString(), 1, out outdoorAddressList);
            pi_NetConv_Index.ToString();
            gs_OutdrIdx = set_gs_OutdrIdx(gs_VRF_Index, gs_NetConv_Index);
            string retOutDR_Model = wdtView_Outdoor[i]["Outdr_Model"].ToString();

            // set_drawTypePs reads from the SMDB connection, so the connection is switched for
            // that call and switched back to the project DB right after.
            CM.ChangeConnectMDB((int)eum_MDBKind.SMDB);
            set_drawTypePs(wdtView_Outdoor[i]["Outdr_Type"].ToString());
            CM.ChangeConnectMDB((int)eum_MDBKind.ProjDB);
            bool isWithCRC = false;
            int wi_DrawIndex = pi_Draw_Index;

            int posX = gi_OutDrBiasX;
            // For example, bias 40, spacing 300 and draw index 2 place the outdoor top at y 640.
            int posY = gi_OutDrBiasY + (wi_DrawIndex * gi_OutrBitwnY);

            gs_OutDR_Model = retOutDR_Model;

            DXF_Size();

            // The body is drawn with isWithCRC false, which is fixed above, whatever the outdoor's
            // options are.
            draw_Outdoor_Body_FM(
                pi_HrFlag, pi_Outdr_idx, posX, posY, isWithCRC, outdoorAddressList, wdtView_Outdoor, i, wi_DrawIndex);

            // The feed line drops vertically at two thirds of the outdoor width, from a third of
            // gi_PW_IndrBiasY above the body down to its top edge.
            int lineX = posX + gi_OutdrWidth * 2 / 3;
            int lineY = posY - gi_PW_IndrBiasY / 3;
            int newX = lineX;
            int newY = posY;

            DXF_WideLine(lineX, lineY, newX, newY, 4, 3, true);
            // Combination rows are sorted by Conpo_No so that the first row, whose Breaker and MCA
            // are used, is the lowest component number.
            DataView dvCom = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombineName(gs_OutDR_Model));
            dvCom.Sort = "Conpo_No";
            if (dvCom.Count > 0)
            {
                string bva = dvCom[0]["Breaker"].ToString() ;
                SizeF size = _g.MeasureString(bva, g_fntX);
                string bv = "";
                // The breaker text is shown only when the project's dsp_Breaker flag converts to
                // 0. When the project table has no rows, neither breaker nor MCA is shown and the
                // label is empty.
                if (Utils._dtProject.Rows.Count > 0 &&
                    ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                {
                    bv = bva ;
                }

                string th_MCA = dvCom[0]["MCA"].ToString() + eum_Amp.A.ToString();
                size = _g.MeasureString(th_MCA, g_fntX);

                // When dsp_MCA is 0, the MCA with the amp suffix is appended after the separator.
                // If the breaker is hidden, the label then starts with the separator.
                if (Utils._dtProject.Rows.Count > 0 &&
                    ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                {
                    bv = bv + " ／ " + th_MCA;
                }
                size = _g.MeasureString(bv, g_fntX);

                int pritX = newX;
                // Places the label so its measured height sits above the feed line's top, lowered
                // by 4 units to close the gap.
                int pritY = lineY - (int)size.Height + 4;
                DXF_MLTEXT_COLOR(bv, g_fntX, g_Brush, pritX, pritY, 4);
            }



            // Returns the outdoor's top-left corner, the same point used to draw the body.
            return new int[] { posX, posY };
        }




        /// <summary>
        /// Reports whether any option configured for the outdoor appears in the VRF exclusion table
        /// for the given series. Options are fetched for Utils._Series, while the exclusion check
        /// uses the series argument. The first match ends the search.
        /// </summary>
        bool isWithCRCOutdoor(string series, string outdoorIndex)
        {
            // Remembers the caller's connection kind so it can be restored. Callers may be on
            // either DB, and this method needs SMDB for both lookups.
            int oldKind = CM.Get_ConnectMDBKind();

            CM.ChangeConnectMDB((int)eum_MDBKind.SMDB);
            bool retIsWithCRC = false;

            foreach (DataRow dr in ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_OutdrOption(Utils._Series, outdoorIndex, 0, 0, 0).Rows)
            {
                string optionID = dr["Optn_ID"].ToString();
                // Any excluded-option row for this option counts as a CRC outdoor. An outdoor with
                // no options returns false.
                if (ClsSTC_GLB.STC_GLB.mgo_Dba.D_VRF_Excluded(series, optionID).Rows.Count > 0)
                {
                    retIsWithCRC = true;
                    break;
                }
            }

            // Restores the previous connection, not a fixed one, so the caller's DB context is
            // unchanged on return.
            CM.ChangeConnectMDB(oldKind);

            return retIsWithCRC;
        }

        /// <summary>
        /// 정크션박스가 사용된, M-LINE 시리즈 Outdoor를 그립니다.
        /// </summary>
        public void Draw_CRCOutDoor_ML(Bitmap _bmp)
        {
            // 회로설계사양서를 작성할때 매번 불러오고 작성하고가 아닌 파일들을 전부 읽는 시간을 한번만 해서 만든다. .
            gs_Series = enm_Series.ML.ToString();
            string petiet_Series = enm_Series.V2.ToString();

            // Draw CRC Outdoor for Controller
            DataTable x = ClsSTC_GLB.STC_GLB.mgo_Dba.get_OutdoorData(gs_Series);
            DataView dvOutdoor = new DataView(x);

            // The exclusion lookup with an empty option id is read from SMDB. Its first row's
            // Optn_ID becomes the global CRC option id, and -1 marks that the series has none. A
            // non-numeric Optn_ID makes int.Parse throw.
            CM.ChangeConnectMDB((int)eum_MDBKind.SMDB);
            DataTable wdtExcOpts = ClsSTC_GLB.STC_GLB.mgo_Dba.D_VRF_Excluded(gs_Series, "");
            if (wdtExcOpts.Rows.Count > 0)
            {
                gi_CRC_Optn_ID = int.Parse(wdtExcOpts.Rows[0]["Optn_ID"].ToString());
            }
            else
            {
                gi_CRC_Optn_ID = -1;
            }

            CM.ChangeConnectMDB((int)eum_MDBKind.ProjDB);

            // Prepares the list bitmap in mode 1 before any drawing.
            make_List_bmp(out _bmp, 1, gs_VRF_Index, gs_NetConv_Index);

            // Resets the running maximum Y and DXF offset so sizes from a previous diagram do not
            // carry over.
            gi_Draw_PosY_Max = 0;
            gi_DXF_Differ = 0;

            int crcIdx = 0;
            // The two bias values are overridden for this layout and written back at the end.
            // Every position computed in the loop uses the overridden 40 and 210.
            int gi_OutDrBiasY_orig = gi_OutDrBiasY;
            int gi_Indr_BiasY_orig = gi_Indr_BiasY;

            gi_Indr_BiasY = 210;

            gi_OutDrBiasY = 40;

            // Only CRC outdoors are drawn. crcIdx counts them so they stack in consecutive rows
            // with no gaps for skipped units.
            for (int i = 0; i < dvOutdoor.Count; i++)
            {
                string outdoorIndex = dvOutdoor[i]["Outdr_Index"].ToString();

                // Draw M-LINE Outdoor
                //      Below...

                gi_OutdrIdx = int.Parse(outdoorIndex);

                // gi_OutdrIdx is set before this check and is left holding the last outdoor of the
                // view, which draw_HeadLegend reads after the loop.
                bool isWithCRC = isWithCRCOutdoor(gs_Series, outdoorIndex);

                if (isWithCRC)
                {   //replay draw crc
                    // A fresh view per outdoor narrows the same outdoor table to this unit and
                    // series without disturbing dvOutdoor being iterated.
                    DataView dvOut = new DataView(x);
                    dvOut.RowFilter =
                        "Outdr_Index=" + outdoorIndex + " AND Series='" + gs_Series + "'";

                    CM.ChangeConnectMDB((int)eum_MDBKind.SMDB);
                    // Indoor data is read from SMDB with no network-converter filter, and is then
                    // filtered by series and outdoor index.
                    DataTable tt = ClsSTC_GLB.STC_GLB.mgo_Dba.get_IndoorMlt_Data(gs_Series, false, "");
                    CM.ChangeConnectMDB((int)eum_MDBKind.ProjDB);
                    DataView dvIndoor = new DataView(tt);
                    dvIndoor.RowFilter =
                        "Series='" + gs_Series + "' AND Outdr_Index=" + outdoorIndex;
                    // An outdoor with CRC but no indoors draws nothing, yet crcIdx still advances
                    // below, leaving an empty row.
                    if (dvIndoor.Count > 0)
                    {
                        int outdType = int.Parse(dvOut[0]["OutDR_Type"].ToString());

                        // HrFlag is derived from the outdoor type. The value 2 adds a junction box
                        // and shifts the indoor breaker label.
                        int HrFlag = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutdrType(outdType.ToString());

                        // Outdoor Address 정보 획득
                        List<string> outdoorAddressList = new List<string>();
                        get_AddressList(Utils._Series.ToString(), outdoorIndex, 2, out outdoorAddressList);

                        int posX = gi_OutDrBiasX;//좌표는 어차피 직렬로 붙일거니까
                        // For example, spacing 300 and crcIdx 1 give posY 340 with the overridden
                        // bias of 40.
                        int posY = gi_OutDrBiasY + (gi_OutrBitwnY * crcIdx);

                        // The literal 53 is passed in the file-number position, the same value the
                        // network-converter path uses for its fullest wiring set.
                        draw_Outdoor_ML(HrFlag, int.Parse(gs_NetConv_Index), int.Parse(outdoorIndex), crcIdx, dvOut, dvIndoor, isWithCRC, 53);

                        // Junction boxes are drawn only for HrFlag 2.
                        if (HrFlag == 2)
                            draw_JunctionBox_ML(int.Parse(gs_NetConv_Index), int.Parse(outdoorIndex), crcIdx, dvOut);   // junctionbox 좌,우 구분 수정 2022.02.09

                        // Indoor를 Draw합니다. (Remocon, W-Tube Line포함)
                        makeIndoor_RC_Info_ML(dvIndoor);
                        // makeIndoor_RC_Info_ML has just rebuilt g_IndrUnitW from dvIndoor, so
                        // position j here matches array slot j for the breaker label.
                        for (int j = 0; j < dvIndoor.Count; j++)
                        {
                            draw_Indoor_ML(HrFlag, crcIdx, j, dvIndoor, isWithCRC, 53);

                            int idx = int.Parse(dvIndoor[j]["INDR_Index"].ToString());

                            // Indoors wrap every gi_IndrDrawMax columns. With a maximum of 8, j =
                            // 10 gives column 2; the row number is computed but not used for
                            // placement here.
                            int connectNo = j % gi_IndrDrawMax;
                            int connectSubNo = j / gi_IndrDrawMax;

                            int indrX = gi_Indr_BiasX + (connectNo * gi_IndrBitwn_X);
                            // The indoor row sits a fixed distance below its outdoor row. With the
                            // overrides this is 210 - 40 = 170, so crcIdx 1 with spacing 300 gives
                            // 40 + 300 + 170 = 510.
                            int indrY = gi_OutDrBiasY + (gi_OutrBitwnY * crcIdx) + (gi_Indr_BiasY - gi_OutDrBiasY);

                            draw_Indoor_Outdoor_transmission_ML(HrFlag, crcIdx, posX, posY, j, indrX, indrY, connectNo);


                            // Breaker
                            string bv = "";
                            // The label stays empty when the unit array is empty or shorter than
                            // j.
                            if (g_IndrUnitW.Length > 0)
                            {
                                if (j < g_IndrUnitW.Length)
                                {
                                    bv = g_IndrUnitW[j].MCA.ToString() + eum_Amp.A.ToString();
                                }
                            }
                                
                            // With a junction box (HrFlag 2) the label moves one full indoor
                            // spacing plus 12 to the right. Otherwise it sits at the indoor
                            // transmission offset.
                            if (HrFlag == 2)
                            {
                                DXF_MLTEXT_COLOR(bv, g_fntX, g_Brush, indrX + gi_IndrBitwn_X + gi_offsetX + 12, indrY + gi_Indr_Height + gi_offsetY, 4);
                            }
                            else
                            {
                                DXF_MLTEXT_COLOR(bv, g_fntX, g_Brush, indrX + gi_Indr_TrnsX + gi_offsetX, indrY + gi_Indr_Height + gi_offsetY, 4);
                            }


                        }
                    }

                    // Advances only for CRC outdoors, whether or not they had indoors.
                    crcIdx++;
                }

            }

            // Draw Controller
            Draw_Controller();

            // Draw Head Title and Legend
            draw_HeadLegend(false, this.gi_OutdrIdx);

            // Restores the biases overridden before the loop.
            gi_OutDrBiasY = gi_OutDrBiasY_orig;
            gi_Indr_BiasY = gi_Indr_BiasY_orig;
        }

        /// <summary>
        /// 네트워크 컨버터 출력</summary>
        /// <param name="_bmp"></param>
        /// <param name="isOutUnregistVRF"></param>
        /// <param name="iNetConv_Index">출력할 NetConv_Index</param>
        /// <param name="wl_WordFileList">dxf파일시 리스트를 받아 처리</param>
        /// <param name="iFileNo">파일번호(정크션박스여부)</param>
        public void Draw_NetworkConvertor_ML(Bitmap _bmp, bool isOutUnregistVRF, int iNetConv_Index, List<string> wl_WordFileList, int iFileNo)
        {
            // 회로설계사양서를 작성할때 매번 불러오고 작성하고가 아닌 파일들을 전부 읽는 시간을 한번만 해서 만든다. .
            gs_Series = enm_Series.ML.ToString();
            // Series is forced to ML for outdoor and indoor filtering, while the network-converter
            // nodes themselves are matched with the V2 series below.
            string petiet_Series = enm_Series.V2.ToString();
            // Draw CRC Outdoor for Controller
            DataTable x = ClsSTC_GLB.STC_GLB.mgo_Dba.get_OutdoorData("");

            //   select * from vrf_system
            foreach (DataRow dr_VRFSystem in Utils._dstVRFsystem.Tables[0].Rows)
            {
                // select* from VRF_Node                
                //Node_Kind=Network                       
                DataView dvVRF_NC = new DataView(Utils._dstVRFNode.Tables[0]);
                // Selects this system's network-converter nodes; i below indexes this view and is
                // also passed to draw_NetworkConvertor.
                dvVRF_NC.RowFilter = "VRF_Index=" + dr_VRFSystem["VRF_Index"].ToString() + " AND Node_Kind='Network'";

                // gs_VRF_Index and gs_NetConv_Index are globals read by set_gs_OutdrIdx,
                // make_List_bmp and Draw_Unit_List, so they must be set before those calls.
                gs_VRF_Index = dr_VRFSystem["VRF_Index"].ToString();

                for (int i = 0; i < dvVRF_NC.Count; i++)
                {
                    gs_NetConv_Index = dvVRF_NC[i]["NetConv_Index"].ToString();


                    DataView dvVRF_Node = new DataView(Utils._dstVRFNode.Tables[0]);
                    // Nodes in the V2 series with this converter index; each match with the
                    // requested index starts a drawing.
                    dvVRF_Node.RowFilter = "VRF_Index=" + dr_VRFSystem["VRF_Index"].ToString() +
                                                " AND Series='" + petiet_Series + "' AND NetConv_Index=" + gs_NetConv_Index.ToString();

                    gs_NodeIdx = dvVRF_NC[i]["Node_Index"].ToString();

                    if (dvVRF_Node.Count > 0)
                    {
                        for (int ii = 0; ii < dvVRF_Node.Count; ii++)
                        {
                            gi_Draw_PosY_Max = 0;
                            gi_DXF_Differ = 0;
                            gs_NetConv_Index = dvVRF_Node[ii]["NetConv_Index"].ToString();

                            // Only the converter equal to iNetConv_Index is drawn; all others are
                            // skipped.
                            if (iNetConv_Index == Convert.ToInt32(gs_NetConv_Index))
                            {
                                gs_OutdrIdx = this.set_gs_OutdrIdx(gs_VRF_Index, gs_NetConv_Index);

                                // select* from VRF_Node                
                                //Node_Kind=Outdoor                       
                                DataView dvVRF_Category = new DataView(Utils._dstVRFNode.Tables[0]);
                                // The outdoor nodes for this system, ML series and converter,
                                // sorted by converter then node index so outdoors are stacked in
                                // node order.
                                dvVRF_Category.RowFilter = "VRF_Index=" + dr_VRFSystem["VRF_Index"].ToString() +
                                                            " AND Series='" + gs_Series + "' AND NetConv_Index=" + gs_NetConv_Index.ToString() +
                                                            " AND Node_Kind='Outdoor'";
                                dvVRF_Category.Sort = "NetConv_Index, Node_Index";

                                if (dvVRF_Category.Count > 0)
                                {
                                    // M-LINE transmission line and Outdoor name.
                                    //      0-0   0-1   1-0   1-1   1-2   0-2  normal transmission line
                                    //      2-0   2-1   3-0   3-1   3-2   2-2  junctionbox transmission line

                                    string kk = String.Format("{0}-{1}", iNetConv_Index, iFileNo);
                                    // Each converter and file-number pair is drawn once: a repeat
                                    // key such as "3-53" returns from the whole method at once,
                                    // not just from this loop.
                                    if (dictNetConv.ContainsKey(kk) == true) return;
                                    dictNetConv.Add(kk, 1);
                                    // File number 60 takes a separate path: list bitmap mode 2,
                                    // the unit list, then DXF output from the first outdoor's row,
                                    // and the method returns without drawing units here.
                                    // Select(...)[0] throws when the outdoor table has no matching
                                    // row.
                                    if (iFileNo == 60)// wiringLine(CAD 좌표 Off, DXF용)  정크션박스 사용 
                                    {
                                        make_List_bmp(out _bmp, 2, gs_VRF_Index, gs_NetConv_Index);

                                        Draw_Unit_List(gs_VRF_Index, gs_NetConv_Index);

                                        int tmp_outdr_idx = Convert.ToInt32(dvVRF_Category[0]["Outdr_Index"]);
                                        DataRow dr0 = x.Select("Outdr_Index=" + tmp_outdr_idx.ToString() + " AND Series='" + Utils._Series.ToString() + "'")[0];

                                        int fileNo = iFileNo;//파일넘버를 넘긴다
                                        string retFileName = "";


                                        DrawWiringClone_WiringLine(dr0, gs_OutdrIdx, fileNo, wl_WordFileList, out retFileName);

                                        return;
                                    }

                                    // Every other file number uses list bitmap mode 1 and draws
                                    // the units below.
                                    make_List_bmp(out _bmp, 1, gs_VRF_Index, gs_NetConv_Index);

                                    // An empty word-file list sets the without-network flag for
                                    // the header legend.
                                    bool withoutNetwork = wl_WordFileList.Count > 0 ? false : true;

                                    draw_HeadLegend(withoutNetwork, Convert.ToInt32(dvVRF_Category[0]["Outdr_Index"]));

                                    int withCRCCount = 0;
                                    int outIdx = 0;
                                    int iLastOutdr_Idx = 0;
                                    bool b_first = false;
                                    // outIdx counts outdoors actually drawn and sets their slot.
                                    // withCRCCount counts skipped CRC outdoors, so j -
                                    // withCRCCount gives the indoor row for draw_Indoor_ML.
                                    for (int j = 0; j < dvVRF_Category.Count; j++)
                                    {
                                        
                                        string outdoorIndex = dvVRF_Category[j]["Outdr_Index"].ToString();

                                        iLastOutdr_Idx = Int32.Parse(outdoorIndex);

                                        // Draw M-LINE Outdoor
                                        //      Below...                                                          

                                        gi_OutdrIdx = int.Parse(outdoorIndex);

                                        // gi_OutdrIdx is a global the drawing helpers may read, so
                                        // it is set before the CRC check.
                                        bool isWithCRC = this.isWithCRCOutdoor(gs_Series, outdoorIndex);

                                        // The network converter is drawn once, on the first
                                        // non-CRC outdoor met. If every outdoor has CRC it is not
                                        // drawn at all.
                                        if (isWithCRC == false && b_first == false)
                                        {
                                            draw_NetworkConvertor(dvVRF_NC, i, iFileNo, false);
                                            b_first = true;
                                        }

                                        // A CRC outdoor is skipped unless isOutUnregistVRF is set.
                                        if (isWithCRC == false || isOutUnregistVRF != false)
                                        {
                                            
                                            // Rows of the outdoor table for this index and series;
                                            // each row k re-reads the indoors and draws the unit
                                            // at the same slot.
                                            DataView dvOut = new DataView(x);
                                            dvOut.RowFilter =
                                                "Outdr_Index=" + gi_OutdrIdx.ToString() + " AND Series='" + gs_Series + "'";

                                            if (dvOut.Count > 0)
                                            {
                                                for (int k = 0; k < dvOut.Count; k++)
                                                {
                                      

                                                    CM.ChangeConnectMDB((int)eum_MDBKind.SMDB);
                                                    // Indoor rows come from SMDB limited to this network
                                                    // converter, then are narrowed to this outdoor and
                                                    // connection kind 1 and ordered by CnectOrder.
                                                    DataTable tt = ClsSTC_GLB.STC_GLB.mgo_Dba.get_IndoorMlt_Data(gs_Series, false, gs_NetConv_Index);
                                                    CM.ChangeConnectMDB((int)eum_MDBKind.ProjDB);
                                                    DataView dvIndoor = new DataView(tt);
                                                    dvIndoor.RowFilter =
                                                        "Series='" + gs_Series + "' AND Outdr_Index=" + outdoorIndex + " AND Cnct_Kind=1";
                                                    dvIndoor.Sort = "CnectOrder";

                                                    if (dvIndoor.Count > 0)
                                                    {

                                                        int thisOutdType = int.Parse(dvOut[k]["OutDR_Type"].ToString());

                                                        int thisHrFlag = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutdrType(thisOutdType.ToString());

                                                        // The converter-to-indoor run is drawn only for the
                                                        // first outdoor in node order, and only when it has
                                                        // no CRC, for file numbers 51 and 53.
                                                        if (j == 0 && isWithCRC == false)
                                                        {
                                                            if (iFileNo == 51 || iFileNo == 53)
                                                            {
                                                                this.draw_NetConv_Indoor_transmission_ML(thisHrFlag, dvIndoor);
                                                            }
                                                        }



                                                        // Outdoor Address 정보 획득
                                                        List<string> outdoorAddressList = new List<string>();
                                                        get_AddressList(Utils._Series.ToString(), outdoorIndex, 2, out outdoorAddressList);

                                                        int posX = gi_OutDrBiasX;//좌표는 어차피 옆에 붙일거니까
                                                        int posY = gi_OutDrBiasY + (gi_OutrBitwnY * j);



                                                        // outIdx, not j, chooses the outdoor's slot. The
                                                        // indoor rows below are positioned with j, so a
                                                        // skipped CRC outdoor leaves its indoor row space.
                                                        this.draw_Outdoor_ML(thisHrFlag, int.Parse(gs_NetConv_Index), gi_OutdrIdx, outIdx, dvOut, dvIndoor, isWithCRC, iFileNo);

                                                        // Junction boxes are drawn only for HrFlag 2.
                                                        if (thisHrFlag == 2)
                                                            draw_JunctionBox_ML(int.Parse(gs_NetConv_Index), gi_OutdrIdx, outIdx, dvOut);   // junctionbox 조건 Hrflag가 CRC일 때 사용 수정

                                                        // Indoor를 Draw합니다. (Remocon, W-Tube Line포함)
                                                        for (int aa = 0; aa < dvIndoor.Count; aa++)
                                                        {
                                                            DataView dvBuf = new DataView(tt);

                                                            // CnectOrder is 1-based: 0 skips the indoor and a
                                                            // positive value becomes a zero-based column. For
                                                            // example, CnectOrder 10 with a maximum of 8 per row
                                                            // gives idx 9 and column 1.
                                                            int idx = int.Parse(dvIndoor[aa]["CnectOrder"].ToString());
                                                            if (idx == 0) continue;
                                                            else if (idx > 0) idx--;

                                                            // Rebuilds g_IndrUnitW and g_RCUnit from dvIndoor
                                                            // before they are read; the breaker label below
                                                            // indexes g_IndrUnitW by the view position aa, not
                                                            // by idx.
                                                            makeIndoor_RC_Info_ML(dvIndoor);

                                                            // Indoor rows are packed by subtracting the skipped
                                                            // CRC outdoors from j.
                                                            this.draw_Indoor_ML(thisHrFlag, j - withCRCCount, aa, dvIndoor, isWithCRC, iFileNo);

                                                            int connectNo = idx % gi_IndrDrawMax;
                                                            int connectSubNo = idx / gi_IndrDrawMax;

                                                            posX = gi_Indr_BiasX + (connectNo * gi_IndrBitwn_X);
                                                            posY = gi_OutDrBiasY + (gi_OutrBitwnY * j) + (gi_Indr_BiasY - gi_OutDrBiasY);

                                                            // Indoor-to-outdoor transmission is drawn only for
                                                            // file numbers 52 and 53.
                                                            if (iFileNo == 52 || iFileNo == 53)
                                                                this.draw_Indoor_Outdoor_transmission_ML(thisHrFlag, j, gi_OutDrBiasX, gi_OutDrBiasY + (gi_OutrBitwnY * j), idx, posX, posY, connectNo);


                                                            // Breaker
                                                            string bv = "";
                                                            if (g_IndrUnitW.Length > 0)
                                                            {
                                                                if (aa < g_IndrUnitW.Length)
                                                                {
                                                                    bv = g_IndrUnitW[aa].MCA.ToString() + eum_Amp.A.ToString();
                                                                }
                                                            }

                                                            // File number 51 blanks the breaker label, but the
                                                            // empty text is still passed to the label call.
                                                            if (iFileNo == 51)
                                                                bv = "";

                                                            // HrFlag 2 moves the label past the junction box by
                                                            // one full spacing plus 12.
                                                            if (thisHrFlag == 2)
                                                            {
                                                                DXF_MLTEXT_COLOR(bv, g_fntX, g_Brush, posX + gi_IndrBitwn_X + gi_offsetX + 12, posY + gi_Indr_Height + gi_offsetY, 4);
                                                            }
                                                            else
                                                            {
                                                                DXF_MLTEXT_COLOR(bv, g_fntX, g_Brush, posX + gi_Indr_TrnsX + gi_offsetX, posY + gi_Indr_Height + gi_offsetY, 4);
                                                            }

                                                            // Indoor-to-indoor links are only for outdoors
                                                            // without CRC. The column is taken from the view
                                                            // position aa rather than from CnectOrder, and only
                                                            // file numbers 51 and 53 draw them.
                                                            if (isWithCRC == false)
                                                            {
                                                                connectNo = aa % gi_IndrDrawMax;

                                                                if (iFileNo == 51 || iFileNo == 53)
                                                                    this.draw_Indoor_Indoor_transmission_ML(
                                                                        thisHrFlag, j, gi_OutDrBiasX, gi_OutDrBiasY + (gi_OutrBitwnY * j), idx, posX, posY, connectNo, dvVRF_Category.Count, dvIndoor.Count);
                                                            }
                                                        }

                                                    }
                                                }
                                            }

                                            // Counts every outdoor that passed the filter, even
                                            // when it had no outdoor or indoor rows.
                                            outIdx++;
                                        }
                                        else
                                        {
                                            // Skipped CRC outdoors shift later indoor rows up
                                            // through j - withCRCCount.
                                            withCRCCount++;
                                        }
                                    }

                                    // Draw Controller
                                    this.Draw_Controller();

                                    // dxf파일생성
                                    DataRow[] dr = x.Select("Outdr_Index=" + iLastOutdr_Idx.ToString() + " AND Series='" + Utils._Series.ToString() + "'");
                                    // The DXF file is written from the last outdoor visited in the
                                    // loop, drawn or not. Nothing is written when that index has
                                    // no outdoor row for Utils._Series.
                                    if (dr.Length > 0)
                                    {
                                        DataRow dr1 = dr[0];

                                        // Recomputes the outdoor index string, since the loop may
                                        // have left gs_NetConv_Index at the last node.
                                        gs_OutdrIdx = this.set_gs_OutdrIdx(gs_VRF_Index, gs_NetConv_Index);

                                        string retFileName = "";

                                        int fileNo = iFileNo;//파일넘버를 넘긴다

                                        DrawWiringClone_WiringLine(dr1, gs_OutdrIdx, fileNo, wl_WordFileList, out retFileName);
                                    }
                                }
                            }
                        }
                    }
                }
            }

        }

        void makeIndoor_RC_Info_ML(DataView wdtView_Indoor)
        {
            // Both arrays are replaced on every call and sized to the view. An empty view gives
            // empty arrays, which the breaker-label code checks through Length.
            g_IndrUnitW = new IndoorWiredUnit[wdtView_Indoor.Count];
            // Two remote-controller slots per indoor: the first dimension 0 holds RC1 and 1 holds
            // RC2.
            g_RCUnit = new RemoconUnit[2, wdtView_Indoor.Count];

            for (int i = 0; i < wdtView_Indoor.Count; i++)
            {
                g_IndrUnitW[i] = new IndoorWiredUnit(new System.Drawing.Size(0, 0));
                g_IndrUnitW[i].Series = Utils._Series;
                g_IndrUnitW[i].ForeColor = System.Drawing.Color.Blue;
                g_IndrUnitW[i].Text = wdtView_Indoor[i]["xModel"].ToString();
                // DX-kit indoor types show the second entry of the controller info list instead of
                // the model name; a list with fewer than two entries would throw here.
                if (CM.Is_DxKit_Type(wdtView_Indoor[i]["INDR_Type"].ToString()) == true)
                {
                    List<string> ls_ControllerInfo = DA.Get_ControllerInfo(Utils._Series, wdtView_Indoor[i]["INDR_Model"].ToString());

                    g_IndrUnitW[i].Text = ls_ControllerInfo[1];
                }



                g_IndrUnitW[i].index = i;
                g_IndrUnitW[i].Font = new System.Drawing.Font(g_IndrUnitW[i].Font.Name, 9.0f);
                g_IndrUnitW[i].IndoorName = wdtView_Indoor[i]["INDR_UName"].ToString();
                g_IndrUnitW[i].Address = wdtView_Indoor[i]["INDR_Comment"].ToString();
                g_IndrUnitW[i].INDR_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtView_Indoor[i]["INDR_Type"].ToString());

                g_IndrUnitW[i].INDR_Index = wdtView_Indoor[i]["INDR_Index"].ToString();

                g_IndrUnitW[i].INDR_Model = wdtView_Indoor[i]["INDR_Model"].ToString();
                // MCA feeds the breaker labels drawn by the ML drawing loops.
                g_IndrUnitW[i].MCA = ClsSTC_GLB.STC_GLB.mgo_Dba.get_MCA(wdtView_Indoor[i]["INDR_Model"].ToString());

                g_IndrUnitW[i].FutureFlag = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtView_Indoor[i]["FutureFlag"].ToString());


                System.Data.DataRow drPwr =
                    CFW.get_Wiring_Project_Power(
                    (int)eum_Power.eum_Indoor,
                    Utils._Series, wdtView_Indoor[i]["INDR_Type"].ToString(), wdtView_Indoor[i]["INDR_Model"].ToString());

                // When a project power row exists, breaker, cable size and PS come from it.
                // Otherwise the breaker is looked up by model and cable size and PS stay empty.
                if (drPwr != null)
                {
                    g_IndrUnitW[i].Breaker = drPwr["MFA"].ToString();
                    g_IndrUnitW[i].CableSize = drPwr["Cable_Size"].ToString();
                    g_IndrUnitW[i].PS = drPwr["PS"].ToString();
                }
                else
                {
                    g_IndrUnitW[i].Breaker = ClsSTC_GLB.STC_GLB.mgo_Dba.get_IndoorBreaker(wdtView_Indoor[i]["INDR_Model"].ToString());
                    g_IndrUnitW[i].CableSize = "";
                    g_IndrUnitW[i].PS = "";
                }
                // An Indr_Status of 0 is promoted to 1 when MA_Flag is "1"; any other status is
                // kept as read.
                int iStatus = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtView_Indoor[i]["Indr_Status"].ToString());
                if (iStatus == 0 && wdtView_Indoor[i]["MA_Flag"].ToString() == "1")
                {
                    iStatus = 1;
                }
                g_IndrUnitW[i].ImageControl = iStatus;

                // Only the SN series copies the shared Y1Y2Y3 and x1x2 strings onto each unit.
                if (Utils._Series == enm_Series.SN.ToString())
                {
                    g_IndrUnitW[i].Y1Y2Y3 = this.gs_Y1Y2Y3;
                    g_IndrUnitW[i].x1x2 = this.gs_x1x2;
                }

                // Missing or non-numeric RC type values convert to 0, which means no controller.
                int[] retRcType = new int[2];
                retRcType[0] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtView_Indoor[i]["RC1_Type"].ToString());
                retRcType[1] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtView_Indoor[i]["RC2_Type"].ToString());

                g_IndrUnitW[i].RcType = retRcType;

                // remocon 표시 구간

                for (int j = 0; j < 2; j++)
                {
                    g_RCUnit[j, i] = new RemoconUnit();
                    g_RCUnit[j, i].ForeColor = System.Drawing.Color.Blue;
                    g_RCUnit[j, i].index = i;
                    g_RCUnit[j, i].subindex = j;
                    g_RCUnit[j, i].Font = new System.Drawing.Font(g_RCUnit[j, i].Font.Name, 9.0f);
                    g_RCUnit[j, i].INDR_Index = wdtView_Indoor[i]["INDR_Index"].ToString();
                    g_RCUnit[j, i].RCType = retRcType[j];

                    // Type 0 clears the slot's text; any other type looks up its names.
                    if (retRcType[j] == 0)
                    {
                        g_RCUnit[j, i].Text = "";
                        g_RCUnit[j, i].RCTypeName = "";
                    }
                    else
                    {
                        ModifyRCTypeOfRemoconUnit(g_RCUnit[j, i], retRcType[j]);
                    }
                }

            }
            // Publishes the rebuilt array through IndoorUnits.
            IndoorUnits = g_IndrUnitW;
        }




        private void ModifyRCTypeOfRemoconUnit(RemoconUnit WUnit, int RcType)
        {
            // Sets the type first, so the unit keeps the requested type even when no name row is
            // found.
            WUnit.RCType = RcType;
            DataTable dtRC = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_RCTypeName(RcType);
            if (dtRC.Rows.Count > 0)
            {
                // The preference Brand picks the name column: 0 uses RCName_F, 1 uses RCName_G,
                // and any other value uses RCName_X. This reads row 0 of the preference table, so
                // it needs at least one preference row.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 0)
                {
                    WUnit.Text = dtRC.Rows[0]["RCName_F"].ToString();
                }
                else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                {
                    WUnit.Text = dtRC.Rows[0]["RCName_G"].ToString();
                }
                else
                {
                    WUnit.Text = dtRC.Rows[0]["RCName_X"].ToString();
                }
                WUnit.RCTypeName = dtRC.Rows[0]["RCTypeStName"].ToString();
            }
            else
            {
                // An unknown type leaves both display strings empty.
                WUnit.Text = "";
                WUnit.RCTypeName = "";
            }
        }



        /// <summary>
        /// Draws the transmission link into an indoor from its left-hand neighbour, plus the
        /// continuation to or from the next outdoor's indoor row. Links are built from DXF_WideLine
        /// segments, and gi_Draw_PosY_Max is kept up to date so the drawing's height covers the
        /// lowest line or label.
        /// </summary>
        public void draw_Indoor_Indoor_transmission_ML(int HrFlag, int Outdr_idx, int Outdr_posX, int Outdr_posY, int Indr_idx, int posX, int posY, int wi_DrawIndex, int OutoorCount, int IndoorCount)
        {
            int newX;
            int newY;

            int lineX;
            int lineY;


            // A positive column index means there is a neighbour to the left to link from. Column
            // 0 instead receives the run coming from the previous outdoor.
            if (wi_DrawIndex > 0)
            {
                // With a junction box, the indoors sit one box width further right.
                if (HrFlag == 2)
                {
                    posX = posX + gi_JuncBox_Width;
                }

                // The link starts at the previous indoor's controller offset, below its body, and
                // drops diagonally by the transmission step.
                lineX = posX - gi_IndrBitwn_X + gi_RC_TrnsX;
                lineY = posY + gi_Indr_Height;

                newX = lineX + gi_Indr_TrnsX;
                newY = lineY + gi_Indr_TrnsY;

                // A start left of the page origin is not drawn, and the method returns before any
                // segment is added.
                if(lineX<0) return;//첫번째는 건너뜀
                DXF_WideLine(lineX, lineY, newX, newY, 3, 1, false);

                lineX = newX;
                lineY = newY;
                                                            //2
                newX = posX + gi_RC_TrnsX - gi_Indr_TrnsX;
                newY = lineY;
                DXF_WideLine(lineX, lineY, newX, newY, 3, 1, false);

                // Tracks the lowest drawn Y for sizing the output.
                if (newY > gi_Draw_PosY_Max)
                    gi_Draw_PosY_Max = newY;

                lineX = newX;
                lineY = newY;

                newX = lineX + gi_Indr_TrnsX;
                newY = lineY - gi_Indr_TrnsY;

                //3
                DXF_WideLine(lineX, lineY, newX, newY, 3, 1, false);


                // After the last indoor of a row, and only when another outdoor follows, the line
                // continues down and right to gi_PW_TotalVerX. With 3 outdoors, that happens for
                // outdoor indexes 0 and 1 but not 2.
                if (wi_DrawIndex + 1 >= IndoorCount && Outdr_idx < OutoorCount - 1)
                {
                    lineX = newX;
                    lineY = newY;

                    newX = lineX + gi_Indr_TrnsX;
                    newY = lineY + gi_Indr_TrnsY;
                    //8
                    DXF_WideLine(lineX, lineY, newX, newY, 3, 1, false);


                    lineX = newX;
                    lineY = newY;
                    // Extends the line to the total-width X, where the continuation marker is
                    // placed.
                    newX = gi_PW_TotalVerX;
                    newY = lineY;
                    //9
                    DXF_WideLine(lineX, lineY, newX, newY, 3, 1, false);

                    if (newY > gi_Draw_PosY_Max)
                        gi_Draw_PosY_Max = newY;

                    // The outgoing marker carries the next outdoor number, Outdr_idx + 1. Outdoor
                    // 0 ends with a "＞1" that matches the "＞1" drawn at the start of outdoor 1 in
                    // the branch below.
                    string TMP = "＞" + (Outdr_idx + 1).ToString();
                    _g.MeasureString(TMP, g_fntX);
                    DXF_MLTEXT_COLOR(TMP, g_fntX, g_Brush, gi_PW_TotalVerX, newY + gi_offsetY, 7);

                    if (newY + gi_offsetY > gi_Draw_PosY_Max)
                        gi_Draw_PosY_Max = newY + gi_offsetY;
                }
            }
            else if (Outdr_idx > 0)
            {
                // The first column of a later outdoor gets the incoming marker, numbered with this
                // outdoor's own index. Column 0 of outdoor 0 draws nothing.
                string TMP = "＞" + Outdr_idx.ToString();
                _g.MeasureString(TMP, g_fntX);

                // The vertical drop for the incoming run defaults to the remote-board step.
                int trans_Y = gi_RB_TrnsY;

                if (HrFlag == 2)
                {
                    // With a junction box the drop grows with the indoor count. For example, a
                    // board step of 20, an indoor step of 10 and 3 indoors give 20 + (10 - 4) * 3
                    // = 38.
                    trans_Y = gi_RB_TrnsY + (gi_Indr_TrnsY - 4) * IndoorCount;
                }

                lineY = posY + gi_Indr_Height + trans_Y;
                DXF_MLTEXT_COLOR(TMP, g_fntX, g_Brush, gi_PanelOutdrX, lineY + gi_offsetY, 7);

                if (lineY + gi_offsetY > gi_Draw_PosY_Max)
                    gi_Draw_PosY_Max = lineY + gi_offsetY;

                // The incoming run starts at the panel X, level with the marker text drawn just
                // above.
                lineX = gi_PanelOutdrX;
                lineY = posY + gi_Indr_Height + trans_Y;
                newX = posX + gi_RC_TrnsX - gi_Indr_TrnsX;

                if (HrFlag == 2)
                {
                    // With a junction box the run stops at the last indoor's position (IndoorCount
                    // - 1 spacings from the bias, plus the box width) instead of at this column.
                    newX = gi_Indr_BiasX + gi_JuncBox_Width + (gi_IndrBitwn_X * (IndoorCount - 1)) + gi_RC_TrnsX - gi_Indr_TrnsX;
                }

                newY = lineY;

                DXF_WideLine(lineX, lineY, newX, newY, 3, 1, false);

                if (newY > gi_Draw_PosY_Max)
                    gi_Draw_PosY_Max = newY;

                lineX = newX;
                lineY = newY;

                // The final diagonal rises by the full drop, bringing the run back up to the
                // indoor's underside.
                newX = lineX + gi_Indr_TrnsX;
                newY = lineY - trans_Y;

                DXF_WideLine(lineX, lineY, newX, newY, 3, 1, false);
            }
        }
    }
}
