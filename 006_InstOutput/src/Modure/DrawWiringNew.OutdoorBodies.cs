/*
 * Draws the outdoor-unit side of the wiring diagram through the class's DXF_ helpers: transmission
 * lines between indoor units and from the outdoor body to indoor units, the outdoor body grid with
 * its labels and picture, the power breaker label, and a junction box. Positions come from shared
 * gi_ layout fields, and the tier index (pi_Draw_Index / pi_Dan_idx / danIdx) times gi_OutrBitwnY
 * stacks each outdoor system lower on the sheet. Segments that can reach lower than before raise
 * gi_Draw_PosY_Max, which ends up holding the largest y drawn. Database lookups are wrapped in
 * CM.ChangeConnectMDB(0) and CM.ChangeConnectMDB(1), in that order. draw_Outdoor_ML assigns
 * gs_OutDR_Model before calling draw_Outdoor_Body_ML, which reads it for the spec lookup;
 * draw_Outdoor_Body_FM reads the same field without assigning it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ClosedXML.Excel;
using Inst_Output.CustomTool;
using ClsSTC_GLB;

namespace Inst_Output.Modure
{
    public partial class DrawWiringNew
    {
        /// <summary>
        /// indoor to indoor transmission line(유닛간 연결)
        /// </summary>
        /// <param name="HrFlag"></param>
        /// <param name="danIdx"></param>
        /// <param name="Outdr_posX"></param>
        /// <param name="Outdr_posY"></param>
        /// <param name="Indr_idx"></param>
        /// <param name="posX"></param>
        /// <param name="posY"></param>
        public void draw_Indoor_Indoor_transmission_FM(int HrFlag, int danIdx, int Outdr_posX, int Outdr_posY, int Indr_idx
            , int posX, int posY, int wi_DrawIndex, int OutoorCount, DataView wdtView_Indoor)
        {
            // Draws the transmission link into one indoor unit from the unit to its left in the
            // same row. When the next unit in connection order wraps to a new row, it also draws a
            // run to the right margin with a "＞n" label. On the first column of a later row it
            // draws the incoming run from the panel side instead. indrCount is only used for the
            // HrFlag 2 offsets.
            int indrCount = wdtView_Indoor.Count;

            int x1 = 0;
            int y1 = 0;
            int tmpX = 0;
            int tmpY = 0;


            if (g_IndrUnitW.Length > 0)
            {
                if (Indr_idx < g_IndrUnitW.Length)
                { 
                    string temp = g_IndrUnitW[Indr_idx].MCA.ToString() + eum_Amp.A.ToString();
                }
            }

            // wi_DrawIndex is the unit's column within its row. Column 0 never gets a
            // left-neighbour link; when danIdx is above 0 it gets the continuation line from the
            // else-if branch instead.
            if (wi_DrawIndex > 0)
            {

                if (HrFlag == 2)
                {
                    posX += gi_JuncBox_Width;
                }
             

                // Skipped for the unit that comes first in connection order, meaning row 0's
                // CnectOrder minus 1 equals Indr_idx. The start x is the previous column (posX -
                // gi_IndrBitwn_X); if that is not positive, it falls back to posX.
                if (int.Parse(wdtView_Indoor[0]["CnectOrder"].ToString()) - 1 != Indr_idx)
                {
                    if (posX - gi_IndrBitwn_X > 0)
                    {
                        x1 = posX - gi_IndrBitwn_X + gi_RC_TrnsX;
                    }
                    else
                    {
                        x1 = posX + gi_RC_TrnsX;
                    }

                    // The link has three segments: a diagonal down by gi_Indr_TrnsY below the unit
                    // bottom, a horizontal run, and a diagonal back up by the same amount. The
                    // link therefore ends at the same y it started from.
                    y1 = posY + gi_Indr_Height;
                    tmpX = x1 + gi_Indr_TrnsX;
                    tmpY = y1 + gi_Indr_TrnsY;
                    DXF_WideLine(x1, y1, tmpX, tmpY, 3, 1, false);

                
                    x1 = tmpX;
                    y1 = tmpY;
                    // The end is computed from the column index, not from posX. With gi_Indr_BiasX
                    // 50, column 2, gi_IndrBitwn_X 100, gi_RC_TrnsX 10 and gi_Indr_TrnsX 5, the
                    // horizontal stops at 255 and the rising diagonal lands at 260.
                    tmpX = gi_Indr_BiasX + wi_DrawIndex * gi_IndrBitwn_X + gi_RC_TrnsX - gi_Indr_TrnsX;
                    if (HrFlag == 2) { tmpX += gi_JuncBox_Width; }
                    tmpY = y1;
                    DXF_WideLine(x1, y1, tmpX, tmpY, 3, 1, false);

                    if (tmpY > gi_Draw_PosY_Max) { gi_Draw_PosY_Max = tmpY; }
                    x1 = tmpX;
                    y1 = tmpY;
                    tmpX = x1 + gi_Indr_TrnsX;
                    tmpY = y1 - gi_Indr_TrnsY;
                    DXF_WideLine(x1, y1, tmpX, tmpY, 3, 1, false);
                }

                // Checks whether the next view row's connection order falls in a different row of
                // gi_IndrDrawMax units. Row Indr_idx and the following one are compared; the last
                // row of the view is never checked.
                bool d_Overflg = false;
                int chk_idx = -1;
                int chk_next = -1;
                if (Indr_idx < wdtView_Indoor.Count - 1)
                {
                    chk_idx = int.Parse(wdtView_Indoor[Indr_idx]["CnectOrder"].ToString());
                    chk_next = int.Parse(wdtView_Indoor[Indr_idx + 1]["CnectOrder"].ToString());

                    // Integer division groups orders into rows. With gi_IndrDrawMax 4, orders 3
                    // and 4 give 0 and 1, so the flag is set; orders 5 and 6 give 1 and 1, so it
                    // is not.
                    if ((chk_idx / gi_IndrDrawMax) != (chk_next / gi_IndrDrawMax)) { d_Overflg = true; }
                }

                if (d_Overflg)
                {
                    // For consecutive orders the run starts one column spacing right of tmpX.
                    // Otherwise it starts at tmpX itself. tmpX still holds the end of the link
                    // above, or 0 if that block was skipped.
                    if (chk_idx + 1 == chk_next)
                    {
                        x1 = tmpX + gi_IndrBitwn_X;
                    }
                    else
                    {
                        x1 = tmpX;
                    }

                    y1 = tmpY;
                    tmpX = x1 + gi_Indr_TrnsX;
                    tmpY = y1 + gi_Indr_TrnsY;
                    DXF_WideLine(x1, y1, tmpX, tmpY, 3, 1, false);

                    x1 = tmpX;
                    y1 = tmpY;
                    // The run goes right to gi_PW_TotalVerX. The label "＞" plus danIdx + 1 is
                    // drawn there, naming the next dan index that the line continues into.
                    tmpX = gi_PW_TotalVerX;
                    tmpY = y1;
                    DXF_WideLine(x1, y1, tmpX, tmpY, 3, 1, false);
                    if (tmpY > gi_Draw_PosY_Max) { gi_Draw_PosY_Max = tmpY; }

                    string temp = "＞" + (danIdx + 1).ToString();
                    SizeF strSize;
                    strSize = _g.MeasureString(temp, g_fntX);
                    DXF_MLTEXT_COLOR(temp, g_fntX, g_Brush, gi_PW_TotalVerX, tmpY + gi_offsetY, 7);
                    if (tmpY + gi_offsetY > gi_Draw_PosY_Max) { gi_Draw_PosY_Max = tmpY + gi_offsetY; }
                }

            }
            else if (danIdx > 0)
            {
                // This is the first column of a later row. The label "＞" plus danIdx at
                // gi_PanelOutdrX matches the label written by the wrapping branch of the previous
                // row, and the line from that x runs to the first unit.
                string temp = "＞" + danIdx.ToString();
                SizeF strSize;
                strSize = _g.MeasureString(temp, g_fntX);
                int tmpPosy = gi_Indr_TrnsY;
                // With HrFlag 2 the drop is scaled by the number of indoor rows. For example,
                // gi_Indr_TrnsY 10 with 4 units puts the run 40 below the unit bottom.
                if (HrFlag == 2) { tmpPosy = gi_Indr_TrnsY * indrCount; }
                tmpY = posY + gi_Indr_Height + tmpPosy;
                DXF_MLTEXT_COLOR(temp, g_fntX, g_Brush, gi_PanelOutdrX, tmpY + gi_offsetY, 7);
                if (tmpY + gi_offsetY > gi_Draw_PosY_Max) { gi_Draw_PosY_Max = tmpY + gi_offsetY; }

                x1 = gi_PanelOutdrX;
                y1 = posY + gi_Indr_Height + tmpPosy;
                tmpX = gi_Indr_BiasX + gi_RC_TrnsX - gi_Indr_TrnsX;
                // With HrFlag 2 the run ends at the last column (indrCount - 1 spacings) after the
                // junction box width, not at the first column.
                if (HrFlag == 2) { tmpX = gi_Indr_BiasX + gi_JuncBox_Width + gi_IndrBitwn_X * (indrCount - 1) + gi_RC_TrnsX - gi_Indr_TrnsX; }

                tmpY = y1;
                DXF_WideLine(x1, y1, tmpX, tmpY, 3, 1, false);
                if (tmpY > gi_Draw_PosY_Max) { gi_Draw_PosY_Max = tmpY; }

                x1 = tmpX;
                y1 = tmpY;
                tmpX = x1 + gi_Indr_TrnsX;
                // The final diagonal rises by tmpPosy, so it ends back at posY + gi_Indr_Height.
                tmpY = y1 - tmpPosy;
                DXF_WideLine(x1, y1, tmpX, tmpY, 3, 1, false);
            }
        }

        /// <summary>
        /// indoor to outdoor transmission line(실내기와 실외기간 연결)
        /// </summary>
        /// <param name="HrFlag"></param>
        /// <param name="Outdr_idx"></param>
        /// <param name="Outdr_posX"></param>
        /// <param name="Outdr_posY"></param>
        /// <param name="Indr_idx"></param>
        /// <param name="posX"></param>
        /// <param name="posY"></param>
        public void draw_Indoor_Outdoor_transmission_ML(int HrFlag, int Outdr_idx, int Outdr_posX, int Outdr_posY, int Indr_idx
            , int posX, int posY, int wi_DrawIndex)
        {
            // Routes one transmission line from a terminal column under the outdoor body down to
            // indoor unit Indr_idx. The route has staggered horizontal jogs so that lines for
            // different units do not overlap.
            int x1 = 0;
            int y1 = 0;
            int tmpX = 0;
            int tmpY = 0;

            int tmpPosY = 0;

            // Sets the depth of the first vertical. Unit 0 drops gi_Indr_Height further; each
            // later unit turns 6 units higher per index. With a body-to-indoor gap of 100, unit 2
            // gives tmpPosY 88 and the first drop ends 82 below the body.
            if (Indr_idx == 0)
            {
                tmpPosY = gi_Indr_BiasY - gi_OutDrBiasY - gi_OutdrHeight + gi_Indr_Height - Indr_idx * 6;

            }
            else
            {
                tmpPosY = gi_Indr_BiasY - gi_OutDrBiasY - gi_OutdrHeight - Indr_idx * 6;

            }

            // tmpY2 is the remainder of the drop. The two verticals together always total gap +
            // gi_Indr_Height + gi_RB_angleY - 6, whatever Indr_idx is, so every line reaches the
            // same y before the angled end.
            int tmpY2 = gi_Indr_BiasY - gi_OutDrBiasY - gi_OutdrHeight + gi_Indr_Height + gi_RB_angleY - tmpPosY;

            // Closes the gap between the body's terminal column (gi_OutSpltWidth3 per index) and
            // the indoor column (gi_IndrBitwn_X per index). With spacing 100, cell width 30 and
            // index 2, the jog is 140. Negative results are clamped to 0, and then no jog is
            // drawn.
            int tmpM_unitW = Indr_idx * gi_IndrBitwn_X - Indr_idx * gi_OutSpltWidth3;
            if(tmpM_unitW < 0) { tmpM_unitW = 0; }

           
            int tmpX2 = gi_RB_angleX;

            // HrFlag 2 uses a fixed three-segment route from gi_TrnsX right of the body's left
            // edge, independent of Indr_idx. It goes down half the gap, right by half the gap
            // minus 8, then down half the gap. For a gap of 101, integer division gives halves of
            // 50.
            if (HrFlag == 2)
            {
                int tmptrans = (gi_Indr_BiasY - gi_OutDrBiasY - gi_OutdrHeight) / 2;

                x1 = Outdr_posX + gi_TrnsX;
                y1 = Outdr_posY + gi_OutdrHeight;
                tmpX = x1;
                tmpY = y1 + tmptrans;
                DXF_WideLine(x1, y1, tmpX, tmpY, 4, 3, true);

                x1 = tmpX;
                y1 = tmpY;
                tmpX = x1 + tmptrans - 8;
                tmpY = y1;
                DXF_WideLine(x1, y1, tmpX, tmpY, 4, 3, false);
                if (tmpY > gi_Draw_PosY_Max) { gi_Draw_PosY_Max = tmpY; }

                x1 = tmpX;
                y1 = tmpY;
                tmpX = x1;
                tmpY = y1 + tmptrans;
                DXF_WideLine(x1, y1, tmpX, tmpY, 4, 3, true);
            }
            else
            {
                // Starts under the outdoor body's Indr_idx-th terminal cell, matching the
                // gi_OutSpltWidth3 grid that draw_Outdoor_Body_ML draws.
                x1 = Outdr_posX + gi_OutSpltWidth3 * Indr_idx + gi_TrnsX;
                y1 = Outdr_posY + gi_OutdrHeight;
                tmpX = x1;
                tmpY = y1 + tmpPosY - 6;
                DXF_WideLine(x1, y1, tmpX, tmpY, 4, 3, true);

                if (tmpM_unitW > 0)
                {
                    x1 = tmpX;
                    y1 = tmpY;
                    tmpX = x1 + tmpM_unitW;
                    tmpY = y1;
                    DXF_WideLine(x1, y1, tmpX, tmpY, 4, 3, true);
                }
                else
                {
                    x1 = tmpX;
                    y1 = tmpY;
                }

                x1 = tmpX;
                y1 = tmpY;
                tmpX = x1;
                tmpY = y1 + tmpY2;
                DXF_WideLine(x1, y1, tmpX, tmpY, 4, 3, true);

                x1 = tmpX;
                y1 = tmpY;
                // A short horizontal of gi_RB_angleX follows, then an angled segment gi_TrnsX wide
                // that ends at posY + gi_Indr_Height.
                tmpX = x1 + tmpX2;
                tmpY = y1;
                DXF_WideLine(x1, y1, tmpX, tmpY, 4, 3, true);

                if (tmpY > gi_Draw_PosY_Max) { gi_Draw_PosY_Max = tmpY; }

                x1 = tmpX;
                y1 = tmpY;
                tmpX = x1 + gi_TrnsX;
                tmpY = posY + gi_Indr_Height;
                DXF_WideLine(x1, y1, tmpX, tmpY, 4, 3, true);
            }
        }

        /// <summary>
        /// Draws one outdoor unit for tier pi_Draw_Index: the body through draw_Outdoor_Body_ML,
        /// then, unless iFileNo is 51, a breaker line with a label giving the breaker name and the
        /// total MCA. Only row 0 of wdtView_Outdoor is used.
        /// </summary>
        public void draw_Outdoor_ML(int pi_HrFlag, int pi_NetConv_Index, int pi_Outdr_idx, int pi_Draw_Index
            , DataView wdtView_Outdoor, DataView wdtView_Indoor, bool withCRC, int iFileNo = 53)
        {

            /////////////////////// bypass
            string[] bypassMCAtmp;
            get_RbMCAs(out bypassMCAtmp);

            /////////////////////// AddressList tmp
            List<string> wo_AddressList_temp = new List<string>();
            // The address list for this outdoor index is passed on to the body drawer.
            get_AddressList(Utils._Series, pi_Outdr_idx.ToString(), 1, out wo_AddressList_temp);

            /////////////////////// MultiFinder Outdr Type
            gs_OutdrIdx = set_gs_OutdrIdx(gs_VRF_Index, gs_NetConv_Index);
            // With a CRC, the draw index is added to gs_OutdrIdx. draw_Outdoor_Body_ML then
            // reassigns gs_OutdrIdx from set_gs_OutdrIdx without this addition.
            if (withCRC)
            { gs_OutdrIdx += pi_Draw_Index; }

            int tmpIdx = 0;
            string sOutDRModel = wdtView_Outdoor[tmpIdx]["Outdr_Model"].ToString();

            // set_drawTypePs runs while connection 0 is selected; connection 1 is restored right
            // after.
            CM.ChangeConnectMDB(0);
           
            set_drawTypePs(wdtView_Outdoor[tmpIdx]["Outdr_Type"].ToString());
            CM.ChangeConnectMDB(1);

            bool isObUse = false;
                

            int x = pi_Draw_Index;

            int bodyPosX = gi_OutDrBiasX;
            // Each tier is placed gi_OutrBitwnY lower than the one before; the x position is
            // fixed.
            int bodyPosY = gi_OutDrBiasY + x * gi_OutrBitwnY;

            //실외기 모델명
            gs_OutDR_Model = sOutDRModel;

            DXF_Size();
            draw_Outdoor_Body_ML(pi_HrFlag, pi_Outdr_idx, bodyPosX, bodyPosY, isObUse, wo_AddressList_temp, wdtView_Outdoor, tmpIdx, x, withCRC);
            


            // With iFileNo 51 only the body is drawn; the breaker line and label are left out.
            if (iFileNo == 51) { return; }


            // The breaker line is a vertical at the body's centre x, running from half of
            // gi_PW_IndrBiasY above the body top down to the body top.
            int posXbreaker = bodyPosX + gi_OutdrWidth / 2;
            int posYbreaker = bodyPosY - (gi_PW_IndrBiasY / 2);
            int posX = posXbreaker;
            int posY = bodyPosY;
            DXF_WideLine(posXbreaker, posYbreaker, posX, posY, 4, 3, true);
            // Outdoor combination rows are sorted by Conpo_No, and only the first one supplies the
            // breaker name and base MCA. With no rows, no breaker label is drawn.
            DataView view_Outdr = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombineName(gs_OutDR_Model));
            view_Outdr.Sort = "Conpo_No";

            if (view_Outdr.Count > 0)
            {
                string name = view_Outdr[0]["Breaker"].ToString();
                SizeF strSize;
                strSize = _g.MeasureString(name, g_fntX);
                int textWid = (int)strSize.Width;
                string brker_name = "";
                // The breaker name is shown only when the project's dsp_Breaker value converts to
                // 0. If Utils._dtProject has no rows, the label stays empty.
                if (Utils._dtProject.Rows.Count > 0)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                    {
                        brker_name = name;
                    }
                }

                // The total MCA is the outdoor MCA plus the MCA of every indoor row whose model
                // has a spec row; models without one add nothing. For example, 20 + 1.5 + 2 gives
                // "23.5" followed by the amp suffix. double.Parse throws if a value is not
                // numeric.
                double conpomca = double.Parse(view_Outdr[0]["MCA"].ToString());

                {
                    for (int unit_idx = 0; unit_idx < wdtView_Indoor.Count; unit_idx++)
                    {
                        DataView view_Indr = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(int.Parse(wdtView_Indoor[unit_idx]["INDR_Model"].ToString())));

                        if (view_Indr.Count > 0)
                        {
                            conpomca = conpomca + double.Parse(view_Indr[0]["MCA"].ToString());
                        }
                    }
                }


                string mca = conpomca.ToString() + eum_Amp.A.ToString();
                strSize = _g.MeasureString(mca, g_fntX);
                textWid = (int)strSize.Width;
                // The MCA part is appended after " ／ ". If the breaker name was suppressed, the
                // label therefore begins with that separator.
                if (Utils._dtProject.Rows.Count > 0)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                    {
                        brker_name = brker_name + " ／ " + mca;

                    }
                }
                strSize = _g.MeasureString(brker_name, g_fntX);
                textWid = (int)strSize.Width;

                int x1 = posXbreaker;
                int y1 = posYbreaker;


                // The label sits at the top end of the breaker line.
                DXF_MLTEXT_COLOR(brker_name, g_fntX, g_Brush, x1, y1, 4);
            }


        }



        /// <summary>
        /// Draws the junction box for tier pi_Draw_Index beside the indoor row. The box has a
        /// caption, a header cell and a three-cell spec row. A staggered line runs from the box to
        /// each indoor unit of outdoor pi_Outdr_idx, with "1.2.3" or "1.2" written in that unit's
        /// cell.
        /// </summary>
        public void draw_JunctionBox_ML(int pi_NetConv_Index, int pi_Outdr_idx, int pi_Draw_Index, DataView wdtView_Outdoor)
        {
            bool chk_dash = false;


            int posX = gi_JuncBox_BiasX;
            // Simplifies to gi_Indr_BiasY + gi_OutrBitwnY * pi_Draw_Index, which puts the box at
            // the height of that tier's indoor units.
            int posY = gi_OutDrBiasY + gi_OutrBitwnY * pi_Draw_Index + (gi_Indr_BiasY - gi_OutDrBiasY);

           
                // Draws the outer box, then the row split lines (gi_SpltHeight1 each) and three
                // gi_JuncBox_SpltWidth1 cells in the third row.
                DXF_Indoor(posX, posY, gi_JuncBox_Width, gi_JuncBox_Height, chk_dash);
                DXF_MLTEXT_COLOR("Connection example", g_fntX, g_Brush, posX + 28 + gi_offsetX, posY - gi_SpltHeight1 + gi_offsetY, 7);

                Pen mrkPen = Greenpen[1];
                if (gi_drawType == 1) { mrkPen = dashBluPen; }

                DXF_Indoor(posX, posY, gi_JuncBox_SpltWidth1, gi_SpltHeight1, chk_dash);

                DXF_Indoor(posX, posY + gi_SpltHeight1, gi_JuncBox_Width, gi_SpltHeight1, chk_dash);

                //junctionbox spec putting  ex)1/2/3 
                DXF_Indoor(posX, posY, gi_JuncBox_SpltWidth1, gi_SpltHeight1, chk_dash);
                DXF_Indoor(posX, posY + gi_SpltHeight1 * 2, gi_JuncBox_SpltWidth1, gi_SpltHeight1, chk_dash);
                DXF_Indoor(posX + gi_JuncBox_SpltWidth1, posY + gi_SpltHeight1 * 2, gi_JuncBox_SpltWidth1, gi_SpltHeight1, chk_dash);
                DXF_Indoor(posX + gi_JuncBox_SpltWidth1 * 2, posY + gi_SpltHeight1 * 2, gi_JuncBox_SpltWidth1, gi_SpltHeight1, chk_dash);

                string JuncTxt = gs_Y1Y2Y3;
                _g.MeasureString(JuncTxt, g_fntX);
                DXF_MLTEXT(JuncTxt, g_fntX, g_Brush, posX + gi_offsetX, posY + gi_offsetY, true);

                int tmpX = 0;
                int tmpY = 0;
                int tmpY2 = 0;
                int tmpX2 = 0;
                int x1 = 0;
                int y1 = 0;

                //Connection % draw
                CM.ChangeConnectMDB(0);
                DataTable wdt_Indoor = ClsSTC_GLB.STC_GLB.mgo_Dba.get_IndoorMlt_Data(gs_Series, false, "");
                CM.ChangeConnectMDB(1);
                DataView wdtView_Indoor = new DataView(wdt_Indoor);
                // Keeps only indoor rows of the current series attached to this outdoor index.
                wdtView_Indoor.RowFilter = "Series='" + gs_Series + "' AND Outdr_Index=" + pi_Outdr_idx.ToString();

                if (wdtView_Indoor.Count > 0)
                {
                    for (int i = 0; i < wdtView_Indoor.Count; i++)
                    {
                        {
                            // Line i leaves the box bottom 6 right of cell i. The x arithmetic
                            // cancels to an end at posX + 6 + gi_Indr_TrnsX + gi_IndrBitwn_X * (i
                            // + 1), one column spacing per unit, whatever the cell width is.
                            tmpX = posX + gi_JuncBox_SpltWidth1 * i + 6;
                            tmpY = posY + gi_JuncBox_Height;
                            tmpX2 = tmpX + gi_Indr_TrnsX;
                            tmpY2 = tmpY + gi_RB_TrnsY + (gi_Indr_TrnsY - 4) * i;
                            DXF_WideLine(tmpX, tmpY, tmpX2, tmpY2, 5, 3, true);

                            //line 2
                            x1 = tmpX2;
                            y1 = tmpY2;
                            tmpX2 = x1 + gi_IndrBitwn_X * (i + 1) - gi_JuncBox_SpltWidth1 * i - gi_Indr_TrnsX;
                            tmpY2 = y1;
                            DXF_WideLine(x1, y1, tmpX2, tmpY2, 5, 3, true);
                            if (tmpY2 > gi_Draw_PosY_Max) { gi_Draw_PosY_Max = tmpY2; }

                            x1 = tmpX2;
                            y1 = tmpY2;

                            tmpX2 = x1 + gi_Indr_TrnsX;
                            tmpY2 = y1 - gi_RB_TrnsY - (gi_Indr_TrnsY - 4) * i;
                            DXF_WideLine(x1, y1, tmpX2, tmpY2, 5, 3, true);


                            // The first unit's cell reads "1.2.3" and every other cell reads
                            // "1.2", written in the third row at column i.
                            if (i == 0)
                            {
                                JuncTxt = "1.2.3";
                            }
                            else
                            {
                                //text Drawing
                                JuncTxt = "1.2";
                            }
                            _g.MeasureString(JuncTxt, g_fntX);
                            DXF_MLTEXT(JuncTxt, g_fntX, g_Brush, posX + gi_JuncBox_SpltWidth1 * i + gi_offsetX, posY + gi_SpltHeight1 * 2 + gi_offsetY, true);
                        }
                    }
                }

                // The caption goes in the second row.
                DXF_MLTEXT_COLOR("Junction Box(local purchase)", g_fntX, g_Brush, posX + gi_offsetX, posY + gi_SpltHeight1 + gi_offsetY, 7);
        }


        /// <summary>
        /// Draws the ML outdoor body as a grid. The header row holds the unit name, part number and
        /// optional CRC cell; the second row holds the model name and power supply; rows four and
        /// five have six terminal cells each, labelled with unit letters and Y1Y2Y3 text. With
        /// withCRC, a CRC controller box is drawn above and wired to the body.
        /// </summary>
        public void draw_Outdoor_Body_ML(int pi_HrFlag, int pi_Outdr_idx, int posX, int posY, bool wb_DxfDshFlg, List<string> ws_AddressList, DataView wdtView_Outdoor, int pi_idx, int pi_Dan_idx, bool withCRC)
        {

            string outdrPct = "";
            CM.ChangeConnectMDB(0);
            outdrPct = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorMlt_Pict_FileName(wdtView_Outdoor[pi_idx]["OutDR_Model"].ToString());
           
            CM.ChangeConnectMDB(1);

            DataAccess_Class DAcess = new DataAccess_Class();

            gs_OutdrIdx = set_gs_OutdrIdx(gs_VRF_Index, gs_NetConv_Index);

            DXF_Indoor(posX, posY, gi_OutdrWidth, gi_OutdrHeight, wb_DxfDshFlg);
            if (posY + gi_OutdrHeight > gi_Draw_PosY_Max) { gi_Draw_PosY_Max = posY + gi_OutdrHeight; }

            Pen mrkPen = Greenpen[1];
            if (gi_drawType == 1) { mrkPen = dashBluPen; }

            // The rows from the top are gi_SpltHeight1, gi_SpltHeight1, gi_SpltHeight2,
            // gi_SpltHeight1, gi_SpltHeight1. The y offsets used for the text below follow this
            // order.
            DXF_Indoor(posX, posY, gi_OutdrWidth, gi_SpltHeight1, wb_DxfDshFlg);

            DXF_Indoor(posX, posY + gi_SpltHeight1, gi_OutdrWidth, gi_SpltHeight1, wb_DxfDshFlg);

            DXF_Indoor(posX, posY + gi_SpltHeight1 * 2, gi_OutdrWidth, gi_SpltHeight2, wb_DxfDshFlg);

            DXF_Indoor(posX, posY + gi_SpltHeight1 * 2 + gi_SpltHeight2, gi_OutdrWidth, gi_SpltHeight1, wb_DxfDshFlg);

            DXF_Indoor(posX, posY + gi_SpltHeight1 * 3 + gi_SpltHeight2, gi_OutdrWidth, gi_SpltHeight1, wb_DxfDshFlg);

            DXF_Indoor(posX, posY, gi_OutSpltWidth1, gi_SpltHeight1, wb_DxfDshFlg);
            DXF_Indoor(posX + gi_OutSpltWidth1, posY, gi_OutSpltWidth2, gi_SpltHeight1, wb_DxfDshFlg);

            int tmpbalnk;
            // tmpbalnk is half the width left after the two header cells. With width 300 and cells
            // of 100 and 100 it is 50, so the CRC cell starts at posX + 250 and reaches the right
            // edge.
            tmpbalnk = (gi_OutdrWidth - (gi_OutSpltWidth1 + gi_OutSpltWidth2)) / 2;
            if (withCRC) { DXF_Indoor(posX + gi_OutSpltWidth1 + gi_OutSpltWidth2 + tmpbalnk, posY, tmpbalnk, gi_SpltHeight1, wb_DxfDshFlg); }
            
            DXF_Indoor(posX, posY + gi_SpltHeight1, gi_OutSpltWidth1, gi_SpltHeight1, wb_DxfDshFlg);
            DXF_Indoor(posX + gi_OutSpltWidth1, posY + gi_SpltHeight1, gi_OutSpltWidth2, gi_SpltHeight1, wb_DxfDshFlg);
            
            //Y1Y2Y3 spliting in M
            for (int i = 0; i < 6; i++)
            {
                // The six-column count is fixed whatever the number of indoor units. Cell i lines
                // up with the start x used by draw_Indoor_Outdoor_transmission_ML for Indr_idx i.
                DXF_Indoor(posX + i * gi_OutSpltWidth3, posY + gi_SpltHeight1 * 2 + gi_SpltHeight2, gi_OutSpltWidth3, gi_SpltHeight1, wb_DxfDshFlg);
            }
            for (int i = 0; i < 6; i++)
            {
                DXF_Indoor(posX + i * gi_OutSpltWidth3, posY + gi_SpltHeight1 * 3 + gi_SpltHeight2, gi_OutSpltWidth3, gi_SpltHeight1, wb_DxfDshFlg);
            }
            //////////////////////////////////////////////////////////////////////////////////

            Image image;
             image = CM.get_OutdoorPictureImage(outdrPct);

            
            
            if (image != null)
            {
                // The picture position comes from gi_OutDrBiasX, gi_OutDrBiasY and pi_Dan_idx
                // rather than from posX/posY. It is drawn on _g directly at a third of the body
                // size, offset a third in from the left and 40 down.
                _g.DrawImage(image, (gi_OutDrBiasX) + gi_OutdrWidth / 3, gi_OutDrBiasY + gi_OutrBitwnY * (pi_Dan_idx) + 40, gi_OutdrWidth / 3, gi_OutdrHeight / 3);
            }

            string temp = wdtView_Outdoor[pi_idx]["Outdr_UName"].ToString();
            int idx_OutdrPM = int.Parse(wdtView_Outdoor[pi_idx]["Outdr_Index"].ToString());
            // DXF_Outdr_UnName is called even when the name is empty; the text itself is drawn
            // only when non-empty.
            DXF_Outdr_UnName(idx_OutdrPM, temp);
            if (temp.Length > 0)
            {
                SizeF strSize;
                strSize = _g.MeasureString(temp, g_fntX);

                DXF_MLTEXT_COLOR(temp, g_fntX, g_Brush, posX + gi_offsetX, posY + gi_offsetY, 7);
            }

            //ws_OutdrPartno
            string outdrPartNo = "L.N";

            // For HrFlag 2 the part number comes from the M series table for each indoor type.
            // Only row 0 of each lookup is read, so the last indoor unit with a match decides the
            // value; if none matches, the default stays.
            if (pi_HrFlag == 2)
            {
                DataTable wdt_IndoorRpt = ClsSTC_GLB.STC_GLB.mgo_Dba.get_IndoorData_Report(gs_Series);
                DataView wdtView_Indoor = new DataView(wdt_IndoorRpt);
                //accessory - Branch Kit
                wdtView_Indoor.RowFilter = "Series='" + gs_Series + "' AND Outdr_Index=" + idx_OutdrPM;

                if (wdtView_Indoor.Count > 0)
                {
                    for (int i1 = 0; i1 < wdtView_Indoor.Count; i1++)
                    {
                        string SPDM = wdtView_Indoor[i1]["INDR_Type"].ToString();


                        DataTable p_Dtbl = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Series(gs_Series, SPDM);
                        if (p_Dtbl.Rows.Count > 0)
                        {

                            for (int tempi = 0; tempi < p_Dtbl.Rows.Count; tempi++)
                            {

                                outdrPartNo = p_Dtbl.Rows[tempi]["param1"].ToString();

                                break;
                            }
                        }

                    }
                }
            }
            DXF_MLTEXT_COLOR(outdrPartNo, g_fntX, g_Brush, posX + gi_OutSpltWidth1 + gi_offsetX, posY + gi_offsetY, 4);
            //right top box
            if (withCRC) { DXF_MLTEXT("1,2,3,", g_fntX, g_Brush, posX + gi_OutSpltWidth1 + gi_OutSpltWidth2 + tmpbalnk + gi_offsetX, posY + gi_offsetY, true); }

            /////////////////////////////////////////////////////////////////////////////////////////////////outdr spec drawing

            //model name 
            string outDrModel = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorModelName(wdtView_Outdoor[pi_idx]["OutDR_Model"].ToString(), ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));
            // The brand passed to Get_OutdoorModelName comes from row 0 of Utils._dtPrefernce,
            // which must have at least one row.
            if (outDrModel.Length > 0)
            {
                SizeF strSize;
                strSize = _g.MeasureString(outDrModel, g_fntX);
                DXF_MLTEXT(outDrModel, g_fntX, g_Brush, posX + gi_offsetX, posY + gi_SpltHeight1 + gi_offsetY, true);
            }

            CM.ChangeConnectMDB(0);
            // The spec lookup uses the shared gs_OutDR_Model rather than this row's OutDR_Model.
            // gi_OutdrNos is set to the number of spec rows found.
            DataTable indoorData_OUTPM = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorMlt_Spec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gs_OutDR_Model));
            CM.ChangeConnectMDB(1);
            gi_OutdrNos = indoorData_OUTPM.Rows.Count;

            //OUTDOOR Source 1ph, 200-230v, PS
            string temppwr = "";
            if (indoorData_OUTPM.Rows.Count > 0)
            {
                temppwr = indoorData_OUTPM.Rows[0]["PS"].ToString();
            }
            if (temppwr.Length > 0)
            {
                SizeF strSize;
                strSize = _g.MeasureString(temppwr, g_fntX);
                DXF_MLTEXT(temppwr, g_fntX, g_Brush, posX + gi_OutSpltWidth1 + gi_offsetX, posY + gi_SpltHeight1 + gi_offsetY, true);
            }


            //Y1Y2Y3
           


            string outdr_index = pi_Outdr_idx.ToString();

            //Y1Y2Y3 cap
            CM.ChangeConnectMDB(0);
            DataTable wdt_Indoor = ClsSTC_GLB.STC_GLB.mgo_Dba.get_IndoorMlt_Data(gs_Series, false, "");
            CM.ChangeConnectMDB(1);
            // HrFlag 2 writes a single gs_Y1Y2Y3 label in the first cell of row five. Otherwise
            // each indoor unit gets a letter in row four and a terminal label in row five.
            if (pi_HrFlag == 2)
            {
                string JuncTxt = gs_Y1Y2Y3;
                SizeF strSize;
                strSize = _g.MeasureString(JuncTxt, g_fntX);
                DXF_MLTEXT(JuncTxt, g_fntX, g_Brush, posX + gi_offsetX, posY + gi_SpltHeight1 * 3 + gi_SpltHeight2 + gi_offsetY, true);
            }
            else
            {
                DataView wdtView_Indoor = new DataView(wdt_Indoor);
                wdtView_Indoor.RowFilter = "Series='" + gs_Series + "' AND Outdr_Index=" + outdr_index;

                if (wdtView_Indoor.Count > 0)
                {
                    // One value per indoor model is collected from Get_IndoorMlt_ModelCD, kept in
                    // view order and also in a sorted copy.
                    List<double> dblIndrMCAidx = new List<double>();
                    List<double> sort_data = new List<double>();

                    double dMCA = 0;
                    for (int z = 0; z < wdtView_Indoor.Count; z++)
                    {
                        string INDR_Model = wdtView_Indoor[z]["INDR_Model"].ToString();

                        CM.ChangeConnectMDB(0);
                        dMCA = double.Parse(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorMlt_ModelCD(INDR_Model).ToString());
                        CM.ChangeConnectMDB(1);

                        dblIndrMCAidx.Add(dMCA);
                        sort_data.Add(dMCA);
                    }
                    sort_data.Sort();

                    byte cnt = 0;
                    for (int x1 = 0; x1 < wdtView_Indoor.Count; x1++)
                    {
                        for (int y1 = 0; y1 < wdtView_Indoor.Count; y1++)
                        {
                            // Each sorted value comes from dblIndrMCAidx, so a match is always
                            // found. Column x1 therefore always gets letter count - 1 - x1: with
                            // three units the columns read C, B, A.
                            if (sort_data[x1] == dblIndrMCAidx[y1])
                            {
                                cnt = (byte)(wdtView_Indoor.Count - 1 - x1);
                                byte[] nbr = new byte[1];
                                nbr = Encoding.ASCII.GetBytes("A");
                                // Adds cnt to the ASCII code of "A"; cnt 2 gives "C". Code page
                                // 932 decodes these single ASCII bytes to the same letters.
                                nbr[0] += cnt;

                                string Y1Y2Y3_Unit = "Unit " + Encoding.GetEncoding(932).GetString(nbr);
                                DXF_MLTEXT(Y1Y2Y3_Unit, g_fntX, g_Brush, posX + gi_OutSpltWidth3 * x1 + gi_offsetX, posY + gi_SpltHeight1 * 2 + gi_SpltHeight2 + gi_offsetY, true);
                                break;
                            }
                        }
                       
                    }
                }

                for (int i1 = 0; i1 < wdtView_Indoor.Count; i1++)
                {
                    string JuncTxt = gs_Y1Y2Y3;
                    // For the ML series each column shows the row's own xY1Y2Y3 value instead of
                    // the shared gs_Y1Y2Y3.
                    if (Utils._Series == enm_Series.ML.ToString()) { JuncTxt = wdtView_Indoor[i1]["xY1Y2Y3"].ToString(); }
                    SizeF strSize;
                    strSize = _g.MeasureString(JuncTxt, g_fntX);
                    DXF_MLTEXT(JuncTxt, g_fntX, g_Brush, posX + gi_OutSpltWidth3 * i1 + gi_offsetX, posY + gi_SpltHeight1 * 3 + gi_SpltHeight2 + gi_offsetY, true);
                }
            }

            //CRC
            if (withCRC) 
            { 
                int x1 = posX + gi_OutSpltWidth1 + gi_OutSpltWidth2 + tmpbalnk;
                // The CRC box sits above the body in the CRC header column, raised by two thirds
                // of gi_Indr_Height using integer math. With a height of 90, that is 90 / 3 * 2 =
                // 60.
                int y1 = posY - gi_Indr_Height / 3 * 2;

                DXF_Controller(x1, y1, gi_Cntr_Width, gi_Cntr_Height, 1, 40);

                DXF_MLTEXT_COLOR("CRC", g_fntX, g_Brush, x1 + gi_offsetX, y1 + gi_offsetY, 7);
                // x2 is a quarter of (gi_OutdrWidth - gi_OutSpltWidth1) in from the box; with 300
                // and 100 that is 50. A vertical runs from mid-box height down to the body top,
                // and a horizontal runs to the box's right edge.
                int x2 = x1 + (gi_OutdrWidth-gi_OutSpltWidth1) / 2 / 2; int y2 = y1 + gi_Cntr_Height / 2;
                DXF_WideLine(x2, y2, x2, posY, 3, 1, false);
                DXF_WideLine(x2, y2, x1 + gi_Cntr_Width, y2, 3, 1, false);
            }

        }


        /// <summary>
        /// Draws the FM outdoor body with three full-width rows and a few split cells. It writes a
        /// fixed "1.Master" type, a fixed "L.N" part number, the model name, the Y1Y2Y3 text and
        /// the power supply, and places the picture the same way as draw_Outdoor_Body_ML.
        /// </summary>
        public void draw_Outdoor_Body_FM(int pi_HrFlag, int pi_Outdr_idx, int posX, int posY, bool wb_DxfDshFlg, List<string> ws_AddressList, DataView wdtView_Outdoor, int pi_idx, int pi_Dan_idx)
        {

            string outdrPct = "";
            CM.ChangeConnectMDB(0);
            outdrPct = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorMlt_Pict_FileName(wdtView_Outdoor[pi_idx]["OutDR_Model"].ToString());

            CM.ChangeConnectMDB(1);

            DataAccess_Class DAcess = new DataAccess_Class();

            gs_OutdrIdx = set_gs_OutdrIdx(gs_VRF_Index, gs_NetConv_Index);

            DXF_Indoor(posX, posY, gi_OutdrWidth, gi_OutdrHeight, wb_DxfDshFlg);
            if (posY + gi_OutdrHeight > gi_Draw_PosY_Max) { gi_Draw_PosY_Max = posY + gi_OutdrHeight; }

            Pen mrkPen = Greenpen[1];
            if (gi_drawType == 1) { mrkPen = dashBluPen; }

            DXF_Indoor(posX, posY, gi_OutdrWidth, gi_SpltHeight1, wb_DxfDshFlg);

            DXF_Indoor(posX, posY + gi_SpltHeight1, gi_OutdrWidth, gi_SpltHeight1, wb_DxfDshFlg);

            DXF_Indoor(posX, posY + gi_SpltHeight1 * 2, gi_OutdrWidth, gi_SpltHeight2, wb_DxfDshFlg);
            /////////////////////////////////////////////////////////////////////////////////////////////
            DXF_Indoor(posX + gi_OutSpltWidth1, posY, gi_OutSpltWidth2, gi_SpltHeight1, wb_DxfDshFlg);
            // These split cells start at gi_OutSpltWidth1. The last one is placed at the row-four
            // offset (gi_SpltHeight1 * 2 + gi_SpltHeight2), which is under the three full rows
            // drawn above.
            DXF_Indoor(posX + gi_OutSpltWidth1, posY + gi_SpltHeight1, gi_OutSpltWidth1, gi_SpltHeight1, wb_DxfDshFlg);
            DXF_Indoor(posX + gi_OutSpltWidth1, posY + gi_SpltHeight1 * 2 + gi_SpltHeight2, gi_OutSpltWidth1, gi_SpltHeight1, wb_DxfDshFlg);
            //////////////////////////////////////////////////////////////////////////////////

            Image image;
            image = CM.get_OutdoorPictureImage(outdrPct);

            if (image != null)
            {
                _g.DrawImage(image, (gi_OutDrBiasX) + gi_OutdrWidth / 3, gi_OutDrBiasY + gi_OutrBitwnY * (pi_Dan_idx) + 40, gi_OutdrWidth / 3, gi_OutdrHeight / 3);
            }

            string temp = wdtView_Outdoor[pi_idx]["Outdr_UName"].ToString();
            int idx_OutdrPM = int.Parse(wdtView_Outdoor[pi_idx]["Outdr_Index"].ToString());
            DXF_Outdr_UnName(idx_OutdrPM, temp);
            // Every FM body gets this fixed "1.Master" label; the unit name read above is passed
            // only to DXF_Outdr_UnName.
            string FM_Outdr_Type = "1.Master";
            if (FM_Outdr_Type.Length > 0)
            {
                SizeF strSize;
                strSize = _g.MeasureString(FM_Outdr_Type, g_fntX);

                DXF_MLTEXT_COLOR(FM_Outdr_Type, g_fntX, g_Brush, posX + gi_offsetX, posY + gi_offsetY, 7);
            }



            //right top box
            DXF_MLTEXT_COLOR("L.N", g_fntX, g_Brush, posX + gi_OutSpltWidth1 + gi_offsetX, posY + gi_offsetY, 4);
        


            //model name 
            string outDrModel = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorModelName(wdtView_Outdoor[pi_idx]["OutDR_Model"].ToString(), ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));
            if (outDrModel.Length > 0)
            {
                SizeF strSize;
                strSize = _g.MeasureString(outDrModel, g_fntX);
                DXF_MLTEXT(outDrModel, g_fntX, g_Brush, posX + gi_offsetX, posY + gi_SpltHeight1 + gi_offsetY, true);
            }

            //Y1Y2Y3
            
            string JuncTxt = gs_Y1Y2Y3;
            DXF_MLTEXT_COLOR(JuncTxt, g_fntX, g_Brush, posX + gi_offsetX, posY + gi_SpltHeight1 * 2 + gi_SpltHeight2 + gi_offsetY, 5);

            CM.ChangeConnectMDB(0);
            // As in the ML body, the spec comes from the shared gs_OutDR_Model, which must already
            // be assigned before this method runs.
            DataTable indoorData_OUTPM = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorMlt_Spec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gs_OutDR_Model));
            CM.ChangeConnectMDB(1);
            gi_OutdrNos = indoorData_OUTPM.Rows.Count;

            //OUTDOOR Source 1ph, 200-230v, PS
            string temppwr = "";
            if (indoorData_OUTPM.Rows.Count > 0)
            {
                temppwr = indoorData_OUTPM.Rows[0]["PS"].ToString();
            }
            if (temppwr.Length > 0)
            {
                SizeF strSize;
                strSize = _g.MeasureString(temppwr, g_fntX);
                DXF_MLTEXT(temppwr, g_fntX, g_Brush, posX + gi_OutSpltWidth1 + gi_offsetX, posY + gi_SpltHeight1 + gi_offsetY, true);
            }
        }
    }
}
