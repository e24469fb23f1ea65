/*
 * Draws the refrigerant piping diagram onto the shared Graphics _g. Indoor units are laid out
 * along one axis and their branching stages ("dan") along the other. Modes 0 and 2 put units on
 * rows and stages on columns, and also write lines, headers and branch pieces to DXF; modes 1 and
 * 3 swap the axes and draw on screen only. Only modes 0 and 1 add diameter, model and length
 * labels. Each layout makes two passes: the first walks every unit from its own stage down to
 * stage 0, drawing its pipe runs, recording header placement and flagging in SPInfo where a branch
 * piece is needed; the second walks stages outermost-first and units last-to-first, drawing the
 * flagged pieces, headers and labels from what the first pass stored.
 */
using NewVRF.CustomTool;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Drawing.Text;

// Built into the design program (010_NewVRF/NewVRF.csproj): the suite's DrawPiping.Draw_Piping_J.
namespace NewVRF.Modure
{
    public partial class DrawPiping
    {
        /// <summary>
        /// Every grid point is BiasX + Pwidth*column and BiasY + PHeight*row. The pipe entry edge
        /// sits one step beyond maxD; for example, BiasX 20, Pwidth 100 and maxD 3 put the entry at
        /// x = 20 + 100*4 = 420. Returns maxD, including any header step.
        /// </summary>
        public int Draw_Piping_J()
        {
            int maxD = 0;
            // Endpoints of the current segment, reused for every line; each piece of a stage sets
            // the ones it needs before drawing.
            int st_x = 0;
            int end_x = 0;
            int st_y = 0;
            int end_y = 0;
            // HDFlag counts the conditions for a branch piece at the current unit and stage. It is
            // set to 1 for a plain run, cleared when the next outer group has no units behind this
            // one, and raised by one group condition; SPInfo is flagged only at 2.
            int HDFlag = 0;
            // Marks that this stage's first run ends at a header nozzle, so a run along the header
            // line and the header record must follow.
            bool HeaderFlag = false;
            int neworder = 0;           //在集液管当前单元方向画管路时，集液管的阶数
            int order = 0;              //在集液管当前单元方向画管路时，管路的阶数

            // Both preparation steps run before maxD is taken and before anything is drawn.
            Engine_Treatment(false);

            // 集液管对应处理
            HeaderCorrespondence();

            // Every pipe segment in both layouts is drawn with this one pen.
            Pen myPen = Bluepen[2];
            // 最大段数
            maxD = getMaxMinDan(0, g_IndrUnit[0], g_dtViwIndr.Count);
            // firstmax keeps the stage maximum before the header step is added; the second passes
            // loop stages only up to it, while the entry edge uses maxD.
            int firstmax = maxD;
            // last dan has Header.
            if (HasHeader(g_IndrUnit[0], g_dtViwIndr.Count))
            {
                // Reserves one extra step for the header; a deepest stage of 3 plus a header gives
                // maxD 4, putting the entry at column 5.
                maxD += 1;
            }
            // 输出类型
            if (g_DrawMode == 0 || g_DrawMode == 2)
            {
                // 每个室内机
                for (int i = 0; i < g_dtViwIndr.Count; i++)
                {
                    // 对分歧管组管理[G-NO]初始化
                    g_IndrUnit[i].initSPInfo();
                    // CurrentDan is this unit's own, outermost stage. Stages are walked from it
                    // inward to 0, and each stage draws up to two pieces of the unit's path.
                    int curDan = g_IndrUnit[i].CurrentDan;
                    for (int j = curDan; j >= 0; j--)
                    {
                        HDFlag = 0;
                        HeaderFlag = false;
                        // -99 marks "no run at this stage"; the draw below is guarded by st_x > 0.
                        // Every run of unit i in this pass lies on its row y = BiasY + PHeight*i.
                        st_x = -99;
                        st_y = gi_BiasY + gi_PHeight * i;
                        end_y = st_y;
                        // At the unit's own stage the pipe starts at the entry edge (column
                        // maxD+1). It runs to column j, or stops at the header nozzle when the
                        // unit has a header.
                        if (j == curDan)
                        {
                            if (g_IndrUnit[i].HdrInfo == 0)
                            {
                                // Example: maxD 3 and j 1 give a run from column 4 to column 1.
                                st_x = gi_BiasX + gi_Pwidth * (maxD + 1);
                                end_x = gi_BiasX + gi_Pwidth * j;
                            }
                            else
                            {
                                HeaderFlag = true;
                                // i - order is the row of the header line. neworder moves the
                                // nozzle one nozzle pitch per step; with Pwidth 100, j 1, neworder
                                // 2 and HNzlX 10, the run ends 20 units short of column 2.
                                order = getOrderofGroup(g_IndrUnit[i], j);
                                neworder = get_realHeaderOrder(g_IndrUnit[i], j, g_IndrUnit[i].HdrInfo);
                                st_x = gi_BiasX + gi_Pwidth * (maxD + 1);
                                end_x = gi_BiasX + gi_Pwidth * (j + 1) - gi_HNzlX * neworder;
                            }
                            // At its own stage the unit registers its own model code (Hol) for the
                            // stage. Every other stage is registered with zero here and recomputed
                            // in the second pass where a branch piece is drawn. Series is set
                            // before each call.
                            _TtlIndrModelCD indoor;
                            indoor = new _TtlIndrModelCD();
                            indoor.Hol = g_IndrUnit[i].INDR_ModelCD;
                            indoor.Ver = 0.0;
                            g_IndrUnit[i].Series = gs_Series;
                            g_IndrUnit[i].IndoorTotalModelCode(j, indoor);
                        }
                        else
                        {
                            // 次Gr
                            if (g_IndrUnit[i].DanGrNo[j + 1] == i + 1 || g_IndrUnit[i].DanGrNo[j + 1] == 0)
                            {
                                if (j + 1 != 0)
                                {
                                    // At an inner stage, a one-column run from column j+1 back to
                                    // column j is drawn only when the unit heads its group at the
                                    // next outer stage (group number i+1) or has no group there
                                    // (0).
                                    st_x = gi_BiasX + gi_Pwidth * (j + 1);
                                    end_x = st_x - gi_Pwidth;
                                }
                            }
                            _TtlIndrModelCD indoor;
                            indoor = new _TtlIndrModelCD();
                            indoor.Hol = 0.0;
                            indoor.Ver = 0.0;
                            g_IndrUnit[i].Series = gs_Series;
                            g_IndrUnit[i].IndoorTotalModelCode(j, indoor);
                        }
                        // Only stages that set a start point draw their run, on screen and as a
                        // DXF pipe.
                        if (st_x > 0)
                        {
                            _g.DrawLine(myPen, st_x, st_y, end_x, end_y);
                            DXF_Pipe(st_x, st_y, end_x, end_y, false);
                            if (HeaderFlag)
                            {
                                // The second run lies on the header line: row i - order, moved
                                // down by neworder nozzle pitches, from column j out to the nozzle
                                // x reached by the first run. The vertical link joining the two is
                                // drawn further below.
                                end_y = gi_BiasY + gi_PHeight * (i - order) + gi_HNzlY * neworder;
                                st_y = end_y;
                                st_x = gi_BiasX + gi_Pwidth * j;
                                _g.DrawLine(myPen, st_x, st_y, end_x, end_y);
                                DXF_Pipe(st_x, st_y, end_x, end_y, false);
                                // The header is recorded only for the nozzle at order 0. Its image
                                // is drawn in the second pass by the unit that heads the group.
                                if (neworder == 0)
                                {
                                    _HeaderPosInfo hpinfo;
                                    hpinfo = new _HeaderPosInfo();
                                    // HdrInfo is a 1-based header type and 0 means none. It picks
                                    // the vertical image and height at HdrInfo-1, while the width
                                    // comes from slot 0. The box sits left of the column-j point,
                                    // centred on the nozzle line by half a nozzle pitch.
                                    hpinfo.HdrImg = g_HdrImageV[g_IndrUnit[i].HdrInfo - 1];
                                    hpinfo.X = st_x - gi_HderWidth[0];
                                    hpinfo.Y = st_y - gi_HNzlY / 2;
                                    hpinfo.width = gi_HderWidth[0];
                                    hpinfo.height = gi_HderHeight[g_IndrUnit[i].HdrInfo - 1];
                                    g_IndrUnit[i].HeaderPosInfo = hpinfo;
                                    DXF_Header(st_x - gi_HderWidth[0], st_y - gi_HNzlY / 2, gi_HderWidth[0], gi_HderHeight[g_IndrUnit[i].HdrInfo - 1]);
                                    // Only mode 0 adds labels; mode 2 keeps the lines and the
                                    // header without text.
                                    if (g_DrawMode == 0)
                                    {
                                        // 集管示方径
                                        double remodec = Calc_SumIndoorModelCD(g_IndrUnit[i], j);
                                        // The header model and connection sizes come from the
                                        // header type and the summed indoor model code for this
                                        // stage.
                                        _PipeDia PD = Make_Header_PipeDia(g_IndrUnit[i].HdrInfo, remodec);

                                        SizeF mdlRct = _g.MeasureString(PD.SP_Model, g_fntX);
                                        // The model text sits below the header, ending one eighth
                                        // of a column to the right of the inlet point (tx + width
                                        // = st_x + Pwidth/8).
                                        int tx = st_x + gi_Pwidth / 8 - (int)mdlRct.Width;

                                        _g.DrawString(PD.SP_Model, g_fntX, g_Brush, tx, st_y + gi_HderHeight[g_IndrUnit[i].HdrInfo - 1] + 2);
                                        DXF_MLTEXT(PD.SP_Model, g_fntX, g_Brush, tx, (st_y + gi_HderHeight[g_IndrUnit[i].HdrInfo - 1] + 2));
                                        // 集管開口径
                                        string bsd = PD.Dia_Liquid + "x" + PD.Dia_Gas;
                                        mdlRct = _g.MeasureString(bsd, g_fntX);
                                        // The liquid x gas size label is placed up and to the left
                                        // of the inlet point, its measured width and height
                                        // subtracted, with a 2-unit gap.
                                        int bpt_x = st_x - (int)mdlRct.Width;
                                        int bpt_y = st_y - (int)mdlRct.Height;
                                        _g.DrawString(bsd, g_fntPP, g_Brush, bpt_x - 2, bpt_y - 2);

                                        DXF_MLTEXT(bsd, g_fntPP, g_Brush, bpt_x - 2, bpt_y - 2);

                                        // The label's right end and top are stored with the header
                                        // model for stage j before disp_PCLength is called.
                                        PD.X = bpt_x + (int)mdlRct.Width;
                                        PD.Y = bpt_y;
                                        g_IndrUnit[i].Set_HeaderModel(j, PD);

                                        // 显示干管和支管长度
                                        disp_PCLength(i, j);
                                    }
                                }
                            }
                            else
                            {
                                // Without a header the stage may need a branch piece, so the flag
                                // starts at 1. It is cancelled when the next outer stage has a
                                // group with no units behind this one.
                                HDFlag = 1;
                                if (g_IndrUnit[i].DanGrNo.Count > j + 1 && g_IndrUnit[i].DanGrNo[j + 1] != 0 && !HasBehindUnit_ThisGr(g_IndrUnit[i], j + 1))
                                {
                                    HDFlag = 0;
                                }
                            }
                        }
                        // The second piece of the stage is the vertical link at column j from this
                        // row up to the previous unit's row; -99 again means none.
                        st_y = -99;
                        st_x = gi_BiasX + gi_Pwidth * j;
                        end_x = st_x;
                        // When the unit's own stage is 0, every unit after the first joins the row
                        // above at column 0.
                        if (curDan == 0)
                        {
                            if (i != 0)
                            {
                                st_y = gi_BiasY + gi_PHeight * i;
                                end_y = gi_BiasY + gi_PHeight * (i - 1);
                            }
                        }
                        else
                        {
                            // Otherwise a link is drawn only where stage j belongs to a group
                            // headed by another unit, meaning a group number that is neither i+1
                            // nor 0.
                            if (g_IndrUnit[i].DanGrNo[j] != i + 1 && g_IndrUnit[i].DanGrNo[j] != 0)
                            {
                                if (g_IndrUnit[i].HdrInfo == 0)
                                {
                                    if (i != 0)
                                    {
                                        st_y = gi_BiasY + gi_PHeight * i;
                                        end_y = gi_BiasY + gi_PHeight * (i - 1);
                                    }
                                }
                                else
                                {
                                    // With a header, the own-stage link runs vertically at the
                                    // nozzle x, from this row to the nozzle's y on the header
                                    // line, joining the two runs drawn above.
                                    if (j == curDan)
                                    {
                                        order = getOrderofGroup(g_IndrUnit[i], j);
                                        neworder = get_realHeaderOrder(g_IndrUnit[i], j, g_IndrUnit[i].HdrInfo);
                                        st_x = gi_BiasX + gi_Pwidth * (j + 1) - gi_HNzlX * neworder;
                                        end_x = st_x;
                                        st_y = gi_BiasY + gi_PHeight * i;
                                        end_y = gi_BiasY + gi_PHeight * (i - order) + gi_HNzlY * neworder;//Header的Y坐标加上管路的位置
                                    }
                                    else
                                    {
                                        bool drawMode = true;
                                        // On the stage just inside the own stage, the link to the
                                        // previous row is left out when the outer group has no
                                        // units behind this one and is not headed by this unit.
                                        if (g_IndrUnit[i].DanGrNo.Count > j + 1 && j + 1 == curDan && !HasBehindUnit_ThisGr(g_IndrUnit[i], j + 1) && g_IndrUnit[i].DanGrNo[j + 1] != g_IndrUnit[i].index + 1)
                                        {
                                            drawMode = false;
                                        }
                                        if (drawMode)
                                        {
                                            st_y = gi_BiasY + gi_PHeight * i;
                                            end_y = gi_BiasY + gi_PHeight * (i - 1);
                                        }

                                    }
                                }
                            }
                        }
                        if (st_y > 0)
                        {
                            _g.DrawLine(myPen, st_x, st_y, end_x, end_y);
                            DXF_Pipe(st_x, st_y, end_x, end_y, false);

                        }
                        if (HDFlag > 0)
                        {
                            // 如果Row内的主管没有Unit，则需要有分支管
                            // 對分歧管組管理[G-NO]設定定
                            if (i + 1 < g_dtViwIndr.Count)
                            {
                                // One more condition completes the flag, checked only when a next
                                // unit exists: this unit heads the stage-j group, or the next
                                // unit's stage-j group is not i+2. The last unit therefore gets no
                                // flag from this step.
                                if (g_IndrUnit[i].DanGrNo.Count > j && g_IndrUnit[i].DanGrNo[j] == i + 1)
                                {
                                    HDFlag = HDFlag + 1;
                                }
                                else if (g_IndrUnit[i + 1].DanGrNo.Count > j && g_IndrUnit[i + 1].DanGrNo[j] != i + 2)
                                {
                                    HDFlag = HDFlag + 1;
                                }
                            }
                            if (HDFlag > 1)
                            {
                                // Tells the second pass to draw a branch piece at unit i, stage j.
                                // Example: unit 2 heads group 3 at stage j, so HDFlag goes 1 → 2
                                // and the piece is set.
                                g_IndrUnit[i].SPInfo[j] = 1;
                            }
                        }
                    }
                }
                string sChangeSide = "";
                // The second pass runs stages from firstmax down to 0 and units from last to
                // first. A unit is skipped at stages beyond the length of its own group list.
                for (int j = firstmax; j >= 0; j--)
                {
                    for (int i = g_dtViwIndr.Count - 1; i >= 0; i--)
                    {
                        int dansu = 0;
                        dansu = g_IndrUnit[i].DanGrNo.Count;
                        if (j < dansu)
                        {
                            if (g_IndrUnit[i].SPInfo[j] != 0)
                            {
                                // 対象室内機総合モデル
                                _TtlIndrModelCD indoor = Calc_TotalIndoorModelCD(i, j);
                                // The zero placeholder from the first pass is replaced by the
                                // total that Calc_TotalIndoorModelCD gives for this unit and
                                // stage.
                                g_IndrUnit[i].Series = gs_Series;
                                g_IndrUnit[i].IndoorTotalModelCode(j, indoor);
                                // Draw SP
                                st_x = gi_BiasX + gi_Pwidth * j;
                                st_y = gi_BiasY + gi_PHeight * i;
                                // The branch image is centred on the grid point, 2 units higher on
                                // screen, and scaled to a gi_SPwidth square. The DXF copy uses the
                                // same centre without that shift.
                                _g.DrawImage(g_SPImage, st_x - g_SPImage.Width / 2, st_y - g_SPImage.Height / 2 - 2, gi_SPwidth, gi_SPwidth);
                                DXF_SP(st_x - g_SPImage.Width / 2, st_y - g_SPImage.Height / 2, gi_SPwidth, gi_SPwidth);
                                if (g_DrawMode == 0)
                                {
                                    if (g_IndrUnit[i].PipeDiameter.Count > j)
                                    {
                                        // Slot 2 of the stage's diameter entry holds the branch
                                        // model name written beside the piece; the DXF text uses
                                        // its own offset.
                                        string sp_pp = g_IndrUnit[i].PipeDiameter[j][2].SP_Model;

                                        _g.DrawString(sp_pp, g_fntX, g_Brush, st_x + 2, st_y + 5);
                                        DXF_MLTEXT(sp_pp, g_fntX, g_Brush, st_x + 5, st_y + 10);
                                    }
                                }
                            }

                            // 集管描画
                            if (g_IndrUnit[i].HdrInfo != 0)
                            {
                                // The header image recorded in the first pass is drawn at the
                                // unit's outermost stage, only when that stage's group is headed
                                // by this unit.
                                if (j == dansu - 1)
                                {
                                    if (g_IndrUnit[i].HeaderPosInfo.HdrImg != null)
                                    {
                                        if (g_IndrUnit[i].DanGrNo[dansu - 1] == i + 1)
                                        {
                                            _g.DrawImage(g_IndrUnit[i].HeaderPosInfo.HdrImg, g_IndrUnit[i].HeaderPosInfo.X, g_IndrUnit[i].HeaderPosInfo.Y, g_IndrUnit[i].HeaderPosInfo.width, g_IndrUnit[i].HeaderPosInfo.height);
                                        }
                                    }
                                }
                            }
                            if (g_DrawMode == 0)
                            {
                                // 画管路口径时加入所有管路长度
                                if (j == (dansu - 1))
                                {
                                    // At the unit's outermost stage, the inlet size from slot 0 is
                                    // written just above the row, ending at the entry edge (column
                                    // maxD+1).
                                    if (g_IndrUnit[i].PipeDiameter.Count > j)
                                    {
                                        sChangeSide = g_IndrUnit[i].PipeDiameter[j][0].Dia_Liquid + "x";
                                        sChangeSide = sChangeSide + g_IndrUnit[i].PipeDiameter[j][0].Dia_Gas;
                                        SizeF mSF = _g.MeasureString(sChangeSide, g_fntX);
                                        int tx = gi_BiasX + gi_Pwidth * (maxD + 1);
                                        tx = tx - (int)mSF.Width;
                                        int ty = gi_BiasY + gi_PHeight * i;
                                        ty = ty - (int)mSF.Height;
                                        _g.DrawString(sChangeSide, g_fntPP, g_Brush, tx - 2, ty - 2);

                                        DXF_MLTEXT(sChangeSide, g_fntPP, g_Brush, tx - 2, ty - 2);

                                        Point pt;
                                        pt = new Point();
                                        // The entry-edge x and the label top are stored on the
                                        // unit before disp_CurrentPPLength(i) runs.
                                        pt.X = gi_BiasX + gi_Pwidth * (maxD + 1);
                                        pt.Y = ty;
                                        g_IndrUnit[i].PipePosXY = pt;
                                        disp_CurrentPPLength(i);
                                    }
                                }
                                //当前室内机该列有管路口径时
                                if (g_IndrUnit[i].SPInfo[j] != 0 && g_IndrUnit[i].PipeDiameter.Count > j)
                                {
                                    // At a flagged branch piece, slot 2's liquid x gas size is
                                    // written up and left of the branch point. Slot 0 then records
                                    // the label's right end and top before disp_PCLength(i, j)
                                    // runs.
                                    int tx = gi_BiasX + gi_Pwidth * j;
                                    int ty = gi_BiasY + gi_PHeight * i;
                                    SizeF mSF;
                                    // 管路口径描画坐标处理[管路口径尺寸定義]
                                    if (g_IndrUnit[i].DanGrNo[j] == g_IndrUnit[i].index + 1)
                                    {
                                        sChangeSide = g_IndrUnit[i].PipeDiameter[j][2].Dia_Liquid + "x";
                                        sChangeSide = sChangeSide + g_IndrUnit[i].PipeDiameter[j][2].Dia_Gas;
                                        mSF = _g.MeasureString(sChangeSide, g_fntX);
                                        tx = tx - (int)mSF.Width;

                                        ty = ty - (int)mSF.Height;
                                        _g.DrawString(sChangeSide, g_fntPP, g_Brush, tx - 2, ty - 2);

                                        DXF_MLTEXT(sChangeSide, g_fntPP, g_Brush, tx - 2, ty - 2);
                                    }
                                    else
                                    {
                                        sChangeSide = g_IndrUnit[i].PipeDiameter[j][2].Dia_Liquid + "x";
                                        sChangeSide = sChangeSide + g_IndrUnit[i].PipeDiameter[j][2].Dia_Gas;
                                        mSF = _g.MeasureString(sChangeSide, g_fntX);
                                        tx = tx - (int)mSF.Width;

                                        ty = ty - (int)mSF.Height;
                                        _g.DrawString(sChangeSide, g_fntPP, g_Brush, tx - 2, ty - 2);

                                        DXF_MLTEXT(sChangeSide, g_fntPP, g_Brush, tx - 2, ty - 2);

                                    }
                                    g_IndrUnit[i].PipeDiameter[j][0].X = tx + (int)mSF.Width;
                                    g_IndrUnit[i].PipeDiameter[j][0].Y = ty;
                                    // 显示干管和支管长度
                                    disp_PCLength(i, j);
                                }
                            }
                        }
                    }
                }
            }
            else if (g_DrawMode == 1 || g_DrawMode == 3)
            {
                // 每个室内机
                for (int i = 0; i < g_dtViwIndr.Count; i++)
                {
                    // 对分歧管组管理[G-NO]初始化
                    g_IndrUnit[i].initSPInfo();
                    // In modes 1 and 3 the layout is transposed: unit i is column x = BiasX +
                    // Pwidth*i, stage j is row y = BiasY + PHeight*j, and the entry edge is row
                    // maxD+1. The rules otherwise match the first layout, and nothing is written
                    // to DXF.
                    int curDan = g_IndrUnit[i].CurrentDan;
                    for (int j = curDan; j >= 0; j--)
                    {
                        HDFlag = 0;
                        HeaderFlag = false;
                        st_y = -99;
                        // -99 marks "no run", guarded by st_y > 0; every run of unit i in this
                        // pass lies on its column.
                        st_x = gi_BiasX + gi_Pwidth * i;
                        end_x = st_x;

                        if (j == curDan)
                        {
                            if (g_IndrUnit[i].HdrInfo == 0)
                            {
                                st_y = gi_BiasY + gi_PHeight * (maxD + 1);
                                end_y = gi_BiasY + gi_PHeight * j;
                            }
                            else
                            {
                                HeaderFlag = true;
                                order = getOrderofGroup(g_IndrUnit[i], j);
                                neworder = get_realHeaderOrder(g_IndrUnit[i], j, g_IndrUnit[i].HdrInfo);
                                st_y = gi_BiasY + gi_PHeight * (maxD + 1);
                                // With a header, the vertical run stops neworder nozzle pitches
                                // short of row j+1.
                                end_y = gi_BiasY + gi_PHeight * (j + 1) - gi_HNzlY * neworder;
                            }
                            _TtlIndrModelCD indoor;
                            indoor = new _TtlIndrModelCD();
                            indoor.Hol = g_IndrUnit[i].INDR_ModelCD;
                            indoor.Ver = 0.0;
                            g_IndrUnit[i].Series = gs_Series;
                            g_IndrUnit[i].IndoorTotalModelCode(j, indoor);
                        }
                        else
                        {
                            // 次Gr线绘制
                            if (g_IndrUnit[i].DanGrNo[j + 1] == i + 1 || g_IndrUnit[i].DanGrNo[j + 1] == 0)
                            {
                                if (j + 1 != 0)
                                {
                                    st_y = gi_BiasY + gi_PHeight * (j + 1);
                                    end_y = st_y - gi_PHeight;
                                }
                            }
                            _TtlIndrModelCD indoor;
                            indoor = new _TtlIndrModelCD();
                            indoor.Hol = 0.0;
                            indoor.Ver = 0.0;
                            g_IndrUnit[i].Series = gs_Series;
                            g_IndrUnit[i].IndoorTotalModelCode(j, indoor);
                        }
                        if (st_y > 0)
                        {
                            _g.DrawLine(myPen, st_x, st_y, end_x, end_y);
                            if (HeaderFlag)
                            {
                                // 画管路
                                end_x = gi_BiasX + gi_Pwidth * (i - order) + gi_HNzlX * neworder;
                                // The second run lies on the header line at column i - order,
                                // moved right by neworder pitches, from row j to the nozzle y
                                // reached by the first run.
                                st_x = end_x;
                                st_y = gi_BiasY + gi_PHeight * j;
                                _g.DrawLine(myPen, st_x, st_y, end_x, end_y);

                                // 画集管及集管口径
                                if (neworder == 0)//集管
                                {
                                    _HeaderPosInfo hpinfo;
                                    hpinfo = new _HeaderPosInfo();
                                    // Here the horizontal header image is used. The width comes
                                    // from the header type and the height from slot 0, the reverse
                                    // of the first layout; the box sits above the row-j point,
                                    // centred on the nozzle by half a pitch.
                                    hpinfo.HdrImg = g_HdrImageH[g_IndrUnit[i].HdrInfo - 1];
                                    hpinfo.X = st_x - gi_HNzlX / 2;
                                    hpinfo.Y = st_y - gi_HderHeight[0];
                                    hpinfo.width = gi_HderWidth[g_IndrUnit[i].HdrInfo - 1];
                                    hpinfo.height = gi_HderHeight[0];
                                    g_IndrUnit[i].HeaderPosInfo = hpinfo;

                                    // Only mode 1 adds labels, and no DXF header is emitted in
                                    // this layout.
                                    if (g_DrawMode == 1)
                                    {
                                        // Header示方径
                                        double remodec = Calc_SumIndoorModelCD(g_IndrUnit[i], j);
                                        _PipeDia PD = Make_Header_PipeDia(g_IndrUnit[i].HdrInfo, remodec);

                                        SizeF mdlRct = _g.MeasureString(PD.SP_Model, g_fntX);
                                        // The model text sits above the header box, starting at
                                        // the inlet x.
                                        _g.DrawString(PD.SP_Model, g_fntX, g_Brush, st_x, st_y - gi_HderHeight[0] - (int)mdlRct.Height);

                                        // Header开口径
                                        string bsd = PD.Dia_Liquid + "x" + PD.Dia_Gas;
                                        mdlRct = _g.MeasureString(bsd, g_fntX);
                                        // The size label goes up and left of the inlet point with
                                        // a 1-unit horizontal gap. Its right end and top are then
                                        // stored with the header model for stage j.
                                        int bpt_x = st_x - (int)mdlRct.Width;
                                        int bpt_y = st_y - (int)mdlRct.Height;
                                        _g.DrawString(bsd, g_fntPP, g_Brush, bpt_x - 1, bpt_y - 2);

                                        PD.X = bpt_x + (int)mdlRct.Width;
                                        PD.Y = bpt_y;
                                        g_IndrUnit[i].Set_HeaderModel(j, PD);

                                        // 显示干管和支管长度
                                        disp_PCLength(i, j);
                                    }
                                }
                            }
                            else
                            {
                                // Same branch-piece rule as the first layout: start at 1, cancel
                                // when the next outer group has no units behind this one.
                                HDFlag = 1;
                                if (g_IndrUnit[i].DanGrNo.Count > j + 1 && g_IndrUnit[i].DanGrNo[j + 1] != 0 && !HasBehindUnit_ThisGr(g_IndrUnit[i], j + 1))
                                {
                                    HDFlag = 0;
                                }
                            }
                        }

                        // The stage's second piece is a horizontal link along row j, from this
                        // column to the previous unit's column; -99 means none.
                        st_x = -99;
                        st_y = gi_BiasY + gi_PHeight * j;
                        end_y = st_y;

                        if (curDan == 0)
                        {
                            if (i != 0)
                            {
                                st_x = gi_BiasX + gi_Pwidth * i;
                                end_x = gi_BiasX + gi_Pwidth * (i - 1);
                            }
                        }
                        else
                        {
                            if (g_IndrUnit[i].DanGrNo[j] != i + 1 && g_IndrUnit[i].DanGrNo[j] != 0)
                            {
                                if (g_IndrUnit[i].HdrInfo == 0)
                                {
                                    if (i != 0)
                                    {
                                        st_x = gi_BiasX + gi_Pwidth * i;
                                        end_x = gi_BiasX + gi_Pwidth * (i - 1);
                                    }
                                }
                                else
                                {
                                    if (j == curDan)
                                    {
                                        order = getOrderofGroup(g_IndrUnit[i], j);
                                        neworder = get_realHeaderOrder(g_IndrUnit[i], j, g_IndrUnit[i].HdrInfo);
                                        // With a header, the own-stage link runs horizontally at
                                        // the nozzle's y, from this column to the nozzle's x on
                                        // the header line.
                                        st_y = gi_BiasY + gi_PHeight * (j + 1) - gi_HNzlY * neworder;
                                        end_y = st_y;
                                        st_x = gi_BiasX + gi_Pwidth * i;
                                        end_x = gi_BiasX + gi_Pwidth * (i - order) + gi_HNzlX * neworder;
                                    }
                                    else
                                    {
                                        bool drawMode = true;
                                        // Same rule as the first layout for dropping the link on
                                        // the stage just inside the own stage.
                                        if (g_IndrUnit[i].DanGrNo.Count > j + 1 && j + 1 == curDan && !HasBehindUnit_ThisGr(g_IndrUnit[i], j + 1) && g_IndrUnit[i].DanGrNo[j + 1] != g_IndrUnit[i].index + 1)
                                        {
                                            drawMode = false;
                                        }
                                        if (drawMode)
                                        {
                                            st_x = gi_BiasX + gi_Pwidth * i;
                                            end_x = gi_BiasX + gi_Pwidth * (i - 1);
                                        }

                                    }
                                }
                            }
                        }
                        if (st_x > 0)
                        {
                            _g.DrawLine(myPen, st_x, st_y, end_x, end_y);
                        }
                        // Flags a branch piece by the same next-unit conditions as the first
                        // layout.
                        if (HDFlag > 0)
                        {
                            // 如果Row内的主管没有Unit，则需要有分支管
                            // 對分歧管組管理[G-NO]設定定
                            if (i + 1 < g_dtViwIndr.Count)
                            {
                                if (g_IndrUnit[i].DanGrNo.Count > j && g_IndrUnit[i].DanGrNo[j] == i + 1)
                                {
                                    HDFlag = HDFlag + 1;
                                }
                                else if (g_IndrUnit[i + 1].DanGrNo.Count > j && g_IndrUnit[i + 1].DanGrNo[j] != i + 2)
                                {
                                    HDFlag = HDFlag + 1;
                                }
                            }
                            if (HDFlag > 1)
                            {
                                g_IndrUnit[i].SPInfo[j] = 1;
                            }
                        }
                    }
                }
                string sChangeSide = "";
                for (int j = firstmax; j >= 0; j--)
                {
                    for (int i = g_dtViwIndr.Count - 1; i >= 0; i--)
                    {
                        int dansu = 0;
                        dansu = g_IndrUnit[i].DanGrNo.Count;
                        if (j < dansu)
                        {
                            // In this layout only the value 1 in SPInfo draws a branch piece.
                            if (g_IndrUnit[i].SPInfo[j] == 1)
                            {
                                // 対象室内機総合モデル
                                _TtlIndrModelCD indoor = Calc_TotalIndoorModelCD(i, j);
                                g_IndrUnit[i].Series = gs_Series;
                                g_IndrUnit[i].IndoorTotalModelCode(j, indoor);
                                // Draw SP
                                st_x = gi_BiasX + gi_Pwidth * i;
                                st_y = gi_BiasY + gi_PHeight * j;
                                _g.DrawImage(g_SPImage, st_x - g_SPImage.Width / 2, st_y - g_SPImage.Height / 2 - 2, gi_SPwidth, gi_SPwidth);
                                if (g_DrawMode == 1)
                                {
                                    // The branch model name from slot 2 is written beside the
                                    // piece.
                                    string sp_pp = g_IndrUnit[i].PipeDiameter[j][2].SP_Model;
                                    _g.DrawString(sp_pp, g_fntX, g_Brush, st_x + 2, st_y + 5);
                                }
                            }

                            // 集管描画
                            if (g_IndrUnit[i].HdrInfo != 0)
                            {
                                if (j == dansu - 1)
                                {
                                    if (g_IndrUnit[i].HeaderPosInfo.HdrImg != null)
                                    {
                                        if (g_IndrUnit[i].DanGrNo[dansu - 1] == i + 1)
                                        {
                                            _g.DrawImage(g_IndrUnit[i].HeaderPosInfo.HdrImg, g_IndrUnit[i].HeaderPosInfo.X, g_IndrUnit[i].HeaderPosInfo.Y, g_IndrUnit[i].HeaderPosInfo.width, g_IndrUnit[i].HeaderPosInfo.height);
                                        }
                                    }
                                }
                            }
                            if (g_DrawMode == 1)
                            {
                                // At the unit's outermost stage, the inlet size from slot 0 is
                                // written left of the unit's column and above the entry row
                                // maxD+1. That point is stored for disp_CurrentPPLength.
                                if (j == (dansu - 1))
                                {
                                    sChangeSide = g_IndrUnit[i].PipeDiameter[j][0].Dia_Liquid + "x";
                                    sChangeSide = sChangeSide + g_IndrUnit[i].PipeDiameter[j][0].Dia_Gas;
                                    SizeF mSF = _g.MeasureString(sChangeSide, g_fntX);
                                    int tx = gi_BiasX + gi_Pwidth * i;
                                    tx = tx - (int)mSF.Width;
                                    int ty = gi_BiasY + gi_PHeight * (maxD + 1);
                                    ty = ty - (int)mSF.Height;
                                    _g.DrawString(sChangeSide, g_fntPP, g_Brush, tx - 1, ty - 2);
                                    //文字的定位信息
                                    Point pt;
                                    pt = new Point();
                                    pt.X = gi_BiasX + gi_Pwidth * i;
                                    pt.Y = ty;
                                    g_IndrUnit[i].PipePosXY = pt;

                                    // 显示干管和支管长度
                                    disp_CurrentPPLength(i);
                                }

                                // At flagged branch pieces, slot 2's size goes up and left of the
                                // point, and slot 0 keeps the label's right end and top for
                                // disp_PCLength.
                                if (g_IndrUnit[i].SPInfo[j] == 1)
                                {
                                    int tx = gi_BiasX + gi_Pwidth * i;
                                    int ty = gi_BiasY + gi_PHeight * j;
                                    SizeF mSF;
                                    if (g_IndrUnit[i].DanGrNo[j] == g_IndrUnit[i].index + 1)
                                    {
                                        sChangeSide = g_IndrUnit[i].PipeDiameter[j][2].Dia_Liquid + "x";
                                        sChangeSide = sChangeSide + g_IndrUnit[i].PipeDiameter[j][2].Dia_Gas;
                                        mSF = _g.MeasureString(sChangeSide, g_fntX);
                                        tx = tx - (int)mSF.Width;

                                        ty = ty - (int)mSF.Height;
                                        _g.DrawString(sChangeSide, g_fntPP, g_Brush, tx - 1, ty - 2);
                                    }
                                    else
                                    {
                                        sChangeSide = g_IndrUnit[i].PipeDiameter[j][2].Dia_Liquid + "x";
                                        sChangeSide = sChangeSide + g_IndrUnit[i].PipeDiameter[j][2].Dia_Gas;
                                        mSF = _g.MeasureString(sChangeSide, g_fntX);
                                        tx = tx - (int)mSF.Width;

                                        ty = ty - (int)mSF.Height;
                                        _g.DrawString(sChangeSide, g_fntPP, g_Brush, tx - 1, ty - 2);
                                    }
                                    g_IndrUnit[i].PipeDiameter[j][0].X = tx + (int)mSF.Width;//文字定位信息
                                    g_IndrUnit[i].PipeDiameter[j][0].Y = ty;
                                    disp_PCLength(i, j);
                                }

                            }
                        }
                    }
                }
            }
            // The returned value includes the header step added near the start, not just the stage
            // maximum.
            return maxD;
        }
    }
}
