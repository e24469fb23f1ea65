/*
 * Draws the pipe diagram for indoor units onto the Graphics object _g. In modes 0 and 2 it also
 * repeats the lines, symbols and most labels into DXF output. FM_Draw_Piping walks the same group,
 * slot and column grid twice. The first pass draws pipe segments, stores header positions and
 * marks columns in each unit's SPInfo; the second pass reads those marks and stored positions to
 * draw branch symbols, header images and size labels, so the passes must run in that order and
 * visit units identically. Draw_Piping_SN draws one straight run per unit. Set_PipeLength and
 * Set_PipeLength_V2 store typed lengths and refresh their display, with the indoor path of
 * Set_PipeLength depending on label positions written during drawing.
 */
using System.Drawing;
using Inst_Const.CustomTool;

namespace Inst_Const.Modure
{
    /// <summary>
    /// 배관 그리기 Class
    /// </summary>
    public partial class DrawPiping
    {
        /*배관 그리기*/
        /// <summary>
        /// 배관 Drawing 
        /// </summary>
        public void FM_Draw_Piping(int pi_MaxDan, int[] pi_BranchType, 
           System.Collections.Generic.List<_IndrInfo[]> pl_IndrInfo)
        {
            // Lays out units with nested loops: i over up to three groups, j over up to three
            // slots per group, and k over the columns from a unit's CurrentDan down to 0. Every
            // present unit gets one row, and an empty slot below pi_BranchType[i] also takes a
            // row, so later rows shift down. pi_BranchType is read at indexes 0 to 2, and
            // pl_IndrInfo[i] at slots 0 to 2 for each group whose branch type is non-zero.
            // g_IndrUnit must hold one entry per present unit, in traversal order.
            int iy, ix = 0, bx = 0, by = 0, iby = 0, hi = 0, iMinUnit, CurrentDan;
            bool bHeader = false;
            int ihIndexOfGroup = 0;
            // The resource images are loaded again on every call. Slot 0 of each array is used
            // when pi_BranchType[i] is 2 and slot 1 when it is 3. The V array serves modes 0 and
            // 2, and the H array serves modes 1 and 3.
            g_HdrImageV[0] = (System.Drawing.Image)_rm.GetObject("img_BranchBox2_L");    //세로 헤더
            g_HdrImageV[1] = (System.Drawing.Image)_rm.GetObject("img_BranchBox3_L");
            g_HdrImageH[0] = (System.Drawing.Image)_rm.GetObject("img_BranchBox2_L_hor");   //가로 헤더
            g_HdrImageH[1] = (System.Drawing.Image)_rm.GetObject("img_BranchBox3_L_hor");
            System.Drawing.Pen p_Pen = Bluepen[2];
            // iy becomes pi_MaxDan + 1 and iMinUnit keeps pi_MaxDan. The far end of each run is
            // drawn at column iy + 1, so with pi_MaxDan 2 the far point in modes 0 and 2 is
            // gi_BiasX + gi_Pwidth * 4, and the label pass scans k from 0 to 2.
            iy = pi_MaxDan;
            iMinUnit = iy;
            iy = iy + 1;
            // Modes 0 and 2 put each unit on its own row at y = gi_BiasY + gi_PHeight * setRow,
            // and each column k at x = gi_BiasX + gi_Pwidth * k. This branch sends lines, header
            // boxes and branch symbols to DXF in both modes, but text labels are drawn only in
            // mode 0.
            if (g_DrawMode == 0 || g_DrawMode == 2)
            {
                // Only the vertical nozzle step and the header size are set here. gi_HNzlX, used
                // below for each slot's horizontal nozzle offset, keeps whatever value the field
                // already holds. Both header slots get the same 20 by 64 size, so the index chosen
                // later changes only the image.
                gi_HNzlY = 14;
                gi_HderWidth[0] = 20;  //헤더 세로 Width
                gi_HderWidth[1] = gi_HderWidth[0];
                gi_HderHeight[0] = 64;  //헤더 세로 Height
                gi_HderHeight[1] = gi_HderHeight[0];

                // setIndex counts only present units and indexes g_IndrUnit, while setRow counts
                // rows, including empty reserved slots. Example: pi_BranchType is {2, 3, 0}, both
                // slots of group 0 are filled, and group 1 has units in slots 0 and 2. Then
                // setIndex runs 0, 1, 2, 3 while setRow runs 0, 1, 2, 3, 4, with the empty slot
                // taking row 3.
                int setIndex = -1;
                int setRow = -1;
                //line그리기 
                for (int i = 0; i < 3; i++)
                {
                    // A group whose branch type is 0 is skipped entirely and reserves no rows.
                    if (pi_BranchType[i] != 0)
                    {
                        for (int j = 0; j < 3; j++)
                        {
                            // An index of 0 marks an empty slot. Non-zero values are 1-based unit
                            // indexes, as the index - 1 lookup in the empty-slot branch below
                            // shows.
                            if (pl_IndrInfo[i][j].index != 0)
                            {
                                setIndex = setIndex + 1;
                                setRow = setRow + 1;
                                // SPInfo is reset before this pass marks branch columns in it. The
                                // label pass below reads those marks, so it relies on this reset
                                // having run for every unit.
                                g_IndrUnit[setIndex].initSPInfo();
                                CurrentDan = g_IndrUnit[setIndex].CurrentDan;

                                // Columns are visited from the unit's own CurrentDan back to 0.
                                // Each step may draw one segment along the row and one segment
                                // across rows at column k.
                                for (int k = CurrentDan; k >= 0; k--)
                                {
                                    by = 0;
                                    // Per-column reset. hi = -99 is the draw-nothing marker tested
                                    // by hi > 0, and ix and iby both hold the row's y, so the
                                    // first segment is horizontal.
                                    bHeader = false;
                                    hi = -99;
                                    ix = gi_BiasY + gi_PHeight * setRow;
                                    iby = ix;
                                    // At the unit's CurrentDan column, the run starts from the far
                                    // right edge and ends at the header nozzle.
                                    if (k == CurrentDan)
                                    {//전진, 헤더
                                        bHeader = true;
                                        ihIndexOfGroup = j;

                                        // hi is the right edge at column iy + 1. bx is column k +
                                        // 1 pulled left by gi_HNzlX per slot, so the slots of one
                                        // group end at different x. If gi_HNzlX holds 14, slot 2
                                        // stops 28 pixels left of slot 0.
                                        hi = gi_BiasX + gi_Pwidth * (iy + 1);
                                        bx = gi_BiasX + gi_Pwidth * (k + 1) - gi_HNzlX * ihIndexOfGroup;

                                        _TtlIndrModelCD setHeader;
                                        setHeader = new _TtlIndrModelCD();
                                        setHeader.Hol = g_IndrUnit[setIndex].INDR_ModelCD;
                                        setHeader.Ver = 0;
                                        g_IndrUnit[setIndex].Series = gs_Series;
                                        // At the header column, the unit's total model code for
                                        // that column is seeded with its own INDR_ModelCD in Hol.
                                        // At every other column it is seeded with Hol 0.
                                        g_IndrUnit[setIndex].IndoorTotalModelCode(k, setHeader);
                                    }
                                    else
                                    {//후진                                    
                                        // Only the slot 0 unit of a group draws the trunk between
                                        // columns k + 1 and k along its row. Other slots leave hi
                                        // at -99 and draw no horizontal segment away from the
                                        // header column.
                                        if (j == 0)
                                        {
                                            hi = gi_BiasX + gi_Pwidth * (k + 1);
                                            bx = hi - gi_Pwidth;
                                          
                                            // iy == 3 means pi_MaxDan is 2. In that layout the
                                            // second group draws no trunk segment at column 0.
                                            if (iy == 3 && k == 0 && i == 1)
                                            {
                                                hi = -99;
                                            }
                                        }
                                        _TtlIndrModelCD setHeader;
                                        setHeader = new _TtlIndrModelCD();
                                        setHeader.Hol = 0;
                                        setHeader.Ver = 0;
                                        g_IndrUnit[setIndex].Series = gs_Series;
                                        g_IndrUnit[setIndex].IndoorTotalModelCode(k, setHeader);
                                    }

                                    //배관 Line 좌, 우
                                    if (hi > 0)
                                    {
                                        // Each screen line is repeated to DXF with the same
                                        // coordinates.
                                        _g.DrawLine(p_Pen, hi, ix, bx, iby);
                                        DXF_Pipe(hi, ix, bx, iby, false);

                                        if (bHeader)
                                        {   //배관 Line 상, 하, 헤더                                      
                                            // The nozzle y starts from the group's first row
                                            // (setRow - j) and steps gi_HNzlY * 2 - 3 pixels per
                                            // slot, which is 25 with gi_HNzlY at 14. For slot 2 at
                                            // setRow 4 this gives gi_BiasY + gi_PHeight * 2 + 50.
                                            // The segment then runs at that y from column k to the
                                            // nozzle x kept in bx.
                                            iby = gi_BiasY + gi_PHeight * (setRow - ihIndexOfGroup) + (gi_HNzlY * 2 - 3) * ihIndexOfGroup;
                                            ix = iby;
                                            hi = gi_BiasX + gi_Pwidth * k;

                                            _g.DrawLine(p_Pen, hi, ix, bx, iby);
                                            DXF_Pipe(hi, ix, bx, iby, false);

                                            //0번째 그룹의 Header일 경우
                                            if (ihIndexOfGroup == 0)
                                            {
                                                #region Header 그리기

                                                // indexOfHeader is 1 when pi_BranchType[i] is 2 and
                                                // 2 when it is 3, and indexOfHeader - 1 picks slot 0
                                                // or 1 of the image and size arrays. Any branch type
                                                // other than 2 or 3 falls outside those two-element
                                                // arrays.
                                                int indexOfHeader = pi_BranchType[i] - 1; //2분기:1 3분기:2
                                                _HeaderPosInfo setHeaderModel;
                                                setHeaderModel = new _HeaderPosInfo();
                                                // Only the header's placement is stored here; the
                                                // label pass draws the image once the lines are on
                                                // the canvas. The y is centred on the nozzle line by
                                                // subtracting half of gi_HNzlY, which is 7.
                                                setHeaderModel.HdrImg = g_HdrImageV[indexOfHeader - 1];
                                                setHeaderModel.X = hi;
                                                setHeaderModel.Y = ix - gi_HNzlY / 2;
                                                setHeaderModel.width = gi_HderWidth[0];
                                                setHeaderModel.height = gi_HderHeight[indexOfHeader - 1];
                                                g_IndrUnit[setIndex].HeaderPosInfo = setHeaderModel;
                                                // The DXF box is placed one header width further
                                                // left than the stored screen position.
                                                DXF_Header(hi - gi_HderWidth[0], ix - gi_HNzlY / 2, gi_HderWidth[0], gi_HderHeight[indexOfHeader - 1]);   
                                                #endregion

                                                // Header model and pipe-size text are produced in
                                                // mode 0 only; mode 2 keeps just the geometry.
                                                if (g_DrawMode == 0)
                                                {
                                                    // The header model comes from the unit's HdrInfo and
                                                    // the capacity that Calc_SumIndoorModelCD sums at
                                                    // column k.
                                                    double hiCapa = Calc_SumIndoorModelCD(g_IndrUnit[setIndex], k);
                                                    _PipeDia h01 = Make_Header_PipeDia(g_IndrUnit[setIndex].HdrInfo, hiCapa);  //Header Model                                                     
                                                    // The model name sits under the header, half a
                                                    // column to its left. The screen text is placed 7
                                                    // pixels higher than the DXF text.
                                                    _g.DrawString(h01.SP_Model, g_fntX, g_Brush, hi - gi_Pwidth / 2, ix - 7 + gi_HderHeight[indexOfHeader - 1] + 2);
                                                    DXF_MLTEXT(h01.SP_Model, g_fntX, g_Brush, hi - gi_Pwidth / 2, ix + gi_HderHeight[indexOfHeader - 1] + 2);
                                                    // The liquid x gas text is measured so its right
                                                    // edge ends 2 pixels left of the header x and its
                                                    // bottom sits 2 pixels above the nozzle line. For
                                                    // example, a 40 by 12 string with hi 300 and ix 100
                                                    // is drawn at (258, 86).
                                                    string ls_HdrMdl = h01.Dia_Liquid + "x" + h01.Dia_Gas;  //Header Yang Pipe
                                                    System.Drawing.SizeF sz = _g.MeasureString(ls_HdrMdl, g_fntX);
                                                    int lPosX = hi - (int) sz.Width;
                                                    int lPosY = ix - (int) sz.Height;
                                                    _g.DrawString(ls_HdrMdl, g_fntX, g_Brush, lPosX - 2, lPosY - 2);
                                                    DXF_MLTEXT(ls_HdrMdl, g_fntX, g_Brush, lPosX - 2, lPosY - 2);
                                                    // The stored X is lPosX plus the text width, which
                                                    // equals hi. Y is the text top before the 2-pixel
                                                    // shift. Set_HeaderModel keeps this position for
                                                    // column k, then disp_PCLength shows the header
                                                    // length.
                                                    h01.X = lPosX + (int) sz.Width;
                                                    h01.Y = lPosY;
                                                    g_IndrUnit[setIndex].Set_HeaderModel(k, h01);  //Header Model Position                                    
                                                    disp_PCLength(setIndex, k);  //Header 세관장                                              
                                                }
                                            }
                                        }
                                        else
                                        {//횡진,횡후진
                                            by = 0;
                                            // A non-header trunk segment sets by to 1 when the
                                            // next group exists. The i < 2 check keeps
                                            // pi_BranchType[i + 1] within the first three entries.
                                            if (i < 2)
                                            {
                                                if (pi_BranchType[i + 1] != 0)
                                                {
                                                    by = 1;
                                                }
                                            }
                                        }
                                    }

                                    //배관 Line 상, 하
                                    ix = -99;
                                    // The cross-row segment defaults to column k with ix = -99, so
                                    // nothing is drawn unless a case below sets a row y.
                                    hi = gi_BiasX + gi_Pwidth * k;
                                    bx = hi;
                                    if (j == 0)
                                    {
                                        // Slot 0 links its row to the row above at column k,
                                        // except for the very first unit, which has no row above,
                                        // and except at the header column.
                                        if (setIndex != 0 && k != CurrentDan)
                                        {
                                            ix = gi_BiasY + gi_PHeight * setRow;
                                            iby = gi_BiasY + gi_PHeight * (setRow - 1);
                                        }
                                    }
                                    else
                                    {
                                        // For the other slots, the header column gets a vertical
                                        // segment at the same offset x used above. It runs between
                                        // the unit's row and its nozzle y and closes the path to
                                        // the header.
                                        if (k == CurrentDan)
                                        {//전진
                                            ihIndexOfGroup = j;
                                            hi = gi_BiasX + gi_Pwidth * (k + 1) - gi_HNzlX * ihIndexOfGroup;
                                            bx = hi;
                                            ix = gi_BiasY + gi_PHeight * setRow;

                                            iby = gi_BiasY + gi_PHeight * (setRow - ihIndexOfGroup) + (gi_HNzlY * 2 - 3) * ihIndexOfGroup;
                                        }
                                        else
                                        {
                                            // Elsewhere the segment to the row above is drawn
                                            // unless all of these hold: DanGrNo has more than k +
                                            // 1 entries, the next column is this unit's
                                            // CurrentDan, and HasBehindUnit_ThisGr reports nothing
                                            // behind that group there.
                                            bool b02 = true;
                                            if (g_IndrUnit[setIndex].DanGrNo.Count > k + 1)
                                            { //전진단이면서 후진그룹수 보다 크다면 ...
                                                if (k + 1 == CurrentDan && !HasBehindUnit_ThisGr(g_IndrUnit[setIndex], k + 1))
                                                {
                                                    if (j != 0)
                                                    {
                                                        b02 = false;
                                                    }
                                                }
                                            }
                                            if (b02)
                                            {//횡진, 횡후진
                                                ix = gi_BiasY + gi_PHeight * setRow;
                                                iby = gi_BiasY + gi_PHeight * (setRow - 1);
                                            }
                                        }
                                    }
                                    // Drawn only if one of the cases above set a row y.
                                    if (ix > 0)
                                    {
                                        _g.DrawLine(p_Pen, hi, ix, bx, iby);
                                        DXF_Pipe(hi, ix, bx, iby, false);
                                    }

                                    // by can only be positive after a trunk segment, which only
                                    // slot 0 draws, so here j is 0 and i is below 2. by becomes 2,
                                    // and a mark is stored, only while setIndex + 1 is below
                                    // g_dtViwIndr.Count.
                                    if (by > 0)
                                    {
                                        if (setIndex + 1 < g_dtViwIndr.Count)
                                        {	//마지막 행이 아니면 다음행을 검사
                                            if (j == 0)
                                            {
                                                by = by + 1;
                                            }
                                        }
                                        if (by > 1)
                                        {
                                            int style = 1;
                                            // The mark is 1, except 0 for the second group when a
                                            // third group exists and pi_MaxDan is 2.
                                            if (i == 1 && pi_BranchType[i + 1] != 0 && iMinUnit == 2)
                                            {
                                                style = 0;
                                            }

                                            // Only a value of 1 makes the label pass draw a branch
                                            // symbol and size label at column k.
                                            g_IndrUnit[setIndex].SPInfo[k] = style;
                                        }
                                    }
                                }
                            }
                            else if (j < pi_BranchType[i])
                            {
                                /* 언패킹카트리지는 해당 실내기 정보를 입력 받지 않아서 추가 함. */
                                setRow = setRow + 1;

                                // An empty slot inside the group's branch count still reserves a
                                // row. setIndex still refers to the last present unit here, and
                                // IsExistIndoor(0, setIndex) decides whether anything is done for
                                // the gap.
                                if (IsExistIndoor(0, setIndex) == true)
                                {
                                    // Each column left of that unit's CurrentDan is checked
                                    // against the last indoor unit that Get_GrLastIndoor returns
                                    // for its DanGrNo entry.
                                    for (int di = g_IndrUnit[setIndex].CurrentDan - 1; di >= 0; di-- )
                                    {
                                        IndoorPipeUnit setIdex = Get_GrLastIndoor(g_IndrUnit[setIndex].DanGrNo[di], di);
                                        if(setIdex != null)
                                        {
                                            // If the previous unit is that last unit at column di,
                                            // the mark at di is set to 0 on the group's slot 0
                                            // unit, whose 1-based index is converted with - 1.
                                            // Slot 0 is processed first, so this overwrites any
                                            // mark set during that unit's own pass.
                                            if(setIdex.INDR_Index == g_IndrUnit[setIndex].INDR_Index)
                                            {
                                                g_IndrUnit[pl_IndrInfo[i][0].index - 1].SPInfo[di] = 0;
                                            }
                                            else
                                            {
                                                // Otherwise the trunk at column di is extended from
                                                // the empty row to the row above, across the gap.
                                                hi = gi_BiasX + gi_Pwidth * di;
                                                bx = hi;
                                                ix = gi_BiasY + gi_PHeight * setRow;
                                                iby = gi_BiasY + gi_PHeight * (setRow - 1);
                                                _g.DrawLine(p_Pen, hi, ix, bx, iby);
                                                DXF_Pipe(hi, ix, bx, iby, false);
                                            }
                                            
                                        }
                                    }
                                }

                            }
                        }
                    }
                }

                //Tip 정보 Display
                string ls_Mdl = "";
                // The label pass restarts both counters and repeats the first pass's traversal, so
                // setIndex and setRow point at the same unit and row as when the lines were drawn.
                setIndex = -1;
                setRow = -1;
                for (int i = 0; i < 3; i++)
                {
                    if (pi_BranchType[i] != 0)
                    {
                        for (int j = 0; j < 3; j++)
                        {
                            if (pl_IndrInfo[i][j].index != 0)
                            {
                                setIndex = setIndex + 1;
                                setRow = setRow + 1;
                                CurrentDan = g_IndrUnit[setIndex].CurrentDan;

                                // k runs over every column up to pi_MaxDan, and columns beyond the
                                // unit's own CurrentDan are skipped.
                                for (int k = 0; k <= iMinUnit; k++)
                                {
                                    //전진단 이면...
                                    if (k <= CurrentDan)
                                    {
                                        //그룹 체크
                                        if (g_IndrUnit[setIndex].SPInfo[k] == 1)
                                        {
                                            // At a marked column, the total from
                                            // Calc_TotalIndoorModelCD is passed through
                                            // IndoorTotalModelCode for column k again.
                                            _TtlIndrModelCD setTotalModelCD = Calc_TotalIndoorModelCD( setIndex, k );
                                            g_IndrUnit[setIndex].Series = gs_Series;
                                            g_IndrUnit[setIndex].IndoorTotalModelCode(k, setTotalModelCD);

                                            bx = gi_BiasX + gi_Pwidth * k;
                                            iby = gi_BiasY + gi_PHeight * setRow;
                                            // The branch symbol is centred on the trunk point and
                                            // scaled to a gi_SPwidth square. On screen it is drawn
                                            // 2 pixels higher than in DXF.
                                            _g.DrawImage(g_SPImage, bx - g_SPImage.Width / 2, iby - g_SPImage.Height / 2 - 2, gi_SPwidth, gi_SPwidth);
                                            DXF_SP(bx - g_SPImage.Width / 2, iby - g_SPImage.Height / 2, gi_SPwidth, gi_SPwidth);
                                            // PipeDiameter.Count > k skips units whose diameter
                                            // list does not reach column k. Entry [k][2] supplies
                                            // the branch model name.
                                            if (g_DrawMode == 0 && g_IndrUnit[setIndex].PipeDiameter.Count > k)
                                            {
                                                string indrPipDia = g_IndrUnit[setIndex].PipeDiameter[k][2].SP_Model;
                                                _g.DrawString(indrPipDia, g_fntX, g_Brush, (bx + 2), iby + 5);
                                                DXF_MLTEXT(indrPipDia, g_fntX, g_Brush, bx + 5, iby + 10);
                                            }
                                        }
                                        // The header image stored in the first pass is drawn once
                                        // per unit, at the column just before CurrentDan and only
                                        // for slot 0, on top of the lines already drawn. A unit
                                        // whose CurrentDan is 0 never reaches this case.
                                        if (k == CurrentDan - 1 && g_IndrUnit[setIndex].HeaderPosInfo.HdrImg != null && j == 0)
                                        {
                                            _g.DrawImage(g_IndrUnit[setIndex].HeaderPosInfo.HdrImg, //header Image
                                                               g_IndrUnit[setIndex].HeaderPosInfo.X, //t.X
                                                               g_IndrUnit[setIndex].HeaderPosInfo.Y, //t.Y
                                                               g_IndrUnit[setIndex].HeaderPosInfo.width, //t.Width
                                                               g_IndrUnit[setIndex].HeaderPosInfo.height); //t.Height
                                        }
                                        if (g_DrawMode == 0)
                                        {
                                            // At the unit's last column, the [k][0] liquid x gas
                                            // size is right-aligned against the far edge at column
                                            // iy + 1. It is raised above the row by the text
                                            // height plus 2 pixels.
                                            if (k == CurrentDan && g_IndrUnit[setIndex].PipeDiameter.Count > k)
                                            {//현재단의 끝...                               
                                                ls_Mdl = g_IndrUnit[setIndex].PipeDiameter[k][0].Dia_Liquid + "x";  //Gas, 액  Tip
                                                ls_Mdl =ls_Mdl + g_IndrUnit[setIndex].PipeDiameter[k][0].Dia_Gas;
                                                
                                                System.Drawing.SizeF sz = _g.MeasureString(ls_Mdl, g_fntX);
                                                // Example: with pi_MaxDan 2, gi_BiasX 20 and
                                                // gi_Pwidth 80, the edge is 20 + 80 * 4 = 340, so a
                                                // 50-pixel-wide label starts at 288.
                                                int lPosX = gi_BiasX + gi_Pwidth * (iy + 1);
                                                lPosX = lPosX - (int)sz.Width;
                                                int lPosY = gi_BiasY + gi_PHeight * setRow;
                                                lPosY = lPosY - (int)sz.Height;
                                                _g.DrawString(ls_Mdl, g_fntX, g_Brush, lPosX - 2, lPosY - 2);
                                                DXF_MLTEXT(ls_Mdl, g_fntX, g_Brush, lPosX - 2, lPosY - 2);                                                   

                                                Point setPoint;
                                                setPoint = new Point();
                                                setPoint.X = gi_BiasX + gi_Pwidth * (iy + 1);
                                                setPoint.Y = lPosY;
                                                // PipePosXY records the edge x and the label's y
                                                // before disp_CurrentPPLength is called for this
                                                // unit.
                                                g_IndrUnit[setIndex].PipePosXY = setPoint;

                                                /*  배관 세관장 값 표칭 */
                                                disp_CurrentPPLength(setIndex);
                                            }
                                            // Marked branch columns get the [k][2] size
                                            // right-aligned against column k above the row. Slot 0
                                            // and the other slots take the same steps.
                                            if (g_IndrUnit[setIndex].SPInfo[k] == 1 && g_IndrUnit[setIndex].PipeDiameter.Count > k)
                                            {
                                                int lPosX = gi_BiasX + gi_Pwidth * k;
                                                int lPosY = gi_BiasY + gi_PHeight * setRow;
                                                System.Drawing.SizeF sz;
                                                if (j == 0)
                                                {
                                                    ls_Mdl = g_IndrUnit[setIndex].PipeDiameter[k][2].Dia_Liquid + "x";  //Gas, 액  Tip
                                                    ls_Mdl = ls_Mdl + g_IndrUnit[setIndex].PipeDiameter[k][2].Dia_Gas;
                                                    sz = _g.MeasureString(ls_Mdl, g_fntX);
                                                    lPosX = lPosX - (int)sz.Width;
                                                    lPosY = lPosY - (int)sz.Height;
                                                    _g.DrawString(ls_Mdl, g_fntX, g_Brush, lPosX - 2, lPosY - 2);
                                                    DXF_MLTEXT(ls_Mdl, g_fntX, g_Brush, lPosX - 2, lPosY - 2);
                                                }
                                                else
                                                {
                                                    ls_Mdl = g_IndrUnit[setIndex].PipeDiameter[k][2].Dia_Liquid + "x";  //Gas, 액  Tip
                                                    ls_Mdl = ls_Mdl + g_IndrUnit[setIndex].PipeDiameter[k][2].Dia_Gas;
                                                    sz = _g.MeasureString(ls_Mdl, g_fntX);
                                                    lPosX = lPosX - (int)sz.Width;
                                                    lPosY = lPosY - (int)sz.Height;
                                                    _g.DrawString(ls_Mdl, g_fntX, g_Brush, lPosX - 2, lPosY - 2);
                                                    DXF_MLTEXT(ls_Mdl, g_fntX, g_Brush, lPosX - 2, lPosY - 2);
                                                }                                               
                                                // The position is written to entry [k][0] as the
                                                // label's right edge, which equals column k's x, and
                                                // the label top. Set_PipeLength accepts a branch
                                                // length for this column only when this X is
                                                // positive.
                                                g_IndrUnit[setIndex].PipeDiameter[k][0].X = lPosX + (int)sz.Width;
                                                g_IndrUnit[setIndex].PipeDiameter[k][0].Y = lPosY;                                                
                                                /*  배관 세관장 값 표칭 */                                                
                                                disp_PCLength(setIndex, k);
                                            }

                                        }
                                    }
                                }
                            }
                            else if (j < pi_BranchType[i])
                            {
                                /* 언패킹카트리지는 해당 실내기 정보를 입력 받지 않아서 추가 함. */
                                setRow = setRow + 1;
                            }

                        }
                    }
                }
            }
            else if (g_DrawMode == 1 || g_DrawMode == 3)
            {
                // Modes 1 and 3 transpose the layout. Each unit becomes a column at x = gi_BiasX +
                // gi_Pwidth * setRow, and each k becomes a row at y = gi_BiasY + gi_PHeight * k.
                // This branch makes no DXF calls, text appears only in mode 1, and gi_HNzlY is not
                // set here, so it keeps its current field value.
                gi_HNzlX = 14;
                gi_HderWidth[0] = 64;  //헤더 가로 Width
                gi_HderWidth[1] = gi_HderWidth[0];
                gi_HderHeight[0] = 20;  //헤더 가로 Height
                gi_HderHeight[1] = gi_HderHeight[0];
                // Same counters and traversal as the other layout, but setRow here selects a
                // column.
                int setIndex = -1;
                int setRow = -1;

                //line그리기
                for (int i = 0; i < 3; i++)
                {
                    if (pi_BranchType[i] != 0)
                    {
                        for (int j = 0; j < 3; j++)
                        {
                            if (pl_IndrInfo[i][j].index != 0)
                            {
                                setIndex = setIndex + 1;
                                setRow = setRow + 1;
                                g_IndrUnit[setIndex].initSPInfo();
                                CurrentDan = g_IndrUnit[setIndex].CurrentDan;

                                // Rows from CurrentDan back to 0; in this layout the first segment
                                // of each step runs vertically along the unit's column.
                                for (int k = CurrentDan; k >= 0; k--)
                                {
                                    by = 0;
                                    bHeader = false;
                                    ix = -99;
                                    // hi and bx are fixed to the unit's column, so the first
                                    // segment is vertical, and ix = -99 means draw nothing.
                                    hi = gi_BiasX + gi_Pwidth * setRow;
                                    bx = hi;

                                    if (k == CurrentDan)
                                    {//전진, 헤더
                                        bHeader = true;
                                        ihIndexOfGroup = j;
                                        // At the header row, the run starts from the bottom edge
                                        // at row iy + 1. It ends gi_HNzlY per slot above row k +
                                        // 1.
                                        ix = gi_BiasY + gi_PHeight * (iy + 1);
                                        iby = gi_BiasY + gi_PHeight * (k + 1) - gi_HNzlY * ihIndexOfGroup;

                                        _TtlIndrModelCD setHeader;
                                        setHeader = new _TtlIndrModelCD();
                                        setHeader.Hol = g_IndrUnit[setIndex].INDR_ModelCD;
                                        setHeader.Ver = 0;
                                        g_IndrUnit[setIndex].Series = gs_Series;
                                        g_IndrUnit[setIndex].IndoorTotalModelCode(k, setHeader);
                                    }
                                    else
                                    {//후진
                                        // Only slot 0 draws the trunk between rows k + 1 and k.
                                        // The same case as in the other layout (pi_MaxDan 2,
                                        // second group, row 0) is suppressed.
                                        if (j == 0)
                                        {
                                            ix = gi_BiasY + gi_PHeight * (k + 1);
                                            iby = ix - gi_PHeight;
                                            if (iy == 3 && k == 0 && i == 1)
                                            {
                                                ix = -99;
                                            }
                                        }
                                        _TtlIndrModelCD setHeader;
                                        setHeader = new _TtlIndrModelCD();
                                        setHeader.Hol = 0;
                                        setHeader.Ver = 0;
                                        g_IndrUnit[setIndex].Series = gs_Series;
                                        g_IndrUnit[setIndex].IndoorTotalModelCode(k, setHeader);
                                    }

                                    //배관Line 좌, 우
                                    if (ix > 0)
                                    {
                                        // Screen only; this layout writes nothing to DXF.
                                        _g.DrawLine(p_Pen, hi, ix, bx, iby);
                                        if (bHeader)
                                        {   //배관 Line 상, 하, 헤더                       
                                            // The nozzle x steps 2 * gi_HNzlX - 3 = 25 pixels per
                                            // slot from the group's first column. The segment runs
                                            // from row k to the nozzle y kept in iby.
                                            bx = gi_BiasX + gi_Pwidth * (setRow - ihIndexOfGroup) + (gi_HNzlX * 2 - 3) * ihIndexOfGroup;
                                            hi = bx;
                                            ix = gi_BiasY + gi_PHeight * k;
                                            
                                            _g.DrawLine(p_Pen, hi, ix, bx, iby);
                                            
                                            //0번째 그룹의 Header일 경우
                                            if (ihIndexOfGroup == 0)
                                            {
                                                // The header image is chosen as in the other layout,
                                                // using the horizontal images. X is shifted by half
                                                // of gi_HNzlX to centre it on the nozzle, giving a
                                                // 64 by 20 box.
                                                int indexOfHeader = pi_BranchType[i] - 1; //2분기:1 3분기:2
                                                _HeaderPosInfo setHeaderModel;
                                                setHeaderModel = new _HeaderPosInfo();
                                                setHeaderModel.HdrImg = g_HdrImageH[indexOfHeader - 1];
                                                setHeaderModel.X = hi - gi_HNzlX / 2;
                                                setHeaderModel.Y = ix;
                                                setHeaderModel.width = gi_HderWidth[indexOfHeader - 1];
                                                setHeaderModel.height = gi_HderHeight[0];
                                                g_IndrUnit[setIndex].HeaderPosInfo = setHeaderModel;

                                                // Mode 1 draws the header model above the header,
                                                // just right of its x. It then draws the liquid x
                                                // gas text right-aligned 2 pixels left of hi and
                                                // above row k.
                                                if (g_DrawMode == 1)
                                                {
                                                    double hiCapa = Calc_SumIndoorModelCD(g_IndrUnit[setIndex], k);  //Total Capacity
                                                    _PipeDia h01 = Make_Header_PipeDia(g_IndrUnit[setIndex].HdrInfo, hiCapa);  //Header Model 
                                                    System.Drawing.SizeF sz = _g.MeasureString(h01.SP_Model, g_fntX);
                                                    _g.DrawString(h01.SP_Model, g_fntX, g_Brush, (hi + 2), (ix - (int)sz.Height - 2));
                                                    string ls_HdrMdl = h01.Dia_Liquid + "x" + h01.Dia_Gas;  //Header Yang Pipe
                                                   
                                                    sz = _g.MeasureString(ls_HdrMdl, g_fntX);
                                                    int lPosX = hi - (int)sz.Width;
                                                    int lPosY = ix - (int)sz.Height;                                                    
                                                    _g.DrawString(ls_HdrMdl, g_fntX, g_Brush, lPosX - 2, lPosY - 2);
                                                    // As in the other layout, the stored X equals hi and
                                                    // is kept with Set_HeaderModel before disp_PCLength
                                                    // runs.
                                                    h01.X = lPosX + (int)sz.Width;
                                                    h01.Y = lPosY;
                                                    g_IndrUnit[setIndex].Set_HeaderModel(k, h01);  //Header Model Position  
                                                    disp_PCLength(setIndex, k);  //Header 세관장                                                     
                                                }
                                            }
                                        }
                                        else
                                        {
                                            by = 0;
                                            // Same next-group flag as in the other layout.
                                            if (i < 2)
                                            {
                                                if (pi_BranchType[i + 1] != 0)
                                                {
                                                    by = 1;
                                                }
                                            }
                                        }
                                    }

                                    //배관Line 상, 하
                                    hi = -99;
                                    // The cross segment here is horizontal along row k. hi = -99
                                    // keeps it undrawn unless a case below sets it.
                                    ix = gi_BiasY + gi_PHeight * k;
                                    iby = ix;

                                    if (j == 0)
                                    {
                                        // Slot 0 joins its column to the previous column at row k,
                                        // except for the first unit and at the header row.
                                        if (setIndex != 0 && k != CurrentDan)
                                        {
                                            hi = gi_BiasX + gi_Pwidth * setRow;
                                            bx = gi_BiasX + gi_Pwidth * (setRow - 1);
                                        }
                                    }
                                    else
                                    {
                                        if (k == CurrentDan)
                                        {//전진
                                            // Unlike the other layout, the nozzle order comes from
                                            // getOrderofGroup rather than the slot number j. The
                                            // segment joins the unit's column to that nozzle x at
                                            // the nozzle y.
                                            ihIndexOfGroup = getOrderofGroup(g_IndrUnit[setIndex], k);
                                            ix = gi_BiasY + gi_PHeight * (k + 1) - gi_HNzlY * ihIndexOfGroup;
                                            iby = ix;
                                            hi = gi_BiasX + gi_Pwidth * setRow;
                                            bx = gi_BiasX + gi_Pwidth * (setRow - ihIndexOfGroup) + (gi_HNzlX * 2 - 3) * ihIndexOfGroup;
                                        }
                                        else
                                        {
                                            // The link to the previous column is skipped under the
                                            // same DanGrNo and HasBehindUnit_ThisGr condition as
                                            // in the other layout.
                                            bool b01 = true;
                                            if (g_IndrUnit[setIndex].DanGrNo.Count > k + 1)
                                            {
                                                //전진단이면서 후진그룹수 보다 크다면 ...
                                                if (k + 1 == CurrentDan)
                                                {
                                                    if (!HasBehindUnit_ThisGr(g_IndrUnit[setIndex], k + 1))
                                                    {
                                                        if (j != 0)
                                                        {
                                                            b01 = false;
                                                        }
                                                    }
                                                }
                                            }
                                            if (b01)
                                            {//횡진, 횡후진
                                                hi = gi_BiasX + gi_Pwidth * setRow;
                                                bx = gi_BiasX + gi_Pwidth * (setRow - 1);
                                            }
                                        }
                                    }

                                    if(hi > 0)
                                    {
                                        _g.DrawLine(p_Pen, hi, ix, bx, iby); 
                                    }

                                    // Same branch-mark rule as in the other layout, stored in
                                    // SPInfo[k] for the label pass.
                                    if (by > 0)
                                    {
                                        if (setIndex + 1 < g_dtViwIndr.Count)
                                        {	//마지막 행이 아니면 다음행을 검사
                                            if (j == 0)
                                            {
                                                by = by + 1;
                                            }
                                        }
                                        if (by > 1)
                                        {
                                            int style = 1;
                                            if (i == 1 && pi_BranchType[i + 1] != 0 && iMinUnit == 2)
                                            {
                                                style = 0;
                                            }

                                            g_IndrUnit[setIndex].SPInfo[k] = style;
                                        }
                                    }
                                }
                            }
                            else if (j < pi_BranchType[i])
                            {
                                // An empty slot reserves a column. As in the other layout, it
                                // either clears the slot 0 unit's mark at di or extends the trunk
                                // at row di across the gap.
                                setRow = setRow + 1;

                                //마지막 행 처리 (끝으로 나가는 배관라인그림)
                                if (IsExistIndoor(0, setIndex) == true)
                                {
                                    for (int di = g_IndrUnit[setIndex].CurrentDan - 1; di >= 0; di--)
                                    {
                                        IndoorPipeUnit xlItem = Get_GrLastIndoor(g_IndrUnit[setIndex].DanGrNo[di], di);
                                        if (xlItem != null)
                                        {

                                            if (xlItem.INDR_Index == g_IndrUnit[setIndex].INDR_Index)
                                            {
                                                g_IndrUnit[pl_IndrInfo[i][0].index - 1].SPInfo[di] = 0;

                                            }
                                            else
                                            {

                                                ix = gi_BiasY + gi_PHeight * di;
                                                iby = ix;
                                                hi = gi_BiasX + gi_Pwidth * setRow;
                                                bx = gi_BiasX + gi_Pwidth * (setRow - 1);

                                                _g.DrawLine(p_Pen, hi, ix, bx, iby);

                                            }

                                        }


                                    }

                                }

                            }
                        }
                    }
                }

                //Tip 정보 Display
                string ls_Mdl = "";
                // The label pass repeats the traversal so setIndex and setRow match the line pass.
                setIndex = -1;
                setRow = -1;
                for (int i = 0; i < 3; i++)
                {
                    if (pi_BranchType[i] != 0)
                    {
                        for (int j = 0; j < 3; j++)
                        {
                            if (pl_IndrInfo[i][j].index != 0)
                            {
                                setIndex = setIndex + 1;
                                setRow = setRow + 1;
                                CurrentDan = g_IndrUnit[setIndex].CurrentDan;
                               
                                for (int k = 0; k <= iMinUnit; k++)
                                {
                                    if (k <= CurrentDan)
                                    {                                       
                                        if (g_IndrUnit[setIndex].SPInfo[k] == 1)
                                        {
                                            _TtlIndrModelCD setTotalModelCD = Calc_TotalIndoorModelCD( setIndex , k );
                                            g_IndrUnit[setIndex].Series = gs_Series;
                                            g_IndrUnit[setIndex].IndoorTotalModelCode( k , setTotalModelCD);
                                            // The branch symbol sits at the unit's column and row
                                            // k.
                                            bx = gi_BiasX + gi_Pwidth * setRow;
                                            iby = gi_BiasY + gi_PHeight * k;
                                            _g.DrawImage(g_SPImage, bx - g_SPImage.Width / 2, iby - g_SPImage.Height / 2 - 2,
                                                                   gi_SPwidth, gi_SPwidth);
                                            if (g_DrawMode == 1 && g_IndrUnit[setIndex].PipeDiameter.Count > k)
                                            {
                                                string indrPipDia = g_IndrUnit[setIndex].PipeDiameter[k][2].SP_Model;
                                                _g.DrawString(indrPipDia, g_fntX, g_Brush, bx + 2, iby + 5);
                                            }
                                        }
                                        // Unlike the other layout, the header image also requires
                                        // a non-zero HdrInfo, on top of the CurrentDan - 1 and
                                        // slot 0 conditions.
                                        if (g_IndrUnit[setIndex].HdrInfo != 0 && k == CurrentDan - 1 && g_IndrUnit[setIndex].HeaderPosInfo.HdrImg != null && j == 0 )
                                        {
                                            _g.DrawImage(g_IndrUnit[setIndex].HeaderPosInfo.HdrImg, //header Image
                                                               g_IndrUnit[setIndex].HeaderPosInfo.X, //t.X
                                                               g_IndrUnit[setIndex].HeaderPosInfo.Y, //t.Y
                                                               g_IndrUnit[setIndex].HeaderPosInfo.width, //t.Width
                                                               g_IndrUnit[setIndex].HeaderPosInfo.height); //t.Height
                                        }
                                        if (g_DrawMode == 1)
                                        {
                                            // At the unit's last row, the end size is
                                            // right-aligned left of the unit's column and above
                                            // the bottom edge at row iy + 1.
                                            if (k == CurrentDan && g_IndrUnit[setIndex].PipeDiameter.Count > k)
                                            {//현재단의 끝...                               
                                                ls_Mdl = g_IndrUnit[setIndex].PipeDiameter[k][0].Dia_Liquid + "x";  //Gas, 액  Tip
                                                ls_Mdl = ls_Mdl + g_IndrUnit[setIndex].PipeDiameter[k][0].Dia_Gas;
                                                
                                                System.Drawing.SizeF sz = _g.MeasureString(ls_Mdl, g_fntX);
                                                int lPosX = gi_BiasX + gi_Pwidth * setRow;
                                                lPosX = lPosX - (int)sz.Width;
                                                int lPosY = gi_BiasY + gi_PHeight * (iy + 1);
                                                lPosY = lPosY - (int)sz.Height;
                                                _g.DrawString(ls_Mdl, g_fntX, g_Brush, lPosX - 2, lPosY - 2);

                                                Point setPoint;
                                                setPoint = new Point();
                                                setPoint.X = gi_BiasX + gi_Pwidth * setRow;
                                                setPoint.Y = lPosY;
                                                g_IndrUnit[setIndex].PipePosXY = setPoint;

                                                /*  배관 세관장 값 표칭 */
                                                disp_CurrentPPLength( setIndex);
                                            }
                                            // Branch size labels sit up and left of the symbol at
                                            // the unit's column and row k. Both slot branches run
                                            // the same steps, and the label's right edge and top
                                            // are stored in entry [k][0] for Set_PipeLength.
                                            if (g_IndrUnit[setIndex].SPInfo[k] == 1 && g_IndrUnit[setIndex].PipeDiameter.Count > k)
                                            {
                                                int lPosX = gi_BiasX + gi_Pwidth * setRow;
                                                int lPosY  = gi_BiasY + gi_PHeight * k;
                                                System.Drawing.SizeF sz;
                                                if (j == 0)
                                                {
                                                    ls_Mdl = g_IndrUnit[setIndex].PipeDiameter[k][2].Dia_Liquid + "x";  //Gas, 액  Tip                                                    
                                                    ls_Mdl = ls_Mdl + g_IndrUnit[setIndex].PipeDiameter[k][2].Dia_Gas;
                                                    sz = _g.MeasureString(ls_Mdl, g_fntX);
                                                    lPosX = lPosX - (int)sz.Width;
                                                    lPosY = lPosY - (int)sz.Height;
                                                    _g.DrawString(ls_Mdl, g_fntX, g_Brush, lPosX - 2, lPosY - 2);
                                                }
                                                else
                                                {
                                                    ls_Mdl = g_IndrUnit[setIndex].PipeDiameter[k][2].Dia_Liquid + "x";  //Gas, 액  Tip                                                    
                                                    ls_Mdl = ls_Mdl + g_IndrUnit[setIndex].PipeDiameter[k][2].Dia_Gas;
                                                    sz = _g.MeasureString(ls_Mdl, g_fntX);
                                                    lPosX = lPosX - (int)sz.Width;
                                                    lPosY = lPosY - (int)sz.Height;
                                                    _g.DrawString(ls_Mdl , g_fntX, g_Brush, lPosX - 2, lPosY - 2);
                                                }
                                                g_IndrUnit[setIndex].PipeDiameter[k][0].X = lPosX + (int)sz.Width;
                                                g_IndrUnit[setIndex].PipeDiameter[k][0].Y = lPosY;                                              

                                                disp_PCLength(setIndex, k );
                                            }

                                        }
                                    }
                                }
                            }
                            else if ( j < pi_BranchType[i])
                            {
                                // An empty slot still advances setRow so columns stay aligned with
                                // the line pass.
                                setRow = setRow + 1;
                            }
                        }
                    }
                }
            }
        }
        
        /*단관 배관 그리기*/
        /// <summary>
        /// Draw 단관배관 
        /// </summary>
        public int Draw_Piping_SN()
        {
            // Draws a straight run for every row counted by g_dtViwIndr, each from column 1 back
            // to column 0, and labels only the first unit. iMinUnit stays 0, which is also the
            // return value. Modes other than 0 draw nothing.
            int ix, bx, ibx, iMinUnit;
            Pen p_Pen = Bluepen[2];
            iMinUnit = 0;
            if (g_DrawMode == 0)
            {
                string ls_Mdl = "";
                for (int idx = 0; idx < g_dtViwIndr.Count; idx++)
                {
                    g_IndrUnit[idx].initSPInfo();

                    // The loop runs exactly once, with k = 0, so every unit gets only the start
                    // segment.
                    for (int k = 0; k >= 0; k--)
                    {
                        ix = -99;
                        bx = gi_BiasY + gi_PHeight * idx;
                        ibx = bx;
                        //전진       
                        if (k == 0)
                        {
                            // ix is the x at column 1 (iMinUnit + 1) and bx the x at column 0,
                            // while ibx holds the row's y. The unit's model code seeds its total
                            // at column 0.
                            ix = gi_BiasX + gi_Pwidth * (iMinUnit + 1);
                            bx = gi_BiasX + gi_Pwidth * k;
                            _TtlIndrModelCD setHeader;
                            setHeader = new _TtlIndrModelCD();
                            setHeader.Hol = g_IndrUnit[idx].INDR_ModelCD;
                            setHeader.Ver = 0;
                            g_IndrUnit[idx].Series = gs_Series;
                            g_IndrUnit[idx].IndoorTotalModelCode(k, setHeader);
                        }
                        //배관 Line 좌, 우
                        if (ix > 0)
                        {                          
                            // Horizontal line along the row, mirrored to DXF.
                            _g.DrawLine(p_Pen, ix, ibx, bx, ibx);
                            DXF_Pipe(ix, ibx, bx, ibx, false);                         
                        }
                    }
                }               

                //Tip 정보 Display
                ls_Mdl = "";
                // Only g_IndrUnit[0] is labelled: its [0][0] size is right-aligned at column 1
                // above the first row. Nothing is labelled if its diameter list is empty.
                if (g_IndrUnit[0].PipeDiameter.Count > 0)
                {
                    ls_Mdl = g_IndrUnit[0].PipeDiameter[0][0].Dia_Liquid + "x";
                    ls_Mdl =ls_Mdl + g_IndrUnit[0].PipeDiameter[0][0].Dia_Gas;
                    System.Drawing.SizeF sz = _g.MeasureString(ls_Mdl, g_fntX);
                    int lPosX = gi_BiasX + gi_Pwidth * (iMinUnit + 1);
                    lPosX = lPosX - (int)sz.Width;
                    int lPosY = gi_BiasY;
                    lPosY = lPosY - (int)sz.Height;
                    _g.DrawString(ls_Mdl, g_fntPP, g_Brush, lPosX - 2, lPosY - 2);
                    DXF_MLTEXT(ls_Mdl, g_fntPP, g_Brush, lPosX - 2, lPosY - 2);

                    Point setPoint;
                    setPoint = new Point();
                    setPoint.X = gi_BiasX + gi_Pwidth * (iMinUnit + 1);
                    setPoint.Y = lPosY;
                    // The label point is stored on unit 0 before disp_CurrentPPLength(0) shows its
                    // length.
                    g_IndrUnit[0].PipePosXY = setPoint;
                    disp_CurrentPPLength(0);
                }
            }

            // Always 0.
            return iMinUnit;
        }

        /// <summary>
        /// Stores a typed pipe length and refreshes its display: pi_Kind 0 is an outdoor run, any
        /// other value is an indoor unit. For outdoor runs pi_idx is treated as 1-based, so pi_idx
        /// 1 maps to slot 0, 2 to 1 and 3 to 2. The exception is pi_idx 2 with pi_dan 1, which maps
        /// to slot 3.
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

                // For an indoor unit, pi_dan at or above bb sets the end length, and pi_dan at or
                // below b02 sets a branch length; both start at DanGrNo.Count. With a header at 1
                // they split: for Count 3, pi_dan 4 or more sets the end, 0 to 2 a branch, and 3
                // changes nothing. Without a header, 3 or more sets the end and 0 to 2 a branch.
                int bb = g_IndrUnit[pi_idx].DanGrNo.Count;
                int b02 = g_IndrUnit[pi_idx].DanGrNo.Count;
                if (HasHeader(g_IndrUnit[pi_idx], 1))
                {
                    bb = g_IndrUnit[pi_idx].DanGrNo.Count + 1;
                    b02 = g_IndrUnit[pi_idx].DanGrNo.Count - 1;
                }

                if (bb <= pi_dan)
                {
                    // The end length goes to PipeDLngth and is shown through disp_CurrentPPLength.
                    g_IndrUnit[pi_idx].PipeDLngth = ps_Length;
                    //배관 세관장 값 Display
                    disp_CurrentPPLength(pi_idx);                    
                }
                else if (b02 >= pi_dan )
                {
                    // A branch length is kept only when PipeDiameter[pi_dan][0].X is positive,
                    // such as the label's right edge written by the label pass. pi_dan must also
                    // lie within the PipeDiameter and PipeCLength lists.
                    if( g_IndrUnit[pi_idx].PipeDiameter[pi_dan][0].X >0)
                    {
                        g_IndrUnit[pi_idx].PipeCLength[pi_dan] = ps_Length;
                        //배관 세관장 값 Display
                        disp_PCLength(pi_idx , pi_dan);
                    }                    
                }
            }
        }

        /// <summary>
        /// Uses the same outdoor mapping as Set_PipeLength. Indoor lengths go to
        /// Set_IndoorPipeLength_V2 with the given position, and pi_dan is not used on that path.
        /// </summary>
        public void Set_PipeLength_V2(int pi_Kind , int pi_idx, int pi_dan , string ps_Length , int pi_PosX ,int pi_PosY)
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
                else
                {
                    lb_idx = pi_idx - 1;
                }
                g_outdrPLength[lb_idx] = ps_Length;
                disp_OudrPPLength(lb_idx);
            }
            else
            {//실내기 세관장
                Set_IndoorPipeLength_V2( pi_idx, pi_PosX, pi_PosY, ps_Length);
            }
        }

    }
}
