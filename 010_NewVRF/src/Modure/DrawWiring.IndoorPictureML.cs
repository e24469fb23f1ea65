/*
 * Draws the indoor-unit column of a wiring diagram twice in step: onto the GDI+ surface _g, and
 * through the DXF_ helpers into drawing entities that carry layer codes. draw_IndoorPicture_ML
 * walks g_dtViwIndr row by row. For each row it places the unit's image, box and labels in a band
 * of height gi_PHeight, then routes a dashed cyan main line from that row's nozzle point gp_Nzl[i]
 * to the box and labels it with cable size, MCA and terminal text. When gi_SmlMLFlag is 2 or 3,
 * the first two line segments are left out and Draw_SimulML_BranchBox_Tanshi_Right puts port
 * blocks at each line end; after the loop, Draw_SimulML_BranchBox encloses those blocks, feeds
 * them from the left and adds the left-hand ports. Every pass ends with PowerLine_Comments placed
 * below the drawing.
 */
using ClosedXML.Excel;
using Ionic.Zip;
using GalraTra;
using NewVRF.CustomTool;
using System;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Policy;
using System.Windows.Forms;
using static ClosedXML.Excel.XLPredefinedFormat;

namespace NewVRF.Modure
{
    public partial class DrawWiring
    {
        #region ==================================실내기 Main 라인선 그리기
        /// <summary>
        /// Row i of g_dtViwIndr is matched by index with g_IndrUnit[i] and gp_Nzl[i], so those
        /// collections need at least as many entries. pb_DspFlg true suppresses the on-screen box
        /// outline and records each box's top-left in g_IndrUnit[i].Location; the DXF rectangle is
        /// emitted either way.
        /// </summary>
        public void draw_IndoorPicture_ML(bool pb_DspFlg = false)
        {
            // Holds the top-left of the last box drawn. It stays (0,0) if no row has an image, and
            // it sets the closing label position when pb_DspFlg is false.
            Point pt_start = new Point(0, 0);

            Make_WiringRcInfo_Datatable();
            gi_WrngErr = -1;

            // _Loc and _LayerName are shared by every row; only the slots assigned below change,
            // and the rest stay 0.
            int[] _Loc = new int[4];
            int[] _LayerName = new int[4];

            // Corners of the run of branch port blocks, filled only when gi_SmlMLFlag is 2 or 3:
            // left and top come from row 0, right and bottom from the last row that had an image.
            int mi_spcl_top = 0;
            int mi_spcl_left = 0;
            int mi_spcl_bottom = 0;
            int mi_spcl_right = 0;
            int[] lin_Name = new int[4];
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                Image Indr_image = CM.get_IndoorPictureImage(g_dtViwIndr[i]["INDR_Model"].ToString());
                // A row with no image gets no picture, box, labels or main line. Its band is still
                // reserved, because all positions are computed from i, and draw_eachRCWire_ML
                // still runs for it.
                if (Indr_image != null)
                {
                    int mi_fntY = gi_PHeight - gi_IndoorBoxSpace;                                           //이미지와 라인간의 여유공간표현
                    int mi_indrPosX = gi_SmlBiasX + gi_BiasX + gi_Pwidth;                                       //Power 또는 상위 인도어 박스 깊이                       
                    int mi_PosX = mi_indrPosX;

                    // Vertical centre of the box band: band top gi_BiasY + gi_PHeight*i plus half
                    // the box height gi_PHeight - gi_IndoorBoxSpace. For example, gi_BiasY 50,
                    // gi_PHeight 100, gi_IndoorBoxSpace 20 and i 2 give 50+200+40 = 290, and the
                    // image is centred on that Y.
                    int mi_biasy = gi_BiasY + gi_PHeight * i + mi_fntY / 2;             //Y기준좌표
                    int mi_PosY = mi_biasy - gi_Indrheight / 2;
                    _g.DrawImage(Indr_image, mi_PosX, mi_PosY, gi_IndrWidth, gi_Indrheight);

                    // Model-specific DXF data is tried first; a null result falls back to the data
                    // for the series and unit type.
                    DataTable _dt = DA.Get_IndrOutdr_Model_DXFData(0, g_IndrUnit[i].INDR_Model);
                    if (_dt == null)
                    {
                        _dt = DA.Get_IndrOutdr_DXFData(Utils._Series, 0, g_IndrUnit[i].INDR_Type.ToString());
                    }

                    // The Y argument is passed negated here, unlike the other DXF calls in this
                    // method, which take screen coordinates directly.
                    DXF_InOutRdUnit(_dt, mi_PosX + 10, -(mi_PosY + 15));                                    //RT 그리기
                    
                    int mi_indrBoxHeigth = gi_PHeight - gi_IndoorBoxSpace;
                    // From here on, mi_PosY is the box top rather than the image top.
                    mi_PosY = gi_BiasY + gi_PHeight * i;
                    if (!pb_DspFlg)
                    {
                        _g.DrawRectangle(Bluepen[0], mi_PosX, mi_PosY, gi_IndrBoxWidth, mi_indrBoxHeigth);
                    }
                    
                    // The layer codes for the box rectangle are _Loc[0] = 1 and _Loc[2] = the row
                    // index.
                    _Loc[0] = 1;
                    _Loc[2] = i;

                    DXF_Rectangle(mi_PosX, mi_PosY, gi_IndrBoxWidth, mi_indrBoxHeigth, false, _Loc, enm_R32Safe.None);

                    if (pb_DspFlg)
                    {
                        g_IndrUnit[i].Location = new Point(mi_PosX, mi_PosY);
                    }

                    pt_start = new Point(mi_PosX, mi_PosY);
                    //Y1Y2Y3 표시
                    string _str = g_IndrUnit[i].Y1Y2Y3;
                    SizeF _strsize = _g.MeasureString(_str, g_fntX);
                    // Right-aligns the Y1Y2Y3 text 10 px inside the box's right edge, 2 px below
                    // the band top.
                    int _txtPosX = gi_SmlBiasX + gi_BiasX + gi_Pwidth + gi_IndrBoxWidth - Convert.ToInt32(_strsize.Width) - 10;
                    int _txtPosY = gi_BiasY + gi_PHeight * i + 2;
                    _g.DrawString(_str, g_fntX, g_Brush, _txtPosX, _txtPosY);

                    DXF_MLTEXT(_str, g_fntX, g_Brush, _txtPosX, _txtPosY, lin_Name);

                    //UART 연결여부
                    if (g_IndrUnit[i].Can_Cnnect_UART)
                    {
                        _str = "UART";
                        _strsize = _g.MeasureString(_str, g_fntX);
                        _txtPosX = gi_SmlBiasX + gi_BiasX + gi_Pwidth + gi_IndrBoxWidth - Convert.ToInt32(_strsize.Width) - 10;
                        // UART uses the same right alignment but rests on the box's bottom edge.
                        _txtPosY = gi_BiasY + gi_PHeight * i + mi_indrBoxHeigth - Convert.ToInt32(_strsize.Height);
                        _g.DrawString(_str, g_fntX, g_Brush, _txtPosX, _txtPosY);

                        DXF_MLTEXT(_str, g_fntX, g_Brush, _txtPosX, _txtPosY, lin_Name);
                    }

                    //rt 이름 표시
                    _str = g_dtViwIndr[i]["INDR_UName"].ToString();
                    _strsize = _g.MeasureString(_str, g_fntX);
                    _txtPosX = mi_indrPosX + gi_IndrWidth + 4;
                    // Name, model and comment stack downward beside the image. They start one and
                    // a half text heights above the band centre, and each line is one height plus
                    // 2 px below the one before; model and comment reuse the name's measured
                    // height.
                    _txtPosY = mi_biasy - Convert.ToInt32(_strsize.Height * 1.5);
                    _g.DrawString(_str, g_fntX, g_Brush, _txtPosX, _txtPosY);

                    DXF_MLTEXT(_str, g_fntX, g_Brush, _txtPosX, _txtPosY, lin_Name);

                    //rt 모델명 표시
                    _txtPosY = _txtPosY + Convert.ToInt32(_strsize.Height) + 2;
                    _str = g_dtViwIndr[i]["xModel"].ToString();
                    _g.DrawString(_str, g_fntX, g_Brush, _txtPosX, _txtPosY);

                    DXF_MLTEXT(_str, g_fntX, g_Brush, _txtPosX, _txtPosY, lin_Name);

                    //rt 설명 표시
                    _txtPosY = _txtPosY + Convert.ToInt32(_strsize.Height) + 2;
                    _str = g_dtViwIndr[i]["INDR_Comment"].ToString();
                    _g.DrawString(_str, g_fntX, g_Brush, _txtPosX, _txtPosY);

                    DXF_MLTEXT(_str, g_fntX, g_Brush, _txtPosX, _txtPosY, lin_Name);

                    //선 그리기 
                    int mi_BiasY;
                    // Y of the horizontal run into the box: the box bottom (gi_BiasY +
                    // gi_PHeight*(i+1) - gi_IndoorBoxSpace) raised by gi_LnBiasY.
                    mi_BiasY = gi_BiasY + gi_PHeight * (i + 1) - gi_IndoorBoxSpace - gi_LnBiasY;
                    int Nzl_Space = 0;

                    // Horizontal offset of the drop from the nozzle point. In branch mode every
                    // row uses gi_HNzlX*(gi_MxIndooNos-1); otherwise the offset shrinks one step
                    // per row after the first. With gi_HNzlX 10 and gi_MxIndooNos 5, rows 0 to 4
                    // get 40, 40, 30, 20 and 10, so rows 0 and 1 share an offset.
                    if (gi_SmlMLFlag == 2 || gi_SmlMLFlag == 3)//분기갯수 2, 3
                    {
                        Nzl_Space = gi_HNzlX * (gi_MxIndooNos - 1);//실외기가 실내기보다 적을경우 차이만큼의 좌표 더해줌 (정렬)
                    }
                    else
                    {
                        if (i == 0)
                        {
                            Nzl_Space = gi_HNzlX * (gi_MxIndooNos - 1);
                        }
                        else
                        {
                            Nzl_Space = gi_HNzlX * (gi_MxIndooNos - i);
                        }
                    }

                    // Outside branch mode the line has three segments: right from gp_Nzl[i] by
                    // Nzl_Space, down to mi_BiasY, then right into the box. _LayerName[1] numbers
                    // these segments 0, 1 and 2 for the DXF layers.
                    if (gi_SmlMLFlag != 2 && gi_SmlMLFlag != 3)//분기갯수 2, 3
                    {
                        _g.DrawLine(CyanPen, gp_Nzl[i].X, gp_Nzl[i].Y, gp_Nzl[i].X + Nzl_Space, gp_Nzl[i].Y);

                        _LayerName[0] = 20;                                                 //레이어명 네트워크가 많으면 그만큼 증가된다.
                        _LayerName[1] = 0;
                        _LayerName[2] = i;
                        DXF_DashColorLine(gp_Nzl[i].X, gp_Nzl[i].Y, gp_Nzl[i].X + Nzl_Space, gp_Nzl[i].Y, _LayerName, "4");
                    }

                    //1,2,3 텍스트 
                    _str = gs_LN; //  1,2,3                    
                    _strsize = _g.MeasureString(_str, g_fntX);
                    _txtPosX = gp_Nzl[i].X + 2;
                    _txtPosY = gp_Nzl[i].Y - Convert.ToInt32(_strsize.Height) - 2;
                    if (gi_SmlMLFlag != 2 && gi_SmlMLFlag != 3)//분기갯수 2, 3
                    {
                        // Rows after the fifth move the gs_LN label 30 px left and 20 px down.
                        if (i > 4)
                        {
                            _txtPosX -= 30;
                            _txtPosY += 20;
                        }

                        _g.DrawString(_str, g_fntX, g_Brush, _txtPosX, _txtPosY);

                        DXF_MLTEXT(_str, g_fntX, g_Brush, _txtPosX, _txtPosY, lin_Name);

                        _g.DrawLine(CyanPen, gp_Nzl[i].X + Nzl_Space, gp_Nzl[i].Y, gp_Nzl[i].X + Nzl_Space, mi_BiasY);

                        _LayerName[0] = 20;                                                 //레이어명 네트워크가 많으면 그만큼 증가된다.
                        _LayerName[1] = 1;
                        _LayerName[2] = i;
                        DXF_DashColorLine(gp_Nzl[i].X + Nzl_Space, gp_Nzl[i].Y, gp_Nzl[i].X + Nzl_Space, mi_BiasY, _LayerName, "4");
                    }

                    // NzlX1/NzlY1 is where the last segment starts; branch mode uses this point to
                    // place the port blocks and to collect the enclosure corners.
                    int NzlX1, NzlY1;
                    NzlX1 = gi_SmlBiasX + gp_Nzl[i].X + Nzl_Space;
                    NzlY1 = mi_BiasY;
                    _g.DrawLine(CyanPen, gi_SmlBiasX + gp_Nzl[i].X + Nzl_Space, mi_BiasY, mi_indrPosX, mi_BiasY);

                    _LayerName[0] = 20;                                                 //레이어명 네트워크가 많으면 그만큼 증가된다.
                    _LayerName[1] = 2;
                    _LayerName[2] = i;
                    DXF_DashColorLine(gi_SmlBiasX + gp_Nzl[i].X + Nzl_Space, mi_BiasY, mi_indrPosX, mi_BiasY, _LayerName, "4");

                    //배선사항 각 항목 텍스트 표시 

                    //1)배선 사이즈

                    if (Utils._dtProject.Rows[0]["dsp_Cable"].ToString() == "0")
                    {//배선 사이즈
                        // Shown only when dsp_Cable in the first project row is "0"; otherwise the
                        // label is an empty string that is still measured, drawn and exported.
                        _str = g_IndrUnit[i].CableSize;
                    }
                    else
                    {
                        _str = "";
                    }
                    _strsize = _g.MeasureString(_str, g_fntX);
                    // The cable size and MCA labels sit in a fixed column four nozzle steps right
                    // of gp_Nzl[0], below and above the line respectively, whatever the row.
                    _txtPosX = gi_SmlBiasX + gp_Nzl[0].X + gi_HNzlX * 4 + 5;
                    _txtPosY = mi_BiasY + 2;

                    _g.DrawString(_str, g_fntX, g_Brush, _txtPosX, _txtPosY);

                    DXF_MLTEXT(_str, g_fntX, g_Brush, _txtPosX, _txtPosY, lin_Name);

                    // MCA follows the same "0" switch, read from dsp_MCA. A unit MCA of 0 prints
                    // "-"; any other value is printed with the enum name of eum_Amp.A appended.
                    if (Utils._dtProject.Rows[0]["dsp_MCA"].ToString() == "0")
                    {
                        //2)최대사용 MCA
                        if (g_IndrUnit[i].MCA.ToString() == "0")
                        {
                            _str = "-";
                        }
                        else
                        { 
                            _str = g_IndrUnit[i].MCA.ToString() + eum_Amp.A.ToString();
                        }
                    }
                    else
                    {
                        _str = "";
                    }
                   
                    _strsize = _g.MeasureString(_str, g_fntX);
                    _txtPosX = gi_SmlBiasX + gp_Nzl[0].X + gi_HNzlX * 4 + 5;
                    _txtPosY = mi_BiasY - Convert.ToInt32(_strsize.Height) - 2;
                    _g.DrawString(_str, g_fntX, g_Brush, _txtPosX, _txtPosY);
                    DXF_MLTEXT(_str, g_fntX, g_Brush, _txtPosX, _txtPosY, lin_Name);

                    // Terminal label placed just left of the box on the line; in branch mode, rows
                    // after the first print "1,2" in place of gs_x1x2.
                    _str = gs_x1x2;
                    if (gi_SmlMLFlag == 2 || gi_SmlMLFlag == 3)//분기갯수 2, 3
                    {
                        if (i > 0)
                        {
                            _str = "1,2";
                        }
                    }
                    _strsize = _g.MeasureString(_str, g_fntX);
                    _txtPosX = mi_indrPosX - Convert.ToInt32(_strsize.Width) - 2;
                    _txtPosY = mi_BiasY + 2;
                    _g.DrawString(_str, g_fntX, g_Brush, _txtPosX, _txtPosY);

                    lin_Name[0] = 1;                                                    //레이어 처리시 배선 길이 문자열 판단은 제외
                    DXF_MLTEXT(_str, g_fntX, g_Brush, _txtPosX, _txtPosY, lin_Name);
                    lin_Name[0] = 0;

                    //분기갯수 2, 3
                    if (gi_SmlMLFlag == 2 || gi_SmlMLFlag == 3)
                    {
                        // Port blocks go against the start of this row's last segment: three for
                        // row 0, two for every other row.
                        Draw_SimulML_BranchBox_Tanshi_Right(i, NzlX1, NzlY1);

                        if (i == 0)
                        {
                            mi_spcl_left = NzlX1;
                            mi_spcl_top = NzlY1;
                        }
                        mi_spcl_right = NzlX1;
                        mi_spcl_bottom = NzlY1;
                    }
                }

                //통신선 그리기
                draw_eachRCWire_ML(i, Bluepen[1]);
            }

            //동시동작 네트워크마다 분기박스, 과전류차단기 
            if (gi_SmlMLFlag == 2 || gi_SmlMLFlag == 3)
            {
                // Uses the corners collected in the loop; the enclosure width is fixed inside the
                // callee, so its right edge lands at row 0's NzlX1.
                Draw_SimulML_BranchBox(mi_spcl_left, mi_spcl_top, mi_spcl_right, mi_spcl_bottom);
            }
            

            //이슈 final layout 조정 로직

            int mi_Posx = gi_BiasX - 80;
            // Start of the closing comment block: 80 px left of gi_BiasX and 80 px below the last
            // unit's stored Location plus Height. When pb_DspFlg is false this method sets no
            // Location, so the Y is taken from pt_start and g_IndrUnit[0].Height instead.
            int mi_Posy = g_IndrUnit[dtViwIndoor.Count - 1].Location.Y + g_IndrUnit[dtViwIndoor.Count - 1].Height + 80;

            if (!pb_DspFlg)
            {
                mi_Posy = (pt_start.Y + g_IndrUnit[0].Height + 80);
            }

            // Each network beyond the first pushes the block down by one PHeight; for example,
            // three networks add 2 * PHeight.
            if (NetworkNos > 1)
            {
                mi_Posy += PHeight * (NetworkNos - 1);
            }

            PowerLine_Comments(mi_Posx, mi_Posy);
        }

        private int Add_NetworkHeight()
        {
            int mi_res = 0;
            if (NetworkNos > 0)
            {
                int _BiasX = BiasY;
                int _Pheight = PHeight;
                int _mxIDUNO = g_IndrUnit.Length;
            }
            return mi_res;
        }
        #endregion ===========================end of Indoor 선그리기

        #region ==================================듀얼 시간차 분기기 조건 규격화

        //분기기 갯수 2, 3
        //우측 상단 지점에서  듀얼 시간차 3개의 벌렬 분기기 아래쪽을 바라보고 그리기
        private void Draw_SimulML_BranchBox_Tanshi_Right(int pi_idx, int pi_posX, int pi_posY)
        {
            // The digit "9" is measured only to get a text height; each port block is a square of
            // that height plus 4 px on each side.
            string _tanshi_distribute_text = "9";
            SizeF _strsize = _g.MeasureString(_tanshi_distribute_text, g_fntX);
            int mi_Margin = 4;
            int mi_height = (int)(_strsize.Height);//font의 높이
            int mi_fntSize = mi_height + mi_Margin; //layout 경계선 의 node사이즈 나  폰트높이 
            int mi_width = mi_height + mi_Margin;              //텍스트의 높이와 폭의 비율
            int mi_loop = 0;
            // Blocks sit left of pi_posX by one block width plus 8 px, so their right edge stops 8
            // px short of the line start.
            int mi_posx = pi_posX - mi_width - (mi_Margin * 2);
            int mi_posy = 0;

            int[] ilin_Name2 = new int[4];

            int[] _LayerName = new int[] { 0, 0, 0, 0 };
            // Row 0 gets three stacked blocks starting 1.5 block sizes above pi_posY, which
            // centres the middle block on the line; a size of 16 puts the blocks at y-24, y-8 and
            // y+8. Other rows get two blocks starting one size above, so their shared edge lies on
            // the line.
            if (pi_idx == 0)
            {
                mi_loop = 3;
                mi_posy = pi_posY - (mi_fntSize / 2 + mi_fntSize);    //실외기가 붙은 곳에서 분기기 하단이 가게
            }
            else
            {
                mi_loop = 2;
                mi_posx = pi_posX - mi_width - (mi_Margin * 2);       //실외기가 붙은 곳에서 분기기 하단가 
                mi_posy = pi_posY - (mi_fntSize);    //실외기가 붙은 곳에서 분기기 하단이 가게
            }

            Font _fnt = g_fntX;

            //3개의 벌렬 분기기의 포트
            for (int i = 0; i < mi_loop; i++)
            {
                int mi_sposy = mi_posy + (mi_fntSize * i);
                _g.DrawRectangle(BlackPen1, mi_posx, mi_sposy, mi_width, mi_fntSize);
                DXF_Rectangle(mi_posx, mi_sposy, mi_width, mi_fntSize, false, _LayerName, enm_R32Safe.None);

                // Blocks are numbered from 1, with the text inset 1 px right of and 3 px below
                // each block's corner.
                _tanshi_distribute_text = (i + 1).ToString();
                int mi_txtPosX = mi_posx + 1;
                int mi_txtPosY = mi_sposy + 3;
                _g.DrawString(_tanshi_distribute_text, _fnt, g_Brush, mi_txtPosX, mi_txtPosY);

                DXF_MLTEXT(_tanshi_distribute_text, _fnt, g_Brush, mi_txtPosX, mi_txtPosY, ilin_Name2);
            }

        }

        //상단 첫번째 상부 실외기 에서 실내기쪽으로 바라보면서 그리기
        private void Draw_SimulML_BranchBox_Tanshi_Left(int pi_posX, int pi_posY)
        {
            string _tanshi_distribute_text = "9";
            SizeF _strsize = _g.MeasureString(_tanshi_distribute_text, g_fntX);
            int mi_Margin = 4;
            int mi_height = (int)(_strsize.Height);             //font의 높이
            int mi_fntSize = mi_height + mi_Margin;         //layout 경계선 의 node사이즈 나  폰트높이 
            int mi_width = mi_height + mi_Margin;             //텍스트의 높이와 폭의 비율

            int mi_loop = 3;
            // Builds the same three numbered blocks as row 0 of the right-hand version, centred
            // vertically on pi_posY. They are placed 8 px right of pi_posX, which puts them just
            // inside the enclosure's left edge.
            int mi_posx = pi_posX + (mi_Margin * 2);
            int mi_posy = pi_posY - ((mi_fntSize / 2) + mi_fntSize);    //실외기가 붙은 곳에서 분기기 하단이 가게

            int[] ilin_Name2 = new int[4];

            int[] _LayerName = new int[] { 0, 0, 0, 0 };

            Font _fnt = g_fntX;
            //3개의 벌렬 분기기의 포트
            for (int i = 0; i < mi_loop; i++)
            {
                int mi_sposy = mi_posy + (mi_fntSize * i);
                _g.DrawRectangle(BlackPen1, mi_posx, mi_sposy, mi_width, mi_fntSize);
                DXF_Rectangle(mi_posx, mi_sposy, mi_width, mi_fntSize, false, _LayerName, enm_R32Safe.None);

                _tanshi_distribute_text = (i + 1).ToString();
                int mi_txtPosX = mi_posx + 1;
                int mi_txtPosY = mi_sposy + 3;
                _g.DrawString(_tanshi_distribute_text, _fnt, g_Brush, mi_txtPosX, mi_txtPosY);

                DXF_MLTEXT(_tanshi_distribute_text, _fnt, g_Brush, mi_txtPosX, mi_txtPosY, ilin_Name2);
            }
        }

        //최상단 제조사 지정 과전류 차단기 표시 산출
        private void Draw_SimulML_BranchBox(int pi_posXf, int pi_posYf, int pi_posXe, int pi_posYe)
        {
            int[] ilin_Name = new int[4];
            int[] ilin_Box = new int[4];
            int[] _Loc = new int[4];
            int mi_Margin = 30;         //node 경계선 사이즈
            int mi_width = 80;             //박스 너비

            // The enclosure is a fixed 80 px wide and spans pi_posYf to pi_posYe with 30 px spare
            // above and below. For example, Yf 200 and Ye 500 give a height of 360 starting at y
            // 170. Its right edge is pi_posXf, where the row port blocks already sit.
            int mi_height = pi_posYe - pi_posYf + (mi_Margin * 2);
            int mi_posx = pi_posXf - mi_width;
            int mi_posy = pi_posYf - mi_Margin;

            _g.DrawRectangle(dashGreenPen, mi_posx, mi_posy, mi_width, mi_height);

            // Layer code 11 tags the enclosure and its two captions in the DXF output.
            ilin_Box[0] = 11;
            DXF_Rectangle(mi_posx, mi_posy, mi_width, mi_height, false, ilin_Box, enm_R32Safe.None);

            // Captions come from the language table by id; the first is placed 20 px left of the
            // box and 20 px below it.
            string _str = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1314);

            SizeF _strsize = _g.MeasureString(_str, g_fntX);
            int _txtPosX = mi_posx - 20;
            int _txtPosY = mi_posy + mi_height + 20;
            _g.DrawString(_str, g_fntX, g_Brush, _txtPosX, _txtPosY);
            ilin_Name[0] = 11;
            DXF_MLTEXT(_str, g_fntX, g_Brush, _txtPosX, _txtPosY, ilin_Name);

            _str = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1315);
            _strsize = _g.MeasureString(_str, g_fntX);
            _txtPosX = mi_posx - 20;
            // The second label goes one text height under the first label, which goes 20 px
            // under the box.
            _txtPosY = _txtPosY + (int)_strsize.Height;
            _g.DrawString(_str, g_fntX, g_Brush, _txtPosX, _txtPosY);

            ilin_Name[0] = 11;
            DXF_MLTEXT(_str, g_fntX, g_Brush, _txtPosX, _txtPosY, ilin_Name);

            ilin_Name[0] = 0;
            int NzlX1, NzlY1, NzlX2;
            NzlX1 = mi_posx;
            NzlY1 = mi_posy + mi_height / 2;
            // Feed start X. Expanding the two lines gives gi_BiasX - gi_HNzlX*(gi_MxIndooNos-1) -
            // gi_BiasIndrX, since gi_OutDrBiasX cancels out; for example, 600 - 10*4 - 100 = 460.
            int Tanzl_space = gi_BiasX - (gi_HNzlX * (gi_MxIndooNos - 1) + gi_BiasIndrX) - gi_OutDrBiasX;
            NzlX2 = gi_OutDrBiasX + Tanzl_space;
            // The feed runs from that X to the enclosure's left edge at half its height; the DXF
            // copy receives the same endpoints in reverse order.
            _g.DrawLine(CyanPen, NzlX1, NzlY1, NzlX2, NzlY1);

            _Loc[0] = 20;                                                 //레이어명 네트워크가 많으면 그만큼 증가된다.
            _Loc[2] = 0;
            DXF_DashColorLine(NzlX2, NzlY1, NzlX1, NzlY1, _Loc, "4");

            //과전류차단기 상 텍스트 
            Draw_SimulML_BranchBox_Tanshi_Left(NzlX1, NzlY1);

            //1,2,3 텍스트
            _str = gs_LN; //  1,2,3
            _strsize = _g.MeasureString(_str, g_fntX);
            // The gs_LN label sits just above the start of the feed line.
            _txtPosX = NzlX2 + 2;
            _txtPosY = NzlY1 - (int)_strsize.Height - 2;
            _g.DrawString(_str, g_fntX, g_Brush, _txtPosX, _txtPosY);

            DXF_MLTEXT(_str, g_fntX, g_Brush, _txtPosX, _txtPosY, ilin_Name);

            //배선사이즈 
            if (Utils._dtProject.Rows[0]["dsp_Cable"].ToString() == "0")
            {//배선 사이즈
                // The first unit's cable size labels the feed, under the same dsp_Cable switch
                // used for the rows.
                _str = g_IndrUnit[0].CableSize;
            }
            else
            {
                _str = "";
            }
            _strsize = _g.MeasureString(_str, g_fntX);
            _txtPosX = NzlX2 + 4;
            _txtPosY = NzlY1 + 2;
            _g.DrawString(_str, g_fntX, g_Brush, _txtPosX, _txtPosY);

            DXF_MLTEXT(_str, g_fntX, g_Brush, _txtPosX, _txtPosY, ilin_Name);
        }
        #endregion ==================================end of 듀얼 시간차 분기기 조건 규격화
    }
}
