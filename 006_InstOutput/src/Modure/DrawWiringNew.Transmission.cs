/*
 * Draws an outdoor unit's signal wiring onto the shared graphics surface and the DXF text output.
 * Draw_Transmission builds a polyline from the outdoor unit through each connection point. When
 * the next point is not further right, the line wraps: it leaves a gap at the right edge and marks
 * both ends with "＞" labels. In serial mode it also adds links to neighbouring nodes, whose names
 * come from get_ConnectUnit. Draw_IndoorUnitW_Hr lays unit boxes out on a grid and fills in their
 * addresses, names, terminal text and pictures; it places any amplifier reported by check_SA_Draw
 * in an extra grid slot. All methods read and change partial-class fields such as pens, fonts,
 * bias offsets and gi_Indr_BiasY, so those must be set up before any call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using Inst_Output.CustomTool;
using System.Data;
using ClosedXML.Excel;
using ClsSTC_GLB;

namespace Inst_Output.Modure
{
    public partial class DrawWiringNew
    {
        /// <summary>
        /// Each key of dictPoints packs two values: key / 10 is the unit's draw index and key % 10
        /// its connect status 1 to 4; for example, key 73 gives index 7 and status 3. Points are
        /// read in the dictionary's enumeration order, so they must be inserted in wiring order.
        /// With iHrFlag 0, status 1 uses the SA run depth instead of the RB one.
        /// </summary>
        public void Draw_Transmission(Dictionary<int, Point> dictPoints, int iHrFlag, DataRowView dRow_PrevNode, DataRowView dRow_NextNode)
        {            
            // An empty map leaves nothing to draw; ElementAt(0) below would otherwise throw.
            if (dictPoints.Count == 0) return;
            List<Point> ptTemp = new List<Point>();

            KeyValuePair<int, Point> kv = dictPoints.ElementAt(0); //first item
            int iConnectStatus = kv.Key % 10;
            Point ptStart = kv.Value;

            // 시작부 Line 형성
            ptTemp.Add(new Point(gi_OutDrBiasX + gi_TrnsX, gi_OutDrBiasY +gi_OutdrHeight));
            // The lead-in starts at the outdoor unit's bottom edge shifted by gi_TrnsX, steps
            // diagonally left and down, then drops vertically to the first point's run depth.
            ptTemp.Add(new Point(gi_OutDrBiasX + gi_TrnsX - gi_OutTrnsRBangleX, gi_OutDrBiasY + gi_OutdrHeight + gi_OutTrnsRBangleY));
            // Statuses 1 and 2 run gi_RB_angleY below a point and every other status runs
            // gi_OutTrnsSAangleY below it; the branches below repeat this rule.
            int i_DrawY_Angle = iConnectStatus == 1 || iConnectStatus == 2 ? gi_RB_angleY : gi_OutTrnsSAangleY;
            ptTemp.Add(new Point(gi_OutDrBiasX + gi_TrnsX - gi_OutTrnsRBangleX, ptStart.Y + i_DrawY_Angle));

            // Transmission -> Indoor
            ptTemp.Add(new Point(ptStart.X, ptStart.Y + i_DrawY_Angle));
            // The lead-in ends with a diagonal rising to the point's own Y, gi_RB_angleX to its
            // right. These five points stay in ptTemp and are stroked together with the first
            // pass.
            ptTemp.Add(new Point(ptStart.X + gi_RB_angleX, ptStart.Y));

            string s_RB_Conn = string.Empty;
            SizeF sz;
            // Each pass joins point i to point i+1: it appends to ptTemp, draws, then clears, so
            // the lead-in is drawn only once, with the first pass.
            for (int i = 0; i < dictPoints.Count - 1; i++)
            {
                KeyValuePair<int, Point> kv0 = dictPoints.ElementAt(i);
                KeyValuePair<int, Point> kv1 = dictPoints.ElementAt(i + 1);
                // iIndrDraw feeds only the wrap label number.
                int iIndrDraw = kv0.Key / 10;
                int iStatus0 = kv0.Key % 10;
                int iStatus1 = kv1.Key % 10;
                Point pt0 = kv0.Value;
                Point pt1 = kv1.Value;

                // Every case starts with a tap at pt0 + gi_RB_angleX and a diagonal down to the
                // run depth. When pt1 is not right of pt0, the run goes flat to
                // gi_Transmission_Max_X and restarts at gi_PanelOutdrX on pt1's row. That hop is
                // never stroked, because the drawing loop skips segments starting at
                // gi_Transmission_Max_X. Statuses outside 1 to 4 add no points.
                switch (iStatus0)
                {
                    case 1:
                        ptTemp.Add(new Point(pt0.X + gi_RB_angleX, pt0.Y));
                        // With iHrFlag 0, status 1 is routed like status 3, at the SA depth at
                        // both ends.
                        if (iHrFlag == 0)
                        {
                            ptTemp.Add(new Point(pt0.X + gi_RB_angleX * 2, pt0.Y + gi_OutTrnsSAangleY));
                            if (pt1.X <= pt0.X)
                            {
                                ptTemp.Add(new Point(gi_Transmission_Max_X, pt0.Y + gi_OutTrnsSAangleY)); //flat xMax
                                ptTemp.Add(new Point(gi_PanelOutdrX, pt1.Y + gi_OutTrnsSAangleY));
                                ptTemp.Add(new Point(pt1.X, pt1.Y + gi_OutTrnsSAangleY));
                                ptTemp.Add(new Point(pt1.X + gi_RB_angleX, pt1.Y));
                            }
                            else
                            {
                                ptTemp.Add(new Point(pt1.X, pt0.Y + gi_OutTrnsSAangleY));
                                ptTemp.Add(new Point(pt1.X + gi_RB_angleX, pt0.Y));
                            }
                        }
                        else
                        {
                            ptTemp.Add(new Point(pt0.X + gi_RB_angleX * 2, pt0.Y + gi_RB_angleY));
                            // When both ends are status 1 or 2, the run stays at the RB depth all
                            // the way to pt1.
                            if (iStatus1 == 1 || iStatus1 == 2)
                            {
                                if (pt1.X <= pt0.X)
                                {
                                    ptTemp.Add(new Point(gi_Transmission_Max_X, pt0.Y + gi_RB_angleY)); //flat xMax
                                    ptTemp.Add(new Point(gi_PanelOutdrX, pt1.Y + gi_RB_angleY));
                                    ptTemp.Add(new Point(pt1.X, pt1.Y + gi_RB_angleY));
                                    ptTemp.Add(new Point(pt1.X + gi_RB_angleX, pt1.Y));
                                }
                                else
                                {
                                    ptTemp.Add(new Point(pt1.X, pt0.Y + gi_RB_angleY));
                                    ptTemp.Add(new Point(pt1.X + gi_RB_angleX, pt0.Y));
                                }                            
                            }
                            else
                            {
                                if (pt1.X <= pt0.X)
                                {
                                    ptTemp.Add(new Point(gi_Transmission_Max_X, pt0.Y + gi_RB_angleY)); //flat xMax
                                    ptTemp.Add(new Point(gi_PanelOutdrX, pt1.Y + gi_RB_angleY));
                                    ptTemp.Add(new Point(pt1.X, pt1.Y + gi_RB_angleY));
                                    ptTemp.Add(new Point(pt1.X + gi_RB_angleX, pt1.Y));
                                }
                                else
                                {
                                    // For a forward run into a status 3 or 4 point, the line turns
                                    // down 20 units before pt1.X. It changes from the RB depth to
                                    // the SA depth there, then rises into pt1.
                                    ptTemp.Add(new Point(pt1.X - 20, pt0.Y + gi_RB_angleY));
                                    ptTemp.Add(new Point(pt1.X - 20, pt1.Y + gi_OutTrnsSAangleY));
                                    ptTemp.Add(new Point(pt1.X, pt1.Y + gi_OutTrnsSAangleY));
                                    ptTemp.Add(new Point(pt1.X + gi_RB_angleX, pt1.Y));
                                }
                            }
                        }
                        break;
                    case 2:
                        ptTemp.Add(new Point(pt0.X + gi_RB_angleX, pt0.Y));
                        ptTemp.Add(new Point(pt0.X + gi_RB_angleX * 2, pt0.Y + gi_RB_angleY));
                        if (iStatus1 == 1)
                        {
                            if (pt0.X < pt1.X)
                            {
                                ptTemp.Add(new Point(pt1.X, pt0.Y + gi_RB_angleY));
                                ptTemp.Add(new Point(pt1.X + gi_RB_angleX, pt0.Y));
                            }
                            else
                            {
                                ptTemp.Add(new Point(gi_Transmission_Max_X, pt0.Y + gi_RB_angleY)); //flat xMax
                                ptTemp.Add(new Point(gi_PanelOutdrX, pt1.Y + gi_RB_angleY));
                                ptTemp.Add(new Point(pt1.X, pt1.Y + gi_RB_angleY));
                                ptTemp.Add(new Point(pt1.X + gi_RB_angleX, pt1.Y));
                            }
                        }
                        else if (iStatus1 == 2)
                        {
                            // For two status 2 points the route is chosen by row (equal Y) instead
                            // of by X, so any change in Y takes the wrap path.
                            if (pt0.Y == pt1.Y)
                            {
                                ptTemp.Add(new Point(pt1.X, pt0.Y + gi_RB_angleY));
                                ptTemp.Add(new Point(pt1.X + gi_RB_angleX, pt0.Y));
                            }
                            else
                            {
                                ptTemp.Add(new Point(gi_Transmission_Max_X, pt0.Y + gi_RB_angleY)); //flat xMax
                                ptTemp.Add(new Point(gi_PanelOutdrX, pt1.Y + gi_RB_angleY));
                                ptTemp.Add(new Point(pt1.X, pt1.Y + gi_RB_angleY));
                                ptTemp.Add(new Point(pt1.X + gi_RB_angleX, pt1.Y));
                            }
                        }
                        else
                        {
                            if (pt1.X <= pt0.X)
                            {
                                ptTemp.Add(new Point(gi_Transmission_Max_X, pt0.Y + gi_RB_angleY)); //flat xMax
                                ptTemp.Add(new Point(gi_PanelOutdrX, pt1.Y + gi_RB_angleY));
                                ptTemp.Add(new Point(pt1.X, pt1.Y + gi_RB_angleY));
                                ptTemp.Add(new Point(pt1.X + gi_RB_angleX, pt1.Y));
                            }
                            else
                            {
                                ptTemp.Add(new Point(pt1.X - 20, pt0.Y + gi_RB_angleY));
                                ptTemp.Add(new Point(pt1.X - 20, pt1.Y + gi_OutTrnsSAangleY));
                                ptTemp.Add(new Point(pt1.X, pt1.Y + gi_OutTrnsSAangleY));
                                ptTemp.Add(new Point(pt1.X + gi_RB_angleX, pt1.Y));
                            }
                        }
                        break;
                    case 3:
                        ptTemp.Add(new Point(pt0.X + gi_RB_angleX, pt0.Y));
                        ptTemp.Add(new Point(pt0.X + gi_RB_angleX * 2, pt0.Y + gi_OutTrnsSAangleY));
                        if (pt1.X <= pt0.X)
                        {
                            ptTemp.Add(new Point(gi_Transmission_Max_X, pt0.Y + gi_OutTrnsSAangleY)); //flat xMax
                            ptTemp.Add(new Point(gi_PanelOutdrX, pt1.Y + gi_OutTrnsSAangleY));
                            ptTemp.Add(new Point(pt1.X, pt1.Y + gi_OutTrnsSAangleY));
                            ptTemp.Add(new Point(pt1.X + gi_RB_angleX, pt1.Y));
                        }
                        else
                        {
                            ptTemp.Add(new Point(pt1.X, pt0.Y + gi_OutTrnsSAangleY));
                            ptTemp.Add(new Point(pt1.X + gi_RB_angleX, pt0.Y));
                        }
                        break;
                    // Status 4 leaves pt0 at the SA depth. When the next point is status 1 or 2,
                    // the depth switches to the RB one on the vertical at pt1.X - 20, or at the
                    // panel restart when the run wraps.
                    case 4:
                        ptTemp.Add(new Point(pt0.X + gi_RB_angleX, pt0.Y));
                        ptTemp.Add(new Point(pt0.X + gi_RB_angleX * 2, pt0.Y + gi_OutTrnsSAangleY));
                        if (iStatus1 == 1 || iStatus1 == 2)
                        {
                            if (pt1.X <= pt0.X)
                            {
                                ptTemp.Add(new Point(gi_Transmission_Max_X, pt0.Y + gi_OutTrnsSAangleY)); //flat xMax
                                ptTemp.Add(new Point(gi_PanelOutdrX, pt1.Y + gi_RB_angleY));
                                ptTemp.Add(new Point(pt1.X, pt1.Y + gi_RB_angleY));
                                ptTemp.Add(new Point(pt1.X + gi_RB_angleX, pt1.Y));
                            }
                            else
                            {
                                ptTemp.Add(new Point(pt1.X - 20, pt0.Y + gi_OutTrnsSAangleY));
                                ptTemp.Add(new Point(pt1.X - 20, pt1.Y + gi_RB_angleY));
                                ptTemp.Add(new Point(pt1.X, pt1.Y + gi_RB_angleY));
                                ptTemp.Add(new Point(pt1.X + gi_RB_angleX, pt1.Y));
                            }
                        }
                        else
                        {
                            if (pt1.X <= pt0.X)
                            {
                                ptTemp.Add(new Point(gi_Transmission_Max_X, pt0.Y + gi_OutTrnsSAangleY)); //flat xMax
                                ptTemp.Add(new Point(gi_PanelOutdrX, pt1.Y + gi_OutTrnsSAangleY));
                                ptTemp.Add(new Point(pt1.X, pt1.Y + gi_OutTrnsSAangleY));
                                ptTemp.Add(new Point(pt1.X + gi_RB_angleX, pt1.Y));
                            }
                            else
                            {
                                ptTemp.Add(new Point(pt1.X, pt0.Y + gi_OutTrnsSAangleY));
                                ptTemp.Add(new Point(pt1.X + gi_RB_angleX, pt1.Y));
                            }
                        }
                        break;
                }

                // A wrapped pass gets a "＞" label at both ends of the gap: right-aligned against
                // gi_Transmission_Max_X under pt0's run, and starting at gi_PanelOutdrX under
                // pt1's run. The number is iIndrDraw / gi_IndrDrawMax + 1; with gi_IndrDrawMax 8
                // and iIndrDraw 10 it reads "＞2".
                if(pt1.X <= pt0.X)
                {
                    // Each label's Y follows the run depth at its own end: pt0's status on the
                    // left, pt1's on the right, and the SA depth at both when iHrFlag is 0. The +4
                    // places the text just under the line.
                    i_DrawY_Angle = iHrFlag == 0 ? gi_OutTrnsSAangleY : (iStatus0 == 1 || iStatus0 == 2) ? gi_RB_angleY : gi_OutTrnsSAangleY;
                    s_RB_Conn = "＞" + (iIndrDraw / gi_IndrDrawMax + 1).ToString();
                    sz = _g.MeasureString(s_RB_Conn, g_fntX);
                    DXF_MLTEXT_COLOR(s_RB_Conn, g_fntX, g_Brush, gi_Transmission_Max_X - (int)sz.Width, pt0.Y + i_DrawY_Angle +4, 10); //flat xMax

                    i_DrawY_Angle = iHrFlag == 0 ? gi_OutTrnsSAangleY : (iStatus1 == 1 || iStatus1 == 2) ? gi_RB_angleY : gi_OutTrnsSAangleY;
                    DXF_MLTEXT_COLOR(s_RB_Conn, g_fntX, g_Brush, gi_PanelOutdrX, pt1.Y + i_DrawY_Angle + 4, 10);
                }
                // Points are stroked pairwise, and only the gap segment starting at the flat max-X
                // point is skipped.
                for (int j = 0; j < ptTemp.Count - 1; j++)
                {
                    if (ptTemp[j].X != gi_Transmission_Max_X) _g.DrawLine(Bluepen[1], ptTemp[j].X, ptTemp[j].Y, ptTemp[j + 1].X, ptTemp[j + 1].Y);
                }
                ptTemp.Clear();
            }
            // With a single point the loop never runs, so the lead-in is drawn here alone.
            if (dictPoints.Count == 1)
            {
                for (int j = 0; j < ptTemp.Count - 1; j++)
                {
                    if (ptTemp[j].X != gi_Transmission_Max_X) _g.DrawLine(Bluepen[1], ptTemp[j].X, ptTemp[j].Y, ptTemp[j + 1].X, ptTemp[j + 1].Y);
                }
                ptTemp.Clear();
            }
            // Serial mode adds links to nodes outside this diagram. Both links end at
            // gi_Transmission_Max_X, with the node's label right-aligned there.
            if (gb_Serial)
            {
                bool bTopOutdoor = IsTopOutdoor(Convert.ToInt32(gs_OutdrIdx));
                // The incoming link is drawn only when a previous node is given, IsTopOutdoor is
                // false for this outdoor, and gb_PrevOutdoor is false.
                if (dRow_PrevNode != null && !bTopOutdoor && !gb_PrevOutdoor)
                {
                    int x0 = gi_OutDrBiasX + gi_TrnsX, y0 = gi_OutDrBiasY + gi_OutdrHeight;
                    // It leaves from the same start as the lead-in but slants right, 12 units
                    // lower than the SA depth, then runs flat to max X as wide lines.
                    int x1 = x0 + gi_OutTrnsSAangleX, y1 = y0 + gi_OutTrnsSAangleY + 12;
                    //트랜스미션(상위실외기 -> 출력실외기)
                    DXF_WideLine(x0, y0, x1, y1, 5, 3);

                    x0 = x1; y0 = y1; x1 = gi_Transmission_Max_X; y1 = y0;
                    DXF_WideLine(x0, y0, x1, y1, 5, 3);
                    string sNodeConn = get_ConnectUnit(dRow_PrevNode);
                    s_RB_Conn = "＜" + sNodeConn;
                    sz = _g.MeasureString(s_RB_Conn, g_fntX);
                    DXF_MLTEXT_COLOR(s_RB_Conn, g_fntX, g_Brush, gi_Transmission_Max_X - (int)sz.Width, y1 + 4, 10);
                }

                if (dRow_NextNode != null)
                {
                    // The outgoing link continues from the last point: tap, diagonal to its status
                    // depth, then flat to max X. ptTemp is empty here because every pass, and the
                    // single-point case, cleared it.
                    kv = dictPoints.ElementAt(dictPoints.Count - 1);
                    iConnectStatus = kv.Key % 10;
                    ptStart = kv.Value; // last item

                    i_DrawY_Angle = iConnectStatus == 1 || iConnectStatus == 2 ? gi_RB_angleY : gi_OutTrnsSAangleY;

                    ptTemp.Add(new Point(ptStart.X + gi_RB_angleX, ptStart.Y));
                    ptTemp.Add(new Point(ptStart.X + gi_RB_angleX * 2, ptStart.Y + i_DrawY_Angle));
                    ptTemp.Add(new Point(gi_Transmission_Max_X, ptStart.Y + i_DrawY_Angle));

                    // No gap check is needed here: the line ends at max X, so no segment starts
                    // there.
                    for (int j = 0; j < ptTemp.Count - 1; j++)
                    {
                        _g.DrawLine(Bluepen[1], ptTemp[j].X, ptTemp[j].Y, ptTemp[j + 1].X, ptTemp[j + 1].Y);
                    }
                    string sNodeConn = get_ConnectUnit(dRow_NextNode);
                    s_RB_Conn = "＞" + sNodeConn;
                    sz = _g.MeasureString(s_RB_Conn, g_fntX);
                    DXF_MLTEXT_COLOR(s_RB_Conn, g_fntX, g_Brush, gi_Transmission_Max_X - (int)sz.Width, ptStart.Y + i_DrawY_Angle + 4, 10);
                }
            }
        }

        /// <summary>
        /// Outdoor-typed rows (Outdr_Type above 0) and Network nodes use Node_Uname as it is. Other
        /// nodes use Node_Kind followed by the last space-separated word of Node_Uname: kind
        /// "Indoor" with name "Room 12" gives "Indoor12". An empty name leaves only the kind.
        /// </summary>
        private string get_ConnectUnit(DataRowView dRow_Unit)
        {
            string sNodeName = dRow_Unit["Node_Uname"].ToString();
            if (Convert.ToInt32(dRow_Unit["Outdr_Type"]) > 0 || dRow_Unit["Node_Kind"].ToString() == "Network")
            {
                return sNodeName;
            }else
            {
                string[] arrSp = sNodeName.Split(' ');
                sNodeName = $"{dRow_Unit["Node_Kind"].ToString()}{arrSp[arrSp.Length - 1]}";
            }
            return sNodeName;
        }

        /// <summary>
        /// Draws one boxed cell per entry of g_RbUnit on the grid; amplifiers reported by
        /// check_SA_Draw are drawn in slots interleaved with the cells. iFileNo is passed through
        /// to draw_SignalAmplifier.
        /// </summary>
        public void Draw_IndoorUnitW_Hr(int pi_LineMode, int iFileNo)
        {
            DataAccess_Class cDAC = new DataAccess_Class();
            SizeF sz;

            // Print of Address
            DataView dtViw_Address = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_VRF_Address());
            // Collects at most one address string per unit row of the outdoor, in that view's
            // order.
            List<string> sList_Address = new List<string>();
            if (dtViw_Address.Count > 0)
            {
                DataView dtViw_Node = CM.MakeDtView_Indoor(gs_OutdrIdx);
                for (int i_row = 0; i_row < dtViw_Node.Count; i_row++)
                {
                    // The filter keeps Class 2 address rows of the current series for this unit's
                    // INDR_Index. The break keeps only the first row in Address2 order. A unit
                    // with no match adds nothing to the list.
                    dtViw_Address.RowFilter = "Series='" + Utils._Series.ToString()+"' AND OutIn_Index=" + dtViw_Node[i_row]["INDR_Index"].ToString() + " AND Class=2";
                    dtViw_Address.Sort = "Address2";
                    if (dtViw_Address.Count > 0)
                    {
                        for (int i_Ad = 0; i_Ad < dtViw_Address.Count; i_Ad++)
                        {
                            string sNodeUnit = dtViw_Address[i_Ad]["Address1"].ToString() + "-" + dtViw_Address[i_Ad]["Address2"].ToString() + "-" + dtViw_Address[i_Ad]["Address3"].ToString();
                            sList_Address.Add(sNodeUnit);
                            break;
                        }
                    }
                }
            }

            // When the series is V2 and there are no RB units, boxes start at the RB bias row.
            // This changes the shared gi_Indr_BiasY field for later calls too.
            int iCount_RB = get_RB_UnitCount();
            if ( Utils._Series == enm_Series.V2.ToString() && iCount_RB == 0 ) gi_Indr_BiasY = gi_RB_BiasY;

            DataView dtViw_SA_Node = new DataView(Utils._dstSA_Node.Tables[0]);
            DataView dtViw_SA_Info = new DataView(wd_SA_Info);

            string sOrderby = "SA_Segment, SA_Divide, CnectOrder ASC";
            string sSA_UniName = "";
            // get_SA_data_view replaces both views with ones sorted by segment, divide and connect
            // order. A null node view ends the method before any unit is drawn.
            get_SA_data_view(sOrderby, out dtViw_SA_Node, out dtViw_SA_Info, out sSA_UniName);
            if (dtViw_SA_Node == null) return;

            int SA_Type = 1;
            // SA_Type stays 1 when there is no info row.
            if (dtViw_SA_Info.Count > 0) SA_Type = int.Parse(dtViw_SA_Info[0]["SA_Type"].ToString());
            int iSA_TransLine = 1, SA_Segment = 0, SA_Divide = 0;
            int iSA_Counter = 0, iDraw_Counter = 0;
            int iBias_X = 0, iBias_Y = 0;
            int iIndrDraw_X = 0, iIndrDraw_Y = 0;
            // The loop count comes from g_RbUnit, but unit data is read from g_IndrUnit at each
            // entry's index, and the SA node view is read at row i. That view must therefore have
            // at least as many rows as g_RbUnit has entries.
            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                int iIndex = g_IndrUnit[i].index;

                if (check_SA_Draw(dtViw_SA_Node, gs_OutdrIdx, 0, dtViw_SA_Node[i]["CnectOrder"].ToString(), i, SA_Type, out SA_Segment, out SA_Divide))
                {
                    // Type 1 draws every amplifier reported. Types 2 and 3 skip the first, because
                    // iDraw_Counter counts every reported amplifier, drawn or not.
                    if (SA_Type == 1 || ((SA_Type == 2 || SA_Type == 3) && iDraw_Counter > 0))
                    {
                        // Amplifiers take grid slot i + iSA_Counter. With gi_IndrDrawMax 8, i = 9
                        // and one earlier amplifier, slot 10 is column 2, row 1. The counter then
                        // grows, so the next amplifier lands one slot further on.
                        iIndrDraw_X = (i + iSA_Counter) % gi_IndrDrawMax;
                        iIndrDraw_Y = (i + iSA_Counter) / gi_IndrDrawMax;
                        iBias_X = gi_OutDrBiasX + iIndrDraw_X * gi_IndrBitwn_X;
                        iBias_Y = gi_RB_BiasY + iIndrDraw_Y * gi_RB_Bitwn_Y; //Sig_Amp 배치를 위해 RB_Bitwn_Y 가 나을 것 같음.
                        draw_SignalAmplifier(i, iIndex, int.Parse(gs_OutdrIdx), SA_Segment, SA_Divide
                            , iBias_X, iBias_Y, iDraw_Counter, iFileNo);
                        Draw_SA_TransLine(iSA_TransLine, i + iSA_Counter, iIndrDraw_X, iIndrDraw_Y, iCount_RB, iSA_Counter);
                        iSA_Counter++; // 출력접점 갯수
                    }
                    iDraw_Counter++;
                }

                // The unit box uses its own Draw_Order, not the amplifier-shifted slot.
                iIndrDraw_X = g_RbUnit[i].Draw_Order % gi_IndrDrawMax;
                iIndrDraw_Y = g_RbUnit[i].Draw_Order / gi_IndrDrawMax;
                iBias_X = gi_OutDrBiasX + iIndrDraw_X * gi_IndrBitwn_X;
                iBias_Y = 0;
                // Row spacing is gi_RB_Bitwn_Y when RB units exist, and gi_IndrBitwn_Y otherwise.
                if (iCount_RB > 0)
                {
                    iBias_Y = gi_Indr_BiasY + iIndrDraw_Y * gi_RB_Bitwn_Y;
                }
                else
                {
                    iBias_Y = gi_Indr_BiasY + iIndrDraw_Y * gi_IndrBitwn_Y;
                }

                bool bDraw_Format = true;
                bool bFuture_IndrUnit = false;
                // Future units are drawn only when CM.Preference_Future allows it for
                // gb_ReportVRF; other units are always drawn.
                if (g_IndrUnit[iIndex].FutureFlag == 1)
                {
                    bDraw_Format = CM.Preference_Future(gb_ReportVRF);
                }

                // Location is stored even when the box is not drawn.
                g_IndrUnit[iIndex].Location = new System.Drawing.Point(iBias_X, iBias_Y);
                if (bDraw_Format)
                {
                    // For future units only the outer outline is dashed; the pen goes back to
                    // solid before the cell lines are drawn.
                    Bluepen[0].DashStyle = DashStyle.Solid;
                    if (g_IndrUnit[iIndex].FutureFlag == 1)
                    {
                        Bluepen[0].DashStyle = DashStyle.Dash;
                        bFuture_IndrUnit = true;
                    }
                    DXF_Indoor(iBias_X, iBias_Y, gi_Indr_Width, gi_Indr_Height, bFuture_IndrUnit);
                    Bluepen[0].DashStyle = DashStyle.Solid;
                    // The box has four rows of gi_SpltHeight1 each. The top and bottom rows are
                    // split at multiples of gi_Indr_SpltWidth1, giving the L.N, Address and value
                    // cells on top and the line, power and picture cells at the bottom.
                    DXF_Indoor(iBias_X, iBias_Y, gi_Indr_Width, gi_SpltHeight1, bFuture_IndrUnit);
                    DXF_Indoor(iBias_X, iBias_Y + gi_SpltHeight1, gi_Indr_Width, gi_SpltHeight1, bFuture_IndrUnit);
                    DXF_Indoor(iBias_X, iBias_Y + gi_SpltHeight1 * 2, gi_Indr_Width, gi_SpltHeight1, bFuture_IndrUnit);
                    DXF_Indoor(iBias_X, iBias_Y + gi_SpltHeight1 * 3, gi_Indr_Width, gi_SpltHeight1, bFuture_IndrUnit);
                    DXF_Indoor(iBias_X, iBias_Y, gi_Indr_SpltWidth1, gi_SpltHeight1, bFuture_IndrUnit);
                    DXF_Indoor(iBias_X + gi_Indr_SpltWidth1, iBias_Y, gi_Indr_SpltWidth1, gi_SpltHeight1, bFuture_IndrUnit);
                    DXF_Indoor(iBias_X, iBias_Y + gi_SpltHeight1 * 3, gi_Indr_SpltWidth1, gi_SpltHeight1, bFuture_IndrUnit);
                    // The picture is the model picture by default and the controller picture for
                    // DxKit types. For a future unit it is the first future-unit image, when that
                    // image exists. It is drawn only for V2, in the third bottom cell.
                    Image imgIndr = CM.get_IndoorPictureImage(g_IndrUnit[iIndex].INDR_Model);
                    if (CM.Is_DxKit_Type(g_IndrUnit[iIndex].INDR_Type.ToString()))
                    {
                        imgIndr = CM.get_ControllerPictureImage(cDAC.Get_Controller_PictFile(g_IndrUnit[iIndex].INDR_Model));
                    }else if(g_IndrUnit[iIndex].FutureFlag == 1)
                    {
                        Image[] imgArr = CM.Get_FutureUnit_Image(1);
                        if (imgArr[0] != null)
                        {
                            imgIndr = imgArr[0];
                        }
                    }
                    if (imgIndr != null)
                    {
                        if (Utils._Series == enm_Series.V2.ToString())
                        {
                            _g.DrawImage(imgIndr, iBias_X + gi_Indr_SpltWidth1 * 2, iBias_Y + gi_SpltHeight1 * 3, gi_Indr_SpltWidth1, gi_SpltHeight1);
                        }
                    }
                    DXF_MLTEXT_COLOR("L.N",g_fntX, g_Brush, iBias_X + gi_offsetX, iBias_Y + gi_offsetY, 4);
                    DXF_MLTEXT("Address", g_fntX,g_Brush, iBias_X + gi_Indr_SpltWidth1 + gi_offsetX, iBias_Y + gi_offsetY, true);
                    // Addresses are looked up by the unit's index into the collected list, and
                    // drawn only when that index falls within it.
                    if (sList_Address.Count>0 && iIndex< sList_Address.Count)
                    {
                        DXF_MLTEXT(sList_Address[iIndex].ToString(), g_fntX, g_Brush, iBias_X + gi_Indr_SpltWidth1 *2 + gi_offsetX, iBias_Y + gi_offsetY, true);
                    }
                    if (g_IndrUnit[iIndex].IndoorName.Length > 0)
                    {
                        sz = _g.MeasureString(g_IndrUnit[iIndex].IndoorName, g_fntX);
                        DXF_MLTEXT(g_IndrUnit[iIndex].IndoorName, g_fntX, g_Brush, iBias_X + gi_offsetX, iBias_Y + gi_SpltHeight1 + gi_offsetY, true);
                    }
                    if (g_IndrUnit[iIndex].Text.Length > 0)
                    {                        
                        sz = _g.MeasureString(g_IndrUnit[iIndex].Text, g_fntX);
                        DXF_MLTEXT(g_IndrUnit[iIndex].Text, g_fntX, g_Brush, iBias_X + gi_offsetX, iBias_Y + gi_SpltHeight1 * 2 + gi_offsetY, true);
                    }

                    string sIndr_Ln = "";
                    sIndr_Ln = gs_x1x2;

                    sz = _g.MeasureString(sIndr_Ln, g_fntX);
                    DXF_MLTEXT_COLOR(sIndr_Ln, g_fntX, g_Brush, iBias_X+gi_offsetX, iBias_Y + gi_SpltHeight1 * 3 + gi_offsetY, 5);

                    // The power terminal text defaults to gs_Y1Y2Y3 and is replaced by the model
                    // spec's y1y2y3 value when that is not empty. INDR_Model must parse as an int.
                    string sIndr_Power = gs_Y1Y2Y3;
                    int u_Model = int.Parse(g_IndrUnit[iIndex].INDR_Model);
                    DataTable dtUnit = STC_GLB.mgo_Dba.Get_IndoorSpec(u_Model);
                    if (dtUnit.Rows.Count > 0)
                    {
                        if (dtUnit.Rows[0]["y1y2y3"].ToString() != string.Empty)
                            sIndr_Power = dtUnit.Rows[0]["y1y2y3"].ToString();
                    }

                    sz = _g.MeasureString(sIndr_Power, g_fntX);
                    DXF_MLTEXT_COLOR(sIndr_Power, g_fntX, g_Brush, iBias_X + gi_Indr_SpltWidth1 +gi_offsetX
                        , iBias_Y + gi_SpltHeight1 * 3 + gi_offsetY, 3);

                    bool bPSK_Connect = false;
                    int iIndoorIdx = int.Parse(g_IndrUnit[iIndex].INDR_Index.ToString());
                    // A PSK link needs the unit's index and name to match the same entry. It is
                    // checked only for V2.
                    if (Utils._Series == enm_Series.V2.ToString() && gc_pskInfo.indoor_Index.Count > 0)
                    {
                        for (int i_psk = 0; i_psk < gc_pskInfo.indoor_Index.Count; i_psk++)
                        {
                            if (gc_pskInfo.indoor_Index[i_psk] == iIndoorIdx && gc_pskInfo.indoor_Name[i_psk].Equals(g_IndrUnit[iIndex].IndoorName))
                            {
                                bPSK_Connect = true;
                                break;
                            }
                        }
                    }

                    int iCircuitNo2 = 0, iCount_Row=0;
                    // draw_CtrlCnvt is called for each drawn unit; its two outputs are not read
                    // here.
                    draw_CtrlCnvt(Convert.ToInt32(gs_OutdrIdx), 1, g_RbUnit[i].Draw_Order, g_RbUnit[i].CnectOrder, true
                        , out iCircuitNo2, out iCount_Row);

                    if (bPSK_Connect)
                    {
                        int iIndoorMedia = Utils._Output_Media;
                        // A red 10×10 dot under the bottom row marks a PSK-linked unit when output
                        // media bit 2 or bit 4 is set.
                        if ((iIndoorMedia & 2) != 0 || (iIndoorMedia & 4) != 0)
                        {
                            int x = iBias_X + gi_Indr_SpltWidth1 + gi_offsetX + 3;
                            int y = iBias_Y + gi_SpltHeight1 * 4 + gi_offsetY + 2;
                            _g.FillEllipse(g_RedBrush, x, y, 10, 10);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether the SA node row matching ps_OutdrIdx and ps_CnectOrder starts a new
        /// segment/divide group, and reports that group. Rows are scanned in view order;
        /// pi_Chk_SA_Segment 0 takes every row, any other value only rows of that segment. A true
        /// result needs both a new group and a matching SA info row.
        /// </summary>
        public bool check_SA_Draw(DataView dtViw_SA_Node, string ps_OutdrIdx, int pi_Chk_SA_Segment
            , string ps_CnectOrder, int pi_DrawIndex, int pi_SA_Type, out int pi_SA_Segment, out int pi_SA_Divide)
        {
            bool bOk_SA_Draw = false;

            int iSA_Segment = 0, iSA_Divide = 0, iSA_Segment2 = 0, iSA_Dvide2 = 0;
            pi_SA_Segment = iSA_Segment;
            pi_SA_Divide = iSA_Divide;

            int index = 0;
            for (int i = 0; i < dtViw_SA_Node.Count; i++)
            {
                // iSA_Segment2 and iSA_Dvide2 hold the previous row's values until the backward
                // scan below overwrites them.
                iSA_Segment2 = iSA_Segment;
                iSA_Dvide2 = iSA_Divide;
                iSA_Segment = int.Parse(dtViw_SA_Node[i]["SA_Segment"].ToString());
                if (pi_Chk_SA_Segment == 0 || pi_Chk_SA_Segment == iSA_Segment)
                {
                    // Divide is refreshed only for rows that pass the segment filter.
                    iSA_Divide = int.Parse(dtViw_SA_Node[i]["SA_Divide"].ToString());
                    if (dtViw_SA_Node[i]["Outdr_Index"].ToString() == ps_OutdrIdx &&
                        dtViw_SA_Node[i]["CnectOrder"].ToString() == ps_CnectOrder)
                    {
                        // A matching row with segment 0 ends the scan with a false result.
                        if (iSA_Segment == 0) // 단독형 구분
                        {
                            break;
                        }
                        // For types 2 and 3 at draw index 0, the row is recorded but no segment is
                        // reported, so the result is false.
                        if (pi_SA_Type == 2 || pi_SA_Type == 3 )
                        {
                            if (pi_DrawIndex == 0)
                            {
                                index = i;
                                break;
                            }
                        }
                        // For a segment above 1 at draw index 0, the group is compared with the
                        // one just before it. That group is found in the controller-5 unit list of
                        // the same VRF, using the SA_Seqno of row pi_DrawIndex.
                        if (iSA_Segment > 1 && pi_DrawIndex == 0)
                        {
                            int i_Seg = 0, i_Div = 0;
                            int i_SA_Seqno = int.Parse(dtViw_SA_Node[pi_DrawIndex]["SA_Seqno"].ToString());
                            DataView dtViw_VRF = new DataView(Utils._dstVRFNode.Tables[0]);
                            dtViw_VRF.RowFilter = "Series='"+Utils._Series.ToString()+"'" + " AND Node_Kind='Outdoor' AND Outdr_Index=" + gs_OutdrIdx;
                            // The VRF index falls back to "1" when the outdoor has no VRF row.
                            string sVRF_Indx = "1";
                            if (dtViw_VRF.Count > 0) sVRF_Indx = dtViw_VRF[0]["VRF_Index"].ToString();

                            DataView dtViw_Node = new DataView(Utils._dstSA_Node.Tables[0]);
                            if (dtViw_Node.Count > 0)
                            {
                                dtViw_Node.RowFilter = "VRF_Index=" + sVRF_Indx
                                     + " AND Series='" + Utils._Series.ToString()+"'"+" AND Node_Kind='Indoor' AND  CntrllrID=5";
                                dtViw_Node.Sort = "SA_Seqno, SA_Segment, SA_Divide, Node_Index, CnectOrder ASC";
                                for (int j = 0; j < dtViw_Node.Count; j++)
                                {
                                    if (int.Parse(dtViw_Node[j]["SA_Seqno"].ToString()) == i_SA_Seqno)
                                    {
                                        // The first row with the same seqno supplies the segment
                                        // and divide of the row before it. At position 0 both stay
                                        // 0, and the comparison below is skipped.
                                        if (j > 0)
                                        {
                                            i_Seg = int.Parse(dtViw_Node[j - 1]["SA_Segment"].ToString());
                                            i_Div = int.Parse(dtViw_Node[j - 1]["SA_Divide"].ToString());
                                        }
                                        break;
                                    }
                                }
                            }
                            if (i_Seg != 0 || i_Div != 0)
                            {
                                // A new group is found when the segment differs from both that
                                // earlier group and the previous scanned row, or when the divide
                                // does.
                                if ((iSA_Segment != i_Seg && iSA_Segment != iSA_Segment2) || (iSA_Divide != i_Div && iSA_Divide != iSA_Dvide2))
                                {
                                    pi_SA_Segment = iSA_Segment;
                                    pi_SA_Divide = iSA_Divide;
                                    index = i;
                                    break;
                                }
                            }
                        }

                        // The first row has nothing before it to compare with, so it ends with
                        // false.
                        if (i <= 0)
                        {
                            break;
                        }
                        // Walks back to the nearest earlier row with a non-zero segment; when
                        // there is none, row 0's values remain.
                        for (int j = i - 1; j >= 0; j--)
                        {
                            iSA_Segment2 = int.Parse(dtViw_SA_Node[j]["SA_Segment"].ToString());
                            iSA_Dvide2 = int.Parse(dtViw_SA_Node[j]["SA_Divide"].ToString());
                            if (iSA_Segment2 != 0)
                            {
                                break;
                            }
                        }
                        // Example with rows (1,1), (1,1), (1,2) as segment and divide: a match at
                        // row 2 differs from row 1 and reports (1,2), while a match at row 1
                        // equals row 0 and returns false.
                        if (iSA_Segment2 != iSA_Segment || iSA_Dvide2 != iSA_Divide)
                        {
                            pi_SA_Segment = iSA_Segment;
                            pi_SA_Divide = iSA_Divide;
                            index = i;
                            break;
                        }
                        break;
                    }
                }
            }
            // Any info row for this VRF, series, segment and divide makes the result true,
            // whatever its SA_Uname holds.
            if (pi_SA_Segment != 0)
            {
                DataView dtViw_SA_Info = new DataView(Utils._dstD_SA_Info.Tables[0]);
                string sVRF_Index = dtViw_SA_Node[index]["VRF_Index"].ToString();
                dtViw_SA_Info.RowFilter = "VRF_Index=" + sVRF_Index + " AND Series='"+Utils._Series.ToString()+"'" +" AND SA_Segment=" + pi_SA_Segment.ToString() + " AND SA_Divide=" + pi_SA_Divide.ToString();
                if (dtViw_SA_Info.Count > 0)
                {
                    if (dtViw_SA_Info[0]["SA_Uname"].ToString() != "")
                    {
                        bOk_SA_Draw = true;
                    }
                    else
                    {
                        bOk_SA_Draw = true;
                    }
                }
            }
            // On false, the outputs take the segment and divide of the last row scanned.
            if (bOk_SA_Draw == false)
            {
                pi_SA_Segment = iSA_Segment;
                pi_SA_Divide = iSA_Divide;
            }

            return bOk_SA_Draw;
        }

        public void Draw_Controller()
        {
        }      

    }
}
