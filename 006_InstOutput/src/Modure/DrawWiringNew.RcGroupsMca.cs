/*
 * Draws the indoor-unit side of a wiring diagram onto the shared Graphics _g, and repeats each
 * line and label into the DXF output through DXF_Wiring, DXF_MLTEXT, DXF_DashLine and DXF_Indoor,
 * so screen and CAD geometry match. Rows are laid out by index: row ii starts at gi_BiasY +
 * gi_PHeight * ii, and g_IndrUnit, g_RbUnit, g_RCUnit and pd_RbMCA are indexed by the same row
 * number as dtViwIndoor. Remote-controller wiring follows RC groups: units sharing a positive RCGr
 * are chained top to bottom, and several predicates compare their remote types, line counts and
 * RBMultiInfo values. Set_RbMultInfo fills RBMultiInfo, which Is_SeveralRbMixtured and
 * Is_RCGr_Connect_DifferentMultipleRb read, so it has to run before them. The calc_IndoorMCA
 * methods split rows into runs capped by gd_MaxMCA and gi_LeakPWNos, and a missing first remote
 * sets gi_WrngErr to -611 unless gb_NoRc_Permit is set.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using ClosedXML.Excel;
using Inst_Output.CustomTool;

//związane z tworzeniem nowego rysunku CAD
namespace Inst_Output.Modure
{
    /// <summary>
    /// Indoor Box
    /// </summary>
    public partial class DrawWiringNew
    {
        /// <summary>
        /// indoor指定nozzle数描画のためのメソッド
        /// </summary>
        /// <param name="pi_bri"></param>
        /// <param name="pi_idx"></param>
        /// <param name="p_IndrInfo"></param>
        /// <param name="p_BrnchSize"></param>
        /// <returns></returns>
        public int draw_eachIndoorWire_FM(int pi_bri, int pi_idx, _IndrInfo[] p_IndrInfo, Size p_BrnchSize, Pen p_pen,int pi_BranchType)
        {
            // Draws up to three indoor units hung off branch box pi_bri. For each of the first
            // three p_IndrInfo entries with a nonzero index it draws the branch-to-indoor line,
            // the cable label and the remote lines. It then draws one dashed line into the branch
            // box, labelled with the breaker and the summed MCA. idx starts at pi_idx and advances
            // only for drawn entries, so the return value is the g_IndrUnit index for the next
            // branch box. Entries with index 0 use no unit, and p_IndrInfo needs at least three
            // elements.
            string str ="";

            int idx = pi_idx;
            int bW = p_BrnchSize.Width;
            int bH = p_BrnchSize.Height;

            // Vertical gap from the top of the branch row to the first indoor slot.
            int lnSpc = 12;   //線間の調節 12

            // x is the right edge of the branch box and y is the top of branch row pi_bri, with
            // rows bH + 2 pixels apart; e.g. bH = 60 and pi_bri = 2 give gi_BiasY + 124.
            int x = gi_BiasX + gi_BiasIndrX + bW;
            int y = gi_BiasY + (bH + 2) * pi_bri;

            // Sum of the drawn indoor models' MCA plus the branch box's own MCA, shown in the
            // label after the loop.
            double mca = 0;

            // x1 ends each 50-pixel branch-to-indoor line; the remote lines start one indoor width
            // further right.
            int x1 = x + 50;
            for (int ii = 0; ii < 3; ii++) 
            {
                if (p_IndrInfo[ii].index != 0)
                {
                    // The slot position comes from ii, not idx, so an entry with index 0 leaves
                    // its slot empty and the later slots keep their places.
                    int y1 = y + lnSpc + gi_PHeight * ii;

                    int y2 = y1 + g_IndrUnit[pi_idx].Height - 6;
                    _g.DrawLine(p_pen, x, y2, x1, y2);  //indoor Box
                    DXF_Wiring(x, y2, x1, y2);
                    //Indoor配線サイズ
                    #region Indoor配線サイズ  
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                    {
                        // The cable size is shown only when the project's dsp_Cable setting
                        // converts to 0; otherwise an empty string is measured and drawn at the
                        // same place.
                        str = g_IndrUnit[idx].CableSize;
                    }
                    else
                    {
                        str = "";
                    }
                    SizeF str_width = _g.MeasureString(str, g_fntX);
                    // Places the bottom of the label 2 pixels above the branch-to-indoor line.
                    int y0 = y2 - (int)str_width.Height - 2;
                    _g.DrawString(str, g_fntX, g_Brush, x + 5, y0);
                    DXF_MLTEXT(str, g_fntX, g_Brush, x+5, y0);
                    #endregion

                    // rcX is the right edge of the indoor box and rcX1 is 50 pixels further, where
                    // the remote lines end.
                    int rcX = x1 + g_IndrUnit[pi_idx].Width;
                    int rcX1 = rcX + 50;               

                    // Remote lines sit half the first remote unit's height below the slot top, and
                    // y2 is reused for them.
                    y2 = y1 + g_RCUnit[0, pi_idx].Height / 2;
                    ///remocontype１
                    if (g_IndrUnit[idx].RcType[0] != 0)
                    {
                        // A first remote type of 0 draws no line and, unless gb_NoRc_Permit is
                        // set, records -611 in gi_WrngErr; this method never clears that error.
                        _g.DrawLine(p_pen, rcX, y2, rcX1, y2);
                        DXF_Wiring(rcX, y2, rcX1, y2);
                    }
                    else if (!gb_NoRc_Permit)
                    {
                        //error
                        gi_WrngErr = -611;
                    }
                    ///remocontype2                    
                    if (g_IndrUnit[idx].RcType[1] != 0)
                    {
                        // The second remote drops one remote height at 20 pixels left of rcX1,
                        // then runs right to rcX1. It is drawn even when the first type is 0, and
                        // y2 moves to the lower line.
                        rcX = rcX1-20;
                        
                        int rcY = y2 + g_RCUnit[0, pi_idx].Height;

                        _g.DrawLine(p_pen, rcX, y2, rcX, rcY);
                        DXF_Wiring(rcX, y2, rcX, rcY);

                        y2 = rcY;
                        _g.DrawLine(p_pen, rcX, rcY, rcX1, rcY);
                        DXF_Wiring(rcX, rcY, rcX1, rcY);
                    }

                    // MCA is looked up per model from the database with get_MCA, not read from
                    // g_IndrUnit.
                    mca += ClsSTC_GLB.STC_GLB.mgo_Dba.get_MCA(p_IndrInfo[ii].INDR_Model);                    

                    // Only drawn entries advance idx, which keeps it aligned with g_IndrUnit.
                    idx++;
                }
            }
            // The branch line sits about 16/18 of the branch height down, but integer division
            // makes this coarse: bH = 60 gives y7 = 3 and y6 = y + 48, while 16/18 of 60 is about
            // 53.
            int y7 = bH/18;
            // The dashed line is 70 pixels long and ends at gi_BiasX + gi_BiasIndrX, the left edge
            // of the branch box (x - bW).
            int x6 = gi_BiasX + gi_BiasIndrX- 70;
            int y6 = y + y7*16;
            _g.DrawLine(dashBluPen, x6, y6, x6 + 70, y6);
            DXF_DashLine(dashBluPen, x6, y6, x6 + 70, y6);

            // The branch box MCA is added once, after all the indoor MCA.
            mca += g_BranchBox[pi_bri].MCA;
            int y3 = 0;
            string str1 = "";
            // Four label forms, chosen by whether dsp_Breaker and dsp_MCA convert to 0. With both,
            // Breaker "15" and mca 2.5 give "15A/2.5A"; breaker only gives "15A"; MCA only gives
            // "2.5A"; neither gives an empty label. eum_Amp.A.ToString() yields the enum name "A".
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                {
                    str1 = g_BranchBox[pi_bri].Breaker + eum_Amp.A.ToString() + "/" + mca + eum_Amp.A.ToString();
                }
                else
                {
                    str1 = g_BranchBox[pi_bri].Breaker + eum_Amp.A.ToString();
                }
            }
            else
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                {
                    str1 = (mca + eum_Amp.A.ToString());                   
                }
                else
                {
                    str1 = "";
                }
            }
            SizeF str1_width = _g.MeasureString(str1, g_fntX);
            // The label sits just above the dashed line; the branch cable size goes 2 pixels below
            // the line and 10 pixels in.
            y3 = y6 - (int)str1_width.Height;
            _g.DrawString(str1, g_fntX, g_Brush, x6, y3);
            DXF_MLTEXT(str1, g_fntX, g_Brush, x6, y3);

            str1 = "";
            // str1 is cleared first, so a hidden cable size still draws an empty string.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
            {
                str1 = g_BranchBox[pi_bri].CableSize;
            }
            y3 = y6+2;
            _g.DrawString(str1, g_fntX, g_Brush, x6+10, y3);
            DXF_MLTEXT(str1, g_fntX, g_Brush, x6+10, y3);

            // Next unused g_IndrUnit index; e.g. pi_idx = 5 with two nonzero entries returns 7.
            return idx;
        }

        /// <summary>
        /// Scans every indoor unit and sets gi_WrngErr to -611 if any unit lacks a first remote
        /// type while gb_NoRc_Permit is false. It only sets the error and never clears it.
        /// </summary>
        private void Check_Has_Remocon_FM()
        {
            for (int ii = 0; ii < g_IndrUnit.Length; ii++)
            {
                if (g_IndrUnit[ii].RcType[0] == 0 && !gb_NoRc_Permit)//Remocon無しインドアユニットがあった場合
                {
                    //error
                    gi_WrngErr = -611;
                }
            }
        }

        /// <summary>
        /// IndoorPipe間の配線を描く
        /// </summary>
        public void draw_eachWiring(int pi_Idx, Pen p_pen, int pi_WrDan, bool pb_RCLine)
        {
            // Walks the RC group chain from pi_Idx, optionally drawing each unit's remote lines,
            // and joins each unit to the next group member below with a three-segment bracket. The
            // loop ends when getSameRCGrNextIndoorIndex returns -1. That index is always larger
            // than the current one, so the walk cannot repeat. Every bracket starts at the right
            // edge given by unit 0's width.
            int x1 = gi_BiasX + gi_BiasIndrX + g_IndrUnit[0].Width;
            int x2 = 0;
            int y0 = gi_BiasY + gi_RCBiasY;

            int idx = pi_Idx;
            bool ReSearch = true;
            while (ReSearch)
            {
                if (pb_RCLine)
                {
                    draw_eachRCWire(idx, p_pen);
                }

                // The vertical part of the bracket is shifted right by gi_LnBiasX for each step of
                // pi_WrDan, plus 4 pixels.
                x2 = x1 + 4 + gi_LnBiasX * pi_WrDan;
                //RC間の配線描画

                ReSearch = false;
                int NextIdx = getSameRCGrNextIndoorIndex(idx);
                if (NextIdx >= 0)
                {
                    // Worked example: idx = 1, NextIdx = 3, gi_PHeight = 100 and gi_LnBiasY = 10
                    // give a slant from y0+100 to y0+110, a vertical to y0+290, and a slant back
                    // to y0+300. That is row 3's wiring height, so the bracket lands exactly on
                    // the next unit.
                    int y1 = y0 + gi_PHeight * idx;
                    int y2 = y1 + gi_LnBiasY;

                    //横線1
                    _g.DrawLine(p_pen, x1, y1, x2, y2);
                    DXF_Wiring(x1, y1, x2, y2);
                    //縦線
                    y1 = y2 + gi_PHeight * (NextIdx - idx) - gi_LnBiasY * 2;
                    _g.DrawLine(p_pen, x2, y2, x2, y1);
                    DXF_Wiring(x2, y2, x2, y1);
                    //横線2
                    y2 = y1 + gi_LnBiasY;
                    _g.DrawLine(p_pen, x2, y1, x1, y2);
                    DXF_Wiring(x2, y1, x1, y2);


                    // Remote lines for the new idx are drawn on the next pass, so the last unit in
                    // the chain still gets them.
                    idx = NextIdx;

                    ReSearch = true;
                }
            }
        }

        /// <summary>
        /// 指定したインドア台数分のRemocon間のConnection描画
        /// </summary>
        /// <param name="pi_idx"></param>
        /// <param name="p_pen"></param>
        public void draw_eachRCWire(int pi_idx, Pen p_pen)
        {
            // Draws one unit's remote lines at its row's gi_RCBiasY height. A nonzero first type
            // draws a horizontal run from the indoor box to the remote column. A nonzero second
            // type draws a drop of one remote height, 20 pixels in from the column, and a short
            // run back. Unlike draw_eachRCWire_ML and draw_eachIndoorWire_FM, it records no -611
            // error. Erase_eachRCWire repeats this geometry in white, so the two must change
            // together.
            int x1 = gi_BiasX + gi_BiasIndrX + g_IndrUnit[pi_idx].Width;　
            // x2 is the left edge of the remote column, counted back from the panel's right side
            // at gi_BiasX + gi_Pwidth.
            int x2 = gi_BiasX + gi_Pwidth - gi_RCBiasX - g_RCUnit[0, pi_idx].Width;
            int y1 = gi_BiasY + gi_PHeight * pi_idx + gi_RCBiasY;
            int y2 = y1;

            if (g_IndrUnit[pi_idx].RcType[0] != 0)
            {
                _g.DrawLine(p_pen, x1, y1, x2, y2); //横線
                DXF_Wiring(x1, y1, x2, y2);
            }
            if (g_IndrUnit[pi_idx].RcType[1] != 0)
            {
                x1 = x2 - 20;                                           //indoor箱の幅から
                y2 = y1 + g_RCUnit[0, pi_idx].Height;　                 //Remocon頂点2の高さ分
                _g.DrawLine(p_pen, x1, y1, x1, y2);　　　　　　          //縦線
                DXF_Wiring(x1, y1, x1, y2);
                y1 = y2;
                _g.DrawLine(p_pen, x1, y2, x2, y2);　　　　　　          //横線
                DXF_Wiring(x1, y2, x2, y2);
            }
        }

        /// <summary>
        /// 指定したインドア台数分のRemocon間のConnection描画
        /// </summary>
        /// <param name="pi_idx"></param>
        /// <param name="p_pen"></param>
        public void draw_eachRCWire_ML(int pi_idx, Pen p_pen)
        {
            // Variant that starts the remote lines at the panel width plus the indoor box width.
            // The first line runs gi_RCBiasX long at half the first remote's height in the row. A
            // missing first remote records -611 unless gb_NoRc_Permit is set.
            int x1 = gi_BiasX + gi_Pwidth + gi_IndrBoxWidth;
            int x2 = x1 + gi_RCBiasX;
            int y1 = gi_BiasY + gi_PHeight * pi_idx + g_RCUnit[0, pi_idx].Height / 2; //線を描く場所の高さ調整
            int y2 = y1;

            if (g_IndrUnit[pi_idx].RcType[0] != 0)
            {
                _g.DrawLine(p_pen, x1, y1, x2, y2); //横線
                DXF_Wiring(x1, y1, x2, y2);
            }
            else if (!gb_NoRc_Permit)
            {
                gi_WrngErr = -611;
            }

            if (g_IndrUnit[pi_idx].RcType[1] != 0)
            {
                x1 = x2 - 20;　　　　　　　　　　　　　　　　　　　 //indoor箱の幅から
                // The drop ends at the row bottom minus gi_IndoorBoxSpace minus half the second
                // remote unit's height. E.g. gi_PHeight = 100, pi_idx = 2, space 10 and height 30
                // give gi_BiasY + 300 - 10 - 15 = gi_BiasY + 275.
                y2 = gi_BiasY + gi_PHeight * (pi_idx + 1) - gi_IndoorBoxSpace - g_RCUnit[1, pi_idx].Height / 2; //縦線を描く場所を上に20pix　Remocon頂点2の高さ分
                _g.DrawLine(p_pen, x1, y1, x1, y2);　　　　　　　　　　// indoor箱からblockRemocon間　(縦線)
                DXF_Wiring(x1, y1, x1, y2);
                y1 = y2;
                _g.DrawLine(p_pen, x1, y2, x2, y2);　　　　　　　　　　//Blockremocon間　(横線)
                DXF_Wiring(x1, y2, x2, y2);
            }
        }

        /// <summary>
        /// 指定したインドア台数分のRemocon間のConnection消去
        /// </summary>
        /// <param name="pi_idx"></param>
        public void Erase_eachRCWire(int pi_idx)
        {
            // Overdraws draw_eachRCWire's segments with the white pen Whitepen[2]. It always draws
            // all three, whatever the remote types, and only on screen, so nothing is removed from
            // the DXF output.
            Pen p_pen = Whitepen[2];
            int x1 = gi_BiasX + gi_BiasIndrX + g_IndrUnit[pi_idx].Width;
            int x2 = gi_BiasX + gi_Pwidth - gi_RCBiasX - g_RCUnit[0, pi_idx].Width;
            int y1 = gi_BiasY + gi_PHeight * pi_idx + gi_RCBiasY;
            int y2 = y1;
            _g.DrawLine(p_pen, x1, y1, x2, y2); //横線

            x1 = x2 - 20;                                           //indoor箱の幅から
            y2 = y1 + g_RCUnit[0, pi_idx].Height;　                 //Remocon頂点2の高さ分
            _g.DrawLine(p_pen, x1, y1, x1, y2);　　　　　　          //縦線
            y1 = y2;
            _g.DrawLine(p_pen, x1, y2, x2, y2);　　　　　　          //横線
        }

        /// <summary>
        ///　指定したRCGrにあるRemocon台数を返すメソッド
        /// </summary>
        /// <param name="pi_RCGr"></param>
        /// <returns></returns>
        private int get_RCGrRCNos(int pi_RCGr)
        {
            // Counts remote slots with a positive type across the units of group pi_RCGr. A unit
            // with both slots filled counts 2, so one full unit plus one single unit give 3;
            // groups of 0 or less give 0. Rows are bounded by dtViwIndoor.Count while g_IndrUnit
            // is indexed, so g_IndrUnit must be at least that long.
            int rcNos = 0;
            //RC Grでdata View からIndoorを検索し、合計remocon台数をget
            if (pi_RCGr > 0)
            {
                for (int ii = 0; ii < this.dtViwIndoor.Count; ii++)
                {
                    if (g_IndrUnit[ii].RCGr == pi_RCGr)
                    {
                        for (int jj = 0; jj < 2; jj++)
                        {
                            if (g_IndrUnit[ii].RcType[jj] > 0)
                            {
                                rcNos++;
                            }
                        }
                    }
                }
            }
            return rcNos;
        }

        /// <summary>
        /// 指定したRemocon G内のRemocon間配線が複数RemoconをRc G内に持っているかを返すメソッド
        /// </summary>
        /// <param name="pi_RCGr">RemoconG</param>
        /// <param name="pi_LineNos">Remocon間配線LineNos</param>
        /// <returns></returns>
        private bool Is_RCGr_MultipleKind(int pi_RCGr, out int pi_LineNos)
        {
            // Returns true when the remotes in group pi_RCGr need different inter-remote line
            // counts. Each positive type's LineNos comes from the first row of Get_M_RCType, and
            // types with no row or with LineNos of 0 or less are skipped. pi_LineNos gets the
            // first positive count found, or 0 if none; e.g. counts 2, 2, 3 return true with
            // pi_LineNos = 2.
            pi_LineNos = 0;
            int firstLineNos = 0;
            bool res = false;

            if (pi_RCGr > 0)
            {
                for (int ii = 0; ii < this.dtViwIndoor.Count; ii++)
                {
                    if (g_IndrUnit[ii].RCGr == pi_RCGr)
                    {
                        for (int jj = 0; jj < 2; jj++)
                        {
                            if (g_IndrUnit[ii].RcType[jj] > 0)
                            {
                                //M_RemoconTypeの中からLineNos取得
                                DataTable dtMRC = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_RCType(g_IndrUnit[ii].RcType[jj]);

                                if (dtMRC.Rows.Count > 0)
                                {
                                    int lineNos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtMRC.Rows[0]["LineNos"].ToString());
                                    if (lineNos > 0)
                                    {
                                        if (firstLineNos == 0)
                                        {
                                            firstLineNos = lineNos;
                                            pi_LineNos = lineNos;
                                        }
                                        else if (firstLineNos != lineNos)
                                        {
                                            res = true;
                                            // break leaves only the two-slot loop; the outer scan
                                            // goes on, but res cannot become false again.
                                            break;
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// 指定したIndoor内RemoconにRemocon間Lineが異なるものがあるかどうか判定
        /// </summary>
        /// <param name="pi_Idx"></param>
        /// <returns></returns>
        private bool Is_RCGr_MultipleKind_OneIndoor(int pi_Idx)
        {
            // The same LineNos comparison, limited to the two remote slots of unit pi_Idx and with
            // no group check; one usable type, or none, gives false.
            int firstLineNos = 0;
            bool res = false;

            for (int jj = 0; jj < 2; jj++)
            {
                if (g_IndrUnit[pi_Idx].RcType[jj] > 0)
                {
                    //M_RemoconTypeの中からLineNos取得
                    DataTable dtMRC = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_RCType(g_IndrUnit[pi_Idx].RcType[jj]);

                    if (dtMRC.Rows.Count > 0)
                    {
                        int lineNos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtMRC.Rows[0]["LineNos"].ToString());
                        if (lineNos > 0)
                        {
                            if (firstLineNos == 0)
                            {
                                firstLineNos = lineNos;
                            }
                            else if (firstLineNos != lineNos)
                            {
                                res = true;
                                break;
                            }
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// 指定したRCGr間でRbMulti数が異なるRCGrが混在しているか判定
        /// </summary>
        /// <param name="pi_RCGr"></param>
        /// <returns></returns>
        private bool Is_RCGr_Connect_DifferentMultipleRb(int pi_RCGr)
        {
            // Returns true when an RBMultiInfo value found in group pi_RCGr also occurs on a unit
            // of another group. A value goes into the list whenever it differs from the previous
            // member's, so repeats can appear: 3, 3, 5, 3 gives [3, 5, 3]. Non-positive values
            // such as -1 or 0 are compared too, and groups of 0 or less return false.
            bool first = false;
            int firstVal = 0;
            List<int> li_MltVal = new List<int>();
            bool res = false;
            if (pi_RCGr > 0)
            {
                for (int ii = 0; ii < this.dtViwIndoor.Count; ii++)
                {
                    if (g_IndrUnit[ii].RCGr == pi_RCGr)
                    {
                        //RbMultiInfoでfor
                        //異なるものがあれば、True
                        if (!first)
                        {
                            firstVal = g_RbUnit[ii].RBMultiInfo;
                            li_MltVal.Add(firstVal);
                            first = true;
                        }
                        else if (firstVal != g_RbUnit[ii].RBMultiInfo)
                        {
                            firstVal = g_RbUnit[ii].RBMultiInfo;
                            li_MltVal.Add(firstVal);
                        }
                    }
                }

                for (int jj = 0; jj < li_MltVal.Count; jj++)
                {
                    for (int iii = 0; iii < this.dtViwIndoor.Count; iii++)
                    {
                        // A unit of another group with any listed value ends both loops.
                        if (g_RbUnit[iii].RBMultiInfo == li_MltVal[jj] && g_IndrUnit[iii].RCGr != pi_RCGr)
                        {
                            res = true;
                            break;
                        }
                    }
                    if (res)
                    {
                        break;
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// 指定したRc GR内のIndoor種別が揃っているか否かを返すメソッド
        /// </summary>
        /// <param name="pi_RCGr"></param>
        /// <returns></returns>
        private bool Is_Mixed_OAU(int pi_RCGr)
        {
            // Returns true only when group pi_RCGr has members and all of them share one kind. An
            // INDR_Type below 30000 counts as 0, and other values must match exactly, so 10100 and
            // 20200 give true while 10100 and 30000 give false. An empty group, or pi_RCGr of 0 or
            // less, also gives false. Types are read from dtViwIndoor, not g_IndrUnit.
            bool first = false;
            int firstVal = -1;
            if (pi_RCGr > 0)
            {
                for (int ii = 0; ii < this.dtViwIndoor.Count; ii++)
                {
                    if (g_IndrUnit[ii].RCGr == pi_RCGr)
                    {
                        if (!first)
                        {
                            firstVal = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.dtViwIndoor[ii]["INDR_Type"].ToString());
                            if (firstVal < 30000) firstVal = 0;
                            first = true;
                        }
                        else
                        {
                            int tmp = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.dtViwIndoor[ii]["INDR_Type"].ToString());
                            if (tmp < 30000) tmp = 0;
                            if (firstVal != tmp)
                            {
                                first = false;
                                break;
                            }
                        }
                    }
                }
            }
            // first also serves as the result: the first member sets it and a mismatch clears it.
            return first;
        }

        /// <summary>
        /// 単数RbUnitと複数のRbUnitが混在判定メソッド
        /// </summary>
        /// <param name="pi_RCGr">RemoconG</param>
        /// <param name="pi_Err">1:</param>
        /// <param name="pi_RbNos">複数RBの種類</param>
        /// <returns></returns>
        private bool Is_SeveralRbMixtured(int pi_RCGr, out int pi_Err, out int pi_RbNos, out int pi_FstIdx)
        {
            // Walks group pi_RCGr in row order, comparing each member's RBMultiInfo (-1 single, 0
            // chained, positive multi number) with firstVal. pi_RbNos counts repeated -1 or 0
            // members and each new positive number, but repeats of a positive number add nothing.
            // pi_FstIdx is the first member's row, or -99 if there is none. pi_Err becomes -1 when
            // -1 meets another value and -2 when 0 meets a positive number; the scan continues and
            // keeps the last code. E.g. 3, 3, 5 give false and 2; 0, 4 give true, -2 and 1.
            pi_FstIdx = -99;
            pi_Err = 0;
            bool res = false;
            int first = 0;
            int firstVal = -1;

            if (pi_RCGr > 0)
            {
                for (int ii = 0; ii < this.dtViwIndoor.Count; ii++)
                {
                    if (g_IndrUnit[ii].RCGr == pi_RCGr)
                    {
                        #region　異なるものがあれば、True エラー１、2
                        //異なるものがあれば、True
                        if (first == 0)
                        {
                            pi_FstIdx = ii;
                            firstVal = g_RbUnit[ii].RBMultiInfo;
                            first++;
                        }
                        else
                        {
                        //2回目以降判定
                            if (firstVal == g_RbUnit[ii].RBMultiInfo)
                            {
                                // Equal non-positive values each count as a separate Rb, while
                                // members with the same positive multi number count once.
                                if (firstVal <= 0)
                                {
                                    first++;
                                }
                            }
                            else
                            {
                                ///エラー -1
                                if (firstVal == -1)
                                {
                                    pi_Err = -1;
                                    res = true;
                                    continue;
                                }
                                if (firstVal == 0)
                                {
                                    if (g_RbUnit[ii].RBMultiInfo == -1)
                                    {
                                        pi_Err = -1;
                                        res = true;
                                        continue;
                                    }
                                    else if (g_RbUnit[ii].RBMultiInfo == 0)
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        pi_Err = -2;
                                        res = true;
                                        continue;
                                    }
                                }
                                ///エラー -1
                                if (g_RbUnit[ii].RBMultiInfo == -1)
                                {
                                    pi_Err = -1;
                                    res = true;
                                    continue;
                                }
                                if (g_RbUnit[ii].RBMultiInfo == 0)
                                {
                                    pi_Err = -2;
                                    res = true;
                                    continue;
                                }
                                // A different positive number becomes the new comparison value and
                                // counts once.
                                firstVal = g_RbUnit[ii].RBMultiInfo;
                                first++;
                            }
                        }
                        #endregion
                    }
                }
            }

            pi_RbNos = first;
            return res;
        }

        /// <summary>
        /// Rb
        /// </summary>
        private void Set_RbMultInfo()

        {
            //RbMultの複数かどうかの判定を入力(複数:連続するi番号は同じ数字を入力する）
            //RbInfo
            //パターン1(-1)（単数）：１個独立
            //パターン2（0)　複数：連続１（nozzleNoが変動ない）
            //パターン3（2）複数：連続２（nozzleNoが変動する）

            for (int ii = 0; ii < g_RbUnit.Length; ii++)
            {
                // The first pass sets RBinfo 1 to -1 (single), and each RBinfo 0 or 2 unit starts
                // a numbered run through Set_Rb4MultiIndex, called with the unit's index field as
                // array position. Units with other RBinfo values get a number only as followers of
                // a run. The second pass resets to 0 any positive number held by one unit only,
                // such as a run that took no followers.
                if (g_RbUnit[ii].RBinfo == 1)
                {
                    g_RbUnit[ii].RBMultiInfo = -1;
                }
                else if (g_RbUnit[ii].RBinfo == 0 || g_RbUnit[ii].RBinfo == 2)
                {
                    Set_Rb4MultiIndex(g_RbUnit[ii].index);
                }
            }

            for (int ii = 0; ii < g_RbUnit.Length; ii++)
            {
                // E.g. a run starting at index 7 with no -1 followers holds 8 alone, so it becomes
                // 0.
                if (g_RbUnit[ii].RBMultiInfo > 0 && calc_SameRBMultiInfo(g_RbUnit[ii].RBMultiInfo) == 1)
                {
                    g_RbUnit[ii].RBMultiInfo = 0;
                }
            }
        }

        /// <summary>
        /// 同じマルチ番号を持つRb中の該当Rb数を返す
        /// </summary>
        /// <param name="pi_RBMultiInfo"></param>
        /// <returns></returns>
        private int calc_SameRBMultiInfo(int pi_RBMultiInfo)
        {
            // Counts the units carrying multi number pi_RBMultiInfo; 0 or negative input returns 0
            // without scanning.
            int nos = 0;
            if (pi_RBMultiInfo > 0)
            {
                for (int ii = 0; ii < g_RbUnit.Length; ii++)
                {
                    if (g_RbUnit[ii].RBMultiInfo == pi_RBMultiInfo)
                    {
                        nos++;
                    }
                }
            }

            return nos;
        }

        /// <summary>
        /// Numbers the run starting at pi_index with pi_index + 1, which keeps numbers positive.
        /// The run extends over the following units whose RBinfo is -1 and stops at the first that
        /// is not. For RBinfo 0 every follower shares the number; for RBinfo 2 a new number, the
        /// follower's index + 1, begins whenever NozzleNo changes. E.g. start 4 (RBinfo 2, nozzle
        /// 1), then 5 (-1, nozzle 1), 6 (-1, nozzle 2), 7 (RBinfo 0) gives 5, 5, 7 and stops at 7.
        /// </summary>
        private void Set_Rb4MultiIndex(int pi_index)
        {
            //指定したIndexからRb Multiの種類を調べる
            if (g_RbUnit[pi_index].RBinfo == 0 || g_RbUnit[pi_index].RBinfo == 2)
            {
                int fstIdx = pi_index + 1;
                int nzlNo = 0;
                for (int ii = pi_index; ii < g_RbUnit.Length; ii++)
                {
                    if (ii == pi_index)
                    {
                        g_RbUnit[ii].RBMultiInfo = fstIdx;
                        nzlNo = g_RbUnit[ii].NozzleNo;
                    }
                    else 
                    {
                        if (g_RbUnit[ii].RBinfo != -1)
                        {
                            break;
                        }
                        if (g_RbUnit[pi_index].RBinfo == 0)
                        {
                            g_RbUnit[ii].RBMultiInfo = fstIdx;
                        }
                        else if (g_RbUnit[pi_index].RBinfo == 2)
                        {
                            if (nzlNo != g_RbUnit[ii].NozzleNo)
                            {
                                fstIdx = ii + 1;
                                nzlNo = g_RbUnit[ii].NozzleNo;
                            }
                            g_RbUnit[ii].RBMultiInfo = fstIdx;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// RbInfoが外部配線のRbUnitのみなら、どのIndoorに配線を描くかを調べるメソッド
        /// </summary>
        /// <param name="pi_idx"></param>
        /// <returns></returns>
        private int serch_Avl_justRb(int pi_idx, int pi_RcGr)
        {
            // Scans group pi_RcGr in row order up to pi_idx and keeps the target of the last
            // member that sets one. An RBinfo 0 or 2 member targets itself. A -1 member with
            // nozzle 0 targets the group's first row, and a -1 member with a nozzle targets the
            // first -1 or 2 member with that nozzle. Other RBinfo values keep the previous target.
            // The stop at pi_idx applies only if that row is in the group; otherwise the whole
            // list is scanned. -1 means no target.
            int nextIndex = -1;

            for (int ii = 0; ii < this.dtViwIndoor.Count; ii++)
            {
                if (g_IndrUnit[ii].RCGr == pi_RcGr)
                {
                    if (g_RbUnit[ii].RBinfo == 0 || g_RbUnit[ii].RBinfo == 2)
                    {
                        nextIndex = ii;
                    }
                    else if (g_RbUnit[ii].RBinfo == -1)
                    {
                        if (g_RbUnit[ii].NozzleNo == 0)
                        {
                            nextIndex = getSameRCGrFstIndoorIndex(pi_RcGr);
                        }
                        else
                        {
                            nextIndex = serch_sameNozzle_FstRb(pi_RcGr, g_RbUnit[ii].NozzleNo);
                        }
                    }

                    if (ii == pi_idx)
                    {
                        break;
                    }
                }
            }
            return nextIndex;
        }

        /// <summary>
        /// nozzle番号のとき、nozzle番号一致room Indexを配線先候補とする
        /// </summary>
        /// <param name="pi_RcGr"></param>
        /// <param name="pi_NzlNo"></param>
        /// <returns></returns>
        private int serch_sameNozzle_FstRb(int pi_RcGr, int pi_NzlNo)
        {
            // Returns the first row of group pi_RcGr whose RBinfo is -1 or 2 and whose NozzleNo
            // equals pi_NzlNo, or -1 if there is none; RBinfo 0 rows are never chosen.
            int nextIndex = -1;

            for (int ii = 0; ii < this.dtViwIndoor.Count; ii++)
            {
                if (g_IndrUnit[ii].RCGr == pi_RcGr)
                {
                    if (g_RbUnit[ii].RBinfo == -1 || g_RbUnit[ii].RBinfo == 2)
                    {
                        if (g_RbUnit[ii].NozzleNo == pi_NzlNo)
                        {
                            nextIndex = ii;
                            break;
                        }
                    }

                }
            }
            return nextIndex;
        }

        /// <summary>
        /// 指定したindoor間の配線Nextターゲットを探すメソッド
        /// </summary>
        /// <param name="pi_Idx"></param>
        /// <returns></returns>
        private int getSameRCGrNextIndoorIndex(int pi_Idx)
        {
            // Returns the nearest row below pi_Idx in the same positive RC group, bounded by
            // g_dtViwIndr.Count, or -1 if there is none. A group of 0 or less always gives -1, so
            // ungrouped units are never chained.
            int res = -1;

            if (g_IndrUnit[pi_Idx].RCGr > 0)
            {
                for (int ii = pi_Idx + 1; ii < g_dtViwIndr.Count; ii++)
                {
                    if (g_IndrUnit[pi_Idx].RCGr == g_IndrUnit[ii].RCGr)
                    {
                        res = ii;
                        break;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Rb配線ターゲットを探すメソッド
        /// </summary>
        /// <param name="pi_RCGr"></param>
        /// <returns></returns>
        private int getSameRCGrFstIndoorIndex(int pi_RCGr)
        {
            // Returns the first row whose RCGr equals pi_RCGr, or -1. There is no positive check,
            // so pi_RCGr = 0 returns the first ungrouped row.
            int res = -1;
            for (int ii = 0; ii < g_dtViwIndr.Count; ii++)
            {
                if (g_IndrUnit[ii].RCGr == pi_RCGr)
                {
                    res = ii;
                    break;
                }
            }
            return res;
        }

        /// <summary>
        /// 最初のIndoor設定を探す
        /// </summary>
        public void Serch_Applicable_FstIndoor()
        {
            // Resets g_AplFstIndrUnit to null, then sets it to the first clicked unit if there is
            // one; callers get null when nothing is clicked.
            g_AplFstIndrUnit = null;
            for (int ii = 0; ii < g_IndrUnit.Length; ii++)
            {
                if (g_IndrUnit[ii].IsClicked)
                {
                    g_AplFstIndrUnit = g_IndrUnit[ii];
                    break;
                }
            }
        }

        /// <summary>
        /// 描画するIndoorの台数を調べる
        /// </summary>
        /// <returns></returns>
        private int Serch_Applicable_IndoorNos()
        {
            // Counts the clicked units over the whole g_IndrUnit array.
            int nos = 0;
            for (int ii = 0; ii < g_IndrUnit.Length; ii++)
            {
                if (g_IndrUnit[ii].IsClicked)
                {
                    nos++;
                }
            }

            return nos;
        }

        /// <summary>
        /// Indoor Pipe間配線組合せでの最大MCAを振り分けるメソッド
        /// </summary>
        /// <param name="pi_sttIdx"></param>
        /// <param name="ps_MCA"></param>
        /// <returns></returns>
        private int calc_IndoorMCA(int pi_sttIdx, out string ps_MCA)
        {
            // Builds one run of present units from pi_sttIdx, skipping rows whose FutureFlag is
            // not 0. It returns the last row that fits and puts the summed MCA, formatted to two
            // decimals, in ps_MCA. Each unit adds a leakage count: 2 for INDR_Type 30000,
            // otherwise Get_Leakage_Nos for its model. The run ends when the MCA rounded to two
            // places exceeds gd_MaxMCA, when the count reaches gi_LeakPWNos, or when the next row
            // would push it past that count.
            DataAccess_Class dbm = new DataAccess_Class();
            //四捨五入桁数
            int rn = 2;
            ps_MCA = "";
            double nextRoomMCA = 0;
            double mca = 0;
            int bLP = 0;
            int nextItem = 0;
            int itmNum = 0;
            for (int ii = pi_sttIdx; ii < dtViwIndoor.Count; ii++)
            {
                int lpNum = 1;
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[ii]["FutureFlag"].ToString()) == 0)
                {
                    nextItem = ii;
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[ii]["INDR_Type"].ToString()) == 30000)
                    {
                        lpNum = 2;
                    }
                    else
                    {
                        lpNum = dbm.Get_Leakage_Nos(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[ii]["INDR_Model"].ToString()));
                    }
                    bLP = bLP + lpNum;
                    nextRoomMCA = mca;
                    mca = mca + g_IndrUnit[ii].MCA;

                    // Over the MCA limit, itmNum marks this row, and the post-loop branch steps
                    // back one row and reports the total before it. E.g. limit 10 and MCAs 4, 4, 4
                    // with enough leakage room give ps_MCA = 8.00 and return 1.
                    if (Utils.RoundNumber(mca, rn) > gd_MaxMCA)
                    {
                        itmNum = ii;
                        break;
                    }
                    if (bLP == gi_LeakPWNos)
                    {
                        itmNum = ii;
                        break;
                    }

                    // Look-ahead: if adding the next row's count would pass gi_LeakPWNos, bLP is
                    // clamped to the limit, so the post-loop test reports the current total with
                    // this row as the last one.
                    if (ii < dtViwIndoor.Count - 1)
                    {
                        int tmpLP = 0;
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[ii + 1]["INDR_Type"].ToString()) == 30000)
                        {
                            tmpLP = 2;
                        }
                        else
                        {
                            tmpLP = dbm.Get_Leakage_Nos(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[ii + 1]["INDR_Model"].ToString()));
                        }

                        if (bLP + tmpLP > gi_LeakPWNos)
                        {
                            bLP = gi_LeakPWNos;
                            itmNum = ii;
                            break;
                        }
                    }
                }
            }

            // When the limit is reached with the MCA in range, itmNum is returned. When the rows
            // run out, nextItem, the last present row, is returned. If no row is present, ps_MCA
            // is 0.00 and 0 is returned.
            if (bLP == gi_LeakPWNos && Utils.RoundNumber(mca, rn) <= gd_MaxMCA)
            {
                ps_MCA = mca.ToString("0.00");
            }
            else
            {
                if (Utils.RoundNumber(mca, rn) > gd_MaxMCA)
                {
                    ps_MCA = nextRoomMCA.ToString("0.00");
                    itmNum = itmNum - 1;
                }
                else
                {
                    ps_MCA = mca.ToString("0.00");
                    itmNum = nextItem;
                }
            }
            return itmNum;
        }

        /// <summary>
        /// Builds a run like calc_IndoorMCA, but each row can add two items: its present indoor
        /// unit, then its Rb entry when pd_RbMCA[ii] &gt; 0. pd_RbMCA needs one value per
        /// dtViwIndoor row, as get_RbMCAs returns. A nonzero pi_prvItem skips only the indoor part
        /// of the first row, so a run can resume at that row's Rb entry. Returns the last row in
        /// the run. pi_endItem is set to 1 after each included indoor unit and to 0 after each Rb
        /// entry, and pi_Nos counts the items.
        /// </summary>
        private int calc_IndoorMCA_Hr(int pi_sttIdx, double[] pd_RbMCA, int pi_prvItem, out string ps_MCA, out int pi_endItem, out int pi_Nos)
        {

            DataAccess_Class dbm = new DataAccess_Class();
            //四捨五入桁数
            int rn = 2;
            ps_MCA = "";
            double nextRoomMCA = 0;
            double mca = 0;
            int bLP = 0;
            int nextItem = 0;
            int itmNum = 0;
            pi_endItem = 0;
            int tmpIdx = pi_prvItem;
            int tmp = 0;
            int nos = 0;

            for (int ii = pi_sttIdx; ii < dtViwIndoor.Count; ii++)
            {
                #region
                // The indoor part counts only for present units, and not for a skipped first row.
                if (tmpIdx == 0 && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[ii]["FutureFlag"].ToString()) == 0)
                {
                    nextItem = ii;
                    nos++;

                    // Each indoor unit counts at least 1 leakage: 2 for INDR_Type 30000, otherwise
                    // Get_Leakage_Nos when it is above 1; e.g. a model returning 3 adds 1 + 2 = 3.
                    bLP++;
                    int tmpLP = 0;
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[ii]["INDR_Type"].ToString()) == 30000)
                    {
                        bLP++;
                    }
                    else
                    {
                        tmpLP = dbm.Get_Leakage_Nos(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[ii]["INDR_Model"].ToString()));
                        tmpLP--;
                        if (tmpLP > 0)
                        {
                            bLP = bLP + tmpLP;
                        }
                    }

                    nextRoomMCA = mca;
                    mca = mca + g_IndrUnit[ii].MCA;

                    // On an indoor overflow the previous row becomes the last one, and the
                    // post-loop branch drops this item from nos and reports the total before it.
                    if (Utils.RoundNumber(mca, rn) > gd_MaxMCA)
                    {
                        tmp = ii - 1;
                        itmNum = 2;
                        break;
                    }
                    if (bLP == gi_LeakPWNos)
                    {
                        tmp = ii;
                        pi_endItem = 1;
                        itmNum = 1;
                        break;
                    }
                    else if (bLP > gi_LeakPWNos)
                    {
                        tmp = ii - 1;
                        itmNum = 2;
                        break;
                    }
                    else
                    {
                        pi_endItem = 1;
                    }
                }

                #endregion
                //RbMca
                tmpIdx = 0;
                // tmpIdx was cleared just above, so only the first row's indoor part can be
                // skipped. Each Rb entry adds 1 to the leakage count.
                if (pd_RbMCA[ii] > 0)
                {
                    #region
                    nextItem = ii;
                    nos++;

                    bLP++;

                    nextRoomMCA = mca;
                    mca = mca + pd_RbMCA[ii];

                    // An Rb overflow keeps tmp at this row; the post-loop branch removes the Rb
                    // item from nos and reports the total before it.
                    if (Utils.RoundNumber(mca, rn) > gd_MaxMCA)
                    {
                        tmp = ii;
                        itmNum = 2;
                        break;
                    }
                    if (bLP == gi_LeakPWNos)
                    {
                        tmp = ii;
                        pi_endItem = 0;
                        itmNum = 1;
                        break;
                    }
                    else
                    {
                        pi_endItem = 0;
                    }
                    #endregion
                }
            }

            // itmNum is 1 when a limit was hit exactly, 2 on overflow, and 0 when the rows ran
            // out; in that case nextItem, the last row that added an item, is returned.
            if (itmNum == 1)
            {
                ps_MCA = mca.ToString("0.00");
            }
            else
            {
                if (itmNum == 2)
                {
                    ps_MCA = nextRoomMCA.ToString("0.00");
                    nos--;
                }
                else
                {
                    ps_MCA = mca.ToString("0.00");
                    tmp = nextItem;
                }
            }

            pi_Nos = nos;
            return tmp;
        }

        /// <summary>
        /// BranchPipe間の最大MCAを算出
        /// </summary>
        /// <param name="ps_Breakers"></param>
        /// <returns></returns>
        private double[] get_RbMCAs(out string[] ps_Breakers)
        {
            // For each dtViwIndoor row whose Rb has RBinfo 0, 2, 3 or 4 and a positive RbModel,
            // reads MCA and Breaker from the first row of get_M_RbUnit, keyed by the current
            // series, the outdoor type, a type code and gd_Rbcapa[ii]. Other rows, and lookups
            // that return no row, get 0 and an empty string. Both arrays have one slot per row.
            double[] res = new double[this.dtViwIndoor.Count];

            ps_Breakers = new string[this.dtViwIndoor.Count];
            double mca = 0;
            string brkr = "";

            for (int ii = 0; ii < this.dtViwIndoor.Count; ii++)
            {
                mca = 0;
                brkr = "";
                switch (g_RbUnit[ii].RBinfo)
                {
                    case 0:
                    case 2:
                    case 3:
                    case 4:
                        if (g_RbUnit[ii].RbModel > 0)
                        {
                            // Type code: RBinfo 0 gives 1, and RBinfo 2, 3 and 4 give (RBinfo - 1)
                            // * 4, that is 4, 8 and 12.
                            int rbTp = 1;
                            switch (g_RbUnit[ii].RBinfo)
                            {
                                case 0:
                                    rbTp = 1;
                                    break;
                                case 2:
                                    rbTp = (g_RbUnit[ii].RBinfo - 1) * 4;
                                    break;
                                case 3:
                                    rbTp = (g_RbUnit[ii].RBinfo - 1) * 4;
                                    break;
                                case 4:
                                    rbTp = (g_RbUnit[ii].RBinfo - 1) * 4;
                                    break;
                                default:
                                    rbTp = 0;
                                    break;
                            }
                            DataTable dtMRB = ClsSTC_GLB.STC_GLB.mgo_Dba.get_M_RbUnit(Utils._Series,Utils._dtRowOutdoor["Outdr_Type"].ToString(), rbTp, gd_Rbcapa[ii], 0);

                            if (dtMRB.Rows.Count > 0)
                            {
                                mca = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtMRB.Rows[0]["MCA"].ToString());
                                brkr = dtMRB.Rows[0]["Breaker"].ToString();
                            }
                        }
                        break;
                    default:
                        break;
                }

                res[ii] = mca;
                ps_Breakers[ii] = brkr;
            }

            return res;
        }


        /// <summary>
        /// 描画するIndoor（MCA）総和を返す
        /// </summary>
        /// <returns></returns>
        private double Calc_IndoorSumMCA()
        {

            // Sums g_IndrUnit MCA over every dtViwIndoor row, including future units, because
            // FutureFlag is not checked.
            double mca = 0;
            for (int ii = 0; ii < dtViwIndoor.Count; ii++)
            {
                mca = mca + g_IndrUnit[ii].MCA;
            }

            return mca;
        }


        /// <summary>
        /// 複数個のIndoorBox描画
        /// </summary>
        /// <param name="pi_LineMode"></param>
        public void Draw_IndoorUnitW(int pi_LineMode)
        {
            // Draws every indoor box in its row, with its picture, text and terminal labels, on
            // screen and in DXF. Future units (FutureFlag 1) are drawn only when
            // CM.Preference_Future(gb_ReportVRF) allows; they are dashed and passed to DXF_Indoor
            // as flagged. pi_LineMode 0 draws the Y1Y2Y3 label at top right. Other values draw
            // L.N, or L1,L2 when Destination is 2, at bottom right when gi_drawType is 0.
            DataAccess_Class dck = new DataAccess_Class();

            SizeF TxSize = new SizeF();

            int sx = 0;
            int sy = 0;
            int LX = 0;
            int LY = 0;
            int Yi = 0;

            //座標設定
            sx = gi_BiasX + gi_BiasIndrX;               //差し込み間隔

            // sx is the same for every row and only sy changes, so boxes stack at gi_PHeight
            // steps.
            for (int ii = 0; ii < g_IndrUnit.Length; ii++)
            {
                bool Ok_Draw = true;
                bool Cangerous = false;

                //描画確認
                if (g_IndrUnit[ii].FutureFlag == 1)
                {
                    Ok_Draw = CM.Preference_Future(gb_ReportVRF);
                }

                if (Ok_Draw)
                {
                    sy = gi_BiasY + gi_PHeight * ii + 2;

                    //pipeのpenを初期化
                    this.Bluepen[0].DashStyle = DashStyle.Solid;

                    if (g_IndrUnit[ii].FutureFlag == 1)
                    {
                        this.Bluepen[0].DashStyle = DashStyle.Dash;
                        Cangerous = true;
                    }
                    //Indoor完成品画像
                    _g.DrawRectangle(this.Bluepen[0], sx, sy, g_IndrUnit[ii].Width, g_IndrUnit[ii].Height);
                    DXF_Indoor(sx, sy, g_IndrUnit[ii].Width, g_IndrUnit[ii].Height, Cangerous);

                    // Bluepen[0] is a field, so its dash style is set back to Solid right after
                    // the box; otherwise the next row or caller would inherit the dash.
                    this.Bluepen[0].DashStyle = DashStyle.Solid;
                    //indoor型番
                    Size bitSize = g_IndrUnit[ii].IndrImgSize;
                    // Picture choice: the model picture by default, the controller picture for
                    // DxKit types, and otherwise, for future units, the first future image when it
                    // is not null. Nothing is drawn if the result is null.
                    Image bit = CM.get_IndoorPictureImage(g_IndrUnit[ii].INDR_Model);
                    if (CM.Is_DxKit_Type(g_IndrUnit[ii].INDR_Type.ToString()))
                    {
                        bit = CM.get_ControllerPictureImage(dck.Get_Controller_PictFile(g_IndrUnit[ii].INDR_Model));
                    }
                    else if (g_IndrUnit[ii].FutureFlag == 1)
                    {
                        Image[] futIMGS = CM.Get_FutureUnit_Image(1);

                        if (futIMGS[0] != null)
                        {
                            bit = futIMGS[0];
                        }
                    }
                    if (bit != null)
                    {
                        _g.DrawImage(bit, sx + 1, sy + 2, bitSize.Width, bitSize.Height);
                    }
                    #region Service Code/Commissioning Datte
                    if (g_IndrUnit[ii].Text.Length > 0)
                    {
                        TxSize = _g.MeasureString(g_IndrUnit[ii].Text, g_fntX);
                        // The text is centred vertically, minus 2 pixels; the name goes one text
                        // height above it and the address one below. On screen the text starts
                        // right of the picture, while the DXF copy starts 5 pixels into the box.
                        LY = (int)((g_IndrUnit[ii].Height - TxSize.Height) / 2) - 2;
                        _g.DrawString(g_IndrUnit[ii].Text, g_fntX, g_Brush, sx + bitSize.Width+2, sy + LY);
                        DXF_MLTEXT(g_IndrUnit[ii].Text, g_fntX, g_Brush, sx + 5, sy + LY);
                    }
                    if (g_IndrUnit[ii].IndoorName.Length > 0)
                    {
                        TxSize = _g.MeasureString(g_IndrUnit[ii].IndoorName, g_fntX);
                        Yi = (int)(LY - TxSize.Height);
                        _g.DrawString(g_IndrUnit[ii].IndoorName, g_fntX, g_Brush, sx + bitSize.Width+2, sy + Yi+1);
                        DXF_MLTEXT(g_IndrUnit[ii].IndoorName, g_fntX, g_Brush, sx + 5, sy + Yi+1);
                    }
                    if (g_IndrUnit[ii].Address.Length > 0)
                    {
                        TxSize = _g.MeasureString(g_IndrUnit[ii].Address, g_fntX);
                        Yi = (int)(LY + TxSize.Height);
                        _g.DrawString(g_IndrUnit[ii].Address, g_fntX, g_Brush, sx + bitSize.Width+2, sy + Yi-1);
                        DXF_MLTEXT(g_IndrUnit[ii].Address, g_fntX, g_Brush, sx + 5, sy + Yi-1);
                    }
                    #endregion

                    #region LNorY 配線
                    string Str_LY = "";
                    if (pi_LineMode == 0)
                    {
                        Str_LY = gs_Y1Y2Y3;
                        // For the SN series each unit's own Y1Y2Y3 text replaces gs_Y1Y2Y3, and
                        // the DXF copy is placed 3 pixels lower.
                        if (Utils._Series == enm_Series.SN.ToString())
                        {
                            Str_LY = g_IndrUnit[ii].Y1Y2Y3;
                        }
                        TxSize = _g.MeasureString(Str_LY, g_fntX);
                        Yi = 0;
                        LX = (int)(g_IndrUnit[ii].Width - TxSize.Width);
                        _g.DrawString(Str_LY, g_fntX, g_Brush, sx + LX, sy + Yi);
                        DXF_MLTEXT(Str_LY, g_fntX, g_Brush, sx + LX, sy + 3 + Yi);
                        // With gi_drawType 0, gs_x1x2 goes at the bottom left; in the SN series
                        // the unit's own x1x2 is also drawn there.
                        if (gi_drawType == 0)
                        {
                            Str_LY = gs_x1x2;
                            TxSize = _g.MeasureString(Str_LY, g_fntX);
                            Yi = (int)(g_IndrUnit[ii].Height - TxSize.Height);
                            LX = 0;
                            _g.DrawString(Str_LY, g_fntX, g_Brush, sx + LX, sy + Yi);
                            DXF_MLTEXT(Str_LY, g_fntX, g_Brush, sx + LX, sy + Yi);
                        }

                        if (Utils._Series == enm_Series.SN.ToString())
                        {
                            Str_LY = g_IndrUnit[ii].x1x2; 
                            TxSize = _g.MeasureString(Str_LY, g_fntX);
                            // This bottom placement uses unit 0's height, not this unit's.
                            Yi = (int)(g_IndrUnit[0].Height - TxSize.Height);
                            LX = 0;
                            _g.DrawString(Str_LY, g_fntX, g_Brush, sx + LX, sy + Yi);
                            DXF_MLTEXT(Str_LY, g_fntX, g_Brush, sx + LX, sy + Yi);
                        }
                    }
                    else
                    {
                        if (gi_drawType == 0)
                        {
                            Str_LY = "L.N";
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString()) == 2)
                            {
                                Str_LY = "L1,L2";
                            }
                            TxSize = _g.MeasureString(Str_LY, g_fntX);
                            Yi = (int)(g_IndrUnit[ii].Height - TxSize.Height);
                            LX = (int)(g_IndrUnit[ii].Width - TxSize.Width);
                            _g.DrawString(Str_LY, g_fntX, g_Brush, sx + LX - 2, sy + Yi);
                            DXF_MLTEXT(Str_LY, g_fntX, g_Brush, sx + LX - 2, sy + Yi);
                        }
                        else
                        {
                            // Other draw types show gs_x1x2 at the bottom left instead of the L.N
                            // label.
                            Str_LY = gs_x1x2;
                            TxSize = _g.MeasureString(Str_LY, g_fntX);
                            Yi = (int)(g_IndrUnit[ii].Height - TxSize.Height);
                            LX = 0;
                            _g.DrawString(Str_LY, g_fntX, g_Brush, sx + LX, sy + Yi);
                            DXF_MLTEXT(Str_LY, g_fntX, g_Brush, sx + LX, sy + Yi);
                        }
                    }
                    #endregion                   
                }
            }
        }        
    }
}
