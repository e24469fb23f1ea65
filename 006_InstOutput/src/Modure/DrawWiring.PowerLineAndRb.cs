/*
 * Draws the power-supply wiring and the Rb boxes of the wiring diagram. Each line and text is
 * drawn twice: once on the GDI+ surface `_g` and once through the matching DXF_* helper at the
 * same coordinates, so the screen and DXF output stay aligned. draw_Wiring_Rb draws each Rb box
 * through draw_RbUnit and stores the model, breaker, cable size and supply on g_RbUnit.
 * draw_Wiring_PowerLine draws the indoor power lines, the grouped totals from calc_IndoorMCA_Hr
 * and disp_total_value, and the Rb power lines. Those Rb power lines read the values
 * draw_Wiring_Rb stored. It then draws the outdoor cables. draw_RbMurti_Transmission_Line uses
 * get_EachNozzle_Indoor to draw the signal lines from one multi-nozzle Rb to its indoor units.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Inst_Output.CustomTool;

namespace Inst_Output.Modure
{
    /// <summary>
    /// 実務支援ツール: 結線表の設備配置配線図を表示
    /// </summary>
    public partial class DrawWiring
    {
        /// <summary>
        /// 集合Rbの伝送線を描画する
        /// </summary>
        /// <param name="pi_idx">Rb行</param>
        private void draw_RbMurti_Transmission_Line(int pi_idx)
        {
            // Labels for the four nozzle rows; index i of the loop below is the nozzle slot, so
            // slot 0 is labelled "A".
            string[] lst = { "A", "B", "C", "D" };
            string sx;
            SizeF sf;

            // Left anchor 10 px left of gi_BiasX: the row labels are right-aligned to it, and
            // every nozzle's first horizontal run starts here.
            int posX = gi_BiasX - 10;

            // X of the riser beside the indoor column; it is the same gi_BiasX + gi_BiasIndrX
            // origin that draw_Wiring_PowerLine adds the unit width to.
            int posX_Rm1 = gi_BiasX + gi_BiasIndrX;
            int[] posY_Rm1 = new int[4];
            int h2 = get_RbHeight(2);
            int h1 = gi_Rbheight;
            // Row pitch is the extra height of a triple Rb box split four ways, e.g. gi_Rbheight
            // 40 gives h2 = (40+5)*3-5 = 130 and hs = (130-40)/4 = 22.
            int hs = (h2 - h1) / 4;

            // Nozzle A's row sits gi_LnBiasX above the bottom of the Rb's own indoor unit; rows B
            // to D follow hs apart.
            posY_Rm1[0] = g_IndrUnit[pi_idx].Location.Y
                + g_IndrUnit[pi_idx].Height - gi_LnBiasX;
            for (int i = 0; i < 4; i++)
            {
                if (i > 0)
                    posY_Rm1[i] = posY_Rm1[i - 1] + hs;
                // Draw "X1,X2"
                sx = "X1,X2";
                sf = _g.MeasureString(sx, g_fntX);
                // Subtracting the measured width right-aligns "X1,X2" so it ends at posX.
                float lx1 = (posX - (int)sf.Width);
                float ly1 = (posY_Rm1[i]);

                _g.DrawString(sx, g_fntX, g_Brush,
                    lx1, ly1);
                DXF_MLTEXT(sx, g_fntX, g_Brush, (posX - (int)sf.Width), posY_Rm1[i]);

                // Draw "A"
                sx = lst[i];
                sf = _g.MeasureString(sx, g_fntX);
                // The nozzle letter sits one text height above the row and two letter-widths left
                // of posX, so it lands above the left part of the "X1,X2" label.
                float lx2 = (posX - ((int)sf.Width * 2));
                float ly2 = (posY_Rm1[i] - (int)sf.Height);

                _g.DrawString(sx, g_fntX, g_Brush,
                    lx2, ly2);
                DXF_MLTEXT(sx, g_fntX, g_Brush, posX - ((int)sf.Width * 2), posY_Rm1[i] - ((int)sf.Height));
            }
            // Draw "X1,X2"
            sx = "X1,X2";
            sf = _g.MeasureString(sx, g_fntX);
            // One extra "X1,X2" label near the left side of the Rb box, on nozzle A's row.
            float lx3 = (posX - gi_Rbwidth + 2);
            float ly3 = (posY_Rm1[0]);

            _g.DrawString(sx, g_fntX, g_Brush,
                lx3, ly3);
            DXF_MLTEXT(sx, g_fntX, g_Brush, (posX - gi_Rbwidth + 2), posY_Rm1[0]);

            int posXFrom = 0;
            int posYFrom = 0;
            int posXTo = 0;
            int posYTo = 0;

            // Four slots, one per nozzle, each holding the first and last indoor row wired to it,
            // or -1 when unused.
            _StEdIndx[] recIdxs = get_EachNozzle_Indoor(pi_idx);
            for (int cnt = 0; cnt < recIdxs.Length; cnt++)
            {
                // A strtIdx of -1 means no indoor row uses this nozzle, so nothing is drawn for
                // it.
                if (recIdxs[cnt].strtIdx >= 0)
                {
                    // Lines are drawn only for a nozzle whose first row passes
                    // HasRealIndoor_SameRb4Nozzle.
                    if (HasRealIndoor_SameRb4Nozzle(recIdxs[cnt].strtIdx))
                    {
                        // Both branches draw the same three-segment path: right from posX, down to
                        // the first unit's anchor y, then right to the riser. The first run is
                        // gi_LnBiasX*(4-cnt) long, e.g. 20 px for A and 5 px for D with gi_LnBiasX
                        // 5, so the four vertical drops never overlap. When FutureFlag is 0 the
                        // path ends on posX_Rm1; otherwise it stops gi_LnBiasX short, on the inner
                        // track.
                        if (g_IndrUnit[recIdxs[cnt].strtIdx].FutureFlag == 0)
                        {
                            // 現ノズル事前ライン
                            posXFrom = posX;
                            posYFrom = posY_Rm1[cnt];
                            posXTo = posXFrom + gi_LnBiasX * (4 - cnt);
                            posYTo = posYFrom;

                            _g.DrawLine(Greenpen[1],
                                posXFrom, posYFrom,
                                posXTo, posYTo);
                            DXF_SignalLine(posXFrom, posYFrom, posXTo, posYTo);

                            posXFrom = posXTo;
                            posYFrom = posYTo;
                            posXTo = posXFrom;
                            posYTo = g_IndrUnit[recIdxs[cnt].strtIdx].Location.Y
                                + g_IndrUnit[recIdxs[cnt].strtIdx].Height - gi_LnBiasX;

                            _g.DrawLine(Greenpen[1],
                                posXFrom, posYFrom,
                                posXTo, posYTo);
                            DXF_SignalLine(posXFrom, posYFrom, posXTo, posYTo);

                            posXFrom = posXTo;
                            posYFrom = posYTo;
                            posXTo = posX_Rm1;
                            posYTo = posYFrom;

                            _g.DrawLine(Greenpen[1],
                                posXFrom, posYFrom,
                                posXTo, posYTo);
                            DXF_SignalLine(posXFrom, posYFrom, posXTo, posYTo);
                            posXFrom = posXTo;
                            posYFrom = posYTo;
                        }
                        else
                        {
                            // 現ノズル事前ライン
                            posXFrom = posX;
                            posYFrom = posY_Rm1[cnt];
                            posXTo = posXFrom + gi_LnBiasX * (4 - cnt);
                            posYTo = posYFrom;

                            _g.DrawLine(Greenpen[1],
                                posXFrom, posYFrom,
                                posXTo, posYTo);
                            DXF_SignalLine(posXFrom, posYFrom, posXTo, posYTo);

                            posXFrom = posXTo;
                            posYFrom = posYTo;
                            posXTo = posXFrom;
                            posYTo = g_IndrUnit[recIdxs[cnt].strtIdx].Location.Y
                                + g_IndrUnit[recIdxs[cnt].strtIdx].Height - gi_LnBiasX;

                            _g.DrawLine(Greenpen[1],
                                posXFrom, posYFrom,
                                posXTo, posYTo);
                            DXF_SignalLine(posXFrom, posYFrom, posXTo, posYTo);

                            posXFrom = posXTo;
                            posYFrom = posYTo;
                            // Future units end on the inner track at posX_Rm1 - gi_LnBiasX, which
                            // is where the chaining loop below starts for a future unit.
                            posXTo = posX_Rm1 - gi_LnBiasX;
                            posYTo = posYFrom;

                            _g.DrawLine(Greenpen[1],
                                posXFrom, posYFrom,
                                posXTo, posYTo);
                            DXF_SignalLine(posXFrom, posYFrom, posXTo, posYTo);
                            posXFrom = posXTo;
                            posYFrom = posYTo;
                        }
                        // Chains each unit of the nozzle to the next, from strtIdx up to endIdx-1.
                        // The link is drawn only when the next row passes
                        // HasRealIndoor_SameRb4Nozzle.
                        for (int cnt1 = recIdxs[cnt].strtIdx; cnt1 < recIdxs[cnt].endIdx; cnt1++)
                        {
                            if (HasRealIndoor_SameRb4Nozzle(cnt1 + 1))
                            {
                                // A non-future unit starts on the riser and steps diagonally to
                                // the inner track. A future unit is already on the inner track, so
                                // it starts there and steps straight down by the same amount.
                                if (g_IndrUnit[cnt1].FutureFlag == 0)
                                {
                                    posXFrom = posX_Rm1;
                                    posYFrom = g_IndrUnit[cnt1].Location.Y
                                        + g_IndrUnit[cnt1].Height - gi_LnBiasX;

                                    posXTo = posXFrom - gi_LnBiasX;
                                    posYTo = posYFrom + gi_LnBiasX;
                                }
                                else
                                {
                                    posXFrom = posX_Rm1 - gi_LnBiasX;
                                    posYFrom = g_IndrUnit[cnt1].Location.Y
                                        + g_IndrUnit[cnt1].Height - gi_LnBiasX;

                                    posXTo = posXFrom;
                                    posYTo = posYFrom + gi_LnBiasX;
                                }

                                _g.DrawLine(Greenpen[1],
                                    posXFrom, posYFrom,
                                    posXTo, posYTo);
                                DXF_SignalLine(posXFrom, posYFrom, posXTo, posYTo);

                                posXFrom = posXTo;
                                posYFrom = posYTo;
                                posXTo = posXFrom;
                                // The drop stops 2*gi_LnBiasX above the next unit's bottom. The
                                // last step of gi_LnBiasX then ends exactly at that unit's anchor,
                                // Y+Height-gi_LnBiasX.
                                posYTo = g_IndrUnit[cnt1 + 1].Location.Y
                                    + g_IndrUnit[cnt1 + 1].Height
                                    - gi_LnBiasX * 2;

                                _g.DrawLine(Greenpen[1],
                                    posXFrom, posYFrom,
                                    posXTo, posYTo);
                                DXF_SignalLine(posXFrom, posYFrom, posXTo, posYTo);

                                posXFrom = posXTo;
                                posYFrom = posYTo;
                                // If the next unit is not future, the line angles back out to the
                                // riser. If it is future, it continues straight down on the inner
                                // track.
                                if (g_IndrUnit[cnt1 + 1].FutureFlag == 0)
                                {
                                    posXTo = posX_Rm1;
                                    posYTo = posYFrom + gi_LnBiasX;
                                }
                                else
                                {
                                    posXTo = posXFrom;
                                    posYTo = posYFrom + gi_LnBiasX;
                                }

                                _g.DrawLine(Greenpen[1],
                                    posXFrom, posYFrom,
                                    posXTo, posYTo);
                                DXF_SignalLine(posXFrom, posYFrom, posXTo, posYTo);
                            }
                        }
                    }
                }
            }
        }

        private _StEdIndx[] get_EachNozzle_Indoor(int pi_idx)
        {
            _StEdIndx[] ret;

            // Slot j stands for NozzleNo j+1; both indices start at -1 so the caller can tell
            // unused nozzles apart.
            ret = new _StEdIndx[4];
            for (int i = 0; i < ret.Length; i++)
            {
                ret[i].strtIdx = -1;
                ret[i].endIdx = -1;
            }

            int capacity = g_RbUnit[pi_idx].CurrentDan;
            // Scans forward from pi_idx and stops at the first row whose gi_RbCnnctIdx names
            // another Rb. Only a contiguous run of rows starting at pi_idx is collected, and
            // nothing at all if row pi_idx itself is not connected to pi_idx.
            for (int i = pi_idx; i < g_IndrUnit.Length; i++)
            {
                if (gi_RbCnnctIdx[i] != pi_idx)
                    break;

                for (int j = 0; j < ret.Length; j++)
                {
                    // NozzleNo is read from g_RbUnit for the row. Values outside 1 to 4 are
                    // ignored. strtIdx keeps the first match and endIdx the last, e.g. rows 5,6,7
                    // with nozzles 1,1,3 give slot0 {5,6}, slot2 {7,7} and slots 1 and 3 {-1,-1}.
                    if (g_RbUnit[i].NozzleNo == (j + 1))
                    {
                        if (ret[j].strtIdx == -1)
                            ret[j].strtIdx = i;
                        ret[j].endIdx = i;
                    }
                }
            }
            return ret;
        }

        private bool IsEnableLastRb(int pi_idx)
        {
            // Stays true when no later row has an Rb, including when pi_idx is the last row and
            // the loop does not run.
            bool ret = true;
            for (int i = pi_idx + 1; i < dtViwIndoor.Count; i++)
            {
                // Negative RBinfo rows are ignored. Any positive RBinfo ends the scan with false.
                // An RBinfo of 0 ends it only when HasRealIndoor_SameRb reports a real indoor unit
                // on that row.
                if (g_RbUnit[i].RBinfo >= 0)
                {
                    if (g_RbUnit[i].RBinfo == 0)
                    {
                        if (HasRealIndoor_SameRb(i)) // SameRb
                        {
                            ret = false;
                            break;
                        }
                    }
                    else
                    {
                        ret = false;
                        break;
                    }
                }
            }
            return ret;
        }

        public void draw_Wiring_PowerLine()
        {
            int posX1 = 0;
            int posX2 = 0;
            int posY1 = 0;
            int posY2 = 0;
            string[] lst_brkr;
            // lst_MCA holds one MCA per row and is indexed by row below; Calc_DaishiWidth runs
            // first because gi_Daishi[0] fixes the bus x.
            double[] lst_MCA = get_RbMCAs(out lst_brkr);
            Calc_DaishiWidth();
            // Indoor horizontal lines sit this many pixels above the bottom of their row.
            int ghost = 20;

            // gi_WrngErr is set back to -1 at the start of every drawing pass.
            gi_WrngErr = -1;
            // rc true means this row starts a new total group; false means it only extends the
            // current group's vertical bus.
            bool rc = true;
            int end_idx = 0;
            string ps_MCA = "";
            // Remainder flag from the previous calc_IndoorMCA_Hr call. When it is 1, the next
            // group starts one row earlier and its label is raised.
            int pi_prvItm = 0;
            int pi_rmItem = 0;
            int pi_nextFlg = 0;
            int lo_ys = 0;
            // Set when any row's INDR_Type is 30001 or 30002; it is cleared first so the value
            // reflects only this pass.
            gb_IncludeDXK = false;
            int lastY;
            string ps_LN;
            int posX_Rb;
            int end_idxU;

            for (int i = 0; i < dtViwIndoor.Count; i++)
            {
                SizeF sfx;
                sfx = new SizeF();

                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["INDR_Type"].ToString()) == 30001
                    || ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["INDR_Type"].ToString()) == 30002)
                    gb_IncludeDXK = true;

                // posX1 is the right edge of the indoor unit; posX2 is the shared bus x, 30 px
                // right of gi_Daishi[0].
                posX1 = gi_BiasX + gi_BiasIndrX + g_IndrUnit[i].Width;
                posX2 = gi_BiasX + gi_Daishi[0] + 30;

                // E.g. gi_BiasY 50, gi_PHeight 60 and row 0 give 50 + 60 - 20 = 90.
                posY1 = gi_BiasY + gi_PHeight * (i + 1) - ghost;
                posY2 = posY1;

                //室内機 電源線
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["FutureFlag"].ToString()) == 0)
                {
                    // Only rows whose FutureFlag column is 0 get a power line and labels; other
                    // rows still take part in the grouping below.
                    _g.DrawLine(dashBluPen,
                        posX1, posY1,
                        posX2, posY2);
                    DXF_DashLine(posX1, posY1, posX2, posY2);
                    // eum_Amp.A.ToString() gives the enum member name, so an MCA of 3.5 becomes
                    // "3.50A".
                    ps_MCA = g_IndrUnit[i].MCA.ToString("0.00") + eum_Amp.A.ToString();

                    // A project flag of 0 means show. In WiringPline 0 mode only the MCA can
                    // appear; otherwise breaker and MCA combine. E.g. Breaker "20" with both shown
                    // gives "20A/3.50A".
                    string strDsp = "";
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["WiringPline"].ToString()) == 0)
                    {
                        strDsp = "";
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                        {
                            strDsp = ps_MCA;
                        }
                    }
                    else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                    {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                        {
                            strDsp = g_IndrUnit[i].Breaker + eum_Amp.A.ToString() + "/" + ps_MCA;
                        }
                        else
                        {
                            strDsp = g_IndrUnit[i].Breaker + eum_Amp.A.ToString();
                        }
                    }
                    else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                    {
                        strDsp = ps_MCA;
                    }
                    else
                    {
                        strDsp = "";
                    }
                    // An empty label becomes a space so MeasureString still returns a line height.
                    // sfx.Height is used later, at the bus start.
                    if (strDsp == "")
                        strDsp = " ";

                    sfx = _g.MeasureString(strDsp, g_fntX);
                    // Right-aligned to the bus and placed one text height above the power line.
                    int lx = posX2 - (int)sfx.Width;
                    int ly = posY1 - (int)sfx.Height;
                    _g.DrawString(strDsp, g_fntX, g_Brush,
                        lx, ly);
                    DXF_MLTEXT(strDsp, g_fntX, g_Brush, lx, ly);

                    //ケーブルサイズ
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["WiringPline"].ToString()) == 0)
                    {
                        strDsp = "";
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                        {
                            strDsp = g_IndrUnit[i].CableSize;
                        }
                    }
                    else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
                    {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                        {
                            strDsp = g_IndrUnit[i].PS + "/" + g_IndrUnit[i].CableSize;
                        }
                        else
                        {
                            strDsp = g_IndrUnit[i].PS;
                        }
                    }
                    else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                    {
                        strDsp = g_IndrUnit[i].CableSize;
                    }
                    else
                    {
                        strDsp = "";
                    }
                    // The cable label goes 2 px below the line. When it is empty, the width of the
                    // previous label is kept; the empty string draws nothing anyway.
                    ly = posY1 + 2;
                    if (strDsp != "")
                        sfx = _g.MeasureString(strDsp, g_fntX);
                    lx = posX2 - (int)sfx.Width;
                    _g.DrawString(strDsp, g_fntX, g_Brush,
                        lx, ly);
                    DXF_MLTEXT(strDsp, g_fntX, g_Brush, lx, ly);
                }

                int fst_idx = 0;
                // Group totals and the vertical bus are drawn only in WiringPline 0 mode.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["WiringPline"].ToString()) == 0)
                {
                    if (rc)
                    {
                        // After a remainder, the new group reaches back to include the previous
                        // row.
                        fst_idx = i;
                        if (pi_prvItm == 1)
                            fst_idx--;

                        int pi_next = 0;
                        // calc_IndoorMCA_Hr returns the last row of the group, the total MCA text,
                        // a remainder flag and a next flag. The g* fields record the latest group
                        // for the closing segments after the loop.
                        end_idx = calc_IndoorMCA_Hr(fst_idx, lst_MCA, pi_prvItm, out ps_MCA, out pi_rmItem, out pi_next);
                        gi_rmFstidx = fst_idx;
                        gi_rmLstidx = end_idx;
                        // If the end precedes the start, the row is skipped entirely. rc stays
                        // true, so the next row tries to start a group again.
                        if (fst_idx > end_idx)
                            continue;
                        gi_rmLstItem = pi_rmItem;

                        int pi_Hi = 0;
                        disp_total_value(i, posX2, pi_prvItm, gs_Braker, ps_MCA, gs_Ps2, out pi_Hi);

                        // The bus starts just below the total label. The y rule matches
                        // disp_total_value, so the two stay aligned whenever either one changes.
                        posY1 = gi_BiasY + gi_PHeight * i + gi_RCBiasY;
                        if (pi_prvItm == 1)
                            posY1 = gi_BiasY + gi_PHeight * i - gi_RCBiasY * 2;
                        posX1 = posX2 - 10;
                        posY1 += (int)sfx.Height;

                        // When the group ends on this row with no remainder and a positive MCA,
                        // the bus drops to 3 px above the row bottom, the same y as the Rb power
                        // line drawn below. Otherwise it ends at this row's indoor line.
                        if (end_idx == i && pi_rmItem == 0 && lst_MCA[i] > 0d)
                            posY2 = gi_BiasY + gi_PHeight * (i + 1) - 3;

                        _g.DrawLine(dashBluPen,
                            posX2, posY1,
                            posX2, posY2);
                        DXF_DashLine(posX2, posY1, posX2, posY2);
                        // lo_ys keeps the bus bottom so that continuing rows extend it from there.
                        lo_ys = posY2;

                        // Short tick from posX2-5 to posX2+10 marking the top of the group's bus.
                        _g.DrawLine(dashBluPen,
                            posX1 + 5, posY1,
                            posX1 + 20, posY1);
                        DXF_DashLine(posX1 + 5, posY1, posX1 + 20, posY1);

                        pi_prvItm = pi_rmItem;
                        pi_nextFlg = pi_next;
                        rc = false;
                        // pi_next 1 forces the next row to start a new group. If there is also a
                        // remainder here, the group began on this row and the MCA is positive, the
                        // next group is computed right away. Its stub and label are drawn one row
                        // down.
                        if (pi_next == 1)
                        {
                            rc = true;
                            if (pi_rmItem == 1 && lst_MCA[i] > 0d)
                            {
                                if (fst_idx == i)
                                {
                                    end_idx = calc_IndoorMCA_Hr(fst_idx, lst_MCA, pi_prvItm, out ps_MCA, out pi_rmItem, out pi_next);
                                    gi_rmFstidx = fst_idx;
                                    gi_rmLstidx = end_idx;
                                    gi_rmLstItem = pi_rmItem;

                                    posY2 = gi_BiasY + gi_PHeight * (i + 1) - 3;
                                    posY1 = posY2 - 6;
                                    _g.DrawLine(dashBluPen,
                                        posX2, posY1,
                                        posX2, posY2);
                                    DXF_DashLine(posX2, posY1, posX2, posY2);
                                    lo_ys = posY2;

                                    disp_total_value(i + 1, posX2, pi_prvItm, gs_Braker, ps_MCA, gs_Ps2, out pi_Hi);
                                    posY1 = gi_BiasY + gi_PHeight * (i + 1) - gi_RCBiasY * 2;
                                    posY1 += (int)sfx.Height;
                                    posX1 = posX2 - 10;

                                    _g.DrawLine(dashBluPen,
                                        posX1 + 5, posY1,
                                        posX1 + 20, posY1);
                                    DXF_DashLine(posX1 + 5, posY1, posX1 + 20, posY1);

                                    pi_prvItm = pi_rmItem;
                                    pi_nextFlg = pi_next;
                                }
                                // rc stays true only if the second calculation also asked for a
                                // new group.
                                if (pi_next != 1)
                                    rc = false;
                            }
                        }
                    }
                    else
                    {
                        // A continuing row extends the bus one full row height, or to this row's
                        // bottom-3 when the group ends here.
                        posY1 = lo_ys;
                        posY2 = posY1 + gi_PHeight;
                        if (end_idx == i && pi_rmItem == 0 && lst_MCA[i] > 0d)
                            posY2 = gi_BiasY + gi_PHeight * (i + 1) - 3;

                        _g.DrawLine(dashBluPen,
                            posX2, posY1,
                            posX2, posY2);
                        DXF_DashLine(posX2, posY1, posX2, posY2);
                        lo_ys = posY2;
                    }
                    // Reaching the group's last row makes the next row start a fresh group.
                    if (end_idx == i)
                        rc = true;
                }
            }

            // lastY is the final bus bottom and decides whether a closing drop is still needed.
            lastY = posY2;
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["WiringPline"].ToString()) == 0)
            {
                // A single-row last group with no remainder and positive MCA gets a drop from its
                // indoor line to the row's bottom-3, but only if the bus has not reached that
                // point yet.
                if (gi_rmFstidx == gi_rmLstidx)
                {
                    if (gi_rmLstItem == 0 && lst_MCA[gi_rmFstidx] > 0d && pi_nextFlg != 1)
                    {
                        posX1 = gi_BiasX + gi_Daishi[0] + 30;
                        posY1 = gi_BiasY + gi_PHeight * (gi_rmFstidx + 1) - ghost;
                        posY2 = gi_BiasY + gi_PHeight * (gi_rmFstidx + 1) - 3;
                        if (lastY < posY2)
                        {
                            _g.DrawLine(dashBluPen,
                                posX1, posY1,
                                posX1, posY2);
                            DXF_DashLine(posX1, posY1, posX1, posY2);
                        }
                    }
                }
                else if (gi_rmLstidx == dtViwIndoor.Count - 1)
                {
                    if (gi_rmLstItem == 0 && lst_MCA[gi_rmLstidx] > 0d)
                    {
                        posX1 = gi_BiasX + gi_Daishi[0] + 30;
                        posY1 = gi_BiasY + gi_PHeight * (gi_rmLstidx + 1) - ghost;
                        posY2 = gi_BiasY + gi_PHeight * (gi_rmLstidx + 1) - 3;
                        if (lastY < posY2)
                        {
                            _g.DrawLine(dashBluPen,
                                posX1, lastY,
                                posX1, posY2);
                            DXF_DashLine(posX1, posY1, posX1, posY2);
                        }
                    }
                    else if (gi_rmLstItem == 1 && lst_MCA[gi_rmLstidx] > 0d)
                    {
                        int pi_next = 0;
                        end_idx = calc_IndoorMCA_Hr(gi_rmLstidx, lst_MCA, gi_rmLstItem, out ps_MCA, out pi_rmItem, out pi_next);
                        posY2 = gi_BiasY + gi_PHeight * (gi_rmLstidx + 1) - 3;
                        posY1 = posY2 - 6;
                        _g.DrawLine(dashBluPen,
                            posX2, posY1,
                            posX2, posY2);
                        DXF_DashLine(posX2, posY1, posX2, posY2);

                        int pi_Hi = 0;
                        disp_total_value(gi_rmLstidx + 1, posX2, gi_rmLstItem, gs_Braker, ps_MCA, gs_Ps2, out pi_Hi);
                        posY1 = gi_BiasY + gi_PHeight * (gi_rmLstidx + 1) - gi_RCBiasY * 2;
                        // A fixed 5 px offset is used here instead of the text height that the
                        // in-loop version adds.
                        posY1 += 5;
                        posX1 = posX2 - 10;

                        _g.DrawLine(dashBluPen,
                            posX1 + 5, posY1,
                            posX1 + 20, posY1);
                        DXF_DashLine(posX1 + 5, posY1, posX1 + 20, posY1);
                    }
                }
            }

            // Supply phase label; Destination 2 switches it to "L1,L2".
            ps_LN = "L.N";
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString()) == 2)
                ps_LN = "L1,L2";

            // Each Rb power line runs from just left of gi_BiasX to the bus x, at the row's
            // bottom-3 where group buses end.
            posX_Rb = gi_BiasX - 10;
            posX2 = gi_BiasX + gi_Daishi[0] + 30;
            // Loops over g_RbUnit but indexes g_IndrUnit and lst_MCA with the same i, so those
            // arrays must be at least as long.
            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                posX1 = posX_Rb;
                posY1 = gi_BiasY + gi_PHeight * (i + 1) - 3;
                posY2 = posY1;

                // Only RBinfo 0 or 2 rows that still have a model are drawn. draw_Wiring_Rb sets
                // RbModel to -1 for disabled Rbs.
                if (g_RbUnit[i].RBinfo == 0 || g_RbUnit[i].RBinfo == 2)
                {
                    if (g_RbUnit[i].RbModel != -1)
                    {
                        _g.DrawLine(dashBluPen,
                            posX1, posY1,
                            posX2, posY2);
                        DXF_DashLine(posX1, posY1, posX2, posY2);
                        // Default double formatting is used, so 3.5 shows as "3.5A", unlike the
                        // "0.00" indoor labels.
                        ps_MCA = lst_MCA[i] + eum_Amp.A.ToString();

                        // The same show-flag rules as the indoor label. When dsp_Breaker is
                        // nonzero and dsp_MCA is 0, the plain MCA text remains.
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["WiringPline"].ToString()) == 0)
                        {
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) != 0)
                            {
                                ps_MCA = "";
                            }
                        }
                        else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                        {
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                            {
                                ps_MCA = g_RbUnit[i].Breaker + eum_Amp.A.ToString() + "/" + ps_MCA;
                            }
                            else
                            {
                                ps_MCA = g_RbUnit[i].Breaker + eum_Amp.A.ToString();
                            }
                        }
                        else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) != 0)
                        {
                            ps_MCA = "";
                        }

                        SizeF sfx = _g.MeasureString(ps_MCA, g_fntX);

                        // The labels sit 5 px right of the indoor unit's right edge, above and
                        // below the Rb line.
                        posX1 = gi_BiasX + gi_BiasIndrX + g_IndrUnit[i].Width + 5;
                        posY2 = posY1 - ((int)sfx.Height);
                        _g.DrawString(ps_MCA, g_fntX, g_Brush,
                            posX1, posY2);
                        DXF_MLTEXT(ps_MCA, g_fntX, g_Brush, posX1, posY2);

                        //ケーブルサイズ
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["WiringPline"].ToString()) == 0)
                        {
                            ps_MCA = "";
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                            {
                                ps_MCA = g_RbUnit[i].CableSize;
                            }
                        }
                        else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
                        {
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                            {
                                ps_MCA = g_RbUnit[i].PS + "/" + g_RbUnit[i].CableSize;
                            }
                            else
                            {
                                ps_MCA = g_RbUnit[i].PS;
                            }
                        }
                        else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                        {
                            ps_MCA = g_RbUnit[i].CableSize;
                        }
                        else
                        {
                            ps_MCA = "";
                        }
                        _g.DrawString(ps_MCA, g_fntX, g_Brush,
                            posX1, posY1 + 2);
                        DXF_MLTEXT(ps_MCA, g_fntX, g_Brush, posX1, posY1 + 2);

                        // "L.N"/"L1,L2" is right-aligned 2 px left of the line start, above it.
                        sfx = _g.MeasureString(ps_LN, g_fntX);
                        posX1 = posX_Rb - ((int)sfx.Width) - 2;
                        posY2 = posY1 - ((int)sfx.Height);
                        _g.DrawString(ps_LN, g_fntX, g_Brush,
                            posX1, posY2);
                        DXF_MLTEXT(ps_LN, g_fntX, g_Brush, posX1, posY2);
                    }
                }
            } // for

            // Draw outdoor power line
            end_idxU = draw_Outdr_PowerLine_Hr();
            // draw_Outdr_PowerLine_Hr returns the y below the outdoor cable blocks, and the
            // explanation is placed there.
            Power_Line_explanation(end_idxU);
        }

        /// <summary>
        /// 合計値(ブレーカー/MCA/電源)を表示
        /// </summary>
        /// <returns>表示開始Y座標</returns>
        private int disp_total_value(int pi_idx, int pi_posX2, int pi_prvItem,
            string ps_Braker, string ps_MCA, string ps_Ps2,
            out int pi_Hi)
        {
            string strf = ps_Braker;
            SizeF sf = _g.MeasureString(strf, g_fntX);

            // posX centres the breaker text on the bus. All three lines are then drawn at posX+20.
            int posX = pi_posX2 - (int)(sf.Width / 2);

            // Raised by three gi_RCBiasY steps when the previous group left a remainder, matching
            // the caller's bus start.
            int posY = gi_BiasY + gi_PHeight * pi_idx + gi_RCBiasY;
            if (pi_prvItem == 1)
                posY = gi_BiasY + gi_PHeight * pi_idx - gi_RCBiasY * 2;

            int posY2 = posY;
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
            {
                _g.DrawString(strf, g_fntX, g_Brush,
                    posX + 20, posY);
                DXF_MLTEXT(strf, g_fntX, g_Brush, posX + 20, posY);
            }

            strf = ps_MCA + eum_Amp.A.ToString();
            pi_Hi = (int)sf.Height;
            // Fixed line pitch of one text height less 2, e.g. height 14 gives offsets 0, 12 and
            // 24. A hidden line still keeps its slot, so a gap is left.
            int j = pi_Hi - 2;
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
            {
                _g.DrawString(strf, g_fntX, g_Brush,
                    posX + 20, posY + j);
                DXF_MLTEXT(strf, g_fntX, g_Brush, posX + 20, posY + j);
            }
            strf = ps_Ps2;
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
            {
                _g.DrawString(strf, g_fntX, g_Brush,
                    posX + 20, posY + j * 2);
                DXF_MLTEXT(strf, g_fntX, g_Brush, posX + 20, posY + j * 2);
            }

            // Returns the label's top y. pi_Hi reports the text height.
            return posY2;
        }

        /// <summary>
        /// 室外機 ケーブル表示
        /// </summary>
        /// <returns>次の描画開始Y座標</returns>
        private int draw_Outdr_PowerLine_Hr()
        {
            // Each outdoor component takes a 60 px block. Text sits 5 px left of the lines' right
            // end, and cable text starts at x 20.
            int pi_height = 60;
            int pi_space_x = 5, pi_space_y = 20;
            int pi_biasX = gi_OutDrBiasX;

            int pi_biasY = 0;
            DataTable dtOutDRumcDB;
            // One row per component of gs_OutDR_Model; count drives the loop and the starting y.
            dtOutDRumcDB = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombineName(gs_OutDR_Model);
            int count = dtOutDRumcDB.Rows.Count;

            // The blocks start 75 px below the outdoor units, which occupy gi_OutrBitwn per
            // component.
            pi_biasY = gi_OutDrBiasY + gi_OutrBitwn * count + 75;
            DataView dtUMCDBview = new DataView(dtOutDRumcDB);
            // Sorting by Conpo_No makes view row i pair with gLst_WrngOutrs[i]. That list must
            // follow the same order and hold at least count entries.
            dtUMCDBview.Sort = "Conpo_No";

            for (int i = 0; i < count; i++)
            {
                int posY = pi_biasY + i * pi_height;
                // The MCA comes from the combine table, while MFA, cable size and supply come from
                // gLst_WrngOutrs.
                string conKW = dtUMCDBview[i]["MCA"].ToString() + eum_Amp.A.ToString();
                SizeF fsize = _g.MeasureString(conKW, g_fntX);
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                        conKW = gLst_WrngOutrs[i]["MFA"].ToString() + eum_Amp.A.ToString() + "/" + conKW;
                    else
                        conKW = gLst_WrngOutrs[i]["MFA"].ToString() + eum_Amp.A.ToString();
                }
                else
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) != 0)
                        conKW = "";
                }
                SizeF fsize1 = _g.MeasureString(conKW, g_fntX);
                int way_posY;
                // Right-aligned to end 5 px left of pi_biasX, 8 px into the block.
                int posX1 = (pi_biasX - (int)fsize1.Width) - pi_space_x;
                way_posY = posY + 8;
                _g.DrawString(conKW, g_fntX, g_Brush,
                    posX1, way_posY);
                DXF_MLTEXT(conKW, g_fntX, g_Brush, posX1, way_posY);
                // Re-measured only when non-empty, so an empty label still spaces the lines by the
                // MCA text height.
                if (conKW != "")
                    fsize = _g.MeasureString(conKW, g_fntX);

                //ケーブルサイズ
                int zz = (int)fsize.Height;
                string cableKW = "";
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                {
                    cableKW = gLst_WrngOutrs[i]["Cable_Size"].ToString();
                }
                int aaa = way_posY + zz;
                int bbb = pi_space_y;
                // Cable text longer than 6 characters wraps after the first 7: a 10-character
                // value draws 7 characters, then the remaining 3 one line lower.
                if (cableKW.Length < 7) //改行
                {
                    conKW = cableKW;
                    _g.DrawString(conKW, g_fntX, g_Brush,
                        bbb, aaa);
                    DXF_MLTEXT(conKW, g_fntX, g_Brush, bbb, aaa);
                }
                else
                {
                    conKW = cableKW.Substring(0, 7);
                    _g.DrawString(conKW, g_fntX, g_Brush,
                        bbb, aaa);
                    DXF_MLTEXT(conKW, g_fntX, g_Brush, bbb, aaa);
                    conKW = cableKW.Substring(7);
                    aaa = aaa + zz;
                    _g.DrawString(conKW, g_fntX, g_Brush,
                        bbb, aaa);
                    DXF_MLTEXT(conKW, g_fntX, g_Brush, bbb, aaa);
                }

                int posX = 5;

                // The dashed cable line runs from x 5 to pi_biasX+5, just under the breaker/MCA
                // text.
                way_posY = way_posY + (int)fsize.Height - 1;

                _g.DrawLine(dashBluPen,
                    posX, way_posY,
                    pi_biasX + 5, way_posY);
                DXF_DashLine(posX, way_posY, pi_biasX + 5, way_posY);
                //電源種別
                conKW = gs_L1L2L3N;
                // The phase name and the supply are stacked one text height apart in the smaller
                // g_fnt7 font, right of the line end.
                posY = posY + System.Convert.ToInt32(fsize.Height);

                _g.DrawString(conKW, g_fnt7, g_Brush,
                    pi_biasX + 18, posY + System.Convert.ToInt32(fsize.Height) - 1);
                DXF_MLTEXT(conKW, g_fnt7, g_Brush,
                    pi_biasX + 18, posY + System.Convert.ToInt32(fsize.Height) - 1);
                posY = posY + System.Convert.ToInt32(fsize.Height);

                //電源
                conKW = gLst_WrngOutrs[i]["PS"].ToString();
                _g.DrawString(conKW, g_fnt7, g_Brush,
                    pi_biasX + 18, posY + System.Convert.ToInt32(fsize.Height) - 1);
                DXF_MLTEXT(conKW, g_fnt7, g_Brush,
                    pi_biasX + 18, posY + System.Convert.ToInt32(fsize.Height) - 1);
            }//End of for 
            // The return value uses gi_OutdrNos rather than count. E.g. gi_OutDrBiasY 100,
            // gi_OutrBitwn 150 and count 2 give 475, then +60*2+20 gives 615 when gi_OutdrNos is
            // 2.
            pi_biasY = gi_OutDrBiasY + gi_OutrBitwn * count + 75;
            pi_biasY += (pi_height * gi_OutdrNos) + 20;
            return pi_biasY;

        }

        public void draw_Wiring_Rb()
        {
            // Loops over g_IndrUnit but indexes g_RbUnit, so g_RbUnit must be at least as long.
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                if (g_RbUnit[i].RBinfo == 0 || g_RbUnit[i].RBinfo == 2 || g_RbUnit[i].RBinfo == 3 || g_RbUnit[i].RBinfo == 4)
                {
                    _PipeDia pipeD = new _PipeDia();
                    bool isEnable = true;
                    // draw_RbUnit returns the model name. When it reports the Rb as disabled, the
                    // name is cleared and RbModel is set to -1, which makes draw_Wiring_PowerLine
                    // skip that row.
                    pipeD.SP_Model = draw_RbUnit(g_RbUnit[i].RBinfo, //rb行
                        i,
                        out isEnable);
                    if (isEnable == false)
                    {
                        pipeD.SP_Model = "";
                        g_RbUnit[i].RbModel = -1;
                    }
                    g_RbUnit[i].PipeDiameter = pipeD;

                    // Capacity key matching draw_RbUnit's index: RBinfo 0 gives "1", 2 gives "4",
                    // 3 gives "8" and 4 gives "12".
                    string ps_capa = "1";
                    if (g_RbUnit[i].RBinfo > 1)
                        ps_capa = ((g_RbUnit[i].RBinfo - 1) * 4).ToString();
                    else if (g_RbUnit[i].RBinfo == 0)
                        ps_capa = "1";
                    else
                        continue;

                    // When a row is found, the cable size, breaker (MFA) and supply are stored for
                    // the Rb labels in draw_Wiring_PowerLine. When it is null, earlier values are
                    // kept.
                    DataRow rw = CFW.get_Wiring_Project_Power(14, Utils._Series, ps_capa, g_RbUnit[i].RbModel.ToString()); //室内接続配線 MCB
                    if (rw != null)
                    {
                        g_RbUnit[i].CableSize = rw["Cable_Size"].ToString();
                        g_RbUnit[i].Breaker = rw["MFA"].ToString();
                        g_RbUnit[i].PS = rw["PS"].ToString();
                    }
                }
            }
        }

        private int get_RbHeight(int pi_Rbinfo)
        {
            // RBinfo 2 is three stacked single heights with 5 px gaps, e.g. 40 gives (40+5)*3-5 =
            // 130; every other value keeps the single height.
            int ret = gi_Rbheight;
            if (pi_Rbinfo == 2)
                ret = (gi_Rbheight + 5) * 3 - 5;
            return ret;
        }

        /// <summary>
        /// Rbユニットを描画し、Rb形名を返す
        /// </summary>
        /// <param name="pi_Rbinfo">RBinfo値 eum_RbRcUnit.RBinfo</param>
        /// <param name="pi_Index">Rb行</param>
        /// <param name="pi_Enable">有効なRbか</param>
        /// <returns>Rb形名</returns>
        private string draw_RbUnit(int pi_Rbinfo, int pi_Index, out bool pi_Enable)
        {
            pi_Enable = true;
            string ret = "";
            bool isFuture = true;
            int ind = 1;
            int wid = gi_Rbwidth;
            int hgt = get_RbHeight(pi_Rbinfo);

            // RBinfo n > 1 maps to (n-1)*4, 0 maps to 1, and 1 or negative values map to 0 before
            // the lookup.
            if (pi_Rbinfo > 1)
                ind = (pi_Rbinfo - 1) * 4;
            else if (pi_Rbinfo == 0)
                ind = 1;
            else
                ind = 0;

            // x-pos = U1
            int posX = gi_BiasX - wid - 10;
            // The box's right edge sits 10 px left of gi_BiasX, and its top 5 px below the row
            // top.
            int posY = gi_BiasY + gi_PHeight * pi_Index + 5;

            // The lookup uses the series, outdoor type, index and this row's gd_Rbcapa; only the
            // first result row is used.
            DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.get_M_RbUnit(Utils._Series,
                Utils._dtRowOutdoor["Outdr_Type"].ToString(),
                ind,
                gd_Rbcapa[pi_Index],
                0);
            bool isSelectable;
            if (dt.Rows.Count > 0)
            {
                // write Rb_Model
                string ts = "";
                DataView view = new DataView(dt);
                // The Brand preference picks the model column: 0 uses F, 1 uses G, and anything
                // else uses X.
                switch (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()))
                {
                    case 0:
                        ts = view[0]["Rb_Model_F"].ToString();
                        break;
                    case 1:
                        ts = view[0]["Rb_Model_G"].ToString();
                        break;
                    default:
                        ts = view[0]["Rb_Model_X"].ToString();
                        break;
                }
                _g.DrawString(ts, g_fntX, g_Brush, posX + 2, posY + 2);
                DXF_MLTEXT(ts, g_fntX, g_Brush, posX + 2, posY + 2);
                ret = ts;

                //drawing Rb unit
                int pictHi = gi_RbImgHeight;
                // Keeps a 4:3 image, e.g. height 60 gives width 80.
                int pictWi = pictHi * 100 / 75;
                Size sz = new Size(pictWi, pictHi);
                string ps_FileName = dt.Rows[0]["Pict_FileName"].ToString();
                Image img = CM.get_IndoorBigPictureImage(ps_FileName) as Image;

                isFuture = true;
                // With gb_ReportVRF set and no real indoor unit on this row, the image is drawn
                // only if Preference_Future allows it.
                if (gb_ReportVRF && !HasRealIndoor_SameRb(pi_Index))
                    isFuture = CM.Preference_Future(gb_ReportVRF);

                if (isFuture && img != null)
                    _g.DrawImage(img, posX + 2, posY + 2, sz.Width, sz.Height);

                //save result
                g_RbUnit[pi_Index].RbModel = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[0]["Rb_model"].ToString());
            }

            isFuture = true;
            isSelectable = false;
            // Bluepen[0] is shared, so its dash style is set here and put back to Solid after the
            // outline is drawn.
            Bluepen[0].DashStyle = DashStyle.Solid;

            // An RBinfo 0 Rb without a real indoor unit is marked disabled, outlined dashed and
            // selectable in the DXF. Its outline is hidden entirely when Preference_Future returns
            // false.
            if (pi_Rbinfo == 0 && !HasRealIndoor_SameRb(pi_Index))
            {
                pi_Enable = false;
                Bluepen[0].DashStyle = DashStyle.Dash;
                isSelectable = true;
                if (CM.Preference_Future(gb_ReportVRF) == false)
                    isFuture = false;
            }

            if (isFuture)
            {
                _g.DrawRectangle(Bluepen[0], posX, posY, wid, hgt);
                DXF_Rectangle(posX, posY, wid, hgt, isSelectable);
            }
            // set back to original dash style
            Bluepen[0].DashStyle = DashStyle.Solid;

            // Returns an empty string when the lookup found no row.
            return ret;
        }

    }// end Class
}// end Namespace
