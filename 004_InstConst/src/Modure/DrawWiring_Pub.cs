/*
 * Draws the wiring of the indoor-unit diagram onto _g, and repeats each line and text through the
 * DXF_* calls at the same coordinates. Positions come from the gi_Bias* fields, unit and RC sizes,
 * and a row index times gi_PHeight. RC checks write error codes into gi_WrngErr, and no method
 * here resets it. Check_RCNos_SmlML reads gi_WrngErr to pick a blue or red pen. The Is_* checks
 * scan g_IndrUnit and g_RbUnit by RC group, and rely on RBMultiInfo having been filled by
 * Set_RbMultInfo.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Inst_Const.CustomTool;

namespace Inst_Const.Modure
{
    public partial class DrawWiring
    {
        /// <summary>
        /// Draws branch row pi_bri with up to three indoor slots from p_IndrInfo; a slot whose
        /// index is 0 is empty and skipped. Each present slot gets a cable line with its cable-size
        /// label, an RC line when RcType[0] is set, and an L-shaped line when RcType[1] is set. It
        /// also adds its model's MCA to the row total. Slot data comes from consecutive g_IndrUnit
        /// entries starting at pi_idx. The return value is pi_idx plus the number of present slots.
        /// </summary>
        public int draw_eachIndoorWire_FM(int pi_bri, int pi_idx, _IndrInfo[] p_IndrInfo, Size p_BrnchSize, Pen p_pen, int pi_BranchType)
        {
            string strCbl = "";
            int iendidx = pi_idx;

            int iwidth = p_BrnchSize.Width;
            int iheight = p_BrnchSize.Height;
            int ihalf = 12;

            int x = gi_BiasX + gi_BiasIndrX + iwidth;
            // Rows stack at iheight + 2 pixels apart; for example, row 2 with height 100 starts
            // 204 below gi_BiasY.
            int y = gi_BiasY + (iheight + 2) * pi_bri;

            double dMCA = 0;

            int ix, ix2;
            int ix3 = x + 50;

            int iy3, iy3_cltr, iy3_str;
            string strTxt;
            SizeF sizF;

            for (int i = 0; i < 3; i++)
            {
                if (p_IndrInfo[i].index != 0)
                {
                    iy3 = y + ihalf + gi_PHeight * i;
                    // Sizes are always taken from the unit at pi_idx, while cable sizes and RC
                    // types come from iendidx, which advances with each present slot.
                    iy3_cltr = iy3 + (g_IndrUnit[pi_idx].Height - 6);

                    _g.DrawLine(p_pen, x, iy3_cltr, ix3, iy3_cltr);
                    DXF_Wiring(x, iy3_cltr, ix3, iy3_cltr);

                    // A dsp_Cable of 0 shows the label. Any other value draws an empty string, so
                    // the measuring and placement still run.
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                        strCbl = g_IndrUnit[iendidx].CableSize;
                    else
                        strCbl = "";

                    sizF = _g.MeasureString(strCbl, g_fntX);

                    iy3_str = iy3_cltr - (int)sizF.Height - 2;
                    _g.DrawString(strCbl, g_fntX, g_Brush, (float)(x + 5), (float)iy3_str);

                    DXF_MLTEXT(strCbl, g_fntX, g_Brush, x + 5, iy3_str);

                    ix = ix3 + g_IndrUnit[pi_idx].Width;
                    ix2 = ix + 50;
                    iy3_str = iy3 + g_RCUnit[0, pi_idx].Height / 2;
                    // Remocon
                    if (g_IndrUnit[iendidx].RcType[0] != 0)
                    {
                        _g.DrawLine(p_pen, ix, iy3_str, ix2, iy3_str);
                        DXF_Wiring(ix, iy3_str, ix2, iy3_str);
                    }
                    else if (!gb_NoRc_Permit)
                    {
                        // A unit with no first RC sets -611, unless gb_NoRc_Permit allows it.
                        gi_WrngErr = -611;
                    }

                    if (g_IndrUnit[iendidx].RcType[1] != 0)
                    {
                        // The second RC line drops by one RC height from 20 pixels left of the
                        // first line's end, then runs right to the same end x.
                        ix = ix2 - 20;
                        int iy4 = iy3_str + g_RCUnit[0, pi_idx].Height;
                        _g.DrawLine(p_pen, ix, iy3_str, ix, iy4);
                        DXF_Wiring(ix, iy3_str, ix, iy4);
                        iy3_str = iy4;
                        _g.DrawLine(p_pen, ix, iy4, ix2, iy4);
                        DXF_Wiring(ix, iy4, ix2, iy4);
                    }

                    dMCA += ClsSTC_GLB.STC_GLB.mgo_Dba.get_MCA(p_IndrInfo[i].INDR_Model);
                    iendidx++;
                }
            }

            // The dashed line sits left of the indoor column, and iy3 is reused here as an x
            // coordinate. Its height is 16 steps of iheight / 18 in integer maths; for example,
            // height 100 gives 5 per step and an offset of 80.
            ix = iheight / 18;
            iy3 = gi_BiasX + gi_BiasIndrX - 70;
            iy3_cltr = y + ix * 16;

            _g.DrawLine(dashBluPen, iy3, iy3_cltr, iy3 + 70, iy3_cltr);
            DXF_DashLine(iy3, iy3_cltr, iy3 + 70, iy3_cltr);

            // The row total adds the branch box's own MCA to the MCA of the slot models.
            dMCA = dMCA + g_BranchBox[pi_bri].MCA;

            strTxt = "";

            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                {
                    // Flags of 0 mean show. With both shown, Breaker "20" and a total of 3.5 give
                    // "20A/3.5A", since eum_Amp.A.ToString() yields the member name. The total is
                    // written as unformatted double text.
                    strTxt = g_BranchBox[pi_bri].Breaker + eum_Amp.A.ToString() + "/" + dMCA.ToString() + eum_Amp.A.ToString();
                }
                else
                {
                    strTxt = g_BranchBox[pi_bri].Breaker + eum_Amp.A.ToString();
                }
            }
            else
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                {
                    strTxt = dMCA.ToString() + eum_Amp.A.ToString();
                }
                else
                {
                    strTxt = "";
                }
            }

            sizF = _g.MeasureString(strTxt, g_fntX);
            iy3_str = iy3_cltr - (int)sizF.Height;

            _g.DrawString(strTxt, g_fntX, g_Brush, (float)iy3, (float)iy3_str);

            DXF_MLTEXT(strTxt, g_fntX, g_Brush, iy3, iy3_str);

            strTxt = "";

            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
            {
                strTxt = g_BranchBox[pi_bri].CableSize;
            }
            else
            {
                strTxt = "";
            }
            // The cable size goes just below the dashed line, while the breaker/MCA text sits
            // above it.
            iy3_str = iy3_cltr + 2;
            _g.DrawString(strTxt, g_fntX, g_Brush, (float)(iy3 + 10), (float)iy3_str);

            DXF_MLTEXT(strTxt, g_fntX, g_Brush, iy3 + 10, iy3_str);

            return iendidx;
        }
        /// <summary>
        /// Sets -611 if any unit has no first RC while gb_NoRc_Permit is false. It never clears the
        /// code when every unit has one.
        /// </summary>
        private void Check_Has_Remocon_FM()
        {
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].RcType[0] == 0)
                {
                    if (!gb_NoRc_Permit)
                    {
                        gi_WrngErr = -611;
                    }
                }
            }
        }

        /// <summary>
        /// Starts at row pi_Idx and follows getSameRCGrNextIndoorIndex through the RC group. Each
        /// pair of consecutive members is linked by a bracket: a slant out to x2, a vertical run,
        /// and a slant back. pi_WrDan moves x2 right by gi_LnBiasX per lane, so the brackets of
        /// different groups can sit side by side. When pb_RCLine is set, every visited row, the
        /// last one included, also gets its RC wire.
        /// </summary>
        public void draw_eachWiring(int pi_Idx, Pen p_pen, int pi_WrDan, bool pb_RCLine)
        {
            int x = gi_BiasX + gi_BiasIndrX + g_IndrUnit[0].Width;
            int x2 = 0;
            int y = gi_BiasY + gi_RCBiasY;
            int y2, y3;

            int iy2 = pi_Idx;

            bool bj = true;

            while (bj == true)
            {
                if (pb_RCLine == true)
                {
                    draw_eachRCWire(iy2, p_pen);
                }

                x2 = x + 4 + gi_LnBiasX * pi_WrDan;

                bj = false;

                int iend = getSameRCGrNextIndoorIndex(iy2);

                if (iend >= 0)
                {
                    y2 = y + gi_PHeight * iy2;
                    y3 = y2 + gi_LnBiasY;
                    _g.DrawLine(p_pen, x, y2, x2, y3);
                    DXF_Wiring(x, y2, x2, y3);
                    // Example: from row 1 to row 3 with gi_PHeight 100 and gi_LnBiasY 10, the
                    // bracket goes from y+100 to y+110, down to y+290, and back to y+300. It ends
                    // exactly on row 3.
                    y2 = y3 + gi_PHeight * (iend - iy2) - (gi_LnBiasY * 2);
                    _g.DrawLine(p_pen, x2, y3, x2, y2);
                    DXF_Wiring(x2, y3, x2, y2);
                    y3 = y2 + gi_LnBiasY;
                    _g.DrawLine(p_pen, x2, y2, x, y3);
                    DXF_Wiring(x2, y2, x, y3);

                    iy2 = iend;

                    bj = true;
                }
            }
        }


        /// <summary>
        /// Runs only when gi_SmlMLFlag is 2. Every row is then joined to the next with the same
        /// bracket shape on a single lane, whatever their RC group. The last row gets no bracket.
        /// </summary>
        public void draw_eachWiring_SmlML(Pen p_pen, bool pb_RCLine)
        {
            if (gi_SmlMLFlag != 2)
            {
                return;
            }

            int x = gi_SmlBiasX + gi_BiasX + gi_Pwidth + gi_IndrBoxWidth;
            int x2 = 0;
            int y = gi_BiasY + gi_RCBiasY;
            int y2, y3;

            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                if (pb_RCLine == true)
                {
                    draw_eachRCWire_ML(i, p_pen);
                }

                if (i < g_dtViwIndr.Count - 1)
                {
                    x2 = x + 4 + gi_LnBiasX;

                    int iend = i + 1;

                    y2 = y + gi_PHeight * i;
                    y3 = y2 + gi_LnBiasY;
                    _g.DrawLine(p_pen, x, y2, x2, y3);
                    DXF_Wiring(x, y2, x2, y3);
                    y2 = y3 + gi_PHeight * (iend - i) - (gi_LnBiasY * 2);
                    _g.DrawLine(p_pen, x2, y3, x2, y2);
                    DXF_Wiring(x2, y3, x2, y2);
                    y3 = y2 + gi_LnBiasY;
                    _g.DrawLine(p_pen, x2, y2, x, y3);
                    DXF_Wiring(x2, y2, x, y3);
                }
            }
        }


        /// <summary>
        /// Runs only when gi_SmlMLFlag is 2, and checks RC group 1. No RC at all sets -611. More
        /// than two RCs with a positive LineNos stores that count as the error. The wiring is drawn
        /// blue only when gi_WrngErr is -1, so an error set earlier elsewhere also turns it red.
        /// </summary>
        public void Check_RCNos_SmlML()
        {
            if (gi_SmlMLFlag != 2)
            {
                return;
            }

            int iMlt = 0;
            int ire1 = get_RCGrRCNos(1, out iMlt);
            if (ire1 == 0)
            {
                gi_WrngErr = -611;
            }
            else if (iMlt > 2)
            {
                gi_WrngErr = iMlt;
            }
            if (gi_WrngErr == -1)
            {
                draw_eachWiring_SmlML(new Pen(Color.Blue, 2), true);
            }
            else
            {
                draw_eachWiring_SmlML(new Pen(Color.Red, 2), true);
            }
        }

        /// <summary>
        /// Draws a unit's RC lines from the right edge of the indoor unit. The first RC is drawn
        /// only when its M_RCType row has LineNos above 0, and a missing row counts as 0.
        /// </summary>
        public void draw_eachRCWire(int pi_idx, Pen p_pen)
        {
            int ix = gi_BiasX + gi_BiasIndrX + g_IndrUnit[pi_idx].Width;
            int ix2 = gi_BiasX + gi_Pwidth - gi_RCBiasX - g_RCUnit[0, pi_idx].Width + 20;
            int iy = gi_BiasY + gi_PHeight * pi_idx + gi_RCBiasY;
            int iy2 = iy;

            // RC1
            if (g_IndrUnit[pi_idx].RcType[0] != 0)
            {
                using (DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("M_RCType", "", string.Format(" WHERE RC_Type={0}", g_IndrUnit[pi_idx].RcType[0])))
                {
                    if (Convert.ToInt32((dt.Rows.Count == 0 ? 0 : dt.Rows[0]["LineNos"])) > 0)
                    {
                        _g.DrawLine(p_pen, ix, iy, ix2, iy2);
                        DXF_Wiring(ix, iy, ix2, iy2);

                        ix = ix2;
                        iy2 = iy2 + 20;
                        // ix has just been moved to ix2, so this segment is the 20-pixel vertical
                        // drop.
                        _g.DrawLine(p_pen, ix, iy, ix2, iy2);
                        DXF_Wiring(ix, iy, ix2, iy2);
                    }
                }
            }

            // RC2
            if (g_IndrUnit[pi_idx].RcType[1] != 0)
            {
                // The second RC line starts from ix and iy2 where the first RC left them. If the
                // first RC was drawn, the line slants down from the drop point. If not, it starts
                // level at the unit edge.
                ix2 = ix2 + g_RCUnit[0, pi_idx].Width + 10;

                _g.DrawLine(p_pen, ix, iy, ix2, iy2);
                DXF_Wiring(ix, iy, ix2, iy2);

                ix = ix2;
                iy2 = iy2 + 20;
                _g.DrawLine(p_pen, ix, iy, ix2, iy2);
                DXF_Wiring(ix, iy, ix2, iy2);
            }
        }

        /// <summary>
        /// Multi-line layout. The first RC is a horizontal line of gi_RCBiasX from the indoor box
        /// column. The second RC is a vertical line from 20 pixels before that end, down to the
        /// lower part of the row, then a short run back to the end x. A missing first RC sets -611
        /// only when gi_SmlMLFlag is not 2 and gb_NoRc_Permit is false.
        /// </summary>
        public void draw_eachRCWire_ML(int pi_idx, Pen p_pen)
        {
            int ix = gi_SmlBiasX + gi_BiasX + gi_Pwidth + gi_IndrBoxWidth;
            int ix2 = ix + gi_RCBiasX;
            int iy = gi_BiasY + gi_PHeight * pi_idx + g_RCUnit[0, pi_idx].Height / 2 - 2;
            int iy2 = iy;

            // RC1
            if (g_IndrUnit[pi_idx].RcType[0] != 0)
            {
                using (DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("M_RCType_Mlt", "", ""))
                {
                    _g.DrawLine(p_pen, ix, iy, ix2, iy2);
                    DXF_Wiring(ix, iy, ix2, iy2);
                }
            }
            else if(gi_SmlMLFlag != 2)
            {
                if (!gb_NoRc_Permit)
                {
                    gi_WrngErr = -611;
                }
            }

            // RC2
            if (g_IndrUnit[pi_idx].RcType[1] != 0)
            {
                ix = ix2 - 20;
                // The lower end is measured up from the next row's top by gi_IndoorBoxSpace, half
                // the second RC's height, and 2 pixels. This matches how iy is offset by half the
                // first RC's height from the top.
                iy2 = gi_BiasY + gi_PHeight * (pi_idx + 1) - gi_IndoorBoxSpace - (g_RCUnit[1, pi_idx].Height / 2) - 2;

                // Vertical
                _g.DrawLine(p_pen, ix, iy, ix, iy2);
                DXF_Wiring(ix, iy, ix, iy2);

                iy = iy2;
                _g.DrawLine(p_pen, ix, iy, ix2, iy2);
                DXF_Wiring(ix, iy, ix2, iy2);
            }
        }

        /// <summary>
        /// Paints over one unit's remote wiring in white along the path that draw_eachRCWire
        /// draws for the first remote.
        /// </summary>
        public void Erase_eachRCWire(int pi_idx)
        {
            // Uses the same start coordinates as draw_eachRCWire, so the white strokes land on the
            // first RC's horizontal run and drop. Only the screen graphics are painted; there is
            // no DXF call.
            Pen pen_Wht = Whitepen[2];

            int ix = gi_BiasX + gi_BiasIndrX + g_IndrUnit[pi_idx].Width;
            int ix2 = gi_BiasX + gi_Pwidth - gi_RCBiasX - g_RCUnit[0, pi_idx].Width + 20;
            int iy = gi_BiasY + gi_PHeight * pi_idx + gi_RCBiasY;
            int iy2 = iy;

            _g.DrawLine(pen_Wht, ix, iy, ix2, iy2);
            ix = ix2;
            iy2 = iy + 20;
            _g.DrawLine(pen_Wht, ix, iy, ix, iy2);
            iy = iy2;
            _g.DrawLine(pen_Wht, ix, iy2, ix2, iy2);
        }

        /// <summary>
        /// Counts RC slots (RcType above 0) across all units of group pi_RCGr. In pi_WiredRCGrNos
        /// it counts how many of those have an M_RCType row with LineNos above 0. A group number of
        /// 0 or below returns 0 for both.
        /// </summary>
        private int get_RCGrRCNos(int pi_RCGr, out int pi_WiredRCGrNos)
        {
            int iret = 0;
            pi_WiredRCGrNos = 0;
            if (pi_RCGr > 0)
            {
                for (int ix = 0; ix < dtViwIndoor.Count; ix++ )
                {
                    if (g_IndrUnit[ix].RCGr == pi_RCGr)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            if (g_IndrUnit[ix].RcType[j] > 0)
                            {
                                iret++;

                                DataTable dt2 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_RCType(g_IndrUnit[ix].RcType[j]);
                                if (dt2.Rows.Count > 0
                                 && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt2.Rows[0]["LineNos"].ToString()) > 0)
                                {
                                    pi_WiredRCGrNos = pi_WiredRCGrNos + 1;
                                }
                            }
                        }
                    }
                }
            }
            return iret;
        }

        /// <summary>
        /// Uses only the group's first unit and returns its gdt_IndoorRcLine entry. It returns
        /// false with 0 lines when no unit is in the group.
        /// </summary>
        private bool Is_RCGr_MultipleKind(int pi_RCGr, out int pi_RC_LineNos)
        {
            pi_RC_LineNos = 0;

            bool b_thr = false;
            if (pi_RCGr > 0)
            {
                for (int ix = 0; ix < dtViwIndoor.Count; ix++ )
                {
                    if (g_IndrUnit[ix].RCGr == pi_RCGr)
                    {
                        b_thr = Is_RCGr_MultipleKind_Dttbl(ix, out pi_RC_LineNos);
                        break;
                    }
                }
            }
            return b_thr;
        }

        private bool Is_RCGr_MultipleKind_Dttbl(int pi_Idx, out int pi_RC_LineNos)
        {
            pi_RC_LineNos = 0;

            bool b_thr = false;

            // CnectOrder is 1-based, hence the index plus one. Only the first matching row is
            // read. A negative RCGr_LineNos makes the result true and is still returned as the
            // line count.
            DataRow[] dr = gdt_IndoorRcLine.Select(string.Format("CnectOrder = {0}", pi_Idx+1));

            if (dr.Length > 0)
            {
                pi_RC_LineNos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["RCGr_LineNos"].ToString());
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["RCGr_LineNos"].ToString()) < 0)
                {
                    b_thr = true;
                }
            }
            return b_thr;
        }

        /// <summary>
        /// Returns true when a RBMultiInfo value found in group pi_RCGr is also carried by a unit
        /// of another group. Values are gathered in row order, and one is added only when it
        /// differs from the previous group member, so repeats can appear when values alternate.
        /// Values 0 and -1 are gathered like any other, so a member with 0 matches any unit
        /// elsewhere with 0.
        /// </summary>
        private bool Is_RCGr_Connect_DifferentMultipleRb(int pi_RCGr)
        {
            bool b_thr = false;
            int rcrb = 0;
            List<int> lstRBinfo = new List<int>();
            bool is_diffRCGr = false;


            if (pi_RCGr > 0)
            {
                for (int ix = 0; ix < dtViwIndoor.Count; ix++)
                {
                    if (g_IndrUnit[ix].RCGr == pi_RCGr)
                    {
                        if (b_thr == false)
                        {
                            rcrb = g_RbUnit[ix].RBMultiInfo;
                            lstRBinfo.Add(rcrb);
                            b_thr = true;
                        }
                        else
                        {
                            if (rcrb != g_RbUnit[ix].RBMultiInfo)
                            {
                                rcrb = g_RbUnit[ix].RBMultiInfo;
                                lstRBinfo.Add(rcrb);
                            }
                        }
                    }
                }


                for (int ix = 0; ix < lstRBinfo.Count; ix++)
                {
                    for (int ii = 0; ii < dtViwIndoor.Count; ii++)
                    {
                        if (g_RbUnit[ii].RBMultiInfo == lstRBinfo[ix])
                        {
                            if (g_IndrUnit[ii].RCGr != pi_RCGr)
                            {
                                is_diffRCGr = true;
                                break;
                            }
                        }
                    }

                    if (is_diffRCGr == true)
                    {
                        break;
                    }
                }

            }
            return is_diffRCGr;
        }


        /// <summary>
        /// Returns true only when the group has at least one unit and all its units share one type
        /// class. Any INDR_Type below 30000 counts as a single class, while types of 30000 and
        /// above must match exactly. Example: types 100 and 200 give true; 100 and 30000 give
        /// false.
        /// </summary>
        private bool Is_Mixed_OAU(int pi_RCGr)
        {
            bool b_fst = false;
            int i_fst = -1;
            if (pi_RCGr > 0)
            {
                for (int ix = 0; ix < dtViwIndoor.Count; ix++)
                {
                    if (g_IndrUnit[ix].RCGr == pi_RCGr)
                    {
                        if (b_fst == false)
                        {
                            i_fst = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[ix]["INDR_Type"].ToString());
                            if (i_fst < 30000)
                            {
                                i_fst = 0;
                            }
                            b_fst = true;
                        }
                        else
                        {
                            int incmg = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[ix]["INDR_Type"].ToString());
                            if (incmg < 30000)
                            {
                                incmg = 0;
                            }
                            if (i_fst != incmg)
                            {
                                b_fst = false;
                                break;
                            }
                        }
                    }
                }

            }
            return b_fst;
        }


        /// <summary>
        /// Walks group members in row order, comparing each RBMultiInfo with the last accepted
        /// value held in irb. pi_RbNos counts runs: consecutive accepted members that share a
        /// positive id count once, while each member with 0 or -1 counts. A rejected member leaves
        /// irb and the count unchanged, and pi_Err keeps the last error seen. pi_FstIdx is the
        /// first member's row, or -99 if there is none.
        /// </summary>
        private bool Is_SeveralRbMixtured(int pi_RCGr, out int pi_Err, out int pi_RbNos, out int pi_FstIdx)  // 0 normal, -1: error, -2: error
        {
            pi_FstIdx = -99;

            pi_Err = 0;
            bool b_thr = false;
            int icnt = 0;
            int irb = -1;
            if (pi_RCGr > 0)
            {
                for (int ix = 0; ix < dtViwIndoor.Count; ix++)
                {
                    if (g_IndrUnit[ix].RCGr == pi_RCGr)
                    {
                        if (icnt == 0)
                        {
                            pi_FstIdx = ix;

                            irb = g_RbUnit[ix].RBMultiInfo;
                            icnt++;
                        }
                        else
                        {
                            if (irb == g_RbUnit[ix].RBMultiInfo)
                            {
                                if (irb <= 0)
                                {
                                    icnt++;
                                }
                            }
                            else
                            {
                                if (irb == -1)  // g_RbUnit[ix-1].RBMultiInfo == -1
                                {
                                    pi_Err = -1;
                                    b_thr = true;
                                    continue;
                                }

                                if (g_RbUnit[ix].RBMultiInfo == -1)
                                {
                                    pi_Err = -1;
                                    b_thr = true;
                                    continue;
                                }


                                // Mixing 0 with a positive id gives -2. Example: ids 3, 3, 5 give
                                // a count of 2 with no error, while 0 then 4 gives -2 with a count
                                // of 1.
                                if (irb == 0)
                                {
                                    if (g_RbUnit[ix].RBMultiInfo != 0)
                                    {
                                        pi_Err = -2;
                                        b_thr = true;
                                        continue;
                                    }
                                }

                                if (g_RbUnit[ix].RBMultiInfo == 0)
                                {
                                    if (irb != 0)
                                    {
                                        pi_Err = -2;
                                        b_thr = true;
                                        continue;
                                    }
                                }

                                // Two different positive ids are accepted, and the new one becomes
                                // the value that later members are compared with.
                                irb = g_RbUnit[ix].RBMultiInfo;
                                icnt++;
                            }
                        }
                    }
                }

            }
            pi_RbNos = icnt;
            return b_thr;
        }

    }
}
