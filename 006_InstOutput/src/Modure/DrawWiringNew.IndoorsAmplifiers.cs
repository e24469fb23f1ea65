/*
 * Draws parts of an ML or FM indoor wiring diagram: indoor units placed by their connection order,
 * and transmission lines from a network converter to the next converter or down to the indoor row.
 * It also draws a signal amplifier box with its address and terminal resistor, the head legend,
 * and an indoor picture column with dashed input wiring. The methods share fields of the partial
 * class. gs_OutdrIdx is set by the indoor and legend methods and read by draw_SignalAmplifier, and
 * gi_WiredAuto is set by draw_Outdoor2Indoor and read by draw_NetConv_NetConv_transmissionFM.
 * gi_Draw_PosY_Max grows as lines are drawn and sets where draw_NetConv_Indoor_transmission_ML
 * starts. All output goes through DXF_ helpers, using coordinates built from gi_ layout fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace Inst_Output.Modure
{
    public partial class DrawWiringNew
    {
        /// <summary>
        /// Draws the indoor unit in row pi_InIdx of wdtView_Indoor in one row of slots for outdoor
        /// unit pi_OutIdx, then optionally its remote controller. A unit with FutureFlag 1 is drawn
        /// only when the preference call below returns true, and then with a dashed pen; a
        /// CnectOrder of 0 draws nothing.
        /// </summary>
        public void draw_Indoor_ML(int HrFlag, int pi_OutIdx, int pi_InIdx, DataView wdtView_Indoor, Boolean withCRC, int iFileNo = 53)
        {
            string gs_NextOutdr = "";
            List<string> lstGroup = new List<string>();
            Boolean isPrefFuture = true;
            Boolean bDashLine = false;
            // FutureFlag and CnectOrder are parsed with int.Parse, so an empty or non-numeric cell
            // throws FormatException.
            int FutureFlag = int.Parse(wdtView_Indoor[pi_InIdx]["FutureFlag"].ToString());

            if (FutureFlag == 1)
            {//FUTURE 인 경우 표시 여부 체크
                isPrefFuture = CM.Preference_Future(gb_ReportVRF);
            }
            if (isPrefFuture)
            {
                int _align = int.Parse(wdtView_Indoor[pi_InIdx]["CnectOrder"].ToString());
                if (_align == 0)
                    return;
                // CnectOrder is 1-based and a positive value becomes a 0-based slot: CnectOrder 3
                // gives slot 2, so posX = gi_Indr_BiasX + 2 * gi_IndrBitwn_X. A negative value is
                // kept as is and places the unit left of gi_Indr_BiasX.
                if (_align > 0)
                {
                    _align -= 1;
                }
                int posX = gi_Indr_BiasX + _align * gi_IndrBitwn_X;
                // With HrFlag 2 every unit moves right by one slot, so the first slot stays free.
                if (HrFlag == 2)
                    posX += gi_IndrBitwn_X;

                // The outdoor bias cancels out, so posY equals gi_Indr_BiasY + gi_OutrBitwnY *
                // pi_OutIdx: each outdoor index moves the indoor row down by one outdoor pitch.
                int posY = gi_OutDrBiasY + gi_OutrBitwnY * pi_OutIdx + (gi_Indr_BiasY - gi_OutDrBiasY);

                // Bluepen[0] is a shared pen, so its style is reset to Solid first; otherwise a
                // dash set for an earlier future unit would carry over to this one.
                Bluepen[0].DashStyle = DashStyle.Solid;
                if (FutureFlag == 1)
                {
                    Bluepen[0].DashStyle = DashStyle.Dash;
                    bDashLine = true;
                }

                // Refreshes the shared gs_OutdrIdx from the current VRF and converter indexes
                // before drawing; draw_SignalAmplifier later filters outdoor data by this field.
                gs_OutdrIdx = set_gs_OutdrIdx(gs_VRF_Index, gs_NetConv_Index);

                // lstGroup and gs_NextOutdr are passed new and empty on each call, and the last
                // argument is fixed at 0.
                draw_Indoor_Body(pi_InIdx, posX, posY, bDashLine, lstGroup, gs_NextOutdr, wdtView_Indoor, HrFlag, 0);

                //Remote contol
                if (withCRC)
                {
                    // The remote controller is drawn half a gi_Indr_SpltWidth3 left of the unit's
                    // X; integer division rounds an odd width down.
                    draw_RC(pi_InIdx, posX - gi_Indr_SpltWidth3/2, posY);

                    // Only file numbers 51 and 53 get the remote controller transmission line; the
                    // default iFileNo of 53 includes it.
                    if (iFileNo == 51 || iFileNo == 53)
                        draw_RC_Transmission(pi_InIdx, posX - gi_Indr_SpltWidth3/2, posY);
                }
            }

        }

        /// <summary>
        /// FM variant with the same future and dash rules as draw_Indoor_ML, but slots wrap into a
        /// grid gi_IndrDrawMax columns wide and no remote controller is drawn.
        /// </summary>
        public void draw_Indoor_FM(int HrFlag, int pi_OutIdx, int pi_InIdx, DataView wdtView_Indoor)
        {
            string gs_NextOutdr = "";
            List<string> lstGroup = new List<string>();
            Boolean isPrefFuture = true;
            Boolean bDashLine = false;
            int FutureFlag = int.Parse(wdtView_Indoor[pi_InIdx]["FutureFlag"].ToString());

            if (FutureFlag == 1)
            {//FUTURE 인 경우 표시 여부 체크
                isPrefFuture = CM.Preference_Future(gb_ReportVRF);
            }
            if (isPrefFuture)
            {
                int _align = int.Parse(wdtView_Indoor[pi_InIdx]["CnectOrder"].ToString());
                if (_align == 0)
                    return;
                if (_align > 0)
                {
                    _align -= 1;
                }
                // Column and row come from the 0-based slot, so gi_IndrDrawMax must be non-zero or
                // the modulo throws DivideByZeroException. Example: with gi_IndrDrawMax 8 and
                // CnectOrder 11, slot 10 gives column 2 and row 1.
                int addX = _align % (gi_IndrDrawMax);
                int addY = _align / (gi_IndrDrawMax);
                int posX = gi_Indr_BiasX + addX * gi_IndrBitwn_X;
                if (HrFlag == 2)
                    posX += gi_IndrBitwn_X;

                // Each wrapped row adds gi_IndrBitwn_Y, so row 1 sits one indoor pitch below row 0
                // under the same outdoor unit.
                int posY = gi_OutDrBiasY + gi_OutrBitwnY * pi_OutIdx + (gi_Indr_BiasY - gi_OutDrBiasY) + (addY * gi_IndrBitwn_Y);

                Bluepen[0].DashStyle = DashStyle.Solid;
                if (FutureFlag == 1)
                {
                    Bluepen[0].DashStyle = DashStyle.Dash;
                    bDashLine = true;
                }

                gs_OutdrIdx = set_gs_OutdrIdx(gs_VRF_Index, gs_NetConv_Index);

                draw_Indoor_Body(pi_InIdx, posX, posY, bDashLine, lstGroup, gs_NextOutdr, wdtView_Indoor, HrFlag, 0);


            }

        }

        /// <summary>
        /// Draws the transmission line that leaves the network converter to the right. It is a
        /// level run, a raised notch of one up and one down diagonal (each gi_RB_angleX wide and
        /// gi_RB_TrnsY high), and a level run to gi_PW_TotalVerX. The GetNextOutdoor label is then
        /// written right-aligned at that X.
        /// </summary>
        public void draw_NetConv_NetConv_transmission()
        {
            int posX1 = 0;
            int posY1 = 0;
            int posX2 = 0;
            int posY2 = 0;

            // The line starts 20 units left of the converter and gi_RB_TrnsY below its bottom
            // edge.
            posX1 = gi_NC_BiasX - 20;
            posY1 = gi_NC_BiasY + gi_NC_Height + gi_RB_TrnsY;

            if (Utils._Series == enm_Series.SN.ToString())
            { posY1 = gi_NC_BiasY + gi_NC_Height + gi_RB_TrnsY; }

            // The first run ends at 2 * gi_NC_BiasX + 2 * gi_NC_TrnsX - 8, since posX1 already
            // holds gi_NC_BiasX - 20.
            posX2 = posX1 + gi_NC_BiasX + gi_NC_TrnsX * 2 + 12; //netconv 우측 선
            posY2 = posY1;
            DXF_WideLine(posX1, posY1, posX2, posY2, 5, 3);

            // Each segment starts where the previous one ended, so the four segments form one
            // connected path, and the blocks must keep this order.
            posX1 = posX2;
            posY1 = posY2;
            posX2 = posX1 + gi_RB_angleX;
            posY2 = posY1 - gi_RB_TrnsY;

            if (Utils._Series == enm_Series.SN.ToString())
            { posY2 = posY1 - gi_RB_TrnsY; }

            DXF_WideLine(posX1, posY1, posX2, posY2, 5, 3);

            posX1 = posX2;
            posY1 = posY2;
            posX2 = posX1 + gi_RB_angleX;
            posY2 = posY1 + gi_RB_TrnsY;

            if (Utils._Series == enm_Series.SN.ToString())
            { posY2 = posY1 + gi_RB_TrnsY; }

            // The up and down diagonals share the same height, so the final run to the edge is
            // level with the first run.
            DXF_WideLine(posX1, posY1, posX2, posY2, 5, 3);

            //우측 끝 출력 다음 실외기 출력
            posX1 = posX2;
            posY1 = posY2;
            posX2 = gi_PW_TotalVerX;
            posY2 = posY1;
            DXF_WideLine(posX1, posY1, posX2, posY2, 5, 3);

            SizeF textSize;
            textSize = new SizeF();
            string strVal = GetNextOutdoor();
            // The text is measured first: X is the edge minus the text width and Y is one text
            // height below the line, so the label sits under the line's end.
            textSize = _g.MeasureString(strVal, g_fntX);

            posX1 = gi_PW_TotalVerX - (int)textSize.Width; ;
            posY1 = posY1 + (int)textSize.Height;

            DXF_MLTEXT(strVal, g_fntX, g_Brush, posX1, posY1, true);
        }

        /// <summary>
        /// FM variant anchored at the caller's converter position. The notch height is
        /// gi_RB_angleY, or gi_RB_TrnsY for the SN series, the lowest Y reached is kept in
        /// gi_Draw_PosY_Max, and the label is written at both the left and right edges.
        /// </summary>
        public void draw_NetConv_NetConv_transmissionFM(int posX, int posY)
        {
            int posX1 = 0;
            int posY1 = 0;
            int posX2 = 0;
            int posY2 = 0;

            // Only posY comes from the caller; the start X still uses gi_NC_BiasX, while the end
            // of the first run uses posX.
            posX1 = gi_NC_BiasX - 20;
            posY1 = posY + gi_NC_Height + gi_RB_angleY;


            posX2 = posX + gi_NC_TrnsX * 2 + 6;
            posY2 = posY1;
            DXF_WideLine(posX1, posY1, posX2, posY2, 5, 3);
            

            posX1 = posX2;
            posY1 = posY2;
            posX2 = posX1 + gi_RB_angleX;
            posY2 = posY1 - gi_RB_angleY;

            // For SN both diagonals use gi_RB_TrnsY, otherwise both use gi_RB_angleY; either way
            // the rise and fall match, so the last run is level with the first.
            if (Utils._Series == enm_Series.SN.ToString())//gi_RB_angleY 기준으로 shift
            { posY2 = posY1 - gi_RB_TrnsY; }

            DXF_WideLine(posX1, posY1, posX2, posY2, 5, 3);

            posX1 = posX2;
            posY1 = posY2;
            posX2 = posX1 + gi_RB_angleX;
            posY2 = posY1 + gi_RB_angleY;

            if (Utils._Series == enm_Series.SN.ToString())//gi_RB_angleY 기준으로 shift
            { posY2 = posY1 + gi_RB_TrnsY; }

            DXF_WideLine(posX1, posY1, posX2, posY2, 5, 3);



            posX1 = posX2;
            posY1 = posY2;
            posX2 = gi_PW_TotalVerX;
            posY2 = posY1;
            DXF_WideLine(posX1, posY1, posX2, posY2, 5, 3);

            // Keeps gi_Draw_PosY_Max as the lowest drawn Y, so later layout such as
            // draw_NetConv_Indoor_transmission_ML starts below this line.
            if (posY2 > gi_Draw_PosY_Max)
                gi_Draw_PosY_Max = posY2;

            SizeF textSize;
            textSize = new SizeF();
            // gi_WiredAuto, set in draw_Outdoor2Indoor from the outdoor row, picks the label: 0
            // selects gs_Other_ref and any other value selects gs_Other_cyc.
            string strVal = (gi_WiredAuto == 0) ? gs_Other_ref : gs_Other_cyc;
            
            textSize = _g.MeasureString(strVal, g_fntX);
            // The same label goes at X 0 for the left end and right-aligned to gi_PW_TotalVerX for
            // the right end, both one text height below the line.
            posX1 = 0;
            posY1 = posY1 + (int)textSize.Height;

            DXF_MLTEXT(strVal, g_fntX, g_Brush, posX1, posY1, true);

            posX1 = gi_PW_TotalVerX - (int)textSize.Width;

            DXF_MLTEXT(strVal, g_fntX, g_Brush, posX1, posY1, true);

            // The label row lies below the line, so the maximum is raised again to include the
            // text.
            if (posY1 > gi_Draw_PosY_Max)
                gi_Draw_PosY_Max = posY1;
        }

        /// <summary>
        /// Draws the ML transmission line from the network converter to the indoor row: a short
        /// diagonal down-left, a vertical drop below the units, a level run to the target slot and
        /// a final diagonal up-right. It starts below gi_Draw_PosY_Max, so it must run after the
        /// drawing that raised that maximum.
        /// </summary>
        public void draw_NetConv_Indoor_transmission_ML(int pi_HrFlag, DataView wdtView_Indoor)
        {
            int posX1 = 0;
            int posY1 = 0;
            int posX2 = 0;
            int posY2 = 0;

            posX1 = gi_NC_TrnsX;
            // The start Y adds the converter's bias and height to the current gi_Draw_PosY_Max, so
            // the line begins below everything already drawn.
            posY1 = gi_Draw_PosY_Max + gi_NC_BiasY + gi_NC_Height;
            posX2 = posX1 - gi_OutTrnsRBangleX;
            posY2 = posY1 + 25;
            DXF_WideLine(posX1, posY1, posX2, posY2, 3, 1);


            posX1 = posX2;
            posY1 = posY2;
            posX2 = posX1;
            // The drop ends at a fixed height under the indoor units, gi_RB_TrnsY + 20 deeper when
            // pi_HrFlag is 2. The last diagonal rises by the same amount, so it ends at
            // gi_Indr_BiasY + gi_Indr_Height in both cases.
            if (pi_HrFlag == 2) posY2 = gi_Indr_BiasY + gi_Indr_Height + gi_RB_TrnsY * 2 + 20;
            else posY2 = gi_Indr_BiasY + gi_Indr_Height + gi_RB_TrnsY;
            DXF_WideLine(posX1, posY1, posX2, posY2, 3, 1);


            posX1 = posX2;
            posY1 = posY2;
            // With pi_HrFlag 2 the run reaches past all wdtView_Indoor.Count slots plus the
            // junction box width; otherwise it reaches the slot of the first row's CnectOrder.
            if (pi_HrFlag == 2)
                posX2 = gi_Indr_BiasX + gi_JuncBox_Width + gi_IndrBitwn_X * (wdtView_Indoor.Count - 1) +
                        gi_RC_TrnsX - gi_Indr_TrnsX;
            else
            {
                // wdtView_Indoor needs at least one row here. Subtracting 2 and then adding one
                // gi_IndrBitwn_X gives CnectOrder - 1 slots, matching draw_Indoor_ML. Example:
                // CnectOrder 3 gives nAlnOrder 1 and posX2 = gi_Indr_BiasX + 2 * gi_IndrBitwn_X +
                // gi_RC_TrnsX - gi_Indr_TrnsX.
                int nAlnOrder = int.Parse(wdtView_Indoor[0]["CnectOrder"].ToString());
                if (nAlnOrder > 0)
                    nAlnOrder -= 2;


                posX2 = gi_Indr_BiasX + gi_IndrBitwn_X + (gi_IndrBitwn_X * nAlnOrder) +
                          gi_RC_TrnsX - gi_Indr_TrnsX;

            }

            posY2 = posY1;

            DXF_WideLine(posX1, posY1, posX2, posY2, 3, 1);


            if (posY2 > gi_Draw_PosY_Max)
                gi_Draw_PosY_Max = posY2;



            posX1 = posX2;
            posY1 = posY2;
            // The last segment spans gi_Indr_TrnsX, which was subtracted from the run's end above,
            // so the line ends exactly at the slot X plus gi_RC_TrnsX.
            posX2 = posX1 + gi_Indr_TrnsX;
            if (pi_HrFlag == 2) posY2 = posY1 - gi_RB_TrnsY * 2 - 20;
            else posY2 = posY1 - gi_RB_TrnsY;
            DXF_WideLine(posX1, posY1, posX2, posY2, 3, 1);

        }

        /// <summary>
        /// Draws the signal amplifier block at (pi_posX, pi_posY): a four-row box with name,
        /// brand-dependent controller name and address, a controller picture, a terminal resistor,
        /// and for file numbers 52 and 53 a vertical power line. It returns without drawing when a
        /// lookup view is null or the filtered info has no rows, and it marks the matching g_RbUnit
        /// entry.
        /// </summary>
        public void draw_SignalAmplifier(int pi_idx, int pi_indr_idx, int pi_Outdr_Index, int pi_SA_Segment, int pi_SA_Divide, int pi_posX, int pi_posY, int pi_SA_idx, int iFileNo)
        {
            int posX1;
            int posY1;
            int posX2;
            int posY2;

            int 지점별_N개_Remote = pi_SA_Segment;

            string strSA_BName = "";
            string strSA_UName = "";

            // Both views are reassigned by the out arguments of get_SA_data_view on the next call.
            DataView dwSA_Node = new DataView(Utils._dstSA_Node.Tables[0]);
            DataView dwSA_Info = new DataView(wd_SA_Info);

            string strLang;
            string strSortRowFilter = "SA_Segment, SA_Divide, CnectOrder ASC";
            get_SA_data_view(strSortRowFilter,out dwSA_Node, out dwSA_Info, out strLang);

            if (dwSA_Node == null )
                return;

            int SA_Type;
            // A segment of 0 means the count is looked up: the nodes are re-read sorted only by
            // CnectOrder and the first node's SA_Segment becomes 지점별_N개_Remote. No rows, or a
            // value of 0, ends the method.
            if (pi_SA_Segment == 0)
            {
                //SA 하부 1지점인 경우 - SA만 있는 경우 주소 지점

                DataView dwSA_Node_new = new DataView(Utils._dstSA_Node.Tables[0]);
                DataView dwSA_Info_new = new DataView(wd_SA_Info);

                strSortRowFilter = "CnectOrder ASC";
                get_SA_data_view(strSortRowFilter, out dwSA_Node_new, out dwSA_Info_new, out strLang);

                if (dwSA_Node_new == null)
                    return;

                지점별_N개_Remote = 0;

                if (dwSA_Node_new.Count > 0)
                {
                    지점별_N개_Remote = int.Parse(dwSA_Node_new[0]["SA_Segment"].ToString());
                    if (지점별_N개_Remote == 0)
                        return;
                }
                else
                    return;
            }

            // The filter uses pi_SA_Segment as passed, so in the zero case it selects rows with
            // SA_Segment 0 while 지점별_N개_Remote holds the looked-up count. strLang supplies the
            // VRF_Index value, and only controller ID 5 rows of the current series remain.
            dwSA_Info.RowFilter = "VRF_Index=" + strLang + " AND SA_Segment=" + pi_SA_Segment.ToString() + " AND SA_Divide=" + pi_SA_Divide.ToString() +
                " AND Series ='" + Utils._Series.ToString() + "' AND CntrllrID=5";

            dwSA_Info.Sort = "SA_Segment, SA_Divide";

             if (dwSA_Info.Count == 0)
                return;

            // The count is clamped to the rows present, and the row at count - 1 gives SA_Type;
            // for example, a count of 4 with 2 info rows clamps to 2 and reads row 1.
            if (지점별_N개_Remote > dwSA_Info.Count)
            {
                지점별_N개_Remote = dwSA_Info.Count;
            }
            SA_Type = int.Parse(dwSA_Info[지점별_N개_Remote - 1]["SA_Type"].ToString());

            // The Brand preference picks the name column: 0 uses CtrName_F, 1 uses CtrName_G and
            // any other value uses CtrName_X.
            int pref_Brand = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());

            int SA_Segment = 0;

            if (SA_Type == 1)
                SA_Segment = (지점별_N개_Remote - 1);
            else
                SA_Segment = (지점별_N개_Remote - 1);

            if (SA_Segment >= dwSA_Info.Count)
                SA_Segment = SA_Segment - 1;


            strSA_BName = "";
            if (pref_Brand == 0)
                strSA_BName = dwSA_Info[SA_Segment]["CtrName_F"].ToString();
            else if (pref_Brand == 1)
                strSA_BName = dwSA_Info[SA_Segment]["CtrName_G"].ToString();
            else
                strSA_BName = dwSA_Info[SA_Segment]["CtrName_X"].ToString();

            strSA_UName = dwSA_Info[SA_Segment]["SA_Uname"].ToString();

            DXF_Size();


            int posY = pi_posY;


            // The mark is set only when g_RbUnit has an entry at pi_indr_idx. Type 1 always sets
            // SA_Draw to 1, types 2 and 3 only when pi_SA_idx is above 0, and other types leave it
            // unchanged.
            if (g_RbUnit != null && g_RbUnit.Length > pi_indr_idx)
            {
                if (SA_Type == 1)
                    g_RbUnit[pi_indr_idx].SA_Draw = 1;
                else if (SA_Type == 2 || SA_Type == 3)
                {
                    if(pi_SA_idx > 0)
                        g_RbUnit[pi_indr_idx].SA_Draw = 1;
                }

            }





            DXF_MLTEXT_COLOR("L.N", g_fntX, g_Brush, pi_posX + gi_offsetX, posY + gi_offsetY, 4);
            string strAAAAAACode = "";
            // The address is looked up only when the SignalAmpAutoAddress reference is 0;
            // otherwise strAAAAAACode stays empty and the Address cell shows no code.
            if (getVRFReferenceValue(enum_VRF_RefKey.SignalAmpAutoAddress, 0) == 0)
            {

                DataView wDwADDR = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_VRF_Address());
                if (wDwADDR.Count > 0)
                {
                    // The filter is applied only when the unfiltered view had rows. The first row
                    // in Address2 order whose Name equals the amplifier's SA_Uname supplies
                    // Address1.
                    wDwADDR.RowFilter = "Series='" + Utils._Series.ToString() + "' AND Class=6";
                    wDwADDR.Sort = "Address2";
                }
                if (wDwADDR.Count > 0)
                {
                    for (int i = 0; i < wDwADDR.Count; i++)
                    {
                        if (wDwADDR[i]["Name"].ToString() == strSA_UName)
                        {
                            strAAAAAACode = wDwADDR[i]["Address1"].ToString();
                            break;
                        }
                    }
                }
            }

            // Row 0 holds "L.N" and "Address" with the code to their right, rows 1 and 2 hold the
            // unit name and brand name, and row 3 holds gs_x1x2 in its first two cells.
            DXF_MLTEXT("Address", g_fntX, g_Brush, pi_posX + gi_SA_SpltWidth1 + gi_offsetX, posY + gi_offsetY, true);
            DXF_MLTEXT(strAAAAAACode.ToString(), g_fntX, g_Brush, pi_posX + gi_SA_SpltWidth1 * 2 + 6, posY + gi_offsetY, true);
            DXF_MLTEXT(strSA_UName.ToString(), g_fntX, g_Brush, pi_posX + gi_offsetX, posY + gi_SpltHeight1 + gi_offsetY, true);
            DXF_MLTEXT(strSA_BName.ToString(), g_fntX, g_Brush, pi_posX + gi_offsetX, posY + gi_SpltHeight1 * 2 + gi_offsetY, true);
            DXF_MLTEXT_COLOR(gs_x1x2, g_fntX, g_Brush, pi_posX + gi_offsetX, posY + gi_SpltHeight1 * 3 + gi_offsetY, 5);
            DXF_MLTEXT_COLOR(gs_x1x2, g_fntX, g_Brush, pi_posX + gi_SA_SpltWidth1 + gi_offsetX, posY + gi_SpltHeight1 * 3 + gi_offsetY, 5);

            // Four full-width rows of gi_SpltHeight1 are outlined, then the top and bottom rows
            // are split into gi_SA_SpltWidth1 cells; the picture fills the third cell of the
            // bottom row.
            DXF_Outdoor(pi_posX, posY, gi_SA_Width, gi_SpltHeight1);
            DXF_Outdoor(pi_posX, posY + gi_SpltHeight1, gi_SA_Width, gi_SpltHeight1);
            DXF_Outdoor(pi_posX, posY + gi_SpltHeight1 * 2, gi_SA_Width, gi_SpltHeight1);
            DXF_Outdoor(pi_posX, posY + gi_SpltHeight1 * 3, gi_SA_Width, gi_SpltHeight1);
            DXF_Outdoor(pi_posX, posY, gi_SA_SpltWidth1, gi_SpltHeight1);
            DXF_Outdoor(pi_posX + gi_SA_SpltWidth1, posY, gi_SA_SpltWidth1, gi_SpltHeight1);
            DXF_Outdoor(pi_posX, posY + gi_SpltHeight1 * 3, gi_SA_SpltWidth1, gi_SpltHeight1);


            //그림 표시

            DataTable dtSrvCntr = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_ControllerMS(Utils._Series);
            String strPICT_FileName = "";
            // The first controller row with CntrllrID 5 gives the picture file name. If none
            // matches, the name stays empty, and the image is drawn only when the picture call
            // returns non-null.
            for (int i = 0; i < dtSrvCntr.Rows.Count; i++)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtSrvCntr.Rows[i]["CntrllrID"].ToString()) == 5)
                {
                    strPICT_FileName = dtSrvCntr.Rows[i]["Pict_FileName"].ToString();
                    break;
                }
            }
            Image img;
            img = CM.get_ControllerPictureImage(strPICT_FileName);
            if (img != null)
                _g.DrawImage(img, pi_posX + gi_SA_SpltWidth1 * 2 + gi_offsetX * 2, posY + gi_SpltHeight1 * 3 + 2, gi_SA_SpltWidth1 - 10, gi_SpltHeight1 - 5);
         

            // A stub 8 units long drops from the box bottom at posY + gi_SA_Height, and its end is
            // recorded in gi_Draw_PosY_Max.
            posX1 = pi_posX + gi_RC_TrnsX + 10;
            posY1 = posY + gi_SA_Height;
            posX2 = posX1;
            posY2 = posY1 + 8;
            DXF_WideLine(posX1, posY1, posX2, posY2, 7, 1);



            //그래도 SA, 터미날 출력위치 때문에 총길이 감안하여 출력체크
            if (posY2 > gi_Draw_PosY_Max)
                gi_Draw_PosY_Max = posY2;

            // Both rectangles are centred vertically on the stub end: an 8 by 4 box, then a 12 by
            // 8 box right after it, with the label starting at X + 19.
            DXF_Rectangle(Blackpen[0], posX2, posY2 - 2, 8, 4, false);//SA연결선 등의 위치 때문에 위치 값 변경
            DXF_Rectangle(Blackpen[0], posX2 + 8, posY2 - 4, 12, 8, false);//SA연결선 등의 위치 때문에 위치 값 변경

            DXF_MLTEXT("Terminal resistor", g_fntX, g_Brush, posX2 + 19 + gi_offsetX, posY2 - gi_offsetY / 2, true);


            if (iFileNo == 52 || iFileNo == 53) //환기 연동 
            {
                string[] MCAs;
                get_RbMCAs(out MCAs);

                int nHrflag = 0;

                // The outdoor type for gs_OutdrIdx, set earlier by the indoor or legend drawing,
                // decides nHrflag; with no matching row nHrflag stays 0 and the indoor offsets are
                // used.
                DataView wdtOutdr = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.get_OutdoorData(Utils._Series.ToString()));
                wdtOutdr.RowFilter = "Outdr_Index=" + gs_OutdrIdx;
                if (wdtOutdr.Count > 0)
                {
                    int valueOutType = int.Parse(wdtOutdr[0]["OutDR_Type"].ToString());
                    nHrflag = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutdrType(valueOutType.ToString());
                }

                // nHrflag 1 spans the line with the gi_PW_Rb bias and height. Any other value
                // starts 20 below the indoor bias with a height 20 shorter, so its bottom end
                // matches the full indoor span.
                if(nHrflag == 1)
                {
                    posY1 = pi_posY - gi_PW_RbBiasY;
                    posY2 = posY1 + gi_PW_RbHeight;
                }
                else
                {
                    posY1 = pi_posY - gi_PW_IndrBiasY + 20; //실외기 연동위치(주소까지는 +40)
                    posY2 = posY1 + gi_PW_IndrHeight - 20;
                }

                posX1 = pi_posX + gi_PW_BiasX;
                posX2 = posX1;
                DXF_WideLine(posX1, posY1, posX2, posY2,4, 3, true);

            }

        }

        /// <summary>
        /// Draws the legend box and page headings for outdoor unit pi_OutdoorIndex, then one row
        /// per line type. Series-specific rows are inserted in order, so each later row moves down
        /// by gi_Legend_Text_Y.
        /// </summary>
        public void draw_HeadLegend(bool bTitle, int pi_OutdoorIndex)
        {
            gs_OutdrIdx = set_gs_OutdrIdx(gs_VRF_Index, gs_NetConv_Index);
            
            DXF_Outdoor(gi_Legend_X, gi_Legend_Y, gi_Legend_Width, gi_Legend_Height);

            // The top title is written only while gi_TitleIndex is 0, that is, before any heading
            // has been numbered.
            if (gi_TitleIndex == 0)
            {
                DXF_MLTEXT("1." + string.Format(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1993), gs_VRF_Index),
                                g_fntT1, g_BlackBrush, 4, 4, true);
            }

            // Each series and outdoor pair gets a number once in dictTitle, and the heading uses
            // the current gi_TitleIndex, not the stored number. Example: a first call for outdoor
            // 1 writes the title, stores 1 and prints 1.1-1; a later call for a new outdoor 2
            // stores 2 and prints 1.2-1.
            string sOtdrID = string.Format("{0}-{1}",Utils._Series, pi_OutdoorIndex);
            if(!dictTitle.ContainsKey(sOtdrID))
            {
                dictTitle.Add(sOtdrID, gi_TitleIndex + 1);
                gi_TitleIndex++;
            }

            DXF_MLTEXT("1." + gi_TitleIndex + "-1 " + string.Format(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1994), pi_OutdoorIndex),
                                g_fntT2, g_BlackBrush, 4, 20, true);
            DXF_MLTEXT(string.Format(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1995), gs_VRF_Index), g_fntX1, g_BlackBrush, 4, 36, true);


            // This local hides the gi_offsetY field read by draw_SignalAmplifier; here it is the Y
            // of the first legend row.
            int gi_offsetY = gi_Legend_Y + gi_Legend_Text_Y;

            DXF_MLTEXT("Transmission line", g_fntX, g_Brush, gi_Legend_X + gi_Legend_Text_X, gi_offsetY - 2, true);


            if (get_RB_UnitCount() > 0)
            {
                DXF_WideLine(gi_Legend_X + 1, gi_offsetY, gi_Legend_X + gi_Legend_Text_X - 4, gi_offsetY, 5, 2);
                DXF_WideLine(gi_Legend_X + 1, gi_offsetY + 4, gi_Legend_X + gi_Legend_Text_X - 4, gi_offsetY + 4, 40, 2);
            }
            else
            {
                DXF_WideLine(gi_Legend_X + 1, gi_offsetY + 2, gi_Legend_X + gi_Legend_Text_X - 4, gi_offsetY + 2, 5, 2);
            }

            DXF_MLTEXT("Power line", g_fntX, g_Brush, gi_Legend_X + gi_Legend_Text_X, gi_Legend_Y + gi_Legend_Text_Y * 2 - 2, true);
            DXF_WideLine(gi_Legend_X + 1, gi_Legend_Y + gi_Legend_Text_Y * 2 + 3, gi_Legend_X + gi_Legend_Text_X - 4, gi_Legend_Y + gi_Legend_Text_Y * 2 + 3, 4, 2, true);

            // gi_offsetZ is the running Y offset of the next row, starting at the third row, and
            // each row drawn adds gi_Legend_Text_Y.
            int gi_offsetZ = gi_Legend_Text_Y * 3;



            // FM adds a "Power and Transmission line" row, V2 and FM add "Module link", and ML
            // adds "Indoor-Junction Box" after the remote controller row.
            if (Utils._Series == enm_Series.FM.ToString())
            {
                DXF_MLTEXT("Power and Transmission line", g_fntX, g_Brush, gi_Legend_X + gi_Legend_Text_X, gi_Legend_Y + gi_offsetZ - 2, true);
                DXF_WideLine(gi_Legend_X + 1, gi_Legend_Y + gi_offsetZ + 3, gi_Legend_X + gi_Legend_Text_X - 4, gi_Legend_Y + gi_offsetZ + 3, 5, 1, true);
                gi_offsetZ += gi_Legend_Text_Y;
            }

            
            if (Utils._Series == enm_Series.V2.ToString() || Utils._Series == enm_Series.FM.ToString()) //V2 and FM모델
            {

                DXF_MLTEXT("Module link", g_fntX, g_Brush, gi_Legend_X + gi_Legend_Text_X, gi_Legend_Y + gi_offsetZ - 2, true);
                DXF_WideLine(gi_Legend_X + 1, gi_Legend_Y + gi_offsetZ + 3, gi_Legend_X + gi_Legend_Text_X - 4, gi_Legend_Y + gi_offsetZ + 3, 9, 1);
                gi_offsetZ += gi_Legend_Text_Y;
            }

            DXF_MLTEXT("Remote Controller cable", g_fntX, g_Brush, gi_Legend_X + gi_Legend_Text_X, gi_Legend_Y + gi_offsetZ - 2, true);
            DXF_WideLine(gi_Legend_X + 1, gi_Legend_Y + gi_offsetZ + 3, gi_Legend_X + gi_Legend_Text_X - 4, gi_Legend_Y + gi_offsetZ + 3, 3, 1);

            gi_offsetZ += gi_Legend_Text_Y;

            if (Utils._Series == enm_Series.ML.ToString())
            {

                DXF_MLTEXT("Indoor-Junction Box", g_fntX, g_Brush, gi_Legend_X + gi_Legend_Text_X, gi_Legend_Y + gi_offsetZ - 2, true);
                DXF_WideLine(gi_Legend_X + 1, gi_Legend_Y + gi_offsetZ + 3, gi_Legend_X + gi_Legend_Text_X - 4, gi_Legend_Y + gi_offsetZ + 3, 5, 1, true);
                gi_offsetZ += gi_Legend_Text_Y;
            }

            DXF_MLTEXT("Convertor to BMS", g_fntX, g_Brush, gi_Legend_X + gi_Legend_Text_X, gi_Legend_Y + gi_offsetZ - 2, true);
            DXF_WideLine(gi_Legend_X + 1, gi_Legend_Y + gi_offsetZ + 3, gi_Legend_X + gi_Legend_Text_X - 4, gi_Legend_Y + gi_offsetZ + 3, 6, 1);
            gi_offsetZ += gi_Legend_Text_Y;

            // The last row is only a text label from language entry 1974, written when the output
            // address view has rows, with no sample line.
            if (dView_D_Output_Address.Count > 0)
            {
                int posX = gi_Legend_X + gi_Legend_Text_X;
                int posY = gi_Legend_Y + gi_offsetZ - 2;
                string strLang = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1974);
                DXF_MLTEXT(strLang, g_fntX, g_Brush, posX, posY, true);
            }



        }

        private void draw_eachOntdr_PwLine(int pi_idx, int pi_PosX, Pen wPen)
        {
        }

        private void draw_Outdr_H1H2(int pi_idx, int pi_PosX)
        {
        }

        private void draw_Outdoor2Indoor(Pen p_Pen)
        {
            SizeF textSize;
            textSize = new SizeF();

            int posY = 0;
            int posX1 = 0;
            int posY1 = 0;
            int posX2 = 0;
            int posY2 = 0;

            int posX = gi_OutDrBiasX;
            int width = gi_OutdrWidth;
            posX = gi_BiasIndrX + gi_BiasX;
            int j = 0;
            posY = gi_OutDrBiasY;

            if (gi_drawType == 0)
            {

                if (g_IndrUnit != null && g_IndrUnit.Length > 0 && g_IndrUnit[0].FutureFlag == 1)
                {
                    posX = posX - gi_LnBiasX;
                }

                posX = gi_OutDrBiasX;
                width = gi_OutdrWidth;
                string strLN = gs_LN;
                textSize = _g.MeasureString(strLN, g_fntX);


            }

            posX = gi_OutDrBiasX + gi_OutdrWidth + gi_AutoPosx;
            posY = gi_OutDrBiasY + gi_OutdrHeight * 3 / 4;

            posY = gi_OutDrBiasY;
            j = gi_drawType;

            // The shared gi_WiredAuto is read from the current outdoor row here;
            // draw_NetConv_NetConv_transmissionFM uses it to choose its end label.
            gi_WiredAuto = ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtRowOutdoor["WiredAuto"].ToString());

            if (gi_drawType == 0)
            {//실선
                int VrfHeight = gi_OutDrBiasY + gi_OutdrHeight / 2;
                posX1 = gi_BiasIndrX + gi_BiasX;
                posY1 = gi_OutDrBiasY + gi_OutdrHeight / 2;

                posX2 = posX1 - gi_LnBiasX;

                for (int i = 0; i < g_dtViwIndr.Count; i++)
                {
                    posY2 = gi_BiasY;

                    if (gi_HrFlag != 1)
                    {
                        if (i != 0)
                        {
                            if (HasRealIndoor_AfterMe(i))
                            {
                                posY2 = gi_PHeight * i;

                                int FutureFlag = 0;
                                if (g_IndrUnit.Length > 0)
                                    FutureFlag = g_IndrUnit[i].FutureFlag;

                                posY1 = VrfHeight + posY2 - gi_LnBiasY;
                                posX1 = gi_BiasIndrX + gi_BiasX;

                                if (FutureFlag == 1)
                                {
                                    posX1 = posX1 - gi_LnBiasX * 3;
                                }

                                posY2 = posY1 - (gi_PHeight - gi_LnBiasY * 2);
                                posY1 = posY2;

                                posX2 = gi_BiasIndrX + gi_BiasX;


                                FutureFlag = 0;
                                if (g_IndrUnit.Length > 0)
                                    FutureFlag = g_IndrUnit[i - 1].FutureFlag;

                                if (FutureFlag == 1)
                                {
                                    posX1 = posX1 - gi_LnBiasX;
                                    if (gi_drawType == 0 && i == 1)
                                    {//추가 :y축을 다시 이어줌
                                        posY1 = posY1 + gi_LnBiasY * 2;
                                    }
                                }
                            }
                        }

                    }
                }

            }
        }

        /// <summary>
        /// Draws the ML indoor picture column. Each row whose model has a picture gets the unit
        /// outline, its box, name lines, and a dashed blue input line from its nozzle point to the
        /// box, labelled with cable size, MCA and terminals. Every row then gets its remote
        /// controller wiring from draw_eachRCWire_ML, whether or not it has a picture.
        /// </summary>
        public void draw_IndoorPicture_ML()
        {
            // gi_WrngErr is reset to -1 at the start of each call.
            gi_WrngErr = -1;

            int posX1;
            int posY1;
            int posX2;
            int posY2;
            int col;
            SizeF TextSize;
            TextSize = new SizeF();

            for (int j = 0; j < g_dtViwIndr.Count; j++)
            {
                if (CM.get_IndoorPictureImage(g_dtViwIndr[j]["INDR_Model"].ToString()) != null)
                {
                    // Each row is gi_PHeight tall and leaves gi_IndoorBoxSpace empty below its
                    // box. posY is the box's vertical centre, and the unit outline is inset 10 on
                    // each side and 15 at top and bottom.
                    col = gi_PHeight - gi_IndoorBoxSpace;

                    int posX = gi_BiasX + gi_Pwidth;
                    int posY = gi_BiasY + gi_PHeight * j + col / 2;
                    posX2 = posX;
                    posY2 = posY - gi_Indrheight / 2;
                    DXF_Indoor(posX2 + 10, posY2 + 15, gi_IndrWidth - 20, gi_Indrheight - 30, false);

                    col = gi_PHeight - gi_IndoorBoxSpace;
                    posY2 = gi_BiasY + gi_PHeight * j;

                    DXF_Rectangle(Bluepen[0], posX, posY2, gi_IndrBoxWidth, col, false);

                    string text = gs_Y1Y2Y3;
                    TextSize = _g.MeasureString(text, g_fntX);


                    // gs_Y1Y2Y3 is right-aligned 10 units inside the box's right edge and 2 below
                    // its top.
                    int vX = gi_BiasX + gi_Pwidth + gi_IndrBoxWidth - System.Convert.ToInt32(TextSize.Width) - 10;
                    int vY = gi_BiasY + gi_PHeight * j + 2;
                    DXF_MLTEXT(text, g_fntX, g_Brush, vX, vY, true);


                    //실내기 명칭표시

                    text = g_dtViwIndr[j]["INDR_UName"].ToString();
                    TextSize = _g.MeasureString(text, g_fntX);
                    vX = posX + gi_IndrWidth + 4;
                    // The three name lines start 1.5 text heights above the centre and step down
                    // by one text height plus 2.
                    vY = posY - System.Convert.ToInt32(TextSize.Height * 1.5);
                    DXF_MLTEXT(text, g_fntX, g_Brush, vX, vY, true);

                    vY += System.Convert.ToInt32(TextSize.Height) + 2;
                    text = g_dtViwIndr[j]["xModel"].ToString();
                    DXF_MLTEXT(text, g_fntX, g_Brush, vX, vY, true);

                    vY += System.Convert.ToInt32(TextSize.Height) + 2;
                    text = g_dtViwIndr[j]["INDR_Comment"].ToString();
                    DXF_MLTEXT(text, g_fntX, g_Brush, vX, vY, true);

                    //실내기 INPUT 
                    //파란 점선 좌측에 표시
                    posX1 = posX;
                    // posY1 is gi_LnBiasY above the box bottom. The dashed line runs right from
                    // gp_Nzl[j], then down to posY1, then left to the box's left edge.
                    posY1 = gi_BiasY + gi_PHeight * (j + 1) - gi_IndoorBoxSpace - gi_LnBiasY;
                    // Rows 0 and 1 both get gi_MxIndooNos - 1 steps of gi_HNzlX, and each later
                    // row gets one step fewer; with gi_MxIndooNos 5, rows 0 to 3 get 4, 4, 3 and 2
                    // steps.
                    int iDashLineLength = 0;
                    if (j == 0)
                        iDashLineLength = gi_HNzlX * (gi_MxIndooNos - 1);
                    else
                        iDashLineLength = gi_HNzlX * (gi_MxIndooNos - j);
                    // gp_Nzl needs an entry for every row j that has a picture.
                    DXF_DashLine(dashBluPen, gp_Nzl[j].X, gp_Nzl[j].Y, gp_Nzl[j].X + iDashLineLength, gp_Nzl[j].Y);

                    text = gs_LN;
                    TextSize = _g.MeasureString(text, g_fntX);
                    vX = gp_Nzl[j].X + 2;
                    vY = gp_Nzl[j].Y - System.Convert.ToInt32(TextSize.Height) - 2;
                    DXF_MLTEXT(text, g_fntX, g_Brush, vX, vY, true);



                    DXF_DashLine(dashBluPen, gp_Nzl[j].X + iDashLineLength, gp_Nzl[j].Y, gp_Nzl[j].X + iDashLineLength, posY1);
                    DXF_DashLine(dashBluPen, gp_Nzl[j].X + iDashLineLength, posY1, posX1, posY1);

                    text = "";
                    // Cable size shows only when the project's dsp_Cable is "0" and g_IndrUnit has
                    // entries, which then needs one at j; otherwise an empty string is drawn.
                    if (Utils._dtProject.Rows.Count > 0)
                    {
                        if (Utils._dtProject.Rows[0]["dsp_Cable"].ToString() == "0")
                        {
                            if (g_IndrUnit.Length > 0)
                                text = g_IndrUnit[j].CableSize;
                        }
                        else 
                        {
                            text = "";
                        }
                    }

                    TextSize = _g.MeasureString(text, g_fntX);
                    // Cable and MCA labels share one X column, gp_Nzl[0].X + 4 * gi_HNzlX + 5, for
                    // every row: cable below the horizontal run and MCA above it.
                    vX = gp_Nzl[0].X + gi_HNzlX * 4 + 5;
                    vY = posY1 + 2;
                    DXF_MLTEXT(text, g_fntX, g_Brush, vX, vY, true);

                    //MCA 표시
                    text = "";
                    if (Utils._dtProject.Rows.Count > 0)
                    {
                        // MCA shows only when dsp_MCA is "0". The enum member name is appended as
                        // the unit, so an MCA of 12 prints "12A".
                        if (Utils._dtProject.Rows[0]["dsp_MCA"].ToString() == "0")
                        {
                           
                            if (g_IndrUnit.Length > 0)
                                text = g_IndrUnit[j].MCA.ToString() + eum_Amp.A.ToString();
                        }
                        else
                        {
                            text = "";
                        }
                    }

                    TextSize = _g.MeasureString(text, g_fntX);

                    vX = gp_Nzl[0].X + gi_HNzlX * 4 + 5;
                    vY = posY1 - System.Convert.ToInt32(TextSize.Height) - 2;
                    DXF_MLTEXT(text, g_fntX, g_Brush, vX, vY, true);


                    text = gs_x1x2;
                    TextSize = _g.MeasureString(text, g_fntX);
                    // gs_x1x2 is right-aligned 2 units left of the box's left edge, just below
                    // where the dashed line ends.
                    vX = posX1 - System.Convert.ToInt32(TextSize.Width) - 2;
                    vY = posY1 + 2;
                    DXF_MLTEXT(text, g_fntX, g_Brush, vX, vY, true);
                }

                //개별 RC
                draw_eachRCWire_ML(j, Bluepen[1]);

            }
        }
    }
}
