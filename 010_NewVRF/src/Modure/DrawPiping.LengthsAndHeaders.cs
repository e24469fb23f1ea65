/*
 * Records pipe lengths typed onto the connection sketch and redraws them as text on the shared
 * Graphics surface (_g) and as DXF text. Lengths go into shared state first: g_outdrPLength holds
 * outdoor link lengths, and g_IndrUnit holds each indoor unit's branch, stage and DX kit lengths.
 * The matching disp_* routine then erases and repaints that one label. The three Engine_* methods
 * change the branch structure for the currently selected indoor units by editing DanGrNo,
 * CurrentDan and HeaderDan. Each one deletes DX kit units before editing, runs the after-treatment
 * only on success, and calls Reset_Applicable_Indoor before it returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using NewVRF.CustomTool;
using NewVRF.ClsSTC_GLB;

namespace NewVRF.Modure
{
    //データテーブルから接続図をスケッチ
    public partial class DrawPiping
    {
        #region PipeLength

        /// <summary>
        /// pi_Kind 0 targets an outdoor link slot and any other value targets indoor unit pi_idx.
        /// For outdoor, pi_idx 2 with pi_dan 1 goes to slot 3 and every other pair goes to slot
        /// pi_idx - 1, so pi_idx 3 with pi_dan 0 writes slot 2. Unlike Set_PipeLength_V2, the slot
        /// index is not range-checked here.
        /// </summary>
        public void Set_PipeLength(int pi_Kind, int pi_idx, int pi_dan, string ps_Length)
        {
            if (pi_Kind == 0)
            {
                int lb_idx;
                //실외기 배관 세관장
                //실외기
                if (pi_idx == 2 && pi_dan == 1)
                {
                    lb_idx = 3;
                }
                else {
                    lb_idx = pi_idx - 1;
                }
                g_outdrPLength[lb_idx] = ps_Length;
                disp_OudrPPLength(lb_idx);                
            }
            else
            {//실내기 세관장

                // bb is the lowest pi_dan that addresses the branch pipe and b02 is the highest
                // that addresses a stage pipe. With 3 DanGrNo entries and no header, pi_dan 3 or
                // more sets the branch and 0 to 2 set stages. With a header, bb is 4 and b02 is 2,
                // so pi_dan 3 changes nothing.
                int bb = g_IndrUnit[pi_idx].DanGrNo.Count;
                int b02 = g_IndrUnit[pi_idx].DanGrNo.Count;
                if (HasHeader(g_IndrUnit[pi_idx], 1))
                {
                    bb = g_IndrUnit[pi_idx].DanGrNo.Count + 1;
                    b02 = g_IndrUnit[pi_idx].DanGrNo.Count - 1;
                }

                if (bb <= pi_dan)
                {
                    g_IndrUnit[pi_idx].PipeDLngth = ps_Length;
                    //배관 세관장 값 Display
                    disp_CurrentPPLength(pi_idx);                    
                }
                else if (b02 >= pi_dan )
                {
                    // A stage length is stored only when that stage's first diameter point has a
                    // positive X. disp_PCLength uses the same test to skip stages that are not
                    // drawn.
                    if( g_IndrUnit[pi_idx].PipeDiameter[pi_dan][0].X >0)
                    {
                        g_IndrUnit[pi_idx].PipeCLength[pi_dan] = ps_Length;
                        //배관 세관장 값 Display
                        disp_PCLength(pi_idx , pi_dan);
                    }                    
                }
            }
        }

        //内部基配管入力
        public void Set_PipeLength_V2(int pi_Kind, int pi_idx, int pi_dan, string ps_Length, int pi_PosX, int pi_PosY)
        {


            // Maps the clicked outdoor pair to a slot: (2,1) gives 3, (1,2) gives 4, (3,2) gives
            // 5, and anything else gives pi_idx - 1. For example, pi_idx 2 with pi_dan 0 lands in
            // slot 1.
            if (pi_Kind == 0)
            {

                int li_idxSet = pi_idx;  //片方のセット
                if (pi_idx == 2 && pi_dan == 1)
                {
                    li_idxSet = 3; // 室内が１：１で１からの２ヘッダーはセットの３に
                }
                else if (pi_idx == 1 && pi_dan == 2)
                {
                    li_idxSet = 4;  // 室内が２であり、１系統の室内機は３になるにｎで（１から始まるから＋１）

                }
                else if (pi_idx == 3 && pi_dan == 2)
                {
                    li_idxSet = 5;  // 室内が３であり、２系統の室内機は４になるにｎで（１から始まるから＋１）
                }
                else
                {
                    li_idxSet = pi_idx - 1;
                }

                // Slots outside g_outdrPLength are ignored without error. For example, pi_idx 0
                // with pi_dan 0 maps to -1 and stores nothing.
                if (li_idxSet >= 0 && li_idxSet < g_outdrPLength.Length)
                {
                    g_outdrPLength[li_idxSet] = ps_Length;
                    disp_OudrPPLength(li_idxSet);
                }
            }
            else
            {
                // Indoor pipes are chosen by hit-testing the click position rather than by pi_dan.
                Set_IndoorPipeLength_V2(pi_idx, pi_PosX, pi_PosY, ps_Length);
            }
        }
        /// <summary>
        /// Finds the pipe under the click point and stores ps_Length there. Indoor row pi_idx
        /// starts at gi_BiasY + gi_PHeight * pi_idx. DX kit points use a hit box that is 20 pixels
        /// either side in X and from 10 above to 15 below in Y. DX points 0 and 1 of a unit sit in
        /// the half row above its row, and points 2 onward sit in the half row below the previous
        /// unit's row. Ordinary branch and stage pipes are tested only when no DX point matched.
        /// </summary>
        private void Set_IndoorPipeLength_V2(int pi_idx, int pi_PosX, int pi_PosY, string ps_Length)
        {

            int li_sizeY = gi_BiasY + gi_PHeight * pi_idx;
            int[] li_rngX = { -20, 20 };  //クリックに対する当たり判定
            int[] li_rng = { -10, 15 };   //クリックに対する当たり判定
            Boolean lb_act = false;

            //各接続図の入力              

            //最後の室内機でのDxkitの配管長チェック
            if (pi_idx > 0 && pi_idx == g_IndrUnit.Length && DA.Get_DXKitKind(g_IndrUnit[pi_idx - 1].INDR_Model) == 2)
            {
                li_sizeY = gi_BiasY + gi_PHeight * (pi_idx - 1);
                // Accepts clicks from the top of the previous unit's row down half a row height.
                // With gi_BiasY 40 and gi_PHeight 60, a click for pi_idx 3 must have Y between 160
                // and 190.
                if (pi_PosY >= li_sizeY && pi_PosY <= li_sizeY + gi_PHeight / 2)
                {
                    // This loop has no break, so every DX point whose box contains the click
                    // receives the length.
                    for (int i = 0; i < g_IndrUnit[pi_idx - 1].DXposXY.Count; i++)
                    {
                        if (i > 1)
                        {
                            if (pi_PosX >= g_IndrUnit[pi_idx - 1].DXposXY[i].X + li_rngX[0] &&
                                 pi_PosX <= g_IndrUnit[pi_idx - 1].DXposXY[i].X + li_rngX[1] &&
                                 pi_PosY >= g_IndrUnit[pi_idx - 1].DXposXY[i].Y + li_rng[0] &&
                                 pi_PosY <= g_IndrUnit[pi_idx - 1].DXposXY[i].Y + li_rng[1])
                            {
                                // The list is read, slot i is changed, and the list is assigned
                                // back through the property before the kit labels are repainted.
                                List<string> ls_work = g_IndrUnit[pi_idx - 1].PipeDXLength;
                                ls_work[i] = ps_Length;
                                g_IndrUnit[pi_idx - 1].PipeDXLength = ls_work;
                                disp_DXKitPPLength(pi_idx - 1);
                            }
                        }
                    }
                }

                return;
            }
            // Covers real indoor rows. pi_idx values below zero or above the row count fall
            // through and do nothing.
            if (pi_idx >= 0 && pi_idx < g_IndrUnit.Length)
            {
                //最後以外の室内機でのDxkitの配管長チェック                
                if (DA.Get_DXKitKind(g_IndrUnit[pi_idx].INDR_Model) == 2 &&
                    pi_PosY <= li_sizeY &&
                    pi_PosY >= li_sizeY - gi_PHeight / 2)
                {
                    for (int i = 0; i < g_IndrUnit[pi_idx].DXposXY.Count; i++)
                    {
                        if (i < 2)
                        {   //１個配管は0と1要素
                            // Point 1's box reaches 20 pixels left of its X, while point 0's box
                            // starts at its X. With both points at X 100, point 0 accepts X from
                            // 100 to 120 and point 1 accepts X from 80 to 120.
                            int li_BiasOffsetX = li_rngX[0];
                            if (i == 0)
                            {
                                li_BiasOffsetX = 0;
                            }
                            if (pi_PosX >= g_IndrUnit[pi_idx].DXposXY[i].X + li_BiasOffsetX && //クリックに対する当たり判定
                                pi_PosX <= g_IndrUnit[pi_idx].DXposXY[i].X + li_rngX[1] &&
                                pi_PosY >= g_IndrUnit[pi_idx].DXposXY[i].Y + li_rng[0] &&
                                pi_PosY <= g_IndrUnit[pi_idx].DXposXY[i].Y + li_rng[1])
                            {
                                List<string> ls_work = g_IndrUnit[pi_idx].PipeDXLength;
                                ls_work[i] = ps_Length;
                                g_IndrUnit[pi_idx].PipeDXLength = ls_work;
                                disp_DXKitPPLength(pi_idx);
                                // Marks the click as handled and stops at the first hit. This
                                // keeps the lower DX and ordinary pipe checks from also taking the
                                // same click.
                                lb_act = true;
                                break;
                            }
                        }
                    }
                }
                //最後以外の室内機でのDX2の配管長チェック
                if (!lb_act && pi_idx > 0 &&
                    DA.Get_DXKitKind(g_IndrUnit[pi_idx - 1].INDR_Model) == 2)
                {
                    li_sizeY = gi_BiasY + gi_PHeight * (pi_idx - 1);
                    if (pi_PosY >= li_sizeY && pi_PosY <= li_sizeY + gi_PHeight / 2)
                    {
                        for (int i = 2; i < g_IndrUnit[pi_idx - 1].DXposXY.Count; i++)
                        {
                            if (i > 1)
                            {
                                if (pi_PosX >= g_IndrUnit[pi_idx - 1].DXposXY[i].X + li_rngX[0] &&
                                     pi_PosX <= g_IndrUnit[pi_idx - 1].DXposXY[i].X + li_rngX[1] &&
                                     pi_PosY >= g_IndrUnit[pi_idx - 1].DXposXY[i].Y + li_rng[0] &&
                                     pi_PosY <= g_IndrUnit[pi_idx - 1].DXposXY[i].Y + li_rng[1])
                                {
                                    List<string> ls_work = g_IndrUnit[pi_idx - 1].PipeDXLength;
                                    ls_work[i] = ps_Length;
                                    g_IndrUnit[pi_idx - 1].PipeDXLength = ls_work;
                                    disp_DXKitPPLength(pi_idx - 1);
                                    lb_act = true;
                                    break;
                                }
                            }
                        }
                    }
                }


                // Falls back to the ordinary pipes only when no DX point took the click.
                if (!lb_act)
                {
                    // 現在支管配管長
                    if (g_IndrUnit[pi_idx].PipePosXY.X - 50 < pi_PosX)
                    {
                        if (Is_AvailablePipe(pi_idx, -1))
                        {
                            g_IndrUnit[pi_idx].PipeDLngth = ps_Length;
                            disp_CurrentPPLength(pi_idx);
                        }
                        return;
                    }
                    //各段配管長         
                    for (int i = 0; i < g_IndrUnit[pi_idx].DanGrNo.Count; i++)
                    {
                        int li_DanPx = g_IndrUnit[pi_idx].PipeDiameter[i][0].X;
                        if ((li_DanPx - 50 <= pi_PosX) && (pi_PosX <= li_DanPx + 10))
                        {
                            g_IndrUnit[pi_idx].PipeCLength[i] = ps_Length;
                            disp_PCLength(pi_idx, i);
                            return;
                        }

                    }
                }
            }

        }
        //配管長を全て再描画
        private void disp_AllPipePLength()
        {
            // Redraws every length label and does nothing until a Graphics surface exists.
            if (_g == null) return;

            string Outdr_Model = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            // The number of outdoor combination rows is converted to a number of link slots: 3
            // units use 4 slots, 4 units use 6, and other counts are used as they are. These match
            // the extra slots 3 to 5 that Set_PipeLength_V2 can fill.
            int li_OutdrNos = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombineName(Outdr_Model).Rows.Count;
            if (li_OutdrNos == 3)
            {
                li_OutdrNos = 4;
            }
            else if (li_OutdrNos == 4)
            {
                li_OutdrNos = 6;
            }
            for (int i = 0; i < li_OutdrNos; i++)
            {
                disp_OudrPPLength(i);
            }

            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                // Uses the _Enable variant, which in the V2 series hides the branch label when
                // Is_AvailablePipe rejects the pipe.
                disp_CurrentPPLength_Enable(i);
                // mxDan is computed from unit 0 on every pass. Stage indices up to it are sent to
                // disp_PCLength, which ignores stages a unit does not have.
                int mxDan = getMaxMinDan(0, g_IndrUnit[0], g_dtViwIndr.Count);
                for (int j = 0; j <= mxDan; j++)
                {
                    disp_PCLength(i, j);
                }
                if (DA.Get_DXKitKind(g_IndrUnit[i].INDR_Model) == 2)
                {//DXの配管長入力  
                    disp_DXKitPPLength(i);
                }
            }
        }
        /// <summary>
        /// Blanks a box the size of the Utils._ppLngth template text above and left of PipePosXY,
        /// then redraws the branch length if length mode is on. When length mode is off, only the
        /// erase runs, so the label disappears.
        /// </summary>
        private void disp_CurrentPPLength(int idx)
        {
            string sLngth = "";

            SizeF sz;
            int xx, yy;

            //消し込む
            sz = _g.MeasureString(Utils._ppLngth, g_fntX);


            xx = g_IndrUnit[idx].PipePosXY.X - (int)sz.Width;
            yy = g_IndrUnit[idx].PipePosXY.Y - (int)sz.Height;
            _g.FillRectangle(g_WhiteBrush, xx - 2, yy - 2, (int)sz.Width, (int)sz.Height);

            // In report mode the value goes through uc.CnvertActLemgth. Otherwise it is
            // reformatted only when the Length preference is 0. In both cases the unit description
            // for the preference is appended.
            if (gb_PlngthMode)
            {
                sLngth = g_IndrUnit[idx].PipeDLngth;
                if (gb_ReportVRF)
                {
                    sLngth = uc.CnvertActLemgth(STC_GLB.Cnvrt_Double(sLngth), false);
                }
                else
                {
                    if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 0)
                    {
                        string valu1 = uc.formatDegit(enm_Preference.enm_Length, 0);
                        sLngth = STC_GLB.Cnvrt_Double(sLngth).ToString(valu1);
                    }
                }
                sLngth += Utils.getUnitDescription((int)enm_PrefGroup.Length, int.Parse(Utils._dtPrefernce.Rows[0]["Length"].ToString()));

                // The text is measured again so that it ends at PipePosXY.X and sits just above
                // PipePosXY.Y, shifted 2 pixels up and left. The same position is sent to the DXF
                // output.
                sz = _g.MeasureString(sLngth, g_fntX);
                xx = g_IndrUnit[idx].PipePosXY.X - (int)sz.Width;
                yy = g_IndrUnit[idx].PipePosXY.Y - (int)sz.Height;

                _g.DrawString(sLngth, g_fntX, g_PlngthBrush, (float)xx - 2, (float)yy - 2);
                //DXF
                DXF_MLTEXT(sLngth, g_fntX, g_Brush, xx - 2, yy - 2, 7);
            }
        }

        /// <summary>
        /// Same as disp_CurrentPPLength, except that in the V2 series the label is not drawn when
        /// Is_AvailablePipe(idx, -1) is false. The erase still runs, so a rejected branch shows no
        /// length.
        /// </summary>
        private void disp_CurrentPPLength_Enable(int idx)
        {
            string sLngth = "";

            SizeF sz;
            int xx, yy;

            //消し込む
            sz = _g.MeasureString(Utils._ppLngth, g_fntX);


            xx = g_IndrUnit[idx].PipePosXY.X - (int)sz.Width;
            yy = g_IndrUnit[idx].PipePosXY.Y - (int)sz.Height;
            _g.FillRectangle(g_WhiteBrush, xx - 2, yy - 2, (int)sz.Width, (int)sz.Height);

            if (gb_PlngthMode)
            {
                sLngth = g_IndrUnit[idx].PipeDLngth;
                if (gb_ReportVRF)
                {
                    sLngth = uc.CnvertActLemgth(STC_GLB.Cnvrt_Double(sLngth), false);
                }
                else
                {
                    if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 0)
                    {
                        string valu1 = uc.formatDegit(enm_Preference.enm_Length, 0);
                        sLngth = STC_GLB.Cnvrt_Double(sLngth).ToString(valu1);
                    }
                }
                sLngth += Utils.getUnitDescription((int)enm_PrefGroup.Length, int.Parse(Utils._dtPrefernce.Rows[0]["Length"].ToString()));

                sz = _g.MeasureString(sLngth, g_fntX);
                xx = g_IndrUnit[idx].PipePosXY.X - (int)sz.Width;
                yy = g_IndrUnit[idx].PipePosXY.Y - (int)sz.Height;

                bool lb_Connect = true;

                // The series is compared as the enum name string stored in Utils._Series.
                if (Utils._Series == enm_Series.V2.ToString() && Is_AvailablePipe(idx, -1) == false)
                {//V2エラー
                    lb_Connect = false;
                }

                if (lb_Connect)
                {
                    _g.DrawString(sLngth, g_fntX, g_PlngthBrush, (float)xx - 2, (float)yy - 2);
                    //DXF
                    DXF_MLTEXT(sLngth, g_fntX, g_Brush, xx - 2, yy - 2, 7);
                }
            }
        }

        /// <summary>
        /// Repaints the length label of stage dan for unit idx. It does nothing when the unit has
        /// no such stage or the stage's first diameter point has X at or below zero, so callers may
        /// pass stage numbers past the end.
        /// </summary>
        private void disp_PCLength(int idx, int dan)
        {
            if (g_IndrUnit[idx].PipeDiameter.Count > dan)
            {   //段配管
                if (g_IndrUnit[idx].PipeDiameter[dan][0].X <= 0)
                {
                    return;
                }

                string sLngth = "";

                SizeF sz;
                int xx, yy;

                //消し込む
                sz = _g.MeasureString(Utils._ppLngth, g_fntX);


                // The label is right-aligned to the stage's first diameter point, the same anchor
                // Set_IndoorPipeLength_V2 uses for its X hit range.
                xx = g_IndrUnit[idx].PipeDiameter[dan][0].X - (int)sz.Width;
                yy = g_IndrUnit[idx].PipeDiameter[dan][0].Y - (int)sz.Height;
                _g.FillRectangle(g_WhiteBrush, xx - 2, yy - 2, (int)sz.Width, (int)sz.Height);

                if (gb_PlngthMode)
                {
                    sLngth = g_IndrUnit[idx].PipeCLength[dan];
                    if (gb_ReportVRF)
                    {
                        sLngth = uc.CnvertActLemgth(STC_GLB.Cnvrt_Double(sLngth), false);
                    }
                    else
                    {
                        if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 0)
                        {
                            string valu1 = uc.formatDegit(enm_Preference.enm_Length, 0);
                            sLngth = STC_GLB.Cnvrt_Double(sLngth).ToString(valu1);
                        }
                    }
                    sLngth += Utils.getUnitDescription((int)enm_PrefGroup.Length, int.Parse(Utils._dtPrefernce.Rows[0]["Length"].ToString()));

                    sz = _g.MeasureString(sLngth, g_fntX);
                    xx = g_IndrUnit[idx].PipeDiameter[dan][0].X - (int)sz.Width;
                    yy = g_IndrUnit[idx].PipeDiameter[dan][0].Y - (int)sz.Height;

                    _g.DrawString(sLngth, g_fntX, g_PlngthBrush, (float)xx - 2, (float)yy - 2);
                    //DXF
                    DXF_MLTEXT(sLngth, g_fntX, g_Brush, xx - 2, yy - 2, 7);
                }
            }

        }
        /// <summary>
        /// Repaints outdoor link slot pi_idx. With one outdoor unit nothing is drawn or erased.
        /// With two, only slots 0 and 1 are handled. Unlike the indoor labels, this one is erased
        /// and drawn at yy with no vertical offset.
        /// </summary>
        private void disp_OudrPPLength(int pi_idx)
        {
            //配管の個数チェック     
            if (gi_OutdrNos == 1)
            {
                return; //1個の配管は入力しない
            }
            else if (gi_OutdrNos == 2 && pi_idx > 1)
            {
                return;
            }

            string sLngth = "";
            SizeF sz;
            int xx, yy;

            sz = _g.MeasureString(Utils._ppLngth, g_fntX);
            xx = g_OutrPPos[pi_idx].X - (int)sz.Width;
            yy = g_OutrPPos[pi_idx].Y - (int)sz.Height;

            //消し込む
            _g.FillRectangle(g_WhiteBrush, xx - 2, yy, (int)sz.Width, (int)sz.Height);

            // The gi_OutdrNos checks repeat the guard at the top, so this block only gates on
            // gb_PlngthMode.
            if (gb_PlngthMode && gi_OutdrNos > 1)
            {
                //配管の個数チェック     
                if (gi_OutdrNos == 2 && pi_idx > 1)
                {
                    return;
                }
                sLngth = g_outdrPLength[pi_idx];
                if (gb_ReportVRF)
                {
                    sLngth = uc.CnvertActLemgth(STC_GLB.Cnvrt_Double(sLngth), false);
                }
                else
                {
                    if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 0)
                    {
                        string valu1 = uc.formatDegit(enm_Preference.enm_Length, 0);
                        sLngth = STC_GLB.Cnvrt_Double(sLngth).ToString(valu1);
                    }
                }
                sLngth += Utils.getUnitDescription((int)enm_PrefGroup.Length, int.Parse(Utils._dtPrefernce.Rows[0]["Length"].ToString()));

                sz = _g.MeasureString(sLngth, g_fntX);
                xx = g_OutrPPos[pi_idx].X - (int)sz.Width;
                yy = g_OutrPPos[pi_idx].Y - (int)sz.Height;

                _g.DrawString(sLngth, g_fntX, g_PlngthBrush, (float)xx - 2, (float)yy);
                DXF_MLTEXT(sLngth, g_fntX, g_Brush, xx - 2, yy, 7);
            }
        }
        /// <summary>
        /// Repaints all DX kit length labels of unit idx. Points 0, 1 and 3 anchor the text's left
        /// edge at the point, and point 2 anchors its right edge there. Each point's old text is
        /// first covered with a template-sized white box.
        /// </summary>
        private void disp_DXKitPPLength(int idx)
        {
            int xx = 0, yy = 0;

            SizeF sz;
            //消し込む
            sz = _g.MeasureString(Utils._ppLngth, g_fntX);
            string txt = "";
            for (int i = 0; i < g_IndrUnit[idx].DXposXY.Count; i++)
            {
                switch (i)
                {
                    case 0:
                    case 1:
                    case 3: //左配管
                        xx = g_IndrUnit[idx].DXposXY[i].X;
                        yy = g_IndrUnit[idx].DXposXY[i].Y;
                        break;
                    case 2: //右配管
                        xx = g_IndrUnit[idx].DXposXY[i].X - (int)sz.Width;
                        yy = g_IndrUnit[idx].DXposXY[i].Y;
                        break;
                }
                _g.FillRectangle(g_WhiteBrush, xx, yy - 2, (int)sz.Width, (int)sz.Height);
            }

            // Text is drawn only in normal draw mode. Unlike the other labels, report mode does
            // not convert the value, so the stored string is shown with the unit appended.
            if (gb_PlngthMode && g_DrawMode == (int)enm_DrawMode.DM_NORMAL)
            {
                for (int i = 0; i < g_IndrUnit[idx].PipeDXLength.Count; i++)
                {
                    txt = g_IndrUnit[idx].PipeDXLength[i];
                    if (!gb_ReportVRF)
                    {
                        if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 0)
                        {
                            string valu1 = uc.formatDegit(enm_Preference.enm_Length, 0);
                            txt = STC_GLB.Cnvrt_Double(txt).ToString(valu1);
                        }
                    }
                    txt += Utils.getUnitDescription((int)enm_PrefGroup.Length, int.Parse(Utils._dtPrefernce.Rows[0]["Length"].ToString()));

                    // Measuring the actual text lets the right-anchored point 2 end exactly at its
                    // X.
                    sz = _g.MeasureString(txt, g_fntX);
                    switch (i)
                    {
                        case 0:
                        case 1:
                        case 3: //左配管
                            xx = g_IndrUnit[idx].DXposXY[i].X;
                            yy = g_IndrUnit[idx].DXposXY[i].Y;
                            break;
                        case 2: //右配管
                            xx = g_IndrUnit[idx].DXposXY[i].X - (int)sz.Width;
                            yy = g_IndrUnit[idx].DXposXY[i].Y;
                            break;
                    }
                    _g.DrawString(txt, g_fntX, g_PlngthBrush, (float)xx, (float)yy);
                    DXF_MLTEXT(txt, g_fntX, g_Brush, xx, yy, 7);
                }
            }
        }
        #endregion

        /// <summary>
        /// Tries to put a branch header on the selected indoor units; the selection must be 3 to 8
        /// units with no existing header or DX double. It returns true only when a header model
        /// exists for the combined unit capacity. g_Engine 2 marks the header engine for the shared
        /// treatment code.
        /// </summary>
        public bool Engine_Header()
        {
            g_Engine = 2;
            bool rtn = false;
            // A selection that is not continuous is cleared and rejected before any structure is
            // touched.
            if (IsContinuasClicked_Indoor() == false)
            {
                Reset_Applicable_Indoor();
                return rtn;
            }

            // DX kit units are removed before the structure is checked and edited. On failure they
            // are added back at the end.
            Delete_DXKitUnit();

            IndoorPipeUnit fstIndrUnit = g_AplFstIndrUnit;
            int li_Nos = Serch_Applicable_IndoorNos();
            if (Serch_Real_IndoorNos() > 0 && li_Nos > 2 && li_Nos < 9 && HasHeader(g_AplFstIndrUnit, li_Nos) == false
                && HasDXDouble(g_AplFstIndrUnit, li_Nos) == false)
            {
                // ufst is a fresh unit passed by ref to isSameDan. This method only uses the bool
                // result.
                IndoorPipeUnit ufst = new IndoorPipeUnit(g_DrawMode, false);
                if (isSameDan(0, ref ufst))
                {
                    fstIndrUnit = g_AplFstIndrUnit;
                    if (isSameDanGr(g_AplFstIndrUnit, li_Nos, true))
                    {
                        // fstUnit and lstUnit are the first and last units of the group on the
                        // selection's last stage. The selection fills its whole group when their
                        // indexes equal the selected first and last indexes.
                        IndoorPipeUnit fstUnit = Get_FstIndoor(g_AplFstIndrUnit.DanGrNo[g_AplFstIndrUnit.DanGrNo.Count - 1], g_AplFstIndrUnit.DanGrNo.Count - 1);
                        IndoorPipeUnit lstUnit = Get_GrLastIndoor(g_AplLastIndrUnit.DanGrNo.Count - 1, g_AplLastIndrUnit.DanGrNo[g_AplLastIndrUnit.DanGrNo.Count - 1], g_AplLastIndrUnit);
                        if (g_AplLastIndrUnit.FutureFlag == 0)
                        {
                            if (fstUnit.index == g_AplFstIndrUnit.index && lstUnit.index == g_AplLastIndrUnit.index)
                            {//分岐グループ内にヘッダーがない                                
                                // A whole single-stage group gets a header covering every indoor
                                // row from fstUnit on, as a new stage. A whole multi-stage group
                                // gets one covering just the selection on the current stage.
                                if (g_AplFstIndrUnit.DanGrNo.Count == 1)
                                {//異径でない                                                                          
                                    rtn = AbleAddHeader(fstUnit, g_dtViwIndr.Count);
                                    if (rtn == true)
                                    {
                                        AddHeader(fstUnit, g_dtViwIndr.Count, true, 0);
                                    }
                                }
                                else
                                {
                                    rtn = AbleAddHeader(g_AplFstIndrUnit, li_Nos);
                                    if (rtn == true)
                                    {
                                        AddHeader(g_AplFstIndrUnit, li_Nos, false, 0);
                                    }
                                }
                            }
                            else
                            {
                                // A selection that is only part of its group gets a header on a
                                // new stage covering only the selected units.
                                rtn = AbleAddHeader(g_AplFstIndrUnit, li_Nos);
                                if (rtn == true)
                                {
                                    AddHeader(g_AplFstIndrUnit, li_Nos, true, 0);
                                }
                            }
                        }
                    }
                }
            }

            // Only a successful header runs the after-treatment and rebuild. The HR routines are
            // used when gi_HrFlag is 1.
            if (rtn)
            {
                if (gi_HrFlag == 1)
                {
                    Engine_AfterTreatment_Hr(fstIndrUnit);
                    Engine_Treatment_Hr(true);
                }
                else
                {
                    Engine_AfterTreatment(fstIndrUnit);
                    Engine_Treatment(true);
                }
            }
            else
            {
                Add_DXKitUnit();
            }
            Reset_Applicable_Indoor();
            return rtn;
        }

        /// <summary>
        /// Does the same as Engine_Header for units behind RB units. The selection must have no
        /// ditto RB and contain 3 to 8 units. Each failed check stores its own code in
        /// Utils._errorIndex: 586 for a count or real-unit check, 585 for an existing header, 587
        /// for a different stage, 615 for a header that cannot connect, and 588 for a missing
        /// header model. AddHeader is called with pi_Rbpos 1 so that the RB stage counters are
        /// used.
        /// </summary>
        public bool Engine_Header_Rb()
        {
            g_Engine = 2;
            bool rtn = false;
            int li_RbNos = 0;
            if (IsContinuasClicked_Rb(out li_RbNos) == false)
            { // 続きかチェック
                Reset_Applicable_Indoor();
                return rtn;
            }

            Delete_DXKitUnit();

            IndoorPipeUnit fstIndrUnit = g_AplFstIndrUnit;
            int dittoNos = 0;
            int li_Nos = Serch_Applicable_dittoRbNos(0, out dittoNos);
            if (dittoNos == 0 && li_Nos > (int)enm_Nos.No_0)
            { // 分岐ヘッダ＊数 がゼロならヘッダ取り付け可能
                if (Serch_RealIndr_dittoRbNos(out dittoNos) > 0 && li_Nos > 2 && li_Nos < 9)
                {
                    if (HasHeader(g_AplFstIndrUnit, li_Nos) == false)
                    {
                        RBPipeUnit nowRbUnit;
                        if (isSameAblRbDan2(g_AplFstIndrUnit.index, li_Nos, out nowRbUnit)) // 施工上同じ段かチェック
                        {
                            #region 処理
                            fstIndrUnit = g_AplFstIndrUnit;
                            int fst_index = g_AplFstIndrUnit.index;
                            // The RB unit's CurrentDan minus one is used as the DanGrNo index for
                            // the selection's first unit.
                            int fst_Dan = g_RbUnit[fst_index].CurrentDan - 1;
                            int fst_DanGrNo = g_AplFstIndrUnit.DanGrNo[fst_Dan];
                            IndoorPipeUnit fstUnit = Get_FstIndoor(fst_DanGrNo, fst_Dan);

                            int lst_index = g_AplLastIndrUnit.index;
                            int lst_Dan = g_RbUnit[lst_index].CurrentDan - 1;
                            int lst_DanGrNo = g_AplLastIndrUnit.DanGrNo[fst_Dan];
                            IndoorPipeUnit lstUnit = Get_GrLastIndoor(lst_DanGrNo, lst_Dan);

                            // The count passed is the number of selected units, for example 4 when
                            // indexes 3 to 6 are selected.
                            if (IsConnectHeaderRb(g_AplFstIndrUnit.index, g_AplLastIndrUnit.index - g_AplFstIndrUnit.index + 1, 0))
                            {
                                if (g_AplLastIndrUnit.FutureFlag == 0)
                                { // 未来展開の最終位置でない
                                    if (fstUnit.index == g_AplFstIndrUnit.index && lstUnit.index == g_AplLastIndrUnit.index)
                                    { // 分岐グループ内にヘッダーがない
                                        if (g_AplFstIndrUnit.DanGrNo.Count == 1)
                                        { // 異径でない
                                            rtn = AbleAddHeader(fstUnit, g_dtViwIndr.Count);
                                            if (rtn == true)
                                            {
                                                AddHeader(fstUnit, g_dtViwIndr.Count, false, 1);
                                            }
                                        }
                                        else
                                        {
                                            rtn = AbleAddHeader(g_AplFstIndrUnit, li_Nos);
                                            if (rtn == true)
                                            {
                                                AddHeader(g_AplFstIndrUnit, li_Nos, false, 1);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        rtn = AbleAddHeader(g_AplFstIndrUnit, li_Nos);
                                        if (rtn == true)
                                        {
                                            AddHeader(g_AplFstIndrUnit, li_Nos, true, 1);
                                        }
                                    }
                                    // Only the AbleAddHeader failure sets 588. A selection ending
                                    // at a FutureFlag position fails with no error code.
                                    if (!rtn)
                                    {
                                        Utils._errorIndex = 588;
                                    }
                                }
                            }
                            else
                            {
                                Utils._errorIndex = 615;
                            }
                            #endregion
                        }
                        else
                        {
                            Utils._errorIndex = 587;
                        }
                    }
                    else
                    {
                        Utils._errorIndex = 585;
                    }
                }
                else
                {
                    Utils._errorIndex = 586;
                }
            }

            if (rtn)
            {
                if (gi_HrFlag == 1)
                {
                    // In HR mode, tratRbDanUpper runs before the after-treatment.
                    tratRbDanUpper();
                    Engine_AfterTreatment_Hr(fstIndrUnit);
                    Engine_Treatment_Hr(true);
                }
                else
                {
                    Engine_AfterTreatment(fstIndrUnit);
                    Engine_Treatment(true);
                }
            }
            else
            {
                Add_DXKitUnit();
            }

            Reset_Applicable_Indoor();
            return rtn;
        }

        /// <summary>
        /// Sums INDR_ModelCD over pi_Nos consecutive units starting at the given unit's index. It
        /// is false when CM.get_HeaderModel returns "@@@" for that total. Up to 6 units ask for
        /// header kind 1 and 7 or more ask for kind 2.
        /// </summary>
        private bool AbleAddHeader(IndoorPipeUnit p_FstIndrUnit, int pi_Nos)
        {
            bool rtn = true;
            int h_KindModel = 1; //ヘッダ種類補正
            if (pi_Nos > 6)
            {
                h_KindModel = 2;
            }
            double lmg_CDnos = 0;
            for (int i = p_FstIndrUnit.index; i < p_FstIndrUnit.index + pi_Nos; i++)
            {
                lmg_CDnos += g_IndrUnit[i].INDR_ModelCD;
            }
            if (CM.get_HeaderModel(h_KindModel, lmg_CDnos) == "@@@")
            {
                rtn = false;
            }
            return rtn;
        }

        /// <summary>
        /// Marks pi_Nos consecutive units as sharing a header whose group number is the first
        /// unit's index + 1. When pb_DanFlg is true the header gets a new stage. When it is false
        /// it sits on the unit's current stage. HdrInfo records the header kind chosen by the same
        /// 6-unit threshold as AbleAddHeader.
        /// </summary>
        private void AddHeader(IndoorPipeUnit p_FstIndrUnit, int pi_Nos, bool pb_DanFlg, int pi_Rbpos)
        {
            int idan = p_FstIndrUnit.index + 1;
            int h_KindModel = 1; //ヘッダ種類補正
            if (pi_Nos > 6)
            {
                h_KindModel = 2;
            }
            for (int i = p_FstIndrUnit.index; i < p_FstIndrUnit.index + pi_Nos; i++)
            {
                if (pb_DanFlg)
                {
                    //ヘッダ
                    if (pi_Rbpos == 1)
                    {
                        // RB path: the group number is inserted at the RB unit's current stage,
                        // which becomes HeaderDan. The RB stage counter is then advanced.
                        g_IndrUnit[i].InsertDanGrNo(g_RbUnit[i].CurrentDan, idan);

                        g_IndrUnit[i].HeaderDan = g_RbUnit[i].CurrentDan;
                        g_RbUnit[i].CurrentDan += 1;
                    }
                    else
                    {
                        // Non-RB path: the group number is appended as the new top stage. For a
                        // first index of 4, DanGrNo [1] becomes [1, 5] with HeaderDan 1.
                        g_IndrUnit[i].DanGrNo.Add(idan);
                        g_IndrUnit[i].HeaderDan = g_IndrUnit[i].DanGrNo.Count - 1;
                    }
                    //段添え字
                    g_IndrUnit[i].CurrentDan = g_IndrUnit[i].DanGrNo.Count - 1;
                }
                else
                {//2＊　同じ配管の中にヘッダ
                    int li_CurrentDan = g_IndrUnit[i].CurrentDan;
                    if (pi_Rbpos == 1)
                    {
                        // For RB units the header stage is the RB counter minus one, rather than
                        // the indoor unit's own CurrentDan.
                        li_CurrentDan = g_RbUnit[i].CurrentDan - 1;
                    }
                    g_IndrUnit[i].HeaderDan = li_CurrentDan;
                }

                g_IndrUnit[i].HdrInfo = h_KindModel;
            }
        }

        /// <summary>
        /// Joins the selected indoor units into one branch group. It needs at least 2 units on no
        /// more than two stages and the same RB connection. The selection may have no header, must
        /// be on the current stage group, and may use fewer than 3 group kinds. g_Engine 0 marks
        /// the combine engine.
        /// </summary>
        public Boolean Engine_Combine()
        {
            g_Engine = 0;
            Boolean rtn = false;
            //連続になっているかチェック
            if (IsContinuasClicked_Indoor() == false)
            {
                //連続クリックの続き（合流以外は、HRでなければ、true）
                //※段数が違うのにHRを押している場合、本判定に引っかかる 
                Reset_Applicable_Indoor();
                return rtn;
            }

            Delete_DXKitUnit();
            IndoorPipeUnit fstIndrUnit = g_AplFstIndrUnit;
            int li_Nos = Serch_Applicable_IndoorNos();
            if (li_Nos > (int)enm_Nos.No_1 &&
                IsClicked_avairable_IndoorUnit((int)enm_Nos.No_1) == false &&
                    IsMore2Dan(g_AplFstIndrUnit, li_Nos) == false &&
                        IsSameRbConnect(g_AplFstIndrUnit.index, li_Nos) == true &&
                                HasHeader(g_AplFstIndrUnit, li_Nos) == false &&
                                    isCurrentM1DanGr(g_AplFstIndrUnit, li_Nos) &&
                                        GrNoKindNos(g_AplFstIndrUnit, li_Nos) < 3)
            {
                // isSameDan fills ufst by ref. The same-nozzle branch below uses it as the
                // reference unit.
                IndoorPipeUnit ufst = new IndoorPipeUnit(g_DrawMode, false);
                if (isSameDan(0, ref ufst))
                {
                    fstIndrUnit = g_AplFstIndrUnit;
                    #region 単純デルタ連結処理 
                    if (isSameDanGr(g_AplFstIndrUnit, li_Nos, true))
                    {
                        // If the selection already ends at the last unit of the first unit's
                        // current group, nothing would change and the join is refused.
                        IndoorPipeUnit lstUnit = Get_GrLastIndoor(g_AplFstIndrUnit.CurrentDan, g_AplFstIndrUnit.DanGrNo[g_AplFstIndrUnit.CurrentDan], g_AplFstIndrUnit);
                        int et_index = g_AplLastIndrUnit.index;
                        if (lstUnit.index == et_index)
                        {
                            rtn = false;
                        }
                        else
                        {
                            for (int ii = g_AplFstIndrUnit.index; ii <= et_index; ii++)
                            {
                                // Inserts a new group number at the next stage of each selected
                                // unit. For a first index of 2 at CurrentDan 0, each unit gets 3
                                // inserted at stage 1.
                                g_IndrUnit[ii].InsertNewDanGrNo(g_IndrUnit[ii].CurrentDan + 1, g_AplFstIndrUnit.index + 1);
                            }
                            rtn = true;
                        }
                    }
                    #endregion
                    else if (gi_HrFlag == 0)
                    { //HRの重複除外
                        #region 異径デルタ連結処理
                        IndoorPipeUnit lstUnit = Get_GrLastIndoor(g_AplLastIndrUnit.CurrentDan, g_AplLastIndrUnit.DanGrNo[g_AplLastIndrUnit.CurrentDan], g_AplLastIndrUnit);
                        // In the mixed-diameter case, every selected unit except the last takes
                        // the first unit's stage and its own copy of the first unit's DanGrNo list.
                        for (int ii = g_AplFstIndrUnit.index; ii < g_AplLastIndrUnit.index; ii++)
                        {
                            g_IndrUnit[ii].CurrentDan = g_AplFstIndrUnit.CurrentDan;
                            g_IndrUnit[ii].DanGrNo = new List<int>(g_AplFstIndrUnit.DanGrNo);
                        }

                        // When the last unit's group continues past the selection, the following
                        // units up to the group's end get group number last index + 2 on that
                        // stage. For a last index of 5 that number is 7.
                        if (lstUnit.index != g_AplLastIndrUnit.index)
                        { //一つ前の室内機より後ろの最後まで続く室内機数
                            for (int ii = g_AplLastIndrUnit.index + (int)enm_Nos.No_1; ii <= lstUnit.index; ii++)
                            {
                                g_IndrUnit[ii].DanGrNo[g_AplLastIndrUnit.CurrentDan] = g_AplLastIndrUnit.index + (int)enm_Nos.No_1 + (int)enm_Nos.No_1; // 分岐室内号数 + 1一つ後
                            }
                        }
                        rtn = true;
                        #endregion
                    }
                }
                else if (isSameNozzle(g_AplFstIndrUnit, li_Nos))
                {
                    #region 施工上同じ段における連結処理
                    //誰かが連結段を上げた場合を想定する
                    fstIndrUnit = ufst;
                    List< int> tmpGrN = new List<int>();
                    List<int> tmpGrN1 = new List<int>();
                    // tmpGrN keeps ufst's group numbers. tmpGrN1 caps each one at the first
                    // selected index + 1: with a first index of 2, [1, 5, 3] becomes [1, 3, 3].
                    tmpGrN.AddRange(fstIndrUnit.DanGrNo);
                    tmpGrN1.AddRange(fstIndrUnit.DanGrNo);

                    // When the selection sits below ufst's stage, units are raised to ufst's top
                    // stage rather than lowered.
                    if (g_AplFstIndrUnit.CurrentDan < fstIndrUnit.CurrentDan)
                    {

                        for (int i = 0; i < tmpGrN.Count; i++)
                        {
                            if (tmpGrN[i] > (g_AplFstIndrUnit.index + 1)) tmpGrN1[i] = g_AplFstIndrUnit.index + 1;

                        }

                        IndoorPipeUnit lstUnit = Get_GrLastIndoor(g_AplLastIndrUnit.CurrentDan,
                        g_AplLastIndrUnit.DanGrNo[g_AplLastIndrUnit.CurrentDan], g_AplLastIndrUnit);

                        if (g_AplLastIndrUnit.DanGrNo.Count > 1)
                        {
                            IndoorPipeUnit g1Unit = Get_GrLastIndoor(1,
                            g_AplLastIndrUnit.DanGrNo[1], g_AplLastIndrUnit);
                            // Units up to the end of the last unit's stage-1 group are updated.
                            // Those inside the current group are raised to the top stage with a
                            // copy of tmpGrN1, or only have their top entry renumbered if they are
                            // already that high. Units after the group have only the entries from
                            // stage 1 up that match tmpGrN renumbered to tmpGrN1.
                            for (int ii = g_AplFstIndrUnit.index; ii <= g1Unit.index; ii++)
                            {                            
                                if (ii <= lstUnit.index)
                                {
                                    if (g_IndrUnit[ii].CurrentDan < tmpGrN.Count - 1)
                                    {
                                        g_IndrUnit[ii].CurrentDan = tmpGrN.Count - 1;
                                        List<int> tmpGrN2 = new List<int>();
                                        tmpGrN2.AddRange(tmpGrN1);
                                        g_IndrUnit[ii].DanGrNo = tmpGrN2;
                                    }
                                    else
                                    {
                                        int t = tmpGrN.Count - 1;
                                        g_IndrUnit[ii].DanGrNo[t] = tmpGrN1[t];
                                    }
                                }
                                else
                                {
                                    for (int jj = 1; jj < tmpGrN.Count; jj++)
                                    {
                                        if (g_IndrUnit[ii].DanGrNo.Count > jj)
                                        {
                                            if (tmpGrN[jj] == g_IndrUnit[ii].DanGrNo[jj])
                                            {
                                                g_IndrUnit[ii].DanGrNo[jj] = tmpGrN1[jj];
                                            }
                                        }
                                    }
                                }
                            }                            
                        }
                    }
                    else/*連結段が下がった場合*/
                    {
                        for (int ii = g_AplFstIndrUnit.index; ii <= g_AplLastIndrUnit.index; ii++)
                        {
                            g_IndrUnit[ii].CurrentDan = fstIndrUnit.CurrentDan;
                            // When the join stage is lowered, each selected unit gets its own copy
                            // of tmpGrN. Treat_EachDan_Daburi_Combine then handles any duplicate
                            // groups left on each stage.
                            g_IndrUnit[ii].DanGrNo = new List<int>(tmpGrN);
                        }
                        Treat_EachDan_Daburi_Combine(fstIndrUnit.CurrentDan, g_AplFstIndrUnit);
                    }
                    // Both branches of the same-nozzle join report success without further checks.
                    rtn = true;
                    #endregion
                }
            }


            if (rtn)
            {
                if (gi_HrFlag == 1)
                {
                    Engine_AfterTreatment_Hr(fstIndrUnit);
                    Engine_Treatment_Hr(true);
                }
                else
                {
                    Engine_AfterTreatment(fstIndrUnit);
                    Engine_Treatment(true);
                }
            }
            else
            {
                Add_DXKitUnit();
            }

            Reset_Applicable_Indoor();
            return rtn;
        }
    }
}
