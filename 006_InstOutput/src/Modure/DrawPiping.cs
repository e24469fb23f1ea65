/*
 * Draws the combined-type floor piping diagram onto the shared Graphics `_g` and returns the
 * number of dan columns used. Modes 0 and 2 also mirror lines, headers, SP blocks and text into
 * DXF. The work runs in two passes over every `g_IndrUnit` row. The first walks each row from its
 * deepest dan back to dan 0, drawing horizontal runs toward the outlet column, vertical links
 * between rows of one group, and header nozzle runs; it also marks in `SPInfo` the dans that need
 * an SP block. The second pass reads those marks and draws SP blocks, header images and, in
 * modeling modes, the diameter and model labels. Modes 1 and 3 draw the same network transposed
 * (rows along x, dans along y) and emit no DXF.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Inst_Output.CustomTool;
using System.Drawing.Drawing2D;


namespace Inst_Output.Modure
{
    public partial class DrawPiping
    {
        /// <summary>
        /// 세로형(Comine)의 층배관도를 그린다.
        /// </summary>
        public int Draw_Piping_J()
        {
            // Lower-case `_xpot`/`_ypot`/`_sypot` hold a line's far end and upper-case
            // `_Xpot`/`_Ypot` its near end. A coordinate left at -99 is a sentinel meaning "no
            // line for this step", tested later with `> 0`. `_sxpot` is reused as a small counter
            // that decides whether an SP block is placed, not as a coordinate.
            int _MaxDan = 0,
                _xpot = 0,
                _ypot = 0,
                _Ypot = 0,
                _Xpot = 0,
                _sypot = 0,
                _sxpot = 0;
            // Set only when the row's deepest dan ends in a header nozzle. It switches the first
            // pass from SP-block marking to header drawing for that step.
            bool _HdrFinded = false;
            // `_RmOrder` is the value `getOrderofGroup` returns, used as a row (or column) offset
            // back to the header's position. `_DetOrder` is the nozzle slot on that header; slot 0
            // is where the header image and its labels are placed.
            int _RmOrder = 0, _DetOrder = 0;

            // Both preparation calls run before any coordinates are computed, so the dan and group
            // data read below comes from their results.
            Engine_Treatment(false);
            HeaderCorrespondence();
            // One pen is used for every pipe line in both layouts.
            Pen _Pen = Bluepen[2];
            /////Out최대단수를 구한다.
            _MaxDan = ((int)getMaxMinDan(0, g_IndrUnit[0], g_dtViwIndr.Count));
            // Keeps the dan count without the extra header column. The second pass iterates dans
            // 0.._BkMaxDan, while `_MaxDan` positions the outlet column and is the return value.
            int _BkMaxDan = _MaxDan;
            // When any header exists, one more column (or row in modes 1/3) is reserved so the
            // outlet sits beyond the header. For example, a maximum dan of 3 becomes 4, and the
            // outlet is drawn at index `_MaxDan + 1` = 5.
            if (HasHeader(g_IndrUnit[0], g_dtViwIndr.Count))
            {
                _MaxDan += 1;
            }
            string _wstr;
            // Modes 0 and 2 lay rows out vertically (y from row index i, x from dan index j). Mode
            // 0 additionally prints labels.
            if ((g_DrawMode == 0) || (g_DrawMode == 2))
            {
                for (int i = 0; i < g_dtViwIndr.Count; i++)
                {
                    // Clears the SP-block marks for this row before the dan loop sets them anew.
                    g_IndrUnit[i].initSPInfo();
                    int _iDan = g_IndrUnit[i].CurrentDan;

                    // Walks from the row's last dan back to dan 0, so the first step handled is
                    // the one that connects to the outlet or header.
                    for (int j = _iDan; j >= 0; j--)
                    {
                        // Per-step reset; the sentinel -99 in `_Xpot` means no horizontal line
                        // unless a branch below assigns one.
                        _sxpot = 0;
                        _HdrFinded = false;
                        _Xpot = -99;
                        // Horizontal runs stay on the row's own y, so both ends share `_Ypot`.
                        _Ypot = gi_BiasY + gi_PHeight * i;
                        _sypot = _Ypot;
                        // The deepest dan carries the connection to the outlet column. Its model
                        // code is seeded with the unit's own `INDR_ModelCD`, while every other dan
                        // gets 0 here.
                        if (j == _iDan)
                        {
                            if (g_IndrUnit[i].HdrInfo == 0)
                            {
                                // Without a header the run goes straight from the outlet column to
                                // this dan's column. For example, with `gi_BiasX`=10,
                                // `gi_Pwidth`=100, `_MaxDan`=4 and j=2, it runs from x=510 to
                                // x=210.
                                _Xpot = gi_BiasX + (gi_Pwidth * (_MaxDan + 1));
                                _xpot = gi_BiasX + (gi_Pwidth * (j));
                            }
                            else
                            {
                                _HdrFinded = true;
                                // Both orders are looked up per row and dan; they place the nozzle
                                // both horizontally and vertically below.
                                _RmOrder = getOrderofGroup(g_IndrUnit[i], j);
                                _DetOrder = get_realHeaderOrder(g_IndrUnit[i], j, g_IndrUnit[i].HdrInfo);
                                _Xpot = gi_BiasX + (gi_Pwidth * (_MaxDan + 1));
                                // The run stops at the header nozzle instead of the dan column.
                                // The nozzle x is the next column's x minus one nozzle pitch per
                                // slot. For example, with `gi_BiasX`=10, `gi_Pwidth`=100, j=2,
                                // `gi_HNzlX`=20 and `_DetOrder`=1, that is 10+300−20 = 290.
                                _xpot = gi_BiasX + (gi_Pwidth * (j + 1)) - (gi_HNzlX * _DetOrder);
                            }
                            _TtlIndrModelCD _wTtlIndrModelCD = new _TtlIndrModelCD();
                            _wTtlIndrModelCD.Hol = g_IndrUnit[i].INDR_ModelCD;
                            _wTtlIndrModelCD.Ver = 0;
                            g_IndrUnit[i].Series = gs_Series;
                            g_IndrUnit[i].IndoorTotalModelCode(j, _wTtlIndrModelCD);
                        }
                        else
                        {
                            // Earlier dans draw a one-column segment back from j+1 to j. This
                            // happens only when the next dan belongs to this row's own group
                            // (`i+1`) or to no group (0). When the next dan is in another row's
                            // group, no horizontal segment is drawn from it.
                            if ((g_IndrUnit[i].DanGrNo[j + 1] == (i + 1)) || (g_IndrUnit[i].DanGrNo[j + 1] == 0))
                            {
                                if ((j + 1) != 0)
                                {
                                    _Xpot = gi_BiasX + (gi_Pwidth * (j + 1));
                                    _xpot = _Xpot - gi_Pwidth;
                                }
                            }
                            _TtlIndrModelCD _wTtlIndrModelCD = new _TtlIndrModelCD();
                            _wTtlIndrModelCD.Hol = 0;
                            _wTtlIndrModelCD.Ver = 0;
                            g_IndrUnit[i].Series = gs_Series;
                            g_IndrUnit[i].IndoorTotalModelCode(j, _wTtlIndrModelCD);
                        }

                        // Skips the sentinel case; every horizontal line drawn on screen in this
                        // mode is also written with `DXF_Pipe`.
                        if (_Xpot > 0)
                        {
                            _g.DrawLine(_Pen, _Xpot, _Ypot, _xpot, _sypot);
                            DXF_Pipe(_Xpot, _Ypot, _xpot, _sypot, false);
                            if (_HdrFinded)
                            {
                                // Second leg of a header connection, drawn on the header's own
                                // row. That row is `_RmOrder` rows above this one, shifted down by
                                // one nozzle pitch per slot.
                                _sypot = gi_BiasY + (gi_PHeight * (i - _RmOrder)) + (gi_HNzlY * _DetOrder);   //upper

                                _Ypot = _sypot;
                                // The leg runs from this dan's column to the nozzle x computed
                                // earlier, so it is horizontal at the header row's y.
                                _Xpot = gi_BiasX + (gi_Pwidth * j);       //You のX좌표
                                _g.DrawLine(_Pen, _Xpot, _Ypot, _xpot, _sypot);
                                DXF_Pipe(_Xpot, _Ypot, _xpot, _sypot, false);
                                // Only slot 0 records the header position, so each header is
                                // placed and labelled once even when several rows feed its
                                // nozzles.
                                if (_DetOrder == 0)
                                {
                                    _HeaderPosInfo _wHdrPosInfo = new _HeaderPosInfo();
                                    // `HdrInfo` is 1-based here: the image and height arrays are
                                    // indexed with `HdrInfo - 1`, so a `HdrInfo` of 0 never
                                    // reaches this code.
                                    _wHdrPosInfo.HdrImg = g_HdrImageV[g_IndrUnit[i].HdrInfo - 1];
                                    // Stored rather than drawn now; the second pass draws the
                                    // image over the already drawn pipe lines.
                                    _wHdrPosInfo.X = _Xpot - gi_HderWidth[0];
                                    _wHdrPosInfo.Y = _Ypot - ((int)gi_HNzlY / 2);
                                    _wHdrPosInfo.width = gi_HderWidth[0];
                                    _wHdrPosInfo.height = gi_HderHeight[g_IndrUnit[i].HdrInfo - 1];
                                    g_IndrUnit[i].HeaderPosInfo = _wHdrPosInfo;
                                    DXF_Header(_Xpot - gi_HderWidth[0],_Ypot - ((int)gi_HNzlY / 2), gi_HderWidth[0], gi_HderHeight[g_IndrUnit[i].HdrInfo - 1]);
                                    // Labels are only produced in mode 0; mode 2 draws geometry
                                    // and DXF only.
                                    if (g_DrawMode == 0)
                                    {
                                        double _SumCd = Calc_SumIndoorModelCD(g_IndrUnit[i],j);
                                        _PipeDia _wPipeDia = Make_Header_PipeDia(g_IndrUnit[i].HdrInfo,_SumCd);
                                        SizeF _msize;
                                        _msize = _g.MeasureString(_wPipeDia.SP_Model, g_fntX);
                                        // Right-aligns the header model text so it ends one eighth
                                        // of a column right of the dan x. It is placed 2 units
                                        // below the header's bottom edge.
                                        int _modelstr_xpot = _Xpot + (gi_Pwidth / 8) - ((int)(_msize).Width);
                                        _g.DrawString(_wPipeDia.SP_Model, g_fntX, g_Brush, _modelstr_xpot, _Ypot + gi_HderHeight[g_IndrUnit[i].HdrInfo - 1] + 2);
                                        DXF_MLTEXT(_wPipeDia.SP_Model, g_fntX, g_Brush, _modelstr_xpot, _Ypot + gi_HderHeight[g_IndrUnit[i].HdrInfo - 1] + 2);
                                        string _diastr = _wPipeDia.Dia_Liquid + "x" + _wPipeDia.Dia_Gas;
                                        _msize = _g.MeasureString(_diastr, g_fntX);
                                        // The "liquid x gas" diameter text is placed up and to the
                                        // left of the header point. It is measured with `g_fntX`
                                        // but drawn with `g_fntPP`, so the offset follows `g_fntX`
                                        // metrics.
                                        int _dia_xpot = _Xpot - ((int)_msize.Width);
                                        int _dia_ypot = _Ypot - ((int)_msize.Height);
                                        _g.DrawString(_diastr, g_fntPP, g_Brush, _dia_xpot - 2, _dia_ypot - 2);
                                        DXF_MLTEXT(_diastr, g_fntPP, g_Brush, _dia_xpot - 2, _dia_ypot - 2);
                                        // Stores the right edge and top of the diameter text in
                                        // the `_PipeDia` passed to `Set_HeaderModel`, before
                                        // `disp_PCLength` runs for this row and dan.
                                        _wPipeDia.X = _dia_xpot + (int)_msize.Width;
                                        _wPipeDia.Y = _dia_ypot;
                                        g_IndrUnit[i].Set_HeaderModel(j, _wPipeDia);
                                        disp_PCLength(i, j);
                                    }
                                }
                            }
                            else
                            {
                                // Non-header steps start as SP-block candidates with a count of 1.
                                // The checks below can clear it, and the checks after the vertical
                                // link can raise it to 2, which is the threshold for marking.
                                _sxpot = 1;
                                // Guards the j+1 index; on the deepest dan, j+1 can equal the list
                                // length, so the group check is skipped and the candidate stays.
                                if (((g_IndrUnit[i].DanGrNo.Count) > (j + 1)))
                                {
                                    if (g_IndrUnit[i].DanGrNo[j + 1] != 0)
                                    {
                                        if (HasBehindUnit_ThisGr(g_IndrUnit[i], j + 1) == false)
                                        {
                                            _sxpot = 0;  //다음 인덱트 건물이 없다면 SP블럭을 표시하지 않는다.
                                        }
                                    }
                                }
                            }
                        }
                        // Second stage: the vertical link for the same dan, with `_Ypot` = -99 as
                        // the "no line" sentinel and x fixed on the dan column.
                        _Ypot = -99;
                        _Xpot = gi_BiasX + (gi_Pwidth * j);       //You のX좌표
                        _xpot = _Xpot;
                        // A row with a single dan (0) always links straight to the row above,
                        // except for row 0, which has none.
                        if (_iDan == 0)
                        {
                            if (i != 0)
                            {
                                _Ypot = gi_BiasY + (gi_PHeight * i);
                                _sypot = gi_BiasY + (gi_PHeight * (i - 1));
                            }
                        }
                        else
                        {
                            // Vertical links are drawn only for dans whose group number is neither
                            // this row's own (`i+1`) nor 0, which the code treats as joining a
                            // group that started higher up.
                            if ((g_IndrUnit[i].DanGrNo[j] != (i + 1)) && (g_IndrUnit[i].DanGrNo[j] != 0))
                            {
                                if (g_IndrUnit[i].HdrInfo == 0)
                                {
                                    if (i != 0)
                                    {
                                        _Ypot = gi_BiasY + (gi_PHeight * i);
                                        _sypot = gi_BiasY + (gi_PHeight * (i - 1));
                                    }
                                }
                                else
                                {
                                    // On the deepest dan of a header-fed row, the vertical runs
                                    // from the nozzle x on this row up to the header row's nozzle
                                    // y. This replaces the plain link to the previous row.
                                    if (j == _iDan)
                                    {
                                        _RmOrder = getOrderofGroup(g_IndrUnit[i], j);   //It Return Group Count Value
                                        _DetOrder = get_realHeaderOrder(g_IndrUnit[i], j, g_IndrUnit[i].HdrInfo);

                                        _Xpot = gi_BiasX + (gi_Pwidth * (j + 1)) - (gi_HNzlX * _DetOrder);       //You のX좌표
                                        _xpot = _Xpot;
                                        _Ypot = gi_BiasY + gi_PHeight * (i);
                                        // Same header-row formula as in the first stage, so the
                                        // vertical ends exactly where the horizontal header leg
                                        // was drawn.
                                        _sypot = gi_BiasY + (gi_PHeight * (i - _RmOrder)) + (gi_HNzlY * _DetOrder);
                                    }
                                    else
                                    {
                                        // For other dans of a header row, the link to the row
                                        // above is drawn by default.
                                        bool _bDraw = true;
                                        if ((g_IndrUnit[i].DanGrNo.Count) > (j + 1))
                                        {
                                            if (j + 1 == _iDan)
                                            {
                                                // The link is suppressed only when all three hold:
                                                // the next dan is the row's last one,
                                                // `HasBehindUnit_ThisGr` reports no unit behind it
                                                // in that group, and the next dan's group is not
                                                // this row's own (`index + 1`).
                                                if (HasBehindUnit_ThisGr(g_IndrUnit[i], j + 1) == false)
                                                {
                                                    if (g_IndrUnit[i].DanGrNo[j + 1] != g_IndrUnit[i].index + 1)
                                                    {
                                                        _bDraw = false;  //다음 인덱트 건물이 없다면 SP블럭을 표시하지 않는다.
                                                    }
                                                }
                                            }
                                        }
                                        if (_bDraw)
                                        {
                                            _Ypot = gi_BiasY + (gi_PHeight * i);
                                            _sypot = gi_BiasY + (gi_PHeight * (i - 1));
                                        }
                                    }
                                }
                            }
                        }
                        // Skips the sentinel; vertical links in this mode are also written with
                        // `DXF_Pipe`.
                        if (_Ypot > 0)
                        {
                            _g.DrawLine(_Pen, _Xpot, _Ypot, _xpot, _sypot);
                            DXF_Pipe(_Xpot, _Ypot, _xpot, _sypot, false);
                        }
                        // The SP decision. A candidate (count 1) becomes a block only if one more
                        // condition raises the count to 2.
                        if (_sxpot > 0)
                        {
                            // The last row never gets the extra count, so it gets no SP block from
                            // this stage.
                            if ((i + 1) < g_dtViwIndr.Count)
                            {
                                // Either this dan is the row's own group…
                                if ((g_IndrUnit[i].DanGrNo.Count > j) && (g_IndrUnit[i].DanGrNo[j] == (i + 1)))
                                {
                                    _sxpot += 1;
                                }
                                else
                                {
                                    // …or the next row at this dan does not start its own group
                                    // (`i+2` is the next row's own number), meaning its pipe joins
                                    // this group. The `Count > j` check keeps the next row's list
                                    // index in range.
                                    if (g_IndrUnit[i + 1].DanGrNo.Count > j)
                                    {
                                        if (g_IndrUnit[i + 1].DanGrNo[j] != (i + 2)) //다음건물 배관이 동일 Group 에 들어남.
                                        {
                                            _sxpot += 1;
                                        }
                                    }
                                }
                            }
                            if (_sxpot > 1)
                            {
                                // `SPInfo` must be filled for every row before the second pass
                                // below reads it.
                                g_IndrUnit[i].SPInfo[j] = 1;  //Draw SP-Block
                            }
                        }
                    }
                }

                // Second pass: dans from highest to lowest, rows from bottom to top, drawing
                // symbols and labels on top of the pipe lines from the first pass.
                _wstr = "";
                int _Pdan = 0;
                for (int k = _BkMaxDan; k >= 0; k--)
                {
                    // Rows with fewer dans than k are skipped by the `_Pdan` check, since
                    // `DanGrNo` and `SPInfo` are indexed by dan.
                    for (int i = g_dtViwIndr.Count - 1; i >= 0; i--)
                    {
                        _Pdan = (g_IndrUnit[i].DanGrNo.Count);
                        if (k < _Pdan)
                        {
                            if (g_IndrUnit[i].SPInfo[k] != 0)
                            {
                                // For SP steps, the model code set in the first pass is replaced
                                // with the total from `Calc_TotalIndoorModelCD` for this row and
                                // dan.
                                _TtlIndrModelCD _wTtlIndrModelCD = Calc_TotalIndoorModelCD(i, k);
                                g_IndrUnit[i].Series = gs_Series;
                                g_IndrUnit[i].IndoorTotalModelCode(k, _wTtlIndrModelCD);
                                _xpot = gi_BiasX + (gi_Pwidth * k);
                                _ypot = gi_BiasY + (gi_PHeight * i);
                                // The SP image is centred on the dan/row crossing and lifted 2
                                // units on screen, drawn at `gi_SPwidth` square. The DXF copy uses
                                // the same centre without the lift.
                                _g.DrawImage(g_SPImage, _xpot - ((int)g_SPImage.Width / 2), _ypot - ((int)g_SPImage.Height / 2) - 2, gi_SPwidth, gi_SPwidth);
                                DXF_SP(_xpot - ((int)g_SPImage.Width / 2), _ypot - ((int)g_SPImage.Height / 2), gi_SPwidth, gi_SPwidth);
                                if (g_DrawMode == 0)
                                {
                                    // Index 2 of the per-dan `PipeDiameter` entry supplies the SP
                                    // block's model text, printed just right of and below the
                                    // crossing.
                                    if ((g_IndrUnit[i].PipeDiameter.Count) > k)
                                    {
                                        string _fb = g_IndrUnit[i].PipeDiameter[k][2].SP_Model;
                                        _g.DrawString(_fb, g_fntX, g_Brush, _xpot + 2, _ypot + 5);
                                        DXF_MLTEXT(_fb, g_fntX, g_Brush, _xpot + 5, _ypot + 10);
                                    }
                                }

                            }
                            // The header image recorded in the first pass is drawn once, at the
                            // row's last dan. It is drawn only if a header position was stored and
                            // the row owns the group at that dan.
                            if ((g_IndrUnit[i].HdrInfo != 0) && (k == _Pdan - 1) && (g_IndrUnit[i].HeaderPosInfo.HdrImg != null))
                            {
                                if (g_IndrUnit[i].DanGrNo[_Pdan - 1] == (i + 1))
                                {
                                    _g.DrawImage(g_IndrUnit[i].HeaderPosInfo.HdrImg, g_IndrUnit[i].HeaderPosInfo.X, g_IndrUnit[i].HeaderPosInfo.Y, g_IndrUnit[i].HeaderPosInfo.width, g_IndrUnit[i].HeaderPosInfo.height);
                                }
                            }

                            // Remaining labels are produced only in mode 0.
                            if ((g_DrawMode == 0))
                            {
                                // At the row's last dan, the main pipe diameter (index 0) is
                                // printed. It is right-aligned against the outlet column and sits
                                // just above the row line.
                                if ((k == (_Pdan - 1)))
                                {
                                    if ((g_IndrUnit[i].PipeDiameter.Count) > k)
                                    {
                                        _wstr = g_IndrUnit[i].PipeDiameter[k][0].Dia_Liquid + "x";
                                        _wstr += g_IndrUnit[i].PipeDiameter[k][0].Dia_Gas;
                                        SizeF _msize;
                                        _msize = _g.MeasureString(_wstr, g_fntX);  //For Modeling 
                                        // Uses `_MaxDan` (header column included), so the label
                                        // lines up with the outlet end of the horizontal runs
                                        // drawn in the first pass.
                                        _Xpot = gi_BiasX + (gi_Pwidth * (_MaxDan + 1));
                                        _Xpot -= ((int)(_msize).Width);
                                        _Ypot = gi_BiasY + (gi_PHeight * i);
                                        _Ypot -= ((int)(_msize).Height);
                                        _g.DrawString(_wstr, g_fntPP, g_Brush, _Xpot - 2, _Ypot - 2);
                                        DXF_MLTEXT(_wstr, g_fntPP, g_Brush, _Xpot - 2, _Ypot - 2);
                                        // Records the outlet label anchor for this row before
                                        // `disp_CurrentPPLength` runs for it.
                                        g_IndrUnit[i].PipePosXY = new Point(gi_BiasX + (gi_Pwidth * (_MaxDan + 1)), _Ypot);
                                        disp_CurrentPPLength(i);
                                    }
                                    
                                }
                                // SP steps also get the branch diameter (index 2) printed up and
                                // to the left of the block's centre.
                                if (g_IndrUnit[i].SPInfo[k] != 0)
                                {
                                    if ((g_IndrUnit[i].PipeDiameter.Count) > k)
                                    {
                                        _xpot = gi_BiasX + (gi_Pwidth * k);
                                        _ypot = gi_BiasY + (gi_PHeight * i);
                                        SizeF _msize;
                                        // Both branches build, measure and place the label
                                        // identically; the own-group test does not change the
                                        // output here.
                                        if (g_IndrUnit[i].DanGrNo[k] == g_IndrUnit[i].index + 1)
                                        {
                                            _wstr = g_IndrUnit[i].PipeDiameter[k][2].Dia_Liquid + "x";
                                            _wstr += g_IndrUnit[i].PipeDiameter[k][2].Dia_Gas;
                                            _msize = _g.MeasureString(_wstr, g_fntX);  //For Modeling 
                                            _xpot -= ((int)(_msize).Width);
                                            _ypot -= ((int)(_msize).Height);
                                            _g.DrawString(_wstr, g_fntPP, g_Brush, _xpot - 2, _ypot - 2);
                                            DXF_MLTEXT(_wstr, g_fntPP, g_Brush, _xpot - 2, _ypot - 2);
                                        }
                                        else
                                        {
                                            _wstr = g_IndrUnit[i].PipeDiameter[k][2].Dia_Liquid + "x";
                                            _wstr += g_IndrUnit[i].PipeDiameter[k][2].Dia_Gas;
                                            _msize = _g.MeasureString(_wstr, g_fntX);  //For Modeling 
                                            _xpot -= ((int)(_msize).Width);
                                            _ypot -= ((int)(_msize).Height);
                                            _g.DrawString(_wstr, g_fntPP, g_Brush, _xpot - 2, _ypot - 2);
                                            DXF_MLTEXT(_wstr, g_fntPP, g_Brush, _xpot - 2, _ypot - 2);
                                        }
                                        // The label's right edge and top are stored on the index 0
                                        // entry for this dan before `disp_PCLength` runs for the
                                        // row and dan.
                                        g_IndrUnit[i].PipeDiameter[k][0].X = _xpot + (int)_msize.Width;
                                        g_IndrUnit[i].PipeDiameter[k][0].Y = _ypot;
                                        disp_PCLength(i, k);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if ((g_DrawMode == 1) || (g_DrawMode == 3))
            {
                // Transposed layout for modes 1 and 3: x comes from row index i, y from dan index
                // j. The first pass follows the same rules as above with axes swapped and no DXF
                // calls.
                for (int i = 0; i < g_dtViwIndr.Count; i++)
                {
                    g_IndrUnit[i].initSPInfo();
                    int _iDan = g_IndrUnit[i].CurrentDan;
                    // Same order as the other layout: deepest dan first, down to 0, with per-step
                    // sentinel resets.
                    for (int j = _iDan; j >= 0; j--)
                    {
                        _sxpot = 0;
                        _HdrFinded = false;
                        _Ypot = -99;
                        // The primary line here is vertical on the row's own x; only the y ends
                        // vary.
                        _Xpot = gi_BiasX + (gi_Pwidth * i);       //You のX좌표
                        _xpot = _Xpot;
                        if (j == _iDan)
                        {
                            if (g_IndrUnit[i].HdrInfo == 0)
                            {
                                // Without a header, the run goes from the outlet row (`_MaxDan +
                                // 1`) up to this dan's y.
                                _Ypot = gi_BiasY + (gi_PHeight * (_MaxDan + 1));
                                _sypot = gi_BiasY + (gi_PHeight * j);
                            }
                            else
                            {
                                _HdrFinded = true;
                                _RmOrder = getOrderofGroup(g_IndrUnit[i], j);   //It Return Group Count Value
                                _DetOrder = get_realHeaderOrder(g_IndrUnit[i], j, g_IndrUnit[i].HdrInfo);
                                _Ypot = gi_BiasY + (gi_PHeight * (_MaxDan + 1));
                                // With a header, it stops one nozzle pitch per slot short of the
                                // next dan's y. This mirrors the x-offset rule of the other
                                // layout.
                                _sypot = gi_BiasY + (gi_PHeight * (j + 1)) - (gi_HNzlY * _DetOrder);
                            }
                            _TtlIndrModelCD _wTtlIndrModelCD = new _TtlIndrModelCD();
                            _wTtlIndrModelCD.Hol = g_IndrUnit[i].INDR_ModelCD;
                            _wTtlIndrModelCD.Ver = 0;
                            g_IndrUnit[i].Series = gs_Series;
                            g_IndrUnit[i].IndoorTotalModelCode(j, _wTtlIndrModelCD);
                        }
                        else
                        {
                            // One-dan segment from j+1 back to j, drawn under the same group rule
                            // as the other layout.
                            if ((g_IndrUnit[i].DanGrNo[j + 1] == (i + 1)) || (g_IndrUnit[i].DanGrNo[j + 1] == 0))
                            {
                                if ((j + 1) != 0)
                                {
                                    _Ypot = gi_BiasY + (gi_PHeight * (j + 1));
                                    _sypot = _Ypot - gi_PHeight;
                                }
                            }
                            _TtlIndrModelCD _wTtlIndrModelCD = new _TtlIndrModelCD();
                            _wTtlIndrModelCD.Hol = 0;
                            _wTtlIndrModelCD.Ver = 0;
                            g_IndrUnit[i].Series = gs_Series;
                            g_IndrUnit[i].IndoorTotalModelCode(j,_wTtlIndrModelCD);
                        }
                        // Skips the sentinel; in this layout, lines go to screen only.
                        if (_Ypot > 0)
                        {
                            _g.DrawLine(_Pen, _Xpot, _Ypot, _xpot, _sypot);
                            if (_HdrFinded)
                            {
                                // The second header leg sits on the header's own column:
                                // `_RmOrder` columns to the left, shifted right by one nozzle
                                // pitch per slot. It is vertical from this dan's y to the nozzle
                                // y.
                                _xpot = gi_BiasX + (gi_Pwidth * (i - _RmOrder)) + (gi_HNzlX * _DetOrder);   //leftsize

                                _Xpot = _xpot;
                                _Ypot = gi_BiasY + (gi_PHeight * j);
                                _g.DrawLine(_Pen, _Xpot, _Ypot, _xpot, _sypot);
                                // Only slot 0 records the header, as in the other layout.
                                if (_DetOrder == 0)
                                {
                                    _HeaderPosInfo _wHdrPosInfo = new _HeaderPosInfo();
                                    // Uses the horizontal header images. Width and height roles
                                    // swap relative to the vertical layout: width comes from
                                    // `HdrInfo - 1`, height from index 0.
                                    _wHdrPosInfo.HdrImg = g_HdrImageH[g_IndrUnit[i].HdrInfo - 1];
                                    // Centres the header on the nozzle x and places it so its
                                    // bottom edge sits on the dan's y.
                                    _wHdrPosInfo.X = _Xpot - ((int)gi_HNzlX / 2);
                                    _wHdrPosInfo.Y = _Ypot - gi_HderHeight[0];
                                    _wHdrPosInfo.width = gi_HderWidth[g_IndrUnit[i].HdrInfo - 1];
                                    _wHdrPosInfo.height = gi_HderHeight[0];
                                    g_IndrUnit[i].HeaderPosInfo = _wHdrPosInfo;
                                    // Labels here are produced only in mode 1; mode 3 draws
                                    // geometry only.
                                    if (g_DrawMode == 1)
                                    {
                                        double _SumCd = Calc_SumIndoorModelCD(g_IndrUnit[i], j);
                                        _PipeDia _wPipeDia = Make_Header_PipeDia(g_IndrUnit[i].HdrInfo, _SumCd);
                                        SizeF _msize;
                                        _msize = _g.MeasureString(_wPipeDia.SP_Model, g_fntX);
                                        // The model text sits directly above the header image, its
                                        // top at the header's top minus the text height.
                                        _g.DrawString(_wPipeDia.SP_Model, g_fntX, g_Brush, _Xpot, _Ypot - gi_HderHeight[0] - (int)_msize.Height);
                                        string _diastr = _wPipeDia.Dia_Liquid + "x" + _wPipeDia.Dia_Gas;
                                        _msize = _g.MeasureString(_diastr, g_fntX);
                                        int _dia_xpot = _Xpot - ((int)_msize.Width);
                                        int _dia_ypot = _Ypot - ((int)_msize.Height);
                                        _g.DrawString(_diastr, g_fntPP, g_Brush, _dia_xpot - 1, _dia_ypot - 2);
                                        _wPipeDia.X = _dia_xpot + (int)_msize.Width;
                                        _wPipeDia.Y = _dia_ypot;
                                        g_IndrUnit[i].Set_HeaderModel(j, _wPipeDia);
                                        disp_PCLength(i, j);
                                    }
                                }
                            }
                            else
                            {
                                // Same SP-candidate rule as the other layout: start at 1, cleared
                                // when the next dan's group has no unit behind it.
                                _sxpot = 1;
                                if (((g_IndrUnit[i].DanGrNo.Count) > (j + 1)))
                                {
                                    if (g_IndrUnit[i].DanGrNo[j + 1] != 0)
                                    {
                                        if (HasBehindUnit_ThisGr(g_IndrUnit[i], j + 1) == false)
                                        {
                                            _sxpot = 0;  //다음 인덱트 건물이 없다면 SP블럭을 표시하지 않는다.
                                        }
                                    }
                                }
                            }
                        }
                        // Second stage: the horizontal link for dan j, with `_Xpot` = -99 as the
                        // "no line" sentinel and y fixed on the dan row.
                        _Xpot = -99;
                        _Ypot = gi_BiasY + (gi_PHeight * j);
                        _sypot = _Ypot;
                        // A single-dan row links to the column on its left, except for the first
                        // row.
                        if (_iDan == 0)
                        {
                            if (i != 0)
                            {
                                _Xpot = gi_BiasX + (gi_Pwidth * i);
                                _xpot = gi_BiasX + (gi_Pwidth * (i - 1));
                            }
                        }
                        else
                        {
                            // As in the other layout, links are drawn only for dans whose group is
                            // neither this row's own nor 0.
                            if ((g_IndrUnit[i].DanGrNo[j] != (i + 1)) && (g_IndrUnit[i].DanGrNo[j] != 0))
                            {
                                if (g_IndrUnit[i].HdrInfo == 0)
                                {
                                    if (i != 0)
                                    {
                                        _Xpot = gi_BiasX + (gi_Pwidth * i);
                                        _xpot = gi_BiasX + (gi_Pwidth * (i - 1));
                                    }
                                }
                                else
                                {
                                    // On the deepest dan of a header-fed row, a horizontal runs
                                    // from this row's x to the header column's nozzle x, at the
                                    // nozzle y.
                                    if (j == _iDan)
                                    {
                                        _RmOrder = getOrderofGroup(g_IndrUnit[i], j);   //It Return Group Count Value
                                        _DetOrder = get_realHeaderOrder(g_IndrUnit[i], j, g_IndrUnit[i].HdrInfo);

                                        _Ypot = gi_BiasY + (gi_PHeight * (j + 1)) - (gi_HNzlY * _DetOrder);
                                        _sypot = _Ypot;
                                        _Xpot = gi_BiasX + (gi_Pwidth * i);
                                        _xpot = gi_BiasX + (gi_Pwidth * (i - _RmOrder)) + (gi_HNzlX * _DetOrder);   //leftsize
                                    }
                                    else
                                    {
                                        // Default link to the previous column, suppressed under
                                        // the same three conditions as in the vertical layout.
                                        bool _bDraw = true;
                                        if ((g_IndrUnit[i].DanGrNo.Count) > (j + 1))
                                        {
                                            if (j + 1 == _iDan)
                                            {
                                                if (HasBehindUnit_ThisGr(g_IndrUnit[i], j + 1) == false)
                                                {
                                                    if (g_IndrUnit[i].DanGrNo[j + 1] != g_IndrUnit[i].index + 1)
                                                    {
                                                        _bDraw = false;  //다음 인덱트 건물이 없다면 SP블럭을 표시하지 않는다.
                                                    }
                                                }
                                            }
                                        }
                                        if (_bDraw)
                                        {
                                            _Xpot = gi_BiasX + (gi_Pwidth * i);
                                            _xpot = gi_BiasX + (gi_Pwidth * (i - 1));
                                        }
                                    }
                                }
                            }
                        }

                        // Skips the sentinel case.
                        if (_Xpot > 0)
                        {
                            _g.DrawLine(_Pen, _Xpot, _Ypot, _xpot, _sypot);
                        }
                        // SP marking uses the same two-step count as the other layout, so marks
                        // are only ever set to 1.
                        if (_sxpot > 0)
                        {
                            if ((i + 1) < g_dtViwIndr.Count)
                            {
                                if ((g_IndrUnit[i].DanGrNo.Count > j) && (g_IndrUnit[i].DanGrNo[j] == (i + 1)))
                                {
                                    _sxpot += 1;
                                }
                                else
                                {
                                    if (g_IndrUnit[i + 1].DanGrNo.Count > j)
                                    {
                                        if (g_IndrUnit[i + 1].DanGrNo[j] != (i + 2)) //다음건물 배관이 동일 Group 에 들어남.
                                        {
                                            _sxpot += 1;
                                        }
                                    }
                                }
                            }
                            if (_sxpot > 1)
                            {
                                g_IndrUnit[i].SPInfo[j] = 1;  //Draw SP-Block
                            }
                        }
                    }
                }
                //Draw SP-Block
                _wstr = "";
                // Second pass for the transposed layout: highest dan first, last row first, after
                // all `SPInfo` marks are set.
                for (int k = _BkMaxDan; k >= 0; k--)
                {
                    int _Pdan;
                    for (int i = g_dtViwIndr.Count - 1; i >= 0; i--)
                    {
                        _Pdan = (g_IndrUnit[i].DanGrNo.Count);
                        if (k < _Pdan)
                        {
                            // Tests for the exact mark value 1, which is the only value the first
                            // pass writes.
                            if (g_IndrUnit[i].SPInfo[k] == 1)
                            {
                                _TtlIndrModelCD _wTtlIndrModelCD = Calc_TotalIndoorModelCD(i, k);
                                g_IndrUnit[i].Series = gs_Series;
                                g_IndrUnit[i].IndoorTotalModelCode(k,_wTtlIndrModelCD);
                                // The SP block is centred on (row x, dan y), lifted 2 units, and
                                // drawn at `gi_SPwidth` square.
                                _xpot = (gi_BiasX + (gi_Pwidth * i));
                                _ypot = gi_BiasY + (gi_PHeight * k);
                                _g.DrawImage(g_SPImage, _xpot - ((int)g_SPImage.Width / 2), _ypot - ((int)g_SPImage.Height / 2) - 2, gi_SPwidth, gi_SPwidth);
                                // In mode 1 the SP model text (index 2) is printed next to the
                                // block. Unlike mode 0, there is no check on the `PipeDiameter`
                                // count first.
                                if (g_DrawMode == 1)
                                {
                                    //Modeling 시에 Pipe Dia도 화면에 표시한다.
                                    string _fb = g_IndrUnit[i].PipeDiameter[k][2].SP_Model;
                                    _g.DrawString(_fb, g_fntX, g_Brush, _xpot + 2, _ypot + 5);
                                }
                            }
                            // The header image is drawn over the lines at the row's last dan, only
                            // when a position was recorded and the row owns the group there.
                            if ((g_IndrUnit[i].HdrInfo != 0) && (k == _Pdan - 1) && (g_IndrUnit[i].HeaderPosInfo.HdrImg != null))
                            {
                                if (g_IndrUnit[i].DanGrNo[_Pdan - 1] == (i + 1))
                                {
                                    _g.DrawImage(g_IndrUnit[i].HeaderPosInfo.HdrImg, g_IndrUnit[i].HeaderPosInfo.X, g_IndrUnit[i].HeaderPosInfo.Y, g_IndrUnit[i].HeaderPosInfo.width, g_IndrUnit[i].HeaderPosInfo.height);
                                }
                            }

                            // Remaining labels are produced only in mode 1.
                            if ((g_DrawMode == 1))
                            {
                                if ((k == (_Pdan - 1)))
                                {
                                    _wstr = g_IndrUnit[i].PipeDiameter[k][0].Dia_Liquid + "x";
                                    _wstr += g_IndrUnit[i].PipeDiameter[k][0].Dia_Gas;
                                    SizeF _msize;
                                    _msize = _g.MeasureString(_wstr, g_fntX);  //For Modeling 
                                    // The main diameter label is right-aligned against the row's x
                                    // and placed just above the outlet row, `_MaxDan + 1` with the
                                    // header row included.
                                    _Xpot = gi_BiasX + (gi_Pwidth * i);
                                    _Xpot -= ((int)(_msize).Width);
                                    _Ypot = gi_BiasY + (gi_PHeight * (_MaxDan + 1));
                                    _Ypot -= ((int)(_msize).Height);
                                    _g.DrawString(_wstr, g_fntPP, g_Brush, _Xpot - 1, _Ypot - 2);
                                    // Records the outlet label anchor before
                                    // `disp_CurrentPPLength` runs for this row.
                                    g_IndrUnit[i].PipePosXY = new Point(gi_BiasX + (gi_Pwidth * i), _Ypot);
                                    disp_CurrentPPLength(i);
                                }
                                // SP steps get the branch diameter (index 2) up and to the left of
                                // the block centre, 1 unit nearer horizontally than in mode 0.
                                if (g_IndrUnit[i].SPInfo[k] == 1)
                                {
                                    _xpot = gi_BiasX + (gi_Pwidth * i);
                                    _ypot = gi_BiasY + (gi_PHeight * k);
                                    SizeF _msize;
                                    // Both branches produce the same label; the own-group test
                                    // does not change the result.
                                    if (g_IndrUnit[i].DanGrNo[k] == g_IndrUnit[i].index + 1)
                                    {
                                        _wstr = g_IndrUnit[i].PipeDiameter[k][2].Dia_Liquid + "x";
                                        _wstr += g_IndrUnit[i].PipeDiameter[k][2].Dia_Gas;
                                        _msize = _g.MeasureString(_wstr, g_fntX);  //For Modeling 
                                        _xpot -= ((int)(_msize).Width);
                                        _ypot -= ((int)(_msize).Height);
                                        _g.DrawString(_wstr, g_fntPP, g_Brush, _xpot - 1, _ypot - 2);
                                    }
                                    else
                                    {
                                        _wstr = g_IndrUnit[i].PipeDiameter[k][2].Dia_Liquid + "x";
                                        _wstr += g_IndrUnit[i].PipeDiameter[k][2].Dia_Gas;
                                        _msize = _g.MeasureString(_wstr, g_fntX);  //For Modeling 
                                        _xpot -= ((int)(_msize).Width);
                                        _ypot -= ((int)(_msize).Height);
                                        _g.DrawString(_wstr, g_fntPP, g_Brush, _xpot - 1, _ypot - 2);
                                    }
                                    // Stores the label's right edge and top on the index 0 entry
                                    // for this dan before `disp_PCLength` runs for it.
                                    g_IndrUnit[i].PipeDiameter[k][0].X = _xpot + (int)_msize.Width;
                                    g_IndrUnit[i].PipeDiameter[k][0].Y = _ypot;
                                    disp_PCLength(i, k);
                                }
                            }
                        }
                    }
                }
            }
            // Returns the dan count including the extra header column when one was added. For
            // example, a maximum dan of 3 with a header returns 4.
            return _MaxDan;
        }



    }
}
