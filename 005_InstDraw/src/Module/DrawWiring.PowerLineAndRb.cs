/*
 * Draws the power-wiring part of the diagram on the GDI+ surface _g, and copies every line, text
 * and box to the DXF output through DXF_DashLine, DXF_MLTEXT and DXF_Rectangle.
 * draw_Wiring_PowerLine goes through the indoor rows of dtViwIndoor and draws a dashed feed to a
 * vertical bus for each one, with breaker, MCA, voltage and cable labels chosen by display flags
 * in Utils._dtProject. Each flag shows its text when it is 0. When WiringPline is 0, the rows are
 * grouped through calc_IndoorMCA_Hr and the group totals are written by disp_total_value and
 * disp_total_value_RB. The method then draws extension units, the bus end, the RB feeds, the
 * outdoor block (draw_Outdr_PowerLine_Hr) and the explanation. The RB feeds read RbModel, Breaker,
 * CableSize and PS of g_RbUnit, and draw_Wiring_Rb fills these through draw_RbUnit and a CFW
 * lookup.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using Inst_Draw.CustomTool;
using Inst_Draw.Module.ClsSTC_GLB;

namespace Inst_Draw.Module
{
    ///<summary>
    /// Power Wiring을 그린다.
    ///</summary> 
    public partial class DrawWiring
    {
        /// <summary>
        /// HR 전원은 Power는 무시하고 실내기 결선으로 기준으로 결선도를 그림.[옥외전원연결도]만 Power가 그려짐
        ///       시작 지점은 무조건 RB 모터가 있어야함
        /// </summary>
        public void draw_Wiring_PowerLine()
        {
            // These four coordinates are reused as scratch values in every loop. The posY2 left
            // over after the first loop is saved as jr_outstnd, and the bus-end checks after the
            // loops compare against it.
            int posX1 = 0, posY1 = 0, posX2 = 0, posY2 = 0;
            string[] bf_maxA;
            // v_RbMCA shares its index with the indoor rows and with g_RbUnit. A value above 0
            // marks an RB at that row, and that is what decides where vertical bus segments stop.
            Double[] v_RbMCA = get_RbMCAs(out bf_maxA);  // RB가 있다면, 지정된 MCA가 리턴됨.
            // This runs before gi_Daishi[0] is read below to place the bus x.
            Calc_DaishiWidth();
            // Each unit's feed line sits 20 px above the bottom of its row.
            int stansize = 20;

            gi_WrngErr = -1;
            // While BF_nexton is true, the next row opens a new group and calc_IndoorMCA_Hr is
            // called for it. While it is false, the row lies inside the current group and only
            // extends the bus.
            bool BF_nexton = true;
            int L_firstidx = 0, L_lastidx = 0;
            string mca = "";
            // jr_turnF holds the "group ends with an RB" result of the previous group and is
            // passed into the next group calculation. jr_RbMdLstItem receives that result for the
            // current group.
            int jr_turnF = 0, jr_RbMdLstItem = 0, jr_outstnd = 0;

            SizeF sf;
            posY1 = 0;
            sf = new System.Drawing.SizeF();
            // pre_prev_indr keeps the last jr_prv_Item for the bus-end check after the loops.
            // startAbrenbl is the row where Search_StartAbrable_Indoor_RB says the next group
            // begins. startAbrSearch is the turn flag that group starts with.
            int pre_prev_indr = -1, startAbrenbl = 0, startAbrSearch = 0;
            // This holds the bottom y of the last vertical bus segment, so the next segment
            // continues from there without a gap.
            int pi_fstPosY2 = 0;

            
            // The flag is cleared here and set to true as soon as any row has one of the two
            // INDR_Type codes checked below. After that it stays true for the whole pass.
            gb_IncludeDXK = false;           // 23.07.26 중설RB 여부판별
            for (int indr_idx = 0; indr_idx < dtViwIndoor.Count; indr_idx++)
            {
                if (STC_GLB.Cnvrt_int(0, dtViwIndoor[indr_idx]["INDR_Type"].ToString()) == 30001 ||
                    STC_GLB.Cnvrt_int(0, dtViwIndoor[indr_idx]["INDR_Type"].ToString()) == 30002) gb_IncludeDXK = true;  // 23.07.26

                // The feed runs from the right edge of the indoor picture to the bus, which is 30
                // px right of gi_Daishi[0]. For example, with gi_BiasX=50, gi_BiasIndrX=10 and
                // Width=80, the line starts at x=140.
                posX1 = gi_BiasX + gi_BiasIndrX + g_IndrUnit[indr_idx].Width;
                posX2 = gi_BiasX + gi_Daishi[0] + 30;
                // For example, with gi_BiasY=100, gi_PHeight=60 and indr_idx=0, the feed y is
                // 100+60-20 = 140.
                posY1 = gi_BiasY + gi_PHeight * (indr_idx + 1) - stansize;
                posY2 = posY1;                                                 // 하강선의 길이를 만든다.
                // Only rows with FutureFlag 0 get a feed here. Extension units (IndrKind 1) are
                // skipped in this pass and drawn in the second loop.
                if (STC_GLB.Cnvrt_int(0, dtViwIndoor[indr_idx]["FutureFlag"].ToString()) == 0)
                {
                    if (g_IndrUnit[indr_idx].IndrKind != 1)
                    {
                        _g.DrawLine(dashBluPen, posX1, posY1, posX2, posY2); // 수평직선
                        DXF_DashLine(posX1, posY1, posX2, posY2);
                        // The MCA is written with two decimals and the eum_Amp.A text appended,
                        // for example 0.5 becomes "0.50" plus that suffix.
                        mca = g_IndrUnit[indr_idx].MCA.ToString("0.00") + eum_Amp.A.ToString();
                        string add = "";
                        // In group mode, the upper label shows at most the unit MCA, because the
                        // breaker appears only at the group total. Otherwise the breaker and MCA
                        // are combined according to their two flags.
                        if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["WiringPline"].ToString()) == 0)
                        {
                            add = "";           // 그룹
                            if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                                add = mca;      // 실내기
                        }
                        else
                        {
                            if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                            {
                                if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                                    add = g_IndrUnit[indr_idx].Breaker + eum_Amp.A.ToString() + "/" + mca;   // 실내기
                                else
                                    add = g_IndrUnit[indr_idx].Breaker + eum_Amp.A.ToString();
                            }
                            else
                            {
                                if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                                    add = mca;      // 실내기 
                                else
                                    add = "";
                            }
                        }
                        // An empty label is replaced by a space so that MeasureString gives a real
                        // height. sf is reused for the lower label and for the group total y
                        // further down.
                        if (add == "")
                            add = " ";
                        sf = _g.MeasureString(add, g_fntX);
                        // The upper label is right-aligned to the bus x and placed just above the
                        // feed line.
                        int posX = posX2 - (int)sf.Width;
                        int posY = posY1 - (int)sf.Height;
                        _g.DrawString(add, g_fntX, g_Brush, posX, posY);  // MCA 표시 up
                        DXF_MLTEXT(add, g_fntX, g_Brush, posX, posY);
                        if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["WiringPline"].ToString()) == 0)

                        {
                            add = "";           // 그룹
                            if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                                add = g_IndrUnit[indr_idx].CableSize;    // 실내기
                        }
                        else
                        {
                            if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
                            {
                                if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                                    add = g_IndrUnit[indr_idx].PS + "/" + g_IndrUnit[indr_idx].CableSize;   // 실내기
                                else
                                    add = g_IndrUnit[indr_idx].PS;
                            }
                            else
                            {
                                if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                                    add = g_IndrUnit[indr_idx].CableSize;    // 실내기 
                                else
                                    add = "";
                            }
                        }
                        // The lower label sits 2 px below the line. When it is empty, sf keeps the
                        // size of the upper label, and that width is used to place the empty
                        // string.
                        posY = posY1 + 2;
                        if (add != "")
                            sf = _g.MeasureString(add, g_fntX);
                        posX = posX2 - (int)sf.Width;
                        _g.DrawString(add, g_fntX, g_Brush, posX, posY);  // MCA 표시 up
                        DXF_MLTEXT(add, g_fntX, g_Brush, posX, posY);
                    }
                }

                //  Retail 그룹
                if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["WiringPline"].ToString()) == 0)
                {
                    // This is the first row of a new group. The bus segment and the group totals
                    // are drawn only here.
                    if (BF_nexton)
                    {
                        L_firstidx = indr_idx;
                        int jr_prv_Item = 0;
                        // calc_IndoorMCA_Hr starts at L_firstidx and returns the last row of the
                        // group. Through its out parameters it also gives the summed MCA text,
                        // whether the group ends with an RB, and jr_prv_Item, which decides how
                        // the next row is handled.
                        L_lastidx = calc_IndoorMCA_Hr(L_firstidx, v_RbMCA, jr_turnF, out mca, out jr_RbMdLstItem, out jr_prv_Item);

                        // The group bounds are kept in fields so that later rows and the bus-end
                        // handling after the loop see the last group.
                        gi_rmFstidx = L_firstidx;       // 실내기 그룹을 나타냄.
                        gi_rmLstidx = L_lastidx;        //
                        // When the group holds only a trailing RB, nothing is drawn. BF_nexton
                        // stays true, so the next row opens a new group.
                        if (L_firstidx > L_lastidx) // 실제 실내기 안됨.뒤에 RB만 단독으로 있음
                           continue;                // 20121222
                        gi_rmLstItem = jr_RbMdLstItem;
                        // MCA합계검색
                        int tmpHi = 0;
                        // Writes the breaker, MCA and voltage totals beside the bus for this row.
                        disp_total_value(indr_idx, posX2, jr_turnF, gs_Braker, mca, gs_Ps2, out tmpHi);
                        // 합계의 X,Y 좌표
                        posY1 = gi_BiasY + gi_PHeight * indr_idx + gi_RCBiasY;
                        posX1 = posX2 - 10;
                        posY1 = posY1 + (int)sf.Height;
                        // When the group does not end with an RB but this row has one, the drop
                        // stretches to 3 px above the row bottom. That is the same y at which the
                        // RB feed is drawn further down.
                        if (indr_idx != 0 && jr_RbMdLstItem == 0 && v_RbMCA[indr_idx] > 0)             // 21120106
                            posY2 = gi_BiasY + gi_PHeight * (indr_idx + 1) - 3;

                        // 잘못 InHR에 RB가 없는데 라인이 내려올 경우 종료했음
                        bool bf_LineYN = true;                          // 기준실내기 여부
                        // When the previous group ended with an RB and this row also has one, the
                        // drop is cut to 10 px, unless the row is a future unit or an extension
                        // unit.
                        if (jr_turnF == 1 && v_RbMCA[indr_idx] > 0)
                        {
                            bf_LineYN = false;
                            if (STC_GLB.Cnvrt_int(0, dtViwIndoor[indr_idx]["FutureFlag"].ToString()) == 1)
                                bf_LineYN = true;
                            else
                            {
                                if (g_IndrUnit[indr_idx].IndrKind == 1)
                                    bf_LineYN = true;
                            }
                        }
                        if (bf_LineYN == false)
                        {
                            posY1 = posY2 - 10;
                        }


                        // The vertical drop is drawn first. The short tick beside it then runs
                        // from posX2-5 to posX2+10.
                        _g.DrawLine(dashBluPen, posX2, posY1, posX2, posY2);   // 합계라인을 그림 1.수직선
                        DXF_DashLine(posX2, posY1, posX2, posY2);
                        pi_fstPosY2 = posY2;
                        _g.DrawLine(dashBluPen, posX1 + 5, posY1, posX1 + 20, posY1);// 2.수평선, +5는 Dash간격때문에
                        DXF_DashLine(posX1, posY1 + 5, posX1 + 15, posY1);
                        // The end-with-RB result becomes the turn flag for the next group
                        // calculation.
                        jr_turnF = jr_RbMdLstItem;

                        pre_prev_indr = jr_prv_Item;
                        BF_nexton = false;
                        // jr_prv_Item 1 makes the next row open a group straight away. When the
                        // group also ends with an RB at this same first row, the group is
                        // recalculated with the turn flag now set, and the RB totals are drawn.
                        if (jr_prv_Item == 1)
                        {
                            BF_nexton = true;
                            if (jr_RbMdLstItem == 1 && v_RbMCA[indr_idx] > 0)    // Ver4 - 실내기와 Tubing후에 RB위치정하기
                            {
                                if (L_firstidx == indr_idx)
                                {
                                    // This is the recalculation from the same first row. Because
                                    // jr_turnF is now jr_RbMdLstItem, it can return different
                                    // bounds and totals.
                                    L_lastidx = calc_IndoorMCA_Hr(L_firstidx, v_RbMCA, jr_turnF, out mca, out jr_RbMdLstItem, out jr_prv_Item);
                                    gi_rmFstidx = L_firstidx;       // 실내기 그룹을 나타냄.
                                    gi_rmLstidx = L_lastidx;        //
                                    gi_rmLstItem = jr_RbMdLstItem;
                                    // A 6 px drop ends at the RB feed y of this row.
                                    // disp_total_value_RB writes its labels above the top of that
                                    // drop.
                                    posY2 = gi_BiasY + gi_PHeight * (indr_idx + 1) - 3;
                                    posY1 = posY2 - 6;
                                    _g.DrawLine(dashBluPen, posX2, posY1, posX2, posY2);   // 합계라인을 그림 1.수직선
                                    DXF_DashLine(posX2, posY1, posX2, posY2);
                                    pi_fstPosY2 = posY2;
                                    disp_total_value_RB(posY1, posX2, gs_Braker, mca, gs_Ps2, out tmpHi);
                                    // 20210113//MCA합계검색

                                    posY1 = gi_BiasY + gi_PHeight * (indr_idx + 1) - gi_RCBiasY * 2;
                                    posY1 = posY1 + (int)sf.Height;
                                    posX1 = posX2 - 10;
                                    _g.DrawLine(dashBluPen, posX1 + 5, posY1, posX1 + 20, posY1);   // 항상 +5
                                    DXF_DashLine(posX1, posY1 + 5, posX1 + 15, posY1);
                                    jr_turnF = jr_RbMdLstItem;
                                    pre_prev_indr = jr_prv_Item;
                                }
                                // 종료하기
                                if (jr_prv_Item != 1)
                                {
                                    BF_nexton = false;
                                }
                            }
                        }
                        else if (jr_prv_Item == 2 && gi_rmFstidx == gi_rmLstItem)       // VRF RB가 실내기 다음
                        {
                            BF_nexton = true;
                            if (jr_RbMdLstItem == 0)                                    // VRF RB가 실내기 다음
                            {
                                posY1 = pi_fstPosY2;
                                posY2 = gi_BiasY + gi_PHeight * (indr_idx + 1) - 3;
                                _g.DrawLine(dashBluPen, posX2, posY1, posX2, posY2);      // 2.수형선
                                DXF_DashLine(posX2, posY1, posX2, posY2);
                                pi_fstPosY2 = posY2;
                            }
                        }
                        // This finds the row where the following group should start and the turn
                        // flag to start it with. Both are checked at the end of each iteration.
                        startAbrenbl = Search_StartAbrable_Indoor_RB(gi_rmLstidx, gi_rmLstItem, v_RbMCA,
                             out startAbrSearch);
                    }
                    else
                    {
                        // 배관마무리 라인그리기
                        if (gi_rmLstidx >= indr_idx)
                        {
                            // Inside a group, each row extends the bus by one row height. On the
                            // group's last row, when the group has an RB there and none at its
                            // end, the bus stops at the RB feed y instead.
                            posY1 = pi_fstPosY2;
                            posY2 = posY1 + gi_PHeight;
                            if (L_lastidx == indr_idx && jr_RbMdLstItem == 0 && v_RbMCA[indr_idx] > 0)  //210630
                                posY2 = gi_BiasY + gi_PHeight * (indr_idx + 1) - 3;
                            _g.DrawLine(dashBluPen, posX2, posY1, posX2, posY2);   // 합계라인을 그림 1.수직선
                            DXF_DashLine(posX2, posY1, posX2, posY2);
                            pi_fstPosY2 = posY2;
                        }
                    }

                    // When the next row is the start row found above, the group is closed, so the
                    // next iteration calls calc_IndoorMCA_Hr again with startAbrSearch as its turn
                    // flag.
                    if (jr_RbMdLstItem == 0)      // RB항목이 마지막에 없다
                    {
                        if (startAbrenbl == indr_idx + 1)
                        {         // 마지막 실내기
                            jr_turnF = startAbrSearch;
                            BF_nexton = true;
                        }
                    }
                    else if (v_RbMCA[L_lastidx] == 0)     // Ver4
                    {
                        if (startAbrenbl == indr_idx + 1)
                        {         // 마지막 실내기
                            jr_turnF = startAbrSearch;
                            BF_nexton = true;
                        }
                    }
                    else                                // 종료처리, j_turnF값이 지시하는 라인 만들기
                    {
                        // When the group ends with an RB, the start row can be the current one.
                        // The index is then stepped back so the loop's increment revisits this row
                        // as the first row of a new group. For example, 4 becomes 3, then 4 again
                        // with BF_nexton true.
                        if (startAbrenbl == indr_idx)
                        {         // 마지막 실내기
                            indr_idx = indr_idx - 1;
                            jr_turnF = startAbrSearch;
                            BF_nexton = true;
                        }
                    }

                }
            }
            /*-------------------------------------------------------*/
            jr_outstnd = posY2;
            
            // The second pass draws only extension units (IndrKind 1). Their feed ends at
            // gi_Daishi[0], 30 px left of the group bus, and the labels follow the breaker, MCA,
            // voltage and cable flags whatever WiringPline is set to.
            for (int indr_idx = 0; indr_idx < dtViwIndoor.Count; indr_idx++)
            {
                posX1 = gi_BiasX + gi_BiasIndrX + g_IndrUnit[indr_idx].Width;
                posX2 = gi_BiasX + gi_Daishi[0];
                posY1 = gi_BiasY + gi_PHeight * (indr_idx + 1) - stansize;
                posY2 = posY1;                                                 // 하강선의 길이를 만든다.
                //  중설실내기 처리
                if (g_IndrUnit[indr_idx].IndrKind == 1)
                {
                    _g.DrawLine(dashBluPen, posX1, posY1, posX2, posY2); // 수평직선
                    DXF_DashLine(posX1, posY1, posX2, posY2);
                    mca = g_IndrUnit[indr_idx].MCA.ToString("0.00") + eum_Amp.A.ToString();
                    string add = "";
                    if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                    {
                        if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                            add = g_IndrUnit[indr_idx].Breaker + eum_Amp.A.ToString() + "/" + mca;   // 실내기
                        else
                            add = g_IndrUnit[indr_idx].Breaker + eum_Amp.A.ToString();
                    }
                    else
                    {
                        if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                            add = mca;      // 실내기 
                        else
                            add = "";
                    }
                    // A space keeps MeasureString giving a height, and that height is used for the
                    // label placement.
                    if (add == "")
                        add = " ";
                    sf = _g.MeasureString(add, g_fntX);
                    int posX = posX2 - (int)sf.Width;
                    int posY = posY1 - (int)sf.Height;
                    _g.DrawString(add, g_fntX, g_Brush, posX, posY);  // MCA 표시 up
                    DXF_MLTEXT(add, g_fntX, g_Brush, posX, posY);

                    if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
                    {
                        if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                            add = g_IndrUnit[indr_idx].PS + "/" + g_IndrUnit[indr_idx].CableSize;   // 실내기
                        else
                            add = g_IndrUnit[indr_idx].PS;
                    }
                    else
                    {
                        if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                            add = g_IndrUnit[indr_idx].CableSize;    // 실내기 
                        else
                            add = "";
                    }
                    // The voltage and cable label goes 2 px under the line. An empty label reuses
                    // the width of the upper label.
                    posY = posY1 + 2;
                    if (add != "")
                        sf = _g.MeasureString(add, g_fntX);
                    posX = posX2 - (int)sf.Width;
                    _g.DrawString(add, g_fntX, g_Brush, posX, posY);  // MCA 표시 up
                    DXF_MLTEXT(add, g_fntX, g_Brush, posX, posY);
                }
            }
            // After the loop in group mode, the last group may still need its bus drawn down to an
            // RB that the loop did not reach.
            if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["WiringPline"].ToString()) == 0)
            {
                if (gi_rmFstidx == gi_rmLstidx)
                {
                    // For a one-row last group with an RB at that row, no RB at its end, and a
                    // last jr_prv_Item other than 1, a drop is drawn from the feed y to the RB
                    // feed y. It is drawn only if jr_outstnd is still above that y. For example,
                    // at row 2 with gi_BiasY=100 and gi_PHeight=60, the drop runs from 260 to 277.
                    if (gi_rmLstItem == 0 && v_RbMCA[gi_rmFstidx] > 0 && pre_prev_indr != 1)
                    {
                        // 20210113
                        posX2 = gi_BiasX + gi_Daishi[0] + 30;
                        posY1 = gi_BiasY + gi_PHeight * (gi_rmFstidx + 1) - stansize;
                        posY2 = gi_BiasY + gi_PHeight * (gi_rmFstidx + 1) - 3;
                        if (jr_outstnd < posY2)
                        {
                            _g.DrawLine(dashBluPen, posX2, posY1, posX2, posY2);
                            DXF_DashLine(posX2, posY1, posX2, posY2);
                        }
                    }
                }
                else if (gi_rmLstidx == dtViwIndoor.Count - 1)  // 21560108 gi_rmLstidx는 실내기 index
                {
                    // Without an RB at the group end, the GDI+ line continues from jr_outstnd down
                    // to the RB feed y of the last row.
                    if (gi_rmLstItem == 0 && v_RbMCA[gi_rmLstidx] > 0)
                    {
                        posX2 = gi_BiasX + gi_Daishi[0] + 30;
                        posY1 = gi_BiasY + gi_PHeight * (gi_rmLstidx + 1) - stansize;
                        posY2 = gi_BiasY + gi_PHeight * (gi_rmLstidx + 1) - 3;
                        if (jr_outstnd < posY2)
                        {
                            _g.DrawLine(dashBluPen, posX2, jr_outstnd, posX2, posY2);
                            DXF_DashLine(posX2, posY1, posX2, posY2);
                        }
                    }
                    else if (gi_rmLstItem == 1 && v_RbMCA[gi_rmLstidx] > 0)
                    {
                        int pi_ps2srch = 0;
                        L_lastidx = calc_IndoorMCA_Hr(gi_rmLstidx, v_RbMCA, gi_rmLstItem, out mca,
                            out jr_RbMdLstItem, out pi_ps2srch);
                        posY2 = gi_BiasY + gi_PHeight * (gi_rmLstidx + 1) - 3;
                        posY1 = posY2 - 6;
                        _g.DrawLine(dashBluPen, posX2, posY1, posX2, posY2);   // 합계라
                        DXF_DashLine(posX2, posY1, posX2, posY2);

                        // MCA한계검색
                        int pi_Hi = 0;
                        disp_total_value(gi_rmLstidx + 1, posX2, gi_rmLstItem, gs_Braker, mca, gs_Ps2, out pi_Hi);
                        // 합계의 X,Y 좌표
                        posY1 = gi_BiasY + gi_PHeight * (gi_rmLstidx + 1) - gi_RCBiasY * 2;
                        // Here the tick sits 5 px below that y, instead of one label height below
                        // it.
                        posY1 = posY1 + 5;
                        posX1 = posX2 - 10;
                        _g.DrawLine(dashBluPen, posX1 + 5, posY1, posX1 + 20, posY1);      // 2.수평선
                        DXF_DashLine(posX1, posY1 + 5, posX1 + 15, posY1);
                    }
                }
            }
            /* ------------------------------------------------------ */
            /*  1. RB Power 표시 경우 */
            string ad1 = "L.N";
            // Destination 2 changes the conductor label from "L.N" to "L1,L2".
            if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString()) == 2) ad1 = "L1,L2";
            // Each RB feed starts 10 px left of gi_BiasX, which is the right edge of the RB box
            // that draw_RbUnit draws at gi_BiasX - w - 10.
            int posLx = gi_BiasX - 10;                                           // 기준위치
            posX2 = gi_BiasX + gi_Daishi[0] + 30;
            // The loop reads g_IndrUnit[r].Width, so g_IndrUnit needs at least as many entries as
            // g_RbUnit.
            for (int r = 0; r < g_RbUnit.Length; r++)
            {
                posX1 = posLx;
                // This is the same 3 px-above-row-bottom y where the group bus drops end, so the
                // RB feed meets the bus.
                posY1 = gi_BiasY + gi_PHeight * (r + 1) - 3;
                posY2 = posY1;                                                 // 하강선의 길이를 만든다.
                if (g_RbUnit[r].RBinfo == 0 || g_RbUnit[r].RBinfo == 2)          // Parallel, Sparalle Normal
                {
                    // draw_Wiring_Rb sets RbModel to -1 for a disabled RB, and that skips its feed
                    // here.
                    if (g_RbUnit[r].RbModel != -1)
                    {
                        _g.DrawLine(dashBluPen, posX1, posY1, posX2, posY2);
                        DXF_DashLine(posX1, posY1, posX2, posY2);
                        // The RB MCA uses the default double text, without the "0.00" format used
                        // for indoor units.
                        string add = v_RbMCA[r] + eum_Amp.A.ToString();
                        if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["WiringPline"].ToString()) == 0)
                        {
                            if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) != 0)
                                add = "";
                        }
                        else
                        {
                            if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                            {
                                if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                                    add = g_RbUnit[r].Breaker + eum_Amp.A.ToString() + "/" + add;   // 실내기
                                else
                                    add = g_RbUnit[r].Breaker + eum_Amp.A.ToString();
                            }
                            else
                            {
                                if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) != 0)
                                    add = "";
                            }
                        }
                        sf = _g.MeasureString(add, g_fntX);
                        // RB labels are left-aligned 5 px right of the indoor picture, while
                        // indoor labels are right-aligned to the bus.
                        posX1 = gi_BiasX + gi_BiasIndrX + g_IndrUnit[r].Width + 5;
                        int posY = posY2 - (int)sf.Height;
                        _g.DrawString(add, g_fntX, g_Brush, posX1, posY);  // MCA 표시 up
                        DXF_MLTEXT(add, g_fntX, g_Brush, posX1, posY);

                        if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["WiringPline"].ToString()) == 0)
                        {
                            add = "";           // 그룹
                            if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                                add = g_RbUnit[r].CableSize;    // 실내기
                        }
                        else
                        {
                            if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
                            {
                                if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                                    add = g_RbUnit[r].PS + "/" + g_RbUnit[r].CableSize;   // 실내기
                                else
                                    add = g_RbUnit[r].PS;
                            }
                            else
                            {
                                if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                                    add = g_RbUnit[r].CableSize;    // 실내기 
                                else
                                    add = "";
                            }
                        }
                        _g.DrawString(add, g_fntX, g_Brush, posX1, posY2 + 2);  // 전선굵기 표시
                        DXF_MLTEXT(add, g_fntX, g_Brush, posX1, posY2 + 2);
                        //
                        sf = _g.MeasureString(ad1, g_fntX);
                        // The L.N (or L1,L2) text is right-aligned 2 px left of where the RB feed
                        // starts.
                        posX1 = posLx - (int)sf.Width - 2;
                        posY = posY2 - (int)sf.Height;
                        _g.DrawString(ad1, g_fntX, g_Brush, posX1, posY);  // L.N
                        DXF_MLTEXT(ad1, g_fntX, g_Brush, posX1, posY);
                    }
                }
            }

            // The outdoor block returns the y just below itself, and the explanation text is
            // placed from that y.
            int posTemp = draw_Outdr_PowerLine_Hr();      // 외부기부분
            Power_Line_explanation(posTemp);                // 설명부분

        }

        ///<summary>
        /// Total 값을 표시함.
        ///</summary>
        ///<param name="pi_idx">실내기 Index 번호</param>
        ///<param name="pi_posX2">기본 X 위치</param>
        private int disp_total_value(int pi_idx, int pi_posX2, int pi_prvItem,
            string ps_Braker, string ps_MCA, string ps_Ps2, out int pi_Hi)
        {
            // The breaker text is centred on pi_posX2 and then shifted 20 px right. All three
            // labels share that x.
            string add = ps_Braker;
            SizeF sf = _g.MeasureString(add, g_fntX);
            int posX = pi_posX2 - (int)(sf.Width / 2);
            // The block starts gi_RCBiasY below the row top.
            int posY = gi_BiasY + gi_PHeight * pi_idx + gi_RCBiasY;
            // When the group ends with an RB, the block moves down to 4 × gi_RCBiasY. Extension
            // units are excluded from this move. The length check comes first, so pi_idx past the
            // last row is never used to index g_IndrUnit.
            if (pi_prvItem == 1 && (pi_idx >= g_IndrUnit.Length || g_IndrUnit[pi_idx].IndrKind != 1))     // 23.07.26 중설인경우 
                posY = gi_BiasY + gi_PHeight * pi_idx + gi_RCBiasY * 4;
            int posY1 = posY;
            if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
            {
                _g.DrawString(add, g_fntX, g_Brush, posX + 20, posY);  // 차단기 up
                DXF_MLTEXT(add, g_fntX, g_Brush, posX + 20, posY);
            }
            add = ps_MCA + eum_Amp.A.ToString();
            pi_Hi = (int)sf.Height;
            // The labels are stacked at a step of the breaker text height minus 2. For example,
            // with a height of 14, the MCA goes at +12 and the voltage at +24. A hidden label
            // still keeps its slot.
            int posH = pi_Hi - 2;
            if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
            {
                _g.DrawString(add, g_fntX, g_Brush, posX + 20, posY + posH);  // MCA표시
                DXF_MLTEXT(add, g_fntX, g_Brush, posX + 20, posY + posH);     // down
            }
            add = ps_Ps2;
            if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
            {
                _g.DrawString(add, g_fntX, g_Brush, posX + 20, posY + posH * 2);  // 전선굵기 표시
                DXF_MLTEXT(add, g_fntX, g_Brush, posX + 20, posY + posH * 2);     // down
            }

            // Returns the top y of the block. pi_Hi gives the caller the measured text height.
            return posY1;          // 20210630
        }

        ///<summary>
        /// RB Total 값을 표시함.
        /// RB Braker : 하강선 윗부분    
        /// RB MCA : 차단기 윗부분
        ///</summary>
        ///<param name="pi_PosY1">기본 Y 위치</param>
        ///<param name="pi_posX2">기준 X 위치</param>
        private int disp_total_value_RB(int pi_PosY1, int pi_posX2,
            string ps_Braker, string ps_MCA, string ps_Ps2, out int pi_Hi)
        {
            // Works like disp_total_value, but the y comes from the caller instead of from a row
            // index.
            string add = ps_Braker;
            SizeF sf = _g.MeasureString(add, g_fntX);
            int posX = pi_posX2 - (int)(sf.Width / 2);
            // The block starts 10 px above pi_PosY1, the top of the short RB drop. For example,
            // 271 gives a breaker at 261 and an MCA at 261 plus the step.
            int posY = pi_PosY1 - 10;           // 하강선 윗부분
            int posY1 = posY;
            if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
            {
                _g.DrawString(add, g_fntX, g_Brush, posX + 20, posY);  // 차단기 up
                DXF_MLTEXT(add, g_fntX, g_Brush, posX + 20, posY);
            }

            
            add = ps_MCA + eum_Amp.A.ToString();
            pi_Hi = (int)sf.Height;
            int posH = pi_Hi - 2;
            if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
            {
                _g.DrawString(add, g_fntX, g_Brush, posX + 20, posY + posH);  // MCA표시
                DXF_MLTEXT(add, g_fntX, g_Brush, posX + 20, posY + posH);     // down
            }
            add = ps_Ps2;
            if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
            {
                _g.DrawString(add, g_fntX, g_Brush, posX + 20, posY + posH * 2);  // 전선굵기 표시
                DXF_MLTEXT(add, g_fntX, g_Brush, posX + 20, posY + posH * 2);     // down
            }

            return posY1;          // 20210630
        }

        /// <summary>
        /// 배선도 외부기  20230406
        /// </summary>
        /// <returns>마지막 Y값</returns>
        private int draw_Outdr_PowerLine_Hr()
        {
            // 변수
            int StandSize = 60;      // OutDR 기준크기

            int posX2 = gi_OutDrBiasX;
            int OutDrposY2 = 0;
            // The combination rows for gs_OutDR_Model set how many outdoor units are labelled. The
            // label area starts below the combination lines at gi_OutDrBiasY + gi_OutrBitwn ×
            // count + 75.
            DataTable dt1 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombineName(gs_OutDR_Model);
            int i3 = dt1.Rows.Count;
            OutDrposY2 = gi_OutDrBiasY + gi_OutrBitwn * i3 + 75;        // 외부기 조합 선부터 조작판기준위치
         
            DataView dv0 = new DataView(dt1);
            // dv0 is sorted by Conpo_No and read at index i2, and gLst_WrngOutrs is read at the
            // same i2. So gLst_WrngOutrs needs at least as many entries as there are combination
            // rows.
            dv0.Sort = "Conpo_No";
            for (int i2 = 0; i2 < i3; i2++)
            {
                // Each outdoor unit gets a 60 px slot. For example, i2=2 starts 120 px below the
                // base.
                int posY = OutDrposY2 + (i2 * StandSize);

                // The MCA comes from the combination table, and the breaker comes from the MFA
                // column of gLst_WrngOutrs.
                string add = dv0[i2]["MCA"].ToString() + eum_Amp.A.ToString();
                SizeF sf = _g.MeasureString(add, g_fntX);
                if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                {
                    if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                        add = gLst_WrngOutrs[i2]["MFA"].ToString() + eum_Amp.A.ToString() + "/" + add;
                    else
                        add = gLst_WrngOutrs[i2]["MFA"].ToString() + eum_Amp.A.ToString();
                }
                else
                {
                    if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) != 0)
                        add = "";
                }
                SizeF sf1 = _g.MeasureString(add, g_fntX);
                // The label is right-aligned 5 px left of gi_OutDrBiasX.
                int posx = posX2 - (int)sf1.Width - 5;
                int posy = posY + 8;                                   // 바로 위, 모델명 20
                _g.DrawString(add, g_fntX, g_Brush, posx, posy);  // MCA 표시 20181129 -20
                DXF_MLTEXT(add, g_fntX, g_Brush, posx, posy);
                // When the label is empty, sf keeps the size of the MCA text, so the line spacing
                // below is still based on real text.
                if (add != "")
                    sf = _g.MeasureString(add, g_fntX);
                int siz = (int)sf.Height;

                add = "";           // 그룹
                if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                    add = gLst_WrngOutrs[i2]["Cable_Size"].ToString();

                // 전선굵에 표시하기
                int posy3 = posy + siz;
                int posx3 = 20;
                // Cable text of 7 characters or more is split at character 7 over two lines at
                // x=20. For example, 12 characters print as 7 and then 5.
                if (add.Length < 7)
                {
                    _g.DrawString(add, g_fntX, g_Brush, posx3, posy3);  // 전선굵기
                    DXF_MLTEXT(add, g_fntX, g_Brush, posx3, posy3);
                }
                else
                {
                    string addTmp = add.Substring(0, 7);                                //'4.0 sqmm
                    _g.DrawString(addTmp, g_fntX, g_Brush, posx3, posy3);  // 전선굵기
                    DXF_MLTEXT(addTmp, g_fntX, g_Brush, posx3, posy3);
                    add = add.Substring(7);
                    posy3 = posy3 + siz;
                    _g.DrawString(add, g_fntX, g_Brush, posx3, posy3);  // 전선굵기
                    DXF_MLTEXT(add, g_fntX, g_Brush, posx3, posy3);
                }

                // ver2.1에서 추가
                posx = 5;
                // The dashed outdoor power line runs from x=5 to 5 px past gi_OutDrBiasX, just
                // under the label.
                posy = posy + (int)sf.Height - 1;
                _g.DrawLine(dashBluPen, posx, posy, posX2 + 5, posy);
                DXF_DashLine(posx, posy, posX2 + 5, posy);
                // The conductor text and the PS text go to the right of the line in g_fnt7, each
                // moved down by one label height.
                add = gs_L1L2L3N;                                                   // 'L1,L2,L3N
                posY = posY + System.Convert.ToInt32(sf.Height);
                _g.DrawString(add, g_fnt7, g_Brush, posX2 + 18, posY + System.Convert.ToInt32(sf.Height) - 1);  // 전원 L1,L2,L3N
                DXF_MLTEXT(add, g_fnt7, g_Brush, posX2 + 18, posY + System.Convert.ToInt32(sf.Height) - 1);
                add = gLst_WrngOutrs[i2]["PS"].ToString();   // '3/N/60Hz ' 전원
                posY = posY + System.Convert.ToInt32(sf.Height);
                _g.DrawString(add, g_fnt7, g_Brush, posX2 + 18, posY + System.Convert.ToInt32(sf.Height) - 1);  // 전원 표시
                DXF_MLTEXT(add, g_fnt7, g_Brush, posX2 + 18, posY + System.Convert.ToInt32(sf.Height) - 1);
            }
            // The returned y does not depend on the loop. It is the base plus 60 px for each of
            // gi_OutdrNos units, plus 20. For example, a base of 300 with 2 units gives 440.
            OutDrposY2 = gi_OutDrBiasY + gi_OutrBitwn * i3 + 75;                               // 외부기 조합 선부터 조작판기준위치            
            OutDrposY2 = OutDrposY2 + (StandSize * gi_OutdrNos) + 20;
            return OutDrposY2;
        }

        ///<summary>
        /// RB 시 정보를 표시함
        ///</summary>
        public void draw_Wiring_Rb()
        {
            int i;
            bool bf_Tmp = true;
            string rb_model;
            // The loop runs over g_IndrUnit.Length and indexes g_RbUnit with the same i, so both
            // arrays are used in parallel. Only RBinfo 0 and 2 are handled.
            for (i = 0; i < g_IndrUnit.Length; i++)
            {
                if (g_RbUnit[i].RBinfo == 0 || g_RbUnit[i].RBinfo == 2)          // Parallel, Sparalle Normal
                {
                    _PipeDia v_pipeDia;
                    v_pipeDia = new _PipeDia();

                    // draw_RbUnit draws the box and returns the model name. When it reports
                    // disabled, RbModel is set to -1, and that value makes draw_Wiring_PowerLine
                    // skip this RB's feed.
                    rb_model = draw_RbUnit(g_RbUnit[i].RBinfo, i, out bf_Tmp);
                    if (bf_Tmp == false)
                    {
                        rb_model = "";
                        g_RbUnit[i].RbModel = -1;
                    }
                    // The model name is stored in a fresh _PipeDia, which replaces any earlier
                    // PipeDiameter of this RB.
                    v_pipeDia.SP_Model = rb_model;
                    g_RbUnit[i].PipeDiameter = v_pipeDia;
                    //
                    string v_ps = "1";                  // Def  RB Parallel
                    // v_ps is "1" for RBinfo 0 and "4" for RBinfo 2. It selects the power row
                    // together with the series and the RB model number.
                    if (g_RbUnit[i].RBinfo == 2)
                        v_ps = "4";                    // Sparallel
                    DataRow dr0 = CFW.get_Wiring_Project_Power(14, Utils._Series, v_ps, g_RbUnit[i].RbModel.ToString());
                    // If no power row is found, the earlier CableSize, Breaker and PS stay as they
                    // were.
                    if (dr0 != null)
                    {
                        g_RbUnit[i].CableSize = dr0["Cable_Size"].ToString();
                        g_RbUnit[i].Breaker = dr0["MFA"].ToString();
                        g_RbUnit[i].PS = dr0["PS"].ToString();
                    }
                }
            }
        }
        ///<summary>
        /// Rb의 높이를 구함
        ///</summary>
        private int get_RbHeight(int pi_Rbinfo)
        {
            // RBinfo 2 stacks three RB heights with 5 px gaps between them. For example,
            // gi_Rbheight 40 gives (40+5)×3-5 = 130.
            int i = gi_Rbheight;
            if (pi_Rbinfo == 2)
            {
                i = (gi_Rbheight + 5) * 3 - 5;
            }
            return i;
        }
        ///<summary>
        /// RB Unit을 그린다.
        ///</summary>
        private string draw_RbUnit(int pi_Rbinfo, int pi_Index, out bool pi_Enable)
        {
            // The RB is enabled by default. Only a Parallel RB without a real indoor unit on it is
            // disabled below.
            pi_Enable = true;
            string ra = "";
            bool bf_pro = true;
            int ia_module = 1, w = gi_Rbwidth, posY = 0;
            int h = get_RbHeight(pi_Rbinfo);                // RB의 고저
            // RBinfo 2 asks the RB table for a 4-module unit. Every other value asks for 1 module.
            if (pi_Rbinfo == 2)
                ia_module = 4;
            // The box sits 10 px left of gi_BiasX and 5 px below the top of its row.
            int posX = gi_BiasX - w - 10;

            posY = gi_BiasY + gi_PHeight * pi_Index + 5;

            // The RB model is chosen by series, outdoor type, module count and the capacity in
            // gd_Rbcapa. If no row matches, no name is drawn, "" is returned, and RbModel is left
            // unchanged.
            System.Data.DataTable dt1 = ClsSTC_GLB.STC_GLB.mgo_Dba.get_M_RbUnit(Utils._Series,
                Utils._dtRowOutdoor["Outdr_Type"].ToString(), ia_module, gd_Rbcapa[pi_Index]);
            if (dt1.Rows.Count > 0)
            {
                string rb_modelname = "";
                // Brand 0 and 1 each pick their own model-name column. Every other value uses
                // Rb_Model_X.
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 0)
                    rb_modelname = dt1.Rows[0]["Rb_Model_F"].ToString();
                else if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                    rb_modelname = dt1.Rows[0]["Rb_Model_G"].ToString();
                else
                    rb_modelname = dt1.Rows[0]["Rb_Model_X"].ToString();

                // An RB without a real indoor unit on it gets a blank name.
                if (HasRealIndoor_SameRb(pi_Index) == false )
                    rb_modelname = "";
                _g.DrawString(rb_modelname, g_fntX, g_Brush, posX + 2, posY + 2);   // RB모델을 쓴다.
                DXF_MLTEXT(rb_modelname, g_fntX, g_Brush, posX + 2, posY + 2);
                ra = rb_modelname;
                //
                int imgHi = gi_RbImgHeight;                 // picture높이
                // The image width is the height × 100 / 75. For example, a height of 60 gives a
                // width of 80.
                int imgWi = imgHi * 100 / 75;               // Rb의 폭은 높이를 항상 100으로 한다.
                System.Drawing.Size imgSz = new Size(imgWi, imgHi);
                string tmpFilename = dt1.Rows[0]["Pict_FileName"].ToString();
                System.Drawing.Image img1 = CM.get_IndoorBigPictureImage(tmpFilename);
                bf_pro = true;
                // With gb_ReportVRF set and no real indoor unit, the image is drawn only when
                // CM.Preference_Future allows it.
                if (gb_ReportVRF == true && HasRealIndoor_SameRb(pi_Index) == false)
                    bf_pro = CM.Preference_Future(gb_ReportVRF);

                if (bf_pro == true && img1 != null)
                    _g.DrawImage(img1, posX + 2, posY + 2, imgSz.Width, imgSz.Height);

                g_RbUnit[pi_Index].RbModel = STC_GLB.Cnvrt_int(0, dt1.Rows[0]["Rb_model"].ToString());
            }

            // Rb Unit쪽 그림
            bf_pro = true;
            bool pom = false; 
            // Bluepen[0] is shared, so its dash style is set to solid before use and set back
            // after. Without this, a dashed style set for a disabled RB would carry over to later
            // drawing.
            Bluepen[0].DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            if (pi_Rbinfo == 0)         // Parallel
            {
                // For a Parallel RB with no real indoor unit, the box is dashed in GDI+ and in DXF
                // (pom) and pi_Enable is set to false. The box is drawn only when
                // Preference_Future allows it.
                if (HasRealIndoor_SameRb(pi_Index) == false )
                {
                    pi_Enable = false;
                    Bluepen[0].DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    pom = true;
                    //
                    if (CM.Preference_Future(gb_ReportVRF) == false)
                        bf_pro = false;
                }
            }
            if (bf_pro == true)
            {
                _g.DrawRectangle(Bluepen[0], posX, posY, w, h);
                DXF_Rectangle(posX, posY, w, h, pom);
            }
            Bluepen[0].DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

            return ra;
        }
    }
}
