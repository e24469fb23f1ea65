/*
 * Draws a piping diagram onto the graphics surface _g from the per-unit data in g_IndrUnit, and
 * returns the column count used for the layout. It first calls Engine_Treatment(false) and
 * HeaderCorrespondence() to prepare the unit data, then works in two passes. The first pass draws
 * the connecting lines and header segments for each unit and each dan. While doing so it fills
 * SPInfo, HeaderPosInfo and the header model on each unit. The second pass reads those values to
 * place SP images, header images and diameter labels, and sets PipePosXY and the label anchors
 * before calling disp_PCLength and disp_CurrentPPLength. Modes 0 and 2 lay dans along X and units
 * along Y, and also write DXF. Modes 1 and 3 swap the axes and write no DXF. Modes 0 and 1 add
 * text labels.
 */
using Inst_Draw.CustomTool;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Inst_Draw.Module
{
    public partial class DrawPiping
    {
        /// <summary>
        /// 배관 출력 제어기
        /// </summary>
        /// <returns>출력 갯수</returns>
        public int Draw_Piping_J()
        {
            // 각 원 별 직각 출력 갯수 Index
            int mi_Xmax = 0;
            // Despite the names, in the mode 0/2 branch mi_iY and mi_iY2 hold X coordinates, and
            // mi_iY1 and mi_iYMax hold Y coordinates. They are passed as DrawLine(x1, y1, x2, y2).
            // The mode 1/3 branch reuses the same variables in the same argument positions but
            // fills them with transposed values.
            int mi_iX = 0;
            int mi_iY = 0;
            int mi_iYMax = 0;
            int mi_iyMax = 0;
            int mi_ixMax = 0;
            int mi_iY1 = 0;
            int mi_iY2 = 0;
            // Set only when the outermost dan of a unit has a header. It makes the second header
            // segment and, for nozzle order 0, the header image and labels follow the first line.
            bool mb_flag = false;
            // mi_DraRow and mi_iDn are set in the header branches and then read by later header
            // code of the same dan. Their values carry over between iterations, but they are used
            // only after being set in the same dan.
            int mi_DraRow = 0;
            int mi_iDn = 0;
            // Acts as a small counter. It becomes 1 when a plain line (no header) was drawn for
            // this dan, and a value above 1 after the neighbour checks marks an SP point for this
            // dan.
            int mi_ifirst = 0;

            // 원본 데이터를 각 열별로 가공방법 호출
            // true = flare사양, false = 용접사양
            Engine_Treatment(false);

            // Header 원본 실내기 series를 받는다.
            HeaderCorrespondence();
            // 배관의 규격 칼라를 결정

            Pen gp_BluePen = Bluepen[2];

            // getMaxMinDan is evaluated on unit 0 across all units. mi_maxDan keeps the value
            // before the header column is added, and it bounds the dan loop of the second pass.
            mi_Xmax = getMaxMinDan(0, g_IndrUnit[0], g_dtViwIndr.Count);
            int mi_maxDan = mi_Xmax;

            // 각각의 외부 헤더 여부
            if (HasHeader(g_IndrUnit[0], g_dtViwIndr.Count))
            {
                // When a header exists, one more column is reserved, so the main line start at
                // column mi_Xmax + 1 moves one column outward. The returned value also includes
                // this extra column.
                mi_Xmax = mi_Xmax + 1;
            }

            // Modes 0 and 2 place dan columns along X and unit rows along Y, and mirror every line
            // to DXF. Only mode 0 draws text. A mode outside 0 to 3 draws nothing and simply
            // returns mi_Xmax.
            if (g_DrawMode == 0 || g_DrawMode == 2)
            {
                for (int i = 0; i < g_dtViwIndr.Count; i++)
                {
                    // SPInfo is cleared here before this loop sets SPInfo[d]. The second pass
                    // relies on these values, so the loop must finish for every unit first.
                    g_IndrUnit[i].initSPInfo();
                    int i_max_dan = g_IndrUnit[i].CurrentDan;
                    // Walks from the outermost dan inward. The outermost dan draws the main line
                    // from the start column, and each inner dan draws one column further toward
                    // column 0.
                    for (int d = i_max_dan; d >= 0; d--)//단수
                    {
                        mi_ifirst = 0;
                        mb_flag = false;
                        // -99 is a sentinel meaning no horizontal line. A line is drawn only when
                        // mi_iY > 0, so a computed coordinate of zero or less is skipped as well.
                        mi_iY = -99;
                        // Every line of unit i sits on row Y = gi_BiasY + gi_PHeight * i. For
                        // example, with gi_BiasY 30 and gi_PHeight 50, unit 2 sits at Y 130.
                        mi_iY1 = gi_BiasY + gi_PHeight * i;
                        mi_iYMax = mi_iY1;
                        if (d == i_max_dan)
                        {
                            // 헤더 없는 출력일 경우
                            if (g_IndrUnit[i].HdrInfo == 0)
                            {
                                // Without a header, the main line runs from the start column to
                                // the column of this dan. For example, with gi_BiasX 40, gi_Pwidth
                                // 100, mi_Xmax 3 and d 2, it runs from X 440 to X 240.
                                mi_iY = gi_BiasX + gi_Pwidth * (mi_Xmax + 1);
                                mi_iY2 = gi_BiasX + gi_Pwidth * (d);
                            }
                            else
                            {
                                // Header가 있는 출력일 경우 
                                mb_flag = true;
                                // Gets the unit's row offset inside its group and the order of its
                                // header nozzle. These values shift both the line end and the
                                // header segment.
                                mi_DraRow = getOrderofGroup(g_IndrUnit[i], d);
                                mi_iDn = get_realHeaderOrder(g_IndrUnit[i], d, g_IndrUnit[i].HdrInfo);

                                mi_iY = gi_BiasX + gi_Pwidth * (mi_Xmax + 1);
                                // With a header, the line stops one column further out, minus one
                                // nozzle step per nozzle order. For example, with gi_BiasX 40,
                                // gi_Pwidth 100, d 2, gi_HNzlX 10 and mi_iDn 1, the end is 40 +
                                // 300 - 10 = 330.
                                mi_iY2 = gi_BiasX + gi_Pwidth * (d + 1) - gi_HNzlX * (mi_iDn);
                            }

                            // Total모델명 도출
                            _TtlIndrModelCD stcTtlMdl;
                            stcTtlMdl = new _TtlIndrModelCD();
                            // Only the outermost dan passes the unit's own INDR_ModelCD as Hol.
                            // Inner dans pass Hol 0, and the second pass later replaces both
                            // values with Calc_TotalIndoorModelCD.
                            stcTtlMdl.Hol = g_IndrUnit[i].INDR_ModelCD;
                            stcTtlMdl.Ver = 0;
                            g_IndrUnit[i].Series = gs_Series;
                            g_IndrUnit[i].IndoorTotalModelCode(d, stcTtlMdl);
                        }
                        else
                        {
                            // An inner dan gets a horizontal segment only when the dan beyond it
                            // belongs to this unit's own group number (i + 1) or to no group (0).
                            // Otherwise mi_iY stays -99 and no horizontal line is drawn.
                            if (g_IndrUnit[i].DanGrNo[d + 1] == (i + 1) || g_IndrUnit[i].DanGrNo[d + 1] == 0)
                            {
                                if (d + 1 != 0)
                                {
                                    mi_iY = gi_BiasX + gi_Pwidth * (d + 1);
                                    // The segment spans exactly one column, from column d + 1 back
                                    // to column d.
                                    mi_iY2 = mi_iY - gi_Pwidth;
                                }
                            }

                            // Total모델명 도출
                            _TtlIndrModelCD stcTtlMdl;
                            stcTtlMdl = new _TtlIndrModelCD();
                            stcTtlMdl.Hol = 0;
                            stcTtlMdl.Ver = 0;
                            g_IndrUnit[i].Series = gs_Series;
                            g_IndrUnit[i].IndoorTotalModelCode(d, stcTtlMdl);
                        }
                        // X축 선 출력
                        if (mi_iY > 0)
                        {
                            // The same coordinates go to the screen and to DXF_Pipe, so both
                            // outputs match line for line.
                            _g.DrawLine(gp_BluePen, mi_iY, mi_iY1, mi_iY2, mi_iY1);
                            DXF_Pipe(mi_iY, mi_iY1, mi_iY2, mi_iY1, false);
                            if (mb_flag)
                            {
                                //RENEW 수정 *기본적으로 헤더의 Dan의 시작점에서 반대 방향으로 출력하기에 기능 수정
                                mi_iYMax = gi_BiasY + gi_PHeight * (i - mi_DraRow) + gi_HNzlY * (mi_iDn);
                                mi_iY1 = mi_iYMax;
                                // The header segment runs from column d to the nozzle X still held
                                // in mi_iY2. This joins the header to the end of the first line.
                                mi_iY = gi_BiasX + gi_Pwidth * d;

                                _g.DrawLine(gp_BluePen, mi_iY, mi_iY1, mi_iY2, mi_iYMax);
                                DXF_Pipe(mi_iY, mi_iY1, mi_iY2, mi_iYMax, false);
                                // Only the nozzle with order 0 records the header image and
                                // labels, so each header is placed once even though several units
                                // connect to it.
                                if (mi_iDn == 0)
                                {
                                    // Header이미지 출력 위치 정보
                                    _HeaderPosInfo HdPs;
                                    HdPs = new _HeaderPosInfo();
                                    // HdrInfo is used as a 1-based index into g_HdrImageV and
                                    // gi_HderHeight, while the width always comes from
                                    // gi_HderWidth[0]. A value of 0 means no header and never
                                    // reaches this line.
                                    HdPs.HdrImg = g_HdrImageV[g_IndrUnit[i].HdrInfo - 1];
                                    // Places the image's right edge on column d and centres it
                                    // vertically on the nozzle offset line at mi_iY1.
                                    HdPs.X = mi_iY - gi_HderWidth[0];
                                    //RENEW 수정 *수직 혹은 수평 방향이냐에 따라 좌표가 다르게 출력
                                    HdPs.Y = mi_iY1 - (gi_HNzlY / 2);
                                    HdPs.width = gi_HderWidth[0];
                                    HdPs.height = gi_HderHeight[g_IndrUnit[i].HdrInfo - 1];
                                    // The screen image is stored here and drawn in the second
                                    // pass, after all lines. The DXF header, by contrast, is
                                    // written immediately below.
                                    g_IndrUnit[i].HeaderPosInfo = HdPs;
                                    DXF_Header(mi_iY - gi_HderWidth[0], mi_iY1 - (gi_HNzlY / 2), gi_HderWidth[0], gi_HderHeight[g_IndrUnit[i].HdrInfo - 1]);
                                    if (g_DrawMode == 0)
                                    {
                                        // Header의 Model명 출력
                                        double SchCd = Calc_SumIndoorModelCD(g_IndrUnit[i], d);

                                        _PipeDia thisHdPipeDia = Make_Header_PipeDia(g_IndrUnit[i].HdrInfo, SchCd);

                                        SizeF mize = _g.MeasureString(thisHdPipeDia.SP_Model, g_fntX);

                                        // The model label's right edge is aligned at mi_iY +
                                        // gi_Pwidth / 8, and the label is placed two pixels below
                                        // the header's bottom.
                                        int nHdrPipe_X = mi_iY + gi_Pwidth / 8 - (int)mize.Width;

                                        _g.DrawString(thisHdPipeDia.SP_Model, g_fntX, g_Brush, nHdrPipe_X, mi_iY1 + gi_HderHeight[g_IndrUnit[i].HdrInfo - 1] + 2);
                                        DXF_MLTEXT(thisHdPipeDia.SP_Model, g_fntX, g_Brush, nHdrPipe_X, mi_iY1 + gi_HderHeight[g_IndrUnit[i].HdrInfo - 1] + 2);

                                        // Make Modle 배관의 가변 생성

                                        string retStr = thisHdPipeDia.Dia_Liquid + "x" + thisHdPipeDia.Dia_Gas;
                                        // The size is measured with g_fntX, but the text is drawn
                                        // with g_fntPP. The offsets therefore follow g_fntX's
                                        // size, and the label sits to the left of and above the
                                        // point (mi_iY, mi_iY1).
                                        mize = _g.MeasureString(retStr, g_fntX);
                                        int nHeader_X = mi_iY - (int)mize.Width;
                                        int mnHeader_y = mi_iY1 - (int)mize.Height;
                                        // Header 배관 정보 출력
                                        _g.DrawString(retStr, g_fntPP, g_Brush, nHeader_X - 2, mnHeader_y - 2);
                                        DXF_MLTEXT(retStr, g_fntPP, g_Brush, nHeader_X - 2, mnHeader_y - 2);
                                        // X is set to nHeader_X + width, which equals mi_iY (the
                                        // label's right edge), and Y is the label's top.
                                        // Set_HeaderModel stores this before disp_PCLength reads
                                        // the unit's data.
                                        thisHdPipeDia.X = nHeader_X + (int)mize.Width;
                                        thisHdPipeDia.Y = mnHeader_y;
                                        //(x+width, y)
                                        g_IndrUnit[i].Set_HeaderModel(d, thisHdPipeDia);

                                        //Header의 Pipe 길이 출력
                                        disp_PCLength(i, d);
                                    }
                                }
                            }
                            // 배관 y축 길이 부분
                            else
                            {
                                // A plain line was drawn, so this dan is a candidate SP point.
                                mi_ifirst = 1;
                                // The candidate is dropped when the next dan is owned by a group
                                // but HasBehindUnit_ThisGr finds no unit behind it in that group.
                                if (g_IndrUnit[i].DanGrNo.Count > (d + 1) && g_IndrUnit[i].DanGrNo[d + 1] != 0 && !HasBehindUnit_ThisGr(g_IndrUnit[i], d + 1))
                                {
                                    mi_ifirst = 0;
                                }
                            }
                        }
                        // Y축 선 출력을 위한 "지속출력" 선 처리 parameter 생성
                        mi_iY1 = -99;
                        // The vertical link of dan d always runs at the X of column d.
                        mi_iY = gi_BiasX + gi_Pwidth * d;
                        mi_iY2 = mi_iY;
                        // A unit with a single dan links its row to the previous unit's row; unit
                        // 0 has nothing above it. For example, unit 2 joins Y 130 to Y 80 with the
                        // values shown above.
                        if (i_max_dan == 0)
                        {
                            if (i != 0)
                            {
                                mi_iY1 = gi_BiasY + gi_PHeight * i;
                                mi_iYMax = gi_BiasY + gi_PHeight * (i - 1);
                            }
                        }
                        else
                        {
                            // A vertical link is needed only when dan d belongs to another unit's
                            // group, meaning its group number is neither 0 nor i + 1.
                            if (g_IndrUnit[i].DanGrNo[d] != (i + 1) && g_IndrUnit[i].DanGrNo[d] != 0)
                            {
                                if (g_IndrUnit[i].HdrInfo == 0)
                                {

                                    if (i != 0)
                                    {
                                        mi_iY1 = gi_BiasY + gi_PHeight * i;
                                        mi_iYMax = gi_BiasY + gi_PHeight * (i - 1);
                                    }
                                }
                                else
                                {
                                    //배관 출력을 하기전 출력 줄 수와 열(Column)수를 확인하여 배치하여 출력하여야 하며
                                    //헤더바이패스의 컨덱싱의 경우 헤더바이패스의 행의 시작 부분을 출력하지 않도록 제어하여야 한다
                                    if (d == i_max_dan)
                                    {
                                        // At the outermost dan of a header unit, the vertical link
                                        // starts at the nozzle X instead of at the column X.
                                        mi_DraRow = getOrderofGroup(g_IndrUnit[i], d);
                                        mi_iDn = get_realHeaderOrder(g_IndrUnit[i], d, g_IndrUnit[i].HdrInfo);

                                        mi_iY = gi_BiasX + gi_Pwidth * (d + 1) - gi_HNzlX * (mi_iDn);
                                        mi_iY2 = mi_iY;
                                        mi_iY1 = gi_BiasY + gi_PHeight * i;
                                        // The link runs from this unit's row up to the same group
                                        // row and nozzle offset used by the header segment, so the
                                        // two lines meet.
                                        mi_iYMax = gi_BiasY + gi_PHeight * (i - mi_DraRow) + gi_HNzlY * (mi_iDn);
                                    }
                                    else
                                    {
                                        // aveBuilding becomes false only when all of these hold:
                                        // the next dan is the outermost one, HasBehindUnit_ThisGr
                                        // finds no unit behind it, and its group number is not
                                        // this unit's index + 1. In that case the row-to-row link
                                        // is skipped.
                                        bool aveBuilding = true;
                                        if (g_IndrUnit[i].DanGrNo.Count > (d + 1))
                                        {
                                            if ((d + 1) == (i_max_dan))
                                            {
                                                if ((!HasBehindUnit_ThisGr(g_IndrUnit[i], d + 1)))
                                                {
                                                    if ((g_IndrUnit[i].DanGrNo[d + 1] != (g_IndrUnit[i].index + 1)))
                                                    {
                                                        aveBuilding = false;
                                                    }
                                                }
                                            }
                                        }
                                        if (aveBuilding)
                                        {
                                            mi_iY1 = gi_BiasY + gi_PHeight * i;
                                            mi_iYMax = gi_BiasY + gi_PHeight * (i - 1);
                                        }
                                    }
                                }
                            }
                        }
                        // Y축 선 출력
                        if (mi_iY1 > 0)
                        {
                            // Drawn only when a start row was chosen above. mi_iY1 keeps its -99
                            // sentinel otherwise.
                            _g.DrawLine(gp_BluePen, mi_iY, mi_iY1, mi_iY2, mi_iYMax);
                            DXF_Pipe(mi_iY, mi_iY1, mi_iY2, mi_iYMax, false);
                        }
                        // SPInfo가 +1이 되는 조건
                        if (mi_ifirst > 0)
                        {
                            // The last unit has no following unit, so it can never get an SP
                            // point.
                            if (i + 1 < g_dtViwIndr.Count)
                            {
                                // First route to an SP point: this unit owns the group at dan d.
                                // For example, unit index 2 with DanGrNo[d] equal to 3.
                                if (g_IndrUnit[i].DanGrNo.Count > d && g_IndrUnit[i].DanGrNo[d] == (i + 1))
                                {
                                    mi_ifirst = mi_ifirst + 1;
                                }
                                else if (g_IndrUnit[i + 1].DanGrNo.Count > d && g_IndrUnit[i + 1].DanGrNo[d] != (i + 2))
                                {
                                    mi_ifirst = mi_ifirst + 1;
                                }
                            }

                            if (mi_ifirst > 1)
                            {
                                // SPInfo[d] is set only here. The second pass uses it to choose
                                // where SP images and branch diameters go.
                                g_IndrUnit[i].SPInfo[d] = 1;
                            }
                        }
                    }
                }

                // System Pipe 개체 형성코드 및 배관 직경 출력 부분출력
                // 배관 size 출력
                string ms_Dia = "";

                // The second pass walks dans from mi_maxDan (excluding the header column) down to
                // 0, and units from last to first.
                for (int p = mi_maxDan; p >= 0; p--)
                {
                    for (int i = g_dtViwIndr.Count - 1; i >= 0; i--)
                    {
                        int nMaxAmount = g_IndrUnit[i].DanGrNo.Count;

                        // Units with fewer dans are skipped for this p, which keeps the SPInfo and
                        // DanGrNo indexes in range.
                        if (p < nMaxAmount)
                        {
                            if (g_IndrUnit[i].SPInfo[p] != 0)
                            {
                                _TtlIndrModelCD stcTtlMdl;
                                // Calc_TotalIndoorModelCD replaces the model code that the first
                                // pass set for this dan.
                                stcTtlMdl = Calc_TotalIndoorModelCD(i, p);

                                g_IndrUnit[i].Series = gs_Series;
                                g_IndrUnit[i].IndoorTotalModelCode(p, stcTtlMdl);


                                mi_iX = gi_BiasX + gi_Pwidth * p;
                                mi_iY1 = gi_BiasY + gi_PHeight * i;
                                // The image is centred using g_SPImage's own size but drawn at
                                // gi_SPwidth square. The screen copy is raised 2 pixels, and the
                                // DXF copy is not.
                                _g.DrawImage(g_SPImage, mi_iX - g_SPImage.Width / 2, mi_iY1 - g_SPImage.Height / 2 - 2, gi_SPwidth, gi_SPwidth);
                                DXF_SP(mi_iX - g_SPImage.Width / 2, mi_iY1 - g_SPImage.Height / 2, gi_SPwidth, gi_SPwidth);

                                if (g_DrawMode == 0)
                                {
                                    // Model명 출력
                                    if (g_IndrUnit[i].PipeDiameter.Count > p)
                                    {
                                        // Index 2 of PipeDiameter[p] supplies SP model names and
                                        // branch diameters, while index 0 supplies the main-line
                                        // diameter.
                                        string sResult = g_IndrUnit[i].PipeDiameter[p][2].SP_Model;
                                        _g.DrawString(sResult, g_fntX, g_Brush, mi_iX + 2, mi_iY1 + 5);
                                        // The DXF text uses a larger offset (+5, +10) than the
                                        // screen text (+2, +5).
                                        DXF_MLTEXT(sResult, g_fntX, g_Brush, mi_iX + 5, mi_iY1 + 10);
                                    }
                                }
                            }

                            // Header 이미지 출력
                            if (g_IndrUnit[i].HdrInfo != 0)
                            {
                                // The single & evaluates both operands. The header image is drawn
                                // only at the unit's last dan, only if the first pass stored one,
                                // and only for the unit that owns that group.
                                if ((p == (nMaxAmount - 1)) & (g_IndrUnit[i].HeaderPosInfo.HdrImg != null))
                                {
                                    if (g_IndrUnit[i].DanGrNo[nMaxAmount - 1] == (i + 1))
                                    {
                                        // The image is drawn now, after the first pass's lines, so
                                        // it lies on top of them.
                                        _g.DrawImage(g_IndrUnit[i].HeaderPosInfo.HdrImg, g_IndrUnit[i].HeaderPosInfo.X,
                                            g_IndrUnit[i].HeaderPosInfo.Y, g_IndrUnit[i].HeaderPosInfo.width, g_IndrUnit[i].HeaderPosInfo.height);
                                    }
                                }
                            }
                            if (g_DrawMode == 0)
                            {
                                // 연결배관 최대값 출력
                                if (p == nMaxAmount - 1)
                                {
                                    if (g_IndrUnit[i].PipeDiameter.Count > p)
                                    {
                                        // The main-line diameter label is shown once per unit, at
                                        // its last dan.
                                        ms_Dia = g_IndrUnit[i].PipeDiameter[p][0].Dia_Liquid + "x";
                                        ms_Dia = ms_Dia + g_IndrUnit[i].PipeDiameter[p][0].Dia_Gas;

                                        SizeF mize = _g.MeasureString(ms_Dia, g_fntX);

                                        // The label's right edge is aligned with the main line's
                                        // start column (mi_Xmax + 1), just above the unit's row.
                                        mi_iX = gi_BiasX + gi_Pwidth * (mi_Xmax + 1);
                                        mi_ixMax = mi_iX - (int)mize.Width;

                                        mi_iyMax = gi_BiasY + gi_PHeight * i;
                                        mi_iyMax = mi_iyMax - (int)mize.Height;

                                        _g.DrawString(ms_Dia, g_fntPP, g_Brush, mi_ixMax - 2, mi_iyMax - 2);

                                        DXF_MLTEXT(ms_Dia, g_fntPP, g_Brush, mi_ixMax - 2, mi_iyMax - 2);
                                        Point mpCtr;
                                        mpCtr = new Point();

                                        mpCtr.X = gi_BiasX + gi_Pwidth * (mi_Xmax + 1);
                                        mpCtr.Y = mi_iyMax;
                                        // PipePosXY is set before disp_CurrentPPLength(i) is
                                        // called for this unit.
                                        g_IndrUnit[i].PipePosXY = mpCtr;
                                        // 개별 라인의 λ 정보를 가져가 출력
                                        disp_CurrentPPLength(i);
                                    }
                                }

                                // A branch diameter label is drawn at each SP point, with its
                                // right edge on the point's X and placed above its row.
                                if (g_IndrUnit[i].SPInfo[p] != 0)
                                {
                                    if (g_IndrUnit[i].PipeDiameter.Count > p)
                                    {
                                        mi_ixMax = gi_BiasX + gi_Pwidth * p;
                                        mi_iyMax = gi_BiasY + gi_PHeight * i;
                                        SizeF mize;

                                        // The label is chosen by whether this unit's index + 1
                                        // owns the group at dan p.
                                        if (g_IndrUnit[i].DanGrNo[p] == g_IndrUnit[i].index + 1)
                                        {
                                            ms_Dia = g_IndrUnit[i].PipeDiameter[p][2].Dia_Liquid + "x";
                                            ms_Dia = ms_Dia + g_IndrUnit[i].PipeDiameter[p][2].Dia_Gas;
                                            mize = _g.MeasureString(ms_Dia, g_fntX);

                                            mi_ixMax = mi_ixMax - (int)mize.Width;
                                            mi_iyMax = mi_iyMax - (int)mize.Height;
                                            _g.DrawString(ms_Dia, g_fntPP, g_Brush, mi_ixMax - 2, mi_iyMax - 2);

                                            DXF_MLTEXT(ms_Dia, g_fntPP, g_Brush, mi_ixMax - 2, mi_iyMax - 2);
                                        }
                                        else
                                        {
                                            ms_Dia = g_IndrUnit[i].PipeDiameter[p][2].Dia_Liquid + "x";
                                            ms_Dia = ms_Dia + g_IndrUnit[i].PipeDiameter[p][2].Dia_Gas;
                                            mize = _g.MeasureString(ms_Dia, g_fntX);
                                            mi_ixMax = mi_ixMax - (int)mize.Width;
                                            mi_iyMax = mi_iyMax - (int)mize.Height;
                                            _g.DrawString(ms_Dia, g_fntPP, g_Brush, mi_ixMax - 2, mi_iyMax - 2);

                                            DXF_MLTEXT(ms_Dia, g_fntPP, g_Brush, mi_ixMax - 2, mi_iyMax - 2);
                                        }

                                        // The label's right edge and top are stored in
                                        // PipeDiameter[p][0], even though the text came from index
                                        // 2. disp_PCLength then runs for this dan.
                                        g_IndrUnit[i].PipeDiameter[p][0].X = mi_ixMax + (int)mize.Width;
                                        g_IndrUnit[i].PipeDiameter[p][0].Y = mi_iyMax;
                                        disp_PCLength(i, p);
                                    }
                                }

                            }

                        }
                    }
                }
            }
            else if (g_DrawMode == 1 || g_DrawMode == 3)
            {
                // Same two passes with the axes swapped: units become columns and dans become
                // rows. No DXF calls are made in this branch, and only mode 1 draws text.
                for (int i = 0; i < g_dtViwIndr.Count; i++)
                {
                    g_IndrUnit[i].initSPInfo();
                    int i_max_dan = g_IndrUnit[i].CurrentDan;
                    for (int d = i_max_dan; d >= 0; d--)//단수
                    {
                        mi_ifirst = 0;
                        mb_flag = false;
                        mi_iY1 = -99;
                        // Each unit's line runs vertically at the X of its column, i.
                        mi_iY = gi_BiasX + gi_Pwidth * i;
                        mi_iY2 = mi_iY;
                        if (d == i_max_dan)
                        {
                            // 헤더 없는 출력일 경우
                            if (g_IndrUnit[i].HdrInfo == 0)
                            {
                                // For example, with gi_BiasY 30, gi_PHeight 50, mi_Xmax 3 and d 2,
                                // the main line runs from Y 230 to Y 130.
                                mi_iY1 = gi_BiasY + gi_PHeight * (mi_Xmax + 1);
                                mi_iYMax = gi_BiasY + gi_PHeight * d;
                            }
                            else
                            {
                                // Header가 있는 출력일 경우 
                                mb_flag = true;
                                mi_DraRow = getOrderofGroup(g_IndrUnit[i], d);
                                mi_iDn = get_realHeaderOrder(g_IndrUnit[i], d, g_IndrUnit[i].HdrInfo);

                                mi_iY1 = gi_BiasY + gi_PHeight * (mi_Xmax + 1);
                                // With a header, the line stops one row further out, minus one
                                // nozzle step (gi_HNzlY) per nozzle order.
                                mi_iYMax = gi_BiasY + gi_PHeight * (d + 1) - gi_HNzlY * (mi_iDn);
                            }

                            // Total모델명 도출
                            _TtlIndrModelCD stcTtlMdl;
                            stcTtlMdl = new _TtlIndrModelCD();
                            stcTtlMdl.Hol = g_IndrUnit[i].INDR_ModelCD;
                            stcTtlMdl.Ver = 0;
                            g_IndrUnit[i].Series = gs_Series;
                            g_IndrUnit[i].IndoorTotalModelCode(d, stcTtlMdl);
                        }
                        else
                        {
                            // Same ownership test as in the horizontal layout, but here the
                            // one-row segment runs from row d + 1 to row d.
                            if (g_IndrUnit[i].DanGrNo[d + 1] == (i + 1) || g_IndrUnit[i].DanGrNo[d + 1] == 0)
                            {
                                if (d + 1 != 0)
                                {
                                    mi_iY1 = gi_BiasY + gi_PHeight * (d + 1);
                                    mi_iYMax = mi_iY1 - gi_PHeight;
                                }
                            }

                            //Total모델명 도출
                            _TtlIndrModelCD stcTtlMdl;
                            stcTtlMdl = new _TtlIndrModelCD();
                            stcTtlMdl.Hol = 0;
                            stcTtlMdl.Ver = 0;
                            g_IndrUnit[i].Series = gs_Series;
                            g_IndrUnit[i].IndoorTotalModelCode(d, stcTtlMdl); // Header System Pipe check용도
                        }
                        // X축 선 출력
                        if (mi_iY1 > 0)
                        {
                            // Draws the unit's line along its column, from mi_iY1 to mi_iYMax.
                            _g.DrawLine(gp_BluePen, mi_iY, mi_iY1, mi_iY2, mi_iYMax);
                            if (mb_flag)
                            {
                                //RENEW 수정 *기본적으로 헤더의 Dan의 시작점에서 반대 방향으로 출력하기에 기능 수정
                                mi_iY2 = gi_BiasX + gi_Pwidth * (i - mi_DraRow) + gi_HNzlX * (mi_iDn);
                                mi_iY = mi_iY2;
                                mi_iY1 = gi_BiasY + gi_PHeight * d;

                                _g.DrawLine(gp_BluePen, mi_iY, mi_iY1, mi_iY2, mi_iYMax);

                                if (mi_iDn == 0)
                                {
                                    // Header이미지 출력 위치 정보
                                    _HeaderPosInfo HdPs;
                                    HdPs = new _HeaderPosInfo();
                                    // This layout uses g_HdrImageH. Here the width is indexed by
                                    // HdrInfo - 1 and the height by 0, the reverse of the vertical
                                    // image above.
                                    HdPs.HdrImg = g_HdrImageH[g_IndrUnit[i].HdrInfo - 1];
                                    //RENEW 수정 *수직 혹은 수평 방향이냐에 따라 좌표가 다르게 출력
                                    HdPs.X = mi_iY - (gi_HNzlX / 2);
                                    HdPs.Y = mi_iY1 - gi_HderHeight[0]; ;
                                    HdPs.width = gi_HderWidth[g_IndrUnit[i].HdrInfo - 1];
                                    HdPs.height = gi_HderHeight[0];
                                    g_IndrUnit[i].HeaderPosInfo = HdPs;

                                    if (g_DrawMode == 1)
                                    {
                                        // Header의 Model명 출력
                                        double SchCd = Calc_SumIndoorModelCD(g_IndrUnit[i], d);

                                        _PipeDia thisHdPipeDia = Make_Header_PipeDia(g_IndrUnit[i].HdrInfo, SchCd);

                                        SizeF mize = _g.MeasureString(thisHdPipeDia.SP_Model, g_fntX);


                                        // The header model name sits directly above the header
                                        // image, starting at the nozzle X.
                                        _g.DrawString(thisHdPipeDia.SP_Model, g_fntX, g_Brush, mi_iY, mi_iY1 - gi_HderHeight[0] - (int)mize.Height);

                                        // Make Modle 배관의 가변 생성

                                        string retStr = thisHdPipeDia.Dia_Liquid + "x" + thisHdPipeDia.Dia_Gas;
                                        mize = _g.MeasureString(retStr, g_fntX);
                                        int nHeader_X = mi_iY - (int)mize.Width;
                                        int mnHeader_y = mi_iY1 - (int)mize.Height;
                                        // Header 배관 정보 출력
                                        _g.DrawString(retStr, g_fntPP, g_Brush, nHeader_X - 1, mnHeader_y - 2);

                                        thisHdPipeDia.X = nHeader_X + (int)mize.Width;
                                        thisHdPipeDia.Y = mnHeader_y;
                                        //(x+width, y)
                                        g_IndrUnit[i].Set_HeaderModel(d, thisHdPipeDia);

                                        //Header의 Pipe 길이 출력
                                        disp_PCLength(i, d);

                                    }
                                }
                            }
                            else
                            {
                                // Same SP candidate rule as in the mode 0/2 branch.
                                mi_ifirst = 1;
                                if (g_IndrUnit[i].DanGrNo.Count > (d + 1) && g_IndrUnit[i].DanGrNo[d + 1] != 0 && !HasBehindUnit_ThisGr(g_IndrUnit[i], d + 1))
                                {
                                    mi_ifirst = 0;
                                }
                            }
                        }
                        // Y축 선 출력을 위한 "지속출력" 선 처리 parameter 생성
                        mi_iY = -99;
                        // The link between units runs horizontally at the Y of row d, from column
                        // i back to column i - 1.
                        mi_iY1 = gi_BiasY + gi_PHeight * d;
                        mi_iYMax = mi_iY1;
                        if (i_max_dan == 0)
                        {
                            if (i != 0)
                            {
                                mi_iY = gi_BiasX + gi_Pwidth * i;
                                mi_iY2 = gi_BiasX + gi_Pwidth * (i - 1);
                            }
                        }
                        else
                        {
                            // Same ownership test as in the mode 0/2 branch, with the link
                            // direction rotated.
                            if (g_IndrUnit[i].DanGrNo[d] != (i + 1) && g_IndrUnit[i].DanGrNo[d] != 0)
                            {
                                if (g_IndrUnit[i].HdrInfo == 0)
                                {
                                    if (i != 0)
                                    {
                                        mi_iY = gi_BiasX + gi_Pwidth * i;
                                        mi_iY2 = gi_BiasX + gi_Pwidth * (i - 1);
                                    }
                                }
                                else
                                {
                                    //배관 출력을 하기전 출력 줄 수와 열(Column)수를 확인하여 배치하여 출력하여야 하며
                                    //헤더바이패스의 컨덱싱의 경우 헤더바이패스의 행의 시작 부분을 출력하지 않도록 제어하여야 한다
                                    if (d == i_max_dan)
                                    {
                                        mi_DraRow = getOrderofGroup(g_IndrUnit[i], d);
                                        mi_iDn = get_realHeaderOrder(g_IndrUnit[i], d, g_IndrUnit[i].HdrInfo);

                                        // At the outermost dan of a header unit, the link runs at
                                        // the nozzle Y. It goes from this unit's column to the
                                        // group's column plus the nozzle offset.
                                        mi_iY1 = gi_BiasY + gi_PHeight * (d + 1) - gi_HNzlY * (mi_iDn);
                                        mi_iYMax = mi_iY1;
                                        mi_iY = gi_BiasX + gi_Pwidth * i;
                                        mi_iY2 = gi_BiasX + gi_Pwidth * (i - mi_DraRow) + gi_HNzlX * (mi_iDn);
                                    }
                                    else
                                    {
                                        // Same suppression rule as aveBuilding in the mode 0/2
                                        // branch.
                                        bool aveBuilding = true;
                                        if (g_IndrUnit[i].DanGrNo.Count > (d + 1))
                                        {
                                            if ((d + 1) == (i_max_dan))
                                            {
                                                if ((!HasBehindUnit_ThisGr(g_IndrUnit[i], d + 1)))
                                                {
                                                    if ((g_IndrUnit[i].DanGrNo[d + 1] != (g_IndrUnit[i].index + 1)))
                                                    {
                                                        aveBuilding = false;
                                                    }
                                                }
                                            }
                                        }
                                        if (aveBuilding)
                                        {
                                            mi_iY = gi_BiasX + gi_Pwidth * i;
                                            mi_iY2 = gi_BiasX + gi_Pwidth * (i - 1);
                                        }
                                    }
                                }
                            }
                        }
                        // Y축 선 출력
                        if (mi_iY > 0)
                        {
                            // Drawn only when a start X was chosen. mi_iY keeps its -99 sentinel
                            // otherwise.
                            _g.DrawLine(gp_BluePen, mi_iY, mi_iY1, mi_iY2, mi_iYMax);
                        }
                        // SPInfo가 +1이 되는 조건
                        if (mi_ifirst > 0)
                        {
                            // Same neighbour checks that decide SPInfo in the other layout.
                            if (i + 1 < g_dtViwIndr.Count)
                            {
                                if (g_IndrUnit[i].DanGrNo.Count > d && g_IndrUnit[i].DanGrNo[d] == (i + 1))
                                {
                                    mi_ifirst = mi_ifirst + 1;
                                }
                                else if (g_IndrUnit[i + 1].DanGrNo.Count > d && g_IndrUnit[i + 1].DanGrNo[d] != (i + 2))
                                {
                                    mi_ifirst = mi_ifirst + 1;
                                }
                            }

                            if (mi_ifirst > 1)
                            {
                                g_IndrUnit[i].SPInfo[d] = 1;
                            }
                        }
                    }
                }

                // System Pipe 개체 형성코드 및 배관 직경 출력 부분출력
                // 배관 size 출력
                string ms_Dia = "";

                // Same second-pass order: dans outer to inner, units last to first.
                for (int p = mi_maxDan; p >= 0; p--)
                {
                    for (int i = g_dtViwIndr.Count - 1; i >= 0; i--)
                    {
                        int nMaxAmount = g_IndrUnit[i].DanGrNo.Count;

                        if (p < nMaxAmount)
                        {
                            // SPInfo is set only to 1 in this method, so == 1 selects the same
                            // points as != 0 does in the mode 0/2 branch.
                            if (g_IndrUnit[i].SPInfo[p] == 1)
                            {

                                _TtlIndrModelCD stcTtlMdl;
                                stcTtlMdl = Calc_TotalIndoorModelCD(i, p);

                                g_IndrUnit[i].Series = gs_Series;
                                g_IndrUnit[i].IndoorTotalModelCode(p, stcTtlMdl);

                                mi_iX = gi_BiasX + gi_Pwidth * i;
                                mi_iY1 = gi_BiasY + gi_PHeight * p;

                                // The SP image is centred on column i and row p. No DXF copy is
                                // written in this layout.
                                _g.DrawImage(g_SPImage, mi_iX - g_SPImage.Width / 2, mi_iY1 - g_SPImage.Height / 2 - 2, gi_SPwidth, gi_SPwidth);

                                if (g_DrawMode == 1)
                                {
                                    // Model명 출력
                                    string sResult = g_IndrUnit[i].PipeDiameter[p][2].SP_Model;
                                    // PipeDiameter must hold index p here, because unlike the mode
                                    // 0 branch no count is checked.
                                    _g.DrawString(sResult, g_fntX, g_Brush, mi_iX + 2, mi_iY1 + 5);
                                }
                            }

                            // Header 이미지 출력
                            if (g_IndrUnit[i].HdrInfo != 0)
                            {
                                if ((p == (nMaxAmount - 1)) & (g_IndrUnit[i].HeaderPosInfo.HdrImg != null))
                                {
                                    if (g_IndrUnit[i].DanGrNo[nMaxAmount - 1] == (i + 1))
                                    {
                                        _g.DrawImage(g_IndrUnit[i].HeaderPosInfo.HdrImg, g_IndrUnit[i].HeaderPosInfo.X,
                                            g_IndrUnit[i].HeaderPosInfo.Y, g_IndrUnit[i].HeaderPosInfo.width, g_IndrUnit[i].HeaderPosInfo.height);
                                    }
                                }
                            }

                            if (g_DrawMode == 1)
                            {
                                // 연결배관 최대값 출력
                                if (p == (nMaxAmount - 1))
                                {
                                    // This also reads PipeDiameter[p] without a count check, so
                                    // the unit's last dan must have diameter data.
                                    ms_Dia = g_IndrUnit[i].PipeDiameter[p][0].Dia_Liquid + "x";
                                    ms_Dia = ms_Dia + g_IndrUnit[i].PipeDiameter[p][0].Dia_Gas;

                                    SizeF mize = _g.MeasureString(ms_Dia, g_fntX);

                                    mi_ixMax = gi_BiasX + gi_Pwidth * i;
                                    mi_ixMax = mi_ixMax - (int)mize.Width;

                                    // The label's bottom sits above the main line's start row
                                    // (mi_Xmax + 1), and its right edge sits on the unit's column.
                                    mi_iyMax = gi_BiasY + gi_PHeight * (mi_Xmax + 1);
                                    mi_iyMax = mi_iyMax - (int)mize.Height;

                                    _g.DrawString(ms_Dia, g_fntPP, g_Brush, mi_ixMax - 1, mi_iyMax - 2);

                                    Point mpCtr;
                                    mpCtr = new Point();

                                    mpCtr.X = gi_BiasX + gi_Pwidth * i;
                                    mpCtr.Y = mi_iyMax;
                                    // PipePosXY is set before disp_CurrentPPLength(i) is called
                                    // for this unit.
                                    g_IndrUnit[i].PipePosXY = mpCtr;
                                    // 개별 라인의 λ 정보를 가져가 출력
                                    disp_CurrentPPLength(i);
                                }

                                if (g_IndrUnit[i].SPInfo[p] == 1)
                                {
                                    mi_ixMax = gi_BiasX + gi_Pwidth * i;
                                    mi_iyMax = gi_BiasY + gi_PHeight * p;
                                    SizeF mize;

                                    // The label is chosen by group ownership, as in the other
                                    // layout.
                                    if (g_IndrUnit[i].DanGrNo[p] == g_IndrUnit[i].index + 1)
                                    {
                                        ms_Dia = g_IndrUnit[i].PipeDiameter[p][2].Dia_Liquid + "x";
                                        ms_Dia = ms_Dia + g_IndrUnit[i].PipeDiameter[p][2].Dia_Gas;
                                        mize = _g.MeasureString(ms_Dia, g_fntX);

                                        mi_ixMax = mi_ixMax - (int)mize.Width;
                                        mi_iyMax = mi_iyMax - (int)mize.Height;
                                        _g.DrawString(ms_Dia, g_fntPP, g_Brush, mi_ixMax - 1, mi_iyMax - 2);
                                    }
                                    else
                                    {
                                        ms_Dia = g_IndrUnit[i].PipeDiameter[p][2].Dia_Liquid + "x";
                                        ms_Dia = ms_Dia + g_IndrUnit[i].PipeDiameter[p][2].Dia_Gas;
                                        mize = _g.MeasureString(ms_Dia, g_fntX);

                                        mi_ixMax = mi_ixMax - (int)mize.Width;
                                        mi_iyMax = mi_iyMax - (int)mize.Height;
                                        _g.DrawString(ms_Dia, g_fntPP, g_Brush, mi_ixMax - 1, mi_iyMax - 2);
                                    }
                                    // The anchor is again stored in PipeDiameter[p][0] before
                                    // disp_PCLength runs.
                                    g_IndrUnit[i].PipeDiameter[p][0].X = mi_ixMax + (int)mize.Width;
                                    g_IndrUnit[i].PipeDiameter[p][0].Y = mi_iyMax;
                                    disp_PCLength(i, p);
                                }
                            }
                        }
                    }
                }
            }
            // The result is getMaxMinDan's value for unit 0, plus 1 when a header exists. The same
            // value fixed the main-line start column in both layouts.
            return mi_Xmax;
        }
    }
}
