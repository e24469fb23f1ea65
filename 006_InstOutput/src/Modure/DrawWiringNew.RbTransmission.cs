/*
 * Draws the transmission-line routing between RB units and their indoor units, and the power-line
 * drops and labels, into the DXF wiring diagram. It works on the shared g_RbUnit and g_IndrUnit
 * arrays and the layout fields, where gi_IndrDrawMax is the number of columns per row and
 * gi_Draw_PosY_Max is raised whenever a routing line reaches a larger y.
 * draw_RB_Connect_Indoor_transmission walks one RB's consecutive branch entries, draws a slanted
 * stub for each, and hands the final vertical, horizontal and diagonal legs to
 * draw_RB_Connect_Indoor_transmission_Sub. draw_Wiring_PowerLine walks the SA connection table in
 * CnectOrder, draws each indoor's and RB's power drop with labels chosen by project display flags,
 * and sums their MCA. In the two-line wiring format it passes that total to draw_TotalPower;
 * get_EachNozzle_Indoor and IsEnableLastRb only read the arrays and draw nothing.
 */
using Inst_Output.CustomTool;
using System;
using System.Data;
using System.Drawing;
using MessageBox = System.Windows.Forms.MessageBox;

namespace Inst_Output.Modure
{
    public partial class DrawWiringNew
    {
        #region RB, 실외기가 존재 할 시 사용하는 함수
        /// <summary>
        /// RB와의 전력선 Draw
        /// </summary>
        /// <param name="pi_RB_idx">RB 배열 번호</param>
        /// <param name="posX">Draw시작 x</param>
        /// <param name="posY">Draw시작 y</param>
        /// <param name="IndoorY">Draw시작 y</param>
        /// <param name="pi_DrawIndex">Draw시 RB에 연결된 실내기Index</param>
        /// <param name="pi_DanIndex">Draw시 Danicnvt을 위해 실내기 개수비교</param>
        /// <param name="pi_SA_count">SA 카운트</param>
        public void draw_RB_Connect_Indoor_transmission(int pi_RB_idx, int posX, int posY, int IndoorY, int pi_DrawIndex, int pi_DanIndex, int pi_SA_count)
        {
            // Each segment runs from (posX2,posY2) to (posX3,posY3). After a segment, the end
            // point is usually copied into the start, so the next segment continues the same
            // polyline.
            int posX2, posY2, posX3, posY3;

            // idx counts every entry processed from pi_DrawIndex and is compared with
            // gi_IndrDrawMax to decide whether a branch still fits in the current row. iDraw is
            // the column counter and is reset when the drawing wraps.
            int idx = pi_DrawIndex;
            int nDanIdx = pi_DanIndex;

            int iDraw = pi_DrawIndex;
            int indoorX = posX;
            int indoorY = posY;
            // IndoorDrawY is the indoor row's y passed to the Sub helper. It is recomputed from
            // Draw_Order once the drawing has wrapped to a later row.
            int IndoorDrawY = IndoorY;
            // Set once the column counter overflows and never cleared. From then on, every later
            // entry is positioned from its own Draw_Order instead of the running counters.
            bool isMultipleGas = false;
            // Nozzle and RbCount are read from the first entry only, and the loop then reads
            // RbCount entries starting at pi_RB_idx. The caller must therefore pass an index that
            // has that many entries left in g_RbUnit.
            int Nozzle = g_RbUnit[pi_RB_idx].RBinfo;
            int RbCount = g_RbUnit[pi_RB_idx].RBNozzleNos;
            int RB_DrawCnt = 0;
            int Nozz_idx = 0;
            int lastDrawRow = 0;
            string strNozzle = string.Empty;
            // DrawBias is the x pitch between outlets numbered 3 and above when Nozzle is 3 or
            // more: 25 when Nozzle equals 3, otherwise 23.
            int DrawBias = Nozzle == 3 ? 25 : 23;
            for (int Rb_cnt = 0; Rb_cnt < RbCount; Rb_cnt++)
            {
                int nDrawNozzle = 0;
                strNozzle = string.Empty;

                if (RbCount > 1)
                {
                    for (int Chk_NozCnt = Rb_cnt + 1; Chk_NozCnt < RbCount; Chk_NozCnt++)
                    {
                        if (g_RbUnit[pi_RB_idx + Chk_NozCnt].NozzleNoEx == 0)
                        {
                            nDrawNozzle++;
                        }
                    }
                }
                // An entry is drawn as its own branch when the RB has a single entry or the
                // entry's NozzleNoEx is nonzero. Entries with NozzleNoEx 0 on a multi-entry RB
                // only add row-end continuation lines in the else branch.
                if (RbCount == 1 || (RbCount > 1) && g_RbUnit[pi_RB_idx + Rb_cnt].NozzleNoEx != 0)
                {
                    // Default stub start: gi_RB_TrnsX past the RB's x, plus one gi_RB_SpltWidth1
                    // for each branch already drawn (Nozz_idx), at y = posY + gi_RB_Height.
                    posX2 = posX + gi_RB_TrnsX + (gi_RB_SpltWidth1 * Nozz_idx);
                    posY2 = posY + gi_RB_Height;

                    if (Nozz_idx == 0)
                    {
                        // With Nozzle below 3, the first stub slants to a smaller x by
                        // gi_RB_angleX while its y grows by gi_RB_TrnsY.
                        if (Nozzle < 3)
                        {
                            posX3 = posX2 - gi_RB_angleX;
                            posY3 = posY2 + gi_RB_TrnsY;
                        }
                        else
                        {
                            // Outlets 1 and 2 follow the gi_RB_SpltWidth1 pitch; outlet 3 and
                            // above start from nBias2, step by DrawBias and then subtract 12.
                            // Example with Nozzle 3 and NozzleNo 4: x = nBias2 + 25*2 - 12 =
                            // nBias2 + 38.
                            int nBias2 = posX + gi_RB_SpltWidth1 + gi_RB_SpltWidth2;
                            posX2 = g_RbUnit[pi_RB_idx + Rb_cnt].NozzleNo < 3 ? posX + gi_RB_TrnsX + (gi_RB_SpltWidth1 * (g_RbUnit[pi_RB_idx + Rb_cnt].NozzleNo - 1)) : nBias2 + (DrawBias * (g_RbUnit[pi_RB_idx + Rb_cnt].NozzleNo - 2)) - 12;
                            // Outlet 1 slants toward smaller x; every other outlet slants toward
                            // larger x.
                            posX3 = g_RbUnit[pi_RB_idx + Rb_cnt].NozzleNo == 1 ? posX2 - gi_RB_angleX : posX2 + gi_RB_angleX;
                            posY3 = posY2 + gi_RB_TrnsY;
                        }
                    }
                    else
                    {
                        // Branches after the first slant toward larger x unless a case below
                        // overrides this.
                        posX3 = posX2 + gi_RB_angleX;
                        if (RbCount == 1)
                        {
                            // Single-entry RB: each further branch ends 4 units smaller in y than
                            // the one before, so parallel runs stay apart. Nozz_idx 1 ends at
                            // gi_RB_TrnsY, and Nozz_idx 3 at gi_RB_TrnsY - 8.
                            posY3 = posY2 + gi_RB_TrnsY - (4 * (Nozz_idx - 1)); ;
                        }
                        else if (Nozzle < 3)
                        {
                            // Multi-entry RB with Nozzle below 3: x is keyed on the entry's
                            // NozzleNo instead of Nozz_idx. The end y starts 8 past gi_RB_TrnsY
                            // and shrinks by 4 per branch: Nozz_idx 1 gives +8, Nozz_idx 2 gives
                            // +4.
                            posX2 = posX + gi_RB_TrnsX + (gi_RB_SpltWidth1 * (g_RbUnit[pi_RB_idx + Rb_cnt].NozzleNo - 1));
                            posX3 = posX2 + gi_RB_angleX;
                            posY3 = posY2 + gi_RB_TrnsY + 8 - (4 * (Nozz_idx - 1));
                        }
                        else
                        {
                            int nBias2 = posX + gi_RB_SpltWidth1 + gi_RB_SpltWidth2;
                            // Same x rule as the first branch with Nozzle 3 or more, but keyed on
                            // NozzleNoEx.
                            posX2 = g_RbUnit[pi_RB_idx + Rb_cnt].NozzleNoEx < 3 ? posX + gi_RB_TrnsX + (gi_RB_SpltWidth1 * (g_RbUnit[pi_RB_idx + Rb_cnt].NozzleNoEx - 1)) : nBias2 + (DrawBias * (g_RbUnit[pi_RB_idx + Rb_cnt].NozzleNoEx - 2)) - 12;
                            posX3 = g_RbUnit[pi_RB_idx + Rb_cnt].NozzleNoEx == 1 ? posX2 - gi_RB_angleX : posX2 + gi_RB_angleX;
                            posY3 = posY2 + gi_RB_TrnsY + 6;
                            // From the third drawn branch on, the stub ends 12 short of
                            // gi_RB_TrnsY and receives a number label. Example with Nozzle 3 and
                            // NozzleNoEx 6: (3-1)*4 - 6 + 1 = 3. A nonempty strNozzle also
                            // suppresses the horizontal runs drawn below.
                            if (Nozz_idx > 1)
                            {
                                posY3 = posY2 + gi_RB_TrnsY - 12;
                                strNozzle = string.Format("{0}", (Nozzle - 1) * 4 - g_RbUnit[pi_RB_idx + Rb_cnt].NozzleNoEx + 1);
                            }
                        }
                    }
                    // Slanted stub leaving the RB.
                    DXF_WideLine(posX2, posY2, posX3, posY3, 40, 3, false);

                    // Branches whose running idx still falls within one row connect to their
                    // indoor directly. The others run out to gi_Transmission_Max_X.
                    if (idx < gi_IndrDrawMax)
                    {
                        posX2 = posX3;
                        posY2 = posY3;
                        #region BIas 작업임시추가
                        // The first entry of an RB with Nozzle below 3 runs gi_RB_IndoorX to the
                        // smaller-x side of the RB. For that entry indoorX keeps the caller's
                        // posX.
                        if (Rb_cnt == 0 && Nozzle < 3)
                        {
                            posX3 = posX - gi_RB_IndoorX;
                        }
                        else
                        {
                            // Otherwise the run ends near column iDraw. That is the column x
                            // (gi_Indr_BiasX + gi_IndrBitwn_X*iDraw), shifted back by half the gap
                            // between indoor units and forward by half of gi_RB_IndoorX.
                            posX3 = (gi_Indr_BiasX + gi_IndrBitwn_X * iDraw) - ((gi_IndrBitwn_X - gi_Indr_Width) / 2) + (gi_RB_IndoorX / 2);

                            // indoorX, the target of the helper's horizontal leg, is updated only
                            // when the column lies before gi_Transmission_Max_X. Past that limit
                            // the run is clipped and indoorX keeps its previous value.
                            if (posX3 < gi_Transmission_Max_X)
                            {
                                indoorX = posX3 + gi_RB_angleX;
                            }
                            else
                            {
                                posX3 = gi_Transmission_Max_X;
                            }
                        }
                        #endregion

                        posY3 = posY2;
                        // Labelled branches skip the horizontal run. Their y is increased by 20 so
                        // the helper's vertical leg starts clear of the stub, with the label
                        // beside it.
                        if (Nozzle < 3 || strNozzle == string.Empty)
                        {
                            DXF_WideLine(posX2, posY2, posX3, posY3, 40, 3, false);
                        }
                        else
                        {
                            posY2 = posY3 + 20;
                            posY3 = posY2;
                        }
                        int nRBAlign = 0;
                        if (RbCount > 1)
                        {
                            nRBAlign = iDraw;
                        }
                        // The helper drops vertically at indoorX - gi_RB_angleX, runs horizontally
                        // to indoorX, then rises diagonally to the indoor's edge at IndoorDrawY +
                        // gi_Indr_Height.
                        draw_RB_Connect_Indoor_transmission_Sub(nRBAlign, indoorX, indoorY, indoorX - gi_RB_angleX, posY3, IndoorDrawY, strNozzle);

                        g_RbUnit[Nozz_idx].DrawIndoorCount++;
                    }
                    else
                    {
                        // Branch beyond the current row: the stub is extended horizontally to
                        // gi_Transmission_Max_X. lastDrawRow counts these branches; each one
                        // shifts the horizontal level used for wrapped entries by 4.
                        posX2 = posX3;
                        posY2 = posY3;
                        posX3 = gi_Transmission_Max_X;

                        posY3 = posY2;
                        if (Nozzle < 3 || strNozzle == string.Empty)
                        {
                            DXF_WideLine(posX2, posY2, posX3, posY3, 40, 3, false);
                        }
                        lastDrawRow++;

                        if (RbCount > 1 && g_RbUnit[pi_RB_idx + Rb_cnt].NozzleNoEx == 0)
                        {
                            posX2 = (gi_OutDrBiasX + ((gi_IndrDrawMax - 1) * gi_IndrBitwn_X) + gi_TrnsX);
                            posY2 = IndoorY + gi_Indr_Height;

                            posX3 = posX2 + gi_TrnsX;
                            posY3 = IndoorY + gi_Indr_Height + gi_RB_TrnsY;
                            DXF_WideLine(posX2, posY2, posX3, posY3, 40, 3, false);

                            posX2 = posX3;
                            posY2 = posY3;

                            posX3 = gi_Transmission_Max_X;

                            posY3 = posY2;
                            DXF_WideLine(posX2, posY2, posX3, posY3, 40, 3, false);

                            g_RbUnit[Nozz_idx].NozzleLineDraw = 1;
                        }
                    }
                    RB_DrawCnt++;

                    // Nozz_idx advances only for drawn branches, so it numbers branch slots rather
                    // than entries.
                    Nozz_idx++;
                }
                else
                {
                    // An undrawn entry adds a continuation only when the entry count Rb_cnt+1 is a
                    // multiple of gi_IndrDrawMax. With gi_IndrDrawMax 8 that is the 8th and 16th
                    // entry. The continuation runs from the last column of the row out to
                    // gi_Transmission_Max_X.
                    if ((Rb_cnt + 1) % gi_IndrDrawMax == 0)
                    {
                        if (RbCount > 1 && g_RbUnit[pi_RB_idx + Rb_cnt].NozzleNoEx == 0)
                        {
                            posX2 = (gi_OutDrBiasX + ((gi_IndrDrawMax - 1) * gi_IndrBitwn_X) + gi_TrnsX);
                            posY2 = IndoorY + gi_Indr_Height;

                            posX3 = posX2 + gi_TrnsX;
                            posY3 = IndoorY + gi_Indr_Height + gi_RB_TrnsY;
                            DXF_WideLine(posX2, posY2, posX3, posY3, 40, 3, false);

                            posX2 = posX3;
                            posY2 = posY3;

                            posX3 = gi_Transmission_Max_X;

                            posY3 = posY2;
                            DXF_WideLine(posX2, posY2, posX3, posY3, 40, 3, false);
                        }
                        // The flag goes on the entry at the previous branch slot, or on entry 0
                        // when no branch has been drawn yet.
                        if (Nozz_idx > 0)
                        {
                            g_RbUnit[Nozz_idx - 1].NozzleLineDraw = 1;
                        }
                        else
                        {
                            g_RbUnit[Nozz_idx].NozzleLineDraw = 1;
                        }
                    }
                }
                // Both counters advance for every entry, whether drawn or not.
                idx++;
                iDraw++;
                #region RB Draw Jump
                // Only multi-entry RBs wrap. Once iDraw exceeds gi_IndrDrawMax, the column counter
                // restarts at 0 and Draw_Order-based positioning takes over for this and all later
                // entries.
                if (RbCount > 1 && iDraw > gi_IndrDrawMax)
                {
                    nDanIdx += 1;
                    iDraw = 0;
                    isMultipleGas = true;
                }

                if (isMultipleGas && Rb_cnt < RbCount)
                {
                    // The indoor position comes from Draw_Order: column = Draw_Order %
                    // gi_IndrDrawMax and row = Draw_Order / gi_IndrDrawMax. With gi_IndrDrawMax 8
                    // and Draw_Order 19 that is column 3, row 2, giving indoorX = gi_OutDrBiasX +
                    // 3*gi_IndrBitwn_X and indoorY = gi_RB_BiasY + 2*gi_RB_Bitwn_Y.
                    int DrawOrder = g_RbUnit[pi_RB_idx + Rb_cnt].Draw_Order;
                    indoorX = gi_OutDrBiasX + (DrawOrder % gi_IndrDrawMax) * gi_IndrBitwn_X;
                    indoorY = gi_RB_BiasY + (DrawOrder / gi_IndrDrawMax) * gi_RB_Bitwn_Y;

                    nDrawNozzle = 0;
                    if (RbCount > 1)
                    {
                        for (int Chk_NozCnt = Rb_cnt + 1; Chk_NozCnt < RbCount; Chk_NozCnt++)
                        {
                            if (g_RbUnit[pi_RB_idx + Chk_NozCnt].NozzleNoEx != 0)
                            {
                                break;
                            }
                            else
                            {
                                nDrawNozzle++;
                            }
                        }
                    }
                    RB_DrawCnt = g_RbUnit[pi_RB_idx + Rb_cnt].Draw_Order % gi_IndrDrawMax;

                    int drawRow = g_RbUnit[pi_RB_idx + Rb_cnt].Draw_Order / gi_IndrDrawMax;
                    // A wrapped entry with a nonzero NozzleNoEx gets a horizontal run from
                    // gi_PanelOutdrX to 5 past its column x. The run's y is 4 past the indoor run
                    // level and shrinks by 4 for each out-of-row branch counted in lastDrawRow;
                    // the helper then finishes the path.
                    if (g_RbUnit[pi_RB_idx + Rb_cnt].NozzleNoEx != 0)
                    {
                        posX2 = gi_PanelOutdrX;
                        // Converts the RB row's y into the matching indoor row's y by adding the
                        // fixed offset gi_Indr_BiasY - gi_RB_BiasY.
                        IndoorDrawY = gi_RB_BiasY + (drawRow * gi_RB_Bitwn_Y) + (gi_Indr_BiasY - gi_RB_BiasY);
                        posY2 = indoorY + gi_Indr_Height + gi_RB_TrnsY + 4 - lastDrawRow * 4;

                        posX3 = posX2 + RB_DrawCnt * gi_IndrBitwn_X + 5;
                        posY3 = posY2;
                        // As in the first pass, labelled branches skip the horizontal run and
                        // start their vertical leg at a fixed y, 8 past the indoor run level.
                        if (Nozzle < 3 || strNozzle == string.Empty)
                        {
                            DXF_WideLine(posX2, posY2, posX3, posY3, 40, 3, false);
                        }
                        else
                        {
                            posY2 = posY3 = indoorY + gi_Indr_Height + gi_RB_TrnsY + 8;
                        }
                        // The vertical leg sits gi_RB_angleX before the column x.
                        posX3 = gi_OutDrBiasX + RB_DrawCnt * gi_IndrBitwn_X - gi_RB_angleX;
                        if (iDraw == 0)
                        {
                            draw_RB_Connect_Indoor_transmission_Sub(RB_DrawCnt, indoorX, indoorY, posX3, posY3, IndoorDrawY, strNozzle);
                        }
                        else
                        {
                            draw_RB_Connect_Indoor_transmission_Sub(RB_DrawCnt, indoorX, indoorY, posX3, posY3, IndoorDrawY, strNozzle);
                        }
                    }
                    // An entry in column 0 with no label and RBinfo -1 gets a lead from just past
                    // the panel to the first column, then a diagonal to the indoor.
                    // gi_Draw_PosY_Max is raised when that lead has a larger y than anything drawn
                    // before.
                    if (RB_DrawCnt == 0 && strNozzle == string.Empty && g_RbUnit[pi_RB_idx + Rb_cnt].RBinfo == -1)
                    {
                        posX2 = gi_PanelOutdrX + 5;
                        posY2 = gi_RB_BiasY + (drawRow * gi_RB_Bitwn_Y) + (gi_Indr_BiasY - gi_RB_BiasY) + gi_Indr_Height +
                                gi_RB_TrnsY;

                        posX3 = gi_OutDrBiasX;
                        posY3 = posY2;
                        DXF_WideLine(posX2, posY2, posX3, posY3, 40, 3, false);
                        if (posY3 > gi_Draw_PosY_Max)
                        {
                            gi_Draw_PosY_Max = posY3;
                        }

                        posX2 = posX3;
                        posY2 = posY3;

                        posX3 = posX2 + gi_Indr_TrnsX;
                        posY3 = posY2 - gi_RB_TrnsY;
                        DXF_WideLine(posX2, posY2, posX3, posY3, 40, 3, false);
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// RB에 연결된 실내기 Transmission Line Draw 
        /// </summary>
        /// <param name="idx">RB 정보 배열</param>
        /// <param name="posX">Draw 전력선 x</param>
        /// <param name="posY">Draw 전력선 y</param>
        /// <param name="posX2">Draw 전력선라인 x</param>
        /// <param name="posY2">Draw 전력선라인 y</param>
        /// <param name="IndoorY">Draw 전력선라인 실내기 Indoor y</param>
        /// <param name="strNozzle">RB2,3,4가스 Draw</param>
        private void draw_RB_Connect_Indoor_transmission_Sub(int idx, int posX, int posY, int posX2, int posY2, int IndoorY, string strNozzle)
        {
            // Draws the three legs from a branch end to one indoor: vertical at posX2, horizontal
            // to posX, then a diagonal. idx is not read here.
            int posX3 = 0;
            int posY3 = 0;

            posX3 = posX2;
            // The vertical leg always stops gi_RB_TrnsY past the indoor's edge (IndoorY +
            // gi_Indr_Height), wherever posY2 starts.
            posY3 = IndoorY + gi_Indr_Height + gi_RB_TrnsY;
            DXF_WideLine(posX2, posY2, posX3, posY3, 40, 3, false);
            // The label, empty for most branches, is placed 4 units past the top of the vertical
            // leg.
            DXF_MLTEXT_COLOR(strNozzle, g_fntX, g_Brush, posX2 + 4, posY2, 10);
            posX2 = posX3;
            posY2 = posY3;

            posX3 = posX;

            posX3 = posX;
            // Horizontal leg at that level, from the vertical leg to posX.
            DXF_WideLine(posX2, posY2, posX3, posY3, 40, 3, false);

            // gi_Draw_PosY_Max holds the largest y reached by these routing lines so far.
            if (posY3 > gi_Draw_PosY_Max)
            {
                gi_Draw_PosY_Max = posY3;
            }

            posX2 = posX3;
            posY2 = posY3;

            // The final diagonal moves gi_Indr_TrnsX along x and reduces y by gi_RB_TrnsY, ending
            // exactly on the indoor's edge at IndoorY + gi_Indr_Height.
            posX3 = posX2 + gi_Indr_TrnsX;
            posY3 = IndoorY + gi_Indr_Height;
            DXF_WideLine(posX2, posY2, posX3, posY3, 40, 3, false);
        }


        private void draw_RbSingle_Transmission_Line(int pi_idx)
        {
            if (HasRealIndoor_SameRb(pi_idx))
            {
                // The line level is gi_LnBiasX inside the indoor's far edge. For index 0 it is
                // taken from the middle of the outdoor unit's height instead.
                int PosY1 = g_IndrUnit[pi_idx].Location.Y + g_IndrUnit[pi_idx].Height - gi_LnBiasX;

                if (pi_idx == 0)
                {
                    PosY1 = gi_OutDrBiasY + (gi_OutdrHeight / 2);
                }

                string s = "X1,X2";
                SizeF Txtsize = _g.MeasureString(s, g_fntX);

                s = "X1,X2";
                Txtsize = _g.MeasureString(s, g_fntX);
            }
        }

        /// <summary>
        /// RB에 연결된 실내기 Transmission Line Draw 
        /// </summary>
        /// <param name="pi_idx"></param>
        private void draw_RbMurti_Transmission_Line(int pi_idx)
        {
            string[] sBHAR = new string[] { "A", "B", "C", "D" };
            string s = "X1,X2";

            int failCoverBias = gi_BiasX - 10;
            int indoorX = (gi_BiasX + gi_BiasIndrX);

            int[] posY1 = new int[4];

            // rbY splits the difference between get_RbHeight(2) and gi_Rbheight into four equal
            // steps. The four start levels posY1 are spaced by rbY, beginning at the first
            // indoor's line level.
            int rbY = (get_RbHeight(2) - gi_Rbheight) / 4;
            posY1[0] = g_IndrUnit[pi_idx].Location.Y + g_IndrUnit[pi_idx].Height - gi_LnBiasX;

            for (int trnsLnCnt = 0; trnsLnCnt < 4; trnsLnCnt++)
            {
                if (trnsLnCnt > 0)
                {

                    posY1[trnsLnCnt] = posY1[trnsLnCnt - 1] + rbY;
                }
                s = "X1,X2";
                SizeF Txtsize = _g.MeasureString(s, g_fntX);

                s = sBHAR[trnsLnCnt];
                Txtsize = _g.MeasureString(s, g_fntX);
            }

            s = "X1,X2";
            SizeF Size16 = _g.MeasureString(s, g_fntX);

            int posX2 = 0;
            int posY2 = 0;
            int posX3 = 0;
            int posY3 = 0;
            // Holds the first and last indoor index for each outlet 1 to 4. Outlets whose strtIdx
            // is -1 have no indoor and are skipped.
            _StEdIndx[] strSubNoz = get_EachNozzle_Indoor(pi_idx);
            for (int iNoz = 0; iNoz < strSubNoz.Length; iNoz++)
            {
                if (strSubNoz[iNoz].strtIdx >= 0)
                {
                    if (HasRealIndoor_SameRb4Nozzle(strSubNoz[iNoz].strtIdx) == true)
                    {
                        // For an indoor with FutureFlag 0 the path ends at indoorX; for any other
                        // flag it stops gi_LnBiasX short.
                        if (g_IndrUnit[strSubNoz[iNoz].strtIdx].FutureFlag == 0)
                        {
                            posX2 = failCoverBias;
                            posY2 = posY1[iNoz];

                            // The horizontal offset shrinks with outlet number, so the vertical
                            // drops of different outlets stay apart. Outlet 0 reaches 4*gi_LnBiasX
                            // past failCoverBias, while outlet 3 reaches only 1*gi_LnBiasX.
                            posX3 = posX2 + gi_LnBiasX * (4 - iNoz);
                            posY3 = posY2;

                            posX2 = posX3;
                            posY2 = posY3;

                            posX3 = posX2;
                            posY3 = (g_IndrUnit[strSubNoz[iNoz].strtIdx].Location.Y + g_IndrUnit[strSubNoz[iNoz].strtIdx].Height - gi_LnBiasX);

                            posX2 = posX3;
                            posY2 = posY3;

                            posX3 = indoorX;
                            posY3 = posY2;

                            posX2 = posX3;
                            posY2 = posY3;
                        }
                        else
                        {
                            posX2 = failCoverBias;
                            posY2 = posY1[iNoz];

                            posX3 = posX2 + gi_LnBiasX * (4 - iNoz);
                            posY3 = posY2;

                            posX2 = posX3;
                            posY2 = posY3;

                            posX3 = posX2;
                            posY3 = (g_IndrUnit[strSubNoz[iNoz].strtIdx].Location.Y + g_IndrUnit[strSubNoz[iNoz].strtIdx].Height - gi_LnBiasX);

                            posX2 = posX3;
                            posY2 = posY3;

                            posX3 = indoorX - gi_LnBiasX;
                            posY3 = posY2;

                            posX2 = posX3;
                            posY2 = posY3;
                        }
                        // Indoors sharing an outlet are chained pairwise from strtIdx to endIdx. A
                        // link to the next index is built only when HasRealIndoor_SameRb4Nozzle
                        // accepts that next index.
                        for (int jNoz = strSubNoz[iNoz].strtIdx; jNoz < strSubNoz[iNoz].endIdx; jNoz++)
                        {
                            if (HasRealIndoor_SameRb4Nozzle(jNoz + 1) == true)
                            {
                                if (g_IndrUnit[jNoz].FutureFlag == 0)
                                {
                                    posX3 = indoorX;
                                    posY3 = (g_IndrUnit[jNoz].Location.Y + g_IndrUnit[jNoz].Height - gi_LnBiasX);

                                    posX2 = posX3 - gi_LnBiasX;
                                    posY2 = posY3 + gi_LnBiasX;
                                }
                                else
                                {
                                    posX3 = indoorX - gi_LnBiasX;
                                    posY3 = (g_IndrUnit[jNoz].Location.Y + g_IndrUnit[jNoz].Height - gi_LnBiasX);

                                    posX2 = posX3;
                                    posY2 = posY3 + gi_LnBiasX;
                                }
                                posX3 = posX2;
                                // Each link ends 2*gi_LnBiasX inside the next indoor's edge and
                                // then steps gi_LnBiasX further.
                                posY3 = (g_IndrUnit[jNoz + 1].Location.Y + g_IndrUnit[jNoz + 1].Height - gi_LnBiasX * 2);
                                posX2 = posX3;
                                posY2 = posY3;
                                if (g_IndrUnit[jNoz + 1].FutureFlag == 0)
                                {
                                    posX3 = indoorX;
                                    posY3 = posY2 + gi_LnBiasX;
                                }
                                else
                                {
                                    posX3 = posX2;
                                    posY3 = posY2 + gi_LnBiasX;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns four start/end index pairs, one per outlet number 1 to 4. Both values stay -1
        /// for an outlet with no indoor, including when g_RbUnit is null or pi_idx is out of range.
        /// </summary>
        private _StEdIndx[] get_EachNozzle_Indoor(int pi_idx)
        {
            _StEdIndx[] stLimit = new _StEdIndx[4];
            for (int iNoz = 0; iNoz < stLimit.Length; iNoz++)
            {
                stLimit[iNoz].strtIdx = -1;
                stLimit[iNoz].endIdx = -1;
            }

            if (g_RbUnit != null)
            {
                if (pi_idx < g_RbUnit.Length)
                {
                    int nDan = g_RbUnit[pi_idx].CurrentDan;
                    // Scans forward from pi_idx only while gi_RbCnnctIdx maps the index back to
                    // pi_idx, so just the contiguous run attached to this RB counts. The arrays
                    // are read index-aligned. Example: indices 5, 6, 7 with NozzleNo 1, 2, 1 give
                    // outlet 1 = 5..7 and outlet 2 = 6..6.
                    for (int iIndoor = pi_idx; iIndoor < g_IndrUnit.Length; iIndoor++)
                    {
                        if (gi_RbCnnctIdx[iIndoor] != pi_idx) break;

                        for (int i = 0; i < stLimit.Length; i++)
                        {
                            if (g_RbUnit[iIndoor].NozzleNo == (i + 1))
                            {
                                // The first match fixes strtIdx, and every match moves endIdx
                                // forward.
                                if (stLimit[i].strtIdx == -1)
                                    stLimit[i].strtIdx = iIndoor;
                                stLimit[i].endIdx = iIndoor;
                            }
                        }
                    }
                }
            }
            return stLimit;
        }

        /// <summary>
        /// Returns false as soon as a later entry from pi_idx+1 marks another RB in use: any
        /// positive RBinfo, or RBinfo 0 with a real indoor found by HasRealIndoor_SameRb. Negative
        /// RBinfo entries are skipped. Running past g_RbUnit, or a null g_RbUnit, leaves the result
        /// true.
        /// </summary>
        private bool IsEnableLastRb(int pi_idx)
        {
            bool IsEnableLastRb = true;
            for (int i = pi_idx + 1; i < dtViwIndoor.Count; i++)
            {
                if (g_RbUnit != null)
                {
                    if (i >= g_RbUnit.Length) return IsEnableLastRb;
                    if (g_RbUnit[i].RBinfo >= 0)
                    {
                        if (g_RbUnit[i].RBinfo == 0)
                        {
                            if (HasRealIndoor_SameRb(i))
                            {
                                IsEnableLastRb = false;
                                break;
                            }
                        }
                        else
                        {
                            IsEnableLastRb = false;
                            break;
                        }
                    }
                }
            }
            return IsEnableLastRb;
        }
        #endregion

        /// <summary>
		/// 실내기 전력선 도식화 기능
		/// </summary>
		public void draw_Wiring_PowerLine()
        {
            int posX = 0;

            int posY = 0;
            string[] sBHAR;
            get_RbMCAs(out sBHAR);//BHA,BHB,BHC,BHD 연결정보 알아오기

            double wd_TotalMCA = 0; //Cal

            Calc_DaishiWidth();//Rb(SGP) Daishi에 연결된 실내기 개수가 많을 경우  다음이로 Draw 될때 한줄에 2개씩 연결 Draw 용량 계산.

            gi_WrngErr = -1;
            string strMCA = "";

            gb_IncludeDXK = false;

            int nRbCnt = get_RB_UnitCount();
            // For the V2 series with no RB units, the indoor row is moved to the RB row's y.
            if (Utils._Series == enm_Series.V2.ToString() && nRbCnt == 0)
                gi_Indr_BiasY = gi_RB_BiasY;

            SizeF size;
            size = new SizeF();
            /////////////////////////////    SA_segment Count 가지고 오는 부분
            DataView dView_ConectionTable = new DataView(Utils._dstSA_Node.Tables[0]);
            DataView dView_SAInfor = new DataView(wd_SA_Info);

            string strOrder;
            string strSort = "SA_Segment, SA_Divide, CnectOrder ASC";
            // get_SA_data_view replaces both views with ones sorted by SA_Segment, SA_Divide and
            // CnectOrder. A null connection view ends the method before anything is drawn.
            get_SA_data_view(strSort, out dView_ConectionTable, out dView_SAInfor, out strOrder);

            if (dView_ConectionTable == null) return;

            // SA_Type defaults to 1 when there is no SA info row. int.Parse throws if the stored
            // value is not numeric.
            int n_saType = 1;
            if (dView_SAInfor.Count > 0)
                n_saType = int.Parse(dView_SAInfor[0]["SA_Type"].ToString());

            int sa_Index = 0;
            int i_Index = 0;
            int drawCount = 0;
            int drawOriginCnt = 0;

            for (int conCnt = 0; conCnt < dView_ConectionTable.Count; conCnt++)
            {

                if (check_SA_Draw(dView_ConectionTable, gs_OutdrIdx, 0, dView_ConectionTable[conCnt]["CnectOrder"].ToString(), conCnt, n_saType, out sa_Index, out i_Index))
                {
                    switch (n_saType)
                    {
                        case 1:
                            drawCount++;
                            break;
                        case 2:
                        case 3:
                            if (drawOriginCnt > 0)
                                drawCount++;
                            break;
                    }
                    drawOriginCnt++;
                }

                int indrCnt = 0;
                // Finds the RB entry whose CnectOrder matches this connection row. If none
                // matches, or conCnt has already passed g_RbUnit's length, indrCnt stays 0 and
                // entry 0 is used.
                for (int iIndr = 0; iIndr < g_RbUnit.Length; iIndr++)
                {
                    if (conCnt >= g_RbUnit.Length) break;
                    if (int.Parse(dView_ConectionTable[conCnt]["CnectOrder"].ToString()) == g_RbUnit[iIndr].CnectOrder)
                    {
                        indrCnt = iIndr;
                        break;
                    }
                }

                // g_IndrUnit[indrCnt].index selects the dtViwIndoor row. An INDR_Type of 30001 or
                // 30002 sets gb_IncludeDXK for the whole drawing.
                int index = g_IndrUnit[indrCnt].index;
                if ((ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[index]["INDR_Type"].ToString()) == 30001) || (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[index]["INDR_Type"].ToString()) == 30002))
                    gb_IncludeDXK = true;
                // Same column/row split as the transmission code: indoor rows start at
                // gi_Indr_BiasY and are gi_RB_Bitwn_Y apart.
                int iDraw = g_RbUnit[indrCnt].Draw_Order % gi_IndrDrawMax;
                int iDrawLine = g_RbUnit[indrCnt].Draw_Order / gi_IndrDrawMax;
                posX = gi_OutDrBiasX + (iDraw * gi_IndrBitwn_X);
                posY = gi_Indr_BiasY + (iDrawLine * gi_RB_Bitwn_Y);
                // The power drop is a vertical segment gi_PW_IndrHeight long, placed gi_PW_BiasX
                // past the column x and starting gi_PW_IndrBiasY before the row y.
                int x1 = posX + gi_PW_BiasX;
                int y1 = posY - gi_PW_IndrBiasY;
                int x2 = x1;
                int y2 = y1 + gi_PW_IndrHeight;

                // Only indoors with FutureFlag 0 get a drop and labels, and only they add their
                // MCA to the running total.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[index]["FutureFlag"].ToString()) == 0)
                {
                    DXF_WideLine(x1, y1, x2, y2, 4, 3, true);
                    wd_TotalMCA = wd_TotalMCA + g_IndrUnit[index].MCA;

                    ////MCA값 뜨는 부분  - 실내기와 연결 시
                    strMCA = g_IndrUnit[index].MCA.ToString("0.00") + eum_Amp.A.ToString();

                    // Upper label. With WiringPline 0 it is the MCA only when dsp_MCA is 0.
                    // Otherwise, dsp_Breaker 0 gives breaker/MCA or breaker alone (for example
                    // "20A/1.50A"); failing that, dsp_MCA 0 gives the MCA, else the label is
                    // empty.
                    string str = "";
                    if (Utils._dtProject.Rows.Count > 0)
                    {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["WiringPline"].ToString()) == 0) //Pline
                        {
                            str = "";
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                                str = strMCA;
                        }
                        else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                        {
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                                str = g_IndrUnit[index].Breaker + eum_Amp.A + "/" + strMCA;
                            else
                                str = g_IndrUnit[index].Breaker + eum_Amp.A;
                        }
                        else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                        {
                            str = strMCA;
                        }
                        else
                            str = "";
                    }

                    // An empty label becomes one space before it is measured. For an air handling
                    // unit the label is cleared to empty after that step.
                    if (str == "") str = " ";
                    dView_D_Indoor.RowFilter = string.Format("Series={0} AND INDR_Index={1}", Utils.StringAdd(Utils._Series), g_IndrUnit[index].INDR_Index);

                    if (dView_D_Indoor.Count > 0 && IsAirHandlingUnit(dView_D_Indoor[0]))
                        str = "";
                    size = _g.MeasureString(str, g_fntX);
                    int posX1 = x1;
                    // The text is offset by its measured height from y1, the start of the drop.
                    int posY1 = y1 - (int)(size.Height);
                    DXF_MLTEXT_COLOR(str, g_fntX, g_Brush, posX1, posY1, 4);

                    ////배선정보 용량 Text : 가이드 라인 없이 진행

                    str = "";
                    // Lower label. With WiringPline 0 it is the cable size when dsp_Cable is 0.
                    // Otherwise, dsp_Voltage 0 gives PS/cable or PS alone; failing that, dsp_Cable
                    // 0 gives the cable size, else the label is empty.
                    if (Utils._dtProject.Rows.Count > 0)
                    {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["WiringPline"].ToString()) == 0) // Pline
                        {
                            str = "";
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                                str = g_IndrUnit[index].CableSize;
                        }
                        else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
                        {
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                                str = g_IndrUnit[index].PS + "/" + g_IndrUnit[index].CableSize;
                            else
                                str = g_IndrUnit[index].PS;
                        }
                        else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                        {
                            str = g_IndrUnit[index].CableSize;
                        }
                        else
                            str = "";
                    }

                    posY1 = y1 + 2;
                    // The x shift uses this label's own width when it is nonempty. When it is
                    // empty, the width measured for the upper label is used.
                    if (str != "")
                        size = _g.MeasureString(str, g_fntX);
                    posX1 = posX1 + (int)(size.Width) - 2;
                    posY1 = y1 - (int)(size.Height);
                    DXF_MLTEXT_COLOR(str, g_fntX, g_Brush, posX1, posY1, 4);

                    ////실내기와 연결되어 있는 RB 배선도
                    if (g_RbUnit != null && conCnt < g_RbUnit.Length)
                    {
                        int n_idx, nDrawSplt;
                        // An RB drop is drawn for RBinfo 0 or above 1 with a RbModel other than
                        // -1. RBinfo 1 and negative values get none.
                        if (g_RbUnit[indrCnt].RBinfo == 0 || g_RbUnit[indrCnt].RBinfo > 1) // RB (SGP 에 연결됨)
                        {
                            if (g_RbUnit[indrCnt].RbModel != -1)
                            {
                                int iDraw_RB = g_RbUnit[indrCnt].Draw_Order;
                                iDrawLine = iDraw_RB / gi_IndrDrawMax;

                                // x reuses the column iDraw computed for the indoor. The row comes
                                // from the RB's Draw_Order and is placed in the RB band, starting
                                // at gi_RB_BiasY.
                                posX = gi_OutDrBiasX + (iDraw * gi_IndrBitwn_X);

                                posY = gi_RB_BiasY + (iDrawLine * gi_RB_Bitwn_Y);

                                int x1_RB = posX + gi_PW_BiasX;
                                int y1_RB = posY - gi_PW_RbBiasY;
                                int x2_RB = x1_RB;
                                int y2_RB = y1_RB + gi_PW_RbHeight;

                                DXF_WideLine(x1_RB, y1_RB, x2_RB, y2_RB, 4, 3, true);

                                // NozzleNos lookup key: RBinfo 0 maps to 1, otherwise
                                // (RBinfo-1)*4. For example RBinfo 2 gives 4 and RBinfo 3 gives 8.
                                int iRbInfo = g_RbUnit[indrCnt].RBinfo == 0 ? 1 : (g_RbUnit[indrCnt].RBinfo - 1) * 4;

                                ////Excel RB Table에 의한 MCA값을 알아옴.
                                DataView dView_RBwire = new DataView(Utils._dstM_RbUnit.Tables[0]);

                                // The RB's MCA comes from the first row of the RB unit table that
                                // matches outdoor type, model and key. With no match, 0.00A is
                                // printed and 0 is added to the total.
                                dView_RBwire.RowFilter = "OutDR_Type=" + Utils._dtRowOutdoor["Outdr_Type"].ToString() + " AND Rb_model=" + g_RbUnit[indrCnt].RbModel + " AND NozzleNos=" + iRbInfo;

                                double n_MCA = 0;
                                if (dView_RBwire.Count > 0)
                                    n_MCA = double.Parse(dView_RBwire[0]["MCA"].ToString());
                                wd_TotalMCA = wd_TotalMCA + n_MCA;

                                strMCA = n_MCA.ToString("0.00") + eum_Amp.A.ToString();

                                size = _g.MeasureString(strMCA, g_fntX);
                                posX1 = x1_RB;
                                posY1 = y1_RB - (int)(size.Height);
                                DXF_MLTEXT_COLOR(strMCA, g_fntX, g_Brush, posX1, posY1, 4);

                                strMCA = g_RbUnit[indrCnt].CableSize.ToString();
                                posY1 = y1_RB + 2;
                                if (strMCA != "")
                                    size = _g.MeasureString(strMCA, g_fntX);
                                posX1 = posX1 + (int)(size.Width) - 2;
                                posY1 = y1_RB - (int)(size.Height);
                                DXF_MLTEXT_COLOR(strMCA, g_fntX, g_Brush, posX1, posY1, 4);
                            }
                        }

                        // draw_CtrlCnvt reports n_idx slots before this entry's Draw_Order and
                        // nDrawSplt slots after it. Each slot gets an RB-band drop offset by
                        // gi_SpltHeight1; for example Draw_Order 5 with n_idx 2 and nDrawSplt 1
                        // draws at slots 3, 4 and 6.
                        if (draw_CtrlCnvt(Convert.ToInt32(gs_OutdrIdx), 1, g_RbUnit[indrCnt].Draw_Order, g_RbUnit[indrCnt].CnectOrder, false, out n_idx, out nDrawSplt))
                        {
                            for (int i = 0; i < n_idx; i++)
                            {
                                iDraw = (g_RbUnit[indrCnt].Draw_Order - n_idx + i) % gi_IndrDrawMax;
                                iDrawLine = (g_RbUnit[indrCnt].Draw_Order - n_idx + i) / gi_IndrDrawMax;
                                posX = gi_OutDrBiasX + (iDraw * gi_IndrBitwn_X);

                                posY = gi_RB_BiasY + (iDrawLine * gi_RB_Bitwn_Y);

                                x1 = posX + gi_PW_BiasX;
                                y1 = posY - gi_PW_RbBiasY + gi_SpltHeight1;
                                x2 = x1;
                                y2 = y1 + gi_PW_RbHeight;

                                DXF_WideLine(x1, y1, x2, y2, 4, 3, true);
                            }
                            for (int i = 0; i < nDrawSplt; i++)
                            {
                                iDraw = (g_RbUnit[indrCnt].Draw_Order + 1 + i) % gi_IndrDrawMax;
                                iDrawLine = (g_RbUnit[indrCnt].Draw_Order + 1 + i) / gi_IndrDrawMax;
                                posX = gi_OutDrBiasX + (iDraw * gi_IndrBitwn_X);

                                posY = gi_RB_BiasY + (iDrawLine * gi_RB_Bitwn_Y);

                                x1 = posX + gi_PW_BiasX;
                                y1 = posY - gi_PW_RbBiasY + gi_SpltHeight1;
                                x2 = x1;
                                y2 = y1 + gi_PW_RbHeight;

                                DXF_WideLine(x1, y1, x2, y2, 4, 3, true);
                            }
                        }
                    }
                }
            }

            ////TOTAL MCA하단에 적힘 : 종합전력
            if (Utils._DXF_wiring_format == 2) //2줄일때
                draw_TotalPower(wd_TotalMCA);
        }


        /// <summary>
        /// 실내기 SA종합전력 그리기
        /// </summary>
        /// <param name="wd_TotalMCA">종합 MCA</param>
        public void draw_TotalPower(double wd_TotalMCA)//종합전력정보에 대한 읽기
        {
            SizeF size;
            size = new SizeF();

            // Breaker and voltage come from the first row of the total power table that matches
            // the series and outdoor type. With no row, nothing is drawn.
            DataView dView_TTPower = new DataView(Utils._dtProject_TtlPower);
            dView_TTPower.RowFilter = "Series='" + Utils._Series.ToString() + "' AND OutDR_Type=" + Utils._dtRowOutdoor["Outdr_Type"].ToString();

            if (dView_TTPower.Count > 0)
            {
                int nRbCount = get_RB_UnitCount();
                string str = dView_TTPower[0]["tp_Breaker"].ToString() + eum_Amp.A;
                size = _g.MeasureString(str, g_fntX);
                // The block's x is gi_PW_TotalVerX minus the breaker label's width, and its y is
                // the panel's far edge minus that label's height.
                int posX = gi_PW_TotalVerX - (int)(size.Width);

                int posY = gi_PanelOutdrY + gi_PanelHeight - (int)(size.Height); //높이

                // Without RB units the block is placed 20 units smaller in y.
                if (nRbCount == 0)
                    posY = posY - 20;

                DXF_MLTEXT_COLOR(str, g_fntX, g_Brush, posX, posY, 4);//Add

                // The three lines are stacked by text height: breaker, then the summed MCA with
                // two decimals, then the voltage at twice its own measured height.
                str = wd_TotalMCA.ToString("0.00") + eum_Amp.A.ToString();//high
                size = _g.MeasureString(str, g_fntX);
                DXF_MLTEXT_COLOR(str, g_fntX, g_Brush, posX, posY + (int)size.Height, 4);//Add

                str = dView_TTPower[0]["tp_Voltage"].ToString();
                size = _g.MeasureString(str, g_fntX);
                DXF_MLTEXT_COLOR(str, g_fntX, g_Brush, posX, posY + (int)(size.Height) * 2, 4);//Add
            }
        }
    }
}
