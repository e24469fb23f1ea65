/*
 * Lays out parts of a wiring diagram: remote-controller boxes beside indoor units, branch boxes
 * and controller slots. It also provides the DXF_* primitives those routines call. Each primitive
 * returns without doing anything when gb_DXFMode is off. Otherwise it clears the shared buffers
 * gd_PosX, gd_PosY and gs_Data with init_DXFPara, fills them with corner points or text data, adds
 * gi_DXF_Differ to Y and negates it. It normally stores one row through mgo_Dba.Ins_T_DXF, tagged
 * with gs_OutdrIdx, gs_Series, gi_WrngKind, a record code and the next number from get_DXFSeqNo.
 * Most primitives also draw the shape with GDI+ on _g, using the unshifted screen coordinates,
 * when Utils._Output_Media has the display or print bit set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ClosedXML.Excel;
using System.Drawing;
using System.Data;
using System.Drawing.Drawing2D;

using ClsSTC_GLB;
using static ClsSTC_GLB.STC_GLB;
using System.Management;
using Ionic.Zip;
using System.Drawing.Imaging;
using System.Data.OleDb;

namespace Inst_Output.Modure
{
    /// <summary>
    /// 配線図出力画面フォーム
    /// </summary>
    public partial class DrawWiringNew
    {
        #region 配線図描画処理

        /// <summary>
        /// Walks g_IndrUnit in order and, for each indoor unit, works out a grid slot and draws up
        /// to two remote-controller boxes with green connection lines. The slot counter ni_TotalPos
        /// grows by one per unit plus the counts returned by the two draw_CtrlCnvt calls.
        /// li_CallCnt adds extra slots where check_SA_Draw reports an SA point, so later units
        /// shift right and wrap to new rows. Nothing is drawn when the SA view or g_IndrUnit is
        /// null.
        /// </summary>
        public void Draw_RemoconUnit_W()
        {
            int _PicX = 0;
            int _PicY = 0;
            int _LineX = 0;
            int _LineY = 0;

            // Rebuilds the shared indoor view for the current outdoor index. Its rows are later
            // read with the same index as g_IndrUnit, so the view needs at least as many rows as
            // there are indoor units.
            g_dtViwIndr = CM.MakeDtView_Indoor(gs_OutdrIdx);

            // 室内機リモコンの配置数
            int li_RBUnit = get_RB_UnitCount();

            // In the V2 series with no RB units placed, gi_Indr_BiasY is overwritten with
            // gi_RB_BiasY. It is a shared field, so the new top offset stays in effect for later
            // drawing that reads it.
            if (Utils._Series == enm_Series.V2.ToString())
            {
                if (li_RBUnit == 0)
                {
                    gi_Indr_BiasY = gi_RB_BiasY;
                }
            }

            // SAビューの取得
            DataView _dvSegment = new DataView(Utils._dstSA_Node.Tables[0]);
            DataView _dvInfo = new DataView(wd_SA_Info);

            string strCatWhere;
            // The first query sorts only by connection order. The view is fetched again below with
            // a segment-first sort if Check_SA_Node_Order returns true.
            string strCatSort = "CnectOrder ASC";

            // SAビューの取得
            get_SA_data_view(
                              strCatSort
                            , out _dvSegment
                            , out _dvInfo
                            , out strCatWhere
            );

            // A null segment view means there is no SA data to place, so the method returns before
            // any drawing.
            if (_dvSegment == null)
            {
                return;
            }

            // When Check_SA_Node_Order returns true, the view is rebuilt sorted by SA_Segment,
            // then SA_Divide, then CnectOrder, and the null check is repeated on the new result.
            if (Check_SA_Node_Order(_dvSegment))
            {
                strCatSort = "SA_Segment, SA_Divide, CnectOrder ASC";
                // SAビューの取得
                get_SA_data_view(
                                  strCatSort
                                , out _dvSegment
                                , out _dvInfo
                                , out strCatWhere
                );

                if (_dvSegment == null)
                {
                    return;
                }
            }

            // _Seg_Divide takes SA_Type from the first info row and stays 1 when the info view is
            // empty. int.Parse throws if that column does not hold an integer.
            int _Seg_Divide = 1;
            if (_dvInfo.Count > 0)
            {
                _Seg_Divide = int.Parse(_dvInfo[0]["SA_Type"].ToString());
            }

            int ni_WorkIdx;
            int ni_WorkCntYPos;
            int li_CallCnt = 0;
            int li_loopCnt = 0;

            // Without indoor units there is nothing to place, so the method ends before the loop.
            if (g_IndrUnit == null)
            {
                return;
            }

            // Running slot count. Every unit adds 1, and the draw_CtrlCnvt calls add li_RB1 and
            // li_RB2 on top.
            int ni_TotalPos = 0;

            // The segment view is indexed by the indoor-unit index, so it must have at least
            // g_IndrUnit.Length rows.
            for (int li_IU_Idx = 0; li_IU_Idx < g_IndrUnit.Length; li_IU_Idx++)
            {
                if (check_SA_Draw(              // SA(分岐缶,中継用分岐)のインデックス取得処理
                                 _dvSegment
                                , gs_OutdrIdx
                                , 0
                                , _dvSegment[li_IU_Idx]["CnectOrder"].ToString()
                                , li_IU_Idx
                                , _Seg_Divide
                                , out ni_WorkIdx
                                , out ni_WorkCntYPos
                                ))
                {
                    // Counts extra slots left for SA points. With _Seg_Divide 1 every hit adds
                    // one; with 2 or 3 the first hit is skipped; other values add nothing.
                    // Example: hits at units 0, 3 and 5 give li_CallCnt 1, 2, 3 for type 1 but 0,
                    // 1, 2 for type 2.
                    switch (_Seg_Divide)
                    {
                        case 1:
                            li_CallCnt++;
                            break;

                        case 2:
                        case 3:
                            if (li_loopCnt > 0)
                            {
                                li_CallCnt++;
                            }
                            break;

                        default:
                            break;
                    }
                    li_loopCnt++;
                }

                //室内機描画X座標
                int ni_LineTempX;
                int ni_LineTempY;

                int li_RB1 = 0;
                int li_RB2 = 0;
                // li_RB3 is passed to draw_CtrlCnvt as 1 when RB units exist and as 0 otherwise.
                int li_RB3 = li_RBUnit == 0 ? 0 : 1;

                int li_Order = Convert.ToInt32(g_dtViwIndr[li_IU_Idx]["CnectOrder"]);
                int li_CnectOrder = Convert.ToInt32(g_dtViwIndr[li_IU_Idx]["CnectOrder"]);

                // The first draw_CtrlCnvt call runs before this unit's position is computed. Its
                // li_RB1 count is added to ni_TotalPos, so the slots it reports come ahead of this
                // unit.
                draw_CtrlCnvt(Convert.ToInt32(gs_OutdrIdx), li_RB3, li_Order, li_CnectOrder, false,
                              out li_RB1, out li_RB2);

                ni_TotalPos += li_RB1;

                if (li_RBUnit > 0)
                {
                    // RB layout takes the slot from Draw_Order: column = Draw_Order %
                    // gi_IndrDrawMax and row = Draw_Order / gi_IndrDrawMax, with rows spaced by
                    // gi_RB_Bitwn_Y. Example: Draw_Order 10 with gi_IndrDrawMax 8 gives column 2,
                    // row 1.
                    int li_Bx = g_RbUnit[li_IU_Idx].Draw_Order % gi_IndrDrawMax;
                    int li_By = g_RbUnit[li_IU_Idx].Draw_Order / gi_IndrDrawMax;

                    _PicX = gi_OutDrBiasX + (li_Bx * gi_IndrBitwn_X);
                    // _PicY adds gi_Indr_Height to the row top, so the anchor point for the
                    // controller boxes lies one indoor-box height below it.
                    _PicY = gi_Indr_BiasY + (li_By * gi_RB_Bitwn_Y) + gi_Indr_Height;

                    // li_Order and li_CnectOrder are replaced with the RB unit's own values before
                    // the second draw_CtrlCnvt call.
                    li_RB3 = 1;
                    li_Order = g_RbUnit[li_IU_Idx].Draw_Order;
                    li_CnectOrder = g_RbUnit[li_IU_Idx].CnectOrder;

                }
                else
                {
                    // 座標計算
                    int li_Bx = (ni_TotalPos + li_CallCnt) % gi_IndrDrawMax;
                    // Without RB units the slot is ni_TotalPos + li_CallCnt, split into column and
                    // row the same way. Example: ni_TotalPos 9, li_CallCnt 2 and gi_IndrDrawMax 8
                    // give slot 11, column 3, row 1, so _PicX = gi_OutDrBiasX + 3 *
                    // gi_IndrBitwn_X.
                    int li_By = (ni_TotalPos + li_CallCnt) / gi_IndrDrawMax;

                    _PicX = gi_OutDrBiasX + (li_Bx * gi_IndrBitwn_X);
                    _PicY = gi_Indr_BiasY + (li_By * gi_IndrBitwn_Y) + gi_Indr_Height;

                    li_RB3 = 0;
                    // For the second draw_CtrlCnvt call, the order is the running slot count and
                    // the connection order is the unit's index plus one.
                    li_Order = ni_TotalPos;
                    li_CnectOrder = g_IndrUnit[li_IU_Idx].index + 1;			//Index(0スタート)なので+1して登録(1スタートに修正)
                }

                DataView _dvLocal = CM.MakeDtView_Indoor(gs_OutdrIdx);

                // li_TbInIdx is the unit's own index, not the loop index. It selects the column of
                // g_RCUnit, which the guard below checks against GetLength(1).
                int li_TbInIdx = g_IndrUnit[li_IU_Idx].index;
                string ls_RCname = "";

                //RC----------------------------------------
                if (g_RCUnit != null && g_RCUnit.GetLength(1) > li_TbInIdx)
                {
                    // Each unit has two controller slots. Slot 0 sits gi_RC_Indr_OffsetX to the
                    // right of _PicX and slot 1 a further gi_RC_Bitwn to the right. Slots whose
                    // RCType is 0 draw nothing.
                    for (int li_c = 0; li_c < 2; li_c++)
                    {
                        if ((g_RCUnit[li_c, li_TbInIdx].RCType != 0))
                        {
                            if (li_c == 0)
                            {
                                _LineX = _PicX + gi_RC_Indr_OffsetX;
                                _LineY = _PicY + gi_RC_Indr_OffsetY;
                            }
                            else
                            {
                                _LineX = _PicX + gi_RC_Indr_OffsetX + gi_RC_Bitwn;
                                _LineY = _PicY + gi_RC_Indr_OffsetY;
                            }

                            // Solid blue box, then the fixed label at 4,1 inside it, then the
                            // RCType number at the box's half-width, half-height point.
                            DXF_Rectangle(Bluepen[(int)enm_Bold.lbld1], _LineX, _LineY, gi_RC_Width, gi_RC_Height, false);

                            ls_RCname = "RC";

                            DXF_MLTEXT(ls_RCname, g_fntX, g_Brush, _LineX + 4, _LineY + 1);

                            //RCType
                            ls_RCname = g_RCUnit[li_c, li_TbInIdx].RCType.ToString();
                            int li_MoveX = gi_RC_Width / 2;
                            int li_MoveY = gi_RC_Height / 2;
                            DXF_MLTEXT(ls_RCname, g_fntX, g_Brush, _LineX + li_MoveX, _LineY + li_MoveY);


                            //描画線X座標
                            _LineX = _PicX + gi_RC_TrnsX;
                            //Y座標
                            _LineY = _PicY;

                            //終点X座標
                            ni_LineTempX = _LineX;
                            //終点Y座標
                            ni_LineTempY = _PicY + gi_RC_Indr_OffsetY + gi_RC_Height / 2;

                            // Green vertical line from (_PicX + gi_RC_TrnsX, _PicY) down to the
                            // middle height of the controller box. The next line turns right from
                            // its end point.
                            DXF_WideLine(_LineX, _LineY, ni_LineTempX, ni_LineTempY, (int)enm_LineColor.Green, 1, false);

                            _LineX = ni_LineTempX;
                            _LineY = ni_LineTempY;

                            // The horizontal run ends at _PicX + gi_RC_Indr_OffsetX, the left edge
                            // of the slot-0 box. Example: _PicX 100, gi_RC_TrnsX 10 and
                            // gi_RC_Indr_OffsetX 30 give a run from x 110 to 130.
                            ni_LineTempX = _LineX + (gi_RC_Indr_OffsetX - gi_RC_TrnsX);
                            ni_LineTempY = _LineY;

                            DXF_WideLine(_LineX, _LineY, ni_LineTempX, ni_LineTempY, (int)enm_LineColor.Green, 1, false);

                        }
                    }

                    // The second draw_CtrlCnvt call uses the order values chosen above and adds
                    // li_RB2 to the slot count. It runs only when the g_RCUnit guard passes.
                    draw_CtrlCnvt(Convert.ToInt32(gs_OutdrIdx), li_RB3, li_Order, li_CnectOrder, false,
                                  out li_RB1, out li_RB2);

                    ni_TotalPos += li_RB2;

                }
                // Every unit takes one slot of its own, whether or not it has controllers.
                ni_TotalPos += 1;
            }
        }

        /// <summary>
        /// Positions the branch boxes in g_BranchBox one below another. For boxes whose
        /// pi_BranchType entry is non-zero, it measures their labels and walks their indoor-unit
        /// entries in pl_IndrInfo. _IndrNo runs across all boxes, so g_IndrUnit and the columns of
        /// g_RCUnit are consumed in box order, then entry order. g_BranchBox[0] and g_IndrUnit[0]
        /// are read before the loop, so both must exist. pi_BranchType and pl_IndrInfo are indexed
        /// by the box index and need an entry for each non-null box.
        /// </summary>
        public void Draw_IndoorUnitW_FM(int[] pi_BranchType
                                        , List<_IndrInfo[]> pl_IndrInfo
            )
        {
            SizeF _szWrk = new SizeF();
            int ni_Sub = BiasX;
            int ni_YSub = BiasY;
            int li_PHeight = PHeight;
            int li_Pwidth = Pwidth;
            int li_BiasIndrX = BiasIndrX;
            int li_RCOfstX = RCBiasX;
            int li_RCOfstY = RCBiasY;

            // テキストの開始位置
            int _BSPY = 2;
            int _BSPX = 12;
            int _TstartX = 0;
            int _TstartY = 0;
            int _TextPosX = 0;
            int _IndrNo = 0;
            int _igetYpos = 0;
            int _PULinSunPos = 0;

            // Boxes start at BiasX + BiasIndrX horizontally and BiasY vertically; only _TstartY
            // changes from one box to the next.
            _TstartX = ni_Sub + li_BiasIndrX;
            _TstartY = ni_YSub;

            _PULinSunPos = _TstartX + g_BranchBox[0].Width + 50;
            int n_SubH = g_IndrUnit[0].Width;
            // The loop stops at the first null box, so boxes after a gap are never placed.
            for (int iR = 0; iR < g_BranchBox.Length; iR++)
            {
                if (g_BranchBox[iR] == null)
                    break;

                // Each box's Location is set from the running _TstartY before its type is checked.
                // Boxes with type 0 are still positioned and still take vertical space.
                g_BranchBox[iR].Location = new Point(_TstartX, _TstartY);

                int _rows = g_BranchBox[iR].Height / 18;

                //室外機が接続されている場合のみ描画する
                if (pi_BranchType[iR] != 0)
                {
                    Image img = g_BranchBox[iR].BranchBox_Image;

                    if (g_BranchBox[iR].Primary_Secondary.Length > 0)
                    {
                        // 一次二次
                        _szWrk = _g.MeasureString(g_BranchBox[iR].Primary_Secondary, g_fntX);

                        _TextPosX = 10;
                    }

                    if (g_BranchBox[iR].ModelCD.Length > 0)
                    {
                        // K1
                        _szWrk = _g.MeasureString(g_BranchBox[iR].Primary_Secondary, g_fntX);
                        int _iYspace = (int)_szWrk.Height;
                    }

                    string[] strArry;
                    //  室外機 
                    strArry = g_BranchBox[iR].OutdoorIn;
                    if (strArry.Length > 0)
                    {
                        _szWrk = _g.MeasureString(strArry[0], g_fntX);
                        int _ySpace = (int)_szWrk.Height;
                        for (int pos = 0; pos < strArry.Length; pos++)
                        {

                            int _iBiasCX = (int)_szWrk.Width + 15;
                            int _iYsub = _ySpace * pos;
                        }
                    }
                    // 分岐・室外機へ UnitNo
                    strArry = g_BranchBox[iR].BrnchBxOut1;
                    if (strArry.Length > 0)
                    {
                        _szWrk = _g.MeasureString(strArry[0], g_fntX);
                        int _ySpace = (int)_szWrk.Height;
                        for (int pos = 0; pos < strArry.Length; pos++)
                        {
                            int _iBiasCX = (int)_szWrk.Width + 15;
                            int _iYsub = _ySpace * pos;
                        }
                    }
                    strArry = g_BranchBox[iR].BrnchBxOut2;
                    if (strArry.Length > 0)
                    {
                        _szWrk = _g.MeasureString(strArry[0], g_fntX);
                        int _ySpace = (int)_szWrk.Height;
                        for (int pos = 0; pos < strArry.Length; pos++)
                        {
                            int _iBiasCX = (int)_szWrk.Width + 15;
                            int _iYsub = _ySpace * pos;
                        }
                    }

                    // gs_LN is a shared field. It is reset to the L.N label here and becomes L1,L2
                    // when the preference row's Destination converts to 2. Rows[0] requires the
                    // preference table to have at least one row.
                    gs_LN = "L.N";

                    // ▼===20150204 室外機の配線セットの変更（Lx,Nxをセットで表記） =====>>>>>
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString()) == 2)
                    {
                        // 国際向け
                        gs_LN = "L1,L2";
                    }
                    // △=== プリファレンスに国際選択がない場合は従来処理 <<<<<

                    if (gs_LN.Length > 0)
                    {
                        // L,N
                        _szWrk = _g.MeasureString(gs_LN, g_fntX);
                    }

                    string strUnit = g_BranchBox[iR].PuwerSupply;
                    if (strUnit.Length > 0)
                    {
                        // 室外機接続線
                        int _iSideLine = g_BranchBox[iR].Height;

                        _szWrk = _g.MeasureString(strUnit, g_fntX);
                        int _iYspace = (int)_szWrk.Height;




                    }
                    // １，２，３
                    string[] st_unitNo = new string[3] { "1.2.3", "1.2.3", "1.2.3" };

                    // st_unitNo is indexed by iR, so only the first three branch boxes are measured here.
                    if (iR < st_unitNo.Length && st_unitNo.Length >= pi_BranchType[iR])
                    {
                        // No.
                        _TextPosX = g_BranchBox[iR].Width;

                        _szWrk = _g.MeasureString(st_unitNo[iR], g_fntX);
                        // The number label is right-aligned: box width minus text width minus 25.
                        // Example: a box width of 200 and a text width of 30 give 145.
                        _TextPosX = _TextPosX - (int)_szWrk.Width - 25;
                        for (int pos = 0; pos < pi_BranchType[iR]; pos++)
                        {
                            // ■分岐配線
                        }
                    }

                    // _OutdrCnt counts the entries handled in this box only and restarts at 0 for
                    // each box, while _IndrNo keeps running.
                    int _OutdrCnt = 0;
                    int ni_smallYsub = 0;

                    for (int iC = 0; iC < pl_IndrInfo[iR].Length; iC++)
                    {
                        // Entries with index 0 are skipped and do not consume an indoor unit. For
                        // the rest, the pipe line Y is box top + _BSPX + li_PHeight * _OutdrCnt.
                        // Example: top 50, _BSPX 12, li_PHeight 40 and two earlier entries give
                        // 142.
                        if (pl_IndrInfo[iR][iC].index != 0)
                        {
                            //室内機配管接続線
                            _igetYpos = g_BranchBox[iR].Location.Y + _BSPX + li_PHeight * (_OutdrCnt);

                            int _ilineWidth = g_IndrUnit[_IndrNo].IndrImgSize.Width;

                            Image img_Indr = CM.get_IndoorPictureImage(g_IndrUnit[_IndrNo].INDR_Model);


                            if (g_IndrUnit[_IndrNo].Text.Length > 0)
                            {
                                // No.
                                _szWrk = _g.MeasureString(g_IndrUnit[_IndrNo].Text, g_fntX);
                                // Vertical offset that centres the number text in the unit box,
                                // less 2. Example: box height 30 and text height 14 give 6.
                                ni_smallYsub = (int)((g_IndrUnit[_IndrNo].Height - _szWrk.Height) / 2) - 2;
                            }

                            if (g_IndrUnit[_IndrNo].IndoorName.Length > 0)
                            {
                                // 室内機モデル
                                _szWrk = _g.MeasureString(g_IndrUnit[_IndrNo].IndoorName, g_fntX);
                                int _iYOutHeight = (int)_szWrk.Height;
                            }

                            if (g_IndrUnit[_IndrNo].Address.Length > 0)
                            {
                                // アドレス
                                _szWrk = _g.MeasureString(g_IndrUnit[_IndrNo].Address, g_fntX);
                                int _iYAdddHeight = (int)_szWrk.Height;
                            }

                            // 点検ログ No.1046
                            string str1 = "1.2.3";
                            _szWrk = _g.MeasureString(str1, g_fntX);
                            int w1 = g_IndrUnit[_IndrNo].Width;
                            int w2 = (int)(_szWrk.Width);
                            // 点検ログ No.1046

                            str1 = "1.2.3";
                            _szWrk = _g.MeasureString(str1, g_fntX);
                            int h1 = g_IndrUnit[_IndrNo].Height;
                            int h2 = (int)(_szWrk.Height);

                            // _IndrNo and _OutdrCnt advance only inside this branch. The next
                            // entry moves on to the next indoor unit only when g_RCUnit has
                            // elements.
                            if (g_RCUnit.Length > 0)
                            {
                                for (int li_c = 0; li_c < 2; li_c++)
                                {
                                    // Column _IndrNo of g_RCUnit must exist for each indoor unit
                                    // reached, because both controller slots are read.
                                    if (g_RCUnit[li_c, _IndrNo].RCType != 0)
                                    {
                                        if (li_c != 0)
                                        {
                                            int li_h = g_RCUnit[0, iR].Height * 2;
                                        }
                                    }
                                    if (g_RCUnit[li_c, _IndrNo].Text.Length > 0)
                                    {
                                        _szWrk = _g.MeasureString(g_RCUnit[li_c, _IndrNo].Text, g_fntX);
                                        // Offset that puts the controller text against the bottom
                                        // of its box: box height minus text height.
                                        ni_smallYsub = (int)(g_RCUnit[li_c, _IndrNo].Height - _szWrk.Height);
                                    }
                                    if (g_RCUnit[li_c, _IndrNo].RCTypeName.Length > 0)
                                    {
                                        _szWrk = _g.MeasureString(g_RCUnit[li_c, _IndrNo].RCTypeName, g_fntX);
                                    }
                                }
                                _IndrNo++;
                                _OutdrCnt++;
                            }
                        }
                    }
                }
                // Every box advances Y by the first box's height plus _BSPY, giving a fixed pitch.
                // Example: height 100 and _BSPY 2 put boxes at Y, Y+102 and Y+204.
                _TstartY += g_BranchBox[0].Height + _BSPY;
            }
        }

        /// <summary>
        /// Places and draws the two controller slots for every indoor unit. The first loop only
        /// sets Location on both slots, and the second reads those Locations back to draw, so the
        /// two passes must run in this order. g_RCUnit needs a column for each entry of g_IndrUnit.
        /// </summary>
        public void Draw_RCUnitW_ML()
        {
            int _Sub = gi_BiasX;
            int _YSub = gi_BiasY;
            int li_IndrBoxWidth = gi_IndrBoxWidth;
            int li_PHeight = gi_PHeight;
            int li_Pwidth = gi_Pwidth;
            int li_IndoorBoxSpace = gi_IndoorBoxSpace;
            int li_RCOfstX = gi_RCBiasX;

            int n_PicTopLeftX = 0;
            int n_PicTopLeftY = 0;

            int ln_Yoffset = 0;
            int ni_smallYsub = 0;

            SizeF _szWrk = new SizeF();

            for (int li_IndrUnit = 0; li_IndrUnit < g_IndrUnit.Length; li_IndrUnit++)
            {
                // All slots share one X, the sum of base, pipe width, indoor box width and
                // controller offset. Slot 0's Y is the top of the unit's row.
                n_PicTopLeftX = _Sub + li_Pwidth + li_IndrBoxWidth + li_RCOfstX;
                n_PicTopLeftY = _YSub + (li_PHeight * li_IndrUnit);

                g_RCUnit[0, li_IndrUnit].Location = new Point(n_PicTopLeftX, n_PicTopLeftY);       //TYPE 1 Setting

                //TYPE 2 control mode when register not exist TYPE2 control mode
                ln_Yoffset = li_PHeight + n_PicTopLeftY - li_IndoorBoxSpace - g_RCUnit[0, li_IndrUnit].Height;
                // Slot 1 is bottom-aligned in the row: row top + li_PHeight - li_IndoorBoxSpace -
                // slot 0's height. Example: _YSub 20, li_PHeight 60, unit 1, space 5 and height 15
                // give a row top of 80 and slot 1 at Y 120.
                g_RCUnit[1, li_IndrUnit].Location = new Point(n_PicTopLeftX, ln_Yoffset);

            }


            for (int li_IndrUnit = 0; li_IndrUnit < g_IndrUnit.Length; li_IndrUnit++)
            {
                if (g_RCUnit.Length > 0)
                {
                    for (int li_c = 0; li_c < 2; li_c++)
                    {
                        // Only slots with a non-zero RCType are drawn.
                        if (g_RCUnit[li_c, li_IndrUnit].RCType != 0)
                        {
                            n_PicTopLeftX = g_RCUnit[li_c, li_IndrUnit].Location.X;
                            n_PicTopLeftY = g_RCUnit[li_c, li_IndrUnit].Location.Y;

                            // Both slots are drawn with slot 0's width and their own height.
                            DXF_Rectangle(Bluepen[(int)enm_Bold.lbld1], n_PicTopLeftX, n_PicTopLeftY, g_RCUnit[0, li_IndrUnit].Width, g_RCUnit[li_c, li_IndrUnit].Height, false);

                            if (g_RCUnit[li_c, li_IndrUnit].Text.Length > 0)
                            {
                                _szWrk = _g.MeasureString(g_RCUnit[li_c, li_IndrUnit].Text, g_fntX);
                                // The label text sits at the bottom of the box: Y plus box height
                                // minus text height plus 1. The type name goes 3 below the top
                                // edge; both are 5 in from the left.
                                ni_smallYsub = (int)(g_RCUnit[li_c, li_IndrUnit].Height - _szWrk.Height);
                                DXF_MLTEXT(g_RCUnit[li_c, li_IndrUnit].Text, g_fntX, g_Brush, n_PicTopLeftX + 5, n_PicTopLeftY + ni_smallYsub + 1);
                            }
                            if (g_RCUnit[li_c, li_IndrUnit].RCTypeName.Length > 0)
                            {
                                _szWrk = _g.MeasureString(g_RCUnit[li_c, li_IndrUnit].RCTypeName, g_fntX);
                                DXF_MLTEXT(g_RCUnit[li_c, li_IndrUnit].RCTypeName, g_fntX, g_Brush, n_PicTopLeftX + 5, n_PicTopLeftY + 3);

                            }

                        }
                    }
                }
            }
        }
        #endregion

        #region DXF作成処理

        /// <summary>
        /// DXFレコードシーケンス番号の取得
        /// </summary>
        /// <returns></returns>
        private long get_DXFSeqNo()
        {
            // Pre-increments the shared counter, so each record gets a number one higher than the
            // last and the stored sequence follows the order of calls.
            gl_DXFSeqNo++;
            return gl_DXFSeqNo;
        }

        /// <summary>
        /// DXFパラメータの初期化
        /// </summary>
        private void init_DXFPara()
        {
            // Clears the four point slots and four data slots. Primitives fill only the slots they
            // use, so without this a line or text record would carry corners or strings from the
            // previous record. The shared arrays must hold at least four elements.
            for (int i = 0; i < 4; i++)
            {
                gd_PosX[i] = 0;
                gd_PosY[i] = 0;
                gs_Data[i] = "";
            }
        }

        /// <summary>
        /// 外部機の四角作成処理(DXF）
        /// </summary>
        private void DXF_Outdoor
        (
             int pi_PosX                //描画開始Ｘ座標
            , int pi_PosY                //描画開始Ｙ座標
            , int pi_Width               //描画幅
            , int pi_Height              //描画高さ
            , bool bDXF = true
        )
        {
            // With DXF mode off, the method returns before the screen branch too, so nothing is
            // drawn on _g either.
            if (!gb_DXFMode)
            {
                return;
            }

            init_DXFPara();
            // Corners go clockwise in screen terms (top-left, top-right, bottom-right,
            // bottom-left), with gi_DXF_Differ added to Y. Example: X 10, Y 20, width 30, height 5
            // and a shift of 0 give (10,20), (40,20), (40,25), (10,25).
            gd_PosX[0] = pi_PosX;
            gd_PosY[0] = pi_PosY + gi_DXF_Differ;
            gd_PosX[1] = gd_PosX[0] + pi_Width;
            gd_PosY[1] = gd_PosY[0];
            gd_PosX[2] = gd_PosX[1];
            gd_PosY[2] = gd_PosY[1] + pi_Height;
            gd_PosX[3] = gd_PosX[0];
            gd_PosY[3] = gd_PosY[2];

            //DXF用にY方向を反転
            for (int i = 0; i < 4; i++)
            {
                // Screen Y grows downward and DXF Y grows upward, so each Y is negated: the
                // example becomes Y -20, -20, -25, -25.
                gd_PosY[i] = -gd_PosY[i];
            }


            // With bDXF false, no row is written and get_DXFSeqNo is not called, so no sequence
            // number is used. The screen drawing below still runs.
            if (bDXF)
            {
                // T_DXF登録
                STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx
                                              , gs_Series
                                              , gi_WrngKind
                                              , get_DXFSeqNo()
                                              , 1
                                              , gd_PosX
                                              , gd_PosY
                                              , gs_Data);
            }
            //メディアが画面なら画面描画
            if (((Utils._Output_Media & (int)enm_Media.enmMedi_Display) != 0) || ((Utils._Output_Media & (int)enm_Media.enmMedi_Print) != 0))
            {
                // Screen drawing uses the original arguments, without gi_DXF_Differ or the flip,
                // and always the thin black pen.
                _g.DrawRectangle(Blackpen[(int)enm_Bold.lbld1], pi_PosX, pi_PosY, pi_Width, pi_Height);
            }
        }

        /// <summary>
        /// 外部機の四角作成処理(DXF）
        /// </summary>
        private void DXF_Outdoor_New
        (
             int pi_OutdrIdx           //外部機Index
            , int pi_PosX                //描画開始Ｘ座標
            , int pi_PosY                //描画開始Ｙ座標
            , int pi_Width               //描画幅
            , int pi_Height              //描画高さ
        )
        {
            // Builds and stores the same record as DXF_Outdoor, code 1, but always inserts it.
            if (!gb_DXFMode)
            {
                return;
            }

            init_DXFPara();
            gd_PosX[0] = pi_PosX;
            gd_PosY[0] = pi_PosY + gi_DXF_Differ;
            gd_PosX[1] = gd_PosX[0] + pi_Width;
            gd_PosY[1] = gd_PosY[0];
            gd_PosX[2] = gd_PosX[1];
            gd_PosY[2] = gd_PosY[1] + pi_Height;
            gd_PosX[3] = gd_PosX[0];
            gd_PosY[3] = gd_PosY[2];

            //DXF用にY方向を反転
            for (int i = 0; i < 4; i++)
            {
                gd_PosY[i] = -gd_PosY[i];
            }

            // T_DXF登録
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(
                                                  gs_OutdrIdx
                                                , gs_Series
                                                , gi_WrngKind
                                                , get_DXFSeqNo()
                                                , 1
                                                , gd_PosX
                                                , gd_PosY
                                                , gs_Data);

            //メディアが画面なら画面描画
            if (((Utils._Output_Media & (int)enm_Media.enmMedi_Display) != 0) || ((Utils._Output_Media & (int)enm_Media.enmMedi_Print) != 0))
            {
                _g.DrawRectangle(Blackpen[(int)enm_Bold.lbld1], pi_PosX, pi_PosY, pi_Width, pi_Height);
            }




        }

        /// <summary>
        /// 配管作成処理(DXF）
        /// </summary>
        private void DXF_Wiring
        (
             int pi_PosX1                //描画開始Ｘ座標
            , int pi_PosY1                //描画開始Ｙ座標
            , int pi_PosX2                //描画始点Ｘ座標
            , int pi_PosY2                //描画始点Ｙ座標
        )
        {
            // Stores a two-point line with record code 3 and empty data; nothing is drawn on
            // screen.
            if (!gb_DXFMode)
            {
                return;
            }

            init_DXFPara();
            gd_PosX[0] = pi_PosX1;
            // Both end points get the same gi_DXF_Differ shift as the rectangles, so lines and
            // boxes stay aligned in the DXF.
            gd_PosY[0] = pi_PosY1 + gi_DXF_Differ;
            gd_PosX[1] = pi_PosX2;
            gd_PosY[1] = pi_PosY2 + gi_DXF_Differ;


            //DXF用にY方向を反転
            for (int i = 0; i < 2; i++)
            {
                // Only the two used points are flipped; slots 2 and 3 stay 0 from init_DXFPara.
                gd_PosY[i] = -gd_PosY[i];
            }

            // T_DXF登録
            STC_GLB.mgo_Dba.Ins_T_DXF(
                                       gs_OutdrIdx
                                     , gs_Series
                                     , gi_WrngKind
                                     , get_DXFSeqNo()
                                     , 3
                                     , gd_PosX
                                     , gd_PosY
                                     , gs_Data);

        }

        /// <summary>
        /// 信号線作成処理(DXF）
        /// </summary>
        private void DXF_SignalLine
        (
             Pen pp_Color               //描画色
            , int pi_PosX1                //描画開始Ｘ座標
            , int pi_PosY1                //描画開始Ｙ座標
            , int pi_PosX2                //描画始点Ｘ座標
            , int pi_PosY2                //描画始点Ｙ座標
        )
        {
            // Two-point record with code 8. The pen colour is used only for the screen line and is
            // not stored.
            if (!gb_DXFMode)
            {
                return;
            }

            init_DXFPara();
            gd_PosX[0] = pi_PosX1;
            gd_PosY[0] = pi_PosY1 + gi_DXF_Differ;
            gd_PosX[1] = pi_PosX2;
            gd_PosY[1] = pi_PosY2 + gi_DXF_Differ;


            //DXF用にY方向を反転
            for (int i = 0; i < 2; i++)
            {
                gd_PosY[i] = -gd_PosY[i];
            }

            // T_DXF登録
            STC_GLB.mgo_Dba.Ins_T_DXF(
                                       gs_OutdrIdx
                                     , gs_Series
                                     , gi_WrngKind
                                     , get_DXFSeqNo()
                                     , 8
                                     , gd_PosX
                                     , gd_PosY
                                     , gs_Data);

            //メディアが画面なら画面描画
            if (((Utils._Output_Media & (int)enm_Media.enmMedi_Display) != 0) || ((Utils._Output_Media & (int)enm_Media.enmMedi_Print) != 0))
            {
                _g.DrawLine(pp_Color, pi_PosX1, pi_PosY1, pi_PosX2, pi_PosY2);
            }

        }

        /// <summary>
        /// 破線作成処理(DXF）
        /// </summary>
        private void DXF_DashLine
        (
             Pen pp_Color               //描画色
            , int pi_PosX1                //描画開始Ｘ座標
            , int pi_PosY1                //描画開始Ｙ座標
            , int pi_PosX2                //描画始点Ｘ座標
            , int pi_PosY2                //描画始点Ｙ座標
        )
        {
            // Same two-point record as DXF_SignalLine but with code 9. The screen line uses the
            // pen exactly as passed.
            if (!gb_DXFMode)
            {
                return;
            }

            init_DXFPara();
            gd_PosX[0] = pi_PosX1;
            gd_PosY[0] = pi_PosY1 + gi_DXF_Differ;
            gd_PosX[1] = pi_PosX2;
            gd_PosY[1] = pi_PosY2 + gi_DXF_Differ;


            //DXF用にY方向を反転
            for (int i = 0; i < 2; i++)
            {
                gd_PosY[i] = -gd_PosY[i];
            }

            // T_DXF登録
            STC_GLB.mgo_Dba.Ins_T_DXF(
                                       gs_OutdrIdx
                                     , gs_Series
                                     , gi_WrngKind
                                     , get_DXFSeqNo()
                                     , 9
                                     , gd_PosX
                                     , gd_PosY
                                     , gs_Data);

            //メディアが画面なら画面描画
            if (((Utils._Output_Media & (int)enm_Media.enmMedi_Display) != 0) || ((Utils._Output_Media & (int)enm_Media.enmMedi_Print) != 0))
            {
                _g.DrawLine(pp_Color, pi_PosX1, pi_PosY1, pi_PosX2, pi_PosY2);
            }

        }

        /// <summary>
        /// 四角線描画処理(DXF）
        /// </summary>
        private void DXF_Rectangle
        (
             Pen pp_Pen                //描画色
            , int pi_PosX                //描画開始Ｘ座標
            , int pi_PosY                //描画開始Ｙ座標
            , int pi_Width               //描画開始Ｙ座標距離
            , int pi_Height
            , bool pb_Dash
        )
        {
            if (!gb_DXFMode)
            {
                return;
            }

            init_DXFPara();
            gd_PosX[0] = pi_PosX;
            gd_PosY[0] = pi_PosY + gi_DXF_Differ;
            gd_PosX[1] = gd_PosX[0] + pi_Width;
            gd_PosY[1] = gd_PosY[0];
            gd_PosX[2] = gd_PosX[1];
            gd_PosY[2] = gd_PosY[1] + pi_Height;
            gd_PosX[3] = gd_PosX[0];
            gd_PosY[3] = gd_PosY[2];

            //DXF用にY方向を反転
            for (int i = 0; i < 4; i++)
            {
                gd_PosY[i] = -gd_PosY[i];
            }

            // pb_Dash selects the record code: 11 for dashed, 6 for solid. DXF_Indoor uses the
            // same 11 for its dashed case.
            if (pb_Dash)
            {
                // T_DXF登録
                STC_GLB.mgo_Dba.Ins_T_DXF(
                                           gs_OutdrIdx
                                         , gs_Series
                                         , gi_WrngKind
                                         , get_DXFSeqNo()
                                         , 11
                                         , gd_PosX
                                         , gd_PosY
                                         , gs_Data);
            }
            else
            {
                // T_DXF登録
                STC_GLB.mgo_Dba.Ins_T_DXF(
                                           gs_OutdrIdx
                                         , gs_Series
                                         , gi_WrngKind
                                         , get_DXFSeqNo()
                                         , 6
                                         , gd_PosX
                                         , gd_PosY
                                         , gs_Data);
            }

            //メディアが画面なら画面描画
            if (((Utils._Output_Media & (int)enm_Media.enmMedi_Display) != 0) || ((Utils._Output_Media & (int)enm_Media.enmMedi_Print) != 0))
            {
                // Unlike DXF_Outdoor and DXF_Indoor, the screen rectangle uses the caller's pen.
                _g.DrawRectangle(pp_Pen, pi_PosX, pi_PosY, pi_Width, pi_Height);
            }

        }

        /// <summary>
        /// 室内機の四角作成処理(DXF）
        /// </summary>
        private void DXF_Indoor
        (
             int pi_PosX                //描画開始Ｘ座標
            , int pi_PosY                //描画開始Ｙ座標
            , int pi_Width               //描画幅
            , int pi_Height              //描画高さ
            , bool pb_Dash               //破線表記指定
        )
        {
            // Same corner and flip steps as DXF_Rectangle, but the solid case stores code 2
            // instead of 6.
            if (!gb_DXFMode)
            {
                return;
            }

            init_DXFPara();
            gd_PosX[0] = pi_PosX;
            gd_PosY[0] = pi_PosY + gi_DXF_Differ;
            gd_PosX[1] = gd_PosX[0] + pi_Width;
            gd_PosY[1] = gd_PosY[0];
            gd_PosX[2] = gd_PosX[1];
            gd_PosY[2] = gd_PosY[1] + pi_Height;
            gd_PosX[3] = gd_PosX[0];
            gd_PosY[3] = gd_PosY[2];

            //DXF用にY方向を反転
            for (int i = 0; i < 4; i++)
            {
                gd_PosY[i] = -gd_PosY[i];
            }
            if (pb_Dash)
            {
                // T_DXF登録
                STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx
                                          , gs_Series
                                          , gi_WrngKind
                                          , get_DXFSeqNo()
                                          , 11
                                          , gd_PosX
                                          , gd_PosY
                                          , gs_Data);
            }
            else
            {
                // T_DXF登録
                STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx
                                          , gs_Series
                                          , gi_WrngKind
                                          , get_DXFSeqNo()
                                          , 2
                                          , gd_PosX
                                          , gd_PosY
                                          , gs_Data);
            }

            //メディアが画面なら画面描画
            if (((Utils._Output_Media & (int)enm_Media.enmMedi_Display) != 0) || ((Utils._Output_Media & (int)enm_Media.enmMedi_Print) != 0))
            {
                // The screen outline is always the thin black pen, whatever pb_Dash is.
                _g.DrawRectangle(Blackpen[(int)enm_Bold.lbld1], pi_PosX, pi_PosY, pi_Width, pi_Height);
            }

        }

        /// <summary>
        /// 室内機の四角作成処理(DXF）
        /// </summary>
        private void DXF_Indoor_New
        (
             int pi_OutdrIdx            //外部機Index
            , int pi_PosX                //描画開始Ｘ座標
            , int pi_PosY                //描画開始Ｙ座標
            , int pi_Width               //描画幅
            , int pi_Height              //描画高さ
            , bool pb_Dash               //破線表記　指定
        )
        {
            // Builds the same record and screen output as DXF_Indoor.
            if (!gb_DXFMode)
            {
                return;
            }


            init_DXFPara();
            gd_PosX[0] = pi_PosX;
            gd_PosY[0] = pi_PosY + gi_DXF_Differ;
            gd_PosX[1] = gd_PosX[0] + pi_Width;
            gd_PosY[1] = gd_PosY[0];
            gd_PosX[2] = gd_PosX[1];
            gd_PosY[2] = gd_PosY[1] + pi_Height;
            gd_PosX[3] = gd_PosX[0];
            gd_PosY[3] = gd_PosY[2];

            //DXF用にY方向を反転
            for (int i = 0; i < 4; i++)
            {
                gd_PosY[i] = -gd_PosY[i];
            }
            if (pb_Dash)
            {
                // T_DXF登録
                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx
                                                     , gs_Series
                                                     , gi_WrngKind
                                                     , get_DXFSeqNo()
                                                     , 11
                                                     , gd_PosX
                                                     , gd_PosY
                                                     , gs_Data);
            }
            else
            {
                // T_DXF登録
                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx
                                                     , gs_Series
                                                     , gi_WrngKind
                                                     , get_DXFSeqNo()
                                                     , 2
                                                     , gd_PosX
                                                     , gd_PosY
                                                     , gs_Data);
            }

            //メディアが画面なら画面描画
            if (((Utils._Output_Media & (int)enm_Media.enmMedi_Display) != 0) || ((Utils._Output_Media & (int)enm_Media.enmMedi_Print) != 0))
            {
                _g.DrawRectangle(Blackpen[(int)enm_Bold.lbld1], pi_PosX, pi_PosY, pi_Width, pi_Height);
            }

        }

        /// <summary>
        /// 文字描画処理(DXF）
        /// </summary>
        private void DXF_MLTEXT
        (
             string ps_Text                 //文字列
            , Font p_font                 //フォント
            , Brush p_brush                //プラシ
            , int pi_PosX                 //描画開始Ｘ座標
            , float pf_PosY                 //描画開始Ｙ座標
            , bool bDFX = true              //DXF作成有り
        )
        {
            //共通文字ありチェック
            if (ps_Text.Trim() == "")
            {
                return;
            }
            // Blank text has already returned above, before the mode check. A null ps_Text would
            // throw at Trim.
            if (!gb_DXFMode)
            {
                return;
            }

            init_DXFPara();

            // Text record: gs_Data[0] holds the string and gs_Data[1] holds half the measured
            // height, rounded to two places, as a string. Measuring needs _g even when only the
            // DXF is wanted.
            gs_Data[0] = ps_Text;
            SizeF _szWrk = _g.MeasureString(ps_Text, p_font);
            gs_Data[1] = Utils.RoundNumber((_szWrk.Height / 2), 2).ToString();

            gd_PosX[0] = pi_PosX;
            // The Y is rounded, negated and then shifted by -gi_DXF_Differ, which matches negating
            // Y + gi_DXF_Differ as the shapes do. Example: Y 12.5 with a shift of 100 stores
            // -112.5.
            gd_PosY[0] = -Utils.RoundNumber(pf_PosY, 2) - gi_DXF_Differ;

            // With bDFX false, nothing is stored and no sequence number is used, but the text is
            // still drawn on screen.
            if (bDFX)
            {
                // T_DXF登録
                STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx
                                          , gs_Series
                                          , gi_WrngKind
                                          , get_DXFSeqNo()
                                          , 7
                                          , gd_PosX
                                          , gd_PosY
                                          , gs_Data);
            }

            //メディアが画面なら画面描画
            if (((Utils._Output_Media & (int)enm_Media.enmMedi_Display) != 0) || ((Utils._Output_Media & (int)enm_Media.enmMedi_Print) != 0))
            {
                _g.DrawString(ps_Text, p_font, p_brush, pi_PosX, pf_PosY);
            }

        }

        /// <summary>
        /// 文字描画処理(DXF カラー指定)
        /// </summary>
        private void DXF_MLTEXT_COLOR
        (
             string ps_Text                 //文字列
            , Font p_font                 //フォント
            , Brush p_brush                //プラシ
            , int pi_PosX                 //描画開始Ｘ座標
            , float pf_PosY                 //描画開始Ｙ座標
            , int pi_Color                //表記Color
        )
        {
            //共通文字ありチェック
            if (ps_Text.Trim() == "")
            {
                return;
            }
            if (!gb_DXFMode)
            {
                return;
            }

            init_DXFPara();

            gs_Data[0] = ps_Text;
            SizeF _szWrk = _g.MeasureString(ps_Text, p_font);
            gs_Data[1] = Utils.RoundNumber((_szWrk.Height / 2), 2).ToString();

            gd_PosX[0] = pi_PosX;
            gd_PosY[0] = -Utils.RoundNumber(pf_PosY, 2) - gi_DXF_Differ;

            // gs_Data[2] carries the colour code and record code 14 marks the coloured-text form.
            // Unlike DXF_MLTEXT, there is no switch to skip the insert.
            gs_Data[2] = pi_Color.ToString();
            int recCode = 14;
            // T_DXF登録
            STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx
                                      , gs_Series
                                      , gi_WrngKind
                                      , get_DXFSeqNo()
                                      , recCode
                                      , gd_PosX
                                      , gd_PosY
                                      , gs_Data);

            //メディアが画面なら画面描画
            if (((Utils._Output_Media & (int)enm_Media.enmMedi_Display) != 0) || ((Utils._Output_Media & (int)enm_Media.enmMedi_Print) != 0))
            {
                Brush _brush;
                // Only White, Blue, Red, CYAN and Green have a case here, and White maps to the
                // black brush. Any other code is drawn black.
                switch (pi_Color)
                {
                    case (int)enm_LineColor.White:
                        _brush = g_BlackBrush;
                        break;

                    case (int)enm_LineColor.Blue:
                        _brush = g_BlueBrush;
                        break;

                    case (int)enm_LineColor.Red:
                        _brush = g_RedBrush;
                        break;

                    case (int)enm_LineColor.CYAN:
                        _brush = g_CyanBrush;
                        break;

                    case (int)enm_LineColor.Green:
                        _brush = g_GreenBrush;
                        break;

                    default:
                        _brush = g_BlackBrush;
                        break;

                }

                _g.DrawString(ps_Text, p_font, _brush, pi_PosX, pf_PosY);
            }

        }

        /// <summary>
        /// コントローラー配線作成処理(DXF カラー指定)
        /// </summary>
        private void DXF_Controller
        (
             int pi_PosX                //描画開始Ｘ座標
            , int pi_PosY                //描画開始Ｙ座標
            , int pi_Width               //描画幅
            , int pi_Height              //描画高さ
            , int pi_LineWidth = 1       //線幅指定
            , int pi_Color = 40        //描画色            = Color.Orange
        )
        {
            if (!gb_DXFMode)
            {
                return;
            }


            init_DXFPara();
            gd_PosX[0] = pi_PosX;
            gd_PosY[0] = pi_PosY + gi_DXF_Differ;
            gd_PosX[1] = gd_PosX[0] + pi_Width;
            gd_PosY[1] = gd_PosY[0];
            gd_PosX[2] = gd_PosX[1];
            gd_PosY[2] = gd_PosY[1] + pi_Height;
            gd_PosX[3] = gd_PosX[0];
            gd_PosY[3] = gd_PosY[2];

            //DXF用にY方向を反転
            for (int i = 0; i < 4; i++)
            {
                gd_PosY[i] = -gd_PosY[i];
            }
            // Controller box data: gs_Data[0] is the colour and gs_Data[1] the line width, stored
            // with code 12. DXF_NetConv stores the same two values one slot later, after its unit
            // name.
            gs_Data[0] = pi_Color.ToString();
            gs_Data[1] = pi_LineWidth.ToString();


            STC_GLB.mgo_Dba.Ins_T_DXF(
                                        gs_OutdrIdx
                                      , gs_Series
                                      , gi_WrngKind
                                      , get_DXFSeqNo()
                                      , 12
                                      , gd_PosX
                                      , gd_PosY
                                      , gs_Data);


            //メディアが画面なら画面描画
            if (((Utils._Output_Media & (int)enm_Media.enmMedi_Display) != 0) || ((Utils._Output_Media & (int)enm_Media.enmMedi_Print) != 0))
            {
                Pen _Pen;

                int _Wi = pi_LineWidth;

                // Widths outside 1 to Whitepen.Length fall back to 1, then _Wi - 1 indexes the
                // chosen pen array, so each pen array used needs at least Whitepen.Length entries.
                // Example: width 0 becomes 1 and picks index 0.
                if (_Wi < 1 || _Wi > Whitepen.Length)
                {
                    _Wi = 1;
                }

                // Colours without a case, such as CYAN and Yellow which DXF_WideLine handles, fall
                // to the black pen.
                switch (pi_Color)
                {
                    case (int)enm_LineColor.White:
                        _Pen = Whitepen[_Wi - 1];
                        break;

                    case (int)enm_LineColor.Black:
                        _Pen = Blackpen[_Wi - 1];
                        break;

                    case (int)enm_LineColor.Blue:
                        _Pen = Bluepen[_Wi - 1];
                        break;
                    case (int)enm_LineColor.Red:
                        _Pen = Redepen[_Wi - 1];
                        break;

                    case (int)enm_LineColor.Green:
                        _Pen = Greenpen[_Wi - 1];
                        break;
                    case (int)enm_LineColor.Orange:
                        _Pen = Orangepen[_Wi - 1];
                        break;

                    case (int)enm_LineColor.Magenta:
                        _Pen = Magentapen[_Wi - 1];
                        break;
                    case (int)enm_LineColor.Dark_gray:
                        _Pen = Dark_graypen[_Wi - 1];
                        break;

                    case (int)enm_LineColor.Light_gray:
                        _Pen = Light_graypen[_Wi - 1];
                        break;


                    default:
                        _Pen = Blackpen[_Wi - 1];

                        break;

                }

                _g.DrawRectangle(_Pen, pi_PosX, pi_PosY, pi_Width, pi_Height);

            }


        }

        /// <summary>
        /// コントローラー配線作成処理(DXF カラー指定)
        /// </summary>
        private void DXF_WideLine
                                (
             int pi_PosX1                //描画始点Ｘ座標
            , int pi_PosY1                //描画始点Ｙ座標
            , int pi_PosX2                //描画終点Ｘ座標
            , int pi_PosY2                //描画終点Ｙ座標
            , int pi_Color = 7		    // 7:白(占有歩地よりでない)
            , int pi_Width = 1		    // 線丸
            , bool pi_Dash = false	    // 破線なし

        )
        {
            if (!gb_DXFMode)
            {
                return;
            }

            init_DXFPara();
            gd_PosX[0] = pi_PosX1;
            gd_PosY[0] = pi_PosY1 + gi_DXF_Differ;
            gd_PosX[1] = pi_PosX2;
            gd_PosY[1] = pi_PosY2 + gi_DXF_Differ;


            //DXF用にY方向を反転
            for (int i = 0; i < 2; i++)
            {
                gd_PosY[i] = -gd_PosY[i];
            }
            // Line record with code 13: gs_Data holds the colour, the width and a dash flag of 1
            // or 0.
            gs_Data[0] = pi_Color.ToString();
            gs_Data[1] = pi_Width.ToString();
            gs_Data[2] = pi_Dash == true ? "1" : "0";

            STC_GLB.mgo_Dba.Ins_T_DXF(
                                        gs_OutdrIdx
                                      , gs_Series
                                      , gi_WrngKind
                                      , get_DXFSeqNo()
                                      , 13
                                      , gd_PosX
                                      , gd_PosY
                                      , gs_Data);

            //メディアが画面なら画面描画
            if (((Utils._Output_Media & (int)enm_Media.enmMedi_Display) != 0) || ((Utils._Output_Media & (int)enm_Media.enmMedi_Print) != 0))
            {
                Pen _Pen;

                int _Wi = pi_Width;

                if (_Wi < 1 || _Wi > Whitepen.Length)
                {
                    _Wi = 1;
                }

                // 二重線 配管径に合わせて　　2020/06/30
                _Wi = 2;

                // After the range check, _Wi is set to 2 regardless, so the screen always uses
                // index 1 of the pen arrays while the DXF record keeps pi_Width. Each pen array
                // therefore needs at least two entries.
                switch (pi_Color)
                {
                    case (int)enm_LineColor.White:
                        _Pen = Whitepen[_Wi - 1];
                        break;

                    case (int)enm_LineColor.Black:
                        _Pen = Blackpen[_Wi - 1];
                        break;

                    case (int)enm_LineColor.Blue:
                        _Pen = Bluepen[_Wi - 1];
                        break;
                    case (int)enm_LineColor.Red:
                        _Pen = Redepen[_Wi - 1];
                        break;

                    case (int)enm_LineColor.Green:
                        _Pen = Greenpen[_Wi - 1];
                        break;

                    case (int)enm_LineColor.CYAN:
                        _Pen = Cyanpen[_Wi - 1];
                        break;

                    case (int)enm_LineColor.Orange:
                        _Pen = Orangepen[_Wi - 1];
                        break;

                    case (int)enm_LineColor.Magenta:
                        _Pen = Magentapen[_Wi - 1];
                        break;

                    case (int)enm_LineColor.Dark_gray:
                        _Pen = Dark_graypen[_Wi - 1];
                        break;

                    case (int)enm_LineColor.Light_gray:
                        _Pen = Light_graypen[_Wi - 1];
                        break;

                    case (int)enm_LineColor.Yellow:
                        _Pen = yellowpen[_Wi - 1];
                        break;

                    default:
                        _Pen = Blackpen[_Wi - 1];
                        break;

                }

                // The pen comes from a shared array, so the DashStyle set here stays on that pen
                // object for any later draw that uses it.
                if (pi_Dash == false)
                {
                    _Pen.DashStyle = DashStyle.Solid;
                }
                else
                {
                    _Pen.DashStyle = DashStyle.Dash;
                }
                _g.DrawLine(_Pen, pi_PosX1, pi_PosY1, pi_PosX2, pi_PosY2);

            }


        }

        /// <summary>
        ///  NetworkConverter配線作成処理(DXF カラー指定)
        /// </summary>
        private void DXF_NetConv
        (
            int pi_NetConv_Index         //NetConverter Index
            , int pi_PosX                //描画開始Ｘ座標
            , int pi_PosY                //描画開始Ｙ座標
            , int pi_Width               //描画幅
            , int pi_Height             //描画高さ 
            , string ps_NetConv_UName   //NetConverterのユニット名
            , int pi_LineWidth = 1      //線幅指定
            , int pi_Color = 7        //線色指定   System.Drawing.Color.White

        )
        {
            // Stores a rectangle with code 15, carrying the unit name, colour and line width in
            // gs_Data slots 0 to 2. Nothing is drawn on screen.
            if (!gb_DXFMode)
            {
                return;
            }


            init_DXFPara();
            gd_PosX[0] = pi_PosX;
            gd_PosY[0] = pi_PosY + gi_DXF_Differ;
            gd_PosX[1] = gd_PosX[0] + pi_Width;
            gd_PosY[1] = gd_PosY[0];
            gd_PosX[2] = gd_PosX[1];
            gd_PosY[2] = gd_PosY[1] + pi_Height;
            gd_PosX[3] = gd_PosX[0];
            gd_PosY[3] = gd_PosY[2];

            //DXF用にY方向を反転
            for (int i = 0; i < 4; i++)
            {
                gd_PosY[i] = -gd_PosY[i];
            }
            gs_Data[0] = ps_NetConv_UName.ToString();
            gs_Data[1] = pi_Color.ToString();
            gs_Data[2] = pi_LineWidth.ToString();


            STC_GLB.mgo_Dba.Ins_T_DXF(
                                        gs_OutdrIdx
                                      , gs_Series
                                      , gi_WrngKind
                                      , get_DXFSeqNo()
                                      , 15
                                      , gd_PosX
                                      , gd_PosY
                                      , gs_Data);

        }

        #endregion

    }
}
