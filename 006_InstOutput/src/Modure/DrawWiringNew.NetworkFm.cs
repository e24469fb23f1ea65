/*
 * Draws the FM-series wiring sheets. For each VRF system and each of its network nodes that has
 * V2-series members, it lays out the FM outdoor units of that network converter row by row, places
 * their indoor units in a grid, draws branch boxes and connecting lines, and writes a breaker/MCA
 * label for each branch box. Draw_NetworkConvertor_FM drives the pass. For each drawn outdoor unit
 * it calls drawBranchboxFM, which places up to three boxes below the unit and returns their
 * positions, slot counts and master flag for the per-indoor wiring and MCA sums. The methods share
 * class state such as gs_Series, gs_VRF_Index, gs_NetConv_Index and gi_OutdrIdx, and the driver
 * sets each one before the calls that read it. draw_Controller_FM lays out at most six controller
 * boxes in a grid for the current converter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using Inst_Output.CustomTool;

namespace Inst_Output.Modure
{
    public partial class DrawWiringNew
    {
        #region "FM 배관 루틴"

        /// <summary>
        /// Walks every VRF system row and each network node in it, then each V2-series node with
        /// the same converter index, and for each of those builds one sheet of FM outdoor units
        /// followed by the legend and document output. The incoming _bmp is replaced by
        /// make_List_bmp's out value before anything is drawn. With isOutUnregistVRF false, outdoor
        /// units for which isWithCRCOutdoor reports a CRC are skipped. With it true, every outdoor
        /// unit is drawn, and the CRC branches below can then be taken.
        /// </summary>
        public void Draw_NetworkConvertor_FM(Bitmap _bmp, bool isOutUnregistVRF)
        {
            // Held for the whole pass and used only at the end, where Combine_WordFile receives
            // the list and template path built for the last sheet.
            var xlsFun = new Lib.Modure.OfficeClass();

            // gs_Series must be FM before the loops start, because the outdoor filter,
            // isWithCRCOutdoor, the indoor query and the per-unit filters below all pass or read
            // it.
            this.gs_Series = enm_Series.FM.ToString();
            // The V2 name only selects which converter groups get a sheet; the units actually
            // drawn are filtered with the FM name.
            var strSeri2 = enm_Series.V2.ToString();
            // All outdoor rows are loaded once here and re-filtered in memory, per outdoor unit
            // and again for the legend lookup.
            DataTable dtOrg = ClsSTC_GLB.STC_GLB.mgo_Dba.get_OutdoorData("");

            // One pass per VRF system row; its VRF_Index is copied into gs_VRF_Index, which
            // set_gs_OutdrIdx and the drawing helpers receive or read.
            foreach (DataRow drow in Utils._dstVRFsystem.Tables[0].Rows)
            {
                var viewVRFsystem = new DataView(Utils._dstVRFNode.Tables[0]);
                // VRF_Index is concatenated without quotes, so the filter only parses when the
                // column value is numeric text.
                viewVRFsystem.RowFilter = "VRF_Index=" + drow["VRF_Index"].ToString() + 
                                          " AND Node_Kind='Network'";
                gs_VRF_Index = drow["VRF_Index"].ToString();
                for (var i = 0; i < viewVRFsystem.Count; i++)
                {
                    // gs_NetConv_Index is set before the V2 filter below because that filter reads
                    // it, and it is overwritten again inside the j loop.
                    gs_NetConv_Index = viewVRFsystem[i]["NetConv_Index"].ToString();

                    var viewNW = new DataView(Utils._dstVRFNode.Tables[0]);
                    // A network node gets a sheet only when this system also has V2-series nodes
                    // with the same converter index; with no match the node produces no output at
                    // all.
                    viewNW.RowFilter = "VRF_Index=" + drow["VRF_Index"].ToString() +
                                       " AND Series='" + strSeri2 + "'" + 
                                       " AND NetConv_Index=" + gs_NetConv_Index.ToString();
                    gs_NodeIdx = viewVRFsystem[i]["Node_Index"].ToString();

                    if (viewNW.Count > 0)
                    {
                        for (var j = 0; j < viewNW.Count; j++)
                        {
                            // Layout counters are reset per sheet, so the maximum Y and DXF offset
                            // of the previous j iteration do not carry over.
                            gi_Draw_PosY_Max = 0;
                            gi_DXF_Differ = 0;
                            // This re-reads the converter index that the filter just matched, then
                            // derives gs_OutdrIdx from the VRF and converter indexes.
                            gs_NetConv_Index = viewNW[j]["NetConv_Index"].ToString();
                            gs_OutdrIdx = set_gs_OutdrIdx(gs_VRF_Index, gs_NetConv_Index);


                            // FM outdoor nodes of this converter, sorted by Node_Index; x walks
                            // them in this order, and the order also decides which Outdr_Index is
                            // left in outIndex for the legend.
                            var viewVRF = new DataView(Utils._dstVRFNode.Tables[0]);
                            viewVRF.RowFilter = "VRF_Index=" + drow["VRF_Index"].ToString() +
                                                " AND Series='" + gs_Series + "'" +
                                                " AND NetConv_Index=" + gs_NetConv_Index.ToString() +
                                                " AND Node_Kind='Outdoor'";
                            viewVRF.Sort = "Node_Index";
                            if (viewVRF.Count > 0)
                            {
                                // A new sheet image is produced only when the converter has at
                                // least one FM outdoor node.
                                this.make_List_bmp(out _bmp, 1, gs_VRF_Index, gs_NetConv_Index);
                                // intCountX counts skipped outdoor units and k counts drawn ones,
                                // so when a unit is drawn x - intCountX equals k and gives its
                                // row. Example: units 0 and 2 drawn and unit 1 skipped means unit
                                // 2 has x = 2, intCountX = 1, row 1. outIndex keeps the last
                                // Outdr_Index seen, skipped or not.
                                int intCountX = 0;
                                int k = 0;
                                int outIndex = 0;
                                for (var x = 0; x < viewVRF.Count; x++)
                                {
                                    var orderNumber = viewVRF[x]["Outdr_Index"].ToString();
                                    // int.Parse throws when Outdr_Index is empty or not numeric,
                                    // which aborts the whole pass.
                                    outIndex = int.Parse(orderNumber);
                                    gi_OutdrIdx = int.Parse(orderNumber);

                                    // Computed once per outdoor unit and reused for the branch
                                    // boxes, the per-indoor lines and the network-converter step.
                                    var isWithCRC = isWithCRCOutdoor(gs_Series, orderNumber);

                                    // A unit is skipped only when unregistered output is off and
                                    // it has a CRC. The skipped unit still advances x but not k,
                                    // and intCountX absorbs the gap so later units move up one
                                    // row.
                                    if ((isOutUnregistVRF == false && isWithCRC != false))
                                    {
                                        intCountX++;
                                    }
                                    else
                                    {
                                        // Outdoor rows for this unit and series. Every matching
                                        // row repeats the indoor query and all drawing below, so
                                        // duplicate rows draw the unit more than once.
                                        var view = new DataView(dtOrg);
                                        view.RowFilter = "Outdr_Index=" + gi_OutdrIdx + 
                                                         " AND Series='" + gs_Series + "'";
                                        // Collects the grid position of each indoor unit with a
                                        // nonzero CnectOrder, in CnectOrder order. The branch
                                        // wiring and draw_NetworkConvertorFM read it later. It is
                                        // created once per outdoor unit, so it keeps growing
                                        // across several rows a.
                                        var arrIndoorPos = new List<int[]>();

                                        if (view.Count > 0)
                                        {
                                            for (var a = 0; a < view.Count; a++)
                                            {
                                                CM.ChangeConnectMDB(0);
                                                // The multi-indoor query runs between
                                                // ChangeConnectMDB(0) and ChangeConnectMDB(1), and
                                                // it is repeated for every row a even though its
                                                // arguments do not change with a.
                                                DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.get_IndoorMlt_Data(gs_Series, false, gs_NetConv_Index);
                                                CM.ChangeConnectMDB(1);
                                                var view_Indr = new DataView(dt);
                                                // Only Cnct_Kind=1 indoor units of this outdoor unit
                                                // are kept, sorted by CnectOrder so c follows the
                                                // connection order.
                                                view_Indr.RowFilter = "Series='" + gs_Series + "'" +
                                                                 " AND Outdr_Index=" + orderNumber + 
                                                                 " AND Cnct_Kind=1";
                                                view_Indr.Sort = "CnectOrder";

                                                // With no such indoor units nothing is drawn for
                                                // this row, except the network converter in the
                                                // non-CRC case further down.
                                                if (view_Indr.Count > 0)
                                                {
                                                    // Type and model come from row a of the outdoor
                                                    // view; int.Parse throws on empty or non-numeric
                                                    // cells.
                                                    var currentOutType = int.Parse(view[a]["OutDR_Type"].ToString());
                                                    var outdrModel = int.Parse(view[a]["OutDR_Model"].ToString());

                                                    // Rows[0] assumes the spec table has a row for this
                                                    // model. BreakerKW becomes the first half of every
                                                    // breaker/MCA label for this outdoor unit.
                                                    DataTable dtOut = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(outdrModel);
                                                    var BreakerKW = dtOut.Rows[0]["Breaker"].ToString();
                                                    // outdoorFlag is passed unchanged to drawOutdoorFM,
                                                    // draw_Indoor_FM and the indoor transmission
                                                    // drawing.
                                                    var outdoorFlag = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutdrType(currentOutType.ToString());

                                                    var indrAddress = new List<string>();
                                                    this.get_AddressList(Utils._Series.ToString(), orderNumber, 2, out indrAddress);

                                                    
                                                    var biasOutX = gi_OutDrBiasX;
                                                    // Outdoor anchor for this unit's row: rows step down
                                                    // by gi_OutrBitwnY per drawn unit, so the third
                                                    // drawn unit (row 2) sits 2*gi_OutrBitwnY below
                                                    // gi_OutDrBiasY.
                                                    var biasOutY = gi_OutDrBiasY + gi_OutrBitwnY*(x-intCountX);
                                                    // outPos[0] and outPos[1] are the outdoor unit's
                                                    // drawn position, and drawBranchboxFM uses them as
                                                    // the origin for its boxes and lines.
                                                    var outPos = drawOutdoorFM(outdoorFlag, int.Parse(gs_NetConv_Index), gi_OutdrIdx, k, view);
                                                    this.makeIndoor_RC_Info_ML(view_Indr);
                                                    
                                                    List<_IndrInfo[]> arrFM_IndrInfo;
                                                    // Returns one int[6] per branch box (x, y, slot
                                                    // count, label x, label y, type), and through
                                                    // arrFM_IndrInfo the indoor info of each box's
                                                    // slots. The MCA loop indexes both by e and f.
                                                    var arrFM_BranchPos = this.drawBranchboxFM(outPos[0], outPos[1], view_Indr, isWithCRC, out arrFM_IndrInfo);
                                                    this.makeIndoor_RC_Info_ML(view_Indr);

                                                    for (var c = 0; c < view_Indr.Count; c++)
                                                    {
                                                        // draw_Indoor_FM is called for every row, including
                                                        // rows with CnectOrder 0; those rows then get no
                                                        // position entry and no lines.
                                                        this.draw_Indoor_FM(outdoorFlag, x-intCountX, c, view_Indr);
                                                        var cnctOrder = int.Parse(view_Indr[c]["CnectOrder"].ToString());
                                                        if (cnctOrder != 0)
                                                        {
                                                            // Positive CnectOrder values are 1-based and become
                                                            // 0-based here. Negative values are used unchanged.
                                                            if (cnctOrder > 0) { cnctOrder --; }
                                                            // Column and floor in the indoor grid. If
                                                            // gi_IndrDrawMax were 6, CnectOrder 8 becomes 7,
                                                            // giving column 7 % 6 = 1 and floor 7 / 6 = 1.
                                                            var similOrder = cnctOrder%gi_IndrDrawMax;
                                                            var floorOrder = cnctOrder/gi_IndrDrawMax;

                                                            var indorX = gi_Indr_BiasX + similOrder*gi_IndrBitwn_X;
                                                            // The outdoor bias terms cancel, so indorY =
                                                            // gi_Indr_BiasY + gi_OutrBitwnY*row +
                                                            // floor*gi_IndrBitwn_Y; X depends only on the
                                                            // column.
                                                            var indorY = gi_OutDrBiasY + gi_OutrBitwnY*(x-intCountX) + (gi_Indr_BiasY-gi_OutDrBiasY) + floorOrder*gi_IndrBitwn_Y;
                                                            arrIndoorPos.Add(new[] { indorX, indorY });

                                                            if (isWithCRC == false)
                                                            {
                                                                // Without a CRC the indoor units are chained by
                                                                // transmission lines from the outdoor anchor. The
                                                                // target point is offset by gi_Indr_Height -
                                                                // gi_NC_Height from the indoor's Y. viewVRF.Count,
                                                                // which includes skipped units, is passed as the
                                                                // outdoor count.
                                                                draw_Indoor_Indoor_transmission_FM(outdoorFlag, floorOrder, biasOutX, biasOutY, cnctOrder, indorX, indorY + (gi_Indr_Height - gi_NC_Height), similOrder, viewVRF.Count, view_Indr);   
                                                            }

                                                            if (isWithCRC == true)
                                                            {
                                                                // With a CRC, each indoor unit instead gets draw_RC
                                                                // and draw_RC_Transmission at its grid position; c
                                                                // is the row in view_Indr, not the grid cell.
                                                                this.draw_RC(c, indorX, indorY);   
                                                                this.draw_RC_Transmission(c, indorX, indorY);
                                                            }
                                                            
                                                        }
                                                    }

                                                    // 전기용량 표기.
                                                    // MCA 계산.
                                                    CM.ChangeConnectMDB(1);

                                                    // Each header query supplies the RCA added once per
                                                    // branch box: code 2 for the master box (type 0) and
                                                    // code 102 for the others. A missing row leaves the
                                                    // value at 0, and double.Parse uses the current
                                                    // culture.
                                                    var dtRC = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Header(Utils._Series, 1, 2);
                                                    double RCA = 0;
                                                    if(dtRC.Rows.Count > 0)
                                                        RCA = double.Parse(dtRC.Rows[0]["RCA"].ToString());
                                                    
                                                    dtRC = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Header(Utils._Series, 1, 102);
                                                    double RCA2 = 0;
                                                    if(dtRC.Rows.Count > 0)
                                                        RCA2 = double.Parse(dtRC.Rows[0]["RCA"].ToString());
                                                    

                                                    // branchLink is one cursor shared by all boxes into
                                                    // arrIndoorPos and view_Indr, so each box continues
                                                    // where the previous box stopped. emptyBranch counts
                                                    // the slots passed, including unmatched ones; once
                                                    // it reaches gi_IndrDrawMax, the wire is routed
                                                    // around to a lower floor.
                                                    var branchLink = 0;
                                                    var emptyBranch = 0;

                                                    // One MCA total and one label per branch box, in the
                                                    // order drawBranchboxFM returned them.
                                                    for (var e = 0; e < arrFM_BranchPos.Count; e++)
                                                    {
                                                        var arrFM_Branch = arrFM_BranchPos[e];

                                                        // Slot count of this box as computed by
                                                        // validIndoorInfoNum; f walks these slots, and only
                                                        // f = 0, 1, 2 get lines.
                                                        var currBranchNosInt = arrFM_Branch[2];
                                                        var totalMCA = 0.0;
                                                        for (var f = 0; f < currBranchNosInt; f++)
                                                        {
                                                            // Slots beyond the collected indoor positions are
                                                            // ignored, so a box can get fewer lines and less MCA
                                                            // than its slot count.
                                                            if (arrIndoorPos.Count > branchLink)
                                                            {
                                                                var findFlag = false;
                                                                // Checks that the slot's INDR_Index is among the
                                                                // filtered indoor units. If it is not, the slot is
                                                                // skipped without advancing branchLink, but it still
                                                                // counts toward emptyBranch.
                                                                for (var g = 0; g < view_Indr.Count; g++)
                                                                {
                                                                    var indorIndex = view_Indr[g]["INDR_Index"].ToString();
                                                                    if (arrFM_IndrInfo[e][f].INDR_Index == indorIndex)
                                                                    {
                                                                        findFlag = true;
                                                                        break;
                                                                    }
                                                                }
                                                                if (findFlag == false) { emptyBranch++; continue; }

                                                                // Stops this box once every filtered indoor unit has
                                                                // been consumed by the shared cursor.
                                                                if (branchLink >= view_Indr.Count) { break; }

                                                                // The MCA of the cursor's indoor model is added to
                                                                // this box's total, and a model with no spec row
                                                                // adds nothing. Slots with f of 3 or more add MCA
                                                                // but get no line.
                                                                var dtSpec = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(int.Parse(view_Indr[branchLink]["INDR_Model"].ToString()));
                                                                if (dtSpec.Rows.Count > 0)
                                                                {
                                                                    var incre = double.Parse(dtSpec.Rows[0]["MCA"].ToString());
                                                                    totalMCA += incre;
                                                                }

                                                                // Position of the indoor unit this slot is wired to,
                                                                // taken through the shared cursor rather than by f.
                                                                var arrFM_IndrPos = arrIndoorPos[branchLink];
                                                                if (f == 0)
                                                                {
                                                                    // Port 0 while emptyBranch is below gi_IndrDrawMax:
                                                                    // a single vertical line from the bottom of the box
                                                                    // at port 0 down to the indoor's Y.
                                                                    if (emptyBranch < this.gi_IndrDrawMax)
                                                                    {
                                                                        var TransX = arrFM_Branch[0] + this.gi_TrnsX;
                                                                        var TransY = arrFM_Branch[1] + this.gi_JuncBox_Height;
                                                                        var posX0 = TransX;
                                                                        var posY0 = arrFM_IndrPos[1];
                                                                        this.DXF_WideLine(TransX, TransY, posX0, posY0, 5, 3, true);
                                                                    }
                                                                    else
                                                                    {
                                                                        // Wrapped route for port 0: a short jog a quarter of
                                                                        // the way toward the first indoor row, a run right
                                                                        // to gi_PW_TotalVerX, a restart at X = 0 a quarter
                                                                        // of the way between the bottom of the first indoor
                                                                        // row and this indoor, a run to the indoor's port X,
                                                                        // and a drop onto it.
                                                                        var TransX = arrFM_Branch[0] + this.gi_TrnsX;
                                                                        var TransY = arrFM_Branch[1] + this.gi_JuncBox_Height;
                                                                        var posX0 = TransX + this.gi_TrnsX;
                                                                        // Integer division happens before the add, so a gap
                                                                        // of 130 gives 130 / 4 = 32.
                                                                        var posY0 = TransY + (arrIndoorPos[0][1] - arrFM_Branch[1])/4;
                                                                        this.DXF_WideLine(TransX, TransY, posX0, posY0, 5, 3, true);

                                                                        TransX = posX0;
                                                                        TransY = posY0;
                                                                        posX0 = this.gi_PW_TotalVerX;
                                                                        posY0 = TransY;
                                                                        this.DXF_WideLine(TransX, TransY, posX0, posY0, 5, 3, true);

                                                                        // The second leg starts again from X = 0 on the
                                                                        // lower floor, at the height computed from the first
                                                                        // indoor row's bottom edge.
                                                                        TransX = 0;
                                                                        TransY = arrIndoorPos[0][1] + this.gi_Indr_Height + (arrFM_IndrPos[1] - (arrIndoorPos[0][1] + this.gi_Indr_Height))/4;
                                                                        posX0 = arrFM_IndrPos[0] + this.gi_TrnsX;
                                                                        posY0 = TransY;
                                                                        this.DXF_WideLine(TransX, TransY, posX0, posY0, 5, 3, true);

                                                                        TransX = posX0;
                                                                        TransY = posY0;
                                                                        posX0 = TransX;
                                                                        posY0 = arrFM_IndrPos[1];
                                                                        this.DXF_WideLine(TransX, TransY, posX0, posY0, 5, 3, true);
                                                                    }
                                                                }
                                                                else if (f == 1)
                                                                {
                                                                    if (emptyBranch < this.gi_IndrDrawMax)
                                                                    {
                                                                        // Port 1 sits gi_Indr_SpltWidth3 right of port 0 and
                                                                        // runs across at 3/4 of the drop, computed as (dy /
                                                                        // 4) * 3, so a 130 gap gives 32 * 3 = 96, not 97.
                                                                        var TransX = arrFM_Branch[0] + this.gi_Indr_SpltWidth3 + this.gi_TrnsX;
                                                                        var TransY = arrFM_Branch[1] + this.gi_JuncBox_Height;
                                                                        var posX0 = TransX + this.gi_TrnsX;
                                                                        var posY0 = arrFM_Branch[1] + (arrFM_IndrPos[1] - arrFM_Branch[1])/4*3;
                                                                        this.DXF_WideLine(TransX, TransY, posX0, posY0, 5, 3, true);

                                                                        TransX = posX0;
                                                                        TransY = posY0;
                                                                        posX0 = arrFM_IndrPos[0] + this.gi_TrnsX;
                                                                        posY0 = TransY;
                                                                        this.DXF_WideLine(TransX, TransY, posX0, posY0, 5, 3, true);

                                                                        TransX = posX0;
                                                                        TransY = posY0;
                                                                        posX0 = TransX;
                                                                        posY0 = arrFM_IndrPos[1];
                                                                        this.DXF_WideLine(TransX, TransY, posX0, posY0, 5, 3, true);

                                                                    }
                                                                    else
                                                                    {
                                                                        // Wrapped port 1 jogs at 3/4 of the gap to the first
                                                                        // indoor row, runs to gi_PW_TotalVerX, and restarts
                                                                        // from X = 0 at 2/4 of the way down to this indoor.
                                                                        var TransX = arrFM_Branch[0] + this.gi_Indr_SpltWidth3 + this.gi_TrnsX;
                                                                        var TransY = arrFM_Branch[1] + this.gi_JuncBox_Height;
                                                                        var posX0 = TransX + this.gi_TrnsX;
                                                                        var posY0 = arrFM_Branch[1] + (arrIndoorPos[0][1] - arrFM_Branch[1])/4*3;
                                                                        this.DXF_WideLine(TransX, TransY, posX0, posY0, 5, 3, true);

                                                                        TransX = posX0;
                                                                        TransY = posY0;
                                                                        posX0 = this.gi_PW_TotalVerX;
                                                                        posY0 = TransY;
                                                                        this.DXF_WideLine(TransX, TransY, posX0, posY0, 5, 3, true);

                                                                        TransX = 0;
                                                                        TransY = arrIndoorPos[0][1] + this.gi_Indr_Height + (arrFM_IndrPos[1] - (arrIndoorPos[0][1] + this.gi_Indr_Height))/4*2;
                                                                        posX0 = arrFM_IndrPos[0] + this.gi_TrnsX;
                                                                        posY0 = TransY;
                                                                        this.DXF_WideLine(TransX, TransY, posX0, posY0, 5, 3, true);

                                                                        TransX = posX0;
                                                                        TransY = posY0;
                                                                        posX0 = TransX;
                                                                        posY0 = arrFM_IndrPos[1];
                                                                        this.DXF_WideLine(TransX, TransY, posX0, posY0, 5, 3, true);
                                                                    }
                                                                }
                                                                else if (f == 2)
                                                                {
                                                                    if (emptyBranch < this.gi_IndrDrawMax)
                                                                    {
                                                                        // Port 2 sits two split widths right of port 0 and
                                                                        // runs at 2/4 of the drop, so the horizontal runs of
                                                                        // ports 1 and 2 stay at different heights.
                                                                        var TransX = arrFM_Branch[0] + this.gi_Indr_SpltWidth3*2 + this.gi_TrnsX;
                                                                        var TransY = arrFM_Branch[1] + this.gi_JuncBox_Height;
                                                                        var posX0 = TransX + this.gi_TrnsX;
                                                                        var posY0 = arrFM_Branch[1] + (arrFM_IndrPos[1] - arrFM_Branch[1])/4*2;
                                                                        this.DXF_WideLine(TransX, TransY, posX0, posY0, 5, 3, true);

                                                                        TransX = posX0;
                                                                        TransY = posY0;
                                                                        posX0 = arrFM_IndrPos[0] + this.gi_TrnsX;
                                                                        posY0 = TransY;
                                                                        this.DXF_WideLine(TransX, TransY, posX0, posY0, 5, 3, true);

                                                                        TransX = posX0;
                                                                        TransY = posY0;
                                                                        posX0 = TransX;
                                                                        posY0 = arrFM_IndrPos[1];
                                                                        this.DXF_WideLine(TransX, TransY, posX0, posY0, 5, 3, true);
                                                                    }
                                                                    else
                                                                    {
                                                                        // Wrapped port 2 swaps port 1's fractions, using 2/4
                                                                        // above and 3/4 on the lower floor, while port 0
                                                                        // uses 1/4 for both legs.
                                                                        var TransX = arrFM_Branch[0] + this.gi_Indr_SpltWidth3*2 + this.gi_TrnsX;
                                                                        var TransY = arrFM_Branch[1] + this.gi_JuncBox_Height;
                                                                        var posX0 = TransX + this.gi_TrnsX;
                                                                        var posY0 = arrFM_Branch[1] + (arrIndoorPos[0][1] - arrFM_Branch[1])/4*2;
                                                                        this.DXF_WideLine(TransX, TransY, posX0, posY0, 5, 3, true);

                                                                        TransX = posX0;
                                                                        TransY = posY0;
                                                                        posX0 = this.gi_PW_TotalVerX;
                                                                        posY0 = TransY;
                                                                        this.DXF_WideLine(TransX, TransY, posX0, posY0, 5, 3, true);

                                                                        TransX = 0;
                                                                        TransY = arrIndoorPos[0][1] + this.gi_Indr_Height + (arrFM_IndrPos[1] - (arrIndoorPos[0][1] + this.gi_Indr_Height))/4*3;
                                                                        posX0 = arrFM_IndrPos[0] + this.gi_TrnsX;
                                                                        posY0 = TransY;
                                                                        this.DXF_WideLine(TransX, TransY, posX0, posY0, 5, 3, true);

                                                                        TransX = posX0;
                                                                        TransY = posY0;
                                                                        posX0 = TransX;
                                                                        posY0 = arrFM_IndrPos[1];
                                                                        this.DXF_WideLine(TransX, TransY, posX0, posY0, 5, 3, true);
                                                                    }
                                                                }
                                                                
                                                                // Both counters advance only for slots that reach
                                                                // this point; unmatched slots have already advanced
                                                                // emptyBranch.
                                                                ++branchLink;
                                                                ++emptyBranch;
                                                            }
                                                        }   // end for (var f = 0; f < currBranchNosInt; f++)

                                                        // Type 0 marks the master box in drawBranchboxFM, so
                                                        // only the master adds RCA and every other box adds
                                                        // RCA2.
                                                        if (arrFM_Branch[5] == 0)
                                                        {
                                                            totalMCA += RCA;
                                                        }
                                                        else
                                                        {
                                                            totalMCA += RCA2;
                                                        }

                                                        // Breaker then total MCA, with the double in default
                                                        // format: breaker 20 with MCA 1.5 + 2.5 and RCA 0.5
                                                        // gives "20/4.5A".
                                                        var breakString = string.Format("{0}/{1}A", BreakerKW, totalMCA);
                                                        var fsf = _g.MeasureString(breakString, g_fntX);
                                                        // The measured width centres the text on label point
                                                        // [3], and subtracting its height puts it just above
                                                        // point [4]; drawn in red.
                                                        DXF_MLTEXT_COLOR(breakString, g_fntX, g_Brush, arrFM_Branch[3] - (int) fsf.Width/2, arrFM_Branch[4] - fsf.Height, enm_ColorType.RED);
                                                    }   // end for (var e = 0; e < arrFM_BranchPos.Count; e++)
                                                }   // END: if (view_Indr.Count > 0)

                                                if (isWithCRC == false)
                                                {
                                                    // Without a CRC the network converter for node i is
                                                    // drawn from the collected indoor positions,
                                                    // followed by its converter-to-converter
                                                    // transmission. This runs even when the row had no
                                                    // indoor units.
                                                    var arrFM_NetConvPos = draw_NetworkConvertorFM(viewVRFsystem, i, arrIndoorPos);
                                                    draw_NetConv_NetConv_transmissionFM(arrFM_NetConvPos[0], arrFM_NetConvPos[1]);
                                                }
                                            }
                                        }
                                        // Counts drawn outdoor units only, and that count is what
                                        // drawOutdoorFM received as k for this unit.
                                        k++;
                                    }
                                }
                                // The legend and the row lookup use outIndex, the Outdr_Index of
                                // the last outdoor node in Node_Index order, whether or not that
                                // unit was drawn.
                                this.draw_HeadLegend(false, outIndex);
                                // This filter uses Utils._Series rather than gs_Series, and only
                                // the first matching row is used.
                                var rows = dtOrg.Select("Outdr_Index=" + outIndex +
                                                        " AND Series='" + Utils._Series.ToString() + "'");

                                if (rows.Length > 0)
                                {
                                    var dr = rows[0];

                                    // gs_OutdrIdx is recomputed from the current VRF and converter
                                    // indexes right before the document steps.
                                    gs_OutdrIdx = set_gs_OutdrIdx(gs_VRF_Index, gs_NetConv_Index);
                                    List<string> word_list = new List<string>();
                                    string word_template1_path = "", word_template2_path = "";

                                    // DrawWiringClone_WiringLine runs twice on the same row and
                                    // list, first with flag 1 and then, after Draw_Unit_List, with
                                    // flag 2. Combine_WordFile then gets the list and the template
                                    // path from the first call.
                                    int EXEL_or_WORD_flag = 1;
                                    DrawWiringClone_WiringLine(dr, gs_OutdrIdx, EXEL_or_WORD_flag, word_list, out word_template1_path);
                                    Draw_Unit_List(gs_VRF_Index, gs_NetConv_Index);

                                    EXEL_or_WORD_flag = 2;
                                    DrawWiringClone_WiringLine(dr, gs_OutdrIdx, EXEL_or_WORD_flag, word_list, out word_template2_path);

                                    xlsFun.Combine_WordFile(word_list, word_template1_path);
                                }   // end: if (rows.Length > 0)
                            }
                        }
                    }
                }
            }
        }
        

        /// <summary>
        /// Draws the controller boxes of the current network converter in a grid of gi_Cntr_Clms
        /// columns. The top row starts one gi_Cntr_BitwnY above pi_NC_BiasY, or two when more than
        /// one row is needed. It reads gs_VRF_Index, gs_NetConv_Index and gs_Series, so the caller
        /// must set them first.
        /// </summary>
        public void draw_Controller_FM(int pi_NC_BiasX, int pi_NC_BiasY)
        {
            // The controller query runs between ChangeConnectMDB(0) and ChangeConnectMDB(1).
            CM.ChangeConnectMDB(0);
            DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.get_NetConv_VRF_Controller(gs_VRF_Index, gs_NetConv_Index, gs_Series);
            CM.ChangeConnectMDB(1);
            DataView view = new DataView(dt);

            int posX, posY;

            posX = pi_NC_BiasX;
            posY = pi_NC_BiasY - gi_Cntr_BitwnY;

            // More controllers than one row holds moves the grid up another row: with 3 columns
            // and 5 controllers, the first row starts 2*gi_Cntr_BitwnY above the bias.
            if (view.Count > gi_Cntr_Clms)
                posY -= gi_Cntr_BitwnY;

            // Sets the shared first orange pen to solid; the setting remains for any later drawing
            // with that pen.
            Orangepen[0].DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

            int newPosX = 0, newPosY = 0;
            int loopCount = view.Count; // FM은 6개까지밖에 없음.
            if (loopCount > 6) { loopCount = 6; }

            for (int i = 0; i < loopCount; i++)
            {
                // j is the column and k the row: with 3 columns, controller 4 goes to column 1,
                // row 1.
                int j = i % gi_Cntr_Clms;
                int k = i / gi_Cntr_Clms;

                newPosX = posX + (gi_Cntr_BitwnX*j);
                newPosY = posY + (gi_Cntr_BitwnY*k);

                DXF_Controller(newPosX, newPosY, gi_Cntr_Width, gi_Cntr_Height, 1, 40);
                // The label is the Prefix cell's text followed by ControllerX, placed at the
                // gi_offsetX/gi_offsetY offset inside the box.
                var valueCtrl = view[i]["Prefix"] + view[i]["ControllerX"].ToString();
                DXF_MLTEXT(valueCtrl, g_fntX, g_Brush, newPosX + gi_offsetX, newPosY + gi_offsetY, true);
            }
        }

        /// <summary>
        /// Places the FM branch boxes below the outdoor unit at (outdoorPosX, outdoorPosY) and
        /// draws the lines from the outdoor unit and between boxes. When withCRC is set it also
        /// draws a CRC box and its transmission lines. It returns one int[6] per box (x, y, slot
        /// count, label x, label y, and 0 for the master or 1 otherwise) and sends per-box indoor
        /// info out through p_indoorInfo. It reads gi_OutdrIdx and sets g_BranchBox.
        /// </summary>
        private List<int[]> drawBranchboxFM(int outdoorPosX, int outdoorPosY, DataView indoorView, bool withCRC, out List<_IndrInfo[]> p_indoorInfo)
        {

            FM_BranchInfo fmb = new FM_BranchInfo();
            
            int[] arr_totalIndoor;
            List<_IndrInfo[]> arr_indoorInfo;

            // Indoor and connection views for the current outdoor unit are set on fmb before
            // Make_FMConectInfo2BranchInfo is called.
            fmb.dtViwIndoor = this.CM.MakeDtView_Indoor(gi_OutdrIdx.ToString(), ClsSTC_GLB.STC_GLB.mgo_Dba.get_IndoorData_Report(Utils._Series));
            fmb.dtViwConnect = this.CM.MakeDtView_Connect(gi_OutdrIdx.ToString(), ClsSTC_GLB.STC_GLB.mgo_Dba.get_DanInfo_Report(Utils._Series));

            // The returned master number is 1-based (compared with bn + 1 below); the out values
            // give per-box indoor totals and per-slot indoor info.
            int masterBranchBox = fmb.Make_FMConectInfo2BranchInfo(out arr_totalIndoor, out arr_indoorInfo);
            p_indoorInfo = arr_indoorInfo;


            // Room for three boxes, matching the [0] to [2] indexing below; the same array goes to
            // wiring and then into g_BranchBox.
            var bb = new BranchBox[3];

            var wiring = new CF_Wiring();
            var sizeIndrUnit = new Size(140, 48);
            var sizeIndrUnitW = new Size(140, 175);
            var dv_rc_group = this.CM.MakeDtView_RemoConGr(gi_OutdrIdx.ToString(), ClsSTC_GLB.STC_GLB.mgo_Dba.get_DWired(Utils._Series));

            // All inputs, including the box layout and master number from fmb, are assigned before
            // Make_NewIndoorUnit runs.
            wiring.IndoorUnits = g_IndrUnitW;
            wiring.RCUnits = g_RCUnit;
            wiring.DtViewIndr = dtViwIndoor;
            wiring.DtViewRcGr = dv_rc_group;
            wiring.BranchType = arr_totalIndoor;
            wiring.BranchBoxs = bb;
            wiring.IndoorInfo = arr_indoorInfo;
            wiring.MasterBrnchBox = masterBranchBox;

            wiring.Make_NewIndoorUnit(false, sizeIndrUnit, sizeIndrUnitW);

            g_BranchBox = bb;

            // nConectInfoCUCount copies the master number. nConectInfoBoxCount, derived from the
            // per-box totals, bounds the loop and guards every [1] and [2] access below.
            int nConectInfoCUCount = masterBranchBox;
            int nConectInfoBoxCount = Forms.PipingRecalc_Form.GetBranchBoxNos(arr_totalIndoor);

            var arrFM_BranchPos = new List<int[]>();

            // All boxes share one row, one outdoor height plus one indoor height below the outdoor
            // unit's Y.
            int posYBranch = outdoorPosY + (gi_OutdrHeight + gi_Indr_Height);
            int emptyCount = 0;
            for (int bn = 0; bn < nConectInfoBoxCount; bn++)
            {
                // validIndoorInfoNum counts the usable slots of box bn; that count is stored in
                // slot 2 and drives the caller's f loop.
                int branchNosInt1 = validIndoorInfoNum(arr_indoorInfo[bn]);
                int posXBranch = outdoorPosX + (gi_IndrBitwn_X*emptyCount);

                // Type 0 for the master box and 1 for the rest; the caller uses it to choose
                // between RCA and RCA2.
                int ss = masterBranchBox == (bn+1) ? 0 : 1; // BranchBox Type
                // drawBranchboxBodyFM draws the box body and returns the label anchor stored in
                // slots 3 and 4.
                var pp = drawBranchboxBodyFM(nConectInfoBoxCount, bn, branchNosInt1, posXBranch, posYBranch, withCRC);
                arrFM_BranchPos.Add(new[]{posXBranch, posYBranch, branchNosInt1, pp[0], pp[1], ss});
                emptyCount += branchNosInt1;
                // Each box starts at the indoor column where the previous boxes' slots end, capped
                // at column 5: with counts 3, 3 and 2 the boxes sit at columns 0, 3 and 5, because
                // 6 is cut back to 5.
                if ( emptyCount >= 6) { emptyCount = 5; }
            }

            /// 중앙 점선으로 이어주기
            if (masterBranchBox > nConectInfoBoxCount)
            {
                // When the master number exceeds the box count, the method returns here because
                // nConectInfoCUCount holds the same number; only the box bodies have been drawn,
                // with no outdoor lines and no CRC.
                if (nConectInfoCUCount > nConectInfoBoxCount)
                {
                    return arrFM_BranchPos;
                }
                else
                {
                    masterBranchBox = nConectInfoCUCount;
                }
            }
            else if (masterBranchBox == 1)
            {
                // Master box 1: box 0 starts at the outdoor X (emptyCount is 0 for it), so the
                // outdoor line drops straight down at gi_TrnsX.
                int TranX = (outdoorPosX + gi_TrnsX);
                int TranY = (outdoorPosY + gi_OutdrHeight);

                int posX0 = TranX;
                int posY0 = posYBranch;
                DXF_WideLine(TranX, TranY, posX0, posY0, 5, 3, false);
                if (nConectInfoBoxCount >= 2)
                {
                    // Box 0's second port feeds box 1: up to 2/3 of an indoor height above the
                    // row, across to box 1's X, then down onto box 1's first port.
                    TranX = arrFM_BranchPos[0][0] + gi_Indr_SpltWidth3 + gi_TrnsX;
                    TranY = posYBranch;
                    posX0 = TranX + gi_TrnsX;
                    posY0 = posYBranch - (gi_Indr_Height/3*2);
                    DXF_WideLine(TranX, TranY, posX0, posY0, 5, 3, false);

                    TranX = posX0;
                    TranY = posY0;
                    posX0 = arrFM_BranchPos[1][0];
                    posY0 = TranY;
                    DXF_WideLine(TranX, TranY, posX0, posY0, 5, 3, false);

                    TranX = posX0;
                    TranY = posY0;
                    posX0 = arrFM_BranchPos[1][0] + gi_TrnsX;
                    posY0 = arrFM_BranchPos[1][1];
                    DXF_WideLine(TranX, TranY, posX0, posY0, 5, 3, false);
                }

                if (nConectInfoBoxCount >= 3)
                {
                    // Box 0's third port feeds box 2 at half an indoor height, so the two
                    // crossings differ: with height 60 they sit 40 and 30 above the row.
                    TranX = arrFM_BranchPos[0][0] + gi_Indr_SpltWidth3*2 + gi_TrnsX;
                    TranY = posYBranch;
                    posX0 = TranX + gi_TrnsX;
                    posY0 = posYBranch - (gi_Indr_Height/2);
                    DXF_WideLine(TranX, TranY, posX0, posY0, 5, 3, false);

                    TranX = posX0;
                    TranY = posY0;
                    posX0 = arrFM_BranchPos[2][0];
                    posY0 = TranY;
                    DXF_WideLine(TranX, TranY, posX0, posY0, 5, 3, false);

                    TranX = posX0;
                    TranY = posY0;
                    posX0 = arrFM_BranchPos[2][0] + gi_TrnsX;
                    posY0 = arrFM_BranchPos[2][1];
                    DXF_WideLine(TranX, TranY, posX0, posY0, 5, 3, false);
                }
            }
            else if (masterBranchBox == 2)
            {
                // Master box 2: the outdoor line drops to 4/5 of an indoor height above the row,
                // runs to box 1's first port and drops onto it. With height 60 the 4/5, 3/5 and
                // 2/5 levels are 48, 36 and 24.
                int TranX = (outdoorPosX + gi_TrnsX);
                int TranY = (outdoorPosY + gi_OutdrHeight);
                int posX0 = TranX;
                int posY0 = (posYBranch - (gi_Indr_Height/5*4));
                DXF_WideLine(TranX, TranY, posX0, posY0, 5, 3, false);

                TranX = posX0;
                TranY = posY0;
                posX0 = arrFM_BranchPos[1][0] + gi_TrnsX;

                posY0 = TranY;
                DXF_WideLine(TranX, TranY, posX0, posY0, 5, 3, false);

                TranX = posX0;
                TranY = posY0;
                posX0 = TranX;
                posY0 = arrFM_BranchPos[1][1];
                DXF_WideLine(TranX, TranY, posX0, posY0, 5, 3, false);

                if (nConectInfoBoxCount >= 2)
                {
                    // Box 1's second port feeds box 0 to the left at 3/5, ending one gi_TrnsX
                    // right of box 0's port before the final drop.
                    TranX = arrFM_BranchPos[1][0] + gi_Indr_SpltWidth3 + gi_TrnsX;
                    TranY = posYBranch;
                    posX0 = TranX - gi_TrnsX;
                    posY0 = posYBranch - (gi_Indr_Height/5*3);
                    DXF_WideLine(TranX, TranY, posX0, posY0, 5, 3, false);

                    TranX = posX0;
                    TranY = posY0;
                    posX0 = arrFM_BranchPos[0][0] + gi_TrnsX*2;
                    posY0 = TranY;
                    DXF_WideLine(TranX, TranY, posX0, posY0, 5, 3, false);

                    TranX = posX0;
                    TranY = posY0;
                    posX0 = arrFM_BranchPos[0][0] + gi_TrnsX;
                    posY0 = arrFM_BranchPos[0][1];
                    DXF_WideLine(TranX, TranY, posX0, posY0, 5, 3, false);
                }

                if (nConectInfoBoxCount >= 3)
                {
                    // Box 1's third port feeds box 2 to the right at 2/5.
                    TranX = arrFM_BranchPos[1][0] + gi_Indr_SpltWidth3*2 + gi_TrnsX;
                    TranY = posYBranch;
                    posX0 = TranX + gi_TrnsX;
                    posY0 = posYBranch - (gi_Indr_Height/5*2);
                    DXF_WideLine(TranX, TranY, posX0, posY0, 5, 3, false);

                    TranX = posX0;
                    TranY = posY0;
                    posX0 = arrFM_BranchPos[2][0];
                    posY0 = TranY;
                    DXF_WideLine(TranX, TranY, posX0, posY0, 5, 3, false);


                    TranX = posX0;
                    TranY = posY0;
                    posX0 = arrFM_BranchPos[2][0] + gi_TrnsX;
                    posY0 = arrFM_BranchPos[2][1];
                    DXF_WideLine(TranX, TranY, posX0, posY0, 5, 3, false);
                }
            }
            else if (masterBranchBox == 3)
            {
                // Master box 3 follows the same pattern toward box 2: the outdoor line runs to box
                // 2 at 4/5, and box 2's second and third ports then feed box 0 at 3/5 and box 1 at
                // 2/5, both heading left.
                int TranX = (outdoorPosX + gi_TrnsX);
                int TranY = (outdoorPosY + gi_OutdrHeight);
                int posX0 = TranX;
                int posY0 = (posYBranch - (gi_Indr_Height/5*4));
                DXF_WideLine(TranX, TranY, posX0, posY0, 5, 3, false);

                TranX = posX0;
                TranY = posY0;
                posX0 = arrFM_BranchPos[2][0] + gi_TrnsX;
                posY0 = TranY;
                DXF_WideLine(TranX, TranY, posX0, posY0, 5, 3, false);

                TranX = posX0;
                TranY = posY0;
                posX0 = TranX;
                posY0 = arrFM_BranchPos[2][1];
                DXF_WideLine(TranX, TranY, posX0, posY0, 5, 3, false);

                if (nConectInfoBoxCount >= 2)
                {
                    TranX = arrFM_BranchPos[2][0] + gi_Indr_SpltWidth3 + gi_TrnsX;
                    TranY = posYBranch;
                    posX0 = TranX - gi_TrnsX;
                    posY0 = posYBranch - (gi_Indr_Height/5*3);
                    DXF_WideLine(TranX, TranY, posX0, posY0, 5, 3, false);

                    TranX = posX0;
                    TranY = posY0;
                    posX0 = arrFM_BranchPos[0][0] + gi_TrnsX*2;
                    posY0 = TranY;
                    DXF_WideLine(TranX, TranY, posX0, posY0, 5, 3, false);

                    TranX = posX0;
                    TranY = posY0;
                    posX0 = arrFM_BranchPos[0][0] + gi_TrnsX;
                    posY0 = arrFM_BranchPos[0][1];
                    DXF_WideLine(TranX, TranY, posX0, posY0, 5, 3, false);
                }

                if (nConectInfoBoxCount >= 3)
                {
                    TranX = arrFM_BranchPos[2][0] + gi_Indr_SpltWidth3*2 + gi_TrnsX;
                    TranY = posYBranch;
                    posX0 = TranX - gi_TrnsX;
                    posY0 = posYBranch - (gi_Indr_Height/5*2);
                    DXF_WideLine(TranX, TranY, posX0, posY0, 5, 3, false);

                    TranX = posX0;
                    TranY = posY0;
                    posX0 = arrFM_BranchPos[1][0] + gi_TrnsX*2;
                    posY0 = TranY;
                    DXF_WideLine(TranX, TranY, posX0, posY0, 5, 3, false);

                    TranX = posX0;
                    TranY = posY0;
                    posX0 = arrFM_BranchPos[1][0] + gi_TrnsX;
                    posY0 = arrFM_BranchPos[1][1];
                    DXF_WideLine(TranX, TranY, posX0, posY0, 5, 3, false);
                }
            }

            /* 중앙통신선은 여기서. */
            if (withCRC)
            {
                int pos_x, pos_y;
                // The CRC box sits three split widths right of the master box and 2/3 of an indoor
                // height above the row; masterBranchBox - 1 turns the 1-based master number into a
                // list index.
                pos_x = arrFM_BranchPos[masterBranchBox - 1][0] + gi_Indr_SpltWidth3*3;
                pos_y = posYBranch - (gi_Indr_Height/3*2);

                DXF_Controller(pos_x, pos_y, gi_Cntr_Width, gi_Cntr_Height, 1, 40);
                DXF_MLTEXT_COLOR("CRC", g_fntX, g_Brush, pos_x + gi_offsetX, pos_y + gi_offsetY, enm_ColorType.BLUE);

                // The drop point is 3/4 of a split width further right, computed as (w / 4) * 3,
                // so w = 50 gives 36. The box-to-box CRC links end at this offset from their own
                // box, except the two that end at box 0 under master 2.
                pos_x = pos_x + ((gi_Indr_SpltWidth3/4)*3);
                pos_y = pos_y + gi_Cntr_Height;

                var posX0 = pos_x;
                var posY0 = posYBranch;

                // Vertical drop from the bottom of the CRC box to the row; the box-to-box links
                // below run at 1/5 of an indoor height above the row.
                DXF_WideLine(pos_x, pos_y, posX0, posY0, 3, 1, false);

                if (masterBranchBox == 1)
                {
                    // Master 1: the link goes right from the master's drop point to box 1, and
                    // with three boxes it continues from box 1's drop point to box 2, so box 2 is
                    // chained through box 1.
                    if (nConectInfoBoxCount >= 2)
                    {
                        var INDOOR_DEPTH = posYBranch;
                        var TranX = pos_x + gi_TrnsX;
                        var TranY = posYBranch - (gi_Indr_Height/5);

                        DXF_WideLine(pos_x, INDOOR_DEPTH, TranX, TranY, 3, 1, false);

                        pos_x = TranX;
                        pos_y = TranY;
                        posX0 = arrFM_BranchPos[1][0] + gi_Indr_SpltWidth3*3 + gi_TrnsX;
                        posY0 = pos_y;

                        DXF_WideLine(pos_x, pos_y, posX0, posY0, 3, 1, false);

                        pos_x = posX0;
                        pos_y = posY0;
                        posX0 = arrFM_BranchPos[1][0] + gi_Indr_SpltWidth3*3 + (gi_Indr_SpltWidth3/4)*3;
                        posY0 = arrFM_BranchPos[1][1];

                        DXF_WideLine(pos_x, pos_y, posX0, posY0, 3, 1, false);

                        if (nConectInfoBoxCount >= 3)
                        {
                            pos_x = posX0;
                            pos_y = posY0;
                            posX0 = pos_x + gi_TrnsX;
                            posY0 = pos_y - (gi_Indr_Height/5);

                            DXF_WideLine(pos_x, pos_y, posX0, posY0, 3, 1, false);

                            pos_x = posX0;
                            pos_y = posY0;
                            posX0 = arrFM_BranchPos[2][0] + gi_Indr_SpltWidth3*3 + gi_TrnsX;
                            posY0 = pos_y;

                            DXF_WideLine(pos_x, pos_y, posX0, posY0, 3, 1, false);

                            pos_x = posX0;
                            pos_y = posY0;
                            posX0 = arrFM_BranchPos[2][0] + gi_Indr_SpltWidth3*3 + (gi_Indr_SpltWidth3/4)*3;
                            posY0 = arrFM_BranchPos[2][1];

                            DXF_WideLine(pos_x, pos_y, posX0, posY0, 3, 1, false);    
                        }
                    }
                }
                else if (masterBranchBox == 2)
                {
                    if (nConectInfoBoxCount >= 2)
                    {
                        // Master 2: box 1's drop point feeds box 0 to the left, ending at box 0's
                        // X plus three split widths plus one gi_TrnsX.
                        var INDOOR_DEPTH = arrFM_BranchPos[1][0] + gi_Indr_SpltWidth3*3 + (gi_Indr_SpltWidth3/4)*3;
                        var TranX = INDOOR_DEPTH - gi_TrnsX;
                        var TranY = posYBranch - (gi_Indr_Height/5);

                        DXF_WideLine(INDOOR_DEPTH, posYBranch, TranX, TranY, 3, 1, false);

                        pos_x = TranX;
                        pos_y = TranY;
                        posX0 = arrFM_BranchPos[0][0] + gi_Indr_SpltWidth3*3 + gi_TrnsX*2;
                        posY0 = pos_y;

                        DXF_WideLine(pos_x, pos_y, posX0, posY0, 3, 1, false);
                        pos_x = posX0;
                        pos_y = posY0;
                        posX0 = arrFM_BranchPos[0][0] + gi_Indr_SpltWidth3*3 + gi_TrnsX;
                        posY0 = arrFM_BranchPos[0][1];

                        DXF_WideLine(pos_x, pos_y, posX0, posY0, 3, 1, false);
                    }
                    if (nConectInfoBoxCount >= 3)
                    {
                        // With three boxes, box 1's drop point also feeds box 2 to the right.
                        var INDOOR_DEPTH = arrFM_BranchPos[1][0] + gi_Indr_SpltWidth3*3 + (gi_Indr_SpltWidth3/4)*3;
                        var TranX = INDOOR_DEPTH + gi_TrnsX;
                        var TranY = posYBranch - (gi_Indr_Height/5);

                        DXF_WideLine(INDOOR_DEPTH, posYBranch, TranX, TranY, 3, 1, false);

                        pos_x = TranX;
                        pos_y = TranY;
                        posX0 = arrFM_BranchPos[2][0] + gi_Indr_SpltWidth3*3 + gi_TrnsX;
                        posY0 = pos_y;

                        DXF_WideLine(pos_x, pos_y, posX0, posY0, 3, 1, false);
                        pos_x = posX0;
                        pos_y = posY0;
                        posX0 = arrFM_BranchPos[2][0] + gi_Indr_SpltWidth3*3 + (gi_Indr_SpltWidth3/4)*3;
                        posY0 = arrFM_BranchPos[2][1];

                        DXF_WideLine(pos_x, pos_y, posX0, posY0, 3, 1, false);
                    }
                }
                else if (masterBranchBox == 3)
                {
                    if (nConectInfoBoxCount >= 2)
                    {
                        // Master 3: box 2's drop point feeds box 1 to the left.
                        var INDOOR_DEPTH = arrFM_BranchPos[2][0] + gi_Indr_SpltWidth3*3 + (gi_Indr_SpltWidth3/4)*3;
                        var TranX = INDOOR_DEPTH - gi_TrnsX;
                        var TranY = posYBranch - (gi_Indr_Height/5);

                        DXF_WideLine(INDOOR_DEPTH, posYBranch, TranX, TranY, 3, 1, false);

                        pos_x = TranX;
                        pos_y = TranY;
                        posX0 = arrFM_BranchPos[1][0] + gi_Indr_SpltWidth3*3 + (gi_Indr_SpltWidth3/4)*3 + gi_TrnsX;
                        posY0 = pos_y;

                        DXF_WideLine(pos_x, pos_y, posX0, posY0, 3, 1, false);
                        pos_x = posX0;
                        pos_y = posY0;
                        posX0 = arrFM_BranchPos[1][0] + gi_Indr_SpltWidth3*3 + (gi_Indr_SpltWidth3/4)*3;
                        posY0 = arrFM_BranchPos[1][1];

                        DXF_WideLine(pos_x, pos_y, posX0, posY0, 3, 1, false);
                    }
                    if (nConectInfoBoxCount >= 3)
                    {
                        // With three boxes, box 1's drop point then feeds box 0, so the chain runs
                        // leftwards from the master.
                        var INDOOR_DEPTH = arrFM_BranchPos[1][0] + gi_Indr_SpltWidth3*3 + (gi_Indr_SpltWidth3/4)*3;
                        var TranX = INDOOR_DEPTH - gi_TrnsX;
                        var TranY = posYBranch - (gi_Indr_Height/5);

                        DXF_WideLine(INDOOR_DEPTH, posYBranch, TranX, TranY, 3, 1, false);

                        pos_x = TranX;
                        pos_y = TranY;
                        posX0 = arrFM_BranchPos[0][0] + gi_Indr_SpltWidth3*3 + (gi_Indr_SpltWidth3/4)*3 + gi_TrnsX;
                        posY0 = pos_y;

                        DXF_WideLine(pos_x, pos_y, posX0, posY0, 3, 1, false);
                        pos_x = posX0;
                        pos_y = posY0;
                        posX0 = arrFM_BranchPos[0][0] + gi_Indr_SpltWidth3*3 + (gi_Indr_SpltWidth3/4)*3;
                        posY0 = arrFM_BranchPos[0][1];

                        DXF_WideLine(pos_x, pos_y, posX0, posY0, 3, 1, false);
                    }
                }
            }

            // Returned in every case that reaches here, with or without CRC; the caller reads all
            // six slots of each entry.
            return arrFM_BranchPos;
        }
        #endregion

    }
}
