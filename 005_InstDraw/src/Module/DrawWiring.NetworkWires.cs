/*
 * Draws wiring diagrams for rows of units, both on the GDI+ surface `_g` and, one call for one
 * call, into DXF through DXF_Wiring, DXF_DashLine and DXF_MLTEXT. It covers branch-box feeds with
 * breaker/MCA labels, RC wires, option wires and jumpers between units of the same RC group or
 * network. It also covers the lines that lead to each network unit. Layout comes from shared
 * fields such as g_IndrUnit, g_RCUnit, g_OptionUnits and g_NWUnit, plus the gi_Bias*, gi_PHeight
 * and gi_LnBias* spacings. The checks write their result to the shared gi_WrngErr, which later pen
 * choices read, so checks must run before the drawing that depends on them. draw_NetworkConverter
 * runs the network pieces in a fixed order for each network.
 */
using System.Drawing;

using Inst_Draw.CustomTool;
using ClosedXML.Excel;
using _IndrInfo = NewVRF._IndrInfo;





namespace Inst_Draw.Module
{
    public partial class DrawWiring
    {
        /// <summary>
        /// FMシリーズの配線描画;
        /// </summary>
        /// <param name="pi_bri"></param>
        /// <param name="pi_idx"></param>
        /// <param name="p_IndrInfo"></param>
        /// <param name="p_BrnchSize"></param>
        /// <param name="p_pen"></param>
        /// <param name="pi_BranchType"></param>
        /// <returns></returns>
        
        public int draw_eachIndoorWire_FM(int pi_bri, int pi_idx, _IndrInfo[] p_IndrInfo, Size p_BrnchSize, Pen p_pen, int pi_BranchType, int pi_OptnposX0)
        {
            // For branch row pi_bri, draws the feed, RC and option wiring of up to three unit
            // slots, starting at unit index pi_idx. It then draws the branch's dashed line, its
            // breaker/MCA label and its cable size. It returns the next unit index, which is
            // pi_idx plus the number of occupied slots, so a caller can chain branch rows.
            string sType = "";
            int k = pi_idx;
            int width = p_BrnchSize.Width;
            int height = p_BrnchSize.Height;
            int LnX1 = 12;
            int OptnDist = 20;
            Pen perrpen;

            // Bx1 is the right edge of the branch box. Each branch row is (height + 2) tall, e.g.
            // height 60 and pi_bri 2 give By1 = gi_BiasY + 124.
            int Bx1 = gi_BiasX + gi_BiasIndrX + width;   //配線起点位置
            int By1 = gi_BiasY + (height + 2) * pi_bri;
            int RCbtwn = RCBtween;
            int RCbi_y = RCBias_y;
            double dbMCA = 0;

            // The feed stub always runs 50 px to the right of the branch box.
            int LnX2 = Bx1 + 50;
            int Ly1;


            // Exactly three slots of p_IndrInfo are read, so the array needs at least three
            // entries. An empty slot (index 0) is skipped without advancing k, so g_IndrUnit
            // indices follow the occupied slots in order.
            for (int nIdx = 0; nIdx < 3; nIdx++)
            {
                if (p_IndrInfo[nIdx].index != 0)
                {
                    // LnX1 (12) is used here as a vertical offset. Each slot sits gi_PHeight below
                    // the previous one.
                    int Ly0 = By1 + LnX1 + gi_PHeight * nIdx;

                    // The feed line sits 6 px above the bottom of the height of unit pi_idx, the
                    // first unit of this branch, for every slot.
                    Ly1 = Ly0 + g_IndrUnit[pi_idx].Height - 6;
                    _g.DrawLine(p_pen, Bx1, Ly1, LnX2, Ly1);
                    DXF_Wiring(Bx1, Ly1, LnX2, Ly1);
                    // A dsp_Cable setting of 0 shows the cable size. Any other value leaves the
                    // text empty, but the measure and draw calls below still run.
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0) //'配線サイズ表示するかどうかをチェック
                    {
                        sType = g_IndrUnit[k].CableSize;
                    }
                    else
                    {
                        sType = "";
                    }
                    SizeF z_Size = _g.MeasureString(sType, g_fntX);
                    // The label is lifted above the line by its measured height plus a 2 px gap.
                    int LocY = Ly1 - (int)z_Size.Height - 2;

                    _g.DrawString(sType, g_fntX, g_Brush, Bx1 + 5, LocY);
                    DXF_MLTEXT(sType, g_fntX, g_Brush, Bx1 + 5, LocY);
                    //RC配線
                    // 適用条件:ﾈｯﾄﾜｰｸコンバータを適用していない。且つインドアに接続されている場合
                    bool b_isnw = g_IndrUnit[k].NetW_Index > 0;


                    // LnX3 is the first bend point, one unit width to the right of the feed stub's
                    // end.
                    int LnX3 = LnX2 + g_IndrUnit[k].Width;         //線の折れ曲がり位置1:描画領域で室内機横幅移動した位置
                    int lnX3_1 = LnX3 + 50;

                    // The RC drop column is shifted by Calc_LowerRCLocation and then by OptnDist.
                    // For example, with LnX3 300 and a shift of 0 it becomes 370.
                    lnX3_1 += Calc_LowerRCLocation();
                    lnX3_1 += OptnDist;

                    // From here on, Ly1 is the RC wire height: a quarter of the RC unit height
                    // below the slot top.
                    Ly1 = Ly0 + g_RCUnit[0, pi_idx].Height / 4;        //起点Y座標,基本半分オフセットするが:1/4

                    if (g_IndrUnit[k].RcType[0] != 0)  //通常"_astr_RcType_1(Indr_idx, 0)"
                    {
                        int i_Conut;
                        int i_LWRCStcd;
                        int i_UPRRCStcd;
                        int i_TopRCStcd;

                        // Fills four counts for unit k's RC group. The first matching condition
                        // below chooses the red pen and an error code, so -1495 takes priority
                        // over -1496.
                        get_onlyRCGrRCNos(k, out i_Conut, out i_LWRCStcd, out i_UPRRCStcd, out i_TopRCStcd);

                        if (i_LWRCStcd > 1)  //２つ以上から来る場合、オーバーエラー
                        {
                            perrpen = Redepen[1];
                            gi_WrngErr = -1495;
                        }
                        else if (i_LWRCStcd == 1 && i_Conut - i_UPRRCStcd > 0) //１個の機械にＲＲＣがある場合、連結不可
                        {
                            perrpen = Redepen[1];
                            gi_WrngErr = -1495;
                        }
                        else if (i_TopRCStcd > 1) //ＲＲＣがある場合、オーバーエラー
                        {
                            perrpen = Redepen[1];
                            gi_WrngErr = -1496;
                        }
                        else
                        {
                            perrpen = p_pen;
                        }

                        // Nothing is drawn for a unit on a network converter or for an RC with no
                        // lines. Otherwise the wire runs right to the drop column and then
                        // vertically to RCbi_y − 5 below the slot top.
                        if (!b_isnw && g_RCUnit[0, k].LineNos > 0)
                        {
                            _g.DrawLine(perrpen, LnX3, Ly1, lnX3_1, Ly1);
                            DXF_Wiring(LnX3, Ly1, lnX3_1, Ly1);
                            int Ly2 = Ly0 + RCbi_y - 5;
                            _g.DrawLine(perrpen, lnX3_1, Ly1, lnX3_1, Ly2);
                            DXF_Wiring(lnX3_1, Ly1, lnX3_1, Ly2);
                        }
                    }
                    else
                    {
                        // A missing first RC is an error (-611) only if gb_NoRc_Permit is false
                        // and the unit is not on a network.
                        if (!gb_NoRc_Permit && g_IndrUnit[k].NetW_Index == 0)
                        {
                            gi_WrngErr = -611;
                        }
                    }

                    if (g_IndrUnit[k].RcType[1] != 0) //"Indr_Idx"
                    {
                        perrpen = p_pen;
                        // gi_WrngErr is shared and not reset in this method, so an RC error left
                        // by an earlier unit also turns this second RC wire red.
                        if (gi_WrngErr == -1495 || gi_WrngErr == -1496)
                        {
                            perrpen = Redepen[1];
                        }

                        if (!b_isnw)
                        {
                            // The second RC's drop column lies past the first RC's width plus
                            // RCbtwn. lnX3_1 is moved even when no line is drawn.
                            lnX3_1 = (lnX3_1 + g_RCUnit[0, k].Width + RCbtwn);

                            if (g_RCUnit[1, k].LineNos > 0)
                            {
                                _g.DrawLine(perrpen, LnX3, Ly1, lnX3_1, Ly1);
                                DXF_Wiring(LnX3, Ly1, lnX3_1, Ly1);
                                int Ly2 = Ly0 + RCbi_y - 5;
                                _g.DrawLine(perrpen, lnX3_1, Ly1, lnX3_1, Ly2);
                                DXF_Wiring(lnX3_1, Ly1, lnX3_1, Ly2);
                            }
                        }
                    }



                    // A final option entry with LineNo −1 is the CIN entry. It is wired separately
                    // and excluded from the top run.
                    int i_opcnt = g_OptionUnits[k].Count;
                    bool b_CIN = false;

                    if (i_opcnt > 0)
                    {
                        if (g_OptionUnits[k][i_opcnt - 1].LineNo == -1)
                        {
                            b_CIN = true;
                            i_opcnt--;
                        }

                        // lnX4 is the column of the last regular option. For example, with origin
                        // 500, width 40, gi_xRCBtween 10, 3 options and OptnDist 20, it is 500 +
                        // 50×2 + 20 = 620.
                        int lnX4 = pi_OptnposX0 + (g_RCUnit[1, k].Width + gi_xRCBtween) * (i_opcnt - 1) + OptnDist;
                        if (i_opcnt > 0)
                        {
                            _g.DrawLine(p_pen, LnX3, Ly1, lnX4, Ly1);
                            DXF_Wiring(LnX3, Ly1, lnX4, Ly1);
                            for (int j = 0; j < i_opcnt; j++)
                            {
                                // Only options with LineNo > 0 get a drop, taken from their own X
                                // + OptnDist down or up to their top Y.
                                if (g_OptionUnits[k][j].LineNo > 0)
                                {
                                    int Ly3 = g_OptionUnits[k][j].Location.Y;
                                    int Lx3 = g_OptionUnits[k][j].Location.X + OptnDist;
                                    //配線表示
                                    _g.DrawLine(p_pen, Lx3, Ly1, Lx3, Ly3);
                                    DXF_Wiring(Lx3, Ly1, Lx3, Ly3);
                                }
                            }
                        }



                        if (b_CIN)
                        {
                            // The CIN wire runs lower, a quarter RC height above the slot's unit
                            // bottom. It uses the full Count, so it reaches the CIN entry's
                            // column, and ends at the bottom of the first option entry.
                            Ly1 = Ly0 + g_IndrUnit[k].Height - g_RCUnit[0, pi_idx].Height / 4;
                            lnX4 = pi_OptnposX0 + (g_RCUnit[1, k].Width + gi_xRCBtween) * (g_OptionUnits[k].Count - 1) + OptnDist;
                            _g.DrawLine(p_pen, LnX3, Ly1, lnX4, Ly1);
                            DXF_Wiring(LnX3, Ly1, lnX4, Ly1);
                            int Ly2 = g_OptionUnits[k][0].Location.Y + g_OptionUnits[k][0].Height;
                            _g.DrawLine(p_pen, lnX4, Ly1, lnX4, Ly2);
                            DXF_Wiring(lnX4, Ly1, lnX4, Ly2);
                        }



                    }

                    // The MCA of each occupied slot's model is summed for the branch label.
                    dbMCA = dbMCA + ClsSTC_GLB.STC_GLB.mgo_Dba.get_MCA(p_IndrInfo[nIdx].INDR_Model);
                    k++;
                }
            }
            // The dashed line's height depends on the branch box height in 18 px steps. For
            // example, height 60 gives 3, so NowLoc_Y = By1 + 48.
            int ncntry = p_BrnchSize.Height / 18;
            int NowLoc_X = gi_BiasX + gi_BiasIndrX - 70;
            int NowLoc_Y = By1 + ncntry * 16;
            // The 70 px dashed line ends exactly at the branch box's left edge (gi_BiasX +
            // gi_BiasIndrX).
            _g.DrawLine(dashBluPen, NowLoc_X, NowLoc_Y, NowLoc_X + 70, NowLoc_Y);
            DXF_DashLine(NowLoc_X, NowLoc_Y, NowLoc_X + 70, NowLoc_Y);


            // The branch box's own MCA is added to the units' total.
            dbMCA = dbMCA + g_BranchBox[pi_bri].MCA;

            // There are four label forms, chosen by dsp_Breaker and dsp_MCA (0 means show):
            // "BreakerA/MCAA", "BreakerA", "MCAA" or empty. eum_Amp.A.ToString() yields the enum
            // name "A".
            string sTxt = "";
            //'サイズを表示するかしないかチェックする
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)//ブレーカ表示可
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)//ＭＣＡ表示可
                {
                    sTxt = g_BranchBox[pi_bri].Breaker + eum_Amp.A.ToString() + "/" + dbMCA.ToString() + eum_Amp.A.ToString();
                }
                else
                {
                    sTxt = g_BranchBox[pi_bri].Breaker + eum_Amp.A.ToString();
                }
            }
            else
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)//ＭＣＡ表示可
                {
                    sTxt = dbMCA.ToString() + eum_Amp.A.ToString();
                }
                else
                {
                    sTxt = "";
                }
            }
            SizeF size = _g.MeasureString(sTxt, g_fntX);
            // Despite the name, toLocX is a Y coordinate that places the label just above the
            // dashed line.
            int toLocX = NowLoc_Y - (int)size.Height;
            _g.DrawString(sTxt, g_fntX, g_Brush, NowLoc_X, toLocX);
            DXF_MLTEXT(sTxt, g_fntX, g_Brush, NowLoc_X, toLocX);

            sTxt = "";
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
            {
                sTxt = g_BranchBox[pi_bri].CableSize; //'サイズを表示するかしないかチェックする
            }

            // The branch cable size is written 2 px below the dashed line and 10 px to the right
            // of its start.
            toLocX = NowLoc_Y + 2;
            _g.DrawString(sTxt, g_fntX, g_Brush, NowLoc_X + 10, toLocX);
            DXF_MLTEXT(sTxt, g_fntX, g_Brush, NowLoc_X + 10, toLocX);

            // k now points past the last occupied slot of this branch.
            return k;
        }

        /// <summary>
        /// リモコン選択チェク判定
        /// </summary>
        private void Check_Has_Remocon_FM()
        {
            // Sets -611 for any unit lacking a first RC unless gb_NoRc_Permit is set. It never
            // clears gi_WrngErr, and unlike the FM wiring loop it does not exempt units on a
            // network.
            for (int j = 0; j < g_IndrUnit.Length; j++)
            {
                //リモコンがなく且つ申請されていない場合、警告
                if (g_IndrUnit[j].RcType[0] == 0)
                {
                    if (!gb_NoRc_Permit)
                    {
                        gi_WrngErr = -611;
                    }
                }
            }
        }








        public void draw_NetworkConverter()
        {
            // For each network row, finds the first unit whose NetW_Index matches and draws the
            // network's wiring once, ending at the break. The ML series uses its own routing. The
            // RC, sensor and transmission lines follow in that order. A network with no matching
            // unit draws nothing.
            Pen penX = Bluepen[1];

            for (int nCnt = 0; nCnt < gLst_Network.Count; nCnt++)
            {
                int ni_NetW_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gLst_Network[nCnt]["NetW_Index"].ToString());

                for (int j = 0; j < g_IndrUnit.Length; j++)
                {
                    if (g_IndrUnit[j].NetW_Index == ni_NetW_Index)
                    {
                        if (Utils._Series == enm_Series.ML.ToString())
                        {
                            draw_eachNetworkWiring_ML(j, ni_NetW_Index, penX, nCnt + 1);
                        }
                        else
                        {
                            // nCnt + 1 is the lane number, so each network's vertical run is
                            // offset gi_LnBiasX further right.
                            draw_eachNetworkWiring(j, ni_NetW_Index, penX, nCnt+1);
                        }

                        draw_eachNWRCLine(ni_NetW_Index, penX);
                        draw_NWPSLIne(ni_NetW_Index, dashBluPen);
                        //伝送線の表示
                        draw_NWTrasmissionLine(ni_NetW_Index, Greenpen[1]);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Follows the chain of units on one network from pi_Idx by calling
        /// getSameNetworkNextIndoorIndex. Between each pair of units it draws a bracket of diagonal
        /// out, vertical, then diagonal back. Finally it runs from the last unit to the network
        /// unit's top. The loop stops only when the lookup returns a negative index.
        /// </summary>
        private void draw_eachNetworkWiring(int pi_Idx, int pi_NetW_Index, Pen p_pen, int pi_WrDan)
        {
            int Wk_BiasY;
            int Ly0, Ly1, Bz0;
            int checksameIndex;
            bool bLoop;

            // Every unit's wiring starts at unit 0's right edge, so all brackets share one start
            // column.
            int Lx0 = g_IndrUnit[0].Location.X + g_IndrUnit[0].Width;//X1線を引く始まりのX軸
            int Lx1 = 0;
            //引く線のY座標の基準
            Wk_BiasY = gi_RCBiasY;
            // Ly0 and Ly1 both 0 serve as the sign that no jumper has been drawn yet.
            Ly0 = 0;
            Ly1 = 0;
            checksameIndex = pi_Idx; 
            bLoop = true;
            while (bLoop)
            {
                // The lane column is Lx0 + 4 + gi_LnBiasX × lane. For example, lane 2 with
                // gi_LnBiasX 6 lies 16 px to the right.
                Lx1 = Lx0 + 4 + (gi_LnBiasX * pi_WrDan);
                bLoop = false;

                //　最後に配線表示したインデックスと次のインデックスが同じＲＣグループかチェックする
                int n_ret = getSameNetworkNextIndoorIndex(checksameIndex);
                if (n_ret >= 0)
                {
                    Ly0 = g_IndrUnit[checksameIndex].Location.Y + Wk_BiasY;



                    Ly1 = Ly0 + gi_LnBiasY;

                    _g.DrawLine(p_pen, Lx0, Ly0, Lx1, Ly1);
                    DXF_Wiring(Lx0, Ly0, Lx1, Ly1);

                    // The vertical stops gi_LnBiasY short of the next unit so that the return
                    // diagonal lands on its wiring height.
                    Ly0 = g_IndrUnit[n_ret].Location.Y + Wk_BiasY - gi_LnBiasY;
                    _g.DrawLine(p_pen, Lx1, Ly1, Lx1, Ly0);
                    DXF_Wiring(Lx1, Ly1, Lx1, Ly0);
                    Ly1 = Ly0 + gi_LnBiasY;
                    _g.DrawLine(p_pen, Lx1, Ly0, Lx0, Ly1);
                    DXF_Wiring(Lx1, Ly0, Lx0, Ly1);

                    checksameIndex = n_ret;
                    bLoop = true;  //　次インデックスからＲＣグループチェックしなおし
                }
                else
                {
                    // With no jumper drawn, the final run starts at the current unit. Otherwise it
                    // continues from where the last return diagonal ended.
                    if (Ly0 == 0 && Ly1 == 0)
                    {
                        Ly0 = g_IndrUnit[checksameIndex].Location.Y + Wk_BiasY;
                        Ly1 = Ly0 + gi_LnBiasY;
                    }
                    else
                    {
                        Ly0 = Ly1;
                        Ly1 = Ly0 + gi_LnBiasY;
                    }
                    _g.DrawLine(p_pen, Lx0, Ly0, Lx1, Ly1);
                    DXF_Wiring(Lx0, Ly0, Lx1, Ly1);

                    //ＣＮＤＲの該当機種位置を引っ張ってくる
                    int i = serch_NetworkUnit(pi_NetW_Index);
                    Bz0 = g_NWUnit[i].Location.Y;
                    _g.DrawLine(p_pen, Lx1, Ly1, Lx1, Bz0);
                    DXF_Wiring(Lx1, Ly1, Lx1, Bz0);

                    Ly1 = Bz0 + gi_LnBiasY;

                    _g.DrawLine(p_pen, Lx1, Bz0, Lx0, Ly1);
                    DXF_Wiring(Lx1, Bz0, Lx0, Ly1);
                }
            }
            return;
        }




        /// <summary>
        /// Routes the same bracket chain as draw_eachNetworkWiring, but unit heights come from the
        /// row grid (gi_BiasY + gi_PHeight × index + gi_RCBiasY) instead of unit locations. The
        /// start column is shifted by gi_SmlBiasX. For example, index 2, gi_PHeight 80, gi_BiasY 10
        /// and gi_RCBiasY 20 give 190.
        /// </summary>
        private void draw_eachNetworkWiring_ML(int pi_Idx, int pi_NetW_Index, Pen p_pen, int pi_WrDan)
        {
            int ni_Bias_X = gi_BiasX;
            int ni_Bias_Y = gi_BiasY;
            int ni_BoxWidth = gi_IndrBoxWidth;
            int ni_PHeight = gi_PHeight;
            int ni_Pwidth = gi_Pwidth;
            int ni_BiasY = gi_RCBiasY;

            int Lx0 = gi_SmlBiasX + ni_Bias_X + ni_Pwidth + ni_BoxWidth;//X1線を引く始まりのX軸
            int Lx1 = 0;
            //引く線のY座標の基準
            int Wk_BiasY = gi_RCBiasY;
            int Ly0 = 0;
            int Ly1 = 0;
            int Bz0;

            int checksameIndex = pi_Idx; //小容量対応：最後に配線表示したインデックス
            bool bLoop = true;
            while (bLoop)
            {
                Lx1 = Lx0 + 4 + (gi_LnBiasX * pi_WrDan);
                bLoop = false;

                //小容量対応：最後に配線表示したインデックスと次のインデックスが同じＲＣグループかチェックする
                int n_ret = getSameNetworkNextIndoorIndex(checksameIndex);
                if (n_ret >= 0)
                {
                    Ly0 = ni_Bias_Y + ni_PHeight * checksameIndex + Wk_BiasY;
                    Ly1 = Ly0 + gi_LnBiasY;

                    _g.DrawLine(p_pen, Lx0, Ly0, Lx1, Ly1);
                    DXF_Wiring(Lx0, Ly0, Lx1, Ly1);
                    Ly0 = ni_Bias_Y + ni_PHeight * n_ret + Wk_BiasY - gi_LnBiasY;
                    _g.DrawLine(p_pen, Lx1, Ly1, Lx1, Ly0);
                    DXF_Wiring(Lx1, Ly1, Lx1, Ly0);
                    Ly1 = Ly0 + gi_LnBiasY;
                    _g.DrawLine(p_pen, Lx1, Ly0, Lx0, Ly1);
                    DXF_Wiring(Lx1, Ly0, Lx0, Ly1);

                    checksameIndex = n_ret;
                    bLoop = true;  //小容量対応：次インデックスからＲＣグループチェックしなおし
                }
                else
                {
                    if (Ly0 == 0 && Ly1 == 0)
                    {
                        // ni_BiasY holds the same value as Wk_BiasY, so this start height matches
                        // the jumper case.
                        Ly0 = ni_Bias_Y + ni_PHeight * checksameIndex + ni_BiasY;
                        Ly1 = Ly0 + gi_LnBiasY;
                    }
                    else
                    {
                        Ly0 = Ly1;
                        Ly1 = Ly0 + gi_LnBiasY;
                    }
                    _g.DrawLine(p_pen, Lx0, Ly0, Lx1, Ly1);
                    DXF_Wiring(Lx0, Ly0, Lx1, Ly1);

                    //ＣＮＤＲの該当機種位置を引っ張ってくる
                    int i = serch_NetworkUnit(pi_NetW_Index);
                    Bz0 = g_NWUnit[i].Location.Y;
                    _g.DrawLine(p_pen, Lx1, Ly1, Lx1, Bz0);
                    DXF_Wiring(Lx1, Ly1, Lx1, Bz0);

                    Ly1 = Bz0 + gi_LnBiasY;

                    _g.DrawLine(p_pen, Lx1, Bz0, Lx0, Ly1);
                    DXF_Wiring(Lx1, Bz0, Lx0, Ly1);
                }
            }
            return;
        }







        /// <summary>
        /// NWコンバーターに配続するリモコン配線を描画する
        /// </summary>
        /// <param name="pi_NetW_Index"></param>
        /// <param name="p_pen"></param>
        private void draw_eachNWRCLine(int pi_NetW_Index, Pen p_pen)
        {

            //基準となるＲＣを引っ張ってくる
            int i = serch_NetworkUnit(pi_NetW_Index);
            // Nothing is drawn unless the network unit has a first RC. The line count from
            // DA.Get_RC_LineNos chooses between two layouts.
            if (g_NWUnit[i].RcType[0] != 0)
            {
                int Lx0 = g_NWUnit[i].Location.X + g_NWUnit[i].Width;
                int Lx1 = Lx0 + 50;
                Lx1 += Calc_LowerRCLocation(); //左端の方が邪魔になるので代替で
                int Ly0 = g_NWUnit[i].Location.Y;
                // With 3 lines, the wire starts half an RC height above the unit's bottom. It goes
                // right to 20 px short of Lx1, rises one RC height, and goes right again. For
                // example, Ly0 100, unit height 60 and RC height 30 give Ly1 145 and Ly2 115.
                if (DA.Get_RC_LineNos(g_NWUnit[i].RcType[0].ToString(), g_NWUnit[i].RcType[1].ToString()) == 3)
                {
                    int Ly1 = Ly0 + g_NWUnit[i].Height - g_NWRCUnit[0, i].Height / 2;
                    int Ly2;
                    int Lx1_Tmp = Lx1 - 20;
                    _g.DrawLine(p_pen, Lx0, Ly1, Lx1_Tmp, Ly1);
                    DXF_Wiring(Lx0, Ly1, Lx1_Tmp, Ly1);
                    Ly2 = Ly1 - g_NWRCUnit[0, i].Height;
                    _g.DrawLine(p_pen, Lx1_Tmp, Ly1, Lx1_Tmp, Ly2);
                    DXF_Wiring(Lx1_Tmp, Ly1, Lx1_Tmp, Ly2);
                    _g.DrawLine(p_pen, Lx1_Tmp, Ly2, Lx1, Ly2);
                    DXF_Wiring(Lx1_Tmp, Ly2, Lx1, Ly2);
                    // A second RC adds the lower branch, which continues the first horizontal to
                    // Lx1.
                    if (g_NWUnit[i].RcType[1] != 0)
                    {
                        _g.DrawLine(p_pen, Lx1_Tmp, Ly1, Lx1, Ly1);
                        DXF_Wiring(Lx1_Tmp, Ly1, Lx1, Ly1);
                    }
                }
                else
                {
                    // Otherwise the wire starts half an RC height below the unit top. A second RC
                    // adds a branch that drops one RC height from 20 px short of Lx1.
                    int Ly1 = Ly0 + g_NWRCUnit[0, i].Height / 2;
                    _g.DrawLine(p_pen, Lx0, Ly1, Lx1, Ly1);
                    DXF_Wiring(Lx0, Ly1, Lx1, Ly1);
                    if (g_NWUnit[i].RcType[1] != 0)
                    {
                        Lx0 = Lx1 - 20;
                        int Ly2 = Ly1 + g_NWRCUnit[0, i].Height;
                        _g.DrawLine(p_pen, Lx0, Ly1, Lx0, Ly2);
                        DXF_Wiring(Lx0, Ly1, Lx0, Ly2);
                        Ly1 = Ly2;
                        _g.DrawLine(p_pen, Lx0, Ly2, Lx1, Ly2);
                        DXF_Wiring(Lx0, Ly2, Lx1, Ly2);
                    }
                }
            }
        }

        /// <summary>
        /// Holds the same geometry as draw_eachNWRCLine line for line, so a layout change in one
        /// must be repeated in the other.
        /// </summary>
        private void draw_eachNWRCLine_ML(int pi_NetW_Index, Pen p_pen)
        {
            //基準となるＲＣを引っ張ってくる
            int i = serch_NetworkUnit(pi_NetW_Index);
            if (g_NWUnit[i].RcType[0] != 0)
            {
                int Lx0 = g_NWUnit[i].Location.X + g_NWUnit[i].Width;
                int Lx1 = Lx0 + 50;
                Lx1 += Calc_LowerRCLocation(); //左端の方が邪魔になるので代替で
                int Ly0 = g_NWUnit[i].Location.Y;
                if (DA.Get_RC_LineNos(g_NWUnit[i].RcType[0].ToString(), g_NWUnit[i].RcType[1].ToString()) == 3)
                {
                    int Ly1 = Ly0 + g_NWUnit[i].Height - g_NWRCUnit[0, i].Height / 2;
                    int Ly2;
                    int Lx1_Tmp = Lx1 - 20;
                    _g.DrawLine(p_pen, Lx0, Ly1, Lx1_Tmp, Ly1);
                    DXF_Wiring(Lx0, Ly1, Lx1_Tmp, Ly1);
                    Ly2 = Ly1 - g_NWRCUnit[0, i].Height;
                    _g.DrawLine(p_pen, Lx1_Tmp, Ly1, Lx1_Tmp, Ly2);
                    DXF_Wiring(Lx1_Tmp, Ly1, Lx1_Tmp, Ly2);
                    _g.DrawLine(p_pen, Lx1_Tmp, Ly2, Lx1, Ly2);
                    DXF_Wiring(Lx1_Tmp, Ly2, Lx1, Ly2);
                    if (g_NWUnit[i].RcType[1] != 0)
                    {
                        _g.DrawLine(p_pen, Lx1_Tmp, Ly1, Lx1, Ly1);
                        DXF_Wiring(Lx1_Tmp, Ly1, Lx1, Ly1);
                    }
                }
                else
                {
                    int Ly1 = Ly0 + g_NWRCUnit[0, i].Height / 2;
                    _g.DrawLine(p_pen, Lx0, Ly1, Lx1, Ly1);
                    DXF_Wiring(Lx0, Ly1, Lx1, Ly1);
                    if (g_NWUnit[i].RcType[1] != 0)
                    {
                        Lx0 = Lx1 - 20;
                        int Ly2 = Ly1 + g_NWRCUnit[0, i].Height;
                        _g.DrawLine(p_pen, Lx0, Ly1, Lx0, Ly2);
                        DXF_Wiring(Lx0, Ly1, Lx0, Ly2);
                        Ly1 = Ly2;
                        _g.DrawLine(p_pen, Lx0, Ly2, Lx1, Ly2);
                        DXF_Wiring(Lx0, Ly2, Lx1, Ly2);
                    }
                }
            }
        }



        private void draw_NWPSLIne(int pi_NetW_Index, Pen p_pen)
        {
            //基準となるＲＣを引っ張ってくる
            int i = serch_NetworkUnit(pi_NetW_Index);

            // The stub is drawn only when the network unit's INDR_Index converts to 22. It runs 50
            // px left from the unit's left edge, 12 px below its top.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_NWUnit[i].INDR_Index) == 22)
            {
                //センサー配線
                int Lx0 = g_NWUnit[i].Location.X;
                int Lx1 = Lx0 - 50;
                int Ly0 = g_NWUnit[i].Location.Y + 12;
                _g.DrawLine(p_pen, Lx0, Ly0, Lx1, Ly0);
                DXF_Wiring(Lx0, Ly0, Lx1, Ly0);
            }
        }

        private void draw_NWTrasmissionLine(int pi_NetW_Index, Pen p_pen)
        {
            //基準となるＲＣを引っ張ってくる
            int i = serch_NetworkUnit(pi_NetW_Index);

            //伝送線配線
            int Lx0 = g_NWUnit[i].Location.X;
            int Lx1 = Lx0 - 50;
            // Always drawn: a 50 px stub to the left, 12 px above the network unit's bottom.
            int Ly0 = g_NWUnit[i].Location.Y + g_NWUnit[i].Height - 12;
            _g.DrawLine(p_pen, Lx0, Ly0, Lx1, Ly0);
            DXF_Wiring(Lx0, Ly0, Lx1, Ly0);
        }


        private int serch_NetworkUnit(int pi_NetW_Index)
        {
            // Linear search that returns the first unit with a matching NetW_Index. It returns 0
            // when none matches, so callers that index g_NWUnit[i] need g_NWUnit to be non-empty.
            int i = 0;
            for (int n = 0; n < g_NWUnit.Length; n++)
            {
                if (g_NWUnit[n].NetW_Index == pi_NetW_Index)
                {
                    i = n;
                    break;
                }
            }
            return i;
        }




        /// <summary>
        /// RC配線の一連描画
        /// </summary>
        /// <param name="pi_Idx"></param>
        /// <param name="p_pen"></param>
        public void draw_eachWiring(int pi_Idx, Pen p_pen, int pi_WrDan, bool pb_RCLine)
        {
            // Walks the RC group chain from pi_Idx using getSameRCGrNextIndoorIndex and draws a
            // bracket jumper between consecutive members in lane pi_WrDan. There is no final run
            // after the last member.
            int Lx0 = gi_BiasX + gi_BiasIndrX + g_IndrUnit[0].Width;  
            int Lx1 = 0;
            int Wk_BiasY = gi_BiasY + gi_RCBiasY;
            int checksameIndex = pi_Idx;    //　最後に配線表示したインデックス
            bool bLoop = true;
            while (bLoop)
            {
                // RC wires are drawn before the next member is looked up, so the last member of
                // the chain also gets its RC wires.
                if (pb_RCLine)
                {
                    draw_eachRCWire(checksameIndex, p_pen);
                }

                Lx1 = Lx0 + 4 + (gi_LnBiasX * pi_WrDan);
                bLoop = false;

                //　最後に配線表示したインデックスと次のインデックスが同じＲＣグループかチェックする
                int n_ret = getSameRCGrNextIndoorIndex(checksameIndex);
                if (n_ret >= 0)
                {
                    int Ly0 = Wk_BiasY + gi_PHeight * checksameIndex;
                    int Ly1 = Ly0 + gi_LnBiasY;

                    _g.DrawLine(p_pen, Lx0, Ly0, Lx1, Ly1);
                    DXF_Wiring(Lx0, Ly0, Lx1, Ly1);
                    // The vertical ends 2 × gi_LnBiasY before the next row's start, so the return
                    // diagonal lands exactly on it. For example, with Wk 50, gi_PHeight 80,
                    // gi_LnBiasY 5 and index 1 to 3: Ly1 135, vertical to 285, end 290 = 50 +
                    // 80×3.
                    Ly0 = Ly1 + (gi_PHeight * (n_ret - checksameIndex)) - gi_LnBiasY * 2;
                    _g.DrawLine(p_pen, Lx1, Ly1, Lx1, Ly0);
                    DXF_Wiring(Lx1, Ly1, Lx1, Ly0);
                    Ly1 = Ly0 + gi_LnBiasY;
                    _g.DrawLine(p_pen, Lx1, Ly0, Lx0, Ly1);
                    DXF_Wiring(Lx1, Ly0, Lx0, Ly1);

                    checksameIndex = n_ret;
                    bLoop = true;  //　次インデックスからＲＣグループチェックしなおし
                }
            }
            return;
        }

        /// <summary>
        /// 一連描画の小容量・ML用描画
        /// ※やや違う点：最初はRC位置の補正を外からしており後続の処理上これが必要。
        /// </summary>
        /// <param name="p_pen"></param>
        /// <param name="pb_RCLine"></param>
        public void draw_eachWiring_SmlML(Pen p_pen, bool pb_RCLine)
        {
            // Runs only when gi_SmlMLFlag is 2.
            if (gi_SmlMLFlag != 2)
            {
                return;
            }

            int Lx0 = gi_SmlBiasX + gi_BiasX + gi_Pwidth + gi_IndrBoxWidth;     //小容量対応: +gi_SmlBiasX
            int Lx1 = 0;
            int Wk_BiasY = gi_BiasY + gi_RCBiasY;

            // Links every row of g_dtViwIndr to the next, in order, in a single lane. Since n − i
            // is always 1, each vertical is gi_PHeight − 2 × gi_LnBiasY long. The last row gets RC
            // wires but no jumper.
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                if (pb_RCLine)
                {
                    draw_eachRCWire_ML(i, p_pen);
                }

                if (i < g_dtViwIndr.Count - 1)
                {
                    Lx1 = Lx0 + 4 + gi_LnBiasX;
                    int n = i + 1;

                    int Ly0 = Wk_BiasY + (gi_PHeight * i);
                    int Ly1 = Ly0 + gi_LnBiasY;
                    _g.DrawLine(p_pen, Lx0, Ly0, Lx1, Ly1);
                    DXF_Wiring(Lx0, Ly0, Lx1, Ly1);
                    Ly0 = Ly1 + (gi_PHeight * (n- i)) - gi_LnBiasY * 2;
                    _g.DrawLine(p_pen, Lx1, Ly1, Lx1, Ly0);
                    DXF_Wiring(Lx1, Ly1, Lx1, Ly0);
                    Ly1 = Ly0 + gi_LnBiasY;
                    _g.DrawLine(p_pen, Lx1, Ly0, Lx0, Ly1);
                    DXF_Wiring(Lx1, Ly0, Lx0, Ly1);
                }
            }
        }

        /// <summary>
        /// Runs only when gi_SmlMLFlag is 2.
        /// </summary>
        public void Check_RCNos_SmlML()
        {
            if (gi_SmlMLFlag != 2)
            {
                return;
            }

            int iL = 0, iX = 0, iT = 0, iLtmp = 0, iXtmp = 0, iTtmp = 0;
            // iReq and iLtmp describe the wired option group. The next call fills the RC group
            // counts used by the checks below.
            int iReq = get_WiredOptionGrRCNos(0, 1, out iLtmp);

            int ret = get_RCGrRCNos(1, out iL, out iX, out iT, out iXtmp, out iTtmp);

            // Only the first matching condition sets gi_WrngErr. The order gives -1494, -1495,
            // -1496, -611, then the capacity check.
            if (iX > 0)
            {//２以上から来る場合、オーバーエラー => ゼロ 
                gi_WrngErr = -1494;
            }
            else if (iT > 1)
            {//２以上から来る場合、オーバーエラー
                gi_WrngErr = -1495;
            }
            else if (iT == 1 && iL - iXtmp > 0)
            {//１個の機械にＲＲＣがある場合、連結不可
                gi_WrngErr = -1495;
            }
            else if (iTtmp > 1)
            {//ＲＲＣがある場合、オーバーエラー
                gi_WrngErr = -1496;
            }
            else if (ret == 0)
            {// 通常RC無しの場合、共用リモコン。
                //ネットワークコンバータを利用している場合
                if (gLst_Network.Count == 0)
                {
                    gi_WrngErr = -611;
                }
            }
            else
            {
                // The capacity is 4 units, or 2 when iLtmp is 3. For example, ret 3 and iReq 2
                // against 4 gives 5 > 4, and the error is set to iL, a count rather than a
                // negative code.
                int unitMaxCnt = 4;
                if (iLtmp == 3)
                {
                    unitMaxCnt = 2;
                }

                if (ret + iReq > unitMaxCnt)
                {
                    gi_WrngErr = iL;
                }

            }

            // Only -1 gives the blue pen. gi_WrngErr is not reset here, so an error left from
            // before also draws the chain in red.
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
        /// FlorMultiシリーズ
        /// 各機種に対して、ＲＣの配線を行う。
        /// </summary>
        /// <param name="pi_idx"></param>
        /// <param name="p_pen"></param>
        public void draw_eachRCWire(int pi_idx, Pen p_pen)
        {
            //サブシリーズがSNで且つＮＷ対応機でオプションが無い場合は配線しない。
            if (Utils._Series == enm_Series.SN.ToString())
            {
                // In the SN series, a unit on a network with no options gets nothing drawn, not
                // even the sensor marker.
                if (g_IndrUnit[pi_idx].NetW_Index > 0 && g_OptionUnits[pi_idx].Count == 0) return;
            }




            int n_offset = 20;

            //配線起点位置
            int Lx0 = gi_BiasX + gi_BiasIndrX + g_IndrUnit[pi_idx].Width;
            // The first RC drop column lies the RC width left of the panel's right edge, plus 20
            // px.
            int Lx1 = gi_BiasX + gi_Pwidth - g_RCUnit[0, pi_idx].Width + n_offset;
            // The wiring height comes from the row grid. Ly1 stays equal to Ly0 until the CIN
            // branch, so the RC and option runs share one height.
            int Ly0 = gi_BiasY + gi_PHeight * pi_idx + gi_RCBiasY;
            int Ly1 = Ly0;
            // The sensor marker sits 2 px to the right of the wire start and 5 px above it.
            int SensorLX = Lx0 + 2;
            int SensorLY = Ly0 - 5;
            //描画(１つ目のＲＣ)

            if (g_IndrUnit[pi_idx].RcType[0] != 0)
            {
                bool b_SolidLine = true;
                // In the SN series, an RC whose RCType is 0 gets no line.
                if (Utils._Series == enm_Series.SN.ToString() && g_RCUnit[0, pi_idx].RCType == 0)
                {
                    b_SolidLine = false;
                }

                if (b_SolidLine && g_RCUnit[0, pi_idx].LineNos > 0)
                {
                    _g.DrawLine(p_pen, Lx0, Ly0, Lx1, Ly1);
                    DXF_Wiring(Lx0, Ly0, Lx1, Ly1);
                    // The vertical ends at the RC unit's top Y.
                    int Ly2 = g_RCUnit[0, pi_idx].Location.Y;
                    _g.DrawLine(p_pen, Lx1, Ly1, Lx1, Ly2);
                    DXF_Wiring(Lx1, Ly1, Lx1, Ly2);
                }
            }
            if (g_IndrUnit[pi_idx].RcType[1] != 0) //Indr_Idx
            {
                // The second RC drop column lies gi_xRCBtween past the panel's right edge, plus 20
                // px.
                Lx1 = gi_BiasX + gi_Pwidth + gi_xRCBtween + n_offset;

                bool b_SolidLine = true;
                if (Utils._Series == enm_Series.SN.ToString() && g_RCUnit[1, pi_idx].RCType == 0)
                {
                    b_SolidLine = false;
                }

                if (b_SolidLine && g_RCUnit[1, pi_idx].LineNos > 0)
                {
                    _g.DrawLine(p_pen, Lx0, Ly0, Lx1, Ly1);
                    DXF_Wiring(Lx0, Ly0, Lx1, Ly1);
                    int Ly2 = g_RCUnit[1, pi_idx].Location.Y;
                    _g.DrawLine(p_pen, Lx1, Ly1, Lx1, Ly2);
                    DXF_Wiring(Lx1, Ly1, Lx1, Ly2);
                }
            }

            //描画(オプションＲＣ群)
            Lx1 = gi_BiasX + gi_BiasIndrX + g_IndrUnit[pi_idx].Width;
            int LnDw = Ly1;
            int i_opcnt = 0;
            // Guards an empty g_OptionUnits list. Otherwise it needs an entry at pi_idx.
            if (g_OptionUnits.Count > 0)
            {
                i_opcnt = g_OptionUnits[pi_idx].Count;
            }

            int j;
            bool b_CIN = false; //FMはオプション最下段CINしかない

            if (i_opcnt > 0)
            {
                if (g_OptionUnits[pi_idx][i_opcnt - 1].LineNo == -1)
                {
                    b_CIN = true;
                    i_opcnt--;
                }

                if (i_opcnt > 0)
                {
                    // The option run ends at the last regular option's column, with a drop for
                    // each option that has LineNo > 0.
                    int Lx2 = g_OptionUnits[pi_idx][i_opcnt - 1].Location.X + n_offset;
                    _g.DrawLine(p_pen, Lx1, LnDw, Lx2, LnDw);
                    DXF_Wiring(Lx1, LnDw, Lx2, LnDw);

                    for (j = 0; j < i_opcnt; j++)
                    {
                        if (g_OptionUnits[pi_idx][j].LineNo > 0)
                        {
                            int Ly2 = g_OptionUnits[pi_idx][j].Location.Y;
                            int Lx3 = g_OptionUnits[pi_idx][j].Location.X + n_offset;
                            _g.DrawLine(p_pen, Lx3, LnDw, Lx3, Ly2);
                            DXF_Wiring(Lx3, LnDw, Lx3, Ly2);
                        }
                    }
                }

                if (b_CIN)
                {
                    //最下段Optionのラインがどこから引かれているか
                    Ly1 = gi_BiasY + gi_PHeight * (pi_idx + 1) - gi_RCBiasY;
                    Lx1 = gi_BiasX + gi_BiasIndrX + g_IndrUnit[pi_idx].Width;
                    int Lx2 = g_OptionUnits[pi_idx][g_OptionUnits[pi_idx].Count - 1].Location.X + n_offset;

                    _g.DrawLine(p_pen, Lx1, Ly1, Lx2, Ly1);
                    DXF_Wiring(Lx1, Ly1, Lx2, Ly1);

                    // The CIN drop ends at the bottom of the last option entry, which is the CIN
                    // entry.
                    int Ly2 = g_OptionUnits[pi_idx][g_OptionUnits[pi_idx].Count - 1].Location.Y + g_OptionUnits[pi_idx][g_OptionUnits[pi_idx].Count - 1].Height;
                    _g.DrawLine(p_pen, Lx2, Ly1, Lx2, Ly2);
                    DXF_Wiring(Lx2, Ly1, Lx2, Ly2);
                }
            }

            //-------描画(ＰＳ配線)
            if (gb_PSSneed)
            {
                // When gb_PSSneed is set and the unit has the sensor kit, a 10×10 orange square is
                // filled at the marker spot. It is drawn on screen only, with no DXF call.
                if (DA.IsThere_PressSensorKit(g_IndrUnit[pi_idx].INDR_Index))
                {
                    _g.FillRectangle(System.Drawing.Brushes.Orange, new RectangleF(SensorLX, SensorLY, 10, 10));
                }
            }
        }


        /// <summary>
        /// ML小容量対応では、屋内機の左についている配管口の高さが屋内機ごとに違う。
        /// このため、一連を個別に描くことにしたルーチンです。
        /// </summary>
        /// <param name="pi_idx"></param>
        /// <param name="p_pen"></param>
        public void draw_eachRCWire_ML(int pi_idx, Pen p_pen)
        {
            int n_offset = 20;
            //配線起点位置

            //ネットワークコンバーター使用屋内はRC分岐しないのでRC使用機から線を引く
            bool b_isnw = g_IndrUnit[pi_idx].NetW_Index > 0;

            Pen perrpen;
            // The start column is offset by gi_SmlBiasX and uses gi_IndrBoxWidth, to match the
            // small-capacity ML layout.
            int Lx0 = gi_SmlBiasX + gi_BiasX + gi_Pwidth + gi_IndrBoxWidth;     //小容量対応: gi_BiasIndrX → gi_IndrBoxWidth
            int Lx1 = Lx0 + gi_RCBiasX;

            Lx1 += Calc_LowerRCLocation(); //左端の方が邪魔になるので代替で

            // Lx2 is the first RC drop column: gi_RCBiasX plus the Calc_LowerRCLocation shift plus
            // 20 px past the start.
            int Lx2 = Lx1 + n_offset;

            // The wire height is the first RC's mid-height in this row minus 2 px.
            int Ly0 = gi_BiasY + gi_PHeight * pi_idx + g_RCUnit[0, pi_idx].Height / 2 - 2;

            //描画
            if (!b_isnw)
            {
                if (g_IndrUnit[pi_idx].RcType[0] != 0)//Indr_Idx
                {
                    int i_Conut;
                    int i_LWRCStcd;
                    int i_UPRRCStcd;
                    int i_TopRCStcd;

                    // The same ordered checks as in the FM drawing. Only the horizontal segment
                    // below takes the chosen pen.
                    get_onlyRCGrRCNos(pi_idx, out i_Conut, out i_LWRCStcd, out i_UPRRCStcd, out i_TopRCStcd);

                    if (i_LWRCStcd > 1)
                    {//２以上から来る場合、オーバーエラー
                        perrpen = Redepen[1];
                        gi_WrngErr = -1495;
                    }
                    else if (i_LWRCStcd == 1 && i_Conut - i_UPRRCStcd > 0)
                    {//１個の機械にＲＲＣがある場合、連結不可
                        perrpen = Redepen[1];
                        gi_WrngErr = -1495;
                    }
                    else if (i_TopRCStcd > 1)
                    {//ＲＲＣがある場合、オーバーエラー
                        perrpen = Redepen[1];
                        gi_WrngErr = -1496;
                    }
                    else
                    {
                        perrpen = p_pen;
                    }

                    if (g_RCUnit[0, pi_idx].LineNos > 0)
                    {
                        _g.DrawLine(perrpen, Lx0, Ly0, Lx2, Ly0);
                        DXF_Wiring(Lx0, Ly0, Lx2, Ly0);

                        int Ly2 = g_RCUnit[0, pi_idx].Top + 0; //FMﾒｲﾝﾍｯﾄﾞの線かどちらに行くか
                        _g.DrawLine(p_pen, Lx2, Ly0, Lx2, Ly2);
                        DXF_Wiring(Lx2, Ly0, Lx2, Ly2);
                    }
                }
                else
                {
                    // When gi_SmlMLFlag is 2 the -611 check is left to Check_RCNos_SmlML, which
                    // tests the whole group.
                    if (gi_SmlMLFlag != 2 && !gb_NoRc_Permit && g_IndrUnit[pi_idx].NetW_Index == 0)
                    {
                        gi_WrngErr = -611;
                    }
                }

                if (g_IndrUnit[pi_idx].RcType[1] != 0) //Indr_Idx
                {
                    perrpen = p_pen;
                    if (gi_WrngErr == -1495 || gi_WrngErr == -1496)
                    {
                        perrpen = Redepen[1];
                    }

                    // The second RC drop column is past the first RC column by the second RC's
                    // width plus gi_xRCBtween.
                    Lx1 = Lx2 + g_RCUnit[1, pi_idx].Width + gi_xRCBtween;
                    if (g_RCUnit[1, pi_idx].LineNos > 0)
                    {
                        _g.DrawLine(p_pen, Lx0, Ly0, Lx1, Ly0);
                        DXF_Wiring(Lx0, Ly0, Lx1, Ly0);

                        int Ly1 = g_RCUnit[1, pi_idx].Top + 0; //FMﾒｲﾝﾍｯﾄﾞの線かｵﾌﾟｼｮﾝの線にどちらに行くか
                        _g.DrawLine(p_pen, Lx1, Ly0, Lx1, Ly1);
                        DXF_Wiring(Lx1, Ly0, Lx1, Ly1);
                    }
                }
            }

            //描画(オプションＲＣ群)
            Lx0 = gi_SmlBiasX + gi_BiasX + gi_Pwidth + gi_IndrBoxWidth;
            int LnDw = Ly0;
            // No empty-list guard here, so g_OptionUnits must have an entry at pi_idx.
            int i_opcnt = g_OptionUnits[pi_idx].Count;
            bool b_CIN = false;

            if (i_opcnt > 0)
            {
                if (g_OptionUnits[pi_idx][i_opcnt - 1].LineNo == -1)
                {
                    b_CIN = true;
                    i_opcnt--;
                }

                if (i_opcnt > 0)
                {
                    //CIＮ端子以外の機械にのみ繋げるケース
                    Lx2 = g_OptionUnits[pi_idx][i_opcnt - 1].Location.X + n_offset;
                    _g.DrawLine(p_pen, Lx0, LnDw, Lx2, LnDw);
                    DXF_Wiring(Lx0, LnDw, Lx2, LnDw);
                    for (int j = 0; j < i_opcnt; j++)
                    {
                        if (g_OptionUnits[pi_idx][j].LineNo > 0)
                        {
                            // Every drop ends at the top of the first option entry, whatever j is.
                            int Ly2 = g_OptionUnits[pi_idx][0].Top + 0; //FMﾒｲﾝﾍｯﾄﾞの線かｵﾌﾟｼｮﾝの線にどちらに行くか
                            int Lx3 = g_OptionUnits[pi_idx][j].Location.X + n_offset;
                            _g.DrawLine(p_pen, Lx3, LnDw, Lx3, Ly2);
                            DXF_Wiring(Lx3, LnDw, Lx3, Ly2);
                        }
                    }
                }

                if (b_CIN)
                {
                    //最下段Optionのラインがどこから引かれているか
                    Lx0 = gi_SmlBiasX + gi_BiasX + gi_Pwidth + gi_IndrBoxWidth;
                    // The CIN wire lies 2 × gi_LnBiasY above the next row's start.
                    Ly0 = gi_BiasY + gi_PHeight * (pi_idx + 1) - gi_LnBiasY * 2;
                    Lx1 = g_OptionUnits[pi_idx][g_OptionUnits[pi_idx].Count - 1].Location.X + n_offset;

                    _g.DrawLine(p_pen, Lx0, Ly0, Lx1, Ly0);
                    DXF_Wiring(Lx0, Ly0, Lx1, Ly0);

                    // The CIN drop ends at the bottom of the first option entry.
                    int Ly1 = g_OptionUnits[pi_idx][0].Bottom + 0; //FMﾒｲﾝﾍｯﾄﾞの線かｵﾌﾟｼｮﾝの線にどちらに行くか
                    _g.DrawLine(p_pen, Lx1, Ly0, Lx1, Ly1);
                    DXF_Wiring(Lx1, Ly0, Lx1, Ly1);
                }
            }
        }

        /// <summary>
        /// FlorMultiシリーズ
        /// 各インドア毎にＲＣ配線を削除する
        /// </summary>
        /// <param name="pi_idx"></param>
        public void Erase_eachRCWire(int pi_idx)
        {
            //使用Ｘ浸潤の軸位置
            int Lx0 = gi_BiasX + gi_BiasIndrX + g_IndrUnit[pi_idx].Width;
            //リモコン座標のx軸位置
            int Lx1 = gi_BiasX + gi_Pwidth - g_RCUnit[0, pi_idx].Width + 20;
            //リモコン座標
            int Ly0 = gi_BiasY + gi_PHeight * pi_idx + gi_RCBiasY;
            int Ly1 = Ly0;

            // Paints over the first RC's horizontal and vertical segments in white, using the same
            // coordinates as draw_eachRCWire. Only `_g` is touched, so the DXF segments remain,
            // and the second RC and option wires are left in place.
            Pen whitepen = Whitepen[2];

            _g.DrawLine(whitepen, Lx0, Ly0, Lx1, Ly1);
            Lx0 = Lx1;
            Ly1 = g_RCUnit[0, pi_idx].Location.Y;
            _g.DrawLine(whitepen, Lx0, Ly0, Lx0, Ly1);
            Ly0 = Ly1;
            _g.DrawLine(whitepen, Lx0, Ly1, Lx1, Ly1);
        }
    }
}
